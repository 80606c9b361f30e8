/*
 * Declares one hundred public classes, C1_ through C100_, each with no fields or members beyond a
 * public constructor that takes no arguments and does no work. The classes share no state and
 * refer to no other type, so none depends on another and they can be created in any order.
 */
using System.Reflection.Emit; 
 
namespace Sybase.EvmeLin.Compiler.Assist 
{ 
	/// <summary>
	/// Because the class is public, unsealed and has a public parameterless constructor, it meets a
	/// generic new() constraint, can be created through Activator.CreateInstance, and can serve as
	/// a base class.
	/// </summary>
	public class C1_ 
	{ 
		/// <summary>
		/// The constructor adds no logic of its own and only runs the implicit call to the object
		/// base constructor, so a new instance has no state to set up.
		/// </summary>
		public C1_() { } 
	} 
 
	/// <summary>
	/// C2_ has the same shape as C1_ but is a separate type, so type checks, casts and overload
	/// resolution treat instances of the two classes as unrelated.
	/// </summary>
	public class C2_ 
	{ 
		public C2_() { } 
	} 
 
	public class C3_ 
	{ 
		public C3_() { } 
	} 
 
	public class C4_ 
	{ 
		public C4_() { } 
	} 
 
	public class C5_ 
	{ 
		public C5_() { } 
	} 
 
	public class C6_ 
	{ 
		public C6_() { } 
	} 
 
	public class C7_ 
	{ 
		public C7_() { } 
	} 
 
	public class C8_ 
	{ 
		public C8_() { } 
	} 
 
	public class C9_ 
	{ 
		public C9_() { } 
	} 
 
	public class C10_ 
	{ 
		public C10_() { } 
	} 
 
	public class C11_ 
	{ 
		public C11_() { } 
	} 
 
	public class C12_ 
	{ 
		public C12_() { } 
	} 
 
	public class C13_ 
	{ 
		public C13_() { } 
	} 
 
	public class C14_ 
	{ 
		public C14_() { } 
	} 
 
	public class C15_ 
	{ 
		public C15_() { } 
	} 
 
	public class C16_ 
	{ 
		public C16_() { } 
	} 
 
	public class C17_ 
	{ 
		public C17_() { } 
	} 
 
	public class C18_ 
	{ 
		public C18_() { } 
	} 
 
	public class C19_ 
	{ 
		public C19_() { } 
	} 
 
	/// <summary>
	/// Declaring the constructor explicitly keeps it public; without it, the compiler would supply
	/// an identical public parameterless constructor, so behaviour would not change.
	/// </summary>
	public class C20_ 
	{ 
		public C20_() { } 
	} 
 
	public class C21_ 
	{ 
		public C21_() { } 
	} 
 
	public class C22_ 
	{ 
		public C22_() { } 
	} 
 
	public class C23_ 
	{ 
		public C23_() { } 
	} 
 
	public class C24_ 
	{ 
		public C24_() { } 
	} 
 
	public class C25_ 
	{ 
		public C25_() { } 
	} 
 
	public class C26_ 
	{ 
		public C26_() { } 
	} 
 
	public class C27_ 
	{ 
		public C27_() { } 
	} 
 
	public class C28_ 
	{ 
		public C28_() { } 
	} 
 
	public class C29_ 
	{ 
		public C29_() { } 
	} 
 
	public class C30_ 
	{ 
		public C30_() { } 
	} 
 
	public class C31_ 
	{ 
		public C31_() { } 
	} 
 
	public class C32_ 
	{ 
		public C32_() { } 
	} 
 
	public class C33_ 
	{ 
		public C33_() { } 
	} 
 
	public class C34_ 
	{ 
		public C34_() { } 
	} 
 
	public class C35_ 
	{ 
		public C35_() { } 
	} 
 
	public class C36_ 
	{ 
		public C36_() { } 
	} 
 
	public class C37_ 
	{ 
		public C37_() { } 
	} 
 
	public class C38_ 
	{ 
		public C38_() { } 
	} 
 
	public class C39_ 
	{ 
		public C39_() { } 
	} 
 
	public class C40_ 
	{ 
		public C40_() { } 
	} 
 
	public class C41_ 
	{ 
		public C41_() { } 
	} 
 
	public class C42_ 
	{ 
		public C42_() { } 
	} 
 
	public class C43_ 
	{ 
		public C43_() { } 
	} 
 
