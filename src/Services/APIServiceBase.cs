using System;
using System.Collections.Generic;
using System.ServiceModel;
using SyteVia.API.Common.Data;
using SyteVia.API.Services.Messages;
using SyteVia.API.Types;

namespace SyteVia.API.Services
{
	/// <summary>
	/// What the services share: the catalogue they answer from, the API key check, and the
	/// operations that IDriverService and IManufacturerService both hold.
	/// </summary>
	public abstract class APIServiceBase
	{
		private Catalog _Catalog;

		protected APIServiceBase(Catalog catalog)
		{
			_Catalog = catalog;
		}

		public Catalog Catalog
		{
			get { return _Catalog; }
		}

		/// <summary>
		/// Refuses a request whose API key is empty or not in the catalogue with a fault.
		/// </summary>
		protected void CheckAPIKey(APIMessageRequest msg)
		{
			if (msg == null || !_Catalog.IsValidAPIKey(msg.APIKey))
				throw new FaultException("Invalid API key.");
		}

		/// <summary>
		/// The catalogue models of the type whose manufacturer's Name or FullName is manufacturer
		/// and whose own Name or FullName is model, ignoring case.
		/// </summary>
		protected List<Model> FindModels(string manufacturer, string model, ManufacturerTypes type)
		{
			return _Catalog.Models.FindAll(delegate(Model m)
			{
				return m.ManufacturerType == type
					&& (IsNamed(m.Manufacturer, manufacturer))
					&& (IsNamed(m, model));
			});
		}

		private static bool IsNamed(ManProdModBase item, string name)
		{
			return !string.IsNullOrEmpty(name)
				&& (string.Equals(item.Name, name, StringComparison.OrdinalIgnoreCase) || string.Equals(item.FullName, name, StringComparison.OrdinalIgnoreCase));
		}

		#region Shared Operations

		/// <summary>
		/// State "True" for a key in the catalogue, "False" otherwise; never a fault.
		/// </summary>
		public APIMessageResponse ValidateAPIKey(APIMessageRequest msg)
		{
			return new APIMessageResponse((msg != null && _Catalog.IsValidAPIKey(msg.APIKey)).ToString());
		}

		public MachineHeuristicsResponse GetMachineHeuristicsA(MachineHeuristicsRequest msg)
		{
			return GetMachineHeuristics(msg, ManufacturerTypes.Manufacturer);
		}

		public MachineHeuristicsResponse GetMachineHeuristicsB(MachineHeuristicsMotherboardRequest msg)
		{
			return GetMachineHeuristics(msg, ManufacturerTypes.Motherboard);
		}

		/// <summary>
		/// The request's heuristics come back with Models set to the catalogue models of the type
		/// that fit its Manufacturer and Model.
		/// </summary>
		private MachineHeuristicsResponse GetMachineHeuristics(MachineHeuristicsRequest msg, ManufacturerTypes type)
		{
			CheckAPIKey(msg);
			MachineHeuristics heuristics = msg.MachineHeuristics ?? new MachineHeuristics();
			heuristics.Models = FindModels(heuristics.Manufacturer, heuristics.Model, type).ToArray();
			return new MachineHeuristicsResponse(heuristics);
		}

		#endregion
	}
}
