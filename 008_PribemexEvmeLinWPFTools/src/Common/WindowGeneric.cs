using System;

namespace Pribemex.EvmeLin.WPFTools.Common
{
    public class WindowGeneric
    {
        public static IntPtr EvmeLinOwner { get; set; }

        public static int CloseType { get; set; }
        public static string InitialDirectory { get; set; }
    }
}
