/*
 * Static helpers shared by the generator. They map PB runtime types found by reflection to the C#
 * type names written into generated code. They classify types as primitive, enumerated, array,
 * customized structure or NVO, any, or resultset. They parse compact letter-coded type signatures
 * into runtime types and pick the matching typed bounded or unbounded array class. They also hold
 * process-wide state: the Logger, which writes to standard error until SetLogger redirects it, and
 * the Emitter, which ResetEmitter replaces with a writer on a new output file.
 */
using System;
using System.IO;
using System.Reflection;
using PBWebservicesTools.ResponseFile;
using Sybase.EvmeLin;

namespace PBWebservicesTools
{	
	/// <summary>
	/// Summary description for CommonUtil.
	/// </summary>
	internal class CommonUtil
	{
		public const string PB_INST = "PB__NVO";
		public const string PB_RET = "PB__RET";
		public const string CS_RET = "CS__RET";
		public const string PB_WRAPPER_PREFIX = "PB__";
		public const string PB_WRAPPER_PREFIX_SPECIAL = "PB__SPEC__";
		public const string WEBSERVICE = "WEBSERVICE";
		public const string PB_OBJ = "PB__OBJ";
		public const string CS_OBJ = "CS__OBJ";
		public const string PBWS_PREFIX = "PBWS__";
		
		public static string TempBuf = "";
		public static string CurPBWS = "";
                
        public static bool HasError = false;
        public static bool HasWarning = false;

		public static System.IO.TextWriter Logger = System.Console.Error;

		/// <summary>
		/// Null until ResetEmitter runs; each reset opens a new output file.
		/// </summary>
		public static CSCodeEmitter Emitter;
		
		public CommonUtil()
		{
		}
				
		
		/// <summary>
		/// Builds the C# type name text for a PB type. A by-ref type gets the "ref " prefix and is
		/// unwrapped first, and a bounded array's generic element type is replaced by its base
		/// type. An array's element type comes from the PBArrayAttribute on Attrs, so Attrs must be
		/// supplied for array types; that element type is mapped recursively and "[]" is appended.
		/// The tests run in order, and a type takes the first one it matches.
		/// </summary>
		public static string PB2CSType( Type t, ICustomAttributeProvider Attrs = null )
		{
			string prefix = "";
			if( t.IsByRef )
			{
				prefix = "ref ";
				t = t.GetElementType();
				
				if( t.ContainsGenericParameters )	//is bounded array
					t = t.BaseType;
			}
				
			if( IsArray(t) )
			{
				PBArrayAttribute[] attrs = 
					Attrs.GetCustomAttributes(typeof(PBArrayAttribute), false) as PBArrayAttribute[];
							
				if( attrs.Length < 1 )
					throw new Exception("Un-expected PB array type: " + t.ToString());
										
				return prefix + PB2CSType(attrs[0].ElementType, null) + "[]";
			}
			
			if( IsPrimitive(t) )
			{
				return prefix + PB2CSPrimitiveType(t);
			}
			
			if( IsEnumerated(t) )
			{
				// Drops the two-character prefix and five-character suffix, so a type named
				// PBsizeValue gives size. A "?" is added when nillable support is on.
				return prefix + 
					t.Name.Substring(2,t.Name.Length-7) + (ReferencedNVO.SupportNillable? "?":"");
			}
						
			if( IsCustomizedObject(t) )
			{
				// Drops the three-character c__ prefix that user types are loaded under, so
				// c__n_main becomes n_main.
				return prefix + t.Name.Substring(3);
				
			}
			
			if( t.Name.Substring(0,2)=="PB" )
				return prefix + t.Name.Substring(2);
			
			
			if( t.Name.Substring(0,3) == "c__")
				return prefix + t.Name.Substring(3);
			
			
			
			// Void is tested after the prefix rules and returns without any ref prefix.
			if( t.Name == "Void" )
				return "void";
				
			throw new Exception("Un-expected data type: " + t.Name);
		}		
		
