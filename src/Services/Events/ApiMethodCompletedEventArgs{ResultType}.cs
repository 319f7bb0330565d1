using System;
using System.Diagnostics;

using SyteVia.API.Services.Messages;
using SyteVia.API.Types.Properties;

namespace SyteVia.API.Services.Events
{
	/// <summary>
	/// Provides event data for completed API web service calls that contains the result of the call (if any)
	/// </summary>
    [DebuggerStepThrough()]
	public class ApiMethodCompletedEventArgs<ResultType> : ApiMethodCompletedEventArgs where ResultType : APIMessageResponse
	{
		/// <summary>
		/// The response goes in as the sole element of the results array the base class reads
		/// Result from.
		/// </summary>
		public ApiMethodCompletedEventArgs(ResultType response, Exception exception, bool cancelled, object userState) : base (new object[] { response }, exception, cancelled, userState) { }

		/// <summary>
		/// Null if Result is not this response type.
		/// </summary>
		public ResultType Response
		{ get { return Result as ResultType; } }

		public APIMessageResponseHeader ResponseHeader
		{ get { return !HasResult ? null : Response.ResponseHeader; } }
		public bool HasResponseHeader
		{ get { return HasResult && Response.HasResponseHeader; } }
		/// <summary>
		/// Null without a result, but empty when a result exists with no header.
		/// </summary>
		public string State
		{ get { return !HasResult ? null : Response.State; } }
	}
}
