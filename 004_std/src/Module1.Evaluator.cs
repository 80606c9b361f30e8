/*
 * Low-level helpers reach into native objects through raw pointers and fixed byte offsets, read
 * 32-bit words as addresses, and pass the real work to short-named routines. They fall into a few
 * groups. One builds and copies error messages. One sets a tagged evaluation value, whose first
 * word is a kind tag and whose payload sits at offset 8. Others handle narrow and wide strings,
 * read fields and flags of syntax-tree nodes, manage pointer vectors and shared pointers, and copy
 * method-argument type records field by field. The evaluator visit overloads have empty bodies, so
 * visiting those node kinds changes nothing.
 */
using System;
using System.Runtime.InteropServices;
using std;

internal partial class Module1
{
    /// <summary>
    /// Copies error messages from the range [_First, _Last) into uninitialized storage at _Dest by
    /// calling zci. It passes a default-constructed non-scalar iterator tag, so the overload for
    /// element-wise construction is chosen rather than a raw memory copy.
    /// </summary>
    internal unsafe static pb2cs.ErrorReporter.ErrorMessage* UninitializedCopyErrorMessages(pb2cs.ErrorReporter.ErrorMessage* _First, pb2cs.ErrorReporter.ErrorMessage* _Last, pb2cs.ErrorReporter.ErrorMessage* _Dest, aag* _Al)
    {
        _Nonscalar_ptr_iterator_tag _Nonscalar_ptr_iterator_tag;
        _Nonscalar_ptr_iterator_tag = default;
        return zci(_First, _Last, _Dest, _Al, 0, _Nonscalar_ptr_iterator_tag);
    }

    /// <summary>
    /// Builds one error message in place at _Ptr from _Val. If zab throws, flag is still false, so
    /// the finally block calls delete on the target before the exception moves on. A null _Ptr
    /// skips the build without error.
    /// </summary>
    internal unsafe static void ConstructErrorMessage(pb2cs.ErrorReporter.ErrorMessage* _Ptr, pb2cs.ErrorReporter.ErrorMessage* _Val)
    {
        pb2cs.ErrorReporter.ErrorMessage* ptr;
        ptr = _Ptr;
        bool flag = false;
        try
        {
            if (_Ptr != null) { zab(_Ptr, _Val); }
            flag = true;
        }
        finally
        {
            if (!flag) { delete(ptr, _Ptr); }
        }
    }

    /// <summary>
    /// Copy-assigns an error message one field at a time. It copies the leading int, then the whole
    /// string at offset 4 (szg is given the full range 0 to uint.MaxValue), then the location at
    /// offset 32 through zad. It returns a so calls can be chained.
    /// </summary>
    internal unsafe static pb2cs.ErrorReporter.ErrorMessage* AssignErrorMessage(pb2cs.ErrorReporter.ErrorMessage* a, pb2cs.ErrorReporter.ErrorMessage* b)
    {
        *(int*)a = *(int*)b;
        szg((et*)((byte*)a + 4), (et*)((byte*)b + 4), 0u, uint.MaxValue);
        zad((psc.ErrorLocation*)((byte*)a + 32), (psc.ErrorLocation*)((byte*)b + 32));
        return a;
    }

