using System.Text;
using System.Xml;

namespace SyteVia.API.Common.Serialization
{
	/// <summary>
	/// Gets each child element of the element being read.
	/// </summary>
	public delegate void XmlReaderHelperDelegate(XmlReaderHelper item);

	/// <summary>
	/// Reading of the hand-written XML forms.
	/// </summary>
	public static class SerializationUtility
	{
		public static readonly Encoding DEFAULT_ENCODING = new UTF8Encoding(false);

		/// <summary>
		/// Hands each child element of the current element to the delegate, which must consume it,
		/// then consumes the end tag. Text between the children is passed over.
		/// </summary>
		public static void ReadXml(XmlReader reader, XmlReaderHelperDelegate readItem)
		{
			reader.MoveToContent();
			if (reader.IsEmptyElement)
			{
				reader.Read();
				return;
			}

			reader.ReadStartElement();
			reader.MoveToContent();
			while (reader.NodeType != XmlNodeType.EndElement && !reader.EOF)
			{
				if (reader.NodeType == XmlNodeType.Element)
					readItem(new XmlReaderHelper(reader));
				else
					reader.Skip();
				reader.MoveToContent();
			}
			reader.ReadEndElement();
		}
	}
}
