/*
 * Serves the diagnostics window for the designer's feature manager. On construction it publishes
 * itself as IDiagnosticsService in the editing context, which lets the menu action look it up.
 * ShowWindow keeps at most one window: it reuses and activates an open one, or creates one
 * initialized with the FeatureManager. The closed-window handler forgets the window.
 */
using System;
using Microsoft.Windows.Design.Features;
using Microsoft.Windows.Design;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Windows.Design.Model;
using Microsoft.Windows.Design.Policies;
using System.Reflection.Emit;
using Microsoft.Windows.Design.Interaction;

namespace Sybase.EvmeLin.WPF.Controls.VisualStudio.Design
{
    class DiagnosticsFeatureConnector : FeatureConnector<DiagnosticsMenuProvider>, IDiagnosticsService
    {
        private FeatureManagerDiagnostics fmdWindow;
        public DiagnosticsFeatureConnector(FeatureManager manager)
            : base(manager)
        {
            // Publish the service to the context
            Context.Services.Publish<IDiagnosticsService>(this);
        }

        #region IDiagnosticsService

        public void ShowWindow()
        {
            if (fmdWindow != null)
            {
                fmdWindow.Show();
                fmdWindow.Activate();
            }
            else
            {
                fmdWindow = new FeatureManagerDiagnostics();
                fmdWindow.Initialize(Manager);
                fmdWindow.Closed += new EventHandler(fmdWindow_Closed);
                fmdWindow.Show();
            }
        }

        void fmdWindow_Closed(object sender, EventArgs e)
        {
            // A closed WPF Window cannot be shown again, so dropping it makes the next ShowWindow
            // create a new one.
            fmdWindow = null;
        }
        #endregion IDiagnosticsService
    }
}
