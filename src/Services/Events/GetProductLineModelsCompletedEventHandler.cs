namespace SyteVia.API.Services.Events
{
    /// <summary>
    /// Represents a strongly typed method that is called when the GetProductLineModels Async
    /// operation completes.
    /// </summary>
    /// <param name="">
    /// object - The source of the event
    /// GetProductLineModelsCompletedEventArgs - Strongly typed arguments
    ///   specific to this operation.
    /// </param>
    public delegate void GetProductLineModelsCompletedEventHandler(object sender, GetProductLineModelsCompletedEventArgs e);
}
