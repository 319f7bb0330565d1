/*
 * Defines a serializable software record that carries package, executable and match details, plus
 * optional support files and knowledge base articles. Values live in private fields behind plain
 * properties, and XML reading and writing is done by hand. ReadXmlItem is handed each element by
 * local name and fills the matching property, passing the two nested collections to their own
 * readers. WriteXml emits the base class elements first, then this type's elements in the order
 * set by the XmlElement Order values. CopyFrom gives a member-by-member copy, and equality
 * compares records by numeric ID or by GUID.
 */
namespace SyteVia.API.Types {
    using SyteVia.API.Common;
    using SyteVia.API.Common.Serialization;
    using SyteVia.API.Common.Types;
    using System;
    using System.Collections.Generic;
    using System.Xml;
    using System.Xml.Schema;
    using System.Xml.Serialization;

    /// <summary>
    /// All of the class's own fields carry NonSerialized, so runtime binary serialization skips
    /// them. The XmlSchemaProvider attribute points schema generation at SoftwareSchema at the end
    /// of the class.
    /// </summary>
    [Serializable]
    [XmlSchemaProvider("SoftwareSchema")]
    [XmlRoot("software", Namespace="http://api.sytevia.types/2010/9")]
    public class Software : APIBase, IXmlSerializable {
        // Private Fields (17) 

        [NonSerialized]
        private string _Description = string.Empty;
        [NonSerialized]
        private int? _SoftwareID;
        [NonSerialized]
        private string _SoftwareGUID;
        [NonSerialized]
        private int? _SoftwareTypeID;
        [NonSerialized]
        private string _SoftwareType;
        [NonSerialized]
        private string _PackageDate;
        [NonSerialized]
        private string _PackageVersion = string.Empty;
        [NonSerialized]
        private string _Provider = string.Empty;
        [NonSerialized]
        private string _Hash = string.Empty;
        [NonSerialized]
        private string _PrimaryExeFileName = string.Empty;
        [NonSerialized]
        private string _PrimaryExeDate;
        [NonSerialized]
        private string _PrimaryExeVersion = string.Empty;
        [NonSerialized]
        private string _ProductCode = string.Empty;
        [NonSerialized]
        private ManProdModTypes? _MatchType;
        [NonSerialized]
        private OperatingSystems? _MatchingOS = null;
        [NonSerialized]
        private SupportFile[] _SupportFiles = null;
        [NonSerialized]
        private KnowledgeBaseArticle[] _KnowledgebaseArticles = null;

        // Constructors (1) 

        public Software() {
        }

        // Properties (19) 

        [XmlIgnore]
        public int? SoftwareID {
            // The ID is kept out of XML in both directions: WriteXml never emits it and
            // ReadXmlItem has no case for it. A record read from XML therefore keeps a null ID,
            // and equality then rests on the GUID alone.
            get { return this._SoftwareID; }
            set { this._SoftwareID = value; }
        }

        [XmlElement("description", Order=0)]
        public string Description {
            get { return this._Description; }
            set { this._Description = value; }
        }

        [XmlElement("softwareGUID", Order=1)]
        public string SoftwareGUID {
            get { return this._SoftwareGUID; }
            set { this._SoftwareGUID = value; }
        }

        [XmlElement("softwareTypeID", Order=2)]
        public int? SoftwareTypeID {
            get { return this._SoftwareTypeID; }
            set { this._SoftwareTypeID = value; }
        }

        [XmlElement("softwareType", Order=3)]
        public string SoftwareType {
            get { return this._SoftwareType; }
            set { this._SoftwareType = value; }
        }

        /// <summary>
        /// IsNullable lets the declared schema mark this element as nillable. Its backing field
        /// starts null, unlike most other string fields here, which start as string.Empty.
        /// </summary>
        [XmlElement("packageDate", IsNullable=true, Order=4)]
        public string PackageDate {
            get { return this._PackageDate; }
            set { this._PackageDate = value; }
        }

