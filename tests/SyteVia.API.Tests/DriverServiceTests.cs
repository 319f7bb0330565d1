/*
 * Tests the driver service over HTTP through the shared ServiceFixture, and also calls a
 * DriverService built directly on the fixture's catalogue. NewMachine's four devices cover an
 * older display driver, a current mouse, a driverless device reached only through a compatible ID,
 * and one device the catalogue lacks. Expected versions, IDs and GUIDs come from the catalogue
 * copied in by the fixture. One test reads the downloads.log the services write into the fixture
 * folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.ServiceModel;
using SyteVia.API.Common;
using SyteVia.API.Services;
using SyteVia.API.Services.Messages;
using SyteVia.API.Types;
using Xunit;

namespace SyteVia.API.Tests
{
	/// <summary>
	/// Joining the "services" collection shares one ServiceFixture, and so one set of hosts, with
	/// the other service tests. xUnit does not run tests in the same collection in parallel.
	/// </summary>
	[Collection("services")]
	public class DriverServiceTests
	{
		private const string Display = "PCI\\VEN_10DE&DEV_0640";
		private const string Mouse = "USB\\VID_046D&PID_C52B";
		private const string NewerDriver = "aaaaaaaa-0000-0000-0000-000000000002";

		private readonly ServiceFixture _Fixture;
		private readonly IDriverService _Client;

		public DriverServiceTests(ServiceFixture fixture)
		{
			_Fixture = fixture;
			_Client = fixture.Channel<IDriverService>("DriverService");
		}

		/// <summary>
		/// An empty version also gives an empty Manufacturer; any other version gives "Maker".
		/// </summary>
		private static Device NewDevice(string version, params string[] hardwareIDs)
		{
			Device device = new Device { HardwareIDs = hardwareIDs, DriverVersion = version, Manufacturer = version == "" ? "" : "Maker" };
			return device;
		}

		/// <summary>
		/// A display driver of 8.15, a current mouse, a device with no driver that only its
		/// compatible IDs reach, and one that nothing fits.
		/// </summary>
		private static MachineData NewMachine(OperatingSystems os)
		{
			Device bare = NewDevice("", "USB\\VID_046D&PID_FFFF");
			bare.CompatibleIDs = new[] { "USB\\Class_03", Mouse };
			return new MachineData
			{
				OperatingSystem = os,
				Manufacturer = "HP",
				Model = "dv6",
				MBManufacturer = "asus",
				MBModel = "P5Q",
				Devices = new List<Device> { NewDevice("8.15.0.0", Display), NewDevice("2.0", Mouse), bare, NewDevice("1.0", "PCI\\VEN_8086&DEV_0001") },
			};
		}

		[Fact]
		public void DriverUpdatesRecommendTheNewestFittingDriver()
		{
			List<Device> devices = _Client.GetDriverUpdates(new MachineDataRequest(ServiceFixture.Key, NewMachine(OperatingSystems.Windows7))).MachineData.Devices;
			Assert.Equal("9.0.0.0", devices[0].DriverUpdateValues.RecommendedDriverVersion);
			Assert.Equal(42, devices[0].DriverUpdateValues.RecommendedDriverID);
			Assert.Equal(Display, devices[0].DriverUpdateValues.MatchedOn);
			Assert.Equal(OperatingSystems.Windows7, devices[0].DriverUpdateValues.MatchingOS);
			Assert.Equal(Device.DriverUpdateTypes.SyteVia, devices[0].DriverUpdateType);
			Assert.True(devices[0].IsDriverOutOfDate);
			Assert.True(devices[1].IsDriverUpToDate);
			Assert.True(devices[1].DriverUpdateValues.IsExactMatch);
			Assert.Equal(Mouse, devices[2].DriverUpdateValues.MatchedOn);
			Assert.True(devices[2].IsDriverOutOfDate);
			Assert.Null(devices[3].DriverUpdateValues);
			Assert.Equal(Device.DriverUpdateTypes.None, devices[3].DriverUpdateType);

			List<Device> xp = _Client.GetDriverUpdates(new MachineDataRequest(ServiceFixture.Key, NewMachine(OperatingSystems.WindowsXP))).MachineData.Devices;
			Assert.Equal("8.15.0.0", xp[0].DriverUpdateValues.RecommendedDriverVersion);
			Assert.False(xp[0].IsDriverOutOfDate);
		}

		/// <summary>
		/// Exact matches recommend the catalogue entry for the installed version rather than the
		/// newest one, and give the driverless device no record.
		/// </summary>
		[Fact]
		public void ExactMatchesHandOverTheDeviceOwnVersion()
		{
			List<Device> devices = _Client.GetDriverExactMatches(new MachineDataRequest(ServiceFixture.Key, NewMachine(OperatingSystems.Windows7))).MachineData.Devices;
			Assert.Equal("aaaaaaaa-0000-0000-0000-000000000001", devices[0].DriverUpdateValues.RecommendedDriverGUID);
			Assert.True(devices[0].DriverUpdateValues.IsExactMatch);
			Assert.True(devices[1].DriverUpdateValues.IsExactMatch);
			Assert.Null(devices[2].DriverUpdateValues);
		}

		[Fact]
		public void AlternatesAreTheOtherFittingDrivers()
		{
			AlternateDriverUpdates request = new AlternateDriverUpdates { Device = NewDevice("8.0", Display), OperatingSystem = OperatingSystems.Windows7 };
			AlternateDriverUpdates answer = _Client.GetAlternateDriverUpdates(new AlternateDriverUpdatesRequest(ServiceFixture.Key, request)).AlternateDriverUpdates;
			Device.DriverUpdate alternate = Assert.Single(answer.Device.AlternateDriverUpdateValues);
			Assert.Equal("8.15.0.0", alternate.RecommendedDriverVersion);
			Assert.True(alternate.ReportAsOutOfDate);

			request.OperatingSystem = OperatingSystems.WindowsXP;
			Assert.Null(_Client.GetAlternateDriverUpdates(new AlternateDriverUpdatesRequest(ServiceFixture.Key, request)).AlternateDriverUpdates.Device.AlternateDriverUpdateValues);
		}

		/// <summary>
		/// Software is chosen by machine maker, model and motherboard, and filtered by operating
		/// system. The model-specific item is absent on XP. Items with different descriptions
		/// compare unequal.
		/// </summary>
		[Fact]
		public void SoftwareUpdatesFitTheMachineModelsAndSystem()
		{
			MachineData win7 = _Client.GetSoftwareUpdates(new MachineDataRequest(ServiceFixture.Key, NewMachine(OperatingSystems.Windows7))).MachineData;
			Assert.Equal(new[] { "HP Support Assistant", "dv6 Quick Launch", "P5 BIOS Tool" }, win7.Software.Select(s => s.Description));
			Assert.NotEqual(win7.Software[0], win7.Software[1]);
			MachineData xp = _Client.GetSoftwareUpdates(new MachineDataRequest(ServiceFixture.Key, NewMachine(OperatingSystems.WindowsXP))).MachineData;
			Assert.Equal(new[] { "HP Support Assistant", "P5 BIOS Tool" }, xp.Software.Select(s => s.Description));
		}

		/// <summary>
		/// Downloads are looked up by GUID. An unknown GUID is echoed back with a null FileDownload
		/// rather than a fault.
		/// </summary>
		[Fact]
		public void FileDownloadsAnswerByGuid()
		{
			FileDownloadResponse driver = _Client.GetDriverFileDownload(new IdentifierRequest(ServiceFixture.Key, NewerDriver));
			Assert.Equal(NewerDriver, driver.FileGuid);
			Assert.Equal("nv90.exe", driver.FileDownload.Name);
			Assert.Equal(4096, driver.FileDownload.Size);
			Assert.Equal("http://downloads.example/nv90.txt", driver.FileDownload.ReadMeURI);
			Assert.Equal("hpsa.exe", _Client.GetSoftwareFileDownload(new IdentifierRequest(ServiceFixture.Key, "bbbbbbbb-0000-0000-0000-000000000001")).FileDownload.Name);
			FileDownloadResponse unknown = _Client.GetDriverFileDownload(new IdentifierRequest(ServiceFixture.Key, "unknown"));
			Assert.Equal("unknown", unknown.FileGuid);
			Assert.Null(unknown.FileDownload);
		}

		/// <summary>
		/// The starting and complete notices echo the GUID in State. An unknown GUID here is a
		/// fault, unlike the download lookup.
		/// </summary>
		[Fact]
		public void DownloadsAreLoggedBesideTheCatalogue()
		{
			IdentifierRequest request = new IdentifierRequest(ServiceFixture.Key, ServiceFixture.UserToken, "machine", NewerDriver);
			Assert.Equal(NewerDriver, _Client.DriverFileDownloadStarting(request).State);
			Assert.Equal(NewerDriver, _Client.DriverFileDownloadComplete(request).State);
			Assert.Throws<FaultException>(() => _Client.DriverFileDownloadStarting(new IdentifierRequest(ServiceFixture.Key, "unknown")));

			// Each log line holds tab-separated fields: a timestamp, the event, the file GUID and
			// the user token. Exactly two lines are expected, so the faulted call writes none.
			string[][] lines = File.ReadAllLines(Path.Combine(_Fixture.Folder, "downloads.log")).Select(l => l.Split('\t')).ToArray();
			Assert.Equal(new[] { "Starting", "Complete" }, lines.Select(l => l[1]));
			Assert.All(lines, l => Assert.Equal(new[] { NewerDriver, ServiceFixture.UserToken }, l.Skip(2)));
			// The first timestamp must parse and fall within a minute of now, compared in UTC.
			Assert.True(DateTime.UtcNow - DateTime.Parse(lines[0][0]).ToUniversalTime() < TimeSpan.FromMinutes(1));
		}

		/// <summary>
		/// MonitorScan takes no key and answers "OK". The key check answers "True" as text. A wrong
		/// key on a data call is a fault.
		/// </summary>
		[Fact]
		public void MonitorScanAndKeyCheck()
		{
			Assert.Equal("OK", _Client.MonitorScan().State);
			Assert.Equal("True", _Client.ValidateAPIKey(new APIMessageRequest(ServiceFixture.Key)).State);
			Assert.NotEmpty(_Client.GetMachineHeuristicsA(new MachineHeuristicsRequest(ServiceFixture.Key, new MachineHeuristics { Manufacturer = "HP", Model = "dv6" })).MachineHeuristics.Models);
			Assert.Throws<FaultException>(() => _Client.GetDriverUpdates(new MachineDataRequest("wrong", NewMachine(OperatingSystems.Windows7))));
		}

		[Fact]
		public void ScanRules()
		{
			// Built in process on the fixture's catalogue, so FindDrivers and CompareVersions can
			// be called without the channel.
			DriverService service = new DriverService(_Fixture.Catalog);
			string matchedOn;

			// The hardware IDs come before the compatible IDs, and scrubbed IDs are passed over.
			Device device = NewDevice("1.0", "PCI\\CC_0300", Display);
			device.CompatibleIDs = new[] { Mouse };
			// Two drivers fit, and matchedOn names the display ID: not the scrubbed class code
			// before it, nor the compatible mouse ID.
			Assert.Equal(2, service.FindDrivers(device, OperatingSystems.Windows7, out matchedOn).Count);
			Assert.Equal(Display, matchedOn);
			// With an unknown hardware ID, the compatible mouse ID is the fallback and yields its
			// single 2.0 driver.
			device.HardwareIDs = new[] { "PCI\\VEN_FFFF" };
			Assert.Equal("2.0", Assert.Single(service.FindDrivers(device, OperatingSystems.Windows7, out matchedOn)).RecommendedDriverVersion);
			device.CompatibleIDs = null;
			Assert.Empty(service.FindDrivers(device, OperatingSystems.Windows7, out matchedOn));
			// With nothing matched, matchedOn is set to null.
			Assert.Null(matchedOn);

			// A driver for one system only is left out on the others; IDs match ignoring case.
			Assert.Equal(new[] { "9.0.0.0", "8.15.0.0" }, service.FindDrivers(NewDevice("1.0", Display.ToLower()), OperatingSystems.Windows7, out matchedOn).Select(d => d.RecommendedDriverVersion));
			Assert.Equal(new[] { "8.15.0.0" }, service.FindDrivers(NewDevice("1.0", Display), OperatingSystems.Unknown, out matchedOn).Select(d => d.RecommendedDriverVersion));

			// Versions compare as numbers where both parse, as text otherwise.
			Assert.True(DriverService.CompareVersions("10.0", "9.0") > 0);
			// 8.15 beats 8.9 because the parts compare as numbers, 15 > 9. As text, "8.9" would
			// come first.
			Assert.True(DriverService.CompareVersions("8.15.0.0", "8.9") > 0);
			Assert.True(DriverService.CompareVersions("b", "A") > 0);
			Assert.Equal(0, DriverService.CompareVersions("8.15", "8.15"));
		}
	}
}
