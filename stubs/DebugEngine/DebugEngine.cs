// Stand-in for the .NET debug engine (another program's) that the bridge loads: it runs a small
// scripted debuggee on a thread of its own, one statement a line, stops at entry, and raises the
// engine's events.
// Statements: NAME = EXPR | global NAME = EXPR | shared NAME = EXPR | object NAME F=EXPR ...
// | array NAME EXPR ... | function NAME ... end | call NAME | print TEXT | throw TYPE | // comment.
// EXPR: numbers, "strings", variables (a.b, a[1]) joined by + or -, and one of = <> < > to compare.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using Sybase.EvmeLin.DbgControls;

namespace DotNetDebugEngine
{
    /// <summary>
    /// Runs a line-based script as the debuggee on a background thread. Run binds breakpoints set
    /// before loading, pushes the first frame and starts Debuggee, which pauses at the first
    /// statement; before each later statement it checks breakpoints (hit count, interval,
    /// condition) and the step mode, then executes it. Pause sets stepDone, raises the event and
    /// blocks on resume. Command, called from the caller's thread, sets the mode and step depth and
    /// releases the debuggee; the stepDone handle it returns is set again at the next pause or at
    /// exit. Variables are DbgValue lists kept per frame, plus shared and global lists; Resolve
    /// looks them up and Eval computes values as strings.
    /// </summary>
    public class DbgValue : IDbgValue
    {
        public string name, value, type;
        public int category, scope;
        public List<DbgValue> items = new List<DbgValue>();
        public DbgValue(string name, int category, int scope, string value) { this.name = name; this.category = category; this.scope = scope; Set(value); }
        void Set(string v) { value = v; type = category == SybVarCat.VC_OBJECT ? "object" : category == SybVarCat.VC_ARRAY ? "array" : int.TryParse(v, out _) ? "long" : "string"; }
        public override string Name => name;
        public override int SymType => 0;
        public override bool IsPBXTypeNull() => false;
        public override string GetPBXTypeName() => type;
        public override string Format => category == SybVarCat.VC_SIMPLE ? value : type + "[" + items.Count + "]";
        public override int Category => category;
        public override bool CanBeModified() => category == SybVarCat.VC_SIMPLE;
        public override bool IsConstant() => false;
        public override int FieldCount => category == SybVarCat.VC_OBJECT ? items.Count : 0;
        public override int ElementCount => category == SybVarCat.VC_ARRAY ? items.Count : 0;
        public override int Rank => category == SybVarCat.VC_ARRAY ? 1 : 0;
        public override int GetLowerBound(int dim) => 1;
        public override int GetUpperBound(int dim) => items.Count;
        public override IDbgValue GetFieldAt(int index) => items[index];
        public override IDbgValue GetElementAt(int index) => items[index];
        public override int Modify(string newValue)
        {
            if (!CanBeModified() || (type == "long" && !int.TryParse(newValue, out _))) return -1;
            Set(newValue.Trim('"'));
            return 0;
        }
        public override int SetNull() { value = null; return 0; }
        public override bool IsNull => category == SybVarCat.VC_SIMPLE && value == null;
        public override bool IsValid => true;
        public override int Scope => scope;
        public override bool IsTrueValueNull() => IsNull;
        public override bool DotNetType => false;
        public override object InitializeLifetimeService() => null;
    }

    public class Breakpoint : IDbgBreakpoint
    {
        public DebugEngine engine;
        public string source, condition;
        public int line, originalLine, interval, hits;
        public override bool Enabled { get; set; } = true;
        public override void Delete() { engine.breakpoints.Remove(this); }
        public override bool IsEqual(IDbgBreakpoint another) => another.GetSource() == source && another.GetLine() == line;
        public override string GetSource() => source;
        public override int GetLine() => line;
        public override int GetOriginalLine() => originalLine;
        public override object InitializeLifetimeService() => null;
    }

