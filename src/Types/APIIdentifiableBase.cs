/*
 * Defines an abstract base for API objects that carry a string ID, an optional GUID and audit
 * fields, with identity-based equality and hand-written XML reading and writing. Equality is
 * decided by the static Equals overloads. The runtime types must match. Then the GUIDs decide,
 * unless either side lacks a non-empty GUID, in which case IDs are compared ignoring case. All
 * backing fields are excluded from binary and default XML serialization; WriteXml and ReadXmlItem
 * carry them using matching element names.
 */
using System;
using System.Text;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using SyteVia.API.Common.Serialization;
using Type = System.Type;

namespace SyteVia.API.Types
{
    [Serializable]
    [XmlInclude(typeof(ManProdModBase))]
    [XmlType("apiIdentifiableBase", Namespace = "http://api.sytevia.types/2010/9")]
    [XmlRoot("apiIdentifiableBase", Namespace = "http://api.sytevia.types/2010/9")]
    public abstract class APIIdentifiableBase : APIBase, IEquatable<APIIdentifiableBase>
    {
        /// <summary>
        /// Every backing field is NonSerialized and its property XmlIgnore, so only the WriteXml
        /// and ReadXmlItem overrides below give these values an XML form.
        /// </summary>
        [NonSerialized]
        private string _ID;
        [NonSerialized]
        private Guid? _GUID;
        [NonSerialized]
        private bool _Selected;
        [NonSerialized]
        private string _InsertedBy;
        [NonSerialized]
        private DateTime? _InsertedDate;
        [NonSerialized]
        private string _UpdatedBy;
        [NonSerialized]
        private DateTime? _UpdatedDate;
        [NonSerialized]
        private bool _IsMarkedDeleted;

        /// <summary>
        /// Passes this type and the schema set to the shared GetSchema and returns the qualified
        /// name it produces.
        /// </summary>
        public static XmlQualifiedName APIIdentifiableBaseSchema(XmlSchemaSet xs)
        {
            return GetSchema(typeof(APIIdentifiableBase), xs);
        }

        /// <summary>
        /// Two nulls, or two DBNull.Value, are equal; one alone is not. Any other pair that is not
        /// two APIIdentifiableBase instances throws ArgumentException instead of returning false.
        /// Because the instance Equals(object) calls this overload, x.Equals("abc") throws.
        /// </summary>
        public static bool Equals(object o1, object o2)
        {
            if (object.ReferenceEquals(o1, null)) { return object.ReferenceEquals(o2, null); }
            if (object.ReferenceEquals(o1, o2)) { return true; }
            if (object.ReferenceEquals(o2, null)) { return false; }
            if (object.ReferenceEquals(o1, DBNull.Value)) { return object.ReferenceEquals(o2, DBNull.Value); }
            if (object.ReferenceEquals(o2, DBNull.Value)) { return false; }
            if (o1 is APIIdentifiableBase && o2 is APIIdentifiableBase) {
                return Equals((APIIdentifiableBase) o1, (APIIdentifiableBase) o2);
            }
            throw new ArgumentException("Invalid object type(s) passed to APIIdentifiableBase.Equals.");
        }

        public static bool Equals(APIIdentifiableBase o1, APIIdentifiableBase o2)
        {
            if (object.ReferenceEquals(o1, null)) { return object.ReferenceEquals(o2, null); }
            if (object.ReferenceEquals(o1, o2)) { return true; }
            if (object.ReferenceEquals(o2, null)) { return false; }
            if (object.ReferenceEquals(o1, DBNull.Value)) { return object.ReferenceEquals(o2, DBNull.Value); }
            if (object.ReferenceEquals(o2, DBNull.Value)) { return false; }

            // Different subclasses never compare equal, even when they share an ID or GUID.
            if (o1.GetType() != o2.GetType()) {
                return false;
            }

            // If either GUID is null or Guid.Empty, the IDs are compared case-insensitively. For
            // example, IDs "abc" and "ABC" are equal when one side has no GUID, and two null IDs
            // are also equal.
            if (o1.HasEmptyGUID || o2.HasEmptyGUID) {
                return string.Compare(o1.ID, o2.ID, true) == 0;
            }

            Guid? g1 = o1.GUID;
            Guid? g2 = o2.GUID;
            if (g1.HasValue != g2.HasValue) {
                return false;
            }
            if (!g1.HasValue) {
                return true;
            }

            // Both GUIDs are set and non-empty once this point is reached, so the GUID alone
            // decides and differing IDs are ignored.
            return g1.GetValueOrDefault() == g2.GetValueOrDefault();
        }
        
        public APIIdentifiableBase()
            : base()
        {
        }

        /// <summary>
        /// Only the ID is set; the GUID stays null, so equality for this object falls back to ID
        /// comparison.
        /// </summary>
        public APIIdentifiableBase(string id)
            : this()
        {
            _ID = id;
        }

        public APIIdentifiableBase(APIIdentifiableBase copy)
            : base(copy)
        {
        }

        public APIIdentifiableBase(APIIdentifiableBase copy, bool deepCopy)
            : base(copy, deepCopy)
        {
        }

        [XmlIgnore]
        public virtual string ID
        {
            get { return _ID; }
            set { _ID = value; }
        }

        [XmlIgnore]
        public bool HasEmptyID
        {
            // Reads the virtual ID property, so a subclass override of ID is honoured here.
            get { return string.IsNullOrEmpty(ID); }
        }

        [XmlIgnore]
        public virtual Guid? GUID
        {
            get { return _GUID; }
            set { _GUID = value; }
        }

