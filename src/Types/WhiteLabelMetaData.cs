/*
 * Holds nine values for one white label record, a nullable WhiteLabelID plus name, contact and URL
 * strings, and serializes them to XML by hand. The values live in private fields behind plain
 * properties. CopyFrom copies them field by field after the base copy, and ReadXmlItem and
 * WriteXml map the same nine element names to those properties. Equality through Equals, == and !=
 * looks only at WhiteLabelID, so two instances with the same ID but different names compare equal.
 */
using System;
using System.Xml.Schema;
using System.Xml.Serialization;
using SyteVia.API.Common;
using SyteVia.API.Common.Serialization;
using SyteVia.API.Common.Types;

namespace SyteVia.API.Types
{
	#region Datacontract
	[Serializable]
	[XmlRoot("whiteLabelMetaData", Namespace="http://api.sytevia.types/2010/9")]
	[System.Xml.Serialization.XmlSchemaProvider("WhiteLabelMetaDataSchema")]
	#endregion
	public class WhiteLabelMetaData : APIBase, IXmlSerializable
	{
		#region Schema
		/// <summary>
		/// Generates the schema.
		/// </summary>
		/// <param name="xs">The schema set.</param>
		/// <returns>The qualified name.</returns>
		public static System.Xml.XmlQualifiedName WhiteLabelMetaDataSchema(System.Xml.Schema.XmlSchemaSet xs)
		{
			return GetSchema(typeof(WhiteLabelMetaData), xs);
		}
		#endregion

		#region Constructors
		public WhiteLabelMetaData() { }
		#endregion
		/// <summary>
		/// The fields are marked NonSerialized, so binary serialization driven by the Serializable
		/// attribute skips them. The XML methods below write them through the properties.
		/// </summary>
		[NonSerialized]
		private int? _whiteLabelID = null;
		[NonSerialized]
		private string _name = null;
		[NonSerialized]
		private string _supportEmail = null;
		[NonSerialized]
		private string _description = null;
		[NonSerialized]
		private string _siteURL = null;
		[NonSerialized]
		private string _kbURL = null;
		[NonSerialized]
		private string _loginPortalURL = null;
		[NonSerialized]
		private string _distributorName = null;
		[NonSerialized]
        private string _processName = null;

		#region Public Properties
		/// <summary>
		/// Order values run 0 to 4 and then 7 to 10, leaving 5 and 6 unused. The element names
		/// match those used by ReadXmlItem and WriteXml.
		/// </summary>
		[XmlElement("whiteLabelID", Order = 0)]
		public int? WhiteLabelID
		{
			get { return _whiteLabelID; }
			set { _whiteLabelID = value; }
		}

		[XmlElement("name", Order = 1)]
		public string Name
		{
			get { return _name; }
			set { _name = value; }
		}

		[XmlElement("supportEmail", Order = 2)]
		public string SupportEmail
		{
			get { return _supportEmail; }
			set { _supportEmail = value; }
		}

		[XmlElement("description", Order = 3)]
		public string Description
		{
			get { return _description; }
			set { _description = value; }
		}

		[XmlElement("siteUrl", Order = 4)]
		public string SiteURL
		{
			get { return _siteURL; }
			set { _siteURL = value; }
		}

		[XmlElement("kbUrl", Order = 7)]
		public string KBURL
		{
			get { return _kbURL; }
			set { _kbURL = value; }
		}

		[XmlElement("loginPortalUrl", Order = 8)]
		public string LoginPortalURL
		{
			get { return _loginPortalURL; }
			set { _loginPortalURL = value; }
		}

		[XmlElement("distributorName", Order = 9)]
		public string DistributorName
		{
			get { return _distributorName; }
			set { _distributorName = value; }
		}

        [XmlElement("processName", Order = 10)]
        public string ProcessName
        {
            get { return _processName; }
            set { _processName = value; }
        }
		#endregion

