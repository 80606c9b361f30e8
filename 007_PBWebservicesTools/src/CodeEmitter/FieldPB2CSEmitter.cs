using System;
using System.Reflection;

namespace PBWebservicesTools.CodeEmitter
{
    // Emits the code to convert pb object field to c# object field
    // e.g. CS__AddressObj.Street = PB__AddressObj.Street;
    public class FieldPB2CSEmitter : FieldVisitor, WSVisitor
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
            string sourceBindVar = String.Format("{0}.{1}", "PB__OBJ",
                CSharpKeywords.EscapedToken(Name));

            string destBindVar = String.Format("{0}.{1}", "CS__OBJ",
                CSharpKeywords.EscapedToken(Name));
            return MethodCodeEmitter.EmitPB2CSAssignment(T, sourceBindVar,
                destBindVar, Attrs);
        }
    }
}
