/// <summary>
/// This is the Configuration Manager which is used to set and retrieve values from Config.xml
///</summary>
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using System.Web;
using System.Web.Caching;
namespace GenUtil.Util.OO
{
    public class PermitConfigManager
    {

        #region Variables
        /// <summary>
        /// File read by setDictionary; only the one-argument constructor sets it, to "~/XML/" plus
        /// the given name, and otherwise it stays empty.
        /// </summary>
        private string CONFIG_IRP_FILE_NAME = "";
        /// <summary>
        /// File whose cached scopes getProperty reads; it defaults to "~/XML/Config.xml", and the
        /// two-argument constructor replaces it.
        /// </summary>
        private string CONFIG_ODOW_FILE_NAME = "~/XML/Config.xml";
        private string CONFIG_ODOW_FILE_PATH = "~/XML/";
        public Hashtable configs = new Hashtable();

        public Dictionary<string, string> configFilePaths = new Dictionary<string, string>();

        #endregion

        #region Constructors
        public PermitConfigManager(String configFileName)
        {
            // A name such as "Irp.xml" becomes "~/XML/Irp.xml".
            CONFIG_IRP_FILE_NAME = CONFIG_ODOW_FILE_PATH + configFileName;
        }
        public PermitConfigManager(string configFilePath, string configFileName)
        {
            // Path and name are joined as given, so configFilePath must end with its own
            // separator.
            CONFIG_ODOW_FILE_NAME = configFilePath + configFileName;
        }
        #endregion


        #region Properties
        public string CONFIG_FULLODOW_FILE_PATH
        {
            // Returns the folder "~/XML/", not a file name.
            get { return CONFIG_ODOW_FILE_PATH; }
        }
        public PermitConfigManager() { }

        public string CONFIG_FULLIRP_FILE_PATH
        {
            get { return CONFIG_IRP_FILE_NAME; }
        }
        #endregion

        public string getProperty(string scope, string propertyName)
        {
            string propvalue = " ";
            // Indexing by scope throws KeyNotFoundException when the file has no such section; a
            // missing property only leaves the single-space default.
            Dictionary<string, string> dict = CacheConfigMessage(CONFIG_ODOW_FILE_NAME)[scope];
            if (dict.ContainsKey(propertyName))
            {
                propvalue = dict[propertyName];
            }

            return propvalue;
        }
        
        //ODOWAAFeatureMigration : ODOW Config file added: Begin
        public string getODOWProperty(string scope, string propertyName)
        {
            // Reads UtilSettings.ConfigFile, whatever file this instance was built with.
            return getPropertyImpl(scope, propertyName);
        }
        public string getPropertyImpl(string scope, string propertyName)
        {
            string retValue = "";
            XmlDocument doc = new XmlDocument();

            // The file is loaded from disk on every call; this path uses no cache.
            string CONFIG_FILE_NAME = UtilSettings.ConfigFile;
            doc.Load(AppUtil.getServerMapPathForAsync(CONFIG_FILE_NAME));
            string fieldName = propertyName;


            // FirstChild.NextSibling is the root element when the file opens with an XML
            // declaration; scope is an XPath relative to that root, and only the first match is
            // read.
            XmlNodeList nodelist = doc.FirstChild.NextSibling.SelectNodes(scope);
            Dictionary<string, string> list = new Dictionary<string, string>();
            if (nodelist.Count > 0)
            {
                for (int i = 0; i < nodelist[0].SelectNodes("add").Count; i++)
                {
                    // Attributes are taken by position, the first as key and the second as value;
                    // a key repeated within the scope throws from Add.
                    list.Add(nodelist[0].SelectNodes("add")[i].Attributes[0].InnerText, nodelist[0].SelectNodes("add")[i].Attributes[1].InnerText);
                }

                string output;

                if (list.TryGetValue(fieldName, out output))
                {
                    retValue = output;
                }

            }
            else
            {
                retValue = "";
            }

            return retValue;
        }
        //ODOWAAFeatureMigration : ODOW Config file added: End

        #region CacheProperty //ODOWAAFeatureMigration: Added Cache Property methods: Begin

