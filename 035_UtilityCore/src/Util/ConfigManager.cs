using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using Microsoft.AspNetCore.Hosting;
using Utility.Standard.Interface;
using Utility.Standard.Util;

namespace Utility.Core.Util
{
    /// <summary>
    /// Reads the scoped XML configuration (&lt;root&gt;&lt;scope&gt;&lt;add key="" value=""/&gt;...) named in
    /// appsettings: AppSettings:mcs:commonKeys:ConfigFile, overridden key by key by ConfigFileForEnv.
    /// Paths of the form "~/Xml/Config.xml" are taken under the content root, with either slash.
    /// A file is read again when its write time changes.
    /// </summary>
    public class ConfigManager : IConfigManager
    {
        private static readonly ConcurrentDictionary<string, Tuple<DateTime, Dictionary<string, Dictionary<string, string>>>> cache =
            new ConcurrentDictionary<string, Tuple<DateTime, Dictionary<string, Dictionary<string, string>>>>();

        // Set by the instance the container builds; "new ConfigManager()" reads the same files.
        private static string contentRootPath = AppContext.BaseDirectory;
        private static string configFile = string.Empty;
        private static string configFileForEnv = string.Empty;
        private static string feeConfigFile = string.Empty;

        public ConfigManager()
        {
        }

        public ConfigManager(IAppSettings appSettings, IWebHostEnvironment hostingEnvironment)
        {
            contentRootPath = hostingEnvironment.ContentRootPath;
            configFile = appSettings.ConfigFile ?? string.Empty;
            configFileForEnv = appSettings.ConfigFileForEnv ?? string.Empty;
            feeConfigFile = appSettings.FeeConfigFilePath ?? string.Empty;
        }

        public string CONFIG_FULLIRP_FILE_PATH
        {
            get { return getFullPath(configFile); }
        }

        public string CONFIG_FULL_ENT_FILE_PATH
        {
            get { return getFullPath(configFile); }
        }

        public string CONFIG_FULL_PERMIT_FILE_PATH
        {
            get { return getFullPath(configFile); }
        }

        public string CONFIG_FULLODOW_FILE_PATH
        {
            get { return getFullPath(configFile); }
        }

        /// <summary>
        /// The value of a key in a scope; " " when the scope lacks the key. A scope missing from the
        /// file throws KeyNotFoundException.
        /// </summary>
        public string getProperty(string scope, string propertyName)
        {
            Dictionary<string, string> dic = CacheConfigMessage(configFile)[scope];
            String value = " ";

            if (dic.ContainsKey(propertyName))
                value = dic[propertyName];

            return value;
        }

        public string getENTProperty(string scope, string propertyName)
        {
            return getPropertyImpl(scope, propertyName, configFile);
        }

        public string getIftaProperty(string scope, string propertyName)
        {
            return getPropertyImpl(scope, propertyName, configFile);
        }

        public string getODOWProperty(string scope, string propertyName)
        {
            return getPropertyImpl(scope, propertyName, configFile);
        }

        /// <summary>
        /// The value of a key in a scope of the configuration; "" when the scope or the key is
        /// missing. Every application reads the one merged configuration, whatever filename is.
        /// </summary>
        public string getPropertyImpl(string scope, string propertyName, string filename)
        {
            Dictionary<string, string> localConfigs;
            string value;

            if (CacheConfigMessage(configFile).TryGetValue(scope, out localConfigs) && localConfigs.TryGetValue(propertyName, out value))
            {
                return value;
            }
            return "";
        }

        /// <summary>
        /// The configuration merged with the environment file: a key of the environment file
        /// replaces the same key of the same scope, and new keys and scopes are added.
        /// </summary>
        public Dictionary<string, Dictionary<string, string>> CacheConfigMessage(string filename)
        {
            Dictionary<string, Dictionary<string, string>> configDictionary = new Dictionary<string, Dictionary<string, string>>();

            foreach (string file in new[] { configFile, configFileForEnv })
            {
                if (StringUtil.isBlank(file))
                {
                    continue;
                }
                foreach (KeyValuePair<string, Dictionary<string, string>> data in getdictionaryforConfigFileCache(file))
                {
                    Dictionary<string, string> elementKeyValue;
                    if (!configDictionary.TryGetValue(data.Key, out elementKeyValue))
                    {
                        elementKeyValue = new Dictionary<string, string>();
                        configDictionary.Add(data.Key, elementKeyValue);
                    }
                    foreach (KeyValuePair<string, string> eachKeyValue in data.Value)
                    {
                        elementKeyValue[eachKeyValue.Key] = eachKeyValue.Value;
                    }
                }
            }

            return configDictionary;
        }

        /// <summary>
        /// The scopes of one XML file, each a dictionary of its add key/value pairs. A key repeated
        /// within a scope, or a scope repeated, throws with the last key read.
        /// </summary>
        public Dictionary<string, Dictionary<string, string>> getdictionaryforConfigFileCache(string filename)
        {
            string fullPath = getFullPath(filename);
            DateTime writeTime = File.GetLastWriteTimeUtc(fullPath);
            Tuple<DateTime, Dictionary<string, Dictionary<string, string>>> cached;

            if (cache.TryGetValue(fullPath, out cached) && cached.Item1 == writeTime)
            {
                return cached.Item2;
            }

            Dictionary<string, Dictionary<string, string>> configDictionary = new Dictionary<string, Dictionary<string, string>>();
            string key = "";

            try
            {
                XmlDocument document = new XmlDocument();
                document.Load(fullPath);

                foreach (XmlNode scopeNode in document.DocumentElement.ChildNodes)
                {
                    if (scopeNode.NodeType != XmlNodeType.Element)
                    {
                        continue;
                    }
                    Dictionary<string, string> localConfigs = new Dictionary<string, string>();

                    foreach (XmlNode addNode in scopeNode.SelectNodes("add"))
                    {
                        key = addNode.Attributes[0].InnerText;
                        localConfigs.Add(key, addNode.Attributes[1].InnerText);
                    }
                    configDictionary.Add(scopeNode.Name, localConfigs);
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Exception in ConfigManager.getdictionaryforConfigFileCache() [Last Key: " + key + "]: " + ex.Message, ex);
            }

            cache[fullPath] = Tuple.Create(writeTime, configDictionary);
            return configDictionary;
        }

        /// <summary>
        /// The key/value pairs of one scope of the fee configuration (AppSettings:FeesConfigFileName).
        /// </summary>
        public Dictionary<string, string> getDictionary(string propertyFileName)
        {
            return getdictionaryforConfigFileCache(feeConfigFile)[propertyFileName];
        }

        /// <summary>
        /// "~/Xml/Config.xml" or "Xml\Config.xml" under the content root; a rooted path as it is.
        /// </summary>
        private static string getFullPath(string filename)
        {
            string relative = (filename ?? string.Empty).Replace("~", string.Empty).Replace('\\', '/').Replace('/', Path.DirectorySeparatorChar);

            if (Path.IsPathRooted(relative) && File.Exists(relative))
            {
                return relative;
            }
            return Path.Combine(contentRootPath, relative.TrimStart(Path.DirectorySeparatorChar));
        }
    }
}
