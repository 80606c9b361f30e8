/*
 * Writes the C# source of one web service method that forwards a call to a PB object, plus static
 * helpers that emit per-value conversions in both directions. The method visitor writes text in a
 * fixed order: attribute, signature, then a try body that initializes, declares and fills PB-side
 * arguments, activates, calls PB__NVO, deactivates, copies arguments back and returns. Each stage
 * runs a different argument visitor over the same argument list. All text goes through the shared
 * CommonUtil.Emitter, so each Indent(true) must be paired with an Indent(false) and each opening
 * brace with a closing one.
 */
using System;
using System.Reflection;

using Sybase.EvmeLin;

using PBWebservicesTools;

namespace PBWebservicesTools.CodeEmitter
{
	public class MethodCodeEmitter : MethodVisitor, WSVisitor
	{
		/// <summary>
		/// Only METHOD-level methods produce code, so ExportedMethod.visit passes over methods
		/// marked unsupported or excluded.
		/// </summary>
		public bool IsWanted(ReferenceLevel level)
		{
			if(level == ReferenceLevel.METHOD)
				return true;
			else
				return false;
		}

		public int visit(string CSName, string PBName, string MessageName, 
				MethodArgument ReturnType, MethodArgument[] Args)
		{
			ArgumentVisitor av;
			string s;

			// A MessageName that differs from the PB name is written into the WebMethod attribute,
			// so the web method is published under that message name.
			if(PBName == MessageName)
				s = string.Format("[WebMethod]");
			else
				s = string.Format("[WebMethod(MessageName=\"{0}\")]", MessageName);

			CommonUtil.Emitter.EmitLine(s);

			ReturnAttributeEmitter rae = new ReturnAttributeEmitter();
			rae.visit(ReturnType);
			
			CommonUtil.Emitter.Emit("public ");

			ProtoReturnEmitter pre = new ProtoReturnEmitter();
			pre.visit(ReturnType);

			s = string.Format(" {0}(", CSharpKeywords.EscapedToken(PBName) );
			CommonUtil.Emitter.Emit(s);
			
			av = new ArgumentDeclEmitter();
			// Commas go only between arguments, so k < Length-1 skips the last one; with no
			// arguments the list is just ().
			for(int k=0; k<Args.Length; k++)
			{
				Args[k].visit(av);
				if(k<Args.Length-1)
					CommonUtil.Emitter.Emit(",");
			}
			
			CommonUtil.Emitter.EmitLine(")");
			CommonUtil.Emitter.EmitLine("{");
			CommonUtil.Emitter.Indent(true);

			CommonUtil.Emitter.EmitLine("try");
			CommonUtil.Emitter.EmitLine("{");
			CommonUtil.Emitter.Indent(true);

			CommonUtil.Emitter.EmitLine("Initialize();");
			CommonUtil.Emitter.EmitLine();

			int i;
			// The first pass declares every intermediate PB variable, and the second converts each
			// C# value into them, so all conversions follow all declarations.
			av = new IntermediatePBArgEmitter();
			for(i=0; i<Args.Length; i++)
			{
				Args[i].visit(av);
			}

			av = new ArgumentCS2PBConverter();
			for(i=0; i<Args.Length; i++)
			{
				Args[i].visit(av);
			}
			CommonUtil.Emitter.EmitLine();
			
			CommonUtil.Emitter.EmitLine("Activate();");

			int j;
			// PB__RET is declared only for a non-void return type, and a void call is written as a
			// bare statement. For CSName f and a return type whose Name is T, this gives "T
			// PB__RET=PB__NVO.f(" followed by the actual arguments.
			if(ReturnType != null && ReturnType.Type != typeof(void))
				s = string.Format("{2} {3}={0}.{1}(",
					"PB__NVO", 
					CSharpKeywords.EscapedToken(CSName),
					CSharpKeywords.EscapedToken(ReturnType.Type.Name),
					"PB__RET");
			else
				s = string.Format("{0}.{1}(", 
					"PB__NVO", 
					CSharpKeywords.EscapedToken(CSName));

			CommonUtil.Emitter.Emit(s);
			av = new ActualArgumentEmitter();
			for(j=0; j<Args.Length; j++)
			{
				Args[j].visit(av);
				if(j<Args.Length-1)
					CommonUtil.Emitter.Emit(",");
			}
			CommonUtil.Emitter.EmitLine(");");
			CommonUtil.Emitter.EmitLine("Deactivate();");
			CommonUtil.Emitter.EmitLine();

			// After Deactivate, this pass lets each argument copy its PB value back to the C#
			// side.
			av = new ArgumentPB2CSConverter();
			for(j=0; j<Args.Length; j++)
			{
				Args[j].visit(av);
			}
			if(ReturnType != null)
			{
				CommonUtil.Emitter.EmitLine ();
				EmitReturn(ReturnType);
			}

			CommonUtil.Emitter.Indent(false);
			CommonUtil.Emitter.EmitLine("}");
			
			CommonUtil.Emitter.EmitLine("catch (Exception PB__EXCEPTION)");
			CommonUtil.Emitter.EmitLine("{");
			CommonUtil.Emitter.EmitLine("   HandleException(PB__EXCEPTION);");
			// throw null ends the catch path so the generated method compiles even when it returns
			// a value. It runs only if HandleException returns, and it then raises a
			// NullReferenceException.
			CommonUtil.Emitter.EmitLine("   throw null;");
			CommonUtil.Emitter.EmitLine("}");

			CommonUtil.Emitter.Indent(false);
			CommonUtil.Emitter.EmitLine("}");
			return 0;
		}

