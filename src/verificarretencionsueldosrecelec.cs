/*
 * Checks a batch of payroll settlements for employees who have salary withholding enabled but lack
 * the matching withholding movement, and reports them. executePrivate first fetches the
 * withholding settlement type, its description and two concept ids. If the returned flag is set,
 * it walks each supplied settlement and reads its rows through cursor 0. For qualifying rows it
 * calls S111, which looks for a movement in two sources through cursors 1 and 2. S111 reads
 * AV15FunId, AV11ConId, AV23SDTLiquidacion and AV29TlIdRet, so these must be set before each call.
 * Employees without a movement are gathered once each into AV10col_FunId_Ret and turn into a
 * failing result and message.
 */
using System;
using System.Threading;
using GeneXus.Application;
using GeneXus.Data;
using GeneXus.Data.NTier;
using GeneXus.Procedure;
using GeneXus.Utils;
namespace GeneXus.Programs {
   public class verificarretencionsueldosrecelec : GXProcedure
   {
      public verificarretencionsueldosrecelec( )
      {
         // Builds its own context and data stores and sets IsMain, so cleanup will also close the
         // database connections when the run ends.
         context = new GxContext(  );
         DataStoreUtil.LoadDataStores( context);
         dsTELLAVIO_SIPS = this.context.GetDataStore("TELLAVIO_SIPS");
         dsTELLAVIO_MASTER = this.context.GetDataStore("TELLAVIO_MASTER");
         dsMaster = this.context.GetDataStore("Master");
         dsDefault = this.context.GetDataStore("Default");
         IsMain = true;
         context.SetDefaultTheme("Gente");
      }

      /// <summary>
      /// Shares the caller's context; IsMain stays false, so cleanup leaves the caller's
      /// connections open.
      /// </summary>
      public verificarretencionsueldosrecelec( IGxContext context )
      {
         this.context = context;
         IsMain = false;
         dsTELLAVIO_SIPS = context.GetDataStore("TELLAVIO_SIPS");
         dsTELLAVIO_MASTER = context.GetDataStore("TELLAVIO_MASTER");
         dsMaster = context.GetDataStore("Master");
         dsDefault = context.GetDataStore("Default");
      }

      /// <summary>
      /// Stores the ranges and the settlement collection in fields, resets the outputs, then runs
      /// initialize before executePrivate because initialize builds the data store provider and the
      /// row buffers that executePrivate reads.
      /// </summary>
      public void execute( int aP0_FunIdDesde ,
                           int aP1_FunIdHasta ,
                           short aP2_CobIdDesde ,
                           short aP3_CobIdHasta ,
                           GXBaseCollection<SdtSDTLiquidaciones_SDTLiquidacion> aP4_SDTLiquidaciones ,
                           out bool aP5_Retorno ,
                           out string aP6_mensaje )
      {
         this.AV16FunIdDesde = aP0_FunIdDesde;
         this.AV17FunIdHasta = aP1_FunIdHasta;
         this.AV8CobIdDesde = aP2_CobIdDesde;
         this.AV9CobIdHasta = aP3_CobIdHasta;
         this.AV24SDTLiquidaciones = aP4_SDTLiquidaciones;
         this.AV21Retorno = false ;
         this.AV19mensaje = "" ;
         initialize();
         executePrivate();
         aP5_Retorno=this.AV21Retorno;
         aP6_mensaje=this.AV19mensaje;
      }

      /// <summary>
      /// Same check as execute, but the message comes back as the return value instead of an out
      /// parameter.
      /// </summary>
      public string executeUdp( int aP0_FunIdDesde ,
                                int aP1_FunIdHasta ,
                                short aP2_CobIdDesde ,
                                short aP3_CobIdHasta ,
                                GXBaseCollection<SdtSDTLiquidaciones_SDTLiquidacion> aP4_SDTLiquidaciones ,
                                out bool aP5_Retorno )
      {
         execute(aP0_FunIdDesde, aP1_FunIdHasta, aP2_CobIdDesde, aP3_CobIdHasta, aP4_SDTLiquidaciones, out aP5_Retorno, out aP6_mensaje);
         return AV19mensaje ;
      }

