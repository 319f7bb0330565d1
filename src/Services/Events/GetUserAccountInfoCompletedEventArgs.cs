/*
 * Carries the outcome of an account-information request to event handlers. Each property reads the
 * UserAccountInfoResponse when the base reports a result, and otherwise returns a fixed fallback.
 * The fallbacks are expired, not valid, no expiration date, zero licenses and no key.
 */
namespace SyteVia.API.Services.Events {
    using System;
    using System.Diagnostics;
    using SyteVia.API;
    using SyteVia.API.Types;
    using SyteVia.API.Services.Messages;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class GetUserAccountInfoCompletedEventArgs : ApiMethodCompletedEventArgs<UserAccountInfoResponse> {
        
        public GetUserAccountInfoCompletedEventArgs(UserAccountInfoResponse response, System.Exception exception, bool cancelled, object userState) : 
                base(response, exception, cancelled, userState) {
        }
        
        public bool IsExpired {
            get {
                if ((this.HasResult == false)) {
                    // Reporting expired with no result matches the response's own rule, which
                    // treats a missing expiration date as expired.
                    return true;
                }
                return this.Response.IsExpired;
            }
        }
        
        public bool IsValid {
            get {
                if ((this.HasResult == false)) {
                    // False here agrees with UserAccountInfoResponse.IsValid, which is false
                    // whenever LicenseExpiration has no value.
                    return false;
                }
                return this.Response.IsValid;
            }
        }
        
        public System.Nullable<System.DateTime> LicenseExpiration {
            get {
                if ((this.HasResult == false)) {
                    return null;
                }
                return this.Response.LicenseExpiration;
            }
        }
        
        public int LicensesRemaining {
            get {
                if ((this.HasResult == false)) {
                    // Zero is also what a response carries when the count was never set, so 0
                    // alone does not show whether a result arrived.
                    return 0;
                }
                return this.Response.LicensesRemaining;
            }
        }
        
        public string RegistrationKey {
            get {
                if ((this.HasResult == false)) {
                    return null;
                }
                return this.Response.RegistrationKey;
            }
        }
    }
}
