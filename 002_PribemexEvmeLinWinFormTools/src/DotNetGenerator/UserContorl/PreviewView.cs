/*
 * Keeps the two trees of the import panel in step with the view model. InitDataBinding stores the
 * view model and subscribes to its two events; after that, an assembly load refills the selection
 * tree and a check change rebuilds the preview tree. The preview is always rebuilt in full from
 * the view model. That happens on a click on a node's check box or on the Space key while a node
 * is selected.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;

namespace Pribemex.EvmeLin.WinFormTools.DotNetGenerator.UserContorl
{
	[SuppressMessage("ReSharper", "InconsistentNaming")]
	public partial class PreviewView : UserControl
	{
		private DotNetGeneratorViewModel _viewModel;

		/// <summary>
		/// 基构
		/// </summary>
		public PreviewView()
		{
			InitializeComponent();
			InitLang();
		}

		/// <summary>
		/// 初始化语言
		/// </summary>
		private void InitLang()
		{
			lblSelect.Text = DotNetGeneratorLang.SelectDotNetTitle;
			lblPreview.Text = DotNetGeneratorLang.PreviewTitle;
		}

		/// <summary>
		/// 初始化数据绑定
		/// </summary>
		/// <param name="viewModel"></param>
		public void InitDataBinding(DotNetGeneratorViewModel viewModel)
		{
			_viewModel = viewModel;
			tvSelectToImport.CheckBoxes = true;
			viewModel.OnAssemblyTreeNode += OnAssemblyTreeNode;
			viewModel.OnRefushPreTreeView += RefushPreTreeView;
		}

		/// <summary>
		/// 就绪预览组件
		/// </summary>
		private void OnAssemblyTreeNode()
		{
			// Both trees are emptied before the null check, so a null tree list leaves the panel
			// blank rather than showing stale nodes.
			tvSelectToImport.Nodes.Clear();
			tvPreview.Nodes.Clear();
			if (null == _viewModel.AssemblyTreeView) return;
			tvSelectToImport.BeginUpdate();
			foreach (var item in _viewModel.AssemblyTreeView)
			{
				tvSelectToImport.Nodes.Add(item);
			}
			tvSelectToImport.EndUpdate();
		}

		#region 选择改变或更新Check

		private void tvSelectToImport_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
		{
			var info = tvSelectToImport.HitTest(e.X, e.Y);
			if (null == info) return;
			// Only clicks on the check box image refresh the preview; a click on the label just
			// selects the node.
			if (info.Location == TreeViewHitTestLocations.StateImage)
			{
				RefushPreTreeView();
			}
		}

		/// <summary>
		/// 刷新预览
		/// </summary>
		private void RefushPreTreeView()
		{
			// The result is stored back on the view model before it is shown, so the view model
			// and the tree always hold the same preview.
			_viewModel.PreTreeView = ConverterPreTreeView.ToPreTreeView(_viewModel);
			tvPreview.Nodes.Clear();
			if (_viewModel.PreTreeView == null) return;
			tvPreview.BeginUpdate();
			foreach (var item in _viewModel.PreTreeView)
			{
				tvPreview.Nodes.Add(item);
			}
			tvPreview.EndUpdate();
		}

		#endregion


		#region 空格刷新

		private void tvSelectToImport_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Space && tvSelectToImport.SelectedNode != null)
			{
				RefushPreTreeView();
			}
		}

		#endregion
	}
}
