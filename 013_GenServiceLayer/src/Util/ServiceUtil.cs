/*
 * Provides helpers shared by the page controllers: code-table dictionaries, jurisdiction labels,
 * string encryption through ZenleVik, and the session hand-off between applications. RedirectBydb
 * stores the prepared SessionContext in the database and builds a target URL carrying the
 * encrypted, base64-encoded token as MCSToken. ValidateCommunicationString reverses that on
 * arrival: it decodes and decrypts the token, then loads and installs the stored session. It
 * accepts the session only inside its token window and deletes the row so the token works once.
 */
using GenDataLayer.Dao;
using GenUtil;
using GenUtil.Util;
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Web;
using GenUtil.Dto.Enterprise;
using GenServiceLayer.service;
using System.Web.UI.WebControls;
using GenServiceLayer;
using System.Web.Caching;
using System.Web.Security;


namespace GenServiceLayer.Util
{
    public class ServiceUtil
    {
        private static AppLogger logger = new AppLogger(typeof(ServiceUtil));
        
        /// <summary>
        /// Uses the current session's language preference.
        /// </summary>
        public static Dictionary<string, string> getCdListByTableName(String tableName)
        {
            return getCdListByTableName(UtilSettings.SessionContext.UserLanguagePref, tableName);
        }

        public static Dictionary<string, string> getCdListByTableName(String userLanguagePref, String tableName)
        {
            Dictionary<string, string> dic = new Dictionary<string, string>();
            List<GenUtil.Dto.CodeTableDto> listCdTable = GenServiceFactory.getCodeTableService().getAllCodeTable(tableName);
            foreach (GenUtil.Dto.CodeTableDto dto in listCdTable)
            {
                // Keys are the trimmed table codes. With preference "F" the value is the trimmed
                // French text, and otherwise the English text as stored. Two codes that are equal
                // after trimming make Dictionary.Add throw ArgumentException, and a null
                // preference throws NullReferenceException.
                dic.Add(dto.getTableCode().Trim(), userLanguagePref.Equals("F") ? dto.TableF.Trim() : dto.getTableE());
            }
            return dic;
        }

        public static String getJurisDescription(String juris)
        {
            String temp = GenServiceFactory.getJurisdictionService().getJurName(juris);
            // Example: "ON" plus the name "Elreria" gives "ON-Elreria". Without a name, the bare
            // code is returned.
            return temp != null ? (juris + "-" + temp) : juris;
        }
        public static String getTokenId()
        {
            //ENT-819
            String celticEncKeyForMethod = "";
            // The English description of the ENCKEY/TOKEN row is base64-decoded and encrypted as
            // the token id; a missing row gives an empty string.
            GenUtil.Dto.CodeTableDto dtoForRetrieveCelticKey =
                GenDaoFactory.getCodeTableDao().getCodeTableDesc("ENCKEY", "TOKEN");
            if (dtoForRetrieveCelticKey != null)
            {
                String celticEncKeyFromCodeTable =
                    dtoForRetrieveCelticKey.TableE;

                //-- Current date : YYYYMMDD
                DateTime currentDate = AppUtil.getCanadianTime();
                //--get environment code
                String message = IrpSettings.EnvironmentVariable + "CELTICENC";
                // The message is the environment variable followed by "CELTICENC", with the
                // current date from getCanadianTime, the same inputs that getCelticEncrypted and
                // getCelticDecrypted pass.
                celticEncKeyForMethod =
                    ZenleVik.ZenleVik.EncryptData(new Base64Decoder().GetDecoded(celticEncKeyFromCodeTable), message, currentDate);
            }
            //ENT-819
            return celticEncKeyForMethod;
        }
        public static String getCelticEncrypted(String value)
        {
            String returnValue = "";
            //ENT-819
            GenUtil.Dto.CodeTableDto dtoForRetrieveCelticKey =
                GenDaoFactory.getCodeTableDao().getCodeTableDesc("ENCKEY", "TOKEN");
            // The ENCKEY/TOKEN row must exist, otherwise the result is an empty string.
            if (dtoForRetrieveCelticKey != null)
            {
                String celticEncKeyFromCodeTable =
                    dtoForRetrieveCelticKey.TableE;

                //-- Current date : YYYYMMDD
                DateTime currentDate = AppUtil.getCanadianTime();
                //--get environment code
                String message = IrpSettings.EnvironmentVariable + "CELTICENC";
                returnValue =
                    ZenleVik.ZenleVik.EncryptData(value, message, currentDate);
            }
            //ENT-819
            return returnValue;
        }
        /// <summary>
        /// The same query-string encryption under its other name (Welvidex = Celtic).
        /// </summary>
        public static String getWelvidexEncrypted(String value)
        {
            return getCelticEncrypted(value);
        }

