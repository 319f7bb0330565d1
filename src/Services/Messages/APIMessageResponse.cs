/*
 * Base for response messages: it carries an optional header whose State string can be read and
 * written through the message itself, while derived responses add body payloads. The header is
 * created by the state constructor or lazily on the first State write, never by the parameterless
 * constructor.
 */
using System.Xml.Serialization;
using System.ServiceModel;

using SyteVia.API.Types.Properties;

namespace SyteVia.API.Services.Messages
{
	#region S2C Messages
	/// <summary>
	/// Lets XmlSerializer handle these derived responses when a value is declared as this base
	/// type.
	/// </summary>
	[XmlInclude(typeof(IdentifierResponse))]
	[XmlInclude(typeof(MachineDataResponse))]
	[XmlInclude(typeof(ManProdModCollectionResponse))]
	[XmlInclude(typeof(WhiteLabelMetaDataResponse))]
	[XmlInclude(typeof(FileDownloadResponse))]
	[XmlInclude(typeof(MachineHeuristicsResponse))]
	[XmlInclude(typeof(UserAccountInfoResponse))]
	[MessageContract(IsWrapped = false, WrapperNamespace = "http://schemas.updates.example/2010/9")]
	public class APIMessageResponse : API.Services.Messages.APIMessageBase
	{
		private APIMessageResponseHeader _ResponseHeader;

		public APIMessageResponse()
		{
		}
		public APIMessageResponse(string state)
		{
			ResponseHeader = new APIMessageResponseHeader(state);
		}

		#region Message Header Props

		/// <summary>
		/// MustUnderstand is false, so a receiver may ignore this header.
		/// </summary>
		[MessageHeader(Name = "responseHeader", Namespace = "http://schemas.updates.example/2010/9", MustUnderstand = false)]
		public APIMessageResponseHeader ResponseHeader
		{
			get { return _ResponseHeader; }
			set { _ResponseHeader = value; }
		}

		public bool HasResponseHeader
		{
			get { return _ResponseHeader != null; }
		}
		public string State
		{
			// A missing header reads as string.Empty, not null; a response built with the
			// parameterless constructor reports State "".
			get { return HasResponseHeader ? ResponseHeader.State : string.Empty; }
			set
			{
				// Creates the header on demand so setting State never fails; afterwards
				// HasResponseHeader is true.
				if (!HasResponseHeader)
					ResponseHeader = new APIMessageResponseHeader();
				ResponseHeader.State = value;
			}
		}
		#endregion
	}
	#endregion
}
