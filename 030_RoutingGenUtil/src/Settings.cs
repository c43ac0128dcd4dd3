/*
 * Central lookup for application, session and configuration values in an ASP.NET web application.
 * Context objects are created lazily: one ApplicationContext per application in application state,
 * and per user session a SessionContext plus a separate child SessionContext. Plain values come
 * from three sources: custom NameValueCollection sections under mcs/,
 * RoutingConfigManager.getODOWProperty by section and key, and the connectionStrings block. Every
 * member goes through HttpContext.Current, so it works only while a request is being handled, and
 * the session members also need session state to be available.
 */
#region

using System;
using System.Collections.Specialized;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI.WebControls;
using GenUtil.Util;
using RoutingGenUtil.Util;

#endregion

namespace RoutingGenUtil
{
    /// <summary>
    /// Only the context objects are kept between calls, in application and session state; every
    /// configuration property reads its source again on each access.
    /// </summary>
    public static class Settings
    {
        public static ApplicationContext AppContext
        {
            get
            {
                // The creating check and the Add below run under the application lock, so only one
                // first request stores a context and the others read that same instance.
                ApplicationContext ctx =
                    (ApplicationContext) HttpContext.Current.Application["AppContext"];
                // This unlocked read lets every request after the first skip the lock.
                if (ctx == null)
                {
                    HttpContext.Current.Application.Lock();
                    try
                    {
                        // Read again under the lock because another request may have stored a
                        // context between the first read and Lock.
                        ctx = (ApplicationContext) HttpContext.Current.Application["AppContext"];
                        if (ctx == null)
                        {
                            ctx = new ApplicationContext();
                            HttpContext.Current.Application.Add("AppContext", ctx);
                        }
                    }
                    finally
                    {
                        // Placed in finally so that an exception while building the context still
                        // releases the application lock, which every other request would otherwise
                        // wait on.
                        HttpContext.Current.Application.UnLock();
                    }
                }
                return ctx;
            }
        }

        /// <summary>
        /// Kept under its own session key, so it is a different instance from SessionContext and is
        /// created or replaced independently of it.
        /// </summary>
        public static SessionContext ChildSessionContext
        {
            get
            {
                SessionContext ctx = (SessionContext) HttpContext.Current.Session["ChildSessionContext"];
                if (ctx == null)
                {
                    ctx = new SessionContext();
                    // Stored through the setter so that later reads in the same session return
                    // this same instance.
                    ChildSessionContext = ctx;
                }
                return ctx;
            }
            set
            {
                // Assigning null stores null, so the next read creates and stores a fresh context.
                HttpContext.Current.Session.Remove("ChildSessionContext");
                HttpContext.Current.Session.Add("ChildSessionContext", value);
            }
        }

        public static SessionContext SessionContext
        {
            get
            {
                // Same lazy pattern as ChildSessionContext, under the key SessionContext.
                SessionContext ctx = (SessionContext) HttpContext.Current.Session["SessionContext"];
                if (ctx == null)
                {
                    ctx = new SessionContext();
                    SessionContext = ctx;
                }
                return ctx;
            }
            set
            {
                HttpContext.Current.Session.Remove("SessionContext");
                HttpContext.Current.Session.Add("SessionContext", value);
            }
        }

        public static string Version
        {
            // GetSection returns null when the mcs/commonKeys section is absent, and indexing that
            // null throws NullReferenceException; a key missing from the section returns null.
            get { return ((NameValueCollection) ConfigurationManager.GetSection("mcs/commonKeys"))["Version"]; }
        }

        public static string BaseJuris
        {
            get { return ((NameValueCollection) ConfigurationManager.GetSection("mcs/commonKeys"))["BaseJuris"]; }
        }

        public static string CelticAddLine3
        {
            get
            {
                // Each read builds a new RoutingConfigManager and asks it for one key of the
                // invoicesetting section; the other invoice properties below do the same with
                // their own keys.
                RoutingConfigManager configManager = new RoutingConfigManager();
                string configCelticAddLine3 =
                    configManager.getODOWProperty("invoicesetting", "CelticAddLine3");
                return configCelticAddLine3;
            }
        }

        public static string CelticHeader1
        {
            get
            {
                RoutingConfigManager configManager = new RoutingConfigManager();

                string configCelticHeader1 = configManager.getODOWProperty("invoicesetting", "CelticHeader1");
                return configCelticHeader1;
            }
        }

        public static string CelticAddLine1
        {
            get
            {
                RoutingConfigManager configManager = new RoutingConfigManager();
                string configCelticAddLine1 = configManager.getODOWProperty("invoicesetting", "CelticAddLine1");
                return configCelticAddLine1;
            }
        }

        public static string CelticAddLine2
        {
            get
            {
                RoutingConfigManager configManager = new RoutingConfigManager();
                string configCelticAddLine2 = configManager.getODOWProperty("invoicesetting", "CelticAddLine2");
                return configCelticAddLine2;
            }
        }

        public static string KSPhoneno
        {
            get
            {
                RoutingConfigManager configManager = new RoutingConfigManager();
                string configKSPhoneno = configManager.getODOWProperty("invoicesetting", "KSPhoneno");
                return configKSPhoneno;
            }
        }

