/*
 * Wraps one exported field: it starts at VARIABLE level, Check lowers it to UNSUPPORTED when
 * TypeLoader rejects its type, and visit forwards it only to a field visitor that wants the
 * current level.
 */
using System;
using System.Reflection;

using PBWebservicesTools;

namespace PBWebservicesTools
{
	public class ExportedField
	{
		private Type T;
		private string Name;
		private ICustomAttributeProvider Attrs;
		private ReferenceLevel _RefLevel;

		public ExportedField(FieldInfo fi)
		{
			T = fi.FieldType;
			Name = fi.Name;
			Attrs = (ICustomAttributeProvider) fi;
			_RefLevel = ReferenceLevel.VARIABLE;
		}

		public bool Match(FieldInfo fi)
		{
			if(Name != fi.Name)
				return false;
			return true;
		}

		public int Check()
		{
			if(TypeLoader.Current.CheckType(T, Attrs) == null)
			{
				_RefLevel = ReferenceLevel.UNSUPPORTED;
			}
			return 0;
		}

		public int visit(FieldVisitor v)
		{
			if(v.IsWanted(_RefLevel))
				return v.visit(T, Name, Attrs);
			else
				return 0;
		}
	}
}
