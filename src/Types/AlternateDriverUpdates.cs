/*
 * Holds a device, machine heuristics and an operating system value, and maps them to and from XML
 * through the read and write hooks that APIBase provides. When reading, each child element is sent
 * to ReadXmlItem, which matches it by local name and passes unknown names to the base class. When
 * writing, base content goes out first, then device and machineHeuristics only if they are set,
 * then operatingSystem every time.
 */
using System;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Xml;
using SyteVia.API.Common;
using SyteVia.API.Common.Serialization;
using SyteVia.API.Common.Types;
using System.ServiceModel;
 
namespace SyteVia.API.Types
{   
	[Serializable()]
	[XmlSchemaProvider("AlternateDriverUpdatesSchema")]
	[XmlRoot("alternateDriverUpdates", Namespace = "http://api.sytevia.types/2010/9")]
	public class AlternateDriverUpdates: SyteVia.API.Types.APIBase, IXmlSerializable
	{ 
		[NonSerialized()]
		private Device _Device;

		[NonSerialized()]
		private MachineHeuristics _MachineHeuristics;

		[NonSerialized()]
		private OperatingSystems _OperatingSystem;

		/// <summary>
		/// This is the schema provider named in the XmlSchemaProvider attribute; it delegates to
		/// the shared GetSchema helper for this type.
		/// </summary>
		public static XmlQualifiedName AlternateDriverUpdatesSchema(System.Xml.Schema.XmlSchemaSet xs)
		{
			return GetSchema(typeof(AlternateDriverUpdates), xs);
		}

		[XmlElement("device")]
		public Device Device
		{
			get
			{
				return _Device;
			}
			set
			{
				_Device = value;
			}
		}

		[XmlElement("machineHeuristics")]
		public MachineHeuristics MachineHeuristics
		{
			get
			{
				return _MachineHeuristics;
			}
			set
			{
				_MachineHeuristics = value;
			}
		}

		[XmlElement("operatingSystem")]
		public OperatingSystems OperatingSystem
		{
			get
			{
				return _OperatingSystem;
			}
			set
			{
				_OperatingSystem = value;
			}
		}

		public override void CopyFrom(SyteVia.API.Common.Types.CloneableBase o)
		{
			base.CopyFrom(o);
			
			// A source of any other type still gets its base fields copied, but nothing below.
			if(!(o is AlternateDriverUpdates))
				return;
			
			AlternateDriverUpdates that = (AlternateDriverUpdates) o;
			
			// The enum is copied by value, and MachineHeuristics is cloned so the two objects do
			// not share it. Device is assigned by reference. A null Device or MachineHeuristics on
			// the source leaves this object's current value in place.
			OperatingSystem = that.OperatingSystem;
			if(that.MachineHeuristics != null)
				this.MachineHeuristics = (MachineHeuristics)that.MachineHeuristics.Clone();
			
			if(that.Device != null)
				this.Device = that.Device;
		}
				
		protected override void ReadXmlItem(XmlReaderHelper helper)
		{
			switch(helper.LocalName)
			{
				case "device":
					// The root attribute reuses the element's own name and APIBase.NS so the
					// nested object deserializes from this element.
					XmlRootAttribute dr = new XmlRootAttribute(helper.LocalName);
					dr.Namespace = APIBase.NS;
					
					Device = helper.ReadElementAsObject<Device>(dr);
					break;
				
				case "machineHeuristics":
					XmlRootAttribute mh = new XmlRootAttribute(helper.LocalName);
					mh.Namespace = APIBase.NS;
					
					MachineHeuristics = helper.ReadElementAsObject<MachineHeuristics>(mh);
					break;

				
				case "operatingSystem":
					OperatingSystem = helper.ReadElementAsEnum<OperatingSystems>();
					break;
				
				
				default:
					base.ReadXmlItem(helper);
					break;
			}
		}
		
		protected override void WriteXml(XmlWriterHelper helper)
		{
			base.WriteXml(helper);
			
			if(this.Device != null)
			{
				XmlRootAttribute dr = new XmlRootAttribute("device");
				dr.Namespace = APIBase.NS;
				
				helper.WriteObject<Device>(dr, this.Device);
			}
						
			if(this.MachineHeuristics != null)
			{
				XmlRootAttribute mh = new XmlRootAttribute("machineHeuristics");
				mh.Namespace = APIBase.NS;
				
				helper.WriteObject<MachineHeuristics>(mh, this.MachineHeuristics);
			}

						
			// It is written even when no value was set, so the enum's default value is sent.
			helper.WriteElementEnum<OperatingSystems>("operatingSystem", this.OperatingSystem);
		}
	}
}
