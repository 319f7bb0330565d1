/*
 * Round-trip tests for the API's data types and messages. Each fixture is written to XML and read
 * back two ways: through the type's own ToXML/ReadXml pair and through XmlSerializer. Both paths
 * must produce equal values. NewMachine builds one shared object graph, and AssertMachine checks
 * the copy that comes back from either path.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Serialization;
using SyteVia.API.Common;
using SyteVia.API.Common.Types;
using SyteVia.API.Services.Messages;
using SyteVia.API.Types;
using Xunit;

namespace SyteVia.API.Tests
{
	public class XmlTests
	{
		/// <summary>
		/// Writes the object with its own writer and reads it back with its own reader.
		/// </summary>
		public static T OwnRoundTrip<T>(T obj) where T : CloneableBase, new()
		{
			// The using block disposes the writer before sb.ToString() runs, which flushes the
			// buffered output; reading earlier could return truncated XML.
			StringBuilder sb = new StringBuilder();
			using (XmlWriter writer = XmlWriter.Create(sb))
				obj.ToXML(writer);
			// The new() constraint lets the method build an empty instance for ReadXml to fill, so
			// the copy shares no references with the original.
			T copy = new T();
			using (XmlReader reader = XmlReader.Create(new StringReader(sb.ToString())))
				copy.ReadXml(reader);
			return copy;
		}

		/// <summary>
		/// Writes and reads the object with XmlSerializer, as WCF does.
		/// </summary>
		public static T SerializerRoundTrip<T>(T obj)
		{
			// XmlSerializer goes through whatever serialization hooks the type exposes, so this
			// path checks the same output that a serializer-driven transport would produce.
			XmlSerializer serializer = new XmlSerializer(typeof(T));
			StringWriter text = new StringWriter();
			serializer.Serialize(text, obj);
			return (T)serializer.Deserialize(new StringReader(text.ToString()));
		}

		/// <summary>
		/// Gives the device exactly one hardware ID and leaves every optional member unset, so
		/// callers get a minimal device.
		/// </summary>
		public static Device NewDevice(string description, string hardwareID)
		{
			Device device = new Device();
			device.Description = description;
			device.HardwareIDs = new[] { hardwareID };
			return device;
		}

		private static MachineData NewMachine()
		{
			Device device = NewDevice("Display <adapter>\u0001", "PCI\\VEN_10DE&DEV_0640");
			device.Class = "Display";
			device.DriverVersion = "8.15.0.0";
			device.IsSystem = true;
			device.CompatibleIDs = new[] { "PCI\\VEN_10DE" };
			device.DriverUpdateType = Device.DriverUpdateTypes.SyteVia;
			device.DriverUpdateValues = new Device.DriverUpdate { RecommendedDriverGUID = "g1", RecommendedDriverVersion = "9.0", ReportAsOutOfDate = true, MatchingOS = OperatingSystems.Windows7 };
			// The UTC kind matters because the assertion compares the whole DateTime, and a kind
			// change on reading would fail it.
			device.DriverUpdateValues.SupportFiles = new[] { new SupportFile { Name = "readme.txt", Size = 12, DownloadURI = "http://files.example/readme.txt", Date = new DateTime(2011, 3, 7, 0, 0, 0, DateTimeKind.Utc) } };
			device.AlternateDriverUpdateValues = new[] { new Device.DriverUpdate { RecommendedDriverGUID = "g0", RecommendedDriverVersion = "8.0" } };
			device.SupportFiles = new[] { new SupportFile { Name = "setup.inf" } };
			device.KnowledgebaseArticles = new[] { new KnowledgeBaseArticle { Title = "KB1", LocationURL = "http://kb.example/1", Sequence = 2 } };
			device.WUDriverUpdateValues = new Device.WUDriverUpdate { Title = "WU driver", RequiresReboot = true, DownloadURL = "http://wu.example/x_file.cab" };

			MachineData machine = new MachineData();
			machine.OperatingSystem = OperatingSystems.Windows7;
			machine.Manufacturer = "HP";
			machine.Model = "dv6";
			machine.MBModel = "P5Q";
			machine.MachineHeuristics = new MachineHeuristics { Manufacturer = "HP", Model = "dv6" };
			// The second device has only the fields NewDevice sets, so it checks that unset
			// optional members come back null.
			machine.Devices = new List<Device> { device, NewDevice("Mouse", "USB\\VID_046D&PID_C52B") };
			machine.Software = new List<Software> { new Software { Description = "Tool", SoftwareGUID = "s1", SoftwareTypeID = 4, MatchType = ManProdModTypes.Model } };
			return machine;
		}

		/// <summary>
		/// Shared by both round-trip tests, so a change in either format must still satisfy every
		/// check here.
		/// </summary>
		private static void AssertMachine(MachineData copy)
		{
			Assert.Equal(OperatingSystems.Windows7, copy.OperatingSystem);
			Assert.Equal("P5Q", copy.MBModel);
			Assert.Equal("dv6", copy.MachineHeuristics.Model);
			// The count of 2 confirms the reader closes the first, deeply nested device without
			// swallowing the second.
			Assert.Equal(2, copy.Devices.Count);
			Device device = copy.Devices[0];
			Assert.Equal("Display <adapter>", device.Description);
			Assert.True(device.IsSystem);
			Assert.Equal("PCI\\VEN_10DE", Assert.Single(device.CompatibleIDs));
			Assert.Equal(Device.DriverUpdateTypes.SyteVia, device.DriverUpdateType);
			Assert.Equal("9.0", device.DriverUpdateValues.RecommendedDriverVersion);
			Assert.True(device.DriverUpdateValues.ReportAsOutOfDate);
			Assert.Equal(OperatingSystems.Windows7, device.DriverUpdateValues.MatchingOS);
			SupportFile file = Assert.Single(device.DriverUpdateValues.SupportFiles);
			Assert.Equal(12, file.Size);
			Assert.Equal(new DateTime(2011, 3, 7, 0, 0, 0, DateTimeKind.Utc), file.Date);
			Assert.Equal("g0", Assert.Single(device.AlternateDriverUpdateValues).RecommendedDriverGUID);
			Assert.Equal("setup.inf", Assert.Single(device.SupportFiles).Name);
			Assert.Equal(2, Assert.Single(device.KnowledgebaseArticles).Sequence);
			Assert.True(device.WUDriverUpdateValues.RequiresReboot);
			// FileName is never set in NewMachine; the copy must report "file.cab" for the URL
			// ".../x_file.cab".
			Assert.Equal("file.cab", device.WUDriverUpdateValues.FileName);
			Device mouse = copy.Devices[1];
			Assert.Null(mouse.DriverUpdateValues);
			Assert.Null(mouse.CompatibleIDs);
			Assert.Null(mouse.SupportFiles);
			Software software = Assert.Single(copy.Software);
			Assert.Equal(4, software.SoftwareTypeID);
			Assert.Equal(ManProdModTypes.Model, software.MatchType);
			// MatchingOS was never assigned, so it must stay null instead of coming back as a
			// default enum value.
			Assert.Null(software.MatchingOS);
		}

		[Fact]
		public void MachineDataRoundTripsThroughItsOwnReaderAndWriter()
		{
			AssertMachine(OwnRoundTrip(NewMachine()));
		}

		[Fact]
		public void MachineDataRoundTripsThroughXmlSerializer()
		{
			AssertMachine(SerializerRoundTrip(NewMachine()));
		}

		[Fact]
		public void ManProdModsFileDownloadAndWhiteLabelRoundTrip()
		{
			// Model links to ProductLine, which links to Manufacturer; the copies below must
			// report their parents' IDs and names.
			Manufacturer manufacturer = new Manufacturer("1", "ASUS") { ManufacturerType = ManufacturerTypes.Motherboard };
			ProductLine productLine = new ProductLine("20", "P5") { Manufacturer = manufacturer, IsLaptop = true };
			Model model = new Model("200", "P5Q") { ProductLine = productLine };

			Model modelCopy = OwnRoundTrip(model);
			Assert.Equal("200", modelCopy.ID);
			// FullName joins the manufacturer, product line and model names with spaces: "ASUS" +
			// "P5" + "P5Q" gives "ASUS P5 P5Q".
			Assert.Equal("ASUS P5 P5Q", modelCopy.FullName);
			Assert.Equal("20", modelCopy.ProductLineID);
			Assert.Equal("P5", modelCopy.ProductLineName);
			Assert.Equal("ASUS", modelCopy.ManufacturerName);
			Assert.True(modelCopy.IsLaptop);
			Assert.Equal(ManufacturerTypes.Motherboard, modelCopy.ManufacturerType);

			ProductLine productLineCopy = SerializerRoundTrip(productLine);
			Assert.Equal("ASUS P5", productLineCopy.FullName);
			Assert.Equal("1", productLineCopy.ManufacturerID);
			Assert.Equal(ManufacturerTypes.Motherboard, productLineCopy.ManufacturerType);
			Assert.Equal(ManufacturerTypes.Motherboard, OwnRoundTrip(manufacturer).ManufacturerType);

			// 5000000000 is larger than Int32.MaxValue, so the Size check fails if Size is read
			// back through a 32-bit integer.
			FileDownload download = new FileDownload { Name = "nv90.exe", Size = 5000000000, Version = "9.0", Hash = "ab", MirrorURI = "http://m.example", DownloadURI = "http://d.example", Date = new DateTime(2012, 1, 2, 3, 4, 5, DateTimeKind.Utc) };
			FileDownload downloadCopy = OwnRoundTrip(download);
			Assert.Equal(5000000000, downloadCopy.Size);
			Assert.Equal(download.Date, downloadCopy.Date);
			Assert.Equal("http://m.example", downloadCopy.MirrorURI);
			Assert.Equal("http://d.example", downloadCopy.DownloadURI);

			WhiteLabelMetaData whiteLabel = new WhiteLabelMetaData { WhiteLabelID = 3, Name = "Acme", SiteURL = "http://acme.example", ProcessName = "acme.exe" };
			WhiteLabelMetaData whiteLabelCopy = SerializerRoundTrip(whiteLabel);
			Assert.Equal(3, whiteLabelCopy.WhiteLabelID);
			Assert.Equal("http://acme.example", whiteLabelCopy.SiteURL);
			Assert.Equal("acme.exe", whiteLabelCopy.ProcessName);
		}

		[Fact]
		public void ReaderSkipsUnknownElementsAndReadsAliases()
		{
			// The unknown element has a child so the reader must skip a whole subtree.
			// recommendedDriverID and hasDriverPack test element names accepted on input.
			string xml = "<device xmlns='" + Constants.DefaultNamespace + "'><unknown><deep/></unknown><description>Disk</description>"
				+ "<driverUpdate><recommendedDriverID>7</recommendedDriverID><hasDriverPack>true</hasDriverPack></driverUpdate></device>";
			Device device = new Device();
			// Calls ReadXml directly on a fresh reader, without going through OwnRoundTrip's
			// writer.
			device.ReadXml(XmlReader.Create(new StringReader(xml)));
			Assert.Equal("Disk", device.Description);
			Assert.Equal(7, device.DriverUpdateValues.RecommendedDriverID);
			// hasDriverPack is read into IsChipset, so this element name is an input alias for
			// that property.
			Assert.True(device.DriverUpdateValues.IsChipset);
		}

		[Fact]
		public void MessagesWriteThemselvesAsXml()
		{
			MachineDataRequest request = new MachineDataRequest("key", "token", "machine", NewMachine());
			// APIMessageBase.ToXML returns a string; parsing it with XElement proves it is
			// well-formed XML before any element is checked.
			XElement requestXml = XElement.Parse(APIMessageBase.ToXML(request));
			Assert.Equal("MachineDataRequest", requestXml.Name.LocalName);
			Assert.Equal("key", requestXml.Elements().Single(e => e.Name.LocalName == "APIKey").Value);
			// XElement.ToString escapes text again, so the '&' in the hardware ID shows as &amp;
			// when the value got through intact.
			Assert.Contains("PCI\\VEN_10DE&amp;DEV_0640", requestXml.ToString());

			XElement responseXml = XElement.Parse(APIMessageBase.ToXML(new FileDownloadResponse("guid-1", new FileDownload { Name = "a.exe" })));
			// The response's first constructor argument comes back in the State element.
			Assert.Equal("guid-1", responseXml.Elements().Single(e => e.Name.LocalName == "State").Value);
			Assert.Contains("a.exe", responseXml.ToString());
		}
	}
}
