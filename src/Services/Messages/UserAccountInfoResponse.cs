/*
 * Response message describing an account's license. The registration key lives in the base class's
 * State. The expiration date and remaining-license count are extra body members. IsValid and
 * IsExpired are computed from the expiration date and carry no body-member attribute.
 */
namespace SyteVia.API.Services.Messages {
    using System;
    
    
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false, WrapperNamespace="http://api.sytevia.types/2010/9")]
    public class UserAccountInfoResponse : APIMessageResponse {
        
        private System.Nullable<System.DateTime> _LicenseExpiration;
        
        private int _LicensesRemaining;
        
        public UserAccountInfoResponse() {
        }
        
        /// <summary>
        /// The registration key goes to the base constructor, which is why RegistrationKey reads
        /// and writes State instead of a field of its own.
        /// </summary>
        public UserAccountInfoResponse(string registrationKey, System.Nullable<System.DateTime> licenseExpiration, int licensesRemaining) : 
                base(registrationKey) {
            this._LicenseExpiration = licenseExpiration;
            this._LicensesRemaining = licensesRemaining;
        }
        
        /// <summary>
        /// Order 0 places the key before licenseExpiration (1) and licensesRemaining (2) in the
        /// message body.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="registrationKey", Namespace="http://api.sytevia.types/2010/9", Order=0)]
        public string RegistrationKey {
            get {
                return this.State;
            }
            set {
                this.State = value;
            }
        }
        
        /// <summary>
        /// Valid means only that an expiration date is present. A date in the past still counts as
        /// valid, and IsExpired is what reports it.
        /// </summary>
        public bool IsValid {
            get {
                return this._LicenseExpiration.HasValue;
            }
        }
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="licenseExpiration", Namespace="http://api.sytevia.types/2010/9", Order=1)]
        public System.Nullable<System.DateTime> LicenseExpiration {
            get {
                return this._LicenseExpiration;
            }
            set {
                this._LicenseExpiration = value;
            }
        }
        
        public bool IsExpired {
            get {
                // A missing expiration date counts as expired, so an invalid account is always
                // reported as expired.
                if ((this.IsValid == false)) {
                    return true;
                }
                // Compares against local time with a strict less-than. An expiration one minute
                // ago is expired, while one equal to the current instant is not yet expired.
                return (this._LicenseExpiration.Value < System.DateTime.Now);
            }
        }
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="licensesRemaining", Namespace="http://api.sytevia.types/2010/9", Order=2)]
        public int LicensesRemaining {
            get {
                return this._LicensesRemaining;
            }
            set {
                this._LicensesRemaining = value;
            }
        }
    }
}
