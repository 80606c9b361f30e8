/*
 * Bridges a native IDE debugger, which works through raw pointer interfaces, and a managed debug
 * engine created in application domains of its own. Most requests from the IDE start a fresh MTA
 * background thread, join it at once, and read the result from the worker object's fields, so the
 * caller blocks until the engine answers. Native variable, breakpoint and stack-frame objects are
 * built here and paired with engine objects in ArrayList caches, which later calls search from
 * either side. Engine events come back through the Notify methods, which map engine breakpoints to
 * native ones and call the IDE.
 */
using System;
using Sybase.EvmeLin.DbgControls;
using System.Runtime.InteropServices;

/// <summary>
/// Deriving from MarshalByRefObject makes references handed to other application domains act as
/// proxies to this one instance rather than as copies.
/// </summary>
public class WrapDebugSession : MarshalByRefObject
{
    /// <summary>
    /// Proxy to the engine in m_pAppdm, set by InitializeDomain. Start, Attach, AddBreakpoint and
    /// EnableCatchException return -1 or null while it is null; the other engine calls expect it to
    /// be set.
    /// </summary>
    public IDotNetDebugInterface m_debuger;
    /// <summary>
    /// Engine proxy in the lite domain, used here only by EnumProcesses and dropped by
    /// ReleaseLiteDomain.
    /// </summary>
    public IDotNetDebugInterface m_litedebuger;
    public AppDomain m_pAppdm;
    public AppDomain m_pLiteAppdm;
    /// <summary>
    /// Cleared by Stop and DebuggeeExitEvent; ReleaseDomain unloads the main domain only while this
    /// is false.
    /// </summary>
    public bool m_bInDebuging;
    /// <summary>
    /// Both Attach overloads return whatever this holds once their worker thread has been joined.
    /// </summary>
    public int m_ret;
    /// <summary>
    /// Native side of the breakpoint last hit, set by NotifyUIBreakpointEvent; it is null when that
    /// engine breakpoint could not be mapped.
    /// </summary>
    public unsafe IPBX_RoutineBreakpoint* m_pCurrBP;
    public unsafe CStackFrame* m_pTopStack;
    /// <summary>
    /// Native session stored by Start and Attach and passed into stack frames built by
    /// SetActiveStackFrame.
    /// </summary>
    public unsafe IPBX_DebugSession* m_pSession;
    /// <summary>
    /// CMappingBP pairs of a native breakpoint and its engine breakpoint, the engine side null
    /// until mapped. It survives InitDebugSession and is emptied by Release.
    /// </summary>
    public System.Collections.ArrayList m_bps;
    /// <summary>
    /// Mappings for values whose own scope and passed scope are both undefined. InitDebugSession
    /// creates it, InitCache does not, and only ReleaseOBJCache empties it.
    /// </summary>
    public System.Collections.ArrayList m_objvars;
    /// <summary>
    /// CStackWrap entries for every native stack frame built, searched by FindNativeStackFrame so a
    /// frame at the same source, line and kind is reused.
    /// </summary>
    public System.Collections.ArrayList m_stacks;
    /// <summary>
    /// Native IDE callback target for the Notify methods; each of them skips the call while this is
    /// null.
    /// </summary>
    public unsafe IPB_Debugger* m_pUIDebugger;
    /// <summary>
    /// One-entry cache of the last mapping matched, consulted first by the value operations such as
    /// Modify and Format. Each hit in either FindMappingOBJVAR overload sets it; ReleaseCache and
    /// ReleaseOBJCache clear it.
    /// </summary>
    public CMappingOBJVAR m_pCurrOBJVAR;
    /// <summary>
    /// Per-scope CMappingOBJVAR caches filled by GenerateVariable; each is searched by
    /// FindMappingOBJVAR and cleared before its scope is fetched again.
    /// </summary>
    public System.Collections.ArrayList m_locals;
    public System.Collections.ArrayList m_globes;
    public System.Collections.ArrayList m_shared;
    public System.Collections.ArrayList m_parent;
    public System.Collections.ArrayList m_this;
    /// <summary>
    /// Mappings for variables built during expression evaluation, kept apart so they are searched
    /// only for that scope and dropped by each QueryExpression.
    /// </summary>
    public System.Collections.ArrayList m_express;
    /// <summary>
    /// Set by NotifyUIExceptionEvent even when no IDE callback is present.
    /// </summary>
    public bool m_bInExceptionThrow;
    public int m_nActiveFrameForException;

    /// <summary>
    /// Returning null gives this remoted object an infinite lease, so the remoting lifetime service
    /// never disconnects it.
    /// </summary>
    public override Object InitializeLifetimeService()
    {
        return null;
    }

    /// <summary>
    /// Unloads the engine domain with up to 10 attempts, waiting one second before each. For
    /// example, three CannotUnloadAppDomainException throws followed by a success take about four
    /// seconds.
    /// </summary>
    public void ReleaseDomain()
    {
        // Does nothing when no domain exists or the session is still marked as debugging.
        if ((m_pAppdm != null) && !m_bInDebuging)
        {
            int defendError = 0;
            bool needRetry;
            do
            {
                try
                {
                    System.Threading.Thread.Sleep(1000);
                    AppDomain.Unload(m_pAppdm);
                    break;
                }
                catch (System.Threading.ThreadAbortException e)
                {
                    needRetry = true;
                    defendError++;
                }
                catch (CannotUnloadAppDomainException e)
                {
                    needRetry = true;
                    defendError++;
                }
            }
            while (needRetry && defendError < 10);
            // Cleared even after ten failures, so a later ReleaseDomain will not try that domain
            // again.
            m_pAppdm = null;
            m_bInDebuging = false;
        }
    }

    /// <summary>
    /// Unloads the lite domain with the same ten-attempt limit as ReleaseDomain. It waits one
    /// second only after a CannotUnloadAppDomainException, so the first attempt runs at once.
    /// </summary>
    public void ReleaseLiteDomain()
    {
        int defendError = 0;
        bool needRetry;
        do
        {
            try
            {
                AppDomain.Unload(m_pLiteAppdm);
                break;
            }
            catch (System.Threading.ThreadAbortException e)
            {
                needRetry = true;
                defendError++;
            }
            catch (CannotUnloadAppDomainException e)
            {
                needRetry = true;
                defendError++;
                System.Threading.Thread.Sleep(1000);
            }
        }
        while (needRetry && defendError < 10);
        // The domain and its engine proxy are dropped together, so EnumProcesses needs
        // InitializeLiteDomain again afterwards.
        m_pLiteAppdm = null;
        m_litedebuger = null;
    }

