/*
 * Carries a completed file-download request to event handlers. The base holds the
 * FileDownloadResponse with its error, cancellation and user state, and the two properties read
 * its FileGuid and FileDownload.
 */
namespace SyteVia.API.Services.Events {
    using System;
    using System.Diagnostics;
    using SyteVia.API;
    using SyteVia.API.Types;
    using SyteVia.API.Services.Messages;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class GetSoftwareFileDownloadCompletedEventArgs : ApiMethodCompletedEventArgs<FileDownloadResponse> {
        
        public GetSoftwareFileDownloadCompletedEventArgs(FileDownloadResponse response, System.Exception exception, bool cancelled, object userState) : 
                base(response, exception, cancelled, userState) {
        }
        
        public string FileGuid {
            get {
                // Both getters return null without a result. A non-null FileGuid therefore implies
                // a result exists, but FileDownload may still be null if the response left it
                // unset.
                if ((this.HasResult == false)) {
                    return null;
                }
                return this.Response.FileGuid;
            }
        }
        
        public SyteVia.API.Types.FileDownload FileDownload {
            get {
                if ((this.HasResult == false)) {
                    return null;
                }
                return this.Response.FileDownload;
            }
        }
    }
}
