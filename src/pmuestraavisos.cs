/*
 * Reads a text file and reports whether it holds any non-empty line. When it does, it opens the
 * muestraavisos.aspx page in a popup, passing the file name and title in an encrypted query
 * string. nohay returns "S" when every line is empty or the file has no lines, and "N" otherwise.
 * The encryption key comes from the GX_SESSION_ID cookie, which is created first if it is absent.
 */
using System;
using System.Data;
using GeneXus.Application;
using GeneXus.Data;
using GeneXus.Data.NTier;
using GeneXus.Procedure;
using GeneXus.Utils;
namespace GeneXus.Programs {
	public class pmuestraavisos : GXProcedure
	{
		private short gxcookieaux ;
		private int AV19GXV1 ;
		private string AV8archivo ;
		private string AV13titulo1 ;
		private string AV12nohay ;
		private string AV11linea ;
		private string GXKey ;
		private string GXEncryptionTmp ;
		private string aP0_archivo ;
		private string aP1_titulo1 ;
		private string aP2_nohay ;
		private GxSimpleCollection<string> AV14lineas ;
		private GxFile AV15file ;

		public pmuestraavisos( )
		{
			context = new GxContext( );
			DataStoreUtil.LoadDataStores( context);
			IsMain = true;
			context.SetDefaultTheme("Gente");
		}

		public pmuestraavisos( IGxContext context )
		{
			this.context = context;
			IsMain = false;
		}

		/// <summary>
		/// All three values are ref. The file name and title come back unchanged, and nohay is
		/// overwritten with "S" or "N".
		/// </summary>
		public void execute( ref string aP0_archivo ,
							 ref string aP1_titulo1 ,
							 ref string aP2_nohay )
		{
			this.AV8archivo = aP0_archivo;
			this.AV13titulo1 = aP1_titulo1;
			this.AV12nohay = aP2_nohay;
			initialize();
			executePrivate();
			aP0_archivo=this.AV8archivo;
			aP1_titulo1=this.AV13titulo1;
			aP2_nohay=this.AV12nohay;
		}

		/// <summary>
		/// Returns the "S"/"N" flag. The field aP2_nohay is passed as the third ref argument, and
		/// its value is replaced inside executePrivate.
		/// </summary>
		public string executeUdp( ref string aP0_archivo ,
								  ref string aP1_titulo1 )
		{
			execute(ref aP0_archivo, ref aP1_titulo1, ref aP2_nohay);
			return AV12nohay ;
		}

		public void executeSubmit( ref string aP0_archivo ,
								   ref string aP1_titulo1 ,
								   ref string aP2_nohay )
		{
			pmuestraavisos objpmuestraavisos;
			objpmuestraavisos = new pmuestraavisos();
			objpmuestraavisos.AV8archivo = aP0_archivo;
			objpmuestraavisos.AV13titulo1 = aP1_titulo1;
			objpmuestraavisos.AV12nohay = aP2_nohay;
			objpmuestraavisos.context.SetSubmitInitialConfig(context);
			objpmuestraavisos.initialize();
			System.Threading.ThreadPool.QueueUserWorkItem( PropagateCulture(new System.Threading.WaitCallback(executePrivateCatch)),objpmuestraavisos);
			aP0_archivo=this.AV8archivo;
			aP1_titulo1=this.AV13titulo1;
			aP2_nohay=this.AV12nohay;
		}

		private void executePrivateCatch( object stateInfo )
		{
			try
			{
				((pmuestraavisos)stateInfo).executePrivate();
			}
			catch ( Exception e )
			{
				GXUtil.SaveToEventLog( "Design", e);
				throw;
			}
		}

		private void executePrivate( )
		{
			// Defaults to "S", so a file that has no lines at all keeps "S".
			AV12nohay = "S" ;
			AV11linea = "" ;
			AV15file.Source = AV8archivo;
			// Decodes the file as Windows-1252. A file in another encoding may yield different
			// text, but the empty-line test only depends on whether a line has content.
			AV14lineas = AV15file.ReadAllLines("Windows-1252");
			// The collection is indexed from 1, so the loop runs 1..Count. The loop stops at the
			// first non-empty line.
			AV19GXV1 = 1 ;
			while ( AV19GXV1 <= AV14lineas.Count )
			{
				AV11linea = AV14lineas.GetString(AV19GXV1);
				if ( StringUtil.StrCmp(AV11linea, "") != 0 )
				{
					AV12nohay = "N" ;
					break;
				}
				AV19GXV1 = AV19GXV1+1;
			}
			if ( StringUtil.StrCmp(AV12nohay, "N") == 0 )
			{
				// When the cookie is missing or blank, it is set to the encryption key encrypted
				// with the server key. The next step always has a value to decrypt.
				if ( string.IsNullOrEmpty(StringUtil.RTrim( context.GetCookie( "GX_SESSION_ID"))) )
				{
					gxcookieaux = context.SetCookie( "GX_SESSION_ID", Encrypt64( GeneXus.Encryption.Crypto.GetEncryptionKey( ), GeneXus.Encryption.Crypto.GetServerKey( )), "", DateTime.MinValue, "", context.GetHttpSecure( ));
				}
				// Recovers the per-session key from the cookie. This key encrypts the popup's
				// query string.
				GXKey = Decrypt64( context.GetCookie( "GX_SESSION_ID"), GeneXus.Encryption.Crypto.GetServerKey( ));
				// The page name is prefixed and the parameters are joined with a comma. For
				// example, file "a.txt" and title "Avisos" give "muestraavisos.aspxa.txt,Avisos".
				GXEncryptionTmp = "muestraavisos.aspx"+GXUtil.UrlEncode(StringUtil.RTrim(AV8archivo)) + "," + GXUtil.UrlEncode(StringUtil.RTrim(AV13titulo1));
				// A 6-character checksum is appended before encryption, so the page can detect a
				// tampered or truncated query. The names list maps the two values back to
				// AV8archivo and AV13titulo1.
				context.PopUp(formatLink("muestraavisos.aspx") + "?" + UriEncrypt64( GXEncryptionTmp+GeneXus.Encryption.Crypto.CheckSum( GXEncryptionTmp, 6), GXKey), new Object[] {"AV8archivo","AV13titulo1"});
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
			// Creates a fresh line collection and a file helper rooted at the physical path. The
			// helper's Source is set later in executePrivate.
			AV11linea = "";
			AV15file = new GxFile( context.GetPhysicalPath( ));
			AV14lineas = new GxSimpleCollection<string>();
			GXKey = "";
			GXEncryptionTmp = "";
			context.Gx_err = 0 ;
		}

	}

}
