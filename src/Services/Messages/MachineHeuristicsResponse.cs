/*
 * Response message carrying one MachineHeuristics object in an unwrapped message contract. The
 * parameterless constructor leaves the object null, and the other constructor stores the given
 * instance.
 */
namespace SyteVia.API.Services.Messages {
    using SyteVia.API.Types;
    
    
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false, WrapperNamespace="http://api.sytevia.types/2010/9")]
    public class MachineHeuristicsResponse : APIMessageResponse {
        
        private MachineHeuristics _MachineHeuristics;
        
        public MachineHeuristicsResponse() {
        }
        
        public MachineHeuristicsResponse(MachineHeuristics heuristics) {
            this._MachineHeuristics = heuristics;
        }
        
        /// <summary>
        /// Because the contract is not wrapped, this member appears directly in the message body as
        /// the machineHeuristics element in the given namespace.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="machineHeuristics", Namespace="http://api.sytevia.types/2010/9", Order=1)]
        public MachineHeuristics MachineHeuristics {
            get {
                return this._MachineHeuristics;
            }
            set {
                this._MachineHeuristics = value;
            }
        }
    }
}
