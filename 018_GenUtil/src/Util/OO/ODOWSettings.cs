/*
 * Exposes application settings as static read-only properties. Most of them build a
 * PermitConfigManager or ConfigManager against one of several XML config files on each read and
 * return one named value; the others read sections and connection strings from the standard .NET
 * configuration system. Path properties join a configured base folder (CurrentDirectory or
 * TemplateParentFolder) to a relative value by plain concatenation, so the base value must supply
 * any separator the relative value lacks. Per-user state (two SessionContext objects and a Status
 * string) lives in ASP.NET session state and needs a live HttpContext. One validation XML file is
 * loaded once into HttpRuntime.Cache, tied to a file dependency, and several distance and weight
 * properties query it. Two loader methods turn language-suffixed message files into per-language
 * lookup tables.
 */
#region Namespaces

using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Configuration;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Web;
using System.Xml.Linq;
using System.Web.Security;
using System.Data;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Xml.XPath;
using System.Net.Mail;
using System.Web.Caching;
using System.Xml;
using System.Data.OleDb;

#endregion

namespace GenUtil.Util.OO
{
    public class ODOWSettings
    {
        /// <summary>
        /// Reads the invoicesetting section through a PermitConfigManager built with its
        /// parameterless constructor, unlike the many properties further down that pass a folder
        /// and file name. A new manager is built on each read and this class keeps nothing between
        /// calls, so the returned value reflects whatever the manager reports at that moment.
        /// </summary>
        public static string CelticAddLine3
        {
            get
            {
                PermitConfigManager cmgr = new PermitConfigManager();
                return cmgr.getProperty("invoicesetting", "CelticAddLine3");

            }
        }

        #region Constants

        /// <summary>
        /// The config key here is PermitApprovalEditMatrix, not the property name, so searching the
        /// config for the property name will not find the entry; the value is returned as stored,
        /// with no base folder prepended.
        /// </summary>
        public static string PermitApprovalEditXmlPath
        {
            get
            {
                PermitConfigManager cmgr = new PermitConfigManager();
                return cmgr.getProperty("directory", "PermitApprovalEditMatrix");
            }
        }
        /// <summary>
        /// Directory-section lookup through the parameterless manager; whether the stored path is
        /// absolute or relative is left entirely to the config value.
        /// </summary>
        public static string PermitSpecificationXmlPath
        {
            get
            {
                PermitConfigManager cmgr = new PermitConfigManager();
                return cmgr.getProperty("directory", "PermitSpecificationXmlPath");
            }
        }
        /// <summary>
        /// Same directory section and parameterless manager as the two properties above, returned
        /// unchanged to the caller.
        /// </summary>
        public static string GenericPermitRuleXmlPath
        {
            get
            {
                PermitConfigManager cmgr = new PermitConfigManager();
                return cmgr.getProperty("directory", "GenericPermitRuleXmlPath");
            }
        }
        /// <summary>
        /// Uses the general ConfigManager at Permit level instead of PermitConfigManager, and takes
        /// both section and key from Util.ConfigPropertiesKeys, so it reads a different key set
        /// than the Permit-specific properties around it.
        /// </summary>
        public static string OOConvertUserId
        {
            get
            {
                ConfigManager cmgr = new ConfigManager(Util.ConfigManager.AppLevel.Permit, Util.ConfigPropertiesKeys.CONFIG_FILE_NAME);
                return cmgr.getProperty(Util.ConfigPropertiesKeys.CONFIG, Util.ConfigPropertiesKeys.OOConvertUserId);



            }
        }

        public static string LdapPath
        {

            // GetSection returns null when mcs/database is not declared, and indexing that null
            // cast then throws NullReferenceException; a declared section without a LdapPath key
            // returns null instead of throwing.
            get { return ((NameValueCollection)ConfigurationManager.GetSection("mcs/database"))["LdapPath"]; }

        }

        /// <summary>
        /// Same mcs/database section as LdapPath, so the same rule holds: a missing section throws,
        /// while a missing ActiveDomain key quietly yields null.
        /// </summary>
        public static string ActiveDomain
        {
            get { return ((NameValueCollection)ConfigurationManager.GetSection("mcs/database"))["ActiveDomain"]; }
        }

        /// <summary>
        /// Another directory-section value returned as stored, with no CurrentDirectory or
        /// TemplateParentFolder prefix, unlike the output-file paths further down.
        /// </summary>
        public static string WarningAndEscortsXmlPath
        {
            get
            {
                PermitConfigManager cmgr = new PermitConfigManager();
                return cmgr.getProperty("directory", "WarningAndEscortsXmlPath");
            }
        }

        /// <summary>
        /// The config key is KSFaxno while the property is named KSFax; the literal is passed
        /// straight to the manager, so renaming the config entry means changing this string too.
        /// </summary>
        public static string KSFax
        {
            get
            {
                PermitConfigManager cmgr = new PermitConfigManager();
                return cmgr.getProperty("invoicesetting", "KSFaxno");
            }
        }
        /// <summary>
        /// Invoice phone number looked up by literal key in invoicesetting; no formatting or
        /// trimming is applied here.
        /// </summary>
        public static string KSPhoneno
        {
            get
            {
                PermitConfigManager cmgr = new PermitConfigManager();
                return cmgr.getProperty("invoicesetting", "KSPhoneno");
            }
        }
        /// <summary>
        /// Header and address lines for invoices are direct lookups by literal key in the
        /// invoicesetting section; each property returns one stored string and leaves layout to the
        /// caller.
        /// </summary>
        public static string CelticHeader1
        {
            get
            {
                PermitConfigManager cmgr = new PermitConfigManager();
                return cmgr.getProperty("invoicesetting", "CelticHeader1");
            }
        }

        /// <summary>
        /// First of three address lines; the lines are independent keys, so one can be blank in the
        /// config without affecting the others.
        /// </summary>
        public static string CelticAddLine1
        {
            get
            {
                PermitConfigManager cmgr = new PermitConfigManager();
                return cmgr.getProperty("invoicesetting", "CelticAddLine1");
            }
        }

        /// <summary>
        /// Second address line, read the same way as the first and third.
        /// </summary>
        public static string CelticAddLine2
        {
            get
            {
                PermitConfigManager cmgr = new PermitConfigManager();
                return cmgr.getProperty("invoicesetting", "CelticAddLine2");
            }
        }

        public static string FaxXmlFilePath
        {

            // Reads mcs/FaxSettings rather than mcs/database; if that section is not declared,
            // GetSection gives null and the indexer throws NullReferenceException.
            get { return ((NameValueCollection)ConfigurationManager.GetSection("mcs/FaxSettings"))["FaxXmlFilePath"]; }
        }

        public static string FaxAttachFilePath
        {
            // Same mcs/FaxSettings section as FaxXmlFilePath; a missing key returns null rather
            // than an empty string.
            get { return ((NameValueCollection)ConfigurationManager.GetSection("mcs/FaxSettings"))["FaxAttachFilePath"]; }
        }

        /// <summary>
        /// The only property in this class that reads the generic section of the config.
        /// </summary>
        public static string ODOWTabImagePath
        {
            get
            {
                PermitConfigManager cmgr = new PermitConfigManager();
                return cmgr.getProperty("generic", "ODOWTabImagePath");
            }
        }

        /// <summary>
        /// Copies the connection string and provider name into a new ConnectionStringSettings, so
        /// each read hands the caller its own object and changes made to it stay local. If no
        /// McsAuthDatabase entry exists, the indexer yields null and the first member access throws
        /// NullReferenceException.
        /// </summary>
        public static ConnectionStringSettings McsAuthDatabase
        {
            get
            {
                ConnectionStringSettings cs = new ConnectionStringSettings();

                cs.ConnectionString = ConfigurationManager.ConnectionStrings["McsAuthDatabase"].ConnectionString;
                cs.ProviderName = ConfigurationManager.ConnectionStrings["McsAuthDatabase"].ProviderName;
                return cs;
            }
        }

        public static string Version
        {
            // Version comes back as raw text from mcs/commonKeys; no parsing or comparison happens
            // here.
            get { return ((NameValueCollection)ConfigurationManager.GetSection("mcs/commonKeys"))["Version"]; }
        }

        /// <summary>
        /// Reads the same connection-string entry as the unsuffixed GeoDatabase property further
        /// down, so the two return equal but separate objects on every read.
        /// </summary>
        public static ConnectionStringSettings GeoDatabaseCELTICGIS_18
        {
            get
            {
                ConnectionStringSettings cs = new ConnectionStringSettings();

                cs.ConnectionString = ConfigurationManager.ConnectionStrings["GeoDatabaseCELTICGIS"].ConnectionString;
                cs.ProviderName = ConfigurationManager.ConnectionStrings["GeoDatabaseCELTICGIS"].ProviderName;
                return cs;
            }
        }

        public static string MetricUnit
        {
            // MetricUnit is returned as text, so callers that branch on it must match the exact
            // configured spelling and case.
            get { return ((NameValueCollection)ConfigurationManager.GetSection("mcs/commonKeys"))["MetricUnit"]; }
        }

        /// <summary>
        /// Fresh copy per read, as with the other connection-string properties; a missing entry
        /// throws NullReferenceException at the first lookup.
        /// </summary>
        public static ConnectionStringSettings GeoDatabaseCELTICGIS
        {
            get
            {
                ConnectionStringSettings cs = new ConnectionStringSettings();

                cs.ConnectionString = ConfigurationManager.ConnectionStrings["GeoDatabaseCELTICGIS"].ConnectionString;

                cs.ProviderName = ConfigurationManager.ConnectionStrings["GeoDatabaseCELTICGIS"].ProviderName;
                return cs;
            }
        }

        /// <summary>
        /// A declared mcs/commonKeys section without this key gives null; an undeclared section
        /// throws when indexed.
        /// </summary>
        public static string CorrespondHeader
        {
            // Returns the CorrespondHeader from the config file
            get { return ((NameValueCollection)ConfigurationManager.GetSection("mcs/commonKeys"))["CorrespondHeader"]; }
        }

        /// <summary>
        /// Keeps its object in session under the key ChildSessionContext, separate from the key
        /// used by the SessionContext property, so writing one leaves the other untouched.
        /// </summary>
        public static SessionContext ChildSessionContext
        {
            /// <summary>
            /// Returns the SessionContext object from the User Session, if this is the first time the SessionContext object is being
            /// accessed, a new SessionContext object is created and stored in then User Session. This ensures atleast a new empty SessionContext
            /// object is always returned to the caller.
            /// </summary>

            get
            {
                SessionContext dctx;
                // HttpContext.Current is null outside a request thread and Session is null where
                // session state is disabled; either case throws here instead of returning a new
                // context.
                if (HttpContext.Current.Session["ChildSessionContext"] == null)
                {
                    dctx = new SessionContext();
                    // Storing through the setter on first read means later reads in the same
                    // session get this same instance, so changes callers make to it persist for
                    // the session.
                    ChildSessionContext = dctx;
                }
                else
                {
                    dctx = (SessionContext)HttpContext.Current.Session["ChildSessionContext"];
                }
                return dctx;
            }
            set//setter for SessionContext
            {
                // Remove followed by Add leaves exactly one entry under the key. Assigning null
                // stores a null value, which the getter treats as absent and replaces with a fresh
                // context on the next read.
                HttpContext.Current.Session.Remove("ChildSessionContext");
                // Add new item to session state.
                HttpContext.Current.Session.Add("ChildSessionContext", value);
            }
        }

        /// <summary>
        /// Read from mcs/commonKeys like CorrespondHeader; both are plain text values with the same
        /// null and missing-section behaviour.
        /// </summary>
        public static string CelticHeader
        {
            // Returns the CelticHeader from the config file
            get { return ((NameValueCollection)ConfigurationManager.GetSection("mcs/commonKeys"))["CelticHeader"]; }
        }

        /// <summary>
        /// Copied from the connection-string entry named MainDatabase, which differs from the
        /// property name; a missing entry throws NullReferenceException.
        /// </summary>
        public static ConnectionStringSettings PermitMainDatabase
        {
            get
            {
                ConnectionStringSettings cs = new ConnectionStringSettings();

                cs.ConnectionString = ConfigurationManager.ConnectionStrings["MainDatabase"].ConnectionString;

                cs.ProviderName = ConfigurationManager.ConnectionStrings["MainDatabase"].ProviderName;
                return cs;
            }
        }