        [XmlElement("packageVersion", Order=5)]
        public string PackageVersion {
            get { return this._PackageVersion; }
            set { this._PackageVersion = value; }
        }

        [XmlElement("provider", Order=6)]
        public string Provider {
            get { return this._Provider; }
            set { this._Provider = value; }
        }

        [XmlElement("hash", Order=7)]
        public string Hash {
            get { return this._Hash; }
            set { this._Hash = value; }
        }

        [XmlElement("primaryExeFileName", Order=8)]
        public string PrimaryExeFileName {
            get { return this._PrimaryExeFileName; }
            set { this._PrimaryExeFileName = value; }
        }

        [XmlElement("primaryExeDate", IsNullable=true, Order=9)]
        public string PrimaryExeDate {
            get { return this._PrimaryExeDate; }
            set { this._PrimaryExeDate = value; }
        }

        [XmlElement("primaryExeVersion", Order=10)]
        public string PrimaryExeVersion {
            get { return this._PrimaryExeVersion; }
            set { this._PrimaryExeVersion = value; }
        }

        [XmlElement("productCode", Order=11)]
        public string ProductCode {
            get { return this._ProductCode; }
            set { this._ProductCode = value; }
        }

        [XmlElement("matchType", Order=12)]
        public ManProdModTypes? MatchType {
            get { return this._MatchType; }
            set { this._MatchType = value; }
        }

        [XmlElement("matchingOS", Order=13)]
        public OperatingSystems? MatchingOS {
            get { return this._MatchingOS; }
            set { this._MatchingOS = value; }
        }

        [XmlArray("supportFiles", Order=14)]
        [XmlArrayItem("supportFile", typeof(SupportFile), IsNullable=false)]
        public SupportFile[] SupportFiles {
            get { return this._SupportFiles; }
            set { this._SupportFiles = value; }
        }

        /// <summary>
        /// Reports false for both a null array and an empty one, the same test WriteXml makes
        /// before it writes any items.
        /// </summary>
        [XmlIgnore]
        public bool HasSupportFiles {
            get {
                if(this._SupportFiles != null) {
                    return this._SupportFiles.Length > 0;
                }
                return false;
            }
        }

        [XmlArray("knowledgebaseArticles", Order=15)]
        [XmlArrayItem("knowledgebaseArticle", typeof(KnowledgeBaseArticle), IsNullable=false)]
        public KnowledgeBaseArticle[] KnowledgebaseArticles {
            get { return this._KnowledgebaseArticles; }
            set { this._KnowledgebaseArticles = value; }
        }

        /// <summary>
        /// Same null-or-empty test as HasSupportFiles, written as a single expression.
        /// </summary>
        [XmlIgnore]
        public bool HasKnowledgebaseArticles {
            get { return ( ( this._KnowledgebaseArticles != null ) && ( this._KnowledgebaseArticles.Length > 0 ) ); }
        }

        /// <summary>
        /// Base fields are copied first. If the source is not a Software, the method stops there
        /// and this type's own fields are left untouched. Scalar fields are assigned directly. Each
        /// non-null array is rebuilt through a List into a new array, so resizing or replacing
        /// entries in one object's array does not touch the other's, but both arrays still refer to
        /// the same item objects.
        /// </summary>
        public override void CopyFrom(CloneableBase o) {
            base.CopyFrom(o);

            if(o is Software == false) {
                return;
            }

            Software whereToCopyFrom = (Software)o;
            this._SoftwareID = whereToCopyFrom._SoftwareID;
            this._Description = whereToCopyFrom._Description;
            this._SoftwareGUID = whereToCopyFrom._SoftwareGUID;
            this._SoftwareTypeID = whereToCopyFrom._SoftwareTypeID;
            this._SoftwareType = whereToCopyFrom._SoftwareType;
            this._PackageDate = whereToCopyFrom._PackageDate;
            this._PackageVersion = whereToCopyFrom._PackageVersion;
            this._Provider = whereToCopyFrom._Provider;
            this._Hash = whereToCopyFrom._Hash;
            this._PrimaryExeFileName = whereToCopyFrom._PrimaryExeFileName;
            this._PrimaryExeDate = whereToCopyFrom._PrimaryExeDate;
            this._PrimaryExeVersion = whereToCopyFrom._PrimaryExeVersion;
            this._ProductCode = whereToCopyFrom._ProductCode;
            this._MatchType = whereToCopyFrom._MatchType;
            this._MatchingOS = whereToCopyFrom._MatchingOS;

            if(whereToCopyFrom._SupportFiles != null) {
                this._SupportFiles = new List<SupportFile>(whereToCopyFrom._SupportFiles).ToArray();
            }

            if(whereToCopyFrom._KnowledgebaseArticles != null) {
                this._KnowledgebaseArticles = new List<KnowledgeBaseArticle>(whereToCopyFrom._KnowledgebaseArticles).ToArray();
            }
        }

