/*
 * Supplies the low-level helpers behind the project writers: pointer-style iterators, two growable
 * arrays and a linked node tree, all reached through raw byte offsets. Both arrays use one layout
 * of three pointers (first element at 0, last at 4, end of storage at 8). One holds 4-byte
 * ITargetManager pointers; the other holds 56-byte entries that are torn down through tfv. Tree
 * nodes keep their left, parent and right links at 0, 4 and 8, a string value at 12, and colour
 * and nil bytes at 44 and 45. The strings share one layout, with length at 16 and capacity at 20.
 * The writer helpers at the end read, assign and tear down such strings at fixed offsets inside
 * the writer objects.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using psc;

internal partial class Module1
{
	/// <summary>
	/// Copies the array's first-element pointer at offset 0 into the caller's iterator slot and
	/// returns that slot, so the call can be used inline as an argument.
	/// </summary>
	internal static unsafe std.bdh* EntryVectorBegin(std.gj* self, std.bdh* result)
	{
		*(int*)result = *(int*)self;
		return result;
	}
	/// <summary>
	/// Same pattern with the last pointer at offset 4, giving the one-past-the-end position that
	/// loops compare against the begin iterator.
	/// </summary>
	internal static unsafe std.bdh* EntryVectorEnd(std.gj* self, std.bdh* result)
	{
		*(int*)result = *(int*)((byte*)self + 4);
		return result;
	}
	/// <summary>
	/// A target iterator is a single pointer, so its value is the slot address, not the
	/// ITargetManager pointer stored in that slot.
	/// </summary>
	internal static unsafe ITargetManager** TargetIteratorValue(std.bde* self) => *(ITargetManager***)self;
	/// <summary>
	/// Advances by 4 bytes, one pointer slot, with no bounds check; callers must stop at the end
	/// iterator, compared through TargetConstIteratorNotEqual.
	/// </summary>
	internal static unsafe std.bde* TargetIteratorIncrement(std.bde* self)
	{
		*(int*)self = *(int*)self + 4;
		return self;
	}
	/// <summary>
	/// Iterators are compared by their stored address alone.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool TargetConstIteratorNotEqual(std.bda* self, std.bda* _Right) => *(int*)self != *(int*)_Right;
	/// <summary>
	/// Forward tree steps are delegated to adut through the unchecked iterator type, which has the
	/// same single node pointer layout.
	/// </summary>
	internal static unsafe std.bdb* TreeConstIteratorIncrement(std.bdb* self)
	{
		adut((std.bdi*)self);
		return self;
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool TreeConstIteratorNotEqual(std.bdb* self, std.bdb* _Right) => *(int*)self != *(int*)_Right;
	/// <summary>
	/// The node's value sits at byte offset 12, directly after the three link pointers.
	/// </summary>
	internal static unsafe std.bdj* TreeUncheckedIteratorValue(std.bdi* self) => (std.bdj*)(*(byte**)self + 12);
	internal static unsafe std.bdj* TreeIteratorValue(std.bdg* self) => (std.bdj*)(*(byte**)self + 12);
	internal static unsafe std.bdg* TreeIteratorIncrement(std.bdg* self)
	{
		adut((std.bdi*)self);
		return self;
	}
	internal static unsafe std.gk* EntryIteratorValue(std.bdh* self) => *(std.gk**)self;
	/// <summary>
	/// Entries are 56 bytes wide, so each step adds 56; an iterator at address 1000 reaches 1112
	/// after two steps.
	/// </summary>
	internal static unsafe std.bdh* EntryIteratorIncrement(std.bdh* self)
	{
		*(int*)self = *(int*)self + 56;
		return self;
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool EntryConstIteratorNotEqual(std.bdk* self, std.bdk* _Right) => *(int*)self != *(int*)_Right;
	/// <summary>
	/// Frees the heap buffer only when the capacity at offset 20 is 8 or more; smaller strings need
	/// no free. It then leaves an empty string: capacity 7, length 0 at offset 16, and a zero first
	/// 16-bit character.
	/// </summary>
	internal static unsafe void KeyStringTidy(std.bdj* self)
	{
		var capacity = (std.bdj*)((byte*)self + 20);
		if ((uint)(*(int*)capacity) >= 8U)
			delete(*(void**)self);
		*(int*)capacity = 7;
		*(int*)((byte*)self + 16) = 0;
		*(short*)self = 0;
	}
	/// <summary>
	/// Same reset as KeyStringTidy, applied to the other string type.
	/// </summary>
	internal static unsafe void StringTidy(std.bdn* self)
	{
		var capacity = (std.bdn*)((byte*)self + 20);
		if ((uint)(*(int*)capacity) >= 8U)
			delete(*(void**)self);
		*(int*)capacity = 7;
		*(int*)((byte*)self + 16) = 0;
		*(short*)self = 0;
	}
	/// <summary>
	/// True only when _Ptr lies in the half-open range [first, last): the last element counts, the
	/// end position does not.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool TargetVectorInside(std.bdd* self, ITargetManager** _Ptr) => _Ptr < *(ITargetManager***)((byte*)self + 4) && *(ITargetManager***)self <= _Ptr;
	/// <summary>
	/// The slots hold bare pointers, so no element teardown runs; aemq is called before the buffer
	/// is freed. Zeroing all three pointers afterwards leaves an empty array, and a second tidy
	/// then skips the free.
	/// </summary>
	internal static unsafe void TargetVectorTidy(std.bdd* self)
	{
		if (*(void**)self != null)
		{
			aemq((std._Container_base0*)self);
			delete(*(void**)self);
		}
		*(int*)self = 0;
		*(int*)((byte*)self + 4) = 0;
		*(int*)((byte*)self + 8) = 0;
	}
	internal static unsafe void TargetVectorDestroyRange(std.bdd* self, ITargetManager** first, ITargetManager** last)
	{
	}
	/// <summary>
	/// Zeroes first, last and end, the same empty state that TargetVectorTidy leaves behind.
	/// </summary>
	internal static unsafe std.bdo* TargetVectorValConstruct(std.bdo* self, std.bdl* _Al)
	{
		*(int*)self = 0;
		*(int*)((byte*)self + 4) = 0;
		*(int*)((byte*)self + 8) = 0;
		return self;
	}
	internal static unsafe void TargetVectorValDestruct(std.bdo* self)
	{
	}
	internal static unsafe std.bdl* TargetAllocatorConstruct(std.bdl* self) => self;
	[SpecialName]
	internal static unsafe std.bdl* TargetAllocatorConstruct(std.bdl* self, std.bdl* other) => self;
	/// <summary>
	/// Stores the node that advm returns for _Keyval into result, since a tree iterator holds only
	/// a node pointer.
	/// </summary>
	internal static unsafe std.bdg* TreeLowerBound(std.bdf* self, std.bdg* result, std.et* _Keyval)
	{
		*(std.bds._Node**)result = advm(self, _Keyval);
		return result;
	}
	/// <summary>
	/// A node whose nil byte at offset 45 is set is the sentinel, so the call does nothing for it.
	/// Each pass recurses into the right child, steps to the left child, resets the string at
	/// offset 12, and frees the node. Recursion depth therefore follows right links, while left
	/// links are walked by the loop.
	/// </summary>
	internal static unsafe void TreeErase(std.bdf* self, std.bds._Node* _Rootnode)
	{
		if (*(sbyte*)((byte*)_Rootnode + 45) != 0)
			return;
		std.bds._Node* node;
		node = _Rootnode;
		while (true)
		{
			TreeErase(self, *(std.bds._Node**)((byte*)node + 8));
			// The left link is read before the node is freed, because it cannot be reached
			// afterwards.
			node = *(std.bds._Node**)node;
			var key = (std.bdj*)((byte*)_Rootnode + 12);
			var capacity = (std.bdj*)((byte*)key + 20);
			if ((uint)(*(int*)capacity) >= 8U)
				delete(*(void**)key);
			*(int*)capacity = 7;
			*(int*)((byte*)key + 16) = 0;
			*(short*)key = 0;
			delete((void*)_Rootnode);
			_Rootnode = node;
			// The loop ends once the left link it followed was the sentinel.
			if (*(sbyte*)((byte*)node + 45) != 0)
				break;
		}
	}

	/// <summary>
	/// The head node pointer lives at offset 4 of the tree. The head's left link gives the leftmost
	/// node, its parent link the root and its right link the rightmost node.
	/// </summary>
	internal static unsafe std.bds._Node** TreeLeftmost(std.bdf* self) => *(std.bds._Node***)((byte*)self + 4);
	internal static unsafe std.bds._Node** TreeRightmost(std.bdf* self) => (std.bds._Node**)(*(byte**)((byte*)self + 4) + 8);
	internal static unsafe std.bds._Node** TreeRoot(std.bdf* self) => (std.bds._Node**)(*(byte**)((byte*)self + 4) + 4);
	/// <summary>
	/// Frees only the head node; any other nodes still in the tree are not released here.
	/// </summary>
	internal static unsafe void TreeFreeHead(std.bdt* self) => delete(*(void**)((byte*)self + 4));
	internal static unsafe std.et* NodeKey(std.bds._Node* _Pnode) => (std.et*)((byte*)_Pnode + 12);
	internal static unsafe std.bdp* NodeAllocatorConstruct(std.bdp* self) => self;
	/// <summary>
	/// Half-open range check like TargetVectorInside, over 56-byte entries.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool EntryVectorInside(std.gj* self, std.gk* _Ptr) => _Ptr < *(std.gk**)((byte*)self + 4) && *(std.gk**)self <= _Ptr;
	/// <summary>
	/// Unlike the target array, each 56-byte element from first up to last is destroyed with tfv
	/// before the buffer is freed; an array with first equal to last skips the loop. All three
	/// pointers are zeroed afterwards, so the array reads as empty.
	/// </summary>
	internal static unsafe void EntryVectorTidy(std.gj* self)
	{
		if (*(void**)self != null)
		{
			aemq((std._Container_base0*)self);
			std.gk* last;
			last = *(std.gk**)((byte*)self + 4);
			std.gk* current;
			current = *(std.gk**)self;
			if (current != last)
				do
				{
					tfv((std.lh*)current);
					current = (std.gk*)((byte*)current + 56);
				}
				while (current != last);
			delete(*(void**)self);
		}
		*(int*)self = 0;
		*(int*)((byte*)self + 4) = 0;
		*(int*)((byte*)self + 8) = 0;
	}
	internal static unsafe void EntryVectorDestroyRange(std.gj* self, std.gk* first, std.gk* last)
	{
	}
	/// <summary>
	/// Zeroes the three pointers, the empty state that EntryVectorTidy also leaves.
	/// </summary>
	internal static unsafe std.bdu* EntryVectorValConstruct(std.bdu* self, std.kl* _Al)
	{
		*(int*)self = 0;
		*(int*)((byte*)self + 4) = 0;
		*(int*)((byte*)self + 8) = 0;
		return self;
	}
	internal static unsafe void EntryVectorValDestruct(std.bdu* self)
	{
	}
	internal static unsafe std.kl* EntryAllocatorConstruct(std.kl* self) => self;
	[SpecialName]
	internal static unsafe std.kl* EntryAllocatorConstruct(std.kl* self, std.kl* other) => self;
	/// <summary>
	/// Stores only the slot address; the iterator carries no reference to the container.
	/// </summary>
	internal static unsafe std.bde* TargetIteratorConstruct(std.bde* self, ITargetManager** _Parg, std._Container_base0* _Pvector)
	{
		*(ITargetManager***)self = _Parg;
		return self;
	}
	internal static unsafe ITargetManager** TargetConstIteratorValue(std.bda* self) => *(ITargetManager***)self;
	internal static unsafe std.bda* TargetConstIteratorIncrement(std.bda* self)
	{
		*(int*)self = *(int*)self + 4;
		return self;
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool TargetConstIteratorEqual(std.bda* self, std.bda* _Right) => *(int*)self == *(int*)_Right;
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool TreeConstIteratorEqual(std.bdb* self, std.bdb* _Right) => *(int*)self == *(int*)_Right;
	internal static unsafe std.bdj* TreeUncheckedIteratorArrow(std.bdi* self) => (std.bdj*)(*(byte**)self + 12);
	internal static unsafe std.bds._Node* TreeUncheckedIteratorNode(std.bdi* self) => *(std.bds._Node**)self;
	internal static unsafe std.bdg* TreeIteratorConstruct(std.bdg* self, std.bds._Node* _Pnode, std.bdt* _Plist)
	{
		*(std.bds._Node**)self = _Pnode;
		return self;
	}
	internal static unsafe std.bdj* TreeIteratorArrow(std.bdg* self) => (std.bdj*)(*(byte**)self + 12);
	internal static unsafe std.bdh* EntryIteratorConstruct(std.bdh* self, std.gk* _Parg, std._Container_base0* _Pvector)
	{
		*(std.gk**)self = _Parg;
		return self;
	}
	internal static unsafe std.gk* EntryIteratorArrow(std.bdh* self) => *(std.gk**)self;
	internal static unsafe std.bdk* EntryConstIteratorIncrement(std.bdk* self)
	{
		*(int*)self = *(int*)self + 56;
		return self;
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool EntryConstIteratorEqual(std.bdk* self, std.bdk* _Right) => *(int*)self == *(int*)_Right;
	/// <summary>
	/// The byte span from first to end, shifted right by 2 for 4-byte slots: 40 bytes give a
	/// capacity of 10.
	/// </summary>
	internal static unsafe uint TargetVectorCapacity(std.bdd* self) => (uint)(*(int*)((byte*)self + 8) - *(int*)self >> 2);
	/// <summary>
	/// Same arithmetic with the last pointer: 12 bytes between first and last mean 3 elements.
	/// </summary>
	internal static unsafe uint TargetVectorSize(std.bdd* self) => (uint)(*(int*)((byte*)self + 4) - *(int*)self >> 2);
	internal static unsafe uint TargetVectorMaxSize(std.bdd* self) => 1073741823U;
	internal static unsafe void TargetVectorDestroy(std.bdd* self, ITargetManager** _First, ITargetManager** _Last)
	{
	}
	/// <summary>
	/// Proposes one and a half times the current capacity, but never less than _Count. With
	/// capacity 10, half is 5 and the proposal is 15; a request for 20 returns 20. If adding half
	/// would pass the size cap, grown becomes 0, and _Count itself is returned.
	/// </summary>
	internal static unsafe uint TargetVectorGrowTo(std.bdd* self, uint _Count)
	{
		uint grown;
		var capacity = (uint)(*(int*)((byte*)self + 8) - *(int*)self >> 2);
		var half = capacity >> 1;
		if (1073741823U - half < capacity)
			grown = 0;
		else
			grown = half + capacity;
		var result = grown;
		if (grown < _Count)
			result = _Count;
		return result;
	}
	internal static unsafe void TargetAllocatorDeallocate(std.bdl* self, ITargetManager** _Ptr, uint _Count) => delete((void*)_Ptr);
	/// <summary>
	/// Node field accessors: colour byte at 44, nil byte at 45, and links at 0, 4 and 8.
	/// </summary>
	internal static unsafe sbyte* NodeIsNil(std.bds._Node* _Pnode) => (sbyte*)((byte*)_Pnode + 45);
	internal static unsafe std.bds._Node** NodeLeft(std.bds._Node* _Pnode) => (std.bds._Node**)_Pnode;
	internal static unsafe std.bds._Node** NodeParent(std.bds._Node* _Pnode) => (std.bds._Node**)((byte*)_Pnode + 4);
	internal static unsafe std.bds._Node** NodeRight(std.bds._Node* _Pnode) => (std.bds._Node**)((byte*)_Pnode + 8);
	internal static unsafe std.bdj* NodeValue(std.bds._Node* _Pnode) => (std.bdj*)((byte*)_Pnode + 12);
	[SpecialName]
	internal static unsafe std.bdp* NodeAllocatorConstruct(std.bdp* self, std.bdp* other) => self;
	internal static unsafe void NodeAllocatorDeallocate(std.bdv* self, std.bds._Node* _Ptr, uint _Count) => delete((void*)_Ptr);
	/// <summary>
	/// Division by 56 turns byte spans into entry counts; 168 bytes between first and end give a
	/// capacity of 3.
	/// </summary>
	internal static unsafe uint EntryVectorCapacity(std.gj* self) => (uint)((*(int*)((byte*)self + 8) - *(int*)self) / 56);
	internal static unsafe uint EntryVectorSize(std.gj* self) => (uint)((*(int*)((byte*)self + 4) - *(int*)self) / 56);
	internal static unsafe uint EntryVectorMaxSize(std.gj* self) => 76695844U;
	/// <summary>
	/// Destroys each entry in [_First, _Last) with tfv but keeps the storage. Equal bounds return
	/// at once, which the do-while needs because it runs its body before testing.
	/// </summary>
	internal static unsafe void EntryVectorDestroy(std.gj* self, std.gk* _First, std.gk* _Last)
	{
		if (_First == _Last)
			return;
		std.gk* _Ptr;
		_Ptr = _First;
		do
		{
			tfv((std.lh*)_Ptr);
			_Ptr = (std.gk*)((byte*)_Ptr + 56);
		}
		while (_Ptr != _Last);
	}
	/// <summary>
	/// Same growth rule as TargetVectorGrowTo, using 56-byte entry counts and the entry cap; a
	/// capacity of 4 grows to 6 unless _Count is larger.
	/// </summary>
	internal static unsafe uint EntryVectorGrowTo(std.gj* self, uint _Count)
	{
		uint grown;
		var capacity = (uint)((*(int*)((byte*)self + 8) - *(int*)self) / 56);
		var half = capacity >> 1;
		if (76695844U - half < capacity)
			grown = 0;
		else
			grown = half + capacity;
		var result = grown;
		if (grown < _Count)
			result = _Count;
		return result;
	}
	internal static unsafe void EntryAllocatorDeallocate(std.kl* self, std.gk* _Ptr, uint _Count) => delete((void*)_Ptr);
	internal static unsafe std.bda* TargetConstIteratorConstruct(std.bda* self, ITargetManager** _Parg, std._Container_base0* _Pvector)
	{
		*(ITargetManager***)self = _Parg;
		return self;
	}
	internal static unsafe void TargetConstIteratorCopy(std.bda* self, std.bda* other)
	{
	}
	internal static unsafe std.bdb* TreeConstIteratorConstruct(std.bdb* self, std.bds._Node* _Pnode, std.bdt* _Plist)
	{
		*(std.bds._Node**)self = _Pnode;
		return self;
	}
	internal static unsafe std.bdj* TreeConstIteratorValue(std.bdb* self) => (std.bdj*)(*(byte**)self + 12);
	internal static unsafe std.bdk* EntryConstIteratorConstruct(std.bdk* self, std.gk* _Parg, std._Container_base0* _Pvector)
	{
		*(std.gk**)self = _Parg;
		return self;
	}
	internal static unsafe std.gk* EntryConstIteratorValue(std.bdk* self) => *(std.gk**)self;
	internal static unsafe void EntryConstIteratorCopy(std.bdk* self, std.bdk* other)
	{
	}
	/// <summary>
	/// Storage for _Count pointers comes from adxn.
	/// </summary>
	internal static unsafe ITargetManager** TargetAllocatorAllocate(std.bdl* self, uint _Count) => adxn(_Count, 0U);
	internal static unsafe uint TargetAllocatorMaxSize(std.bdl* self) => 1073741823U;
	internal static unsafe sbyte* NodeColor(std.bds._Node* _Pnode) => (sbyte*)((byte*)_Pnode + 44);
	internal static unsafe std.bds* TreeValConstruct(std.bds* self, std.di* _Parg, std.bdp* _Al) => self;
	internal static unsafe std.bds._Node* NodeAllocatorAllocate(std.bdv* self, uint _Count) => adxp(_Count, 0U);
	internal static unsafe std.gk* EntryAllocatorAllocate(std.kl* self, uint _Count) => adxq(_Count, 0U);
	internal static unsafe uint EntryAllocatorMaxSize(std.kl* self) => 76695844U;
	internal static unsafe std.bdi* TreeUncheckedIteratorConstruct(std.bdi* self, std.bds._Node* _Pnode, std.bdt* _Plist)
	{
		*(std.bds._Node**)self = _Pnode;
		return self;
	}
	internal static unsafe std.bdw* TreeTraitsConstruct(std.bdw* self, std.di _Parg) => self;
	/// <summary>
	/// Builds an entry in place by passing both key strings to adye.
	/// </summary>
	internal static unsafe std.gk* EntryConstruct(std.gk* self, std.et* _Val1, std.et* _Val2)
	{
		adye((std.lh*)self, _Val1, _Val2);
		return self;
	}
	internal static unsafe ITargetManager** ForwardTarget(ITargetManager** _Val) => _Val;
	/// <summary>
	/// Copies one ITargetManager pointer into _Pdest when the destination is non-null; a null
	/// destination is skipped silently. If the copy throws before finishing, the catch calls the
	/// two-argument delete on the destination and then rethrows.
	/// </summary>
	internal static unsafe void ConstructTarget(std.bdl* _Alval, ITargetManager** _Pdest, ITargetManager** _Src)
	{
		var allocated = _Pdest;
		var _Constructed = false;
		try
		{
			if (_Pdest != null)
			{
				*(ITargetManager***)_Pdest = *(ITargetManager***)_Src;
				_Constructed = true;
			}
		}
		catch
		{
			if (!_Constructed)
				delete((void*)allocated, (void*)_Pdest);

			throw;
		}
	}
	internal static unsafe void ConstructTargetCopy(std.bdl* _Alval, ITargetManager** _Pdest, ITargetManager** _Src)
	{
		ITargetManager** allocated;
		var place = (void*)_Pdest;
		allocated = _Pdest;
		var _Constructed = false;
		try
		{
			if (_Pdest != null)
			{
				*(ITargetManager***)_Pdest = *(ITargetManager***)_Src;
				_Constructed = true;
			}
		}
		catch
		{
			if (!_Constructed)
				delete((void*)allocated, place);

			throw;
		}
	}
	/// <summary>
	/// The value is first passed to adyj on the tree's node side. Its result goes, with the
	/// position hint _Where, to adxs, which fills result.
	/// </summary>
	internal static unsafe std.bdg* TreeInsertAt(std.bdf* self, std.bdg* result, std.bdb _Where, std.bdj* _Val)
	{
		adxs(self, result, _Where, adyj((std.bdt*)self, _Val));
		return result;
	}
	internal static unsafe std.gk* ForwardEntry(std.gk* _Val) => _Val;
	/// <summary>
	/// Entry counterpart of ConstructTarget: adyq copies _Src into _Pdest, and the copy is skipped
	/// for a null destination.
	/// </summary>
	internal static unsafe void ConstructEntry(std.kl* _Alval, std.gk* _Pdest, std.gk* _Src)
	{
		var allocated = _Pdest;
		var _Constructed = false;
		try
		{
			if (_Pdest != null)
			{
				adyq(_Pdest, _Src);
				_Constructed = true;
			}
		}
		catch
		{
			if (!_Constructed)
				delete((void*)allocated, (void*)_Pdest);

			throw;
		}
	}
	/// <summary>
	/// Shifting right by 2 and multiplying by 4 rounds the span down to whole pointer slots; three
	/// pointers, 12 bytes, stay 12. memmove copies correctly when source and destination overlap.
	/// The returned pointer is one past the last slot written.
	/// </summary>
	internal static unsafe ITargetManager** CopyTargets(ITargetManager** _First, ITargetManager** _Last, ITargetManager** _Dest)
	{
		var byteCount = (uint)(((byte*)_Last - (byte*)_First >> 2) * 4);
		memmove((void*)_Dest, (void*)_First, byteCount);
		return (ITargetManager**)((byte*)_Dest + byteCount);
	}
	internal static unsafe std.bdj* ForwardString(std.bdj* _Val) => _Val;
	internal static unsafe void DestroyString(std.bdp* _Alval, std.bdj* _Pdest)
	{
		var capacity = (std.bdj*)((byte*)_Pdest + 20);
		if ((uint)(*(int*)capacity) >= 8U)
			delete(*(void**)_Pdest);
		*(int*)capacity = 7;
		*(int*)((byte*)_Pdest + 16) = 0;
		*(short*)_Pdest = 0;
	}
	internal static unsafe std.et* StringAsKey(std.bdj* _Val) => (std.et*)_Val;
	internal static unsafe psc.IPBLWriter** ForwardLibraryWriter(psc.IPBLWriter** _Arg) => _Arg;
	/// <summary>
	/// Same copy as CopyTargets, with the end computed from the destination that memmove returns.
	/// </summary>
	internal static unsafe ITargetManager** TargetVectorMove(std.bdd* self, ITargetManager** _First, ITargetManager** _Last, ITargetManager** _Ptr)
	{
		var byteCount = (uint)(((byte*)_Last - (byte*)_First >> 2) * 4);
		return (ITargetManager**)((byte*)memmove((void*)_Ptr, (void*)_First, byteCount) + byteCount);
	}
	internal static unsafe void DestroyTargets(ITargetManager** _First, ITargetManager** _Last, std.bdl* _Al)
	{
	}
	/// <summary>
	/// Entry moves go through adyz, using the allocator stored at offset 12 of the array.
	/// </summary>
	internal static unsafe std.gk* EntryVectorMove(std.gj* self, std.gk* _First, std.gk* _Last, std.gk* _Ptr) => adyz(_First, _Last, _Ptr, (std.kl*)((byte*)self + 12), 0U, default(std._Nonscalar_ptr_iterator_tag));
	/// <summary>
	/// Walks [_First, _Last) in 56-byte steps calling tfv; equal bounds return at once.
	/// </summary>
	internal static unsafe void DestroyEntries(std.gk* _First, std.gk* _Last, std.kl* _Al)
	{
		if (_First == _Last)
			return;
		std.gk* _Ptr;
		_Ptr = _First;
		do
		{
			tfv((std.lh*)_Ptr);
			_Ptr = (std.gk*)((byte*)_Ptr + 56);
		}
		while (_Ptr != _Last);
	}
	internal static unsafe std.bdv* NodeAllocatorRebind(std.bdv* self, std.bdp* @_Unused_alnode) => self;
	internal static unsafe void ConstructTargetAt(std.bdl* self, ITargetManager** _Ptr, ITargetManager** _Val)
	{
		ITargetManager** allocated;
		var place = (void*)_Ptr;
		allocated = _Ptr;
		var _Constructed = false;
		try
		{
			if (_Ptr != null)
			{
				*(ITargetManager***)_Ptr = *(ITargetManager***)_Val;
				_Constructed = true;
			}
		}
		catch
		{
			if (!_Constructed)
				delete((void*)allocated, place);

			throw;
		}
	}
	/// <summary>
	/// Same string reset as KeyStringTidy, applied to a value held in a tree node.
	/// </summary>
	internal static unsafe void DestroyNodeValue(std.bdp* self, std.bdj* _Ptr)
	{
		var capacity = (std.bdj*)((byte*)_Ptr + 20);
		if ((uint)(*(int*)capacity) >= 8U)
			delete(*(void**)_Ptr);
		*(int*)capacity = 7;
		*(int*)((byte*)_Ptr + 16) = 0;
		*(short*)_Ptr = 0;
	}
	internal static unsafe void ConstructEntryAt(std.kl* self, std.gk* _Ptr, std.gk* _Val)
	{
		var allocated = _Ptr;
		var _Constructed = false;
		try
		{
			if (_Ptr != null)
			{
				adyq(_Ptr, _Val);
				_Constructed = true;
			}
		}
		catch
		{
			if (!_Constructed)
				delete((void*)allocated, (void*)_Ptr);

			throw;
		}
	}
	/// <summary>
	/// The element count is stored at offset 8, so it is read without walking the tree.
	/// </summary>
	internal static unsafe uint TreeSize(std.bdf* self) => (uint)(*(int*)((byte*)self + 8));
	internal static unsafe std.bdb* TreeConstIteratorConstruct(std.bdb* self)
	{
		*(int*)self = 0;
		return self;
	}
	/// <summary>
	/// Backward tree steps are delegated to adxz, just as forward steps go to adut.
	/// </summary>
	internal static unsafe std.bdb* TreeConstIteratorDecrement(std.bdb* self)
	{
		adxz((std.bdi*)self);
		return self;
	}
	internal static unsafe uint TreeMaxSize(std.bdf* self) => 134217727U;
	internal static unsafe std.bdi* TreeUncheckedIteratorConstruct(std.bdi* self)
	{
		*(int*)self = 0;
		return self;
	}
	internal static unsafe std.bdg* TreeIteratorDecrement(std.bdg* self)
	{
		adxz((std.bdi*)self);
		return self;
	}
	internal static unsafe uint NodeAllocatorMaxSize(std.bdp* self) => 134217727U;
	internal static unsafe ITargetManager** MoveTarget(ITargetManager** _Arg) => _Arg;
	internal static unsafe void EmplaceTarget(std.bdl* self, ITargetManager** _Ptr, ITargetManager** _Val)
	{
		var allocated = _Ptr;
		var _Constructed = false;
		try
		{
			if (_Ptr != null)
			{
				*(ITargetManager***)_Ptr = *(ITargetManager***)_Val;
				_Constructed = true;
			}
		}
		catch
		{
			if (!_Constructed)
				delete((void*)allocated, (void*)_Ptr);

			throw;
		}
	}
	internal static unsafe ITargetManager** ForwardTargetReference(ITargetManager** _Arg) => _Arg;
	internal static unsafe std.bdj* MoveString(std.bdj* _Arg) => _Arg;
	internal static unsafe std._Scalar_ptr_iterator_tag TargetIteratorCategory(ITargetManager** first, ITargetManager** last) => default(std._Scalar_ptr_iterator_tag);
	/// <summary>
	/// Overload chosen by the scalar tag; it does the same whole-slot memmove as the untagged
	/// CopyTargets.
	/// </summary>
	internal static unsafe ITargetManager** CopyTargets(ITargetManager** _First, ITargetManager** _Last, ITargetManager** _Dest, std._Scalar_ptr_iterator_tag _Scalar)
	{
		var byteCount = (uint)(((byte*)_Last - (byte*)_First >> 2) * 4);
		memmove((void*)_Dest, (void*)_First, byteCount);
		return (ITargetManager**)((byte*)_Dest + byteCount);
	}
	internal static unsafe ITargetManager** UninitializedMoveTargets(ITargetManager** _First, ITargetManager** _Last, ITargetManager** _Dest, std.bdl* _Al)
	{
		var byteCount = (uint)(((byte*)_Last - (byte*)_First >> 2) * 4);
		return (ITargetManager**)((byte*)memmove((void*)_Dest, (void*)_First, byteCount) + byteCount);
	}
	internal static unsafe void DestroyTargets(ITargetManager** _First, ITargetManager** _Last, std.bdl* _Al, std._Scalar_ptr_iterator_tag _Scalar)
	{
	}
	/// <summary>
	/// Entries are not copied as raw bytes: moves go through adyz with the non-scalar tag instead
	/// of memmove.
	/// </summary>
	internal static unsafe std.gk* UninitializedMoveEntries(std.gk* _First, std.gk* _Last, std.gk* _Dest, std.kl* _Al) => adyz(_First, _Last, _Dest, _Al, 0U, default(std._Nonscalar_ptr_iterator_tag));
	internal static unsafe std._Nonscalar_ptr_iterator_tag EntryIteratorCategory(std.gk* first, std.gk* last) => default(std._Nonscalar_ptr_iterator_tag);
	internal static unsafe void DestroyEntries(std.gk* _First, std.gk* _Last, std.kl* _Al, std._Nonscalar_ptr_iterator_tag @_Unused)
	{
		if (_First == _Last)
			return;
		do
		{
			tfv((std.lh*)_First);
			_First = (std.gk*)((byte*)_First + 56);
		}
		while (_First != _Last);
	}
	internal static unsafe void ConstructTargetPointer(ITargetManager** _Ptr, ITargetManager** _Val)
	{
		ITargetManager** allocated;
		var place = (void*)_Ptr;
		allocated = _Ptr;
		var _Constructed = false;
		try
		{
			if (_Ptr != null)
			{
				*(ITargetManager***)_Ptr = *(ITargetManager***)_Val;
				_Constructed = true;
			}
		}
		catch
		{
			if (!_Constructed)
				delete((void*)allocated, place);

			throw;
		}
	}
	internal static unsafe void DestroyStringValue(std.bdj* _Ptr)
	{
		var capacity = (std.bdj*)((byte*)_Ptr + 20);
		if ((uint)(*(int*)capacity) >= 8U)
			delete(*(void**)_Ptr);
		*(int*)capacity = 7;
		*(int*)((byte*)_Ptr + 16) = 0;
		*(short*)_Ptr = 0;
	}
	internal static unsafe std.bdg* ForwardTreeIterator(std.bdg* _Arg) => _Arg;
	/// <summary>
	/// Resets the string as KeyStringTidy does, then frees the object itself only when bit 0 of
	/// _Flags is set. With flags 0 the contents are torn down but the storage is kept. The object
	/// address is returned either way.
	/// </summary>
	internal static unsafe void* StringDeletingDestructor(std.bdj* self, uint _Flags)
	{
		var capacity = (std.bdj*)((byte*)self + 20);
		if ((uint)(*(int*)capacity) >= 8U)
			delete(*(void**)self);
		*(int*)capacity = 7;
		*(int*)((byte*)self + 16) = 0;
		*(short*)self = 0;
		if ((_Flags & 1U) != 0U)
			delete((void*)self);
		return (void*)self;
	}
	internal static unsafe void ConstructNodeString(std.bdp* _Alval, std.bdj* _Pdest, std.bdj* _Src) => adzd(_Alval, _Pdest, _Src);
	/// <summary>
	/// Returns null whatever argument it is given.
	/// </summary>
	internal static unsafe ITargetManager** NullTarget(ITargetManager** value) => (ITargetManager**)null;
	internal static unsafe ITargetManager** UninitializedCopyTargets(ITargetManager** _First, ITargetManager** _Last, ITargetManager** _Dest, std.bdl* @_Unused_alnode, ITargetManager** @_Unused_allocNode, std._Scalar_ptr_iterator_tag @_Unused_scalar)
	{
		var byteCount = (uint)(((byte*)_Last - (byte*)_First >> 2) * 4);
		return (ITargetManager**)((byte*)memmove((void*)_Dest, (void*)_First, byteCount) + byteCount);
	}
	internal static unsafe std.gk* NullEntry(std.gk* value) => (std.gk*)null;
	internal static unsafe void DestroyEntryValue(std.kl* _Alval, std.gk* _Pdest) => tfv((std.lh*)_Pdest);
	internal static unsafe std.bdg* ForwardInsertResult(std.bdg* _Arg) => _Arg;
	internal static unsafe void DestroyEntryAt(std.kl* self, std.gk* _Ptr) => tfv((std.lh*)_Ptr);
	internal static unsafe void DestroyEntryItem(std.gk* _Ptr) => tfv((std.lh*)_Ptr);
	/// <summary>
	/// Runs tfv first, then frees the entry itself when bit 0 of _Flags is set.
	/// </summary>
	internal static unsafe void* EntryDeletingDestructor(std.gk* self, uint _Flags)
	{
		tfv((std.lh*)self);
		if ((_Flags & 1U) != 0U)
			delete((void*)self);
		return (void*)self;
	}
	internal static unsafe psc.IPBLWriter** MoveLibraryWriter(psc.IPBLWriter** _Arg) => _Arg;
	/// <summary>
	/// The project name is the string at offset 4 of the writer object; the file is at 32 and the
	/// description at 60.
	/// </summary>
	internal static unsafe std.et* GetProjectName(psc.IProjectWriter* self) => (std.et*)((byte*)self + 4);
	internal static unsafe std.et* GetProjectFile(psc.IProjectWriter* self) => (std.et*)((byte*)self + 32);
	/// <summary>
	/// Assigns the description through szg, passing 0 and uint.MaxValue, and returns true in every
	/// case.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool SetDescription(psc.IProjectWriter* self, std.et* description)
	{
		szg((std.et*)((byte*)self + 60), description, 0U, uint.MaxValue);
		return true;
	}
	internal static unsafe std.et* GetDescription(psc.IProjectWriter* self) => (std.et*)((byte*)self + 60);
	/// <summary>
	/// Writes the empty inline string state (capacity 7, length 0, zero first character) without
	/// freeing anything. This overwrites whatever was there before, so it belongs on memory that
	/// holds no live string.
	/// </summary>
	internal static unsafe pb2cs.PBLWriter.EntryInfo* EntryInfoConstruct(pb2cs.PBLWriter.EntryInfo* self)
	{
		*(int*)((byte*)self + 20) = 7;
		*(int*)((byte*)self + 16) = 0;
		*(short*)self = 0;
		return self;
	}
	/// <summary>
	/// Frees a heap buffer when the capacity is 8 or more, then returns to the same empty state
	/// that EntryInfoConstruct sets.
	/// </summary>
	internal static unsafe void EntryInfoDestruct(pb2cs.PBLWriter.EntryInfo* self)
	{
		var capacity = (pb2cs.PBLWriter.EntryInfo*)((byte*)self + 20);
		if ((uint)(*(int*)capacity) >= 8U)
			delete(*(void**)self);
		*(int*)capacity = 7;
		*(int*)((byte*)self + 16) = 0;
		*(short*)self = 0;
	}
	/// <summary>
	/// Assigns the comment into the string at offset 8 with szg, then passes that same string to
	/// aemn.
	/// </summary>
	internal static unsafe void SetComment(pb2cs.PBLWriter* self, std.et* comment)
	{
		var value = (std.et*)((byte*)self + 8);
		szg((std.et*)value, comment, 0U, uint.MaxValue);
		aemn((std.et*)value);
	}
	/// <summary>
	/// Runs aeai and then adzo on the member at offset 40, in that order.
	/// </summary>
	internal static unsafe void ProjectWriterDestruct(pb2cs.ProjectWriter* self)
	{
		var member = (pb2cs.ProjectWriter*)((byte*)self + 40);
		aeai(member);
		adzo((psc.IProjectWriter*)(void*)member);
	}
	internal static unsafe std.et* GetProjectWriterName(pb2cs.ProjectWriter* self) => (std.et*)((byte*)self + 8);
	/// <summary>
	/// Same sequence as ProjectWriterDestruct, using aeaq on the member at offset 64.
	/// </summary>
	internal static unsafe void PBWWriterDestruct(pb2cs.PBWWriter* self)
	{
		var value = (pb2cs.PBWWriter*)((byte*)self + 64);
		aeaq(value);
		adzo((psc.IProjectWriter*)(void*)value);
	}
	/// <summary>
	/// Tears down with aeas, then frees the object when bit 0 of _Flags is set.
	/// </summary>
	internal static unsafe void* TargetInfoDeletingDestructor(pb2cs.PBWWriter.TargetInfo* self, uint _Flags)
	{
		aeas(self);
		if ((_Flags & 1U) != 0U)
			delete((void*)self);
		return (void*)self;
	}
	/// <summary>
	/// Same sequence as the other writer destructors, using aebj on the member at offset 188.
	/// </summary>
	internal static unsafe void PBTWriterDestruct(pb2cs.PBTWriter* self)
	{
		var value = (pb2cs.PBTWriter*)((byte*)self + 188);
		aebj(value);
		adzo((psc.IProjectWriter*)(void*)value);
	}
	/// <summary>
	/// Tears down with aebi, then frees the object when bit 0 of _Flags is set.
	/// </summary>
	internal static unsafe void* LibraryInfoDeletingDestructor(pb2cs.PBTWriter.LibraryInfo* self, uint _Flags)
	{
		aebi(self);
		if ((_Flags & 1U) != 0U)
			delete((void*)self);
		return (void*)self;
	}
	/// <summary>
	/// Resets the exception's string field with the same logic as the other string teardowns.
	/// </summary>
	internal static unsafe void WpfProjectExceptionDestruct(pb2cs.WpfProjectException* self)
	{
		var capacity = (pb2cs.WpfProjectException*)((byte*)self + 20);
		if ((uint)(*(int*)capacity) >= 8U)
			delete(*(void**)self);
		*(int*)capacity = 7;
		*(int*)((byte*)self + 16) = 0;
		*(short*)self = 0;
	}
	/// <summary>
	/// Puts this exception's string into the empty state before szg copies other into it, so szg
	/// never reads leftover capacity or length values.
	/// </summary>
	[SpecialName]
	internal static unsafe pb2cs.WpfProjectException* WpfProjectExceptionCopy(pb2cs.WpfProjectException* self, pb2cs.WpfProjectException* other)
	{
		*(int*)((byte*)self + 20) = 7;
		*(int*)((byte*)self + 16) = 0;
		*(short*)self = 0;
		szg((std.et*)self, (std.et*)other, 0U, uint.MaxValue);
		return self;
	}
}