      /// <summary>
      /// Copies the inputs into a fresh instance with its own context and queues its executePrivate
      /// on a thread-pool thread, so the check runs asynchronously to this call.
      /// </summary>
      public void executeSubmit( int aP0_FunIdDesde ,
                                 int aP1_FunIdHasta ,
                                 short aP2_CobIdDesde ,
                                 short aP3_CobIdHasta ,
                                 GXBaseCollection<SdtSDTLiquidaciones_SDTLiquidacion> aP4_SDTLiquidaciones ,
                                 out bool aP5_Retorno ,
                                 out string aP6_mensaje )
      {
         verificarretencionsueldosrecelec objverificarretencionsueldosrecelec;
         objverificarretencionsueldosrecelec = new verificarretencionsueldosrecelec();
         objverificarretencionsueldosrecelec.AV16FunIdDesde = aP0_FunIdDesde;
         objverificarretencionsueldosrecelec.AV17FunIdHasta = aP1_FunIdHasta;
         objverificarretencionsueldosrecelec.AV8CobIdDesde = aP2_CobIdDesde;
         objverificarretencionsueldosrecelec.AV9CobIdHasta = aP3_CobIdHasta;
         objverificarretencionsueldosrecelec.AV24SDTLiquidaciones = aP4_SDTLiquidaciones;
         objverificarretencionsueldosrecelec.AV21Retorno = false ;
         objverificarretencionsueldosrecelec.AV19mensaje = "" ;
         // The new instance takes its initial configuration from this instance's context before
         // initialize builds its provider.
         objverificarretencionsueldosrecelec.context.SetSubmitInitialConfig(context);
         objverificarretencionsueldosrecelec.initialize();
         ThreadPool.QueueUserWorkItem( PropagateCulture(new WaitCallback(executePrivateCatch)), objverificarretencionsueldosrecelec);
         aP5_Retorno=this.AV21Retorno;
         aP6_mensaje=this.AV19mensaje;
      }

      /// <summary>
      /// Thread-pool entry point: logs any exception to the event log under "Design" and then
      /// rethrows it.
      /// </summary>
      void executePrivateCatch( object stateInfo )
      {
         try
         {
            ( (verificarretencionsueldosrecelec)stateInfo).executePrivate();
         }
         catch ( Exception e )
         {
            GXUtil.SaveToEventLog("Design", e);
            throw;
         }
      }

