/*
 * Gives the context's physical path: execute resets the field in initialize, reads the path in
 * executePrivate, then copies it out; since IsMain is false, cleanup leaves the context's
 * connections open for the caller.
 */
using GeneXus.Application;
using GeneXus.Procedure;
namespace GeneXus.Programs {
	/// <summary>
	/// Returns the application folder, ending with a directory separator.
	/// </summary>
	public class getpathapplication : GXProcedure
	{
		private string AV8path ;

		public getpathapplication( IGxContext context )
		{
			this.context = context;
			IsMain = false;
		}

		public void execute( out string aP0_path )
		{
			initialize();
			executePrivate();
			aP0_path=this.AV8path;
		}

		private void executePrivate( )
		{
			AV8path = context.GetPhysicalPath( );
			cleanup();
		}

		public override void cleanup( )
		{
			CloseOpenCursors();
			if ( IsMain )
			{
				context.CloseConnections();
			}
			ExitApp();
		}

		protected void CloseOpenCursors( )
		{
		}

		public override void initialize( )
		{
			AV8path = "";
			context.Gx_err = 0 ;
		}

	}

}
