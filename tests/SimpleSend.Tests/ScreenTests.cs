/*
 * These UI tests open the app's WinForms screens and drive them through their private controls,
 * which Field reads by name through reflection. Renaming a designer field therefore breaks a test
 * only at runtime. Component forms whose list selection matters are shown inside a visible window
 * through Host. Forms are disposed by using blocks. Several tests reuse ProjectTests.SampleProject
 * and compare objects with ProjectTests.AsXml, so changes to that sample affect these checks. The
 * alias "shared" selects the SimpleShared.Utils namespace from the assembly referenced under that
 * alias.
 */
extern alias shared;

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using SimpleSend.BLL;
using SimpleSend.Forms;
using SimpleSend.TabPages;
using shared::SimpleShared.Utils;
using Xunit;

namespace SimpleSend.Tests
{
    public class ScreenTests
    {
        [Fact]
        public void FirstCommitScreensOpenWithTheirResources()
        {
            using (Form form = (Form)new CFileSync().GetForm())
            using (Form ftp = (Form)new CFtpTransfer().GetForm())
            using (ServiceOptionsForm service = new ServiceOptionsForm())
            using (BrowseForFolderDialog browse = new BrowseForFolderDialog())
            {
                Assert.NotNull(service.Icon);
                Assert.Equal("Not Installed", Field<Label>(service, "lblStatus").Text);
                FolderTreeView tree = Field<FolderTreeView>(browse, "ftvFolders");
                Assert.NotEmpty(tree.Nodes);
                // A sibling whose name starts the wanted folder's name is passed over.
                string sFolder = TestFolders.Create();
                Directory.CreateDirectory(Path.Combine(sFolder, "ab"));
                Directory.CreateDirectory(Path.Combine(sFolder, "abc", "inner"));
                browse.Show();
                tree.NavigateToFolder(Path.Combine(sFolder, "abc", "inner"));
                Assert.Equal(Path.Combine(sFolder, "abc", "inner"), tree.GetSelectedNodePath());
            }
        }

        [Fact]
        public void ServiceOptionsShowAndSaveTheScheduleOfTheProject()
        {
            string sFile = Path.Combine(TestFolders.Create(), "scheduled.ssf");
            CProject project = new CProject { Interval = 3, MoreThanDaily = true };
            project.Save(sFile);
            using (ServiceOptionsForm form = new ServiceOptionsForm { Project = project })
            {
                Assert.Equal("3", Field<TextBox>(form, "tbHoursMins").Text);
                // Text that is no number keeps the interval the project has.
                Field<TextBox>(form, "tbHoursMins").Text = "three";
                Field<Button>(form, "btnSaveChanges").PerformClick();
            }
            bool bFound;
            Assert.Equal(3, CProject.Open(sFile, out bFound).Interval);
        }

        [Fact]
        public void FileSetFormListsTheFilesOfTheSelectedFolder()
        {
            string sFolder = TestFolders.Create();
            File.WriteAllText(Path.Combine(sFolder, "a.txt"), "a");
            File.WriteAllText(Path.Combine(sFolder, "b.pdf"), "b");
            CFileSet fileSet = new CFileSet("Set", new CListItems { new CFileSet.CDirectory(sFolder, "*.txt", false) });
            using (FileSetForm form = (FileSetForm)fileSet.GetForm())
            using (Form host = Host(form))
            {
                FolderTreeViewShell tree = Field<FolderTreeViewShell>(form, "ftwFileSystem");
                tree.SelectedNode = new TreeNode("test") { Tag = sFolder };
                tree.Nodes.Add(tree.SelectedNode);
                // The added node is selected again through the collection, so the form reacts to
                // the node that is now in the tree.
                tree.SelectedNode = tree.Nodes[tree.Nodes.Count - 1];
                FilesListView files = Field<FilesListView>(form, "lvFiles");
                Assert.Equal(new[] { "a.txt", "b.pdf" }, new[] { files.Items[0].Text, files.Items[1].Text }.OrderBy(s => s));
                Assert.Single(((CFileSet)form.AssociatedObject).Items);

                // A file dropped from the shell joins the set; removing it marks the form dirty.
                string sDropped = Path.Combine(sFolder, "b.pdf");
                // The private drop handler is called directly, with a null sender, and with a
                // file-drop payload of the one path.
                form.GetType().GetMethod("TaskFilesListDragDrop", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { null,
                    new DragEventArgs(new DataObject(DataFormats.FileDrop, new[] { sDropped }), 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy) });
                Assert.Equal(sDropped, ((CFileSet)form.AssociatedObject).Items[1].Name);
                // Clearing the dirty flag first means IsDirty afterwards reflects only the
                // removal.
                form.ResetDirty();
                ListView tasks = Field<ListView>(form, "lvTaskFiles");
                tasks.Items[1].Selected = true;
                Field<Button>(form, "btnRemoveTaskFiles").PerformClick();
                Assert.True(form.IsDirty);
                Assert.Single(((CFileSet)form.AssociatedObject).Items);
            }
        }

