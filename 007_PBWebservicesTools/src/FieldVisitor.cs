/*
 * Extends WSVisitor with one visit callback that takes a type, a name and an attribute provider,
 * and returns an int.
 */
using System;
using System.Reflection;

namespace PBWebservicesTools
{
	public interface FieldVisitor: WSVisitor
	{
		int visit(Type T, string Name, ICustomAttributeProvider Attrs);
	}
}
