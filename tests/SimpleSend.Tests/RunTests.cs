/*
 * These end-to-end tests build CProject objects in code, run them with Run, and then check the
 * files, mails, database rows and log lines the run leaves behind. Each test makes its own local
 * folders with NewFolder and puts a fresh GUID into remote paths, mail subjects, report addresses
 * or table names, so leftovers from other tests on the shared servers never match its assertions.
 * Server-side results are read straight from disk under the SIMPLESEND_TEST_WORK folder, in its
 * ftp, dav and mail subfolders. Stop file names and the ID field come from the process-wide
 * RegSettings.Instance, so settings changed there stay set for later tests.
 */
using System;
using System.Collections.Generic;
using System.Data.Odbc;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Simple.FileFunctions;
using SimpleSend.BLL;
using SimpleShared.Utils;
using Xunit;

namespace SimpleSend.Tests
{
    /// <summary>
    /// Projects run against the local servers that tests/run.sh starts on 127.0.0.1.
    /// </summary>
    public class RunTests
    {
        /// <summary>
        /// Root folder the local servers write into. It is null when the variable is unset, and
        /// then Path.Combine in Remote, Mails and the WebDAV checks throws ArgumentNullException.
        /// </summary>
        private static readonly string Work = Environment.GetEnvironmentVariable("SIMPLESEND_TEST_WORK");

        /// <summary>
        /// A static constructor runs before this class is first used, so the flag is set before any
        /// test here runs. The flag is static, so it also stays set for every later test in the
        /// same process.
        /// </summary>
        static RunTests()
        {
            // Errors of a run go to the log, not to message boxes.
            ExceptionProcessor.ServiceRunning = true;
        }

        /// <summary>
        /// Writes each relative path into a new folder with the text "content of " plus that path.
        /// Tests compare against that text on the far side; for example, "sub/b.txt" must read
        /// "content of sub/b.txt" wherever it lands. With no arguments, the folder is returned
        /// empty. A name without an extension, such as "sub", becomes a file, not a folder.
        /// </summary>
        internal static string NewFolder(params string[] files)
        {
            string sFolder = TestFolders.Create();
            foreach (string sFile in files)
            {
                // CreateDirectory does nothing when the folder already exists, so several files
                // can share one subfolder.
                Directory.CreateDirectory(Path.GetDirectoryName(Path.Combine(sFolder, sFile)));
                File.WriteAllText(Path.Combine(sFolder, sFile), "content of " + sFile);
            }
            return sFolder;
        }

        /// <summary>
        /// Builds a set with a single folder entry, using the given mask and the flag for searching
        /// subfolders.
        /// </summary>
        internal static CFileSet FileSet(string sName, string sFolder, string sMask, bool bSubfolders)
        {
            return new CFileSet(sName, new CListItems { new CFileSet.CDirectory(sFolder, sMask, bSubfolders) });
        }

        /// <summary>
        /// The progress callback is ignored. Every reported line is collected through the second
        /// callback, and the tests read the list as soon as Run returns.
        /// </summary>
        internal static List<string> Run(CProject project)
        {
            List<string> lines = new List<string>();
            project.Run((iPercent, state) => { }, lines.Add);
            return lines;
        }

        /// <summary>
        /// Sends one file set to one destination folder on the local FTP server at port 2121,
        /// logging in with user and password "test". With AttemptsNumber set to 1, a failed file is
        /// not retried, so a failure shows up in a single run.
        /// </summary>
        private static CFtpTransfer FtpTransfer(string sDestination, string sFileSet)
        {
            CSerializedSortedDictionary<string, List<string>> items = new CSerializedSortedDictionary<string, List<string>>();
            items.Add(sDestination, new List<string> { sFileSet });
            CFtpTransfer ftp = new CFtpTransfer("Ftp", "test", "test", "127.0.0.1", items, 2121, true, false, 0);
            ftp.Options.AttemptsNumber = 1;
            return ftp;
        }

