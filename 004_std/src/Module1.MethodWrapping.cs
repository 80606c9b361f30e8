/*
 * Offset-based helpers over native memory for containers declared in std, plus field readers and
 * writers for pb2cs and psc objects. The containers are a growable array of 76-byte ArgumentInfo
 * elements, a growable array of 288-byte ProxyClassMethodParameter elements, and two trees whose
 * nodes keep links at offsets 0, 4 and 8. Most helpers read or write 4-byte words at fixed offsets
 * of the pointer they get, and pass the remaining work to routines such as zru, zrw, vuz, yke, ytd
 * and aemq. Array headers hold three words at offsets 0, 4 and 8: ElementAt indexes from the
 * first, PushBack writes at the second, and Tidy frees and zeroes all three. Iterators are a
 * single word holding a node or element address, and a tree node's value sits 12 bytes in.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

internal unsafe partial class Module1
{
	/// <summary>
	/// Like every Forward and Move overload here, this returns its argument unchanged and touches
	/// no memory.
	/// </summary>
	internal static std.agz* Forward(std.agz* _Val)
	{
		return _Val;
	}

	/// <summary>
	/// The argument block starts 32 bytes into the entry, so an entry at address 1000 gives 1032.
	/// </summary>
	internal static pb2cs.MethodArg* GetMethodArg(pb2cs.MethodEntry* a)
	{
		return (pb2cs.MethodArg*)((nint)a + 32);
	}

	/// <summary>
	/// Uses the same address as GetMethodArg, passes it to zoo, and reads zoo's result as the
	/// method type.
	/// </summary>
	internal static psc.PSMethodType* GetMethodType(pb2cs.MethodEntry* a)
	{
		return (psc.PSMethodType*)zoo((pb2cs.MethodArg*)((nint)a + 32));
	}

	/// <summary>
	/// Only forwards the object to ymj, viewed as std.ahx.
	/// </summary>
	internal static void Destroy(std.ahw* a)
	{
		ymj((std.ahx*)a);
	}

	/// <summary>
	/// Marshalled as one byte. True for exactly the five characters . , [ ] and :, so 'a' or a
	/// space return false.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsSeparatorChar([MarshalAs(UnmanagedType.U2)] char ch)
	{
		return ch == '.' || ch == ',' || ch == '[' || ch == ']' || ch == ':';
	}

	/// <summary>
	/// True when the unsigned word at offset 140 is nonzero; the nested conditionals reduce to that
	/// single test.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool HasWrappingData(pb2cs.DotNetMethodWrapping* a)
	{
		return ((*(uint*)((nint)a + 140) != 0) ? true : false) ? true : false;
	}

	/// <summary>
	/// Only checks ylz's result against null; the pointer itself is discarded.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool HasWrappedExpression(pb2cs.DotNetMethodWrapping* a, psc.ast.AstExpression* ast)
	{
		return (ylz(a, ast) != null) ? true : false;
	}

	/// <summary>
	/// The declaration's address is stored as a 4-byte int at offset 148.
	/// </summary>
	internal static void SetClassDecl(pb2cs.DotNetMethodWrapping* a, psc.ast.AstClassDecl* clsDecl)
	{
		*(int*)((nint)a + 148) = (int)clsDecl;
	}

	/// <summary>
	/// Writes a single byte at offset 41.
	/// </summary>
	internal static void SetFunctionObject(pb2cs.DotNetMethodWrapping* a, [MarshalAs(UnmanagedType.U1)] bool functionObject)
	{
		*(bool*)((nint)a + 41) = functionObject;
	}

	/// <summary>
	/// When the first word is nonzero, aemq runs on the header and the block it points to is freed.
	/// All three words are then zeroed, so a second call sees 0 and frees nothing.
	/// </summary>
	internal static void Tidy(std.gr* a)
	{
		if (*(int*)a != 0)
		{
			aemq((std._Container_base0*)a);
			delete(*(void**)a);
		}
		*(int*)a = 0;
		*(int*)((nint)a + 4) = 0;
		*(int*)((nint)a + 8) = 0;
	}

	/// <summary>
	/// Destroying the header is the same as tidying it, which also runs vuz on each element.
	/// </summary>
	internal static void Destroy(std.hn* a)
	{
		Tidy(a);
	}

	/// <summary>
	/// Like every End and Begin overload here, this copies one header word into the caller's
	/// iterator b and returns b.
	/// </summary>
	internal static std.ahy* End(std.ahx* a, std.ahy* b)
	{
		*(int*)b = *(int*)((nint)a + 4);
		return b;
	}

	internal static std.ahu* End(std.ahx* a, std.ahu* b)
	{
		*(int*)b = *(int*)((nint)a + 4);
		return b;
	}

	/// <summary>
	/// Empty means the unsigned word at offset 8 is zero, which is the same word Size returns.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsEmpty(std.ahx* a)
	{
		return ((*(uint*)((nint)a + 8) == 0) ? true : false) ? true : false;
	}

	internal static std.afb* End(std.hq* a, std.afb* b)
	{
		*(int*)b = *(int*)((nint)a + 4);
		return b;
	}

	/// <summary>
	/// The value starts 12 bytes into the node the iterator holds, the same offset NodeValue and
	/// NodeKey use.
	/// </summary>
	internal static std.ahz* Dereference(std.ahu* a)
	{
		return (std.ahz*)(*(int*)a + 12);
	}

	/// <summary>
	/// Steps in place through ynr and returns the same iterator, so calls can be chained.
	/// </summary>
	internal static std.ahu* Increment(std.ahu* a)
	{
		ynr((std.aia*)a);
		return a;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IteratorNotEquals(std.ahu* a, std.ahu* _Right)
	{
		// Iterators compare only by the address in their single word.
		return ((*(uint*)a != *(uint*)_Right) ? true : false) ? true : false;
	}

	internal static std.ahz* GetValue(std.aia* a)
	{
		return (std.ahz*)(*(int*)a + 12);
	}

	internal static void Destroy(std.aib* a)
	{
		// Only the part 4 bytes in goes to zrw; the first word, which InitPair filled with the key
		// pointer, is left untouched.
		zrw((pb2cs.MethodEntry*)((nint)a + 4));
	}

	internal static void Destroy(std.aic* a)
	{
		zrw((pb2cs.MethodEntry*)((nint)a + 4));
	}

	/// <summary>
	/// Same steps as Tidy(std.gr*), including zeroing all three words.
	/// </summary>
	internal static void Destroy(std.gr* a)
	{
		if (*(int*)a != 0)
		{
			aemq((std._Container_base0*)a);
			delete(*(void**)a);
		}
		*(int*)a = 0;
		*(int*)((nint)a + 4) = 0;
		*(int*)((nint)a + 8) = 0;
	}

	internal static void Destroy(std.jd* a)
	{
	}

	internal static void Destroy(std.jl* a)
	{
		// Frees the block whose address is stored at offset 4; the object at a itself is not
		// freed.
		delete(*(void**)((nint)a + 4));
	}

	/// <summary>
	/// Elements are 76 bytes apart. With three elements the second word is the first plus 228, so
	/// vuz runs at offsets 0, 76 and 152 before the buffer is freed. The ptr3 != ptr2 test skips
	/// the loop when the buffer is empty.
	/// </summary>
	internal static void Tidy(std.hn* a)
	{
		int* ptr = (int*)(*(int*)a);
		if (ptr != null)
		{
			aemq((std._Container_base0*)a);
			pb2cs.MethodWrapping.ArgumentInfo* ptr2 = (pb2cs.MethodWrapping.ArgumentInfo*)(*(int*)((nint)a + 4));
			pb2cs.MethodWrapping.ArgumentInfo* ptr3 = (pb2cs.MethodWrapping.ArgumentInfo*)(*(int*)a);
			if (ptr3 != ptr2)
			{
				do
				{
					vuz(ptr3);
					ptr3 = (pb2cs.MethodWrapping.ArgumentInfo*)((nint)ptr3 + 76);
				}
				while (ptr3 != ptr2);
			}
			delete((void*)ptr);
		}
		*(int*)a = 0;
		*(int*)((nint)a + 4) = 0;
		*(int*)((nint)a + 8) = 0;
	}

	internal static void Destroy(std.jm* a)
	{
	}

	internal static uint Size(std.ahx* a)
	{
		return (uint)(*(int*)((nint)a + 8));
	}

	/// <summary>
	/// afck does the search, and its 4-byte result becomes the iterator in b; the overload that
	/// follows does the same with yof.
	/// </summary>
	internal static std.ahy* Find(std.ahx* a, std.ahy* b, psc.ast.AstPrototype** _Keyval)
	{
		*(int*)b = afck(a, _Keyval);
		return b;
	}

	internal static std.ahu* Find(std.ahx* a, std.ahu* b, psc.ast.AstPrototype** _Keyval)
	{
		*(int*)b = yof(a, _Keyval);
		return b;
	}

	/// <summary>
	/// Clears the right side by recursion through offset 8, and walks the left side in a loop
	/// through offset 0. The left link is read into ptr before delete, because the node's memory is
	/// gone afterwards. Each node's MethodEntry, 16 bytes in, goes through zrw first. Nothing
	/// happens when the starting node's byte at offset 413 is nonzero.
	/// </summary>
	internal static void Erase(std.ahx* a, std.aig._Node* _Rootnode)
	{
		std.aig._Node* ptr = _Rootnode;
		if (*(sbyte*)((nint)_Rootnode + 413) == 0)
		{
			do
			{
				Erase(a, (std.aig._Node*)(*(int*)((nint)ptr + 8)));
				ptr = (std.aig._Node*)(*(int*)ptr);
				std.ahz* ptr2 = (std.ahz*)((nint)_Rootnode + 12);
				zrw((pb2cs.MethodEntry*)((nint)ptr2 + 4));
				delete(_Rootnode);
				_Rootnode = ptr;
			}
			while (*(sbyte*)((nint)ptr + 413) == 0);
		}
	}

	/// <summary>
	/// LeftMost, Root and RightMost read the node address at offset 4 of the container and return
	/// that node's slot at offset 0, 4 or 8. These are the slots NodeLeft, NodeParent and NodeRight
	/// return for any node.
	/// </summary>
	internal static std.aig._Node** LeftMost(std.ahx* a)
	{
		return (std.aig._Node**)(*(int*)((nint)a + 4));
	}

	internal static std.aig._Node** RightMost(std.ahx* a)
	{
		return (std.aig._Node**)((int)(*(int*)((nint)a + 4)) + 8);
	}

	internal static std.aig._Node** Root(std.ahx* a)
	{
		return (std.aig._Node**)((int)(*(int*)((nint)a + 4)) + 4);
	}

	internal static void Destroy(std.aih* a)
	{
		delete(*(void**)((nint)a + 4));
	}

	internal static psc.ast.AstPrototype** NodeKey(std.aig._Node* _Pnode)
	{
		// Key and value both start at offset 12: the key is the value's first word, which is also
		// what GetKey returns.
		return (psc.ast.AstPrototype**)((nint)_Pnode + 12);
	}

	internal static std.ahz* NodeValue(std.aig._Node* _Pnode)
	{
		return (std.ahz*)((nint)_Pnode + 12);
	}

	internal static std.aid* Init(std.aid* a)
	{
		return a;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool Less(std.ahv* a, psc.ast.AstPrototype** _Left, psc.ast.AstPrototype** _Right)
	{
		// Orders keys by the unsigned address they hold, so pointers 200 and 3000 sort 200 first
		// regardless of what they point to; a is not read.
		return ((uint)(*(int*)_Left) < (uint)(*(int*)_Right)) ? true : false;
	}

	internal static std.afb* Find(std.hq* a, std.afb* b, std.et* _Keyval)
	{
		*(int*)b = afci(a, _Keyval);
		return b;
	}

	/// <summary>
	/// The list argument is ignored; the iterator only stores the node address. The other
	/// InitIterator overloads with a node work the same way.
	/// </summary>
	internal static std.ahu* InitIterator(std.ahu* a, std.aig._Node* _Pnode, std.aih* _Plist)
	{
		*(void**)a = _Pnode;
		return a;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IteratorEquals(std.ahu* a, std.ahu* _Right)
	{
		return ((*(int*)a == *(int*)_Right) ? true : false) ? true : false;
	}

	internal static std.ahz* Dereference(std.aia* a)
	{
		return (std.ahz*)(*(int*)a + 12);
	}

	internal static std.aig._Node* GetNode(std.aia* a)
	{
		return (std.aig._Node*)(*(int*)a);
	}

	internal static std.ahy* InitIterator(std.ahy* a, std.aig._Node* _Pnode, std.aih* _Plist)
	{
		*(void**)a = _Pnode;
		return a;
	}

	internal static std.ahz* Dereference(std.ahy* a)
	{
		return (std.ahz*)(*(int*)a + 12);
	}

	/// <summary>
	/// Copies the key pointer into the first word and lets zru build the MethodEntry 4 bytes in
	/// from _Val2. The aic and aim overloads use the same layout.
	/// </summary>
	internal static std.aib* InitPair(std.aib* a, psc.ast.AstPrototype** _Val1, pb2cs.MethodEntry* _Val2)
	{
		*(int*)a = *(int*)_Val1;
		zru((pb2cs.MethodEntry*)((nint)a + 4), _Val2);
		return a;
	}

	internal static void DestroyRange(std.gr* a, psc.PSType** _First, psc.PSType** _Last)
	{
	}

	internal static void Deallocate(std.ju* a, psc.PSType** _Ptr, uint __unnamed001)
	{
		delete((void*)_Ptr);
	}

	internal static std.dd* End(std.hm* a, std.dd* b)
	{
		*(int*)b = *(int*)((nint)a + 4);
		return b;
	}

	internal static void Deallocate(std.jx* a, std.jy._Node* _Ptr, uint __unnamed001)
	{
		delete((void*)_Ptr);
	}

	internal static void DestroyRange(std.hn* a, pb2cs.MethodWrapping.ArgumentInfo* _First, pb2cs.MethodWrapping.ArgumentInfo* _Last)
	{
		for (pb2cs.MethodWrapping.ArgumentInfo* ptr = _First; ptr != _Last; ptr = (pb2cs.MethodWrapping.ArgumentInfo*)((nint)ptr + 76))
		{
			vuz(ptr);
		}
	}

	internal static void Deallocate(std.jz* a, pb2cs.MethodWrapping.ArgumentInfo* _Ptr, uint __unnamed001)
	{
		delete((void*)_Ptr);
	}

	internal static sbyte* NodeIsNil(std.aig._Node* _Pnode)
	{
		// This byte follows the color byte at 412 that NodeColor returns; Erase stops at nodes
		// where it is nonzero.
		return (sbyte*)((nint)_Pnode + 413);
	}

	internal static std.aig._Node** NodeLeft(std.aig._Node* _Pnode)
	{
		return (std.aig._Node**)_Pnode;
	}

	internal static std.aig._Node** NodeParent(std.aig._Node* _Pnode)
	{
		return (std.aig._Node**)((nint)_Pnode + 4);
	}

	internal static std.aig._Node** NodeRight(std.aig._Node* _Pnode)
	{
		return (std.aig._Node**)((nint)_Pnode + 8);
	}

	[SpecialName]
	internal static std.aid* Assign(std.aid* a, std.aid* b)
	{
		return a;
	}

	internal static void Deallocate(std.aii* a, std.aig._Node* _Ptr, uint __unnamed001)
	{
		delete((void*)_Ptr);
	}

	internal static std.aia* InitIterator(std.aia* a, std.aig._Node* _Pnode, std.aih* _Plist)
	{
		*(void**)a = _Pnode;
		return a;
	}

	internal static std.aic* InitPair(std.aic* a, psc.ast.AstPrototype** _Val1, pb2cs.MethodEntry* _Val2)
	{
		*(int*)a = *(int*)_Val1;
		zru((pb2cs.MethodEntry*)((nint)a + 4), _Val2);
		return a;
	}

	internal static std.jy._Node** LeftMost(std.hm* a)
	{
		return (std.jy._Node**)(*(int*)((nint)a + 4));
	}

	internal static sbyte* NodeColor(std.aig._Node* _Pnode)
	{
		return (sbyte*)((nint)_Pnode + 412);
	}

	internal static std.aig* Init(std.aig* a, std.ahv* _Parg, std.aid* _Al)
	{
		std.ahv ahv2 = *_Parg;
		return a;
	}

	internal static std.aig._Node* Allocate(std.aii* a, uint _Count)
	{
		// Hands _Count and a second argument of 0 to yqe and returns its node.
		return yqe(_Count, 0u);
	}

	internal static std.dd* InitIterator(std.dd* a, std.jy._Node* _Pnode, std.jl* _Plist)
	{
		*(void**)a = _Pnode;
		return a;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IteratorEquals(std.dd* a, std.dd* _Right)
	{
		return ((*(int*)a == *(int*)_Right) ? true : false) ? true : false;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IteratorNotEquals(std.dd* a, std.dd* _Right)
	{
		return ((*(int*)a != *(int*)_Right) ? true : false) ? true : false;
	}

	/// <summary>
	/// The same walk as the other Erase, for nodes whose flag byte is at 61 and whose value, 12
	/// bytes in, goes through yke before delete.
	/// </summary>
	internal static void Erase(std.hm* a, std.jy._Node* _Rootnode)
	{
		std.jy._Node* ptr = _Rootnode;
		if (*(sbyte*)((nint)_Rootnode + 61) == 0)
		{
			do
			{
				Erase(a, (std.jy._Node*)(*(int*)((nint)ptr + 8)));
				ptr = (std.jy._Node*)(*(int*)ptr);
				yke((pb2cs.MethodWrapping.MethodInfo*)((nint)_Rootnode + 12));
				delete(_Rootnode);
				_Rootnode = ptr;
			}
			while (*(sbyte*)((nint)ptr + 61) == 0);
		}
	}

	internal static std.jy._Node** RightMost(std.hm* a)
	{
		return (std.jy._Node**)((int)(*(int*)((nint)a + 4)) + 8);
	}

	internal static std.jy._Node** Root(std.hm* a)
	{
		return (std.jy._Node**)((int)(*(int*)((nint)a + 4)) + 4);
	}

	internal static sbyte* NodeColor(std.jy._Node* _Pnode)
	{
		return (sbyte*)((nint)_Pnode + 60);
	}

	internal static sbyte* NodeIsNil(std.jy._Node* _Pnode)
	{
		return (sbyte*)((nint)_Pnode + 61);
	}

	internal static std.jy._Node** NodeLeft(std.jy._Node* _Pnode)
	{
		return (std.jy._Node**)_Pnode;
	}

	internal static std.jy._Node** NodeParent(std.jy._Node* _Pnode)
	{
		return (std.jy._Node**)((nint)_Pnode + 4);
	}

	internal static std.jy._Node** NodeRight(std.jy._Node* _Pnode)
	{
		return (std.jy._Node**)((nint)_Pnode + 8);
	}

	internal static pb2cs.MethodWrapping.MethodInfo* NodeValue(std.jy._Node* _Pnode)
	{
		return (pb2cs.MethodWrapping.MethodInfo*)((nint)_Pnode + 12);
	}

	internal static std.aij* Init(std.aij* a, std.ahv _Parg)
	{
		return a;
	}

	internal static std.dd* Increment(std.dd* a)
	{
		ypr((std.lb*)a);
		return a;
	}

	internal static std.lb* InitIterator(std.lb* a, std.jy._Node* _Pnode, std.jl* _Plist)
	{
		*(void**)a = _Pnode;
		return a;
	}

	internal static std.jy._Node* GetNode(std.lb* a)
	{
		return (std.jy._Node*)(*(int*)a);
	}

	internal static psc.ast.AstPrototype** Forward(psc.ast.AstPrototype** _Arg)
	{
		return _Arg;
	}

	internal static std.ahy* Insert(std.ahx* a, std.ahy* b, std.ahu _Where, std.aib* _Val)
	{
		// yqs runs first, on the container viewed as std.aih. Its result and _Where go to yqg,
		// which fills b.
		yqg(a, b, _Where, yqs((std.aih*)a, _Val));
		return b;
	}

	internal static std.ahz* Forward(std.ahz* _Val)
	{
		return _Val;
	}

	internal static void DestroyElement(std.aid* _Alval, std.ahz* _Pdest)
	{
		zrw((pb2cs.MethodEntry*)((nint)_Pdest + 4));
	}

	internal static psc.ast.AstPrototype** GetKey(std.ahz* _Val)
	{
		return (psc.ast.AstPrototype**)_Val;
	}

	internal static pb2cs.MethodEntry* Forward(pb2cs.MethodEntry* _Arg)
	{
		return _Arg;
	}

	internal static void DestroyRange(psc.PSType** _First, psc.PSType** _Last, std.ju* _Al)
	{
	}

	internal static void DestroyRange(pb2cs.MethodWrapping.ArgumentInfo* _First, pb2cs.MethodWrapping.ArgumentInfo* _Last, std.jz* _Al)
	{
		for (pb2cs.MethodWrapping.ArgumentInfo* ptr = _First; ptr != _Last; ptr = (pb2cs.MethodWrapping.ArgumentInfo*)((nint)ptr + 76))
		{
			vuz(ptr);
		}
	}

	internal static pb2cs.MethodWrapping.MethodInfo* Forward(pb2cs.MethodWrapping.MethodInfo* _Val)
	{
		return _Val;
	}

	internal static void DestroyElement(std.ld* _Alval, pb2cs.MethodWrapping.MethodInfo* _Pdest)
	{
		yke(_Pdest);
	}

	internal static std.aii* Init(std.aii* a, std.aid* b)
	{
		return a;
	}

	internal static void Destroy(std.ld* a, pb2cs.MethodWrapping.MethodInfo* _Ptr)
	{
		yke(_Ptr);
	}

	internal static void Destroy(std.aid* a, std.ahz* _Ptr)
	{
		zrw((pb2cs.MethodEntry*)((nint)_Ptr + 4));
	}

	/// <summary>
	/// A zero word gives an iterator that holds no node.
	/// </summary>
	internal static std.ahu* InitIterator(std.ahu* a)
	{
		*(int*)a = 0;
		return a;
	}

	internal static std.ahu* Decrement(std.ahu* a)
	{
		yql((std.aia*)a);
		return a;
	}

	internal static uint MaxSize(std.ahx* a)
	{
		// Returns a fixed count; the container is not read.
		return 10737418u;
	}

	internal static std.aia* InitIterator(std.aia* a)
	{
		*(int*)a = 0;
		return a;
	}

	internal static std.ahy* Decrement(std.ahy* a)
	{
		yql((std.aia*)a);
		return a;
	}

	internal static uint MaxSize(std.aid* a)
	{
		return 10737418u;
	}

	internal static std.aib* Forward(std.aib* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// The tag returned here picks the DestroyRange overload. PSType pointer ranges go to the empty
	/// overload, while ArgumentInfo ranges go to the overload that steps 76 bytes at a time through
	/// vuz.
	/// </summary>
	internal static std._Scalar_ptr_iterator_tag GetIteratorCategory(psc.PSType** a, psc.PSType** b)
	{
		std._Scalar_ptr_iterator_tag result = default(std._Scalar_ptr_iterator_tag);
		return result;
	}

	internal static void DestroyRange(psc.PSType** _First, psc.PSType** _Last, std.ju* _Al, std._Scalar_ptr_iterator_tag __unnamed003)
	{
	}

	internal static std._Nonscalar_ptr_iterator_tag GetIteratorCategory(pb2cs.MethodWrapping.ArgumentInfo* a, pb2cs.MethodWrapping.ArgumentInfo* b)
	{
		std._Nonscalar_ptr_iterator_tag result = default(std._Nonscalar_ptr_iterator_tag);
		return result;
	}

	internal static void DestroyRange(pb2cs.MethodWrapping.ArgumentInfo* _First, pb2cs.MethodWrapping.ArgumentInfo* _Last, std.jz* _Al, std._Nonscalar_ptr_iterator_tag __unnamed003)
	{
		for (; _First != _Last; _First = (pb2cs.MethodWrapping.ArgumentInfo*)((nint)_First + 76))
		{
			vuz(_First);
		}
	}

	internal static void DestroyObject(pb2cs.MethodWrapping.MethodInfo* _Ptr)
	{
		yke(_Ptr);
	}

	internal static void DestroyObject(std.ahz* _Ptr)
	{
		zrw((pb2cs.MethodEntry*)((nint)_Ptr + 4));
	}

	internal static std.ahy* Forward(std.ahy* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Bit 0 of b decides whether memory is freed too. With b = 1, yke runs and the block is
	/// deleted; with b = 0, only yke runs. a is returned either way.
	/// </summary>
	internal static void* DeletingDestroy(pb2cs.MethodWrapping.MethodInfo* a, uint b)
	{
		yke(a);
		if ((b & 1u) != 0)
		{
			delete((void*)a);
		}
		return a;
	}

	internal static void* DeletingDestroy(std.ahz* a, uint b)
	{
		zrw((pb2cs.MethodEntry*)((nint)a + 4));
		if ((b & 1u) != 0)
		{
			delete((void*)a);
		}
		return a;
	}

	internal static void Destroy(std.ahz* a)
	{
		zrw((pb2cs.MethodEntry*)((nint)a + 4));
	}

	internal static void Destroy(std.aim* a)
	{
		zrw((pb2cs.MethodEntry*)((nint)a + 4));
	}

	/// <summary>
	/// A null destination builds nothing, which counts as success. The key word is copied before
	/// zru runs. If zru throws, flag stays false and the finally block passes the slot to the
	/// two-argument delete before the exception continues.
	/// </summary>
	internal static void ConstructElement(std.aid* _Alval, std.ahz* _Pdest, std.aib* _Src)
	{
		std.ahz* ptr = _Pdest;
		bool flag = false;
		try
		{
			if (_Pdest == null)
			{
				flag = true;
			}
			else
			{
				*(void**)_Pdest = *(void**)_Src;
				zru((pb2cs.MethodEntry*)((nint)_Pdest + 4), (pb2cs.MethodEntry*)((nint)_Src + 4));
				flag = true;
			}
		}
		finally
		{
			if (!flag)
			{
				delete((void*)ptr, _Pdest);
			}
		}
	}

	internal static void DestroyElement(std.jz* _Alval, pb2cs.MethodWrapping.ArgumentInfo* _Pdest)
	{
		vuz(_Pdest);
	}

	internal static std.ahy* Move(std.ahy* _Arg)
	{
		return _Arg;
	}

	internal static void Destroy(std.jz* a, pb2cs.MethodWrapping.ArgumentInfo* _Ptr)
	{
		vuz(_Ptr);
	}

	/// <summary>
	/// Same steps and failure handling as ConstructElement.
	/// </summary>
	internal static void Construct(std.aid* a, std.ahz* _Ptr, std.aib* _Val)
	{
		std.ahz* ptr = _Ptr;
		bool flag = false;
		try
		{
			if (_Ptr == null)
			{
				flag = true;
			}
			else
			{
				*(void**)_Ptr = *(void**)_Val;
				zru((pb2cs.MethodEntry*)((nint)_Ptr + 4), (pb2cs.MethodEntry*)((nint)_Val + 4));
				flag = true;
			}
		}
		finally
		{
			if (!flag)
			{
				delete((void*)ptr, _Ptr);
			}
		}
	}

	internal static void DestroyObject(pb2cs.MethodWrapping.ArgumentInfo* _Ptr)
	{
		vuz(_Ptr);
	}

	internal static void* DeletingDestroy(pb2cs.MethodWrapping.ArgumentInfo* a, uint b)
	{
		vuz(a);
		if ((b & 1u) != 0)
		{
			delete((void*)a);
		}
		return a;
	}

	/// <summary>
	/// Copies the first word from an existing pair and lets zru copy its MethodEntry, 4 bytes in.
	/// </summary>
	internal static std.ahz* InitPair(std.ahz* a, std.aib* _Right)
	{
		*(int*)a = *(int*)_Right;
		zru((pb2cs.MethodEntry*)((nint)a + 4), (pb2cs.MethodEntry*)((nint)_Right + 4));
		return a;
	}

	internal static psc.ast.AstPrototype** Move(psc.ast.AstPrototype** _Arg)
	{
		return _Arg;
	}

	internal static pb2cs.MethodEntry* Move(pb2cs.MethodEntry* _Arg)
	{
		return _Arg;
	}

	internal static std.aim* InitPair(std.aim* a, psc.ast.AstPrototype** _Val1, pb2cs.MethodEntry* _Val2)
	{
		*(int*)a = *(int*)_Val1;
		zru((pb2cs.MethodEntry*)((nint)a + 4), _Val2);
		return a;
	}

	internal static psc.ast.AstEventPrototype* LookupEvent(psc.ast.AstScope* a, std.et* name)
	{
		// The symbol table sits 36 bytes into the scope, and aetm looks the name up there.
		return aetm((psc.PSSymbolTable*)((nint)a + 36), name);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool ProcessGroup(pb2cs.DupNameProcessor* a, psc.ast.AstGroup* ast)
	{
		// The byte at offset 36 works as a once-flag. The first call sets it to 1 and runs yrx;
		// later calls skip yrx. The result is always true.
		if (*(sbyte*)((nint)a + 36) == 0)
		{
			*(sbyte*)((nint)a + 36) = 1;
			yrx(a);
		}
		return true;
	}

	/// <summary>
	/// SeekIterator and AssignIterator both store the address as a 4-byte int in the iterator.
	/// </summary>
	internal static std.qh* SeekIterator(std.qh* _Iter, psc.ast.AstGroup** _Right)
	{
		*(int*)_Iter = (int)_Right;
		return _Iter;
	}

	internal static std.qh* AssignIterator(std.qh* a, psc.ast.AstGroup** _Right)
	{
		*(int*)a = (int)_Right;
		return a;
	}

	internal static std.et* GetName(psc.ast.AstPrototype* a)
	{
		return (std.et*)((nint)a + 204);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool HasEventFlag(psc.ast.AstEventPrototype* a)
	{
		// Tests bit 1 of the word at offset 456, so 6 (binary 110) gives true and 5 (binary 101)
		// gives false.
		return ((*(uint*)((nint)a + 456) & 2) >> 1 != 0) ? true : false;
	}

	internal static void ReplaceAll(pb2cs.EAServerProxyAuxClassesEmitter* a, std.et* s, std.et* old_sub_str, std.et* new_sub_str)
	{
		// The loop runs until syn returns uint.MaxValue. wzp rewrites at num with the word at
		// offset 16 of old_sub_str as its count. The next syn starts at num plus the word at
		// offset 16 of new_sub_str, past the text just written.
		uint num = syn(s, old_sub_str, 0u);
		if (num != uint.MaxValue)
		{
			std.et* ptr = (std.et*)((nint)old_sub_str + 16);
			do
			{
				wzp(s, num, *(uint*)ptr, new_sub_str, 0u, uint.MaxValue);
				num = syn(s, old_sub_str, num + *(uint*)((nint)new_sub_str + 16));
			}
			while (num != uint.MaxValue);
		}
	}

	internal static int Compare(std.et* a, uint _Off, uint _N0, std.et* _Right)
	{
		int result = default(int);
		char* ptr = null;
		// num always ends equal to the word at offset 16 of _Right, because that word is only
		// skipped when it already equals uint.MaxValue.
		uint num = uint.MaxValue;
		uint num2 = *(uint*)((nint)_Right + 16);
		if (num2 != uint.MaxValue)
		{
			num = num2;
		}
		// When the word at offset 20 is 8 or more, the characters are read through the pointer in
		// the first word. Below 8, they start at _Right itself.
		if (8u <= *(uint*)((nint)_Right + 20))
		{
			ptr = (char*)(*(int*)_Right);
		}
		else
		{
			ptr = (char*)_Right;
		}
		result = tfa(a, _Off, _N0, ptr, num);
		return result;
	}

	internal static std.afi* Init(std.afi* a)
	{
		*(int*)a = 0;
		*(sbyte*)((nint)a + 4) = 0;
		return a;
	}

	/// <summary>
	/// All three header words are zero, the same state Tidy leaves.
	/// </summary>
	internal static std.ajh* Init(std.ajh* a)
	{
		*(int*)a = 0;
		*(int*)((nint)a + 4) = 0;
		*(int*)((nint)a + 8) = 0;
		return a;
	}

	internal static void Destroy(std.ajh* a)
	{
		Tidy(a);
	}

	internal static std.aji* Begin(std.ajh* a, std.aji* b)
	{
		*(int*)b = *(int*)a;
		return b;
	}

	internal static std.ajg* Begin(std.ajh* a, std.ajg* b)
	{
		*(int*)b = *(int*)a;
		return b;
	}

	internal static std.aji* End(std.ajh* a, std.aji* b)
	{
		*(int*)b = *(int*)((nint)a + 4);
		return b;
	}

	internal static std.ajg* End(std.ajh* a, std.ajg* b)
	{
		*(int*)b = *(int*)((nint)a + 4);
		return b;
	}

	/// <summary>
	/// Elements are 288 bytes apart, so index 2 sits at the first word plus 576. _Pos is not
	/// checked against the size.
	/// </summary>
	internal static pb2cs.ProxyClassMethodParameter* ElementAt(std.ajh* a, uint _Pos)
	{
		return (pb2cs.ProxyClassMethodParameter*)((int)(_Pos * 288u) + *(int*)a);
	}

	internal static void PushBack(std.ajh* a, pb2cs.ProxyClassMethodParameter* _Val)
	{
		void* ptr;
		pb2cs.ProxyClassMethodParameter* ptr2;
		uint num = (uint)(*(int*)((nint)a + 4));
		// This branch handles a source outside the buffer. When the second and third words are
		// equal, yuo(a, 1) runs before the copy.
		if ((nuint)_Val >= num || (uint)(*(int*)a) > (nuint)_Val)
		{
			if ((int)num == *(int*)((nint)a + 8))
			{
				yuo(a, 1u);
			}
			ptr = *(void**)((nint)a + 4);
			ptr2 = (pb2cs.ProxyClassMethodParameter*)ptr;
			// If ytd throws, flag stays false and the slot goes to the two-argument delete. The
			// second word advances by 288 only after a successful copy.
			bool flag = false;
			try
			{
				if (ptr == null)
				{
					flag = true;
				}
				else
				{
					ytd((pb2cs.ProxyClassMethodParameter*)ptr, _Val);
					flag = true;
				}
			}
			finally
			{
				if (!flag)
				{
					delete((void*)ptr2, ptr);
				}
			}
			*(int*)((nint)a + 4) = *(int*)((nint)a + 4) + 288;
			return;
		}
		// For a source inside the buffer, its index is taken before yuo may run. For example,
		// first + 576 gives 2, and the source is found again at 2 * 288 past the first word as it
		// reads after yuo. The copy is therefore taken from the right element even if yuo changed
		// the first word.
		nint num2 = ((nint)_Val - *(int*)a) / 288;
		if ((int)num == *(int*)((nint)a + 8))
		{
			yuo(a, 1u);
		}
		pb2cs.ProxyClassMethodParameter* ptr3 = (pb2cs.ProxyClassMethodParameter*)(num2 * 288 + *(int*)a);
		ptr2 = (pb2cs.ProxyClassMethodParameter*)(*(int*)((nint)a + 4));
		pb2cs.ProxyClassMethodParameter* ptr4 = ptr2;
		bool flag2 = false;
		try
		{
			if (ptr2 == null)
			{
				flag2 = true;
			}
			else
			{
				ytd(ptr2, ptr3);
				flag2 = true;
			}
		}
		finally
		{
			if (!flag2)
			{
				delete((void*)ptr4, ptr2);
			}
		}
		*(int*)((nint)a + 4) = *(int*)((nint)a + 4) + 288;
	}

	internal static std.ajg* InitIterator(std.ajg* a)
	{
		*(int*)a = 0;
		return a;
	}

	internal static pb2cs.ProxyClassMethodParameter* Dereference(std.ajg* a)
	{
		return (pb2cs.ProxyClassMethodParameter*)(*(int*)a);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IteratorNotEquals(std.ajg* a, std.ajg* _Right)
	{
		return ((*(int*)a != *(int*)_Right) ? true : false) ? true : false;
	}

	internal static std.agd* Init(std.agd* a)
	{
		*(int*)a = 0;
		*(sbyte*)((nint)a + 4) = 0;
		return a;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsInside(std.ajh* a, pb2cs.ProxyClassMethodParameter* _Ptr)
	{
		// A half-open test: the first word is at most _Ptr, and _Ptr is below the second word, so
		// a pointer equal to the second word counts as outside.
		return ((nuint)_Ptr < (uint)(*(int*)((nint)a + 4)) && (uint)(*(int*)a) <= (nuint)_Ptr) ? true : false;
	}

	/// <summary>
	/// The same shape as Tidy(std.hn*), but the step is 288 bytes and each element goes through
	/// yte.
	/// </summary>
	internal static void Tidy(std.ajh* a)
	{
		pb2cs.ProxyClassMethodParameter* ptr = (pb2cs.ProxyClassMethodParameter*)(*(int*)a);
		if (ptr != null)
		{
			aemq((std._Container_base0*)a);
			pb2cs.ProxyClassMethodParameter* ptr2 = (pb2cs.ProxyClassMethodParameter*)(*(int*)((nint)a + 4));
			pb2cs.ProxyClassMethodParameter* ptr3 = (pb2cs.ProxyClassMethodParameter*)(*(int*)a);
			if (ptr != ptr2)
			{
				do
				{
					yte(ptr3);
					ptr3 = (pb2cs.ProxyClassMethodParameter*)((nint)ptr3 + 288);
				}
				while (ptr3 != ptr2);
			}
			delete((void*)ptr);
		}
		*(int*)a = 0;
		*(int*)((nint)a + 4) = 0;
		*(int*)((nint)a + 8) = 0;
	}

	/// <summary>
	/// Empty; the per-element work for this vector is done in Tidy.
	/// </summary>
	internal static void DestroyRange(std.ajh* a, pb2cs.ProxyClassMethodParameter* b, pb2cs.ProxyClassMethodParameter* c)
	{
	}

	/// <summary>
	/// Zeroes the three header words; _Al is not read.
	/// </summary>
	internal static std.ajl* Init(std.ajl* a, std.ajj* _Al)
	{
		*(int*)a = 0;
		*(int*)((nint)a + 4) = 0;
		*(int*)((nint)a + 8) = 0;
		return a;
	}

	internal static void Destroy(std.ajl* a)
	{
	}

	internal static std.ajj* Init(std.ajj* a)
	{
		return a;
	}

	[SpecialName]
	internal static std.ajj* Assign(std.ajj* a, std.ajj* b)
	{
		return a;
	}

	internal static std.ajg* InitIterator(std.ajg* a, pb2cs.ProxyClassMethodParameter* _Parg, std._Container_base0* _Pvector)
	{
		*(int*)a = (int)_Parg;
		return a;
	}

	internal static pb2cs.ProxyClassMethodParameter* MemberAccess(std.ajg* a)
	{
		return (pb2cs.ProxyClassMethodParameter*)(*(int*)a);
	}
}
