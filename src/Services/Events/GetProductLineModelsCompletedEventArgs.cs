/*
 * Carries the models returned for a product line to event handlers. All completion details go to
 * the generic base, and Models reads the array from the ModelCollectionResponse.
 */
namespace SyteVia.API.Services.Events {
    using System;
    using System.Diagnostics;
    using SyteVia.API;
    using SyteVia.API.Types;
    using SyteVia.API.Services.Messages;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class GetProductLineModelsCompletedEventArgs : ApiMethodCompletedEventArgs<ModelCollectionResponse> {
        
        public GetProductLineModelsCompletedEventArgs(ModelCollectionResponse response, System.Exception exception, bool cancelled, object userState) : 
                base(response, exception, cancelled, userState) {
        }
        
        public SyteVia.API.Types.Model[] Models {
            get {
                // The getter gives null when there is no result, so callers must check for null
                // before enumerating the array.
                if ((this.HasResult == false)) {
                    return null;
                }
                return this.Response.Models;
            }
        }
    }
}
