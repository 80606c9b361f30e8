/*
 * Declares the remotable contract of a debugger engine: an abstract control interface for
 * launching or attaching, stepping, breakpoints, stacks, variables and expression evaluation, plus
 * the abstract frame, breakpoint and value types it returns. Every type derives from
 * MarshalByRefObject, so callers in another AppDomain hold proxies. Concrete classes here return
 * null from InitializeLifetimeService, and abstract ones force subclasses to choose their own
 * lease.
 */
namespace Sybase.EvmeLin.DbgControls
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.ConstrainedExecution;
    using System.Runtime.InteropServices;
    using System.Runtime.Remoting.Lifetime;
    using System.Security;
    using System.Security.Permissions;
    using System.Threading;
    using CrtImplementationDetails;

    /// <summary>
    /// Process record made of a file name, a title and a process id; across a remoting boundary it
    /// is passed as a proxy, not copied.
    /// </summary>
    public class ProcessInfo : MarshalByRefObject
    {
        public string fname;
        public string title;
        public int pid;

        /// <summary>
        /// Returning null gives an infinite remoting lease, so a remote proxy never loses the
        /// object to lease expiry; it lives until its domain unloads.
        /// </summary>
        public override object InitializeLifetimeService()
        {
            return null;
        }
    }

    public abstract class IDbgFrame : MarshalByRefObject
    {
        public abstract string GetFunctionName();
        public abstract string GetSource();
        public abstract int GetLine();
        /// <summary>
        /// Redeclared abstract so every concrete frame must state its own lease policy instead of
        /// inheriting the base class's default lease.
        /// </summary>
        public abstract override object InitializeLifetimeService();
        /// <summary>
        /// U1 marshals the bool as a single byte rather than the default four-byte Win32 BOOL when
        /// it crosses a native boundary.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public abstract bool NoSourcePosition();

        public abstract bool IsManaged { [return: MarshalAs(UnmanagedType.U1)] get; }
    }

    /// <summary>
    /// Abstract breakpoint handle, as returned by GetBreakPoint, with separate accessors for its
    /// current and its original line.
    /// </summary>
    public abstract class IDbgBreakpoint : MarshalByRefObject
    {
        public abstract void Delete();
        [return: MarshalAs(UnmanagedType.U1)]
        public abstract bool IsEqual(IDbgBreakpoint another);
        public abstract string GetSource();
        public abstract int GetLine();
        public abstract int GetOriginalLine();
        public abstract override object InitializeLifetimeService();
        public abstract bool Enabled { [return: MarshalAs(UnmanagedType.U1)] get; [param: MarshalAs(UnmanagedType.U1)] set; }
    }

    /// <summary>
    /// Same Category idea as IDbgValue, except that here it can also be set.
    /// </summary>
    public abstract class IInternalDbgValue : MarshalByRefObject
    {
        public abstract override object InitializeLifetimeService();
        public abstract int Category { get; set; }
    }

    /// <summary>
    /// Abstract debuggee value that exposes nested values in two ways: FieldCount with GetFieldAt,
    /// and ElementCount, Rank and per-dimension bounds with GetElementAt.
    /// </summary>
    public abstract class IDbgValue : MarshalByRefObject
    {
        public abstract string Name { get; }
        public abstract int SymType { get; }
        [return: MarshalAs(UnmanagedType.U1)]
        public abstract bool IsPBXTypeNull();
        public abstract string GetPBXTypeName();
        public abstract string Format { get; }
        public abstract int Category { get; }
        [return: MarshalAs(UnmanagedType.U1)]
        public abstract bool CanBeModified();
        [return: MarshalAs(UnmanagedType.U1)]
        public abstract bool IsConstant();
        public abstract int FieldCount { get; }
        public abstract int ElementCount { get; }
        public abstract int Rank { get; }
        public abstract int GetLowerBound(int dim);
        public abstract int GetUpperBound(int dim);
        public abstract IDbgValue GetFieldAt(int index);
        public abstract int Modify(string newValue);
        public abstract int SetNull();
        public abstract bool IsNull { [return: MarshalAs(UnmanagedType.U1)] get; }
        public abstract bool IsValid { [return: MarshalAs(UnmanagedType.U1)] get; }
        public abstract IDbgValue GetElementAt(int index);
        public abstract int Scope { get; }
        [return: MarshalAs(UnmanagedType.U1)]
        public abstract bool IsTrueValueNull();
        public abstract override object InitializeLifetimeService();

        public abstract bool DotNetType { [return: MarshalAs(UnmanagedType.U1)] get; }
    }

    /// <summary>
    /// Abstract engine control surface. InitalizeEngine has three overloads: an application name
    /// alone, a name with arguments, and a version that also takes a file name and a working
    /// directory.
    /// </summary>
    public abstract class IDotNetDebugInterface : MarshalByRefObject
    {
        public abstract void InitalizeEngine(string appName, string arguments);
        public abstract void InitalizeEngine(string appName);
        public abstract void InitalizeEngine(string filename, string workingDirectory, string arguments, string appName);
        public abstract void SetAppObjectName(string name);
        public abstract void Run();
        public abstract void Kill();
        public abstract int STAAttach(int progid);
        public abstract void STADetach();
        /// <summary>
        /// The three step calls hand back a WaitHandle for the caller to wait on, while STAContinue
        /// and RunToPosition return an int.
        /// </summary>
        public abstract WaitHandle STAStepInto();
        public abstract WaitHandle STAStepOut();
        public abstract WaitHandle STAStepOver();
        public abstract int STAContinue();
        public abstract int RunToPosition(string source, int line);
        public abstract int STASetNextStatement(int line);
        /// <summary>
        /// Breakpoints are addressed by source name and line. The conditional and interval variants
        /// return an int, while SetBreakPoint and RemoveBreakPoint return nothing.
        /// </summary>
        public abstract void SetBreakPoint(string fileName, int lineNo);
        public abstract void RemoveBreakPoint(string fileName, int lineNo);
        public abstract IDbgBreakpoint GetBreakPoint(string source, int line);
        /// <summary>
        /// Each Set...Event call gives the engine one delegate for a single kind of notification,
        /// with a delegate type specific to that event.
        /// </summary>
        public abstract void SetOutputEvent(PostOutputEventHandler func);
        public abstract void SetBreakPointEvent(PostBreakPointEventHandler func);
        public abstract void SetBreakPointNotifyEvent(PostBreakPointNotifyEventHandler func);
        public abstract void SetDebuggeeExitEvent(PostDebuggeExitEventHandler func);
        public abstract void SetBreakEvent(PostBreakEventHandler func);
        public abstract void SetExceptionEvent(PostException2EventHandler func);
        public abstract void SetStepCompleteEvent(PostStepCompleteEventHandler func);
        /// <summary>
        /// Stack frames, and local, shared and global variables, are read as a count followed by
        /// indexed access.
        /// </summary>
        public abstract int STAGetStackFrameCount();
        public abstract IDbgFrame GetStackFrameAt(int index);
        public abstract IDbgFrame SetActiveStackFrame(int index);
        public abstract int STAGetActiveStackFrameIndex();
        public abstract IDbgValue STAGetLocalVariableAt(int index);
        public abstract int STAGetLocalVariableCount();
        public abstract IDbgValue STAGetSharedVariableAt(int index);
        public abstract int STAGetSharedVariableCount();
        public abstract IDbgValue STAGetGlobalVariableAt(int index);
        public abstract int STAGetGlobalVariableCount();
        public abstract IDbgValue STAGetParent();
        public abstract IDbgValue GetThis();
        [return: MarshalAs(UnmanagedType.U1)]
        public abstract bool IsVariable(string expr);
        /// <summary>
        /// The result is typed only as object, so callers must check its runtime type; bFuncInvoke
        /// is marshaled as one byte.
        /// </summary>
        public abstract object EvaluateExpress(string expr, int scope, [MarshalAs(UnmanagedType.U1)] bool bFuncInvoke);
        public abstract void RefreshVariables();
        public abstract int SetConditionBreakPoint(string source, int line, string expression);
        public abstract int SetIntervalBreakPoint(string source, int line, int interval);
        public abstract ICollection EnumProcesses();
        public abstract void SetActivateDebugeeProcessID(int pID);
        public abstract int EnableCatchException(string exception, int flag);
        public abstract override object InitializeLifetimeService();
    }

    /// <summary>
    /// It has no members beyond the infinite lease, so a remote reference to it stays valid until
    /// its AppDomain unloads.
    /// </summary>
    public class Factory : MarshalByRefObject
    {
        public override object InitializeLifetimeService()
        {
            return null;
        }
    }
}
