/*
 * Provides small native-layout helpers that read and write fields at fixed byte offsets of
 * pointers passed in, forwarding most real work to other Module1 routines. Several groups work
 * together: setters that wire compiler, importer and flag fields into emitter objects; accessors
 * over a character buffer whose data sits either inline or behind a pointer depending on the word
 * at offset 20; and routines that manage a contiguous array of 1112-byte Pb2csOptions records
 * through three words (begin, end, limit). Array routines expect the three words zeroed by aazp
 * before aazt, aazr, aazs or abay are used. Pointers are stored as 32-bit int values throughout.
 */
using System.Runtime.InteropServices;
using std;
using pb2cs;
using Gdiplus;

internal partial class Module1
{
    internal static unsafe agz* aaqt(afe* a)
    {
        // Treats the first word of a as an address and returns the address 12 bytes past it, so
        // the result points inside the object that word refers to.
        return (agz*)(*(int*)a + 12);
    }

    internal static unsafe ahb* yje(ahb* a)
    {
        *(int*)a = 0;
        return a;
    }

    internal static unsafe agy* aaqv(afd* a)
    {
        // Same pattern as aaqt: the word at offset 0 plus 12 bytes.
        return (agy*)(*(int*)a + 12);
    }

    internal static unsafe aha* yjc(aha* a)
    {
        *(int*)a = 0;
        return a;
    }

    internal static unsafe agu* aaqx(agu* a, anu* _Parg, ahc* _Al)
    {
        anu copy = *(anu*)_Parg;
        return a;
    }

    internal static unsafe agu._Node* aaqy(agt* a, uint _Count)
    {
        // Delegates to aase with a second argument of 0; a itself is not read.
        return aase(_Count, 0u);
    }

    internal static unsafe uint aaqz(agp* a)
    {
        // Returns the 32-bit count stored at offset 8; aaze reads the same offset of hp to test
        // for zero.
        return *(uint*)((nuint)a + 8u);
    }

    internal static unsafe agx* aara(agx* a, anu* _Parg, ahf* _Al)
    {
        anu copy = *(anu*)_Parg;
        return a;
    }

    internal static unsafe agx._Node* aarb(agw* a, uint _Count)
    {
        return aash(_Count, 0u);
    }

    internal static unsafe uint aarc(afh* a)
    {
        return *(uint*)((nuint)a + 8u);
    }

    internal static unsafe agi* aard(afh* a, agi* b)
    {
        return b;
    }

    internal static unsafe afy* aare(afy* a, di* _Parg, agi* _Al)
    {
        di copy = *(di*)_Parg;
        return a;
    }

    internal static unsafe afy._Node* aarf(afx* a, uint _Count)
    {
        return aask(_Count, 0u);
    }

    internal static unsafe anz* aarg(anz* a, anu _Parg)
    {
        return a;
    }

    internal static unsafe aoa* aarh(aoa* a, anu _Parg)
    {
        return a;
    }

    internal static unsafe aob* aari(aob* a, di _Parg)
    {
        return a;
    }

    internal static unsafe ags* aark(hp* a, ags* b, afd _Where, agy* _Val)
    {
        // Builds the value with aats first and passes its result to aasl, so b is filled by aasl
        // and returned to the caller.
        aasl(a, b, _Where, aats((agq*)a, _Val));
        return b;
    }

    internal static unsafe agv* aarm(agp* a, agv* b, afe _Where, agz* _Val)
    {
        // Same two-step shape as aark: aatw produces the value, aasn writes into b.
        aasn(a, b, _Where, aatw((agr*)a, _Val));
        return b;
    }

    internal static unsafe afg* aaro(afg* _Arg)
    {
        return _Arg;
    }

    internal static unsafe afw* aarp(afh* a, afw* b, afa _Where, age* _Val)
    {
        // aaua converts _Val before aasp fills b at position _Where.
        aasp(a, b, _Where, aaua((afo*)a, _Val));
        return b;
    }

