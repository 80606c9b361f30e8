/*
 * Describes one argument or return value of a web method: its name, type, attributes and optional
 * ArgumentSetting. Check lowers the reference level to UNSUPPORTED when the type can't be
 * published. CheckSpecial validates any and resultset arguments against a binding type taken from
 * the setting. visit passes the argument only to visitors that want its current level.
 */
using System;
using System.Reflection;
using Sybase.EvmeLin;
using PBWebservicesTools.ResponseFile;

namespace PBWebservicesTools
{	
	public class MethodArgument
	{
		private string _Name;
		private Type T;
        private ArgumentSetting _theSetting;
		public ICustomAttributeProvider Attr;
		/// <summary>
		/// Starts at VARIABLE; only Check changes it.
		/// </summary>
		private ReferenceLevel _RefLevel = ReferenceLevel.VARIABLE;
				
		private Type _bindingType;
		private bool _bindingArray;
			
			
		public string Name
		{ get { return _Name; } }

		public Type BindingType
		{ get { return _bindingType; } }

		public bool IsBindingArray
		{ get { return _bindingArray; } }
				
		public Type Type
		{ get { return T; } }
		
		public MethodArgument( string name, Type t, ICustomAttributeProvider attr )
		{
			_Name = name;
			T = t;				
			Attr = attr;
		}
		
        public ArgumentSetting theSetting
        {set{_theSetting = value;}}
		
		/// <summary>
		/// Exact type equality, so a ref parameter does not match the plain type.
		/// </summary>
		public bool Match( ParameterInfo pi )
		{
					if( T != pi.ParameterType )
						return false;
					
					return true;											
		}
		
		public int visit( ArgumentVisitor v )
		{			
			if( v.IsWanted(_RefLevel) )
			{
				return v.visit(this);
			}
			
			return 0;						
		}
		
		public Type Check()
		{
			Type c = TypeLoader.Current.CheckType(T, Attr);
			if( c == null )
			{	_RefLevel = ReferenceLevel.UNSUPPORTED; }
			
			// An any type is rejected unless the argument has no name and a setting is attached.
			if( (Name != null || _theSetting == null) && c == typeof(PBAny))
			{
				_RefLevel = ReferenceLevel.UNSUPPORTED;
				c = null;				
			}
			
			return c;
		}
		
		/// <summary>
		/// Without a setting, any and resultset arguments fail and all others pass. With a setting,
		/// the setting's BindingType signature must parse to a non-varargs type. A resultset must
		/// bind to a customized structure whose fields are all present, primitive and not any. An
		/// any must not bind to any or resultset, and other argument types fail. The checked
		/// binding, made by-ref when the argument is, is stored, and a "[]" suffix as in
		/// "Cs_row.[]" sets IsBindingArray.
		/// </summary>
		public bool CheckSpecial()
		{
            if(_theSetting == null)
            {
                if (CommonUtil.IsResultSetType(T))
                    return false;

                if (CommonUtil.IsAnyType(T))
                    return false;

                return true;
            }            
            
			            
			// check the binding type & verify if is array
            Type bindingType;
            bool IsByRef, IsReadOnly, IsVarargs;
            CommonUtil.GetTypeFromSignature(_theSetting.BindingType, 0, out bindingType, out IsByRef, out IsReadOnly, out IsVarargs, out _bindingArray);
			if( bindingType == null )
				return false;
							
			if( IsVarargs )
				return false;
			
			if( CommonUtil.IsResultSetType(T) )
			{
				// only support structure array as resultset
				if(!CommonUtil.IsCustomizedStructure(bindingType))
					return false;
				
				// check fields: can't have arrays, or customized structure fields, or unaccepted types
				FieldInfo[] fis = bindingType.GetFields();
					
				if( fis.Length == 0 )
					return false;
				
				foreach(FieldInfo fi in fis)
				{
					if( !CommonUtil.IsPrimitive(fi.FieldType) )
						return false;
					
					if( fi.FieldType == typeof(PBAny) )
						return false;					
				}
			}
			else if( CommonUtil.IsAnyType(T) )
			{
				if( bindingType == typeof(PBAny) )	// any can't be bound to ANY
					return false;
				
				if( bindingType == typeof(PBResultSet) )	// any can't be bound to RESULTSET
					return false;
			}
			else
				return false;					//unaccepted type
									
			bindingType = TypeLoader.Current.CheckType(bindingType, null);
			if( bindingType == null )
				return false;			
							
			if( Type.IsByRef ) 
			{ bindingType = CommonUtil.GetByrefType(bindingType); }
								    																
			_bindingType = bindingType;			
			
			return true;
		}
	}
}
