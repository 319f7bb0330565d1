/*
 * Reads and writes file-download metadata as XML under the "fileDownload" root, and copies it
 * between objects. The static schema method gives XmlSerializer the schema for this type. On
 * reading, each child element is handed to ReadXmlItem, which matches it by local name and sets
 * one property; any other name goes to the base class. WriteXml writes the base elements first,
 * then eleven file elements in a fixed order, with the same names the reader expects.
 */
using System;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Xml;

//
//                          API - FILEDOWNLOAD
//
namespace SyteVia.API.Types
{
    /// <summary>
    /// Represents a File Download.
    /// </summary>
    [Serializable]
    [XmlRoot("fileDownload", Namespace = "http://api.sytevia.types/2010/9")]
    [XmlSchemaProvider("FileDownloadSchema")]
    public class FileDownload : FileBase, IXmlSerializable
    {
        #region Custom XML Schema
        /// <summary>
        /// Provides a definition of the XML Schema for this file download.
        ///
        /// This method acts as a static delegate for the XmlSchemaProvider to resolve.
        /// </summary>
        /// <returns></returns>
        public static XmlQualifiedName FileDownloadSchema(XmlSchemaSet xs)
        {
            // The schema is looked up from the runtime type and added to the set that
            // XmlSerializer passes in.
            return GetSchema(typeof(FileDownload), xs);
        }
        #endregion

        //
        //                              SERIALIZATION
        //

        public override void CopyFrom(SyteVia.API.Common.Types.CloneableBase o)
        {
            // Only the eleven properties below are copied, and base.CopyFrom is not called. An
            // argument that is not a FileDownload leaves this object unchanged.
            if (o is FileDownload)
            {
                FileDownload fromDownload = (FileDownload)o;

                Date = fromDownload.Date;
                Name = fromDownload.Name;
                Size = fromDownload.Size;
                Version = fromDownload.Version;
                Hash = fromDownload.Hash;
                Provider = fromDownload.Provider;
                MirrorURI = fromDownload.MirrorURI;
                Mirror2URI = fromDownload.Mirror2URI;
                DownloadURI = fromDownload.DownloadURI;
                ReadMeURI = fromDownload.ReadMeURI;
                Description = fromDownload.Description;
            }
        }

        protected override void ReadXmlItem(SyteVia.API.Common.Serialization.XmlReaderHelper helper)
        {
            string localName = helper.LocalName;

            // A null name skips the switch and goes straight to the base reader.
            if (localName != null)
            {
                switch (localName)
                {
                    // Each matched case reads the element and returns, so base.ReadXmlItem is not
                    // called for it.
                    case "fileName":
                        Name = helper.ReadElementAsString();
                        return;
                    case "fileSize":
                        Size = helper.ReadElementAsLong();
                        return;
                    case "fileDate":
                        // The date is read as nullable, which matches the reader's name for an
                        // optional date.
                        Date = helper.ReadElementAsNullableDateTime();
                        return;
                    case "fileVersion":
                        Version = helper.ReadElementAsString();
                        return;
                    case "hash":
                        Hash = helper.ReadElementAsString();
                        return;
                    case "provider":
                        Provider = helper.ReadElementAsString();
                        return;
                    case "description":
                        Description = helper.ReadElementAsString();
                        return;
                    case "mirror":
                        MirrorURI = helper.ReadElementAsString();
                        return;
                    case "mirror2":
                        Mirror2URI = helper.ReadElementAsString();
                        return;
                    case "downloadURI":
                        DownloadURI = helper.ReadElementAsString();
                        return;
                    case "readMeURI":
                        ReadMeURI = helper.ReadElementAsString();
                        return;
                }
            }

            // Names not matched above reach here, so elements the base class knows are still read.
            base.ReadXmlItem(helper);
        }

        protected override void WriteXml(SyteVia.API.Common.Serialization.XmlWriterHelper helper)
        {
            // Base elements come first. Reading does not depend on this order, because ReadXmlItem
            // dispatches by name.
            base.WriteXml(helper);

            // Free-text and URI values pass through RemoveInvalidXmlCharacters before writing.
            // Version and Hash are written as they are.
            helper.WriteElement("fileName", Common.StringUtility.RemoveInvalidXmlCharacters(Name));
            // Size is written as a long, which ReadElementAsLong reads back on load.
            helper.WriteElement("fileSize", Size);
            helper.WriteElement("fileDate", Date);
            helper.WriteElement("fileVersion", Version);
            helper.WriteElement("hash", Hash);
            helper.WriteElement("provider", Common.StringUtility.RemoveInvalidXmlCharacters(Provider));
            helper.WriteElement("description", Common.StringUtility.RemoveInvalidXmlCharacters(Description));
            helper.WriteElement("mirror", Common.StringUtility.RemoveInvalidXmlCharacters(MirrorURI));
            helper.WriteElement("mirror2", Common.StringUtility.RemoveInvalidXmlCharacters(Mirror2URI));
            helper.WriteElement("downloadURI", Common.StringUtility.RemoveInvalidXmlCharacters(DownloadURI));
            helper.WriteElement("readMeURI", Common.StringUtility.RemoveInvalidXmlCharacters(ReadMeURI));
        }
    }
}
