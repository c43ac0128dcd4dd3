/*
 * Builds a RestManager whose headers start as Accept: application/json, with a new dictionary each
 * call.
 */
using System;
using System.Collections.Generic;

namespace GenUtil.Util.Invocation
{
    public class RestManagerFactory : IRestManagerFactory
    {
        public RestManager CreateRestManager()
        {
            return new RestManager(new Dictionary<String, String>() { { "Accept", "application/json" } });
        }
    }

}