        /// <summary>
        /// Plain concatenation is used because sPath starts with "/". Path.Combine(Work + "/ftp",
        /// "/flat…") would treat "/flat…" as rooted and drop the Work prefix.
        /// </summary>
        private static string Remote(string sPath)
        {
            return Path.Combine(Work, "ftp") + sPath;
        }

        [Fact]
        public void FtpFlatSendsEveryFileIntoTheDestinationAndRemovesItsStopFile()
        {
            string sSource = NewFolder("a.txt", "sub/b.txt");
            // The "N" format gives 32 hex digits with no hyphens, so every run gets its own folder
            // on the server.
            string sDestination = "/flat" + Guid.NewGuid().ToString("N");
            CProject project = new CProject();
            project.FileSets.Add(FileSet("Set", sSource, "*.txt", true));
            project.FileSets[0].Options.RecreateSubDirs = false;
            project.FTPTransfers.Add(FtpTransfer(sDestination, "Set"));
            project.FTPTransfers[0].Options.UseStopFiles = true;

            List<string> lines = Run(project);

            Assert.Equal("content of a.txt", File.ReadAllText(Remote(sDestination + "/a.txt")));
            Assert.Equal("content of sub/b.txt", File.ReadAllText(Remote(sDestination + "/b.txt")));
            Assert.False(File.Exists(Remote(sDestination + "/" + RegSettings.Instance.StopFileName)));
            Assert.Equal(2, lines.Count(l => l.Contains("Sent:")));
        }

        [Fact]
        public void FtpWithSubfoldersMirrorsTheFolderAndFollowsTheRemoteOptions()
        {
            // The mask "*" together with IncludeHidden is what lets README (no extension) and
            // .hidden.txt go out. old.txt is dated two days back, while its server copy is written
            // now, so the server copy is the newer one.
            string sSource = NewFolder("a.txt", "sub/b.txt", "old.txt", "README", ".hidden.txt");
            File.SetLastWriteTime(Path.Combine(sSource, "old.txt"), DateTime.Now.AddDays(-2));
            string sDestination = "/tree" + Guid.NewGuid().ToString("N");
            Directory.CreateDirectory(Remote(sDestination));
            File.WriteAllText(Remote(sDestination + "/old.txt"), "newer content on the server");
            File.WriteAllText(Remote(sDestination + "/extra.txt"), "only on the server");
            // An index set without a prefix keeps each file's own folder below the destination;
            // an entry whose file is gone is dropped by the size filter.
            string sIndexed = NewFolder("i.txt");
            File.WriteAllLines(Path.Combine(sIndexed, "set.idx"), new[] { Path.Combine(sIndexed, "i.txt"), Path.Combine(sIndexed, "gone.txt") });
            CProject project = new CProject();
            project.FileSets.Add(FileSet("Set", sSource, "*", true));
            project.FileSets[0].Options.IncludeHidden = true;
            project.FileSets.Add(new CFileSet("Indexed", new CListItems()));
            // This chained assignment sets both LoadFilesFromIndex and IgnoreFileSize to true.
            project.FileSets[1].Options.LoadFilesFromIndex = project.FileSets[1].Options.IgnoreFileSize = true;
            project.FileSets[1].Options.IndexFileName = Path.Combine(sIndexed, "set.idx");
            project.FileSets[1].Options.FileSizeToIgnore = 1;
            project.FTPTransfers.Add(FtpTransfer(sDestination, "Set"));
            // The indexed set goes through a second transfer, to the indexed subfolder of the same
            // destination.
            project.FTPTransfers.Add(FtpTransfer(sDestination + "/indexed", "Indexed"));
            // These options pull the newer old.txt back into the source folder, delete extra.txt
            // because it exists only on the server, and use a stop file that must be removed
            // afterwards.
            project.FTPTransfers[0].Options.DownloadNewer = true;
            project.FTPTransfers[0].Options.RemoveRemote = true;
            project.FTPTransfers[0].Options.UseStopFiles = true;
            // A second destination holds a file the set lacks, and that transfer downloads it.
            string sMirror = "/mirror" + Guid.NewGuid().ToString("N");
            Directory.CreateDirectory(Remote(sMirror));
            File.WriteAllText(Remote(sMirror + "/back.txt"), "only on the mirror");
            project.FTPTransfers.Add(FtpTransfer(sMirror, "Set"));
            // This third transfer's DownloadRemote brings back.txt from the mirror folder into the
            // set's source folder.
            project.FTPTransfers[2].Options.DownloadRemote = true;

            List<string> lines = Run(project);

            Assert.Equal("content of sub/b.txt", File.ReadAllText(Remote(sDestination + "/sub/b.txt")));
            Assert.Equal("content of a.txt", File.ReadAllText(Remote(sDestination + "/a.txt")));
            Assert.Equal("content of README", File.ReadAllText(Remote(sDestination + "/README")));
            Assert.Equal("content of .hidden.txt", File.ReadAllText(Remote(sDestination + "/.hidden.txt")));
            // sIndexed is appended as it stands, so the expected remote path is the destination,
            // then /indexed, then the whole local folder path. For example, a folder /tmp/x gives
            // /indexed/tmp/x/i.txt.
            Assert.Equal("content of i.txt", File.ReadAllText(Remote(sDestination + "/indexed" + sIndexed + "/i.txt")));
            // The local copy now holds the server's text, which shows that DownloadNewer overwrote
            // it.
            Assert.Equal("newer content on the server", File.ReadAllText(Path.Combine(sSource, "old.txt")));
            Assert.False(File.Exists(Remote(sDestination + "/extra.txt")));
            Assert.Equal("only on the mirror", File.ReadAllText(Path.Combine(sSource, "back.txt")));
            Assert.False(File.Exists(Remote(sDestination + "/" + RegSettings.Instance.StopFileName)));
            Assert.Contains(lines, l => l.Contains("Downloaded:"));
        }

