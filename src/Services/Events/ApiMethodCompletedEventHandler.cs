namespace SyteVia.API.Services.Events
{
    /// <summary>
    /// This is a strongly typed delegate and args version of the event handler. Only Callbacks
    /// of type APIMessageResponse may use this version.
    /// </summary>
    public delegate void ApiMethodCompletedEventHandler(object sender, ApiMethodCompletedEventArgs e);
}
