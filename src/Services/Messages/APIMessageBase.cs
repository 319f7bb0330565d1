using System.Linq;
using System.Text;
using System.Xml.Serialization;
using System.ServiceModel;
using System.IO;
using System.Xml;
using SyteVia.API.Types;

namespace SyteVia.API.Services.Messages {
	/// <summary>
	/// An abstract class for all SyteVia API messages that are transmitted from the Web Service
	/// in order to provide a consistent interface for transmission.
	/// </summary>
	[MessageContract(IsWrapped = false, WrapperNamespace = "http://api.sytevia.types/2010/9")]
	[XmlInclude(typeof(APIMessageRequest))]
	[XmlInclude(typeof(APIMessageResponse))]
	public abstract class APIMessageBase {
		public APIMessageBase() { }

		/// <summary>
		/// Serializes the runtime type so fields of the derived message are included; a null msg
		/// throws.
		/// </summary>
		public static string ToXML(APIMessageBase msg) {
			StringBuilder sb = new StringBuilder();
			// The writer is not flushed or closed before reading the builder, so trailing output
			// may be missing.
			XmlWriter xWriter = XmlWriter.Create(sb);
			XmlSerializer xSerializer = new XmlSerializer(msg.GetType());

			xSerializer.Serialize(xWriter, msg);
			return sb.ToString();
		}
	}
}
