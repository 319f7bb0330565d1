namespace SyteVia.API.Services.Events
{
    /// <summary>
    /// Represents a strongly typed method that is called when the SearchModels Async operation
    /// completes.
    /// </summary>
    /// <param name="">
    /// object - The source of the event
    /// SearchModelsCompletedEventArgs - Strongly typed arguments
    ///   specific to this operation.
    /// </param>
    public delegate void SearchModelsCompletedEventHandler(object sender, SearchModelsCompletedEventArgs e);
}
