/*
 * PopulateTree builds the top level of the tree. CreateNode gives each node a placeholder child
 * when its folder has subfolders, so the tree shows an expand sign without reading deeper.
 * ExpandBranch then replaces a node's children with its real, sorted, non-hidden subfolders each
 * time it runs, so folders are read one level at a time.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace SimpleShared.Utils.Shell
{
    /// <summary>
    /// Fills a folder tree from this machine's file system: My Documents and the drives at the top,
    /// each node's Tag holding its full path. A branch not yet loaded holds one "DUMMYNODE" child.
    /// </summary>
    public static class ShellOperations
    {
        private const string DummyNode = "DUMMYNODE";

        public static string GetFilePath(TreeNode node)
        {
            // A null node, or a Tag that is not a string, gives an empty string.
            return node == null ? string.Empty : node.Tag as string ?? string.Empty;
        }

        public static void PopulateTree(TreeView tree)
        {
            tree.Nodes.Clear();
            string sDocuments = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            // The label is the folder's last part; for example, a path ending in "\Documents"
            // shows as "Documents".
            if (Directory.Exists(sDocuments))
                tree.Nodes.Add(CreateNode(Path.GetFileName(sDocuments), sDocuments));
            foreach (DriveInfo drive in DriveInfo.GetDrives())
            {
                // Drives that are not ready, such as an empty CD drive, are skipped, as are other
                // drive types. Drive.Name gives labels like "C:\".
                if (drive.IsReady && (drive.DriveType == DriveType.Fixed || drive.DriveType == DriveType.Removable
                    || drive.DriveType == DriveType.Network || drive.DriveType == DriveType.CDRom))
                    tree.Nodes.Add(CreateNode(drive.Name, drive.RootDirectory.FullName));
            }
        }

        public static void RefreshRootNode(TreeView tree)
        {
            // Only the first root node is reloaded.
            if (tree.Nodes.Count > 0)
                ExpandBranch(tree.Nodes[0]);
        }

        /// <summary>
        /// Loads the node's subfolders afresh, hidden folders left out.
        /// </summary>
        public static void ExpandBranch(TreeNode node)
        {
            // Clearing first removes the placeholder. If reading the folder fails, the node is
            // left with no children.
            node.Nodes.Clear();
            try
            {
                // Sorted by name, ignoring case; for example, "apps" comes before "Bin".
                foreach (DirectoryInfo folder in new DirectoryInfo(GetFilePath(node)).GetDirectories().OrderBy(d => d.Name, StringComparer.OrdinalIgnoreCase))
                {
                    if ((folder.Attributes & FileAttributes.Hidden) == 0)
                        node.Nodes.Add(CreateNode(folder.Name, folder.FullName));
                }
            }
            catch (Exception ex)
            {
                // An unreadable folder shows no children.
                System.Diagnostics.Trace.TraceWarning(ex.Message);
            }
        }

        private static TreeNode CreateNode(string sText, string sPath)
        {
            TreeNode node = new TreeNode(sText);
            node.Tag = sPath;
            // The same icon is used whether the node is selected or not.
            node.ImageIndex = node.SelectedImageIndex = ShellIcons.GetIconIndex(sPath, IconSize.Small, false);
            if (HasSubfolders(sPath))
                node.Nodes.Add(new TreeNode(DummyNode) { Tag = DummyNode });
            return node;
        }

        private static bool HasSubfolders(string sPath)
        {
            try
            {
                // Any() stops at the first subfolder found, so large folders are not listed in
                // full. A folder that cannot be read counts as having none.
                return Directory.EnumerateDirectories(sPath).Any();
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
