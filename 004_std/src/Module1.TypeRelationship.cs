/*
 * Low-level helpers that work on native memory laid out as C++ objects. They construct values in
 * place, run destroy routines, pass pointers through unchanged, and read or write fields at fixed
 * byte offsets of AST, type, group and emitter structures. Every ConsVal and Construct helper
 * follows one pattern: build into the destination only when it is non-null, and call delete on
 * that destination from a finally block when the build did not finish. Pointer fields are read and
 * written as 4-byte ints, so each offset below depends on that layout. The string helpers read an
 * et's size at byte 16 and its capacity at byte 20, and use the capacity to choose between an
 * inline buffer and a heap buffer.
 */
using System.Runtime.InteropServices;
using pb2cs;
using psc;
using psc.ast;
using std;

internal unsafe partial class Module1
{
	/// <summary>
	/// Copies the 4-byte pointer held at _Src into the slot at _Pdest. _Alval is never read.
	/// </summary>
	internal unsafe static void ConsValRelationshipPointer([Out] vd* _Alval, [In] [Out] TypeRelationship** _Pdest, [In] TypeRelationship** _Src)
	{
		TypeRelationship** target = _Pdest;
		bool constructed = false;
		try
		{
			// A null destination skips the copy, so constructed stays false and the finally block
			// still runs delete.
			if (_Pdest != null)
			{
				*(int*)_Pdest = *(int*)_Src;
				constructed = true;
			}
		}
		finally
		{
			// Reached when _Pdest was null or the copy threw. delete receives the original
			// destination, so for a null destination it is passed null.
			if (!constructed)
			{
				delete(target, _Pdest);
			}
		}
	}

