/*
 * Builds C#-style display text for methods and types: ToMethodBody joins return type, name and
 * parameter list, and GetFullName recurses through array element types and generic arguments,
 * ending at the plain type name.
 */
using System;

namespace Pribemex.EvmeLin.WinFormTools.DotNetGenerator
{
    public static class DotNetDisplayExpansion
    {
        public static string ToMethodBody(this MethodModel methodModel)
        {
            string strReturn = GetFullName(methodModel.ReturnType);
            string strName = methodModel.Name;
            string strParameter = "(";
            foreach (ParameterModel parameter in methodModel.ParameterModels)
            {
                TypeModel type = parameter.Type;
                string temp = GetFullName(type);
                if (type.IsByRef)
                {
                    // Only by-ref parameters get a prefix, with IsByOut choosing out over ref.
                    temp = parameter.IsByOut ? "out " + temp : "ref " + temp;
                }
                strParameter += temp + " " + parameter.Name + ",";
            }
            // Dropping the trailing comma gives "()" when there are no parameters, and "(int a,ref
            // string b)" for two.
            strParameter = strParameter.TrimEnd(',');
            strParameter += ")";
            return strReturn + " " + strName + strParameter;
        }

        public static string GetFullName(this TypeModel typeModel)
        {
            if(typeModel.IsVoid)
            {
                return "void";
            }
            if (typeModel.IsArray)
            {
                string strBracket = "[";
                // A rank of n adds n-1 commas, so rank 1 gives "[]" and rank 3 gives "[,,]";
                // nested arrays build up through the recursive call on ElementType.
                for (int i = 0; i < typeModel.ArrayRank-1; i++)
                {
                    strBracket += ",";
                }
                strBracket += "]";
                return GetFullName(typeModel.ElementType) + strBracket;
            }
            if (typeModel.IsGenericType)
            {
                string strArguments = "";
                foreach (TypeModel genericArg in typeModel.GenericArguments)
                {
                    strArguments += GetFullName(genericArg);
                    strArguments += ",";
                }
                strArguments = strArguments.TrimEnd(',');
                // Arguments are listed without spaces, so int and string give Name<int,string>.
                return typeModel.Name + "<" + strArguments + ">";
            }
            else
            {
                return GetCSharpTypeName(typeModel);
            }
            
        }

        private static string GetCSharpTypeName(TypeModel type)
        {
            return type.Name;
        }
    }
}
