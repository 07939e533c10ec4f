/*
 * Records and checks bank transfer entries for one liquidation. In function 1, `executePrivate`
 * refreshes or creates transfer rows: it sets the transfer date of an existing row to today, or
 * inserts a new row. Which rows it touches depends on the bank id, the other-banks flag and the
 * beneficiaries flag. Any other function only scans existing rows and builds a warning message.
 * Callers either use `execute`/`executeUdp` synchronously or queue a run through `executeSubmit`.
 * Every run first loads the bank description (`S111`), then does its data work through
 * `pr_default`, and ends in `cleanup`, which commits.
 */
namespace GeneXus.Programs {
	using System;
	using System.Xml.Serialization;
	using GeneXus.Application;
	using GeneXus.Data;
	using GeneXus.Data.NTier;
	using GeneXus.Procedure;
	using GeneXus.Utils;
	public class pgrababanco : GXProcedure
	{
		/// <summary>
		/// A standalone run builds its own context and data stores and sets `IsMain`, so `cleanup`
		/// later closes the connections it opened.
		/// </summary>
		public pgrababanco( )
		{
			context = new GxContext( );
			DataStoreUtil.LoadDataStores( context);
			dsSAICO_SIPS = context.GetDataStore("SAICO_SIPS");
			dsSAICO_MASTER = context.GetDataStore("SAICO_MASTER");
			dsMaster = context.GetDataStore("Master");
			dsDefault = context.GetDataStore("Default");
			IsMain = true;
			context.SetDefaultTheme("Gente");
		}

		/// <summary>
		/// This constructor shares the caller's context, and `IsMain` is false, so `cleanup`
		/// commits but leaves the caller's connections open.
		/// </summary>
		public pgrababanco( IGxContext context )
		{
			this.context = context;
			IsMain = false;
			dsSAICO_SIPS = context.GetDataStore("SAICO_SIPS");
			dsSAICO_MASTER = context.GetDataStore("SAICO_MASTER");
			dsMaster = context.GetDataStore("Master");
			dsDefault = context.GetDataStore("Default");
		}

		/// <summary>
		/// The ref arguments are copied into fields, the work runs on those fields, and the fields
		/// are copied back. Only the message can change, and only outside function 1; in function 1
		/// it returns exactly as it was passed in.
		/// </summary>
		public void execute( ref int aP0_HLCorLiq ,
							 ref short aP1_HLBanId ,
							 ref short aP2_Funcion ,
							 ref short aP3_OtrosBancos ,
							 ref short aP4_HayBeneficiarios ,
							 ref string aP5_MsgTxt )
		{
			this.A158HLCorLiq = aP0_HLCorLiq;
			this.AV8HLBanId = aP1_HLBanId;
			this.AV10Funcion = aP2_Funcion;
			this.AV13OtrosBancos = aP3_OtrosBancos;
			this.AV14HayBeneficiarios = aP4_HayBeneficiarios;
			this.AV12MsgTxt = aP5_MsgTxt;
			// `initialize` must come first because it creates `pr_default` and the result buffers
			// that `executePrivate` reads.
			initialize();
			executePrivate();
			aP0_HLCorLiq=this.A158HLCorLiq;
			aP1_HLBanId=this.AV8HLBanId;
			aP2_Funcion=this.AV10Funcion;
			aP3_OtrosBancos=this.AV13OtrosBancos;
			aP4_HayBeneficiarios=this.AV14HayBeneficiarios;
			aP5_MsgTxt=this.AV12MsgTxt;
		}

		/// <summary>
		/// This variant returns the message instead of taking it by ref. The message input comes
		/// from the private field `aP5_MsgTxt`, not from the caller.
		/// </summary>
		public string executeUdp( ref int aP0_HLCorLiq ,
								  ref short aP1_HLBanId ,
								  ref short aP2_Funcion ,
								  ref short aP3_OtrosBancos ,
								  ref short aP4_HayBeneficiarios )
		{
			execute(ref aP0_HLCorLiq, ref aP1_HLBanId, ref aP2_Funcion, ref aP3_OtrosBancos, ref aP4_HayBeneficiarios, ref aP5_MsgTxt);
			return AV12MsgTxt ;
		}

