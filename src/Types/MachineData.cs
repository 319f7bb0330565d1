/*
 * MachineData describes one machine: its operating system, manufacturer and model, motherboard
 * fields, a heuristics object, and lists of devices and software, and it converts itself to and
 * from XML through the SyteVia reader and writer helpers. The helper calls ReadXmlItem once per
 * child element, and each element is dispatched by its local name, so elements may arrive in any
 * order. WriteXml lets the base class write first and then emits the fields in a fixed order.
 * CopyFrom copies state from another instance, giving this one its own lists and its own
 * heuristics clone.
 */
namespace SyteVia.API.Types {

	using SyteVia.API.Common;
	using SyteVia.API.Common.Serialization;
	using SyteVia.API.Common.Types;
	using System;
	using System.Collections.Generic;
	using System.Xml;
	using System.Xml.Schema;
	using System.Xml.Serialization;

	/// <summary>
	/// API MachineData class.
	/// </summary>
	[XmlSchemaProvider("MachineDataSchema")]
	[XmlRoot("machineData", Namespace=APIBase.NS)]
	[Serializable]
	public class MachineData : APIBase, IXmlSerializable {

		// Stores serialization meta data for properties
		private static Dictionary<string, int> mappings;

		// Enum values
		[NonSerialized]
		private SyteVia.API.Common.OperatingSystems _OperatingSystem;

		// Property storage
		[NonSerialized]
		private string _Manufacturer;
		[NonSerialized]
		private string _Model;
		/// <summary>
		/// Stays null until it is assigned or a devices element is read; ReadXmlItem then replaces
		/// it with a new list.
		/// </summary>
		[NonSerialized]
		private List<Device> _Devices;
		[NonSerialized]
		private MachineHeuristics _MachineHeuristics;
		[NonSerialized]
		private string _MBManufacturer;
		[NonSerialized]
		private string _MBModel;
		[NonSerialized]
		private string _MBProductLine;
		/// <summary>
		/// Serialized under the element name softwareUpdates, not software, and read back under
		/// that same name.
		/// </summary>
		[NonSerialized]
		private List<Software> _Software;

		/// <summary>
		/// MachineData Schema
		/// </summary>
		public static XmlQualifiedName MachineDataSchema(XmlSchemaSet xs) {
			// XmlSchemaProvider names this static method as a string, so renaming it breaks schema
			// generation.
			return GetSchema(typeof(MachineData), xs);
		}

		/// <summary>
		/// OperatingSystem
		/// </summary>
		[XmlElement("operatingSystem")]
		public SyteVia.API.Common.OperatingSystems OperatingSystem {
			get {
				return this._OperatingSystem;
			}
			set {
				this._OperatingSystem = value;
			}
		}

		/// <summary>
		/// Manufacturer
		/// </summary>
		[XmlElement("manufacturer")]
		public string Manufacturer {
			get {
				return this._Manufacturer;
			}
			set {
				this._Manufacturer = value;
			}
		}

		/// <summary>
		/// Model
		/// </summary>
		[XmlElement("model")]
		public string Model {
			get {
				return this._Model;
			}
			set {
				this._Model = value;
			}
		}

		/// <summary>
		/// MachineHeuristics
		/// </summary>
		[XmlElement("machineHeuristics")]
		public MachineHeuristics MachineHeuristics {
			get {
				return this._MachineHeuristics;
			}
			set {
				this._MachineHeuristics = value;
			}
		}

		/// <summary>
		/// Devices
		/// </summary>
		[XmlArray("devices")]
		[XmlArrayItem("device", typeof(Device), IsNullable=false)]
		public List<Device> Devices {
			get {
				return this._Devices;
			}
			set {
				this._Devices = value;
			}
		}

		/// <summary>
		/// MBManufacturer
		/// </summary>
		[XmlElement("mbManufacturer")]
		public string MBManufacturer {
			get {
				return this._MBManufacturer;
			}
			set {
				this._MBManufacturer = value;
			}
		}

