using System;

namespace PBWebservicesTools.CodeEmitter
{
    // Emits the proto of return type in c# code
    public class ProtoReturnEmitter : ArgumentVisitor, WSVisitor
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
            if (ma.BindingType != null)
            {
                // There some PB types which do not have a direct C#
                // equivalent.
                CommonUtil.Emitter.Emit(CSharpKeywords.EscapedType(CommonUtil.PB2CSType(
                            ma.BindingType)));
                if (ma.IsBindingArray)
                    CommonUtil.Emitter.Emit("[]");
            }
            else
            {
                System.Type csType = ma.Type;
                if ((null == csType) || (csType == typeof(void)))
                {
                    CommonUtil.Emitter.Emit("void");
                }
                else
                {
                    string tmpStr = CSharpKeywords.EscapedType(CommonUtil.PB2CSType(csType, ma.Attr));
                    CommonUtil.Emitter.Emit(tmpStr);
                }
            }

            return 0;
        }
    }
}