        public Dictionary<string, Dictionary<string, string>> CacheConfigMessage(string filename)
        {
            // Inside a request the cached value for the global config file is the base file merged
            // with the per-environment file; any other file, or any file outside a request, is
            // read alone with no overrides.
            if (HttpContext.Current != null)
            {
                string configFile = UtilSettings.ConfigFile;
                string configFileForEnv = UtilSettings.ConfigFileForEnv;
                if (!StringUtil.equalsIgnoreCase(filename, configFile))
                {
                    configFile = filename;
                    configFileForEnv = string.Empty;
                }

                // HttpContext.Current.Cache is the same application cache as HttpRuntime.Cache,
                // and both branches key it by the file name as passed, so whichever branch fills
                // the entry first decides whether overrides are included.
                object cached = HttpContext.Current.Cache[(filename)];
                if (cached != null)
                {
                    return (Dictionary<string, Dictionary<string, string>>)cached;
                }
                else
                {
                    Dictionary<string, Dictionary<string, string>> dict = getDictionaryForConfigFileAndEnvConfigFileCache(configFile, configFileForEnv);
                    CacheDependency dep;

                    // For "~/XML/Config.xml" the dependency watches AppDomainAppPath followed by
                    // "\XML\Config.xml" on Windows; editing that file evicts the entry so the next
                    // call rereads it, while the environment file is not watched.
                    dep = new CacheDependency(HttpRuntime.AppDomainAppPath + filename.Replace("~", string.Empty).Replace('/', System.IO.Path.DirectorySeparatorChar));
                    // Cache.Add leaves an existing entry under the same key in place, and the
                    // removal callback does nothing.
                    HttpContext.Current.Cache.Add(filename, getDictionaryForConfigFileAndEnvConfigFileCache(configFile, configFileForEnv), dep,
                        Cache.NoAbsoluteExpiration, Cache.NoSlidingExpiration,
                        CacheItemPriority.Normal, (_, __, ___) =>
                        {
                        });
                    return dict;
                }
            }
            else
            {
                // Outside a request the file is read alone, with no environment overrides.
                object cached = HttpRuntime.Cache[(filename)];
                if (cached != null)
                {
                    return (Dictionary<string, Dictionary<string, string>>)cached;
                }
                else
                {
                    CacheDependency dep;

                    dep = new CacheDependency(HttpRuntime.AppDomainAppPath + filename.Replace("~", string.Empty).Replace('/', System.IO.Path.DirectorySeparatorChar));
                    HttpRuntime.Cache.Add(filename, getdictionaryforConfigFileCache(filename), dep,
                        Cache.NoAbsoluteExpiration, Cache.NoSlidingExpiration,
                        CacheItemPriority.Normal, (_, __, ___) =>
                        {
                        });
                    // Returns the entry read back from the cache after adding it.
                    return (Dictionary<string, Dictionary<string, string>>)HttpRuntime.Cache[(filename)];
                }
            }
        }

        private Dictionary<string, Dictionary<string, string>> getDictionaryForConfigFileAndEnvConfigFileCache(string configFile, string configFileForEnv)
        {
            // The base file is read first; the environment file's entries are then laid over it.
            Dictionary<string, Dictionary<string, string>> baseConfigDict = getdictionaryforConfigFileCache(configFile);
            Dictionary<string, Dictionary<string, string>> overwriteConfigDict = new Dictionary<string, Dictionary<string, string>>();
            
            // An empty environment file name skips the overlay and returns the base file
            // unchanged.
            if (!StringUtil.equalsIgnoreCase(configFileForEnv, string.Empty))
            {
                overwriteConfigDict = getdictionaryforConfigFileCache(configFileForEnv);
            }
            
            // Overlay example: base {Page:{a:1,b:2}} with environment {Page:{b:3}, Extra:{c:4}}
            // gives {Page:{a:1,b:3}, Extra:{c:4}}.
            foreach (KeyValuePair<string, Dictionary<string, string>> entry in overwriteConfigDict)
            {
                //Page Control Key Present
                if (baseConfigDict.ContainsKey(entry.Key))
                {
                    Dictionary<string, string> tempDict = baseConfigDict[entry.Key];
                    
                    foreach (KeyValuePair<string, string> entryValues in entry.Value)
                    {
                        //Property Key present in base Dictionary then update that key value else add that key value.
                        if (tempDict.ContainsKey(entryValues.Key))
                        {
                            // On a shared key the environment value replaces the base value.
                            tempDict[entryValues.Key] = entryValues.Value;
                        }
                        else
                        {
                            tempDict.Add(entryValues.Key, entryValues.Value);
                        }
                    }
                }
                else
                {
                    // A scope found only in the environment file is added whole.
                    baseConfigDict.Add(entry.Key, entry.Value);
                }
            }

            // The base dictionary is changed in place and returned.
            return baseConfigDict;
        }

