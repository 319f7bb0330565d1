namespace SyteVia.API.Services.Events
{
    /// <summary>
    /// Represents a strongly typed method that is called when the GetDriverFileDownload Async
    /// operation completes.
    /// </summary>
    /// <param name="">
    /// object - The source of the event
    /// GetDriverFileDownloadCompletedEventArgs - Strongly typed arguments
    ///   specific to this operation.
    /// </param>
    public delegate void GetDriverFileDownloadCompletedEventHandler(object sender, GetDriverFileDownloadCompletedEventArgs e);
}
