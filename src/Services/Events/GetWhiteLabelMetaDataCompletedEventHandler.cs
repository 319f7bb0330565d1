namespace SyteVia.API.Services.Events
{
    /// <summary>
    /// Represents a strongly typed method that is called when the GetWhiteLabelMetaData Async
    /// operation completes.
    /// </summary>
    /// <param name="">
    /// object - The source of the event
    /// GetWhiteLabelMetaDataCompletedEventArgs - Strongly typed arguments
    ///   specific to this operation.
    /// </param>
    public delegate void GetWhiteLabelMetaDataCompletedEventHandler(object sender, GetWhiteLabelMetaDataCompletedEventArgs e);
}
