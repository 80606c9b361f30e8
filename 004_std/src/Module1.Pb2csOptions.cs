/*
 * Low-level helpers over raw addresses, where pointers are cast to int and fields are read or
 * written at fixed byte offsets, so addresses must fit in 32 bits. One group manages a run of
 * Pb2csOptions records laid 1112 bytes apart. It counts them, picks a grown capacity, builds each
 * one in place through aaxw under a try/finally that frees the slot if the build throws, and calls
 * xxa on each record when a range is torn down. Other groups edit small holder and position
 * structs, search one 16-bit character range for another, set bit flags and fields on AST nodes,
 * and register exit handlers. SystemAstBuilder routines walk id ranges of a ClassDef or
 * InterfaceDef and hand each table entry to abjp, abjt, abjx or abkc. All methods are static, and
 * state lives only in the memory their pointers name.
 */
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using psc.ast;
using System.Security;

internal partial class Module1
{
    internal unsafe static std.ang* abbl(std.ani* _This, std.ang* _Result)
    {
        return _Result;
    }

    /// <summary>
    /// Converts _Val through aalh, reading _This as a std.anm, then forwards to the other aakv
    /// overload with the same result slot, side flag and node. The caller gets back its own _Result
    /// pointer, filled by that overload.
    /// </summary>
    internal unsafe static std.anf* aakv(std.ani* _This, std.anf* _Result, [MarshalAs(UnmanagedType.U1)] bool _Addleft, std.ann._Node* _Wherenode, psc.PSGroup** _Val)
    {
        aakv(_This, _Result, _Addleft, _Wherenode, aalh((std.anm*)_This, _Val));
        return _Result;
    }

    /// <summary>
    /// Builds a three-word record in _Result: word 0 copies the first word of _This, word 1 is
    /// zeroed, and word 2 holds the sum of the ints at _This+12 and _This+16. For example, 3 at +12
    /// and 5 at +16 make _Result+8 equal to 8.
    /// </summary>
    internal unsafe static std.apn* abbn(std.apl* _This, std.apn* _Result)
    {
        uint _Off = (uint)(*((int*)((int)_This + 16)) + *((int*)((int)_This + 12)));
        *((int*)((int)_Result + 4)) = 0;
        *((int*)_Result) = *((int*)_This);
        *((int*)((int)_Result + 8)) = (int)_Off;
        return _Result;
    }

    /// <summary>
    /// Counts elements as the byte distance from the start pointer at _This+0 to the end pointer at
    /// _This+8, divided by the 1112-byte stride that abbr and abcz step by. A start of 1000 and an
    /// end of 4336 give 3.
    /// </summary>
    internal unsafe static uint abbp(std.apc* _This)
    {
        return (uint)((*((int*)((int)_This + 8)) - *((int*)_This)) / 1112);
    }

    /// <summary>
    /// Returns a fixed limit; abbs compares its growth against the same constant, and abcb returns
    /// it too.
    /// </summary>
    internal unsafe static uint abbq(std.apc* _This)
    {
        return 3862380u;
    }

    /// <summary>
    /// Calls xxa on each 1112-byte record from _First up to but not including _Last, and an empty
    /// range does nothing. _Last must be reachable in whole 1112-byte steps, otherwise the do-while
    /// never meets it.
    /// </summary>
    internal unsafe static void abbr(std.apc* _This, pb2cs.Pb2csOptions* _First, pb2cs.Pb2csOptions* _Last)
    {
        pb2cs.Pb2csOptions* _Ptr = _First;
        if (_First != _Last)
        {
            do
            {
                xxa(_Ptr);
                _Ptr = (pb2cs.Pb2csOptions*)((int)_Ptr + 1112);
            } while (_Ptr != _Last);
        }
    }

    /// <summary>
    /// Picks a new capacity: the current count plus half of it, unless that sum would pass the
    /// fixed limit, and never less than _Count.
    /// </summary>
    internal unsafe static uint abbs(std.apc* _This, uint _Count)
    {
        uint b;
        uint c = (uint)((*((int*)((int)_This + 8)) - *((int*)_This)) / 1112);
        uint d = c >> 1;
        // The check is written as limit minus half compared with count, so the check itself cannot
        // wrap around. When growth would pass the limit, b becomes 0 and the larger-of step below
        // returns _Count alone.
        if (3862380u - d < c)
        {
            b = 0u;
        }
        else
        {
            b = d + c;
        }
        uint e = b;
        // Example: 10 current elements give d = 5 and b = 15, so a request for 12 returns 15 and a
        // request for 20 returns 20.
        if (b < _Count)
        {
            e = _Count;
        }
        return e;
    }

    /// <summary>
    /// Frees the block with delete; the count argument does not enter the call.
    /// </summary>
    internal unsafe static void abbu(std.apj* _This, pb2cs.Pb2csOptions* _Ptr, uint __unnamed001)
    {
        delete((void*)_Ptr);
    }

    /// <summary>
    /// Reads _This as a std.apo and returns what abcd yields for it.
    /// </summary>
    internal unsafe static psc.ast.AstBase** abbv(std.apn* _This)
    {
        return abcd((std.apo*)_This);
    }

    internal unsafe static std.anj* abbz(std.ani* _This, std.anj* _Result)
    {
        return _Result;
    }

    /// <summary>
    /// Passes _Count to abdc with 0 as its second argument and returns that pointer; _This is not
    /// consulted.
    /// </summary>
    internal unsafe static pb2cs.Pb2csOptions* abca(std.apj* _This, uint _Count)
    {
        return abdc(_Count, 0);
    }

    internal unsafe static uint abcb(std.apj* _This)
    {
        return 3862380u;
    }

    // relates to std::deque
    internal unsafe static std.apn* abbx(std.apn* _This, uint _Off, std._Container_base12* _Pdeque)
    {
        *((int*)_This) = 0;
        *((int*)((int)_This + 4)) = 0;
        // With a null _Pdeque, the first word stays zero from the line above, and the offset at +8
        // is recorded either way.
        if (_Pdeque != null)
        {
            *((int*)_This) = *((int*)_Pdeque);
        }
        *((int*)((int)_This + 8)) = (int)_Off;
        return _This;
    }

