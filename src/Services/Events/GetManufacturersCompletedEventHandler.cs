namespace SyteVia.API.Services.Events
{
    /// <summary>
    /// Represents a strongly typed method that is called when the GetManufacturers Async operation
    /// completes.
    /// </summary>
    /// <param name="">
    /// object - The source of the event
    /// GetManufacturersCompletedEventArgs - Strongly typed arguments
    ///   specific to this operation.
    /// </param>
    public delegate void GetManufacturersCompletedEventHandler(object sender, GetManufacturersCompletedEventArgs e);
}
