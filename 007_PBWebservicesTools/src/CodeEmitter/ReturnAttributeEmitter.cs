using System;

namespace PBWebservicesTools.CodeEmitter
{
    // Emits the nillable xml attribute of the return type
    // e.g. [return: XmlElement(IsNullable=true)]
    public class ReturnAttributeEmitter : ArgumentVisitor, WSVisitor
    {
        // Emit the decl only for exposed NVO, since it is needed by exposed methods
        public bool IsWanted(ReferenceLevel level)
        {
            if (level == ReferenceLevel.VARIABLE)
                return true;
            else
                return false;
        }

        // Generate the return attribute, if nillable values are supported.
        public int visit(MethodArgument ma)
        {
            if ((null == ma.Type) || (ma.Type == typeof(void)))
                return 0;
            if(ReferencedNVO.SupportNillable)
            {
                if(ma.BindingType != null)
                {
                    if(ma.IsBindingArray)
                        CommonUtil.Emitter.EmitLine("[return: XmlArray(IsNullable=true)]");
                    else
                        CommonUtil.Emitter.EmitLine("[return: XmlElement(IsNullable=true)]");
                }
                else
                    CommonUtil.Emitter.EmitLine("[return: XmlElement(IsNullable=true)]");
            }
            return 0;
        }
    }
}
