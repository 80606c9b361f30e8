/*
 * Low-level helpers for an analyzer that walks grouped AST nodes and records dependencies between
 * groups, types and PBL libraries. Most members read or write fields at fixed byte offsets in
 * native objects, construct or reset wide strings, or manage vectors of 24-byte TypeRelationship
 * records. Every std.et string here uses one layout: characters inline at offset 0 while the word
 * at +20 is below 8, otherwise a heap pointer at offset 0, with the character length at +16.
 * Records built by ues, uet, uev, uly and ump reset their embedded string to the empty inline
 * state before copying into it. The visitor handlers in the middle of the file have empty bodies.
 */
using System.Runtime.InteropServices;
internal partial class Module1 {
	/// <summary>
	/// Empties the string 4 bytes into _Ptr, freeing its heap buffer first when one is in use; uei
	/// and uej do the same for their own types.
	/// </summary>
	internal static unsafe void ued(std.rv* _Ptr) {
		std.et* _String_val = (std.et*)((int)_Ptr + 4);
		// A capacity word of 8 or more means offset 0 holds a heap pointer, so the buffer is freed
		// before capacity 7, length 0 and a zero first character turn it back into an empty inline
		// string.
		if (8u <= (uint)*(int*)((int)_String_val + 20)) delete((void*)*(int*)_String_val);
		*(int*)((int)_String_val + 20) = 7;
		*(int*)((int)_String_val + 16) = 0;
		*(short*)_String_val = 0;
	}

	/// <summary>
	/// Returns its argument unchanged; ueg, uep, ueq and ueu behave the same way for their pointer
	/// types.
	/// </summary>
	internal static unsafe std.rs* uef(std.rs* arg) {
		return arg;
	}

	internal static unsafe bool* ueg(bool* arg) {
		return arg;
	}

	/// <summary>
	/// Does the same string reset as ued, then frees the whole object when the flags request it.
	/// </summary>
	internal static unsafe void* ueh(std.rv* _Ptr, uint _Flags) {
		std.et* _String_val = (std.et*)((int)_Ptr + 4);
		if (8u <= (uint)*(int*)((int)_String_val + 20)) delete((void*)*(int*)_String_val);
		*(int*)((int)_String_val + 20) = 7;
		*(int*)((int)_String_val + 16) = 0;
		*(short*)_String_val = 0;
		// Only bit 0 of _Flags is tested: flags 1 or 3 free _Ptr, while flags 0 or 2 keep it.
		if ((_Flags & 1) != 0) {
			delete((void*)_Ptr);
		}
		// The pointer is returned even after it has been freed, so a caller that passed bit 0 must
		// not dereference the result.
		return (void*)_Ptr;
	}

	internal static unsafe void uei(std.rv* _Ptr) {
		std.et* _String_val = (std.et*)((int)_Ptr + 4);
		if (8u <= (uint)*(int*)((int)_String_val + 20)) delete((void*)*(int*)_String_val);
		*(int*)((int)_String_val + 20) = 7;
		*(int*)((int)_String_val + 16) = 0;
		*(short*)_String_val = 0;
	}

	internal static unsafe void uej(std.sb* _Ptr) {
		std.et* _Val = (std.et*)((int)_Ptr + 4);
		if (8u <= (uint)*(int*)((int)_Val + 20)) delete((void*)*(int*)_Val);
		*(int*)((int)_Val + 20) = 7;
		*(int*)((int)_Val + 16) = 0;
		*(short*)_Val = 0;
	}

	/// <summary>
	/// Reads the first word of the std.qh object and returns it as a pointer to the first AstGroup
	/// pointer.
	/// </summary>
	internal static unsafe psc.ast.AstGroup** uel(std.qh* _Ptr) {
		return (psc.ast.AstGroup**)*(int*)_Ptr;
	}

	/// <summary>
	/// Forwards to ues without changing the arguments, so it has the same construction and failure
	/// rules.
	/// </summary>
	internal static unsafe void uem(std.rp* _Alval, std.rv* _Pdest, std.rm* _Src) {
		ues(_Alval, _Pdest, _Src);
	}

	/// <summary>
	/// Ignores its argument and returns null.
	/// </summary>
	internal static unsafe psc.ast.AstGroup** uen(psc.ast.AstGroup** @return) {
		return null;
	}

	/// <summary>
	/// Copies a range of AstGroup pointers to _Dest with memmove, so overlapping ranges are
	/// allowed, and returns the end of the written range; allocator, unusedDest and tag are not
	/// read.
	/// </summary>
	internal static unsafe psc.ast.AstGroup** ueo(psc.ast.AstGroup** _First, psc.ast.AstGroup** _Last, psc.ast.AstGroup** _Dest, std.rk* allocator, psc.ast.AstGroup** unusedDest, std._Scalar_ptr_iterator_tag tag) {
		// The byte count is the pointer distance rounded down to whole 4-byte elements: First at
		// 0x1000 and Last at 0x100C gives 3 elements, or 12 bytes.
		uint _Count = (uint)(((int)_Last - (int)_First >> 2) * 4);
		// The result is _Dest plus the byte count, so three copied pointers give _Dest + 12.
		return (psc.ast.AstGroup**)((int)((void*)memmove((void*)_Dest, (void*)_First, _Count)) + (int)_Count);
	}

	internal static unsafe std.rs* uep(std.rs* arg) {
		return arg;
	}

	internal static unsafe bool* ueq(bool* arg) {
		return arg;
	}

