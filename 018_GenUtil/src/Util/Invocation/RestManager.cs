/// <summary>
/// This class is used to call web api as client able to utilize for GET, POST, PUT and DELETE
/// It has commonly used methods like prepare url and params.
/// </summary>
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using System.Web;


namespace GenUtil.Util.Invocation
{
    /// <summary>
    /// Parameters build up across calls, and each request method rebuilds the query string from
    /// them.
    /// </summary>
    public class RestManager
    {
        /// <summary>
        /// Base address set by setUrl; it starts empty, and getPreparedUrl appends the query string
        /// to it on each request.
        /// </summary>
        private String url;
        /// <summary>
        /// Holds the query string built by prepareParams, for example "?id=5&amp;name=a+b"; it is
        /// cleared and rebuilt on each call that runs prepareParams.
        /// </summary>
        private readonly StringBuilder parameterBuilder;
        /// <summary>
        /// Query parameters gathered by addParameter; nothing clears them, so every later request
        /// on the same instance sends them again.
        /// </summary>
        private readonly Dictionary<String, Object> parameters;

        /// <summary>
        /// Headers copied onto each new HttpClient before a request; the constructor keeps the
        /// caller's dictionary by reference, so addHeader also changes that dictionary.
        /// </summary>
        private readonly Dictionary<string, string> _MandatoryRequestHeaders;

        public RestManager(Dictionary<string, string> mandatoryHeaders)
        {
            url = "";
            parameterBuilder = new StringBuilder("");
            parameters = new Dictionary<String, Object>();
            _MandatoryRequestHeaders = mandatoryHeaders;
        }

        /// <summary>
        /// Method to SetUrl after preparation.
        /// </summary>
        /// <param name="url"></param>
        public void setUrl(String url)
        {
            this.url = url;
        }

        /// <summary>
        /// Method to add parameter.
        /// </summary>
        /// <param name="parameterKey"></param>
        /// <param name="paramValue"></param>
        public void addParameter(String parameterKey, Object paramValue)
        {
            // Dictionary.Add throws ArgumentException on a repeated key, so each parameter name
            // can be added only once per instance.
            parameters.Add(parameterKey, paramValue);
        }
        public void addHeader(String headerKey, String headerValue)
        {
            // A repeated header name throws the same way; an added header stays for every later
            // request, since all headers are copied on each call.
            _MandatoryRequestHeaders.Add(headerKey, headerValue);
        }

        /// <summary>
        /// This method is to get url with parameter.
        /// </summary>
        /// <returns></returns>
        private String getPreparedUrl()
        {
            // Returns url followed by whatever prepareParams last built, so prepareParams has to
            // run first; with no parameters the builder is empty and the bare url comes back.
            if (!StringUtil.isBlank(parameters.ToString()))
            {
                return url + parameterBuilder.ToString();
            }
            else
            {
                return url;
            }
        }

        /// <summary>
        /// This method is for parameter and url encoding if parameter exception.
        /// </summary>
        private void prepareParams()
        {
            // Clearing first keeps a second request on the same instance from appending the whole
            // query string twice.
            parameterBuilder.Clear();
            foreach (KeyValuePair<String, Object> entry in parameters)
            {
                // The first entry gets "?" and each later one "&"; for example {id:5, name:"a b"}
                // yields "?id=5&name=a+b", since UrlEncode turns a space into "+".
                parameterBuilder.Append(StringUtil.isNotBlank(parameterBuilder.ToString()) ? "&" : "?");
                // Keys are appended as given; only the values are URL-encoded.
                parameterBuilder.Append(entry.Key);
                parameterBuilder.Append("=");
                // A null parameter value throws NullReferenceException at ToString.
                parameterBuilder.Append(HttpUtility.UrlEncode(entry.Value.ToString()));
            }
        }