		#region ICloneable
		/// <summary>
		/// Copies the properties from one instance to the current one.
		/// </summary>
		/// <param name="o">The other instance.</param>
		public override void CopyFrom(CloneableBase o)
		{
			// The base copy runs before the type check. Even when o is not a WhiteLabelMetaData,
			// the base state is copied and only the fields below are skipped.
			base.CopyFrom(o);
			if (!(o is WhiteLabelMetaData)) return;
			WhiteLabelMetaData whiteLabelMetaData = (WhiteLabelMetaData)o;
			// Fields are copied directly rather than through the properties, and since the setters
			// do no extra work the result is the same.
			this._whiteLabelID				= whiteLabelMetaData._whiteLabelID;
			this._name						= whiteLabelMetaData._name;
			this._supportEmail				= whiteLabelMetaData._supportEmail;
			this._description				= whiteLabelMetaData._description;
			this._siteURL					= whiteLabelMetaData._siteURL;
			this._kbURL						= whiteLabelMetaData._kbURL;
			this._loginPortalURL			= whiteLabelMetaData._loginPortalURL;
			this._distributorName			= whiteLabelMetaData._distributorName;
            this._processName = whiteLabelMetaData._processName;
		}
		#endregion

		public override bool Equals(object obj)
		{
			if (obj is WhiteLabelMetaData)
			{
				WhiteLabelMetaData otherWhiteLabelMetaData = (WhiteLabelMetaData)obj;
                // Delegates to the overloaded == operator, which compares only WhiteLabelID.
                return (this == otherWhiteLabelMetaData);
			}
			else
			{
				// Objects of any other type, and null, fall back to base.Equals.
				return base.Equals(obj);
			}
		}

		/// <summary>
		/// The same reference, including both null, is equal, and exactly one null is unequal;
		/// otherwise WhiteLabelID alone decides. The lifted != on int? treats two nulls as equal,
		/// so two instances with no ID compare equal. IDs 5 and 5 compare equal even when Name
		/// differs.
		/// </summary>
		public static bool operator ==(WhiteLabelMetaData whiteLabelMetaDataA, WhiteLabelMetaData whiteLabelMetaDataB)
		{
			if (!Object.ReferenceEquals(whiteLabelMetaDataA, whiteLabelMetaDataB))
			{
				// Casting to object makes these plain reference checks instead of recursive calls
				// into this operator.
				if (((object)whiteLabelMetaDataA == null) || ((object)whiteLabelMetaDataB == null))
				{
					return false;
				}
				
				if (whiteLabelMetaDataA.WhiteLabelID != whiteLabelMetaDataB.WhiteLabelID)
				{
					return false;
				}
			}

			return true;
		}

		public static bool operator !=(WhiteLabelMetaData whiteLabelMetaDataA, WhiteLabelMetaData whiteLabelMetaDataB)
		{
			return !(whiteLabelMetaDataA == whiteLabelMetaDataB);
		}

		#region XML (Serialization)
		protected override void ReadXmlItem(XmlReaderHelper helper)
		{
			switch (helper.LocalName)
			{
				// Element names not listed here are passed to base.ReadXmlItem.
				case "whiteLabelID": WhiteLabelID = helper.ReadElementAsNullableInt(); break;
				case "name": Name = helper.ReadElementAsString(); break;
				case "supportEmail": SupportEmail = helper.ReadElementAsString(); break;
				case "description": Description = helper.ReadElementAsString(); break;
				case "siteUrl": SiteURL = helper.ReadElementAsString(); break;
				case "kbUrl": KBURL = helper.ReadElementAsString(); break;
				case "loginPortalUrl": LoginPortalURL = helper.ReadElementAsString(); break;
				case "distributorName": DistributorName = helper.ReadElementAsString(); break;
                case "processName": ProcessName = helper.ReadElementAsString(); break;
				default: base.ReadXmlItem(helper); break;
			}
		}

		protected override void WriteXml(XmlWriterHelper helper)
		{		
			base.WriteXml(helper);
			// WhiteLabelID is written as a nullable int without character stripping, and every
			// string value after it passes through RemoveInvalidXmlCharacters.
			helper.WriteElement("whiteLabelID", WhiteLabelID);
			helper.WriteElement("name", Name.RemoveInvalidXmlCharacters());	
			helper.WriteElement("supportEmail", SupportEmail.RemoveInvalidXmlCharacters());	
			helper.WriteElement("description", Description.RemoveInvalidXmlCharacters());	
			helper.WriteElement("siteUrl", SiteURL.RemoveInvalidXmlCharacters());	
			helper.WriteElement("kbUrl", KBURL.RemoveInvalidXmlCharacters());
			helper.WriteElement("loginPortalUrl", LoginPortalURL.RemoveInvalidXmlCharacters());
			helper.WriteElement("distributorName", DistributorName.RemoveInvalidXmlCharacters());
            helper.WriteElement("processName", ProcessName.RemoveInvalidXmlCharacters());
		}
		#endregion
	}
}
