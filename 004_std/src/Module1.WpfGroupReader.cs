/*
 * Supports reading group metadata in a WPF build. Reflection helpers on NetGroupAstBuilder check
 * constructor and method parameters, find the interfaces a type adds beyond its base, and build an
 * identifier expression for a type. Most of the rest works on raw 32-bit memory. One layout keeps
 * a base pointer at offset 0, a used end at 4 and a storage end at 8, and holds either 4-byte
 * WPFPBLibrary pointers or 28-byte EmbeddedResItem entries. Appends re-find a source that lies
 * inside the buffer by its index after growth. Several reader operations are fixed stubs that
 * return 0, null or false.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

internal partial class Module1
{
	/// <summary>
	/// Returns false as soon as one constructor parameter's type is a nested class, otherwise true,
	/// so a constructor with no parameters yields true. Nested value types and nested interfaces do
	/// not count, because IsClass must also hold.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool adfs(pb2cs.NetGroupAstBuilder* self, System.Reflection.ConstructorInfo cstInfo)
	{
		System.Reflection.ParameterInfo[] array = cstInfo.GetParameters();
		uint count = (uint)array.Length;
		for (uint index = 0u; index < count; index++)
		{
			System.Type parameterType = array[(int)index].ParameterType;
			if (parameterType.IsClass && parameterType.IsNested)
			{
				return false;
			}
		}
		return true;
	}

	internal unsafe static System.Type[] adfw(pb2cs.NetGroupAstBuilder* self, System.Type t)
	{
		// Returns only the interfaces that t has and its base type does not. For example, if t has
		// IA, IB and IC and the base has IB, the result is IA and IC, in the order GetInterfaces
		// gave them.
		System.Type baseType = t.BaseType;
		if ((object)baseType == null)
		{
			// Types with no base type, such as interfaces and Object, get their full interface
			// list.
			return t.GetInterfaces();
		}
		System.Type[] interfaces = baseType.GetInterfaces();
		uint count = (uint)((System.Array)interfaces).Length;
		if (count == 0)
		{
			// If the base has no interfaces, nothing needs removing, so t's own list is returned
			// and no ArrayList is built.
			return t.GetInterfaces();
		}
		System.Collections.ArrayList arrayList = new System.Collections.ArrayList(t.GetInterfaces());
		for (uint index = 0u; index < count; index++)
		{
			if (arrayList.Contains(interfaces[(int)index]))
			{
				arrayList.Remove(interfaces[(int)index]);
			}
		}
		System.Type[] array = new System.Type[arrayList.Count];
		arrayList.CopyTo(array);
		return array;
	}

	/// <summary>
	/// Detects a params-style parameter: true only when a parameter is an array type and carries
	/// ParamArrayAttribute. An array parameter without the attribute, or an empty list, gives
	/// false.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool adgc(pb2cs.NetGroupAstBuilder* self, System.Reflection.ParameterInfo[] @params)
	{
		uint count = (uint)@params.Length;
		for (uint index = 0u; index < count; index++)
		{
			if (@params[(int)index].ParameterType.IsArray && @params[(int)index].GetCustomAttributes(typeof(ParamArrayAttribute), true).Length > 0)
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Builds a 360-byte identifier expression, initializes it with aewq, then has the
	/// four-argument adgn fill in the generic parameters of t.
	/// </summary>
	internal unsafe static psc.ast.AstIdentifierExpr* adgn(pb2cs.NetGroupAstBuilder* self, System.Type t, [MarshalAs(UnmanagedType.U1)] bool genericConstraints)
	{
		psc.ast.AstIdentifierExpr* ptr = null;
		psc.ast.AstIdentifierExpr* ptr2 = (psc.ast.AstIdentifierExpr*)@new(360u);
		bool flag = false;
		// The flag becomes true on both normal paths, so the finally releases the raw block only
		// when aewq throws, and the half-built object is not leaked.
		try
		{
			if (ptr2 == null)
			{
				ptr = null;
				flag = true;
			}
			else
			{
				ptr = aewq(ptr2);
				flag = true;
			}
		}
		finally
		{
			if (!flag)
			{
				delete(ptr2);
			}
		}
		psc.ast.AstIdentifierExpr* ptr3;
		if (ptr != null)
		{
			// The part viewed as HasGenericParameters starts 44 bytes into the expression. A null
			// expression maps to null and not to address 44, and the four-argument adgn is still
			// called with it.
			ptr3 = (psc.ast.AstIdentifierExpr*)((byte*)ptr + 44);
		}
		else
		{
			ptr3 = null;
		}
		Module1.adgn(self, (psc.ast.HasGenericParameters*)ptr3, t, genericConstraints);
		return ptr;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool adgr(std.hv* self)
	{
		// True when the 32-bit value at offset 4 of self is zero.
		sbyte b = (*(int*)((byte*)self + 4) == 0) ? ((sbyte)1) : ((sbyte)0);
		return b != 0;
	}

	/// <summary>
	/// Copies the first 32-bit word of self into result and hands back result. The overload below
	/// does the same for a different result type.
	/// </summary>
	internal unsafe static std.js* adgx(std.hv* self, std.js* result)
	{
		*(int*)result = *(int*)self;
		return result;
	}

	internal unsafe static std.dc* adgx(std.hv* self, std.dc* result)
	{
		*(int*)result = *(int*)self;
		return result;
	}

	/// <summary>
	/// Frees the pointer held in the first word of self. The word itself is left unchanged.
	/// </summary>
	internal unsafe static void adhc(std.jt* self)
	{
		Module1.delete((void*)(*(int*)self));
	}

	internal unsafe static std.bay* adhd(std.bay* self)
	{
		return self;
	}

	[SpecialName]
	internal unsafe static std.bay* adhd(std.bay* self, std.bay* other)
	{
		return self;
	}

	/// <summary>
	/// Gives the address 8 bytes past the node whose pointer is held in self's first word. adhr and
	/// adhw reach the same offset, from a std.dc and from a bare node.
	/// </summary>
	internal unsafe static psc.ast.ArrayBounds** adhe(std.js* self)
	{
		return (psc.ast.ArrayBounds**)(*(int*)self + 8);
	}

	/// <summary>
	/// Forwards every argument to adhv unchanged.
	/// </summary>
	internal unsafe static void adhh(std.hv* self, std.dc _Where, std.hv* _Right, std.dc _First, std.dc _Last, uint _Count)
	{
		Module1.adhv(self, _Where, _Right, _First, _Last, _Count);
	}

	/// <summary>
	/// The node's first two words, at offsets 0 and 4, are exposed as node-pointer slots by adhk
	/// and adhl.
	/// </summary>
	internal unsafe static std.kg._Node** adhk(std.kg._Node* _Pnode)
	{
		return (std.kg._Node**)_Pnode;
	}

	internal unsafe static std.kg._Node** adhl(std.kg._Node* _Pnode)
	{
		return (std.kg._Node**)((byte*)_Pnode + 4);
	}

	internal unsafe static std.kg* adhm(std.kg* self, std.bay* _Al)
	{
		return self;
	}

	internal unsafe static void adhn(std.kh* self, std.kg._Node* _Ptr, uint param1)
	{
		Module1.delete((void*)_Ptr);
	}

	/// <summary>
	/// Ignores self and takes its node storage from adij with a null hint.
	/// </summary>
	internal unsafe static std.kg._Node* adho(std.kh* self, uint _Count)
	{
		return Module1.adij(_Count, null);
	}

	/// <summary>
	/// Stores the node pointer in self's first word. The _Plist argument is not used.
	/// </summary>
	internal unsafe static std.js* adhp(std.js* self, std.kg._Node* _Pnode, std.jt* _Plist)
	{
		*(int*)self = (int)_Pnode;
		return self;
	}

	internal unsafe static std.dc* adhq(std.dc* self, std.kg._Node* _Pnode, std.jt* _Plist)
	{
		*(int*)self = (int)_Pnode;
		return self;
	}

	internal unsafe static psc.ast.ArrayBounds** adhr(std.dc* self)
	{
		return (psc.ast.ArrayBounds**)(*(int*)self + 8);
	}

	internal unsafe static std.kg._Node* adht(std.ki* self)
	{
		return (std.kg._Node*)(*(int*)self);
	}

	/// <summary>
	/// Reports the fixed bound 1073741823, the same limit that adlf applies before growing.
	/// </summary>
	internal unsafe static uint adhu(std.hv* self)
	{
		return 1073741823u;
	}

	internal unsafe static psc.ast.ArrayBounds** adhw(std.kg._Node* _Pnode)
	{
		return (psc.ast.ArrayBounds**)((byte*)_Pnode + 8);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool adhx(std.dc* self, std.dc* _Right)
	{
		// Inequality test: true when the first words of the two iterators differ. adia just below
		// is the matching equality test.
		sbyte b = ((byte)(*(int*)self == *(int*)_Right ? 1 : 0) == 0) ? ((sbyte)1) : ((sbyte)0);
		return b != 0;
	}

	internal unsafe static std.ki* adhy(std.ki* self, std.kg._Node* _Pnode, std.jt* _Plist)
	{
		*(int*)self = (int)_Pnode;
		return self;
	}

	internal unsafe static uint adhz(std.bay* self)
	{
		return 1073741823u;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool adia(std.dc* self, std.dc* _Right)
	{
		sbyte b = (*(int*)self == *(int*)_Right) ? ((sbyte)1) : ((sbyte)0);
		return b != 0;
	}

	/// <summary>
	/// Passes a default forward_iterator_tag so that adin takes its forward-iterator path.
	/// </summary>
	internal unsafe static void adib(std.hv* self, std.dc _Where, std.dc _First, std.dc _Last)
	{
		std.forward_iterator_tag tag = default(std.forward_iterator_tag);
		Module1.adin(self, _Where, _First, _Last, tag);
	}

	internal unsafe static std.hv* adic(std.hv* _Arg)
	{
		return _Arg;
	}

	internal unsafe static void adid(std.kh* _Alval, std.kg._Node* _Pdest)
	{
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool adie(std.bay* self, std.bay* other)
	{
		return true;
	}

	internal unsafe static std.js* adif(std.hv* self, std.js* result, std.dc _Where, psc.ast.ArrayBounds** _Val)
	{
		Module1.adip(self, result, _Where, _Val);
		return result;
	}

	internal unsafe static psc.ast.ArrayBounds** adig(psc.ast.ArrayBounds** _Val)
	{
		return _Val;
	}

	/// <summary>
	/// Copies one 4-byte pointer into _Pdest, and does nothing when _Pdest is null. adik, adir,
	/// adiw, afec, adlr and adly share this pattern. Their finally calls delete only if the store
	/// throws, because every normal exit sets the flag first.
	/// </summary>
	internal unsafe static void adih(std.bay* _Alval, psc.ast.ArrayBounds** _Pdest, psc.ast.ArrayBounds** _Src)
	{
		psc.ast.ArrayBounds** ptr2;
		void* param = (void*)(ptr2 = _Pdest);
		bool flag = false;
		try
		{
			if (ptr2 == null)
			{
				flag = true;
				return;
			}
			*(int*)ptr2 = *(int*)_Src;
			flag = true;
		}
		finally
		{
			if (!flag)
			{
				Module1.delete((void*)ptr2, param);
			}
		}
	}

	internal unsafe static std.kh* adii(std.kh* self, std.bay* other)
	{
		return self;
	}

	internal unsafe static void adik(std.bay* self, psc.ast.ArrayBounds** _Ptr, psc.ast.ArrayBounds** _Val)
	{
		psc.ast.ArrayBounds** ptr2;
		void* param = (void*)(ptr2 = _Ptr);
		bool flag = false;
		try
		{
			if (ptr2 == null)
			{
				flag = true;
				return;
			}
			*(int*)ptr2 = *(int*)_Val;
			flag = true;
		}
		finally
		{
			if (!flag)
			{
				Module1.delete((void*)ptr2, param);
			}
		}
	}

	internal unsafe static void adil(std.kh* self, std.kg._Node* _Ptr)
	{
	}

	internal unsafe static std.bidirectional_iterator_tag* adim(std.bidirectional_iterator_tag* self, std.dc* iterator)
	{
		return self;
	}

	internal unsafe static psc.ast.ArrayBounds** adio(psc.ast.ArrayBounds** _Arg)
	{
		return _Arg;
	}

	internal unsafe static psc.ast.ArrayBounds** adiq(psc.ast.ArrayBounds** _Arg)
	{
		return _Arg;
	}

	internal unsafe static void adir(psc.ast.ArrayBounds** _Ptr, psc.ast.ArrayBounds** _Val)
	{
		psc.ast.ArrayBounds** ptr2;
		void* param = (void*)(ptr2 = _Ptr);
		bool flag = false;
		try
		{
			if (ptr2 == null)
			{
				flag = true;
				return;
			}
			*(int*)ptr2 = *(int*)_Val;
			flag = true;
		}
		finally
		{
			if (!flag)
			{
				Module1.delete((void*)ptr2, param);
			}
		}
	}

	internal unsafe static void adis(std.kg._Node* _Ptr)
	{
	}

	internal unsafe static void adiw(std.bay* _Alval, psc.ast.ArrayBounds** _Pdest, psc.ast.ArrayBounds** _Src)
	{
		psc.ast.ArrayBounds** ptr = _Pdest;
		bool flag = false;
		try
		{
			if (ptr == null)
			{
				flag = true;
				return;
			}
			*(int*)ptr = *(int*)_Src;
			flag = true;
		}
		finally
		{
			if (!flag)
			{
				Module1.delete((void*)ptr, (void*)_Pdest);
			}
		}
	}

	internal unsafe static void afec(std.bay* self, psc.ast.ArrayBounds** _Ptr, psc.ast.ArrayBounds** _Val)
	{
		psc.ast.ArrayBounds** ptr = _Ptr;
		bool flag = false;
		try
		{
			if (ptr == null)
			{
				flag = true;
				return;
			}
			*(int*)ptr = *(int*)_Val;
			flag = true;
		}
		finally
		{
			if (!flag)
			{
				Module1.delete((void*)ptr, (void*)_Ptr);
			}
		}
	}

	/// <summary>
	/// Runs admm on a non-null library and then frees its memory. A null lib is ignored.
	/// </summary>
	internal unsafe static void adja(GrpReader.DestroyWPFPBLibrary* self, GrpReader.WPFPBLibrary* lib)
	{
		if (lib != null)
		{
			GrpReader.WPFPBLibrary* ptr = lib;
			Module1.admm(ptr);
			Module1.delete((void*)ptr);
		}
	}

	/// <summary>
	/// Always runs admm. Bit 0 of flags decides whether the memory is also freed: flags 1 or 3 free
	/// it, flags 0 or 2 do not. The same pointer comes back either way.
	/// </summary>
	internal unsafe static void* adjb(GrpReader.WPFPBLibrary* self, uint flags)
	{
		GrpReader.WPFPBLibrary* ptr = self;
		Module1.admm(ptr);
		if (((int)flags & 1) != 0)
		{
			Module1.delete((void*)ptr);
		}
		return (void*)ptr;
	}

	internal unsafe static GrpReader.IGroupReader* adju(std.ez* liblist, std.et* appName, std.et* pbtName)
	{
		// Makes a 92-byte WPFGroupReader and initializes it through adjc with the library list and
		// the two names. If adjc throws, the finally frees the block. A null allocation gives a
		// null reader. The result is then cast to the IGroupReader interface pointer.
		GrpReader.WPFGroupReader* ptr = (GrpReader.WPFGroupReader*)@new(92u);
		bool flag = false;
		GrpReader.WPFGroupReader* result;
		try
		{
			if (ptr == null)
			{
				result = null;
				flag = true;
			}
			else
			{
				result = adjc(ptr, liblist, appName, pbtName);
				flag = true;
			}
		}
		finally
		{
			if (!flag)
			{
				Module1.delete((void*)ptr);
			}
		}
		return (GrpReader.IGroupReader*)result;
	}

	/// <summary>
	/// Returns 0 without looking at its arguments. The members from here through adka behave the
	/// same way, adjw returns null, and adke returns false, so callers get no data from these
	/// calls.
	/// </summary>
	internal unsafe static int adjv(GrpReader.WPFGroupReader* self, std.et* libName, std.et* pkgName, std.et* entryName)
	{
		return 0;
	}

	internal unsafe static char* adjw(GrpReader.WPFGroupReader* self, std.et* pkgName, std.et* groupName)
	{
		return null;
	}

	internal unsafe static int adjx(GrpReader.WPFGroupReader* self, std.et* libName, std.et* pkgName, std.et* entryName)
	{
		return 0;
	}

	internal unsafe static int adjx(GrpReader.WPFGroupReader* self, std.et* libName, std.et* pkgName, std.et* entryName, std.et* newComments)
	{
		return 0;
	}

	internal unsafe static int adjy(GrpReader.WPFGroupReader* self, std.et* libName, std.et* pkgName, void* dataBuffer, int dataSize)
	{
		return 0;
	}

	internal unsafe static int adjz(GrpReader.WPFGroupReader* self, std.et* libName, std.et* pkgName)
	{
		return 0;
	}

	internal unsafe static int adka(GrpReader.WPFGroupReader* self, std.et* libName, std.et* pkgName, std.et* entryName)
	{
		return 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool adke(GrpReader.WPFGroupReader* self, std.et* libName, std.et* appName, GrpReader.AppAdditionalProps* props)
	{
		return false;
	}

	/// <summary>
	/// Sets the int at offset 20 to 7, the int at 16 to 0 and the first 16-bit unit to 0. afdw and
	/// adlt make these same three stores before szg copies into the item, so offset 0 is where
	/// szg's std.et view begins.
	/// </summary>
	internal unsafe static GrpReader.EmbeddedResItem* aclw(GrpReader.EmbeddedResItem* self)
	{
		*(int*)((byte*)self + 20) = 7;
		*(int*)((byte*)self + 16) = 0;
		*(short*)self = 0;
		return self;
	}

	internal unsafe static std.et* adkg(GrpReader.WPFGroupReader* self)
	{
		// The std.et field lives 64 bytes into the reader.
		return (std.et*)((byte*)self + 64);
	}

	/// <summary>
	/// Leaves base, used end and storage end all zero, which gives a count and capacity of 0.
	/// </summary>
	internal unsafe static std.bbl* adkh(std.bbl* self)
	{
		*(int*)self = 0;
		*(int*)((byte*)self + 4) = 0;
		*(int*)((byte*)self + 8) = 0;
		return self;
	}

	/// <summary>
	/// Appends one library pointer. The first branch handles a _Val outside the used range [base,
	/// end).
	/// </summary>
	internal unsafe static void adki(std.bbl* self, GrpReader.WPFPBLibrary** _Val)
	{
		GrpReader.WPFPBLibrary** ptr2;
		uint num = (uint)(*(int*)((byte*)self + 4));
		if ((uint)(int)_Val >= num || (uint)(*(int*)self) > (uint)(int)_Val)
		{
			uint num2 = (uint)(*(int*)((byte*)self + 8));
			// When used end equals storage end the buffer is full, and adkr is asked for at least
			// one more slot before the write.
			if (num == num2)
			{
				Module1.adkr(self, 1u);
			}
			ptr2 = (GrpReader.WPFPBLibrary**)(*(int*)((byte*)self + 4));
			GrpReader.WPFPBLibrary** param = ptr2;
			bool flag = false;
			try
			{
				if (ptr2 != null)
				{
					*(int*)ptr2 = *(int*)_Val;
				}
				flag = true;
			}
			finally
			{
				if (!flag)
				{
					Module1.delete((void*)param, (void*)ptr2);
				}
			}
			*(int*)((byte*)self + 4) = *(int*)((byte*)self + 4) + 4;
		}
		else
		{
			// _Val points inside this buffer. Its index is taken before adkr runs, and the value
			// is re-read later as base + index*4. The copy therefore stays right even if the base
			// changes during growth. Example: _Val at base+12 gives index 3.
			int num4 = (int)_Val - *(int*)self >> 2;
			uint num2 = (uint)(*(int*)((byte*)self + 8));
			if (num == num2)
			{
				Module1.adkr(self, 1u);
			}
			ptr2 = (GrpReader.WPFPBLibrary**)(*(int*)((byte*)self + 4));
			GrpReader.WPFPBLibrary** param2 = ptr2;
			bool flag2 = false;
			try
			{
				if (ptr2 != null)
				{
					*(int*)ptr2 = *(int*)(num4 * 4 + *(int*)self);
				}
				flag2 = true;
			}
			finally
			{
				if (!flag2)
				{
					Module1.delete((void*)param2, (void*)ptr2);
				}
			}
			*(int*)((byte*)self + 4) = *(int*)((byte*)self + 4) + 4;
		}
	}

	/// <summary>
	/// Releases the pointer array. aemq runs first and delete follows, and only when a base exists.
	/// All three words are then reset to zero, so calling it again is harmless. adks below is the
	/// same.
	/// </summary>
	internal unsafe static void adkj(std.bbl* self)
	{
		GrpReader.WPFPBLibrary** ptr = (GrpReader.WPFPBLibrary**)(*(int*)self);
		if (ptr != null)
		{
			aemq((std._Container_base0*)self);
			Module1.delete((void*)ptr);
		}
		*(int*)self = 0;
		*(int*)((byte*)self + 4) = 0;
		*(int*)((byte*)self + 8) = 0;
	}

	/// <summary>
	/// adkk wraps the base and adkl wraps the used end, as iterators over the pointer array.
	/// </summary>
	internal unsafe static std.bbi* adkk(std.bbl* self, std.bbi* result)
	{
		*(int*)result = *(int*)self;
		return result;
	}

	internal unsafe static std.bbi* adkl(std.bbl* self, std.bbi* result)
	{
		*(int*)result = *(int*)((byte*)self + 4);
		return result;
	}

	/// <summary>
	/// Element address is base + _Pos*4 with no bounds check. For example, _Pos 2 is base+8.
	/// </summary>
	internal unsafe static GrpReader.WPFPBLibrary** adkm(std.bbl* self, uint _Pos)
	{
		return (GrpReader.WPFPBLibrary**)((int)(_Pos * 4u) + *(int*)self);
	}

	internal unsafe static GrpReader.WPFPBLibrary** adkn(std.bbi* self)
	{
		return (GrpReader.WPFPBLibrary**)(*(int*)self);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool adkp(std.bbm* self, std.bbm* _Right)
	{
		sbyte b = ((byte)(*(int*)self == *(int*)_Right ? 1 : 0) == 0) ? ((sbyte)1) : ((sbyte)0);
		return b != 0;
	}

	internal unsafe static std.afl* xzp(std.afl* self, GroupMetaBinary* _Ptr)
	{
		*(int*)self = (int)_Ptr;
		return self;
	}

	/// <summary>
	/// Zeroes the three words of a layout that adkh's pattern suggests is base, used end and
	/// storage end. acka has no other effect.
	/// </summary>
	internal unsafe static std.avn* acka(std.avn* self)
	{
		*(int*)self = 0;
		*(int*)((byte*)self + 4) = 0;
		*(int*)((byte*)self + 8) = 0;
		return self;
	}

	/// <summary>
	/// Same append scheme as adki, but each element is a 28-byte EmbeddedResItem. The new slot gets
	/// the empty-item stores and is then filled by szg over the full range 0..uint.MaxValue.
	/// </summary>
	internal unsafe static void afdw(std.avn* self, GrpReader.EmbeddedResItem* _Val)
	{
		GrpReader.EmbeddedResItem* ptr2;
		uint num = (uint)(*(int*)((byte*)self + 4));
		if ((uint)(int)_Val >= num || (uint)(*(int*)self) > (uint)(int)_Val)
		{
			uint num2 = (uint)(*(int*)((byte*)self + 8));
			if (num == num2)
			{
				Module1.acla(self, 1u);
			}
			ptr2 = (GrpReader.EmbeddedResItem*)(*(int*)((byte*)self + 4));
			void* param = ptr2;
			bool flag = false;
			try
			{
				if (ptr2 != null)
				{
					*(int*)((byte*)ptr2 + 20) = 7;
					*(int*)((byte*)ptr2 + 16) = 0;
					*(short*)ptr2 = 0;
					Module1.szg((std.et*)ptr2, (std.et*)_Val, 0u, uint.MaxValue);
				}
				flag = true;
			}
			finally
			{
				if (!flag)
				{
					Module1.delete((void*)ptr2, param);
				}
			}
			*(int*)((byte*)self + 4) = *(int*)((byte*)self + 4) + 28;
		}
		else
		{
			// Index by 28-byte stride. _Val at base+56 gives index 2, and after a possible acla
			// growth the source is re-read at base + 2*28.
			int num4 = ((int)_Val - *(int*)self) / 28;
			uint num2 = (uint)(*(int*)((byte*)self + 8));
			if (num == num2)
			{
				Module1.acla(self, 1u);
			}
			ptr2 = (GrpReader.EmbeddedResItem*)(*(int*)((byte*)self + 4));
			void* param2 = ptr2;
			bool flag2 = false;
			try
			{
				if (ptr2 != null)
				{
					*(int*)((byte*)ptr2 + 20) = 7;
					*(int*)((byte*)ptr2 + 16) = 0;
					*(short*)ptr2 = 0;
					Module1.szg((std.et*)ptr2, (std.et*)(num4 * 28 + *(int*)self), 0u, uint.MaxValue);
				}
				flag2 = true;
			}
			finally
			{
				if (!flag2)
				{
					Module1.delete((void*)ptr2, param2);
				}
			}
			*(int*)((byte*)self + 4) = *(int*)((byte*)self + 4) + 28;
		}
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool adkq(std.bbl* self, GrpReader.WPFPBLibrary** _Ptr)
	{
		// True only when _Ptr lies in the half-open range from the base up to the used end. The
		// used end itself counts as outside.
		sbyte b = ((uint)(int)_Ptr >= (uint)(*(int*)((byte*)self + 4)) || (uint)(*(int*)self) > (uint)(int)_Ptr) ? ((sbyte)0) : ((sbyte)1);
		return b != 0;
	}

	internal unsafe static void adks(std.bbl* self)
	{
		GrpReader.WPFPBLibrary** ptr = (GrpReader.WPFPBLibrary**)(*(int*)self);
		if (ptr != null)
		{
			aemq((std._Container_base0*)self);
			Module1.delete((void*)ptr);
		}
		*(int*)self = 0;
		*(int*)((byte*)self + 4) = 0;
		*(int*)((byte*)self + 8) = 0;
	}

	internal unsafe static void adkt(std.bbl* self, GrpReader.WPFPBLibrary** first, GrpReader.WPFPBLibrary** last)
	{
	}

	internal unsafe static std.bbp* adku(std.bbp* self, std.bbn* _Al)
	{
		*(int*)self = 0;
		*(int*)((byte*)self + 4) = 0;
		*(int*)((byte*)self + 8) = 0;
		return self;
	}

	internal unsafe static void adkv(std.bbp* self)
	{
	}

	internal unsafe static std.bbn* adkw(std.bbn* self)
	{
		return self;
	}

	[SpecialName]
	internal unsafe static std.bbn* adkw(std.bbn* self, std.bbn* other)
	{
		return self;
	}

	internal unsafe static std.bbi* adkx(std.bbi* self, GrpReader.WPFPBLibrary** _Parg, std._Container_base0* _Pvector)
	{
		*(int*)self = (int)_Parg;
		return self;
	}

	/// <summary>
	/// Advances the iterator by one pointer, 4 bytes. adlj does the same for std.bbm.
	/// </summary>
	internal unsafe static std.bbi* adko(std.bbi* self)
	{
		*(int*)self += 4;
		return self;
	}

	internal unsafe static GrpReader.WPFPBLibrary** adky(std.bbm* self)
	{
		return (GrpReader.WPFPBLibrary**)(*(int*)self);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool adkz(std.bbm* self, std.bbm* _Right)
	{
		sbyte b = (*(int*)self == *(int*)_Right) ? ((sbyte)1) : ((sbyte)0);
		return b != 0;
	}

	internal unsafe static std.avp* ackl(std.avp* self)
	{
		return self;
	}

	/// <summary>
	/// Capacity in elements is (storage end - base)/4, and adlc gives the count as (used end -
	/// base)/4. For example, words 0x1000 and 0x1010 give 4.
	/// </summary>
	internal unsafe static uint adlb(std.bbl* self)
	{
		return (uint)(*(int*)((byte*)self + 8) - *(int*)self >> 2);
	}

	internal unsafe static uint adlc(std.bbl* self)
	{
		return (uint)(*(int*)((byte*)self + 4) - *(int*)self >> 2);
	}

	internal unsafe static uint adld(std.bbl* self)
	{
		return 1073741823u;
	}

	internal unsafe static void adle(std.bbl* self, GrpReader.WPFPBLibrary** _First, GrpReader.WPFPBLibrary** _Last)
	{
	}

	/// <summary>
	/// Picks a new capacity: the current capacity plus half of it, or 0 if that would pass
	/// 0x3FFFFFFF, and never less than _Count. Capacity 10 with _Count 11 gives 15. Capacity 10
	/// with _Count 20 gives 20. Capacity 0 gives 0, so _Count wins.
	/// </summary>
	internal unsafe static uint adlf(std.bbl* self, uint _Count)
	{
		uint num = (uint)(*(int*)((byte*)self + 8) - *(int*)self >> 2);
		uint num2 = num >> 1;
		uint num3 = ((0x3FFFFFFF - num2 < num) ? 0 : (num2 + num));
		if (num3 < _Count)
		{
			return _Count;
		}
		return num3;
	}

	internal unsafe static void adlh(std.bbn* self, GrpReader.WPFPBLibrary** _Ptr, uint param1)
	{
		Module1.delete((void*)_Ptr);
	}

	internal unsafe static std.bbm* adli(std.bbm* self, GrpReader.WPFPBLibrary** _Parg, std._Container_base0* _Pvector)
	{
		*(int*)self = (int)_Parg;
		return self;
	}

	internal unsafe static std.bbm* adlj(std.bbm* self)
	{
		*(int*)self += 4;
		return self;
	}

	internal unsafe static void adlk(std.bbm* self, std.bbm* other)
	{
	}

	/// <summary>
	/// Ignores self and requests storage for _Count pointers from adlx with a null hint.
	/// </summary>
	internal unsafe static GrpReader.WPFPBLibrary** adll(std.bbn* self, uint _Count)
	{
		return Module1.adlx(_Count, null);
	}

	internal unsafe static uint adlm(std.bbn* self)
	{
		return 1073741823u;
	}

	internal unsafe static GrpReader.WPFPBLibrary** adlp(GrpReader.WPFPBLibrary** _Val)
	{
		return _Val;
	}

	internal unsafe static GrpReader.WPFPBLibrary** adlq(GrpReader.WPFPBLibrary** _Arg)
	{
		return _Arg;
	}

	internal unsafe static void adlr(std.bbn* _Alval, GrpReader.WPFPBLibrary** _Pdest, GrpReader.WPFPBLibrary** _Src)
	{
		GrpReader.WPFPBLibrary** ptr = _Pdest;
		bool flag = false;
		try
		{
			if (ptr == null)
			{
				flag = true;
				return;
			}
			*(int*)ptr = *(int*)_Src;
			flag = true;
		}
		finally
		{
			if (!flag)
			{
				Module1.delete((void*)ptr, (void*)_Pdest);
			}
		}
	}

	internal unsafe static GrpReader.EmbeddedResItem* adls(GrpReader.EmbeddedResItem* _Val)
	{
		return _Val;
	}

	/// <summary>
	/// Builds an EmbeddedResItem in place at _Pdest: empty-item stores first, then szg copies all
	/// of _Src. A null destination skips the work. adlu, afdx, admd and admh repeat this pattern.
	/// </summary>
	internal unsafe static void adlt(std.avp* _Alval, GrpReader.EmbeddedResItem* _Pdest, GrpReader.EmbeddedResItem* _Src)
	{
		GrpReader.EmbeddedResItem* ptr = _Pdest;
		bool flag = false;
		try
		{
			if (ptr == null)
			{
				flag = true;
				return;
			}
			*(int*)((byte*)ptr + 20) = 7;
			*(int*)((byte*)ptr + 16) = 0;
			*(short*)ptr = 0;
			Module1.szg((std.et*)ptr, (std.et*)_Src, 0u, uint.MaxValue);
			flag = true;
		}
		finally
		{
			if (!flag)
			{
				Module1.delete((void*)ptr, (void*)_Pdest);
			}
		}
	}

	internal unsafe static void adlu(std.avp* _Alval, GrpReader.EmbeddedResItem* _Pdest, GrpReader.EmbeddedResItem* _Src)
	{
		GrpReader.EmbeddedResItem* ptr2;
		GrpReader.EmbeddedResItem* ptr = (ptr2 = _Pdest);
		bool flag = false;
		try
		{
			if (ptr2 == null)
			{
				flag = true;
				return;
			}
			*(int*)((byte*)ptr2 + 20) = 7;
			*(int*)((byte*)ptr2 + 16) = 0;
			*(short*)ptr2 = 0;
			Module1.szg((std.et*)ptr2, (std.et*)_Src, 0u, uint.MaxValue);
			flag = true;
		}
		finally
		{
			if (!flag)
			{
				Module1.delete((void*)ptr2, (void*)ptr);
			}
		}
	}

	internal unsafe static GrpReader.WPFPBLibrary** adlv(std.bbl* self, GrpReader.WPFPBLibrary** _First, GrpReader.WPFPBLibrary** _Last, GrpReader.WPFPBLibrary** _Ptr)
	{
		// Byte count is the number of whole pointers between _First and _Last times 4. memmove
		// allows the ranges to overlap. The return value is the end of the copied run, e.g. 3
		// pointers return _Ptr+12. admf and admk compute the same thing.
		uint num = (uint)(((int)_Last - (int)_First >> 2) * 4);
		return (GrpReader.WPFPBLibrary**)((byte*)Module1.memmove((void*)_Ptr, (void*)_First, num) + (int)num);
	}

	internal unsafe static void adlw(GrpReader.WPFPBLibrary** _First, GrpReader.WPFPBLibrary** _Last, std.bbn* _Al)
	{
	}

	internal unsafe static void adly(std.bbn* self, GrpReader.WPFPBLibrary** _Ptr, GrpReader.WPFPBLibrary** _Val)
	{
		GrpReader.WPFPBLibrary** ptr = _Ptr;
		bool flag = false;
		try
		{
			if (ptr == null)
			{
				flag = true;
				return;
			}
			*(int*)ptr = *(int*)_Val;
			flag = true;
		}
		finally
		{
			if (!flag)
			{
				Module1.delete((void*)ptr, (void*)_Ptr);
			}
		}
	}

	internal unsafe static void afdx(std.avp* self, GrpReader.EmbeddedResItem* _Ptr, GrpReader.EmbeddedResItem* _Val)
	{
		GrpReader.EmbeddedResItem* ptr2;
		GrpReader.EmbeddedResItem* ptr = (ptr2 = _Ptr);
		bool flag = false;
		try
		{
			if (ptr2 == null)
			{
				flag = true;
				return;
			}
			*(int*)((byte*)ptr2 + 20) = 7;
			*(int*)((byte*)ptr2 + 16) = 0;
			*(short*)ptr2 = 0;
			Module1.szg((std.et*)ptr2, (std.et*)_Val, 0u, uint.MaxValue);
			flag = true;
		}
		finally
		{
			if (!flag)
			{
				Module1.delete((void*)ptr2, (void*)ptr);
			}
		}
	}

	/// <summary>
	/// Destroys every non-null library in [_First, _Last) through admm and delete, and skips null
	/// slots. The slots are not cleared, and _Func is handed back unchanged.
	/// </summary>
	internal unsafe static GrpReader.DestroyWPFPBLibrary adma(GrpReader.WPFPBLibrary** _First, GrpReader.WPFPBLibrary** _Last, GrpReader.DestroyWPFPBLibrary _Func)
	{
		if (_First != _Last)
		{
			do
			{
				GrpReader.WPFPBLibrary* ptr = (GrpReader.WPFPBLibrary*)(*(int*)_First);
				if (ptr != null)
				{
					GrpReader.WPFPBLibrary* ptr2 = ptr;
					Module1.admm(ptr2);
					Module1.delete((void*)ptr2);
				}
				_First = (GrpReader.WPFPBLibrary**)((byte*)_First + 4);
			}
			while (_First != _Last);
		}
		return _Func;
	}

	internal unsafe static GrpReader.EmbeddedResItem* admc(GrpReader.EmbeddedResItem* _Arg)
	{
		return _Arg;
	}

	internal unsafe static void admd(std.avp* self, GrpReader.EmbeddedResItem* _Ptr, GrpReader.EmbeddedResItem* _Val)
	{
		GrpReader.EmbeddedResItem* ptr = _Ptr;
		bool flag = false;
		try
		{
			if (ptr == null)
			{
				flag = true;
				return;
			}
			*(int*)((byte*)ptr + 20) = 7;
			*(int*)((byte*)ptr + 16) = 0;
			*(short*)ptr = 0;
			Module1.szg((std.et*)ptr, (std.et*)_Val, 0u, uint.MaxValue);
			flag = true;
		}
		finally
		{
			if (!flag)
			{
				Module1.delete((void*)ptr, (void*)_Ptr);
			}
		}
	}

	internal unsafe static GrpReader.EmbeddedResItem* adme(GrpReader.EmbeddedResItem* _Arg)
	{
		return _Arg;
	}

	internal unsafe static GrpReader.WPFPBLibrary** admf(GrpReader.WPFPBLibrary** _First, GrpReader.WPFPBLibrary** _Last, GrpReader.WPFPBLibrary** _Dest, std.bbn* _Al)
	{
		uint num = (uint)(((int)_Last - (int)_First >> 2) * 4);
		return (GrpReader.WPFPBLibrary**)((byte*)Module1.memmove((void*)_Dest, (void*)_First, num) + (int)num);
	}

	/// <summary>
	/// Returns a default tag value, chosen by the argument types only. The pointers are not read.
	/// </summary>
	internal unsafe static std._Scalar_ptr_iterator_tag admg(GrpReader.WPFPBLibrary** first, GrpReader.WPFPBLibrary** last)
	{
		return default(std._Scalar_ptr_iterator_tag);
	}

	internal unsafe static void adlw(GrpReader.WPFPBLibrary** _First, GrpReader.WPFPBLibrary** _Last, std.bbn* _Al, std._Scalar_ptr_iterator_tag param3)
	{
	}

	internal unsafe static void admh(GrpReader.EmbeddedResItem* _Ptr, GrpReader.EmbeddedResItem* _Val)
	{
		GrpReader.EmbeddedResItem* ptr2;
		GrpReader.EmbeddedResItem* ptr = (ptr2 = _Ptr);
		bool flag = false;
		try
		{
			if (ptr2 == null)
			{
				flag = true;
				return;
			}
			*(int*)((byte*)ptr2 + 20) = 7;
			*(int*)((byte*)ptr2 + 16) = 0;
			*(short*)ptr2 = 0;
			Module1.szg((std.et*)ptr2, (std.et*)_Val, 0u, uint.MaxValue);
			flag = true;
		}
		finally
		{
			if (!flag)
			{
				Module1.delete((void*)ptr2, (void*)ptr);
			}
		}
	}

	internal unsafe static GrpReader.WPFPBLibrary** admi(std.bbi* self)
	{
		return (GrpReader.WPFPBLibrary**)(*(int*)self);
	}

	/// <summary>
	/// Always returns null, whatever pointer it is given.
	/// </summary>
	internal unsafe static GrpReader.WPFPBLibrary** admj(GrpReader.WPFPBLibrary** ptr)
	{
		return null;
	}

	internal unsafe static GrpReader.WPFPBLibrary** admk(GrpReader.WPFPBLibrary** _First, GrpReader.WPFPBLibrary** _Last, GrpReader.WPFPBLibrary** _Dest, std.bbn* param3, GrpReader.WPFPBLibrary** param4, std._Scalar_ptr_iterator_tag param5)
	{
		uint num = (uint)(((int)_Last - (int)_First >> 2) * 4);
		return (GrpReader.WPFPBLibrary**)((byte*)Module1.memmove((void*)_Dest, (void*)_First, num) + (int)num);
	}
}
