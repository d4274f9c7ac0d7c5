/*
 * Reads a project from a line-based text format into a CProject, consuming the file strictly in
 * order. The first three lines give the log file path and two logging flags. After that, every
 * non-empty line is a section header whose second character selects the kind of object and whose
 * inner text is its name. Each builder reads from the shared reader exactly the lines its section
 * holds, including its closing line, so a builder that reads one line too many or too few shifts
 * every later section. A header that is not recognised ends loading with an ApplicationException.
 */
using System;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Collections.Generic;


namespace SimpleSend.BLL
{
	internal static class OldProjectFileOpener
	{
		public static CProject OpenProject(string sFileName)
		{
			CProject project = new CProject();

			// Encoding.Default reads the file in the system's ANSI code page, and FileShare.Read
			// lets other readers open the file at the same time.
			using(StreamReader reader = new StreamReader(new FileStream(sFileName, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.Read), Encoding.Default))
			{
				project.Options.LogFile = reader.ReadLine();
				// Boolean.Parse accepts only true or false, ignoring case and surrounding spaces,
				// so a damaged flag line stops the load with a FormatException.
				project.Options.EnableLogging = Boolean.Parse(reader.ReadLine());
				project.Options.OverwriteLog = Boolean.Parse(reader.ReadLine());
				
				string line;
				while( (line = reader.ReadLine()) != null)
				{
					if (line == string.Empty)
						continue;

					int nType;
					// The type digit sits at index 1; a header shorter than two characters throws
					// from Substring before this check runs.
					if (! int.TryParse( line.Substring(1, 1), out nType))
					{
						throw new ApplicationException("Error opening project");
					}
					// Drops the first three characters and the last one; for a nine-character
					// header the name is characters 3 through 7.
					string sName = line.Substring(3, line.Length - 4);
					CBusinessObject bobj;
					switch (nType)
					{
						case 1:
							bobj = GetFileSet(reader);
							project.FileSets.Add((CFileSet) bobj);
							break;
						case 2:
							bobj = GetFtpTransfer(reader);
							project.FTPTransfers.Add((CFtpTransfer)bobj);
							break;
						case 4:
							bobj = GetEMailTransfer(reader);
							project.EMailTransfers.Add((CEMailTransfer)bobj);
							break;
						case 5:
							bobj = GetAutomailer(reader);
							project.Automailers.Add((CAutomailer)bobj);
							break;
						default:
							throw new ApplicationException("Error opening project");
					}
					// None of the builders sets a name, so the name from the header is applied
					// here after the builder returns.
					bobj.Name = sName;
				}
			}
		
			return project;
		}

		#region ProjectBuilders

		private static CFileSet GetFileSet(TextReader reader)
		{
			CFileSet fileSet = new CFileSet();

			// The line after the header is always consumed. If it lacks the options tag it is not
			// read as an item; if it has the tag, seven option lines and one closing line follow.
			if (reader.ReadLine().Contains("<options>"))
			{
				fileSet.Options.RemoveFiles = Boolean.Parse(reader.ReadLine());
				fileSet.Options.LoadFilesFromIndex = Boolean.Parse(reader.ReadLine());
				fileSet.Options.IndexFileName = reader.ReadLine();
				fileSet.Options.PrefixFileNames = Boolean.Parse(reader.ReadLine());
				fileSet.Options.Prefix = reader.ReadLine();
				fileSet.Options.MoveFiles = Boolean.Parse(reader.ReadLine());
				fileSet.Options.MovePath = reader.ReadLine();
				reader.ReadLine();
			}

			string fileName;
			while ((fileName = reader.ReadLine()) != null)
			{
				if (fileName.StartsWith(ProjectTags.DIR))
				{
					fileSet.Items.Add(new CFileSet.CDirectory(GetFileValue(fileName)));
					continue;
				}
				if (fileName.StartsWith(ProjectTags.FILE))
				{
					fileSet.Items.Add(new CFileSet.CFile(GetFileValue(fileName)));
					continue;
				}
				// The line that ends the item list is consumed here, and OpenProject never sees
				// it.
				break;
			}
			return fileSet;
		}

