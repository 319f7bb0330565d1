/*
 * Carries an asynchronous API call's outcome as an object array, with the error, cancellation flag
 * and caller state from AsyncCompletedEventArgs, and exposes the first element as the single
 * result.
 */
using System.ComponentModel;

namespace SyteVia.API.Services.Events
{
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class ApiMethodCompletedEventArgs : AsyncCompletedEventArgs
    {

        protected object[] results;

        public ApiMethodCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
            base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public object Result
        {
            get
            {
                // Throws if the call failed or was cancelled, so Result yields a value only after
                // success; Results skips this check.
                this.RaiseExceptionIfNecessary();
                if (this.HasResult)
                {
                    return this.results[0];
                }
                return null;
            }
        }

        public object[] Results
        {
            get
            {
                return this.results;
            }
        }

        public bool HasResult
        {
            get
            {
                if (this.Results != null && this.Results.Length > 0)
                {
                    // A null array, an empty array and a null first element all count as no
                    // result.
                    return this.results[0] != null;
                }
                else
                {
                    return false;
                }
            }
        }
    }
}
