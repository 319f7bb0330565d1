/*
 * Tests the manufacturer service over HTTP through the shared fixture. Each level's ID comes from
 * the level above, walking from manufacturer to product line to models, for both the machine and
 * the motherboard hierarchies. Search, the two heuristics calls and key handling are also covered.
 * Unknown IDs and empty searches may return a null array, so those checks coalesce to an empty one
 * before asserting.
 */
using System;
using System.Linq;
using System.ServiceModel;
using SyteVia.API.Services;
using SyteVia.API.Services.Messages;
using SyteVia.API.Types;
using Xunit;

namespace SyteVia.API.Tests
{
	[Collection("services")]
	public class ManufacturerServiceTests
	{
		private readonly IManufacturerService _Client;

		public ManufacturerServiceTests(ServiceFixture fixture)
		{
			_Client = fixture.Channel<IManufacturerService>("ManufacturerService");
		}

		[Fact]
		public void BrowsesTheManufacturerHierarchy()
		{
			// The machine list holds one maker, and the motherboard maker is not in it.
			Manufacturer manufacturer = Assert.Single(_Client.GetManufacturers(new APIMessageRequest(ServiceFixture.Key)).Manufacturers);
			Assert.Equal("Hewlett-Packard", manufacturer.FullName);
			ProductLine productLine = Assert.Single(_Client.GetManufacturerProductLines(new IdentifierRequest(ServiceFixture.Key, manufacturer.ID)).ProductLines);
			Assert.Equal("Hewlett-Packard Pavilion", productLine.FullName);
			Model[] models = _Client.GetProductLineModels(new IdentifierRequest(ServiceFixture.Key, productLine.ID)).Models;
			Assert.Equal(new[] { "dv6", "dv7" }, models.Select(m => m.Name));
			// Each model carries its line and maker names. FullName joins the maker's full name,
			// the line and the model.
			Assert.Equal("Pavilion", models[0].ProductLineName);
			Assert.Equal("HP", models[0].ManufacturerName);
			Assert.Equal("Hewlett-Packard Pavilion dv6", models[0].FullName);
			// An unknown product line ID, and a manufacturer ID that has no lines, both give
			// nothing.
			Assert.Empty(_Client.GetProductLineModels(new IdentifierRequest(ServiceFixture.Key, "999")).Models ?? new Model[0]);
			Assert.Empty(_Client.GetManufacturerProductLines(new IdentifierRequest(ServiceFixture.Key, "2")).ProductLines ?? new ProductLine[0]);
		}

		[Fact]
		public void BrowsesTheMotherboardHierarchy()
		{
			Manufacturer manufacturer = Assert.Single(_Client.GetMbManufacturers(new APIMessageRequest(ServiceFixture.Key)).Manufacturers);
			Assert.Equal("ASUS", manufacturer.Name);
			Assert.Equal(ManufacturerTypes.Motherboard, manufacturer.ManufacturerType);
			ProductLine productLine = Assert.Single(_Client.GetMbManufacturerProductLines(new IdentifierRequest(ServiceFixture.Key, manufacturer.ID)).ProductLines);
			Model model = Assert.Single(_Client.GetMbProductLineModels(new IdentifierRequest(ServiceFixture.Key, productLine.ID)).Models);
			Assert.Equal("ASUS P5 P5Q", model.FullName);
			Assert.Equal(ManufacturerTypes.Motherboard, model.ManufacturerType);
			// The ID of a motherboard product line finds no models through the machine-model call.
			Assert.Empty(_Client.GetProductLineModels(new IdentifierRequest(ServiceFixture.Key, productLine.ID)).Models ?? new Model[0]);
		}

		[Fact]
		public void SearchesModels()
		{
			// The lowercase "pavilion dv6" finds model 100 across the line and model names; an
			// empty term finds nothing.
			Assert.Equal("100", Assert.Single(_Client.SearchModels(new SearchManProdModRequest(ServiceFixture.Key, "pavilion dv6")).Models).ID);
			Assert.Empty(_Client.SearchModels(new SearchManProdModRequest(ServiceFixture.Key, "")).Models ?? new Model[0]);
		}

		[Fact]
		public void HeuristicsFindTheMachinesModelsByType()
		{
			MachineHeuristics machine = new MachineHeuristics { Manufacturer = "hewlett-packard", Model = "DV6" };
			MachineHeuristics a = _Client.GetMachineHeuristicsA(new MachineHeuristicsRequest(ServiceFixture.Key, machine)).MachineHeuristics;
			Assert.Equal("DV6", a.Model);
			Assert.Equal("100", Assert.Single(a.Models).ID);
			Assert.Empty(_Client.GetMachineHeuristicsB(new MachineHeuristicsMotherboardRequest(ServiceFixture.Key, machine)).MachineHeuristics.Models ?? new Model[0]);

			MachineHeuristics board = new MachineHeuristics { Manufacturer = "ASUS", Model = "ASUS P5 P5Q" };
			Assert.Equal("200", Assert.Single(_Client.GetMachineHeuristicsB(new MachineHeuristicsMotherboardRequest(ServiceFixture.Key, board)).MachineHeuristics.Models).ID);
			Assert.Empty(_Client.GetMachineHeuristicsA(new MachineHeuristicsRequest(ServiceFixture.Key, board)).MachineHeuristics.Models ?? new Model[0]);
		}

		/// <summary>
		/// ValidateAPIKey reports a wrong key as "False" in State, while other calls given that key
		/// fault.
		/// </summary>
		[Fact]
		public void ValidatesKeysWithoutAFaultAndRefusesWrongOnes()
		{
			Assert.Equal("True", _Client.ValidateAPIKey(new APIMessageRequest(ServiceFixture.Key)).State);
			Assert.Equal("False", _Client.ValidateAPIKey(new APIMessageRequest("wrong")).State);
			Assert.Throws<FaultException>(() => _Client.SearchModels(new SearchManProdModRequest("wrong", "dv6")));
		}
	}
}