    /// <summary>
    /// Moves the position word at +8 back by _Off and returns _This so calls can chain. abce is the
    /// inverse: a +8 value of 10 becomes 13 after abce(3) and 10 again after abcc(3).
    /// </summary>
    internal unsafe static std.apn* abcc(std.apn* _This, int _Off)
    {
        *((int*)((int)_This + 8)) = *((int*)((int)_This + 8)) - _Off;
        return _This;
    }

    internal unsafe static std.apn* abce(std.apn* _This, int _Off)
    {
        *((int*)((int)_This + 8)) = *((int*)((int)_This + 8)) + _Off;
        return _This;
    }

    // relates to std::deque
    internal unsafe static std.apo* abby(std.apo* _This, uint _Off, std._Container_base12* _Pdeque)
    {
        *((int*)_This) = 0;
        *((int*)((int)_This + 4)) = 0;
        // Same layout as abbx: word 0 copies the container's first word only when one is given,
        // word 1 stays zero, and word 2 takes the offset.
        if (_Pdeque != null)
        {
            *((int*)_This) = *((int*)_Pdeque);
        }
        *((int*)((int)_This + 8)) = (int)_Off;
        return _This;
    }

    /// <summary>
    /// Rebinds only word 0. A null _Pdeque leaves the object untouched, and the offset at +8 is
    /// kept in every case.
    /// </summary>
    internal unsafe static void abcf(std.apo* _This, std.apl* _Pdeque)
    {
        if (_Pdeque != null)
        {
            *((int*)_This) = *((int*)_Pdeque);
        }
    }

    /// <summary>
    /// Hands the pointer held in _This over to _Result and zeroes _This, so afterwards only _Result
    /// refers to it; abci, abcj and abcm do the same for their types. The copy must come before the
    /// zeroing, or _Result would receive null.
    /// </summary>
    internal unsafe static std.aox* abch(std.apd* _This, std.aox* _Result)
    {
        *((int*)_Result) = *((int*)_This);
        *((int*)_This) = 0;
        return _Result;
    }

    internal unsafe static std.aoy* abci(std.ape* _This, std.aoy* _Result)
    {
        *((int*)_Result) = *((int*)_This);
        *((int*)_This) = 0;
        return _Result;
    }

    internal unsafe static std.aoz* abcj(std.aph* _This, std.aoz* _Result)
    {
        *((int*)_Result) = *((int*)_This);
        *((int*)_This) = 0;
        return _Result;
    }

    /// <summary>
    /// Looks up _Val through abdo, with _This read as a std.ke, passes the outcome to abdd with
    /// false, and returns the filled _Result.
    /// </summary>
    internal unsafe static std.afi* abck(std.hq* _This, std.afi* _Result, std.et* _Val)
    {
        abdd(_This, _Result, abdo((std.ke*)_This, _Val), false);

        return _Result;
    }

    /// <summary>
    /// Same shape as abck for this container: abda finds the place for _Val, and aakt fills _Result
    /// with false as its last argument.
    /// </summary>
    internal unsafe static std.anr* abcl(std.ani* _This, std.anr* _Result, psc.PSGroup** _Val)
    {
        aakt(_This, _Result, abda((std.anm*)_This, _Val), false);
        return _Result;
    }

    internal unsafe static std.apa* abcm(std.api* _This, std.apa* _Result)
    {
        *((int*)_Result) = *((int*)_This);
        *((int*)_This) = 0;
        return _Result;
    }

    /// <summary>
    /// abcn, abco, abcp, abct and the later one-line pass-through helpers return their argument
    /// unchanged.
    /// </summary>
    internal unsafe static std.ez* abcn(std.ez* _Arg)
    {
        return _Arg;
    }

    internal unsafe static std.anh* abco(std.anh* _Arg)
    {
        return _Arg;
    }

    internal unsafe static pb2cs.Pb2csOptions* abcp(pb2cs.Pb2csOptions* _Val)
    {
        return _Val;
    }

    /// <summary>
    /// Builds a Pb2csOptions at _Pdest from _Src through aaxw; a null _Pdest skips the build.
    /// </summary>
    internal unsafe static void abcq(std.apj* _Alval, pb2cs.Pb2csOptions* _Pdest, pb2cs.Pb2csOptions* _Src)
    {
        pb2cs.Pb2csOptions* _Ptr = _Pdest;
        bool _Is_ptr = true;

        try
        {
            if (_Pdest == null)
            {
                _Is_ptr = false;
            }
            else
            {
                // _Is_ptr is cleared only after aaxw returns, so the finally block frees _Pdest
                // only when aaxw throws. The exception still propagates after the delete.
                aaxw(_Pdest, _Src);
                _Is_ptr = false;
            }
        }
        finally
        {
            if (_Is_ptr)
            {
                delete((void*)_Ptr, (void*)_Pdest);
            }
        }
    }

    /// <summary>
    /// Same guarded build as abcq, except that the target address is saved in _Place before the
    /// attempt and passed as delete's second argument.
    /// </summary>
    internal unsafe static void abcr(std.apj* _Alval, pb2cs.Pb2csOptions* _Pdest, pb2cs.Pb2csOptions* _Src)
    {
        pb2cs.Pb2csOptions* _Ptr;
        void* _Place = (void*)_Pdest;
        _Ptr = _Pdest;
        bool _Is_ptr = true;

        try
        {
            if (_Pdest == null)
            {
                _Is_ptr = false;
            }
            else
            {
                aaxw(_Pdest, _Src);
                _Is_ptr = false;
            }
        }
        finally
        {
            if (_Is_ptr)
            {
                delete((void*)_Ptr, _Place);
            }
        }
    }

    /// <summary>
    /// abcs and abcv return false, while abdt and abdu return true, whatever pointers they receive.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool abcs(std.ic* _Left, std.ic* _Right)
    {
        return false;
    }

