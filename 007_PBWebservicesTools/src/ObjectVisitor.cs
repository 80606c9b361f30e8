/*
 * Visitor contract that receives each referenced NVO as a whole.
 */
namespace PBWebservicesTools
{
	public interface ObjectVisitor: WSVisitor
	{
		int visit( ReferencedNVO nvo );
	}
}
