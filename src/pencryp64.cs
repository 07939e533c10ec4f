/*
 * Encrypts a text with the platform's Encrypt64 routine under a key fixed in code, and returns the
 * result. execute stores the input, clears the output, runs executePrivate and passes the output
 * back. executeUdp returns the output directly. executeSubmit queues the work on a new instance
 * and returns before that work runs.
 */
using System;
using GeneXus.Data;
using GeneXus.Data.ADO;
namespace GeneXus.Programs {
public class pencryp64 : GeneXus.Procedure.GXProcedure
{
   public pencryp64( )
   {
      // Standalone use: the procedure creates its own context, and IsMain makes cleanup close the
      // connections.
      context = new GeneXus.Application.GxContext( );
      GeneXus.Data.NTier.DataStoreUtil.LoadDataStores(context);
      IsMain = true;
      context.SetDefaultTheme("Gente");
   }

   public pencryp64( GeneXus.Application.IGxContext context )
   {
      this.context = context;
      IsMain = false;
   }

   public void execute( string aP0_Texto ,
                        out string aP1_textoEnc )
   {
      this.AV8Texto = aP0_Texto;
      // The output is set to empty first, so it has a value before executePrivate assigns the
      // encrypted text.
      this.AV9textoEnc = "" ;
      initialize();
      executePrivate();
      aP1_textoEnc=this.AV9textoEnc;
   }

   public string executeUdp( string aP0_Texto )
   {
      execute(aP0_Texto, out aP1_textoEnc);
      return AV9textoEnc ;
   }

   public void executeSubmit( string aP0_Texto ,
                              out string aP1_textoEnc )
   {
      pencryp64 objpencryp64;
      objpencryp64 = new pencryp64();
      objpencryp64.AV8Texto = aP0_Texto;
      objpencryp64.AV9textoEnc = "" ;
      objpencryp64.context.SetSubmitInitialConfig(context);
      objpencryp64.initialize();
      // The text is copied to the new instance before queuing, so the background run does not
      // touch this object's fields.
      System.Threading.ThreadPool.QueueUserWorkItem(GeneXus.Procedure.GXProcedure.PropagateCulture(new System.Threading.WaitCallback( executePrivateCatch )), objpencryp64);
      aP1_textoEnc=this.AV9textoEnc;
   }

   private void executePrivateCatch( Object stateInfo )
   {
      try
      {
         ((pencryp64)stateInfo).executePrivate();
      }
      catch ( Exception e )
      {
         // The error is logged and then rethrown, since nobody awaits the pooled thread.
         GeneXus.Utils.GXUtil.SaveToEventLog("Design", e);
         throw;
      }
   }

   void executePrivate( )
   {
      // The key is fixed, so equal input text gives results under the same key. Changing the key
      // would stop earlier results from decrypting with the new one.
      AV9textoEnc = Encrypt64( AV8Texto, "<ENCRYPTION_KEY>") ;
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
      AV9textoEnc = "";
      context.Gx_err = 0;
   }

   private string AV8Texto ;
   private string AV9textoEnc ;
   private string aP1_textoEnc ;
}

}
