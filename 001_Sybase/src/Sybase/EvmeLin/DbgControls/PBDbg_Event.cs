/*
 * Declares the callback shapes the engine uses to report breakpoint hits, breaks at a source line,
 * debuggee exit and breakpoint status.
 */
using System;
using Sybase.EvmeLin.DbgControls;

namespace Sybase.EvmeLin.DbgControls
{

	public delegate void PostBreakPointEventHandler(
		IDbgBreakpoint bp);

	public delegate void PostBreakEventHandler(
		string source, 
		Int32 line);
	
	public delegate void PostDebuggeExitEventHandler();

	public delegate void PostBreakPointNotifyEventHandler(
		IDbgBreakpoint bp,
		int status);
}