		/// <summary>
		/// Maps primitive PB types to C# names, and the widths shift: PBInt becomes short, PBLong
		/// becomes int and PBLongLong becomes long. The "?" suffix goes only on value types and
		/// only when nillable support is on, so any, byte[] and string never get it. Date, time and
		/// datetime all map to System.DateTime.
		/// </summary>
		private static string PB2CSPrimitiveType( Type t )
		{
			string qmark = (ReferencedNVO.SupportNillable? "?":"");
			
			if( t == typeof(PBChar) )
				return "char" + qmark;
						
			if( t == typeof(PBAny) )
				return "any";
						
			if( t == typeof(PBInt) )
				return "short" + qmark;
			
			if( t == typeof(PBUInt) )
				return "ushort" + qmark;
			
			if( t == typeof(PBLong) )
				return "int" + qmark;
			
			if( t == typeof(PBULong) )
				return "uint" + qmark;
			
			if( t == typeof(PBLongLong) )
				return "long" + qmark;
			
			if( t == typeof(PBDecimal) )
				return "decimal" + qmark;

			
			if( t == typeof(PBReal) )
				return "float" + qmark;
			
			if( t == typeof(PBDouble) )
				return "double" + qmark;
			
			if( t == typeof(PBBlob) )
				return "byte[]";			
			
			if( t == typeof(PBString) )
				return "string";
			
			if( t == typeof(PBDate) || t == typeof(PBTime) || t == typeof(PBDateTime) )
				return "System.DateTime" + qmark;
			
			if( t == typeof(PBBoolean) )
				return "bool" + qmark;
			
			if( t == typeof(PBByte) )
				return "byte" + qmark;
			
			
			throw new Exception("Un-expected PB type: " + t.ToString());
		}
							
		
		// Type examiner
		public static bool IsPrimitive( Type t )
		{
			// The interface is matched by its full name, so any type implementing IPBPrimitive
			// counts.
			Type ti = typeof(IPBPrimitive);
			return ( t.GetInterface(ti.ToString()) != null );
		}
		
		public static bool IsEnumerated( Type t )
		{
			Type ti = typeof(IPBEnum);
			return ( t.GetInterface(ti.ToString()) != null );
		}		
		
		
		public static bool IsArray( Type t )
		{
			// Unwraps a by-ref type the same way PB2CSType does, so ref arrays and ref bounded
			// arrays are recognized too.
			if( t.IsByRef )
			{
				t = t.GetElementType();
				
				if( t.ContainsGenericParameters )	//is bounded array
					t = t.BaseType;
			}
			
			return  t.IsSubclassOf(typeof(PBArray)) || t == typeof(PBArray);
		}

		public static bool IsBoundedArray( Type t )
		{
			return  t.IsSubclassOf(typeof(PBBoundedArray)) || t == typeof(PBBoundedArray);
		}
		
		
		/// <summary>
		/// customized system object has an undetermined number of levels of inheritance 
		/// </summary>
		/// <param name="t">type of the object</param>
		/// <param name="ancest">type of the structure or ns class</param>
		/// <returns>true if it is the customized object</returns>
		private static bool IsCustomizedType( Type t, Type ancest )
		{
			// A type that itself carries PBSystemAttribute is a system type, not a customized one.
			if( t.GetCustomAttributes(typeof(PBSystemAttribute), false).Length > 0 )
				return false;
			
			if( !t.IsSubclassOf(ancest) )
				return false;	//are not of the system subclass
						
			// Walks up to the nearest ancestor marked as a system type. The type counts as
			// customized only if that ancestor is exactly ancest, so a user class derived from
			// another system class that in turn derives from ancest is rejected.
			while ( t.GetCustomAttributes(typeof(PBSystemAttribute), false).Length == 0 )
				t = t.BaseType;
			
			if( t == ancest )
				return true;
			
			return false;
		}
		
		
		public static bool IsCustomizedStructure( Type t )
		{			
			return IsCustomizedType(t, typeof(PBStructure));
		}
		
		
		public static bool IsCustomizedNVO( Type t )
		{
			return IsCustomizedType(t, typeof(PBNonVisualObject));
		}
				
		public static bool IsCustomizedObject( Type t)
		{
			return ( IsCustomizedNVO(t) || IsCustomizedStructure(t) );
		}

