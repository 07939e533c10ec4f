/*
 * Holds the SQL cursor definitions for the HisLiqBa and Bancos tables and copies fetched rows into
 * caller-supplied buffers. The first fifteen cursors form five triples, each being a locked SELECT
 * for one fixed HLBanIdCor value, an UPDATE of HLFecTra and an INSERT of a full row. The five
 * fixed HLBanIdCor values are 2, 4, 1, 3 and 1. Cursor 15 reads the other banks' rows for the same
 * HLCorLiq, and cursor 16 looks up one bank in Bancos. getCursors builds the shared definitions on
 * first use and wraps them by index. getResults then fills one-element arrays for whichever SELECT
 * cursor index it is given.
 */
using System;
using GeneXus.Data;
using GeneXus.Data.ADO;
using GeneXus.Data.NTier;
using GeneXus.Data.NTier.ADO;
using GeneXus.Utils;
#pragma warning restore 1591
namespace GeneXus.Programs {
	public class pgrababanco__default : DataStoreHelperBase, IDataStoreHelper
	{
		/// <summary>
		/// Returns one cursor per definition, and each position is the cursor number that callers
		/// later pass to execute and getResults. The definitions must already exist, so
		/// cursorDefinitions runs first.
		/// </summary>
		public ICursor[] getCursors( )
		{
			cursorDefinitions();
			// The size 17 matches the number of entries in def, and a mismatch would leave a slot
			// null or index past the array.
			Cursor[] cmd = new Cursor[17];
			// SELECT definitions are wrapped in ForEachCursor so rows can be fetched. UPDATE and
			// INSERT definitions are wrapped in UpdateCursor, which only executes. Indices 0, 3,
			// 6, 9, 12, 15 and 16 are the SELECTs.
			cmd[0] = new ForEachCursor(def[0]);
			cmd[1] = new UpdateCursor(def[1]);
			cmd[2] = new UpdateCursor(def[2]);
			cmd[3] = new ForEachCursor(def[3]);
			cmd[4] = new UpdateCursor(def[4]);
			cmd[5] = new UpdateCursor(def[5]);
			cmd[6] = new ForEachCursor(def[6]);
			cmd[7] = new UpdateCursor(def[7]);
			cmd[8] = new UpdateCursor(def[8]);
			cmd[9] = new ForEachCursor(def[9]);
			cmd[10] = new UpdateCursor(def[10]);
			cmd[11] = new UpdateCursor(def[11]);
			cmd[12] = new ForEachCursor(def[12]);
			cmd[13] = new UpdateCursor(def[13]);
			cmd[14] = new UpdateCursor(def[14]);
			cmd[15] = new ForEachCursor(def[15]);
			cmd[16] = new ForEachCursor(def[16]);
			return cmd ;
		}

