/*
 * Converts a packed color word into a System.Drawing.Color, copies application-object and font
 * records field by field at fixed byte offsets, and maps an integer code onto PBTargetType. It
 * also supplies the low-level pieces behind the writers' growable pointer arrays and linked nodes.
 * The three arrays, for TargetInfo, LibraryInfo and EntryInfo pointers, share one layout: begin at
 * offset 0, end at offset 4 and capacity end at offset 8, each a 32-bit address, so element counts
 * are byte differences divided by 4. A container is zeroed by its init routine, filled by its
 * append routine, walked from begin to end, and released by its free routine, which leaves it
 * zeroed again. Nodes keep links at offsets 0, 4 and 8, a payload at 12 and two flag bytes at 236
 * and 237.
 */
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;
using System.Security;

using std;
using pb2cs;
using Sybase.EvmeLin.LibraryManager;

internal unsafe partial class Module1
{
	/// <summary>
	/// Picks the source of a 0x00BBGGRR value by testing flag bits in a fixed order. Bits 30, 25,
	/// 28 and 26 each select a fixed GetSysColor index, and bit 27 treats the low 24 bits as an
	/// index. When several flags are set, the first one tested wins, so bit 30 overrides all the
	/// others. With no flag bit set, the low 24 bits are used directly.
	/// </summary>
	internal static Color aebq(PBTWriter* writer, uint pbColor)
	{
		uint bgr;
		if ((pbColor & 1 << 30) != 0)
		{
			bgr = GetSysColor(5);
		}
		else if ((pbColor & 1 << 25) != 0)
		{
			bgr = GetSysColor(8);
		}
		else if ((pbColor & 1 << 28) != 0)
		{
			bgr = GetSysColor(12);
		}
		else if ((pbColor & 1 << 26) != 0)
		{
			bgr = GetSysColor(15);
		}
		else if ((pbColor & 1 << 27) != 0)
		{
			// Indexes 0–127 go to GetSysColor. From 128 up, fixed values apply: 128 gives 0xFF0000
			// (blue 255), 129 gives 0x0000FF (red 255), 130 and 131 give 0x800080, and 132 or more
			// gives white.
			uint index = pbColor & 16777215;
			if (index > 127)
			{
				switch (index - 128)
				{
				case 0u:
					bgr = 16711680;
					break;
				case 1u:
					bgr = 255;
					break;
				case 2u:
				case 3u:
					bgr = 8388736;
					break;
				default:
					bgr = 16777215;
					break;
				}
			}
			else
			{
				bgr = GetSysColor((int)index);
			}
		}
		else
		{
			// Example: 0x00FF8000 has no flag bits, so bgr is 0xFF8000 and the result is red 0x00,
			// green 0x80, blue 0xFF.
			bgr = (pbColor & 16777215);
		}
		// The low byte becomes red, the next green and the third blue. The byte casts drop any
		// higher bits, and the three-argument FromArgb sets alpha to 255.
		return Color.FromArgb((byte)bgr, (byte)(bgr >> 8), (byte)(bgr >> 16));
	}

	/// <summary>
	/// Copies a whole AppObjectInfo: first the field at offset 0 through szg over the range 0 to
	/// uint.MaxValue, then the font block at offset 28 via aebv. Returns target so calls can be
	/// chained; aeco performs the same two steps on a map entry.
	/// </summary>
	internal static psc.AppObjectInfo* aebu(psc.AppObjectInfo* target, psc.AppObjectInfo* source)
	{
		szg((et*)target, (et*)source, 0u, uint.MaxValue);
		aebv((psc.AppFontLib*)((byte*)target + 28), (psc.AppFontLib*)((byte*)source + 28));
		return target;
	}

	/// <summary>
	/// The font block holds four 40-byte AppFontInfo records at offsets 0, 40, 80 and 120, followed
	/// by two 32-bit values at 160 and 164 that are copied raw, so the block spans at least 168
	/// bytes.
	/// </summary>
	internal static psc.AppFontLib* aebv(psc.AppFontLib* target, psc.AppFontLib* source)
	{
		aebw((psc.AppFontInfo*)target, (psc.AppFontInfo*)source);
		aebw((psc.AppFontInfo*)((byte*)target + 40), (psc.AppFontInfo*)((byte*)source + 40));
		aebw((psc.AppFontInfo*)((byte*)target + 80), (psc.AppFontInfo*)((byte*)source + 80));
		aebw((psc.AppFontInfo*)((byte*)target + 120), (psc.AppFontInfo*)((byte*)source + 120));
		*(int*)((byte*)target + 160) = *(int*)((byte*)source + 160);
		*(int*)((byte*)target + 164) = *(int*)((byte*)source + 164);
		return target;
	}