      void executePrivate( )
      {
         // The result starts as success and is set to false further down only when at least one
         // employee was collected.
         AV21Retorno = true ;
         // Returns the withholding settlement type id and description, the two concept ids used in
         // the two branches below, the flag that gates the whole scan, and possibly a message.
         // That message survives unless the employee list is non-empty.
         new obtenertipoliquidacionsueldoretenido(context ).execute( out  AV29TlIdRet, out  AV28TLDescRet, out  AV12ConIdRet, out  AV13ConIdTkRet, out  AV22RetTL, out  AV19mensaje) ;
         // The list holds ids of employees with a missing movement across all settlements of this
         // run.
         AV10col_FunId_Ret.Clear();
         // When the flag is false no rows are read, the list stays empty, and Retorno stays true.
         if ( AV22RetTL )
         {
            // The collection is 1-based, so the index runs from 1 to Count.
            AV32GXV1 = 1;
            while ( AV32GXV1 <= AV24SDTLiquidaciones.Count )
            {
               AV23SDTLiquidacion = AV24SDTLiquidaciones.Item(AV32GXV1);
               // Sets cursor 0's dynamic conditions from the collector and employee ranges and the
               // current settlement's correlative, before the cursor is executed with the same
               // values.
               pr_default.dynParam(0, new Object[]{ new Object[]{
                                                    AV8CobIdDesde ,
                                                    AV9CobIdHasta ,
                                                    AV16FunIdDesde ,
                                                    AV17FunIdHasta ,
                                                    A167HCobId ,
                                                    A36FunId ,
                                                    A168TLId ,
                                                    A913HConTipo ,
                                                    AV23SDTLiquidacion.gxTpr_Correlativoliquidacion ,
                                                    A164HCorLiq } ,
                                                    new int[]{
                                                    2, 2, 3, 3, 2, 3, 2, 3, 3
                                                    }
               });
               /* Using cursor P01582 */
               pr_default.execute(0, new Object[] {AV23SDTLiquidacion.gxTpr_Correlativoliquidacion, AV8CobIdDesde, AV9CobIdHasta, AV16FunIdDesde, AV17FunIdHasta});
               // Reads rows until the cursor reports status 101, the end-of-data value this loop
               // tests for.
               while ( (pr_default.getStatus(0) != 101) )
               {
                  // Copies the current row from the single-element buffers that the provider fills
                  // on each read.
                  A166HConId = P01582_A166HConId[0];
                  A164HCorLiq = P01582_A164HCorLiq[0];
                  A913HConTipo = P01582_A913HConTipo[0];
                  A168TLId = P01582_A168TLId[0];
                  A36FunId = P01582_A36FunId[0];
                  A167HCobId = P01582_A167HCobId[0];
                  A2218FunRetSue = P01582_A2218FunRetSue[0];
                  n2218FunRetSue = P01582_n2218FunRetSue[0];
                  A933HConPlanRe = P01582_A933HConPlanRe[0];
                  n933HConPlanRe = P01582_n933HConPlanRe[0];
                  A1378HClas = P01582_A1378HClas[0];
                  A163HPLFch = P01582_A163HPLFch[0];
                  A165HCorLin = P01582_A165HCorLin[0];
                  // S111 and the duplicate check below both read the employee id from this field.
                  AV15FunId = A36FunId;
                  // Only rows whose employee withholding flag is "S" are checked; every other row
                  // is skipped.
                  if ( StringUtil.StrCmp(A2218FunRetSue, "S") == 0 )
                  {
                     // Reset for each row so that an error from an earlier row does not carry
                     // over.
                     AV20HayError = false ;
                     // Plan "P" or "S" with HConTipo 0 or 1 requires a movement with the salary
                     // concept. For example, plan "S" with type 1 triggers the lookup, while type
                     // 2 does not.
                     if ( ( StringUtil.StrCmp(A933HConPlanRe, "P") == 0 || StringUtil.StrCmp(A933HConPlanRe, "S") == 0 ) && ( A913HConTipo < 2 ) )
                     {
                        AV11ConId = AV12ConIdRet;
                        /* Execute user subroutine: 'BUSCARUSUARIORETENCION' */
                        S111 ();
                        if ( returnInSub )
                        {
                           pr_default.close(0);
                           cleanup();
                           return;
                        }
                        if ( ! AV27TieneSueldoRet )
                        {
                           AV20HayError = true ;
                        }
                     }
                     // A row cannot have plan "R" and also "P" or "S", so at most one of the two
                     // lookups runs for each row.
                     if ( ! AV20HayError )
                     {
                        // Plan "R" with HConTipo below 2 requires a movement with the second
                        // concept id instead.
                        if ( ( StringUtil.StrCmp(A933HConPlanRe, "R") == 0 ) && ( A913HConTipo < 2 ) )
                        {
                           AV11ConId = AV13ConIdTkRet;
                           /* Execute user subroutine: 'BUSCARUSUARIORETENCION' */
                           S111 ();
                           if ( returnInSub )
                           {
                              pr_default.close(0);
                              cleanup();
                              return;
                           }
                           if ( ! AV27TieneSueldoRet )
                           {
                              AV20HayError = true ;
                           }
                        }
                     }
                     // A linear search keeps the list free of duplicates. For example, if employee
                     // 42 fails in settlements 10 and 11, it is listed once.
                     if ( AV20HayError )
                     {
                        AV14EstaFunIdRet = false ;
                        AV34GXV2 = 1;
                        while ( AV34GXV2 <= AV10col_FunId_Ret.Count )
                        {
                           AV18FunIdRet = (int)(AV10col_FunId_Ret.GetNumeric(AV34GXV2));
                           if ( AV18FunIdRet == AV15FunId )
                           {
                              AV14EstaFunIdRet = true ;
                              break;
                           }
                           AV34GXV2 = AV34GXV2+1;
                        }
                        if ( ! AV14EstaFunIdRet )
                        {
                           AV10col_FunId_Ret.Add(AV15FunId, 0);
                        }
                     }
                  }
                  // Moves to the next row; the loop ends when the status becomes 101.
                  pr_default.readNext(0);
               }
               // Closes cursor 0 after each settlement so it can be opened again with the next
               // correlative.
               pr_default.close(0);
               AV32GXV1 = AV32GXV1+1;
            }
         }
         // Any collected employee turns the run into a failure and replaces the message from the
         // earlier call.
         if ( AV10col_FunId_Ret.Count > 0 )
         {
            AV21Retorno = false ;
            AV25strFunIdRet = "";
            AV35GXV3 = 1;
            while ( AV35GXV3 <= AV10col_FunId_Ret.Count )
            {
               AV18FunIdRet = (int)(AV10col_FunId_Ret.GetNumeric(AV35GXV3));
               // Joins the ids with commas and no spaces. Each id is formatted to nine digits and
               // trimmed, so [42, 7] gives "42" and then "42,7".
               if ( String.IsNullOrEmpty(StringUtil.RTrim( AV25strFunIdRet)) )
               {
                  AV25strFunIdRet = StringUtil.Trim( StringUtil.Str( AV18FunIdRet, 9, 0));
               }
               else
               {
                  AV25strFunIdRet = AV25strFunIdRet + "," + StringUtil.Trim( StringUtil.Str( AV18FunIdRet, 9, 0));
               }
               AV35GXV3 = AV35GXV3+1;
            }
            // The "Liq. XX" format named in the message matches the text S111 searches for, so
            // movements entered that way are found on the next run.
            AV19mensaje = "Error. Existen funcionarios que tienen activa la retención de sueldos y hay faltante de movimientos de retención (sueldo o tickets), Funcionarios Nro. " + StringUtil.Trim( AV25strFunIdRet) + ". Desactive la retención de sueldo o ingrese manualmente los movimientos para cada uno. Si opta por esta última, deberá ingresar los movimientos para el tipo de liquidación " + AV29TlIdRet + "-" + StringUtil.Trim( AV28TLDescRet) + ", indicando en la descripción modificable el nro. de liquidación causante, con este formato: \"Liq. XX\" (por ej: Liq. 11).";
         }
         // Runs on every path that reaches the end, including the one where the withholding flag
         // was false.
         cleanup();
      }