    public class Frame : IDbgFrame
    {
        public string function, source;
        public int line;
        public List<DbgValue> locals = new List<DbgValue>();
        public override string GetFunctionName() => function;
        public override string GetSource() => source;
        public override int GetLine() => line;
        public override bool NoSourcePosition() => false;
        public override bool IsManaged => true;
        public override object InitializeLifetimeService() => null;
    }

    public class DebugEngine : IDotNetDebugInterface
    {
        enum Mode { Continue, Into, Over, Out, RunTo, Detached, Kill }
        string source, appName = "app";
        string[] lines = new string[0];
        public List<Breakpoint> breakpoints = new List<Breakpoint>();
        List<Frame> frames = new List<Frame>();           // innermost first
        List<DbgValue> globals = new List<DbgValue>(), shared = new List<DbgValue>();
        Dictionary<string, int> catchExceptions = new Dictionary<string, int>();
        int active, stepDepth, runToLine, pid;
        Mode mode = Mode.Continue;
        volatile bool paused;
        bool resumed;
        AutoResetEvent resume = new AutoResetEvent(false);
        ManualResetEvent stepDone = new ManualResetEvent(true);
        PostOutputEventHandler onOutput; PostBreakPointEventHandler onBreakpoint; PostBreakPointNotifyEventHandler onBreakpointNotify;
        PostDebuggeExitEventHandler onExit; PostBreakEventHandler onBreak; PostException2EventHandler onException; PostStepCompleteEventHandler onStep;

        public override void InitalizeEngine(string appName, string arguments)   // attaching: the arguments name the script
        {
            this.appName = appName;
            if (File.Exists(arguments ?? "")) lines = File.ReadAllLines(source = arguments);
        }
        public override void InitalizeEngine(string appName) { this.appName = appName; }
        public override void InitalizeEngine(string filename, string workingDirectory, string arguments, string appName)
        {
            var path = string.IsNullOrEmpty(workingDirectory) ? filename : Path.Combine(workingDirectory, filename);
            lines = File.ReadAllLines(path);
            source = filename;
            this.appName = appName;
        }
        public override void SetAppObjectName(string name) { appName = name; }
        public override void SetOutputEvent(PostOutputEventHandler func) { onOutput = func; }
        public override void SetBreakPointEvent(PostBreakPointEventHandler func) { onBreakpoint = func; }
        public override void SetBreakPointNotifyEvent(PostBreakPointNotifyEventHandler func) { onBreakpointNotify = func; }
        public override void SetDebuggeeExitEvent(PostDebuggeExitEventHandler func) { onExit = func; }
        public override void SetBreakEvent(PostBreakEventHandler func) { onBreak = func; }
        public override void SetExceptionEvent(PostException2EventHandler func) { onException = func; }
        public override void SetStepCompleteEvent(PostStepCompleteEventHandler func) { onStep = func; }

        public override void Run()
        {
            breakpoints.ForEach(Bind);   // those set before the script was loaded
            frames.Add(new Frame { function = appName, source = source, line = 1 });
            new Thread(Debuggee) { IsBackground = true, Name = "debuggee" }.Start();
        }
        public override int STAAttach(int progid)
        {
            try { System.Diagnostics.Process.GetProcessById(progid); } catch (ArgumentException) { return 1; }
            pid = progid;
            Run();
            return 0;
        }
        public override void STADetach() { breakpoints.Clear(); Command(Mode.Detached); }
        public override void Kill() { Command(Mode.Kill); }

        WaitHandle Command(Mode m, int line = 0)
        {
            if (!paused && m != Mode.Kill && m != Mode.Detached) return stepDone;
            mode = m; runToLine = line; stepDepth = frames.Count;
            active = 0;   // the chosen frame is for inspecting: running starts from the top one
            stepDone.Reset();
            paused = false;
            resume.Set();
            return stepDone;
        }
        public override WaitHandle STAStepInto() => Command(Mode.Into);
        public override WaitHandle STAStepOut() => Command(Mode.Out);
        public override WaitHandle STAStepOver() => Command(Mode.Over);
        public override int STAContinue() { if (!paused) return -1; Command(Mode.Continue); return 0; }
        public override int RunToPosition(string source, int line) { if (!paused) return -1; Command(Mode.RunTo, line); return 0; }
        public override int STASetNextStatement(int line)
        {
            if (!paused || line < 1 || line > lines.Length) return -1;
            frames[0].line = line;
            return 0;
        }

