using System.IO;

namespace SimpleSend.Utils
{
	/// <summary>
	/// Checks paths that the user types against the rules of Windows paths.
	/// </summary>
	public static class PathUtils
	{
		private static readonly char[] InvalidPathChars = "\"<>|".ToCharArray();
		private static readonly char[] InvalidNameChars = "\"<>|:*?\\/".ToCharArray();

		/// <summary>
		/// A folder path: not blank, no control characters and none of " &lt; &gt; |.
		/// </summary>
		public static bool IsValidPath(string sPath)
		{
			if (string.IsNullOrEmpty(sPath) || sPath.Trim().Length == 0 || sPath.IndexOfAny(InvalidPathChars) >= 0)
				return false;
			foreach (char c in sPath)
			{
				if (c < ' ')
					return false;
			}
			return true;
		}

		/// <summary>
		/// A file name, alone or with its folder: a valid path whose last part is a name without
		/// : * ? or a separator.
		/// </summary>
		public static bool IsValidFileName(string sFileName)
		{
			if (!IsValidPath(sFileName))
				return false;
			string sName = sFileName.Substring(sFileName.LastIndexOfAny(new[] { '\\', '/' }) + 1);
			return sName.Trim().Length > 0 && sName.IndexOfAny(InvalidNameChars) < 0;
		}
	}
}