		/// <summary>
		/// MBModel
		/// </summary>
		[XmlElement("mbModel")]
		public string MBModel {
			get {
				return this._MBModel;
			}
			set {
				this._MBModel = value;
			}
		}

		/// <summary>
		/// MBProductLine
		/// </summary>
		[XmlElement("mbProductLine")]
		public string MBProductLine {
			get {
				return this._MBProductLine;
			}
			set {
				this._MBProductLine = value;
			}
		}

		/// <summary>
		/// Software
		/// </summary>
		[XmlArray("softwareUpdates")]
		[XmlArrayItem("software", typeof(Software), IsNullable=true)]
		public List<Software> Software {
			get {
				return this._Software;
			}
			set {
				this._Software = value;
			}
		}

		/// <summary>
		/// Copies this instance from another.
		/// </summary>
		/// <param name="obj">The object.</param>
		public override void CopyFrom(CloneableBase obj) {
			// The base state is copied first, so a source that is not a MachineData still
			// transfers its base fields before the early return.
			base.CopyFrom(obj);
			if (!(obj is MachineData)) {
				return;
			}
			MachineData fromData = (MachineData)obj;
			// The new lists hold the same Device and Software references as the source. Adding or
			// removing items stays independent, but changes to a shared item show up in both
			// instances. A null source list leaves this instance's list as it was.
			if (fromData.Devices != null) {
				this.Devices = new List<Device>(fromData.Devices);
			}
			if (fromData.Software != null) {
				this.Software = new List<Software>(fromData.Software);
			}
			if (fromData.MachineHeuristics != null) {
				// The heuristics are cloned rather than shared; a null source keeps the current
				// value.
				this.MachineHeuristics = ((MachineHeuristics)(fromData.MachineHeuristics.Clone()));
			}
			// Scalar fields are copied whether or not they are null, so nulls overwrite the
			// existing values.
			this._Manufacturer = fromData._Manufacturer;
			this._MBManufacturer = fromData._MBManufacturer;
			this._MBModel = fromData._MBModel;
			this._MBProductLine = fromData._MBProductLine;
			this._Model = fromData._Model;
			this._OperatingSystem = fromData._OperatingSystem;
		}

