namespace SyteVia.API.Services.Events
{
    /// <summary>
    /// Represents a strongly typed method that is called when the GetDriverExactMatches Async
    /// operation completes.
    /// </summary>
    /// <param name="">
    /// object - The source of the event
    /// GetDriverExactMatchesCompletedEventArgs - Strongly typed arguments
    ///   specific to this operation.
    /// </param>
    public delegate void GetDriverExactMatchesCompletedEventHandler(object sender, GetDriverExactMatchesCompletedEventArgs e);
}
