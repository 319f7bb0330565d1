/*
 * Carries the outcome of a software-update query to event handlers. The constructor forwards
 * everything to the generic base, and MachineData reads the single object held by the
 * MachineDataResponse.
 */
namespace SyteVia.API.Services.Events {
    using System;
    using System.Diagnostics;
    using SyteVia.API;
    using SyteVia.API.Types;
    using SyteVia.API.Services.Messages;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class GetSoftwareUpdatesCompletedEventArgs : ApiMethodCompletedEventArgs<MachineDataResponse> {
        
        public GetSoftwareUpdatesCompletedEventArgs(MachineDataResponse response, System.Exception exception, bool cancelled, object userState) : 
                base(response, exception, cancelled, userState) {
        }
        
        public SyteVia.API.Types.MachineData MachineData {
            get {
                // Without a result this returns null. A result carrying no MachineData reads the
                // same way.
                if ((this.HasResult == false)) {
                    return null;
                }
                return this.Response.MachineData;
            }
        }
    }
}
