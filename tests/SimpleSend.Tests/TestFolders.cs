using System;
using System.IO;
namespace SimpleSend.Tests
{
    /// <summary>
    /// Fresh folders for a test's files, under the temporary folder.
    /// </summary>
    internal static class TestFolders
    {
        public static string Create()
        {
            string sFolder = Path.Combine(Path.GetTempPath(), "simplesend-test-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(sFolder);
            return sFolder;
        }
    }
}