	/// <summary>
	/// Constructs a record in the storage at _Ptr: it copies the first word from _Val and then
	/// copies _Val's string into a freshly emptied string at +4.
	/// </summary>
	internal static unsafe void ues(std.rp* _Alval, std.rv* _Ptr, std.rm* _Val) {
		std.rv* _Ptr2 = _Ptr;
		bool _Ok = false;
		try {
			// With null storage nothing is built, but _Ok is still set, so no cleanup runs.
			if (_Ptr != null) {
				*(int*)_Ptr = *(int*)_Val;
				std.et* _Left = (std.et*)((int)_Ptr + 4);
				*(int*)((int)_Left + 20) = 7;
				*(int*)((int)_Left + 16) = 0;
				*(short*)_Left = 0;
				// The target string must already be the empty inline string written just above
				// before szg copies into it.
				szg(_Left, (std.et*)((int)_Val + 4));
			}

			// _Ok is set only after the copy returns, so an exception raised inside szg leaves it
			// false.
			_Ok = true;
		} finally {
			// When construction failed, the storage is handed back through the two-argument
			// delete.
			if (!_Ok) {
				delete((void*)_Ptr2, (void*)_Ptr);
			}
		}
	}

	/// <summary>
	/// Builds a record in place from _Right, the same way ues does but without any failure cleanup,
	/// and returns target so calls can be chained.
	/// </summary>
	internal static unsafe std.rv* uet(std.rv* target, std.rm* _Right) {
		*(int*)target = *(int*)_Right;
		std.et* second = (std.et*)((int)target + 4);
		*(int*)((int)second + 20) = 7;
		*(int*)((int)second + 16) = 0;
		*(short*)second = 0;
		// The string at +4 is reset to empty inline form just above, so szg always copies into a
		// valid empty string.
		szg(second, (std.et*)((int)_Right + 4));
		return target;
	}

	internal static unsafe int* ueu(int* arg) {
		return arg;
	}

	/// <summary>
	/// Builds the integer-plus-string record from two separate values: the first word comes from
	/// *_Val1 and the string at +4 is copied from _Val2.
	/// </summary>
	internal static unsafe std.sb* uev(std.sb* @this, int* _Val1, std.et* _Val2) {
		*(int*)@this = *_Val1;
		std.et* second = (std.et*)((int)@this + 4);
		*(int*)((int)second + 20) = 7;
		*(int*)((int)second + 16) = 0;
		*(short*)second = 0;
		szg(second, _Val2);
		return @this;
	}

	/// <summary>
	/// Returns the address of the string stored 396 bytes into the group, not a copy of it; umr
	/// compares groups by this same string.
	/// </summary>
	internal static unsafe std.et* uew(psc.ast.AstGroup* @this) {
		return (std.et*)((int)@this + 396);
	}

