/*
 * Reads scoped key/value settings from XML files whose root element holds one child element per
 * scope, each with add elements carrying a key in the first attribute and a value in the second.
 * getProperty serves the ODOW file through CacheConfigMessage, which parses the whole file into
 * scope-to-key dictionaries and keeps them in the ASP.NET cache until the file changes.
 * getODOWProperty reads the file named by UtilSettings.ConfigFile again on each call, and
 * setDictionary copies values from the file named through the one-argument constructor into a
 * caller's dictionary. The constructor used decides which file name is set.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;

namespace RoutingGenUtil
{
    public class RoutingConfigManager
    {
        private string CONFIG_IRP_FILE_NAME = "";
        private string CONFIG_ODOW_FILE_NAME = "~/XML/ODOWConfig.xml";
        private string CONFIG_ODOW_FILE_PATH = "~/XML/";

        /// <summary>
        /// Returns the folder ~/XML/, not a file name.
        /// </summary>
        public string CONFIG_FULLODOW_FILE_PATH
        {
            get { return CONFIG_ODOW_FILE_PATH; }
        }

        public Hashtable configs = new Hashtable();
        public Dictionary<string, string> configFilePaths = new Dictionary<string, string>();

        public RoutingConfigManager(string configFileName)
        {
            // Sets only the file read by setDictionary, under the ~/XML/ folder; getProperty keeps
            // the default ODOW file.
            CONFIG_IRP_FILE_NAME = CONFIG_ODOW_FILE_PATH + configFileName;
        }
        public RoutingConfigManager(string configFilePath, string configFileName)
        {
            // Replaces the ODOW file read by getProperty with path and name joined as given, so
            // configFilePath must carry its own trailing separator.
            CONFIG_ODOW_FILE_NAME = configFilePath + configFileName;
        }

        public RoutingConfigManager()
        {
        }

        public string CONFIG_FULLIRP_FILE_PATH
        {
            get { return CONFIG_IRP_FILE_NAME; }
        }

        /// <summary>
        /// An unknown scope makes the indexer throw KeyNotFoundException, while an unknown property
        /// in a known scope returns a single space, not an empty string.
        /// </summary>
        public string getProperty(string scope, string propertyName)
        {
            Dictionary<string, Dictionary<string, string>> props = this.CacheConfigMessage(CONFIG_ODOW_FILE_NAME);
            Dictionary<string, string> propDictionary = props[scope];
            string propValue = " ";

            if (propDictionary.ContainsKey(propertyName))
            {
                propValue = propDictionary[propertyName];

            }
            return propValue;
        }


        public string getODOWProperty(string scope, string propertyName)
        {

            return getPropertyImpl(scope, propertyName);
        }

        public string getPropertyImpl(string scope, string propertyName)
        {
            string ret = "";

            XmlDocument domCust = new XmlDocument();
            string filename = GenUtil.Util.UtilSettings.ConfigFile;
            domCust.Load(System.Web.HttpContext.Current.Server.MapPath(filename));
            string key = propertyName;

            XmlNodeList nodes;

            // Takes the second top-level node as the root, which holds when the file starts with a
            // declaration followed directly by the root element; only the first element matching
            // scope is read.
            nodes = domCust.FirstChild.NextSibling.SelectNodes(scope);
            Dictionary<string, string> dictionary = new Dictionary<string, string>();
            if (nodes.Count > 0)
            {
                XmlNodeList nodesCustList;
                nodesCustList = nodes[0].SelectNodes("add");

                for (int j = 0; j < nodesCustList.Count; j++)
                {
                    // Keys and values come from attribute position, not name, and a repeated key
                    // makes Dictionary.Add throw.
                    dictionary.Add(nodesCustList[j].Attributes[0].InnerText, nodesCustList[j].Attributes[1].InnerText);
                }
                string ConfigurationValue;

                if (dictionary.TryGetValue(key, out ConfigurationValue))
                {
                    ret = ConfigurationValue;
                }

            }
            else
            {
                // A missing scope, or a missing key inside it, gives an empty string here, unlike
                // the single space from getProperty.
                ret = "";
            }
            return ret;

        }
        public Dictionary<string, Dictionary<string, string>> getdictionaryforConfigFileCache(String filename)
        {

            Dictionary<string, Dictionary<string, string>> targetDictionary = null;
            Dictionary<string, string> setTagetDictionary = null;
            XmlDocument domCust = new XmlDocument();

            domCust.Load(System.Web.HttpContext.Current.Server.MapPath(filename));

            XmlNodeList nodes;

            nodes = domCust.FirstChild.NextSibling.ChildNodes;
            if (nodes.Count > 0)
            {
                // A root with no child nodes leaves the result null.
                targetDictionary = new Dictionary<string, Dictionary<string, string>>();
            }
            for (int i = 0; i < nodes.Count; i++)
            {
                // Comments and whitespace between scopes are skipped, so only elements become
                // scopes, keyed by element name; a repeated scope name makes Add throw.
                if (nodes[i].NodeType != XmlNodeType.Element)
                    continue;
                XmlNodeList nodesCustList;
                nodesCustList = nodes[i].SelectNodes("add");
                setTagetDictionary = new Dictionary<string, string>();

                for (int j = 0; j < nodesCustList.Count; j++)
                {
                    setTagetDictionary.Add(nodesCustList[j].Attributes[0].InnerText, nodesCustList[j].Attributes[1].InnerText);
                }

                targetDictionary.Add(nodes[i].Name, setTagetDictionary);
            }

            return targetDictionary;
        }


        public Dictionary<string, Dictionary<string, string>> CacheConfigMessage(string filename)
        {

            object cached = System.Web.HttpContext.Current.Cache[filename];
            if (cached != null)
            {
                return (Dictionary<string, Dictionary<string, string>>)cached;
            }
            else
            {

                // The CacheDependency on the physical file drops the entry when the file changes,
                // so the next call parses it again; there is no time-based expiry.
                System.Web.HttpContext.Current.Cache.Add(
                   filename, this.getdictionaryforConfigFileCache(filename),
                   new System.Web.Caching.CacheDependency(System.Web.HttpContext.Current.Server.MapPath(filename)),
                   System.Web.Caching.Cache.NoAbsoluteExpiration,
                   System.Web.Caching.Cache.NoSlidingExpiration,
                   System.Web.Caching.CacheItemPriority.Normal,
                   new System.Web.Caching.CacheItemRemovedCallback(delegate (String key, Object item, System.Web.Caching.CacheItemRemovedReason reason) { return; })
                   );
            }

            return (Dictionary<string, Dictionary<string, string>>)System.Web.HttpContext.Current.Cache[filename];
        }

        /// <summary>
        /// Overwrites in place the value of each key already in dictionary with the value the
        /// file's first scope element gives it; keys missing from dictionary are ignored and the
        /// file is not changed. Example: {A:"1"} with file entries A=2 and B=3 becomes {A:"2"}.
        /// Only the one-argument constructor sets this file name.
        /// </summary>
        public void setDictionary(Dictionary<string, string> dictionary, string scope)
        {
            XmlDocument dom = new XmlDocument();
            dom.Load(System.Web.HttpContext.Current.Server.MapPath(CONFIG_IRP_FILE_NAME));

            XmlNodeList nodes;
            nodes = dom.FirstChild.NextSibling.SelectNodes(scope);
            if (nodes.Count > 0)
            {
                for (int j = 0; j < nodes[0].SelectNodes("add").Count; j++)
                {
                    string key = nodes[0].SelectNodes("add")[j].Attributes[0].InnerText;
                    if (dictionary.ContainsKey(key))
                        dictionary[key] = nodes[0].SelectNodes("add")[j].Attributes[1].InnerText;

                }
            }
        }
    }
}