	/// <summary>
	/// Copies four 16-bit fields (offsets 0–6) and two bytes (8 and 9) directly, then the field at
	/// offset 12 through szg into the target's existing field; bytes 10 and 11 are not written.
	/// aawe differs only in resetting the field at 12 first.
	/// </summary>
	internal static psc.AppFontInfo* aebw(psc.AppFontInfo* target, psc.AppFontInfo* source)
	{
		psc.AppFontInfo* result = target;
		*(short*)target = *(short*)source;
		*(short*)((byte*)target + 2) = *(short*)((byte*)source + 2);
		*(short*)((byte*)target + 4) = *(short*)((byte*)source + 4);
		*(short*)((byte*)target + 6) = *(short*)((byte*)source + 6);
		*((byte*)target + 8) = *((byte*)source + 8);
		*((byte*)target + 9) = *((byte*)source + 9);
		szg((et*)((byte*)target + 12), (et*)((byte*)source + 12), 0u, uint.MaxValue);
		return result;
	}

	/// <summary>
	/// Passes name to tiu together with the field at offset 108 of the writer, then reports success
	/// unconditionally, so no outcome of tiu reaches the caller.
	/// </summary>
	[return: MarshalAs(UnmanagedType.I1)]
	internal static bool aeby(PBTWriter* writer, et* name)
	{
		tiu((ez*)((byte*)writer + 108), name);
		return true;
	}

	/// <summary>
	/// Only 1 and 2 are recognised: 1 maps to PBAPPLICATION and 2 to PBCOMPONENT. Every other
	/// value, including 0 and negatives, falls back to PBLIBRARY.
	/// </summary>
	internal static PBTargetType aecb(PBTWriter* writer, int mTarget)
	{
		PBTargetType result;
		if (mTarget == 1)
		{
			result = PBTargetType.PBAPPLICATION;
		}
		else if (mTarget == 2)
		{
			result = PBTargetType.PBCOMPONENT;
		}
		else
		{
			result = PBTargetType.PBLIBRARY;
		}
		return result;
	}

	internal static void aecf(beo* self)
	{
		aedm((bev*)self);
	}

	/// <summary>
	/// Works on the part of the object that starts at offset 108, treated as a PBLWriter. aech runs
	/// on it first, then adzo runs on the same address viewed as psc.IProjectWriter.
	/// </summary>
	internal static void aecg(PBLWriter* self)
	{
		PBLWriter* writer = (PBLWriter*)((byte*)self + 108);
		aech(writer);
		adzo((psc.IProjectWriter*)writer);
	}

	/// <summary>
	/// Resets the field at self to an empty state and, when bit 0 of flags is set, also frees self;
	/// self is returned either way, so with that bit set the result must not be dereferenced. A
	/// capacity of 8 or more at offset 20 means the first word is a separate buffer, which is
	/// deleted. After the reset the capacity is 7, the length at 16 is 0 and the first 16-bit unit
	/// is 0.
	/// </summary>
	internal static void* aeci(PBLWriter.EntryInfo* self, uint flags)
	{
		int* capacity = (int*)((byte*)self + 20);
		if (8u <= (uint)(*capacity))
		{
			delete((void*)*(int*)self);
		}
		*capacity = 7;
		*(int*)((byte*)self + 16) = 0;
		*(short*)self = 0;
		if ((flags & 1) != 0)
		{
			delete(self);
		}
		return self;
	}

	/// <summary>
	/// Obtains the AppObjectInfo that aedl returns for appName from the container at offset 52,
	/// then overwrites it with info using the same steps as aebu. Always returns true.
	/// </summary>
	[return: MarshalAs(UnmanagedType.I1)]
	internal static bool aeco(PBLWriter* self, et* appName, psc.AppObjectInfo* info)
	{
		psc.AppObjectInfo* appInfo = aedl((beo*)((byte*)self + 52), appName);
		szg((et*)appInfo, (et*)info, 0u, uint.MaxValue);
		aebv((psc.AppFontLib*)((byte*)appInfo + 28), (psc.AppFontLib*)((byte*)info + 28));
		return true;
	}

	/// <summary>
	/// Starts a pointer array empty, with begin, end and capacity end all 0.
	/// </summary>
	internal static bep* aecs(bep* self)
	{
		*(int*)self = 0;
		*(int*)((byte*)self + 4) = 0;
		*(int*)((byte*)self + 8) = 0;
		return self;
	}

	/// <summary>
	/// Frees the buffer only when begin is non-zero, after running aemq on the container base. It
	/// then zeroes all three words, so a second call finds nothing to free.
	/// </summary>
	internal static void aect(bep* self)
	{
		if (*(int*)self != 0)
		{
			aemq((_Container_base0*)self);
			delete((void*)*(int*)self);
		}
		*(int*)self = 0;
		*(int*)((byte*)self + 4) = 0;
		*(int*)((byte*)self + 8) = 0;
	}