		private void EmitReturn(MethodArgument ma)
		{
			ReturnStmtEmitter rse = new ReturnStmtEmitter();
			rse.visit(ma);
		}

		/// <summary>
		/// Picks one statement form by type: arrays go to the array helper, blobs take .Value,
		/// primitives are assigned directly, enums are cast twice and custom objects call FromPB.
		/// Void emits nothing, and any other type throws.
		/// </summary>
		public static int EmitPB2CSAssignment(Type T, string PBName, string CSName, ICustomAttributeProvider Attrs = null)
		{
			if(T == typeof(void))
				return 0;

			// Both names are parenthesized so that compound expressions, such as a cast and
			// indexed array element, act as one operand in the emitted code.
			PBName = string.Format("({0})", CSharpKeywords.EscapedToken(PBName));
			CSName = string.Format("({0})", CSharpKeywords.EscapedToken(CSName));

			if(CommonUtil.IsArray(T))
				return EmitArrayPB2CSAssignment(T, PBName, CSName, Attrs);

			string s;
			
			if(CommonUtil.IsPrimitive(T))
			{
				if(T == typeof(PBBlob))
					s = string.Format("{0}={1}.Value;",
						CSharpKeywords.EscapedToken(CSName), CSharpKeywords.EscapedToken(PBName));
				else
					s = string.Format("{0}={1};",
						CSharpKeywords.EscapedToken(CSName), CSharpKeywords.EscapedToken(PBName));
			}
			else if(CommonUtil.IsEnumerated(T))
			{
				// The value is cast first to a type named by the PB type name minus its last five
				// characters, then to the mapped C# type. The name must have at least five
				// characters, or Substring throws.
				s = string.Format("{0}=({3})({2})({1});",
					CSharpKeywords.EscapedToken(CSName), 
					CSharpKeywords.EscapedToken(PBName), 
					CSharpKeywords.EscapedToken(T.Name.Substring(0, T.Name.Length-5)), 
					CSharpKeywords.EscapedType(CommonUtil.PB2CSType(T, null)));
			}
			else if(CommonUtil.IsCustomizedObject(T))
			{
				s = string.Format("{0}={2}.FromPB({1});",
					CSharpKeywords.EscapedToken(CSName), 
					CSharpKeywords.EscapedToken(PBName), 
					CSharpKeywords.EscapedType(CommonUtil.PB2CSType(T, Attrs)));
			}
			else
				throw new Exception("Un-exptected type: " + T.Name);

			CommonUtil.Emitter.EmitLine(s);

			return 0;
		}

