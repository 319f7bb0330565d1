namespace SyteVia.API.Services.Events
{
    /// <summary>
    /// This is a generic delegate and args version of the event handler. Use it for operations
    /// with covariant return types (NAMELY NORMAL CALLBACKS)!
    /// </summary>
    public delegate void GenericApiMethodCompleteEventHandler(object sender, GenericApiMethodCompletedEventArgs e);
}
