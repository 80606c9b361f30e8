/*
 * Provides raw-memory helpers for method argument records, where addresses are kept as 32-bit ints
 * at fixed byte offsets. Each ArgParam is a 168-byte block: its leading part is passed to znd as a
 * TypeInfo, and its word at 164 holds an AstFormalParameter pointer. A MethodArg keeps, from
 * offset 4, a three-word alq container of these blocks (start, end of elements, end of capacity),
 * which the alq, alu and alp routines build, move, size, index and step through. MethodEntry
 * embeds a MethodArg at offset 32, and its accessors forward to it. MethodWrapping routines choose
 * which processing calls run, and the last routines append one element to containers of 4-byte and
 * 76-byte entries.
 */
using pb2cs;
using psc;
using psc.ast;
using std;

internal unsafe partial class Module1
{
    /// <summary>
    /// Copies a return value by handing both blocks to znd as TypeInfo, so a RetVal is copied the
    /// same way as the leading part of an ArgParam.
    /// </summary>
    internal static void znu(MethodArg.RetVal* self, MethodArg.RetVal* @in)
    {
        znd((MethodArg.TypeInfo*)self, (MethodArg.TypeInfo*)@in);
    }

    internal static void afcq(MethodArg.RetVal* self, et* val)
    {
    }

    internal static void afcr(MethodArg.RetVal* self, et* val)
    {
    }

    internal static void afcs(MethodArg.RetVal* self, et* val)
    {
    }

    /// <summary>
    /// Assignment for a 168-byte ArgParam. The address check skips self-assignment, and the pointer
    /// at 164 is copied after znd has handled the TypeInfo part; the method returns self so calls
    /// can be chained.
    /// </summary>
    internal static MethodArg.ArgParam* zob(MethodArg.ArgParam* self, MethodArg.ArgParam* @in)
    {
        if (self != @in)
        {
            znd((MethodArg.TypeInfo*)self, (MethodArg.TypeInfo*)@in);
            *(int *)((byte*)self + 164) = *(int *)((byte*)@in + 164);
        }
        return self;
    }

    /// <summary>
    /// Same two-step copy as zob but with no self check, so it suits a block that is not yet in
    /// use.
    /// </summary>
    internal static void zoc(MethodArg.ArgParam* self, MethodArg.ArgParam* @in)
    {
        znd((MethodArg.TypeInfo*)self, (MethodArg.TypeInfo*)@in);
        *(int *)((byte*)self + 164) = *(int *)((byte*)@in + 164);
    }

    /// <summary>
    /// Reads the word at 164 back as the AstFormalParameter pointer; the setter below writes that
    /// same word.
    /// </summary>
    internal static AstFormalParameter* zod(MethodArg.ArgParam* self)
    {
        return (AstFormalParameter*)*(int *)((byte*)self + 164);
    }

    internal static void zod(MethodArg.ArgParam* self, AstFormalParameter* val)
    {
        *(int *)((byte*)self + 164) = (int)val;
    }

    /// <summary>
    /// The argument container starts 4 bytes into MethodArg, so its start word is at 4, its
    /// end-of-elements word at 8 and its capacity word at 12.
    /// </summary>
    internal static alq* zok(MethodArg* self)
    {
        return (alq*)((byte*)self + 4);
    }

    /// <summary>
    /// Indexes from the container's start word in 168-byte steps, with no bounds check; for example
    /// pos 2 gives start + 336.
    /// </summary>
    internal static MethodArg.ArgParam* zok(MethodArg* self, uint pos)
    {
        return (MethodArg.ArgParam*)((int)(pos * 168) + *(int *)((byte*)self + 4));
    }

    /// <summary>
    /// Element count is (end word at 8 minus start word at 4) / 168; with 504 bytes in use this
    /// gives 3.
    /// </summary>
    internal static uint zol(MethodArg* self)
    {
        return (uint)((*(int *)((byte*)self + 4 + 4) - *(int *)((byte*)self + 4)) / 168);
    }

    /// <summary>
    /// The return value block lies at offset 24, inside MethodArg, and is not a pointer read.
    /// </summary>
    internal static MethodArg.RetVal* zom(MethodArg* self)
    {
        return (MethodArg.RetVal*)((byte*)self + 24);
    }

    /// <summary>
    /// zon and zoo read the same first word, so both give the same PSMethodType pointer.
    /// </summary>
    internal static PSMethodType* zon(MethodArg* self)
    {
        return (PSMethodType*)*(int *)self;
    }

    internal static PSMethodType* zoo(MethodArg* self)
    {
        return (PSMethodType*)*(int *)self;
    }

    /// <summary>
    /// True when the int at offset 204 is nonzero; the two nested "== 0" tests cancel out.
    /// </summary>
    internal static bool zos(MethodArg* self)
    {
        return (byte)((*(int *)((byte*)self + 204) == 0 ? 1 : 0) == 0 ? 1 : 0) != 0
            ;
    }

