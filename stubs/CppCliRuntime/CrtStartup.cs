// Stand-in for the C++/CLI start-up support (the C runtime's managed start-up code that a mixed
// assembly links in): the types and members Module1.cs and ModuleUninitializer use. Nothing
// calls the start-up here: a C# assembly needs no native start-up, so these only hold state.
using System;
using System.Runtime.InteropServices;
using CrtImplementationDetails;

namespace CrtImplementationDetails
{
    /// <summary>
    /// Keeps start-up state only: both init checks return false, InitializeAllStages just sets
    /// initializationComplete, the lock methods store, return or clear one object, and the
    /// remaining start-up and exit methods do nothing.
    /// </summary>
    internal class Progress { internal enum State { NotStarted, Started, Finished } }
    internal class ThisModule { }
    internal struct LanguageSupport { internal int root; }
    internal class ModuleLoadException : Exception
    {
        public ModuleLoadException(string message) : base(message) { }
        public ModuleLoadException(string message, Exception innerException) : base(message, innerException) { }
    }
    internal class ModuleLoadExceptionHandlerException : ModuleLoadException
    {
        public Exception NestedException;
        public ModuleLoadExceptionHandlerException(string message, Exception innerException, Exception nestedException) : base(message, innerException) { NestedException = nestedException; }
    }
}

internal struct ManagedStringRoot { internal int handle; }
internal struct _GUID { internal int a; internal short b, c; internal long d; }
internal struct _EXCEPTION_POINTERS { internal IntPtr record, context; }

internal enum __enative_startup_state { uninitialized, initializing, initialized }

internal unsafe partial class Module1
{
    internal static int moduleRefCount;
    internal static uint __native_dllmain_reason = uint.MaxValue;
    internal static uint __native_vcclrit_reason = uint.MaxValue;
    internal static bool processStarted, domainStarted, crtStarted, initializationComplete;
    internal static __enative_startup_state __native_startup_state;
    static object lockObject;

    internal static bool IsProcessInitRequired() { return false; }
    internal static bool IsDomainInitRequired() { return false; }
    internal static void InitializeDefaultDomain() { }
    internal static void InitializeAllStages(LanguageSupport* languageSupport) { initializationComplete = true; }
    internal static void UninitializeProcess() { }
    internal static void _exit_callback() { }
    internal static void _app_exit_callback() { }
    internal static void StoreLockObject(object value) { lockObject = value; }
    internal static object GetLockObject() { return lockObject; }
    internal static void DestroyLock() { lockObject = null; }
}
