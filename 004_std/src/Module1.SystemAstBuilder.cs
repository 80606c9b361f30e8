/*
 * Feeds slices of flat definition tables into AST builders and supplies the low-level container,
 * pointer-holder, iterator and string helpers that builder code relies on. The builder loops
 * (abju, abjv, abjw, abjz, abka, abkb, abkd) each read a count and a first index from a definition
 * record, step through that many fixed-size table entries from a base stored in the Tables block,
 * and hand each entry to abjx, abkc or abke. The vector helpers share one layout: first element
 * pointer at offset 0, one-past-last at 4, end of storage at 8 and allocator at 12, with 28-byte
 * ArrayBounds.Bounds elements or 8-byte boost.ex elements. Growth goes through abmc or abmj,
 * construction in place through tfs with cleanup on failure, and teardown through abor or abik.
 */
using System.Runtime.InteropServices;

internal unsafe partial class Module1
{
    /// <summary>
    /// Passes each class entry in the range described by def (count at offset 32, first index at
    /// offset 36) to abjx with the flag true; each entry is 24 bytes past the base value at
    /// tables+56, so first index 5 and index 2 give 7*24 = 168 added to that base. A count of zero
    /// makes no calls.
    /// </summary>
    internal static void abju(pb2cs.SystemAstBuilder* builder, pb2cs.SystemAstBuilder.Tables* tables, psc.ast.AstClassDecl* classDecl, pb2cs.ClassDef* def)
    {
        for (int index = 0; index < *(int*)((byte*)def + 32); index++)
        {
            abjx(builder, classDecl, (index + *(int*)((byte*)def + 36)) * 24 + *(int*)((byte*)tables + 56), true);
        }
    }

    /// <summary>
    /// Walks the same 24-byte table as abju, but takes its range from offsets 64 and 68 of def and
    /// passes false, so the two ranges of one ClassDef reach abjx with different flags.
    /// </summary>
    internal static void abjv(pb2cs.SystemAstBuilder* builder, pb2cs.SystemAstBuilder.Tables* tables, psc.ast.AstClassDecl* classDecl, pb2cs.ClassDef* def)
    {
        for (int index = 0; index < *(int*)((byte*)def + 64); index++)
        {
            abjx(builder, classDecl, (index + *(int*)((byte*)def + 68)) * 24 + *(int*)((byte*)tables + 56), false);
        }
    }

    /// <summary>
    /// Interface counterpart of abju: count at offset 20 and first index at offset 24 of def,
    /// 24-byte entries from the base at tables+64, and no flag argument.
    /// </summary>
    internal static void abjw(pb2cs.SystemAstBuilder* builder, pb2cs.SystemAstBuilder.Tables* tables, psc.ast.AstInterfaceDecl* interfaceDecl, pb2cs.InterfaceDef* def)
    {
        for (int index = 0; index < *(int*)((byte*)def + 20); index++)
        {
            abjx(builder, interfaceDecl, (index + *(int*)((byte*)def + 24)) * 24 + *(int*)((byte*)tables + 64));
        }
    }

    /// <summary>
    /// Resets the analyzer's leading string-like buffer to empty: the heap block at offset 0 is
    /// freed only when the stored capacity is 8 or more, since smaller capacities are held without
    /// a separate block. Afterwards capacity is 7, length is 0 and the first character is zero, so
    /// calling it twice frees nothing the second time.
    /// </summary>
    internal static void abjy(pb2cs.PrototypeAnalyzer* analyzer)
    {
        int* capacity = (int*)((byte*)analyzer + 20);
        if (8u <= (uint)*capacity)
        {
            delete(*(void**)analyzer);
        }
        *capacity = 7;
        *(int*)((byte*)analyzer + 16) = 0;
        *(short*)analyzer = 0;
    }

    /// <summary>
    /// Hands each entry of a class range (count at offset 40, first index at 44) to abkc with true;
    /// entries here are 32 bytes wide from the base at tables+72, which abkb also walks with a
    /// different range.
    /// </summary>
    internal static void abjz(pb2cs.SystemAstBuilder* builder, pb2cs.SystemAstBuilder.Tables* tables, psc.ast.AstClassDecl* classDecl, pb2cs.ClassDef* def)
    {
        for (int index = 0; index < *(int*)((byte*)def + 40); index++)
        {
            abkc(builder, tables, classDecl, (index + *(int*)((byte*)def + 44)) * 32 + *(int*)((byte*)tables + 72), true);
        }
    }

    /// <summary>
    /// Interface counterpart of abjz, using a 28-byte stride from the base at tables+80 and the
    /// range at offsets 28 and 32 of def.
    /// </summary>
    internal static void abka(pb2cs.SystemAstBuilder* builder, pb2cs.SystemAstBuilder.Tables* tables, psc.ast.AstInterfaceDecl* interfaceDecl, pb2cs.InterfaceDef* def)
    {
        for (int index = 0; index < *(int*)((byte*)def + 28); index++)
        {
            abkc(builder, tables, interfaceDecl, (index + *(int*)((byte*)def + 32)) * 28 + *(int*)((byte*)tables + 80));
        }
    }

