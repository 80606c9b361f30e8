using System;
using System.Threading;
using System.Windows;
using Microsoft.Windows.Design;
using Microsoft.Windows.Design.Interaction;
using Microsoft.Windows.Design.Model;
using Microsoft.Windows.Design.Services;
using Microsoft.Windows.Design.PropertyEditing;
using Microsoft.Windows.Design.Documents;
using Sybase.EvmeLin.UIServices.Interfaces;
using Sybase.EvmeLin.DesignerServices;

namespace Sybase.EvmeLin.WPF.Controls.VisualStudio.Design
{
   /// <summary>
   /// Provide Designer Menus
   /// </summary>
   internal class AddUOTabPageMenuProvider : PrimarySelectionContextMenuProvider
   {
      private MenuAction addUOMenuAction = null;

      public AddUOTabPageMenuProvider()
      {
         this.addUOMenuAction = new MenuAction("Add User Object...");
         addUOMenuAction.ImageUri = new System.Uri("pack://application:,,,/Microsoft.Windows.Design.Developer;component/Images/AddTab.bmp", System.UriKind.Absolute);
         addUOMenuAction.Execute += new EventHandler<MenuActionEventArgs>(this.AddUO_Execute);
         MenuGroup addTabGroup = new MenuGroup("AddTabGroup");
         addTabGroup.HasDropDown = false;
         addTabGroup.Items.Add(this.addUOMenuAction);
         this.Items.Add(addTabGroup);
         this.UpdateItemStatus += new EventHandler<MenuActionEventArgs>(AddUOTabPageMenuProvider_UpdateItemStatus);
      }

      void AddUOTabPageMenuProvider_UpdateItemStatus(object sender, MenuActionEventArgs e)
      {
         if( 1 < e.Selection.SelectionCount)
         {
            addUOMenuAction.Visible = false;
         }
         else
         {
            addUOMenuAction.Visible = true;
         }
      }

      private void AddUO_Execute(object sender, MenuActionEventArgs e)
      {
         ModelItem tabControl         = null;
         string tabPageName           = string.Empty;

         // Values retrieved from pb when we ask about a UserObject
         string obj                   = null;
         string type                  = null;
         bool init                    = false;

         // A selected TabPage gives us its parent Tab control
         if (typeof(TabPage) == e.Selection.PrimarySelection.ItemType)
         {
            tabControl             = e.Selection.PrimarySelection.Parent;
         }
         // The Tab control itself is selected
         else if (typeof(Tab) == e.Selection.PrimarySelection.ItemType)
         {
            tabControl             = e.Selection.PrimarySelection;
         }
         else
         {
            return;
         }

         // Get the fake document path
         ModelProperty uidProperty    = tabControl.Root.Properties.Find("Uid");
         if (null == uidProperty)
         {
            return;
         }
         object p                     = uidProperty.Value.GetCurrentValue();
         string pv                    = p as string;
         if (String.IsNullOrEmpty(pv))
         {
            return;
         }
         uint docCookie               = uint.Parse(pv);

         IPBLoadUserObject service;
         EventWaitHandle signal;
         service                      = new pbLoadUserObject();
         signal                       = service.ServerDoneSignal;

         if (String.IsNullOrEmpty(tabControl.Name))
         {
            tabPageName               = "*";
         }
         else
         {
            tabPageName               = tabControl.Name;

            bool sys                  = false;
            
            service.IsUserObject(tabPageName);
            // Wait for server to finish
            signal.WaitOne();
            service.GetObjectInfo(ref sys, ref obj, ref type, ref init);
            service.ClearUserObject();

            // Silently abort if the tab control is a system object
            if (sys)
            {
               return;
            }
         }

         // Show the SelectUserObject Dialog
         bool fSys                   = false;
         obj                         = null;
         type                        = null;
         init                        = false;
         do
         {
            service.SelectUserObject(docCookie);
            // Wait for server to finish
            signal.WaitOne();
            service.GetObjectInfo(ref fSys, ref obj, ref type, ref init);
            
            // Check DialogResult
            if (String.IsNullOrEmpty(obj))
               return;
            
            // Must be a custom visual user object
            if (!"UserObject".Equals(type, StringComparison.OrdinalIgnoreCase))
            {
               service.ClearUserObject();
               
               MessageBoxResult result = MessageBox.Show(
                  string.Format("'{0}' is not a Custom User Object and cannot be added to a Tab control.", obj),
                  tabControl.Root.ItemType.Name,
                  MessageBoxButton.OKCancel,
                  MessageBoxImage.Warning );
               // Let the user decide
               if (MessageBoxResult.Cancel.Equals(result))
                  return;
            }

         } while (!"UserObject".Equals(type, StringComparison.OrdinalIgnoreCase));

         ModelItem newTabPage = null;
         using (ModelEditingScope editingScope = tabControl.BeginEdit("Add User Object"))
         {
            // Create a new TabPage, which will be added to the TabControl
            newTabPage            = ModelFactory.CreateItem(e.Context, typeof(TabPage));
            
            // Use the default tab background color
            newTabPage.Properties["TabBackColor"].SetValue(67108864);

            //Make sure the ModelItemsAdded handler skips this one
            CreationFeatureConnector.IgnoreModelChanged = true;
            // Add the new tabpage, so we get the View                    
            tabControl.Content.Collection.Add(newTabPage);

            // Assign the new TabPage a unique name, will execute when we have a View
            INamingService namingService = e.Context.Services.GetRequiredService<INamingService>();
            namingService.AssignUniqueName(newTabPage);

            // Clear the WPFWindow property, so there's no default UserControl
            newTabPage.Properties["WPFWindow"].ClearValue();
            
            // Select the new tab page
            e.Context.Items.SetValue(new Selection(new ModelItem[] { newTabPage }));

            editingScope.Complete();
         }

         // Tabpage has been added, so load it up.  Need a View reference first.
         CreationFeatureConnector.IgnoreModelChanged = true;
         service.LoadUserObject(docCookie, newTabPage.Name, newTabPage.Name, true, true); 
         // Wait for server to finish
         signal.WaitOne();
         IPBTrackCreation tracker  = new pbTrackCreation();
         tracker.AddControl(newTabPage.Name, obj, tabPageName, docCookie);
      }
   }
}
