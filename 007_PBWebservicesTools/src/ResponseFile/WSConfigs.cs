/*
 * Defines the response file layout that XmlSerializer maps onto public fields: global options,
 * referenced assemblies, and per-NVO settings, each listing the methods to export.
 * MethodSetting.Matched decides whether an ExportedMethod corresponds to a configured method. It
 * compares the method's name and then walks the signature string one type at a time.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using Sybase.EvmeLin;



namespace PBWebservicesTools.ResponseFile {
	public class WSConfigs {
		public String AppName;
		public String CodeNamespace;
		public Boolean IgnoreUnsupportedTypes;
		public Boolean SupportNillable;
		public String[] RefAssemblies;
		public NVOSetting[] NVOSettings;
		public String IISServerAddress;

		/// <summary>
		/// Deserialization errors are logged and give null. DTDs are ignored and no resolver is
		/// used. A missing file throws from the FileStream constructor before the try, and the
		/// stream is closed in every other case.
		/// </summary>
		public static WSConfigs ParseResponseFile(String respFile) {
			XmlSerializer ser = new XmlSerializer(typeof(WSConfigs));
			Stream stream = new FileStream(respFile, FileMode.Open);

			try {
				XmlReaderSettings settings = new XmlReaderSettings();
				settings.DtdProcessing = DtdProcessing.Ignore;
				settings.XmlResolver = null;
				return (WSConfigs)ser.Deserialize(XmlReader.Create(stream, settings));
			} catch (Exception ex) {
				CommonUtil.Logger.WriteLine(ex.Message);
				return null;
			} finally {
				stream.Close();
			}
		}
	}

	public class NVOSetting {
		public String NVOName;
		public String LibraryName;
		public String WebServiceName;
		public String TargetNamespace;
		public Boolean IncludeAncestor;
		public MethodSetting[] MethodSettings;

		public MethodSetting FindMatched(ExportedMethod mthd) {
			// This returns the first setting that matches, or null when none match or none are
			// listed.
			if (MethodSettings == null) return null;
			foreach(MethodSetting s in MethodSettings) {
				if (s.Matched(mthd)) {
					return s;
				}
			}
			return null;
		}
	}

	public class MethodSetting {
		public String MethodName;
		public String Signature;
		public String MessageName;
		public ArgumentSetting[] ArgumentSettings;

		public Boolean Matched(ExportedMethod mthd) {
			int i = 0;
			
			if (mthd.PBName != MethodName) return false;

			System.Type t; Boolean isByRef, isOut, isRef, isArray;
			// GetTypeFromSignature returns the next read position, or a negative value on failure.
			// The first type read is the return type, followed by one type per argument.
			i = CommonUtil.GetTypeFromSignature(Signature, i, out t, out isByRef, out isOut, out isRef, out isArray);
			if ( i < 0) {
				return false;
			}

			if (mthd.ReturnType.Type != t) return false;
			for (int j = 0; j < mthd.Args.Length; j++) {
				i = CommonUtil.GetTypeFromSignature(Signature, i, out t, out isByRef, out isOut, out isRef, out isArray);
				if ( i < 0) {
					return false;
				}

				if (isRef) return false;

				System.Type t1 = mthd.Args[j].Type;

				if (isByRef != t1.IsByRef) return false;

				// By-ref arguments must agree on by-ref-ness first and are then compared on their
				// element type.
				if (t1.IsByRef) {
					t1 = t1.GetElementType();
					//remedy the problem on .NET Compact Framework 1.0
					//for generic types
					if (t1.ContainsGenericParameters) t1 = t1.BaseType;
				}
					

				if (CommonUtil.IsArray(t1) != isArray) return false;
				if (CommonUtil.IsArray(t1)) {
					PBArrayAttribute[] attrs = mthd.Args[j].Attr.GetCustomAttributes(typeof(PBArrayAttribute), false)
								as PBArrayAttribute[];
					// For arrays, the element type from PBArrayAttribute is compared with the
					// signature type instead of the array type.
					t1 = attrs[0].ElementType;
				}

				if (t1 != t) return false;
			}
			return true;
		}
	}

	
	public class ArgumentSetting {
		public int Index;
		public String BindingType;
	}
}