		/// <summary>
		/// True only when the method carries PBFunctionAttribute and the first such attribute has
		/// the Public modifier.
		/// </summary>
		public static bool IsPublicUserMethod( MethodInfo mi )
		{
			PBFunctionAttribute[] fas = 
				mi.GetCustomAttributes(typeof(PBFunctionAttribute), false) as PBFunctionAttribute[];
						
			if( fas.Length < 1 )
				return false;

			if( fas[0].Modifier != PBModifier.Public )
				return false;
						
			return true;
		}
				
        
		

		public static bool IsUserVariable( FieldInfo fi )
		{
			return true;
		}
		
        /// <summary>
        /// By-ref types are unwrapped, but unlike IsArray a generic bounded element type is not
        /// replaced by its base type.
        /// </summary>
        public static bool IsAnyType(Type t)
		{
			if( t.IsByRef )
			{
				t = t.GetElementType();
				
				// not to know how to deal with bounded
			}
									
			return ( t == typeof(PBAny) );
		}
        
        public static bool IsResultSetType(Type t)
		{
			if( t.IsByRef )
			{
				t = t.GetElementType();
				
				// not to know how to deal with bounded
			}
									
			return ( t == typeof(PBResultSet) || t.IsSubclassOf(typeof(PBResultSet)) );
        }
        #region Reset

		/// <summary>
		/// Replaces the shared Emitter with a new writer on file f; the previous emitter is not
		/// closed here.
		/// </summary>
		public static void ResetEmitter( string f )
		{
			Emitter = new CSCodeEmitter( f );
		}
		
		/// <summary>
		/// AutoFlush makes each log line reach the file without an explicit close.
		/// </summary>
		public static void SetLogger( string file )
		{
			Logger = new StreamWriter(file);
			(Logger as StreamWriter).AutoFlush = true;
		}
		#endregion
	
#region PB typing
		        
		/// <summary>
		/// Parses one entry starting at index and returns the index just past it, or -1 on failure,
		/// including an index past the end. 'Q' means void. An optional leading modifier is
		/// consumed: R for by-ref, X for read-only, V for varargs. A leading W is not consumed, so
		/// the type parser then reads it as the datetime code. Example: "RI[]" sets IsByref, gives
		/// PBInt, sets IsArray and returns 4.
		/// </summary>
		public static int GetTypeFromSignature(	string Signature, int index, out Type T, 
												out bool IsByref, out bool IsReadonly, 
												out bool IsVarargs, out bool IsArray)
		{
			T = null;
			IsByref = false; 
			IsReadonly = false;
			IsVarargs = false; 
			IsArray = false;
			
			try
			{
				
				if( Signature[index] == 'Q' )
				{
					T = typeof(void);
					return (++index);
				}
				
				switch(Signature[index])
				{
					case 'R':
						IsByref = true;
						index++;
						break;
						
					case 'X':
						IsReadonly = true;
						index++;
						break;
						
					case 'V':
						IsVarargs = true;
						index++;
						break;
						
					case 'W':
						break;
				}
				
				return GetTypeFromSignature(Signature, index, out T, out IsArray);				
			}
			catch {	return -1; }
		}
		
