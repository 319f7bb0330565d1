/*
 * Carries the result of a manufacturer lookup to event handlers. The constructor forwards the
 * response, error, cancellation flag and user state to the generic base, and Manufacturers exposes
 * the response's array.
 */
namespace SyteVia.API.Services.Events {
    using System;
    using System.Diagnostics;
    using SyteVia.API;
    using SyteVia.API.Types;
    using SyteVia.API.Services.Messages;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class GetManufacturersCompletedEventArgs : ApiMethodCompletedEventArgs<ManufacturerCollectionResponse> {
        
        public GetManufacturersCompletedEventArgs(ManufacturerCollectionResponse response, System.Exception exception, bool cancelled, object userState) : 
                base(response, exception, cancelled, userState) {
        }
        
        public SyteVia.API.Types.Manufacturer[] Manufacturers {
            get {
                // Null means either that there was no result or that the response array itself was
                // null. Callers cannot tell these apart from this property alone.
                if ((this.HasResult == false)) {
                    return null;
                }
                return this.Response.Manufacturers;
            }
        }
    }
}
