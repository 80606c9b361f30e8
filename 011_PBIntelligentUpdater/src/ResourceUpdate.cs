/*
 * Embeds a file as a Win32 resource by rebuilding the whole resource section of a PE image.
 * UpdateResourceWithFile parses the headers, and ReadDirectory flattens the type/name/language
 * tree into ResourceItems. The matching item is replaced or a new one appended, then BuildSection
 * serializes the list for a chosen virtual address. The section overwrites the old resource
 * section when that is the last section, otherwise it is added as a new ".rsrc" section. Header
 * fields are then patched and the file rewritten.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace PBIntelligentUpdater
{
    /// <summary>
    /// Writes a file as a Win32 resource into a program (PE file), in managed code: the resource section is
    /// read, the resource is added or replaced, and the section is written again at the end of the file.
    /// </summary>
    public class ResourceUpdate
    {
        /// <summary>
        /// One leaf of the tree: Type and Name are a String or a ushort id as read from the
        /// entries, and CodePage is copied back into the rebuilt data entry.
        /// </summary>
        private class ResourceItem
        {
            public object Type;   // String name or ushort id
            public object Name;
            public int Language;
            public byte[] Data;
            public int CodePage;
        }

        public static void UpdateResourceWithFile(String strExeFile, String strName, String strType, int iLanguage, String strFile)
        {
            byte[] pe = File.ReadAllBytes(strExeFile);
            // Offset 0x3C of the DOS header holds the file offset of the PE header, whose first
            // four bytes must be the PE signature.
            int iPeHeader = BitConverter.ToInt32(pe, 0x3C);
            if (BitConverter.ToUInt32(pe, iPeHeader) != 0x00004550)
                throw new BadImageFormatException("Not a PE file", strExeFile);
            // The COFF header follows the signature: section count at +2, optional header size at
            // +16, optional header 20 bytes in, section table right after it.
            int iCoff = iPeHeader + 4;
            int iSectionCount = BitConverter.ToUInt16(pe, iCoff + 2);
            int iOptional = iCoff + 20;
            int iSectionTable = iOptional + BitConverter.ToUInt16(pe, iCoff + 16);
            // The data directories start 112 bytes into a PE32+ optional header and 96 into a PE32
            // one; each is 8 bytes (RVA, size), so index 2 is the resource table.
            bool bPE32Plus = BitConverter.ToUInt16(pe, iOptional) == 0x20B;
            int iSectionAlignment = BitConverter.ToInt32(pe, iOptional + 32);
            int iFileAlignment = BitConverter.ToInt32(pe, iOptional + 36);
            int iDataDirectories = iOptional + (bPE32Plus ? 112 : 96);
            int iResourceDirectory = iDataDirectories + 2 * 8;
            int iResourceRva = BitConverter.ToInt32(pe, iResourceDirectory);

            // Read the resources there are
            List<ResourceItem> items = new List<ResourceItem>();
            int iResourceSection = -1;
            for (int i = 0; i < iSectionCount; i++)
            {
                int iHeader = iSectionTable + i * 40;
                int iVa = BitConverter.ToInt32(pe, iHeader + 12);
                // A section holds the resource RVA when it lies from its virtual address up to
                // that plus the larger of its virtual size (+8) and raw size (+16).
                if (iResourceRva != 0 && iResourceRva >= iVa && iResourceRva < iVa + Math.Max(BitConverter.ToInt32(pe, iHeader + 8), BitConverter.ToInt32(pe, iHeader + 16)))
                {
                    iResourceSection = i;
                    // iRaw is the file offset of the resource root, and iRaw - iResourceRva turns
                    // any RVA in the section into a file offset. With VirtualAddress 0x5000,
                    // PointerToRawData 0x3000 and the root at 0x5000, the shift is -0x2000.
                    int iRaw = BitConverter.ToInt32(pe, iHeader + 20) + (iResourceRva - iVa);
                    ReadDirectory(pe, iRaw, iRaw, iRaw - iResourceRva, 0, new object[3], items);
                }
            }

            // KeyEquals compares strings case-insensitively, and a string never equals a ushort
            // key. So the string arguments only match named entries: type "10" does not find an
            // entry stored with id 10, and a new named entry is added instead.
            ResourceItem item = items.Find(r => KeyEquals(r.Type, strType) && KeyEquals(r.Name, strName) && r.Language == iLanguage);
            if (item == null)
            {
                // New keys are stored upper-cased, the same form CompareKeys compares them in.
                item = new ResourceItem { Type = strType.ToUpperInvariant(), Name = strName.ToUpperInvariant(), Language = iLanguage };
                items.Add(item);
            }
            item.Data = File.ReadAllBytes(strFile);
            // The code page becomes 0, also when replacing an item that had another.
            item.CodePage = 0;

            // Place the new resource section: over the old one if it is the last section, else after the last one
            int iLast = 0;
            // The last section is the one with the highest virtual address, whatever its table
            // position; the new section must follow it.
            for (int i = 1; i < iSectionCount; i++)
            {
                if (BitConverter.ToInt32(pe, iSectionTable + i * 40 + 12) > BitConverter.ToInt32(pe, iSectionTable + iLast * 40 + 12))
                    iLast = i;
            }
            int iTarget;
            int iVirtualAddress;
            int iRawPointer;
            // When the resource section is already last, its addresses are reused and the rebuilt
            // data overwrites it at any size. With no resource section, iResourceSection stays -1
            // and this branch is never taken.
            if (iResourceSection == iLast)
            {
                iTarget = iSectionTable + iLast * 40;
                iVirtualAddress = BitConverter.ToInt32(pe, iTarget + 12);
                iRawPointer = BitConverter.ToInt32(pe, iTarget + 20);
            }
            else
            {
                int iLastHeader = iSectionTable + iLast * 40;
                iTarget = iSectionTable + iSectionCount * 40;
                int iHeadersSize = BitConverter.ToInt32(pe, iOptional + 60);
                // SizeOfHeaders (+60) bounds the room before the section data. If a 40-byte header
                // does not fit, the area grows by file-alignment units: headers of 0x400, a new
                // header ending at 0x410 and alignment 0x200 give iDelta 0x200.
                if (iTarget + 40 > iHeadersSize)
                {
                    // Make room for another section header: the sections' data move down the file
                    int iDelta = Align(iTarget + 40, iFileAlignment) - iHeadersSize;
                    // The grown header area may not exceed one SectionAlignment, else the method
                    // throws.
                    if (iHeadersSize + iDelta > iSectionAlignment)
                        throw new BadImageFormatException("No room for another section header", strExeFile);
                    byte[] grown = new byte[pe.Length + iDelta];
                    Array.Copy(pe, grown, iHeadersSize);
                    // All data from the old SizeOfHeaders on shifts by iDelta, so each nonzero
                    // PointerToRawData rises by the same amount; sections with pointer 0 have no
                    // raw data and stay.
                    Array.Copy(pe, iHeadersSize, grown, iHeadersSize + iDelta, pe.Length - iHeadersSize);
                    pe = grown;
                    WriteInt(pe, iOptional + 60, iHeadersSize + iDelta);
                    for (int i = 0; i < iSectionCount; i++)
                    {
                        if (BitConverter.ToInt32(pe, iSectionTable + i * 40 + 20) != 0)
                            WriteInt(pe, iSectionTable + i * 40 + 20, BitConverter.ToInt32(pe, iSectionTable + i * 40 + 20) + iDelta);
                    }
                }
                // The new section starts at the last section's end, rounded up: 0x6000 + 0x1234
                // with SectionAlignment 0x1000 gives 0x8000; the raw pointer is rounded the same
                // way to FileAlignment.
                iVirtualAddress = Align(BitConverter.ToInt32(pe, iLastHeader + 12) + BitConverter.ToInt32(pe, iLastHeader + 8), iSectionAlignment);
                iRawPointer = Align(BitConverter.ToInt32(pe, iLastHeader + 20) + BitConverter.ToInt32(pe, iLastHeader + 16), iFileAlignment);
                Array.Copy(Encoding.ASCII.GetBytes(".rsrc\0\0\0"), 0, pe, iTarget, 8);
                WriteInt(pe, iTarget + 36, 0x40000040); // initialized data, readable
                // NumberOfSections is a 2-byte field.
                WriteInt(pe, iCoff + 2, iSectionCount + 1, 2);
            }
            // The section is built for its final address because its data entries hold absolute
            // RVAs.
            byte[] section = BuildSection(items, iVirtualAddress);
            // VirtualSize gets the exact length and SizeOfRawData the length rounded to
            // FileAlignment; the resource directory then points at the new section.
            int iRawSize = Align(section.Length, iFileAlignment);
            WriteInt(pe, iTarget + 8, section.Length);
            WriteInt(pe, iTarget + 12, iVirtualAddress);
            WriteInt(pe, iTarget + 16, iRawSize);
            WriteInt(pe, iTarget + 20, iRawPointer);
            WriteInt(pe, iResourceDirectory, iVirtualAddress);
            WriteInt(pe, iResourceDirectory + 4, section.Length);
            // SizeOfImage must reach the aligned end of the last section. The checksum is zeroed,
            // and the certificate table (directory 4) is cleared because the signed bytes change.
            WriteInt(pe, iOptional + 56, Align(iVirtualAddress + section.Length, iSectionAlignment)); // SizeOfImage
            WriteInt(pe, iOptional + 64, 0);             // CheckSum
            WriteInt(pe, iDataDirectories + 4 * 8, 0);   // a signature no longer holds
            WriteInt(pe, iDataDirectories + 4 * 8 + 4, 0);

            // The output ends right after the new section, so bytes past iRawPointer in the old
            // file are dropped; if the old file was shorter, the gap stays zero-filled.
            byte[] result = new byte[iRawPointer + iRawSize];
            Array.Copy(pe, result, Math.Min(pe.Length, iRawPointer));
            Array.Copy(section, 0, result, iRawPointer, section.Length);
            File.WriteAllBytes(strExeFile, result);
        }

        /// <summary>
        /// Walks one directory table. iRoot is the file offset that child, name and data-entry
        /// offsets are relative to, and keys[iLevel] carries the type, name and language on the way
        /// down.
        /// </summary>
        private static void ReadDirectory(byte[] pe, int iRoot, int iDir, int iRvaToRaw, int iLevel, object[] keys, List<ResourceItem> items)
        {
            // Named entries (+12) plus id entries (+14) give the count; entries start 16 bytes in,
            // 8 bytes each.
            int iCount = BitConverter.ToUInt16(pe, iDir + 12) + BitConverter.ToUInt16(pe, iDir + 14);
            for (int i = 0; i < iCount; i++)
            {
                int iEntry = iDir + 16 + i * 8;
                uint uName = BitConverter.ToUInt32(pe, iEntry);
                uint uOffset = BitConverter.ToUInt32(pe, iEntry + 4);
                // A set high bit means a name: the low bits give the offset of a UTF-16 string led
                // by its 2-byte length. Otherwise the value is the id.
                if ((uName & 0x80000000) != 0)
                {
                    int iString = iRoot + (int)(uName & 0x7FFFFFFF);
                    keys[iLevel] = Encoding.Unicode.GetString(pe, iString + 2, BitConverter.ToUInt16(pe, iString) * 2);
                }
                else
                    keys[iLevel] = (ushort)uName;
                // A high bit in the offset marks a subdirectory, followed only above level 2. At
                // level 2 a plain offset leads to a 16-byte data entry (RVA, size, code page);
                // other combinations are skipped.
                if ((uOffset & 0x80000000) != 0)
                {
                    if (iLevel < 2)
                        ReadDirectory(pe, iRoot, iRoot + (int)(uOffset & 0x7FFFFFFF), iRvaToRaw, iLevel + 1, keys, items);
                }
                else if (iLevel == 2)
                {
                    int iDataEntry = iRoot + (int)uOffset;
                    byte[] data = new byte[BitConverter.ToInt32(pe, iDataEntry + 4)];
                    Array.Copy(pe, BitConverter.ToInt32(pe, iDataEntry) + iRvaToRaw, data, 0, data.Length);
                    items.Add(new ResourceItem { Type = keys[0], Name = keys[1], Language = (ushort)keys[2], Data = data, CodePage = BitConverter.ToInt32(pe, iDataEntry + 8) });
                }
            }
        }

        /// <summary>
        /// Lays out the resource tree (type, name, language), its names and its data.
        /// </summary>
        private static byte[] BuildSection(List<ResourceItem> items, int iVirtualAddress)
        {
            // Sorting puts named keys before ids, then orders by key and language; this order also
            // fixes each item's data-entry index used below.
            items.Sort((a, b) =>
            {
                int c = CompareKeys(a.Type, b.Type);
                if (c == 0) c = CompareKeys(a.Name, b.Name);
                return c != 0 ? c : a.Language.CompareTo(b.Language);
            });
            // With a null type, Distinct gives all types; with a type, that type's names, in
            // sorted order.
            List<object> types = Distinct(items, r => r.Type, null);

            // Size of the directory tables; the data entries follow them
            int iTables = 16 + types.Count * 8;
            // Each table is a 16-byte header plus 8 bytes per entry. One type with two names of
            // one language each gives 24 + 32 + 24 + 24 = 104 bytes.
            foreach (object type in types)
            {
                List<object> names = Distinct(items, r => r.Name, type);
                iTables += 16 + names.Count * 8;
                foreach (object name in names)
                    iTables += 16 + items.FindAll(r => KeyEquals(r.Type, type) && KeyEquals(r.Name, name)).Count * 8;
            }
            // The 16-byte data entries follow the tables, in item order.
            int iDataEntries = iTables;
            // After the root, each type's name table is directly followed by the language tables
            // of its names.
            int iNextTable = 16 + types.Count * 8;

            // The tables: types, their names, the languages of each name
            byte[] buffer = new byte[iTables];
            WriteDirectoryHeader(buffer, 0, types);
            int iTypeIndex = 0;
            // Entry names are filled in later, once the string area's offset is known; each fixup
            // keeps an entry offset and its key.
            List<KeyValuePair<int, object>> nameFixups = new List<KeyValuePair<int, object>>();
            foreach (object type in types)
            {
                int iTypeEntry = 16 + iTypeIndex++ * 8;
                nameFixups.Add(new KeyValuePair<int, object>(iTypeEntry, type));
                // The high bit marks the offset as a subdirectory.
                WriteInt(buffer, iTypeEntry + 4, (int)(0x80000000 | (uint)iNextTable));
                List<object> names = Distinct(items, r => r.Name, type);
                int iNameTable = iNextTable;
                WriteDirectoryHeader(buffer, iNameTable, names);
                iNextTable += 16 + names.Count * 8;
                int iNameIndex = 0;
                foreach (object name in names)
                {
                    int iNameEntry = iNameTable + 16 + iNameIndex++ * 8;
                    nameFixups.Add(new KeyValuePair<int, object>(iNameEntry, name));
                    WriteInt(buffer, iNameEntry + 4, (int)(0x80000000 | (uint)iNextTable));
                    List<ResourceItem> languages = items.FindAll(r => KeyEquals(r.Type, type) && KeyEquals(r.Name, name));
                    int iLanguageTable = iNextTable;
                    WriteDirectoryHeader(buffer, iLanguageTable, 0, languages.Count);
                    iNextTable += 16 + languages.Count * 8;
                    for (int i = 0; i < languages.Count; i++)
                    {
                        WriteInt(buffer, iLanguageTable + 16 + i * 8, languages[i].Language);
                        // Language entries point, without the high bit, at the item's data entry;
                        // IndexOf finds the item by reference in the sorted list.
                        WriteInt(buffer, iLanguageTable + 16 + i * 8 + 4, iDataEntries + items.IndexOf(languages[i]) * 16);
                    }
                }
            }

            // Names, then the data (each aligned to 8 bytes)
            MemoryStream output = new MemoryStream();
            output.Write(buffer, 0, buffer.Length);
            // Zero placeholders reserve the data entries, so the strings start after them; tables
            // and entries are copied over at the end.
            output.Write(new byte[items.Count * 16], 0, items.Count * 16);
            foreach (KeyValuePair<int, object> fixup in nameFixups)
            {
                String strKey = fixup.Value as String;
                if (strKey == null)
                {
                    // An id key is written as the plain number in the entry's name field.
                    WriteInt(buffer, fixup.Key, (ushort)fixup.Value);
                    continue;
                }
                // A string key gets its string's offset with the high bit set; the string is a
                // 2-byte character count and UTF-16 text, no terminator.
                WriteInt(buffer, fixup.Key, (int)(0x80000000 | (uint)output.Length));
                output.Write(BitConverter.GetBytes((ushort)strKey.Length), 0, 2);
                byte[] chars = Encoding.Unicode.GetBytes(strKey);
                output.Write(chars, 0, chars.Length);
            }
            byte[] entries = new byte[items.Count * 16];
            for (int i = 0; i < items.Count; i++)
            {
                // Each data block starts on an 8-byte boundary, and its entry holds
                // iVirtualAddress plus its offset in the section.
                while (output.Length % 8 != 0)
                    output.WriteByte(0);
                WriteInt(entries, i * 16, iVirtualAddress + (int)output.Length);
                WriteInt(entries, i * 16 + 4, items[i].Data.Length);
                WriteInt(entries, i * 16 + 8, items[i].CodePage);
                output.Write(items[i].Data, 0, items[i].Data.Length);
            }
            byte[] section = output.ToArray();
            // The stream still holds the tables as first written and the zero placeholders; both
            // are replaced by the fixed-up tables and finished entries.
            Array.Copy(buffer, section, buffer.Length);
            Array.Copy(entries, 0, section, iDataEntries, entries.Length);
            return section;
        }

        private static void WriteDirectoryHeader(byte[] buffer, int iOffset, List<object> keys)
        {
            // The header keeps named and id entry counts apart, at +12 and +14.
            int iNamed = keys.FindAll(k => k is String).Count;
            WriteDirectoryHeader(buffer, iOffset, iNamed, keys.Count - iNamed);
        }

        private static void WriteDirectoryHeader(byte[] buffer, int iOffset, int iNamed, int iIds)
        {
            // Characteristics, time stamp and version fields stay zero.
            WriteInt(buffer, iOffset + 12, iNamed, 2);
            WriteInt(buffer, iOffset + 14, iIds, 2);
        }

        private static List<object> Distinct(List<ResourceItem> items, Func<ResourceItem, object> key, object type)
        {
            List<object> keys = new List<object>();
            foreach (ResourceItem r in items)
            {
                // The first occurrence of a key keeps its spelling; later keys equal to it
                // case-insensitively are skipped.
                if ((type == null || KeyEquals(r.Type, type)) && !keys.Exists(k => KeyEquals(k, key(r))))
                    keys.Add(key(r));
            }
            return keys;
        }

        // Named entries come first, in order of their names; then the ids, ascending
        private static int CompareKeys(object a, object b)
        {
            // Strings compare ordinally after upper-casing, so "abc" and "ABC" are one key.
            if (a is String && b is String)
                return String.CompareOrdinal(((String)a).ToUpperInvariant(), ((String)b).ToUpperInvariant());
            if (a is String) return -1;
            if (b is String) return 1;
            // Any key that is not a String is unboxed as a ushort.
            return ((ushort)a).CompareTo((ushort)b);
        }

        private static bool KeyEquals(object a, object b)
        {
            return CompareKeys(a, b) == 0;
        }

        private static int Align(int iValue, int iAlignment)
        {
            // Rounds up to a multiple: Align(0x1234, 0x200) is 0x1400, while exact multiples stay
            // as they are.
            return (iValue + iAlignment - 1) / iAlignment * iAlignment;
        }

        private static void WriteInt(byte[] buffer, int iOffset, int iValue, int iBytes = 4)
        {
            // Writes the low iBytes bytes little-endian, the byte order of PE fields.
            for (int i = 0; i < iBytes; i++)
                buffer[iOffset + i] = (byte)(iValue >> (8 * i));
        }
    }
}
