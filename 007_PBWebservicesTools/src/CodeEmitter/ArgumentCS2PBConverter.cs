using System;
using System.Reflection;

namespace PBWebservicesTools.CodeEmitter
{
    // Emits the code to convert C# argument to intermediate pb argument 
    // e.g. PB__AddressObj = AddressObj;
    public class ArgumentCS2PBConverter : ArgumentVisitor, WSVisitor
    {
        // Emit the declaration only for unexposed types which are dependent by
        // at least an exposed field or return type of a method
        public bool IsWanted(ReferenceLevel level)
        {
            if (level == ReferenceLevel.VARIABLE)
                return true;
            else
                return false;
        }

        // Assign the argument value to the intermediate PB variable
        public int visit(MethodArgument ma)
        {
            // Special cases of Resultset<unexposed/unsupported type>
            if (ma.BindingType != null)
            {
                return EmitSpecialArgument(ma);
            }
            
            string destVar = "PB__" + ma.Name;
            System.Type csType = ma.Type;
            string sourceVar = ma.Name;
            ICustomAttributeProvider attrs = ma.Attr;
            if (csType.IsByRef)
            {
                csType = csType.GetElementType();
                if (csType.ContainsGenericParameters)
                    csType = csType.BaseType;
            }
            return MethodCodeEmitter.EmitCS2PBAssignment(csType,
                    sourceVar, destVar, "this", attrs);
        }

        private static int EmitSpecialArgument(MethodArgument ma)
        {
            // Generate instantiation and assignment for Resultset<unexposed type>
            if (CommonUtil.IsResultSetType(ma.Type))
            {
                if (!ma.IsBindingArray)
                    return -1;
                System.Type arrayType = ma.BindingType;
                if (arrayType.IsByRef)
                {
                    arrayType = arrayType.GetElementType();
                    if (arrayType.ContainsGenericParameters)
                        arrayType = arrayType.BaseType;
                }
                string tmpStr = string.Format("StructuredResultSet<{0}> PB__SPEC__{1} = "
                        + "new StructuredResultSet<{0}>();",
                        CSharpKeywords.EscapedType(CommonUtil.PB2CSType(arrayType)),
                    CSharpKeywords.EscapedToken(ma.Name));
                CommonUtil.Emitter.EmitLine(tmpStr);
                tmpStr = string.Format("PB__SPEC__{0}.UnderlyingStructureArray = {0};",
                    CSharpKeywords.EscapedToken(ma.Name));
                CommonUtil.Emitter.EmitLine(tmpStr);
                tmpStr = string.Format("PB__{0}.underlyingRS = PB__SPEC__{0};",
                    CSharpKeywords.EscapedToken(ma.Name));
                CommonUtil.Emitter.EmitLine(tmpStr);
                return 0;
            }
            if (CommonUtil.IsAnyType(ma.Type))
            {
                // Nothing is copied for an any argument.
                return 0;
            }

            return -1;
        }
    }
}
