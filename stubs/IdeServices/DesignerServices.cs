// Stand-in for the IDE's services, namespace Sybase.EvmeLin.DesignerServices: the client ends of the IDE's
// designer services. No IDE runs here: the "server" answers at once from the values set on these classes.
using System.IO;
using System.Threading;
using Sybase.EvmeLin.UIServices.Interfaces;

namespace Sybase.EvmeLin.DesignerServices
{
    /// <summary>Client of the IDE's target service.</summary>
    public partial class pbDesignerTarget : IPBDesignerTarget
    {
        private static readonly EventWaitHandle startSignal = new EventWaitHandle(false, EventResetMode.AutoReset);
        private static readonly EventWaitHandle doneSignal = new EventWaitHandle(true, EventResetMode.ManualReset);

        /// <summary>Full path of the target open in the IDE; null when none is open.</summary>
        public static string TargetFullPath { get; set; }

        public static bool ShowStockPictures { get; set; } = true;

        public static void CreateClient()
        {
        }

        public EventWaitHandle StartServerSignal { get { return startSignal; } }
        public EventWaitHandle ServerDoneSignal { get { return doneSignal; } }

        public bool GetGotProperties() { return true; }
        public void SetUpdateType(string updateType) { }
        public string GetTargetFullPath() { return TargetFullPath; }

        public string GetTargetDirectory()
        {
            return string.IsNullOrEmpty(TargetFullPath) ? null : Path.GetDirectoryName(Path.GetFullPath(TargetFullPath));
        }

        public bool GetShowStockImages() { return ShowStockPictures; }
        public bool GetShowStockIcons() { return ShowStockPictures; }
        public bool GetShowStockCursors() { return ShowStockPictures; }
    }

    /// <summary>Client of the IDE's dialog dispatcher. With no IDE, the object-selection dialog selects nothing.</summary>
    public partial class pbDispatchPlugOut : IPBRemObjDialogs
    {
        private static readonly EventWaitHandle startSignal = new EventWaitHandle(false, EventResetMode.AutoReset);
        private static readonly EventWaitHandle doneSignal = new EventWaitHandle(true, EventResetMode.ManualReset);

        public static void CreateClient()
        {
        }

        public EventWaitHandle StartServerSignal { get { return startSignal; } }
        public EventWaitHandle ServerDoneSignal { get { return doneSignal; } }

        public void CallSelectObject(string entryType)
        {
        }

        public void GetSelectObjectResult(ref bool result, ref string objectType, ref string path)
        {
            result = false;
        }
    }
}
