/*
 * Completion data for a log write. It only forwards the APIMessageResponse, error, cancellation
 * flag and user state to GenericApiMethodCompletedEventArgs.
 */
namespace SyteVia.API.Services.Events {
    using System;
    using System.Diagnostics;
    using SyteVia.API;
    using SyteVia.API.Services.Messages;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class WriteLogEntryCompletedEventArgs : GenericApiMethodCompletedEventArgs {
        
        public WriteLogEntryCompletedEventArgs(APIMessageResponse response, System.Exception exception, bool cancelled, object userState) : 
                base(response, exception, cancelled, userState) {
        }
    }
}
