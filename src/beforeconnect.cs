/*
 * Fills in a data store's connection settings before it is opened. The server, user and password
 * come from leeservidor. The database name is picked from the store's Id, and the DEFAULT store
 * takes it from the structure that getglobal returns. execute puts the store in a field, resets
 * state through initialize, runs executePrivate and hands the field back through the ref
 * parameter. executeSubmit runs the same steps on a new instance on a thread pool thread. A blank
 * database name is reported through the message list, not as an exception.
 */
using GeneXus.Application;
using GeneXus.Http;
using GeneXus.Procedure;
using GeneXus.Utils;
using System;
using System.Threading;
namespace GeneXus.Programs {
public class beforeconnect : GXProcedure
{
   public beforeconnect( )
   {
      // Standalone use: the procedure builds its own context and loads the data stores, and IsMain
      // makes cleanup close the connections afterwards.
      context = new GxContext( );
      GeneXus.Data.NTier.DataStoreUtil.LoadDataStores(context);
      IsMain = true;
      context.SetDefaultTheme("Gente");
   }

   public beforeconnect( IGxContext context )
   {
      // Called from another procedure: it shares the caller's context, so cleanup leaves those
      // connections open.
      this.context = context;
      IsMain = false;
   }

   public void execute( ref GeneXus.Data.ADO.GxDataStore aP0_DBConnection )
   {
      this.AV11DBConnection = aP0_DBConnection;
      initialize();
      executePrivate();
      aP0_DBConnection=this.AV11DBConnection;
   }

   public GeneXus.Data.ADO.GxDataStore executeUdp( )
   {
      execute(ref aP0_DBConnection);
      return AV11DBConnection ;
   }

   public void executeSubmit( ref GeneXus.Data.ADO.GxDataStore aP0_DBConnection )
   {
      beforeconnect objbeforeconnect;
      objbeforeconnect = new beforeconnect();
      objbeforeconnect.AV11DBConnection = aP0_DBConnection;
      objbeforeconnect.context.SetSubmitInitialConfig(context);
      objbeforeconnect.initialize();
      // The caller does not wait for the queued run to finish.
      ThreadPool.QueueUserWorkItem(GXProcedure.PropagateCulture(new System.Threading.WaitCallback( executePrivateCatch )), objbeforeconnect);
      aP0_DBConnection=this.AV11DBConnection;
   }

   private void executePrivateCatch( object stateInfo )
   {
      try
      {
         ((beforeconnect)stateInfo).executePrivate();
      }
      catch ( Exception e )
      {
         // The exception is logged before it is rethrown, because no caller is waiting on this
         // thread.
         GXUtil.SaveToEventLog("Design", e);
         throw;
      }
   }

   void executePrivate( )
   {
      new leeservidor(context ).execute( out  AV19servidor, out  AV17usuarioBD, out  AV18contraseniaBD, out  AV13retN) ;
      new getglobal(context ).execute( out  AV15SdtGlobal) ;
      // Id is upper-cased before the compare, so "master" and "Master" both match. An Id that
      // matches none of the four leaves AV9base as the empty string set in initialize.
      if ( StringUtil.StrCmp(StringUtil.Upper( AV11DBConnection.Id), "DEFAULT") == 0 )
      {
         AV9base = AV15SdtGlobal.gxTpr_Base;
      }
      else if ( StringUtil.StrCmp(StringUtil.Upper( AV11DBConnection.Id), "MASTER") == 0 )
      {
         AV9base = "master";
      }
      else if ( StringUtil.StrCmp(StringUtil.Upper( AV11DBConnection.Id), "SAICO_MASTER") == 0 )
      {
         AV9base = "SAICO_MASTER";
      }
      else if ( StringUtil.StrCmp(StringUtil.Upper( AV11DBConnection.Id), "SAICO_SIPS") == 0 )
      {
         AV9base = "SAICO_SIPS";
      }
      // The credentials are applied whatever the Id, matched or not.
      AV11DBConnection.Connection.UserId = AV17usuarioBD;
      AV11DBConnection.Connection.UserPassword = AV18contraseniaBD;
      // For example, base SAICO_SIPS and server srv1 give "Database=SAICO_SIPS;Server=srv1;".
      AV11DBConnection.Connection.Data = "Database=" + AV9base + ";Server=" + AV19servidor + ";";
      AV11DBConnection.Connection.ShowPrompt = 2;
      // Because of RTrim, a name made only of spaces also counts as blank. The check runs after
      // Data is written, so the store has already received the empty Database entry.
      if ( String.IsNullOrEmpty(StringUtil.RTrim( AV9base)) )
      {
         GX_msglist.addItem("Error en rutina BeforeConnect, base en blanco para datastore: " + AV11DBConnection.Id);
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

   public override void initialize( )
   {
      AV19servidor = "";
      AV17usuarioBD = "";
      AV18contraseniaBD = "";
      AV15SdtGlobal = new SdtsdtGlobal(context);
      AV9base = "";
      context.Gx_err = 0;
   }

   private short AV13retN ;
   private string AV19servidor ;
   private string AV17usuarioBD ;
   private string AV18contraseniaBD ;
   private string AV9base ;
   private GeneXus.Data.ADO.GxDataStore aP0_DBConnection ;
   private GeneXus.Data.ADO.GxDataStore AV11DBConnection ;
   private SdtsdtGlobal AV15SdtGlobal ;
}

}
