namespace SyteVia.API.Services.Events
{
    /// <summary>
    /// Represents a strongly typed method that is called when the GetDriverUpdates Async operation
    /// completes.
    /// </summary>
    /// <param name="">
    /// object - The source of the event
    /// GetDriverUpdatesCompletedEventArgs - Strongly typed arguments
    ///   specific to this operation.
    /// </param>
    public delegate void GetDriverUpdatesCompletedEventHandler(object sender, GetDriverUpdatesCompletedEventArgs e);
}
