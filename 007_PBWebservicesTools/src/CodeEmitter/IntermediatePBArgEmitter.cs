/*
 * Emits one line that declares and constructs the local PB__<name> variable carrying an argument
 * into the PB call; the other argument visitors then assign into it and pass it by that name.
 * By-ref types are first unwrapped to their element type, or to that type's base type when it
 * still has open generic parameters. Array arguments become a PBArray built from the argument's
 * PBArrayAttribute, bounded or unbounded. Any other type is created with its parameterless
 * constructor.
 */
using System;
using System.Reflection;

namespace PBWebservicesTools.CodeEmitter
{
    // Emits the declaration of the intermediate PB variable for an argument
    public class IntermediatePBArgEmitter : ArgumentVisitor, WSVisitor
    {
        // Emit the decl only for exposed NVO, since it is needed by exposed methods
        public bool IsWanted(ReferenceLevel level)
        {
            if (level == ReferenceLevel.VARIABLE)
                return true;
            else
                return false;
        }

        public int visit(MethodArgument ma)
        {
            return EmitPBVariableDeclaration(ma);
        }
        
        private static int EmitPBVariableDeclaration(MethodArgument ma)
        {
            string tmpVar = "PB__" + ma.Name;
            System.Type csType = ma.Type;
            if (csType.IsByRef)
            {
                csType = csType.GetElementType();
                if (csType.ContainsGenericParameters)
                    csType = csType.BaseType;
            }
            string tmpStr;
            if (CommonUtil.IsArray(csType))
            {
                // The array branches read attrs[0], so they rely on the argument carrying a
                // PBArrayAttribute.
                Sybase.EvmeLin.PBArrayAttribute[] attrs =
            ma.Attr.GetCustomAttributes(typeof(Sybase.EvmeLin.PBArrayAttribute),
                        false) as Sybase.EvmeLin.PBArrayAttribute[];
                if (CommonUtil.IsBoundedArray(csType))
                {
                    // Only the first dimension's bounds are used. Example: element type X, name a
                    // and bounds 1..10 give "PBArray PB__a= new PBBoundedArray(typeof(X), new
                    // PBArray.ArrayBounds(new int[2]{1,10}));". The doubled braces in the format
                    // string produce these literal braces.
                    System.Type pbArrType = CommonUtil.GetPBBoundedArrayTypeOf(
                        attrs[0].ElementType);
                    if (pbArrType == typeof(Sybase.EvmeLin.PBBoundedArray))
                    {
                        tmpStr = "PBArray {1}= new PBBoundedArray(typeof({0}), "
                            + "new PBArray.ArrayBounds(new int[2]{{{2},{3}}}));";
                        tmpStr = string.Format(tmpStr,
                            CSharpKeywords.EscapedToken(attrs[0].ElementType.Name),
                            CSharpKeywords.EscapedToken(tmpVar),
                            attrs[0].getLowerBound(0),
                            attrs[0].getUpperBound(0));
                    }
                    else
                    {
                        // For a specialised bounded array type the element type is not passed;
                        // only the bounds go to its constructor.
                        tmpStr = "PBArray {1}= new {0}(new PBArray.ArrayBounds(new int[2]{{{2},{3}}}));";
                        tmpStr = string.Format(tmpStr, CSharpKeywords.EscapedToken(pbArrType.Name),
                            CSharpKeywords.EscapedToken(tmpVar),
                            attrs[0].getLowerBound(0),
                            attrs[0].getUpperBound(0));
                    }
                }
                else
                {
                    System.Type pbArrType = CommonUtil.GetPBUnboundedArrayTypeOf(
                        attrs[0].ElementType);
                    // The unbounded case splits the same way: the generic PBUnboundedArray needs
                    // typeof(element), while a specialised type takes no arguments.
                    if (pbArrType == typeof(Sybase.EvmeLin.PBUnboundedArray))
                    {
                        // Pattern is 
                        // {0} for element type
                        // {1} for destvar
                        tmpStr = "PBArray {1}= new PBUnboundedArray(typeof({0}));";
                        tmpStr = string.Format(tmpStr,
                            CSharpKeywords.EscapedToken(attrs[0].ElementType.Name),
                            CSharpKeywords.EscapedToken(tmpVar));
                    }
                    else
                    {
                        tmpStr = "PBArray {1}= new {0}();";
                        tmpStr = string.Format(tmpStr, CSharpKeywords.EscapedToken(pbArrType.Name),
                            CSharpKeywords.EscapedToken(tmpVar));
                    }
                }
            }
            else
            {
                // Example: type T and name b give "T PB__b = new T();". The type's short Name is
                // used, not its namespace-qualified name.
                tmpStr = "{0} {1} = new {0}();";
                tmpStr = string.Format(tmpStr, CSharpKeywords.EscapedToken(csType.Name),
                    CSharpKeywords.EscapedToken(tmpVar));
            }
            CommonUtil.Emitter.EmitLine(tmpStr);
            return 0;
        }
    }

}