        [Fact]
        public void WebDAVPutsTheFilesOnTheServer()
        {
            // More files than the two connections a host gets: each upload must free its own.
            string[] files = { "a.txt", "b.txt", "c.txt", "d.txt" };
            // There are four files in one folder, with subfolders off. Every file must reach the
            // server across the host's limited connections.
            string sSource = NewFolder(files);
            CProject project = new CProject();
            project.FileSets.Add(FileSet("Set", sSource, "*.txt", false));
            CSerializedSortedDictionary<string, List<string>> items = new CSerializedSortedDictionary<string, List<string>>();
            items.Add("/", new List<string> { "Set" });
            project.WebTransfers.Add(new CWebDAVTransfer("Web", "", "", "127.0.0.1:8081", items));

            // SSL is on by default, and this server speaks plain HTTP, so nothing goes out in clear.
            Run(project);
            // After the first run, the first file must not be on the server yet.
            Assert.False(File.Exists(Path.Combine(Work, "dav", files[0])));
            project.WebTransfers[0].Options.UseSLL = false;
            // The same project runs again after UseSLL is turned off, and this time every file
            // must land under Work/dav.
            Run(project);

            foreach (string sFile in files)
                Assert.Equal("content of " + sFile, File.ReadAllText(Path.Combine(Work, "dav", sFile)));
        }