		/// <summary>
		/// Reads the object from XML.
		/// </summary>
		protected override void ReadXmlItem(XmlReaderHelper helper) {
			// The name-to-index table is built on the first call and then reused by every
			// instance. The case numbers in the switch below must match these indices.
			if (mappings == null) {
				Dictionary<string, int> map = new Dictionary<string, int>(9);
				map.Add("operatingSystem", 0);
				map.Add("manufacturer", 1);
				map.Add("model", 2);
				map.Add("machineHeuristics", 3);
				map.Add("devices", 4);
				map.Add("softwareUpdates", 5);
				map.Add("mbManufacturer", 6);
				map.Add("mbModel", 7);
				map.Add("mbProductLine", 8);
				mappings = map;
			}
			String n; int idx;
			// An element with no local name or an unlisted name goes to the base class, which
			// keeps base-level elements readable.
			if (((n = helper.LocalName) == null) || (mappings.TryGetValue(n, out idx) == false)) { base.ReadXmlItem(helper); return; }
			switch (idx)
			{
				case 0:
					this.OperatingSystem = helper.ReadElementAsEnum<SyteVia.API.Common.OperatingSystems>();
					break;
				case 1:
					this.Manufacturer = helper.ReadElementAsString();
					break;
				case 2:
					this.Model = helper.ReadElementAsString();
					break;
				case 3:
					// The element is read as a root named after the current element in the API
					// namespace; here that name is machineHeuristics.
					XmlRootAttribute rootAttr = new XmlRootAttribute(helper.LocalName);
					rootAttr.Namespace = APIBase.NS;
					this.MachineHeuristics = helper.ReadElementAsObject<MachineHeuristics>(rootAttr);
					break;
				case 4:
					// Each devices element starts a fresh list, so a second devices element
					// discards the items from the first. Children are matched without regard to
					// case, so Device also counts as device. Other children go to the base reader,
					// and items that come back null are skipped.
					Devices = new List<Device>();
					XmlRootAttribute deviceRoot = new XmlRootAttribute("device");
					deviceRoot.Namespace = APIBase.NS; 
					SerializationUtility.ReadXml(helper.XmlReader, delegate(XmlReaderHelper obj) { 
						if (string.Compare(obj.LocalName, "device", true) != 0) { base.ReadXmlItem(obj); return; }
						Device item = obj.ReadElementAsObject<Device>(deviceRoot);
						if (item != null) Devices.Add(item);
					});
					break;
				case 5:
					// Uses the same pattern as devices, with software as the child element name.
					this.Software = new List<Software>();
					XmlRootAttribute softwareRoot = new XmlRootAttribute("software"); 
					softwareRoot.Namespace = APIBase.NS; 
					SerializationUtility.ReadXml(helper.XmlReader, delegate(XmlReaderHelper obj) { 
						if (string.Compare(obj.LocalName, "software", true) != 0) { base.ReadXmlItem(obj); return; }
						Software item = obj.ReadElementAsObject<Software>(softwareRoot);
						if (item != null) Software.Add(item);
					});
					break;
				case 6:
					this.MBManufacturer = helper.ReadElementAsString();
					break;
				case 7:
					this.MBModel = helper.ReadElementAsString();
					break;
				case 8:
					this.MBProductLine = helper.ReadElementAsString();
					break;
			}
		}

		/// <summary>
		/// Writes the object to XML.
		/// </summary>
		protected override void WriteXml(XmlWriterHelper helper) {
			// The order differs from the reader's indices, which is harmless because reading
			// matches elements by name.
			base.WriteXml(helper);
			helper.WriteElementEnum<SyteVia.API.Common.OperatingSystems>("operatingSystem", this.OperatingSystem);
			// Characters that are not valid in XML are stripped before writing; the in-memory
			// value stays unchanged.
			helper.WriteElement("manufacturer", StringUtility.RemoveInvalidXmlCharacters(Manufacturer));
			helper.WriteElement("model", StringUtility.RemoveInvalidXmlCharacters(Model));
			helper.WriteElement("mbManufacturer", StringUtility.RemoveInvalidXmlCharacters(MBManufacturer));
			helper.WriteElement("mbModel", StringUtility.RemoveInvalidXmlCharacters(MBModel));
			helper.WriteElement("mbProductLine", StringUtility.RemoveInvalidXmlCharacters(MBProductLine));
			// A null heuristics object produces no element at all.
			if (this.MachineHeuristics != null) {
				XmlRootAttribute rootAttr = new XmlRootAttribute("machineHeuristics");
				rootAttr.Namespace = APIBase.NS;
				helper.WriteObject<MachineHeuristics>(rootAttr, this.MachineHeuristics);
			}
			// The devices wrapper is always written. A null or empty list gets a null-tag literal
			// inside it instead of device children.
			helper.XmlWriter.WriteStartElement("devices");
			if (Devices != null && Devices.Count > 0) {
				foreach (Device item in Devices) helper.WriteObject<Device>("device", item);
			} else {
				helper.WriteNullTagLiteral();
			}
			helper.XmlWriter.WriteEndElement();
			// softwareUpdates is handled in the same way, with each item written as a software
			// element.
			helper.XmlWriter.WriteStartElement("softwareUpdates");
			if (this.Software != null && this.Software.Count > 0) {
				foreach (Software item in this.Software) helper.WriteObject<Software>("software", item);
			} else {
				helper.WriteNullTagLiteral();
			}
			helper.XmlWriter.WriteEndElement();
		}
	}
}
