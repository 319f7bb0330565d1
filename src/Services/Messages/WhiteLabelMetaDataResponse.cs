/*
 * Response message pairing a white-label identifier, kept in the base class's State, with an array
 * of metadata entries. It can be built from one entry or from an array.
 */
namespace SyteVia.API.Services.Messages {
    using SyteVia.API.Types;
    
    
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false, WrapperNamespace="http://api.sytevia.types/2010/9")]
    public class WhiteLabelMetaDataResponse : APIMessageResponse {
        
        private SyteVia.API.Types.WhiteLabelMetaData[] _WhiteLabelMetaData;
        
        public WhiteLabelMetaDataResponse() {
        }
        
        /// <summary>
        /// Wraps the single entry in a one-element array and chains to the array constructor. A
        /// null entry gives an array holding one null, not a null array.
        /// </summary>
        public WhiteLabelMetaDataResponse(string whiteLabelID, SyteVia.API.Types.WhiteLabelMetaData wlmd) : 
                this(whiteLabelID, new SyteVia.API.Types.WhiteLabelMetaData[] {
                        wlmd}) {
        }
        
        public WhiteLabelMetaDataResponse(string whiteLabelID, SyteVia.API.Types.WhiteLabelMetaData[] wlmd) : 
                base(whiteLabelID) {
            this._WhiteLabelMetaData = wlmd;
        }
        
        /// <summary>
        /// Unlike RegistrationKey in UserAccountInfoResponse, this State alias has no body-member
        /// attribute here.
        /// </summary>
        public string WhiteLabelID {
            get {
                return this.State;
            }
            set {
                this.State = value;
            }
        }
        
        /// <summary>
        /// The entries serialize under a whiteLabels element with one whiteLabel element each, in
        /// the message body and in XmlSerializer output.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="whiteLabels", Namespace="http://api.sytevia.types/2010/9", Order=1)]
        [System.Xml.Serialization.XmlArrayItemAttribute("whiteLabel", typeof(WhiteLabelMetaData))]
        [System.Xml.Serialization.XmlArrayAttribute("whiteLabels")]
        public SyteVia.API.Types.WhiteLabelMetaData[] WhiteLabelMetaData {
            get {
                return this._WhiteLabelMetaData;
            }
            set {
                this._WhiteLabelMetaData = value;
            }
        }
    }
}
