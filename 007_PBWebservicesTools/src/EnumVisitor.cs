/*
 * Visitor contract for enumerations; visit receives the enum's runtime type.
 */
using System;

namespace PBWebservicesTools
{
	public interface EnumVisitor: WSVisitor
	{
		int visit(Type T);
	}
}
