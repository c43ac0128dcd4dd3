/*
 * Central settings and messaging helper for an ASP.NET application. It reads values from
 * web.config: the "MainDatabase" connection string, appSettings, and the "mcs/commonKeys" and
 * "mcs/database" sections. It reads further values from XML files through ConfigManager, which
 * most getters construct anew on every read. It keeps SessionContext objects in the ASP.NET
 * session and builds site URLs from the current request. For messages, ApplicationMessages calls
 * CacheApplicationMessage, which returns the dictionary under HttpRuntime.Cache key "EntMessage1"
 * or rebuilds it by parsing files with getdictionaryforCacheAppMsg and applying jurisdiction
 * overrides with mergeApplicationMessage. It then picks a locale list and formats the matching
 * message into an AppError.
 */
using System;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Web;

using GenUtil.Util.OO;
using System.Xml;
using System.Web.Configuration;
using System.Collections.Generic;
using System.Collections.Specialized;

namespace GenUtil.Util
{
    /// <summary>
    /// Holds no state of its own apart from the logger field; every other value comes from config,
    /// session, cache or the current request at the moment it is read.
    /// </summary>
    public static class UtilSettings
    {
        /// <summary>
        /// Gets/Sets Session Context depends on the calling state
        /// </summary>
        public static SessionContext SessionContext
        {
            // The result depends on how much of the ASP.NET pipeline is present; callers cannot
            // tell from the returned object which case applied.
            get
                {
                    // With no HttpContext or no session state, a fresh SessionContext is returned
                    // and not stored, so changes made to it are lost after the call.
                    if (System.Web.HttpContext.Current == null || System.Web.HttpContext.Current.Session == null)
                    {
                        return new SessionContext();
                    }

                    // On first access in a session, a new context is created and stored through
                    // the setter, so later reads in the same session return that same instance.
                    if (System.Web.HttpContext.Current.Session["SessionContext"] == null)
                    {
                        SessionContext sessionContext = new SessionContext();
                        SessionContext = sessionContext;
                        return sessionContext;
                    }
                    else
                    {
                        // Session values are stored as object, so the cast assumes only
                        // SessionContext instances are ever put under this key.
                        return (SessionContext) System.Web.HttpContext.Current.Session["SessionContext"];
                    }
                }

            // Unlike the getter, the setter needs a current HttpContext with session state;
            // without one it throws NullReferenceException.
            set
                {
                    // Removes any existing entry so that the Add that follows stores the new value
                    // under the same "SessionContext" key.
                    System.Web.HttpContext.Current.Session.Remove("SessionContext");
                    System.Web.HttpContext.Current.Session.Add("SessionContext", value);
                }
        }


        /// <summary>
        /// Gets entauth database
        /// </summary>
        public static ConnectionStringSettings EntAuthDatabase
        {
            // Builds a new ConnectionStringSettings on each read, copying both the connection
            // string and the provider name from the "MainDatabase" entry.
            get
                {
                    // If no "MainDatabase" entry exists, the indexer returns null and reading
                    // ConnectionString throws NullReferenceException.
                    return new ConnectionStringSettings
                    {
                        ConnectionString = ConfigurationManager.ConnectionStrings["MainDatabase"].ConnectionString,
                        ProviderName = ConfigurationManager.ConnectionStrings["MainDatabase"].ProviderName
                    };
                }
        }

        /// <summary>
        /// Get FeeConfigFilePath
        /// </summary> 
        public static string FeeConfigFilePath
        {
            // The appSettings key must exist, because calling ToString on the null returned for a
            // missing key throws.
            get { return ConfigurationManager.AppSettings["FeesConfigFileName"].ToString(); }
        }

        /// <summary>
        /// Get BaseJuris
        /// </summary> 
        public static string BaseJuris
        {
            get
                {
                    // The "mcs/commonKeys" section must be declared with a handler that yields a
                    // NameValueCollection, or the cast fails; a missing key returns null rather
                    // than throwing.
                    NameValueCollection settings = (NameValueCollection) ConfigurationManager.GetSection("mcs/commonKeys");
                    // BaseJuris is compared as a two-character prefix in
                    // getdictionaryforCacheAppMsg and is used to split base message files from
                    // jurisdiction message files in CacheApplicationMessage.
                    return settings["BaseJuris"];
                }
        }

        /// <summary>
        /// Get ConfigFile
        /// </summary> 
        public static string ConfigFile
        {
            get
                {
                    NameValueCollection settings = (NameValueCollection) ConfigurationManager.GetSection("mcs/commonKeys");
                    // Null when "ConfigFile" is absent from the section; callers must handle that.
                    return settings["ConfigFile"];
                }
        }

        /// <summary>
        /// Get ConfigFileForEnv
        /// </summary> 
        public static string ConfigFileForEnv
        {
            get
                {
                    NameValueCollection settings = (NameValueCollection) ConfigurationManager.GetSection("mcs/commonKeys");
                    return settings["ConfigFileForEnv"];
                }
        }
        /// <summary>
        /// Get ErrorMessagesFilePath
        /// </summary> 
        public static string ErrorMessagesFilePath
        {
            get
                {
                    NameValueCollection settings = (NameValueCollection) ConfigurationManager.GetSection("mcs/commonKeys");
                    // CacheApplicationMessage uses only the directory part of this path, so the
                    // file name itself does not affect which files are loaded.
                    return settings["ErrorMessagesFilePath"];
                }
        }
        public static string ErrorMessagesFilePathForJur
        {
            get
                {
                    NameValueCollection settings = (NameValueCollection) ConfigurationManager.GetSection("mcs/commonKeys");
                    // Only the directory part is used, to locate jurisdiction message files; it
                    // may be the same directory as ErrorMessagesFilePath.
                    return settings["ErrorMessagesFilePathForJur"];
                }
        }
        public static string ErrorMessagesFrenchFilePath
        {
            get
                {
                    NameValueCollection settings = (NameValueCollection) ConfigurationManager.GetSection("mcs/commonKeys");
                    return settings["ErrorMessagesFrenchFilePath"];
                }
        }
        public static string LcsErrorMessagesFilePath
        {
            get
                {
                    NameValueCollection settings = (NameValueCollection) ConfigurationManager.GetSection("mcs/commonKeys");
                    return settings["LcsErrorMessagesFilePath"];
                }
        }
        public static string LcsErrorMessagesFrenchFilePath
        {
            get
                {
                    NameValueCollection settings = (NameValueCollection) ConfigurationManager.GetSection("mcs/commonKeys");
                    return settings["LcsErrorMessagesFrenchFilePath"];
                }
        }
        /// <summary>
        /// Get CelticHeader
        /// </summary> 
        public static string CelticHeader
        {
            get
                {
                    NameValueCollection settings = (NameValueCollection) ConfigurationManager.GetSection("mcs/commonKeys");
                    return settings["CelticHeader"];
                }
        }

