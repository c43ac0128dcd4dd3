/*
 * Reads application settings from XML files under the web application root. Each child of the root
 * element is a section, and its add children hold key/value pairs in their first two attributes.
 * getProperty serves values from a two-level dictionary, built by merging the main config file
 * with an optional environment file and kept in the ASP.NET cache until the file changes.
 * getPropertyImpl and the static fee helpers instead reparse their file on every call.
 * setDictionary fills an existing message dictionary from the error-message file. The constructors
 * only choose which path fields are set, and getPropertyImpl-based readers load
 * UtilSettings.ConfigFile whatever path field they pass.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml;
using System.IO;
using GenUtil.Util;
using System.Web.Caching;
using System.Data.SqlClient;


namespace GenUtil.Util
{
    public class ConfigManager
    {
        /// <summary>
        /// The two-argument constructor handles only Enterprise, IRP and Permit; the other values
        /// leave CONFIG_FILE_NAME empty.
        /// </summary>
        public enum AppLevel
        {
            Enterprise ,IRP, Permit, APP, Web, eApplication
        }
        public string CONFIG_IRP_FILE_PATH = "~/Xml/";  // Path of the IRP Configuration File
        public string CONFIG_IRP_TXT_FILE_PATH = "~/Txt/";  // Path of the IRP Configuration used for text file
        public string CONFIG_IRP_FILE_NAME = "~/xml/Config.xml";
        public string CONFIG_FILE_NAME = "";
        public static string FEECALC_CONFIG = "feecalc-config";
        public static string SERVICE_TYPES_CONFIG = "supplement-service-type";
        public static string DRIVER_CONFIG = "fee-drivers";
        public static string CONFIG_IRP_FEE_FILE_PATH = "~/FeeConfig/config.xml"; // This should contain only fees related key and values
        public string CONFIG_IFTA_FILE_NAME = "~/Ifta/XML/IftaConfig.xml";
        public bool TRIM_PROPERTY_VALUES = true; // Since IRP NEED NOT have any whitespaces in properties so this flag is passed
        public Hashtable configs = new Hashtable();
        public Dictionary<string, string> configFilePaths = new Dictionary<string, string>();
        public string CONFIG_ENT_FILE_NAME = "~/Enterprise/xml/Config.xml"; // Path of IRP Enterprise Configuration File in Config.xml configFiles="~/Enterprise/xml/Config.xml"
        private string CONFIG_ENT_FILE_PATH = "~/Xml/";  // Path of IRP Enterprise IRP Enterprise Configuration  File
        private string CONFIG_PERMIT_FILE_PATH = "~/XML/";  // Path of Permit Configuration File
        

        //This constructor should be used when code needs to use configs of different applications within the same instance
        public ConfigManager(AppLevel appLevel, string configFileName)
        {
            // Example: (Permit, "Permit.xml") sets CONFIG_FILE_NAME to "~/XML/Permit.xml", while
            // IRP takes the name as given with no folder prefix.
            if(appLevel == AppLevel.Enterprise)
                 CONFIG_FILE_NAME = CONFIG_ENT_FILE_PATH + (configFileName);
            else if(appLevel == AppLevel.IRP)
                  CONFIG_FILE_NAME = configFileName;
            else if(appLevel == AppLevel.Permit)
              CONFIG_FILE_NAME = CONFIG_PERMIT_FILE_PATH + (configFileName);
        }

        
        //Default for sample code in Enterprise [Enterprise/xml/Config.xml]
        public ConfigManager(AppLevel appLevel, string configFilePath, string configFileName)
        {
            // All three path fields are set to UtilSettings.ConfigFile, so the full-path
            // properties below return the same value after this constructor.
            CONFIG_ENT_FILE_NAME = UtilSettings.ConfigFile;
            CONFIG_IRP_FILE_NAME = UtilSettings.ConfigFile;
            CONFIG_FILE_NAME = UtilSettings.ConfigFile;
        }

        //Default for sample code in IRP [XML/Config.xml]
        public ConfigManager(string configFileName)
        {
            // Only the IRP path changes here; the Enterprise and shared names keep their field
            // defaults.
            CONFIG_IRP_FILE_NAME = UtilSettings.ConfigFile;
        }

        public ConfigManager()
        {
        }

        //Return the path of the IRP Config file
        public string CONFIG_FULLIRP_FILE_PATH
        {
            get { return CONFIG_IRP_FILE_NAME; }
        }

        //Return the path of the Enterprise Config file
        public string CONFIG_FULL_ENT_FILE_PATH
        {
            get { return CONFIG_ENT_FILE_NAME; }
        }

        //Return the path of the Permits Config file
        public string CONFIG_FULL_PERMIT_FILE_PATH 
        {
            get { return CONFIG_FILE_NAME; }
        }

        public string getProperty(string scope, string propertyName)
        {
            // The cached dictionary is indexed directly by scope, so an unknown section throws
            // KeyNotFoundException. An unknown property in a known section returns a single space
            // rather than an empty string.
            Dictionary<string, string> dic = CacheConfigMessage(CONFIG_IRP_FILE_NAME)[scope];
            String value = " ";

            if (dic.ContainsKey(propertyName))
                value = dic[propertyName];

            return value;

        }

        public string getENTProperty(string scope, string propertyName)
        {
            String result = getPropertyImpl(scope, propertyName, CONFIG_ENT_FILE_NAME);
            return result;

        }

        public string getIftaProperty(string scope, string propertyName)
        {
            String result = getPropertyImpl(scope, propertyName, CONFIG_IFTA_FILE_NAME);
            return result;

        }

        public string getIrpProperty(string scope, string propertyName)
        {
            String result = getPropertyImpl(scope, propertyName, CONFIG_IRP_FILE_NAME);
            return result;
        }


        public string getPropertyImpl(string scope, string propertyName, string filename)
        {
            String value = "";

             // The path always comes from UtilSettings.ConfigFile; the '~' is stripped and '/'
             // mapped to the platform separator so it resolves under HttpRuntime.AppDomainAppPath.
             filename = UtilSettings.ConfigFile;

              XmlDocument document = new XmlDocument();
                    document.Load(HttpRuntime.AppDomainAppPath + filename.Replace("~", string.Empty).Replace('/', System.IO.Path.DirectorySeparatorChar));
            
            string searchProperty = propertyName;
            // FirstChild.NextSibling expects the document to start with an XML declaration
            // followed by the root element; scope is evaluated as an XPath relative to that root.
            XmlNodeList nodeList = document.FirstChild.NextSibling.SelectNodes(scope);
            Dictionary<string, string> localConfigs = new Dictionary<string, string>();

            //The config file may not contain the requested scope. So check this
            if (nodeList.Count > 0)
            {
                // Keys and values are taken by attribute position, not name, so each add element
                // needs at least two attributes with the key first; a repeated key makes
                // Dictionary.Add throw.
                XmlNodeList list = nodeList[0].SelectNodes("add");
                for (int i = 0; i < list.Count; i++)
                {
                    localConfigs.Add(list[i].Attributes[0].InnerText, list[i].Attributes[1].InnerText);
                }

                // Get Value for Searching Key
                string searchValue;
                if (localConfigs.TryGetValue(searchProperty, out searchValue))
                {
                    value = searchValue;
                }
            }
            else
            {
                value = "";
            }
            

            return value;
        }


        public Dictionary<string, Dictionary<string, string>> CacheConfigMessage(string filename)
        {
            // Both branches key the cache entry by filename and attach a CacheDependency on that
            // file, so editing it evicts the entry and the next call rebuilds it.
            if (HttpContext.Current != null)//asp.net
            {
                string configFile = UtilSettings.ConfigFile;
                string configFileForEnv = UtilSettings.ConfigFileForEnv;

                // A cached value is cast back to the two-level dictionary type, so anything else
                // stored under the same cache key would make the cast throw.
                object cached = HttpContext.Current.Cache[filename];
                if (cached != null)
                {
                    return (Dictionary<string, Dictionary<string, string>>)cached;
                }
                else
                {
                    // Under a web request, the content merges UtilSettings.ConfigFile with
                    // UtilSettings.ConfigFileForEnv. The builder runs once for the returned value
                    // and once more for the cache entry, so the two are separate instances.
                    Dictionary<string, Dictionary<string, string>> configDictionary = getDictionaryForConfigFileAndEnvConfigFileCache(configFile, configFileForEnv);
                    HttpContext.Current.Cache.Add(filename, getDictionaryForConfigFileAndEnvConfigFileCache(configFile, configFileForEnv), new CacheDependency(HttpRuntime.AppDomainAppPath + filename.Replace("~", string.Empty).Replace('/', System.IO.Path.DirectorySeparatorChar)), System.Web.Caching.Cache.NoAbsoluteExpiration, System.Web.Caching.Cache.NoSlidingExpiration, CacheItemPriority.Normal, delegate(String key, Object value, CacheItemRemovedReason reason) { return; });

                    return configDictionary;
                }
            }
            else//winservs
            {
                // Outside a request, as in a Windows service, only filename itself is parsed, with
                // no environment overrides.
                object cached = HttpRuntime.Cache[filename];
                if (cached != null)
                {
                    return (Dictionary<string, Dictionary<string, string>>)cached;
                }
                else
                {
                    HttpRuntime.Cache.Add(filename, getdictionaryforConfigFileCache(filename), new CacheDependency(HttpRuntime.AppDomainAppPath + filename.Replace("~", string.Empty).Replace('/', System.IO.Path.DirectorySeparatorChar)), System.Web.Caching.Cache.NoAbsoluteExpiration, System.Web.Caching.Cache.NoSlidingExpiration, CacheItemPriority.Normal, delegate(String key, Object value, CacheItemRemovedReason reason) { return; });

                    // The value is read back from HttpRuntime.Cache after adding it, so the caller
                    // gets the cached instance.
                    return (Dictionary<string, Dictionary<string, string>>)HttpRuntime.Cache[filename];
                }
            }

        }


        /// <summary>
        /// This method will return a cache of all config settings from Config.xml file and env config file. Any setting from the env
        /// config file will override that in config.xml. The env config file only contains settings that override those set in
        /// main config.xml file. The gol behind this is to keep env config file free from huge settings and only have those
        /// that change based on environment. For example : PAA2
        /// </summary>
        /// <param name="configFile"></param>
        /// <param name="configFileForEnv"></param>
        /// <returns></returns>
        private Dictionary<string, Dictionary<string, string>> getDictionaryForConfigFileAndEnvConfigFileCache(string configFile, string configFileForEnv)
        {
            Dictionary<string, Dictionary<string, string>> configDictionary = getdictionaryforConfigFileCache(configFile);
            Dictionary<string, Dictionary<string, string>> configDictionaryEnv = new Dictionary<string, Dictionary<string, string>>();

            // With an empty environment file name, configDictionaryEnv stays empty and the main
            // settings are returned unchanged.
            if (!StringUtil.equalsIgnoreCase(configFileForEnv, string.Empty))
            {
                configDictionaryEnv = getdictionaryforConfigFileCache(configFileForEnv);
                
            }

            // Overrides apply per key: main SEC {A=1, B=2} with env SEC {B=9, C=3} becomes SEC
            // {A=1, B=9, C=3}. A section present only in the env file is added whole.
            foreach (KeyValuePair<string, Dictionary<string, string>> data in configDictionaryEnv)
            {
                if (configDictionary.ContainsKey(data.Key))
                {
                    Dictionary<string, string> elementKeyValue = configDictionary[data.Key];
                    foreach (KeyValuePair<string, string> eachKeyValue in data.Value)
                    {
                        if(elementKeyValue.ContainsKey(eachKeyValue.Key))
                        {
                            //Update 
                            elementKeyValue[eachKeyValue.Key] = eachKeyValue.Value;
                        }
                        else
                        {
                            elementKeyValue.Add(eachKeyValue.Key, eachKeyValue.Value);
                        }
                    }
                }
                else
                {
                    configDictionary.Add(data.Key, data.Value);
                }
            }

            return configDictionary;

        }


        public Dictionary<string, Dictionary<string, string>> getdictionaryforConfigFileCache(string filename)
        {
            // Stays null if the root element has no child nodes at all, and callers receive that
            // null.
            Dictionary<string, Dictionary<string, string>> configDictionary = null;
            Dictionary<string, string> localConfigs = null;

            string key = "";

            try
            {
                XmlDocument document = new XmlDocument();

           

                    document.Load(HttpRuntime.AppDomainAppPath + filename.Replace("~", string.Empty).Replace('/', System.IO.Path.DirectorySeparatorChar));
                
                // Every child of the root is a candidate section; comments and whitespace nodes
                // are skipped below, so only elements become sections named by their tag.
                XmlNodeList nodeList = document.FirstChild.NextSibling.ChildNodes;


                if (nodeList.Count > 0)
                {
                    configDictionary = new Dictionary<string, Dictionary<string, string>>();
                }
                for (int i = 0; i < nodeList.Count; i++)
                {
                    if (nodeList[i].NodeType != XmlNodeType.Element)
                        continue;
                    localConfigs = new Dictionary<string, string>();

                    XmlNodeList list = nodeList[i].SelectNodes("add");
                    for (int j = 0; j < list.Count; j++)
                    {
                        // key records the last key attempted so the wrapped exception can show
                        // where parsing stopped, for example on a duplicate key or an add element
                        // with fewer than two attributes.
                        key = list[j].Attributes[0].InnerText;
                        localConfigs.Add(list[j].Attributes[0].InnerText, list[j].Attributes[1].InnerText);


                    }

                    // Two sections with the same element name make Add throw, which is reported
                    // through the same wrapper.
                    configDictionary.Add(nodeList[i].Name, localConfigs);
                }
            }
            catch (Exception ex)
            {
                // The caught exception is kept as InnerException, so its type and stack trace stay
                // available behind the added key context.
                throw new Exception("Exception in ConfigManager.getdictionaryforConfigFileCache() [Last Key: " + key + "]: " +ex.Message, ex);
            }

            return configDictionary;

        }

        public void setDictionary(Dictionary<string, string> dictionary, string scope)
        {
            XmlDocument document = new XmlDocument();


            // The error-message path is loaded as given, without the '~'-to-physical-path mapping
            // used for the config files.
            document.Load(UtilSettings.ErrorMessagesFilePath);

            XmlNodeList nodeList = document.FirstChild.NextSibling.SelectNodes(scope);


            bool showErrorCode = IrpSettings.ShowErrorCode;

            // A missing scope leaves the dictionary untouched, and only the first matching section
            // is read.
            if (nodeList.Count > 0)
            {
                for (int i = 0; i < nodeList[0].SelectNodes("add").Count; i++)
                {
                    string key = nodeList[0].SelectNodes("add")[i].Attributes[0].InnerText;
                    string val = nodeList[0].SelectNodes("add")[i].Attributes[1].InnerText;
                    string warningFlag = null;
                    // A third attribute is treated as the flag by position, whatever its name.
                    if (nodeList[0].SelectNodes("add")[i].Attributes.Count > 2)
                    {
                        warningFlag = nodeList[0].SelectNodes("add")[i].Attributes[2].InnerText;
                        val = "[" + warningFlag + "] " + val; //Prefixing the value with "[W] " denotes that the message is a warning
                    }

                    // Only keys the caller already put in the dictionary are filled. Example: key
                    // E100, value "Bad date", flag W and ShowErrorCode true give "E100: [W] Bad
                    // date".
                    if (dictionary.ContainsKey(key))
                    {
                        dictionary[key] = (showErrorCode ? key + ": " : "") + val;
                    }
                }
            }
        }

        #region public methods

        public static Dictionary<string, string> getDictionary(string propertyFileName)
        {
            Dictionary<string, string> localConfigs = new Dictionary<string, string>();
            try
            {
                XmlDocument document = new XmlDocument();

             

                    // Always reads the fee config path; propertyFileName names the section to
                    // read, not a file.
                    document.Load(HttpRuntime.AppDomainAppPath + CONFIG_IRP_FEE_FILE_PATH.Replace("~", string.Empty).Replace('/', System.IO.Path.DirectorySeparatorChar));
                

                string searchProperty = propertyFileName;
                XmlNodeList nodeList = document.FirstChild.NextSibling.SelectNodes(searchProperty);


                // Nothing checks that the section exists, so a missing section fails here and the
                // exception reaches the caller.
                for (int i = 0; i < nodeList[0].SelectNodes("add").Count; i++)
                {
                    localConfigs.Add(nodeList[0].SelectNodes("add")[i].Attributes[0].InnerText, nodeList[0].SelectNodes("add")[i].Attributes[1].InnerText);

                }
            }
            catch (Exception exp)
            {

                throw exp;
            }

            return localConfigs;
        }

        /// <summary>
        /// Like the other getPropertyImpl wrappers, the path passed in does not decide which file
        /// is read.
        /// </summary>
        public string getODOWProperty(string scope, string propertyName)
        {
            String result = getPropertyImpl(scope, propertyName, CONFIG_FILE_NAME);
            return result;
        }

        

        public static int getIntValue(string propertyFileName, string propertyName)
        {
            // A missing key gives "" from getPropertyFees, which Convert.ToInt32 rejects with
            // FormatException; a non-numeric value fails the same way.
            return Convert.ToInt32(getPropertyFees(propertyFileName, propertyName));

        }

        public static string getPropertyFees(string propertyFileName, string propertyName)
        {
            string value = "";

            try
            {

                XmlDocument document = new XmlDocument();
                

                    // Reads config.xml in the folder named by UtilSettings.FeeConfigFilePath,
                    // reparsed on every call with no caching.
                    document.Load(HttpRuntime.AppDomainAppPath + (UtilSettings.FeeConfigFilePath + "config.xml").Replace("~", string.Empty).Replace('/', System.IO.Path.DirectorySeparatorChar));
                

                string searchProperty = propertyName;
                XmlNodeList nodeList = document.FirstChild.NextSibling.SelectNodes(propertyFileName);
                Dictionary<string, string> localConfigs = new Dictionary<string, string>();




                // As in getDictionary, a missing section fails on nodeList[0], and a repeated key
                // makes Add throw.
                for (int i = 0; i < nodeList[0].SelectNodes("add").Count; i++)
                {
                    localConfigs.Add(nodeList[0].SelectNodes("add")[i].Attributes[0].InnerText, nodeList[0].SelectNodes("add")[i].Attributes[1].InnerText);
                }

                // Get Value for Searching Key
                string searchValue;
                // A missing key leaves value as the empty string.
                if (localConfigs.TryGetValue(searchProperty, out searchValue))
                {
                    value = searchValue;
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }

            return value;

        }

        public static bool getBooleanValue(string propertyFileName, string propertyName)
        {
            bool bvalue = false;
            string resval = getPropertyFees(propertyFileName, propertyName);
            // TryParse accepts "true" or "false" in any letter case; a missing or unparseable
            // value leaves false.
            bool.TryParse(resval, out bvalue);
            return bvalue;

        }

        #endregion

    }

}
