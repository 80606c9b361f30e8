// Stand-in for the IDE's services (namespaces Sybase.EvmeLin.UIServices.Interfaces and .DesignerServices): the
// services 010's designer features call to keep the IDE in step (creation, naming, selection, user objects,
// DataWindows, tab order). No IDE runs here: requests return at once, queries answer "nothing found", and
// the copy data the designer hands over is kept for the next designer that asks.
using System;
using System.Collections.Generic;
using System.Threading;
using Sybase.EvmeLin.UIServices.Interfaces;

namespace Sybase.EvmeLin.UIServices.Interfaces
{
    public partial interface IPBDesignerTarget
    {
        void GetTargetFontInfo(ref string faceName, ref short textSize, ref short weight, ref bool italic, ref bool underline);
        string[] GetLibraryDirectories();
    }

    /// <summary>The IDE's user-object service: each request is answered through GetObjectInfo.</summary>
    public partial interface IPBLoadUserObject : IPBDesignerServer
    {
        void GetObjectInfo(ref bool flag, ref string objectName, ref string objectParentage, ref bool flag2);
        void ClearUserObject();
        void IsUserObject(string name);
        void IsAncestorObject(string name);
        void IsControl(string name);
        void IsDescendant();
        void IsNestedObject(string ancestorName, string name);
        void IsValidMenuObject(uint docCookie, string menuName);
        void IsXamlViewActive(uint docCookie);
        void HasRedoStack(uint docCookie, string name, string x, string y);
        void SelectUserObject(uint docCookie);
        void LoadUserObject(uint docCookie, string name, string controlName, bool keepSize, bool isTabPage);
        void Unprotect(uint docCookie);
        void Undirty(uint docCookie);
    }

    /// <summary>Tells the IDE of controls added, removed, renamed, copied and pasted in the designer.</summary>
    public partial interface IPBTrackCreation
    {
        void AddControl(string controls, string ancestors, string containers, uint docCookie);
        void PasteControl(string controls, string ancestors, string containers, uint docCookie);
        void XamlPasteControl(string newNames, string controls, bool renameFirst, string ancestors, string containers, uint docCookie);
        void RemoveControl(string controls, uint docCookie);
        void RenameControl(string originalName, string name, uint docCookie);
        void CopyControl(string controls, uint docCookie);
        void CutControl(string controls, uint docCookie);
        void SetControlProperty(string control, string ancestor, string container, string propertyName, string propertyValue, uint docCookie);
        void GetCopyData(ref string controlName, ref string ancestorName, ref string cutXamlAncestorName, ref List<Type> controlType,
            ref List<string> controlParentage, ref List<int> controlChildIndex, ref List<int> childCount, ref uint fromDocCookie, ref bool isCut, ref bool isPaste);
        void SetCopyData(string controlName, string ancestorName, string cutXamlAncestorName, List<Type> controlType,
            List<string> controlParentage, List<int> controlChildIndex, List<int> childCount, uint fromDocCookie, bool isCut);
        void SetPasteData(bool isPaste);
        void ValidateCopy(ref bool sameControl);
    }

    /// <summary>Tells the IDE which controls are selected in the designer.</summary>
    public partial interface IPBTrackSelection
    {
        void SetSelection(string controls, string types, uint docCookie);
    }

    /// <summary>Finds the DataWindow objects that the designer's DataWindow controls show.</summary>
    public partial interface IPBLoadDataWindows : IPBDesignerServer
    {
        void SetDataObjectValue(uint docCookie, string dataObject);
        string GetDataObjectPath();
        string GetDataObjectValue();
    }

    /// <summary>Opens a DataWindow object in the IDE's DataWindow painter.</summary>
    public partial interface IPBOpenDataWindow : IPBDesignerServer
    {
        void SetDataObjectValue(string dataObject);
        bool GetOpenSuccess();
    }

    /// <summary>Served by the designer (TabOrderActivator): the IDE switches a document's tab-order mode.</summary>
    public partial interface IPBTabOrderMode
    {
        void Activate(uint docCookie);
        void Deactivate(uint docCookie);
        bool IsActivated(uint docCookie);
        void Close(uint docCookie);
    }
}

namespace Sybase.EvmeLin.DesignerServices
{
    public partial class pbDesignerTarget
    {
        public void GetTargetFontInfo(ref string faceName, ref short textSize, ref short weight, ref bool italic, ref bool underline)
        {
        }

        /// <summary>With no IDE, the target's libraries are taken to be in the target's folder.</summary>
        public string[] GetLibraryDirectories()
        {
            string directory = GetTargetDirectory();
            return directory == null ? null : new[] { directory };
        }
    }

    public partial class pbLoadUserObject : IPBLoadUserObject
    {
        /// <summary>
        /// Nothing here answers on these signals. startSignal is never waited on, and doneSignal
        /// starts set as a manual-reset event that this class never resets, so a caller that sets
        /// StartServerSignal and then waits on ServerDoneSignal goes on at once and reads the fixed
        /// answers below.
        /// </summary>
        private static readonly EventWaitHandle startSignal = new EventWaitHandle(false, EventResetMode.AutoReset);
        private static readonly EventWaitHandle doneSignal = new EventWaitHandle(true, EventResetMode.ManualReset);

        public static void CreateClient() { }

        public EventWaitHandle StartServerSignal { get { return startSignal; } }
        public EventWaitHandle ServerDoneSignal { get { return doneSignal; } }

