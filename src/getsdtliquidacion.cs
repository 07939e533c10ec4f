/*
 * Loads a collection of SDTLiquidacion items from the session, where it is held as XML under the
 * key SDTLiquidaciones, and returns it. execute creates an empty collection, and then initialize
 * replaces it and fetches the session. executePrivate fills the collection with FromXml, and
 * cleanup ends the run. executeSubmit runs the same steps on a new instance on a thread pool
 * thread, and the caller does not wait for it.
 */
using GeneXus.Application;
using GeneXus.Http;
using GeneXus.Procedure;
using GeneXus.Utils;
using System;
using System.Threading;
namespace GeneXus.Programs {
public class getsdtliquidacion : GXProcedure
{
   public getsdtliquidacion( )
   {
      // Standalone use: the procedure makes its own context, so IsMain makes cleanup close its
      // connections.
      context = new GxContext( );
      GeneXus.Data.NTier.DataStoreUtil.LoadDataStores(context);
      IsMain = true;
      context.SetDefaultTheme("Gente");
   }

   public getsdtliquidacion( IGxContext context )
   {
      // The caller's context is shared, so the session read later is the caller's session.
      this.context = context;
      IsMain = false;
   }

   public void execute( out GXBaseCollection<SdtSDTLiquidaciones_SDTLiquidacion> aP0_SDTLiquidaciones )
   {
      // initialize replaces this collection right away, so the items are loaded into the one built
      // there.
      this.AV8SDTLiquidaciones = new GXBaseCollection<SdtSDTLiquidaciones_SDTLiquidacion>( context, "SDTLiquidacion", "Gentexxxxgx16") ;
      initialize();
      executePrivate();
      // The out parameter receives the collection that executePrivate filled.
      aP0_SDTLiquidaciones=this.AV8SDTLiquidaciones;
   }

   public GXBaseCollection<SdtSDTLiquidaciones_SDTLiquidacion> executeUdp( )
   {
      execute(out aP0_SDTLiquidaciones);
      return AV8SDTLiquidaciones ;
   }

   public void executeSubmit( out GXBaseCollection<SdtSDTLiquidaciones_SDTLiquidacion> aP0_SDTLiquidaciones )
   {
      getsdtliquidacion objgetsdtliquidacion;
      objgetsdtliquidacion = new getsdtliquidacion();
      objgetsdtliquidacion.AV8SDTLiquidaciones = new GXBaseCollection<SdtSDTLiquidaciones_SDTLiquidacion>( context, "SDTLiquidacion", "Gentexxxxgx16") ;
      objgetsdtliquidacion.context.SetSubmitInitialConfig(context);
      objgetsdtliquidacion.initialize();
      ThreadPool.QueueUserWorkItem(GXProcedure.PropagateCulture(new System.Threading.WaitCallback( executePrivateCatch )), objgetsdtliquidacion);
      aP0_SDTLiquidaciones=this.AV8SDTLiquidaciones;
   }

   private void executePrivateCatch( object stateInfo )
   {
      try
      {
         ((getsdtliquidacion)stateInfo).executePrivate();
      }
      catch ( Exception e )
      {
         // The error is logged before it is rethrown, because the background run has no caller to
         // report to.
         GXUtil.SaveToEventLog("Design", e);
         throw;
      }
   }

   void executePrivate( )
   {
      // The collection starts empty from initialize, so its items come only from the session text.
      // The root name SDTLiquidaciones is passed so FromXml reads the stored document under that
      // element.
      AV8SDTLiquidaciones.FromXml(AV9Session.Get("SDTLiquidaciones"), null, "SDTLiquidaciones", "");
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
      AV8SDTLiquidaciones = new GXBaseCollection<SdtSDTLiquidaciones_SDTLiquidacion>( context, "SDTLiquidacion", "Gentexxxxgx16");
      // executePrivate reads from this session, so initialize has to run before it, and execute
      // calls them in that order.
      AV9Session = context.GetSession();
      context.Gx_err = 0;
   }

   private IGxSession AV9Session ;
   private GXBaseCollection<SdtSDTLiquidaciones_SDTLiquidacion> aP0_SDTLiquidaciones ;
   private GXBaseCollection<SdtSDTLiquidaciones_SDTLiquidacion> AV8SDTLiquidaciones ;
}

}
