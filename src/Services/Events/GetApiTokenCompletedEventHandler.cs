namespace SyteVia.API.Services.Events
{
    /// <summary>
    /// Represents a strongly typed method that is called when the GetApiToken Async operation
    /// completes.
    /// </summary>
    /// <param name="">
    /// object - The source of the event
    /// GetApiTokenCompletedEventArgs - Strongly typed arguments
    ///   specific to this operation.
    /// </param>
    public delegate void GetApiTokenCompletedEventHandler(object sender, GetApiTokenCompletedEventArgs e);
}
