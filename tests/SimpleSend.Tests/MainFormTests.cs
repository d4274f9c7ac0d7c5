/*
 * These xUnit tests drive a visible MainForm the way a user would: each builds or saves a
 * CProject, opens it or adds components through the form's public methods, edits private controls
 * reached through ScreenTests.Field, and then checks the form's Project. The shared helpers
 * TestFolders, RunTests and ScreenTests give folders, sample files and control access. A test that
 * opens a project goes through OpenInMainForm, so the form reads the same file format that Save
 * writes.
 */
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

        /// <summary>
        /// Saves the project and opens it in a new main window, as "SimpleSend.exe project.ssf" does.
        /// </summary>
        private static MainForm OpenInMainForm(CProject project, string sFile)
        {
            // The project reaches the form only through the file, so this also exercises Save and
            // the form's OpenProject together.
            project.Save(sFile);
            MainForm form = new MainForm();
            // The form is shown before the project is opened, as it would be after start-up, so
            // its tree and hosted panel exist when the project loads.
            form.Show();
            form.OpenProject(sFile);
            return form;
        }

        [Fact]
        public void ComponentsAreAddedRenamedRemovedSavedAndOpenedAgain()
        {
            string sFile = Path.Combine(TestFolders.Create(), "project.ssf");
            CProject project = new CProject();
            project.FileSets.Add(new CFileSet("Scans", new CListItems()));
            // The FTP folder "/up" lists the file set by name; the rename below is expected to
            // reach this list.
            project.FTPTransfers.Add(new CFtpTransfer("Upload", "", "", "127.0.0.1", new CSerializedSortedDictionary<string, List<string>> { { "/up", new List<string> { "Scans" } } }, 21, true, false, 0));
            using (MainForm form = OpenInMainForm(project, sFile))
            {
                foreach (EComponentType type in new[] { EComponentType.FileSet, EComponentType.FTPTransfer, EComponentType.WebTransfer, EComponentType.EMailTransfer, EComponentType.Automailer, EComponentType.FileSync })
                    form.AddComponent(type);
                // Two components from the file plus the six just added give 8.
                Assert.Equal(8, form.Project.Components.Count());

                Assert.True(form.RenameComponent(form.Project.FileSets[0], "Documents"));
                // Only one automailer exists, the one added above, so the saved project has 7
                // components.
                form.RemoveComponent(form.Project.Automailers[0]);
                Assert.True(form.IsDirty);
                form.SaveProject(sFile);
                // Emptying the project first proves that what is checked next comes back from the
                // file and not from memory.
                form.NewProject();
                Assert.Empty(form.Project.Components);
                form.OpenProject(sFile);

                // The expected order is by kind (file sets, FTP, web, e-mail, file sync) and
                // within a kind the opened component before the added one; the added file set is
                // "File Set 1" because "Scans" uses no number.
                Assert.Equal(new[] { "Documents", "File Set 1", "Upload", "FTP Transfer 1", "Web Transfer 1", "E-mail Transfer 1", "File Sync 1" }, form.Project.Components.Select(c => c.Name));
                // The FTP folder list now names "Documents", so renaming a file set updates every
                // transfer that refers to it.
                Assert.Equal(new List<string> { "Documents" }, form.Project.FTPTransfers[0].Items["/up"]);
                Assert.False(form.IsDirty);
            }
        }

        [Fact]
        public void EditsOfTheHostedFormSurviveSelectingAnotherComponentAndRenamingIt()
        {
            string sFile = Path.Combine(TestFolders.Create(), "edits.ssf");
            using (MainForm form = new MainForm())
            {
                form.Show();
                form.AddComponent(EComponentType.FileSet);
                form.AddComponent(EComponentType.WebTransfer);
                // Adding the web transfer leaves it selected, so the hosted form here is its
                // editor.
                ScreenTests.Field<TextBox>(Hosted(form), "txtHost").Text = "127.0.0.1:8081";
                TreeView tree = ScreenTests.Field<TreeView>(form, "tvProject");
                // Selecting the file set and then the web transfer again replaces the hosted form
                // twice; the host typed above must survive this.
                tree.SelectedNode = tree.Nodes[0].Nodes[0];
                tree.SelectedNode = tree.Nodes[0].Nodes[1];
                Assert.Equal("127.0.0.1:8081", ScreenTests.Field<TextBox>(Hosted(form), "txtHost").Text);
                Assert.True(form.IsDirty);

                // The node's Tag holds the component, and renaming it is expected to update the
                // node text too.
                Assert.True(form.RenameComponent((CBusinessObject)tree.SelectedNode.Tag, "Upload"));
                Assert.Equal("Upload", tree.SelectedNode.Text);
                // This edit is made after the rename and is followed by adding another component,
                // and both must still reach the saved file.
                ScreenTests.Field<TextBox>(Hosted(form), "txtUserName").Text = "user";
                form.AddComponent(EComponentType.FileSync);
                form.SaveProject(sFile);
                form.OpenProject(sFile);

                // Three components, with the web transfer under its new name and both of its edits
                // in the model read back from the file.
                Assert.Equal(new[] { "File Set 1", "Upload", "File Sync 1" }, form.Project.Components.Select(c => c.Name));
                Assert.Equal("127.0.0.1:8081", form.Project.WebTransfers[0].Host);
                Assert.Equal("user", form.Project.WebTransfers[0].UserName);
            }
        }

        /// <summary>
        /// The selected component's editor is the first control in the panel pnlComponent.
        /// </summary>
        private static Form Hosted(MainForm form)
        {
            return (Form)ScreenTests.Field<Panel>(form, "pnlComponent").Controls[0];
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
                    // Both the accept and the cancel button must lie fully inside the dialog's
                    // client area, a layout check in client coordinates.
                    foreach (Button button in new[] { (Button)dialog.AcceptButton, (Button)dialog.CancelButton })
                        Assert.True(dialog.ClientRectangle.Contains(dialog.RectangleToClient(button.RectangleToScreen(button.ClientRectangle))));
                    FileSetOptionsControl control = (FileSetOptionsControl)dialog.OptionsControl;
                    // Asking to load files from an index without naming the index file must be
                    // refused: the dialog stays open and the option is not stored.
                    ScreenTests.Field<CheckBox>(control, "chbLoadFiles").Checked = true;
                    ((Button)dialog.AcceptButton).PerformClick();
                    Assert.NotEqual(DialogResult.OK, dialog.DialogResult);
                    Assert.False(form.Project.FileSets[0].Options.LoadFilesFromIndex);

                    // With an index file named, accepting closes the dialog with OK.
                    ScreenTests.Field<TextBox>(control, "txtIndexFileName").Text = "/tmp/scans.idx";
                    ((Button)dialog.AcceptButton).PerformClick();
                    Assert.Equal(DialogResult.OK, dialog.DialogResult);
                }
                // Both values are read after the dialog is disposed, so they must already be
                // stored in the project's file set options.
                Assert.True(form.Project.FileSets[0].Options.LoadFilesFromIndex);
                Assert.Equal("/tmp/scans.idx", form.Project.FileSets[0].Options.IndexFileName);
            }
        }

        [Fact]
        public void RunCopiesTheFilesOfAFileSync()
        {
            // RunTests.NewFolder writes each named file with the text "content of " plus its name,
            // which the assertions below rely on.
            string sSource = RunTests.NewFolder("a.txt", "sub/b.txt"), sMirror = TestFolders.Create();
            CProject project = new CProject();
            project.FileSets.Add(RunTests.FileSet("Set", sSource, "*.*", true));
            // The sync maps the mirror folder to the file set "Set".
            project.FileSyncs.Add(new CFileSync("Sync", new CSerializedSortedDictionary<string, List<string>> { { sMirror, new List<string> { "Set" } } }));
            using (MainForm form = OpenInMainForm(project, Path.Combine(TestFolders.Create(), "sync.ssf")))
            {
                form.RunProject();

                Assert.Equal("content of a.txt", File.ReadAllText(Path.Combine(sMirror, "a.txt")));
                // The file from the sub-folder lands under the same relative path in the mirror,
                // so the run keeps the folder structure.
                Assert.Equal("content of sub/b.txt", File.ReadAllText(Path.Combine(sMirror, "sub", "b.txt")));
            }
        }
    }
}
