/*
 * Builds a white-label metadata request on top of IdentifierRequest, passing the API key, optional
 * user and machine tokens, and an identifier. The overloads without an id pass null. WhiteLabelID
 * is only another name for the inherited Id.
 */
using SyteVia.API.Common;
using System.ServiceModel;

namespace SyteVia.API.Services.Messages
{
    /// <summary>
    /// WhiteLabelMetaDataRequest extends IdentifierRequest.
    /// </summary>
    [MessageContract(IsWrapped = false, WrapperNamespace = "http://api.sytevia.types/2010/9")]
    public class WhiteLabelMetaDataRequest : IdentifierRequest
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public WhiteLabelMetaDataRequest()
            : base()
        {
        }

        /// <summary>
        /// The id is passed as null; set WhiteLabelID afterwards to supply it.
        /// </summary>
        public WhiteLabelMetaDataRequest(string apiKey)
            : base(apiKey, null)
        {
        }

        public WhiteLabelMetaDataRequest(string apiKey, string id)
            : base(apiKey, id)
        {
        }

        public WhiteLabelMetaDataRequest(string apiKey, string userToken, string machineToken)
            : base(apiKey, userToken, machineToken, null)
        {
        }

        public WhiteLabelMetaDataRequest(string apiKey, string userToken, string machineToken, string id)
            : base(apiKey, userToken, machineToken, id)
        {
        }

        /// <summary>
        /// White label identifier, stored in Id.
        /// </summary>
        public string WhiteLabelID
        {
            // There is no separate field, so reads and writes go straight to Id and both names
            // always hold the same value.
            get { return Id; }
            set { Id = value; }
        }
    }
}