		private static CFtpTransfer GetFtpTransfer(TextReader reader)
		{
			CFtpTransfer ftpTransfer = new CFtpTransfer();

			bool bUsePassiveMode = ftpTransfer.UsePassiveMode;
			// An unreadable passive-mode line keeps the transfer's default instead of failing the
			// load.
			if (Boolean.TryParse(reader.ReadLine(), out bUsePassiveMode))
			{
				ftpTransfer.UsePassiveMode = bUsePassiveMode;
			}

			ftpTransfer.Host = reader.ReadLine();
			ftpTransfer.UserName = reader.ReadLine();
			ftpTransfer.Password = reader.ReadLine();

			int nPort;
			// Unlike the other values, the port is required: a non-numeric line aborts the whole
			// load.
			if (! int.TryParse(reader.ReadLine(), out nPort))
			{
				ftpTransfer.Port = SimpleSend.Utils.Constants.DEFAULT_FTP_PORT;
				throw new ApplicationException("Error opening project");
			}
			ftpTransfer.Port = nPort;

			ftpTransfer.Items = GetPairs(reader);
			return ftpTransfer;
		}

		private static CEMailTransfer GetEMailTransfer(TextReader reader)
		{
			CEMailTransfer eMailTransfer = new CEMailTransfer();
			
			eMailTransfer.Options.IndexFileName = reader.ReadLine();

			bool bEnableMatchAndMerge;
			if (Boolean.TryParse(reader.ReadLine(), out bEnableMatchAndMerge))
			{
				eMailTransfer.Options.EnableMatchAndMerge = bEnableMatchAndMerge;
			}
			bool bPrepareEmails;
			if(Boolean.TryParse(reader.ReadLine(), out bPrepareEmails))
			{
				eMailTransfer.Options.PrepareEMails = bPrepareEmails;
			}
			reader.ReadLine();

			// Each entry is a key line followed by To, CC, Subject, a limit-type flag, a
			// file-count limit, a size limit and a body; the list ends at a line equal to the fs
			// closing tag.
			string key = reader.ReadLine();
			while(key != ProjectTags.FS_CLOSE)
			{
				string sKey = key;
				CLimitedEMail eMail = new CLimitedEMail();
				eMail.To = reader.ReadLine();
				eMail.CC = reader.ReadLine();
				eMail.Subject = reader.ReadLine();
				bool bLimitByNumFiles = true;
				// true means limit by file count and false means limit by size; an unparsable line
				// leaves LimitType at its default.
				if (Boolean.TryParse(reader.ReadLine(), out bLimitByNumFiles))
				{
					if (bLimitByNumFiles)
					{
						eMail.LimitType = CLimitedEMail.ELimitType.FilesNumber;
					}
					else
					{
						eMail.LimitType = CLimitedEMail.ELimitType.Size;
					}
				}
				int nLimit;
				if (int.TryParse(reader.ReadLine(), out nLimit))
				{
					eMail.NumberFilesLimit = nLimit;
				}
				if (int.TryParse(reader.ReadLine(), out nLimit))
				{
					eMail.SizeLimit = nLimit;
				}
				eMail.Body = ReadBody(reader);
				eMailTransfer.Items.Add(sKey, eMail);
				key = reader.ReadLine();
			}
			reader.ReadLine();
			return eMailTransfer;
		}

