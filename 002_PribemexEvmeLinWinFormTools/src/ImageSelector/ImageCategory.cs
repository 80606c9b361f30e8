/*
 * Holds the model for an image category tree. ImageCategory is one level, with its own name, its
 * full "|"-joined path and its child levels, and it raises change notifications for name,
 * expansion and selection. Convert mirrors the tree into WinForms TreeNodes, CategoryExpanded
 * opens and selects the nodes along one path, and Expanded opens or closes a whole subtree.
 * ImageSizeModel is a plain pair of a display value and an item value.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using Pribemex.EvmeLin.WinFormTools.Common.MVVM;

namespace Pribemex.EvmeLin.WinFormTools.ImageSelector
{
    /// <summary>
    /// 图片尺寸的整体情况
    /// </summary>
    public class ImageSizeModel
    {
        public string DispalyValue { get; set; }
        public string ItemValue { get; set; }
    }




    public class ImageCategory : NotifyPropertyChanged
    {
        public ImageCategory()
        {
            // Children starts as an empty list, so builders such as GetResouresCategory can add to
            // it without a null check.
            Children = new List<ImageCategory>();
        }

        private string _categoryName;
        /// <summary>
        /// 当前级别的名称
        /// </summary>
        public string CategoryName
        {
            get { return _categoryName; }
            set
            {
                // A notification is raised only when the value actually changes, so assigning the
                // same name again is silent.
                if (_categoryName != value)
                {
                    _categoryName = value;
                    // 执行通知的程序（Notify用来通知TreeNode显示内容改变了，请更新视图）
                    OnPropertyChanged("CategoryName");
                }
            }
        }

        private bool _isExpanded;
        /// <summary>
        /// TreeNode窗口是否展开当前级别
        /// </summary>
        public bool IsExpanded
        {
            get { return _isExpanded; }
            set
            {
                if (_isExpanded != value)
                {
                    _isExpanded = value;
                    // 执行通知的程序（Notify用来通知TreeNode显示内容改变了，请更新视图）
                    OnPropertyChanged("IsExpanded");
                }
            }
        }

        private bool _isSelected;
        /// <summary>
        /// TreeNode窗口是否选中当前级别
        /// </summary>
        public bool IsSelected
        {
            get { return _isSelected; }
            set 
            {
                if (_isSelected != value)
                {
                    _isSelected = value;
                    // 执行通知的程序（Notify用来通知TreeNode显示内容改变了，请更新视图）
                    OnPropertyChanged("IsSelected");
                }
            }
        }

        /// <summary>
        /// 当前级别名称的全称
        /// </summary>
        public string CategoryFull { get; set; }

        private List<ImageCategory> _children;
        /// <summary>
        /// 当前级别下的所有子节点
        /// </summary>
        public List<ImageCategory> Children
        {
            get { return _children; }
            set
            {
                _children = value;
            }
        }

        /// <summary>
        /// Whether a category is the given one or lies under it; names are joined by '|'.
        /// </summary>
        public static bool IsSameOrUnder(string category, string parent)
        {
            // An empty parent matches every category, and the '|' must follow the parent, so "A|B"
            // is under "A" but "AB" is not. A null parent throws.
            return parent.Length == 0 || category == parent || category.StartsWith(parent + "|", StringComparison.Ordinal);
        }

        /// <summary>
        /// 将节点转为为TreeNode
        /// </summary>
        /// <returns></returns>
        public TreeNode Convert()
        {
            // Builds the node for this level and then recurses, so the returned TreeNode holds the
            // whole subtree.
            TreeNode node = new TreeNode(CategoryName);
            if(this.IsExpanded)
            {
                node.Expand();
            }
            else
            {
                node.Collapse();
            }
            foreach (ImageCategory category in this.Children)
            {
                node.Nodes.Add(category.Convert());
            }
            return node;
        }

        /// <summary>
        /// 扩展节点，使当前节点可见
        /// </summary>
        /// <param name="strCategory"></param>
        public void CategoryExpanded(string strCategory)
        {
            // strCategory is relative to this node. For a root "A" given "A|B", A is expanded and
            // "B" is passed to its children; child B is expanded and selected, because nothing
            // remains after its own name. B's children then receive "" and return here.
            if(string.IsNullOrEmpty(strCategory))
            {
                return;
            }
            if (IsSameOrUnder(strCategory, this.CategoryName))
            {
                this.IsExpanded = true;
                // Removes this level's name and the separator after it, leaving the path for the
                // next level down.
                strCategory = strCategory.Substring(this.CategoryName.Length).TrimStart('|');
                if(strCategory == "")
                {
                    this.IsSelected = true;
                }
                foreach (ImageCategory category in this.Children)
                {
                    category.CategoryExpanded(strCategory);
                    bool isExpanded = category.IsExpanded;
                }
            }
        }

        /// <summary>
        /// 展开下级所有树级节点
        /// </summary>
        /// <param name="isExpanded"></param>
        public void Expanded(bool isExpanded)
        {
            // Sets the same state on this node and on every node below it.
            this.IsExpanded = isExpanded;
            foreach (ImageCategory category in this.Children)
            {
                category.Expanded(isExpanded);
            }
        }
    }

}