	/// <summary>
	/// Copies begin into the iterator. aecv below copies end, so an empty array yields two equal
	/// iterators.
	/// </summary>
	internal static beq* aecu(bep* self, beq* result)
	{
		*(int*)result = *(int*)self;
		return result;
	}

	internal static beq* aecv(bep* self, beq* result)
	{
		*(int*)result = *(int*)((byte*)self + 4);
		return result;
	}

	/// <summary>
	/// Appends the pointer stored at _Val. When _Val points into the array's own storage, its
	/// position is first saved as an index, because growing through aeed may move the buffer and
	/// leave _Val dangling. The element is then read from the current buffer at that index.
	/// Example: begin 0x1000 and _Val 0x1008 give index 2, which is read back as begin+8 after any
	/// move.
	/// </summary>
	internal static void aecw(bep* self, PBWWriter.TargetInfo** _Val)
	{
		uint last = (uint)(*(int*)((byte*)self + 4));
		// In range means begin ≤ _Val < end, with both compared as unsigned addresses.
		if ((uint)_Val < last && (uint)(*(int*)self) <= (uint)_Val)
		{
			int index = ((int)_Val - *(int*)self) >> 2;
			// A full array, where end equals capacity end, is grown by at least one slot before
			// the write.
			if (last == (uint)(*(int*)((byte*)self + 8)))
			{
				aeed(self, 1u);
			}
			PBWWriter.TargetInfo** source = (PBWWriter.TargetInfo**)(index * 4 + *(int*)self);
			PBWWriter.TargetInfo** slot = (PBWWriter.TargetInfo**)(*(int*)((byte*)self + 4));
			try
			{
				if (slot != null)
				{
					*slot = *source;
				}
			}
			catch
			{
				// If the write throws, the slot is passed to delete and the exception is rethrown,
				// and end is not advanced.
				delete((void*)slot, (void*)slot);
				throw;
			}
			*(int*)((byte*)self + 4) += 4;
			return;
		}
		// Outside-the-array case: _Val is read after growth, which holds because it cannot point
		// into the moved buffer.
		if (last == (uint)(*(int*)((byte*)self + 8)))
		{
			aeed(self, 1u);
		}
		PBWWriter.TargetInfo** newSlot = (PBWWriter.TargetInfo**)(*(int*)((byte*)self + 4));
		try
		{
			if (newSlot != null)
			{
				*newSlot = *_Val;
			}
		}
		catch
		{
			delete((void*)newSlot, (void*)newSlot);
			throw;
		}
		*(int*)((byte*)self + 4) += 4;
	}

	/// <summary>
	/// Same empty start as aecs, for the LibraryInfo array.
	/// </summary>
	internal static ber* aecy(ber* self)
	{
		*(int*)self = 0;
		*(int*)((byte*)self + 4) = 0;
		*(int*)((byte*)self + 8) = 0;
		return self;
	}

	/// <summary>
	/// Same release-then-zero sequence as aect, for the LibraryInfo array.
	/// </summary>
	internal static void aecz(ber* self)
	{
		if (*(int*)self != 0)
		{
			aemq((_Container_base0*)self);
			delete((void*)*(int*)self);
		}
		*(int*)self = 0;
		*(int*)((byte*)self + 4) = 0;
		*(int*)((byte*)self + 8) = 0;
	}

	internal static bes* aeda(ber* self, bes* result)
	{
		*(int*)result = *(int*)self;
		return result;
	}

	internal static bes* aedb(ber* self, bes* result)
	{
		*(int*)result = *(int*)((byte*)self + 4);
		return result;
	}

	/// <summary>
	/// Same append as aecw, for LibraryInfo pointers, growing through aeel. The index-based re-read
	/// keeps appends of the array's own elements valid across a move.
	/// </summary>
	internal static void aedc(ber* self, PBTWriter.LibraryInfo** _Val)
	{
		uint last = (uint)(*(int*)((byte*)self + 4));
		if ((uint)_Val < last && (uint)(*(int*)self) <= (uint)_Val)
		{
			int index = ((int)_Val - *(int*)self) >> 2;
			if (last == (uint)(*(int*)((byte*)self + 8)))
			{
				aeel(self, 1u);
			}
			PBTWriter.LibraryInfo** source = (PBTWriter.LibraryInfo**)(index * 4 + *(int*)self);
			PBTWriter.LibraryInfo** slot = (PBTWriter.LibraryInfo**)(*(int*)((byte*)self + 4));
			try
			{
				if (slot != null)
				{
					*slot = *source;
				}
			}
			catch
			{
				delete((void*)slot, (void*)slot);
				throw;
			}
			*(int*)((byte*)self + 4) += 4;
			return;
		}
		if (last == (uint)(*(int*)((byte*)self + 8)))
		{
			aeel(self, 1u);
		}
		PBTWriter.LibraryInfo** newSlot = (PBTWriter.LibraryInfo**)(*(int*)((byte*)self + 4));
		try
		{
			if (newSlot != null)
			{
				*newSlot = *_Val;
			}
		}
		catch
		{
			delete((void*)newSlot, (void*)newSlot);
			throw;
		}
		*(int*)((byte*)self + 4) += 4;
	}

