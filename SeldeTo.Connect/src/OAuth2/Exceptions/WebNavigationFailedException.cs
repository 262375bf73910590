namespace SeldeTo.Connect.OAuth2.Exceptions
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// A page of the sign-in server could not be loaded in the connection web view.
    /// </summary>
    public class WebNavigationFailedException : Exception
    {
        public WebNavigationFailedException(string url, IEnumerable<string> errors)
            : base(string.Format("Navigation to {0} failed : {1}", url, string.Join(", ", errors ?? new string[0])))
        {
        }
    }
}
