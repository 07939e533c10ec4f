/*
 * Writes a global structure into the web session as XML under the key "global". execute keeps the
 * structure, fetches the session in initialize, writes the XML in executePrivate and returns the
 * same reference through the ref parameter. executeSubmit does the write on a new instance on a
 * thread pool thread.
 */
using GeneXus.Application;
using GeneXus.Http;
using GeneXus.Procedure;
using GeneXus.Utils;
using System;
using System.Threading;
namespace GeneXus.Programs {
public class setglobal : GXProcedure
{
   public setglobal( )
   {
      // Standalone use: the procedure builds its own context, and IsMain lets cleanup close the
      // connections.
      context = new GxContext( );
      GeneXus.Data.NTier.DataStoreUtil.LoadDataStores(context);
      IsMain = true;
      context.SetDefaultTheme("Gente");
   }

   public setglobal( IGxContext context )
   {
      // The caller's context is shared, so the write goes into the caller's session.
      this.context = context;
      IsMain = false;
   }

   public void execute( ref SdtsdtGlobal aP0_SdtGlobal )
   {
      this.AV8SdtGlobal = aP0_SdtGlobal;
      initialize();
      executePrivate();
      aP0_SdtGlobal=this.AV8SdtGlobal;
   }

   public SdtsdtGlobal executeUdp( )
   {
      execute(ref aP0_SdtGlobal);
      return AV8SdtGlobal ;
   }

   public void executeSubmit( ref SdtsdtGlobal aP0_SdtGlobal )
   {
      setglobal objsetglobal;
      objsetglobal = new setglobal();
      objsetglobal.AV8SdtGlobal = aP0_SdtGlobal;
      objsetglobal.context.SetSubmitInitialConfig(context);
      objsetglobal.initialize();
      ThreadPool.QueueUserWorkItem(GXProcedure.PropagateCulture(new System.Threading.WaitCallback( executePrivateCatch )), objsetglobal);
      aP0_SdtGlobal=this.AV8SdtGlobal;
   }

   private void executePrivateCatch( object stateInfo )
   {
      try
      {
         ((setglobal)stateInfo).executePrivate();
      }
      catch ( Exception e )
      {
         // The error is logged before it is rethrown, because the queued run has no waiting
         // caller.
         GXUtil.SaveToEventLog("Design", e);
         throw;
      }
   }

   void executePrivate( )
   {
      // The whole structure is serialized on each call, and the result replaces whatever the
      // "global" key held before.
      AV9WebSession.Set("global", AV8SdtGlobal.ToXml(false, true, "", ""));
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
      // The session must be set here before executePrivate writes to it.
      AV9WebSession = context.GetSession();
      context.Gx_err = 0;
   }

   private IGxSession AV9WebSession ;
   private SdtsdtGlobal aP0_SdtGlobal ;
   private SdtsdtGlobal AV8SdtGlobal ;
}

}
