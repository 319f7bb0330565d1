/*
 * Declares the WCF service contract for driver and software operations, grouped as general calls,
 * driver download, driver scan and software file download. Every operation carries an explicit
 * Action and ReplyAction URI under one namespace and uses XmlSerializerFormat, so request and
 * response types are written by XmlSerializer rather than DataContractSerializer. Clients and the
 * service must use these exact action strings. Changing one, or the contract Name or Namespace,
 * breaks message dispatch for existing callers.
 */
using System.ServiceModel;
using SyteVia.API.Services.Messages;

namespace SyteVia.API.Services
{
	/// <summary>
	/// Name is set to the full type name instead of the default, which is the bare interface name.
	/// Together with Namespace it forms the contract identity that clients and metadata see.
	/// </summary>
	[ServiceContract(
		Name = "SyteVia.API.Services.IDriverService",
		Namespace = "http://api.sytevia.driverservice/2010/9"
		)]
    public interface IDriverService
    {
		#region General Methods
		[OperationContract(
			Action = "http://api.sytevia.driverservice/2010/9/SyteVia.API.Services.IDriverService/ValidateAPIKey",
			ReplyAction = "http://api.sytevia.driverservice/2010/9/SyteVia.API.Services.IDriverService/ValidateAPIKeyResponse")]
		[XmlSerializerFormat]
		APIMessageResponse ValidateAPIKey(APIMessageRequest msg);

		[OperationContract(
			Action = "http://api.sytevia.driverservice/2010/9/SyteVia.API.Services.IDriverService/MonitorScan",
			ReplyAction = "http://api.sytevia.driverservice/2010/9/SyteVia.API.Services.IDriverService/MonitorScanResponse")]
		[XmlSerializerFormat]
		APIMessageResponse MonitorScan();
		#endregion

		#region Driver Download
		/// <summary>
		/// Takes the same IdentifierRequest as the other download operations but returns only an
		/// APIMessageResponse, not file data.
		/// </summary>
		[OperationContract(
			Action = "http://api.sytevia.driverservice/2010/9/SyteVia.API.Services.IDriverService/DriverFileDownloadStarting",
			ReplyAction = "http://api.sytevia.driverservice/2010/9/SyteVia.API.Services.IDriverService/DriverFileDownloadStartingResponse")]
		[XmlSerializerFormat]
		APIMessageResponse DriverFileDownloadStarting(IdentifierRequest msg);

		[OperationContract(
			Action = "http://api.sytevia.driverservice/2010/9/SyteVia.API.Services.IDriverService/DriverFileDownloadComplete",
			ReplyAction = "http://api.sytevia.driverservice/2010/9/SyteVia.API.Services.IDriverService/DriverFileDownloadCompleteResponse")]
		[XmlSerializerFormat]
		APIMessageResponse DriverFileDownloadComplete(IdentifierRequest msg);

		/// <summary>
		/// Returns a FileDownloadResponse rather than an APIMessageResponse, the same reply type as
		/// GetSoftwareFileDownload.
		/// </summary>
		[OperationContract(
			Action = "http://api.sytevia.driverservice/2010/9/SyteVia.API.Services.IDriverService/GetDriverFileDownload",
			ReplyAction = "http://api.sytevia.driverservice/2010/9/SyteVia.API.Services.IDriverService/GetDriverFileDownloadResponse")]
		[XmlSerializerFormat]
		FileDownloadResponse GetDriverFileDownload(IdentifierRequest msg);
		#endregion

		#region Driver Scan
		/// <summary>
		/// GetDriverExactMatches, GetDriverUpdates and GetSoftwareUpdates all take a
		/// MachineDataRequest and return a MachineDataResponse, so on the wire only their action
		/// URIs tell them apart.
		/// </summary>
		[OperationContract(
			Action = "http://api.sytevia.driverservice/2010/9/SyteVia.API.Services.IDriverService/GetDriverExactMatches",
			ReplyAction = "http://api.sytevia.driverservice/2010/9/SyteVia.API.Services.IDriverService/GetDriverExactMatchesResponse")]
		[XmlSerializerFormat]
		MachineDataResponse GetDriverExactMatches(MachineDataRequest msg);
        
        [OperationContract(
			Action = "http://api.sytevia.driverservice/2010/9/SyteVia.API.Services.IDriverService/GetDriverUpdates",
			ReplyAction = "http://api.sytevia.driverservice/2010/9/SyteVia.API.Services.IDriverService/GetDriverUpdatesResponse")]
        [XmlSerializerFormat]
		MachineDataResponse GetDriverUpdates(MachineDataRequest msg);

		/// <summary>
		/// The reply action ends in AlternateDriverUpdatesResponse, without the Get prefix that the
		/// other reply actions repeat, so clients must expect this exact string.
		/// </summary>
		[OperationContract(
			Action = "http://api.sytevia.driverservice/2010/9/SyteVia.API.Services.IDriverService/GetAlternateDriverUpdates",
			ReplyAction = "http://api.sytevia.driverservice/2010/9/SyteVia.API.Services.IDriverService/AlternateDriverUpdatesResponse")]
		[XmlSerializerFormat]
		AlternateDriverUpdatesResponse GetAlternateDriverUpdates(AlternateDriverUpdatesRequest msg);

		[OperationContract(
			Action = "http://api.sytevia.driverservice/2010/9/SyteVia.API.Services.IDriverService/GetMachineHeuristicsA",
			ReplyAction = "http://api.sytevia.driverservice/2010/9/SyteVia.API.Services.IDriverService/GetMachineHeuristicsAResponse")]
		[XmlSerializerFormat]
		MachineHeuristicsResponse GetMachineHeuristicsA(MachineHeuristicsRequest msg);

		/// <summary>
		/// Shares MachineHeuristicsResponse with GetMachineHeuristicsA but takes a
		/// MachineHeuristicsMotherboardRequest instead of a MachineHeuristicsRequest.
		/// </summary>
		[OperationContract(
			Action = "http://api.sytevia.driverservice/2010/9/SyteVia.API.Services.IDriverService/GetMachineHeuristicsB",
			ReplyAction = "http://api.sytevia.driverservice/2010/9/SyteVia.API.Services.IDriverService/GetMachineHeuristicsBResponse")]
		[XmlSerializerFormat]
		MachineHeuristicsResponse GetMachineHeuristicsB(MachineHeuristicsMotherboardRequest msg);
		#endregion

		#region Software File Download
		[OperationContract(
			Action = "http://api.sytevia.driverservice/2010/9/SyteVia.API.Services.IDriverService/GetSoftwareUpdates",
			ReplyAction = "http://api.sytevia.driverservice/2010/9/SyteVia.API.Services.IDriverService/GetSoftwareUpdatesResponse")]
		[XmlSerializerFormat]
		MachineDataResponse GetSoftwareUpdates(MachineDataRequest msg);

		[OperationContract(
			Action = "http://api.sytevia.driverservice/2010/9/SyteVia.API.Services.IDriverService/GetSoftwareFileDownload",
			ReplyAction = "http://api.sytevia.driverservice/2010/9/SyteVia.API.Services.IDriverService/GetSoftwareFileDownloadResponse")]
		[XmlSerializerFormat]
		FileDownloadResponse GetSoftwareFileDownload(IdentifierRequest msg);
		#endregion
	}
}
