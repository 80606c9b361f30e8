/*
 * Low-level helpers that work on raw memory layouts: they copy, fill and construct ranges of
 * pointers and characters, reset and free string objects by their size and capacity words, and
 * step iterators whose first word is a node or element pointer. Range copies take a half-open
 * [first, last) pair and return the destination end, so calls can be chained, and tag arguments
 * choose between the memmove path and per-element copying. Several accessors return fields at
 * fixed byte offsets inside importer and entries objects. The deleting methods free the object
 * itself only when bit 0 of flags is set, and some importer entry points return false or null
 * without doing any work.
 */
using System.Runtime.InteropServices;

internal partial class Module1
{
    /// <summary>
    /// Copies the string range [_First, _Last) into _Dest by handing it to xva with a nonscalar
    /// tag, so strings are not copied as raw bytes; returns whatever xva returns.
    /// </summary>
    internal static unsafe std.et* UninitializedCopyStrings(std.et* _First, std.et* _Last, std.et* _Dest, std.ic* _Al)
    {
        std._Nonscalar_ptr_iterator_tag tag = default(std._Nonscalar_ptr_iterator_tag);
        return xva(_First, _Last, _Dest, _Al, tag);
    }

    /// <summary>
    /// Walks [_First, _Last) in 28-byte steps, the stride used for std.et here, and calls szg on
    /// each destination and source pair. It returns the slot just past the last one written.
    /// Example: three source elements advance _Dest by 84 bytes. An empty range writes nothing and
    /// returns _Dest unchanged.
    /// </summary>
    internal static unsafe std.et* UninitializedCopyStringsNonscalar(std.et* _First, std.et* _Last, std.et* _Dest, std._Nonscalar_ptr_iterator_tag unnamed003)
    {
        while (_First != _Last)
        {
            szg(_Dest, _First);
            _Dest = (std.et*)((byte*)_Dest + 28);
            _First = (std.et*)((byte*)_First + 28);
        }
        return _Dest;
    }