        // The debuggee: runs statement by statement, stopping where the mode or a breakpoint says.
        void Debuggee()
        {
            bool entry = true;
            while (frames.Count > 0 && mode != Mode.Kill)
            {
                var f = frames[0];
                if (f.line > lines.Length) { frames.RemoveAt(0); continue; }
                var text = lines[f.line - 1].Trim();
                if (text.Length == 0 || text.StartsWith("//")) { f.line++; continue; }
                if (text.StartsWith("function ")) { f.line = EndOf(f.line) + 1; continue; }
                int at = f.line;
                if (entry) Pause(() => onBreak?.Invoke(f.source, f.line));   // stops at entry
                else if (!resumed) Stop(f);
                entry = false;
                if (mode == Mode.Kill) break;
                resumed = f.line != at;   // the next statement was set: run from there
                if (resumed) continue;
                try { Execute(f, text); }
                catch (ArgumentException e) { onOutput?.Invoke("error at line " + at + ": " + e.Message); }   // the script's mistake: reported, the run goes on
            }
            paused = false;
            stepDone.Set();
            onExit?.Invoke();
        }

        void Stop(Frame f)
        {
            var bp = breakpoints.FirstOrDefault(b => b.Enabled && b.line == f.line && b.source == f.source);
            if (bp != null && mode != Mode.Detached && Hit(bp)) Pause(() => onBreakpoint?.Invoke(bp));
            else if ((mode == Mode.Into) || (mode == Mode.Over && frames.Count <= stepDepth) || (mode == Mode.Out && frames.Count < stepDepth))
                Pause(() => onStep?.Invoke(f.source, f.line));
            else if (mode == Mode.RunTo && f.line == runToLine) Pause(() => onBreak?.Invoke(f.source, f.line));
        }

        bool Hit(Breakpoint bp)
        {
            bp.hits++;
            if (bp.interval > 1 && bp.hits % bp.interval != 0) return false;
            try { return string.IsNullOrEmpty(bp.condition) || Eval(bp.condition) != "0"; }
            catch (ArgumentException e) { onOutput?.Invoke("error in the condition at line " + bp.line + ": " + e.Message); return true; }   // reported as a script's mistake; it stops there
        }

        void Pause(Action raise)
        {
            paused = true;
            stepDone.Set();
            raise();
            resume.WaitOne();
        }

        int EndOf(int line)
        {
            while (line < lines.Length && lines[line - 1].Trim() != "end") line++;
            return line;
        }

