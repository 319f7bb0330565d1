/*
 * Event data for a completed call returning a MachineHeuristicsResponse, with the
 * MachineHeuristics payload surfaced on the event.
 */
using System;
using System.Diagnostics;
using SyteVia.API.Services.Messages;
using SyteVia.API.Types;

namespace SyteVia.API.Services.Events
{
	[DebuggerStepThrough()]
	public class GetMachineHeuristicsCompletedEventArgs : ApiMethodCompletedEventArgs<MachineHeuristicsResponse>
	{
		public GetMachineHeuristicsCompletedEventArgs(MachineHeuristicsResponse response, Exception exception, bool cancelled, object userState) : base(response, exception, cancelled, userState) { }

		/// <summary>
		/// Returns null rather than dereferencing a missing response when HasResult is false.
		/// </summary>
		public MachineHeuristics MachineHeuristics
		{ get { return !HasResult ? null : Response.MachineHeuristics; } }
	}
}