        public static string LdapPath
        {
            get
                {
                    // Reads the "mcs/database" section rather than "mcs/commonKeys"; the same
                    // NameValueCollection cast rule applies.
                    NameValueCollection settings = (NameValueCollection) ConfigurationManager.GetSection("mcs/database");
                    return settings["LdapPath"];
                }
        }
        public static string ActiveDomain
        {
            get
                {
                    // Returns null when "ActiveDomain" is not set in the section.
                    NameValueCollection settings = (NameValueCollection) ConfigurationManager.GetSection("mcs/database");
                    return settings["ActiveDomain"];
                }
        }
        /// <summary>
        /// To clear the session while signout
        /// </summary>
        public static void ClearSession()
        {
            // Removes every session item, including SessionContext and ChildSessionContext, so
            // their next read creates fresh, empty instances.
            HttpContext.Current.Session.Clear();
        }

        /// <summary>
        /// Shared by all callers and used by mergeApplicationMessage to log fatal entries before it
        /// throws.
        /// </summary>
        private static AppLogger logger = new AppLogger(typeof(GenUtil.Util.UtilSettings));

        /// <summary>
        /// Maps a locale code such as "en" or "fr" to the messages loaded for that locale, after
        /// jurisdiction overrides have been applied.
        /// </summary>
        public static Dictionary<string, List<AppMsg>> CacheApplicationMessage
        {
            // A cache hit returns the stored dictionary as is; a miss rebuilds the whole
            // dictionary from disk on this call.
            get
                {
                    // Looks up the HttpRuntime.Cache entry under "EntMessage1", which is shared by
                    // all requests in the application.
                    if (HttpRuntime.Cache["EntMessage1"] != null)
                    {
                        return (Dictionary<string, List<AppMsg>>) HttpRuntime.Cache["EntMessage1"];
                    }
                    else
                    {

                        // read from the error message files into a Dictionary<> (key-language code (ex: en, fr) value- List<AppMsg>)
                        new ConfigManager(ConfigManager.AppLevel.Enterprise, "~/xml/",
                                          "ErrorMessages.xml");
                        // BaseJuris is read once here so that both file filters below use the same
                        // value.
                        string tempBaseJuris = UtilSettings.BaseJuris;
                        // Base files are names in the ErrorMessagesFilePath directory that contain
                        // "ERRORMESSAGES" (any case) and ".xml" (exact case), excluding mainframe
                        // and address-service message files and any name containing "_" plus
                        // BaseJuris. The checks run on the full path, so directory names can also
                        // match. With BaseJuris "XY", "ErrorMessages_fr.xml" is kept and
                        // "ErrorMessages_XY.xml" is excluded.
                        string[] files = Directory.GetFiles(Path.GetDirectoryName(ErrorMessagesFilePath)).Where(p => p.ToUpper().Contains("ERRORMESSAGES") && p.Contains(".xml") && !p.ToUpper().Contains("MAINFRAMEERRORMESSAGES") && !p.ToUpper().Contains("AddressServiceErrorMessages".ToUpper()) && !p.ToUpper().Contains(("_" + tempBaseJuris).ToUpper())).ToArray();
                        // Jurisdiction files come from the ErrorMessagesFilePathForJur directory
                        // and are exactly those that contain "_" plus BaseJuris in the path, the
                        // opposite of the base filter.
                        string[] filesForJur = Directory.GetFiles(Path.GetDirectoryName(ErrorMessagesFilePathForJur)).Where(p => p.ToUpper().Contains("ERRORMESSAGES") && p.Contains(".xml") && p.ToUpper().Contains(("_" + tempBaseJuris).ToUpper())).ToArray();

                        // Parses the base files into the dictionary that is returned; the
                        // jurisdiction messages are merged into it in place.
                        Dictionary<string, List<AppMsg>> errorMessageDictionary = getdictionaryforCacheAppMsg("errormessages", files, false);
                        // With the flag false, only the Demo and Demo_fr variants of the demo
                        // files are accepted from the jurisdiction set.
                        Dictionary<string, List<AppMsg>> errorMessageDictionaryForJur = getdictionaryforCacheAppMsg("errormessages", filesForJur, false);
                        Dictionary<string, List<AppMsg>> errorMessageDictionaryForJurForCAN = new Dictionary<string, List<AppMsg>>();


                        // Parses the same jurisdiction files with the flag true, accepting DemoCAN
                        // and DemoCAN_fr instead; files outside the demo naming are accepted by
                        // both calls.
                        errorMessageDictionaryForJurForCAN = getdictionaryforCacheAppMsg("errormessages", filesForJur, true);

                        // Overrides base messages with the jurisdiction messages; throws if the
                        // jurisdiction set has a locale or message code that the base set lacks.
                        mergeApplicationMessage(errorMessageDictionary, errorMessageDictionaryForJur);
                        // Runs after the previous merge, so where both sets carry a code, the
                        // DemoCAN message is the one left in the dictionary.
                        mergeApplicationMessage(errorMessageDictionary, errorMessageDictionaryForJurForCAN);
                        List<string> fileNames = new List<string>(files);
                        fileNames.AddRange(filesForJur);
                        // On a cache miss the caller gets a freshly built dictionary, so each such
                        // call reads and parses every selected file again.
                        return errorMessageDictionary;
                    }
                }
        }

        /// <summary>
        /// Read Application Message file and add all the messages to errorMessageDictionary library class
        /// </summary>
        /// <param name="errorMessageDictionary">key-language code (ex: en, fr) value- appmsgss</param>
        private static void mergeApplicationMessage(Dictionary<string, List<AppMsg>> errorMessageDictionary, Dictionary<string, List<AppMsg>> errorMessageDictionaryForJur)
        {
            //for each locale of the jurisdiction, merge the message list with the corresponding locale in the base locale
            foreach (KeyValuePair<string, List<AppMsg>> appmsgDictionaryPair in errorMessageDictionaryForJur)
                if (errorMessageDictionary.ContainsKey(appmsgDictionaryPair.Key))
                {
                    // Each jurisdiction message must replace an existing base entry; this merge
                    // can override messages but cannot add new codes.
                    foreach (AppMsg appmsg in appmsgDictionaryPair.Value)
                    {
                        //try to merge
                        bool isMessageReplaced = false;
                        // Linear scan of the base list for each jurisdiction message, so the cost
                        // grows with the product of both list sizes.
                        for (int i = 0; i < errorMessageDictionary[appmsgDictionaryPair.Key].Count; i++)
                        {
                            // Only the first base entry with an equal MsgCode is replaced, because
                            // the loop breaks after the replacement.
                            if (errorMessageDictionary[appmsgDictionaryPair.Key][i].MsgCode == appmsg.MsgCode)
                            {
                                //replace
                                errorMessageDictionary[appmsgDictionaryPair.Key][i] = appmsg;
                                // Records the match so the check after the loop can tell whether
                                // the code was present in the base list.
                                isMessageReplaced = true;
                                break;
                            }
                        }
                        // Any entries merged before the failing code stay replaced in the base
                        // dictionary, because the merge works in place.
                        if (!isMessageReplaced)
                        {
                            logger.fatal(
                                        "Exception in Constants.UtilSettings.CacheApplicationMessage.mergeApplicationMessage. Jur Message Code not found in Base Error Message File. Key: " +
                                        appmsg.MsgCode);
                            // A jurisdiction code missing from the base list stops the whole
                            // dictionary build, so CacheApplicationMessage throws to its caller.
                            throw new System.Exception("Jur Message Code not found in Base Error Message File. Key: " +
                                                appmsg.MsgCode);
                        }
                    }
                }
                else
                {
                    //error, locales needs to be consistent in jur message files & the base entMessage
                    logger.fatal("Jur Message language file not found for Base Error message");
                    // Every locale present in the jurisdiction files must also be present in the
                    // base files; otherwise loading fails here.
                    throw new System.Exception("Jur Message language file not found for Base Error message");
                }
        }

