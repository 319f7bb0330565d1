/*
 * A list of ManProdModBase items; the XmlInclude attributes let XmlSerializer handle Manufacturer,
 * ProductLine and Model instances held in it.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using SyteVia.API.Types;

namespace SyteVia.API.Services.Collections
{
	#region Datacontract
	[CollectionDataContract(Name = "manProdMods", Namespace = "http://api.sytevia.types/2010/9", ItemName = "manProdMod")]
	[XmlInclude(typeof(Manufacturer))]
	[XmlInclude(typeof(ProductLine))]
	[XmlInclude(typeof(Model))]
	#endregion
	public class ManProdModCollection : List<ManProdModBase>
	{
		#region Constructor
		public ManProdModCollection() { }
		/// <summary>
		/// Fills the list from the given sequence, keeping its order.
		/// </summary>
		public ManProdModCollection(IEnumerable<ManProdModBase> items) : base(items) { }
		#endregion
	}
}
