using System;
using System.Reflection;

namespace PBWebservicesTools.CodeEmitter
{
    // Emits the code to copy by-ref PB arguments back to the c# arguments 
    // e.g. AddressObj = PB__AddressObj;
    public class ArgumentPB2CSConverter : ArgumentVisitor, WSVisitor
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

        // Assign the intermediate PB value back to a by-ref argument
        public int visit(MethodArgument ma)
        {
            if (!ma.Type.IsByRef)
                return 0;
            // Special cases of Resultset<unexposed/unsupported type>
            if (ma.BindingType != null)
            {
                return EmitSpecialArgument(ma);
            }

            string sourceVar = "PB__" + ma.Name;
            System.Type csType = ma.Type;
            string destVar = ma.Name;
            ICustomAttributeProvider attrs = ma.Attr;
            if (csType.IsByRef)
            {
                csType = csType.GetElementType();
                if (csType.ContainsGenericParameters)
                    csType = csType.BaseType;
            }
            return MethodCodeEmitter.EmitPB2CSAssignment(csType,
                    sourceVar, destVar, attrs);

        }

        private static int EmitSpecialArgument(MethodArgument ma)
        {
            // Generate assignment back from Resultset<unexposed type>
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
                string tmpStr = string.Format("PB__SPEC__{0}.CloneFrom(PB__{0}.underlyingRS);",
                    CSharpKeywords.EscapedToken(ma.Name));
                CommonUtil.Emitter.EmitLine(tmpStr);
                tmpStr = string.Format("{0} = PB__SPEC__{0}.UnderlyingStructureArray;",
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
