/*
 * Reads and writes the key=value settings of an INI file by section, as the Windows profile
 * functions do: section and key names ignore case, a missing file or key leaves the caller's
 * default, and writing a null value removes the key. GetPBIniHelper gives the IDE's INI file,
 * PB.INI in the folder of the running program.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Pribemex.EvmeLin.WPFTools.Common.Helper
{
    public class IniFileHelper
    {
        public const string PBIniFileName = "PB.INI";
        private static IniFileHelper _pbIniHelper;

        public IniFileHelper(string fileName)
        {
            FileName = fileName;
        }

        public string FileName { get; private set; }

        public static IniFileHelper GetPBIniHelper()
        {
            if (_pbIniHelper == null)
            {
                _pbIniHelper = new IniFileHelper(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, PBIniFileName));
            }
            return _pbIniHelper;
        }

        /// <summary>Sets value to the key's value when the section holds the key; returns whether it does.</summary>
        public bool ReadStringValue(string section, string key, ref string value)
        {
            List<string> lines = ReadLines();
            int index = FindKey(lines, section, key);
            if (index < 0) return false;
            string line = lines[index];
            value = line.Substring(line.IndexOf('=') + 1).Trim();
            return true;
        }

        /// <summary>Sets the key of the section to value, adding the section or key when missing; null removes the key.</summary>
        public void WriteStingValue(string section, string key, string value)
        {
            List<string> lines = ReadLines();
            int index = FindKey(lines, section, key);
            if (index >= 0)
            {
                if (value == null) lines.RemoveAt(index);
                else lines[index] = key + "=" + value;
            }
            else if (value != null)
            {
                int sectionIndex = FindSection(lines, section);
                if (sectionIndex < 0)
                {
                    lines.Add("[" + section + "]");
                    lines.Add(key + "=" + value);
                }
                else
                {
                    int end = sectionIndex + 1;
                    while (end < lines.Count && !IsSectionLine(lines[end])) end++;
                    while (end > sectionIndex + 1 && lines[end - 1].Trim().Length == 0) end--;
                    lines.Insert(end, key + "=" + value);
                }
            }
            File.WriteAllLines(FileName, lines, Encoding.Default);
        }

        private List<string> ReadLines()
        {
            return File.Exists(FileName) ? new List<string>(File.ReadAllLines(FileName, Encoding.Default)) : new List<string>();
        }

        private static bool IsSectionLine(string line)
        {
            string trimmed = line.Trim();
            return trimmed.StartsWith("[") && trimmed.EndsWith("]");
        }

        private static int FindSection(List<string> lines, string section)
        {
            return lines.FindIndex(line => IsSectionLine(line)
                && string.Equals(line.Trim().Trim('[', ']').Trim(), section, StringComparison.OrdinalIgnoreCase));
        }

        private static int FindKey(List<string> lines, string section, string key)
        {
            int sectionIndex = FindSection(lines, section);
            if (sectionIndex < 0) return -1;
            for (int i = sectionIndex + 1; i < lines.Count && !IsSectionLine(lines[i]); i++)
            {
                int equals = lines[i].IndexOf('=');
                if (equals > 0 && !lines[i].TrimStart().StartsWith(";")
                    && string.Equals(lines[i].Substring(0, equals).Trim(), key, StringComparison.OrdinalIgnoreCase))
                {
                    return i;
                }
            }
            return -1;
        }
    }
}
