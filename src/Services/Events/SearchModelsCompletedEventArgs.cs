/*
 * Carries model search results to event handlers. It uses the same ModelCollectionResponse as the
 * product-line model lookup and exposes its Models array through the generic base.
 */
namespace SyteVia.API.Services.Events {
    using System;
    using System.Diagnostics;
    using SyteVia.API;
    using SyteVia.API.Types;
    using SyteVia.API.Services.Messages;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class SearchModelsCompletedEventArgs : ApiMethodCompletedEventArgs<ModelCollectionResponse> {
        
        public SearchModelsCompletedEventArgs(ModelCollectionResponse response, System.Exception exception, bool cancelled, object userState) : 
                base(response, exception, cancelled, userState) {
        }
        
        public SyteVia.API.Types.Model[] Models {
            get {
                // The getter gives null when there is no result, and also when the response's
                // array is null.
                if ((this.HasResult == false)) {
                    return null;
                }
                return this.Response.Models;
            }
        }
    }
}
