/*
 * Response whose body carries a MachineData payload, optionally with a state header.
 */
using System.ServiceModel;

using SyteVia.API.Types;

namespace SyteVia.API.Services.Messages
{
	#region S2C Response Messages
	[MessageContract(IsWrapped = false, WrapperNamespace = "http://schemas.updates.example/2010/9")]
	public class MachineDataResponse : API.Services.Messages.APIMessageResponse
	{
		private MachineData _MachineData;

		public MachineDataResponse()
		{
		}
		/// <summary>
		/// Calls the parameterless base constructor, so no header exists and State reads as empty
		/// until assigned.
		/// </summary>
		public MachineDataResponse(MachineData md)
		{
			_MachineData = md;
		}
		/// <summary>
		/// Builds the header from state before storing the payload, so HasResponseHeader is true
		/// from the start.
		/// </summary>
		public MachineDataResponse(string state, MachineData md) : base(state)
		{
			_MachineData = md;
		}

		[MessageBodyMember(Namespace = "http://schemas.updates.example/2010/9", Name = "machineData", Order = 1)]
		public MachineData MachineData
		{ get { return _MachineData; } set { _MachineData = value; } }
	}
	#endregion
}