    /// <summary>
    /// Second class range over the same 32-byte table as abjz, read from offsets 72 and 76, passed
    /// to abkc with false.
    /// </summary>
    internal static void abkb(pb2cs.SystemAstBuilder* builder, pb2cs.SystemAstBuilder.Tables* tables, psc.ast.AstClassDecl* classDecl, pb2cs.ClassDef* def)
    {
        for (int index = 0; index < *(int*)((byte*)def + 72); index++)
        {
            abkc(builder, tables, classDecl, (index + *(int*)((byte*)def + 76)) * 32 + *(int*)((byte*)tables + 72), false);
        }
    }

    /// <summary>
    /// Gives abke each 16-byte parameter-like entry of a MethodDef range (count at offset 20, first
    /// index at 24) from the base at tables+88.
    /// </summary>
    internal static void abkd(pb2cs.SystemAstBuilder* builder, pb2cs.SystemAstBuilder.Tables* tables, psc.ast.AstPrototype* proto, pb2cs.MethodDef* mdef)
    {
        for (int index = 0; index < *(int*)((byte*)mdef + 20); index++)
        {
            abke(builder, proto, (index + *(int*)((byte*)mdef + 24)) * 16 + *(int*)((byte*)tables + 88));
        }
    }

    /// <summary>
    /// IMethodDef overload of abkd: identical stride, but the range sits at offsets 16 and 20 and
    /// the base at tables+96.
    /// </summary>
    internal static void abkd(pb2cs.SystemAstBuilder* builder, pb2cs.SystemAstBuilder.Tables* tables, psc.ast.AstPrototype* proto, pb2cs.IMethodDef* mdef)
    {
        for (int index = 0; index < *(int*)((byte*)mdef + 16); index++)
        {
            abke(builder, proto, (index + *(int*)((byte*)mdef + 20)) * 16 + *(int*)((byte*)tables + 96));
        }
    }

    /// <summary>
    /// Copies the container's first pointer into result, giving a begin iterator; abkj gives the
    /// matching end from offset 4.
    /// </summary>
    internal static std.ark* abki(std.arj* container, std.ark* result)
    {
        *(void**)result = *(void**)container;
        return result;
    }

    internal static std.ark* abkj(std.arj* container, std.ark* result)
    {
        *(void**)result = *(void**)((byte*)container + 4);
        return result;
    }

    /// <summary>
    /// Zeroes both 4-byte words of the pair, leaving it with no object and no counter.
    /// </summary>
    internal static boost.ew* tfy(boost.ew* pointer)
    {
        *(int*)pointer = 0;
        *(int*)((byte*)pointer + 4) = 0;
        return pointer;
    }

    /// <summary>
    /// Appends a copy of *_Val at the end of the vector. If _Val points into the vector's own
    /// elements, its index is taken first, because abln may move the buffer; the source is then
    /// recomputed from the new buffer. For example, _Val at first+56 gives index 2 and the copy
    /// comes from new first+56.
    /// </summary>
    internal static void abkl(std.gx* vector, psc.ast.ArrayBounds.Bounds* _Val)
    {
        byte* last = *(byte**)((byte*)vector + 4);
        psc.ast.ArrayBounds.Bounds* source = _Val;
        // The range test uses [first, last), so a pointer at last or beyond counts as outside.
        if ((byte*)_Val < last && *(byte**)vector <= (byte*)_Val)
        {
            long index = ((byte*)_Val - *(byte**)vector) / 28;
            // Growth happens only when last has reached end of storage at offset 8; abln is asked
            // for room for one more element.
            if (last == *(byte**)((byte*)vector + 8))
            {
                abln(vector, 1u);
            }
            source = (psc.ast.ArrayBounds.Bounds*)(*(byte**)vector + index * 28);
        }
        else if (last == *(byte**)((byte*)vector + 8))
        {
            abln(vector, 1u);
        }
        // Reread after the possible growth, since abln may have replaced the pointer at offset 4.
        psc.ast.ArrayBounds.Bounds* slot = *(psc.ast.ArrayBounds.Bounds**)((byte*)vector + 4);
        if (slot != null)
        {
            // The flag marks whether tfs finished; if it throws, the finally block runs the delete
            // on the slot before the exception propagates, and the end pointer is not advanced.
            bool constructed = false;
            try
            {
                tfs(slot, source);
                constructed = true;
            }
            finally
            {
                if (!constructed)
                {
                    delete(slot, slot);
                }
            }
        }
        *(byte**)((byte*)vector + 4) += 28;
    }

