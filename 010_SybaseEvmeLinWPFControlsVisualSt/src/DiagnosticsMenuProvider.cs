/*
 * Adds a single "Feature Diagnostics..." action to the designer context menu. The FeatureConnector
 * attributes tie the listed connectors to this provider. These include
 * DiagnosticsFeatureConnector, which publishes the IDiagnosticsService that the action looks up
 * and asks to show its window.
 */
using Microsoft.Windows.Design.Interaction;
using Microsoft.Windows.Design.Model;
using Microsoft.Windows.Design.Services;
using System.Windows.Controls;
using Microsoft.Windows.Design.Features;

namespace Sybase.EvmeLin.WPF.Controls.VisualStudio.Design
{
    [FeatureConnector(typeof(DWLoaderFeatureConnector))]
    [FeatureConnector(typeof(TabOrderFeatureConnector))]
    [FeatureConnector(typeof(SelectionFeatureConnector))]
    [FeatureConnector(typeof(ImagePathLoaderFeatureConnector))]
    [FeatureConnector(typeof(CreationFeatureConnector))]
    [FeatureConnector(typeof(SizePositionFeatureConnector))]
    [FeatureConnector(typeof(ContainerFeatureConnector))]
    [FeatureConnector(typeof(DiagnosticsFeatureConnector))]
    public class DiagnosticsMenuProvider : PrimarySelectionContextMenuProvider
    {
        public DiagnosticsMenuProvider() : base()
        {
            MenuAction action = new MenuAction("Feature Diagnostics...");
            action.Execute += new System.EventHandler<MenuActionEventArgs>(action_Execute);
            this.Items.Add(action);
        }

        private void action_Execute(object sender, MenuActionEventArgs e)
        {
            // GetRequiredService throws when no IDiagnosticsService is published. The
            // DiagnosticsFeatureConnector attribute above supplies one.
            IDiagnosticsService diagnosticsService = e.Context.Services.GetRequiredService<IDiagnosticsService>();
            diagnosticsService.ShowWindow();
        }
    }
}
