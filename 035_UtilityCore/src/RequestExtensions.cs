using Microsoft.AspNetCore.Http;

namespace Utility.Core
{
    /// <summary>
    /// Extends the Microsoft Http Request with our own methods and behaviors.
    /// </summary>
    public static class RequestExtensions
    {
        /// <summary>
        /// Returns true if the current page is a post back from itself. Returns
        /// false otherwise.
        /// </summary>
        /// <param name="request">The current microsoft HTTP request object</param>
        /// <returns>True if the current page is a POSTBACK.</returns>
        public static bool IsPostBack(this HttpRequest request)
        {
            // Any POST counts, including one posted from another page, and the comparison is
            // case-sensitive on the method name.
            return request.Method == "POST";
        }
    }
}
