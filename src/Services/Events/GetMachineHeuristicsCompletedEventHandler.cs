namespace SyteVia.API.Services.Events
{
    /// <summary>
    /// Represents a strongly typed method that is called when the GetMachineHeuristics Async operation
    /// completes.
    /// </summary>
    /// <param name="">
    /// object - The source of the event
    /// GetMachineHeuristicsCompletedEventArgs - Strongly typed arguments
    ///   specific to this operation.
    /// </param>
    public delegate void GetMachineHeuristicsCompletedEventHandler(object sender, GetMachineHeuristicsCompletedEventArgs e);
}