    /// <summary>
    /// abko through ablh are four sets of single-pointer holders with the same shape: a store, two
    /// plain getters and a release that returns the pointer and leaves the holder null, so a later
    /// release returns null.
    /// </summary>
    internal static std.arl* abko(std.arl* holder, psc.ast.AstEventPrototype* _Ptr)
    {
        *(psc.ast.AstEventPrototype**)holder = _Ptr;
        return holder;
    }

    internal static psc.ast.AstEventPrototype* abkq(std.arl* holder)
    {
        return *(psc.ast.AstEventPrototype**)holder;
    }

    internal static psc.ast.AstEventPrototype* abkr(std.arl* holder)
    {
        return *(psc.ast.AstEventPrototype**)holder;
    }

    /// <summary>
    /// Release: the caller now owns the returned AstEventPrototype; the holder no longer refers to
    /// it.
    /// </summary>
    internal static psc.ast.AstEventPrototype* abks(std.arl* holder)
    {
        psc.ast.AstEventPrototype* released = *(psc.ast.AstEventPrototype**)holder;
        *(psc.ast.AstEventPrototype**)holder = null;
        return released;
    }

    internal static std.arm* abkt(std.arm* holder, psc.ast.AstVarDecl* _Ptr)
    {
        *(psc.ast.AstVarDecl**)holder = _Ptr;
        return holder;
    }

    internal static psc.ast.AstVarDecl* abkv(std.arm* holder)
    {
        return *(psc.ast.AstVarDecl**)holder;
    }

    internal static psc.ast.AstVarDecl* abkw(std.arm* holder)
    {
        return *(psc.ast.AstVarDecl**)holder;
    }

    /// <summary>
    /// Release for the AstVarDecl holder; same ownership rule as abks.
    /// </summary>
    internal static psc.ast.AstVarDecl* abkx(std.arm* holder)
    {
        psc.ast.AstVarDecl* released = *(psc.ast.AstVarDecl**)holder;
        *(psc.ast.AstVarDecl**)holder = null;
        return released;
    }

    internal static std.arn* abky(std.arn* holder, psc.ast.AstFunctionPrototype* _Ptr)
    {
        *(psc.ast.AstFunctionPrototype**)holder = _Ptr;
        return holder;
    }

    internal static psc.ast.AstFunctionPrototype* abla(std.arn* holder)
    {
        return *(psc.ast.AstFunctionPrototype**)holder;
    }

    internal static psc.ast.AstFunctionPrototype* ablb(std.arn* holder)
    {
        return *(psc.ast.AstFunctionPrototype**)holder;
    }

    /// <summary>
    /// Release for the AstFunctionPrototype holder; the holder is null afterwards.
    /// </summary>
    internal static psc.ast.AstFunctionPrototype* ablc(std.arn* holder)
    {
        psc.ast.AstFunctionPrototype* released = *(psc.ast.AstFunctionPrototype**)holder;
        *(psc.ast.AstFunctionPrototype**)holder = null;
        return released;
    }

    internal static std.aro* abld(std.aro* holder, psc.ast.AstEnumDecl* _Ptr)
    {
        *(psc.ast.AstEnumDecl**)holder = _Ptr;
        return holder;
    }

    internal static psc.ast.AstEnumDecl* ablf(std.aro* holder)
    {
        return *(psc.ast.AstEnumDecl**)holder;
    }

    internal static psc.ast.AstEnumDecl* ablg(std.aro* holder)
    {
        return *(psc.ast.AstEnumDecl**)holder;
    }

    /// <summary>
    /// Release for the AstEnumDecl holder; the holder is null afterwards.
    /// </summary>
    internal static psc.ast.AstEnumDecl* ablh(std.aro* holder)
    {
        psc.ast.AstEnumDecl* released = *(psc.ast.AstEnumDecl**)holder;
        *(psc.ast.AstEnumDecl**)holder = null;
        return released;
    }

    /// <summary>
    /// EnumField iterators are a bare element pointer; dereference returns it unchanged.
    /// </summary>
    internal static pb2cs.EnumField* abli(std.ark* iterator)
    {
        return *(pb2cs.EnumField**)iterator;
    }

