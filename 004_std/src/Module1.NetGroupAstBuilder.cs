/*
 * Works directly on the memory of native-layout objects through fixed pointer offsets, and adds
 * reflection helpers that sort .NET types for AST building. The memory routines do several jobs:
 * they reset, release and copy inline-or-heap character buffers; set fields and single packed bits
 * on AST nodes; keep a Type alive behind a GCHandle stored as an int; and append to and grow a
 * three-pointer array of AST pointers. The reflection helpers detect PBArray types, find outermost
 * declaring types, check visibility through nesting, trim generic arity suffixes and separate a
 * type's own interfaces from its base type's. Every offset is specific to one layout, so a caller
 * must pass an object of exactly the named type.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Reflection;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Security;
using Sybase.EvmeLin;

internal partial class Module1
{
    [System.Runtime.CompilerServices.SpecialName]
    internal unsafe static pb2cs.PBDotNetImporterException* acxl(pb2cs.PBDotNetImporterException* self, pb2cs.PBDotNetImporterException* source)
    {
        *((int*)self + 5) = 7;
        *((int*)self + 4) = 0;
        *((char*)self + 0) = '\0';
        // Self is first put into the empty state (capacity slot 7, length 0, terminator at the
        // start), so szg copies into known field values rather than uninitialized memory; start 0
        // and the largest count request the whole of source.
        szg((std.et*)self, (std.et*)source, 0, uint.MaxValue);
        return self;
    }

    internal unsafe static void acyj(pb2cs.DotNetImporterException* self)
    {
        // The int at slot 5 is the capacity. A capacity of 8 or more means slot 0 holds a
        // separately allocated buffer, which must be deleted. At 7, the value written on reset,
        // the characters sit inline and nothing is freed; for example, capacity 15 deletes and
        // capacity 7 does not.
        pb2cs.DotNetImporterException* capacity = ((pb2cs.DotNetImporterException*)((int*)self + 5));
        if (8 <= ((uint*)capacity)[0])
        {
            delete(((int*)self)[0]);
        }
        *((int*)capacity + 0) = 7;
        *((int*)self + 4) = 0;
        *((char*)self + 0) = '\0';
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal unsafe static pb2cs.DotNetImporterException* acxk(pb2cs.DotNetImporterException* self, pb2cs.DotNetImporterException* source)
    {
        *((int*)self + 5) = 7;
        *((int*)self + 4) = 0;
        *((char*)self + 0) = '\0';
        szg((std.et*)self, (std.et*)source, 0, uint.MaxValue);
        return self;
    }

    internal unsafe static std.ez* acyp(pb2cs.DotNetImporter* self)
    {
        // Returns the address of an embedded member 4 ints into the object, not a copy, so writes
        // through it change the importer itself.
        return ((std.ez*)((int*)self + 4));
    }

    internal unsafe static std.ez* acyr(pb2cs.DotNetImporter* self)
    {
        // Same as acyp, but for the member 8 ints in.
        return ((std.ez*)((int*)self + 8));
    }

    internal unsafe static void acyu(psc.ast.GenericArgumentException* self)
    {
        // Same release-then-reset sequence as acyj: the buffer is deleted only when the capacity
        // is 8 or more, and the object is then left empty with capacity 7.
        psc.ast.GenericArgumentException* capacity = ((psc.ast.GenericArgumentException*)((int*)self + 5));
        if (8 <= ((uint*)capacity)[0])
        {
            delete(((int*)self)[0]);
        }
        *((int*)capacity + 0) = 7;
        *((int*)self + 4) = 0;
        *((char*)self + 0) = '\0';
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal unsafe static psc.ast.GenericArgumentException* acxh(psc.ast.GenericArgumentException* self, psc.ast.GenericArgumentException* source)
    {
        *((int*)self + 5) = 7;
        *((int*)self + 4) = 0;
        *((char*)self + 0) = '\0';
        // The empty state is set before the copy, as in acxl, so szg starts from a zero-length
        // destination.
        szg((std.et*)self, (std.et*)source, 0, uint.MaxValue);
        return self;
    }

    internal unsafe static int acyz(pb2cs.DotNetImporter* self, psc.PSType* desiredType)
    {
        // Returns 0 for every importer and desired type; the arguments are not read.
        return 0;
    }

    internal unsafe static void acza(pb2cs.DotNetImporter* self, psc.IPSCompiler* compiler)
    {
        *((int*)self + 137) = (int)compiler;
    }

    [SpecialName]
    internal unsafe static std.aff* xzh(std.aff* self, std.aff* _Right)
    {
        // Assignment forwards the whole copy to yam through the base layout and returns self so
        // calls can be chained.
        yam((std.afk*)self, (std.afk*)_Right);
        return self;
    }

    internal unsafe static std.aga* ydn(std.aga* self)
    {
        *((int*)self + 0) = 0;
        // Slot 0 holds the node pointer; zeroing it leaves an iterator that refers to no node.
        return (std.aga*)self;
    }

    internal unsafe static std.agb* aczc(std.aga* self)
    {
        // Reads the node pointer from slot 0 and returns the address 3 ints into that node, where
        // the stored value sits. Self must hold a non-null node, because nothing checks slot 0
        // first.
        return (std.agb*)((int*)((int*)self)[0] + 3);
    }

    internal unsafe static std.aga* acze(std.afk* self, std.aga* result, std.et* _Keyval)
    {
        ((int*)result)[0] = (aczj(self, ((std.et*)_Keyval)));
        return result;
    }

    internal unsafe static std.et* aczf(std.aft._Node* _Pnode)
    {
        // Gives the address of the key inside a node, 3 ints past the node start, the same offset
        // aczc uses for the value.
        return ((std.et*)((int*)_Pnode + 3));
    }

    internal unsafe static std.agb* aczg(std.aga* self)
    {
        return (std.agb*)((int*)((int*)self)[0] + 3);
    }

    internal unsafe static std.aga* aczd(std.aga* self)
    {
        // Steps the iterator in place through yev and returns the same iterator.
        yev((std.agh*)self);
        return self;
    }

    internal unsafe static std.afc* yep(std.afc* self)
    {
        *((int*)self + 0) = 0;
        return ((std.afc*)self);
    }

    internal unsafe static std.di* aczi(std.afk* self, std.di* result)
    {
        // Returns result untouched; nothing is written into it.
        return (std.di*)result;
    }

    internal unsafe static std.agb* aczk(std.afc* self)
    {
        return (std.agb*)((int*)((int*)self)[0] + 3);
    }

    internal unsafe static std.agh* yeu(std.agh* self)
    {
        *((int*)self + 0) = 0;
        return ((std.agh*)self);
    }

    internal unsafe static std.wo* aczo(std.ho* self, std.wo* result, std.gk* _Val)
    {
        // The value is first passed through adac, and vhn is then called with false as its last
        // argument, writing into result.
        vhn(self, result, adac((std.jq*)self, _Val), false);
        return result;
    }

    internal unsafe static std.aga* aczq(std.afk* self, std.aga* result, std.afc _Where, std.agb* _Val)
    {
        // The value is prepared by adae and then inserted at the hint position _Where by aczt,
        // which fills result.
        aczt(self, result, _Where, adae((std.afu*)self, _Val));
        return result;
    }

    internal unsafe static std.et* aczr(std.agb* _Val)
    {
        return ((std.et*)_Val);
    }

    internal unsafe static int* aczs(int* _Arg)
    {
        return _Arg;
    }

    internal unsafe static std.afc* aczv(std.afc* self)
    {
        aczy((std.agh*)self);
        return self;
    }

    internal unsafe static uint aczw(std.afk* self)
    {
        // Returns a fixed upper bound on element count, whatever the container holds.
        return (134217727u);
    }

    internal unsafe static std.aga* aczx(std.aga* self)
    {
        aczy((std.agh*)self);
        return self;
    }

    internal unsafe static uint adaa(std.afq* self)
    {
        return (134217727u);
    }

    internal unsafe static std.agb* adad(std.agb* _Arg)
    {
        return (_Arg);
    }

    internal unsafe static std.aga* adag(std.aga* _Arg)
    {
        return (_Arg);
    }

    internal unsafe static void adah(std.afq* _Alval, std.agb* _Pdest, std.agb* _Src)
    {
        // Forwards the construction of _Src at _Pdest to adak with the same allocator.
        adak(((std.afq*)_Alval), (_Pdest), (_Src));
    }

    internal unsafe static std.aga* adai(std.aga* _Arg)
    {
        return ((std.aga*)_Arg);
    }

    internal unsafe static psc.ast.AstGroup* adas(pb2cs.AstBuilder* self)
    {
        // Reads the group pointer kept in pointer slot 3 of the builder; it can be null if nothing
        // set it.
        return (((psc.ast.AstGroup**)self)[3]);
    }

    [DebuggerStepThrough]
    [SecuritySafeCritical]
    internal unsafe static baj* adat(baj* self)
    {
        // Allocates a normal GCHandle for null and stores the handle as an int in slot 0. Every
        // handle made here must later be freed by adau, or the handle table entry stays in use.
        IntPtr handle = (IntPtr)GCHandle.Alloc((object)null);
        ((int*)self)[0] = (int)handle.ToPointer();
        return self;
    }

    internal unsafe static baj* adat(baj* self, Type t)
    {
        // Same as the parameterless overload, but the handle keeps t reachable for the collector
        // until adau frees it.
        IntPtr handle = (IntPtr)GCHandle.Alloc((object)t);
        ((int*)self)[0] = (int)handle.ToPointer();
        return self;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal unsafe static void adau(baj* self)
    {
        // Rebuilds the GCHandle from the int in slot 0 and frees it, then zeroes the slot so the
        // freed handle value is not reused through this object.
        IntPtr handlePtr = new IntPtr(((int*)self)[0]);
        GCHandle handle = ((GCHandle)handlePtr);
        handle.Free();
        ((int*)self)[0] = (0);
    }

    [SecuritySafeCritical]
    internal unsafe static Type adav(baj* self)
    {
        IntPtr handlePtr = new IntPtr(((int*)self)[0]);
        GCHandle handle = ((GCHandle)handlePtr);
        // A null target returns null; a target that is not a Type would make the cast throw.
        return (Type)handle.Target;
    }

    internal unsafe static void adax(psc.ast.HasGenericParameters* self, std.et* typeParameterName)
    {
        // Copies the whole parameter name into the string member 8 ints into the object.
        szg(((std.et*)((int*)self + 8)), (typeParameterName), 0, uint.MaxValue);
    }

    internal unsafe static void aday(psc.ast.AstBase* self, psc.ast.AstBase* parent)
    {
        ((psc.ast.AstBase**)self)[3]= (parent);
    }

    internal unsafe static void adaz(psc.ast.AstGroup* self, std.et* nsName)
    {
        // Copies the namespace name into the string member 88 ints into the group.
        szg(((std.et*)((int*)self + 88)), (nsName), 0, uint.MaxValue);
    }

    internal unsafe static void adba(psc.ast.AstGroup* self, [MarshalAs(UnmanagedType.U1)] bool isLoadedFromAssembly)
    {
        ((bool*)((int*)self + 202))[0]= (isLoadedFromAssembly);
    }

    internal unsafe static void adbb(psc.ast.AstGroup* self, std.et* usingStr)
    {
        // The text is handed to tiu together with the container 95 ints into the group.
        tiu(((std.ez*)((int*)self + 95)), (usingStr));
    }

    internal unsafe static void adbc(psc.ast.AstGroup* self, std.et* fileName)
    {
        // Copies the file name into the string member 99 ints into the group.
        szg(((std.et*)((int*)self + 99)), (fileName), 0, uint.MaxValue);
    }

    /// <summary>
    /// Sets only bit 2 (mask 4) of byte 752 to b and keeps the other bits. With old byte 9 and b
    /// true, (4 ^ 9) &amp; 4 gives 4, and 4 ^ 9 gives 13; with b false, (0 ^ 9) &amp; 4 gives 0,
    /// and 0 ^ 9 leaves 9.
    /// </summary>
    internal unsafe static void adbd(psc.ast.AstGroup* self, [MarshalAs(UnmanagedType.U1)] bool b)
    {
        ((sbyte*)self)[752]= ((sbyte)((((char)((b ? 1 : 0) << 2) ^ ((byte*)self)[752]) & 4) ^ ((byte*)self)[752]));
    }

    internal unsafe static void adbe(psc.ast.HasModifiers* self, psc.ast.PSModifiers* mods)
    {
        // The modifiers are assumed to sit at the start of self, so self itself is passed as the
        // destination to aexc.
        aexc(((psc.ast.PSModifiers*)self), ((psc.ast.PSModifiers*)mods));
    }

    internal unsafe static void adbg(psc.ast.AstClassDecl* self, std.et* name)
    {
        // Copies the class name into the string member 123 ints into the declaration.
        szg(((std.et*)((int*)self + 123)), (name), 0, uint.MaxValue);
    }

    /// <summary>
    /// Same bit idiom as adbd, on bit 1 (mask 2) of byte 608.
    /// </summary>
    internal unsafe static void adbh(psc.ast.AstClassDecl* self, [MarshalAs(UnmanagedType.U1)] bool isAuto)
    {
        ((sbyte*)self)[608]= ((sbyte)((((char)((isAuto ? 1 : 0) << 1) ^ ((byte*)self)[608]) & 2) ^ ((byte*)self)[608]));
    }

    internal unsafe static void adbi(pb2cs.PBNetGroupAstBuilder* self)
    {
    }

    internal unsafe static void adbj(pb2cs.PBNetGroupAstBuilder* self, psc.ast.AstClassDecl* clsDecl, ConstructorInfo cstInfo, std.et* methodName)
    {
    }

    internal unsafe static void adbk(pb2cs.PBNetGroupAstBuilder* self, psc.ast.AstDelegateDecl* delDecl, MethodInfo m)
    {
    }

    internal unsafe static void adbl(psc.ast.ArrayBounds* self, [MarshalAs(UnmanagedType.U1)] bool isPBArray)
    {
        ((bool*)((int*)self + 4))[0]= (isPBArray);
    }

    internal unsafe static void adbn(psc.ast.AstVarDecl* self, std.et* typeArg)
    {
        szg(((std.et*)((int*)self + 101)), (typeArg), 0, uint.MaxValue);
    }

    internal unsafe static void adbp(psc.ast.AstVarDecl* self, [MarshalAs(UnmanagedType.U1)] bool s)
    {
        ((sbyte*)self)[460]= ((sbyte)((((char)((s ? 1 : 0) << 6) ^ ((byte*)self)[460]) & 64) ^ ((byte*)self)[460]));
    }

    internal unsafe static void adbq(psc.ast.AstPrototype* self, [MarshalAs(UnmanagedType.U1)] bool isStatic)
    {
        ((sbyte*)self)[452]= ((sbyte)((((char)((isStatic ? 1 : 0) << 3) ^ ((byte*)self)[452]) & 8) ^ ((byte*)self)[452]));
    }

    internal unsafe static int adbx(pb2cs.PBNetGroupAstBuilder* self, PBModifier m)
    {
        // Maps a modifier to a single flag bit: Private gives 16, Public 32, Protected 64, and
        // every other value 0.
        switch (m)
        {
            case PBModifier.Private: 
            return 16;
            case PBModifier.Public: 
            return 32;
        }
        if (m == PBModifier.Protected)
        {
            return 64;
        }
        return 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool adby(pb2cs.PBNetGroupAstBuilder* self, Type t)
    {
        Type elementType;
        // A by-ref parameter type such as ref X is unwrapped one level, so its element type is
        // what gets tested.
        if (t.IsByRef)
        {
            elementType = t.GetElementType();
        }
        else
        {
            elementType = t;
        }
        // True for PBArray itself or any subclass of it; any other type, including one unrelated
        // to PBArray, gives false.
        if (elementType != typeof(PBArray) && !(elementType.IsSubclassOf(typeof(PBArray))))
        {
            return false;
        }
        return true;
    }

    internal unsafe static Type adca(pb2cs.PBNetGroupAstBuilder* self, Type type)
    {
        // A null type returns null instead of throwing.
        if (type == null)
        {
            return (Type)null;
        }
        Type retType = type;
        // Climbs DeclaringType until it reaches the outermost enclosing type, so for A.B.C the
        // result is A. A type that is not nested comes back unchanged.
        if (type.DeclaringType != null)
        {
            do
            {
                retType = retType.DeclaringType;
            }
            while (retType.DeclaringType != null);
        }
        return retType;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool adcd(pb2cs.PBNetGroupAstBuilder* self, Type t)
    {
        // Climbs only while each level is nested public. The final IsPublic is false when the
        // climb stops at a nested non-public type, because IsPublic is false for every nested
        // type. So in Outer { private P { public Q } }, Q gives P and then false.
        if (t.IsNested && t.IsNestedPublic)
        {
            do
            {
                t = t.DeclaringType;
            }
            while (t.IsNested && t.IsNestedPublic);
        }
        return t.IsPublic;
    }

    internal unsafe static psc.ast.AstIdentifierExpr* adcf(pb2cs.PBNetGroupAstBuilder* self, Type t, [MarshalAs(UnmanagedType.U1)] bool genericConstraints)
    {
        psc.ast.AstIdentifierExpr* identifierExpr;
        // Raw storage of 360 bytes is taken first and constructed in place by aewq. If aewq
        // throws, the finally block deletes the storage, so a failed construction does not leak
        // it.
        psc.ast.AstIdentifierExpr* memory = (psc.ast.AstIdentifierExpr*)@new(360u);
        bool constructed = false;
        try
        {
            if (memory != null)
            {
                identifierExpr = (psc.ast.AstIdentifierExpr*)aewq(memory);
            }
            else
            {
                identifierExpr = null;
            }
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete((void*)memory);
            }
        }
        psc.ast.HasGenericParameters* genericParameters;
        if (identifierExpr != null)
        {
            // The generic-parameter part sits 11 ints into the identifier expression. When
            // allocation returned null, a null part is passed on instead.
            genericParameters = ((psc.ast.HasGenericParameters*)((int*)identifierExpr + 11));
        }
        else
        {
            genericParameters = (psc.ast.HasGenericParameters*)0;
        }
        // The other adcf overload fills the generic parameters from t. The new expression is then
        // returned, possibly null, and the caller takes ownership of it.
        adcf(self, genericParameters, t, genericConstraints);
        return identifierExpr;
    }

    internal unsafe static string adch(pb2cs.PBNetGroupAstBuilder* self, string typeName)
    {
        int index;
        // Cuts a generic arity suffix at the first backtick, so "List`1" becomes "List". A name
        // without one comes back unchanged, and a null name throws.
        index = typeName.IndexOf("`");
        if (index == -1)
        {
            return typeName;
        }
        return typeName.Substring(0, index);
    }

    internal unsafe static Type[] adci(pb2cs.PBNetGroupAstBuilder* self, Type t)
    {
        uint i;
        System.Collections.ArrayList retList;
        uint length;
        Type[] retArray;
        Type[] baseInterfaces;
        Type baseType;
        // With no base type, as for interfaces and object, every interface of t is returned.
        baseType = t.BaseType;
        if (baseType == null)
        {
            return t.GetInterfaces();
        }
        // When the base type implements nothing, nothing can be subtracted, so all of t's
        // interfaces are returned without building a list.
        baseInterfaces = baseType.GetInterfaces();
        length = (uint)(baseInterfaces.Length);
        if (length == 0)
        {
            return t.GetInterfaces();
        }
        // GetInterfaces on t also includes those inherited from the base, so each base interface
        // is removed. For example, t implementing IA over a base implementing IB gives [IA, IB]
        // minus [IB], which is [IA]. An interface t redeclares but the base also has is removed as
        // well.
        retList = new System.Collections.ArrayList(t.GetInterfaces());
        i = 0;
        Type baseIntfcType;
        if (0 < length)
        {
            do
            {
                baseIntfcType = baseInterfaces[(int)(i)];
                if (retList.Contains(baseIntfcType))
                {
                    retList.Remove(baseIntfcType);
                }
                i = i + 1;
            }
            while (i < length);
        }
        // The remaining list is copied into a fresh array, keeping the order GetInterfaces gave.
        retArray = new Type[retList.Count];
        retList.CopyTo(retArray);
        return retArray;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool adcl(pb2cs.PBNetGroupAstBuilder* self, MethodInfo mi)
    {
        bool inheritedFromBase;
        inheritedFromBase = false;
        // A dot in a method name appears in names such as explicit C# interface implementations,
        // for example "System.IDisposable.Dispose".
        if (mi.Name.IndexOf(".") != -1)
        {
            inheritedFromBase = true;
        }
        // Both conditions are required: a virtual method without a dot, or a dotted method that is
        // not virtual, gives false.
        if (mi.IsVirtual && inheritedFromBase)
        {
            return true;
        }
        return false;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool adcn(pb2cs.PBNetGroupAstBuilder* self, Type type, Type scopeType)
    {
        Type baseType;
        // True only when scopeType is a strict enclosing type of type. The check starts at type's
        // DeclaringType, so type == scopeType gives false, and a null argument gives false.
        if (type != null && scopeType != null)
        {
            baseType = type.DeclaringType;
            while (baseType != null)
            {
                if (baseType == scopeType)
                {
                    return true;
                }
                baseType = baseType.DeclaringType;
            }
            return false;
        }
        return false;
    }

    internal unsafe static void adct(std.gm* self, psc.ast.AstIdentifierExpr** _Val)
    {
        // Slot 0 is first, slot 1 is last, and slot 2 is the end of capacity. _Val is inside the
        // array when first <= _Val < last.
        int* vector = (int*)self;
        uint last = (uint)vector[1];
        bool isInside = !((uint)_Val >= last) && !((uint)vector[0] > (uint)_Val);
        if (isInside)
        {
            // The position is saved as an element offset before growing, because adda can move the
            // array. With first 1000 and _Val 1008 the offset is 2; if the array moves to 2000,
            // the element is read again from 2008.
            int offset = (int)(((uint)_Val - (uint)vector[0]) >> 2);
            // When last equals the end of capacity the array is full, so adda grows it by at least
            // one slot before the write.
            if ((int)last == vector[2])
            {
                adda(self, 1u);
            }
            psc.ast.AstIdentifierExpr** element = (psc.ast.AstIdentifierExpr**)(offset * 4 + vector[0]);
            psc.ast.AstIdentifierExpr** destination = (psc.ast.AstIdentifierExpr**)vector[1];
            bool copied = false;
            try
            {
                if (destination != null)
                {
                    *(int*)destination = *(int*)element;
                }
                copied = true;
            }
            finally
            {
                if (!copied)
                {
                    delete((void*)destination, (void*)destination);
                }
            }
            // Each element is a 4-byte pointer, so last moves forward by 4 bytes after every
            // append.
            vector[1] = vector[1] + 4;
        }
        else
        {
            // When _Val lies outside the array it cannot move during growth, so it is read
            // directly after adda.
            if ((int)last == vector[2])
            {
                adda(self, 1u);
            }
            void* destination = (void*)vector[1];
            bool copied = false;
            try
            {
                if (destination != null)
                {
                    *(int*)destination = *(int*)_Val;
                }
                copied = true;
            }
            finally
            {
                if (!copied)
                {
                    delete(destination, destination);
                }
            }
            vector[1] = vector[1] + 4;
        }
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal unsafe static baj* adcu(baj* self, Type t)
    {
        // Retargets a handle that already exists. Slot 0 must hold a handle from adat, because a
        // zero value is not a valid GCHandle.
        IntPtr handlePtr = new IntPtr(((int*)self)[0]);
        GCHandle handle = ((GCHandle)handlePtr);
        handle.Target = (t);
        return self;
    }

    [SecuritySafeCritical]
    internal unsafe static Type adcv(baj* self)
    {
        IntPtr handlePtr = new IntPtr(((int*)self)[0]);
        GCHandle handle = ((GCHandle)handlePtr);
        // Same as adav: null stays null, and a non-Type target would make the cast throw.
        return (Type)handle.Target;
    }

    internal unsafe static std.gz* adcw(std.gz* self, psc.ast.AstExpression* _Ptr)
    {
        ((psc.ast.AstExpression**)self)[0]= (_Ptr);
        return self;
    }

    internal unsafe static psc.ast.AstExpression* adcy(std.gz* self)
    {
        // Releases the pointer: it is returned and the slot is cleared, so the holder no longer
        // refers to it and the caller owns it.
        int released = ((int*)self)[0];
        ((int*)self)[0] = 0;
        return ((psc.ast.AstExpression*)released);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool adcz(std.gm* self, psc.ast.AstIdentifierExpr** _Ptr)
    {
        int isInside;
        // Same inside test that adct uses, in half-open form: first <= _Ptr < last.
        if (!((uint)_Ptr >= (uint)(((int*)self)[1])) && !((uint)(((int*)self)[0]) > (uint)_Ptr))
        {
            isInside = 1;
        }
        else
        {
            isInside = 0;
        }
        return isInside != 0;
    }

    internal unsafe static void addb(std.gm* self, psc.ast.AstIdentifierExpr** source, psc.ast.AstIdentifierExpr** dest)
    {
    }

    internal unsafe static void addc(boost.ew* self, boost.ew* other)
    {
        boost.detail.sp_counted_base* counter;
        // Swaps both the object pointer and the counter pointer, so each object stays paired with
        // its own count after the exchange.
        psc.ast.AstExpression* pointer = ((psc.ast.AstExpression**)self)[0];
        ((psc.ast.AstExpression**)self)[0] = ((psc.ast.AstExpression**)other)[0];
        ((psc.ast.AstExpression**)other)[0] = pointer;
        counter = ((boost.detail.sp_counted_base**)other)[1];
        ((boost.detail.sp_counted_base**)other)[1] = ((boost.detail.sp_counted_base**)self)[1];
        ((boost.detail.sp_counted_base**)self)[1] = counter;
    }

    internal unsafe static uint adde(std.gm* self)
    {
        // Capacity in elements is the bytes from first to the end of capacity divided by 4. For
        // example, first 1000 and end 1040 give 10.
        return (uint)((((int*)self)[2] - ((int*)self)[0]) >> 2);
    }

    internal unsafe static uint addf(std.gm* self)
    {
        // Returns a fixed upper bound on element count, whatever the array holds.
        return (1073741823u);
    }

    internal unsafe static uint addg(std.gm* self, uint _Count)
    {
        uint grown;
        // Growth adds half the current capacity, so 10 becomes 15. The result is at least _Count,
        // so a request for 20 gives 20.
        uint capacity = (uint)((((int*)self)[2] - ((int*)self)[0]) >> 2);
        uint half = (capacity >> 1);
        // If adding half would pass the fixed limit, grown becomes 0 and the requested _Count is
        // returned unchanged.
        if (1073741823u - half < capacity)
        {
            grown = 0;
        }
        else
        {
            grown = half + capacity;
        }
        return ((grown >= _Count) ? (grown) : (_Count));
    }

    internal unsafe static void addi(std.gm* self, psc.ast.AstIdentifierExpr** _First, psc.ast.AstIdentifierExpr** _Last)
    {
    }

    internal unsafe static void addj(std.kn* self, psc.ast.AstIdentifierExpr** _Ptr, uint __unnamed001)
    {
        // Frees the block; the element count is not used.
        delete((void*)_Ptr);
    }

    internal unsafe static psc.ast.AstIdentifierExpr** addk(std.kn* self, uint _Count)
    {
        // Allocation of _Count pointer slots is done entirely by addt.
        return addt(_Count, ((psc.ast.AstIdentifierExpr**)null));
    }

    internal unsafe static uint addl(std.kn* self)
    {
        return (1073741823u);
    }

    internal unsafe static psc.ast.AstIdentifierExpr** addn(psc.ast.AstIdentifierExpr** _Val)
    {
        return _Val;
    }

    internal unsafe static void addo(std.kn* _Alval, psc.ast.AstIdentifierExpr** _Pdest, psc.ast.AstIdentifierExpr** _Src)
    {
        // Copies one 4-byte pointer from _Src into _Pdest. When _Pdest is null, nothing is
        // written.
        psc.ast.AstIdentifierExpr** destination = _Pdest;
        bool copied = false;
        try
        {
            if (_Pdest != null)
            {
                *(int*)_Pdest = *(int*)_Src;
            }
            copied = true;
        }
        finally
        {
            if (!copied)
            {
                delete((void*)destination, (void*)_Pdest);
            }
        }
    }

    internal unsafe static void addp(std.kn* _Alval, psc.ast.AstIdentifierExpr** _Pdest, psc.ast.AstIdentifierExpr** _Src)
    {
        psc.ast.AstIdentifierExpr** destination;
        // Same single-slot pointer copy as addo.
        void* place = (void*)_Pdest;
        destination = _Pdest;
        bool copied = false;
        try
        {
            if (_Pdest != null)
            {
                *(int*)_Pdest = *(int*)_Src;
            }
            copied = true;
        }
        finally
        {
            if (!copied)
            {
                delete((void*)destination, place);
            }
        }
    }

    internal unsafe static void addq(psc.ast.AstExpression** _Left, psc.ast.AstExpression** _Right)
    {
        // Swaps the two pointers through a temporary; neither pointed-to object is touched.
        psc.ast.AstExpression* left = _Left[0];
        _Left[0] = _Right[0];
        _Right[0] = left;
    }

    internal unsafe static psc.ast.AstIdentifierExpr** addr(std.gm* self, psc.ast.AstIdentifierExpr** _First, psc.ast.AstIdentifierExpr** _Last, psc.ast.AstIdentifierExpr** _Ptr)
    {
        // Moves whole 4-byte elements. For 3 elements the byte count is 12, and the return is _Ptr
        // + 12, the end of the copied range. memmove keeps overlapping source and destination
        // correct.
        uint byteCount = (uint)((int)((((byte*)_Last) - ((byte*)_First)) >> 2) * 4);
        return (psc.ast.AstIdentifierExpr**)((byte*)memmove((void*)_Ptr, (void*)_First, byteCount) + (int)byteCount);
    }

    internal unsafe static void adds(psc.ast.AstIdentifierExpr** _First, psc.ast.AstIdentifierExpr** _Last, std.kn* _Al)
    {
    }

    internal unsafe static void addu(std.kn* self, psc.ast.AstIdentifierExpr** _Ptr, psc.ast.AstIdentifierExpr** _Val)
    {
        psc.ast.AstIdentifierExpr** destination;
        // Same single-slot pointer copy as addo, taking its value from _Val.
        void* place = (void*)_Ptr;
        destination = _Ptr;
        bool copied = false;
        try
        {
            if (_Ptr != null)
            {
                *(int*)_Ptr = *(int*)_Val;
            }
            copied = true;
        }
        finally
        {
            if (!copied)
            {
                delete((void*)destination, place);
            }
        }
    }

    internal unsafe static psc.ast.AstIdentifierExpr** addw(psc.ast.AstIdentifierExpr** _Arg)
    {
        return _Arg;
    }

    internal unsafe static void addx(std.kn* self, psc.ast.AstIdentifierExpr** _Ptr, psc.ast.AstIdentifierExpr** _Val)
    {
        // Same single-slot pointer copy as addo.
        psc.ast.AstIdentifierExpr** destination = _Ptr;
        bool copied = false;
        try
        {
            if (_Ptr != null)
            {
                *(int*)_Ptr = *(int*)_Val;
            }
            copied = true;
        }
        finally
        {
            if (!copied)
            {
                delete((void*)destination, (void*)_Ptr);
            }
        }
    }

    internal unsafe static psc.ast.AstIdentifierExpr** addy(psc.ast.AstIdentifierExpr** _Arg)
    {
        return _Arg;
    }

    internal unsafe static psc.ast.AstExpression** addz(psc.ast.AstExpression** _Arg)
    {
        return _Arg;
    }

    internal unsafe static psc.ast.AstIdentifierExpr** adea(psc.ast.AstIdentifierExpr** _First, psc.ast.AstIdentifierExpr** _Last, psc.ast.AstIdentifierExpr** _Dest, std.kn* _Al)
    {
        // Same move as addr: an element count times 4 bytes, returning the end of the destination
        // range.
        uint byteCount = (uint)((int)((((byte*)_Last) - ((byte*)_First)) >> 2) * 4);
        return (psc.ast.AstIdentifierExpr**)((byte*)memmove((void*)_Dest, (void*)_First, byteCount) + (int)byteCount);
    }

    internal unsafe static std._Scalar_ptr_iterator_tag adeb(psc.ast.AstIdentifierExpr** first, psc.ast.AstIdentifierExpr** last)
    {
        // The tag carries no data; its type only selects the tag-taking overloads such as adds and
        // adej.
        std._Scalar_ptr_iterator_tag category = default(std._Scalar_ptr_iterator_tag);
        return category;
    }

    internal unsafe static void adds(psc.ast.AstIdentifierExpr** _First, psc.ast.AstIdentifierExpr** _Last, std.kn* _Al, std._Scalar_ptr_iterator_tag __unnamed003)
    {
    }

    internal unsafe static void adec(psc.ast.AstIdentifierExpr** _Ptr, psc.ast.AstIdentifierExpr** _Val)
    {
        psc.ast.AstIdentifierExpr** destination;
        // Same single-slot pointer copy as addo, without an allocator argument.
        void* place = (void*)_Ptr;
        destination = _Ptr;
        bool copied = false;
        try
        {
            if (_Ptr != null)
            {
                *(int*)_Ptr = *(int*)_Val;
            }
            copied = true;
        }
        finally
        {
            if (!copied)
            {
                delete((void*)destination, place);
            }
        }
    }

    internal unsafe static boost.detail.sp_any_pointer* aded(boost.detail.sp_any_pointer* self, boost.ew* other)
    {
        // Returns self unchanged; other is not read.
        return (self);
    }

    internal unsafe static boost.detail.sp_any_pointer* adee(boost.detail.sp_any_pointer* self, psc.ast.AstExpression* pointer)
    {
        return (self);
    }

    internal static void adef()
    {
    }

    internal unsafe static void adeh(boost.ew* ppx, psc.ast.AstExpression* p)
    {
    }

    internal unsafe static psc.ast.AstIdentifierExpr** adei(psc.ast.AstIdentifierExpr** iterator)
    {
        // Returns null whatever iterator is passed in.
        return (psc.ast.AstIdentifierExpr**)0;
    }

    internal unsafe static psc.ast.AstIdentifierExpr** adej(psc.ast.AstIdentifierExpr** _First, psc.ast.AstIdentifierExpr** _Last, psc.ast.AstIdentifierExpr** _Dest, std.kn* __unnamed003, psc.ast.AstIdentifierExpr** __unnamed004, std._Scalar_ptr_iterator_tag __unnamed005)
    {
        // Same move as addr; the allocator, value and tag arguments do not affect it.
        uint byteCount = (uint)((int)((((byte*)_Last) - ((byte*)_First)) >> 2) * 4);
        return (psc.ast.AstIdentifierExpr**)((byte*)memmove((void*)_Dest, (void*)_First, byteCount) + (int)byteCount);
    }

    internal unsafe static void* adem(boost.detail.lj* self, type_info* typeInfo)
    {
        // Returns null for every type.
        return null;
    }

    internal unsafe static void* aden(boost.detail.lj* self)
    {
        return (void*)0;
    }

    internal unsafe static psc.PSType* ader(psc.ast.HasGenericParameters* self)
    {
        // The resolved type pointer is kept in pointer slot 51; it is null after adet.
        return ((psc.PSType**)self)[51];
    }

    internal unsafe static void adet(psc.ast.HasGenericParameters* self)
    {
        // Clears the container 68 ints into the object through vzg, then nulls the type pointer in
        // slot 51.
        vzg(((std.gq*)((int*)self + 68)));
        ((psc.PSType**)self)[51] = (psc.PSType*)0;
    }

    internal unsafe static std.et* adeu(psc.ast.HasGenericParameters* self)
    {
        // Returns the address of the string member 1 int into the object, not a copy.
        return ((std.et*)((int*)self + 1));
    }

    internal unsafe static void adev(psc.ast.AstDelegateDecl* self, [MarshalAs(UnmanagedType.U1)] bool isSurpressedWrapper)
    {
        ((bool*)((int*)self + 106))[0]= (isSurpressedWrapper);
    }

    internal unsafe static void adew(psc.ast.AstClassDecl* self, [MarshalAs(UnmanagedType.U1)] bool isSealed)
    {
        ((bool*)self)[613]= (isSealed);
    }

    internal unsafe static void adex(psc.ast.AstClassDecl* self, [MarshalAs(UnmanagedType.U1)] bool isStructure)
    {
        ((bool*)self)[614]= (isStructure);
    }

    internal unsafe static void adey(psc.ast.AstClassDecl* self, [MarshalAs(UnmanagedType.U1)] bool b)
    {
        ((bool*)self)[610]= (b);
    }

    internal unsafe static void adez(pb2cs.NetGroupAstBuilder* self, psc.ast.AstReferenceTypeDecl* typeDecl, MethodInfo methodInfo)
    {
    }

    internal unsafe static void adfb(psc.ast.AstVarDecl* self, [MarshalAs(UnmanagedType.U1)] bool isEvent)
    {
        ((sbyte*)self)[461]= ((sbyte)((((char)((isEvent ? 1 : 0) << 3) ^ ((byte*)self)[461]) & 8) ^ ((byte*)self)[461]));
    }

    internal unsafe static void adfc(psc.ast.AstPrototype* self, [MarshalAs(UnmanagedType.U1)] bool constructorFlag)
    {
        ((sbyte*)self)[453]= ((sbyte)((((char)((constructorFlag ? 1 : 0) << 2) ^ ((byte*)self)[453]) & 4) ^ ((byte*)self)[453]));
    }

    internal unsafe static void adfd(psc.ast.AstPrototype* self, psc.ast.AstIdentifierExpr* typeInfo)
    {
        ((psc.ast.AstIdentifierExpr**)self)[39]= (typeInfo);
    }

    internal unsafe static void adff(psc.ast.AstPrototype* self, [MarshalAs(UnmanagedType.U1)] bool isGenericMethod)
    {
        ((sbyte*)self)[452]= ((sbyte)((((char)((isGenericMethod ? 1 : 0) << 5) ^ ((byte*)self)[452]) & 32) ^ ((byte*)self)[452]));
    }

    internal unsafe static void adfg(psc.ast.AstPrototype* self, [MarshalAs(UnmanagedType.U1)] bool abstractFlag)
    {
        ((sbyte*)self)[452]= ((sbyte)((((byte*)self)[452] & 127) | (abstractFlag ? 1 : 0) << 7));
    }

    internal unsafe static void adfh(psc.ast.AstPrototype* self, [MarshalAs(UnmanagedType.U1)] bool virtualFlag)
    {
        ((sbyte*)self)[453]= ((sbyte)((((char)(virtualFlag ? 1 : 0) ^ ((byte*)self)[453]) & 1) ^ ((byte*)self)[453]));
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool adfi(pb2cs.NetGroupAstBuilder* self, Type t)
    {
        // Same visibility climb as adcd: public nesting is followed outward, and IsPublic on the
        // last reached type decides.
        if (t.IsNested && t.IsNestedPublic)
        {
            do
            {
                t = t.DeclaringType;
            }
            while (t.IsNested && t.IsNestedPublic);
        }
        return t.IsPublic;
    }

    internal unsafe static string adfp(pb2cs.NetGroupAstBuilder* self, string typeName)
    {
        int index;
        // Same trimming as adch: "Dictionary`2" becomes "Dictionary", and a name with no backtick
        // is unchanged.
        index = typeName.IndexOf("`");
        if (index == -1)
        {
            return typeName;
        }
        return typeName.Substring(0, index);
    }

}
