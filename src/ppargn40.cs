/*
 * Writes a short number into the ParValorNu column of the Parametr row identified by table,
 * parameter and index. It tries an UPDATE and inserts a new row when nothing matched.
 * ppargn40__default defines the statements in the order that pr_default.execute uses them: index 0
 * is the UPDATE and index 1 is the INSERT. Each write marks Parametr as changed in the smart
 * cache. cleanup commits the data stores, so both statements are committed together at the end. An
 * insert that returns status 1 sets Gx_err to 1 and loads the GXM_noupdate message.
 */
using System;
using GeneXus.Application;
using GeneXus.Data;
using GeneXus.Data.ADO;
using GeneXus.Data.NTier;
using GeneXus.Data.NTier.ADO;
using GeneXus.Procedure;
using GeneXus.Utils;
namespace GeneXus.Programs {
	public class ppargn40 : GXProcedure
	{
		private short A204ParIndice ;
		/// <summary>
		/// Input value limited to the short range, -32768..32767. It is widened to decimal because
		/// the column is Decimal(18,5).
		/// </summary>
		private short AV8ParValNum ;
		/// <summary>
		/// Set to 1 when the UPDATE status is not 101. It stays 0 when no row was updated, which
		/// leads to the INSERT.
		/// </summary>
		private short AV11GXLvl3 ;
		private int GX_INS135 ;
		private decimal A452ParValorNu ;
		private string A202ParTabla ;
		private string A203ParParamet ;
		private string Gx_emsg ;
		private IGxDataStore dsTELLAVIO_SIPS ;
		private IGxDataStore dsTELLAVIO_MASTER ;
		private IGxDataStore dsMaster ;
		private IGxDataStore dsDefault ;
		private string aP0_ParTabla ;
		private string aP1_ParParamet ;
		private short aP2_ParIndice ;
		private short aP3_ParValNum ;
		private IDataStoreProvider pr_default ;
		/// <summary>
		/// Standalone instance: owns its context, resolves the named data stores, and lets cleanup
		/// close the connections.
		/// </summary>
		public ppargn40( )
		{
			context = new GxContext( );
			DataStoreUtil.LoadDataStores( context);
			dsTELLAVIO_SIPS = context.GetDataStore("TELLAVIO_SIPS");
			dsTELLAVIO_MASTER = context.GetDataStore("TELLAVIO_MASTER");
			dsMaster = context.GetDataStore("Master");
			dsDefault = context.GetDataStore("Default");
			IsMain = true;
			context.SetDefaultTheme("Gente");
		}

		/// <summary>
		/// Shares the caller's context and resolves the same data stores from it. Connections stay
		/// open for the caller.
		/// </summary>
		public ppargn40( IGxContext context )
		{
			this.context = context;
			IsMain = false;
			dsTELLAVIO_SIPS = context.GetDataStore("TELLAVIO_SIPS");
			dsTELLAVIO_MASTER = context.GetDataStore("TELLAVIO_MASTER");
			dsMaster = context.GetDataStore("Master");
			dsDefault = context.GetDataStore("Default");
		}

		/// <summary>
		/// All four arguments are ref and come back unchanged. The only effect is the database
		/// write.
		/// </summary>
		public void execute( ref string aP0_ParTabla ,
							 ref string aP1_ParParamet ,
							 ref short aP2_ParIndice ,
							 ref short aP3_ParValNum )
		{
			this.A202ParTabla = aP0_ParTabla;
			this.A203ParParamet = aP1_ParParamet;
			this.A204ParIndice = aP2_ParIndice;
			this.AV8ParValNum = aP3_ParValNum;
			initialize();
			executePrivate();
			aP0_ParTabla=this.A202ParTabla;
			aP1_ParParamet=this.A203ParParamet;
			aP2_ParIndice=this.A204ParIndice;
			aP3_ParValNum=this.AV8ParValNum;
		}

		/// <summary>
		/// Returns AV8ParValNum after execute. The value written comes from the field aP3_ParValNum
		/// passed as the fourth argument.
		/// </summary>
		public short executeUdp( ref string aP0_ParTabla ,
								 ref string aP1_ParParamet ,
								 ref short aP2_ParIndice )
		{
			execute(ref aP0_ParTabla, ref aP1_ParParamet, ref aP2_ParIndice, ref aP3_ParValNum);
			return AV8ParValNum ;
		}

		/// <summary>
		/// Queues the write on a fresh thread-pool instance configured from this context, and
		/// returns without waiting for it.
		/// </summary>
		public void executeSubmit( ref string aP0_ParTabla ,
								   ref string aP1_ParParamet ,
								   ref short aP2_ParIndice ,
								   ref short aP3_ParValNum )
		{
			ppargn40 objppargn40;
			objppargn40 = new ppargn40();
			objppargn40.A202ParTabla = aP0_ParTabla;
			objppargn40.A203ParParamet = aP1_ParParamet;
			objppargn40.A204ParIndice = aP2_ParIndice;
			objppargn40.AV8ParValNum = aP3_ParValNum;
			objppargn40.context.SetSubmitInitialConfig(context);
			objppargn40.initialize();
			System.Threading.ThreadPool.QueueUserWorkItem( PropagateCulture(new System.Threading.WaitCallback(executePrivateCatch)),objppargn40);
			aP0_ParTabla=this.A202ParTabla;
			aP1_ParParamet=this.A203ParParamet;
			aP2_ParIndice=this.A204ParIndice;
			aP3_ParValNum=this.AV8ParValNum;
		}

