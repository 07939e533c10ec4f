/*
 * Finds the settings file through getgenteinipath, reads it line by line in Windows-1252 and keeps
 * the server, user and encoded password it names, then decodes the password with pdecryp64. The
 * path is combined with the application folder that initialize gives the GxFile, so an absolute
 * path from getgenteinipath is used as it is. A missing file returns at once with all three texts
 * empty.
 */
using GeneXus.Application;
using GeneXus.Procedure;
using GeneXus.Utils;
namespace GeneXus.Programs {
	/// <summary>
	/// Reads the server, database user and password from the settings file (Key=Value lines,
	/// keys matched without regard to case). retN is 1 when the file does not exist.
	/// </summary>
	public class leeservidor : GXProcedure
	{
		private short AV11retN ;
		private int AV16GXV1 ;
		private int AV15pos ;
		private string AV8servidor ;
		private string AV9usuarioBD ;
		private string AV10contraseniaBD ;
		private string AV17contraseniaEnc ;
		private string AV12path ;
		private string AV13linea ;
		private string AV18clave ;
		private GxSimpleCollection<string> AV14lineas ;
		private GxFile AV19file ;

		public leeservidor( IGxContext context )
		{
			this.context = context;
			IsMain = false;
		}

		public void execute( out string aP0_servidor ,
							 out string aP1_usuarioBD ,
							 out string aP2_contraseniaBD ,
							 out short aP3_retN )
		{
			initialize();
			executePrivate();
			aP0_servidor=this.AV8servidor;
			aP1_usuarioBD=this.AV9usuarioBD;
			aP2_contraseniaBD=this.AV10contraseniaBD;
			aP3_retN=this.AV11retN;
		}

		private void executePrivate( )
		{
			new GeneXus.Programs.getgenteinipath(context ).execute( out  AV12path) ;
			AV19file.Source = AV12path;
			if ( ! AV19file.Exists() )
			{
				AV11retN = 1 ;
				cleanup();
				return;
			}
			AV14lineas = AV19file.ReadAllLines("Windows-1252");
			AV16GXV1 = 1 ;
			while ( AV16GXV1 <= AV14lineas.Count )
			{
				AV13linea = StringUtil.Trim( AV14lineas.GetString(AV16GXV1));
				// A line that starts with "=" has pos 0 and is skipped too, as it has no key.
				AV15pos = AV13linea.IndexOf('=');
				// Section lines such as [Gente] and lines without "=" are skipped.
				if ( ! AV13linea.StartsWith("[") && ( AV15pos > 0 ) )
				{
					// Example: "  UsuarioBD = gente" gives key USUARIOBD and value gente; only the
					// first "=" splits, so a value may itself contain "=".
					AV18clave = StringUtil.Upper( StringUtil.Trim( AV13linea.Substring(0, AV15pos)));
					AV13linea = StringUtil.Trim( AV13linea.Substring(AV15pos+1));
					if ( StringUtil.StrCmp(AV18clave, "SERVIDOR") == 0 )
					{
						// A key that appears again replaces the earlier value, so the last one
						// wins.
						AV8servidor = AV13linea;
					}
					else if ( StringUtil.StrCmp(AV18clave, "USUARIOBD") == 0 )
					{
						AV9usuarioBD = AV13linea;
					}
					else if ( StringUtil.StrCmp(AV18clave, "CONTRASENIABD") == 0 )
					{
						AV17contraseniaEnc = AV13linea;
					}
				}
				AV16GXV1 = AV16GXV1+1;
			}
			// Decoding runs once after the loop, on the last CONTRASENIABD read, or on "" when the
			// file has none.
			new pdecryp64(context).execute( AV17contraseniaEnc, out  AV10contraseniaBD) ;
			AV11retN = 0 ;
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
			AV8servidor = "";
			AV9usuarioBD = "";
			AV10contraseniaBD = "";
			AV17contraseniaEnc = "";
			AV12path = "";
			AV13linea = "";
			AV18clave = "";
			AV14lineas = new GxSimpleCollection<string>();
			AV19file = new GxFile( context.GetPhysicalPath( ));
			context.Gx_err = 0 ;
		}

	}

}
