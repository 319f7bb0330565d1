/*
 * Carries a white-label metadata result to event handlers. The constructor passes all completion
 * details to the generic base. WhiteLabelID and WhiteLabelMetaData then read the identifier and
 * the metadata array from the typed response.
 */
namespace SyteVia.API.Services.Events {
    using System;
    using System.Diagnostics;
    using SyteVia.API;
    using SyteVia.API.Types;
    using SyteVia.API.Services.Messages;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class GetWhiteLabelMetaDataCompletedEventArgs : ApiMethodCompletedEventArgs<WhiteLabelMetaDataResponse> {
        
        public GetWhiteLabelMetaDataCompletedEventArgs(WhiteLabelMetaDataResponse response, System.Exception exception, bool cancelled, object userState) : 
                base(response, exception, cancelled, userState) {
        }
        
        public string WhiteLabelID {
            get {
                if ((this.HasResult == false)) {
                    // WhiteLabelID is stored in the response's inherited State field, and here it
                    // yields null when there is no result.
                    return null;
                }
                return this.Response.WhiteLabelID;
            }
        }
        
        public SyteVia.API.Types.WhiteLabelMetaData[] WhiteLabelMetaData {
            get {
                if ((this.HasResult == false)) {
                    // The array is null without a result. A response built with the single-item
                    // constructor gives a one-element array.
                    return null;
                }
                return this.Response.WhiteLabelMetaData;
            }
        }
    }
}
