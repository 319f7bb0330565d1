namespace SyteVia.API.Services.Events
{
    /// <summary>
    /// This is a generic, strongly typed delegate and args version of the event handler. Only
    /// Callbacks of type APIMessageResponse may use this version.
    /// </summary>
    public delegate void ApiMethodCompleteEventHandler<ResultType>(object sender, ApiMethodCompletedEventArgs<ResultType> e) where ResultType : Messages.APIMessageResponse;
}
