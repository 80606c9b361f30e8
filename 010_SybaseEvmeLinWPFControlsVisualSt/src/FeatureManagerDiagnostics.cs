using System;
using Microsoft.Windows.Design.Features;

namespace Sybase.EvmeLin.WPF.Controls.VisualStudio.Design
{
    /// <summary>
    /// The diagnostics window that DiagnosticsFeatureConnector opens: it lists the feature connectors
    /// that the designer's feature manager runs and those still waiting for their context items or services.
    /// </summary>
    internal class FeatureManagerDiagnostics : System.Windows.Window
    {
        private System.Windows.Controls.ListBox connectorList = new System.Windows.Controls.ListBox();

        public FeatureManagerDiagnostics()
        {
            Title = "Feature Manager Diagnostics";
            Width = 480;
            Height = 320;
            Content = connectorList;
        }

        public void Initialize(FeatureManager manager)
        {
            connectorList.Items.Clear();
            foreach (FeatureConnectorInformation info in manager.RunningConnectors)
            {
                connectorList.Items.Add("Running: " + info.FeatureConnectorType.FullName);
            }
            foreach (FeatureConnectorInformation info in manager.PendingConnectors)
            {
                connectorList.Items.Add("Pending: " + info.FeatureConnectorType.FullName);
            }
        }
    }
}
