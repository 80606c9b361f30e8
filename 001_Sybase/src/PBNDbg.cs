/*
 * Plain holders for raw native pointers to a breakpoint, a parent variable and a stack frame, the
 * first two each paired with a managed debugger object.
 */
using Sybase.EvmeLin.DbgControls;

internal class CMappingBP
{
    public unsafe CRoutineBreakpoint* m_pNativeBP;
    public IDbgBreakpoint m_pManagedBP;
}

public class CMappingOBJVAR
{
    public unsafe IPBX_Variable* pParent;
    public IDbgValue dv;
}

internal class CStackWrap
{
    public unsafe IPBX_StackFrame* pStackFrame;
}
