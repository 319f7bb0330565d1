/*
 * Builds a device-based request message that can also carry an optional operating system and an
 * optional model ID, sent as unwrapped WCF message body members. The constructors form two
 * families: one takes only an API key and device, the other also takes user and machine tokens.
 * Within each family, the overloads that take just one option chain into the full overload and
 * pass null for the other. So any combination of filters can be left unset.
 */
using SyteVia.API.Common;
using SyteVia.API.Types;
using System;
using System.ServiceModel;

namespace SyteVia.API.Services.Messages
{
    /// <summary>
    /// GetAlternateDriverUpdatesRequest extends DeviceRequest. It also includes an optional operating system and model ID.
    /// </summary>
    [MessageContract(IsWrapped = false, WrapperNamespace = "http://api.sytevia.types/2010/9")]
    public class GetAlternateDriverUpdatesRequest : DeviceRequest
    {
        /// <summary>
        /// Both fields stay null unless a constructor or setter supplies them, and null means that
        /// filter was not given.
        /// </summary>
        private OperatingSystems? _OperatingSystem;
        private int? _ModelID;

        /// <summary>
        /// Constructor.
        /// </summary>
        public GetAlternateDriverUpdatesRequest()
            : base()
        {
        }

        /// <summary>
        /// Sets neither filter, so OperatingSystem and ModelID both read null.
        /// </summary>
        public GetAlternateDriverUpdatesRequest(string apiKey, Device device)
            : base(apiKey, device)
        {
        }

        public GetAlternateDriverUpdatesRequest(string apiKey, Device device, OperatingSystems? os)
            : this(apiKey, device, os, null)
        {
        }

        public GetAlternateDriverUpdatesRequest(string apiKey, Device device, int? modelID)
            : this(apiKey, device, null, modelID)
        {
        }

        /// <summary>
        /// The single-option API key overloads end here; for example (key, device, 7) gives
        /// OperatingSystem null and ModelID 7.
        /// </summary>
        public GetAlternateDriverUpdatesRequest(string apiKey, Device device, OperatingSystems? os, int? modelID)
            : base(apiKey, device)
        {
            _OperatingSystem = os;
            _ModelID = modelID;
        }

        public GetAlternateDriverUpdatesRequest(string apiKey, string userToken, string machineToken, Device device)
            : base(apiKey, userToken, machineToken, device)
        {
        }

        public GetAlternateDriverUpdatesRequest(string apiKey, string userToken, string machineToken, Device device,
            OperatingSystems? os)
            : this(apiKey, userToken, machineToken, device, os, null)
        {
        }

        public GetAlternateDriverUpdatesRequest(string apiKey, string userToken, string machineToken, Device device,
            int? modelID)
            : this(apiKey, userToken, machineToken, device, null, modelID)
        {
        }

        /// <summary>
        /// Token-family counterpart of the full overload; its single-option overloads chain here
        /// with the other option passed as null.
        /// </summary>
        public GetAlternateDriverUpdatesRequest(string apiKey, string userToken, string machineToken, Device device,
            OperatingSystems? os, int? modelID)
            : base(apiKey, userToken, machineToken, device)
        {
            _OperatingSystem = os;
            _ModelID = modelID;
        }

        /// <summary>
        /// Order 2 places operatingSystem before modelID (Order 3) in the message body.
        /// </summary>
        [MessageBodyMember(Name = "operatingSystem", Namespace = "http://api.sytevia.types/2010/9", Order = 2)]
        public OperatingSystems? OperatingSystem
        {
            get { return _OperatingSystem; }
            set { _OperatingSystem = value; }
        }

        [MessageBodyMember(Name = "modelID", Namespace = "http://api.sytevia.types/2010/9", Order = 3)]
        public int? ModelID
        {
            get { return _ModelID; }
            set { _ModelID = value; }
        }
    }
}