        /// <summary>
        /// Status is kept trimmed in session; the getter returns an empty string rather than null
        /// when nothing is stored, so callers can test Length without a null check.
        /// </summary>
        public static string Status
        {
            get
            {
                if (HttpContext.Current.Session["Status"] != null)
                {
                    return HttpContext.Current.Session["Status"].ToString();
                }
                else
                    return "";
            }
            set
            {
                // The length test runs before trimming: "  OK " has length 5 and is stored as
                // "OK", while "   " has length 3 and is stored as an empty string rather than
                // removing the key. Passing null throws NullReferenceException here.
                if (value.Length != 0)
                {
                    // HttpSessionState.Add overwrites an existing item with the same name, so this
                    // branch replaces any earlier Status value.
                    HttpContext.Current.Session.Add("Status", value.Trim());
                }
                else
                {
                    // Clearing the key makes the getter fall back to its empty-string result.
                    HttpContext.Current.Session.Remove("Status");
                }
            }
        }

        /// <summary>
        /// The key is WorkFlowEditMatrix, not the property name; the value is returned without any
        /// base folder.
        /// </summary>
        public static string WorkFlowEditMatrixEditXmlPath
        {
            get
            {
                PermitConfigManager cmgr = new PermitConfigManager();
                return cmgr.getProperty("directory", "WorkFlowEditMatrix");
            }
        }

        public static string ProtocolPath
        {
            get { return ((NameValueCollection)ConfigurationManager.GetSection("mcs/database"))["Protocol"] + "://"; }
        }

        /// <summary>
        /// BaseJurisDetails and BaseJuris are separate keys in mcs/commonKeys, each returned
        /// exactly as stored.
        /// </summary>
        public static string BaseJurisDetails
        {
            get { return ((NameValueCollection)ConfigurationManager.GetSection("mcs/commonKeys"))["BaseJurisDetails"]; }
        }

        public static string BaseJuris
        {
            // Same section and lookup rules as BaseJurisDetails.
            get { return ((NameValueCollection)ConfigurationManager.GetSection("mcs/commonKeys"))["BaseJuris"]; }
        }

        /// <summary>
        /// Follows the same lazy create-and-store pattern as ChildSessionContext, under the key
        /// SessionContext.
        /// </summary>
        public static SessionContext SessionContext
        {
            /// <summary>
            /// Returns the SessionContext object from the User Session, if this is the first time the SessionContext object is being
            /// accessed, a new SessionContext object is created and stored in then User Session. This ensures atleast a new empty SessionContext
            /// object is always returned to the caller.
            /// </summary>

            get
            {
                SessionContext dctx;
                // Any non-null value under this key is cast back to SessionContext; an object of
                // another type stored under the same key would make the cast throw
                // InvalidCastException.
                if (HttpContext.Current.Session["SessionContext"] == null)
                {
                    dctx = new SessionContext();
                    // The property shares its name with its type: new SessionContext() above names
                    // the type, while this assignment calls the property setter.
                    SessionContext = dctx;
                }
                else
                {
                    dctx = (SessionContext)HttpContext.Current.Session["SessionContext"];
                }
                return dctx;
            }
            set//setter for SessionContext
            {
                HttpContext.Current.Session.Remove("SessionContext");
                // Add new item to session state.
                HttpContext.Current.Session.Add("SessionContext", value);
            }
        }

        /// <summary>
        /// MaxYear, MaxYearForSamllDate and MinYear read the CONFIG section of the file named by
        /// PermitConfigPropertiesKeys.CONFIG_FILE_NAME, not the ODOW file, and return strings that
        /// callers must parse.
        /// </summary>
        public static string MaxYear
        {
            get
            {
                var cmgr = new PermitConfigManager(PermitConfigPropertiesKeys.CONFIG_FILE_NAME);
                return cmgr.getProperty(PermitConfigPropertiesKeys.CONFIG, PermitConfigPropertiesKeys.MaxYear);
            }
        }

        /// <summary>
        /// Separate key from MaxYear; the two can hold different limits, and nothing here relates
        /// one to the other.
        /// </summary>
        public static string MaxYearForSamllDate
        {
            get
            {
                var cmgr = new PermitConfigManager(PermitConfigPropertiesKeys.CONFIG_FILE_NAME);
                return cmgr.getProperty(PermitConfigPropertiesKeys.CONFIG, PermitConfigPropertiesKeys.MaxYearForSamllDate);


            }
        }


        /// <summary>
        /// Lower bound read the same way as MaxYear; ordering between the bounds is left to
        /// callers.
        /// </summary>
        public static string MinYear
        {
            get
            {
                var cmgr = new PermitConfigManager(PermitConfigPropertiesKeys.CONFIG_FILE_NAME);
                return cmgr.getProperty(PermitConfigPropertiesKeys.CONFIG, PermitConfigPropertiesKeys.MinYear);
            }
        }

        /// <summary>
        /// Builds one key-to-message table per input file and files the tables under a two-letter
        /// language code taken from the file name, so a caller can pick messages by language. Files
        /// are processed in array order, and the ShowErrorCode flag decides whether messages are
        /// prefixed with their key. An empty filenames array yields an empty result; any load,
        /// parse or duplicate-key error propagates and no partial result is returned.
        /// </summary>
        public static Dictionary<string, Dictionary<string, string>> getdictionaryforCache(string scope, string[] filenames)
        {
            var cacheDictionary = new Dictionary<string, Dictionary<string, string>>();

            try
            {
                // Only the file-name part of each path is checked. "Messages_fr.xml" gives "fr",
                // while "app_msg_fr.xml" gives "ms" because the first underscore is used. A name
                // with fewer than two characters after its first underscore, such as "file_x",
                // makes Substring throw ArgumentOutOfRangeException. Two files mapping to the same
                // code, including two files without an underscore, make the later
                // cacheDictionary.Add throw ArgumentException.
                foreach (string filename in filenames)
                {
                    //To get the filename and language info
                    string fname = null;
                    //As filename and language are delimited with '_'
                    if (!Path.GetFileName(filename).Contains("_"))
                    {
                        //here assuming default language is English
                        fname = "en";
                    }
                    else
                    {
                        //It will give the two characters after '_' from "filename_en.xml", it means "en" as output
                        fname = Path.GetFileName(filename).Substring(Path.GetFileName(filename).IndexOf("_") + 1, 2);
                    }
                    //Dictionary for each file
                    Dictionary<string, string> dictForFilename = new Dictionary<string, string>();
                    //New changes to get the key and message from key file
                    XmlDocument doc = new XmlDocument();
                    // Load throws for a missing file or malformed XML. The scope query below runs
                    // on FirstChild.NextSibling, so the file needs one node, such as an XML
                    // declaration, before its root element; if the root is the first child and
                    // nothing follows it, NextSibling is null and the query throws
                    // NullReferenceException.
                    doc.Load(filename);

                    //To get xml file information under the scope node
                    XmlNodeList xmlNodeList = doc.FirstChild.NextSibling.SelectNodes(scope);

                    // A table is stored for the language even when the scope matches nothing, so
                    // that language still appears in the result with no entries.
                    dictForFilename = new Dictionary<string, string>();

                    // Opens the ODOW config under ~/XML/ separately from the message file, and
                    // does so again for every file in the loop.
                    var getper = new PermitConfigManager("~/XML/", PermitConfigPropertiesKeys.ODOW_CONFIG_FILE_NAME);
                    var isShowErrorCode = false;
                    // Only the exact string "Y" turns the key prefix on; "y", "Yes" or any other
                    // value leaves messages unprefixed.
                    if (getper.getProperty(PermitConfigPropertiesKeys.ODOWCONFIG, "ShowErrorCode") == "Y")
                    {
                        isShowErrorCode = true;
                    }
                    //If the xml has any child node for scope "mcs/errorCodeMappings"
                    if (xmlNodeList.Count > 0)
                    {

                        // Only the first node matched by scope is read, and its add children are
                        // read by attribute position, not name: the first attribute is the key,
                        // the second the message. With the prefix on, key E101 and message Invalid
                        // date produce "E101 : Invalid date". A repeated key in one file makes Add
                        // throw ArgumentException, and an add element with fewer than two
                        // attributes throws on the index.
                        if (!isShowErrorCode)
                        {
                            //To read the each node
                            for (int i = 0; i < xmlNodeList[0].SelectNodes("add").Count; i++)
                            {
                                //To add the key and message from the config file
                                dictForFilename.Add(xmlNodeList[0].SelectNodes("add")[i].Attributes[0].InnerText, xmlNodeList[0].SelectNodes("add")[i].Attributes[1].InnerText);
                            }
                        }
                        else
                        {
                            //To read the each node
                            for (int i = 0; i < xmlNodeList[0].SelectNodes("add").Count; i++)
                            {
                                //To add the key and message from the config file
                                dictForFilename.Add(xmlNodeList[0].SelectNodes("add")[i].Attributes[0].InnerText, xmlNodeList[0].SelectNodes("add")[i].Attributes[0].InnerText + " : " + xmlNodeList[0].SelectNodes("add")[i].Attributes[1].InnerText);
                            }

                        }
                    }

                    //To add the new dictionary to common dictionary
                    cacheDictionary.Add(fname, dictForFilename);
                }
            }
            catch (Exception ex)
            {
                //To raise the exception to the calling page
                throw ex;
            }
            //To return the cacheDictionary
            return cacheDictionary;
        }

        /// <summary>
        /// Uses the same file-to-language mapping, ShowErrorCode handling and error behaviour as
        /// getdictionaryforCache. Each language maps to a list of McsAppMsg objects carrying code,
        /// message and an optional type, kept in file order. Because the list is never keyed, a
        /// repeated code within one file is kept rather than rejected, but two files resolving to
        /// the same language code still make the final Add throw ArgumentException.
        /// </summary>
        public static Dictionary<string, List<McsAppMsg>> getdictionaryforCacheAppMsg(string scope, string[] filenames)
        {
            var cacheDictionary = new Dictionary<string, List<McsAppMsg>>();

            try
            {
                // The language code comes from the file name by the same rule as in the sibling
                // loader: no underscore gives "en", otherwise the two characters after the first
                // underscore.
                foreach (string filename in filenames)
                {
                    //To get the filename and language info
                    string fname = null;
                    //As filename and language are delimited with '_'
                    if (!Path.GetFileName(filename).Contains("_"))
                    {
                        //here assuming default language is English
                        fname = "en";
                    }
                    else
                    {
                        //It will give the two characters after '_' from "filename_en.xml", it means "en" as output
                        fname = Path.GetFileName(filename).Substring(Path.GetFileName(filename).IndexOf("_") + 1, 2);
                    }
                    //Dictionary for each file
                    List<McsAppMsg> dictAppMsgForFilename = new List<McsAppMsg>();
                    //New changes to get the key and message from key file
                    XmlDocument doc = new XmlDocument();
                    // A missing or malformed file throws here and ends the whole call, discarding
                    // the lists already built for earlier files.
                    doc.Load(filename);

                    //To get xml file information under the scope node
                    XmlNodeList xmlNodeList = doc.FirstChild.NextSibling.SelectNodes(scope);

                    var getper = new PermitConfigManager("~/XML/", PermitConfigPropertiesKeys.ODOW_CONFIG_FILE_NAME);
                    var isShowErrorCode = false;
                    // As in the sibling loader, only the exact string "Y" switches the code prefix
                    // on.
                    if (getper.getProperty(PermitConfigPropertiesKeys.ODOWCONFIG, "ShowErrorCode") == "Y")
                    {
                        isShowErrorCode = true;
                    }
                    //If the xml has any child node for scope "mcs/errorCodeMappings"
                    if (xmlNodeList.Count > 0)
                    {
                        //To read the each node
                        for (int i = 0; i < xmlNodeList[0].SelectNodes("add").Count; i++)
                        {
                            // The code is the first attribute by position, whatever its name is in
                            // the XML.
                            var code = xmlNodeList[0].SelectNodes("add")[i].Attributes[0].InnerText;
                            var msg = "";
                            if (!isShowErrorCode)
                            {
                                msg = xmlNodeList[0].SelectNodes("add")[i].Attributes[1].InnerText;
                            }
                            else
                            {
                                // With the prefix on, code E101 and message Invalid date become
                                // "E101 : Invalid date"; the code field passed to McsAppMsg stays
                                // unprefixed.
                                msg = code + " : " + xmlNodeList[0].SelectNodes("add")[i].Attributes[1].InnerText;
                            }
                            //To add the key and message from the config file
                            var type = "";
                            // The third attribute is optional; with only two attributes, the type
                            // is an empty string, so the type passed on is never null.
                            if (xmlNodeList[0].SelectNodes("add")[i].Attributes.Count > 2)
                            {
                                type = xmlNodeList[0].SelectNodes("add")[i].Attributes[2].InnerText;
                            }
                            else
                            {
                                type = "";
                            }
                            McsAppMsg AppMsg = new McsAppMsg(code, msg, type);
                            dictAppMsgForFilename.Add(AppMsg);
                        }
                    }
                    // Added even when the list is empty, so a file whose scope matched nothing
                    // still registers its language code.
                    cacheDictionary.Add(fname, dictAppMsgForFilename);
                }
            }
            catch (Exception ex)
            {
                //To raise the exception to the calling page
                throw ex;
            }
            //To return the cacheDictionary
            return cacheDictionary;
        }

