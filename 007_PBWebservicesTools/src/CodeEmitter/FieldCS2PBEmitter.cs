using System;
using System.Reflection;

namespace PBWebservicesTools.CodeEmitter
{
    // Emits the code to convert C# object field to intermediate pb object field 
    // e.g. PB__AddressObj.Street = this.Street;
    public class FieldCS2PBEmitter : FieldVisitor, WSVisitor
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

        // For non-struct types assign values from Intermediate values
        public int visit(System.Type T, string Name, ICustomAttributeProvider Attrs)
        {
            string sourceBindVar = String.Format("this.{0}",
                CSharpKeywords.EscapedToken(Name));
            string destBindVar = String.Format("{0}.{1}", "PB__OBJ",
                CSharpKeywords.EscapedToken(Name));
            return MethodCodeEmitter.EmitCS2PBAssignment(T, sourceBindVar,
                destBindVar, "WEBSERVICE", Attrs);
        }
    }
}
