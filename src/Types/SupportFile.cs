/*
 * Carries a support file's name, size, date, version, hash, provider, description and URIs, and
 * converts it to and from XML by hand. ReadXmlItem handles one child element per call, and
 * WriteXml emits the base content followed by a fixed list of elements. CopyFrom copies the same
 * eleven properties between instances.
 */
using System;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using SyteVia.API.Common;
using SyteVia.API.Common.Serialization;
using SyteVia.API.Common.Types;

namespace SyteVia.API.Types
{
	#region Datacontract
	[Serializable]
	[XmlRoot("supportFile", Namespace = "http://api.sytevia.types/2010/9")]
	[XmlSchemaProvider("SupportFileSchema")]
	#endregion	
	public class SupportFile : FileBase, IXmlSerializable
	{
		#region Schema
		/// <summary>
		/// The XmlSchemaProvider attribute refers to this method by name, so renaming it breaks
		/// schema generation for this type.
		/// </summary>
		public static XmlQualifiedName SupportFileSchema(XmlSchemaSet xs)
		{
			return GetSchema(typeof(SupportFile), xs);
		}
		#endregion

		#region Constructors
		public SupportFile() { }
		#endregion
		public override void CopyFrom(CloneableBase o)
		{
			// Any other type leaves this instance unchanged. base.CopyFrom is not called here, so
			// only the properties listed below are copied.
			if (!(o is SupportFile)) return; 

			var support = (SupportFile)o;

			Date				= support.Date;
			Name				= support.Name;
			Size				= support.Size;
			Version				= support.Version;
			Hash				= support.Hash;
			Provider			= support.Provider;
			MirrorURI			= support.MirrorURI;
			Mirror2URI			= support.Mirror2URI;
			DownloadURI			= support.DownloadURI;
			ReadMeURI			= support.ReadMeURI;
			Description			= support.Description;
		}      

		#region XML
		protected override void ReadXmlItem(XmlReaderHelper helper)
		{
			// Each case reads one element into its property. Any other name, including the
			// description element written below, is passed to base.ReadXmlItem.
			switch (helper.LocalName)
			{
				case "fileName"			: Name = helper.ReadElementAsString(); break;
				case "fileSize"			: Size = helper.ReadElementAsLong(); break;
				case "fileDate"			: Date = helper.ReadElementAsNullableDateTime(); break;
				case "fileVersion"		: Version = helper.ReadElementAsString(); break;
				case "fileHash"			: Hash = helper.ReadElementAsString(); break;
				case "fileProvider"		: Provider = helper.ReadElementAsString(); break;
				case "fileDescription"	: Description = helper.ReadElementAsString(); break;
				case "fileMirror"		: MirrorURI = helper.ReadElementAsString(); break;
				case "fileMirror2"		: Mirror2URI = helper.ReadElementAsString(); break;
				case "locationURL"		: DownloadURI = helper.ReadElementAsString(); break;
				case "readMeURL"		: ReadMeURI = helper.ReadElementAsString(); break;
				default: base.ReadXmlItem(helper); break;
			}
		}

		protected override void WriteXml(XmlWriterHelper helper)
		{
			base.WriteXml(helper);
			
			// Free-text and URI values pass through RemoveInvalidXmlCharacters before they are
			// written, while Size, Date, Version and Hash are written as they are.
			helper.WriteElement("fileName",			Name.RemoveInvalidXmlCharacters());
			helper.WriteElement("fileSize",			Size);
			helper.WriteElement("fileDate",			Date);
			helper.WriteElement("fileVersion",		Version);
			helper.WriteElement("fileHash",			Hash);
			helper.WriteElement("fileProvider",		Provider.RemoveInvalidXmlCharacters());
			helper.WriteElement("fileDescription",	Description.RemoveInvalidXmlCharacters());
			helper.WriteElement("fileMirror",		MirrorURI.RemoveInvalidXmlCharacters());
			helper.WriteElement("fileMirror2",		Mirror2URI.RemoveInvalidXmlCharacters());
			// The description, kbLocationURL and installComments elements are always written
			// empty. ReadXmlItem has no case for any of them, so they bring no data back into the
			// object.
			helper.WriteElement("description",		string.Empty);
			helper.WriteElement("locationURL",		DownloadURI.RemoveInvalidXmlCharacters());
			helper.WriteElement("readMeURL",		ReadMeURI.RemoveInvalidXmlCharacters());
			helper.WriteElement("kbLocationURL",	string.Empty);
			helper.WriteElement("installComments",	string.Empty);
		}
		#endregion
	}
}