        /// <summary>
        /// This method is to get the object from the web api after call web api using client.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        public T getForObject<T>()
        {
            prepareParams();
            // Each call makes its own HttpClient and disposes it at the end of the using block.
            using (HttpClient client = new HttpClient())
            {
                String preparedUrl="";

                try
                {
                    _MandatoryRequestHeaders.ToList().ForEach(item => client.DefaultRequestHeaders.Add(item.Key, item.Value));
                    preparedUrl = getPreparedUrl();
                    Task<HttpResponseMessage> task = client.GetAsync(preparedUrl);
                    // Reading task.Result blocks until the response arrives; a transport failure
                    // surfaces as an AggregateException, which the catch below rewraps.
                    if (task.Result.IsSuccessStatusCode)
                    {
                        var resultString = task.Result.Content.ReadAsStringAsync().GetAwaiter().GetResult();
                        return JsonConvert.DeserializeObject<T>(resultString);
                    }
                    else
                    {
                        // This exception is also caught below and rewrapped, so the caller sees
                        // the URL followed by this text.
                        throw new Exception("Exception From API - Result: " + task.Result.ReasonPhrase);
                    }
                }
                catch (Exception ex)
                {
                    // Every failure in the try, including the non-success status above, becomes a
                    // plain Exception with the URL and message, and the original is not kept as
                    // the inner exception; preparedUrl is still empty if adding headers failed.
                    throw new Exception("Exception From API - URL: " + preparedUrl + ", Exception: " + ex.Message);
                }
            }
        }

        /// <summary>
        /// Reads a plain-text reply with one "name:value" per line into a dictionary, converting
        /// both halves to T.
        /// </summary>
        public Dictionary<T, T> getForObjectProperties<T>()
        {
            prepareParams();
            var dictionaryData = new Dictionary<T, T>();
            using (HttpClient client = new HttpClient())
            {
                _MandatoryRequestHeaders.ToList().ForEach(item => client.DefaultRequestHeaders.Add(item.Key, item.Value));
                String preparedUrl = getPreparedUrl();

                Task<HttpResponseMessage> task = client.GetAsync(preparedUrl);
                if (task.Result.IsSuccessStatusCode)
                {
                    var resultString = task.Result.Content.ReadAsStringAsync().GetAwaiter().GetResult();
                    // Splitting on '\n' leaves a trailing '\r' on CRLF lines; the Trim calls below
                    // remove it.
                    string[] nameValuePairsList = resultString.Split('\n');
                    foreach (string nameValuePair in nameValuePairsList)
                    {
                        int index = nameValuePair.IndexOf(':');
                        if (index < 0)
                        {
                            continue;
                        }
                        string nameKey = nameValuePair.Substring(0, index).Trim();
                        string nameValue = nameValuePair.Substring(index + 1).Trim();
                        // Convert.ChangeType throws when a half can't become T, and Add throws on
                        // a name seen twice.
                        dictionaryData.Add((T)Convert.ChangeType(nameKey, typeof(T)), (T)Convert.ChangeType(nameValue, typeof(T)));
                    }

                    return dictionaryData;
                }
                else
                {
                    // Unlike the generic getForObject, a non-success status throws here directly,
                    // with no wrapping.
                    throw new Exception("Exception From API - URL: " + preparedUrl + ", Result: " + task.Result.ReasonPhrase);
                }
            }
        }


        /// <summary>
        /// Returns the raw reply body without deserializing it.
        /// </summary>
        public String getForObject()
        {
            prepareParams();
            using (HttpClient client = new HttpClient())
            {
                _MandatoryRequestHeaders.ToList().ForEach(item => client.DefaultRequestHeaders.Add(item.Key, item.Value));
                Task<HttpResponseMessage> task = client.GetAsync(getPreparedUrl());

                if (task.Result.IsSuccessStatusCode)
                {
                    var resultString = task.Result.Content.ReadAsStringAsync().GetAwaiter().GetResult();
                    return resultString;
                }
                else
                {
                    throw new Exception("Exception From API" + task.Result.ReasonPhrase);
                }
            }
        }

