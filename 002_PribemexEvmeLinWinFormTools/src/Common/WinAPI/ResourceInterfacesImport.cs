/*
 * The IDE's native resource module, which holds the built-in images. For each kind (bitmap,
 * icon, cursor, PNG) it gives the count, and by index the name, the category ("A|B|C") and the
 * size as native strings; the name pointer then identifies the image for loading.
 */
using System;
using System.Runtime.InteropServices;

namespace Pribemex.EvmeLin.WinFormTools.Common
{
    /// <summary>
    /// Every entry point resolves to the same native library named by DllName. None of these
    /// declarations marshal strings, so each name, category and size comes back as a raw pointer
    /// that the caller turns into text itself.
    /// </summary>
    internal static class ResourceInterfacesImport
    {
        private const string DllName = "PBResource.dll";

        /// <summary>
        /// A bool return here is marshaled as a 4-byte Win32 BOOL, the default for P/Invoke.
        /// DeInitResourceModule below is its counterpart.
        /// </summary>
        [DllImport(DllName)]
        public static extern bool InitResourceModule();
        [DllImport(DllName)]
        public static extern void DeInitResourceModule();

        /// <summary>
        /// The count is a uint, and the per-index getters below take a uint index of the same type.
        /// </summary>
        [DllImport(DllName)]
        public static extern uint GetBitmapCount();
        /// <summary>
        /// This is declared as IntPtr rather than string because a string return would make the
        /// marshaler free the native buffer with CoTaskMemFree. Keeping the pointer also lets the
        /// same value be handed back to LoadBitmaps.
        /// </summary>
        [DllImport(DllName)]
        public static extern IntPtr GetBitmapName(uint index);
        [DllImport(DllName)]
        public static extern IntPtr GetBitmapCategory(uint index);
        [DllImport(DllName)]
        public static extern IntPtr GetBitmapSize(uint index);
        /// <summary>
        /// This takes the pointer that GetBitmapName returned, not a managed copy of the name. The
        /// IntPtr handle it returns is the type DeleteBitmap accepts.
        /// </summary>
        [DllImport(DllName)]
        public static extern IntPtr LoadBitmaps(IntPtr name);
        [DllImport(DllName)]
        public static extern void DeleteBitmap(IntPtr hBitmap);

        [DllImport(DllName)]
        public static extern uint GetIconCount();
        [DllImport(DllName)]
        public static extern IntPtr GetIconName(uint index);
        [DllImport(DllName)]
        public static extern IntPtr GetIconCategory(uint index);
        [DllImport(DllName)]
        public static extern IntPtr GetIconSize(uint index);
        [DllImport(DllName)]
        public static extern IntPtr LoadIcons(IntPtr name);
        /// <summary>
        /// Like LoadIcons, this is keyed by the name pointer from GetIconName.
        /// </summary>
        [DllImport(DllName)]
        public static extern bool GetIconSystemFlag(IntPtr name);
        [DllImport(DllName)]
        public static extern void DeleteIcon(IntPtr hIcon);

        [DllImport(DllName)]
        public static extern uint GetCursorCount();
        [DllImport(DllName)]
        public static extern IntPtr GetCursorName(uint index);
        [DllImport(DllName)]
        public static extern IntPtr GetCursorCategory(uint index);
        [DllImport(DllName)]
        public static extern IntPtr GetCursorSize(uint index);
        [DllImport(DllName)]
        public static extern IntPtr LoadCursors(IntPtr name);

        [DllImport(DllName)]
        public static extern uint GetPngCount();
        [DllImport(DllName)]
        public static extern IntPtr GetPngName(uint index);
        [DllImport(DllName)]
        public static extern IntPtr GetPngCategory(uint index);
        [DllImport(DllName)]
        public static extern IntPtr GetPngSize(uint index);
        /// <summary>
        /// The returned pointer points at raw bytes rather than a handle. The ref length receives
        /// their count, which is needed to copy them out, for example with Marshal.Copy.
        /// </summary>
        [DllImport(DllName)]
        public static extern IntPtr LoadPngByte(IntPtr name, ref int length);
    }
}