    /// <summary>
    /// Identity pass-through that returns its argument.
    /// </summary>
    internal static unsafe psc.ast.AstVarDecl** ForwardVarDecl(psc.ast.AstVarDecl** _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Stores the pointer held in *_Val into the slot _Ptr. A null slot is skipped, so nothing is
    /// written, and the allocator argument is not used.
    /// </summary>
    internal static unsafe void ConstructVarDeclPtr(std.ia* a, psc.ast.AstVarDecl** _Ptr, psc.ast.AstVarDecl** _Val)
    {
        if (_Ptr != null)
        {
            *_Ptr = *_Val;
        }
    }

    /// <summary>
    /// Returns null for any argument; the parameter only fixes the pointer type.
    /// </summary>
    internal static unsafe pb2cs.EnumEmitter** NullEnumEmitterPtr(pb2cs.EnumEmitter** a)
    {
        return null;
    }

    /// <summary>
    /// Returns the scalar tag, which lets EnumEmitter pointer ranges use the byte copies further
    /// down.
    /// </summary>
    internal static unsafe std._Scalar_ptr_iterator_tag ScalarTagEnumEmitter(pb2cs.EnumEmitter** a, pb2cs.EnumEmitter** b)
    {
        return default(std._Scalar_ptr_iterator_tag);
    }

    internal static unsafe pb2cs.EnumEmitter** UncheckedEnumEmitter(pb2cs.EnumEmitter** _Arg)
    {
        return _Arg;
    }

    internal static unsafe void ConstructEnumEmitterPtr(std.adb* a, pb2cs.EnumEmitter** _Ptr, pb2cs.EnumEmitter** _Val)
    {
        if (_Ptr != null)
        {
            *_Ptr = *_Val;
        }
    }

    /// <summary>
    /// Identity pass-through that returns its argument.
    /// </summary>
    internal static unsafe pb2cs.EnumEmitter** ForwardEnumEmitter(pb2cs.EnumEmitter** _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Returns null for any argument.
    /// </summary>
    internal static unsafe pb2cs.InterfaceEmitter** NullInterfaceEmitterPtr(pb2cs.InterfaceEmitter** a)
    {
        return null;
    }

    internal static unsafe std._Scalar_ptr_iterator_tag ScalarTagInterfaceEmitter(pb2cs.InterfaceEmitter** a, pb2cs.InterfaceEmitter** b)
    {
        return default(std._Scalar_ptr_iterator_tag);
    }

    internal static unsafe pb2cs.InterfaceEmitter** UncheckedInterfaceEmitter(pb2cs.InterfaceEmitter** _Arg)
    {
        return _Arg;
    }

    internal static unsafe void ConstructInterfaceEmitterPtr(std.ade* a, pb2cs.InterfaceEmitter** _Ptr, pb2cs.InterfaceEmitter** _Val)
    {
        if (_Ptr != null)
        {
            *_Ptr = *_Val;
        }
    }

    internal static unsafe pb2cs.InterfaceEmitter** ForwardInterfaceEmitter(pb2cs.InterfaceEmitter** _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Identity pass-through for the pair pointer.
    /// </summary>
    internal static unsafe std.aby* ForwardPair(std.aby* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Copies from a pair of std.qz iterators into raw AstGroup pointer slots through xvf. It
    /// passes a nonscalar tag because the source is an iterator object, not a plain pointer.
    /// </summary>
    internal static unsafe psc.ast.AstGroup** UninitializedCopyGroupsFromIterators(std.qz _First, std.qz _Last, psc.ast.AstGroup** _Dest, std.rk* _Al)
    {
        std._Nonscalar_ptr_iterator_tag tag = default(std._Nonscalar_ptr_iterator_tag);
        return xvf(_First, _Last, _Dest, _Al, tag);
    }

    /// <summary>
    /// Copies the pointer range as bytes. The count is the element count times the pointer size, so
    /// 3 elements give 3 * sizeof(AstGroup*) bytes and the return points just past the third copied
    /// slot. memmove tolerates overlapping source and destination. _First must not be past _Last,
    /// because a negative difference wraps when cast to uint.
    /// </summary>
    internal static unsafe psc.ast.AstGroup** CopyGroups(psc.ast.AstGroup** _First, psc.ast.AstGroup** _Last, psc.ast.AstGroup** _Dest, std._Scalar_ptr_iterator_tag unnamed003)
    {
        uint count = (uint)((_Last - _First) * sizeof(psc.ast.AstGroup*));
        memmove(_Dest, _First, count);
        return (psc.ast.AstGroup**)((byte*)_Dest + count);
    }

    /// <summary>
    /// Does the same byte copy as CopyGroups, but builds the end pointer from memmove's return
    /// value, which is the destination.
    /// </summary>
    internal static unsafe psc.ast.AstGroup** UninitializedCopyGroups(psc.ast.AstGroup** _First, psc.ast.AstGroup** _Last, psc.ast.AstGroup** _Dest, std.rk* _Al)
    {
        uint count = (uint)((_Last - _First) * sizeof(psc.ast.AstGroup*));
        return (psc.ast.AstGroup**)((byte*)memmove(_Dest, _First, count) + count);
    }

    /// <summary>
    /// Identity pass-through that returns its argument.
    /// </summary>
    internal static unsafe psc.ast.AstGroup** UncheckedGroup(psc.ast.AstGroup** _Arg)
    {
        return _Arg;
    }

    internal static unsafe void ConstructGroupPtr(std.rk* a, psc.ast.AstGroup** _Ptr, psc.ast.AstGroup** _Val)
    {
        if (_Ptr != null)
        {
            *_Ptr = *_Val;
        }
    }

    internal static unsafe psc.ast.AstGroup** ForwardGroup(psc.ast.AstGroup** _Arg)
    {
        return _Arg;
    }

    internal static unsafe std.acy* ForwardWString(std.acy* _Arg)
    {
        return _Arg;
    }

    internal static unsafe sbyte* NullCharPtr(sbyte* a)
    {
        return null;
    }

    /// <summary>
    /// Returns the scalar tag for narrow character ranges.
    /// </summary>
    internal static unsafe std._Scalar_ptr_iterator_tag ScalarTagChar(sbyte* a, sbyte* b)
    {
        return default(std._Scalar_ptr_iterator_tag);
    }

    internal static unsafe char* NullWCharPtr(char* a)
    {
        return null;
    }

    internal static unsafe std._Scalar_ptr_iterator_tag ScalarTagWChar(char* a, char* b)
    {
        return default(std._Scalar_ptr_iterator_tag);
    }

    /// <summary>
    /// Copies EnumEmitter pointers in bulk: count is elements times pointer size, and the result is
    /// _Dest advanced by that many bytes. An empty range returns _Dest.
    /// </summary>
    internal static unsafe pb2cs.EnumEmitter** CopyEnumEmitters(pb2cs.EnumEmitter** _First, pb2cs.EnumEmitter** _Last, pb2cs.EnumEmitter** _Dest, std._Scalar_ptr_iterator_tag unnamed003)
    {
        uint count = (uint)((_Last - _First) * sizeof(pb2cs.EnumEmitter*));
        memmove(_Dest, _First, count);
        return (pb2cs.EnumEmitter**)((byte*)_Dest + count);
    }

    internal static unsafe pb2cs.InterfaceEmitter** CopyInterfaceEmitters(pb2cs.InterfaceEmitter** _First, pb2cs.InterfaceEmitter** _Last, pb2cs.InterfaceEmitter** _Dest, std._Scalar_ptr_iterator_tag unnamed003)
    {
        uint count = (uint)((_Last - _First) * sizeof(pb2cs.InterfaceEmitter*));
        memmove(_Dest, _First, count);
        return (pb2cs.InterfaceEmitter**)((byte*)_Dest + count);
    }

    /// <summary>
    /// The byte count equals the element count here because sbyte is one byte. For an empty range
    /// nothing moves and _Dest is returned.
    /// </summary>
    internal static unsafe sbyte* CopyChars(sbyte* _First, sbyte* _Last, sbyte* _Dest, std._Scalar_ptr_iterator_tag unnamed003)
    {
        int count = (int)(_Last - _First);
        memmove(_Dest, _First, (uint)count);
        return _Dest + count;
    }

    /// <summary>
    /// Scales the element difference by sizeof(char), which is two bytes. Copying 5 wide characters
    /// therefore moves 10 bytes and returns _Dest + 5.
    /// </summary>
    internal static unsafe char* CopyWChars(char* _First, char* _Last, char* _Dest, std._Scalar_ptr_iterator_tag unnamed003)
    {
        uint count = (uint)((_Last - _First) * sizeof(char));
        memmove(_Dest, _First, count);
        return (char*)((byte*)_Dest + count);
    }

    /// <summary>
    /// Copies the declaration pointers with one memmove and returns the end of the written range.
    /// The allocator is not used.
    /// </summary>
    internal static unsafe psc.ast.AstVarDecl** UninitializedCopyVarDecls(psc.ast.AstVarDecl** _First, psc.ast.AstVarDecl** _Last, psc.ast.AstVarDecl** _Dest, std.ia* _Al)
    {
        uint count = (uint)((_Last - _First) * sizeof(psc.ast.AstVarDecl*));
        return (psc.ast.AstVarDecl**)((byte*)memmove(_Dest, _First, count) + count);
    }

    internal static unsafe pb2cs.EnumEmitter** UninitializedCopyEnumEmitters(pb2cs.EnumEmitter** _First, pb2cs.EnumEmitter** _Last, pb2cs.EnumEmitter** _Dest, std.adb* _Al)
    {
        uint count = (uint)((_Last - _First) * sizeof(pb2cs.EnumEmitter*));
        return (pb2cs.EnumEmitter**)((byte*)memmove(_Dest, _First, count) + count);
    }

    /// <summary>
    /// Has an empty body because the elements are raw pointers with no teardown; the range and
    /// allocator are ignored.
    /// </summary>
    internal static unsafe void DestroyEnumEmitterRange(pb2cs.EnumEmitter** _First, pb2cs.EnumEmitter** _Last, std.adb* _Al, std._Scalar_ptr_iterator_tag unnamed003)
    {
    }

    internal static unsafe pb2cs.InterfaceEmitter** UninitializedCopyInterfaceEmitters(pb2cs.InterfaceEmitter** _First, pb2cs.InterfaceEmitter** _Last, pb2cs.InterfaceEmitter** _Dest, std.ade* _Al)
    {
        uint count = (uint)((_Last - _First) * sizeof(pb2cs.InterfaceEmitter*));
        return (pb2cs.InterfaceEmitter**)((byte*)memmove(_Dest, _First, count) + count);
    }

    internal static unsafe void DestroyInterfaceEmitterRange(pb2cs.InterfaceEmitter** _First, pb2cs.InterfaceEmitter** _Last, std.ade* _Al, std._Scalar_ptr_iterator_tag unnamed003)
    {
    }

    /// <summary>
    /// Copies narrow characters byte for byte. The difference is cast straight to uint, so _First
    /// must not be past _Last.
    /// </summary>
    internal static unsafe sbyte* UninitializedCopyChars(sbyte* _First, sbyte* _Last, sbyte* _Dest, std.hw* _Al)
    {
        uint count = (uint)(_Last - _First);
        return (sbyte*)((byte*)memmove(_Dest, _First, count) + count);
    }

    internal static unsafe void DestroyCharRange(sbyte* _First, sbyte* _Last, std.hw* _Al, std._Scalar_ptr_iterator_tag unnamed003)
    {
    }

    internal static unsafe char* UninitializedCopyWChars(char* _First, char* _Last, char* _Dest, std.hy* _Al)
    {
        uint count = (uint)((_Last - _First) * sizeof(char));
        return (char*)((byte*)memmove(_Dest, _First, count) + count);
    }

    internal static unsafe void DestroyWCharRange(char* _First, char* _Last, std.hy* _Al, std._Scalar_ptr_iterator_tag unnamed003)
    {
    }

    /// <summary>
    /// Overload without the allocator argument; it does the same null-guarded store.
    /// </summary>
    internal static unsafe void ConstructEnumEmitterPtr(pb2cs.EnumEmitter** _Ptr, pb2cs.EnumEmitter** _Val)
    {
        if (_Ptr != null)
        {
            *_Ptr = *_Val;
        }
    }

    internal static unsafe void ConstructInterfaceEmitterPtr(pb2cs.InterfaceEmitter** _Ptr, pb2cs.InterfaceEmitter** _Val)
    {
        if (_Ptr != null)
        {
            *_Ptr = *_Val;
        }
    }

    /// <summary>
    /// Has an empty body; the pair holds only plain words and needs no teardown.
    /// </summary>
    internal static unsafe void DestroyPair(std.aby* _Ptr)
    {
    }

    internal static unsafe void ConstructGroupPtr(psc.ast.AstGroup** _Ptr, psc.ast.AstGroup** _Val)
    {
        if (_Ptr != null)
        {
            *_Ptr = *_Val;
        }
    }

    /// <summary>
    /// Resets a wide string in place. A capacity word of 8 or more at offset 20 means the first
    /// word points to a heap buffer, which is freed. Below 8 the characters live inline and nothing
    /// is freed. Afterwards capacity is 7, the length at offset 16 is 0, and the first two bytes
    /// hold a zero terminator, leaving an empty inline string.
    /// </summary>
    internal static unsafe void TidyWString(std.acy* _Ptr)
    {
        uint* capacity = (uint*)((byte*)_Ptr + 20);
        if (8u <= *capacity)
        {
            delete(*(void**)_Ptr);
        }
        *capacity = 7;
        *(int*)((byte*)_Ptr + 16) = 0;
        *(short*)_Ptr = 0;
    }

    internal static unsafe std.abj* ForwardEnumEmitterAllocator(std.abj* _Arg)
    {
        return _Arg;
    }

    internal static unsafe std.acx* ForwardGroupAllocator(std.acx* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Does the same reset as TidyWString, then also frees the string object itself when bit 0 of
    /// flags is set; otherwise only the contents are released. The pointer is returned in both
    /// cases, so after a call with bit 0 set the caller must not use it.
    /// </summary>
    internal static unsafe void* DeleteWString(std.acy* a, uint flags)
    {
        uint* capacity = (uint*)((byte*)a + 20);
        if (8u <= *capacity)
        {
            delete(*(void**)a);
        }
        *capacity = 7;
        *(int*)((byte*)a + 16) = 0;
        *(short*)a = 0;
        if ((flags & 1u) != 0u)
        {
            delete((void*)a);
        }
        return (void*)a;
    }

    /// <summary>
    /// Returns the pointer stored in the first word of the container.
    /// </summary>
    internal static unsafe pb2cs.EnumEmitter** EnumEmittersBegin(std.abh* a)
    {
        return *(pb2cs.EnumEmitter***)a;
    }

    internal static unsafe pb2cs.InterfaceEmitter** InterfaceEmittersBegin(std.abi* a)
    {
        return *(pb2cs.InterfaceEmitter***)a;
    }

    /// <summary>
    /// Copies the first word of a into b, so b refers to the same position; returns b so calls can
    /// be chained.
    /// </summary>
    internal static unsafe std.abu* LoadIterator(std.abj* a, std.abu* b)
    {
        *(void**)b = *(void**)a;
        return b;
    }

    /// <summary>
    /// Compares the node pointers stored in the first word of each iterator and returns true when
    /// they differ.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IteratorsDiffer(std.ado* a, std.ado* _Right)
    {
        return *(void**)a != *(void**)_Right;
    }

    /// <summary>
    /// Advances the stored character pointer by one wide character, which is two bytes.
    /// </summary>
    internal static unsafe std.sn* IncrementWCharIterator(std.sn* a)
    {
        *(char**)a = *(char**)a + 1;
        return a;
    }

    /// <summary>
    /// The iterator's first word is a node pointer, and the value sits 12 bytes into that node.
    /// This returns node + 12 without checking for null.
    /// </summary>
    internal static unsafe std.aby* NodeValue(std.abu* a)
    {
        return (std.aby*)(*(byte**)a + 12);
    }

    /// <summary>
    /// Delegates the step to xpe, viewing the same storage as std.ado, and returns a so calls can
    /// be chained.
    /// </summary>
    internal static unsafe std.abu* IncrementIterator(std.abu* a)
    {
        xpe((std.ado*)a);
        return a;
    }

    internal static unsafe std.aby* ConstNodeValue(std.ado* a)
    {
        return (std.aby*)(*(byte**)a + 12);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IteratorsEqual(std.ado* a, std.ado* _Right)
    {
        return *(void**)a == *(void**)_Right;
    }

    /// <summary>
    /// Stores only the node pointer in the iterator; _Plist is ignored.
    /// </summary>
    internal static unsafe std.abu* ConstructIterator(std.abu* a, std.adm._Node* _Pnode, std.adn* _Plist)
    {
        *(std.adm._Node**)a = _Pnode;
        return a;
    }

    /// <summary>
    /// Writes *_Val into _Count consecutive slots starting at _Dest, reading _Val on every pass. A
    /// count of zero writes nothing, and the caller must provide room for _Count pointers.
    /// </summary>
    internal static unsafe void FillEnumEmitters(pb2cs.EnumEmitter** _Dest, uint _Count, pb2cs.EnumEmitter** _Val)
    {
        while (_Count > 0u)
        {
            *_Dest = *_Val;
            _Count = _Count - 1u;
            _Dest = _Dest + 1;
        }
    }

    internal static unsafe void FillInterfaceEmitters(pb2cs.InterfaceEmitter** _Dest, uint _Count, pb2cs.InterfaceEmitter** _Val)
    {
        while (_Count > 0u)
        {
            *_Dest = *_Val;
            _Count = _Count - 1u;
            _Dest = _Dest + 1;
        }
    }

    /// <summary>
    /// Copies two 32-bit words, at offsets 0 and 4, from _Src into _Pdest, but only when the
    /// destination is not null.
    /// </summary>
    internal static unsafe void ConstructPair(std.adj* _Alval, std.aby* _Pdest, std.aby* _Src)
    {
        if (_Pdest != null)
        {
            *(int*)_Pdest = *(int*)_Src;
            *(int*)((byte*)_Pdest + 4) = *(int*)((byte*)_Src + 4);
        }
    }

    /// <summary>
    /// Returns the nonscalar tag for std.qz iterator sources.
    /// </summary>
    internal static unsafe std._Nonscalar_ptr_iterator_tag NonscalarTagGroupIterator(std.qz* a, psc.ast.AstGroup*** b)
    {
        return default(std._Nonscalar_ptr_iterator_tag);
    }

    /// <summary>
    /// Overload that takes the scalar tag and does the same bulk memmove copy; the allocator is
    /// ignored.
    /// </summary>
    internal static unsafe psc.ast.AstGroup** UninitializedCopyGroups(psc.ast.AstGroup** _First, psc.ast.AstGroup** _Last, psc.ast.AstGroup** _Dest, std.rk* unnamed003, std._Scalar_ptr_iterator_tag unnamed004)
    {
        uint count = (uint)((_Last - _First) * sizeof(psc.ast.AstGroup*));
        return (psc.ast.AstGroup**)((byte*)memmove(_Dest, _First, count) + count);
    }

    /// <summary>
    /// Forwards directly to xvv with the same three arguments.
    /// </summary>
    internal static unsafe void ConstructWString(std.adp* _Alval, std.acy* _Pdest, std.acy* _Src)
    {
        xvv(_Alval, _Pdest, _Src);
    }

    /// <summary>
    /// Fills _Count bytes with the value at _Val, one at a time; a count of zero leaves _Dest
    /// untouched.
    /// </summary>
    internal static unsafe void FillChars(sbyte* _Dest, uint _Count, sbyte* _Val)
    {
        while (_Count > 0u)
        {
            *_Dest = *_Val;
            _Count = _Count - 1u;
            _Dest = _Dest + 1;
        }
    }

    /// <summary>
    /// Fills _Count wide characters with *_Val; the destination must hold _Count chars.
    /// </summary>
    internal static unsafe void FillWChars(char* _Dest, uint _Count, char* _Val)
    {
        while (_Count > 0u)
        {
            *_Dest = *_Val;
            _Count = _Count - 1u;
            _Dest = _Dest + 1;
        }
    }

    internal static unsafe psc.ast.AstVarDecl** NullVarDeclPtr(psc.ast.AstVarDecl** a)
    {
        return null;
    }

    /// <summary>
    /// Overload whose extra allocator, pointer and tag arguments are ignored; it copies with
    /// memmove like the shorter form.
    /// </summary>
    internal static unsafe psc.ast.AstVarDecl** UninitializedCopyVarDecls(psc.ast.AstVarDecl** _First, psc.ast.AstVarDecl** _Last, psc.ast.AstVarDecl** _Dest, std.ia* unnamed003, psc.ast.AstVarDecl** unnamed004, std._Scalar_ptr_iterator_tag unnamed005)
    {
        uint count = (uint)((_Last - _First) * sizeof(psc.ast.AstVarDecl*));
        return (psc.ast.AstVarDecl**)((byte*)memmove(_Dest, _First, count) + count);
    }

    internal static unsafe pb2cs.EnumEmitter** UninitializedCopyEnumEmitters(pb2cs.EnumEmitter** _First, pb2cs.EnumEmitter** _Last, pb2cs.EnumEmitter** _Dest, std.adb* unnamed003, pb2cs.EnumEmitter** unnamed004, std._Scalar_ptr_iterator_tag unnamed005)
    {
        uint count = (uint)((_Last - _First) * sizeof(pb2cs.EnumEmitter*));
        return (pb2cs.EnumEmitter**)((byte*)memmove(_Dest, _First, count) + count);
    }

    internal static unsafe pb2cs.InterfaceEmitter** UninitializedCopyInterfaceEmitters(pb2cs.InterfaceEmitter** _First, pb2cs.InterfaceEmitter** _Last, pb2cs.InterfaceEmitter** _Dest, std.ade* unnamed003, pb2cs.InterfaceEmitter** unnamed004, std._Scalar_ptr_iterator_tag unnamed005)
    {
        uint count = (uint)((_Last - _First) * sizeof(pb2cs.InterfaceEmitter*));
        return (pb2cs.InterfaceEmitter**)((byte*)memmove(_Dest, _First, count) + count);
    }

    internal static unsafe sbyte* UninitializedCopyChars(sbyte* _First, sbyte* _Last, sbyte* _Dest, std.hw* unnamed003, sbyte* unnamed004, std._Scalar_ptr_iterator_tag unnamed005)
    {
        uint count = (uint)(_Last - _First);
        return (sbyte*)((byte*)memmove(_Dest, _First, count) + count);
    }

    internal static unsafe char* UninitializedCopyWChars(char* _First, char* _Last, char* _Dest, std.hy* unnamed003, char* unnamed004, std._Scalar_ptr_iterator_tag unnamed005)
    {
        uint count = (uint)((_Last - _First) * sizeof(char));
        return (char*)((byte*)memmove(_Dest, _First, count) + count);
    }

    internal static unsafe std.abj* SelectEnumEmitterAllocator(std.abj* _Arg)
    {
        return _Arg;
    }

    internal static unsafe std.acx* SelectGroupAllocator(std.acx* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Copies the two 32-bit words of _Val into _Ptr when _Ptr is not null.
    /// </summary>
    internal static unsafe void ConstructPairInPlace(std.adj* a, std.aby* _Ptr, std.aby* _Val)
    {
        if (_Ptr != null)
        {
            *(int*)_Ptr = *(int*)_Val;
            *(int*)((byte*)_Ptr + 4) = *(int*)((byte*)_Val + 4);
        }
    }

    internal static unsafe void DestroyGroupPtr(std.rk* _Alval, psc.ast.AstGroup** _Pdest)
    {
    }

    /// <summary>
    /// Overwrites both 32-bit words of a with those of _Right and returns a, so assignments can be
    /// chained.
    /// </summary>
    internal static unsafe std.aby* AssignPair(std.aby* a, std.aby* _Right)
    {
        *(int*)a = *(int*)_Right;
        *(int*)((byte*)a + 4) = *(int*)((byte*)_Right + 4);
        return a;
    }

    internal static unsafe void DestroyGroupSlot(std.rk* a, psc.ast.AstGroup** _Ptr)
    {
    }

    /// <summary>
    /// Builds a two-field record with the class declaration pointer at offset 0 and the emitter
    /// pointer at offset 4, then returns it.
    /// </summary>
    internal static unsafe std.aea* ConstructClassEmitterPair(std.aea* a, psc.ast.AstClassDecl** _Val1, pb2cs.ClassEmitter** _Val2)
    {
        *(psc.ast.AstClassDecl**)a = *_Val1;
        *(pb2cs.ClassEmitter**)((byte*)a + 4) = *_Val2;
        return a;
    }

    internal static unsafe psc.ast.AstClassDecl** ForwardClassDecl(psc.ast.AstClassDecl** _Arg)
    {
        return _Arg;
    }

    internal static unsafe pb2cs.ClassEmitter** ForwardClassEmitter(pb2cs.ClassEmitter** _Arg)
    {
        return _Arg;
    }

    internal static unsafe void ReleaseGroupPtr(psc.ast.AstGroup** _Ptr)
    {
    }

    internal static unsafe psc.ast.AstClassDecl** UncheckedClassDecl(psc.ast.AstClassDecl** _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Stores aetj's result in the locale's first word, then passes aeou's facet pointer to aemr,
    /// and returns the locale.
    /// </summary>
    internal static unsafe std.locale* ConstructLocale(std.locale* a)
    {
        *(int*)a = (int)aetj();
        aemr((std.locale.facet*)aeou());
        return a;
    }

    /// <summary>
    /// Returns false without touching result, so every group load reports failure.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ImporterLoadGroups(psc.IImporter* a, psc.LoadGroupResult* result)
    {
        return false;
    }

    /// <summary>
    /// Returns false for any name.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ImporterHasLibrary(psc.IImporter* a, std.et* name)
    {
        return false;
    }

    /// <summary>
    /// Does nothing with the name it is given.
    /// </summary>
    internal static unsafe void ImporterSetLibrary(psc.IImporter* a, std.et* pblName)
    {
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ImporterLoadTarget(psc.IImporter* a, std.et* pbt, psc.LoadGroupResult* result)
    {
        return false;
    }

    /// <summary>
    /// Returns null for any file and group name.
    /// </summary>
    internal static unsafe psc.ast.AstGroup* ImporterLoadGroup(psc.IImporter* a, std.et* pblFileName, std.et* groupName)
    {
        return null;
    }

    /// <summary>
    /// Wraps the Win32 GetCurrentDirectoryW call. On success it returns the number of characters
    /// written, excluding the terminator. If the buffer is too small it returns the size needed
    /// including the terminator, and it returns 0 on failure.
    /// </summary>
    internal static unsafe uint GetCurrentDirectory(uint nBufferLength, char* lpBuffer)
    {
        return GetCurrentDirectoryW(nBufferLength, lpBuffer);
    }

    /// <summary>
    /// Returns the address of the field 72 bytes into the entries object; nothing is copied.
    /// </summary>
    internal static unsafe std.ez* PblEntriesMap(pb2cs.PBLEntries* a)
    {
        return (std.ez*)((byte*)a + 72);
    }

    /// <summary>
    /// Puts the string at the start of the exception into an empty inline state (capacity 7, length
    /// 0, zero terminator) before szg runs. This way szg receives a valid empty destination rather
    /// than leftover memory. The message is passed with 0 and uint.MaxValue as the extra arguments.
    /// </summary>
    internal static unsafe pb2cs.PBNetModuleReflectionException* ConstructReflectionException(pb2cs.PBNetModuleReflectionException* a, std.et* msg)
    {
        *(int*)((byte*)a + 20) = 7;
        *(int*)((byte*)a + 16) = 0;
        *(short*)a = 0;
        szg((std.et*)a, msg, 0u, uint.MaxValue);
        return a;
    }

    internal static unsafe void DestroyGenericCategory(std.aff* a)
    {
        xzj((std.afk*)a);
    }

    internal static unsafe void DestroyIostreamCategory(std.afg* a)
    {
        xyt((std.afh*)a);
    }

    /// <summary>
    /// Ignores null entries. Otherwise abez runs on the object before its memory is deleted, so the
    /// order is teardown first, then free.
    /// </summary>
    internal static unsafe void DestroyPblEntries(pb2cs.DestroyPBLEntries* a, pb2cs.PBLEntries* e)
    {
        if (e != null)
        {
            abez(e);
            delete((void*)e);
        }
    }

    /// <summary>
    /// Runs abez on the object, then frees it only when bit 0 of flags is set; returns the pointer
    /// either way.
    /// </summary>
    internal static unsafe void* DeletePblEntries(pb2cs.PBLEntries* a, uint flags)
    {
        abez(a);
        if ((flags & 1u) != 0u)
        {
            delete((void*)a);
        }
        return (void*)a;
    }

    /// <summary>
    /// Converts Unix seconds into a FILETIME. It adds the fixed offset in seconds between the two
    /// epochs and multiplies by ten million to get 100-nanosecond ticks, then writes the low 32
    /// bits at offset 0 and the high 32 bits at offset 4. Example: t = 0 gives 116444736000000000
    /// ticks. t is narrowed to int before the offset is added, so only its low 32 bits take part.
    /// </summary>
    internal static unsafe void UnixTimeToFileTime(long t, _FILETIME* pft)
    {
        long ticks = ((int)t + 11644473600L) * 10000000L;
        *(int*)pft = (int)ticks;
        *(int*)((byte*)pft + 4) = (int)(ticks >> 32);
    }

    /// <summary>
    /// Returns the address of the string field 92 bytes into the importer.
    /// </summary>
    internal static unsafe std.et* ImporterStringAt92(pb2cs.DotNetImporter* a)
    {
        return (std.et*)((byte*)a + 92);
    }

    internal static unsafe std.et* ImporterStringAt120(pb2cs.DotNetImporter* a)
    {
        return (std.et*)((byte*)a + 120);
    }

    /// <summary>
    /// Returns the address of the map field 340 bytes into the importer.
    /// </summary>
    internal static unsafe std.ez* ImporterMapAt340(pb2cs.DotNetImporter* a)
    {
        return (std.ez*)((byte*)a + 340);
    }

    internal static unsafe std.ez* ImporterMapAt292(pb2cs.DotNetImporter* a)
    {
        return (std.ez*)((byte*)a + 292);
    }

    internal static unsafe std.ez* ImporterMapAt324(pb2cs.DotNetImporter* a)
    {
        return (std.ez*)((byte*)a + 324);
    }

    /// <summary>
    /// Releases the message string at the start of the exception the same way TidyWString does: the
    /// heap buffer is freed when capacity is 8 or more, then the string is reset to capacity 7,
    /// length 0 and a zero terminator. The exception object itself is not freed.
    /// </summary>
    internal static unsafe void DestroyReflectionException(pb2cs.PBNetModuleReflectionException* a)
    {
        uint* capacity = (uint*)((byte*)a + 20);
        if (8u <= *capacity)
        {
            delete(*(void**)a);
        }
        *capacity = 7;
        *(int*)((byte*)a + 16) = 0;
        *(short*)a = 0;
    }

    /// <summary>
    /// Initialises a's string fields to empty first, then copies b's message into a through szg.
    /// </summary>
    internal static unsafe pb2cs.PBNetModuleReflectionException* CopyReflectionException(pb2cs.PBNetModuleReflectionException* a, pb2cs.PBNetModuleReflectionException* b)
    {
        *(int*)((byte*)a + 20) = 7;
        *(int*)((byte*)a + 16) = 0;
        *(short*)a = 0;
        szg((std.et*)a, (std.et*)b, 0u, uint.MaxValue);
        return a;
    }

    /// <summary>
    /// Returns true when the byte at offset 424 of the importer is zero, and false for any nonzero
    /// value.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ImporterFlagClear(pb2cs.DotNetImporter* a)
    {
        return *((byte*)a + 424) == 0;
    }

    internal static unsafe std.et* ImporterStringAt64(pb2cs.DotNetImporter* a)
    {
        return (std.et*)((byte*)a + 64);
    }

    internal static unsafe std.et* ImporterStringAt176(pb2cs.DotNetImporter* a)
    {
        return (std.et*)((byte*)a + 176);
    }

    /// <summary>
    /// Builds an end iterator by copying the word at offset 4 of the tree into b.
    /// </summary>
    internal static unsafe std.afb* TreeEnd(std.hq* a, std.afb* b)
    {
        *(int*)b = *(int*)((byte*)a + 4);
        return b;
    }

    /// <summary>
    /// Calls xyx with a, b and the value, passing false as the final flag, then returns b.
    /// </summary>
    internal static unsafe std.afi* TreeInsert(std.hq* a, std.afi* b, std.et* _Val)
    {
        xyx(a, b, _Val, false);
        return b;
    }

    /// <summary>
    /// Zeroes the three pointer words (begin at 0, last at 4, end at 8), which gives an empty
    /// vector with no storage.
    /// </summary>
    internal static unsafe std.afj* ConstructPblEntriesVector(std.afj* a)
    {
        *(int*)a = 0;
        *(int*)((byte*)a + 4) = 0;
        *(int*)((byte*)a + 8) = 0;
        return a;
    }

    /// <summary>
    /// When storage exists, calls aemq on the container and then frees the buffer held in the first
    /// word. In every case the three words end up zero, so a second call finds no storage and only
    /// rewrites zeros.
    /// </summary>
    internal static unsafe void TidyPblEntriesVector(std.afj* a)
    {
        if (*(int*)a != 0)
        {
            aemq((std._Container_base0*)a);
            delete(*(void**)a);
        }
        *(int*)a = 0;
        *(int*)((byte*)a + 4) = 0;
        *(int*)((byte*)a + 8) = 0;
    }

    /// <summary>
    /// Copies the begin word into iterator b.
    /// </summary>
    internal static unsafe std.aew* PblEntriesBegin(std.afj* a, std.aew* b)
    {
        *(int*)b = *(int*)a;
        return b;
    }

    /// <summary>
    /// Copies the last word at offset 4 into iterator b, marking one past the final element.
    /// </summary>
    internal static unsafe std.aew* PblEntriesEnd(std.afj* a, std.aew* b)
    {
        *(int*)b = *(int*)((byte*)a + 4);
        return b;
    }

    /// <summary>
    /// Indexes from the begin pointer without a bounds check, so _Pos must be below the element
    /// count; position 2 returns begin + 2.
    /// </summary>
    internal static unsafe pb2cs.PBLEntries** PblEntriesAt(std.afj* a, uint _Pos)
    {
        return *(pb2cs.PBLEntries***)a + _Pos;
    }

    /// <summary>
    /// Appends one entry pointer. The vector's begin, last and end pointers sit at offsets 0, 4 and
    /// 8. When last equals end there is no spare slot, so yag is asked for room for one more
    /// element before the write.
    /// </summary>
    internal static unsafe void PushBackPblEntries(std.afj* a, pb2cs.PBLEntries** _Val)
    {
        pb2cs.PBLEntries** last = *(pb2cs.PBLEntries***)((byte*)a + 4);
        // _Val may point into this vector's own storage; that case is found by comparing it
        // against the [begin, last) range.
        bool inside = _Val < last && *(pb2cs.PBLEntries***)a <= _Val;
        if (inside)
        {
            // The position is saved as an index so that, if yag replaces the buffer, the source is
            // re-derived from the current begin pointer instead of the stale _Val. Example: _Val
            // at begin + 3 gives index 3 and is read back as newBegin + 3.
            long index = _Val - *(pb2cs.PBLEntries***)a;
            if (last == *(pb2cs.PBLEntries***)((byte*)a + 8))
            {
                yag(a, 1u);
            }
            pb2cs.PBLEntries** source = *(pb2cs.PBLEntries***)a + index;
            pb2cs.PBLEntries** slot = *(pb2cs.PBLEntries***)((byte*)a + 4);
            // Writes the slot only when it is not null; in both branches the last pointer then
            // moves forward by one element.
            if (slot != null)
            {
                *slot = *source;
            }
            *(pb2cs.PBLEntries***)((byte*)a + 4) = *(pb2cs.PBLEntries***)((byte*)a + 4) + 1;
        }
        else
        {
            if (last == *(pb2cs.PBLEntries***)((byte*)a + 8))
            {
                yag(a, 1u);
            }
            pb2cs.PBLEntries** slot = *(pb2cs.PBLEntries***)((byte*)a + 4);
            if (slot != null)
            {
                *slot = *_Val;
            }
            *(pb2cs.PBLEntries***)((byte*)a + 4) = *(pb2cs.PBLEntries***)((byte*)a + 4) + 1;
        }
    }

    /// <summary>
    /// Returns the slot address held in the iterator's first word.
    /// </summary>
    internal static unsafe pb2cs.PBLEntries** PblEntriesIteratorValue(std.aew* a)
    {
        return *(pb2cs.PBLEntries***)a;
    }

    internal static unsafe std.aew* IncrementPblEntriesIterator(std.aew* a)
    {
        *(pb2cs.PBLEntries***)a = *(pb2cs.PBLEntries***)a + 1;
        return a;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool PblEntriesIteratorsDiffer(std.aez* a, std.aez* _Right)
    {
        return *(void**)a != *(void**)_Right;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool TreeIteratorsDiffer(std.afb* a, std.afb* _Right)
    {
        return *(void**)a != *(void**)_Right;
    }

    /// <summary>
    /// Reads the owned GroupMetaBinary pointer; when it is not null, aete runs on it before its
    /// memory is deleted. The holder's stored pointer is left as it was.
    /// </summary>
    internal static unsafe void DestroyGroupMetaBinaryPtr(std.afl* a)
    {
        GroupMetaBinary* binary = *(GroupMetaBinary**)a;
        if (binary != null)
        {
            aete(binary);
            delete((void*)binary);
        }
    }

    internal static unsafe GroupMetaBinary* GetGroupMetaBinary(std.afl* a)
    {
        return *(GroupMetaBinary**)a;
    }

    /// <summary>
    /// Runs aete on the object, then frees it only when bit 0 of flags is set; returns the pointer
    /// in both cases.
    /// </summary>
    internal static unsafe void* DeleteGroupMetaBinary(GroupMetaBinary* a, uint flags)
    {
        aete(a);
        if ((flags & 1u) != 0u)
        {
            delete((void*)a);
        }
        return (void*)a;
    }

    /// <summary>
    /// Frees the block pointed to by the word at offset 4; nothing else in the object changes.
    /// </summary>
    internal static unsafe void DestroyErrorCategoryBuffer(std.afo* a)
    {
        delete(*(void**)((byte*)a + 4));
    }

    /// <summary>
    /// Stores ybk's result for _Keyval as the node word of iterator b and returns b.
    /// </summary>
    internal static unsafe std.afb* TreeFind(std.hq* a, std.afb* b, std.et* _Keyval)
    {
        *(int*)b = (int)ybk(a, _Keyval);
        return b;
    }
}
