/*
 * Static helpers for HTTP calls: one builds a Basic authorization header from a user name and
 * password, and the other makes a base address end in exactly one trailing slash.
 */
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;

namespace GenOutbound.Standard.ExternalServices.SendFile.Util
{
    public class WebApiHelpers
    {
        /// <summary>
        ///   This function allows you to create a WebAPIAuthorizationHeader
        /// </summary>
        public static AuthenticationHeaderValue CreateBasicHeader(string username, string password)
        {
            //username is key and password is value.
            var byteArray = Encoding.UTF8.GetBytes(username + ":" + password);
            // For "user" and "pw", the text "user:pw" is encoded as UTF-8 and then Base64 to form
            // the header value.
            return new AuthenticationHeaderValue("Basic", Convert.ToBase64String(byteArray));
        }

        public static string CheckBaseAddress(string bassAddress)
        {
            if (string.IsNullOrWhiteSpace(bassAddress))
            {
                // Null, empty or whitespace input is returned unchanged, untrimmed and without a
                // slash.
                return bassAddress;
            }
            var ba = bassAddress.Trim();
            // "api/v1 " becomes "api/v1/", while "api/v1/" is returned as it is.
            return (ba.EndsWith("/")) ? ba : ba + "/";
        }
    }
}
