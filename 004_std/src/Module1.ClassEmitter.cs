internal partial class Module1
{
    internal unsafe static std._Scalar_ptr_iterator_tag wdv(pb2cs.ClassEmitter** first, pb2cs.ClassEmitter** last)
    {
        return default(std._Scalar_ptr_iterator_tag);
    }

    internal unsafe static void wcz(pb2cs.ClassEmitter** _First, pb2cs.ClassEmitter** _Last, std.yr* _Al, std._Scalar_ptr_iterator_tag category)
    {
    }

    /// <summary>
    /// Copies the pointer range [_First, _Last) to _Dest as raw bytes. It returns _Dest advanced
    /// past the copied elements, so a caller can chain further copies from that point. _Al is never
    /// read.
    /// </summary>
    internal unsafe static psc.ast.AstEvent** wdw(psc.ast.AstEvent** _First, psc.ast.AstEvent** _Last, psc.ast.AstEvent** _Dest, std.yt* _Al)
    {
        // The byte distance is turned into an element count with >> 2, then back into bytes with *
        // 4, which clears any stray low two bits. For example, a 12-byte span gives 3 elements and
        // 12 bytes. An empty range gives 0, and the method returns _Dest unchanged.
        uint _Count = (uint)(int)(((byte*)_Last - (byte*)_First >> 2) * 4);
        // memmove tolerates overlapping source and destination. Adding _Count as bytes moves the
        // result one past the last element written.
        return (psc.ast.AstEvent**)((byte*)memmove(_Dest, _First, _Count) + (int)_Count);
    }

    /// <summary>
    /// Returns a default tag. Only the tag's type carries meaning, since it selects overloads such
    /// as wdb that take a _Scalar_ptr_iterator_tag.
    /// </summary>
    internal unsafe static std._Scalar_ptr_iterator_tag wdx(psc.ast.AstEvent** first, psc.ast.AstEvent** last)
    {
        return default(std._Scalar_ptr_iterator_tag);
    }

    /// <summary>
    /// The body is empty, so destroying a range of plain pointers does no work for any input.
    /// </summary>
    internal unsafe static void wdb(psc.ast.AstEvent** _First, psc.ast.AstEvent** _Last, std.yt* _Al, std._Scalar_ptr_iterator_tag category)
    {
    }

    internal unsafe static void wdy(psc.ast.AstStatement** _Ptr)
    {
    }

    /// <summary>
    /// Copies the pointer held at _Val into the slot _Ptr, and skips the write when the slot is
    /// null. constructed becomes true only after that step, so the finally block runs delete only
    /// if the copy did not complete.
    /// </summary>
    internal unsafe static void wdz(pb2cs.ClassEmitter** _Ptr, pb2cs.ClassEmitter** _Val)
    {
        bool constructed = false;
        try
        {
            if (_Ptr != null)
                *_Ptr = *_Val;
            constructed = true;
        }
        finally
        {
            if (!constructed)
                delete(_Ptr, _Ptr);
        }
    }

    /// <summary>
    /// Same construct-in-place pattern as wdz, for AstEvent pointer slots.
    /// </summary>
    internal unsafe static void wea(psc.ast.AstEvent** _Ptr, psc.ast.AstEvent** _Val)
    {
        bool constructed = false;
        try
        {
            if (_Ptr != null)
                *_Ptr = *_Val;
            constructed = true;
        }
        finally
        {
            if (!constructed)
                delete(_Ptr, _Ptr);
        }
    }

    /// <summary>
    /// Reads the pointer stored in the container's first word, the same word that xev and xfc test
    /// and free for their containers.
    /// </summary>
    internal unsafe static pb2cs.ClassEmitter** web(std.yc* self)
    {
        return *(pb2cs.ClassEmitter***)self;
    }

    internal unsafe static psc.ast.AstEvent** wec(std.yg* self)
    {
        return *(psc.ast.AstEvent***)self;
    }

    /// <summary>
    /// Returns null for every argument; self is not read.
    /// </summary>
    internal unsafe static int* wed(int* self)
    {
        return null;
    }

    /// <summary>
    /// The same byte-count copy as wdw. alloc, destHint and category are accepted but unused, and
    /// the return value is _Dest plus the copied bytes.
    /// </summary>
    internal unsafe static int* wee(int* _First, int* _Last, int* _Dest, std.ij* alloc, int* destHint, std._Scalar_ptr_iterator_tag category)
    {
        uint _Count = (uint)(int)(((byte*)_Last - (byte*)_First >> 2) * 4);
        return (int*)((byte*)memmove(_Dest, _First, _Count) + (int)_Count);
    }

    internal unsafe static pb2cs.ClassEmitter** wef(pb2cs.ClassEmitter** self)
    {
        return null;
    }

    /// <summary>
    /// Overload of the pointer-range copy for ClassEmitter pointers. The count is computed as in
    /// wdw, for example 2 elements give 8 bytes moved.
    /// </summary>
    internal unsafe static pb2cs.ClassEmitter** weg(pb2cs.ClassEmitter** _First, pb2cs.ClassEmitter** _Last, pb2cs.ClassEmitter** _Dest, std.yr* alloc, pb2cs.ClassEmitter** destHint, std._Scalar_ptr_iterator_tag category)
    {
        uint _Count = (uint)(int)(((byte*)_Last - (byte*)_First >> 2) * 4);
        return (pb2cs.ClassEmitter**)((byte*)memmove(_Dest, _First, _Count) + (int)_Count);
    }

    internal unsafe static psc.ast.AstEvent** weh(psc.ast.AstEvent** self)
    {
        return null;
    }

    /// <summary>
    /// Overload of the pointer-range copy for AstEvent pointers. Only _First, _Last and _Dest
    /// affect the result.
    /// </summary>
    internal unsafe static psc.ast.AstEvent** wei(psc.ast.AstEvent** _First, psc.ast.AstEvent** _Last, psc.ast.AstEvent** _Dest, std.yt* alloc, psc.ast.AstEvent** destHint, std._Scalar_ptr_iterator_tag category)
    {
        uint _Count = (uint)(int)(((byte*)_Last - (byte*)_First >> 2) * 4);
        return (psc.ast.AstEvent**)((byte*)memmove(_Dest, _First, _Count) + (int)_Count);
    }

    /// <summary>
    /// Stores writer in the first word of self and returns self, so the call works as an
    /// initializer expression.
    /// </summary>
    internal unsafe static pb2cs.CSharpWriter.UseTempGentor* wej(pb2cs.CSharpWriter.UseTempGentor* self, pb2cs.CSharpWriter* writer, pb2cs.CodeGentor* temp)
    {
        *(pb2cs.CSharpWriter**)self = writer;
        *(pb2cs.CodeGentor**)((byte*)writer + 4) = temp;
        return self;
    }

    /// <summary>
    /// Tests the same word at offset 48 that wem returns as an expression pointer. A true result
    /// therefore means wem gives a non-null pointer.
    /// </summary>
    internal unsafe static bool wel(psc.ast.AstDBHostVarExpr* self)
    {
        return *(int*)((byte*)self + 48) != 0;
    }

    internal unsafe static psc.ast.AstExpression* wem(psc.ast.AstDBHostVarExpr* self)
    {
        return *(psc.ast.AstExpression**)((byte*)self + 48);
    }

    /// <summary>
    /// The difference between the pointers at offsets 28 and 24 is divided by 4 to count
    /// pointer-sized entries. For example, 0x1010 - 0x1000 = 16 bytes gives 4.
    /// </summary>
    internal unsafe static uint wer(psc.ast.SqlSyntax* self)
    {
        return (uint)((*(int*)((byte*)self + 24 + 4) - *(int*)((byte*)self + 24)) >> 2);
    }

    /// <summary>
    /// Returns the address of the embedded object at offset 88, not a copy, so changes through the
    /// result alter self.
    /// </summary>
    internal unsafe static std.et* wet(psc.ast.SqlSyntax* self)
    {
        return (std.et*)((byte*)self + 88);
    }

    internal unsafe static bool weu(psc.ast.AstDBDeclare* self)
    {
        return *((byte*)self + 168) != 0;
    }

    internal unsafe static int wev(psc.ast.AstDBFetch* self)
    {
        return *(int*)((byte*)self + 40);
    }

    internal unsafe static psc.ast.AstExpression* wew(psc.ast.AstDBUpdate* self)
    {
        return *(psc.ast.AstExpression**)((byte*)self + 164);
    }

    internal unsafe static void wfh(pb2cs.ClassEmitter* self, psc.ast.AstDBHostVarExpr* ast, void* data)
    {
    }

    /// <summary>
    /// A single-byte flag: any nonzero byte at offset 41 reads as true.
    /// </summary>
    internal unsafe static bool wgo(psc.ast.AstName* self)
    {
        return *((byte*)self + 41) != 0;
    }

    internal unsafe static std.et* wgp(psc.PSMethodType* self)
    {
        return (std.et*)((byte*)self + 36);
    }

    /// <summary>
    /// Byte flag at offset 424. The following accessors read fixed offsets in the same way, each
    /// meaningful only for its declared pointer type.
    /// </summary>
    internal unsafe static bool wgq(psc.ast.AstDelegateDecl* self)
    {
        return *((byte*)self + 424) != 0;
    }

    /// <summary>
    /// Checks a whole int at 372. This is a different offset from the pointer at 364 that wgs
    /// returns, so the two are separate fields.
    /// </summary>
    internal unsafe static bool wgr(psc.ast.AstReferenceTypeDecl* self)
    {
        return *(int*)((byte*)self + 372) != 0;
    }

    internal unsafe static psc.PSReferenceType* wgs(psc.ast.AstReferenceTypeDecl* self)
    {
        return *(psc.PSReferenceType**)((byte*)self + 364);
    }

    /// <summary>
    /// Byte flag at offset 612. It is independent of the type pointer at offset 552 that wgu
    /// returns.
    /// </summary>
    internal unsafe static bool wgt(psc.ast.AstClassDecl* self)
    {
        return *((byte*)self + 612) != 0;
    }

    internal unsafe static psc.PSClassType* wgu(psc.ast.AstClassDecl* self)
    {
        return *(psc.PSClassType**)((byte*)self + 552);
    }

    internal unsafe static bool wgv(psc.ast.AstEnumDecl* self)
    {
        return *((byte*)self + 640) != 0;
    }

    /// <summary>
    /// Byte flag at offset 16; wjr reads the neighboring byte at offset 17.
    /// </summary>
    internal unsafe static bool wgw(psc.ast.ArrayBounds* self)
    {
        return *((byte*)self + 16) != 0;
    }

    internal unsafe static int wgx(psc.ast.AstUnaryExpr* self)
    {
        return *(int*)((byte*)self + 52);
    }

    internal unsafe static int wgy(psc.ast.AstBinaryExpr* self)
    {
        return *(int*)((byte*)self + 56);
    }

    /// <summary>
    /// Tests bit 0 of byte 52. wha tests bit 1 of the same byte, so both flags share one byte.
    /// </summary>
    internal unsafe static bool wgz(psc.ast.AstDotExpr* self)
    {
        return (*((byte*)self + 52) & 1) != 0;
    }

    /// <summary>
    /// Masks bit 1 and shifts it down. For example, byte value 3 gives 1, so true, and byte value 1
    /// gives 0, so false.
    /// </summary>
    internal unsafe static bool wha(psc.ast.AstDotExpr* self)
    {
        return ((*((byte*)self + 52) & 2) >> 1) != 0;
    }

    internal unsafe static psc.PSEnumType* whb(psc.ast.AstEnumExpr* self)
    {
        return *(psc.PSEnumType**)((byte*)self + 52);
    }

    /// <summary>
    /// Reads the first int of the object as a plain value.
    /// </summary>
    internal unsafe static int whc(psc.ast.HasImplicitScope* self)
    {
        return *(int*)self;
    }

    /// <summary>
    /// Fills both outputs from offsets 48 and 52 only when the int at offset 44 equals 5. For any
    /// other value both outputs are set to null, so callers can test from for null to detect that
    /// case. Both output pointers must be valid in every case, because each branch writes them.
    /// </summary>
    internal unsafe static void whe(psc.ast.AstCaseExpr* self, psc.ast.AstExpression** from, psc.ast.AstExpression** to)
    {
        if (*(int*)((byte*)self + 44) == 5)
        {
            *from = *(psc.ast.AstExpression**)((byte*)self + 48);
            *to = *(psc.ast.AstExpression**)((byte*)self + 52);
        }
        else
        {
            *from = null;
            *to = null;
        }
    }

    /// <summary>
    /// Returns the stored class declaration pointer at offset 44 unchanged, which may be null.
    /// </summary>
    internal unsafe static psc.ast.AstClassDecl* whg(psc.ast.AstThisExpr* self)
    {
        return *(psc.ast.AstClassDecl**)((byte*)self + 44);
    }

    /// <summary>
    /// Tests bit 0 of byte 460. who tests bit 6 of the same byte, so byte 0x41 makes both true.
    /// </summary>
    internal unsafe static bool whl(psc.ast.AstVarDecl* self)
    {
        return (*((byte*)self + 460) & 1) != 0;
    }

    /// <summary>
    /// Reads byte 461, not 460, and tests its bit 1. For example, byte 0x02 gives true.
    /// </summary>
    internal unsafe static bool whm(psc.ast.AstVarDecl* self)
    {
        return ((*((byte*)self + 461) & 2) >> 1) != 0;
    }

    /// <summary>
    /// Mask 64 selects bit 6, and the shift by 6 reduces it to 0 or 1.
    /// </summary>
    internal unsafe static bool who(psc.ast.AstVarDecl* self)
    {
        return ((*((byte*)self + 460) & 64) >> 6) != 0;
    }

    /// <summary>
    /// Tests bit 3 of byte 452. For example, byte 0x08 gives true and byte 0x07 gives false.
    /// </summary>
    internal unsafe static bool whp(psc.ast.AstPrototype* self)
    {
        return ((*((byte*)self + 452) & 8) >> 3) != 0;
    }

    /// <summary>
    /// Field-by-field assignment from other into self, returning self for chaining. The two
    /// embedded string objects at offsets 4 and 36 go through szg with range 0 to uint.MaxValue,
    /// while the ints at 0, 32, 64 and 72 and the bytes at 68 and 69 are copied directly.
    /// </summary>
    internal unsafe static pb2cs.MethodWrapping.ArgumentInfo* wht(pb2cs.MethodWrapping.ArgumentInfo* self, pb2cs.MethodWrapping.ArgumentInfo* other)
    {
        *(int*)self = *(int*)other;
        // Each szg call copies one embedded member. Doing it through szg rather than a raw byte
        // copy lets that member manage its own storage.
        szg((std.et*)((byte*)self + 4), (std.et*)((byte*)other + 4), 0u, uint.MaxValue);
        *(int*)((byte*)self + 32) = *(int*)((byte*)other + 32);
        szg((std.et*)((byte*)self + 36), (std.et*)((byte*)other + 36), 0u, uint.MaxValue);
        *(int*)((byte*)self + 64) = *(int*)((byte*)other + 64);
        *((byte*)self + 68) = *((byte*)other + 68);
        *((byte*)self + 69) = *((byte*)other + 69);
        *(int*)((byte*)self + 72) = *(int*)((byte*)other + 72);
        return self;
    }

    /// <summary>
    /// Chooses one of three emit paths for a dot expression. Bit 0 of byte 40 is checked first and
    /// wins over everything else. Only when it is clear does bit 1 of byte 52, the same bit wha
    /// reads, choose wit over wiu. For example, byte 40 = 1 always goes to wis.
    /// </summary>
    internal unsafe static void wiw(pb2cs.ClassEmitter* self, psc.ast.AstDotExpr* ast, void* data)
    {
        if ((*((byte*)ast + 40) & 1) != 0)
        {
            wis(self, ast, data);
        }
        else
        {
            if ((*((byte*)ast + 52) & 2) != 0)
            {
                wit(self, ast, data);
            }
            else
            {
                wiu(self, ast, data);
            }
        }
    }

    /// <summary>
    /// Byte flag at offset 17, adjacent to the one wgw reads at offset 16.
    /// </summary>
    internal unsafe static bool wjr(psc.ast.ArrayBounds* self)
    {
        return *((byte*)self + 17) != 0;
    }

    /// <summary>
    /// Stores the type pointer at offset 20 without any check, so null is stored as given.
    /// </summary>
    internal unsafe static void wjs(psc.ast.HasFunctionCallSpec* self, psc.PSType* exprType)
    {
        *(psc.PSType**)((byte*)self + 20) = exprType;
    }

    /// <summary>
    /// Writes the bool into byte 68.
    /// </summary>
    internal unsafe static void wjt(psc.ast.AstArrayInitializer* self, bool runtime)
    {
        *(bool*)((byte*)self + 68) = runtime;
    }

    /// <summary>
    /// Returns the address of the embedded member at offset 36, so callers see and change the live
    /// value.
    /// </summary>
    internal unsafe static std.et* wju(psc.ast.AstSourceBlockStmt* self)
    {
        return (std.et*)((byte*)self + 36);
    }

    /// <summary>
    /// Appends a copy of _Val to a vector of 28-byte elements whose begin, end and capacity-end
    /// pointers sit at offsets 0, 4 and 8. When _Val points inside the vector's own live elements,
    /// its index is computed before tiz runs. The source is then found again from the begin pointer
    /// by that index, so the copy still reads the right element if growing moved the storage.
    /// </summary>
    internal unsafe static void afbh(std.ez* self, std.et* _Val)
    {
        std.et* last = *(std.et**)((byte*)self + 4);
        // This range test is true only for an element already in [begin, end). Any outside value
        // takes the else branch.
        if (_Val < last && *(std.et**)self <= _Val)
        {
            // Byte offset divided by the element size gives the index. For example, begin 0x100
            // and _Val 0x138 give 56 / 28 = 2.
            long index = ((byte*)_Val - *(byte**)self) / 28;
            // Growth by one element is requested only when end has reached capacity-end, which
            // leaves room for the new slot.
            if (last == *(std.et**)((byte*)self + 8))
                tiz(self, 1u);
            std.et* source = (std.et*)(*(byte**)self + index * 28);
            std.et* slot = *(std.et**)((byte*)self + 4);
            bool constructed = false;
            try
            {
                // Prepares the new slot as an empty string. Capacity is set to 7 at offset 20,
                // which is below the 8 that afat tests, so the characters are kept inline. Size is
                // 0 at offset 16, and the first character is a terminator. szg then fills the slot
                // from source.
                if (slot != null)
                {
                    *(int*)((byte*)slot + 20) = 7;
                    *(int*)((byte*)slot + 16) = 0;
                    *(short*)slot = 0;
                    szg(slot, source);
                }
                constructed = true;
            }
            finally
            {
                // delete runs only when construction did not finish. After a successful copy the
                // element stays and end moves forward by one 28-byte element.
                if (!constructed)
                    delete(slot, slot);
            }
            *(int*)((byte*)self + 4) += 28;
        }
        else
        {
            // Same growth check for a value outside the vector. No index is needed here because
            // _Val cannot move when the storage does.
            if (last == *(std.et**)((byte*)self + 8))
                tiz(self, 1u);
            std.et* slot = *(std.et**)((byte*)self + 4);
            bool constructed = false;
            try
            {
                // The same empty-string setup as above, followed by a copy straight from _Val.
                if (slot != null)
                {
                    *(int*)((byte*)slot + 20) = 7;
                    *(int*)((byte*)slot + 16) = 0;
                    *(short*)slot = 0;
                    szg(slot, _Val);
                }
                constructed = true;
            }
            finally
            {
                if (!constructed)
                    delete(slot, slot);
            }
            *(int*)((byte*)self + 4) += 28;
        }
    }

    /// <summary>
    /// Assignment that copies nothing from other and returns self unchanged.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal unsafe static std.aag* wvh(std.aag* self, std.aag* other)
    {
        return self;
    }

    /// <summary>
    /// Has an empty body, so the namespace argument is ignored.
    /// </summary>
    internal unsafe static void wvi(psc.IEmitter* self, std.et* nameSpace)
    {
    }

    /// <summary>
    /// Has an empty body, so the error recorder is not stored.
    /// </summary>
    internal unsafe static void wvj(psc.IEmitter* self, psc.IErrorRecorder* errorRecorder)
    {
    }

    /// <summary>
    /// Byte flag at offset 597. wvp reads the following byte at offset 598.
    /// </summary>
    internal unsafe static bool wvo(pb2cs.DotNetEmitter* self)
    {
        return *((byte*)self + 597) != 0;
    }

    internal unsafe static bool wvp(pb2cs.DotNetEmitter* self)
    {
        return *((byte*)self + 598) != 0;
    }

    /// <summary>
    /// Returns 2 for any emitter instance; self is not read.
    /// </summary>
    internal unsafe static int wvq(pb2cs.ConsoleEmitter* self)
    {
        return 2;
    }

    /// <summary>
    /// Casts to DotNetEmitter and runs the shared xdj step. wvu does the same for the console
    /// emitter.
    /// </summary>
    internal unsafe static void wvt(pb2cs.WinFormEmitter* self)
    {
        xdj((pb2cs.DotNetEmitter*)self);
    }

    internal unsafe static void wvu(pb2cs.ConsoleEmitter* self)
    {
        xdj((pb2cs.DotNetEmitter*)self);
    }

    /// <summary>
    /// True when any bit of the first int is set. For example, 0x10 gives true and 0 gives false.
    /// </summary>
    internal unsafe static bool wvx(psc.ast.PSModifiers* self)
    {
        return *(int*)self != 0;
    }

    /// <summary>
    /// Element count of the vector at offset 380, computed as (end - begin) / 28. For example, an
    /// 84-byte span holds 3 elements.
    /// </summary>
    internal unsafe static uint wvy(psc.ast.AstGroup* self)
    {
        return (uint)((*(int*)((byte*)self + 380 + 4) - *(int*)((byte*)self + 380)) / 28);
    }

    /// <summary>
    /// Returns the address of element i as begin + i * 28. i must be below the count wvy reports,
    /// because no range check is made.
    /// </summary>
    internal unsafe static std.et* wvz(psc.ast.AstGroup* self, uint i)
    {
        return (std.et*)(*(byte**)((byte*)self + 380) + (int)(i * 28u));
    }

    /// <summary>
    /// True when the first int is nonzero.
    /// </summary>
    internal unsafe static bool wwa(psc.ast.HasModifiers* self)
    {
        return *(int*)self != 0;
    }

    /// <summary>
    /// Returns the address of the member at offset 380, so it is writable through the result.
    /// </summary>
    internal unsafe static std.et* wwf(psc.ast.AstMethod* self)
    {
        return (std.et*)((byte*)self + 380);
    }

    /// <summary>
    /// Returns true when s1 sorts strictly before s2. Both are null-terminated 16-bit strings. The
    /// loop continues while the characters are equal. It returns false on a larger s1 character, or
    /// when both strings end together, since equal strings are not less. It returns true as soon as
    /// an s1 character is smaller, which includes s1 ending first. For example, "ab" &lt; "ac" and
    /// "a" &lt; "ab", but "ab" &lt; "ab" is false. Characters compare as signed shorts.
    /// </summary>
    internal unsafe static bool wyc(pb2cs.CompareString* self, char* s1, char* s2)
    {
        short lhs = *(short*)s1;
        short rhs = *(short*)s2;
        if (lhs >= rhs)
        {
            int i = 0;
            do
            {
                if (lhs > rhs || lhs == 0)
                    return false;
                i++;
                lhs = ((short*)s1)[i];
                rhs = ((short*)s2)[i];
            }
            while (lhs >= rhs);
        }
        return true;
    }

    /// <summary>
    /// Forwards with source range 0 to uint.MaxValue, so the count itself never limits how much of
    /// _Right is taken.
    /// </summary>
    internal unsafe static std.et* wzp(std.et* self, uint _Off, uint _N0, std.et* _Right)
    {
        return wzp(self, _Off, _N0, _Right, 0u, uint.MaxValue);
    }

    /// <summary>
    /// Finds the character storage: when the capacity at offset 20 is 8 or more, the characters sit
    /// behind the pointer in the first word, otherwise they are inline in the object. _Off is in
    /// characters and is doubled into bytes, so _Off 3 gives +6 bytes. No range check is made.
    /// </summary>
    internal unsafe static char* afat(std.et* self, uint _Off)
    {
        char* buffer;
        if (8u <= *(uint*)((byte*)self + 20))
            buffer = *(char**)self;
        else
            buffer = (char*)self;
        return (char*)((byte*)buffer + (int)(_Off * 2u));
    }

    /// <summary>
    /// resize
    /// </summary>
    internal unsafe static void wzq(std.et* self, uint _Newsize)
    {
        // The current size is read from offset 16. Equal or smaller sizes go through tax, which
        // receives the new size. Larger sizes append the difference, so size 5 with _Newsize 8
        // appends 3 null characters.
        uint _Size = *(uint*)((byte*)self + 16);
        if (_Newsize <= _Size)
        {
            tax(self, _Newsize, uint.MaxValue);
        }
        else
        {
            szh(self, _Newsize - _Size, '\0');
        }
    }

    /// <summary>
    /// resize
    /// </summary>
    internal unsafe static void wzq(std.et* self, uint _Newsize, char _Ch)
    {
        // Same split as the one-argument overload, except that growth fills the new positions with
        // _Ch.
        uint _Size = *(uint*)((byte*)self + 16);
        if (_Newsize <= _Size)
        {
            tax(self, _Newsize, uint.MaxValue);
        }
        else
        {
            szh(self, _Newsize - _Size, _Ch);
        }
    }

    /// <summary>
    /// Crt::_itow
    /// </summary>
    internal unsafe static int wzr(int _Value, g.aat* _Dest, int _Radix)
    {
        // Converts through the CRT _itow_s with the buffer length fixed at 5 characters and the
        // radix passed through. The return value is _itow_s's error code, and _Dest must hold at
        // least 5 characters.
        return _itow_s(_Value, (char*)_Dest, 5u, _Radix);
    }

    /// <summary>
    /// Forwards to wzv with a trailing 0 and the predicate passed by value.
    /// </summary>
    internal unsafe static char** wzs(char** _First, char** _Last, char** _Val, pb2cs.CompareString _Pred)
    {
        return wzv(_First, _Last, _Val, _Pred, 0);
    }

    /// <summary>
    /// Returns its argument unchanged.
    /// </summary>
    internal unsafe static char** wzt(char** _Src)
    {
        return _Src;
    }

    /// <summary>
    /// Returns null; self is not read.
    /// </summary>
    internal unsafe static int* wzu(char** self)
    {
        return null;
    }

    /// <summary>
    /// Stores _Src in *_Dest and returns _Dest for chaining.
    /// </summary>
    internal unsafe static char*** wzw(char*** _Dest, char** _Src)
    {
        *_Dest = _Src;
        return _Dest;
    }

    /// <summary>
    /// Adds the element distance to *_Off. The byte difference is shifted right by 2, so a 16-byte
    /// span adds 4.
    /// </summary>
    internal unsafe static void wzx(char** _First, char** _Last, int* _Off)
    {
        *_Off = (int)(*_Off + ((byte*)_Last - (byte*)_First >> 2));
    }

    /// <summary>
    /// Moves the stored pointer by _Off elements of 4 bytes through its 32-bit value. For example,
    /// _Off 3 adds 12 bytes, and a negative _Off moves it back.
    /// </summary>
    internal unsafe static void wzy(char*** _Where, int _Off)
    {
        *(int*)_Where = *(int*)_Where + (_Off << 2);
    }

    /// <summary>
    /// Returns tag unchanged; iterator is not read.
    /// </summary>
    internal unsafe static std.random_access_iterator_tag* wzz(std.random_access_iterator_tag* tag, char*** iterator)
    {
        return tag;
    }

    /// <summary>
    /// Same distance arithmetic as wzx; category only selects this overload.
    /// </summary>
    internal unsafe static void xaa(char** _First, char** _Last, int* _Off, std.random_access_iterator_tag category)
    {
        *_Off = (int)(*_Off + ((byte*)_Last - (byte*)_First >> 2));
    }

    /// <summary>
    /// Same pointer advance as wzy; category only selects this overload.
    /// </summary>
    internal unsafe static void xab(char*** _Where, int _Off, std.random_access_iterator_tag category)
    {
        *(int*)_Where = *(int*)_Where + (_Off << 2);
    }

    /// <summary>
    /// The int at offset 112 is read after xag returns, so any change xag makes there is seen by
    /// zkh. xah runs last.
    /// </summary>
    internal unsafe static void xaf(pb2cs.CSStructConvertor* self)
    {
        xag(self);
        zkh((pb2cs.MemberEmitter*)self, *(int*)((byte*)self + 112));
        xah(self);
    }

    /// <summary>
    /// Returns the int at offset 28.
    /// </summary>
    internal unsafe static int xak(pb2cs.CodeGentor* self)
    {
        return *(int*)((byte*)self + 28);
    }

    /// <summary>
    /// Has an empty body, so calling it has no effect.
    /// </summary>
    internal unsafe static void xap(pb2cs.CSStructGen* self)
    {
    }

    /// <summary>
    /// Keeps only the low byte, read as signed. For example, 0x1FF gives -1 and 0x7F gives 127.
    /// </summary>
    internal unsafe static sbyte xat(int* _Meta)
    {
        return (sbyte)*_Meta;
    }

    /// <summary>
    /// Compares the two ints by value, not the pointers.
    /// </summary>
    internal unsafe static bool xau(int* _Left, int* _Right)
    {
        return *_Left == *_Right;
    }

    /// <summary>
    /// Returns the constant -1.
    /// </summary>
    internal static int xav()
    {
        return -1;
    }

    /// <summary>
    /// Returns null for every iterator.
    /// </summary>
    internal unsafe static std._Container_base0* xaw(std._Iterator_base0* self)
    {
        return null;
    }

    /// <summary>
    /// Has an empty body.
    /// </summary>
    internal unsafe static void xax(psc.IEmitter* self)
    {
    }

    /// <summary>
    /// Count of pointer-sized entries at offsets 212/216, computed as (end - begin) &gt;&gt; 2.
    /// </summary>
    internal unsafe static uint xba(psc.ast.AstScope* self)
    {
        return (uint)((*(int*)((byte*)self + 212 + 4) - *(int*)((byte*)self + 212)) >> 2);
    }

    /// <summary>
    /// Byte flag at 776; xbd tests bit 1 of byte 752, a different field.
    /// </summary>
    internal unsafe static bool xbc(psc.ast.AstGroup* self)
    {
        return *((byte*)self + 776) != 0;
    }

    internal unsafe static bool xbd(psc.ast.AstGroup* self)
    {
        return ((*((byte*)self + 752) & 2) >> 1) != 0;
    }

    /// <summary>
    /// Count of pointer-sized entries at offsets 536/540, for example 8 bytes gives 2.
    /// </summary>
    internal unsafe static uint xbe(psc.ast.AstClassDecl* self)
    {
        return (uint)((*(int*)((byte*)self + 536 + 4) - *(int*)((byte*)self + 536)) >> 2);
    }

    /// <summary>
    /// Stores the bool into byte 615.
    /// </summary>
    internal unsafe static void xbg(psc.ast.AstClassDecl* self, bool bPreview)
    {
        *(bool*)((byte*)self + 615) = bPreview;
    }

    /// <summary>
    /// Returns the int at offset 36.
    /// </summary>
    internal unsafe static int xbj(pb2cs.CSharpWriter* self)
    {
        return *(int*)((byte*)self + 36);
    }

    /// <summary>
    /// Byte flag at offset 108.
    /// </summary>
    internal unsafe static bool xbl(pb2cs.GlobalVarsEmitter* self)
    {
        return *((byte*)self + 108) != 0;
    }

    /// <summary>
    /// Wide-character wrapper over the Win32 DeleteFileW, which returns nonzero on success and zero
    /// on failure.
    /// </summary>
    internal unsafe static int DeleteFile(char* lpFileName)
    {
        return DeleteFileW(lpFileName);
    }

    /// <summary>
    /// Returns the stored AstGroup pointer at offset 64.
    /// </summary>
    internal unsafe static psc.ast.AstGroup* xbn(psc.PSGroup* self)
    {
        return *(psc.ast.AstGroup**)((byte*)self + 64);
    }

    /// <summary>
    /// Stores the bool into byte 604.
    /// </summary>
    internal unsafe static void xbs(pb2cs.DotNetEmitter* self, bool value)
    {
        *(bool*)((byte*)self + 604) = value;
    }

    /// <summary>
    /// Returns 2 for every instance.
    /// </summary>
    internal unsafe static int xbx(codecvt_utf16* self)
    {
        return 2;
    }

    /// <summary>
    /// Passes self, cast to std.ej, to aeru.
    /// </summary>
    internal unsafe static void xca(codecvt_utf16* self)
    {
        aeru((std.ej*)self);
    }

    /// <summary>
    /// Registers xce with _atexit_m. The next five methods follow the same pattern, each
    /// registering its own distinct function.
    /// </summary>
    internal unsafe static void xcd()
    {
        _atexit_m(&xce);
    }

    internal unsafe static void xcf()
    {
        _atexit_m(&xcg);
    }

    internal unsafe static void xch()
    {
        _atexit_m(&xci);
    }

    internal unsafe static void xcj()
    {
        _atexit_m(&xck);
    }

    internal unsafe static void xcl()
    {
        _atexit_m(&xcm);
    }

    internal unsafe static void xcn()
    {
        _atexit_m(&xco);
    }

    /// <summary>
    /// Reads the static field eoh.
    /// </summary>
    internal static bool xcx()
    {
        return eoh;
    }

    /// <summary>
    /// Returns the static emitter pointer eoi as stored, which may be null.
    /// </summary>
    internal unsafe static pb2cs.DotNetEmitter* xda()
    {
        return eoi;
    }

    /// <summary>
    /// Casts to std.acc and forwards to xfp.
    /// </summary>
    internal unsafe static void xdg(std.abw* self)
    {
        xfp((std.acc*)self);
    }

    /// <summary>
    /// Returns the address of the member at offset 20; xdt does the same for offset 224.
    /// </summary>
    internal unsafe static std.et* xds(pb2cs.DotNetEmitter* self)
    {
        return (std.et*)((byte*)self + 20);
    }

    internal unsafe static std.et* xdt(pb2cs.DotNetEmitter* self)
    {
        return (std.et*)((byte*)self + 224);
    }

    /// <summary>
    /// Has an empty body, so delegate declarations produce no output here.
    /// </summary>
    internal unsafe static void xeg(pb2cs.DotNetEmitter* self, psc.ast.AstDelegateDecl* ast, void* data)
    {
    }

    /// <summary>
    /// This overload clears the flag byte, giving the same result as the three-argument form with
    /// isAppGroupExists false.
    /// </summary>
    internal unsafe static pb2cs.EmitGlobalVars* xei(pb2cs.EmitGlobalVars* self, pb2cs.GlobalVarsEmitter* emitter)
    {
        *(pb2cs.GlobalVarsEmitter**)self = emitter;
        *((byte*)self + 4) = 0;
        return self;
    }

    /// <summary>
    /// Keeps the emitter and the flag that xej later passes to zfp.
    /// </summary>
    internal unsafe static pb2cs.EmitGlobalVars* xei(pb2cs.EmitGlobalVars* self, pb2cs.GlobalVarsEmitter* emitter, bool isAppGroupExists)
    {
        *(pb2cs.GlobalVarsEmitter**)self = emitter;
        *(bool*)((byte*)self + 4) = isAppGroupExists;
        return self;
    }

    internal unsafe static void xej(pb2cs.EmitGlobalVars* self, psc.ast.AstGroup* group)
    {
        // Reads the stored emitter and flag back and passes them with the group to zfp. A zero
        // byte gives false.
        zfp(*(pb2cs.GlobalVarsEmitter**)self, group, *((byte*)self + 4) != 0);
    }

    /// <summary>
    /// Forwards to afbj with the member at offset 612 and the given set.
    /// </summary>
    internal unsafe static void xek(pb2cs.DotNetEmitter* self, std.rf* restrictedGlobals)
    {
        afbj((std.rf*)((byte*)self + 612), restrictedGlobals);
    }

    /// <summary>
    /// Casts to std.acw and forwards to xgm.
    /// </summary>
    internal unsafe static void xen(std.abz* self)
    {
        xgm((std.acw*)self);
    }

    /// <summary>
    /// Has an empty body, so the application class emitter is ignored.
    /// </summary>
    internal unsafe static void xer(pb2cs.DotNetEmitter* self, pb2cs.ApplicationClassEmitter* emitter)
    {
    }

    /// <summary>
    /// Measures the null-terminated _Ptr, excluding the terminator, and forwards with that length.
    /// For example, "abc" gives 3. _Ptr must be non-null and terminated.
    /// </summary>
    internal unsafe static std.et* ter(std.et* self, uint _Off, char* _Ptr)
    {
        char* end = _Ptr;
        while (*end != '\0')
            end++;
        uint length = (uint)(end - _Ptr);
        return ter(self, _Off, _Ptr, length);
    }

    /// <summary>
    /// Same length scan as ter, then forwards to the five-argument wzp.
    /// </summary>
    internal unsafe static std.et* wzp(std.et* self, uint _Off, uint _N0, char* _Ptr)
    {
        char* end = _Ptr;
        while (*end != '\0')
            end++;
        uint length = (uint)(end - _Ptr);
        return wzp(self, _Off, _N0, _Ptr, length);
    }

    /// <summary>
    /// True when the begin and end words are equal, so the vector holds no elements.
    /// </summary>
    internal unsafe static bool xeu(std.ez* self)
    {
        return *(int*)self == *(int*)((byte*)self + 4);
    }

    /// <summary>
    /// initialization
    /// </summary>
    internal unsafe static std.ga* syq(std.ga* self)
    {
        *(int*)self = 0;
        *(int*)((byte*)self + 4) = 0;
        *(int*)((byte*)self + 8) = 0;
        // All three pointers zero describe an empty vector with no storage. This is the state xev
        // tests before releasing anything.
        return self;
    }

    /// <summary>
    /// Releases storage only when begin is non-null, calling aemq before delete. All three words
    /// are zeroed afterward, so a second call finds begin null and does nothing.
    /// </summary>
    internal unsafe static void xev(std.ga* self)
    {
        if (*(int*)self != 0)
        {
            aemq((std._Container_base0*)self);
            delete(*(void**)self);
        }
        *(int*)self = 0;
        *(int*)((byte*)self + 4) = 0;
        *(int*)((byte*)self + 8) = 0;
    }

    /// <summary>
    /// Returns the address of slot _Pos as begin + _Pos * 4. _Pos must be below the element count,
    /// because no range check is made.
    /// </summary>
    internal unsafe static psc.ast.AstVarDecl** xew(std.ga* self, uint _Pos)
    {
        return (psc.ast.AstVarDecl**)(*(byte**)self + (int)(_Pos * 4u));
    }

    /// <summary>
    /// The same append logic as afbh for 4-byte pointer elements. Growth goes through xhj.
    /// </summary>
    internal unsafe static void xex(std.ga* self, psc.ast.AstVarDecl** _Val)
    {
        psc.ast.AstVarDecl** last = *(psc.ast.AstVarDecl***)((byte*)self + 4);
        if (_Val < last && *(psc.ast.AstVarDecl***)self <= _Val)
        {
            // For an element inside the vector, the index is taken before xhj runs, and the source
            // is then found again from begin. For example, a byte offset of 8 gives index 2.
            long index = ((byte*)_Val - *(byte**)self) >> 2;
            if (last == *(psc.ast.AstVarDecl***)((byte*)self + 8))
                xhj(self, 1u);
            psc.ast.AstVarDecl** source = (psc.ast.AstVarDecl**)(*(byte**)self + index * 4);
            psc.ast.AstVarDecl** slot = *(psc.ast.AstVarDecl***)((byte*)self + 4);
            bool constructed = false;
            try
            {
                if (slot != null)
                    *slot = *source;
                constructed = true;
            }
            finally
            {
                if (!constructed)
                    delete(slot, slot);
            }
            *(int*)((byte*)self + 4) += 4;
        }
        else
        {
            // Same growth check when _Val lies outside the vector.
            if (last == *(psc.ast.AstVarDecl***)((byte*)self + 8))
                xhj(self, 1u);
            psc.ast.AstVarDecl** slot = *(psc.ast.AstVarDecl***)((byte*)self + 4);
            bool constructed = false;
            try
            {
                if (slot != null)
                    *slot = *_Val;
                constructed = true;
            }
            finally
            {
                if (!constructed)
                    delete(slot, slot);
            }
            *(int*)((byte*)self + 4) += 4;
        }
    }

    /// <summary>
    /// Pointer count of this vector, computed as (end - begin) &gt;&gt; 2.
    /// </summary>
    internal unsafe static uint xey(std.ge* self)
    {
        return (uint)((*(int*)((byte*)self + 4) - *(int*)self) >> 2);
    }

    /// <summary>
    /// Returns the pointer stored in the first word.
    /// </summary>
    internal unsafe static psc.ast.AstGroup* xfa(std.hr* self)
    {
        return *(psc.ast.AstGroup**)self;
    }

    /// <summary>
    /// Same zeroing as syq, so xfc sees no storage to free.
    /// </summary>
    internal unsafe static std.aca* xfb(std.aca* self)
    {
        *(int*)self = 0;
        *(int*)((byte*)self + 4) = 0;
        *(int*)((byte*)self + 8) = 0;
        return self;
    }

    /// <summary>
    /// Same guarded release and reset as xev.
    /// </summary>
    internal unsafe static void xfc(std.aca* self)
    {
        if (*(int*)self != 0)
        {
            aemq((std._Container_base0*)self);
            delete(*(void**)self);
        }
        *(int*)self = 0;
        *(int*)((byte*)self + 4) = 0;
        *(int*)((byte*)self + 8) = 0;
    }

    /// <summary>
    /// Writes the begin word into result, giving an iterator to the first element.
    /// </summary>
    internal unsafe static std.abh* xfd(std.aca* self, std.abh* result)
    {
        *(int*)result = *(int*)self;
        return result;
    }

    /// <summary>
    /// Writes the end word into result. It equals xfd's result when the vector is empty.
    /// </summary>
    internal unsafe static std.abh* xfe(std.aca* self, std.abh* result)
    {
        *(int*)result = *(int*)((byte*)self + 4);
        return result;
    }
}