        /// <summary>
        /// The same query-string decryption under its other name (Welvidex = Celtic).
        /// </summary>
        public static String getWelvidexDecrypted(String value)
        {
            return getCelticDecrypted(value);
        }

        public static String getCelticDecrypted(String value)
        {
            //ENT-819
            String returnValue = "";
            // A blank value returns an empty string without reading the code table.
            if (StringUtil.isNotBlank(value))
            {
                GenUtil.Dto.CodeTableDto dtoForRetrieveCelticKey =
                    GenDaoFactory.getCodeTableDao().getCodeTableDesc("ENCKEY", "TOKEN");
                if (dtoForRetrieveCelticKey != null)
                {
                    String celticEncKeyFromCodeTable =
                        dtoForRetrieveCelticKey.TableE;

                    //-- Current date : YYYYMMDD
                    DateTime currentDate = AppUtil.getCanadianTime();
                    //--get environment code
                    String message = IrpSettings.EnvironmentVariable + "CELTICENC";
                    returnValue =
                        ZenleVik.ZenleVik.DecryptData(value, message, currentDate);
                }
            }
            //ENT-819
            return returnValue;
        }

        /// <summary>
        /// A token is in its window when its two times, read in one form, hold now. The permit applications write
        /// them day first (AppUtil.DateTimeToString), the form StringUtil.ConvertToDateTime reads; the Enterprise
        /// application (004) writes them in its base jurisdiction's form, month first for a US one
        /// (MM/dd/yyyy hh:mm:ss tt).
        /// </summary>
        private static bool isInTokenWindow(string validFrom, string validTo)
        {
            // The day-first reading is tried first. A value that parses in both forms is accepted
            // as soon as either reading puts the current time inside the window.
            Func<string, DateTime>[] readings = { t => StringUtil.ConvertToDateTime(t),
                t => DateTime.ParseExact((t ?? "").Trim(), "MM/dd/yyyy hh:mm:ss tt", System.Globalization.CultureInfo.InvariantCulture) };
            foreach (Func<string, DateTime> read in readings)
            {
                try
                {
                    // Both bounds are inclusive. A FormatException from either time ends this
                    // reading and moves on to the next, so false means neither form parses both
                    // times into a window that holds the current time.
                    if (read(validFrom) <= DateTime.Now && read(validTo) >= DateTime.Now)
                        return true;
                }
                catch (FormatException)
                {
                }
            }
            return false;
        }

