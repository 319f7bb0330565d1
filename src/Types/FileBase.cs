using System;
using System.Security.Permissions;
using System.ServiceModel;
using System.Xml.Serialization;

namespace SyteVia.API.Types
{
    /// <summary>
    /// Base description of a downloadable file.
    /// </summary>
    [XmlInclude(typeof(FileDownload))]
    [XmlInclude(typeof(SupportFile))]
    [XmlRoot("fileBase", Namespace = "http://api.sytevia.types/2010/9")]
    [XmlType("fileBase", Namespace = "http://api.sytevia.types/2010/9")]
    public abstract class FileBase : APIBase
    {
        #region Member variables
        /// <summary>
        /// Backing member variable for the Name property
        /// </summary>
        [NonSerialized]
        private string _name = String.Empty;

        /// <summary>
        /// Backing member variable for the Size property
        /// </summary>
        [NonSerialized]
        private long _size;

        /// <summary>
        /// Backing member variable for the Date property
        /// </summary>
        [NonSerialized]
        private DateTime? _date;        
        
        /// <summary>
        /// Backing member variable for the FileVersion property
        /// </summary>
        [NonSerialized]
        private string _fileVersion = String.Empty;

        /// <summary>
        /// Backing member variable for the Hash property
        /// </summary>
        [NonSerialized]
        private string _hash = String.Empty;

        /// <summary>
        /// Backing member variable for the Provider property
        /// </summary>
        [NonSerialized]
        private string _provider = String.Empty;

        /// <summary>
        /// Backing member variable for the Description property
        /// </summary>
        [NonSerialized]
        private string _description = String.Empty;

        /// <summary>
        /// Backing member variable for the MirrorURI property
        /// </summary>
        [NonSerialized]
        private string _mirrorURI = String.Empty;

        /// <summary>
        /// Backing member variable for the Mirror2URI property
        /// </summary>
        [NonSerialized]
        private string _mirror2URI = String.Empty;

        /// <summary>
        /// Backing member variable for the DownloadURI property
        /// </summary>
        [NonSerialized]
        private string _downloadURI = String.Empty;

        /// <summary>
        /// Backing member variable for the ReadMeURI property
        /// </summary>
        [NonSerialized]
        private string _readMeURI = String.Empty;
        #endregion Member variables

        #region Ctor, dtor
        /// <summary>
        /// Default constructor
        /// </summary>
        public FileBase()
        {
        }
        #endregion Ctor, dtor

        #region Public properties
        /// <summary>
        /// The long name of the file
        /// </summary>
        public virtual string Name
        {
            // XmlSerializer writes this public read/write property, not the private field, so the
            // element name comes from the property name. The field's [NonSerialized] mark does not
            // affect XML output.
            get { return _name; }
            // No null check is made, so null can be stored here even though the field starts as
            // String.Empty. XmlSerializer leaves a null string out of the XML, and reading that
            // XML back gives String.Empty from the field initializer.
            set { _name = value; }
        }

        /// <summary>
        /// The size of the file in bytes
        /// </summary>
        public virtual long Size
        {
            get { return _size; }
            // Any long is accepted, including zero and negative values; nothing here checks that
            // the size is a valid byte count.
            set { _size = value; }
        }

        /// <summary>
        /// The release date of the file
        /// </summary>
        public virtual DateTime? Date
        {
            // Null is a distinct state from any actual date, so readers of Date must handle a file
            // with no release date.
            get { return _date; }
            set { _date = value; }
        }

        /// <summary>
        /// The version of the file
        /// </summary>
        public virtual string Version
        {
            // The backing field is _fileVersion, but the XML element takes the property name,
            // Version.
            get { return _fileVersion; }
            set { _fileVersion = value; }
        }

        /// <summary>
        /// File integrity hash
        /// </summary>
        public virtual string Hash
        {
            get { return _hash; }
            // The hash is stored as given; no format, length or algorithm is checked here.
            set { _hash = value; }
        }

        /// <summary>
        /// Provider of the file
        /// </summary>
        public virtual string Provider
        {
            get { return _provider; }
            set { _provider = value; }
        }

        /// <summary>
        /// Description of the file
        /// </summary>
        public virtual string Description
        {
            get { return _description; }
            set { _description = value; }
        }
 
        /// <summary>
        /// URI of the mirror for this file
        /// </summary>
        public virtual string MirrorURI
        {
            get { return _mirrorURI; }
            set { _mirrorURI = value; }
        }

        /// <summary>
        /// URI of the second mirror for this file
        /// </summary>
        public virtual string Mirror2URI
        {
            get { return _mirror2URI; }
            set { _mirror2URI = value; }
        }

        /// <summary>
        /// URI of the source for this file
        /// </summary>
        public virtual string DownloadURI
        {
            // The three URIs are kept apart and are not compared, so the download and mirror
            // addresses may be empty or identical.
            get { return _downloadURI; }
            set { _downloadURI = value; }
        }

        /// <summary>
        /// URI of the readme for this file
        /// </summary>
        public virtual string ReadMeURI
        {
            get { return _readMeURI; }
            set { _readMeURI = value; }
        }
        #endregion Public properties
    }
}