        /// <summary>
        /// A Software argument is compared through operator ==, so Equals follows the ID-or-GUID
        /// rule; a null or any other type falls through to base.Equals. For example, IDs 5 and 5
        /// with GUIDs x and y are equal by ID, and IDs 5 and 7 with GUID x on both are equal by
        /// GUID.
        /// </summary>
        public override bool Equals(object obj) {
            if(obj is Software) {
                Software other = (Software)obj;
                return this == other;
            }
            return base.Equals(obj);
        }
        /// <summary>
        /// Two records count as equal when either SoftwareID or SoftwareGUID matches, not both.
        /// An unset SoftwareID matches nothing, so records read from XML go by their GUIDs.
        /// </summary>
        public static bool operator ==(Software softwareA, Software softwareB) {
            #region Preliminary Checks

            // if both are null, or both are same instance, return true.
            if(System.Object.ReferenceEquals(softwareA, softwareB)) {
                return true;
            }

            // if one is null, but not both, return false.
            if((((object)softwareA) == null) || ((object)softwareB == null)) {
                return false;
            }

            #endregion

            // Return true if the fields match
            return ( ( softwareA.SoftwareID.HasValue && softwareA.SoftwareID == softwareB.SoftwareID ) ||
                     ( softwareA.SoftwareGUID == softwareB.SoftwareGUID ) );
        }

        /// <summary>
        /// Plain negation of ==. Two null references are therefore not unequal, while a null
        /// against a record is.
        /// </summary>
        public static bool operator !=(Software softwareA, Software softwareB) {
            return ( !( softwareA == softwareB ) );
        }

        /// <summary>
        /// Called by ReadXmlItem when it meets the supportFiles wrapper element. The root attribute
        /// is built once in the shared namespace APIBase.NS and reused for every item. The callback
        /// given to SerializationUtility.ReadXml switches on the lower-cased local name, so
        /// supportFile and pseudoDriverFile in any letter case are both read as SupportFile. Any
        /// other name goes to the base class reader, not to this class's ReadXmlItem override.
        /// </summary>
        private void ReadSupportFiles(
            XmlReaderHelper xmlReaderHelper) {
            List<SupportFile> supportFiles = new List<SupportFile>();
            XmlRootAttribute supportFileXmlRootAttribute = new XmlRootAttribute("supportFile");
            supportFileXmlRootAttribute.Namespace = APIBase.NS;

            SerializationUtility.ReadXml(xmlReaderHelper.XmlReader, delegate(XmlReaderHelper xmlReaderHelper2) {
                switch(xmlReaderHelper2.LocalName.ToLower()) {
                    case "supportfile":
                    case "pseudodriverfile":
                        SupportFile supportFile = xmlReaderHelper2.ReadElementAsObject<SupportFile>(supportFileXmlRootAttribute);
                        // A null item result is dropped rather than stored, so the array holds no
                        // null entries, in line with IsNullable=false on the item attribute.
                        if(supportFile == null) {
                            break;
                        }
                        supportFiles.Add(supportFile);
                        break;

                    default:
                        base.ReadXmlItem(xmlReaderHelper2);
                        break;
                }
            });

            // The property is set only when at least one item was read; an empty wrapper leaves
            // SupportFiles as it was, which is null for a new instance.
            if(supportFiles.Count > 0) {
                this.SupportFiles = supportFiles.ToArray();
            }
        }

