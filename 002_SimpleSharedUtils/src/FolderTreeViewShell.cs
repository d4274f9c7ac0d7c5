using System.Windows.Forms;
using SimpleShared.Utils.Shell;

namespace SimpleShared.Utils
{
    //DEV-NOTE: I created the FolderTreeViewBase class to make TreeView manipulation easier and more generic.  My hope is that I can create
    //          viewers for FTP, Local, and other path-like structures if needed.

    /// <summary>
    /// Use (specialized) System Shell operations.
    /// </summary>
    public class FolderTreeViewShell : FolderTreeViewBase
    {      
        /// <summary>
        /// Constructor, which is used to explicitly attach the 
        /// system image list to the control.  This is not done
        /// in the designer.
        /// </summary>
        public FolderTreeViewShell() { ShellIcons.AttachSystemImageList(this); }

        /// <summary>
        /// Returns the path currently selected in the Tree View.
        /// This can be the path to a file or a folder.
        /// </summary>
        /// <returns></returns>
        public override string GetSelectedNodePath() { return ShellOperations.GetFilePath(SelectedNode); }

        /// <summary>
        /// Called to refresh the root (My Documents) node.  
        /// This might be needed when the user creates a new folder.
        /// </summary>
        public virtual void RefreshRootNode() { ShellOperations.RefreshRootNode(this); }

        protected override string GetFilePath(TreeNode node) { return ShellOperations.GetFilePath(node); }

        /// <summary>
        /// Filling the tree is delegated to ShellOperations. The base class calls this from
        /// InitFolderTreeView.
        /// </summary>
        protected override void PopulateTree() { ShellOperations.PopulateTree(this); }

        /// <summary>
        /// Called by the base class on BeforeExpand and from RefreshNode, so each expand reloads
        /// the branch from the shell.
        /// </summary>
        protected override void ExpandBranch(TreeNode node) { ShellOperations.ExpandBranch(node); }
    }
}