      /// <summary>
      /// Builds the detail text for the current settlement and looks for a movement of the current
      /// employee with the withholding type, that text and AV11ConId, first with cursor 1 and then
      /// with cursor 2. Only existence matters: the first row found sets AV27TieneSueldoRet to true
      /// and ends the search. If neither cursor returns a row, the flag stays false and the caller
      /// marks the employee.
      /// </summary>
      protected void S111( )
      {
         /* 'BUSCARUSUARIORETENCION' Routine */
         returnInSub = false;
         // The correlative is formatted to six digits and trimmed, so correlative 11 gives "Liq.
         // 11".
         AV26StrMovLiq = "Liq. " + StringUtil.Trim( StringUtil.Str( AV23SDTLiquidacion.gxTpr_Correlativoliquidacion, 6, 0));
         // Cleared before each search so that a hit for a previous row or concept is not reused.
         AV27TieneSueldoRet = false ;
         /* Using cursor P01583 */
         pr_default.execute(1, new Object[] {AV15FunId, AV29TlIdRet, AV26StrMovLiq, AV11ConId});
         while ( (pr_default.getStatus(1) != 101) )
         {
            A1147MovDetalle = P01583_A1147MovDetalle[0];
            A196MovTipo = P01583_A196MovTipo[0];
            A93ConId = P01583_A93ConId[0];
            A191MovTLId = P01583_A191MovTLId[0];
            A192MovFunId = P01583_A192MovFunId[0];
            n192MovFunId = P01583_n192MovFunId[0];
            A190MovId = P01583_A190MovId[0];
            // The row values are copied but never used afterwards; finding one row is enough.
            AV27TieneSueldoRet = true ;
            /* Exit For each command. Update data (if necessary), close cursors & exit. */
            break;
         }
         // Cursor 1 is closed whether or not a row was found, so the next call can execute it
         // again.
         pr_default.close(1);
         // The second source is searched only when the first had no match, with the same four
         // parameters.
         if ( ! AV27TieneSueldoRet )
         {
            /* Using cursor P01584 */
            pr_default.execute(2, new Object[] {AV15FunId, AV29TlIdRet, AV26StrMovLiq, AV11ConId});
            while ( (pr_default.getStatus(2) != 101) )
            {
               A925HMovDetall = P01584_A925HMovDetall[0];
               A166HConId = P01584_A166HConId[0];
               A957HPendiente = P01584_A957HPendiente[0];
               A168TLId = P01584_A168TLId[0];
               A36FunId = P01584_A36FunId[0];
               A163HPLFch = P01584_A163HPLFch[0];
               A164HCorLiq = P01584_A164HCorLiq[0];
               A165HCorLin = P01584_A165HCorLin[0];
               AV27TieneSueldoRet = true ;
               /* Exit For each command. Update data (if necessary), close cursors & exit. */
               break;
            }
            pr_default.close(2);
         }
      }