        /// <summary>
        /// This method is used for post implementation to call web api and also add mandatory header and return
        /// generic object.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="t"></param>
        /// <returns></returns>
        public T postForObject<T>(object t)
        {
            prepareParams();
            using (HttpClient client = new HttpClient())
            {
                // The body is t serialized by JsonSerializer below, so dates go out as ISO text,
                // sent as UTF-8 JSON.
                StringContent content = new StringContent(JsonSerializer(t), Encoding.UTF8, "application/json");
                _MandatoryRequestHeaders.ToList().ForEach(item => client.DefaultRequestHeaders.Add(item.Key, item.Value));
                String requestUrl = getPreparedUrl();
                // A non-success reply throws; otherwise the reply is read and deserialized.
                HttpResponseMessage response = client.PostAsync(requestUrl, content).Result;
                if (!response.IsSuccessStatusCode)
                {
                    throw new Exception("Exception From API - URL: " + requestUrl + ", Result: " + response.ReasonPhrase);
                }
                String responseData = response.Content.ReadAsStringAsync().GetAwaiter().GetResult();
                T deserializedResponse;

                try
                {
                    deserializedResponse = JsonConvert.DeserializeObject<T>(responseData);
                }
                catch (Exception ex)
                {
                    // A deserialization failure keeps the original as inner exception, and the
                    // message includes the raw response body.
                    throw new Exception("Exception in RestManager.postForObject() [requestUrl:" + requestUrl + ", responseData:" + responseData + "]:" + ex.Message, ex);
                }

                return deserializedResponse;
            }
        }
        /// <summary>
        /// This method is used for post implementation to call web api and also add mandatory header and not 
        /// return any object.
        /// </summary>
        /// <param name="t"></param>
        public void postForObject(object t)
        {
            using (HttpClient client = new HttpClient())
            {
                StringContent content = new StringContent(JsonSerializer(t), Encoding.UTF8, "application/json");
                _MandatoryRequestHeaders.ToList().ForEach(item => client.DefaultRequestHeaders.Add(item.Key, item.Value));
                // EnsureSuccessStatusCode throws HttpRequestException on a non-success status; the
                // body is read and then discarded.
                String responseContentString = client.PostAsync(getPreparedUrl(), content).Result.EnsureSuccessStatusCode().Content.ReadAsStringAsync().GetAwaiter().GetResult();
            }
        }
        /// <summary>
        /// This method is used for delete for object.
        /// </summary>
        public void deleteForObject()
        {
            prepareParams();
            using (HttpClient client = new HttpClient())
            {
                _MandatoryRequestHeaders.ToList().ForEach(item => client.DefaultRequestHeaders.Add(item.Key, item.Value));
                HttpResponseMessage response = client.DeleteAsync(getPreparedUrl()).Result;
                // A non-success status throws with only the reason phrase, without the URL.
                if (!response.IsSuccessStatusCode)
                {
                    throw new Exception("Exception From API - Result: " + response.ReasonPhrase);
                }
                // The body is read and discarded.
                response.Content.ReadAsStringAsync().GetAwaiter().GetResult();
            }
        }

        public String JsonSerializer<T>(T t)
        {
            var jsonSerializerSettings = new Newtonsoft.Json.JsonSerializerSettings();
            // Dates are written as ISO 8601 strings.
            jsonSerializerSettings.DateFormatHandling = Newtonsoft.Json.DateFormatHandling.IsoDateFormat;
            return JsonConvert.SerializeObject(t, jsonSerializerSettings);

        }

        public String ExtractHeder(String key)
        {
            String myHeaderAsString = String.Empty;
            // The key comparison uses string ==, so it is case-sensitive; null comes back when no
            // header has that key, and the factory's "Accept" header can be read here.
            return _MandatoryRequestHeaders.ToList().Where(l => l.Key == (key)).Select(l => l.Value).FirstOrDefault();
        }


    }
}