	/// <summary>
	/// Tests bit 2 of the flag byte at +752: 0x06 gives (0x06 &amp; 4) &gt;&gt; 2 = 1, so true,
	/// while 0x03 gives false.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool uex(psc.ast.AstGroup* @this) {
		return (byte)(*(byte*)((int)@this + 752) & 4) >> 2 != 0;
	}

	/// <summary>
	/// Unlike uew, this dereferences its field and returns the stored PSGroup pointer, which may be
	/// null.
	/// </summary>
	internal static unsafe psc.PSGroup* uey(psc.ast.AstGroup* @this) {
		return *(psc.PSGroup**)((int)@this + 756);
	}

	internal static unsafe psc.ast.AstPrototype* uez(psc.PSMethodType* @this) {
		return *(psc.ast.AstPrototype**)((int)@this + 128);
	}

	internal static unsafe psc.PSType* ufa(psc.PSMethodType* @this) {
		return *(psc.PSType**)((int)@this + 92);
	}

	internal static unsafe psc.PSReferenceType* ufb(psc.ast.AstReferenceTypeDecl* @this) {
		return *(psc.PSReferenceType**)((int)@this + 368);
	}

	/// <summary>
	/// Counts the elements of the array whose begin and end pointers sit at +376 and +380, each
	/// element taking 28 bytes: an 84-byte span gives 3.
	/// </summary>
	internal static unsafe uint ufc(psc.ast.AstReferenceTypeDecl* @this) {
		return (uint)((*(int*)((int)@this + 376 + 4) - *(int*)((int)@this + 376)) / 28);
	}

	/// <summary>
	/// Zeroes the two words at 0 and 4 and the byte at 8 of the visit data, then returns the same
	/// pointer.
	/// </summary>
	internal static unsafe pb2cs.GroupDependencyAnalyzer.VisitGroupData* ufe(pb2cs.GroupDependencyAnalyzer.VisitGroupData* data) {
		*(int*)data = 0;
		*(int*)((int)data + 4) = 0;
		*(sbyte*)((int)data + 8) = 0;
		return data;
	}

	internal static int uff() {
		return srx;
	}

	/// <summary>
	/// Returns the address of the string 8 bytes into the PSGroup; ufh reads the integer just
	/// before it, at +4.
	/// </summary>
	internal static unsafe std.et* ufg(psc.PSGroup* @this) {
		return (std.et*)((int)@this + 8);
	}

	internal static unsafe int ufh(psc.PSGroup* @this) {
		return *(int*)((int)@this + 4);
	}

	/// <summary>
	/// Tests bit 1 of the byte at +24: 0x02 gives 1, so true, and 0x05 gives 0, so false.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool ufk(psc.ast.HasFunctionCallSpec* @this) {
		return (byte)(*(byte*)((int)@this + 24) & 2) >> 1 != 0;
	}

	internal static unsafe psc.ast.AstVarDecl* ufl(psc.ast.AstIdentifierExpr* @this) {
		return *(psc.ast.AstVarDecl**)((int)@this + 344);
	}

	internal static unsafe int ufm(psc.ast.AstIdentifierExpr* @this) {
		return *(int*)((int)@this + 348);
	}

	internal static unsafe psc.ast.AstName* ufn(psc.ast.AstEventCallStmt* @this) {
		return *(psc.ast.AstName**)((int)@this + 48);
	}

	/// <summary>
	/// Follows the chain of prototypes linked through the pointer at +232 to the last one, whose
	/// link is null, and returns the method-type object embedded 236 bytes into it.
	/// </summary>
	internal static unsafe psc.PSMethodType* ufo(psc.ast.AstPrototype* @this) {
		psc.ast.AstPrototype* _Lineage = null;
		psc.ast.AstPrototype* _Head = @this;
		void* _Current = @this;
		// When @this has a null link the loop runs once and _Head stays @this; with a chain A to B
		// to null, _Head ends as B.
		while (_Current != null) {
			_Lineage = (psc.ast.AstPrototype*)_Current;
			_Current = *(void**)((int)_Lineage + 232);
			if (_Current == null) {
				_Head = _Lineage;
			}

		}

		// The result is an address inside the prototype, not a separately allocated object, and it
		// stays valid only as long as the prototype does.
		return (psc.PSMethodType*)((int)_Head + 236);
	}

	/// <summary>
	/// Every visitor handler from ugm through ukz has an empty body, so visiting these node kinds
	/// leaves both the analyzer and data unchanged.
	/// </summary>
	internal static unsafe void ugm(pb2cs.GroupDependencyAnalyzer* this_, psc.ast.AstParentExpr* ast, void* data) {
	}

	internal static unsafe void ugn(pb2cs.GroupDependencyAnalyzer* this_, psc.ast.AstThisExpr* ast, void* data) {
	}

	internal static unsafe void ugo(pb2cs.GroupDependencyAnalyzer* this_, psc.ast.AstSuperExpr* ast, void* data) {
	}

	internal static unsafe void ugp(pb2cs.GroupDependencyAnalyzer* this_, psc.ast.AstArrayExpr* ast, void* data) {
	}

	internal static unsafe void ugq(pb2cs.GroupDependencyAnalyzer* this_, psc.ast.AstCaseExpr* ast, void* data) {
	}

	internal static unsafe void ugr(pb2cs.GroupDependencyAnalyzer* this_, psc.ast.AstDBHostVarExpr* ast, void* data) {
	}

	internal static unsafe void uhm(pb2cs.GroupDependencyAnalyzer* this_, psc.ast.AstDBVarDeclStmt* ast, void* data) {
	}

	internal static unsafe void uhn(pb2cs.GroupDependencyAnalyzer* this_, psc.ast.AstDBClose* ast, void* data) {
	}

	internal static unsafe void uho(pb2cs.GroupDependencyAnalyzer* this_, psc.ast.AstDBCommit* ast, void* data) {
	}

	internal static unsafe void uhp(pb2cs.GroupDependencyAnalyzer* this_, psc.ast.AstDBConnect* ast, void* data) {
	}

	internal static unsafe void uhq(pb2cs.GroupDependencyAnalyzer* this_, psc.ast.AstDBDelete* ast, void* data) {
	}

	internal static unsafe void uhr(pb2cs.GroupDependencyAnalyzer* this_, psc.ast.AstDBDescribe* ast, void* data) {
	}

	internal static unsafe void uhs(pb2cs.GroupDependencyAnalyzer* this_, psc.ast.AstDBDisconnect* ast, void* data) {
	}

	internal static unsafe void uht(pb2cs.GroupDependencyAnalyzer* this_, psc.ast.AstDBExecuteProc* ast, void* data) {
	}

	internal static unsafe void uhu(pb2cs.GroupDependencyAnalyzer* this_, psc.ast.AstDBExecuteDynamic1* ast, void* data) {
	}

	internal static unsafe void uhv(pb2cs.GroupDependencyAnalyzer* this_, psc.ast.AstDBExecuteDynamic2* ast, void* data) {
	}

	internal static unsafe void uhw(pb2cs.GroupDependencyAnalyzer* this_, psc.ast.AstDBExecuteDynamic3* ast, void* data) {
	}

	internal static unsafe void uhx(pb2cs.GroupDependencyAnalyzer* this_, psc.ast.AstDBExecuteDynamic4* ast, void* data) {
	}

	internal static unsafe void uhy(pb2cs.GroupDependencyAnalyzer* this_, psc.ast.AstDBFetchStatic* ast, void* data) {
	}

	internal static unsafe void uhz(pb2cs.GroupDependencyAnalyzer* this_, psc.ast.AstDBFetchDynamic* ast, void* data) {
	}

	internal static unsafe void uia(pb2cs.GroupDependencyAnalyzer* this_, psc.ast.AstDBInsert* ast, void* data) {
	}

	internal static unsafe void uib(pb2cs.GroupDependencyAnalyzer* this_, psc.ast.AstDBOpenCursor* ast, void* data) {
	}

	internal static unsafe void uic(pb2cs.GroupDependencyAnalyzer* this_, psc.ast.AstDBOpenDynamic3* ast, void* data) {
	}

	internal static unsafe void uid(pb2cs.GroupDependencyAnalyzer* this_, psc.ast.AstDBOpenDynamic4* ast, void* data) {
	}

	internal static unsafe void uie(pb2cs.GroupDependencyAnalyzer* this_, psc.ast.AstDBPrepare* ast, void* data) {
	}

	internal static unsafe void uif(pb2cs.GroupDependencyAnalyzer* this_, psc.ast.AstDBRollback* ast, void* data) {
	}

	internal static unsafe void uig(pb2cs.GroupDependencyAnalyzer* this_, psc.ast.AstDBSelectBlob* ast, void* data) {
	}

	internal static unsafe void uih(pb2cs.GroupDependencyAnalyzer* this_, psc.ast.AstDBSelect* ast, void* data) {
	}

	internal static unsafe void uii(pb2cs.GroupDependencyAnalyzer* this_, psc.ast.AstDBUpdateBlob* ast, void* data) {
	}

	internal static unsafe void uij(pb2cs.GroupDependencyAnalyzer* this_, psc.ast.AstDBUpdate* ast, void* data) {
	}

	internal static unsafe void uik(pb2cs.GroupDependencyAnalyzer* this_, psc.ast.AstSourceBlockStmt* ast, void* data) {
	}

	internal static unsafe void uil(pb2cs.GroupDependencyAnalyzer* this_, psc.ast.AstGroup* ast, void* data) {
	}

	internal static unsafe void uin(pb2cs.GroupDependencyAnalyzer* this_, psc.ast.AstFunction* ast, void* data) {
	}

	internal static unsafe void uio(pb2cs.GroupDependencyAnalyzer* this_, psc.ast.AstEvent* ast, void* data) {
	}

	internal static unsafe void uip(pb2cs.GroupDependencyAnalyzer* this_, psc.ast.AstClassFunctionTemplate* ast, void* data) {
	}

	internal static unsafe void uit(pb2cs.GroupDependencyAnalyzer* this_, psc.ast.AstUnaryExpr* ast, void* data) {
	}

	internal static unsafe void uiu(pb2cs.GroupDependencyAnalyzer* this_, psc.ast.AstBinaryExpr* ast, void* data) {
	}

	internal static unsafe void uiv(pb2cs.GroupDependencyAnalyzer* this_, psc.ast.AstCreateExpr* ast, void* data) {
	}

	internal static unsafe void uiw(pb2cs.GroupDependencyAnalyzer* this_, psc.ast.AstDotHolderExpr* ast, void* data) {
	}

	internal static unsafe void uix(pb2cs.GroupDependencyAnalyzer* this_, psc.ast.AstDotExpr* ast, void* data) {
	}

	internal static unsafe void uiz(pb2cs.GroupDependencyAnalyzer* this_, psc.ast.AstIdentifierExpr* ast, void* data) {
	}

	internal static unsafe void uja(pb2cs.GroupDependencyAnalyzer* this_, psc.ast.AstEnumExpr* ast, void* data) {
	}

	internal static unsafe void ujb(pb2cs.GroupDependencyAnalyzer* this_, psc.ast.AstParentExpr* ast, void* data) {
	}

	internal static unsafe void ujc(pb2cs.GroupDependencyAnalyzer* this_, psc.ast.AstThisExpr* ast, void* data) {
	}

	internal static unsafe void ujd(pb2cs.GroupDependencyAnalyzer* this_, psc.ast.AstSuperExpr* ast, void* data) {
	}

	internal static unsafe void uje(pb2cs.GroupDependencyAnalyzer* this_, psc.ast.AstArrayExpr* ast, void* data) {
	}

	internal static unsafe void ujf(pb2cs.GroupDependencyAnalyzer* this_, psc.ast.AstCaseExpr* ast, void* data) {
	}

	internal static unsafe void ujg(pb2cs.GroupDependencyAnalyzer* this_, psc.ast.AstDBHostVarExpr* ast, void* data) {
	}

	internal static unsafe void ujh(pb2cs.GroupDependencyAnalyzer* this_, psc.ast.AstActualArgument* ast, void* data) {
	}

	internal static unsafe void uji(pb2cs.GroupDependencyAnalyzer* this_, psc.ast.AstCompoundStmt* ast, void* data) {
	}

	internal static unsafe void ujj(pb2cs.GroupDependencyAnalyzer* this_, psc.ast.AstVarDeclStmt* ast, void* data) {
	}

	internal static unsafe void ujk(pb2cs.GroupDependencyAnalyzer* this_, psc.ast.AstAssignStmt* ast, void* data) {
	}

	internal static unsafe void ujl(pb2cs.GroupDependencyAnalyzer* this_, psc.ast.AstIfStmt* ast, void* data) {
	}

	internal static unsafe void ujm(pb2cs.GroupDependencyAnalyzer* this_, psc.ast.AstChooseStmt* ast, void* data) {
	}

	internal static unsafe void ujn(pb2cs.GroupDependencyAnalyzer* this_, psc.ast.AstDoLoopStmt* ast, void* data) {
	}

	internal static unsafe void ujo(pb2cs.GroupDependencyAnalyzer* this_, psc.ast.AstForStmt* ast, void* data) {
	}

	internal static unsafe void ujp(pb2cs.GroupDependencyAnalyzer* this_, psc.ast.AstTryStmt* ast, void* data) {
	}

	internal static unsafe void ujq(pb2cs.GroupDependencyAnalyzer* this_, psc.ast.AstThrowStmt* ast, void* data) {
	}

	internal static unsafe void ujr(pb2cs.GroupDependencyAnalyzer* this_, psc.ast.AstGotoStmt* ast, void* data) {
	}

	internal static unsafe void ujs(pb2cs.GroupDependencyAnalyzer* this_, psc.ast.AstContinueStmt* ast, void* data) {
	}

	internal static unsafe void ujt(pb2cs.GroupDependencyAnalyzer* this_, psc.ast.AstExitStmt* ast, void* data) {
	}

	internal static unsafe void uju(pb2cs.GroupDependencyAnalyzer* this_, psc.ast.AstReturnStmt* ast, void* data) {
	}

	internal static unsafe void ujv(pb2cs.GroupDependencyAnalyzer* this_, psc.ast.AstHaltStmt* ast, void* data) {
	}

	internal static unsafe void ujw(pb2cs.GroupDependencyAnalyzer* this_, psc.ast.AstCreateStmt* ast, void* data) {
	}

	internal static unsafe void ujx(pb2cs.GroupDependencyAnalyzer* this_, psc.ast.AstDestroyStmt* ast, void* data) {
	}

	internal static unsafe void ujy(pb2cs.GroupDependencyAnalyzer* this_, psc.ast.AstEventCallStmt* ast, void* data) {
	}

	internal static unsafe void uka(pb2cs.GroupDependencyAnalyzer* this_, psc.ast.AstLabeledStmt* ast, void* data) {
	}

	internal static unsafe void ukb(pb2cs.GroupDependencyAnalyzer* this_, psc.ast.AstDBVarDeclStmt* ast, void* data) {
	}

	internal static unsafe void ukc(pb2cs.GroupDependencyAnalyzer* this_, psc.ast.AstDBClose* ast, void* data) {
	}

	internal static unsafe void ukd(pb2cs.GroupDependencyAnalyzer* this_, psc.ast.AstDBCommit* ast, void* data) {
	}

	internal static unsafe void uke(pb2cs.GroupDependencyAnalyzer* this_, psc.ast.AstDBConnect* ast, void* data) {
	}

	internal static unsafe void ukf(pb2cs.GroupDependencyAnalyzer* this_, psc.ast.AstDBDelete* ast, void* data) {
	}

	internal static unsafe void ukg(pb2cs.GroupDependencyAnalyzer* this_, psc.ast.AstDBDescribe* ast, void* data) {
	}

	internal static unsafe void ukh(pb2cs.GroupDependencyAnalyzer* this_, psc.ast.AstDBDisconnect* ast, void* data) {
	}

	internal static unsafe void uki(pb2cs.GroupDependencyAnalyzer* this_, psc.ast.AstDBExecuteProc* ast, void* data) {
	}

	internal static unsafe void ukj(pb2cs.GroupDependencyAnalyzer* this_, psc.ast.AstDBExecuteDynamic1* ast, void* data) {
	}

	internal static unsafe void ukk(pb2cs.GroupDependencyAnalyzer* this_, psc.ast.AstDBExecuteDynamic2* ast, void* data) {
	}

	internal static unsafe void ukl(pb2cs.GroupDependencyAnalyzer* this_, psc.ast.AstDBExecuteDynamic3* ast, void* data) {
	}

	internal static unsafe void ukm(pb2cs.GroupDependencyAnalyzer* this_, psc.ast.AstDBExecuteDynamic4* ast, void* data) {
	}

	internal static unsafe void ukn(pb2cs.GroupDependencyAnalyzer* this_, psc.ast.AstDBFetchStatic* ast, void* data) {
	}

	internal static unsafe void uko(pb2cs.GroupDependencyAnalyzer* this_, psc.ast.AstDBFetchDynamic* ast, void* data) {
	}

	internal static unsafe void ukp(pb2cs.GroupDependencyAnalyzer* this_, psc.ast.AstDBInsert* ast, void* data) {
	}

	internal static unsafe void ukq(pb2cs.GroupDependencyAnalyzer* this_, psc.ast.AstDBOpenCursor* ast, void* data) {
	}

	internal static unsafe void ukr(pb2cs.GroupDependencyAnalyzer* this_, psc.ast.AstDBOpenDynamic3* ast, void* data) {
	}

	internal static unsafe void uks(pb2cs.GroupDependencyAnalyzer* this_, psc.ast.AstDBOpenDynamic4* ast, void* data) {
	}

	internal static unsafe void ukt(pb2cs.GroupDependencyAnalyzer* this_, psc.ast.AstDBPrepare* ast, void* data) {
	}

	internal static unsafe void uku(pb2cs.GroupDependencyAnalyzer* this_, psc.ast.AstDBRollback* ast, void* data) {
	}

	internal static unsafe void ukv(pb2cs.GroupDependencyAnalyzer* this_, psc.ast.AstDBSelectBlob* ast, void* data) {
	}

	internal static unsafe void ukw(pb2cs.GroupDependencyAnalyzer* this_, psc.ast.AstDBSelect* ast, void* data) {
	}

	internal static unsafe void ukx(pb2cs.GroupDependencyAnalyzer* this_, psc.ast.AstDBUpdateBlob* ast, void* data) {
	}

	internal static unsafe void uky(pb2cs.GroupDependencyAnalyzer* this_, psc.ast.AstDBUpdate* ast, void* data) {
	}

	internal static unsafe void ukz(pb2cs.GroupDependencyAnalyzer* this_, psc.ast.AstSourceBlockStmt* ast, void* data) {
	}

	/// <summary>
	/// Writes _C into count consecutive 2-byte characters starting at _S and returns _S; sup does
	/// the same with its arguments in a different order.
	/// </summary>
	internal static unsafe char* wmemset(char* _S, [MarshalAs(UnmanagedType.U2)] char _C, uint count) {
		var _Ptr = (char*)_S;
		// A count of 0 skips the loop entirely, so nothing is written; a count of 3 writes three
		// characters and advances the pointer 6 bytes.
		if (0 < count) {
			do {
				*_Ptr = _C;
				_Ptr = (char*)((int)_Ptr + 2);
				count--;
			} while (count > 0);
		}

		return _S;
	}

	/// <summary>
	/// Fills _Count characters with _Ch and returns _First, so with a count of 0 the buffer is left
	/// untouched.
	/// </summary>
	internal static unsafe char* sup(char* _First, uint _Count, [MarshalAs(UnmanagedType.U2)] char _Ch) {
		char* _Next = null;
		uint _Num = _Count;
		_Next = _First;
		if (0 < _Count) {
			do {
				*_Next = _Ch;
				_Next = (char*)((int)_Next + 2);
				_Num--;
			} while (_Num > 0);
		}

		return _First;
	}

	/// <summary>
	/// ule and ulf read the integers at +4 and +8 of any AST node.
	/// </summary>
	internal static unsafe int ule(psc.ast.AstBase* @this) {
		return *(int*)((int)@this + 4);
	}

	internal static unsafe int ulf(psc.ast.AstBase* @this) {
		return *(int*)((int)@this + 8);
	}

	internal static unsafe int ulg(psc.ast.AstClassDecl* @this) {
		return *(int*)((int)@this + 572);
	}

	/// <summary>
	/// Passes the vector stored at +56 of the relationship to unx.
	/// </summary>
	internal static unsafe void uli(pb2cs.PblRelationship* @this) {
		unx((std.te*)((int)@this + 56));
	}

	internal static unsafe int ulj(psc.ast.AstFormalParameter* @this) {
		return *(int*)((int)@this + 636);
	}

	/// <summary>
	/// Closes the Win32 handle stored at +36, then zeroes both that word and the one at +28 so the
	/// writer no longer holds the handle.
	/// </summary>
	internal static unsafe void ulp(pb2cs.DependencyFileWriter* writer) {
		CloseHandle(*(void**)((int)writer + 36));
		*(int*)((int)writer + 28) = 0;
		*(int*)((int)writer + 36) = 0;
	}

	/// <summary>
	/// Writes content through ulo and returns the writer, which lets calls be chained.
	/// </summary>
	internal static unsafe pb2cs.DependencyFileWriter* ulq(pb2cs.DependencyFileWriter* writer, std.et* content) {
		ulo(writer, content);
		return writer;
	}

	/// <summary>
	/// Fills the six 4-byte pointer fields at offsets 0 to 20, which make up the 24 bytes that unt
	/// steps by for each element of a relationship vector.
	/// </summary>
	internal static unsafe pb2cs.TypeRelationship* ulr(pb2cs.TypeRelationship* relationship, psc.ast.AstGroup* groupScope, psc.ast.AstReferenceTypeDecl* typeScope, psc.ast.AstMethod* methodScope, psc.ast.AstBase* location, psc.ast.AstGroup* referredGroupScope, psc.ast.AstReferenceTypeDecl* referredTypeScope) {
		*(int*)relationship = (int)groupScope;
		*(int*)((int)relationship + 4) = (int)typeScope;
		*(int*)((int)relationship + 8) = (int)methodScope;
		*(int*)((int)relationship + 12) = (int)location;
		*(int*)((int)relationship + 16) = (int)referredGroupScope;
		*(int*)((int)relationship + 20) = (int)referredTypeScope;
		return relationship;
	}

	/// <summary>
	/// Two relationships count as equal when their location (+12) and referred type scope (+20)
	/// match; the group, type, method and referred group fields are ignored.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool ulw(pb2cs.TypeRelationship* @this, pb2cs.TypeRelationship* right) {
		return *(int*)((int)@this + 12) == *(int*)((int)right + 12) && *(int*)((int)@this + 20) == *(int*)((int)right + 20);
	}

	/// <summary>
	/// Copies pbl into the string at offset 0 and referredPbl into the string at +28, in each case
	/// through szg with position 0 and count uint.MaxValue.
	/// </summary>
	internal static unsafe void uly(pb2cs.PblRelationship* relationship, std.et* pbl, std.et* referredPbl) {
		szg((std.et*)relationship, pbl, 0u, uint.MaxValue);
		szg((std.et*)((int)relationship + 28), referredPbl, 0u, uint.MaxValue);
	}

	internal static unsafe void umb(std.sy* @this) {
		uor((std.tp*)@this);
	}

	internal static unsafe void uml(std.ta* @this) {
		uoa((std.tg*)@this);
	}

	/// <summary>
	/// Copy-assigns a PblRelationship field by field: both strings, then the relationship vector at
	/// +56 through unt, and returns target.
	/// </summary>
	internal static unsafe pb2cs.PblRelationship* ump(pb2cs.PblRelationship* target, pb2cs.PblRelationship* source) {
		szg((std.et*)target, (std.et*)source, 0u, uint.MaxValue);
		szg((std.et*)((int)target + 28), (std.et*)((int)source + 28), 0u, uint.MaxValue);
		// unt compares the two vectors first, so copying an object onto itself leaves its vector
		// untouched.
		unt((std.te*)((int)target + 56), (std.te*)((int)source + 56));
		return target;
	}

	internal static unsafe void umq(std.tb* @this) {
		upr((std.tu*)@this);
	}

	/// <summary>
	/// Returns true only when both groups are non-null and tfc returns false for their strings at
	/// +396; the two global-variable flags are never read.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool umr(pb2cs.PblDependencyManager* @this, psc.ast.AstGroup* groupScope, [MarshalAs(UnmanagedType.U1)] bool isGlobalVarInAppGroup, psc.ast.AstGroup* referredGroupScope, [MarshalAs(UnmanagedType.U1)] bool referredGlobalVarInAppGroup) {
		if (groupScope != null && referredGroupScope != null) {
			int result;
			// With both groups non-null the answer depends only on tfc; a null on either side
			// returns false without calling tfc.
			if (!tfc((std.et*)((int)groupScope + 396), (std.et*)((int)referredGroupScope + 396))) {
				result = 1;
			} else {
				result = 0;
			}

			return result != 0;
		}

		return false;
	}

	internal static unsafe void umx(std.tc* @this) {
		uof((std.ti*)@this);
	}

	internal static unsafe void umy(std.td* @this) {
		uom((std.tl*)@this);
	}

	/// <summary>
	/// Forwards the string stored at +48 of the manager to une and returns its result.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool una(pb2cs.AssemblyDepManager* @this) {
		std.et* _RefUnit = (std.et*)((int)@this + 48);
		return une(@this, _RefUnit);
	}

	internal static unsafe void unf(std.gk* @this) {
		tfv((std.lh*)@this);
	}

	/// <summary>
	/// Empties the string stored at offset 0 of the writer in place, using the same reset as ued.
	/// </summary>
	internal static unsafe void unj(pb2cs.DependencyFileWriter* writer) {
		pb2cs.DependencyFileWriter* _Res = (pb2cs.DependencyFileWriter*)((int)writer + 20);
		// _Res points at the capacity word at +20, so a value of 8 or more means offset 0 holds a
		// heap pointer that must be freed.
		if (8u <= (uint)*(int*)_Res) {
			delete((void*)*(int*)writer);
		}

		*(int*)_Res = 7;
		*(int*)((int)writer + 16) = 0;
		*(short*)writer = 0;
	}

	/// <summary>
	/// Passes a count of 1 and the character to szh, which works on str.
	/// </summary>
	internal static unsafe std.et* syi(std.et* str, [MarshalAs(UnmanagedType.U2)] char _Ch) {
		return szh(str, 1u, _Ch);
	}

	/// <summary>
	/// Returns the first character of the string: the heap pointer when capacity is 8 or more,
	/// otherwise the inline buffer itself.
	/// </summary>
	internal static unsafe std.sn* unm(std.et* str, std.sn* result) {
		char* _Right = null;
		if (8u <= (uint)*(int*)((int)str + 20)) {
			_Right = (char*)*(int*)str;
		} else {
			_Right = (char*)str;
		}

		*(int*)result = (int)_Right;
		return result;
	}

	/// <summary>
	/// Returns one past the last character, which is begin plus twice the length at +16: an inline
	/// string of length 5 ends at str + 10.
	/// </summary>
	internal static unsafe std.sn* unn(std.et* str, std.sn* result) {
		char* _Right = null;
		if (8u <= (uint)*(int*)((int)str + 20)) {
			_Right = (char*)*(int*)str;
		} else {
			_Right = (char*)str;
		}

		*(int*)result = (int)(*(int*)((int)str + 16) * 2 + (int)_Right);
		return result;
	}

	internal static unsafe std.bi* uno(std.ez* _Left, std.bi* result) {
		*(int*)result = *(int*)_Left;
		return result;
	}

	internal static unsafe std.bi* unp(std.ez* _This, std.bi* result) {
		*(int*)result = *(int*)((int)_This + 4);
		return result;
	}

	/// <summary>
	/// Sets the begin, end and capacity-end pointers to zero, giving an empty vector that owns no
	/// buffer.
	/// </summary>
	internal static unsafe std.te* unr(std.te* vector) {
		*(int*)vector = 0;
		*(int*)((int)vector + 4) = 0;
		*(int*)((int)vector + 8) = 0;
		return vector;
	}

	/// <summary>
	/// Frees the vector's buffer when it has one and then zeroes all three pointers, so calling
	/// this twice does nothing more the second time.
	/// </summary>
	internal static unsafe void uns(std.te* vector) {
		// Calling aemq on the container before the delete happens only when a buffer is present.
		if (*(int*)vector != 0) {
			aemq((std._Container_base0*)vector);
			delete((void*)*(int*)vector);
		}

		*(int*)vector = 0;
		*(int*)((int)vector + 4) = 0;
		*(int*)((int)vector + 8) = 0;
	}

	/// <summary>
	/// Copy-assigns a vector of 24-byte TypeRelationship elements, reusing the existing buffer
	/// whenever the source fits in it.
	/// </summary>
	internal static unsafe std.te* unt(std.te* vector, std.te* _Right) {
		// Self-assignment returns without doing anything, because the buffer may otherwise be
		// freed before it is copied from.
		if (vector != _Right) {
			int _Srcbeg = 0;
			int _Srcend = 0;
			int _Newsize = 0;
			int _Oldsize = 0;
			int _Oldfirst = 0;
			aemq((std._Container_base0*)vector);
			_Srcend = *(int*)((int)_Right + 4);
			_Srcbeg = *(int*)_Right;
			// Element count comes from the byte span: a 72-byte span holds 3 elements.
			_Newsize = (_Srcend - _Srcbeg) / 24;
			// An empty source is handed to unx rather than copied.
			if (_Newsize == 0) {
				unx(vector);
			} else {
				_Oldfirst = *(int*)vector;
				_Oldsize = (*(int*)((int)vector + 4) - _Oldfirst) / 24;
				// If the source is no longer than the current contents, vdy overwrites the front
				// elements and the end becomes first + newsize × 24; for example, 2 over 4 sets
				// the end 48 bytes past first.
				if ((uint)_Newsize <= (uint)_Oldsize) {
					vdy((pb2cs.TypeRelationship*)_Srcbeg, (pb2cs.TypeRelationship*)_Srcend, (pb2cs.TypeRelationship*)_Oldfirst);
					*(int*)((int)vector + 4) = (*(int*)((int)_Right + 4) - *(int*)_Right) / 24 * 24 + *(int*)vector;
				} else if ((uint)_Newsize <= (uint)((*(int*)((int)vector + 8) - _Oldfirst) / 24)) {
					// When the source is longer than the contents but fits the capacity, the first
					// _Oldsize source elements are overwritten in place and vdz builds the rest
					// after the old end: with old size 2, capacity 4 and new size 3, one element
					// goes through vdz.
					pb2cs.TypeRelationship* _Tmid = (pb2cs.TypeRelationship*)(_Oldsize * 24 + _Srcbeg);
					vdy((pb2cs.TypeRelationship*)_Srcbeg, _Tmid, (pb2cs.TypeRelationship*)_Oldfirst);
					*(int*)((int)vector + 4) = (int)vdz(vector, _Tmid, (pb2cs.TypeRelationship*)(*(int*)((int)_Right + 4)), (pb2cs.TypeRelationship*)(*(int*)((int)vector + 4)));
				} else {
					// A source larger than the capacity frees the old buffer before allocating a
					// new one.
					if (_Oldfirst != 0) {
						delete((void*)_Oldfirst);
					}

					// uri receives the new element count, and the whole source is copied only when
					// uri returns true.
					uint _Newcount = (uint)((*(int*)((int)_Right + 4) - *(int*)_Right) / 24);
					if (uri(vector, _Newcount)) {
						*(int*)((int)vector + 4) = (int)vdz(vector, (pb2cs.TypeRelationship*)(*(int*)_Right), (pb2cs.TypeRelationship*)(*(int*)((int)_Right + 4)), (pb2cs.TypeRelationship*)(*(int*)vector));
					}
				}
			}
		}

		return vector;
	}

	/// <summary>
	/// unu and unv return iterators wrapping the begin and end pointers of the vector.
	/// </summary>
	internal static unsafe std.tf* unu(std.te* vector, std.tf* result) {
		*(int*)result = *(int*)vector;
		return result;
	}

	internal static unsafe std.tf* unv(std.te* vector, std.tf* result) {
		*(int*)result = *(int*)((int)vector + 4);
		return result;
	}

	/// <summary>
	/// uoc, uoh and uoo return an iterator holding the head pointer stored at +4 of the list; uot
	/// does the same for the tree node.
	/// </summary>
	internal static unsafe std.th* uoc(std.tg* list, std.th* result) {
		*(int*)result = *(int*)((int)list + 4);
		return result;
	}

	internal static unsafe std.tj* uoh(std.ti* list, std.tj* result) {
		*(int*)result = *(int*)((int)list + 4);
		return result;
	}

	internal static unsafe std.su* uoh(std.ti* list, std.su* result) {
		*(int*)result = *(int*)((int)list + 4);
		return result;
	}

	internal static unsafe std.tn* uoo(std.tl* list, std.tn* result) {
		*(int*)result = *(int*)((int)list + 4);
		return result;
	}

	internal static unsafe std.tn* uoo_unused_guard(std.tl* list, std.tn* result) {
		return uoo(list, result);
	}

	internal static unsafe std.tq* uot(std.tp* node, std.tq* result) {
		*(int*)result = *(int*)((int)node + 4);
		return result;
	}

	/// <summary>
	/// Returns the address 12 bytes into the node that the iterator points at; upe does the same.
	/// </summary>
	internal static unsafe std.tr* uov(std.tq* _Head) {
		return (std.tr*)(*(int*)_Head + 12);
	}

	/// <summary>
	/// Advances the iterator in place through uwy and returns it, so it acts as a prefix increment;
	/// upf does the same through uth.
	/// </summary>
	internal static unsafe std.tq* uow(std.tq* @this) {
		uwy((std.vc*)@this);
		return @this;
	}

	/// <summary>
	/// Two iterators are equal when their first words match.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool uox(std.sr* _Left, std.sr* _Right) {
		return (byte)(*(int*)_Left == *(int*)_Right ? 1 : 0) != 0;
	}

	/// <summary>
	/// The exact negation of uox: true whenever the first words differ.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool uoy(std.sr* _Left, std.sr* _Right) {
		return (byte)((byte)(*(int*)_Left == *(int*)_Right ? 1 : 0) == 0 ? 1 : 0) != 0;
	}

	internal static unsafe std.sw* upd(std.ts* tree, std.sw* result) {
		*(int*)result = *(int*)((int)tree + 4);
		return result;
	}

	internal static unsafe pb2cs.TypeRelationship** upe(std.sw* _Head) {
		return (pb2cs.TypeRelationship**)(*(int*)_Head + 12);
	}

	/// <summary>
	/// Steps the tree iterator forward through uth and returns the same iterator.
	/// </summary>
	internal static unsafe std.sw* upf(std.sw* @this) {
		uth((std.vi*)@this);
		return @this;
	}
}
