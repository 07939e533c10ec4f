/*
 * Writes a text value into the Parametr row identified by table, parameter and index, doing an
 * update and then an insert when nothing matched. ppargc__default defines the two statements:
 * cursor 0 is the UPDATE and cursor 1 is the INSERT. Their order must match the indexes passed to
 * pr_default.execute. After each statement, the Parametr table is flagged as changed in the smart
 * cache. cleanup commits the data stores before closing, so both statements take effect together.
 * An insert that returns status 1 leaves Gx_err at 1 and loads the GXM_noupdate message.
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
	public class ppargc : GXProcedure
	{
		private short A204ParIndice ;
		/// <summary>
		/// Flag set to 1 when the UPDATE reports a status other than 101. It stays 0 when no row
		/// was updated, which triggers the INSERT.
		/// </summary>
		private short AV11GXLvl3 ;
		private int GX_INS135 ;
		private string A202ParTabla ;
		private string A203ParParamet ;
		private string AV8ParValorCa ;
		private string A453ParValorCa ;
		private string Gx_emsg ;
		private IGxDataStore dsTELLAVIO_SIPS ;
		private IGxDataStore dsTELLAVIO_MASTER ;
		private IGxDataStore dsMaster ;
		private IGxDataStore dsDefault ;
		private string aP0_ParTabla ;
		private string aP1_ParParamet ;
		private short aP2_ParIndice ;
		private string aP3_ParValorCa ;
		private IDataStoreProvider pr_default ;
		/// <summary>
		/// The four named data stores are resolved from the context. dsDefault is the one whose
		/// smart cache gets marked after each write.
		/// </summary>
		public ppargc( )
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

		public ppargc( IGxContext context )
		{
			this.context = context;
			IsMain = false;
			dsTELLAVIO_SIPS = context.GetDataStore("TELLAVIO_SIPS");
			dsTELLAVIO_MASTER = context.GetDataStore("TELLAVIO_MASTER");
			dsMaster = context.GetDataStore("Master");
			dsDefault = context.GetDataStore("Default");
		}

		/// <summary>
		/// All four arguments are ref but are copied back unchanged. The procedure only writes to
		/// the database.
		/// </summary>
		public void execute( ref string aP0_ParTabla ,
							 ref string aP1_ParParamet ,
							 ref short aP2_ParIndice ,
							 ref string aP3_ParValorCa )
		{
			this.A202ParTabla = aP0_ParTabla;
			this.A203ParParamet = aP1_ParParamet;
			this.A204ParIndice = aP2_ParIndice;
			this.AV8ParValorCa = aP3_ParValorCa;
			initialize();
			executePrivate();
			aP0_ParTabla=this.A202ParTabla;
			aP1_ParParamet=this.A203ParParamet;
			aP2_ParIndice=this.A204ParIndice;
			aP3_ParValorCa=this.AV8ParValorCa;
		}

		public string executeUdp( ref string aP0_ParTabla ,
								  ref string aP1_ParParamet ,
								  ref short aP2_ParIndice )
		{
			execute(ref aP0_ParTabla, ref aP1_ParParamet, ref aP2_ParIndice, ref aP3_ParValorCa);
			return AV8ParValorCa ;
		}

		public void executeSubmit( ref string aP0_ParTabla ,
								   ref string aP1_ParParamet ,
								   ref short aP2_ParIndice ,
								   ref string aP3_ParValorCa )
		{
			ppargc objppargc;
			objppargc = new ppargc();
			objppargc.A202ParTabla = aP0_ParTabla;
			objppargc.A203ParParamet = aP1_ParParamet;
			objppargc.A204ParIndice = aP2_ParIndice;
			objppargc.AV8ParValorCa = aP3_ParValorCa;
			objppargc.context.SetSubmitInitialConfig(context);
			objppargc.initialize();
			System.Threading.ThreadPool.QueueUserWorkItem( PropagateCulture(new System.Threading.WaitCallback(executePrivateCatch)),objppargc);
			aP0_ParTabla=this.A202ParTabla;
			aP1_ParParamet=this.A203ParParamet;
			aP2_ParIndice=this.A204ParIndice;
			aP3_ParValorCa=this.AV8ParValorCa;
		}

		private void executePrivateCatch( object stateInfo )
		{
			try
			{
				((ppargc)stateInfo).executePrivate();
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
			/* Using cursor P000J2 */
			pr_default.execute(0, new Object[] {AV8ParValorCa, A202ParTabla, A203ParParamet, A204ParIndice});
			// Status 101 is treated as "no row affected". Any other status counts as a successful
			// update, so the INSERT is skipped.
			if ( (pr_default.getStatus(0) != 101) )
			{
				AV11GXLvl3 = 1 ;
			}
			pr_default.close(0);
			// Marks Parametr as updated in the smart cache so that cached reads of the table are
			// not reused after the write.
			dsDefault.SmartCacheProvider.SetUpdated("Parametr") ;
			if ( AV11GXLvl3 == 0 )
			{
				// The new row gets this text value. The INSERT fills ParValorNu with 0, ParValorFe
				// with a fixed date literal, and ParBinario and ParValorLV with empty values.
				A453ParValorCa = AV8ParValorCa ;
				/* Using cursor P000J3 */
				pr_default.execute(1, new Object[] {A202ParTabla, A203ParParamet, A204ParIndice, A453ParValorCa});
				pr_default.close(1);
				dsDefault.SmartCacheProvider.SetUpdated("Parametr") ;
				// Status 1 from the INSERT sets Gx_err to 1 with the GXM_noupdate message. Any
				// other status clears both.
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
			// The commit runs before cursors and connections close. Because executePrivate always
			// ends by calling cleanup, every run commits its writes.
			context.CommitDataStores( "ppargc",pr_default);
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
			A453ParValorCa = "";
			Gx_emsg = "";
			// One empty row buffer per cursor, in the same order as getCursors. Neither statement
			// returns rows.
			pr_default = new DataStoreProvider(context, new ppargc__default(),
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

	/// <summary>
	/// Supplies the SQL and typed parameters for the two statements. The cursor index is each
	/// statement's position in def.
	/// </summary>
	public class ppargc__default : DataStoreHelperBase, IDataStoreHelper
	{
		/// <summary>
		/// Static and built lazily on first use. Every instance shares the same definitions.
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
				 // Parameter sizes bound the inputs: ParValorCa up to 100 characters, ParTabla and
				 // ParParamet up to 10, and ParIndice as Int16. The UPDATE also carries
				 // GX_MASKLOOPLOCK, which the INSERT does not.
				 def = new CursorDef[] {
				   	new CursorDef("P000J2", "UPDATE [Parametr] SET [ParValorCa]=@ParValorCa  WHERE [ParTabla] = @ParTabla and [ParParamet] = @ParParamet and [ParIndice] = @ParIndice", GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK, new Object[] {
				  	new ParDef("@ParValorCa", GXType.NVarChar, 100, 0) ,
					new ParDef("@ParTabla", GXType.NVarChar, 10, 0) ,
					new ParDef("@ParParamet", GXType.NVarChar, 10, 0) ,
					new ParDef("@ParIndice", GXType.Int16, 3, 0) })
				  ,new CursorDef("P000J3", "INSERT INTO [Parametr]([ParTabla], [ParParamet], [ParIndice], [ParValorCa], [ParValorNu], [ParValorFe], [ParBinario], [ParValorLV]) VALUES(@ParTabla, @ParParamet, @ParIndice, @ParValorCa, convert(int, 0), convert( DATETIME, '17530101', 112 ), CONVERT(varbinary(1), ''), '')", GxErrorMask.GX_NOMASK, new Object[] {
				  	new ParDef("@ParTabla", GXType.NVarChar, 10, 0) ,
					new ParDef("@ParParamet", GXType.NVarChar, 10, 0) ,
					new ParDef("@ParIndice", GXType.Int16, 3, 0) ,
					new ParDef("@ParValorCa", GXType.NVarChar, 100, 0) })
			};
			}
		}

		/// <summary>
		/// Left empty because both cursors are update cursors and never read result fields.
		/// </summary>
		public void getResults( int cursor ,
								IFieldGetter rslt ,
								Object[] buf )
		{
		}

	}

}
