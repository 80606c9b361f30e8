/*
 * Each class here wraps one request to the debug engine shared at
 * WrapDebugSession.pWrapDebugSession.m_debuger. Its constructor captures the inputs, and some
 * constructors copy wide-character strings into their own unmanaged buffers. A single Proc method
 * makes the engine call, and the outcome is left in public fields, so the order is to construct,
 * call the Proc, then read the fields. Values from the engine reach the caller as IPBX_Variable
 * pointers made by the session's GenerateVariable. Source text and function names are copied into
 * unmanaged memory allocated here. The launch and attach classes also register the session's event
 * handlers and set its m_ret, m_bps, m_objvars and m_stacks.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using Sybase.EvmeLin.DbgControls;

///////////////////////////////////////////////////////////////////////////////
// Globals
///////////////////////////////////////////////////////////////////////////////


internal class CPBNDebugInitThread
{
	public int m_status; // return the initalize status: 0 Successful, -1 Failed
	/// <summary>
	/// Private copies of the caller's strings, each in its own AllocHGlobal buffer, so the caller's
	/// buffers need not outlive the constructor.
	/// </summary>
	public unsafe Char* m_pTarget;
	public unsafe Char* m_pApp;
	public unsafe Char* m_pWorkingdir;
	public unsafe Char* m_pArguments;

	/// <summary>
	/// Each buffer is length*2+2 bytes: two bytes per UTF-16 character plus a two-byte terminator,
	/// so "abc" gets 8 bytes. Unlike the attach constructor, no input is tested for null here.
	/// </summary>
	public unsafe CPBNDebugInitThread(Char* pTarget, Char* pApp, Char* pWorkingdir, Char* pArguments)
	{
        // allocate memory for target
		m_pTarget = (char*)Marshal.AllocHGlobal(Module1.lstrlenW((char*)pTarget) * 2 + 2);
		Module1.lstrcpyW(m_pTarget, (char*)pTarget);
		
		// allocate memory for app
		m_pApp = (char*)Marshal.AllocHGlobal(Module1.lstrlenW((char*)pApp) * 2 + 2);
		Module1.lstrcpyW(m_pApp, (char*)pApp);
		
		// allocate memory for workingdir
		m_pWorkingdir = (char*)Marshal.AllocHGlobal(Module1.lstrlenW(pWorkingdir) * 2 + 2);
		Module1.lstrcpyW(m_pWorkingdir, (char*)pWorkingdir);

		// allocate memory for arguments
		m_pArguments = (char*)Marshal.AllocHGlobal(Module1.lstrlenW(pArguments) * 2 + 2);
		Module1.lstrcpyW(m_pArguments, (char*)pArguments);
	}

	/// <summary>
	/// Sets the engine up for a launch: initialize it with target, working directory, arguments and
	/// app, name the app object, bind the handlers, then Run. m_status becomes 0 only if Run
	/// returns without throwing.
	/// </summary>
	public unsafe void InitProc()
	{
		try
		{
			WrapDebugSession.pWrapDebugSession.m_debuger.InitalizeEngine(new string(m_pTarget), new string(m_pWorkingdir), new string(m_pArguments), new string(m_pApp));
			WrapDebugSession.pWrapDebugSession.m_debuger.SetAppObjectName(new string(m_pApp));
			// Every callback is bound to a method on the same session object, and all of them are
			// set before Run is called.
			WrapDebugSession.pWrapDebugSession.m_debuger.SetOutputEvent(new PostOutputEventHandler( WrapDebugSession.pWrapDebugSession.NotifyUIEvent ));
			WrapDebugSession.pWrapDebugSession.m_debuger.SetBreakPointEvent(new PostBreakPointEventHandler(WrapDebugSession.pWrapDebugSession.NotifyUIBreakpointEvent));
			WrapDebugSession.pWrapDebugSession.m_debuger.SetDebuggeeExitEvent(new PostDebuggeExitEventHandler(WrapDebugSession.pWrapDebugSession.DebuggeeExitEvent));
			WrapDebugSession.pWrapDebugSession.m_debuger.SetBreakEvent(new PostBreakEventHandler(WrapDebugSession.pWrapDebugSession.NotifyUIBreakEvent));
			WrapDebugSession.pWrapDebugSession.m_debuger.SetStepCompleteEvent(new PostStepCompleteEventHandler(WrapDebugSession.pWrapDebugSession.NotifyUIStepCompleteEvent));
			WrapDebugSession.pWrapDebugSession.m_debuger.SetExceptionEvent(new PostException2EventHandler(WrapDebugSession.pWrapDebugSession.NotifyUIExceptionEvent));
			WrapDebugSession.pWrapDebugSession.m_debuger.SetBreakPointNotifyEvent(new PostBreakPointNotifyEventHandler(WrapDebugSession.pWrapDebugSession.NotifyBreakpointStatus));
			WrapDebugSession.pWrapDebugSession.m_debuger.Run();
			this.m_status = 0;
		}
		catch (System.IO.FileNotFoundException e)
		{
			// A missing file gives -3 and any other failure gives -1. Both exceptions are
			// swallowed, so callers must read m_status.
			m_status = -3;
			
		}
		catch (System.Exception e)
		{
			
			m_status = -1;
		}
	}
}

internal class CPBNDebugStopThread
{
	public int m_status; // return the initalize status: 0 Successful, -1 Failed

	public CPBNDebugStopThread()
	{
	}

	/// <summary>
	/// Kill is skipped when no engine exists, and that case still reports 0. Only an exception from
	/// Kill gives -1.
	/// </summary>
	public void StopProc()
	{
		try
		{
			if (WrapDebugSession.pWrapDebugSession.m_debuger != null)
			{
				WrapDebugSession.pWrapDebugSession.m_debuger.Kill();
			}
			m_status = 0;
		}
		catch(System.Exception e)
		{
			m_status = -1;
		}
	}
}

internal class CPBNDebugAttachInitThread
{
	public unsafe Char* m_pProgName;    // the executable file name
	public unsafe Char* m_pApp;
	public int m_progID;
	public unsafe Char* m_pArguments;   // the startup parameters
	
	/// <summary>
	/// The program name and arguments may be null and then stay null, while the app name is always
	/// copied. The session's m_ret holds 1 from here until InitProc stores STAAttach's result.
	/// </summary>
	public unsafe CPBNDebugAttachInitThread(Int32 progID, Char* progName, Char* appName, Char* arguments)
	{
        if (progName != null)
        {
            m_pProgName = (char*)Marshal.AllocHGlobal(Module1.lstrlenW(progName) * 2 + 2);
            Module1.lstrcpyW(m_pProgName, (char*)progName);
        }
        else
        {
            m_pProgName = null;
        }
        
		// allocate memory for arguments
        if (arguments != null)
        {
            m_pArguments = (char*)Marshal.AllocHGlobal(Module1.lstrlenW(arguments) * 2 + 2);
            Module1.lstrcpyW(m_pArguments, (char*)arguments);
        }
        else
        {
            m_pArguments = null;
        }
		m_pApp = (char*)Marshal.AllocHGlobal(Module1.lstrlenW((char*)appName) * 2 + 2);
		Module1.lstrcpyW(m_pApp, (char*)appName);
		m_progID = progID;
		WrapDebugSession.pWrapDebugSession.m_ret = 1;
	}
	/// <summary>
	/// Leaves m_pArguments at its default null pointer, and new string on a null char pointer
	/// yields an empty string, so InitProc passes empty arguments.
	/// </summary>
	public unsafe CPBNDebugAttachInitThread(Int32 progID, Char* progName, Char* appName)
	{
        if (progName != null)
        {
            m_pProgName = (char*)Marshal.AllocHGlobal(Module1.lstrlenW(progName) * 2 + 2);
            Module1.lstrcpyW(m_pProgName, (char*)progName);
        }
        else
        {
            m_pProgName = null;
        }
        m_pApp = (char*)Marshal.AllocHGlobal(Module1.lstrlenW((char*)appName) * 2 + 2);
        Module1.lstrcpyW(m_pApp, (char*)appName);
		m_progID = progID;
		WrapDebugSession.pWrapDebugSession.m_ret = 1;
	}

	/// <summary>
	/// Unlike the launch path, this uses the two-argument InitalizeEngine, does not set the app
	/// object name and calls STAAttach on m_progID instead of Run. It then resets the session's
	/// caches.
	/// </summary>
	public unsafe void InitProc()
	{
		Exception e = null;

		try
		{
			WrapDebugSession.pWrapDebugSession.m_debuger.InitalizeEngine(new string(m_pApp), new string(m_pArguments));
			
			WrapDebugSession.pWrapDebugSession.m_debuger.SetOutputEvent(new PostOutputEventHandler( WrapDebugSession.pWrapDebugSession.NotifyUIEvent ));
			WrapDebugSession.pWrapDebugSession.m_debuger.SetBreakPointEvent(new PostBreakPointEventHandler(WrapDebugSession.pWrapDebugSession.NotifyUIBreakpointEvent));
			WrapDebugSession.pWrapDebugSession.m_debuger.SetDebuggeeExitEvent(new PostDebuggeExitEventHandler(WrapDebugSession.pWrapDebugSession.DebuggeeExitEvent));
			WrapDebugSession.pWrapDebugSession.m_debuger.SetBreakEvent(new PostBreakEventHandler(WrapDebugSession.pWrapDebugSession.NotifyUIBreakEvent));
			WrapDebugSession.pWrapDebugSession.m_debuger.SetStepCompleteEvent(new PostStepCompleteEventHandler(WrapDebugSession.pWrapDebugSession.NotifyUIStepCompleteEvent));
			WrapDebugSession.pWrapDebugSession.m_debuger.SetExceptionEvent(new PostException2EventHandler(WrapDebugSession.pWrapDebugSession.NotifyUIExceptionEvent));
			WrapDebugSession.pWrapDebugSession.m_debuger.SetBreakPointNotifyEvent(new PostBreakPointNotifyEventHandler(WrapDebugSession.pWrapDebugSession.NotifyBreakpointStatus));
			// The attach result replaces the 1 that the constructor placed in m_ret.
			WrapDebugSession.pWrapDebugSession.m_ret = WrapDebugSession.pWrapDebugSession.m_debuger.STAAttach(m_progID);
			// An existing breakpoint list is kept as it is, while the object-variable and stack
			// lists are always replaced with empty ones before InitCache runs.
			if(null == WrapDebugSession.pWrapDebugSession.m_bps)
			{
				WrapDebugSession.pWrapDebugSession.m_bps = new ArrayList();
			}

			WrapDebugSession.pWrapDebugSession.m_objvars = new ArrayList();
			WrapDebugSession.pWrapDebugSession.m_stacks = new ArrayList();

			WrapDebugSession.pWrapDebugSession.InitCache();
		}
		catch (Exception ee)
		{
			// On failure m_ret goes back to 1 and the exception is rethrown, unlike the launch
			// path, which swallows it.
			e=ee;
			WrapDebugSession.pWrapDebugSession.m_ret = 1;
			throw;
		}
	}
}

internal class CPBNDebugRunToCursorThread
{
	public unsafe Char* m_pSource;
	public Int32 m_nLine;
	public int m_ret;
	/// <summary>
	/// The source name is copied into its own buffer, and m_ret receives RunToPosition's result
	/// when RunToCursorProc runs.
	/// </summary>
	public unsafe CPBNDebugRunToCursorThread(Char* pSource, Int32 line)
	{
		m_pSource = (char*)Marshal.AllocHGlobal(Module1.lstrlenW(pSource) * 2 + 2);
		Module1.lstrcpyW(m_pSource, (char*)pSource);

		m_nLine = line;
	}

	public unsafe void RunToCursorProc()
	{
		m_ret = WrapDebugSession.pWrapDebugSession.m_debuger.RunToPosition(
				new string(m_pSource), 
				m_nLine);
	}
}

/// <summary>
/// Reads one array bound of a debug value. m_bLower picks the lower bound over the upper, and
/// m_nBound stays 0 when m_dv is null.
/// </summary>
internal class CPBGetBoundThread {
	public IDbgValue m_dv;
	public bool m_bLower;
	public int m_nDim;
	public int m_nBound;
	
	public CPBGetBoundThread(IDbgValue dv, int dim, bool bLower)
	{
		m_dv = dv;
		m_bLower = bLower;
		m_nDim = dim;
	}
	
	public void GetBoundProc()
	{
		IDbgValue dv = m_dv;
		if(null != dv)
		{
			if(m_bLower)
			{
			m_nBound = dv.GetLowerBound(m_nDim);
			}
		else
			{
			m_nBound = dv.GetUpperBound(m_nDim);
			}
		}
	}
}

internal class CPBNDebugGetLocalVariableThread
{
	public unsafe IPBX_Variable* m_pVariable;
	protected int m_index;
	public CPBNDebugGetLocalVariableThread(int index)
	{
		m_index = index;
	}

	/// <summary>
	/// m_pVariable stays null when the engine returns nothing or a value without a name.
	/// </summary>
	public unsafe void GetLocalVarProc()
	{
		IDbgValue dbgValue = WrapDebugSession.pWrapDebugSession.m_debuger.STAGetLocalVariableAt(m_index);
		if(dbgValue != null && dbgValue.Name != null)
		{
			m_pVariable = WrapDebugSession.pWrapDebugSession.GenerateVariable(dbgValue, 0,  VariableCategory.VAR_CATEGORY_LOCAL, null);
		}
	}
}

internal class CPBNDebugGetAllLocalVariableThread
{
	protected int m_nCount;
	public CPBNDebugGetAllLocalVariableThread(int count)
	{
		m_nCount = count;
	}

	/// <summary>
	/// Converts locals from index 0 upward and stops at the first null or unnamed value, so fewer
	/// than count may be processed. The pointers GenerateVariable returns are not kept here.
	/// </summary>
	public unsafe void GetAllLocalVarProc()
	{
		for(int i = 0; i < m_nCount; ++i)
		{
			IDbgValue dbgValue = WrapDebugSession.pWrapDebugSession.m_debuger.STAGetLocalVariableAt(i);
			if(dbgValue == null || dbgValue.Name == null)
			{
				break;
			}
			WrapDebugSession.pWrapDebugSession.GenerateVariable(dbgValue, 0,  VariableCategory.VAR_CATEGORY_LOCAL, null);
		}
	}
}

internal class CPBNDebugGetSharedVariableThread
{
	public unsafe IPBX_Variable* m_pVariable;
	protected int m_index;
	public CPBNDebugGetSharedVariableThread(int index)
	{
		m_index = index;
	}

	/// <summary>
	/// Shared-variable counterpart of the single local lookup, with the same null and unnamed
	/// checks.
	/// </summary>
	public unsafe void GetSharedVarProc()
	{
		IDbgValue dbgValue = WrapDebugSession.pWrapDebugSession.m_debuger.STAGetSharedVariableAt(m_index);
		if(dbgValue != null && dbgValue.Name != null)
		{
			m_pVariable = WrapDebugSession.pWrapDebugSession.GenerateVariable(dbgValue, 0,  VariableCategory.VAR_CATEGORY_SHARED, null);
		}
	}
}

internal class CPBNDebugGetAllSharedVariableThread
{
	protected int m_nCount;
	public CPBNDebugGetAllSharedVariableThread(int count)
	{
		m_nCount = count;
	}

	/// <summary>
	/// Same early stop as the locals loop: a gap at index i ends the walk even if later indexes
	/// hold values.
	/// </summary>
	public unsafe void GetAllSharedVarProc()
	{
		for(int i = 0; i < m_nCount; ++i)
		{
			IDbgValue dbgValue = WrapDebugSession.pWrapDebugSession.m_debuger.STAGetSharedVariableAt(i);
			if(dbgValue == null || dbgValue.Name == null)
			{
				break;
			}
			WrapDebugSession.pWrapDebugSession.GenerateVariable(dbgValue, 0,  VariableCategory.VAR_CATEGORY_SHARED, null);
		}
	}
}

internal class CPBGetFieldByIndexThread {
	public IDbgValue m_dv;
	public int m_nIndex;
	public unsafe IPBX_Variable* m_pVariable;
	public bool           m_bGenerateFromExpr;
	
	
	public unsafe CPBGetFieldByIndexThread(IDbgValue dv, int index, bool bGenerateFromExpr)
	{
		m_nIndex = index;
		m_dv = dv;
		m_bGenerateFromExpr=bGenerateFromExpr;
		m_pVariable = null;
	}
	/// <summary>
	/// The name check is made on the parent value, not on the field. Afterwards m_dv refers to the
	/// field from GetFieldAt. The expression flag only chooses the variable category, and index 0
	/// is passed.
	/// </summary>
	public unsafe void GetFieldByIndexProc()
	{
		IDbgValue dv = m_dv;
		if(dv != null && dv.Name != null)
		{
			IDbgValue DbgValue=m_dv.GetFieldAt(m_nIndex);
			m_dv=DbgValue;
			if(m_bGenerateFromExpr)
			{
				m_pVariable = WrapDebugSession.pWrapDebugSession.GenerateVariable(DbgValue,  0, VariableCategory.VAR_CATEGORY_EXPR_EVALUATION, null);
			}
			else
			{
				m_pVariable = WrapDebugSession.pWrapDebugSession.GenerateVariable(DbgValue,  0, VariableCategory.VAR_CATEGORY_UNDEFINED, null);
			}
		}
	}
}

internal class CPBModifyValueThread {
	public IDbgValue m_dv;
	public unsafe Char * m_strNewValue;
	public int status;
	/// <summary>
	/// The new text is copied only when it is non-null. Otherwise m_strNewValue stays null.
	/// </summary>
	public unsafe CPBModifyValueThread(IDbgValue dv, Char* newValue)
	{
		m_dv = dv;
		m_strNewValue = null;
        if (newValue != null)
        {
            m_strNewValue = (char*)Marshal.AllocHGlobal(Module1.lstrlenW(newValue) * 2 + 2);
            Module1.lstrcpyW(m_strNewValue, (char*)newValue);
        }
	}
	
	/// <summary>
	/// status is left at 0 when the value is null or unnamed, so the caller cannot tell that case
	/// from a Modify call that returned 0.
	/// </summary>
	public unsafe void ModifyValueProc()
	{
		IDbgValue dv = m_dv;
		if(dv != null && dv.Name != null)
		{
			status = m_dv.Modify(new string(m_strNewValue));
		}
	}
}

internal class CPBFormatThread {
	public IDbgValue m_dv;
	public unsafe IPBX_Variable *m_variable;
	public unsafe Char * m_strFormat;
	public unsafe CPBFormatThread(IDbgValue dv, IPBX_Variable *variable)
	{
		m_dv = dv;
		m_variable = variable;
	}

	/// <summary>
	/// m_strFormat becomes a fresh StringToHGlobalUni copy of the format text, or stays unset when
	/// there is no value or no format.
	/// </summary>
	public unsafe void FormatProc()
	{
		if (m_dv != null && m_dv.Format != null)
		{
			m_strFormat = (char*)Marshal.StringToHGlobalUni(m_dv.Format);
		}
	}
}

internal class CPBSetNullThread {
	public IDbgValue m_dv;
	public int status;
	public CPBSetNullThread(IDbgValue dv)
	{
		m_dv = dv;
	}
	
	/// <summary>
	/// status stays 0 when the value is null or unnamed.
	/// </summary>
	public void SetNullProc()
	{
		IDbgValue dv = m_dv;
		if(dv != null && dv.Name != null)
		{
			status = m_dv.SetNull();
		}
	}
}

internal class CPBIsNullThread {
	public IDbgValue m_dv;
	public bool m_bIsNull;
	public CPBIsNullThread(IDbgValue dv)
	{
		m_dv = dv;
	}
	
	/// <summary>
	/// The flag keeps its default false, so a null or unnamed value reads as not null.
	/// </summary>
	public void IsNullProc()
	{
		IDbgValue dv = m_dv;
		if(dv != null && dv.Name != null)
		{
			m_bIsNull=m_dv.IsNull;
		}
	}
}

internal class CPBIsValidThread {
	public IDbgValue m_dv;
	public bool m_bIsValid;
	public CPBIsValidThread(IDbgValue dv)
	{
		m_dv = dv;
	}
	
	/// <summary>
	/// The flag keeps its default false, so a null or unnamed value reads as not valid.
	/// </summary>
	public void IsValidProc()
	{
		IDbgValue dv = m_dv;
		if(dv != null && dv.Name != null)
		{
			m_bIsValid=m_dv.IsValid;
		}
	}
}

internal class CPBElemAtThread {
	public IDbgValue m_dv;
	public int m_nIndex;
	public unsafe IPBX_Variable* m_pVariable;
	public bool           m_bGenerateFromExpr;
	public unsafe CPBElemAtThread(IDbgValue dv, int index, bool bGenerateFromExpr)
	{
		m_nIndex = index;
		m_dv = dv;
		m_pVariable = null;
		m_bGenerateFromExpr = bGenerateFromExpr;
	}
	
	/// <summary>
	/// Like the field lookup, this replaces m_dv with the element it finds. Unlike the field
	/// lookup, it passes m_nIndex to GenerateVariable instead of 0.
	/// </summary>
	public unsafe void ElemAtProc()
	{
		IDbgValue dv = m_dv;
		if(dv != null && dv.Name != null)
		{
			IDbgValue DbgValue=m_dv.GetElementAt(m_nIndex);
            m_dv=DbgValue;
			if(m_bGenerateFromExpr)
			{
				m_pVariable = WrapDebugSession.pWrapDebugSession.GenerateVariable(DbgValue,  m_nIndex, VariableCategory.VAR_CATEGORY_EXPR_EVALUATION, null);
			}
			else
			{
				m_pVariable = WrapDebugSession.pWrapDebugSession.GenerateVariable(DbgValue,  m_nIndex, VariableCategory.VAR_CATEGORY_UNDEFINED, null);
			}
		}
	}
}

internal class CPBNDebugGetGlobalVariableThread
{
	public unsafe IPBX_Variable* m_pVariable;
	protected int m_index;
	public CPBNDebugGetGlobalVariableThread(int index)
	{
		m_index = index;
	}

	/// <summary>
	/// Global-variable counterpart of the local lookup. m_pVariable stays null for a missing or
	/// unnamed value.
	/// </summary>
	public unsafe void GetGlobalVarProc()
	{
		IDbgValue dbgValue = WrapDebugSession.pWrapDebugSession.m_debuger.STAGetGlobalVariableAt(m_index);
		if(dbgValue != null && dbgValue.Name != null)
		{
			m_pVariable = WrapDebugSession.pWrapDebugSession.GenerateVariable(dbgValue,0,  VariableCategory.VAR_CATEGORY_GLOBAL, null);
		}
	}
}

internal class CPBNDebugGetAllGlobalVariableThread
{
	protected int m_nCount;
	public CPBNDebugGetAllGlobalVariableThread(int count)
	{
		m_nCount = count;
	}

	/// <summary>
	/// Stops at the first null or unnamed global, as the local and shared loops do.
	/// </summary>
	public unsafe void GetAllGlobalVarProc()
	{
		for(int i = 0; i < m_nCount; ++i)
		{
			IDbgValue dbgValue = WrapDebugSession.pWrapDebugSession.m_debuger.STAGetGlobalVariableAt(i);
			if(dbgValue == null || dbgValue.Name == null)
			{
				break;
			}
			WrapDebugSession.pWrapDebugSession.GenerateVariable(dbgValue, 0,  VariableCategory.VAR_CATEGORY_GLOBAL, null);
		}
	}
}

internal class CPBGetParentThread
{
	public unsafe IPBX_Variable* m_pVariable;
	public CPBGetParentThread()
	{
	}

	public unsafe void GetParentProc()
	{
		// The result is converted under the parent category only when it exists and has a name.
		IDbgValue dbgValue = WrapDebugSession.pWrapDebugSession.m_debuger.STAGetParent();
		if(dbgValue != null && dbgValue.Name != null)
		{
			m_pVariable = WrapDebugSession.pWrapDebugSession.GenerateVariable(dbgValue, 0,  VariableCategory.VAR_CATEGORY_PARENT, null);
		}
	}
}


internal class CPBGetThisThread
{
	public unsafe IPBX_Variable* m_pVariable;
	public CPBGetThisThread()
	{
	}

	public unsafe void GetThisProc()
	{
		// GetThis is called directly on the engine, and a result with a name becomes a variable in
		// the this category.
		IDbgValue dbgValue = WrapDebugSession.pWrapDebugSession.m_debuger.GetThis();
		if(dbgValue != null && dbgValue.Name != null)
		{
			m_pVariable = WrapDebugSession.pWrapDebugSession.GenerateVariable(dbgValue, 0,  VariableCategory.VAR_CATEGORY_THIS, null);
		}
	}
}

internal class CPBEvaluateExpressThread
{
	public unsafe IPBX_Variable* m_pVariable;
	public unsafe Char* m_strExp;
	public int m_varscope;
	/// <summary>
	/// The expression is copied only when it is non-null, so m_strExp may stay null.
	/// </summary>
	public unsafe CPBEvaluateExpressThread(Char* strExp, int varscope)
	{
        m_pVariable = null;
        m_strExp = null;
        if (strExp != null)
        {
            m_strExp = (char*)Marshal.AllocHGlobal(Module1.lstrlenW(strExp) * 2 + 2);
            Module1.lstrcpyW(m_strExp, (char*)strExp);
        }
		m_varscope = varscope;
	}

	public unsafe void EvaluateExpProc()
	{
		// The third EvaluateExpress argument is fixed at false. A result that is not an IDbgValue
		// becomes null through the as cast and leaves m_pVariable null. The copied expression
		// pointer is passed to GenerateVariable along with the value.
		IDbgValue dbgValue = WrapDebugSession.pWrapDebugSession.m_debuger.EvaluateExpress(new string(m_strExp), m_varscope, false) as IDbgValue;
		if (dbgValue != null)
		{
			m_pVariable = WrapDebugSession.pWrapDebugSession.GenerateVariable(dbgValue, 0, VariableCategory.VAR_CATEGORY_EXPR_EVALUATION, m_strExp);
		}
	}
}

internal class CPBRefreshVarThread
{
	public CPBRefreshVarThread()
	{
	}

	public void RefVarProc()
	{
		// Asks the engine to refresh its variables. Nothing is returned or recorded.
		WrapDebugSession.pWrapDebugSession.m_debuger.RefreshVariables();
	}
}

internal class GetFrameThread
{
	public IDbgFrame ret;
	public unsafe Char* strSource;
	public unsafe Char* strFunction;
	public Int32 line;
	public bool managed;
	public int m_index;
	public unsafe GetFrameThread(int index)
	{
		m_index = index;
		strSource = null;
		strFunction = null;
	}
	
	/// <summary>
	/// ret is set even when the engine returns no frame. In that case every other output stays at
	/// its default.
	/// </summary>
	public unsafe void GetFrameProc()
	{
		IDbgFrame s = WrapDebugSession.pWrapDebugSession.m_debuger.GetStackFrameAt(m_index);
		ret = s;
		if(null != s)
		{
			string functname;
			// A frame without a source position fills strFunction only when it is managed and has
			// a name. Then line is set to -1 and managed to false, even though the frame is
			// managed. Otherwise strFunction, line and managed are left unset.
			if (s.NoSourcePosition())
			{
				functname=null;
				if(ret.IsManaged)
				{
					functname=ret.GetFunctionName();
				}
				if (functname!=null)
				{

					// The buffer is length*2+2 bytes, for example 10 bytes for a 4-character name.
					// It is filled from a temporary StringToHGlobalUni copy that is freed right
					// after.
					IntPtr sStr=Marshal.AllocHGlobal(functname.Length*2+2);
					strFunction = (Char*)sStr;
					IntPtr intptrFunction=IntPtr.Zero;
					intptrFunction = Marshal.StringToHGlobalUni(functname);
					if(intptrFunction!=IntPtr.Zero)
					{
						Module1.lstrcpyW(strFunction, (Char*)intptrFunction);
						Marshal.FreeHGlobal(intptrFunction);
					}
					line=-1;
					managed=false;
				}
			}
			else
			{
				// A frame with a source position has its source copied the same way, and its line
				// and managed flag are read from it.
				string strCross;
				strCross=ret.GetSource();
				IntPtr sStr=Marshal.AllocHGlobal(strCross.Length*2+2);
				strSource = (Char*)sStr;

				IntPtr pStrInter=IntPtr.Zero;
				pStrInter = Marshal.StringToHGlobalUni(strCross);
				if(pStrInter!=IntPtr.Zero)
				{
					Module1.lstrcpyW(strSource, (Char*)pStrInter);
					Marshal.FreeHGlobal(pStrInter);
				}
				line=ret.GetLine();
				managed=ret.IsManaged;
			}
		}
	}
}

internal class SetFrameThread
{
	public IDbgFrame ret;
	public unsafe Char* strSource;
	public Int32 line;
	public bool managed;
	public int m_index;
	public unsafe SetFrameThread(int index)
	{
		m_index = index;
		strSource = null;
	}
	
	public unsafe void SetFrameProc()
	{
		// Makes frame m_index the active one. When that frame has a source position, its source,
		// line and managed flag are copied as in GetFrameProc.
		IDbgFrame s = WrapDebugSession.pWrapDebugSession.m_debuger.SetActiveStackFrame(m_index);
		ret = s;
		if (! s.NoSourcePosition())
		{
			string strlvalue;
			strlvalue=ret.GetSource();
			IntPtr sStr=Marshal.AllocHGlobal(strlvalue.Length*2+2);
			strSource = (Char*)sStr;
			IntPtr intStr=IntPtr.Zero;
			intStr = Marshal.StringToHGlobalUni(strlvalue);
			if(intStr!=IntPtr.Zero)
			{
				Module1.lstrcpyW(strSource, (Char*)intStr);
				Marshal.FreeHGlobal(intStr);
			}
			line=ret.GetLine();
			managed=ret.IsManaged;
		}
	}
}

internal class GetSourceThread
{
	public string m_source;
	public Int32 m_nLine;
	public Int32 m_nOriginalline;
	public unsafe Char* strSource;
	public Int32 line;
	public Int32 originalline;
	/// <summary>
	/// Source, line and original line are read from the breakpoint at construction, so
	/// GetSourceProc does not see later changes to it.
	/// </summary>
	public unsafe GetSourceThread(IDbgBreakpoint bp)
	{
		m_source = bp.GetSource();
		m_nLine=bp.GetLine();
		m_nOriginalline=bp.GetOriginalLine();
		strSource = null;
	}
	/// <summary>
	/// This form sets no original line, so originalline comes out as 0.
	/// </summary>
	public unsafe GetSourceThread(string source, int line)
	{
		m_source = source;
		m_nLine = line;
		strSource = null;
	}
	
	/// <summary>
	/// Nothing is written when the source is null. strSource then stays null, and line and
	/// originalline keep their defaults.
	/// </summary>
	public unsafe void GetSourceProc()
	{
		string strlvalue;

		if(m_source!=null)
		{	
		 strlvalue=m_source;
			IntPtr sStr=Marshal.AllocHGlobal(strlvalue.Length*2+2);
			strSource = (Char*)sStr;
			IntPtr intStr=IntPtr.Zero;
	 		intStr = Marshal.StringToHGlobalUni(strlvalue);
	 		if(intStr!=IntPtr.Zero)
	 		{
				Module1.lstrcpyW(strSource, (Char*)intStr);
				Marshal.FreeHGlobal(intStr);
	 		}
			
		
			line = m_nLine;
			originalline=m_nOriginalline;
		}
	}
}



internal class AddNewBPThread
{
	public IDbgBreakpoint m_bp;
	public unsafe CRoutineBreakpoint* m_pBreakpoint;
	/// <summary>
	/// Holds a breakpoint and an empty native breakpoint pointer for the caller to fill in. The
	/// class has no method of its own.
	/// </summary>
	public unsafe AddNewBPThread(IDbgBreakpoint bp)
	{
		m_bp = bp;
		m_pBreakpoint = null;
	}
}




internal class AddBPThread
{
	public unsafe Char* m_strSource;
	public Int32 m_nLine;
	public unsafe CRoutineBreakpoint* m_pBreakpoint;
	public unsafe IPBX_DebugSession* m_pDebugSession;
	/// <summary>
	/// The source pointer is stored as given rather than copied, so the caller's buffer must stay
	/// valid until AddBPProc runs. The session pointer is only stored.
	/// </summary>
	public unsafe AddBPThread(IPBX_DebugSession* pDebugSession,Char* strSource, int nLine)
	{
		m_strSource = strSource;
		m_nLine = nLine;
		m_pDebugSession = pDebugSession;
	}
	
	/// <summary>
	/// Only the engine breakpoint is set. m_pBreakpoint is not touched.
	/// </summary>
	public unsafe void AddBPProc()
	{
		WrapDebugSession.pWrapDebugSession.m_debuger.SetBreakPoint(
				new string(m_strSource), 
				m_nLine);
	}
}


internal class AddProgBPThread
{
	public string m_strSource;
	public Int32 m_nLine;
	public unsafe CProgramBreak* m_pBreakpoint;
	/// <summary>
	/// Holds the source and line for a program breakpoint, and leaves the native pointer null for
	/// the caller.
	/// </summary>
	public unsafe AddProgBPThread(string source, int line)
	{
		m_strSource = source;
		m_nLine = line;
		m_pBreakpoint = null;
	}
}




internal class RemoveBPThread
{
	public unsafe CRoutineBreakpoint* m_pBreakpoint;
	public unsafe RemoveBPThread(CRoutineBreakpoint* pBreakpoint)
	{
		m_pBreakpoint = pBreakpoint;
	}

	/// <summary>
	/// Removal uses the source and line held in the native record. The record is marked STDOWN only
	/// after RemoveBreakPoint returns, so a throwing removal leaves its state unchanged.
	/// </summary>
	public unsafe void RemoveBPProc()
	{
		WrapDebugSession.pWrapDebugSession.m_debuger.RemoveBreakPoint(new string(m_pBreakpoint->source), m_pBreakpoint->line);
		m_pBreakpoint->state = BreakpointState.STDOWN;
	}
}

internal class GetBPThread
{
	public unsafe Char* m_strSource;
	public Int32 m_nLine;
	public IDbgBreakpoint m_bp;
	/// <summary>
	/// The source pointer is stored without copying, as in AddBPThread.
	/// </summary>
	public unsafe GetBPThread(Char* source, int line)
	{
		m_strSource = source;
		m_nLine =line;
		m_bp = null;
	}
	
	/// <summary>
	/// Any exception from the lookup becomes a null m_bp, so null covers a failed lookup as well as
	/// any null that GetBreakPoint returns.
	/// </summary>
	public unsafe void GetBPProc()
	{
		try
		{
			m_bp=WrapDebugSession.pWrapDebugSession.m_debuger.GetBreakPoint(
					new string(m_strSource), 
					m_nLine);
		
		}
		catch (Exception)
		{
			m_bp = null;
		}
	}
}

internal class SetBPEnableThread
{
	public bool m_bEnable;
	public IDbgBreakpoint m_bp;
	public SetBPEnableThread(IDbgBreakpoint bp, bool e)
	{
		m_bEnable = e;
		m_bp = bp;
	}
	
	/// <summary>
	/// Writes the flag straight to the breakpoint's Enabled property, so m_bp must be non-null.
	/// </summary>
	public void SetBPEnableProc()
	{
		m_bp.Enabled=m_bEnable;
	}
}

internal class CPBGetExceptionInfoThread
{
	public string m_type;
	public string m_text;
	public unsafe char* m_strType;
	public unsafe char* m_strText;
	public bool m_bFirstChance;
	/// <summary>
	/// Keeps the exception type and text as managed strings, with both native pointers starting
	/// null. The first-chance flag is stored as given.
	/// </summary>
	public unsafe CPBGetExceptionInfoThread(string type, string text, bool bIsFirstChance)
	{
		m_type = type;
		m_text = text;
		m_bFirstChance = bIsFirstChance;
		m_strType = null;
		m_strText = null;
	}
	
	
}