    /// <summary>
    /// Hands back the same pointer, which is enough for pass-through forwarding of an argument.
    /// </summary>
    internal unsafe static pb2cs.ErrorReporter.ErrorMessage* ForwardErrorMessage(pb2cs.ErrorReporter.ErrorMessage* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Always returns null and ignores its argument.
    /// </summary>
    internal unsafe static pb2cs.ErrorReporter.ErrorMessage* NullErrorMessage(pb2cs.ErrorReporter.ErrorMessage* a)
    {
        return null;
    }

    /// <summary>
    /// Copy-constructs into _Pdest using the same guarded zab pattern as ConstructErrorMessage. The
    /// allocator argument is not read.
    /// </summary>
    internal unsafe static void ConstructErrorMessageCopy(aag* _Alval, pb2cs.ErrorReporter.ErrorMessage* _Pdest, pb2cs.ErrorReporter.ErrorMessage* _Src)
    {
        pb2cs.ErrorReporter.ErrorMessage* ptr;
        ptr = _Pdest;
        bool flag = false;
        try
        {
            if (_Pdest != null) { zab(_Pdest, _Src); }
            flag = true;
        }
        finally
        {
            if (!flag) { delete(ptr, _Pdest); }
        }
    }

    /// <summary>
    /// Has the same body as ConstructErrorMessageCopy: guarded construction through zab, with
    /// delete on the target if it throws.
    /// </summary>
    internal unsafe static void AllocatorConstructErrorMessage(aag* a, pb2cs.ErrorReporter.ErrorMessage* _Ptr, pb2cs.ErrorReporter.ErrorMessage* _Val)
    {
        pb2cs.ErrorReporter.ErrorMessage* ptr = _Ptr;
        bool flag = false;
        try
        {
            if (_Ptr != null) { zab(_Ptr, _Val); }
            flag = true;
        }
        finally
        {
            if (!flag) { delete(ptr, _Ptr); }
        }
    }

    internal unsafe static pb2cs.ErrorReporter.ErrorMessage* MoveErrorMessage(pb2cs.ErrorReporter.ErrorMessage* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Counts the bytes before the first zero byte. For "abc" the pointer stops on the terminator
    /// three bytes in, so the result is 3. An empty string returns 0 without entering the loop.
    /// </summary>
    internal unsafe static uint StringLength(sbyte* _First)
    {
        sbyte* ptr = _First;
        if (*_First != 0)
        {
            do
            {
                ptr++;
            }
            while (*ptr != 0);
        }
        return (uint)(ptr - _First);
    }

    /// <summary>
    /// Reads the first word of the locale object, adds 24, and returns what aeuf yields for that
    /// value.
    /// </summary>
    internal unsafe static sbyte* GetLocaleName(locale* a)
    {
        return aeuf(*(int*)a + 24);
    }

    /// <summary>
    /// Always returns 46, the ASCII code for '.', whatever the argument.
    /// </summary>
    internal unsafe static sbyte DecimalPoint(pb2cs.NumPunct* a)
    {
        return 46;
    }

    /// <summary>
    /// Always returns 44, the ASCII code for ',', whatever the argument.
    /// </summary>
    internal unsafe static sbyte ThousandsSeparator(pb2cs.NumPunct* a)
    {
        return 44;
    }

    internal unsafe static int GetLiteralKind(psc.ast.AstLiteralExpr* a)
    {
        return *(int*)((byte*)a + 76);
    }

    /// <summary>
    /// Takes the member at offset 80 and runs zev on it first, then aeni on the same address.
    /// </summary>
    internal unsafe static void DestroyStreamBase(akq* a)
    {
        akq* ptr = (akq*)((byte*)a + 80);
        zev(ptr);
        aeni((fp*)ptr);
    }

    /// <summary>
    /// Only a value tagged 6 (the string tag that SetStringValue writes) owns a handle at offset 8.
    /// A zero handle is skipped, so releasing an empty or non-string value does nothing.
    /// </summary>
    internal unsafe static void ReleaseEvaluationValue(pb2cs.EvaluationValue* a)
    {
        if (*(int*)a == 6)
        {
            uint num = (uint)(*(int*)((byte*)a + 8));
            if (num != 0) { aems(num); }
        }
    }

    /// <summary>
    /// Writes tag 7 and stores the flag at offset 8. Nothing held by the old payload is released.
    /// </summary>
    internal unsafe static void SetBoolValue(pb2cs.EvaluationValue* a, [MarshalAs(UnmanagedType.U1)] bool v)
    {
        *(int*)a = 7;
        *(bool*)((byte*)a + 8) = v;
    }

    /// <summary>
    /// Releases any string handle the value already holds, exactly as ReleaseEvaluationValue does,
    /// so a handle is not lost when it is overwritten. Then it writes tag 6 and stores the handle
    /// zdf returns.
    /// </summary>
    internal unsafe static void SetStringValue(pb2cs.EvaluationValue* a, et* str)
    {
        if (*(int*)a == 6)
        {
            uint num = (uint)(*(int*)((byte*)a + 8));
            if (num != 0) { aems(num); }
        }
        *(int*)a = 6;
        char* _Val;
        // A capacity word at offset 20 of 8 or more means the characters live in a separate buffer
        // whose address is the string's first word. Below 8, they sit inline at the string's own
        // address.
        if (8u <= *(uint*)((byte*)str + 20))
        {
            _Val = (char*)(*(int*)str);
        }
        else { _Val = (char*)str; }
        *(int*)((byte*)a + 8) = zdf(a, _Val);
    }

    /// <summary>
    /// The caller supplies the tag, so several integer kinds share this setter. The 64-bit value is
    /// stored at offset 8.
    /// </summary>
    internal unsafe static void SetIntegerValue(pb2cs.EvaluationValue* a, long v, int type)
    {
        *(int*)a = type;
        *(long*)((byte*)a + 8) = v;
    }

    /// <summary>
    /// Float values use tag 3, with the 32-bit float at offset 8.
    /// </summary>
    internal unsafe static void SetFloatValue(pb2cs.EvaluationValue* a, float v)
    {
        *(int*)a = 3;
        *(float*)((byte*)a + 8) = v;
    }

    /// <summary>
    /// Double values use tag 4, with the 64-bit double at offset 8.
    /// </summary>
    internal unsafe static void SetDoubleValue(pb2cs.EvaluationValue* a, double v)
    {
        *(int*)a = 4;
        *(double*)((byte*)a + 8) = v;
    }

    /// <summary>
    /// Tag 5 is stored here, but the payload is kept as a double, the same as SetDoubleValue.
    /// </summary>
    internal unsafe static void SetDecimalValue(pb2cs.EvaluationValue* a, double v)
    {
        *(int*)a = 5;
        *(double*)((byte*)a + 8) = v;
    }

    /// <summary>
    /// Every EvaluatorVisit overload below has an empty body. Visiting these nodes leaves both the
    /// evaluator and the context pointer c untouched.
    /// </summary>
    internal unsafe static void EvaluatorVisit(pb2cs.Evaluator* a, psc.ast.AstArrayDef* b, void* c)
    {
    }

    internal unsafe static void EvaluatorVisit(pb2cs.Evaluator* a, psc.ast.AstVarDecl* b, void* c)
    {
    }

    internal unsafe static void EvaluatorVisit(pb2cs.Evaluator* a, psc.ast.AstDBVarDecl* b, void* c)
    {
    }

    internal unsafe static void EvaluatorVisit(pb2cs.Evaluator* a, psc.ast.AstUnaryExpr* b, void* c)
    {
    }

    internal unsafe static void EvaluatorVisit(pb2cs.Evaluator* a, psc.ast.AstBinaryExpr* b, void* c)
    {
    }

    internal unsafe static void EvaluatorVisit(pb2cs.Evaluator* a, psc.ast.AstCreateExpr* b, void* c)
    {
    }

    internal unsafe static void EvaluatorVisit(pb2cs.Evaluator* a, psc.ast.AstDotHolderExpr* b, void* c)
    {
    }

    internal unsafe static void EvaluatorVisit(pb2cs.Evaluator* a, psc.ast.AstDotExpr* b, void* c)
    {
    }

    internal unsafe static void EvaluatorVisit(pb2cs.Evaluator* a, psc.ast.AstFunctionCallExpr* b, void* c)
    {
    }

    internal unsafe static void EvaluatorVisit(pb2cs.Evaluator* a, psc.ast.AstIdentifierExpr* b, void* c)
    {
    }

    internal unsafe static void EvaluatorVisit(pb2cs.Evaluator* a, psc.ast.AstEnumExpr* b, void* c)
    {
    }

    internal unsafe static void EvaluatorVisit(pb2cs.Evaluator* a, psc.ast.AstParentExpr* b, void* c)
    {
    }

    internal unsafe static void EvaluatorVisit(pb2cs.Evaluator* a, psc.ast.AstThisExpr* b, void* c)
    {
    }

    internal unsafe static void EvaluatorVisit(pb2cs.Evaluator* a, psc.ast.AstSuperExpr* b, void* c)
    {
    }

    internal unsafe static void EvaluatorVisit(pb2cs.Evaluator* a, psc.ast.AstArrayExpr* b, void* c)
    {
    }

    internal unsafe static void EvaluatorVisit(pb2cs.Evaluator* a, psc.ast.AstArrayInitializer* b, void* c)
    {
    }

    internal unsafe static void EvaluatorVisit(pb2cs.Evaluator* a, psc.ast.AstCaseExpr* b, void* c)
    {
    }

    internal unsafe static void EvaluatorVisit(pb2cs.Evaluator* a, psc.ast.AstActualArgument* b, void* c)
    {
    }

    internal unsafe static void EvaluatorVisit(pb2cs.Evaluator* a, psc.ast.AstDBHostVarExpr* b, void* c)
    {
    }

    /// <summary>
    /// Resets the object to an empty string first: capacity 15, size 0, and a zero first byte.
    /// Capacity 15 is below the threshold of 16 that IsInsideString uses, so the inline buffer is
    /// read. tzt then copies the measured bytes in, and its return value is discarded.
    /// </summary>
    internal unsafe static ei* ConstructString(ei* a, sbyte* _Ptr)
    {
        *(int*)((byte*)a + 20) = 15;
        *(int*)((byte*)a + 16) = 0;
        *(sbyte*)a = 0;
        sbyte* ptr = _Ptr;
        // Measures the source the same way StringLength does, so count leaves out the terminator.
        if (*_Ptr != 0)
        {
            do
            {
                ptr++;
            }
            while (*ptr != 0);
        }
        int count = (int)(ptr - _Ptr);
        _ = tzt(a, _Ptr, (uint)count);
        return a;
    }

    /// <summary>
    /// Returns the byte stored at offset 12. The fixed characters from DecimalPoint are not used
    /// here.
    /// </summary>
    internal unsafe static sbyte GetDecimalPoint(fh* a)
    {
        return *((sbyte*)a + 12);
    }

    /// <summary>
    /// Returns the byte stored at offset 13, next to the decimal point byte.
    /// </summary>
    internal unsafe static sbyte GetThousandsSeparator(fh* a)
    {
        return *((sbyte*)a + 13);
    }

    /// <summary>
    /// Measures the zero-terminated source and lets tzt replace the contents with those bytes. It
    /// returns whatever tzt returns.
    /// </summary>
    internal unsafe static ei* AssignString(ei* a, sbyte* _Ptr)
    {
        sbyte* ptr = _Ptr;
        if (*_Ptr != 0)
        {
            do
            {
                ptr++;
            }
            while (*ptr != 0);
        }
        int count = (int)(ptr - _Ptr);
        return tzt(a, _Ptr, (uint)count);
    }

    /// <summary>
    /// Passes each of the words at offsets 8, 16 and 20 to aems, in that order.
    /// </summary>
    internal unsafe static void TidyNumPunct(fh* a)
    {
        aems(*(int*)((byte*)a + 8));
        aems(*(int*)((byte*)a + 16));
        aems(*(int*)((byte*)a + 20));
    }

    /// <summary>
    /// Reports whether _Ptr points into the string's current characters, that is into [data, data +
    /// size). For example, with data at 100 and size 5, address 104 gives true and 105 gives false.
    /// A null pointer returns false.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsInsideString(ei* a, sbyte* _Ptr)
    {
        if (_Ptr != null)
        {
            sbyte* ptr;
            uint num = *(uint*)((byte*)a + 20);
            // For this narrow string the switch to an outside buffer happens at capacity 16, not
            // at 8 as for the wide strings elsewhere here.
            if (16u <= num) { ptr = (sbyte*)(*(int*)a); }
            else { ptr = (sbyte*)a; }
            if (_Ptr >= ptr)
            {
                if (16u <= num) { ptr = (sbyte*)(*(int*)a); }
                else { ptr = (sbyte*)a; }
                if (ptr + *(int*)((byte*)a + 16) > _Ptr)
                {
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Returns the pointer whose target holds the smaller unsigned value. On a tie _Left wins,
    /// because only a strictly smaller right value picks _Right.
    /// </summary>
    internal unsafe static uint* MinByValue(uint* _Left, uint* _Right)
    {
        uint* result;
        if (*(uint*)_Right < *(uint*)_Left) { result = _Right; }
        else { result = _Left; }
        return result;
    }

    /// <summary>
    /// Returns the byte unchanged. The locale and conversion arguments are ignored.
    /// </summary>
    internal unsafe static sbyte MakeLocaleChar(sbyte _Byte, sbyte* __unnamed001, _Cvtvec* __unnamed002)
    {
        return _Byte;
    }

    /// <summary>
    /// Makes a copy of a zero-terminated string in a buffer from aerm. The byte count includes the
    /// terminator, so "ab" gives num 3 and copies 'a', 'b' and 0.
    /// </summary>
    internal unsafe static sbyte* MakeLocaleString(sbyte* _Ptr, sbyte* __unnamed001, _Cvtvec* __unnamed002)
    {
        uint num;
        sbyte* ptr = _Ptr;
        if (*_Ptr != 0)
        {
            do
            {
                ptr++;
            }
            while (*ptr != 0);
        }
        num = (uint)(ptr - _Ptr + 1);
        sbyte* ptr3 = (sbyte*)aerm(num);
        if (0u < num)
        {
            // num2 is the distance from the source to the new buffer. Adding it to the moving
            // source pointer gives the matching destination byte, so one pointer drives both
            // sides.
            int num2 = (int)(ptr3 - _Ptr);
            do
            {
                *(sbyte*)(num2 + _Ptr) = *_Ptr;
                num--;
                _Ptr++;
            }
            while (num > 0);
        }
        return ptr3;
    }

    /// <summary>
    /// Tests bit 4 (mask 0x10) of the flag byte at offset 460.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsVarDeclFlag0x10(psc.ast.AstVarDecl* a)
    {
        return (*((byte*)a + 460) & 0x10) >> 4 != 0;
    }

    /// <summary>
    /// Destroys the interface emitter by running vwe on it viewed as a ClassEmitter.
    /// </summary>
    internal unsafe static void DestroyInterfaceEmitter(pb2cs.InterfaceEmitter* a)
    {
        vwe((pb2cs.ClassEmitter*)a);
    }

    internal unsafe static void InterfaceEmitterNoOp(pb2cs.InterfaceEmitter* a)
    {
    }

    /// <summary>
    /// Returns the int stored at offset 772.
    /// </summary>
    internal unsafe static int GetGroupKind(psc.ast.AstGroup* a)
    {
        return *(int*)((byte*)a + 772);
    }

    /// <summary>
    /// The words at offsets 4 and 8 bound an array of 4-byte entries. Shifting their byte
    /// difference right by 2 gives the entry count, and any nonzero count returns true.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool HasAnyFunctionTemplate(psc.ast.HasFunctionTemplates* a)
    {
        return (*(int*)((byte*)a + 8) - *(int*)((byte*)a + 4) >> 2) != 0;
    }

    /// <summary>
    /// Counts 4-byte entries between the words at offsets 0 and 4. For example, a 12-byte span
    /// gives 3.
    /// </summary>
    internal unsafe static uint GetAttributeCount(psc.ast.HasAttributes* a)
    {
        return (uint)(*(int*)((byte*)a + 4) - *(int*)a >> 2);
    }

    /// <summary>
    /// Clears the count word, so the shared count starts without a control block.
    /// </summary>
    internal unsafe static boost.detail.shared_count* InitSharedCount(boost.detail.shared_count* a)
    {
        *(int*)a = 0;
        return a;
    }

    /// <summary>
    /// Swaps the single control-block word of the two counts.
    /// </summary>
    internal unsafe static void SwapSharedCount(boost.detail.shared_count* a, boost.detail.shared_count* r)
    {
        boost.detail.sp_counted_base* num = (boost.detail.sp_counted_base*)*(int*)r;
        *(int*)r = *(int*)a;
        *(int*)a = (int)num;
    }

    internal static void EnableSharedFromThis(boost.detail.sp_any_pointer a, boost.detail.sp_any_pointer b, boost.detail.sp_any_pointer c)
    {
    }

    /// <summary>
    /// Reads the byte at offset 68 as a boolean.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsArrayInitializerFlagSet(psc.ast.AstArrayInitializer* a)
    {
        return *((byte*)a + 68) != 0;
    }

    /// <summary>
    /// Reads the word at offset 68 as the group pointer.
    /// </summary>
    internal unsafe static psc.ast.AstGroup* GetMemberGroup(pb2cs.MemberEmitter* a)
    {
        return (psc.ast.AstGroup*)*(int*)((byte*)a + 68);
    }

    internal unsafe static psc.ast.AstBase* GetTransObject(psc.ast.UseTransObject* a)
    {
        return (psc.ast.AstBase*)*(int*)a;
    }

    /// <summary>
    /// Entries here are 28 bytes wide, so the byte span between offsets 4 and 8 is divided by 28.
    /// For example, 84 bytes gives 3.
    /// </summary>
    internal unsafe static uint GetSqlSyntaxCount(psc.ast.SqlSyntax* a)
    {
        return (uint)((*(int*)((byte*)a + 8) - *(int*)((byte*)a + 4)) / 28);
    }

    internal unsafe static psc.ast.AstDBVarDecl* GetDeclaredVar(psc.ast.AstDBDeclare* a)
    {
        return (psc.ast.AstDBVarDecl*)*(int*)((byte*)a + 172);
    }

    /// <summary>
    /// Same counting as GetSqlSyntaxCount, but the bounds are at offsets 40 and 44 and the entries
    /// are 28 bytes.
    /// </summary>
    internal unsafe static uint GetTemplateItemCount(psc.ast.AstFunctionTemplate* a)
    {
        return (uint)((*(int*)((byte*)a + 44) - *(int*)((byte*)a + 40)) / 28);
    }

    /// <summary>
    /// Reads the word at offset 452 as the expression pointer.
    /// </summary>
    internal unsafe static psc.ast.AstExpression* GetInitializer(psc.ast.AstVarDecl* a)
    {
        return (psc.ast.AstExpression*)*(int*)((byte*)a + 452);
    }

    /// <summary>
    /// Returns the address of the embedded name string at offset 404; nothing is copied.
    /// </summary>
    internal unsafe static et* GetVarName(psc.ast.AstVarDecl* a)
    {
        return (et*)((byte*)a + 404);
    }

    /// <summary>
    /// Offset 420 is the size word of the name string that starts at 404 (strings keep their size
    /// 16 bytes in). So this returns true exactly when the name is non-empty.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool HasVarName(psc.ast.AstVarDecl* a)
    {
        return (byte)((*(int*)((byte*)a + 420) == 0 ? 1 : 0) == 0 ? 1 : 0) != 0;
    }

    /// <summary>
    /// Tests bit 1 (mask 0x02) of the same flag byte at offset 460.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsVarDeclFlag0x02(psc.ast.AstVarDecl* a)
    {
        return (*((byte*)a + 460) & 2) >> 1 != 0;
    }

    /// <summary>
    /// Tests bit 0 of the second flag byte, at offset 461.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsVarDeclExtraFlag0x01(psc.ast.AstVarDecl* a)
    {
        return (*((byte*)a + 461) & 1) != 0;
    }

    /// <summary>
    /// Tests bit 2 (mask 0x04) of the flag byte at offset 461.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsVarDeclExtraFlag0x04(psc.ast.AstVarDecl* a)
    {
        return (*((byte*)a + 461) & 4) >> 2 != 0;
    }

    /// <summary>
    /// Tests bit 1 of the prototype's flag byte at offset 453.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsPrototypeFlag0x02(psc.ast.AstPrototype* a)
    {
        return (*((byte*)a + 453) & 2) >> 1 != 0;
    }

    /// <summary>
    /// The name string sits at the very start of the attribute, so the attribute's own address is
    /// returned.
    /// </summary>
    internal unsafe static et* GetAttributeName(psc.ast.AstAttribute* a)
    {
        return (et*)a;
    }

    /// <summary>
    /// Returns the address of the embedded argument list at offset 28.
    /// </summary>
    internal unsafe static psc.ast.AstExpressionList* GetAttributeArguments(psc.ast.AstAttribute* a)
    {
        return (psc.ast.AstExpressionList*)((byte*)a + 28);
    }

    /// <summary>
    /// Returns the int stored at offset 48.
    /// </summary>
    internal unsafe static int GetAttributeKind(psc.ast.AstAttribute* a)
    {
        return *(int*)((byte*)a + 48);
    }

    /// <summary>
    /// Tests bit 0 of the byte at offset 52.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsAttributeFlagSet(psc.ast.AstAttribute* a)
    {
        return (*((byte*)a + 52) & 1) != 0;
    }

    /// <summary>
    /// Reads the word at offset 56 as the class pointer.
    /// </summary>
    internal unsafe static psc.ast.AstClassDecl* GetAttributeClass(psc.ast.AstAttribute* a)
    {
        return (psc.ast.AstClassDecl*)*(int*)((byte*)a + 56);
    }

    /// <summary>
    /// Empty body: array definitions produce no member output here.
    /// </summary>
    internal unsafe static void MemberEmitterVisit(pb2cs.MemberEmitter* a, psc.ast.AstArrayDef* b, void* c)
    {
    }

    /// <summary>
    /// Passes the int stored at offset 52 of the node to zju.
    /// </summary>
    internal unsafe static void EmitDotHolder(pb2cs.MemberEmitter* a, psc.ast.AstDotHolderExpr* sqlsa)
    {
        zju(a, *(int*)((byte*)sqlsa + 52));
    }

    /// <summary>
    /// Replaces every LF (10) and CR (13) in a wide string with a space (32), in place, so the
    /// length never changes. For example, "a\r\nb" becomes "a  b", with two spaces. An empty string
    /// skips the loop.
    /// </summary>
    internal unsafe static void ReplaceLineBreaks(et* str)
    {
        uint num;
        char* ptr;
        char* ptr2;
        uint num2 = *(uint*)((byte*)str + 16);
        num = 0u;
        if (0 < num2)
        {
            et* ptr3 = (et*)((byte*)str + 20);
            do
            {
                uint num3 = *(uint*)ptr3;
                // The capacity read once before the loop decides, on each pass, whether the
                // characters are inline or in a separate buffer. That works because the loop never
                // changes the string's size or storage.
                if (8u <= num3) { ptr2 = (char*)(*(int*)str); }
                else { ptr2 = (char*)str; }
                bool isLineBreak = *(ushort*)(ptr2 + num) == 10;
                if (!isLineBreak)
                {
                    if (8u <= num3) { ptr = (char*)(*(int*)str); }
                    else { ptr = (char*)str; }
                    isLineBreak = *(ushort*)(ptr + num) == 13;
                }
                if (isLineBreak)
                {
                    if (8u <= num3) { ptr2 = (char*)(*(int*)str); }
                    else { ptr2 = (char*)str; }
                    *(short*)(ptr2 + num) = 32;
                }
                num++;
            }
            while (num < num2);
        }
    }

    /// <summary>
    /// Ignores the emitter and asks vse for the variable's type name, passing false.
    /// </summary>
    internal unsafe static et* GetVarTypeName(pb2cs.MemberEmitter* a, psc.ast.AstVarDecl* @var)
    {
        return vse(@var, false);
    }

    /// <summary>
    /// Appends one pointer to the vector of declaration pointers. The words at offsets 0 and 4 are
    /// the ones VectorBegin and VectorEnd read. When the next slot equals the word at offset 8,
    /// xhj(a, 1) runs before the write.
    /// </summary>
    internal unsafe static void PushBackVarDecl(ga* a, psc.ast.AstVarDecl** _Val)
    {
        psc.ast.AstVarDecl** ptr;
        psc.ast.AstVarDecl** ptr2;
        psc.ast.AstVarDecl** ptr3;
        uint num = *(uint*)((byte*)a + 4);
        int num2;
        // Checks whether _Val points into the vector's own storage. In that case only its index is
        // kept, because the stored element must be read back through the start pointer after xhj
        // returns, not through the old address.
        if ((uint)_Val < num && *(uint*)a <= (uint)_Val)
        {
            num2 = 1;
        }
        else
        {
            num2 = 0;
        }
        if ((byte)num2 != 0)
        {
            // Converts the byte distance to an index. For example, if _Val is 8 bytes past the
            // start, the index is 2.
            int num3 = ((int)_Val - *(int*)a) >> 2;
            if ((int)num == *(int*)((byte*)a + 8)) { xhj(a, 1u); }
            psc.ast.AstVarDecl** element = (psc.ast.AstVarDecl**)(num3 * 4 + *(int*)a);
            ptr = (psc.ast.AstVarDecl**)*(int*)((byte*)a + 4);
            ptr3 = ptr;
            bool flag = false;
            try
            {
                if (ptr != null) { *(int*)ptr = *(int*)element; }
                flag = true;
            }
            finally
            {
                if (!flag) { delete(ptr3, ptr); }
            }
            *(int*)((byte*)a + 4) = *(int*)((byte*)a + 4) + 4;
        }
        else
        {
            if ((int)num == *(int*)((byte*)a + 8)) { xhj(a, 1u); }
            ptr2 = (psc.ast.AstVarDecl**)*(int*)((byte*)a + 4);
            ptr3 = ptr2;
            bool flag2 = false;
            try
            {
                if (ptr2 != null) { *(int*)ptr2 = *(int*)_Val; }
                flag2 = true;
            }
            finally
            {
                if (!flag2) { delete(ptr3, ptr2); }
            }
            *(int*)((byte*)a + 4) = *(int*)((byte*)a + 4) + 4;
        }
    }

    internal unsafe static gh* InitNamePtr(gh* a, psc.ast.AstName* _Ptr)
    {
        *(int*)a = (int)_Ptr;
        return a;
    }

    internal unsafe static psc.ast.AstExpression* GetExpression(boost.ew* a)
    {
        return (psc.ast.AstExpression*)*(int*)a;
    }

    internal unsafe static alh* VectorBegin(ga* a, alh* b)
    {
        *(int*)b = *(int*)a;
        return b;
    }

    internal unsafe static alh* VectorEnd(ga* a, alh* b)
    {
        *(int*)b = *(int*)((byte*)a + 4);
        return b;
    }

    /// <summary>
    /// Stores only the element address; the container argument is not read.
    /// </summary>
    internal unsafe static alh* InitVectorIterator(alh* a, psc.ast.AstVarDecl** _Parg, _Container_base0* _Pvector)
    {
        *(int*)a = (int)_Parg;
        return a;
    }

    internal unsafe static psc.ast.AstVarDecl** UnwrapVarDecl(psc.ast.AstVarDecl** _Val)
    {
        return _Val;
    }

    internal unsafe static psc.ast.AstVarDecl** ForwardVarDecl(psc.ast.AstVarDecl** _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Writes the source pointer value into the slot at _Pdest. If that write throws, the finally
    /// block calls delete on the slot.
    /// </summary>
    internal unsafe static void ConstructVarDeclPtr(ia* _Alval, psc.ast.AstVarDecl** _Pdest, psc.ast.AstVarDecl** _Src)
    {
        psc.ast.AstVarDecl** ptr;
        ptr = _Pdest;
        bool flag = false;
        try
        {
            if (_Pdest != null) { *(int*)_Pdest = *(int*)_Src; }
            flag = true;
        }
        finally
        {
            if (!flag) { delete(ptr, _Pdest); }
        }
    }

    /// <summary>
    /// Moves the pointers in [_First, _Last) to _Dest and returns the address just past the last
    /// one moved. The byte count is rounded down to whole 4-byte entries, and memmove is used, so
    /// overlapping ranges copy correctly. For example, three pointers move 12 bytes and the result
    /// is _Dest + 3.
    /// </summary>
    internal unsafe static psc.ast.AstVarDecl** CopyVarDecls(psc.ast.AstVarDecl** _First, psc.ast.AstVarDecl** _Last, psc.ast.AstVarDecl** _Dest)
    {
        uint num = (uint)(((int)_Last - (int)_First) / 4 * 4);
        memmove(_Dest, _First, num);
        return (psc.ast.AstVarDecl**)((byte*)_Dest + num);
    }

    /// <summary>
    /// Same guarded pointer write as ConstructVarDeclPtr; the allocator argument is not read.
    /// </summary>
    internal unsafe static void AllocatorConstructVarDeclPtr(ia* a, psc.ast.AstVarDecl** _Ptr, psc.ast.AstVarDecl** _Val)
    {
        psc.ast.AstVarDecl** ptr = _Ptr;
        bool flag = false;
        try
        {
            if (_Ptr != null) { *(int*)_Ptr = *(int*)_Val; }
            flag = true;
        }
        finally
        {
            if (!flag) { delete(ptr, _Ptr); }
        }
    }

    /// <summary>
    /// Swaps both words of the two shared pointers, the object pointer at offset 0 and the control
    /// block at offset 4, so each ends up with the other's ownership.
    /// </summary>
    internal unsafe static void SwapSharedPtr(boost.hu* a, boost.hu* other)
    {
        boost.detail.sp_counted_base* num;
        psc.ast.AstName* num2 = (psc.ast.AstName*)*(int*)a;
        *(int*)a = *(int*)other;
        *(int*)other = (int)num2;
        num = (boost.detail.sp_counted_base*)*(int*)((byte*)other + 4);
        *(int*)((byte*)other + 4) = *(int*)((byte*)a + 4);
        *(int*)((byte*)a + 4) = (int)num;
    }

    /// <summary>
    /// Same as the three-argument CopyVarDecls. The scalar tag only selects this overload for plain
    /// pointer elements.
    /// </summary>
    internal unsafe static psc.ast.AstVarDecl** CopyVarDecls(psc.ast.AstVarDecl** _First, psc.ast.AstVarDecl** _Last, psc.ast.AstVarDecl** _Dest, _Scalar_ptr_iterator_tag __unnamed003)
    {
        uint num = (uint)(((int)_Last - (int)_First) / 4 * 4);
        memmove(_Dest, _First, num);
        return (psc.ast.AstVarDecl**)((byte*)_Dest + num);
    }

    /// <summary>
    /// Swaps the two name pointers through a temporary.
    /// </summary>
    internal unsafe static void SwapNames(psc.ast.AstName** _Left, psc.ast.AstName** _Right)
    {
        psc.ast.AstName* num = (psc.ast.AstName*)*(int*)_Left;
        *(int*)_Left = *(int*)_Right;
        *(int*)_Right = (int)num;
    }

    internal static void DoNothing()
    {
    }

    internal unsafe static void ConstructSharedPointer(boost.hu* ppx, psc.ast.AstName* p)
    {
        boost.detail.sp_any_pointer sp_aligned_storage;
        boost.detail.sp_any_pointer sp_aligned_storage2;
        boost.detail.sp_any_pointer sp_aligned_storage3;
        boost.detail.sp_any_pointer sp_aligned_storage4;
        boost.detail.sp_any_pointer sp_aligned_storage5;
        boost.detail.sp_any_pointer sp_aligned_storage6;
        sp_aligned_storage5 = sp_aligned_storage6;
        sp_aligned_storage3 = sp_aligned_storage4;
        sp_aligned_storage = sp_aligned_storage2;
    }

    internal unsafe static psc.ast.AstName** ForwardName(psc.ast.AstName** _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Returns the held name pointer and clears the slot, so the caller takes over the pointer and
    /// the holder no longer refers to it.
    /// </summary>
    internal unsafe static psc.ast.AstName* ReleaseNamePtr(gh* a)
    {
        psc.ast.AstName* result = (psc.ast.AstName*)*(int*)a;
        *(int*)a = 0;
        return result;
    }

    /// <summary>
    /// Always returns null, whatever type is asked for.
    /// </summary>
    internal unsafe static void* GetDeleter(boost.detail.ll* a, type_info* b)
    {
        return null;
    }

    /// <summary>
    /// Always returns null.
    /// </summary>
    internal unsafe static void* GetUntypedDeleter(boost.detail.ll* a)
    {
        return null;
    }

    /// <summary>
    /// Returns a unchanged and does not read b.
    /// </summary>
    internal unsafe static boost.detail.sp_any_pointer* InitAnyPointer(boost.detail.sp_any_pointer* a, boost.hu* b)
    {
        return a;
    }

    internal unsafe static boost.detail.sp_any_pointer* InitAnyPointer(boost.detail.sp_any_pointer* a, psc.ast.AstName* b)
    {
        return a;
    }

    /// <summary>
    /// Guards against self-assignment before copying, then returns a for chaining.
    /// </summary>
    internal unsafe static pb2cs.MethodArg* AssignMethodArg(pb2cs.MethodArg* a, pb2cs.MethodArg* @in)
    {
        if (a != @in) { CopyMethodArg(a, @in); }
        return a;
    }

    /// <summary>
    /// A null prototype gives false without calling zog. Otherwise zog's result is returned.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool InitMethodArgFromPrototype(pb2cs.MethodArg* a, psc.ast.AstPrototype* proto)
    {
        if (proto != null) { return zog(a, proto); }
        return false;
    }

    /// <summary>
    /// Copies the member at offset 4 with afcx and the return-value record at offset 24 with
    /// CopyTypeInfo. It then copies the ints at offsets 0 and 20 and each of the three strings at
    /// offsets 188, 216 and 244 in full.
    /// </summary>
    internal unsafe static void CopyMethodArg(pb2cs.MethodArg* a, pb2cs.MethodArg* @in)
    {
        afcx((alq*)((byte*)a + 4), (alq*)((byte*)@in + 4));
        pb2cs.MethodArg.RetVal* _Dest;
        pb2cs.MethodArg.RetVal* ptr;
        ptr = (pb2cs.MethodArg.RetVal*)((byte*)@in + 24);
        _Dest = (pb2cs.MethodArg.RetVal*)((byte*)a + 24);
        // The return-value record is treated as a TypeInfo, so the same field-by-field copy
        // applies. Copying is skipped when source and destination are the same address.
        if (_Dest != ptr) { CopyTypeInfo((pb2cs.MethodArg.TypeInfo*)_Dest, (pb2cs.MethodArg.TypeInfo*)ptr); }
        *(int*)a = *(int*)@in;
        *(int*)((byte*)a + 20) = *(int*)((byte*)@in + 20);
        szg((et*)((byte*)a + 188), (et*)((byte*)@in + 188), 0u, uint.MaxValue);
        szg((et*)((byte*)a + 216), (et*)((byte*)@in + 216), 0u, uint.MaxValue);
        szg((et*)((byte*)a + 244), (et*)((byte*)@in + 244), 0u, uint.MaxValue);
    }

    /// <summary>
    /// Same self-assignment guard as AssignMethodArg, applied to a type record.
    /// </summary>
    internal unsafe static pb2cs.MethodArg.TypeInfo* AssignTypeInfo(pb2cs.MethodArg.TypeInfo* a, pb2cs.MethodArg.TypeInfo* @in)
    {
        if (a != @in) { CopyTypeInfo(a, @in); }
        return a;
    }

    /// <summary>
    /// Copies every field by offset, the same offsets the accessors below read and write. The flags
    /// are single bytes, and the array type and ref type are single words. Each string is copied in
    /// full by szg over the range 0 to uint.MaxValue.
    /// </summary>
    internal unsafe static void CopyTypeInfo(pb2cs.MethodArg.TypeInfo* a, pb2cs.MethodArg.TypeInfo* @in)
    {
        *((sbyte*)a + 4) = *((sbyte*)@in + 4);
        *(int*)((byte*)a + 8) = *(int*)((byte*)@in + 8);
        szg((et*)((byte*)a + 12), (et*)((byte*)@in + 12), 0u, uint.MaxValue);
        *((sbyte*)a + 40) = *((sbyte*)@in + 40);
        *((sbyte*)a + 41) = *((sbyte*)@in + 41);
        szg((et*)((byte*)a + 44), (et*)((byte*)@in + 44), 0u, uint.MaxValue);
        *(int*)((byte*)a + 72) = *(int*)((byte*)@in + 72);
        szg((et*)((byte*)a + 76), (et*)((byte*)@in + 76), 0u, uint.MaxValue);
        szg((et*)((byte*)a + 104), (et*)((byte*)@in + 104), 0u, uint.MaxValue);
        szg((et*)((byte*)a + 132), (et*)((byte*)@in + 132), 0u, uint.MaxValue);
        *((sbyte*)a + 160) = *((sbyte*)@in + 160);
    }

    /// <summary>
    /// Replaces the string at offset 44, which CopyTypeInfo also copies.
    /// </summary>
    internal unsafe static void SetNativeTypeName(pb2cs.MethodArg.TypeInfo* a, et* val)
    {
        szg((et*)((byte*)a + 44), val, 0u, uint.MaxValue);
    }

    /// <summary>
    /// Replaces the string at offset 12.
    /// </summary>
    internal unsafe static void SetTypeName(pb2cs.MethodArg.TypeInfo* a, et* val)
    {
        szg((et*)((byte*)a + 12), val, 0u, uint.MaxValue);
    }

    internal unsafe static int GetRefType(pb2cs.MethodArg.TypeInfo* a)
    {
        return *(int*)((byte*)a + 72);
    }

    internal unsafe static void SetRefType(pb2cs.MethodArg.TypeInfo* a, int refType)
    {
        *(int*)((byte*)a + 72) = refType;
    }

    /// <summary>
    /// Replaces the string at offset 132.
    /// </summary>
    internal unsafe static void SetDescription(pb2cs.MethodArg.TypeInfo* a, et* val)
    {
        szg((et*)((byte*)a + 132), val, 0u, uint.MaxValue);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsArray(pb2cs.MethodArg.TypeInfo* a)
    {
        return *((sbyte*)a + 4) != 0;
    }

    /// <summary>
    /// Writes the byte at offset 4 that the getter of the same name reads.
    /// </summary>
    internal unsafe static void IsArray(pb2cs.MethodArg.TypeInfo* a, [MarshalAs(UnmanagedType.U1)] bool val)
    {
        *(bool*)((byte*)a + 4) = val;
    }

    internal unsafe static psc.PSArrayType* ArrayType(pb2cs.MethodArg.TypeInfo* a)
    {
        return (psc.PSArrayType*)*(int*)((byte*)a + 8);
    }

    /// <summary>
    /// Stores the pointer value at offset 8.
    /// </summary>
    internal unsafe static void ArrayType(pb2cs.MethodArg.TypeInfo* a, psc.PSArrayType* val)
    {
        *(int*)((byte*)a + 8) = (int)val;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsPrimitive(pb2cs.MethodArg.TypeInfo* a)
    {
        return *((sbyte*)a + 40) != 0;
    }

    internal unsafe static void IsPrimitive(pb2cs.MethodArg.TypeInfo* a, [MarshalAs(UnmanagedType.U1)] bool val)
    {
        *(bool*)((byte*)a + 40) = val;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsEnum(pb2cs.MethodArg.TypeInfo* a)
    {
        return *((sbyte*)a + 41) != 0;
    }

    internal unsafe static void IsEnum(pb2cs.MethodArg.TypeInfo* a, [MarshalAs(UnmanagedType.U1)] bool val)
    {
        *(bool*)((byte*)a + 41) = val;
    }

    /// <summary>
    /// Offset 120 is the size word of the string starting at 104. So this is true when that string
    /// is non-empty.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool HasDefaultValue(pb2cs.MethodArg.TypeInfo* a)
    {
        return (byte)((*(int*)((byte*)a + 120) == 0 ? 1 : 0) == 0 ? 1 : 0) != 0;
    }

    /// <summary>
    /// Offset 92 is the size word of the string starting at 76, so a non-empty string there gives
    /// true.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool HasParentName(pb2cs.MethodArg.TypeInfo* a)
    {
        return (byte)((*(int*)((byte*)a + 92) == 0 ? 1 : 0) == 0 ? 1 : 0) != 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsOutput(pb2cs.MethodArg.TypeInfo* a)
    {
        return *((sbyte*)a + 160) != 0;
    }

    internal unsafe static void IsOutput(pb2cs.MethodArg.TypeInfo* a, [MarshalAs(UnmanagedType.U1)] bool val)
    {
        *(bool*)((byte*)a + 160) = val;
    }

    /// <summary>
    /// Assigns one return value to another through the TypeInfo copy, skipping the copy when both
    /// are the same record.
    /// </summary>
    internal unsafe static pb2cs.MethodArg.RetVal* AssignRetVal(pb2cs.MethodArg.RetVal* a, pb2cs.MethodArg.RetVal* @in)
    {
        if (a != @in) { CopyTypeInfo((pb2cs.MethodArg.TypeInfo*)a, (pb2cs.MethodArg.TypeInfo*)@in); }
        return a;
    }
}