    /// <summary>
    /// afcv and afcw pass name to szg with 0 and 0xFFFFFFFF for fields at offsets 188 and 216.
    /// </summary>
    internal static void afcv(MethodArg* self, et* name)
    {
        szg((et*)((byte*)self + 188), name, 0, 0xFFFFFFFF);
    }

    internal static void afcw(MethodArg* self, et* name)
    {
        szg((et*)((byte*)self + 216), name, 0, 0xFFFFFFFF);
    }

    /// <summary>
    /// Default construction sets all three words to 0, so size and capacity both read as 0.
    /// </summary>
    internal static alq* zox(alq* self)
    {
        *(int *)self = 0;
        *(int *)((byte*)self + 4) = 0;
        *(int *)((byte*)self + 8) = 0;
        return self;
    }

    /// <summary>
    /// The words are zeroed before zpf runs, so zpf starts from an empty container.
    /// </summary>
    internal static alq* zox(alq* self, uint _Count)
    {
        *(int *)self = 0;
        *(int *)((byte*)self + 4) = 0;
        *(int *)((byte*)self + 8) = 0;
        zpf(self, _Count);
        return self;
    }

    /// <summary>
    /// Move construction zeroes self before calling zpl, so zpl acts on an empty container. The
    /// three words are then taken from _Right, and _Right is set to all zeros so the buffer has a
    /// single owner.
    /// </summary>
    internal static alq* zox(alq* self, alq* _Right)
    {
        *(int *)self = 0;
        *(int *)((byte*)self + 4) = 0;
        *(int *)((byte*)self + 8) = 0;
        if (self != _Right)
        {
            zpl(self);
            aemz((_Container_base0*)self, (_Container_base0*)_Right);
            *(int *)self = *(int *)_Right;
            *(int *)((byte*)self + 4) = *(int *)((byte*)_Right + 4);
            *(int *)((byte*)self + 8) = *(int *)((byte*)_Right + 8);
            *(int *)_Right = 0;
            *(int *)((byte*)_Right + 4) = 0;
            *(int *)((byte*)_Right + 8) = 0;
        }
        return self;
    }

    /// <summary>
    /// Move assignment: zpl is applied to self's current contents before _Right's three words are
    /// taken over and _Right is emptied. Self-move is skipped, so a self-move leaves the container
    /// unchanged.
    /// </summary>
    internal static alq* zoy(alq* self, alq* _Right)
    {
        if (self != _Right)
        {
            zpl(self);
            aemz((_Container_base0*)self, (_Container_base0*)_Right);
            *(int *)self = *(int *)_Right;
            *(int *)((byte*)self + 4) = *(int *)((byte*)_Right + 4);
            *(int *)((byte*)self + 8) = *(int *)((byte*)_Right + 8);
            *(int *)_Right = 0;
            *(int *)((byte*)_Right + 4) = 0;
            *(int *)((byte*)_Right + 8) = 0;
        }
        return self;
    }

    /// <summary>
    /// Passes the container to zpl, the same call that move assignment makes on self before taking
    /// over _Right.
    /// </summary>
    internal static void zoz(alq* self)
    {
        zpl(self);
    }

    /// <summary>
    /// Size in elements: (word at 4 minus word at 0) / 168.
    /// </summary>
    internal static uint zpa(alq* self)
    {
        return (uint)((*(int *)((byte*)self + 4) - *(int *)self) / 168);
    }

    internal static MethodArg.ArgParam* zpb(alq* self, uint _Pos)
    {
        return (MethodArg.ArgParam*)((int)(_Pos * 168) + *(int *)self);
    }

    /// <summary>
    /// Same steps as zoy, but returns nothing.
    /// </summary>
    internal static void zpd(alq* self, alq* _Right)
    {
        if (self != _Right)
        {
            zpl(self);
            aemz((_Container_base0*)self, (_Container_base0*)_Right);
            *(int *)self = *(int *)_Right;
            *(int *)((byte*)self + 4) = *(int *)((byte*)_Right + 4);
            *(int *)((byte*)self + 8) = *(int *)((byte*)_Right + 8);
            *(int *)_Right = 0;
            *(int *)((byte*)_Right + 4) = 0;
            *(int *)((byte*)_Right + 8) = 0;
        }
    }

    /// <summary>
    /// Capacity in elements comes from the word at 8 rather than 4; for example 840 bytes reserved
    /// gives 5, even if fewer are in use.
    /// </summary>
    internal static uint zpe(alq* self)
    {
        return (uint)((*(int *)((byte*)self + 8) - *(int *)self) / 168);
    }

    /// <summary>
    /// True only when _Ptr lies in the half-open range [start, end of elements); unsigned compares
    /// keep high addresses ordered correctly.
    /// </summary>
    internal static bool zpj(alq* self, MethodArg.ArgParam* _Ptr)
    {
        int _Ptr_ =
            (uint)_Ptr < (uint)(*(int *)((byte*)self + 4)) &&
            (uint)(*(int *)self) <= (uint)_Ptr ? 1 : 0;
        return (byte)_Ptr_ != 0
            ;
    }

