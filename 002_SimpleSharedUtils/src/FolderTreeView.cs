namespace SimpleShared.Utils
{
    /// <summary>
    /// The shell folder tree that can open itself at a given folder.
    /// </summary>
    public class FolderTreeView : FolderTreeViewShell
    {
        /// <summary>
        /// Expands the branches down to the folder and selects it; nothing happens for an empty
        /// path or one outside the tree.
        /// </summary>
        public void NavigateToFolder(string sPath)
        {
            if (!string.IsNullOrEmpty(sPath))
                NavigateTree(Nodes, sPath);
        }
    }
}
