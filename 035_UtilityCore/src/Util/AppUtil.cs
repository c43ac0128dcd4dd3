using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.ServiceModel;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;
using System.Xml.Serialization;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using Newtonsoft.Json.Linq;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Newtonsoft.Json;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Interface;
using Utility.Standard.Util;
using Utility.Standard.Vo;
using Utility.Standard.Vo.Enterprise;

namespace Utility.Core.Util
{
    /// <summary>
    /// The application utilities behind IAppUtil (registered as a singleton): message extraction,
    /// field validation, formatting, units, select lists, PDF and file helpers. Ported from the
    /// legacy GenUtil AppUtil; settings are read through Constants.UtilSettings/IrpSettings.
    /// </summary>
    public partial class AppUtil : IAppUtil
    {
        /// <summary>
        /// Static, so every AppUtil instance writes through this one logger; the password and TLS
        /// methods are its only users here.
        /// </summary>
        private static AppLogger logger = new AppLogger(typeof(AppUtil));
        /// <summary>
        /// Read again on each getUrlScheme call, so the scheme is always that of the request being
        /// handled when the call is made.
        /// </summary>
        private readonly IHttpContextAccessor httpContextAccessor;
        /// <summary>
        /// Its ContentRootPath is the base that getServerMapPathForAsync prefixes to relative
        /// paths.
        /// </summary>
        private readonly IWebHostEnvironment hostingEnvironment;

        /// <summary>
        /// Both dependencies come from the container; the class needs no other setup before its
        /// methods are called.
        /// </summary>
        public AppUtil(IHttpContextAccessor httpContextAccessor, IWebHostEnvironment hostingEnvironment)
        {
            this.httpContextAccessor = httpContextAccessor;
            this.hostingEnvironment = hostingEnvironment;
        }

        /// <summary>
        /// Static cache shared by every instance and thread. It is filled on the first call to
        /// getApplicationPreferencesJsonString and never cleared, so a later change to BaseJuris is
        /// not reflected until the process restarts.
        /// </summary>
        private static string applicationPreferenceJsonString = null;

        /// <summary>
        /// Runs the check on a worker and waits at most timeoutMilliseconds; the check's exception,
        /// or TimeoutException, reaches the caller.
        /// </summary>
        private static void CallWithTimeout(Action<string> action, int timeoutMilliseconds, string emilId)
        {
            // The check runs on a thread-pool task. If it throws, Wait rethrows that exception
            // wrapped in an AggregateException, which the bare catch in ValidateEmailId turns into
            // a validation error.
            System.Threading.Tasks.Task task = System.Threading.Tasks.Task.Run(() => action(emilId));
            if (!task.Wait(timeoutMilliseconds))
            {
                // Reached only when Wait gives up before the task finishes; the check is not
                // cancelled and goes on running on its worker.
                throw new TimeoutException();
            }
        }

        /// <summary>
        /// Throws ArgumentException when the whole string is not an e-mail address.
        /// </summary>
        private static void ValidateForFourSeconds(string emailId)
        {
            if (!Regex.IsMatch(emailId, @"^([0-9a-zA-Z]([-\.\'\w]*[0-9a-zA-Z_])*@([0-9a-zA-Z][-\w]*[0-9a-zA-Z]\.)+[a-zA-Z]{2,9})$"))
            {
                throw new ArgumentException("The value does not match the e-mail pattern.");
            }
        }

        /// <summary>
        /// Writes one SubMenu element and then recurses into its MenuList before closing it, so the
        /// XML nesting follows the menu tree depth first. Children are written as they are: only
        /// the top-level list in generateMenuByRole is filtered on TabDisabledF.
        /// </summary>
        private static void setChilds(MenuListVo menuListVo, List<MenuListVo> menuListVos, SessionContext context, XmlWriter xmlWriter)
        {
            xmlWriter.WriteStartElement("SubMenu");
            // Only the exact value "E" picks the English name; any other preference, null
            // included, uses TabNamef. En_Text always carries the English name, whatever the
            // language.
            xmlWriter.WriteAttributeString("Text", context.UserLanguagePref == "E" ? menuListVo.TabName : menuListVo.TabNamef);
            xmlWriter.WriteAttributeString("En_Text", menuListVo.TabName);
            // An entry without a FunctionDto gets an empty Target and no Function_Url attribute at
            // all, so readers of the XML must handle that attribute being absent.
            if (menuListVo.FunctionDto != null)
            {
                xmlWriter.WriteAttributeString("Target", menuListVo.FunctionDto.FunctionTxt);
                xmlWriter.WriteAttributeString("Function_Url", menuListVo.FunctionDto.FunctionUrl);
            }
            else
            {
                xmlWriter.WriteAttributeString("Target", "");
            }

            if (menuListVo.MenuList != null && menuListVo.MenuList.Count > 0)
            {
                foreach (MenuListVo daoMenuListVo in menuListVo.MenuList)
                {
                    setChilds(daoMenuListVo, menuListVos, context, xmlWriter);
                }
            }
            // Closing here, after all descendants are written, keeps each SubMenu's children
            // inside it.
            xmlWriter.WriteEndElement();
        }

        /// <summary>
        /// Serializes any object to an XML string with XmlSerializer using the object's runtime
        /// type, so the type must suit XmlSerializer or the serializer throws. The bytes are
        /// decoded with Encoding.Default, which is UTF-8 on .NET Core.
        /// </summary>
        public String InvokeMethods(object obj)
        {
            if (obj == null)
            {
                // The literal text "null" lets a caller tell a missing object from one that
                // serializes to little or nothing.
                return "null";
            }

            //Represents an XML serializer
            XmlSerializer xmlSer = new XmlSerializer(obj.GetType());

            //Represents an infinitesize byte stream, a byte array whose size increases 
            //as you write to the stream.
            MemoryStream mem = new MemoryStream();

            //Serializes an object into an XML document
            xmlSer.Serialize(mem, obj);

            //Converts an array of unicode characters to an XML string
            return System.Text.Encoding.Default.GetString(mem.ToArray());
        }

        /// <summary>
        /// This function returns the string that contains all the properties 
        /// with its values along with their keys.
        /// </summary>
        /// <param name="result">parameters dictionary.</param>
        /// <returns>String containing.</returns>
        public String GiveStringOfParas(Dictionary<String, Object> result)
        {
            // Joins entries as key, hyphen, value, hash in dictionary enumeration order; for
            // example {"a": 1, "b": "x"} gives "a-1#b-x#". A null value throws when ToString is
            // called on it.
            StringBuilder sb = new StringBuilder();

            foreach (KeyValuePair<String, Object> line in result)
            {
                sb.Append(line.Key);
                sb.Append("-");
                sb.Append(line.Value.ToString());
                sb.Append("#");
            }

            return sb.ToString();
        }

        /// <summary>
        /// The permit code is tested by substring, in the order AN, PR, SN, VC, SV, CF, and the
        /// first hit wins. For example, "SNX" gives "SINGLE" in English. A code with none of them
        /// gives an empty string, and only the exact preference "F" picks the French text.
        /// </summary>
        public string getPermitCategory(string permitCd, string userLanguagePref)
        {
            string permitCatgoryDesc = string.Empty;
            if (permitCd.Contains("AN"))
            {
                permitCatgoryDesc = userLanguagePref.Equals("F") ? "PERMIS ANNUEL" : "ANNUAL";
            }
            else if (permitCd.Contains("PR"))
            {
                permitCatgoryDesc = userLanguagePref.Equals("F") ? "PERMIS DE PROJET" : "PROJECT";
            }
            else if (permitCd.Contains("SN"))
            {
                permitCatgoryDesc = userLanguagePref.Equals("F") ? "PERMIS DE DÉPLACEMENT UNIQUE" : "SINGLE";
            }
            else if (permitCd.Contains("VC"))
            {
                permitCatgoryDesc = userLanguagePref.Equals("F") ? "ECV" : "VCE";
            }
            else if (permitCd.Contains("SV"))
            {
                permitCatgoryDesc = userLanguagePref.Equals("F") ? "CSV" : "SVC";
            }
            else if (permitCd.Contains("CF"))
            {
                permitCatgoryDesc = userLanguagePref.Equals("F") ? "CERTIFICAT" : "CERTIFICATE";
            }
            return permitCatgoryDesc;
        }

        /// <summary>
        /// Keeps only entries that are errors and cannot be overridden. The result is null, never
        /// empty, when the input is null, is empty or has no such entry, so callers test for null.
        /// </summary>
        public AppErrors extractErrors(AppErrors mcsErrors)
        {
            AppErrors MCSErrorsTemp = new AppErrors();
            AppError[] irpError = null;

            if (mcsErrors != null && mcsErrors.size() > 0)
            {
                // getIrpError gives the entries as an array, which the loop walks in order, so the
                // output keeps the input order.
                irpError = mcsErrors.getIrpError(); //List

                for (Int32 i = 0; i < irpError.Length; i++)
                {
                    if (irpError[i].isError() && !irpError[i].IsOverridable)
                    {
                        MCSErrorsTemp.addAppError(irpError[i]);
                    }
                }

                if (MCSErrorsTemp.size() == 0)
                    return null;
                else
                    return MCSErrorsTemp;
            }
            return null;
        }