	/// <summary>
	/// Same empty start, for the EntryInfo array.
	/// </summary>
	internal static bet* aede(bet* self)
	{
		*(int*)self = 0;
		*(int*)((byte*)self + 4) = 0;
		*(int*)((byte*)self + 8) = 0;
		return self;
	}

	internal static void aedf(bet* self)
	{
		if (*(int*)self != 0)
		{
			aemq((_Container_base0*)self);
			delete((void*)*(int*)self);
		}
		*(int*)self = 0;
		*(int*)((byte*)self + 4) = 0;
		*(int*)((byte*)self + 8) = 0;
	}

	internal static beu* aedg(bet* self, beu* result)
	{
		*(int*)result = *(int*)self;
		return result;
	}

	internal static beu* aedh(bet* self, beu* result)
	{
		*(int*)result = *(int*)((byte*)self + 4);
		return result;
	}

	/// <summary>
	/// Same append, for EntryInfo pointers, growing through aeet.
	/// </summary>
	internal static void aedi(bet* self, PBLWriter.EntryInfo** _Val)
	{
		uint last = (uint)(*(int*)((byte*)self + 4));
		if ((uint)_Val < last && (uint)(*(int*)self) <= (uint)_Val)
		{
			int index = ((int)_Val - *(int*)self) >> 2;
			if (last == (uint)(*(int*)((byte*)self + 8)))
			{
				aeet(self, 1u);
			}
			PBLWriter.EntryInfo** source = (PBLWriter.EntryInfo**)(index * 4 + *(int*)self);
			PBLWriter.EntryInfo** slot = (PBLWriter.EntryInfo**)(*(int*)((byte*)self + 4));
			try
			{
				if (slot != null)
				{
					*slot = *source;
				}
			}
			catch
			{
				delete((void*)slot, (void*)slot);
				throw;
			}
			*(int*)((byte*)self + 4) += 4;
			return;
		}
		if (last == (uint)(*(int*)((byte*)self + 8)))
		{
			aeet(self, 1u);
		}
		PBLWriter.EntryInfo** newSlot = (PBLWriter.EntryInfo**)(*(int*)((byte*)self + 4));
		try
		{
			if (newSlot != null)
			{
				*newSlot = *_Val;
			}
		}
		catch
		{
			delete((void*)newSlot, (void*)newSlot);
			throw;
		}
		*(int*)((byte*)self + 4) += 4;
	}

	/// <summary>
	/// Copies the word at offset 4 of the node container, which aeht reads as the head node
	/// pointer, into the iterator.
	/// </summary>
	internal static bew* aedn(bev* self, bew* result)
	{
		*(int*)result = *(int*)((byte*)self + 4);
		return result;
	}

	/// <summary>
	/// Dereferences the iterator, whose only word is the address of the current element.
	/// </summary>
	internal static PBWWriter.TargetInfo** aedp(beq* self)
	{
		return (PBWWriter.TargetInfo**)(*(int*)self);
	}

	/// <summary>
	/// Advances by one 4-byte element, with no bounds check against end.
	/// </summary>
	internal static beq* aedq(beq* self)
	{
		*(int*)self += 4;
		return self;
	}

	/// <summary>
	/// Iterators compare by their stored address only; the result is true when the addresses
	/// differ.
	/// </summary>
	[return: MarshalAs(UnmanagedType.I1)]
	internal static bool aedr(bek* self, bek* _Right)
	{
		return *(int*)self != *(int*)(uint*)_Right;
	}

	internal static PBTWriter.LibraryInfo** aeds(bes* self)
	{
		return (PBTWriter.LibraryInfo**)(*(int*)self);
	}

	internal static bes* aedt(bes* self)
	{
		*(int*)self += 4;
		return self;
	}

	[return: MarshalAs(UnmanagedType.I1)]
	internal static bool aedu(bel* self, bel* _Right)
	{
		return *(int*)self != *(int*)(uint*)_Right;
	}

	internal static PBLWriter.EntryInfo** aedv(beu* self)
	{
		return (PBLWriter.EntryInfo**)(*(int*)self);
	}

