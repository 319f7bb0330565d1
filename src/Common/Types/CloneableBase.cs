using System;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using SyteVia.API.Common.Serialization;

namespace SyteVia.API.Common.Types
{
	/// <summary>
	/// Base of the API types: copying through CopyFrom, cloning, and XML written and read by hand
	/// through WriteXml(XmlWriterHelper) and ReadXmlItem.
	/// </summary>
	[Serializable]
	public abstract class CloneableBase : ICloneable, IXmlSerializable
	{
		#region Constructors

		public CloneableBase()
		{
		}

		/// <summary>
		/// Copies the given object into the new one.
		/// </summary>
		public CloneableBase(CloneableBase copy)
			: this()
		{
			CopyFrom(copy);
		}

		/// <summary>
		/// CopyFrom decides how deep each type copies, so deepCopy adds nothing here.
		/// </summary>
		public CloneableBase(CloneableBase copy, bool deepCopy)
			: this(copy)
		{
		}

		#endregion

		#region Copy

		/// <summary>
		/// Copies the members of o that this type knows into this object.
		/// </summary>
		public abstract void CopyFrom(CloneableBase o);

		/// <summary>
		/// A new object of the runtime type, with this one copied into it.
		/// </summary>
		public virtual object Clone()
		{
			CloneableBase copy = (CloneableBase)Activator.CreateInstance(GetType());
			copy.CopyFrom(this);
			return copy;
		}

		#endregion

		#region Xml

		public XmlSchema GetSchema()
		{
			return null;
		}

		/// <summary>
		/// Hands each child element of the current element to ReadXmlItem.
		/// </summary>
		public void ReadXml(XmlReader reader)
		{
			SerializationUtility.ReadXml(reader, ReadXmlItem);
		}

		public void WriteXml(XmlWriter writer)
		{
			WriteXml(new XmlWriterHelper(writer));
		}

		/// <summary>
		/// Writes this object as its own root element, named by the XmlRoot of its runtime type.
		/// </summary>
		public void ToXML(XmlWriter writer)
		{
			object[] roots = GetType().GetCustomAttributes(typeof(XmlRootAttribute), true);
			XmlRootAttribute root = roots.Length > 0 ? (XmlRootAttribute)roots[0] : new XmlRootAttribute(GetType().Name);
			writer.WriteStartElement(root.ElementName, root.Namespace);
			WriteXml(writer);
			writer.WriteEndElement();
		}

		/// <summary>
		/// Reads one child element; the base skips an element nobody knows.
		/// </summary>
		protected virtual void ReadXmlItem(XmlReaderHelper helper)
		{
			helper.XmlReader.Skip();
		}

		/// <summary>
		/// Writes the child elements; the base writes none.
		/// </summary>
		protected virtual void WriteXml(XmlWriterHelper helper)
		{
		}

		#endregion
	}
}
