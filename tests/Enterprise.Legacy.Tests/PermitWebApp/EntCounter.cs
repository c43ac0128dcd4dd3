/*
 * Acts as a signed-in browser for the EntCounter tests: a shared cookie container, the last page's
 * HTML and address, and the Referer a click would send. The constructor loads "/" and presses
 * Login, so the sign-in form is read from that first page. Every Get, Post and Json call goes
 * through Send, which follows redirects by hand and leaves Page and Address on the final answer.
 * Press, Form, Field and Messages all read Page, so they apply to whatever was loaded last.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using Xunit;

namespace Enterprise.Legacy.Tests.PermitWebApp
{
    /// <summary>
    /// A user of 004 (the site PermitSite starts) at the counter, as a browser: signed in, the menu, the page's form posted
    /// as its button posts it (as the net10 tests' cashier does), redirects followed with the Referer a click sends.
    /// </summary>
    public sealed class EntCounter
    {
        readonly string baseUrl;
        readonly CookieContainer cookies = new CookieContainer();
        /// <summary>
        /// The last URL requested, including each redirect hop; it is sent as the Referer of the
        /// next request.
        /// </summary>
        string referrer;
        public string Page { get; private set; } = "";
        public string Address { get; private set; } = "";

        public EntCounter(string baseUrl, string user, string password)
        {
            this.baseUrl = baseUrl;
            // Loads the start page first, because Press reads the login form from Page.
            Get("/");
            Press("Login", ("UserName", user), ("Password", password));
        }

        public CookieContainer Cookies { get { return cookies; } }

        /// <summary>
        /// A path beginning with http is used as it is; anything else is appended to baseUrl.
        /// </summary>
        public string Url(string path) { return path.StartsWith("http") ? path : baseUrl + path; }

        public string Get(string path) { return Send(Url(path), null, null); }

        public string Post(string path, params (string, string)[] fields)
        {
            // Names and values are percent-escaped; a null value is posted as an empty string.
            return Send(Url(path), string.Join("&", fields.Select(f => Uri.EscapeDataString(f.Item1) + "=" + Uri.EscapeDataString(f.Item2 ?? ""))), "application/x-www-form-urlencoded");
        }

        public string Json(string path, string body) { return Send(Url(path), body, "application/json"); }

        /// <summary>A file the page opens (its pop-up's address), as the browser receives it.</summary>
        public byte[] Download(string url)
        {
            // Unlike Send, this leaves Page, Address and referrer unchanged and returns raw bytes;
            // HttpWebRequest follows redirects by itself here.
            var request = (HttpWebRequest)WebRequest.Create(url);
            request.CookieContainer = cookies;
            request.Referer = referrer;
            // 300000 ms is five minutes, the same as in Send.
            request.Timeout = 300000;
            using (var response = (HttpWebResponse)request.GetResponse())
            using (var body = new MemoryStream())
            {
                response.GetResponseStream().CopyTo(body);
                return body.ToArray();
            }
        }

        public string Menu(string item) { return Get("/PVMenu/ProcessRequest/PROCESS_REQUEST?item=" + Uri.EscapeDataString(item) + "&tabId=11"); }

        /// <summary>The page's form posted as its button would post it: its fields, these changed, and the button's name.</summary>
        public string Press(string button, params (string, string)[] changed)
        {
            var form = Form();
            var fields = form.Item2;
            // Every field of the same name is removed before the new value is added, so a changed
            // field is sent once; a name the form lacks is simply added.
            foreach (var c in changed) { fields.RemoveAll(f => f.Item1 == c.Item1); fields.Add(c); }
            // Any existing form_button_Name is dropped, so exactly one button name is posted.
            fields.RemoveAll(f => f.Item1 == "form_button_Name");
            fields.Add(("form_button_Name", button));
            // The action is resolved against the current address: action Save on /A/B.aspx posts
            // to /A/Save.
            return Post(new Uri(new Uri(Address), form.Item1).ToString(), fields.ToArray());
        }

        public Tuple<string, List<(string, string)>> Form()
        {
            // Only the first form is read, up to its first closing tag; without a form the action
            // is empty and Press posts to the current address with no page fields.
            Match form = Regex.Match(Page, "<form[^>]*action=\"([^\"]*)\"[^>]*>(.*?)</form>", RegexOptions.Singleline);
            var fields = new List<(string, string)>();
            // Group 1 holds an input's attributes, groups 2 and 3 a select's attributes and
            // options, groups 4 and 5 a textarea's attributes and text.
            foreach (Match m in Regex.Matches(form.Groups[2].Value, "<input\\b([^>]*)>|<select\\b([^>]*)>(.*?)</select>|<textarea\\b([^>]*)>(.*?)</textarea>", RegexOptions.Singleline))
            {
                string attributes = m.Groups[1].Success ? m.Groups[1].Value : m.Groups[2].Success ? m.Groups[2].Value : m.Groups[4].Value;
                Match name = Regex.Match(attributes, "\\bname=\"([^\"]*)\"");
                if (!name.Success) continue;
                string value;
                if (m.Groups[1].Success)
                {
                    string type = Regex.Match(attributes, "\\btype=\"([^\"]*)\"").Groups[1].Value;
                    // Buttons are left out, so the only button posted is the one Press names.
                    if (type is "submit" or "button" or "image" or "reset") continue;
                    // An unchecked box or radio is not posted; the check only looks for the text
                    // checked anywhere in the attributes.
                    if ((type is "checkbox" or "radio") && !attributes.Contains("checked")) continue;
                    value = Regex.Match(attributes, "\\bvalue=\"([^\"]*)\"").Groups[1].Value;
                }
                else if (m.Groups[2].Success)
                {
                    var options = Regex.Matches(m.Groups[3].Value, "<option([^>]*)>").Cast<Match>().ToList();
                    // The selected option wins, else the first; a select with no options posts an
                    // empty string.
                    Match option = options.FirstOrDefault(o => o.Groups[1].Value.Contains("selected")) ?? options.FirstOrDefault();
                    value = option == null ? "" : Regex.Match(option.Groups[1].Value, "value=\"([^\"]*)\"").Groups[1].Value;
                }
                else value = m.Groups[5].Value;
                fields.Add((WebUtility.HtmlDecode(name.Groups[1].Value), WebUtility.HtmlDecode(value)));
            }
            return Tuple.Create(WebUtility.HtmlDecode(form.Groups[1].Value), fields);
        }

        /// <summary>
        /// Returns null when the form has no field of that name.
        /// </summary>
        public string Field(string name) { return Form().Item2.FirstOrDefault(f => f.Item1 == name).Item2; }

        /// <summary>The messages the page lists (validation summary).</summary>
        public List<string> Messages()
        {
            // Reads only the first errorMessage list; inner tags are stripped and entities
            // decoded, and a page without the list gives an empty list.
            Match list = Regex.Match(Page, "<ul class=\"errorMessage\">(.*?)</ul>", RegexOptions.Singleline);
            return list.Success ? Regex.Matches(list.Groups[1].Value, "<li[^>]*>(.*?)</li>", RegexOptions.Singleline).Cast<Match>()
                .Select(m => WebUtility.HtmlDecode(Regex.Replace(m.Groups[1].Value, "<[^>]+>", "")).Trim()).ToList() : new List<string>();
        }

        string Send(string url, string body, string contentType)
        {
            // hop counts the responses; a redirect received after the eleventh is read as the page
            // instead of being followed.
            for (int hop = 0; ; hop++)
            {
                var request = (HttpWebRequest)WebRequest.Create(url);
                // Redirects are followed in the loop, so the Referer and Address are updated on
                // every hop.
                request.AllowAutoRedirect = false;
                request.Timeout = 300000;
                request.CookieContainer = cookies;
                if (referrer != null) request.Referer = referrer;
                if (body != null)
                {
                    request.Method = "POST";
                    request.ContentType = contentType;
                    byte[] bytes = Encoding.UTF8.GetBytes(body);
                    // The body is written only on the first hop, because a followed redirect sets
                    // it to null and becomes a GET.
                    using (var s = request.GetRequestStream()) s.Write(bytes, 0, bytes.Length);
                }
                HttpWebResponse response;
                try { response = (HttpWebResponse)request.GetResponse(); }
                catch (WebException e) when (e.Response != null) { response = (HttpWebResponse)e.Response; }
                referrer = url;
                Address = url;
                using (response)
                {
                    // Any status other than 3xx, or a redirect past the hop limit, ends the loop.
                    if ((int)response.StatusCode / 100 != 3 || hop > 10)
                    {
                        using (var r = new StreamReader(response.GetResponseStream())) Page = r.ReadToEnd();
                        // Codes below 500 pass, so a 404 page is returned as Page; a 5xx fails the
                        // test, showing the URL and its code.
                        Assert.True((int)response.StatusCode < 500, url + " answered " + (int)response.StatusCode);
                        return Page;
                    }
                    // The Location header is resolved against the current URL, so a relative
                    // redirect works.
                    url = new Uri(new Uri(url), response.Headers["Location"]).ToString();
                    body = null;
                }
            }
        }
    }
}
