/*
 * Event data for the token request completion, typed to the base response and adding nothing
 * beyond the inherited accessors.
 */
using System.Diagnostics;
using SyteVia.API.Services.Messages;

namespace SyteVia.API.Services.Events
{
	[DebuggerStepThrough()]
	public class GetApiTokenCompletedEventArgs : ApiMethodCompletedEventArgs<APIMessageResponse>
	{
		public GetApiTokenCompletedEventArgs(APIMessageResponse response, System.Exception exception, bool cancelled, object userState) : base(response, exception, cancelled, userState) { }
	}
}