        public Dictionary<string, Dictionary<string, string>> getdictionaryforConfigFileCache(string filename)
        {           
            // This stays null when the root has no child nodes, so callers get null rather than an
            // empty dictionary.
            Dictionary<string, Dictionary<string, string>> list = null;
            Dictionary<string, string> dictitem = null;
            string key = "";

            try
            {
                XmlDocument doc = new XmlDocument();
                // The path is mapped the same way as the cache dependency: "~" is dropped and '/'
                // becomes the platform separator under AppDomainAppPath.
                doc.Load(HttpRuntime.AppDomainAppPath + filename.Replace("~", string.Empty).Replace('/', System.IO.Path.DirectorySeparatorChar));

                // Every child element of the root becomes a scope keyed by its name, so two
                // siblings with the same name throw on the duplicate Add.
                XmlNodeList nodelist = doc.FirstChild.NextSibling.ChildNodes;

                if (nodelist.Count > 0)
                {
                    list = new Dictionary<string, Dictionary<string, string>>();
                }
                for (int i = 0; i < nodelist.Count; i++)
                {
                    // Comments and text nodes under the root are skipped, so only elements become
                    // scopes.
                    if (nodelist[i].NodeType != XmlNodeType.Element)
                        continue;
                    dictitem = new Dictionary<string, string>();
                    XmlNodeList innernode = nodelist[i].SelectNodes("add");
                    for (int j = 0; j < innernode.Count; j++)
                    {
                        // The last key read is kept for the error message, which points to the
                        // duplicate or malformed entry that failed.
                        key = innernode[j].Attributes[0].InnerText;
                        // Attributes are taken by position, key first and value second; a key
                        // repeated within one scope throws from Add.
                        dictitem.Add(innernode[j].Attributes[0].InnerText, innernode[j].Attributes[1].InnerText);
                    }
                    list.Add(nodelist[i].Name, dictitem);
                }
            }
            catch (Exception ex)
            {
                // Every failure, a missing file or malformed XML included, is rethrown with the
                // last key and the original as inner exception.
                throw new Exception("Exception in ConfigManager.getdictionaryforConfigFileCache() [Last Key: " + key + "]: " + ex.Message, ex);
            }

            return list;
        }
        //ODOWAAFeatureMigration: Added Cache Property methods: End
        #endregion
        //ODOWAAFeatureMigration: Code added to get Config Setting Values: Begin
        public void setDictionary( Dictionary<string, string> dictionary, string scope)
        {


            XmlDocument doc = new XmlDocument();
            // A current request is needed, since the path goes through
            // HttpContext.Current.Server.MapPath; unless the one-argument constructor built this
            // instance, the path is empty.
            doc.Load(HttpContext.Current.Server.MapPath(this.CONFIG_IRP_FILE_NAME));


            // Only the first node matching scope is read.
            XmlNodeList nodelist = doc.FirstChild.NextSibling.SelectNodes(scope);
            if (nodelist.Count > 0)
            {
                for (int i = 0; i < nodelist[0].SelectNodes("add").Count; i++)
                {
                    string configvalue = nodelist[0].SelectNodes("add")[i].Attributes[0].InnerText;
                    // Only keys the caller already put in the dictionary are filled: file entries
                    // not in it are ignored, and keys missing from the file keep their values.
                    if (dictionary.ContainsKey(configvalue))
                    {
                        dictionary[configvalue] = nodelist[0].SelectNodes("add")[i].Attributes[1].InnerText;
                    }
                }
            }

        }
        //ODOWAAFeatureMigration: Code added to get Config Setting Values: End
    }
}