        public static SessionContext ValidateCommunicationString()
        {
            Base64Decoder base64Decoder = new Base64Decoder();
            bool logOff = false;

            // Requires MCSToken in the query string; without it, Replace throws
            // NullReferenceException. Decoding reverses RedirectBydb: base64 first, then
            // decryption, which gives the token of the stored session row.
            string mcsToken = getCelticDecrypted(base64Decoder.GetDecoded(HttpContext.Current.Request.
                              QueryString["MCSToken"].Replace("\r\n", "").Replace(" ", "")));
           

            GenUtil.Dto.McsSessionSerializeDto mcsSessionSerializeDto = GenServiceFactory.
                                                                        getMcsSessionSerializeService().
                                                                        getMcsSessionSerializeDto(mcsToken);
            SessionContext s = null;
            if (mcsSessionSerializeDto != null)
            {
                s = AppUtil.DeserializeCmvsSessionContext(mcsSessionSerializeDto);
                UtilSettings.SessionContext = s;

                if (isInTokenWindow(s.tokenValidfromTime, s.tokenValidToTime))
                {

                    // Deleting the row makes each token usable once: a repeated request finds no
                    // row and goes to the timeout page.
                    GenServiceFactory.getMcsSessionSerializeService().deleteMcsSessionSerializeDto(mcsToken);
                    // The forms authentication cookie is issued only when the signed-in name
                    // differs from the session's user, and it is not persistent because the second
                    // argument is false.
                    if (HttpContext.Current.User.Identity == null || HttpContext.Current.User.Identity.Name != s.UserId)
                    {
                        FormsAuthentication.SetAuthCookie(s.UserId, false);
                    }
                }
                else
                {
                    logOff = true;

                }
            }
            else
            {
                logOff = true;
            }

            if (logOff == true)
            {
                //redirect to timeout page
                String timeoutURL = UtilSettings.TimeOutUrl;
                // A missing row and an expired window both send the top-level window to the
                // timeout URL through a script. Response.End then ends the request, so s is
                // returned only on the accepted path.
                HttpContext.Current.Response.Write("<script>top.location = '" + timeoutURL + "';</script>");
                HttpContext.Current.Response.End();

            }

            return s;


        }
        /// <summary>
        /// Builds the popup controller path: app-relative ("~/OOPopupPageController.aspx") when
        /// isPopup is false, page-relative ("OOPopupPageController.aspx") when true. A non-empty
        /// action is encrypted and URL-encoded into the action parameter, and a null or empty
        /// action gives the bare path.
        /// </summary>
        public static string GiveOOPopupPageController(String action, bool isPopup)
        {
            String path = "";
            if (isPopup == false)
            {
                path = "~/OOPopupPageController.aspx";
            }
            else
            {
                path = "~/OOPopupPageController.aspx".Substring(2);
            }
            if (action != null && action != "")
            {
                path = path + "?action=" + HttpUtility.UrlEncode(getCelticEncrypted(action));
            }
            return path;
        }
        /// <summary>
        /// Takes DefaultTabId from getTabId unless that value is empty or the caller asks for the
        /// function lookup only; since getTabId returns an empty string, the lookup is what runs.
        /// The lookup finds the function by its text and then the tab by the function ID, and it
        /// leaves DefaultTabId unchanged if either is missing.
        /// </summary>
        public static void setDefaultTabIdByFunctionText(string FunctionText, SessionContext sessionContext, Boolean setDefaultTabIdFromfunctionOnly)
        {
            if (StringUtil.isNotEmpty(getTabId()) && !setDefaultTabIdFromfunctionOnly)
            {
                sessionContext.DefaultTabId = getTabId();
            }
            else
            {
                GenUtil.Dto.Enterprise.CdFunctionDto tempFunctionDto = GenServiceFactory.getCdFunctionService().
                                                                   getCdFunctionDto(FunctionText);
                if (tempFunctionDto != null)
                {
                    GenUtil.Dto.Enterprise.CdTabDto tempTabDto = GenServiceFactory.getCdTabService().
                                                           getCdTabDtoByFunctionID(tempFunctionDto.FunctionId);
                    if (tempTabDto != null)
                        sessionContext.DefaultTabId = tempTabDto.TabId.ToString();
                }
            }
        }

        private static string getTabId()
        {
            return string.Empty;
        }
        /// <summary>
        /// Stores the session and returns remoteurl with two query values: MCSToken, the
        /// URL-encoded token, and url, the encrypted and base64-encoded urlOriginal. Example:
        /// "x/RoutingMain.aspx" becomes "x/RoutingMain.aspx?MCSToken=…&amp;url=…". Session fields
        /// must be set before the call, because the session is serialized here.
        /// </summary>
        public static String RedirectBydb(SessionContext context, RemotePost myremotepost, string remoteurl, string urlOriginal)
        {
            
            Base64Encoder base64Encoder = new Base64Encoder();
            remoteurl = remoteurl + "?";

            // Each call inserts a new serialized session row and returns its token.
            String insertToken = GenServiceFactory.getMcsSessionSerializeService().
                                     insertSerializedSessionToDatabaseAndGetUserToken(context);
            String token = base64Encoder.getEncoded(ServiceUtil.getCelticEncrypted(insertToken));

            remoteurl = remoteurl + "MCSToken=" + HttpUtility.UrlEncode(token)
                         + "&";

            // The same token goes into the post as the communicationString field, without URL
            // encoding.
            myremotepost.Add("communicationString", token);
            remoteurl = remoteurl + "url=" + base64Encoder.getEncoded(ServiceUtil.getCelticEncrypted(urlOriginal));

            return remoteurl;
        }
    }
}