    internal static void zpm(alq* self, MethodArg.ArgParam* first, MethodArg.ArgParam* last)
    {
    }

    internal static alt* zpn(alt* self, alr* _Al)
    {
        *(int *)self = 0;
        *(int *)((byte*)self + 4) = 0;
        *(int *)((byte*)self + 8) = 0;
        return self;
    }

    internal static void zpo(alt* self)
    {
    }

    internal static alr* zpp(alr* self)
    {
        return self;
    }

    internal static alr* zpp(alr* self, alr* other)
    {
        return self;
    }

    /// <summary>
    /// The count is ignored, and the block is released with a single delete.
    /// </summary>
    internal static void zpq(alr* self, MethodArg.ArgParam* _Ptr, uint count)
    {
        delete((void *)_Ptr);
    }

    /// <summary>
    /// zps wraps the start word and zpt the end-of-elements word, which gives the begin and end
    /// positions for a walk with zqb.
    /// </summary>
    internal static alu* zps(alq* self, alu* result)
    {
        *(int *)result = *(int *)self;
        return result;
    }

    internal static alu* zpt(alq* self, alu* result)
    {
        *(int *)result = *(int *)((byte*)self + 4);
        return result;
    }

    /// <summary>
    /// Returns the same constant as zqf, and zpx uses it as the upper limit on capacity.
    /// </summary>
    internal static uint zpu(alq* self)
    {
        return 25565281;
    }

    internal static alr* zpv(alq* self, alr* result)
    {
        return result;
    }

    /// <summary>
    /// New capacity grows by half of the current capacity unless that would pass the constant
    /// limit, in which case it becomes 0; the result is then raised to at least _Count. Example:
    /// capacity 10 gives 15; if _Count is 20 the result is 20.
    /// </summary>
    internal static uint zpx(alq* self, uint _Count)
    {
        uint _New_capacity;
        uint _Oldsize = (uint)((*(int *)((byte*)self + 8) - *(int *)self) / 168);
        uint _Size_diff = _Oldsize >> 1;
        // Subtracting first avoids overflow: the check is limit − half < old rather than old +
        // half > limit.
        if (25565281 - _Size_diff < _Oldsize)
        {
            _New_capacity = 0;
        }
        else
        {
            _New_capacity = _Oldsize + _Size_diff;
        }
        uint _Newsize = _New_capacity;
        if (_New_capacity < _Count)
        {
            _Newsize = _Count;
        }
        return _Newsize;
    }

    /// <summary>
    /// The allocator argument is not used; allocation is passed to zrc with a second argument of 0.
    /// </summary>
    internal static MethodArg.ArgParam* zpz(alr* self, uint _Count)
    {
        return zrc(_Count, 0);
    }

    internal static MethodArg.ArgParam* zqa(alu* self)
    {
        return (MethodArg.ArgParam*)*(int *)self;
    }

    /// <summary>
    /// Moves to the next element by adding the 168-byte stride; zqh adds _Off × 168, so a negative
    /// offset moves back.
    /// </summary>
    internal static alu* zqb(alu* self)
    {
        *(int *)self = *(int *)self + 168;
        return self;
    }

    /// <summary>
    /// Inequality compares only the stored address; zqk is its equality counterpart.
    /// </summary>
    internal static bool zqd(alp* self, alp* _Right)
    {
        return (byte)((*(int *)self == *(int *)_Right ? 1 : 0) == 0 ? 1 : 0) != 0
            ;
    }

    internal static uint zqf(alr* self)
    {
        return 25565281;
    }

    /// <summary>
    /// The vector argument is ignored; the position is just the given element address.
    /// </summary>
    internal static alu* zqg(alu* self, MethodArg.ArgParam* _Parg, _Container_base0* _Pvector)
    {
        *(int *)self = (int)_Parg;
        return self;
    }

    internal static alu* zqh(alu* self, int _Off)
    {
        *(int *)self = *(int *)self + _Off * 168;
        return self;
    }

    internal static MethodArg.ArgParam* zqi(alp* self)
    {
        return (MethodArg.ArgParam*)*(int *)self;
    }

    internal static alp* zqj(alp* self)
    {
        *(int *)self = *(int *)self + 168;
        return self;
    }

    internal static bool zqk(alp* self, alp* _Right)
    {
        return (byte)(*(int *)self == *(int *)_Right ? 1 : 0) != 0;
    }

    internal static alp* zql(alp* self, MethodArg.ArgParam* _Parg,
        _Container_base0* _Pvector)
    {
        *(int *)self = (int)_Parg;
        return self;
    }

    internal static alp* zqm(alp* self, int _Off)
    {
        *(int *)self = *(int *)self + _Off * 168;
        return self;
    }

    internal static void zqn(alp* self, alp* other)
    {
    }

