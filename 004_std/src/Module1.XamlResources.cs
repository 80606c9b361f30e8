/*
 * Helper routines that run directly on native memory at fixed byte offsets, covering iterators,
 * 8-byte values, GDI+ graphics, font and font-family wrappers, colour conversion, XAML writer
 * state, and two growable arrays. One array holds 4-byte writer pointers and the other holds
 * 60-byte EnumField records. Each array is kept as three words: begin, end and capacity end. The
 * XAML writer keeps a nesting counter and a lazily created resource writer in its own fields. The
 * importer teardown frees GCHandles stored as plain integers. Exception message strings start in
 * an empty inline state before text is assigned to them.
 */
using Sybase.EvmeLin;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

internal unsafe partial class Module1
{
    /// <summary>
    /// Two iterators are equal exactly when their first 32-bit words, the node or element address,
    /// are the same.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool acqf(std.awm* self, std.awm* _Right)
    {
        return *(int*)self == *(int*)_Right != false;
    }

    /// <summary>
    /// Only the node address is stored in the iterator; the list argument is never read, so the
    /// iterator carries no link back to its list.
    /// </summary>
    internal static unsafe std.awd* acqg(std.awd* self, std.awk._Node* _Pnode, std.awl* _Plist)
    {
        *(int*)self = (int)_Pnode;
        return self;
    }

    /// <summary>
    /// Copy-constructs an 8-byte value in place by copying its two 32-bit words. A null destination
    /// is skipped. If anything throws, the two-argument delete runs on the destination and the
    /// exception is rethrown.
    /// </summary>
    internal static unsafe void acqh(std.awh* _Alval, std.awf* _Pdest, std.awf* _Src)
    {
        try
        {
            if (_Pdest != null)
            {
                *(int*)_Pdest = *(int*)_Src;
                *(int*)((ulong)_Pdest + 4uL) = *(int*)((ulong)_Src + 4uL);
            }
        }
        catch
        {
            delete((void*)_Pdest, (void*)_Pdest);
            throw;
        }
    }