		/// <summary>
		/// A fresh instance with its own context gets copies of the arguments and runs on a
		/// thread-pool thread. The call returns without waiting for that run.
		/// </summary>
		public void executeSubmit( ref int aP0_HLCorLiq ,
								   ref short aP1_HLBanId ,
								   ref short aP2_Funcion ,
								   ref short aP3_OtrosBancos ,
								   ref short aP4_HayBeneficiarios ,
								   ref string aP5_MsgTxt )
		{
			pgrababanco objpgrababanco;
			objpgrababanco = new pgrababanco();
			objpgrababanco.A158HLCorLiq = aP0_HLCorLiq;
			objpgrababanco.AV8HLBanId = aP1_HLBanId;
			objpgrababanco.AV10Funcion = aP2_Funcion;
			objpgrababanco.AV13OtrosBancos = aP3_OtrosBancos;
			objpgrababanco.AV14HayBeneficiarios = aP4_HayBeneficiarios;
			objpgrababanco.AV12MsgTxt = aP5_MsgTxt;
			// The new instance's context takes its submit configuration from this caller's context
			// before `initialize` builds its data store provider.
			objpgrababanco.context.SetSubmitInitialConfig(context);
			objpgrababanco.initialize();
			System.Threading.ThreadPool.QueueUserWorkItem( PropagateCulture(new System.Threading.WaitCallback( executePrivateCatch )),objpgrababanco);
			// The queued run is not awaited, so the ref parameters are written back from this
			// instance's fields, not from the worker's.
			aP0_HLCorLiq=this.A158HLCorLiq;
			aP1_HLBanId=this.AV8HLBanId;
			aP2_Funcion=this.AV10Funcion;
			aP3_OtrosBancos=this.AV13OtrosBancos;
			aP4_HayBeneficiarios=this.AV14HayBeneficiarios;
			aP5_MsgTxt=this.AV12MsgTxt;
		}

		/// <summary>
		/// This is the thread-pool entry point. An exception from the queued run is written to the
		/// event log under "Design" and then rethrown.
		/// </summary>
		private void executePrivateCatch( object stateInfo )
		{
			try
			{
				 ((pgrababanco)stateInfo).executePrivate();
			}
			catch ( Exception e )
			{
				GXUtil.SaveToEventLog("Design", e);
				throw;
			}
		}

