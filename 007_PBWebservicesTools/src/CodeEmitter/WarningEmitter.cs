/*
 * Reports PB datatypes that cannot be exposed. Argument messages are appended to
 * CommonUtil.TempBuf, while field messages are logged and set either a warning or an error flag.
 * Both visitors accept only UNSUPPORTED-level items and share SpecificWarning to name the type.
 */
using System;
using System.Reflection;

using Sybase.EvmeLin;

using PBWebservicesTools;

namespace PBWebservicesTools.CodeEmitter
{
	public class ArgumentWarningEmitter : ArgumentVisitor, WSVisitor
	{
		public bool IsWanted(ReferenceLevel level)
		{
			if(level == ReferenceLevel.UNSUPPORTED)
				return true;
			else
				return false;
		}
		
		public int visit(MethodArgument ma)
		{
			Type T=ma.Type;
			string Name=ma.Name;
			ICustomAttributeProvider Attrs=ma.Attr;
			if(T.IsByRef)
			{
				T=T.GetElementType();
				if(T.ContainsGenericParameters)
					T = T.BaseType;
			}
			
			string msg;
			string s;

			s = SpecificWarning(Name, T, Attrs);
			if(s == null)
				s = CommonUtil.PB2CSType(T, Attrs);

			// A null name marks the return value, and an array return is reported as "array",
			// replacing any specific text.
			if(Name == null)
			{
				if(CommonUtil.IsArray(T))
					s = "array";
				msg = string.Format("Unsupported PB datatype {0} as return value ", s);
			}
			else
				msg = string.Format("Unsupported PB datatype {0} for argument {1}", s, Name);
			// Messages build up comma-separated in TempBuf, with no leading comma before the first
			// one.
			if(CommonUtil.TempBuf != "")
				CommonUtil.TempBuf += "," + msg;
			else
				CommonUtil.TempBuf = msg;
			return 0;
		}

		/// <summary>
		/// Returns "multi-dimension array" for rank above one and "any" for PBAny. PBAny is also
		/// checked against an array's element type, so "any" overrides the rank text. Returns null
		/// when the mapped type name should be used instead.
		/// </summary>
		public static string SpecificWarning(string Name, Type T, ICustomAttributeProvider attr)
		{
			string sw = null;

			if(CommonUtil.IsArray(T))
			{
				PBArrayAttribute[] pba = attr.GetCustomAttributes(typeof(PBArrayAttribute), false) as PBArrayAttribute[];
				T = pba[0].ElementType;

				if(pba[0].Rank > 1)
				{
					sw = string.Format("multi-dimension array");
				}
			}

			if(T == typeof(PBAny))
			{
				sw = string.Format("any");
			}

			return sw;
		}
	}

	public class FieldWarningEmitter : FieldVisitor, WSVisitor
	{
		public bool IsWanted(ReferenceLevel level)
		{
			if(level == ReferenceLevel.UNSUPPORTED)
				return true;
			else
				return false;
		}

		public int visit(Type T, string Name, ICustomAttributeProvider Attrs)
		{
			string msg;
			string s;

			s = ArgumentWarningEmitter.SpecificWarning(Name, T, Attrs);

			if(s == null)
				msg = string.Format("Unsupported PB datatype {0} for instance variable {1} of {2}", 
					CommonUtil.PB2CSType(T, Attrs), Name, CommonUtil.CurPBWS);
			else
				msg = string.Format("Unsupported PB datatype {0} for instance variable {1} of {2}", 
					s, Name, CommonUtil.CurPBWS);


			CommonUtil.Logger.WriteLine(msg);
			// IgnoreUnsupportedTypes decides whether an unsupported field only warns or counts as
			// an error.
			if(ReferencedNVO.IgnoreUnsupportedTypes)
				CommonUtil.HasWarning = true;
			else
				CommonUtil.HasError = true;

			return 0;
		}
	}
}
