/*
 * Resolves the path of the application's ini file and, when a marker ini file exists in the
 * working directory, switches to a per-client ini file keyed by the session's remote address. Each
 * path is built from the folder that getpathapplication returns. If the per-client file is
 * missing, it is seeded by copying the shared file. initialize must run before executePrivate,
 * because it fetches the session and creates the GxFile used for the copy.
 */
using System;
using GeneXus.Application;
using GeneXus.Data;
using GeneXus.Data.NTier;
using GeneXus.Http;
using GeneXus.Procedure;
using GeneXus.Utils;
namespace GeneXus.Programs {
	public class getgenteinipath : GXProcedure
	{
		private string AV8path ;
		private string GXt_char1 ;
		private GxFile AV10file ;
		private IGxSession AV11websession ;
		private string aP0_path ;

		/// <summary>
		/// A standalone instance builds its own context and loads the data stores. IsMain set to
		/// true makes cleanup close the connections.
		/// </summary>
		public getgenteinipath( )
		{
			context = new GxContext( );
			DataStoreUtil.LoadDataStores( context);
			IsMain = true;
			context.SetDefaultTheme("Gente");
		}

		/// <summary>
		/// Shares the caller's context. IsMain is false, so cleanup leaves the caller's connections
		/// open.
		/// </summary>
		public getgenteinipath( IGxContext context )
		{
			this.context = context;
			IsMain = false;
		}

		public void execute( out string aP0_path )
		{
			AV8path = "" ;
			initialize();
			executePrivate();
			aP0_path=this.AV8path;
		}

		public string executeUdp( )
		{
			execute(out aP0_path);
			return AV8path ;
		}

		/// <summary>
		/// Queues executePrivate of a fresh instance on the thread pool and returns without
		/// waiting. The out value is read from this instance's own AV8path.
		/// </summary>
		public void executeSubmit( out string aP0_path )
		{
			getgenteinipath objgetgenteinipath;
			objgetgenteinipath = new getgenteinipath();
			objgetgenteinipath.AV8path = "" ;
			objgetgenteinipath.context.SetSubmitInitialConfig(context);
			objgetgenteinipath.initialize();
			System.Threading.ThreadPool.QueueUserWorkItem( PropagateCulture(new System.Threading.WaitCallback(executePrivateCatch)),objgetgenteinipath);
			aP0_path=this.AV8path;
		}

		/// <summary>
		/// The exception is logged and then rethrown, so a failure on the worker thread is not
		/// swallowed.
		/// </summary>
		private void executePrivateCatch( object stateInfo )
		{
			try
			{
				((getgenteinipath)stateInfo).executePrivate();
			}
			catch ( Exception e )
			{
				GXUtil.SaveToEventLog( "Design", e);
				throw;
			}
		}

		private void executePrivate( )
		{
			new GeneXus.Programs.getpathapplication(context ).execute( out  GXt_char1) ;
			// No separator is inserted here, so the folder must already end with one. For example,
			// "C:\app\" becomes "C:\app\gente.ini".
			AV8path = GXt_char1 + "gente.ini";
			// Per-client files are used only when tellavio.ini exists and the remote address is
			// not "::1". Otherwise the shared gente.ini path is returned.
			if ( context.FileExists( "tellavio.ini") == 1 )
			{
				if ( StringUtil.StrCmp(AV11websession.Get("RemoteAddr"), "::1") != 0 )
				{
					new GeneXus.Programs.getpathapplication(context ).execute( out  GXt_char1) ;
					AV8path = GXt_char1 + "gente" + AV11websession.Get("RemoteAddr") + ".ini";
					if ( context.FileExists( AV8path) == 0 )
					{
						new GeneXus.Programs.getpathapplication(context ).execute( out  GXt_char1) ;
						AV10file.Source = GXt_char1 + "gente.ini";
						// If the shared file is also absent, nothing is copied, but the per-client
						// path is still returned.
						if ( AV10file.Exists() )
						{
							AV10file.Copy(AV8path);
						}
					}
				}
			}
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

		/// <summary>
		/// Resets the result and binds the session and file helper from the current context. The
		/// file helper is rooted at the physical path.
		/// </summary>
		public override void initialize( )
		{
			AV8path = "";
			AV11websession = context.GetSession();
			AV10file = new GxFile( context.GetPhysicalPath( ));
			GXt_char1 = "";
			context.Gx_err = 0 ;
		}

	}

}
