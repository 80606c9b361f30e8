/*
 * Once the designer's ModelService is available, starts the pbDesignerTarget client at Background
 * priority, signals the server to start and waits up to five seconds for it. It then makes the
 * directory the server reports the process's current directory.
 */
using System;
using System.IO;
using System.Threading;
using System.Windows;
using System.Windows.Threading;
using Microsoft.Windows.Design.Model;
using Microsoft.Windows.Design.Interaction;
using Microsoft.Windows.Design.Features;
using Sybase.EvmeLin.UIServices.Interfaces;
using Sybase.EvmeLin.DesignerServices;

namespace Sybase.EvmeLin.WPF.Controls.VisualStudio.Design
{
    internal class ImagePathLoaderFeatureConnector : FeatureConnector<DiagnosticsMenuProvider>
    {
        public ImagePathLoaderFeatureConnector(FeatureManager manager) : base(manager)
        {
            Context.Services.Subscribe<Microsoft.Windows.Design.Services.ModelService>(OnModelAvailable);
        }

        private void OnModelAvailable(Microsoft.Windows.Design.Services.ModelService ms)
        {
            // Model is available, we can create our EvmeLin Designer Server
            Dispatcher.CurrentDispatcher.BeginInvoke(DispatcherPriority.Background, new SendOrPostCallback(
                delegate(object state)
                {
                    Initialize();
                }), null);
        }

        private void Initialize()
        {
            // Create the Designer Server and start the target process
            pbDesignerTarget.CreateClient();

            IPBDesignerTarget pbServer = new pbDesignerTarget();
            EventWaitHandle startServerSignal = pbServer.StartServerSignal;
            EventWaitHandle serverDoneSignal = pbServer.ServerDoneSignal;
            startServerSignal.Set();
            // The wait returns after 5000 ms even without a signal; GetTargetDirectory is called
            // either way, and a null or empty result leaves the current directory unchanged.
            serverDoneSignal.WaitOne(5000);

            string target = pbServer.GetTargetDirectory();
            if (!String.IsNullOrEmpty(target))
            {
                // SetCurrentDirectory changes the working directory for the whole designer
                // process.
                Directory.SetCurrentDirectory(target);
            }
        }
    }
}
