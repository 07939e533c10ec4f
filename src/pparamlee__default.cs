/*
 * Defines the one cursor that pparamlee runs: a select on Parametr filtered by table, parameter
 * and index, and the mapping of its six columns into the buffers. getCursors builds the static
 * definition on its first call and reuses it after that.
 */
using System;
using GeneXus.Data;
using GeneXus.Data.NTier;
namespace GeneXus.Programs {
	/// <summary>
	/// Query definition and result mapping for pparamlee: one Parametr row by its full key.
	/// </summary>
	public class pparamlee__default : DataStoreHelperBase, IDataStoreHelper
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
			if ( def == null )
			{
				Object[] prmP001L2;
				// The parameters are listed in the order their @ names appear in the WHERE clause.
				prmP001L2 = new Object[] {
				new ParDef("@ParTabla",GXType.NVarChar,10,0) ,
				new ParDef("@ParParamet",GXType.NVarChar,10,0) ,
				new ParDef("@ParIndice",GXType.Int16,3,0)
				};
				def= new CursorDef[] {
					new CursorDef("P001L2", "SELECT [ParTabla], [ParParamet], [ParIndice], [ParValorCa], [ParValorNu], [ParValorFe] FROM [Parametr] WITH (NOLOCK) WHERE [ParTabla] = @ParTabla and [ParParamet] = @ParParamet and [ParIndice] = @ParIndice ORDER BY [ParTabla], [ParParamet], [ParIndice] ",false, GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK, false, this,prmP001L2,1, GxCacheFrequency.OFF ,false,true )
				};
			}
		}

		public void getResults( int cursor ,
                                IFieldGetter rslt ,
                                Object[] buf )
		{
			switch ( cursor )
			{
				// Buffer i receives column i+1: the text columns are read as up to 10, 10 and 100
				// characters, then come the number and the date.
				case 0 :
					((string[]) buf[0])[0] = rslt.getString(1, 10);
					((string[]) buf[1])[0] = rslt.getString(2, 10);
					((short[]) buf[2])[0] = rslt.getShort(3);
					((string[]) buf[3])[0] = rslt.getString(4, 100);
					((decimal[]) buf[4])[0] = rslt.getDecimal(5);
					((DateTime[]) buf[5])[0] = rslt.getGXDate(6);
					return;
			}
		}

	}

}
