/*
 * Rebuilds the settings object from the XML the session holds under "global": execute runs
 * initialize, which makes an empty object and takes the session, then executePrivate fills it, and
 * the result is copied out. An empty stored value leaves Base as "".
 */
using GeneXus.Application;
using GeneXus.Http;
using GeneXus.Procedure;
namespace GeneXus.Programs {
	/// <summary>
	/// Returns the shared settings object that setglobal stored in the session under key "global".
	/// </summary>
	public class getglobal : GXProcedure
	{
		private IGxSession AV9WebSession ;
		private SdtsdtGlobal AV8SdtGlobal ;

		public getglobal( IGxContext context )
		{
			this.context = context;
			IsMain = false;
		}

		public void execute( out SdtsdtGlobal aP0_SdtGlobal )
		{
			initialize();
			executePrivate();
			aP0_SdtGlobal=this.AV8SdtGlobal;
		}

		private void executePrivate( )
		{
			AV8SdtGlobal.FromXml(AV9WebSession.Get("global"), null, "", "");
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
			AV8SdtGlobal = new SdtsdtGlobal(context);
			AV9WebSession = context.GetSession();
			context.Gx_err = 0 ;
		}

	}

}
