using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using SyteVia.API.Common.Serialization;
using SyteVia.API.Types;

namespace SyteVia.API.Common.Data
{
	/// <summary>
	/// A user account: the licence GetUserAccountInfo answers for a user token.
	/// </summary>
	public class CatalogAccount
	{
		private string _UserToken;
		public string UserToken { get { return _UserToken; } set { _UserToken = value; } }
		private string _RegistrationKey;
		public string RegistrationKey { get { return _RegistrationKey; } set { _RegistrationKey = value; } }
		private DateTime? _LicenseExpiration;
		public DateTime? LicenseExpiration { get { return _LicenseExpiration; } set { _LicenseExpiration = value; } }
		private int _LicensesRemaining;
		public int LicensesRemaining { get { return _LicensesRemaining; } set { _LicensesRemaining = value; } }
	}

	/// <summary>
	/// Software meant for the manufacturer, product line or model whose ID is For.
	/// </summary>
	public class CatalogSoftware
	{
		private string _For;
		public string For { get { return _For; } set { _For = value; } }
		private Software _Software;
		public Software Software { get { return _Software; } set { _Software = value; } }
	}

	/// <summary>
	/// The catalogue the services answer from, loaded from an XML file with the types' own
	/// readers. On load each product line gets the manufacturer of its manufacturerID and each
	/// model the product line of its productLineID.
	/// </summary>
	public class Catalog
	{
		#region Fields

		private string _FileName;
		private List<string> _APIKeys = new List<string>();
		private List<Manufacturer> _Manufacturers = new List<Manufacturer>();
		private List<ProductLine> _ProductLines = new List<ProductLine>();
		private List<Model> _Models = new List<Model>();
		private List<Device> _Drivers = new List<Device>();
		private List<CatalogSoftware> _SoftwareUpdates = new List<CatalogSoftware>();
		private Dictionary<string, FileDownload> _Files = new Dictionary<string, FileDownload>(StringComparer.OrdinalIgnoreCase);
		private List<WhiteLabelMetaData> _WhiteLabels = new List<WhiteLabelMetaData>();
		private List<CatalogAccount> _Accounts = new List<CatalogAccount>();

		#endregion

		#region Properties

		/// <summary>
		/// The full path of the file the catalogue was loaded from.
		/// </summary>
		public string FileName { get { return _FileName; } }
		public List<string> APIKeys { get { return _APIKeys; } }
		public List<Manufacturer> Manufacturers { get { return _Manufacturers; } }
		public List<ProductLine> ProductLines { get { return _ProductLines; } }
		public List<Model> Models { get { return _Models; } }

		/// <summary>
		/// Each driver is a device with its hardwareIDs and its driverUpdateValues.
		/// </summary>
		public List<Device> Drivers { get { return _Drivers; } }
		public List<CatalogSoftware> SoftwareUpdates { get { return _SoftwareUpdates; } }

		/// <summary>
		/// The file downloads by driver or software GUID.
		/// </summary>
		public Dictionary<string, FileDownload> Files { get { return _Files; } }
		public List<WhiteLabelMetaData> WhiteLabels { get { return _WhiteLabels; } }
		public List<CatalogAccount> Accounts { get { return _Accounts; } }

		#endregion

		#region Load

		/// <summary>
		/// Loads the catalogue file. A missing file throws FileNotFoundException and a malformed
		/// one XmlException or FormatException.
		/// </summary>
		public static Catalog Load(string fileName)
		{
			Catalog catalog = new Catalog();
			catalog._FileName = Path.GetFullPath(fileName);

			XmlReaderSettings settings = new XmlReaderSettings();
			settings.IgnoreComments = true;
			settings.IgnoreWhitespace = true;
			using (XmlReader reader = XmlReader.Create(catalog._FileName, settings))
			{
				reader.MoveToContent();
				if (reader.LocalName != "catalog")
					throw new XmlException("The catalogue's root element must be catalog.");
				SerializationUtility.ReadXml(reader, catalog.ReadSection);
			}
			catalog.Link();
			return catalog;
		}