		private static int GetTypeFromSignature(string Signature, int index, out Type T, out bool IsArray)
		{
			T = null; 
			IsArray = false;
			
			try
			{
				// Returns -1 for an unknown code or an out-of-range index. Otherwise it passes the
				// index after the type code on to the array parser.
				switch(Signature[index])
				{
					// Class form C<name>. as in "Cn_main.": the loop stops on the '.' at 7, p is
					// n_main and index becomes 8. The name is tried first as a loaded c__ type,
					// then as resultset, then as an enumeration. A name with no '.' runs off the
					// end and the catch returns -1.
					case 'C':
						int i = (++index);	// start index
						while( Signature[++index] != '.' ) ;	// without '.'							
						string p = Signature.Substring(i, index - i);	// string with no PREFIX or '.'
						index++;
						
						T = TypeLoader.Current.GetType("c__" + p, false);
						if( T == null )
						{
                            if (p == "resultset")
                            {
                                T = typeof(PBResultSet);
                            }
                            else
                            {
                                T = GetEnumType(p);
                            }
						}
						break;
						
					case 'I':
						T = typeof(PBInt);
						index++;
						break;
						
					case 'L':
						T = typeof(PBLong);
						index++;
						break;
						
					case 'F':
						T = typeof(PBReal);
						index++;
						break;
						
					case 'D':
						T = typeof(PBDouble);
						index++;
						break;
						
					case 'M':
						T = typeof(PBDecimal);
						index++;
						break;
						
					case 'S':
						T = typeof(PBString);
						index++;
						break;
						
					case 'B':
						T = typeof(PBBoolean);
						index++;
						break;
						
					case 'A':
						T = typeof(PBAny);
						index++;
						break;
						
					case 'N':
						T = typeof(PBUInt);
						index++;
						break;
						
					case 'U':
						T = typeof(PBULong);
						index++;
						break;
						
					case 'O':
						T = typeof(PBBlob);
						index++;
						break;
						
					case 'Y':
						T = typeof(PBDate);
						index++;
						break;
						
					case 'T':
						T = typeof(PBTime);
						index++;
						break;
						
					case 'W':
						T = typeof(PBDateTime);
						index++;
						break;
						
					case 'H':
						T = typeof(PBChar);
						index++;
						break;
						
					case 'K':
						T = typeof(PBLongLong);
						index++;
						break;
						
					case 'E':
						T = typeof(PBByte);
						index++;
						break;
						
					default:
						index++;
						return -1;
				}
			}
			catch {	return -1; }
			
			
			// array or not, POST arrary indicator
			return GetArrayDefFromSignature(Signature, index, out IsArray);			
		}
		
		
		private static int GetArrayDefFromSignature(string Signature, int index, out bool IsArray)
		{
			IsArray=false;
			
			try
			{
				// An optional bracket suffix marks an array. Everything up to the first ']', such
				// as bounds, is skipped and the index after it is returned. Running past the end
				// of the string is caught and returns index unchanged with IsArray false, so a
				// type code at the very end of the signature still parses.
				if( Signature[index] == '[' )
				{
					while( Signature[++index] != ']' ) ;
					
					IsArray = true;
					return ++index;					
				}
				
				return index;
			}
			catch { return index; }
		} 
		

		
		
		/// <summary>
		/// Looks up the enumeration name case-insensitively in the PB core assembly. It then
		/// returns the type whose name is that type's full name with Value appended.
		/// </summary>
		private static Type GetEnumType( string pbtype )
		{
			Type _t = TypeLoader.Current.PBCore.GetType("Sybase.EvmeLin.PB" + pbtype, false, true);			
			return TypeLoader.Current.PBCore.GetType(_t.FullName + "Value", false);
		}
		
		/// <summary>
		/// Picks the typed unbounded array class for an element type, unwrapping by-ref first.
		/// Nested arrays, enumerations and customized objects share the generic PBUnboundedArray. A
		/// primitive with no typed array class, or any other type, throws.
		/// </summary>
		public static Type GetPBUnboundedArrayTypeOf( Type T )
		{
		    if( T.IsByRef )
				T = T.GetElementType();
							
			if( IsArray(T) )
				return typeof(PBUnboundedArray);
														
			if( IsPrimitive(T) )
			{
				if( T == typeof(PBInt) ) 
					return typeof(PBUnboundedIntArray);
			
				if( T == typeof(PBUInt) ) 
					return typeof(PBUnboundedUIntArray);
								
				if( T == typeof(PBLong) ) 
					return typeof(PBUnboundedLongArray);
					
				if( T == typeof(PBULong) ) 
					return typeof(PBUnboundedULongArray);
								
				if( T == typeof(PBLongLong) ) 
					return typeof(PBUnboundedLongLongArray);
					
				if( T == typeof(PBByte) ) 
					return typeof(PBUnboundedByteArray);
					
				if( T == typeof(PBBoolean) ) 
					return typeof(PBUnboundedBooleanArray);
					
				if( T == typeof(PBReal) ) 
					return typeof(PBUnboundedRealArray);
					
				if( T == typeof(PBDouble) ) 
					return typeof(PBUnboundedDoubleArray);
					
				if( T == typeof(PBDecimal) ) 
					return typeof(PBUnboundedDecimalArray);
					
				if( T == typeof(PBChar) ) 
					return typeof(PBUnboundedCharArray);
										
				if( T == typeof(PBString) ) 
					return typeof(PBUnboundedStringArray);
					
				if( T == typeof(PBDate) ) 
					return typeof(PBUnboundedDateArray);
					
				if( T == typeof(PBTime) ) 
					return typeof(PBUnboundedTimeArray);
					
				if( T == typeof(PBDateTime) ) 
					return typeof(PBUnboundedDateTimeArray);
					
				if( T == typeof(PBAny) ) 
					return typeof(PBUnboundedAnyArray);
					
				if( T == typeof(PBBlob) ) 
					return typeof(PBUnboundedBlobArray);
					
				if( T == typeof(PBSByte) ) 
					return typeof(PBUnboundedSByteArray);
					
				if( T == typeof(PBULongLong) ) 
					return typeof(PBUnboundedULongLongArray);
				
				throw new Exception("Un-expected data type: " + T.Name);	
			}
			
			if( IsEnumerated(T) )
				return typeof(PBUnboundedArray);
			
			if( IsCustomizedObject(T) )
				return typeof(PBUnboundedArray);
				
			throw new Exception("Un-expected data type: " + T.Name);	
		}
		