        public static string RoutingUrl
        {
            get
            {

                // Joins the start URL and the configured routing path by plain concatenation. A
                // start value ending in "/" plus "Routing.aspx" gives one slash; if both sides
                // carry a slash, the result has two, and if neither does, the parts run together.
                return UtilSettings.StartUrl + _RoutingUrl;
            }
        }
        public static string _RoutingUrl
        {
            get
            {

                // The relative routing path alone, read from ODOWCONFIG in the ODOW file under
                // ~/XML/; RoutingUrl prepends the start URL to it.
                var cmgr = new PermitConfigManager("~/XML/", PermitConfigPropertiesKeys.ODOW_CONFIG_FILE_NAME);

                return cmgr.getProperty(PermitConfigPropertiesKeys.ODOWCONFIG, PermitConfigPropertiesKeys.RoutingUrl);
            }
        }

        public static string ArcGISUserId
        {
            get
            {
                // The user id and the password below are returned as the stored text; this class
                // applies no transformation to either.
                PermitConfigManager mgr = new PermitConfigManager("~/XML/", PermitConfigPropertiesKeys.ODOW_CONFIG_FILE_NAME);

                return mgr.getProperty(PermitConfigPropertiesKeys.ODOWCONFIG, PermitConfigPropertiesKeys.USER_ID);
            }
        }

        public static string ArcGISPassword
        {
            get
            {
                // Read from the same ODOW file and section as the user id, under its own key
                // constant.
                PermitConfigManager mgr = new PermitConfigManager("~/XML/", PermitConfigPropertiesKeys.ODOW_CONFIG_FILE_NAME);

                return mgr.getProperty(PermitConfigPropertiesKeys.ODOWCONFIG, PermitConfigPropertiesKeys.ArcGISPassword);
            }
        }

        public static string PermitUrl
        {
            get
            {

                // Same start-URL concatenation as RoutingUrl, with the relative part taken from
                // _PermitUrl.
                return UtilSettings.StartUrl + _PermitUrl;
            }
        }
        public static string _PermitUrl
        {
            get
            {
                // Relative permit path from ODOWCONFIG, before the start URL is prepended.
                var cmgr = new PermitConfigManager("~/XML/", PermitConfigPropertiesKeys.ODOW_CONFIG_FILE_NAME);

                return cmgr.getProperty(PermitConfigPropertiesKeys.ODOWCONFIG, PermitConfigPropertiesKeys.PermitUrl);
            }
        }

        public static string CvorCheckFlag
        {
            get
            {
                // Returned as a string flag; callers compare its text, since no boolean conversion
                // happens here.
                var cmgr = new PermitConfigManager("~/XML/", PermitConfigPropertiesKeys.ODOW_CONFIG_FILE_NAME);

                return cmgr.getProperty(PermitConfigPropertiesKeys.ODOWCONFIG, PermitConfigPropertiesKeys.CvorCheck);
            }
        }

        public static string OpcReturnUrl
        {
            get
            {
                // Return URL returned as stored; unlike RoutingUrl and PermitUrl, no start URL is
                // prepended.
                var cmgr = new PermitConfigManager("~/XML/", PermitConfigPropertiesKeys.ODOW_CONFIG_FILE_NAME);

                return cmgr.getProperty(PermitConfigPropertiesKeys.ODOWCONFIG, PermitConfigPropertiesKeys.OpcReturnUrl);
            }
        }

        public static string TransactionRevenuePath
        {
            get
            {
                // Output-file paths are CurrentDirectory plus a relative value from the
                // OutPutFiles section. CurrentDirectory builds its own manager, so one read of
                // this property constructs two.
                var cmgr = new PermitConfigManager("~/XML/", PermitConfigPropertiesKeys.ODOW_CONFIG_FILE_NAME);
                return CurrentDirectory + cmgr.getProperty(PermitConfigPropertiesKeys.OutPutFiles, PermitConfigPropertiesKeys.TransactionrevenueReportPath)
                 ;
            }
        }

        public static string AnnualPermitXmlPath
        {
            get
            {
                // Same CurrentDirectory prefix rule as TransactionRevenuePath, with its own
                // relative key.
                var cmgr = new PermitConfigManager("~/XML/", PermitConfigPropertiesKeys.ODOW_CONFIG_FILE_NAME);
                return CurrentDirectory + cmgr.getProperty(PermitConfigPropertiesKeys.OutPutFiles, PermitConfigPropertiesKeys.AnnualPermitXmlPath);
            }
        }

        public static string ReportHeaderEn
        {
            get
            {
                // English and French report headers are separate keys; the caller picks one by
                // language.
                var cmgr = new PermitConfigManager("~/XML/", PermitConfigPropertiesKeys.ODOW_CONFIG_FILE_NAME);

                return cmgr.getProperty(PermitConfigPropertiesKeys.ODOWCONFIG, PermitConfigPropertiesKeys.ReportHeaderEn);
            }
        }

        public static string ReportHeaderFR
        {
            get
            {
                // French counterpart of ReportHeaderEn, read from the same section.
                var cmgr = new PermitConfigManager("~/XML/", PermitConfigPropertiesKeys.ODOW_CONFIG_FILE_NAME);

                return cmgr.getProperty(PermitConfigPropertiesKeys.ODOWCONFIG, PermitConfigPropertiesKeys.ReportHeaderFr);
            }
        }

        public static string RestrictionReportXmlPath
        {
            get
            {
                // CurrentDirectory plus a relative value from OutPutFiles, built like the other
                // output-file paths.
                var cmgr = new PermitConfigManager("~/XML/", PermitConfigPropertiesKeys.ODOW_CONFIG_FILE_NAME);

                return CurrentDirectory + cmgr.getProperty(PermitConfigPropertiesKeys.OutPutFiles, PermitConfigPropertiesKeys.RestrictionReportXmlPath);
            }
        }
        public static string RoutingDirectionAndRestrictionReportPdfPath
        {
            get
            {
                // Same prefixing as the report paths above; the stored value carries the file name
                // and extension.
                var cmgr = new PermitConfigManager("~/XML/", PermitConfigPropertiesKeys.ODOW_CONFIG_FILE_NAME);

                return CurrentDirectory + cmgr.getProperty(PermitConfigPropertiesKeys.OutPutFiles, PermitConfigPropertiesKeys.RoutingDirectionAndRestrictionReportPdfPath);
            }
        }

        /// <summary>
        /// Base folder for the output-file paths above and for MergeFilePath and LedgerWebSummary;
        /// because those append without a separator, the configured value needs its trailing
        /// separator.
        /// </summary>
        public static string CurrentDirectory
        {
            get
            {
                var cmgr = new PermitConfigManager("~/XML/", PermitConfigPropertiesKeys.ODOW_CONFIG_FILE_NAME);

                return cmgr.getProperty(PermitConfigPropertiesKeys.OutPutFiles, PermitConfigPropertiesKeys.CurrentDirectory);
            }
        }

        /// <summary>
        /// Returns 0 when the value is blank or whitespace; otherwise Convert.ToInt32 parses it, so
        /// " 500 " gives 500, "abc" throws FormatException and a value past Int32.MaxValue throws
        /// OverflowException. It reads the section named by the literal "config", not the
        /// ODOWCONFIG constant used by most neighbours.
        /// </summary>
        public static int BlockSize
        {
            get
            {
                var tempBlockSize = 0;
                var cmgr = new PermitConfigManager("~/XML/", PermitConfigPropertiesKeys.ODOW_CONFIG_FILE_NAME);

                var strBlockSize = cmgr.getProperty("config", PermitConfigPropertiesKeys.BlockSize);
                if (strBlockSize.Trim() != "")
                {
                    tempBlockSize = Convert.ToInt32(strBlockSize);
                }
                return tempBlockSize;
            }
        }
        /// <summary>
        /// CensusValidationFlag, OverrideValidationFlag and OverrideCViewValidationCheckFlag have
        /// identical bodies: each reads the caller-supplied key from ODOWCONFIG, so the same key
        /// returns the same value from any of them.
        /// </summary>
        public static string CensusValidationFlag(string flag)
        {
            var cmgr = new PermitConfigManager("~/XML/", PermitConfigPropertiesKeys.ODOW_CONFIG_FILE_NAME);

            return cmgr.getProperty(PermitConfigPropertiesKeys.ODOWCONFIG, flag);
        }

        /// <summary>
        /// Same lookup as CensusValidationFlag; only the key passed by the caller decides the
        /// result.
        /// </summary>
        public static string OverrideValidationFlag(string flag)
        {
            var cmgr = new PermitConfigManager("~/XML/", PermitConfigPropertiesKeys.ODOW_CONFIG_FILE_NAME);

            return cmgr.getProperty(PermitConfigPropertiesKeys.ODOWCONFIG, flag);
        }
        /// <summary>
        /// Same lookup again; the method name does not change which section or file is read.
        /// </summary>
        public static string OverrideCViewValidationCheckFlag(string flag)
        {
            var cmgr = new PermitConfigManager("~/XML/", PermitConfigPropertiesKeys.ODOW_CONFIG_FILE_NAME);

            return cmgr.getProperty(PermitConfigPropertiesKeys.ODOWCONFIG, flag);
        }


        /// <summary>
        /// The key is the literal emailId in camel case and is passed exactly as written.
        /// </summary>
        public static string EmailId
        {
            get
            {
                var cmgr = new PermitConfigManager("~/XML/", PermitConfigPropertiesKeys.ODOW_CONFIG_FILE_NAME);

                return cmgr.getProperty(PermitConfigPropertiesKeys.ODOWCONFIG, "emailId");
            }
        }
        /// <summary>
        /// Mail user id from ODOWCONFIG; distinct from the OO mail settings further down.
        /// </summary>
        public static string MailUserId
        {
            get
            {
                var cmgr = new PermitConfigManager("~/XML/", PermitConfigPropertiesKeys.ODOW_CONFIG_FILE_NAME);

                return cmgr.getProperty(PermitConfigPropertiesKeys.ODOWCONFIG, PermitConfigPropertiesKeys.MailUserId);
            }
        }
        /// <summary>
        /// Passes the stored password through a local variable without changing it.
        /// </summary>
        public static string MailPassword
        {
            get
            {
                var cmgr = new PermitConfigManager("~/XML/", PermitConfigPropertiesKeys.ODOW_CONFIG_FILE_NAME);
                var chk = cmgr.getProperty(PermitConfigPropertiesKeys.ODOWCONFIG, PermitConfigPropertiesKeys.MailPassword);

                return chk;
            }
        }


        /// <summary>
        /// Parsed like BlockSize, with blank meaning 0 and "30" giving 30, but read from the CONFIG
        /// section of the CONFIG_FILE_NAME file rather than the ODOW file.
        /// </summary>
        public static int TransactionTimeout
        {
            get
            {
                var tempTimeout = 0;
                var cmgr = new PermitConfigManager(PermitConfigPropertiesKeys.CONFIG_FILE_NAME);

                var strTimeout = cmgr.getProperty(PermitConfigPropertiesKeys.CONFIG, PermitConfigPropertiesKeys.TransactionTimeout);
                if (strTimeout.Trim() != "")
                {
                    tempTimeout = Convert.ToInt32(strTimeout);
                }
                return tempTimeout;
            }
        }

        /// <summary>
        /// Message body text from the CONFIG_FILE_NAME file, returned as stored.
        /// </summary>
        public static string IrpMessageBody
        {
            get
            {

                var cmgr = new PermitConfigManager(PermitConfigPropertiesKeys.CONFIG_FILE_NAME);

                return cmgr.getProperty(PermitConfigPropertiesKeys.CONFIG, PermitConfigPropertiesKeys.IrpMessageBody);
            }
        }

