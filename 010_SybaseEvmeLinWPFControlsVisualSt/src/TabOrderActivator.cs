/*
 * Keeps a table of tab-order modes keyed by document cookie in static fields, so every instance in
 * the app domain shares the same state. Activate, Deactivate and Close each record the new mode,
 * remember the last cookie and set ActivateSignal. ActivateSignal is a ManualResetEvent and stays
 * set until it is reset. IsActivated only reads the table.
 */
using System;
using System.Collections;
using System.Threading;
using Sybase.EvmeLin.UIServices.Interfaces;

namespace Sybase.EvmeLin.WPF.Controls.VisualStudio.Design
{
    /// <summary>
    /// Object that supports remote access to the tab order activator cache.
    /// </summary>
    public class TabOrderActivator : MarshalByRefObject, IPBTabOrderMode
    {
        /// <summary>
        /// The cookie passed to the most recent Activate, Deactivate or Close call, published
        /// through DocCookie.
        /// </summary>
        private static volatile uint docCookie = 0;
        private static volatile Hashtable modes = new Hashtable();
        private static EventWaitHandle activateSignal = new ManualResetEvent(false);

        public static uint DocCookie
        {
            get { return docCookie; }
        }

        public static Hashtable Modes
        {
            get { return modes; }
        }

        public static EventWaitHandle ActivateSignal
        {
            get { return activateSignal; }
        }

        public void Activate(uint docCookie)
        {
            modes[docCookie] = TabOrderMode.Activated;
            TabOrderActivator.docCookie = docCookie;
            activateSignal.Set();
        }

        public void Deactivate(uint docCookie)
        {
            modes[docCookie] = TabOrderMode.Deactivated;
            TabOrderActivator.docCookie = docCookie;
            activateSignal.Set();
        }

        public bool IsActivated(uint docCookie)
        {
            // A cookie that was never recorded counts as not activated, as do the Deactivated and
            // Closed modes.
            return (modes.ContainsKey(docCookie) && TabOrderMode.Activated == (TabOrderMode)modes[docCookie]);
        }

        public void Close(uint docCookie)
        {
            modes[docCookie] = TabOrderMode.Closed;
            TabOrderActivator.docCookie = docCookie;
            activateSignal.Set();
        }
    }
}
