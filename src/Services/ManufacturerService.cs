using System;
using System.Collections.Generic;
using SyteVia.API.Common.Data;
using SyteVia.API.Common.Search;
using SyteVia.API.Services.Messages;
using SyteVia.API.Types;

namespace SyteVia.API.Services
{
	/// <summary>
	/// Browsing the catalogue's manufacturers, product lines and models, and model search.
	/// </summary>
	public class ManufacturerService : APIServiceBase, IManufacturerService
	{
		public ManufacturerService(Catalog catalog)
			: base(catalog)
		{
		}

		#region Manufacturers

		public ManufacturerCollectionResponse GetManufacturers(APIMessageRequest msg)
		{
			return GetManufacturers(msg, ManufacturerTypes.Manufacturer);
		}

		public ManufacturerCollectionResponse GetMbManufacturers(APIMessageRequest msg)
		{
			return GetManufacturers(msg, ManufacturerTypes.Motherboard);
		}

		private ManufacturerCollectionResponse GetManufacturers(APIMessageRequest msg, ManufacturerTypes type)
		{
			CheckAPIKey(msg);
			return new ManufacturerCollectionResponse(Catalog.Manufacturers.FindAll(delegate(Manufacturer m) { return m.ManufacturerType == type; }).ToArray());
		}

		#endregion

		#region Product Lines

		public ProductLineCollectionResponse GetManufacturerProductLines(IdentifierRequest msg)
		{
			return GetManufacturerProductLines(msg, ManufacturerTypes.Manufacturer);
		}

		public ProductLineCollectionResponse GetMbManufacturerProductLines(IdentifierRequest msg)
		{
			return GetManufacturerProductLines(msg, ManufacturerTypes.Motherboard);
		}

		/// <summary>
		/// The product lines of the manufacturer whose ID is the request's Id.
		/// </summary>
		private ProductLineCollectionResponse GetManufacturerProductLines(IdentifierRequest msg, ManufacturerTypes type)
		{
			CheckAPIKey(msg);
			return new ProductLineCollectionResponse(Catalog.ProductLines.FindAll(delegate(ProductLine p)
			{
				return p.ManufacturerType == type && p.ManufacturerID == msg.Id;
			}).ToArray());
		}

		#endregion

		#region Models

		public ModelCollectionResponse GetProductLineModels(IdentifierRequest msg)
		{
			return GetProductLineModels(msg, ManufacturerTypes.Manufacturer);
		}

		public ModelCollectionResponse GetMbProductLineModels(IdentifierRequest msg)
		{
			return GetProductLineModels(msg, ManufacturerTypes.Motherboard);
		}

		/// <summary>
		/// The models of the product line whose ID is the request's Id.
		/// </summary>
		private ModelCollectionResponse GetProductLineModels(IdentifierRequest msg, ManufacturerTypes type)
		{
			CheckAPIKey(msg);
			return new ModelCollectionResponse(Catalog.Models.FindAll(delegate(Model m)
			{
				return m.ManufacturerType == type && m.ProductLineID == msg.Id;
			}).ToArray());
		}

		/// <summary>
		/// The models whose full name holds every word of the search text.
		/// </summary>
		public ModelCollectionResponse SearchModels(SearchManProdModRequest msg)
		{
			CheckAPIKey(msg);
			return new ModelCollectionResponse(ModelSearch.Search(Catalog.Models, msg.SearchText));
		}

		#endregion
	}
}
