/*
 * Declares callback signatures for debugger output text, finished steps with source and line, and
 * exceptions.
 */
namespace Sybase.EvmeLin.DbgControls
{
    public delegate void PostOutputEventHandler(string str);
    public delegate void PostStepCompleteEventHandler(string source, int line);
    /// <summary>
    /// bFirstChance is marshaled as a one-byte value when crossing to unmanaged code.
    /// </summary>
    public delegate void PostException2EventHandler(string type, string source, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]  bool bFirstChance);
}
