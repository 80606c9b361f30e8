/*
 * Generates a C# class that mirrors a variable-level NVO, with its public fields, a parameterless
 * constructor, a static FromPB that copies a PB object into a new instance, and a ToPB pair that
 * builds a PB object from an instance. Each part is written to the shared CommonUtil.Emitter in a
 * fixed sequence. Per-field code comes from three field visitors run over nvo.ExportedFields.
 * Indent(true) and Indent(false) calls are paired so that each closing brace lands at the level of
 * its header.
 */
using System;
using Sybase.EvmeLin;

namespace PBWebservicesTools.CodeEmitter {
	public class StructCodeEmitter : ObjectVisitor, WSVisitor {
		public bool IsWanted(ReferenceLevel level) {
			// This is a bit test, so VARIABLE combined with METHOD also passes, unlike
			// FieldDeclarationEmitter's exact match.
			if ((level & ReferenceLevel.VARIABLE) == ReferenceLevel.VARIABLE) {
				return true;
			} else {
				return false;
			}
		}

		public int visit(ReferencedNVO nvo) {
			// The order matters: the class header opens the brace and indent that
			// EmitEndClassDeclaration closes, so every member must be emitted in between.
			EmitStartClassDeclaration(nvo);
			EmitFieldsDeclaration(nvo);
			EmitParameterlessConstructor(nvo);
			EmitFieldsConverterPB2CS(nvo);
			EmitFieldsConverterCS2PB(nvo);
			EmitEndClassDeclaration();
			return 0;
		}

		private void EmitStartClassDeclaration(ReferencedNVO nvo) {
			if (ReferencedNVO.SupportNillable) {
				CommonUtil.Emitter.EmitLine("[XmlRoot(IsNullable = true)]");
			}	 
			// The class is named by PBName, which is the type name without its first three
			// characters, passed through EscapedToken.
			String str = string.Format("public class {0}",
				CSharpKeywords.EscapedToken(nvo.PBName));
			CommonUtil.Emitter.EmitLine(str);
			CommonUtil.Emitter.EmitLine("{");
			CommonUtil.Emitter.Indent(true);
		}

		private void EmitEndClassDeclaration() {
			CommonUtil.Emitter.Indent(false);
			CommonUtil.Emitter.EmitLine("}");
		}

		private void EmitFieldsDeclaration(ReferencedNVO nvo) {
			CommonUtil.Emitter.EmitLine();
			FieldDeclarationEmitter visitor = GetFieldDeclarationEmitter();
			foreach (ExportedField v in nvo.ExportedFields) {
				v.visit(visitor);
			}
		}

		private void EmitFieldsConverterPB2CS(ReferencedNVO nvo) {
			CommonUtil.Emitter.EmitLine();
			// FromPB takes the PB type (T.Name) and returns the C# type mapped from T.
			String str = string.Format("static public {0} FromPB({1} {2})",
                CSharpKeywords.EscapedType(CommonUtil.PB2CSType(nvo.T, null)),
                CSharpKeywords.EscapedToken(nvo.T.Name),
                "PB__OBJ");
			CommonUtil.Emitter.EmitLine(str);
			CommonUtil.Emitter.EmitLine("{");
			CommonUtil.Emitter.Indent(true);

			// Both a null reference and a PB object flagged Null produce a null C# object.
			CommonUtil.Emitter.EmitLine(
				"if (PB__OBJ == null || PB__OBJ.Null)");
			CommonUtil.Emitter.Indent(true);
			CommonUtil.Emitter.EmitLine(
				"return null;");
			CommonUtil.Emitter.Indent(false);

			CommonUtil.Emitter.EmitLine();
			// The field copy statements are emitted after CS__OBJ is created and before it is
			// returned.
			str = string.Format("{0} {1} = new {0}();",
                CSharpKeywords.EscapedType(CommonUtil.PB2CSType(nvo.T, null)),
                "CS__OBJ");
			CommonUtil.Emitter.EmitLine(str);
			CommonUtil.Emitter.EmitLine();

			FieldPB2CSEmitter visitor = GetFieldPB2CSEmitter();
			foreach (ExportedField v in nvo.ExportedFields) {
				v.visit(visitor);
			}

			CommonUtil.Emitter.EmitLine();
			str = string.Format("return {0};", "CS__OBJ");
			CommonUtil.Emitter.EmitLine(str);
			CommonUtil.Emitter.Indent(false);
			CommonUtil.Emitter.EmitLine("}");
		}

