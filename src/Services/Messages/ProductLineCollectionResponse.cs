/*
 * Response message holding a product-line array. One constructor leaves it null, and the other
 * stores the caller's array as given.
 */
namespace SyteVia.API.Services.Messages {
    using SyteVia.API.Types;
    
    
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false, WrapperNamespace="http://api.sytevia.types/2010/9")]
    public class ProductLineCollectionResponse : ManProdModCollectionResponse {
        
        private SyteVia.API.Types.ProductLine[] _ProductLines;
        
        public ProductLineCollectionResponse() {
        }
        
        public ProductLineCollectionResponse(SyteVia.API.Types.ProductLine[] productLines) {
            this._ProductLines = productLines;
        }
        
        /// <summary>
        /// Attribute order here differs from the sibling collection responses but has no effect.
        /// The element names are productLines for the wrapper and productLine for each item, in the
        /// XmlSerializer output as well as the message body.
        /// </summary>
        [System.Xml.Serialization.XmlArrayItemAttribute("productLine", typeof(ProductLine))]
        [System.Xml.Serialization.XmlArrayAttribute("productLines")]
        [System.ServiceModel.MessageBodyMemberAttribute(Name="productLines", Namespace="http://api.sytevia.types/2010/9", Order=1)]
        public SyteVia.API.Types.ProductLine[] ProductLines {
            get {
                return this._ProductLines;
            }
            set {
                this._ProductLines = value;
            }
        }
    }
}
