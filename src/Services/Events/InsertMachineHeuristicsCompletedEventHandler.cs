namespace SyteVia.API.Services.Events
{
    /// <summary>
    /// Represents a strongly typed method that is called when the InsertMachineHeuristics Async
    /// operation completes.
    /// </summary>
    /// <param name="">
    /// object - The source of the event
    /// InsertMachineHeuristicsCompletedEventArgs - Strongly typed arguments
    ///   specific to this operation.
    /// </param>
    public delegate void InsertMachineHeuristicsCompletedEventHandler(object sender, InsertMachineHeuristicsCompletedEventArgs e);
}
