/*
 * Completion data for a heuristics insert. It adds no members of its own and passes the plain
 * APIMessageResponse, error, cancellation flag and user state to
 * GenericApiMethodCompletedEventArgs.
 */
namespace SyteVia.API.Services.Events {
    using System;
    using System.Diagnostics;
    using SyteVia.API;
    using SyteVia.API.Services.Messages;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class InsertMachineHeuristicsCompletedEventArgs : GenericApiMethodCompletedEventArgs {
        
        public InsertMachineHeuristicsCompletedEventArgs(APIMessageResponse response, System.Exception exception, bool cancelled, object userState) : 
                base(response, exception, cancelled, userState) {
        }
    }
}
