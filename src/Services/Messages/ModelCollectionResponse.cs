/*
 * Response message holding a model array, used by both the product-line model lookup and the model
 * search results. The array is stored as passed, or is null after the parameterless constructor.
 */
namespace SyteVia.API.Services.Messages {
    using SyteVia.API.Types;
    
    
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false, WrapperNamespace="http://api.sytevia.types/2010/9")]
    public class ModelCollectionResponse : ManProdModCollectionResponse {
        
        private SyteVia.API.Types.Model[] _Models;
        
        public ModelCollectionResponse() {
        }
        
        public ModelCollectionResponse(SyteVia.API.Types.Model[] models) {
            this._Models = models;
        }
        
        /// <summary>
        /// The array serializes as a models element containing one model element per entry, both
        /// for the service body and for XmlSerializer output such as ToXML.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="models", Namespace="http://api.sytevia.types/2010/9", Order=1)]
        [System.Xml.Serialization.XmlArrayItemAttribute("model", typeof(Model))]
        [System.Xml.Serialization.XmlArrayAttribute("models")]
        public SyteVia.API.Types.Model[] Models {
            get {
                return this._Models;
            }
            set {
                this._Models = value;
            }
        }
    }
}