		/// <summary>
		/// The nesting of function, bank id and flags decides which of the four fixed correlative
		/// ids (1 to 4) are touched for the liquidation. For example, function 1, bank 1, other
		/// banks 1 and beneficiaries 1 processes ids 2, 4, 1 and 3 in that order.
		/// </summary>
		private void executePrivate( )
		{
			// The bank description loaded here is needed only by the insert for banks other than
			// 1.
			S111 ();
			if (returnInSub)
			{
				cleanup();
				return;
			}
			if ( AV10Funcion == 1 )
			{
				// Bank 1 writes entries with fixed descriptions. Any other bank writes a single
				// entry under id 1, described by the text read in `S111`.
				if ( AV8HLBanId == 1 )
				{
					if ( AV13OtrosBancos == 1 )
					{
						// This flag records whether the lookup found a row. When it stays 0, the
						// insert below runs instead of the update.
						AV17GXLvl23 = 0;
						/* Optimized UPDATE. */
						/* Using cursor P00AA2 */
						pr_default.execute(0, new Object[] {A158HLCorLiq, AV8HLBanId});
						// The loop treats status 101 as "no more rows". It runs at most once
						// because of the break.
						while ( (pr_default.getStatus(0) != 101) )
						{
							A1399HLBanIdCor = P00AA2_A1399HLBanIdCor[0];
							A160HLBanId = P00AA2_A160HLBanId[0];
							A898HLFecTra = P00AA2_A898HLFecTra[0];
							AV17GXLvl23 = 1;
							// The date read from the row is replaced by today's date. The update
							// is keyed by the liquidation, bank and correlative id values just
							// read back.
							A898HLFecTra = DateTimeUtil.Today( context);
							/* Using cursor P00AA3 */
							pr_default.execute(1, new Object[] {A898HLFecTra, A158HLCorLiq, A160HLBanId, A1399HLBanIdCor});
							pr_default.close(1);
							dsDefault.SmartCacheProvider.SetUpdated("HisLiqBa") ;
							// Only the first row the lookup returns is updated.
							break;
						}
						pr_default.close(0);
						if ( AV17GXLvl23 == 0 )
						{
							A160HLBanId = AV8HLBanId;
							A897HLBanDesc = "BROU otros bancos";
							// The new row for other banks gets the fixed correlative id 2.
							A1399HLBanIdCor = 2;
							A898HLFecTra = DateTimeUtil.Today( context);
							/* Using cursor P00AA4 */
							pr_default.execute(2, new Object[] {A158HLCorLiq, A160HLBanId, A1399HLBanIdCor, A897HLBanDesc, A898HLFecTra});
							pr_default.close(2);
							dsDefault.SmartCacheProvider.SetUpdated("HisLiqBa") ;
							// Status 1 after the insert means it did not go through,
							// most likely because of a duplicate key. Gx_err and Gx_emsg keep only
							// the result of the last insert tried in this run.
							if ( (pr_default.getStatus(2) == 1) )
							{
								context.Gx_err = 1;
								Gx_emsg = context.GetMessage( "GXM_noupdate", "");
							}
							else
							{
								context.Gx_err = 0;
								Gx_emsg = "";
							}
						}
						// Beneficiary entries are handled only when the flag is exactly 1. The
						// same find-or-insert pattern then runs with id 4.
						if ( AV14HayBeneficiarios == 1 )
						{
							AV18GXLvl42 = 0;
							/* Optimized UPDATE. */
							/* Using cursor P00AA5 */
							pr_default.execute(3, new Object[] {A158HLCorLiq, AV8HLBanId});
							while ( (pr_default.getStatus(3) != 101) )
							{
								A1399HLBanIdCor = P00AA5_A1399HLBanIdCor[0];
								A160HLBanId = P00AA5_A160HLBanId[0];
								A898HLFecTra = P00AA5_A898HLFecTra[0];
								AV18GXLvl42 = 1;
								A898HLFecTra = DateTimeUtil.Today( context);
								/* Using cursor P00AA6 */
								pr_default.execute(4, new Object[] {A898HLFecTra, A158HLCorLiq, A160HLBanId, A1399HLBanIdCor});
								pr_default.close(4);
								dsDefault.SmartCacheProvider.SetUpdated("HisLiqBa") ;
								break;
							}
							pr_default.close(3);
							if ( AV18GXLvl42 == 0 )
							{
								A160HLBanId = AV8HLBanId;
								A897HLBanDesc = "BROU otros bancos beneficiario";
								A1399HLBanIdCor = 4;
								A898HLFecTra = DateTimeUtil.Today( context);
								/* Using cursor P00AA7 */
								pr_default.execute(5, new Object[] {A158HLCorLiq, A160HLBanId, A1399HLBanIdCor, A897HLBanDesc, A898HLFecTra});
								pr_default.close(5);
								dsDefault.SmartCacheProvider.SetUpdated("HisLiqBa") ;
								if ( (pr_default.getStatus(5) == 1) )
								{
									context.Gx_err = 1;
									Gx_emsg = context.GetMessage( "GXM_noupdate", "");
								}
								else
								{
									context.Gx_err = 0;
									Gx_emsg = "";
								}
							}
						}
					}
					// This own-bank entry (id 1) is refreshed for bank 1 whatever the other-banks
					// flag is.
					AV19GXLvl59 = 0;
					/* Optimized UPDATE. */
					/* Using cursor P00AA8 */
					pr_default.execute(6, new Object[] {A158HLCorLiq, AV8HLBanId});
					while ( (pr_default.getStatus(6) != 101) )
					{
						A1399HLBanIdCor = P00AA8_A1399HLBanIdCor[0];
						A160HLBanId = P00AA8_A160HLBanId[0];
						A898HLFecTra = P00AA8_A898HLFecTra[0];
						AV19GXLvl59 = 1;
						A898HLFecTra = DateTimeUtil.Today( context);
						/* Using cursor P00AA9 */
						pr_default.execute(7, new Object[] {A898HLFecTra, A158HLCorLiq, A160HLBanId, A1399HLBanIdCor});
						pr_default.close(7);
						dsDefault.SmartCacheProvider.SetUpdated("HisLiqBa") ;
						break;
					}
					pr_default.close(6);
					if ( AV19GXLvl59 == 0 )
					{
						A160HLBanId = AV8HLBanId;
						A897HLBanDesc = "BROU propio banco";
						A1399HLBanIdCor = 1;
						A898HLFecTra = DateTimeUtil.Today( context);
						/* Using cursor P00AA10 */
						pr_default.execute(8, new Object[] {A158HLCorLiq, A160HLBanId, A1399HLBanIdCor, A897HLBanDesc, A898HLFecTra});
						pr_default.close(8);
						dsDefault.SmartCacheProvider.SetUpdated("HisLiqBa") ;
						if ( (pr_default.getStatus(8) == 1) )
						{
							context.Gx_err = 1;
							Gx_emsg = context.GetMessage( "GXM_noupdate", "");
						}
						else
						{
							context.Gx_err = 0;
							Gx_emsg = "";
						}
					}
					// Here the own-bank beneficiary entry gets id 3 when it has to be inserted.
					if ( AV14HayBeneficiarios == 1 )
					{
						AV20GXLvl77 = 0;
						/* Optimized UPDATE. */
						/* Using cursor P00AA11 */
						pr_default.execute(9, new Object[] {A158HLCorLiq, AV8HLBanId});
						while ( (pr_default.getStatus(9) != 101) )
						{
							A1399HLBanIdCor = P00AA11_A1399HLBanIdCor[0];
							A160HLBanId = P00AA11_A160HLBanId[0];
							A898HLFecTra = P00AA11_A898HLFecTra[0];
							AV20GXLvl77 = 1;
							A898HLFecTra = DateTimeUtil.Today( context);
							/* Using cursor P00AA12 */
							pr_default.execute(10, new Object[] {A898HLFecTra, A158HLCorLiq, A160HLBanId, A1399HLBanIdCor});
							pr_default.close(10);
							dsDefault.SmartCacheProvider.SetUpdated("HisLiqBa") ;
							break;
						}
						pr_default.close(9);
						if ( AV20GXLvl77 == 0 )
						{
							A160HLBanId = AV8HLBanId;
							A897HLBanDesc = "BROU propio banco beneficiario";
							A1399HLBanIdCor = 3;
							A898HLFecTra = DateTimeUtil.Today( context);
							/* Using cursor P00AA13 */
							pr_default.execute(11, new Object[] {A158HLCorLiq, A160HLBanId, A1399HLBanIdCor, A897HLBanDesc, A898HLFecTra});
							pr_default.close(11);
							dsDefault.SmartCacheProvider.SetUpdated("HisLiqBa") ;
							if ( (pr_default.getStatus(11) == 1) )
							{
								context.Gx_err = 1;
								Gx_emsg = context.GetMessage( "GXM_noupdate", "");
							}
							else
							{
								context.Gx_err = 0;
								Gx_emsg = "";
							}
						}
					}
				}
				else
				{
					// Banks other than 1 follow the same find-or-insert pattern once, with no
					// beneficiary or other-banks entries.
					AV21GXLvl96 = 0;
					/* Optimized UPDATE. */
					/* Using cursor P00AA14 */
					pr_default.execute(12, new Object[] {A158HLCorLiq, AV8HLBanId});
					while ( (pr_default.getStatus(12) != 101) )
					{
						A1399HLBanIdCor = P00AA14_A1399HLBanIdCor[0];
						A160HLBanId = P00AA14_A160HLBanId[0];
						A898HLFecTra = P00AA14_A898HLFecTra[0];
						AV21GXLvl96 = 1;
						A898HLFecTra = DateTimeUtil.Today( context);
						/* Using cursor P00AA15 */
						pr_default.execute(13, new Object[] {A898HLFecTra, A158HLCorLiq, A160HLBanId, A1399HLBanIdCor});
						pr_default.close(13);
						dsDefault.SmartCacheProvider.SetUpdated("HisLiqBa") ;
						break;
					}
					pr_default.close(12);
					if ( AV21GXLvl96 == 0 )
					{
						A160HLBanId = AV8HLBanId;
						// If `S111` found no bank row, this description stays empty, as set by
						// `initialize`.
						A897HLBanDesc = AV11HlBanDesc;
						A1399HLBanIdCor = 1;
						A898HLFecTra = DateTimeUtil.Today( context);
						/* Using cursor P00AA16 */
						pr_default.execute(14, new Object[] {A158HLCorLiq, A160HLBanId, A1399HLBanIdCor, A897HLBanDesc, A898HLFecTra});
						pr_default.close(14);
						dsDefault.SmartCacheProvider.SetUpdated("HisLiqBa") ;
						if ( (pr_default.getStatus(14) == 1) )
						{
							context.Gx_err = 1;
							Gx_emsg = context.GetMessage( "GXM_noupdate", "");
						}
						else
						{
							context.Gx_err = 0;
							Gx_emsg = "";
						}
					}
				}
			}
			else
			{
				/* Using cursor P00AA17 */
				pr_default.execute(15, new Object[] {A158HLCorLiq, AV8HLBanId});
				// Unlike the lookups in function 1, this loop advances through every row with
				// `readNext`. It does not stop at the first row.
				while ( (pr_default.getStatus(15) != 101) )
				{
					A160HLBanId = P00AA17_A160HLBanId[0];
					A898HLFecTra = P00AA17_A898HLFecTra[0];
					A897HLBanDesc = P00AA17_A897HLBanDesc[0];
					A1399HLBanIdCor = P00AA17_A1399HLBanIdCor[0];
					// DateTime.MinValue stands for "no transfer date". The cursor reads every row of
					// the other banks, so this check skips those without one.
					if ( ! ( DateTime.MinValue == A898HLFecTra ) )
					{
						// Each dated row overwrites the message, so the text names the last dated
						// row read. With no dated row, the message stays as passed in.
						AV12MsgTxt = "Ya se realizó una transferencia bancaria de esta liquidación para " + StringUtil.Trim( A897HLBanDesc) + ". ¿Desea continuar?";
					}
					pr_default.readNext(15);
				}
				pr_default.close(15);
			}
			cleanup();
		}

