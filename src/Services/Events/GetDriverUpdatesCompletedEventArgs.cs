/*
 * Event data with a MachineDataResponse result, shaped like the exact-matches variant; only the
 * event type tells which call completed.
 */
using System;
using System.Diagnostics;
using SyteVia.API.Services.Messages;
using SyteVia.API.Types;

namespace SyteVia.API.Services.Events
{
	[DebuggerStepThrough()]
	public class GetDriverUpdatesCompletedEventArgs : ApiMethodCompletedEventArgs<MachineDataResponse>
	{
		public GetDriverUpdatesCompletedEventArgs(MachineDataResponse response, Exception exception, bool cancelled, object userState) : base(response, exception, cancelled, userState) { }

		/// <summary>
		/// Null when the event holds no result.
		/// </summary>
		public MachineData MachineData
		{ get { return !HasResult ? null : Response.MachineData; } }
	}
}
