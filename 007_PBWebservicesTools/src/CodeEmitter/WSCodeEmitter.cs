/*
 * Generates the C# web service class for a method-level NVO. It writes a [WebService] attribute, a
 * class PBWS__<PBName> deriving from PBWebService, a private field for the wrapped PB object, and
 * overrides that start the session, report the component type and wire up the object once it is
 * created. Web methods are then appended by running MethodCodeEmitter over each exported method.
 * The class name uses the same PBWS__ prefix as the Class value AsmxCodeEmitter writes, so the two
 * must stay in step.
 */
using System;
using Sybase.EvmeLin;



namespace PBWebservicesTools.CodeEmitter {
	public class WSCodeEmitter : ObjectVisitor, WSVisitor {
		public bool IsWanted(ReferenceLevel level) {
			if ((level & ReferenceLevel.METHOD) == ReferenceLevel.METHOD) {
				return true;
			} else {
				return false;
			}
		}

		/// <summary>
		/// The blank lines only affect layout. The class header and EmitEndClassDeclaration must
		/// bracket everything else because their indentation is paired.
		/// </summary>
		public int visit(ReferencedNVO nvo) {
			EmitWebServiceAttribute(nvo);
			EmitStartClassDeclaration(nvo);
			EmitWrappedObject(nvo);
			CommonUtil.Emitter.EmitLine();
			EmitConstructor(nvo);
			CommonUtil.Emitter.EmitLine();
			EmitInitSession(nvo);
            CommonUtil.Emitter.EmitLine();
            EmitGetComponentType(nvo);
			CommonUtil.Emitter.EmitLine();
			EmitComponentCreated(nvo);
			EmitWebMethods(nvo);
			EmitEndClassDeclaration();
			return 0;
		}


		private void EmitWebServiceAttribute(ReferencedNVO nvo) {
			// TNS and WSName come from the exporting NVO. For a slot that was only referenced they
			// are null, and string.Format then writes empty strings into the attribute.
			String str = string.Format(
				"[WebService(Namespace=\"{0}\", Name=\"{1}\")]",
				nvo.TNS, nvo.WSName);
			CommonUtil.Emitter.EmitLine(str);
		}


		private void EmitStartClassDeclaration(ReferencedNVO nvo) {
			String str = string.Format("public class {0}{1} : PBWebService",
				"PBWS__", nvo.PBName);
			CommonUtil.Emitter.EmitLine(str);
			CommonUtil.Emitter.EmitLine("{");
			CommonUtil.Emitter.Indent(true);
		}

		private void EmitEndClassDeclaration() {
			CommonUtil.Emitter.Indent(false);
			CommonUtil.Emitter.EmitLine("}");
		}

		private void EmitWrappedObject(ReferencedNVO nvo) {
			String str = string.Format("private {0} {1};",
				CSharpKeywords.EscapedToken(nvo.T.Name),
				"PB__NVO");
			CommonUtil.Emitter.EmitLine(str);
		}

		private void EmitConstructor(ReferencedNVO nvo) {
			String str = string.Format("public {0}{1}() : base()",
				"PBWS__", nvo.PBName);
			CommonUtil.Emitter.EmitLine(str);
			CommonUtil.Emitter.EmitLine("{");
			CommonUtil.Emitter.EmitLine("}");
		}

		private void EmitInitSession(ReferencedNVO nvo) {
			// The emitted override initializes the application class named by DecoratedAppName and
			// returns that type.
			CommonUtil.Emitter.EmitLine("protected override Type InitSession()");
			CommonUtil.Emitter.EmitLine("{");
			CommonUtil.Emitter.Indent(true);

			String str = string.Format("{0}.InitSession();",
				TypeLoader.Current.DecoratedAppName);
			CommonUtil.Emitter.EmitLine(str);
			str = string.Format( "return typeof({0});",
				TypeLoader.Current.DecoratedAppName);
			CommonUtil.Emitter.EmitLine(str);

			CommonUtil.Emitter.Indent(false);
			CommonUtil.Emitter.EmitLine("}");
		}

		private void EmitGetComponentType(ReferencedNVO nvo) {
			CommonUtil.Emitter.EmitLine("protected override Type GetComponentType()");
			CommonUtil.Emitter.EmitLine("{");
			CommonUtil.Emitter.Indent(true);

			String str = string.Format("return typeof({0});",
				CSharpKeywords.EscapedToken(nvo.T.Name));
            CommonUtil.Emitter.EmitLine(str);

			CommonUtil.Emitter.Indent(false);
			CommonUtil.Emitter.EmitLine("}");
		}

		private void EmitComponentCreated(ReferencedNVO nvo) {
			CommonUtil.Emitter.EmitLine("protected override void ComponentCreated(PBNonVisualObject nvo)");
			CommonUtil.Emitter.EmitLine("{");
			CommonUtil.Emitter.Indent(true);

			// The created object is stored in PB__NVO, cast to the NVO type, and the event
			// handlers below are bound to its methods.
			String str = string.Format("{0}=nvo as {1};",
                "PB__NVO",
				CSharpKeywords.EscapedToken(nvo.T.Name));
			CommonUtil.Emitter.EmitLine(str);
			CommonUtil.Emitter.EmitLine();
			// Each state event name was set by CheckStateEvents. A null name leaves that handler
			// unassigned.
			if (nvo.ActivateEventName != null) {
				str = string.Format("this.ActivateEvent = new PBM_EventHandler({0}.{1});",
                    "PB__NVO",
					CSharpKeywords.EscapedToken(nvo.ActivateEventName));
				CommonUtil.Emitter.EmitLine(str);
			}
 			if (nvo.DeActivateEventName != null) {
				str = string.Format("this.DeActivateEvent = new PBM_EventHandler({0}.{1});",
					"PB__NVO",
                    CSharpKeywords.EscapedToken(nvo.DeActivateEventName));
				CommonUtil.Emitter.EmitLine(str);
			}
 			if (nvo.CanBePooledEventName != null) {
				str = string.Format("this.CanBePooledEvent = new PBM_EventHandler({0}.{1});",
					"PB__NVO",
                    CSharpKeywords.EscapedToken(nvo.CanBePooledEventName));
				CommonUtil.Emitter.EmitLine(str);
			}
			CommonUtil.Emitter.Indent(false);
			CommonUtil.Emitter.EmitLine("}");
		}

		private void EmitWebMethods(ReferencedNVO nvo) {
			MethodCodeEmitter visitor = GetMethodCodeEmitter();

			// A blank line precedes each method, and each method is emitted by the same visitor
			// instance.
			foreach (ExportedMethod m in nvo.ExportedMethods) {
				CommonUtil.Emitter.EmitLine();
				m.visit(visitor);
			}
		}

		private void EmitInitSession() {
			CommonUtil.Emitter.EmitLine("protected override void InitSession()");
			CommonUtil.Emitter.EmitLine("{");
			CommonUtil.Emitter.Indent(true);

			String str = string.Format("{0}.InitSession();",
				TypeLoader.Current.DecoratedAppName);
			CommonUtil.Emitter.EmitLine(str);

			CommonUtil.Emitter.Indent(false);
			CommonUtil.Emitter.EmitLine("}");
		}


		private MethodCodeEmitter GetMethodCodeEmitter() {
			return new MethodCodeEmitter();
		}
	}
}