        /// <summary>
        /// Keeps every overridable entry, whether it is an error or a message, and gives null when
        /// there is none.
        /// </summary>
        public AppErrors extractOverridableErrors(AppErrors mcsErrors)
        {
            AppErrors MCSErrorsTemp = new AppErrors();
            AppError[] irpError = null;

            if (mcsErrors != null && mcsErrors.size() > 0)
            {
                irpError = mcsErrors.getIrpError(); //list

                for (Int32 i = 0; i < irpError.Length; i++)
                {
                    if (irpError[i].IsOverridable)
                    {
                        MCSErrorsTemp.addAppError(irpError[i]);
                    }
                }

                if (MCSErrorsTemp.size() == 0)
                    return null;
                else
                    return MCSErrorsTemp;
            }
            return null;
        }

        /// <summary>
        /// Keeps the entries that are not errors. Unlike its sibling methods, it returns an empty
        /// collection rather than null when the input has entries but none of them is a message.
        /// </summary>
        public AppErrors extractMessages(AppErrors mcsErrors)
        {
            AppErrors MCSErrorsTemp = new AppErrors();
            AppError[] irpError = null;

            if (mcsErrors != null && mcsErrors.size() > 0)
            {

                irpError = mcsErrors.getIrpError();

                for (Int32 i = 0; i < irpError.Length; i++)
                {
                    if (irpError[i].isError() == false)
                    {
                        MCSErrorsTemp.addAppError(irpError[i]);
                    }
                }

                return MCSErrorsTemp;

            }
            return null;
        }

        /// <summary>
        /// Keeps entries that are neither errors nor overridable, and gives null when no entry
        /// qualifies.
        /// </summary>
        public AppErrors extractMessagesNonOverridable(AppErrors mcsErrors)
        {
            AppErrors MCSErrorsTemp = new AppErrors();
            AppError[] irpError = null;

            if (mcsErrors != null && mcsErrors.size() > 0)
            {
                irpError = mcsErrors.getIrpError();

                for (Int32 i = 0; i < irpError.Length; i++)
                {
                    if (irpError[i].isError() == false && !irpError[i].IsOverridable)
                    {
                        MCSErrorsTemp.addAppError(irpError[i]);
                    }
                }

                if (MCSErrorsTemp.size() > 0)
                    return MCSErrorsTemp;
                else
                    return null;
            }
            return null;
        }

        /// <summary>
        /// Keeps every entry that cannot be overridden, errors and messages alike, and gives null
        /// when all entries are overridable.
        /// </summary>
        public AppErrors extractMessagesExceptOverridable(AppErrors mcsErrors)
        {
            AppErrors irpErrorsTemp = new AppErrors();
            AppError[] irpError = null;

            if (mcsErrors != null && mcsErrors.size() > 0)
            {
                irpError = mcsErrors.getIrpError(); //List

                for (Int32 i = 0; i < irpError.Length; i++)
                {
                    if (irpError[i].IsOverridable == false)
                    {
                        irpErrorsTemp.addAppError(irpError[i]);
                    }
                }
                if (irpErrorsTemp.size() > 0)
                    return irpErrorsTemp;
                else
                    return null;
            }
            return null;
        }

        /// <summary>
        /// Builds display text: the first message stands bare and each later one is wrapped in li
        /// tags. An entry that is neither an error nor info is a warning, and its "[E]" becomes
        /// "[W]". For example, error "A" then warning "[E] B" gives "A&lt;li&gt;[W] B&lt;/li&gt;".
        /// A null input gives "".
        /// </summary>
        public String extractString(AppErrors mcsErrors)
        {
            Boolean isNotFirstError = false;
            var mcsErrorString = "";

            if (mcsErrors != null && mcsErrors.getIrpError() != null)
            {
                foreach (AppError appError in mcsErrors.getIrpError())
                {
                    if (isNotFirstError)
                    {
                        if (appError.isError() || appError.IsInfo)
                            mcsErrorString = mcsErrorString + "<li>" + appError.getMessage() + "</li>";
                        else
                            mcsErrorString = mcsErrorString + "<li>" + appError.getMessage().Replace("[E]", "[W]") + "</li>";
                    }
                    else
                    {
                        isNotFirstError = true;
                        if (appError.isError() || appError.IsInfo)
                            mcsErrorString += appError.getMessage();
                        else
                            mcsErrorString += appError.getMessage().Replace("[E]", "[W]");
                    }
                }
            }

            return mcsErrorString;
        }

        /// <summary>
        /// Joins every message with commas, without HTML and without the warning rewrite; for
        /// example, "A" and "B" give "A,B".
        /// </summary>
        public String extractStringWithComma(AppErrors mcsErrors)
        {
            Boolean isNotFirstError = false;
            var mcsErrorString = "";

            if (mcsErrors != null && mcsErrors.getIrpError() != null)
            {
                foreach (AppError appError in mcsErrors.getIrpError())
                {
                    if (isNotFirstError)
                        mcsErrorString = mcsErrorString + "," + appError.getMessage();
                    else
                    {
                        isNotFirstError = true;
                        mcsErrorString += appError.getMessage();
                    }
                }
            }

            return mcsErrorString;
        }

        /// <summary>
        /// Works like extractString but skips overridable entries, and the first entry kept is the
        /// one left bare. Later warnings get a space after the opening li tag, which the error and
        /// info branch does not add.
        /// </summary>
        public String extractStringNonOverridable(AppErrors mcsErrors)
        {
            Boolean isNotFirstError = false;
            var mcsErrorString = "";

            if (mcsErrors != null && mcsErrors.getIrpError() != null)
            {

                foreach (AppError appError in mcsErrors.getIrpError())
                {
                    if (!appError.IsOverridable)
                    {
                        if (isNotFirstError)
                        {
                            if (appError.isError() || appError.IsInfo)
                                mcsErrorString = mcsErrorString + "<li>" + appError.getMessage() + "</li>";
                            else
                                mcsErrorString = mcsErrorString + "<li> " + appError.getMessage().Replace("[E]", "[W]") + "</li>";
                        }
                        else
                        {
                            isNotFirstError = true;
                            if (appError.isError() || appError.IsInfo)
                                mcsErrorString += appError.getMessage();
                            else
                                mcsErrorString += appError.getMessage().Replace("[E]", "[W]");
                        }
                    }
                }
            }
            return mcsErrorString;
        }

        /// <summary>
        /// Doubles each apostrophe, the quoting a single-quoted SQL literal uses; for example,
        /// "it's" becomes "it''s". Other characters are copied unchanged, and a null input throws.
        /// </summary>
        public String getFormattedString(String inputString)
        {
            StringBuilder sb = new StringBuilder();

            for (Int32 i = 0; i < inputString.Length; i++)
            {
                if (inputString[i].ToString() == "'")
                {
                    sb.Append("'");
                    sb.Append(inputString[i]);
                }
                else
                    sb.Append(inputString[i]);
            }
            return sb.ToString();
        }

