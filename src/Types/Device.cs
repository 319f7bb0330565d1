/*
 * Models a hardware device on the machine: its current driver details, its hardware and compatible
 * IDs, and two kinds of candidate driver update. The first kind is a DriverUpdate record; the
 * second is a WUDriverUpdate record built from a Windows Update Agent driver update. Two devices
 * are equal, and hash alike, when their first hardware IDs match ignoring case. DriverUpdateType
 * chooses which of the two update records decides whether the driver is reported out of date.
 * Device, DriverUpdate and WUDriverUpdate each write their elements in a fixed order in WriteXml,
 * read them back one element at a time in ReadXmlItem, and copy themselves field by field in
 * CopyFrom after the base class copy. ScrubIDs is a standalone filter that drops generic IDs from
 * a list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using SyteVia.API.Common;
using SyteVia.API.Common.Serialization;
using SyteVia.API.Common.Types;
using WUApiLib;

namespace SyteVia.API.Types
{
	/// <summary>
	/// Because the type implements IXmlSerializable, XmlSerializer calls into the type for reading
	/// and writing and does not use the property attributes. The Order values on the properties
	/// match the element order that WriteXml produces, and XmlSchemaProvider points at DeviceSchema
	/// for the schema.
	/// </summary>
	[Serializable, XmlRoot("device", Namespace = APIBase.NS), XmlSchemaProvider("DeviceSchema")]
	public class Device : APIBase, IXmlSerializable
	{
		/// <summary>
		/// Selects which record IsDriverOutOfDate consults: SyteVia uses DriverUpdateValues,
		/// Microsoft uses WUDriverUpdateValues, and None, the default of a new Device, makes it
		/// report false. The value travels in XML by its name, for example "Microsoft".
		/// </summary>
		public enum DriverUpdateTypes
		{
			None,
			SyteVia,
			Microsoft,
		}

		#region Fields

		/// <summary>
		/// Of the fields declared here, only this one lacks [NonSerialized], so binary
		/// serialization keeps the instance ID and drops the rest. XML is the reverse: InstanceID
		/// is ignored by the attributes and never written by WriteXml.
		/// </summary>
		string _instanceID;

		[NonSerialized]
		string _deviceKey;

		[NonSerialized]
		string _driverDate;

		[NonSerialized]
		string _driverDescription = string.Empty;

		[NonSerialized]
		string _driverProvider = string.Empty;

		[NonSerialized]
		string _driverVersion = string.Empty;

		[NonSerialized]
		string _description = string.Empty;

		[NonSerialized]
		string _manufacturer = string.Empty;

		[NonSerialized]
		bool _isSystem;

		[NonSerialized]
		bool _isUnplugged;

		[NonSerialized]
		string[] _hardwareIDs;

		[NonSerialized]
		string[] _compatibleIDs;

		/// <summary>
		/// Holds the primary DriverUpdate record, exposed as DriverUpdateValues and written as
		/// "driverUpdateValues". CopyFrom passes it through Clone() rather than assigning it by
		/// reference.
		/// </summary>
		[NonSerialized]
		DriverUpdate _driverUpdate;

		/// <summary>
		/// Holds the alternate records behind AlternateDriverUpdateValues; CopyFrom drops null
		/// entries when copying this array.
		/// </summary>
		[NonSerialized]
		DriverUpdate[] _driverUpdates;

		[NonSerialized]
		string _class;

		[NonSerialized]
		string _classGUID;

		[NonSerialized]
		SupportFile[] _driverFiles;

		[NonSerialized]
		KnowledgeBaseArticle[] _knowledgebaseArticles;

		/// <summary>
		/// The converted Windows Update record; the IWUDriverUpdate setter fills it only while it
		/// is still null.
		/// </summary>
		[NonSerialized]
		WUDriverUpdate _wuDriverUpdate;

		[NonSerialized]
		DriverUpdateTypes _driverUpdateType;

		/// <summary>
		/// The raw Windows Update Agent object. It is neither written to XML nor copied by
		/// CopyFrom, so only WUDriverUpdateValues survives those paths.
		/// </summary>
		[NonSerialized]
		IWindowsDriverUpdate _iWUDriverUpdate;
		#endregion

		/// <summary>
		/// Named in the XmlSchemaProvider attribute; hands the Device type and the schema set to
		/// the base GetSchema and returns the qualified name that comes back.
		/// </summary>
		public static XmlQualifiedName DeviceSchema(XmlSchemaSet xs)
		{
			return GetSchema(typeof(Device), xs);
		}

		/// <summary>
		/// Returns the IDs that match none of the reject patterns, in their original order and with
		/// duplicates kept. For example, from "PCI\VEN_8086&amp;DEV_1234", "PCI\CC_0300" and
		/// "*PNP0A03" only the first survives: the second starts with PCI\CC and the third starts
		/// with an asterisk. If every ID is rejected, the result is an empty array, not null.
		/// </summary>
		public static string[] ScrubIDs(string[] hardwareIDs)
		{
			bool rejected;

			List<Regex> rejectSet;
			List<string> ids;

			// The patterns are built on each call and all ignore case; the first one that matches
			// rejects the ID and ends the inner loop.
			rejectSet = new List<Regex>(5);
			rejectSet.Add(new Regex("^PCI\\\\CC", RegexOptions.IgnoreCase));
			rejectSet.Add(new Regex("^USB\\\\Composite$", RegexOptions.IgnoreCase));
			// Both USB class patterns are anchored at both ends and need exactly two word
			// characters after the underscore. So "USB\Class_09" is rejected, while
			// "USB\Class_09&SubClass_00" is kept.
			rejectSet.Add(new Regex("^USB\\\\Class_\\w\\w$", RegexOptions.IgnoreCase));
			rejectSet.Add(new Regex("^\\*", RegexOptions.IgnoreCase));
			rejectSet.Add(new Regex("^USB\\\\DevClass_\\w\\w$", RegexOptions.IgnoreCase));
			// With no anchors, this pattern rejects any ID that contains PNP anywhere, such as
			// "ACPI\PNP0C0A", not only IDs that begin with it.
			rejectSet.Add(new Regex("PNP", RegexOptions.IgnoreCase));

			ids = new List<string>();

			// The array and each of its elements must be non-null: foreach over a null array
			// throws, and Regex.IsMatch throws ArgumentNullException for a null input.
			foreach (string id in hardwareIDs)
			{
				rejected = false;

				foreach (Regex reject in rejectSet)
				{
					if (reject.IsMatch(id))
					{
						rejected = true;
						break;
					}
				}

				if (rejected)
					continue;

				ids.Add(id);
			}

			return ids.ToArray();
		}

		/// <summary>
		/// Public parameterless constructor, which XmlSerializer requires. InstanceID, DeviceKey,
		/// DriverDate, Class and ClassGUID start null, as do every array and update record; the
		/// other string fields start as empty strings.
		/// </summary>
		public Device()
		{
		}

		#region Properties

		[XmlIgnore]
		public string DeviceID
		{
			// This takes the first hardware ID, upper-cased, or null when there is none. The ==
			// operator, and so Equals and GetHashCode, depend on it.
			get { return (HardwareIDs == null || HardwareIDs.Length == 0) ? null : HardwareIDs[0].ToUpper(); }
		}

		/// <summary>
		/// provided by Windows this uniquely identifies the device in the system
		/// </summary>
		[XmlIgnore]
		public string InstanceID
		{
			get { return _instanceID; }
			set { _instanceID = value; }
		}

		/// <summary>
		/// friendly name of device, for example, Network Controller, etc.
		/// </summary>
		[XmlElement("description", Order = 0)]
		public string Description
		{
			get { return _description; }
			set { _description = value; }
		}

		/// <summary>
		/// device manufacturer
		/// </summary>
		[XmlElement("manufacturer", Order = 1)]
		public string Manufacturer
		{
			get { return _manufacturer; }
			set { _manufacturer = value; }
		}

		[XmlElement("deviceKey", Order = 2)]
		public string DeviceKey
		{
			get { return _deviceKey; }
			set { _deviceKey = value; }
		}

		[XmlElement("class", Order = 3)]
		public string Class
		{
			get { return _class; }
			set { _class = value; }
		}

		[XmlElement("classGUID", Order = 4)]
		public string ClassGUID
		{
			get { return _classGUID; }
			set { _classGUID = value; }
		}

		[XmlElement("driverDate", Order = 5, IsNullable = true)]
		public string DriverDate
		{
			get { return _driverDate; }
			set { _driverDate = value; }
		}

		[XmlElement("driverVersion", Order = 6)]
		public string DriverVersion
		{
			get { return _driverVersion; }
			set { _driverVersion = value; }
		}

		[XmlElement("driverDescription", Order = 7)]
		public string DriverDescription
		{
			get { return _driverDescription; }
			set { _driverDescription = value; }
		}

		[XmlElement("driverProvider", Order = 8)]
		public string DriverProvider
		{
			get { return _driverProvider; }
			set { _driverProvider = value; }
		}

		[XmlElement("isSystem", Order = 9)]
		public bool IsSystem
		{
			get { return _isSystem; }
			set { _isSystem = value; }
		}

		/// <summary>
		/// The first element is the source of DeviceID. Assigning a new array, or adding the first
		/// ID to a device that had none, changes equality and the hash code, so avoid that while
		/// the device is a key in a hashed collection.
		/// </summary>
		[XmlArray("hardwareIDs", Order = 10)]
		[XmlArrayItem("hardwareID", typeof(string), IsNullable = false)]
		public string[] HardwareIDs
		{
			get { return _hardwareIDs; }
			set { _hardwareIDs = value; }
		}

		[XmlArray("compatibleIDs", Order = 11)]
		[XmlArrayItem("compatibleID", typeof(string), IsNullable = false)]
		public string[] CompatibleIDs
		{
			get { return _compatibleIDs; }
			set { _compatibleIDs = value; }
		}

		[XmlElement("driverUpdateValues", Order = 12)]
		public DriverUpdate DriverUpdateValues
		{
			get { return _driverUpdate; }
			set { _driverUpdate = value; }
		}

		[XmlElement("isUnplugged", Order = 15)]
		public bool IsUnplugged
		{
			get { return _isUnplugged; }
			set { _isUnplugged = value; }
		}

		[XmlArray("supportFiles", Order = 16)]
		[XmlArrayItem("supportFile", typeof(SupportFile), IsNullable = false)]
		public SupportFile[] SupportFiles
		{
			get { return _driverFiles; }
			set { _driverFiles = value; }
		}

		/// <summary>
		/// True only when the array exists and holds at least one element; a null array and an
		/// empty one both give false.
		/// </summary>
		[XmlIgnore]
		public bool HasSupportFiles
		{
			get
			{
				if (_driverFiles != null)
					return _driverFiles.Length > 0;
				else
					return false;
			}
		}

		[XmlArray("knowledgebaseArticles", Order = 17)]
		[XmlArrayItem("knowledgebaseArticle", typeof(KnowledgeBaseArticle), IsNullable = false)]
		public KnowledgeBaseArticle[] KnowledgebaseArticles
		{
			get { return _knowledgebaseArticles; }
			set { _knowledgebaseArticles = value; }
		}

		[XmlIgnore]
		public bool HasKnowledgebaseArticles
		{
			get
			{
				if (_knowledgebaseArticles != null)
					return _knowledgebaseArticles.Length > 0;
				else
					return false;
			}
		}

		/// <summary>
		/// In XML this is an "alternateDriverUpdateValues" wrapper holding one "driverUpdateValues"
		/// child per record, the same child name ReadXmlItem looks for.
		/// </summary>
		[XmlElement("alternateDriverUpdateValues", Order = 18, IsNullable = true)]
		[XmlArrayItem("driverUpdateValues", typeof(DriverUpdate), IsNullable = false)]
		public DriverUpdate[] AlternateDriverUpdateValues
		{
			get { return _driverUpdates; }
			set { _driverUpdates = value; }
		}

		[XmlElement("wuDriverUpdateValues", Order = 19)]
		public WUDriverUpdate WUDriverUpdateValues
		{
			get { return _wuDriverUpdate; }
			set { _wuDriverUpdate = value; }
		}

		[XmlElement("driverUpdateType", Order = 20)]
		public DriverUpdateTypes DriverUpdateType
		{
			get { return _driverUpdateType; }
			set { _driverUpdateType = value; }
		}

		[XmlIgnore]
		public bool HasDriverUpdateValues
		{
			get { return DriverUpdateValues != null; }
		}

		/// <summary>
		/// Ignores DriverUpdateType. It is false without a primary record and otherwise follows
		/// that record's UpdateFound.
		/// </summary>
		[XmlIgnore]
		public bool IsDriverUpdateFound
		{
			get
			{
				if (!HasDriverUpdateValues)
					return false;

				return DriverUpdateValues.UpdateFound;
			}
		}

		/// <summary>
		/// Follows DriverUpdateType. With SyteVia, the result is the primary record's
		/// ReportAsOutOfDate, or false when there is no record. With Microsoft, any Windows Update
		/// record makes it true, whatever the record contains. With None, it is false.
		/// </summary>
		[XmlIgnore]
		public bool IsDriverOutOfDate
		{
			get
			{
				switch (DriverUpdateType)
				{
					case DriverUpdateTypes.SyteVia:
						if (!HasDriverUpdateValues)
						{
							return false;
						}
						else
						{
							if (DriverUpdateValues.ReportAsOutOfDate)
							{
								return true;
							}
							else
							{
								return false;
							}
						}
					case DriverUpdateTypes.Microsoft:
						if (HasWUDriverUpdateValues)
						{
							return true;
						}
						else
						{
							return false;
						}
				}

				return false;
			}
		}

		/// <summary>
		/// Plain negation, so a device whose DriverUpdateType is None, or that lacks a record of
		/// the chosen kind, counts as up to date.
		/// </summary>
		[XmlIgnore]
		public bool IsDriverUpToDate
		{
			get { return !IsDriverOutOfDate; }
		}

		/// <summary>
		/// True only when DriverDate, Manufacturer, DriverVersion and DriverDescription are all
		/// null or empty. DriverProvider and the class fields are not looked at, and Manufacturer
		/// here is the device manufacturer property.
		/// </summary>
		[XmlIgnore]
		public bool HasNoDriver
		{
			get
			{
				if ((string.IsNullOrEmpty(DriverDate)) && (string.IsNullOrEmpty(Manufacturer)) && (string.IsNullOrEmpty(DriverVersion)) && (string.IsNullOrEmpty(DriverDescription)))
				{
					return true;
				}
				else
				{
					return false;
				}
			}
		}

		/// <summary>
		/// Stores the raw object and builds WUDriverUpdateValues from it only when no converted
		/// record exists yet. Setting a second object therefore keeps the first conversion; set
		/// WUDriverUpdateValues to null first if the record should follow the new object. The value
		/// must not be null while WUDriverUpdateValues is null, since the conversion reads its
		/// members.
		/// </summary>
		[XmlIgnore]
		public IWindowsDriverUpdate IWUDriverUpdate
		{
			get { return _iWUDriverUpdate; }
			set
			{
				_iWUDriverUpdate = value;
				if (WUDriverUpdateValues == null)
					WUDriverUpdateValues = ToWUDriverUpdate(value);
			}
		}

		/// <summary>
		/// Copies a Windows Update Agent driver update into a plain WUDriverUpdate that can be
		/// written to XML and cloned. Scalar properties are assigned directly, the COM string
		/// collections become string arrays, and the date and reboot behaviour are converted along
		/// the way.
		/// </summary>
		private WUDriverUpdate ToWUDriverUpdate(IWindowsDriverUpdate updateIn)
		{
			ArrayList kbArticleIDs;
			ArrayList moreInfoUrls;
			WUDriverUpdate wuDriverUpdate;

			wuDriverUpdate = new WUDriverUpdate();
			wuDriverUpdate.DriverProvider = updateIn.DriverProvider;
			wuDriverUpdate.Description = updateIn.Description;
			wuDriverUpdate.DriverManufacturer = updateIn.DriverManufacturer;
			wuDriverUpdate.DriverModel = updateIn.DriverModel;
			// Copies the KB article IDs one by one into a string array. When the collection has no
			// entries, KBArticleIDs stays null rather than becoming an empty array.
			if (updateIn.KBArticleIDs.Count > 0)
			{
				kbArticleIDs = new ArrayList(updateIn.KBArticleIDs.Count);
				foreach (string kbArticleID in updateIn.KBArticleIDs)
				{
					kbArticleIDs.Add(kbArticleID);
				}
				wuDriverUpdate.KBArticleIDs = (string[])kbArticleIDs.ToArray(typeof(string));
			}
			wuDriverUpdate.MatchedOn = updateIn.DriverHardwareID;
			// The date is formatted as it stands as an en-US short date, such as "3/7/2015", so
			// the text is the same on every machine whatever its culture and time zone.
			wuDriverUpdate.DriverDate = updateIn.DriverVerDate.ToString("d", new CultureInfo("en-US"));
			// Only irbAlwaysRequiresReboot sets RequiresReboot; every other reboot behaviour,
			// irbCanRequestReboot included, gives false.
			wuDriverUpdate.RequiresReboot = (updateIn.InstallationBehavior.RebootBehavior == InstallationRebootBehavior.irbAlwaysRequiresReboot);
			wuDriverUpdate.Severity = updateIn.MsrcSeverity;
			wuDriverUpdate.Title = updateIn.Title;
			// The update's identity UpdateID is kept as UniqueID, which WriteXml writes as
			// "uniqueID".
			wuDriverUpdate.UniqueID = updateIn.Identity.UpdateID;
			// Follows the same pattern as the KB IDs, so MoreInfoUrls stays null when the
			// collection is empty.
			if (updateIn.MoreInfoUrls.Count > 0)
			{
				moreInfoUrls = new ArrayList(updateIn.MoreInfoUrls.Count);
				foreach (string moreInfoUrl in updateIn.MoreInfoUrls)
				{
					moreInfoUrls.Add(moreInfoUrl);
				}
				wuDriverUpdate.MoreInfoUrls = (string[])moreInfoUrls.ToArray(typeof(string));
			}
			// Takes the URL of the first download content entry only, so the update must have at
			// least one entry; any further entries are ignored.
			wuDriverUpdate.DownloadURL = updateIn.DownloadContents[0].DownloadUrl;
			return wuDriverUpdate;
		}

		[XmlIgnore]
		public bool HasWUDriverUpdateValues
		{
			get { return WUDriverUpdateValues != null; }
		}
		#endregion

		#region Methods

		/// <summary>
		/// Appends one ID by copying the current array into a new list and replacing the array, so
		/// anyone holding the old array does not see the change. Duplicates are not checked. On a
		/// device with no IDs, the new ID becomes the first element and therefore the DeviceID.
		/// </summary>
		public void AddHardwareID(string hardwareID)
		{
			List<string> newList = null;

			if ((HardwareIDs != null) && (HardwareIDs.Length > 0))
			{
				newList = new List<string>();
				newList.AddRange(HardwareIDs);
			}

			// Covers both a null array and an empty one, so in either case the result holds just
			// the new ID.
			if (newList == null)
				newList = new List<string>();

			newList.Add(hardwareID);

			HardwareIDs = newList.ToArray();
		}

		/// <summary>
		/// Works like AddHardwareID for the compatible IDs; these play no part in DeviceID or
		/// equality.
		/// </summary>
		public void AddCompatibleID(string compatibleID)
		{
			List<string> newList = null;

			if ((CompatibleIDs != null) && (CompatibleIDs.Length > 0))
			{
				newList = new List<string>();
				newList.AddRange(CompatibleIDs);
			}

			if (newList == null)
				newList = new List<string>();

			newList.Add(compatibleID);

			CompatibleIDs = newList.ToArray();
		}

		/// <summary>
		/// Returns the first hardware ID containing the given text; for example, "DEV_1234" finds
		/// "PCI\VEN_8086&amp;DEV_1234". There are two different no-result values: string.Empty when
		/// there are no IDs at all, and null from List.Find when IDs exist but none match.
		/// </summary>
		public string FindHardwareID(string partial)
		{
			if (HardwareIDs == null)
				return string.Empty;

			if (HardwareIDs.Length == 0)
				return string.Empty;

			var hardwareIDs = new List<string>(HardwareIDs);

			// string.Contains is ordinal and case-sensitive, so "dev_1234" does not find
			// "PCI\VEN_8086&DEV_1234". A null partial throws ArgumentNullException once there is
			// at least one ID to test.
			return hardwareIDs.Find(delegate(string id) { return id.Contains(partial); });
		}

		#endregion

		/// <summary>
		/// If o is not a Device, only the base copy happens. Otherwise strings, flags and the enum
		/// are assigned, arrays are rebuilt, and update records go through Clone(). Where the
		/// source array or record is null, this device keeps its own value instead of being
		/// cleared, and the raw Windows Update object is not copied.
		/// </summary>
		public override void CopyFrom(SyteVia.API.Common.Types.CloneableBase o)
		{
			base.CopyFrom(o);

			Device fromDevice = o as Device;

			if (fromDevice == null)
				return;

			this._instanceID = fromDevice._instanceID;
			this._class = fromDevice._class;
			this._classGUID = fromDevice._classGUID;
			this._description = fromDevice._description;
			this._deviceKey = fromDevice._deviceKey;
			this._driverDate = fromDevice._driverDate;
			this._driverDescription = fromDevice._driverDescription;
			this._driverProvider = fromDevice._driverProvider;
			this._driverVersion = fromDevice._driverVersion;
			this._isSystem = fromDevice._isSystem;
			this._isUnplugged = fromDevice._isUnplugged;
			this._manufacturer = fromDevice._manufacturer;
			this._driverUpdateType = fromDevice._driverUpdateType;

			// A new array is made, but the SupportFile and KnowledgeBaseArticle entries are the
			// same objects as in the source, so changing an entry through one device shows in the
			// other.
			if (fromDevice._driverFiles != null)
				this._driverFiles = (new List<SupportFile>(fromDevice._driverFiles)).ToArray();

			if (fromDevice._hardwareIDs != null)
				this._hardwareIDs = (new List<string>(fromDevice._hardwareIDs)).ToArray();

			if (fromDevice._compatibleIDs != null)
				this._compatibleIDs = (new List<string>(fromDevice._compatibleIDs)).ToArray();

			// Alternate records are cloned one by one and null entries are skipped; if every entry
			// was null, the copy gets null. A null or empty source array leaves this device's
			// alternates as they were.
			if (fromDevice._driverUpdates != null && fromDevice._driverUpdates.Length > 0)
			{
				List<DriverUpdate> updates = new List<DriverUpdate>();

				foreach (DriverUpdate update in fromDevice._driverUpdates)
				{
					if (update != null)
						updates.Add((DriverUpdate)(update.Clone()));
				}

				if (updates.Count > 0)
					this._driverUpdates = updates.ToArray();
				else
					this._driverUpdates = null;
			}


			if (fromDevice._knowledgebaseArticles != null)
				this._knowledgebaseArticles = (new List<KnowledgeBaseArticle>(fromDevice._knowledgebaseArticles)).ToArray();

			// The primary record goes through Clone() rather than being shared by reference.
			if (fromDevice._driverUpdate != null)
				this._driverUpdate = (DriverUpdate)(fromDevice._driverUpdate.Clone());

			// This early return only skips the Windows Update clone; every other field has already
			// been copied by this point.
			if (fromDevice._wuDriverUpdate == null)
				return;

			this._wuDriverUpdate = (WUDriverUpdate)(fromDevice._wuDriverUpdate.Clone());
		}

		/// <summary>
		/// A Device argument goes to the == operator and so compares DeviceID. Anything else, null
		/// included, goes to the base class Equals.
		/// </summary>
		public override bool Equals(object obj)
		{
			if (obj is Device)
			{
				return this == (Device)obj;
			}

			return base.Equals(obj);
		}

		/// <summary>
		/// The hash is built from DeviceID, as equality is, so equal devices hash alike.
		/// </summary>
		public override int GetHashCode()
		{
			return (DeviceID ?? string.Empty).GetHashCode();
		}

		/// <summary>
		/// Only a null HardwareIDs array counts as empty; an empty array does not. ReadXmlItem and
		/// AddHardwareID never leave an empty array behind, but the property setter can.
		/// </summary>
		public bool IsEmpty()
		{
			return HardwareIDs == null;
		}

		/// <summary>
		/// Two different devices are equal when their first hardware IDs match after upper-casing,
		/// whatever the other fields hold. For example, a device whose first ID is "pci\ven_8086"
		/// equals one whose first ID is "PCI\VEN_8086". Later hardware IDs play no part.
		/// </summary>
		public static bool operator ==(Device deviceA, Device deviceB)
		{
			if (ReferenceEquals(deviceA, deviceB))
				return true;

			if (((object)deviceA == null) || (null == (object)deviceB))
				return false;

			// A device with no hardware ID is equal to itself only.
			return (deviceA.DeviceID != null && deviceA.DeviceID == deviceB.DeviceID);
		}

		public static bool operator !=(Device deviceA, Device deviceB)
		{
			return !(deviceA == deviceB);
		}

        /// <summary>
        /// Called for each child element while a Device is read from XML. Each named case reads its
        /// element into a field and returns; names not listed fall through to the base class
        /// reader. The switch matches names exactly, case included, while item names inside the
        /// collection cases are matched ignoring case.
        /// </summary>
        protected override void ReadXmlItem(XmlReaderHelper helper)
        {
            switch (helper.LocalName)
            {
                case "description":
                    _description = helper.ReadElementAsString();
                    return;
                case "manufacturer":
                    _manufacturer = helper.ReadElementAsString();
                    return;
                case "deviceKey":
                    _deviceKey = helper.ReadElementAsString();
                    return;
                case "class":
                    _class = helper.ReadElementAsString();
                    return;
                case "classGUID":
                    _classGUID = helper.ReadElementAsString();
                    return;
                case "driverDate":
                    _driverDate = helper.ReadElementAsString();
                    return;
                case "driverVersion":
                    _driverVersion = helper.ReadElementAsString();
                    return;
                case "driverDescription":
                    _driverDescription = helper.ReadElementAsString();
                    return;
                case "driverProvider":
                    _driverProvider = helper.ReadElementAsString();
                    return;
                case "isSystem":
                    _isSystem = helper.ReadElementAsBool();
                    return;
                // The hardware IDs are read by passing SerializationUtility.ReadXml a delegate
                // that handles one item at a time and collects its text into a local list.
                case "hardwareIDs":
                    List<string> hardwareIDs = new List<string>();
                    SerializationUtility.ReadXml(helper.XmlReader, new XmlReaderHelperDelegate(delegate(XmlReaderHelper item)
                    {
                        string text;
                        // Item names match ignoring case, and null or empty text is not added, so
                        // blank entries never become hardware IDs.
                        if (string.Compare(item.LocalName, "hardwareID", true) == 0)
                        {
                            text = item.ReadElementAsString();
                            if (!string.IsNullOrEmpty(text))
                            {
                                hardwareIDs.Add(text);
                            }
                        }
                        else
                        {
                            // Inside the anonymous method, base still refers to Device's base
                            // class, so unrecognised children get the base class handling rather
                            // than this switch.
                            base.ReadXmlItem(item);
                        }
                    }));
                    // The array is assigned only when at least one ID was read, so an empty
                    // wrapper leaves HardwareIDs as it was, which is null on a freshly built
                    // Device.
                    if (hardwareIDs.Count > 0)
                        HardwareIDs = hardwareIDs.ToArray();
                    return;
                case "compatibleIDs":
                    List<string> compatibleIDs = new List<string>();
                    SerializationUtility.ReadXml(helper.XmlReader, new XmlReaderHelperDelegate(delegate(XmlReaderHelper item)
                    {
                        string text;
                        if (string.Compare(item.LocalName, "compatibleID", true) == 0)
                        {
                            text = item.ReadElementAsString();
                            if (!string.IsNullOrEmpty(text))
                            {
                                compatibleIDs.Add(text);
                            }
                        }
                        else
                        {
                            base.ReadXmlItem(item);
                        }
                    }));
                    if (compatibleIDs.Count > 0)
                        CompatibleIDs = compatibleIDs.ToArray();
                    return;
                // "driverUpdate" is accepted as a second name for the primary record. Both fill
                // the same field, so a later element replaces an earlier one.
                case "driverUpdate":
                case "driverUpdateValues":
                    _driverUpdate = helper.ReadElementAsObject<DriverUpdate>();
                    return;
                case "alternateDriverUpdateValues":
                    {
                        List<DriverUpdate> updates = new List<DriverUpdate>();
                        // The root attribute names each item "driverUpdateValues" in APIBase.NS;
                        // it is built once for the wrapper and reused for every item.
                        XmlRootAttribute root = new XmlRootAttribute("driverUpdateValues");
                        root.Namespace = APIBase.NS;
                        SerializationUtility.ReadXml(helper.XmlReader, new XmlReaderHelperDelegate(delegate (XmlReaderHelper item)
                        {
                            DriverUpdate update;
                            if (string.Compare(item.LocalName, "driverUpdateValues", true) == 0)
                            {
                                update = item.ReadElementAsObject<DriverUpdate>(root);
                                if (update != null)
                                {
                                    updates.Add(update);
                                }
                            }
                            else
                            {
                                base.ReadXmlItem(item);
                            }
                        }));

                        if (updates.Count > 0)
                            AlternateDriverUpdateValues = updates.ToArray();
                        return;
                    }
                case "wuDriverUpdateValues":
                    _wuDriverUpdate = helper.ReadElementAsObject<WUDriverUpdate>();
                    return;
                case "isUnplugged":
                    _isUnplugged = helper.ReadElementAsBool();
                    return;
                // Items named "supportFile" or "pseudoDriverFile" are both read as SupportFile
                // objects with the same "supportFile" root. Null results are dropped, and the
                // array is set only when something was read.
                case "supportFiles":
                    {
                        List<SupportFile> supportFiles = new List<SupportFile>();
                        XmlRootAttribute root = new XmlRootAttribute("supportFile");
                        root.Namespace = APIBase.NS;
                        SerializationUtility.ReadXml(helper.XmlReader, new XmlReaderHelperDelegate(delegate (XmlReaderHelper item)
                        {
                            SupportFile supportFile;
                            if (string.Compare(item.LocalName, "supportFile", true) == 0 || string.Compare(item.LocalName, "pseudoDriverFile", true) == 0)
                            {
                                supportFile = item.ReadElementAsObject<SupportFile>(root);
                                if (supportFile != null)
                                {
                                    supportFiles.Add(supportFile);
                                }
                            }
                            else
                            {
                                base.ReadXmlItem(item);
                            }
                        }));

                        if (supportFiles.Count > 0)
                            SupportFiles = supportFiles.ToArray();
                        return;
                    }
                // Articles follow the same pattern, accepting "knowledgebaseArticle" and
                // "pseudoDriverArticle" items.
                case "knowledgebaseArticles":
                    {
                        List<KnowledgeBaseArticle> articles = new List<KnowledgeBaseArticle>();
                        XmlRootAttribute root = new XmlRootAttribute("knowledgebaseArticle");
                        root.Namespace = APIBase.NS;
                        SerializationUtility.ReadXml(helper.XmlReader, new XmlReaderHelperDelegate(delegate (XmlReaderHelper item)
                        {
                            KnowledgeBaseArticle article;
                            if (string.Compare(item.LocalName, "knowledgebaseArticle", true) == 0 || string.Compare(item.LocalName, "pseudoDriverArticle", true) == 0)
                            {
                                article = item.ReadElementAsObject<KnowledgeBaseArticle>(root);
                                if (article != null)
                                {
                                    articles.Add(article);
                                }
                            }
                            else
                            {
                                base.ReadXmlItem(item);
                            }
                        }));

                        if (articles.Count > 0)
                            KnowledgebaseArticles = articles.ToArray();
                        return;
                    }
                // Parsed from the enum name that WriteXml writes for this element.
                case "driverUpdateType":
                    _driverUpdateType = helper.ReadElementAsEnum<DriverUpdateTypes>();
                    return;
                default:
                    break;
            }

            base.ReadXmlItem(helper);
        }

        /// <summary>
        /// Writes the base class content first, then each element in the sequence of the Order
        /// values on the properties, 0 to 20 with 13 and 14 unused. Text values pass through
        /// StringUtility.RemoveInvalidXmlCharacters before writing. InstanceID and the raw Windows
        /// Update object are not written.
        /// </summary>
        protected override void WriteXml(XmlWriterHelper helper)
		{
			base.WriteXml(helper);
			helper.WriteElement("description", SyteVia.API.Common.StringUtility.RemoveInvalidXmlCharacters(Description));
			helper.WriteElement("manufacturer", SyteVia.API.Common.StringUtility.RemoveInvalidXmlCharacters(Manufacturer));
			helper.WriteElement("deviceKey", SyteVia.API.Common.StringUtility.RemoveInvalidXmlCharacters(DeviceKey));
			helper.WriteElement("class", SyteVia.API.Common.StringUtility.RemoveInvalidXmlCharacters(Class));
			helper.WriteElement("classGUID", SyteVia.API.Common.StringUtility.RemoveInvalidXmlCharacters(ClassGUID));
			helper.WriteElement("driverDate", SyteVia.API.Common.StringUtility.RemoveInvalidXmlCharacters(DriverDate));
			helper.WriteElement("driverVersion", SyteVia.API.Common.StringUtility.RemoveInvalidXmlCharacters(DriverVersion));
			helper.WriteElement("driverDescription", SyteVia.API.Common.StringUtility.RemoveInvalidXmlCharacters(DriverDescription));
			helper.WriteElement("driverProvider", SyteVia.API.Common.StringUtility.RemoveInvalidXmlCharacters(DriverProvider));
			helper.WriteElement("isSystem", IsSystem);
			// The four collection wrappers are always written, even when they hold nothing. A null
			// or empty array gets the helper's null tag literal as its only content instead of
			// items.
			helper.XmlWriter.WriteStartElement("hardwareIDs");

			if (HardwareIDs != null && HardwareIDs.Length > 0)
			{
				foreach (string text in HardwareIDs)
				{
					helper.WriteElement("hardwareID", SyteVia.API.Common.StringUtility.RemoveInvalidXmlCharacters(text));
				}
			}
			else
			{
				helper.WriteNullTagLiteral();
			}

			helper.XmlWriter.WriteEndElement();
			helper.XmlWriter.WriteStartElement("compatibleIDs");

			if (CompatibleIDs != null && CompatibleIDs.Length > 0)
			{
				foreach (string text in CompatibleIDs)
				{
					helper.WriteElement("compatibleID", SyteVia.API.Common.StringUtility.RemoveInvalidXmlCharacters(text));
				}
			}
			else
			{
				helper.WriteNullTagLiteral();
			}
			helper.XmlWriter.WriteEndElement();
			// The primary record is written through WriteObject under the element name the reader
			// expects, and a null record is passed to WriteObject as it is.
			helper.WriteObject<DriverUpdate>("driverUpdateValues", DriverUpdateValues);
			helper.WriteElement("isUnplugged", IsUnplugged);
			helper.XmlWriter.WriteStartElement("supportFiles");

			if (SupportFiles != null && SupportFiles.Length > 0)
			{
				foreach (SupportFile supportFile in SupportFiles)
				{
					helper.WriteObject<SupportFile>("supportFile", supportFile);
				}
			}
			else
			{
				helper.WriteNullTagLiteral();
			}
			helper.XmlWriter.WriteEndElement();
			helper.XmlWriter.WriteStartElement("knowledgebaseArticles");

			if (KnowledgebaseArticles != null && KnowledgebaseArticles.Length > 0)
			{
				foreach (KnowledgeBaseArticle kb in KnowledgebaseArticles)
				{
					helper.WriteObject<KnowledgeBaseArticle>("knowledgebaseArticle", kb);
				}
			}
			else
			{
				helper.WriteNullTagLiteral();
			}
			helper.XmlWriter.WriteEndElement();
			// Each alternate record is written as "driverUpdateValues", matching the item name
			// ReadXmlItem looks for inside this wrapper.
			helper.XmlWriter.WriteStartElement("alternateDriverUpdateValues");

			if (AlternateDriverUpdateValues != null && AlternateDriverUpdateValues.Length > 0)
			{
				foreach (DriverUpdate driverUpdate in AlternateDriverUpdateValues)
				{
					helper.WriteObject<DriverUpdate>("driverUpdateValues", driverUpdate);
				}
			}
			else
			{
				helper.WriteNullTagLiteral();
			}
			helper.XmlWriter.WriteEndElement();
			helper.WriteObject<WUDriverUpdate>("wuDriverUpdateValues", WUDriverUpdateValues);
			// Written as the enum name, for example "SyteVia", which ReadElementAsEnum parses on
			// the way back.
			helper.WriteElement("driverUpdateType", DriverUpdateType.ToString());
		}

		/// <summary>
		/// One candidate driver on the DriverUpdateValues side: the recommended driver's ID or
		/// GUID, version and date, reporting flags, and its own support files and articles.
		/// UpdateFound and IsExactMatch are derived from the stored fields, and XML reading and
		/// writing follow the same pattern as Device.
		/// </summary>
		[Serializable, XmlRoot("driverUpdateValues", Namespace = APIBase.NS), XmlSchemaProvider("DriverUpdateSchema")]
		public class DriverUpdate : APIBase, IXmlSerializable
		{
			[NonSerialized]
			string _driverProvider = string.Empty;

			/// <summary>
			/// Nullable: any value, even 0, makes UpdateFound true, while null leaves the decision
			/// to the GUID.
			/// </summary>
			[NonSerialized]
			int? _recommendedDriverID;

			[NonSerialized]
			string _recommendedDriverGUID;

			[NonSerialized]
			string _recommendedDriverVersion;

			[NonSerialized]
			string _recommendedDriverDate;

			[NonSerialized]
			bool _reportAsOutOfDate;

			[NonSerialized]
			bool _isManufacturerMatch;

			[NonSerialized]
			bool _is64Bit;

			[NonSerialized]
			bool _isChipset;

			[NonSerialized]
			string _severity = string.Empty;

			[NonSerialized]
			string _class = string.Empty;

			[NonSerialized]
			string _classGUID = string.Empty;

			[NonSerialized]
			string _hash = string.Empty;

			[NonSerialized]
			string _matchedOn = string.Empty;

			/// <summary>
			/// Null means no OS was recorded; this field is written and read through the nullable
			/// enum helpers.
			/// </summary>
			[NonSerialized]
			OperatingSystems? _matchingOS = null;

			[NonSerialized]
			SupportFile[] _driverFiles;

			[NonSerialized]
			KnowledgeBaseArticle[] _knowledgebaseArticles;

			[NonSerialized]
			string _description = string.Empty;

			/// <summary>
			/// Schema provider for DriverUpdate; passes the type and schema set to the base
			/// GetSchema.
			/// </summary>
			public static XmlQualifiedName DriverUpdateSchema(XmlSchemaSet xs)
			{
				return GetSchema(typeof(DriverUpdate), xs);
			}

			public DriverUpdate()
			{
			}

			[XmlElement("driverProvider", Order = 1)]
			public string DriverProvider
			{
				get { return _driverProvider; }
				set { _driverProvider = value; }
			}

			/// <summary>
			/// Written as "recommendedDriverID" only when set.
			/// </summary>
			[XmlIgnore]
			public int? RecommendedDriverID
			{
				get { return _recommendedDriverID; }
				set { _recommendedDriverID = value; }
			}

			[XmlElement("recommendedDriverGUID", Order = 3)]
			public string RecommendedDriverGUID
			{
				get { return _recommendedDriverGUID; }
				set { _recommendedDriverGUID = value; }
			}

			[XmlElement("recommendedDriverVersion", Order = 4)]
			public string RecommendedDriverVersion
			{
				get { return _recommendedDriverVersion; }
				set { _recommendedDriverVersion = value; }
			}

			[XmlElement("recommendedDriverDate", Order = 5)]
			public string RecommendedDriverDate
			{
				get { return _recommendedDriverDate; }
				set { _recommendedDriverDate = value; }
			}

			[XmlElement("reportAsOutOfDate", Order = 6)]
			public bool ReportAsOutOfDate
			{
				get { return _reportAsOutOfDate; }
				set { _reportAsOutOfDate = value; }
			}

			[XmlElement("isManufacturerMatch", Order = 7)]
			public bool IsManufacturerMatch
			{
				get { return _isManufacturerMatch; }
				set { _isManufacturerMatch = value; }
			}

			[XmlElement("is64Bit", Order = 8)]
			public bool Is64Bit
			{
				get { return _is64Bit; }
				set { _is64Bit = value; }
			}

			[XmlElement("isChipset", Order = 9)]
			public bool IsChipset
			{
				get { return _isChipset; }
				set { _isChipset = value; }
			}

			[XmlElement("severity", Order = 10)]
			public string Severity
			{
				get { return _severity; }
				set { _severity = value; }
			}

			[XmlElement("class", Order = 11)]
			public string Class
			{
				get { return _class; }
				set { _class = value; }
			}

			[XmlElement("classGUID", Order = 12)]
			public string ClassGUID
			{
				get { return _classGUID; }
				set { _classGUID = value; }
			}

			[XmlElement("hash", Order = 13)]
			public string Hash
			{
				get { return _hash; }
				set { _hash = value; }
			}

			[XmlElement("matchedOn", Order = 14)]
			public string MatchedOn
			{
				get { return _matchedOn; }
				set { _matchedOn = value; }
			}

			[XmlElement("matchingOS", Order = 15)]
			public OperatingSystems? MatchingOS
			{
				get { return _matchingOS; }
				set { _matchingOS = value; }
			}

			[XmlArray("supportFiles", Order = 16)]
			[XmlArrayItem("supportFile", typeof(SupportFile), IsNullable = false)]
			public SupportFile[] SupportFiles
			{
				get { return _driverFiles; }
				set { _driverFiles = value; }
			}

			[XmlIgnore]
			public bool HasSupportFiles
			{
				get
				{
					if (_driverFiles != null)
						return _driverFiles.Length > 0;
					else
						return false;
				}
			}

			[XmlArray("knowledgebaseArticles", Order = 17)]
			[XmlArrayItem("knowledgebaseArticle", typeof(KnowledgeBaseArticle), IsNullable = false)]
			public KnowledgeBaseArticle[] KnowledgebaseArticles
			{
				get { return _knowledgebaseArticles; }
				set { _knowledgebaseArticles = value; }
			}

			[XmlIgnore]
			public bool HasKnowledgebaseArticles
			{
				get
				{
					if (_knowledgebaseArticles != null)
						return _knowledgebaseArticles.Length > 0;
					else
						return false;
				}
			}

			/// <summary>
			/// Decided in order. A recommended ID of any value means found. Otherwise a null or
			/// empty GUID means not found. Otherwise any GUID text other than what
			/// Guid.Empty.ToString() returns means found. The comparison is ordinal and
			/// case-sensitive, so only that exact text counts as no update.
			/// </summary>
			[XmlIgnore]
			public bool UpdateFound
			{
				get
				{
					if (RecommendedDriverID != null)
						return true;

					if (string.IsNullOrEmpty(RecommendedDriverGUID))
						return false;

					if (RecommendedDriverGUID != Guid.Empty.ToString())
						return true;

					return false;
				}
			}

			/// <summary>
			/// True only when an update was found and ReportAsOutOfDate is false. A record flagged
			/// out of date is never an exact match, whatever UpdateFound says.
			/// </summary>
			[XmlIgnore]
			public bool IsExactMatch
			{
				get
				{
					if (ReportAsOutOfDate)
						return false;

					if (UpdateFound)
						return true;

					return false;
				}
			}

			[XmlElement("description", Order = 18)]
			public string Description
			{
				get { return _description; }
				set { _description = value; }
			}

			/// <summary>
			/// Returns after the base copy if o is not a DriverUpdate; otherwise every field is
			/// assigned. The support file and article arrays become new arrays holding the same
			/// element objects, and a null source array leaves this record's array unchanged.
			/// </summary>
			public override void CopyFrom(SyteVia.API.Common.Types.CloneableBase o)
			{
				base.CopyFrom(o);

				DriverUpdate fromUpdate = o as DriverUpdate;

				if (fromUpdate == null)
					return;

				this._class = fromUpdate._class;
				this._classGUID = fromUpdate._classGUID;
				this._description = fromUpdate._description;
				this._driverProvider = fromUpdate._driverProvider;
				this._hash = fromUpdate._hash;
				this._is64Bit = fromUpdate._is64Bit;
				this._isChipset = fromUpdate._isChipset;
				this._isManufacturerMatch = fromUpdate._isManufacturerMatch;
				this._matchedOn = fromUpdate._matchedOn;
				this._matchingOS = fromUpdate._matchingOS;
				this._recommendedDriverDate = fromUpdate._recommendedDriverDate;
				this._recommendedDriverGUID = fromUpdate._recommendedDriverGUID;
				this._recommendedDriverID = fromUpdate._recommendedDriverID;
				this._recommendedDriverVersion = fromUpdate._recommendedDriverVersion;
				this._reportAsOutOfDate = fromUpdate._reportAsOutOfDate;
				this._severity = fromUpdate._severity;

				if (fromUpdate._driverFiles != null)
				{
					this._driverFiles = new List<SupportFile>(fromUpdate._driverFiles).ToArray();
				}

				if (fromUpdate._knowledgebaseArticles != null)
				{
					this._knowledgebaseArticles = new List<KnowledgeBaseArticle>(fromUpdate._knowledgebaseArticles).ToArray();
				}
			}

            /// <summary>
            /// Reads like Device.ReadXmlItem: field names match exactly and case-sensitively,
            /// collection item names match ignoring case, and anything else goes to the base class
            /// reader.
            /// </summary>
            protected override void ReadXmlItem(XmlReaderHelper helper)
            {
                switch (helper.LocalName)
                {
                    case "driverProvider":
                        _driverProvider = helper.ReadElementAsString();
                        return;
                    case "recommendedDriverID":
                        _recommendedDriverID = helper.ReadElementAsNullableInt();
                        return;
                    case "recommendedDriverGUID":
                        _recommendedDriverGUID = helper.ReadElementAsString();
                        return;
                    case "recommendedDriverVersion":
                        _recommendedDriverVersion = helper.ReadElementAsString();
                        return;
                    case "recommendedDriverDate":
                        _recommendedDriverDate = helper.ReadElementAsString();
                        return;
                    case "reportAsOutOfDate":
                        _reportAsOutOfDate = helper.ReadElementAsBool();
                        return;
                    case "isManufacturerMatch":
                        _isManufacturerMatch = helper.ReadElementAsBool();
                        return;
                    case "is64Bit":
                        _is64Bit = helper.ReadElementAsBool();
                        return;
                    case "isChipset":
                    // "hasDriverPack" is read into the same IsChipset field as "isChipset";
                    // WriteXml writes only "isChipset".
                    case "hasDriverPack":
                        _isChipset = helper.ReadElementAsBool();
                        return;
                    case "severity":
                        _severity = helper.ReadElementAsString();
                        return;
                    case "class":
                        _class = helper.ReadElementAsString();
                        return;
                    case "classGUID":
                        _classGUID = helper.ReadElementAsString();
                        return;
                    case "hash":
                        _hash = helper.ReadElementAsString();
                        return;
                    case "matchedOn":
                        _matchedOn = helper.ReadElementAsString();
                        return;
                    case "matchingOS":
                        _matchingOS = helper.ReadElementAsNullableEnum<OperatingSystems>();
                        return;
                    case "description":
                        _description = helper.ReadElementAsString();
                        return;
                    // Items may be named "supportFile" or "driverFile"; both are read with a
                    // "supportFile" root in APIBase.NS, and the array is set only when at least
                    // one item was read.
                    case "supportFiles":
                        {
                            List<SupportFile> list = new List<SupportFile>();
                            XmlRootAttribute root = new XmlRootAttribute("supportFile");
                            root.Namespace = APIBase.NS;
                            SerializationUtility.ReadXml(helper.XmlReader, new XmlReaderHelperDelegate(delegate(XmlReaderHelper item)
                                {
                                    SupportFile supportFile;
                                    if (string.Compare(item.LocalName, "supportFile", true) == 0 || string.Compare(item.LocalName, "driverFile", true) == 0)
                                    {
                                        supportFile = item.ReadElementAsObject<SupportFile>(root);
                                        if (supportFile != null)
                                        {
                                            list.Add(supportFile);
                                        }
                                    }
                                    else
                                    {
                                        base.ReadXmlItem(item);
                                    }
                                }));
                            if (list.Count > 0)
                                SupportFiles = list.ToArray();

                            return;
                        }
                    // Accepts "knowledgebaseArticle" or "driverArticle" items; null results are
                    // dropped, and the array is set only when at least one article was read.
                    case "knowledgebaseArticles":
                        {
                            List<KnowledgeBaseArticle> articles = new List<KnowledgeBaseArticle>();
                            XmlRootAttribute root = new XmlRootAttribute("knowledgebaseArticle");
                            root.Namespace = APIBase.NS;
                            SerializationUtility.ReadXml(helper.XmlReader, new XmlReaderHelperDelegate(delegate (XmlReaderHelper item)
                                {
                                    KnowledgeBaseArticle article;
                                    if (string.Compare(item.LocalName, "knowledgebaseArticle", true) == 0 || string.Compare(item.LocalName, "driverArticle", true) == 0)
                                    {
                                        article = item.ReadElementAsObject<KnowledgeBaseArticle>(root);
                                        if (article != null)
                                        {
                                            articles.Add(article);
                                        }
                                    }
                                    else
                                    {
                                        base.ReadXmlItem(item);
                                    }
                                }));

                            if (articles.Count > 0)
                                KnowledgebaseArticles = articles.ToArray();
                            return;
                        }
                    default:
                        break;
                }

                base.ReadXmlItem(helper);
            }

            /// <summary>
            /// Writes the base content, then the fields in their Order sequence, ending with
            /// description (Order 18) after the two collections. RecommendedDriverID carries no
            /// Order but is written second, between Order 1 and Order 3.
            /// </summary>
            protected override void WriteXml(XmlWriterHelper helper)
			{
				base.WriteXml(helper);
				helper.WriteElement("driverProvider", SyteVia.API.Common.StringUtility.RemoveInvalidXmlCharacters(DriverProvider));
				helper.WriteElement("recommendedDriverID", RecommendedDriverID);
				helper.WriteElement("recommendedDriverGUID", SyteVia.API.Common.StringUtility.RemoveInvalidXmlCharacters(RecommendedDriverGUID));
				helper.WriteElement("recommendedDriverVersion", SyteVia.API.Common.StringUtility.RemoveInvalidXmlCharacters(RecommendedDriverVersion));
				helper.WriteElement("recommendedDriverDate", SyteVia.API.Common.StringUtility.RemoveInvalidXmlCharacters(RecommendedDriverDate));
				helper.WriteElement("reportAsOutOfDate", ReportAsOutOfDate);
				helper.WriteElement("isManufacturerMatch", IsManufacturerMatch);
				helper.WriteElement("is64Bit", Is64Bit);
				helper.WriteElement("isChipset", IsChipset);
				helper.WriteElement("severity", SyteVia.API.Common.StringUtility.RemoveInvalidXmlCharacters(Severity));
				helper.WriteElement("class", SyteVia.API.Common.StringUtility.RemoveInvalidXmlCharacters(Class));
				helper.WriteElement("classGUID", SyteVia.API.Common.StringUtility.RemoveInvalidXmlCharacters(ClassGUID));
				helper.WriteElement("hash", SyteVia.API.Common.StringUtility.RemoveInvalidXmlCharacters(Hash));
				helper.WriteElement("matchedOn", SyteVia.API.Common.StringUtility.RemoveInvalidXmlCharacters(MatchedOn));
				helper.WriteElementNullableEnum<OperatingSystems>("matchingOS", MatchingOS);
				// These two wrappers are started with NS given explicitly. Each holds its items,
				// or the null tag literal when the array is null or empty.
				helper.XmlWriter.WriteStartElement("supportFiles", NS);

				if (SupportFiles != null && SupportFiles.Length > 0)
				{
					foreach (SupportFile driverFile in SupportFiles)
					{
						helper.WriteObject<SupportFile>("supportFile", driverFile);
					}
				}
				else
				{
					helper.WriteNullTagLiteral();
				}
				helper.XmlWriter.WriteEndElement();
				helper.XmlWriter.WriteStartElement("knowledgebaseArticles", NS);

				if (KnowledgebaseArticles != null && KnowledgebaseArticles.Length > 0)
				{
					foreach (KnowledgeBaseArticle knowledgeBaseArticle in KnowledgebaseArticles)
					{
						helper.WriteObject<KnowledgeBaseArticle>("knowledgebaseArticle", knowledgeBaseArticle);
					}
				}
				else
				{
					helper.WriteNullTagLiteral();
				}
				helper.XmlWriter.WriteEndElement();
				helper.WriteElement("description", SyteVia.API.Common.StringUtility.RemoveInvalidXmlCharacters(Description));
			}
		}

		/// <summary>
		/// A plain record of one Windows Update driver, filled either by Device.ToWUDriverUpdate or
		/// by XML reading; it exposes the file name derived from DownloadURL.
		/// </summary>
		[Serializable, XmlRoot("wuDriverUpdateValues", Namespace = APIBase.NS), XmlSchemaProvider("WUDriverUpdateSchema")]
		public class WUDriverUpdate : APIBase, IXmlSerializable
		{
			[NonSerialized]
			string _driverProvider = string.Empty;

			[NonSerialized]
			string _uniqueID = string.Empty;

			[NonSerialized]
			string _severity = string.Empty;

			[NonSerialized]
			string _matchedOn = string.Empty;

			[NonSerialized]
			string _driverDate = string.Empty;

			[NonSerialized]
			bool _requiresReboot;

			[NonSerialized]
			string _driverManufacturer = string.Empty;

			[NonSerialized]
			string _driverModel = string.Empty;

			[NonSerialized]
			string _description = string.Empty;

			[NonSerialized]
			string _title = string.Empty;

			[NonSerialized]
			string _downloadURL = string.Empty;

			[NonSerialized]
			string[] _kbArticleIDs;

			[NonSerialized]
			string[] _moreInfoUrls;

			/// <summary>
			/// Schema provider for WUDriverUpdate; passes the type and schema set to the base
			/// GetSchema.
			/// </summary>
			public static XmlQualifiedName WUDriverUpdateSchema(XmlSchemaSet xs)
			{
				return GetSchema(typeof(WUDriverUpdate), xs);
			}

			public WUDriverUpdate()
			{
			}

			[XmlElement("driverProvider", Order = 1)]
			public string DriverProvider
			{
				get { return _driverProvider; }
				set { _driverProvider = value; }
			}

			[XmlElement("uniqueID", Order = 2)]
			public string UniqueID
			{
				get { return _uniqueID; }
				set { _uniqueID = value; }
			}

			[XmlElement("severity", Order = 3)]
			public string Severity
			{
				get { return _severity; }
				set { _severity = value; }
			}

			[XmlElement("matchedOn", Order = 4)]
			public string MatchedOn
			{
				get { return _matchedOn; }
				set { _matchedOn = value; }
			}

			[XmlElement("driverDate", Order = 5)]
			public string DriverDate
			{
				get { return _driverDate; }
				set { _driverDate = value; }
			}

			[XmlElement("requiresReboot", Order = 6)]
			public bool RequiresReboot
			{
				get { return _requiresReboot; }
				set { _requiresReboot = value; }
			}

			[XmlElement("driverManufacturer", Order = 7)]
			public string DriverManufacturer
			{
				get { return _driverManufacturer; }
				set { _driverManufacturer = value; }
			}

			[XmlElement("driverModel", Order = 8)]
			public string DriverModel
			{
				get { return _driverModel; }
				set { _driverModel = value; }
			}

			[XmlElement("description", Order = 9)]
			public string Description
			{
				get { return _description; }
				set { _description = value; }
			}

			[XmlElement("title", Order = 10)]
			public string Title
			{
				get { return _title; }
				set { _title = value; }
			}

			[XmlElement("downloadURL", Order = 13)]
			public string DownloadURL
			{
				get { return _downloadURL; }
				set { _downloadURL = value; }
			}

			/// <summary>
			/// Held in memory only: ignored by the attributes and absent from WriteXml, ReadXmlItem
			/// and CopyFrom, so neither this array nor MoreInfoUrls travels through XML or a copy.
			/// </summary>
			[XmlIgnore()]
			public string[] KBArticleIDs
			{
				get { return _kbArticleIDs; }
				set { _kbArticleIDs = value; }
			}

			[XmlIgnore()]
			public string[] MoreInfoUrls
			{
				get { return _moreInfoUrls; }
				set { _moreInfoUrls = value; }
			}

			/// <summary>
			/// Takes the last path segment of DownloadURL and drops everything up to and including
			/// the first underscore. For example, "files/ab12_driver.cab" gives "ab12_driver.cab"
			/// and then "driver.cab". With no underscore, IndexOf returns -1, so Substring(0)
			/// returns the whole name, and an empty DownloadURL gives an empty name.
			/// </summary>
			public string FileName
			{
				get
				{
					string strName = System.IO.Path.GetFileName(DownloadURL);
					return strName.Substring(strName.IndexOf("_") + 1);
				}
			}

			/// <summary>
			/// Returns after the base copy if o is not a WUDriverUpdate; otherwise the eleven
			/// scalar fields are assigned, and the two ID arrays keep this object's own values.
			/// </summary>
			public override void CopyFrom(SyteVia.API.Common.Types.CloneableBase o)
			{
				base.CopyFrom(o);

				WUDriverUpdate fromUpdate = o as WUDriverUpdate;

				if (fromUpdate == null)
					return;

				this._driverProvider = fromUpdate._driverProvider;
				this._uniqueID = fromUpdate._uniqueID;
				this._severity = fromUpdate._severity;
				this._matchedOn = fromUpdate._matchedOn;
				this._driverDate = fromUpdate._driverDate;
				this._requiresReboot = fromUpdate._requiresReboot;
				this._driverManufacturer = fromUpdate._driverManufacturer;
				this._driverModel = fromUpdate._driverModel;
				this._description = fromUpdate._description;
				this._title = fromUpdate._title;
				this._downloadURL = fromUpdate._downloadURL;
			}

            /// <summary>
            /// Same reading pattern as the other two types, with no collections: each known name
            /// fills one field, and any other name goes to the base class reader.
            /// </summary>
            protected override void ReadXmlItem(XmlReaderHelper helper)
            {
                switch (helper.LocalName)
                {
                    case "driverProvider":
                        _driverProvider = helper.ReadElementAsString();
                        return;
                    case "uniqueID":
                        _uniqueID = helper.ReadElementAsString();
                        return;
                    case "severity":
                        _severity = helper.ReadElementAsString();
                        return;
                    case "matchedOn":
                        _matchedOn = helper.ReadElementAsString();
                        return;
                    case "driverDate":
                        _driverDate = helper.ReadElementAsString();
                        return;
                    // Both "requresReboot" and "requiresReboot" fill RequiresReboot; WriteXml
                    // writes only "requiresReboot".
                    case "requresReboot":
                    case "requiresReboot":
                        _requiresReboot = helper.ReadElementAsBool();
                        return;
                    case "driverManufacturer":
                        _driverManufacturer = helper.ReadElementAsString();
                        return;
                    case "driverModel":
                        _driverModel = helper.ReadElementAsString();
                        return;
                    case "description":
                        _description = helper.ReadElementAsString();
                        return;
                    case "title":
                        _title = helper.ReadElementAsString();
                        return;
                    case "downloadURL":
                        _downloadURL = helper.ReadElementAsString();
                        return;
                    default:
                        break;
                }
                base.ReadXmlItem(helper);
            }


            /// <summary>
            /// Writes the base content and then the eleven text and flag fields in Order sequence;
            /// Orders 11 and 12 are unused, and the two ID arrays are not written.
            /// </summary>
            protected override void WriteXml(XmlWriterHelper helper)
			{
				base.WriteXml(helper);
				helper.WriteElement("driverProvider", SyteVia.API.Common.StringUtility.RemoveInvalidXmlCharacters(DriverProvider));
				helper.WriteElement("uniqueID", SyteVia.API.Common.StringUtility.RemoveInvalidXmlCharacters(UniqueID));
				helper.WriteElement("severity", SyteVia.API.Common.StringUtility.RemoveInvalidXmlCharacters(Severity));
				helper.WriteElement("matchedOn", SyteVia.API.Common.StringUtility.RemoveInvalidXmlCharacters(MatchedOn));
				helper.WriteElement("driverDate", SyteVia.API.Common.StringUtility.RemoveInvalidXmlCharacters(DriverDate));
				helper.WriteElement("requiresReboot", RequiresReboot);
				helper.WriteElement("driverManufacturer", SyteVia.API.Common.StringUtility.RemoveInvalidXmlCharacters(DriverManufacturer));
				helper.WriteElement("driverModel", SyteVia.API.Common.StringUtility.RemoveInvalidXmlCharacters(DriverModel));
				helper.WriteElement("description", SyteVia.API.Common.StringUtility.RemoveInvalidXmlCharacters(Description));
				helper.WriteElement("title", SyteVia.API.Common.StringUtility.RemoveInvalidXmlCharacters(Title));
				helper.WriteElement("downloadURL", SyteVia.API.Common.StringUtility.RemoveInvalidXmlCharacters(DownloadURL));
			}
		}
	}
}
