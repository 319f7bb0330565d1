using System;
using System.Collections.Generic;
using System.IO;
using System.ServiceModel;
using SyteVia.API.Common;
using SyteVia.API.Common.Data;
using SyteVia.API.Services.Messages;
using SyteVia.API.Types;

namespace SyteVia.API.Services
{
	/// <summary>
	/// Driver scans, alternate drivers, software updates and file downloads, from the catalogue.
	/// </summary>
	public class DriverService : APIServiceBase, IDriverService
	{
		private static readonly object _DownloadLogLock = new object();

		public DriverService(Catalog catalog)
			: base(catalog)
		{
		}

		#region Driver Scan

		/// <summary>
		/// Orders driver versions as System.Version where both parse, otherwise as text.
		/// </summary>
		public static int CompareVersions(string a, string b)
		{
			Version va, vb;
			if (Version.TryParse(a, out va) && Version.TryParse(b, out vb))
				return va.CompareTo(vb);
			return string.Compare(a ?? string.Empty, b ?? string.Empty, StringComparison.OrdinalIgnoreCase);
		}

		/// <summary>
		/// The catalogue drivers that fit the device on the system, newest first. The candidate
		/// IDs are the scrubbed hardware IDs, then the scrubbed compatible IDs; the first that any
		/// driver fits decides, and comes back as matchedOn.
		/// </summary>
		public List<Device.DriverUpdate> FindDrivers(Device device, OperatingSystems os, out string matchedOn)
		{
			List<string> candidates = new List<string>();
			if (device.HardwareIDs != null)
				candidates.AddRange(Device.ScrubIDs(device.HardwareIDs));
			if (device.CompatibleIDs != null)
				candidates.AddRange(Device.ScrubIDs(device.CompatibleIDs));

			foreach (string candidate in candidates)
			{
				List<Device.DriverUpdate> fitting = new List<Device.DriverUpdate>();
				foreach (Device driver in Catalog.Drivers)
				{
					Device.DriverUpdate update = driver.DriverUpdateValues;
					if (update == null || driver.HardwareIDs == null)
						continue;
					if (!Array.Exists(driver.HardwareIDs, delegate(string id) { return string.Equals(id, candidate, StringComparison.OrdinalIgnoreCase); }))
						continue;
					if (update.MatchingOS.HasValue && update.MatchingOS.Value != os)
						continue;
					fitting.Add(update);
				}
				if (fitting.Count > 0)
				{
					fitting.Sort(delegate(Device.DriverUpdate x, Device.DriverUpdate y) { return CompareVersions(y.RecommendedDriverVersion, x.RecommendedDriverVersion); });
					matchedOn = candidate;
					return fitting;
				}
			}
			matchedOn = null;
			return new List<Device.DriverUpdate>();
		}

		/// <summary>
		/// A copy of the catalogue driver for the device: out of date when the device has no
		/// driver or an older one.
		/// </summary>
		private static Device.DriverUpdate HandOver(Device device, Device.DriverUpdate driver, string matchedOn, OperatingSystems os)
		{
			Device.DriverUpdate update = (Device.DriverUpdate)driver.Clone();
			update.MatchedOn = matchedOn;
			update.MatchingOS = os;
			update.ReportAsOutOfDate = device.HasNoDriver || CompareVersions(device.DriverVersion, driver.RecommendedDriverVersion) < 0;
			return update;
		}

		/// <summary>
		/// Gives each device that a driver fits the recommended driver or, for exact matches, the
		/// one of its own version. A device that nothing fits is left as it came.
		/// </summary>
		private void ScanDevices(MachineData machineData, bool exactMatches)
		{
			if (machineData.Devices == null)
				return;

			foreach (Device device in machineData.Devices)
			{
				string matchedOn;
				List<Device.DriverUpdate> fitting = FindDrivers(device, machineData.OperatingSystem, out matchedOn);
				Device.DriverUpdate driver = exactMatches
					? fitting.Find(delegate(Device.DriverUpdate d) { return CompareVersions(d.RecommendedDriverVersion, device.DriverVersion) == 0; })
					: (fitting.Count > 0 ? fitting[0] : null);
				if (driver == null)
					continue;

				device.DriverUpdateValues = HandOver(device, driver, matchedOn, machineData.OperatingSystem);
				if (exactMatches)
					device.DriverUpdateValues.ReportAsOutOfDate = false;
				device.DriverUpdateType = Device.DriverUpdateTypes.SyteVia;
			}
		}

		public MachineDataResponse GetDriverUpdates(MachineDataRequest msg)
		{
			CheckAPIKey(msg);
			ScanDevices(msg.MachineData, false);
			return new MachineDataResponse(msg.MachineData);
		}