		private void executePrivateCatch( object stateInfo )
		{
			try
			{
				((ppargn40)stateInfo).executePrivate();
			}
			catch ( Exception e )
			{
				GXUtil.SaveToEventLog( "Design", e);
				throw;
			}
		}

		private void executePrivate( )
		{
			AV11GXLvl3 = 0 ;
			/* Using cursor P000G2 */
			pr_default.execute(0, new Object[] {(decimal)AV8ParValNum, A202ParTabla, A203ParParamet, A204ParIndice});
			// Status 101 is taken as "no row affected". Any other status counts as a completed
			// update, so the INSERT is skipped.
			if ( (pr_default.getStatus(0) != 101) )
			{
				AV11GXLvl3 = 1 ;
			}
			pr_default.close(0);
			// Flags Parametr in the smart cache so that cached reads made before this write are
			// not reused.
			dsDefault.SmartCacheProvider.SetUpdated("Parametr") ;
			if ( AV11GXLvl3 == 0 )
			{
				// The new row gets this number. The INSERT sets ParValorCa to an empty string,
				// ParValorFe to a fixed date literal, and ParBinario and ParValorLV to empty
				// values.
				A452ParValorNu = AV8ParValNum;
				/* Using cursor P000G3 */
				pr_default.execute(1, new Object[] {A202ParTabla, A203ParParamet, A204ParIndice, A452ParValorNu});
				pr_default.close(1);
				dsDefault.SmartCacheProvider.SetUpdated("Parametr") ;
				// Status 1 from the INSERT sets Gx_err to 1 with GXM_noupdate. Any other status
				// clears the error and the message.
				if ( (pr_default.getStatus(1) == 1) )
				{
					context.Gx_err = 1 ;
					Gx_emsg = context.GetMessage( "GXM_noupdate", "");
				}
				else
				{
					context.Gx_err = 0 ;
					Gx_emsg = "";
				}
			}
			cleanup();
		}

		public override void cleanup( )
		{
			// The commit runs inside cleanup, and executePrivate always ends by calling cleanup,
			// so each run commits before cursors and connections close.
			context.CommitDataStores( "ppargn40",pr_default);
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
			Gx_emsg = "";
			// One empty buffer per cursor, in getCursors order. Neither statement returns rows.
			pr_default = new DataStoreProvider(context, new ppargn40__default(),
				new Object[][] {
					new Object[] {
					}
					, new Object[] {
					}
				}
			);
			context.Gx_err = 0 ;
		}

	}

	public class ppargn40__default : DataStoreHelperBase, IDataStoreHelper
	{
		/// <summary>
		/// Static definitions are built once on first use and shared by every instance.
		/// </summary>
		private static CursorDef[] def;
		public ICursor[] getCursors( )
		{
			cursorDefinitions();
			return new Cursor[] {
				  new UpdateCursor(def[0])
				,new UpdateCursor(def[1])
			  };
		}

		private void cursorDefinitions( )
		{
			if ( def == null )
			{
				 // ParValorNu is Decimal(18,5), ParTabla and ParParamet are at most 10 characters,
				 // and ParIndice is Int16. Only the UPDATE carries GX_MASKLOOPLOCK.
				 def = new CursorDef[] {
				   	new CursorDef("P000G2", "UPDATE [Parametr] SET [ParValorNu]=@ParValorNu  WHERE [ParTabla] = @ParTabla and [ParParamet] = @ParParamet and [ParIndice] = @ParIndice", GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK, new Object[] {
				  	new ParDef("@ParValorNu", GXType.Decimal, 18, 5) ,
					new ParDef("@ParTabla", GXType.NVarChar, 10, 0) ,
					new ParDef("@ParParamet", GXType.NVarChar, 10, 0) ,
					new ParDef("@ParIndice", GXType.Int16, 3, 0) })
				  ,new CursorDef("P000G3", "INSERT INTO [Parametr]([ParTabla], [ParParamet], [ParIndice], [ParValorNu], [ParValorCa], [ParValorFe], [ParBinario], [ParValorLV]) VALUES(@ParTabla, @ParParamet, @ParIndice, @ParValorNu, '', convert( DATETIME, '17530101', 112 ), CONVERT(varbinary(1), ''), '')", GxErrorMask.GX_NOMASK, new Object[] {
				  	new ParDef("@ParTabla", GXType.NVarChar, 10, 0) ,
					new ParDef("@ParParamet", GXType.NVarChar, 10, 0) ,
					new ParDef("@ParIndice", GXType.Int16, 3, 0) ,
					new ParDef("@ParValorNu", GXType.Decimal, 18, 5) })
			};
			}
		}

		/// <summary>
		/// Empty because both cursors are update cursors and never read result fields.
		/// </summary>
		public void getResults( int cursor ,
								IFieldGetter rslt ,
								Object[] buf )
		{
		}

	}

}
