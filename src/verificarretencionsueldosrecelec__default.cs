/*
 * Supplies verificarretencionsueldosrecelec with three cursors: cursor 0 reads settlement lines of
 * HisLiq joined with each line's employee, its text built per call from the filter values, while
 * cursors 1 and 2 look up one entry for an employee, type, detail and concept in Movimientos and
 * in HisLiq. getDynamicStatement passes the relevant constraint values to conditional_P01582,
 * whose SQL and skip flags pair with the five parameters of prmP01582. getResults copies each
 * cursor's row into the caller's buffers.
 */
using System;
using GeneXus.Application;
using GeneXus.Data;
using GeneXus.Data.NTier;
namespace GeneXus.Programs {
	/// <summary>
	/// Query definitions and result mapping for verificarretencionsueldosrecelec: the settlement
	/// lines with the employee's withholding flag (dynamic filters), and the withholding entries
	/// looked up in Movimientos and in HisLiq.
	/// </summary>
	public class verificarretencionsueldosrecelec__default : DataStoreHelperBase, IDataStoreHelper
	{
		/// <summary>
		/// Adds each filter only when its value is not 0 and marks the others (in the order of the
		/// execute parameters) as left out.
		/// </summary>
		protected Object[] conditional_P01582( IGxContext context ,
                                             short AV8CobIdDesde ,
                                             short AV9CobIdHasta ,
                                             int AV16FunIdDesde ,
                                             int AV17FunIdHasta ,
                                             int AV23SDTLiquidacion__Correlativoliquidacion )
		{
			string sWhereString = "";
			string scmdbuf ;
			// One flag a parameter, in the order of prmP01582: the settlement, CobIdDesde,
			// CobIdHasta, FunIdDesde, FunIdHasta; a 1 marks a parameter whose condition was left
			// out of the text.
			short[] GXv_int1 = new short[5];
			scmdbuf = "SELECT T1.[HConId], T1.[HCorLiq], T1.[HConTipo], T1.[TLId], T1.[FunId], T1.[HCobId], T2.[FunRetSue], T1.[HConPlanRe], T1.[HClas], T1.[HPLFch], T1.[HCorLin] FROM [HisLiq] T1 WITH (NOLOCK) INNER JOIN [Funcionarios] T2 WITH (NOLOCK) ON T2.[FunId] = T1.[FunId]";
			// A value of 0 means no filter, so 0 as settlement reads the lines of every
			// settlement.
			if ( AV23SDTLiquidacion__Correlativoliquidacion != 0 )
			{
				sWhereString += " and (T1.[HCorLiq] = @AV23SDTLiquidacion__Correlativoliquidacion)";
			}
			else
			{
				GXv_int1[0] = 1;
			}
			if ( AV8CobIdDesde != 0 )
			{
				sWhereString += " and (T1.[HCobId] >= @AV8CobIdDesde)";
			}
			else
			{
				GXv_int1[1] = 1;
			}
			if ( AV9CobIdHasta != 0 )
			{
				sWhereString += " and (T1.[HCobId] <= @AV9CobIdHasta)";
			}
			else
			{
				GXv_int1[2] = 1;
			}
			if ( AV16FunIdDesde != 0 )
			{
				sWhereString += " and (T1.[FunId] >= @AV16FunIdDesde)";
			}
			else
			{
				GXv_int1[3] = 1;
			}
			if ( AV17FunIdHasta != 0 )
			{
				sWhereString += " and (T1.[FunId] <= @AV17FunIdHasta)";
			}
			else
			{
				GXv_int1[4] = 1;
			}
			if ( sWhereString != "" )
			{
				// Every clause starts with " and", so Substring(4) drops the first one. Example:
				// settlement 11 and all bounds 0 give " WHERE (T1.[HCorLiq] =
				// @AV23SDTLiquidacion__Correlativoliquidacion)" with flags 0,1,1,1,1; all five 0
				// give no WHERE, and every line is read.
				scmdbuf += " WHERE" + sWhereString.Substring(4);
			}
			scmdbuf += " ORDER BY T1.[HCorLiq], T1.[FunId], T1.[HCorLin]";
			return new Object[] {scmdbuf, GXv_int1} ;
		}

		public override Object[] getDynamicStatement( int cursor ,
                                                      IGxContext context ,
                                                      Object[] dynConstraints )
		{
			switch ( cursor )
			{
				case 0 :
					// Only constraint slots 0 to 3 and 8 feed the filters; the casts unbox, so
					// each slot must hold exactly a short or an int as written here or the cast
					// throws InvalidCastException.
					return conditional_P01582(context, (short)dynConstraints[0] , (short)dynConstraints[1] , (int)dynConstraints[2] , (int)dynConstraints[3] , (int)dynConstraints[8] );
			}
			// Cursors 1 and 2 have fixed text and are handed to the base class.
			return base.getDynamicStatement(cursor, context, dynConstraints);
		}

		public ICursor[] getCursors( )
		{
			cursorDefinitions();
			return new Cursor[] {
				  new ForEachCursor(def[0])
				,new ForEachCursor(def[1])
				,new ForEachCursor(def[2])
			  };
		}