		public static int EmitCS2PBAssignment(Type T, string CSName, string PBName, string WSName, ICustomAttributeProvider Attrs)
		{
			string s;
			bool needScope=false;
			
			PBName = string.Format("({0})", PBName);
			CSName = string.Format("({0})", CSharpKeywords.EscapedToken(CSName));

			if(CommonUtil.IsArray(T))
				return EmitArrayCS2PBAssignment(T, CSName, PBName, WSName, Attrs);
			
			if(CommonUtil.IsPrimitive(T))
			{
				if(T == typeof(PBBlob))
				{
					// The blob case opens its own brace block, so each conversion declares its own
					// PB__TEMP; two blob arguments in one method would otherwise declare the same
					// local twice.
					CommonUtil.Emitter.EmitLine("{");
					CommonUtil.Emitter.Indent(true);
					needScope = true;
					s = string.Format("PBBlob PB__TEMP = new PBBlob();");
					CommonUtil.Emitter.EmitLine(s);
					s = string.Format("PB__TEMP.Size = -1;");
					CommonUtil.Emitter.EmitLine(s);
					s = string.Format("PB__TEMP.Value = {0};", CSName);
					CommonUtil.Emitter.EmitLine(s);
					s = string.Format("{0}=PB__TEMP;", PBName);
				}
				else
					s = string.Format("{0}=({2}){1};",
						CSharpKeywords.EscapedToken(PBName), 
						CSharpKeywords.EscapedToken(CSName),
						CSharpKeywords.EscapedToken(T.Name));
			}
			else if(CommonUtil.IsEnumerated(T))
			{
				s = string.Format("{0}=({2})({1});",
					CSharpKeywords.EscapedToken(PBName), 
					CSharpKeywords.EscapedToken(CSName),
					CSharpKeywords.EscapedToken(T.Name.Substring(0, T.Name.Length-5)));
			}
			else if(CommonUtil.IsCustomizedObject(T))
			{
				s = string.Format("{0}={3}.ToPB({2}, {1});",
					CSharpKeywords.EscapedToken(PBName), 
					CSharpKeywords.EscapedToken(CSName),
					CSharpKeywords.EscapedToken(WSName),
					CSharpKeywords.EscapedType(CommonUtil.PB2CSType(T, Attrs)));
			}
			else
				throw new Exception("Un-exptected type: " + T.Name);

			CommonUtil.Emitter.EmitLine(s);
			if(needScope)
			{
				CommonUtil.Emitter.Indent(false);
				CommonUtil.Emitter.EmitLine("}");
			}

			return 0;
		}

		/// <summary>
		/// A by-ref type is reduced to its element type first, and then to that type's base type if
		/// it still has open generic parameters.
		/// </summary>
		public static int EmitCSVariableDeclaration(Type T, string CSName, ICustomAttributeProvider Attrs)
		{
			if(T.IsByRef)
			{
				T = T.GetElementType();
				if(T.ContainsGenericParameters)
					T = T.BaseType;
			}
			string s = string.Format("{0} {1};", CSharpKeywords.EscapedType(CommonUtil.PB2CSType(T, Attrs)), 
				CSharpKeywords.EscapedToken(CSName));
			CommonUtil.Emitter.EmitLine(s);
			
			return 0;
		}

		

		/// <summary>
		/// Attrs must carry a PBArrayAttribute, whose first entry supplies the element type. The
		/// emitted code turns a null or Null-flagged PB array into a null C# array. Otherwise it
		/// allocates GetSize() elements and converts each one through EmitPB2CSAssignment.
		/// </summary>
		public static int EmitArrayPB2CSAssignment(Type T, string PBName, string CSName, ICustomAttributeProvider Attrs)
		{
			string s;

			PBArrayAttribute[] pba = Attrs.GetCustomAttributes(typeof(PBArrayAttribute), false) as PBArrayAttribute[];
			Type elementPBType = pba[0].ElementType;

			s = string.Format("if ({0} == null || {0}.Null)", CSharpKeywords.EscapedToken(PBName));
			CommonUtil.Emitter.EmitLine(s);
			CommonUtil.Emitter.EmitLine("{");
			CommonUtil.Emitter.Indent(true);
			s = string.Format("{0} = null;", CSharpKeywords.EscapedToken(CSName));
			CommonUtil.Emitter.EmitLine(s);
			CommonUtil.Emitter.Indent(false);
			CommonUtil.Emitter.EmitLine("}");
			CommonUtil.Emitter.EmitLine("else");
			CommonUtil.Emitter.EmitLine("{");
			CommonUtil.Emitter.Indent(true);
			if(elementPBType == typeof(PBBlob))
			{
				// Blob elements become byte arrays, so a jagged byte array is allocated.
				s = string.Format("{0}=new byte[{2}.GetSize()][];", CSharpKeywords.EscapedToken(CSName), 
					CSharpKeywords.EscapedType(CommonUtil.PB2CSType(pba[0].ElementType, null)), 
					CSharpKeywords.EscapedToken(PBName));
			}
			else
			{
				s = string.Format("{0}=new {1}[{2}.GetSize()];", CSharpKeywords.EscapedToken(CSName), 
					CSharpKeywords.EscapedType(CommonUtil.PB2CSType(pba[0].ElementType, null)), 
					CSharpKeywords.EscapedToken(PBName));
			}
			CommonUtil.Emitter.EmitLine(s);
			s = string.Format("for (int ITER = 0; ITER < {0}.GetSize(); ITER++)", CSharpKeywords.EscapedToken(PBName));
			CommonUtil.Emitter.EmitLine(s);
			CommonUtil.Emitter.EmitLine("{");
			CommonUtil.Emitter.Indent(true);

			string csi = string.Format("{0}[ITER]", CSharpKeywords.EscapedToken(CSName));
			// The PB index is offset by GetLowerBound(1), so for bounds 5 to 7, ITER values 0, 1
			// and 2 read PB elements 5, 6 and 7.
			string pbi = string.Format("({1}){0}[{0}.GetLowerBound(1) + ITER]", CSharpKeywords.EscapedToken(PBName), CSharpKeywords.EscapedToken(elementPBType.Name));
			EmitPB2CSAssignment(elementPBType, pbi, csi, null);

			CommonUtil.Emitter.Indent(false);
			CommonUtil.Emitter.EmitLine("}");
			CommonUtil.Emitter.Indent(false);
			CommonUtil.Emitter.EmitLine("}");

			return 0;
		}

