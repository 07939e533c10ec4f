/*
 * Reads three rows of parameter table SUELDORET at index 1 through pparamlee: TLID as text, then
 * CONID and CONIDTK as numbers, reusing the same ref variables for each call. When TLID is set,
 * cursor P015C2 of the helper class looks it up in TipoLiq to take its description. With TLID
 * empty no lookup runs, and RetTL stays false with an empty message; a set TLID absent from
 * TipoLiq gives the error message. The helper class defines the query and copies a row's columns
 * into the one-element arrays that initialize hands to the provider.
 */
using System;
using GeneXus.Application;
using GeneXus.Data;
using GeneXus.Data.NTier;
using GeneXus.Procedure;
using GeneXus.Utils;
namespace GeneXus.Programs {
	/// <summary>
	/// Returns the settlement type of retained salaries (parameter SUELDORET/TLID) with its
	/// description, and the salary and meal-ticket concept ids (SUELDORET/CONID, CONIDTK). RetTL is
	/// true only when the type is set and exists in TipoLiq.
	/// </summary>
	public class obtenertipoliquidacionsueldoretenido : GXProcedure
	{
		private short AV10ParIndice ;
		private short AV16ConIdRet ;
		private short AV17ConIdTkRet ;
		private decimal AV12ValorNum ;
		private string AV8ParTabla ;
		private string AV9ParParamet ;
		private string AV11ValorCar ;
		private string AV14TlIdRet ;
		private string AV15TLDescRet ;
		private string AV19mensaje ;
		private string A168TLId ;
		private string A169TLDesc ;
		private DateTime AV13ValorFec ;
		private bool AV18RetTL ;
		private IGxDataStore dsTELLAVIO_SIPS ;
		private IGxDataStore dsTELLAVIO_MASTER ;
		private IGxDataStore dsMaster ;
		private IGxDataStore dsDefault ;
		private IDataStoreProvider pr_default ;
		private string[] P015C2_A168TLId ;
		private string[] P015C2_A169TLDesc ;

		public obtenertipoliquidacionsueldoretenido( IGxContext context )
		{
			this.context = context;
			IsMain = false;
			dsTELLAVIO_SIPS = context.GetDataStore("TELLAVIO_SIPS");
			dsTELLAVIO_MASTER = context.GetDataStore("TELLAVIO_MASTER");
			dsMaster = context.GetDataStore("Master");
			dsDefault = context.GetDataStore("Default");
		}

		public void execute( out string aP0_TlIdRet ,
							 out string aP1_TLDescRet ,
							 out short aP2_ConIdRet ,
							 out short aP3_ConIdTkRet ,
							 out bool aP4_RetTL ,
							 out string aP5_mensaje )
		{
			initialize();
			executePrivate();
			aP0_TlIdRet=this.AV14TlIdRet;
			aP1_TLDescRet=this.AV15TLDescRet;
			aP2_ConIdRet=this.AV16ConIdRet;
			aP3_ConIdTkRet=this.AV17ConIdTkRet;
			aP4_RetTL=this.AV18RetTL;
			aP5_mensaje=this.AV19mensaje;
		}

		private void executePrivate( )
		{
			AV8ParTabla = "SUELDORET";
			AV9ParParamet = "TLID";
			AV10ParIndice = 1;
			new pparamlee(context ).execute( ref  AV8ParTabla, ref  AV9ParParamet, ref  AV10ParIndice, ref  AV11ValorCar, ref  AV12ValorNum, ref  AV13ValorFec) ;
			AV14TlIdRet = StringUtil.Trim( AV11ValorCar);
			AV9ParParamet = "CONID";
			// Reset before each numeric read because pparamlee leaves the value as it was when no
			// row matches; without it a missing CONID would take the number from the TLID row.
			AV12ValorNum = 0;
			new pparamlee(context ).execute( ref  AV8ParTabla, ref  AV9ParParamet, ref  AV10ParIndice, ref  AV11ValorCar, ref  AV12ValorNum, ref  AV13ValorFec) ;
			// The explicit decimal-to-short cast drops the fraction (5.9 gives 5) and throws
			// OverflowException outside the short range.
			AV16ConIdRet = (short)(AV12ValorNum);
			AV9ParParamet = "CONIDTK";
			AV12ValorNum = 0;
			new pparamlee(context ).execute( ref  AV8ParTabla, ref  AV9ParParamet, ref  AV10ParIndice, ref  AV11ValorCar, ref  AV12ValorNum, ref  AV13ValorFec) ;
			AV17ConIdTkRet = (short)(AV12ValorNum);
			if ( ! String.IsNullOrEmpty(AV14TlIdRet) )
			{
				/* Using cursor P015C2 */
				pr_default.execute(0, new Object[] {AV14TlIdRet});
				// Status 101 marks the end of the rows, so with no matching TLId the body never
				// runs; the break keeps at most the first row.
				while ( (pr_default.getStatus(0) != 101) )
				{
					A168TLId = P015C2_A168TLId[0];
					A169TLDesc = P015C2_A169TLDesc[0];
					AV15TLDescRet = A169TLDesc;
					AV18RetTL = true ;
					/* Exiting from a For First loop. */
					break;
				}
				pr_default.close(0);
				if ( ! AV18RetTL )
				{
					AV19mensaje = "Error. El tipo de liquidación de sueldos retenidos " + AV14TlIdRet + " (parámetro SUELDORET, TLID) no existe.";
				}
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
			AV8ParTabla = "";
			AV9ParParamet = "";
			AV11ValorCar = "";
			AV13ValorFec = DateTime.MinValue;
			AV14TlIdRet = "";
			AV15TLDescRet = "";
			AV19mensaje = "";
			A168TLId = "";
			A169TLDesc = "";
			P015C2_A168TLId = new string[] {""} ;
			P015C2_A169TLDesc = new string[] {""} ;
			// The provider fills these arrays from cursor 0's row, one value at index 0 of each,
			// in the order getResults writes them.
			pr_default = new DataStoreProvider(context, new obtenertipoliquidacionsueldoretenido__default(),
				new Object[][] {
					new Object[] {
					P015C2_A168TLId, P015C2_A169TLDesc
					}
				}
			);
			context.Gx_err = 0 ;
		}

	}

	public class obtenertipoliquidacionsueldoretenido__default : DataStoreHelperBase, IDataStoreHelper
	{
		private static CursorDef[] def;
		public ICursor[] getCursors( )
		{
			cursorDefinitions();
			return new Cursor[] {
				  new ForEachCursor(def[0])
			  };
		}

		private void cursorDefinitions( )
		{
			// def is static: built on the first getCursors and shared by every instance after
			// that.
			if ( def == null )
			{
				 def = new CursorDef[] {
					new CursorDef("P015C2", "SELECT [TLId], [TLDesc] FROM [TipoLiq] WITH (NOLOCK) WHERE [TLId] = @TLId ORDER BY [TLId] ",false, GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK, false, this, new Object[] {
					new ParDef("@TLId", GXType.NVarChar, 20, 0) },1, GxCacheFrequency.OFF ,false,true )
			};
			}
		}

		public void getResults( int cursor ,
								IFieldGetter rslt ,
								Object[] buf )
		{
			switch ( cursor )
			{
				// Column 1 goes to buf[0] and column 2 to buf[1], read as up to 20 and 40
				// characters.
				case 0 :
					((string[]) buf[0])[0] = rslt.getString(1, 20);
					((string[]) buf[1])[0] = rslt.getString(2, 40);
					return;
			}
		}

	}

}
