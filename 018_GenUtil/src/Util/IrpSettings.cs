/*
 * Serves application settings and localized message text from static members: most values come
 * from a ConfigManager over the IRP config file, and connection data comes from the app config.
 * Error and LCS message files are loaded from XML into string dictionaries held in
 * HttpRuntime.Cache, one entry per language, and each entry is dropped when its source file
 * changes and rebuilt on the next read. The language follows the session's UserLanguagePref, and
 * the French lookups fall back to English by briefly switching that preference, because the cache
 * getters read it. Application messages are gathered from base and jurisdiction XML files into
 * lists keyed by language code, with jurisdiction entries overriding base entries by code.
 * ApplicationMessages then turns one entry into an AppError with formatted text and throw flags.
 */
using System.Configuration;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Web;
using System.Web.Caching;

namespace GenUtil.Util
{
    /// <summary>
    /// Provides Settings Values from App Settings
    /// </summary>
    public static class IrpSettings
    {
        /// <summary>
        /// IRP Main Database Settings
        /// </summary>
        /// <returns>Returns ConnectionStringSettings</returns>
        public static ConnectionStringSettings IrpMainDatabase
        {
            get
            {
                // A new object is built on each get, holding copies of the "MainDatabase"
                // connection string and provider name. If that entry is absent, the
                // ConnectionStrings indexer returns null and the property access throws
                // NullReferenceException.
                ConnectionStringSettings irpConnectionStringSettings = new ConnectionStringSettings();
                irpConnectionStringSettings.ConnectionString =
                    ConfigurationManager.ConnectionStrings["MainDatabase"].ConnectionString;
                irpConnectionStringSettings.ProviderName =
                    ConfigurationManager.ConnectionStrings["MainDatabase"].ProviderName;
                return irpConnectionStringSettings;
            }
        }

        /// <summary>
        /// Read from the OutPutFiles section rather than CONFIG. getMergeFilePath uses this value
        /// as a prefix.
        /// </summary>
        public static string CurrentDirectory
        {
            get
            {
                ConfigManager config = new ConfigManager(ConfigManager.AppLevel.IRP, ConfigPropertiesKeys.CONFIG_FILE_NAME);
                return config.getProperty(ConfigPropertiesKeys.OutPutFiles, ConfigPropertiesKeys.CurrentDirectory);
            }
        }
        /// <summary>
        /// Returns the configured merge path, optionally prefixed with CurrentDirectory by plain
        /// string concatenation. No separator is inserted, so the configured values must supply it.
        /// For example, "D:\Out\" + "Merge\" gives "D:\Out\Merge\", while "D:\Out" + "Merge\" gives
        /// "D:\OutMerge\".
        /// </summary>
        public static string getMergeFilePath(bool withCurrentDirectory)
        {
            string mergepath = "";
            ConfigManager config = new ConfigManager(ConfigManager.AppLevel.IRP, ConfigPropertiesKeys.CONFIG_FILE_NAME);
            mergepath = config.getProperty(ConfigPropertiesKeys.OutPutFiles, ConfigPropertiesKeys.MergeFilePath);
            if (withCurrentDirectory)
            {
                mergepath = CurrentDirectory + mergepath;
            }
            return mergepath;
        }
        /// <summary>
        /// IRP Error Messages
        /// </summary>
        /// <param name="Irpcode">res key of Error Message</param>
        /// <param name="showErrorCode">Boolean to indicate Error Code</param>
        /// /// <returns>Returns Error Message From CacheErrormessage</returns>
        public static string ErrorMessages(string Irpcode, bool showErrorCode)
        {
            // The getter picks the English or French dictionary from the session language at the
            // moment it is read. That is why the fallback below changes the preference before
            // reading the getter a second time.
            Dictionary<string, string> CacheMessageDictionary = CacheErrormessage;
            string message = "";
            if (CacheMessageDictionary.ContainsKey(Irpcode))
            {
                message = CacheMessageDictionary[Irpcode];
            }

            // If key not found in resource file for selected language than try to search it from resource file of english language
            if (StringUtil.isBlank(message) && UtilSettings.SessionContext.UserLanguagePref == Constants.LanguagePreferences.FRENCH)
            {
                // The preference is switched to English only for the duration of the second
                // CacheErrormessage read and then set back to French. Without the switch, the
                // getter would return the same French dictionary again.
                UtilSettings.SessionContext.UserLanguagePref = Constants.LanguagePreferences.ENGLISH;
                Dictionary<string, string> CacheMessageDictionaryEnglish = CacheErrormessage;
                if (CacheMessageDictionaryEnglish.ContainsKey(Irpcode))
                {
                    message = CacheMessageDictionaryEnglish[Irpcode];
                }
                UtilSettings.SessionContext.UserLanguagePref = Constants.LanguagePreferences.FRENCH;
            }

            // The code is prefixed only when both the config flag (ShowErrorCode is "Y") and the
            // caller's flag are true. For example, code "E100" with text "Bad value" gives "E100:
            // Bad value". If the code is missing in both languages, the result is "E100: ", or an
            // empty string when no prefix is wanted.
            if (ShowErrorCode && showErrorCode)
            {
                return Irpcode + ": " + message;
            }
            else
            {
                return message;
            }

        }
        /// <summary>
        /// IRP LCS Error Messages
        /// </summary>
        /// <param name="Irpcode">res key of Error Message</param>
        /// <param name="showErrorCode">Boolean to indicate Error Code</param>
        /// /// <returns>Returns Error Message From CacheErrormessage</returns>
        public static string LcsErrorMessages(string Irpcode, bool showErrorCode)
        {
            Dictionary<string, string> CacheMessageDictionary = CacheLcsErrormessage;
            string message = "";
            // External users (IsInternal false) first look for the code with "I" appended: for
            // "L200", "L200I" is tried first and "L200" is used only if "L200I" is absent.
            // Internal users only ever get the plain code.
            if (!UtilSettings.SessionContext.IsInternal && CacheMessageDictionary.ContainsKey(Irpcode + "I"))
            {
                message = CacheMessageDictionary[Irpcode + "I"]; // Message Code for external user has I at the end.
            }
            else if (CacheMessageDictionary.ContainsKey(Irpcode))
            {
                message = CacheMessageDictionary[Irpcode];
            }

            // If key not found in resource file for selected language than try to search it from resource file of english language
            if (StringUtil.isBlank(message) && UtilSettings.SessionContext.UserLanguagePref == Constants.LanguagePreferences.FRENCH)
            {
                // This repeats the internal and external lookup against the English LCS
                // dictionary, using the same temporary preference switch as ErrorMessages, and
                // then restores French.
                UtilSettings.SessionContext.UserLanguagePref = Constants.LanguagePreferences.ENGLISH;
                Dictionary<string, string> CacheMessageDictionaryEnglish = CacheLcsErrormessage;
                if (!UtilSettings.SessionContext.IsInternal && CacheMessageDictionaryEnglish.ContainsKey(Irpcode + "I"))
                {
                    message = CacheMessageDictionaryEnglish[Irpcode + "I"]; // Message Code for external user has I at the end.
                }
                else if (CacheMessageDictionaryEnglish.ContainsKey(Irpcode))
                {
                    message = CacheMessageDictionaryEnglish[Irpcode];
                }
                UtilSettings.SessionContext.UserLanguagePref = Constants.LanguagePreferences.FRENCH;
            }

            // The prefix rule is the same as in ErrorMessages. The prefix uses the code as passed
            // in, without the "I" suffix, even when the external variant was the one found.
            if (ShowErrorCode && showErrorCode)
            {
                return Irpcode + ": " + message;
            }
            else
            {
                return message;
            }

        }