		/// <summary>
		/// The emitted code sets the PB array's Null flag for a null C# array; otherwise it copies
		/// elements one by one.
		/// </summary>
		public static int EmitArrayCS2PBAssignment(Type T, string CSName, string PBName, string WSName, ICustomAttributeProvider Attrs)
		{
			string s;
			PBArrayAttribute[] pba = Attrs.GetCustomAttributes(typeof(PBArrayAttribute), false) as PBArrayAttribute[];
			Type elementPBType = pba[0].ElementType;

			s = string.Format("if ({0} == null)", CSharpKeywords.EscapedToken(CSName));
			CommonUtil.Emitter.EmitLine(s);
			CommonUtil.Emitter.EmitLine("{");
			CommonUtil.Emitter.Indent(true);
			s = string.Format("{0}.Null = true;", CSharpKeywords.EscapedToken(PBName));
			CommonUtil.Emitter.EmitLine(s);
			CommonUtil.Emitter.Indent(false);
			CommonUtil.Emitter.EmitLine("}");
			CommonUtil.Emitter.EmitLine("else");
			CommonUtil.Emitter.EmitLine("{");
			CommonUtil.Emitter.Indent(true);
			
			if(CommonUtil.IsBoundedArray(T))
			{
				// The element count upper - lower + 1 is worked out now and written as a literal.
				// For bounds 1 to 10, Math.Min copies 10 elements from a C# array of 15 and 4 from
				// an array of 4.
				s = string.Format("for (int ITER=0; ITER<Math.Min({0}, {1}.Length); ITER++)",
					pba[0].getUpperBound(0) - pba[0].getLowerBound(0) + 1,
					CSharpKeywords.EscapedToken(CSName));

				CommonUtil.Emitter.EmitLine(s);
				CommonUtil.Emitter.EmitLine("{");
				CommonUtil.Emitter.Indent(true);

				string pbi = string.Format("{0}[{0}.GetLowerBound(1) + ITER]", CSharpKeywords.EscapedToken(PBName));
				string csi = string.Format("{0}[ITER]", CSharpKeywords.EscapedToken(CSName));
				EmitCS2PBAssignment(elementPBType, csi, pbi, WSName, null);

				CommonUtil.Emitter.Indent(false);
				CommonUtil.Emitter.EmitLine("}");
			}
			else
			{
				s = string.Format("for (int ITER=0; ITER<{0}.Length; ITER++)", CSharpKeywords.EscapedToken(CSName));
				CommonUtil.Emitter.EmitLine(s);
				CommonUtil.Emitter.EmitLine("{");
				CommonUtil.Emitter.Indent(true);

				// Unbounded PB arrays are filled from index 1, so C# element ITER goes to ITER +
				// 1.
				string pbi = string.Format("{0}[ITER + 1]", CSharpKeywords.EscapedToken(PBName));
				string csi = string.Format("{0}[ITER]", CSharpKeywords.EscapedToken(CSName));
				EmitCS2PBAssignment(elementPBType, csi, pbi, WSName, null);

				CommonUtil.Emitter.Indent(false);
				CommonUtil.Emitter.EmitLine("}");
			}

			CommonUtil.Emitter.Indent(false);
			CommonUtil.Emitter.EmitLine("}");

			return 0;
		}
	}
}