        [Fact]
        public void FileSyncLeavesTheNewerCopyOnBothSides()
        {
            // a.txt exists only in the source, d.txt only in the mirror, and both.txt in both.
            string sSource = NewFolder("a.txt", "both.txt");
            string sMirror = NewFolder("both.txt", "d.txt");
            File.WriteAllText(Path.Combine(sMirror, "both.txt"), "newer in the mirror");
            // Setting the source copy an hour back makes the mirror's both.txt the newer one, so
            // the mirror's copy must win.
            File.SetLastWriteTime(Path.Combine(sSource, "both.txt"), DateTime.Now.AddHours(-1));
            CProject project = new CProject();
            project.FileSets.Add(FileSet("Set", sSource, "*.*", true));
            project.FileSyncs.Add(new CFileSync("Sync", new CSerializedSortedDictionary<string, List<string>> { { sMirror, new List<string> { "Set" } } }));

            Run(project);

            // Each side gains the file it lacked, and the newer both.txt ends up on both sides.
            Assert.Equal("content of a.txt", File.ReadAllText(Path.Combine(sMirror, "a.txt")));
            Assert.Equal("newer in the mirror", File.ReadAllText(Path.Combine(sSource, "both.txt")));
            Assert.Equal("content of d.txt", File.ReadAllText(Path.Combine(sSource, "d.txt")));

            // A set with no files still takes the mirror's files; a file named like the mirror's
            // subfolder stops that copy, and the stop file goes all the same.
            string sEmpty = NewFolder("sub"), sOnlyMirror = NewFolder("e.txt"), sBlocked = NewFolder("sub/x.txt");
            project = new CProject();
            project.FileSets.Add(FileSet("None", sEmpty, "*.txt", true));
            // Both mirrors are tied to the same empty set, so a single sync handles both the
            // working copy and the blocked one.
            project.FileSyncs.Add(new CFileSync("Sync", new CSerializedSortedDictionary<string, List<string>> { { sOnlyMirror, new List<string> { "None" } }, { sBlocked, new List<string> { "None" } } }));
            project.FileSyncs[0].Options.UseStopFiles = true;

            Run(project);

            Assert.Equal("content of e.txt", File.ReadAllText(Path.Combine(sEmpty, "e.txt")));
            Assert.False(File.Exists(Path.Combine(sOnlyMirror, RegSettings.Instance.StopFileName)));
            Assert.False(File.Exists(Path.Combine(sBlocked, RegSettings.Instance.StopFileName)));
        }

        /// <summary>
        /// dynamic lets one helper fill both the e-mail transfer options and the automailer
        /// options, because they share these property names. A missing property would fail only at
        /// runtime, with a RuntimeBinderException. The values point at the local SMTP server on
        /// port 2525, with MAPI and SSL off.
        /// </summary>
        private static void UseLocalSmtp(dynamic options)
        {
            options.UseMAPI = false;
            options.ServerName = "127.0.0.1";
            options.PortNumber = 2525;
            options.UseSSL = false;
            options.UserName = "test";
            options.Password = "test";
            options.From = "sender@example.com";
        }

        /// <summary>
        /// The mails the local SMTP server kept whose text holds the marker.
        /// </summary>
        private static List<string> Mails(string sMarker)
        {
            // Every mail the server stored is read as one file in mail/new, and mails without the
            // marker are dropped. Mails from other tests are therefore ignored.
            return Directory.GetFiles(Path.Combine(Work, "mail", "new")).Select(File.ReadAllText).Where(m => m.Contains(sMarker)).ToList();
        }

        [Fact]
        public void EMailSendsAMailPerFileSetWithItsFilesAndRefusesASetOverTheSizeLimit()
        {
            string sMarker = Guid.NewGuid().ToString("N");
            string sBig = NewFolder();
            // 3000 ASCII characters give a 3000-byte file, which alone exceeds the 1 KB limit. It
            // cannot be split, so the run must log a failure.
            File.WriteAllText(Path.Combine(sBig, "big.txt"), new string('x', 3000));
            CProject project = new CProject();
            project.FileSets.Add(FileSet("Docs", NewFolder("a.txt", "b.txt"), "*.txt", false));
            project.FileSets.Add(FileSet("Big", sBig, "*.txt", false));
            string sSplit = NewFolder();
            File.WriteAllText(Path.Combine(sSplit, "one.txt"), new string('x', 700));
            File.WriteAllText(Path.Combine(sSplit, "two.txt"), new string('y', 700));
            project.FileSets.Add(FileSet("Split", sSplit, "*.txt", false));
            CSerializedSortedDictionary<string, CLimitedEMail> items = new CSerializedSortedDictionary<string, CLimitedEMail>();
            items.Add("Docs", new CLimitedEMail("docs@example.com", "Docs " + sMarker, "Here they are", CLimitedEMail.ELimitType.FilesNumber, 1024, 10));
            items.Add("Big", new CLimitedEMail("big@example.com", "Big " + sMarker, "Too big", CLimitedEMail.ELimitType.Size, 1, 10));
            items.Add("Split", new CLimitedEMail("split@example.com", "Split " + sMarker, "Two parts", CLimitedEMail.ELimitType.Size, 1, 10));
            project.EMailTransfers.Add(new CEMailTransfer("Mail", items));
            UseLocalSmtp(project.EMailTransfers[0].Options);

            List<string> lines = Run(project);

            // The two files of "Split" pass the 1 KB limit together, so each goes in a mail of its own.
            Assert.Equal(2, Mails(sMarker).Count(m => m.Contains("To: split@example.com")));
            // Assert.Single with a predicate fails unless exactly one mail matches, and it returns
            // that mail. Both Docs files must therefore be in a single mail.
            string sMail = Assert.Single(Mails(sMarker), m => m.Contains("To: docs@example.com"));
            Assert.Contains("a.txt", sMail);
            Assert.Contains("b.txt", sMail);
            Assert.Contains(lines, l => l.Contains("Transfer failed") && l.Contains("larger than the size limit"));
        }