        /// <summary>
        /// Unlike the three flag methods above, this reads the caller's key from the CONFIG section
        /// of the CONFIG_FILE_NAME file, so the same key name can return a different value here.
        /// </summary>
        public static string SupplementFlag(string flag)
        {
            var cmgr = new PermitConfigManager(PermitConfigPropertiesKeys.CONFIG_FILE_NAME);

            return cmgr.getProperty(PermitConfigPropertiesKeys.CONFIG, flag);
        }

        /// <summary>
        /// Draws on two files: the relative part comes from OutPutFiles in the CONFIG_FILE_NAME
        /// file, while the CurrentDirectory prefix comes from the ODOW file.
        /// </summary>
        public static string MergeFilePath
        {
            get
            {
                var cmgr = new PermitConfigManager(PermitConfigPropertiesKeys.CONFIG_FILE_NAME);
                return CurrentDirectory + cmgr.getProperty(PermitConfigPropertiesKeys.OutPutFiles, PermitConfigPropertiesKeys.MergeFilePath);

            }
        }

        /// <summary>
        /// These operation settings are plain ODOWCONFIG lookups whose meaning is decided by
        /// callers; each read builds a new manager.
        /// </summary>
        public static string AddConstruction
        {
            get
            {
                var cmgr = new PermitConfigManager("~/XML/", PermitConfigPropertiesKeys.ODOW_CONFIG_FILE_NAME);

                return cmgr.getProperty(PermitConfigPropertiesKeys.ODOWCONFIG, PermitConfigPropertiesKeys.AddConstruction);
            }
        }

        /// <summary>
        /// Same ODOWCONFIG lookup pattern, with its own key constant.
        /// </summary>
        public static string EditRestriction
        {
            get
            {
                var cmgr = new PermitConfigManager("~/XML/", PermitConfigPropertiesKeys.ODOW_CONFIG_FILE_NAME);

                return cmgr.getProperty(PermitConfigPropertiesKeys.ODOWCONFIG, PermitConfigPropertiesKeys.EditRestriction);
            }
        }

        /// <summary>
        /// Returned as text; any conversion to number or flag happens in callers.
        /// </summary>
        public static string ConstructionBatch
        {
            get
            {
                var cmgr = new PermitConfigManager("~/XML/", PermitConfigPropertiesKeys.ODOW_CONFIG_FILE_NAME);

                return cmgr.getProperty(PermitConfigPropertiesKeys.ODOWCONFIG, PermitConfigPropertiesKeys.ConstructionBatch);
            }
        }

        /// <summary>
        /// Plain ODOWCONFIG value under its own constant.
        /// </summary>
        public static string BuildNetworkDataset
        {
            get
            {
                var cmgr = new PermitConfigManager("~/XML/", PermitConfigPropertiesKeys.ODOW_CONFIG_FILE_NAME);

                return cmgr.getProperty(PermitConfigPropertiesKeys.ODOWCONFIG, PermitConfigPropertiesKeys.BuildNetworkDataset);
            }
        }

        /// <summary>
        /// Plain ODOWCONFIG value; the caller interprets it.
        /// </summary>
        public static string RestrictionReportInquiry
        {
            get
            {
                var cmgr = new PermitConfigManager("~/XML/", PermitConfigPropertiesKeys.ODOW_CONFIG_FILE_NAME);

                return cmgr.getProperty(PermitConfigPropertiesKeys.ODOWCONFIG, PermitConfigPropertiesKeys.RestrictionReportInquiry);
            }
        }

        /// <summary>
        /// TimeOut and TimeOutWarn stay strings; numeric use and how the two relate are handled by
        /// callers.
        /// </summary>
        public static string TimeOut
        {
            get
            {
                var cmgr = new PermitConfigManager("~/XML/", PermitConfigPropertiesKeys.ODOW_CONFIG_FILE_NAME);

                return cmgr.getProperty(PermitConfigPropertiesKeys.ODOWCONFIG, PermitConfigPropertiesKeys.TimeOut);
            }
        }

        /// <summary>
        /// Separate key from TimeOut, read from the same section.
        /// </summary>
        public static string TimeOutWarn
        {
            get
            {
                var cmgr = new PermitConfigManager("~/XML/", PermitConfigPropertiesKeys.ODOW_CONFIG_FILE_NAME);

                return cmgr.getProperty(PermitConfigPropertiesKeys.ODOWCONFIG, PermitConfigPropertiesKeys.TimeOutWarn);
            }
        }
        /// <summary>
        /// Base folder for template paths, read through an Enterprise-level ConfigManager with the
        /// ~/XML/ folder and the enterprise file name. ReportTemplate, EmailTemplate,
        /// LetterTemplatePath, AttachmentFiles and XMLFilesFolderForOO all append to it without a
        /// separator.
        /// </summary>
        public static string TemplateParentFolder
        {
            get
            {
                var cmgr = new ConfigManager(Util.ConfigManager.AppLevel.Enterprise, "~/XML/", ConfigPropertiesKeys.EntConFigfileName);

                return cmgr.getProperty(ConfigPropertiesKeys.OutPutFiles, ConfigPropertiesKeys.TemplateParentFolder);
            }
        }

        /// <summary>
        /// Builds two managers per read: one inside TemplateParentFolder and this one for the
        /// relative template name.
        /// </summary>
        public static string ReportTemplate
        {
            get
            {
                var cmgr = new ConfigManager(Util.ConfigManager.AppLevel.Enterprise, "~/XML/", ConfigPropertiesKeys.EntConFigfileName);
                return TemplateParentFolder + cmgr.getProperty(ConfigPropertiesKeys.OutPutFiles, ConfigPropertiesKeys.ReportTemplate);
            }
        }

        /// <summary>
        /// Enterprise-level like ReportTemplate, but opened with CONFIG_FILE_NAME instead of the
        /// ~/XML/ folder and enterprise file, so the relative part may come from a different file
        /// than the prefix.
        /// </summary>
        public static string EmailTemplate
        {
            get
            {
                var cmgr = new ConfigManager(Util.ConfigManager.AppLevel.Enterprise, ConfigPropertiesKeys.CONFIG_FILE_NAME);

                return TemplateParentFolder + cmgr.getProperty(ConfigPropertiesKeys.OutPutFiles, ConfigPropertiesKeys.EmailTemplate);
            }
        }

        /// <summary>
        /// The relative part comes from the Permit CONFIG section of the CONFIG_FILE_NAME file, the
        /// prefix from enterprise config.
        /// </summary>
        public static string LetterTemplatePath
        {
            get
            {
                var cmgr = new PermitConfigManager(PermitConfigPropertiesKeys.CONFIG_FILE_NAME);

                return TemplateParentFolder + cmgr.getProperty(PermitConfigPropertiesKeys.CONFIG, PermitConfigPropertiesKeys.LetterTemplatePath);
            }
        }

        /// <summary>
        /// The section name comes from Util.ConfigPropertiesKeys while the key comes from
        /// PermitConfigPropertiesKeys; both are resolved against the ODOW file.
        /// </summary>
        public static string AttachmentFiles
        {
            get
            {
                var cmgr = new PermitConfigManager("~/XML/", PermitConfigPropertiesKeys.ODOW_CONFIG_FILE_NAME);

                return TemplateParentFolder + cmgr.getProperty(Util.ConfigPropertiesKeys.OutPutFiles, PermitConfigPropertiesKeys.AttachmentFiles);
            }
        }

        /// <summary>
        /// Folder holding the cached validation XML; getCacheXMLFile and getXMLFile append the file
        /// name to it directly, so the combined value needs its trailing separator.
        /// </summary>
        public static string XMLFilesFolderForOO
        {
            get
            {
                var cmgr = new PermitConfigManager("~/XML/", PermitConfigPropertiesKeys.ODOW_CONFIG_FILE_NAME);

                return TemplateParentFolder + cmgr.getProperty(PermitConfigPropertiesKeys.OutPutFiles, "XMLFilesFolderForOO");
            }
        }

        /// <summary>
        /// Dimension and weight limits are read from ODOWCONFIG by literal key and returned as
        /// text, with no unit conversion, so callers parse them and decide units.
        /// </summary>
        public static string HTA_WIDTH
        {
            get
            {
                var cmgr = new PermitConfigManager("~/XML/", PermitConfigPropertiesKeys.ODOW_CONFIG_FILE_NAME);

                return cmgr.getProperty(PermitConfigPropertiesKeys.ODOWCONFIG, "HTA_WIDTH");
            }
        }
        /// <summary>
        /// Height limit by literal key, same rules as HTA_WIDTH.
        /// </summary>
        public static string HTA_HEIGHT
        {
            get
            {
                var cmgr = new PermitConfigManager("~/XML/", PermitConfigPropertiesKeys.ODOW_CONFIG_FILE_NAME);

                return cmgr.getProperty(PermitConfigPropertiesKeys.ODOWCONFIG, "HTA_HEIGHT");
            }
        }
        /// <summary>
        /// Length limit; the single-operate variant below is a separate key.
        /// </summary>
        public static string HTA_LENGTH
        {
            get
            {
                var cmgr = new PermitConfigManager("~/XML/", PermitConfigPropertiesKeys.ODOW_CONFIG_FILE_NAME);

                return cmgr.getProperty(PermitConfigPropertiesKeys.ODOWCONFIG, "HTA_LENGTH");
            }
        }
        /// <summary>
        /// Kept apart from HTA_LENGTH, so the two lengths can be configured independently.
        /// </summary>
        public static string HTA_LENGTH_SINGLE_OPERATE
        {
            get
            {
                var cmgr = new PermitConfigManager("~/XML/", PermitConfigPropertiesKeys.ODOW_CONFIG_FILE_NAME);

                return cmgr.getProperty(PermitConfigPropertiesKeys.ODOWCONFIG, "HTA_LENGTH_SINGLE_OPERATE");
            }
        }

        /// <summary>
        /// Weight limit by literal key, returned unparsed.
        /// </summary>
        public static string HTA_WEIGHT
        {
            get
            {
                var cmgr = new PermitConfigManager("~/XML/", PermitConfigPropertiesKeys.ODOW_CONFIG_FILE_NAME);

                return cmgr.getProperty(PermitConfigPropertiesKeys.ODOWCONFIG, "HTA_WEIGHT");
            }
        }
        /// <summary>
        /// Single-lane and multi-lane widths are separate keys; the caller picks whichever applies.
        /// </summary>
        public static string OVERALL_WIDTH_SINGLE_LANE
        {
            get
            {
                var cmgr = new PermitConfigManager("~/XML/", PermitConfigPropertiesKeys.ODOW_CONFIG_FILE_NAME);

                return cmgr.getProperty(PermitConfigPropertiesKeys.ODOWCONFIG, "OVERALL_WIDTH_SINGLE_LANE");
            }
        }
        /// <summary>
        /// Multi-lane counterpart of OVERALL_WIDTH_SINGLE_LANE.
        /// </summary>
        public static string OVERALL_WIDTH_MULTI_LANE
        {
            get
            {
                var cmgr = new PermitConfigManager("~/XML/", PermitConfigPropertiesKeys.ODOW_CONFIG_FILE_NAME);

                return cmgr.getProperty(PermitConfigPropertiesKeys.ODOWCONFIG, "OVERALL_WIDTH_MULTI_LANE");
            }
        }

        /// <summary>
        /// Overall height as stored text.
        /// </summary>
        public static string OVERALL_HEIGHT
        {
            get
            {
                var cmgr = new PermitConfigManager("~/XML/", PermitConfigPropertiesKeys.ODOW_CONFIG_FILE_NAME);

                return cmgr.getProperty(PermitConfigPropertiesKeys.ODOWCONFIG, "OVERALL_HEIGHT");
            }
        }
        /// <summary>
        /// Overall length as stored text.
        /// </summary>
        public static string OVERALL_LENGTH
        {
            get
            {
                var cmgr = new PermitConfigManager("~/XML/", PermitConfigPropertiesKeys.ODOW_CONFIG_FILE_NAME);

                return cmgr.getProperty(PermitConfigPropertiesKeys.ODOWCONFIG, "OVERALL_LENGTH");
            }
        }

