/*
 * Event data for a completed file download call, exposing the response's FileDownload payload and
 * the file GUID, which travels in the response header's State.
 */
using System;
using System.Diagnostics;
using SyteVia.API.Services.Messages;
using SyteVia.API.Types;

namespace SyteVia.API.Services.Events
{
	[DebuggerStepThrough()]
	public class GetDriverFileDownloadCompletedEventArgs : ApiMethodCompletedEventArgs<FileDownloadResponse>
	{
		public GetDriverFileDownloadCompletedEventArgs(FileDownloadResponse response, Exception exception, bool cancelled, object userState) : base(response, exception, cancelled, userState) { }

		/// <summary>
		/// Same value as the inherited State, since FileDownloadResponse stores its GUID there.
		/// </summary>
		public string FileGuid
		{ get { return !HasResult ? null : Response.FileGuid; } }

		public FileDownload FileDownload
		{
			get { return !HasResult ? null : Response.FileDownload; }
		}
	}
}
