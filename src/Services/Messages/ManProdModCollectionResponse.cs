namespace SyteVia.API.Services.Messages {
    using System.Xml.Serialization;
    
    
    /// <summary>
    /// The response the manufacturer, product line and model collections derive from.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false, WrapperNamespace="http://api.sytevia.types/2010/9")]
    [XmlInclude(typeof(ManufacturerCollectionResponse))]
    [XmlInclude(typeof(ProductLineCollectionResponse))]
    [XmlInclude(typeof(ModelCollectionResponse))]
    public class ManProdModCollectionResponse : APIMessageResponse {
        
        public ManProdModCollectionResponse() {
        }
    }
}