    /// <summary>
    /// Builds or reuses the native variable for an engine value and records the pairing in the
    /// cache for its scope. dv supplies the type name, name and format; a non-null express replaces
    /// the name. Returns null for a null value, for an unnamed value that is not ST_PBX, for
    /// dynamic or unlisted categories, and when the name comes out empty. scope chooses the cache
    /// when the value's own scope is undefined.
    /// </summary>
    unsafe public IPBX_Variable* GenerateVariable(IDbgValue dv, int index, int scope, char* express)
    {
        IPBX_Variable* api_var = null;
        char* nativeType = null;
        var hGlobalType = IntPtr.Zero;
        char* nativeName = null;
        var hGlobalName = IntPtr.Zero;
        char* nativeFormat = null;
        var hGlobalFormat = IntPtr.Zero;

        if (dv == null)
        {
            return null;
        }

        // A nameless value is accepted only when it is ST_PBX; the VC_SIMPLE case below makes the
        // same exception for an empty name.
        if ((dv.Name == null) && (dv.SymType != SimpType.ST_PBX))
        {
            return null;
        }

        // An existing mapping for the same value object, in the caches searched for this scope,
        // wins, so a value asked for twice yields the same native pointer. This lookup also sets
        // m_pCurrOBJVAR.
        api_var = FindMappingOBJVAR(dv, scope);
        if (api_var != null)
        {
            return api_var;
        }

        var sTypeName = dv.IsPBXTypeNull() ? null : dv.GetPBXTypeName();
        if (sTypeName != null)
        {
            // Each AllocHGlobal copy allocates length*2+2 bytes, two per UTF-16 unit plus a
            // terminator: a 6-character type name takes 14 bytes. The temporary string from
            // StringToHGlobalUni is copied and then freed at once.
            nativeType = (char*)Marshal.AllocHGlobal(sTypeName.Length * 2 + 2);
            hGlobalType = Marshal.StringToHGlobalUni(sTypeName);
            if (hGlobalType != IntPtr.Zero)
            {
                Module1.lstrcpyW(nativeType, (char*)hGlobalType);
                Marshal.FreeHGlobal(hGlobalType);
            }
        }

        nativeName = null;
        // With express set, the name buffer comes from new rather than AllocHGlobal and is copied
        // from the caller's string. Every free path below therefore uses delete for the name
        // exactly when express is non-null.
        if (express != null)
        {
            int nameLen = Module1.lstrlenW(express);
            nativeName = (char*)Module1.@new((UInt32)(((uint)(nameLen * 2 + 2) <= int.MaxValue) ? ((nameLen * 2 + 2) << 1) : -1));
            Module1.lstrcpyW(nativeName, express);
        }
        else
        {
            var sName = dv.Name;
            if (sName != null)
            {
                nativeName = (char*)Marshal.AllocHGlobal(sName.Length * 2 + 2);
                hGlobalName = Marshal.StringToHGlobalUni(sName);
                if (hGlobalName != IntPtr.Zero)
                {
                    Module1.lstrcpyW(nativeName, (char*)hGlobalName);
                    Marshal.FreeHGlobal(hGlobalName);
                }
            }
        }
        nativeFormat = null;
        var sFormat = dv.Format;
        if (sFormat != null)
        {
            nativeFormat = (char*)Marshal.AllocHGlobal(sFormat.Length * 2 + 2);
            hGlobalFormat = Marshal.StringToHGlobalUni(sFormat);
            if (hGlobalFormat != IntPtr.Zero)
            {
                Module1.lstrcpyW(nativeFormat, (char*)hGlobalFormat);
                Marshal.FreeHGlobal(hGlobalFormat);
            }
        }
        // Each branch allocates its native object with new at a fixed size and constructs it. If
        // construction throws, the branch deletes the raw block and rethrows. In every branch the
        // string buffers are freed right after construction.
        switch (dv.Category)
        {
            case SybVarCat.VC_SIMPLE:
                // An empty name ends the case with api_var still null, except for ST_PBX values,
                // which may be unnamed.
                if ((Module1.lstrlenW(nativeName) == 0) && (dv.SymType != SimpType.ST_PBX))
                {
                    FreeNativeStrings(nativeName, nativeFormat, nativeType, express);
                    break;
                }
                var pVariable = (CSimpleVariable*)Module1.@new(32u);
                CSimpleVariable* pVariablePtr;
                try
                {
                    if (pVariable != null)
                    {
                        // Simple variables take their scope from dv.Scope and carry the modifiable
                        // and constant flags. The other kinds instead get a flag that tells
                        // whether they were built during expression evaluation.
                        pVariablePtr = Module1.ConstructSimpleVariable(pVariable, nativeName, nativeFormat, nativeType, dv.SymType, dv.Scope, dv.CanBeModified(), dv.IsConstant());
                    }
                    else
                    {
                        pVariablePtr = null;
                    }
                }
                catch
                {
                    Module1.delete(pVariable);
                    throw;
                }

                api_var = (IPBX_Variable*)pVariablePtr;
                if (express != null)
                {
                    Module1.delete(nativeName);
                }
                else
                {
                    var ptrToFree = new IntPtr(nativeName);
                    Marshal.FreeHGlobal(ptrToFree);
                }
                if (nativeFormat != null)
                {
                    var ptrToFree = new IntPtr(nativeFormat);
                    Marshal.FreeHGlobal(ptrToFree);
                }
                if (nativeType != null)
                {
                    var ptrToFree = new IntPtr(nativeType);
                    Marshal.FreeHGlobal(ptrToFree);
                }
                else
                {
                }
                break;

            case SybVarCat.VC_OBJECT:
                if (Module1.lstrlenW(nativeName) == 0)
                {
                    FreeNativeStrings(nativeName, nativeFormat, nativeType, express);
                    break;
                }
                int fieldCount = dv.FieldCount;
                var pObjectVariable = (CObjectVariable*)Module1.@new(24u);
                CObjectVariable* pObjectVariablePtr;
                try
                {
                    if (pObjectVariable != null)
                    {
                        pObjectVariablePtr = Module1.ConstructObjectVariable(pObjectVariable, nativeName, nativeFormat, nativeType, fieldCount, scope == VariableCategory.VAR_CATEGORY_EXPR_EVALUATION);
                    }
                    else
                    {
                        pObjectVariablePtr = null;
                    }

                }
                catch
                {
                    Module1.delete(pObjectVariable);
                    throw;
                }

                api_var = (IPBX_Variable*)pObjectVariablePtr;
                if (express != null)
                {
                    Module1.delete(nativeName);
                }
                else
                {
                    var ptrToFree = new IntPtr(nativeName);
                    Marshal.FreeHGlobal(ptrToFree);
                }
                if (nativeFormat != null)
                {
                    var ptrToFree = new IntPtr(nativeFormat);
                    Marshal.FreeHGlobal(ptrToFree);
                }
                if (nativeType != null)
                {
                    var ptrToFree = new IntPtr(nativeType);
                    Marshal.FreeHGlobal(ptrToFree);
                }
                else
                {
                }
                break;

            case SybVarCat.VC_ARRAY:
                if (Module1.lstrlenW(nativeName) == 0)
                {
                    FreeNativeStrings(nativeName, nativeFormat, nativeType, express);
                    break;
                }
                var pArrayVariable = (CArrayVariable*)Module1.@new(32u);
                CArrayVariable* pArrayVariablePtr;
                try
                {
                    if (pArrayVariable != null)
                    {
                        // Arrays also carry element count, rank and symbol type. GetBound later
                        // reaches this engine value through the mapping recorded below.
                        pArrayVariablePtr = Module1.ConstructArrayVariable(pArrayVariable, nativeName, nativeFormat, nativeType, dv.ElementCount, dv.Rank, dv.SymType, scope == VariableCategory.VAR_CATEGORY_EXPR_EVALUATION);
                    }
                    else
                    {
                        pArrayVariablePtr = null;
                    }

                }
                catch
                {
                    Module1.delete(pArrayVariable);
                    throw;
                }


                api_var = (IPBX_Variable*)pArrayVariablePtr;
                if (express != null)
                {
                    Module1.delete(nativeName);
                }
                else
                {
                    var ptrToFree = new IntPtr(nativeName);
                    Marshal.FreeHGlobal(ptrToFree);
                }
                if (nativeFormat != null)
                {
                    var ptrToFree = new IntPtr(nativeFormat);
                    Marshal.FreeHGlobal(ptrToFree);
                }
                if (nativeType != null)
                {
                    var ptrToFree = new IntPtr(nativeType);
                    Marshal.FreeHGlobal(ptrToFree);
                }
                else
                {
                }
                break;

            // Dynamic values and any category not listed produce no native variable: only the
            // strings are freed, and null is returned.
            case SybVarCat.VC_DYNAMIC:
            default:
                FreeNativeStrings(nativeName, nativeFormat, nativeType, express);
                break;

            case SybVarCat.VC_SHARED:
                if (Module1.lstrlenW(nativeName) == 0)
                {
                    FreeNativeStrings(nativeName, nativeFormat, nativeType, express);
                    break;
                }
                int sharedFieldCount = dv.FieldCount;
                var pSharedHeader = (CSharedHeader*)Module1.@new(20u);
                CSharedHeader* pSharedHeaderPtr;
                try
                {
                    if (pSharedHeader != null)
                    {
                        // The shared header is built without a format string; nativeFormat is
                        // still freed after it.
                        pSharedHeaderPtr = Module1.ConstructSharedHeader(pSharedHeader, nativeName, nativeType, sharedFieldCount, scope == VariableCategory.VAR_CATEGORY_EXPR_EVALUATION);
                    }
                    else
                    {
                        pSharedHeaderPtr = null;
                    }

                }
                catch
                {
                    Module1.delete(pSharedHeader);
                    throw;
                }


                api_var = (IPBX_Variable*)pSharedHeaderPtr;
                if (express != null)
                {
                    Module1.delete(nativeName);
                }
                else
                {
                    var ptrToFree = new IntPtr(nativeName);
                    Marshal.FreeHGlobal(ptrToFree);
                }
                if (nativeFormat != null)
                {
                    var ptrToFree = new IntPtr(nativeFormat);
                    Marshal.FreeHGlobal(ptrToFree);
                }
                if (nativeType != null)
                {
                    var ptrToFree = new IntPtr(nativeType);
                    Marshal.FreeHGlobal(ptrToFree);
                }
                break;
        }
        // Only a built variable is recorded. iScope is the value's own scope, or the passed scope
        // when that is undefined. A value with undefined scope requested with VAR_CATEGORY_LOCAL
        // lands in m_locals; with both undefined it lands in m_objvars.
        if (api_var != null)
        {
            var mapping = new CMappingOBJVAR();
            mapping.pParent = api_var;
            mapping.dv = dv;
            int iScope = dv.Scope;
            if (iScope == VariableCategory.VAR_CATEGORY_UNDEFINED)
            {
                iScope = scope;
            }
            // Expression evaluation overrides the scope, so every variable built there goes to
            // m_express, where only expression-scope searches look.
            if (scope != VariableCategory.VAR_CATEGORY_EXPR_EVALUATION)
            {
                // A scope outside these six cases leaves the variable unrecorded, so neither
                // FindMappingOBJVAR overload can find it later.
                switch (iScope)
                {
                    case VariableCategory.VAR_CATEGORY_GLOBAL:
                        // Globe
                        m_globes.Add(mapping);
                        break;

                    case VariableCategory.VAR_CATEGORY_LOCAL:
                        // Local
                        m_locals.Add(mapping);
                        break;

                    case VariableCategory.VAR_CATEGORY_SHARED:
                        //Shared
                        m_shared.Add(mapping);
                        break;

                    case VariableCategory.VAR_CATEGORY_PARENT:
                        // Parent
                        m_parent.Add(mapping);
                        break;

                    case VariableCategory.VAR_CATEGORY_THIS:
                        //this
                        m_this.Add(mapping);
                        break;

                    case VariableCategory.VAR_CATEGORY_UNDEFINED:
                        // a field or element: mapped with the object variables
                        m_objvars.Add(mapping);
                        break;
                }
            }
            else
            {
                m_express.Add(mapping);
            }
        }
        return api_var;
    }

