/*
 * Event data for a completed call whose result is an AlternateDriverUpdatesResponse, lifting that
 * response's AlternateDriverUpdates payload onto the event itself.
 */
using System.Diagnostics;
using SyteVia.API.Services.Messages;
using SyteVia.API.Types;

namespace SyteVia.API.Services.Events
{
	[DebuggerStepThrough()]
	public class GetAlternateDriverUpdatesCompletedEventArgs : ApiMethodCompletedEventArgs<AlternateDriverUpdatesResponse>
	{
		public GetAlternateDriverUpdatesCompletedEventArgs(AlternateDriverUpdatesResponse response, System.Exception exception, bool cancelled, object userState) : base(response, exception, cancelled, userState) { }

		/// <summary>
		/// Yields null while the event holds no result, so handlers need not check HasResult first.
		/// </summary>
		public AlternateDriverUpdates AlternateDriverUpdates
		{ get { return !HasResult ? null : Response.AlternateDriverUpdates; } }
	}
}