        [Fact]
        public void EMailMergesTheIndexFieldsOfEachFile()
        {
            string sMarker = Guid.NewGuid().ToString("N");
            string sFolder = NewFolder("a.tif", "b.tif");
            string sIndex = Path.Combine(sFolder, "scans.idx");
            // The second row's address is quoted, and the count of two mails requires that row to
            // produce a mail as well.
            File.WriteAllLines(sIndex, new[] { "a.tif,Alice,alice@example.com", "b.tif,Bob,\"bob@example.com\"" });
            CProject project = new CProject();
            project.FileSets.Add(FileSet("Scans", sFolder, "*.tif", false));
            CSerializedSortedDictionary<string, CLimitedEMail> items = new CSerializedSortedDictionary<string, CLimitedEMail>();
            items.Add("Scans", new CLimitedEMail("%3%", "Scan of %2% " + sMarker, "Hello %2%", CLimitedEMail.ELimitType.FilesNumber, 1024, 10));
            CEMailTransfer transfer = new CEMailTransfer("Mail", items);
            transfer.Options.EnableMatchAndMerge = true;
            transfer.Options.IndexFileName = sIndex;
            UseLocalSmtp(transfer.Options);
            project.EMailTransfers.Add(transfer);

            Run(project);

            List<string> mails = Mails(sMarker);
            Assert.Equal(2, mails.Count);
            string sAlice = Assert.Single(mails, m => m.Contains("To: alice@example.com"));
            Assert.Contains("Subject: Scan of Alice", sAlice);
            Assert.Contains("a.tif", sAlice);
            // Each mail carries only its own file, so a.tif's mail must not mention b.tif.
            Assert.DoesNotContain("b.tif", sAlice);
        }