		private static CursorDef[] def;
		private void cursorDefinitions( )
		{
			if ( def == null )
			{
				Object[] prmP01582;
				prmP01582 = new Object[] {
				new ParDef("@AV23SDTLiquidacion__Correlativoliquidacion",GXType.Int32,6,0) ,
				new ParDef("@AV8CobIdDesde",GXType.Int16,4,0) ,
				new ParDef("@AV9CobIdHasta",GXType.Int16,4,0) ,
				new ParDef("@AV16FunIdDesde",GXType.Int32,8,0) ,
				new ParDef("@AV17FunIdHasta",GXType.Int32,8,0)
				};
				Object[] prmP01583;
				prmP01583 = new Object[] {
				new ParDef("@AV15FunId",GXType.Int32,8,0) ,
				new ParDef("@AV29TlIdRet",GXType.NVarChar,20,0) ,
				new ParDef("@AV26StrMovLiq",GXType.NVarChar,60,0) ,
				new ParDef("@AV11ConId",GXType.Int16,4,0)
				};
				Object[] prmP01584;
				prmP01584 = new Object[] {
				new ParDef("@AV15FunId",GXType.Int32,8,0) ,
				new ParDef("@AV29TlIdRet",GXType.NVarChar,20,0) ,
				new ParDef("@AV26StrMovLiq",GXType.NVarChar,60,0) ,
				new ParDef("@AV11ConId",GXType.Int16,4,0)
				};
				// Cursor 0's text is the one conditional_P01582 builds, reached through
				// getDynamicStatement; cursors 1 and 2 take the same four values in the same
				// order, matched against each table's own column names.
				def= new CursorDef[] {
					new CursorDef("P01582", "scmdbuf",false, GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK, false, this,prmP01582,100, GxCacheFrequency.OFF ,false,false )
					,new CursorDef("P01583", "SELECT [MovDetalle], [MovTipo], [ConId], [MovTLId], [MovFunId], [MovId] FROM [Movimientos] WITH (NOLOCK) WHERE ([MovFunId] = @AV15FunId) AND ([MovTLId] = @AV29TlIdRet) AND ([MovDetalle] = @AV26StrMovLiq) AND ([ConId] = @AV11ConId) ORDER BY [MovId] ",false, GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK, false, this,prmP01583,1, GxCacheFrequency.OFF ,false,true )
					,new CursorDef("P01584", "SELECT [HMovDetall], [HConId], [HPendiente], [TLId], [FunId], [HPLFch], [HCorLiq], [HCorLin] FROM [HisLiq] WITH (NOLOCK) WHERE ([FunId] = @AV15FunId) AND ([TLId] = @AV29TlIdRet) AND ([HMovDetall] = @AV26StrMovLiq) AND ([HConId] = @AV11ConId) ORDER BY [HCorLiq], [FunId], [HCorLin] ",false, GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK, false, this,prmP01584,1, GxCacheFrequency.OFF ,false,true )
				};
			}
		}

		public void getResults( int cursor ,
                                IFieldGetter rslt ,
                                Object[] buf )
		{
			switch ( cursor )
			{
				// Thirteen buffers for eleven columns: a wasNull flag follows FunRetSue (column 7)
				// and HConPlanRe (column 8), so an employee whose flag is NULL can be told apart
				// from one with a value; from column 9 on, each column lands two buffers further
				// on.
				case 0 :
					((short[]) buf[0])[0] = rslt.getShort(1);
					((int[]) buf[1])[0] = rslt.getInt(2);
					((short[]) buf[2])[0] = rslt.getShort(3);
					((string[]) buf[3])[0] = rslt.getString(4, 20);
					((int[]) buf[4])[0] = rslt.getInt(5);
					((short[]) buf[5])[0] = rslt.getShort(6);
					((string[]) buf[6])[0] = rslt.getString(7, 1);
					((bool[]) buf[7])[0] = rslt.wasNull(7);
					((string[]) buf[8])[0] = rslt.getString(8, 1);
					((bool[]) buf[9])[0] = rslt.wasNull(8);
					((string[]) buf[10])[0] = rslt.getString(9, 1);
					((DateTime[]) buf[11])[0] = rslt.getGXDate(10);
					((short[]) buf[12])[0] = rslt.getShort(11);
					return;
				// Movimientos row: the detail read up to 60 characters, and a null flag for
				// MovFunId in buf[5], which moves MovId to buf[6].
				case 1 :
					((string[]) buf[0])[0] = rslt.getString(1, 60);
					((string[]) buf[1])[0] = rslt.getString(2, 1);
					((short[]) buf[2])[0] = rslt.getShort(3);
					((string[]) buf[3])[0] = rslt.getString(4, 20);
					((int[]) buf[4])[0] = rslt.getInt(5);
					((bool[]) buf[5])[0] = rslt.wasNull(5);
					((int[]) buf[6])[0] = rslt.getInt(6);
					return;
				// HisLiq row: eight columns into eight buffers with no null flags.
				case 2 :
					((string[]) buf[0])[0] = rslt.getString(1, 60);
					((short[]) buf[1])[0] = rslt.getShort(2);
					((string[]) buf[2])[0] = rslt.getString(3, 1);
					((string[]) buf[3])[0] = rslt.getString(4, 20);
					((int[]) buf[4])[0] = rslt.getInt(5);
					((DateTime[]) buf[5])[0] = rslt.getGXDate(6);
					((int[]) buf[6])[0] = rslt.getInt(7);
					((short[]) buf[7])[0] = rslt.getShort(8);
					return;
			}
		}

	}

}
