/*
 * Completion data for token validation. It declares nothing beyond a constructor that passes the
 * plain APIMessageResponse, error, cancellation flag and user state to
 * GenericApiMethodCompletedEventArgs.
 */
namespace SyteVia.API.Services.Events {
    using System;
    using System.Diagnostics;
    using SyteVia.API;
    using SyteVia.API.Services.Messages;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class ValidateApiTokenCompletedEventArgs : GenericApiMethodCompletedEventArgs {
        
        public ValidateApiTokenCompletedEventArgs(APIMessageResponse response, System.Exception exception, bool cancelled, object userState) : 
                base(response, exception, cancelled, userState) {
        }
    }
}