        public static string KSFax
        {
            get
            {
                RoutingConfigManager configManager = new RoutingConfigManager();
                // The key read is KSFaxno, not KSFax, so the configuration entry must use that
                // name.
                string configKSFax = configManager.getODOWProperty("invoicesetting", "KSFaxno");
                return configKSFax;
            }
        }

        public static string KSEMail
        {
            get
            {
                RoutingConfigManager configManager = new RoutingConfigManager();
                string configKSEmail = configManager.getODOWProperty("invoicesetting", "KSEMail");

                return configKSEmail;
            }
        }

        public static string KSHeader
        {
            get
            {

                RoutingConfigManager configManager = new RoutingConfigManager();
                string configKSHeader = configManager.getODOWProperty("invoicesetting", "KSHeader");
                return configKSHeader;
            }
        }

        public static string BaseJurisDetails
        {
            get { return ((NameValueCollection) ConfigurationManager.GetSection("mcs/commonKeys"))["BaseJurisDetails"]; }
        }

        public static ConnectionStringSettings MainDatabase
        {
            get
            {
                // A new ConnectionStringSettings is filled from the configured entry, so changing
                // the returned object leaves the configuration untouched; if MainDatabase is not
                // configured, the indexer yields null and this access throws
                // NullReferenceException.
                ConnectionStringSettings settings = new ConnectionStringSettings();
                settings.ConnectionString =
                    ConfigurationManager.ConnectionStrings["MainDatabase"].ConnectionString;
                settings.ProviderName =
                    ConfigurationManager.ConnectionStrings["MainDatabase"].ProviderName;
                return settings;
            }
        }

        public static ConnectionStringSettings GeoDatabase
        {
            get
            {
                ConnectionStringSettings settings = new ConnectionStringSettings();
                settings.ConnectionString =
                    ConfigurationManager.ConnectionStrings["GeoDatabase"].ConnectionString;
                settings.ProviderName =
                    ConfigurationManager.ConnectionStrings["GeoDatabase"].ProviderName;
                return settings;
            }
        }

        /// <summary>
        /// Reads the GeoDatabase entry, so it returns the same connection string and provider as
        /// GeoDatabase.
        /// </summary>
        public static ConnectionStringSettings GeoDatabaseCELTICGIS
        {
            get
            {
                ConnectionStringSettings settings = new ConnectionStringSettings();
                settings.ConnectionString =
                    ConfigurationManager.ConnectionStrings["GeoDatabase"].ConnectionString;
                settings.ProviderName =
                    ConfigurationManager.ConnectionStrings["GeoDatabase"].ProviderName;
                return settings;
            }
        }

        /// <summary>
        /// Also reads the GeoDatabase entry, giving the same values as GeoDatabase and
        /// GeoDatabaseCELTICGIS.
        /// </summary>
        public static ConnectionStringSettings GeoDatabaseCELTICGIS_18
        {
            get
            {
                ConnectionStringSettings settings = new ConnectionStringSettings();
                settings.ConnectionString =
                    ConfigurationManager.ConnectionStrings["GeoDatabase"].ConnectionString;
                settings.ProviderName =
                    ConfigurationManager.ConnectionStrings["GeoDatabase"].ProviderName;
                return settings;
            }
        }

        public static ConnectionStringSettings McsAuthDatabase
        {
            get
            {
                ConnectionStringSettings settings = new ConnectionStringSettings();
                settings.ConnectionString =
                    ConfigurationManager.ConnectionStrings["McsAuthDatabase"].ConnectionString;
                settings.ProviderName =
                    ConfigurationManager.ConnectionStrings["McsAuthDatabase"].ProviderName;
                return settings;
            }
        }

        public static string CelticHeader
        {
            get { return ((NameValueCollection) ConfigurationManager.GetSection("mcs/commonKeys"))["CelticHeader"]; }
        }

        public static string CorrespondHeader
        {
            get { return ((NameValueCollection) ConfigurationManager.GetSection("mcs/commonKeys"))["CorrespondHeader"]; }
        }


        public static string LdapPath
        {
            // LdapPath, ActiveDomain and ProtocolPath read the mcs/database section rather than
            // mcs/commonKeys.
            get { return ((NameValueCollection) ConfigurationManager.GetSection("mcs/database"))["LdapPath"]; }
        }

        public static string ActiveDomain
        {
            get { return ((NameValueCollection) ConfigurationManager.GetSection("mcs/database"))["ActiveDomain"]; }
        }

        public static string ProtocolPath
        {
            get { return ((NameValueCollection) ConfigurationManager.GetSection("mcs/database"))["Protocol"] + "://"; }
        }

        public static string Operation
        {
            get
            {
                // Returns an empty string, never null, when nothing is stored.
                if (HttpContext.Current.Session["Operation"] != null)
                {
                    return HttpContext.Current.Session["Operation"].ToString();
                }
                return "";
            }
            set
            {
                // A null value throws here. A value such as " edit " is stored as edit. A value of
                // only spaces passes the length check and is stored as an empty string after Trim,
                // which the getter returns the same way as an absent entry. Session.Add replaces
                // any earlier value under the same key.
                if (value.Length > 0)
                {
                    HttpContext.Current.Session.Add("Operation", value.Trim());
                }
                else
                {
                    // An empty value removes the entry instead of storing it.
                    HttpContext.Current.Session.Remove("Operation");
                }
            }
        }

