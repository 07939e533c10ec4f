/*
 * Reads one row from a parameter table, keyed by table name, parameter name and index, and returns
 * its character, numeric and date values through ref arguments. execute copies the arguments into
 * fields, runs initialize to allocate the row buffers and bind them to the data store provider,
 * then runs executePrivate to fetch the row. It finally copies the fields back to the ref
 * arguments. If no row matches, the three value outputs keep the values that were passed in.
 * executeSubmit instead runs the fetch on a thread-pool thread in a fresh instance.
 */
using System;
using System.Threading;
using GeneXus.Data.NTier;
using GeneXus.Procedure;
using GeneXus.Application;
using GeneXus.Data;
using GeneXus.Utils;
#pragma warning restore 1591
namespace GeneXus.Programs {
	public class pparamlee : GXProcedure
	{
		/// <summary>
		/// Standalone constructor that creates its own context and loads the data stores. IsMain is
		/// true, so cleanup closes the connections.
		/// </summary>
		public pparamlee( )
		{
			context = new GxContext( ) ;
			DataStoreUtil.LoadDataStores( context);
			dsTELLAVIO_SIPS = context.GetDataStore("TELLAVIO_SIPS");
			dsTELLAVIO_MASTER = context.GetDataStore("TELLAVIO_MASTER");
			dsMaster = context.GetDataStore("Master");
			dsDefault = context.GetDataStore("Default");
			IsMain = true;
			context.SetDefaultTheme("Gente");
		}

		/// <summary>
		/// Shares the caller's context, and IsMain is false so cleanup leaves the caller's
		/// connections open.
		/// </summary>
		public pparamlee( IGxContext context )
		{
			this.context = context;
			IsMain = false;
			dsTELLAVIO_SIPS = context.GetDataStore("TELLAVIO_SIPS");
			dsTELLAVIO_MASTER = context.GetDataStore("TELLAVIO_MASTER");
			dsMaster = context.GetDataStore("Master");
			dsDefault = context.GetDataStore("Default");
		}

		public void execute( ref string aP0_ParTabla ,
                             ref string aP1_ParParamet ,
                             ref short aP2_ParIndice ,
                             ref string aP3_ValorCar ,
                             ref decimal aP4_ValorNum ,
                             ref DateTime aP5_ValorFec )
		{
			this.A202ParTabla = aP0_ParTabla;
			this.A203ParParamet = aP1_ParParamet;
			this.A204ParIndice = aP2_ParIndice;
			this.AV8ValorCar = aP3_ValorCar;
			this.AV9ValorNum = aP4_ValorNum;
			this.AV10ValorFec = aP5_ValorFec;
			initialize();
			executePrivate();
			aP0_ParTabla=this.A202ParTabla;
			aP1_ParParamet=this.A203ParParamet;
			aP2_ParIndice=this.A204ParIndice;
			aP3_ValorCar=this.AV8ValorCar;
			aP4_ValorNum=this.AV9ValorNum;
			aP5_ValorFec=this.AV10ValorFec;
		}

		/// <summary>
		/// Runs execute and returns the date result. The date argument it passes is this instance's
		/// aP5_ValorFec field, so that field is the starting date if no row is found.
		/// </summary>
		public DateTime executeUdp( ref string aP0_ParTabla ,
                                    ref string aP1_ParParamet ,
                                    ref short aP2_ParIndice ,
                                    ref string aP3_ValorCar ,
                                    ref decimal aP4_ValorNum )
		{
			execute(ref aP0_ParTabla, ref aP1_ParParamet, ref aP2_ParIndice, ref aP3_ValorCar, ref aP4_ValorNum, ref aP5_ValorFec);
			return AV10ValorFec ;
		}

		/// <summary>
		/// Queues a separate instance that gets its own context, configured from this one, and is
		/// already initialized. The ref arguments are then filled from this instance's fields, not
		/// from the queued run, whose results are not returned here.
		/// </summary>
		public void executeSubmit( ref string aP0_ParTabla ,
                                   ref string aP1_ParParamet ,
                                   ref short aP2_ParIndice ,
                                   ref string aP3_ValorCar ,
                                   ref decimal aP4_ValorNum ,
                                   ref DateTime aP5_ValorFec )
		{
			pparamlee objpparamlee;
			objpparamlee = new pparamlee();
			objpparamlee.A202ParTabla = aP0_ParTabla;
			objpparamlee.A203ParParamet = aP1_ParParamet;
			objpparamlee.A204ParIndice = aP2_ParIndice;
			objpparamlee.AV8ValorCar = aP3_ValorCar;
			objpparamlee.AV9ValorNum = aP4_ValorNum;
			objpparamlee.AV10ValorFec = aP5_ValorFec;
			objpparamlee.context.SetSubmitInitialConfig(context);
			objpparamlee.initialize();
			ThreadPool.QueueUserWorkItem( PropagateCulture(new WaitCallback( executePrivateCatch )),objpparamlee);
			aP0_ParTabla=this.A202ParTabla;
			aP1_ParParamet=this.A203ParParamet;
			aP2_ParIndice=this.A204ParIndice;
			aP3_ValorCar=this.AV8ValorCar;
			aP4_ValorNum=this.AV9ValorNum;
			aP5_ValorFec=this.AV10ValorFec;
		}