        [XmlIgnore]
        public bool HasEmptyGUID
        {
            // Reads the field rather than the virtual GUID property, so a subclass overriding GUID
            // does not change this result or the equality path that depends on it.
            get { return !_GUID.HasValue || _GUID.Value == default(Guid); }
        }

        [XmlIgnore]
        public bool Selected
        {
            get { return _Selected; }
            set { _Selected = value; }
        }

        [XmlIgnore]
        public virtual string InsertedBy
        {
            get { return _InsertedBy; }
            set { _InsertedBy = value; }
        }

        [XmlIgnore]
        public virtual DateTime? InsertedDate
        {
            get { return _InsertedDate; }
            set { _InsertedDate = value; }
        }

        [XmlIgnore]
        public virtual string UpdatedBy
        {
            get { return _UpdatedBy; }
            set { _UpdatedBy = value; }
        }

        [XmlIgnore]
        public virtual DateTime? UpdatedDate
        {
            get { return _UpdatedDate; }
            set { _UpdatedDate = value; }
        }

        [XmlIgnore]
        public virtual bool IsMarkedDeleted
        {
            get { return _IsMarkedDeleted; }
            set { _IsMarkedDeleted = value; }
        }

        /// <summary>
        /// A source that is not an APIIdentifiableBase copies nothing. ID and GUID are copied only
        /// when both runtime types match, so an object of another kind never takes this object's
        /// identity. Audit fields are copied in either case, while Selected and IsMarkedDeleted are
        /// never copied.
        /// </summary>
        public override void CopyFrom(SyteVia.API.Common.Types.CloneableBase o)
        {
            if (o == null) { return; }

            if (o is APIIdentifiableBase) {
                APIIdentifiableBase source = (APIIdentifiableBase) o;
                bool isSameType = (this.GetType() == source.GetType());

                if (isSameType) {
                    ID = source.ID;
                    GUID = source.GUID;
                }
                InsertedBy = source.InsertedBy;
                InsertedDate = source.InsertedDate;
                UpdatedBy = source.UpdatedBy;
                UpdatedDate = source.UpdatedDate;
            }
        }

        public string GetInformationString()
        {
            StringBuilder sb = new StringBuilder();
            LoadInformationString(sb);
            return sb.ToString();
        }

        /// <summary>
        /// Adds a blank line first if the builder already has text, so several objects can append
        /// readable blocks. An object of type Foo with no ID yields "Foo: (New)". The GUID line
        /// appears only for a non-empty GUID.
        /// </summary>
        public virtual void LoadInformationString(StringBuilder sb)
        {
            if (sb.Length > 0) { sb.AppendLine(); }
            if (!HasEmptyID) {
                sb.AppendLine(string.Format("{0}: {1}", this.GetType().Name, this.ID));
            } else {
                sb.AppendLine(string.Format("{0}: (New)", this.GetType().Name));
            }
            if (HasEmptyGUID) {
                return;
            }
            sb.AppendLine(string.Format("GUID: {0}", this.GUID.ToString()));
        }

        /// <summary>
        /// Resets identity and the two flags but leaves the audit fields untouched.
        /// </summary>
        public virtual void Initialize()
        {
            _ID = "";
            _GUID = null;
            _IsMarkedDeleted = false;
            _Selected = false;
        }

        public override bool Equals(object obj)
        {
            return Equals(this, obj);
        }

        public override int GetHashCode()
        {
            // Equal objects may differ in ID case, or match by GUID with other IDs, so only
            // the runtime type, which all equal objects share, goes into the hash.
            return GetType().GetHashCode();
        }

        /// <summary>
        /// Resolves to the typed static Equals, so comparing two references never throws, and null
        /// == null is true.
        /// </summary>
        public static bool operator ==(APIIdentifiableBase identifiableA, APIIdentifiableBase identifiableB)
        {
            return Equals(identifiableA, identifiableB);
        }

        public static bool operator !=(APIIdentifiableBase identifiableA, APIIdentifiableBase identifiableB)
        {
            return !Equals(identifiableA, identifiableB);
        }

        /// <summary>
        /// Dispatches on the element's local name. Each handled case returns so the base does not
        /// try to read an element already consumed. Unrecognized names fall through to the base
        /// reader.
        /// </summary>
        protected override void ReadXmlItem(XmlReaderHelper helper)
        {
            switch (helper.LocalName)
            {
                case "id":
                    this._ID = helper.ReadElementAsString();
                    return;
                case "guid":
                    this._GUID = helper.ReadElementAsGuid();
                    return;
                case "insertedBy":
                    this._InsertedBy = helper.ReadElementAsString();
                    return;
                case "insertedDate":
                    this._InsertedDate = helper.ReadElementAsNullableDateTime();
                    return;
                case "updatedBy":
                    this._UpdatedBy = helper.ReadElementAsString();
                    return;
                case "updatedDate":
                    this._UpdatedDate = helper.ReadElementAsNullableDateTime();
                    return;
            }
            base.ReadXmlItem(helper);
        }

        protected override void WriteXml(XmlWriterHelper helper)
        {
            // The base writes its elements first. The names written here must stay in step with
            // the cases in ReadXmlItem, or values will not round-trip.
            base.WriteXml(helper);
            helper.WriteElement("id", ID);
            helper.WriteElement("guid", GUID);
            helper.WriteElement("insertedBy", InsertedBy);
            helper.WriteElement("insertedDate", InsertedDate);
            helper.WriteElement("updatedBy", UpdatedBy);
            helper.WriteElement("updatedDate", UpdatedDate);
        }

        /// <summary>
        /// Explicit interface implementation that applies the same static equality rule as the
        /// operators.
        /// </summary>
        bool IEquatable<APIIdentifiableBase>.Equals(APIIdentifiableBase o)
        {
            return Equals(this, o);
        }
    }
}
