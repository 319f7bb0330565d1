using System;
using System.Collections.Generic;
namespace SyteVia.API.Collections
{
	using System;
	using System.Xml;
	using System.Xml.Schema;
	using System.Collections.Generic;
	using System.Xml.Serialization;
	using SyteVia.API.Common.Types;
	using SyteVia.API.Common.Serialization;

	/// <summary>
	/// Static members of a generic class exist separately for each closed type. Each
	/// APIDictionaryBase&lt;T, U&gt; therefore has its own NS, set by its own static constructor
	/// run.
	/// </summary>
	[Serializable()]
	[XmlRoot("apiDictionaryBase", Namespace = "http://api.sytevia.types/2010/9")]
	[XmlType("apiDictionaryBase", Namespace = "http://api.sytevia.types/2010/9")]
	[XmlInclude(typeof(APIDictionaryBase<,>))]
	public abstract class APIDictionaryBase<T, U> : CloneableDictionaryBase<T, U> where U : class
	{
		/// <summary>
		/// Instance empty constructor
		/// </summary>
		public APIDictionaryBase()
			: base()
		{
		}
		/// <summary>
		/// Instance init constructor
		/// </summary>
		public APIDictionaryBase(int capacity)
			: base(capacity)
		{
		}
		/// <summary>
		/// Instance init constructor
		/// </summary>
		public APIDictionaryBase(IEqualityComparer<T> comparer)
			: base(comparer)
		{
		}
		/// <summary>
		/// Instance init constructor
		/// </summary>
		public APIDictionaryBase(int capacity, IEqualityComparer<T> comparer)
			: base(capacity, comparer)
		{
		}
		/// <summary>
		/// Instance copy constructor
		/// </summary>
		public APIDictionaryBase(IDictionary<T, U> clone)
			: base(clone)
		{
		}
		/// <summary>
		/// Copies the entries of clone into a dictionary that compares keys with the given
		/// comparer, so key equality follows comparer rather than the default for T.
		/// </summary>
		public APIDictionaryBase(IDictionary<T, U> clone, IEqualityComparer<T> comparer)
			: base(clone, comparer)
		{
		}
		/// <summary>
		/// Instance copy constructor
		/// </summary>
		public APIDictionaryBase(IDictionary<T, U> clone, bool deepCopy)
			: base(clone, deepCopy)
		{
		}
		/// <summary>
		/// Instance deep clone constructor
		/// </summary>
		public APIDictionaryBase(IDictionary<T, U> clone, bool deepCopy, IEqualityComparer<T> comparer)
			: base(clone, deepCopy, comparer)
		{



		}
		/// <summary>
		/// Runs once per closed generic type, before that type's GetSchema first reads NS. The
		/// value must match the XmlRoot and XmlType namespace.
		/// </summary>
		static APIDictionaryBase()
		{
			NS = "http://api.sytevia.types/2010/9";
		}
		public static XmlQualifiedName APIDictionaryBaseSchema(XmlSchemaSet xs)
		{
			// Builds the schema for this exact closed generic type, so each T, U pair gets its own
			// schema type.
			return APIDictionaryBase<T, U>.GetSchema(typeof(APIDictionaryBase<T, U>), xs);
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
			// For a generic runtime type, Type.Name includes the arity suffix, as in "Name`2", and
			// omits the type arguments.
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