		private void ReadSection(XmlReaderHelper section)
		{
			switch (section.LocalName)
			{
				case "apiKeys":
					SerializationUtility.ReadXml(section.XmlReader, delegate(XmlReaderHelper item) { _APIKeys.Add(item.ReadElementAsString().Trim()); });
					break;
				case "manufacturers":
					SerializationUtility.ReadXml(section.XmlReader, delegate(XmlReaderHelper item) { _Manufacturers.Add(item.ReadElementAsObject<Manufacturer>()); });
					break;
				case "productLines":
					SerializationUtility.ReadXml(section.XmlReader, delegate(XmlReaderHelper item) { _ProductLines.Add(item.ReadElementAsObject<ProductLine>()); });
					break;
				case "models":
					SerializationUtility.ReadXml(section.XmlReader, delegate(XmlReaderHelper item) { _Models.Add(item.ReadElementAsObject<Model>()); });
					break;
				case "drivers":
					SerializationUtility.ReadXml(section.XmlReader, delegate(XmlReaderHelper item) { _Drivers.Add(item.ReadElementAsObject<Device>()); });
					break;
				case "softwareUpdates":
					SerializationUtility.ReadXml(section.XmlReader, delegate(XmlReaderHelper item)
					{
						CatalogSoftware entry = new CatalogSoftware();
						entry.For = item.XmlReader.GetAttribute("for");
						entry.Software = item.ReadElementAsObject<Software>();
						_SoftwareUpdates.Add(entry);
					});
					break;
				case "files":
					SerializationUtility.ReadXml(section.XmlReader, delegate(XmlReaderHelper item)
					{
						string guid = item.XmlReader.GetAttribute("guid");
						_Files[guid] = item.ReadElementAsObject<FileDownload>();
					});
					break;
				case "whiteLabels":
					SerializationUtility.ReadXml(section.XmlReader, delegate(XmlReaderHelper item) { _WhiteLabels.Add(item.ReadElementAsObject<WhiteLabelMetaData>()); });
					break;
				case "accounts":
					SerializationUtility.ReadXml(section.XmlReader, delegate(XmlReaderHelper item)
					{
						XmlReader reader = item.XmlReader;
						CatalogAccount account = new CatalogAccount();
						account.UserToken = reader.GetAttribute("userToken");
						account.RegistrationKey = reader.GetAttribute("registrationKey");
						string expiration = reader.GetAttribute("licenseExpiration");
						if (!string.IsNullOrEmpty(expiration))
							account.LicenseExpiration = XmlConvert.ToDateTime(expiration, XmlDateTimeSerializationMode.RoundtripKind);
						account.LicensesRemaining = XmlConvert.ToInt32(SafeValue.String(reader.GetAttribute("licensesRemaining"), "0"));
						reader.Skip();
						_Accounts.Add(account);
					});
					break;
				default:
					throw new XmlException("Unknown catalogue section: " + section.LocalName);
			}
		}

		/// <summary>
		/// Gives each product line the manufacturer of its manufacturerID and each model the product
		/// line of its productLineID, so names, full names and types flow through their getters.
		/// </summary>
		private void Link()
		{
			foreach (ProductLine productLine in _ProductLines)
			{
				Manufacturer manufacturer = _Manufacturers.Find(delegate(Manufacturer m) { return m.ID == productLine.ManufacturerID; });
				if (manufacturer != null)
					productLine.Manufacturer = manufacturer;
			}
			foreach (Model model in _Models)
			{
				ProductLine productLine = _ProductLines.Find(delegate(ProductLine p) { return p.ID == model.ProductLineID; });
				if (productLine != null)
					model.ProductLine = productLine;
			}
		}

		#endregion

		/// <summary>
		/// Whether the key is one of the catalogue's API keys; an empty key never is.
		/// </summary>
		public bool IsValidAPIKey(string apiKey)
		{
			return !string.IsNullOrEmpty(apiKey) && _APIKeys.Contains(apiKey);
		}
	}
}
