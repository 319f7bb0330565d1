/*
 * Response message whose body carries an AlternateDriverUpdates payload; neither constructor
 * builds a header, so State stays empty until set.
 */
using System.ServiceModel;

using SyteVia.API.Types;

namespace SyteVia.API.Services.Messages
{
	[MessageContract(IsWrapped = false, WrapperNamespace = "http://schemas.updates.example/2010/9")]
	public class AlternateDriverUpdatesResponse : APIMessageResponse
	{
		private AlternateDriverUpdates _AlternateDriverUpdates;

		public AlternateDriverUpdatesResponse() { }
		public AlternateDriverUpdatesResponse(AlternateDriverUpdates adu)
		{
			_AlternateDriverUpdates = adu;
		}

		/// <summary>
		/// Serialized as the body element alternateDriverUpdates; Order 1 places it first among
		/// body members.
		/// </summary>
		[MessageBodyMember(Namespace = "http://schemas.updates.example/2010/9", Name = "alternateDriverUpdates", Order = 1)]
		public AlternateDriverUpdates AlternateDriverUpdates
		{ get { return _AlternateDriverUpdates; } set { _AlternateDriverUpdates = value; } }
	}
}
