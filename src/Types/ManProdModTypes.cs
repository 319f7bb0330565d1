namespace SyteVia.API.Types {
    using System.Xml.Serialization;
    
    
    /// <summary>
    /// Describes a ManProdModType
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://api.sytevia.types/2010/9")]
    public enum ManProdModTypes {
        
        /// <summary>
        /// A manufacturer type
        /// </summary>
        Manufacturer = 0,
        
        /// <summary>
        /// A product line type
        /// </summary>
        ProductLine = 1,
        
        /// <summary>
        /// A model type
        /// </summary>
        Model = 2,
    }
}
