namespace SyteVia.API.Services.Events
{
    /// <summary>
    /// Represents a strongly typed method that is called when the ValidateApiToken Async operation
    /// completes.
    /// </summary>
    /// <param name="">
    /// object - The source of the event
    /// ValidateApiTokenCompletedEventArgs - Strongly typed arguments
    ///   specific to this operation.
    /// </param>
    public delegate void ValidateApiTokenCompletedEventHandler(object sender, ValidateApiTokenCompletedEventArgs e);
}