		private void EmitParameterlessConstructor(ReferencedNVO nvo) {
			CommonUtil.Emitter.EmitLine();
			String str = string.Format("public {0}(){{}}",
                CSharpKeywords.EscapedType(CommonUtil.PB2CSType(nvo.T, null)));
			CommonUtil.Emitter.EmitLine(str);
		}

		private void EmitFieldsConverterCS2PB(ReferencedNVO nvo) {
			// outer ToPB
			CommonUtil.Emitter.EmitLine();
			// The static ToPB always creates a fresh PB object through the service's CreateObject.
			// A null C# instance marks that object Null instead of returning null; otherwise the
			// private instance ToPB fills its fields.
			String str = string.Format("static public {0} ToPB({1} {2}, {3} {4})",
				CSharpKeywords.EscapedToken(nvo.T.Name), "PBWebService", "WEBSERVICE",
                CSharpKeywords.EscapedToken(nvo.PBName), "CS__THIS");
			CommonUtil.Emitter.EmitLine(str);
			CommonUtil.Emitter.EmitLine("{");
			CommonUtil.Emitter.Indent(true);

			str = string.Format("{0} {1} = ({0}){2}.CreateObject(typeof({0}));",
				CSharpKeywords.EscapedToken(nvo.T.Name), 
                "PB__OBJ", "WEBSERVICE");
			CommonUtil.Emitter.EmitLine(str);
			CommonUtil.Emitter.EmitLine();
			CommonUtil.Emitter.EmitLine("if (CS__THIS == null)");
			CommonUtil.Emitter.Indent(true);
			CommonUtil.Emitter.EmitLine("PB__OBJ.Null = true;");
			CommonUtil.Emitter.Indent(false);
			CommonUtil.Emitter.EmitLine("else");
			CommonUtil.Emitter.Indent(true);
			CommonUtil.Emitter.EmitLine("CS__THIS.ToPB(WEBSERVICE, PB__OBJ);");
			CommonUtil.Emitter.Indent(false);

			CommonUtil.Emitter.EmitLine();
			CommonUtil.Emitter.EmitLine("return PB__OBJ;");
			CommonUtil.Emitter.Indent(false);
			CommonUtil.Emitter.EmitLine("}");
			CommonUtil.Emitter.EmitLine();

			// inner ToPB
			str =string.Format("private void ToPB({0} {1}, {2} {3})",
                "PBWebService", "WEBSERVICE",
                CSharpKeywords.EscapedToken(nvo.T.Name),
                "PB__OBJ");
			CommonUtil.Emitter.EmitLine(str);
			CommonUtil.Emitter.EmitLine("{");
			CommonUtil.Emitter.Indent(true);

			FieldCS2PBEmitter visitor = GetFieldCS2PBEmitter();
			foreach (ExportedField v in nvo.ExportedFields) {
				v.visit(visitor);
			}

			CommonUtil.Emitter.Indent(false);
			CommonUtil.Emitter.EmitLine("}");
		}


		/// <summary>
		/// Each call returns a new visitor, so no visitor state carries over between NVOs.
		/// </summary>
		private FieldDeclarationEmitter GetFieldDeclarationEmitter() {
			return new FieldDeclarationEmitter();
		}

		private FieldPB2CSEmitter GetFieldPB2CSEmitter() {
			return new FieldPB2CSEmitter();
		}

		private FieldCS2PBEmitter GetFieldCS2PBEmitter() {
			return new FieldCS2PBEmitter();
		}
	}
}