		private static CAutomailer GetAutomailer(TextReader reader)
		{
			CAutomailer automailer = new CAutomailer();
			
			bool bPrepareEmails;
			if(Boolean.TryParse(reader.ReadLine(), out bPrepareEmails))
			{
				automailer.Options.PrepareEMails = bPrepareEmails;
			}
			
			int nConnectionType;
			if(Int32.TryParse(reader.ReadLine(), out nConnectionType))
			{
				// Enum.ToObject accepts any integer, even one that has no named EConnectionType
				// value.
				automailer.ConnectionType = (Simple.FileFunctions.EConnectionType)Enum.ToObject(typeof(Simple.FileFunctions.EConnectionType), nConnectionType);
			}
			
			automailer.FileDSN = reader.ReadLine();
			automailer.SystemDSN = reader.ReadLine();
			automailer.AccessDBFile = reader.ReadLine();
			automailer.Custom = reader.ReadLine();

			// Skips one separator line before the mail template fields.
			reader.ReadLine();
			CEMail emailTemplate = new CLimitedEMail();
			emailTemplate.To = reader.ReadLine();
			emailTemplate.CC = reader.ReadLine();
			emailTemplate.Subject = reader.ReadLine();
			emailTemplate.Body = ReadBody(reader);
			
			automailer.Email = emailTemplate;

			reader.ReadLine();
		
			return automailer;
		}
		#endregion

		#region Support Functions

		private static string GetFileValue(string sStringWithTags)
		{
			Match m;
			// Keeps the text before the last '<'. For <dir>C:\\Data</dir> this leaves
			// <dir>C:\\Data; the next match then takes the text after its '>', giving C:\\Data,
			// and the doubled backslash becomes single: C:\Data.
			m = System.Text.RegularExpressions.Regex.Match(sStringWithTags, @"^(.*)<(.*)$");
			if (m.Groups.Count == 3)
			{
				sStringWithTags = m.Groups[1].Value;
			}
			m = System.Text.RegularExpressions.Regex.Match(sStringWithTags, @"^(.*)>(.*)$", RegexOptions.RightToLeft);
			if (m.Groups.Count == 3)
			{
				return m.Groups[2].Value.Replace(@"\\", @"\");
			}
			return sStringWithTags.Replace(@"\\", @"\");
		}

		private static CSerializedSortedDictionary<string, List<string>> GetPairs(TextReader reader)
		{
			CSerializedSortedDictionary<string, List<string>> pairs = new CSerializedSortedDictionary<string, List<string>>();

			// Skips the opening line of the pairs block.
			reader.ReadLine();

			string firstValue = reader.ReadLine();
			// Reads destination keys until the dir closing tag. A key that is not followed by an
			// fs line keeps an empty list, and the line read after it is taken as the next key.
			while(firstValue != ProjectTags.DIR_CLOSE)
			{
				List<string> list = new List<string>();
				pairs.Add(firstValue, list);
				firstValue = reader.ReadLine();
				if (firstValue.Contains(ProjectTags.FS))
				{	
					string secondValue = reader.ReadLine();
					while (secondValue != ProjectTags.FS_CLOSE)
					{
						list.Add(secondValue);
						secondValue = reader.ReadLine();
					}
					firstValue = reader.ReadLine();
				}
			}
			// Consumes the line after the dir closing tag, which ends this section.
			reader.ReadLine();
			return pairs;
		}

		/// <summary>
		/// Reads body content
		/// </summary>
		private static string ReadBody(TextReader reader)
		{
			string sBody = string.Empty;
			reader.ReadLine();
			// The line before the body text is skipped. Every line up to the body closing tag gets
			// a \n added, the last one included, so a one-line body ends with \n and an empty body
			// stays empty.
			for(string sLine = reader.ReadLine(); sLine != ProjectTags.BODY_CLOSE; sLine = reader.ReadLine())
			{
				sBody += (sLine + ProjectTags.NEW_LINE);
			}
			return sBody;
		} 
		#endregion
		
		private static class ProjectTags
		{
			public const string OPTIONS = "<options>";
			public const string DIR = "<dir>";
			public const string DIR_CLOSE = "</dir>";
			public const string FS = "<fs>";
			public const string FS_CLOSE = "</fs>";
			public const string BODY_CLOSE = "</body>";
			public const string NEW_LINE = "\n";
			public const string FILE = "<file>";
		}
	}
}