	/// <summary>
	/// The Forward and Move helpers in this file all return their argument unchanged. No copy is
	/// made, and the caller gets back the same address.
	/// </summary>
	internal unsafe static tw* ForwardTw(tw* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Builds the tw at _Pdest from _Src through vpe, with the same null guard and cleanup as the
	/// pointer version. The copy variants below use afbw instead.
	/// </summary>
	internal unsafe static void ConsValTwMove([Out] vk* _Alval, [Out] tw* _Pdest, [In] tw* _Src)
	{
		tw* target = _Pdest;
		bool constructed = false;
		try
		{
			if (_Pdest != null)
			{
				vpe(_Pdest, _Src);
				constructed = true;
			}
		}
		finally
		{
			if (!constructed)
			{
				delete(target, _Pdest);
			}
		}
	}

	/// <summary>
	/// Always returns true, so any two uk instances compare equal regardless of the pointers
	/// passed. The other AllocatorsEqual helpers behave the same way.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool AllocatorsEqualUk(uk* left, uk* right)
	{
		return true;
	}

	internal unsafe static un._Node** ForwardUnNode(un._Node** _Arg)
	{
		return _Arg;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool AllocatorsEqualVd(vd* left, vd* right)
	{
		return true;
	}

	/// <summary>
	/// Has an empty body, so swapping sx values leaves both sides untouched.
	/// </summary>
	internal unsafe static void SwapAllocatorSx(sx* _Left, sx* _Right)
	{
	}

	internal unsafe static vg._Node** ForwardVgNode(vg._Node** _Arg)
	{
		return _Arg;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool AllocatorsEqualVk(vk* left, vk* right)
	{
		return true;
	}

	internal unsafe static vn._Node** ForwardVnNode(vn._Node** _Arg)
	{
		return _Arg;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool AllocatorsEqualWa(wa* left, wa* right)
	{
		return true;
	}

	internal unsafe static vq._Node** ForwardVqNode(vq._Node** _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Runs uqr on the object but does not free its memory. ScalarDeletingDestructorTt does both
	/// steps.
	/// </summary>
	internal unsafe static void DestroyTt(tt* _Ptr)
	{
		uqr(_Ptr);
	}

	internal unsafe static void DestroyUa(ua* _Ptr)
	{
		uqt(_Ptr);
	}

	/// <summary>
	/// The slot holds only a raw pointer, and nothing here releases what it points to.
	/// </summary>
	internal unsafe static void DestroyRelationshipPointer(TypeRelationship** _Ptr)
	{
	}

	internal unsafe static void DestroyUb(ub* _Ptr)
	{
		uqw(_Ptr);
	}

	internal unsafe static sw* ForwardSw(sw* _Arg)
	{
		return _Arg;
	}

	internal unsafe static th* ForwardTh(th* _Arg)
	{
		return _Arg;
	}

	internal unsafe static kb* ForwardKb(kb* _Arg)
	{
		return _Arg;
	}

	internal unsafe static tn* ForwardTn(tn* _Arg)
	{
		return _Arg;
	}

	internal unsafe static tq* ForwardTq(tq* _Arg)
	{
		return _Arg;
	}

	internal unsafe static tv* ForwardTv(tv* _Arg)
	{
		return _Arg;
	}

	internal unsafe static tz* ForwardTz(tz* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Bit 0 of flags decides whether to free the memory. With flags 1, uqr runs and then delete;
	/// with flags 0, only uqr runs. self is returned in both cases.
	/// </summary>
	internal unsafe static void* ScalarDeletingDestructorTt(tt* self, uint flags)
	{
		uqr(self);
		if (((int)flags & 1) == 1)
		{
			delete(self);
		}
		return self;
	}

	internal unsafe static void* ScalarDeletingDestructorUa(ua* self, uint flags)
	{
		uqt(self);
		if (((int)flags & 1) == 1)
		{
			delete(self);
		}
		return self;
	}

	internal unsafe static void* ScalarDeletingDestructorUb(ub* self, uint flags)
	{
		uqw(self);
		if (((int)flags & 1) == 1)
		{
			delete(self);
		}
		return self;
	}

	/// <summary>
	/// Stores _Right as a 4-byte int in the first field of self and returns self, so calls can be
	/// chained.
	/// </summary>
	internal unsafe static bi* SetBiPointer(bi* self, [In] et* _Right)
	{
		*(int*)self = (int)_Right;
		return self;
	}

	internal unsafe static et* GetBiPointer(bi* self)
	{
		// Reads back the value that SetBiPointer wrote at offset 0.
		return (et*)(*(int*)self);
	}

	internal unsafe static char* GetSnPointer(sn* self)
	{
		// Treats the first 4 bytes of sn as the address of its character data.
		return (char*)(*(int*)self);
	}

	internal unsafe static et* NodeValue(uq._Node* _Pnode)
	{
		// Each uq node keeps its et value 12 bytes past the node's start.
		return (et*)((byte*)_Pnode + 12);
	}

	internal unsafe static tj* ConstructTj(tj* self)
	{
		// Initializes self by viewing it as a tx and calling vng on it. ConstructSu does the same
		// for su.
		vng((tx*)self);
		return self;
	}

	internal unsafe static uint MaxSize(ti* self)
	{
		// Returns a fixed limit; self is not read.
		return 76695844u;
	}

	internal unsafe static su* ConstructSu(su* self)
	{
		vng((tx*)self);
		return self;
	}

	internal unsafe static void ConsValRelationshipPointerCopy([Out] vd* _Alval, [Out] TypeRelationship** _Pdest, [In] TypeRelationship** _Src)
	{
		TypeRelationship** target = _Pdest;
		bool constructed = false;
		try
		{
			if (_Pdest != null)
			{
				*(int*)_Pdest = *(int*)_Src;
				constructed = true;
			}
		}
		finally
		{
			if (!constructed)
			{
				delete(target, _Pdest);
			}
		}
	}

	/// <summary>
	/// Returns a default tag and reads neither argument.
	/// </summary>
	internal unsafe static _Nonscalar_ptr_iterator_tag PtrCategoryEt(bj* left, [In] et** right)
	{
		_Nonscalar_ptr_iterator_tag result = default(_Nonscalar_ptr_iterator_tag);
		return result;
	}

	internal unsafe static void ConsValTt([Out] uk* _Alval, [In] [Out] tt* _Pdest, [In] tt* _Src)
	{
		tt* target = _Pdest;
		bool constructed = false;
		try
		{
			if (_Pdest != null)
			{
				// The source is read as two parts: an et at offset 0 and a tb at byte 28. Both are
				// passed to afbq to build the destination.
				afbq((ue*)_Pdest, (et*)_Src, (tb*)((byte*)_Src + 28));
				constructed = true;
			}
		}
		finally
		{
			if (!constructed)
			{
				delete(target, _Pdest);
			}
		}
	}

	internal unsafe static void ConsValKz([Out] jn* _Alval, [In] [Out] kz* _Pdest, [In] kz* _Src)
	{
		kz* target = _Pdest;
		bool constructed = false;
		try
		{
			if (_Pdest != null)
			{
				// For kz, both parts are et values, at offset 0 and at byte 28.
				afbs((li*)_Pdest, (et*)_Src, (et*)((byte*)_Src + 28));
				constructed = true;
			}
		}
		finally
		{
			if (!constructed)
			{
				delete(target, _Pdest);
			}
		}
	}

	internal unsafe static void ConsValUa([Out] us* _Alval, [In] [Out] ua* _Pdest, [In] ua* _Src)
	{
		ua* target = _Pdest;
		bool constructed = false;
		try
		{
			if (_Pdest != null)
			{
				// Same two-part layout as the others, with a tk at byte 28, built through afbt.
				afbt((uf*)_Pdest, (et*)_Src, (tk*)((byte*)_Src + 28));
				constructed = true;
			}
		}
		finally
		{
			if (!constructed)
			{
				delete(target, _Pdest);
			}
		}
	}

	internal unsafe static void ConsValTr([Out] ux* _Alval, [In] [Out] tr* _Pdest, [In] tr* _Src)
	{
		tr* target = _Pdest;
		bool constructed = false;
		try
		{
			if (_Pdest != null)
			{
				// tr is built as a whole through vpk, not from separate parts.
				vpk(_Pdest, _Src);
				constructed = true;
			}
		}
		finally
		{
			if (!constructed)
			{
				delete(target, _Pdest);
			}
		}
	}

	internal unsafe static void ConsValTwCopy([Out] vk* _Alval, [In] [Out] tw* _Pdest, [In] tw* _Src)
	{
		tw* target = _Pdest;
		bool constructed = false;
		try
		{
			if (_Pdest != null)
			{
				// This copy path uses afbw, while ConsValTwMove uses vpe for the same tw types.
				afbw(_Pdest, _Src);
				constructed = true;
			}
		}
		finally
		{
			if (!constructed)
			{
				delete(target, _Pdest);
			}
		}
	}

	internal unsafe static void ConsValUb([Out] wa* _Alval, [In] [Out] ub* _Pdest, [In] ub* _Src)
	{
		ub* target = _Pdest;
		bool constructed = false;
		try
		{
			if (_Pdest != null)
			{
				// Two-part build again, with a ta at byte 28, passed to afbu.
				afbu((ui*)_Pdest, (et*)_Src, (ta*)((byte*)_Src + 28));
				constructed = true;
			}
		}
		finally
		{
			if (!constructed)
			{
				delete(target, _Pdest);
			}
		}
	}

	internal unsafe static TypeRelationship* ForwardRelationship(TypeRelationship* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Has an empty body: destroying a TypeRelationship through this path does nothing.
	/// </summary>
	internal unsafe static void DestroyValRelationship([Out] uc* _Alval, TypeRelationship* _Pdest)
	{
	}

	internal unsafe static TypeRelationship* NullRelationship(TypeRelationship* self)
	{
		// Ignores self and always returns null.
		return null;
	}

	internal unsafe static di* ForwardDi(di* _Arg)
	{
		return _Arg;
	}

	internal unsafe static _Nonscalar_ptr_iterator_tag PtrCategoryRelationship(so* left, [In] TypeRelationship** right)
	{
		_Nonscalar_ptr_iterator_tag result = default(_Nonscalar_ptr_iterator_tag);
		return result;
	}

	/// <summary>
	/// The Construct helpers mirror the ConsVal ones with the same guard and cleanup; only the
	/// parameter names differ.
	/// </summary>
	internal unsafe static void ConstructRelationshipPointer([Out] vd* allocator, [In] [Out] TypeRelationship** _Ptr, [In] TypeRelationship** _Val)
	{
		TypeRelationship** target = _Ptr;
		bool constructed = false;
		try
		{
			if (_Ptr != null)
			{
				*(int*)_Ptr = *(int*)_Val;
				constructed = true;
			}
		}
		finally
		{
			if (!constructed)
			{
				delete(target, _Ptr);
			}
		}
	}

	internal unsafe static void ConstructTwMove([Out] vk* allocator, [In] [Out] tw* _Ptr, [In] tw* _Val)
	{
		tw* target = _Ptr;
		bool constructed = false;
		try
		{
			if (_Ptr != null)
			{
				vpe(_Ptr, _Val);
				constructed = true;
			}
		}
		finally
		{
			if (!constructed)
			{
				delete(target, _Ptr);
			}
		}
	}

	internal unsafe static sx* ForwardSx(sx* _Arg)
	{
		return _Arg;
	}

	internal unsafe static sw* MoveSw(sw* _Arg)
	{
		return _Arg;
	}

	internal unsafe static th* MoveTh(th* _Arg)
	{
		return _Arg;
	}

	internal unsafe static kb* MoveKb(kb* _Arg)
	{
		return _Arg;
	}

	internal unsafe static tn* MoveTn(tn* _Arg)
	{
		return _Arg;
	}

	internal unsafe static tq* MoveTq(tq* _Arg)
	{
		return _Arg;
	}

	internal unsafe static tv* MoveTv(tv* _Arg)
	{
		return _Arg;
	}

	internal unsafe static tz* MoveTz(tz* _Arg)
	{
		return _Arg;
	}

	internal unsafe static et* KeyOfKz(kz* _Val)
	{
		// The key of a kz is the et at its start, the same part that ConstructKz passes first to
		// afbs.
		return (et*)_Val;
	}

	internal unsafe static tj* ForwardTj(tj* _Arg)
	{
		return _Arg;
	}

	internal unsafe static void DestroyRelationship([Out] uc* allocator, TypeRelationship* _Ptr)
	{
	}

	/// <summary>
	/// Must produce the same layout as ConsValTt, since both build through afbq with identical
	/// offsets.
	/// </summary>
	internal unsafe static void ConstructTt([Out] uk* allocator, [In] [Out] tt* _Ptr, [In] tt* _Val)
	{
		tt* target = _Ptr;
		bool constructed = false;
		try
		{
			if (_Ptr != null)
			{
				afbq((ue*)_Ptr, (et*)_Val, (tb*)((byte*)_Val + 28));
				constructed = true;
			}
		}
		finally
		{
			if (!constructed)
			{
				delete(target, _Ptr);
			}
		}
	}

	internal unsafe static void ConstructKz([Out] jn* allocator, [In] [Out] kz* _Ptr, [In] kz* _Val)
	{
		kz* target = _Ptr;
		bool constructed = false;
		try
		{
			if (_Ptr != null)
			{
				afbs((li*)_Ptr, (et*)_Val, (et*)((byte*)_Val + 28));
				constructed = true;
			}
		}
		finally
		{
			if (!constructed)
			{
				delete(target, _Ptr);
			}
		}
	}

	internal unsafe static void ConstructUa([Out] us* allocator, [In] [Out] ua* _Ptr, [In] ua* _Val)
	{
		ua* target = _Ptr;
		bool constructed = false;
		try
		{
			if (_Ptr != null)
			{
				afbt((uf*)_Ptr, (et*)_Val, (tk*)((byte*)_Val + 28));
				constructed = true;
			}
		}
		finally
		{
			if (!constructed)
			{
				delete(target, _Ptr);
			}
		}
	}

	internal unsafe static void ConstructTr([Out] ux* allocator, [In] [Out] tr* _Ptr, [In] tr* _Val)
	{
		tr* target = _Ptr;
		bool constructed = false;
		try
		{
			if (_Ptr != null)
			{
				vpk(_Ptr, _Val);
				constructed = true;
			}
		}
		finally
		{
			if (!constructed)
			{
				delete(target, _Ptr);
			}
		}
	}

	internal unsafe static void ConstructRelationshipPointerCopy([Out] vd* allocator, [In] [Out] TypeRelationship** _Ptr, [In] TypeRelationship** _Val)
	{
		TypeRelationship** target = _Ptr;
		bool constructed = false;
		try
		{
			if (_Ptr != null)
			{
				*(int*)_Ptr = *(int*)_Val;
				constructed = true;
			}
		}
		finally
		{
			if (!constructed)
			{
				delete(target, _Ptr);
			}
		}
	}

	internal unsafe static void ConstructTwCopy([Out] vk* allocator, [In] [Out] tw* _Ptr, [In] tw* _Val)
	{
		tw* target = _Ptr;
		bool constructed = false;
		try
		{
			if (_Ptr != null)
			{
				afbw(_Ptr, _Val);
				constructed = true;
			}
		}
		finally
		{
			if (!constructed)
			{
				delete(target, _Ptr);
			}
		}
	}

	internal unsafe static void ConstructUb([Out] wa* allocator, [In] [Out] ub* _Ptr, [In] ub* _Val)
	{
		ub* target = _Ptr;
		bool constructed = false;
		try
		{
			if (_Ptr != null)
			{
				afbu((ui*)_Ptr, (et*)_Val, (ta*)((byte*)_Val + 28));
				constructed = true;
			}
		}
		finally
		{
			if (!constructed)
			{
				delete(target, _Ptr);
			}
		}
	}

	internal unsafe static void ConsValKzFromGk([Out] jn* _Alval, [In] [Out] kz* _Pdest, [In] gk* _Src)
	{
		kz* target = _Pdest;
		bool constructed = false;
		try
		{
			if (_Pdest != null)
			{
				// Builds a kz from a gk, a different source type, through vpw.
				vpw(_Pdest, _Src);
				constructed = true;
			}
		}
		finally
		{
			if (!constructed)
			{
				delete(target, _Pdest);
			}
		}
	}

	internal unsafe static tj* MoveTj(tj* _Arg)
	{
		return _Arg;
	}

	internal unsafe static void DestroyRelationshipInPlace(TypeRelationship* _Ptr)
	{
	}

	internal unsafe static tt* InitializeTt([Out] [In] tt* self, [In] tt* _Right)
	{
		// Performs the same build as ConstructTt but with no null check and no cleanup, so self
		// must already point at writable memory.
		afbq((ue*)self, (et*)_Right, (tb*)((byte*)_Right + 28));
		return self;
	}

	internal unsafe static kz* InitializeKz([Out] [In] kz* self, [In] kz* _Right)
	{
		afbs((li*)self, (et*)_Right, (et*)((byte*)_Right + 28));
		return self;
	}

	internal unsafe static ua* InitializeUa([Out] [In] ua* self, [In] ua* _Right)
	{
		afbt((uf*)self, (et*)_Right, (tk*)((byte*)_Right + 28));
		return self;
	}

	internal unsafe static ub* InitializeUb([Out] [In] ub* self, [In] ub* _Right)
	{
		afbu((ui*)self, (et*)_Right, (ta*)((byte*)_Right + 28));
		return self;
	}

	internal unsafe static void ConstructKzFromGk([Out] jn* allocator, [In] [Out] kz* _Ptr, [In] gk* _Val)
	{
		kz* target = _Ptr;
		bool constructed = false;
		try
		{
			if (_Ptr != null)
			{
				vpw(_Ptr, _Val);
				constructed = true;
			}
		}
		finally
		{
			if (!constructed)
			{
				delete(target, _Ptr);
			}
		}
	}

	internal unsafe static TypeRelationship* MoveRelationship(TypeRelationship* _Arg)
	{
		return _Arg;
	}

	internal unsafe static et* ForwardEt(et* _Arg)
	{
		return _Arg;
	}

	internal unsafe static tb* ForwardTb(tb* _Arg)
	{
		return _Arg;
	}

	internal unsafe static tk* ForwardTk(tk* _Arg)
	{
		return _Arg;
	}

	internal unsafe static sz* ForwardSz(sz* _Arg)
	{
		return _Arg;
	}

	internal unsafe static PblRelationship* ForwardPblRelationship(PblRelationship* _Arg)
	{
		return _Arg;
	}

	internal unsafe static ta* ForwardTa(ta* _Arg)
	{
		return _Arg;
	}

	internal unsafe static et* MoveEt(et* _Arg)
	{
		return _Arg;
	}

	internal unsafe static PblRelationship* MovePblRelationship(PblRelationship* _Arg)
	{
		return _Arg;
	}

	internal unsafe static AstNodeStringProp* GetStringProp(AstBase* ast, et* name)
	{
		// Casts whatever aepl returns to a string property. No type check happens here, and
		// GetIntProp reuses the same lookup.
		return (AstNodeStringProp*)aepl(ast, name);
	}

	internal unsafe static AstNodeIntProp* GetIntProp(AstBase* ast, et* name)
	{
		return (AstNodeIntProp*)aepl(ast, name);
	}

	internal unsafe static et* GetGroupString(AstGroup* self)
	{
		// Returns the address of an et embedded in the group, not a copy of it.
		return (et*)((byte*)self + 780);
	}

	internal unsafe static AstEnumDecl* GetEnumDecl(PSEnumType* self)
	{
		// The enum declaration pointer is stored as a 4-byte int at byte 92 of the enum type.
		return (AstEnumDecl*)(*(int*)((byte*)self + 92));
	}

	internal unsafe static AstClassDecl* AsClassDecl(AstReferenceTypeDecl* self)
	{
		return (AstClassDecl*)self;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool GetClassFlagAt613(AstClassDecl* self)
	{
		return *((byte*)self + 613) != 0;
	}

	internal unsafe static AstClassDecl* GetClassDeclAt552(AstClassDecl* self)
	{
		// A zero pointer at byte 552 returns null. Otherwise the PSReferenceType stored there is
		// passed to aeos.
		uint referenceType = (uint)(*(int*)((byte*)self + 552));
		if (referenceType != 0)
		{
			return aeos((PSReferenceType*)referenceType);
		}
		return null;
	}

	internal unsafe static AstEnumDecl.EnumEntry* GetEnumEntry(AstEnumExpr* self)
	{
		return (AstEnumDecl.EnumEntry*)(*(int*)((byte*)self + 56));
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool HasVarDeclEntries(AstVarDecl* self)
	{
		// The field at byte 436 holds a begin and end address pair. The byte difference shifted
		// right by 3 counts 8-byte elements; for example, 16 bytes gives 2 entries, so the result
		// is true.
		return ((*(int*)((byte*)self + 436 + 4) - *(int*)((byte*)self + 436)) >> 3) != 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool GetVarDeclBit2(AstVarDecl* self)
	{
		// Bit 2 of the byte at 460. A byte of 0x24 sets both this bit and the bit 5 read by
		// GetVarDeclBit5.
		return (byte)(*((byte*)self + 460) & 4) >> 2 != 0;
	}

	internal unsafe static AstPrototype* GetPrototypeAt232(AstPrototype* self)
	{
		return (AstPrototype*)(*(int*)((byte*)self + 232));
	}

	internal unsafe static et* GetEventPrototypeText(AstEventPrototype* self)
	{
		return (et*)((byte*)self + 460);
	}

	internal unsafe static AstEventPrototype* GetEventPrototypeAt492(AstEventPrototype* self)
	{
		return (AstEventPrototype*)(*(int*)((byte*)self + 492));
	}

	internal unsafe static et* GetEnumEntryName(AstEnumExpr* ast)
	{
		// The entry is read from the pointer at byte 56. If the int at byte 52 of the entry is
		// zero, the et at the entry's start is used; otherwise the et at byte 36.
		AstEnumDecl.EnumEntry* entry = (AstEnumDecl.EnumEntry*)(*(int*)((byte*)ast + 56));
		if (*(int*)((byte*)entry + 52) == 0)
		{
			return (et*)entry;
		}
		return (et*)((byte*)entry + 36);
	}

	/// <summary>
	/// Counts UTF-16 units up to the terminating zero. For "ab", end advances 2 units, giving a
	/// 4-byte span, 4 / 2 = 2. An empty string gives 0, and the four-argument overload then returns
	/// uint.MaxValue.
	/// </summary>
	internal unsafe static uint FindLastOf(et* str, char* _Ptr, uint _Off)
	{
		char* end = _Ptr;
		if (*(short*)_Ptr != 0)
		{
			do
			{
				end++;
			}
			while (*(short*)end != 0);
		}
		return FindLastOf(str, _Ptr, _Off, (uint)((int)((byte*)end - (byte*)_Ptr) / 2));
	}

	/// <summary>
	/// Searches backward from _Off for any of the _Count characters in _Ptr and returns the index
	/// of the first match, or uint.MaxValue when nothing matches. For "a.b.c" with _Off =
	/// uint.MaxValue and set ".", the start clamps to index 4; 'c' does not match, then index 3
	/// does, so 3 is returned.
	/// </summary>
	internal unsafe static uint FindLastOf(et* str, char* _Ptr, uint _Off, uint _Count)
	{
		if (0 < _Count)
		{
			uint size = (uint)(*(int*)((byte*)str + 16));
			if (0 < size)
			{
				uint offset;
				if (_Off < size)
				{
					offset = _Off;
				}
				else
				{
					// An _Off at or past the end clamps to the last index, so uint.MaxValue means
					// "search from the end".
					offset = size - 1;
				}
				uint capacity = (uint)(*(int*)((byte*)str + 20));
				// A capacity below 8 means the characters sit inline at the start of the et.
				// Otherwise the first 4 bytes hold the address of the heap buffer.
				char* data = (capacity < 8) ? (char*)str : (char*)(*(int*)str);
				char* current = data + offset;
				while (true)
				{
					uint remaining = _Count;
					char* candidate = _Ptr;
					ushort character = *(ushort*)current;
					do
					{
						if (*(ushort*)candidate == character)
						{
							return (uint)(current - data);
						}
						candidate++;
						remaining--;
					}
					while (0 < remaining);
					// The loop ends after testing the character at the address afax returns for
					// str. Past that point no match is possible, and the method falls through to
					// uint.MaxValue.
					if (current == afax(str))
					{
						break;
					}
					current--;
				}
			}
		}
		return uint.MaxValue;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool StringsDiffer(et* _Left, et* _Right)
	{
		uint rightSize = (uint)(*(int*)((byte*)_Right + 16));
		char* rightData = ((uint)(*(int*)((byte*)_Right + 20)) < 8) ? (char*)_Right : (char*)(*(int*)_Right);
		// Passes all of _Left (from 0 to its size) and the data and size of _Right to tfa. Any
		// nonzero result counts as a difference.
		return tfa(_Left, 0u, (uint)(*(int*)((byte*)_Left + 16)), rightData, rightSize) != 0;
	}

	internal unsafe static uint GetReservedSize(et* self)
	{
		// Returns the capacity field at byte 20, the value the string helpers test against 8.
		return (uint)(*(int*)((byte*)self + 20));
	}

	internal unsafe static void DestroyBoolStruct(_Bool_struct* self)
	{
	}

	/// <summary>
	/// Line and column are stored at bytes 4 and 8 of every AstBase.
	/// </summary>
	internal unsafe static void SetLine(AstBase* self, int line)
	{
		*(int*)((byte*)self + 4) = line;
	}

	internal unsafe static void SetColumn(AstBase* self, int col)
	{
		*(int*)((byte*)self + 8) = col;
	}

	internal unsafe static uint GetAstValueAt16(AstBase* self)
	{
		return (uint)(*(int*)((byte*)self + 16));
	}

	internal unsafe static uint GetScopeCount(AstScope* self)
	{
		// The scope list at byte 244 is a begin and end pair. The byte span shifted right by 2
		// counts 4-byte entries; for example, a 12-byte span gives 3.
		return (uint)(*(int*)((byte*)self + 244 + 4) - *(int*)((byte*)self + 244)) >> 2;
	}

	internal unsafe static int GetGroupValueAt760(AstGroup* self)
	{
		return *(int*)((byte*)self + 760);
	}

	internal unsafe static int GetGroupValueAt768(AstGroup* self)
	{
		return *(int*)((byte*)self + 768);
	}

	internal unsafe static int GetGroupValueAt764(AstGroup* self)
	{
		return *(int*)((byte*)self + 764);
	}

	internal unsafe static uint GetFunctionTemplateCount(HasFunctionTemplates* self)
	{
		// Same begin/end count, for the list at byte 4, with 4-byte entries.
		return (uint)(*(int*)((byte*)self + 4 + 4) - *(int*)((byte*)self + 4)) >> 2;
	}

	internal unsafe static PSModifiers* GetModifiers(HasModifiers* self)
	{
		// Reinterprets the same address, so the modifiers must begin at offset 0 of HasModifiers.
		return (PSModifiers*)self;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool HasAttributes(HasAttributes* self)
	{
		// The begin/end pair starts at offset 0. The count of 4-byte entries is narrowed to a byte
		// before it is compared with zero.
		return (byte)((*(int*)((byte*)self + 4) - *(int*)self) >> 2) != 0;
	}

	internal unsafe static uint GetGenericParameterCount(HasGenericParameters* self)
	{
		return (uint)(*(int*)((byte*)self + 132 + 4) - *(int*)((byte*)self + 132)) >> 2;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool GetArrayFlagAt48(PSArrayType* self)
	{
		return *((byte*)self + 48) != 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool ArrayBoundsEmpty(PSArrayType* self)
	{
		// True only when both ints, at bytes 36 and 40, are zero.
		int empty = ((*(int*)((byte*)self + 36) == 0 && *(int*)((byte*)self + 40) == 0) ? 1 : 0);
		return (byte)empty != 0;
	}

	internal unsafe static et* GetTypeDeclText(AstReferenceTypeDecl* self)
	{
		return (et*)((byte*)self + 304);
	}

	internal unsafe static PSReferenceType* GetReferenceType(AstReferenceTypeDecl* self)
	{
		// Prefers the reference type pointer at byte 372 and falls back to the one at byte 368
		// when the preferred one is zero. If both are zero, the result is null.
		uint preferred = (uint)(*(int*)((byte*)self + 372));
		uint result;
		if (preferred != 0)
		{
			result = preferred;
		}
		else
		{
			result = (uint)(*(int*)((byte*)self + 368));
		}
		return (PSReferenceType*)result;
	}

	internal unsafe static et* GetClassDeclTextAt492(AstClassDecl* self)
	{
		return (et*)((byte*)self + 492);
	}

	internal unsafe static uint GetClassDeclCountAt520(AstClassDecl* self)
	{
		// Counts the 4-byte entries of the list at byte 520. HasClassDeclItemsAt520 applies the
		// same computation and tests for nonzero.
		return (uint)(*(int*)((byte*)self + 520 + 4) - *(int*)((byte*)self + 520)) >> 2;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool HasClassDeclItemsAt520(AstClassDecl* self)
	{
		return ((*(int*)((byte*)self + 520 + 4) - *(int*)((byte*)self + 520)) >> 2) != 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool GetClassFlagAt611(AstClassDecl* self)
	{
		return *((byte*)self + 611) != 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool GetClassFlagBitAt608(AstClassDecl* self)
	{
		return (byte)(*((byte*)self + 608) & 1) != 0;
	}

	internal unsafe static et* GetClassDeclTextAt580(AstClassDecl* self)
	{
		return (et*)((byte*)self + 580);
	}

	internal unsafe static AstClassDecl* GetClassDeclAt368(AstClassDecl* self)
	{
		// Same lookup as GetClassDeclAt552, but reads the pointer at byte 368 and returns null
		// when it is zero.
		uint referenceType = (uint)(*(int*)((byte*)self + 368));
		if (referenceType != 0)
		{
			return aeos((PSReferenceType*)referenceType);
		}
		return null;
	}

	internal unsafe static int GetClassValueAt576(AstClassDecl* self)
	{
		return *(int*)((byte*)self + 576);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool GetClassFlagAt615(AstClassDecl* self)
	{
		return *((byte*)self + 615) != 0;
	}

	internal unsafe static uint GetBoundsCount(ArrayBounds* self)
	{
		// Bounds entries are 28 bytes each; for example, a 56-byte span gives 2.
		return (uint)(*(int*)((byte*)self + 4) - *(int*)((byte*)self)) / 28u;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool GetArgumentFlag(AstActualArgument* self)
	{
		return *((byte*)self + 52) != 0;
	}

	internal unsafe static AstFormalParameter* GetFormalParameter(AstActualArgument* self)
	{
		return (AstFormalParameter*)(*(int*)((byte*)self + 48));
	}

	internal unsafe static FunctionCallSpec* GetFunctionCallSpec(HasFunctionCallSpec* self, [MarshalAs(UnmanagedType.U1)] bool releaseIt)
	{
		int spec;
		// With releaseIt set, the stored pointer is returned and its slot at byte 12 is zeroed.
		// Later calls then return null, and the caller holds the only copy.
		if (releaseIt)
		{
			spec = *(int*)((byte*)self + 12);
			*(int*)((byte*)self + 12) = 0;
		}
		else
		{
			spec = *(int*)((byte*)self + 12);
		}
		return (FunctionCallSpec*)spec;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool GetCallSpecBit0(HasFunctionCallSpec* self)
	{
		return (byte)(*((byte*)self + 24) & 1) != 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool GetCallSpecBit3(HasFunctionCallSpec* self)
	{
		// Bit 3 of the flags byte at 24; bit 0 is read by GetCallSpecBit0.
		return (byte)(*((byte*)self + 24) & 8) >> 3 != 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool GetImplicitScopeFlag(HasImplicitScope* self)
	{
		return (byte)(*((byte*)self + 4) & 1) != 0;
	}

	internal unsafe static AstPrototype* GetCreatePrototype(AstCreateExpr* self)
	{
		return (AstPrototype*)(*(int*)((byte*)self + 76));
	}

	internal unsafe static void ReleaseCompoundStatement([In] [Out] AstCompoundStmt* self, uint i)
	{
		// Only i == 0 acts, calling vzo on the member at byte 36; any other value does nothing.
		if (i == 0)
		{
			vzo((he*)((byte*)self + 36));
		}
	}

	internal unsafe static et* GetWrappingText(MethodWrapping* self)
	{
		return (et*)((byte*)self + 84);
	}

	internal unsafe static PSGroupResolver* GetGroupResolver(PSGroup* self)
	{
		return (PSGroupResolver*)((byte*)self + 68);
	}

	internal unsafe static fr* GetEmitterFieldAt48(DotNetEmitter* self)
	{
		return (fr*)((byte*)self + 48);
	}

	internal unsafe static DotNetImporter* GetImporter(DotNetEmitter* self)
	{
		// The importer pointer sits at byte 656, while GetEmitterFieldAt48 returns an address
		// inside the emitter itself.
		return (DotNetImporter*)(*(int*)((byte*)self + 656));
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool GetVarDeclBit5(AstVarDecl* self)
	{
		return (byte)(*((byte*)self + 460) & 0x20) >> 5 != 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool GetPrototypeBit4(AstPrototype* self)
	{
		return (byte)(*((byte*)self + 452) & 0x10) >> 4 != 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsPrototypeAt232Empty(AstPrototype* self)
	{
		// True when the prototype pointer at byte 232, also read by GetPrototypeAt232, is zero.
		int empty = ((*(int*)((byte*)self + 232) == 0) ? 1 : 0);
		return (byte)empty != 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool GetPrototypeBit5(AstPrototype* self)
	{
		return (byte)(*((byte*)self + 452) & 0x20) >> 5 != 0;
	}

	internal unsafe static PSMethodType* GetGenericMethodType(AstPrototype* self)
	{
		return (PSMethodType*)(*(int*)((byte*)self + 432));
	}

	internal unsafe static void SetGenericMethodType([In] [Out] AstPrototype* self, PSMethodType* genericMethodType)
	{
		*(int*)((byte*)self + 432) = (int)genericMethodType;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool GetPrototypeBit7(AstPrototype* self)
	{
		// Shifting the byte at 452 right by 7 leaves only its top bit; for example, 0x90 gives 1.
		return *((byte*)self + 452) >> 7 != 0;
	}
}
