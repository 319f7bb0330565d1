/*
 * Event data typing a completed call's result as the base response, so only the inherited header
 * and State accessors apply.
 */
using System;
using System.Diagnostics;

using SyteVia.API.Services.Messages;

namespace SyteVia.API.Services.Events
{
	[DebuggerStepThrough()]
	public class GenericApiMethodCompletedEventArgs : ApiMethodCompletedEventArgs<APIMessageResponse>
	{
		public GenericApiMethodCompletedEventArgs(APIMessageResponse response, Exception exception, bool cancelled, object userState) : base(response, exception, cancelled, userState) { }

	}
}
