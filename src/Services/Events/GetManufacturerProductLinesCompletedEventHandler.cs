namespace SyteVia.API.Services.Events
{
    /// <summary>
    /// Represents a strongly typed method that is called when the GetManufacturerProductLines
    /// Async operation completes.
    /// </summary>
    /// <param name="">
    /// object - The source of the event
    /// GetManufacturerProductLinesCompletedEventArgs - Strongly typed arguments
    ///   specific to this operation.
    /// </param>
    public delegate void GetManufacturerProductLinesCompletedEventHandler(object sender, GetManufacturerProductLinesCompletedEventArgs e);
}