        /// <summary>
        /// Mirrors ReadSupportFiles for the knowledgebaseArticles wrapper. The knowledgebaseArticle
        /// and pseudoDriverArticle items, in any letter case, become KnowledgeBaseArticle objects.
        /// Null results are skipped, and unknown names go to the base reader.
        /// </summary>
        private void ReadKnowledgeBaseArticles(XmlReaderHelper xmlReaderHelper) {
            List<KnowledgeBaseArticle> knowledgeBaseArticles = new List<KnowledgeBaseArticle>();
            XmlRootAttribute knowledgeBaseArticlesXmlRootAttribute = new XmlRootAttribute("knowledgebaseArticle");
            knowledgeBaseArticlesXmlRootAttribute.Namespace = APIBase.NS;

            SerializationUtility.ReadXml(xmlReaderHelper.XmlReader, delegate(XmlReaderHelper xmlReaderHelper2) {
                switch(xmlReaderHelper2.LocalName.ToLower()) {
                    case "knowledgebasearticle":
                    case "pseudodriverarticle":
                        KnowledgeBaseArticle knowledgeBaseArticle = xmlReaderHelper2.ReadElementAsObject<KnowledgeBaseArticle>(knowledgeBaseArticlesXmlRootAttribute);
                        if(knowledgeBaseArticle == null) {
                            break;
                        }
                        knowledgeBaseArticles.Add(knowledgeBaseArticle);
                        break;

                    default:
                        base.ReadXmlItem(xmlReaderHelper2);
                        break;
                }
            });

            // An empty wrapper leaves KnowledgebaseArticles unchanged.
            if(knowledgeBaseArticles.Count > 0) {
                this.KnowledgebaseArticles = knowledgeBaseArticles.ToArray();
            }
        }

        /// <summary>
        /// Matches each element by exact, case-sensitive local name, unlike the lower-cased
        /// matching inside the two collection readers. Names not handled here, including the base
        /// class's own elements, go to base.ReadXmlItem.
        /// </summary>
        protected override void ReadXmlItem(XmlReaderHelper helper) {
            switch(helper.LocalName) {
                case "description":
                    this.Description = helper.ReadElementAsString();
                    break;

                case "softwareGUID":
                    this.SoftwareGUID = helper.ReadElementAsString();
                    break;

                case "softwareTypeID":
                    this.SoftwareTypeID = helper.ReadElementAsInt();
                    break;

                case "softwareType":
                    this.SoftwareType = helper.ReadElementAsString();
                    break;

                case "packageDate":
                    this.PackageDate = helper.ReadElementAsString();
                    break;

                case "packageVersion":
                    this.PackageVersion = helper.ReadElementAsString();
                    break;

                case "provider":
                    this.Provider = helper.ReadElementAsString();
                    break;

                case "hash":
                    this.Hash = helper.ReadElementAsString();
                    break;

                case "primaryExeFileName":
                    this.PrimaryExeFileName = helper.ReadElementAsString();
                    break;

                case "primaryExeDate":
                    this.PrimaryExeDate = helper.ReadElementAsString();
                    break;

                case "primaryExeVersion":
                    this.PrimaryExeVersion = helper.ReadElementAsString();
                    break;

                case "productCode":
                    this.ProductCode = helper.ReadElementAsString();
                    break;

                case "matchType":
                    this.MatchType = helper.ReadElementAsNullableEnum<ManProdModTypes>();
                    break;

                case "matchingOS":
                    this.MatchingOS = helper.ReadElementAsNullableEnum<OperatingSystems>();
                    break;

                // The whole wrapper element is handed on, and the helper reads its children.
                case "supportFiles":
                    ReadSupportFiles(helper);
                    break;

                case "knowledgebaseArticles":
                    ReadKnowledgeBaseArticles(helper);
                    break;

                default:
                    base.ReadXmlItem(helper);
                    break;
            }
        }

