// Stand-in for the IDE's services, namespace Sybase.EvmeLin.UIServices.Interfaces: the interfaces through which
// designer plug-ins talk to the IDE (which runs the "server" side and answers on the signals).
using System.Threading;

namespace Sybase.EvmeLin.UIServices.Interfaces
{
    /// <summary>A request to the IDE: set StartServerSignal, then wait on ServerDoneSignal.</summary>
    public partial interface IPBDesignerServer
    {
        EventWaitHandle StartServerSignal { get; }
        EventWaitHandle ServerDoneSignal { get; }
    }

    /// <summary>What the IDE knows of the target (project) being designed.</summary>
    public partial interface IPBDesignerTarget : IPBDesignerServer
    {
        bool GetGotProperties();
        void SetUpdateType(string updateType);
        string GetTargetFullPath();
        string GetTargetDirectory();
        bool GetShowStockImages();
        bool GetShowStockIcons();
        bool GetShowStockCursors();
    }

    /// <summary>The IDE's object-selection dialogs.</summary>
    public partial interface IPBRemObjDialogs : IPBDesignerServer
    {
        void CallSelectObject(string entryType);
        void GetSelectObjectResult(ref bool result, ref string objectType, ref string path);
    }
}
