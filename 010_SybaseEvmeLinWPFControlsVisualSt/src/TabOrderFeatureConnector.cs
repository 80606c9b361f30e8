/*
 * Connects the designer to a remoting channel through which tab order commands for one open
 * document arrive, and turns tab order editing on and off in response. When the model service
 * appears, Initialize is deferred to a background dispatcher pass. It reads the root's Uid as the
 * document key, opens and registers an IPC channel and publishes TabOrderActivator as a singleton.
 * A BackgroundWorker then blocks on TabOrderActivator.ActivateSignal until a signal for this
 * document arrives. Its completion handler renumbers tab orders and swaps between TabTool and the
 * previously active tool, then restarts the worker unless the document was closed.
 * TabOrderActivator.Modes, keyed by the document key, is state shared with TabAdornerProvider.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;
using System.Diagnostics;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using System.Windows.Threading;
using System.Windows.Markup;
using System.Windows.Documents;
using System.Runtime;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using Microsoft.Windows;
using Microsoft.Windows.Design;
using Microsoft.Windows.Design.Features;
using Microsoft.Windows.Design.Metadata;
using Microsoft.Windows.Design.Model;
using Microsoft.Windows.Design.Policies;
using Microsoft.Windows.Design.Services;
using Microsoft.Windows.Design.Interaction;
using Microsoft.Windows.Design.PropertyEditing;
using System.Reflection;

namespace Sybase.EvmeLin.WPF.Controls.VisualStudio.Design
{
    /// <summary>
    /// This is the entry into the tab order editing feature.
    /// </summary>
    class TabOrderFeatureConnector : FeatureConnector<DiagnosticsMenuProvider>
    {
        /// <summary>
        /// Model service of the current document. It is set when the service becomes available and
        /// used by Initialize and RedistributeTabOrder.
        /// </summary>
        private ModelService ms;
        /// <summary>
        /// Numeric form of the root's Uid. It keys TabOrderActivator.Modes and filters out signals
        /// meant for other documents.
        /// </summary>
        private uint docCookie;
        private IpcChannel serverChannel;
        private TabOrderActivator tabOrderActivator;
        private BackgroundWorker listener;
        /// <summary>
        /// The tool that was current before TabTool was installed; it is restored when tab editing
        /// ends.
        /// </summary>
        private Tool previousTool;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="manager"></param>
        public TabOrderFeatureConnector(FeatureManager manager)
            : base(manager)
        {
            ms = null;
            docCookie = 0;
            serverChannel = null;
            tabOrderActivator = null;
            listener = null;
            previousTool = null;
            // Work starts only once the model service exists; Dispose removes this subscription.
            Context.Services.Subscribe<ModelService>(OnModelAvailable);
        }

        private void OnModelAvailable(ModelService model)
        {
            ms = model;
            // Initialize is queued at background priority rather than run inline, so the
            // dispatcher's higher-priority work runs first.
            Dispatcher.CurrentDispatcher.BeginInvoke(
            DispatcherPriority.Background, new SendOrPostCallback(
            delegate
            {
                Initialize();
            }), null);
        }

        private void Initialize()
        {
            bool foundChannelCollision = false;

            listener = new BackgroundWorker();

            ModelProperty prop = ms.Root.Properties.Find("Uid");
            // A root without a Uid, or with an empty one, leaves the feature inactive for this
            // document: no channel is opened and the listener is never started.
            if (null == prop)
            {
                return;
            }
            object val = prop.Value.GetCurrentValue();
            var uid = val as string;
            if (string.IsNullOrEmpty(uid))
            {
                return;
            }
            docCookie = uint.Parse(uid);

            IDictionary channelProperties = new Hashtable();

            // First let's set the channel name and port, which ultimately determine the IpcChannel identifier.
            Process currentProcess = System.Diagnostics.Process.GetCurrentProcess();
            int processId = currentProcess.Id;
            // Both the name and the port combine the process id and the document key. Example:
            // process 4321 and key 2 give name "PBTabOrderMode4321.2" and port name
            // "localhost:9333", since 4321 % 1000 + 9010 + 2 = 9333.
            channelProperties["name"] = "PBTabOrderMode" + processId.ToString() + "." + docCookie.ToString();
            int portNum = processId % 1000 + 9010 + (int)docCookie;
            channelProperties["portName"] = "localhost:" + portNum.ToString();
            // Exclusive address use and the current Windows user's name as authorized group govern
            // who can open the channel.
            channelProperties["exclusiveAddressUse"] = true;
            channelProperties["authorizedGroup"] = System.Security.Principal.WindowsIdentity.GetCurrent().Name;
            // A failure to create or register the channel, such as a name already in use, is
            // recorded as a collision instead of propagating.
            try
            {
                serverChannel = new IpcChannel(channelProperties, null, null);
            }
            catch (Exception)
            {
                foundChannelCollision = true;
            }
            try
            {
                if (null != serverChannel)
                {
                    ChannelServices.RegisterChannel(serverChannel, true);
                }
            }
            catch (RemotingException)
            {
                foundChannelCollision = true;
            }
            // The singleton service type is registered only when the channel came up. The local
            // activator and the listener are started either way.
            if (!foundChannelCollision)
            {
                System.Runtime.Remoting.RemotingConfiguration.RegisterWellKnownServiceType(
                    typeof(TabOrderActivator),
                    "pbTabOrderMode.rem",
                    System.Runtime.Remoting.WellKnownObjectMode.Singleton);
            }
            tabOrderActivator = new TabOrderActivator(); 
            listener.WorkerSupportsCancellation = true; 
            listener.DoWork += new DoWorkEventHandler(this.TabOrderListen);
            listener.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.TabOrderCommand);
            // TabOrderListen waits on the worker thread, and TabOrderCommand restarts the worker
            // after each signal, forming a loop.
            listener.RunWorkerAsync();
        }

        private void TabOrderListen(object sender, DoWorkEventArgs e)
        {
            EventWaitHandle signal = TabOrderActivator.ActivateSignal;
            // Signals addressed to another document key are ignored by waiting again.
            do
            {
                signal.WaitOne();
            } while (TabOrderActivator.DocCookie != this.docCookie);
            // A Closed mode ends the loop: Cancel makes TabOrderCommand skip the restart, and the
            // signal is reset here as well.
            if (TabOrderMode.Closed == (TabOrderMode)TabOrderActivator.Modes[this.docCookie])
            {
                e.Cancel = true;
                signal.Reset();
            }
        }

        private void TabOrderCommand(object sender, RunWorkerCompletedEventArgs e)
        {
            // Runs on the thread that started the worker, so context and model changes happen
            // there. The signal is reset before acting, so the next wait blocks until a new signal
            // arrives.
            BackgroundWorker worker = sender as BackgroundWorker;
            EventWaitHandle signal = TabOrderActivator.ActivateSignal;
            signal.Reset();
            this.ToggleAdorner();
            if (!e.Cancelled)
            {
                worker.RunWorkerAsync();
            }
        }

        private void ToggleAdorner()
        {
            // Any mode other than Closed first renumbers tab orders, so a close only restores the
            // tool.
            TabOrderMode mode = (TabOrderMode)TabOrderActivator.Modes[this.docCookie];
            if (TabOrderMode.Closed != mode)
            {
                this.RedistributeTabOrder();
            }
            if (mode == TabOrderMode.Activated)
            {
                // if there is a context tool already, remember it and swithing 
                this.previousTool = Context.Items.GetValue<Tool>();
                try
                {
                    // A NotSupportedException from the context while switching tools is ignored,
                    // leaving the current tool in place.
                    Context.Items.SetValue(new TabTool());
                }
                catch (NotSupportedException)
                {
                }
            }
            else if ((TabOrderMode.Deactivated == mode) || (TabOrderMode.Closed == mode))
            {
                // Deactivated and Closed both restore the remembered tool when TabTool is current;
                // with no remembered tool, TabTool stays. Closed while TabTool is not current
                // changes nothing.
                Tool currentTool = Context.Items.GetValue<Tool>();
                if (typeof(TabTool).IsAssignableFrom(currentTool.GetType()))
                {
                    if (null != this.previousTool)
                    {
                        try
                        {
                            Context.Items.SetValue(this.previousTool);
                        }
                        catch (NotSupportedException)
                        {
                        }
                    }
                }
                else
                {
                    // if the tab tool is not active in the designer, switching the mode directly
                    if (TabOrderMode.Deactivated == mode)
                    {
                        this.previousTool = currentTool;
                        try
                        {
                            Context.Items.SetValue(new TabTool());
                        }
                        catch (NotSupportedException)
                        {
                        }
                        // Recording Activated means the next request for this document turns tab
                        // editing off again, so Deactivated acts as a toggle here.
                        TabOrderActivator.Modes[this.docCookie] = TabOrderMode.Activated;
                    }
                }
            }
        }

        // Redistribute TabOrder or TabIndex of the controls that are not on the tabs within the dataWindow.
        private void RedistributeTabOrder()
        {
            // Pairs each control with its current order; the list is sorted and renumbered below.
            List<KeyValuePair<ModelItem, short>> orderedItems = new List<KeyValuePair<ModelItem, short>>();

            // ModelScope may be null, in which case the parent walks below stop at the document
            // root.
            TabOrderScopeItem scopeItem = Context.Items.GetValue<TabOrderScopeItem>();
            ModelItem modelScope = scopeItem.ModelScope;
            foreach (var controlItem in ms.Find(modelScope, typeof(FrameworkElement)))
            {
                ModelItem _modelScope = ms.Root;
                if (null != modelScope)
                {
                    _modelScope = modelScope;
                }
                bool controlIsWithinTab = false;
                // Walks from the control's parent up to, but not including, the scope. A Tab or
                // UserObject anywhere on that path marks the control as nested, and it is skipped.
                for (ModelItem modelItem = controlItem.Parent; ((null != modelItem) && (modelItem != _modelScope)); modelItem = modelItem.Parent)
                {
                    if ((typeof(Tab) == modelItem.ItemType) || (typeof(UserObject) == modelItem.ItemType))
                    {
                        controlIsWithinTab = true;
                        break;
                    }
                }
                // only consider controls that are not on a tab
                if (!controlIsWithinTab)
                {
                    // Reflection on the item type decides which value is collected: TabOrder is
                    // preferred and TabIndex is the fallback.
                    PropertyInfo tabOrderPropertyInfo = controlItem.ItemType.GetProperty("TabOrder");
                    PropertyInfo tabIndexPropertyInfo = controlItem.ItemType.GetProperty("TabIndex");
                    if (null != tabOrderPropertyInfo)
                    {
                        orderedItems.Add(new KeyValuePair<ModelItem, short>(controlItem, (short)controlItem.Properties["TabOrder"].ComputedValue));
                    }
                    else if (null != tabIndexPropertyInfo)
                    {
                        // A TabIndex of int.MaxValue, WPF's default, is left out of the ordering.
                        // Other values are unboxed as int and then narrowed to short.
                        if (!(controlItem.Properties["TabIndex"].ComputedValue.Equals(Int32.MaxValue)))
                        {
                            orderedItems.Add(new KeyValuePair<ModelItem, short>(controlItem, (short)(int)controlItem.Properties["TabIndex"].ComputedValue));
                        }
                    }
                }
            }
            // Sorts ascending by current value. List.Sort is not stable, so controls with equal
            // values have no guaranteed relative order.
            orderedItems.Sort((firstPair, nextPair) =>
            {
                return firstPair.Value.CompareTo(nextPair.Value);
            }
            );
            // Renumbering assigns 10, 20, 30 and so on in sorted order, but only to controls whose
            // value is positive. Zero or negative values stay as they are and use no slot.
            // Example: values 0, 5, 7, 30 become 0, 10, 20, 30.
            short tabOrder = 0;
            foreach (var member in orderedItems)
            {
                //the TabIndex property in WPF and PBWPF is different.
                //we need set different default value for different controls 
                if (member.Key.ItemType.Namespace == "Sybase.EvmeLin.WPF.Controls")
                {
                    // The namespace, not the reflection check above, decides which property is
                    // read and rewritten here.
                    if (0 < (short)member.Key.Properties["TabOrder"].ComputedValue)
                    {
                        member.Key.Properties["TabOrder"].SetValue((short)(++tabOrder * 10));
                    }
                }
                else if (0 < (int)member.Key.Properties["TabIndex"].ComputedValue)
                {
                    member.Key.Properties["TabIndex"].SetValue(++tabOrder * 10);
                }
            }
        }

        /// <summary>
        /// Dispose.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Unsubscribing and unregistering happen only for explicit disposal. A
                // RemotingException during unregistration is ignored.
                Context.Services.Unsubscribe<ModelService>(OnModelAvailable);
                if (null != serverChannel)
                {
                    try
                    {
                        ChannelServices.UnregisterChannel(serverChannel);
                    }
                    catch (RemotingException)
                    {
                    }
                }
            }
            base.Dispose(disposing);
        }
    }
}