        /// <summary>
        /// Gets Error Code with its description from Configuration file (with Code)
        /// </summary>
        /// <param name="Irpcode"></param>
        /// <returns>Returns with its description</returns>
        public static string ErrorMessages(string Irpcode)
        {
            // Defaults to showing the code, so the prefix still depends on the ShowErrorCode
            // config flag.
            return ErrorMessages(Irpcode, true);
        }

        /// <summary>
        /// Provides Mail Server from Settings
        /// </summary>
        public static string MailServer
        {
            get
            {
                // Each mail property builds a fresh ConfigManager and reads one key from the
                // CONFIG section as a raw string. Any parsing, such as of the port, is left to the
                // caller.
                ConfigManager config = new ConfigManager(ConfigManager.AppLevel.IRP, ConfigPropertiesKeys.CONFIG_FILE_NAME);
                return config.getProperty(ConfigPropertiesKeys.CONFIG, ConfigPropertiesKeys.MailServer);
            }
        }

        /// <summary>
        /// Provides Mail Port from Settings
        /// </summary>
        public static string MailPort
        {
            get
            {
                ConfigManager config = new ConfigManager(ConfigManager.AppLevel.IRP, ConfigPropertiesKeys.CONFIG_FILE_NAME);
                return config.getProperty(ConfigPropertiesKeys.CONFIG, ConfigPropertiesKeys.MailPort);
            }
        }

        /// <summary>
        /// Provides Mail User Id from Settings
        /// </summary>
        public static string MailUserId
        {
            get
            {
                ConfigManager config = new ConfigManager(ConfigManager.AppLevel.IRP, ConfigPropertiesKeys.CONFIG_FILE_NAME);
                return config.getProperty(ConfigPropertiesKeys.CONFIG, ConfigPropertiesKeys.MailUserId);
            }
        }

        /// <summary>
        /// Provides Mail Password from Settings
        /// </summary>
        public static string MailPassword
        {
            get
            {
                ConfigManager config = new ConfigManager(ConfigManager.AppLevel.IRP, ConfigPropertiesKeys.CONFIG_FILE_NAME);
                return config.getProperty(ConfigPropertiesKeys.CONFIG, ConfigPropertiesKeys.MailPassword);
            }
        }

        /// <summary>
        /// Provides Mail Key from Settings
        /// </summary>
        public static string MailKey
        {
            get
            {
                ConfigManager config = new ConfigManager(ConfigManager.AppLevel.IRP, ConfigPropertiesKeys.CONFIG_FILE_NAME);
                return config.getProperty(ConfigPropertiesKeys.CONFIG, ConfigPropertiesKeys.MailKey);
            }
        }

        /// <summary>
        /// Provides Mail From Display Name from Settings
        /// </summary>
        public static string MailAddressFromDisplayName
        {
            get
            {
                ConfigManager config = new ConfigManager(ConfigManager.AppLevel.IRP, ConfigPropertiesKeys.CONFIG_FILE_NAME);
                return config.getProperty(ConfigPropertiesKeys.CONFIG, ConfigPropertiesKeys.MailAddressFromDisplayName);
            }
        }

        /// <summary>
        /// Provides Fax Domain from Settings
        /// </summary>
        public static string FaxDomain
        {
            get
            {

                ConfigManager config = new ConfigManager(ConfigManager.AppLevel.IRP, ConfigPropertiesKeys.CONFIG_FILE_NAME);
                return config.getProperty(ConfigPropertiesKeys.CONFIG, ConfigPropertiesKeys.FaxDomain);
            }
        }

