/*
 * Helpers that run standard-container operations on raw memory, plus small pieces of the NVO
 * emitters and the dependency-analyzer visitor. Containers are reached through fixed byte offsets.
 * A PSType vector keeps its begin pointer at 0, its end pointer at 4 and its allocator at 12. A
 * PSGroup set keeps its head node pointer at 4, and its nodes hold left, parent and right links at
 * 0, 4 and 8, the value at 12, a color byte at 16 and a nil flag at 17. Iterators are one pointer
 * word, so begin, end, find, dereference and step all read or write that word, and every
 * NvoDependencyAnalyzer callback shown has an empty body.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Security;

internal unsafe partial class Module1
{
	/// <summary>
	/// Copies the uint range [_First, _Last) into _Dest with one memmove and returns the address
	/// just past the last element written. Because memmove is used, overlapping source and
	/// destination still copy correctly. Only the three pointers affect the result.
	/// </summary>
	internal static unsafe uint* UninitializedCopyUInts(uint* _First, uint* _Last, uint* _Dest, std.UIntAllocator* allocator, uint* destTag, std._Scalar_ptr_iterator_tag category)
	{
		// The element count times 4 bytes gives the byte count. For example, 3 elements need 12
		// bytes, and an empty range gives 0, so nothing is moved.
		uint byteCount = (uint)(_Last - _First) * 4;
		// memmove returns _Dest, so adding byteCount gives the end of the written block. With 3
		// elements that is _Dest + 3 as a uint pointer, and with an empty range it is _Dest
		// itself.
		return (uint*)((byte*)memmove((void*)_Dest, (void*)_First, byteCount) + byteCount);
	}

	/// <summary>
	/// Identity forwarding: it hands back the same pointer so the value can be passed on unchanged.
	/// </summary>
	internal static unsafe std.ForwardedValue* ForwardValue(std.ForwardedValue* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Copy-constructs one MethodInfo into the storage at _Ptr from _Val, guarded so that a failed
	/// copy releases that storage.
	/// </summary>
	internal static unsafe void ConstructMethodInfo(std.MethodInfoAllocator* allocator, pb2cs.MethodWrapping.MethodInfo* _Ptr, pb2cs.MethodWrapping.MethodInfo* _Val)
	{
		// The flag stays false until CopyMethodInfo returns normally, so the finally block can
		// tell a completed copy from one that threw.
		bool constructed = false;
		try
		{
			// A null destination skips the copy but is still counted as constructed, so nothing is
			// deleted in that case.
			if (_Ptr != null)
				CopyMethodInfo(_Ptr, _Val);
			constructed = true;
		}
		finally
		{
			// This runs only when CopyMethodInfo threw. It passes _Ptr to delete before the
			// exception propagates, so the caller must not use or free that storage again.
			if (!constructed)
				delete((void*)_Ptr, (void*)_Ptr);
		}
	}

	/// <summary>
	/// Same guarded copy as ConstructMethodInfo, applied to ArgumentInfo: _Src is copied into
	/// _Pdest. The allocator argument does not affect what happens.
	/// </summary>
	internal static unsafe void ConstructArgumentInfoCopy(std.ArgumentInfoAllocator* _Alval, pb2cs.MethodWrapping.ArgumentInfo* _Pdest, pb2cs.MethodWrapping.ArgumentInfo* _Src)
	{
		// Set only after CopyArgumentInfo completes, so the cleanup below is limited to the
		// throwing path.
		bool constructed = false;
		try
		{
			// A null _Pdest performs no copy and is treated as success.
			if (_Pdest != null)
				CopyArgumentInfo(_Pdest, _Src);
			constructed = true;
		}
		finally
		{
			// On a throwing copy, the destination storage is handed to delete before the exception
			// continues.
			if (!constructed)
				delete((void*)_Pdest, (void*)_Pdest);
		}
	}

	/// <summary>
	/// Identical in effect to ConstructArgumentInfoCopy; it copies _Val into _Ptr under the same
	/// failure cleanup.
	/// </summary>
	internal static unsafe void ConstructArgumentInfo(std.ArgumentInfoAllocator* allocator, pb2cs.MethodWrapping.ArgumentInfo* _Ptr, pb2cs.MethodWrapping.ArgumentInfo* _Val)
	{
		// Marks success only after the copy returns normally.
		bool constructed = false;
		try
		{
			// Null storage is skipped rather than written, and the call still counts as a success.
			if (_Ptr != null)
				CopyArgumentInfo(_Ptr, _Val);
			constructed = true;
		}
		finally
		{
			// Releases _Ptr only when CopyArgumentInfo threw.
			if (!constructed)
				delete((void*)_Ptr, (void*)_Ptr);
		}
	}

	/// <summary>
	/// Builds a begin iterator by copying the vector's first word, the address of element 0, into
	/// result, and returns result so the call can be chained.
	/// </summary>
	internal static unsafe std.PSTypeVectorIterator* PSTypeVectorBegin(std.PSTypeVector* vector, std.PSTypeVectorIterator* result)
	{
		*(nint*)result = *(nint*)vector;
		// The iterator is just that address, so it stays valid only while the vector's storage is
		// not reallocated.
		return result;
	}

	/// <summary>
	/// The end iterator copies the word at offset 4, the one-past-last address. When begin and end
	/// are equal, the vector is empty.
	/// </summary>
	internal static unsafe std.PSTypeVectorIterator* PSTypeVectorEnd(std.PSTypeVector* vector, std.PSTypeVectorIterator* result)
	{
		*(nint*)result = *(nint*)((nint)vector + 4);
		// Returns the caller-supplied iterator, now filled in.
		return result;
	}

	/// <summary>
	/// Identity forwarding for ArgumentInfo pointers; no copy is made.
	/// </summary>
	internal static unsafe pb2cs.MethodWrapping.ArgumentInfo* ForwardArgumentInfo(pb2cs.MethodWrapping.ArgumentInfo* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Copies the PSType pointers in [_First, _Last) into raw storage at _Ptr, using the allocator
	/// embedded at offset 12 of the vector.
	/// </summary>
	internal static unsafe psc.PSType** PSTypeVectorUninitializedCopy(std.PSTypeVector* vector, std.PSTypeVectorIterator _First, std.PSTypeVectorIterator _Last, psc.PSType** _Ptr)
	{
		// The nonscalar tag picks the tagged overload that copies one element at a time instead of
		// doing a single byte move.
		std._Nonscalar_ptr_iterator_tag category = default(std._Nonscalar_ptr_iterator_tag);
		// The result is whatever UninitializedCopyPSTypesTagged returns for the destination.
		return UninitializedCopyPSTypesTagged(_First, _Last, _Ptr, (std.PSTypeAllocator*)((nint)vector + 12), category);
	}

	/// <summary>
	/// Same tagged copy as PSTypeVectorUninitializedCopy, but the allocator is passed in directly
	/// instead of being taken from a vector.
	/// </summary>
	internal static unsafe psc.PSType** UninitializedCopyPSTypes(std.PSTypeVectorIterator _First, std.PSTypeVectorIterator _Last, psc.PSType** _Dest, std.PSTypeAllocator* _Al)
	{
		// Always the nonscalar tag, so these iterator ranges never take the memmove path that
		// UninitializedCopyUInts uses.
		std._Nonscalar_ptr_iterator_tag category = default(std._Nonscalar_ptr_iterator_tag);
		return UninitializedCopyPSTypesTagged(_First, _Last, _Dest, _Al, category);
	}

	/// <summary>
	/// Category lookup for PSType vector iterators: it ignores both arguments and returns the
	/// nonscalar tag.
	/// </summary>
	internal static unsafe std._Nonscalar_ptr_iterator_tag PSTypeIteratorCategory(std.PSTypeVectorIterator* iterator, psc.PSType*** dest)
	{
		return default(std._Nonscalar_ptr_iterator_tag);
	}

	/// <summary>
	/// Unwraps an iterator to the raw element address it stores.
	/// </summary>
	internal static unsafe psc.PSType** PSTypeVectorIteratorBase(std.PSTypeVectorIterator* iterator)
	{
		// The iterator's single word is the PSType** element address.
		return *(psc.PSType***)iterator;
	}

	/// <summary>
	/// Moves to the next element by adding 4 bytes to the stored address, and returns the same
	/// iterator.
	/// </summary>
	internal static unsafe std.PSTypeVectorIterator* PSTypeVectorIteratorIncrement(std.PSTypeVectorIterator* iterator)
	{
		*(nint*)iterator = *(nint*)iterator + 4;
		// The iterator is changed in place. Stepping past end is not detected.
		return iterator;
	}

	/// <summary>
	/// Destroying a stored PSType pointer has nothing to release, and the PSType object it points
	/// to is left untouched.
	/// </summary>
	internal static unsafe void DestroyAllocatedPSType(std.PSTypeAllocator* _Alval, psc.PSType** _Pdest)
	{
	}

	/// <summary>
	/// No-op as well: element destruction for pointer elements changes no memory.
	/// </summary>
	internal static unsafe void PSTypeAllocatorDestroy(std.PSTypeAllocator* allocator, psc.PSType** _Ptr)
	{
	}

	/// <summary>
	/// Empty body, so pointer elements in these vectors need no per-element teardown.
	/// </summary>
	internal static unsafe void DestroyPSType(psc.PSType** _Ptr)
	{
	}

	/// <summary>
	/// Teardown is done entirely by the DotNetEmitter destroy routine. The cast treats the start of
	/// the NVO assembly emitter as a DotNetEmitter.
	/// </summary>
	internal static unsafe void DestroyNvoAssemblyEmitter(pb2cs.NvoAssemblyEmitter* emitter)
	{
		DestroyDotNetEmitter((pb2cs.DotNetEmitter*)emitter);
	}

	/// <summary>
	/// Reports the fixed kind value 4 for every NVO assembly emitter, whatever state the emitter is
	/// in.
	/// </summary>
	internal static unsafe int NvoAssemblyEmitterGetKind(pb2cs.NvoAssemblyEmitter* emitter)
	{
		return 4;
	}

	/// <summary>
	/// Runs the given application class emitter. The assembly emitter argument is not read.
	/// </summary>
	internal static unsafe void NvoAssemblyEmitterHandleApplicationClass(pb2cs.NvoAssemblyEmitter* assemblyEmitter, pb2cs.ApplicationClassEmitter* emitter)
	{
		ApplicationClassEmitterRun(emitter);
	}

	/// <summary>
	/// Visiting a parent expression leaves the analyzer and the data pointer unchanged, so this
	/// node kind adds nothing to what the analyzer collects.
	/// </summary>
	internal static unsafe void NvoDependencyAnalyzerVisitParentExpr(pb2cs.NvoDependencyAnalyzer* analyzer, psc.ast.AstParentExpr* ast, void* data)
	{
	}

	/// <summary>
	/// A this-expression likewise records nothing.
	/// </summary>
	internal static unsafe void NvoDependencyAnalyzerVisitThisExpr(pb2cs.NvoDependencyAnalyzer* analyzer, psc.ast.AstThisExpr* ast, void* data)
	{
	}

	/// <summary>
	/// Empty body, so the analyzer records nothing for a super expression.
	/// </summary>
	internal static unsafe void NvoDependencyAnalyzerVisitSuperExpr(pb2cs.NvoDependencyAnalyzer* analyzer, psc.ast.AstSuperExpr* ast, void* data)
	{
	}

	/// <summary>
	/// Array expressions are visited with no effect on analyzer state.
	/// </summary>
	internal static unsafe void NvoDependencyAnalyzerVisitArrayExpr(pb2cs.NvoDependencyAnalyzer* analyzer, psc.ast.AstArrayExpr* ast, void* data)
	{
	}

	/// <summary>
	/// Empty body, so the analyzer records nothing for a case expression.
	/// </summary>
	internal static unsafe void NvoDependencyAnalyzerVisitCaseExpr(pb2cs.NvoDependencyAnalyzer* analyzer, psc.ast.AstCaseExpr* ast, void* data)
	{
	}

	/// <summary>
	/// The database-related visits that follow, for host variables, embedded SQL statements and
	/// dynamic forms 1 to 4, all have empty bodies, so none of them add to the analyzer's results.
	/// </summary>
	internal static unsafe void NvoDependencyAnalyzerVisitDBHostVarExpr(pb2cs.NvoDependencyAnalyzer* analyzer, psc.ast.AstDBHostVarExpr* ast, void* data)
	{
	}

	/// <summary>
	/// Empty body, so the analyzer records nothing for a database variable declaration.
	/// </summary>
	internal static unsafe void NvoDependencyAnalyzerVisitDBVarDeclStmt(pb2cs.NvoDependencyAnalyzer* analyzer, psc.ast.AstDBVarDeclStmt* ast, void* data)
	{
	}

	internal static unsafe void NvoDependencyAnalyzerVisitDBClose(pb2cs.NvoDependencyAnalyzer* analyzer, psc.ast.AstDBClose* ast, void* data)
	{
	}

	internal static unsafe void NvoDependencyAnalyzerVisitDBCommit(pb2cs.NvoDependencyAnalyzer* analyzer, psc.ast.AstDBCommit* ast, void* data)
	{
	}

	internal static unsafe void NvoDependencyAnalyzerVisitDBConnect(pb2cs.NvoDependencyAnalyzer* analyzer, psc.ast.AstDBConnect* ast, void* data)
	{
	}

	/// <summary>
	/// Empty body, so the analyzer records nothing for a database delete.
	/// </summary>
	internal static unsafe void NvoDependencyAnalyzerVisitDBDelete(pb2cs.NvoDependencyAnalyzer* analyzer, psc.ast.AstDBDelete* ast, void* data)
	{
	}

	internal static unsafe void NvoDependencyAnalyzerVisitDBDescribe(pb2cs.NvoDependencyAnalyzer* analyzer, psc.ast.AstDBDescribe* ast, void* data)
	{
	}

	internal static unsafe void NvoDependencyAnalyzerVisitDBDisconnect(pb2cs.NvoDependencyAnalyzer* analyzer, psc.ast.AstDBDisconnect* ast, void* data)
	{
	}

	internal static unsafe void NvoDependencyAnalyzerVisitDBExecuteProc(pb2cs.NvoDependencyAnalyzer* analyzer, psc.ast.AstDBExecuteProc* ast, void* data)
	{
	}

	/// <summary>
	/// Each of the four numbered dynamic-execute variants is handled the same way, with no action.
	/// </summary>
	internal static unsafe void NvoDependencyAnalyzerVisitDBExecuteDynamic1(pb2cs.NvoDependencyAnalyzer* analyzer, psc.ast.AstDBExecuteDynamic1* ast, void* data)
	{
	}

	internal static unsafe void NvoDependencyAnalyzerVisitDBExecuteDynamic2(pb2cs.NvoDependencyAnalyzer* analyzer, psc.ast.AstDBExecuteDynamic2* ast, void* data)
	{
	}

	internal static unsafe void NvoDependencyAnalyzerVisitDBExecuteDynamic3(pb2cs.NvoDependencyAnalyzer* analyzer, psc.ast.AstDBExecuteDynamic3* ast, void* data)
	{
	}

	internal static unsafe void NvoDependencyAnalyzerVisitDBExecuteDynamic4(pb2cs.NvoDependencyAnalyzer* analyzer, psc.ast.AstDBExecuteDynamic4* ast, void* data)
	{
	}

	/// <summary>
	/// The static and dynamic fetch visits are both empty.
	/// </summary>
	internal static unsafe void NvoDependencyAnalyzerVisitDBFetchStatic(pb2cs.NvoDependencyAnalyzer* analyzer, psc.ast.AstDBFetchStatic* ast, void* data)
	{
	}

	internal static unsafe void NvoDependencyAnalyzerVisitDBFetchDynamic(pb2cs.NvoDependencyAnalyzer* analyzer, psc.ast.AstDBFetchDynamic* ast, void* data)
	{
	}

	internal static unsafe void NvoDependencyAnalyzerVisitDBInsert(pb2cs.NvoDependencyAnalyzer* analyzer, psc.ast.AstDBInsert* ast, void* data)
	{
	}

	/// <summary>
	/// Opening a cursor and the dynamic-open forms are also ignored by the analyzer.
	/// </summary>
	internal static unsafe void NvoDependencyAnalyzerVisitDBOpenCursor(pb2cs.NvoDependencyAnalyzer* analyzer, psc.ast.AstDBOpenCursor* ast, void* data)
	{
	}

	internal static unsafe void NvoDependencyAnalyzerVisitDBOpenDynamic3(pb2cs.NvoDependencyAnalyzer* analyzer, psc.ast.AstDBOpenDynamic3* ast, void* data)
	{
	}

	internal static unsafe void NvoDependencyAnalyzerVisitDBOpenDynamic4(pb2cs.NvoDependencyAnalyzer* analyzer, psc.ast.AstDBOpenDynamic4* ast, void* data)
	{
	}

	/// <summary>
	/// Empty body, so the analyzer records nothing for a prepare statement.
	/// </summary>
	internal static unsafe void NvoDependencyAnalyzerVisitDBPrepare(pb2cs.NvoDependencyAnalyzer* analyzer, psc.ast.AstDBPrepare* ast, void* data)
	{
	}

	internal static unsafe void NvoDependencyAnalyzerVisitDBRollback(pb2cs.NvoDependencyAnalyzer* analyzer, psc.ast.AstDBRollback* ast, void* data)
	{
	}

	internal static unsafe void NvoDependencyAnalyzerVisitDBSelectBlob(pb2cs.NvoDependencyAnalyzer* analyzer, psc.ast.AstDBSelectBlob* ast, void* data)
	{
	}

	/// <summary>
	/// The blob and non-blob select and update visits do nothing.
	/// </summary>
	internal static unsafe void NvoDependencyAnalyzerVisitDBSelect(pb2cs.NvoDependencyAnalyzer* analyzer, psc.ast.AstDBSelect* ast, void* data)
	{
	}

	internal static unsafe void NvoDependencyAnalyzerVisitDBUpdateBlob(pb2cs.NvoDependencyAnalyzer* analyzer, psc.ast.AstDBUpdateBlob* ast, void* data)
	{
	}

	internal static unsafe void NvoDependencyAnalyzerVisitDBUpdate(pb2cs.NvoDependencyAnalyzer* analyzer, psc.ast.AstDBUpdate* ast, void* data)
	{
	}

	/// <summary>
	/// A source-block statement is visited with no change to analyzer state.
	/// </summary>
	internal static unsafe void NvoDependencyAnalyzerVisitSourceBlockStmt(pb2cs.NvoDependencyAnalyzer* analyzer, psc.ast.AstSourceBlockStmt* ast, void* data)
	{
	}

	/// <summary>
	/// Group visits have an empty body here.
	/// </summary>
	internal static unsafe void NvoDependencyAnalyzerVisitGroup(pb2cs.NvoDependencyAnalyzer* analyzer, psc.ast.AstGroup* ast, void* data)
	{
	}

	/// <summary>
	/// End-visit callbacks start here. They run after a node's children, and every one below has an
	/// empty body, so finishing a function, event or expression leaves no state behind.
	/// </summary>
	internal static unsafe void NvoDependencyAnalyzerEndVisitFunction(pb2cs.NvoDependencyAnalyzer* analyzer, psc.ast.AstFunction* ast, void* data)
	{
	}

	internal static unsafe void NvoDependencyAnalyzerEndVisitEvent(pb2cs.NvoDependencyAnalyzer* analyzer, psc.ast.AstEvent* ast, void* data)
	{
	}

	/// <summary>
	/// Empty body, so finishing a class function template leaves no state behind.
	/// </summary>
	internal static unsafe void NvoDependencyAnalyzerEndVisitClassFunctionTemplate(pb2cs.NvoDependencyAnalyzer* analyzer, psc.ast.AstClassFunctionTemplate* ast, void* data)
	{
	}

	/// <summary>
	/// The ends of unary and binary expressions take no action.
	/// </summary>
	internal static unsafe void NvoDependencyAnalyzerEndVisitUnaryExpr(pb2cs.NvoDependencyAnalyzer* analyzer, psc.ast.AstUnaryExpr* ast, void* data)
	{
	}

	internal static unsafe void NvoDependencyAnalyzerEndVisitBinaryExpr(pb2cs.NvoDependencyAnalyzer* analyzer, psc.ast.AstBinaryExpr* ast, void* data)
	{
	}

	/// <summary>
	/// Leaving dot-holder, dot, identifier and enum expressions has no effect.
	/// </summary>
	internal static unsafe void NvoDependencyAnalyzerEndVisitDotHolderExpr(pb2cs.NvoDependencyAnalyzer* analyzer, psc.ast.AstDotHolderExpr* ast, void* data)
	{
	}

	internal static unsafe void NvoDependencyAnalyzerEndVisitDotExpr(pb2cs.NvoDependencyAnalyzer* analyzer, psc.ast.AstDotExpr* ast, void* data)
	{
	}

	internal static unsafe void NvoDependencyAnalyzerEndVisitIdentifierExpr(pb2cs.NvoDependencyAnalyzer* analyzer, psc.ast.AstIdentifierExpr* ast, void* data)
	{
	}

	internal static unsafe void NvoDependencyAnalyzerEndVisitEnumExpr(pb2cs.NvoDependencyAnalyzer* analyzer, psc.ast.AstEnumExpr* ast, void* data)
	{
	}

	/// <summary>
	/// Empty body, so leaving parent, this, super, array, case and host-variable expressions
	/// changes nothing.
	/// </summary>
	internal static unsafe void NvoDependencyAnalyzerEndVisitParentExpr(pb2cs.NvoDependencyAnalyzer* analyzer, psc.ast.AstParentExpr* ast, void* data)
	{
	}

	internal static unsafe void NvoDependencyAnalyzerEndVisitThisExpr(pb2cs.NvoDependencyAnalyzer* analyzer, psc.ast.AstThisExpr* ast, void* data)
	{
	}

	internal static unsafe void NvoDependencyAnalyzerEndVisitSuperExpr(pb2cs.NvoDependencyAnalyzer* analyzer, psc.ast.AstSuperExpr* ast, void* data)
	{
	}

	internal static unsafe void NvoDependencyAnalyzerEndVisitArrayExpr(pb2cs.NvoDependencyAnalyzer* analyzer, psc.ast.AstArrayExpr* ast, void* data)
	{
	}

	internal static unsafe void NvoDependencyAnalyzerEndVisitCaseExpr(pb2cs.NvoDependencyAnalyzer* analyzer, psc.ast.AstCaseExpr* ast, void* data)
	{
	}

	internal static unsafe void NvoDependencyAnalyzerEndVisitDBHostVarExpr(pb2cs.NvoDependencyAnalyzer* analyzer, psc.ast.AstDBHostVarExpr* ast, void* data)
	{
	}

	/// <summary>
	/// Statement end-visits, from compound statements through labeled statements, do nothing.
	/// </summary>
	internal static unsafe void NvoDependencyAnalyzerEndVisitCompoundStmt(pb2cs.NvoDependencyAnalyzer* analyzer, psc.ast.AstCompoundStmt* ast, void* data)
	{
	}

	internal static unsafe void NvoDependencyAnalyzerEndVisitVarDeclStmt(pb2cs.NvoDependencyAnalyzer* analyzer, psc.ast.AstVarDeclStmt* ast, void* data)
	{
	}

	internal static unsafe void NvoDependencyAnalyzerEndVisitAssignStmt(pb2cs.NvoDependencyAnalyzer* analyzer, psc.ast.AstAssignStmt* ast, void* data)
	{
	}

	/// <summary>
	/// Leaving if, choose, loop and for statements leaves analyzer state unchanged.
	/// </summary>
	internal static unsafe void NvoDependencyAnalyzerEndVisitIfStmt(pb2cs.NvoDependencyAnalyzer* analyzer, psc.ast.AstIfStmt* ast, void* data)
	{
	}

	internal static unsafe void NvoDependencyAnalyzerEndVisitChooseStmt(pb2cs.NvoDependencyAnalyzer* analyzer, psc.ast.AstChooseStmt* ast, void* data)
	{
	}

	internal static unsafe void NvoDependencyAnalyzerEndVisitDoLoopStmt(pb2cs.NvoDependencyAnalyzer* analyzer, psc.ast.AstDoLoopStmt* ast, void* data)
	{
	}

	internal static unsafe void NvoDependencyAnalyzerEndVisitForStmt(pb2cs.NvoDependencyAnalyzer* analyzer, psc.ast.AstForStmt* ast, void* data)
	{
	}

	/// <summary>
	/// Empty body, so leaving try, throw, goto, continue, exit, return and halt statements changes
	/// nothing.
	/// </summary>
	internal static unsafe void NvoDependencyAnalyzerEndVisitTryStmt(pb2cs.NvoDependencyAnalyzer* analyzer, psc.ast.AstTryStmt* ast, void* data)
	{
	}

	internal static unsafe void NvoDependencyAnalyzerEndVisitThrowStmt(pb2cs.NvoDependencyAnalyzer* analyzer, psc.ast.AstThrowStmt* ast, void* data)
	{
	}

	internal static unsafe void NvoDependencyAnalyzerEndVisitGotoStmt(pb2cs.NvoDependencyAnalyzer* analyzer, psc.ast.AstGotoStmt* ast, void* data)
	{
	}

	internal static unsafe void NvoDependencyAnalyzerEndVisitContinueStmt(pb2cs.NvoDependencyAnalyzer* analyzer, psc.ast.AstContinueStmt* ast, void* data)
	{
	}

	internal static unsafe void NvoDependencyAnalyzerEndVisitExitStmt(pb2cs.NvoDependencyAnalyzer* analyzer, psc.ast.AstExitStmt* ast, void* data)
	{
	}

	internal static unsafe void NvoDependencyAnalyzerEndVisitReturnStmt(pb2cs.NvoDependencyAnalyzer* analyzer, psc.ast.AstReturnStmt* ast, void* data)
	{
	}

	internal static unsafe void NvoDependencyAnalyzerEndVisitHaltStmt(pb2cs.NvoDependencyAnalyzer* analyzer, psc.ast.AstHaltStmt* ast, void* data)
	{
	}

	/// <summary>
	/// Leaving create, destroy and event-call statements has an empty body.
	/// </summary>
	internal static unsafe void NvoDependencyAnalyzerEndVisitCreateStmt(pb2cs.NvoDependencyAnalyzer* analyzer, psc.ast.AstCreateStmt* ast, void* data)
	{
	}

	internal static unsafe void NvoDependencyAnalyzerEndVisitDestroyStmt(pb2cs.NvoDependencyAnalyzer* analyzer, psc.ast.AstDestroyStmt* ast, void* data)
	{
	}

	internal static unsafe void NvoDependencyAnalyzerEndVisitEventCallStmt(pb2cs.NvoDependencyAnalyzer* analyzer, psc.ast.AstEventCallStmt* ast, void* data)
	{
	}

	internal static unsafe void NvoDependencyAnalyzerEndVisitLabeledStmt(pb2cs.NvoDependencyAnalyzer* analyzer, psc.ast.AstLabeledStmt* ast, void* data)
	{
	}

	/// <summary>
	/// Database statement end-visits mirror the empty database visits above.
	/// </summary>
	internal static unsafe void NvoDependencyAnalyzerEndVisitDBVarDeclStmt(pb2cs.NvoDependencyAnalyzer* analyzer, psc.ast.AstDBVarDeclStmt* ast, void* data)
	{
	}

	internal static unsafe void NvoDependencyAnalyzerEndVisitDBClose(pb2cs.NvoDependencyAnalyzer* analyzer, psc.ast.AstDBClose* ast, void* data)
	{
	}

	internal static unsafe void NvoDependencyAnalyzerEndVisitDBCommit(pb2cs.NvoDependencyAnalyzer* analyzer, psc.ast.AstDBCommit* ast, void* data)
	{
	}

	internal static unsafe void NvoDependencyAnalyzerEndVisitDBConnect(pb2cs.NvoDependencyAnalyzer* analyzer, psc.ast.AstDBConnect* ast, void* data)
	{
	}

	internal static unsafe void NvoDependencyAnalyzerEndVisitDBDelete(pb2cs.NvoDependencyAnalyzer* analyzer, psc.ast.AstDBDelete* ast, void* data)
	{
	}

	internal static unsafe void NvoDependencyAnalyzerEndVisitDBDescribe(pb2cs.NvoDependencyAnalyzer* analyzer, psc.ast.AstDBDescribe* ast, void* data)
	{
	}

	internal static unsafe void NvoDependencyAnalyzerEndVisitDBDisconnect(pb2cs.NvoDependencyAnalyzer* analyzer, psc.ast.AstDBDisconnect* ast, void* data)
	{
	}

	internal static unsafe void NvoDependencyAnalyzerEndVisitDBExecuteProc(pb2cs.NvoDependencyAnalyzer* analyzer, psc.ast.AstDBExecuteProc* ast, void* data)
	{
	}

	/// <summary>
	/// Empty body, so leaving any of the four dynamic-execute forms changes nothing.
	/// </summary>
	internal static unsafe void NvoDependencyAnalyzerEndVisitDBExecuteDynamic1(pb2cs.NvoDependencyAnalyzer* analyzer, psc.ast.AstDBExecuteDynamic1* ast, void* data)
	{
	}

	internal static unsafe void NvoDependencyAnalyzerEndVisitDBExecuteDynamic2(pb2cs.NvoDependencyAnalyzer* analyzer, psc.ast.AstDBExecuteDynamic2* ast, void* data)
	{
	}

	internal static unsafe void NvoDependencyAnalyzerEndVisitDBExecuteDynamic3(pb2cs.NvoDependencyAnalyzer* analyzer, psc.ast.AstDBExecuteDynamic3* ast, void* data)
	{
	}

	internal static unsafe void NvoDependencyAnalyzerEndVisitDBExecuteDynamic4(pb2cs.NvoDependencyAnalyzer* analyzer, psc.ast.AstDBExecuteDynamic4* ast, void* data)
	{
	}

	internal static unsafe void NvoDependencyAnalyzerEndVisitDBFetchStatic(pb2cs.NvoDependencyAnalyzer* analyzer, psc.ast.AstDBFetchStatic* ast, void* data)
	{
	}

	internal static unsafe void NvoDependencyAnalyzerEndVisitDBFetchDynamic(pb2cs.NvoDependencyAnalyzer* analyzer, psc.ast.AstDBFetchDynamic* ast, void* data)
	{
	}

	internal static unsafe void NvoDependencyAnalyzerEndVisitDBInsert(pb2cs.NvoDependencyAnalyzer* analyzer, psc.ast.AstDBInsert* ast, void* data)
	{
	}

	/// <summary>
	/// Leaving cursor-open and dynamic-open statements does nothing.
	/// </summary>
	internal static unsafe void NvoDependencyAnalyzerEndVisitDBOpenCursor(pb2cs.NvoDependencyAnalyzer* analyzer, psc.ast.AstDBOpenCursor* ast, void* data)
	{
	}

	internal static unsafe void NvoDependencyAnalyzerEndVisitDBOpenDynamic3(pb2cs.NvoDependencyAnalyzer* analyzer, psc.ast.AstDBOpenDynamic3* ast, void* data)
	{
	}

	internal static unsafe void NvoDependencyAnalyzerEndVisitDBOpenDynamic4(pb2cs.NvoDependencyAnalyzer* analyzer, psc.ast.AstDBOpenDynamic4* ast, void* data)
	{
	}

	internal static unsafe void NvoDependencyAnalyzerEndVisitDBPrepare(pb2cs.NvoDependencyAnalyzer* analyzer, psc.ast.AstDBPrepare* ast, void* data)
	{
	}

	internal static unsafe void NvoDependencyAnalyzerEndVisitDBRollback(pb2cs.NvoDependencyAnalyzer* analyzer, psc.ast.AstDBRollback* ast, void* data)
	{
	}

	internal static unsafe void NvoDependencyAnalyzerEndVisitDBSelectBlob(pb2cs.NvoDependencyAnalyzer* analyzer, psc.ast.AstDBSelectBlob* ast, void* data)
	{
	}

	internal static unsafe void NvoDependencyAnalyzerEndVisitDBSelect(pb2cs.NvoDependencyAnalyzer* analyzer, psc.ast.AstDBSelect* ast, void* data)
	{
	}

	internal static unsafe void NvoDependencyAnalyzerEndVisitDBUpdateBlob(pb2cs.NvoDependencyAnalyzer* analyzer, psc.ast.AstDBUpdateBlob* ast, void* data)
	{
	}

	internal static unsafe void NvoDependencyAnalyzerEndVisitDBUpdate(pb2cs.NvoDependencyAnalyzer* analyzer, psc.ast.AstDBUpdate* ast, void* data)
	{
	}

	/// <summary>
	/// The last end-visit callback, for source blocks, is also empty.
	/// </summary>
	internal static unsafe void NvoDependencyAnalyzerEndVisitSourceBlockStmt(pb2cs.NvoDependencyAnalyzer* analyzer, psc.ast.AstSourceBlockStmt* ast, void* data)
	{
	}

	/// <summary>
	/// The end iterator of a PSGroup set is the head node pointer read from offset 4 of the set.
	/// </summary>
	internal static unsafe std.PSGroupSetIterator* PSGroupSetEnd(std.PSGroupSet* set, std.PSGroupSetIterator* result)
	{
		*(nint*)result = *(nint*)((nint)set + 4);
		// The head node serves as the one-past-last position, so walking with the increment helper
		// reaches end by arriving back at the head.
		return result;
	}

	/// <summary>
	/// Returns a one-byte boolean to unmanaged callers.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool PSGroupSetIteratorNotEqual(std.PSGroupSetIterator* iterator, std.PSGroupSetIterator* _Right)
	{
		// Compares the two node addresses only. Iterators taken from different sets are simply
		// unequal.
		return *(nint*)iterator != *(nint*)_Right;
	}

	/// <summary>
	/// Stores the node returned by PSGroupSetFindNode in result, making a set iterator from it.
	/// </summary>
	internal static unsafe std.PSGroupSetIterator* PSGroupSetFind(std.PSGroupSet* set, std.PSGroupSetIterator* result, psc.PSGroup** _Keyval)
	{
		*(std.PSGroupSetNodes._Node**)result = PSGroupSetFindNode(set, _Keyval);
		// Returns result so it can be tested at once against PSGroupSetEnd.
		return result;
	}

	/// <summary>
	/// Releases the head node stored at offset 4 of the set value. Ordinary nodes must be freed
	/// first, for example with PSGroupSetErase, because this call frees nothing else.
	/// </summary>
	internal static unsafe void DestroyPSGroupSetValue(std.PSGroupSetValue* value)
	{
		delete(*(void**)((nint)value + 4));
	}

	/// <summary>
	/// The key is the stored PSGroup pointer at offset 12 of the node. For a set, key and value are
	/// the same slot.
	/// </summary>
	internal static unsafe psc.PSGroup** PSGroupSetNodeKey(std.PSGroupSetNodes._Node* _Pnode)
	{
		return (psc.PSGroup**)((nint)_Pnode + 12);
	}

	/// <summary>
	/// Allocator setup needs no state, so the pointer is returned unchanged.
	/// </summary>
	internal static unsafe std.PSGroupAllocator* InitPSGroupAllocator(std.PSGroupAllocator* allocator)
	{
		return allocator;
	}

	/// <summary>
	/// Orders groups by their pointer addresses, not by any group content. Two entries count as the
	/// same key only if they point to the same PSGroup.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool PSGroupLessCompare(std.PSGroupLess* comparer, psc.PSGroup** _Left, psc.PSGroup** _Right)
	{
		// Raw pointer comparison: a group at a lower address sorts first.
		return *_Left < *_Right;
	}

	/// <summary>
	/// Wraps a node pointer as an iterator. The container argument is not stored.
	/// </summary>
	internal static unsafe std.PSGroupSetIterator* InitPSGroupSetIterator(std.PSGroupSetIterator* iterator, std.PSGroupSetNodes._Node* _Pnode, std.PSGroupSetValue* _Plist)
	{
		*(std.PSGroupSetNodes._Node**)iterator = _Pnode;
		return iterator;
	}

	/// <summary>
	/// Address equality of the two stored nodes.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool PSGroupSetIteratorEqual(std.PSGroupSetIterator* iterator, std.PSGroupSetIterator* _Right)
	{
		return *(nint*)iterator == *(nint*)_Right;
	}

	/// <summary>
	/// Reads the node pointer back out of a const iterator.
	/// </summary>
	internal static unsafe std.PSGroupSetNodes._Node* PSGroupSetConstIteratorNode(std.PSGroupSetConstIterator* iterator)
	{
		return *(std.PSGroupSetNodes._Node**)iterator;
	}

	/// <summary>
	/// Same slot as PSGroupSetNodeKey: the stored PSGroup pointer at offset 12.
	/// </summary>
	internal static unsafe psc.PSGroup** PSGroupSetNodeValue(std.PSGroupSetNodes._Node* _Pnode)
	{
		return (psc.PSGroup**)((nint)_Pnode + 12);
	}

	/// <summary>
	/// Identity forwarding; the same slot address is passed through.
	/// </summary>
	internal static unsafe psc.PSGroup** ForwardPSGroup(psc.PSGroup** _Val)
	{
		return _Val;
	}

	/// <summary>
	/// Copy-style allocator initialisation. There is no state to copy from other.
	/// </summary>
	[SpecialName]
	internal static unsafe std.PSGroupAllocator* InitPSGroupAllocator(std.PSGroupAllocator* allocator, std.PSGroupAllocator* other)
	{
		return allocator;
	}

	/// <summary>
	/// Releases node storage through delete. The count argument does not change how much is
	/// released.
	/// </summary>
	internal static unsafe void DeallocatePSGroupSetNode(std.PSGroupSetNodeAllocator* allocator, std.PSGroupSetNodes._Node* _Ptr, uint count)
	{
		delete((void*)_Ptr);
	}

	/// <summary>
	/// Const counterpart of InitPSGroupSetIterator, with the same one-word layout.
	/// </summary>
	internal static unsafe std.PSGroupSetConstIterator* InitPSGroupSetConstIterator(std.PSGroupSetConstIterator* iterator, std.PSGroupSetNodes._Node* _Pnode, std.PSGroupSetValue* _Plist)
	{
		*(std.PSGroupSetNodes._Node**)iterator = _Pnode;
		return iterator;
	}

	/// <summary>
	/// The head node's left link, at offset 0 of the head, tracks the leftmost and smallest node.
	/// This returns the address of that link so it can be updated in place.
	/// </summary>
	internal static unsafe std.PSGroupSetNodes._Node** PSGroupSetLeftmost(std.PSGroupSet* set)
	{
		return (std.PSGroupSetNodes._Node**)*(nint*)((nint)set + 4);
	}

	/// <summary>
	/// The head's parent link, at head + 4, holds the tree root. For example, if the head is at
	/// 0x1000, the root pointer is read from 0x1004.
	/// </summary>
	internal static unsafe std.PSGroupSetNodes._Node** PSGroupSetRoot(std.PSGroupSet* set)
	{
		return (std.PSGroupSetNodes._Node**)(*(nint*)((nint)set + 4) + 4);
	}

	/// <summary>
	/// The red-black color is a single byte at offset 16 of the node.
	/// </summary>
	internal static unsafe sbyte* PSGroupSetNodeColor(std.PSGroupSetNodes._Node* _Pnode)
	{
		return (sbyte*)((nint)_Pnode + 16);
	}

	/// <summary>
	/// The nil flag at offset 17 is nonzero for the head sentinel. The erase loop uses it to stop.
	/// </summary>
	internal static unsafe sbyte* PSGroupSetNodeIsNil(std.PSGroupSetNodes._Node* _Pnode)
	{
		return (sbyte*)((nint)_Pnode + 17);
	}

	/// <summary>
	/// The left child link is the node's first word.
	/// </summary>
	internal static unsafe std.PSGroupSetNodes._Node** PSGroupSetNodeLeft(std.PSGroupSetNodes._Node* _Pnode)
	{
		return (std.PSGroupSetNodes._Node**)_Pnode;
	}

	/// <summary>
	/// The parent link sits 4 bytes into the node.
	/// </summary>
	internal static unsafe std.PSGroupSetNodes._Node** PSGroupSetNodeParent(std.PSGroupSetNodes._Node* _Pnode)
	{
		return (std.PSGroupSetNodes._Node**)((nint)_Pnode + 4);
	}

	/// <summary>
	/// The right child link sits 8 bytes into the node, just before the stored value at 12.
	/// </summary>
	internal static unsafe std.PSGroupSetNodes._Node** PSGroupSetNodeRight(std.PSGroupSetNodes._Node* _Pnode)
	{
		return (std.PSGroupSetNodes._Node**)((nint)_Pnode + 8);
	}

	/// <summary>
	/// The comparer and allocator are stateless, so building the node holder only returns it.
	/// </summary>
	internal static unsafe std.PSGroupSetNodes* InitPSGroupSetNodes(std.PSGroupSetNodes* nodes, std.PSGroupLess* _Parg, std.PSGroupAllocator* _Al)
	{
		return nodes;
	}

	/// <summary>
	/// Obtains raw storage for _Count nodes. The allocator argument is not consulted.
	/// </summary>
	internal static unsafe std.PSGroupSetNodes._Node* PSGroupSetAllocateNodes(std.PSGroupSetNodeAllocator* allocator, uint _Count)
	{
		return AllocatePSGroupSetNodeStorage(_Count, null);
	}

	/// <summary>
	/// Frees a whole subtree without rebalancing. It recurses down each right child and loops down
	/// the left spine, so recursion depth follows the right links.
	/// </summary>
	internal static unsafe void PSGroupSetErase(std.PSGroupSet* set, std.PSGroupSetNodes._Node* _Rootnode)
	{
		std.PSGroupSetNodes._Node* node = _Rootnode;
		// The loop ends at the nil sentinel, so the head node itself is never freed here.
		while (*PSGroupSetNodeIsNil(node) == 0)
		{
			// The right subtree is erased first, while this node is still valid.
			PSGroupSetErase(set, *PSGroupSetNodeRight(node));
			// The left link is saved before the delete below, because it can no longer be read
			// after the node is freed.
			node = *PSGroupSetNodeLeft(node);
			// Frees the node whose right side is already gone. _Rootnode is then moved to the
			// saved left child.
			delete((void*)_Rootnode);
			_Rootnode = node;
		}
	}

	/// <summary>
	/// The head's right link, at head + 8, tracks the rightmost and largest node.
	/// </summary>
	internal static unsafe std.PSGroupSetNodes._Node** PSGroupSetRightmost(std.PSGroupSet* set)
	{
		return (std.PSGroupSetNodes._Node**)(*(nint*)((nint)set + 4) + 8);
	}

	/// <summary>
	/// Traits hold no state, so nothing is stored from the comparer.
	/// </summary>
	internal static unsafe std.PSGroupSetTraits* InitPSGroupSetTraits(std.PSGroupSetTraits* traits, std.PSGroupLess _Parg)
	{
		return traits;
	}

	/// <summary>
	/// Mutable increment delegates to the const version. Both iterator kinds are one node word, so
	/// the cast reads the same data.
	/// </summary>
	internal static unsafe std.PSGroupSetIterator* PSGroupSetIteratorIncrement(std.PSGroupSetIterator* iterator)
	{
		PSGroupSetConstIteratorIncrement((std.PSGroupSetConstIterator*)iterator);
		return iterator;
	}

	/// <summary>
	/// Allocates a node holding _Val with PSGroupSetBuyNode, then hands it to PSGroupSetInsertNode,
	/// which fills result. The cast treats the start of the set as its value part.
	/// </summary>
	internal static unsafe std.PSGroupSetInsertResult* PSGroupSetInsert(std.PSGroupSet* set, std.PSGroupSetInsertResult* result, psc.PSGroup** _Val)
	{
		PSGroupSetInsertNode(set, result, PSGroupSetBuyNode((std.PSGroupSetValue*)set, _Val), false);
		return result;
	}

	/// <summary>
	/// Identity forwarding of the PSGroup slot address.
	/// </summary>
	internal static unsafe psc.PSGroup** ForwardPSGroupValue(psc.PSGroup** _Val)
	{
		return _Val;
	}

	/// <summary>
	/// Destroying a PSGroup pointer releases nothing, and the group itself stays alive.
	/// </summary>
	internal static unsafe void DestroyAllocatedPSGroup(std.PSGroupAllocator* _Alval, psc.PSGroup** _Pdest)
	{
	}

	/// <summary>
	/// Rebinding an allocator to node type carries no state.
	/// </summary>
	internal static unsafe std.PSGroupSetNodeAllocator* InitPSGroupSetNodeAllocator(std.PSGroupSetNodeAllocator* allocator, std.PSGroupAllocator* other)
	{
		return allocator;
	}

	/// <summary>
	/// No-op element destroy, so the set never owns the PSGroup objects.
	/// </summary>
	internal static unsafe void PSGroupAllocatorDestroy(std.PSGroupAllocator* allocator, psc.PSGroup** _Ptr)
	{
	}

	/// <summary>
	/// Decrement is also delegated to the const iterator over the same node word.
	/// </summary>
	internal static unsafe std.PSGroupSetIterator* PSGroupSetIteratorDecrement(std.PSGroupSetIterator* iterator)
	{
		PSGroupSetConstIteratorDecrement((std.PSGroupSetConstIterator*)iterator);
		return iterator;
	}

	/// <summary>
	/// The set's maximum size is the fixed value 1073741823, whatever its contents.
	/// </summary>
	internal static unsafe uint PSGroupSetMaxSize(std.PSGroupSet* set)
	{
		return 1073741823u;
	}

	/// <summary>
	/// The allocator reports the same fixed limit as PSGroupSetMaxSize.
	/// </summary>
	internal static unsafe uint PSGroupAllocatorMaxSize(std.PSGroupAllocator* allocator)
	{
		return 1073741823u;
	}

	/// <summary>
	/// Identity forwarding.
	/// </summary>
	internal static unsafe psc.PSGroup** ForwardPSGroupArgument(psc.PSGroup** _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Empty destroy for pointer elements.
	/// </summary>
	internal static unsafe void DestroyPSGroup(psc.PSGroup** _Ptr)
	{
	}

	/// <summary>
	/// Identity forwarding of an iterator.
	/// </summary>
	internal static unsafe std.PSGroupSetIterator* ForwardPSGroupSetIterator(std.PSGroupSetIterator* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Writes the PSGroup pointer from _Src into _Pdest under the same flag-and-finally guard as
	/// the other construct helpers.
	/// </summary>
	internal static unsafe void ConstructPSGroupCopy(std.PSGroupAllocator* _Alval, psc.PSGroup** _Pdest, psc.PSGroup** _Src)
	{
		// The flag becomes true once the plain pointer store has run.
		bool constructed = false;
		try
		{
			// A null destination skips the store.
			if (_Pdest != null)
				*_Pdest = *_Src;
			constructed = true;
		}
		finally
		{
			// Cleanup applies only if the block above did not finish.
			if (!constructed)
				delete((void*)_Pdest, (void*)_Pdest);
		}
	}

	/// <summary>
	/// Identity forwarding of an iterator.
	/// </summary>
	internal static unsafe std.PSGroupSetIterator* ForwardPSGroupSetIteratorValue(std.PSGroupSetIterator* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Same guarded store as ConstructPSGroupCopy, with _Val as the source.
	/// </summary>
	internal static unsafe void ConstructPSGroup(std.PSGroupAllocator* allocator, psc.PSGroup** _Ptr, psc.PSGroup** _Val)
	{
		// The flag becomes true once the pointer store has run.
		bool constructed = false;
		try
		{
			// A null _Ptr skips the store.
			if (_Ptr != null)
				*_Ptr = *_Val;
			constructed = true;
		}
		finally
		{
			// Cleanup applies only if the block above did not finish.
			if (!constructed)
				delete((void*)_Ptr, (void*)_Ptr);
		}
	}

	/// <summary>
	/// Reinterprets a 16-bit code unit as a char and marshals it as two bytes.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U2)]
	internal static unsafe char CharTraitsToChar(ushort* _Meta)
	{
		// The value is copied bit for bit. For example, 0x0041 becomes 'A'.
		return (char)(*_Meta);
	}

	/// <summary>
	/// Reverse of CharTraitsToChar: reads the char's 16 bits as an unsigned value.
	/// </summary>
	internal static unsafe ushort CharTraitsToInt(char* _Ch)
	{
		return *(ushort*)_Ch;
	}

	/// <summary>
	/// The parameter type vector is embedded at offset 96 of the method type.
	/// </summary>
	internal static unsafe std.PSTypeVector* PSMethodTypeParameterTypes(psc.PSMethodType* methodType)
	{
		return (std.PSTypeVector*)((nint)methodType + 96);
	}

	/// <summary>
	/// The parameter flags vector follows at offset 112, 16 bytes after the type vector. This
	/// matches a PSType vector whose allocator sits at offset 12.
	/// </summary>
	internal static unsafe std.IntVector* PSMethodTypeParameterFlags(psc.PSMethodType* methodType)
	{
		return (std.IntVector*)((nint)methodType + 112);
	}

	/// <summary>
	/// Member-wise assignment of NVO options: four strings at offsets 0, 28, 56 and 84, then two
	/// string-pair maps at 112 and 128, then a string-pair index at 144.
	/// </summary>
	internal static unsafe pb2cs.NvoOptions* AssignNvoOptions(pb2cs.NvoOptions* options, pb2cs.NvoOptions* other)
	{
		// Start 0 and count uint.MaxValue copy the whole source string, whatever its length.
		StringAssign((std.StdString*)options, (std.StdString*)other, 0u, uint.MaxValue);
		StringAssign((std.StdString*)((nint)options + 28), (std.StdString*)((nint)other + 28), 0u, uint.MaxValue);
		StringAssign((std.StdString*)((nint)options + 56), (std.StdString*)((nint)other + 56), 0u, uint.MaxValue);
		StringAssign((std.StdString*)((nint)options + 84), (std.StdString*)((nint)other + 84), 0u, uint.MaxValue);
		// The maps are copied through CopyStringPairMap, which replaces the destination's entries
		// with the source's.
		CopyStringPairMap((std.StringPairMap*)((nint)options + 112), (std.StringPairMap*)((nint)other + 112));
		CopyStringPairMap((std.StringPairMap*)((nint)options + 128), (std.StringPairMap*)((nint)other + 128));
		// The index is copied last. The function returns options so assignments can be chained.
		CopyStringPairIndex((std.StringPairIndex*)((nint)options + 144), (std.StringPairIndex*)((nint)other + 144));
		return options;
	}

	/// <summary>
	/// Emitting an interface writes nothing.
	/// </summary>
	internal static unsafe void NvoWrapperEmitterEmitInterface(pb2cs.NvoWrapperEmitter* emitter, psc.ast.AstInterfaceDecl* ast)
	{
	}

	/// <summary>
	/// Stores the error recorder at offset 100 of the emitter. It is a plain store, so ownership
	/// stays with the caller.
	/// </summary>
	internal static unsafe void NvoWrapperEmitterSetErrorRecorder(pb2cs.NvoWrapperEmitter* emitter, psc.IErrorRecorder* errorRecorder)
	{
		*(psc.IErrorRecorder**)((nint)emitter + 100) = errorRecorder;
	}

	/// <summary>
	/// Events go through the general method emission path, with the final flag set to true for this
	/// caller.
	/// </summary>
	internal static unsafe void NvoWrapperEmitterEmitEvent(pb2cs.NvoWrapperEmitter* emitter, psc.ast.AstEvent* ast, pb2cs.MethodSpec* methodSpec)
	{
		NvoWrapperEmitterEmitMethod(emitter, (psc.ast.AstMethod*)ast, methodSpec, true);
	}

	/// <summary>
	/// Adds _Pos to the vector's first pointer. _Pos must be below the element count; for example,
	/// _Pos 2 gives the int 8 bytes past the start.
	/// </summary>
	internal static unsafe int* IntVectorAt(std.IntVector* vector, uint _Pos)
	{
		return *(int**)vector + _Pos;
	}

	/// <summary>
	/// Map assignment copies the underlying tree and returns the map for chaining.
	/// </summary>
	[SpecialName]
	internal static unsafe std.StringPairMap* AssignStringPairMap(std.StringPairMap* map, std.StringPairMap* _Right)
	{
		StringPairMapTreeCopy((std.StringPairMapTree*)map, (std.StringPairMapTree*)_Right);
		return map;
	}

	/// <summary>
	/// Index assignment goes through its tree copy in the same way.
	/// </summary>
	[SpecialName]
	internal static unsafe std.StringPairIndex* AssignStringPairIndex(std.StringPairIndex* index, std.StringPairIndex* _Right)
	{
		StringPairIndexTreeCopy((std.StringPairIndexTree*)index, (std.StringPairIndexTree*)_Right);
		return index;
	}

	/// <summary>
	/// Assignment of a string-keyed map copies its tree in the same way.
	/// </summary>
	[SpecialName]
	internal static unsafe std.StringMap* AssignStringMap(std.StringMap* map, std.StringMap* _Right)
	{
		StringMapTreeCopy((std.StringMapTree*)map, (std.StringMapTree*)_Right);
		return map;
	}

	/// <summary>
	/// The entry, key plus mapped value, starts at offset 12 of the node the iterator holds.
	/// </summary>
	internal static unsafe std.StringMapEntry* StringMapIteratorDereference(std.StringMapIterator* iterator)
	{
		return (std.StringMapEntry*)(*(nint*)iterator + 12);
	}

	/// <summary>
	/// A default iterator holds a null node and must be assigned before it is dereferenced.
	/// </summary>
	internal static unsafe std.StringPairIndexIterator* InitStringPairIndexIterator(std.StringPairIndexIterator* iterator)
	{
		*(nint*)iterator = 0;
		return iterator;
	}

	/// <summary>
	/// Entry at node + 12, the same layout as the other tree iterators.
	/// </summary>
	internal static unsafe std.StringPairIndexEntry* StringPairIndexIteratorDereference(std.StringPairIndexIterator* iterator)
	{
		return (std.StringPairIndexEntry*)(*(nint*)iterator + 12);
	}

	/// <summary>
	/// Assigns both halves of the pair: the first string at offset 0 and the second at 28.
	/// </summary>
	internal static unsafe std.StringPair* AssignStringPair(std.StringPair* pair, std.StringPair* _Right)
	{
		StringAssign((std.StdString*)pair, (std.StdString*)_Right, 0u, uint.MaxValue);
		StringAssign((std.StdString*)((nint)pair + 28), (std.StdString*)((nint)_Right + 28), 0u, uint.MaxValue);
		return pair;
	}

	/// <summary>
	/// Construction is delegated to the pair base, which receives both strings.
	/// </summary>
	internal static unsafe std.StringPair* InitStringPair(std.StringPair* pair, std.StdString* _Val1, std.StdString* _Val2)
	{
		InitStringPairBase((std.StringPairBase*)pair, _Val1, _Val2);
		return pair;
	}

	/// <summary>
	/// Starts with a null node, like the other default iterators.
	/// </summary>
	internal static unsafe std.StringPairMapIterator* InitStringPairMapIterator(std.StringPairMapIterator* iterator)
	{
		*(nint*)iterator = 0;
		return iterator;
	}

	/// <summary>
	/// Entry at node + 12.
	/// </summary>
	internal static unsafe std.StringPairMapEntry* StringPairMapIteratorDereference(std.StringPairMapIterator* iterator)
	{
		return (std.StringPairMapEntry*)(*(nint*)iterator + 12);
	}

	/// <summary>
	/// Reads the stored PSGroup slot at node + 12 through the iterator.
	/// </summary>
	internal static unsafe psc.PSGroup** PSGroupSetIteratorValue(std.PSGroupSetIterator* iterator)
	{
		return (psc.PSGroup**)(*(nint*)iterator + 12);
	}

	/// <summary>
	/// The element count is kept at offset 8 of the tree, so this read does not walk the nodes.
	/// </summary>
	internal static unsafe uint StringPairMapTreeSize(std.StringPairMapTree* tree)
	{
		return *(uint*)((nint)tree + 8);
	}

	/// <summary>
	/// Find fills result with the node chosen by StringPairMapTreeFindNode.
	/// </summary>
	internal static unsafe std.StringPairMapIterator* StringPairMapTreeFind(std.StringPairMapTree* tree, std.StringPairMapIterator* result, std.StringPair* _Keyval)
	{
		*(std.StringPairMapNodes._Node**)result = StringPairMapTreeFindNode(tree, _Keyval);
		return result;
	}

	/// <summary>
	/// The node-level helper fills result with the bounds of the matching range.
	/// </summary>
	internal static unsafe std.StringPairMapRange* StringPairMapTreeEqualRange(std.StringPairMapTree* tree, std.StringPairMapRange* result, std.StringPair* _Keyval)
	{
		StringPairMapTreeEqualRangeNodes(tree, result, _Keyval);
		return result;
	}

	/// <summary>
	/// The key pair starts at node + 12.
	/// </summary>
	internal static unsafe std.StringPair* StringPairMapNodeKey(std.StringPairMapNodes._Node* _Pnode)
	{
		return (std.StringPair*)((nint)_Pnode + 12);
	}

	/// <summary>
	/// Stateless allocator: nothing to initialise.
	/// </summary>
	internal static unsafe std.StringPairMapEntryAllocator* InitStringPairMapEntryAllocator(std.StringPairMapEntryAllocator* allocator)
	{
		return allocator;
	}

	/// <summary>
	/// Ordering is delegated to StringPairLessThan.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool StringPairLessCompare(std.StringPairLess* comparer, std.StringPair* _Left, std.StringPair* _Right)
	{
		return StringPairLessThan(_Left, _Right);
	}

	/// <summary>
	/// Same find pattern for the string-pair index tree.
	/// </summary>
	internal static unsafe std.StringPairIndexIterator* StringPairIndexTreeFind(std.StringPairIndexTree* tree, std.StringPairIndexIterator* result, std.StringPair* _Keyval)
	{
		*(std.StringPairIndexNodes._Node**)result = StringPairIndexTreeFindNode(tree, _Keyval);
		return result;
	}

	/// <summary>
	/// Range bounds are filled by the node-level helper.
	/// </summary>
	internal static unsafe std.StringPairIndexRange* StringPairIndexTreeEqualRange(std.StringPairIndexTree* tree, std.StringPairIndexRange* result, std.StringPair* _Keyval)
	{
		StringPairIndexTreeEqualRangeNodes(tree, result, _Keyval);
		return result;
	}

	/// <summary>
	/// Key at node + 12.
	/// </summary>
	internal static unsafe std.StringPair* StringPairIndexNodeKey(std.StringPairIndexNodes._Node* _Pnode)
	{
		return (std.StringPair*)((nint)_Pnode + 12);
	}

	/// <summary>
	/// Stateless allocator: the pointer is returned unchanged.
	/// </summary>
	internal static unsafe std.StringPairIndexEntryAllocator* InitStringPairIndexEntryAllocator(std.StringPairIndexEntryAllocator* allocator)
	{
		return allocator;
	}

	/// <summary>
	/// Find by a single string key, storing the found node in result.
	/// </summary>
	internal static unsafe std.StringMapIterator* StringMapTreeFind(std.StringMapTree* tree, std.StringMapIterator* result, std.StdString* _Keyval)
	{
		*(std.StringMapNodes._Node**)result = StringMapTreeFindNode(tree, _Keyval);
		return result;
	}

	/// <summary>
	/// The string key sits at node + 12.
	/// </summary>
	internal static unsafe std.StdString* StringMapNodeKey(std.StringMapNodes._Node* _Pnode)
	{
		return (std.StdString*)((nint)_Pnode + 12);
	}

	/// <summary>
	/// Stateless allocator: the pointer is returned unchanged.
	/// </summary>
	internal static unsafe std.StringMapEntryAllocator* InitStringMapEntryAllocator(std.StringMapEntryAllocator* allocator)
	{
		return allocator;
	}

	/// <summary>
	/// Arrow access returns the same address as StringMapIteratorDereference.
	/// </summary>
	internal static unsafe std.StringMapEntry* StringMapIteratorArrow(std.StringMapIterator* iterator)
	{
		return (std.StringMapEntry*)(*(nint*)iterator + 12);
	}

	/// <summary>
	/// Entry at node + 12.
	/// </summary>
	internal static unsafe std.StringPairIndexEntry* StringPairIndexIteratorArrow(std.StringPairIndexIterator* iterator)
	{
		return (std.StringPairIndexEntry*)(*(nint*)iterator + 12);
	}

	/// <summary>
	/// A handle starts with a null node.
	/// </summary>
	internal static unsafe std.StringMapIteratorHandle* InitStringMapIteratorHandle(std.StringMapIteratorHandle* handle)
	{
		*(nint*)handle = 0;
		return handle;
	}

	/// <summary>
	/// Same entry address as StringPairMapIteratorDereference.
	/// </summary>
	internal static unsafe std.StringPairMapEntry* StringPairMapIteratorArrow(std.StringPairMapIterator* iterator)
	{
		return (std.StringPairMapEntry*)(*(nint*)iterator + 12);
	}

	/// <summary>
	/// A const handle starts with a null node too.
	/// </summary>
	internal static unsafe std.StringMapConstIteratorHandle* InitStringMapConstIteratorHandle(std.StringMapConstIteratorHandle* handle)
	{
		*(nint*)handle = 0;
		return handle;
	}

	/// <summary>
	/// The comparer has no state, so result is returned without being written.
	/// </summary>
	internal static unsafe std.StringPairLess* StringPairMapTreeKeyComp(std.StringPairMapTree* tree, std.StringPairLess* result)
	{
		return result;
	}

	/// <summary>
	/// Copying a stateless allocator only returns the target.
	/// </summary>
	[SpecialName]
	internal static unsafe std.StringPairMapEntryAllocator* InitStringPairMapEntryAllocator(std.StringPairMapEntryAllocator* allocator, std.StringPairMapEntryAllocator* other)
	{
		return allocator;
	}

	/// <summary>
	/// Returns result untouched, like the map version.
	/// </summary>
	internal static unsafe std.StringPairLess* StringPairIndexTreeKeyComp(std.StringPairIndexTree* tree, std.StringPairLess* result)
	{
		return result;
	}

	/// <summary>
	/// Copying a stateless allocator only returns the target.
	/// </summary>
	[SpecialName]
	internal static unsafe std.StringPairIndexEntryAllocator* InitStringPairIndexEntryAllocator(std.StringPairIndexEntryAllocator* allocator, std.StringPairIndexEntryAllocator* other)
	{
		return allocator;
	}

	/// <summary>
	/// The string comparer carries no state to copy.
	/// </summary>
	internal static unsafe std.StringLess* StringMapTreeKeyComp(std.StringMapTree* tree, std.StringLess* result)
	{
		return result;
	}

	/// <summary>
	/// Copying a stateless allocator only returns the target.
	/// </summary>
	[SpecialName]
	internal static unsafe std.StringMapEntryAllocator* InitStringMapEntryAllocator(std.StringMapEntryAllocator* allocator, std.StringMapEntryAllocator* other)
	{
		return allocator;
	}

	/// <summary>
	/// A const dereference gives the same entry address at node + 12.
	/// </summary>
	internal static unsafe std.StringMapEntry* StringMapConstIteratorDereference(std.StringMapConstIterator* iterator)
	{
		return (std.StringMapEntry*)(*(nint*)iterator + 12);
	}
}