    internal static unsafe std.awb* acqi(std.awb* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Same two-word in-place copy as acqh, called through the allocator object; a null _Ptr is
    /// skipped.
    /// </summary>
    internal static unsafe void acqk(std.awh* self, std.awf* _Ptr, std.awf* _Val)
    {
        try
        {
            if (_Ptr != null)
            {
                *(int*)_Ptr = *(int*)_Val;
                *(int*)((ulong)_Ptr + 4uL) = *(int*)((ulong)_Val + 4uL);
            }
        }
        catch
        {
            delete((void*)_Ptr, (void*)_Ptr);
            throw;
        }
    }

    /// <summary>
    /// Assigns both 32-bit words from _Right and returns self, so assignments can be chained.
    /// </summary>
    internal static unsafe std.awf* acql(std.awf* self, std.awf* _Right)
    {
        *(uint*)self = *(uint*)_Right;
        *(uint*)((ulong)self + 4uL) = *(uint*)((ulong)_Right + 4uL);
        return self;
    }

    /// <summary>
    /// Fills a two-word pair: the first word gets the word read through _Val1 and the second gets
    /// the word read through _Val2.
    /// </summary>
    internal static unsafe std.awo* afdy(std.awo* self, psc.ast.AstClassDecl** _Val1, pb2cs.WMClassEmitter** _Val2)
    {
        *(uint*)self = *(uint*)_Val1;
        *(uint*)((ulong)self + 4uL) = *(uint*)_Val2;
        return self;
    }

    internal static unsafe pb2cs.WMClassEmitter** acqm(pb2cs.WMClassEmitter** _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Passes two constant values to aewo and returns the same stream, so the call can be used
    /// inside a stream expression.
    /// </summary>
    internal static unsafe std.ios_base* acqn(std.ios_base* _Iosbase)
    {
        aewo(_Iosbase, 2048, 3584);
        return _Iosbase;
    }

    /// <summary>
    /// Element count of the 4-byte-slot array whose begin and end sit at offsets 48 and 52: the
    /// byte distance shifted right by two. Example: begin 0x1000 and end 0x1010 give 16 &gt;&gt; 2
    /// = 4.
    /// </summary>
    internal static unsafe uint acqo(psc.ast.AstArrayInitializer* self)
    {
        return (uint)(*(int*)((ulong)self + 48uL + 4uL) - *(int*)((ulong)self + 48uL) >> 2);
    }

    internal static unsafe void acqp(void* in_pVoid)
    {
        GdipFree((void*)in_pVoid);
    }

    /// <summary>
    /// Memory from this GDI+ allocator has to be released with GdipFree (acqp), not with delete.
    /// </summary>
    internal static unsafe void* acqq(uint in_size)
    {
        return GdipAlloc(in_size);
    }

    /// <summary>
    /// Deletes only the native graphics handle held in the first word; the wrapper's own memory
    /// stays allocated. acsd is the variant that can also free it.
    /// </summary>
    internal static unsafe void acqt(Gdiplus.Graphics* self)
    {
        GdipDeleteGraphics(*(int*)self);
    }

    /// <summary>
    /// Adopts an existing native graphics pointer as the wrapper's handle, with no copy and no
    /// ownership check.
    /// </summary>
    internal static unsafe void acqu(Gdiplus.Graphics* self, Gdiplus.GpGraphics* graphics)
    {
        *(uint*)self = (uint)graphics;
    }

    /// <summary>
    /// Builds a font-family wrapper: word 0 holds the native handle and word 4 the last status
    /// code. The handle is zeroed first so it has a defined value if the creation call does not
    /// write it. A non-null collection contributes the native handle stored at its offset 4;
    /// otherwise null is passed.
    /// </summary>
    internal static unsafe Gdiplus.FontFamily* acqv(Gdiplus.FontFamily* self, char* name, Gdiplus.FontCollection* fontCollection)
    {
        *(uint*)self = 0u;
        Gdiplus.GpFontCollection* collection;
        if (fontCollection != null)
        {
            collection = *(Gdiplus.GpFontCollection**)((ulong)fontCollection + 4uL);
        }
        else
        {
            collection = null;
        }
        *(int*)((ulong)self + 4uL) = (int)GdipCreateFontFamilyFromName(name, collection, (Gdiplus.GpFontFamily**)self);
        return self;
    }

    /// <summary>
    /// Frees the native font-family handle; the wrapper memory is not released.
    /// </summary>
    internal static unsafe void acqx(Gdiplus.FontFamily* self)
    {
        GdipDeleteFontFamily(*(int*)self);
    }

    /// <summary>
    /// Reads the stored status and clears it, so a second call returns 0 unless a new error has
    /// been recorded in between.
    /// </summary>
    internal static unsafe int acqy(Gdiplus.FontFamily* self)
    {
        int result = *(int*)((ulong)self + 4uL);
        *(int*)((ulong)self + 4uL) = 0;
        return result;
    }

    internal static unsafe void acra(Gdiplus.Font* self)
    {
        GdipDeleteFont(*(int*)self);
    }

    /// <summary>
    /// Returns the stored status without clearing it.
    /// </summary>
    internal static unsafe int acrc(Gdiplus.Font* self)
    {
        return *(int*)((ulong)self + 4uL);
    }

    /// <summary>
    /// Stores only a nonzero status, so a later success never hides an earlier error. The input
    /// status is returned unchanged.
    /// </summary>
    internal static unsafe int acrd(Gdiplus.Font* self, int status)
    {
        int result;
        if (status != 0)
        {
            *(int*)((ulong)self + 4uL) = status;
            result = status;
        }
        else
        {
            result = 0;
        }
        return result;
    }

    /// <summary>
    /// Returns the address of the string embedded at offset 44 of the literal node, not a copy;
    /// changes through it alter the node.
    /// </summary>
    internal static unsafe std.et* acrg(psc.ast.AstLiteralExpr* ast)
    {
        return (std.et*)((ulong)ast + 44uL);
    }

    /// <summary>
    /// Replaces every occurrence of oldStr in srcStr with newStr, in place, scanning left to right.
    /// </summary>
    internal static unsafe void acrz(std.et* srcStr, std.et* oldStr, std.et* newStr)
    {
        uint position = 0u;
        do
        {
            uint oldLength = (uint)(*(int*)((ulong)oldStr + 16uL));
            uint count = oldLength;
            char* cStr;
            // The string keeps its characters inline at offset 0 while the capacity word at offset
            // 20 is below 8; from 8 upward, offset 0 holds a pointer to the buffer instead.
            if (8u <= (uint)(*(int*)((ulong)oldStr + 20uL)))
            {
                cStr = *(char**)oldStr;
            }
            else
            {
                cStr = (char*)oldStr;
            }
            // Searches from the current position; uint.MaxValue is the result that ends the loop.
            position = syn(srcStr, cStr, position, count);
            if (position == uint.MaxValue)
            {
                break;
            }
            // Replaces oldLength characters at the match with all of newStr.
            wzp(srcStr, position, oldLength, newStr, 0u, uint.MaxValue);
            // Skipping past the inserted text prevents matches inside the replacement. Example:
            // src "aa", old "a", new "ab": first match at 0 gives "aba", the scan resumes at 2,
            // the match there gives "abab", and the scan resumes at 4 and ends.
            position = (uint)(*(int*)((ulong)newStr + 16uL)) + position;
        } while (position != uint.MaxValue);
    }

    /// <summary>
    /// Destructor entry point for a font wrapper: the native font is always deleted, and bit 0 of
    /// flags decides whether the wrapper memory is also returned to GdipFree. The pointer is
    /// returned either way.
    /// </summary>
    internal static unsafe void* acsc(Gdiplus.Font* self, uint flags)
    {
        GdipDeleteFont(*(int*)self);
        if ((flags & 1u) != 0u)
        {
            GdipFree((void*)self);
        }
        return self;
    }

    /// <summary>
    /// Same scheme for a graphics wrapper: the handle is deleted, and bit 0 of flags also frees the
    /// wrapper memory.
    /// </summary>
    internal static unsafe void* acsd(Gdiplus.Graphics* self, uint flags)
    {
        GdipDeleteGraphics(*(int*)self);
        if ((flags & 1u) != 0u)
        {
            GdipFree((void*)self);
        }
        return self;
    }

    /// <summary>
    /// Converts a packed colour value to a 32-bit value with alpha 0xFF. Flag bits are tested from
    /// the top down, and the first match wins: 0x20000000 returns 0x00FFFFFF at once, without the
    /// final reordering. 0x40000000, 0x02000000, 0x10000000 and 0x04000000 each pick a fixed system
    /// colour.
    /// </summary>
    internal static uint acsf(uint pbColor)
    {
        if ((pbColor & 536870912u) != 0u)
        {
            return 16777215u;
        }

        uint color;
        if ((pbColor & 1073741824u) != 0u)
        {
            color = GetSysColor(5);
        }
        else
        {
            if ((pbColor & 33554432u) != 0u)
            {
                color = GetSysColor(8);
            }
            else
            {
                if ((pbColor & 268435456u) != 0u)
                {
                    color = GetSysColor(12);
                }
                else
                {
                    if ((pbColor & 67108864u) != 0u)
                    {
                        color = GetSysColor(15);
                    }
                    else
                    {
                        // With flag 0x08000000, the low 24 bits form an index: indices 0–127 go
                        // straight to GetSysColor, and larger values fall to the fixed table
                        // below.
                        if ((pbColor & 134217728u) != 0u)
                        {
                            uint index = pbColor & 16777215u;
                            if (index <= 127u)
                            {
                                color = GetSysColor((int)index);
                            }
                            else
                            {
                                // Indices 130 and 131 share one value. Any index above 131 gives
                                // 0x00FFFFFF before the reordering.
                                switch (index)
                                {
                                    case 128u:
                                        color = 255u << 16;
                                        break;
                                    case 129u:
                                        color = 255u;
                                        break;
                                    case 130u:
                                    case 131u:
                                        color = (128u << 16) + 128u;
                                        break;
                                    default:
                                        color = 16777215u;
                                        break;
                                }
                            }
                        }
                        else
                        {
                            // With no flag bit set, the low 24 bits are used as the colour itself.
                            color = pbColor & 16777215u;
                        }
                    }
                }
            }
        }
        // Moves the low byte to bits 16–23, keeps the middle byte, moves byte 2 to the low byte
        // and sets the top byte to 0xFF. Example: 0x000000FF becomes 0xFFFF0000, and 0x00FF0000
        // (index 128) becomes 0xFF0000FF.
        return ((byte)color | 4294967040u) << 8 << 8 | (uint)((byte)(color >> 8) << 8) | (byte)(color >> 16);
    }

    /// <summary>
    /// The three forwarders here treat the assembly emitter as its base emitter types, so the
    /// base-type cleanup and emit steps run on the same object.
    /// </summary>
    internal static unsafe void acsm(pb2cs.WpfNvoAssemblyEmitter* self)
    {
        abhi((pb2cs.WpfEmitter*)self);
    }

    internal static unsafe void acsn(pb2cs.WpfNvoAssemblyEmitter* self)
    {
        xdn((pb2cs.DotNetEmitter*)self);
    }

    /// <summary>
    /// Returns the constant 7 for every instance; self is not read.
    /// </summary>
    internal static unsafe int acsq(pb2cs.WpfNvoAssemblyEmitter* self)
    {
        return 7;
    }

    /// <summary>
    /// Forwards only the application class emitter; self is not used.
    /// </summary>
    internal static unsafe void acsr(pb2cs.WpfNvoAssemblyEmitter* self, pb2cs.ApplicationClassEmitter* emitter)
    {
        sxz(emitter);
    }

    internal static unsafe void acss(pb2cs.WpfNvoAssemblyEmitter* self)
    {
        acjo((pb2cs.WpfEmitter*)self);
    }

    /// <summary>
    /// Raises the nesting counter at offset 32 and calls actc so state derived from the counter is
    /// updated at once; acte is the matching decrement.
    /// </summary>
    internal static unsafe void actd(pb2cs.XamlResItemWriter* self)
    {
        *(int*)((ulong)self + 32uL) = *(int*)((ulong)self + 32uL) + 1;
        actc(self);
    }

    internal static unsafe void acte(pb2cs.XamlResItemWriter* self)
    {
        *(int*)((ulong)self + 32uL) = *(int*)((ulong)self + 32uL) - 1;
        actc(self);
    }

    /// <summary>
    /// Empty pointer array: begin, end and capacity end all null.
    /// </summary>
    internal static unsafe std.apf* actf(std.apf* self)
    {
        *(int*)self = 0;
        *(int*)((ulong)self + 4uL) = 0;
        *(int*)((ulong)self + 8uL) = 0;
        return self;
    }

    /// <summary>
    /// Releases the buffer of the writer-pointer array without deleting the writers it points to,
    /// then resets all three words. This makes a second call harmless.
    /// </summary>
    internal static unsafe void actg(std.apf* self)
    {
        if (*(int*)self != 0)
        {
            aemq((std._Container_base0*)self);
            delete(*(void**)self);
        }

        *(int*)self = 0;
        *(int*)((ulong)self + 4uL) = 0;
        *(int*)((ulong)self + 8uL) = 0;
    }

    /// <summary>
    /// begin iterator: copies the begin word.
    /// </summary>
    internal static unsafe std.axt* acth(std.apf* self, std.axt* result)
    {
        *(uint*)result = *(uint*)self;
        return result;
    }

    /// <summary>
    /// end iterator: copies the end word.
    /// </summary>
    internal static unsafe std.axt* acti(std.apf* self, std.axt* result)
    {
        *(uint*)result = *(uint*)((ulong)self + 4uL);
        return result;
    }

    /// <summary>
    /// Element count: (end − begin) &gt;&gt; 2, since each slot is a 4-byte pointer.
    /// </summary>
    internal static unsafe uint actj(std.apf* self)
    {
        return (uint)(*(int*)((ulong)self + 4uL) - *(int*)self >> 2);
    }

    internal static unsafe pb2cs.XamlResItemWriter** actl(std.axt* self)
    {
        return (pb2cs.XamlResItemWriter**)*(int*)self;
    }

    /// <summary>
    /// Advances the iterator by one 4-byte slot.
    /// </summary>
    internal static unsafe std.axt* actm(std.axt* self)
    {
        *(int*)self = *(int*)self + 4;
        return self;
    }

    /// <summary>
    /// Returns true when the two iterators differ (the inverse of actw).
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool actn(std.axs* self, std.axs* _Right)
    {
        return (byte)((*(int*)self == *(int*)_Right) ? 1 : 0) == 0;
    }

    internal static unsafe void actp(std.apf* self)
    {
        if (*(int*)self != 0)
        {
            aemq((std._Container_base0*)self);
            delete(*(void**)self);
        }

        *(int*)self = 0;
        *(int*)((ulong)self + 4uL) = 0;
        *(int*)((ulong)self + 8uL) = 0;
    }

    /// <summary>
    /// Allocator-aware constructor: the allocator argument is not read, and the three words start
    /// null.
    /// </summary>
    internal static unsafe std.axu* actq(std.axu* self, std.app* _Al)
    {
        *(int*)self = 0;
        *(int*)((ulong)self + 4uL) = 0;
        *(int*)((ulong)self + 8uL) = 0;
        return self;
    }

    internal static unsafe void actr(std.axu* self)
    {
    }

    internal static unsafe std.app* acts(std.app* self)
    {
        return self;
    }

    [SpecialName]
    internal static unsafe std.app* acts(std.app* self, std.app* other)
    {
        return self;
    }

    /// <summary>
    /// The vector argument is ignored; only the element address is stored.
    /// </summary>
    internal static unsafe std.axt* actt(std.axt* self, pb2cs.XamlResItemWriter** _Parg, std._Container_base0* _Pvector)
    {
        *(int*)self = (int)_Parg;
        return self;
    }

    internal static unsafe pb2cs.XamlResItemWriter** actu(std.axs* self)
    {
        return (pb2cs.XamlResItemWriter**)*(int*)self;
    }

    internal static unsafe std.axs* actv(std.axs* self)
    {
        *(int*)self = *(int*)self + 4;
        return self;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool actw(std.axs* self, std.axs* _Right)
    {
        return *(int*)self == *(int*)_Right != false;
    }

    internal static unsafe void acty(std.apf* self, pb2cs.XamlResItemWriter** _First, pb2cs.XamlResItemWriter** _Last)
    {
    }

    /// <summary>
    /// Frees the storage block; count is not needed for the release.
    /// </summary>
    internal static unsafe void actz(std.app* self, pb2cs.XamlResItemWriter** _Ptr, uint count)
    {
        delete((void*)_Ptr);
    }

    internal static unsafe std.axs* acua(std.axs* self, pb2cs.XamlResItemWriter** _Parg, std._Container_base0* _Pvector)
    {
        *(int*)self = (int)_Parg;
        return self;
    }

    internal static unsafe void acub(std.axs* left, std.axs* right)
    {
    }

    /// <summary>
    /// Copies the pointer range [_First, _Last) to _Dest with memmove, which allows overlapping
    /// ranges, and returns the end of the destination. Example: 3 pointers give 12 bytes, so the
    /// result is _Dest + 12 bytes.
    /// </summary>
    internal static unsafe pb2cs.XamlResItemWriter** acuc(pb2cs.XamlResItemWriter** _First, pb2cs.XamlResItemWriter** _Last, pb2cs.XamlResItemWriter** _Dest)
    {
        uint byteCount = (uint)(_Last - _First) << 2;

        memmove((void*)_Dest, (void*)_First, byteCount);
        return (pb2cs.XamlResItemWriter**)((ulong)byteCount + (ulong)((void*)_Dest));
    }

    internal static unsafe void acud(pb2cs.XamlResItemWriter** _First, pb2cs.XamlResItemWriter** _Last, std.app* _Al)
    {
    }

    /// <summary>
    /// The tag carries no data; its type only selects the memmove overload of acuc.
    /// </summary>
    internal static unsafe std._Scalar_ptr_iterator_tag acue(pb2cs.XamlResItemWriter** first, pb2cs.XamlResItemWriter** last)
    {
        return default;
    }

    internal static unsafe pb2cs.XamlResItemWriter** acuc(pb2cs.XamlResItemWriter** _First, pb2cs.XamlResItemWriter** _Last, pb2cs.XamlResItemWriter** _Dest, std._Scalar_ptr_iterator_tag tag)
    {
        uint byteCount = (uint)(_Last - _First) << 2;

        memmove((void*)_Dest, (void*)_First, byteCount);
        return (pb2cs.XamlResItemWriter**)((ulong)byteCount + (ulong)((void*)_Dest));
    }

    internal static unsafe void acud(pb2cs.XamlResItemWriter** _First, pb2cs.XamlResItemWriter** _Last, std.app* _Al, std._Scalar_ptr_iterator_tag tag)
    {
    }

    /// <summary>
    /// Calls acuy before acui; the two run as a pair in that order.
    /// </summary>
    internal static unsafe void acuh(pb2cs.XamlWriter* self)
    {
        acuy(self);
        acui(self);
    }

    /// <summary>
    /// Returns the writer's resource writer, creating and caching it at offset 184 on first use.
    /// </summary>
    internal static unsafe pb2cs.XamlResWriter* acuk(pb2cs.XamlWriter* self)
    {
        if (*(int*)((ulong)self + 184uL) == 0)
        {
            byte flags = *(byte*)((ulong)self + 180uL);
            // Bit 0 together with 0x20 creates a writer with mode 3. Bit 0 together with 0x40
            // creates mode 2. When both 0x20 and 0x40 are set, 0x20 wins.
            if ((flags & 1) != 0 && (flags & 0x20) != 0)
            {
                pb2cs.XamlResWriter* ptr = (pb2cs.XamlResWriter*)@new(80u);
                pb2cs.XamlResWriter* writer;
                try
                {
                    // If allocation gives null, null is cached and the next call tries again. If
                    // the constructor throws, the raw block is deleted, the field stays 0 and the
                    // exception propagates.
                    if (ptr != null)
                    {
                        writer = acst(ptr, 3);
                    }
                    else
                    {
                        writer = null;
                    }
                }
                catch
                {
                    delete((void*)ptr);
                    throw;
                }
                *(int*)((ulong)self + 184uL) = (int)writer;
            }
            else
            {
                if ((flags & 1) != 0 && (flags & 0x40) != 0)
                {
                    pb2cs.XamlResWriter* ptr2 = (pb2cs.XamlResWriter*)@new(80u);
                    pb2cs.XamlResWriter* writer2;
                    try
                    {
                        if (ptr2 != null)
                        {
                            writer2 = acst(ptr2, 2);
                        }
                        else
                        {
                            writer2 = null;
                        }
                    }
                    catch
                    {
                        delete((void*)ptr2);
                        throw;
                    }
                    *(int*)((ulong)self + 184uL) = (int)writer2;
                }
            }
        }
        // When neither flag combination applies, the cached field is still 0, so null is returned.
        return (pb2cs.XamlResWriter*)*(int*)((ulong)self + 184uL);
    }

    /// <summary>
    /// Computes v·7/32 rounded to the nearest integer, with halves going away from zero. Half the
    /// divisor, 16, is added with the sign of v before C# truncating division.
    /// </summary>
    internal static unsafe int acup(pb2cs.XamlWriter* self, int v)
    {
        int rounding = -16;
        if (v >= 0)
        {
            rounding = -rounding;
        }
        int offset = rounding;
        // Example: v = 10 gives (70 + 16)/32 = 2; v = −10 gives (−70 − 16)/32 = −2.
        return (v * 7 + offset) / 32;
    }

    /// <summary>
    /// Same rounding for v·96/384, using offset ±192. Example: v = 6 gives (576 + 192)/384 = 2,
    /// since 1.5 rounds up; v = −6 gives −2.
    /// </summary>
    internal static unsafe int acuq(pb2cs.XamlWriter* self, int v)
    {
        int rounding = -192;
        if (v >= 0)
        {
            rounding = -rounding;
        }
        int offset = rounding;
        return (v * 96 + offset) / 384;
    }

    /// <summary>
    /// Assigns the subclass name to the writer's string at offset 116.
    /// </summary>
    internal static unsafe void acut(pb2cs.XamlWriter* self, std.et* subClass)
    {
        tiu((std.ez*)((ulong)self + 116uL), subClass);
    }

    internal static unsafe int acux(pb2cs.XamlWriter* self)
    {
        return *(int*)((ulong)self + 148uL);
    }

    /// <summary>
    /// acuz and acva change the nesting level at offset 148 by one and call acuy right away so
    /// output follows the new level; acux reads the same field.
    /// </summary>
    internal static unsafe void acuz(pb2cs.XamlWriter* self)
    {
        *(int*)((ulong)self + 148uL) = *(int*)((ulong)self + 148uL) + 1;
        acuy(self);
    }

    internal static unsafe void acva(pb2cs.XamlWriter* self)
    {
        *(int*)((ulong)self + 148uL) = *(int*)((ulong)self + 148uL) - 1;
        acuy(self);
    }

    internal static unsafe std.arj* acvh(std.arj* self)
    {
        *(int*)self = 0;
        *(int*)((ulong)self + 4uL) = 0;
        *(int*)((ulong)self + 8uL) = 0;
        return self;
    }

    internal static unsafe void acvi(std.arj* self)
    {
        acvm(self);
    }

    /// <summary>
    /// Appends a copy of *_Val to the EnumField array, whose elements are 60 bytes each.
    /// </summary>
    internal static unsafe void acvj(std.arj* self, pb2cs.EnumField* _Val)
    {
        uint end = (uint)(*(int*)((ulong)self + 4uL));
        // _Val may point into this array's own storage, and growing through acvl can move that
        // storage. So the element is remembered by index, not by address.
        if ((ulong)_Val < end && (ulong)(*(uint*)self) <= (ulong)_Val)
        {
            int index = ((int)_Val - *(int*)self) / 60;
            if ((int)end == *(int*)((ulong)self + 8uL))
            {
                acvl(self, 1u);
            }

            // Re-derives the source from the possibly new begin. Example: old begin 1000 and _Val
            // 1120 give index 2; after growth to begin 5000 the source is 5120.
            pb2cs.EnumField* source = (pb2cs.EnumField*)(index * 60 + *(int*)self);
            pb2cs.EnumField* ptr = (pb2cs.EnumField*)*(int*)((ulong)self + 4uL);
            try
            {
                if (ptr != null)
                {
                    abfs(ptr, source);
                }
            }
            catch
            {
                delete((void*)ptr, (void*)ptr);
                throw;
            }

            *(int*)((ulong)self + 4uL) = *(int*)((ulong)self + 4uL) + 60;
        }
        else
        {
            // A value outside the array cannot be moved by reallocation, so it is copied directly.
            if ((int)end == *(int*)((ulong)self + 8uL))
            {
                acvl(self, 1u);
            }

            pb2cs.EnumField* ptr2 = (pb2cs.EnumField*)*(int*)((ulong)self + 4uL);
            try
            {
                if (ptr2 != null)
                {
                    abfs(ptr2, _Val);
                }
            }
            catch
            {
                delete((void*)ptr2, (void*)ptr2);
                throw;
            }

            *(int*)((ulong)self + 4uL) = *(int*)((ulong)self + 4uL) + 60;
        }
    }

    /// <summary>
    /// True when _Ptr lies within [begin, end) of the array's live elements.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool acvk(std.arj* self, pb2cs.EnumField* _Ptr)
    {
        return ((ulong)_Ptr < (ulong)(*(uint*)((ulong)self + 4uL)) && (ulong)(*(uint*)self) <= (ulong)_Ptr) != false;
    }

    /// <summary>
    /// Destroys each 60-byte element with abfu from begin to end, frees the block and resets the
    /// three words, so a second call does nothing.
    /// </summary>
    internal static unsafe void acvm(std.arj* self)
    {
        if (*(int*)self != 0)
        {
            aemq((std._Container_base0*)self);
            pb2cs.EnumField* end = (pb2cs.EnumField*)*(int*)((ulong)self + 4uL);
            pb2cs.EnumField* current = (pb2cs.EnumField*)*(int*)self;
            if ((ulong)current != (ulong)end)
            {
                do
                {
                    abfu(current);
                    current = (pb2cs.EnumField*)((ulong)current + 60uL);
                } while ((ulong)current != (ulong)end);
            }

            delete(*(void**)self);
        }

        *(int*)self = 0;
        *(int*)((ulong)self + 4uL) = 0;
        *(int*)((ulong)self + 8uL) = 0;
    }

    internal static unsafe void acvn(std.arj* self, pb2cs.EnumField* first, pb2cs.EnumField* last)
    {
    }

    internal static unsafe std.ayf* acvo(std.ayf* self, std.ayd* _Al)
    {
        *(int*)self = 0;
        *(int*)((ulong)self + 4uL) = 0;
        *(int*)((ulong)self + 8uL) = 0;
        return self;
    }

    internal static unsafe void acvp(std.ayf* self)
    {
    }

    internal static unsafe std.ayd* acvq(std.ayd* self)
    {
        return self;
    }

    [SpecialName]
    internal static unsafe std.ayd* acvq(std.ayd* self, std.ayd* other)
    {
        return self;
    }

    /// <summary>
    /// Capacity in elements: (capacity end − begin) / 60.
    /// </summary>
    internal static unsafe uint acvs(std.arj* self)
    {
        return (uint)(*(int*)((ulong)self + 8uL) - *(int*)self) / 60u;
    }

    /// <summary>
    /// Size in elements: (end − begin) / 60.
    /// </summary>
    internal static unsafe uint acvt(std.arj* self)
    {
        return (uint)(*(int*)((ulong)self + 4uL) - *(int*)self) / 60u;
    }

    /// <summary>
    /// Largest element count: uint.MaxValue / 60 rounded down, 71582788.
    /// </summary>
    internal static unsafe uint acvu(std.arj* self)
    {
        return 71582788u;
    }

    internal static unsafe void acvv(std.arj* self, pb2cs.EnumField* _First, pb2cs.EnumField* _Last)
    {
        pb2cs.EnumField* ptr = _First;
        if ((ulong)_First != (ulong)_Last)
        {
            do
            {
                abfu(ptr);
                ptr = (pb2cs.EnumField*)((ulong)ptr + 60uL);
            } while ((ulong)ptr != (ulong)_Last);
        }
    }

    /// <summary>
    /// New capacity for growth: capacity plus half of it, raised to _Count if that is larger.
    /// </summary>
    internal static unsafe uint acvw(std.arj* self, uint _Count)
    {
        uint capacity = (uint)(*(int*)((ulong)self + 8uL) - *(int*)self) / 60u;
        uint half = capacity >> 1;
        uint grown;
        // If adding half would pass the maximum, growth falls back to 0, so _Count decides.
        // Example: capacity 10 gives 15; a request of 20 gives 20.
        if (71582788u - half < capacity)
        {
            grown = 0u;
        }
        else
        {
            grown = half + capacity;
        }
        uint result = grown;
        if (grown < _Count)
        {
            result = _Count;
        }
        return result;
    }

    internal static unsafe void acvy(std.ayd* self, pb2cs.EnumField* _Ptr, uint count)
    {
        delete((void*)_Ptr);
    }

    /// <summary>
    /// Allocates raw storage for _Count elements through acwg; no elements are constructed.
    /// </summary>
    internal static unsafe pb2cs.EnumField* acvz(std.ayd* self, uint _Count)
    {
        return (pb2cs.EnumField*)((ulong)acwg(_Count, null));
    }

    internal static unsafe uint acwa(std.ayd* self)
    {
        return 71582788u;
    }

    internal static unsafe pb2cs.EnumField* acwb(pb2cs.EnumField* _Val)
    {
        return _Val;
    }

    internal static unsafe void acwc(std.ayd* _Alval, pb2cs.EnumField* _Pdest, pb2cs.EnumField* _Src)
    {
        try
        {
            if (_Pdest != null)
            {
                abfs(_Pdest, _Src);
            }
        }
        catch
        {
            delete((void*)_Pdest, (void*)_Pdest);
            throw;
        }
    }

    /// <summary>
    /// Same in-place copy as acwc; the address is saved before the call and passed to the cleanup
    /// delete.
    /// </summary>
    internal static unsafe void acwd(std.ayd* _Alval, pb2cs.EnumField* _Pdest, pb2cs.EnumField* _Src)
    {
        void* memory = (void*)_Pdest;
        try
        {
            if (_Pdest != null)
            {
                abfs(_Pdest, _Src);
            }
        }
        catch
        {
            delete((void*)_Pdest, memory);
            throw;
        }
    }

    /// <summary>
    /// Copies [_First, _Last) into raw storage at _Ptr with acwp, using the allocator object at
    /// offset 12 of the array.
    /// </summary>
    internal static unsafe pb2cs.EnumField* acwe(std.arj* self, pb2cs.EnumField* _First, pb2cs.EnumField* _Last, pb2cs.EnumField* _Ptr)
    {
        std._Nonscalar_ptr_iterator_tag nonscalar_ptr_iterator_tag = default(std._Nonscalar_ptr_iterator_tag);
        return acwp(_First, _Last, _Ptr, (std.ayd*)((ulong)self + 12uL), null, nonscalar_ptr_iterator_tag);
    }

    internal static unsafe void acwf(pb2cs.EnumField* _First, pb2cs.EnumField* _Last, std.ayd* _Al)
    {
        pb2cs.EnumField* ptr = _First;
        if ((ulong)_First != (ulong)_Last)
        {
            do
            {
                abfu(ptr);
                ptr = (pb2cs.EnumField*)((ulong)ptr + 60uL);
            } while ((ulong)ptr != (ulong)_Last);
        }
    }

    internal static unsafe void acwh(std.ayd* self, pb2cs.EnumField* _Ptr, pb2cs.EnumField* _Val)
    {
        try
        {
            if (_Ptr != null)
            {
                abfs(_Ptr, _Val);
            }
        }
        catch
        {
            delete((void*)_Ptr, (void*)_Ptr);
            throw;
        }
    }

    internal static unsafe pb2cs.EnumField* acwi(pb2cs.EnumField* _Arg)
    {
        return _Arg;
    }

    internal static unsafe void acwj(std.ayd* self, pb2cs.EnumField* _Ptr, pb2cs.EnumField* _Val)
    {
        try
        {
            if (_Ptr != null)
            {
                abfs(_Ptr, _Val);
            }
        }
        catch
        {
            delete((void*)_Ptr, (void*)_Ptr);
            throw;
        }
    }

    internal static unsafe pb2cs.EnumField* acwk(pb2cs.EnumField* _Arg)
    {
        return _Arg;
    }

    internal static unsafe pb2cs.EnumField* acwl(pb2cs.EnumField* _First, pb2cs.EnumField* _Last, pb2cs.EnumField* _Dest, std.ayd* _Al)
    {
        std._Nonscalar_ptr_iterator_tag nonscalar_ptr_iterator_tag = default(std._Nonscalar_ptr_iterator_tag);
        return acwp(_First, _Last, _Dest, _Al, null, nonscalar_ptr_iterator_tag);
    }

    internal static unsafe std._Nonscalar_ptr_iterator_tag acwm(pb2cs.EnumField* first, pb2cs.EnumField* last)
    {
        return default;
    }

    /// <summary>
    /// Runs abfu on each 60-byte element in [_First, _Last); the memory is not released.
    /// </summary>
    internal static unsafe void acwf(pb2cs.EnumField* _First, pb2cs.EnumField* _Last, std.ayd* _Al, std._Nonscalar_ptr_iterator_tag tag)
    {
        if ((ulong)_First != (ulong)_Last)
        {
            do
            {
                abfu(_First);
                _First = (pb2cs.EnumField*)((ulong)_First + 60uL);
            } while ((ulong)_First != (ulong)_Last);
        }
    }

    internal static unsafe void acwn(pb2cs.EnumField* _Ptr, pb2cs.EnumField* _Val)
    {
        try
        {
            if (_Ptr != null)
            {
                abfs(_Ptr, _Val);
            }
        }
        catch
        {
            delete((void*)_Ptr, (void*)_Ptr);
            throw;
        }
    }

    /// <summary>
    /// Returns null for every argument.
    /// </summary>
    internal static unsafe pb2cs.EnumField* acwo(pb2cs.EnumField* value)
    {
        return null;
    }

    internal static unsafe void acwq(std.ayd* _Alval, pb2cs.EnumField* _Pdest)
    {
        abfu(_Pdest);
    }

    internal static unsafe void acwr(std.ayd* self, pb2cs.EnumField* _Ptr)
    {
        abfu(_Ptr);
    }

    internal static unsafe void acws(std.ayd* _Alval, pb2cs.EnumField* _Pdest, pb2cs.EnumField* _Src)
    {
        try
        {
            if (_Pdest != null)
            {
                abfs(_Pdest, _Src);
            }
        }
        catch
        {
            delete((void*)_Pdest, (void*)_Pdest);
            throw;
        }
    }

    internal static unsafe void acwt(pb2cs.EnumField* _Ptr)
    {
        abfu(_Ptr);
    }

    /// <summary>
    /// Destructor entry point: runs abfu, and bit 0 of flags also deletes the memory.
    /// </summary>
    internal static unsafe void* acwu(pb2cs.EnumField* self, uint flags)
    {
        abfu(self);
        if ((flags & 1u) != 0u)
        {
            delete((void*)self);
        }

        return self;
    }

    internal static unsafe void afdz(std.ayd* self, pb2cs.EnumField* _Ptr, pb2cs.EnumField* _Val)
    {
        try
        {
            if (_Ptr != null)
            {
                abfs(_Ptr, _Val);
            }
        }
        catch
        {
            delete((void*)_Ptr, (void*)_Ptr);
            throw;
        }
    }

    internal static unsafe pb2cs.EnumField* acwv(pb2cs.EnumField* _Arg)
    {
        return _Arg;
    }

    internal static void acxb()
    {
    }

    internal static void acxe()
    {
    }

    /// <summary>
    /// Sets the message string to its empty inline state (capacity 7, length 0, terminator 0)
    /// before assigning msg. The assignment needs a valid string to start from.
    /// </summary>
    internal static unsafe psc.ast.GenericArgumentException* acxh(psc.ast.GenericArgumentException* self, std.et* msg)
    {
        *(int*)((ulong)self + 20uL) = 7;
        *(int*)((ulong)self + 16uL) = 0;
        *(ushort*)self = 0;
        szg((std.et*)self, msg, 0u, uint.MaxValue);
        return self;
    }

    /// <summary>
    /// Sets only bit 0 of the byte at offset 608 and keeps the other bits. Example: byte 6 with
    /// true gives ((1^6)&amp;1)^6 = 7; byte 7 with false gives 6.
    /// </summary>
    internal static unsafe void acxi(psc.ast.AstClassDecl* self, [MarshalAs(UnmanagedType.U1)] bool value)
    {
        *(byte*)((ulong)self + 608uL) = (byte)((((value ? 1 : 0) ^ *(byte*)((ulong)self + 608uL)) & 1) ^ *(byte*)((ulong)self + 608uL));
    }

    /// <summary>
    /// Copies f into the class's string at offset 580.
    /// </summary>
    internal static unsafe void acxj(psc.ast.AstClassDecl* self, std.et* f)
    {
        szg((std.et*)((ulong)self + 580uL), f, 0u, uint.MaxValue);
    }

    /// <summary>
    /// Same empty-then-assign setup as acxh, for a different exception type; acxl repeats it.
    /// </summary>
    internal static unsafe pb2cs.DotNetImporterException* acxk(pb2cs.DotNetImporterException* self, std.et* msg)
    {
        *(int*)((ulong)self + 20uL) = 7;
        *(int*)((ulong)self + 16uL) = 0;
        *(ushort*)self = 0;
        szg((std.et*)self, msg, 0u, uint.MaxValue);
        return self;
    }

    internal static unsafe pb2cs.PBDotNetImporterException* acxl(pb2cs.PBDotNetImporterException* self, std.et* msg)
    {
        *(int*)((ulong)self + 20uL) = 7;
        *(int*)((ulong)self + 16uL) = 0;
        *(ushort*)self = 0;
        szg((std.et*)self, msg, 0u, uint.MaxValue);
        return self;
    }

    /// <summary>
    /// Reads the compiler interface pointer stored at offset 548; ownership is not transferred.
    /// </summary>
    internal static unsafe psc.IPSCompiler* acxm(pb2cs.DotNetImporter* self)
    {
        return (psc.IPSCompiler*)((ulong)(*(uint*)((ulong)self + 548uL)));
    }

    internal static unsafe int acxn(pb2cs.AstBuilder* self)
    {
        return *(int*)((ulong)self + 8uL);
    }

    /// <summary>
    /// Maps group types to codes 0 to 12 in declaration order. Unknown, and any value not listed,
    /// gives −1.
    /// </summary>
    internal static int acxr(PBGroupType type)
    {
        if (type == PBGroupType.Unknown)
        {
            return -1;
        }

        if (type == PBGroupType.Unary)
        {
            return 0;
        }

        if (type == PBGroupType.Boolean)
        {
            return 1;
        }

        if (type == PBGroupType.Number)
        {
            return 2;
        }

        if (type == PBGroupType.Integer)
        {
            return 3;
        }

        if (type == PBGroupType.Real)
        {
            return 4;
        }

        if (type == PBGroupType.Decimal)
        {
            return 5;
        }

        if (type == PBGroupType.String)
        {
            return 6;
        }

        if (type == PBGroupType.Blob)
        {
            return 7;
        }

        if (type == PBGroupType.Byte)
        {
            return 8;
        }

        if (type == PBGroupType.DateTime)
        {
            return 9;
        }

        if (type == PBGroupType.Timestamp)
        {
            return 10;
        }

        if (type == PBGroupType.Enumerated)
        {
            return 11;
        }

        if (type == PBGroupType.UnsignedInteger)
        {
            return 12;
        }

        return -1;
    }

    /// <summary>
    /// Returns the importer instance held in the static field seo.
    /// </summary>
    internal static unsafe pb2cs.DotNetImporter* acxt()
    {
        return seo;
    }

    /// <summary>
    /// Runs acxw on the member at offset 480, then, if a handle is stored at offset 608, detaches
    /// its AssemblyResolve handler.
    /// </summary>
    internal static unsafe void acxu(pb2cs.DotNetImporter* self)
    {
        acxw(self, (std.aff*)((ulong)self + 480uL));
        int handleValue = *(int*)((ulong)self + 608uL);
        if (handleValue != 0)
        {
            IntPtr intPtr = new IntPtr(handleValue);
            // The stored integer is turned back into a GCHandle. Its target has to be read before
            // Free, because the handle cannot be used after it is freed.
            GCHandle gCHandle = (GCHandle)intPtr;
            AppDomain.CurrentDomain.AssemblyResolve -= (ResolveEventHandler)(gCHandle.Target);
            gCHandle.Free();
        }
    }

    internal static unsafe void acxv(pb2cs.DotNetImporter* self)
    {
        acxw(self, (std.aff*)((ulong)self + 496uL));
    }

    /// <summary>
    /// Frees the GCHandle passed in as an integer; the same value must not be freed twice.
    /// </summary>
    internal static unsafe void acxx(pb2cs.DotNetImporter* self, int asmHandle)
    {
        IntPtr intPtr = new IntPtr(asmHandle);
        GCHandle gCHandle = (GCHandle)intPtr;
        gCHandle.Free();
    }

    /// <summary>
    /// Releases the message buffer and resets the string to the empty inline state.
    /// </summary>
    internal static unsafe void acyh(pb2cs.PBDotNetImporterException* self)
    {
        pb2cs.PBDotNetImporterException* capacity = (pb2cs.PBDotNetImporterException*)((ulong)self + 20uL);
        // The string owns a separate buffer only when its capacity is 8 or more; below that the
        // text is inline and there is nothing to delete.
        if (8u <= (uint)(*(int*)capacity))
        {
            delete(*(void**)self);
        }

        *(int*)capacity = 7;
        *(int*)((ulong)self + 16uL) = 0;
        *(ushort*)self = 0;
    }
}
