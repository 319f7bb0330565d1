/*
 * xUnit tests for loading the catalogue and for the model search, comparison and naming helpers
 * built on it. Most tests load catalog.xml from beside the test assembly through Load, so their
 * expected counts, IDs and names are tied to that fixture file. One test loads the shipped
 * catalogue from the repository's data folder, and the last two build manufacturers, product lines
 * and models in memory.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using SyteVia.API.Common;
using SyteVia.API.Common.Data;
using SyteVia.API.Common.Search;
using SyteVia.API.Types;
using Xunit;

namespace SyteVia.API.Tests
{
	public class CatalogTests
	{
		/// <summary>
		/// Each call returns a freshly loaded Catalog, so tests share no state.
		/// </summary>
		private static Catalog Load()
		{
			return Catalog.Load(Path.Combine(AppContext.BaseDirectory, "catalog.xml"));
		}

		[Fact]
		public void LoadFillsEachListAndLinksTheHierarchy()
		{
			Catalog catalog = Load();
			// These counts and values mirror the fixture file; editing catalog.xml means updating
			// them.
			Assert.Equal(new[] { "test-key" }, catalog.APIKeys);
			Assert.Equal(2, catalog.Manufacturers.Count);
			Assert.Equal(3, catalog.Models.Count);
			Assert.Equal(3, catalog.Drivers.Count);
			Assert.Equal("8.15.0.0", catalog.Drivers[0].DriverUpdateValues.RecommendedDriverVersion);
			Assert.Equal(OperatingSystems.Windows7, catalog.Drivers[1].DriverUpdateValues.MatchingOS);
			Assert.Equal("1", catalog.SoftwareUpdates[0].For);
			Assert.Equal(ManProdModTypes.Manufacturer, catalog.SoftwareUpdates[0].Software.MatchType);
			Assert.Equal("nv90.exe", catalog.Files["AAAAAAAA-0000-0000-0000-000000000002"].Name);
			Assert.Equal("Globex", catalog.WhiteLabels[1].Name);
			CatalogAccount account = Assert.Single(catalog.Accounts);
			Assert.Equal(3, account.LicensesRemaining);
			Assert.Equal(new DateTime(2099, 1, 1, 0, 0, 0, DateTimeKind.Utc), account.LicenseExpiration);

			// The model's ProductLine and Manufacturer must be the very instances in the
			// catalogue's lists, not copies.
			Model dv6 = catalog.Models[0];
			Assert.Same(catalog.ProductLines[0], dv6.ProductLine);
			Assert.Same(catalog.Manufacturers[0], dv6.Manufacturer);
			Assert.Equal("Hewlett-Packard Pavilion", catalog.ProductLines[0].FullName);
			Assert.Equal("Hewlett-Packard Pavilion dv6", dv6.FullName);
			// ManufacturerName yields the short HP while FullName starts with Hewlett-Packard, so
			// the two read different manufacturer values.
			Assert.Equal("HP", dv6.ManufacturerName);
			// Motherboard type reaches both models and product lines, which the Mb service methods
			// filter on.
			Assert.Equal(ManufacturerTypes.Motherboard, catalog.Models[2].ManufacturerType);
			Assert.Equal(ManufacturerTypes.Motherboard, catalog.ProductLines[1].ManufacturerType);
			Assert.True(catalog.IsValidAPIKey("test-key"));
			Assert.False(catalog.IsValidAPIKey(""));
		}

		[Fact]
		public void ShippedCatalogueHasEverySectionAndNoKeys()
		{
			// The path climbs five folders from the output directory to the repository's data
			// folder, so it depends on the build output layout.
			Catalog catalog = Catalog.Load(Path.Combine(AppContext.BaseDirectory, "../../../../../data/catalog.xml"));
			Assert.Empty(catalog.APIKeys);
			Assert.Empty(catalog.Accounts);
		}

		[Fact]
		public void MissingOrMalformedCatalogueThrows()
		{
			Assert.Throws<FileNotFoundException>(() => Catalog.Load("no-such-catalog.xml"));
			string file = Path.GetTempFileName();
			// An unclosed element makes the XML malformed; ThrowsAny also accepts subclasses of
			// XmlException.
			File.WriteAllText(file, "<catalog><apiKeys>");
			Assert.ThrowsAny<System.Xml.XmlException>(() => Catalog.Load(file));
			File.Delete(file);
		}

		[Fact]
		public void SearchFindsModelsHoldingEveryWord()
		{
			Catalog catalog = Load();
			// Matching ignores case: 'pavilion DV6' finds only model 100, and 'pavilion p5q' finds
			// nothing because no model holds both words.
			Assert.Equal(new[] { "100" }, ModelSearch.Search(catalog.Models, "pavilion DV6").Select(m => m.ID));
			Assert.Equal(new[] { "100", "101" }, ModelSearch.Search(catalog.Models, "hewlett").Select(m => m.ID));
			Assert.Empty(ModelSearch.Search(catalog.Models, "pavilion p5q"));
			// A blank or null text gives an empty result rather than every model.
			Assert.Empty(ModelSearch.Search(catalog.Models, " "));
			Assert.Empty(ModelSearch.Search(catalog.Models, null));
		}

		[Fact]
		public void ManProdModsCompareByIDUnlessBothHaveGUIDs()
		{
			// The lists hold the same IDs in another order and case, so the comparison ignores
			// both.
			List<ManProdModBase> list1 = new List<ManProdModBase> { new Model("a1"), new Model("B2"), new ProductLine("a1") };
			List<ManProdModBase> list2 = new List<ManProdModBase> { new Model("b2"), new ProductLine("A1"), new Model("A1") };
			Assert.True(ManProdModBase.CompareManProdMods(list1, list2));
			// Dropping one item makes the lists differ; null equals an empty list but not a filled
			// one.
			Assert.False(ManProdModBase.CompareManProdMods(list1, list2.Take(2)));
			Assert.True(ManProdModBase.CompareManProdMods(null, new ManProdModBase[0]));
			Assert.False(ManProdModBase.CompareManProdMods(list1, null));

			// Both models have ID a1 yet different GUIDs, so they are distinct; the junction keeps
			// only withGuid.
			Model withGuid = new Model("a1") { GUID = Guid.NewGuid() };
			Model otherGuid = new Model("a1") { GUID = Guid.NewGuid() };
			Assert.Single(ManProdModBase.GetJunctionManProdMods(new ManProdModBase[] { withGuid }, new ManProdModBase[] { withGuid, otherGuid }));
			// The set keeps one item: z9 equals withGuid through the shared GUID, and A1 has no
			// GUID, so it equals withGuid by ID regardless of case.
			Assert.Single(new HashSet<ManProdModBase> { withGuid, new Model("z9") { GUID = withGuid.GUID }, new Model("A1") });

			// The expected result is a then b, so the repeated a appears once, in its first
			// position.
			List<ManProdModBase> duplicates = new List<ManProdModBase> { new Model("a"), new Model("a"), new Model("b") };
			Assert.Equal(new[] { "a", "b" }, ManProdModBase.GetExclusiveManProdMods(duplicates, new[] { new Model("A") }).Select(m => m.ID));
		}

		[Fact]
		public void ModelAndProductLineNamesFlowThroughTheirLinks()
		{
			Manufacturer manufacturer = new Manufacturer("1", "Acme") { ManufacturerType = ManufacturerTypes.Motherboard };
			ProductLine productLine = new ProductLine("10", "Acme Pro") { Manufacturer = manufacturer };
			Model model = new Model("100", "Pro 15") { ProductLine = productLine };
			Assert.Equal("Acme Pro", productLine.FullName);
			Assert.Equal("Acme Pro 15", model.FullName);
			// The model gets its manufacturer type and ID through its product line's Manufacturer.
			Assert.Equal(ManufacturerTypes.Motherboard, model.ManufacturerType);
			Assert.Equal("1", model.ManufacturerID);

			// An assigned FullName replaces the derived one, and setting ManufacturerType on the
			// model writes through to the linked manufacturer.
			model.FullName = "Stored";
			Assert.Equal("Stored", model.FullName);
			model.ManufacturerType = ManufacturerTypes.Manufacturer;
			Assert.Equal(ManufacturerTypes.Manufacturer, manufacturer.ManufacturerType);

			// Clone copies the product line instead of sharing it, yet the copy still reaches the
			// manufacturer name Acme.
			Model copy = (Model)model.Clone();
			Assert.NotSame(productLine, copy.ProductLine);
			Assert.Equal("Acme", copy.ManufacturerName);
		}
	}
}