		public MachineDataResponse GetDriverExactMatches(MachineDataRequest msg)
		{
			CheckAPIKey(msg);
			ScanDevices(msg.MachineData, true);
			return new MachineDataResponse(msg.MachineData);
		}

		/// <summary>
		/// The device's alternates become every fitting driver but the recommended one, newest
		/// first.
		/// </summary>
		public AlternateDriverUpdatesResponse GetAlternateDriverUpdates(AlternateDriverUpdatesRequest msg)
		{
			CheckAPIKey(msg);
			AlternateDriverUpdates alternates = msg.AlternateDriverUpdates;
			Device device = alternates.Device;
			string matchedOn;
			List<Device.DriverUpdate> fitting = FindDrivers(device, alternates.OperatingSystem, out matchedOn);
			if (fitting.Count > 0)
				fitting.RemoveAt(0);
			device.AlternateDriverUpdateValues = fitting.ConvertAll(delegate(Device.DriverUpdate d) { return HandOver(device, d, matchedOn, alternates.OperatingSystem); }).ToArray();
			return new AlternateDriverUpdatesResponse(alternates);
		}

		/// <summary>
		/// Runs the driver scan over a machine with no devices; a failure reaches the caller as a
		/// fault.
		/// </summary>
		public APIMessageResponse MonitorScan()
		{
			ScanDevices(new MachineData(), false);
			return new APIMessageResponse("OK");
		}

		#endregion

		#region Software

		/// <summary>
		/// The machine's software becomes the catalogue software meant for its model or its
		/// motherboard model, their product lines or manufacturers, and its system.
		/// </summary>
		public MachineDataResponse GetSoftwareUpdates(MachineDataRequest msg)
		{
			CheckAPIKey(msg);
			MachineData machineData = msg.MachineData;
			List<Model> models = FindModels(machineData.Manufacturer, machineData.Model, ManufacturerTypes.Manufacturer);
			models.AddRange(FindModels(machineData.MBManufacturer, machineData.MBModel, ManufacturerTypes.Motherboard));

			machineData.Software = Catalog.SoftwareUpdates.FindAll(delegate(CatalogSoftware entry)
			{
				Software software = entry.Software;
				if (!software.MatchType.HasValue || (software.MatchingOS.HasValue && software.MatchingOS.Value != machineData.OperatingSystem))
					return false;
				return models.Exists(delegate(Model m)
				{
					switch (software.MatchType.Value)
					{
						case ManProdModTypes.Manufacturer:
							return entry.For == m.ManufacturerID;
						case ManProdModTypes.ProductLine:
							return entry.For == m.ProductLineID;
						default:
							return entry.For == m.ID;
					}
				});
			}).ConvertAll(delegate(CatalogSoftware entry) { return entry.Software; });
			return new MachineDataResponse(machineData);
		}

		#endregion

		#region File Downloads

		public FileDownloadResponse GetDriverFileDownload(IdentifierRequest msg)
		{
			return GetFileDownload(msg);
		}

		public FileDownloadResponse GetSoftwareFileDownload(IdentifierRequest msg)
		{
			return GetFileDownload(msg);
		}

		/// <summary>
		/// The catalogue's file download for the GUID in Id; none for a GUID it lacks.
		/// </summary>
		private FileDownloadResponse GetFileDownload(IdentifierRequest msg)
		{
			CheckAPIKey(msg);
			FileDownload fileDownload;
			Catalog.Files.TryGetValue(msg.Id ?? string.Empty, out fileDownload);
			return new FileDownloadResponse(msg.Id, fileDownload);
		}

		public APIMessageResponse DriverFileDownloadStarting(IdentifierRequest msg)
		{
			return LogDownload(msg, "Starting");
		}

		public APIMessageResponse DriverFileDownloadComplete(IdentifierRequest msg)
		{
			return LogDownload(msg, "Complete");
		}

		/// <summary>
		/// Appends "UTC time, stage, GUID, user token", tab-separated, to downloads.log beside the
		/// catalogue file, for a driver GUID the catalogue holds.
		/// </summary>
		private APIMessageResponse LogDownload(IdentifierRequest msg, string stage)
		{
			CheckAPIKey(msg);
			if (!Catalog.Drivers.Exists(delegate(Device d) { return d.DriverUpdateValues != null && string.Equals(d.DriverUpdateValues.RecommendedDriverGUID, msg.Id, StringComparison.OrdinalIgnoreCase); }))
				throw new FaultException("Unknown driver GUID: " + msg.Id);

			string line = string.Join("\t", DateTime.UtcNow.ToString("o"), stage, msg.Id, msg.UserToken) + Environment.NewLine;
			lock (_DownloadLogLock)
			{
				File.AppendAllText(Path.Combine(Path.GetDirectoryName(Catalog.FileName), "downloads.log"), line);
			}
			return new APIMessageResponse(msg.Id);
		}

		#endregion
	}
}
