/*
 * Small helpers work directly on raw object memory by byte offset. They cover node and iterator
 * accessors, resetting the value held 8 bytes into a node, a binary search over 56-byte TypeMap
 * records, and bit flags kept in two bytes of a XamlWriter. They also cover inclusive rectangle
 * tests, walks up a chain of WMClassEmitter parents, and begin/end/capacity handling for vectors
 * of 4-byte emitter pointers and 8-byte Points. Pointers are written and read as 4-byte ints, so
 * every layout here assumes 4-byte pointers. Many helpers return their first argument so callers
 * can chain calls.
 */
using System;
using stdext;
using std;

internal partial class Module1
{
    /// <summary>
    /// Reads the node pointer kept in the iterator's first word and returns the address 8 bytes
    /// into that node, the same payload offset abrf computes from a node directly.
    /// </summary>
    internal static unsafe std.et* abqv(std.asb* iterator)
    {
        return (std.et*)(*(int*)iterator + 8);
    }

    /// <summary>
    /// Forwards every argument unchanged to abrp; nothing is checked here.
    /// </summary>
    internal static unsafe void abrb(std.asc* list, std.asb _Where, std.asc* _Right, std.asb _First, std.asb _Last, uint _Count)
    {
        abrp(list, _Where, _Right, _First, _Last, _Count);
    }

    /// <summary>
    /// Returns the address of the word at offset 4 of the node, which holds a node pointer; the
    /// node's payload starts further in, at offset 8.
    /// </summary>
    internal static unsafe std.asi._Node** abre(std.asi._Node* _Pnode)
    {
        return (std.asi._Node**)((nint)_Pnode + 4);
    }

    internal static unsafe std.et* abrf(std.asi._Node* _Pnode)
    {
        return (std.et*)((nint)_Pnode + 8);
    }

    /// <summary>
    /// The allocator argument is ignored and the same list pointer comes back.
    /// </summary>
    internal static unsafe std.asi* abrg(std.asi* list, std.ic* _Al)
    {
        return list;
    }

    /// <summary>
    /// Frees only the node's own block; count is not used, and the payload at offset 8 is not reset
    /// here, which absf, abss, absu or abst do.
    /// </summary>
    internal static unsafe void abrh(std.asj* allocator, std.asi._Node* _Ptr, uint count)
    {
        delete((void*)_Ptr);
    }

    /// <summary>
    /// The allocator is not consulted; allocation is delegated to abse with a second argument of 0.
    /// </summary>
    internal static unsafe std.asi._Node* abri(std.asj* allocator, uint _Count)
    {
        return abse(_Count, 0);
    }

    /// <summary>
    /// Stores the node pointer into the iterator's first word; the list argument is not recorded,
    /// so iterators built here carry no owner.
    /// </summary>
    internal static unsafe std.asb* abrj(std.asb* iterator, std.asi._Node* _Pnode, std.ash* _Plist)
    {
        *(int*)iterator = (int)_Pnode;
        return iterator;
    }

    /// <summary>
    /// Reads back the node pointer that abrj or abrr stored.
    /// </summary>
    internal static unsafe std.asi._Node* abrl(std.ask* iterator)
    {
        return (std.asi._Node*)(*(int*)iterator);
    }