        /// <summary>
        /// General overall weight; the mobile crane variant below has its own key.
        /// </summary>
        public static string OVERALL_WEIGHT
        {
            get
            {
                var cmgr = new PermitConfigManager("~/XML/", PermitConfigPropertiesKeys.ODOW_CONFIG_FILE_NAME);

                return cmgr.getProperty(PermitConfigPropertiesKeys.ODOWCONFIG, "OVERALL_WEIGHT");
            }
        }
        /// <summary>
        /// Separate key from OVERALL_WEIGHT, so changing one leaves the other unaffected.
        /// </summary>
        public static string OVERALL_WEIGHT_MOBILE_CRANE
        {
            get
            {
                var cmgr = new PermitConfigManager("~/XML/", PermitConfigPropertiesKeys.ODOW_CONFIG_FILE_NAME);

                return cmgr.getProperty(PermitConfigPropertiesKeys.ODOWCONFIG, "OVERALL_WEIGHT_MOBILE_CRANE");
            }
        }
        /// <summary>
        /// OO mail settings are separate keys from MailUserId and MailPassword above, so the two
        /// mail paths can hold different values.
        /// </summary>
        public static string MailUserIdForOO
        {
            get
            {
                var cmgr = new PermitConfigManager("~/XML/", PermitConfigPropertiesKeys.ODOW_CONFIG_FILE_NAME);

                return cmgr.getProperty(PermitConfigPropertiesKeys.ODOWCONFIG, PermitConfigPropertiesKeys.MailUserIdForOO);
            }
        }
        /// <summary>
        /// Returned as stored text, like MailPassword.
        /// </summary>
        public static string MailPasswordForOO
        {
            get
            {
                var cmgr = new PermitConfigManager("~/XML/", PermitConfigPropertiesKeys.ODOW_CONFIG_FILE_NAME);

                return cmgr.getProperty(PermitConfigPropertiesKeys.ODOWCONFIG, PermitConfigPropertiesKeys.MailPasswordForOO);
            }
        }
        /// <summary>
        /// Returned as text; the caller decides which value means sending is allowed.
        /// </summary>
        public static string IsAllowToSendMailToClientForOO
        {
            get
            {
                var cmgr = new PermitConfigManager("~/XML/", PermitConfigPropertiesKeys.ODOW_CONFIG_FILE_NAME);

                return cmgr.getProperty(PermitConfigPropertiesKeys.ODOWCONFIG, PermitConfigPropertiesKeys.IsAllowToSendMailToClientForOO);
            }
        }
        /// <summary>
        /// Stored as a single string; any splitting into several addresses is left to callers.
        /// </summary>
        public static string CCMailIdForOO
        {
            get
            {
                var cmgr = new PermitConfigManager("~/XML/", PermitConfigPropertiesKeys.ODOW_CONFIG_FILE_NAME);

                return cmgr.getProperty(PermitConfigPropertiesKeys.ODOWCONFIG, PermitConfigPropertiesKeys.CCMailIdForOO);
            }
        }

        /// <summary>
        /// English and French help numbers are separate keys; TelNoHelp_Fr below is the French one.
        /// </summary>
        public static string TelNoHelp
        {
            get
            {
                var cmgr = new PermitConfigManager("~/XML/", PermitConfigPropertiesKeys.ODOW_CONFIG_FILE_NAME);

                return cmgr.getProperty(PermitConfigPropertiesKeys.ODOWCONFIG, PermitConfigPropertiesKeys.TelNoHelp);
            }
        }

        /// <summary>
        /// French counterpart of TelNoHelp.
        /// </summary>
        public static string TelNoHelp_Fr
        {
            get
            {
                var cmgr = new PermitConfigManager("~/XML/", PermitConfigPropertiesKeys.ODOW_CONFIG_FILE_NAME);

                return cmgr.getProperty(PermitConfigPropertiesKeys.ODOWCONFIG, PermitConfigPropertiesKeys.TelNoHelp_Fr);
            }
        }

        /// <summary>
        /// Location text by literal key in ODOWCONFIG.
        /// </summary>
        public static string HeadOfficeLocation
        {
            get
            {
                var cmgr = new PermitConfigManager("~/XML/", PermitConfigPropertiesKeys.ODOW_CONFIG_FILE_NAME);

                return cmgr.getProperty(PermitConfigPropertiesKeys.ODOWCONFIG, "HeadOfficeLocation");
            }
        }

        /// <summary>
        /// Second location value, read the same way as HeadOfficeLocation.
        /// </summary>
        public static string ThunderBayLocation
        {
            get
            {
                var cmgr = new PermitConfigManager("~/XML/", PermitConfigPropertiesKeys.ODOW_CONFIG_FILE_NAME);

                return cmgr.getProperty(PermitConfigPropertiesKeys.ODOWCONFIG, "ThunderBayLocation");
            }
        }

        /// <summary>
        /// Unlike BlockSize there is no blank check: Convert.ToInt32 returns 0 for a null string
        /// but throws FormatException for an empty one, so an empty config value fails here while a
        /// null result yields 0.
        /// </summary>
        public static int MaxProviderService
        {
            get
            {
                var cmgr = new PermitConfigManager("~/XML/", PermitConfigPropertiesKeys.ODOW_CONFIG_FILE_NAME);

                return Convert.ToInt32(cmgr.getProperty(PermitConfigPropertiesKeys.ODOWCONFIG, PermitConfigPropertiesKeys.MaxProviderService));
            }
        }

        /// <summary>
        /// Plain ODOWCONFIG value under its own constant.
        /// </summary>
        public static string PCLookUp
        {
            get
            {
                var cmgr = new PermitConfigManager("~/XML/", PermitConfigPropertiesKeys.ODOW_CONFIG_FILE_NAME);

                return cmgr.getProperty(PermitConfigPropertiesKeys.ODOWCONFIG, PermitConfigPropertiesKeys.PCLookUp);
            }
        }

        /// <summary>
        /// English sub-header; ReportSubHeader_Fr holds the French text under another key.
        /// </summary>
        public static string ReportSubHeader
        {
            get
            {
                var cmgr = new PermitConfigManager("~/XML/", PermitConfigPropertiesKeys.ODOW_CONFIG_FILE_NAME);

                return cmgr.getProperty(PermitConfigPropertiesKeys.ODOWCONFIG, PermitConfigPropertiesKeys.ReportSubHeader);
            }
        }

        /// <summary>
        /// The key constant is ReportSubHeader_FR in upper case while the property ends in _Fr.
        /// </summary>
        public static string ReportSubHeader_Fr
        {
            get
            {
                var cmgr = new PermitConfigManager("~/XML/", PermitConfigPropertiesKeys.ODOW_CONFIG_FILE_NAME);

                return cmgr.getProperty(PermitConfigPropertiesKeys.ODOWCONFIG, PermitConfigPropertiesKeys.ReportSubHeader_FR);
            }
        }

        /// <summary>
        /// Header1 through Add3 and the phone, fax, email, issuer and signature properties read
        /// ODOWINVOICESETTING. Their key constants do not match the property names (Header1 reads
        /// WELVIDEX_DEPARTMENT_OF), so follow the constant when editing the config.
        /// </summary>
        public static string Header1
        {
            get
            {
                var cmgr = new PermitConfigManager("~/XML/", PermitConfigPropertiesKeys.ODOW_CONFIG_FILE_NAME);

                return cmgr.getProperty(PermitConfigPropertiesKeys.ODOWINVOICESETTING, PermitConfigPropertiesKeys.WELVIDEX_DEPARTMENT_OF);
            }
        }

        /// <summary>
        /// Reads WELVIDEX_HEADER2; the French version is a separate key.
        /// </summary>
        public static string Header2
        {
            get
            {
                var cmgr = new PermitConfigManager("~/XML/", PermitConfigPropertiesKeys.ODOW_CONFIG_FILE_NAME);

                return cmgr.getProperty(PermitConfigPropertiesKeys.ODOWINVOICESETTING, PermitConfigPropertiesKeys.WELVIDEX_HEADER2);
            }
        }

        /// <summary>
        /// French counterpart of Header2.
        /// </summary>
        public static string Header2_FR
        {
            get
            {
                var cmgr = new PermitConfigManager("~/XML/", PermitConfigPropertiesKeys.ODOW_CONFIG_FILE_NAME);

                return cmgr.getProperty(PermitConfigPropertiesKeys.ODOWINVOICESETTING, PermitConfigPropertiesKeys.WELVIDEX_HEADER2_FR);
            }
        }

        /// <summary>
        /// VCE headers are separate keys from Header2 and Header2_FR, so changing one set leaves
        /// the other unaffected.
        /// </summary>
        public static string VCEHeader2
        {
            get
            {
                var cmgr = new PermitConfigManager("~/XML/", PermitConfigPropertiesKeys.ODOW_CONFIG_FILE_NAME);

                return cmgr.getProperty(PermitConfigPropertiesKeys.ODOWINVOICESETTING, PermitConfigPropertiesKeys.VCEHeader2);
            }
        }

        /// <summary>
        /// French counterpart of VCEHeader2.
        /// </summary>
        public static string VCEHeader2_FR
        {
            get
            {
                var cmgr = new PermitConfigManager("~/XML/", PermitConfigPropertiesKeys.ODOW_CONFIG_FILE_NAME);

                return cmgr.getProperty(PermitConfigPropertiesKeys.ODOWINVOICESETTING, PermitConfigPropertiesKeys.VCEHeader2_FR);
            }
        }

        /// <summary>
        /// Reads WELVIDEX_HEADER3.
        /// </summary>
        public static string Header3
        {
            get
            {
                var cmgr = new PermitConfigManager("~/XML/", PermitConfigPropertiesKeys.ODOW_CONFIG_FILE_NAME);

                return cmgr.getProperty(PermitConfigPropertiesKeys.ODOWINVOICESETTING, PermitConfigPropertiesKeys.WELVIDEX_HEADER3);
            }
        }

        /// <summary>
        /// French counterpart of Header3, under WELVIDEX_HEADER3_FR.
        /// </summary>
        public static string Header3_Fr
        {
            get
            {
                var cmgr = new PermitConfigManager("~/XML/", PermitConfigPropertiesKeys.ODOW_CONFIG_FILE_NAME);

                return cmgr.getProperty(PermitConfigPropertiesKeys.ODOWINVOICESETTING, PermitConfigPropertiesKeys.WELVIDEX_HEADER3_FR);
            }
        }

        /// <summary>
        /// Add1 reads DIRECTOR_OF_MOTOR; the property name gives no hint of the key, so search by
        /// constant.
        /// </summary>
        public static string Add1
        {
            get
            {
                var cmgr = new PermitConfigManager("~/XML/", PermitConfigPropertiesKeys.ODOW_CONFIG_FILE_NAME);

                return cmgr.getProperty(PermitConfigPropertiesKeys.ODOWINVOICESETTING, PermitConfigPropertiesKeys.DIRECTOR_OF_MOTOR);
            }
        }

        /// <summary>
        /// Add2 reads POBOX_KEY from the invoice settings.
        /// </summary>
        public static string Add2
        {
            get
            {
                var cmgr = new PermitConfigManager("~/XML/", PermitConfigPropertiesKeys.ODOW_CONFIG_FILE_NAME);

                return cmgr.getProperty(PermitConfigPropertiesKeys.ODOWINVOICESETTING, PermitConfigPropertiesKeys.POBOX_KEY);
            }
        }

        /// <summary>
        /// Add3 reads DES_IA_KEY.
        /// </summary>
        public static string Add3
        {
            get
            {
                var cmgr = new PermitConfigManager("~/XML/", PermitConfigPropertiesKeys.ODOW_CONFIG_FILE_NAME);

                return cmgr.getProperty(PermitConfigPropertiesKeys.ODOWINVOICESETTING, PermitConfigPropertiesKeys.DES_IA_KEY);
            }
        }

        /// <summary>
        /// Invoice phone number; VCETelNo below is a separate key.
        /// </summary>
        public static string TelNo
        {
            get
            {
                var cmgr = new PermitConfigManager("~/XML/", PermitConfigPropertiesKeys.ODOW_CONFIG_FILE_NAME);

                return cmgr.getProperty(PermitConfigPropertiesKeys.ODOWINVOICESETTING, PermitConfigPropertiesKeys.TelNo);
            }
        }

        /// <summary>
        /// Separate from TelNo, so each can carry its own number.
        /// </summary>
        public static string VCETelNo
        {
            get
            {
                var cmgr = new PermitConfigManager("~/XML/", PermitConfigPropertiesKeys.ODOW_CONFIG_FILE_NAME);

                return cmgr.getProperty(PermitConfigPropertiesKeys.ODOWINVOICESETTING, PermitConfigPropertiesKeys.VCETelNo);
            }
        }