        /// <summary>
        /// Returned as a string exactly as configured, and the same applies to MinYear. It is not
        /// parsed to a number here.
        /// </summary>
        public static string MaxYear
        {

            get
            {
                ConfigManager config = new ConfigManager(ConfigManager.AppLevel.IRP, ConfigPropertiesKeys.CONFIG_FILE_NAME);
                return config.getProperty(ConfigPropertiesKeys.CONFIG, ConfigPropertiesKeys.MaxYear);
            }
        }

        public static string MinYear
        {

            get
            {
                ConfigManager config = new ConfigManager(ConfigManager.AppLevel.IRP, ConfigPropertiesKeys.CONFIG_FILE_NAME);
                return config.getProperty(ConfigPropertiesKeys.CONFIG, ConfigPropertiesKeys.MinYear);
            }
        }
        public static string IrpMessageBody
        {
            get
            {
                ConfigManager config = new ConfigManager(ConfigManager.AppLevel.IRP, ConfigPropertiesKeys.CONFIG_FILE_NAME);
                return config.getProperty(ConfigPropertiesKeys.CONFIG, ConfigPropertiesKeys.IrpMessageBody);
            }
        }

        /// <summary>
        /// Parses one message XML file into a key-to-text dictionary. Only the first node matching
        /// scope under the document's second top-level node is read. If no node matches, an empty
        /// dictionary is returned. Load or parse errors are rethrown to the caller.
        /// </summary>
        public static Dictionary<string, string> getdictionaryforCache(string scope, string filename)
        {
            Dictionary<string, string> cachedictionary = null;
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(filename);
                // FirstChild.NextSibling skips the first top-level node, typically the XML
                // declaration, and searches from the root element that follows it.
                XmlNodeList nodes = doc.FirstChild.NextSibling.SelectNodes(scope);
                cachedictionary = new Dictionary<string, string>();
                ConfigManager config = new ConfigManager(ConfigManager.AppLevel.IRP, ConfigPropertiesKeys.CONFIG_FILE_NAME);
                if (nodes.Count > 0)
                {
                    // Each "add" element is read by attribute position, not by name. The first
                    // attribute is taken as the key and the second as the text, so reordering the
                    // attributes in the XML changes which is which.
                    for (int i = 0; i < nodes[0].SelectNodes("add").Count; i++)
                    {
                        string msgkey = nodes[0].SelectNodes("add")[i].Attributes[0].InnerText;
                        string value = nodes[0].SelectNodes("add")[i].Attributes[1].InnerText;
                        string msgType = null;
                        // A third attribute is used only if it is named MESSAGETYPE, compared
                        // case-insensitively. For example, key "E1", text "Bad" and messagetype
                        // "E" store "[E] Bad". A third attribute with any other name is ignored.
                        if(nodes[0].SelectNodes("add")[i].Attributes.Count >2 && nodes[0].SelectNodes("add")[i].Attributes[2].Name.ToUpper() == "MESSAGETYPE")
                        {
                            msgType = nodes[0].SelectNodes("add")[i].Attributes[2].InnerText;
                            value = "[" + msgType + "] " + value;
                        }
                        // duplicate keys are skipped, the first one wins
                        if (!cachedictionary.ContainsKey(msgkey))
                        {
                            cachedictionary.Add(msgkey, value);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return cachedictionary;
        }

        /// <summary>
        /// Cache for Error's message.
        /// It will be used for retrieving message from IRP.xml
        /// </summary>
        /// <returns>Dictionary</returns>
        public static Dictionary<string, string> CacheErrormessage
        {

            get
            {
                string userLanguage = Constants.LanguagePreferences.ENGLISH;
                // French is chosen only when there is a current HTTP request, a session context
                // and a preference equal to "F" ignoring case. Outside a request, such as in a
                // background thread, the English entry is always used.
                if (HttpContext.Current != null && UtilSettings.SessionContext != null && StringUtil.equalsIgnoreCase(UtilSettings.SessionContext.UserLanguagePref, "F"))
                {
                    userLanguage = "F";
                }
                if (StringUtil.equalsIgnoreCase(userLanguage, "F"))
                {
                    // When the cached French dictionary is already present it is returned as is,
                    // so edits to the XML take effect only after the file dependency evicts the
                    // entry.
                    if (HttpRuntime.Cache["Message_fr"] != null)
                    {
                        return (Dictionary<string, string>)HttpRuntime.Cache["Message_fr"];
                    }
                    ConfigManager cmEn = new ConfigManager(ConfigManager.AppLevel.IRP, UtilSettings.ErrorMessagesFrenchFilePath);
                    // The French entry depends on the French file, so an edit to it evicts the entry.
                    HttpRuntime.Cache.Add("Message_fr",
                                                getdictionaryforCache("errormessages", UtilSettings.ErrorMessagesFrenchFilePath),
                                                new CacheDependency(UtilSettings.ErrorMessagesFrenchFilePath),
                                                Cache.NoAbsoluteExpiration,
                                                Cache.NoSlidingExpiration,
                                                CacheItemPriority.Normal,
                                                delegate (string k, object v, CacheItemRemovedReason r)
                                                {
                                                    // The removal callback does nothing. After an
                                                    // eviction, the next read of this getter rebuilds
                                                    // the entry from the file.
                                                    return;
                                                }
                                                );

                    // The result is read back from the cache instead of being kept in a local
                    // variable. Cache.Add leaves an existing entry in place, so if another request
                    // stored one first, that stored dictionary is the one returned.
                    return (Dictionary<string, string>)HttpRuntime.Cache["Message_fr"];
                }
                else
                {
                    if (HttpRuntime.Cache["Message"] != null)
                    {
                        return (Dictionary<string, string>)HttpRuntime.Cache["Message"];
                    }
                    ConfigManager cmFr = new ConfigManager(ConfigManager.AppLevel.IRP, UtilSettings.ErrorMessagesFilePath);
                    // Builds the English dictionary from the default error file under the key
                    // "Message", with the same file dependency and no time expiry as the French
                    // entry.
                    HttpRuntime.Cache.Add("Message",
                                                getdictionaryforCache("errormessages", UtilSettings.ErrorMessagesFilePath),
                                                new CacheDependency(UtilSettings.ErrorMessagesFilePath),
                                                Cache.NoAbsoluteExpiration,
                                                Cache.NoSlidingExpiration,
                                                CacheItemPriority.Normal,
                                                delegate (string k, object v, CacheItemRemovedReason r)
                                                {
                                                    return;
                                                }
                                                );

                    return (Dictionary<string, string>)HttpRuntime.Cache["Message"];
                }
            }
        }

        public static Dictionary<string, string> CacheLcsErrormessage
        {

            get
            {
                string userLanguage = Constants.LanguagePreferences.ENGLISH;
                // Unlike CacheErrormessage, this getter does not check HttpContext.Current. Only a
                // non-null session context with preference "F" (ignoring case) selects French.
                SessionContext sc = UtilSettings.SessionContext;
                if (sc != null
                    && StringUtil.equalsIgnoreCase(sc.UserLanguagePref, "F"))
                {
                    userLanguage = "F";
                }
                if (StringUtil.equalsIgnoreCase(userLanguage, "F"))
                {
                    // Cached under separate keys ("LcsMessage" and "LcsMessage_fr") and read from
                    // the "lcserrormessages" scope, so the LCS texts never mix with the general
                    // error messages.
                    if (HttpRuntime.Cache["LcsMessage_fr"] != null)
                    {
                        return (Dictionary<string, string>)HttpRuntime.Cache["LcsMessage_fr"];
                    }
                    ConfigManager cmEn = new ConfigManager(ConfigManager.AppLevel.IRP, UtilSettings.LcsErrorMessagesFrenchFilePath);
                    HttpRuntime.Cache.Add("LcsMessage_fr",
                                                getdictionaryforCache("lcserrormessages", UtilSettings.LcsErrorMessagesFrenchFilePath),
                                                new CacheDependency(UtilSettings.LcsErrorMessagesFrenchFilePath),
                                                Cache.NoAbsoluteExpiration,
                                                Cache.NoSlidingExpiration,
                                                CacheItemPriority.Normal,
                                                delegate (string k, object v, CacheItemRemovedReason r)
                                                {
                                                    return;
                                                }
                                                );

                    return (Dictionary<string, string>)HttpRuntime.Cache["LcsMessage_fr"];
                }
                else
                {
                    if (HttpRuntime.Cache["LcsMessage"] != null)
                    {
                        return (Dictionary<string, string>)HttpRuntime.Cache["LcsMessage"];
                    }
                    ConfigManager cmFr = new ConfigManager(ConfigManager.AppLevel.IRP, UtilSettings.LcsErrorMessagesFilePath);
                    // Same build-and-cache pattern as the French branch, here tied to the English
                    // LCS file.
                    HttpRuntime.Cache.Add("LcsMessage",
                                                getdictionaryforCache("lcserrormessages", UtilSettings.LcsErrorMessagesFilePath),
                                                new CacheDependency(UtilSettings.LcsErrorMessagesFilePath),
                                                Cache.NoAbsoluteExpiration,
                                                Cache.NoSlidingExpiration,
                                                CacheItemPriority.Normal,
                                                delegate (string k, object v, CacheItemRemovedReason r)
                                                {
                                                    return;
                                                }
                                                );

                    return (Dictionary<string, string>)HttpRuntime.Cache["LcsMessage"];
                }
            }
        }

        public static int MargeFileSize
        {
            get
            {

                int TotalFileSize = 0;
                ConfigManager config = new ConfigManager(ConfigManager.AppLevel.IRP, ConfigPropertiesKeys.CONFIG_FILE_NAME);
                string ConfigValue = config.getProperty(ConfigPropertiesKeys.CONFIG, ConfigPropertiesKeys.MargeFileSize);
                // A blank or whitespace-only value gives 0. A non-numeric value makes
                // Convert.ToInt32 throw FormatException.
                if (ConfigValue.Trim() != "")
                {
                    TotalFileSize = Convert.ToInt32(ConfigValue);
                }
                return TotalFileSize;
            }
        }

        public static bool ShowErrorCode
        {
            get
            {
                ConfigManager config = new ConfigManager(ConfigManager.AppLevel.IRP, ConfigPropertiesKeys.CONFIG_FILE_NAME);
                // The comparison is exact and case-sensitive: "Y" enables the code prefix, while
                // "y", "Yes" or an empty value disable it.
                return (config.getProperty(ConfigPropertiesKeys.CONFIG, ConfigPropertiesKeys.ShowErrorCode) == "Y");
            }
        }

        /// <summary>
        /// Builds a language-keyed list of messages from the given files. A file is read only if it
        /// has no "_" in its name, or its "_" part is the base jurisdiction (optionally followed
        /// by "_fr") or "fr", or in demo
        /// mode it is the Demo or DemoCAN file chosen by isIncludeCanFile. Every name is expected
        /// to hold a "."; the jur substring assumes that dot comes after the first "_".
        /// </summary>
        public static Dictionary<string, List<McsAppMsg>> getdictionaryforCacheAppMsg(string scope, string[] filenames, bool isIncludeCanFile)
        {
            // Each accepted file adds one list under its language key. Two accepted files yielding
            // the same key make Dictionary.Add throw ArgumentException, which the catch rethrows.
            Dictionary<string, List<McsAppMsg>> errorMessageDictionary = new Dictionary<string, List<McsAppMsg>>();
            try
            {
                foreach (string item in filenames)
                {
                    string key = null;
                    string fileName = System.IO.Path.GetFileName(item);
                    // The jurisdiction part is the text between the first "_" and the first ".".
                    // For base jurisdiction "AB", "ErrorMessages_AB_fr.xml" has "_" at index 13
                    // and "." at 19, giving Substring(14, 5) = "AB_fr". Without any "_", the index
                    // is -1 and the whole name before the dot, such as "ErrorMessages", is taken.
                    string jur = fileName.Substring(fileName.IndexOf("_") + 1, (fileName.IndexOf(".") - fileName.IndexOf("_")) - 1);
                    // A file is kept if its jurisdiction part is the base jurisdiction, the base
                    // jurisdiction plus "_fr", or "fr", or if its name has no "_". In demo mode,
                    // the Demo pair is also kept when isIncludeCanFile is false, and the DemoCAN
                    // pair when it is true.
                    if (StringUtil.equalsIgnoreCase(jur, UtilSettings.BaseJuris) ||
                        StringUtil.equalsIgnoreCase(jur, UtilSettings.BaseJuris + "_fr") ||
                        !fileName.Contains("_") ||
                        StringUtil.equalsIgnoreCase(jur, "fr") ||
                        (Constants.IsDemo && (!isIncludeCanFile && StringUtil.equalsIgnoreCaseOr(jur, new[] { "Demo", "Demo_fr" }) || isIncludeCanFile && StringUtil.equalsIgnoreCaseOr(jur, new[] { "DemoCAN", "DemoCAN_fr" })))
                        )
                    {
                        // The language key is derived from the file name. A name without "_" gives
                        // "en". A base-jurisdiction or Demo file gives "en" unless a second "_"
                        // follows; in that case the two characters after it are used. Any other
                        // name gives the two characters after the first "_".
                        if (!fileName.Contains("_"))
                        {
                            key = "en";
                        }
                        else if ((fileName.Substring(fileName.IndexOf("_") + 1, 2) == UtilSettings.BaseJuris) || (Constants.IsDemo && fileName.Substring(fileName.IndexOf("_") + 1, 4) == "Demo"))
                        {
                            // For example, "ErrorMessages_AB.xml" gives "en".
                            // "ErrorMessages_AB_fr.xml" gives temp "AB_fr.xml" and key "fr".
                            // "ErrorMessages_DemoCAN_fr.xml" likewise gives "fr".
                            if (!fileName.Substring(fileName.IndexOf("_") + 1).Contains("_"))
                            {
                                key = "en";
                            }
                            else
                            {
                                string temp = fileName.Substring(fileName.IndexOf("_") + 1);
                                key = temp.Substring(temp.IndexOf("_") + 1, 2);
                            }
                        }
                        else
                        {
                            // For example, "ErrorMessages_fr.xml" gives "fr". Only the first two
                            // characters are kept, so a longer suffix is cut to two letters.
                            key = fileName.Substring(fileName.IndexOf("_") + 1, 2);
                        }

                        List<McsAppMsg> mcsAppMsgList = new List<McsAppMsg>();

                        XmlDocument doc = new XmlDocument();
                        doc.Load(item);
                        // Uses the same document layout assumption as getdictionaryforCache: the
                        // scope node is searched under the second top-level node, and only the
                        // first match is read.
                        XmlNodeList nodes = doc.FirstChild.NextSibling.SelectNodes(scope);
                        bool showCodeBeforeMessage = true;
                        if (nodes.Count > 0)
                        {
                            XmlNodeList nodeList = nodes[0].SelectNodes("add");
                            for (int i = 0; i < nodeList.Count; i++)
                            {
                                string msgCode = nodeList[i].Attributes[0].InnerText;
                                string msg = nodeList[i].Attributes[1].InnerText;
                                string msgType = null;
                                // Here any third attribute is taken as the message type, whatever
                                // its name. With only two attributes, the type is "" rather than
                                // null, which getMessageType treats as a throwing type.
                                if (nodeList[i].Attributes.Count > 2)
                                {
                                    msgType = nodeList[i].Attributes[2].InnerText;
                                    msg = "[" + msgType + "] " + msg;
                                }
                                else
                                {
                                    msgType = "";
                                }
                                // The flag is set true above and never changed, so each stored
                                // text starts with the code. For example, code "E1", type "E" and
                                // text "Max {0}" become "E1 : [E] Max {0}".
                                if(showCodeBeforeMessage)
                                {
                                    msg = msgCode + " : " +msg;
                                }
                                McsAppMsg mcs = new McsAppMsg(msgCode, msg, msgType);
                                mcsAppMsgList.Add(mcs);
                            }
                        }

                        // A file with no scope node or no "add" entries contributes no key at all.
                        if (mcsAppMsgList.Count > 0)
                        {
                            errorMessageDictionary.Add(key, mcsAppMsgList);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return errorMessageDictionary;
        }
        /// <summary>
        /// Cache for Application message.
        /// It will be used for retrieving message from ErrorMessages_xx.xml
        /// </summary>
        /// <returns>Dictionary</returns>
        public static Dictionary<string, List<McsAppMsg>> CacheApplicationMessage
        {
            get
            {
                // A dictionary stored under "ErrorMessage" is returned directly. Otherwise it is
                // built from the XML files on each read.
                if (HttpRuntime.Cache["ErrorMessage"] != null)
                {
                    return (Dictionary<string, List<McsAppMsg>>)HttpRuntime.Cache["ErrorMessage"];
                }

                Dictionary<string, List<McsAppMsg>> errorMessageDictionary;

                {
                    ConfigManager cmFr = new ConfigManager(ConfigManager.AppLevel.Enterprise, "~/xml/", "ErrorMessages.xml");

                    string tempBaseJuris = UtilSettings.BaseJuris;

                    // These are the base files: names in the default error file's folder that
                    // contain "ERRORMESSAGES" (ignoring case) and ".xml" (case-sensitive).
                    // Mainframe and address-service files and base-jurisdiction files are
                    // excluded. The tests run on the full path, so folder names count too.
                    string[] errorXmlFiles = System.IO.Directory.GetFiles(System.IO.Path.GetDirectoryName(UtilSettings.ErrorMessagesFilePath))
                                                                               .Where(a => a.ToUpper().Contains("ERRORMESSAGES")
                                                                               && a.Contains(".xml") && !a.ToUpper().Contains("MAINFRAMEERRORMESSAGES")
                                                                               && !a.ToUpper().Contains("AddressServiceErrorMessages".ToUpper()) && !a.ToUpper().Contains(("_" + tempBaseJuris).ToUpper())).ToArray();

                    // These are the jurisdiction files: in the jurisdiction error file's folder,
                    // the same name test is applied but only paths containing "_" plus the base
                    // jurisdiction are kept.
                    string[] errorXmlFilesForJur = System.IO.Directory.GetFiles(System.IO.Path.GetDirectoryName(UtilSettings.ErrorMessagesFilePathForJur))
                                                                               .Where(a => a.ToUpper().Contains("ERRORMESSAGES")
                                                                               && a.Contains(".xml") && a.ToUpper().Contains(("_" + tempBaseJuris).ToUpper())).ToArray();
                    // The base files give the starting lists, keyed by "en" or "fr", into which
                    // jurisdiction messages are later merged.
                    errorMessageDictionary = getdictionaryforCacheAppMsg("errormessages", errorXmlFiles, false);
                    Dictionary<string, List<McsAppMsg>> errorMessageDictionaryForJur = getdictionaryforCacheAppMsg("errormessages", errorXmlFilesForJur, false);
                    Dictionary<string, List<McsAppMsg>> errorMessageDictionaryForJurDemo = new Dictionary<string, List<McsAppMsg>>();
                    // The jurisdiction files are parsed a second time with isIncludeCanFile true.
                    // In demo mode this picks the DemoCAN files instead of the Demo files.
                    // Otherwise both passes accept the same files, and merging the second pass
                    // again only rewrites the same entries.
                    errorMessageDictionaryForJurDemo = getdictionaryforCacheAppMsg("errormessages", errorXmlFilesForJur, true);
                    // The merge order matters: DemoCAN entries are applied last, so they win over
                    // Demo entries for the same code.
                    mergeApplicationMessage(errorMessageDictionary, errorMessageDictionaryForJur);
                    mergeApplicationMessage(errorMessageDictionary, errorMessageDictionaryForJurDemo);
                    List<string> lActualFiles = new List<string>(errorXmlFiles);
                    lActualFiles.AddRange(errorXmlFilesForJur);
                }

                return errorMessageDictionary;
            }
        }

        /// <summary>
        /// Overlays jurisdiction messages onto the base lists in place. Each language key in the
        /// jurisdiction set must already exist in the base set, and each of its codes must already
        /// appear in that language's list. Otherwise it logs and throws. Replacements made before
        /// the throw remain in the base lists.
        /// </summary>
        private static void mergeApplicationMessage(Dictionary<string, List<McsAppMsg>> errorMessageDictionary, Dictionary<string, List<McsAppMsg>> errorMessageDictionaryForJur)
        {
            //"en" or "fr"
            foreach (KeyValuePair<string, List<McsAppMsg>> keyValForJur in errorMessageDictionaryForJur)
            {
                if (errorMessageDictionary.ContainsKey(keyValForJur.Key))
                {
                    foreach (McsAppMsg appMsgForJur in keyValForJur.Value)
                    {
                        bool isFound = false;
                        for (int i = 0; i < errorMessageDictionary[keyValForJur.Key].Count; i++)
                        {
                            // Codes are compared with ==, so the match is case-sensitive, and only
                            // the first base entry with that code is replaced.
                            if (errorMessageDictionary[keyValForJur.Key][i].MsgCode == appMsgForJur.MsgCode)
                            {
                                errorMessageDictionary[keyValForJur.Key][i] = appMsgForJur;
                                isFound = true;
                                break;
                            }
                        }
                        
                        if(!isFound)
                        {
                            logger.fatal("Exception in Constants.IrpSettings.CacheApplicationMessage.mergeApplicationMessage. Jur Message Code not found in Base Error Message File. Key: " + appMsgForJur.MsgCode);
                            // A jurisdiction file can only override codes that exist in the base
                            // file. A code that is new to the jurisdiction stops the whole cache
                            // build.
                            throw new Exception("Jur Message Code not found in Base Error Message File. Key: " + appMsgForJur.MsgCode);
                        }
                    }
                }
                else
                {
                    logger.fatal("Jur Message language file not found for Base Error message");
                    // For example, a jurisdiction "fr" list with no base French file present fails
                    // here.
                    throw new Exception("Jur Message language file not found for Base Error message");
                }
            }
        }


        /// <summary>
        /// Maps a message type to whether it should throw. "I" and "W" never throw. "H" throws only
        /// for external users. "E", "O" and "" throw. Any other value leaves the initial false.
        /// </summary>
        private static bool getMessageType(string msgTypeFromXml)
        {
            // we are throwing H, E and O as exception
            // I - No Throw,  H - Throw for External User and No Throw for Internal User
            // W - No Throw
            // O - Throw
            // E - Throw
            // If Message Type is not mentioned in the code then also it should throw exception,
            // normally we notify 'E' or 'O'.
            bool flagThrow = false;
            if (StringUtil.equalsIgnoreCaseOr(msgTypeFromXml, new[] { "I", "W" }))
            {
                flagThrow = false;
            }
            else if (StringUtil.equalsIgnoreCase(msgTypeFromXml, "H"))
            {
                if (UtilSettings.SessionContext.IsInternal)
                {
                    flagThrow = false;
                }
                else
                {
                    flagThrow = true;
                }
            }
            else if (StringUtil.equalsIgnoreCaseOr(msgTypeFromXml, new[] { "E", "" }))
            {
                flagThrow = true;
            }
            else if (StringUtil.equalsIgnoreCase(msgTypeFromXml, "O"))
            {
                flagThrow = true;
            }
            // The result is passed as the third AppError argument in ApplicationMessages, separate
            // from the "O"-only flag passed as the fourth argument.
            return flagThrow;
        }
        /// <summary>
        /// Builds an AppError for errorCode from the cached message lists. The session language
        /// selects the list, with English used when no list is selected or found, and French falls
        /// back to English when the code is missing. The message is formatted with args, and the
        /// generic AppError(errorCode) is returned if no list has the code.
        /// </summary>
        public static AppError ApplicationMessages(string overrideCode, string errorCode, string[] args)
        {
            Dictionary<string, List<McsAppMsg>> CacheMessageDictionary = CacheApplicationMessage;
            string[] langFilesToRead = new string[] { };
            bool isFrenchAvailable = false;

            // A language is chosen only during an HTTP request. Outside one, langFilesToRead stays
            // empty and the English list is used.
            if (HttpContext.Current != null && StringUtil.equalsIgnoreCase(UtilSettings.SessionContext.UserLanguagePref, Constants.LanguagePreferences.ENGLISH))
            {
                langFilesToRead = new[] { "en" };
            }
            else if (HttpContext.Current != null && StringUtil.equalsIgnoreCase(UtilSettings.SessionContext.UserLanguagePref, Constants.LanguagePreferences.FRENCH))
            {
                langFilesToRead = new[] { "fr" };
            }

            List<McsAppMsg> mcsAppMsg = new List<McsAppMsg>();
            bool isRightLangFound = false;
            foreach (string item in langFilesToRead)
            {
                if (CacheMessageDictionary.ContainsKey(item))
                {
                    mcsAppMsg = CacheMessageDictionary[item];
                    isRightLangFound = true;
                    // isFrenchAvailable, which enables the English retry below, is set only when
                    // the preference is literally "F" (case-sensitive), not whenever the French
                    // list was selected.
                    if (UtilSettings.SessionContext.UserLanguagePref == "F")
                    {
                        isFrenchAvailable = true;
                    }
                    break;
                }
            }

            if (!isRightLangFound)
            {
                // If the cache has no "en" key, this indexer throws KeyNotFoundException.
                mcsAppMsg = CacheMessageDictionary["en"];
            }

            AppError appErr = null;
            bool flagThrow;
            foreach (McsAppMsg item in mcsAppMsg)
            {
                // The code is compared ignoring case, and the first matching entry in the list
                // wins.
                if (StringUtil.equalsIgnoreCase(errorCode, item.MsgCode))
                {
                    flagThrow = false;
                    // The fourth AppError argument is true only for type "O", compared ignoring
                    // case. The third comes from getMessageType, so an "E" message gets true and
                    // false.
                    if (StringUtil.equalsIgnoreCase(item.MsgType, "O"))
                    {
                        flagThrow = true;
                    }
                    // string.Format fills placeholders from args. For example, "E1 : [E] Max {0}"
                    // with args {"5"} gives "E1 : [E] Max 5". A placeholder with no matching
                    // argument makes string.Format throw FormatException.
                    appErr = new AppError(overrideCode, string.Format(item.Message, args), getMessageType(item.MsgType), flagThrow);
                    break;
                }
            }

            if (appErr == null)
            {
                // The retry in the English list happens only after a French list was chosen and
                // lacked the code. If the code was missing from English, no further retry happens.
                if (isFrenchAvailable)
                {
                    mcsAppMsg = CacheMessageDictionary["en"];
                    foreach (McsAppMsg item in mcsAppMsg)
                    {
                        if (StringUtil.equalsIgnoreCase(errorCode, item.MsgCode))
                        {
                            flagThrow = false;
                            if (StringUtil.equalsIgnoreCase(item.MsgType, "O"))
                            {
                                flagThrow = true;
                            }
                            appErr = new AppError(overrideCode, string.Format(item.Message, args), getMessageType(item.MsgType), flagThrow);
                            break;
                        }
                    }
                }
            }
            if (appErr == null)
            {
                // If the error message is not available.
                // This will throw with Error: Message not available.
                appErr = new AppError(errorCode);
            }
            return appErr;
        }
        /// <summary>
        /// Passes an empty override code, so the AppError carries "" as its first argument.
        /// </summary>
        public static AppError ApplicationMessages(string errorCode, params string[] args)
        {
            return ApplicationMessages("", errorCode, args);
        }
        /// <summary>
        /// Passes an empty argument array, so any placeholder in the message makes string.Format
        /// throw FormatException.
        /// </summary>
        public static AppError ApplicationMessages(string errorCode)
        {
            return ApplicationMessages("", errorCode, new string[] { });
        }
        /// <summary>
        /// Provides CSET url from Settings
        /// </summary>
        public static string CSETUrl
        {
            get
            {
                ConfigManager config = new ConfigManager(ConfigManager.AppLevel.IRP, ConfigPropertiesKeys.CONFIG_FILE_NAME);
                // Internal users get CSETInternalUrl and external users get CSETExternalUrl. The
                // session context must be available when this is read.
                if (UtilSettings.SessionContext.IsInternal)
                {
                    return config.getProperty(ConfigPropertiesKeys.CONFIG, ConfigPropertiesKeys.CSETInternalUrl);
                }
                else
                {
                    return config.getProperty(ConfigPropertiesKeys.CONFIG, ConfigPropertiesKeys.CSETExternalUrl);
                }
            }
        }

        /// <summary>
        /// Provides FaxToFax for fax
        /// </summary>
        public static string FaxToFax
        {
            get
            {
                ConfigManager config = new ConfigManager(ConfigManager.AppLevel.IRP, ConfigPropertiesKeys.CONFIG_FILE_NAME);
                return config.getProperty(ConfigPropertiesKeys.CONFIG, ConfigPropertiesKeys.FaxToFax);
            }
        }

        /// <summary>
        /// Provides EmailForFax for fax
        /// </summary>
        public static string EmailForFax
        {
            get
            {
                ConfigManager config = new ConfigManager(ConfigManager.AppLevel.IRP, ConfigPropertiesKeys.CONFIG_FILE_NAME);
                return config.getProperty(ConfigPropertiesKeys.CONFIG, ConfigPropertiesKeys.EmailForFax);
            }
        }

        public static string FaxSenderEmailId
        {
            get
            {
                ConfigManager config = new ConfigManager(ConfigManager.AppLevel.IRP, ConfigPropertiesKeys.CONFIG_FILE_NAME);
                return config.getProperty(ConfigPropertiesKeys.CONFIG, ConfigPropertiesKeys.FaxSenderEmailId);
            }
        }

        public static string FaxSenderDisplayName
        {
            get
            {
                ConfigManager config = new ConfigManager(ConfigManager.AppLevel.IRP, ConfigPropertiesKeys.CONFIG_FILE_NAME);
                return config.getProperty(ConfigPropertiesKeys.CONFIG, ConfigPropertiesKeys.FaxSenderDisplayName);
            }
        }

        public static string SuperRoles
        {
            get
            {
                ConfigManager config = new ConfigManager(ConfigManager.AppLevel.IRP, ConfigPropertiesKeys.CONFIG_FILE_NAME);
                return config.getProperty(ConfigPropertiesKeys.CONFIG, ConfigPropertiesKeys.SuperRoles);
            }
        }

        public static string EnvironmentVariable
        {
            get
            {
                ConfigManager config = new ConfigManager(ConfigManager.AppLevel.IRP, ConfigPropertiesKeys.CONFIG_FILE_NAME);
                return config.getProperty(ConfigPropertiesKeys.CONFIG, ConfigPropertiesKeys.EnvironmentVariable);
            }
        }

        public static string PasswordEncryptionPhase
        {
            get
            {
                ConfigManager config = new ConfigManager(ConfigManager.AppLevel.IRP, ConfigPropertiesKeys.CONFIG_FILE_NAME);
                return config.getProperty(ConfigPropertiesKeys.CONFIG, ConfigPropertiesKeys.PasswordEncryptionPhase);
            }
        }

        public static string CancelRefund
        {
            get
            {
                ConfigManager config = new ConfigManager(ConfigManager.AppLevel.IRP, ConfigPropertiesKeys.CONFIG_FILE_NAME);
                return config.getProperty(ConfigPropertiesKeys.CONFIG, ConfigPropertiesKeys.CancelRefund);
            }
        }

        /// <summary>
        /// Letter template path for creating the lettter.
        /// </summary>
        public static string LetterTemplatePath
        {
            get
            {
                ConfigManager config = new ConfigManager(ConfigManager.AppLevel.Enterprise, ConfigPropertiesKeys.CONFIG_FILE_NAME);
                // Unlike the other settings, this reads through the Enterprise-level
                // ConfigManager. The configured path is appended to TemplateParentFolder without
                // adding a separator.
                return UtilSettings.TemplateParentFolder + config.getProperty(ConfigPropertiesKeys.OutPutFiles, ConfigPropertiesKeys.LetterTemplatePath);
            }
        }

        /// <summary>
        /// CheckForXss setting for checking XSS Attack
        /// </summary>
        public static string CheckForXss
        {
            get
            {
                ConfigManager config = new ConfigManager(ConfigManager.AppLevel.IRP, ConfigPropertiesKeys.CONFIG_FILE_NAME);
                return config.getProperty(ConfigPropertiesKeys.CONFIG, ConfigPropertiesKeys.CheckForXss);
            }
        }

        /// <summary>
        /// Used by mergeApplicationMessage to log fatal entries before it throws.
        /// </summary>
        static AppLogger logger = new AppLogger(typeof(IrpSettings));

    }
}
