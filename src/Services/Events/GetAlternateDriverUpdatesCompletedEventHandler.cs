namespace SyteVia.API.Services.Events
{
    /// <summary>
    /// Represents a strongly typed method that is called when the GetAlternateDriverUpdates Async
    /// operation completes.
    /// </summary>
    /// <param name="">
    /// object - The source of the event
    /// GetAlternateDriverUpdatesCompletedEventArgs - Strongly typed arguments
    ///   specific to this operation.
    /// </param>
    public delegate void GetAlternateDriverUpdatesCompletedEventHandler(object sender, GetAlternateDriverUpdatesCompletedEventArgs e);
}
