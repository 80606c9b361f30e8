/*
 * Loads the referenced assemblies into one shared loader and checks whether types can be exposed.
 * A SetAssemblies overload must run first: it creates the loader behind Current, loads each listed
 * assembly and confirms that the PB application type exists. CheckType then walks a type through
 * arrays, enums and custom objects, registering referenced objects as it goes.
 */
using System;
using System.Collections;
using System.Reflection;

using Sybase.EvmeLin;

using PBWebservicesTools.ResponseFile;

namespace PBWebservicesTools
{
	public class TypeLoader
	{
		private static TypeLoader _theLoader = null;
		private string _appName;
		private Assembly[] _loadedAssemblies;
		private string[] _AssemblyPath;

		private string _iisServerAddress = "localhost"; 

		private TypeLoader()
		{
		}

		public static TypeLoader Current
		{
			get
			{
				return _theLoader;
			}
		}

		public string AppName
		{
			get
			{
				return _appName;
			}
		}

		public string DecoratedAppName
		{
			get
			{
				// The application type is looked up as c__ plus the lowercased app name, so MyApp
				// is searched as c__myapp, ignoring case.
				return "c__" + _appName;
			}
		}

		public string IISServerAddress
		{
			get
			{
				return _iisServerAddress;
			}
			set
			{
				_iisServerAddress = value;
			}
		}
		
		public static int SetAssemblies(string liblist, string appname)
		{
			string[] libs = liblist.Split(',');
			if(libs.Length == 0)
			{
				CommonUtil.Logger.WriteLine("No assemblies found in the assembly list");
				return 0;
			}
			return TypeLoader.SetAssemblies(libs, appname);
		}

		public static int SetAssemblies(WSConfigs configs)
		{
			return TypeLoader.SetAssemblies(configs.RefAssemblies, configs.AppName);
		}

		/// <summary>
		/// Each listed path is tried before any failure is reported, so every assembly that cannot
		/// be loaded is logged, and blank entries are skipped. For "a, ,b" with both loadable it
		/// returns 2. It returns -1 on any load failure or when the application type is missing.
		/// </summary>
		private static int SetAssemblies(String[] libs, string appname)
		{
			_theLoader = new TypeLoader();
			
			ArrayList asms = new ArrayList();
			ArrayList paths = new ArrayList();
			bool hasFailure = false;

			foreach(string i_lib in libs) 
			{
				string lib = i_lib.Trim();
				if(lib == "")
					continue;
				Assembly a = null;
				try
				{
					a = Assembly.UnsafeLoadFrom(lib);
				}
				catch(Exception)
				{
					a = null;
				}
				if(a == null)
				{
					hasFailure = true;
					CommonUtil.Logger.WriteLine("Can't load assembly {0}", lib);
					continue;
				}
				asms.Add(a);
				paths.Add(lib);
			}

			if(hasFailure)
			{
				return -1;
			}

			_theLoader._loadedAssemblies = asms.ToArray(typeof(Assembly)) as Assembly[];
			_theLoader._AssemblyPath = paths.ToArray(typeof(string)) as string[];
			_theLoader._appName = appname.ToLower();

			if(_theLoader.GetType(_theLoader.DecoratedAppName, true) == null)
			{
				CommonUtil.Logger.WriteLine("Can't find PB application object: {0}", appname);
				return -1;
			}

			_theLoader.PBCore = Assembly.GetAssembly(typeof(IPBEnum));

			return asms.Count;
		}

		/// <summary>
		/// Returns the first match in load order, or null if no assembly has the type.
		/// </summary>
		public Type GetType(string name, bool ignoreCase)
		{
			Type vt = null;
			foreach(Assembly a in _loadedAssemblies)
			{
				vt = a.GetType(name, false, ignoreCase);
				if(vt != null)
					break;
			}
			return vt;
		}

		public Assembly PBCore;

		public Type CheckType(Type t, ICustomAttributeProvider attr)
		{
			if(t.IsByRef)
			{
				t = t.GetElementType();
				if(t.ContainsGenericParameters)
					t = t.BaseType;
			}

			// Array types need a PBArrayAttribute on attr. Bounded arrays of rank above one are
			// rejected; otherwise the element type decides.
			if(CommonUtil.IsArray(t))
			{
				PBArrayAttribute[] pba = attr.GetCustomAttributes(typeof(PBArrayAttribute), false) as PBArrayAttribute[];
				if(t.IsSubclassOf(typeof(PBBoundedArray)))
				{
					if(pba.Length == 0)
						throw new Exception("Should not reach here. Un-expected type encountered");
					if(pba[0].Rank > 1)
						return null;
				}
			
				return CheckType(pba[0].ElementType, null);
			}
			else if(CommonUtil.IsPrimitive(t))
				return t;
			else if(CommonUtil.IsEnumerated(t))
			{
				ExportedEnum e = ExportedEnum.GetSlot(t);
				if(e.Check() < 0)
					return null;
				return t;
			}
			else if(CommonUtil.IsResultSetType(t))
				return t;
			else if(CommonUtil.IsCustomizedObject(t))
			{
				// A custom object is registered as a VARIABLE-level reference, and its class is
				// checked before it is accepted.
				ReferencedNVO n = ReferencedNVO.GetSlot(t);
				n.SetRefLevel(ReferenceLevel.VARIABLE);
				if(n.CheckClass() < 0)
					return null;
				return t;
			}
			else if (t == typeof(void))
			{
				return t;
			}
			else
				return null;
		}

		public string[] AssemblyPaths
		{
			get
			{
				return _AssemblyPath;
			}
		}
	}
}
