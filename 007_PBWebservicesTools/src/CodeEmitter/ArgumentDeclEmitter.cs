/*
 * Writes one parameter declaration of a generated C# method: the emitted type, a space, then the
 * escaped argument name. Nothing follows the name, so separators between parameters are left to
 * the caller. When ReferencedNVO.SupportNillable is set, an XmlArray or XmlElement attribute with
 * IsNullable=true goes in front.
 */
using System;

namespace PBWebservicesTools.CodeEmitter
{
    // Emits the declarations of arguments in C# methods
    public class ArgumentDeclEmitter : ArgumentVisitor, WSVisitor 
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
            // A non-null BindingType replaces the argument's own type. In that case
            // IsBindingArray, not the type itself, decides between XmlArray and XmlElement and
            // whether "[]" is added.
            if (ma.BindingType != null)
            {
                // There some PB types which do not have a direct C#
                // equivalent.
                if(ReferencedNVO.SupportNillable)
                {
                    if(ma.IsBindingArray)
                        CommonUtil.Emitter.Emit("[XmlArray(IsNullable=true)] ");
                    else
                        CommonUtil.Emitter.Emit("[XmlElement(IsNullable=true)] ");
                }
                CommonUtil.Emitter.Emit(CSharpKeywords.EscapedType(CommonUtil.PB2CSType(
                            ma.BindingType)));
                if (ma.IsBindingArray)
                    CommonUtil.Emitter.Emit("[]");
            }
            else
            {
                // Without a binding type, CommonUtil.IsArray on the argument's own type picks the
                // attribute, and the attribute provider is passed along to PB2CSType.
                if (ReferencedNVO.SupportNillable)
                {
                    if (CommonUtil.IsArray(ma.Type))
                        CommonUtil.Emitter.Emit("[XmlArray(IsNullable=true)] ");
                    else
                        CommonUtil.Emitter.Emit("[XmlElement(IsNullable=true)] ");
                }
                CommonUtil.Emitter.Emit(CSharpKeywords.EscapedType(CommonUtil.PB2CSType(
                            ma.Type, ma.Attr)));
            }
            // The leading space separates the name from the type text just emitted on the same
            // line.
            string tmpStr = String.Format(" {0}", CSharpKeywords.EscapedToken(ma.Name));
            CommonUtil.Emitter.Emit(tmpStr);
            return 0;
        }        
    }

}
