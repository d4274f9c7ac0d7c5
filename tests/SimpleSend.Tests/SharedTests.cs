/*
 * Runs the program's FTP browser, debug log and string helpers against real resources: an upload
 * and listing on a local FTP server on port 2121, a log file that is gated by
 * RegSettings.SendDebug, and StringHelper's wildcard, numbering and token rules.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SimpleSend.Utils.Network;
using SimpleShared.Utils;
using Xunit;

namespace SimpleSend.Tests
{
    /// <summary>
    /// The program's own helpers over the replacements in stubs/: the FTP browser over FtpLib,
    /// the string rules over Simple.FileFunctions.
    /// </summary>
    public class SharedTests
    {
        [Fact]
        public void FtpBrowserUploadsIntoANewRemoteFolderAndListsIt()
        {
            string sFile = Path.Combine(RunTests.NewFolder("a.txt"), "a.txt");
            // The Guid suffix gives each run its own remote folder, so entries left by earlier
            // runs cannot show up in the listing or in the single expected subfolder.
            string sFolder = "/browse" + Guid.NewGuid().ToString("N");
            CFtpBrowser browser = new CFtpBrowser("ftp://127.0.0.1", "test", "test", "2121", true, false, 0);

            // The target folder sFolder/sub does not exist yet, so the upload has to create both
            // levels.
            browser.UploadFile(sFile, sFolder + "/sub", null);
            // A listing may hold files past 2 GB.
            using (FileStream big = File.Create(Path.Combine(Environment.GetEnvironmentVariable("SIMPLESEND_TEST_WORK"), "ftp" + sFolder, "big.bin")))
                big.SetLength(3L << 30);
            // Files are keyed by full remote path, and the lookup of sub/a.txt shows that the true
            // flag lists nested folders too. big.bin is written straight to disk, so the test
            // relies on the server root being the ftp folder under SIMPLESEND_TEST_WORK.
            Dictionary<string, CFtpItem> files = browser.GetFileItems(sFolder, true);
            List<CFtpItem> folders = browser.GetDirItems(sFolder);
            browser.CloseConnection();

            CFtpItem item = files[sFolder + "/sub/a.txt"];
            Assert.Equal((int)new FileInfo(sFile).Length, item.Size);
            // 3L << 30 is 3 GB, which is past int's range, so Size must hold it without wrapping.
            Assert.Equal(3L << 30, files[sFolder + "/big.bin"].Size);
            Assert.Equal(sFolder + "/sub", item.AbsolutePath);
            Assert.Equal(new[] { "sub" }, folders.Select(f => f.Name));
        }

        [Fact]
        public void DebugLogIsWrittenOnlyWhileSendDebugIsOn()
        {
            string sLog = Path.Combine(TestFolders.Create(), "debug.log");
            DebugLog.FileName = sLog;
            // SendDebug is still off here, so this line must not reach the file.
            DebugLog.AddToLog("not written");
            RegSettings.Instance.SendDebug = true;
            try
            {
                DebugLog.AddToLog("written");
            }
            finally
            {
                // The settings singleton and the log name are shared by other tests, so they are
                // reset in finally even if writing throws.
                RegSettings.Instance.SendDebug = false;
                DebugLog.FileName = string.Empty;
            }
            string sText = File.ReadAllText(sLog);
            Assert.Contains("written", sText);
            // "written" is contained in "not written", so this check is what proves the first call
            // was skipped.
            Assert.DoesNotContain("not written", sText);
        }

        [Fact]
        public void StringHelperMatchesWildcardsNumbersNamesAndReplacesTokens()
        {
            Assert.True(StringHelper.StrLike("scan1.tif", "scan?.tif"));
            // "?" stands for exactly one character, so two digits fail.
            Assert.False(StringHelper.StrLike("scan12.tif", "scan?.tif"));
            // The whole name must be consumed: ".t?" takes ".tx" and leaves a "t" over.
            Assert.False(StringHelper.StrLike("text.txt", "te*.t?"));
            Assert.True(StringHelper.StrLike("README", "README.*"));
            // "Other 2" lacks the prefix and is ignored, while 1 and 3 are taken, so the gap 2 is
            // returned.
            Assert.Equal("Task 2", StringHelper.GetNumerableName(new[] { "Task 1", "Task 3", "Other 2" }, "Task "));
            Assert.Equal(string.Format("/logs/{0:yyyy-MM-dd}/{1}.log", DateTime.Now, Environment.UserName), StringHelper.ReplaceStrings("/logs/%TODAY%/%WINUSER%.log"));
            Assert.Equal(Path.Combine(Application.StartupPath, "logs"), StringHelper.ReplaceSimpleIndexFolders("logs"));
        }
    }
}
