/*
 * Response message holding a manufacturer array. One constructor leaves the array null for
 * deserialization, and the other stores the caller's array as given.
 */
namespace SyteVia.API.Services.Messages {
    using SyteVia.API.Types;
    
    
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false, WrapperNamespace="http://api.sytevia.types/2010/9")]
    public class ManufacturerCollectionResponse : ManProdModCollectionResponse {
        
        private SyteVia.API.Types.Manufacturer[] _Manufacturers;
        
        public ManufacturerCollectionResponse() {
        }
        
        public ManufacturerCollectionResponse(SyteVia.API.Types.Manufacturer[] manufacturers) {
            this._Manufacturers = manufacturers;
        }
        
        /// <summary>
        /// MessageBodyMember names the body element for the service message. XmlArray and
        /// XmlArrayItem name the wrapper and item elements that XmlSerializer writes, as in
        /// APIMessageBase.ToXML, giving manufacturers containing manufacturer entries.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="manufacturers", Namespace="http://api.sytevia.types/2010/9", Order=1)]
        [System.Xml.Serialization.XmlArrayItemAttribute("manufacturer", typeof(Manufacturer))]
        [System.Xml.Serialization.XmlArrayAttribute("manufacturers")]
        public SyteVia.API.Types.Manufacturer[] Manufacturers {
            get {
                return this._Manufacturers;
            }
            set {
                this._Manufacturers = value;
            }
        }
    }
}
