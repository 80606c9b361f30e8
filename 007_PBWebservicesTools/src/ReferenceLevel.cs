/*
 * Flag levels tag items, and each visitor's IsWanted picks the levels it handles.
 */
using System;

namespace PBWebservicesTools
{
	[Flags]
	public enum ReferenceLevel {VARIABLE=0x01, METHOD=0x02, EXCLUDED=0x04, UNSUPPORTED=0x08};
	
	public interface WSVisitor
	{		
		bool IsWanted(ReferenceLevel level);
	}	
}
