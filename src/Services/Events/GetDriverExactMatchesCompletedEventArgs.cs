/*
 * Event data carrying a MachineDataResponse result and exposing its MachineData payload directly
 * on the event.
 */
using System;
using System.Diagnostics;
using SyteVia.API.Services.Messages;
using SyteVia.API.Types;

namespace SyteVia.API.Services.Events
{
	[DebuggerStepThrough()]
	public class GetDriverExactMatchesCompletedEventArgs : ApiMethodCompletedEventArgs<MachineDataResponse>
	{
		public GetDriverExactMatchesCompletedEventArgs(MachineDataResponse response, Exception exception, bool cancelled, object userState) : base(response, exception, cancelled, userState) { }

		/// <summary>
		/// Null when no result is present, rather than dereferencing a missing response.
		/// </summary>
		public MachineData MachineData { get { return !HasResult ? null : Response.MachineData; } }
	}
}
