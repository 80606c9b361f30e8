/*
 * The contract between the tool server (pbtoolssrv) and the tools it opens: the server keeps each
 * tool as an IView, opens, activates and closes it, hands it the IDE's messages through
 * OnSendMessage, and learns through IEvent.ExitEvent when the tool's window has closed.
 */
using System;
using System.Collections.Generic;

namespace Pribemex.EvmeLin.WPFTools.Common
{
    /// <summary>Raised by a tool when its window has closed; the sender is the tool.</summary>
    public delegate void ExitNotify(object sender);

    /// <summary>A message handed to a tool, such as "Path" with the IDE's work folder.</summary>
    public delegate void SendMessage(string key, object message);

    public interface IView
    {
        IntPtr Handle { get; }
        bool IsActive { get; set; }
        int CloseType { get; set; }
        Dictionary<string, string> DataInfo { get; }
        int MessageBoxButton { get; }
        bool Open();
        bool Close();
        void OnSendMessage(string key, object message);
    }

    public interface IEvent
    {
        event ExitNotify ExitEvent;
    }
}
