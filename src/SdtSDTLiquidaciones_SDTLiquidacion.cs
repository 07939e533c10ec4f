using System.Xml.Serialization;
using GeneXus.Application;
using GeneXus.Utils;
namespace GeneXus.Programs {
	/// <summary>
	/// One item of the SDTLiquidaciones list: the correlative of a settlement.
	/// </summary>
	[XmlRoot(ElementName = "SDTLiquidacion", Namespace = "Gentexxxxgx16")]
	public class SdtSDTLiquidaciones_SDTLiquidacion : GxUserType
	{
		private SdtSDTLiquidaciones_SDTLiquidacion( )
		{
		}

		public SdtSDTLiquidaciones_SDTLiquidacion( IGxContext context )
		{
		}

		[XmlElement("CorrelativoLiquidacion")]
		public int gxTpr_Correlativoliquidacion { get; set; }
	}

}
