/*
 * Sends a GET request to a configured URL and reports Status 0 only for an HTTP 200 response, and
 * -1 otherwise.
 */
using System;
using System.Net;
using Utility.Standard.HealthInfo.vo;


namespace Utility.Standard.HealthInfo.util.impl
{
    public class UrlHealthChecker : IHealthCheckerDefinition
    {
        private readonly string _name = null;
        private readonly string _pingUrl = null;

        public UrlHealthChecker(string name, string pingUrl)
        {
            _name = name;
            _pingUrl = pingUrl;
        }

        public HealthCheckerOutputVO check()
        {
            HealthCheckerOutputVO vo = new HealthCheckerOutputVO();

            vo.Name = _name;
            // The request is created outside the try, so a null or malformed URL throws from
            // check() itself; HealthCheckerManager then records its placeholder.
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(_pingUrl);
            request.Method = "GET";
            // 10000 ms, so a slow endpoint fails after 10 seconds.
            request.Timeout = 10000;
            request.KeepAlive = true;
            request.ContentType = "appication/json";

            try
            {
                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                {
                    // GetResponse throws for 4xx and 5xx codes, so the else branch only sees other
                    // non-200 statuses, and in that branch Label is never set.
                    if (response.StatusCode == HttpStatusCode.OK)
                    {
                        vo.Label = "URL:" + _pingUrl + ": Status Code:" + response.StatusCode.ToString();
                        vo.Status = 0;
                    }
                    else
                        vo.Status = -1;
                }
            }
            catch (Exception ex)
            {
                vo.Status = -1;
                vo.Label = "URL:" + _pingUrl + ": Status Code:" + ex.Message;
            }


            return vo;
        }
    }
}