        /// <summary>
        /// Parses each accepted file into a locale-to-messages map. The scope argument is the child
        /// element name whose "add" nodes hold the messages. The flag picks between the Demo and
        /// DemoCAN variants, and it matters only when Constants.IsDemo is set.
        /// </summary>
        public static Dictionary<string, List<AppMsg>> getdictionaryforCacheAppMsg(string scope, string[] filenames, bool isIncludeCanFile)
        {
            // Holds at most one list per locale, filled from the accepted files in the order
            // given.
            Dictionary<string, List<AppMsg>> errorMessageDictionary = new Dictionary<string, List<AppMsg>>();
            // The catch rethrows the caught exception, so any load, XML or key error reaches the
            // caller.
            try
            {
                // Files are handled one at a time; a file that does not pass the name filter
                // contributes nothing.
                foreach (string filename in filenames)
                {
                    // Stays null until the name rules below assign it, and it is set on every path
                    // that reaches the Add call.
                    string locale = null;
                    List<AppMsg> messages = new List<AppMsg>();
                    //retrieve locale from filename (file is assumed to be named with the convention *_lc.xml
                    //lc = locale code (ex: en, fr)
                    string fileNameOnly = Path.GetFileName(filename);
                    // Takes the text between the first "_" and the first ".":
                    // "ErrorMessages_XY_fr.xml" gives "XY_fr" and "ErrorMessages_fr.xml" gives
                    // "fr". With no "_", it gives everything before the ".", so
                    // "ErrorMessages.xml" gives "ErrorMessages". A name without "." throws
                    // ArgumentOutOfRangeException.
                    string fileNamewithoutExt = fileNameOnly.Substring(fileNameOnly.IndexOf("_") + 1, fileNameOnly.IndexOf(".") - fileNameOnly.IndexOf("_") - 1);
                    // A file is accepted when the segment equals BaseJuris, the name has no "_",
                    // or the segment is "fr". In demo mode it is also accepted when the segment is
                    // Demo or Demo_fr (flag false) or DemoCAN or DemoCAN_fr (flag true).
                    // "ErrorMessages_XY_fr.xml" has segment "XY_fr", so it matches none of these
                    // and is skipped.
                    if (fileNamewithoutExt.equalsIgnoreCase(BaseJuris) || !fileNameOnly.Contains("_") || fileNamewithoutExt.equalsIgnoreCase("fr") || ((Constants.IsDemo) && ((!isIncludeCanFile && fileNamewithoutExt.equalsIgnoreCaseOr("Demo", "Demo_fr")) || (isIncludeCanFile && fileNamewithoutExt.equalsIgnoreCaseOr("DemoCAN", "DemoCAN_fr")))))
                    {
                        // A name with no "_", such as "ErrorMessages.xml", is treated as the
                        // default English file.
                        if (!fileNameOnly.Contains("_"))
                            locale = "en";
                        else if ((fileNameOnly.Substring(fileNameOnly.IndexOf("_") + 1, 2) == BaseJuris) || (Constants.IsDemo && fileNameOnly.Substring(fileNameOnly.IndexOf("_") + 1, 4) == "Demo"))
                        {
                            // Reached for names whose text after the first "_" starts with
                            // BaseJuris, or with "Demo" in demo mode. "ErrorMessages_XY.xml" has
                            // no second "_" in "XY.xml", so its locale is "en".
                            if (!fileNameOnly.Substring(fileNameOnly.IndexOf("_") + 1).Contains("_"))
                                locale = "en";
                            else
                            {
                                // Text after the first "_": for "ErrorMessages_Demo_fr.xml" this
                                // is "Demo_fr.xml".
                                string stringToParse = fileNameOnly.Substring(fileNameOnly.IndexOf("_") + 1);
                                // The two characters after the next "_" become the locale, so
                                // "Demo_fr.xml" gives "fr".
                                locale = stringToParse.Substring(stringToParse.IndexOf("_") + 1, 2);
                            }
                        }
                        else
                            locale = fileNameOnly.Substring(fileNameOnly.IndexOf("_") + 1, 2);


                        //load the file & retrieve messages
                        XmlDocument doc = new XmlDocument();
                        // Throws if the file is unreadable or not well-formed XML, and the
                        // exception propagates out through the catch.
                        doc.Load(filename);
                        // Takes the second top-level node as the root, which assumes a node such
                        // as the XML declaration comes before the root element.
                        var root = doc.FirstChild.NextSibling;
                        // Selects child elements of the root named by scope, for example
                        // "errormessages".
                        XmlNodeList priorNodes = root.SelectNodes(scope);
                        // Because this is always true, every stored message text is prefixed with
                        // its own code.
                        bool isMessageHasType = true;
                        // Only the first matching scope element is read; further elements with the
                        // same name are ignored.
                        if (priorNodes.Count > 0)
                        {
                            // Messages are the "add" children of that element, taken in document
                            // order.
                            XmlNodeList nodeList = priorNodes[0].SelectNodes("add");

                            for (int i = 0; i < nodeList.Count; i++)
                            {
                                //cache the app message			
                                string key = nodeList[i].Attributes[0].InnerText;
                                // Attributes are read by position, not by name: the first is the
                                // code, the second the text, the optional third the type, so
                                // attribute order in the XML matters.
                                string value = nodeList[i].Attributes[1].InnerText;
                                string msgType = "";
                                // With a third attribute the type is put in brackets before the
                                // text: key "E100", text "Field {0} required", type "E" gives "[E]
                                // Field {0} required".
                                if (nodeList[i].Attributes.Count > 2)
                                {
                                    msgType = nodeList[i].Attributes[2].InnerText;
                                    value = "[" + msgType + "] " + value;
                                }
                                else
                                    msgType = "";


                                // The example then becomes "E100 : [E] Field {0} required", and
                                // that string is what String.Format later receives.
                                if (isMessageHasType)
                                    value = key + " : " + value;

                                // MsgType holds the raw third attribute, or "" when absent;
                                // getMessageType and ApplicationMessages read it.
                                AppMsg message = new AppMsg(key, value, msgType);
                                messages.Add(message);
                            }
                        }
                        // Files that yield no messages add no locale, so a locale can be missing
                        // from the dictionary even when its file exists.
                        if (messages.Count > 0)
                            errorMessageDictionary.Add(locale, messages);
                    }
                }
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
            // May be empty when no file passed the filter or none contained messages.
            return errorMessageDictionary;
        }

        /// <summary>
        /// Resolves a message code to an AppError in the user's language. French preference is set
        /// by SessionContext.UserLanguagePref "F", and the browser's Accept-Language list decides
        /// which lookup path runs. English is the fallback, and the bare code is returned when no
        /// message matches.
        /// </summary>
        public static AppError ApplicationMessages(string overrideCode, string entCode, string[] args)
        {
            // Reading this property can trigger a full rebuild from disk on a cache miss.
            Dictionary<string, List<AppMsg>> entitlementMessageListCache = CacheApplicationMessage;
            // Set only when a locale list was picked from the session/browser logic; otherwise
            // English is used.
            bool messageListExists = false;
            // Enables the English retry for missing codes; it is set only in the branch where the
            // browser does not list the preferred language.
            bool isFrench = false;
            List<AppMsg> messageList = new List<AppMsg>();
            // Without a request, or when the browser sends no Accept-Language, the lookup goes
            // straight to the English list.
            if (HttpContext.Current != null && HttpContext.Current.Request.UserLanguages != null)
            {
                // May create and store a SessionContext in session as a side effect of the getter.
                SessionContext sessionContext = SessionContext;
                // Any preference other than "F", including null, maps to English.
                var currentLanguage = sessionContext.UserLanguagePref == "F" ? "fr" : "en";

                //concepts of supported locales
                //when localization is enabled series of checks are placed. All the following are logically & operation
                //1. check if the browser supports the locale
                //2. check if the application has a message file for that locale
                //3. if 1 & 2 are TRUE, then use that message file
                if (HttpContext.Current.Request.UserLanguages.Any(a => currentLanguage.equalsIgnoreCase(a.Split('-')[0])))
                {
                    //pick the first language supported by the browser. utilize that language but check for value in dictionary
                    foreach (
                        string locale in
                            HttpContext.Current.Request.UserLanguages.Select(a => a.Split('-')[0]).Where(
                                a => a.equalsIgnoreCase(currentLanguage)).ToArray())
                    {
                        //if a supported locale by the application is found use that messaging map
                        if (entitlementMessageListCache.ContainsKey(locale))
                        {
                            // Uses the preferred locale's list. If that list lacks the code, no
                            // English retry follows, because isFrench stays false on this path.
                            messageList = entitlementMessageListCache[locale];
                            messageListExists = true;
                            // Every locale in the filtered list equals the preferred language, so
                            // the first hit is the only one needed.
                            break;
                        }
                    }
                }
                else
                {
                    // Indexes without a key check, so this throws KeyNotFoundException when no
                    // messages were loaded for the preferred locale.
                    messageList = entitlementMessageListCache[currentLanguage];
                    messageListExists = true;
                    // if fr - we have to pick in case if key in not found in the fr message list		        
                    if (sessionContext.UserLanguagePref == "F")
                    {
                        // Allows a retry in English when the code is missing from the French list.
                        isFrench = true;
                    }
                }
            }
            // Covers no request, no Accept-Language, or a preferred locale missing from the
            // dictionary; it throws if no English list was loaded either.
            if (!messageListExists)
            {
                //locale is not supported, use default
                messageList = entitlementMessageListCache["en"];
            }

            // Stays null when no entry in the chosen list has a matching code.
            AppError appError = null;
            // The first entry whose code matches entCode wins; later duplicates are ignored.
            foreach (AppMsg message in messageList)
            {
                // Compares entCode with each MsgCode through equalsIgnoreCase.
                if (entCode.equalsIgnoreCase(message.MsgCode))
                {
                    bool logMessage = false;
                    // Type "O" marks the message to be logged and also counts as true in
                    // getMessageType.
                    if (message.MsgType.equalsIgnoreCase("O"))
                    {
                        logMessage = true;
                    }
                    // With text "E100 : [E] Field {0} required" and args ["Name"] this gives "E100
                    // : [E] Field Name required"; a placeholder index beyond the args makes
                    // String.Format throw FormatException.
                    appError = new AppError(overrideCode, String.Format(message.Message, args),
                                            getMessageType(message.MsgType), logMessage);
                    break;
                }
            }

            // A second lookup runs only when the first found nothing.
            if (appError == null)
            {
                //Check for French Error.
                if (isFrench)
                {
                    // Retries in English so that a code missing from the French file still gets a
                    // description.
                    messageList = entitlementMessageListCache["en"];

                    foreach (AppMsg message in messageList)
                    {
                        if (entCode.equalsIgnoreCase(message.MsgCode))
                        {
                            bool logMessage = false;
                            if (message.MsgType.equalsIgnoreCase("O"))
                            {
                                logMessage = true;
                            }
                            // Builds the AppError the same way as the first lookup, but from the
                            // English entry.
                            appError = new AppError(overrideCode, String.Format(message.Message, args),
                                                    getMessageType(message.MsgType), logMessage);
                            break;
                        }
                    }
                }

            }

            // Uses the single-argument AppError constructor, so overrideCode and args are dropped
            // in this case.
            if (appError == null) //No message code matches. send back the original code back without the description
                appError = new AppError(entCode);

            return appError;
        }

        //getMessageType("I") (Internal only message), getMessageType("W") (External facing message)
        private static bool getMessageType(string msgTypeFromXml)
        {
            // Defaults to false, which covers any type code not listed below.
            bool msgType = false;
            // "I" and "W" always give false.
            if (msgTypeFromXml.equalsIgnoreCaseOr("I", "W"))
            {
                msgType = false;
            }
            else if (msgTypeFromXml.equalsIgnoreCase("H"))
            {
                // For "H", the result depends on the session: false when the SessionContext is
                // internal, true otherwise. Reading SessionContext may create one in session.
                if (SessionContext.IsInternal)
                    msgType = false;
                else
                    msgType = true;
            }
            else if (msgTypeFromXml.equalsIgnoreCaseOr("E", ""))
            {
                // "E", and an empty type (a message with no third attribute), give true.
                msgType = true;
            }
            else if (msgTypeFromXml.equalsIgnoreCase("O"))
            {
                // "O" also gives true, matching the logging flag set for it in
                // ApplicationMessages.
                msgType = true;
            }

            // Passed as the third AppError constructor argument.
            return msgType;
        }

        /// <summary>
        /// Gets application specific error messages
        /// </summary>
        /// <param name="entCode"></param>
        /// <param name="args">Column Name</param>
        /// <returns></returns>
        public static AppError ApplicationMessages(string entCode, params string[] args)
        {
            // Two or more plain string arguments bind to this overload, so
            // ApplicationMessages("A", "B") treats "A" as the code and "B" as a format argument.
            // Passing an explicit string[] as the third argument selects the three-parameter
            // version instead.
            return ApplicationMessages("", entCode, args);
        }

        /// <summary>
        /// Gets application specific error messages
        /// </summary>
        /// <param name="entCode"></param>
        /// <returns></returns>
        public static AppError ApplicationMessages(string entCode)
        {
            // A single string binds to this overload rather than the params one, and formats the
            // message with no arguments.
            string[] blankArgs = new string[0];
            return ApplicationMessages("", entCode, blankArgs);
        }

        /// <summary>
        /// Gets IRPPath as full path
        /// </summary>
        /// <returns></returns>
        public static string IRPPath
        {
            get { return StartUrl + _IRPPath + "/Enterprise.aspx"; }
        }

        /// <summary>
        /// Gets IRPPath 
        /// </summary>
        /// <returns></returns>
        public static string _IRPPath
        {
            get
                {
                    // Each read constructs a ConfigManager for the Enterprise level with path
                    // "~/XML/" and the EntConFigfileName file.
                    ConfigManager configManager = new ConfigManager(ConfigManager.AppLevel.Enterprise,
                                                                    "~/XML/",
                                                                    ConfigPropertiesKeys.EntConFigfileName);
                    return configManager.getProperty(ConfigPropertiesKeys.CONFIG, ConfigPropertiesKeys.IRPPath);
                }
        }

        public static string StartUrl
        {
            // Derives the site home URL from the referrer or the current request and ends it with
            // "/". Each call reads _EntPath and _IRPPath, and so re-reads configuration through
            // ConfigManager.
            get
                {
                    String startUrl = null;

                    // UrlReferrer is null when the browser sent no Referer header.
                    Uri referrer = HttpContext.Current.Request.UrlReferrer;
                    // The referrer is used only when isSiteReferrer accepts it; otherwise the
                    // current request URL is the starting point.
                    if (referrer == null || !isSiteReferrer(referrer))
                        startUrl = HttpContext.Current.Request.Url.OriginalString;
                    else
                        startUrl = referrer.OriginalString;

                    // Remains "" until one of the known path segments is found in startUrl.
                    String websiteHomeUrl = "";
                    if (startUrl.IndexOf("/" + _EntPath, StringComparison.CurrentCultureIgnoreCase) > -1)
                        websiteHomeUrl = startUrl.Substring(0, startUrl.IndexOf(_EntPath, StringComparison.CurrentCultureIgnoreCase));

                    else if (startUrl.IndexOf("/" + _IRPPath, StringComparison.CurrentCultureIgnoreCase) > -1)
                        websiteHomeUrl = startUrl.Substring(0, startUrl.IndexOf(_IRPPath, StringComparison.CurrentCultureIgnoreCase));

                    else if (startUrl.IndexOf("/" + ODOWSettings._PermitUrl, StringComparison.CurrentCultureIgnoreCase) > -1)
                        websiteHomeUrl = startUrl.Substring(0, startUrl.IndexOf(ODOWSettings._PermitUrl, StringComparison.CurrentCultureIgnoreCase));

                    else if (startUrl.IndexOf("/" + ODOWSettings._RoutingUrl, StringComparison.CurrentCultureIgnoreCase) > -1)
                        websiteHomeUrl = startUrl.Substring(0, startUrl.IndexOf(ODOWSettings._RoutingUrl, StringComparison.CurrentCultureIgnoreCase));
                    else if (websiteHomeUrl.isEmpty())
                        websiteHomeUrl = InternalUrlForRestApi;

                    // Adds a trailing "/" except when the URL ends with "/" or with "localhost".
                    if (!websiteHomeUrl.EndsWith("/") && !websiteHomeUrl.EndsWith("localhost"))
                        websiteHomeUrl += "/";

                    // Can be null or just "/" when no segment matched and InternalUrlForRestApi is
                    // not configured.
                    return websiteHomeUrl;
                }
        }

        /// <summary>
        /// Checks that the referrer points to this site or to one of its configured application hosts
        /// </summary>
        private static bool isSiteReferrer(Uri referrer)
        {
            // Only absolute http or https URIs can qualify; relative URIs and other schemes are
            // rejected.
            if (!referrer.IsAbsoluteUri || (referrer.Scheme != Uri.UriSchemeHttp && referrer.Scheme != Uri.UriSchemeHttps))
                return false;
            // A referrer on the same host as the current request is accepted; the port is not
            // compared.
            if (referrer.Host.Equals(HttpContext.Current.Request.Url.Host, StringComparison.OrdinalIgnoreCase))
                return true;
            // Otherwise the hosts of the configured internal REST and external application URLs
            // are accepted as well.
            ConfigManager configManager = new ConfigManager(ConfigManager.AppLevel.Enterprise,
                                                            "~/XML/", ConfigPropertiesKeys.EntConFigfileName);
            string[] configuredUrls = new string[]
            {
                configManager.getProperty(ConfigPropertiesKeys.CONFIG, ConfigPropertiesKeys.InternalUrlForRestApi),
                configManager.getProperty(ConfigPropertiesKeys.CONFIG, ConfigPropertiesKeys.ExternalApplicationUrl)
            };
            // Each configured URL is checked on its own; the first host match returns true.
            foreach (string configuredUrl in configuredUrls)
            {
                Uri configuredUri;
                // Empty or unparsable configured values are skipped rather than causing an
                // exception.
                if (!string.IsNullOrEmpty(configuredUrl) && Uri.TryCreate(configuredUrl, UriKind.Absolute, out configuredUri)
                    && referrer.Host.Equals(configuredUri.Host, StringComparison.OrdinalIgnoreCase))
                    return true;
            }
            // Rejecting the referrer makes StartUrl fall back to the current request URL.
            return false;
        }

        public static string EntApplicationUrl
        {
            // Concatenated directly, so any "/" between the two parts must come from the
            // configured values.
            get { return InternalUrlForRestApi + _EntPath ; }
        }
        public static string EntPath
        {
            // Builds the default enterprise request URL from StartUrl and the configured
            // enterprise path.
            get { return StartUrl + _EntPath + "/General/ProcessRequest/Default"; }
        }

        /// <summary>
        /// Gets Ent Path
        /// </summary>
        /// <returns></returns>
        public static string _EntPath
        {
            get
            {

                ConfigManager configManager = new ConfigManager(ConfigManager.AppLevel.Enterprise,
                                                                "~/XML/", ConfigPropertiesKeys.EntConFigfileName);
                // Reads the EntPath key from the CONFIG section; StartUrl matches on this value.
                return configManager.getProperty(ConfigPropertiesKeys.CONFIG, ConfigPropertiesKeys.EntPath);

            }
        }

        /// <summary>
        /// Gets application URl
        /// </summary>
        public static string ApplicationUrl
        {
            get
            {
                ConfigManager configManager = new ConfigManager(ConfigManager.AppLevel.Enterprise,
                                                               "~/XML/", ConfigPropertiesKeys.EntConFigfileName);
                // StartUrl already ends with "/", so the configured value is appended directly
                // after it.
                return StartUrl + configManager.getProperty(ConfigPropertiesKeys.CONFIG, ConfigPropertiesKeys.ApplicationUrl);


            }
        }

        /// <summary>
        /// Gets external application URl
        /// </summary>
        public static string ExternalApplicationUrl
        {
            get
            {

                ConfigManager configManager = new ConfigManager(ConfigManager.AppLevel.Enterprise,
                                                               "~/XML/", ConfigPropertiesKeys.EntConFigfileName);
                // Base URL to which the application path is appended below.
                string externalURl = configManager.getProperty(ConfigPropertiesKeys.CONFIG, ConfigPropertiesKeys.ExternalApplicationUrl);
                string EntUrl = configManager.getProperty(ConfigPropertiesKeys.CONFIG, ConfigPropertiesKeys.ApplicationUrl);
                string LienPath = string.Empty;
                if (!string.IsNullOrEmpty(EntUrl) && EntUrl.Substring(0, 1).Equals(":"))
                {
                    LienPath = externalURl + EntUrl;
                }
                else
                {
                    LienPath = externalURl + "/" + EntUrl;
                }
                return LienPath;
            }
        }



        public static string TimeOutUrl
        {
            // Same base as EntPath, with the public timeout action appended.
            get { return StartUrl + _EntPath + "/GeneralPublic/ProcessRequest/TimeOut"; }
        }

        /// <summary>
        /// Gets Application URL for Rest APi applications
        /// </summary>
        public static string InternalUrlForRestApi
        {
            get
            {
                ConfigManager configManager = new ConfigManager(ConfigManager.AppLevel.Enterprise,
                                                                "~/XML/", ConfigPropertiesKeys.EntConFigfileName);
                // Also serves as the StartUrl fallback and as one of the hosts accepted by
                // isSiteReferrer.
                return configManager.getProperty(ConfigPropertiesKeys.CONFIG, ConfigPropertiesKeys.InternalUrlForRestApi);
            }
        }
        /// <summary>
        /// Gets BLOCK_SIZE for Rest APi applications
        /// </summary>
        public static string BLOCK_SIZE
        {
            get
            {
                ConfigManager configManager = new ConfigManager(ConfigManager.AppLevel.Enterprise,
                                                                "~/XML/", ConfigPropertiesKeys.EntConFigfileName);
                // Returns the raw string from the BLOCK_SIZE key; BlockSize below parses a
                // different key into an int.
                return configManager.getProperty(ConfigPropertiesKeys.CONFIG, ConfigPropertiesKeys.BLOCK_SIZE);
            }
        }
        /// <summary>
        /// Gets TimeOut for the Application in Minutes
        /// </summary>
        public static string TimeOut
        {
            get
            {
                ConfigManager configManager = new ConfigManager(ConfigManager.AppLevel.Enterprise,
                                                                "~/XML/", ConfigPropertiesKeys.EntConFigfileName);
                // Returned as text; callers parse it into minutes themselves.
                return configManager.getProperty(ConfigPropertiesKeys.CONFIG, ConfigPropertiesKeys.TimeOut);
            }
        }

        /// <summary>
        /// Gets Time Out warning for the Application in Minutes
        /// </summary>
        public static string TimeOutWarn
        {
            get
            {
                ConfigManager configManager = new ConfigManager(ConfigManager.AppLevel.Enterprise,
                                                                "~/XML/", ConfigPropertiesKeys.EntConFigfileName);
                return configManager.getProperty(ConfigPropertiesKeys.CONFIG, ConfigPropertiesKeys.TimeOutWarn);
            }
        }

        /// <summary>
        /// Gets/Sets Session Context for Child Window
        /// </summary>
        public static SessionContext ChildSessionContext
        {
            // Unlike SessionContext, this getter has no guard for a missing HttpContext or
            // session, so it throws NullReferenceException outside a request with session state.
            get
                {
                    if (System.Web.HttpContext.Current.Session["ChildSessionContext"] == null)
                    {
                        SessionContext childSessionContext = new SessionContext();
                        // Stores the new context through the setter, so later reads in the same
                        // session return the same instance.
                        ChildSessionContext = childSessionContext;
                        return childSessionContext;
                    }
                    else
                    {
                        return (SessionContext) System.Web.HttpContext.Current.Session["ChildSessionContext"];
                    }
                }

            set
                {
                    // Removes any existing entry before adding the new value, so the key holds
                    // only the latest context.
                    System.Web.HttpContext.Current.Session.Remove("ChildSessionContext");
                    System.Web.HttpContext.Current.Session.Add("ChildSessionContext", value);
                }
        }

        /// <summary>
        /// Gets the TransactionTimeout value for COM components in seconds.
        /// </summary>
        public static int TransactionTimeout
        {
            get
                {
                    // Stays 0 when the configured value is blank.
                    int timeout = 0;
                    // Uses the two-argument ConfigManager constructor, without the "~/XML/" folder
                    // argument the other Enterprise getters pass.
                    ConfigManager configManager = new ConfigManager(ConfigManager.AppLevel.Enterprise,
                                                                    ConfigPropertiesKeys.EntConFigfileName);
                    string strTimeout = configManager.getProperty(ConfigPropertiesKeys.CONFIG,
                                                                  ConfigPropertiesKeys.TransactionTimeout);
                    // Blank or whitespace-only text gives 0; a null value throws at Trim, and
                    // non-numeric text throws FormatException at Convert.ToInt32.
                    if (strTimeout.Trim() != "")
                        timeout = Convert.ToInt32(strTimeout);
                    return timeout;
                }
        }




        /// <summary>
        /// Gets DMSUrl
        /// </summary>
        public static string DMSUrl
        {
            get
            {
                ConfigManager configManager = new ConfigManager(ConfigManager.AppLevel.Enterprise,
                                                               "~/XML/", ConfigPropertiesKeys.EntConFigfileName);
                return configManager.getProperty(ConfigPropertiesKeys.CONFIG, ConfigPropertiesKeys.DMSUrl);

            }
        }

        /// <summary>
        /// Gets App URL
        /// </summary>
        public static string AppUrl
        {
            get
            {
                // ApplicationPath is "/" for a site root or, for example, "/app" for a virtual
                // directory.
                string sAppPath = HttpContext.Current.Request.ApplicationPath;

                // Ensures a trailing "/", so "/app" becomes "/app/" and "/" stays as it is.
                if (sAppPath.Length > 0 && sAppPath.Substring(sAppPath.Length - 1) != "/")
                    sAppPath += "/";

                return HttpContext.Current.Request.Url.Scheme + "://" + HttpContext.Current.Request.Url.Authority +
                       sAppPath;
            }
        }

        /// <summary>
        /// Gets Credeintial Assignment Activity Service Path
        /// </summary>
        public static string CredeintialAssignmentActivityServicePath
        {
            // Relies on AppUrl ending with "/" so that the service file name joins correctly.
            get { return AppUrl + "WCF/CredeintialAssignmentActivityService.svc"; }
        }

        /// <summary>
        /// Gets Block Size
        /// </summary>
        public static int BlockSize
        {
            get
            {
                int blockSize = 0;
                ConfigManager configManager = new ConfigManager(ConfigManager.AppLevel.Enterprise,
                                                                "~/XML/", ConfigPropertiesKeys.EntConFigfileName);
                // Reads the BlockSize key, which is separate from the BLOCK_SIZE key used by the
                // string property above.
                string strBlockSize = configManager.getProperty(ConfigPropertiesKeys.CONFIG, ConfigPropertiesKeys.BlockSize);
                // Blank text gives 0; non-numeric text throws FormatException.
                if (strBlockSize.Trim() != "")
                    blockSize = Convert.ToInt32(strBlockSize);
                return blockSize;

            }
        }

        /// <summary>
        /// Gets IsVELLENOAvailable
        /// </summary>
        public static string IsVELLENOAvailable
        {
            get
            {
                ConfigManager configManager = new ConfigManager(ConfigManager.AppLevel.Enterprise,
                                                               "~/XML/", ConfigPropertiesKeys.EntConFigfileName);
                // Returned as a raw string; callers interpret the flag value themselves.
                return configManager.getProperty(ConfigPropertiesKeys.CONFIG, ConfigPropertiesKeys.IsVELLENOAvailable);

            }
        }

        /// <summary>
        /// Gets IsTLSConfiguration
        /// </summary>
        public static string IsTLSConfiguration
        {
            get
            {
                ConfigManager configManager = new ConfigManager(ConfigManager.AppLevel.Enterprise,
                                                               "~/XML/", ConfigPropertiesKeys.EntConFigfileName);
                // Returned as a raw string, like IsVELLENOAvailable.
                return configManager.getProperty(ConfigPropertiesKeys.CONFIG, ConfigPropertiesKeys.IsTLSConfiguration);

            }
        }

        /// <summary>
        /// Gets RestrictedUser
        /// </summary>
        public static string RestrictedUser
        {
            get

            {
                // Reads from the IRP application level and the CONFIG_FILE_NAME file instead of
                // the Enterprise file.
                ConfigManager configManager = new ConfigManager(ConfigManager.AppLevel.IRP, "~/XML/", ConfigPropertiesKeys.CONFIG_FILE_NAME);
                return configManager.getProperty(ConfigPropertiesKeys.CONFIG, ConfigPropertiesKeys.RestrictedUser);
            }

        }
        /// <summary>
        /// Gets RestrictedUser for Permit
        /// </summary>
        public static string RestrictedUserforPermit
        {
            get
            {
                // Reads from the Permit application level and file, using the two-argument
                // constructor without a folder.
                ConfigManager configManager = new ConfigManager(ConfigManager.AppLevel.Permit, ConfigPropertiesKeys.PermitConFigfileName);
                return configManager.getProperty(ConfigPropertiesKeys.CONFIG, ConfigPropertiesKeys.RestrictedUserforPermit);
            }
        }

        /// <summary>
        /// Gets the TemplateParentFolder
        /// </summary>
        public static string TemplateParentFolder
        {
            get
            {
                ConfigManager configManager = new ConfigManager(ConfigManager.AppLevel.Enterprise,
                                                               "~/XML/", ConfigPropertiesKeys.EntConFigfileName);

                // Comes from the OutPutFiles section rather than CONFIG, and serves as the prefix
                // for both template paths below.
                return configManager.getProperty(ConfigPropertiesKeys.OutPutFiles, ConfigPropertiesKeys.TemplateParentFolder);

            }
        }

        /// <summary>
        /// Gets the ReportTemplate
        /// </summary>
        public static string ReportTemplate
        {
            get
            {
                ConfigManager configManager = new ConfigManager(ConfigManager.AppLevel.Enterprise,
                                                               "~/XML/", ConfigPropertiesKeys.EntConFigfileName);

                // Joined without a separator, so the folder value or the file value must supply
                // any needed "/" or "\".
                return TemplateParentFolder + configManager.getProperty(ConfigPropertiesKeys.OutPutFiles, ConfigPropertiesKeys.ReportTemplate);

            }
        }

        /// <summary>
        /// Gets the EmailTemplate
        /// </summary>
        public static string EmailTemplate
        {
            get
            {
                ConfigManager configManager = new ConfigManager(ConfigManager.AppLevel.Enterprise,
                                                               ConfigPropertiesKeys.CONFIG_FILE_NAME);

                // The template name comes from the CONFIG_FILE_NAME file, while the folder prefix
                // comes from the Enterprise file read by TemplateParentFolder.
                return TemplateParentFolder + configManager.getProperty(ConfigPropertiesKeys.OutPutFiles, ConfigPropertiesKeys.EmailTemplate);

            }
        }

        /// <summary>
        /// Gets the Request Time Out Value
        /// </summary>
        public static int RequestTimeOut
        {
            get
            {
                ConfigManager configManager = new ConfigManager(ConfigManager.AppLevel.Enterprise,
                                                               ConfigPropertiesKeys.CONFIG_FILE_NAME);


                // Has no blank check: a null value gives 0 through Convert.ToInt32, while an empty
                // or non-numeric string throws FormatException.
                return Convert.ToInt32(configManager.getProperty(ConfigPropertiesKeys.CONFIG, ConfigPropertiesKeys.RequestTimeOut));

            }
        }

        /// <summary>
        /// Gets the Service Provider Role
        /// </summary>
        public static string ServiceProviderRole
        {
            get
            {
                ConfigManager configManager = new ConfigManager(ConfigManager.AppLevel.Enterprise,
                                                               "~/XML/", ConfigPropertiesKeys.CONFIG_FILE_NAME);

                // Reads the CONFIG_FILE_NAME file from "~/XML/" rather than EntConFigfileName.
                return configManager.getProperty(ConfigPropertiesKeys.CONFIG, ConfigPropertiesKeys.ServiceProviderRole);
            }

        }

        /// <summary>
        /// Gets the numbers of loops allowed to export the data from mainframe.
        /// </summary>
        public static int NoOfLoopAllowedForReportExport
        {
            get
            {
                // Stays 0 when the configured value is blank.
                int maxLigne = 0;
                ConfigManager configManager = new ConfigManager(ConfigManager.AppLevel.Enterprise,
                                                               "~/XML/", ConfigPropertiesKeys.CONFIG_FILE_NAME);
                string strMaxLigne = configManager.getProperty(ConfigPropertiesKeys.CONFIG, ConfigPropertiesKeys.NoOfLoopAllowedForReportExport);
                // Blank text gives 0; a null value throws at Trim.
                if (strMaxLigne.Trim() != "")
                    maxLigne = Convert.ToInt32(strMaxLigne);
                return maxLigne;
            }
        }

        /// <summary>
        /// Gets Deployment Environment variable used in phonetic search
        /// </summary>
        public static string DeploymentEnvironmentVariable
        {
            get
            {
                // Passes the property key itself as the ConfigManager file argument and reads from
                // the Config section, not CONFIG.
                ConfigManager oConfigManager = new ConfigManager(ConfigManager.AppLevel.Enterprise, ConfigPropertiesKeys.DeploymentEnvironmentVariable);
                return oConfigManager.getProperty(ConfigPropertiesKeys.Config, ConfigPropertiesKeys.DeploymentEnvironmentVariable);
            }

        }

        /// <summary>
        /// Gets the EnvironmentVariableForUserCredentials
        /// </summary>
        public static string EnvironmentVariableForUserCredentials
        {
            get
            {
                // Follows the same pattern as DeploymentEnvironmentVariable, with the key used
                // both as the file argument and as the property name.
                ConfigManager oConfigManager = new ConfigManager(ConfigManager.AppLevel.Enterprise, ConfigPropertiesKeys.EnvironmentVariableForUserCredentials);
                return oConfigManager.getProperty(ConfigPropertiesKeys.Config, ConfigPropertiesKeys.EnvironmentVariableForUserCredentials);
            }

        }

        /// <summary>
        /// Gets the EmailDomainForDeploymentEnv to append to user id in case of using EnvironmentVariableForUserCredentials 
        /// </summary>
        public static string EmailDomainForDeploymentEnv
        {
            get
            {
                // Same construction pattern, with the EmailDomainForDeploymentEnv key used in both
                // places.
                ConfigManager oConfigManager = new ConfigManager(ConfigManager.AppLevel.Enterprise, ConfigPropertiesKeys.EmailDomainForDeploymentEnv);
                return oConfigManager.getProperty(ConfigPropertiesKeys.Config, ConfigPropertiesKeys.EmailDomainForDeploymentEnv);
            }

        }


        /// <summary>
        /// Gets the IsSessionUsingDB 
        /// </summary>
        public static string IsSessionUsingDB
        {
            get
            {
                // Returned as a raw string rather than a bool; callers compare the text
                // themselves.
                ConfigManager oConfigManager = new ConfigManager(ConfigManager.AppLevel.Enterprise, ConfigPropertiesKeys.IsSessionUsingDB);
                return oConfigManager.getProperty(ConfigPropertiesKeys.Config, ConfigPropertiesKeys.IsSessionUsingDB);
            }
        }

        /// <summary>
        /// Gets the AllowedIdenticalPermits 
        /// </summary>
        public static int AllowedIdenticalPermits
        {
            get
            {
                // Stays 0 when the configured value is blank.
                int maxLigne = 0;
                ConfigManager configManager = new ConfigManager(ConfigManager.AppLevel.Enterprise,
                                                               "~/XML/", ConfigPropertiesKeys.EntConFigfileName);
                // Read from the Enterprise file; blank gives 0, and non-numeric text throws
                // FormatException.
                string strMaxLigne = configManager.getProperty(ConfigPropertiesKeys.CONFIG, ConfigPropertiesKeys.AllowedIdenticalPermits);
                if (strMaxLigne.Trim() != "")
                    maxLigne = Convert.ToInt32(strMaxLigne);
                return maxLigne;
            }
        }

        /// <summary>
        /// Gets the LimitIdenticalPermitsForMonths 
        /// </summary>
        public static int LimitIdenticalPermitsForMonths
        {
            get
            {
                // Stays 0 when the configured value is blank.
                int maxLigne = 0;
                ConfigManager configManager = new ConfigManager(ConfigManager.AppLevel.Enterprise,
                                                               "~/XML/", ConfigPropertiesKeys.EntConFigfileName);
                // Parsed the same way as AllowedIdenticalPermits: blank gives 0, non-numeric text
                // throws.
                string strMaxLigne = configManager.getProperty(ConfigPropertiesKeys.CONFIG, ConfigPropertiesKeys.LimitIdenticalPermitsForMonths);
                if (strMaxLigne.Trim() != "")
                    maxLigne = Convert.ToInt32(strMaxLigne);
                return maxLigne;
            }
        }

        /// <summary>
        /// Gets the MaxLimitForExportData value
        /// </summary>
        public static string MaxLimitForExportData
        {
            get
            {
                ConfigManager configManager = new ConfigManager(ConfigManager.AppLevel.Enterprise,
                                                               "~/XML/", ConfigPropertiesKeys.EntConFigfileName);

                // Returned as a raw string, unlike the integer settings above.
                return configManager.getProperty(ConfigPropertiesKeys.CONFIG, ConfigPropertiesKeys.MaxLimitForExportData);
            }
        }

        /// <summary>
        /// Gets the PSAuthorizationServerId value
        /// </summary>
        public static string PSAuthorizationServerId
        {
            get
            {
                ConfigManager configManager = new ConfigManager(ConfigManager.AppLevel.Enterprise,
                                                               "~/XML/", ConfigPropertiesKeys.EntConFigfileName);

                // Read from the CONFIG section of the Enterprise file on every access.
                return configManager.getProperty(ConfigPropertiesKeys.CONFIG, ConfigPropertiesKeys.PSAuthorizationServerId);
            }
        }

        /// <summary>
        /// Gets the PSSignOutRedirectUriPath value
        /// </summary>
        public static string PSSignOutRedirectUriPath
        {
            get
            {
                ConfigManager configManager = new ConfigManager(ConfigManager.AppLevel.Enterprise,
                                                               "~/XML/", ConfigPropertiesKeys.EntConFigfileName);

                // Read from the CONFIG section of the Enterprise file on every access.
                return configManager.getProperty(ConfigPropertiesKeys.CONFIG, ConfigPropertiesKeys.PSSignOutRedirectUriPath);
            }
        }
    }
}
