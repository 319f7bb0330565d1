using System;
namespace SyteVia.API.Types
{
	using System;
	using System.Xml;
	using System.Xml.Serialization;
	using System.Xml.Schema;
	using System.Text;
	using System.Security.Cryptography;
	using SyteVia.API.Types;
	using SyteVia.API.Common.Types;
	using SyteVia.API.Common.Serialization;

	/// <summary>
	/// XmlInclude lets XmlSerializer write and read these derived types where a member is declared
	/// as APIBase. A new subtype that can appear in such a place must be added here too.
	/// </summary>
	[XmlRoot("apiBase", Namespace = "http://api.sytevia.types/2010/9")]
	[XmlType("apiBase", Namespace = "http://api.sytevia.types/2010/9")]
	[XmlInclude(typeof(Device)),
	XmlInclude(typeof(MachineData)),
	XmlInclude(typeof(FileBase)),
	XmlInclude(typeof(FileDownload)),
	XmlInclude(typeof(MachineHeuristics)),
	XmlInclude(typeof(APIIdentifiableBase))]

	public abstract class APIBase : CloneableBase
	{
		/// <summary>
		/// Instance empty constructor
		/// </summary>
		public APIBase() : base()
		{
		}
		/// <summary>
		/// Instance copy constructor
		/// </summary>
		public APIBase(APIBase copy)
			: base(copy)
		{
		}
		/// <summary>
		/// Instance copy constructor
		/// </summary>
		public APIBase(APIBase copy, bool deepCopy)
			: base(copy, deepCopy)
		{
		}
		/// <summary>
		/// Copy from instance function
		/// </summary>
		public override void CopyFrom(CloneableBase o)
		{

		}
		/// <summary>
		/// Runs once, before first use of any static member, so DEFAULT_ENCODING is set. NS must
		/// stay equal to the namespace in the XmlRoot and XmlType attributes, or generated schemas
		/// would not match the serialized form.
		/// </summary>
		static APIBase()
		{
			DEFAULT_ENCODING = SerializationUtility.DEFAULT_ENCODING;
		}
		/// <summary>
		/// Schema provider for the base type itself, built in the common namespace.
		/// </summary>
		public static XmlQualifiedName APIBaseSchema(XmlSchemaSet xs)
		{
			return GetSchema(typeof(APIBase), xs);
		}
		/// <summary>
		/// Gets guid represents Instance
		/// </summary>
		[XmlIgnore]
		public Guid InstanceGuid
		{
			// Each instance gets its own id when constructed, including through the copy
			// constructors, so a copy never shares the source's id.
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
			// Gives the runtime type name, so a subclass reports its own name rather than APIBase.
			get
			{
				return GetType().Name;
			}
		}
		public static XmlQualifiedName GetSchema(Type type, XmlSchemaSet xs)
		{
			return SerializationBase.GetSchema(type, NS, xs);
		}
		/// <summary>
		/// Overload for callers that only know the schema type by name. It is resolved in the same
		/// namespace as the Type overload.
		/// </summary>
		public static XmlQualifiedName GetSchema(string typeName, XmlSchemaSet xs)
		{
			return SerializationBase.GetSchema(typeName, NS, xs);
		}

		//Fields
		[NonSerialized()]
		private Guid _instanceId = Guid.NewGuid();
		public static readonly Encoding DEFAULT_ENCODING;
		protected const String NS = "http://api.sytevia.types/2010/9";
	}
}
