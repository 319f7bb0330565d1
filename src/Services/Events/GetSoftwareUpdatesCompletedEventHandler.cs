namespace SyteVia.API.Services.Events
{
    /// <summary>
    /// Represents a strongly typed method that is called when the GetSoftwareUpdates Async operation
    /// completes.
    /// </summary>
    /// <param name="">
    /// object - The source of the event
    /// GetSoftwareUpdatesCompletedEventArgs - Strongly typed arguments
    ///   specific to this operation.
    /// </param>
    public delegate void GetSoftwareUpdatesCompletedEventHandler(object sender, GetSoftwareUpdatesCompletedEventArgs e);
}
