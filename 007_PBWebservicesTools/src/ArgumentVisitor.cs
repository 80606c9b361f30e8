/*
 * Visitor contract for method arguments; visit returns an integer result.
 */
namespace PBWebservicesTools
{
	public interface ArgumentVisitor: WSVisitor
	{
		int visit( MethodArgument ma );
	}
}
