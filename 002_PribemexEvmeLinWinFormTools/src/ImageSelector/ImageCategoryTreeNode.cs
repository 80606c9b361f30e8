/*
 * Defines a TreeNode built from an ImageCategory that recursively creates one child node per child
 * category, so constructing the root node mirrors the whole category tree. Name holds
 * CategoryFull, which makes it the key for keyed lookups in TreeNodeCollection. Text and the
 * tooltip hold CategoryName. Expansion follows IsExpanded.
 */
using System.Windows.Forms;

namespace Pribemex.EvmeLin.WinFormTools.ImageSelector
{
    public class ImageCategoryTreeNode : TreeNode
    {
        #region Fields



        public ImageCategory _imageCategory;

        #endregion
        #region Constructors

        public ImageCategoryTreeNode(ImageCategory imageCategory)
        {
            _imageCategory = imageCategory;
            Name = imageCategory.CategoryFull;
            Text = imageCategory.CategoryName;
            ToolTipText = Text;
            if (imageCategory.IsExpanded)
            {
                Expand();
            }
            else
            {
                Collapse();
            }
            foreach (ImageCategory child in imageCategory.Children)
            {
                var childImageCategory = new ImageCategoryTreeNode(child);
                Nodes.Add(childImageCategory);
            }
        }
        
        #endregion
        #region Properties

        public ImageCategory ImageCategory
        {
            get
            {
                return _imageCategory;
            }
        }

        #endregion



    }
}