        public static string Status
        {
            get
            {
                // Same pattern as Operation, under the key Status, with the same null, empty and
                // whitespace behavior.
                if (HttpContext.Current.Session["Status"] != null)
                {
                    return HttpContext.Current.Session["Status"].ToString();
                }
                return "";
            }
            set
            {
                if (value.Length > 0)
                {
                    HttpContext.Current.Session.Add("Status", value.Trim());
                }
                else
                {
                    HttpContext.Current.Session.Remove("Status");
                }
            }
        }

        public static void ClearSession()
        {
            // Removes every session item, including both SessionContext objects, Operation and
            // Status, so the next read of a context creates a new one.
            HttpContext.Current.Session.Clear();
        }

        /// <summary>
        /// Hides the given controls when any of the user's roles is ExtUser or ProcessingAgent,
        /// regardless of role order.
        /// </summary>
        public static void HideControlsIfWebPro(params WebControl[] controls)
        {
            string[] roles = Roles.GetRolesForUser();
            if (roles != null)
            {
                if (roles.Length > 0)
                {
                    // With no roles or no controls nothing changes; controls are only ever hidden
                    // here, never made visible again.
                    if (controls.Length > 0)
                    {
                        // Array.IndexOf compares the role strings with the CustomRoles values by
                        // exact, case-sensitive string equality.
                        if ((Array.IndexOf(roles, CustomRoles.ExtUser) >= 0) || (Array.IndexOf(roles, CustomRoles.ProcessingAgent) >= 0))
                        {
                            foreach (WebControl control in controls)
                            {
                                control.Visible = false;
                            }
                        }
                    }
                }
            }
        }

        public static string FaxAttachFilePath
        {
            // The fax paths come from the mcs/FaxSettings section, with the same null behavior as
            // the other section reads.
            get { return ((NameValueCollection) ConfigurationManager.GetSection("mcs/FaxSettings"))["FaxAttachFilePath"]; }
        }

        public static string FaxXmlFilePath
        {
            get { return ((NameValueCollection) ConfigurationManager.GetSection("mcs/FaxSettings"))["FaxXmlFilePath"]; }
        }

        public static string ODOWTabImagePath
        {
            get
            {
                RoutingConfigManager configManager = new RoutingConfigManager();
                // The tab image path comes from the generic section of RoutingConfigManager, while
                // the XML paths below come from its directory section.
                string ODOWtabs = configManager.getODOWProperty("generic", "ODOWTabImagePath");
                return ODOWtabs;
            }


        }


        public static string DimensionXmlPath
        {
            get
            {
                RoutingConfigManager configManager = new RoutingConfigManager();
                string DimensionXml = configManager.getODOWProperty("directory", "DimensionXmlPath");
                return DimensionXml;
            }
        }

        public static string PermitSpecificationXmlPath
        {
            get
            {
                RoutingConfigManager configManager = new RoutingConfigManager();
                string PermitSpecificationXmlPath = configManager.getODOWProperty("directory", "PermitSpecificationXmlPath");
                return PermitSpecificationXmlPath;


               }
        }

        public static string WarningAndEscortsXmlPath
        {
            get
            {
                RoutingConfigManager configManager = new RoutingConfigManager();
                string WarningAndEscortXmlPath = configManager.getODOWProperty("directory", "WarningAndEscortsXmlPath");
                return WarningAndEscortXmlPath;

            }
        }

        public static string GenericPermitRuleXmlPath
        {
            get
            {
                RoutingConfigManager configManager = new RoutingConfigManager();
                string GenericPermitRuleXmlPath = configManager.getODOWProperty("directory", "GenericPermitRuleXmlPath");
                return GenericPermitRuleXmlPath;
            }
        }

        public static string PermitApprovalEditXmlPath
        {
            get
            {
                RoutingConfigManager configManager = new RoutingConfigManager();
                // The key is PermitApprovalEditMatrix, without the XmlPath suffix that the
                // property name carries.
                string PermitApprovalEditXmlPath = configManager.getODOWProperty("directory", "PermitApprovalEditMatrix");
                return PermitApprovalEditXmlPath;

            }
        }

        public static string WorkFlowEditMatrixEditXmlPath
        {
            get
            {
                RoutingConfigManager configManager = new RoutingConfigManager();
                // Likewise, the key is WorkFlowEditMatrix rather than the property name.
                string WorkFlowEditMatrixEditXmlPath = configManager.getODOWProperty("directory", "WorkFlowEditMatrix");
                return WorkFlowEditMatrixEditXmlPath;
            }
        }

        public static string MetricUnit
        {
            get
            {
                // Read from mcs/commonKeys on every access, with the same null behavior as
                // Version.
                return ((NameValueCollection) ConfigurationManager.GetSection("mcs/commonKeys"))["MetricUnit"];
            }
        }
        
    }
}