		/// <summary>
		/// Static, so the definitions are built once and then shared by every instance of this
		/// helper.
		/// </summary>
		private static CursorDef[] def;
		private void cursorDefinitions( )
		{
			// The null check makes later calls reuse the array that was built first.
			if ( def == null )
			{
				// Parameter lists follow the order in which the placeholders appear in each SQL
				// text, and each entry gives a type and size. The SELECTs bind only HLCorLiq and
				// the bank id, because HLBanIdCor is written as a constant in their SQL.
				Object[] prmP00AA2;
				prmP00AA2 = new Object[] {
				new ParDef("@HLCorLiq",GXType.Int32,6,0) ,
				new ParDef("@AV8HLBanId",GXType.Int16,3,0)
				};
				Object[] prmP00AA3;
				// The UPDATE binds the new HLFecTra first and then the three key columns, matching
				// the SET clause followed by the WHERE clause.
				prmP00AA3 = new Object[] {
				new ParDef("@HLFecTra",GXType.Date,8,0) ,
				new ParDef("@HLCorLiq",GXType.Int32,6,0) ,
				new ParDef("@HLBanId",GXType.Int16,3,0) ,
				new ParDef("@HLBanIdCor",GXType.Int16,4,0)
				};
				Object[] prmP00AA4;
				// The INSERT binds five columns. HLNroTrans and HLNroTrME are written as empty
				// string literals in the SQL, so they have no parameter.
				prmP00AA4 = new Object[] {
				new ParDef("@HLCorLiq",GXType.Int32,6,0) ,
				new ParDef("@HLBanId",GXType.Int16,3,0) ,
				new ParDef("@HLBanIdCor",GXType.Int16,4,0) ,
				new ParDef("@HLBanDesc",GXType.NChar,30,0) ,
				new ParDef("@HLFecTra",GXType.Date,8,0)
				};
				Object[] prmP00AA5;
				prmP00AA5 = new Object[] {
				new ParDef("@HLCorLiq",GXType.Int32,6,0) ,
				new ParDef("@AV8HLBanId",GXType.Int16,3,0)
				};
				Object[] prmP00AA6;
				prmP00AA6 = new Object[] {
				new ParDef("@HLFecTra",GXType.Date,8,0) ,
				new ParDef("@HLCorLiq",GXType.Int32,6,0) ,
				new ParDef("@HLBanId",GXType.Int16,3,0) ,
				new ParDef("@HLBanIdCor",GXType.Int16,4,0)
				};
				Object[] prmP00AA7;
				prmP00AA7 = new Object[] {
				new ParDef("@HLCorLiq",GXType.Int32,6,0) ,
				new ParDef("@HLBanId",GXType.Int16,3,0) ,
				new ParDef("@HLBanIdCor",GXType.Int16,4,0) ,
				new ParDef("@HLBanDesc",GXType.NChar,30,0) ,
				new ParDef("@HLFecTra",GXType.Date,8,0)
				};
				Object[] prmP00AA8;
				prmP00AA8 = new Object[] {
				new ParDef("@HLCorLiq",GXType.Int32,6,0) ,
				new ParDef("@AV8HLBanId",GXType.Int16,3,0)
				};
				Object[] prmP00AA9;
				prmP00AA9 = new Object[] {
				new ParDef("@HLFecTra",GXType.Date,8,0) ,
				new ParDef("@HLCorLiq",GXType.Int32,6,0) ,
				new ParDef("@HLBanId",GXType.Int16,3,0) ,
				new ParDef("@HLBanIdCor",GXType.Int16,4,0)
				};
				Object[] prmP00AA10;
				prmP00AA10 = new Object[] {
				new ParDef("@HLCorLiq",GXType.Int32,6,0) ,
				new ParDef("@HLBanId",GXType.Int16,3,0) ,
				new ParDef("@HLBanIdCor",GXType.Int16,4,0) ,
				new ParDef("@HLBanDesc",GXType.NChar,30,0) ,
				new ParDef("@HLFecTra",GXType.Date,8,0)
				};
				Object[] prmP00AA11;
				prmP00AA11 = new Object[] {
				new ParDef("@HLCorLiq",GXType.Int32,6,0) ,
				new ParDef("@AV8HLBanId",GXType.Int16,3,0)
				};
				Object[] prmP00AA12;
				prmP00AA12 = new Object[] {
				new ParDef("@HLFecTra",GXType.Date,8,0) ,
				new ParDef("@HLCorLiq",GXType.Int32,6,0) ,
				new ParDef("@HLBanId",GXType.Int16,3,0) ,
				new ParDef("@HLBanIdCor",GXType.Int16,4,0)
				};
				Object[] prmP00AA13;
				prmP00AA13 = new Object[] {
				new ParDef("@HLCorLiq",GXType.Int32,6,0) ,
				new ParDef("@HLBanId",GXType.Int16,3,0) ,
				new ParDef("@HLBanIdCor",GXType.Int16,4,0) ,
				new ParDef("@HLBanDesc",GXType.NChar,30,0) ,
				new ParDef("@HLFecTra",GXType.Date,8,0)
				};
				Object[] prmP00AA14;
				prmP00AA14 = new Object[] {
				new ParDef("@HLCorLiq",GXType.Int32,6,0) ,
				new ParDef("@AV8HLBanId",GXType.Int16,3,0)
				};
				Object[] prmP00AA15;
				prmP00AA15 = new Object[] {
				new ParDef("@HLFecTra",GXType.Date,8,0) ,
				new ParDef("@HLCorLiq",GXType.Int32,6,0) ,
				new ParDef("@HLBanId",GXType.Int16,3,0) ,
				new ParDef("@HLBanIdCor",GXType.Int16,4,0)
				};
				Object[] prmP00AA16;
				prmP00AA16 = new Object[] {
				new ParDef("@HLCorLiq",GXType.Int32,6,0) ,
				new ParDef("@HLBanId",GXType.Int16,3,0) ,
				new ParDef("@HLBanIdCor",GXType.Int16,4,0) ,
				new ParDef("@HLBanDesc",GXType.NChar,30,0) ,
				new ParDef("@HLFecTra",GXType.Date,8,0)
				};
				// Parameters for the scan over every other bank under the same HLCorLiq.
				Object[] prmP00AA17;
				prmP00AA17 = new Object[] {
				new ParDef("@HLCorLiq",GXType.Int32,6,0) ,
				new ParDef("@AV8HLBanId",GXType.Int16,3,0)
				};
				// The single parameter is the bank id for the Bancos lookup.
				Object[] prmP00AA18;
				prmP00AA18 = new Object[] {
				new ParDef("@AV8HLBanId",GXType.Int16,3,0)
				};
				// Entry order is significant because getCursors wraps by index and getResults
				// switches on it. The SELECTs use UPDLOCK, which in SQL Server holds update locks
				// on the rows read so they cannot change before the matching UPDATE runs. The last
				// two SELECTs use NOLOCK and only read. For example, entry 3 selects the row with
				// HLBanIdCor 4, entry 4 updates its date, and entry 5 inserts a new row.
				def= new CursorDef[] {
					new CursorDef("P00AA2", "SELECT [HLCorLiq], [HLBanIdCor], [HLBanId], [HLFecTra] FROM [HisLiqBa] WITH (UPDLOCK) WHERE [HLCorLiq] = @HLCorLiq and [HLBanId] = @AV8HLBanId and [HLBanIdCor] = 2 ORDER BY [HLCorLiq], [HLBanId], [HLBanIdCor] ",true, GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK, false, this,prmP00AA2,1, GxCacheFrequency.OFF ,true,true )
					,new CursorDef("P00AA3", "UPDATE [HisLiqBa] SET [HLFecTra]=@HLFecTra  WHERE [HLCorLiq] = @HLCorLiq AND [HLBanId] = @HLBanId AND [HLBanIdCor] = @HLBanIdCor", GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK,prmP00AA3)
					,new CursorDef("P00AA4", "INSERT INTO [HisLiqBa]([HLCorLiq], [HLBanId], [HLBanIdCor], [HLBanDesc], [HLFecTra], [HLNroTrans], [HLNroTrME]) VALUES(@HLCorLiq, @HLBanId, @HLBanIdCor, @HLBanDesc, @HLFecTra, '', '')", GxErrorMask.GX_NOMASK,prmP00AA4)
					,new CursorDef("P00AA5", "SELECT [HLCorLiq], [HLBanIdCor], [HLBanId], [HLFecTra] FROM [HisLiqBa] WITH (UPDLOCK) WHERE [HLCorLiq] = @HLCorLiq and [HLBanId] = @AV8HLBanId and [HLBanIdCor] = 4 ORDER BY [HLCorLiq], [HLBanId], [HLBanIdCor] ",true, GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK, false, this,prmP00AA5,1, GxCacheFrequency.OFF ,true,true )
					,new CursorDef("P00AA6", "UPDATE [HisLiqBa] SET [HLFecTra]=@HLFecTra  WHERE [HLCorLiq] = @HLCorLiq AND [HLBanId] = @HLBanId AND [HLBanIdCor] = @HLBanIdCor", GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK,prmP00AA6)
					,new CursorDef("P00AA7", "INSERT INTO [HisLiqBa]([HLCorLiq], [HLBanId], [HLBanIdCor], [HLBanDesc], [HLFecTra], [HLNroTrans], [HLNroTrME]) VALUES(@HLCorLiq, @HLBanId, @HLBanIdCor, @HLBanDesc, @HLFecTra, '', '')", GxErrorMask.GX_NOMASK,prmP00AA7)
					,new CursorDef("P00AA8", "SELECT [HLCorLiq], [HLBanIdCor], [HLBanId], [HLFecTra] FROM [HisLiqBa] WITH (UPDLOCK) WHERE [HLCorLiq] = @HLCorLiq and [HLBanId] = @AV8HLBanId and [HLBanIdCor] = 1 ORDER BY [HLCorLiq], [HLBanId], [HLBanIdCor] ",true, GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK, false, this,prmP00AA8,1, GxCacheFrequency.OFF ,true,true )
					,new CursorDef("P00AA9", "UPDATE [HisLiqBa] SET [HLFecTra]=@HLFecTra  WHERE [HLCorLiq] = @HLCorLiq AND [HLBanId] = @HLBanId AND [HLBanIdCor] = @HLBanIdCor", GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK,prmP00AA9)
					,new CursorDef("P00AA10", "INSERT INTO [HisLiqBa]([HLCorLiq], [HLBanId], [HLBanIdCor], [HLBanDesc], [HLFecTra], [HLNroTrans], [HLNroTrME]) VALUES(@HLCorLiq, @HLBanId, @HLBanIdCor, @HLBanDesc, @HLFecTra, '', '')", GxErrorMask.GX_NOMASK,prmP00AA10)
					,new CursorDef("P00AA11", "SELECT [HLCorLiq], [HLBanIdCor], [HLBanId], [HLFecTra] FROM [HisLiqBa] WITH (UPDLOCK) WHERE [HLCorLiq] = @HLCorLiq and [HLBanId] = @AV8HLBanId and [HLBanIdCor] = 3 ORDER BY [HLCorLiq], [HLBanId], [HLBanIdCor] ",true, GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK, false, this,prmP00AA11,1, GxCacheFrequency.OFF ,true,true )
					,new CursorDef("P00AA12", "UPDATE [HisLiqBa] SET [HLFecTra]=@HLFecTra  WHERE [HLCorLiq] = @HLCorLiq AND [HLBanId] = @HLBanId AND [HLBanIdCor] = @HLBanIdCor", GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK,prmP00AA12)
					,new CursorDef("P00AA13", "INSERT INTO [HisLiqBa]([HLCorLiq], [HLBanId], [HLBanIdCor], [HLBanDesc], [HLFecTra], [HLNroTrans], [HLNroTrME]) VALUES(@HLCorLiq, @HLBanId, @HLBanIdCor, @HLBanDesc, @HLFecTra, '', '')", GxErrorMask.GX_NOMASK,prmP00AA13)
					,new CursorDef("P00AA14", "SELECT [HLCorLiq], [HLBanIdCor], [HLBanId], [HLFecTra] FROM [HisLiqBa] WITH (UPDLOCK) WHERE [HLCorLiq] = @HLCorLiq and [HLBanId] = @AV8HLBanId and [HLBanIdCor] = 1 ORDER BY [HLCorLiq], [HLBanId], [HLBanIdCor] ",true, GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK, false, this,prmP00AA14,1, GxCacheFrequency.OFF ,true,true )
					,new CursorDef("P00AA15", "UPDATE [HisLiqBa] SET [HLFecTra]=@HLFecTra  WHERE [HLCorLiq] = @HLCorLiq AND [HLBanId] = @HLBanId AND [HLBanIdCor] = @HLBanIdCor", GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK,prmP00AA15)
					,new CursorDef("P00AA16", "INSERT INTO [HisLiqBa]([HLCorLiq], [HLBanId], [HLBanIdCor], [HLBanDesc], [HLFecTra], [HLNroTrans], [HLNroTrME]) VALUES(@HLCorLiq, @HLBanId, @HLBanIdCor, @HLBanDesc, @HLFecTra, '', '')", GxErrorMask.GX_NOMASK,prmP00AA16)
					,new CursorDef("P00AA17", "SELECT [HLCorLiq], [HLBanId], [HLFecTra], [HLBanDesc], [HLBanIdCor] FROM [HisLiqBa] WITH (NOLOCK) WHERE [HLCorLiq] = @HLCorLiq and [HLBanId] <> @AV8HLBanId ORDER BY [HLCorLiq], [HLBanId] ",false, GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK, false, this,prmP00AA17,100, GxCacheFrequency.OFF ,false,false )
					,new CursorDef("P00AA18", "SELECT [BanId], [BanDesc] FROM [Bancos] WITH (NOLOCK) WHERE [BanId] = @AV8HLBanId ORDER BY [BanId] ",false, GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK, false, this,prmP00AA18,1, GxCacheFrequency.OFF ,false,true )
				};
			}
		}

