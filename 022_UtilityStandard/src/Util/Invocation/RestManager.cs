/*
 * Builds and sends HTTP GET, POST and DELETE requests and turns the replies into text,
 * JSON-deserialized objects or key/value dictionaries. Callers set a URL, add query parameters and
 * headers, then call a request method. Most request methods first rebuild the query string from
 * the parameter dictionary in prepareParams, then join it to the URL in getPreparedUrl. The
 * parameters, query string and header dictionary are instance state shared by all calls, so one
 * instance carries them from request to request. Each request uses a fresh HttpClient and blocks
 * on the task result.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Web;

namespace Utility.Standard.Util.Invocation
{
    public class RestManager
    {
        private string url = null;
        /// <summary>
        /// Holds the query string built by prepareParams and read by getPreparedUrl; it stays empty
        /// until prepareParams runs.
        /// </summary>
        private StringBuilder parameterBuilder = null;
        private Dictionary<string, object> parameters = null;
        /// <summary>
        /// This is the constructor's dictionary itself, not a copy, so headers added here also
        /// appear in the caller's dictionary and in every later request of this instance.
        /// </summary>
        private Dictionary<string, string> _MandatoryRequestHeaders = null;

        public RestManager(Dictionary<string,string> mandatoryHeaders)
        {
            url = "";
            parameterBuilder = new StringBuilder("");
            parameters = new Dictionary<string, object>();
            _MandatoryRequestHeaders = mandatoryHeaders;
        }

        public void setUrl(string url)
        {
            this.url = url;
        }
        public void addParameter(string parameterKey, object paramValue)
        {
            // Dictionary.Add throws ArgumentException for a key already added; values are turned
            // into text only when the query string is built.
            parameters.Add(parameterKey, paramValue);
        }
        public void addHeader(string headerKey, string headerValue)
        {
            // The same duplicate-key rule holds here; the header goes into the shared dictionary
            // and is sent on every later request.
            _MandatoryRequestHeaders.Add(headerKey, headerValue);
        }
        private string getPreparedUrl()
        {
            // With no parameters the builder is empty, so the URL comes back unchanged; otherwise
            // the query string, which starts with '?', is appended.
            return (StringUtil.isBlank(parameters.ToString()) ? url : url + parameterBuilder.ToString());
        }
        private void prepareParams()
        {
            // Clearing first lets repeated calls rebuild the query from scratch instead of
            // appending to the previous one.
            parameterBuilder.Clear();
            foreach (KeyValuePair<string, object> entry in parameters)
            {
                // The first pair gets '?' and later ones '&', so parameters {a: "x y", b: 2} give
                // "?a=x+y&b=2". Keys are appended unencoded, and a null value throws at ToString.
                parameterBuilder.Append(StringUtil.isNotBlank(parameterBuilder.ToString()) ? "&" : "?");
                parameterBuilder.Append(entry.Key);
                parameterBuilder.Append("=");
                parameterBuilder.Append(HttpUtility.UrlEncode(entry.Value.ToString()));
            }
        }
        /// <summary>
        /// Parses the JSON body of a GET into T. A TimeoutInMinutes that is not blank is read with
        /// the invariant culture, so "1.5" gives a 90-second timeout.
        /// </summary>
        public T getForObject<T>(String TimeoutInMinutes="")
        {
            prepareParams();
            T myDeserializedObjList;
            string finalString = "";
            using (var client = new HttpClient())
            {
                try
                {
                    _MandatoryRequestHeaders.ToList().ForEach(item => { client.DefaultRequestHeaders.Add(item.Key, item.Value); });
                    finalString = getPreparedUrl();
                    if (StringUtil.isNotBlank(TimeoutInMinutes))
                    {
                        client.Timeout = TimeSpan.FromMinutes(Convert.ToDouble(TimeoutInMinutes, System.Globalization.CultureInfo.InvariantCulture));
                    }
                    var responseTask = client.GetAsync(finalString);
                    if (responseTask.Result.IsSuccessStatusCode)
                    {
                        string data = responseTask.Result.Content.ReadAsStringAsync().GetAwaiter().GetResult();
                        myDeserializedObjList = Newtonsoft.Json.JsonConvert.DeserializeObject<T>(data);
                        return myDeserializedObjList;
                    }
                    else
                    {
                        // This exception is caught just below and wrapped again, so callers see
                        // the URL together with this reason phrase.
                        throw new Exception("Exception From API - Result: " + responseTask.Result.ReasonPhrase);
                    }
                }
                catch (Exception e)
                {
                    // Every failure ends here, including network errors, bad timeout text and JSON
                    // errors; only the message text is kept, not the inner exception.
                    throw new Exception("Exception From API - URL: " + finalString + ", Exception: " + e.Message);
                }
            }
        }
        /// <summary>
        /// Reads a plain-text body of "key: value" lines into a dictionary, converting both sides
        /// to T with Convert.ChangeType.
        /// </summary>
        public Dictionary<T, T> getForObjectProperties<T>()
        {
            prepareParams();
            Dictionary<T, T> myDeserializedObjList = new Dictionary<T, T>();
            string finalString = getPreparedUrl();
            using (var client = new HttpClient())
            {
                _MandatoryRequestHeaders.ToList().ForEach(item => { client.DefaultRequestHeaders.Add(item.Key, item.Value); });
                var responseTask = client.GetAsync(finalString);
                if (responseTask.Result.IsSuccessStatusCode)
                {
                    string data = responseTask.Result.Content.ReadAsStringAsync().GetAwaiter().GetResult();
                    String[] result = data.Split('\n');
                    foreach (string property in result)
                    {
                        int index = property.IndexOf(':');
                        if (index < 0)
                        {
                            continue;
                        }
                        String key = property.Substring(0, index).Trim();
                        String value = property.Substring(index + 1).Trim();
                        // A key repeated in the body makes Add throw ArgumentException.
                        myDeserializedObjList.Add((T)Convert.ChangeType(key, typeof(T)), (T)Convert.ChangeType(value, typeof(T)));
                    }
                    return myDeserializedObjList;
                }
                else
                {
                    throw new Exception("Exception From API - URL: " + finalString + ", Result: " + responseTask.Result.ReasonPhrase);
                }
            }
        }
        /// <summary>
        /// Returns the GET body unchanged as text.
        /// </summary>
        public String getForObject()
        {
            prepareParams();
            using (var client = new HttpClient())
            {
                _MandatoryRequestHeaders.ToList().ForEach(item => { client.DefaultRequestHeaders.Add(item.Key, item.Value); });
                var responseTask = client.GetAsync(getPreparedUrl());
                if (responseTask.Result.IsSuccessStatusCode)
                {
                    string data = responseTask.Result.Content.ReadAsStringAsync().GetAwaiter().GetResult();
                    String result = data;
                    return result;
                }
                else
                {
                    throw new Exception("Exception From API" + responseTask.Result.ReasonPhrase);
                }
            }
        }
        public T postForObject<T>(Object t)
        {
            prepareParams();
            using (var client = new HttpClient())
            {
                string objInString = JsonSerializer(t);
                var uploadContent = new StringContent(objInString, Encoding.UTF8, "application/json");
                _MandatoryRequestHeaders.ToList().ForEach(item => { client.DefaultRequestHeaders.Add(item.Key, item.Value); });
                // The timeout in minutes comes from a shared setting instead of a parameter.
                client.Timeout = TimeSpan.FromMinutes(Convert.ToDouble(Constants.UtilSettings.TimeOutForGenerateReport));
                string preparedUrl = getPreparedUrl();
                var responseTask = client.PostAsync(preparedUrl, uploadContent);
                // A non-success reply throws; otherwise the reply is read and deserialized.
                if (!responseTask.Result.IsSuccessStatusCode)
                {
                    throw new Exception("Exception From API - URL: " + preparedUrl + ", Result: " + responseTask.Result.ReasonPhrase);
                }
                string data = responseTask.Result.Content.ReadAsStringAsync().GetAwaiter().GetResult();
                T myDeserializedObjList;
                try
                {
                    myDeserializedObjList = Newtonsoft.Json.JsonConvert.DeserializeObject<T>(data);
                }
                catch(Exception ex)
                {
                    // Unlike the GET path, this keeps the inner exception and includes the raw
                    // reply text, which shows what failed to parse.
                    throw new Exception("Exception in RestManager.postForObject() [requestUrl:" + preparedUrl + ", responseData:" + data + "]:" + ex.Message, ex);
                }
                return myDeserializedObjList;
            }
        }
        /// <summary>
        /// Sends the body as JSON and reads the reply without checking its status or returning it.
        /// </summary>
        public void postForObject( Object t)
        {
            using (var client = new HttpClient())
            {
                string objInString = JsonSerializer(t);
                var uploadContent = new StringContent(objInString, Encoding.UTF8, "application/json");
                _MandatoryRequestHeaders.ToList().ForEach(item => { client.DefaultRequestHeaders.Add(item.Key, item.Value); });
                var responseTask = client.PostAsync(getPreparedUrl(),uploadContent);
                string data = responseTask.Result.Content.ReadAsStringAsync().GetAwaiter().GetResult();
            }
        }
        /// <summary>
        /// Sends a DELETE to the prepared URL; the reply body is read but not returned.
        /// </summary>
        public void deleteForObject()
        {
            prepareParams();
            using (var client = new HttpClient())
            {
                _MandatoryRequestHeaders.ToList().ForEach(item => { client.DefaultRequestHeaders.Add(item.Key, item.Value); });
                // A non-success reply status throws.
                var responseTask = client.DeleteAsync(getPreparedUrl());
                if (!responseTask.Result.IsSuccessStatusCode)
                {
                    throw new Exception("Exception From API - Result: " + responseTask.Result.ReasonPhrase);
                }
                string data = responseTask.Result.Content.ReadAsStringAsync().GetAwaiter().GetResult();
            }
        }
        /// <summary>
        /// Serializes with Newtonsoft.Json and writes DateTime values as ISO 8601 text; every POST
        /// body passes through here.
        /// </summary>
        public String JsonSerializer<T>(T t)
        {
            var settings = new JsonSerializerSettings
            {
                DateFormatHandling = DateFormatHandling.IsoDateFormat
            };
            string output = JsonConvert.SerializeObject(t, settings);
            return output;
        }
        public String ExtractHeder(String key)
        {
            String result = string.Empty;
            // The key match is exact and case-sensitive, and a missing key yields null.
            result = _MandatoryRequestHeaders.ToList().Where(l => l.Key == key == true).Select(l => l.Value).FirstOrDefault();
            return result;
         }
    }
}