	internal static beu* aedw(beu* self)
	{
		*(int*)self += 4;
		return self;
	}

	[return: MarshalAs(UnmanagedType.I1)]
	internal static bool aedx(bem* self, bem* _Right)
	{
		return *(int*)self != *(int*)(uint*)_Right;
	}

	[return: MarshalAs(UnmanagedType.I1)]
	internal static bool aedy(ben* self, ben* _Right)
	{
		return *(int*)self != *(int*)(uint*)_Right;
	}

	internal static void aedz(bfd* self)
	{
		aeea((bfe*)self);
	}

	/// <summary>
	/// True when _Ptr lies in [begin, end). aecw applies the same test to detect appends from the
	/// array's own elements.
	/// </summary>
	[return: MarshalAs(UnmanagedType.I1)]
	internal static bool aeec(bep* self, PBWWriter.TargetInfo** _Ptr)
	{
		return (uint)_Ptr < (uint)(*(int*)((byte*)self + 4)) && (uint)(*(int*)self) <= (uint)_Ptr;
	}

	internal static void aeee(bep* self)
	{
		if (*(int*)self != 0)
		{
			aemq((_Container_base0*)self);
			delete((void*)*(int*)self);
		}
		*(int*)self = 0;
		*(int*)((byte*)self + 4) = 0;
		*(int*)((byte*)self + 8) = 0;
	}

    internal static void aeef(bep* self, PBWWriter.TargetInfo** first, PBWWriter.TargetInfo** last)
    {
    }

	internal static bff* aeeg(bff* self, bex* _Al)
	{
		*(int*)self = 0;
		*(int*)((byte*)self + 4) = 0;
		*(int*)((byte*)self + 8) = 0;
		return self;
	}

	internal static void aeeh(bff* self)
	{
	}

	internal static bex* aeei(bex* self)
	{
		return self;
	}

	internal static bex* aeei(bex* self, bex* other)
	{
		return self;
	}

	[return: MarshalAs(UnmanagedType.I1)]
	internal static bool aeek(ber* self, PBTWriter.LibraryInfo** _Ptr)
	{
		return (uint)_Ptr < (uint)(*(int*)((byte*)self + 4)) && (uint)(*(int*)self) <= (uint)_Ptr;
	}

	internal static void aeem(ber* self)
	{
		if (*(int*)self != 0)
		{
			aemq((_Container_base0*)self);
			delete((void*)*(int*)self);
		}
		*(int*)self = 0;
		*(int*)((byte*)self + 4) = 0;
		*(int*)((byte*)self + 8) = 0;
	}

    internal static void aeen(ber* self, PBTWriter.LibraryInfo** first, PBTWriter.LibraryInfo** last)
    {
    }

	internal static bfg* aeeo(bfg* self, bez* _Al)
	{
		*(int*)self = 0;
		*(int*)((byte*)self + 4) = 0;
		*(int*)((byte*)self + 8) = 0;
		return self;
	}

	internal static void aeep(bfg* self)
	{
	}

	internal static bez* aeeq(bez* self)
	{
		return self;
	}

	internal static bez* aeeq(bez* self, bez* other)
	{
		return self;
	}

	[return: MarshalAs(UnmanagedType.I1)]
	internal static bool aees(bet* self, PBLWriter.EntryInfo** _Ptr)
	{
		return (uint)_Ptr < (uint)(*(int*)((byte*)self + 4)) && (uint)(*(int*)self) <= (uint)_Ptr;
	}

	internal static void aeeu(bet* self)
	{
		if (*(int*)self != 0)
		{
			aemq((_Container_base0*)self);
			delete((void*)*(int*)self);
		}
		*(int*)self = 0;
		*(int*)((byte*)self + 4) = 0;
		*(int*)((byte*)self + 8) = 0;
	}

    internal static void aeev(bet* self, PBLWriter.EntryInfo** first, PBLWriter.EntryInfo** last)
    {
    }

	internal static bfh* aeew(bfh* self, bfb* _Al)
	{
		*(int*)self = 0;
		*(int*)((byte*)self + 4) = 0;
		*(int*)((byte*)self + 8) = 0;
		return self;
	}

	internal static void aeex(bfh* self)
	{
	}

	internal static bfb* aeey(bfb* self)
	{
		return self;
	}

	internal static bfb* aeey(bfb* self, bfb* other)
	{
		return self;
	}

	/// <summary>
	/// Stores the node pointer that aegz returns for _Keyval into result, turning that lookup into
	/// an iterator.
	/// </summary>
	internal static bew* aefa(bev* self, bew* result, et* _Keyval)
	{
		*(int*)result = (int)aegz(self, _Keyval);
		return result;
	}