    internal static alq* zqo(alq* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Copies the ArgParam range [_First, _Last) forward to _Dest, one 168-byte block at a time. It
    /// keeps the constant byte distance _Diff from destination to source instead of a second
    /// pointer. When source and destination are the same block, the copy is skipped. Returns the
    /// destination just past the last written block; two elements give _Dest + 336.
    /// </summary>
    internal static MethodArg.ArgParam* zqp(MethodArg.ArgParam* _First,
        MethodArg.ArgParam* _Last, MethodArg.ArgParam* _Dest)
    {
        if (_First != _Last)
        {
            int _Diff = (int)((byte*)_First - (byte*)_Dest);
            do
            {
                MethodArg.ArgParam* _Src_unwrapped = (MethodArg.ArgParam*)((byte*)_Dest + _Diff);
                if (_Dest != _Src_unwrapped)
                {
                    znd((MethodArg.TypeInfo*)_Dest, (MethodArg.TypeInfo*)_Src_unwrapped);
                    *(int *)((byte*)_Dest + 164) = *(int *)((byte*)_Src_unwrapped + 164);
                }
                _Dest = (MethodArg.ArgParam*)((byte*)_Dest + 168);
            } while ((MethodArg.ArgParam*)((byte*)_Dest + _Diff) != _Last);
        }
        return _Dest;
    }

    /// <summary>
    /// Passes the allocator, which lies 12 bytes into the container, to zro.
    /// </summary>
    internal static MethodArg.ArgParam* zqq(alq* self, MethodArg.ArgParam* _First,
        MethodArg.ArgParam* _Last, MethodArg.ArgParam* _Ptr)
    {
        return zro(_First, _Last, _Ptr, (alr*)((byte*)self + 12), default(_Nonscalar_ptr_iterator_tag));
    }

    internal static MethodArg.ArgParam* zqr(MethodArg.ArgParam* _Val)
    {
        return _Val;
    }

    internal static bool zqu(alr* _Left, alr* _Right)
    {
        return false
            ;
    }

    internal static MethodArg.ArgParam* zqv(MethodArg.ArgParam* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Fills _Count blocks starting at _First from _Pval through zrl, passing 0 and a non-scalar
    /// tag.
    /// </summary>
    internal static void zqw(MethodArg.ArgParam* _First, uint _Count, MethodArg.ArgParam* _Pval, alr* _Al)
    {
        zrl(_First, _Count, _Pval, _Al, 0, default(_Nonscalar_ptr_iterator_tag));
    }

    internal static MethodArg.ArgParam* zqy(MethodArg.ArgParam* _Val)
    {
        return _Val;
    }

    /// <summary>
    /// Like zqq, but forwards to zrq with an extra 0 argument.
    /// </summary>
    internal static MethodArg.ArgParam* zra(alq* self, MethodArg.ArgParam* _First, MethodArg.ArgParam* _Last, MethodArg.ArgParam* _Ptr)
    {
        return zrq(_First, _Last, _Ptr, (alr*)((byte*)self + 12), 0, default(_Nonscalar_ptr_iterator_tag));
    }

    /// <summary>
    /// Same forward copy as zqp: a fixed source offset, self-copy skipped, and the end of the
    /// written range returned.
    /// </summary>
    internal static MethodArg.ArgParam* zrb(MethodArg.ArgParam* _First,
        MethodArg.ArgParam* _Last, MethodArg.ArgParam* _Dest)
    {
        if (_First != _Last)
        {
            int _Diff = (int)((byte*)_First - (byte*)_Dest);
            do
            {
                MethodArg.ArgParam* _Src_unwrapped = (MethodArg.ArgParam*)((byte*)_Dest + _Diff);
                if (_Dest != _Src_unwrapped)
                {
                    znd((MethodArg.TypeInfo*)_Dest, (MethodArg.TypeInfo*)_Src_unwrapped);
                    *(int *)((byte*)_Dest + 164) = *(int *)((byte*)_Src_unwrapped + 164);
                }
                _Dest = (MethodArg.ArgParam*)((byte*)_Dest + 168);
            } while ((MethodArg.ArgParam*)((byte*)_Dest + _Diff) != _Last);
        }
        return _Dest;
    }

    internal static _Nonscalar_ptr_iterator_tag zre(MethodArg.ArgParam* first,
        MethodArg.ArgParam* last)
    {
        return new _Nonscalar_ptr_iterator_tag();
    }

    /// <summary>
    /// Tagged overload that walks source and destination pointers side by side instead of using a
    /// fixed offset; the result is the same.
    /// </summary>
    internal static MethodArg.ArgParam* zqp(MethodArg.ArgParam* _First,
        MethodArg.ArgParam* _Last, MethodArg.ArgParam* _Dest,
        _Nonscalar_ptr_iterator_tag tag)
    {
        if (_First != _Last)
        {
            do
            {
                if (_Dest != _First)
                {
                    znd((MethodArg.TypeInfo*)_Dest, (MethodArg.TypeInfo*)_First);
                    *(int *)((byte*)_Dest + 164) = *(int *)((byte*)_First + 164);
                }
                _Dest = (MethodArg.ArgParam*)((byte*)_Dest + 168);
                _First = (MethodArg.ArgParam*)((byte*)_First + 168);
            } while (_First != _Last);
        }
        return _Dest;
    }

    internal static MethodArg.ArgParam* zrf(MethodArg.ArgParam* _First, MethodArg.ArgParam* _Last,
        MethodArg.ArgParam* _Dest, alr* _Al)
    {
        return zro(_First, _Last, _Dest, _Al, default(_Nonscalar_ptr_iterator_tag));
    }

    internal static MethodArg.ArgParam* zrg(MethodArg.ArgParam* _Arg)
    {
        return _Arg;
    }

    internal static MethodArg.ArgParam* zri(MethodArg.ArgParam* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Allocator comparisons are constants: zrj always returns true and zqu always returns false.
    /// </summary>
    internal static bool zrj(alr* self, alr* other)
    {
        return true
            ;
    }

    internal static MethodArg.ArgParam* zrk(MethodArg.ArgParam* ptr)
    {
        return null;
    }

    internal static MethodArg.ArgParam* zrm(MethodArg.ArgParam* _First, MethodArg.ArgParam* _Last,
        MethodArg.ArgParam* _Dest, alr* _Al)
    {
        return zrq(_First, _Last, _Dest, _Al, 0, default(_Nonscalar_ptr_iterator_tag));
    }

    /// <summary>
    /// Tagged forward copy with two pointers, the same as the tagged zqp.
    /// </summary>
    internal static MethodArg.ArgParam* zrb(MethodArg.ArgParam* _First,
        MethodArg.ArgParam* _Last, MethodArg.ArgParam* _Dest,
        _Nonscalar_ptr_iterator_tag tag)
    {
        if (_First != _Last)
        {
            do
            {
                if (_Dest != _First)
                {
                    znd((MethodArg.TypeInfo*)_Dest, (MethodArg.TypeInfo*)_First);
                    *(int *)((byte*)_Dest + 164) = *(int *)((byte*)_First + 164);
                }
                _Dest = (MethodArg.ArgParam*)((byte*)_Dest + 168);
                _First = (MethodArg.ArgParam*)((byte*)_First + 168);
            } while (_First != _Last);
        }
        return _Dest;
    }

    internal static MethodArg.ArgParam* zrr(MethodArg.ArgParam* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Self-assignment guard around zry; returns self for chaining.
    /// </summary>
    internal static MethodEntry* zrx(MethodEntry* self, MethodEntry* @in)
    {
        if (self != @in)
        {
            zry(self, @in);
        }
        return self;
    }

    /// <summary>
    /// Copies a MethodEntry field by field: the MethodArg at 32 through zmw, strings at 4, 312, 340
    /// and 368 through szg, the expression pointer at 304, and the flag byte at 308.
    /// </summary>
    internal static void zry(MethodEntry* self, MethodEntry* @in)
    {
        zmw((MethodArg*)((byte*)self + 32), (MethodArg*)((byte*)@in + 32));
        szg((et*)((byte*)self + 4), (et*)((byte*)@in + 4), 0, 0xFFFFFFFF);
        *(int *)((byte*)self + 304) = *(int *)((byte*)@in + 304);
        *(byte*)((byte*)self + 308) = *(byte*)((byte*)@in + 308);
        szg((et*)((byte*)self + 312), (et*)((byte*)@in + 312), 0, 0xFFFFFFFF);
        szg((et*)((byte*)self + 340), (et*)((byte*)@in + 340), 0, 0xFFFFFFFF);
        szg((et*)((byte*)self + 368), (et*)((byte*)@in + 368), 0, 0xFFFFFFFF);
    }

    /// <summary>
    /// zsb, zsc and zsd forward to the MethodArg embedded at offset 32, so indexing, count and
    /// return value follow the MethodArg layout.
    /// </summary>
    internal static MethodArg.ArgParam* zsb(MethodEntry* self, uint pos)
    {
        return zok((MethodArg*)((byte*)self + 32), pos);
    }

    internal static uint zsc(MethodEntry* self)
    {
        return zol((MethodArg*)((byte*)self + 32));
    }

    internal static MethodArg.RetVal* zsd(MethodEntry* self)
    {
        return zom((MethodArg*)((byte*)self + 32));
    }

    /// <summary>
    /// The word at 304 is the expression pointer that zry copies.
    /// </summary>
    internal static AstExpression* zse(MethodEntry* self)
    {
        return (AstExpression*)*(int *)((byte*)self + 304);
    }

    internal static bool zsf(MethodEntry* self)
    {
        return zor((MethodArg*)((byte*)self + 32));
    }

    /// <summary>
    /// The byte at 308 stores the flag as 0 or 1; the getter below treats any nonzero value as
    /// true.
    /// </summary>
    internal static void zsg(MethodEntry* self, bool val)
    {
        *(byte*)((byte*)self + 308) = (byte)(val ? 1 : 0);
    }

    internal static bool zsg(MethodEntry* self)
    {
        return *(byte*)((byte*)self + 308) != 0;
    }

    /// <summary>
    /// True when the int at offset 328 is nonzero. That word lies inside the string field that
    /// starts at 312.
    /// </summary>
    internal static bool zsi(MethodEntry* self)
    {
        return (byte)((*(int *)((byte*)self + 328) == 0 ? 1 : 0) == 0 ? 1 : 0) != 0
            ;
    }

    /// <summary>
    /// Stores the flag as 0 or 1 in the byte at offset 48.
    /// </summary>
    internal static void zsm(PSArrayType* self, bool runTimeBounded)
    {
        *(byte*)((byte*)self + 48) = (byte)(runTimeBounded ? 1 : 0);
    }

    /// <summary>
    /// When the start word is nonzero, calls aemq, passes the [start, end) range to aaam with the
    /// member at 12, and deletes the buffer. In every case all three words end up as 0, so a second
    /// call does nothing.
    /// </summary>
    internal static void zso(ArrayBounds* self)
    {
        if (*(int *)self != 0)
        {
            aemq((_Container_base0*)self);
            aaam(*(int *)self, *(int *)((byte*)self + 4), (il*)((byte*)self + 12));
            delete(*(int *)self);
        }
        *(int *)self = 0;
        *(int *)((byte*)self + 4) = 0;
        *(int *)((byte*)self + 8) = 0;
    }

    /// <summary>
    /// ztr runs only when ztv returns false for this argument.
    /// </summary>
    internal static void ztq(MethodWrapping* self, AstPrototype* proto, uint argPos, AstExpression* arg, AstFormalParameter* param, MethodWrapping.ArgumentInfo* ai)
    {
        if (!ztv(self, arg, ai))
        {
            ztr(self, proto, argPos, arg, param, ai);
        }
    }

    /// <summary>
    /// When a prototype is present or the argument list is not used, bit 8 of the byte at 24
    /// chooses the check: clear runs zuf, set runs zub. Otherwise zub runs. For example, with no
    /// prototype, the list used and the bit clear, the result still comes from zub.
    /// </summary>
    internal static bool zug(HasFunctionCallSpec* spec)
    {
        bool retval = true;
        AstPrototype* proto = (AstPrototype*)*(int *)((byte*)spec + 16);
        bool usedArgList = aeoy(spec);
        if (proto != null || usedArgList != retval)
        {
            return ((byte)(*(byte*)((byte*)spec + 24) & 8) == 0 ?
                    (zuf(spec) ? 1 : 0) :
                    (zub(spec) ? 1 : 0)) !=
                0;
        }
        return (zub(spec) ? 1 : 0) != 0;
    }

    internal static bool zug(AstCreateExpr* ast)
    {
        return zui(ast);
    }

    /// <summary>
    /// zum always runs first; zuu and then zvj run only when zuo returns false afterwards.
    /// </summary>
    internal static void zuj(MethodWrapping* self, AstCreateExpr* ast)
    {
        zum(self, ast);
        if (!zuo(self))
        {
            zuu(self, ast);
            zvj(self, ast);
        }
    }

    /// <summary>
    /// A prototype overrides the argument list: usedArgList is forced false, so zuv sees the
    /// adjusted value. zvk handles the list case and zvl the prototype case.
    /// </summary>
    internal static void zur(MethodWrapping* self, HasFunctionCallSpec* spec)
    {
        bool retval = true;
        bool usedArgList;
        AstPrototype* proto = (AstPrototype*)*(int *)((byte*)spec + 16);
        usedArgList = aeoy(spec);
        if (proto != null)
        {
            usedArgList = false;
        }
        zuv(self, spec, usedArgList);
        if (usedArgList == retval)
        {
            zvk(self, spec);
        }
        else
        {
            zvl(self, spec, proto);
        }
    }

    /// <summary>
    /// Both steps receive 0 for their third argument, in the order zuw then zvm.
    /// </summary>
    internal static void zus(MethodWrapping* self, HasFunctionCallSpec* spec)
    {
        zuw(self, spec, 0);
        zvm(self, spec, 0);
    }

    /// <summary>
    /// After zux, zvo runs only when the argument list is not used and bit 8 of the byte at 24 is
    /// clear; any other combination goes to zvk.
    /// </summary>
    internal static void zut(MethodWrapping* self, HasFunctionCallSpec* spec)
    {
        bool retval = true;
        bool usedArgList;
        AstPrototype* proto = (AstPrototype*)*(int *)((byte*)spec + 16);
        usedArgList = aeoy(spec);
        if (proto != null)
        {
            usedArgList = false;
        }
        zux(self, spec, usedArgList);
        if (usedArgList != retval && (byte)(*(byte*)((byte*)spec + 24) & 8) == 0)
        {
            zvo(self, spec, proto);
        }
        else
        {
            zvk(self, spec);
        }
    }

    /// <summary>
    /// Literal and buffer-type arguments always qualify, whatever the parameter is. Other kinds
    /// qualify only when the parameter's word at 636 equals FPF_OUTPUT exactly, not as a bit test,
    /// and the kind is AK_NONE or AK_REFER. A null param therefore rejects every kind except those
    /// first two.
    /// </summary>
    internal static bool zva(MethodWrapping* self, MethodWrapping.ArgumentInfo* ri,
        AstFormalParameter* param)
    {
        int val = *(int *)ri;
        switch (val)
        {
            case (int)MethodWrapping.ArgKind.AK_LITERAL:
            case (int)MethodWrapping.ArgKind.AK_BUF_TYPE:
                return true
                    ;
        }
        if (param != null && *(int *)((byte*)param + 636) ==
            (int)FormalParmFlags.FPF_OUTPUT)
        {
            if (val == (int)MethodWrapping.ArgKind.AK_NONE ||
                val == (int)MethodWrapping.ArgKind.AK_REFER)
            {
                return true
                    ;
            }
        }
        return false
            ;
    }

    /// <summary>
    /// Same release steps as zso; bit 0 of flags also deletes the object itself, and the pointer is
    /// returned either way.
    /// </summary>
    internal static void* zvs(ArrayBounds* self, uint flags)
    {
        if (*(int *)self != 0)
        {
            aemq((_Container_base0*)self);
            aaam(*(int *)self, *(int *)((byte*)self + 4), (il*)((byte*)self + 12));
            delete(*(int *)self);
        }
        *(int *)self = 0;
        *(int *)((byte*)self + 4) = 0;
        *(int *)((byte*)self + 8) = 0;
        if ((flags & 1) != 0)
        {
            delete((void *)self);
        }
        return self;
    }

    internal static gr* zwa(gr* self)
    {
        *(int *)self = 0;
        *(int *)((byte*)self + 4) = 0;
        *(int *)((byte*)self + 8) = 0;
        return self;
    }

    /// <summary>
    /// Counts 4-byte entries by shifting the byte span right by 2; for example 12 bytes gives 3.
    /// </summary>
    internal static uint zwb(gr* self)
    {
        return (uint)(*(int *)((byte*)self + 4) - *(int *)self >> 2);
    }

    internal static PSType** zwc(gr* self, uint _Pos)
    {
        return (PSType**)((int)(_Pos * 4) + *(int *)self);
    }

    /// <summary>
    /// Appends one 4-byte entry. If _Val points inside this container, its index is saved before
    /// zww can run, and the source is rebuilt from the start word afterwards. The end-of-elements
    /// word moves forward by 4 after the write.
    /// </summary>
    internal static void zwd(gr* self, PSType** _Val)
    {
        uint last = (uint)(*(int *)((byte*)self + 4));
        bool inside = (uint)_Val < last &&
            (uint)(*(int *)self) <= (uint)_Val;
        if (inside)
        {
            int _Idx = ((int)_Val - *(int *)self) >> 2;
            if ((int)last == *(int *)((byte*)self + 8))
            {
                zww(self, 1);
            }
            PSType** _Src_unwrapped =
                (PSType**)(_Idx * 4 + *(int *)self);
            PSType** dest = (PSType**)*(int *)((byte*)self + 4);
            bool _Constructed = false;
            // If the copy does not complete, the finally block deletes the destination slot;
            // otherwise the flag set after the write skips the delete.
            try
            {
                if (dest != null)
                {
                    *(int *)dest = *(int *)_Src_unwrapped;
                }
                _Constructed = true;
            }
            finally
            {
                if (!_Constructed)
                {
                    delete((void*)dest, (void*)dest);
                }
            }
            *(int *)((byte*)self + 4) = *(int *)((byte*)self + 4) + 4;
        }
        else
        {
            if ((int)last == *(int *)((byte*)self + 8))
            {
                zww(self, 1);
            }
            PSType** dest = (PSType**)*(int *)((byte*)self + 4);
            bool _Constructed = false;
            try
            {
                if (dest != null)
                {
                    *(int *)dest = *(int *)_Val;
                }
                _Constructed = true;
            }
            finally
            {
                if (!_Constructed)
                {
                    delete((void*)dest, (void*)dest);
                }
            }
            *(int *)((byte*)self + 4) = *(int *)((byte*)self + 4) + 4;
        }
    }

    internal static gq* zwf(gq* self, gq* _Right)
    {
        zxa(self, _Right);
        return self;
    }

    internal static gx* zwg(gx* self)
    {
        *(int *)self = 0;
        *(int *)((byte*)self + 4) = 0;
        *(int *)((byte*)self + 8) = 0;
        return self;
    }

    /// <summary>
    /// Releases the same way as zso: the range is released only when the start word is nonzero, and
    /// all three words are zeroed every time.
    /// </summary>
    internal static void zwh(gx* self)
    {
        if (*(int *)self != 0)
        {
            aemq((_Container_base0*)self);
            aaam(*(int *)self, *(int *)((byte*)self + 4), (il*)((byte*)self + 12));
            delete(*(int *)self);
        }
        *(int *)self = 0;
        *(int *)((byte*)self + 4) = 0;
        *(int *)((byte*)self + 8) = 0;
    }

    internal static hn* zwk(hn* self)
    {
        *(int *)self = 0;
        *(int *)((byte*)self + 4) = 0;
        *(int *)((byte*)self + 8) = 0;
        return self;
    }

    /// <summary>
    /// Entries in this container are 76 bytes wide, so _Pos 3 gives start + 228.
    /// </summary>
    internal static MethodWrapping.ArgumentInfo* afbz(hn* self, uint _Pos)
    {
        return (MethodWrapping.ArgumentInfo*)((int)(_Pos * 76) + *(int *)self);
    }

    /// <summary>
    /// Append for 76-byte ArgumentInfo entries. An element already inside the container is found
    /// again by index after a possible zxo growth, and sxd copies it into the end slot before the
    /// end word moves forward by 76.
    /// </summary>
    internal static void zwm(hn* self, MethodWrapping.ArgumentInfo* _Val)
    {
        uint last = (uint)(*(int *)((byte*)self + 4));
        bool inside = (uint)_Val < last &&
            (uint)(*(int *)self) <= (uint)_Val;
        if (inside)
        {
            // Divides by 76 because the entry width is not a power of two, unlike the shift used
            // for 4-byte entries.
            int _Idx = ((int)_Val - *(int *)self) / 76;
            if ((int)last == *(int *)((byte*)self + 8))
            {
                zxo(self, 1);
            }
            MethodWrapping.ArgumentInfo* _Src_unwrapped = (MethodWrapping.ArgumentInfo*)(_Idx * 76 +
                *(int *)self);
            MethodWrapping.ArgumentInfo* dest =
                (MethodWrapping.ArgumentInfo*)*(int *)((byte*)self + 4);
            bool _Constructed = false;
            try
            {
                if (dest != null)
                {
                    sxd(dest, _Src_unwrapped);
                }
                _Constructed = true;
            }
            finally
            {
                if (!_Constructed)
                {
                    delete((void*)dest, (void*)dest);
                }
            }
            *(int *)((byte*)self + 4) = *(int *)((byte*)self + 4) + 76;
        }
        else
        {
            if ((int)last == *(int *)((byte*)self + 8))
            {
                zxo(self, 1);
            }
            MethodWrapping.ArgumentInfo* dest =
                (MethodWrapping.ArgumentInfo*)*(int *)((byte*)self + 4);
            bool _Constructed = false;
            try
            {
                if (dest != null)
                {
                    sxd(dest, _Val);
                }
                _Constructed = true;
            }
            finally
            {
                if (!_Constructed)
                {
                    delete((void*)dest, (void*)dest);
                }
            }
            *(int *)((byte*)self + 4) = *(int *)((byte*)self + 4) + 76;
        }
    }

    internal static amh* zwo(amh* self)
    {
        *(int *)self = 0;
        *(int *)((byte*)self + 4) = 0;
        *(int *)((byte*)self + 8) = 0;
        return self;
    }

    /// <summary>
    /// Appends one uint, using the same index-then-reread handling as zwd for a value that lies
    /// inside the container, with zxv called when end of elements equals end of capacity.
    /// </summary>
    internal static void zwp(amh* self, uint* _Val)
    {
        uint last = (uint)(*(int *)((byte*)self + 4));
        bool inside = (uint)_Val < last &&
            (uint)(*(int *)self) <= (uint)_Val;
        if (inside)
        {
            int _Idx = ((int)_Val - *(int *)self) >> 2;
            if ((int)last == *(int *)((byte*)self + 8))
            {
                zxv(self, 1);
            }
            uint* _Src_unwrapped = (uint*)(_Idx * 4 + *(int *)self);
            uint* dest = (uint*)*(int *)((byte*)self + 4);
            bool _Constructed = false;
            try
            {
                if (dest != null)
                {
                    *(int *)dest = *(int *)_Src_unwrapped;
                }
                _Constructed = true;
            }
            finally
            {
                if (!_Constructed)
                {
                    delete((void*)dest, (void*)dest);
                }
            }
            *(int *)((byte*)self + 4) = *(int *)((byte*)self + 4) + 4;
        }
        else
        {
            if ((int)last == *(int *)((byte*)self + 8))
            {
                zxv(self, 1);
            }
            uint* dest = (uint*)*(int *)((byte*)self + 4);
            bool _Constructed = false;
            try
            {
                if (dest != null)
                {
                    *(int *)dest = *(int *)_Val;
                }
                _Constructed = true;
            }
            finally
            {
                if (!_Constructed)
                {
                    delete((void*)dest, (void*)dest);
                }
            }
            *(int *)((byte*)self + 4) = *(int *)((byte*)self + 4) + 4;
        }
    }
}
