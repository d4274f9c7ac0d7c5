using System.Collections.Generic;
using System.IO;
using CFileInfo = SimpleSend.BLL.CFileSet.CFileInfo;

namespace SimpleSend.BLL.Utils
{
	/// <summary>
	/// Collects the files of a sync destination the way a file set describes its own files.
	/// </summary>
	public class CFileSyncCollector
	{
		/// <summary>
		/// Every file under the folder and its subfolders, keyed by its full path, with the folder
		/// as path prefix. A missing folder gives no files.
		/// </summary>
		public Dictionary<string, CFileInfo> GetFileInfos(string sDirectory)
		{
			Dictionary<string, CFileInfo> files = new Dictionary<string, CFileInfo>();
			if (Directory.Exists(sDirectory))
			{
				foreach (string sFile in Directory.GetFiles(sDirectory, "*", SearchOption.AllDirectories))
				{
					CFileInfo info = new CFileInfo(sFile, sDirectory);
					files[info.FullPath] = info;
				}
			}
			return files;
		}
	}
}
