// Stand-in for the IDE's native debugger types (the host's C++ headers): the interfaces the IDE
// sees (IPBX_*), its callback interface IPB_Debugger, the session data it hands in, and the C*
// objects with their constructors as the bridge calls them. Members as called, nothing more.
using System;
using System.Runtime.InteropServices;

public struct IPBX_DebugSession { }
public struct IPBX_Breakpoint { }
public struct IPBX_RoutineBreakpoint { }
public struct IPBX_TempBreak { }
public struct IPBX_ProgramBreak { }
public struct IPBX_ExceptionBreak { }
public struct IPBX_StackFrame { }
public struct IPBX_Type { }
public struct IPBX_InstantiatedType { }
public struct IPBX_Variable { }
public struct IPBX_SimpleVariable { }
public struct IPBX_ArrayVariable { }
public struct IPBX_ObjectVariable { }
public struct IPBX_SharedHeader { }
public struct IPBX_Expression { }

// The IDE's callbacks: native function pointers it fills in before the session starts.
public unsafe struct IPB_Debugger
{
    public delegate void TextProc(char* text);
    public delegate void BreakpointProc(IPBX_Breakpoint* bp);
    public delegate void BreakpointStatusProc(IPBX_Breakpoint* bp, int status);
    public delegate void PositionProc(char* source, int line);
    public delegate void ExceptionProc(char* type, char* source, bool firstChance);
    public delegate void ExitProc();
    public IntPtr output, breakpointHit, breakpointStatus, breakAt, stepComplete, exception, debuggeeExit;

    public void Output(char* text) { Marshal.GetDelegateForFunctionPointer<TextProc>(output)(text); }
    public void BreakpointHit(IPBX_Breakpoint* bp) { Marshal.GetDelegateForFunctionPointer<BreakpointProc>(breakpointHit)(bp); }
    public void BreakpointStatus(IPBX_Breakpoint* bp, int status) { Marshal.GetDelegateForFunctionPointer<BreakpointStatusProc>(breakpointStatus)(bp, status); }
    public void Break(char* source, int line) { Marshal.GetDelegateForFunctionPointer<PositionProc>(breakAt)(source, line); }
    public void StepComplete(char* source, int line) { Marshal.GetDelegateForFunctionPointer<PositionProc>(stepComplete)(source, line); }
    public void Exception(char* type, char* source, bool firstChance) { Marshal.GetDelegateForFunctionPointer<ExceptionProc>(exception)(type, source, firstChance); }
    public void DebuggeeExit() { Marshal.GetDelegateForFunctionPointer<ExitProc>(debuggeeExit)(); }
}

[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
public unsafe struct PB_DebuggerData
{
    public int size;
    public int version;
    public fixed char target[256];
    public fixed char arguments[1024];
    public fixed char workingDir[260];
    public fixed char appName[256];
    public int sessionKind;
}

public struct PBNETDebuggerData { public PB_DebuggerData data; }

public unsafe struct PBProcessInfo { public int pid; public char* fname; public char* title; }

public unsafe struct CWinFormDebugSession { public void* vtable; public IPB_Debugger* debugger; public IPBX_StackFrame* activeFrame; public PBNETDebuggerData* data; }
public unsafe struct CWebFormDebugSession { public void* vtable; public IPB_Debugger* debugger; public IPBX_StackFrame* activeFrame; public PBNETDebuggerData* data; }
public unsafe struct CRoutineBreakpoint { public void* vtable; public IPBX_DebugSession* session; public char* source; public int line; public bool enabled; public char* condition; public int interval; public int state; public bool temporary; }
public struct CTempBreakpoint { }
public struct CProgramBreak { }
public struct CExceptionBreak { }
public unsafe struct CStackFrame { public void* vtable; public char* display; public char* source; public int line; public bool active; public IPBX_DebugSession* session; }
public unsafe struct CPBType { public void* vtable; public char* name; }
public unsafe struct CSimpleVariable { public void* vtable; public char* name; public char* value; public char* typeName; public int dataType; public int scope; public bool readOnly; public bool constant; public IPBX_Type* type; }
public unsafe struct CObjectVariable { public void* vtable; public char* name; public char* value; public char* typeName; public int fieldCount; public bool fromExpression; }
public unsafe struct CArrayVariable { public void* vtable; public char* name; public char* value; public char* typeName; public int dimensionCount; public int elementCount; public int dataType; public bool fromExpression; }
public unsafe struct CSharedHeader { public void* vtable; public char* name; public char* typeName; public int fieldCount; public bool fromExpression; }
public struct CExpression { }

internal unsafe partial class Module1
{
    static char* Dup(char* s)
    {
        if (s == null) return null;
        var d = (char*)@new((uint)(lstrlenW(s) * 2 + 2));
        return lstrcpyW(d, s);
    }

    /// <summary>
    /// Each constructor here leaves vtable null and only copies strings and sets fields, unlike a
    /// C++ constructor of a class with virtual members, which sets its vtable pointer, so these
    /// objects have no callable methods.
    /// </summary>
    internal static CPBType* ConstructPBType(CPBType* p, char* name) { p->vtable = null; p->name = Dup(name); return p; }

    internal static CSimpleVariable* ConstructSimpleVariable(CSimpleVariable* p, char* name, char* value, char* typeName, int dataType, int scope, bool canBeModified, bool constant)
    {
        p->vtable = null; p->name = Dup(name); p->value = Dup(value); p->typeName = Dup(typeName);
        p->dataType = dataType; p->scope = scope; p->readOnly = !canBeModified; p->constant = constant;
        p->type = typeName == null ? null : (IPBX_Type*)ConstructPBType((CPBType*)@new((uint)sizeof(CPBType)), typeName);
        return p;
    }

    internal static CObjectVariable* ConstructObjectVariable(CObjectVariable* p, char* name, char* value, char* typeName, int fieldCount, bool fromExpression)
    {
        p->vtable = null; p->name = Dup(name); p->value = Dup(value); p->typeName = Dup(typeName);
        p->fieldCount = fieldCount; p->fromExpression = fromExpression;
        return p;
    }

    internal static CArrayVariable* ConstructArrayVariable(CArrayVariable* p, char* name, char* value, char* typeName, int elementCount, int rank, int dataType, bool fromExpression)
    {
        p->vtable = null; p->name = Dup(name); p->value = Dup(value); p->typeName = Dup(typeName);
        p->elementCount = elementCount; p->dimensionCount = rank; p->dataType = dataType; p->fromExpression = fromExpression;
        return p;
    }

    internal static CSharedHeader* ConstructSharedHeader(CSharedHeader* p, char* name, char* typeName, int fieldCount, bool fromExpression)
    {
        p->vtable = null; p->name = Dup(name); p->typeName = Dup(typeName); p->fieldCount = fieldCount; p->fromExpression = fromExpression;
        return p;
    }

    internal static CRoutineBreakpoint* ConstructRoutineBreakpoint(CRoutineBreakpoint* p, IPBX_DebugSession* session, char* source, int line, bool temporary)
    {
        p->vtable = null; p->session = session; p->source = Dup(source); p->line = line; p->enabled = true;
        p->condition = null; p->interval = 0; p->state = 0; p->temporary = temporary;
        return p;
    }

    internal static CStackFrame* ConstructStackFrame(CStackFrame* p, char* source, int line, bool active, IPBX_DebugSession* session)
    {
        p->vtable = null; p->display = null; p->source = Dup(source); p->line = line; p->active = active; p->session = session;
        return p;
    }
}
