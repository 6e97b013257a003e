/*
 * Replaces a ComboBox's own drop-down list with a pop-up ToolStripDropDown that hosts a borderless
 * TreeView. WndProc catches the reflected drop-down notification and calls ShowDropDown in its
 * place. ShowDropDown sizes the host, shows the pop-up below the combo, raises DropDown and then
 * fits the tree to its content. Expanding or collapsing a node refits the tree through ResizeTree,
 * which sizes it from the visible nodes and open rows. The two max fields are scratch totals that
 * each Find method resets before its walk.
 */
using System;
using System.Windows.Forms;

namespace MyControls
{
    public class MyTreeViewCombo : ComboBox
    {
        public ToolStripControlHost treeViewHost;
        ToolStripDropDown dropDown;

        const int WM_USER = 0x400;
        /// <summary>
        /// A reflected WM_COMMAND arrives as 0x400 + 0x1C00 + 0x111 = 0x2111, and CBN_DROPDOWN is
        /// the notification code carried in the high word of wParam.
        /// </summary>
        const int WM_REFLECT = WM_USER + 0x1C00, WM_COMMAND = 0x111, CBN_DROPDOWN = 7;
        private int TreeView_MaxWidth = 0;
        private int TreeView_MaxHeight = 0;

        public MyTreeViewCombo() : base()
        {
            TreeView tv = new TreeView() { BorderStyle = BorderStyle.None };
            this.treeViewHost = new ToolStripControlHost(tv);
            this.dropDown = new ToolStripDropDown();
            this.TreeView.Height = 200;
            this.dropDown.Items.Add(this.treeViewHost);

            this.TreeView.AfterExpand += new TreeViewEventHandler(TreeView_AfterExpand);
            this.TreeView.AfterCollapse += new TreeViewEventHandler(TreeView_AfterCollapse);

            // Only a starting value, since FindTreeWidth sets it to zero before each measurement.
            this.TreeView_MaxWidth = this.Width;
        }
        private void TreeView_AfterCollapse(object sender, TreeViewEventArgs e)
        {
            ResizeTree();
        }

        private void TreeView_AfterExpand(object sender, TreeViewEventArgs e)
        {
            ResizeTree();
        }
        
        public TreeView TreeView
        {
            get { return this.treeViewHost.Control as TreeView; }
        }

        public void ShowDropDown()
        {
            if (dropDown != null)
            {
                this.treeViewHost.Width = this.DropDownWidth;
                this.treeViewHost.Height = this.DropDownHeight;
                // Places the pop-up at x 0 and y Height relative to the combo, so it opens
                // directly under the edit area.
                this.dropDown.Show(this, 0, this.Height);
                this.OnDropDown(EventArgs.Empty);
                // Then resizes the TreeView itself to fit its nodes, with the height capped at 500
                // pixels.
                this.ResizeTree();
            }
        }
        public void HideDropDown()
        {
            if (dropDown != null)
            {
                dropDown.Hide();
                OnDropDownClosed(EventArgs.Empty);
            }
        }
        
        public static int HIWORD(int n)
        {
            // Takes the upper 16 bits of a message parameter, so 0x00070000 gives 7.
            return ((n >> 16) & 0xffff);
        }

        protected override void WndProc(ref Message m)
        {
            if (m.Msg == (WM_REFLECT + WM_COMMAND) && HIWORD((int)m.WParam) == CBN_DROPDOWN)
            {
                // Returning here keeps the message from the base handler, so the tree pop-up takes
                // the place of the normal list.
                this.ShowDropDown();
                return;
            }

            base.WndProc(ref m);
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && dropDown != null)
            {
                dropDown.Dispose();
                // With the field null, later ShowDropDown and HideDropDown calls do nothing.
                dropDown = null;
            }
            base.Dispose(disposing);
        }

        protected void ResizeTree()
        {
            this.TreeView.Width = this.FindTreeWidth();
            
            this.TreeView.Height = this.FindTreeHeight();
            // With 40 open rows at an ItemHeight of 16, the measured 640 is cut back to 500.
            if (this.TreeView.Height > 500)
            {
                this.TreeView.Height = 500;
            }

            this.Refresh();
        }
        private void RecursiveTraverseTreeForMaximumWidth(TreeNode tn)
        {
            // Every node is walked, even those below collapsed parents, but only visible nodes can
            // raise the maximum.
            if (tn.IsVisible)
            {
                // note - For some reason, the width is always 2 pixels shy?
                // Added a risidual extra 15 for the vertical scroll bar - so there's no right scroll bar seen
                if (tn.Bounds.Right + 17 > this.TreeView_MaxWidth)
                {
                    this.TreeView_MaxWidth = tn.Bounds.Right + 17;
                }
            }
            foreach (TreeNode tn_child in tn.Nodes)
            {
                RecursiveTraverseTreeForMaximumWidth(tn_child);
            }
        }
        private int FindTreeWidth()
        {
            this.TreeView_MaxWidth = 0;
            foreach (TreeNode tn in this.TreeView.Nodes)
            {
                this.RecursiveTraverseTreeForMaximumWidth(tn);
            }

            // annoying - Horizontal scrollbar shows up if this is not minimum width avoid clunky look
            if (this.TreeView_MaxWidth < this.Width - 2)
            {
                // With a combo Width of 150 and a widest right edge of 100, the measured 117 is
                // below 148, so 148 is returned.
                return this.Width-2;
            }
            else
            {
                return this.TreeView_MaxWidth;
            }
        }

        private int FindTreeHeight()
        {
            // Top-level rows always count, so 3 roots at ItemHeight 16 start at 48, and one
            // expanded root with 4 children adds 64 for a total of 112.
            this.TreeView_MaxHeight = this.TreeView.Nodes.Count * this.TreeView.ItemHeight;
            foreach (TreeNode tn in this.TreeView.Nodes)
            {
                this.RecursiveTraverseTreeForMaximumHeight(tn);
            }

            return this.TreeView_MaxHeight;
        }
        private void RecursiveTraverseTreeForMaximumHeight(TreeNode tn)
        {
            // we only care about the expanded nodes; a collapsed node hides all below it
            if (tn.IsExpanded)
            {
                this.TreeView_MaxHeight += (this.TreeView.ItemHeight * tn.Nodes.Count);

                foreach (TreeNode tn_child in tn.Nodes)
                {
                    this.RecursiveTraverseTreeForMaximumHeight(tn_child);
                }
            }
        }
    }
}