    /// <summary>
    /// Deletes the node pointer held at offset 4.
    /// </summary>
    internal static void aefc(bfl* self)
    {
        delete((void*)*(int*)((byte*)self + 4));
    }

    /// <summary>
    /// A node's payload starts 12 bytes in, after its three link words at 0, 4 and 8.
    /// </summary>
    internal static et* aefd(bfm._Node* _Pnode)
    {
        return (et*)((byte*)_Pnode + 12);
    }

    internal static bfi* aefe(bfi* self)
    {
        return self;
    }

    /// <summary>
    /// The container argument is ignored, and the iterator keeps just the address.
    /// </summary>
    internal static beq* aeff(beq* self, PBWWriter.TargetInfo** _Parg, _Container_base0* _Pvector)
    {
        *(int*)self = (int)_Parg;
        return self;
    }

    internal static PBWWriter.TargetInfo** aefg(bek* self)
    {
        return (PBWWriter.TargetInfo**)(*(int*)self);
    }

    internal static bek* aefh(bek* self)
    {
        *(int*)self += 4;
        return self;
    }

    /// <summary>
    /// Equality counterpart of aedr: true when both iterators hold the same address.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    internal static bool aefi(bek* self, bek* _Right)
    {
        return *(int*)self == *(int*)(uint*)_Right;
    }

    internal static bes* aefj(bes* self, PBTWriter.LibraryInfo** _Parg, _Container_base0* _Pvector)
    {
        *(int*)self = (int)_Parg;
        return self;
    }

    internal static PBTWriter.LibraryInfo** aefk(bel* self)
    {
        return (PBTWriter.LibraryInfo**)(*(int*)self);
    }

    internal static bel* aefl(bel* self)
    {
        *(int*)self += 4;
        return self;
    }

    [return: MarshalAs(UnmanagedType.I1)]
    internal static bool aefm(bel* self, bel* _Right)
    {
        return *(int*)self == *(int*)(uint*)_Right;
    }

    internal static beu* aefn(beu* self, PBLWriter.EntryInfo** _Parg, _Container_base0* _Pvector)
    {
        *(int*)self = (int)_Parg;
        return self;
    }

    internal static PBLWriter.EntryInfo** aefo(bem* self)
    {
        return (PBLWriter.EntryInfo**)(*(int*)self);
    }

    internal static bem* aefp(bem* self)
    {
        *(int*)self += 4;
        return self;
    }

    [return: MarshalAs(UnmanagedType.I1)]
    internal static bool aefq(bem* self, bem* _Right)
    {
        return *(int*)self == *(int*)(uint*)_Right;
    }

    internal static bew* aefr(bew* self, bfm._Node* _Pnode, bfl* _Plist)
    {
        *(int*)self = (int)_Pnode;
        return self;
    }

    /// <summary>
    /// Returns the payload of the iterator's current node, 12 bytes past the node address.
    /// </summary>
    internal static bfd* aefs(bew* self)
    {
        return (bfd*)(*(int*)self + 12);
    }

    [return: MarshalAs(UnmanagedType.I1)]
    internal static bool aeft(ben* self, ben* _Right)
    {
        return *(int*)(uint*)self == *(int*)(uint*)_Right;
    }

    internal static bfm._Node* aefu(bfn* self)
    {
        return (bfm._Node*)(*(int*)self);
    }

	/// <summary>
	/// Fills a payload in place from a key and an AppObjectInfo through aehl and returns it.
	/// </summary>
	internal static bfd* aefv(bfd* self, et* _Val1, psc.AppObjectInfo* _Val2)
	{
		aehl((bfe*)self, _Val1, _Val2);
		return self;
	}

	/// <summary>
	/// Capacity in elements is (capacity end − begin) / 4. In C#, subtraction binds tighter than
	/// &gt;&gt;, so the shift applies to the difference: 0x1000 and 0x1010 give 4.
	/// </summary>
	internal static uint aefx(bep* self)
	{
		return (uint)(*(int*)((byte*)self + 8) - *(int*)self >> 2);
	}

	/// <summary>
	/// Element count is (end − begin) / 4, computed the same way.
	/// </summary>
	internal static uint aefz(bep* self)
	{
		return (uint)(*(int*)((byte*)self + 4) - *(int*)self >> 2);
	}

	/// <summary>
	/// Upper limit on elements, 0x3FFFFFFF, is uint.MaxValue / 4, so a byte size of count × 4 still
	/// fits in 32 bits.
	/// </summary>
	internal static uint aega(bep* self)
	{
		return 1073741823u;
	}

    internal static void aegb(bep* self, PBWWriter.TargetInfo** _First, PBWWriter.TargetInfo** _Last)
    {
    }

