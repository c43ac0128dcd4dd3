/*
 * Exposes configuration values as static members. The constructor stores the host's IConfiguration
 * in a static property that the connection-string and file-path accessors read, so an instance
 * must exist before those accessors are used. Other values come from ConfigManager on first read
 * and are cached in static fields for the life of the process. Schema falls back to an XML
 * settings file parsed by getdictionaryforConfigFileCache.
 */
using System;

using System.Collections.Generic;
using System.Xml;
using System.Linq;

namespace com.welvidex.feecalc.util
{
    public class Settings
    {
        public static Microsoft.Extensions.Configuration.IConfiguration StaticConfiguration { get; private set; }
        
        /// <summary>
        /// Each construction replaces the shared configuration, so the most recently built
        /// instance's configuration serves every caller.
        /// </summary>
        public Settings(Microsoft.Extensions.Configuration.IConfiguration configuration)
        {
          
            StaticConfiguration = configuration;

        }

        /// <summary>
        /// Irp Main Database.
        /// </summary>               
        public static string IrpMainDataBase_NetStandard { get { return StaticConfiguration["ConnectionStrings:MainDatabase"].ToString(); } }


        /// <summary>
        /// Fee configuration folder path.
        /// </summary> 
        public static string FeeConfigFilePath { get { return StaticConfiguration["AppSettings:mcs:commonKeys:FeesConfigFileName"].ToString(); } }


        /// <summary>
        /// Configuration Properties
        /// </summary>
        public static string ConfigFile { get { return StaticConfiguration["AppSettings:mcs:commonKeys:ConfigFile"].ToString(); } }

        /// <summary>
        /// Database schema.
        /// </summary>
        private static string schema;
        public static string Schema
        {
            get
            {
                // Null means not yet resolved. If ConfigManager gives null and the file has no
                // config Schema entry, schema stays null, and the lookup and file parse repeat on
                // the next read. A blank value from ConfigManager with no fallback entry is cached
                // as it is.
                if (schema == null)
                {
                    schema = ConfigManager.getProperty("database", "schema");
                    if (StringUtils.isBlank(schema))
                    {
                        Dictionary<string, Dictionary<string, string>> AllfileDctnry = null;
                        AllfileDctnry = getdictionaryforConfigFileCache();
                        // Looks for the add entry keyed Schema under the root child element named
                        // config, and both names are case-sensitive.
                        if (AllfileDctnry.ContainsKey("config"))
                        {
                            Dictionary<string, string> existingDictonary = AllfileDctnry["config"];
                            if (existingDictonary.ContainsKey("Schema"))
                            {
                                schema = existingDictonary["Schema"];
                            }
                        }
                    }
                }
                return schema;
            }

        }
        /// <summary>
        /// Reads the file named by ConfigFile, under the current directory, into a map from section
        /// name to key to value. Attributes are taken by position, first as key and second as
        /// value. So &lt;config&gt;&lt;add key="Schema" value="S"/&gt;&lt;/config&gt; yields
        /// ["config"]["Schema"] = "S". The file is parsed again on every call.
        /// </summary>
        public static Dictionary<string, Dictionary<string, string>> getdictionaryforConfigFileCache()
        {
            Dictionary<string, Dictionary<string, string>> AllfileDctnry = null;
            Dictionary<string, string> keyvalue = null;
            string key = "";
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                string configFile = ConfigFile;
                string currentDirectory = null;
                currentDirectory = System.IO.Directory.GetCurrentDirectory();
                doc.Load(currentDirectory + configFile.Replace("~", string.Empty).Replace('\\', '/'));
               
                // Reads the children of the document's root element. Each
                // root child element becomes a section keyed by its name.
                XmlNodeList childNodes = doc.DocumentElement.ChildNodes;
                // A root with no child nodes returns null rather than an empty dictionary.
                if (childNodes.Count > 0)
                {
                    AllfileDctnry = new Dictionary<string, Dictionary<string, string>>();
                }
                for (int i = 0; i < childNodes.Count; i++)
                {
                    if (childNodes[i].NodeType != XmlNodeType.Element)
                        continue;
                    keyvalue = new Dictionary<string, string>();
                    XmlNodeList addNodes = childNodes[i].SelectNodes("add");
                    for (int j = 0; j < addNodes.Count; j++)
                    {
                        // Remembered so the error message can name the last key reached.
                        key = addNodes[j].Attributes[0].InnerText;
                        // A repeated key within a section, or an add element with fewer than two
                        // attributes, throws here. A repeated section name throws on the outer
                        // Add.
                        keyvalue.Add(addNodes[j].Attributes[0].InnerText, addNodes[j].Attributes[1].InnerText);
                    }
                    AllfileDctnry.Add(childNodes[i].Name, keyvalue);
                }

            }
            catch (Exception e)
            {
                // Every failure, including a missing file or malformed XML, comes out as this one
                // exception type, with the original kept as its inner exception.
                throw new Exception("Exception in ConfigManager.getdictionaryforConfigFileCache() [Last Key: " + key + "]: " + e.Message, e);
            }
            return AllfileDctnry;
        }


        /// <summary>
        /// Null until the first read. After that, the cached value is returned and configuration
        /// changes are not picked up.
        /// </summary>
        private static bool? allowForeignJurStoredCredit;
        public static bool AllowForeignJurStoredCredit
        {
            get
            {
                if (!allowForeignJurStoredCredit.HasValue)
                {
                    allowForeignJurStoredCredit = ConfigManager.getBooleanValue("feecalc-config", "allow-foreign-jur-stored-credit");
                }
                return allowForeignJurStoredCredit.Value;
            }
        }
        private static string baseJur;
        public static string BaseJur
        {
            get
            {
                // A missing property leaves baseJur null, so ConfigManager is asked again on each
                // read.
                if (baseJur == null)
                {
                    baseJur = ConfigManager.getProperty(ConfigManager.DRIVER_CONFIG, "BASE_JURISDICTION");
                }
                return baseJur;
            }
        }

        private static List<string> allowForeignJurStoredCreditOnSupplement;
        public static bool IsAllowForeignJurStoredCredit(string feeCalcServiceType)
        {
            // Built once. A missing property gives an empty list, which makes every check false.
            if (allowForeignJurStoredCreditOnSupplement == null)
            {
                string allowForeignJurStoredCreditOnSupplementString = ConfigManager.getProperty("feecalc-config", "allow-foreign-jur-stored-credit-on-supplement");
                if (allowForeignJurStoredCreditOnSupplementString != null)
                {
                    // Split on commas and trim each entry, so "A, B" yields "B". Matching is exact
                    // and case-sensitive.
                    allowForeignJurStoredCreditOnSupplement = allowForeignJurStoredCreditOnSupplementString.Split(',').Select(s => s.Trim()).ToList();
                }
                else
                {
                    allowForeignJurStoredCreditOnSupplement = new List<string>();
                }
            }
            // A null service type returns false, because split entries are never null.
            return allowForeignJurStoredCreditOnSupplement.Contains(feeCalcServiceType);
        }
        
    }
}
