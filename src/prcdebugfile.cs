// Procedure prcdebugfile: appends a line with the time, the program name and a text to debug.log.
using System;
using System.IO;
using GeneXus.Application;
using GeneXus.Procedure;
namespace GeneXus.Programs
{
	public class prcdebugfile : GXProcedure
	{
		public prcdebugfile( IGxContext context )
		{
			this.context = context;
			IsMain = false;
		}

		public void execute( string aP0_pgmname , string aP1_text )
		{
			File.AppendAllText( context.GetPhysicalPath( ) + "debug.log", DateTime.Now.ToString( "yyyy-MM-dd HH:mm:ss") + " " + aP0_pgmname + " " + aP1_text + Environment.NewLine);
		}
	}
}