    /// <summary>
    /// Frees the three string buffers on paths that build no variable, matching each buffer to its
    /// allocator. The name is freed with delete when express was given and with FreeHGlobal
    /// otherwise; format and type are always freed with FreeHGlobal. Null buffers are skipped,
    /// except the name in the express case, which goes to delete as it is.
    /// </summary>
    unsafe private static void FreeNativeStrings(char* nativeName, char* nativeFormat, char* nativeType, char* express)
    {
        if (express != null)
        {
            Module1.delete(nativeName);
        }
        else if (nativeName != null)
        {
            Marshal.FreeHGlobal(new IntPtr(nativeName));
        }
        if (nativeFormat != null)
        {
            Marshal.FreeHGlobal(new IntPtr(nativeFormat));
        }
        if (nativeType != null)
        {
            Marshal.FreeHGlobal(new IntPtr(nativeType));
        }
    }

    /// <summary>
    /// Asks the engine for the breakpoint at a source and line and returns what the worker stored
    /// in m_bp.
    /// </summary>
    unsafe public IDbgBreakpoint GetBreakPoint(char* source, int line)
    {
        var getBPThread = new GetBPThread(source, line);
        var thread = new System.Threading.Thread(getBPThread.GetBPProc);

        // The worker runs on its own MTA background thread, and Join blocks the caller until it
        // ends, so the worker's result field is complete when read. Most engine calls below follow
        // the same pattern.
        thread.SetApartmentState(System.Threading.ApartmentState.MTA);
        thread.IsBackground = true;
        thread.Start();
        thread.Join();
        return getBPThread.m_bp;
    }

    /// <summary>
    /// Creates the six scope caches but not m_objvars, m_bps or m_stacks. This must run before any
    /// variable lookup, because FindMappingOBJVAR enumerates m_locals directly.
    /// </summary>
    public void InitCache()
    {
        m_locals = new System.Collections.ArrayList();
        m_globes = new System.Collections.ArrayList();
        m_shared = new System.Collections.ArrayList();
        m_parent = new System.Collections.ArrayList();
        m_this = new System.Collections.ArrayList();
        m_express = new System.Collections.ArrayList();
    }