		/// <summary>
		/// Thread-pool entry point that logs any failure of the background run to the event log
		/// under "Design" and then rethrows it.
		/// </summary>
		private void executePrivateCatch( Object stateInfo )
		{
			try
			{
				((pparamlee)stateInfo).executePrivate();
			}
			catch ( Exception e )
			{
				GXUtil.SaveToEventLog( "Design", e);
				throw;
			}
		}

		/// <summary>
		/// Cursor 0 is bound to the three key values. Status 101 ends the loop when there are no
		/// more rows, and the break means only the first matching row is used. Each iteration reads
		/// the values from element 0 of the buffers registered in initialize.
		/// </summary>
		private void executePrivate( )
		{
			/* Using cursor P001L2 */
			pr_default.execute(0, new Object[] {A202ParTabla, A203ParParamet, A204ParIndice});
			while ( (pr_default.getStatus(0) != 101) )
			{
				A453ParValorCa = P001L2_A453ParValorCa[0];
				A452ParValorNu = P001L2_A452ParValorNu[0];
				A451ParValorFe = P001L2_A451ParValorFe[0];
				AV8ValorCar = A453ParValorCa;
				AV9ValorNum = A452ParValorNu;
				AV10ValorFec = A451ParValorFe;
				/* Exiting from a For First loop. */
				break;
			}
			pr_default.close(0);
			cleanup();
		}

		/// <summary>
		/// Connections are closed only when this instance created its own context.
		/// </summary>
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
		/// Each buffer is a one-element array, and its position in the inner array is the result
		/// slot that cursor 0 fills. Reordering this list would put the columns into the wrong
		/// fields. Resetting Gx_err clears any earlier error state on the context.
		/// </summary>
		public override void initialize( )
		{
			scmdbuf = "";
			P001L2_A202ParTabla = new string[] {""} ;
			P001L2_A203ParParamet = new string[] {""} ;
			P001L2_A204ParIndice = new short[1] ;
			P001L2_A453ParValorCa = new string[] {""} ;
			P001L2_A452ParValorNu = new decimal[1] ;
			P001L2_A451ParValorFe = new DateTime[] {DateTime.MinValue} ;
			A453ParValorCa = "";
			A451ParValorFe = DateTime.MinValue;
			pr_default = new DataStoreProvider(context, new pparamlee__default(),
				new Object[][] {
					new Object[] {
					P001L2_A202ParTabla, P001L2_A203ParParamet, P001L2_A204ParIndice, P001L2_A453ParValorCa, P001L2_A452ParValorNu, P001L2_A451ParValorFe
					}
				}
			);
			this.context.Gx_err = 0;
		}

		private short A204ParIndice ;
		private decimal AV9ValorNum ;
		private decimal A452ParValorNu ;
		private string A202ParTabla ;
		private string A203ParParamet ;
		private string AV8ValorCar ;
		private string scmdbuf ;
		private string A453ParValorCa ;
		private DateTime AV10ValorFec ;
		private DateTime A451ParValorFe ;
		private IGxDataStore dsTELLAVIO_SIPS ;
		private IGxDataStore dsTELLAVIO_MASTER ;
		private IGxDataStore dsMaster ;
		private IGxDataStore dsDefault ;
		private string aP0_ParTabla ;
		private string aP1_ParParamet ;
		private short aP2_ParIndice ;
		private string aP3_ValorCar ;
		private decimal aP4_ValorNum ;
		private DateTime aP5_ValorFec ;
		private IDataStoreProvider pr_default ;
		/// <summary>
		/// Receive the current row of cursor 0 and are read at index 0 after each fetch.
		/// </summary>
		private string[] P001L2_A202ParTabla ;
		private string[] P001L2_A203ParParamet ;
		private short[] P001L2_A204ParIndice ;
		private string[] P001L2_A453ParValorCa ;
		private decimal[] P001L2_A452ParValorNu ;
		private DateTime[] P001L2_A451ParValorFe ;
	}

}
