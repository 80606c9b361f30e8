/*
 * Adds "Copy with Script" and "Paste with Script" to the designer context menu. These actions hand
 * their state to other code through static fields on CreationFeatureConnector, then run the
 * standard WPF Copy and Paste commands against the DesignerView. Copy records the copied name and
 * the document cookie before the command runs. Paste sets bPasting before its command runs. The
 * status handler enables paste only while a copied name is recorded. Copy clears that name when
 * the root lacks a usable Uid, which disables paste again.
 */
using System;
using Microsoft.Windows.Design.Interaction;
using Microsoft.Windows.Design.Model;
using Microsoft.Windows.Design.Services;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows;
using Microsoft.Windows.Design.Features;


namespace Sybase.EvmeLin.WPF.Controls.VisualStudio.Design
{
    class CopyPasteMenuProvider : PrimarySelectionContextMenuProvider
    {
        private MenuAction copyMenuAction;
        private MenuAction pasteMenuAction;

        public CopyPasteMenuProvider()
            : base()
        {
            copyMenuAction = new MenuAction("Copy with Script");
            copyMenuAction.Execute += new EventHandler<MenuActionEventArgs>(Copy_Execute);
            pasteMenuAction = new MenuAction("Paste with Script");
            pasteMenuAction.Execute += new EventHandler<MenuActionEventArgs>(Paste_Execute);

            MenuGroup copypastegroup = new MenuGroup("CopyPasteGroup");
            copypastegroup.HasDropDown = false;
            copypastegroup.Items.Add(copyMenuAction);
            copypastegroup.Items.Add(pasteMenuAction);
            this.Items.Add(copypastegroup);

            UpdateItemStatus += new EventHandler<MenuActionEventArgs>(CopyPasteMenuProvider_UpdateItemStatus);
        }

        private void CopyPasteMenuProvider_UpdateItemStatus(object sender, MenuActionEventArgs e)
        {
            ModelItem sselection = e.Selection.PrimarySelection;

            // Any Panel subclass, such as Grid, Canvas or StackPanel, disables copying.
            if (typeof(Panel).IsAssignableFrom(sselection.ItemType))
                copyMenuAction.Enabled = false;
            else
                copyMenuAction.Enabled = true;

            // This depends on the static name set by Copy_Execute, so it reflects the last copy
            // made through this menu.
            pasteMenuAction.Enabled = CreationFeatureConnector.CopiedControlName != string.Empty;
        }

        private void Copy_Execute(object sender, MenuActionEventArgs e)
        {
            ModelItem cp = e.Selection.PrimarySelection;

            //for multiple selection buffer each control name only
            if (e.Selection.SelectionCount > 1)
            {
                // Example: a Button named btnOk plus an unnamed TextBox builds "btnOk; TextBox; ",
                // which the trim below turns into "btnOk; TextBox".
                string tCaption = string.Empty;
                foreach (ModelItem sel in e.Selection.SelectedObjects)
                {
                    if (string.Empty != sel.Name)
                        tCaption += sel.Name + "; ";
                    else
                        tCaption += sel.ItemType.Name + "; ";
                }
                tCaption = tCaption.Trim(new char[] { ';', ' ' });

                CreationFeatureConnector.CopiedControlName = tCaption;
            }
            else
                CreationFeatureConnector.CopiedControlName = cp.Name;

            // The Uid is read from the root of the selected item's tree, not from the item itself.
            ModelProperty prop = cp.Root.Properties.Find("Uid");
            if (null == prop)
            {
                CreationFeatureConnector.CopiedControlName = string.Empty;
                return;
            }
            object vobj = prop.Value.GetCurrentValue();
            string val = vobj as string;
            if (string.IsNullOrEmpty(val))
            {
                CreationFeatureConnector.CopiedControlName = string.Empty;
                return;
            }
            // uint.Parse throws if the Uid text is not a whole number within the uint range.
            CreationFeatureConnector.CopiedFromDocCookie = uint.Parse(val);

            DesignerView dv = DesignerView.FromContext(e.Context);
            // The command parameter is the primary selection even when several items are selected.
            if (dv != null)
                ApplicationCommands.Copy.Execute(cp, dv);
        }

        private void Paste_Execute(object sender, MenuActionEventArgs e)
        {
            ModelItem root = e.Selection.PrimarySelection;

            DesignerView dv = DesignerView.FromContext(e.Context);
            if (dv != null)
            {
                // The flag is set before the paste command runs; nothing in this class resets it.
                CreationFeatureConnector.bPasting = true;
                ApplicationCommands.Paste.Execute(root, dv);
            }
        }
    }    
}
