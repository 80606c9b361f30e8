/*
 * Writes generated source text to a file and puts one tab per indent level at the start of each
 * line. The NewLine flag records whether the next write begins a line, so Emit can build a line in
 * pieces and tabs are written only once. Indent never drops below zero.
 */
using System.IO;

namespace PBWebservicesTools
{
	/// <summary>
	/// Summary description for CSCodeEmitter.
	/// </summary>
	public class CSCodeEmitter
	{
		private TextWriter writer;
		
		private int Tabs;
		private bool NewLine = true;

		public CSCodeEmitter( string f )
		{
			StreamWriter s = new StreamWriter( f );
			writer = s;
		}
		
		public void EmitEnd()
		{
			writer.Flush();
			writer.Close();
		}
		
		public void Indent( bool ind )
		{
			if( ind )	++Tabs;
			else 		--Tabs;
	
			if( Tabs < 0 )
				Tabs = 0;
		}
		
		public void EmitLine()
		{
			writer.WriteLine("");
			NewLine = true;
		}
		
		public void EmitLine( string s )
		{
			if( NewLine )
				EmitTabs();
			
			writer.WriteLine(s);
			NewLine = true;
		}
		
		public void Emit(string s)
		{
			if( NewLine )
				EmitTabs();
			
			writer.Write(s);
			NewLine = false;
		}		
		
		private void EmitTabs()
		{
			for(int i=0; i<Tabs; i++)
				writer.Write("\t");
		}
	}
}