    /// <summary>
    /// Returns the same fixed constant for any list; the argument is never read.
    /// </summary>
    internal static unsafe uint abrn(std.asc* list)
    {
        return 153391689u;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool abrq(std.asb* iterator, std.asb* _Right)
    {
        // True when the two iterators hold different node pointers, the opposite of abrt.
        return checked((byte)(unchecked((*(int*)iterator == *(int*)_Right ? 1 : 0) == 0 ? 1 : 0))) != 0;
    }

    internal static unsafe std.ask* abrr(std.ask* iterator, std.asi._Node* _Pnode, std.ash* _Plist)
    {
        *(int*)iterator = (int)_Pnode;
        return iterator;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool abrt(std.asb* iterator, std.asb* _Right)
    {
        return checked((byte)((*(int*)iterator == *(int*)_Right ? 1 : 0))) != 0;
    }

    /// <summary>
    /// Forwards to absk with a null distance pointer, which absk never reads.
    /// </summary>
    internal static unsafe pb2cs.TypeMap* abru(pb2cs.TypeMap* _First, pb2cs.TypeMap* _Last, pb2cs.TypeMap* _Val, pb2cs.CompareTypeMap _Pred)
    {
        return absk(_First, _Last, _Val, _Pred, null);
    }

    /// <summary>
    /// Passes the pair, reinterpreted for thg, together with both values, then returns the pair for
    /// chaining.
    /// </summary>
    internal static unsafe std.kz* abrv(std.kz* pair, std.et* _Val1, std.et* _Val2)
    {
        thg((std.li*)pair, _Val1, _Val2);
        return pair;
    }

    internal static unsafe std.wo* vee(std.ho* tree, std.wo* result, std.kz* _Val)
    {
        // vko computes a value from the tree and _Val first; vhn then receives that value with a
        // false flag and writes into result.
        vhn(tree, result, vko((std.jq*)(tree), _Val), false);
        return result;
    }

    internal static unsafe void abrw(std.asc* list, std.asb _Where, std.asa _First, std.asa _Last)
    {
        std.forward_iterator_tag tag;
        std.bidirectional_iterator_tag category;
        // The tag holds no data read here; it is only handed on to absn with the range.
        tag = category;

        absn(list, _Where, _First, _Last, tag);
    }

    internal static unsafe void abrz(std.asc* list, std.asb _Where, std.asb _First, std.asb _Last)
    {
        std.forward_iterator_tag tag;
        std.bidirectional_iterator_tag category;
        tag = category;

        absq(list, _Where, _First, _Last, tag);
    }

    internal static unsafe std.asc* absa(std.asc* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Resets the value at offset 8 of the node. When its word at +20 is 8 or more, the contents
    /// sit in a separate block whose pointer is at +0, and that block is freed. Then +20 becomes 7,
    /// +16 becomes 0 and the first 2-byte unit becomes 0. For example, a word of 15 frees the
    /// block, while a word of 7 frees nothing. absf, abss and absu repeat these exact steps.
    /// </summary>
    internal static unsafe void absb(std.asj* _Alval, std.asi._Node* _Pdest)
    {
        std.et* text;

        text = ((std.et*)((nint)_Pdest + 8));
        if (8u <= (uint)(*(int*)((nint)text + 20)))
        {
            delete((void*)(*(int*)text));
        }
        *(int*)((nint)text + 20) = 7;
        *(int*)((nint)text + 16) = 0;
        *(short*)(text) = 0;
    }

    /// <summary>
    /// absr fills result; the same pointer is returned so the caller can use it inline.
    /// </summary>
    internal static unsafe std.asa* absc(std.asc* list, std.asa* result, std.asb _Where, std.et* _Val)
    {
        absr(list, result, _Where, _Val);
        return result;
    }

    /// <summary>
    /// The other allocator is ignored; the first one is returned as is.
    /// </summary>
    internal static unsafe std.asj* absd(std.asj* allocator, std.ic* other)
    {
        return allocator;
    }

    internal static unsafe void absf(std.asj* allocator, std.asi._Node* _Ptr)
    {
        std.et* text;

        text = ((std.et*)((nint)_Ptr + 8));
        if (8u <= (uint)(*(int*)((nint)text + 20)))
        {
            delete((void*)(*(int*)text));
        }
        *(int*)((nint)text + 20) = 7;
        *(int*)((nint)text + 16) = 0;
        *(short*)(text) = 0;
    }

    internal static unsafe pb2cs.TypeMap* absi(pb2cs.TypeMap* _Src)
    {
        return _Src;
    }

    /// <summary>
    /// Returns null for any input.
    /// </summary>
    internal static unsafe int* absj(pb2cs.TypeMap* first)
    {
        return null;
    }

    /// <summary>
    /// Lower-bound binary search over 56-byte TypeMap records. It returns the first record in
    /// [_First, _Last) that does not order before _Val under tfa, or _Last if every record does.
    /// The range must already be sorted by that comparison. _Pred and distance are not used. An
    /// empty range returns _First unchanged. For example, with 5 records all smaller than the key,
    /// middle 2 moves _First to 3 with count 2, then middle 4 moves it to 5 with count 0, and the
    /// result is _Last.
    /// </summary>
    internal static unsafe pb2cs.TypeMap* absk(pb2cs.TypeMap* _First, pb2cs.TypeMap* _Last, pb2cs.TypeMap* _Val, pb2cs.CompareTypeMap _Pred, int* distance)
    {
        int count;
        count = (int)((nint)((nint)_Last - (nint)_First) / 56);
        if (0 < count)
        {
            pb2cs.TypeMap* middle;
            int half;
            char* keyChars;
            uint keyLength;
            pb2cs.TypeMap* keySize;
            pb2cs.TypeMap* keyCapacity;

            // These point at _Val's length word (+16) and the word at +20 that decides inline
            // versus separate storage, and both are reread on each pass.
            keySize = ((pb2cs.TypeMap*)((nint)_Val + 16));
            keyCapacity = ((pb2cs.TypeMap*)((nint)_Val + 20));
            do
            {
                half = count / 2;
                middle = ((pb2cs.TypeMap*)(half * 56 + (nint)_First));
                keyLength = ((uint)(*(int*)keySize));
                // A word of 8 or more means the key's characters sit behind the pointer at +0;
                // below 8 they are inline at _Val itself.
                if (8u <= (uint)(*(int*)keyCapacity))
                {
                    keyChars = (char*)(*(int*)_Val);
                }
                else
                {
                    keyChars = ((char*)_Val);
                }
                // A negative tfa result means the middle record's key orders before _Val, so the
                // answer lies to its right.
                if ((tfa((std.et*)middle, 0u, (uint)(*(int*)((nint)middle + 16)), keyChars, keyLength) < 0 ? 1 : 0) != 0)
                {
                    _First = ((pb2cs.TypeMap*)((nint)middle + 56));
                    // Drops the middle record and everything before it: count - half - 1 remain.
                    count = -1 - half + count;
                }
                else
                {
                    // The middle record may be the answer, so the search keeps the left half,
                    // middle included at the new end.
                    count = half;
                }
            } while (0 < count);
        }
        return _First;
    }

    /// <summary>
    /// Stores the record pointer as a 4-byte word at _Dest.
    /// </summary>
    internal static unsafe pb2cs.TypeMap** absl(pb2cs.TypeMap** _Dest, pb2cs.TypeMap* _Src)
    {
        *(int*)_Dest = (int)_Src;
        return _Dest;
    }

    internal static unsafe std.bidirectional_iterator_tag* absm(std.bidirectional_iterator_tag* tag, std.asa* iterator)
    {
        return tag;
    }

    internal static unsafe std.bidirectional_iterator_tag* absp(std.bidirectional_iterator_tag* tag, std.asb* iterator)
    {
        return tag;
    }

    internal static unsafe void abss(std.asi._Node* _Ptr)
    {
        std.et* text;

        text = ((std.et*)((nint)_Ptr + 8));
        if (8u <= (uint)(*(int*)((nint)text + 20)))
        {
            delete((void*)(*(int*)text));
        }
        *(int*)((nint)text + 20) = 7;
        *(int*)((nint)text + 16) = 0;
        *(short*)(text) = 0;
    }

    /// <summary>
    /// Resets the node's payload like abss. It then frees the node itself only when bit 0 of flags
    /// is set. The node address comes back either way, so after a free it must not be dereferenced.
    /// </summary>
    internal static unsafe void* abst(std.asi._Node* node, uint flags)
    {
        std.et* text;
        text = ((std.et*)((nint)node + 8));
        if (8u <= (uint)(*(int*)((nint)text + 20)))
        {
            delete((void*)(*(int*)text));
        }
        *(int*)((nint)text + 20) = 7;
        *(int*)((nint)text + 16) = 0;
        *(short*)(text) = 0;
        if ((flags & 1u) != 0u)
        {
            delete((void*)node);
        }
        return (void*)node;
    }

    internal static unsafe void absu(std.asi._Node* node)
    {
        std.et* text;

        text = ((std.et*)((nint)node + 8));
        if (8u <= (uint)(*(int*)((nint)text + 20)))
        {
            delete((void*)(*(int*)text));
        }
        *(int*)((nint)text + 20) = 7;
        *(int*)((nint)text + 16) = 0;
        *(short*)(text) = 0;
    }

    /// <summary>
    /// Adds the number of whole 56-byte records between _First and _Last to *_Off; 112 bytes apart
    /// adds 2.
    /// </summary>
    internal static unsafe void absw(pb2cs.TypeMap* _First, pb2cs.TypeMap* _Last, int* _Off)
    {
        *(int*)_Off = (int)(*(int*)_Off + ((nint)((nint)_Last - (nint)_First) / 56));
    }

    /// <summary>
    /// Moves the record pointer by _Off records of 56 bytes each, so a negative _Off moves it back.
    /// </summary>
    internal static unsafe void absx(pb2cs.TypeMap** _Where, int _Off)
    {
        *(int*)_Where += _Off * 56;
    }

    internal static unsafe std.random_access_iterator_tag* abtb(std.random_access_iterator_tag* tag, pb2cs.TypeMap** iterator)
    {
        return tag;
    }

    /// <summary>
    /// Same arithmetic as absw; the tag argument is not read.
    /// </summary>
    internal static unsafe void abtc(pb2cs.TypeMap* _First, pb2cs.TypeMap* _Last, int* _Off, std.random_access_iterator_tag category)
    {
        *(int*)_Off = (int)(*(int*)_Off + ((nint)((nint)_Last - (nint)_First) / 56));
    }

    /// <summary>
    /// Same arithmetic as absx; the tag argument is not read.
    /// </summary>
    internal static unsafe void abtd(pb2cs.TypeMap** _Where, int _Off, std.random_access_iterator_tag category)
    {
        *(int*)_Where += _Off * 56;
    }

    internal static unsafe void abtj()
    {
        // Registers abtk with _atexit_m so it runs at process exit rather than now.
        _atexit_m((delegate*<void>)&abtk);
    }

    internal static unsafe void abtt(pb2cs.WebFormEmitter* formEmitter, pb2cs.ApplicationClassEmitter* emitter)
    {
        // Only the application class emitter is used, passed to sxy; formEmitter is ignored.
        sxy(emitter);
    }

    internal static unsafe int abtx(pb2cs.WebFormEmitter* emitter)
    {
        // Returns a fixed 1 for any WebFormEmitter; abuc and abus return fixed 3 and 0 for their
        // emitter kinds.
        return 1;
    }

    internal static unsafe int abuc(pb2cs.WebServiceEmitter* emitter)
    {
        return 3;
    }

    internal static unsafe void abuo(pb2cs.WinFormEmitter* emitter)
    {
        // Reinterprets the WinForm emitter as a DotNetEmitter and hands it to xdn.
        xdn((pb2cs.DotNetEmitter*)emitter);
    }

    internal static unsafe int abus(pb2cs.WinFormEmitter* emitter)
    {
        return 0;
    }

    /// <summary>
    /// Sets mask 4 of the flag byte at offset 180 without touching other bits. abuu, abuv and abuw
    /// set masks 8, 16 and 128 of that byte. abux, abuy, abuz, abva, abvb and abvk set masks 1, 2,
    /// 4, 8, 16 and 128 of the byte at 181. No helper here clears a bit.
    /// </summary>
    internal static unsafe void abut(pb2cs.XamlWriter* writer)
    {
        *((sbyte*)((nint)writer + 180)) = (sbyte)(*((byte*)((nint)writer + 180)) | 4);
    }

    internal static unsafe void abuu(pb2cs.XamlWriter* writer)
    {
        *((sbyte*)((nint)writer + 180)) = (sbyte)(*((byte*)((nint)writer + 180)) | 8);
    }

    internal static unsafe void abuv(pb2cs.XamlWriter* writer)
    {
        *((sbyte*)((nint)writer + 180)) = (sbyte)(*((byte*)((nint)writer + 180)) | 16);
    }

    internal static unsafe void abuw(pb2cs.XamlWriter* writer)
    {
        *((sbyte*)((nint)writer + 180)) = (sbyte)(*((byte*)((nint)writer + 180)) | 128);
    }

    internal static unsafe void abux(pb2cs.XamlWriter* writer)
    {
        *((sbyte*)((nint)writer + 181)) = (sbyte)(*((byte*)((nint)writer + 181)) | 1);
    }

    internal static unsafe void abuy(pb2cs.XamlWriter* writer)
    {
        *((sbyte*)((nint)writer + 181)) = (sbyte)(*((byte*)((nint)writer + 181)) | 2);
    }

    internal static unsafe void abuz(pb2cs.XamlWriter* writer)
    {
        *((sbyte*)((nint)writer + 181)) = (sbyte)(*((byte*)((nint)writer + 181)) | 4);
    }

    internal static unsafe void abva(pb2cs.XamlWriter* writer)
    {
        *((sbyte*)((nint)writer + 181)) = (sbyte)(*((byte*)((nint)writer + 181)) | 8);
    }

    internal static unsafe void abvb(pb2cs.XamlWriter* writer)
    {
        *((sbyte*)((nint)writer + 181)) = (sbyte)(*((byte*)((nint)writer + 181)) | 16);
    }

    internal static unsafe void abvc(pb2cs.XamlWriter* writer, int number)
    {
        *(int*)((nint)writer + 148) += number;
        // The counter at offset 148 is updated before acuy runs, so acuy sees the new value; a
        // negative number lowers it.
        acuy(writer);
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool abvd(pb2cs.XamlWriter* writer)
    {
        // Tests mask 1 of the byte at 180.
        return checked((byte)((((uint)((byte)((uint)(*((byte*)((nint)writer + 180))) & checked((byte)1)))) != 0u ? 1 : 0))) != 0;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool abve(pb2cs.XamlWriter* writer)
    {
        // Tests mask 4 of the byte at 180, the bit abut sets.
        return checked((byte)((((uint)((byte)((int)(byte)((uint)(*((byte*)((nint)writer + 180))) & 4u) >>> 2))) != 0u ? 1 : 0))) != 0;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool abvf(pb2cs.XamlWriter* writer)
    {
        int flagSet;
        // True if either mask 128 of byte 180 (set by abuw) or mask 1 of byte 181 (set by abux) is
        // on.
        if ((((uint)((byte)((uint)(*((byte*)((nint)writer + 180))) & 128u))) | ((uint)((byte)((uint)(*((byte*)((nint)writer + 181))) & checked((byte)1))))) == 0u)
        {
            flagSet = 0;
        }
        else
        {
            flagSet = 1;
        }
        return checked((byte)((((uint)((byte)flagSet)) != 0u ? 1 : 0))) != 0;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool abvg(pb2cs.XamlWriter* writer)
    {
        // Tests mask 2 of byte 181, set by abuy; abvh and abvi test masks 4 and 8, set by abuz and
        // abva.
        return checked((byte)((((uint)((byte)((int)(byte)((uint)(*((byte*)((nint)writer + 181))) & 2u) >>> 1))) != 0u ? 1 : 0))) != 0;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool abvh(pb2cs.XamlWriter* writer)
    {
        return checked((byte)((((uint)((byte)((int)(byte)((uint)(*((byte*)((nint)writer + 181))) & 4u) >>> 2))) != 0u ? 1 : 0))) != 0;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool abvi(pb2cs.XamlWriter* writer)
    {
        return checked((byte)((((uint)((byte)((int)(byte)((uint)(*((byte*)((nint)writer + 181))) & 8u) >>> 3))) != 0u ? 1 : 0))) != 0;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool abvj(pb2cs.XamlWriter* writer)
    {
        // Shifting right by 7 leaves only the top bit of byte 181, which abvk sets.
        return checked((byte)((((uint)((byte)((uint)(*((byte*)((nint)writer + 181))) >>> 7))) != 0u ? 1 : 0))) != 0;
    }

    internal static unsafe void abvk(pb2cs.XamlWriter* writer)
    {
        *((sbyte*)((nint)writer + 181)) = (sbyte)(*((byte*)((nint)writer + 181)) | 128);
    }

    internal static unsafe int abvl(psc.ast.AstPropInit* propInit)
    {
        // Reads the int at offset 80 of the property initializer.
        return *(int*)((nint)propInit + 80);
    }

    /// <summary>
    /// Point has x at 0 and y at 4; Rectangle has left 0, top 4, right 8, bottom 12. Every edge
    /// counts as inside. For rect (0,0,10,10), point (10,5) is true and (11,5) is false.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool abvm(pb2cs.InnerCtrlAdjuster.Point* point, pb2cs.InnerCtrlAdjuster.Rectangle* rect)
    {
        int inside;
        int x;
        int y;
        x = *(int*)point;
        if ((x >= *(int*)rect) && (x <= *(int*)((nint)rect + 8)))
        {
            y = *(int*)((nint)point + 4);
            if ((y >= *(int*)((nint)rect + 4)) && (y <= *(int*)((nint)rect + 12)))
            {
                inside = 1;
            }
            else
            {
                inside = 0;
            }
        }
        else
        {
            inside = 0;
        }
        return checked((byte)((((uint)((byte)inside)) != 0u ? 1 : 0))) != 0;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool abvn(pb2cs.InnerCtrlAdjuster.Rectangle* outer, pb2cs.InnerCtrlAdjuster.Rectangle* rect)
    {
        int inside;
        // True when rect lies within outer on all four sides, edges allowed to coincide. For outer
        // (0,0,10,10), rect (0,0,10,10) is true and (0,0,11,5) is false.
        if ((((*(int*)rect >= *(int*)outer) && (*(int*)((nint)rect + 8) <= *(int*)((nint)outer + 8))) && (*(int*)((nint)rect + 4) >= *(int*)((nint)outer + 4))) && (*(int*)((nint)rect + 12) <= *(int*)((nint)outer + 12)))
        {
            inside = 1;
        }
        else
        {
            inside = 0;
        }
        return checked((byte)((((uint)((byte)inside)) != 0u ? 1 : 0))) != 0;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool abvq(pb2cs.WMClassEmitter* emitter, psc.ast.AstBase* node)
    {
        int hasValue;
        // Null nodes and nodes whose int at offset 16 is 0 both give false; the emitter is not
        // read.
        if ((node != null) && (*(int*)((nint)node + 16) != 0))
        {
            hasValue = 1;
        }
        else
        {
            hasValue = 0;
        }
        return checked((byte)((((uint)((byte)hasValue)) != 0u ? 1 : 0))) != 0;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool abvr(pb2cs.WMClassEmitter* emitter)
    {
        // The byte at 220 is the mark that abxs and abyc stop on while walking up the chain.
        return *((byte*)((nint)emitter + 220)) != 0;
    }

    internal static unsafe psc.ast.AstClassDecl* abvs(pb2cs.WMClassEmitter* emitter)
    {
        // Reads the class declaration pointer at 216, the same one abyk passes to abwb and acsb.
        return (psc.ast.AstClassDecl*)(*(int*)((nint)emitter + 216));
    }

    internal static unsafe pb2cs.WMClassEmitter* abvt(pb2cs.WMClassEmitter* emitter)
    {
        // The word at 212 links to the parent emitter; abxs and abyc follow it.
        return (pb2cs.WMClassEmitter*)(*(int*)((nint)emitter + 212));
    }

    /// <summary>
    /// Installs the new parent and returns the previous one, so a caller can restore it afterwards.
    /// </summary>
    internal static unsafe pb2cs.WMClassEmitter* abvu(pb2cs.WMClassEmitter* emitter, pb2cs.WMClassEmitter* parent)
    {
        pb2cs.WMClassEmitter* previous;

        previous = ((pb2cs.WMClassEmitter*)(*((int*)((nint)emitter + 212))));
        *(int*)((nint)emitter + 212) = (int)parent;
        return previous;
    }

    internal static unsafe void abvz(std.atv* owner)
    {
        std.atv* inner;

        // The inner object sits 88 bytes in; abyx runs on it before aeni, and both get the same
        // address.
        inner = ((std.atv*)((nint)owner + 88));
        abyx(inner);
        aeni((std.fp*)(inner));
    }

    internal static unsafe std.fr* abwf(pb2cs.WpfMgrtnEmitter* emitter)
    {
        // Returns the address of the field at offset 128, not a value loaded from it; abwh and
        // abwi do the same for 68 and 96.
        return ((std.fr*)((nint)emitter + 128));
    }

    internal static unsafe pb2cs.DotNetImporter* abwg(pb2cs.WpfMgrtnEmitter* emitter)
    {
        // Unlike the neighbouring accessors, this loads the pointer stored at 296.
        return (pb2cs.DotNetImporter*)(*(int*)((nint)emitter + 296));
    }

    internal static unsafe std.et* abwh(pb2cs.WpfMgrtnEmitter* emitter)
    {
        return ((std.et*)((nint)emitter + 68));
    }

    internal static unsafe std.et* abwi(pb2cs.WpfMgrtnEmitter* emitter)
    {
        return ((std.et*)((nint)emitter + 96));
    }

    internal static void abwm()
    {
        return;
    }

    internal static unsafe void abwq(pb2cs.ClassName2XmalTable* table)
    {
        return;
    }

    /// <summary>
    /// abxg runs first; the adjuster's own block is freed only when bit 0 of flags is set, and its
    /// address is returned either way.
    /// </summary>
    internal static unsafe void* abxe(pb2cs.InnerCtrlAdjuster* adjuster, uint flags)
    {
        abxg(adjuster);
        if ((flags & 1u) != 0u)
        {
            delete((void*)adjuster);
        }
        return (void*)adjuster;
    }

    internal static unsafe void* abxf(std.fa* map, uint flags)
    {
        // sze always runs; the map's block is freed only when bit 0 of flags is set.
        sze((std.ho*)(map));
        if ((flags & 1u) != 0u)
        {
            delete((void*)map);
        }
        return (void*)map;
    }

    internal static unsafe void abxm(stdext.atw* map)
    {
        abzk((std.atz*)(map));
    }

    /// <summary>
    /// Starts with the emitter itself and follows the 212 links until one has a nonzero byte at
    /// 220. There is no null test, so such an emitter must be reachable from the start.
    /// </summary>
    internal static unsafe pb2cs.WMClassEmitter* abxs(pb2cs.WMClassEmitter* emitter)
    {
        pb2cs.WMClassEmitter* current;

        current = ((pb2cs.WMClassEmitter*)(emitter));
        while (*((byte*)((nint)current + 220)) == 0)
        {
            current = ((pb2cs.WMClassEmitter*)(*((int*)((nint)current + 212))));
        }
        return current;
    }

    /// <summary>
    /// The sub-writer's first word keeps the writer pointer.
    /// </summary>
    internal static unsafe pb2cs.SubClassWriter* abxz(pb2cs.SubClassWriter* subWriter, pb2cs.XamlWriter* writer)
    {
        *(int*)subWriter = (int)writer;
        return subWriter;
    }

    /// <summary>
    /// Starts at the parent, not at the emitter itself, and returns null if the chain ends before
    /// an emitter with a nonzero byte at 220 is found.
    /// </summary>
    internal static unsafe pb2cs.WMClassEmitter* abyc(pb2cs.WMClassEmitter* emitter)
    {
        pb2cs.WMClassEmitter* current;

        current = ((pb2cs.WMClassEmitter*)(*((int*)((nint)emitter + 212))));
        if (current != null)
        {
            while (true)
            {
                if (*((byte*)((nint)current + 220)) != 0)
                {
                    break;
                }
                current = ((pb2cs.WMClassEmitter*)(*((int*)((nint)current + 212))));
                if (current == null)
                {
                    break;
                }
            }
        }
        return current;
    }

    internal static unsafe void abyj(pb2cs.WMClassEmitter* emitter)
    {
        uint handle;

        handle = ((uint)(*((int*)((nint)emitter + 224))));
        // A zero handle means none is held, so neither call runs; the field at 224 is left
        // unchanged afterwards.
        if (0u != handle)
        {
            abwt(handle);
            abwu(*(int*)((nint)emitter + 224));
        }
    }

    /// <summary>
    /// Computes the value at 248 once. The byte at 252 is set before abwb is consulted, so later
    /// calls return the cached word without rechecking. When abwb returns false, the word keeps
    /// whatever it already held.
    /// </summary>
    internal static unsafe int abyk(pb2cs.WMClassEmitter* emitter)
    {
        psc.ast.AstClassDecl* classDecl;
        if (0 == ((uint)(*((byte*)((nint)emitter + 252)))))
        {
            *(sbyte*)((nint)emitter + 252) = 1;
            classDecl = ((psc.ast.AstClassDecl*)(*((int*)((nint)emitter + 216))));
            if (abwb(classDecl))
            {
                *(int*)((nint)emitter + 248) = acsb(classDecl);
            }
        }
        return *(int*)((nint)emitter + 248);
    }

    /// <summary>
    /// The three words are begin, end and end of storage, so zeroing them gives an empty vector
    /// with no storage.
    /// </summary>
    internal static unsafe std.apg* abyn(std.apg* vector)
    {
        *(int*)vector = 0;
        *(int*)((nint)vector + 4) = 0;
        *(int*)((nint)vector + 8) = 0;
        return vector;
    }

    internal static unsafe void abyo(std.apg* vector)
    {
        // Storage is released only when begin is non-null; the three words are zeroed afterwards
        // in either case, so a second call finds an empty vector and frees nothing. abze, abzu,
        // acaf and acat follow the same steps.
        if (*(int*)vector != 0)
        {
            aemq((std._Container_base0*)(vector));
            delete((void*)(*(int*)vector));
        }
        *(int*)vector = 0;
        *(int*)((nint)vector + 4) = 0;
        *(int*)((nint)vector + 8) = 0;
    }

    internal static unsafe std.atr* abyp(std.apg* vector, std.atr* result)
    {
        *(int*)result = *(int*)vector;
        return result;
    }

    internal static unsafe std.atr* abyq(std.apg* vector, std.atr* result)
    {
        *(int*)result = *(int*)((nint)vector + 4);
        return result;
    }

    /// <summary>
    /// Appends a copy of *_Val, one 4-byte pointer, at the end slot, growing through abzt when end
    /// equals end of storage.
    /// </summary>
    internal static unsafe void abyt(std.apg* vector, pb2cs.WMClassEmitter** _Val)
    {
        pb2cs.WMClassEmitter** slot;
        uint last;
        int inside;
        bool stored;

        last = ((uint)(*((int*)((nint)vector + 4))));
        // Checks whether _Val points into the vector's own [begin, end) range, because growing can
        // move that storage.
        if (!((((nuint)_Val) >= last) || (((uint)(*((int*)vector))) > ((nuint)_Val))))
        {
            inside = 1;
        }
        else
        {
            inside = 0;
        }
        if (0 != inside)
        {
            int index;
            pb2cs.WMClassEmitter** source;

            // The element index is taken before any growth so the source can be found again in the
            // moved storage; _Val at begin+8 gives index 2.
            index = ((int)(((nint)((nint)_Val - *(int*)vector)) >> 2));
            if (((int)last) == ((int)(*(int*)((nint)vector + 8))))
            {
                abzt(vector, 1u);
            }
            // Rereads the source from the current storage at that index rather than using _Val,
            // which may refer to freed memory after growth.
            source = ((pb2cs.WMClassEmitter**)(index * 4 + *(int*)vector));
            slot = ((pb2cs.WMClassEmitter**)(*(int*)((nint)vector + 4)));
            stored = false;
            try
            {
                if (slot != null)
                {
                    *(int*)slot = *(int*)source;
                }
                stored = true;
            }
            finally
            {
                if (!stored)
                {
                    // Runs only if the store did not complete; end is not advanced on that path.
                    delete((void*)slot, (void*)slot);
                }
            }
            *(int*)((nint)vector + 4) += 4;
        }
        else
        {
            // _Val lies outside the storage, so it stays valid across growth and is read directly.
            if (((int)last) == ((int)(*(int*)((nint)vector + 8))))
            {
                abzt(vector, 1u);
            }
            slot = ((pb2cs.WMClassEmitter**)(*(int*)((nint)vector + 4)));
            stored = false;
            try
            {
                if (slot != null)
                {
                    *(int*)slot = *(int*)_Val;
                }
                stored = true;
            }
            finally
            {
                if (!stored)
                {
                    delete((void*)slot, (void*)slot);
                }
            }
            *(int*)((nint)vector + 4) += 4;
        }
    }

    internal static unsafe std.kb* abyv(std.kb* list)
    {
        // tdm does the setup on the same memory; the list is returned for chaining.
        tdm((std.lc*)(list));
        return list;
    }

    internal static unsafe std.atr* abyy(std.atr* iterator)
    {
        *(int*)iterator = 0;
        return iterator;
    }

    internal static unsafe pb2cs.WMClassEmitter** abyz(std.atr* iterator)
    {
        return (pb2cs.WMClassEmitter**)(*(int*)iterator);
    }

    /// <summary>
    /// Steps one 4-byte emitter pointer; the Point iterators below step 8 bytes, one x and y pair.
    /// </summary>
    internal static unsafe std.atr* abza(std.atr* iterator)
    {
        *(int*)iterator += 4;
        return iterator;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool abzb(std.ats* iterator, std.ats* _Right)
    {
        // True when the two iterators hold different addresses; acac is the equality form.
        return checked((byte)(unchecked((*(int*)iterator == *(int*)_Right ? 1 : 0) == 0 ? 1 : 0))) != 0;
    }

    internal static unsafe std.atx* abzc(std.atx* vector)
    {
        *(int*)vector = 0;
        *(int*)((nint)vector + 4) = 0;
        *(int*)((nint)vector + 8) = 0;
        return vector;
    }

    internal static unsafe void abze(std.atx* vector)
    {
        if (*(int*)vector != 0)
        {
            aemq((std._Container_base0*)(vector));
            delete((void*)(*(int*)vector));
        }
        *(int*)vector = 0;
        *(int*)((nint)vector + 4) = 0;
        *(int*)((nint)vector + 8) = 0;
    }

    internal static unsafe std.aty* abzf(std.atx* vector, std.aty* result)
    {
        *(int*)result = *(int*)vector;
        return result;
    }

    internal static unsafe std.aty* abzg(std.aty* iterator)
    {
        *(int*)iterator = 0;
        return iterator;
    }

    internal static unsafe pb2cs.InnerCtrlAdjuster.Point* abzh(std.aty* iterator)
    {
        return (pb2cs.InnerCtrlAdjuster.Point*)(*(int*)iterator);
    }

    internal static unsafe std.aty* abzi(std.aty* iterator)
    {
        *(int*)iterator += 8;
        return iterator;
    }

    /// <summary>
    /// acap writes into result, which is then returned; abzp does the same through acav.
    /// </summary>
    internal static unsafe std.asb* abzn(std.atz* tree, std.asb* result, std.et* _Keyval)
    {
        acap(tree, result, _Keyval);
        return result;
    }

    internal static unsafe std.aue* abzp(std.ho* tree, std.aue* result, std.et* _Keyval)
    {
        acav(tree, result, _Keyval);
        return result;
    }

    /// <summary>
    /// The range is not touched.
    /// </summary>
    internal static unsafe void abzr(std.apg* vector, pb2cs.WMClassEmitter** _First, pb2cs.WMClassEmitter** _Last)
    {
        return;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool abzs(std.apg* vector, pb2cs.WMClassEmitter** _Ptr)
    {
        int inside;
        // True only for an address inside [begin, end); the end address itself is outside.
        if (!((((nuint)_Ptr) >= (uint)(*(int*)((nint)vector + 4))) || (((uint)(*(int*)vector)) > ((nuint)_Ptr))))
        {
            inside = 1;
        }
        else
        {
            inside = 0;
        }
        return checked((byte)((((uint)((byte)inside)) != 0u ? 1 : 0))) != 0;
    }

    internal static unsafe void abzu(std.apg* vector)
    {
        if (*(int*)vector != 0)
        {
            aemq((std._Container_base0*)(vector));
            delete((void*)(*(int*)vector));
        }
        *(int*)vector = 0;
        *(int*)((nint)vector + 4) = 0;
        *(int*)((nint)vector + 8) = 0;
    }

    internal static unsafe void abzv(std.apg* vector, pb2cs.WMClassEmitter** first, pb2cs.WMClassEmitter** last)
    {
        return;
    }

    /// <summary>
    /// Sets up an empty vector; the allocator is not read.
    /// </summary>
    internal static unsafe std.auf* abzw(std.auf* vector, std.apr* _Al)
    {
        *(int*)vector = 0;
        *(int*)((nint)vector + 4) = 0;
        *(int*)((nint)vector + 8) = 0;
        return vector;
    }

    internal static unsafe void abzx(std.auf* vector)
    {
        return;
    }

    internal static unsafe std.apr* abzy(std.apr* allocator)
    {
        return allocator;
    }

    /// <summary>
    /// Copy form: the source allocator is ignored.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe std.apr* abzy(std.apr* allocator, std.apr* other)
    {
        return allocator;
    }

    internal static unsafe std.atr* abyy(std.atr* iterator, pb2cs.WMClassEmitter** _Parg, std._Container_base0* _Pvector)
    {
        *(int*)iterator = (int)_Parg;
        return iterator;
    }

    internal static unsafe std.ats* abzz(std.ats* iterator)
    {
        *(int*)iterator = 0;
        return iterator;
    }

    internal static unsafe pb2cs.WMClassEmitter** acaa(std.ats* iterator)
    {
        return (pb2cs.WMClassEmitter**)(*(int*)iterator);
    }

    internal static unsafe std.ats* acab(std.ats* iterator)
    {
        *(int*)iterator += 4;
        return iterator;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool acac(std.ats* iterator, std.ats* _Right)
    {
        return checked((byte)((*(int*)iterator == *(int*)_Right ? 1 : 0))) != 0;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool acad(std.atx* vector, pb2cs.InnerCtrlAdjuster.Point* _Ptr)
    {
        int inside;
        // Same half-open [begin, end) test as abzs, for the Point vector.
        if (!((((nuint)_Ptr) >= (uint)(*(int*)((nint)vector + 4))) || (((uint)(*(int*)vector)) > ((nuint)_Ptr))))
        {
            inside = 1;
        }
        else
        {
            inside = 0;
        }
        return checked((byte)((((uint)((byte)inside)) != 0u ? 1 : 0))) != 0;
    }

    internal static unsafe void acaf(std.atx* vector)
    {
        if (*(int*)vector != 0)
        {
            aemq((std._Container_base0*)(vector));
            delete((void*)(*(int*)vector));
        }
        *(int*)vector = 0;
        *(int*)((nint)vector + 4) = 0;
        *(int*)((nint)vector + 8) = 0;
    }

    internal static unsafe void acag(std.atx* vector, pb2cs.InnerCtrlAdjuster.Point* first, pb2cs.InnerCtrlAdjuster.Point* last)
    {
        return;
    }

    internal static unsafe std.aug* acah(std.aug* vector, std.auc* _Al)
    {
        *(int*)vector = 0;
        *(int*)((nint)vector + 4) = 0;
        *(int*)((nint)vector + 8) = 0;
        return vector;
    }

    internal static unsafe void acai(std.aug* vector)
    {
        return;
    }

    internal static unsafe std.auc* acaj(std.auc* allocator)
    {
        return allocator;
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe std.auc* acaj(std.auc* allocator, std.auc* other)
    {
        return allocator;
    }

    internal static unsafe std.aty* abzg(std.aty* iterator, pb2cs.InnerCtrlAdjuster.Point* _Parg, std._Container_base0* _Pvector)
    {
        *(int*)iterator = (int)_Parg;
        return iterator;
    }

    internal static unsafe std.auh* acak(std.auh* iterator)
    {
        *(int*)iterator = 0;
        return iterator;
    }

    internal static unsafe pb2cs.InnerCtrlAdjuster.Point* acal(std.auh* iterator)
    {
        return (pb2cs.InnerCtrlAdjuster.Point*)(*(int*)iterator);
    }

    internal static unsafe std.auh* acam(std.auh* iterator)
    {
        *(int*)iterator += 8;
        return iterator;
    }

    internal static unsafe stdext.aui* acar(stdext.aui* traits)
    {
        return traits;
    }

    internal static unsafe void acat(std.auj* vector)
    {
        if (*(int*)vector != 0)
        {
            aemq((std._Container_base0*)(vector));
            delete((void*)(*(int*)vector));
        }
        *(int*)vector = 0;
        *(int*)((nint)vector + 4) = 0;
        *(int*)((nint)vector + 8) = 0;
    }

    internal static unsafe uint acax(std.apg* vector)
    {
        // Capacity in elements: (end of storage - begin) / 4; 40 bytes gives 10.
        return (uint)(*(int*)((nint)vector + 8) - *(int*)vector >> 2);
    }

    internal static unsafe uint acay(std.apg* vector)
    {
        // Size in elements, from the end word at +4 rather than end of storage.
        return (uint)(*(int*)((nint)vector + 4) - *(int*)vector >> 2);
    }

    internal static unsafe uint acaz(std.apg* vector)
    {
        // Returns the same ceiling that acba guards against.
        return 1073741823u;
    }

    /// <summary>
    /// Proposes a new capacity of one and a half times the current one, but never less than _Count.
    /// Capacity 10 gives 15, or 20 if 20 is requested. If adding half would pass the ceiling, the
    /// growth step yields 0 and _Count is used. Capacity 0 also returns _Count.
    /// </summary>
    internal static unsafe uint acba(std.apg* vector, uint _Count)
    {
        uint grown;
        uint half;
        uint capacity;
        capacity = (uint)(*(int*)((nint)vector + 8) - *(int*)vector >> 2);
        half = capacity >> 1;
        if (1073741823u - half < capacity)
        {
            grown = 0u;
        }
        else
        {
            grown = half + capacity;
        }
        capacity = grown;
        if (grown < _Count)
        {
            capacity = _Count;
        }
        return capacity;
    }

    internal static unsafe void acbc(std.apr* allocator, pb2cs.WMClassEmitter** _Ptr, uint count)
    {
        // Frees the block; count is not used.
        delete((void*)_Ptr);
    }

    internal static unsafe std.ats* abzz(std.ats* iterator, pb2cs.WMClassEmitter** _Parg, std._Container_base0* _Pvector)
    {
        *(int*)iterator = (int)_Parg;
        return iterator;
    }

    internal static unsafe void acbd(std.ats* iterator, std.ats* other)
    {
        return;
    }

    internal static unsafe uint acbf(std.atx* vector)
    {
        // Point elements are 8 bytes, hence the shift by 3; 64 bytes gives 8.
        return (uint)(*(int*)((nint)vector + 8) - *(int*)vector >> 3);
    }

    internal static unsafe uint acbg(std.atx* vector)
    {
        return (uint)(*(int*)((nint)vector + 4) - *(int*)vector >> 3);
    }

    internal static unsafe uint acbh(std.atx* vector)
    {
        return 536870911u;
    }

    internal static unsafe void acbi(std.atx* vector, pb2cs.InnerCtrlAdjuster.Point* _First, pb2cs.InnerCtrlAdjuster.Point* _Last)
    {
        return;
    }

    /// <summary>
    /// Same growth rule as acba, measured in 8-byte Points and checked against acbh's ceiling.
    /// </summary>
    internal static unsafe uint acbj(std.atx* vector, uint _Count)
    {
        uint grown;
        uint half;
        uint capacity;
        capacity = (uint)(*(int*)((nint)vector + 8) - *(int*)vector >> 3);
        half = capacity >> 1;
        if (536870911u - half < capacity)
        {
            grown = 0u;
        }
        else
        {
            grown = half + capacity;
        }
        capacity = grown;
        if (grown < _Count)
        {
            capacity = _Count;
        }
        return capacity;
    }

    internal static unsafe void acbl(std.auc* allocator, pb2cs.InnerCtrlAdjuster.Point* _Ptr, uint count)
    {
        delete((void*)_Ptr);
    }

    internal static unsafe std.auh* acak(std.auh* iterator, pb2cs.InnerCtrlAdjuster.Point* _Parg, std._Container_base0* _Pvector)
    {
        *(int*)iterator = (int)_Parg;
        return iterator;
    }

    /// <summary>
    /// Returns its argument unchanged.
    /// </summary>
    internal static unsafe std.et* acbt(std.et* _Val)
    {
        return _Val;
    }
}
