namespace NormeZo.Net
{
    /// <summary>
    /// Delegate to provide a requestor instance injecting current requestor 
    /// instance previously configured
    /// </summary>
    /// <param name="requestor">The requestor.</param>
    /// <returns>IRequestor.</returns>
    public delegate IRequestor RequestorProviderDelegate(IRequestor requestor);
}
