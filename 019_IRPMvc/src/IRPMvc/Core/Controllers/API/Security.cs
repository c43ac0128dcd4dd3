/*
 * Validates a username token against the current session through WebMethodUserNamevalidation, and
 * defines the XML-serializable token, password and raw-text shapes it uses. The session context is
 * read when Security is constructed, while UsernameToken must be assigned before isvalid is
 * called.
 */
using Serilog;
using System;
using System.Xml.Serialization;
using GenServiceLayer.Standard.Util;
using GenDataLayer.Standard;
using GenServiceLayer.Standard;
using Microsoft.AspNetCore.Http;
using Utility.Core;
using Utility.Core.Util;

namespace IRPMvc.Core.Controllers.API
{
    public class Security
    {
        private readonly WebMethodUserNamevalidation _webMethodUserNamevalidation;
        protected readonly ISession session;
        protected readonly WebSessionContext webContext;
        public UsernameToken UsernameToken;
        public Security(WebMethodUserNamevalidation webMethodUserNamevalidation, IHttpContextAccessor httpContextAccessor)
        {
            _webMethodUserNamevalidation = webMethodUserNamevalidation;
            session = httpContextAccessor.HttpContext.Session;
            webContext = session.GetSessionContext();
        }

        /// <summary>
        /// Throws NullReferenceException when UsernameToken or its Password is null; any exception
        /// object the validator throws reaches the caller.
        /// </summary>
        public void isvalid()
        {
            try
            {
                var sessContext = webContext.ToSessionContext();
                _webMethodUserNamevalidation.Validate(this.UsernameToken.Username, this.UsernameToken.Password.Value, sessContext);
            }
            catch (Exception is_Exception)
            {
                throw is_Exception;
            }
        }
    }

    public class UsernameToken
    {
        public string Id { get; set; }

        [XmlElement]
        public string Username { get; set; }

        [XmlElement]
        public Password Password { get; set; }
    }

    public class Password
    {
        /// <summary>
        /// Defaults Type to the username token profile's plain-text password identifier; Type is
        /// written as an XML attribute, while Value becomes the element's text.
        /// </summary>
        public Password()
        {
            Type = "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-username-token-profile-1.0#PasswordText";
        }

        [XmlAttribute]
        public string Type { get; set; }

        [XmlText]
        public string Value { get; set; }
    }

    /// <summary>
    /// Wraps raw text so that it serializes as the text content of its element.
    /// </summary>
    public class RequestXML
    {
        [XmlText]
        public string Value { get; set; }
    }
}
