/*
 * Declares the WCF contract for account-level calls, white-label metadata and user account
 * information, each a single request/reply operation serialized with XmlSerializer.
 */
namespace SyteVia.API.Services
{
    using System;
    using System.Xml.Serialization;
    using System.Xml.Schema;
    using System.ServiceModel;
    using SyteVia.API.Services.Messages;
    
    
    /// <summary>
    /// This contract has its own namespace URI, separate from the manufacturer contract, and its
    /// full dotted Name forms the middle segment of each action.
    /// </summary>
    [ServiceContract(Namespace="http://api.sytevia.miscservice/2010/9", Name="SyteVia.API.Services.IMiscService")]
    public interface IMiscService
    {
        /// <summary>
        /// General operations like who and what you are.
        /// </summary>
        [OperationContract(Action="http://api.sytevia.miscservice/2010/9/SyteVia.API.Services.IMiscService/GetWhiteLabelMetaData" +
            "", ReplyAction="http://api.sytevia.miscservice/2010/9/SyteVia.API.Services.IMiscService/GetWhiteLabelMetaDataResponse")]
        [XmlSerializerFormat]
        WhiteLabelMetaDataResponse GetWhiteLabelMetaData(WhiteLabelMetaDataRequest msg);
        
        /// <summary>
        /// GetUserAccountInfo takes only the base APIMessageRequest, while GetWhiteLabelMetaData
        /// takes its own request type.
        /// </summary>
        [OperationContract(Action="http://api.sytevia.miscservice/2010/9/SyteVia.API.Services.IMiscService/GetUserAccountInfo" +
            "", ReplyAction="http://api.sytevia.miscservice/2010/9/SyteVia.API.Services.IMiscService/GetUserAccountInfoResponse")]
        [XmlSerializerFormat]
        UserAccountInfoResponse GetUserAccountInfo(APIMessageRequest msg);
    }
}
