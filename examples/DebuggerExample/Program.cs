// The IDE's part, and no more: creates a debug session on the stand-in engine, starts the debuggee,
// sets a breakpoint, continues to it, steps, reads the stack and the variables, modifies one,
// evaluates an expression, catches an exception and detaches, printing what comes back. The
// IDE-facing functions of Module1 read the native objects at x86 offsets, so on this 64-bit
// machine the example calls WrapDebugSession as those functions do (each named beside its call).
using System;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using Sybase.EvmeLin.DbgControls;

unsafe static class Program
{
    /// <summary>
    /// Matches the signature of the native export, so the non-public static method
    /// PB_CreateDebugSession, found by reflection in Main, can be called directly as a delegate.
    /// </summary>
    delegate IPBX_DebugSession* CreateSessionProc(PB_DebuggerData* debugData);
    /// <summary>
    /// Every callback that reports a stop sets this event, and Wait consumes it. An AutoResetEvent
    /// holds at most one signal, so two stop events before one Wait count as one. Each action that
    /// stops the debuggee therefore needs exactly one Wait after it.
    /// </summary>
    static readonly AutoResetEvent stopped = new AutoResetEvent(false);
    /// <summary>
    /// Reads a null-terminated UTF-16 string from native memory. A null pointer prints as "(null)"
    /// instead of throwing.
    /// </summary>
    static string S(char* s) => s == null ? "(null)" : new string(s);
    static void OnOutput(char* text) => Console.WriteLine("event: output \"" + S(text) + "\"");
    static void OnBreakpointHit(IPBX_Breakpoint* bp) { Console.WriteLine("event: breakpoint hit at line " + ((CRoutineBreakpoint*)bp)->line); stopped.Set(); }
    /// <summary>
    /// Any status other than STUP prints as removed. Like output, this callback does not set
    /// stopped, because it reports no stop.
    /// </summary>
    static void OnBreakpointStatus(IPBX_Breakpoint* bp, int status) => Console.WriteLine("event: breakpoint at line " + ((CRoutineBreakpoint*)bp)->line + (status == BreakpointState.STUP ? " set" : " removed"));
    static void OnBreak(char* source, int line) { Console.WriteLine("event: break at " + Path.GetFileName(S(source)) + ":" + line); stopped.Set(); }
    static void OnStepComplete(char* source, int line) { Console.WriteLine("event: step done at " + Path.GetFileName(S(source)) + ":" + line); stopped.Set(); }
    static void OnException(char* type, char* source, bool firstChance) { Console.WriteLine("event: exception " + S(type)); stopped.Set(); }
    static void OnDebuggeeExit() { Console.WriteLine("event: debuggee exited"); stopped.Set(); }

    static readonly System.Collections.Generic.List<Delegate> callbacks = new System.Collections.Generic.List<Delegate>();
    /// <summary>
    /// The list keeps every delegate reachable. A function pointer is only valid while its delegate
    /// lives, and native code calls these pointers long after this method has returned.
    /// </summary>
    static IntPtr Callback(Delegate d) { callbacks.Add(d); return Marshal.GetFunctionPointerForDelegate(d); }

    /// <summary>
    /// Waits at most 10 seconds. The TimeoutException escapes Main, so the release steps at its end
    /// are skipped.
    /// </summary>
    static void Wait() { if (!stopped.WaitOne(10000)) throw new TimeoutException("the debuggee did not stop"); }

