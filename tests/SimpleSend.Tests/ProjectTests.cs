/*
 * These tests cover the project model away from the window: a project with every kind of component
 * is saved and opened again and compared as XML, a project in the older line-based text format is
 * opened, index files are read, and the localizer's fallback is checked. SampleProject and AsXml
 * are internal so that other tests can build and compare the same project.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Serialization;
using Simple.FileFunctions;
using SimpleSend.BLL;
using Xunit;

namespace SimpleSend.Tests
{
    public class ProjectTests
    {
        /// <summary>
        /// A project with one component of each kind, every one with options that differ from
        /// the defaults.
        /// </summary>
        internal static CProject SampleProject()
        {
            CProject project = new CProject();
            project.Options.LogFile = "/tmp/run.log";
            project.Options.EnableLogging = true;
            project.Options.SMTPPassword = "report secret";
            project.Interval = 3;
            project.FileSets.Add(new CFileSet("Scans", new CListItems { new CFileSet.CDirectory("/tmp/in", "*.tif", true), new CFileSet.CFile("/tmp/a.pdf") }));
            project.FileSets[0].Options.MoveFiles = true;
            project.FileSets[0].Options.MovePath = "/tmp/done";

            CSerializedSortedDictionary<string, List<string>> folders = new CSerializedSortedDictionary<string, List<string>>();
            folders.Add("/upload", new List<string> { "Scans" });
            // A folder with a null list checks that null survives saving and opening, not an empty
            // list.
            folders.Add("/empty", null);
            project.FTPTransfers.Add(new CFtpTransfer("Ftp", "user", "ftp secret", "127.0.0.1", folders, 2121, true, false, 2));
            project.FTPTransfers[0].Options.RemoveRemote = true;
            project.WebTransfers.Add(new CWebDAVTransfer("Web", "webuser", "web secret", "127.0.0.1:8081", new CSerializedSortedDictionary<string, List<string>> { { "/dav/", new List<string> { "Scans" } } }));
            project.WebTransfers[0].Options.UseSLL = false;
            // The message body carries the token %1%, stored as text and not expanded on save.
            CLimitedEMail email = new CLimitedEMail("to@example.com", "Scans", "Body %1%", CLimitedEMail.ELimitType.Size, 500, 3);
            project.EMailTransfers.Add(new CEMailTransfer("Mail", new CSerializedSortedDictionary<string, CLimitedEMail> { { "Scans", email } }));
            project.EMailTransfers[0].Options.EnableMatchAndMerge = true;
            // The automailer uses a system data source and merge fields such as %Mail% and %Name%
            // in its address and body.
            project.Automailers.Add(new CAutomailer("Auto", "SimpleSendTest", "", "", "", EConnectionType.System, new CEMail("%Mail%", "Hello", "Dear %Name%", "")));
            project.Automailers[0].TableName = "People";
            project.Automailers[0].Options.UseFlagField = true;
            project.FileSyncs.Add(new CFileSync("Sync", new CSerializedSortedDictionary<string, List<string>> { { "/tmp/mirror", new List<string> { "Scans" } } }));
            project.FileSyncs[0].Options.UseStopFiles = true;
            return project;
        }

        /// <summary>
        /// The project as saved, less the encrypted passwords, which differ on every save.
        /// </summary>
        internal static string AsXml(object obj)
        {
            StringWriter writer = new StringWriter();
            new XmlSerializer(obj.GetType()).Serialize(writer, obj);
            // The pattern takes any element whose name starts with Encrypted and ends with
            // Password and that holds only text; the plain passwords are checked on their own
            // after opening.
            return Regex.Replace(writer.ToString(), "<Encrypted\\w*Password>[^<]*</Encrypted\\w*Password>", "");
        }

        [Fact]
        public void SavedProjectOpensAgainWithEveryComponentAndOption()
        {
            CProject project = SampleProject();
            string sFile = Path.Combine(TestFolders.Create(), "sample.ssf");
            project.Save(sFile);

            bool bFound;
            // bFound reports whether the file was found; the test expects it true for the file
            // just saved.
            CProject opened = CProject.Open(sFile, out bFound);

            Assert.True(bFound);
            // Equal XML means every component and option came back, except the removed encrypted
            // passwords.
            Assert.Equal(AsXml(project), AsXml(opened));
            Assert.Equal(sFile, opened.FileName);
            Assert.False(opened.IsDirty);
            // The passwords come back decrypted to the text that was set.
            Assert.Equal("ftp secret", opened.FTPTransfers[0].Password);
            Assert.Equal("report secret", opened.Options.SMTPPassword);
            Assert.Null(opened.FTPTransfers[0].Items["/empty"]);
            // The second item keeps its own type, a file and not a directory, through
            // serialization.
            Assert.IsType<CFileSet.CFile>(opened.FileSets[0].Items[1]);
        }

        [Fact]
        public void OldTextProjectOpens()
        {
            string sFile = Path.Combine(TestFolders.Create(), "old.ssf");
            // The file is written in the older text format: the log path and two flags, then
            // sections headed "<n Name>", where the assertions show 1 a file set, 2 an FTP
            // transfer, 4 an e-mail transfer and 5 an automailer. In the verbatim strings the
            // backslashes are doubled in the file itself.
            File.WriteAllLines(sFile, new[]
            {
                @"C:\Logs\send.log", "True", "False",
                "<1 Scans>", "<options>", "True", "False", "", "False", "", "True", @"C:\Done", "</options>",
                @"<dir>C:\\In\\*.tif /R</dir>", @"<file>C:\\In\\a.pdf</file>", "",
                "<2 Ftp>", "True", "ftp.example.com", "user", "secret", "2121", "<dir>", "/upload", "<fs>", "Scans", "</fs>", "</dir>", "",
                "<4 Mail>", "", "False", "False", "", "Scans", "to@example.com", "", "Subject", "False", "1", "2048", "<body>", "Line one", "</body>", "</fs>", "",
                "<5 Auto>", "False", "0", "", "SimpleSendTest", "", "", "", "%Mail%", "", "Hello", "<body>", "Dear %Name%", "</body>", ""
            });

            bool bFound;
            CProject project = CProject.Open(sFile, out bFound);

            Assert.True(project.Options.EnableLogging);
            CFileSet fileSet = Assert.Single(project.FileSets);
            Assert.Equal("Scans", fileSet.Name);
            // Both flags come from the "<options>" block of the file set.
            Assert.True(fileSet.Options.RemoveFiles && fileSet.Options.MoveFiles);
            CFileSet.CDirectory directory = Assert.IsType<CFileSet.CDirectory>(fileSet.Items[0]);
            Assert.True(directory.ProcessSubDirs);
            // The line "C:\\In\\*.tif /R" gives the folder "C:\In" with its doubled backslashes
            // made single, and /R turns on sub-folders.
            Assert.Equal(@"C:\In", directory.Name);
            Assert.Equal(@"C:\In\a.pdf", fileSet.Items[1].Name);
            CFtpTransfer ftp = Assert.Single(project.FTPTransfers);
            Assert.Equal(2121, ftp.Port);
            Assert.Equal(new List<string> { "Scans" }, ftp.Items["/upload"]);
            CLimitedEMail email = Assert.Single(project.EMailTransfers).Items["Scans"];
            Assert.Equal(CLimitedEMail.ELimitType.Size, email.LimitType);
            // The lines "1" and "2048" of the e-mail section give a size limit of 2048.
            Assert.Equal(2048, email.SizeLimit);
            // Each line between "<body>" and "</body>" comes back ending in "\n", so "Line one"
            // becomes "Line one\n".
            Assert.Equal("Line one\n", email.Body);
            Assert.Equal("Dear %Name%\n", Assert.Single(project.Automailers).Email.Body);
        }

        [Fact]
        public void IndexFilesGiveEachFilesImageColumnOrItsLastColumnAndSkipBlankLines()
        {
            string sFolder = RunTests.NewFolder("a.txt", "b.tif");
            string sA = Path.Combine(sFolder, "a.txt"), sB = Path.Combine(sFolder, "b.tif");
            // one.idx starts with a blank line and has the path in its second column; two.idx has
            // it in its first; both end each line with an empty column.
            File.WriteAllText(Path.Combine(sFolder, "one.idx"), "\nAlice," + sA + ",\n");
            File.WriteAllText(Path.Combine(sFolder, "two.idx"), sB + ",Bob,\n");

            // The wildcard pattern reads both index files; the result is sorted because the order
            // in which the files are read is not fixed.
            Assert.Equal(new[] { sA, sB }, new CSimpleIndexFile(sFolder + "\\*.idx").GetFilesFromIndexFile().OrderBy(f => f));
            // A single named file gives only its own path, and its blank line gives none.
            Assert.Equal(new[] { sA }, new CSimpleIndexFile(Path.Combine(sFolder, "one.idx")).GetFilesFromIndexFile());
        }

        [Fact]
        public void LocalizerGivesTheTextOrItsArgument()
        {
            // A known key gives its text, and a string that is not a key comes back as it is.
            Assert.Equal("SimpleSend", Localizer.GetString("Common_ApplicationName"));
            Assert.Equal("An error that is already text.", Localizer.GetString("An error that is already text."));
        }
    }
}