	/// <summary>
	/// Chooses the new capacity when at least _Count slots are needed: it grows by half the current
	/// capacity, or takes _Count if that is larger. Example: capacity 4 grows to 6, but a _Count of
	/// 7 gives 7. Capacity 0 gives 0, so _Count wins. If adding half would pass 0x3FFFFFFF, the
	/// grown value becomes 0 and _Count is used.
	/// </summary>
	internal static uint aegc(bep* self, uint _Count)
	{
		uint capacity = (uint)(*(int*)((byte*)self + 8) - *(int*)self >> 2);
		uint growth = capacity >> 1;
		uint newCapacity;
		if (1073741823u - growth < capacity)
		{
			newCapacity = 0u;
		}
		else
		{
			newCapacity = growth + capacity;
		}
		uint result = newCapacity;
		if (newCapacity < _Count)
		{
			result = _Count;
		}
		return result;
	}

    /// <summary>
    /// Releases a pointer buffer; the count argument is ignored.
    /// </summary>
    internal static void aege(bex* self, PBWWriter.TargetInfo** _Ptr, uint __unnamed001)
    {
        delete(_Ptr);
    }

	internal static uint aegg(ber* self)
	{
		return (uint)(*(int*)((byte*)self + 8) - *(int*)self >> 2);
	}

	internal static uint aegi(ber* self)
	{
		return (uint)(*(int*)((byte*)self + 4) - *(int*)self >> 2);
	}

	internal static uint aegj(ber* self)
	{
		return 1073741823u;
	}

    internal static void aegk(ber* self, PBTWriter.LibraryInfo** _First, PBTWriter.LibraryInfo** _Last)
    {
    }

	/// <summary>
	/// Same growth rule as aegc, for the LibraryInfo array.
	/// </summary>
	internal static uint aegl(ber* self, uint _Count)
	{
		uint capacity = (uint)(*(int*)((byte*)self + 8) - *(int*)self >> 2);
		uint growth = capacity >> 1;
		uint newCapacity;
		if (1073741823u - growth < capacity)
		{
			newCapacity = 0u;
		}
		else
		{
			newCapacity = growth + capacity;
		}
		uint result = newCapacity;
		if (newCapacity < _Count)
		{
			result = _Count;
		}
		return result;
	}

    internal static void aegn(bez* self, PBTWriter.LibraryInfo** _Ptr, uint __unnamed001)
    {
        delete(_Ptr);
    }

	internal static uint aegp(bet* self)
	{
		return (uint)(*(int*)((byte*)self + 8) - *(int*)self >> 2);
	}

	internal static uint aegr(bet* self)
	{
		return (uint)(*(int*)((byte*)self + 4) - *(int*)self >> 2);
	}

	internal static uint aegs(bet* self)
	{
		return 1073741823u;
	}

    internal static void aegt(bet* self, PBLWriter.EntryInfo** _First, PBLWriter.EntryInfo** _Last)
    {
    }

	/// <summary>
	/// Same growth rule as aegc, for the EntryInfo array.
	/// </summary>
	internal static uint aegu(bet* self, uint _Count)
	{
		uint capacity = (uint)(*(int*)((byte*)self + 8) - *(int*)self >> 2);
		uint growth = capacity >> 1;
		uint newCapacity;
		if (1073741823u - growth < capacity)
		{
			newCapacity = 0u;
		}
		else
		{
			newCapacity = growth + capacity;
		}
		uint result = newCapacity;
		if (newCapacity < _Count)
		{
			result = _Count;
		}
		return result;
	}

    internal static void aegw(bfb* self, PBLWriter.EntryInfo** _Ptr, uint __unnamed001)
    {
        delete(_Ptr);
    }

	/// <summary>
	/// Same address as aefd, typed as the payload.
	/// </summary>
	internal static bfd* aehb(bfm._Node* _Pnode)
	{
		return (bfd*)((byte*)_Pnode + 12);
	}

	internal static bfi* aefe(bfi* self, bfi* other)
	{
		return self;
	}

	/// <summary>
	/// Frees one node; the count argument is ignored.
	/// </summary>
	internal static void aehc(bfo* self, bfm._Node* _Ptr, uint __unnamed001)
	{
		delete(_Ptr);
	}

	internal static bek* aehd(bek* self, PBWWriter.TargetInfo** _Parg, _Container_base0* _Pvector)
	{
		*(int*)self = (int)_Parg;
		return self;
	}

	internal static void aehe(bek* self, bek* other)
	{
	}

	internal static bel* aehf(bel* self, PBTWriter.LibraryInfo** _Parg, _Container_base0* _Pvector)
	{
		*(int*)self = (int)_Parg;
		return self;
	}

	internal static void aehg(bel* self, bel* other)
	{
	}

