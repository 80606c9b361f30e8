/*
 * The window of the image selector. The user either types or browses a picture file, or picks one
 * of the IDE's built-in images by category; the preview shows the choice with the view model's
 * stretch mode. The window follows the view model through its PropertyChanged event. OK leaves
 * the choice in ImageFilePath (the file's path, or the built-in image's name ending in "!") and
 * sets IsStatusResult; Cancel and closing leave both unset.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Pribemex.EvmeLin.WinFormTools.Common;

namespace Pribemex.EvmeLin.WinFormTools.ImageSelector
{
    public partial class ImageSelectorView : Form
    {
        /// <summary>
        /// Created in the constructor, subscribed in InitDataBinding, and unsubscribed and disposed
        /// in OnFormClosed.
        /// </summary>
        private readonly ImageSelectorViewModel _viewModel;

        /// <summary>
        /// True only after OK.
        /// </summary>
        public bool IsStatusResult { get; private set; }

        /// <summary>
        /// The chosen file path or built-in image name, set by OK.
        /// </summary>
        public string ImageFilePath { get; private set; }

        public ImageSelectorView(string strFileImage, string strResourcesType, string strTitle, string strFilter)
        {
            // Must run first, because InitDataBinding writes to the controls it creates.
            InitializeComponent();
            // strResourcesType goes both to the constructor and to ImageType.
            _viewModel = new ImageSelectorViewModel(strFileImage, strResourcesType)
            {
                OpenFileDialogTitle = strTitle,
                OpenFileDialogFilter = strFilter,
                ImageType = strResourcesType
            };
            // strTitle serves as both the window caption and the browse dialog's title.
            Text = strTitle;
            InitDataBinding();
        }

        private void InitDataBinding()
        {
            // Subscribing before the controls are filled means that later changes to ImageFile or
            // QureyResoureImageInfo reach the window.
            _viewModel.PropertyChanged += ViewModel_PropertyChanged;
            // A null LocalFile is shown as empty text.
            tbFile.Text = _viewModel.LocalFile ?? "";
            rbFile.Checked = _viewModel.IsLocal;
            rbResources.Checked = _viewModel.IsResources;
            ShowImage();

            // Without a category list, the tree stays empty and no category is opened.
            if (_viewModel.ResourcesCategoryList == null)
            {
                return;
            }
            foreach (ImageCategory category in _viewModel.ResourcesCategoryList)
            {
                tvCategory.Nodes.Add(new ImageCategoryTreeNode(category));
            }
            // A preselected built-in image opens its own category; otherwise the category the view
            // model marks as selected is opened.
            ResoureImageModel selected = _viewModel.SelectedResoureImage;
            // TreeNodeCollection.Find with true searches every level for nodes whose Name equals
            // the key.
            TreeNode[] found = selected != null && selected.Category != null
                ? tvCategory.Nodes.Find(selected.Category, true) : new TreeNode[0];
            // Falls back to a depth-first search for the first category marked IsSelected. If
            // there is none, node stays null and nothing is opened.
            TreeNode node = found.Length > 0 ? found[0] : FindSelected(tvCategory.Nodes);
            if (node != null)
            {
                node.EnsureVisible();
                tvCategory.SelectedNode = node;
                // Selecting the node in code raises AfterSelect only once the tree has a handle.
                _viewModel.SelectedResourcesCategory = ((ImageCategoryTreeNode)node).ImageCategory;
            }
        }

        /// <summary>
        /// Visits a parent before its children and returns the first match. The foreach cast
        /// requires every node to be an ImageCategoryTreeNode, which is all InitDataBinding adds.
        /// </summary>
        private static TreeNode FindSelected(TreeNodeCollection nodes)
        {
            foreach (ImageCategoryTreeNode node in nodes)
            {
                if (node.ImageCategory.IsSelected) return node;
                TreeNode child = FindSelected(node.Nodes);
                if (child != null) return child;
            }
            return null;
        }

        private void ViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The names are matched as exact strings, so they must equal what the view model
            // raises, spelling included.
            switch (e.PropertyName)
            {
                case "QureyResoureImageInfo":
                    FillImages();
                    break;
                case "ImageFile":
                    ShowImage();
                    break;
            }
        }

        private void ShowImage()
        {
            pbPreview.SizeMode = _viewModel.ImageStretch;
            pbPreview.Image = _viewModel.ImageFile;
        }

        /// <summary>
        /// Shows the images the view model found for the category, loading each on first show.
        /// </summary>
        private void FillImages()
        {
            lvImages.BeginUpdate();
            // The list and the image list are cleared together, so each item's image index stays
            // equal to its position in imgListImages.
            lvImages.Items.Clear();
            imgListImages.Images.Clear();
            if (_viewModel.QureyResoureImageInfo != null)
            {
                foreach (ResoureImageModel model in _viewModel.QureyResoureImageInfo)
                {
                    // Images are loaded only when missing. If one is still null afterwards, the
                    // 1x1 bitmap keeps the indexes aligned.
                    if (model.Image == null)
                    {
                        _viewModel.SetResoureImage(model);
                    }
                    imgListImages.Images.Add(model.Image ?? new Bitmap(1, 1));
                    // Count - 1 is the image just added; for example, the third model gets index
                    // 2.
                    ListViewItem item = new ListViewItem(model.Name, imgListImages.Images.Count - 1)
                    {
                        Tag = model,
                        ToolTipText = model.Name + " (" + model.FileSize + ")"
                    };
                    lvImages.Items.Add(item);
                    // Reference comparison: only the very same model object is shown as selected.
                    if (model == _viewModel.SelectedResoureImage)
                    {
                        item.Selected = true;
                        item.EnsureVisible();
                    }
                }
            }
            lvImages.EndUpdate();
        }

        private void UpdateEnabled()
        {
            // Each radio handler runs on both checking and unchecking. Only the checked button
            // updates the view model, but the controls are re-enabled on both calls.
            tbFile.Enabled = btnBrowse.Enabled = rbFile.Checked;
            tvCategory.Enabled = lvImages.Enabled = rbResources.Checked;
        }

        #region Events

        private void rbFile_CheckedChanged(object sender, EventArgs e)
        {
            if (rbFile.Checked)
            {
                _viewModel.IsResources = false;
                _viewModel.IsLocal = true;
            }
            UpdateEnabled();
        }

        private void rbResources_CheckedChanged(object sender, EventArgs e)
        {
            if (rbResources.Checked)
            {
                _viewModel.IsLocal = false;
                _viewModel.IsResources = true;
            }
            UpdateEnabled();
        }

        private void tbFile_TextChanged(object sender, EventArgs e)
        {
            // Runs on every text change, including the one the Browse button causes.
            _viewModel.LocalFile = tbFile.Text;
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            var dialog = new PBOpenFileDialog
            {
                Title = _viewModel.OpenFileDialogTitle,
                Filter = _viewModel.OpenFileDialogFilter ?? ""
            };
            try
            {
                // Only a true result updates the box; false or null leaves it unchanged.
                bool? result = dialog.ShowDialog();
                if (result.HasValue && result.Value)
                {
                    tbFile.Text = dialog.FileName.Trim();
                }
            }
            catch (Exception ex)
            {
                // Any exception from the dialog is shown as a warning titled with the window's
                // caption.
                MessageBox.Show(ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void tvCategory_AfterSelect(object sender, TreeViewEventArgs e)
        {
            _viewModel.SelectedResourcesCategory = ((ImageCategoryTreeNode)e.Node).ImageCategory;
        }

        private void lvImages_SelectedIndexChanged(object sender, EventArgs e)
        {
            // When the selection is cleared, Count is 0 and the view model keeps its previous
            // image, so OK still returns it.
            if (lvImages.SelectedItems.Count > 0)
            {
                _viewModel.SelectedResoureImage = (ResoureImageModel)lvImages.SelectedItems[0].Tag;
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            IsStatusResult = true;
            // In file mode, LocalFile is returned as typed, possibly empty. Otherwise the selected
            // image's Name is returned, or null when none was picked.
            ImageFilePath = _viewModel.IsLocal ? _viewModel.LocalFile
                : _viewModel.SelectedResoureImage != null ? _viewModel.SelectedResoureImage.Name : null;
            // Closing runs OnFormClosed, which releases the view model.
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void btnHelp_Click(object sender, EventArgs e)
        {
            ImageSelectorReal.OnHelpDialog();
        }

        private void ImageSelectorView_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyData includes modifiers, so Shift+F1 does not match.
            if (e.KeyData == (Keys)Shortcut.F1)
            {
                ImageSelectorReal.OnHelpDialog();
            }
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            base.OnFormClosed(e);
            // Unsubscribing before Dispose keeps the closed window from handling events the view
            // model might raise while it is disposed.
            _viewModel.PropertyChanged -= ViewModel_PropertyChanged;
            _viewModel.Dispose();
        }

        #endregion
    }
}