    static void PrintVariable(WrapDebugSession wrap, IPBX_Variable* v, string indent)
    {
        // The category comes from the managed value mapped to the native variable. Any category
        // other than the three below prints nothing.
        IDbgValue dv = wrap.FindMappingOBJVAR(v);
        switch (dv.Category)
        {
            case SybVarCat.VC_SIMPLE:
                var simple = (CSimpleVariable*)v;
                Console.WriteLine(indent + S(simple->name) + " : " + S(simple->typeName) + " = " + S(simple->value));
                break;
            case SybVarCat.VC_OBJECT:
                var obj = (CObjectVariable*)v;
                Console.WriteLine(indent + S(obj->name) + " : " + S(obj->typeName));
                // Recurses with two more spaces of indent per level. It passes on the object's own
                // fromExpression flag, so the fields of an evaluated result are read the same way
                // as the result.
                for (int i = 0; i < obj->fieldCount; i++)   // ObjectVariable_GetFieldAt
                    PrintVariable(wrap, wrap.GetFieldAt(v, i, obj->fromExpression), indent + "  ");
                break;
            case SybVarCat.VC_ARRAY:
                var array = (CArrayVariable*)v;
                // Dimension 0 with true gives the lower bound and with false the upper bound,
                // printed for example as "[1 to 3]".
                Console.WriteLine(indent + S(array->name) + " : " + S(array->typeName) + " [" + wrap.GetBound(v, 0, true) + " to " + wrap.GetBound(v, 0, false) + "]");
                for (int i = 0; i < array->elementCount; i++)   // ArrayVariable_GetElementAt
                    PrintVariable(wrap, wrap.ElementAt(v, i, array->fromExpression), indent + "  ");
                break;
        }
    }

    static IPBX_Variable* FindLocal(WrapDebugSession wrap, string name)
    {
        for (int i = 0; i < wrap.GetLocalVariableCount(); i++)
        {
            var v = wrap.GetLocalVariableAt(i);
            // Every local's name is read through the CSimpleVariable layout, whatever its
            // category. The first exact, case-sensitive match wins, and null means no local has
            // that name.
            if (S(((CSimpleVariable*)v)->name) == name) return v;
        }
        return null;
    }

    static int Main(string[] args)
    {
        string target = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "w_main.txt");
        var data = (PB_DebuggerData*)Marshal.AllocHGlobal(sizeof(PB_DebuggerData));
        *data = default;
        // Copies two bytes per character into a field given as 512 bytes, so a path longer than
        // 256 characters makes MemoryCopy throw.
        fixed (char* t = target) Buffer.MemoryCopy(t, data->target, 512, target.Length * 2);
        // The 22 bytes are the 11 characters of "example_app".
        fixed (char* a = "example_app") Buffer.MemoryCopy(a, data->appName, 512, 22);

        // PB_CreateDebugSession: the IDE's entry point (a native export of the bridge).
        var create = (CreateSessionProc)Delegate.CreateDelegate(typeof(CreateSessionProc),
            typeof(WrapDebugSession).Assembly.GetType("Module1").GetMethod("PB_CreateDebugSession", BindingFlags.NonPublic | BindingFlags.Static));
        IPBX_DebugSession* session = create(data);
        // The wrapper is read from the static field only after the create call has returned.
        var wrap = WrapDebugSession.pWrapDebugSession;

        // WinFormSession_SetDebugger: the IDE hands in its callbacks.
        var debugger = (IPB_Debugger*)Marshal.AllocHGlobal(sizeof(IPB_Debugger));
        debugger->output = Callback(new IPB_Debugger.TextProc(OnOutput));
        debugger->breakpointHit = Callback(new IPB_Debugger.BreakpointProc(OnBreakpointHit));
        debugger->breakpointStatus = Callback(new IPB_Debugger.BreakpointStatusProc(OnBreakpointStatus));
        debugger->breakAt = Callback(new IPB_Debugger.PositionProc(OnBreak));
        debugger->stepComplete = Callback(new IPB_Debugger.PositionProc(OnStepComplete));
        debugger->exception = Callback(new IPB_Debugger.ExceptionProc(OnException));
        debugger->debuggeeExit = Callback(new IPB_Debugger.ExitProc(OnDebuggeeExit));
        // The callbacks are stored before Start, so the stop that Start reports already finds them
        // and releases the Wait that follows.
        wrap.m_pUIDebugger = debugger;