        /// <summary>
        /// Invoice fax number from ODOWINVOICESETTING, independent of KSFax, which reads another
        /// file and section.
        /// </summary>
        public static string FaxNo
        {
            get
            {
                var cmgr = new PermitConfigManager("~/XML/", PermitConfigPropertiesKeys.ODOW_CONFIG_FILE_NAME);

                return cmgr.getProperty(PermitConfigPropertiesKeys.ODOWINVOICESETTING, PermitConfigPropertiesKeys.FaxNo);
            }
        }

        /// <summary>
        /// Invoice email from ODOWINVOICESETTING, not the ODOWCONFIG emailId read by EmailId.
        /// </summary>
        public static string Email
        {
            get
            {
                var cmgr = new PermitConfigManager("~/XML/", PermitConfigPropertiesKeys.ODOW_CONFIG_FILE_NAME);

                return cmgr.getProperty(PermitConfigPropertiesKeys.ODOWINVOICESETTING, PermitConfigPropertiesKeys.Email);
            }
        }

        /// <summary>
        /// Reads KS_ISSUEBY; the Svc1 and Svc2 variants below are independent keys.
        /// </summary>
        public static string IssuedBy
        {
            get
            {
                var cmgr = new PermitConfigManager("~/XML/", PermitConfigPropertiesKeys.ODOW_CONFIG_FILE_NAME);

                return cmgr.getProperty(PermitConfigPropertiesKeys.ODOWINVOICESETTING, PermitConfigPropertiesKeys.KS_ISSUEBY);
            }
        }

        /// <summary>
        /// First service variant of the issuer text.
        /// </summary>
        public static string IssuedBySvc1
        {
            get
            {
                var cmgr = new PermitConfigManager("~/XML/", PermitConfigPropertiesKeys.ODOW_CONFIG_FILE_NAME);

                return cmgr.getProperty(PermitConfigPropertiesKeys.ODOWINVOICESETTING, PermitConfigPropertiesKeys.IssuedBySvc1);
            }
        }

        /// <summary>
        /// Second service variant of the issuer text.
        /// </summary>
        public static string IssuedBySvc2
        {
            get
            {
                var cmgr = new PermitConfigManager("~/XML/", PermitConfigPropertiesKeys.ODOW_CONFIG_FILE_NAME);

                return cmgr.getProperty(PermitConfigPropertiesKeys.ODOWINVOICESETTING, PermitConfigPropertiesKeys.IssuedBySvc2);
            }
        }

        /// <summary>
        /// Reads ISSUEDBY_DESIG; the service variant below has its own key.
        /// </summary>
        public static string IssuedByDesig
        {
            get
            {
                var cmgr = new PermitConfigManager("~/XML/", PermitConfigPropertiesKeys.ODOW_CONFIG_FILE_NAME);

                return cmgr.getProperty(PermitConfigPropertiesKeys.ODOWINVOICESETTING, PermitConfigPropertiesKeys.ISSUEDBY_DESIG);
            }
        }

        /// <summary>
        /// Service variant of the issuer designation.
        /// </summary>
        public static string IssuedByDesigSvc
        {
            get
            {
                var cmgr = new PermitConfigManager("~/XML/", PermitConfigPropertiesKeys.ODOW_CONFIG_FILE_NAME);

                return cmgr.getProperty(PermitConfigPropertiesKeys.ODOWINVOICESETTING, PermitConfigPropertiesKeys.IssuedByDesigSvc);
            }
        }

        /// <summary>
        /// Signature values are returned as stored text; what that text holds is decided by
        /// callers.
        /// </summary>
        public static string Signature
        {
            get
            {
                var cmgr = new PermitConfigManager("~/XML/", PermitConfigPropertiesKeys.ODOW_CONFIG_FILE_NAME);

                return cmgr.getProperty(PermitConfigPropertiesKeys.ODOWINVOICESETTING, PermitConfigPropertiesKeys.SIGNATURE);
            }
        }

        /// <summary>
        /// First service variant of Signature.
        /// </summary>
        public static string SignatureSvc1
        {
            get
            {
                var cmgr = new PermitConfigManager("~/XML/", PermitConfigPropertiesKeys.ODOW_CONFIG_FILE_NAME);

                return cmgr.getProperty(PermitConfigPropertiesKeys.ODOWINVOICESETTING, PermitConfigPropertiesKeys.SignatureSvc1);
            }
        }

        /// <summary>
        /// Second service variant of Signature.
        /// </summary>
        public static string SignatureSvc2
        {
            get
            {
                var cmgr = new PermitConfigManager("~/XML/", PermitConfigPropertiesKeys.ODOW_CONFIG_FILE_NAME);

                return cmgr.getProperty(PermitConfigPropertiesKeys.ODOWINVOICESETTING, PermitConfigPropertiesKeys.SignatureSvc2);
            }
        }

        /// <summary>
        /// Application-type settings for the VCE and SVC kinds are plain ODOWCONFIG lookups, one
        /// key constant each, returned as text.
        /// </summary>
        public static string MobileCraneVCEApplication
        {
            get
            {
                var cmgr = new PermitConfigManager("~/XML/", PermitConfigPropertiesKeys.ODOW_CONFIG_FILE_NAME);

                return cmgr.getProperty(PermitConfigPropertiesKeys.ODOWCONFIG, PermitConfigPropertiesKeys.MobileCraneVCEApplication);
            }
        }

        /// <summary>
        /// Same pattern as MobileCraneVCEApplication.
        /// </summary>
        public static string RoadBuildingMachineVCEApplication
        {
            get
            {
                var cmgr = new PermitConfigManager("~/XML/", PermitConfigPropertiesKeys.ODOW_CONFIG_FILE_NAME);

                return cmgr.getProperty(PermitConfigPropertiesKeys.ODOWCONFIG, PermitConfigPropertiesKeys.RoadBuildingMachineVCEApplication);
            }
        }
        /// <summary>
        /// Same pattern, own key constant.
        /// </summary>
        public static string SelfPropelledVCEApplication
        {
            get
            {
                var cmgr = new PermitConfigManager("~/XML/", PermitConfigPropertiesKeys.ODOW_CONFIG_FILE_NAME);

                return cmgr.getProperty(PermitConfigPropertiesKeys.ODOWCONFIG, PermitConfigPropertiesKeys.SelfPropelledVCEApplication);
            }
        }
        /// <summary>
        /// Generic SVC setting from ODOWCONFIG.
        /// </summary>
        public static string GenericSVC
        {
            get
            {
                var cmgr = new PermitConfigManager("~/XML/", PermitConfigPropertiesKeys.ODOW_CONFIG_FILE_NAME);

                return cmgr.getProperty(PermitConfigPropertiesKeys.ODOWCONFIG, PermitConfigPropertiesKeys.GenericSVC);
            }
        }

        /// <summary>
        /// Own key constant in ODOWCONFIG.
        /// </summary>
        public static string BusMountedBikeRacksSVC
        {
            get
            {
                var cmgr = new PermitConfigManager("~/XML/", PermitConfigPropertiesKeys.ODOW_CONFIG_FILE_NAME);

                return cmgr.getProperty(PermitConfigPropertiesKeys.ODOWCONFIG, PermitConfigPropertiesKeys.BusMountedBikeRacksSVC);
            }
        }
        /// <summary>
        /// Own key constant in ODOWCONFIG.
        /// </summary>
        public static string HamiltonSteelSVC
        {
            get
            {
                var cmgr = new PermitConfigManager("~/XML/", PermitConfigPropertiesKeys.ODOW_CONFIG_FILE_NAME);

                return cmgr.getProperty(PermitConfigPropertiesKeys.ODOWCONFIG, PermitConfigPropertiesKeys.HamiltonSteelSVC);
            }
        }
        /// <summary>
        /// Returned as text for callers to interpret.
        /// </summary>
        public static string SingleTripBatchCertificates
        {
            get
            {
                var cmgr = new PermitConfigManager("~/XML/", PermitConfigPropertiesKeys.ODOW_CONFIG_FILE_NAME);

                return cmgr.getProperty(PermitConfigPropertiesKeys.ODOWCONFIG, PermitConfigPropertiesKeys.SingleTripBatchCertificates);
            }
        }
        /// <summary>
        /// Returned as text for callers to interpret.
        /// </summary>
        public static string TowTruckCertificates
        {
            get
            {
                var cmgr = new PermitConfigManager("~/XML/", PermitConfigPropertiesKeys.ODOW_CONFIG_FILE_NAME);

                return cmgr.getProperty(PermitConfigPropertiesKeys.ODOWCONFIG, PermitConfigPropertiesKeys.TowTruckCertificates);
            }
        }
        /// <summary>
        /// Annual VCE weight value, unparsed.
        /// </summary>
        public static string AnnualWeightVCE
        {
            get
            {
                var cmgr = new PermitConfigManager("~/XML/", PermitConfigPropertiesKeys.ODOW_CONFIG_FILE_NAME);

                return cmgr.getProperty(PermitConfigPropertiesKeys.ODOWCONFIG, PermitConfigPropertiesKeys.AnnualWeightVCE);
            }
        }
        /// <summary>
        /// SVC VCE weight value, unparsed.
        /// </summary>
        public static string SVCWeightVCE
        {
            get
            {
                var cmgr = new PermitConfigManager("~/XML/", PermitConfigPropertiesKeys.ODOW_CONFIG_FILE_NAME);

                return cmgr.getProperty(PermitConfigPropertiesKeys.ODOWCONFIG, PermitConfigPropertiesKeys.SVCWeightVCE);
            }
        }


        /// <summary>
        /// Reads the cached validation XML rather than a config manager: the first add element
        /// under NameValueCollection whose trimmed key attribute matches wins, so a key written
        /// with surrounding spaces still matches. No match makes First throw
        /// InvalidOperationException; an add element without a key attribute throws
        /// NullReferenceException inside the filter; the value attribute is returned untrimmed.
        /// </summary>
        public static string SeasonalTotalWeightRequested
        {
            get
            {
                return getCacheXMLFile.Element("NameValueCollection").Elements("add").Where(a => a.Attribute("key").Value.Trim() == PermitConfigPropertiesKeys.SeasonalTotalWeightRequested).First().Attribute("value").Value;
            }
        }


        /// <summary>
        /// Same cached lookup; the comparison is ordinal and case-sensitive, so a key that differs
        /// only in case is not found.
        /// </summary>
        public static string ReducedLoadRestrictionAxleWeight
        {
            get
            {
                return getCacheXMLFile.Element("NameValueCollection").Elements("add").Where(a => a.Attribute("key").Value.Trim() == PermitConfigPropertiesKeys.ReducedLoadRestrictionAxleWeight).First().Attribute("value").Value;
            }
        }

        /// <summary>
        /// Admin mail address from ODOWCONFIG, returned as stored.
        /// </summary>
        public static string RestrictionAdminMailId
        {
            get
            {
                var cmgr = new PermitConfigManager("~/XML/", PermitConfigPropertiesKeys.ODOW_CONFIG_FILE_NAME);

                return cmgr.getProperty(PermitConfigPropertiesKeys.ODOWCONFIG, PermitConfigPropertiesKeys.RestrictionAdminMailId);
            }
        }


