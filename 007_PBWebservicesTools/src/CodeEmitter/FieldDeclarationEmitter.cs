/*
 * Emits a public C# field declaration for each visited variable, optionally preceded by an XML
 * serialization attribute that allows nil.
 */
using System;
using System.Reflection;
using Sybase.EvmeLin;



namespace PBWebservicesTools.CodeEmitter {
	public class FieldDeclarationEmitter : FieldVisitor, WSVisitor {
		public bool IsWanted(ReferenceLevel level) {
			// This is an equality test, not a bit test, so only a level of exactly VARIABLE is
			// accepted.
			if (level == ReferenceLevel.VARIABLE) {
				return true;
			} else {
				return false;
			}
		}

		public int visit(Type T, String Name, ICustomAttributeProvider Attrs) {
            if(ReferencedNVO.SupportNillable) {
				// Arrays get XmlArray and other fields get XmlElement, both marked nullable, and
				// only while nillable support is switched on.
				if (CommonUtil.IsArray(T))
					CommonUtil.Emitter.EmitLine("[XmlArray(IsNullable=true)] ");
				    else
						CommonUtil.Emitter.EmitLine("[XmlElement(IsNullable=true)] ");
			}
			CommonUtil.Emitter.Emit("public ");
			return MethodCodeEmitter.EmitCSVariableDeclaration(T, Name,
				Attrs);
        }

    }
}