      /// <summary>
      /// Closes open cursors, closes connections only when this instance created its own context,
      /// and then exits.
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
      /// Must run before executePrivate. It resets the working values and allocates the one-slot
      /// buffers that the provider fills on each read.
      /// </summary>
      public override void initialize( )
      {
         AV19mensaje = "";
         AV29TlIdRet = "";
         AV28TLDescRet = "";
         AV10col_FunId_Ret = new GxSimpleCollection<int>();
         AV23SDTLiquidacion = new SdtSDTLiquidaciones_SDTLiquidacion(context);
         scmdbuf = "";
         A168TLId = "";
         P01582_A166HConId = new short[1] ;
         P01582_A164HCorLiq = new int[1] ;
         P01582_A913HConTipo = new short[1] ;
         P01582_A168TLId = new string[] {""} ;
         P01582_A36FunId = new int[1] ;
         P01582_A167HCobId = new short[1] ;
         P01582_A2218FunRetSue = new string[] {""} ;
         P01582_n2218FunRetSue = new bool[] {false} ;
         P01582_A933HConPlanRe = new string[] {""} ;
         P01582_n933HConPlanRe = new bool[] {false} ;
         P01582_A1378HClas = new string[] {""} ;
         P01582_A163HPLFch = new DateTime[] {DateTime.MinValue} ;
         P01582_A165HCorLin = new short[1] ;
         A2218FunRetSue = "";
         A933HConPlanRe = "";
         A1378HClas = "";
         A163HPLFch = DateTime.MinValue;
         AV25strFunIdRet = "";
         AV26StrMovLiq = "";
         P01583_A1147MovDetalle = new string[] {""} ;
         P01583_A196MovTipo = new string[] {""} ;
         P01583_A93ConId = new short[1] ;
         P01583_A191MovTLId = new string[] {""} ;
         P01583_A192MovFunId = new int[1] ;
         P01583_n192MovFunId = new bool[] {false} ;
         P01583_A190MovId = new int[1] ;
         A1147MovDetalle = "";
         A196MovTipo = "";
         A191MovTLId = "";
         P01584_A925HMovDetall = new string[] {""} ;
         P01584_A166HConId = new short[1] ;
         P01584_A957HPendiente = new string[] {""} ;
         P01584_A168TLId = new string[] {""} ;
         P01584_A36FunId = new int[1] ;
         P01584_A163HPLFch = new DateTime[] {DateTime.MinValue} ;
         P01584_A164HCorLiq = new int[1] ;
         P01584_A165HCorLin = new short[1] ;
         A925HMovDetall = "";
         A957HPendiente = "";
         // The three buffer groups are bound by position to cursors 0, 1 and 2. Their order must
         // match the indexes passed to execute, readNext and close, and the row copies in
         // executePrivate and S111.
         pr_default = new DataStoreProvider(context, new verificarretencionsueldosrecelec__default(),
            new Object[][] {
                new Object[] {
               P01582_A166HConId, P01582_A164HCorLiq, P01582_A913HConTipo, P01582_A168TLId, P01582_A36FunId, P01582_A167HCobId, P01582_A2218FunRetSue, P01582_n2218FunRetSue, P01582_A933HConPlanRe, P01582_n933HConPlanRe,
               P01582_A1378HClas, P01582_A163HPLFch, P01582_A165HCorLin
               }
               , new Object[] {
               P01583_A1147MovDetalle, P01583_A196MovTipo, P01583_A93ConId, P01583_A191MovTLId, P01583_A192MovFunId, P01583_n192MovFunId, P01583_A190MovId
               }
               , new Object[] {
               P01584_A925HMovDetall, P01584_A166HConId, P01584_A957HPendiente, P01584_A168TLId, P01584_A36FunId, P01584_A163HPLFch, P01584_A164HCorLiq, P01584_A165HCorLin
               }
            }
         );
         /* GeneXus formulas. */
         context.Gx_err = 0;
      }

