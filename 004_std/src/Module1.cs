/*
 * Static helpers that work on objects through raw pointers and fixed byte offsets, reading pointer
 * fields as 4-byte ints. The wide-character primitives (wmemchr, wmemcmp, CharCompare, CharLength,
 * CharFind and the move helpers) serve the string methods. Those string methods treat offset 16 as
 * the length and offset 20 as the capacity; characters sit inline at offset 0 when the capacity is
 * below 8, and behind a pointer at offset 0 otherwise. Methods taking a char* find its length by
 * scanning for a zero unit, then pass it to szg on the assign paths or szh on the append paths,
 * while StringFind and StringReverseFind search with CharFind and CharCompare and return
 * uint.MaxValue on no match. The vector, tree-node, iterator, code-generator and AST helpers read
 * begin/end pointers, links, flags and embedded members at fixed offsets or forward to other
 * Module1 methods, and many members are empty or just return an argument.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

internal unsafe partial class Module1
{
	/// <summary>
	/// Copies _Rhs into self through __ExceptionPtrCopy and returns self, so assignments can be
	/// chained.
	/// </summary>
	[SpecialName]
	internal static std._Exception_ptr* ExceptionPtrAssign(std._Exception_ptr* self, std._Exception_ptr* _Rhs)
	{
		Module1.__ExceptionPtrCopy(self, _Rhs);
		return self;
	}

	/// <summary>
	/// Returns _Where unchanged without allocating and ignores size, so the caller must supply
	/// storage large enough for whatever it constructs there.
	/// </summary>
	internal static void* @new(uint size, void* _Where)
	{
		return _Where;
	}

	internal static void delete(void* ptr, void* place)
	{
	}

	/// <summary>
	/// Scans at most _N 16-bit units from _S and returns the address of the first one equal to _C,
	/// or null when none match or _N is 0.
	/// </summary>
	internal static char* wmemchr(char* _S, [MarshalAs(UnmanagedType.U2)] char _C, uint _N)
	{
		while (0U < _N)
		{
			if (*_S == _C)
			{
				return _S;
			}
			_S++;
			_N -= 1U;
		}
		return null;
	}

	/// <summary>
	/// Returns only -1, 0 or 1, never the difference of the units; the first mismatch decides and
	/// units compare as unsigned, e.g. 0x0041 against 0x00E9 gives -1, while _N of 0 gives 0.
	/// </summary>
	internal static int wmemcmp(char* _S1, char* _S2, uint _N)
	{
		while (0U < _N)
		{
			if (*_S1 != *_S2)
			{
				int num = -1;
				if ((uint)(*_S1) >= (uint)(*_S2))
				{
					num = -num;
				}
				return num;
			}
			_S1++;
			_S2++;
			_N -= 1U;
		}
		return 0;
	}

	/// <summary>
	/// Turns the count of 16-bit units into a byte count for memmove by shifting left once, e.g. _N
	/// of 5 moves 10 bytes; CharMove below does the same.
	/// </summary>
	internal static char* wmemmove(char* _S1, char* _S2, uint _N)
	{
		return (char*)Module1.memmove(_S1, _S2, _N << (int)((ushort)1));
	}

	/// <summary>
	/// Same result rule as wmemcmp, but units are read as short; the sign-extending cast to uint
	/// keeps unsigned 16-bit order, since 0x8000..0xFFFF become 0xFFFF8000..0xFFFFFFFF, still above
	/// 0x0000..0x7FFF.
	/// </summary>
	internal static int CharCompare(char* _First1, char* _First2, uint _Count)
	{
		if (0U < _Count)
		{
			uint num = _Count;
			do
			{
				if (*(short*)_First1 != *(short*)_First2)
				{
					int num2 = -1;
					if ((uint)(*(short*)_First1) >= (uint)(*(short*)_First2))
					{
						num2 = -num2;
					}
					return num2;
				}
				_First1 = (char*)((byte*)_First1 + 2);
				_First2 = (char*)((byte*)_First2 + 2);
				num -= 1U;
			}
			while (0U < num);
		}
		return 0;
	}

	/// <summary>
	/// Counts the units before the first zero unit; subtracting char pointers yields units, not
	/// bytes, so "abc" gives 3 and an empty string gives 0. _First must not be null.
	/// </summary>
	internal static uint CharLength(char* _First)
	{
		char* ptr = _First;
		if (*(short*)_First != 0)
		{
			do
			{
				ptr = (char*)((byte*)ptr + 2);
			}
			while (*(short*)ptr != 0);
		}
		return (uint)(ptr - _First);
	}

	/// <summary>
	/// Matches against the single unit *_Ch, read once before the loop; returns null when _Count is
	/// 0 or no unit matches.
	/// </summary>
	internal static char* CharFind(char* _First, uint _Count, char* _Ch)
	{
		uint num = _Count;
		char ch = *_Ch;
		while (0U < num)
		{
			if (*_First == ch)
			{
				return _First;
			}
			_First = (char*)((byte*)_First + 2);
			num -= 1U;
		}
		return null;
	}

	internal static char* CharMove(char* _First1, char* _First2, uint _Count)
	{
		return (char*)Module1.memmove(_First1, _First2, _Count << (int)((ushort)1));
	}

	internal static void CharAssign(char* _Left, char* _Right)
	{
		*(short*)_Left = *(short*)_Right;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool CharEqual(char* _Left, char* _Right)
	{
		return *(short*)_Left == *(short*)_Right;
	}

	internal static void IteratorAdopt(std._Iterator_base0* self, void* parent)
	{
	}

	internal static void IteratorDestroy(std._Iterator_base12* self)
	{
	}

	/// <summary>
	/// Copies the first int of the parent into self only when _Parent is non-null; a null parent
	/// leaves self untouched.
	/// </summary>
	internal static void IteratorAdopt(std._Iterator_base12* self, std._Container_base12* _Parent)
	{
		if (_Parent != null)
		{
			*(int*)self = *(int*)_Parent;
		}
	}

	/// <summary>
	/// Copies nothing and returns self; every TrivialAssign overload in this file has this same
	/// shape.
	/// </summary>
	[SpecialName]
	internal static std.eh* TrivialAssign(std.eh* self, std.eh* other)
	{
		return self;
	}

	/// <summary>
	/// Hands self to aemy, viewed as its std.exception base; the system_error, ios_base.failure and
	/// bad_weak_ptr overloads do exactly the same.
	/// </summary>
	internal static void ExceptionDestroy(std.runtime_error* self)
	{
		Module1.aemy((std.exception*)self);
	}

	/// <summary>
	/// Copies the first int of _Right into self, then passes that same value to aemr; reading it
	/// into a local first means the store and the call use one value.
	/// </summary>
	[SpecialName]
	internal static std.locale* LocaleCopy(std.locale* self, std.locale* _Right)
	{
		int num = *(int*)_Right;
		*(int*)self = num;
		Module1.aemr(num);
		return self;
	}

	internal static void ExceptionDestroy(std.system_error* self)
	{
		Module1.aemy((std.exception*)self);
	}

	internal static void ExceptionDestroy(std.ios_base.failure* self)
	{
		Module1.aemy((std.exception*)self);
	}

	/// <summary>
	/// Stores gentor in self's first field and adds 1 to the int at byte offset 28 of gentor, so
	/// every construction changes gentor's state while self keeps the pointer.
	/// </summary>
	internal static global::pb2cs.CodeGentor.AddIndentLevel* AddIndentLevelConstruct(global::pb2cs.CodeGentor.AddIndentLevel* self, global::pb2cs.CodeGentor* gentor)
	{
		*(global::pb2cs.CodeGentor**)self = gentor;
		*(int*)((byte*)gentor + 28) += 1;
		return self;
	}

	/// <summary>
	/// Reinterprets the CodeGentor itself as the text object, so its text starts at offset 0;
	/// CodeGentorWrite appends into that same place.
	/// </summary>
	internal static std.et* CodeGentorText(global::pb2cs.CodeGentor* self)
	{
		return (std.et*)self;
	}

	/// <summary>
	/// Appends all of str, offset 0 with count uint.MaxValue, through szh.
	/// </summary>
	internal static void CodeGentorWrite(global::pb2cs.CodeGentor* self, std.et* str)
	{
		Module1.szh((std.et*)self, str, 0U, uint.MaxValue);
	}

	/// <summary>
	/// A null str writes nothing; otherwise its length is found by scanning for the zero unit, as
	/// CharLength does, and passed to szh.
	/// </summary>
	internal static void CodeGentorWrite(global::pb2cs.CodeGentor* self, char* str)
	{
		if (str != null)
		{
			char* ptr = str;
			if (*(short*)str != 0)
			{
				do
				{
					ptr = (char*)((byte*)ptr + 2);
				}
				while (*(short*)ptr != 0);
			}
			uint str2 = (uint)(ptr - str);
			Module1.szh((std.et*)self, str, str2);
		}
	}

	/// <summary>
	/// Returns the object embedded at offset 8 of the writer itself, whereas the Write methods
	/// append through the CodeGentor pointer stored at offset 4.
	/// </summary>
	internal static std.et* CSharpWriterText(global::pb2cs.CSharpWriter* self)
	{
		return (std.et*)((byte*)self + 8);
	}

	/// <summary>
	/// Appends to the CodeGentor held at offset 4 of the writer, not to the writer's own text at
	/// offset 8.
	/// </summary>
	internal static void CSharpWriterWrite(global::pb2cs.CSharpWriter* self, std.et* str)
	{
		Module1.szh((std.et*)*(global::pb2cs.CodeGentor**)((byte*)self + 4), str, 0U, uint.MaxValue);
	}

	/// <summary>
	/// Same null and length rules as CodeGentorWrite(char*); the gentor pointer is read before the
	/// null check but used only after it.
	/// </summary>
	internal static void CSharpWriterWrite(global::pb2cs.CSharpWriter* self, char* str)
	{
		global::pb2cs.CodeGentor* gentor = *(global::pb2cs.CodeGentor**)((byte*)self + 4);
		if (str != null)
		{
			char* ptr = str;
			if (*(short*)str != 0)
			{
				do
				{
					ptr = (char*)((byte*)ptr + 2);
				}
				while (*(short*)ptr != 0);
			}
			uint str2 = (uint)(ptr - str);
			Module1.szh((std.et*)gentor, str, str2);
		}
	}

	/// <summary>
	/// Nested and Unnested forward the writer's CodeGentor to svl and svo respectively.
	/// </summary>
	internal static void CSharpWriterNested(global::pb2cs.CSharpWriter* self)
	{
		Module1.svl(*(global::pb2cs.CodeGentor**)((byte*)self + 4));
	}

	internal static void CSharpWriterUnnested(global::pb2cs.CSharpWriter* self)
	{
		Module1.svo(*(global::pb2cs.CodeGentor**)((byte*)self + 4));
	}

	/// <summary>
	/// Returns the pointer stored at offset 12 as it is, without checking it.
	/// </summary>
	internal static global::psc.ast.AstBase* AstOwnerGroup(global::psc.ast.AstBase* self)
	{
		return *(global::psc.ast.AstBase**)((byte*)self + 12);
	}

	/// <summary>
	/// Subtracts the int at offset 228 from the int at 232 and shifts right by 2, giving a count of
	/// 4-byte entries, e.g. 0x1000 and 0x100C give 3.
	/// </summary>
	internal static uint AstScopeVariableCount(global::psc.ast.AstScope* self)
	{
		return (uint)(*(int*)((byte*)self + 232) - *(int*)((byte*)self + 228) >> 2);
	}

	/// <summary>
	/// Looks name up in the object embedded at offset 36, through aemu.
	/// </summary>
	internal static global::psc.ast.AstVarDecl* AstScopeFind(global::psc.ast.AstScope* self, std.et* name)
	{
		return Module1.aemu((global::psc.PSSymbolTable*)((byte*)self + 36), name);
	}

	/// <summary>
	/// Returns an address inside the group itself, not a stored pointer, so the result is only
	/// valid while the group is; AstGroupName likewise returns offset 352.
	/// </summary>
	internal static global::psc.ast.AstGlobalScope* AstGroupGlobalScope(global::psc.ast.AstGroup* self)
	{
		return (global::psc.ast.AstGlobalScope*)((byte*)self + 456L);
	}

	internal static std.et* AstGroupName(global::psc.ast.AstGroup* self)
	{
		return (std.et*)((byte*)self + 352L);
	}

	/// <summary>
	/// This Visit overload and the ones that follow it do nothing, ignoring node and data.
	/// </summary>
	internal static void Visit(global::psc.ast.AstVisitor* self, global::psc.ast.AstGroup* node, void* data)
	{
	}

	internal static void Visit(global::psc.ast.AstVisitor* self, global::psc.ast.AstForwardType* node, void* data)
	{
	}

	internal static void Visit(global::psc.ast.AstVisitor* self, global::psc.ast.AstPropInit* node, void* data)
	{
	}

	internal static void Visit(global::psc.ast.AstVisitor* self, global::psc.ast.AstClassDecl* node, void* data)
	{
	}

	internal static void Visit(global::psc.ast.AstVisitor* self, global::psc.ast.AstEnumDecl* node, void* data)
	{
	}

	internal static void Visit(global::psc.ast.AstVisitor* self, global::psc.ast.AstInterfaceDecl* node, void* data)
	{
	}

	internal static void Visit(global::psc.ast.AstVisitor* self, global::psc.ast.AstDelegateDecl* node, void* data)
	{
	}

	internal static void Visit(global::psc.ast.AstVisitor* self, global::psc.ast.AstFunctionPrototype* node, void* data)
	{
	}

	internal static void Visit(global::psc.ast.AstVisitor* self, global::psc.ast.AstEventPrototype* node, void* data)
	{
	}

	internal static void ExceptionDestroy(global::boost.bad_weak_ptr* self)
	{
		Module1.aemy((std.exception*)self);
	}

	/// <summary>
	/// Returns false for every self.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool MemberEmitterDefault(global::pb2cs.MemberEmitter* self)
	{
		return false;
	}

	/// <summary>
	/// True when the byte at offset 604 is non-zero.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool DotNetEmitterSkipEmit(global::pb2cs.DotNetEmitter* self)
	{
		return *((byte*)self + 604) != 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool AstPrototypeHasParams(global::psc.ast.AstPrototype* self)
	{
		// True when the int at offset 192 is non-zero.
		return *(int*)((byte*)self + 192) != 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool AstPrototypeFlag(global::psc.ast.AstPrototype* self)
	{
		// Tests only bit 0 of the byte at offset 452; the other bits are ignored.
		return (*((byte*)self + 452) & 1) != 0;
	}

	/// <summary>
	/// Forwards to vwe with self viewed as its ClassEmitter base.
	/// </summary>
	internal static void ApplicationEmitterEmitBase(global::pb2cs.ApplicationClassEmitter* self)
	{
		Module1.vwe((global::pb2cs.ClassEmitter*)self);
	}

	/// <summary>
	/// Ignores self; the result comes from vse, with true as its second argument.
	/// </summary>
	internal static std.et* ApplicationEmitterVariableType(global::pb2cs.ApplicationClassEmitter* self, global::psc.ast.AstVarDecl* var)
	{
		return Module1.vse(var, true);
	}

	/// <summary>
	/// Runs syb first and then syc, both on self.
	/// </summary>
	internal static void ApplicationEmitterEmitMembers(global::pb2cs.ApplicationClassEmitter* self)
	{
		Module1.syb(self);
		Module1.syc(self);
	}

	/// <summary>
	/// Puts self into the empty inline state used throughout this file (capacity 7 at offset 20,
	/// length 0 at offset 16, a zero unit at offset 0) before szg copies all of _Right in.
	/// </summary>
	[SpecialName]
	internal static std.et* StringConstruct(std.et* self, std.et* _Right)
	{
		*(uint*)((byte*)self + 20) = 7U;
		*(uint*)((byte*)self + 16) = 0U;
		*(short*)self = 0;
		Module1.szg(self, _Right, 0U, uint.MaxValue);
		return self;
	}

	/// <summary>
	/// A capacity below 8 means the characters live inline from offset 0; 8 or more means offset 0
	/// holds a pointer to separate storage, which StringTidy and StringAssignMove free.
	/// </summary>
	internal static std.et* StringConstruct(std.et* self)
	{
		*(uint*)((byte*)self + 20) = 7U;
		*(uint*)((byte*)self + 16) = 0U;
		*(short*)self = 0;
		return self;
	}

	/// <summary>
	/// _Ptr is measured by scanning for its zero unit and must not be null; e.g. "hello" passes 5
	/// to szg.
	/// </summary>
	internal static std.et* StringConstruct(std.et* self, char* _Ptr)
	{
		*(uint*)((byte*)self + 20) = 7U;
		*(uint*)((byte*)self + 16) = 0U;
		*(short*)self = 0;
		char* ptr = _Ptr;
		if (*(short*)_Ptr != 0)
		{
			do
			{
				ptr = (char*)((byte*)ptr + 2);
			}
			while (*(short*)ptr != 0);
		}
		uint str_size = (uint)(ptr - _Ptr);
		Module1.szg(self, _Ptr, str_size);
		return self;
	}

	/// <summary>
	/// Starting from the empty inline state means StringAssignMove sees capacity 7 and frees
	/// nothing before taking over _Right.
	/// </summary>
	internal static std.et* StringMoveConstruct(std.et* self, std.et* _Right)
	{
		*(uint*)((byte*)self + 20) = 7U;
		*(uint*)((byte*)self + 16) = 0U;
		*(short*)self = 0;
		Module1.StringAssignMove(self, _Right);
		return self;
	}

	internal static std.et* StringOperatorAssign(std.et* self, std.et* _Right)
	{
		return Module1.StringAssignMove(self, _Right);
	}

	/// <summary>
	/// Frees the separate storage only when the capacity is 8 or more, then restores the empty
	/// inline state, so a second call frees nothing.
	/// </summary>
	internal static void StringTidy(std.et* self)
	{
		if (8U <= *(uint*)((byte*)self + 20))
		{
			Module1.delete(*(void**)self);
		}
		*(uint*)((byte*)self + 20) = 7U;
		*(uint*)((byte*)self + 16) = 0U;
		*(short*)self = 0;
	}

	internal static std.et* StringCopyAssign(std.et* self, std.et* _Right)
	{
		return Module1.szg(self, _Right, 0U, uint.MaxValue);
	}

	/// <summary>
	/// Same scan-then-szg path as StringConstruct(char*), but self keeps its current state rather
	/// than being reset first.
	/// </summary>
	internal static std.et* StringOperatorAssign(std.et* self, char* _Ptr)
	{
		char* ptr = _Ptr;
		if (*(short*)_Ptr != 0)
		{
			do
			{
				ptr = (char*)((byte*)ptr + 2);
			}
			while (*(short*)ptr != 0);
		}
		uint str_size = (uint)(ptr - _Ptr);
		return Module1.szg(self, _Ptr, str_size);
	}

	internal static std.et* StringOperatorAppend(std.et* self, std.et* _Right)
	{
		return Module1.szh(self, _Right, 0U, uint.MaxValue);
	}

	/// <summary>
	/// Appending counterpart of the char* assignment: the length found by scanning goes to szh
	/// instead of szg.
	/// </summary>
	internal static std.et* StringOperatorAppend(std.et* self, char* _Ptr)
	{
		char* ptr = _Ptr;
		if (*(short*)_Ptr != 0)
		{
			do
			{
				ptr = (char*)((byte*)ptr + 2);
			}
			while (*(short*)ptr != 0);
		}
		uint str_size = (uint)(ptr - _Ptr);
		return Module1.szh(self, _Ptr, str_size);
	}

	/// <summary>
	/// Picks the inline or the separate buffer by capacity and returns the address of unit _Off,
	/// e.g. _Off 3 is 6 bytes in; _Off is not checked against the length.
	/// </summary>
	internal static char* StringAt(std.et* self, uint _Off)
	{
		char* result;
		if (8U <= *(uint*)((byte*)self + 20))
		{
			result = *(char**)self;
		}
		else
		{
			result = (char*)self;
		}
		return (char*)((byte*)result + unchecked((int)(_Off * 2U)));
	}

	internal static uint StringSize(std.et* self)
	{
		return *(uint*)((byte*)self + 16);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool StringEmpty(std.et* self)
	{
		return *(uint*)((byte*)self + 16) == 0U;
	}

	/// <summary>
	/// Resolves _Right's characters by the same inline-or-pointer rule and searches for its full
	/// length, starting at _Off.
	/// </summary>
	internal static uint StringFind(std.et* self, std.et* _Right, uint _Off)
	{
		uint mysize = *(uint*)((byte*)_Right + 16);
		char* _Ptr;
		if (8U <= *(uint*)((byte*)_Right + 20))
		{
			_Ptr = *(char**)_Right;
		}
		else
		{
			_Ptr = (char*)_Right;
		}
		return Module1.StringFind(self, _Ptr, _Off, mysize);
	}

	/// <summary>
	/// _Ptr is measured by scanning for its zero unit, and that length becomes the count for the
	/// four-argument overload.
	/// </summary>
	internal static uint StringReverseFind(std.et* self, char* _Ptr, uint _Off)
	{
		char* ptr = _Ptr;
		if (*(short*)_Ptr != 0)
		{
			do
			{
				ptr = (char*)((byte*)ptr + 2);
			}
			while (*(short*)ptr != 0);
		}
		uint str_size = (uint)(ptr - _Ptr);
		return Module1.StringReverseFind(self, _Ptr, _Off, str_size);
	}

	/// <summary>
	/// For 4-byte elements: the end pointer at offset 4 minus the begin pointer at 0, shifted right
	/// by 2; the other 4-byte VectorSize overloads compute it the same way.
	/// </summary>
	internal static uint VectorSize(std.ga* self)
	{
		return (uint)(*(int*)((byte*)self + 4) - *(int*)self >> 2);
	}

	internal static uint VectorSize(std.gf* self)
	{
		return (uint)(*(int*)((byte*)self + 4) - *(int*)self >> 2);
	}

	/// <summary>
	/// Elements here are 28 bytes, e.g. begin 0x2000 and end 0x2054 span 84 bytes, giving 3;
	/// VectorAt uses the same stride, so position 2 is 56 bytes past begin.
	/// </summary>
	internal static uint VectorSize(std.ez* self)
	{
		return (uint)((*(int*)((byte*)self + 4) - *(int*)self) / 28);
	}

	internal static std.et* VectorAt(std.ez* self, uint _Pos)
	{
		return (std.et*)(*(byte**)self + _Pos * 28U);
	}

	internal static uint VectorSize(std.gn* self)
	{
		return (uint)(*(int*)((byte*)self + 4) - *(int*)self >> 2);
	}

	internal static global::boost.exception_detail.gv* ErrorInfoConstruct(global::boost.exception_detail.gv* self)
	{
		*(void**)self = null;
		return self;
	}

	/// <summary>
	/// Returns the stored pointer, which is null after ErrorInfoConstruct until something stores
	/// another.
	/// </summary>
	internal static global::boost.exception_detail.error_info_container* ErrorInfoGet(global::boost.exception_detail.gv* self)
	{
		return *(global::boost.exception_detail.error_info_container**)self;
	}

	/// <summary>
	/// Passes both maps to tat viewed as std.ho, then returns self.
	/// </summary>
	[SpecialName]
	internal static std.fa* MapAssign(std.fa* self, std.fa* _Right)
	{
		Module1.tat((std.ho*)self, (std.ho*)_Right);
		return self;
	}

	[SpecialName]
	internal static std.hw* TrivialAssign(std.hw* self, std.hw* other)
	{
		return self;
	}

	/// <summary>
	/// Starts empty, then has szg copy _Count units of _Right starting at _Roff; _Al is not used.
	/// </summary>
	internal static std.et* StringConstruct(std.et* self, std.et* _Right, uint _Roff, uint _Count, std.hy* _Al)
	{
		*(uint*)((byte*)self + 20) = 7U;
		*(uint*)((byte*)self + 16) = 0U;
		*(short*)self = 0;
		Module1.szg(self, _Right, _Roff, _Count);
		return self;
	}

	internal static std.et* StringAssignMove(std.et* self, std.et* _Right)
	{
		// Moving a string into itself leaves it unchanged.
		if (self != _Right)
		{
			if (8U <= *(uint*)((byte*)self + 20))
			{
				Module1.delete(*(void**)self);
			}
			*(uint*)((byte*)self + 20) = 7U;
			*(uint*)((byte*)self + 16) = 0U;
			*(short*)self = 0;
			// An inline source is copied as length*2+2 bytes so the zero unit comes along, e.g.
			// length 5 copies 12 bytes; otherwise self takes the pointer and _Right's is nulled so
			// only self owns it. Size and capacity follow, and _Right ends up empty and inline.
			if (*(uint*)((byte*)_Right + 20) < 8U)
			{
				Module1.memmove(self, _Right, *(uint*)((byte*)_Right + 16) * 2U + 2U);
			}
			else
			{
				*(char**)self = *(char**)_Right;
				*(char**)_Right = null;
			}
			*(uint*)((byte*)self + 16) = *(uint*)((byte*)_Right + 16);
			*(uint*)((byte*)self + 20) = *(uint*)((byte*)_Right + 20);
			*(uint*)((byte*)_Right + 20) = 7U;
			*(uint*)((byte*)_Right + 16) = 0U;
			*(short*)_Right = 0;
		}
		return self;
	}

	internal static std.et* StringAppend(std.et* self, std.et* _Right)
	{
		return Module1.szh(self, _Right, 0U, uint.MaxValue);
	}

	internal static std.et* StringAppend(std.et* self, char* _Ptr)
	{
		char* ptr = _Ptr;
		if (*(short*)_Ptr != 0)
		{
			do
			{
				ptr = (char*)((byte*)ptr + 2);
			}
			while (*(short*)ptr != 0);
		}
		uint str_size = (uint)(ptr - _Ptr);
		return Module1.szh(self, _Ptr, str_size);
	}

	internal static std.et* StringAssign(std.et* self, std.et* _Right)
	{
		return Module1.szg(self, _Right, 0U, uint.MaxValue);
	}

	internal static std.et* StringAssign(std.et* self, char* _Ptr)
	{
		char* ptr = _Ptr;
		if (*(short*)_Ptr != 0)
		{
			do
			{
				ptr = (char*)((byte*)ptr + 2);
			}
			while (*(short*)ptr != 0);
		}
		uint str_size = (uint)(ptr - _Ptr);
		return Module1.szg(self, _Ptr, str_size);
	}

	/// <summary>
	/// An empty needle with _Off at most the length returns _Off. Otherwise num becomes the count
	/// of start positions that leave room for the needle, e.g. length 10, _Off 2, _Count 3 gives 8,
	/// then 6 starts (2 through 7).
	/// </summary>
	internal static uint StringFind(std.et* self, char* _Ptr, uint _Off, uint _Count)
	{
		uint size = *(uint*)((byte*)self + 16);
		if (_Count == 0U && _Off <= size)
		{
			return _Off;
		}
		if (_Off < size)
		{
			uint num = size - _Off;
			if (_Count <= num)
			{
				num = 1U - _Count + num;
				char* data;
				if (8U <= *(uint*)((byte*)self + 20))
				{
					data = *(char**)self;
				}
				else
				{
					data = (char*)self;
				}
				char* start = data + _Off;
				// Each pass finds the next unit equal to the needle's first within the remaining
				// starts, then compares all _Count units; on a mismatch num drops by the distance
				// skipped plus 1 and start moves past the match, e.g. match 2 past start with num
				// 6 leaves 3.
				while (0U < num)
				{
					char* match = Module1.CharFind(start, num, _Ptr);
					if (match == null)
					{
						break;
					}
					if (Module1.CharCompare(match, _Ptr, _Count) == 0)
					{
						return (uint)(match - data);
					}
					num = num - 1U - (uint)(match - start);
					start = match + 1;
				}
			}
		}
		// uint.MaxValue means not found; it is also returned when _Off is at or past the length or
		// the needle is longer than what remains.
		return uint.MaxValue;
	}

	/// <summary>
	/// An empty needle returns the smaller of _Off and the length. Otherwise the start is clamped
	/// to length minus _Count, e.g. length 10, _Count 3, _Off 20 starts at 7, and the scan walks
	/// backward.
	/// </summary>
	internal static uint StringReverseFind(std.et* self, char* _Ptr, uint _Off, uint _Count)
	{
		uint size = *(uint*)((byte*)self + 16);
		if (_Count == 0U)
		{
			return (_Off < size) ? _Off : size;
		}
		if (_Count <= size)
		{
			uint num = size - _Count;
			uint num2;
			if (_Off < num)
			{
				num2 = _Off;
			}
			else
			{
				num2 = num;
			}
			char* data;
			if (8U <= *(uint*)((byte*)self + 20))
			{
				data = *(char**)self;
			}
			else
			{
				data = (char*)self;
			}
			char* ptr = data + num2;
			char first = *_Ptr;
			for (;;)
			{
				// Checking the first unit before calling CharCompare skips full comparisons at
				// most positions; the loop stops after testing the position equal to afax's
				// result.
				if (*ptr == first && Module1.CharCompare(ptr, _Ptr, _Count) == 0)
				{
					return (uint)(ptr - data);
				}
				if (ptr == Module1.afax(self))
				{
					break;
				}
				ptr--;
			}
		}
		return uint.MaxValue;
	}

	internal static std.hy* StringAllocator(std.et* self, std.hy* allocator)
	{
		return allocator;
	}

	/// <summary>
	/// Sets the length to _Newsize and writes a zero unit right after it; _Newsize must fit the
	/// current capacity, e.g. inline capacity 7 allows at most 7.
	/// </summary>
	internal static void StringEos(std.et* self, uint _Newsize)
	{
		*(uint*)((byte*)self + 16) = _Newsize;
		char* ptr;
		if (8U <= *(uint*)((byte*)self + 20))
		{
			ptr = *(char**)self;
		}
		else
		{
			ptr = (char*)self;
		}
		*(short*)((char*)((byte*)ptr + unchecked((int)(_Newsize * 2U)))) = 0;
	}

	internal static std.iw* StringValConstruct(std.iw* self, std.hy* _Al)
	{
		return self;
	}

	internal static void StringValDestroy(std.iw* self)
	{
	}

	internal static std.hy* AllocatorConstruct(std.hy* self)
	{
		return self;
	}

	[SpecialName]
	internal static std.hy* TrivialAssign(std.hy* self, std.hy* other)
	{
		return self;
	}

	/// <summary>
	/// The iterator holds just the begin pointer; VectorEnd below copies the end pointer at offset
	/// 4 the same way.
	/// </summary>
	internal static std.cw* VectorBegin(std.ga* self, std.cw* result)
	{
		*(int*)result = *(int*)self;
		return result;
	}

	internal static std.cw* VectorEnd(std.ga* self, std.cw* result)
	{
		*(int*)result = *(int*)((byte*)self + 4);
		return result;
	}

	/// <summary>
	/// When begin is non-null, self goes to aemq and the buffer is freed; all three fields are then
	/// zeroed, so a repeated call frees nothing.
	/// </summary>
	internal static void VectorTidy(std.ga* self)
	{
		if (*(int*)self != 0)
		{
			Module1.aemq((std._Container_base0*)self);
			Module1.delete(*(void**)self);
		}
		*(int*)self = 0;
		*(int*)((byte*)self + 4) = 0;
		*(int*)((byte*)self + 8) = 0;
	}

	/// <summary>
	/// Zeroes the three 4-byte fields; the allocator argument is not read.
	/// </summary>
	internal static std.ix* VectorValConstruct(std.ix* self, std.ia* _Al)
	{
		*(int*)self = 0;
		*(int*)((byte*)self + 4) = 0;
		*(int*)((byte*)self + 8) = 0;
		return self;
	}

	internal static void VectorValDestroy(std.ix* self)
	{
	}

	[SpecialName]
	internal static std.ia* TrivialAssign(std.ia* self, std.ia* other)
	{
		return self;
	}

	[SpecialName]
	internal static std.ic* TrivialAssign(std.ic* self, std.ic* other)
	{
		return self;
	}

	internal static std.cx* VectorBegin(std.gn* self, std.cx* result)
	{
		*(int*)result = *(int*)self;
		return result;
	}

	internal static std.cx* VectorEnd(std.gn* self, std.cx* result)
	{
		*(int*)result = *(int*)((byte*)self + 4);
		return result;
	}

	internal static void VectorTidy(std.gn* self)
	{
		if (*(int*)self != 0)
		{
			Module1.aemq((std._Container_base0*)self);
			Module1.delete(*(void**)self);
		}
		*(int*)self = 0;
		*(int*)((byte*)self + 4) = 0;
		*(int*)((byte*)self + 8) = 0;
	}

	internal static std.iz* VectorValConstruct(std.iz* self, std.ih* _Al)
	{
		*(int*)self = 0;
		*(int*)((byte*)self + 4) = 0;
		*(int*)((byte*)self + 8) = 0;
		return self;
	}

	internal static void VectorValDestroy(std.iz* self)
	{
	}

	[SpecialName]
	internal static std.ih* TrivialAssign(std.ih* self, std.ih* other)
	{
		return self;
	}

	internal static std.cz* VectorBegin(std.gq* self, std.cz* result)
	{
		*(int*)result = *(int*)self;
		return result;
	}

	internal static std.cz* VectorEnd(std.gq* self, std.cz* result)
	{
		*(int*)result = *(int*)((byte*)self + 4);
		return result;
	}

	internal static uint VectorSize(std.gq* self)
	{
		return (uint)(*(int*)((byte*)self + 4) - *(int*)self >> 2);
	}

	/// <summary>
	/// Does nothing for these int elements; the pointer-element overloads below are empty too.
	/// </summary>
	internal static void VectorDestroyRange(std.gq* self, int* _First, int* _Last)
	{
	}

	internal static void VectorTidy(std.gq* self)
	{
		if (*(int*)self != 0)
		{
			Module1.aemq((std._Container_base0*)self);
			Module1.delete(*(void**)self);
		}
		*(int*)self = 0;
		*(int*)((byte*)self + 4) = 0;
		*(int*)((byte*)self + 8) = 0;
	}

	internal static std.jc* VectorValConstruct(std.jc* self, std.ij* _Al)
	{
		*(int*)self = 0;
		*(int*)((byte*)self + 4) = 0;
		*(int*)((byte*)self + 8) = 0;
		return self;
	}

	internal static void VectorValDestroy(std.jc* self)
	{
	}

	[SpecialName]
	internal static std.ij* TrivialAssign(std.ij* self, std.ij* other)
	{
		return self;
	}

	/// <summary>
	/// Frees _Ptr whatever count is.
	/// </summary>
	internal static void Deallocate(std.ij* self, int* _Ptr, uint count)
	{
		Module1.delete((void*)_Ptr);
	}

	[SpecialName]
	internal static std.il* TrivialAssign(std.il* self, std.il* other)
	{
		return self;
	}

	[SpecialName]
	internal static std.io* TrivialAssign(std.io* self, std.io* other)
	{
		return self;
	}

	/// <summary>
	/// Frees the pointer held at offset 4.
	/// </summary>
	internal static void BufferRelease(std.jq* self)
	{
		Module1.delete(*(void**)((byte*)self + 4));
	}

	internal static void Deallocate(std.hy* self, char* _Ptr, uint count)
	{
		Module1.delete((void*)_Ptr);
	}

	/// <summary>
	/// A fixed 1073741823, which is 2^30 - 1, matching AllocatorMaxSize; self is not read.
	/// </summary>
	internal static uint VectorMaxSize(std.ga* self)
	{
		return 1073741823U;
	}

	internal static void VectorDestroyRange(std.ga* self, global::psc.ast.AstVarDecl** _First, global::psc.ast.AstVarDecl** _Last)
	{
	}

	internal static void Deallocate(std.ia* self, global::psc.ast.AstVarDecl** _Ptr, uint count)
	{
		Module1.delete((void*)_Ptr);
	}

	/// <summary>
	/// Forwards _Count with a null second argument to tdy; the later Allocate overloads do the same
	/// with tea, teb and teh.
	/// </summary>
	internal static global::psc.ast.AstVarDecl** Allocate(std.ia* self, uint _Count)
	{
		return Module1.tdy(_Count, null);
	}

	internal static uint VectorMaxSize(std.gn* self)
	{
		return 1073741823U;
	}

	internal static void VectorDestroyRange(std.gn* self, global::psc.PSClassType** _First, global::psc.PSClassType** _Last)
	{
	}

	internal static void Deallocate(std.ih* self, global::psc.PSClassType** _Ptr, uint count)
	{
		Module1.delete((void*)_Ptr);
	}

	internal static global::psc.PSClassType** Allocate(std.ih* self, uint _Count)
	{
		return Module1.tea(_Count, null);
	}

	internal static uint VectorMaxSize(std.gq* self)
	{
		return 1073741823U;
	}

	internal static int* Allocate(std.ij* self, uint _Count)
	{
		return Module1.teb(_Count, null);
	}

	/// <summary>
	/// The end position is the head pointer held at offset 4.
	/// </summary>
	internal static std.kb* TreeEnd(std.ho* self, std.kb* result)
	{
		*(int*)result = *(int*)((byte*)self + 4);
		return result;
	}

	/// <summary>
	/// Returns result unchanged.
	/// </summary>
	internal static std.di* TreeKeyCompare(std.ho* self, std.di* result)
	{
		return result;
	}

	[SpecialName]
	internal static std.jn* TrivialAssign(std.jn* self, std.jn* other)
	{
		return self;
	}

	internal static void Deallocate(std.kc* self, std.kd._Node* _Ptr, uint count)
	{
		Module1.delete((void*)_Ptr);
	}

	/// <summary>
	/// Stores only _Parg; _Pvector is not recorded, and the other two overloads behave alike.
	/// </summary>
	internal static std.cw* VectorIteratorConstruct(std.cw* self, global::psc.ast.AstVarDecl** _Parg, std._Container_base0* _Pvector)
	{
		*(global::psc.ast.AstVarDecl***)self = _Parg;
		return self;
	}

	internal static std.cx* VectorIteratorConstruct(std.cx* self, global::psc.PSClassType** _Parg, std._Container_base0* _Pvector)
	{
		*(global::psc.PSClassType***)self = _Parg;
		return self;
	}

	internal static std.cz* VectorIteratorConstruct(std.cz* self, int* _Parg, std._Container_base0* _Pvector)
	{
		*(int**)self = _Parg;
		return self;
	}

	/// <summary>
	/// Iterators compare by their stored position read as an int.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IteratorNotEqual(std.cz* self, std.cz* _Right)
	{
		return *(int*)self != *(int*)_Right;
	}

	/// <summary>
	/// A fixed constant; self is not read.
	/// </summary>
	internal static uint StringMaxSize(std.et* self)
	{
		return 2147483646U;
	}

	/// <summary>
	/// True only for a non-null pointer in [data, data + length); the zero unit at data + length
	/// counts as outside, e.g. with length 4, data + 3 is inside and data + 4 is not.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool StringInside(std.et* self, char* _Ptr)
	{
		if (_Ptr != null)
		{
			uint num = *(uint*)((byte*)self + 20);
			char* first;
			if (8U <= num)
			{
				first = *(char**)self;
			}
			else
			{
				first = (char*)self;
			}
			if (_Ptr >= first)
			{
				char* second;
				if (8U <= num)
				{
					second = *(char**)self;
				}
				else
				{
					second = (char*)self;
				}
				if (second + *(uint*)((byte*)self + 16) > _Ptr)
				{
					return true;
				}
			}
		}
		return false;
	}

	internal static uint AllocatorMaxSize(std.ia* self)
	{
		return 1073741823U;
	}

	internal static uint AllocatorMaxSize(std.ih* self)
	{
		return 1073741823U;
	}

	internal static uint AllocatorMaxSize(std.ij* self)
	{
		return 1073741823U;
	}

	/// <summary>
	/// The element count is held at offset 8.
	/// </summary>
	internal static uint TreeSize(std.ho* self)
	{
		return *(uint*)((byte*)self + 8);
	}

	/// <summary>
	/// The head node pointer sits at offset 4 and is returned as the address of the head's left
	/// link at offset 0; rightmost and root are its offsets 8 and 4, matching NodeRight and
	/// NodeParent.
	/// </summary>
	internal static std.kd._Node** TreeLeftmost(std.ho* self)
	{
		return *(std.kd._Node***)((byte*)self + 4);
	}

	internal static std.kd._Node** TreeRightmost(std.ho* self)
	{
		return (std.kd._Node**)(*(byte**)((byte*)self + 4) + 8);
	}

	internal static std.kd._Node** TreeRoot(std.ho* self)
	{
		return (std.kd._Node**)(*(byte**)((byte*)self + 4) + 4);
	}

	/// <summary>
	/// The color byte is at offset 68 and the nil flag at 69; both come back as addresses, so
	/// callers can write them.
	/// </summary>
	internal static sbyte* NodeColor(std.kd._Node* _Pnode)
	{
		return (sbyte*)((byte*)_Pnode + 68L);
	}

	internal static sbyte* NodeIsNil(std.kd._Node* _Pnode)
	{
		return (sbyte*)((byte*)_Pnode + 69L);
	}

	/// <summary>
	/// Links are laid out as left at 0, parent at 4 and right at 8.
	/// </summary>
	internal static std.kd._Node** NodeLeft(std.kd._Node* _Pnode)
	{
		return (std.kd._Node**)_Pnode;
	}

	internal static std.kd._Node** NodeParent(std.kd._Node* _Pnode)
	{
		return (std.kd._Node**)((byte*)_Pnode + 4L);
	}

	internal static std.kd._Node** NodeRight(std.kd._Node* _Pnode)
	{
		return (std.kd._Node**)((byte*)_Pnode + 8L);
	}

	/// <summary>
	/// Copies *_Parg into a local and otherwise leaves self unchanged; _Al is not used.
	/// </summary>
	internal static std.kd* TreeValConstruct(std.kd* self, std.di* _Parg, std.jn* _Al)
	{
		std.di comparer = *_Parg;
		return self;
	}

	internal static std.kd._Node* Allocate(std.kc* self, uint _Count)
	{
		return Module1.teh(_Count, null);
	}

	/// <summary>
	/// Equal when the stored positions, read as ints, match.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IteratorEqual(std.cz* self, std.cz* _Right)
	{
		return *(int*)self == *(int*)_Right;
	}
}
