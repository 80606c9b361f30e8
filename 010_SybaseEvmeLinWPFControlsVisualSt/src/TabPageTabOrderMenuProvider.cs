/*
 * Adds a checkable Tab Order item to the designer's context menu for the primary selection. Before
 * the menu shows, UpdateItemStatus hides the item for multiple selections and sets its check mark
 * from the TabOrderActivator mode of the document whose cookie is parsed from the root's Uid.
 * Choosing the item on a TabPage toggles that mode and publishes a TabOrderScopeItem holding the
 * page, or holding null when turning off.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Windows.Design.Interaction;
using Microsoft.Windows.Design.Model;
using Microsoft.Windows.Design.Services;

namespace Sybase.EvmeLin.WPF.Controls.VisualStudio.Design
{
    /// <summary>
    /// Provider that extends the context menu with support for changing the tab order of the controls on a TabPage.
    /// </summary>
    internal class TabPageTabOrderMenuProvider : PrimarySelectionContextMenuProvider
    {
        private MenuAction tabOrderMenuAction;

        /// <summary>
        /// Constructor.
        /// </summary>
        public TabPageTabOrderMenuProvider()
            : base()
        {
            tabOrderMenuAction = new MenuAction("Tab Order");
            tabOrderMenuAction.ImageUri = new Uri("pack://application:,,,/Sybase.EvmeLin.WPF.Controls.VisualStudio.Design;component/Resources/TabOrder.bmp");
            tabOrderMenuAction.Checkable = true;
            tabOrderMenuAction.Execute += this.TabOrder_Execute;
            MenuGroup menuGroup = new MenuGroup("TabOrderGroup");
            menuGroup.HasDropDown = false;
            menuGroup.Items.Add(tabOrderMenuAction);
            Items.Add(menuGroup);

            this.UpdateItemStatus += this.TabPageTabOrderMenuProvider_UpdateItemStatus;
        }

        private void TabPageTabOrderMenuProvider_UpdateItemStatus(object sender, MenuActionEventArgs e)
        {
            // More than one selected item hides the action; with a single item it is shown, even
            // when that item is not a TabPage.
            if (1 < e.Selection.SelectionCount)
            {
                tabOrderMenuAction.Visible = false;
                return;
            }

            tabOrderMenuAction.Visible = true;
            ModelItem selected = e.Selection.PrimarySelection;
            ModelProperty modelProperty = selected.Root.Properties.Find("Uid");
            // Without a Uid, or with an empty one, the check mark keeps its previous state; a Uid
            // that is not a valid unsigned number makes uint.Parse throw.
            if (null == modelProperty) { return; }
            object uid = modelProperty.Value.GetCurrentValue();
            string strUid = uid as string;
            if (String.IsNullOrEmpty(strUid)) { return; }
            uint docCookie = uint.Parse(strUid);

            TabOrderActivator tabOrder = new TabOrderActivator();
            // A fresh TabOrderActivator is enough here because all of its state is static.
            tabOrderMenuAction.Checked = tabOrder.IsActivated(docCookie);
        }

        private void TabOrder_Execute(object sender, MenuActionEventArgs e)
        {
            ModelItem selected = null;

            // Only the exact TabPage type is handled; any other primary selection, including
            // derived types, makes the action do nothing.
            if (typeof(TabPage) == e.Selection.PrimarySelection.ItemType)
            {
                selected = e.Selection.PrimarySelection;
            }
            else { return; }

            ModelProperty modelProperty = selected.Root.Properties.Find("Uid");
            if (null == modelProperty) { return; }
            object uid = modelProperty.Value.GetCurrentValue();
            string strUid = uid as string;
            if (String.IsNullOrEmpty(strUid)) { return; }
            uint docCookie = uint.Parse(strUid);

            TabOrderActivator tabOrder = new TabOrderActivator();
            // Turning off deactivates first and then clears the scope. Turning on publishes the
            // scope with the page before Activate sets ActivateSignal.
            if (tabOrder.IsActivated(docCookie))
            {
                tabOrder.Deactivate(docCookie);
                e.Context.Items.SetValue(new TabOrderScopeItem(null));
            }
            else
            {
                e.Context.Items.SetValue(new TabOrderScopeItem(selected));
                tabOrder.Activate(docCookie);
            }
        }
    }
}
