/*
 * Low-level helpers that work on raw native structures for an AST visitor and emitter. The first
 * group empties string-like records, copies into them and frees their separate buffers. Most of
 * the rest read one field or one flag bit of an AST node at a fixed offset, or count a vector's
 * elements from the byte distance between its first and last pointers. The per-node visit methods
 * have empty bodies, and tnu only binds a visitor and its custom data into a VisitAst record.
 * Freeing and byte copying go through the native imports declared at the top.
 */
using System.Runtime.InteropServices;
using System.Security;

unsafe partial class Module1 {
    [DllImport("*", ExactSpelling = true, SetLastError = true, CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity, SecurityCritical] internal static extern void delete(void* p0);
    [DllImport("*", ExactSpelling = true, SetLastError = true, CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity, SecurityCritical] internal static extern void* memmove(void* p0, void* p1, uint p2);
    /// <summary>
    /// Uses the ThisCall convention, so the single argument is passed as the instance pointer of
    /// the native routine.
    /// </summary>
    [DllImport("*", ExactSpelling = true, SetLastError = true, CallingConvention = CallingConvention.ThisCall), SuppressUnmanagedCodeSecurity, SecurityCritical] internal static extern void aeni(std.fp* p0);

    /// <summary>
    /// Builds a record in place at _Ptr from _Val. A null _Ptr returns at once with nothing built.
    /// Otherwise the record is first put into the empty state, so szg starts from a valid target.
    /// If szg throws, constructed stays false and the finally block frees the block.
    /// </summary>
    internal static void afbi(std.ic* a, std.et* _Ptr, std.et* _Val) {
        std.et* block = _Ptr;
        bool constructed = false;
        try {
            if (_Ptr == null) {
                constructed = true;
                return;
            }

            // The empty state is x14 = 7, x10 = 0 and a zero char at the start. The free routines
            // below treat an x14 below 8 as having no separate buffer, so this state owns nothing.
            _Ptr->x14 = 7U;
            _Ptr->x10 = 0;
            *(char*) _Ptr = '\0';
            szg(_Ptr, _Val);
            constructed = true;
        } finally {
            if (!constructed) {
                delete((void*) block, (void*) _Ptr);
            }
        }
    }

    /// <summary>
    /// Releases and empties one record. When x14 is 8 or more, x0 points to a separately allocated
    /// block that is freed here. Below 8 nothing is freed. For example, x14 = 7 skips the delete,
    /// and x14 = 20 frees x0 and then resets it.
    /// </summary>
    internal static void tjv(std.ic* a, std.et* _Ptr) {
        if (8U <= _Ptr->x14) {
            delete(_Ptr->x0);
        }

        _Ptr->x14 = 7U;
        _Ptr->x10 = 0;
        *(char*) _Ptr = '\0';
    }

    /// <summary>
    /// Returns a fresh tag value. Only its type matters when it is passed on, as in tjy.
    /// </summary>
    internal static std._Nonscalar_ptr_iterator_tag tjw(std.et* a, std.et* b) => new();

    /// <summary>
    /// Same guarded in-place build as afbi, except szg also receives 0 and uint.MaxValue as extra
    /// arguments. A throw from szg leaves constructed false, so the block is freed.
    /// </summary>
    internal static void tjx(std.ic* a, std.et* _Ptr, std.et* _Val) {
        std.et* block = _Ptr;
        bool constructed = false;
        try {
            if (_Ptr == null) {
                constructed = true;
                return;
            }

            _Ptr->x14 = 7U;
            _Ptr->x10 = 0;
            *(char*) _Ptr = '\0';
            szg(_Ptr, _Val, 0U, uint.MaxValue);
            constructed = true;
        } finally {
            if (!constructed) {
                delete((void*) block, (void*) _Ptr);
            }
        }
    }

    /// <summary>
    /// Empties every record in the half-open range [_First, _Last), stepping 28 bytes each time.
    /// _Last must be reachable from _First in whole 28-byte steps, or the loop never ends. For
    /// example, three records span 84 bytes and the loop runs three times. An empty range skips the
    /// loop.
    /// </summary>
    internal static void tjp(std.et* _First, std.et* _Last, std.ic* _Al, std._Nonscalar_ptr_iterator_tag __unnamed003) {
        if (_First != _Last) {
            do {
                if (8U <= _First->x14) {
                    delete(_First->x0);
                }

                _First->x14 = 7U;
                _First->x10 = 0;
                *(char*) _First = '\0';
                // Records are 28 bytes apart, so the pointer moves by raw bytes rather than by
                // element arithmetic.
                _First = ((std.et*) ((int) _First + 28));
            } while (_First != _Last);
        }
    }

    /// <summary>
    /// Forwards to tkd, adding a 0 argument and a freshly built tag.
    /// </summary>
    internal static std.et* tjy(std.et* _First, std.et* _Last, std.et* _Dest, std.ic* _Al) {
        std._Nonscalar_ptr_iterator_tag tag = new();
        return tkd(_First, _Last, _Dest, _Al, 0, tag);
    }

    /// <summary>
    /// Builds in place like tjx, but keeps the original address in place and passes that address to
    /// delete if szg throws.
    /// </summary>
    internal static void tjz(std.et* _Ptr, std.et* _Val) {
        std.et* block;
        void* place = _Ptr;
        block = _Ptr;
        bool constructed = false;
        try {
            if (_Ptr == null) {
                constructed = true;
                return;
            }

            _Ptr->x14 = 7U;
            _Ptr->x10 = 0;
            *(char*) _Ptr = '\0';
            szg(_Ptr, _Val, 0U, uint.MaxValue);
            constructed = true;
        } finally {
            if (!constructed) {
                delete((void*) block, place);
            }
        }
    }

    /// <summary>
    /// Same release-and-empty step as tjv, without the unused allocator argument.
    /// </summary>
    internal static void tka(std.et* _Ptr) {
        if (8U <= _Ptr->x14) {
            delete(_Ptr->x0);
        }

        _Ptr->x14 = 7U;
        _Ptr->x10 = 0;
        *(char*) _Ptr = '\0';
    }

    /// <summary>
    /// Empties the record, then frees the record itself only when bit 0 of b is set. With b = 1 the
    /// memory is released. With b = 0 only the contents are cleared. The pointer is returned either
    /// way, but after a free it must not be dereferenced.
    /// </summary>
    internal static void* tkb(std.et* a, uint b) {
        if (8U <= a->x14) {
            delete(a->x0);
        }

        a->x14 = 7U;
        a->x10 = 0;
        *(char*) a = '\0';
        if ((b & 1U) != 0) {
            delete((void*) a);
        }

        return ((void*) a);
    }

    internal static std.et* tkc(std.et* a) {
        return null;
    }

    /// <summary>
    /// Compares two 16-bit values for equality through their pointers.
    /// </summary>
    internal static bool tke(ushort* _Left, ushort* _Right) => *_Left == *_Right;

    /// <summary>
    /// Returns the largest ushort value.
    /// </summary>
    internal static ushort tkf() => 65535;

    /// <summary>
    /// Copies _Count bytes from _First2 to _First1 with memmove, so the two ranges may overlap. It
    /// returns the destination.
    /// </summary>
    internal static sbyte* tkh(sbyte* _First1, sbyte* _First2, uint _Count) => (sbyte*) memmove(((void*) _First1), ((void*) _First2), _Count);

    /// <summary>
    /// Copies one byte from _Right to _Left.
    /// </summary>
    internal static void tki(sbyte* _Left, sbyte* _Right) {
        *_Left = *_Right;
    }

    /// <summary>
    /// Clears both link pointers, leaving the iterator base attached to nothing, and returns it for
    /// chaining.
    /// </summary>
    internal static std._Iterator_base12* sus(std._Iterator_base12* a) {
        a->_Myproxy = null;
        a->_Prev = null;
        return a;
    }

    internal static void tkk(std.locale.facet* a) {
        adpf(a);
    }

    /// <summary>
    /// Element count from two vector pointers: the byte distance shifted right by 2, so each
    /// element is 4 bytes. For example, a gap of 12 bytes gives 3. The same formula recurs in the
    /// other &gt;&gt; 2 counters below.
    /// </summary>
    internal static uint tkn(psc.ast.AstScope* a) => (uint) (((int) a->xb4._Mylast_ - (int) a->xb4._Myfirst_) >> 2);

    internal static uint tkp(psc.ast.AstScope* a) => (uint) (((int) a->xa4._Mylast_ - (int) a->xa4._Myfirst_) >> 2);

    /// <summary>
    /// Tests bit 3 (value 8) of x2f0. For example, x2f0 = 12 gives true and x2f0 = 4 gives false.
    /// </summary>
    internal static bool tkr(psc.ast.AstGroup* a) => (a->x2f0 & 8U) != 0U;

    internal static uint tks(psc.ast.HasFormalParameters* a) => (uint) (((int) a->x0._Mylast_ - (int) a->x0._Myfirst_) >> 2);

    internal static psc.PSType* tku(psc.PSArrayType* a) => a->x24;

    internal static psc.ast.ArrayBounds* tkv(psc.PSArrayType* a) => a->x28;

    internal static psc.ast.AstAssignStmt* tkw(psc.ast.AstPropInit* a) => a->x4c;

    internal static uint tkx(psc.ast.AstClassDecl* a) => (uint) (((int) a->x22c._Mylast_ - (int) a->x22c._Myfirst_) >> 2);

    /// <summary>
    /// Each per-node method from here through tns has an empty body. Calling one leaves the
    /// visitor, the node and the data untouched.
    /// </summary>
    internal static void tkz(psc.ast.AstVisitor* a, psc.ast.AstName* b, void* c) {
    }

    internal static void tla(psc.ast.AstVisitor* a, psc.ast.AstFunction* b, void* c) {
    }

    internal static void tlb(psc.ast.AstVisitor* a, psc.ast.AstEvent* b, void* c) {
    }

    internal static void tlc(psc.ast.AstVisitor* a, psc.ast.AstClassFunctionTemplate* b, void* c) {
    }

    internal static void tld(psc.ast.AstVisitor* a, psc.ast.AstFieldFunctionTemplate* b, void* c) {
    }

    internal static void tle(psc.ast.AstVisitor* a, psc.ast.AstArrayDef* b, void* c) {
    }

    internal static void tlf(psc.ast.AstVisitor* a, psc.ast.AstVarDecl* b, void* c) {
    }

    internal static void tlg(psc.ast.AstVisitor* a, psc.ast.AstDBVarDecl* b, void* c) {
    }

    internal static void tlh(psc.ast.AstVisitor* a, psc.ast.AstFormalParameter* b, void* c) {
    }

    internal static void tli(psc.ast.AstVisitor* a, psc.ast.AstUnaryExpr* b, void* c) {
    }

    internal static void tlj(psc.ast.AstVisitor* a, psc.ast.AstBinaryExpr* b, void* c) {
    }

    internal static void tlk(psc.ast.AstVisitor* a, psc.ast.AstCreateExpr* b, void* c) {
    }

    internal static void tll(psc.ast.AstVisitor* a, psc.ast.AstDotHolderExpr* b, void* c) {
    }

    internal static void tlm(psc.ast.AstVisitor* a, psc.ast.AstDotExpr* b, void* c) {
    }

    internal static void tln(psc.ast.AstVisitor* a, psc.ast.AstFunctionCallExpr* b, void* c) {
    }

    internal static void tlo(psc.ast.AstVisitor* a, psc.ast.AstIdentifierExpr* b, void* c) {
    }

    internal static void tlp(psc.ast.AstVisitor* a, psc.ast.AstLiteralExpr* b, void* c) {
    }

    internal static void tlq(psc.ast.AstVisitor* a, psc.ast.AstEnumExpr* b, void* c) {
    }

    internal static void tlr(psc.ast.AstVisitor* a, psc.ast.AstParentExpr* b, void* c) {
    }

    internal static void tls(psc.ast.AstVisitor* a, psc.ast.AstThisExpr* b, void* c) {
    }

    internal static void tlt(psc.ast.AstVisitor* a, psc.ast.AstSuperExpr* b, void* c) {
    }

    internal static void tlu(psc.ast.AstVisitor* a, psc.ast.AstArrayExpr* b, void* c) {
    }

    internal static void tlv(psc.ast.AstVisitor* a, psc.ast.AstArrayInitializer* b, void* c) {
    }

    internal static void tlw(psc.ast.AstVisitor* a, psc.ast.AstCaseExpr* b, void* c) {
    }

    internal static void tlx(psc.ast.AstVisitor* a, psc.ast.AstActualArgument* b, void* c) {
    }

    internal static void tly(psc.ast.AstVisitor* a, psc.ast.AstDBHostVarExpr* b, void* c) {
    }

    internal static void tlz(psc.ast.AstVisitor* a, psc.ast.AstCompoundStmt* b, void* c) {
    }

    internal static void tma(psc.ast.AstVisitor* a, psc.ast.AstVarDeclStmt* b, void* c) {
    }

    internal static void tmb(psc.ast.AstVisitor* a, psc.ast.AstAssignStmt* b, void* c) {
    }

    internal static void tmc(psc.ast.AstVisitor* a, psc.ast.AstIfStmt* b, void* c) {
    }

    internal static void tmd(psc.ast.AstVisitor* a, psc.ast.AstChooseStmt* b, void* c) {
    }

    internal static void tme(psc.ast.AstVisitor* a, psc.ast.AstDoLoopStmt* b, void* c) {
    }

    internal static void tmf(psc.ast.AstVisitor* a, psc.ast.AstForStmt* b, void* c) {
    }

    internal static void tmg(psc.ast.AstVisitor* a, psc.ast.AstTryStmt* b, void* c) {
    }

    internal static void tmh(psc.ast.AstVisitor* a, psc.ast.AstThrowStmt* b, void* c) {
    }

    internal static void tmi(psc.ast.AstVisitor* a, psc.ast.AstGotoStmt* b, void* c) {
    }

    internal static void tmj(psc.ast.AstVisitor* a, psc.ast.AstContinueStmt* b, void* c) {
    }

    internal static void tmk(psc.ast.AstVisitor* a, psc.ast.AstExitStmt* b, void* c) {
    }

    internal static void tml(psc.ast.AstVisitor* a, psc.ast.AstReturnStmt* b, void* c) {
    }

    internal static void tmm(psc.ast.AstVisitor* a, psc.ast.AstHaltStmt* b, void* c) {
    }

    internal static void tmn(psc.ast.AstVisitor* a, psc.ast.AstCreateStmt* b, void* c) {
    }

    internal static void tmo(psc.ast.AstVisitor* a, psc.ast.AstDestroyStmt* b, void* c) {
    }

    internal static void tmp(psc.ast.AstVisitor* a, psc.ast.AstEventCallStmt* b, void* c) {
    }

    internal static void tmq(psc.ast.AstVisitor* a, psc.ast.AstFunctionCallStmt* b, void* c) {
    }

    internal static void tmr(psc.ast.AstVisitor* a, psc.ast.AstLabeledStmt* b, void* c) {
    }

    internal static void tms(psc.ast.AstVisitor* a, psc.ast.AstDBClose* b, void* c) {
    }

    internal static void tmt(psc.ast.AstVisitor* a, psc.ast.AstDBCommit* b, void* c) {
    }

    internal static void tmu(psc.ast.AstVisitor* a, psc.ast.AstDBConnect* b, void* c) {
    }

    internal static void tmv(psc.ast.AstVisitor* a, psc.ast.AstDBDeclareCursor* b, void* c) {
    }

    internal static void tmw(psc.ast.AstVisitor* a, psc.ast.AstDBDeclareProc* b, void* c) {
    }

    internal static void tmx(psc.ast.AstVisitor* a, psc.ast.AstDBDelete* b, void* c) {
    }

    internal static void tmy(psc.ast.AstVisitor* a, psc.ast.AstDBDescribe* b, void* c) {
    }

    internal static void tmz(psc.ast.AstVisitor* a, psc.ast.AstDBDisconnect* b, void* c) {
    }

    internal static void tna(psc.ast.AstVisitor* a, psc.ast.AstDBExecuteProc* b, void* c) {
    }

    internal static void tnb(psc.ast.AstVisitor* a, psc.ast.AstDBExecuteDynamic1* b, void* c) {
    }

    internal static void tnc(psc.ast.AstVisitor* a, psc.ast.AstDBExecuteDynamic2* b, void* c) {
    }

    internal static void tnd(psc.ast.AstVisitor* a, psc.ast.AstDBExecuteDynamic3* b, void* c) {
    }

    internal static void tne(psc.ast.AstVisitor* a, psc.ast.AstDBExecuteDynamic4* b, void* c) {
    }

    internal static void tnf(psc.ast.AstVisitor* a, psc.ast.AstDBFetchStatic* b, void* c) {
    }

    internal static void tng(psc.ast.AstVisitor* a, psc.ast.AstDBFetchDynamic* b, void* c) {
    }

    internal static void tnh(psc.ast.AstVisitor* a, psc.ast.AstDBInsert* b, void* c) {
    }

    internal static void tni(psc.ast.AstVisitor* a, psc.ast.AstDBOpenCursor* b, void* c) {
    }

    internal static void tnj(psc.ast.AstVisitor* a, psc.ast.AstDBOpenDynamic3* b, void* c) {
    }

    internal static void tnk(psc.ast.AstVisitor* a, psc.ast.AstDBOpenDynamic4* b, void* c) {
    }

    internal static void tnl(psc.ast.AstVisitor* a, psc.ast.AstDBPrepare* b, void* c) {
    }

    internal static void tnm(psc.ast.AstVisitor* a, psc.ast.AstDBRollback* b, void* c) {
    }

    internal static void tnn(psc.ast.AstVisitor* a, psc.ast.AstDBSelectBlob* b, void* c) {
    }

    internal static void tno(psc.ast.AstVisitor* a, psc.ast.AstDBSelect* b, void* c) {
    }

    internal static void tnp(psc.ast.AstVisitor* a, psc.ast.AstDBUpdateBlob* b, void* c) {
    }

    internal static void tnq(psc.ast.AstVisitor* a, psc.ast.AstDBUpdate* b, void* c) {
    }

    internal static void tnr(psc.ast.AstVisitor* a, psc.ast.AstDBVarDeclStmt* b, void* c) {
    }

    internal static void tns(psc.ast.AstVisitor* a, psc.ast.AstSourceBlockStmt* b, void* c) {
    }

    /// <summary>
    /// Stores the visitor and its custom data into the VisitAst record and returns the record for
    /// chaining. Nothing is validated, so null values are stored as given.
    /// </summary>
    internal static psc.ast.VisitAst* tnu(psc.ast.VisitAst* a, psc.ast.AstVisitor* visitor, void* customData) {
        a->x0 = visitor;
        a->x4 = customData;
        return a;
    }

    /// <summary>
    /// True when bit 0 of x28 is set.
    /// </summary>
    internal static bool tnx(psc.ast.AstExpression* a) => (a->x28 & 1U) != 0U;

    internal static uint tnz(psc.ast.AstExpressionList* a) => (uint) (((int) a->x4._Mylast_ - (int) a->x4._Myfirst_) >> 2);

    internal static psc.ast.AstExpression* tob(psc.ast.AstUnaryExpr* a) => a->x30;

    internal static psc.ast.AstExpression* toc(psc.ast.AstBinaryExpr* a) => a->x30;

    internal static psc.ast.AstExpression* tod(psc.ast.AstBinaryExpr* a) => a->x34;

    internal static psc.ast.AstIdentifierExpr* toe(psc.ast.AstDotHolderExpr* a) => a->x30;

    internal static psc.ast.AstExpression* tof(psc.ast.AstDotHolderExpr* a) => a->x34;

    internal static psc.ast.AstExpression* tog(psc.ast.AstDotExpr* a) => a->x2c;

    internal static psc.ast.AstExpression* toh(psc.ast.AstDotExpr* a) => a->x30;

    /// <summary>
    /// Returns the address of the embedded x2c record, not a copy. The pointer is valid only as
    /// long as the node itself.
    /// </summary>
    internal static std.et* toi(psc.ast.AstLiteralExpr* a) => &a->x2c;

    internal static psc.ast.AstExpression* tok(psc.ast.AstActualArgument* a) => a->x2c;

    /// <summary>
    /// Counts through a nested object: it follows xc first, then takes the 4-byte element count of
    /// its x20 vector, so xc must not be null.
    /// </summary>
    internal static uint ton(psc.ast.HasFunctionCallSpec* a) => (uint) (((int) a->xc->x20._Mylast_ - (int) a->xc->x20._Myfirst_) >> 2);

    internal static psc.ast.AstPrototype* top(psc.ast.HasFunctionCallSpec* a) => a->x10;

    internal static psc.ast.AstExpression* tor(psc.ast.AstArrayExpr* a) => a->x2c;

    internal static uint tos(psc.ast.AstArrayExpr* a) => (uint) (((int) a->x34._Mylast_ - (int) a->x34._Myfirst_) >> 2);

    internal static int tov(psc.ast.AstCaseExpr* a) => a->x2c;

    internal static psc.ast.AstExpression* tow(psc.ast.AstCaseExpr* a) => a->x30;

    /// <summary>
    /// Any nonzero x30 counts as true.
    /// </summary>
    internal static bool tox(psc.ast.AstCreateExpr* a) => a->x30 != 0U;

    internal static psc.ast.AstExpression* toy(psc.ast.AstCreateExpr* a) => a->x2c;

    internal static psc.PSType* toz(psc.ast.AstCreateExpr* a) => a->x34;

    internal static uint tpa(psc.ast.AstCreateExpr* a) => (uint) (((int) a->x3c._Mylast_ - (int) a->x3c._Myfirst_) >> 2);

    /// <summary>
    /// Uses 8-byte elements (shift by 3) and only reports whether the vector is non-empty. For
    /// example, a gap of 16 bytes gives 2, so the result is true.
    /// </summary>
    internal static bool tpc(psc.ast.AstCreateExpr* a) => (((int) a->x50._Mylast_ - (int) a->x50._Myfirst_) >> 3) != 0;

    internal static psc.ast.AstArrayInitializer* tpd(psc.ast.AstCreateExpr* a) => a->x60;

    internal static psc.ast.AstExpression* tpe(psc.ast.AstDBHostVarExpr* a) => a->x2c;

    /// <summary>
    /// Returns the stored x34 value directly instead of computing a count from pointers.
    /// </summary>
    internal static uint tpf(psc.ast.AstCompoundStmt* a) => a->x34;

    internal static psc.ast.AstVarDecl* tph(psc.ast.AstVarDeclStmt* a) => a->x24;

    internal static psc.ast.AstStatement* tpi(psc.ast.AstLabeledStmt* a) => a->x28;

    internal static psc.ast.AstExpression* tpk(psc.ast.AstAssignStmt* a) => a->x24;

    internal static psc.ast.AstExpression* tpl(psc.ast.AstAssignStmt* a) => a->x28;

    internal static int tpm(psc.ast.AstAssignStmt* a) => a->x2c;

    internal static uint tpn(psc.ast.AstIfStmt* a) => (uint) (((int) a->x28._Mylast_ - (int) a->x28._Myfirst_) >> 2);

    internal static psc.ast.AstExpression* tpq(psc.ast.AstChooseStmt* a) => a->x24;

    internal static uint tpr(psc.ast.AstChooseStmt* a) => (uint) (((int) a->x28._Mylast_ - (int) a->x28._Myfirst_) >> 2);

    internal static psc.ast.AstExpression* tpu(psc.ast.AstDoLoopStmt* a) => a->x24;

    internal static psc.ast.AstCompoundStmt* tpv(psc.ast.AstDoLoopStmt* a) => a->x28;

    internal static int tpw(psc.ast.AstDoLoopStmt* a) => a->x2c;

    internal static psc.ast.AstExpression* tpx(psc.ast.AstForStmt* a) => a->x24;

    internal static psc.ast.AstExpression* tpy(psc.ast.AstForStmt* a) => a->x28;

    internal static psc.ast.AstExpression* tpz(psc.ast.AstForStmt* a) => a->x2c;

    internal static psc.ast.AstLiteralExpr* tqa(psc.ast.AstForStmt* a) => a->x30;

    internal static psc.ast.AstCompoundStmt* tqb(psc.ast.AstForStmt* a) => a->x34;

    internal static psc.ast.AstCompoundStmt* tqc(psc.ast.AstTryStmt* a) => a->x24;

    internal static uint tqd(psc.ast.AstTryStmt* a) => (uint) (((int) a->x28._Mylast_ - (int) a->x28._Myfirst_) >> 2);

    internal static psc.ast.AstCompoundStmt* tqg(psc.ast.AstTryStmt* a) => a->x58;

    internal static psc.ast.AstExpression* tqh(psc.ast.AstThrowStmt* a) => a->x24;

    internal static psc.ast.AstExpression* tqj(psc.ast.AstReturnStmt* a) => a->x24;

    internal static bool tqk(psc.ast.AstHaltStmt* a) => a->x24 != 0U;

    internal static bool tql(psc.ast.AstCreateStmt* a) => a->x28 != 0U;

    /// <summary>
    /// x28 decides how x24 is read. When x28 is 0, x24 is returned here as an identifier and tqn
    /// yields null. When x28 is nonzero, tqn returns x24 as an expression and this yields null. So
    /// at most one of the two is non-null.
    /// </summary>
    internal static psc.ast.AstIdentifierExpr* tqm(psc.ast.AstCreateStmt* a) => (a->x28 != 0U) ? null : a->x24;

    internal static psc.ast.AstExpression* tqn(psc.ast.AstCreateStmt* a) => (a->x28 != 0U) ? a->x24 : null;

    internal static psc.ast.AstExpression* tqo(psc.ast.AstDestroyStmt* a) => a->x24;

    internal static psc.ast.AstEventPrototype* tqp(psc.ast.AstEventCallStmt* a) => a->x34;

    /// <summary>
    /// Points m_writer at the emitter 32 bytes past writer and raises that emitter's x1c by one.
    /// For example, an x1c of 2 becomes 3. The returned object holds that inner pointer.
    /// </summary>
    internal static pb2cs.AstEmitter.AddIndentLevel* tqq(pb2cs.AstEmitter.AddIndentLevel* a, pb2cs.AstEmitter* writer) {
        pb2cs.AstEmitter* target = (pb2cs.AstEmitter*) ((int) writer + 32);
        a->m_writer = target;
        target->x1c = target->x1c + 1;
        return a;
    }

    internal static psc.ast.AstExpression* tqr(psc.ast.AstDBClose* a) => a->x24;

    internal static psc.ast.AstExpression* tqs(psc.ast.UseTransObject* a) => a->x4;

    internal static psc.ast.AstExpression* tqt(psc.ast.UseDynamicStagingArea* a) => a->x0;

    internal static psc.ast.AstExpression* tqu(psc.ast.UseDynamicDescArea* a) => a->x0;

    internal static uint tqv(psc.ast.SqlSyntax* a) => (uint) (((int) a->x2c._Mylast_ - (int) a->x2c._Myfirst_) >> 2);

    internal static psc.ast.AstDBVarDecl* tqx(psc.ast.AstDBVarDeclStmt* a) => a->x24;

    internal static psc.ast.AstName* tqy(psc.ast.AstDBDeclare* a) => a->xb0;

    internal static psc.ast.AstName* tqz(psc.ast.AstDBDelete* a) => a->xa4;

    internal static psc.ast.AstExpression* tra(psc.ast.AstDBDelete* a) => a->xa8;

    internal static psc.ast.AstExpression* trb(psc.ast.AstDBDescribe* a) => a->x30;

    internal static psc.ast.AstIdentifierExpr* trc(psc.ast.AstDBExecuteProc* a) => a->x24;

    internal static psc.ast.AstExpression* trd(psc.ast.AstDBExecuteDynamic1* a) => a->x2c;

    internal static psc.ast.AstExpression* tre(psc.ast.AstDBFetch* a) => a->x24;

    internal static psc.ast.AstIdentifierExpr* trf(psc.ast.AstDBOpenCursor* a) => a->x24;

    internal static psc.ast.AstExpression* trg(psc.ast.AstDBPrepare* a) => a->x30;

    /// <summary>
    /// Tests bit 3 (value 8) of x1cc.
    /// </summary>
    internal static bool tri(psc.ast.AstVarDecl* a) => (a->x1cc & 8U) != 0U;

    internal static psc.ast.AstDBDeclare* trj(psc.ast.AstDBVarDecl* a) => a->x27c;

    internal static void trn(std.rd* a) {
        twp((std.rg*) a);
    }

    /// <summary>
    /// Applies the same release-and-empty rule to the record at the start of a CodeGentor. The
    /// value at byte 20 is its x14 slot: 8 or more means x0 is freed, then it is reset to 7 with
    /// x10 cleared.
    /// </summary>
    internal static void trq(pb2cs.CodeGentor* a) {
        uint* capacity = (uint*) ((int) a + 20);
        if (8U <= *capacity) {
            delete(a->x0);
        }

        *capacity = 7U;
        a->x10 = 0;
        *(char*) a = '\0';
    }

    /// <summary>
    /// Works on the sub-object 96 bytes into a. It runs txi on it first, then aeni.
    /// </summary>
    internal static void ttd(std.re* a) {
        std.re* inner;
        inner = (std.re*) ((int) a + 96);
        txi(inner);
        aeni(((std.fp*) inner));
    }

    /// <summary>
    /// Narrow-char empty state: x14 = 15, x10 = 0 and a zero first byte. tvd frees x0 only once x14
    /// reaches 16, so this state owns no buffer.
    /// </summary>
    internal static std.ei* tvc(std.ei* a) {
        a->x14 = 15U;
        a->x10 = 0;
        *(sbyte*) a = 0;
        return a;
    }

    /// <summary>
    /// Frees x0 when x14 is 16 or more, then restores the tvc empty state.
    /// </summary>
    internal static void tvd(std.ei* a) {
        if (16U <= a->x14) {
            delete(a->x0);
        }

        a->x14 = 15U;
        a->x10 = 0;
        *(sbyte*) a = 0;
    }

    internal static uint tve(std.ei* a) => a->x10;

    internal static uint tvg(std.gc* a) => (uint) (((int) a->x4 - (int) a->x0) >> 2);

    internal static psc.ast.AstName* tvi(std.gh* a) => (psc.ast.AstName*) a->x0;

    internal static psc.ast.AstName* tvj(std.gh* a) => (psc.ast.AstName*) a->x0;

    internal static uint tvk(std.gl* a) => (uint) (((int) a->x4 - (int) a->x0) >> 2);

    internal static uint tvm(std.gt* a) => (uint) (((int) a->x4 - (int) a->x0) >> 2);

    /// <summary>
    /// Returns the entry at index _Pos in 28-byte steps from x0. For example, _Pos = 2 lands 56
    /// bytes in. _Pos is not checked, so the caller must keep it below the element count.
    /// </summary>
    internal static psc.ast.ArrayBounds.Bounds* tvo(std.gx* a, uint _Pos) => (psc.ast.ArrayBounds.Bounds*) (((int) (_Pos * 28U)) + (int) a->x0);

    internal static uint tvp(std.gy* a) => (uint) (((int) a->x4 - (int) a->x0) >> 2);

    internal static psc.ast.AstExpression* tvr(std.gz* a) => (psc.ast.AstExpression*) a->x0;

    internal static psc.ast.FunctionCallSpec* tvs(std.hb* a) => (psc.ast.FunctionCallSpec*) a->x0;

    internal static psc.ast.FunctionCallSpec* tvt(std.hb* a) => (psc.ast.FunctionCallSpec*) a->x0;

    /// <summary>
    /// Counts 8-byte elements (shift by 3). For example, a 24-byte gap gives 3.
    /// </summary>
    internal static uint tvu(std.hc* a) => (uint) (((int) a->x4 - (int) a->x0) >> 3);

    internal static psc.ast.AstArrayInitializer* tvv(std.hd* a) => (psc.ast.AstArrayInitializer*) a->x0;

    /// <summary>
    /// Returns x10 as an unsigned count without computing it from pointers.
    /// </summary>
    internal static uint tvw(std.he* a) => (uint) a->x10;

    internal static psc.ast.AstStatement* tvy(std.hf* a) => a->x0;

    internal static uint tvz(std.hg* a) => (uint) (((int) a->x4 - (int) a->x0) >> 2);

    internal static uint twb(std.hh* a) => (uint) (((int) a->x4 - (int) a->x0) >> 2);

    internal static uint twd(std.hi* a) => (uint) (((int) a->x4 - (int) a->x0) >> 2);

    internal static psc.ast.AstCompoundStmt* twf(std.hj* a) => a->x0;

    internal static psc.ast.AstLiteralExpr* twg(std.hk* a) => a->x0;
}
