/*
 * Defines an unwrapped WCF message contract for a file download request, which adds an
 * insertDownloadRecord body flag to the identifier request and exposes the inherited Id under a
 * second name.
 */
using System;
using System.ServiceModel;

namespace SyteVia.API.Services.Messages
{
	[MessageContract(IsWrapped=false, WrapperNamespace="http://api.sytevia.types/2010/9")]
	public class FileDownloadRequest : IdentifierRequest
	{
		/// <summary>
		/// Stays false unless it is set through a constructor that takes insertDownloadRecord or
		/// through the property.
		/// </summary>
		private bool _InsertDownloadRecord;

		/// <summary>
		/// Default constructor.
		/// </summary>
		public FileDownloadRequest()
		{
		}

		public FileDownloadRequest(string apiKey, string id) : base(apiKey, id)
		{
		}

		public FileDownloadRequest(string apiKey, string id, bool insertDownloadRecord) : base(apiKey, id)
		{
			_InsertDownloadRecord = insertDownloadRecord;
		}

		public FileDownloadRequest(string apiKey, string userToken, string machineToken, string id) : base(apiKey, userToken, machineToken, id)
		{
		}

		public FileDownloadRequest(string apiKey, string userToken, string machineToken, string id, bool insertDownloadRecord) : base(apiKey, userToken, machineToken, id)
		{
			_InsertDownloadRecord = insertDownloadRecord;
		}

		/// <summary>
		/// Alias of the inherited Id, so reading or writing either one changes the same value.
		/// </summary>
		public String DriverGuid { get { return Id; } set { Id = value; } }

        [MessageBodyMember(Name = "insertDownloadRecord", Namespace = "http://api.sytevia.types/2010/9")]
		public bool InsertDownloadRecord { get { return _InsertDownloadRecord; } set { _InsertDownloadRecord = value; } }
	}
}
