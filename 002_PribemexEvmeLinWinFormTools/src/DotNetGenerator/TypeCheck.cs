/*
 * Decides whether a .NET type can cross into a generated wrapper. A type is supported when its
 * innermost element maps to a script type (ConverterAssemlbyExtansion.ToSupportType). Of the
 * generics only Nullable of a supported type passes, and of the nested arrays only byte[][],
 * which becomes blob[]. A void return is allowed; a void parameter is not. The callers add the
 * message that names the type.
 */
using System.Collections.Generic;

namespace Pribemex.EvmeLin.WinFormTools.DotNetGenerator
{
    internal class TypeCheck
    {
        public static bool IsErrorReturn(TypeModel type, ref List<string> listMessage)
        {
            if (type != null && type.IsVoid)
                return false;
            return IsErrorParameter(type, ref listMessage);
        }

        public static bool IsErrorParameter(TypeModel type, ref List<string> listMessage)
        {
            if (type == null || type.IsVoid)
                return true;
            if (type.GetArrayCount() > 1 && !type.IsByteTow())
                return true;
            TypeModel element = type;
            while (element.IsArray)
                element = element.ElementType;
            if (element.IsGenericType && !element.IsNullable())
                return true;
            return ConverterAssemlbyExtansion.ToSupportType(type) == "";
        }
    }
}
