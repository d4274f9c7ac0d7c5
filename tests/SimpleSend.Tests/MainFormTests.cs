using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SimpleSend.BLL;
using SimpleSend.Forms;
using SimpleSend.TabPages;
using SimpleSend.Utils;
using Xunit;

namespace SimpleSend.Tests
{
    public class MainFormTests
    {
        public MainFormTests()
        {
            // A refused value shows its message in the log, not in a message box.
            ExceptionProcessor.ServiceRunning = true;
        }

        [Fact]
        public void ComponentsAreAddedRenamedRemovedSavedAndOpenedAgain()
        {
            string sFile = Path.Combine(TestFolders.Create(), "project.ssf");
            using (MainForm form = new MainForm())
            {
                form.Show();
                CFileSet fileSet = (CFileSet)form.AddComponent(EComponentType.FileSet);
                CFtpTransfer ftp = (CFtpTransfer)form.AddComponent(EComponentType.FTPTransfer);
                ftp.Items.Add("/up", new List<string> { fileSet.Name });
                foreach (EComponentType type in new[] { EComponentType.WebTransfer, EComponentType.EMailTransfer, EComponentType.Automailer, EComponentType.FileSync })
                    form.AddComponent(type);
                Assert.Equal("File Set 1", fileSet.Name);
                Assert.Equal(6, form.Project.Components.Count());

                Assert.True(form.RenameComponent(fileSet, "Scans"));
                form.RemoveComponent(form.Project.Automailers[0]);
                Assert.True(form.IsDirty);
                form.SaveProject(sFile);
                form.NewProject();
                Assert.Empty(form.Project.Components);
                form.OpenProject(sFile);

                Assert.Equal(new[] { "Scans", "FTP Transfer 1", "Web Transfer 1", "E-mail Transfer 1", "File Sync 1" }, form.Project.Components.Select(c => c.Name));
                Assert.Equal(new List<string> { "Scans" }, form.Project.FTPTransfers[0].Items["/up"]);
                Assert.False(form.IsDirty);
            }
        }

        [Fact]
        public void AdvancedOptionsOfTheSelectedFileSetAreVerifiedAndKept()
        {
            using (MainForm form = new MainForm())
            {
                form.Show();
                form.AddComponent(EComponentType.FileSet);
                using (OptionsDialog dialog = form.CreateAdvancedOptionsDialog())
                {
                    dialog.Show();
                    FileSetOptionsControl control = (FileSetOptionsControl)dialog.OptionsControl;
                    ScreenTests.Field<CheckBox>(control, "chbLoadFiles").Checked = true;
                    ((Button)dialog.AcceptButton).PerformClick();
                    Assert.NotEqual(DialogResult.OK, dialog.DialogResult);
                    Assert.False(form.Project.FileSets[0].Options.LoadFilesFromIndex);

                    ScreenTests.Field<TextBox>(control, "txtIndexFileName").Text = "/tmp/scans.idx";
                    ((Button)dialog.AcceptButton).PerformClick();
                    Assert.Equal(DialogResult.OK, dialog.DialogResult);
                }
                Assert.True(form.Project.FileSets[0].Options.LoadFilesFromIndex);
                Assert.Equal("/tmp/scans.idx", form.Project.FileSets[0].Options.IndexFileName);
            }
        }

        [Fact]
        public void RunCopiesTheFilesOfAFileSync()
        {
            string sSource = RunTests.NewFolder("a.txt", "sub/b.txt"), sMirror = TestFolders.Create();
            using (MainForm form = new MainForm())
            {
                form.Show();
                CFileSet fileSet = (CFileSet)form.AddComponent(EComponentType.FileSet);
                fileSet.Items.Add(new CFileSet.CDirectory(sSource, "*.*", true));
                CFileSync sync = (CFileSync)form.AddComponent(EComponentType.FileSync);
                sync.Items.Add(sMirror, new List<string> { fileSet.Name });

                form.RunProject();

                Assert.Equal("content of a.txt", File.ReadAllText(Path.Combine(sMirror, "a.txt")));
                Assert.Equal("content of sub/b.txt", File.ReadAllText(Path.Combine(sMirror, "sub", "b.txt")));
            }
        }
    }
}