       /// <summary>
       /// The base class writes its elements first, then this type's elements follow in the same
       /// order as the Order values 0 to 15 on the properties. Every string passes through
       /// StringUtility.RemoveInvalidXmlCharacters, so the text written can differ from the
       /// property value when the value holds characters XML cannot carry.
       /// </summary>
       protected override void WriteXml(XmlWriterHelper helper) {
            base.WriteXml(helper);
            helper.WriteElement("description", StringUtility.RemoveInvalidXmlCharacters(this.Description));
            helper.WriteElement("softwareGUID", StringUtility.RemoveInvalidXmlCharacters(this.SoftwareGUID));
            helper.WriteElement("softwareTypeID", this.SoftwareTypeID);
            helper.WriteElement("softwareType", StringUtility.RemoveInvalidXmlCharacters(this.SoftwareType));
            helper.WriteElement("packageDate", StringUtility.RemoveInvalidXmlCharacters(this.PackageDate));
            helper.WriteElement("packageVersion", StringUtility.RemoveInvalidXmlCharacters(this.PackageVersion));
            helper.WriteElement("provider", StringUtility.RemoveInvalidXmlCharacters(this.Provider));
            helper.WriteElement("hash", StringUtility.RemoveInvalidXmlCharacters(this.Hash));
            helper.WriteElement("primaryExeFileName", StringUtility.RemoveInvalidXmlCharacters(this.PrimaryExeFileName));
            helper.WriteElement("primaryExeDate", StringUtility.RemoveInvalidXmlCharacters(this.PrimaryExeDate));
            helper.WriteElement("primaryExeVersion", StringUtility.RemoveInvalidXmlCharacters(this.PrimaryExeVersion));
            helper.WriteElement("productCode", StringUtility.RemoveInvalidXmlCharacters(this.ProductCode));
            helper.WriteElementNullableEnum<ManProdModTypes>("matchType", this.MatchType);
            helper.WriteElementNullableEnum<OperatingSystems>("matchingOS", this.MatchingOS);

            // The supportFiles wrapper is always written. With a null or empty array it holds the
            // null tag literal; otherwise it holds one supportFile element per entry, in array
            // order.
            helper.XmlWriter.WriteStartElement("supportFiles");
            if(this.SupportFiles != null && this.SupportFiles.Length > 0) {
                for(int i = 0; i < this.SupportFiles.Length; i++) {
                    SupportFile supportFile = this.SupportFiles[i];
                    helper.WriteObject<SupportFile>("supportFile", supportFile);
                }
            }
            else {
                helper.WriteNullTagLiteral();
            }
            helper.XmlWriter.WriteEndElement();

            // Same pattern for knowledgebaseArticles: the wrapper is always present, and it holds
            // either one element per article or the null tag literal.
            helper.XmlWriter.WriteStartElement("knowledgebaseArticles");
            if(this.KnowledgebaseArticles != null && this.KnowledgebaseArticles.Length > 0) {
                for(int i = 0; i < this.KnowledgebaseArticles.Length; i++) {
                    KnowledgeBaseArticle knowledgeBaseArticle = this.KnowledgebaseArticles[i];
                    helper.WriteObject<KnowledgeBaseArticle>("knowledgebaseArticle", knowledgeBaseArticle);
                }
            }
            else {
               helper.WriteNullTagLiteral();
            }
            helper.XmlWriter.WriteEndElement();
        }

        /// <summary>
        /// The XmlSchemaProvider attribute on the class names this method, so XmlSerializer calls
        /// it to obtain the type's qualified schema name; the work is passed to GetSchema with this
        /// type and the given schema set.
        /// </summary>
        public static XmlQualifiedName SoftwareSchema(XmlSchemaSet xs) {
            return GetSchema(typeof(Software), xs);
        }
    }
}
