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
using Pribemex.EvmeLin.WinFormTools.Common.Control;

namespace Pribemex.EvmeLin.WinFormTools.ImageSelector
{
    public class ImageSelectorView : Form
    {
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
            InitializeComponent();
            _viewModel = new ImageSelectorViewModel(strFileImage, strResourcesType)
            {
                OpenFileDialogTitle = strTitle,
                OpenFileDialogFilter = strFilter,
                ImageType = strResourcesType
            };
            Text = strTitle;
            InitDataBinding();
        }

        private void InitDataBinding()
        {
            _viewModel.PropertyChanged += ViewModel_PropertyChanged;
            tbFile.Text = _viewModel.LocalFile ?? "";
            rbFile.Checked = _viewModel.IsLocal;
            rbResources.Checked = _viewModel.IsResources;
            ShowImage();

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
            TreeNode[] found = selected != null && selected.Category != null
                ? tvCategory.Nodes.Find(selected.Category, true) : new TreeNode[0];
            TreeNode node = found.Length > 0 ? found[0] : FindSelected(tvCategory.Nodes);
            if (node != null)
            {
                node.EnsureVisible();
                tvCategory.SelectedNode = node;
                // Selecting the node in code raises AfterSelect only once the tree has a handle.
                _viewModel.SelectedResourcesCategory = ((ImageCategoryTreeNode)node).ImageCategory;
            }
        }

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
            lvImages.Items.Clear();
            imgListImages.Images.Clear();
            if (_viewModel.QureyResoureImageInfo != null)
            {
                foreach (ResoureImageModel model in _viewModel.QureyResoureImageInfo)
                {
                    if (model.Image == null)
                    {
                        _viewModel.SetResoureImage(model);
                    }
                    imgListImages.Images.Add(model.Image ?? new Bitmap(1, 1));
                    ListViewItem item = new ListViewItem(model.Name, imgListImages.Images.Count - 1)
                    {
                        Tag = model,
                        ToolTipText = model.Name + " (" + model.FileSize + ")"
                    };
                    lvImages.Items.Add(item);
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
                bool? result = dialog.ShowDialog();
                if (result.HasValue && result.Value)
                {
                    tbFile.Text = dialog.FileName.Trim();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void tvCategory_AfterSelect(object sender, TreeViewEventArgs e)
        {
            _viewModel.SelectedResourcesCategory = ((ImageCategoryTreeNode)e.Node).ImageCategory;
        }

        private void lvImages_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (lvImages.SelectedItems.Count > 0)
            {
                _viewModel.SelectedResoureImage = (ResoureImageModel)lvImages.SelectedItems[0].Tag;
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            IsStatusResult = true;
            ImageFilePath = _viewModel.IsLocal ? _viewModel.LocalFile
                : _viewModel.SelectedResoureImage != null ? _viewModel.SelectedResoureImage.Name : null;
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
            if (e.KeyData == (Keys)Shortcut.F1)
            {
                ImageSelectorReal.OnHelpDialog();
            }
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            base.OnFormClosed(e);
            _viewModel.PropertyChanged -= ViewModel_PropertyChanged;
            _viewModel.Dispose();
        }

        #endregion

        #region Designer

        private IContainer components = null;
        private TableLayoutPanel tlpWin;
        private RadioButton rbFile;
        private TextBox tbFile;
        private Button btnBrowse;
        private RadioButton rbResources;
        private NewTreeView tvCategory;
        private ListView lvImages;
        private ImageList imgListImages;
        private PictureBox pbPreview;
        private FlowLayoutPanel flpButton;
        private Button btnOK;
        private Button btnCancel;
        private Button btnHelp;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            this.tlpWin = new TableLayoutPanel();
            this.rbFile = new RadioButton();
            this.tbFile = new TextBox();
            this.btnBrowse = new Button();
            this.rbResources = new RadioButton();
            this.tvCategory = new NewTreeView();
            this.lvImages = new ListView();
            this.imgListImages = new ImageList(this.components);
            this.pbPreview = new PictureBox();
            this.flpButton = new FlowLayoutPanel();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.btnHelp = new Button();
            this.tlpWin.SuspendLayout();
            this.flpButton.SuspendLayout();
            ((ISupportInitialize)(this.pbPreview)).BeginInit();
            this.SuspendLayout();
            // 
            // tlpWin
            // 
            this.tlpWin.ColumnCount = 3;
            this.tlpWin.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 35F));
            this.tlpWin.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 65F));
            this.tlpWin.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 120F));
            this.tlpWin.RowCount = 4;
            this.tlpWin.RowStyles.Add(new RowStyle());
            this.tlpWin.RowStyles.Add(new RowStyle());
            this.tlpWin.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tlpWin.RowStyles.Add(new RowStyle());
            this.tlpWin.Controls.Add(this.rbFile, 0, 0);
            this.tlpWin.Controls.Add(this.tbFile, 1, 0);
            this.tlpWin.Controls.Add(this.btnBrowse, 2, 0);
            this.tlpWin.Controls.Add(this.rbResources, 0, 1);
            this.tlpWin.SetColumnSpan(this.rbResources, 3);
            this.tlpWin.Controls.Add(this.tvCategory, 0, 2);
            this.tlpWin.Controls.Add(this.lvImages, 1, 2);
            this.tlpWin.Controls.Add(this.pbPreview, 2, 2);
            this.tlpWin.Controls.Add(this.flpButton, 0, 3);
            this.tlpWin.SetColumnSpan(this.flpButton, 3);
            this.tlpWin.Dock = DockStyle.Fill;
            this.tlpWin.Padding = new Padding(16, 12, 16, 8);
            this.tlpWin.Name = "tlpWin";
            // 
            // rbFile
            // 
            this.rbFile.AutoSize = true;
            this.rbFile.Anchor = AnchorStyles.Left;
            this.rbFile.Name = "rbFile";
            this.rbFile.Text = "&File:";
            this.rbFile.CheckedChanged += new EventHandler(this.rbFile_CheckedChanged);
            // 
            // tbFile
            // 
            this.tbFile.Dock = DockStyle.Fill;
            this.tbFile.Name = "tbFile";
            this.tbFile.TextChanged += new EventHandler(this.tbFile_TextChanged);
            // 
            // btnBrowse
            // 
            this.btnBrowse.Anchor = AnchorStyles.Left;
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new Size(30, 22);
            this.btnBrowse.Text = "...";
            this.btnBrowse.Click += new EventHandler(this.btnBrowse_Click);
            // 
            // rbResources
            // 
            this.rbResources.AutoSize = true;
            this.rbResources.Name = "rbResources";
            this.rbResources.Text = "&Built-in image:";
            this.rbResources.CheckedChanged += new EventHandler(this.rbResources_CheckedChanged);
            // 
            // tvCategory
            // 
            this.tvCategory.Dock = DockStyle.Fill;
            this.tvCategory.HideSelection = false;
            this.tvCategory.Name = "tvCategory";
            this.tvCategory.ShowNodeToolTips = true;
            this.tvCategory.AfterSelect += new TreeViewEventHandler(this.tvCategory_AfterSelect);
            // 
            // lvImages
            // 
            this.lvImages.Dock = DockStyle.Fill;
            this.lvImages.HideSelection = false;
            this.lvImages.LargeImageList = this.imgListImages;
            this.lvImages.MultiSelect = false;
            this.lvImages.Name = "lvImages";
            this.lvImages.ShowItemToolTips = true;
            this.lvImages.View = View.LargeIcon;
            this.lvImages.SelectedIndexChanged += new EventHandler(this.lvImages_SelectedIndexChanged);
            this.lvImages.DoubleClick += new EventHandler(this.btnOK_Click);
            // 
            // imgListImages
            // 
            this.imgListImages.ColorDepth = ColorDepth.Depth32Bit;
            this.imgListImages.ImageSize = new Size(32, 32);
            // 
            // pbPreview
            // 
            this.pbPreview.BorderStyle = BorderStyle.FixedSingle;
            this.pbPreview.Dock = DockStyle.Top;
            this.pbPreview.Name = "pbPreview";
            this.pbPreview.Size = new Size(110, 110);
            this.pbPreview.TabStop = false;
            // 
            // flpButton
            // 
            this.flpButton.AutoSize = true;
            this.flpButton.Dock = DockStyle.Fill;
            this.flpButton.FlowDirection = FlowDirection.RightToLeft;
            this.flpButton.Controls.Add(this.btnHelp);
            this.flpButton.Controls.Add(this.btnCancel);
            this.flpButton.Controls.Add(this.btnOK);
            this.flpButton.Name = "flpButton";
            // 
            // btnOK / btnCancel / btnHelp
            // 
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(75, 23);
            this.btnOK.Text = "OK";
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.Size = new Size(75, 23);
            this.btnHelp.Text = "Help";
            this.btnHelp.Click += new EventHandler(this.btnHelp_Click);
            // 
            // ImageSelectorView
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.ClientSize = new Size(680, 460);
            this.Controls.Add(this.tlpWin);
            this.Font = new Font("Tahoma", 8F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new Size(520, 360);
            this.Name = "ImageSelectorView";
            this.ShowIcon = false;
            this.SizeGripStyle = SizeGripStyle.Show;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.KeyDown += new KeyEventHandler(this.ImageSelectorView_KeyDown);
            this.tlpWin.ResumeLayout(false);
            this.tlpWin.PerformLayout();
            this.flpButton.ResumeLayout(false);
            ((ISupportInitialize)(this.pbPreview)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
