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
	/// The manufacturer and model a machine reports, and the catalogue models that fit them.
	/// </summary>
	[XmlSchemaProvider("MachineHeuristicsSchema")]
	[XmlRoot("machineHeuristics", Namespace=APIBase.NS)]
	[Serializable]
	public class MachineHeuristics : APIBase, IXmlSerializable {

		// Property storage
		[NonSerialized]
		private string _Manufacturer;
		[NonSerialized]
		private string _Model;
		[NonSerialized]
		private Model[] _Models;

		/// <summary>
		/// MachineHeuristics Schema
		/// </summary>
		public static XmlQualifiedName MachineHeuristicsSchema(XmlSchemaSet xs) {
			return GetSchema(typeof(MachineHeuristics), xs);
		}

		/// <summary>
		/// The manufacturer the machine reports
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
		/// The model the machine reports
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
		/// The catalogue models that fit Manufacturer and Model
		/// </summary>
		[XmlArray("models")]
		[XmlArrayItem("model", typeof(Model), IsNullable=false)]
		public Model[] Models {
			get {
				return this._Models;
			}
			set {
				this._Models = value;
			}
		}

		/// <summary>
		/// Copies this instance from another; the models array is new, its items shared.
		/// </summary>
		public override void CopyFrom(CloneableBase obj) {
			base.CopyFrom(obj);
			if (!(obj is MachineHeuristics)) {
				return;
			}
			MachineHeuristics fromHeuristics = (MachineHeuristics)obj;
			if (fromHeuristics.Models != null) {
				this.Models = new List<Model>(fromHeuristics.Models).ToArray();
			}
			this._Manufacturer = fromHeuristics._Manufacturer;
			this._Model = fromHeuristics._Model;
		}

		/// <summary>
		/// Reads the object from XML.
		/// </summary>
		protected override void ReadXmlItem(XmlReaderHelper helper) {
			switch (helper.LocalName) {
				case "manufacturer":
					this.Manufacturer = helper.ReadElementAsString();
					break;
				case "model":
					this.Model = helper.ReadElementAsString();
					break;
				case "models":
					List<Model> models = new List<Model>();
					XmlRootAttribute modelRoot = new XmlRootAttribute("model");
					modelRoot.Namespace = APIBase.NS;
					SerializationUtility.ReadXml(helper.XmlReader, delegate(XmlReaderHelper obj) {
						if (string.Compare(obj.LocalName, "model", true) != 0) { base.ReadXmlItem(obj); return; }
						Model item = obj.ReadElementAsObject<Model>(modelRoot);
						if (item != null) models.Add(item);
					});
					this.Models = models.ToArray();
					break;
				default:
					base.ReadXmlItem(helper);
					break;
			}
		}

		/// <summary>
		/// Writes the object to XML.
		/// </summary>
		protected override void WriteXml(XmlWriterHelper helper) {
			base.WriteXml(helper);
			helper.WriteElement("manufacturer", StringUtility.RemoveInvalidXmlCharacters(Manufacturer));
			helper.WriteElement("model", StringUtility.RemoveInvalidXmlCharacters(Model));
			helper.XmlWriter.WriteStartElement("models");
			if (this.Models != null && this.Models.Length > 0) {
				foreach (Model item in this.Models) helper.WriteObject<Model>("model", item);
			} else {
				helper.WriteNullTagLiteral();
			}
			helper.XmlWriter.WriteEndElement();
		}
	}
}