        /// <summary>
        /// Gives at most one error, checked in order: blank gives GEN1226, non-numeric gives
        /// GEN1224, and out of range gives GEN1225 with the field name and both limits. A null year
        /// throws at Trim.
        /// </summary>
        public AppErrors ValidateYear(string year, String yearField)
        {
            AppErrors appErrors = new AppErrors();

            if (year.Trim() == "")
            {
                appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("GEN1226", new String[] { yearField }));
            }
            else if (!StringUtil.IsNumber(year))
            {
                appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("GEN1224", new String[] { yearField }));
            }
            else
            {
                int yearInNumber = Convert.ToInt32(year);
                // Both limits are inclusive; with limits 2000 and 2099, "2099" passes and "2100"
                // fails.
                if ((yearInNumber > Convert.ToInt32(Constants.IrpSettings.MaxYear)) || (yearInNumber < Convert.ToInt32(Constants.IrpSettings.MinYear)))
                {
                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("GEN1225", new String[] { yearField, Convert.ToString(Constants.IrpSettings.MinYear), Convert.ToString(Constants.IrpSettings.MaxYear) }));
                }
            }
            return appErrors;
        }

        /// <summary>
        /// Uses the field name "Year" in any message.
        /// </summary>
        public AppErrors ValidateYear(string year)
        {
            return ValidateYear(year, "Year");
        }

        /// <summary>
        /// Formats ErrorMessages text with string.Format, unlike ValidateYear, which passes its
        /// arguments to ApplicationMessages. The allowed range is 1 to 999999999, both inclusive.
        /// </summary>
        public AppErrors Validate9DigitNumber(string text, string field)
        {
            AppErrors appErrors = new AppErrors();


            if (text.Trim() == "")
            {
                appErrors.addAppError(string.Format(Constants.UtilSettings.ErrorMessages("GEN1226"), field));
            }
            else if (!StringUtil.IsNumber(text))
            {
                appErrors.addAppError(string.Format(Constants.UtilSettings.ErrorMessages("GEN1224"), field));
            }
            else if (Convert.ToInt32(text) < 1 || Convert.ToInt32(text) > 999999999)
            {
                appErrors.addAppError(string.Format(Constants.UtilSettings.ErrorMessages("GEN1225"), field, 1, 999999999));
            }
            return appErrors;
        }

        /// <summary>
        /// Checks only that the text is present and numeric, with no range; its messages come from
        /// IrpSettings, not UtilSettings.
        /// </summary>
        public AppErrors ValidateNumeric(string text, string field)
        {
            AppErrors appErrors = new AppErrors();

            if (text.Trim() == "")
            {
                appErrors.addAppError(string.Format(Constants.IrpSettings.ErrorMessages("GEN1226"), field));
            }
            else if (!StringUtil.IsNumber(text))
            {
                appErrors.addAppError(string.Format(Constants.IrpSettings.ErrorMessages("GEN1224"), field));
            }

            return appErrors;
        }

        /// <summary>
        /// The reverse of ValidateNumeric: a wholly numeric value is rejected with GEN1224. For
        /// example, "123" fails, while "12A" passes.
        /// </summary>
        public AppErrors ValidateString(string text, string field)
        {
            AppErrors appErrors = new AppErrors();

            if (text.Trim() == "")
            {
                appErrors.addAppError(string.Format(Constants.IrpSettings.ErrorMessages("GEN1226"), field));
            }
            else if (StringUtil.IsNumber(text))
            {
                appErrors.addAppError(string.Format(Constants.IrpSettings.ErrorMessages("GEN1224"), field));
            }

            return appErrors;
        }

        public AppErrors ValidateNDigitNumber(string text, string field, int n)
        {
            AppErrors appErrors = new AppErrors();

            // As Validate9DigitNumber, for a number of at most n digits greater than 0 (1..99 for n 2: the
            // estimated distance batch's number of years; this threw "Not implemented." as GenUtil's does).
            decimal max = (decimal)Math.Pow(10, n) - 1;
            // With n of 3 the maximum is 999, so "1000" gives GEN1225 quoting 1 and 999. Parsing
            // as decimal keeps long digit strings from overflowing an int.
            if (text.Trim() == "")
            {
                appErrors.addAppError(string.Format(Constants.UtilSettings.ErrorMessages("GEN1226"), field));
            }
            else if (!StringUtil.isNumeric(text.Trim()))
            {
                appErrors.addAppError(string.Format(Constants.UtilSettings.ErrorMessages("GEN1224"), field));
            }
            else if (decimal.Parse(text.Trim()) < 1 || decimal.Parse(text.Trim()) > max)
            {
                appErrors.addAppError(string.Format(Constants.UtilSettings.ErrorMessages("GEN1225"), field, 1, max));
            }
            return appErrors;
        }

        public AppErrors ValidateMonth(string month, string monthField)
        {
            AppErrors appErrors = new AppErrors();

            // As ValidateYear, for a month "mm" from 01 to 12 (the reprint of a shipping document picked from its grid passes the
            // fleet's month; this threw "Not implemented." as GenUtil's does).
            if (month.Trim() == "")
            {
                appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("GEN1226", new String[] { monthField }));
            }
            else if (!StringUtil.IsNumber(month))
            {
                appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("GEN1224", new String[] { monthField }));
            }
            else if (Convert.ToInt32(month) < 1 || Convert.ToInt32(month) > 12)
            {
                // The limits are passed as text because ApplicationMessages takes a string array
                // of arguments.
                appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("GEN1225", new String[] { monthField, "1", "12" }));
            }
            return appErrors;
        }

        /// <summary>
        /// The upper limit has integralRange minus fractionalRange nines before the separator and
        /// fractionalRange nines after it; for example, (5, 2) gives 999.99. The range check is
        /// skipped unless both ranges are positive and the first is larger, and there is no lower
        /// limit.
        /// </summary>
        public AppErrors ValidateDecimal(string text, string field, int integralRange, int fractionalRange)
        {
            AppErrors appErrors = new AppErrors();
            StringBuilder sb = new StringBuilder();

            if (StringUtil.isBlank(text))
            {
                appErrors.addAppError(string.Format(Constants.IrpSettings.ErrorMessages("GEN1226"), field));
            }
            else if (!StringUtil.IsNumber(text))
            {
                appErrors.addAppError(string.Format(Constants.IrpSettings.ErrorMessages("GEN1224"), field));
            }
            else if (integralRange > 0 && fractionalRange > 0 && (integralRange - fractionalRange) > 0)
            {
                // One StringBuilder is reused for both halves, so it is cleared after each half is
                // taken.
                string maxleft = sb.Append('9', (integralRange - fractionalRange)).ToString();
                sb.Clear();
                string maxright = sb.Append('9', fractionalRange).ToString();
                sb.Clear();

                decimal maxValue = 0;
                // The separator follows the session's language, a dot for "E" and a comma
                // otherwise. Convert.ToDecimal reads the text with the current culture, so the
                // comma form is read as a fraction only under a culture whose decimal separator is
                // a comma.
                if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.SessionContext.UserLanguagePref, "E"))
                    maxValue = Convert.ToDecimal(maxleft + "." + maxright);
                else
                    maxValue = Convert.ToDecimal(maxleft + "," + maxright);

                // Only values above the maximum fail, and the message quotes the maximum in its
                // decimal ToString form.
                if (Convert.ToDecimal(text) > maxValue)
                {
                    appErrors.addAppError(string.Format(Constants.IrpSettings.ErrorMessages("GEN1313"), field, maxValue.ToString()));
                }
            }
            return appErrors;
        }

        /// <summary>
        /// Adds an inclusive lower limit, and both limits go into one GEN4028 message. With (5, 2,
        /// 1), "0.5" fails, "1" passes and "999.99" passes.
        /// </summary>
        public AppErrors ValidateDecimal(string text, string field, int integralRange, int fractionalRange, int minValue)
        {
            AppErrors appErrors = new AppErrors();
            StringBuilder sb = new StringBuilder();

            if (StringUtil.isBlank(text))
            {
                appErrors.addAppError(string.Format(Constants.IrpSettings.ErrorMessages("GEN1226"), field));
            }
            else if (!StringUtil.IsNumber(text))
            {
                appErrors.addAppError(string.Format(Constants.IrpSettings.ErrorMessages("GEN1224"), field));
            }
            else if (integralRange > 0 && fractionalRange > 0 && (integralRange - fractionalRange) > 0)
            {
                string maxleft = sb.Append('9', (integralRange - fractionalRange)).ToString();
                sb.Clear();
                string maxright = sb.Append('9', fractionalRange).ToString();
                sb.Clear();

                decimal maxValue = 0;
                if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.SessionContext.UserLanguagePref, "E"))
                    maxValue = Convert.ToDecimal(maxleft + "." + maxright);
                else
                    maxValue = Convert.ToDecimal(maxleft + "," + maxright);

                if (Convert.ToDecimal(text) > maxValue || Convert.ToDecimal(text) < minValue)
                {
                    appErrors.addAppError(string.Format(Constants.IrpSettings.ErrorMessages("GEN4028"), field, minValue.ToString(), maxValue.ToString()));
                }
            }
            return appErrors;
        }

        /// <summary>
        /// Uses the field name "Month" in any message.
        /// </summary>
        public AppErrors ValidateMonth(string month)
        {
            return ValidateMonth(month, "Month");
        }

        /// <summary>
        /// Blank gives GEN1226, and a value that StringUtil.isAlphanumericSpace rejects gives
        /// GEN1302. A null value throws at Trim.
        /// </summary>
        public AppErrors ValidateAlphaNumericSpace(string value, string valueField)
        {
            AppErrors appErrors = new AppErrors();

            if (value.Trim() == "")
            {
                appErrors.addAppError(string.Format(Constants.IrpSettings.ErrorMessages("GEN1226"), valueField));
            }
            else if (!StringUtil.isAlphanumericSpace(value))
            {
                appErrors.addAppError(string.Format(Constants.IrpSettings.ErrorMessages("GEN1302"), valueField));
            }

            return appErrors;
        }

        /// <summary>
        /// Searches the descendants of fromXmlNode depth first, in document order, and returns the
        /// first whose Name matches exactly. The starting node is never tested itself, and null
        /// means no match at any depth.
        /// </summary>
        public XmlNode findXmlNode(XmlNode fromXmlNode, string node)
        {
            foreach (XmlNode xmlNode in fromXmlNode.ChildNodes)
            {
                if (xmlNode.Name.Equals(node))
                    return xmlNode;

                if (xmlNode.HasChildNodes)
                {
                    XmlNode foundInChild = findXmlNode(xmlNode, node);
                    if (foundInChild != null)
                        return foundInChild;
                }
            }

            return null;
        }

        public XmlNode findXmlNode(XmlNode fromXmlNode, String node, String attribute, String value)
        {
            foreach (XmlNode xmlNode in fromXmlNode.ChildNodes)
            {
                // A node whose name matches but whose attribute is missing or differs is not
                // returned, but its own descendants are still searched.
                if (xmlNode.Name.Equals(node))
                    if (xmlNode.Attributes.GetNamedItem(attribute) != null && xmlNode.Attributes.GetNamedItem(attribute).Value == value)
                        return xmlNode;

                if (xmlNode.HasChildNodes)
                {
                    XmlNode foundInChild = findXmlNode(xmlNode, node, attribute, value);
                    if (foundInChild != null)
                        return foundInChild;
                }
            }

            return null;
        }

        /// <summary>
        /// Matches on name and on InnerText, which joins the text of all the node's descendants. So
        /// an element whose text sits in nested child elements matches only when that joined text
        /// equals childNode exactly.
        /// </summary>
        public XmlNode findXmlNode(XmlNode fromXmlNode, string node, string childNode)
        {
            foreach (XmlNode xmlNode in fromXmlNode.ChildNodes)
            {
                if (xmlNode.Name == node)
                    if (xmlNode.InnerText == childNode)
                        return xmlNode;

                if (xmlNode.HasChildNodes)
                {
                    XmlNode foundInChild = findXmlNode(xmlNode, node, childNode);
                    if (foundInChild != null)
                        return foundInChild;
                }
            }

            return null;
        }

        /// <summary>
        /// Only the part of the user id before the first "@" is added, in upper case. For example,
        /// a user id whose local part is "abc" turns "Report" and ".pdf" into "Report_ABC.pdf". A
        /// null or blank user id adds no segment.
        /// </summary>
        public string getReportFileName(string filename, string suffix, string userId)
        {
            if (userId == null)
                userId = "";
            var buffer = new StringBuilder(filename);
            String[] userIdArray = userId.Split('@');
            if (StringUtil.isNotBlank(userId))
                buffer.Append("_").Append(userIdArray[0].ToUpper());
            buffer.Append(suffix);
            return buffer.ToString();
        }

        /// <summary>
        /// Follows the Gregorian leap rules: 1900 gives 28 for February because it divides by 100
        /// but not by 400, 2000 gives 29, and 2024 gives 29. A month outside 1 to 12 gives 0.
        /// </summary>
        public Int32 getNoOfDaysForMonth(Int32 month, Int32 year)
        {
            switch (month)
            {
                case 1:
                case 3:
                case 5:
                case 7:
                case 8:
                case 10:
                case 12: return 31;
                case 4:
                case 6:
                case 9:
                case 11: return 30;
                case 2:
                    if (year % 100 == 0)
                    {
                        if (year % 400 == 0)
                            return 29;
                        else
                            return 28;
                    }
                    else
                    {
                        if (year % 4 == 0)
                            return 29;
                        else
                            return 28;
                    }
            }
            return 0;
        }

        public String convertPhoneNo(String phoneNo)
        {
            // && binds tighter than ||, so the all-zero test runs only on numeric values. A blank
            // or all-zero number, such as "0000000000", becomes "".
            if (StringUtil.isBlank(phoneNo) || StringUtil.isNumeric(phoneNo) && Convert.ToInt64(phoneNo) == 0)
            {
                phoneNo = "";
            }
            else
                if (phoneNo.Length > 6)
                {
                    phoneNo = phoneNo.Substring(0, 3) + "-" + phoneNo.Substring(3, 3) + "-" + phoneNo.Substring(6, phoneNo.Length - 6);
                }
            return phoneNo;
        }

        /// <summary>
        /// The same rules as convertPhoneNo, with the area code in brackets: "1234567890" becomes
        /// "(123) 456-7890".
        /// </summary>
        public String convertPhoneNo2(String phoneNo)
        {
            if (StringUtil.isBlank(phoneNo) || StringUtil.isNumeric(phoneNo) && Convert.ToInt64(phoneNo) == 0)
            {
                phoneNo = "";
            }
            else
                if (phoneNo.Length > 6)
                {
                    phoneNo = "(" + phoneNo.Substring(0, 3) + ") " + phoneNo.Substring(3, 3) + "-" + phoneNo.Substring(6, phoneNo.Length - 6);
                }
            return phoneNo;
        }

        public String convertZipCode(string zipCode, string Jur, string module = "None")
        {
            //display as is if blank
            if (zipCode == null || zipCode.Trim().Equals(string.Empty))
                return zipCode;

            //remove spaces
            zipCode = zipCode.Replace(" ", "");

            //no more to be added for this length
            if (zipCode.Trim().Length <= 3)
                return zipCode.Trim();

            //Ajax is blanking Additional text -- hence extra if condition
            if (Jur != null && getCountryCode(Jur.Trim()).Equals("CA"))
            {
                //return character between 3 and 4th character
                return zipCode.Trim().Substring(0, 3) + " " + zipCode.Trim().Substring(3);
            }


            // US codes shorter than five characters, after the spaces are removed, are returned as
            // they are.
            if (zipCode.Trim().Length < 5)
                return zipCode.Trim();

            // For the CABCARD module with no jurisdiction, a six-character code is split 3 and 3
            // as a Canadian code would be.
            if (module == "CABCARD" && StringUtil.isEmptyTrim(Jur) && zipCode.Trim().Length == 6)
                return zipCode.Trim().Substring(0, 3) + " " + zipCode.Trim().Substring(3);

            // Everything after the first five characters follows a hyphen: "123456789" becomes
            // "12345-6789", and "12345" stays "12345". For a Canadian jurisdiction such as "ON",
            // "k1a0b1" becomes "k1a 0b1" in the branch above, with the case unchanged.
            return zipCode.Trim().Substring(0, 5) + (zipCode.Trim().Length > 5 ? "-" + zipCode.Trim().Substring(5) : "").Trim();

        }

        public string convertZipCodeForDatabase(String zipCode)
        {
            // Removes every space, the reverse of the spacing convertZipCode adds for Canadian
            // codes; a null input throws.
            return zipCode.Replace(" ", "");
        }

        /// <summary>
        /// The comparison is case-sensitive and exact after trimming. The twelve listed codes give
        /// "CA", blank or null gives "", and any other value gives "US", including "on" in lower
        /// case or an unknown code.
        /// </summary>
        public String getCountryCode(String juris)
        {
            if (juris != null)
            {
                juris = juris.Trim();
            }
            else
            {
                juris= "";
            }
            
            if(juris.Trim()=="")
            {
                return "";
            }
            else if (juris == "AB" || juris == "BC" || juris == "MB" || juris == "NB" || juris == "NL" ||
                juris == "NS" || juris == "ON" || juris == "PE" || juris == "QC" ||
                juris == "SK" || juris == "NT" || juris == "YT")
            {
                return "CA";
            }
            else
            {
                return "US";
            }
        }

        public string getDeliveryTypeDesc(string deliveryType)
        {
            string deliveryTypeStr = "";

            // Any value other than D, E, F or P, null included, falls to the default "D-PDF".
            switch (deliveryType)
            {
                case "D": deliveryTypeStr = "D-PDF"; break;
                case "E": deliveryTypeStr = "E-Email"; break;
                case "F": deliveryTypeStr = "F-Fax"; break;
                case "P": deliveryTypeStr = "P-Print"; break;
                default: deliveryTypeStr = "D-PDF"; break;
            }
            return deliveryTypeStr;
        }

        /// <summary>
        /// Gives English month names only; any number outside 1 to 12 gives "".
        /// </summary>
        public string getMonthDesc(int month)
        {

            if (month == 1)
            {
                return "January";
            }
            else if (month == 2)
            {
                return "February";
            }
            else if (month == 3)
            {
                return "March";
            }
            else if (month == 4)
            {
                return "April";
            }
            else if (month == 5)
            {
                return "May";
            }
            else if (month == 6)
            {
                return "June";
            }
            else if (month == 7)
            {
                return "July";
            }
            else if (month == 8)
            {
                return "August";
            }
            else if (month == 9)
            {
                return "September";
            }
            else if (month == 10)
            {
                return "October";
            }
            else if (month == 11)
            {
                return "November";
            }
            else if (month == 12)
            {
                return "December";
            }

            return "";
        }

        public DirectoryInfo getLatestDirectory(DirectoryInfo[] dirList)
        {
            // Returns the directory with the latest creation time, taking the first in array order
            // when several tie. An empty array throws from Max.
            return (from d in dirList
                    where d.CreationTime == (from b in dirList
                                             select b.CreationTime).Max()
                    select d).ToArray<DirectoryInfo>()[0];
        }

        /// <summary>
        /// Returns List of directories containing particular sub directory.
        /// </summary>
        /// <param name="dirInfo"></param>
        /// <param name="subDirName"></param>
        /// <returns></returns>
        public List<DirectoryInfo> getAllDirectoriesContainingPerticularSubDirectory(DirectoryInfo dirInfo, string subDirName)
        {
            // Pairs each child directory with each of its own children and keeps the child whose
            // sub-directory has the given name. Only one level below the child is searched, and
            // the comparison is case-sensitive.
            return (from a in
                        from d in dirInfo.GetDirectories()
                        from o in d.GetDirectories()
                        select new { d, o }
                    where a.o.Name == subDirName
                    select a.d).ToList<DirectoryInfo>();
        }

        /// <summary>
        /// Returns the directory matching directory name.
        /// </summary>
        /// <param name="dirInfo"></param>
        /// <param name="subDirName"></param>
        /// <returns></returns>
        public DirectoryInfo getDirectoryByName(DirectoryInfo dirInfo, string subDirName)
        {
            // Matches the name case-sensitively among the direct children only. When nothing
            // matches, indexing [0] on the empty array throws IndexOutOfRangeException.
            return (from d in dirInfo.GetDirectories()
                    where d.Name == subDirName
                    select d).ToArray<DirectoryInfo>()[0];
        }

        /// <summary>
        /// returns file absolute path of synchronous processes from relative path
        /// </summary>
        /// <param name="fileName">relative file name path</param>
        /// <returns>system absolute path of a file</returns>
        public string getServerMapPathForAsync(String fileName)
        {
            // Every "~" is removed and each "/" becomes the platform separator, with nothing
            // inserted between root and path. So "~/XML/a.xml" works only because a "/" follows
            // the "~"; a path without that leading separator would be joined directly onto the
            // root name.
            return hostingEnvironment.ContentRootPath + fileName.Replace("~", string.Empty ).Replace('/', System.IO.Path.DirectorySeparatorChar);
        }

        /// <summary>
        /// Makes clone of an object by copying its properties
        /// </summary>
        /// <param name="mainObject"></param>
        /// <returns></returns>
        public object MakeClone(object mainObject)
        {
            // Null in gives null out. Otherwise it is a shallow copy: reference-type properties
            // still point to the same objects as in the source.
            if (mainObject == null)
            {
                return null;
            }

            // Needs a public parameterless constructor. Every public property is copied, so a
            // read-only property makes SetValue throw.
            var target = Activator.CreateInstance(mainObject.GetType());
            //Copy similar properties
            foreach (var propertyInfo in mainObject.GetType().GetProperties())
            {
                propertyInfo.SetValue(target, propertyInfo.GetValue(mainObject, null), null);
            }
            return target;
        }

        public object MakeClone(object mainObject, Type destType)
        {
            if (mainObject == null)
            {
                return null;
            }

            // The destination type is built independently of the source, so the two need not be
            // related; only the shared property names tie them. A name shared with a different
            // property type makes SetValue throw.
            var target = Activator.CreateInstance(destType);
            PropertyInfo[] mainProperties = mainObject.GetType().GetProperties();
            PropertyInfo[] destProperties = destType.GetProperties();
            //Copy similar properties
            foreach (var propertyInfo in destProperties)
            {
                // Only destination properties whose name also exists on the source are set. The
                // value is read through the source's PropertyInfo.
                if (mainProperties.Any(a => a.Name == propertyInfo.Name))
                {
                    propertyInfo.SetValue(target, mainProperties.First(a => a.Name == propertyInfo.Name).GetValue(mainObject, null), null);
                }
            }
            return target;
        }

        /// <summary>
        /// Validates Phone No
        /// </summary>
        /// <param name="phNbrField"></param>
        /// <param name="phNbr1"></param>
        /// <param name="phNbr2"></param>
        /// <param name="phNbr3"></param>
        /// <returns></returns>
        public AppErrors ValidatePhoneNbr(string phNbrField, string phNbr1, string phNbr2, string phNbr3)
        {
            AppErrors errors = new AppErrors();
            // The three parts are area code, exchange and line. If all three are blank, GEN1226 is
            // reported. If any part is not 3, 3 or 4 characters, or not numeric, GEN1231 is
            // reported. For example, "123", "45", "6789" fails on length. A null part throws.
            if (phNbr1.Trim() == "" && phNbr2.Trim() == "" && phNbr3.Trim() == "")
            {
                errors.addAppError(Constants.UtilSettings.ApplicationMessages("GEN1226", new[] { phNbrField }));
            }
            else if (phNbr1.Trim().Length != 3 || phNbr2.Trim().Length != 3 || phNbr3.Trim().Length != 4)
            {
                errors.addAppError(Constants.UtilSettings.ApplicationMessages("GEN1231", new[] { phNbrField }));
            }
            else if (!StringUtil.isNumeric(phNbr1.Trim()) || !StringUtil.isNumeric(phNbr2.Trim()) || !StringUtil.isNumeric(phNbr3.Trim()))
            {
                errors.addAppError(Constants.UtilSettings.ApplicationMessages("GEN1231", new[] { phNbrField }));
            }
            return errors;
        }

        /// <summary>
        /// Validates FAX no
        /// </summary>
        /// <param name="faxNbrField"></param>
        /// <param name="faxNbr1"></param>
        /// <param name="faxNbr2"></param>
        /// <param name="faxNbr3"></param>
        /// <returns></returns>
        public AppErrors ValidateFaxNbr(string faxNbrField, string faxNbr1, string faxNbr2, string faxNbr3)
        {
            AppErrors errors = new AppErrors();
            // Applies the same three-part rules as ValidatePhoneNbr, with the fax field name in
            // the messages.
            if (faxNbr1.Trim() == "" && faxNbr2.Trim() == "" && faxNbr3.Trim() == "")
            {
                errors.addAppError(Constants.UtilSettings.ApplicationMessages("GEN1226", new[] { faxNbrField }));
            }
            else if (faxNbr1.Trim().Length != 3 || faxNbr2.Trim().Length != 3 || faxNbr3.Trim().Length != 4)
            {
                errors.addAppError(Constants.UtilSettings.ApplicationMessages("GEN1231", new[] { faxNbrField }));
            }
            else if (!StringUtil.isNumeric(faxNbr1.Trim()) || !StringUtil.isNumeric(faxNbr2.Trim()) || !StringUtil.isNumeric(faxNbr3.Trim()))
            {
                errors.addAppError(Constants.UtilSettings.ApplicationMessages("GEN1231", new[] { faxNbrField }));
            }
            return errors;
        }

        /// <summary>
        /// Takes the whole fax number as one string of exactly ten digits, without trimming; for
        /// example, "123 456 7890" fails on length with GEN1231.
        /// </summary>
        public AppErrors ValidateFaxNbr(string faxNbrField, string faxNbr)
        {
            AppErrors errors = new AppErrors();
            if (StringUtil.isBlank(faxNbr))
            {
                errors.addAppError(Constants.UtilSettings.ApplicationMessages("GEN1226", new[] { faxNbrField }));
            }
            else if (!faxNbr.Length.Equals(10))
            {
                errors.addAppError(Constants.UtilSettings.ApplicationMessages("GEN1231", new[] { faxNbrField }));
            }
            else if (!StringUtil.isNumeric(faxNbr))
            {
                errors.addAppError(Constants.UtilSettings.ApplicationMessages("GEN1231", new[] { faxNbrField }));
            }
            return errors;
        }

        /// <summary>
        /// Validates Weight
        /// </summary>
        /// <param name="fieldName"></param>
        /// <param name="inch"></param>
        /// <returns></returns>
        public AppErrors ValidateFeetInch(string fieldName, string inch)
        {
            AppErrors errors = new AppErrors();
            // Only a blank value or a value StringUtil.ConvertToInt reads as above 11 gives an
            // error. "12" fails with IRPWGTGRP22, while "11" passes.
            if (inch.Trim() == "")
            {
                errors.addAppError(Constants.UtilSettings.ApplicationMessages("GEN1226", new[] { fieldName }));
            }
            else if (StringUtil.ConvertToInt(inch.Trim()) > 11)
            {
                errors.addAppError(Constants.UtilSettings.ApplicationMessages("IRPWGTGRP22", new[] { fieldName }));
            }
            return errors;
        }

        /// <summary>
        /// Validates EmailId
        /// </summary>
        /// <param name="fieldName"></param>
        /// <param name="emailid"></param>
        /// <returns></returns>
        public AppErrors ValidateEmailId(string fieldName, string emailid)
        {
            // Any failure, whether no match, an exception or the 4000 ms timeout, becomes one
            // GEN4012 error for the field.
            AppErrors errors = new AppErrors();

            try
            {
                // Only the exact empty string skips the check. A string of spaces is checked and
                // fails the pattern, and a null value makes Regex.IsMatch throw inside the task,
                // which the catch also turns into GEN4012.
                if ((emailid != "") || (emailid.Trim() != ""))
                {
                    CallWithTimeout(ValidateForFourSeconds, 4000, emailid);
                }
            }
            catch
            {
                errors.addAppError(Constants.UtilSettings.ApplicationMessages("GEN4012", new string[] { fieldName }));
            }
            return errors;
        }

        /// <summary>
        /// Validates Date
        /// </summary>
        /// <param name="dateField"></param>
        /// <param name="date"></param>
        /// <returns></returns>
        public AppErrors ValidateDate(string dateField, string date)
        {
            AppErrors errors = new AppErrors();

            // A blank date is required. The format comes next, and the range error quotes 1900 and
            // 2100. An empty field posts as null in MVC (a blank text box in the legacy pages).
            if ((date ?? "").Trim() == "")
            {
                errors.addAppError(Constants.UtilSettings.ApplicationMessages("GEN1226", new[] { dateField }));
            }
            else if (!StringUtil.isDateInFormat(date))
            {
                // StringUtil.isDateInFormat decides what form a date may take. The range test runs
                // only on values that pass it, so each value gets at most one of the three errors.
                errors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTUSER06", new[] { dateField }));
            }
            else if (!StringUtil.isDateInRange(date))
            {
                errors.addAppError(Constants.UtilSettings.ApplicationMessages("GEN1228", new[] { dateField, "1900", "2100" }));
            }

            return errors;
        }

        /// <summary>
        /// Validates Date
        /// </summary>
        /// <param name="dateField"></param>
        /// <param name="date"></param>
        /// <returns></returns>
        public AppErrors ValidateDateTime(string dateField, string date)
        {
            // Unlike ValidateDate, a null value throws at Trim here. Out-of-range values get
            // ENTUSER03 rather than GEN1228.
            AppErrors errors = new AppErrors();

            if (date.Trim() == "")
            {
                errors.addAppError(Constants.UtilSettings.ApplicationMessages("GEN1226", new[] { dateField }));
            }
            else if (!StringUtil.isValidDateTime(date))
            {
                errors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTUSER06", new[] { dateField })); 
            }
            else if (!(StringUtil.DateTimeToString(StringUtil.ConvertToDateTime(date)) == date))
            {
                errors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTUSER06", new[] { dateField })); 
            }
            else if (!StringUtil.isDateInRange(date))
            {
                errors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTUSER03", new[] { dateField, "1900", "2100" }));
            }

            return errors;
        }

        /// <summary>
        /// Method to validate parsable date. similar to IRP
        /// </summary>
        /// <param name="date"></param>
        /// <returns></returns>
        public bool ValidateDate(string date)
        {
            // Applies the same three checks as the ValidateDate overload with messages, returning
            // a flag instead of errors. A null date throws at Trim.
            bool isValid = true;

            if (date.Trim() == string.Empty)
            {
                isValid = false;
            }
            else if (!StringUtil.isDateInFormat(date))
            {
                isValid = false;
            }
            else if (!StringUtil.isDateInRange(date))
            {
                isValid = false;
            }

            return isValid;
        }

        /// <summary>
        /// Deserialize session string of CMVS
        /// </summary>
        /// <param name="mcsSessionServiceDto"></param>
        /// <returns></returns>
        public SessionContext DeserializeCmvsSessionContext(McsSessionSerializeDto mcsSessionServiceDto)
        {
            SessionContext dto = null;
            // A null DTO gives null. Otherwise its Session text is read as JSON into a
            // SessionContext.
            if (mcsSessionServiceDto != null)
            {
                dto = SerializationUtil.JsonDeSerializeObject<SessionContext>(mcsSessionServiceDto.Session);
            }

            return dto;
        }

        /// <summary>
        /// The resulting XML has a root element, one Menu element for each enabled top-level entry,
        /// and nested SubMenu elements below. Because the writer targets a StringBuilder, the
        /// declaration written by WriteStartDocument names utf-16 as its encoding.
        /// </summary>
        public string generateMenuByRole(CelticMap celticMap, SessionContext context)
        {
            StringBuilder sb = new StringBuilder();
            XmlWriter writer = XmlWriter.Create(sb);
            // Expects a List<MenuListVo> under Constants.MAP_MENU; the cast throws if the map
            // holds anything else there.
            List<MenuListVo> menuListVos = (List<MenuListVo>)celticMap.get(Constants.MAP_MENU);
            // Keeps only entries whose TabDisabledF is exactly "N"; a null flag throws on Equals.
            menuListVos = menuListVos.Where(a => a.TabDisabledF.Equals("N")).ToList();

            writer.WriteStartDocument();
            writer.WriteStartElement("root");
            foreach (MenuListVo menuListVo in menuListVos)
            {
                var tabName = menuListVo.TabName;

                // Entries with a parent other than 0 get no element of their own at this level;
                // they appear only through their parent's MenuList.
                if (menuListVo.TabParent == 0) //Master menu item
                {
                    writer.WriteStartElement("Menu");
                    writer.WriteAttributeString("Text", context.UserLanguagePref == "E" ? menuListVo.TabName : menuListVo.TabNamef);
                    writer.WriteAttributeString("En_Text", menuListVo.TabName);
                    if (menuListVo.FunctionDto != null)
                    {
                        writer.WriteAttributeString("Target", menuListVo.FunctionDto.FunctionTxt);
                        writer.WriteAttributeString("Function_Url", menuListVo.FunctionDto.FunctionUrl);
                    }
                    else
                    {
                        writer.WriteAttributeString("Target", "");
                    }

                    if (menuListVo.MenuList != null && menuListVo.MenuList.Count > 0)
                    {
                        foreach (MenuListVo daoMenuListVo in menuListVo.MenuList)
                        {
                            setChilds(daoMenuListVo, menuListVos, context, writer);
                        }
                    }

                    writer.WriteEndElement();
                }
            }
            writer.WriteEndElement();
            writer.WriteEndDocument();
            // Closing the writer flushes it into sb, which must happen before sb.ToString or the
            // text can come out incomplete.
            writer.Close();
            return sb.ToString();
        }

        /// <summary>
        /// Validates the selected fax/printer/email ID based on selection
        /// </summary>
        /// <returns></returns>
        public AppErrors validateElectronicDelivery(String delType, string delVal)
        {
            // The delivery type is compared case-insensitively: P checks the printer, F the fax
            // and E the e-mail. Any other type gives no errors. A required-field error and a
            // format error can both be reported for the same value.
            var errors = new AppErrors();
            if (StringUtil.equalsIgnoreCase(delType, "P"))
            {
                errors.addAppErrors(ValidateForRequiredField("Printer", delVal));
            }
            else if (StringUtil.equalsIgnoreCase(delType, "F"))
            {
                errors.addAppErrors(ValidateForRequiredField("Fax", delVal));
                var faxSplit = new[] { "", "", "" };
                // A fax value should hold two hyphens, as in "416-555-1234". Missing parts stay
                // blank and are reported by the validation below.
                var faxParts = delVal.Split(new[] { '-' });
                // The copy brings over at most three parts. For example, "123-456" leaves the
                // third part blank, so ValidateFaxNbr reports GEN1231. "123-456-7890-1" uses only
                // the first three parts and passes.
                Array.Copy(faxParts, faxSplit, Math.Min(faxParts.Length, faxSplit.Length));
                errors.addAppErrors(ValidateFaxNbr("Fax", faxSplit[0], faxSplit[1], faxSplit[2]));
            }
            else if (StringUtil.equalsIgnoreCase(delType, "E"))
            {
                errors.addAppErrors(ValidateForRequiredField("E-mail", delVal));
                errors.addAppErrors(ValidateEmailId("E-mail", delVal));
            }
            return errors;
        }

        public String SerializeObject<T>(T obj)
        {
            // Uses obj.GetType rather than T, so a derived object is serialized with its own
            // members. A null obj throws here.
            var serializer = new XmlSerializer(obj.GetType());
            var sb = new StringBuilder();
            var textWriter = new StringWriter(sb);
            var stream1 = new MemoryStream();
            // The serializer writes to the memory stream, and the bytes are decoded as UTF-8 into
            // sb; only sb's content is returned.
            serializer.Serialize(stream1, obj);
            sb.Append(System.Text.Encoding.UTF8.GetString(stream1.ToArray()));
            stream1.Close();

            return sb.ToString();
        }

        public T DeSerializeObject<T>(string xmlstring, T obj)
        {
            var xdoc = new XmlDocument();
            // LoadXml parses the text first, so malformed input fails with an XmlException before
            // deserialization starts.
            xdoc.LoadXml(xmlstring);
            var nodeReader = new XmlNodeReader(xdoc.DocumentElement);
            // obj serves only to supply the runtime type; its own values are discarded and
            // replaced by the deserialized object.
            var serializer = new XmlSerializer(obj.GetType());
            obj = (T)serializer.Deserialize(new StringReader(xmlstring));
            return obj;
        }

        public TDerived BaseToDerived<TBase, TDerived>(TBase tBase)
            where TDerived : TBase, new()
        {
            TDerived tDerived = new TDerived();
            // Every public property declared on TBase is copied onto the new TDerived by name,
            // shallowly. A property that is read-only on the derived type makes SetValue throw.
            foreach (var propertyInfo in typeof(TBase).GetProperties())
            {
                typeof(TDerived).GetProperty(propertyInfo.Name).SetValue(tDerived, propertyInfo.GetValue(tBase, null), null);
            }
            return tDerived;
        }

        /// <summary>
        /// Function used to pass Url Scheme for POST URL(http/https via configuration)
        /// </summary>
        /// <returns></returns>
        public string getUrlScheme()
        {
            return httpContextAccessor.HttpContext.Request.Scheme + "://";
        }

        /// <summary>
        /// Validates zip code for CA and Us 
        /// </summary>
        /// <param name="jurCode"></param>
        /// <param name="zipCode"></param>
        /// <returns></returns>
        public AppErrors validateZipCode(string jurCode, string zipCode, string address)
        {
            AppErrors errors = new AppErrors();
            // Nothing is checked unless both the jurisdiction and the code are non-blank. The
            // address text is trimmed and used as the message argument, so a null address throws
            // whenever an error is raised.
            if (jurCode != null && jurCode.Trim() != string.Empty)
            {
                if (zipCode != null && zipCode.Trim() != string.Empty)
                {
                    if (getCountryCode(jurCode).Equals("CA"))
                    {
                        // The code must have six characters once spaces are removed, alternating
                        // letter and digit. "K1A 0B1" passes, and "K1A0B" fails on length.
                        string zippostal = zipCode.Replace(" ", "");
                        if (zippostal.Length != 6)
                        {
                            errors.addAppError(Constants.UtilSettings.ApplicationMessages("GEN1338", new String[] { address.Trim() }));
                        }
                        else if (!(StringUtil.isAlpha(zippostal.Substring(0, 1)) 
                                    && StringUtil.isNumeric(zippostal.Substring(1, 1))
                            && StringUtil.isAlpha(zippostal.Substring(2, 1))
                            && StringUtil.isNumeric(zippostal.Substring(3, 1))
                            && StringUtil.isAlpha(zippostal.Substring(4, 1))
                            && StringUtil.isNumeric(zippostal.Substring(5, 1))))
                        {
                            errors.addAppError(Constants.UtilSettings.ApplicationMessages("GEN1338", new String[] { address.Trim() }));
                        }
                    }
                    if (getCountryCode(jurCode).Equals("US"))
                    {
                        // The two US checks are independent, so a short non-numeric code gets both
                        // ENTCLT77 and ENTCLT79.
                        if (zipCode.Trim().Length < Constants.ZipCodeMinLength.minUSZip)
                        {
                            errors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT77", new String[] { address.Trim() }));
                        }
                        if (!StringUtil.isNumeric(zipCode.Trim()))
                        {
                            errors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT79", new String[] { address.Trim() }));
                        }
                    }
                }
            }
            return errors;
        }

        public CorrSQLs DeserializeXML()
        {
            // The XML file is resolved by getPhysicalPath and read whole. Its root element is
            // deserialized into CorrSQLs, and a missing file or a root that does not match makes
            // the call throw.
            string filePath = getPhysicalPath("~/XML/CorrSQLs.xml");
            CorrSQLs corrSQLs = new CorrSQLs();
            XmlDocument doc = new XmlDocument();
            doc.Load(filePath);
            XmlNodeReader reader = new XmlNodeReader(doc.DocumentElement);
            XmlSerializer serializer = new XmlSerializer(corrSQLs.GetType());
            return ((CorrSQLs)(serializer.Deserialize(reader)));
        }

        public AppErrors faxValidate(String fax)
        {
            AppErrors errors = new AppErrors();
            // Both branches give the same PERMITBILL05 message, so in effect any length other than
            // ten fails. Digits are not checked, and a null fax throws.
            if (fax.Length == 0)
            {
                errors.addAppError(Constants.UtilSettings.ApplicationMessages("PERMITBILL05"));
            }
            else if (fax.Length != 10)
            {
                errors.addAppError(Constants.UtilSettings.ApplicationMessages("PERMITBILL05"));
            }

            return errors;
        }

        public DateTime getCanadianTime()
        {
            // The zone is looked up by the id "Central Standard Time" on the host; if the host has
            // no zone with that id, FindSystemTimeZoneById throws TimeZoneNotFoundException.
            TimeZoneInfo easternZone = TimeZoneInfo.FindSystemTimeZoneById("Central Standard Time");
            return TimeZoneInfo.ConvertTime(DateTime.Now, easternZone);
        }

        public void ExtractPages(string inputFile, string outputFile, int start, int end)
        {
            PdfReader reader = new PdfReader(inputFile);

            int totalPages = reader.NumberOfPages;
            // Page numbers are 1-based and inclusive. An end before the start or past the last
            // page becomes the last page; for example, in a 10-page file, 3 to 20 copies pages 3
            // to 10, and 5 to 2 copies pages 5 to 10. The start is not checked.
            if (end < start || end > totalPages)
                end = totalPages;

            Document document = new Document(reader.GetPageSizeWithRotation(1));
            using (FileStream fs = new FileStream(outputFile, FileMode.Create))
            {
                PdfWriter writer = PdfWriter.GetInstance(document, fs);
                document.Open();
                PdfContentByte cb = writer.DirectContent;
                for (int i = start; i <= end; i++)
                {
                    // Every output page takes the size of input page 1, so a source with mixed
                    // page sizes comes out at a single size.
                    document.SetPageSize(reader.GetPageSizeWithRotation(1));
                    document.NewPage();

                    PdfImportedPage page = writer.GetImportedPage(reader, i);
                    int rotation = reader.GetPageRotation(i);
                    if (rotation == 90 || rotation == 270)
                    {
                        // For a page turned 90 or 270 degrees, the matrix (0, -1, 1, 0) draws the
                        // page a quarter turn round, and the offset by the rotated height moves it
                        // back inside the frame.
                        cb.AddTemplate(page, 0, -1f, 1f, 0, 0, reader.GetPageSizeWithRotation(i).Height);
                    }
                    else
                    {
                        cb.AddTemplate(page, 1f, 0, 0, 1f, 0, 0);
                    }

                }
                // Closing the document writes the end of the PDF while the file stream is still
                // open; the using block then closes the file.
                document.Close();
            }
            reader.Close();
        }

        /// <summary>
        /// Encrypts the given password value
        /// </summary>
        /// <param name="value"></param>
        /// <param name="encryptionDt"></param>
        /// <returns></returns>
        public String getPasswordEncrypted(string value, DateTime encryptionDt, string environmentVariable="")
        {
            // When PasswordEncryptionPhase is "Y", the value is encrypted with a key string built
            // from the environment text and a fixed suffix, together with encryptionDt. Otherwise
            // it is only Base64 encoded. Decrypting needs the same phase, environment text and
            // date.
            logger.debug("Entering AppUtil.getPasswordEncrypted()");

            String result = "";
            try
            {
                if (StringUtil.equalsIgnoreCase(Constants.IrpSettings.PasswordEncryptionPhase, "Y"))
                {
                    // A blank environment falls back to "DEVT", and getPasswordDecrypted uses the
                    // same fallback, so both sides agree when neither is given one.
                    string text = StringUtil.isNotBlank(environmentVariable) ? environmentVariable : "DEVT";
                    logger.info("Entering AppUtil.getPasswordEncrypted()"+ text);
                    result = ZenleVik.ZenleVik.EncryptData(value, text + "ENCRYPTION_KEY_SUFFIX", encryptionDt);
                }
                else
                {
                    Base64Encoder base64Encoder = new Base64Encoder();
                    result = base64Encoder.getEncoded(value);
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in AppUtil.getPasswordEncrypted():" + ex.Message, ex);
                // Failures are logged and rethrown wrapped with the method name, so the caller
                // sees the original exception as the inner exception.
                throw new Exception("Exception in AppUtil.getPasswordEncrypted():" + ex.Message, ex);
            }

            logger.debug("Entering AppUtil.getPasswordEncrypted()");
            return result;
        }

        /// <summary>
        /// Decrypts the given password value
        /// </summary>
        /// <param name="value"></param>
        /// <param name="encryptionDt"></param>
        /// <returns></returns>
        public String getPasswordDecrypted(string value, DateTime encryptionDt, string environmentVariable = "")
        {
            logger.debug("Entering AppUtil.getPasswordDecrypted()");

            String result = "";
            try
            {
                // A blank value gives "" without attempting decryption.
                if (StringUtil.isNotBlank(value))
                {
                    string text = StringUtil.isNotBlank(environmentVariable) ? environmentVariable : "DEVT";
                    logger.info("Entering AppUtil.getPasswordDecrypted()" + text);
                    if (StringUtil.equalsIgnoreCase(Constants.IrpSettings.PasswordEncryptionPhase, "Y"))
                    {
                        result = ZenleVik.ZenleVik.DecryptData(value, text+ "ENCRYPTION_KEY_SUFFIX", encryptionDt);
                    }
                    else
                    {
                        Base64Decoder base64Decoder = new Base64Decoder();
                        result = base64Decoder.GetDecoded(value);
                    }
                }
            }
            catch (Exception ex)
            {
                // Unlike getPasswordEncrypted, the exception is only logged and "" is returned, so
                // a failed decryption looks the same to the caller as an empty result.
                logger.fatal("Exception in AppUtil.getPasswordDecrypted():" + ex.Message, ex);
            }

            logger.debug("Entering AppUtil.getPasswordDecrypted()");
            return result;
        }

        public DataTable MergeTablesWithEqualRowsCount(List<DataTable> dataTablesForMerge)
        {
            // Merges the first two tables side by side: the schema of the first, plus the columns
            // of the second that the first lacks, filled row by row by index. For example, A(Id,
            // Name) and B(Id, Amt) with three rows each give (Id, Name, Amt), with Id taken from
            // A. A list with fewer than two tables gives an empty new DataTable.
            DataTable dataTable = new DataTable();
            if (dataTablesForMerge.Count > 1)
            {
                dataTable = dataTablesForMerge[0].Clone();
                int addColumnCount = 0;
                for (int i = 0; i < dataTablesForMerge[1].Columns.Count; i++)
                {
                    if (!dataTablesForMerge[0].Columns.Contains(dataTablesForMerge[1].Columns[i].ColumnName))
                    {
                        dataTable.Columns.Add(dataTablesForMerge[1].Columns[i].ColumnName, dataTablesForMerge[1].Columns[i].DataType);
                        addColumnCount++;
                    }

                }
                // These DataColumn objects are never added to a table; the copy loop below uses
                // them only for their names.
                DataColumn[] additionColumns = new DataColumn[addColumnCount];
                int colIndex = 0;
                for (int i = 0; i < dataTablesForMerge[1].Columns.Count; i++)
                {
                    if (!dataTablesForMerge[0].Columns.Contains(dataTablesForMerge[1].Columns[i].ColumnName))
                    {
                        additionColumns[colIndex++] = new DataColumn(dataTablesForMerge[1].Columns[i].ColumnName, dataTablesForMerge[1].Columns[i].DataType);
                    }
                }

                // BeginLoadData suspends notifications, index upkeep and constraints while rows
                // are added, and EndLoadData turns them back on.
                dataTable.BeginLoadData();
                foreach (DataRow row in dataTablesForMerge[0].Rows)
                {
                    dataTable.Rows.Add(row.ItemArray);
                }
                for (int i = 0; i < dataTablesForMerge[1].Rows.Count; i++)
                {
                    DataRow sourceRow = dataTablesForMerge[1].Rows[i];
                    // Row i of the second table fills row i of the merged table, so the second
                    // table must not have more rows than the first or Rows[i] throws.
                    DataRow destRow = dataTable.Rows[i];
                    foreach (DataColumn column in additionColumns)
                    {
                        destRow[column.ColumnName] = sourceRow[column.ColumnName];
                    }
                }

                dataTable.EndLoadData();
                // The caller's list is changed: the first two tables are replaced by the merged
                // one, and the method recurses until one table remains.
                dataTablesForMerge.RemoveRange(0, 2);
                dataTablesForMerge.Insert(0, dataTable);
                if (dataTablesForMerge.Count > 1)
                    dataTable = MergeTablesWithEqualRowsCount(dataTablesForMerge);

            }

            return dataTable;
        }

        public long GetEpochUTCDate(DateTime date)
        {
            // The clock value is relabelled as UTC without conversion, and milliseconds are
            // dropped.
            var universalTime = new DateTime(date.Year, date.Month, date.Day, date.Hour, date.Minute, date.Second, DateTimeKind.Utc);
            // The epoch text reads the same under month-first and day-first cultures, because day
            // and month are both 1.
            var dateTime = Convert.ToDateTime("1/1/1970 0:00:00 AM");
            var timeSpan = universalTime.Subtract(dateTime);

            // Gives milliseconds since the epoch. For example, one day and one second after it
            // gives ((1 * 24 + 0) * 60 + 0) * 60 + 1 = 86401, times 1000 = 86401000.
            return Convert.ToInt64(((((timeSpan.Days * 24 + timeSpan.Hours) * 60 + timeSpan.Minutes) * 60) + timeSpan.Seconds) * 1000d);
        }

        /// <summary>
        /// Returns the same path it was given, after the PDF has been rewritten in place.
        /// </summary>
        public string protectPdfFile(string pdfFullPath)
        {
            try
            {
                byte[] original = System.IO.File.ReadAllBytes(pdfFullPath);
                using (System.IO.FileStream fileStream = new System.IO.FileStream(pdfFullPath, System.IO.FileMode.Create))
                {
                    // Encrypts with 128-bit strength, no user password and the configured owner
                    // password, so anyone can open the file, and only printing is permitted
                    // without the owner password. The file is read whole, then rewritten.
                    PdfEncryptor.Encrypt(new PdfReader(original), fileStream, true, null, Constants.UtilSettings.PdfOwnerPassword, PdfWriter.ALLOW_PRINTING);

                }
                return pdfFullPath;
            }
            catch (Exception ex)
            {
                // Any read, parse or encryption failure is wrapped with the method name and
                // rethrown.
                throw new Exception("Exception in AppUtil.protectPdfFile():" + ex.Message, ex);
            }
        }

        /// <summary>
        /// Validates for required fields in fields dictionary where Key is field's name and value is it's data
        /// </summary>
        /// <param name="fields">IDictionary<string,string> containing field's name and field's value</param>
        /// <returns>AppErrors</returns>
        public AppErrors ValidateForRequiredFields(IDictionary<string, string> fields)
        {
            AppErrors errors = new AppErrors();
            // Reports one GEN1226, with the field name as its argument, for each blank value, in
            // dictionary order. A null value throws at Trim.
            if (fields.Count > 0)
            {
                foreach (KeyValuePair<string, string> field in fields)
                {
                    if (StringUtil.isBlank(field.Value.Trim()))
                    {
                        errors.addAppError(Constants.UtilSettings.ApplicationMessages("GEN1226", new[] { field.Key }));
                    }
                }

            }

            return errors;
        }

        /// <summary>
        /// this function gives first occurance of particular week date in particular month.
        /// </summary>
        /// <param name="date"></param>
        /// <param name="dayOfWeek"></param>
        /// <returns></returns>
        public DateTime getFirstWeekDateofMonth(DateTime date, DayOfWeek dayOfWeek)
        {
            // Returns the first date on or after date that falls on dayOfWeek, so it is the first
            // of the month only when date is the month's first day. From a Wednesday, Monday gives
            // 7 + 1 - 3 = 5 days later, Friday gives 2 days later, and Wednesday gives the same
            // day.
            return date.AddDays(((int)dayOfWeek < (int)date.DayOfWeek ? 7 : 0) + (int)dayOfWeek - (int)date.DayOfWeek);
        }

        /// <summary>
        /// Method returns specific week date of month for given day of week
        /// </summary>
        /// <param name="date">match date or any date of same month</param>
        /// <param name="nthWeek">1- First Occurance of week date in specific month, 2- Second Occurance of week date in specific month..</param>
        /// <param name="dayofWeek">day of the week</param>
        /// <returns></returns>
        public DateTime GetNthWeekofMonth(DateTime date, int nthWeek, DayOfWeek dayofWeek)
        {
            // Adds nthWeek - 1 whole weeks to that first match. Passing the month's first day
            // gives its nth such weekday, but a fifth occurrence can fall in the next month.
            return getFirstWeekDateofMonth(date, dayofWeek).AddDays((nthWeek - 1) * 7);
        }

        public string getApplicationPreferencesJsonString()
        {
            // The date formats are fixed, and the base jurisdiction and its country code are read
            // once. Two threads calling first at the same moment may both build the string, which
            // comes out identical either way.
            if (StringUtil.isBlank(applicationPreferenceJsonString))
                applicationPreferenceJsonString = JObject.FromObject(new { displayDateFormat = "dd/MM/yyyy", displayDateTimeFormat = "dd/MM/yyyy hh:mm:ss tt", baseJuris = Constants.UtilSettings.BaseJuris, countryCode = getCountryCode(Constants.UtilSettings.BaseJuris) }).ToString();

            return applicationPreferenceJsonString;
        }

        /// <summary>
        /// Method usefull for  configuration to support TLS 
        /// </summary>
        /// <param name="turnOnTLS"></param>
        public void ApplyTLSConfiguration(bool turnOnTLS)
        {
            // ServicePointManager is static, so these settings hold for the whole process. With
            // turnOnTLS true, the protocol is set to TLS 1.2 alone, replacing the earlier flags.
            // Expect100Continue is turned off on every call.
            logger.info("Default TLS setting SecurityProtocol : " + ServicePointManager.SecurityProtocol.ToString());
            if (turnOnTLS)
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
            ServicePointManager.Expect100Continue = false;
            logger.info("After apply TLS setting SecurityProtocol : " + ServicePointManager.SecurityProtocol.ToString());

        }

        /// <summary>
        /// The callback accepts a server certificate only when SslPolicyErrors reports no problem,
        /// so a certificate with any chain or name error is rejected.
        /// </summary>
        private static readonly System.Net.Security.RemoteCertificateValidationCallback certificateValidationCallback = delegate
                   (
                       object sender1,
                       X509Certificate certificate,
                       X509Chain chain,
                       SslPolicyErrors sslPolicyErrors
                   )
                {
                    return sslPolicyErrors == SslPolicyErrors.None;
                };

        /// <summary>
        /// Method registers the server certificate validation callback
        /// </summary>
        public void BypassCertificateError()
        {
            // The handler is removed before it is added, so it is registered once. This handler accepts a certificate only when
            // SslPolicyErrors is None.
            ServicePointManager.ServerCertificateValidationCallback -= certificateValidationCallback;
            // The callback is process-wide and applies to connections made through the
            // ServicePointManager-based stack.
            ServicePointManager.ServerCertificateValidationCallback += certificateValidationCallback;
        }
    }
}
