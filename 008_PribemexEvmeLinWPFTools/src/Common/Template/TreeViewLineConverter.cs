/*
 * Reports whether a TreeViewItem is the last child of its parent ItemsControl, a value a template
 * can use to change how tree lines are drawn for the final item. For a parent with three items,
 * only the item at index 2 gives true. ConvertBack always returns false.
 */
using System;
using System.Windows.Controls;
using System.Windows.Data;
using System.Globalization;
using System.Windows;

namespace Pribemex.EvmeLin.WPFTools.Common.Template
{
    /// <summary>
    /// Treeview控件的绑定转换器
    /// </summary>
    public class TreeViewLineConverter : IValueConverter
    {
        /// <summary>
        /// Treeview绑定的转换函数
        /// </summary>
        /// <param name="value">原始绑定值</param>
        /// <param name="targetType">目标绑定类型</param>
        /// <param name="parameter">参数</param>
        /// <param name="culture">转换时区化要求</param>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The bound value must be a TreeViewItem.
            TreeViewItem treeViewItem = (TreeViewItem)value;
            ItemsControl itemsControl = ItemsControl.ItemsControlFromItemContainer(treeViewItem);
            // The index comes from the parent's container generator and is compared with the last
            // position, Items.Count - 1.
            return (itemsControl.ItemContainerGenerator.IndexFromContainer(treeViewItem) == itemsControl.Items.Count - 1);
        }

        /// <summary>
        /// Treeview绑定转换反向函数
        /// </summary>
        /// <param name="value">原始绑定值</param>
        /// <param name="targetType">目标绑定类型</param>
        /// <param name="parameter">参数</param>
        /// <param name="culture">转换时区化要求</param>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return false;
        }
    }
}
