/*
 * Builds per-page help scripts from the help XML file and caches them, and looks up text in global
 * resources. For each page named in help.xml, the script declares helpDic and adds one entry for
 * each help item that lists that page. An English and a French version of each script are cached
 * under keys made from the page and the language, and both entries are tied to the file.
 */
using System.Linq;
using System.Text;
using System.Web;
using System.Web.Caching;
using System.Web.UI.WebControls;
using System.Xml.Linq;
using static GenUtil.Util.Constants;
using System;

namespace RoutingGenUtil.Util
{
    public class RoutingUtil
    {

        /// <summary>
        /// The enum member's name is used as the key in the global Text resource; the result is
        /// null when the key is missing or its value is not a string.
        /// </summary>
        public static string getResource(ResourceKeys resourceKey)
        {
            return HttpContext.GetGlobalResourceObject("Text", resourceKey.ToString()) as string;
        }

        public static void CreateOOHelpCatch()
        {
            string xmlHelp = string.Empty;
            string xmlHelpFR = string.Empty;
            // Element returns null for a missing element, so a help.xml without HELP, or an ITEM
            // without PAGELIST, CONTENT, CONTENT_FR or ID, ends in a NullReferenceException.
            XDocument doc = XDocument.Load(HttpContext.Current.Server.MapPath("~/XML/help.xml"));
            var helpPageList = from PAGE in doc.Element("HELP").Elements("ITEM").Elements("PAGELIST").Elements("PAGE")
                               select PAGE.Value;

            // Distinct makes each page run once: if two items both list ROUTING, there is one
            // cache entry pair, and its script holds both helpDic entries.
            foreach (var item in helpPageList.Distinct())
            {
                var contents = from h in doc.Element("HELP").Elements("ITEM")
                               where h.Element("PAGELIST").Elements("PAGE").Any(b => b.Value == item)
                               select h;
                StringBuilder xmlEN = new StringBuilder();
                xmlEN.Append("var helpDic = [];");
                StringBuilder xmlFR = new StringBuilder();
                xmlFR.Append("var helpDic = [];");
                // Every line break is removed so that each generated string literal stays on one
                // line, since a raw line break inside a JavaScript string literal is a syntax
                // error.
                System.Text.RegularExpressions.Regex reg = new System.Text.RegularExpressions.Regex(@"(\r\n|\r|\n)");
                foreach (XElement help in contents)
                {
                    string content = reg.Replace(help.Element("CONTENT").Value, "");
                    string contentFR = reg.Replace(help.Element("CONTENT_FR").Value, "");

                    // Backslashes and double quotes are escaped. For example, say "go" becomes say
                    // \"go\". The ID is put inside single quotes with backslashes and single quotes
                    // escaped.
                    xmlEN.Append("\r\nhelpDic['" + help.Element("ID").Value.Trim().Replace(@"\", @"\\").Replace("'", @"\'") + "'] = \"" + content.Trim().Replace(@"\", @"\\").Replace("\"", @"\"+ "\"") + "\";");
                    xmlFR.Append("\r\nhelpDic['" + help.Element("ID").Value.Trim().Replace(@"\", @"\\").Replace("'", @"\'") + "'] = \"" + contentFR.Trim().Replace(@"\", @"\\").Replace("\"", @"\" + "\"") + "\";");

                }
                // These are overwritten for each page; only the current page's text is cached
                // below.
                xmlHelp = xmlEN.ToString();
                xmlHelpFR = xmlFR.ToString();

                // The key is the page name, an underscore and the LanguagePreferences value, so
                // each page gets one English and one French entry.
                string enkey_cache = item + "_" + LanguagePreferences.ENGLISH;
                // Cache.Add does not overwrite an existing key, so an entry that already exists is
                // replaced through Cache.Insert instead, keeping the file dependency.
                if (HttpRuntime.Cache[enkey_cache] != null)
                {
                    // The dependency on help.xml removes the entry when the file changes.
                    HttpRuntime.Cache.Insert(enkey_cache, xmlHelp, new CacheDependency(HttpContext.Current.Server.MapPath("~/XML/help.xml")));
                }
                else
                {
                    // No expiration is set, so the entry stays until the file changes or the cache
                    // evicts it; the removal callback does nothing.
                    HttpRuntime.Cache.Add(enkey_cache, xmlHelp, new CacheDependency(HttpContext.Current.Server.MapPath("~/XML/help.xml")), System.Web.Caching.Cache.NoAbsoluteExpiration, System.Web.Caching.Cache.NoSlidingExpiration, System.Web.Caching.CacheItemPriority.Normal, delegate(string key, object value, System.Web.Caching.CacheItemRemovedReason reason) { });
                }

                string frkey_cache = item + "_" + LanguagePreferences.FRENCH;
                if (HttpRuntime.Cache[frkey_cache] != null)
                {
                    HttpRuntime.Cache.Insert(frkey_cache, xmlHelpFR, new CacheDependency(HttpContext.Current.Server.MapPath("~/XML/help.xml")));
                }
                else
                {
                    HttpRuntime.Cache.Add(frkey_cache, xmlHelpFR, new CacheDependency(HttpContext.Current.Server.MapPath("~/XML/help.xml")), System.Web.Caching.Cache.NoAbsoluteExpiration, System.Web.Caching.Cache.NoSlidingExpiration, System.Web.Caching.CacheItemPriority.Normal, delegate(string key, object value, System.Web.Caching.CacheItemRemovedReason reason) { });
                }
            }
        }

        /// <summary>
        /// Nested holder of page name strings; ROUTING is static but not readonly, so it can be
        /// reassigned.
        /// </summary>
        public class OOHelpPageName
        {
            public OOHelpPageName()
            { }
            public static String ROUTING = "ROUTING";
        }
    }
}
