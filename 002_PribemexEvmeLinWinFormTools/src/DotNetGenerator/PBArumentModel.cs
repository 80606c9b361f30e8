/*
 * One argument of a generated function. Array brackets follow the name, as script declarations
 * write them ("long al_values[]"); byte[] becomes blob and byte[][] blob[]. With the argument
 * prefix option the name starts with "a" and the type's prefix, so a long count becomes
 * al_count.
 */
namespace Pribemex.EvmeLin.WinFormTools.DotNetGenerator
{
    internal class PBArumentModel
    {
        public string Name { get; set; }
        public string Type { get; set; }
        public string Prefix { get; set; }
        public int ArrayCount { get; set; }
        public int ArrayRank { get; set; }
        public bool IsByRef { get; set; }

        /// <summary>
        /// The argument's name, with "a" and the type prefix in front when isArgumentPrefix is
        /// set.
        /// </summary>
        public string GetNameAll(bool isArgumentPrefix)
        {
            return isArgumentPrefix ? "a" + Prefix + Name : Name;
        }

        /// <summary>
        /// The type with the given name and the array brackets after it; an empty name gives the
        /// type alone, which is how two arguments' types are compared.
        /// </summary>
        public string GetNameType(string strName)
        {
            string strType = Type;
            string strBracket = "";
            if (ArrayCount > 0)
            {
                if (Type == "byte" && ArrayRank == 1 && ArrayCount <= 2)
                {
                    strType = "blob";
                    strBracket = ArrayCount == 2 ? "[]" : "";
                }
                else
                {
                    strBracket = "[" + new string(',', ArrayRank - 1) + "]";
                }
            }
            return (strType + " " + strName).TrimEnd() + strBracket;
        }

        /// <summary>
        /// The declaration in a function's argument list, "ref" first for a by-reference argument.
        /// </summary>
        public string GetDeclareName(bool isArgumentPrefix)
        {
            return (IsByRef ? "ref " : "") + GetNameType(GetNameAll(isArgumentPrefix));
        }

        /// <summary>
        /// The argument as a call passes it on to the .NET method.
        /// </summary>
        public string GetCellName(bool isArgumentPrefix)
        {
            return (IsByRef ? "ref " : "") + GetNameAll(isArgumentPrefix);
        }

        /// <summary>
        /// Type and name, for the comment above a generated function.
        /// </summary>
        public string GetArumentNameType(bool isArgumentPrefix)
        {
            return GetNameType(GetNameAll(isArgumentPrefix));
        }
    }
}
