using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using Sybase.EvmeLin.DbgControls;
using Xunit;

// A debug session as the IDE opens it (PB_CreateDebugSession), on the stand-in engine; the IDE's
// callbacks record the events. Module1's IDE functions read x86 offsets, so the tests call
// WrapDebugSession as they do.
public unsafe class WrapDebugSessionTests : IDisposable
{
    /// <summary>
    /// Matches PB_CreateDebugSession's signature so the static method can be bound with
    /// Delegate.CreateDelegate and called with a raw pointer.
    /// </summary>
    delegate IPBX_DebugSession* CreateSessionProc(PB_DebuggerData* debugData);
    /// <summary>
    /// PB_EnumProcesses writes back a pointer to an array of PBProcessInfo pointers and its length.
    /// </summary>
    delegate void EnumProcessesProc(PBProcessInfo*** process, int* size);
    /// <summary>
    /// Filled by the engine's callbacks and read by NextStop with a timeout; static, so the
    /// constructor drains it before each test.
    /// </summary>
    static readonly BlockingCollection<string> events = new BlockingCollection<string>();
    /// <summary>
    /// GetFunctionPointerForDelegate does not keep the delegate alive, so every delegate handed to
    /// native code is held here to stop the GC collecting it while the engine can still call it.
    /// </summary>
    static readonly List<Delegate> callbacks = new List<Delegate>();
    /// <summary>
    /// Holds the last breakpoint status as "line state"; the status callback sets it instead of
    /// queuing an event.
    /// </summary>
    static string status;
    readonly string source = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "debuggee.txt");
    readonly PB_DebuggerData* data;
    readonly IPBX_DebugSession* session;
    readonly WrapDebugSession wrap;

    static IntPtr Callback(Delegate d) { callbacks.Add(d); return Marshal.GetFunctionPointerForDelegate(d); }
    static void Event(string e) { events.Add(e); }

    public WrapDebugSessionTests()
    {
        // Drops events left over from an earlier test, so they are not read as this test's stops.
        while (events.TryTake(out _)) { }
        // AllocHGlobal does not clear memory, so the struct is zeroed first. That leaves
        // workingDir, arguments and the tail of each copied string null-terminated.
        data = (PB_DebuggerData*)Marshal.AllocHGlobal(sizeof(PB_DebuggerData));
        *data = default;
        // Copies source.Length * 2 bytes of UTF-16 into a 512-byte field. MemoryCopy throws if the
        // path needs more than 512 bytes, and the zeroed tail only terminates paths under 256
        // chars.
        fixed (char* t = source) Buffer.MemoryCopy(t, data->target, 512, source.Length * 2);
        // "test_app" is 8 chars, so 16 bytes.
        fixed (char* a = "test_app") Buffer.MemoryCopy(a, data->appName, 512, 16);
        var create = (CreateSessionProc)Delegate.CreateDelegate(typeof(CreateSessionProc),
            typeof(WrapDebugSession).Assembly.GetType("Module1").GetMethod("PB_CreateDebugSession", BindingFlags.NonPublic | BindingFlags.Static));
        session = create(data);
        // The create call publishes the wrapper in this static field.
        wrap = WrapDebugSession.pWrapDebugSession;
        var debugger = (IPB_Debugger*)Marshal.AllocHGlobal(sizeof(IPB_Debugger));
        debugger->output = Callback(new IPB_Debugger.TextProc(t => Event("output " + new string(t))));
        debugger->breakpointHit = Callback(new IPB_Debugger.BreakpointProc(bp => Event("hit " + ((CRoutineBreakpoint*)bp)->line)));
        // AddBreakpoint checks status right after AddBreakpoint returns, so this callback is
        // expected to have run by then.
        debugger->breakpointStatus = Callback(new IPB_Debugger.BreakpointStatusProc((bp, s) => status = ((CRoutineBreakpoint*)bp)->line + " " + s));
        debugger->breakAt = Callback(new IPB_Debugger.PositionProc((s, line) => Event("break " + line)));
        debugger->stepComplete = Callback(new IPB_Debugger.PositionProc((s, line) => Event("step " + line)));
        debugger->exception = Callback(new IPB_Debugger.ExceptionProc((type, s, first) => Event("exception " + new string(type))));
        debugger->debuggeeExit = Callback(new IPB_Debugger.ExitProc(() => Event("exit")));
        // Installed before Start so that the first stop already reaches these callbacks.
        wrap.m_pUIDebugger = debugger;
        Assert.Equal(0, wrap.Start(data->target, data->appName, data->workingDir, data->arguments, session));
        Assert.Equal("break 2", NextStop());
    }

    public void Dispose()
    {
        // Stop, Release, then ReleaseDomain. The static instance is cleared last so the next
        // PB_CreateDebugSession builds a new wrapper.
        wrap.Stop();
        wrap.Release();
        wrap.ReleaseDomain();
        WrapDebugSession.pWrapDebugSession = null;
    }

    // The next event that stops the debuggee (output is skipped).
    static string NextStop()
    {
        string e;
        // Waits up to 10 s per event; output lines do not count as stops and are read past.
        do Assert.True(events.TryTake(out e, 10000), "no event from the engine");
        while (e.StartsWith("output"));
        return e;
    }

    // A breakpoint the engine reports as set at the line.
    IPBX_Breakpoint* AddBreakpoint(int line)
    {
        // Cleared so a status left by an earlier breakpoint cannot satisfy the check below.
        status = null;
        IPBX_Breakpoint* bp;
        fixed (char* s = source) bp = wrap.AddBreakpoint(session, s, line);
        Assert.Equal(line + " " + BreakpointState.STUP, status);
        return bp;
    }
    string Value(IPBX_Variable* v) => new string(((CSimpleVariable*)v)->value);
    string Evaluate(string expr) { fixed (char* e = expr) return Value(wrap.QueryExpression(e, VariableCategory.VAR_CATEGORY_LOCAL)); }

    IPBX_Variable* Local(string name)
    {
        // Linear search by name over the current frame's locals; returns null when none matches.
        for (int i = 0, n = wrap.GetLocalVariableCount(); i < n; i++)
            if (new string(((CSimpleVariable*)wrap.GetLocalVariableAt(i))->name) == name) return wrap.GetLocalVariableAt(i);
        return null;
    }

    [Fact]
    public void StartBreaksAtBreakpointWithStackAndLocal()
    {
        AddBreakpoint(5);
        Assert.Equal(0, wrap.Continue());
        Assert.Equal("hit 5", NextStop());
        Assert.Equal(1, wrap.GetStackFrameCount());
        var frame = (CStackFrame*)wrap.GetStackFrameAt(0, session);
        Assert.Equal(source, new string(frame->source));
        Assert.Equal(5, frame->line);
        Assert.Equal("5", Value(Local("li_a")));
    }

    [Fact]
    public void BreakpointConditionIntervalAndEnable()
    {
        AddBreakpoint(12);
        fixed (char* s = source)
        fixed (char* condition = "gi_n = 2")
            Assert.Equal(0, wrap.SetConditionBreakpoint(s, 12, condition));
        wrap.Continue();
        Assert.Equal("hit 12", NextStop());
        Assert.Equal("2", Evaluate("gi_n"));

        fixed (char* s = source)
        fixed (char* none = "")
        {
            // An empty condition removes the condition before the interval of 2 is set.
            Assert.Equal(0, wrap.SetConditionBreakpoint(s, 12, none));
            Assert.Equal(0, wrap.SetIntervalBreakPoint(s, 12, 2));
        }
        wrap.SetNextStatement(11);   // run of_add once more: its first hit since the interval is skipped
        wrap.Continue();
        Assert.Equal("hit 12", NextStop());
        Assert.Equal("4", Evaluate("gi_n"));

        // Once disabled, the breakpoint is passed and the debuggee runs to its exit.
        fixed (char* s = source) wrap.SetBreakPointEnable(wrap.GetBreakPoint(s, 12), false);
        wrap.Continue();
        Assert.Equal("exit", NextStop());
    }

    [Fact]
    public void StepInOutAndOver()
    {
        AddBreakpoint(5);
        wrap.Continue();
        Assert.Equal("hit 5", NextStop());
        Assert.Equal(0, wrap.StepIn());
        Assert.Equal("step 11", NextStop());
        Assert.Equal(2, wrap.GetStackFrameCount());
        Assert.Equal(0, wrap.StepOut());
        Assert.Equal("step 6", NextStop());
        Assert.Equal(0, wrap.StepOver());
        Assert.Equal("step 7", NextStop());
        Assert.Equal("2", Evaluate("gi_n"));
    }

    [Fact]
    public void CaughtExceptionStops()
    {
        fixed (char* name = "ArgumentException") Assert.Equal(0, wrap.EnableCatchException(name, 1));
        wrap.Continue();
        Assert.Equal("exception ArgumentException", NextStop());
        Assert.Equal(8, ((CStackFrame*)wrap.GetStackFrameAt(0, session))->line);
    }

    [Fact]
    public void ModifyAndSetNull()
    {
        AddBreakpoint(5);
        wrap.Continue();
        NextStop();
        var a = Local("li_a");
        // Non-numeric text for the numeric li_a is refused with -1 and leaves the value unchanged;
        // "7" is accepted with 0.
        fixed (char* text = "abc") Assert.Equal(-1, wrap.Modify(a, text));
        fixed (char* text = "7") Assert.Equal(0, wrap.Modify(a, text));
        Assert.Equal("7", Evaluate("li_a"));
        Assert.Equal(0, wrap.SetNull(a));
        Assert.True(wrap.IsNull(a));
    }

    [Fact]
    public void ChildVariableFieldsReadAndModify()
    {
        AddBreakpoint(5);
        wrap.Continue();
        NextStop();
        var point = Local("lo_point");
        Assert.Equal(2, ((CObjectVariable*)point)->fieldCount);
        // Field index 1 of the two-field lo_point is y, which holds 2.
        var y = wrap.GetFieldAt(point, 1, false);
        Assert.Equal("y", new string(((CSimpleVariable*)y)->name));
        Assert.Equal("2", Value(y));
        Local("li_a");   // another variable becomes the current one
        // Modify is applied through the field pointer fetched earlier, even after another lookup.
        fixed (char* text = "9") Assert.Equal(0, wrap.Modify(y, text));
        Assert.Equal("9", Evaluate("lo_point.y"));
    }

    [Fact]
    public void NextListingShowsChangedElementAndField()
    {
        AddBreakpoint(14);
        AddBreakpoint(16);
        wrap.Continue();
        Assert.Equal("hit 14", NextStop());
        Assert.Equal("1", Value(wrap.ElementAt(Local("li_v"), 0, false)));
        Assert.Equal("2", Value(wrap.GetFieldAt(Local("lo_point"), 1, false)));
        wrap.Continue();   // li_v[1] = 50, lo_point.y = 7
        Assert.Equal("hit 16", NextStop());
        Assert.Equal("50", Value(wrap.ElementAt(Local("li_v"), 0, false)));
        Assert.Equal("7", Value(wrap.GetFieldAt(Local("lo_point"), 1, false)));
    }

    [Fact]
    public void EnumProcessesListsThisProcess()
    {
        var enumProcesses = (EnumProcessesProc)Delegate.CreateDelegate(typeof(EnumProcessesProc),
            typeof(WrapDebugSession).Assembly.GetType("Module1").GetMethod("PB_EnumProcesses", BindingFlags.NonPublic | BindingFlags.Static));
        PBProcessInfo** list;
        int size;
        enumProcesses(&list, &size);
        int self = System.Diagnostics.Process.GetCurrentProcess().Id;
        bool found = false;
        // Passes when any entry carries this test process's id and a non-null file name.
        for (int i = 0; i < size; i++) found |= list[i]->pid == self && list[i]->fname != null;
        Assert.True(found);
    }
}
