/*
 * Declares the native entry points of a ribbon bar library that is driven through an IntPtr
 * handle. One call creates the bar for a window handle; others load XML or JSON into it, export
 * it, save it to a file, query a height, set its active state and release it. Every import uses
 * the cdecl calling convention.
 */
using System;
using System.Runtime.InteropServices;

namespace Pribemex.EvmeLin.WPFTools.RibbonBarGenerator
{
    public class RibbonBarAPI
    {
        /// <summary>
        /// The library is located by the normal Windows DLL search when the first of these methods
        /// is called; if it cannot be found, that call throws DllNotFoundException.
        /// </summary>
        private const string _ribbonbar = "PBRibbonBar.dll";
        [DllImport(_ribbonbar, CallingConvention = CallingConvention.Cdecl, EntryPoint = "CreateRibbonBarForEditor")]
        public static extern IntPtr CreateRibbonBarForEditor(IntPtr hwnd);

        /// <summary>
        /// CharSet.Unicode passes pXmlData as a UTF-16 string for the duration of the call.
        /// </summary>
        [DllImport(_ribbonbar, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, EntryPoint = "ImportXML")]
        public static extern void ImportXML(IntPtr pRibbonBar, string pXmlData);

        [DllImport(_ribbonbar, CallingConvention = CallingConvention.Cdecl, EntryPoint = "ReleaseRibbonBar")]
        public static extern void ReleaseRibbonBar(IntPtr pRibbonBar);

        [DllImport(_ribbonbar, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, EntryPoint = "GetBestHeight")]
        public static extern int GetBestHeight(IntPtr pRibbonBar);

        [DllImport(_ribbonbar, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, EntryPoint = "GetPathInit")]
        public static extern IntPtr GetPathInit();

        [DllImport(_ribbonbar, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, EntryPoint = "ReleasePathInit")]
        public static extern void ReleasePathInit(IntPtr pPathInitBuf);

        /// <summary>
        /// bActive is marshaled as a 4-byte Win32 BOOL, the default for bool in platform invoke.
        /// </summary>
        [DllImport(_ribbonbar, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, EntryPoint = "SetActive")]
        public static extern void SetActive(IntPtr pRibbonBar, bool bActive);

        [DllImport(_ribbonbar, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, EntryPoint = "SaveToJSONFile")]
        public static extern int SaveToJSONFile(IntPtr pRibbonBar, string pFileName, int nEncode);

        [DllImport(_ribbonbar, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, EntryPoint = "ImportJSON")]
        public static extern int ImportJSON(IntPtr pRibbonBar, string pJsonData);

        /// <summary>
        /// The IntPtr result comes back untouched, so the marshaller neither converts nor frees the
        /// memory it points to. Callers that omit nEncode get 2, a value compiled into each call
        /// site.
        /// </summary>
        [DllImport(_ribbonbar, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, EntryPoint = "ExprotXML")]
        public static extern IntPtr ExprotXML(IntPtr pRibbonBar,Int32 nEncode = 2);

        [DllImport(_ribbonbar, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, EntryPoint = "ReleaseString")]
        public static extern void ReleaseString(IntPtr pXmlString); 
    }
}
