namespace SyteVia.API.Types {
    using System.Xml.Serialization;
    
    
    /// <summary>
    /// Describes a manufacturer type
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://api.sytevia.types/2010/9")]
    public enum ManufacturerTypes {
        
        /// <summary>
        /// Generic manufacturer.
        /// </summary>
        Manufacturer = 0,
        
        /// <summary>
        /// Motherboard manufacturer.
        /// </summary>
        Motherboard = 1,
    }
}