      private short AV8CobIdDesde ;
      private short AV9CobIdHasta ;
      private short AV12ConIdRet ;
      private short AV13ConIdTkRet ;
      private short A167HCobId ;
      private short A913HConTipo ;
      private short A166HConId ;
      private short A165HCorLin ;
      private short AV11ConId ;
      private short A93ConId ;
      private int AV16FunIdDesde ;
      private int AV17FunIdHasta ;
      private int AV32GXV1 ;
      private int AV23SDTLiquidacion_gxTpr_Correlativoliquidacion ;
      private int A36FunId ;
      private int A164HCorLiq ;
      private int AV15FunId ;
      private int AV34GXV2 ;
      private int AV18FunIdRet ;
      private int AV35GXV3 ;
      private int A192MovFunId ;
      private int A190MovId ;
      private string AV19mensaje ;
      private string AV29TlIdRet ;
      private string AV28TLDescRet ;
      private string scmdbuf ;
      private string A168TLId ;
      private string A2218FunRetSue ;
      private string A933HConPlanRe ;
      private string A1378HClas ;
      private string AV25strFunIdRet ;
      private string AV26StrMovLiq ;
      private string A1147MovDetalle ;
      private string A196MovTipo ;
      private string A191MovTLId ;
      private string A925HMovDetall ;
      private string A957HPendiente ;
      private DateTime A163HPLFch ;
      /// <summary>
      /// Final result returned as aP5_Retorno. It is true unless some employee was collected.
      /// </summary>
      private bool AV21Retorno ;
      /// <summary>
      /// Gate from the withholding type lookup; when false, no settlement is examined.
      /// </summary>
      private bool AV22RetTL ;
      private bool n2218FunRetSue ;
      private bool n933HConPlanRe ;
      /// <summary>
      /// Set for the current row when a required movement was not found.
      /// </summary>
      private bool AV20HayError ;
      private bool returnInSub ;
      /// <summary>
      /// Output of S111, read by the caller right after each call.
      /// </summary>
      private bool AV27TieneSueldoRet ;
      private bool AV14EstaFunIdRet ;
      private bool n192MovFunId ;
      /// <summary>
      /// Distinct ids of employees with a missing movement, in the order they were first found.
      /// </summary>
      private GxSimpleCollection<int> AV10col_FunId_Ret ;
      private IGxDataStore dsTELLAVIO_SIPS ;
      private IGxDataStore dsTELLAVIO_MASTER ;
      private IGxDataStore dsMaster ;
      private IGxDataStore dsDefault ;
      private IDataStoreProvider pr_default ;
      private short[] P01582_A166HConId ;
      private int[] P01582_A164HCorLiq ;
      private short[] P01582_A913HConTipo ;
      private string[] P01582_A168TLId ;
      private int[] P01582_A36FunId ;
      private short[] P01582_A167HCobId ;
      private string[] P01582_A2218FunRetSue ;
      private bool[] P01582_n2218FunRetSue ;
      private string[] P01582_A933HConPlanRe ;
      private bool[] P01582_n933HConPlanRe ;
      private string[] P01582_A1378HClas ;
      private DateTime[] P01582_A163HPLFch ;
      private short[] P01582_A165HCorLin ;
      private string[] P01583_A1147MovDetalle ;
      private string[] P01583_A196MovTipo ;
      private short[] P01583_A93ConId ;
      private string[] P01583_A191MovTLId ;
      private int[] P01583_A192MovFunId ;
      private bool[] P01583_n192MovFunId ;
      private int[] P01583_A190MovId ;
      private string[] P01584_A925HMovDetall ;
      private short[] P01584_A166HConId ;
      private string[] P01584_A957HPendiente ;
      private string[] P01584_A168TLId ;
      private int[] P01584_A36FunId ;
      private DateTime[] P01584_A163HPLFch ;
      private int[] P01584_A164HCorLiq ;
      private short[] P01584_A165HCorLin ;
      private bool aP5_Retorno ;
      private string aP6_mensaje ;
      /// <summary>
      /// Caller's settlements. Only their correlative is used, both to filter cursor 0 and to build
      /// the "Liq. " text.
      /// </summary>
      private GXBaseCollection<SdtSDTLiquidaciones_SDTLiquidacion> AV24SDTLiquidaciones ;
      private SdtSDTLiquidaciones_SDTLiquidacion AV23SDTLiquidacion ;
   }

}
