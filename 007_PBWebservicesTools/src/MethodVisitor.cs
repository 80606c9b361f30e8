/*
 * Visitor contract for methods, given names, message name, return value and arguments.
 */
namespace PBWebservicesTools
{
	public interface MethodVisitor: WSVisitor
	{
		int visit( string CSName, string PBName, string MessageName, 
				MethodArgument ReturnType, MethodArgument[] Args);
	}
}