    internal unsafe static std.ani* abct(std.ani* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// abcu, abcw, abde, abdv, abec and abhz have empty bodies, so calling them changes nothing.
    /// </summary>
    internal unsafe static void abcu(std.apt* _Alval, psc.ast.AstBase** _Pdest)
    {
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool abcv(std.anj* _Left, std.anj* _Right)
    {
        return false;
    }

    internal unsafe static void abcw(std.ang* _Left, std.ang* _Right)
    {
    }

    /// <summary>
    /// Swaps the two node pointers through a temporary. Both slots must be valid, and passing the
    /// same slot twice leaves it unchanged.
    /// </summary>
    internal unsafe static void abcx(std.ann._Node** _Left, std.ann._Node** _Right)
    {
        std.ann._Node* _Tmp = *_Left;
        *_Left = *_Right;
        *_Right = _Tmp;
    }

    /// <summary>
    /// Hands the range, the destination _Ptr and the std.apj object embedded 12 bytes into _This to
    /// abek, with a new _Nonscalar_ptr_iterator_tag selecting its overload. abek's return value is
    /// passed back.
    /// </summary>
    internal unsafe static pb2cs.Pb2csOptions* abcy(std.apc* _This, pb2cs.Pb2csOptions* _First, pb2cs.Pb2csOptions* _Last, pb2cs.Pb2csOptions* _Ptr)
    {
        std._Nonscalar_ptr_iterator_tag _Cat = new std._Nonscalar_ptr_iterator_tag();
        return abek(_First, _Last, _Ptr, (std.apj*)((int)_This + 12), 0, _Cat);
    }

    /// <summary>
    /// Same walk as abbr: it calls xxa on every 1112-byte record in [_First, _Last), and _Al takes
    /// no part.
    /// </summary>
    internal unsafe static void abcz(pb2cs.Pb2csOptions* _First, pb2cs.Pb2csOptions* _Last, std.apj* _Al)
    {
        pb2cs.Pb2csOptions* _Ptr = _First;
        if (_First != _Last)
        {
            do
            {
                xxa(_Ptr);
                _Ptr = (pb2cs.Pb2csOptions*)((int)_Ptr + 1112);
            } while (_Ptr != _Last);
        }
    }

    /// <summary>
    /// Copies the single 32-bit word from _Src into _Pdest under the same try/finally pattern as
    /// abcq, with _Is_ptr cleared right after the copy. afdd, abdz, abeb and abem repeat this
    /// pattern.
    /// </summary>
    internal unsafe static void abdb(std.anj* _Alval, psc.PSGroup** _Pdest, psc.PSGroup** _Src)
    {
        psc.PSGroup** _Ptr;
        void* _Place = (void*)_Pdest;
        _Ptr = _Pdest;
        bool _Is_ptr = true;

        try
        {
            if (_Pdest == null)
            {
                _Is_ptr = false;
            }
            else
            {
                *((int*)_Pdest) = *((int*)_Src);
                _Is_ptr = false;
            }
        }
        finally
        {
            if (_Is_ptr)
            {
                delete((void*)_Ptr, _Place);
            }
        }
    }

    internal unsafe static void afdd(std.anj* _This, psc.PSGroup** _Ptr, psc.PSGroup** _Val)
    {
        psc.PSGroup** _Ptr_;
        void* _Place = (void*)_Ptr;
        _Ptr_ = _Ptr;
        bool _Is_ptr = true;

        try
        {
            if (_Ptr == null)
            {
                _Is_ptr = false;
            }
            else
            {
                *((int*)_Ptr) = *((int*)_Val);
                _Is_ptr = false;
            }
        }
        finally
        {
            if (_Is_ptr)
            {
                delete((void*)_Ptr_, _Place);
            }
        }
    }

    internal unsafe static void abde(std.apt* _This, psc.ast.AstBase** _Ptr)
    {
    }

    /// <summary>
    /// Builds the record at _Ptr from _Val through aaxw. If aaxw throws, the finally block frees
    /// _Ptr_ together with _Place, the address saved before the try. abdr, abed, abes and afdq
    /// follow the same steps.
    /// </summary>
    internal unsafe static void abdf(std.apj* _This, pb2cs.Pb2csOptions* _Ptr, pb2cs.Pb2csOptions* _Val)
    {
        pb2cs.Pb2csOptions* _Ptr_;
        void* _Place = (void*)_Ptr;
        _Ptr_ = _Ptr;
        bool _Is_ptr = true;

        try
        {
            if (_Ptr == null)
            {
                _Is_ptr = false;
            }
            else
            {
                aaxw(_Ptr, _Val);
                _Is_ptr = false;
            }
        }
        finally
        {
            if (_Is_ptr)
            {
                delete((void*)_Ptr_, _Place);
            }
        }
    }

    /// <summary>
    /// Stores the emitter pointer in the holder's first word and returns the holder; any earlier
    /// value is simply overwritten. abdh, abdi and abdj do the same for their pointee types.
    /// </summary>
    internal unsafe static std.aox* abdg(std.aox* _This, pb2cs.DotNetEmitter* _Right)
    {
        *((int*)_This) = (int)_Right;
        return _This;
    }

    internal unsafe static std.aoy* abdh(std.aoy* _This, pb2cs.EntryPointEmitter* _Right)
    {
        *((int*)_This) = (int)_Right;
        return _This;
    }

    internal unsafe static std.aoz* abdi(std.aoz* _This, psc.IEmitter* _Right)
    {
        *((int*)_This) = (int)_Right;
        return _This;
    }

    internal unsafe static std.apa* abdj(std.apa* _This, pb2cs.DupNameProcessor* _Right)
    {
        *((int*)_This) = (int)_Right;
        return _This;
    }

    /// <summary>
    /// abdk and abdl return null for any argument, and abej below also returns null regardless of
    /// its argument.
    /// </summary>
    internal unsafe static int* abdk(std.wd _This)
    {
        return null;
    }

    internal unsafe static int* abdl(std.sn _This)
    {
        return null;
    }

    /// <summary>
    /// Searches [_First1, _Last1) for the first place where the 16-bit sequence [_First2, _Last2)
    /// occurs and returns its start, or _Last1 when there is none.
    /// </summary>
    internal unsafe static char* abdm(char* _First1, char* _Last1, char* _First2, char* _Last2, int* __unnamed004, int* __unnamed005)
    {
        char* _Next;
        // Counts are in 16-bit units, so byte distances are halved: 10 bytes give 5 characters.
        int _Count1 = (int)(((int)_Last1 - (int)_First1) >> 1);
        int _Off;
        int _Count2 = (int)(((int)_Last2 - (int)_First2) >> 1);
        if (_Count2 <= _Count1)
        {
            // _Off is the byte gap between the candidate start in the first range and the start of
            // the second. Because of it, _Next + _Off walks the first range in step with _Next
            // walking the second.
            _Off = (int)_First1 - (int)_First2;
            do
            {
                _Next = _First2;
                while (true)
                {
                    // Reaching _Last2 means every character matched. An empty second range matches
                    // at once and returns _First1 unchanged.
                    if (_Next == _Last2)
                    {
                        return _First1;
                    }
                    if (*((ushort*)((int)_Next + _Off)) != *((ushort*)_Next))
                    {
                        break;
                    }
                    _Next = (char*)((int)_Next + 2);
                }
                // Advances the candidate by one character and shrinks the remaining count; once
                // fewer than _Count2 characters are left, no match can fit. Example: searching
                // "ca" in "abcab" fails at positions 0 and 1 and returns _First1 + 2.
                _First1 = (char*)((int)_First1 + 2);
                _Off = _Off + 2;
                _Count1 = _Count1 - 1;
            } while (_Count2 <= _Count1);
        }
        return _Last1;
    }

    internal unsafe static psc.PSGroup** abdp(psc.PSGroup** _Arg)
    {
        return _Arg;
    }

    internal unsafe static pb2cs.Pb2csOptions* abdq(pb2cs.Pb2csOptions* _Arg)
    {
        return _Arg;
    }

    internal unsafe static void abdr(std.apj* _This, pb2cs.Pb2csOptions* _Ptr, pb2cs.Pb2csOptions* _Val)
    {
        pb2cs.Pb2csOptions* _Ptr_ = _Ptr;
        bool _Is_ptr = true;

        try
        {
            if (_Ptr == null)
            {
                _Is_ptr = false;
            }
            else
            {
                aaxw(_Ptr, _Val);
                _Is_ptr = false;
            }
        }
        finally
        {
            if (_Is_ptr)
            {
                delete((void*)_Ptr_, (void*)_Ptr);
            }
        }
    }

    internal unsafe static pb2cs.Pb2csOptions* abds(pb2cs.Pb2csOptions* _Arg)
    {
        return _Arg;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool abdt(std.ic* _Left, std.ic* _Right)
    {
        return true;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool abdu(std.anj* _Left, std.anj* _Right)
    {
        return true;
    }

    internal unsafe static void abdv(std.ang* _Left, std.ang* _Right)
    {
    }

    internal unsafe static std.ann._Node** abdw(std.ann._Node** _Arg)
    {
        return _Arg;
    }

    internal unsafe static pb2cs.Pb2csOptions* abdx(pb2cs.Pb2csOptions* _First, pb2cs.Pb2csOptions* _Last, pb2cs.Pb2csOptions* _Dest, std.apj* _Al)
    {
        std._Nonscalar_ptr_iterator_tag _Cat = new std._Nonscalar_ptr_iterator_tag();
        return abek(_First, _Last, _Dest, _Al, 0, _Cat);
    }

    /// <summary>
    /// Returns a new tag only; neither pointer is read.
    /// </summary>
    internal unsafe static std._Nonscalar_ptr_iterator_tag abdy(pb2cs.Pb2csOptions* _Src, pb2cs.Pb2csOptions* _Dest)
    {
        return new std._Nonscalar_ptr_iterator_tag();
    }

    /// <summary>
    /// Overload of abcz that takes the tag. It advances _First itself instead of a copy and calls
    /// xxa on each 1112-byte record until it reaches _Last.
    /// </summary>
    internal unsafe static void abcz(pb2cs.Pb2csOptions* _First, pb2cs.Pb2csOptions* _Last, std.apj* _Al, std._Nonscalar_ptr_iterator_tag __unnamed003)
    {
        if (_First != _Last)
        {
            do
            {
                xxa(_First);
                _First = (pb2cs.Pb2csOptions*)((int)_First + 1112);
            } while (_First != _Last);
        }
    }

    internal unsafe static void abdz(std.anj* _Alval, psc.PSGroup** _Pdest, psc.PSGroup** _Src)
    {
        psc.PSGroup** _Ptr = _Pdest;
        bool _Is_ptr = true;

        try
        {
            if (_Pdest == null)
            {
                _Is_ptr = false;
            }
            else
            {
                *((int*)_Pdest) = *((int*)_Src);
                _Is_ptr = false;
            }
        }
        finally
        {
            if (_Is_ptr)
            {
                delete((void*)_Ptr, (void*)_Pdest);
            }
        }
    }

    internal unsafe static psc.PSGroup** abea(psc.PSGroup** _Arg)
    {
        return _Arg;
    }

    internal unsafe static void abeb(psc.PSGroup** _Ptr, psc.PSGroup** _Val)
    {
        psc.PSGroup** _Ptr_;
        void* _Place = (void*)_Ptr;
        _Ptr_ = _Ptr;
        bool _Is_ptr = true;

        try
        {
            if (_Ptr == null)
            {
                _Is_ptr = false;
            }
            else
            {
                *((int*)_Ptr) = *((int*)_Val);
                _Is_ptr = false;
            }
        }
        finally
        {
            if (_Is_ptr)
            {
                delete((void*)_Ptr_, _Place);
            }
        }
    }

    internal unsafe static void abec(psc.ast.AstBase** _Ptr)
    {
    }

    internal unsafe static void abed(pb2cs.Pb2csOptions* _Ptr, pb2cs.Pb2csOptions* _Val)
    {
        pb2cs.Pb2csOptions* _Ptr_;
        void* _Place = (void*)_Ptr;
        _Ptr_ = _Ptr;
        bool _Is_ptr = true;

        try
        {
            if (_Ptr == null)
            {
                _Is_ptr = false;
            }
            else
            {
                aaxw(_Ptr, _Val);
                _Is_ptr = false;
            }
        }
        finally
        {
            if (_Is_ptr)
            {
                delete((void*)_Ptr_, _Place);
            }
        }
    }

    /// <summary>
    /// Stores the char pointer in the holder's first word, and abef reads that same word back as a
    /// char pointer.
    /// </summary>
    internal unsafe static std.wd* abee(std.wd* _This, char* _Right)
    {
        *((int*)_This) = (int)_Right;
        return _This;
    }

    internal unsafe static char* abef(std.wd* _This)
    {
        return (char*)*((int*)_This);
    }

    /// <summary>
    /// Adds the length of [_First, _Last) in 16-bit characters to *_Off; for _First at 0x100 and
    /// _Last at 0x10A, the 10 bytes add 5. abeh, abep and aber do the same, and the last two also
    /// take a tag argument.
    /// </summary>
    internal unsafe static void abeg(char* _First, char* _Last, int* _Off)
    {
        *(_Off) = *(_Off) + (int)(((int)_Last - (int)_First) >> 1);
    }

    internal unsafe static void abeh(char* _First, char* _Last, int* _Off)
    {
        *(_Off) = *(_Off) + (int)(((int)_Last - (int)_First) >> 1);
    }

    internal unsafe static std.ang* abei(std.ang* _Arg)
    {
        return _Arg;
    }

    internal unsafe static pb2cs.Pb2csOptions* abej(pb2cs.Pb2csOptions* _Arg)
    {
        return null;
    }

    /// <summary>
    /// Calls xxa on the one record at _Pdest without freeing its storage, as aben and abet also do.
    /// </summary>
    internal unsafe static void abel(std.apj* _Alval, pb2cs.Pb2csOptions* _Pdest)
    {
        xxa(_Pdest);
    }

    internal unsafe static void abem(std.anj* _This, psc.PSGroup** _Ptr, psc.PSGroup** _Val)
    {
        psc.PSGroup** _Ptr_ = _Ptr;
        bool _Is_ptr = true;

        try
        {
            if (_Ptr == null)
            {
                _Is_ptr = false;
            }
            else
            {
                *((int*)_Ptr) = *((int*)_Val);
                _Is_ptr = false;
            }
        }
        finally
        {
            if (_Is_ptr)
            {
                delete((void*)_Ptr_, (void*)_Ptr);
            }
        }
    }

    internal unsafe static void aben(std.apj* _This, pb2cs.Pb2csOptions* _Ptr)
    {
        xxa(_Ptr);
    }

    internal unsafe static std.random_access_iterator_tag* abeo(std.random_access_iterator_tag* _Result, char** _Iter)
    {
        return _Result;
    }

    internal unsafe static void abep(char* _First, char* _Last, int* _Off, std.random_access_iterator_tag __unnamed003)
    {
        *(_Off) = *(_Off) + (int)(((int)_Last - (int)_First) >> 1);
    }

    internal unsafe static std.random_access_iterator_tag* abeq(std.random_access_iterator_tag* _Result, char** _Iter)
    {
        return _Result;
    }

    internal unsafe static void aber(char* _First, char* _Last, int* _Off, std.random_access_iterator_tag __unnamed003)
    {
        *_Off = *_Off + (int)(((int)_Last - (int)_First) >> 1);
    }

    internal unsafe static void abes(std.apj* _Alval, pb2cs.Pb2csOptions* _Pdest, pb2cs.Pb2csOptions* _Src)
    {
        pb2cs.Pb2csOptions* _Ptr = _Pdest;
        bool _Is_ptr = true;

        try
        {
            if (_Pdest == null)
            {
                _Is_ptr = false;
            }
            else
            {
                aaxw(_Pdest, _Src);
                _Is_ptr = false;
            }
        }
        finally
        {
            if (_Is_ptr)
            {
                delete((void*)_Ptr, (void*)_Pdest);
            }
        }
    }

    internal unsafe static void abet(pb2cs.Pb2csOptions* _Ptr)
    {
        xxa(_Ptr);
    }

    /// <summary>
    /// Calls xxa on the record and then frees its storage with delete only when bit 0 of _Flags is
    /// set, so _Flags 1 frees and 0 leaves the block to the caller. The pointer is returned either
    /// way, but after a free it no longer names usable memory.
    /// </summary>
    internal unsafe static void* abeu(pb2cs.Pb2csOptions* _This, uint _Flags)
    {
        xxa(_This);
        if ((_Flags & 1u) != 0u)
        {
            delete((void*)_This);
        }
        return (void*)_This;
    }

    internal unsafe static void afdq(std.apj* _This, pb2cs.Pb2csOptions* _Ptr, pb2cs.Pb2csOptions* _Val)
    {
        pb2cs.Pb2csOptions* _Ptr_ = _Ptr;
        bool _Is_ptr = true;

        try
        {
            if (_Ptr == null)
            {
                _Is_ptr = false;
            }
            else
            {
                aaxw(_Ptr, _Val);
                _Is_ptr = false;
            }
        }
        finally
        {
            if (_Is_ptr)
            {
                delete((void*)_Ptr_, (void*)_Ptr);
            }
        }
    }

    internal unsafe static pb2cs.Pb2csOptions* abev(pb2cs.Pb2csOptions* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Resets the object that starts 4 bytes into _This. If the int at its offset 20 is 8 or more,
    /// the pointer in its first word is deleted first. Then offset 20 is set to 7, offset 16 to 0,
    /// and the first 16-bit unit to 0.
    /// </summary>
    internal unsafe static void abfh(std.aqk* _This)
    {
        std.et* _Str = (std.et*)((int)_This + 4);
        if (8u <= (uint)(*((int*)((int)_Str + 20))))
        {
            // The delete decision has to rest on the value at +20 before that value is overwritten
            // with 7, which is why this test comes before the stores.
            delete((void*)*((int*)_Str));
        }

        *((int*)((int)_Str + 20)) = 7;
        *((int*)((int)_Str + 16)) = 0;
        *((short*)_Str) = 0;
    }

    /// <summary>
    /// Returns the int at offset 8 of _This as unsigned, so a negative stored value comes back as a
    /// large number.
    /// </summary>
    internal unsafe static uint abfj(std.hq* _This)
    {
        return (uint)(*((int*)((int)_This + 8)));
    }

    /// <summary>
    /// Reads the pointer held in _This and returns the address 12 bytes past it, typed as std.et.
    /// </summary>
    internal unsafe static std.et* abfk(std.afb* _This)
    {
        return (std.et*)(*((int*)_This) + 12);
    }

    internal unsafe static std.iw._Bxty* abfx(std.iw._Bxty* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Registers abgd with _atexit_m so that it runs at shutdown. abge, abgq, abgs and abhe
    /// register abgf, abgr, abgt and abhf the same way.
    /// </summary>
    internal unsafe static void abgc()
    {
        _atexit_m((delegate*<void>)(&abgd));
    }

    internal unsafe static void abge()
    {
        _atexit_m((delegate*<void>)(&abgf));
    }

    /// <summary>
    /// Reinterprets the PreWebFormEmitter pointer as a WebFormEmitter and passes it to abtn. The
    /// cast keeps the address, so the call relies on both types starting at the same place. abgw
    /// does the same with xdj and DotNetEmitter.
    /// </summary>
    internal unsafe static void abgi(pb2cs.PreWebFormEmitter* _This)
    {
        abtn((pb2cs.WebFormEmitter*)_This);
    }

    internal unsafe static void abgq()
    {
        _atexit_m((delegate*<void>)(&abgr));
    }

    internal unsafe static void abgs()
    {
        _atexit_m((delegate*<void>)(&abgt));
    }

    internal unsafe static void abgw(pb2cs.PreWinFormEmitter* _This)
    {
        xdj((pb2cs.DotNetEmitter*)_This);
    }

    /// <summary>
    /// Forwards to the Win32 CopyFileW. A nonzero bFailIfExists makes the copy fail when
    /// lpNewFileName already exists, and a nonzero return means success.
    /// </summary>
    internal unsafe static int CopyFile(char* lpExistingFileName, char* lpNewFileName, int bFailIfExists)
    {
        return CopyFileW(lpExistingFileName, lpNewFileName, bFailIfExists);
    }

    internal unsafe static void abhe()
    {
        _atexit_m((delegate*<void>)(&abhf));
    }

    /// <summary>
    /// Passes the field 940 bytes into the emitter and nameSpace to szg, with 0 and uint.MaxValue
    /// as the last two arguments. abif, abih, abiq and abiu make the same call at their own field
    /// offsets.
    /// </summary>
    internal unsafe static void abho(pb2cs.PreWpfEmitter* _This, std.et* nameSpace)
    {
        szg((std.et*)((int)_This + 940), nameSpace, 0u, uint.MaxValue);
    }

    /// <summary>
    /// Returns true for any emitter pointer.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool abht(pb2cs.StructEmitter* _This)
    {
        return true;
    }

    internal unsafe static void abhz(pb2cs.StructEmitter* _This)
    {
    }

    /// <summary>
    /// Stores info as the int at offset 16 of the node.
    /// </summary>
    internal unsafe static void abic(psc.ast.AstBase* _This, uint info)
    {
        *((int*)((int)_This + 16)) = (int)info;
    }

    /// <summary>
    /// Sets bit 3 (value 8) of the byte at offset 752 and leaves its other bits as they were.
    /// </summary>
    internal unsafe static void abid(psc.ast.AstGroup* _This)
    {
        *((sbyte*)((int)_This + 752)) = (sbyte)(*((byte*)((int)_This + 752)) | 8);
    }

    /// <summary>
    /// Reads the node as PSModifiers and hands mod to aewa.
    /// </summary>
    internal unsafe static void abie(psc.ast.HasModifiers* _This, int mod)
    {
        aewa((psc.ast.PSModifiers*)_This, mod);
    }

    internal unsafe static void abif(psc.ast.HasGenericParameters* _This, std.et* name)
    {
        szg((std.et*)((int)_This + 4), name, 0u, uint.MaxValue);
    }

    internal unsafe static void abih(psc.ast.AstReferenceTypeDecl* _This, std.et* name)
    {
        szg((std.et*)((int)_This + 304), name, 0u, uint.MaxValue);
    }

    /// <summary>
    /// Passes the std.ez field 376 bytes into the declaration, together with name, to tiu.
    /// </summary>
    internal unsafe static void abii(psc.ast.AstReferenceTypeDecl* _This, std.et* name)
    {
        tiu((std.ez*)((int)_This + 376), name);
    }

    /// <summary>
    /// Writes isProperty into bit 2 of the byte at offset 460 using ((v &lt;&lt; 2) ^ old) &amp; 4
    /// ^ old, which keeps every other bit. Example: old 22 (binary 10110) with false gives (22
    /// &amp; 4) ^ 22 = 18, clearing bit 2; with true, (4 ^ 22) &amp; 4 is 0, so the byte stays 22.
    /// </summary>
    internal unsafe static void abim(psc.ast.AstVarDecl* _This, [MarshalAs(UnmanagedType.U1)] bool isProperty)
    {
        *((sbyte*)((int)_This + 460)) = (sbyte)((((isProperty ? 1 : 0) << 2) ^ *((byte*)((int)_This + 460))) & 4 ^ *((byte*)((int)_This + 460)));
    }

    /// <summary>
    /// Applies the same bit merge to the byte at offset 460 for bit 4 (value 16), and abio below
    /// does it for bit 5 (value 32). The three setters therefore share one byte without disturbing
    /// each other.
    /// </summary>
    internal unsafe static void abin(psc.ast.AstVarDecl* _This, [MarshalAs(UnmanagedType.U1)] bool value)
    {
        *((sbyte*)((int)_This + 460)) = (sbyte)((((value ? 1 : 0) << 4) ^ *((byte*)((int)_This + 460))) & 16 ^ *((byte*)((int)_This + 460)));
    }

    internal unsafe static void abio(psc.ast.AstVarDecl* _This, [MarshalAs(UnmanagedType.U1)] bool value)
    {
        *((sbyte*)((int)_This + 460)) = (sbyte)((((value ? 1 : 0) << 5) ^ *((byte*)((int)_This + 460))) & 32 ^ *((byte*)((int)_This + 460)));
    }

    internal unsafe static void abiq(psc.ast.AstPrototype* _This, std.et* type)
    {
        szg((std.et*)((int)_This + 128), type, 0u, uint.MaxValue);
    }

    /// <summary>
    /// Bit 0 of the byte at offset 452 takes isSystem through the same merge, and abis writes bit 4
    /// of that byte.
    /// </summary>
    internal unsafe static void abir(psc.ast.AstPrototype* _This, [MarshalAs(UnmanagedType.U1)] bool isSystem)
    {
        *((sbyte*)((int)_This + 452)) = (sbyte)(((isSystem ? 1 : 0) ^ *((byte*)((int)_This + 452))) & 1 ^ *((byte*)((int)_This + 452)));
    }

    internal unsafe static void abis(psc.ast.AstPrototype* _This, [MarshalAs(UnmanagedType.U1)] bool inst2static)
    {
        *((sbyte*)((int)_This + 452)) = (sbyte)((((inst2static ? 1 : 0) << 4) ^ *((byte*)((int)_This + 452))) & 16 ^ *((byte*)((int)_This + 452)));
    }

    internal unsafe static void abiu(psc.ast.AstEventPrototype* _This, std.et* eventToken)
    {
        szg((std.et*)((int)_This + 460), eventToken, 0u, uint.MaxValue);
    }

    /// <summary>
    /// Stores type as the int at offset 636.
    /// </summary>
    internal unsafe static void abiv(psc.ast.AstFormalParameter* _This, int type)
    {
        *((int*)((int)_This + 636)) = type;
    }

    /// <summary>
    /// Maps access 0 to 16, 1 to 32 and 2 to 64. Any other value, negative ones included, falls
    /// back to 16, so abje(5) returns 16.
    /// </summary>
    internal static int abje(int access)
    {
        switch (access)
        {
            case 0:
                return 16;
            case 1:
                return 32;
        }
        int target;
        if (access == 2)
        {
            target = 64;
        }
        else
        {
            target = 16;
        }

        return target;
    }

    /// <summary>
    /// Fills four words in order, 0, appTarget, 0 and 0, then returns _This.
    /// </summary>
    internal unsafe static pb2cs.SystemAstBuilder* abjf(pb2cs.SystemAstBuilder* _This, int appTarget)
    {
        *((int*)_This) = 0;
        *((int*)((int)_This + 4)) = appTarget;
        *((int*)((int)_This + 8)) = 0;
        *((int*)((int)_This + 12)) = 0;
        return _This;
    }

    /// <summary>
    /// Feeds the table entries named by the class definition into the builder, then runs six more
    /// passes in a fixed order.
    /// </summary>
    internal unsafe static void abjj(pb2cs.SystemAstBuilder* builder, pb2cs.SystemAstBuilder.Tables* tables, psc.ast.AstClassDecl* c, pb2cs.ClassDef* def)
    {
        int index2;
        int index1 = 0;
        pb2cs.SystemAstBuilder.Tables* table2;
        pb2cs.ClassDef* ids2;

        // The int at def+16 is a count and the one at def+20 a first id; entry i sits at (id + i)
        // * 24 plus the table base read from tables+32. With id 5, count 2 and base 4096, the
        // entries are at 4216 and 4240, each passed to abjp with true. A count of zero or less
        // skips the loop.
        if (0 < *((int*)((int)def + 16)))
        {
            pb2cs.SystemAstBuilder.Tables* table1;
            pb2cs.ClassDef* ids1 = (pb2cs.ClassDef*)((int)def + 20);
            table1 = (pb2cs.SystemAstBuilder.Tables*)((int)tables + 32);
            do
            {
                abjp(builder, c, (index1 + *((int*)ids1)) * 24 + *((int*)table1), true);
                index1 = index1 + 1;
            } while (index1 < *((int*)((int)def + 16)));
        }

        index2 = 0;
        // Second range: the count is at def+24 and the first id at def+28, and 32-byte entries
        // from the table at tables+40 each go to abjt with true. This loop and the one above
        // repeat abjm and abjq inline.
        if (0 < *((int*)((int)def + 24)))
        {
            ids2 = (pb2cs.ClassDef*)((int)def + 28);
            table2 = (pb2cs.SystemAstBuilder.Tables*)((int)tables + 40);
            do
            {
                abjt(builder, c, (*((int*)ids2) + index2) * 32 + *((int*)table2), true);
                index2 = index2 + 1;
            } while (index2 < *((int*)((int)def + 24)));
        }
        // The remaining passes run after both loops, in this order. abjn and abjr walk the same
        // two tables again for the ranges at def+48 and def+56, passing false.
        abju(builder, tables, c, def);
        abjz(builder, tables, c, def);
        abjn(builder, tables, c, def);
        abjr(builder, tables, c, def);
        abjv(builder, tables, c, def);
        abkb(builder, tables, c, def);
    }

    /// <summary>
    /// Walks three id ranges of an interface definition, with counts at def+12, +20 and +28 and
    /// each first id right after its count, over the tables at tables+48, +64 and +80. Entries are
    /// 24, 24 and 28 bytes and go to abjt, abjx and abkc in turn, and only abkc also receives
    /// tables. Each loop is skipped when its count is zero or less.
    /// </summary>
    internal unsafe static void abjk(pb2cs.SystemAstBuilder* builder, pb2cs.SystemAstBuilder.Tables* tables, psc.ast.AstInterfaceDecl* i, pb2cs.InterfaceDef* def)
    {
        int index3, index2;
        int index1 = 0;
        pb2cs.SystemAstBuilder.Tables* table3;
        pb2cs.InterfaceDef* ids3;
        pb2cs.SystemAstBuilder.Tables* table2;
        pb2cs.InterfaceDef* ids2;

        if (0 < *((int*)((int)def + 12)))
        {
            pb2cs.SystemAstBuilder.Tables* table1;
            pb2cs.InterfaceDef* ids1 = (pb2cs.InterfaceDef*)((int)def + 16);
            table1 = (pb2cs.SystemAstBuilder.Tables*)((int)tables + 48);
            do
            {
                abjt(builder, i, (index1 + *((int*)ids1)) * 24 + *((int*)table1));
                index1 = index1 + 1;
            } while (index1 < *((int*)((int)def + 12)));
        }

        index2 = 0;
        if (0 < *((int*)((int)def + 20)))
        {
            ids2 = (pb2cs.InterfaceDef*)((int)def + 24);
            table2 = (pb2cs.SystemAstBuilder.Tables*)((int)tables + 64);
            do
            {
                abjx(builder, i, (*((int*)ids2) + index2) * 24 + *((int*)table2));
                index2 = index2 + 1;
            } while (index2 < *((int*)((int)def + 20)));
        }

        index3 = 0;
        if (0 < *((int*)((int)def + 28)))
        {
            ids3 = (pb2cs.InterfaceDef*)((int)def + 32);
            table3 = (pb2cs.SystemAstBuilder.Tables*)((int)tables + 80);
            do
            {
                abkc(builder, tables, i, (*((int*)ids3) + index3) * 28 + *((int*)table3));
                index3 = index3 + 1;
            } while (index3 < *((int*)((int)def + 28)));
        }
    }

    /// <summary>
    /// Runs only the first loop of abjj: ids from def+20, count at def+16, 24-byte entries from
    /// tables+32, each passed to abjp with true.
    /// </summary>
    internal unsafe static void abjm(pb2cs.SystemAstBuilder* builder, pb2cs.SystemAstBuilder.Tables* tables, psc.ast.AstClassDecl* c, pb2cs.ClassDef* def)
    {
        int index = 0;

        if (0 < *((int*)((int)def + 16)))
        {
            pb2cs.SystemAstBuilder.Tables* table;
            pb2cs.ClassDef* ids = (pb2cs.ClassDef*)((int)def + 20);
            table = (pb2cs.SystemAstBuilder.Tables*)((int)tables + 32);
            do
            {
                abjp(builder, c, (index + *((int*)ids)) * 24 + *((int*)table), true);
                index = index + 1;
            } while (index < *((int*)((int)def + 16)));
        }
    }

    /// <summary>
    /// Like abjm, but over the range at def+48 and def+52 of the same table, passing false to abjp.
    /// </summary>
    internal unsafe static void abjn(pb2cs.SystemAstBuilder* builder, pb2cs.SystemAstBuilder.Tables* tables, psc.ast.AstClassDecl* c, pb2cs.ClassDef* def)
    {
        int index = 0;
        if (0 < *((int*)((int)def + 48)))
        {
            pb2cs.SystemAstBuilder.Tables* table;
            pb2cs.ClassDef* ids = (pb2cs.ClassDef*)((int)def + 52);
            table = (pb2cs.SystemAstBuilder.Tables*)((int)tables + 32);
            do
            {
                abjp(builder, c, (index + *((int*)ids)) * 24 + *((int*)table), false);
                index = index + 1;
            } while (index < *((int*)((int)def + 48)));
        }
    }

    /// <summary>
    /// Runs only the second loop of abjj: 32-byte entries from tables+40, count at def+24, first id
    /// at def+28, each passed to abjt with true.
    /// </summary>
    internal unsafe static void abjq(pb2cs.SystemAstBuilder* builder, pb2cs.SystemAstBuilder.Tables* tables, psc.ast.AstClassDecl* c, pb2cs.ClassDef* def)
    {
        int index = 0;

        if (0 < *((int*)((int)def + 24)))
        {
            pb2cs.SystemAstBuilder.Tables* table;
            pb2cs.ClassDef* ids = (pb2cs.ClassDef*)((int)def + 28);
            table = (pb2cs.SystemAstBuilder.Tables*)((int)tables + 40);
            do
            {
                abjt(builder, c, (index + *((int*)ids)) * 32 + *((int*)table), true);
                index = index + 1;
            } while (index < *((int*)((int)def + 24)));
        }
    }

    /// <summary>
    /// Uses abjq's table with the range at def+56 and def+60, passing false as the flag.
    /// </summary>
    internal unsafe static void abjr(pb2cs.SystemAstBuilder* builder, pb2cs.SystemAstBuilder.Tables* tables, psc.ast.AstClassDecl* c, pb2cs.ClassDef* def)
    {
        int index = 0;

        if (0 < *((int*)((int)def + 56)))
        {
            pb2cs.SystemAstBuilder.Tables* table;
            pb2cs.ClassDef* ids = (pb2cs.ClassDef*)((int)def + 60);
            table = (pb2cs.SystemAstBuilder.Tables*)((int)tables + 40);
            do
            {
                abjt(builder, c, (index + *((int*)ids)) * 32 + *((int*)table), false);
                index = index + 1;
            } while (index < *((int*)((int)def + 56)));
        }
    }

    /// <summary>
    /// Runs only the first loop of abjk: 24-byte entries from tables+48, count at def+12, first id
    /// at def+16, each passed to the three-argument abjt.
    /// </summary>
    internal unsafe static void abjs(pb2cs.SystemAstBuilder* builder, pb2cs.SystemAstBuilder.Tables* tables, psc.ast.AstInterfaceDecl* @in, pb2cs.InterfaceDef* def)
    {
        int index = 0;

        if (0 < *((int*)((int)def + 12)))
        {
            pb2cs.SystemAstBuilder.Tables* table;
            pb2cs.InterfaceDef* ids = (pb2cs.InterfaceDef*)((int)def + 16);
            table = (pb2cs.SystemAstBuilder.Tables*)((int)tables + 48);
            do
            {
                abjt(builder, @in, (index + *((int*)ids)) * 24 + *((int*)table));
                index = index + 1;
            } while (index < *((int*)((int)def + 12)));
        }
    }
}
