/*
 * Collects name-value pairs and posts them as a form, optionally to the top frame, with overloads
 * for multi-line requests or a theme and background image.
 */
using Utility.Standard.Vo;

namespace Utility.Standard.Interface
{
    public interface ZenroDorPost
    {
        void Add(string name, string value);
        /// <summary>
        /// logRequestInfo defaults to false, so request logging is opt-in.
        /// </summary>
        void Post(bool targetTop, bool logRequestInfo = false);
        void Post(bool targetTop, MultiLineFormPostRequest multiLineFormPostRequest, bool logRequestInfo = false);
        void Post(string themeName, string backgroundImage, bool targetTop);
        /// <summary>
        /// To build XML/HTML request and pass to tandem
        /// </summary>
        /// <param name="multiLineFormPostRequest"></param>
        void setXMLPostRequestData(MultiLineFormPostRequest multiLineFormPostRequest);
        MultiLineFormPostRequest MultiLineFormPostRequest { get; set; }
    }
}
