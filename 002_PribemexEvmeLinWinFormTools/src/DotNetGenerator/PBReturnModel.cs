/*
 * Describes a method's return value and renders it as text for generated declarations and for
 * display. GetVoid picks the keyword "subroutine" or "function". GetReturnType gives the declared
 * type. GetReturnTypeName gives a readable name. Array details come from ArrayCount and ArrayRank,
 * where a positive ArrayCount marks an array.
 */
namespace Pribemex.EvmeLin.WinFormTools.DotNetGenerator
{
    public class PBReturnModel
    {
        public string Type
        {
            get;
            set;
        }
        public string Prefix
        {
            get;
            set;
        }
        public int ArrayCount
        {
            get;
            set;
        }
        public int ArrayRank
        {
            get;
            set;
        }
        public bool IsVoid
        {
            get;
            set;
        }
        public string GetVoid()
        {
            if (IsVoid)
            {
                return "subroutine";
            }
            return "function";
        }
        public string GetReturnType()
        {
            // Any array with ArrayRank above 1, or with ArrayCount above 1, is declared as "any".
            // Only ArrayCount 1 with Type "byte" becomes "blob"; an "int" with ArrayCount 1 still
            // becomes "any".
            if (ArrayCount > 0 )
            {
                if (ArrayRank > 1)
                {
                    return "any";
                }
                else
                {
                    if (ArrayCount==1)
                    {
                        if (Type == "byte")
                        {
                            return "blob";
                        }
                        return "any";
                    }
                    return "any";

                }
            }
            return Type;
        }
        /// <summary>
        /// A void return shows "(None)". A byte array with ArrayCount 1 and rank 1 shows "blob",
        /// and with ArrayCount 2 and rank 1 shows "blob[]". Other arrays get brackets holding rank
        /// minus one commas, so "int" with rank 3 gives "int[,,]", and a rank of 0 or 1 gives "[]".
        /// </summary>
        public string GetReturnTypeName()
        {
            if (IsVoid)
            {
                return "(None)";
            }
            string strEnd = "";
            if (ArrayCount > 0)
            {
                if (ArrayCount == 1 && ArrayRank == 1 && Type == "byte")
                {
                    return "blob";
                }
                else if (ArrayCount == 2 && ArrayRank == 1 && Type == "byte")
                {
                    return "blob[]";
                }
                else
                {
                
                    strEnd = "[";
                    for (int i = 1; i < ArrayRank; i++)
                    {
                        strEnd += ",";
                    }
                    strEnd += "]";
                      
                }
            }
            return Type + strEnd;
        }
    }
}