		/// <summary>
		/// Same mapping as GetPBUnboundedArrayTypeOf, but yields the bounded array classes.
		/// </summary>
		public static Type GetPBBoundedArrayTypeOf( Type T )
		{
		    if( T.IsByRef )
				T = T.GetElementType();
										
			if( IsArray(T) )
				return typeof(PBBoundedArray);
														
			if( IsPrimitive(T) )
			{
				if( T == typeof(PBInt) ) 
					return typeof(PBBoundedIntArray);
			
				if( T == typeof(PBUInt) ) 
					return typeof(PBBoundedUIntArray);
								
				if( T == typeof(PBLong) ) 
					return typeof(PBBoundedLongArray);
					
				if( T == typeof(PBULong) ) 
					return typeof(PBBoundedULongArray);
								
				if( T == typeof(PBLongLong) ) 
					return typeof(PBBoundedLongLongArray);
					
				if( T == typeof(PBByte) ) 
					return typeof(PBBoundedByteArray);
					
				if( T == typeof(PBBoolean) ) 
					return typeof(PBBoundedBooleanArray);
					
				if( T == typeof(PBReal) ) 
					return typeof(PBBoundedRealArray);
					
				if( T == typeof(PBDouble) ) 
					return typeof(PBBoundedDoubleArray);
					
				if( T == typeof(PBDecimal) ) 
					return typeof(PBBoundedDecimalArray);
					
				if( T == typeof(PBChar) ) 
					return typeof(PBBoundedCharArray);
										
				if( T == typeof(PBString) ) 
					return typeof(PBBoundedStringArray);
					
				if( T == typeof(PBDate) ) 
					return typeof(PBBoundedDateArray);
					
				if( T == typeof(PBTime) ) 
					return typeof(PBBoundedTimeArray);
					
				if( T == typeof(PBDateTime) ) 
					return typeof(PBBoundedDateTimeArray);
					
				if( T == typeof(PBAny) ) 
					return typeof(PBBoundedAnyArray);
					
				if( T == typeof(PBBlob) ) 
					return typeof(PBBoundedBlobArray);
					
				if( T == typeof(PBSByte) ) 
					return typeof(PBBoundedSByteArray);
					
				if( T == typeof(PBULongLong) ) 
					return typeof(PBBoundedULongLongArray);
				
				throw new Exception("Un-expected data type: " + T.Name);	
			}
			
			if( IsEnumerated(T) )
				return typeof(PBBoundedArray);
			
			if( IsCustomizedObject(T) )
				return typeof(PBBoundedArray);
				
			throw new Exception("Un-expected data type: " + T.Name);						
			
		}
				
				
		/// <summary>
		/// Looks up the by-ref form by name in the type's own assembly; Assembly.GetType returns
		/// null if that lookup finds nothing.
		/// </summary>
		public static Type GetByrefType( Type T )
		{
			// for byref type, changing the suffix from "" to "&"
			if( T.IsByRef )
				return T;
			
			return T.Assembly.GetType( T.FullName + "&" );
		}
#endregion
	}
}