    internal static unsafe gk* aarq(agy* _Val)
    {
        return (gk*)_Val;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool aarr(gk* _Left, gk* _Right)
    {
        bool result;
        // The byte offsets read here are 16 for the character count and 20 for the value that
        // chooses the storage: at 8 or above the chars are reached through the pointer at offset
        // 0, below 8 they sit inside the object itself.
        uint rightSize = *(uint*)((nuint)_Right + 16u);
        char* rightPtr;
        if (8u <= *(uint*)((nuint)_Right + 20u))
        {
            rightPtr = (char*)(*(int*)_Right);
        }
        else
        {
            rightPtr = (char*)_Right;
        }
        // Returns true at once when tfa on left against right's chars gives a negative result;
        // otherwise the comparison is run the other way round. Example: if both calls give 0, the
        // result comes from vej on the fields at offset 28 of each side; if the reverse call is
        // negative, the result is false.
        if (tfa((et*)_Left, 0u, *(uint*)((nuint)_Left + 16u), rightPtr, rightSize) >= 0)
        {
            uint leftSize = *(uint*)((nuint)_Left + 16u);
            char* ptr;
            if (8u <= *(uint*)((nuint)_Left + 20u))
            {
                ptr = (char*)(*(int*)_Left);
            }
            else
            {
                ptr = (char*)_Left;
            }
            // Both checks are needed: the reverse tfa rules out right ordering before left, and
            // vej on the offset-28 fields then breaks the tie when the texts compare equal both
            // ways.
            if (tfa((et*)_Right, 0u, *(uint*)((nuint)_Right + 16u), ptr, leftSize) < 0 || !vej((et*)((nuint)_Left + 28u), (et*)((nuint)_Right + 28u)))
            {
                result = false;
                return result;
            }
        }
        result = true;
        return result;
    }

    internal static unsafe gk* aars(agz* _Val)
    {
        return (gk*)_Val;
    }

    internal static unsafe afh* aart(afh* _Arg)
    {
        return _Arg;
    }

    internal static unsafe et* aaru(age* _Val)
    {
        return (et*)_Val;
    }

    internal static unsafe NvoOptions* aarv(NvoOptions* _Arg)
    {
        return _Arg;
    }

    internal static unsafe VariableSpec* aarw(VariableSpec* _Arg)
    {
        return _Arg;
    }

    internal static unsafe MethodSpec* aarx(MethodSpec* _Arg)
    {
        return _Arg;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool aasa(agi* _Left, agi* _Right)
    {
        // Always returns false, whatever the two pointers are.
        return false;
    }

    internal static unsafe void aasb(afy._Node** _Left, afy._Node** _Right)
    {
        // Exchanges the two node pointers through a temporary; neither node is touched.
        afy._Node* node = *_Left;
        *_Left = *_Right;
        *_Right = node;
    }

    internal static unsafe agt* aasd(agt* a, ahc* b)
    {
        return a;
    }

    internal static unsafe agw* aasg(agw* a, ahf* b)
    {
        return a;
    }

    internal static unsafe afx* aasj(afx* a, agi* b)
    {
        return a;
    }

    internal static unsafe afa* yen(afa* a)
    {
        *(int*)a = 0;
        return a;
    }

    internal static unsafe afa* aasu(afa* a)
    {
        // Forwards to aatb on the same memory viewed as agg, then returns a for chaining.
        aatb((agg*)a);
        return a;
    }

    internal static unsafe afe* aasv(afe* a)
    {
        aatd((ahb*)a);
        return a;
    }

    internal static unsafe afd* aasw(afd* a)
    {
        aatf((aha*)a);
        return a;
    }

    internal static unsafe uint aasx(hp* a)
    {
        // Returns the same fixed constant regardless of a; aatj returns the same value for ahc.
        return 30678337u;
    }

    internal static unsafe uint aasy(agp* a)
    {
        // Fixed constant independent of a, matching aatk.
        return 38347922u;
    }

    internal static unsafe uint aasz(afh* a)
    {
        // Fixed constant independent of a, matching aatl.
        return 22845570u;
    }

    internal static unsafe afw* aata(afw* a)
    {
        aatb((agg*)a);
        return a;
    }

    internal static unsafe agg* yes(agg* a)
    {
        *(int*)a = 0;
        return a;
    }

    internal static unsafe agv* aatc(agv* a)
    {
        aatd((ahb*)a);
        return a;
    }

    internal static unsafe ags* aate(ags* a)
    {
        aatf((aha*)a);
        return a;
    }

    internal static unsafe uint aatj(ahc* a)
    {
        return 30678337u;
    }

    internal static unsafe uint aatk(ahf* a)
    {
        return 38347922u;
    }

    internal static unsafe uint aatl(agi* a)
    {
        return 22845570u;
    }

    internal static unsafe er* aatp(er* _Arg)
    {
        return _Arg;
    }

    internal static unsafe gk* aatq(gk* _Arg)
    {
        return _Arg;
    }

    internal static unsafe agy* aatr(agy* _Arg)
    {
        return _Arg;
    }

    internal static unsafe bidirectional_iterator_tag* aatt(bidirectional_iterator_tag* a, ags* b)
    {
        return a;
    }

    internal static unsafe agz* aatv(agz* _Arg)
    {
        return _Arg;
    }

    internal static unsafe bidirectional_iterator_tag* aatx(bidirectional_iterator_tag* a, agv* b)
    {
        return a;
    }

    internal static unsafe age* aatz(age* _Arg)
    {
        return _Arg;
    }

    internal static unsafe ags* aaub(ags* _Arg)
    {
        return _Arg;
    }

    internal static unsafe agv* aaud(agv* _Arg)
    {
        return _Arg;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool aauf(agi* a, agi* b)
    {
        // Always returns true for any pair.
        return true;
    }

    internal static unsafe afy._Node** aaug(afy._Node** _Arg)
    {
        return _Arg;
    }

    internal static unsafe agy* aauh(agy* _Arg)
    {
        return _Arg;
    }

    internal static unsafe void aaui(ahc* _Alval, agy* _Pdest, agy* _Src)
    {
        // Thin forwarder; ordering of the three arguments is kept as given.
        aauy(_Alval, _Pdest, _Src);
    }

    internal static unsafe agz* aauj(agz* _Arg)
    {
        return _Arg;
    }

    internal static unsafe void aauk(ahf* _Alval, agz* _Pdest, agz* _Src)
    {
        aauz(_Alval, _Pdest, _Src);
    }

    internal static unsafe age* aaul(age* _Arg)
    {
        return _Arg;
    }

    internal static unsafe void aaum(agi* _Alval, age* _Pdest, age* _Src)
    {
        // Copies _Src into the slot at _Pdest with aavk. A null _Pdest counts as success and
        // nothing is built; if aavk throws, the finally block calls delete on the slot before the
        // exception continues.
        age* ptr = _Pdest;
        bool success = false;
        try
        {
            if (_Pdest == null)
            {
                success = true;
            }
            else
            {
                aavk(_Pdest, _Src);
                success = true;
            }
        }
        finally
        {
            if (!success)
            {
                delete((void*)ptr, (void*)_Pdest);
            }
        }
    }

    internal static unsafe ags* aauq(ags* _Arg)
    {
        return _Arg;
    }

    internal static unsafe agv* aaur(agv* _Arg)
    {
        return _Arg;
    }

    internal static unsafe afw* aaus(afw* _Arg)
    {
        return _Arg;
    }

    internal static unsafe agv* aaut(agv* a)
    {
        yjf((ahb*)a);
        return a;
    }

    internal static unsafe ags* aauu(ags* a)
    {
        yjd((aha*)a);
        return a;
    }

    internal static unsafe void aauv(ahc* _Alval, agy* _Pdest, agy* _Src)
    {
        aavf(_Alval, _Pdest, _Src);
    }

    internal static unsafe void aauw(ahf* _Alval, agz* _Pdest, agz* _Src)
    {
        aavg(_Alval, _Pdest, _Src);
    }

    /// <summary>
    /// Same guarded construction as aaum, but the copy is done by afdn instead of aavk.
    /// </summary>
    internal static unsafe void aaux(agi* _Alval, age* _Pdest, age* _Src)
    {
        age* ptr = _Pdest;
        bool success = false;
        try
        {
            if (_Pdest == null)
            {
                success = true;
            }
            else
            {
                afdn(_Pdest, _Src);
                success = true;
            }
        }
        finally
        {
            if (!success)
            {
                delete((void*)ptr, (void*)_Pdest);
            }
        }
    }

    /// <summary>
    /// Same guarded pattern as aaum with aavk; a is not read.
    /// </summary>
    internal static unsafe void aava(agi* a, age* _Ptr, age* _Val)
    {
        age* ptr = _Ptr;
        bool success = false;
        try
        {
            if (_Ptr == null)
            {
                success = true;
            }
            else
            {
                aavk(_Ptr, _Val);
                success = true;
            }
        }
        finally
        {
            if (!success)
            {
                delete((void*)ptr, (void*)_Ptr);
            }
        }
    }

    internal static unsafe afw* aavd(afw* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Same guarded pattern as aaux with afdn; a is not read.
    /// </summary>
    internal static unsafe void aavh(agi* a, age* _Ptr, age* _Val)
    {
        age* ptr = _Ptr;
        bool success = false;
        try
        {
            if (_Ptr == null)
            {
                success = true;
            }
            else
            {
                afdn(_Ptr, _Val);
                success = true;
            }
        }
        finally
        {
            if (!success)
            {
                delete((void*)ptr, (void*)_Ptr);
            }
        }
    }

    internal static unsafe gk* aavo(gk* _Arg)
    {
        return _Arg;
    }

    internal static unsafe MethodSpec* aavp(MethodSpec* _Arg)
    {
        return _Arg;
    }

    internal static unsafe VariableSpec* aavq(VariableSpec* _Arg)
    {
        return _Arg;
    }

    internal static unsafe NvoOptions* aavr(NvoOptions* _Arg)
    {
        return _Arg;
    }

    internal static unsafe gk* aavs(gk* _Arg)
    {
        return _Arg;
    }

    internal static unsafe MethodSpec* aavt(MethodSpec* _Arg)
    {
        return _Arg;
    }

    internal static unsafe VariableSpec* aavu(VariableSpec* _Arg)
    {
        return _Arg;
    }

    internal static unsafe NvoOptions* aavv(NvoOptions* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Stores b as one byte at offset 776: 1 for true, 0 for false.
    /// </summary>
    internal static unsafe void aavw(psc.ast.AstGroup* a, [MarshalAs(UnmanagedType.U1)] bool b)
    {
        *(byte*)((nuint)a + 776u) = ((byte)(b ? 1 : 0) != 0) ? ((byte)1) : ((byte)0);
    }

    internal static unsafe psc.AppFontInfo* aawe(psc.AppFontInfo* a)
    {
        // Resets the buffer at offset 12 to an empty inline state: limit word 7 (below 8, so the
        // inline branch is used by readers), count 0 and a zero first char.
        et* ptr = (et*)((nuint)a + 12u);
        *(int*)((nuint)ptr + 20u) = 7;
        *(int*)((nuint)ptr + 16u) = 0;
        *(short*)(ptr) = 0;
        return a;
    }

    internal static unsafe void aawf(psc.AppFontInfo* a)
    {
        et* ptr = (et*)((nuint)a + 12u);
        // Frees the separate storage only when the limit word at offset 20 is 8 or more; an inline
        // buffer has nothing to free. The buffer is then reset exactly as aawe does.
        if (8u <= *(uint*)((nuint)ptr + 20u))
        {
            delete(*(int*)(ptr));
        }
        *(int*)((nuint)ptr + 20u) = 7;
        *(int*)((nuint)ptr + 16u) = 0;
        *(short*)(ptr) = 0;
    }

    internal static unsafe int CreateDirectory(char* lpPathName, _SECURITY_ATTRIBUTES* lpSecurityAttributes)
    {
        // Forwards unchanged to the Win32 wide-character CreateDirectoryW and returns its result.
        return CreateDirectoryW(lpPathName, lpSecurityAttributes);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool aawg(NvoOptions* a)
    {
        // True when the 32-bit field at offset 120 is nonzero.
        return ((*(int*)((nuint)a + 120u) != 0) ? 1 : 0) != 0;
    }

    internal static unsafe et* aawh(pb2cs.DotNetImporterException* a)
    {
        return (et*)a;
    }

    internal static unsafe et* aawi(pb2cs.PBDotNetImporterException* a)
    {
        return (et*)a;
    }

    internal static unsafe et* aawj(psc.PSGroup* a)
    {
        // Returns the address 36 bytes into the group object, viewed as et.
        return (et*)((nuint)a + 36u);
    }

    internal static unsafe void aawo(pb2cs.DotNetEmitter* a, psc.IPSCompiler* compiler)
    {
        *(int*)((nuint)a + 12u) = (int)compiler;
    }

    /// <summary>
    /// Debug-info flag is kept as a single byte at offset 605; aawq uses the next byte, 606.
    /// </summary>
    internal static unsafe void aawp(pb2cs.DotNetEmitter* a, [MarshalAs(UnmanagedType.U1)] bool genDebugInfo)
    {
        *(byte*)((nuint)a + 605u) = (byte)(((byte)(genDebugInfo ? 1 : 0) != 0) ? 1 : 0);
    }

    internal static unsafe void aawq(pb2cs.DotNetEmitter* a, [MarshalAs(UnmanagedType.U1)] bool usepbd)
    {
        *(byte*)((nuint)a + 606u) = (byte)(((byte)(usepbd ? 1 : 0) != 0) ? 1 : 0);
    }

    internal static unsafe void aawr(pb2cs.DotNetEmitter* a, pb2cs.DotNetImporter* import)
    {
        *(int*)((nuint)a + 656u) = (int)import;
    }

    internal static unsafe void aawv(pb2cs.DotNetEmitter* a, et* fullXamlDir)
    {
        // szg copies fullXamlDir into the field at offset 776, passing 0 and uint.MaxValue as its
        // start and count arguments.
        szg((et*)((nuint)a + 776u), fullXamlDir, 0u, uint.MaxValue);
    }

    internal static unsafe void aaww(pb2cs.WpfEmitter* a, int subType)
    {
        *(int*)((nuint)a + 908u) = subType;
    }

    internal static unsafe void aawx(pb2cs.WpfMgrtnEmitter* a, pb2cs.DotNetImporter* import)
    {
        *(int*)((nuint)a + 296u) = (int)import;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool aawy(WpfMgrtnEmitter* a)
    {
        // Reads the flag byte at offset 65; any nonzero byte counts as true.
        return *(byte*)((nuint)a + 65u) != 0;
    }

    internal static unsafe void aawz(pb2cs.NvoDependencyAnalyzer* a, psc.PSGroupResolver* r)
    {
        *(int*)((nuint)a + 4u) = (int)r;
    }

    internal static unsafe anh* aaxa(pb2cs.NvoDependencyAnalyzer* a)
    {
        // Returns the address of the embedded field at offset 8, not a copy.
        return (anh*)((nuint)a + 8u);
    }

    internal static unsafe et* aaxb(psc.TypeCheckerException* a)
    {
        return (et*)a;
    }

    internal static unsafe void aaxc(pb2cs.DupNameProcessor* a, psc.IPSCompiler* compiler)
    {
        *(int*)((nuint)a + 32u) = (int)compiler;
    }

    internal static unsafe psc.ast.AstGroup* aaxe()
    {
        // Returns the shared static sse, so every caller gets the same AstGroup.
        return sse;
    }

    internal static unsafe SizeF* aaxf(SizeF* a, SizeF* size)
    {
        *(float*)a = *(float*)size;
        *(float*)((nuint)a + 4u) = *(float*)((nuint)size + 4u);
        return a;
    }

    internal static unsafe Size* aaxg(Size* a, Size* size)
    {
        *(int*)a = *(int*)size;
        *(int*)((nuint)a + 4u) = *(int*)((nuint)size + 4u);
        return a;
    }

    internal static unsafe PointF* aaxh(PointF* a, PointF* point)
    {
        *(float*)a = *(float*)point;
        *(float*)((nuint)a + 4u) = *(float*)((nuint)point + 4u);
        return a;
    }

    internal static unsafe Point* aaxi(Point* a, Point* point)
    {
        *(int*)a = *(int*)point;
        *(int*)((nuint)a + 4u) = *(int*)((nuint)point + 4u);
        return a;
    }

    internal static unsafe StringFormat* aaxk(StringFormat* a, StringFormat* source)
    {
        *(int*)a = 0;
        *(int*)((nuint)a + 4u) = GdipCloneStringFormat(*(int*)source, (GpStringFormat**)a);
        return a;
    }

    internal static unsafe void aaxm(GraphicsPath* a, GpPath* nativePath)
    {
        *(int*)a = (int)nativePath;
    }

    internal static unsafe int aaxn(GraphicsPath* a, int status)
    {
        // Only a nonzero status is recorded at offset 4; a zero status leaves any earlier stored
        // status in place.
        if (status != 0)
        {
            *(int*)((nuint)a + 4u) = status;
            return status;
        }
        return 0;
    }

    internal static int aaxo()
    {
        return 0;
    }

    internal static void aaxp()
    {
    }

    internal static unsafe void aaxy(Pb2csOptions* options, std.et* value)
    {
        // Forwards to aaxx on the field 88 bytes into options.
        aaxx((ez*)((nuint)options + 88u), value);
    }

    internal static unsafe wd* unm(et* a, wd* b)
    {
        char* ptr;
        // Yields the first char: the pointer at offset 0 when the limit word at offset 20 is 8 or
        // more, otherwise the object's own address.
        if (8u <= *(uint*)((nuint)a + 20u))
        {
            ptr = (char*)(*(int*)(a));
        }
        else
        {
            char* ptr2 = (char*)a;
            ptr = ptr2;
        }
        *(int*)b = (int)ptr;
        return b;
    }

    internal static unsafe wd* unn(et* a, wd* b)
    {
        char* ptr;
        if (8u <= *(uint*)((nuint)a + 20u))
        {
            ptr = (char*)(*(int*)(a));
        }
        else
        {
            char* ptr2 = (char*)a;
            ptr = ptr2;
        }
        *(int*)b = (int)(*(int*)((nuint)a + 16u) * 2 + (nint)ptr);
        return b;
    }

    internal static unsafe ez* afca(ez* a, ez* _Right)
    {
        // Skipped on self-assignment because clearing _Right afterwards would also clear a.
        if (a != _Right)
        {
            // tja runs on a's current contents before its three words are overwritten, then the
            // words are taken from _Right and _Right's words are zeroed, leaving it empty.
            tja(a);
            aemz((_Container_base0*)a, (_Container_base0*)_Right);
            *(int*)a = *(int*)_Right;
            *(int*)((nuint)a + 4u) = *(int*)((nuint)_Right + 4u);
            *(int*)((nuint)a + 8u) = *(int*)((nuint)_Right + 8u);
            *(int*)_Right = 0;
            *(int*)((nuint)_Right + 4u) = 0;
            *(int*)((nuint)_Right + 8u) = 0;
        }
        return a;
    }

    internal static unsafe afd* yhf(hp* a, afd* b)
    {
        *(int*)b = *(int*)((nuint)a + 4u);
        return b;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool aaze(hp* a)
    {
        // True when the count at offset 8 is zero.
        return ((*(int*)((nuint)a + 8u) == 0) ? 1 : 0) != 0;
    }

    internal static unsafe afe* yhj(agp* a, afe* b)
    {
        *(int*)b = *(int*)((nuint)a + 4u);
        return b;
    }

    internal static unsafe afg* aazf(afg* a, afg* _Right)
    {
        // Delegates to aaqm and returns a for chaining; abap does the same for afh.
        aaqm((afh*)a, (afh*)_Right);
        return a;
    }

    internal static unsafe afa* ybe(afh* a, afa* b)
    {
        *(int*)b = *(int*)((nuint)a + 4u);
        return b;
    }

    internal static unsafe et* aazg(bi* a)
    {
        // Treats the first word of a as the address of the result.
        return (et*)(*(int*)a);
    }

    internal static unsafe anh* aaiy(anh* a, anh* _Right)
    {
        aajd((ani*)a, (ani*)_Right);
        return a;
    }

    internal static unsafe anh* afdo(anh* a, anh* _Right)
    {
        afdp((ani*)a, (ani*)_Right);
        return a;
    }

    internal static unsafe anf* afdb(ani* a, anf* b)
    {
        *(int*)b = *(int*)((nuint)a + 4u);
        return b;
    }

    internal static unsafe uint aazh(ani* a)
    {
        return *(uint*)((nuint)a + 8u);
    }

    internal static unsafe anr* aazi(ani* a, anr* b, psc.PSGroup** _Val)
    {
        // Calls the four-argument aazi overload with false as the last argument, not itself.
        aazi(a, b, _Val, false);
        return b;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool aazj(sj* a)
    {
        return ((*(int*)((nuint)a + 16u) == 0) ? 1 : 0) != 0;
    }

    internal static unsafe void aazl(sj* a)
    {
        // Decrements the counter at offset 16 if it is nonzero; when it reaches zero the word at
        // offset 12 is cleared as well. Example: counter 1 becomes 0 and offset 12 is set to 0;
        // counter 0 is left alone.
        var num = *(uint*)((nuint)a + 16u);
        if (num != 0)
        {
            uint num2 = num - 1;
            *(int*)((nuint)a + 16u) = (int)num2;
            if (num2 == 0)
            {
                *(int*)((nuint)a + 12u) = 0;
            }
        }
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool aazm(anw* a)
    {
        // True when the 32-bit field at offset 100 is nonzero.
        return ((*(int*)((nuint)a + 100u) != 0) ? 1 : 0) != 0;
    }

    internal static unsafe wd* uyo(wd* a)
    {
        *(int*)a = 0;
        return a;
    }

    internal static unsafe apc* aazp(apc* a)
    {
        *(int*)a = 0;
        *(int*)((nuint)a + 4u) = 0;
        *(int*)((nuint)a + 8u) = 0;
        return a;
    }

    internal static unsafe void aazq(apc* a)
    {
        abay(a);
    }

    internal static unsafe uint aazr(apc* a)
    {
        // Element count is the byte span divided by the 1112-byte record stride. Example: begin
        // 1000, end 3224 gives 2.
        return (uint)((*(int*)((nuint)a + 4u) - *(int*)a) / 1112);
    }

    internal static unsafe Pb2csOptions* aazs(apc* a, uint _Pos)
    {
        // No bounds check: _Pos is scaled by 1112 and added to begin.
        return (Pb2csOptions*)((int)(_Pos * 1112u) + *(int*)a);
    }

    internal static unsafe void aazt(apc* a, Pb2csOptions* _Val)
    {
        var num = *(uint*)((nuint)a + 4u);

        // Chooses the path by whether _Val lies inside the current array, in [begin, end).
        if ((nuint)_Val >= num || *(uint*)a > (nuint)_Val)
        {
            if (num == *(int*)((nuint)a + 8u))
            {
                // Called only when end equals the limit word, so there is room for one more
                // record.
                abax(a, 1u);
            }
            var val = *(int*)((nuint)a + 4u);
            var op = (Pb2csOptions*)val;
            bool flag = false;

            try
            {
                if (val == 0)
                {
                    flag = true;
                }
                else
                {
                    // The new record is built in place at end by copying _Val; end advances by one
                    // stride only after construction finishes.
                    aaxw((Pb2csOptions*)val, _Val);
                    flag = true;
                }
            }
            finally
            {
                if (!flag)
                {
                    delete((void*)op, (void*)val);
                }
            }
            *(int*)((nuint)a + 4u) += 1112;
        }
        else
        {
            // The index is taken before abax is called, and the source address is rebuilt from
            // begin afterwards, so the copy reads from wherever begin points after abax. Example:
            // _Val at begin plus 2224 gives index 2.
            var index = ((nint)_Val - *(int*)a) / 1112;
            if (num == *(int*)((nuint)a + 8u))
            {
                abax(a, 1u);
            }
            var source = (Pb2csOptions*)(index * 1112 + *(int*)a);
            var dest = (Pb2csOptions*)(*(int*)((nuint)a + 4u));
            var op3 = dest;
            bool flag = false;
            try
            {
                if (dest == null)
                {
                    flag = true;
                }
                else
                {
                    aaxw(dest, source);
                    flag = true;
                }
            }
            finally
            {
                if (!flag)
                {
                    delete((void*)op3, (void*)dest);
                }
            }
            *(int*)((nuint)a + 4u) += 1112;
        }
    }

    internal static unsafe age* aazu(agg* a)
    {
        return (age*)(*(int*)a + 12);
    }

    internal static unsafe afw* ydj(afw* a)
    {
        *(int*)a = 0;
        return a;
    }

    internal static unsafe apd* aazw(apd* a, DotNetEmitter* _Ptr)
    {
        *(int*)a = (int)_Ptr;
        return a;
    }

    internal static unsafe DotNetEmitter* aazz(apd* a)
    {
        return (DotNetEmitter*)(*(int*)a);
    }

    internal static unsafe DotNetEmitter* abaa(apd* a)
    {
        return (DotNetEmitter*)(*(int*)((nuint)a + 0u));
    }

    internal static unsafe ape* abab(ape* a, EntryPointEmitter* _Ptr)
    {
        *(int*)a = (int)_Ptr;
        return a;
    }

    internal static unsafe EntryPointEmitter* abae(ape* a)
    {
        return (EntryPointEmitter*)(*(int*)a);
    }

    internal static unsafe EntryPointEmitter* abaf(ape* a)
    {
        return (EntryPointEmitter*)(*(int*)((nuint)a + 0u));
    }

    internal static unsafe aph* abag(aph* a, psc.IEmitter* _Ptr)
    {
        *(int*)a = (int)_Ptr;
        return a;
    }

    internal static unsafe psc.IEmitter* abaj(aph* a)
    {
        return (psc.IEmitter*)(*(int*)a);
    }

    internal static unsafe api* abak(api* a, DupNameProcessor* _Ptr)
    {
        *(int*)a = (int)_Ptr;
        return a;
    }

    internal static unsafe DupNameProcessor* abam(api* a)
    {
        return (DupNameProcessor*)(*(int*)a);
    }

    internal static unsafe DupNameProcessor* aban(api* a)
    {
        return (DupNameProcessor*)(*(int*)((nuint)a + 0u));
    }

    internal static unsafe void abao(ez* a, ez* _Right)
    {
        if (a != _Right)
        {
            tja(a);
            aemz((_Container_base0*)a, (_Container_base0*)_Right);
            *(int*)a = *(int*)_Right;
            *(int*)((nuint)a + 4u) = *(int*)((nuint)_Right + 4u);
            *(int*)((nuint)a + 8u) = *(int*)((nuint)_Right + 8u);
            *(int*)_Right = 0;
            *(int*)((nuint)_Right + 4u) = 0;
            *(int*)((nuint)_Right + 8u) = 0;
        }
    }

    internal static unsafe afh* abap(afh* a, afh* _Right)
    {
        aaqm(a, _Right);
        return a;
    }

    internal static unsafe afa* aapt(afh* a, afa* b, et* _Keyval)
    {
        *(int*)b = afdh(a, _Keyval);
        return b;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool abaq(ht* a)
    {
        return ((*(int*)((nuint)a + 84u) != 0) ? 1 : 0) != 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool abar(apl* a)
    {
        // True when the counter at offset 16 is zero; abat below decrements it.
        return ((*(int*)((nuint)a + 16u) == 0) ? 1 : 0) != 0;
    }

    internal static unsafe void abat(apl* a)
    {
        // Same decrement rule as aazl: offset 12 is cleared when offset 16 reaches zero.
        var num = *(uint*)((nuint)a + 16u);
        if (num != 0)
        {
            uint num2 = num - 1;
            *(int*)((nuint)a + 16u) = (int)num2;
            if (num2 == 0)
            {
                *(int*)((nuint)a + 12u) = 0;
            }
        }
    }

    internal static unsafe wd* abau(wd* a, int _Off)
    {
        *(int*)(a) += _Off * 2;
        return a;
    }

    internal static unsafe int abav(wd* a, wd* _Right)
    {
        // Byte difference halved gives a char count. Example: addresses 1010 and 1000 give 5.
        return (*(int*)a - *(int*)_Right) >> 1;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool abaw(apc* a, Pb2csOptions* _Ptr)
    {
        // True only when _Ptr lies in [begin, end); the limit word is not considered.
        return (nuint)_Ptr < *(uint*)((nuint)a + 4u) && *(uint*)a <= (nuint)_Ptr;
    }

    internal static unsafe void abay(apc* a)
    {
        // An array whose begin is zero skips destruction and freeing, and just has its words
        // zeroed.
        if (*(int*)a != 0)
        {
            aemq((_Container_base0*)a);
            var end = (Pb2csOptions*)(*(int*)((nuint)a + 4u));
            var val = (Pb2csOptions*)(*(int*)a);
            if (val != end)
            {
                do
                {
                    // xxa runs on each record in turn, stepping 1112 bytes from begin up to end,
                    // before the storage itself is deleted.
                    xxa(val);
                    val = (Pb2csOptions*)((nint)val + 1112);
                }
                while (val != end);
            }
            delete(*(int*)a);
        }
        *(int*)((nuint)a + 0u) = 0;
        *(int*)((nuint)a + 4u) = 0;
        *(int*)((nuint)a + 8u) = 0;
    }

    internal static unsafe void abaz(apc* a, Pb2csOptions* b, Pb2csOptions* c)
    {
    }

    internal static unsafe apm* abba(apm* a, apj* _Al)
    {
        *(int*)a = 0;
        *(int*)((nuint)a + 4u) = 0;
        *(int*)((nuint)a + 8u) = 0;
        return a;
    }

    internal static unsafe void abbb(apm* a)
    {
    }

    internal static unsafe apj* abbc(apj* a)
    {
        return a;
    }

    internal static unsafe apj* abbc(apj* a, apj* b)
    {
        return a;
    }

    internal static unsafe age* abbd(agg* a)
    {
        return (age*)(*(int*)a + 12);
    }

    internal static unsafe afw* aazv(afw* a)
    {
        // Forwards to yet on the same memory viewed as agg.
        yet((agg*)a);
        return a;
    }

    internal static unsafe void abbh(apn* a)
    {
    }

    internal static unsafe void abbi(apo* a)
    {
    }

    internal static unsafe ic* abbj(ez* a, ic* b)
    {
        return b;
    }

    internal static unsafe void abbk(ani* a, ani* _Right)
    {
        if (a != _Right)
        {
            // aajv runs on a first; after aemz, the words at offsets 4 and 8 are swapped with
            // _Right's, so _Right receives a's values as they stand after aajv.
            aajv(a);
            aemz((_Container_base0*)a, (_Container_base0*)_Right);
            var val = *(int*)((nuint)a + 4u);
            *(int*)((nuint)a + 4u) = *(int*)((nuint)_Right + 4u);
            *(int*)((nuint)_Right + 4u) = val;
            var num = *(uint*)((nuint)a + 8u);
            *(int*)((nuint)a + 8u) = *(int*)((nuint)_Right + 8u);
            *(int*)((nuint)_Right + 8u) = (int)num;
        }
    }
}
