internal partial class Module1 {
    /// <summary>
    /// Moves the element address stored in the first 32-bit word of `a` forward by one 288-byte
    /// element, in place, and returns `a` so calls can chain. For example, a stored value of 1000
    /// becomes 1288.
    /// </summary>
    internal static unsafe std.ajg* yuk(std.ajg* a) {
        *(int*)a = *(int*)a + 288;
        return a;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool yuv(std.ajg* a, std.ajg* _Right) {
        return (byte)(*(int*)a == *(int*)_Right ? 1 : 0) != 0;
    }
    /// <summary>
    /// Stores the element address as a 32-bit value in the first word of `a`. `_Pvector` is never
    /// read, so the iterator keeps no link back to its container.
    /// </summary>
    internal static unsafe std.aji* yuw(std.aji* a, pb2cs.ProxyClassMethodParameter* _Parg, std._Container_base0* _Pvector) {
        *(int*)a = (int)_Parg;
        return a;
    }
    internal static unsafe std.afb* yaz(std.afb* a) {
        *(int*)a = 0;
        return a;
    }
    /// <summary>
    /// Capacity in elements: the capacity-end word at +8 minus the begin word at +0, divided by the
    /// 288-byte element size. For example, begin 1000 and capacity end 3880 give 2880 / 288 = 10.
    /// </summary>
    internal static unsafe uint yuy(std.ajh* a) {
        return (uint)((*(int*)((nint)a + 8) - *(int*)a) / 288);
    }
    /// <summary>
    /// Element count: the end word at +4 minus the begin word, divided by 288. For example, begin
    /// 1000 and end 1576 give 2 elements.
    /// </summary>
    internal static unsafe uint yva(std.ajh* a) {
        return (uint)((*(int*)((nint)a + 4) - *(int*)a) / 288);
    }
    /// <summary>
    /// Returns the fixed element limit. `yvd` uses the same constant as its ceiling, and `yvi`
    /// returns it too.
    /// </summary>
    internal static unsafe uint yvb(std.ajh* a) {
        return 14913080u;
    }
    /// <summary>
    /// Runs `yte` on each 288-byte element from `_First` up to, but not including, `_Last`. `a` is
    /// not used, and an empty range does nothing. `_Last` must be reachable from `_First` in whole
    /// 288-byte steps, because the loop only stops on exact equality.
    /// </summary>
    internal static unsafe void yvc(std.ajh* a, pb2cs.ProxyClassMethodParameter* _First, pb2cs.ProxyClassMethodParameter* _Last) {
        pb2cs.ProxyClassMethodParameter* b = _First;
        if ((nint)_First != (nint)_Last) {
            do {
                yte(b);
                b = (pb2cs.ProxyClassMethodParameter*)((nint)b + 288);
            } while ((nint)b != (nint)_Last);
        }
    }
    /// <summary>
    /// Chooses a new capacity: the current capacity plus half of it, raised to `_Count` if that is
    /// larger. For example, capacity 10 gives 15, so a request for 11 returns 15 and a request for
    /// 20 returns 20. With capacity 0 the result is simply `_Count`.
    /// </summary>
    internal static unsafe uint yvd(std.ajh* a, uint _Count) {
        uint b;
        uint c = (uint)((*(int*)((nint)a + 8) - *(int*)a) / 288);
        uint d = c >> 1;
        // Comparing the limit minus the half against the current capacity avoids computing a sum
        // that could wrap. When the grown size would pass the limit, `b` becomes 0, so `_Count`
        // decides the result.
        if (14913080u - d < c) {
            b = 0u;
        } else {
            b = d + c;
        }
        uint e = b;
        if (b < _Count) {
            e = _Count;
        }
        return e;
    }
    /// <summary>
    /// Frees the element block. The count argument is ignored.
    /// </summary>
    internal static unsafe void yvf(std.ajj* a, pb2cs.ProxyClassMethodParameter* _Ptr, uint __unnamed001) {
        delete((void*)_Ptr);
    }
    internal static unsafe void yvg(std.ajg* a, std.ajg* b) {
    }
    internal static unsafe std.afv* ycq(std.afv* a) {
        *(int*)a = 0;
        return a;
    }
    /// <summary>
    /// Allocation is handed to `yvp` with the count and 0. The allocator object `a` is not read.
    /// </summary>
    internal static unsafe pb2cs.ProxyClassMethodParameter* yvh(std.ajj* a, uint _Count) {
        return yvp(_Count, 0);
    }
    internal static unsafe uint yvi(std.ajj* a) {
        return 14913080u;
    }
    internal static unsafe pb2cs.ProxyClassMethodParameter* yvj(pb2cs.ProxyClassMethodParameter* _Val) {
        return _Val;
    }
    /// <summary>
    /// Builds a copy of `*_Src` at `_Pdest` through `ytd`, skipping the copy when `_Pdest` is null.
    /// If `ytd` throws, `b` is still false, so the finally block calls the two-argument `delete` on
    /// the same address before the exception continues. `yvl`, `yvq`, `yvs`, `yvw`, `ywd` and
    /// `afcl` repeat this pattern.
    /// </summary>
    internal static unsafe void yvk(std.ajj* _Alval, pb2cs.ProxyClassMethodParameter* _Pdest, pb2cs.ProxyClassMethodParameter* _Src) {
        pb2cs.ProxyClassMethodParameter* a = _Pdest;
        bool b = false;
        try {
            if (_Pdest != null) {
                ytd(_Pdest, _Src);
            }
            b = true;
        } finally {
            if (!b) {
                delete((void*)a, (void*)_Pdest);
            }
        }
    }
    /// <summary>
    /// Same guarded copy as `yvk`. The only difference is that the address is first saved in the
    /// untyped local `b`.
    /// </summary>
    internal static unsafe void yvl(std.ajj* _Alval, pb2cs.ProxyClassMethodParameter* _Pdest, pb2cs.ProxyClassMethodParameter* _Src) {
        pb2cs.ProxyClassMethodParameter* a;
        void* b = (void*)_Pdest;
        a = _Pdest;
        bool c = false;
        try {
            if (_Pdest != null) {
                ytd(_Pdest, _Src);
            }
            c = true;
        } finally {
            if (!c) {
                delete((void*)a, b);
            }
        }
    }
    /// <summary>
    /// Forwards to the four-argument `yvm`. The tag value carries no data; it only selects that
    /// overload.
    /// </summary>
    internal static unsafe pb2cs.ProxyClassMethodParameter* yvm(pb2cs.ProxyClassMethodParameter* _First, pb2cs.ProxyClassMethodParameter* _Last, pb2cs.ProxyClassMethodParameter* _Dest) {
        std._Nonscalar_ptr_iterator_tag a, b;
        a = b;
        return yvm(_First, _Last, _Dest, a);
    }
    /// <summary>
    /// Copies or moves the range into `_Ptr` through `ywa`, passing the allocator embedded at
    /// offset 12 of the container. The returned pointer is whatever `ywa` returns.
    /// </summary>
    internal static unsafe pb2cs.ProxyClassMethodParameter* yvn(std.ajh* a, pb2cs.ProxyClassMethodParameter* _First, pb2cs.ProxyClassMethodParameter* _Last, pb2cs.ProxyClassMethodParameter* _Ptr) {
        std._Nonscalar_ptr_iterator_tag b, c;
        b = c;
        return ywa(_First, _Last, _Ptr, (std.ajj*)((nint)a + 12), 0, b);
    }
    /// <summary>
    /// Destroys each element of `[_First, _Last)` with `yte` in 288-byte steps. The allocator
    /// argument is never used.
    /// </summary>
    internal static unsafe void yvo(pb2cs.ProxyClassMethodParameter* _First, pb2cs.ProxyClassMethodParameter* _Last, std.ajj* _Al) {
        pb2cs.ProxyClassMethodParameter* a = _First;
        if ((nint)_First != (nint)_Last) {
            do {
                yte(a);
                a = (pb2cs.ProxyClassMethodParameter*)((nint)a + 288);
            } while ((nint)a != (nint)_Last);
        }
    }
    /// <summary>
    /// Same guarded `ytd` copy as `yvk`, taking the allocator first.
    /// </summary>
    internal static unsafe void yvq(std.ajj* a, pb2cs.ProxyClassMethodParameter* _Ptr, pb2cs.ProxyClassMethodParameter* _Val) {
        pb2cs.ProxyClassMethodParameter* b;
        void* c = (void*)_Ptr;
        b = _Ptr;
        bool d = false;
        try {
            if (_Ptr != null) {
                ytd(_Ptr, _Val);
            }
            d = true;
        } finally {
            if (!d) {
                delete((void*)b, c);
            }
        }
    }
    internal static unsafe pb2cs.ProxyClassMethodParameter* yvr(pb2cs.ProxyClassMethodParameter* _Arg) {
        return _Arg;
    }
    /// <summary>
    /// Same guarded `ytd` copy as `yvk`. On failure it passes `_Ptr` as both `delete` arguments.
    /// </summary>
    internal static unsafe void yvs(std.ajj* a, pb2cs.ProxyClassMethodParameter* _Ptr, pb2cs.ProxyClassMethodParameter* _Val) {
        pb2cs.ProxyClassMethodParameter* b = _Ptr;
        bool c = false;
        try {
            if (_Ptr != null) {
                ytd(_Ptr, _Val);
            }
            c = true;
        } finally {
            if (!c) {
                delete((void*)b, (void*)_Ptr);
            }
        }
    }
    internal static unsafe pb2cs.ProxyClassMethodParameter* yvt(pb2cs.ProxyClassMethodParameter* _Arg) {
        return _Arg;
    }
    /// <summary>
    /// Neither argument is read. The returned tag exists only to pick an overload.
    /// </summary>
    internal static unsafe std._Nonscalar_ptr_iterator_tag yvu(pb2cs.ProxyClassMethodParameter* a, pb2cs.ProxyClassMethodParameter* b) {
        std._Nonscalar_ptr_iterator_tag c;
        return c;
    }
    /// <summary>
    /// Assigns each source element to the matching destination element, field by field. The 28-byte
    /// strings sit at offsets 0, 28, 56, 88, 116, 148, 176, 204, 232 and 260 and are copied with
    /// `szg`. Single bytes at 84, 144 and 145 are copied directly. Returns the address one past the
    /// last element written, so copying two elements advances `_Dest` by 576.
    /// </summary>
    internal static unsafe pb2cs.ProxyClassMethodParameter* yvm(pb2cs.ProxyClassMethodParameter* _First, pb2cs.ProxyClassMethodParameter* _Last, pb2cs.ProxyClassMethodParameter* _Dest, std._Nonscalar_ptr_iterator_tag __unnamed003) {
        if ((nint)_First != (nint)_Last) {
            // `a` runs 56 bytes ahead of the current source element, so source fields are
            // addressed relative to it. The loop test subtracts 56 again to compare the element
            // start with `_Last`.
            pb2cs.ProxyClassMethodParameter* a = (pb2cs.ProxyClassMethodParameter*)((nint)_First + 56);
            do {
                szg((std.et*)_Dest, (std.et*)((nint)a - 56), 0u, uint.MaxValue);
                szg((std.et*)((nint)_Dest + 28), (std.et*)((nint)a - 28), 0u, uint.MaxValue);
                szg((std.et*)((nint)_Dest + 56), (std.et*)a, 0u, uint.MaxValue);
                *(byte*)((nint)_Dest + 84) = *(byte*)((nint)a + 28);
                szg((std.et*)((nint)_Dest + 88), (std.et*)((nint)a + 32), 0u, uint.MaxValue);
                szg((std.et*)((nint)_Dest + 116), (std.et*)((nint)a + 60), 0u, uint.MaxValue);
                *(byte*)((nint)_Dest + 144) = *(byte*)((nint)a + 88);
                *(byte*)((nint)_Dest + 145) = *(byte*)((nint)a + 89);
                szg((std.et*)((nint)_Dest + 148), (std.et*)((nint)a + 92), 0u, uint.MaxValue);
                szg((std.et*)((nint)_Dest + 176), (std.et*)((nint)a + 120), 0u, uint.MaxValue);
                szg((std.et*)((nint)_Dest + 204), (std.et*)((nint)a + 148), 0u, uint.MaxValue);
                szg((std.et*)((nint)_Dest + 232), (std.et*)((nint)a + 176), 0u, uint.MaxValue);
                szg((std.et*)((nint)_Dest + 260), (std.et*)((nint)a + 204), 0u, uint.MaxValue);
                _Dest = (pb2cs.ProxyClassMethodParameter*)((nint)_Dest + 288);
                a = (pb2cs.ProxyClassMethodParameter*)((nint)a + 288);
            } while ((nint)a - 56 != (nint)_Last);
        }
        return _Dest;
    }
    /// <summary>
    /// Forwards the range and the caller's allocator to `ywa`, with a tag that only selects the
    /// overload.
    /// </summary>
    internal static unsafe pb2cs.ProxyClassMethodParameter* yvv(pb2cs.ProxyClassMethodParameter* _First, pb2cs.ProxyClassMethodParameter* _Last, pb2cs.ProxyClassMethodParameter* _Dest, std.ajj* _Al) {
        std._Nonscalar_ptr_iterator_tag a, b;
        a = b;
        return ywa(_First, _Last, _Dest, _Al, 0, a);
    }
    /// <summary>
    /// Same destroy loop as the three-argument `yvo`, but it advances `_First` itself instead of a
    /// copy.
    /// </summary>
    internal static unsafe void yvo(pb2cs.ProxyClassMethodParameter* _First, pb2cs.ProxyClassMethodParameter* _Last, std.ajj* _Al, std._Nonscalar_ptr_iterator_tag __unnamed003) {
        if ((nint)_First != (nint)_Last) {
            do {
                yte(_First);
                _First = (pb2cs.ProxyClassMethodParameter*)((nint)_First + 288);
            } while ((nint)_First != (nint)_Last);
        }
    }
    /// <summary>
    /// Same guarded `ytd` copy as `yvk`, with no allocator argument.
    /// </summary>
    internal static unsafe void yvw(pb2cs.ProxyClassMethodParameter* _Ptr, pb2cs.ProxyClassMethodParameter* _Val) {
        pb2cs.ProxyClassMethodParameter* a;
        void* b = (void*)_Ptr;
        a = _Ptr;
        bool c = false;
        try {
            if (_Ptr != null) {
                ytd(_Ptr, _Val);
            }
            c = true;
        } finally {
            if (!c) {
                delete((void*)a, b);
            }
        }
    }
    /// <summary>
    /// Copy-assigns `*b` into `*a` using the same field map as the range copy in `yvm`. It returns
    /// `a` so assignments can chain. When `a` and `b` are the same address, each `szg` call
    /// receives one string as both source and target.
    /// </summary>
    internal static unsafe pb2cs.ProxyClassMethodParameter* yvx(pb2cs.ProxyClassMethodParameter* a, pb2cs.ProxyClassMethodParameter* b) {
        szg((std.et*)a, (std.et*)b, 0u, uint.MaxValue);
        szg((std.et*)((nint)a + 28), (std.et*)((nint)b + 28), 0u, uint.MaxValue);
        szg((std.et*)((nint)a + 56), (std.et*)((nint)b + 56), 0u, uint.MaxValue);
        *(byte*)((nint)a + 84) = *(byte*)((nint)b + 84);
        szg((std.et*)((nint)a + 88), (std.et*)((nint)b + 88), 0u, uint.MaxValue);
        szg((std.et*)((nint)a + 116), (std.et*)((nint)b + 116), 0u, uint.MaxValue);
        *(byte*)((nint)a + 144) = *(byte*)((nint)b + 144);
        *(byte*)((nint)a + 145) = *(byte*)((nint)b + 145);
        szg((std.et*)((nint)a + 148), (std.et*)((nint)b + 148), 0u, uint.MaxValue);
        szg((std.et*)((nint)a + 176), (std.et*)((nint)b + 176), 0u, uint.MaxValue);
        szg((std.et*)((nint)a + 204), (std.et*)((nint)b + 204), 0u, uint.MaxValue);
        szg((std.et*)((nint)a + 232), (std.et*)((nint)b + 232), 0u, uint.MaxValue);
        szg((std.et*)((nint)a + 260), (std.et*)((nint)b + 260), 0u, uint.MaxValue);
        return a;
    }
    internal static unsafe pb2cs.ProxyClassMethodParameter* yvy(pb2cs.ProxyClassMethodParameter* _Arg) {
        return _Arg;
    }
    /// <summary>
    /// Always returns null; its argument is not read.
    /// </summary>
    internal static unsafe pb2cs.ProxyClassMethodParameter* yvz(pb2cs.ProxyClassMethodParameter* a) {
        return null;
    }
    /// <summary>
    /// Destroys one element in place with `yte`. The memory is not freed.
    /// </summary>
    internal static unsafe void ywb(std.ajj* _Alval, pb2cs.ProxyClassMethodParameter* _Pdest) {
        yte(_Pdest);
    }
    internal static unsafe void ywc(std.ajj* a, pb2cs.ProxyClassMethodParameter* _Ptr) {
        yte(_Ptr);
    }
    /// <summary>
    /// Same guarded `ytd` copy as `yvk`.
    /// </summary>
    internal static unsafe void ywd(std.ajj* _Alval, pb2cs.ProxyClassMethodParameter* _Pdest, pb2cs.ProxyClassMethodParameter* _Src) {
        pb2cs.ProxyClassMethodParameter* a = _Pdest;
        bool b = false;
        try {
            if (_Pdest != null) {
                ytd(_Pdest, _Src);
            }
            b = true;
        } finally {
            if (!b) {
                delete((void*)a, (void*)_Pdest);
            }
        }
    }
    internal static unsafe void ywe(pb2cs.ProxyClassMethodParameter* _Ptr) {
        yte(_Ptr);
    }
    /// <summary>
    /// Destroys the element, then frees it only when bit 0 of `b` is set. The same address is
    /// returned either way, so a caller that passed an odd `b` must not use the result as an
    /// object.
    /// </summary>
    internal static unsafe void* ywf(pb2cs.ProxyClassMethodParameter* a, uint b) {
        yte(a);
        if ((b & 1u) != 0u) {
            delete((void*)a);
        }
        return (void*)a;
    }
    /// <summary>
    /// Same guarded `ytd` copy as `yvk`.
    /// </summary>
    internal static unsafe void afcl(std.ajj* a, pb2cs.ProxyClassMethodParameter* _Ptr, pb2cs.ProxyClassMethodParameter* _Val) {
        pb2cs.ProxyClassMethodParameter* b = _Ptr;
        bool c = false;
        try {
            if (_Ptr != null) {
                ytd(_Ptr, _Val);
            }
            c = true;
        } finally {
            if (!c) {
                delete((void*)b, (void*)_Ptr);
            }
        }
    }
    internal static unsafe pb2cs.ProxyClassMethodParameter* ywg(pb2cs.ProxyClassMethodParameter* _Arg) {
        return _Arg;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool ywh(psc.ast.AstClassDecl* a) {
        return *(byte*)((nint)a + 609) != 0;
    }
    /// <summary>
    /// Returns the address of the string embedded at offset 176, not a copy. It stays valid only as
    /// long as the prototype does.
    /// </summary>
    internal static unsafe std.et* ywi(psc.ast.AstPrototype* a) {
        return (std.et*)((nint)a + 176);
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool ywj(psc.ast.AstPrototype* a) {
        return (byte)(*(byte*)((nint)a + 452) & 4) >> 2 != 0;
    }
    /// <summary>
    /// Passes the same address to `xdn` as a `DotNetEmitter` pointer, with no offset adjustment.
    /// </summary>
    internal static unsafe void yxx(pb2cs.EntryPointEmitter* a) {
        xdn((pb2cs.DotNetEmitter*)a);
    }
    /// <summary>
    /// Reads the 32-bit value stored at offset 800 of the emitter.
    /// </summary>
    internal static unsafe int yye(pb2cs.EntryPointEmitter* a) {
        return *(int*)((nint)a + 800);
    }
    /// <summary>
    /// Returns `b` unchanged; `a` is not read.
    /// </summary>
    internal static unsafe std.jn* yyg(std.ho* a, std.jn* b) {
        return b;
    }
    internal static unsafe std.fa* yyh(std.fa* _Arg) {
        return _Arg;
    }
    internal static unsafe std.ho* yyi(std.ho* _Arg) {
        return _Arg;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool yyj(std.jn* _Left, std.jn* _Right) {
        return false;
    }
    /// <summary>
    /// Swaps the two 32-bit node addresses through a temporary.
    /// </summary>
    internal static unsafe void yyk(std.kd._Node** _Left, std.kd._Node** _Right) {
        std.kd._Node* a = (std.kd._Node*)(nint)(*(int*)_Left);
        *(int*)_Left = *(int*)_Right;
        *(int*)_Right = (int)a;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool yyl(std.jn* a, std.jn* b) {
        return true;
    }
    internal static unsafe std.kd._Node** yym(std.kd._Node** _Arg) {
        return _Arg;
    }
    /// <summary>
    /// Looks up `name` with `aett` in the symbol table embedded at offset 36 of the scope and
    /// returns the enum declaration it yields.
    /// </summary>
    internal static unsafe psc.ast.AstEnumDecl* yyn(psc.ast.AstScope* a, std.et* name) {
        return aett((psc.PSSymbolTable*)((nint)a + 36), name);
    }
    internal static unsafe psc.ast.AstGroup* yyo(psc.ast.AstGroup* a) {
        // Reads the group pointer stored at offset 452.
        return (psc.ast.AstGroup*)(*(sbyte**)((nint)a + 452));
    }
    internal static unsafe uint yyp(psc.ast.AstEnumDecl* a) {
        // Counts 64-byte entries between the begin word at offset 616 and the end word at 620. The
        // subtraction binds before the shift, so it equals dividing by 64. For example, 1000 and
        // 1192 give 3.
        return (uint)(*(int*)((nint)a + 616 + 4) - *(int*)((nint)a + 616) >> 6);
    }
    internal static unsafe void yzf(pb2cs.EnumEmitter* a) {
    }
    internal static unsafe uint yzg(std.gu* a) {
        // Same 64-byte entry count, using the begin and end words at +0 and +4.
        return (uint)(*(int*)((nint)a + 4) - *(int*)a >> 6);
    }
    internal static unsafe pb2cs.ErrorReporter* yzq([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool executable) {
        pb2cs.ErrorReporter* a;
        void* b = @new(100);
        bool c = false;
        try {
            if (b != null) {
                a = yzm((pb2cs.ErrorReporter*)b, executable);
            } else {
                a = (pb2cs.ErrorReporter*)((void*)0);
            }
            c = true;
        } finally {
            if (!c) {
                delete((void*)b);
            }
        }
        fki = a;
        return a;
    }
    internal static unsafe pb2cs.ErrorReporter* yzr() {
        return fki;
    }
    internal static unsafe void yzu(pb2cs.ErrorReporter* a, std.et* suppCSWarning) {
        // Passes the warning text to `tiu` together with the member embedded at offset 84.
        tiu((std.ez*)((nint)a + 84), suppCSWarning);
    }
    internal static unsafe std.et* yzy(pb2cs.ErrorReporter* a) {
        // Returns the address of the string stored at offset 36, not a copy.
        return (std.et*)((nint)a + 36);
    }
    internal static unsafe psc.ErrorLocation* zad(psc.ErrorLocation* a, psc.ErrorLocation* b) {
        // Copy-assigns an error location field by field: six strings at 28-byte steps from 0 to
        // 140, a byte at 168, and three 32-bit values at 172, 176 and 180. Returns `a`.
        szg((std.et*)a, (std.et*)b, 0u, uint.MaxValue);
        szg((std.et*)((nint)a + 28), (std.et*)((nint)b + 28), 0u, uint.MaxValue);
        szg((std.et*)((nint)a + 56), (std.et*)((nint)b + 56), 0u, uint.MaxValue);
        szg((std.et*)((nint)a + 84), (std.et*)((nint)b + 84), 0u, uint.MaxValue);
        szg((std.et*)((nint)a + 112), (std.et*)((nint)b + 112), 0u, uint.MaxValue);
        szg((std.et*)((nint)a + 140), (std.et*)((nint)b + 140), 0u, uint.MaxValue);
        *(byte*)((nint)a + 168) = *(byte*)((nint)b + 168);
        *(int*)((nint)a + 172) = *(int*)((nint)b + 172);
        *(int*)((nint)a + 176) = *(int*)((nint)b + 176);
        *(int*)((nint)a + 180) = *(int*)((nint)b + 180);
        return a;
    }
    internal static unsafe int zag(pb2cs.ErrorReporter* a) {
        // Number of 216-byte entries in the list whose begin and end words sit at offsets 4 and 8.
        // For example, a difference of 432 gives 2.
        return (*(int*)((nint)a + 4 + 4) - *(int*)((nint)a + 4)) / 216;
    }
    internal static unsafe int zah(pb2cs.ErrorReporter* a) {
        // Same count for the second list, whose begin and end words sit at offsets 20 and 24.
        return (*(int*)((nint)a + 20 + 4) - *(int*)((nint)a + 20)) / 216;
    }
    /// <summary>
    /// Sets the begin, end and capacity-end words to zero, leaving an empty container with no
    /// storage.
    /// </summary>
    internal static unsafe std.aaf* zam(std.aaf* a) {
        *(int*)a = 0;
        *(int*)((nint)a + 4) = 0;
        *(int*)((nint)a + 8) = 0;
        return a;
    }
    internal static unsafe void zan(std.aaf* a) {
        // Only a non-null begin word means storage exists. In that case `aemq` runs first, then
        // `zbw` destroys each message using the allocator at offset 12, then the block is freed.
        // All three words are zeroed either way, so a second call finds begin 0 and only zeroes
        // again.
        if (*(int*)a != 0) {
            aemq((std._Container_base0*)a);
            std._Nonscalar_ptr_iterator_tag b, c;
            b = c;
            zbw((pb2cs.ErrorReporter.ErrorMessage*)(*(int*)a), (pb2cs.ErrorReporter.ErrorMessage*)(*(int*)((nint)a + 4)), (std.aag*)((nint)a + 12), b);
            delete((void*)(*(sbyte**)a));
        }
        *(int*)a = 0;
        *(int*)((nint)a + 4) = 0;
        *(int*)((nint)a + 8) = 0;
    }
    internal static unsafe std.akn* zao(std.aaf* a, std.akn* b) {
        *(int*)b = *(int*)a;
        return b;
    }
    internal static unsafe std.akn* zap(std.aaf* a, std.akn* b) {
        *(int*)b = *(int*)((nint)a + 4);
        return b;
    }
    internal static unsafe uint zaq(std.aaf* a) {
        // Element count: end minus begin, divided by the 216-byte message size.
        return (uint)((*(int*)((nint)a + 4) - *(int*)a) / 216);
    }
    internal static unsafe void zar(std.aaf* a, pb2cs.ErrorReporter.ErrorMessage* _Val) {
        void* b;
        pb2cs.ErrorReporter.ErrorMessage* c;
        // `d` holds the end word read before any growth, so comparing it with the capacity word at
        // +8 detects a full buffer.
        uint d = (uint)(*(int*)((nint)a + 4));
        int e;
        // `_Val` counts as inside the vector only when begin <= `_Val` < end, using unsigned
        // comparison. In that case the value must be re-addressed after a possible `zay` call.
        if (!((nuint)(nint)_Val >= d) && !((uint)(*(int*)a) > (nuint)(nint)_Val)) {
            e = 1;
        } else {
            e = 0;
        }
        pb2cs.ErrorReporter.ErrorMessage* f;
        if ((byte)e != 0) {
            // The index is taken before `zay` runs. For example, begin 5000 and `_Val` 5432 give n
            // = 2; if the begin word becomes 9000 afterwards, `m` is rebuilt as 9432.
            nint n = ((nint)_Val - *(int*)a) / 216;
            if ((int)d == *(int*)((nint)a + 8)) {
                zay(a, 1u);
            }
            pb2cs.ErrorReporter.ErrorMessage* i;
            pb2cs.ErrorReporter.ErrorMessage* m = (pb2cs.ErrorReporter.ErrorMessage*)(n * 216 + *(int*)a);
            c = (pb2cs.ErrorReporter.ErrorMessage*)(*(int*)((nint)a + 4));
            i = c;
            bool o = false;
            // Constructs the copy at the current end word with `zab`. If it throws, the placement
            // `delete` runs and the end word is not advanced, so the size stays unchanged.
            try {
                if (c != null) {
                    zab(c, m);
                }
                o = true;
            } finally {
                if (!o) {
                    delete((void*)i, (void*)c);
                }
            }
            *(int*)((nint)a + 4) = *(int*)((nint)a + 4) + 216;
        } else {
            // `_Val` lies outside the vector, so it is copied directly after any `zay` call,
            // without re-addressing.
            if ((int)d == *(int*)((nint)a + 8)) {
                zay(a, 1u);
            }
            b = (void*)(*(int*)((nint)a + 4));
            f = (pb2cs.ErrorReporter.ErrorMessage*)b;
            bool p = false;
            try {
                if (b != null) {
                    zab((pb2cs.ErrorReporter.ErrorMessage*)b, _Val);
                }
                p = true;
            } finally {
                if (!p) {
                    delete((void*)f, b);
                }
            }
            *(int*)((nint)a + 4) = *(int*)((nint)a + 4) + 216;
        }
    }
    internal static unsafe std.bi* uut(std.bi* a) {
        *(int*)a = 0;
        return a;
    }
    internal static unsafe pb2cs.ErrorReporter.ErrorMessage* zat(std.akm* a) {
        return (pb2cs.ErrorReporter.ErrorMessage*)(*(int*)a);
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool zav(std.akm* a, std.akm* _Right) {
        // Not-equal: true exactly when the two stored message addresses differ.
        return (byte)((byte)(*(int*)a == *(int*)_Right ? 1 : 0) == 0 ? 1 : 0) != 0;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool zax(std.aaf* a, pb2cs.ErrorReporter.ErrorMessage* _Ptr) {
        int b;
        if (!((nuint)(nint)_Ptr >= (uint)(*(int*)((nint)a + 4))) && !((uint)(*(int*)a) > (nuint)(nint)_Ptr)) {
            b = 1;
        } else {
            b = 0;
        }
        return (byte)b != 0;
    }
    internal static unsafe void zaz(std.aaf* a) {
        // Same teardown as `zan`: run `aemq`, destroy every message with `zbw`, free the block,
        // then zero all three words.
        if (*(int*)a != 0) {
            aemq((std._Container_base0*)a);
            std._Nonscalar_ptr_iterator_tag b, c;
            b = c;
            zbw((pb2cs.ErrorReporter.ErrorMessage*)(*(int*)a), (pb2cs.ErrorReporter.ErrorMessage*)(*(int*)((nint)a + 4)), (std.aag*)((nint)a + 12), b);
            delete((void*)(*(sbyte**)a));
        }
        *(int*)a = 0;
        *(int*)((nint)a + 4) = 0;
        *(int*)((nint)a + 8) = 0;
    }
    internal static unsafe void zba(std.aaf* a, pb2cs.ErrorReporter.ErrorMessage* b, pb2cs.ErrorReporter.ErrorMessage* c) {
    }
    /// <summary>
    /// Starts the container empty, with all three words zero. `_Al` is not read.
    /// </summary>
    internal static unsafe std.aai* zbb(std.aai* a, std.aag* _Al) {
        *(int*)a = 0;
        *(int*)((nint)a + 4) = 0;
        *(int*)((nint)a + 8) = 0;
        return a;
    }
    internal static unsafe void zbc(std.aai* a) {
    }
    internal static unsafe std.aag* wvh(std.aag* a) {
        return a;
    }
    internal static unsafe std.bj* uyn(std.bj* a) {
        *(int*)a = 0;
        return a;
    }
    /// <summary>
    /// Stores the message address as the iterator value. `_Pvector` is ignored.
    /// </summary>
    internal static unsafe std.akn* zbd(std.akn* a, pb2cs.ErrorReporter.ErrorMessage* _Parg, std._Container_base0* _Pvector) {
        *(int*)a = (int)_Parg;
        return a;
    }
    internal static unsafe std.akm* zau(std.akm* a) {
        *(int*)a = *(int*)a + 216;
        return a;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool zbe(std.akm* a, std.akm* _Right) {
        return (byte)(*(int*)a == *(int*)_Right ? 1 : 0) != 0;
    }
    internal static unsafe uint zbg(std.aaf* a) {
        // Capacity in messages: capacity-end word minus begin word, divided by 216.
        return (uint)((*(int*)((nint)a + 8) - *(int*)a) / 216);
    }
    internal static unsafe uint zbi(std.aaf* a) {
        // Fixed message limit. `zbk` and `zbq` use the same constant.
        return 19884107u;
    }
    /// <summary>
    /// Destroys the range with `zbw`, using the allocator embedded at offset 12 of the container.
    /// </summary>
    internal static unsafe void zbj(std.aaf* a, pb2cs.ErrorReporter.ErrorMessage* _First, pb2cs.ErrorReporter.ErrorMessage* _Last) {
        std._Nonscalar_ptr_iterator_tag b, c;
        b = c;
        zbw(_First, _Last, (std.aag*)((nint)a + 12), b);
    }
    /// <summary>
    /// Same growth rule as `yvd`, but for 216-byte messages and their own limit. For example,
    /// capacity 4 gives 6, and a request for 7 returns 7.
    /// </summary>
    internal static unsafe uint zbk(std.aaf* a, uint _Count) {
        uint b;
        uint c = (uint)((*(int*)((nint)a + 8) - *(int*)a) / 216);
        uint d = c >> 1;
        if (19884107u - d < c) {
            b = 0u;
        } else {
            b = d + c;
        }
        uint e = b;
        if (b < _Count) {
            e = _Count;
        }
        return e;
    }
    /// <summary>
    /// Frees the message block. The count is ignored.
    /// </summary>
    internal static unsafe void zbm(std.aag* a, pb2cs.ErrorReporter.ErrorMessage* _Ptr, uint __unnamed001) {
        delete((void*)_Ptr);
    }
    internal static unsafe std.akm* zbn(std.akm* a, pb2cs.ErrorReporter.ErrorMessage* _Parg, std._Container_base0* _Pvector) {
        *(int*)a = (int)_Parg;
        return a;
    }
    internal static unsafe void zbo(std.akm* a, std.akm* b) {
    }
    /// <summary>
    /// Allocation is handed to `zbx` with the count and 0. The allocator argument is not read.
    /// </summary>
    internal static unsafe pb2cs.ErrorReporter.ErrorMessage* zbp(std.aag* a, uint _Count) {
        return zbx(_Count, 0);
    }
    internal static unsafe uint zbq(std.aag* a) {
        return 19884107u;
    }
    internal static unsafe pb2cs.ErrorReporter.ErrorMessage* zbr(pb2cs.ErrorReporter.ErrorMessage* _Val) {
        return _Val;
    }
    /// <summary>
    /// Builds a copy of `*_Src` at `_Pdest` with `zab`, skipping it when `_Pdest` is null. If `zab`
    /// throws, the two-argument `delete` runs on the same address and the exception continues.
    /// `zbt`, `zby` and `zca` follow the same pattern.
    /// </summary>
    internal static unsafe void zbs(std.aag* _Alval, pb2cs.ErrorReporter.ErrorMessage* _Pdest, pb2cs.ErrorReporter.ErrorMessage* _Src) {
        pb2cs.ErrorReporter.ErrorMessage* a = _Pdest;
        bool b = false;
        try {
            if (_Pdest != null) {
                zab(_Pdest, _Src);
            }
            b = true;
        } finally {
            if (!b) {
                delete((void*)a, (void*)_Pdest);
            }
        }
    }
    internal static unsafe void zbt(std.aag* _Alval, pb2cs.ErrorReporter.ErrorMessage* _Pdest, pb2cs.ErrorReporter.ErrorMessage* _Src) {
        pb2cs.ErrorReporter.ErrorMessage* a;
        void* b = (void*)_Pdest;
        a = _Pdest;
        bool c = false;
        try {
            if (_Pdest != null) {
                zab(_Pdest, _Src);
            }
            c = true;
        } finally {
            if (!c) {
                delete((void*)a, b);
            }
        }
    }
    /// <summary>
    /// Forwards to the four-argument `zbu` with a tag that only selects that overload.
    /// </summary>
    internal static unsafe pb2cs.ErrorReporter.ErrorMessage* zbu(pb2cs.ErrorReporter.ErrorMessage* _First, pb2cs.ErrorReporter.ErrorMessage* _Last, pb2cs.ErrorReporter.ErrorMessage* _Dest) {
        std._Nonscalar_ptr_iterator_tag a, b;
        a = b;
        return zbu(_First, _Last, _Dest, a);
    }
    /// <summary>
    /// Copies the range into `_Ptr` through `zci`, using the allocator at offset 12 of the
    /// container.
    /// </summary>
    internal static unsafe pb2cs.ErrorReporter.ErrorMessage* zbv(std.aaf* a, pb2cs.ErrorReporter.ErrorMessage* _First, pb2cs.ErrorReporter.ErrorMessage* _Last, pb2cs.ErrorReporter.ErrorMessage* _Ptr) {
        std._Nonscalar_ptr_iterator_tag b, c;
        b = c;
        return zci(_First, _Last, _Ptr, (std.aag*)((nint)a + 12), 0, b);
    }
    /// <summary>
    /// Forwards to the four-argument `zbw` overload with a data-free tag.
    /// </summary>
    internal static unsafe void zbw(pb2cs.ErrorReporter.ErrorMessage* _First, pb2cs.ErrorReporter.ErrorMessage* _Last, std.aag* _Al) {
        std._Nonscalar_ptr_iterator_tag a, b;
        a = b;
        zbw(_First, _Last, _Al, a);
    }
    /// <summary>
    /// Same guarded `zab` copy as `zbs`, taking the allocator first.
    /// </summary>
    internal static unsafe void zby(std.aag* a, pb2cs.ErrorReporter.ErrorMessage* _Ptr, pb2cs.ErrorReporter.ErrorMessage* _Val) {
        pb2cs.ErrorReporter.ErrorMessage* b;
        void* c = (void*)_Ptr;
        b = _Ptr;
        bool d = false;
        try {
            if (_Ptr != null) {
                zab(_Ptr, _Val);
            }
            d = true;
        } finally {
            if (!d) {
                delete((void*)b, c);
            }
        }
    }
    internal static unsafe pb2cs.ErrorReporter.ErrorMessage* zbz(pb2cs.ErrorReporter.ErrorMessage* _Arg) {
        return _Arg;
    }
    /// <summary>
    /// Same guarded `zab` copy as `zbs`, passing `_Ptr` as both `delete` arguments on failure.
    /// </summary>
    internal static unsafe void zca(std.aag* a, pb2cs.ErrorReporter.ErrorMessage* _Ptr, pb2cs.ErrorReporter.ErrorMessage* _Val) {
        pb2cs.ErrorReporter.ErrorMessage* b = _Ptr;
        bool c = false;
        try {
            if (_Ptr != null) {
                zab(_Ptr, _Val);
            }
            c = true;
        } finally {
            if (!c) {
                delete((void*)b, (void*)_Ptr);
            }
        }
    }
    internal static unsafe pb2cs.ErrorReporter.ErrorMessage* zcb(pb2cs.ErrorReporter.ErrorMessage* _Arg) {
        return _Arg;
    }
    /// <summary>
    /// Neither argument is read. The tag only selects an overload.
    /// </summary>
    internal static unsafe std._Nonscalar_ptr_iterator_tag zcc(pb2cs.ErrorReporter.ErrorMessage* a, pb2cs.ErrorReporter.ErrorMessage* b) {
        std._Nonscalar_ptr_iterator_tag c;
        return c;
    }
    /// <summary>
    /// Copy-assigns each 216-byte message in turn: the 32-bit value at 0, the string at 4, and the
    /// error location at 32 through `zad`. Returns the destination address one past the last
    /// message written.
    /// </summary>
    internal static unsafe pb2cs.ErrorReporter.ErrorMessage* zbu(pb2cs.ErrorReporter.ErrorMessage* _First, pb2cs.ErrorReporter.ErrorMessage* _Last, pb2cs.ErrorReporter.ErrorMessage* _Dest, std._Nonscalar_ptr_iterator_tag __unnamed003) {
        if ((nint)_First != (nint)_Last) {
            do {
                *(int*)_Dest = *(int*)_First;
                // The source offset 32 - 28 is 4, the same offset as the destination string.
                szg((std.et*)((nint)_Dest + 4), (std.et*)((nint)_First + 32 - 28), 0u, uint.MaxValue);
                zad((psc.ErrorLocation*)((nint)_Dest + 32), (psc.ErrorLocation*)((nint)_First + 32));
                _Dest = (pb2cs.ErrorReporter.ErrorMessage*)((nint)_Dest + 216);
                _First = (pb2cs.ErrorReporter.ErrorMessage*)((nint)_First + 216);
            } while ((nint)_First != (nint)_Last);
        }
        return _Dest;
    }
}
