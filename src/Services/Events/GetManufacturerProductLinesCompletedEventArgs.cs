/*
 * Carries the result of a product-line lookup to event handlers. The constructor passes the
 * response, error, cancellation flag and user state to the generic base, and ProductLines reads
 * the array from the typed response.
 */
namespace SyteVia.API.Services.Events {
    using System;
    using System.Diagnostics;
    using SyteVia.API;
    using SyteVia.API.Types;
    using SyteVia.API.Services.Messages;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class GetManufacturerProductLinesCompletedEventArgs : ApiMethodCompletedEventArgs<ProductLineCollectionResponse> {
        
        public GetManufacturerProductLinesCompletedEventArgs(ProductLineCollectionResponse response, System.Exception exception, bool cancelled, object userState) : 
                base(response, exception, cancelled, userState) {
        }
        
        public SyteVia.API.Types.ProductLine[] ProductLines {
            get {
                // With no result the getter returns null rather than touching Response. A result
                // whose array was never set also gives null.
                if ((this.HasResult == false)) {
                    return null;
                }
                return this.Response.ProductLines;
            }
        }
    }
}