    /// <summary>
    /// Advances by one EnumField, whose elements are 60 bytes wide; ablx does the same for the
    /// other iterator type.
    /// </summary>
    internal static std.ark* ablj(std.ark* iterator)
    {
        *(byte**)iterator += 60;
        return iterator;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool ablk(std.arp* iterator, std.arp* _Right)
    {
        return *(void**)iterator != *(void**)_Right;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool ablm(std.gx* vector, psc.ast.ArrayBounds.Bounds* _Ptr)
    {
        return (byte*)_Ptr < *(byte**)((byte*)vector + 4) && *(byte**)vector <= (byte*)_Ptr;
    }

    internal static void ablo(std.gx* vector, psc.ast.ArrayBounds.Bounds* first, psc.ast.ArrayBounds.Bounds* last)
    {
    }

    /// <summary>
    /// Begin and end iterators for the boost.ex vector, read from offsets 0 and 4.
    /// </summary>
    internal static std.jh* ablp(std.hc* vector, std.jh* result)
    {
        *(void**)result = *(void**)vector;
        return result;
    }

    internal static std.jh* ablq(std.hc* vector, std.jh* result)
    {
        *(void**)result = *(void**)((byte*)vector + 4);
        return result;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool abls(std.hc* vector, boost.ex* _Ptr)
    {
        return (byte*)_Ptr < *(byte**)((byte*)vector + 4) && *(byte**)vector <= (byte*)_Ptr;
    }

    internal static void ablu(std.hc* vector, boost.ex* first, boost.ex* last)
    {
    }

    internal static std.ark* ablv(std.ark* iterator, pb2cs.EnumField* _Parg, std._Container_base0* _Pvector)
    {
        *(pb2cs.EnumField**)iterator = _Parg;
        return iterator;
    }

    internal static pb2cs.EnumField* ablw(std.arp* iterator)
    {
        return *(pb2cs.EnumField**)iterator;
    }

    internal static std.arp* ablx(std.arp* iterator)
    {
        *(byte**)iterator += 60;
        return iterator;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool ably(std.arp* iterator, std.arp* _Right)
    {
        return *(void**)iterator == *(void**)_Right;
    }

    /// <summary>
    /// Capacity in elements: storage end minus first, divided by the 28-byte element size, so 280
    /// bytes of storage gives 10.
    /// </summary>
    internal static uint abma(std.gx* vector)
    {
        return (uint)((*(int*)((byte*)vector + 8) - *(int*)vector) / 28);
    }

    /// <summary>
    /// Fixed maximum element count for the Bounds vector; abmc and abmq use the same limit.
    /// </summary>
    internal static uint abmb(std.gx* vector)
    {
        return 153391689u;
    }

    /// <summary>
    /// New capacity for a request of _Count elements: grow by half the current capacity unless that
    /// would pass the fixed limit, then take the larger of that and _Count. Capacity 10 with _Count
    /// 11 gives 15; with _Count 20 it gives 20; capacity 0 gives _Count.
    /// </summary>
    internal static uint abmc(std.gx* vector, uint _Count)
    {
        uint capacity = (uint)((*(int*)((byte*)vector + 8) - *(int*)vector) / 28);
        uint half = capacity >> 1;
        // Comparing limit minus half against capacity checks the sum without computing it, so the
        // unsigned addition cannot wrap; past the limit grown becomes 0 and _Count wins.
        uint grown = 153391689u - half < capacity ? 0u : half + capacity;
        return grown < _Count ? _Count : grown;
    }

    /// <summary>
    /// Capacity of the boost.ex vector: storage bytes shifted right by 3, one element per 8 bytes.
    /// </summary>
    internal static uint abmf(std.hc* vector)
    {
        return (uint)(*(int*)((byte*)vector + 8) - *(int*)vector >> 3);
    }

    internal static uint abmh(std.hc* vector)
    {
        return 536870911u;
    }

    /// <summary>
    /// Runs abik on every 8-byte element in [_First, _Last); equal pointers do nothing.
    /// </summary>
    internal static void abmi(std.hc* vector, boost.ex* _First, boost.ex* _Last)
    {
        for (boost.ex* current = _First; current != _Last; current = (boost.ex*)((byte*)current + 8))
        {
            abik(current);
        }
    }

    /// <summary>
    /// Same growth rule as abmc with the 8-byte element limit; capacity 8 and _Count 9 give 12.
    /// </summary>
    internal static uint abmj(std.hc* vector, uint _Count)
    {
        uint capacity = (uint)(*(int*)((byte*)vector + 8) - *(int*)vector >> 3);
        uint half = capacity >> 1;
        uint grown = 536870911u - half < capacity ? 0u : half + capacity;
        return grown < _Count ? _Count : grown;
    }

    internal static std.arp* abml(std.arp* iterator, pb2cs.EnumField* _Parg, std._Container_base0* _Pvector)
    {
        *(pb2cs.EnumField**)iterator = _Parg;
        return iterator;
    }

    internal static void abmm(std.arp* iterator, std.arp* other)
    {
    }

    internal static std.jh* abmn(std.jh* iterator, boost.ex* _Parg, std._Container_base0* _Pvector)
    {
        *(boost.ex**)iterator = _Parg;
        return iterator;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool abmo(std.db* iterator, std.db* _Right)
    {
        return *(void**)iterator != *(void**)_Right;
    }

    /// <summary>
    /// Allocates room for _Count Bounds through abnk; abms does the same for boost.ex through abnl.
    /// </summary>
    internal static psc.ast.ArrayBounds.Bounds* abmp(std.il* allocator, uint _Count)
    {
        return abnk(_Count, null);
    }

    internal static uint abmq(std.il* allocator)
    {
        return 153391689u;
    }

    /// <summary>
    /// Frees the block; the element count is accepted but not used.
    /// </summary>
    internal static void abmr(std.kv* allocator, boost.ex* _Ptr, uint __unnamed001)
    {
        delete(_Ptr);
    }

    internal static boost.ex* abms(std.kv* allocator, uint _Count)
    {
        return abnl(_Count, null);
    }

    internal static uint abmt(std.kv* allocator)
    {
        return 536870911u;
    }

    internal static std.db* abmu(std.db* iterator, boost.ex* _Parg, std._Container_base0* _Pvector)
    {
        *(boost.ex**)iterator = _Parg;
        return iterator;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool abmv(std.db* iterator, std.db* _Right)
    {
        return *(void**)iterator == *(void**)_Right;
    }

    internal static void abmw(std.db* iterator, std.db* other)
    {
    }

    /// <summary>
    /// Moves the pointer out of source into result and nulls source, so only result still refers to
    /// the object afterwards.
    /// </summary>
    internal static std.ao* abmx(std.gh* source, std.ao* result)
    {
        *(void**)result = *(void**)source;
        *(void**)source = null;
        return result;
    }

    /// <summary>
    /// Forwards to afds with the same two arguments and returns its result.
    /// </summary>
    internal static std.er* abmz(std.er* _Istr, std.et* _Str)
    {
        return afds(_Istr, _Str);
    }

    /// <summary>
    /// Counts characters up to the first zero, then returns true only when tfa, comparing the whole
    /// of _Right (length at offset 16) with those characters, returns zero.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool tfc(char* _Left, std.et* _Right)
    {
        char* end = _Left;
        while (*end != '\0')
        {
            end++;
        }
        uint length = (uint)(end - _Left);
        return tfa(_Right, 0u, *(uint*)((byte*)_Right + 16), _Left, length) == 0;
    }

    internal static psc.ast.ArrayBounds.Bounds* abna(psc.ast.ArrayBounds.Bounds* _Val)
    {
        return _Val;
    }

    /// <summary>
    /// Copy-constructs *_Src into _Pdest through tfs when _Pdest is not null; on a throw the
    /// finally block deletes the slot and the exception continues. abnc, abnn, abns, abnx, abos and
    /// afdt repeat this exact body.
    /// </summary>
    internal static void abnb(std.il* _Alval, psc.ast.ArrayBounds.Bounds* _Pdest, psc.ast.ArrayBounds.Bounds* _Src)
    {
        if (_Pdest != null)
        {
            bool constructed = false;
            try
            {
                tfs(_Pdest, _Src);
                constructed = true;
            }
            finally
            {
                if (!constructed)
                {
                    delete(_Pdest, _Pdest);
                }
            }
        }
    }

    internal static void abnc(std.il* _Alval, psc.ast.ArrayBounds.Bounds* _Pdest, psc.ast.ArrayBounds.Bounds* _Src)
    {
        if (_Pdest != null)
        {
            bool constructed = false;
            try
            {
                tfs(_Pdest, _Src);
                constructed = true;
            }
            finally
            {
                if (!constructed)
                {
                    delete(_Pdest, _Pdest);
                }
            }
        }
    }

    internal static boost.ex* abnd(boost.ex* _Val)
    {
        return _Val;
    }

    internal static boost.ex* abne(boost.ex* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Runs abny on each destination/source pair, stepping both by 8 bytes, and returns the
    /// destination just past the last one written; an empty range returns _Dest.
    /// </summary>
    internal static boost.ex* abng(boost.ex* _First, boost.ex* _Last, boost.ex* _Dest)
    {
        boost.ex* destination = _Dest;
        for (boost.ex* current = _First; current != _Last; current = (boost.ex*)((byte*)current + 8))
        {
            abny(destination, current);
            destination = (boost.ex*)((byte*)destination + 8);
        }
        return destination;
    }

    /// <summary>
    /// Passes the vector's allocator at offset 12 along with the range and destination to abof.
    /// </summary>
    internal static psc.ast.ArrayBounds.Bounds* abnh(std.gx* vector, psc.ast.ArrayBounds.Bounds* _First, psc.ast.ArrayBounds.Bounds* _Last, psc.ast.ArrayBounds.Bounds* _Ptr)
    {
        std._Nonscalar_ptr_iterator_tag tag = default(std._Nonscalar_ptr_iterator_tag);
        return abof(_First, _Last, _Ptr, (std.il*)((byte*)vector + 12), null, tag);
    }

    /// <summary>
    /// boost.ex counterpart of abnh, calling aboh with the allocator at offset 12.
    /// </summary>
    internal static boost.ex* abni(std.hc* vector, boost.ex* _First, boost.ex* _Last, boost.ex* _Ptr)
    {
        std._Nonscalar_ptr_iterator_tag tag = default(std._Nonscalar_ptr_iterator_tag);
        return aboh(_First, _Last, _Ptr, (std.kv*)((byte*)vector + 12), null, tag);
    }

    /// <summary>
    /// Runs abik on every 8-byte element in [_First, _Last); the tag overload below does the same.
    /// </summary>
    internal static void abnj(boost.ex* _First, boost.ex* _Last, std.kv* _Al)
    {
        for (boost.ex* current = _First; current != _Last; current = (boost.ex*)((byte*)current + 8))
        {
            abik(current);
        }
    }

    internal static std.ao* abnm(std.ao* holder, psc.ast.AstName* _Right)
    {
        *(psc.ast.AstName**)holder = _Right;
        return holder;
    }

    internal static void abnn(std.il* allocator, psc.ast.ArrayBounds.Bounds* _Ptr, psc.ast.ArrayBounds.Bounds* _Val)
    {
        if (_Ptr != null)
        {
            bool constructed = false;
            try
            {
                tfs(_Ptr, _Val);
                constructed = true;
            }
            finally
            {
                if (!constructed)
                {
                    delete(_Ptr, _Ptr);
                }
            }
        }
    }

    internal static psc.ast.ArrayBounds.Bounds* abnr(psc.ast.ArrayBounds.Bounds* _Arg)
    {
        return _Arg;
    }

    internal static void abns(std.il* allocator, psc.ast.ArrayBounds.Bounds* _Ptr, psc.ast.ArrayBounds.Bounds* _Val)
    {
        if (_Ptr != null)
        {
            bool constructed = false;
            try
            {
                tfs(_Ptr, _Val);
                constructed = true;
            }
            finally
            {
                if (!constructed)
                {
                    delete(_Ptr, _Ptr);
                }
            }
        }
    }

    internal static psc.ast.ArrayBounds.Bounds* abnt(psc.ast.ArrayBounds.Bounds* _Arg)
    {
        return _Arg;
    }

    internal static std._Nonscalar_ptr_iterator_tag abnu(boost.ex* first, boost.ex* second)
    {
        return default(std._Nonscalar_ptr_iterator_tag);
    }

    /// <summary>
    /// Tag-taking overload with the same pairwise abny loop as the other abng.
    /// </summary>
    internal static boost.ex* abng(boost.ex* _First, boost.ex* _Last, boost.ex* _Dest, std._Nonscalar_ptr_iterator_tag __unnamed003)
    {
        while (_First != _Last)
        {
            abny(_Dest, _First);
            _Dest = (boost.ex*)((byte*)_Dest + 8);
            _First = (boost.ex*)((byte*)_First + 8);
        }
        return _Dest;
    }

    /// <summary>
    /// Supplies a default tag and forwards the range, destination and allocator to abof.
    /// </summary>
    internal static psc.ast.ArrayBounds.Bounds* abnv(psc.ast.ArrayBounds.Bounds* _First, psc.ast.ArrayBounds.Bounds* _Last, psc.ast.ArrayBounds.Bounds* _Dest, std.il* _Al)
    {
        std._Nonscalar_ptr_iterator_tag tag = default(std._Nonscalar_ptr_iterator_tag);
        return abof(_First, _Last, _Dest, _Al, null, tag);
    }

    /// <summary>
    /// Supplies a default tag and forwards to aboh, like abnw's Bounds twin abnv.
    /// </summary>
    internal static boost.ex* abnw(boost.ex* _First, boost.ex* _Last, boost.ex* _Dest, std.kv* _Al)
    {
        std._Nonscalar_ptr_iterator_tag tag = default(std._Nonscalar_ptr_iterator_tag);
        return aboh(_First, _Last, _Dest, _Al, null, tag);
    }

    internal static void abnj(boost.ex* _First, boost.ex* _Last, std.kv* _Al, std._Nonscalar_ptr_iterator_tag __unnamed003)
    {
        while (_First != _Last)
        {
            abik(_First);
            _First = (boost.ex*)((byte*)_First + 8);
        }
    }

    internal static void abnx(psc.ast.ArrayBounds.Bounds* _Ptr, psc.ast.ArrayBounds.Bounds* _Val)
    {
        if (_Ptr != null)
        {
            bool constructed = false;
            try
            {
                tfs(_Ptr, _Val);
                constructed = true;
            }
            finally
            {
                if (!constructed)
                {
                    delete(_Ptr, _Ptr);
                }
            }
        }
    }

    /// <summary>
    /// Swaps two 8-byte objects word by word: the ArrayBounds pointer at offset 0, then the counter
    /// pointer at offset 4. No counter is touched, so neither count changes.
    /// </summary>
    internal static void abnz(boost.ex* pointer, boost.ex* other)
    {
        psc.ast.ArrayBounds* target = *(psc.ast.ArrayBounds**)pointer;
        *(psc.ast.ArrayBounds**)pointer = *(psc.ast.ArrayBounds**)other;
        *(psc.ast.ArrayBounds**)other = target;
        boost.detail.sp_counted_base* counter = *(boost.detail.sp_counted_base**)((byte*)other + 4);
        *(boost.detail.sp_counted_base**)((byte*)other + 4) = *(boost.detail.sp_counted_base**)((byte*)pointer + 4);
        *(boost.detail.sp_counted_base**)((byte*)pointer + 4) = counter;
    }

    internal static boost.detail.sp_any_pointer* abob(boost.detail.sp_any_pointer* result, boost.ex* pointer)
    {
        return result;
    }

    internal static boost.detail.sp_any_pointer* aboc(boost.detail.sp_any_pointer* result, psc.ast.ArrayBounds* pointer)
    {
        return result;
    }

    internal static boost.ex* abod(boost.ex* _Arg)
    {
        return _Arg;
    }

    internal static psc.ast.ArrayBounds.Bounds* aboe(psc.ast.ArrayBounds.Bounds* bounds)
    {
        return null;
    }

    internal static boost.ex* abog(boost.ex* pointer)
    {
        return null;
    }

    /// <summary>
    /// Runs abik on the single element at _Pdest.
    /// </summary>
    internal static void aboi(std.kv* _Alval, boost.ex* _Pdest)
    {
        abik(_Pdest);
    }

    /// <summary>
    /// Swaps the two ArrayBounds pointers the arguments refer to.
    /// </summary>
    internal static void aboj(psc.ast.ArrayBounds** _Left, psc.ast.ArrayBounds** _Right)
    {
        psc.ast.ArrayBounds* left = *_Left;
        *_Left = *_Right;
        *_Right = left;
    }

    internal static void abok(std.kv* allocator, boost.ex* _Ptr)
    {
        abik(_Ptr);
    }

    /// <summary>
    /// Passes the ArrayBounds pointer stored at offset 12 of the counter to abor.
    /// </summary>
    internal static void abom(boost.detail.lk* counter)
    {
        abor(*(psc.ast.ArrayBounds**)((byte*)counter + 12));
    }

    internal static void* abon(boost.detail.lk* counter, type_info* info)
    {
        return null;
    }

    internal static void* aboo(boost.detail.lk* counter)
    {
        return null;
    }

    /// <summary>
    /// Destroys an ArrayBounds: a null x is ignored; if its element buffer exists, aemq runs, aaam
    /// receives [first, last) and the allocator at offset 12, and the buffer is freed. The three
    /// pointers are then zeroed before x itself is deleted.
    /// </summary>
    internal static void abor(psc.ast.ArrayBounds* x)
    {
        if (x != null)
        {
            if (*(void**)x != null)
            {
                aemq((std._Container_base0*)x);
                aaam(*(psc.ast.ArrayBounds.Bounds**)x, *(psc.ast.ArrayBounds.Bounds**)((byte*)x + 4), (std.il*)((byte*)x + 12));
                delete(*(void**)x);
            }
            *(int*)x = 0;
            *(int*)((byte*)x + 4) = 0;
            *(int*)((byte*)x + 8) = 0;
            delete(x);
        }
    }

    internal static void abos(std.il* _Alval, psc.ast.ArrayBounds.Bounds* _Pdest, psc.ast.ArrayBounds.Bounds* _Src)
    {
        if (_Pdest != null)
        {
            bool constructed = false;
            try
            {
                tfs(_Pdest, _Src);
                constructed = true;
            }
            finally
            {
                if (!constructed)
                {
                    delete(_Pdest, _Pdest);
                }
            }
        }
    }

    internal static psc.ast.ArrayBounds** abot(psc.ast.ArrayBounds** _Arg)
    {
        return _Arg;
    }

    internal static void abou(boost.ex* _Ptr)
    {
        abik(_Ptr);
    }

    /// <summary>
    /// Runs abik on the object, then deletes its memory only when bit 0 of flags is set; either way
    /// the original pointer is returned.
    /// </summary>
    internal static void* abov(boost.ex* pointer, uint flags)
    {
        abik(pointer);
        if ((flags & 1u) != 0u)
        {
            delete(pointer);
        }
        return pointer;
    }

    internal static void afdt(std.il* allocator, psc.ast.ArrayBounds.Bounds* _Ptr, psc.ast.ArrayBounds.Bounds* _Val)
    {
        if (_Ptr != null)
        {
            bool constructed = false;
            try
            {
                tfs(_Ptr, _Val);
                constructed = true;
            }
            finally
            {
                if (!constructed)
                {
                    delete(_Ptr, _Ptr);
                }
            }
        }
    }

    internal static psc.ast.ArrayBounds.Bounds* abow(psc.ast.ArrayBounds.Bounds* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// The array type's name string sits at offset 8; aboy writes to that same string through szg.
    /// </summary>
    internal static std.et* abox(psc.PSArrayType* arrayType)
    {
        return (std.et*)((byte*)arrayType + 8);
    }

    internal static void aboy(psc.PSArrayType* arrayType, std.et* tempTypeName)
    {
        // Passes position 0 and uint.MaxValue as the bounds, with the destination at offset 8, the
        // same field abox exposes.
        szg((std.et*)((byte*)arrayType + 8), tempTypeName, 0u, uint.MaxValue);
    }

    internal static void aboz()
    {
        // Registers abpa through _atexit_m.
        _atexit_m(&abpa);
    }

    /// <summary>
    /// Ordering test for two TypeMap values: true when tfa, comparing tm1's text with tm2's,
    /// returns a negative value.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool abpd(pb2cs.CompareTypeMap* comparer, pb2cs.TypeMap* tm1, pb2cs.TypeMap* tm2)
    {
        uint length = *(uint*)((byte*)tm2 + 16);
        // When the value at offset 20 of tm2 is 8 or more, the characters are behind the pointer
        // at offset 0; otherwise they are stored inline from offset 0.
        char* text = 8u <= *(uint*)((byte*)tm2 + 20) ? *(char**)tm2 : (char*)tm2;
        return tfa((std.et*)tm1, 0u, *(uint*)((byte*)tm1 + 16), text, length) < 0;
    }

    /// <summary>
    /// Finds a prototype's result PSType; returns null for a null proto or when no method type is
    /// found.
    /// </summary>
    internal static psc.PSType* abpl(psc.ast.AstPrototype* proto)
    {
        if (proto == null)
        {
            return null;
        }
        psc.PSMethodType* methodType;
        // Bit 32 of the byte at offset 452 chooses the pointer stored at offset 432; otherwise the
        // id at 232 is resolved through ufo, and id 0 means the method type stored inline at
        // offset 236.
        if ((*((byte*)proto + 452) & 32) != 0)
        {
            methodType = *(psc.PSMethodType**)((byte*)proto + 432);
        }
        else
        {
            uint typeId = *(uint*)((byte*)proto + 232);
            methodType = typeId != 0u ? ufo(typeId) : (psc.PSMethodType*)((byte*)proto + 236);
        }
        if (methodType == null)
        {
            return null;
        }
        // The PSType pointer is read from offset 92 of the method type.
        return *(psc.PSType**)((byte*)methodType + 92);
    }

    /// <summary>
    /// Casts the result of aemt to PSArrayType and calls the PSArrayType overload; abpo below works
    /// the same way.
    /// </summary>
    internal static std.et* abpn(psc.ast.AstVarDecl* ast)
    {
        return abpn((psc.PSArrayType*)aemt(ast));
    }

    internal static std.et* abpo(psc.ast.AstVarDecl* ast)
    {
        return abpo((psc.PSArrayType*)aemt(ast));
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool abps(psc.PSType* type)
    {
        return aeqg(aeos((psc.PSReferenceType*)type));
    }

    internal static std.asa* abqd(std.asc* list, std.asa* result)
    {
        *(void**)result = *(void**)list;
        return result;
    }

    /// <summary>
    /// Element count is stored at offset 4; abqh tests that same field for zero.
    /// </summary>
    internal static uint abqg(std.asc* list)
    {
        return *(uint*)((byte*)list + 4);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool abqh(std.asc* list)
    {
        return *(int*)((byte*)list + 4) == 0;
    }

    internal static std.asb* abqd(std.asc* list, std.asb* result)
    {
        *(void**)result = *(void**)list;
        return result;
    }

    /// <summary>
    /// Forwards the list to abra.
    /// </summary>
    internal static void abqp(std.asc* list)
    {
        abra(list);
    }

    /// <summary>
    /// Frees the block whose pointer is stored at offset 0 of the list.
    /// </summary>
    internal static void abqr(std.ash* list)
    {
        delete(*(void**)list);
    }

    internal static std.asi._Node** abqs(std.asi._Node* _Pnode)
    {
        return (std.asi._Node**)_Pnode;
    }

    /// <summary>
    /// The iterator holds only the node pointer; the list argument is not stored.
    /// </summary>
    internal static std.asa* abqt(std.asa* iterator, std.asi._Node* _Pnode, std.ash* _Plist)
    {
        *(std.asi._Node**)iterator = _Pnode;
        return iterator;
    }

    /// <summary>
    /// Returns the address 8 bytes past the node pointer the iterator holds, read as a string.
    /// </summary>
    internal static std.et* abqu(std.asa* iterator)
    {
        return (std.et*)(*(byte**)iterator + 8);
    }
}
