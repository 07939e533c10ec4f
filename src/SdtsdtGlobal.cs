using System.Xml.Serialization;
using GeneXus.Application;
using GeneXus.Utils;
namespace GeneXus.Programs {
	/// <summary>
	/// Settings shared through the session (key "global"); Base is the database of the Default
	/// datastore.
	/// </summary>
	[XmlRoot(ElementName = "sdtGlobal", Namespace = "Gentexxxxgx16")]
	public class SdtsdtGlobal : GxUserType
	{
		private SdtsdtGlobal( )
		{
			gxTpr_Base = "";
		}

		public SdtsdtGlobal( IGxContext context ) : this( )
		{
		}

		[XmlElement("Base")]
		public string gxTpr_Base { get; set; }
	}

}