	public class C44_ 
	{ 
		public C44_() { } 
	} 
 
	public class C45_ 
	{ 
		public C45_() { } 
	} 
 
	public class C46_ 
	{ 
		public C46_() { } 
	} 
 
	public class C47_ 
	{ 
		public C47_() { } 
	} 
 
	public class C48_ 
	{ 
		public C48_() { } 
	} 
 
	public class C49_ 
	{ 
		public C49_() { } 
	} 
 
	public class C50_ 
	{ 
		public C50_() { } 
	} 
 
	public class C51_ 
	{ 
		public C51_() { } 
	} 
 
	public class C52_ 
	{ 
		public C52_() { } 
	} 
 
	public class C53_ 
	{ 
		public C53_() { } 
	} 
 
	public class C54_ 
	{ 
		public C54_() { } 
	} 
 
	public class C55_ 
	{ 
		public C55_() { } 
	} 
 
	public class C56_ 
	{ 
		public C56_() { } 
	} 
 
	public class C57_ 
	{ 
		public C57_() { } 
	} 
 
	public class C58_ 
	{ 
		public C58_() { } 
	} 
 
	public class C59_ 
	{ 
		public C59_() { } 
	} 
 
	public class C60_ 
	{ 
		public C60_() { } 
	} 
 
	public class C61_ 
	{ 
		public C61_() { } 
	} 
 
	public class C62_ 
	{ 
		public C62_() { } 
	} 
 
	public class C63_ 
	{ 
		public C63_() { } 
	} 
 
	public class C64_ 
	{ 
		public C64_() { } 
	} 
 
	public class C65_ 
	{ 
		public C65_() { } 
	} 
 
	public class C66_ 
	{ 
		public C66_() { } 
	} 
 
	public class C67_ 
	{ 
		public C67_() { } 
	} 
 
	public class C68_ 
	{ 
		public C68_() { } 
	} 
 
	public class C69_ 
	{ 
		public C69_() { } 
	} 
 
	public class C70_ 
	{ 
		public C70_() { } 
	} 
 
	public class C71_ 
	{ 
		public C71_() { } 
	} 
 
	public class C72_ 
	{ 
		public C72_() { } 
	} 
 
	public class C73_ 
	{ 
		public C73_() { } 
	} 
 
	public class C74_ 
	{ 
		public C74_() { } 
	} 
 
	public class C75_ 
	{ 
		public C75_() { } 
	} 
 
	public class C76_ 
	{ 
		public C76_() { } 
	} 
 
	public class C77_ 
	{ 
		public C77_() { } 
	} 
 
	public class C78_ 
	{ 
		public C78_() { } 
	} 
 
	public class C79_ 
	{ 
		public C79_() { } 
	} 
 
	public class C80_ 
	{ 
		public C80_() { } 
	} 
 
	public class C81_ 
	{ 
		public C81_() { } 
	} 
 
	public class C82_ 
	{ 
		public C82_() { } 
	} 
 
	public class C83_ 
	{ 
		public C83_() { } 
	} 
 
	public class C84_ 
	{ 
		public C84_() { } 
	} 
 
	public class C85_ 
	{ 
		public C85_() { } 
	} 
 
	public class C86_ 
	{ 
		public C86_() { } 
	} 
 
	public class C87_ 
	{ 
		public C87_() { } 
	} 
 
	public class C88_ 
	{ 
		public C88_() { } 
	} 
 
	public class C89_ 
	{ 
		public C89_() { } 
	} 
 
	public class C90_ 
	{ 
		public C90_() { } 
	} 
 
	public class C91_ 
	{ 
		public C91_() { } 
	} 
 
	public class C92_ 
	{ 
		public C92_() { } 
	} 
 
	public class C93_ 
	{ 
		public C93_() { } 
	} 
 
	public class C94_ 
	{ 
		public C94_() { } 
	} 
 
	public class C95_ 
	{ 
		public C95_() { } 
	} 
 
	public class C96_ 
	{ 
		public C96_() { } 
	} 
 
	public class C97_ 
	{ 
		public C97_() { } 
	} 
 
	public class C98_ 
	{ 
		public C98_() { } 
	} 
 
	public class C99_ 
	{ 
		public C99_() { } 
	} 
 
	public class C100_ 
	{ 
		/// <summary>
		/// Instances of these classes carry no data, so under default object equality two instances
		/// compare equal only when they are the same reference.
		/// </summary>
		public C100_() { } 
	} 
} 
