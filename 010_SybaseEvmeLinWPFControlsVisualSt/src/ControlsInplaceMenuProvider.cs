/*
 * Adds an in-place text editing toggle to the designer's context menu for the primary selection.
 * The constructor builds one inline menu group holding a single action and hooks status updates.
 * Before the menu shows, the status handler hides the action when several items are selected, or
 * when the selection sits inside a nested UserObject. Running the action flips editing by
 * replacing the InplaceItem stored in the editing context.
 */
using System;
using Microsoft.Windows.Design.Interaction;
using Microsoft.Windows.Design.Model;
using Microsoft.Windows.Design.Services;
using System.Windows.Controls;
using Microsoft.Windows.Design.Features;

namespace Sybase.EvmeLin.WPF.Controls.VisualStudio.Design
{
    class ControlsInplaceMenuProvider : PrimarySelectionContextMenuProvider
    {
        private MenuAction InplaceMenuAction;
        
        public ControlsInplaceMenuProvider() :
            base()
        {
            // The spaces and "F2" are only part of the label text; this class binds no key.
            InplaceMenuAction = new MenuAction("Edit Text          F2");
            InplaceMenuAction.ImageUri = new Uri(
                "pack://application:,,,/Sybase.EvmeLin.WPF.Controls.VisualStudio.Design;component/Resources/Inplace.bmp", UriKind.Absolute);      
            InplaceMenuAction.Execute += new EventHandler<MenuActionEventArgs>(InplaceEdit_Execute);
            MenuGroup InplaceGroup = new MenuGroup("InplaceGroup");   
            // Without a drop-down, the group's item shows directly in the context menu rather than
            // under a submenu.
            InplaceGroup.HasDropDown = false;
            InplaceGroup.Items.Add(InplaceMenuAction);
            this.Items.Add(InplaceGroup);

            UpdateItemStatus += new EventHandler<MenuActionEventArgs>(InplaceMenuProvider_UpdateItemStatus);
        }

        void InplaceMenuProvider_UpdateItemStatus(object sender, MenuActionEventArgs e)
        {
            if (e.Selection.SelectionCount > 1)
            {
                InplaceMenuAction.Visible = false;
                return;
            }
            // The walk starts at the parent, so a selected UserObject does not hide the action
            // itself. Only a UserObject ancestor that has a parent of its own counts. A root
            // UserObject still leaves the action visible.
            ModelItem temp = e.Selection.PrimarySelection.Parent;
            while (temp != null)
            {
                if (temp.ItemType == (System.Type)typeof(UserObject) && temp.Parent != null)
                {
                    InplaceMenuAction.Visible = false;
                    return;
                }
                temp = temp.Parent;
            }
            InplaceMenuAction.Visible = true;
        }

        private void InplaceEdit_Execute(object sender, MenuActionEventArgs args)
        {
            InplaceItem InplaceStatus = args.Context.Items.GetValue<InplaceItem>();
            // When editing is already on, a fresh item is stored, built without the event
            // arguments; otherwise the new item is built from them.
            if (InplaceStatus.Enabled == true)
            {
                args.Context.Items.SetValue(new InplaceItem());
                return;
            }
            args.Context.Items.SetValue(new InplaceItem(args));
        }
    }
}
