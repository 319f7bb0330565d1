namespace SyteVia.API.Services.Events
{
    /// <summary>
    /// Represents a strongly typed method that is called when the GetSoftwareFileDownload Async
    /// operation completes.
    /// </summary>
    /// <param name="">
    /// object - The source of the event
    /// GetSoftwareFileDownloadCompletedEventArgs - Strongly typed arguments
    ///   specific to this operation.
    /// </param>
    public delegate void GetSoftwareFileDownloadCompletedEventHandler(object sender, GetSoftwareFileDownloadCompletedEventArgs e);
}
