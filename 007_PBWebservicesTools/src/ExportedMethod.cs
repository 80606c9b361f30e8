/*
 * Models one exported method. The constructor records its names, return value and arguments as
 * MethodArgument objects, and Check lowers its level to UNSUPPORTED when any type is rejected. A
 * response-file setting can rename the method and set its arguments, and visit hands everything to
 * a method visitor that wants the current level.
 */
using System;
using System.Reflection;
using System.Xml.Serialization;

using Sybase.EvmeLin;

using PBWebservicesTools;
using PBWebservicesTools.ResponseFile;

namespace PBWebservicesTools
{
	public class ExportedMethod
	{
		private	string _CSName;
		public	string PBName;
		private	string _MessageName;
		private MethodArgument	_ReturnType;
		private MethodSetting _theSetting;
		private MethodArgument[] _Args;
		private ReferenceLevel _RefLevel;
	
		public ExportedMethod(MethodInfo mi)
		{
			_RefLevel = ReferenceLevel.METHOD;
			_CSName = mi.Name;
			if(_CSName.Length >= 4 && _CSName.Substring(0, 4) == "PBF_")
				PBName = _CSName.Substring(4);
			else
				PBName = _CSName;
			PBName = GetPBName(mi, _CSName);

			// The return value is a MethodArgument with a null name, which is how visitors tell it
			// apart from real arguments.
			_ReturnType = new MethodArgument(null, mi.ReturnType, mi.ReturnTypeCustomAttributes); 

			ParameterInfo[] args = mi.GetParameters();
			_Args = new MethodArgument[args.Length];

			for(int i=0; i<args.Length; i++)
			{
				_Args[i] = new MethodArgument(args[i].Name, GetPBType(args[i]), args[i]); 
			}
		}

		/// <summary>
		/// Cuts the name before whichever of _Sybase_ or _c__ comes first, so of_calc_c__app gives
		/// of_calc. A marker at index 0, or no marker at all, leaves the name unchanged.
		/// </summary>
		public string GetPBName(String lname) 
		{ 			
			string realPBName = lname; 
		
			int pos_System = -1; 
			int pos_c = -1; 

			pos_System = lname.IndexOf("_Sybase_"); 
			pos_c = lname.IndexOf("_c__"); 

			int pos = pos_System; 

			if(pos_System == -1 || (pos_System >= 0 && pos_c >= 0 && pos_c < pos_System)) {
				pos = pos_c; 
			}
			if (pos >= 1 ) {
				realPBName = lname.Substring(0, pos); 
			} 
			return realPBName; 
		}
		
		public string GetPBName(MethodInfo mi, string lname)
		{
			PBFunctionAttribute[] pfas = mi.GetCustomAttributes(typeof(PBFunctionAttribute), false) as PBFunctionAttribute[];
			if(pfas.Length < 1)
				return GetPBName(lname); 
			return (pfas[0]).OriginalName;
		}

		/// <summary>
		/// A single-rank array with a PBArrayAttribute becomes PBBoundedArray or PBUnboundedArray
		/// according to the attribute's Bounded flag, and stays by-ref if it was by-ref. Other
		/// parameters, and arrays without the attribute or with rank above one, keep their declared
		/// type.
		/// </summary>
		public Type GetPBType(ParameterInfo arg)
		{
			if(!CommonUtil.IsArray(arg.ParameterType))
				return arg.ParameterType;

			ICustomAttributeProvider cap = arg;
			PBArrayAttribute[] pba = cap.GetCustomAttributes(typeof(PBArrayAttribute), false) as PBArrayAttribute[];

			if(pba == null || pba.Length < 1 || pba[0].Rank > 1)
				return arg.ParameterType;

			Type ptype;
			if(pba[0].Bounded)
			{
				if(arg.ParameterType.IsByRef)
					ptype = CommonUtil.GetByrefType(typeof(PBBoundedArray));
				else
					ptype = typeof(PBBoundedArray);
			}
			else
			{
				if(arg.ParameterType.IsByRef)
					ptype = CommonUtil.GetByrefType(typeof(PBUnboundedArray));
				else
					ptype = typeof(PBUnboundedArray);
			}

			return ptype;
		}

		public MethodArgument ReturnType
		{
			get
			{
				return _ReturnType;
			}
		}

		public MethodArgument[] Args
		{
			get
			{
				return _Args;;
			}
		}

		public string MessageName
		{
			get
			{
				if(_MessageName == null)
					return PBName;
				else
					return _MessageName;
			}
		}

		public void SetMessageName(string NewName)
		{
			_MessageName = NewName;
		}


		/// <summary>
		/// Matches on name, return type, argument count and then each argument in order.
		/// </summary>
		public bool Match(MethodInfo mi)
		{
			if(_CSName != mi.Name)
				return false;

			if(_ReturnType.Type != mi.ReturnType)
				return false;

			ParameterInfo[] args = mi.GetParameters();
			if(_Args.Length != args.Length)
				return false;

			for(int i=0; i<args.Length; i++)
				if(!_Args[i].Match(args[i]))
					return false;

			return true;
		}

		/// <summary>
		/// Stops at the first rejected type, checking the return value first, and marks the method
		/// UNSUPPORTED. A return value with no type is not checked.
		/// </summary>
		public int Check()
		{
			Type T;

			if(_ReturnType.Type != null)
			{
				T = _ReturnType.Check();
				if(T == null)
				{
					_RefLevel = ReferenceLevel.UNSUPPORTED;
					return 0;
				}
			}

			foreach(MethodArgument a in _Args)
			{
				T = a.Check();
				if(T == null)
				{
					_RefLevel = ReferenceLevel.UNSUPPORTED;
					return 0;
				}
			}

			return 0;
		}


        public bool CheckSpecial()
        {
            if (!_ReturnType.CheckSpecial())
                return false;

            foreach (MethodArgument a in _Args)
            {
                if (!a.CheckSpecial())
                    return false;
            }

            return true;
        }


		public MethodSetting theSetting
		{
			set
			{
				_theSetting = value;
				if(_theSetting != null)
				{
					// The setting's MessageName replaces any earlier one, even when it is null, in
					// which case MessageName falls back to PBName.
					this._MessageName = _theSetting.MessageName;
					if(_theSetting.ArgumentSettings != null && _theSetting.ArgumentSettings.Length > 0)
					{
						foreach(ArgumentSetting a in _theSetting.ArgumentSettings)
						{
							// Index 0 addresses the return value, and index n the nth argument,
							// stored at _Args[n-1].
							if(a.Index == 0)
								this.ReturnType.theSetting = a;
							else
								_Args[a.Index-1].theSetting = a;
						}
					}
				}
				
			}
		}

		public int visit(MethodVisitor v)
		{
			if(v.IsWanted(_RefLevel))
				return v.visit(_CSName, PBName, MessageName, _ReturnType, _Args);
			else
				return 0;
		}

		public void Exclude()
		{
			_RefLevel = ReferenceLevel.EXCLUDED;
		}
	}
}