        void Execute(Frame f, string text)
        {
            var words = text.Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
            string rest = text.Substring(words[0].Length).Trim();
            f.line++;
            switch (words[0])
            {
                case "print": onOutput?.Invoke(rest); break;
                case "end": frames.RemoveAt(0); break;
                case "call":
                    int at = Array.FindIndex(lines, l => l.Trim() == "function " + rest) + 1;
                    if (at == 0) throw new ArgumentException("no function " + rest);
                    frames.Insert(0, new Frame { function = rest, source = source, line = at + 1 });
                    break;
                case "throw":
                    catchExceptions.TryGetValue(rest, out int flag);
                    if (flag != 0 && mode != Mode.Detached)
                    {
                        int line = --f.line;
                        Pause(() => onException?.Invoke(rest, f.source, true));
                        resumed = f.line != line;
                        if (!resumed) f.line++;
                    }
                    break;
                case "global": Assign(globals, rest, VariableCategory.VAR_CATEGORY_GLOBAL); break;
                case "shared": Assign(shared, rest, VariableCategory.VAR_CATEGORY_SHARED); break;
                case "object":
                case "array":
                    var parts = Regex.Matches(rest, @"""[^""]*""|\S+").Cast<Match>().Select(m => m.Value).ToList();
                    bool obj = words[0] == "object";
                    var v = new DbgValue(parts[0], obj ? SybVarCat.VC_OBJECT : SybVarCat.VC_ARRAY, Scope(parts[0]), null);
                    for (int i = 1; i < parts.Count; i++)
                    {
                        var kv = parts[i].Split(new[] { '=' }, 2);
                        v.items.Add(new DbgValue(obj ? kv[0] : "[" + i + "]", SybVarCat.VC_SIMPLE, 0, Eval(kv[kv.Length - 1])));
                    }
                    f.locals.RemoveAll(l => l.name == v.name);
                    f.locals.Add(v);
                    break;
                default:
                    var target = Resolve(text.Substring(0, text.IndexOf('=')).Trim());
                    if (target != null) target.Modify(Eval(text.Substring(text.IndexOf('=') + 1)));
                    else Assign(f.locals, text, VariableCategory.VAR_CATEGORY_LOCAL);
                    break;
            }
        }

        static int Scope(string name) => name == "this" ? VariableCategory.VAR_CATEGORY_THIS : name == "parent" ? VariableCategory.VAR_CATEGORY_PARENT : VariableCategory.VAR_CATEGORY_LOCAL;

        void Assign(List<DbgValue> list, string text, int scope)
        {
            int eq = text.IndexOf('=');
            string name = text.Substring(0, eq).Trim();
            list.RemoveAll(l => l.name == name);
            list.Add(new DbgValue(name, SybVarCat.VC_SIMPLE, scope, Eval(text.Substring(eq + 1))));
        }

        // A variable by path (a, a.b, a[2]), nothing else: the active frame's first, then shared, then global.
        DbgValue Resolve(string path)
        {
            DbgValue v = null;
            if (!Regex.IsMatch(path, @"^[A-Za-z_]\w*(\.[A-Za-z_]\w*|\[\d+\])*$")) return null;
            foreach (Match m in Regex.Matches(path, @"([A-Za-z_]\w*)|\[(\d+)\]"))
            {
                if (v == null && m.Index == 0)
                    v = frames[active].locals.Concat(shared).Concat(globals).FirstOrDefault(x => x.name == m.Value);
                else if (v != null && m.Groups[2].Success && int.Parse(m.Groups[2].Value) - 1 < v.items.Count)
                    v = v.items[int.Parse(m.Groups[2].Value) - 1];
                else
                    v = v?.items.FirstOrDefault(x => x.name == m.Value);
                if (v == null) return null;
            }
            return v;
        }

        const string Token = @"""[^""]*""|\d+|[A-Za-z_][\w.\[\]]*|<>|[-+=<>]";

        string Eval(string expr)
        {
            if (Regex.Replace(expr, Token, "").Trim().Length > 0) throw new ArgumentException("cannot evaluate " + expr);
            var toks = Regex.Matches(expr, Token).Cast<Match>().Select(m => m.Value).ToList();
            int cmp = toks.FindIndex(t => t == "=" || t == "<>" || t == "<" || t == ">");
            if (cmp < 0) return Sum(toks);
            string a = Sum(toks.Take(cmp).ToList()), b = Sum(toks.Skip(cmp + 1).ToList());
            int c = int.TryParse(a, out int x) && int.TryParse(b, out int y) ? x.CompareTo(y) : string.CompareOrdinal(a, b);
            bool r = toks[cmp] == "=" ? c == 0 : toks[cmp] == "<>" ? c != 0 : toks[cmp] == "<" ? c < 0 : c > 0;
            return r ? "1" : "0";
        }

        string Sum(List<string> toks)
        {
            if (toks.Count % 2 == 0 || toks.Where((t, i) => i % 2 == 1 && t != "+" && t != "-").Any()) throw new ArgumentException("cannot evaluate " + string.Join(" ", toks));
            string acc = Term(toks[0]);
            for (int i = 1; i + 1 < toks.Count; i += 2)
            {
                string t = Term(toks[i + 1]);
                if (int.TryParse(acc, out int x) && int.TryParse(t, out int y)) acc = (toks[i] == "+" ? x + y : x - y).ToString();
                else acc += t;
            }
            return acc;
        }

        string Term(string t)
        {
            if (t.StartsWith("\"")) return t.Trim('"');
            if (char.IsDigit(t[0])) return t;
            var v = Resolve(t);
            if (v == null) throw new ArgumentException("unknown variable " + t);
            return v.value;
        }

        public override void SetBreakPoint(string fileName, int lineNo)
        {
            if (GetBreakPoint(fileName, lineNo) != null) return;
            var bp = new Breakpoint { engine = this, source = fileName, originalLine = lineNo };
            breakpoints.Add(bp);
            Bind(bp);
        }
        // Moves the breakpoint to the first statement at or after the line it was set on.
        void Bind(Breakpoint bp)
        {
            int line = bp.originalLine;
            while (line < lines.Length && (lines[line - 1].Trim().Length == 0 || lines[line - 1].Trim().StartsWith("//"))) line++;
            bp.line = line;
            onBreakpointNotify?.Invoke(bp, BreakpointState.STUP);
        }
        public override void RemoveBreakPoint(string fileName, int lineNo) { GetBreakPoint(fileName, lineNo)?.Delete(); }
        public override IDbgBreakpoint GetBreakPoint(string source, int line) => breakpoints.FirstOrDefault(b => b.source == source && (b.originalLine == line || b.line == line));
        public override int SetConditionBreakPoint(string source, int line, string expression)
        {
            var bp = (Breakpoint)GetBreakPoint(source, line);
            if (bp == null) return -1;
            bp.condition = expression;
            return 0;
        }
        public override int SetIntervalBreakPoint(string source, int line, int interval)
        {
            var bp = (Breakpoint)GetBreakPoint(source, line);
            if (bp == null) return -1;
            bp.interval = interval;
            bp.hits = 0;
            return 0;
        }

        public override int STAGetStackFrameCount() => frames.Count;
        public override IDbgFrame GetStackFrameAt(int index) => index < frames.Count ? frames[index] : null;
        public override IDbgFrame SetActiveStackFrame(int index) { active = index; return frames[index]; }
        public override int STAGetActiveStackFrameIndex() => active;
        List<DbgValue> Locals => frames[active].locals.Where(l => l.scope == VariableCategory.VAR_CATEGORY_LOCAL).ToList();
        public override IDbgValue STAGetLocalVariableAt(int index) => index < Locals.Count ? Locals[index] : null;
        public override int STAGetLocalVariableCount() => Locals.Count;
        public override IDbgValue STAGetSharedVariableAt(int index) => index < shared.Count ? shared[index] : null;
        public override int STAGetSharedVariableCount() => shared.Count;
        public override IDbgValue STAGetGlobalVariableAt(int index) => index < globals.Count ? globals[index] : null;
        public override int STAGetGlobalVariableCount() => globals.Count;
        public override IDbgValue STAGetParent() => Resolve("parent");
        public override IDbgValue GetThis() => Resolve("this");
        public override bool IsVariable(string expr) => Resolve(expr) != null;
        public override object EvaluateExpress(string expr, int scope, bool bFuncInvoke)
        {
            var v = Resolve(expr);
            if (v != null) return v;
            try { return new DbgValue(expr, SybVarCat.VC_SIMPLE, VariableCategory.VAR_CATEGORY_EXPR_EVALUATION, Eval(expr)); }
            catch (ArgumentException e) { return e.Message; }
        }
        public override void RefreshVariables() { }
        public override ICollection EnumProcesses()
        {
            var list = new ArrayList();
            foreach (var p in System.Diagnostics.Process.GetProcesses())
            {
                try { list.Add(new ProcessInfo { fname = p.ProcessName, title = p.ProcessName, pid = p.Id }); }
                catch (InvalidOperationException) { }   // it ended after the listing: no longer a running process
            }
            return list;
        }
        public override void SetActivateDebugeeProcessID(int pID) { pid = pID; }
        public override int EnableCatchException(string exception, int flag) { catchExceptions[exception] = flag; return 0; }
        public override object InitializeLifetimeService() => null;
    }
}
