/*
 * Adapts a RibbonBarGeneratorView window to the IView and IEvent interfaces. The constructor
 * creates the window and wires two paths. When the window closes, ExitEvent is raised with this
 * object as sender. Messages passed to OnSendMessage reach a private handler that only acts on the
 * key "Path". Open shows the window through DialogHelper after clearing
 * WindowGeneric.InitialDirectory, and Close closes it.
 */
using Pribemex.EvmeLin.WPFTools.Common;
using System;
using System.Collections.Generic;
using System.Windows.Interop;

namespace Pribemex.EvmeLin.WPFTools.RibbonBarGenerator
{
    public class RibbonBarGeneratorReal : IView, IEvent
    {
        #region attribute
        private RibbonBarGeneratorView _ribbonBarGeneratorView;
        /// <summary>
        /// WindowInteropHelper returns IntPtr.Zero until the window has a native handle, which
        /// normally happens once it has been shown.
        /// </summary>
        public IntPtr Handle
        {
            get
            {
                WindowInteropHelper wihSingle = new WindowInteropHelper(_ribbonBarGeneratorView);
                return wihSingle.Handle;
            }
        }

        public event ExitNotify ExitEvent;
        /// <summary>
        /// Private event whose only subscriber is added in the constructor, so OnSendMessage is the
        /// way in for callers.
        /// </summary>
        private event SendMessage SendMessage;

        public void OnSendMessage(string key, object message)
        {
            if (this.SendMessage != null)
            {
                this.SendMessage(key, message);
            }
        }

        private void OnExitEvent(object sender)
        {
            if (this.ExitEvent != null)
            {
                this.ExitEvent(sender);
            }
        }

        public bool IsActive
        {
            get
            {
                return this._ribbonBarGeneratorView.IsActive;
            }
            // Only true has an effect: the window is maximized and activated. Assigning false is
            // ignored.
            set
            {
                if (value)
                {
                    this._ribbonBarGeneratorView.WindowState = System.Windows.WindowState.Maximized;
                    this._ribbonBarGeneratorView.Activate();
                }
            }
        }

        public int CloseType { get; set; }

        public Dictionary<string, string> DataInfo
        {
            get
            {
                return this._ribbonBarGeneratorView.DataInfo;
            }
        }

        public int MessageBoxButton
        {
            get
            {
                return this._ribbonBarGeneratorView.MessageBoxButton;
            }
        }
        #endregion

        public RibbonBarGeneratorReal()
        {
            this._ribbonBarGeneratorView = new RibbonBarGeneratorView();
            this._ribbonBarGeneratorView.Closed += (object sender, System.EventArgs e) =>
            {
                this.OnExitEvent(this);
            };
            // "Path" messages forward their payload to SetCurrentPath. A non-string payload
            // becomes null through the as cast. All other keys are ignored.
            this.SendMessage += (string key, object message) =>
            {
                if (key == "Path")
                {
                    this._ribbonBarGeneratorView.SetCurrentPath(message as string);
                }
            };
        }

        public bool Open()
        {
            WindowGeneric.InitialDirectory = null;
            // Open always returns true.
            Common.Helper.DialogHelper.Show(_ribbonBarGeneratorView);
            return true;
        }

        public bool Close()
        {
            // Closing the window raises its Closed event, which in turn raises ExitEvent through
            // the constructor's handler.
            this._ribbonBarGeneratorView.Close();
            return true;
        }
    }
}
