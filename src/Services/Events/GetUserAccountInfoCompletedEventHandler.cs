namespace SyteVia.API.Services.Events
{
    /// <summary>
    /// Represents a strongly typed method that is called when the GetUserAccountInfo Async operation
    /// completes.
    /// </summary>
    /// <param name="">
    /// object - The source of the event
    /// GetUserAccountInfoCompletedEventArgs - Strongly typed arguments
    ///   specific to this operation.
    /// </param>
    public delegate void GetUserAccountInfoCompletedEventHandler(object sender, GetUserAccountInfoCompletedEventArgs e);
}