		/// <summary>
		/// This reads the bank table for `AV8HLBanId` and keeps only the first row's description in
		/// `AV11HlBanDesc`. It sets `returnInSub` to false, and `executePrivate` checks that flag
		/// right after the call.
		/// </summary>
		protected void S111( )
		{
			returnInSub = false;
			/* Using cursor P00AA18 */
			pr_default.execute(16, new Object[] {AV8HLBanId});
			while ( (pr_default.getStatus(16) != 101) )
			{
				A61BanId = P00AA18_A61BanId[0];
				A515BanDesc = P00AA18_A515BanDesc[0];
				AV11HlBanDesc = A515BanDesc;
				/* Exiting from a For First loop. */
				break;
			}
			pr_default.close(16);
		}

		/// <summary>
		/// This runs at the end of every path through `executePrivate`. The data stores are
		/// committed before cursors and connections are released.
		/// </summary>
		public override void cleanup( )
		{
			context.CommitDataStores("pgrababanco",pr_default);
			CloseOpenCursors();
			// Connections are closed only when this instance created its own context through the
			// parameterless constructor.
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
		/// Empties the working values and allocates one-element result buffers for each cursor that
		/// returns columns. It then binds those buffers to `pr_default`.
		/// </summary>
		public override void initialize( )
		{
			scmdbuf = "";
			// `pr_default` fills these arrays in place. The code reads each fetched value from
			// index 0 after `execute` or `readNext`.
			P00AA2_A158HLCorLiq = new int[1] ;
			P00AA2_A1399HLBanIdCor = new short[1] ;
			P00AA2_A160HLBanId = new short[1] ;
			P00AA2_A898HLFecTra = new DateTime[] {DateTime.MinValue} ;
			A898HLFecTra = DateTime.MinValue;
			A897HLBanDesc = "";
			Gx_emsg = "";
			P00AA5_A158HLCorLiq = new int[1] ;
			P00AA5_A1399HLBanIdCor = new short[1] ;
			P00AA5_A160HLBanId = new short[1] ;
			P00AA5_A898HLFecTra = new DateTime[] {DateTime.MinValue} ;
			P00AA8_A158HLCorLiq = new int[1] ;
			P00AA8_A1399HLBanIdCor = new short[1] ;
			P00AA8_A160HLBanId = new short[1] ;
			P00AA8_A898HLFecTra = new DateTime[] {DateTime.MinValue} ;
			P00AA11_A158HLCorLiq = new int[1] ;
			P00AA11_A1399HLBanIdCor = new short[1] ;
			P00AA11_A160HLBanId = new short[1] ;
			P00AA11_A898HLFecTra = new DateTime[] {DateTime.MinValue} ;
			P00AA14_A158HLCorLiq = new int[1] ;
			P00AA14_A1399HLBanIdCor = new short[1] ;
			P00AA14_A160HLBanId = new short[1] ;
			P00AA14_A898HLFecTra = new DateTime[] {DateTime.MinValue} ;
			AV11HlBanDesc = "";
			P00AA17_A158HLCorLiq = new int[1] ;
			P00AA17_A160HLBanId = new short[1] ;
			P00AA17_A898HLFecTra = new DateTime[] {DateTime.MinValue} ;
			P00AA17_A897HLBanDesc = new string[] {""} ;
			P00AA17_A1399HLBanIdCor = new short[1] ;
			P00AA18_A61BanId = new short[1] ;
			P00AA18_A515BanDesc = new string[] {""} ;
			A515BanDesc = "";
			// The outer array has one entry per cursor index (0 to 16), in the same order as the
			// indexes passed to `execute`. Entries for statements that return no columns are
			// empty.
			pr_default = new DataStoreProvider(context, new pgrababanco__default(),
				new Object[][] {
					new Object[] {
					P00AA2_A158HLCorLiq, P00AA2_A1399HLBanIdCor, P00AA2_A160HLBanId, P00AA2_A898HLFecTra
					}
					,
					new Object[] {
					}
					,
					new Object[] {
					}
					,
					new Object[] {
					P00AA5_A158HLCorLiq, P00AA5_A1399HLBanIdCor, P00AA5_A160HLBanId, P00AA5_A898HLFecTra
					}
					,
					new Object[] {
					}
					,
					new Object[] {
					}
					,
					new Object[] {
					P00AA8_A158HLCorLiq, P00AA8_A1399HLBanIdCor, P00AA8_A160HLBanId, P00AA8_A898HLFecTra
					}
					,
					new Object[] {
					}
					,
					new Object[] {
					}
					,
					new Object[] {
					P00AA11_A158HLCorLiq, P00AA11_A1399HLBanIdCor, P00AA11_A160HLBanId, P00AA11_A898HLFecTra
					}
					,
					new Object[] {
					}
					,
					new Object[] {
					}
					,
					new Object[] {
					P00AA14_A158HLCorLiq, P00AA14_A1399HLBanIdCor, P00AA14_A160HLBanId, P00AA14_A898HLFecTra
					}
					,
					new Object[] {
					}
					,
					new Object[] {
					}
					,
					new Object[] {
					P00AA17_A158HLCorLiq, P00AA17_A160HLBanId, P00AA17_A898HLFecTra, P00AA17_A897HLBanDesc, P00AA17_A1399HLBanIdCor
					}
					,
					new Object[] {
					P00AA18_A61BanId, P00AA18_A515BanDesc
					}
				}
			);
			// Clears any error state left on the context, so the insert checks in this run start
			// from 0.
			context.Gx_err = 0;
		}

		private short AV8HLBanId ;
		private short AV10Funcion ;
		private short AV13OtrosBancos ;
		private short AV14HayBeneficiarios ;
		private short AV17GXLvl23 ;
		private short A1399HLBanIdCor ;
		private short A160HLBanId ;
		private short AV18GXLvl42 ;
		private short AV19GXLvl59 ;
		private short AV20GXLvl77 ;
		private short AV21GXLvl96 ;
		private short A61BanId ;
		private int A158HLCorLiq ;
		private int GX_INS195 ;
		/// <summary>
		/// This message is both input and output. It is changed only by the check path of function
		/// values other than 1.
		/// </summary>
		private string AV12MsgTxt ;
		private string scmdbuf ;
		private string A897HLBanDesc ;
		private string Gx_emsg ;
		/// <summary>
		/// Holds the bank description loaded by `S111`, which the single-entry insert uses for
		/// banks other than 1.
		/// </summary>
		private string AV11HlBanDesc ;
		private string A515BanDesc ;
		private DateTime A898HLFecTra ;
		/// <summary>
		/// `executePrivate` checks this flag after `S111` to decide whether to stop early.
		/// </summary>
		private bool returnInSub ;
		private string aP5_MsgTxt ;
		private IGxDataStore dsSAICO_SIPS ;
		private IGxDataStore dsSAICO_MASTER ;
		private IGxDataStore dsMaster ;
		private IGxDataStore dsDefault ;
		private int aP0_HLCorLiq ;
		private short aP1_HLBanId ;
		private short aP2_Funcion ;
		private short aP3_OtrosBancos ;
		private short aP4_HayBeneficiarios ;
		/// <summary>
		/// Built in `initialize`, and it runs every cursor by index. It must exist before
		/// `executePrivate` or `S111` run.
		/// </summary>
		private IDataStoreProvider pr_default ;
		/// <summary>
		/// These buffers are named by cursor: the `P00AA2` to `P00AA14` sets serve the function 1
		/// lookups, `P00AA17` the check scan, and `P00AA18` the bank description read.
		/// </summary>
		private int[] P00AA2_A158HLCorLiq ;
		private short[] P00AA2_A1399HLBanIdCor ;
		private short[] P00AA2_A160HLBanId ;
		private DateTime[] P00AA2_A898HLFecTra ;
		private int[] P00AA5_A158HLCorLiq ;
		private short[] P00AA5_A1399HLBanIdCor ;
		private short[] P00AA5_A160HLBanId ;
		private DateTime[] P00AA5_A898HLFecTra ;
		private int[] P00AA8_A158HLCorLiq ;
		private short[] P00AA8_A1399HLBanIdCor ;
		private short[] P00AA8_A160HLBanId ;
		private DateTime[] P00AA8_A898HLFecTra ;
		private int[] P00AA11_A158HLCorLiq ;
		private short[] P00AA11_A1399HLBanIdCor ;
		private short[] P00AA11_A160HLBanId ;
		private DateTime[] P00AA11_A898HLFecTra ;
		private int[] P00AA14_A158HLCorLiq ;
		private short[] P00AA14_A1399HLBanIdCor ;
		private short[] P00AA14_A160HLBanId ;
		private DateTime[] P00AA14_A898HLFecTra ;
		private int[] P00AA17_A158HLCorLiq ;
		private short[] P00AA17_A160HLBanId ;
		private DateTime[] P00AA17_A898HLFecTra ;
		private string[] P00AA17_A897HLBanDesc ;
		private short[] P00AA17_A1399HLBanIdCor ;
		private short[] P00AA18_A61BanId ;
		private string[] P00AA18_A515BanDesc ;
	}

}
