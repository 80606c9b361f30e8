/*
 * Adds a "Modify DataWindow" entry to the designer's context menu for the primary selection. The
 * entry is enabled only when the selected view is a DWDataWindowControl whose DataWindowObject is
 * neither null nor empty. Choosing it queues OpenDataWindow on the current dispatcher.
 * OpenDataWindow hands the name to a new pbOpenDataWindow service, waits for that service's done
 * signal, and shows a message box if the open failed.
 */
namespace Sybase.EvmeLin.WPF.Controls.VisualStudio.Design
{
    using System;
    using System.Threading;
    using System.Windows.Threading;

    using Microsoft.Windows.Design.Interaction;
    using Microsoft.Windows.Design.Model;

    using Sybase.EvmeLin.DesignerServices;
    using Sybase.EvmeLin.UIServices.Interfaces;
    using Sybase.DataWindow.Wpf;
	
internal class DataWindowMenuProvider : PrimarySelectionContextMenuProvider
{
    /// <summary>
    /// Kept as a field so the status handler can enable or disable the same action that the
    /// constructor placed in the menu group.
    /// </summary>
    MenuAction modifyDWMenuAction;

    public DataWindowMenuProvider()
    { 
        pbOpenDataWindow.CreateClient();

        // Menu for Modify DataWindow
        this.modifyDWMenuAction = new MenuAction("Modify DataWindow");
        this.modifyDWMenuAction.Execute += new EventHandler<MenuActionEventArgs>(Modify_Execute);
        MenuGroup modifyMenuGroup = new MenuGroup("ModifyGroup");
        modifyMenuGroup.HasDropDown = false;        
        modifyMenuGroup.Items.Add(this.modifyDWMenuAction);

        base.Items.Add(modifyMenuGroup);
        // Runs before the menu is shown, so the Enabled state follows whatever is selected at that
        // moment.
        base.UpdateItemStatus += new EventHandler<MenuActionEventArgs>(this.Modify_UpdateStatus);
    }
    void Modify_UpdateStatus(object sender, MenuActionEventArgs e)
    {        
        ModelItem thisModelItem = e.Selection.PrimarySelection;
        bool bEnableModify = false;        
        // The cast gives null for any other kind of control, which leaves the action disabled.
        DWDataWindowControl DWControl = thisModelItem.View.PlatformObject as DWDataWindowControl;
        if (DWControl != null) {
            bEnableModify = !string.IsNullOrEmpty(DWControl.DataWindowObject);
        }
        modifyDWMenuAction.Enabled = bEnableModify;
    }

    void Modify_Execute(object sender, MenuActionEventArgs e)
    {
        ModelItem thisModelItem = e.Selection.PrimarySelection;
        DWDataWindowControl DWControl = thisModelItem.View.PlatformObject as DWDataWindowControl;
        if (DWControl != null)
        {
            // Queued at Background priority so the menu handler returns first. The closure reads
            // DataWindowObject only when the callback runs, not when the menu item is clicked.
            Dispatcher.CurrentDispatcher.BeginInvoke(DispatcherPriority.Background,
                new SendOrPostCallback(delegate(object state)
                {
                    OpenDataWindow(DWControl.DataWindowObject);
                }), null);
        }


    }
    private void OpenDataWindow(string DWName)
    {
        IPBOpenDataWindow DWService = new pbOpenDataWindow();
        DWService.SetDataObjectValue(DWName);
        EventWaitHandle DesignerDoneSignal = DWService.ServerDoneSignal;
        // Blocks this thread with no timeout until the service sets its done signal, so
        // GetOpenSuccess is read only after the service has finished.
        DesignerDoneSignal.WaitOne();
        if (!DWService.GetOpenSuccess())
        {
            System.Windows.Forms.MessageBox.Show("Unable to open DataWindow \"" + DWName + "\"", "Modify DataWindow");
        }

    }

}
}
