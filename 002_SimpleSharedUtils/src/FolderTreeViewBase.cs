using System.Windows.Forms;

namespace SimpleShared.Utils
{
    //DEV-NOTE: I created the FolderTreeViewBase class to make TreeView manipulation easier and more generic.  My hope is that I can create
    //          viewers for FTP, Local, and other path-like structures if needed.

    /// <summary>
    /// Base class used to create a TreeView that is populated by folders.
    /// </summary>
    public abstract class FolderTreeViewBase : TreeView
    {
        /// <summary>
        /// Every expansion reloads its children through ExpandBranch, so subclasses only supply the
        /// loading and need not hook the event.
        /// </summary>
        public FolderTreeViewBase() { BeforeExpand += new TreeViewCancelEventHandler(TreeViewBeforeExpand); }

        protected abstract string GetFilePath(TreeNode node);
        protected abstract void PopulateTree();
        public abstract string GetSelectedNodePath();
        protected abstract void ExpandBranch(TreeNode node);

        /// <summary>
        /// This navigates for the first time, recursively using the path to select and expand each branch.
        /// It returns false then no matching node is found.
        /// </summary>
        /// <param name="nodeCollection">Tree Nodes (child nodes) that correspond to the current path.</param>
        /// <param name="path">File path that we are trying to navigate.</param>
        /// <returns>False if nodeCollection doesn't contain the node passed in path.</returns>
        protected bool NavigateTree(TreeNodeCollection nodeCollection, string path)
        {
            bool result = false;
            for (int i = 0; i < nodeCollection.Count; i++)
            {
                TreeNode node = nodeCollection[i];
                string nodePath = GetFilePath(node);
                // An exact path match selects the node and ends the search.
                if (path == nodePath)
                {
                    SelectedNode = node;
                    node.EnsureVisible();
                    result = true;
                    break;
                }
                // A node leads on only when the path goes on below it, so a sibling whose name is a
                // prefix of the wanted folder's name, such as "ab" for "abc", is passed over.
                else if (path.StartsWith(nodePath) && (nodePath.EndsWith("\\") || nodePath.EndsWith("/") || "\\/".IndexOf(path[nodePath.Length]) > -1))
                {
                    // Expanded before recursing so BeforeExpand has filled node.Nodes with the
                    // real children.
                    node.Expand();
                    result = NavigateTree(node.Nodes, path);
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// Initializes the Folder TreeView to show the My Documents and the Drives
        /// that are children.
        /// </summary>
        public void InitFolderTreeView()
        {
            PopulateTree();
            // Only the first root is expanded. An empty tree is left as it is.
            if (Nodes.Count > 0)
                Nodes[0].Expand();
        }

        /// <summary>
        /// Refreshes the specified node to that the folder names
        /// populate from the file system.
        /// </summary>
        /// <param name="node"></param>
        public void RefreshNode(TreeNode node)
        {
            // Puts the node back into the state of a branch that has not been loaded, with one
            // placeholder child tagged DUMMYNODE, then loads it directly without waiting for an
            // expand.
            node.Nodes.Clear();

            node.Nodes.Add("DUMMYNODE");
            node.Nodes[0].Tag = "DUMMYNODE";

            ExpandBranch(node);
        }

        #region Event Handlers

        /// <summary>
        /// Event fired before a node expands to show it's child nodes.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TreeViewBeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            // Repainting is suspended while the branch is filled, so a folder with many children
            // is drawn once.
            BeginUpdate();

            ExpandBranch(e.Node);

            EndUpdate();
        }

        #endregion
    }
}
