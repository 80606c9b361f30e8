/*
 * A tree of check boxes whose nodes keep a three-way state in StateImageIndex: 0 unchecked,
 * 1 checked, 2 partly checked. Checking a node checks or clears everything below it, and each
 * node above then shows whether all, some or none of its children are checked. The importer
 * reads the states to know which assemblies, namespaces, classes and members were chosen.
 * The three state images are drawn here.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

namespace Pribemex.EvmeLin.WinFormTools.Common.Control
{
    public class TriStateTreeView : NewTreeView
    {
        public const int Unchecked = 0;
        public const int Checked = 1;
        public const int Mixed = 2;

        /// <summary>
        /// Set while the states are spread, so the Checked changes made here are not taken for
        /// the user's.
        /// </summary>
        private bool _isUpdating;

        public TriStateTreeView()
        {
            // Without a StateImageList, .NET Framework reads every StateImageIndex as -1.
            StateImageList = new ImageList();
            foreach (CheckBoxState state in new[] { CheckBoxState.UncheckedNormal, CheckBoxState.CheckedNormal, CheckBoxState.MixedNormal })
            {
                Bitmap image = new Bitmap(16, 16);
                using (Graphics graphics = Graphics.FromImage(image))
                {
                    CheckBoxRenderer.DrawCheckBox(graphics, new Point(1, 1), state);
                }
                StateImageList.Images.Add(image);
            }
        }

        protected override void OnAfterCheck(TreeViewEventArgs e)
        {
            if (!_isUpdating)
            {
                _isUpdating = true;
                SetNodeState(e.Node, e.Node.Checked ? Checked : Unchecked);
                _isUpdating = false;
            }
            base.OnAfterCheck(e);
        }

        /// <summary>
        /// Gives the node and all its descendants the state, then renews the states of its
        /// ancestors.
        /// </summary>
        public void SetNodeState(TreeNode node, int state)
        {
            SetSubtreeState(node, state);
            for (TreeNode parent = node.Parent; parent != null; parent = parent.Parent)
            {
                int nChecked = 0;
                int nUnchecked = 0;
                foreach (TreeNode child in parent.Nodes)
                {
                    if (child.StateImageIndex == Checked) nChecked++;
                    else if (child.StateImageIndex == Unchecked) nUnchecked++;
                }
                int parentState = nChecked == parent.Nodes.Count ? Checked
                    : nUnchecked == parent.Nodes.Count ? Unchecked : Mixed;
                SetOneState(parent, parentState);
            }
        }

        private void SetSubtreeState(TreeNode node, int state)
        {
            SetOneState(node, state);
            foreach (TreeNode child in node.Nodes)
            {
                SetSubtreeState(child, state);
            }
        }

        private void SetOneState(TreeNode node, int state)
        {
            bool wasUpdating = _isUpdating;
            _isUpdating = true;
            // Checked first: on Windows it resets the state image, which StateImageIndex then sets.
            node.Checked = state == Checked;
            node.StateImageIndex = state;
            _isUpdating = wasUpdating;
        }
    }
}
