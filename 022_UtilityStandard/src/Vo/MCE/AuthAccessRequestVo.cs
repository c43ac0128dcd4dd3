/*
 * Two property-only shapes: a request carrying one authorization token string, and a response with
 * an access token, token type, expiry count, customer and user ids, scope, roles and a message.
 */
using System;

namespace Utility.Standard.Vo.MCE
{
    public class AuthAccessRequestVo
    {
        public string AuthorizationToken { get; set; }
    }

    public class AuthAccessResponseVo
    {
        public string Message { get; set; }
        public String AccessToken { get; set; }
        public String TokenType { get; set; }
        public int CustomerId { get; set; }
        public int Expires_In { get; set; }
        public String Scope { get; set; }
        public String UserId { get; set; }
        public String Roles { get; set; }
    }
}