        [Fact]
        public void ComponentFormsGiveBackTheObjectTheyWereGiven()
        {
            CProject project = ProjectTests.SampleProject();
            foreach (CBusinessObject component in new CBusinessObject[] { project.WebTransfers[0], project.EMailTransfers[0], project.Automailers[0] })
            {
                using (Form form = (Form)component.GetForm())
                {
                    object edited = ((IComponentForm)form).AssociatedObject;
                    Assert.Equal(ProjectTests.AsXml(component), ProjectTests.AsXml(edited));
                }
            }
            using (WebTransferForm form = (WebTransferForm)project.WebTransfers[0].GetForm())
                Assert.Equal("web secret", ((CWebDAVTransfer)form.AssociatedObject).Password);
        }

        [Fact]
        public void EMailTransferFormEditsTheMailOfTheSelectedFileSet()
        {
            CProject project = ProjectTests.SampleProject();
            using (EMailTransferForm form = (EMailTransferForm)project.EMailTransfers[0].GetForm())
            using (Form host = Host(form))
            {
                form.SetFileSets(new List<string> { "Scans", "Other" });
                Field<SimpleSend.Controls.FileSetControl>(form, "ctrlFileSet").ListView.Items[0].Selected = true;
                Field<TextBox>(form, "txtSubject").Text = "Changed";
                Field<RadioButton>(form, "rbFilesLimit").Checked = true;
                Field<NumericUpDown>(form, "nudFilesLimit").Value = 7;

                CLimitedEMail email = ((CEMailTransfer)form.AssociatedObject).Items["Scans"];
                Assert.Equal("Changed", email.Subject);
                Assert.Equal(CLimitedEMail.ELimitType.FilesNumber, email.LimitType);
                Assert.Equal(7, email.NumberFilesLimit);
                Assert.Equal("to@example.com", email.To);
                Assert.True(form.IsDirty);
            }
        }

        [Fact]
        public void OptionControlsKeepEditsAndRefuseInvalidValues()
        {
            CFtpTransferOptions ftpOptions = new CFtpTransferOptions();
            FtpTransferOptionsControl ftp = (FtpTransferOptionsControl)new CFtpTransfer { Options = ftpOptions }.GetOptionsControl();
            Assert.False(ftp.IsDirty);
            Field<TextBox>(ftp, "txtAttempts").Text = "9";
            Field<CheckBox>(ftp, "chkDownloadNewer").Checked = true;
            Assert.True(ftp.IsDirty);
            ftp.VerifyOptions();
            ftp.UpdateOptions();
            Assert.Equal(9, ftpOptions.AttemptsNumber);
            Assert.True(ftpOptions.DownloadNewer);
            Field<TextBox>(ftp, "txtSleepPeriod").Text = "-1";
            Assert.Throws<ApplicationException>(() => ftp.VerifyOptions());

            CAutomailerOptions mailOptions = new CAutomailerOptions { UseMAPI = false };
            AutomailerOptionsControl mail = (AutomailerOptionsControl)new CAutomailer { Options = mailOptions }.GetOptionsControl();
            Field<TextBox>(mail, "txtServer").Text = "127.0.0.1";
            Field<TextBox>(mail, "txtPort").Text = "2525";
            Field<CheckBox>(mail, "chkTestMode").Checked = true;
            mail.VerifyOptions();
            mail.UpdateOptions();
            Assert.Equal(2525, mailOptions.PortNumber);
            Assert.True(mailOptions.TestMode);
            Field<CheckBox>(mail, "chkUseFlagField").Checked = true;
            Assert.Throws<ApplicationException>(() => mail.VerifyOptions());

            // The file set's attribute and stop file boxes, and the sync's, mark their pages.
            FileSetOptionsControl fileSet = (FileSetOptionsControl)new CFileSet().GetOptionsControl();
            foreach (string sBox in new[] { "cbHiddenFiles", "cbSystemFiles", "cbUseStopFiles" })
            {
                // The dirty flag is cleared before each box, so each box must mark the page by
                // itself.
                fileSet.ResetDirty();
                Field<CheckBox>(fileSet, sBox).Checked = true;
                Assert.True(fileSet.IsDirty);
            }
            FileSyncOptionsControl sync = (FileSyncOptionsControl)new CFileSync().GetOptionsControl();
            Field<CheckBox>(sync, "cbUseStopFiles").Checked = true;
            Assert.True(sync.IsDirty);

            CWebDAVTransferOptions webOptions = new CWebDAVTransferOptions();
            WebDAVTransferOptionsControl web = (WebDAVTransferOptionsControl)new CWebDAVTransfer { Options = webOptions }.GetOptionsControl();
            Field<CheckBox>(web, "chkUseSSL").Checked = false;
            web.UpdateOptions();
            Assert.False(webOptions.UseSLL);
        }

        /// <summary>
        /// Shows a component form the way the main window hosts it; Mono raises a list's
        /// selection events only in a window that is shown.
        /// </summary>
        internal static Form Host(Form componentForm)
        {
            Form host = new Form();
            host.Controls.Add(componentForm);
            host.Show();
            return host;
        }

        /// <summary>
        /// GetField with Instance and NonPublic finds only fields declared on the runtime type
        /// itself, not private fields of its base classes. When no field matches, GetValue is
        /// called on null and throws NullReferenceException. A wrong T throws InvalidCastException.
        /// </summary>
        internal static T Field<T>(object owner, string sName)
        {
            return (T)owner.GetType().GetField(sName, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
        }
    }
}