        [Fact]
        public void AutomailerMailsEachRowAndSetsItsFlagUnlessInTestMode()
        {
            string sMarker = Guid.NewGuid().ToString("N");
            string sTable = "People" + sMarker;
            using (OdbcConnection connection = new OdbcConnection("DSN=SimpleSendTest"))
            {
                connection.Open();
                foreach (string sSql in new[] { "CREATE TABLE " + sTable + " (ID INTEGER PRIMARY KEY, Name TEXT, Mail TEXT, Sent TEXT)",
                    "INSERT INTO " + sTable + " VALUES (1, 'Alice', 'alice@example.com', '0')", "INSERT INTO " + sTable + " VALUES (2, 'Bob', 'bob@example.com', '0')" })
                    new OdbcCommand(sSql, connection).ExecuteNonQuery();
            }
            // The ID field is set on the shared singleton, so it stays set for later tests in this
            // process.
            RegSettings.Instance.IDFieldName = "ID";
            CAutomailer automailer = new CAutomailer("Auto", "SimpleSendTest", "", "", "", EConnectionType.System, new CEMail("%Mail%", "Hello %Name% " + sMarker, "Dear %Name%", ""));
            automailer.TableName = sTable;
            UseLocalSmtp(automailer.Options);
            automailer.Options.UseFlagField = true;
            automailer.Options.FlagField = "Sent";
            automailer.Options.ChangedValue = "1";
            // The first run is in test mode. It sends mails but leaves both flags at "0", and the
            // second run sets them to "1".
            automailer.Options.TestMode = true;
            CProject project = new CProject();
            project.Automailers.Add(automailer);

            Run(project);
            Assert.Equal(new[] { "0", "0" }, Flags(sTable));
            automailer.Options.TestMode = false;
            Run(project);

            Assert.Equal(new[] { "1", "1" }, Flags(sTable));
            Assert.Contains("SimpleSendTest", SimpleSend.Utils.ODBCHelper.GetDSNList());
            List<string> mails = Mails(sMarker);
            // Two rows times two runs gives four mails, which shows that test mode still sends.
            Assert.Equal(4, mails.Count);
            Assert.Equal(2, mails.Count(m => m.Contains("To: alice@example.com") && m.Contains("Subject: Hello Alice")));

            // Grouped on Name: the last row, alone in its group, takes both attachment columns.
            string sFiles = NewFolder("one.txt", "two.txt");
            using (OdbcConnection connection = new OdbcConnection("DSN=SimpleSendTest"))
            {
                connection.Open();
                new OdbcCommand("CREATE TABLE G" + sTable + " (ID INTEGER PRIMARY KEY, Name TEXT, Mail TEXT, A1 TEXT, A2 TEXT)", connection).ExecuteNonQuery();
                foreach (string sName in new[] { "Bob", "Bob", "Amy" })
                {
                    // OdbcCommand binds "?" markers by position and ignores parameter names, so
                    // the four AddWithValue calls must follow the column order Name, Mail, A1, A2.
                    OdbcCommand insert = new OdbcCommand("INSERT INTO G" + sTable + " (Name, Mail, A1, A2) VALUES (?, ?, ?, ?)", connection);
                    foreach (string sValue in new[] { sName, sName.ToLower() + "@example.com", Path.Combine(sFiles, "one.txt"), Path.Combine(sFiles, "two.txt") })
                        insert.Parameters.AddWithValue("", sValue);
                    insert.ExecuteNonQuery();
                }
            }
            // The attachment field joins the two file-path columns with a semicolon.
            CAutomailer grouped = new CAutomailer("Grouped", "SimpleSendTest", "", "", "", EConnectionType.System, new CEMail("%Mail%", "Group " + sMarker, "Files", "%A1%;%A2%"));
            grouped.TableName = "G" + sTable;
            UseLocalSmtp(grouped.Options);
            grouped.Options.SendOnUniqueValues = true;
            grouped.Options.UniqueValueColumn = "Name";
            // This replaces the first automailer, so that one does not send again in this run.
            project.Automailers[0] = grouped;

            Run(project);

            // The four earlier mails also carry the marker, but they go to other addresses, so the
            // amy filter picks out only the new grouped mail.
            string sAmy = Assert.Single(Mails(sMarker), m => m.Contains("To: amy@example.com"));
            Assert.Contains("one.txt", sAmy);
            Assert.Contains("two.txt", sAmy);
        }

        /// <summary>
        /// Reads the Sent column in ID order, so the result lines up with rows 1 and 2.
        /// </summary>
        private static string[] Flags(string sTable)
        {
            using (OdbcConnection connection = new OdbcConnection("DSN=SimpleSendTest"))
            {
                connection.Open();
                OdbcDataReader reader = new OdbcCommand("SELECT Sent FROM " + sTable + " ORDER BY ID", connection).ExecuteReader();
                List<string> flags = new List<string>();
                while (reader.Read())
                    flags.Add(reader.GetValue(0).ToString());
                return flags.ToArray();
            }
        }

