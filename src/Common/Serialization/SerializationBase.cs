using System;
using System.Collections.Concurrent;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace SyteVia.API.Common.Serialization
{
	/// <summary>
	/// Schema hooks for the XmlSchemaProvider methods of the API types, and cached serializers.
	/// </summary>
	public static class SerializationBase
	{
		private static readonly ConcurrentDictionary<string, XmlSerializer> _Serializers = new ConcurrentDictionary<string, XmlSerializer>();

		public static XmlQualifiedName GetSchema(Type type, string ns, XmlSchemaSet xs)
		{
			return GetSchema(type.Name, ns, xs);
		}

		/// <summary>
		/// Adds to the set, once, a complex type of that name in the schema of that namespace,
		/// holding a lax sequence of any elements, and returns its name. XmlSerializer refuses a
		/// schema provider whose type is missing from the set.
		/// </summary>
		public static XmlQualifiedName GetSchema(string typeName, string ns, XmlSchemaSet xs)
		{
			XmlQualifiedName name = new XmlQualifiedName(typeName, ns);
			XmlSchema schema = null;
			foreach (XmlSchema s in xs.Schemas(ns))
			{
				schema = s;
			}
			if (schema == null)
			{
				schema = new XmlSchema();
				schema.TargetNamespace = ns;
				schema.ElementFormDefault = XmlSchemaForm.Qualified;
				xs.Add(schema);
			}
			foreach (XmlSchemaObject item in schema.Items)
			{
				if (item is XmlSchemaComplexType && ((XmlSchemaComplexType)item).Name == typeName)
					return name;
			}

			XmlSchemaAny any = new XmlSchemaAny();
			any.MinOccurs = 0;
			any.MaxOccursString = "unbounded";
			any.ProcessContents = XmlSchemaContentProcessing.Lax;
			XmlSchemaSequence sequence = new XmlSchemaSequence();
			sequence.Items.Add(any);
			XmlSchemaComplexType complexType = new XmlSchemaComplexType();
			complexType.Name = typeName;
			complexType.Particle = sequence;
			schema.Items.Add(complexType);
			xs.Reprocess(schema);
			return name;
		}

		/// <summary>
		/// Reads the element the reader stands on as a T, by the XmlRoot of T.
		/// </summary>
		public static T FromXML<T>(XmlReader reader)
		{
			return (T)new XmlSerializer(typeof(T)).Deserialize(reader);
		}

		/// <summary>
		/// One serializer for each type and root; XmlSerializer does not cache those built with a
		/// root.
		/// </summary>
		public static XmlSerializer GetSerializer(Type type, XmlRootAttribute root)
		{
			string key = type.AssemblyQualifiedName + "|" + root.ElementName + "|" + root.Namespace;
			return _Serializers.GetOrAdd(key, delegate { return new XmlSerializer(type, root); });
		}
	}
}
