using System;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Xml;

using SyteVia.API.Common.Serialization;

namespace SyteVia.API.Types
{
    /// <summary>
    /// Represents a Knowledgebase article.
    /// </summary>
    [Serializable]
    [XmlRoot("knowledgebaseArticle", Namespace = "http://api.sytevia.types/2010/9")]
    [XmlSchemaProvider("KnowledgeBaseArticleSchema")]
    public class KnowledgeBaseArticle: APIBase, IXmlSerializable
    {
        #region Custom XML Schema
        /// <summary>
        /// Provides a definition of the XML Schema for this class.
        ///
        /// This method acts as a static delegate for the XmlSchemaProvider to resolve.
        /// </summary>
        /// <returns></returns>
        public static XmlQualifiedName KnowledgeBaseArticleSchema(XmlSchemaSet xs)
        {
            // The schema is resolved by this fixed name rather than by type.
            return GetSchema("KnowledgebaseArticle", xs);
        }
        #endregion

        /// <summary>
        /// The backing fields are left out of binary serialization; the XML form goes through the
        /// public properties and the methods below.
        /// </summary>
        [NonSerialized]
        private string _locationURL;
        [NonSerialized]
        private string _title;
        [NonSerialized]
        private int _sequence;

        public KnowledgeBaseArticle()
        {}

        /// <summary>
        /// The URL location of the article.
        /// </summary>
        [XmlElement("locationURL", Order = 1)]
        public string LocationURL
        {
            get { return _locationURL; }
            set { _locationURL = value; }
        }

        /// <summary>
        /// The title of the article.
        /// </summary>
        [XmlElement("title", Order = 2)]
        public string Title
        {
            get { return _title; }
            set { _title = value; }
        }

        /// <summary>
        /// The sequence number of the article.
        /// </summary>
        [XmlElement("sequence", Order = 3)]
        public int Sequence
        {
            get { return _sequence; }
            set { _sequence = value; }
        }

        //
        //                              SERIALIZATION
        //

        public override void CopyFrom(SyteVia.API.Common.Types.CloneableBase o)
        {
            // Base fields are copied first, then the article fields only when the source is also
            // an article.
            base.CopyFrom(o);

            if (o is KnowledgeBaseArticle)
            {
                KnowledgeBaseArticle fromArticle = (KnowledgeBaseArticle)o;

                _locationURL = fromArticle._locationURL;
                _sequence = fromArticle._sequence;
                _title = fromArticle._title;
            }
        }

        /// <summary>
        /// Unlike FileDownload, this uses break with a default branch, so an unmatched or null name
        /// goes to the base reader exactly once.
        /// </summary>
        protected override void ReadXmlItem(SyteVia.API.Common.Serialization.XmlReaderHelper helper)
        {
            string localName = helper.LocalName;

            if (localName != null)
            {
                switch (localName)
                {
                    case "locationURL":
                        LocationURL = helper.ReadElementAsString();
                        break;
                    case "title":
                        Title = helper.ReadElementAsString();
                        break;
                    case "sequence":
                        // Sequence is read as an int; an element missing from the input leaves it
                        // at 0.
                        Sequence = helper.ReadElementAsInt();
                        break;
                    default:
                        base.ReadXmlItem(helper);
                        break;
                }
            }
            else
            {
                base.ReadXmlItem(helper);
            }
        }


        /// <summary>
        /// Base elements are written first, then these three, in the same order as the
        /// XmlElement Order values 1 to 3.
        /// </summary>
        protected override void WriteXml(XmlWriterHelper helper)
        {
            base.WriteXml(helper);
            helper.WriteElement("locationURL", Common.StringUtility.RemoveInvalidXmlCharacters(LocationURL));
            helper.WriteElement("title", Common.StringUtility.RemoveInvalidXmlCharacters(Title));
            // An int holds no characters that need stripping, so it is written directly.
            helper.WriteElement("sequence", Sequence);
        }

    }
}