        // WinFormSession_Start
        Console.WriteLine("start: " + wrap.Start(data->target, data->appName, data->workingDir, data->arguments, session));
        Wait();
        // WinFormSession_AddBreakpoint, then WinFormSession_Continue
        fixed (char* source = target) wrap.AddBreakpoint(session, source, 8);
        Console.WriteLine("continue: " + wrap.Continue());
        Wait();
        Console.WriteLine("step over: " + wrap.StepOver());
        Wait();

        // WinFormSession_GetStackFrameCount, WinFormSession_GetStackFrameAt
        int frames = wrap.GetStackFrameCount();
        Console.WriteLine("stack: " + frames + " frame(s)");
        for (int i = 0; i < frames; i++)
        {
            // Frame 0 is the top of the stack, the frame the later "top at line" print reads.
            var frame = (CStackFrame*)wrap.GetStackFrameAt(i, session);
            Console.WriteLine("  #" + i + " " + Path.GetFileName(S(frame->source)) + ":" + frame->line);
        }

        // WinFormSession_GetLocalVariableCount/At, GetThis, GetSharedVariableCount/At, GetGlobalVariableCount/At
        Console.WriteLine("locals:");
        for (int i = 0, n = wrap.GetLocalVariableCount(); i < n; i++) PrintVariable(wrap, wrap.GetLocalVariableAt(i), "  ");
        Console.WriteLine("this:");
        PrintVariable(wrap, (IPBX_Variable*)wrap.GetThis(), "  ");
        Console.WriteLine("shared:");
        for (int i = 0, n = wrap.GetSharedVariableCount(); i < n; i++) PrintVariable(wrap, wrap.GetSharedVariableAt(i), "  ");
        Console.WriteLine("globals:");
        for (int i = 0, n = wrap.GetGlobalVarCount(); i < n; i++) PrintVariable(wrap, wrap.GetGlobalVariableAt(i), "  ");

        // SimpleVariable_SetValue: modify, then take the new display value
        var count = FindLocal(wrap, "li_count");
        // The string stays pinned only inside this block, so Modify and Format must both run
        // within it.
        fixed (char* value = "42")
        {
            int status = wrap.Modify(count, value);
            char* formatted = wrap.Format(count);
            Console.WriteLine("modify li_count to 42: status " + status + ", value now " + S(formatted));
            // Format returns native memory that the caller owns, freed here once it has been
            // printed.
            Marshal.FreeHGlobal((IntPtr)formatted);
        }

        // WinFormSession_QueryExpression
        wrap.RefreshVariables();
        fixed (char* expr = "li_total + li_count")
        {
            var result = wrap.QueryExpression(expr, VariableCategory.VAR_CATEGORY_LOCAL);
            Console.WriteLine("evaluate li_total + li_count:");
            PrintVariable(wrap, result, "  ");
        }

        Console.WriteLine("step in: " + wrap.StepIn());
        Wait();
        Console.WriteLine("stack: " + wrap.GetStackFrameCount() + " frame(s), top at line " + ((CStackFrame*)wrap.GetStackFrameAt(0, session))->line);

        // WinFormSession_EnableCatchException, then continue to the exception
        fixed (char* name = "ArgumentException") Console.WriteLine("catch ArgumentException: " + wrap.EnableCatchException(name, 1));
        Console.WriteLine("continue: " + wrap.Continue());
        Wait();

        // WinFormSession_Detach: the debuggee runs on to its end
        Console.WriteLine("detach: " + wrap.Detach());
        // After the detach, the only stop left to wait for is the debuggee's exit.
        Wait();

        // WinFormSession_Release
        wrap.Release();
        wrap.ReleaseDomain();
        // Cleared so that nothing later reaches the released session through the static field.
        WrapDebugSession.pWrapDebugSession = null;
        return 0;
    }
}
