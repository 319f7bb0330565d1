/*
 * Tests Device and its two collections, DeviceList and DeviceDictionary, on devices built in
 * memory rather than fetched from a service. NewDevice builds on XmlTests.NewDevice and adds a
 * class, class GUID, system flag, driver version and an optional SyteVia update record. NewDevices
 * feeds the count and filter tests, so each expected list follows its order. The tests cover
 * hardware ID scrubbing and lookup, the out-of-date rules for each update type, deep cloning,
 * equality by first hardware ID, grouping by class, duplicate detection and an XML round trip.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using SyteVia.API.Collections;
using SyteVia.API.Types;
using WUApiLib;
using Xunit;

namespace SyteVia.API.Tests
{
	public class DeviceTests
	{
		/// <summary>
		/// Class comes from the GUID by exact comparison, so only "{A}" gives "Display". The
		/// lowercase "{a}" of the "current" device lands in "Net", even though the class GUID
		/// filters later match it with case ignored.
		/// </summary>
		private static Device NewDevice(string description, string classGUID, bool isSystem, string driverVersion, bool? outOfDate)
		{
			// The first hardware ID is "PCI\VEN_" plus the description, which keeps it unique per
			// device. Equality depends on this: the equality test matches "pci\ven_old" to "Old".
			Device device = XmlTests.NewDevice(description, "PCI\\VEN_" + description);
			device.Class = classGUID == "{A}" ? "Display" : "Net";
			device.ClassGUID = classGUID;
			device.IsSystem = isSystem;
			device.DriverVersion = driverVersion;
			// A null outOfDate leaves no update type and no record, which is how "Bare" ends up
			// with no update. Otherwise the record's GUID is "guid-" plus the description, and
			// GetDuplicateDevices compares that GUID.
			if (outOfDate.HasValue)
			{
				device.DriverUpdateType = Device.DriverUpdateTypes.SyteVia;
				device.DriverUpdateValues = new Device.DriverUpdate { RecommendedDriverGUID = "guid-" + description, ReportAsOutOfDate = outOfDate.Value };
			}
			return device;
		}

		/// <summary>
		/// One device of each state: out of date, up to date, no driver, system.
		/// </summary>
		private static List<Device> NewDevices()
		{
			// Order matters: the filters return devices in this order, and list[1] in the
			// DeviceList test is "current".
			return new List<Device>
			{
				NewDevice("Old", "{A}", false, "1.0", true),
				NewDevice("current", "{a}", false, "2.0", false),
				NewDevice("Bare", "{B}", false, "", null),
				NewDevice("Chipset", "{B}", true, "1.0", true),
			};
		}

		/// <summary>
		/// Of the eight IDs, only the vendor-specific PCI and HID ones survive, in their input
		/// order. An empty input gives an empty array rather than null, since Assert.Empty would
		/// fail on null.
		/// </summary>
		[Fact]
		public void ScrubIDsDropsClassAndGenericIDs()
		{
			string[] ids = { "PCI\\CC_0300", "PCI\\VEN_8086&DEV_1234", "USB\\Composite", "USB\\Class_03", "*PNP0303", "ACPI\\xpnp0A03", "USB\\DevClass_00", "HID\\VID_1" };
			Assert.Equal(new[] { "PCI\\VEN_8086&DEV_1234", "HID\\VID_1" }, Device.ScrubIDs(ids));
			Assert.Empty(Device.ScrubIDs(new string[0]));
		}

		/// <summary>
		/// IsDriverOutOfDate depends on DriverUpdateType. With the type a new device starts with, a
		/// record flagged ReportAsOutOfDate counts for nothing. For SyteVia it follows the record's
		/// flag, and a missing record means up to date. For Microsoft, only the presence of
		/// WUDriverUpdateValues decides.
		/// </summary>
		[Fact]
		public void OutOfDateFollowsTheUpdateType()
		{
			Device device = XmlTests.NewDevice("d", "PCI\\X");
			device.DriverUpdateValues = new Device.DriverUpdate { ReportAsOutOfDate = true };
			Assert.False(device.IsDriverOutOfDate);
			Assert.True(device.IsDriverUpToDate);

			device.DriverUpdateType = Device.DriverUpdateTypes.SyteVia;
			Assert.True(device.IsDriverOutOfDate);
			device.DriverUpdateValues.ReportAsOutOfDate = false;
			Assert.False(device.IsDriverOutOfDate);
			device.DriverUpdateValues = null;
			Assert.True(device.IsDriverUpToDate);

			device.DriverUpdateType = Device.DriverUpdateTypes.Microsoft;
			Assert.False(device.IsDriverOutOfDate);
			device.WUDriverUpdateValues = new Device.WUDriverUpdate();
			Assert.True(device.IsDriverOutOfDate);
			Assert.False(device.IsDriverUpToDate);
		}

		/// <summary>
		/// HasNoDriver ignores DriverProvider but turns false once DriverDate is set.
		/// </summary>
		[Fact]
		public void HasNoDriverIgnoresTheProvider()
		{
			Device device = new Device { DriverProvider = "Acme" };
			Assert.True(device.HasNoDriver);
			device.DriverDate = "3/7/2015";
			Assert.False(device.HasNoDriver);
		}

		/// <summary>
		/// FindHardwareID returns an empty string when the device has no IDs, but null when IDs
		/// exist and none fits the fragment. The match is case-sensitive, so "ven" misses "VEN_".
		/// AddHardwareID replaces the array instead of changing it, so the earlier reference
		/// `first` still holds one ID. DeviceID is the first hardware ID.
		/// </summary>
		[Fact]
		public void HardwareIDsAreAddedAndFound()
		{
			Device device = new Device();
			Assert.Equal(string.Empty, device.FindHardwareID("VEN"));
			device.AddHardwareID("PCI\\VEN_1");
			string[] first = device.HardwareIDs;
			device.AddHardwareID("PCI\\VEN_2");
			Assert.Single(first);
			Assert.Equal(new[] { "PCI\\VEN_1", "PCI\\VEN_2" }, device.HardwareIDs);
			Assert.Equal("PCI\\VEN_2", device.FindHardwareID("_2"));
			Assert.Null(device.FindHardwareID("ven"));
			Assert.Equal("PCI\\VEN_1", device.DeviceID);
		}

		/// <summary>
		/// Clone gives the copy its own update record and hardware ID array. It drops the null
		/// entry from AlternateDriverUpdateValues (two in, one out) and keeps the update type. The
		/// copy still equals the source under ==.
		/// </summary>
		[Fact]
		public void CloneCopiesDeeply()
		{
			Device device = NewDevice("Old", "{A}", false, "1.0", true);
			device.AlternateDriverUpdateValues = new[] { new Device.DriverUpdate { RecommendedDriverVersion = "0.9" }, null };
			Device copy = (Device)device.Clone();
			Assert.NotSame(device.DriverUpdateValues, copy.DriverUpdateValues);
			Assert.Equal("guid-Old", copy.DriverUpdateValues.RecommendedDriverGUID);
			Assert.Equal("0.9", Assert.Single(copy.AlternateDriverUpdateValues).RecommendedDriverVersion);
			Assert.NotSame(device.HardwareIDs, copy.HardwareIDs);
			Assert.True(copy == device);
			Assert.Equal(Device.DriverUpdateTypes.SyteVia, copy.DriverUpdateType);
		}

		/// <summary>
		/// Assigning IWUDriverUpdate fills WUDriverUpdateValues from the update. MatchedOn comes
		/// from the driver hardware ID, the driver date becomes text, and the reboot flag comes
		/// from the reboot behaviour. UniqueID comes from the identity and the KB IDs are copied.
		/// MoreInfoUrls stays null. FileName is the text after the underscore in the download's
		/// file name, so "abc_nv.cab" gives "nv.cab".
		/// </summary>
		[Fact]
		public void WindowsUpdateObjectFillsWUValuesOnce()
		{
			WindowsDriverUpdate update = new WindowsDriverUpdate { Title = "NVIDIA display", DriverHardwareID = "PCI\\VEN_10DE", DriverProvider = "NVIDIA", DriverVerDate = new DateTime(2015, 3, 7), MsrcSeverity = "Important" };
			update.InstallationBehavior.RebootBehavior = InstallationRebootBehavior.irbAlwaysRequiresReboot;
			update.Identity.UpdateID = "u-1";
			update.KBArticleIDs.Add("KB123");
			update.DownloadContents.Add(new UpdateDownloadContent { DownloadUrl = "http://wu.example/abc_nv.cab" });

			Device device = new Device();
			device.IWUDriverUpdate = update;
			Device.WUDriverUpdate values = device.WUDriverUpdateValues;
			Assert.Equal("PCI\\VEN_10DE", values.MatchedOn);
			Assert.Equal("3/7/2015", values.DriverDate);
			Assert.True(values.RequiresReboot);
			Assert.Equal("u-1", values.UniqueID);
			Assert.Equal(new[] { "KB123" }, values.KBArticleIDs);
			Assert.Null(values.MoreInfoUrls);
			Assert.Equal("nv.cab", values.FileName);

			// A second assignment leaves the values already filled in place: the very same object
			// comes back.
			device.IWUDriverUpdate = new WindowsDriverUpdate();
			Assert.Same(values, device.WUDriverUpdateValues);
		}

		/// <summary>
		/// Old and Chipset are both out of date, but Chipset counts only as a system device, so
		/// each of the four counts is one. Filter flags combine as a union and keep list order.
		/// Chipset appears under both OutOfDate and System.
		/// </summary>
		[Fact]
		public void DeviceListCountsFiltersAndSorts()
		{
			DeviceList list = new DeviceList(NewDevices());
			Assert.Equal(1, list.BadDeviceCount);
			Assert.Equal(1, list.NoDeviceDriverCount);
			Assert.Equal(1, list.SystemDeviceCount);
			Assert.Equal(1, list.GoodDeviceCount);

			Assert.Equal(new[] { "Bare" }, list.Filter(DeviceStates.NoDriver).Select(d => d.Description));
			Assert.Equal(new[] { "Old", "Chipset" }, list.Filter(DeviceStates.OutOfDate).Select(d => d.Description));
			Assert.Equal(new[] { "current" }, list.Filter(DeviceStates.UpToDate).Select(d => d.Description));
			Assert.Equal(new[] { "Chipset" }, list.Filter(DeviceStates.System).Select(d => d.Description));
			Assert.Equal(new[] { "current", "Bare" }, list.Filter(DeviceStates.UpToDate | DeviceStates.NoDriver).Select(d => d.Description));
			Assert.Equal(new[] { "Old", "Chipset" }, list.Filter(DeviceStates.OutOfDate | DeviceStates.System).Select(d => d.Description));

			// list[1] is "current". Once it is unplugged, the "{a}" filter skips it and returns
			// only Old, whose "{A}" matches with case ignored.
			list[1].IsUnplugged = true;
			Assert.Equal(new[] { "Old" }, list.Filter("{a}").Select(d => d.Description));

			// Sort goes by Description but puts "current" between Chipset and Old, so the order is
			// not by character code.
			list.Sort();
			Assert.Equal(new[] { "Bare", "Chipset", "current", "Old" }, list.Select(d => d.Description));
		}

		/// <summary>
		/// CreateDeviceDictionary groups by Class in first-seen order. The counts match
		/// DeviceList's, and filtered dictionaries keep device order.
		/// </summary>
		[Fact]
		public void DeviceDictionaryGroupsCountsFiltersAndRemoves()
		{
			List<Device> devices = NewDevices();
			DeviceDictionary dictionary = DeviceDictionary.CreateDeviceDictionary(devices);
			Assert.Equal(new[] { "Display", "Net" }, dictionary.Classes);
			// Adding a device that is already present returns false and leaves the total at four.
			Assert.False(dictionary.Add("Display", devices[0]));
			Assert.Equal(4, dictionary.TotalDeviceCount);
			Assert.Equal(1, dictionary.BadDeviceCount);
			Assert.Equal(1, dictionary.NoDeviceDriverCount);
			Assert.Equal(1, dictionary.SystemDeviceCount);
			Assert.Equal(1, dictionary.GoodDeviceCount);

			Assert.Equal(new[] { "Old", "Chipset" }, dictionary.Filter(DeviceStates.OutOfDate).Devices.Select(d => d.Description));
			Assert.Equal(new[] { "current" }, dictionary.Filter(DeviceStates.UpToDate).Devices.Select(d => d.Description));
			Assert.Equal(new[] { "Bare", "Chipset" }, dictionary.Filter(DeviceStates.NoDriver | DeviceStates.System).Devices.Select(d => d.Description));
			Assert.Equal(new[] { "Old", "Chipset" }, dictionary.Filter(DeviceStates.OutOfDate | DeviceStates.System).Devices.Select(d => d.Description));
			// Filtering a class the dictionary does not hold returns null rather than an empty
			// result.
			Assert.Null(dictionary.Filter("Sound", DeviceStates.System));
			// The class GUID filter trims spaces and ignores case, so " {b} " finds both "{B}"
			// devices.
			Assert.Equal(new[] { "Bare", "Chipset" }, dictionary.Filter(" {b} ").Devices.Select(d => d.Description));

			dictionary.Remove(devices[0]);
			dictionary.Remove(devices[1]);
			Assert.Equal(new[] { "Net" }, dictionary.Classes);
			// Removing both Display devices drops that class. InvalidateCounts is called before
			// the total is read again, which then shows 4 − 2 = 2.
			dictionary.InvalidateCounts();
			Assert.Equal(2, dictionary.TotalDeviceCount);
		}

		/// <summary>
		/// With Sort on, class names starting with » go after the others, and each group is in name
		/// order.
		/// </summary>
		[Fact]
		public void SortedClassesPutMarkedNamesLastAndANullClassHoldsNoDevices()
		{
			List<Device> devices = NewDevices();
			DeviceDictionary dictionary = new DeviceDictionary { Sort = true };
			dictionary["»Unknown B"] = new[] { devices[0] };
			// A null assignment still creates the class. Reading it gives an empty array, it adds
			// nothing to the three devices, and FindDevice on it returns null. Filtering it gives
			// an empty result, not null.
			dictionary["»Unknown A"] = null;
			dictionary["Net"] = new[] { devices[2] };
			dictionary["Display"] = new[] { devices[1] };
			Assert.Equal(new[] { "Display", "Net", "»Unknown A", "»Unknown B" }, dictionary.Classes);
			Assert.Equal(3, dictionary.Devices.Length);
			Assert.Empty(dictionary["»Unknown A"]);
			Assert.Equal("»Unknown B", dictionary.GetDeviceClass(devices[0]));
			Assert.Null(dictionary.FindDevice("»Unknown A", devices[0]));
			Assert.Empty(dictionary.Filter("»Unknown A", DeviceStates.OutOfDate));
		}

		/// <summary>
		/// Equality and hashing go by the first hardware ID with case ignored, so "PCI\VEN_Old" and
		/// "pci\ven_old" are equal and the HashSet keeps one.
		/// </summary>
		[Fact]
		public void DevicesAreEqualByTheirFirstHardwareID()
		{
			Device device = NewDevice("Old", "{A}", false, "1.0", true);
			Device same = XmlTests.NewDevice("Old too", "pci\\ven_old");
			Assert.True(device == same);
			Assert.Single(new HashSet<Device> { device, same });

			// A device with no hardware IDs is not equal to another bare device, nor to one with
			// IDs.
			Device bare = new Device();
			Assert.False(bare == new Device());
			Assert.False(bare.Equals(device));
		}

		/// <summary>
		/// GetDuplicateDevices returns the other devices that are reported out of date and share
		/// the reference's recommended GUID or driver ID, in input order and without the reference.
		/// b matches by GUID and d by ID 5. c shares the GUID but is not reported out of date, so
		/// it is left out. A reference with no update record gives an empty result.
		/// </summary>
		[Fact]
		public void DuplicatesShareTheRecommendedDriver()
		{
			Device a = NewDevice("A", "{A}", false, "1.0", true);
			Device b = NewDevice("B", "{A}", false, "1.0", true);
			Device c = NewDevice("C", "{A}", false, "1.0", false);
			Device d = NewDevice("D", "{A}", false, "1.0", true);
			b.DriverUpdateValues.RecommendedDriverGUID = a.DriverUpdateValues.RecommendedDriverGUID;
			c.DriverUpdateValues.RecommendedDriverGUID = a.DriverUpdateValues.RecommendedDriverGUID;
			d.DriverUpdateValues.RecommendedDriverID = 5;
			a.DriverUpdateValues.RecommendedDriverID = 5;
			Device none = XmlTests.NewDevice("None", "X");

			Assert.Equal(new[] { b, d }, DeviceDictionary.GetDuplicateDevices(new[] { a, b, c, d, none }, a));
			Assert.Empty(DeviceDictionary.GetDuplicateDevices(new[] { a, b }, none));
		}

		/// <summary>
		/// WriteXml writes inside an element the caller opens and closes. ReadXml restores the
		/// classes, including the empty one, plus the devices in order and the counts, and the copy
		/// supports Remove.
		/// </summary>
		[Fact]
		public void DeviceDictionaryRoundTripsThroughXml()
		{
			DeviceDictionary dictionary = DeviceDictionary.CreateDeviceDictionary(NewDevices());
			dictionary["Empty"] = new Device[0];
			StringBuilder sb = new StringBuilder();
			using (XmlWriter writer = XmlWriter.Create(sb))
			{
				writer.WriteStartElement("deviceDictionary", "http://api.sytevia.types/2010/9");
				dictionary.WriteXml(writer);
				writer.WriteEndElement();
			}

			DeviceDictionary copy = new DeviceDictionary();
			XmlReader reader = XmlReader.Create(new StringReader(sb.ToString()));
			reader.MoveToContent();
			copy.ReadXml(reader);
			Assert.Equal(new[] { "Display", "Net", "Empty" }, copy.Classes);
			Assert.Equal(new[] { "Old", "current", "Bare", "Chipset" }, copy.Devices.Select(d => d.Description));
			Assert.Equal(1, copy.BadDeviceCount);
			copy.Remove(copy.Devices[0]);
			Assert.Equal(3, copy.Devices.Length);

			// A self-closing deviceDictionary element is read and consumed, leaving the reader on
			// the next sibling.
			XmlReader empty = XmlReader.Create(new StringReader("<machine><deviceDictionary/><next/></machine>"));
			empty.ReadStartElement("machine");
			copy.ReadXml(empty);
			Assert.Equal("next", empty.LocalName);
		}
	}
}