		/// <summary>
		/// Copies the current row of the given SELECT cursor into buf, where each element is a
		/// one-element array supplied by the caller. Column numbers are 1-based. UPDATE and INSERT
		/// cursor numbers match no case, so the method does nothing for them.
		/// </summary>
		public void getResults( int cursor ,
                                IFieldGetter rslt ,
                                Object[] buf )
		{
			switch ( cursor )
			{
				// The SELECT lists HLCorLiq, HLBanIdCor, HLBanId and HLFecTra in that order. As a
				// result, buf[1] receives HLBanIdCor and buf[2] receives HLBanId, which is the
				// reverse of their order in the key.
				case 0 :
					((int[]) buf[0])[0] = rslt.getInt(1);
					((short[]) buf[1])[0] = rslt.getShort(2);
					((short[]) buf[2])[0] = rslt.getShort(3);
					((DateTime[]) buf[3])[0] = rslt.getGXDate(4);
					return;
				case 3 :
					((int[]) buf[0])[0] = rslt.getInt(1);
					((short[]) buf[1])[0] = rslt.getShort(2);
					((short[]) buf[2])[0] = rslt.getShort(3);
					((DateTime[]) buf[3])[0] = rslt.getGXDate(4);
					return;
				case 6 :
					((int[]) buf[0])[0] = rslt.getInt(1);
					((short[]) buf[1])[0] = rslt.getShort(2);
					((short[]) buf[2])[0] = rslt.getShort(3);
					((DateTime[]) buf[3])[0] = rslt.getGXDate(4);
					return;
				case 9 :
					((int[]) buf[0])[0] = rslt.getInt(1);
					((short[]) buf[1])[0] = rslt.getShort(2);
					((short[]) buf[2])[0] = rslt.getShort(3);
					((DateTime[]) buf[3])[0] = rslt.getGXDate(4);
					return;
				case 12 :
					((int[]) buf[0])[0] = rslt.getInt(1);
					((short[]) buf[1])[0] = rslt.getShort(2);
					((short[]) buf[2])[0] = rslt.getShort(3);
					((DateTime[]) buf[3])[0] = rslt.getGXDate(4);
					return;
				// This cursor's column order differs: HLCorLiq, HLBanId, HLFecTra, HLBanDesc,
				// HLBanIdCor. HLBanDesc is read with length 30 to match its 30-character NChar
				// definition.
				case 15 :
					((int[]) buf[0])[0] = rslt.getInt(1);
					((short[]) buf[1])[0] = rslt.getShort(2);
					((DateTime[]) buf[2])[0] = rslt.getGXDate(3);
					((string[]) buf[3])[0] = rslt.getString(4, 30);
					((short[]) buf[4])[0] = rslt.getShort(5);
					return;
				// Bank lookup that returns BanId into buf[0] and the 30-character BanDesc into
				// buf[1].
				case 16 :
					((short[]) buf[0])[0] = rslt.getShort(1);
					((string[]) buf[1])[0] = rslt.getString(2, 30);
					return;
			}
		}

	}

}
