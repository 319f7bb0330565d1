/*
 * Response carrying a FileDownload in its body and a file GUID kept in the inherited header State
 * rather than a field of its own.
 */
using System.ServiceModel;

using SyteVia.API.Types;

namespace SyteVia.API.Services.Messages
{
	#region Generic File Download
	[MessageContract(IsWrapped = false, WrapperNamespace = "http://schemas.updates.example/2010/9")]
	public class FileDownloadResponse : APIMessageResponse
	{
		private FileDownload _FileDownload;

		public FileDownloadResponse()
		{
		}
		public FileDownloadResponse(string guid, FileDownload fd) : base(guid)
		{
			_FileDownload = fd;
		}

		/// <summary>
		/// new FileDownloadResponse("g1", fd) puts "g1" in the header, so FileGuid returns "g1";
		/// setting it creates the header if missing.
		/// </summary>
		public string FileGuid
		{ get { return State; } set { State = value; } }

		[MessageBodyMember(Namespace = "http://schemas.updates.example/2010/9", Name = "fileDownload", Order = 1)]
		public FileDownload FileDownload
		{ get { return _FileDownload; } set { _FileDownload = value; } }
	}
	#endregion
}
