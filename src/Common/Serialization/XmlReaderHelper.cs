using System;
using System.Xml;
using System.Xml.Serialization;

namespace SyteVia.API.Common.Serialization
{
	/// <summary>
	/// Reads the element the reader stands on as a value of a given type, consuming it.
	/// </summary>
	public class XmlReaderHelper
	{
		private XmlReader _XmlReader;

		public XmlReaderHelper(XmlReader reader)
		{
			_XmlReader = reader;
		}

		public XmlReader XmlReader
		{
			get { return _XmlReader; }
		}

		public string LocalName
		{
			get { return _XmlReader.LocalName; }
		}

		public string ReadElementAsString()
		{
			return _XmlReader.ReadElementContentAsString();
		}

		public bool ReadElementAsBool()
		{
			return XmlConvert.ToBoolean(ReadElementAsString());
		}

		public int ReadElementAsInt()
		{
			return XmlConvert.ToInt32(ReadElementAsString());
		}

		public long ReadElementAsLong()
		{
			return XmlConvert.ToInt64(ReadElementAsString());
		}

		public Guid ReadElementAsGuid()
		{
			return new Guid(ReadElementAsString());
		}

		/// <summary>
		/// An empty element gives null.
		/// </summary>
		public int? ReadElementAsNullableInt()
		{
			string text = ReadElementAsString();
			return string.IsNullOrWhiteSpace(text) ? (int?)null : XmlConvert.ToInt32(text);
		}

		/// <summary>
		/// An empty element gives null.
		/// </summary>
		public DateTime? ReadElementAsNullableDateTime()
		{
			string text = ReadElementAsString();
			return string.IsNullOrWhiteSpace(text) ? (DateTime?)null : XmlConvert.ToDateTime(text, XmlDateTimeSerializationMode.RoundtripKind);
		}

		/// <summary>
		/// Reads an enum written by name.
		/// </summary>
		public T ReadElementAsEnum<T>() where T : struct
		{
			return (T)Enum.Parse(typeof(T), ReadElementAsString().Trim(), true);
		}

		/// <summary>
		/// An empty element gives null.
		/// </summary>
		public T? ReadElementAsNullableEnum<T>() where T : struct
		{
			string text = ReadElementAsString();
			return string.IsNullOrWhiteSpace(text) ? (T?)null : (T)Enum.Parse(typeof(T), text.Trim(), true);
		}

		/// <summary>
		/// Reads the element as a T, with the element's own name and namespace standing as root.
		/// </summary>
		public T ReadElementAsObject<T>()
		{
			XmlRootAttribute root = new XmlRootAttribute(_XmlReader.LocalName);
			root.Namespace = _XmlReader.NamespaceURI;
			return ReadElementAsObject<T>(root);
		}

		/// <summary>
		/// Reads the element as a T; its name and namespace must be those of the root.
		/// </summary>
		public T ReadElementAsObject<T>(XmlRootAttribute root)
		{
			return (T)SerializationBase.GetSerializer(typeof(T), root).Deserialize(_XmlReader);
		}
	}
}