	internal static bem* aehh(bem* self, PBLWriter.EntryInfo** _Parg, _Container_base0* _Pvector)
	{
		*(int*)self = (int)_Parg;
		return self;
	}

	internal static void aehi(bem* self, bem* other)
	{
	}

	internal static ben* aehj(ben* self, bfm._Node* _Pnode, bfl* _Plist)
	{
		*(int*)self = (int)_Pnode;
		return self;
	}

	internal static bfd* aehk(ben* self)
	{
        return (bfd*)(*(int*)self + 12);
	}

    /// <summary>
    /// Like aebw, except that the target's field at offset 12 is first given an empty state before
    /// szg copies into it. That state is capacity 7 at +20, length 0 at +16 and a first unit of 0,
    /// so szg starts from an empty field whatever bytes were there before.
    /// </summary>
    internal static psc.AppFontInfo* aawe(psc.AppFontInfo* target, psc.AppFontInfo* source)
    {
        psc.AppFontInfo* result = target;
        *(short*)target = *(short*)source;
        *(short*)((byte*)target + 2) = *(short*)((byte*)source + 2);
        *(short*)((byte*)target + 4) = *(short*)((byte*)source + 4);
        *(short*)((byte*)target + 6) = *(short*)((byte*)source + 6);
        *((byte*)target + 8) = *((byte*)source + 8);
        *((byte*)target + 9) = *((byte*)source + 9);
        et* faceName = (et*)((byte*)target + 12);
        *(int*)((byte*)faceName + 20) = 7;
        *(int*)((byte*)faceName + 16) = 0;
        *(short*)faceName = 0;
        szg(faceName, (et*)((byte*)source + 12), 0u, uint.MaxValue);
        return result;
    }

	/// <summary>
	/// Allocates room for _Count TargetInfo pointers through aejh, passing 0 as the second
	/// argument.
	/// </summary>
	internal static PBWWriter.TargetInfo** aehm(bex* self, uint _Count)
	{
		return aejh(_Count, 0u);
	}

	internal static uint aehn(bex* self)
	{
		return 1073741823u;
	}

    internal static PBTWriter.LibraryInfo** aeho(bez* self, uint _Count)
    {
        return aeji(_Count, 0u);
    }

    internal static uint aehp(bez* self)
    {
        return 1073741823u;
    }

    internal static PBLWriter.EntryInfo** aehq(bfb* self, uint _Count)
    {
        return aejj(_Count, 0u);
    }

    internal static uint aehr(bfb* self)
    {
        return 1073741823u;
    }

    /// <summary>
    /// Returns the head node pointer stored at offset 4. aehu below returns the address of that
    /// head node's second link, the same word aehy gives for any node.
    /// </summary>
    internal static bfm._Node** aeht(bev* self)
    {
        return (bfm._Node**)(*(int*)((byte*)self + 4));
    }

    internal static bfm._Node** aehu(bev* self)
    {
        return (bfm._Node**)(*(int*)((byte*)self + 4) + 4);
    }

    /// <summary>
    /// Two single-byte flags sit after the payload, at offsets 236 and 237 of each node.
    /// </summary>
    internal static sbyte* aehv(bfm._Node* _Pnode)
    {
        return (sbyte*)((byte*)_Pnode + 236);
    }

    internal static sbyte* aehw(bfm._Node* _Pnode)
    {
        return (sbyte*)((byte*)_Pnode + 237);
    }

    /// <summary>
    /// The link words sit at offset 0 (aehx), 4 (aehy) and 8 (aehz). Each accessor returns the
    /// slot's address, so callers can write a new link through it.
    /// </summary>
    internal static bfm._Node** aehx(bfm._Node* _Pnode)
    {
        return (bfm._Node**)((byte*)_Pnode);
    }

    internal static bfm._Node** aehy(bfm._Node* _Pnode)
    {
        return (bfm._Node**)((byte*)_Pnode + 4);
    }

    internal static bfm._Node** aehz(bfm._Node* _Pnode)
    {
        return (bfm._Node**)((byte*)_Pnode + 8);
    }

    internal static bfm* aeia(bfm* self, di* _Parg, bfi* _Al)
    {
        return self;
    }

    /// <summary>
    /// Allocates storage for _Count nodes through aejn.
    /// </summary>
    internal static bfm._Node* aeib(bfo* self, uint _Count)
    {
        return aejn(_Count, 0u);
    }

    /// <summary>
    /// Node iterator: only the node address is kept, and the list argument is ignored.
    /// </summary>
    internal static bfn* aeid(bfn* self, bfm._Node* _Pnode, bfl* _Plist)
    {
        *(int*)self = (int)_Pnode;
        return self;
    }
}
