/*
 * Declares the WCF contract for manufacturer lookups: listing manufacturers, their product lines
 * and those lines' models, a parallel Mb-prefixed set of the same three calls, two
 * machine-heuristics calls, a model search and a key check. Every operation is request/reply with
 * a single message argument. Every operation is marked XmlSerializerFormat, so its request and
 * response types are written with XmlSerializer rather than DataContractSerializer. The interface
 * holds no state, so calls need no particular order.
 */
namespace SyteVia.API.Services
{
    using System;
    using System.Xml.Serialization;
    using System.Xml.Schema;
    using System.ServiceModel;
    using SyteVia.API.Services.Messages;
    
    
    /// <summary>
    /// The explicit Name makes the contract name this full dotted string, and that string is the
    /// segment that appears in every Action and ReplyAction URI below. Renaming the interface
    /// leaves the wire contract unchanged, but changing Name or Namespace changes every action and
    /// breaks clients and services that match on them.
    /// </summary>
    [ServiceContract(Namespace="http://api.sytevia.manufacturerservice/2010/9", Name="SyteVia.API.Services.IManufacturerService")]
    public interface IManufacturerService
    {
        
        /// <summary>
        /// Each Action is made of split literals joined at compile time into one URI of the form
        /// Namespace/Name/OperationName. WCF dispatches on this exact value, so both sides must
        /// agree on it character for character. ValidateAPIKey returns the base response type,
        /// unlike the other operations.
        /// </summary>
        [OperationContract(Action="http://api.sytevia.manufacturerservice/2010/9/SyteVia.API.Services.IManufacturerServic" +
            "e/ValidateAPIKey", ReplyAction="http://api.sytevia.manufacturerservice/2010/9/SyteVia.API.Services.IManufacturerServic" +
            "e/ValidateAPIKeyResponse")]
        [XmlSerializerFormat]
        APIMessageResponse ValidateAPIKey(APIMessageRequest msg);
        
        /// <summary>
        /// Takes only the base request and returns a manufacturer collection; GetMbManufacturers
        /// has the same signature.
        /// </summary>
        [OperationContract(Action="http://api.sytevia.manufacturerservice/2010/9/SyteVia.API.Services.IManufacturerServic" +
            "e/GetManufacturers", ReplyAction="http://api.sytevia.manufacturerservice/2010/9/SyteVia.API.Services.IManufacturerServic" +
            "e/GetManufacturersResponse")]
        [XmlSerializerFormat]
        ManufacturerCollectionResponse GetManufacturers(APIMessageRequest msg);
        
        /// <summary>
        /// Product lines and models take an IdentifierRequest instead of the base
        /// APIMessageRequest.
        /// </summary>
        [OperationContract(Action="http://api.sytevia.manufacturerservice/2010/9/SyteVia.API.Services.IManufacturerServic" +
            "e/GetManufacturerProductLines", ReplyAction="http://api.sytevia.manufacturerservice/2010/9/SyteVia.API.Services.IManufacturerServic" +
            "e/GetManufacturerProductLinesResponse")]
        [XmlSerializerFormat]
        ProductLineCollectionResponse GetManufacturerProductLines(IdentifierRequest msg);
        
        [OperationContract(Action="http://api.sytevia.manufacturerservice/2010/9/SyteVia.API.Services.IManufacturerServic" +
            "e/GetProductLineModels", ReplyAction="http://api.sytevia.manufacturerservice/2010/9/SyteVia.API.Services.IManufacturerServic" +
            "e/GetProductLineModelsResponse")]
        [XmlSerializerFormat]
        ModelCollectionResponse GetProductLineModels(IdentifierRequest msg);
        
        /// <summary>
        /// The Mb-prefixed operations use the same request and response types as GetManufacturers,
        /// GetManufacturerProductLines and GetProductLineModels, and only their actions differ. A
        /// caller therefore chooses between the two sets purely by which method it invokes.
        /// </summary>
        [OperationContract(Action="http://api.sytevia.manufacturerservice/2010/9/SyteVia.API.Services.IManufacturerServic" +
            "e/GetMbManufacturers", ReplyAction="http://api.sytevia.manufacturerservice/2010/9/SyteVia.API.Services.IManufacturerServic" +
            "e/GetMbManufacturersResponse")]
        [XmlSerializerFormat]
        ManufacturerCollectionResponse GetMbManufacturers(APIMessageRequest msg);
        
        [OperationContract(Action="http://api.sytevia.manufacturerservice/2010/9/SyteVia.API.Services.IManufacturerServic" +
            "e/GetMbManufacturerProductLines", ReplyAction="http://api.sytevia.manufacturerservice/2010/9/SyteVia.API.Services.IManufacturerServic" +
            "e/GetMbManufacturerProductLinesResponse")]
        [XmlSerializerFormat]
        ProductLineCollectionResponse GetMbManufacturerProductLines(IdentifierRequest msg);
        
        [OperationContract(Action="http://api.sytevia.manufacturerservice/2010/9/SyteVia.API.Services.IManufacturerServic" +
            "e/GetMbProductLineModels", ReplyAction="http://api.sytevia.manufacturerservice/2010/9/SyteVia.API.Services.IManufacturerServic" +
            "e/GetMbProductLineModelsResponse")]
        [XmlSerializerFormat]
        ModelCollectionResponse GetMbProductLineModels(IdentifierRequest msg);
        
        /// <summary>
        /// This is a 'live' method call for getting machine heuristics for a system with a standalone
        /// video card.
        /// </summary>
        [OperationContract(Action="http://api.sytevia.manufacturerservice/2010/9/SyteVia.API.Services.IManufacturerServic" +
            "e/GetMachineHeuristicsA", ReplyAction="http://api.sytevia.manufacturerservice/2010/9/SyteVia.API.Services.IManufacturerServic" +
            "e/GetMachineHeuristicsAResponse")]
        [XmlSerializerFormat]
        MachineHeuristicsResponse GetMachineHeuristicsA(MachineHeuristicsRequest msg);
        
        /// <summary>
        /// This is a 'live' method call for getting machine heuristics for a system without a
        /// standalone video card.
        /// </summary>
        [OperationContract(Action="http://api.sytevia.manufacturerservice/2010/9/SyteVia.API.Services.IManufacturerServic" +
            "e/GetMachineHeuristicsB", ReplyAction="http://api.sytevia.manufacturerservice/2010/9/SyteVia.API.Services.IManufacturerServic" +
            "e/GetMachineHeuristicsBResponse")]
        [XmlSerializerFormat]
        MachineHeuristicsResponse GetMachineHeuristicsB(MachineHeuristicsMotherboardRequest msg);
        
        /// <summary>
        /// SearchModels returns the same ModelCollectionResponse as the model listing calls, so
        /// search and browse results can be handled by one code path.
        /// </summary>
        [OperationContract(Action="http://api.sytevia.manufacturerservice/2010/9/SyteVia.API.Services.IManufacturerServic" +
            "e/SearchModels", ReplyAction="http://api.sytevia.manufacturerservice/2010/9/SyteVia.API.Services.IManufacturerServic" +
            "e/SearchModelsResponse")]
        [XmlSerializerFormat]
        ModelCollectionResponse SearchModels(SearchManProdModRequest msg);
    }
}
