// Stand-in for the IDE's Win32 interop helpers, namespace Sybase.EvmeLin.WPF.Interop.Win32: calls into user32/gdi32.
using System;
using System.Runtime.InteropServices;

namespace Sybase.EvmeLin.WPF.Interop.Win32
{
    public static partial class User
    {
        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        public static extern IntPtr LoadCursorFromFile(string fileName);
    }

    public static partial class GDI
    {
        [DllImport("gdi32.dll")]
        public static extern bool DeleteObject(IntPtr hObject);
    }
}
