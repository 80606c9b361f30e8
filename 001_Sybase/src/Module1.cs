/*
 * Connects a native debugger interface to a managed debugging engine. Flat static functions take a
 * raw pointer to a native object as self, read its fields at fixed byte offsets, and hand the work
 * to the single shared WrapDebugSession.pWrapDebugSession instance. PB_CreateDebugSession picks a
 * session type from the debugger data, allocates it with the native new operator and constructs
 * it; construction creates the shared bridge if it is absent and initializes its domain, while the
 * Release functions tear the bridge down and set it to null. Breakpoint, stack frame, type and
 * variable functions mostly return stored fields or fixed answers, and value changes, bounds,
 * elements and fields go through the bridge. The first part of the class keeps module load and
 * unload bookkeeping: a reference count, a GCHandle-rooted error message that names the failing
 * load stage, a lazily created lock and a fixed-size exit list.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Security;
using System.Threading;
using CrtImplementationDetails;

internal partial class Module1
{
	/// <summary>
	/// Set to 1 by the first OnDomainUnload that gets past its check, through Interlocked.Exchange,
	/// so later unload events skip teardown; ResetModuleUnloaded puts it back to 0.
	/// </summary>
	[FixedAddressValueType]
	internal static int moduleUnloaded;

	/// <summary>
	/// The Progress.State fields track load stages; each matching Reset method below sets one back
	/// to NotStarted and touches nothing else.
	/// </summary>
	[FixedAddressValueType]
	internal static Progress.State appDomainProgress;

	/// <summary>
	/// Cleared by ResetNativeInitialized.
	/// </summary>
	[FixedAddressValueType]
	internal static bool nativeInitialized;

	[FixedAddressValueType]
	internal static Progress.State nativeProgress;

	/// <summary>
	/// OnDomainUnload does nothing while this is 0, so an unload that arrives before initialization
	/// finishes leaves moduleRefCount alone.
	/// </summary>
	[FixedAddressValueType]
	internal static int moduleInitialized;

	[FixedAddressValueType]
	internal static Progress.State processProgress;

	[FixedAddressValueType]
	internal static Progress.State vtablesProgress;

	/// <summary>
	/// Capacity of the exit list in entries; the _initatexit methods set it to 32 for a 128-byte
	/// block, which gives 4 bytes per entry.
	/// </summary>
	[FixedAddressValueType]
	internal static uint __exit_list_size_app_domain;

	/// <summary>
	/// Start of the exit list, kept in EncodePointer form, so it has to pass through DecodePointer
	/// before it can be dereferenced.
	/// </summary>
	[FixedAddressValueType]
	internal unsafe static delegate*<void>* __onexitbegin_app_domain;

	/// <summary>
	/// End of the filled part of the list; equal to the start right after allocation, which means
	/// the list is empty.
	/// </summary>
	[FixedAddressValueType]
	internal unsafe static delegate*<void>* __onexitend_app_domain;

	/// <summary>
	/// Raw value of the GCHandle for the lock object; GetLockHandle turns a non-null value back
	/// into a GCHandle, and CreateLockHandle clears it before a new object is stored.
	/// </summary>
	[FixedAddressValueType]
	internal unsafe static void* lockHandle;

	/// <summary>
	/// Number of outstanding lock references; RemoveLockReference destroys the lock when this
	/// reaches 0.
	/// </summary>
	[FixedAddressValueType]
	internal static int lockRefCount;

	[DllImport("KERNEL32.dll", CallingConvention = CallingConvention.Winapi, EntryPoint = "DecodePointer", ExactSpelling = false)]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[SuppressUnmanagedCodeSecurity]
	[SecurityCritical]
	public unsafe static extern void* DecodePointer(void* Ptr);

	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "_encoded_null")]
	[SuppressUnmanagedCodeSecurity]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[SecurityCritical]
	public unsafe static extern void* _encoded_null();

	/// <summary>
	/// Encodes the exit list block address before it is stored in the static fields.
	/// </summary>
	[DllImport("KERNEL32.dll", CallingConvention = CallingConvention.Winapi, EntryPoint = "EncodePointer", ExactSpelling = false)]
	[SuppressUnmanagedCodeSecurity]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[SecurityCritical]
	public unsafe static extern void* EncodePointer(void* Ptr);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void* _getFiberPtrId();

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "_amsg_exit", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void _amsg_exit(int p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void __security_init_cookie();

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("KERNEL32.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "Sleep", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void Sleep(uint p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "_cexit", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void _cexit();

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "terminate", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void terminate();

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "__FrameUnwindFilter", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int __FrameUnwindFilter(_EXCEPTION_POINTERS* p0);

	/// <summary>
	/// Copies up to and including the terminator, so the destination needs (length + 1) × 2 bytes,
	/// the size that SimpleVariable_SetValue allocates.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("KERNEL32.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "lstrcpyW", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern char* lstrcpyW(char* p0, char* p1);

	/// <summary>
	/// Operator new from the runtime library, bound by its mangled name; blocks from it are paired
	/// with delete below, while strings from the bridge's Format are freed with
	/// Marshal.FreeHGlobal.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "??2@YAPAXI@Z", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void* @new(uint p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("KERNEL32.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "lstrcatW", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern char* lstrcatW(char* p0, char* p1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "??3@YAXPAX@Z", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void delete(void* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "_purecall", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern int _purecall();

	/// <summary>
	/// Counts characters without the terminator, which is why callers add 1 before sizing a copy.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("KERNEL32.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "lstrlenW", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int lstrlenW(char* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("KERNEL32.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "lstrcmpW", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int lstrcmpW(char* p0, char* p1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "wcsrchr", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern char* wcsrchr(char* p0, [MarshalAs(UnmanagedType.U2)] char p1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("KERNEL32.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "lstrcmpiW", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int lstrcmpiW(char* p0, char* p1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "_itow_s", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int _itow_s(int p0, char* p1, uint p2, int p3);

	/// <summary>
	/// Returns true when no DllMain reason is recorded (uint.MaxValue), or when a vcclrit reason is
	/// recorded. Otherwise it returns true only if the DllMain reason is neither 0 nor 1. For
	/// example, a DllMain reason of 1 with no vcclrit reason gives false, and a reason of 2 gives
	/// true.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsDllMainReasonSafe()
	{
		byte reasonSet;
		if (__native_dllmain_reason == uint.MaxValue)
		{
			reasonSet = 0;
		}
		else
		{
			reasonSet = 1;
		}
		byte reasonSetValue = (byte)reasonSet;
		if (reasonSetValue == 0)
		{
			return true;
		}
		byte vcclritSet;
		if (__native_vcclrit_reason == uint.MaxValue)
		{
			vcclritSet = 0;
		}
		else
		{
			vcclritSet = 1;
		}
		byte vcclritSetValue = (byte)vcclritSet;
		if (vcclritSetValue != 0)
		{
			return true;
		}
		byte otherReason;
		if ((byte)((__native_dllmain_reason == 1u) ? 1 : 0) == 0 && (byte)((__native_dllmain_reason == 0) ? 1 : 0) == 0)
		{
			otherReason = 1;
		}
		else
		{
			otherReason = 0;
		}
		byte otherReasonValue = (byte)otherReason;
		return (byte)((otherReasonValue != 0) ? 1 : 0) != 0;
	}

	/// <summary>
	/// Reports a failure during cleanup while the original load failure is still pending and
	/// carries both exceptions; nestedException is null when the cleanup threw a non-Exception
	/// object.
	/// </summary>
	internal static void ThrowNestedModuleLoadException(Exception innerException, Exception nestedException)
	{
		throw new ModuleLoadExceptionHandlerException("A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n", innerException, nestedException);
	}

	internal static void ThrowModuleLoadException(string errorMessage)
	{
		throw new ModuleLoadException(errorMessage);
	}

	internal static void ThrowModuleLoadException(string errorMessage, Exception innerException)
	{
		throw new ModuleLoadException(errorMessage, innerException);
	}

	/// <summary>
	/// Hands the handler to ModuleUninitializer; RunUnloadRegistrationStage uses this to have
	/// OnDomainUnload called when the domain unloads.
	/// </summary>
	internal static void RegisterModuleUninitializer(EventHandler handler)
	{
		ModuleUninitializer._ModuleUninitializer.AddHandler(handler);
	}

	/// <summary>
	/// Reads the 16-byte native GUID field by field: a 4-byte value at offset 0, 2-byte values at
	/// offsets 4 and 6, then single bytes at offsets 8 to 15. The multi-byte parts are read in the
	/// machine's byte order, matching the order the Guid constructor takes them in.
	/// </summary>
	[SecuritySafeCritical]
	internal unsafe static Guid ToManagedGuid(_GUID* guid)
	{
		Guid result = new Guid((uint)(*(int*)guid), *(ushort*)((nint)guid + 4), *(ushort*)((nint)guid + 6), *(byte*)((nint)guid + 8), *(byte*)((nint)guid + 9), *(byte*)((nint)guid + 10), *(byte*)((nint)guid + 11), *(byte*)((nint)guid + 12), *(byte*)((nint)guid + 13), *(byte*)((nint)guid + 14), *(byte*)((nint)guid + 15));
		return result;
	}

	/// <summary>
	/// Returns 0 for any cookie; the KeepAlive call has no bearing on the result.
	/// </summary>
	[SecuritySafeCritical]
	internal unsafe static int DefaultDomainCallback(void* cookie)
	{
		GC.KeepAlive(int.MaxValue);
		return 0;
	}

	/// <summary>
	/// True when process initialization is required and processStarted is false, or when domain
	/// initialization is required, domainStarted is false and the native startup state is its zero
	/// value. Example: no process init needed, domain init needed, domainStarted false and state 0
	/// gives true; the same case with a non-zero state gives false.
	/// </summary>
	[SecuritySafeCritical]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool NeedsInitialization()
	{
		byte needed;
		if ((IsProcessInitRequired() && !processStarted) || (IsDomainInitRequired() && !domainStarted && (int)__native_startup_state == 0))
		{
			needed = 1;
		}
		else
		{
			needed = 0;
		}
		byte neededValue = (byte)needed;
		return (byte)((neededValue != 0) ? 1 : 0) != 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsInitializationComplete()
	{
		return initializationComplete;
	}

	/// <summary>
	/// Each Reset method restores one piece of load state, so a full reset takes a call to every
	/// one of them.
	/// </summary>
	internal static void ResetModuleInitialized()
	{
		moduleInitialized = 0;
	}

	internal static void ResetModuleUnloaded()
	{
		moduleUnloaded = 0;
	}

	internal static void ResetNativeInitialized()
	{
		nativeInitialized = false;
	}

	internal static void ResetProcessProgress()
	{
		processProgress = Progress.State.NotStarted;
	}

	internal static void ResetNativeProgress()
	{
		nativeProgress = Progress.State.NotStarted;
	}

	internal static void ResetVtablesProgress()
	{
		vtablesProgress = Progress.State.NotStarted;
	}

	internal static void ResetAppDomainProgress()
	{
		appDomainProgress = Progress.State.NotStarted;
	}

	/// <summary>
	/// Replaces the message in the language support root before doing the work, so if
	/// InitializeDefaultDomain throws, InitializeLanguageSupport reports this stage's text rather
	/// than the generic one.
	/// </summary>
	[SecurityCritical]
	internal unsafe static void RunDefaultDomainStage(LanguageSupport* languageSupport)
	{
		SetRootTarget((ManagedStringRoot*)languageSupport, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
		InitializeDefaultDomain();
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static void RunUnloadRegistrationStage(LanguageSupport* languageSupport)
	{
		SetRootTarget((ManagedStringRoot*)languageSupport, "The C++ module failed to load during registration for the unload events.\n");
		RegisterModuleUninitializer(new EventHandler(OnDomainUnload));
	}

	[SecurityCritical]
	internal static void RunAppExitCallbacks()
	{
		_app_exit_callback();
	}

	/// <summary>
	/// Runs the exit callbacks first, then clears the started flags. The runtime library is shut
	/// down with _cexit, and the startup state set back to uninitialized, only while crtStarted is
	/// set, so a second call does not repeat _cexit. Always returns 0.
	/// </summary>
	[SecurityCritical]
	internal unsafe static int OnProcessExit(void* cookie)
	{
		_exit_callback();
		processStarted = false;
		if (crtStarted)
		{
			_cexit();
			__native_startup_state = __enative_startup_state.uninitialized;
			crtStarted = false;
		}
		domainStarted = false;
		return 0;
	}

	[SecurityCritical]
	[PrePrepareMethod]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	internal static void OnDomainUnload(object source, EventArgs arguments)
	{
		// Only the first unload after initialization gets through: Interlocked.Exchange returns
		// the old value, so any later or concurrent call sees 1 and skips the body.
		if (moduleInitialized != 0 && Interlocked.Exchange(ref moduleUnloaded, 1) == 0)
		{
			// Each successful load adds one to moduleRefCount; the call that brings it to 0 also
			// tears down process state, after running this domain's exit callbacks.
			bool lastReference = Interlocked.Decrement(ref moduleRefCount) == 0;
			RunAppExitCallbacks();
			if ((byte)(lastReference ? 1 : 0) != 0)
			{
				UninitializeProcess();
			}
		}
	}

	/// <summary>
	/// Gives back the reference taken by InitializeLanguageSupport and runs the same teardown as
	/// OnDomainUnload. Any failure during this is rethrown as a nested load exception that still
	/// carries innerException, so the first failure is kept.
	/// </summary>
	[DebuggerStepThrough]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[SecurityCritical]
	internal unsafe static void CleanupAfterLoadFailure(LanguageSupport* languageSupport, Exception innerException)
	{
		try
		{
			bool lastReference = Interlocked.Decrement(ref moduleRefCount) == 0;
			RunAppExitCallbacks();
			if (lastReference)
			{
				UninitializeProcess();
			}
		}
		catch (Exception nestedException)
		{
			ThrowNestedModuleLoadException(innerException, nestedException);
		}
		catch
		{
			ThrowNestedModuleLoadException(innerException, null);
		}
	}

	/// <summary>
	/// Has to run before any SetRootTarget or GetRootTarget on the same structure, because those
	/// read the handle it stores; DestructLanguageSupport frees that handle.
	/// </summary>
	[SecurityCritical]
	internal unsafe static LanguageSupport* ConstructLanguageSupport(LanguageSupport* languageSupport)
	{
		AllocateRoot((ManagedStringRoot*)languageSupport);
		return languageSupport;
	}

	[SecurityCritical]
	internal unsafe static void DestructLanguageSupport(LanguageSupport* languageSupport)
	{
		FreeRoot((ManagedStringRoot*)languageSupport);
	}

	/// <summary>
	/// Drives module load: it sets a generic error text, takes a module reference and runs all
	/// stages. On failure it gives the reference back only if it was taken, then throws a
	/// ModuleLoadException whose message is the text the root held at that moment. Example: if the
	/// default domain stage throws, the message is that stage's text, not the generic one.
	/// </summary>
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static void InitializeLanguageSupport(LanguageSupport* languageSupport)
	{
		bool flag = false;
		RuntimeHelpers.PrepareConstrainedRegions();
		try
		{
			SetRootTarget((ManagedStringRoot*)languageSupport, "The C++ module failed to load.\n");
			// The increment and the flag sit in the finally of an empty try inside a constrained
			// region, so they run together: flag is true exactly when moduleRefCount was
			// incremented, and that decides whether cleanup may decrement it.
			RuntimeHelpers.PrepareConstrainedRegions();
			try
			{
			}
			finally
			{
				Interlocked.Increment(ref moduleRefCount);
				flag = true;
			}
			InitializeAllStages(languageSupport);
		}
		catch (Exception value)
		{
			if (flag)
			{
				CleanupAfterLoadFailure(languageSupport, value);
			}
			ThrowModuleLoadException(GetRootTarget((ManagedStringRoot*)languageSupport), value);
		}
		catch
		{
			if (flag)
			{
				CleanupAfterLoadFailure(languageSupport, null);
			}
			ThrowModuleLoadException(GetRootTarget((ManagedStringRoot*)languageSupport), null);
		}
	}

	/// <summary>
	/// Creates a GCHandle with no target and stores its value in the first 4 bytes of root; the
	/// handle keeps any string set later reachable until FreeRoot.
	/// </summary>
	[DebuggerStepThrough]
	[SecuritySafeCritical]
	internal unsafe static ManagedStringRoot* AllocateRoot(ManagedStringRoot* root)
	{
		System.IntPtr handlePointer = (System.IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(null);
		*(int*)root = (int)handlePointer;
		return root;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static void FreeRoot(ManagedStringRoot* root)
	{
		// Frees the handle and zeroes the slot, so the structure no longer holds the freed
		// handle's value.
		nint handlePointer = new System.IntPtr(*(int*)root);
		GCHandle handle = (GCHandle)handlePointer;
		handle.Free();
		*(int*)root = 0;
	}

	/// <summary>
	/// Returns root so calls can be chained; the string stays reachable through the handle even
	/// though the native structure itself is not tracked by the garbage collector.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static ManagedStringRoot* SetRootTarget(ManagedStringRoot* root, string target)
	{
		nint handlePointer = new System.IntPtr(*(int*)root);
		GCHandle handle = (GCHandle)handlePointer;
		handle.Target = target;
		return root;
	}

	/// <summary>
	/// Returns null if no target has been set since AllocateRoot.
	/// </summary>
	[SecuritySafeCritical]
	internal unsafe static string GetRootTarget(ManagedStringRoot* root)
	{
		nint handlePointer = new System.IntPtr(*(int*)root);
		GCHandle handle = (GCHandle)handlePointer;
		return (string)handle.Target;
	}

	/// <summary>
	/// Returns the GCHandle boxed as a ValueType, or null when lockHandle is null, so callers can
	/// test for absence.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static ValueType GetLockHandle()
	{
		if (lockHandle != null)
		{
			nint handlePointer = new System.IntPtr(lockHandle);
			return (ValueType)GCHandle.FromIntPtr(handlePointer);
		}
		return null;
	}

	/// <summary>
	/// Clears lockHandle before StoreLockObject, so GetLockHandle returns null until the new object
	/// is stored.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static void CreateLockHandle(object value)
	{
		lockHandle = null;
		StoreLockObject(value);
	}

	[DebuggerStepThrough]
	[SecuritySafeCritical]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsLockCreated()
	{
		byte created;
		if (GetLockObject() == null)
		{
			created = 0;
		}
		else
		{
			created = 1;
		}
		byte createdValue = (byte)created;
		return (byte)((createdValue != 0) ? 1 : 0) != 0;
	}

	/// <summary>
	/// The first reference creates the lock object and resets the count, so the count ends at 1: it
	/// is 0 after creation and then incremented once. Later calls only increment.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal static void AddLockReference()
	{
		if (!IsLockCreated())
		{
			CreateLockHandle(new object());
			lockRefCount = 0;
		}
		lockRefCount++;
	}

	/// <summary>
	/// Decrements and destroys the lock at 0; pairing each call with AddLockReference keeps the
	/// count at 0 exactly when no reference is held.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal static void RemoveLockReference()
	{
		lockRefCount--;
		if (lockRefCount == 0)
		{
			DestroyLock();
		}
	}

	/// <summary>
	/// Adds a reference and then reports IsLockCreated; the reference is kept whatever the result
	/// is.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool AcquireLock()
	{
		AddLockReference();
		return IsLockCreated();
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal static void ReleaseLock()
	{
		RemoveLockReference();
	}

	/// <summary>
	/// When the lock is obtained, sets up an empty exit list: 128 bytes from Marshal.AllocHGlobal,
	/// 32 entries of 4 bytes, with begin and end equal. Returns 1 on that path and 0 otherwise. The
	/// reference taken by AcquireLock is not released here.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static int _initatexit_m()
	{
		int result = 0;
		if (AcquireLock())
		{
			System.IntPtr block = System.Runtime.InteropServices.Marshal.AllocHGlobal(128);
			__onexitbegin_app_domain = (delegate*<void>*)EncodePointer(block.ToPointer());
			__onexitend_app_domain = __onexitbegin_app_domain;
			__exit_list_size_app_domain = 32u;
			result = 1;
		}
		return result;
	}

	/// <summary>
	/// Does the same setup as _initatexit_m but returns 1 even when AcquireLock reports no lock,
	/// leaving the list fields as they were in that case.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static int _initatexit_app_domain()
	{
		if (AcquireLock())
		{
			System.IntPtr block = System.Runtime.InteropServices.Marshal.AllocHGlobal(128);
			__onexitbegin_app_domain = (delegate*<void>*)EncodePointer(block.ToPointer());
			__onexitend_app_domain = __onexitbegin_app_domain;
			__exit_list_size_app_domain = 32u;
		}
		return 1;
	}

	[DebuggerStepThrough]
	internal static System.ModuleHandle GetThisModuleHandle()
	{
		return typeof(ThisModule).Module.ModuleHandle;
	}

	/// <summary>
	/// Treats the numeric value of methodToken as a metadata token, resolves it in the module that
	/// holds ThisModule and returns the native entry point of that method. The value is cast to int
	/// before lookup, so only its low 32 bits count.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static delegate*<void*> ResolveMethodPointer(delegate*<void*> methodToken)
	{
		System.IntPtr functionPointer;
		System.RuntimeMethodHandle methodHandle;
		System.ModuleHandle moduleHandle = GetThisModuleHandle();
		methodHandle = moduleHandle.ResolveMethodHandle((int)methodToken);
		functionPointer = methodHandle.GetFunctionPointer();
		return (delegate*<void*>)functionPointer.ToPointer();
	}

	/// <summary>
	/// Reports every breakpoint valid without looking at it.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool Breakpoint_IsValid(IPBX_Breakpoint* self)
	{
		return true;
	}

	/// <summary>
	/// The GetKind functions return a fixed code per type: routine 0, exception 2, program 4,
	/// temporary 5. The base and concrete versions for routine and temporary breakpoints return the
	/// same code; changing one without the other would make a breakpoint report different kinds
	/// depending on which function is called.
	/// </summary>
	internal unsafe static int RoutineBreakpointBase_GetKind(IPBX_RoutineBreakpoint* self)
	{
		return 0;
	}

	internal unsafe static int TempBreakBase_GetKind(IPBX_TempBreak* self)
	{
		return 5;
	}

	internal unsafe static int ExceptionBreakBase_GetKind(IPBX_ExceptionBreak* self)
	{
		return 2;
	}

	internal unsafe static int ProgramBreakBase_GetKind(IPBX_ProgramBreak* self)
	{
		return 4;
	}

	/// <summary>
	/// CRoutineBreakpoint slots used here, 4 bytes each: session at offset 4, source text at 8,
	/// line at 12, enabled byte at 16, condition text at 20, interval at 24.
	/// </summary>
	internal unsafe static int RoutineBreakpoint_GetKind(CRoutineBreakpoint* self)
	{
		return 0;
	}

	/// <summary>
	/// Only stores the line and returns it; unlike SetEnabled and SetInterval, it does not notify
	/// the bridge.
	/// </summary>
	internal unsafe static int RoutineBreakpoint_SetLine(CRoutineBreakpoint* self, int line)
	{
		*(int*)((nint)self + 12) = line;
		return line;
	}

	internal unsafe static int TempBreakpoint_GetKind(CTempBreakpoint* self)
	{
		return 5;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool RoutineBreakpoint_IsEnabled(CRoutineBreakpoint* self)
	{
		return *(byte*)((nint)self + 16) != 0;
	}

	/// <summary>
	/// Stores the flag first, then looks for the managed breakpoint mapped to this native pointer.
	/// If none is mapped, it asks the bridge for one by source and line; when that also finds
	/// nothing, only the stored flag changes. A breakpoint that is found is added to the map, so
	/// the next call finds it directly, and then enabled or disabled. The result is true on every
	/// path.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool RoutineBreakpoint_SetEnabled(CRoutineBreakpoint* self, [MarshalAs(UnmanagedType.U1)] bool enabled)
	{
		*(bool*)((nint)self + 16) = enabled;
		Sybase.EvmeLin.DbgControls.IDbgBreakpoint dbgBreakpoint = WrapDebugSession.pWrapDebugSession.FindManagedBreakpoint((IPBX_Breakpoint*)self);
		if (dbgBreakpoint == null)
		{
			// Source pointer and line come from offsets 8 and 12 of the native breakpoint.
			dbgBreakpoint = WrapDebugSession.pWrapDebugSession.GetBreakPoint((char*)*(int*)((nint)self + 8), *(int*)((nint)self + 12));
			if (dbgBreakpoint == null)
			{
				return true;
			}
			WrapDebugSession.pWrapDebugSession.AddBreakPointMap(self, dbgBreakpoint);
		}
		WrapDebugSession.pWrapDebugSession.SetBreakPointEnable(dbgBreakpoint, enabled);
		return true;
	}

	internal unsafe static int RoutineBreakpoint_GetInterval(CRoutineBreakpoint* self)
	{
		return *(int*)((nint)self + 24);
	}

	/// <summary>
	/// Stores the interval, passes it to the bridge keyed by source and line, and returns the
	/// stored value read back from offset 24.
	/// </summary>
	internal unsafe static int RoutineBreakpoint_SetInterval(CRoutineBreakpoint* self, int interval)
	{
		*(int*)((nint)self + 24) = interval;
		WrapDebugSession.pWrapDebugSession.SetIntervalBreakPoint((char*)*(int*)((nint)self + 8), *(int*)((nint)self + 12), interval);
		return *(int*)((nint)self + 24);
	}

	internal unsafe static char* RoutineBreakpoint_GetCondition(CRoutineBreakpoint* self)
	{
		return (char*)*(int*)((nint)self + 20);
	}

	internal unsafe static char* RoutineBreakpoint_GetSource(CRoutineBreakpoint* self)
	{
		return (char*)*(int*)((nint)self + 8);
	}

	internal unsafe static int RoutineBreakpoint_GetLine(CRoutineBreakpoint* self)
	{
		return *(int*)((nint)self + 12);
	}

	/// <summary>
	/// Reads the session kept in the breakpoint itself; the temporary, exception and program break
	/// functions instead return the bridge's m_pSession, so they need pWrapDebugSession to be set.
	/// </summary>
	internal unsafe static IPBX_DebugSession* RoutineBreakpoint_GetSession(CRoutineBreakpoint* self)
	{
		return (IPBX_DebugSession*)*(int*)((nint)self + 4);
	}

	/// <summary>
	/// CTempBreakpoint, CExceptionBreak and CProgramBreak keep the source text at offset 4 and the
	/// line at offset 8, one slot lower than CRoutineBreakpoint.
	/// </summary>
	internal unsafe static char* TempBreakpoint_GetSource(CTempBreakpoint* self)
	{
		return (char*)*(int*)((nint)self + 4);
	}

	internal unsafe static int TempBreakpoint_GetLine(CTempBreakpoint* self)
	{
		return *(int*)((nint)self + 8);
	}

	internal unsafe static IPBX_DebugSession* TempBreakpoint_GetSession(CTempBreakpoint* self)
	{
		return WrapDebugSession.pWrapDebugSession.m_pSession;
	}

	/// <summary>
	/// The enabled byte is at offset 12 and the exception object pointer at offset 16; the handled,
	/// unhandled and rethrown checks below return false without reading either.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool ExceptionBreak_IsEnabled(CExceptionBreak* self)
	{
		return *(byte*)((nint)self + 12) != 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool ExceptionBreak_IsHandled(CExceptionBreak* self)
	{
		return false;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool ExceptionBreak_IsUnhandled(CExceptionBreak* self)
	{
		return false;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool ExceptionBreak_IsRethrown(CExceptionBreak* self)
	{
		return false;
	}

	internal unsafe static IPBX_ObjectVariable* ExceptionBreak_GetException(CExceptionBreak* self)
	{
		return (IPBX_ObjectVariable*)*(int*)((nint)self + 16);
	}

	internal unsafe static char* ExceptionBreak_GetSource(CExceptionBreak* self)
	{
		return (char*)*(int*)((nint)self + 4);
	}

	internal unsafe static int ExceptionBreak_GetLine(CExceptionBreak* self)
	{
		return *(int*)((nint)self + 8);
	}

	internal unsafe static IPBX_DebugSession* ExceptionBreak_GetSession(CExceptionBreak* self)
	{
		return WrapDebugSession.pWrapDebugSession.m_pSession;
	}

	internal unsafe static char* ProgramBreak_GetSource(CProgramBreak* self)
	{
		return (char*)*(int*)((nint)self + 4);
	}

	internal unsafe static int ProgramBreak_GetLine(CProgramBreak* self)
	{
		return *(int*)((nint)self + 8);
	}

	internal unsafe static IPBX_DebugSession* ProgramBreak_GetSession(CProgramBreak* self)
	{
		return WrapDebugSession.pWrapDebugSession.m_pSession;
	}

	/// <summary>
	/// Both session types keep the debugger data pointer at offset 12, the slot that
	/// ConstructWinFormSession fills from debugData.
	/// </summary>
	internal unsafe static PB_DebuggerData* WinFormSession_GetDebuggerData(CWinFormDebugSession* self)
	{
		return (PB_DebuggerData*)*(int*)((nint)self + 12);
	}

	internal unsafe static PB_DebuggerData* WebFormSession_GetDebuggerData(CWebFormDebugSession* self)
	{
		return (PB_DebuggerData*)*(int*)((nint)self + 12);
	}

	/// <summary>
	/// Creates the shared bridge if none exists, then brackets the enumeration with
	/// InitializeLiteDomain and ReleaseLiteDomain, so this works before any session is constructed.
	/// The bridge object stays in place afterward.
	/// </summary>
	internal unsafe static void EnumProcesses(PBProcessInfo*** process, int* size)
	{
		if (WrapDebugSession.pWrapDebugSession == null)
		{
			WrapDebugSession.pWrapDebugSession = new WrapDebugSession();
		}
		WrapDebugSession.pWrapDebugSession.InitializeLiteDomain();
		WrapDebugSession.pWrapDebugSession.EnumProcesses(process, size);
		WrapDebugSession.pWrapDebugSession.ReleaseLiteDomain();
	}

	/// <summary>
	/// Writes the debugger to the session's slot at offset 4 and also to the bridge's
	/// m_pUIDebugger, so the bridge holds one debugger for all sessions; the return value is the
	/// slot read back.
	/// </summary>
	internal unsafe static IPB_Debugger* WinFormSession_SetDebugger(CWinFormDebugSession* self, IPB_Debugger* debugger)
	{
		*(int*)((nint)self + 4) = (int)debugger;
		WrapDebugSession.pWrapDebugSession.m_pUIDebugger = debugger;
		IPB_Debugger* current = (IPB_Debugger*)*(int*)((nint)self + 4);
		return current;
	}

	/// <summary>
	/// Passes four wide strings that sit inside the debugger data block at byte offsets 8, 3088,
	/// 2568 and 520, in that order, along with this session. Each address is the block address plus
	/// its offset; for example, a block at 0x1000 gives 0x1008 for the first string.
	/// </summary>
	internal unsafe static int WinFormSession_Start(CWinFormDebugSession* self)
	{
		int data = *(int*)((nint)self + 12);
		int result = WrapDebugSession.pWrapDebugSession.Start((char*)(data + 8), (char*)(data + 3088), (char*)(data + 2568), (char*)(data + 520), (IPBX_DebugSession*)self);
		return result;
	}

	internal unsafe static int WinFormSession_Stop(CWinFormDebugSession* self)
	{
		int result = WrapDebugSession.pWrapDebugSession.Stop();
		return result;
	}

	/// <summary>
	/// The two Attach overloads differ only in passing arguments; both hand this session to the
	/// bridge.
	/// </summary>
	internal unsafe static int WinFormSession_Attach(CWinFormDebugSession* self, int progid, char* progname, char* appname)
	{
		int result = WrapDebugSession.pWrapDebugSession.Attach(progid, progname, appname, (IPBX_DebugSession*)self);
		return result;
	}

	internal unsafe static int WinFormSession_Attach(CWinFormDebugSession* self, int progid, char* progname, char* appname, char* arguments)
	{
		int result = WrapDebugSession.pWrapDebugSession.Attach(progid, progname, appname, arguments, (IPBX_DebugSession*)self);
		return result;
	}

	internal unsafe static int WinFormSession_Detach(CWinFormDebugSession* self)
	{
		int result = WrapDebugSession.pWrapDebugSession.Detach();
		return result;
	}

	/// <summary>
	/// Pause, GetBreakpointCount, AddWatchpoint, CanSetBreakpoint, ReleaseExpression and the
	/// instantiated type and FindType functions return fixed values without calling the bridge.
	/// </summary>
	internal unsafe static int WinFormSession_Pause(CWinFormDebugSession* self)
	{
		return 0;
	}

	internal unsafe static int WinFormSession_Continue(CWinFormDebugSession* self)
	{
		int result = WrapDebugSession.pWrapDebugSession.Continue();
		return result;
	}

	internal unsafe static int WinFormSession_StepOver(CWinFormDebugSession* self)
	{
		int result = WrapDebugSession.pWrapDebugSession.StepOver();
		return result;
	}

	internal unsafe static int WinFormSession_StepIn(CWinFormDebugSession* self)
	{
		int result = WrapDebugSession.pWrapDebugSession.StepIn();
		return result;
	}

	internal unsafe static int WinFormSession_StepOut(CWinFormDebugSession* self)
	{
		int result = WrapDebugSession.pWrapDebugSession.StepOut();
		return result;
	}

	internal unsafe static int WinFormSession_RunToCursor(CWinFormDebugSession* self, int line)
	{
		int result = WrapDebugSession.pWrapDebugSession.RunToCursor(line);
		return result;
	}

	internal unsafe static int WinFormSession_SetNextStatement(CWinFormDebugSession* self, int line)
	{
		int result = WrapDebugSession.pWrapDebugSession.SetNextStatement(line);
		return result;
	}

	internal unsafe static int WinFormSession_GetStackFrameCount(CWinFormDebugSession* self)
	{
		int result = WrapDebugSession.pWrapDebugSession.GetStackFrameCount();
		return result;
	}

	internal unsafe static IPBX_StackFrame* WinFormSession_GetStackFrameAt(CWinFormDebugSession* self, int index)
	{
		IPBX_StackFrame* result = WrapDebugSession.pWrapDebugSession.GetStackFrameAt(index, (IPBX_DebugSession*)self);
		return result;
	}

	internal unsafe static int WinFormSession_GetActiveStackFrameIndex(CWinFormDebugSession* self)
	{
		int result = WrapDebugSession.pWrapDebugSession.GetActiveStackFrameIndex();
		return result;
	}

	/// <summary>
	/// Caches the frame returned by the bridge in the activeFrame slot at offset 8, even when it is
	/// null.
	/// </summary>
	internal unsafe static IPBX_StackFrame* WinFormSession_SetActiveStackFrame(CWinFormDebugSession* self, int index)
	{
		IPBX_StackFrame* frame = WrapDebugSession.pWrapDebugSession.SetActiveStackFrame(index);
		*(int*)((nint)self + 8) = (int)frame;
		return frame;
	}

	internal unsafe static int WinFormSession_GetBreakpointCount(CWinFormDebugSession* self)
	{
		return 0;
	}

	internal unsafe static IPBX_Breakpoint* WinFormSession_AddBreakpoint(CWinFormDebugSession* self, char* source, int line)
	{
		IPBX_Breakpoint* result = WrapDebugSession.pWrapDebugSession.AddBreakpoint((IPBX_DebugSession*)self, source, line);
		return result;
	}

	internal unsafe static IPBX_Breakpoint* WinFormSession_AddWatchpoint(CWinFormDebugSession* self, char* variable, int scope)
	{
		return null;
	}

	/// <summary>
	/// Returns 0 whatever the bridge did.
	/// </summary>
	internal unsafe static int WinFormSession_RemoveBreakpoint(CWinFormDebugSession* self, IPBX_Breakpoint* breakpoint)
	{
		WrapDebugSession.pWrapDebugSession.RemoveBreakpoint(breakpoint);
		return 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool WinFormSession_CanSetBreakpoint(CWinFormDebugSession* self, char* source, int line)
	{
		return true;
	}

	internal unsafe static int WinFormSession_GetLocalVariableCount(CWinFormDebugSession* self)
	{
		int result = WrapDebugSession.pWrapDebugSession.GetLocalVariableCount();
		return result;
	}

	internal unsafe static IPBX_Variable* WinFormSession_GetLocalVariableAt(CWinFormDebugSession* self, int index)
	{
		IPBX_Variable* result = WrapDebugSession.pWrapDebugSession.GetLocalVariableAt(index);
		return result;
	}

	internal unsafe static int WinFormSession_GetSharedVariableCount(CWinFormDebugSession* self)
	{
		int result = WrapDebugSession.pWrapDebugSession.GetSharedVariableCount();
		return result;
	}

	internal unsafe static IPBX_Variable* WinFormSession_GetSharedVariableAt(CWinFormDebugSession* self, int index)
	{
		IPBX_Variable* result = WrapDebugSession.pWrapDebugSession.GetSharedVariableAt(index);
		return result;
	}

	internal unsafe static int WinFormSession_GetGlobalVariableCount(CWinFormDebugSession* self)
	{
		int result = WrapDebugSession.pWrapDebugSession.GetGlobalVarCount();
		return result;
	}

	internal unsafe static IPBX_Variable* WinFormSession_GetGlobalVariableAt(CWinFormDebugSession* self, int index)
	{
		IPBX_Variable* result = WrapDebugSession.pWrapDebugSession.GetGlobalVariableAt(index);
		return result;
	}

	internal unsafe static IPBX_ObjectVariable* WinFormSession_GetThis(CWinFormDebugSession* self)
	{
		IPBX_ObjectVariable* result = WrapDebugSession.pWrapDebugSession.GetThis();
		return result;
	}

	internal unsafe static IPBX_ObjectVariable* WinFormSession_GetParent(CWinFormDebugSession* self)
	{
		IPBX_ObjectVariable* result = WrapDebugSession.pWrapDebugSession.GetParent();
		return result;
	}

	/// <summary>
	/// Calls RefreshVariables before every evaluation; preferedScope is passed through unchanged.
	/// </summary>
	internal unsafe static IPBX_Variable* WinFormSession_QueryExpression(CWinFormDebugSession* self, char* expr, int preferedScope)
	{
		WrapDebugSession.pWrapDebugSession.RefreshVariables();
		IPBX_Variable* result = WrapDebugSession.pWrapDebugSession.QueryExpression(expr, preferedScope);
		return result;
	}

	/// <summary>
	/// Frees nothing; the expression pointer is left as it is.
	/// </summary>
	internal unsafe static void WinFormSession_ReleaseExpression(CWinFormDebugSession* self, IPBX_Variable* expr)
	{
	}

	internal unsafe static int WinFormSession_GetInstantiatedTypeCount(CWinFormDebugSession* self)
	{
		return 0;
	}

	internal unsafe static IPBX_InstantiatedType* WinFormSession_GetInstantiatedTypeAt(CWinFormDebugSession* self, int index)
	{
		return null;
	}

	internal unsafe static IPBX_Type* WinFormSession_FindType(CWinFormDebugSession* self, char* typeName)
	{
		return null;
	}

	internal unsafe static int WinFormSession_EnableCatchException(CWinFormDebugSession* self, char* exceptionName, int setting)
	{
		int result = WrapDebugSession.pWrapDebugSession.EnableCatchException(exceptionName, setting);
		return result;
	}

	/// <summary>
	/// The id goes to the shared bridge, which serves every session.
	/// </summary>
	internal unsafe static void WinFormSession_SetActiveDebuggeeProcessId(CWinFormDebugSession* self, int processId)
	{
		WrapDebugSession.pWrapDebugSession.SetActivateDebugeeProcessID(processId);
	}

	internal unsafe static IPBX_DebugSession* WinFormSession_AsDebugSession(CWinFormDebugSession* self)
	{
		return (IPBX_DebugSession*)self;
	}

	/// <summary>
	/// Releases the shared bridge and its domain and sets pWrapDebugSession to null. After this,
	/// every function that uses the bridge needs a new one, and only ConstructWinFormSession or
	/// EnumProcesses create it.
	/// </summary>
	internal unsafe static void WinFormSession_Release(CWinFormDebugSession* self)
	{
		WrapDebugSession.pWrapDebugSession.Release();
		WrapDebugSession.pWrapDebugSession.ReleaseDomain();
		WrapDebugSession.pWrapDebugSession = null;
	}

	/// <summary>
	/// Allocates 16 bytes, the four 4-byte slots of a session, and constructs the session. flag is
	/// set only after construction returns, so if ConstructWebFormSession throws, the finally
	/// deletes the block; a null allocation returns null without constructing.
	/// </summary>
	internal unsafe static CWebFormDebugSession* CreateWebFormSession(PBNETDebuggerData* debugData)
	{
		CWebFormDebugSession* ptr = (CWebFormDebugSession*)@new(16u);
		bool flag = false;
		CWebFormDebugSession* result;
		try
		{
			if (ptr != null)
			{
				result = ConstructWebFormSession(ptr, debugData);
				flag = true;
				return result;
			}
			result = null;
			flag = true;
			return result;
		}
		finally
		{
			if (!flag)
			{
				delete((void*)ptr);
			}
		}
	}

	/// <summary>
	/// Same as WinFormSession_SetDebugger: one slot in the session and one shared field in the
	/// bridge.
	/// </summary>
	internal unsafe static IPB_Debugger* WebFormSession_SetDebugger(CWebFormDebugSession* self, IPB_Debugger* debugger)
	{
		*(int*)((nint)self + 4) = (int)debugger;
		WrapDebugSession.pWrapDebugSession.m_pUIDebugger = debugger;
		IPB_Debugger* current = (IPB_Debugger*)*(int*)((nint)self + 4);
		return current;
	}

	/// <summary>
	/// Identical to WinFormSession_Start, reading the same offsets through this session's data
	/// slot.
	/// </summary>
	internal unsafe static int WebFormSession_Start(CWebFormDebugSession* self)
	{
		int data = *(int*)((nint)self + 12);
		int result = WrapDebugSession.pWrapDebugSession.Start((char*)(data + 8), (char*)(data + 3088), (char*)(data + 2568), (char*)(data + 520), (IPBX_DebugSession*)self);
		return result;
	}

	/// <summary>
	/// Unlike the WinForm Stop, this detaches: any non-zero Detach result becomes -1 and zero stays
	/// 0, so a result of 3 gives -1.
	/// </summary>
	internal unsafe static int WebFormSession_Stop(CWebFormDebugSession* self)
	{
		int result = ((WrapDebugSession.pWrapDebugSession.Detach() != 0) ? (-1) : 0);
		return result;
	}

	internal unsafe static int WebFormSession_Attach(CWebFormDebugSession* self, int progid, char* progname, char* appname)
	{
		int result = WrapDebugSession.pWrapDebugSession.Attach(progid, progname, appname, (IPBX_DebugSession*)self);
		return result;
	}

	internal unsafe static int WebFormSession_Attach(CWebFormDebugSession* self, int progid, char* progname, char* appname, char* arguments)
	{
		int result = WrapDebugSession.pWrapDebugSession.Attach(progid, progname, appname, arguments, (IPBX_DebugSession*)self);
		return result;
	}

	internal unsafe static int WebFormSession_Detach(CWebFormDebugSession* self)
	{
		int result = WrapDebugSession.pWrapDebugSession.Detach();
		return result;
	}

	internal unsafe static int WebFormSession_Pause(CWebFormDebugSession* self)
	{
		return 0;
	}

	internal unsafe static int WebFormSession_Continue(CWebFormDebugSession* self)
	{
		int result = WrapDebugSession.pWrapDebugSession.Continue();
		return result;
	}

	internal unsafe static int WebFormSession_StepOver(CWebFormDebugSession* self)
	{
		int result = WrapDebugSession.pWrapDebugSession.StepOver();
		return result;
	}

	internal unsafe static int WebFormSession_StepIn(CWebFormDebugSession* self)
	{
		int result = WrapDebugSession.pWrapDebugSession.StepIn();
		return result;
	}

	internal unsafe static int WebFormSession_StepOut(CWebFormDebugSession* self)
	{
		int result = WrapDebugSession.pWrapDebugSession.StepOut();
		return result;
	}

	internal unsafe static int WebFormSession_RunToCursor(CWebFormDebugSession* self, int line)
	{
		int result = WrapDebugSession.pWrapDebugSession.RunToCursor(line);
		return result;
	}

	internal unsafe static int WebFormSession_SetNextStatement(CWebFormDebugSession* self, int line)
	{
		int result = WrapDebugSession.pWrapDebugSession.SetNextStatement(line);
		return result;
	}

	internal unsafe static int WebFormSession_GetStackFrameCount(CWebFormDebugSession* self)
	{
		int result = WrapDebugSession.pWrapDebugSession.GetStackFrameCount();
		return result;
	}

	internal unsafe static IPBX_StackFrame* WebFormSession_GetStackFrameAt(CWebFormDebugSession* self, int index)
	{
		IPBX_StackFrame* result = WrapDebugSession.pWrapDebugSession.GetStackFrameAt(index, (IPBX_DebugSession*)self);
		return result;
	}

	internal unsafe static int WebFormSession_GetActiveStackFrameIndex(CWebFormDebugSession* self)
	{
		int result = WrapDebugSession.pWrapDebugSession.GetActiveStackFrameIndex();
		return result;
	}

	internal unsafe static IPBX_StackFrame* WebFormSession_SetActiveStackFrame(CWebFormDebugSession* self, int index)
	{
		IPBX_StackFrame* frame = WrapDebugSession.pWrapDebugSession.SetActiveStackFrame(index);
		*(int*)((nint)self + 8) = (int)frame;
		return frame;
	}

	internal unsafe static int WebFormSession_GetBreakpointCount(CWebFormDebugSession* self)
	{
		return 0;
	}

	internal unsafe static IPBX_Breakpoint* WebFormSession_AddBreakpoint(CWebFormDebugSession* self, char* source, int line)
	{
		IPBX_Breakpoint* result = WrapDebugSession.pWrapDebugSession.AddBreakpoint((IPBX_DebugSession*)self, source, line);
		return result;
	}

	internal unsafe static IPBX_Breakpoint* WebFormSession_AddWatchpoint(CWebFormDebugSession* self, char* variable, int scope)
	{
		return null;
	}

	internal unsafe static int WebFormSession_RemoveBreakpoint(CWebFormDebugSession* self, IPBX_Breakpoint* breakpoint)
	{
		WrapDebugSession.pWrapDebugSession.RemoveBreakpoint(breakpoint);
		return 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool WebFormSession_CanSetBreakpoint(CWebFormDebugSession* self, char* source, int line)
	{
		return true;
	}

	internal unsafe static int WebFormSession_GetLocalVariableCount(CWebFormDebugSession* self)
	{
		int result = WrapDebugSession.pWrapDebugSession.GetLocalVariableCount();
		return result;
	}

	internal unsafe static IPBX_Variable* WebFormSession_GetLocalVariableAt(CWebFormDebugSession* self, int index)
	{
		IPBX_Variable* result = WrapDebugSession.pWrapDebugSession.GetLocalVariableAt(index);
		return result;
	}

	internal unsafe static int WebFormSession_GetSharedVariableCount(CWebFormDebugSession* self)
	{
		int result = WrapDebugSession.pWrapDebugSession.GetSharedVariableCount();
		return result;
	}

	internal unsafe static IPBX_Variable* WebFormSession_GetSharedVariableAt(CWebFormDebugSession* self, int index)
	{
		IPBX_Variable* result = WrapDebugSession.pWrapDebugSession.GetSharedVariableAt(index);
		return result;
	}

	internal unsafe static int WebFormSession_GetGlobalVariableCount(CWebFormDebugSession* self)
	{
		int result = WrapDebugSession.pWrapDebugSession.GetGlobalVarCount();
		return result;
	}

	internal unsafe static IPBX_Variable* WebFormSession_GetGlobalVariableAt(CWebFormDebugSession* self, int index)
	{
		IPBX_Variable* result = WrapDebugSession.pWrapDebugSession.GetGlobalVariableAt(index);
		return result;
	}

	internal unsafe static IPBX_ObjectVariable* WebFormSession_GetThis(CWebFormDebugSession* self)
	{
		IPBX_ObjectVariable* result = WrapDebugSession.pWrapDebugSession.GetThis();
		return result;
	}

	internal unsafe static IPBX_ObjectVariable* WebFormSession_GetParent(CWebFormDebugSession* self)
	{
		IPBX_ObjectVariable* result = WrapDebugSession.pWrapDebugSession.GetParent();
		return result;
	}

	internal unsafe static IPBX_Variable* WebFormSession_QueryExpression(CWebFormDebugSession* self, char* expr, int preferedScope)
	{
		WrapDebugSession.pWrapDebugSession.RefreshVariables();
		IPBX_Variable* result = WrapDebugSession.pWrapDebugSession.QueryExpression(expr, preferedScope);
		return result;
	}

	internal unsafe static void WebFormSession_ReleaseExpression(CWebFormDebugSession* self, IPBX_Variable* expr)
	{
	}

	internal unsafe static int WebFormSession_GetInstantiatedTypeCount(CWebFormDebugSession* self)
	{
		return 0;
	}

	internal unsafe static IPBX_InstantiatedType* WebFormSession_GetInstantiatedTypeAt(CWebFormDebugSession* self, int index)
	{
		return null;
	}

	internal unsafe static IPBX_Type* WebFormSession_FindType(CWebFormDebugSession* self, char* typeName)
	{
		return null;
	}

	internal unsafe static int WebFormSession_EnableCatchException(CWebFormDebugSession* self, char* exceptionName, int setting)
	{
		int result = WrapDebugSession.pWrapDebugSession.EnableCatchException(exceptionName, setting);
		return result;
	}

	internal unsafe static void WebFormSession_SetActiveDebuggeeProcessId(CWebFormDebugSession* self, int processId)
	{
		WrapDebugSession.pWrapDebugSession.SetActivateDebugeeProcessID(processId);
	}

	internal unsafe static IPBX_DebugSession* WebFormSession_AsDebugSession(CWebFormDebugSession* self)
	{
		return (IPBX_DebugSession*)self;
	}

	/// <summary>
	/// Same teardown as WinFormSession_Release; afterward the shared bridge is null for every
	/// session.
	/// </summary>
	internal unsafe static void WebFormSession_Release(CWebFormDebugSession* self)
	{
		WrapDebugSession.pWrapDebugSession.Release();
		WrapDebugSession.pWrapDebugSession.ReleaseDomain();
		WrapDebugSession.pWrapDebugSession = null;
	}

	// A session keeps the IDE's data; the first one creates the bridge, each loads the engine.
	internal unsafe static CWinFormDebugSession* ConstructWinFormSession(CWinFormDebugSession* self, PBNETDebuggerData* debugData)
	{
		self->vtable = null;
		self->debugger = null;
		self->activeFrame = null;
		self->data = debugData;
		if (WrapDebugSession.pWrapDebugSession == null)
		{
			WrapDebugSession.pWrapDebugSession = new WrapDebugSession();
		}
		WrapDebugSession.pWrapDebugSession.InitializeDomain();
		return self;
	}

	/// <summary>
	/// Reuses the WinForm constructor through a pointer cast, which works because this class uses
	/// both types with the same slots at offsets 4, 8 and 12.
	/// </summary>
	internal unsafe static CWebFormDebugSession* ConstructWebFormSession(CWebFormDebugSession* self, PBNETDebuggerData* debugData)
	{
		return (CWebFormDebugSession*)ConstructWinFormSession((CWinFormDebugSession*)self, debugData);
	}

	/// <summary>
	/// Picks the session type from the int at byte offset 3600 of debugData: 0 and 3 build a
	/// WinForm session, 1 and 2 a WebForm session, and any other value returns null without
	/// allocating. Example: a value of 2 goes to CreateWebFormSession.
	/// </summary>
	internal unsafe static IPBX_DebugSession* PB_CreateDebugSession(PB_DebuggerData* debugData)
	{
		int sessionKind = *(int*)((nint)debugData + 3600);
		switch (sessionKind)
		{
		case 0:
		case 3:
			// Same allocate-then-construct pattern as CreateWebFormSession: the block is deleted
			// only if construction throws.
			CWinFormDebugSession* ptr = (CWinFormDebugSession*)@new(16u);
			bool flag = false;
			CWinFormDebugSession* result;
			try
			{
				if (ptr != null)
				{
					result = ConstructWinFormSession(ptr, (PBNETDebuggerData*)debugData);
					flag = true;
					return (IPBX_DebugSession*)result;
				}
				result = null;
				flag = true;
				return (IPBX_DebugSession*)result;
			}
			finally
			{
				if (!flag)
				{
					delete((void*)ptr);
				}
			}
		case 1:
		case 2:
			// CreateWebFormSession does its own allocation and cleanup.
			return (IPBX_DebugSession*)CreateWebFormSession((PBNETDebuggerData*)debugData);
		default:
			return null;
		}
	}

	internal unsafe static void PB_EnumProcesses(PBProcessInfo*** process, int* size)
	{
		EnumProcesses(process, size);
	}

	/// <summary>
	/// Walks size 4-byte entries of process; for each non-null entry it deletes the strings at
	/// offsets 4 and 8 when they are set, then the entry itself. The array is deleted last, also
	/// when size is 0 or negative. Example: size 2 with entries A and null deletes A's two strings,
	/// A, then the array.
	/// </summary>
	internal unsafe static void PB_ReleaseEnumProcessesMem(PBProcessInfo** process, int size)
	{
		int index = 0;
		if (0 < size)
		{
			do
			{
				// Entries are 4 bytes apart, so entry i is read at process + i × 4.
				PBProcessInfo* ptr = (PBProcessInfo*)*(int*)((nint)process + (nint)index * 4);
				if (ptr != null)
				{
					uint firstString = (uint)(*(int*)((nint)ptr + 4));
					if (firstString != 0)
					{
						delete((void*)firstString);
					}
					uint secondString = (uint)(*(int*)((nint)ptr + 8));
					if (secondString != 0)
					{
						delete((void*)secondString);
					}
					delete((void*)ptr);
				}
				index++;
			}
			while (index < size);
		}
		delete((void*)process);
	}

	/// <summary>
	/// CStackFrame slots: a cached buffer at offset 4, source at 8, line at 12, active byte at 16,
	/// session at 20.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool StackFrame_IsActive(CStackFrame* self)
	{
		return *(byte*)((nint)self + 16) != 0;
	}

	internal unsafe static char* StackFrame_GetSource(CStackFrame* self)
	{
		return (char*)*(int*)((nint)self + 8);
	}

	internal unsafe static int StackFrame_GetLine(CStackFrame* self)
	{
		return *(int*)((nint)self + 12);
	}

	/// <summary>
	/// After storing the line, it deletes the buffer cached at offset 4 and zeroes the slot, so
	/// nothing later reads a freed block; it returns the stored line.
	/// </summary>
	internal unsafe static int StackFrame_SetLine(CStackFrame* self, int line)
	{
		*(int*)((nint)self + 12) = line;
		uint cached = (uint)(*(int*)((nint)self + 4));
		if (cached != 0)
		{
			delete((void*)cached);
			*(int*)((nint)self + 4) = 0;
		}
		return *(int*)((nint)self + 12);
	}

	internal unsafe static IPBX_DebugSession* StackFrame_GetSession(CStackFrame* self)
	{
		return (IPBX_DebugSession*)*(int*)((nint)self + 20);
	}

	/// <summary>
	/// Builds a new 8-byte type from the same name pointer at offset 4; GetName and GetFullName
	/// both return that pointer.
	/// </summary>
	internal unsafe static IPBX_Type* PBType_Clone(CPBType* self)
	{
		CPBType* ptr = (CPBType*)@new(8u);
		bool flag = false;
		CPBType* result;
		try
		{
			if (ptr != null)
			{
				result = ConstructPBType(ptr, (char*)*(int*)((nint)self + 4));
				flag = true;
				return (IPBX_Type*)result;
			}
			result = null;
			flag = true;
			return (IPBX_Type*)result;
		}
		finally
		{
			if (!flag)
			{
				delete((void*)ptr);
			}
		}
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool PBType_IsArray(CPBType* self)
	{
		return false;
	}

	internal unsafe static char* PBType_GetName(CPBType* self)
	{
		return (char*)*(int*)((nint)self + 4);
	}

	internal unsafe static char* PBType_GetFullName(CPBType* self)
	{
		return (char*)*(int*)((nint)self + 4);
	}

	internal unsafe static IPBX_DebugSession* PBType_GetSession(CPBType* self)
	{
		return WrapDebugSession.pWrapDebugSession.m_pSession;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool PBType_IsSystemType(CPBType* self)
	{
		return false;
	}

	/// <summary>
	/// Fixed kind codes: simple 0, object 1, array 2, expression 3, shared header 4. The base
	/// functions also report every variable writable and not constant.
	/// </summary>
	internal unsafe static int SimpleVariableBase_GetKind(IPBX_SimpleVariable* self)
	{
		return 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool SimpleVariableBase_IsReadOnly(IPBX_SimpleVariable* self)
	{
		return false;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool SimpleVariableBase_IsConstant(IPBX_SimpleVariable* self)
	{
		return false;
	}

	internal unsafe static int ArrayVariableBase_GetKind(IPBX_ArrayVariable* self)
	{
		return 2;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool ArrayVariableBase_IsReadOnly(IPBX_ArrayVariable* self)
	{
		return false;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool ArrayVariableBase_IsConstant(IPBX_ArrayVariable* self)
	{
		return false;
	}

	internal unsafe static int ObjectVariableBase_GetKind(IPBX_ObjectVariable* self)
	{
		return 1;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool ObjectVariableBase_IsReadOnly(IPBX_ObjectVariable* self)
	{
		return false;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool ObjectVariableBase_IsConstant(IPBX_ObjectVariable* self)
	{
		return false;
	}

	internal unsafe static int ExpressionBase_GetKind(IPBX_Expression* self)
	{
		return 3;
	}

	/// <summary>
	/// The expression base reports scope 6, data type 0 and no type; the shared header base reports
	/// scope 2, data type 1 and no value.
	/// </summary>
	internal unsafe static int ExpressionBase_GetScope(IPBX_Expression* self)
	{
		return 6;
	}

	internal unsafe static int ExpressionBase_GetDataType(IPBX_Expression* self)
	{
		return 0;
	}

	internal unsafe static IPBX_Type* ExpressionBase_GetType(IPBX_Expression* self)
	{
		return null;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool ExpressionBase_IsReadOnly(IPBX_Expression* self)
	{
		return false;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool ExpressionBase_IsConstant(IPBX_Expression* self)
	{
		return false;
	}

	internal unsafe static IPBX_Type* ExpressionBase_GetDeclaredType(IPBX_Expression* self)
	{
		return null;
	}

	internal unsafe static int SharedHeaderBase_GetKind(IPBX_SharedHeader* self)
	{
		return 4;
	}

	internal unsafe static int SharedHeaderBase_GetScope(IPBX_SharedHeader* self)
	{
		return 2;
	}

	internal unsafe static int SharedHeaderBase_GetDataType(IPBX_SharedHeader* self)
	{
		return 1;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool SharedHeaderBase_IsReadOnly(IPBX_SharedHeader* self)
	{
		return false;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool SharedHeaderBase_IsNull(IPBX_SharedHeader* self)
	{
		return false;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool SharedHeaderBase_IsConstant(IPBX_SharedHeader* self)
	{
		return false;
	}

	internal unsafe static char* SharedHeaderBase_GetValue(IPBX_SharedHeader* self)
	{
		return null;
	}

	internal unsafe static IPBX_Type* SharedHeaderBase_GetDeclaredType(IPBX_SharedHeader* self)
	{
		return null;
	}

	/// <summary>
	/// CSimpleVariable slots: name at 4, display text at 8, data type at 16, scope at 20, read-only
	/// byte at 24, constant byte at 25, type at 28.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool SimpleVariable_IsReadOnly(CSimpleVariable* self)
	{
		return *(byte*)((nint)self + 24) != 0;
	}

	/// <summary>
	/// Only a status of 0 from Modify updates the cached text; any other status leaves the old text
	/// and is returned as it is.
	/// </summary>
	internal unsafe static int SimpleVariable_SetValue(CSimpleVariable* self, char* newValue)
	{
		int status = WrapDebugSession.pWrapDebugSession.Modify((IPBX_Variable*)self, newValue);
		if (status == 0)
		{
			// The old text is freed before Format is called; if Format then returns null, the slot
			// stays 0 and GetValue returns null.
			uint oldValue = (uint)(*(int*)((nint)self + 8));
			if (oldValue != 0)
			{
				delete((void*)oldValue);
				*(int*)((nint)self + 8) = 0;
			}
			char* formatted = WrapDebugSession.pWrapDebugSession.Format((IPBX_Variable*)self);
			if (formatted != null)
			{
				// The size in bytes is (characters + terminator) × 2: "42" gives lstrlenW 2,
				// length 3, size 6. A length above int.MaxValue cannot be doubled within a uint,
				// so size becomes uint.MaxValue instead of wrapping to a small value.
				uint length = (uint)(lstrlenW(formatted) + 1);
				uint size;
				if (length <= int.MaxValue)
				{
					size = length << 1;
				}
				else
				{
					size = uint.MaxValue;
				}
				void* ptr = @new(size);
				*(int*)((nint)self + 8) = (int)ptr;
				lstrcpyW((char*)ptr, formatted);
				// Format's string is copied and then freed with FreeHGlobal; the variable keeps
				// the copy made with @new.
				System.IntPtr formattedPointer = new System.IntPtr(formatted);
				System.Runtime.InteropServices.Marshal.FreeHGlobal(formattedPointer);
			}
		}
		return status;
	}

	/// <summary>
	/// Same as SetValue except that the bridge's SetNull makes the change; the cached text is then
	/// rebuilt from Format.
	/// </summary>
	internal unsafe static int SimpleVariable_SetNull(CSimpleVariable* self)
	{
		int status = WrapDebugSession.pWrapDebugSession.SetNull((IPBX_Variable*)self);
		if (status == 0)
		{
			uint oldValue = (uint)(*(int*)((nint)self + 8));
			if (oldValue != 0)
			{
				delete((void*)oldValue);
				*(int*)((nint)self + 8) = 0;
			}
			char* formatted = WrapDebugSession.pWrapDebugSession.Format((IPBX_Variable*)self);
			if (formatted != null)
			{
				uint length = (uint)(lstrlenW(formatted) + 1);
				uint size;
				if (length <= int.MaxValue)
				{
					size = length << 1;
				}
				else
				{
					size = uint.MaxValue;
				}
				void* ptr = @new(size);
				*(int*)((nint)self + 8) = (int)ptr;
				lstrcpyW((char*)ptr, formatted);
				System.IntPtr formattedPointer = new System.IntPtr(formatted);
				System.Runtime.InteropServices.Marshal.FreeHGlobal(formattedPointer);
			}
		}
		return status;
	}

	/// <summary>
	/// GetValue and GetDisplayValue return the same cached text, and GetType and GetDeclaredType
	/// return the same type pointer at offset 28, without allocating.
	/// </summary>
	internal unsafe static char* SimpleVariable_GetValue(CSimpleVariable* self)
	{
		return (char*)*(int*)((nint)self + 8);
	}

	/// <summary>
	/// Asks the bridge each time instead of looking at the cached text.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool SimpleVariable_IsNull(CSimpleVariable* self)
	{
		return WrapDebugSession.pWrapDebugSession.IsNull((IPBX_Variable*)self);
	}

	internal unsafe static char* SimpleVariable_GetName(CSimpleVariable* self)
	{
		return (char*)*(int*)((nint)self + 4);
	}

	internal unsafe static IPBX_Type* SimpleVariable_GetType(CSimpleVariable* self)
	{
		return (IPBX_Type*)*(int*)((nint)self + 28);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool SimpleVariable_IsConstant(CSimpleVariable* self)
	{
		return *(byte*)((nint)self + 25) != 0;
	}

	internal unsafe static IPBX_DebugSession* SimpleVariable_GetSession(CSimpleVariable* self)
	{
		return WrapDebugSession.pWrapDebugSession.m_pSession;
	}

	internal unsafe static int SimpleVariable_GetScope(CSimpleVariable* self)
	{
		return *(int*)((nint)self + 20);
	}

	internal unsafe static int SimpleVariable_GetDataType(CSimpleVariable* self)
	{
		return *(int*)((nint)self + 16);
	}

	internal unsafe static IPBX_Type* SimpleVariable_GetDeclaredType(CSimpleVariable* self)
	{
		return (IPBX_Type*)*(int*)((nint)self + 28);
	}

	internal unsafe static char* SimpleVariable_GetDisplayValue(CSimpleVariable* self)
	{
		return (char*)*(int*)((nint)self + 8);
	}

	/// <summary>
	/// CArrayVariable slots: name at 4, value text at 8, type name at 12, dimension count at 16,
	/// element count at 20, data type at 24, and a flag byte at 28 passed to ElementAt.
	/// </summary>
	internal unsafe static int ArrayVariable_GetDimensionCount(CArrayVariable* self)
	{
		return *(int*)((nint)self + 16);
	}

	/// <summary>
	/// Lower and upper bounds use the same bridge call, told apart by the last argument: true for
	/// lower, false for upper.
	/// </summary>
	internal unsafe static int ArrayVariable_GetLowerBound(CArrayVariable* self, int dimension)
	{
		int result = WrapDebugSession.pWrapDebugSession.GetBound((IPBX_Variable*)self, dimension, true);
		return result;
	}

	internal unsafe static int ArrayVariable_GetUpperBound(CArrayVariable* self, int dimension)
	{
		int result = WrapDebugSession.pWrapDebugSession.GetBound((IPBX_Variable*)self, dimension, false);
		return result;
	}

	internal unsafe static int ArrayVariable_GetElementCount(CArrayVariable* self)
	{
		return *(int*)((nint)self + 20);
	}

	internal unsafe static IPBX_Variable* ArrayVariable_GetElementAt(CArrayVariable* self, int index)
	{
		bool elementFlag = *(byte*)((nint)self + 28) != 0;
		IPBX_Variable* result = WrapDebugSession.pWrapDebugSession.ElementAt((IPBX_Variable*)self, index, elementFlag);
		return result;
	}

	internal unsafe static char* ArrayVariable_GetValue(CArrayVariable* self)
	{
		return (char*)*(int*)((nint)self + 8);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool ArrayVariable_IsNull(CArrayVariable* self)
	{
		return WrapDebugSession.pWrapDebugSession.IsNull((IPBX_Variable*)self);
	}

	internal unsafe static char* ArrayVariable_GetName(CArrayVariable* self)
	{
		return (char*)*(int*)((nint)self + 4);
	}

	/// <summary>
	/// Unlike SimpleVariable_GetType, each call allocates a new 8-byte type from the name at offset
	/// 12, so two calls return different pointers; the declared type is built the same way.
	/// </summary>
	internal unsafe static IPBX_Type* ArrayVariable_GetType(CArrayVariable* self)
	{
		CPBType* ptr = (CPBType*)@new(8u);
		bool flag = false;
		CPBType* result;
		try
		{
			if (ptr != null)
			{
				result = ConstructPBType(ptr, (char*)*(int*)((nint)self + 12));
				flag = true;
				return (IPBX_Type*)result;
			}
			result = null;
			flag = true;
			return (IPBX_Type*)result;
		}
		finally
		{
			if (!flag)
			{
				delete((void*)ptr);
			}
		}
	}

	internal unsafe static IPBX_DebugSession* ArrayVariable_GetSession(CArrayVariable* self)
	{
		return WrapDebugSession.pWrapDebugSession.m_pSession;
	}

	/// <summary>
	/// Scope is fixed at 1 for arrays and objects, whatever the variable holds.
	/// </summary>
	internal unsafe static int ArrayVariable_GetScope(CArrayVariable* self)
	{
		return 1;
	}

	internal unsafe static int ArrayVariable_GetDataType(CArrayVariable* self)
	{
		return *(int*)((nint)self + 24);
	}

	internal unsafe static IPBX_Type* ArrayVariable_GetDeclaredType(CArrayVariable* self)
	{
		CPBType* ptr = (CPBType*)@new(8u);
		bool flag = false;
		CPBType* result;
		try
		{
			if (ptr != null)
			{
				result = ConstructPBType(ptr, (char*)*(int*)((nint)self + 12));
				flag = true;
				return (IPBX_Type*)result;
			}
			result = null;
			flag = true;
			return (IPBX_Type*)result;
		}
		finally
		{
			if (!flag)
			{
				delete((void*)ptr);
			}
		}
	}

	/// <summary>
	/// CObjectVariable slots: name at 4, type name at 12, field count at 16, and a flag byte at 20
	/// passed to GetFieldAt; the validity and null checks ask the bridge.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool ObjectVariable_IsValid(CObjectVariable* self)
	{
		return WrapDebugSession.pWrapDebugSession.IsValid((IPBX_Variable*)self);
	}

	internal unsafe static int ObjectVariable_GetFieldCount(CObjectVariable* self)
	{
		return *(int*)((nint)self + 16);
	}

	internal unsafe static IPBX_Variable* ObjectVariable_GetFieldAt(CObjectVariable* self, int index)
	{
		bool fieldFlag = *(byte*)((nint)self + 20) != 0;
		IPBX_Variable* result = WrapDebugSession.pWrapDebugSession.GetFieldAt((IPBX_Variable*)self, index, fieldFlag);
		return result;
	}

	/// <summary>
	/// Objects have no text value; GetField by name returns null and SetValue ignores its input, so
	/// fields are reached only by index.
	/// </summary>
	internal unsafe static char* ObjectVariable_GetValue(CObjectVariable* self)
	{
		return null;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool ObjectVariable_IsNull(CObjectVariable* self)
	{
		return WrapDebugSession.pWrapDebugSession.IsNull((IPBX_Variable*)self);
	}

	internal unsafe static char* ObjectVariable_GetName(CObjectVariable* self)
	{
		return (char*)*(int*)((nint)self + 4);
	}

	internal unsafe static IPBX_Type* ObjectVariable_GetType(CObjectVariable* self)
	{
		CPBType* ptr = (CPBType*)@new(8u);
		bool flag = false;
		CPBType* result;
		try
		{
			if (ptr != null)
			{
				result = ConstructPBType(ptr, (char*)*(int*)((nint)self + 12));
				flag = true;
				return (IPBX_Type*)result;
			}
			result = null;
			flag = true;
			return (IPBX_Type*)result;
		}
		finally
		{
			if (!flag)
			{
				delete((void*)ptr);
			}
		}
	}

	internal unsafe static IPBX_DebugSession* ObjectVariable_GetSession(CObjectVariable* self)
	{
		return WrapDebugSession.pWrapDebugSession.m_pSession;
	}

	internal unsafe static int ObjectVariable_GetScope(CObjectVariable* self)
	{
		return 1;
	}

	internal unsafe static int ObjectVariable_GetDataType(CObjectVariable* self)
	{
		return 2;
	}

	internal unsafe static IPBX_Variable* ObjectVariable_GetField(CObjectVariable* self, char* fieldName)
	{
		return null;
	}

	internal unsafe static IPBX_Type* ObjectVariable_GetDeclaredType(CObjectVariable* self)
	{
		CPBType* ptr = (CPBType*)@new(8u);
		bool flag = false;
		CPBType* result;
		try
		{
			if (ptr != null)
			{
				result = ConstructPBType(ptr, (char*)*(int*)((nint)self + 12));
				flag = true;
				return (IPBX_Type*)result;
			}
			result = null;
			flag = true;
			return (IPBX_Type*)result;
		}
		finally
		{
			if (!flag)
			{
				delete((void*)ptr);
			}
		}
	}

	internal unsafe static void ObjectVariable_SetValue(CObjectVariable* self, IPBX_Variable* value)
	{
	}

	/// <summary>
	/// CExpression slots: text at 4, value at 8, valid byte at 12; IsNull is true exactly when the
	/// value pointer is 0.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool Expression_IsValid(CExpression* self)
	{
		return *(byte*)((nint)self + 12) != 0;
	}

	internal unsafe static char* Expression_GetValue(CExpression* self)
	{
		return (char*)*(int*)((nint)self + 8);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool Expression_IsNull(CExpression* self)
	{
		return (byte)((*(int*)((nint)self + 8) == 0) ? 1 : 0) != 0;
	}

	internal unsafe static char* Expression_GetText(CExpression* self)
	{
		return (char*)*(int*)((nint)self + 4);
	}

	internal unsafe static IPBX_DebugSession* Expression_GetSession(CExpression* self)
	{
		return WrapDebugSession.pWrapDebugSession.m_pSession;
	}

	/// <summary>
	/// CSharedHeader keeps the name at 4, the type name at 8, the field count at 12 and the flag
	/// byte for GetFieldAt at 16, one slot lower than CObjectVariable.
	/// </summary>
	internal unsafe static char* SharedHeader_GetName(CSharedHeader* self)
	{
		return (char*)*(int*)((nint)self + 4);
	}

	/// <summary>
	/// Allocates a new type on every call, as the array and object variants do.
	/// </summary>
	internal unsafe static IPBX_Type* SharedHeader_GetType(CSharedHeader* self)
	{
		CPBType* ptr = (CPBType*)@new(8u);
		bool flag = false;
		CPBType* result;
		try
		{
			if (ptr != null)
			{
				result = ConstructPBType(ptr, (char*)*(int*)((nint)self + 8));
				flag = true;
				return (IPBX_Type*)result;
			}
			result = null;
			flag = true;
			return (IPBX_Type*)result;
		}
		finally
		{
			if (!flag)
			{
				delete((void*)ptr);
			}
		}
	}

	internal unsafe static int SharedHeader_GetFieldCount(CSharedHeader* self)
	{
		return *(int*)((nint)self + 12);
	}

	internal unsafe static IPBX_Variable* SharedHeader_GetFieldAt(CSharedHeader* self, int index)
	{
		bool fieldFlag = *(byte*)((nint)self + 16) != 0;
		IPBX_Variable* result = WrapDebugSession.pWrapDebugSession.GetFieldAt((IPBX_Variable*)self, index, fieldFlag);
		return result;
	}

	internal unsafe static IPBX_DebugSession* SharedHeader_GetSession(CSharedHeader* self)
	{
		return WrapDebugSession.pWrapDebugSession.m_pSession;
	}
}