    /// <summary>
    /// Empties the six scope caches and forgets the last match; emptying m_objvars is left to
    /// ReleaseOBJCache.
    /// </summary>
    public void ReleaseCache()
    {
        ReleaseLocalCache();
        ReleaseGlobeCache();
        ReleaseSharedCache();
        ReleaseParentCache();
        ReleaseThisCache();
        ReleaseExpressCache();
        m_pCurrOBJVAR = null;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public bool ReleaseOBJCache()
    {
        var b = m_objvars;
        if (b == null)
        {
            return true;
        }
        m_pCurrOBJVAR = null;
        b.Clear();
        return true;
    }

    // Step into the current statement.
    public int StepIn()
    {
        // Calls the engine on the caller's thread and turns any exception into -1, success into 0.
        // StepOut and StepOver follow the same pattern.
        try
        {
            m_debuger.STAStepInto();
        }
        catch (Exception e)
        {
            return -1;
        }
        return 0;
    }

    // Step out of the current stack frame.
    public int StepOut()
    {
        try
        {
            m_debuger.STAStepOut();
        }
        catch (Exception e)
        {
            return -1;
        }
        return 0;
    }


    // Step to next statement in either the current stack frame or parent stack
    // frame.
    public int StepOver()
    {
        try
        {
            m_debuger.STAStepOver();
        }
        catch (Exception e)
        {
            return -1;
        }
        return 0;
    }

    // Return the index of the current stack frame.
    public int GetActiveStackFrameIndex()
    {
        // Asks the engine directly on the caller's thread; exceptions are not caught here.
        return m_debuger.STAGetActiveStackFrameIndex();
    }


    /// <summary>
    /// Starts the debuggee through the init worker, then prepares the lists and caches. Returns -1
    /// without starting anything when target or app is null; otherwise it returns the worker's
    /// status.
    /// </summary>
    unsafe public int InitDebugSession(char* target, char* app, char* workingdir, char* arguments)
    {
        if ((target == null) || (app == null))
        {
            return -1;
        }
        var initThread = new CPBNDebugInitThread(target, app, workingdir, arguments);
        var thread = new System.Threading.Thread(initThread.InitProc);
        thread.SetApartmentState(System.Threading.ApartmentState.MTA);
        thread.IsBackground = true;
        thread.Start();
        thread.Join();
        // m_bps is kept when it already exists, so breakpoints added before the session started
        // stay mapped.
        if (m_bps == null)
        {
            m_bps = new System.Collections.ArrayList();
        }
        // The old object-variable and stack-frame lists are replaced rather than cleared, so their
        // entries can no longer be searched.
        m_objvars = new System.Collections.ArrayList();
        m_stacks = new System.Collections.ArrayList();
        InitCache();
        return initThread.m_status;
    }


    /// <summary>
    /// Returns the native breakpoint for a source and line. A new one is created only when none
    /// exists there or the newest found has state STDOWN. The new breakpoint enters m_bps with no
    /// engine side, and AddBreakPointMap or MapNativeBreakpoint completes the pairing later.
    /// Returns null when no engine is loaded.
    /// </summary>
    unsafe public IPBX_Breakpoint* AddBreakpoint(IPBX_DebugSession* pDebugSession, char* source, int line)
    {
        if (m_debuger == null)
        {
            return null;
        }
        if (m_bps == null)
        {
            m_bps = new System.Collections.ArrayList();
        }
        var natibk = (IPBX_Breakpoint*)FindNativedBreakpoint(source, line);
        // NotifyBreakpointStatus writes the state checked here, so a breakpoint the engine
        // reported as STDOWN is replaced by a fresh one rather than returned.
        if ((natibk != null) && (((CRoutineBreakpoint*)natibk)->state != BreakpointState.STDOWN))
        {
            return natibk;
        }
        // A construction failure deletes this 40-byte block and rethrows, before anything is
        // recorded in m_bps.
        var pBreakpoint = (CRoutineBreakpoint*)Module1.@new(40u);
        CRoutineBreakpoint* pBreakpointPtr;
        try
        {
            if (pBreakpoint != null)
            {
                pBreakpointPtr = Module1.ConstructRoutineBreakpoint(pBreakpoint, pDebugSession, source, line, false);
            }
            else
            {
                pBreakpointPtr = null;
            }
        }
        catch
        {
            Module1.delete(pBreakpoint);
            throw;
        }
        var pMapping = new CMappingBP();
        pMapping.m_pNativeBP = pBreakpointPtr;
        pMapping.m_pManagedBP = null;
        m_bps.Add((Object)pMapping);
        // The mapping is stored before the add worker runs, so any lookup of this source and line
        // from then on finds the new native breakpoint.
        var addBPThread = new AddBPThread(pDebugSession, source, line);
        var thread = new System.Threading.Thread(addBPThread.AddBPProc);
        thread.SetApartmentState(System.Threading.ApartmentState.MTA);
        thread.IsBackground = true;
        thread.Start();
        thread.Join();
        return (IPBX_Breakpoint*)pBreakpointPtr;
    }

    /// <summary>
    /// This method and SetIntervalBreakPoint copy the native strings into managed ones and call the
    /// engine on the caller's thread, returning its result as is.
    /// </summary>
    unsafe public int SetConditionBreakpoint(char* source, int line, char* expression)
    {
        return m_debuger.SetConditionBreakPoint(new string(source), line, new string(expression));
    }

    unsafe public int SetIntervalBreakPoint(char* source, int line, int interval)
    {
        return m_debuger.SetIntervalBreakPoint(new string(source), line, interval);
    }

    /// <summary>
    /// Stores the native session for later stack frames, then starts the debuggee. Returns -1, with
    /// no side effects, when no engine has been created.
    /// </summary>
    unsafe public int Start(char* target, char* app, char* workingdir, char* arguments, IPBX_DebugSession* pSession)
    {
        if (m_debuger == null)
        {
            return -1;
        }
        m_pSession = pSession;
        return InitDebugSession(target, app, workingdir, arguments);
    }


    // Stop debugging
    public int Stop()
    {
        // Stops the session on a worker thread and clears the debugging flag whatever status comes
        // back, which lets ReleaseDomain unload afterwards.
        var stopThread = new CPBNDebugStopThread();
        var thread = new System.Threading.Thread(stopThread.StopProc);

        thread.SetApartmentState(System.Threading.ApartmentState.MTA);
        thread.IsBackground = true;
        thread.Start();
        thread.Join();
        m_bInDebuging = false;
        return stopThread.m_status;
    }

    /// <summary>
    /// Continue and SetNextStatement call the engine on the caller's thread and pass its result
    /// through unchanged.
    /// </summary>
    public int Continue()
    {
        return m_debuger.STAContinue();
    }

    public int SetNextStatement(int line)
    {
        return m_debuger.STASetNextStatement(line);
    }

    /// <summary>
    /// Runs to a line in the source of the active stack frame. That frame's source is read first,
    /// and when it is null the run is skipped and -1 is returned.
    /// </summary>
    unsafe public int RunToCursor(int line)
    {
        // 1.get the file and the line of the "next executable line" of the parent frame
        var frameThread = new GetFrameThread(m_debuger.STAGetActiveStackFrameIndex());
        var thread1 = new System.Threading.Thread(frameThread.GetFrameProc);
        thread1.SetApartmentState(System.Threading.ApartmentState.MTA);
        thread1.IsBackground = true;
        thread1.Start();
        thread1.Join();
        var source = frameThread.strSource;
        if (source == null)
        {
            return -1;
        }
        // 2.run to "next executable line" of the parent frame
        var cursorThread = new CPBNDebugRunToCursorThread(source, line);
        var thread2 = new System.Threading.Thread(cursorThread.RunToCursorProc);

        thread2.SetApartmentState(System.Threading.ApartmentState.MTA);
        thread2.IsBackground = true;
        thread2.Start();
        thread2.Join();

        // A nonzero worker result becomes ~0, which is -1; a zero result gives 0.
        int ret = 0;
        if (cursorThread.m_ret != 0)
            ret = ~ret;
        return ret;
    }

    public int GetStackFrameCount()
    {
        return m_debuger.STAGetStackFrameCount();
    }

    /// <summary>
    /// Makes the frame at index active through the engine and returns a native frame for it. A
    /// frame in m_stacks is reused when source, line and managed flag match. Returns null when the
    /// engine gives no source. A new frame is built with the session stored by Start or Attach and
    /// is kept in m_stacks.
    /// </summary>
    unsafe public IPBX_StackFrame* SetActiveStackFrame(int index)
    {
        var setFrameThread = new SetFrameThread(index);
        var thread = new System.Threading.Thread(setFrameThread.SetFrameProc);
        thread.SetApartmentState(System.Threading.ApartmentState.MTA);
        thread.IsBackground = true;
        thread.Start();
        thread.Join();
        var source = setFrameThread.strSource;
        if (source == null)
        {
            return null;
        }
        var api_stack = FindNativeStackFrame(source, setFrameThread.line, setFrameThread.managed);
        if (api_stack == null)
        {
            var nativeStack = (CStackFrame*)Module1.@new(24u);
            CStackFrame* nativeStackPtr;
            try
            {
                if (nativeStack != null)
                {
                    nativeStackPtr = Module1.ConstructStackFrame(nativeStack, setFrameThread.strSource, setFrameThread.line, setFrameThread.managed, m_pSession);
                }
                else
                {
                    nativeStackPtr = null;
                }
            }
            catch
            {
                Module1.delete(nativeStack);
                throw;
            }
            api_stack = (IPBX_StackFrame*)nativeStackPtr;
            var wrapStack = new CStackWrap();
            wrapStack.pStackFrame = (IPBX_StackFrame*)nativeStackPtr;
            m_stacks.Add(wrapStack);
        }
        return api_stack;
    }

    /// <summary>
    /// Clears the global cache, asks the engine for the count, and runs the fetch-all worker when
    /// the cache size differs. Because the comparison follows the clear, it differs whenever the
    /// count is not 0: a count of 5 triggers the fetch and a count of 0 skips it. Returns the
    /// engine's count, not the cache size. The local and shared counts below work the same way.
    /// </summary>
    public int GetGlobalVarCount()
    {
        ReleaseGlobeCache();
        var no = m_debuger.STAGetGlobalVariableCount();
        if (m_globes.Count != no)
        {
            var thread2 = new System.Threading.Thread(new CPBNDebugGetAllGlobalVariableThread(no).GetAllGlobalVarProc);


            thread2.SetApartmentState(System.Threading.ApartmentState.MTA);
            thread2.IsBackground = true;
            thread2.Start();
            thread2.Join();
        }
        return no;
    }

    public int GetLocalVariableCount()
    {
        ReleaseLocalCache();
        var no = m_debuger.STAGetLocalVariableCount();
        if (m_locals.Count != no)
        {
            var thread2 = new System.Threading.Thread(new CPBNDebugGetAllLocalVariableThread(no).GetAllLocalVarProc);

            thread2.SetApartmentState(System.Threading.ApartmentState.MTA);
            thread2.IsBackground = true;
            thread2.Start();
            thread2.Join();
        }
        return no;
    }

    public int GetSharedVariableCount()
    {
        ReleaseSharedCache();
        var no = m_debuger.STAGetSharedVariableCount();
        if (m_shared.Count != no)
        {
            var thread2 = new System.Threading.Thread(new CPBNDebugGetAllSharedVariableThread(no).GetAllSharedVarProc);

            thread2.SetApartmentState(System.Threading.ApartmentState.MTA);
            thread2.IsBackground = true;
            thread2.Start();
            thread2.Join();
        }
        return no;
    }

    /// <summary>
    /// When the cache holds more than index entries, returns the cached shared variable by walking
    /// the list to that position; with 3 cached, index 1 gives the second. Otherwise it clears the
    /// cache and lets the single-variable worker fetch it. A negative index passes the count test,
    /// matches no position, and reaches the worker with the cache intact. The local and global
    /// lookups below follow the same steps.
    /// </summary>
    unsafe public IPBX_Variable* GetSharedVariableAt(int index)
    {
        if (m_shared.Count > index)
        {
            var enumParent = m_shared.GetEnumerator();
            var i = 0;
            while (enumParent?.MoveNext() ?? false)
            {
                if (i == index)
                {
                    return ((CMappingOBJVAR)enumParent.Current).pParent;
                }

                i++;
            }
        }
        else
        {
            ReleaseSharedCache();
        }
        var getSharedVarThread = new CPBNDebugGetSharedVariableThread(index);

        {
            var thread2 = new System.Threading.Thread(getSharedVarThread.GetSharedVarProc)
            {
                IsBackground = true
            };
            thread2.SetApartmentState(System.Threading.ApartmentState.MTA);
            thread2.Start();
            thread2.Join();
        }

        {
            return getSharedVarThread.m_pVariable;
        }
    }

    unsafe public IPBX_Variable* GetLocalVariableAt(int index)
    {
        if (m_locals.Count > index)
        {
            var enumParent = m_locals.GetEnumerator();
            var i = 0;
            while (enumParent?.MoveNext() ?? false)
            {
                if (i == index)
                {
                    return ((CMappingOBJVAR)enumParent.Current).pParent;
                }

                i++;
            }
        }
        else
        {
            ReleaseLocalCache();
        }
        
        var getLocalVarThread = new CPBNDebugGetLocalVariableThread(index);

        {
            var thread2 = new System.Threading.Thread(getLocalVarThread.GetLocalVarProc)
            {
                IsBackground = true
            };
            thread2.SetApartmentState(System.Threading.ApartmentState.MTA);
            thread2.Start();
            thread2.Join();
        }

        {
            return getLocalVarThread.m_pVariable;
        }
    }

    unsafe public IPBX_Variable* GetGlobalVariableAt(int index)
    {
        if (m_globes.Count > index)
        {
            var enumParent = m_globes.GetEnumerator();
            var i = 0;
            while (enumParent?.MoveNext() ?? false)
            {
                if (i == index)
                {
                    return ((CMappingOBJVAR)enumParent.Current).pParent;
                }

                i++;
            }
        }
        else
        {
            ReleaseGlobeCache();
        }
        

        var getGlobalVarThread = new CPBNDebugGetGlobalVariableThread(index);

        {
            var thread2 = new System.Threading.Thread(getGlobalVarThread.GetGlobalVarProc)
            {
                IsBackground = true
            };
            thread2.SetApartmentState(System.Threading.ApartmentState.MTA);
            thread2.Start();
            thread2.Join();
        }
        {
            return getGlobalVarThread.m_pVariable;
        }
    }

    /// <summary>
    /// Evaluates an expression on a worker thread after dropping earlier expression mappings, so
    /// pointers from a previous evaluation are no longer found by FindMappingOBJVAR. Returns null
    /// for a null expression.
    /// </summary>
    unsafe public IPBX_Variable* QueryExpression(char* expr, int preferedScope)
    {
        if (expr == null)
        {
            return null;
        }
        ReleaseExpressCache();
        var evalThread = new CPBEvaluateExpressThread(expr, preferedScope);
        var thread = new System.Threading.Thread(evalThread.EvaluateExpProc);

        thread.SetApartmentState(System.Threading.ApartmentState.MTA);
        thread.IsBackground = true;
        thread.Start();
        thread.Join();
        return evalThread.m_pVariable;
    }

    /// <summary>
    /// Runs the refresh worker and blocks until it ends; no cache is cleared here.
    /// </summary>
    public void RefreshVariables()
    {
        var thread = new System.Threading.Thread(new CPBRefreshVarThread().RefVarProc);
        thread.SetApartmentState(System.Threading.ApartmentState.MTA);
        thread.IsBackground = true;
        thread.Start();
        thread.Join();
    }

    /// 加载到进程进行调试
    unsafe public int Attach(int progID, char* progName, char* appName, char* arguments, IPBX_DebugSession* pSession)
    {
        // Returns -1 when appName is null or no engine exists. Otherwise it stores the session,
        // runs the attach worker for the process id, and returns m_ret. The overload below does
        // the same without an arguments string.
        if (appName == null)
        {
            return -1;
        }
        if (m_debuger == null)
        {
            return -1;
        }
        m_pSession = pSession;
        var initThread = new CPBNDebugAttachInitThread(progID, progName, appName, arguments);
        var thread = new System.Threading.Thread(initThread.InitProc);
        thread.SetApartmentState(System.Threading.ApartmentState.MTA);
        thread.IsBackground = true;
        thread.Start();
        thread.Join();
        return m_ret;
    }

    unsafe public int Attach(int progID, char* progName, char* appName, IPBX_DebugSession* pSession)
    {
        if (appName == null)
        {
            return -1;
        }
        if (m_debuger == null)
        {
            return -1;
        }
        m_pSession = pSession;
        var initThread = new CPBNDebugAttachInitThread(progID, progName, appName);
        var thread = new System.Threading.Thread(initThread.InitProc);
        thread.SetApartmentState(System.Threading.ApartmentState.MTA);
        thread.IsBackground = true;
        thread.Start();
        thread.Join();
        return m_ret;
    }

    /// 与被调试的进程分离
    public int Detach()
    {
        // Detach reports failure as 1, where the step methods use -1.
        var ret = 0;
        try
        {
            m_debuger.STADetach();
        }
        catch (Exception e)
        {
            ret = 1;
        }

        return ret;
    }

    /// <summary>
    /// Finds the engine value for pParent, first through the last match and then through the
    /// pointer search, and asks a worker for the lower or upper bound of dimension dim. When no
    /// mapping exists, a null value goes to the worker. The field, modify, format, null, valid and
    /// element methods below resolve their value the same way.
    /// </summary>
    unsafe public int GetBound(IPBX_Variable* pParent, int dim, [MarshalAs(UnmanagedType.U1)] bool bLower)
    {
        var curr = m_pCurrOBJVAR;
        IDbgValue dv;
        if ((curr != null) && (curr.pParent == pParent))
            dv = curr.dv;
        else
            dv = FindMappingOBJVAR(pParent);
        var boundThread = new CPBGetBoundThread(dv, dim, bLower);
        var thread = new System.Threading.Thread(boundThread.GetBoundProc);

        thread.SetApartmentState(System.Threading.ApartmentState.MTA);
        thread.IsBackground = true;
        thread.Start();
        thread.Join();
        return boundThread.m_nBound;
    }

    unsafe public IPBX_Variable* GetFieldAt(IPBX_Variable* pParent, int index, [MarshalAs(UnmanagedType.U1)] bool bGenerateFromExpr)
    {
        var curr = m_pCurrOBJVAR;
        IDbgValue dv;
        if ((curr != null) && (curr.pParent == pParent))
            dv = curr.dv;
        else
            dv = FindMappingOBJVAR(pParent);
        var fieldThread = new CPBGetFieldByIndexThread(dv, index, bGenerateFromExpr);
        var thread = new System.Threading.Thread(fieldThread.GetFieldByIndexProc);

        thread.SetApartmentState(System.Threading.ApartmentState.MTA);
        thread.IsBackground = true;
        thread.Start();
        thread.Join();
        return fieldThread.m_pVariable;
    }

    unsafe public int Modify(IPBX_Variable* variable, char* newValue)
    {
        var curr = m_pCurrOBJVAR;
        IDbgValue dv;
        if ((curr != null) && (curr.pParent == variable))
            dv = curr.dv;
        else
            dv = FindMappingOBJVAR(variable);
        var modifyThread = new CPBModifyValueThread(dv, newValue);
        var thread = new System.Threading.Thread(modifyThread.ModifyValueProc);

        thread.SetApartmentState(System.Threading.ApartmentState.MTA);
        thread.IsBackground = true;
        thread.Start();
        thread.Join();
        return modifyThread.status;
    }

    /// <summary>
    /// Returns the worker's native string pointer as given; this method neither allocates nor frees
    /// it.
    /// </summary>
    unsafe public char* Format(IPBX_Variable* variable)
    {
        var curr = m_pCurrOBJVAR;
        IDbgValue dv;
        if ((curr != null) && (curr.pParent == variable))
            dv = curr.dv;
        else
            dv = FindMappingOBJVAR(variable);
        var formatThread = new CPBFormatThread(dv, variable);
        var thread = new System.Threading.Thread(formatThread.FormatProc);

        thread.SetApartmentState(System.Threading.ApartmentState.MTA);
        thread.IsBackground = true;
        thread.Start();
        thread.Join();
        return formatThread.m_strFormat;
    }

    unsafe public int SetNull(IPBX_Variable* variable)
    {
        var curr = m_pCurrOBJVAR;
        IDbgValue dv;
        if ((curr != null) && (curr.pParent == variable))
            dv = curr.dv;
        else
            dv = FindMappingOBJVAR(variable);
        var thread1 = new CPBSetNullThread(dv);
        var thread = new System.Threading.Thread(thread1.SetNullProc);

        thread.SetApartmentState(System.Threading.ApartmentState.MTA);
        thread.IsBackground = true;
        thread.Start();
        thread.Join();
        return thread1.status;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    unsafe public bool IsNull(IPBX_Variable* variable)
    {
        var curr = m_pCurrOBJVAR;
        IDbgValue dv;
        if ((curr != null) && (curr.pParent == variable))
            dv = curr.dv;
        else
            dv = FindMappingOBJVAR(variable);
        var thread1 = new CPBIsNullThread(dv);
        var thread = new System.Threading.Thread(thread1.IsNullProc);

        thread.SetApartmentState(System.Threading.ApartmentState.MTA);
        thread.IsBackground = true;
        thread.Start();
        thread.Join();
        return thread1.m_bIsNull;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    unsafe public bool IsValid(IPBX_Variable* variable)
    {
        var curr = m_pCurrOBJVAR;
        IDbgValue dv;
        if ((curr != null) && (curr.pParent == variable))
            dv = curr.dv;
        else
            dv = FindMappingOBJVAR(variable);
        var thread1 = new CPBIsValidThread(dv);
        var thread = new System.Threading.Thread(thread1.IsValidProc);

        thread.SetApartmentState(System.Threading.ApartmentState.MTA);
        thread.IsBackground = true;
        thread.Start();
        thread.Join();
        return thread1.m_bIsValid;
    }

    unsafe public IPBX_Variable* ElementAt(IPBX_Variable* pParent, int index, [MarshalAs(UnmanagedType.U1)] bool bGenerateFromExpr)
    {
        var curr = m_pCurrOBJVAR;
        IDbgValue dv;
        if ((curr != null) && (curr.pParent == pParent))
            dv = curr.dv;
        else
            dv = FindMappingOBJVAR(pParent);
        var thread1 = new CPBElemAtThread(dv, index, bGenerateFromExpr);
        var thread = new System.Threading.Thread(thread1.ElemAtProc);

        thread.SetApartmentState(System.Threading.ApartmentState.MTA);
        thread.IsBackground = true;
        thread.Start();
        thread.Join();
        return thread1.m_pVariable;
    }

    /// <summary>
    /// Clears the parent cache before asking the worker, so each call builds a new parent mapping
    /// instead of reusing one; GetThis does the same with its cache.
    /// </summary>
    unsafe public IPBX_ObjectVariable* GetParent()
    {
        ReleaseParentCache();
        var getParentThread = new CPBGetParentThread();

        {
            var thread1 = new System.Threading.Thread(getParentThread.GetParentProc);

            thread1.SetApartmentState(System.Threading.ApartmentState.MTA);
            thread1.IsBackground = true;
            thread1.Start();
            thread1.Join();
        }

        {
            return (IPBX_ObjectVariable*)getParentThread.m_pVariable;
        }
    }

    unsafe public IPBX_ObjectVariable* GetThis()
    {
        ReleaseThisCache();
        var getThisThread = new CPBGetThisThread();

        {
            var thread1 = new System.Threading.Thread(getThisThread.GetThisProc);

            thread1.SetApartmentState(System.Threading.ApartmentState.MTA);
            thread1.IsBackground = true;
            thread1.Start();
            thread1.Join();
        }

        {
            return (IPBX_ObjectVariable*)getThisThread.m_pVariable;
        }
    }

    /// <summary>
    /// Returns the engine breakpoint paired with a native one. It returns null when the list is
    /// missing, when no entry matches, or when the matching entry's engine side is still null. The
    /// first match ends the search.
    /// </summary>
    unsafe public IDbgBreakpoint FindManagedBreakpoint(IPBX_Breakpoint* pBreakpoint)
    {
        var mbp = m_bps;
        if (mbp == null)
        {
            return null;
        }
        IDbgBreakpoint mbp1 = null;
        var enumBP = mbp.GetEnumerator();
        while (enumBP?.MoveNext() ?? false)
        {
            if (((CMappingBP)enumBP.Current).m_pNativeBP != (CRoutineBreakpoint*)pBreakpoint)
            {
                continue;
            }
            mbp1 = ((CMappingBP)enumBP.Current).m_pManagedBP;
            break;
        }
        return mbp1;
    }

    /// <summary>
    /// Reverse of FindManagedBreakpoint: compares engine references and returns the first paired
    /// native breakpoint. Passing null matches the first entry whose engine side is still unset.
    /// </summary>
    unsafe public CRoutineBreakpoint* FindNativedBreakpoint(IDbgBreakpoint pBreakpoint)
    {
        var bp = m_bps;
        if (bp == null)
        {
            return null;
        }
        CRoutineBreakpoint* bp1 = null;
        var enumManagedBP = bp.GetEnumerator();
        while (enumManagedBP?.MoveNext() ?? false)
        {
            if (((CMappingBP)enumManagedBP.Current).m_pManagedBP != pBreakpoint)
            {
                continue;
            }
            bp1 = ((CMappingBP)enumManagedBP.Current).m_pNativeBP;
            break;
        }
        return bp1;
    }

    /// <summary>
    /// Hands the native pointer to the remove worker; this method does not touch m_bps itself.
    /// </summary>
    unsafe public void RemoveBreakpoint(IPBX_Breakpoint* bk)
    {
        var removeBPThread = new RemoveBPThread((CRoutineBreakpoint*)bk);
        var thread = new System.Threading.Thread(removeBPThread.RemoveBPProc);
        thread.SetApartmentState(System.Threading.ApartmentState.MTA);
        thread.IsBackground = true;
        thread.Start();
        thread.Join();
    }

    /// <summary>
    /// Fills in the engine side of the first mapping whose native pointer matches, then stops,
    /// overwriting any earlier pairing. With no match nothing changes and no entry is added.
    /// </summary>
    unsafe public void AddBreakPointMap(CRoutineBreakpoint* pBreakpoint, IDbgBreakpoint bp)
    {
        var mbp = m_bps;
        if (mbp != null)
        {
            var enumManagedBP = mbp.GetEnumerator();
            if (enumManagedBP != null)
            {
                while (true)
                {
                    if (enumManagedBP.MoveNext())
                    {
                        if (((CMappingBP)enumManagedBP.Current).m_pNativeBP != pBreakpoint)
                        {
                            continue;
                        }
                        ((CMappingBP)enumManagedBP.Current).m_pManagedBP = bp;
                    }
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Enables or disables an engine breakpoint on a worker thread; no result comes back.
    /// </summary>
    public void SetBreakPointEnable(IDbgBreakpoint bp, [MarshalAs(UnmanagedType.U1)] bool e)
    {
        var thread = new System.Threading.Thread(new SetBPEnableThread(bp, e).SetBPEnableProc);
        thread.SetApartmentState(System.Threading.ApartmentState.MTA);
        thread.IsBackground = true;
        thread.Start();
        thread.Join();
    }

    /// <summary>
    /// Returns -1 without a call when no engine is loaded; otherwise it returns the engine's own
    /// result.
    /// </summary>
    unsafe public int EnableCatchException(char* ExceptionName, int setting)
    {
        if (m_debuger == null)
        {
            return -1;
        }
        return m_debuger.EnableCatchException(new string(ExceptionName), setting);
    }


    /// <summary>
    /// Looks up the native variable for an engine value by reference identity. It checks locals,
    /// globals, shared, parent and this in that order, or only m_express for expression evaluation;
    /// m_objvars is not searched. A hit becomes m_pCurrOBJVAR; with no hit it returns null.
    /// m_locals is enumerated before the scope test, so InitCache must have run even for expression
    /// scope.
    /// </summary>
    unsafe public IPBX_Variable* FindMappingOBJVAR(IDbgValue dv, int scope)
    {
        var enumMapping = m_locals.GetEnumerator();
        if (scope != VariableCategory.VAR_CATEGORY_EXPR_EVALUATION)
        {
            if (enumMapping != null)
            {
                while (true)
                {
                    if (enumMapping.MoveNext())
                    {
                        if (((CMappingOBJVAR)enumMapping.Current).dv != dv)
                        {
                            continue;
                        }
                        IPBX_Variable* pFound = ((CMappingOBJVAR)enumMapping.Current).pParent;
                        m_pCurrOBJVAR = (CMappingOBJVAR)enumMapping.Current;
                        return pFound;
                    }
                    break;
                }
            }
            enumMapping = m_globes.GetEnumerator();
            if (enumMapping != null)
            {
                while (true)
                {
                    if (enumMapping.MoveNext())
                    {
                        if (((CMappingOBJVAR)enumMapping.Current).dv != dv)
                        {
                            continue;
                        }
                        IPBX_Variable* pFound = ((CMappingOBJVAR)enumMapping.Current).pParent;
                        m_pCurrOBJVAR = (CMappingOBJVAR)enumMapping.Current;
                        return pFound;
                    }
                    break;
                }
            }
            enumMapping = m_shared.GetEnumerator();
            if (enumMapping != null)
            {
                while (true)
                {
                    if (enumMapping.MoveNext())
                    {
                        if (((CMappingOBJVAR)enumMapping.Current).dv != dv)
                        {
                            continue;
                        }
                        IPBX_Variable* pFound = ((CMappingOBJVAR)enumMapping.Current).pParent;
                        m_pCurrOBJVAR = (CMappingOBJVAR)enumMapping.Current;
                        return pFound;
                    }
                    break;
                }
            }
            enumMapping = m_parent.GetEnumerator();
            if (enumMapping != null)
            {
                while (true)
                {
                    if (enumMapping.MoveNext())
                    {
                        if (((CMappingOBJVAR)enumMapping.Current).dv != dv)
                        {
                            continue;
                        }
                        IPBX_Variable* pFound = ((CMappingOBJVAR)enumMapping.Current).pParent;
                        m_pCurrOBJVAR = (CMappingOBJVAR)enumMapping.Current;
                        return pFound;
                    }
                    break;
                }
            }
            enumMapping = m_this.GetEnumerator();
            if (enumMapping != null)
            {
                while (true)
                {
                    if (enumMapping.MoveNext())
                    {
                        if (((CMappingOBJVAR)enumMapping.Current).dv != dv)
                        {
                            continue;
                        }
                        IPBX_Variable* pFound = ((CMappingOBJVAR)enumMapping.Current).pParent;
                        m_pCurrOBJVAR = (CMappingOBJVAR)enumMapping.Current;
                        return pFound;
                    }
                    break;
                }
            }
        }
        else
        {
            enumMapping = m_express.GetEnumerator();
            if (enumMapping != null)
            {
                while (true)
                {
                    if (enumMapping.MoveNext())
                    {
                        if (((CMappingOBJVAR)enumMapping.Current).dv != dv)
                        {
                            continue;
                        }
                        IPBX_Variable* pFound = ((CMappingOBJVAR)enumMapping.Current).pParent;
                        m_pCurrOBJVAR = (CMappingOBJVAR)enumMapping.Current;
                        return pFound;
                    }
                    break;
                }
            }
        }
        return null;
    }

    /// <summary>
    /// Reverse lookup from a native variable to its engine value by pointer equality. The order is
    /// locals, globals, shared, this, parent and expressions, then m_objvars, so fields and
    /// elements are found too. A hit becomes m_pCurrOBJVAR; otherwise null is returned and
    /// m_pCurrOBJVAR is left unchanged.
    /// </summary>
    unsafe public IDbgValue FindMappingOBJVAR(IPBX_Variable* pVariable)
    {
        var enumMapping = m_locals.GetEnumerator();
        IDbgValue mbp = null;
        if (enumMapping != null)
        {
            while (true)
            {
                if (enumMapping.MoveNext())
                {
                    if (((CMappingOBJVAR)enumMapping.Current).pParent != pVariable)
                    {
                        continue;
                    }
                    mbp = ((CMappingOBJVAR)enumMapping.Current).dv;
                    m_pCurrOBJVAR = (CMappingOBJVAR)enumMapping.Current;
                    return mbp;
                }
                break;
            }
        }
        enumMapping = m_globes.GetEnumerator();
        if (enumMapping != null)
        {
            while (true)
            {
                if (enumMapping.MoveNext())
                {
                    if (((CMappingOBJVAR)enumMapping.Current).pParent != pVariable)
                    {
                        continue;
                    }
                    mbp = ((CMappingOBJVAR)enumMapping.Current).dv;
                    m_pCurrOBJVAR = (CMappingOBJVAR)enumMapping.Current;
                    return mbp;
                }
                break;
            }
        }
        enumMapping = m_shared.GetEnumerator();
        if (enumMapping != null)
        {
            while (true)
            {
                if (enumMapping.MoveNext())
                {
                    if (((CMappingOBJVAR)enumMapping.Current).pParent != pVariable)
                    {
                        continue;
                    }
                    mbp = ((CMappingOBJVAR)enumMapping.Current).dv;
                    m_pCurrOBJVAR = (CMappingOBJVAR)enumMapping.Current;
                    return mbp;
                }
                break;
            }
        }
        enumMapping = m_this.GetEnumerator();
        if (enumMapping != null)
        {
            while (true)
            {
                if (enumMapping.MoveNext())
                {
                    if (((CMappingOBJVAR)enumMapping.Current).pParent != pVariable)
                    {
                        continue;
                    }
                    mbp = ((CMappingOBJVAR)enumMapping.Current).dv;
                    m_pCurrOBJVAR = (CMappingOBJVAR)enumMapping.Current;
                    return mbp;
                }
                break;
            }
        }
        enumMapping = m_parent.GetEnumerator();
        if (enumMapping != null)
        {
            while (true)
            {
                if (enumMapping.MoveNext())
                {
                    if (((CMappingOBJVAR)enumMapping.Current).pParent != pVariable)
                    {
                        continue;
                    }
                    mbp = ((CMappingOBJVAR)enumMapping.Current).dv;
                    m_pCurrOBJVAR = (CMappingOBJVAR)enumMapping.Current;
                    return mbp;
                }
                break;
            }
        }
        enumMapping = m_express.GetEnumerator();
        if (enumMapping != null)
        {
            while (true)
            {
                if (enumMapping.MoveNext())
                {
                    if (((CMappingOBJVAR)enumMapping.Current).pParent != pVariable)
                    {
                        continue;
                    }
                    mbp = ((CMappingOBJVAR)enumMapping.Current).dv;
                    m_pCurrOBJVAR = (CMappingOBJVAR)enumMapping.Current;
                    return mbp;
                }
                break;
            }
        }
        // m_objvars is searched last. InitDebugSession creates it, so that call must come before
        // this line runs.
        foreach (CMappingOBJVAR mapping in m_objvars)
        {
            if (mapping.pParent == pVariable)
            {
                m_pCurrOBJVAR = mapping;
                return mapping.dv;
            }
        }
        return mbp;
    }

    /// <summary>
    /// Forwards the process id to the engine on the caller's thread.
    /// </summary>
    public void SetActivateDebugeeProcessID(int pID)
    {
        m_debuger.SetActivateDebugeeProcessID(pID);
    }


    // The engine: its assembly and class, loaded beside this assembly into an application domain of their own.
    public const string EngineAssembly = "DotNetDebugEngine";
    public const string EngineType = "DotNetDebugEngine.DebugEngine";

    /// <summary>
    /// Creates a domain whose base directory is this assembly's folder, so the engine assembly is
    /// resolved from there, and unwraps the engine object made inside it. The returned interface is
    /// a proxy whose calls run in the new domain.
    /// </summary>
    private static AppDomain CreateEngineDomain(string name, out IDotNetDebugInterface engine)
    {
        var setup = new AppDomainSetup();
        setup.ApplicationBase = System.IO.Path.GetDirectoryName(typeof(WrapDebugSession).Assembly.Location);
        var domain = AppDomain.CreateDomain(name, null, setup);
        engine = (IDotNetDebugInterface)domain.CreateInstanceAndUnwrap(EngineAssembly, EngineType);
        return domain;
    }

    /// <summary>
    /// Creates the main engine domain and its proxy; Start, Attach and the breakpoint calls need
    /// this first.
    /// </summary>
    public void InitializeDomain()
    {
        m_pAppdm = CreateEngineDomain("PBNDebugDomain", out m_debuger);
    }

    /// <summary>
    /// Creates the second domain, which serves only EnumProcesses.
    /// </summary>
    public void InitializeLiteDomain()
    {
        m_pLiteAppdm = CreateEngineDomain("PBNDebugLiteDomain", out m_litedebuger);
    }

    // Copies a string into memory that the IDE frees with delete.
    unsafe private static char* NewNativeString(string s)
    {
        // Null stays null. Otherwise the buffer holds each UTF-16 unit plus a terminator, so a
        // 2-character string takes 6 bytes; fixed pins the managed string only while it is copied.
        if (s == null)
        {
            return null;
        }
        var p = (char*)Module1.@new((uint)(s.Length * 2 + 2));
        fixed (char* c = s)
        {
            Module1.lstrcpyW(p, c);
        }
        return p;
    }

    /// <summary>
    /// Lists processes through the lite engine. The IDE receives a new array of pointers to new
    /// PBProcessInfo records, each with its own copied file name and title. *process gets the array
    /// and *size the count; with no processes the array is allocated at zero size and *size is 0.
    /// Nothing allocated here is freed by this class.
    /// </summary>
    unsafe public void EnumProcesses(PBProcessInfo*** process, int* size)
    {
        var list = m_litedebuger.EnumProcesses();
        var infos = (PBProcessInfo**)Module1.@new((uint)(list.Count * sizeof(PBProcessInfo*)));
        int i = 0;
        foreach (ProcessInfo pi in list)
        {
            var info = (PBProcessInfo*)Module1.@new((uint)sizeof(PBProcessInfo));
            info->pid = pi.pid;
            info->fname = NewNativeString(pi.fname);
            info->title = NewNativeString(pi.title);
            infos[i++] = info;
        }
        *process = infos;
        *size = i;
    }

    /// <summary>
    /// Each method empties one scope cache and does nothing when that cache was never created.
    /// </summary>
    public void ReleaseLocalCache() { m_locals?.Clear(); }
    public void ReleaseGlobeCache() { m_globes?.Clear(); }
    public void ReleaseSharedCache() { m_shared?.Clear(); }
    public void ReleaseParentCache() { m_parent?.Clear(); }
    public void ReleaseThisCache() { m_this?.Clear(); }
    public void ReleaseExpressCache() { m_express?.Clear(); }

    /// <summary>
    /// Empties every cache and list, m_bps and m_stacks included. Only the managed lists are
    /// emptied; the native objects they point to are not touched here.
    /// </summary>
    public void Release()
    {
        ReleaseCache();
        ReleaseOBJCache();
        m_bps?.Clear();
        m_stacks?.Clear();
    }

    /// <summary>
    /// Matches a frame by line, by its active field against managed, and by source compared
    /// case-insensitively, and returns the first match or null. m_stacks must exist, so
    /// InitDebugSession comes first.
    /// </summary>
    unsafe public IPBX_StackFrame* FindNativeStackFrame(char* source, int line, [MarshalAs(UnmanagedType.U1)] bool managed)
    {
        foreach (CStackWrap wrap in m_stacks)
        {
            var frame = (CStackFrame*)wrap.pStackFrame;
            if ((frame->line == line) && (frame->active == managed) && (Module1.lstrcmpiW(frame->source, source) == 0))
            {
                return wrap.pStackFrame;
            }
        }
        return null;
    }

    /// <summary>
    /// Fetches frame details for index on a worker thread and returns a native frame, reused from
    /// m_stacks when possible. The function name is used when the engine gives no source, so null
    /// comes back only when both are missing. Unlike SetActiveStackFrame, this uses the session
    /// passed in.
    /// </summary>
    unsafe public IPBX_StackFrame* GetStackFrameAt(int index, IPBX_DebugSession* pSession)
    {
        var frameThread = new GetFrameThread(index);
        var thread = new System.Threading.Thread(frameThread.GetFrameProc);
        thread.SetApartmentState(System.Threading.ApartmentState.MTA);
        thread.IsBackground = true;
        thread.Start();
        thread.Join();
        var source = (frameThread.strSource != null) ? frameThread.strSource : frameThread.strFunction;
        if (source == null)
        {
            return null;
        }
        var api_stack = FindNativeStackFrame(source, frameThread.line, frameThread.managed);
        if (api_stack == null)
        {
            api_stack = (IPBX_StackFrame*)Module1.ConstructStackFrame((CStackFrame*)Module1.@new(24u), source, frameThread.line, frameThread.managed, pSession);
            var wrapStack = new CStackWrap();
            wrapStack.pStackFrame = api_stack;
            m_stacks.Add(wrapStack);
        }
        return api_stack;
    }

    // The last native breakpoint set at the source and line.
    unsafe public CRoutineBreakpoint* FindNativedBreakpoint(char* source, int line)
    {
        CRoutineBreakpoint* found = null;
        if (m_bps != null)
        {
            // The loop does not stop at a match, so with duplicates the entry added most recently
            // wins, and AddBreakpoint checks the newest breakpoint's state.
            foreach (CMappingBP mapping in m_bps)
            {
                if ((mapping.m_pNativeBP->line == line) && (Module1.lstrcmpiW(mapping.m_pNativeBP->source, source) == 0))
                {
                    found = mapping.m_pNativeBP;
                }
            }
        }
        return found;
    }

    // The native breakpoint of the engine's one, mapped on first sight by the line the IDE set.
    unsafe private CRoutineBreakpoint* MapNativeBreakpoint(IDbgBreakpoint bp)
    {
        // A direct hit through an earlier pairing comes first. Failing that, the source and
        // original line find the native breakpoint, and the pairing is recorded so the next event
        // for bp matches directly. Returns null when both searches fail.
        var native = FindNativedBreakpoint(bp);
        if (native == null)
        {
            fixed (char* source = bp.GetSource())
            {
                native = FindNativedBreakpoint(source, bp.GetOriginalLine());
            }
            if (native != null)
            {
                AddBreakPointMap(native, bp);
            }
        }
        return native;
    }

    // The engine's events, raised on its thread, handed on to the IDE.
    unsafe public void NotifyUIEvent(string str)
    {
        // The text pointer is valid only inside the fixed block, that is, for the duration of the
        // Output call.
        if (m_pUIDebugger == null)
        {
            return;
        }
        fixed (char* text = str)
        {
            m_pUIDebugger->Output(text);
        }
    }

    /// <summary>
    /// Records the native side of the hit in m_pCurrBP even with no IDE attached; the IDE receives
    /// null when the engine breakpoint cannot be mapped.
    /// </summary>
    unsafe public void NotifyUIBreakpointEvent(IDbgBreakpoint bp)
    {
        var native = MapNativeBreakpoint(bp);
        m_pCurrBP = (IPBX_RoutineBreakpoint*)native;
        if (m_pUIDebugger != null)
        {
            m_pUIDebugger->BreakpointHit((IPBX_Breakpoint*)native);
        }
    }

    /// <summary>
    /// Stores the engine's status and current line on the native breakpoint. After this call the
    /// native line is the engine's current line, while mapping still uses the original line. An
    /// unmapped breakpoint is ignored and the IDE is not told.
    /// </summary>
    unsafe public void NotifyBreakpointStatus(IDbgBreakpoint bp, int status)
    {
        var native = MapNativeBreakpoint(bp);
        if (native == null)
        {
            return;
        }
        native->state = status;
        native->line = bp.GetLine();
        if (m_pUIDebugger != null)
        {
            m_pUIDebugger->BreakpointStatus((IPBX_Breakpoint*)native, status);
        }
    }

    unsafe public void NotifyUIBreakEvent(string source, int line)
    {
        if (m_pUIDebugger == null)
        {
            return;
        }
        fixed (char* text = source)
        {
            m_pUIDebugger->Break(text, line);
        }
    }

    unsafe public void NotifyUIStepCompleteEvent(string source, int line)
    {
        if (m_pUIDebugger == null)
        {
            return;
        }
        fixed (char* text = source)
        {
            m_pUIDebugger->StepComplete(text, line);
        }
    }

    /// <summary>
    /// The exception flag is set before the null check, so it records the event even when no IDE
    /// listens.
    /// </summary>
    unsafe public void NotifyUIExceptionEvent(string type, string source, [MarshalAs(UnmanagedType.U1)] bool bFirstChance)
    {
        m_bInExceptionThrow = true;
        if (m_pUIDebugger == null)
        {
            return;
        }
        // Both strings stay pinned together for the single callback.
        fixed (char* pType = type)
        fixed (char* pSource = source)
        {
            m_pUIDebugger->Exception(pType, pSource, bFirstChance);
        }
    }

    /// <summary>
    /// Clearing the flag lets ReleaseDomain unload the engine domain once the debuggee has ended.
    /// </summary>
    unsafe public void DebuggeeExitEvent()
    {
        m_bInDebuging = false;
        if (m_pUIDebugger != null)
        {
            m_pUIDebugger->DebuggeeExit();
        }
    }

    /// <summary>
    /// Static slot for a session instance; it starts out null, and nothing in this class assigns
    /// it.
    /// </summary>
    public static WrapDebugSession pWrapDebugSession = null;
}