        /// <summary>
        /// Single-trip VCE weight value, unparsed.
        /// </summary>
        public static string SingleTripWeightVCE
        {
            get
            {
                var cmgr = new PermitConfigManager("~/XML/", PermitConfigPropertiesKeys.ODOW_CONFIG_FILE_NAME);

                return cmgr.getProperty(PermitConfigPropertiesKeys.ODOWCONFIG, PermitConfigPropertiesKeys.SingleTripWeightVCE);
            }
        }
        /// <summary>
        /// Project VCE weight value, unparsed.
        /// </summary>
        public static string ProjectWeightVCE
        {
            get
            {
                var cmgr = new PermitConfigManager("~/XML/", PermitConfigPropertiesKeys.ODOW_CONFIG_FILE_NAME);

                return cmgr.getProperty(PermitConfigPropertiesKeys.ODOWCONFIG, PermitConfigPropertiesKeys.ProjectWeightVCE);
            }
        }
        /// <summary>
        /// Own key constant in ODOWCONFIG.
        /// </summary>
        public static string LongCombinationVehicleSVC
        {
            get
            {
                var cmgr = new PermitConfigManager("~/XML/", PermitConfigPropertiesKeys.ODOW_CONFIG_FILE_NAME);

                return cmgr.getProperty(PermitConfigPropertiesKeys.ODOWCONFIG, PermitConfigPropertiesKeys.LongCombinationVehicleSVC);
            }
        }
        /// <summary>
        /// Own key constant in ODOWCONFIG.
        /// </summary>
        public static string CarCarrierSVC
        {
            get
            {
                var cmgr = new PermitConfigManager("~/XML/", PermitConfigPropertiesKeys.ODOW_CONFIG_FILE_NAME);

                return cmgr.getProperty(PermitConfigPropertiesKeys.ODOWCONFIG, PermitConfigPropertiesKeys.CarCarrierSVC);
            }
        }
        /// <summary>
        /// Own key constant in ODOWCONFIG.
        /// </summary>
        public static string TpcsSVC
        {
            get
            {

                var cmgr = new PermitConfigManager("~/XML/", PermitConfigPropertiesKeys.ODOW_CONFIG_FILE_NAME);
                return cmgr.getProperty(PermitConfigPropertiesKeys.ODOWCONFIG, PermitConfigPropertiesKeys.TpcsSVC);
            }
        }
        /// <summary>
        /// Own key constant in ODOWCONFIG.
        /// </summary>
        public static string NoltaSVC
        {
            get
            {

                var cmgr = new PermitConfigManager("~/XML/", PermitConfigPropertiesKeys.ODOW_CONFIG_FILE_NAME);
                return cmgr.getProperty(PermitConfigPropertiesKeys.ODOWCONFIG, PermitConfigPropertiesKeys.NoltaSVC);
            }
        }

        /// <summary>
        /// Own key constant in ODOWCONFIG.
        /// </summary>
        public static string PublicVehicleSVC
        {
            get
            {

                var cmgr = new PermitConfigManager("~/XML/", PermitConfigPropertiesKeys.ODOW_CONFIG_FILE_NAME);
                return cmgr.getProperty(PermitConfigPropertiesKeys.ODOWCONFIG, PermitConfigPropertiesKeys.PublicVehicleSVC);
            }
        }
        /// <summary>
        /// Own key constant in ODOWCONFIG.
        /// </summary>
        public static string DoubleDeckerBusSVC
        {
            get
            {

                var cmgr = new PermitConfigManager("~/XML/", PermitConfigPropertiesKeys.ODOW_CONFIG_FILE_NAME);
                return cmgr.getProperty(PermitConfigPropertiesKeys.ODOWCONFIG, PermitConfigPropertiesKeys.DoubleDeckerBusSVC);
            }
        }
        /// <summary>
        /// Own key constant in ODOWCONFIG.
        /// </summary>
        public static string ExtendedPermitingDumpSemiTrailersSVC
        {
            get
            {

                var cmgr = new PermitConfigManager("~/XML/", PermitConfigPropertiesKeys.ODOW_CONFIG_FILE_NAME);
                return cmgr.getProperty(PermitConfigPropertiesKeys.ODOWCONFIG, PermitConfigPropertiesKeys.ExtendedPermitingDumpSemiTrailersSVC);
            }
        }

        /// <summary>
        /// Cached lookup by literal key. The file is parsed once and reused until its dependency
        /// evicts it, so each read costs a scan of the add elements, not a file load.
        /// </summary>
        public static string SingleWithinProvinceDistance
        {
            get
            {
                return getCacheXMLFile.Element("NameValueCollection").Elements("add").Where(a => a.Attribute("key").Value.Trim() == "SingleWithinProvinceDistance").First().Attribute("value").Value;
            }
        }

        /// <summary>
        /// Same cached lookup, keyed by SingleBorderCrossingDistance.
        /// </summary>
        public static string SingleBorderCrossingDistance
        {
            get
            {
                return getCacheXMLFile.Element("NameValueCollection").Elements("add").Where(a => a.Attribute("key").Value.Trim() == "SingleBorderCrossingDistance").First().Attribute("value").Value;
            }
        }

        /// <summary>
        /// Returns the raw attribute text; any list format inside it is parsed by callers.
        /// </summary>
        public static string SummerMonths
        {
            get
            {
                return getCacheXMLFile.Element("NameValueCollection").Elements("add").Where(a => a.Attribute("key").Value.Trim() == "SummerMonths").First().Attribute("value").Value;
            }
        }

        /// <summary>
        /// The property is named InternalRoutingMode, but the key it reads is DefaultRoutingMode.
        /// </summary>
        public static string InternalRoutingMode
        {
            get
            {
                PermitConfigManager cmgr = new PermitConfigManager("~/XML/", PermitConfigPropertiesKeys.ODOW_CONFIG_FILE_NAME);
                return cmgr.getProperty(PermitConfigPropertiesKeys.ODOWCONFIG, "DefaultRoutingMode");
            }
        }

        /// <summary>
        /// Reads its own key, separate from the default mode above.
        /// </summary>
        public static string ExternalRoutingMode
        {
            get
            {
                PermitConfigManager cmgr = new PermitConfigManager("~/XML/", PermitConfigPropertiesKeys.ODOW_CONFIG_FILE_NAME);
                return cmgr.getProperty(PermitConfigPropertiesKeys.ODOWCONFIG, "ExternalRoutingMode");
            }
        }

        /// <summary>
        /// The day-based variants use abbreviated keys such as SNProvinceDistLTDays, so the config
        /// entries do not share the property names.
        /// </summary>
        public static string SingleWithinProvinceDistanceLessthanDays
        {
            get
            {
                return getCacheXMLFile.Element("NameValueCollection").Elements("add").Where(a => a.Attribute("key").Value.Trim() == "SNProvinceDistLTDays").First().Attribute("value").Value;
            }
        }
        /// <summary>
        /// Summer variant, keyed SNProvinceDistMTDaysSummer.
        /// </summary>
        public static string SingleWithinProvinceDistanceMorethanDaysSummer
        {
            get
            {
                return getCacheXMLFile.Element("NameValueCollection").Elements("add").Where(a => a.Attribute("key").Value.Trim() == "SNProvinceDistMTDaysSummer").First().Attribute("value").Value;
            }
        }
        /// <summary>
        /// Winter variant, keyed SNProvinceDistMTDaysWinter.
        /// </summary>
        public static string SingleWithinProvinceDistanceMorethanDaysWinter
        {
            get
            {
                return getCacheXMLFile.Element("NameValueCollection").Elements("add").Where(a => a.Attribute("key").Value.Trim() == "SNProvinceDistMTDaysWinter").First().Attribute("value").Value;
            }
        }
        /// <summary>
        /// Border-crossing counterpart, keyed SNBdrCrossDistLTDays.
        /// </summary>
        public static string SingleBorderCrossingDistanceLessthanDays
        {
            get
            {
                return getCacheXMLFile.Element("NameValueCollection").Elements("add").Where(a => a.Attribute("key").Value.Trim() == "SNBdrCrossDistLTDays").First().Attribute("value").Value;
            }
        }
        /// <summary>
        /// Keyed SNBdrCrossDistMTDaysSummer.
        /// </summary>
        public static string SingleBorderCrossingDistanceMorethanDaysSummer
        {
            get
            {
                return getCacheXMLFile.Element("NameValueCollection").Elements("add").Where(a => a.Attribute("key").Value.Trim() == "SNBdrCrossDistMTDaysSummer").First().Attribute("value").Value;
            }
        }
        /// <summary>
        /// Keyed SNBdrCrossDistMTDaysWinter; like the others, a missing key makes First throw.
        /// </summary>
        public static string SingleBorderCrossingDistanceMorethanDaysWinter
        {
            get
            {
                return getCacheXMLFile.Element("NameValueCollection").Elements("add").Where(a => a.Attribute("key").Value.Trim() == "SNBdrCrossDistMTDaysWinter").First().Attribute("value").Value;
            }
        }
        /// <summary>
        /// Returned as text; callers convert it to a day count.
        /// </summary>
        public static string RenewalDays
        {
            get
            {

                var cmgr = new PermitConfigManager("~/XML/", PermitConfigPropertiesKeys.ODOW_CONFIG_FILE_NAME);
                return cmgr.getProperty(PermitConfigPropertiesKeys.ODOWCONFIG, "RenewalDays");
            }
        }

        /// <summary>
        /// Minimum and maximum manufacture years are separate strings; ordering between them is
        /// left to callers.
        /// </summary>
        public static string ExtendedSvcEndDumpMinYrOfManf
        {
            get
            {

                var cmgr = new PermitConfigManager("~/XML/", PermitConfigPropertiesKeys.ODOW_CONFIG_FILE_NAME);
                return cmgr.getProperty(PermitConfigPropertiesKeys.ODOWCONFIG, "ExtendedSvcEndDumpMinYrOfManf");
            }
        }

        /// <summary>
        /// Upper bound for the end-dump range.
        /// </summary>
        public static string ExtendedSvcEndDumpMaxYrOfManf
        {
            get
            {

                var cmgr = new PermitConfigManager("~/XML/", PermitConfigPropertiesKeys.ODOW_CONFIG_FILE_NAME);
                return cmgr.getProperty(PermitConfigPropertiesKeys.ODOWCONFIG, "ExtendedSvcEndDumpMaxYrOfManf");
            }
        }

        /// <summary>
        /// Lower bound for the open-top range, read separately from the end-dump pair.
        /// </summary>
        public static string ExtendedSvcOpenTopMinYrOfManf
        {
            get
            {

                var cmgr = new PermitConfigManager("~/XML/", PermitConfigPropertiesKeys.ODOW_CONFIG_FILE_NAME);
                return cmgr.getProperty(PermitConfigPropertiesKeys.ODOWCONFIG, "ExtendedSvcOpenTopMinYrOfManf");
            }
        }

        /// <summary>
        /// Upper bound for the open-top range.
        /// </summary>
        public static string ExtendedSvcOpenTopMaxYrOfManf
        {
            get
            {

                var cmgr = new PermitConfigManager("~/XML/", PermitConfigPropertiesKeys.ODOW_CONFIG_FILE_NAME);
                return cmgr.getProperty(PermitConfigPropertiesKeys.ODOWCONFIG, "ExtendedSvcOpenTopMaxYrOfManf");
            }
        }

        /// <summary>
        /// Stored as a single string; any splitting into locations is done by callers.
        /// </summary>
        public static string ExcludeServiceLocations
        {
            get
            {

                var cmgr = new PermitConfigManager("~/XML/", PermitConfigPropertiesKeys.ODOW_CONFIG_FILE_NAME);
                return cmgr.getProperty(PermitConfigPropertiesKeys.ODOWCONFIG, "ExcludeServiceLocations");
            }
        }

        /// <summary>
        /// Returned as text; callers parse the count.
        /// </summary>
        public static string NoOfIdentialPermitReportMerge
        {
            get
            {

                var cmgr = new PermitConfigManager("~/XML/", PermitConfigPropertiesKeys.ODOW_CONFIG_FILE_NAME);
                return cmgr.getProperty(PermitConfigPropertiesKeys.ODOWCONFIG, "NoOfIdentialPermitReportMerge");
            }
        }

        /// <summary>
        /// The key is the literal prepaidOO in camel case.
        /// </summary>
        public static string PrepaidOO
        {
            get
            {

                var cmgr = new PermitConfigManager("~/XML/", PermitConfigPropertiesKeys.ODOW_CONFIG_FILE_NAME);
                return cmgr.getProperty(PermitConfigPropertiesKeys.ODOWCONFIG, "prepaidOO");
            }
        }

        /// <summary>
        /// The key is the literal storedCreditOO in camel case.
        /// </summary>
        public static string StoredCreditOO
        {
            get
            {

                var cmgr = new PermitConfigManager("~/XML/", PermitConfigPropertiesKeys.ODOW_CONFIG_FILE_NAME);
                return cmgr.getProperty(PermitConfigPropertiesKeys.ODOWCONFIG, "storedCreditOO");
            }
        }

        /// <summary>
        /// Reads the CONFIG section constant from the ODOW file under ~/XML/, not ODOWCONFIG as its
        /// neighbours do, with key StaleDateForOO.
        /// </summary>
        public static string StaleDate
        {
            get
            {

                var cmgr = new PermitConfigManager("~/XML/", PermitConfigPropertiesKeys.ODOW_CONFIG_FILE_NAME);
                return cmgr.getProperty(PermitConfigPropertiesKeys.CONFIG, "StaleDateForOO");
            }
        }