        public void GetObjectInfo(ref bool flag, ref string objectName, ref string objectParentage, ref bool flag2)
        {
            flag = false;
            objectName = null;
            objectParentage = null;
            flag2 = false;
        }

        public void ClearUserObject() { }
        public void IsUserObject(string name) { }
        public void IsAncestorObject(string name) { }
        public void IsControl(string name) { }
        public void IsDescendant() { }
        public void IsNestedObject(string ancestorName, string name) { }
        public void IsValidMenuObject(uint docCookie, string menuName) { }
        public void IsXamlViewActive(uint docCookie) { }
        public void HasRedoStack(uint docCookie, string name, string x, string y) { }
        public void SelectUserObject(uint docCookie) { }
        public void LoadUserObject(uint docCookie, string name, string controlName, bool keepSize, bool isTabPage) { }
        public void Unprotect(uint docCookie) { }
        public void Undirty(uint docCookie) { }
    }

    public partial class pbTrackCreation : IPBTrackCreation
    {
        /// <summary>
        /// These fields are static, so every pbTrackCreation in the process shares one set of copy
        /// data. GetCopyData hands back the same List objects that were passed to SetCopyData, and
        /// isPaste changes only through SetPasteData, never through SetCopyData. Before any
        /// SetCopyData, GetCopyData gives nulls, zero and false.
        /// </summary>
        private static string copiedControlName, copiedAncestorName, cutXamlAncestorName;
        private static List<Type> copiedControlType;
        private static List<string> copiedControlParentage;
        private static List<int> copiedControlChildIndex, copiedChildCount;
        private static uint copiedFromDocCookie;
        private static bool isCut, isPaste;

        public static void CreateClient() { }

        public void AddControl(string controls, string ancestors, string containers, uint docCookie) { }
        public void PasteControl(string controls, string ancestors, string containers, uint docCookie) { }
        public void XamlPasteControl(string newNames, string controls, bool renameFirst, string ancestors, string containers, uint docCookie) { }
        public void RemoveControl(string controls, uint docCookie) { }
        public void RenameControl(string originalName, string name, uint docCookie) { }
        public void CopyControl(string controls, uint docCookie) { }
        public void CutControl(string controls, uint docCookie) { }
        public void SetControlProperty(string control, string ancestor, string container, string propertyName, string propertyValue, uint docCookie) { }

        public void GetCopyData(ref string controlName, ref string ancestorName, ref string cutAncestorName, ref List<Type> controlType,
            ref List<string> controlParentage, ref List<int> controlChildIndex, ref List<int> childCount, ref uint fromDocCookie, ref bool cut, ref bool paste)
        {
            controlName = copiedControlName;
            ancestorName = copiedAncestorName;
            cutAncestorName = cutXamlAncestorName;
            controlType = copiedControlType;
            controlParentage = copiedControlParentage;
            controlChildIndex = copiedControlChildIndex;
            childCount = copiedChildCount;
            fromDocCookie = copiedFromDocCookie;
            cut = isCut;
            paste = isPaste;
        }

        public void SetCopyData(string controlName, string ancestorName, string cutAncestorName, List<Type> controlType,
            List<string> controlParentage, List<int> controlChildIndex, List<int> childCount, uint fromDocCookie, bool cut)
        {
            copiedControlName = controlName;
            copiedAncestorName = ancestorName;
            cutXamlAncestorName = cutAncestorName;
            copiedControlType = controlType;
            copiedControlParentage = controlParentage;
            copiedControlChildIndex = controlChildIndex;
            copiedChildCount = childCount;
            copiedFromDocCookie = fromDocCookie;
            isCut = cut;
        }

        public void SetPasteData(bool paste) { isPaste = paste; }

        public void ValidateCopy(ref bool sameControl)
        {
            // This stub only checks that SetCopyData has stored a non-empty control name and
            // compares nothing else.
            sameControl = !string.IsNullOrEmpty(copiedControlName);
        }
    }

    public partial class pbTrackSelection : IPBTrackSelection
    {
        public static void CreateClient() { }

        public void SetSelection(string controls, string types, uint docCookie) { }
    }

    public partial class pbLoadDataWindows : IPBLoadDataWindows
    {
        private static readonly EventWaitHandle startSignal = new EventWaitHandle(false, EventResetMode.AutoReset);
        private static readonly EventWaitHandle doneSignal = new EventWaitHandle(true, EventResetMode.ManualReset);

        public static void CreateClient() { }

        public EventWaitHandle StartServerSignal { get { return startSignal; } }
        public EventWaitHandle ServerDoneSignal { get { return doneSignal; } }

        public void SetDataObjectValue(uint docCookie, string dataObject) { }
        public string GetDataObjectPath() { return null; }
        public string GetDataObjectValue() { return null; }
    }

    public partial class pbOpenDataWindow : IPBOpenDataWindow
    {
        private static readonly EventWaitHandle startSignal = new EventWaitHandle(false, EventResetMode.AutoReset);
        private static readonly EventWaitHandle doneSignal = new EventWaitHandle(true, EventResetMode.ManualReset);

        public static void CreateClient() { }

        public EventWaitHandle StartServerSignal { get { return startSignal; } }
        public EventWaitHandle ServerDoneSignal { get { return doneSignal; } }

        public void SetDataObjectValue(string dataObject) { }

        /// <summary>No IDE, so no painter opened the DataWindow.</summary>
        public bool GetOpenSuccess() { return false; }
    }
}
