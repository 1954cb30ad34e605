using System;
using System.Windows.Forms;

namespace UIComponents.Panels {
    /// <summary>
    /// Descriptor tree with a filter text. The tree shows copies of the nodes under TopNode, so the
    /// node tags travel with them; a dragged node is handed on as TreeNode data.
    /// </summary>
    public partial class PanelTreeviewFiltered : UserControl {
        private TreeNode fTopNode = null;

        /// <summary>
        /// Root of the displayed tree; null empties it.
        /// </summary>
        public TreeNode TopNode {
            get { return fTopNode; }
            set {
                fTopNode = value;
                ShowFilteredTree();
            }
        }

        public PanelTreeviewFiltered() {
            InitializeComponent();
        }

        private void ShowFilteredTree() {
            string filter = textBox_Filter.Text.Trim();

            treeView_Content.BeginUpdate();
            treeView_Content.Nodes.Clear();
            if(fTopNode != null) {
                TreeNode node = FilterNode( fTopNode, filter );
                if(node != null) {
                    treeView_Content.Nodes.Add( node );
                    // A filtered tree is opened fully so every match is visible.
                    if(filter.Length > 0)
                        node.ExpandAll();
                    else
                        node.Expand();
                }
            }
            treeView_Content.EndUpdate();
        }

        /// <summary>
        /// A node whose text holds the filter (case-insensitive) is kept with all its children;
        /// any other node is kept only with those children that match, and dropped without any.
        /// </summary>
        private static TreeNode FilterNode( TreeNode node, string filter ) {
            if(node.Text.IndexOf( filter, StringComparison.OrdinalIgnoreCase ) >= 0)
                return (TreeNode)node.Clone();

            TreeNode copy = new TreeNode( node.Text ) { Tag = node.Tag, ToolTipText = node.ToolTipText };
            foreach(TreeNode child in node.Nodes) {
                TreeNode childCopy = FilterNode( child, filter );
                if(childCopy != null)
                    copy.Nodes.Add( childCopy );
            }
            return (copy.Nodes.Count > 0) ? copy : null;
        }

        private void textBox_Filter_TextChanged( object sender, EventArgs e ) {
            ShowFilteredTree();
        }

        private void treeView_Content_ItemDrag( object sender, ItemDragEventArgs e ) {
            DoDragDrop( e.Item, DragDropEffects.Copy | DragDropEffects.Move );
        }
    }
}