        /// <summary>
        /// English top header; the French text is under ReportSubMostHeader_FR.
        /// </summary>
        public static string ReportSubMostHeader
        {
            get
            {
                var cmgr = new PermitConfigManager("~/XML/", PermitConfigPropertiesKeys.ODOW_CONFIG_FILE_NAME);

                return cmgr.getProperty(PermitConfigPropertiesKeys.ODOWCONFIG, "ReportSubMostHeader");
            }
        }

        /// <summary>
        /// French counterpart of ReportSubMostHeader.
        /// </summary>
        public static string ReportSubMostHeader_FR
        {
            get
            {
                var cmgr = new PermitConfigManager("~/XML/", PermitConfigPropertiesKeys.ODOW_CONFIG_FILE_NAME);

                return cmgr.getProperty(PermitConfigPropertiesKeys.ODOWCONFIG, "ReportSubMostHeader_FR");
            }
        }

        #region OO Settings

        /// <summary>
        /// Returned as text; callers convert it to a day count.
        /// </summary>
        public static string permitVCECancellationDays
        {
            get
            {
                var cmgr = new PermitConfigManager("~/XML/", PermitConfigPropertiesKeys.ODOW_CONFIG_FILE_NAME);

                return cmgr.getProperty(PermitConfigPropertiesKeys.ODOWCONFIG, PermitConfigPropertiesKeys.permitVCECancellationDays);
            }
        }


        /// <summary>
        /// Office id and workstation id are separate keys, each returned as stored.
        /// </summary>
        public static string OOBatchOffceId
        {
            get
            {
                var cmgr = new PermitConfigManager("~/XML/", PermitConfigPropertiesKeys.ODOW_CONFIG_FILE_NAME);

                return cmgr.getProperty(PermitConfigPropertiesKeys.ODOWCONFIG, PermitConfigPropertiesKeys.OOBatchOffceId);
            }
        }

        /// <summary>
        /// Workstation id counterpart of OOBatchOffceId.
        /// </summary>
        public static string OOBatchWorkstationId
        {
            get
            {
                var cmgr = new PermitConfigManager("~/XML/", PermitConfigPropertiesKeys.ODOW_CONFIG_FILE_NAME);

                return cmgr.getProperty(PermitConfigPropertiesKeys.ODOWCONFIG, PermitConfigPropertiesKeys.OOBatchWorkstationId);
            }
        }

        /// <summary>
        /// Role name returned as stored text for callers to compare.
        /// </summary>
        public static string OOSuperRole
        {
            get
            {
                var cmgr = new PermitConfigManager("~/XML/", PermitConfigPropertiesKeys.ODOW_CONFIG_FILE_NAME);

                return cmgr.getProperty(PermitConfigPropertiesKeys.ODOWCONFIG, PermitConfigPropertiesKeys.OOSuperRole);
            }
        }

        /// <summary>
        /// Loads the validation XML once and keeps it in HttpRuntime.Cache under a fixed string
        /// key; the key only names the cache slot, while the file actually loaded is
        /// XMLFilesFolderForOO plus the file name. A CacheDependency on that file path evicts the
        /// entry when the file changes, and the next read reloads it.
        /// </summary>
        public static XElement getCacheXMLFile
        {
            get
            {
                // Cache.Add keeps an existing entry rather than replacing it, so two requests that
                // both see null here end up sharing one stored element.
                if (HttpRuntime.Cache["~/XML/XMLValikdation.xml"] == null)
                {
                    // getXMLFile runs before Add is called, so a missing or malformed file throws
                    // here and nothing is cached; the next read tries again. With no absolute or
                    // sliding expiration, only the file dependency or memory pressure at Normal
                    // priority removes the entry.
                    HttpRuntime.Cache.Add("~/XML/XMLValikdation.xml", getXMLFile(),
              new CacheDependency(ODOWSettings.XMLFilesFolderForOO + "XMLValikdation.xml"),
              System.Web.Caching.Cache.NoAbsoluteExpiration,
              System.Web.Caching.Cache.NoSlidingExpiration,
              CacheItemPriority.Normal, CacheItemRemovedCallback);
                }


                // Returns the shared cached instance, so a caller that modifies it changes what
                // later readers see until the entry is evicted.
                return (XElement)HttpRuntime.Cache["~/XML/XMLValikdation.xml"];
            }
        }

        /// <summary>
        /// Removal callback that does nothing; reloading happens lazily on the next getCacheXMLFile
        /// read, not here.
        /// </summary>
        private static void CacheItemRemovedCallback(
                  string key, object value, CacheItemRemovedReason reason)
        {
            return;
        }

        private static XElement getXMLFile()
        {
            // Loads without caching; XMLFilesFolderForOO itself builds two managers on each call.
            return XElement.Load(ODOWSettings.XMLFilesFolderForOO + "XMLValikdation.xml");
        }

        /// <summary>
        /// Server URL returned as stored, with no start URL prepended.
        /// </summary>
        public static string RestrictionNotificationGPServerURL
        {
            get
            {
                var cmgr = new PermitConfigManager("~/XML/", PermitConfigPropertiesKeys.ODOW_CONFIG_FILE_NAME);

                return cmgr.getProperty(PermitConfigPropertiesKeys.ODOWCONFIG, "RestrictionNotificationGPServerURL");
            }
        }

        /// <summary>
        /// A Permit-level ConfigManager supplies the relative part using Util.ConfigPropertiesKeys,
        /// and CurrentDirectory from the ODOW file is prepended.
        /// </summary>
        public static string LedgerWebSummary
        {
            get
            {
                var cmgr = new ConfigManager(Util.ConfigManager.AppLevel.Permit, Util.ConfigPropertiesKeys.CONFIG_FILE_NAME);

                return CurrentDirectory + cmgr.getProperty(Util.ConfigPropertiesKeys.OutPutFiles, Util.ConfigPropertiesKeys.LedgerWebSummaryForOO);
            }
        }

        /// <summary>
        /// Returned as text; callers convert it to whatever unit they expect.
        /// </summary>
        public static string UpcomingRestrictionsExpiration
        {
            get
            {
                var cmgr = new PermitConfigManager("~/XML/", PermitConfigPropertiesKeys.ODOW_CONFIG_FILE_NAME);

                return cmgr.getProperty(PermitConfigPropertiesKeys.ODOWCONFIG, "UpcomingRestrictionsExpiration");
            }
        }

        /// <summary>
        /// Stored as a single string; callers split or compare the statuses.
        /// </summary>
        public static string NotRequiredAppStatuses
        {
            get
            {
                var cmgr = new PermitConfigManager("~/XML/", PermitConfigPropertiesKeys.ODOW_CONFIG_FILE_NAME);

                return cmgr.getProperty(PermitConfigPropertiesKeys.ODOWCONFIG, "NotRequiredAppStatuses");
            }
        }

        /// <summary>
        /// Returned as stored text, with no transformation in this class.
        /// </summary>
        public static string PdfOwnerPassword
        {
            get
            {
                var cmgr = new PermitConfigManager("~/XML/", PermitConfigPropertiesKeys.ODOW_CONFIG_FILE_NAME);

                return cmgr.getProperty(PermitConfigPropertiesKeys.ODOWCONFIG, "PdfOwnerPassword");
            }
        }
        /// <summary>
        /// One of several OO fax settings, each a plain ODOWCONFIG lookup under its own literal
        /// key.
        /// </summary>
        public static string FaxToFaxForOO
        {
            get
            {
                var cmgr = new PermitConfigManager("~/XML/", PermitConfigPropertiesKeys.ODOW_CONFIG_FILE_NAME);

                return cmgr.getProperty(PermitConfigPropertiesKeys.ODOWCONFIG, "FaxToFaxForOO");
            }
        }
        /// <summary>
        /// Domain text combined with other values by callers, not here.
        /// </summary>
        public static string FaxDomainForOO
        {
            get
            {
                var cmgr = new PermitConfigManager("~/XML/", PermitConfigPropertiesKeys.ODOW_CONFIG_FILE_NAME);

                return cmgr.getProperty(PermitConfigPropertiesKeys.ODOWCONFIG, "FaxDomainForOO");
            }
        }
        /// <summary>
        /// Plain lookup, literal key EmailForFaxForOO.
        /// </summary>
        public static string EmailForFaxForOO
        {
            get
            {
                var cmgr = new PermitConfigManager("~/XML/", PermitConfigPropertiesKeys.ODOW_CONFIG_FILE_NAME);

                return cmgr.getProperty(PermitConfigPropertiesKeys.ODOWCONFIG, "EmailForFaxForOO");
            }
        }
        /// <summary>
        /// Sender id and the sender password below are separate keys, each returned as stored.
        /// </summary>
        public static string FaxSenderEmailIdForOO
        {
            get
            {
                var cmgr = new PermitConfigManager("~/XML/", PermitConfigPropertiesKeys.ODOW_CONFIG_FILE_NAME);

                return cmgr.getProperty(PermitConfigPropertiesKeys.ODOWCONFIG, "FaxSenderEmailIdForOO");
            }
        }
        /// <summary>
        /// Returned as stored text.
        /// </summary>
        public static string FaxSenderPasswordForOO
        {
            get
            {
                var cmgr = new PermitConfigManager("~/XML/", PermitConfigPropertiesKeys.ODOW_CONFIG_FILE_NAME);

                return cmgr.getProperty(PermitConfigPropertiesKeys.ODOWCONFIG, "FaxSenderPasswordForOO");
            }
        }
        /// <summary>
        /// Display name returned as stored.
        /// </summary>
        public static string FaxSenderDisplayNameForOO
        {
            get
            {
                var cmgr = new PermitConfigManager("~/XML/", PermitConfigPropertiesKeys.ODOW_CONFIG_FILE_NAME);

                return cmgr.getProperty(PermitConfigPropertiesKeys.ODOWCONFIG, "FaxSenderDisplayNameForOO");
            }
        }
        /// <summary>
        /// Returned as text; callers decide which value means the page is shown.
        /// </summary>
        public static string IsDisplayViewPage
        {
            get
            {
                var cmgr = new PermitConfigManager("~/XML/", PermitConfigPropertiesKeys.ODOW_CONFIG_FILE_NAME);

                return cmgr.getProperty(PermitConfigPropertiesKeys.ODOWCONFIG, "IsDisplayViewPage");
            }
        }

        /// <summary>
        /// Plain ODOWCONFIG value under a literal key.
        /// </summary>
        public static string EsriApi
        {
            get
            {
                var cmgr = new PermitConfigManager("~/XML/", PermitConfigPropertiesKeys.ODOW_CONFIG_FILE_NAME);

                return cmgr.getProperty(PermitConfigPropertiesKeys.ODOWCONFIG, "EsriApi");
            }
        }

        /// <summary>
        /// Returned as text; callers parse the minimum.
        /// </summary>
        public static string MinNbrOfPermit
        {
            get
            {
                var cmgr = new PermitConfigManager("~/XML/", PermitConfigPropertiesKeys.ODOW_CONFIG_FILE_NAME);

                return cmgr.getProperty(PermitConfigPropertiesKeys.ODOWCONFIG, "MinNbrOfPermit");
            }
        }

        /// <summary>
        /// Returned as text; whether it holds a fraction or a whole percentage is decided by
        /// callers.
        /// </summary>
        public static string PercentageVariance
        {
            get
            {
                var cmgr = new PermitConfigManager("~/XML/", PermitConfigPropertiesKeys.ODOW_CONFIG_FILE_NAME);

                return cmgr.getProperty(PermitConfigPropertiesKeys.ODOWCONFIG, "PercentageVariance");
            }
        }
        /// <summary>
        /// Returned as text; callers interpret the order it describes.
        /// </summary>
        public static string DisplayOrderMenuPermit
        {
            get
            {
                var cmgr = new PermitConfigManager("~/XML/", PermitConfigPropertiesKeys.ODOW_CONFIG_FILE_NAME);

                return cmgr.getProperty(PermitConfigPropertiesKeys.ODOWCONFIG, "DisplayOrderMenuPermit");
            }
        }

        /// <summary>
        /// Returned as text; callers convert it to an interval.
        /// </summary>
        public static string RefreshingInterval
        {
            get
            {
                var cmgr = new PermitConfigManager("~/XML/", PermitConfigPropertiesKeys.ODOW_CONFIG_FILE_NAME);

                return cmgr.getProperty(PermitConfigPropertiesKeys.ODOWCONFIG, "RefreshingInterval");
            }
        }
        #endregion

        #endregion Constants

    }
}