        [Fact]
        public void RunMovesOrRemovesTheSentFilesAndWritesTheLog()
        {
            string sMoveFrom = NewFolder("m.txt"), sRemoveFrom = NewFolder("r.txt"), sMoveTo = TestFolders.Create();
            // The logs folder does not exist yet, so reading the log afterwards also checks that
            // the run created it.
            string sLog = Path.Combine(TestFolders.Create(), "logs", "run.log");
            CProject project = new CProject();
            project.Options.EnableLogging = true;
            project.Options.LogFile = sLog;
            project.FileSets.Add(FileSet("Move", sMoveFrom, "*.txt", false));
            project.FileSets[0].Options.MoveFiles = true;
            project.FileSets[0].Options.MovePath = sMoveTo;
            project.FileSets.Add(FileSet("Remove", sRemoveFrom, "*.txt", false));
            project.FileSets[1].Options.RemoveFiles = true;
            project.FileSets[1].Options.RecreateSubDirs = project.FileSets[0].Options.RecreateSubDirs = false;
            project.FTPTransfers.Add(FtpTransfer("/cleanup" + Guid.NewGuid().ToString("N"), "Move"));
            // The transfer has a single destination, so adding "Remove" to its list makes one FTP
            // transfer send both sets.
            project.FTPTransfers[0].Items.Values.First().Add("Remove");
            // Nothing listens on this port, so its file fails and stays where it is.
            project.WebTransfers.Add(new CWebDAVTransfer("Web", "", "", "127.0.0.1:1", new CSerializedSortedDictionary<string, List<string>> { { "/", new List<string> { "Remove" } } }));
            // A unique report address lets Mails pick out only this test's reports.
            string sReportTo = Guid.NewGuid().ToString("N") + "@example.com";
            project.Options.EmailReporting = project.Options.OnlyReportErrors = true;
            project.Options.SMTPServer = "127.0.0.1";
            project.Options.SMTPPort = 2525;
            project.Options.SMTPUser = project.Options.SMTPPassword = "test";
            project.Options.SMTPFrom = "sender@example.com";
            project.Options.SMTPTo = sReportTo;

            Run(project);

            Assert.Equal("content of m.txt", File.ReadAllText(Path.Combine(sMoveTo, "m.txt")));
            Assert.Empty(Directory.GetFiles(sMoveFrom));
            Assert.Empty(Directory.GetFiles(sRemoveFrom));
            string sLogText = File.ReadAllText(sLog);
            // The log must show the send of m.txt, and both a removal and an error for r.txt.
            Assert.Contains("Sent: " + Path.Combine(sMoveFrom, "m.txt"), sLogText);
            Assert.Contains("Removed: " + Path.Combine(sRemoveFrom, "r.txt"), sLogText);
            Assert.Contains("Error: " + Path.Combine(sRemoveFrom, "r.txt"), sLogText);
            // A second run, with nothing left to send, has no errors to report.
            Run(project);
            // Over two runs, only the first had an error, so exactly one report mail is expected.
            Assert.Single(Mails(sReportTo));
        }

        [Fact]
        public void CommandLineRunsTheProjectWithoutTheWindow()
        {
            string sSource = NewFolder("a.txt"), sMirror = TestFolders.Create();
            CProject project = new CProject();
            project.FileSets.Add(FileSet("Set", sSource, "*.*", true));
            project.FileSyncs.Add(new CFileSync("Sync", new CSerializedSortedDictionary<string, List<string>> { { sMirror, new List<string> { "Set" } } }));
            string sProjectFile = Path.Combine(sSource, "..", Guid.NewGuid().ToString("N") + ".ssf");
            project.Save(sProjectFile);

            ProcessStartInfo start = new ProcessStartInfo("mono", string.Format("\"{0}\" \"{1}\" /run", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SimpleSend.exe"), sProjectFile));
            start.UseShellExecute = false;
            using (Process process = Process.Start(start))
            {
                Assert.True(process.WaitForExit(60000));
                Assert.Equal(0, process.ExitCode);
            }

            Assert.Equal("content of a.txt", File.ReadAllText(Path.Combine(sMirror, "a.txt")));
        }
    }
}
