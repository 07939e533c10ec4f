/*
 * Decrypts a Base64 ciphertext into plain text using a fixed key through the procedure base's
 * Decrypt64. The result comes back through the out parameter of execute or as the return value of
 * executeUdp. The instance holds no state beyond the input and output strings.
 */
using System;
using GeneXus.Application;
using GeneXus.Data;
using GeneXus.Data.NTier;
using GeneXus.Procedure;
using GeneXus.Utils;
namespace GeneXus.Programs {
	public class pdecryp64 : GXProcedure
	{
		private string AV9textoEnc ;
		private string AV8Texto ;
		private string aP1_Texto ;

		public pdecryp64( )
		{
			context = new GxContext( );
			DataStoreUtil.LoadDataStores( context);
			IsMain = true;
			context.SetDefaultTheme("Gente");
		}

		public pdecryp64( IGxContext context )
		{
			this.context = context;
			IsMain = false;
		}

		/// <summary>
		/// Stores the ciphertext, runs initialize, which clears the output, then decrypts and
		/// copies the plain text out.
		/// </summary>
		public void execute( string aP0_textoEnc ,
							 out string aP1_Texto )
		{
			this.AV9textoEnc = aP0_textoEnc;
			this.AV8Texto = "" ;
			initialize();
			executePrivate();
			aP1_Texto=this.AV8Texto;
		}

		public string executeUdp( string aP0_textoEnc )
		{
			execute(aP0_textoEnc, out aP1_Texto);
			return AV8Texto ;
		}

		/// <summary>
		/// Decrypts on a thread-pool instance built from this context and does not wait. The out
		/// value comes from this instance, not from the queued one.
		/// </summary>
		public void executeSubmit( string aP0_textoEnc ,
								   out string aP1_Texto )
		{
			pdecryp64 objpdecryp64;
			objpdecryp64 = new pdecryp64();
			objpdecryp64.AV9textoEnc = aP0_textoEnc;
			objpdecryp64.AV8Texto = "" ;
			objpdecryp64.context.SetSubmitInitialConfig(context);
			objpdecryp64.initialize();
			System.Threading.ThreadPool.QueueUserWorkItem( PropagateCulture(new System.Threading.WaitCallback(executePrivateCatch)),objpdecryp64);
			aP1_Texto=this.AV8Texto;
		}

		private void executePrivateCatch( object stateInfo )
		{
			try
			{
				((pdecryp64)stateInfo).executePrivate();
			}
			catch ( Exception e )
			{
				GXUtil.SaveToEventLog( "Design", e);
				throw;
			}
		}

		private void executePrivate( )
		{
			// The key is a constant, so only text encrypted with that same key decrypts
			// meaningfully.
			AV8Texto = Decrypt64( AV9textoEnc, "<ENCRYPTION_KEY>") ;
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
		/// Clears the output so that a reused instance does not return the previous result.
		/// </summary>
		public override void initialize( )
		{
			AV8Texto = "";
			context.Gx_err = 0 ;
		}

	}

}
