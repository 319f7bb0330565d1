using System;
using System.Globalization;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace SyteVia.API.Common.Serialization
{
	/// <summary>
	/// Writes values as elements in XML's own forms.
	/// </summary>
	public class XmlWriterHelper
	{
		private XmlWriter _XmlWriter;

		public XmlWriterHelper(XmlWriter writer)
		{
			_XmlWriter = writer;
		}

		public XmlWriter XmlWriter
		{
			get { return _XmlWriter; }
		}

		/// <summary>
		/// Writes nothing for null. Bools and dates take XML's own form, an enum its name.
		/// </summary>
		public void WriteElement(string name, object value)
		{
			if (value == null)
				return;

			string text;
			if (value is bool)
				text = XmlConvert.ToString((bool)value);
			else if (value is DateTime)
				text = XmlConvert.ToString((DateTime)value, XmlDateTimeSerializationMode.RoundtripKind);
			else if (value is IFormattable && !(value is Enum))
				text = ((IFormattable)value).ToString(null, CultureInfo.InvariantCulture);
			else
				text = value.ToString();
			_XmlWriter.WriteElementString(name, text);
		}

		public void WriteElementEnum<T>(string name, T value) where T : struct
		{
			WriteElement(name, value.ToString());
		}

		/// <summary>
		/// Writes nothing for null.
		/// </summary>
		public void WriteElementNullableEnum<T>(string name, T? value) where T : struct
		{
			if (value.HasValue)
				WriteElementEnum<T>(name, value.Value);
		}

		/// <summary>
		/// Writes the object as an element of that name in the API namespace; nothing for null.
		/// </summary>
		public void WriteObject<T>(string name, T obj) where T : IXmlSerializable
		{
			XmlRootAttribute root = new XmlRootAttribute(name);
			root.Namespace = Constants.DefaultNamespace;
			WriteObject<T>(root, obj);
		}

		/// <summary>
		/// Writes the object as the root's element; nothing for null.
		/// </summary>
		public void WriteObject<T>(XmlRootAttribute root, T obj) where T : IXmlSerializable
		{
			if (obj == null)
				return;

			_XmlWriter.WriteStartElement(root.ElementName, root.Namespace);
			obj.WriteXml(_XmlWriter);
			_XmlWriter.WriteEndElement();
		}

		/// <summary>
		/// Marks the open wrapper of an empty list as nil; the readers find no items in it.
		/// </summary>
		public void WriteNullTagLiteral()
		{
			_XmlWriter.WriteAttributeString("xsi", "nil", XmlSchema.InstanceNamespace, "true");
		}

		public void WriteStartElement(string name)
		{
			_XmlWriter.WriteStartElement(name);
		}

		public void WriteAttributeString(string name, string value)
		{
			_XmlWriter.WriteAttributeString(name, value);
		}
	}
}
