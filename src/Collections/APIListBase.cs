using System;
using System.Collections;
using System.Collections.Generic;
namespace SyteVia.API.Collections
{
	using System;
	using System.Xml;
	using System.Xml.Schema;
	using System.Collections;
	using System.Collections.Generic;
	using System.Xml.Serialization;
	using SyteVia.API.Common.Types;
	using SyteVia.API.Common.Serialization;

	/// <summary>
	/// Like the dictionary base, each closed APIListBase&lt;T&gt; keeps its own static NS, which is
	/// set by its own static constructor.
	/// </summary>
	[Serializable()]
	[XmlRoot("apiListBase", Namespace = "http://api.sytevia.types/2010/9")]
	[XmlType("apiListBase", Namespace = "http://api.sytevia.types/2010/9")]
	[XmlInclude(typeof(APIListBase<>))]
	public abstract class APIListBase<T> : CloneableListBase<T> where T : class
	{
		/// <summary>
		/// Instance empty constructor
		/// </summary>
		public APIListBase()
			: base()
		{
		}
		/// <summary>
		/// Instance capacity constructor
		/// </summary>
		public APIListBase(int capacity)
			: base(capacity)
		{
		}
		/// <summary>
		/// Instance copy constructor
		/// </summary>
		public APIListBase(IEnumerable<T> clone)
			: base(clone)
		{
		}
		/// <summary>
		/// Instance deep clone constructor
		/// </summary>
		public APIListBase(IEnumerable<T> clone, bool deepCopy)
			: base(clone, deepCopy)
		{
		}
		static APIListBase()
		{
			NS = "http://api.sytevia.types/2010/9";
		}
		/// <summary>
		/// Builds the schema for this closed list type, so each element type T gives a separate
		/// schema entry.
		/// </summary>
		public static XmlQualifiedName APIListBaseSchema(XmlSchemaSet xs)
		{
			return APIListBase<T>.GetSchema(typeof(APIListBase<T>), xs);
		}
		public static XmlQualifiedName GetSchema(Type type, XmlSchemaSet xs)
		{
			return SerializationBase.GetSchema(type, NS, xs);
		}
		/// <summary>
		/// Gets guid represents Instance
		/// </summary>
		[XmlIgnore]
		public Guid InstanceGuid
		{
			get
			{
				return _instanceId;
			}
		}
		/// <summary>
		/// Gets string represents Instance type name
		/// </summary>
		[XmlIgnore]
		public string TypeName
		{
			// Returns the runtime subclass name. For a generic type it keeps the arity suffix,
			// such as "`1", and leaves out T.
			get
			{
				return GetType().Name;
			}
		}

		//Fields
		[NonSerialized()]
		private Guid _instanceId = Guid.NewGuid();
		protected static String NS;
	}
}
