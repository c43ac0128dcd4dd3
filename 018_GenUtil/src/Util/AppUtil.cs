/*
 * Supplies static helpers for an ASP.NET Web Forms application: filling list controls from
 * code-table DTOs in the session user's language, sorting and formatting AppErrors collections,
 * building field validation errors, formatting dates, phone numbers, postal codes and amounts, and
 * merging, splitting, extracting and protecting PDF files with iTextSharp. Many helpers read
 * UtilSettings.SessionContext, chiefly UserLanguagePref, where "F" picks French text, so they need
 * a live session context. Validators return an AppErrors that stays empty on valid input; callers
 * combine them with addAppErrors, and the extract methods later split such collections by kind.
 * fileOpenSaveCancelDisplay sets a ProcessCompleted cookie that the page script registered by
 * registerScriptOnPageForAdditionOfCookieCheckingForDisbalingProgressBar polls to hide progress
 * overlays.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web.UI.WebControls;
using System.Data;
using System.Text.RegularExpressions;
using System.Xml;
using System.IO;
using System.Web;
using iTextSharp.text.pdf;
using iTextSharp.text;
using GenUtil.Dto;
using System.Xml.Serialization;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using GenUtil.Dto.vo;
using System.Data.SqlClient;
using System.Reflection;
using System.Net;
using System.Web.UI;
using System.Configuration;
using System.Data.Common;
using System.Web.SessionState;
using System.Security.Cryptography.X509Certificates;
using System.Net.Security;
using System.Linq.Expressions;
using System.Globalization;
using System.Web.UI.HtmlControls;
using System.Runtime.Serialization;
using System.Data.SqlTypes;
using System.Runtime.CompilerServices;
using System.Threading;
using GenUtil.Util.OO;
using Newtonsoft.Json.Linq;
using ListItem = System.Web.UI.WebControls.ListItem;

namespace GenUtil.Util
{
    
    /// <summary>
    /// The class is not static, so the protected instance checks below (isNull, reverseRes,
    /// notNullEquals, notNullEqualsOr, notNullContains, notNull) are reachable only through an
    /// instance of a subclass; every other member is static.
    /// </summary>
    public class AppUtil
    {               
        public enum InitializeDocType
        {
            WithHeader,
            WithoutHeader
        }

        /// <summary>
        /// Member names double as resource keys: getResource passes resourceKey.ToString() to the
        /// global resource file "Text", so renaming a member changes which string is looked up, and
        /// a name missing from that file makes getResource return null.
        /// </summary>
        public enum ResourceKeys
        {
            lblClientCVOR,
            lblFleetCVOR,
            lblAxles,
            lblMake,
            lblYear,
            lblUnladenWgt,
            lblModel,
            lblFuelType,
            lblHotkeyP,
            lblHotKeyR,
            lblHotkeyH,
            lblHotkeyC,
            lblHotkeyB,
            lblHotkeyN,
            lblHotkeyQ,
            lblHotKeyV,
            lblbtnProceedToolTip,
            lblbtnBackToolTip,
            EmailWithPdf,
            lblMinutes,
            ACCOUNT,
            VEHICLE_CARRRIER,
            MultipleEmailDisplay,
            Other,
            btnBackTooltip,
            btnCancelBillTooltip,
            btnDoneTooltip,
            btnHelpTooltip,
            btnPreviousTooltip,
            btnProceedTooltip,
            btnQuitTooltip,
            btnRefreshTooltip,
            btnSubmitTooltip,
            TOOLTIP_BACK_BUTTON,
            TOOLTIP_CANCEL_BUTTON,
            TOOLTIP_DONE_BUTTON,
            TOOLTIP_HELP_BUTTON,
            TOOLTIP_PROCEED_BUTTON,
            TOOLTIP_QUIT_BUTTON,
            TOOLTIP_REFRESH_BUTTON,
            TOOLTIP_VIEW_HISTOIY_BUTTON,
            ttlAllAxleGroupWtRatio,
            ttlAllowGVW,
            ttlBaseLengthW2,
            ttlDistFromNearCOG,
            ttlEccentricity,
            ttlEquBendingMoment,
            ttlLoadingSummary,
            ttlResisSummary,
            ttlValueForGVW
        }

        /// <summary>
        /// Logger shared by every static method here; the password, report export, report disposal
        /// and TLS helpers write their entry, exit and failure lines to it.
        /// </summary>
        private static AppLogger logger = new AppLogger(typeof(AppUtil));

        /// <summary>
        /// Cache for getApplicationPreferencesJsonString. It starts null, is filled on the first
        /// call and then lives as long as the AppDomain, so later changes to UtilSettings.BaseJuris
        /// are not picked up.
        /// </summary>
        private static string applicationPreferenceJsonString = null;

        /// <summary>
        /// Only version1 is cleaned: the regex strips letters, hyphens, parentheses and whitespace
        /// before parsing, so "1.2.3 (beta)" becomes "1.2.3". version2 is parsed as given and must
        /// already be a plain dotted version, and a single number such as "7" makes the Version
        /// constructor throw. The result follows Version.CompareTo, negative, zero or positive, and
        /// components compare numerically: "1.2.3 (beta)" against "1.10" compares 2 with 10 and
        /// returns a negative number.
        /// </summary>
        public static int CompareVersionNumber(string version1, string version2)
        {
            System.Version v1 = new System.Version(Regex.Replace(version1, "[a-zA-z\\-\\(\\)\\s]*", ""));
            System.Version v2 = new System.Version(version2);
            return v1.CompareTo(v2);
        }
        /// <summary>
        /// This function fomates CVOR like '990112019' to '990-112-019'
        /// </summary>
        /// <param name="CVOr">CVOR String Nymber</param>
        /// <returns>CVOR String Number in (990-112-019)</returns>
        public static String FormateCVOR(String CVOr)
        {
            String cvorStr = CVOr;

            // Splits after the third and sixth characters with no length or digit check; input
            // shorter than six characters makes Substring throw, and everything past the sixth
            // character stays in the last group.
            return cvorStr.Substring(0, 3) + "-" + cvorStr.Substring(3, 3) + "-" + cvorStr.Substring(6);
        }

        /// <summary>
        /// Serializes obj with an XmlSerializer built for its runtime type and returns the XML
        /// text; null gives the literal string "null". The type must be one XmlSerializer can
        /// handle, public with a parameterless constructor, or the serializer constructor throws.
        /// The bytes are decoded with Encoding.Default, unlike SerializeObject, which decodes them
        /// as UTF8.
        /// </summary>
        public static String InvokeMethods(object obj)
        {
            if (obj == null)
            {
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
        public static String GiveStringOfParas(Dictionary<String, Object> result)
        {
            // Writes each key and value joined by "-" and closed by "#", in the dictionary's
            // enumeration order. Example: { "id": 5, "name": "x" } gives "id-5#name-x#". Every
            // value must be non-null, since ToString is called on it; an empty dictionary gives an
            // empty string.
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
        /// Shortcut for the main overload: no leading blank item, and the list is cleared before
        /// filling.
        /// </summary>
        public static void fillDropdownlist(DropDownList dropDownList, List<CodeTableDto> cdTableDtos)
        {
            AppUtil.fillDropdownlist(dropDownList, cdTableDtos, false);
        }

        /// <summary>
        /// Each item shows "CODE - description" and carries the trimmed code as its value. Example:
        /// TableCode "AB  " with TableE "Alberta" gives text "AB - Alberta" and value "AB". Passing
        /// clearDropDownList false appends after the existing items, so filling twice without
        /// clearing duplicates entries. The blank item, when requested, goes in before the DTO
        /// items.
        /// </summary>
        public static void fillDropdownlist(DropDownList dropDownList, List<CodeTableDto> cdTableDtos, bool showEmptyItem, bool clearDropDownList = true )
        {            
            if (clearDropDownList)
            {
                dropDownList.Items.Clear();
            }
            if (showEmptyItem)
            {
                dropDownList.Items.Add(new ListItem("", ""));
            }

            // The language is read from the session once; only "F" selects the French description
            // TableF, any other value uses TableE. TableCode and the chosen description are
            // trimmed, so they must not be null.
            SessionContext context = UtilSettings.SessionContext;

            foreach (CodeTableDto dto in cdTableDtos)
            {
                        dropDownList.Items.Add(new ListItem(
                            dto.TableCode.Trim() + " - "
                            + ((context.UserLanguagePref.Equals("F")) ? dto.TableF.Trim() : dto.TableE.Trim())
                            , dto.TableCode.Trim()));
                    }
        }

        /// <summary>
        /// Fills without a blank item, then selects defaultSelectedValue when it is not blank.
        /// Unlike setDropDownListValue there is no check that the value exists among the items; it
        /// is handed straight to SelectedValue.
        /// </summary>
        public static void fillDropdownlist(DropDownList dropDownList, List<CodeTableDto> cdTableDtos,string defaultSelectedValue)
        {
            AppUtil.fillDropdownlist(dropDownList, cdTableDtos, false);
            if( StringUtil.isNotBlank( defaultSelectedValue ) )
                dropDownList.SelectedValue = defaultSelectedValue;
        }

        /// <summary>
        /// Item text is the category label from getPermitCategory, a dash, and the permit name in
        /// the session language (PermitNameFr for "F", PermitName otherwise); the value is the
        /// trimmed PermitCd. The list is always cleared first, and the blank item, when requested,
        /// comes before the permits.
        /// </summary>
        public static void fillDropdownPermitTypeList(DropDownList dropDownList, List<CdPermitTypesDto> permitTypeDtos, bool showEmptyItem)
        {
            SessionContext context = UtilSettings.SessionContext;
            dropDownList.Items.Clear();
            if (showEmptyItem)
            {
                dropDownList.Items.Add(new ListItem("", ""));
            }
    
            foreach (CdPermitTypesDto dto in permitTypeDtos)
            {
                        dropDownList.Items.Add(new ListItem(
                            ((context.UserLanguagePref.Equals("F")) ? getPermitCategory(dto.PermitCd.Trim(), context.UserLanguagePref) + " - "+ dto.PermitNameFr.Trim() : getPermitCategory(dto.PermitCd.Trim(), context.UserLanguagePref) + " - " + dto.PermitName.Trim())
                            , dto.PermitCd.Trim()));
                    }
        }

        /// <summary>
        /// Same item layout as fillDropdownPermitTypeList, but for a ListBox and with the language
        /// passed in rather than read from the session context.
        /// </summary>
        public static void fillListBoxPermitTypeList(ListBox listBox, List<CdPermitTypesDto> permitTypeDtos, bool showEmptyItem, string userLanguagePref)
        {
            listBox.Items.Clear();
            if (showEmptyItem)
            {
                listBox.Items.Add(new ListItem("", ""));
            }

            foreach (CdPermitTypesDto dto in permitTypeDtos)
            {
                listBox.Items.Add(new ListItem(
                    ((userLanguagePref.Equals("F")) ? getPermitCategory(dto.PermitCd.Trim(), userLanguagePref) + " - " + dto.PermitNameFr.Trim() : getPermitCategory(dto.PermitCd.Trim(), userLanguagePref) + " - " + dto.PermitName.Trim())
                    , dto.PermitCd.Trim()));
            }
        }

        /// <summary>
        /// Maps a permit code to a category label by substring search, testing AN, PR, SN, VC, SV
        /// and CF in that order; the first hit wins. Example: "SNPR" contains both SN and PR, and
        /// since PR is tested first it yields the PROJECT label. A code containing none of them
        /// yields an empty string, so the callers' item text then starts with " - ". Contains is
        /// case-sensitive, so "an01" matches nothing.
        /// </summary>
        public static string getPermitCategory(string permitCd, string userLanguagePref)
        {
            string permitCatgoryDesc = string.Empty;
            if (permitCd.Contains("AN"))
            {
                permitCatgoryDesc = userLanguagePref.Equals("F") ? ODOWConstants.PermitCategoryFr.ANNUAL : ODOWConstants.PermitCategory.ANNUAL;
            }
            else if (permitCd.Contains("PR"))
            {
                permitCatgoryDesc = userLanguagePref.Equals("F") ? ODOWConstants.PermitCategoryFr.PROJECT : ODOWConstants.PermitCategory.PROJECT;
            }
            else if (permitCd.Contains("SN"))
            {
                permitCatgoryDesc = userLanguagePref.Equals("F") ? ODOWConstants.PermitCategoryFr.SINGLE : ODOWConstants.PermitCategory.SINGLE;
            }
            else if (permitCd.Contains("VC"))
            {
                permitCatgoryDesc = userLanguagePref.Equals("F") ? ODOWConstants.PermitCategoryFr.VCE : ODOWConstants.PermitCategory.VCE;
            }
            else if (permitCd.Contains("SV"))
            {
                permitCatgoryDesc = userLanguagePref.Equals("F") ? ODOWConstants.PermitCategoryFr.SVC : ODOWConstants.PermitCategory.SVC;
            }
            else if (permitCd.Contains("CF"))
            {
                permitCatgoryDesc = userLanguagePref.Equals("F") ? ODOWConstants.PermitCategoryFr.CERTIFICATE : ODOWConstants.PermitCategory.CERTIFICATE;
            }
            return permitCatgoryDesc;
        }
        /// <summary>
        /// Same as fillDropdownlist but the item text is only the description, without the leading
        /// code; the value is still the trimmed code.
        /// </summary>
        public static void fillDropdownlistWithoutCode(DropDownList dropDownList, List<CodeTableDto> cdTableDtos, bool showEmptyItem, bool clearDropDownList = true)
        {
            if (clearDropDownList)
            {
                dropDownList.Items.Clear();
            }
            if (showEmptyItem)
            {
                dropDownList.Items.Add(new ListItem(string.Empty, string.Empty));
            }

            SessionContext context = UtilSettings.SessionContext;

            foreach (CodeTableDto dto in cdTableDtos)
            {
                dropDownList.Items.Add(new ListItem(
                                        (context.UserLanguagePref.Equals("F")) ? dto.TableF.Trim() : dto.TableE.Trim()
                                        , dto.TableCode.Trim()));
            }
        }

        /// <summary>
        /// Fills through the overload above, keeping its clearing and blank-item options, then
        /// selects defaultSelectedValue when not blank, with no check that the value is present in
        /// the list.
        /// </summary>
        public static void fillDropdownlistWithoutCode(DropDownList dropDownList, List<CodeTableDto> cdTableDtos, bool showEmptyItem, string defaultSelectedValue, bool clearDropDownList = true)
        {
            AppUtil.fillDropdownlistWithoutCode(dropDownList, cdTableDtos, showEmptyItem, clearDropDownList);
            if (StringUtil.isNotBlank(defaultSelectedValue))
                dropDownList.SelectedValue = defaultSelectedValue;
        }

        /*
         * This function checks if the given string is null or blank
         * @param - string aString
         * @result - true if null or blank, false otherwise
         */
        public static Boolean isNullOrEmpty(string aString)
        {
            // Whitespace-only text counts as empty: "   " gives true, while " a " gives false.
            return (aString == null || (aString != null && aString.Trim().Length == 0));
        }

        /*
         * This function take a string as an parameter and checks it is a number or not
         * @param - string aString
         * @result - true if self validation error, false otherwise
         */
        public static Boolean isNotANumber(string aString)
        {
            // Uses int.Parse on the trimmed text: "  42 " gives false, while "12.5", "abc" and an
            // empty string give true, as does null. Parsing follows the current culture's integer
            // rules, so a leading sign such as "-7" is accepted as a number.
            if (aString == null)
                return true;
            try
            {
                // just to check the given string is number or not
                int.Parse(aString.Trim());
            }
            catch (FormatException)
            {
                // catch the exception and send true to calling
                return true;
            }
            return false;
        }

        /*
         * This function take a object as an parameter and checks it is null or not
         * @param - object value
         * @result - true if null false otherwise
         */
        protected Boolean isNull(Object value)
        {
            return value == null;
        }

        /*
         * This function reverse the boolean response
         * @param - Boolean b
         * @result - returns true if parameter value is false and vice-versa
         */
        protected Boolean reverseRes(Boolean b)
        {
            return (!b);
        }

        /*
         * This function checks if the given two strings are equals or not
         * @param - String Str
         * @param - String equalStr
         * @result - true if both strings are equals false otherwise
         */
        protected Boolean notNullEquals(String Str, String equalStr)
        {
            //if first String is null return false
            if (Str == null)
                return false;
            //if parameter is null return false
            if (equalStr == null)
                return false;
            // String.Equals(string) is ordinal and case-sensitive; a null on either side gives
            // false, even when both are null.
            return Str.Equals(equalStr);
        }

        public static Boolean notNullEqualsIgnoreCase(String Str, String equalIgnoreStr)
        {
            //if first String is null return false
            if (Str == null)
                return false;

            //if parameter is null return false
            if (equalIgnoreStr == null)
                return false;

            // Ordinal comparison ignoring case: "abc" and "ABC" match. Two nulls give false rather
            // than true.
            return Str.Equals(equalIgnoreStr, StringComparison.OrdinalIgnoreCase);
        }

        /*
         * This function checks if the first string equals any of the other two passed
         * parameters
         * @param - String Str
         * @param - String equalStr1
         * @param - String equalSrt2
         * @result - true if both strings are equal false otherwise
         */
        protected Boolean notNullEqualsOr(String Str, String equalStr1, String equalStr2)
        {
            // False when Str is null or when both candidates are null. With only one candidate
            // null, Equals(null) is false, so the other candidate alone decides. The comparison is
            // ordinal and case-sensitive.
            if (Str == null) return false;
            else
            {
                if (equalStr1 == null && equalStr2 == null) return false;
            }

            return (Str.Equals(equalStr1) || Str.Equals(equalStr2));
        }

        /// <summary>
        /// Null handling is the same as notNullEqualsOr: a null Str, or two null candidates, give
        /// false, and a single null candidate simply never matches.
        /// </summary>
        public static Boolean notNullEqualsIgnoreCaseOr(String Str, String equalIgnoreStr1, String equalIgnoreStr2)
        {
            if (Str == null)
                return false;
            else
            {
                if (equalIgnoreStr1 == null && equalIgnoreStr2 == null)
                    return false;
            }

            return (Str.Equals(equalIgnoreStr1) || Str.Equals(equalIgnoreStr2));
        }

        /// <summary>
        /// Scans the candidates in order and stops at the first ordinal, case-insensitive match;
        /// null entries just fail to match. Example: "pr" against { "AN", "PR" } returns true on
        /// the second entry. A null or empty array returns false.
        /// </summary>
        public static Boolean notNullEqualsIgnoreCaseOr(string str, string[] compStr)
        {
            if (str == null)
                return false;

            Boolean result = false;

            if (compStr != null)
            {
                for (Int32 strIndex = 0; strIndex < compStr.Length; strIndex++)
                {
                    result = str.Equals(compStr[strIndex], StringComparison.OrdinalIgnoreCase);
                    if (result)
                        break;
                }
            }

            return result;
        }

        /*
         * this function checks that the string contains the sub string
         * @param - String Str
         * @param - substr
         * @result - true if string contrains it false otherwise
         */
        protected Boolean notNullContains(String Str, String subStr)
        {   //if first String is null return false
            if (Str == null)
                return false;
            //if parameter is null return false
            if (subStr == null)
                return false;
            // IndexOf(string) with no comparison argument uses the current culture. An empty
            // subStr is found at index 0, so it returns true.
            return !(Str.IndexOf(subStr) == -1);
        }

        public static Boolean notNullNotEmpty(String Str)
        {
            if (Str == null) return false;

            // Only null and the exact empty string give false; whitespace such as " " is not
            // trimmed and counts as not empty.
            return (!Str.Equals(""));
        }

        protected Boolean notNull(Object obj)
        {
            if (obj == null) return false;

            return true;
        }

        /// <summary>
        /// Handled for null and ignore case.
        /// </summary>
        /// <param name="te1"></param>
        /// <param name="te2"></param>
        /// <returns></returns>
        public static bool isEqual(string te1, string te2)
        {
            // Null and the text "null" in any case, after trimming, are both treated as empty
            // before the trimmed, case-insensitive comparison. Example: isEqual(null, " NULL ") is
            // true, and isEqual("abc ", "ABC") is true.
            if (te1 == null)
                te1 = "";

            if (te1 != null && te1.Trim().Equals("null", StringComparison.OrdinalIgnoreCase))
                te1 = "";

            if (te2 == null)
                te2 = "";

            if (te2 != null && te2.Trim().Equals("null", StringComparison.OrdinalIgnoreCase))
                te2 = "";


            return te1.Trim().Equals(te2.Trim(), StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// DateTime.Equals compares ticks only, so two values with the same clock time but a
        /// different Kind, local versus UTC, are equal.
        /// </summary>
        public static bool isEqual(DateTime te1, DateTime te2)
        {
            bool flag = false;


            return te1.Equals(te2);
        }

        public static bool isEqual(int te1, int te2)
        {
            bool flag = false;

            if (te1 == te2)
                return true;

            return flag;
        }

        public static bool isEqual(short te1, short te2)
        {
            bool flag = false;

            if (te1 == te2)
                return true;

            return flag;
        }

        /// <summary>
        /// Exact floating-point equality: values that differ only by rounding in earlier arithmetic
        /// compare unequal, and NaN never equals NaN.
        /// </summary>
        public static bool isEqual(float te1, float te2)
        {
            bool flag = false;

            if (te1 == te2)
                return true;

            return flag;
        }

        public static bool isEqual(double te1, double te2)
        {
            bool flag = false;

            if (te1 == te2)
                return true;

            return flag;
        }

        public static bool isEqual(long te1, long te2)
        {
            bool flag = false;

            if (te1 == te2)
                return true;

            return flag;
        }

        /*
         * This function decides if the system should display error code or
         * text 
         */
        private Boolean isErrorCodeDisplay()
        {
            return false;
        }

        /// <summary>
        /// Keeps only entries that are errors and not overridable, i.e. blocking errors. Returns
        /// null, not an empty collection, when the input is null, empty, or holds no such entry, so
        /// callers must null-check the result. The input collection itself is not changed.
        /// </summary>
        public static AppErrors extractErrors(AppErrors mcsErrors)
        {
            AppErrors MCSErrorsTemp = new AppErrors();
            AppError[] irpError = null;

            if (mcsErrors != null && mcsErrors.size() > 0)
            {
                irpError = mcsErrors.getIrpError(); //List

                for (Int32 i = 0; i < irpError.Length; i++)
                {
                    if (irpError[i].isError() && !irpError[i].getisOverridable())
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
        /// Keeps entries flagged overridable, whether they are errors or messages. As with
        /// extractErrors, null or empty input, or input with nothing to keep, returns null.
        /// </summary>
        public static AppErrors extractOverridableErrors(AppErrors mcsErrors)
        {
            AppErrors MCSErrorsTemp = new AppErrors();
            AppError[] irpError = null;

            if (mcsErrors != null && mcsErrors.size() > 0)
            {
                irpError = mcsErrors.getIrpError(); //list

                for (Int32 i = 0; i < irpError.Length; i++)
                {
                    if (irpError[i].getisOverridable())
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
        /// Keeps the entries that are not errors, overridable or not. Unlike the other extract
        /// methods, a non-empty input with no such entries returns an empty AppErrors rather than
        /// null; only null or empty input returns null.
        /// </summary>
        public static AppErrors extractMessages(AppErrors mcsErrors)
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
        /// Keeps non-error entries that are also not overridable; null is returned when the input
        /// is null or empty or when none remain.
        /// </summary>
        public static AppErrors extractMessagesNonOverridable(AppErrors mcsErrors)
        {
            AppErrors MCSErrorsTemp = new AppErrors();
            AppError[] irpError = null;

            if (mcsErrors != null && mcsErrors.size() > 0)
            {
                irpError = mcsErrors.getIrpError();

                for (Int32 i = 0; i < irpError.Length; i++)
                {
                    if (irpError[i].isError() == false && !irpError[i].getisOverridable())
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
        /// Keeps every entry that is not overridable, errors and messages alike, the complement of
        /// extractOverridableErrors. Null when the input is null or empty or nothing remains.
        /// </summary>
        public static AppErrors extractMessagesExceptOverridable(AppErrors mcsErrors)
        {
            AppErrors irpErrorsTemp = new AppErrors();
            AppError[] irpError = null;

            if (mcsErrors != null && mcsErrors.size() > 0)
            {
                irpError = mcsErrors.getIrpError(); //List

                for (Int32 i = 0; i < irpError.Length; i++)
                {
                    if (irpError[i].getisOverridable() == false)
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
        /// Builds an HTML fragment: the first message is written bare and each later one is wrapped
        /// in &lt;li&gt;...&lt;/li&gt;. Entries that are neither errors nor info are treated as
        /// warnings and have "[E]" replaced by "[W]". Example: an error "A" followed by a warning
        /// "[E] B" gives "A&lt;li&gt;[W] B&lt;/li&gt;". Null input, or a null entry array, gives an
        /// empty string.
        /// </summary>
        public static String extractString(AppErrors mcsErrors)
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
        /// Joins every message with a comma and no spaces, leaving "[E]" markers as they are:
        /// messages "A" and "B" give "A,B". Null input gives an empty string.
        /// </summary>
        public static String extractStringWithComma(AppErrors mcsErrors)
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
        /// Same layout as extractString, but overridable entries are skipped entirely; the first
        /// non-overridable entry is the bare one, and later warning entries are written as
        /// "&lt;li&gt; " with a trailing space before the text.
        /// </summary>
        public static String extractStringNonOverridable(AppErrors mcsErrors)
        {
            Boolean isNotFirstError = false;
            var mcsErrorString = "";

            if (mcsErrors != null && mcsErrors.getIrpError() != null)
            {

                foreach (AppError appError in mcsErrors.getIrpError())
                {
                    if (!appError.getisOverridable())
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
        /// Joins messages with "&lt;br&gt;" line breaks and no warning-marker rewrite: "A" and "B"
        /// give "A&lt;br&gt;B".
        /// </summary>
        public static String extractStringforMessage(AppErrors mcsErrors)
        {
            Boolean isNotFirstError = false;
            String mcsErrorString = "";

            if (mcsErrors != null && mcsErrors.getIrpError() != null)
            {
                foreach (AppError appError in mcsErrors.getIrpError())
                {

                    if (isNotFirstError)
                    {
                        mcsErrorString = mcsErrorString + "<br>" + appError.getMessage();
                    }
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
        /// Doubles every single quote, as is needed to embed text in a single-quoted SQL literal:
        /// "it's" becomes "it''s". A null input makes inputString.Length throw.
        /// </summary>
        public static String getFormattedString(String inputString)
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
        /// Counts whole calendar months from dt1 to dt2 by moving both to the first of their month
        /// and stepping dt1 forward one month at a time; days within the month are ignored.
        /// Example: 15 Jan 2020 to 3 Mar 2020 gives 2. When dt1 is in dt2's month or later the loop
        /// never runs, so the result is 0 and never negative. The loop takes one pass per month, so
        /// distant dates cost more.
        /// </summary>
        public static int diffDate(DateTime dt1, DateTime dt2)
        {
            int i = 0;
            //makes both dates to first of month
            dt1 = Convert.ToDateTime(dt1.Month.ToString() + "/01/" + dt1.Year.ToString());
            dt2 = Convert.ToDateTime(dt2.Month.ToString() + "/01/" + dt2.Year.ToString());

            //adds month till date equals
            while (dt1.Date < dt2.Date)
            {
                dt1 = dt1.AddMonths(1);
                i++;
            }
            return i;
        }
        /*
        * This function is called to show date in specific format
        * @param - DateTime dateTime containing date
        * @result - string date in dd/MM/yyyy hh:mm:ss tt format
        */

        public static string DateTimeToString(DateTime dateTime)
        {
            string strDateTime = "";
            if (dateTime == DateTime.MinValue)
                strDateTime = "";
            else
                strDateTime = dateTime.ToString("dd/MM/yyyy hh:mm:ss tt");
            // The "tt" specifier writes the culture's AM/PM designator, so this test for "M"
            // detects whether the current culture supplied "AM" or "PM"; when it did not, the
            // culture's default ToString() format is used in place of the fixed pattern.
            if (!strDateTime.Contains("M"))
                strDateTime = dateTime.ToString();
            return strDateTime;
        }

        /// <summary>
        /// Parses with Convert.ToDateTime under the current culture; a null string gives
        /// DateTime.MinValue and so an empty result, while text that cannot be parsed throws
        /// FormatException.
        /// </summary>
        public static string DateTimeToString(string dateTime)
        {
            if (Convert.ToDateTime(dateTime) == DateTime.MinValue)
                return "";
            else
                return Convert.ToDateTime(dateTime).ToString("dd/MM/yyyy hh:mm:ss tt");
        } 

        /*
       * This function is called to show date in specific format
       * @param - DateTime dateTime containing date
       * @result - string date in dd/MM/yyyy format
       */
        public static string DateToString(DateTime date)
        {
            // The date is assembled from three separate specifiers, so the separator is always "/"
            // whatever the culture's date separator would be in a custom format: 5 March 2021
            // gives "05/03/2021". DateTime.MinValue stands for no value and gives an empty string.
            if (date == DateTime.MinValue)
                return "";
            else
                return date.ToString("dd") + "/" + date.ToString("MM") + "/" + date.ToString("yyyy");
        }

        /*
       * This function is called to convert string date to date time
       * @param - string date containing date
       * @result - DateTime in dd/MM/yyyy hh:mm:ss tt format
       */
        public static DateTime stringToDateTime(string dateTime)
        {
            // Blank or whitespace input yields DateTime.MinValue, the same sentinel the formatting
            // methods turn back into an empty string. Otherwise the text is parsed with a
            // day-first format info from StringUtil, so "05/03/2021" is 5 March. A null input
            // makes Trim throw.
            if (dateTime.Trim() == "")
                return DateTime.MinValue;
            else
                return Convert.ToDateTime(dateTime, StringUtil.CreateDateTimeFormatInfo("dd/MM/yyyy", "/"));
        }

        public static DateTime stringToDateTime(DateTime dateTime)
        {
            return Convert.ToDateTime(dateTime, StringUtil.CreateDateTimeFormatInfo("dd/MM/yyyy", "/"));
        }

        public static Boolean isInRange(DateTime date)
        {
            try
            { 
            throw new Exception("Not implemented.");
            }catch(Exception){}
            return true;
        }

        /* This function take arraylist of pdf files and marge them all in one
         * @param - string[] files - contains absolute file path
         * @param - string margeFilePath - path to store marged pdf
         * @param - string margeFileName - marge file name without extention
         * @result - absolute path of pdf
         */
        public static string margePdfFiles(List<string> files, string margeFilePath, string margeFileName)
        {
            // Concatenates every page of the non-blank paths, in list order, into one file at
            // margeFilePath + margeFileName; the two are joined without a separator, so
            // margeFilePath must end with one. The page size of the new document comes from the
            // first page of the first non-blank file. Any failure is rethrown as an Exception with
            // the original as InnerException. When every entry is blank no file is written, yet
            // the combined path is still returned.
            try
            {
                Document document = null;
                PdfCopy pdfCopy = null;
                // The merged file's stream: iTextSharp.LGPLv2.Core's PdfCopy/Document close leave it open (the next open of the file,
                // protectPdfFile's, met a sharing violation), so it is closed here after the document.
                FileStream margeFile = null;

                //if directory not created then create it
                if (!Directory.Exists(margeFilePath))
                    Directory.CreateDirectory(margeFilePath);

                // A blank path is skipped without error; a null entry makes Trim throw inside the
                // try and surfaces as the wrapped exception.
                for (int fileCount = 0; fileCount < files.Count; fileCount++)
                {
                    if (files[fileCount].Trim() != "")
                    {
                        PdfReader pdfreader = new PdfReader(files[fileCount]);
                        pdfreader.ConsolidateNamedDestinations();
                        int noOfPages = pdfreader.NumberOfPages;

                        // The output is created while reading the first non-blank entry.
                        if (document == null)
                        {
                            document = new Document(pdfreader.GetPageSizeWithRotation(1));
                            margeFile = File.Open(margeFilePath + margeFileName, FileMode.Create, FileAccess.Write);
                            pdfCopy = new PdfCopy(document, margeFile);
                            document.Open();
                        }

                        for (int i = 0; i < noOfPages; i++)
                        {
                            PdfImportedPage importedPage = pdfCopy.GetImportedPage(pdfreader, i + 1);
                            pdfCopy.AddPage(importedPage);
                        }
                        pdfreader.Close();
                    }
                }
                // The copy and the document finish writing the PDF structure before the underlying
                // file stream is closed.
                if (pdfCopy != null)
                    pdfCopy.Close();
                if (document != null)
                    document.Close();
                if (margeFile != null)
                    margeFile.Close();
            }
            catch (Exception ex)
            {
                throw new Exception("Exception in AppUtil.margePdfFiles():" + ex.Message, ex);
            }
            return margeFilePath + margeFileName;
        }

        /// <summary>
        /// Uses a 5000 threshold, which is compared below with PdfCopy.CurrentDocumentSize, the
        /// number of bytes written to the current output so far.
        /// </summary>
        public static List<string> margeMultiplePdfFiles(List<string> files, string margeFilePath, string margeFileName)
        {
            return margeMultiplePdfFiles(files, margeFilePath, margeFileName, 5000);
        }

        /// <summary>
        /// Merges the files into one or more outputs and returns the created paths in creation
        /// order. Splits happen only at source-file boundaries: after a file's last page, if the
        /// bytes written exceed maxFileSize and another entry follows, the output is closed and the
        /// next is named with a counter. Example: margeFileName "out.pdf" gives "out.pdf", then
        /// "out_2.pdf", "out_3.pdf". A single source file is never split across outputs, so one
        /// output can exceed maxFileSize.
        /// </summary>
        public static List<string> margeMultiplePdfFiles(List<string> files, string margeFilePath, string margeFileName, int maxFileSize)
        {
            List<string> createdFiles = new List<string>();
            int createdFileCount = 0;
            int noOfPages = 0;
            Document document = null;
            PdfCopy pdfCopy = null;
            
                //if directory not created then create it
                if (!Directory.Exists(margeFilePath))
                    Directory.CreateDirectory(margeFilePath);

                for (int fileCount = 0; fileCount < files.Count; fileCount++)
                {
                    if (files[fileCount].Trim() != "")
                    {
                        PdfReader pdfreader = new PdfReader(files[fileCount]);
                        pdfreader.ConsolidateNamedDestinations();
                        noOfPages = pdfreader.NumberOfPages;

                        // The first output is opened only while handling index 0, so the first
                        // list entry must be a non-blank path; the document's page size comes from
                        // that file's first page.
                        if (fileCount == 0)
                        {
                            string mergedFileName = margeFilePath + margeFileName;
                            document = new Document(pdfreader.GetPageSizeWithRotation(1));

                            pdfCopy = new PdfCopy(document, new FileStream(mergedFileName, FileMode.Create, FileAccess.Write));
                            createdFiles.Add(mergedFileName);
                            document.Open();

                            createdFileCount++;
                        }

                        for (int i = 0; i < noOfPages; i++)
                        {
                            var importedPage = pdfCopy.GetImportedPage(pdfreader, i + 1);
                            pdfCopy.AddPage(importedPage);
                            // All three conditions must hold: the size threshold is passed, this
                            // is the file's last page, and the file is not the last list entry, so
                            // no empty trailing output is opened. The new document takes its page
                            // size from the current file's first page.
                            if (pdfCopy.CurrentDocumentSize > maxFileSize && (i+1) == noOfPages && fileCount < files.Count -1 )
                            {
                                document.Close();
                                createdFileCount++;
                                string mergedFileName = margeFilePath + System.IO.Path.GetFileNameWithoutExtension(margeFileName) + "_" + createdFileCount + System.IO.Path.GetExtension(margeFileName);
                                document = new Document(pdfreader.GetPageSizeWithRotation(1));
                                pdfCopy = new PdfCopy(document, new FileStream(mergedFileName, FileMode.Create, FileAccess.Write));
                                createdFiles.Add(mergedFileName);
                                document.Open();
                            }

                        }
                        pdfreader.Close();
                    }
                }
                // Closes whichever output is still open; the earlier outputs were closed at the
                // moment each split happened.
                if (document != null)
                    document.Close();
           
            return createdFiles;
        }

        /* This function take arraylist of pdf files and marge them all in one
        * @param - Dictionary<int, string> files - contains key is ordering number and path of file 
        * @param - string margeFilePath - path to store marged pdf
        * @param - string margeFileName - marge file name without extention
        * @result - absolute path of pdf
        */  
        public static List<string> margeMultiplePdfFiles(List<KeyValuePair<int, string>> files, string margeFilePath, string margeFileName, int fileSize)
        {
            // Variant that keeps grouped files together: each entry's Key marks a group, and a new
            // output can start only while processing a file whose key differs from the previous
            // file's. The size check runs before each page is added, so a split lands in front of
            // a page rather than after it. Paths come back in creation order, named as in the flat
            // overload.
            List<string> createdFiles = new List<string>();
            int createdFileCount = 0;
            int noOfPages = 0;
            Document document = null;
            PdfCopy pdfCopy = null;
            // Key of the previously processed non-blank file, starting at 0; a first group keyed 0
            // therefore never counts as a change of key.
            int previousfilekey = 0;
            //if directory not created then create it
            if (!Directory.Exists(margeFilePath))
                Directory.CreateDirectory(margeFilePath);

            for (int fileCount = 0; fileCount < files.Count; fileCount++)
            {
                if (files[fileCount].Value.Trim() != "")
                {
                    PdfReader pdfreader = new PdfReader(files[fileCount].Value);
                    pdfreader.ConsolidateNamedDestinations();
                    noOfPages = pdfreader.NumberOfPages;

                    if (fileCount == 0)
                    {
                        string mergedFileName = margeFilePath + margeFileName;
                        document = new Document(pdfreader.GetPageSizeWithRotation(1));

                        pdfCopy = new PdfCopy(document, new FileStream(mergedFileName, FileMode.Create, FileAccess.Write));
                        createdFiles.Add(mergedFileName);
                        document.Open();

                        createdFileCount++;
                    }

                    for (int i = 0; i < noOfPages; i++)
                    {
                        var importedPage = pdfCopy.GetImportedPage(pdfreader, i + 1);
                        // Worked case: keys [1, 1, 2] with fileSize already exceeded. The second
                        // file shares key 1 with the first, so it stays in the current output; the
                        // first page of the third file sees a new key and opens "name_2".
                        // previousfilekey changes only after a whole file, so later pages of that
                        // same third file can split again if the fresh output also passes
                        // fileSize.
                        if(pdfCopy.CurrentDocumentSize > fileSize)
                        {
                            if (previousfilekey != files[fileCount].Key)
                            { 
                                // The split is skipped only for the very last page of the last
                                // entry, which then joins the current output instead of opening a
                                // file holding one page.
                                if ((i + 1 < noOfPages || fileCount < files.Count - 1))
                                {
                                    document.Close();
                                    createdFileCount++;
                                    string mergedFileName = margeFilePath + System.IO.Path.GetFileNameWithoutExtension(margeFileName) + "_" + createdFileCount + System.IO.Path.GetExtension(margeFileName);
                                    document = new Document(pdfreader.GetPageSizeWithRotation(1));
                                    pdfCopy = new PdfCopy(document, new FileStream(mergedFileName, FileMode.Create, FileAccess.Write));
                                    createdFiles.Add(mergedFileName);
                                    document.Open();
                                }
                            }
                        }
                        pdfCopy.AddPage(importedPage);
                    }
                    pdfreader.Close();
                    previousfilekey = files[fileCount].Key;
                }
            }
            if (document != null)
                document.Close();

            return createdFiles;
        }

        /// <summary>
        /// Default threshold of 5000 bytes, the same as the flat list overload.
        /// </summary>
        public static List<string> margeMultiplePdfFiles(List<List<string>> files, string margeFilePath, string margeFileName)
        {
            return margeMultiplePdfFiles(files, margeFilePath, margeFileName, 5000);
        }

        /* This function take list of lists of pdf files and marge them all in one
        * @param - List<List<string>> files - contains absolute file path
        * @param - string margeFilePath - path to store marged pdf
        * @param - string margeFileName - marge file name without extention
        * @result - absolute path of pdf
        */
        public static List<string> margeMultiplePdfFiles(List<List<string>> files, string margeFilePath, string margeFileName, int maxFileSize)
        {
            // Merges groups of files; each inner list is a group that is never split. A new output
            // can start only after the last page of the last file in a group, when the size passed
            // maxFileSize and another group follows. Unlike the flat overload, the first output
            // opens at the first non-blank path found, tracked by fileNameCreated, so leading
            // blank entries are passed over.
            List<string> createdFiles = new List<string>();
            int createdFileCount = 0;
            int noOfPages = 0;
            Document document = null;
            PdfCopy pdfCopy = null;

            //if directory not created then create it
            if (!Directory.Exists(margeFilePath))
                Directory.CreateDirectory(margeFilePath);

            bool fileNameCreated = true;
            for (int z = 0; z < files.Count; z++)
            {
                for (int fileCount = 0; fileCount < files[z].Count; fileCount++)
                {
                    if (files[z][fileCount].Trim() != "")
                    {
                        PdfReader pdfreader = new PdfReader(files[z][fileCount]);
                        pdfreader.ConsolidateNamedDestinations();
                        noOfPages = pdfreader.NumberOfPages;

                        if (fileNameCreated)
                        {
                            string mergedFileName = margeFilePath + margeFileName;
                            document = new Document(pdfreader.GetPageSizeWithRotation(1));

                            pdfCopy = new PdfCopy(document, new FileStream(mergedFileName, FileMode.Create, FileAccess.Write));
                            createdFiles.Add(mergedFileName);
                            document.Open();

                            createdFileCount++;
                            fileNameCreated = false;
                        }

                        for (int i = 0; i < noOfPages; i++)
                        {
                            var importedPage = pdfCopy.GetImportedPage(pdfreader, i + 1);
                            pdfCopy.AddPage(importedPage);
                            // Example: groups [[a, b], [c]] with the threshold passed while
                            // copying a: no split after a, since it is not its group's last file;
                            // after b's last page the output closes and c goes into "name_2".
                            if (pdfCopy.CurrentDocumentSize > maxFileSize && (i + 1) == noOfPages && z < files.Count - 1 && fileCount == files[z].Count - 1)
                            {
                                document.Close();
                                createdFileCount++;
                                string mergedFileName = margeFilePath + System.IO.Path.GetFileNameWithoutExtension(margeFileName) + "_" + createdFileCount + System.IO.Path.GetExtension(margeFileName);
                                document = new Document(pdfreader.GetPageSizeWithRotation(1));
                                pdfCopy = new PdfCopy(document, new FileStream(mergedFileName, FileMode.Create, FileAccess.Write));
                                createdFiles.Add(mergedFileName);
                                document.Open();
                            }
                        }
                        pdfreader.Close();
                    }
                }
            }

            //Taking care of last document to be closed just in case
            if (document != null)
                document.Close();

            return createdFiles;
        }

        /*
        * Validates 4 digit yyyy
        * @parms - string year containing year input
        * @parms - string yearField as Yearfield name to be displayed in message
        * @result - AppErrors containing validation.
        * Errors (e.g. IRPGEN226 - mandatory etc) 
        */
        public static AppErrors ValidateYear(string year, String yearField)
        {
            // Checks, in order, blank, non-numeric, and outside IrpSettings.MinYear..MaxYear
            // inclusive, adding at most one error; the first failing check wins. Example with
            // limits 1900 and 2100: "" gives the mandatory message, "20a1" the numeric one, and
            // "1850" the range one naming yearField and both limits. A null year makes Trim throw.
            AppErrors appErrors = new AppErrors();

            if (year.Trim() == "")
            {
                appErrors.addAppError(UtilSettings.ApplicationMessages(IRPConstants.ErrorMessages.IRPGEN226, new String[] { yearField }));
            }
            else if (!StringUtil.IsNumber(year))
            {
                appErrors.addAppError(UtilSettings.ApplicationMessages(IRPConstants.ErrorMessages.IRPGEN224, new String[] { yearField }));
            }
            else
            {
                int yearInNumber = Convert.ToInt32(year);
                if ((yearInNumber > Convert.ToInt32(IrpSettings.MaxYear)) || (yearInNumber < Convert.ToInt32(IrpSettings.MinYear)))
                {
                    appErrors.addAppError(UtilSettings.ApplicationMessages(IRPConstants.ErrorMessages.IRPGEN225, new String[] { yearField, Convert.ToString(IrpSettings.MinYear), Convert.ToString(IrpSettings.MaxYear) }));
                }
            }
            return appErrors;
        }

        /*
      * Validates 4 digit yyyy
      * @parms - string year containing year input
      * @result - AppErrors containing validation.* 
      * Errors (e.g. IRPGEN226 - mandatory etc) 
      */
        public static AppErrors ValidateYear(string year)
        {
            return ValidateYear(year, "Year");
        }

        /*
    * Validates 9 digit number.
    * @parms - string text valid if text represents a 9 digit number > 0
    * @result - AppErrors containing all validation.
    *  Errors (e.g. IRPGEN226 - mandatory etc) 
    */
        public static AppErrors Validate9DigitNumber(string text, string field)
        {
            // Accepts integers from 1 to 999999999 inclusive after the blank and numeric checks;
            // "0" gives the range message with 1 and 999999999 as its arguments. Messages here are
            // built with string.Format over the IrpSettings template, unlike ValidateYear, which
            // passes its arguments to UtilSettings.ApplicationMessages.
            AppErrors appErrors = new AppErrors();


            if (text.Trim() == "")
            {
                appErrors.addAppError(string.Format(IrpSettings.ErrorMessages(IRPConstants.ErrorMessages.IRPGEN226), field));
            }
            else if (!StringUtil.IsNumber(text))
            {
                appErrors.addAppError(string.Format(IrpSettings.ErrorMessages(IRPConstants.ErrorMessages.IRPGEN224), field));
            }
            else if (Convert.ToInt32(text) < 1 || Convert.ToInt32(text) > 999999999)
            {
                appErrors.addAppError(string.Format(IrpSettings.ErrorMessages(IRPConstants.ErrorMessages.IRPGEN225), field, 1, 999999999));
            }
            return appErrors;
        }

        /*
         * Validates 10 digit number.
         * @parms - string text valid if text represents a 10 digit number > 0
         * @result - AppErrors containing all validation.
         *  Errors (e.g. IRPGEN226 - mandatory etc) 
         */
        public static AppErrors ValidateNumeric(string text, string field)
        {
            // Only the blank and numeric checks run; no length or value range is enforced, so any
            // number StringUtil.IsNumber accepts passes.
            AppErrors appErrors = new AppErrors();

            if (text.Trim() == "")
            {
                appErrors.addAppError(string.Format(IrpSettings.ErrorMessages(IRPConstants.ErrorMessages.IRPGEN226), field));
            }
            else if (!StringUtil.IsNumber(text))
            {
                appErrors.addAppError(string.Format(IrpSettings.ErrorMessages(IRPConstants.ErrorMessages.IRPGEN224), field));
            }

            return appErrors;
        }


        /*
         * Validates on String value
         * @parms - string text if text is not numberic
         * @result - AppErrors containing all validation.
         *  Errors (e.g. IRPGEN226 - mandatory etc) 
         */
        public static AppErrors ValidateString(string text, string field)
        {
            // The reverse of ValidateNumeric's second test: text that StringUtil.IsNumber accepts
            // is rejected with the numeric-format message, so "123" fails and "abc" passes.
            AppErrors appErrors = new AppErrors();

            if (text.Trim() == "")
            {
                appErrors.addAppError(string.Format(IrpSettings.ErrorMessages(IRPConstants.ErrorMessages.IRPGEN226), field));
            }
            else if (StringUtil.IsNumber(text))
            {
                appErrors.addAppError(string.Format(IrpSettings.ErrorMessages(IRPConstants.ErrorMessages.IRPGEN224), field));
            }

            return appErrors;
        }

        /*
        * Validates 3 digit number.
        * @parms - string text valid if text represents a 9 digit number > 0
        * @result - AppErrors containing all validation.
        *  Errors (e.g. IRPGEN226 - mandatory etc) 
        */
        public static AppErrors Validate3DigitNumber(string text, string field)
        {
            AppErrors appErrors = new AppErrors();
            throw new Exception("Not implemented.");
        }

        /*
        * Validates n digit number.
        * @parms - string text valid if text represents a given digit number greater than 0
        * @parms - int n no of digit to be restricted
        * @result - AppErrors containing all validation.
        *  Errors (e.g. IRPGEN226 - mandatory etc) 
        */
        public static AppErrors ValidateNDigitNumber(string text, string field, int n)
        {
            AppErrors appErrors = new AppErrors();
            throw new Exception("Not implemented.");
        }

        /*
        * Validates month "mm" format i.e. ranging from 01 to 12
        * @parms - string month as mm
        * @parms - string monthField name to be displayed as field error.
        * @result - AppErrors containing all validation.
        *  Errors (e.g. IRPGEN226 - mandatory etc) 
        */
        public static AppErrors ValidateMonth(string month, string monthField)
        {
            AppErrors appErrors = new AppErrors();
            throw new Exception("Not implemented.");
        }

        /*
       * Validates Decimal total digit length (without ".")
       * @parms - integralRange total digit length left side .
       * @parms - fractionalRange fractional digit length.
       * @result - AppErrors containing all validation.
       *  Errors (e.g. IRPGEN226 - mandatory etc) 
       */
        public static AppErrors ValidateDecimal(string text, string field, int integralRange, int fractionalRange)
        {
            // When both ranges are positive and integralRange exceeds fractionalRange, the upper
            // limit is (integralRange − fractionalRange) nines, a decimal separator and
            // fractionalRange nines; integralRange counts all digits. Example: 7 and 2 give
            // 99999.99, and "100000" fails with that limit in the message. With fractionalRange 0,
            // or integralRange not larger, no upper limit is checked.
            AppErrors appErrors = new AppErrors();
            StringBuilder sb = new StringBuilder();

            if (StringUtil.isBlank(text))
            {
                appErrors.addAppError(string.Format(IrpSettings.ErrorMessages(IRPConstants.ErrorMessages.IRPGEN226), field));
            }
            else if (!StringUtil.IsNumber(text))
            {
                appErrors.addAppError(string.Format(IrpSettings.ErrorMessages(IRPConstants.ErrorMessages.IRPGEN224), field));
            }
            else if (integralRange > 0 && fractionalRange > 0 && (integralRange - fractionalRange) > 0)
            {
                string maxleft = sb.Append('9', (integralRange - fractionalRange)).ToString();
                sb.Clear();
                string maxright = sb.Append('9', fractionalRange).ToString();
                sb.Clear();

                decimal maxValue = 0;
                // The limit string is parsed by Convert.ToDecimal under the current thread
                // culture, so its separator follows the session language: "." for English, ","
                // otherwise. The thread culture therefore has to match UserLanguagePref for the
                // limit to parse as intended.
                if (StringUtil.equalsIgnoreCase(UtilSettings.SessionContext.UserLanguagePref, "E"))
                    maxValue = Convert.ToDecimal(maxleft + "." + maxright);
                else
                    maxValue = Convert.ToDecimal(maxleft + "," + maxright);

                if (Convert.ToDecimal(text) > maxValue)
                {
                    appErrors.addAppError(string.Format(IrpSettings.ErrorMessages(IRPConstants.ErrorMessages.IRPGEN313), field, maxValue.ToString()));
                }
            }
            return appErrors;
        }

        /*
        * Validates Decimal total digit length (without ".") with min and max value check
        * @parms - integralRange total digit length left side .
        * @parms - fractionalRange fractional digit length.
        * @result - AppErrors containing all validation.
        *  Errors (e.g. IRPGEN226 - mandatory etc) 
        */
        public static AppErrors ValidateDecimal(string text, string field, int integralRange, int fractionalRange, int minValue)
        {
            // Same limit as the overload above plus a lower bound minValue, reported together
            // through message GEN4028 with the field, minValue and the computed maximum. Example:
            // integralRange 5, fractionalRange 2 and minValue 1 give 1..999.99; "0.5" and "1000"
            // both fail. As above, the range check runs only when both ranges are positive and
            // integralRange is larger.
            AppErrors appErrors = new AppErrors();
            StringBuilder sb = new StringBuilder();

            if (StringUtil.isBlank(text))
            {
                appErrors.addAppError(string.Format(IrpSettings.ErrorMessages(IRPConstants.ErrorMessages.IRPGEN226), field));
            }
            else if (!StringUtil.IsNumber(text))
            {
                appErrors.addAppError(string.Format(IrpSettings.ErrorMessages(IRPConstants.ErrorMessages.IRPGEN224), field));
            }
            else if (integralRange > 0 && fractionalRange > 0 && (integralRange - fractionalRange) > 0)
            {
                string maxleft = sb.Append('9', (integralRange - fractionalRange)).ToString();
                sb.Clear();
                string maxright = sb.Append('9', fractionalRange).ToString();
                sb.Clear();

                decimal maxValue = 0;
                if (StringUtil.equalsIgnoreCase(UtilSettings.SessionContext.UserLanguagePref, "E"))
                    maxValue = Convert.ToDecimal(maxleft + "." + maxright);
                else
                    maxValue = Convert.ToDecimal(maxleft + "," + maxright);

                if (Convert.ToDecimal(text) > maxValue || Convert.ToDecimal(text) < minValue)
                {
                    appErrors.addAppError(string.Format(IrpSettings.ErrorMessages("GEN4028"), field, minValue.ToString(), maxValue.ToString()));
                }
            }
            return appErrors;
        }

        /*
      * Validates Integer total digit length (without ".") with min and max value check
      * @parms - minValue minimum value
      * @parms - maxValue maximum value
      * @result - AppErrors containing all validation.
      *  Errors (e.g. IRPGEN226 - mandatory etc) 
      */
        public static AppErrors ValidateMinMaxValue(string text, string field, int minValue, decimal maxValue)
        {
            // Checks blank, then numeric, then minValue ≤ value ≤ maxValue inclusive, with a
            // single GEN4028 message for either bound. Example: minValue 1 and maxValue 12 reject
            // "0" and "13" but accept "12".
            AppErrors appErrors = new AppErrors();
            StringBuilder sb = new StringBuilder();

            if (StringUtil.isBlank(text))
            {
                appErrors.addAppError(string.Format(IrpSettings.ErrorMessages(IRPConstants.ErrorMessages.IRPGEN226), field));
            }
            else if (!StringUtil.IsNumber(text))
            {
                appErrors.addAppError(string.Format(IrpSettings.ErrorMessages(IRPConstants.ErrorMessages.IRPGEN224), field));
            }           
            else if (Convert.ToDecimal(text) > maxValue || Convert.ToDecimal(text) < minValue)
            {
                appErrors.addAppError(string.Format(IrpSettings.ErrorMessages("GEN4028"), field, minValue.ToString(), maxValue.ToString()));
            }
            return appErrors;
        }

        /*
        * Validates month "mm" format i.e. ranging from 01 to 12
        * @parms - string month as mm
        * @result - AppErrors containing all validation.
        *  Errors (e.g. IRPGEN226 - mandatory etc) 
        */
        public static AppErrors ValidateMonth(string month)
        {
            return ValidateMonth(month, "Month");
        }

        /*
        * Validates string contains Alpha-Numeric with spaces
        * @parms - string value for validation
        * @parms - string valueField to be shown in messages
        * @result - AppErrors containing all validation.
        *  Errors (e.g. IRPGEN226 - mandatory etc) 
        */
        public static AppErrors ValidateAlphaNumericSpace(string value, string valueField)
        {
            // Blank first, then StringUtil.isAlphanumericSpace, adding at most one error. A null
            // value makes Trim throw.
            AppErrors appErrors = new AppErrors();

            if (value.Trim() == "")
            {
                appErrors.addAppError(string.Format(IrpSettings.ErrorMessages(IRPConstants.ErrorMessages.IRPGEN226), valueField));
            }
            else if (!StringUtil.isAlphanumericSpace(value))
            {
                appErrors.addAppError(string.Format(IrpSettings.ErrorMessages(IRPConstants.ErrorMessages.IRPGEN302), valueField));
            }

            return appErrors;
        }


        /*
        * Validates date1 with date2 by comparing date1 < date2
        * @parms - DateTime date1
        * @parms - DateTime date2
        * @parms - string dateField1 
        * @parms - string dateField2
        * @result - AppErrors containing all validation.
        *  Errors (e.g. IRPGEN226 - mandatory etc) 
        */
        public static AppErrors compareDate(DateTime date1, DateTime date2, string dateField1, string dateField2)
        {
            AppErrors appErrors = new AppErrors();
            throw new Exception("Not implemented.");
        }


        /// <summary>
        /// Null clears the box. Otherwise the value is trimmed, and MaxLength 0 means no limit.
        /// Example: MaxLength 5 with "  abcdefg " sets "abcde"; the cut happens after trimming, so
        /// leading spaces do not use up the limit.
        /// </summary>
        public static void setTextBoxValue(TextBox textBox, String value)
        {

            //if null then it is a blank element
            if (value == null)
            {
                textBox.Text = "";
                return;
            }

            //if value is blank/empty sets textbox to blank value
            if (textBox.MaxLength == 0 || value.Trim().Length <= textBox.MaxLength)
            {
                textBox.Text = value.Trim();
                return;
            }

            //if value length is greater than maxlength then truncated and be set to textbox;
            textBox.Text = value.Trim().Substring(0, textBox.MaxLength);
        }

        public static string getHelpById(HttpContext httpContext, string p)
        {
            throw new Exception("Not implemented.");
        }

        //find first instance of an xml node in an xml document
        public static XmlNode findXmlNode(XmlNode fromXmlNode, string node)
        {
            // Depth-first, pre-order search: each child is tested before its own descendants, and
            // an earlier sibling's whole subtree is searched before the next sibling. Name
            // matching is exact and case-sensitive, fromXmlNode itself is never tested, and null
            // is returned when nothing matches.
            foreach (XmlNode xmlNode in fromXmlNode.ChildNodes)
            {
                if (xmlNode.Name.Equals(node))
                    return xmlNode;

                if (xmlNode.HasChildNodes)
                {
                    XmlNode foundInChild = AppUtil.findXmlNode(xmlNode, node);
                    if (foundInChild != null)
                        return foundInChild;
                }
            }

            return null;
        }

        //find first instance of an xml node with attribute and value in an xml document
        public static XmlNode findXmlNode(XmlNode fromXmlNode, String node, String attribute, String value)
        {
            // Same traversal; a node matches when its name equals node and it carries the
            // attribute with exactly value. A node with the right name but a missing or different
            // attribute does not stop the search, which goes on into that node's children.
            foreach (XmlNode xmlNode in fromXmlNode.ChildNodes)
            {
                if (xmlNode.Name.Equals(node))
                    if (xmlNode.Attributes.GetNamedItem(attribute) != null && xmlNode.Attributes.GetNamedItem(attribute).Value == value)
                        return xmlNode;

                if (xmlNode.HasChildNodes)
                {
                    XmlNode foundInChild = AppUtil.findXmlNode(xmlNode, node, attribute, value);
                    if (foundInChild != null)
                        return foundInChild;
                }
            }

            return null;
        }

        //find first instance of an xml node with child node
        public static XmlNode findXmlNode(XmlNode fromXmlNode, string node, string childNode)
        {
            // Matches on name plus InnerText equal to childNode, where InnerText joins all
            // descendant text. Example: <Code>AN</Code> matches ("Code", "AN"), and so does
            // <Code><a>A</a><b>N</b></Code>, since its InnerText is also "AN".
            foreach (XmlNode xmlNode in fromXmlNode.ChildNodes)
            {
                if (xmlNode.Name == node)
                    if (xmlNode.InnerText == childNode)
                        return xmlNode;

                if (xmlNode.HasChildNodes)
                {
                    XmlNode foundInChild = AppUtil.findXmlNode(xmlNode, node, childNode);
                    if (foundInChild != null)
                        return foundInChild;
                }
            }

            return null;
        }

        /// <summary>
        /// Appends "_" and the upper-cased part of userId before its first '@', then the suffix.
        /// Example: ("Report", ".pdf", "user1") gives "Report_USER1.pdf". A blank or null userId
        /// leaves just filename followed by suffix.
        /// </summary>
        public static string getReportFileName(string filename, string suffix, string userId)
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
        /// Selects value only when an item has it; otherwise the selection is cleared instead of an
        /// exception being raised, which makes this the lenient choice for values that may be
        /// absent.
        /// </summary>
        public static void setDropDownListValue(DropDownList dropDownList, String value)
        {
            if (dropDownList.Items.FindByValue(value) != null)
            {
                dropDownList.SelectedValue = value;
                return;
            }
            dropDownList.ClearSelection();
        }

        /// <summary>
        /// Gregorian rules: February has 29 days in years divisible by 4, except century years not
        /// divisible by 400. Example: 2024 gives 29, 1900 gives 28 and 2000 gives 29. Months
        /// outside 1 to 12 return 0.
        /// </summary>
        public static Int32 getNoOfDaysForMonth(Int32 month, Int32 year)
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

        /// <summary>
        /// Blank input, or a numeric value equal to zero such as "0000000000", becomes empty. Text
        /// longer than six characters is split after the third and sixth characters: "4165551234"
        /// gives "416-555-1234". Six characters or fewer come back unchanged, and no trimming is
        /// done, so surrounding spaces shift the split positions.
        /// </summary>
        public static String convertPhoneNo(String phoneNo)
        {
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
        /// Same rules as convertPhoneNo with the area code in parentheses: "4165551234" gives
        /// "(416) 555-1234".
        /// </summary>
        public static String convertPhoneNo2(String phoneNo)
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

        /// <summary>
        /// Like convertPhoneNo but trims before measuring and splitting, so " 4165551234 " still
        /// gives "416-555-1234".
        /// </summary>
        public static String convertPhoneNoForForm(String phoneNo)
        {
            if (StringUtil.isBlank(phoneNo) || StringUtil.isNumeric(phoneNo) && Convert.ToInt64(phoneNo) == 0)
            {
                phoneNo = "";
            }
            else
            {
                phoneNo = phoneNo.Trim();
                if (phoneNo.Length > 6)
                {
                    phoneNo= phoneNo.Substring(0, 3) + "-" + phoneNo.Substring(3, 3) + "-" + phoneNo.Substring(6);
                }
            }
            return phoneNo;
        }
        /// <summary>
        /// A literal dollar sign is prepended to a grouped two-decimal number: 1234.5 gives
        /// "$1,234.50", 0 gives "$0.00", and a negative value gives "$-1,234.50". Group and decimal
        /// symbols come from the current culture.
        /// </summary>
        public static String amtToString(Double amt)
        {
            return "$" + amt.ToString("#,###,##0.00");
        }

        public static String amtToString(decimal amt)
        {
            return "$" + amt.ToString("#,###,##0.00");
        }

        /*
        * This method adds a character between characters in a string
        * might be used to convert X1X1X1 to X1X 1X1.
        */
        public static String convertZipCode(string zipCode, string Jur, string module = "None")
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


            // Spaces were already removed above; a non-Canadian code shorter than five characters
            // is returned as it is, e.g. "1234".
            if (zipCode.Trim().Length < 5)
                return zipCode.Trim();

            // With module "CABCARD" and no jurisdiction, a six-character code is laid out like a
            // Canadian one: "k1a0b1" gives "k1a 0b1". Letter case is never changed here.
            if (module == "CABCARD" && StringUtil.isEmptyTrim(Jur) && zipCode.Trim().Length == 6)
                return zipCode.Trim().Substring(0, 3) + " " + zipCode.Trim().Substring(3);

            // US layout: the first five characters, then a hyphen and the rest when longer.
            // Example: "902101234" gives "90210-1234", and "90210" stays "90210". Any jurisdiction
            // that is not Canadian, unknown codes included, takes this path.
            return zipCode.Trim().Substring(0, 5) + (zipCode.Trim().Length > 5 ? "-" + zipCode.Trim().Substring(5) : "").Trim();

        }

        /*
         * This method should be used only with hex-screens Javascript is showing space for zipcodes
         * before binding the values into hex-screens.
         */
        public static string convertZipCodeForDatabase(String zipCode)
        {
            // Removes every space, undoing the "XXX XXX" layout that convertZipCode produces: "A1A
            // 1A1" gives "A1A1A1". A null input throws.
            return zipCode.Replace(" ", "");
        }

        /// <summary>
        /// Keeps, in order, only the characters that appear in chars; null input returns null and
        /// no allowed character gives an empty string. Each character is checked against the whole
        /// allowed list and the result is rebuilt by string concatenation, so cost grows with both
        /// lengths.
        /// </summary>
        public static string getOnlyChars(string values, char[] chars)
        {
            String convertedValue = "";

            if (values == null)
            {
                return null;
            }

            foreach (char value in values.ToCharArray())
            {
                foreach (char allowed in chars)
                {
                    if (value == allowed)
                    {
                        convertedValue += value;
                        break;
                    }
                }
            }

            return convertedValue;
        }

        /**
        * This method takes a copy of original string and process that
        * copy to remove all characters not matching which are given
        * in the characters array. The original string value is unaffected.
        *
        * @param values string value from which all non matching characters will be removed.
        * @return string of matching characters only.
        */
        public static string getNumeric(string values)
        {
            // Example: "(416) 555-1234" gives "4165551234"; text with no digits gives an empty
            // string and null gives null.
            return getOnlyChars(values, new char[] { '0', '1', '2', '3',
	                                    '4', '5', '6', '7',
	                                    '8', '9' });
        }

        /**
        * Enables/Disables the textbox according to value of the isReadOnly boolean
        * parameter.If reaOnly=true then a Gray background is applied.
        *
        * @param  TextBox object
        * @param  isReadOnly boolean to ensure that the requried textbox is read only.
        * @return void
        */
        public static void MakeTextBoxReadOnly(TextBox txtBox, Boolean isReadOnly)
        {
            // ReadOnly and SkinID always change together, and a null box is ignored; passing false
            // clears SkinID back to an empty string.
            if (txtBox != null)
            {
                if (isReadOnly)
                {
                    txtBox.ReadOnly = true;
                    txtBox.SkinID = "ReadOnlyTextBox";
                }
                else
                {
                    txtBox.ReadOnly = false;
                    txtBox.SkinID = "";
                }
            }
        }

        /*
        * This function is called to convert number to string
        * @param - int number 
        * @result - string number
        */
        public static String numberToString(int number)
        {
            // Grouping without decimals: 1234567 gives "1,234,567" under an English culture and 0
            // gives "0".
            return number.ToString("#,###,##0");
        }

        /*
        * This function is called to convert number to string
        * @param - long number 
        * @result - string number
        */
        public static String numberToString(long number)
        {
            return number.ToString("#,###,##0");
        }

        /*
       * This function is called to convert number to string
       * @param - double number 
       * @result - string number
       */
        public static String doubleToString(double number)
        {
            // Always two decimals with grouping: 1234.5 gives "1,234.50" and 0.5 gives "0.50".
            return number.ToString("###,###,###,###0.00");
        }

        /*
       * This function is called to convert number to string
       * @param - decimal number 
       * @result - string number
       */
        public static String decimalToString(decimal number)
        {
            return number.ToString("###,###,###,###0.00");
        }

        /*
        * This function is called to get country code by giving jurisdiction
        * @param - String Jur 
        * @result - String CA or US 
        */
        public static String getCountryCode(String juris)
        {
            // Blank or null gives an empty code. The twelve province and territory codes listed
            // give "CA"; every other non-blank value, unknown codes included, gives "US". Codes
            // are compared case-sensitively after trimming, so "on" gives "US".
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

        /// <summary>
        /// Finds which control caused the postback. Controls posting through __doPostBack name
        /// themselves in __EVENTTARGET; a plain submit button leaves it empty but sends its own
        /// name among the form keys, so the keys are searched for the first one that resolves to a
        /// Button. When neither path finds a control, null is returned.
        /// </summary>
        public static Control GetPostBackControl(Page page)
        {
            Control control = null;

            // first we will check the "__EVENTTARGET" because if post back made by the controls
            // which used "_doPostBack" function also available in Request.Form collection.
            string controlName = page.Request.Params.Get("__EVENTTARGET");
            if (controlName != null && controlName != string.Empty)
            {
                control = page.FindControl(controlName);
            }
            else
            {
                // if __EVENTTARGET is null, the control is a button type and we need to
                // iterate over the form collection to find it
                foreach (string ctl in page.Request.Form)
                {
                    Control foundControl = page.FindControl(ctl);

                    if (!(foundControl is Button)) continue;

                    control = foundControl;
                    break;
                }
            }

            return control;
        }

        /// <summary>
        /// Maps a one-letter delivery code to its label; any other value, null included, falls to
        /// the default and yields "D-PDF".
        /// </summary>
        public static string getDeliveryTypeDesc(string deliveryType)
        {
            string deliveryTypeStr = "";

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

        //Number of days in given month
        public static int noOfDaysInMonth(Int16 year, Int16 month)
        {

            // Month-by-month day count; months outside 1 to 12 return 0. February has 29 days when
            // year is divisible by 4, so 2024 gives 29 and 2023 gives 28.
            if (month == 1)
            {
                return 31;
            }
            else if (month == 2)
            {
                if (year % 4 == 0)
                {
                    return 29;
                }
                else
                {
                    return 28;
                }
            }
            else if (month == 3)
            {
                return 31;
            }
            else if (month == 4)
            {
                return 30;
            }
            else if (month == 5)
            {
                return 31;
            }
            else if (month == 6)
            {
                return 30;
            }
            else if (month == 7)
            {
                return 31;
            }
            else if (month == 8)
            {
                return 31;
            }
            else if (month == 9)
            {
                return 30;
            }
            else if (month == 10)
            {
                return 31;
            }
            else if (month == 11)
            {
                return 30;
            }
            else if (month == 12)
            {
                return 31;
            }

            return 0;
        }

        //Name of given month

        public static string getMonthDesc(int month)
        {

            // English month names only, whatever the session language; months outside 1 to 12 give
            // an empty string.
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

        /// <summary>
        /// Returns the directory with the latest CreationTime; on a tie the first in array order
        /// wins. The inner Max query is evaluated again for every element, so cost grows with the
        /// square of the count. An empty array makes Max throw InvalidOperationException.
        /// </summary>
        public static DirectoryInfo getLatestDirectory(DirectoryInfo[] dirList)
        {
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
        public static List<DirectoryInfo> getAllDirectoriesContainingPerticularSubDirectory(DirectoryInfo dirInfo, string subDirName)
        {
            // Returns each immediate subdirectory of dirInfo that has a direct child named
            // subDirName, compared exactly and case-sensitively; deeper levels are not searched.
            // Each matching parent appears once, since one directory cannot hold two children with
            // the same name.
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
        public static DirectoryInfo getDirectoryByName(DirectoryInfo dirInfo, string subDirName)
        {
            // Exact-name lookup among the immediate subdirectories; when none matches, indexing
            // the empty array throws IndexOutOfRangeException rather than returning null.
            return (from d in dirInfo.GetDirectories()
                    where d.Name == subDirName
                    select d).ToArray<DirectoryInfo>()[0];
        }

        /// <summary>
        /// Method to attach file to the response to be downloaded
        /// </summary>
        /// <param name="Response">HttpResponse object</param>
        /// <param name="filepath">Download file full filepath</param>
        public static void fileOpenSaveCancelDisplay(HttpResponse Response, string filepath)
        {
                // Sends the file as an attachment named after its own file name. The
                // ProcessCompleted cookie is left readable by script (HttpOnly false, path "/") so
                // the polling page script can notice that the download has begun and hide its
                // progress overlay. WebClient.DownloadData reads the whole file first; a missing
                // file throws before any response is written. The content type is set only for
                // .txt and Excel files, and Response.End stops the rest of the page.
                FileInfo file = new FileInfo(filepath);
            if(file != null)
            {
                var ext = file.Extension;

                System.Net.WebClient client = new System.Net.WebClient();
                byte[] data = client.DownloadData(filepath);
                if (data != null)
                {
                   
                    HttpCookie cookie = new HttpCookie("ProcessCompleted", HttpUtility.UrlEncode(DateTime.UtcNow.ToString()));
                    cookie.HttpOnly = false;
                    cookie.Path = "/";
                    HttpContext.Current.Response.AppendCookie(cookie);               

                    Response.Clear();
                    Response.Buffer = true;
                    Response.AddHeader("content-disposition", "attachment;filename=" + Path.GetFileName(filepath));
                    if (StringUtil.equalsIgnoreCase(ext, ".txt"))
                    {
                        Response.ContentType = "text/plain";
                    }
                    else if (StringUtil.equalsIgnoreCaseOr(ext, new string[] { ".xls", ".xlsx" }))
                    {
                        Response.ContentType = "application/vnd.ms-excel";
                    }
                    Response.WriteFile(filepath);
                    Response.Flush();
                    Response.End();
                }
            }
        }


        /// <summary>
        /// Same flow as the overload above but with a caller-chosen download name and an
        /// "application/unknown" fallback type. Unlike that overload, the response is not cleared
        /// first, so content already buffered is sent ahead of the file.
        /// </summary>
        public static void fileOpenSaveCancelDisplay(HttpResponse Response, string filepath, string downloadFileName)
        {
            FileInfo file = new FileInfo(filepath);
            if (file != null)
            {
                var ext = file.Extension;

                System.Net.WebClient client = new System.Net.WebClient();
                byte[] data = client.DownloadData(filepath);
                if (data != null)
                {

                    HttpCookie cookie = new HttpCookie("ProcessCompleted", HttpUtility.UrlEncode(DateTime.UtcNow.ToString()));
                    cookie.HttpOnly = false;
                    cookie.Path = "/";
                    HttpContext.Current.Response.AppendCookie(cookie);
                    Response.Buffer = true;
                    if (StringUtil.equalsIgnoreCase(ext, ".txt"))
                    {
                        Response.ContentType = "text/plain";
                    }
                    else if (StringUtil.equalsIgnoreCaseOr(ext, new string[] { ".xls", ".xlsx" }))
                    {
                        Response.ContentType = "application/vnd.ms-excel";
                    }
                    else
                    {
                        Response.ContentType = "application/unknown";
                    }
                    Response.AddHeader("content-disposition", "attachment;filename=" + downloadFileName);
                    Response.WriteFile(filepath);
                    Response.Flush();
                    Response.End();
                }
            }
        }

        /// <summary>
        ///  Merges two username into one.
        /// </summary>
        /// <param name="userName"></param>
        /// <param name="convertionOption"></param>
        /// <returns></returns>
        public static string ConvertUserName(string userName, Int32 convertionOption)
        {
            //FirstInitial_Lastname
            string[] nameParts = userName.Split('_');
            // Turns "LAST_FIRST" into the first letter of the second part followed by the whole
            // first part: "DOE_JANE" gives "JDOE". A name without an underscore, or with nothing
            // after it, comes back unchanged, and parts after the second are ignored.
            if ((nameParts.Length >= 2) && (nameParts[1].Length > 0))
            {
                return (nameParts[1].Substring(0, 1) + nameParts[0]);
            }
            return userName;
        }


        /// <summary>
        /// returns file absolute path of synchronous processes from relative path
        /// </summary>
        /// <param name="fileName">relative file name path</param>
        /// <returns>system absolute path of a file</returns>
        public static string getServerMapPathForAsync(String fileName)
        {
            // Maps an app-relative path to disk without needing an HttpContext, starting from the
            // application's physical root. Example: "~/Reports/a.pdf" becomes the root followed by
            // "/Reports/a.pdf" with each "/" replaced by the platform separator. Every "~" in the
            // name is removed, not only the leading one.
            return System.Web.HttpRuntime.AppDomainAppPath + fileName.Replace("~", string.Empty ).Replace('/', System.IO.Path.DirectorySeparatorChar);
        }

        /// <summary>
        /// Makes clone of an object by copying its properties
        /// </summary>
        /// <param name="mainObject"></param>
        /// <returns></returns>
        public static object MakeClone(object mainObject)
        {
            // Shallow copy through reflection: a new instance of the same runtime type is made
            // with its parameterless constructor and every public property is copied, so
            // reference-type properties end up shared by both objects. A property without a
            // setter, or an indexer, makes the copy throw.
            if (mainObject == null)
            {
                return null;
            }

            var target = Activator.CreateInstance(mainObject.GetType());
            //Copy similar properties
            foreach (var propertyInfo in mainObject.GetType().GetProperties())
            {
                propertyInfo.SetValue(target, propertyInfo.GetValue(mainObject, null), null);
            }
            return target;
        }

        /// <summary>
        /// A new destType instance is made with its parameterless constructor. Values must be
        /// assignable to the destination property types, since SetValue throws when a source value
        /// does not fit; destination properties with no same-named source property keep their
        /// defaults.
        /// </summary>
        public static object MakeClone(object mainObject, Type destType)
        {
            if (mainObject == null)
            {
                return null;
            }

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
        /// Validates for required field.
        /// </summary>
        /// <param name="fieldName"></param>
        /// <param name="fieldValue"></param>
        /// <returns></returns>
        public static AppErrors ValidateForRequredField(string fieldName, string fieldValue)
        {
            // A null or whitespace-only value adds the mandatory-field message naming fieldName;
            // otherwise the returned collection is empty.
            AppErrors appErrors = new AppErrors();
            if ((fieldValue == null) || (fieldValue.Trim() == ""))
            {
                appErrors.addAppError(UtilSettings.ApplicationMessages(IRPConstants.ErrorMessages.IRPGEN226, new[] { fieldName }));
            }
            return appErrors;
        }

        /// <summary>
        /// Validates Phone No
        /// </summary>
        /// <param name="phNbrField"></param>
        /// <param name="phNbr1"></param>
        /// <param name="phNbr2"></param>
        /// <param name="phNbr3"></param>
        /// <returns></returns>
        public static AppErrors ValidatePhoneNbr(string phNbrField, string phNbr1, string phNbr2, string phNbr3)
        {
            // At most one error: all three parts blank gives the mandatory message; otherwise the
            // trimmed parts must be exactly 3, 3 and 4 characters and all numeric, both failures
            // sharing one message. Example: "416", "555", "123" fails on length, as does any mix
            // of blank and filled parts. A null part makes Trim throw.
            AppErrors errors = new AppErrors();
            if (phNbr1.Trim() == "" && phNbr2.Trim() == "" && phNbr3.Trim() == "")
            {
                errors.addAppError(UtilSettings.ApplicationMessages(IRPConstants.ErrorMessages.IRPGEN226, new[] { phNbrField }));
            }
            else if (phNbr1.Trim().Length != 3 || phNbr2.Trim().Length != 3 || phNbr3.Trim().Length != 4)
            {
                errors.addAppError(UtilSettings.ApplicationMessages(IRPConstants.ErrorMessages.IRPGEN231, new[] { phNbrField }));
            }
            else if (!StringUtil.isNumeric(phNbr1.Trim()) || !StringUtil.isNumeric(phNbr2.Trim()) || !StringUtil.isNumeric(phNbr3.Trim()))
            {
                errors.addAppError(UtilSettings.ApplicationMessages(IRPConstants.ErrorMessages.IRPGEN231, new[] { phNbrField }));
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
        public static AppErrors ValidateFaxNbr(string faxNbrField, string faxNbr1, string faxNbr2, string faxNbr3)
        {
            // Same rules as ValidatePhoneNbr applied to a fax number in three parts;
            // validateElectronicDelivery builds the parts by splitting a single value on hyphens.
            AppErrors errors = new AppErrors();
            if (faxNbr1.Trim() == "" && faxNbr2.Trim() == "" && faxNbr3.Trim() == "")
            {
                errors.addAppError(UtilSettings.ApplicationMessages(IRPConstants.ErrorMessages.IRPGEN226, new[] { faxNbrField }));
            }
            else if (faxNbr1.Trim().Length != 3 || faxNbr2.Trim().Length != 3 || faxNbr3.Trim().Length != 4)
            {
                errors.addAppError(UtilSettings.ApplicationMessages(IRPConstants.ErrorMessages.IRPGEN231, new[] { faxNbrField }));
            }
            else if (!StringUtil.isNumeric(faxNbr1.Trim()) || !StringUtil.isNumeric(faxNbr2.Trim()) || !StringUtil.isNumeric(faxNbr3.Trim()))
            {
                errors.addAppError(UtilSettings.ApplicationMessages(IRPConstants.ErrorMessages.IRPGEN231, new[] { faxNbrField }));
            }
            return errors;
        }

        //String Fax
        public static AppErrors ValidateFaxNbr(string faxNbrField, string faxNbr)
        {
            // Single-string fax: required, then exactly ten characters with no trimming, then
            // numeric. Example: "4165551234" passes and "416-555-1234" fails on length.
            AppErrors errors = new AppErrors();
            if (StringUtil.isBlank(faxNbr))
            {
                errors.addAppError(UtilSettings.ApplicationMessages(IRPConstants.ErrorMessages.IRPGEN226, new[] { faxNbrField }));
            }
            else if (!faxNbr.Length.Equals(10))
            {
                errors.addAppError(UtilSettings.ApplicationMessages(IRPConstants.ErrorMessages.IRPGEN231, new[] { faxNbrField }));
            }
            else if (!StringUtil.isNumeric(faxNbr))
            {
                errors.addAppError(UtilSettings.ApplicationMessages(IRPConstants.ErrorMessages.IRPGEN231, new[] { faxNbrField }));
            }
            return errors;
        }

        /// <summary>
        /// Validates Weight
        /// </summary>
        /// <param name="fieldName"></param>
        /// <param name="inch"></param>
        /// <returns></returns>
        public static AppErrors ValidateFeetInch(string fieldName, string inch)
        {
            // Only the inch part is checked: blank gives the mandatory message and a value above
            // 11 fails, since 12 inches make a foot. How non-numeric text converts is decided by
            // StringUtil.ConvertToInt.
            AppErrors errors = new AppErrors();
            if (inch.Trim() == "")
            {
                errors.addAppError(UtilSettings.ApplicationMessages(IRPConstants.ErrorMessages.IRPGEN226, new[] { fieldName }));
            }
            else if (StringUtil.ConvertToInt(inch.Trim()) > 11)
            {
                errors.addAppError(UtilSettings.ApplicationMessages("IRPWGTGRP22", new[] { fieldName }));
            }
            return errors;
        }

        /// <summary>
        /// Validates EmailId
        /// </summary>
        /// <param name="fieldName"></param>
        /// <param name="emailid"></param>
        /// <returns></returns>
        public static AppErrors ValidateEmailId(string fieldName, string emailid)
        {
            // Runs the regex check on a worker through CallWithTimeout with a 4000 ms limit; any
            // exception, a mismatch from RegexStringValidator or the TimeoutException alike, is
            // caught and reported as one invalid-address message naming fieldName. An empty string
            // skips the check and produces no error, so emptiness has to be tested separately, as
            // validateElectronicDelivery does.
            AppErrors errors = new AppErrors();

            try
            {
                if ((emailid != "") || (emailid.Trim() != ""))
                {
                    CallWithTimeout(ValidateForFourSeconds, 4000, emailid);
                }
            }
            catch
            {
                errors.addAppError(UtilSettings.ApplicationMessages("GEN4012", new string[] { fieldName }));
            }
            return errors;
        }

        /// <summary>
        /// Runs action on a thread-pool thread through the delegate's BeginInvoke and waits up to
        /// timeoutMilliseconds. When it finishes in time, EndInvoke rethrows any exception the
        /// action raised, so validation failures reach the caller. On timeout the worker thread is
        /// aborted and a TimeoutException is thrown. threadToKill is set by the worker itself as
        /// its first step.
        /// </summary>
        private static void CallWithTimeout(ValidateForFourSeconds action, int timeoutMilliseconds, string emilId)
        {
            Thread threadToKill = null;
            Action wrappedAction = () =>
            {
                threadToKill = Thread.CurrentThread;
                action(emilId);
            };

            IAsyncResult result = wrappedAction.BeginInvoke(null, null);
            if (result.AsyncWaitHandle.WaitOne(timeoutMilliseconds))
            {
                wrappedAction.EndInvoke(result);
            }
            else
            {
                threadToKill.Abort();
                throw new TimeoutException();
            }
        }

        /// <summary>
        /// RegexStringValidator.Validate throws ArgumentException when the whole value does not
        /// match; returning normally means valid. The pattern wants a local part starting with a
        /// letter or digit, then an @, one or more domain labels of at least two characters each
        /// followed by a dot, and a 2 to 9 letter final part. Its nested repetition can backtrack
        /// for a long time on some long inputs; the 4000 ms limit in ValidateEmailId bounds that.
        /// </summary>
        public static void ValidateForFourSeconds(string emailId)
        {
            var protypeValidator = new RegexStringValidator(@"^([0-9a-zA-Z]([-\.\'\w]*[0-9a-zA-Z_])*@([0-9a-zA-Z][-\w]*[0-9a-zA-Z]\.)+[a-zA-Z]{2,9})$");
            protypeValidator.Validate(emailId);
        }

        /// <summary>
        /// Validates Date
        /// </summary>
        /// <param name="dateField"></param>
        /// <param name="date"></param>
        /// <returns></returns>
        public static AppErrors ValidateDate(string dateField, string date)
        {
            // The chain stops at the first failure: blank, then StringUtil.isDateInFormat, then
            // isDateInRange, whose message quotes 1900 and 2100 as the bounds. A null date makes
            // Trim throw.
            AppErrors errors = new AppErrors();

            if (date.Trim() == "")
            {
                errors.addAppError(UtilSettings.ApplicationMessages(IRPConstants.ErrorMessages.IRPGEN226, new[] { dateField }));
            }
            else if (!StringUtil.isDateInFormat(date))
            {
                errors.addAppError(UtilSettings.ApplicationMessages("ENTUSER06", new[] { dateField }));
            }
            else if (!StringUtil.isDateInRange(date))
            {
                errors.addAppError(UtilSettings.ApplicationMessages(IRPConstants.ErrorMessages.IRPGEN228, new[] { dateField, "1900", "2100" }));
            }

            return errors;
        }

        /// <summary>
        /// Validates Date
        /// </summary>
        /// <param name="dateField"></param>
        /// <param name="date"></param>
        /// <returns></returns>
        public static AppErrors ValidateDateTime(string dateField, string date)
        {
            // Stricter than ValidateDate: after StringUtil.ConvertToDateTime accepts the text,
            // formatting the result back with StringUtil.DateTimeToString must reproduce the input
            // exactly, so text that parses but is written in another layout is rejected with the
            // same format message. Range failures use ENTUSER03 with 1900 and 2100 as the bounds.
            AppErrors errors = new AppErrors();

            if (date.Trim() == "")
            {
                errors.addAppError(UtilSettings.ApplicationMessages(IRPConstants.ErrorMessages.IRPGEN226, new[] { dateField }));
            }
            else if (!isValidDateTime(date))
            {
                errors.addAppError(UtilSettings.ApplicationMessages("ENTUSER06", new[] { dateField })); 
            }
            else if (!(StringUtil.DateTimeToString(StringUtil.ConvertToDateTime(date)) == date))
            {
                errors.addAppError(UtilSettings.ApplicationMessages("ENTUSER06", new[] { dateField })); 
            }
            else if (!StringUtil.isDateInRange(date))
            {
                errors.addAppError(UtilSettings.ApplicationMessages("ENTUSER03", new[] { dateField, "1900", "2100" }));
            }

            return errors;
        }

        /// <summary>
        /// Method to validate parsable date. similar to IRP
        /// </summary>
        /// <param name="date"></param>
        /// <returns></returns>
        public static bool ValidateDate(string date)
        {
            // Boolean form of the ValidateDate(string, string) checks with no messages: false for
            // blank, badly formatted or out-of-range text. A null date makes Trim throw.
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
        /// True when StringUtil.ConvertToDateTime returns without throwing; an exception of any
        /// type counts as invalid.
        /// </summary>
        public static bool isValidDateTime(string value)
        {
            try
            {
                StringUtil.ConvertToDateTime(value);
            }
            catch (Exception ex)
            {
                return false;
            }
            return true;
        }
        public static bool PhoenixMethod()
        {
            return false;
        }

        /// <summary>
        /// Serialize CMVS session context
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public static string SerializeCmvsSessionContext(SessionContext context)
        {
            // Produces XML through LcsUtil.getSerializedXml for the context's runtime type;
            // CallONApplication Base64-encodes this string before posting it.
            // DeserializeCmvsSessionContext reads its input as JSON through SerializationUtil.
            StringBuilder sb = new StringBuilder();
            sb.Append(LcsUtil.getSerializedXml(context.GetType(), context));
            return sb.ToString();
        }

        /// <summary>
        /// Deserialize session string of CMVS
        /// </summary>
        /// <param name="mcsSessionServiceDto"></param>
        /// <returns></returns>
        public static SessionContext DeserializeCmvsSessionContext(McsSessionSerializeDto mcsSessionServiceDto)
        {
            // Null input gives null; otherwise the dto's Session string is parsed as JSON into a
            // SessionContext.
            SessionContext dto = null;
            if (mcsSessionServiceDto != null)
            {
                dto = SerializationUtil.JsonDeSerializeObject<SessionContext>(mcsSessionServiceDto.Session);
            }

            return dto;
        }

        /// <summary>
        /// Restructures an XML tree in place, children first. When a child named dlMenuDto or
        /// menuList, in any case, is met, every sibling of that name lacking a MenuListVo child has
        /// its children moved into a new MenuListVo element; those wrappers go under one new
        /// element of that name appended to the parent, and the emptied siblings are removed.
        /// Processing of the parent then stops, so its later children keep their shape.
        /// </summary>
        private static void replaceChild(XmlDocument xmlDocument, XmlNode xmlNode2)
        {
            for (var i = 0; i < xmlNode2.ChildNodes.Count; i++)
            {
                var xml = xmlNode2.ChildNodes[i];

                replaceChild(xmlDocument, xml);

                if (StringUtil.equalsIgnoreCaseOr(xml.Name, new string[] { "dlMenuDto", "menuList" }))
                {
                    var name = xml.Name;
                    var newOne = xmlDocument.CreateElement(name);
                    var toDelete = new List<XmlNode>();

                    for (var j = 0; j < xmlNode2.ChildNodes.Count; j++)
                    {
                        var xml2 = xmlNode2.ChildNodes[j];
                        if (StringUtil.equalsIgnoreCase(xml2.Name, name))
                        {
                            var child = false;
                            foreach (var xmlNode in xml2.ChildNodes)
                                if (((XmlNode)xmlNode).Name == "MenuListVo")
                                {
                                    child = true;
                                    break;
                                }

                            if (!child)
                            {
                                var nn = xmlDocument.CreateElement("MenuListVo");

                                // Taking the first child each time empties xml2, since RemoveChild
                                // shifts the remaining children down; the filled wrapper is then
                                // restructured recursively.
                                while (xml2.ChildNodes.Count > 0)
                                {
                                    var cld = xml2.RemoveChild(xml2.ChildNodes[0]);
                                    nn.AppendChild(cld);
                                }
                                replaceChild(xmlDocument, nn);
                                toDelete.Add(xml2);
                                newOne.AppendChild(nn);
                            }
                        }
                    }

                    foreach (var xmlNode in toDelete)
                    {
                        xmlNode2.RemoveChild(xmlNode);
                    }

                    // The new element is appended even when no sibling needed wrapping, so the
                    // parent always gains one element of that name.
                    xmlNode2.AppendChild(newOne);

                    return;
                }
            }
        }

        /// <summary>
        /// To call CMVS application passing serialized Session string with TIcket key
        /// </summary>
        public static void CallONApplication(string Function, string moduleName, string applicationType)
        {
            // Hands the current session to another application by posting a form. applicationType
            // "IRP" posts to UtilSettings.IRPPath and "ENT" to the context's ReturnPath; any other
            // value leaves the URL empty. The session context itself is changed first: a
            // two-minute validity window from now, the module, the function and the application
            // type are written into it, so those values stay in the caller's session afterwards.
            string url = "";
            var context = UtilSettings.SessionContext;
            //if IRPCL
            if ("IRP".Equals(applicationType))
            {
                url = UtilSettings.IRPPath;
            }
            //if ENT
            if ("ENT".Equals(applicationType))
            {
                url = context.ReturnPath;
            }
            RemotePost remotePost = new RemotePost() { Url = url };
            context.tokenValidfromTime = DateTime.Now.ToString();
            context.tokenValidToTime = DateTime.Now.AddMinutes(2).ToString();
            context.ModuleName = moduleName;
            context.IrpFunction = Function;
            context.ApplicationType = applicationType;
            // The XML from SerializeCmvsSessionContext is Base64-encoded and sent as the single
            // form field communicationString through RemotePost.
            Base64Encoder base64Encoder = new Base64Encoder();
            string s = base64Encoder.getEncoded(SerializeCmvsSessionContext(context));
            remotePost.Add("communicationString", s);
            remotePost.Post(true);   
        }

        /// <summary>
        /// Builds menu XML: a root with one Menu element per enabled top-level item (TabParent 0),
        /// nested with SubMenu elements through setChilds. Items are filtered by TabDisabledF equal
        /// to "N" before the loop, so a disabled top-level item and everything under it are left
        /// out. Text is English only when UserLanguagePref is exactly "E" and French otherwise;
        /// En_Text always holds the English name, and Target is empty when no function is attached.
        /// </summary>
        public static string generateMenuByRole(CelticMap celticMap, SessionContext context)
        {
            StringBuilder sb = new StringBuilder();
            // XmlWriter.Create over a StringBuilder writes UTF-16 text, so the XML declaration in
            // the result names utf-16 as its encoding.
            XmlWriter writer = XmlWriter.Create(sb);
            List<MenuListVo> menuListVos = (List<MenuListVo>)celticMap.get(Constants.MAP_MENU);
            menuListVos = menuListVos.Where(a => a.TabDisabledF.Equals("N")).ToList();

            writer.WriteStartDocument();
            writer.WriteStartElement("root");
            foreach (MenuListVo menuListVo in menuListVos)
            {
                var tabName = menuListVo.TabName;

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
            writer.Close();
            return sb.ToString();
        }

        /// <summary>
        /// Writes one SubMenu element for menuListVo with the same attributes as a top-level Menu,
        /// then recurses into its MenuList, so nesting depth follows the data. Children are taken
        /// from MenuList as given; menuListVos is passed down unchanged.
        /// </summary>
        private static void setChilds(MenuListVo menuListVo, List<MenuListVo> menuListVos, SessionContext context, XmlWriter xmlWriter)
        {
            var menuName = menuListVo.TabName;
            xmlWriter.WriteStartElement("SubMenu");
            xmlWriter.WriteAttributeString("Text", context.UserLanguagePref == "E" ? menuListVo.TabName : menuListVo.TabNamef);
            xmlWriter.WriteAttributeString("En_Text", menuListVo.TabName);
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
            xmlWriter.WriteEndElement();
        }

        /// <summary>
        /// Loads a dropdownlist based on a dictionary
        /// </summary>
        /// <param name="dropDownList">The drop down to load</param>
        /// <param name="dictionary">The dictionary containing the key/value pairs</param>
        public static void loadDropDownList(DropDownList dropDownList, Dictionary<string, string> dictionary)
        {
            // Rebuilds the list from the dictionary in its enumeration order. Each item's value is
            // the key and its text is "key - value", except that an entry whose key and value are
            // both blank becomes an item whose text and value are the key, giving a blank choice.
            // Example: { "ON": "Ontario" } gives "ON - Ontario" with value "ON". A null value
            // makes Trim throw.
            dropDownList.Items.Clear();
            var index = 0;
            foreach (KeyValuePair<string, string> stateDictionary in dictionary)
            {
                if (stateDictionary.Key.Trim() == "" && stateDictionary.Value.Trim() == "")
                {
                    var listItem = new ListItem();
                    listItem.Text = stateDictionary.Key;
                    listItem.Value = stateDictionary.Key;
                    dropDownList.Items.Add(listItem);
                    index++;
                }
                else
                {
                    var listItem = new ListItem();
                    listItem.Text = stateDictionary.Key + " - " + stateDictionary.Value;
                    listItem.Value = stateDictionary.Key;
                    dropDownList.Items.Add(listItem);
                    index++;
                }
            }
        }


        /// <summary>
        /// Validates the selected fax/printer/email ID based on selection
        /// </summary>
        /// <returns></returns>
        public static AppErrors validateElectronicDelivery(String delType, string delVal)
        {
            // Dispatches on delivery type ignoring case: "P" needs a printer value, "F" a value
            // and a valid hyphen-split fax number, "E" a value and a valid address; other types,
            // "D" included, return no errors. Errors from both checks are kept, so an empty fax
            // gives the mandatory message twice. Example: "F" with "4165551234" splits into one
            // part, leaves two blank, and fails the length rule.
            var errors = new AppErrors();
            if (StringUtil.equalsIgnoreCase(delType, "P"))
            {
                errors.addAppErrors(AppUtil.ValidateForRequredField("Printer", delVal));
            }
            else if (StringUtil.equalsIgnoreCase(delType, "F"))
            {
                errors.addAppErrors(AppUtil.ValidateForRequredField("Fax", delVal));
                var faxSplit = new[] { "", "", "" };
                // A fax value should hold two hyphens, as in "416-555-1234". Missing parts stay
                // blank and are reported by the validation below.
                var faxParts = delVal.Split(new[] { '-' });
                Array.Copy(faxParts, faxSplit, Math.Min(faxParts.Length, faxSplit.Length));
                errors.addAppErrors(AppUtil.ValidateFaxNbr("Fax", faxSplit[0], faxSplit[1], faxSplit[2]));
            }
            else if (StringUtil.equalsIgnoreCase(delType, "E"))
            {
                errors.addAppErrors(AppUtil.ValidateForRequredField("E-mail", delVal));
                errors.addAppErrors(AppUtil.ValidateEmailId("E-mail", delVal));
            }
            return errors;
        }

        /// <summary>
        /// XML-serializes obj by its runtime type into a memory stream and decodes the bytes as
        /// UTF-8; the text includes the XML declaration. A null obj makes GetType throw.
        /// </summary>
        public static String SerializeObject<T>(T obj)
        {
            var serializer = new XmlSerializer(obj.GetType());
            var sb = new StringBuilder();
            var textWriter = new StringWriter(sb);
            var stream1 = new MemoryStream();
            serializer.Serialize(stream1, obj);
            sb.Append(System.Text.Encoding.UTF8.GetString(stream1.ToArray()));
            stream1.Close();

            return sb.ToString();
        }


        /// <summary>
        /// obj only supplies the runtime type and must be non-null; the deserialized object
        /// replaces it. The string is first loaded into an XmlDocument, which throws XmlException
        /// on malformed text, and is then deserialized again from the raw string.
        /// </summary>
        public static T DeSerializeObject<T>(string xmlstring, T obj)
        {
            var xdoc = new XmlDocument();
            xdoc.LoadXml(xmlstring);
            var nodeReader = new XmlNodeReader(xdoc.DocumentElement);
            var serializer = new XmlSerializer(obj.GetType());
            obj = (T)serializer.Deserialize(new StringReader(xmlstring));
            return obj;
        }

        /// <summary>
        /// Copies every public property visible on TBase into a new TDerived by name, reading
        /// through TBase's PropertyInfo. Values are copied by reference, so the result shares
        /// reference-type members with tBase, and a property with no setter makes SetValue throw.
        /// </summary>
        public static TDerived BaseToDerived<TBase, TDerived>(TBase tBase)
            where TDerived : TBase, new()
        {
            TDerived tDerived = new TDerived();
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
        public static string getUrlScheme()
        {
            return HttpContext.Current.Request.Url.Scheme + "://";
        }

        /// <summary> 
        /// Empty placeholder binding method.
        /// </summary> 
        public static void temporaryCommented()
        {

        }

        /// <summary> 
        /// This method is to either display report (PDF in new window) or print report.
        /// </summary> 
        /// <param name="page">the page that return back to</param> 
        /// <param name="fileFullPath">The filePath + fileName of the report</param> 
        /// <param name="reportTitle">The file name given to frame page for Display.</param> 
        /// <param name="pdfOrPrint">D or C - Display in a page, P - print the report.</param> 
        /// <param name="DisplayPageRelativeDirectory">The relative path from current context to the directory that contains DisplayPage.aspx e.g. ~/Pages/</param> 
        /// <returns>The message for the displayed or printed report.</returns> 
        public static string ShowOrPrintReport(System.Web.UI.Control page, string fileFullPath, string reportTitle, string pdfOrPrint, string DisplayPageRelativeDirectory)
        {
            // For "D" or "C" the path and title are stored in the session for DisplayPage.aspx and
            // a pop-up script is registered; for "P" a startup script calls
            // window.external.WebReq_PrintMCSDoc, a method the hosting browser must provide. Any
            // other mode throws. The return value is the user message for the chosen mode,
            // formatted with reportTitle.
            String result = "";

            // To display pdf in a new page
            if (pdfOrPrint == "D" || pdfOrPrint == "C")
            {
                UtilSettings.SessionContext.CurrentData = fileFullPath;
                UtilSettings.SessionContext.ReportTitle = reportTitle;
                ScriptManager.RegisterClientScriptBlock(page, page.GetType(), "NewScript", IRPConstants.GiveJavascriptStringForPopup("DisplayPage.aspx", DisplayPageRelativeDirectory, reportTitle), false);
                result = string.Format(IrpSettings.ErrorMessages(IRPConstants.ErrorMessages.IRPGEN239), reportTitle);

            }
            // To print a file
            else if (pdfOrPrint == "P")
            {
                String fileName = Path.GetFileName(fileFullPath);
                // The folder keeps a trailing backslash, and each backslash is doubled so the path
                // survives inside a JavaScript string literal: C:\Reports\ is written as
                // C:\\Reports\\ in the script.
                String folderPath = Path.GetDirectoryName(fileFullPath) + @"\";
                ScriptManager.RegisterStartupScript(page,
                                                    page.GetType(),
                                                    "PrintDoc",
                                                    "window.external.WebReq_PrintMCSDoc('" + fileName + "', '" + reportTitle + "', 'True', '" + folderPath.Replace(@"\", @"\\") + "');",
                                                    true);

                result = String.Format(IrpSettings.ErrorMessages(IRPConstants.ErrorMessages.IRPGEN238), reportTitle);
            }
            else
            {
                throw new Exception("This method is for display and print report only.");
            }

            return result;
        }

        /// <summary>
        /// Validates zip code for CA and Us 
        /// </summary>
        /// <param name="jurCode"></param>
        /// <param name="zipCode"></param>
        /// <returns></returns>
        public static AppErrors validateZipCode(string jurCode, string zipCode, string address)
        {
            // No checks run when the jurisdiction or the postal code is blank. Canadian codes,
            // spaces removed, must be six characters alternating letter and digit, e.g. "A1A 1A1";
            // US codes must reach Constants.ZipCodeMinLength.minUSZip characters after trimming
            // and be numeric, so "90210-1234" fails, and both US errors can be reported together.
            // address only names the field in messages and must be non-null.
            AppErrors errors = new AppErrors();
            if (jurCode != null && jurCode.Trim() != string.Empty)
            {
                if (zipCode != null && zipCode.Trim() != string.Empty)
                {
                    if (getCountryCode(jurCode).Equals("CA"))
                    {
                        string zippostal = zipCode.Replace(" ", "");
                        if (zippostal.Length != 6)
                        {
                            errors.addAppError(UtilSettings.ApplicationMessages(IRPConstants.ErrorMessages.IRPGEN338, new String[] { address.Trim() }));
                        }
                        else if (!(StringUtil.isAlpha(zippostal.Substring(0, 1)) 
                                    && StringUtil.isNumeric(zippostal.Substring(1, 1))
                            && StringUtil.isAlpha(zippostal.Substring(2, 1))
                            && StringUtil.isNumeric(zippostal.Substring(3, 1))
                            && StringUtil.isAlpha(zippostal.Substring(4, 1))
                            && StringUtil.isNumeric(zippostal.Substring(5, 1))))
                        {
                            errors.addAppError(UtilSettings.ApplicationMessages(IRPConstants.ErrorMessages.IRPGEN338, new String[] { address.Trim() }));
                        }
                    }
                    if (getCountryCode(jurCode).Equals("US"))
                    {
                        if (zipCode.Trim().Length < Constants.ZipCodeMinLength.minUSZip)
                        {
                            errors.addAppError(UtilSettings.ApplicationMessages(IRPConstants.ErrorMessages.ENTCLT77, new String[] { address.Trim() }));
                        }
                        if (!StringUtil.isNumeric(zipCode.Trim()))
                        {
                            errors.addAppError(UtilSettings.ApplicationMessages(IRPConstants.ErrorMessages.ENTCLT79, new String[] { address.Trim() }));
                        }
                    }
                }
            }
            return errors;
        }


        //Handles keydown event on the panel
        public static void setDefaultButton(Panel pnlName, Button buttonId)
        {
            // Pressing a key anywhere in the panel calls the client function clickButton, which
            // must be present on the page, with the button's rendered client id; TabIndex 1 lets
            // the panel take focus so it receives key events.
            pnlName.Attributes.Add("onkeydown", "return clickButton(event,document.getElementById('" + buttonId.ClientID + "'));");
            pnlName.Attributes.Add("TabIndex", "1");
        }

        //Sets Language attribute for HtmlElement 
        public static void setLangAttribute(HtmlGenericControl html)
        {
            // Only an exact match with the French constant gives "fr"; every other preference,
            // null included, gives "en".
            if (UtilSettings.SessionContext.UserLanguagePref == Constants.LanguagePreferences.FRENCH)
                html.Attributes["lang"] = "fr";
            else
                html.Attributes["lang"] = "en";
        }

        //Sets Language attribute for HtmlElement 
        public static void setLangAttribute(HtmlElement html)
        {
            if (UtilSettings.SessionContext.UserLanguagePref == Constants.LanguagePreferences.FRENCH)
                html.Attributes["lang"] = "fr";
            else
                html.Attributes["lang"] = "en";
        }
        /// <summary>
        /// Built anew on every access, so no caller can change a shared copy; it holds only "US"
        /// and "CA".
        /// </summary>
        public static Dictionary<string, string> Country
        {
            get
            {
                return new Dictionary<string, string> { 
                    { "US", "USA"}, 
                    { "CA", "CANADA"} 
                    };
            }
        }

        /// <summary>
        /// Indexer lookup: a code other than "US" or "CA" throws KeyNotFoundException, and null
        /// throws ArgumentNullException, rather than an empty name being returned.
        /// </summary>
        public static string getCountryNameByCd(string CountryCd)
        {
            return Country[CountryCd];
        }

        /// <summary>
        /// Reads ~/XML/CorrSQLs.xml from the web root on every call, with no caching, so it needs
        /// an active HttpContext; XmlSerializer maps the document element onto CorrSQLs.
        /// </summary>
        public static CorrSQLs DeserializeXML()
        {
            string filePath = HttpContext.Current.Server.MapPath("~/XML/CorrSQLs.xml");
            CorrSQLs corrSQLs = new CorrSQLs();
            XmlDocument doc = new XmlDocument();
            doc.Load(filePath);
            XmlNodeReader reader = new XmlNodeReader(doc.DocumentElement);
            XmlSerializer serializer = new XmlSerializer(corrSQLs.GetType());
            return ((CorrSQLs)(serializer.Deserialize(reader)));
        }

        /// <summary>
        /// The same PERMITBILL05 message covers an empty value and a wrong length; only a length of
        /// exactly ten is tested. A null fax makes Length throw.
        /// </summary>
        public static AppErrors faxValidate(String fax)
        {
            AppErrors errors = new AppErrors();
            if (fax.Length == 0)
            {
                errors.addAppError(IrpSettings.ApplicationMessages("PERMITBILL05"));
            }
            else if (fax.Length != 10)
            {
                errors.addAppError(IrpSettings.ApplicationMessages("PERMITBILL05"));
            }

            return errors;
        }

        /// <summary>
        /// Converts the server's local clock to US Central time, daylight-saving rules included;
        /// the returned value's Kind is Unspecified.
        /// </summary>
        public static DateTime getCanadianTime()
        {
            TimeZoneInfo easternZone;
            try
            {
                easternZone = TimeZoneInfo.FindSystemTimeZoneById("Central Standard Time");
            }
            catch (TimeZoneNotFoundException)
            {
                // Mono knows the zone only by its IANA name (.NET maps the Windows name itself).
                easternZone = TimeZoneInfo.FindSystemTimeZoneById("America/Chicago");
            }
            return TimeZoneInfo.ConvertTime(DateTime.Now, easternZone);
        }

        /// <summary>
        /// Copies pages start to end, 1-based and inclusive, into a new file by drawing each
        /// imported page as a template through PdfWriter rather than PdfCopy. An end before start
        /// or past the last page is replaced by the page count: start 3 and end 1 on a 10-page file
        /// copy pages 3 to 10. start is used as given.
        /// </summary>
        public static void ExtractPages(string inputFile, string outputFile, int start, int end)
        {
            PdfReader reader = new PdfReader(inputFile);

            int totalPages = reader.NumberOfPages;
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
                    // Every output page takes the size of the source's first page, whatever the
                    // size of page i.
                    document.SetPageSize(reader.GetPageSizeWithRotation(1));
                    document.NewPage();

                    PdfImportedPage page = writer.GetImportedPage(reader, i);
                    int rotation = reader.GetPageRotation(i);
                    // The matrix maps each point (x, y) of the imported page to (y, h − x), h
                    // being the rotated height of page i: a quarter turn clockwise shifted up by
                    // h, so rotated source pages are drawn upright. Other rotations, 180 included,
                    // are drawn unchanged.
                    if (rotation == 90 || rotation == 270)
                    {
                        cb.AddTemplate(page, 0, -1f, 1f, 0, 0, reader.GetPageSizeWithRotation(i).Height);
                    }
                    else
                    {
                        cb.AddTemplate(page, 1f, 0, 0, 1f, 0, 0);
                    }

                }
                document.Close();
            }
            reader.Close();
        }

        /// <summary>
        /// Sets javascript references to literal
        /// </summary>
        /// <param name="literal"></param>
        /// <param name="appType"></param>
        public static void setJavaScriptReference(Literal literal, string appType)
        {
            // Depth of the app-relative path sets the prefix back to the root:
            // "~/Pages/Sub/Edit.aspx" splits into four parts, so levelUp is 2 and the prefix is
            // "../../"; a page at "~/Default.aspx" gets no prefix.
            int levelUp = HttpContext.Current.Request.AppRelativeCurrentExecutionFilePath.Split('/').Length - 2;
            string relative = StringUtil.repeat("../", levelUp);

            // Every app type gets the SAMEORIGIN frame meta tag; the script set then depends on
            // appType, and an unknown type gets only that tag. "O/O" also gets HelpPlugin.js,
            // which "Routing" does not.
            StringBuilder sb = new StringBuilder();
            sb.Append("<meta http-equiv=\"X-Frame-Options\" content=\"SAMEORIGIN\"/>");
            if (appType == "ENT")
            {
                sb.Append("<script src=\"" + relative + "JS/jQuery/jquery-3.5.1.min.js\" type=\"text/javascript\"></script>");
                sb.Append("<script src=\"" + relative + "JS/jQuery/jquery-ui-1.13.2.min.js\" type=\"text/javascript\"></script>");
                sb.Append("<script src=\"" + relative + "JS/jquery/jquery.ui.datetimepicker.min.js\" type=\"text/javascript\"></script>");
                sb.Append("<script src=\"" + relative + "JS/deployJava.js\" type=\"text/javascript\"></script>");
                sb.Append("<script src=\"" + relative + "JS/Common.js\" type=\"text/javascript\"></script>");
                sb.Append("<link rel=\"Shortcut Icon\" href=\"#\" />");
            }
            else if (appType == "IRP")
            {
                sb.Append("<script src=\"" + relative + "JS/jQuery/jquery-3.5.1.min.js\" type=\"text/javascript\"></script>");
                sb.Append("<script src=\"" + relative + "JS/jQuery/jquery-ui-1.13.2.min.js\" type=\"text/javascript\"></script>");
                sb.Append("<script src=\"" + relative + "JS/jquery/jquery.ui.datetimepicker.min.js\" type=\"text/javascript\"></script>");
                sb.Append("<script src=\"" + relative + "JS/common.js\" type=\"text/javascript\"></script>");
                sb.Append("<link rel=\"Shortcut Icon\" href=\"#\" />");
            }
            else if (appType == "O/O" || appType == "Routing")
            {
                sb.Append("<script src=\"" + relative + "JS/jQuery/jquery-3.5.1.min.js\" type=\"text/javascript\"></script>");
                sb.Append("<script src=\"" + relative + "JS/jQuery/jquery-ui-1.13.2.min.js\" type=\"text/javascript\"></script>");
                sb.Append("<script src=\"" + relative + "JS/jQuery/jquery.dialogextend.min.js\" type=\"text/javascript\"></script>");
                sb.Append("<script src=\"" + relative + "JS/common.js\" type=\"text/javascript\"></script>");
                sb.Append("<script src=\"" + relative + "JS/jQuery/maskedinput.min.js\" type=\"text/javascript\"></script>");
                if (appType == "O/O")
                {
                    sb.Append("<script src=\"" + relative + "JS/HelpPlugin.js\" type=\"text/javascript\"></script>");
                }
                sb.Append("<link rel=\"Shortcut Icon\" href=\"#\" />");
            }
            literal.Text = sb.ToString();
        }
        /// <summary>
        /// The three known app types all get the same culture script; any other type leaves the
        /// literal empty.
        /// </summary>
        public static void setJavaScriptAtBottomOfPage(Literal literal, string appType)
        {
            int levelUp = HttpContext.Current.Request.AppRelativeCurrentExecutionFilePath.Split('/').Length - 2;
            string relative = StringUtil.repeat("../", levelUp);

            StringBuilder sb = new StringBuilder();
            if (appType == "ENT")
            {
                sb.Append("<script language=\"javascript\" type=\"text/javascript\">" + getScriptForCalendarExtenderCulture() + "</script>");
            }
            else
                if (appType == "IRP")
                {
                    sb.Append("<script language=\"javascript\" type=\"text/javascript\">" + getScriptForCalendarExtenderCulture() + "</script>");
                }
                else if (appType == "O/O" || appType == "Routing")
                {
                    sb.Append("<script language=\"javascript\" type=\"text/javascript\">" + getScriptForCalendarExtenderCulture() + "</script>");
                }
            literal.Text = sb.ToString();
        }

        /// <summary>
        /// Generates client script that, at ASP.NET AJAX application init, overwrites the day and
        /// month name arrays of Sys.CultureInfo.CurrentCulture with those of the session's
        /// UserCulture, so calendar extenders show names in the user's language. The culture name
        /// must be one CultureInfo accepts, or its constructor throws.
        /// </summary>
        private static String getScriptForCalendarExtenderCulture()
        {
            CultureInfo culture = new CultureInfo(UtilSettings.SessionContext.UserCulture);
            DateTimeFormatInfo dateformat = culture.DateTimeFormat;
            return
@"Sys.Application.add_init(applicationInitHandler);
              function applicationInitHandler() {
                    var dtf = Sys.CultureInfo.CurrentCulture.dateTimeFormat;
                    dtf.AbbreviatedDayNames = " + ConvertArrayToString(dateformat.AbbreviatedDayNames) + @";
                    dtf.ShortestDayNames = " + ConvertArrayToString(dateformat.ShortestDayNames) + @";
                    dtf.DayNames = " + ConvertArrayToString(dateformat.DayNames) + @";
                    dtf.AbbreviatedMonthNames = " + ConvertArrayToString(dateformat.AbbreviatedMonthNames) + @";
                    dtf.MonthNames = " + ConvertArrayToString(dateformat.MonthNames) + @";
                    dtf.NativeCalendarName = """ + dateformat.NativeCalendarName + @""";
                    dtf.AbbreviatedMonthGenitiveNames = " + ConvertArrayToString(dateformat.AbbreviatedMonthGenitiveNames) + @";
                    dtf.MonthGenitiveNames = " + ConvertArrayToString(dateformat.MonthGenitiveNames) + @";
                }";
        }

        /// <summary>
        /// Writes a JavaScript array literal of double-quoted strings: { "Sun", "Mon" } gives
        /// ["Sun","Mon"]. .NET month-name arrays hold 13 entries, the last usually empty, so those
        /// outputs end with an empty "" element. An empty array gives an empty string rather than
        /// brackets.
        /// </summary>
        private static string ConvertArrayToString(String[] array)
        {
            StringBuilder output = new StringBuilder();

            //make output comma seperated without quotes and remeber JS array indices start from 0
            if (array.Length > 0)
                output.Append("[");
            for (int i = 0; i < array.Length; i++)
            {
                output.Append("\"");
                output.Append(array[i]);
                output.Append("\"");
                if (i != array.Length - 1)
                    output.Append(",");
            }
            if (array.Length > 0)
                output.Append("]");
            return output.ToString();
        }

        /// <summary>
        /// Encrypts the given password value
        /// </summary>
        /// <param name="value"></param>
        /// <param name="encryptionDt"></param>
        /// <returns></returns>
        public static String getPasswordEncrypted(string value, DateTime encryptionDt, string environmentVariable="")
        {
            // With PasswordEncryptionPhase "Y", in any case, the value is encrypted by
            // ZenleVik.EncryptData under a key string made from the environment name, or a fixed
            // default name when it is blank, plus a fixed suffix, together with encryptionDt;
            // otherwise it is Base64-encoded. getPasswordDecrypted builds the key string the same
            // way, so a stored value is read back with the same date and environment name.
            // Failures are logged as fatal and rethrown wrapped.
            logger.debug("Entering AppUtil.getPasswordEncrypted()");

            String result = "";
            try
            {
                if (StringUtil.equalsIgnoreCase(IrpSettings.PasswordEncryptionPhase, "Y"))
                {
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
        public static String getPasswordDecrypted(string value, DateTime encryptionDt, string environmentVariable = "")
        {
            // Mirror of getPasswordEncrypted, with the phase flag tested after the blank check. A
            // blank value gives an empty string, and any exception is logged as fatal and not
            // rethrown, so a failed decryption also returns an empty string.
            logger.debug("Entering AppUtil.getPasswordDecrypted()");

            String result = "";
            try
            {
                if (StringUtil.isNotBlank(value))
                {
                    string text = StringUtil.isNotBlank(environmentVariable) ? environmentVariable : "DEVT";
                    logger.info("Entering AppUtil.getPasswordDecrypted()" + text);
                    if (StringUtil.equalsIgnoreCase(IrpSettings.PasswordEncryptionPhase, "Y"))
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
                logger.fatal("Exception in AppUtil.getPasswordDecrypted():" + ex.Message, ex);
            }

            logger.debug("Entering AppUtil.getPasswordDecrypted()");
            return result;
        }

        /// <summary>
        /// Merges tables pairwise by row position: the first table's schema is cloned, columns of
        /// the second missing from it are added, the first table's rows are copied, and the second
        /// table's values for the added columns are written into the rows at the same index. The
        /// list is changed: its first two tables become the result and recursion continues until
        /// one remains. Example: [A(Id, Name), B(Id, Age), C(City)] ends with Id, Name, Age, City.
        /// Fewer than two tables return a new empty table.
        /// </summary>
        public static DataTable MergeTablesWithEqualRowsCount(List<DataTable> dataTablesForMerge)
        {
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
                DataColumn[] additionColumns = new DataColumn[addColumnCount];
                int colIndex = 0;
                for (int i = 0; i < dataTablesForMerge[1].Columns.Count; i++)
                {
                    if (!dataTablesForMerge[0].Columns.Contains(dataTablesForMerge[1].Columns[i].ColumnName))
                    {
                        additionColumns[colIndex++] = new DataColumn(dataTablesForMerge[1].Columns[i].ColumnName, dataTablesForMerge[1].Columns[i].DataType);
                    }
                }

                dataTable.BeginLoadData();
                foreach (DataRow row in dataTablesForMerge[0].Rows)
                {
                    dataTable.Rows.Add(row.ItemArray);
                }
                // Rows are matched by index, so the second table needs no more rows than the
                // first; shared columns keep the first table's values.
                for (int i = 0; i < dataTablesForMerge[1].Rows.Count; i++)
                {
                    DataRow sourceRow = dataTablesForMerge[1].Rows[i];
                    DataRow destRow = dataTable.Rows[i];
                    foreach (DataColumn column in additionColumns)
                    {
                        destRow[column.ColumnName] = sourceRow[column.ColumnName];
                    }
                }

                dataTable.EndLoadData();
                dataTablesForMerge.RemoveRange(0, 2);
                dataTablesForMerge.Insert(0, dataTable);
                if (dataTablesForMerge.Count > 1)
                    dataTable = MergeTablesWithEqualRowsCount(dataTablesForMerge);

            }

            return dataTable;
        }

        /// <summary>
        /// Looks up the enum member's name in the global resource file "Text" for the current UI
        /// culture; the as-cast gives null when the entry is missing or is not a string.
        /// </summary>
        public static string getResource(AppUtil.ResourceKeys resourceKey)
        {
            return HttpContext.GetGlobalResourceObject("Text", resourceKey.ToString()) as string;
        }

        /// <summary>
        /// Same lookup for an explicit culture, so text can be produced in a language other than
        /// the request's.
        /// </summary>
        public static string getResource(AppUtil.ResourceKeys resourceKey, CultureInfo cultureInfo)
        {
            return HttpContext.GetGlobalResourceObject("Text", resourceKey.ToString(), cultureInfo) as string;
        }

        /// <summary>
        /// Methods checks whether the user is Internal and authorized irp user & Redirect the page
        /// accordingly for IRP portal - OO  landing pages - which has filter cvor on page
        /// </summary>
        public static void DoWebProLogicForIrpOO(bool ispopup, bool isOO, params WebControl[] paras)
        {
            // Applies only to external users; for internal users nothing changes. It may redirect
            // a service-provider or external user lacking an account number or a complete external
            // fleet, and otherwise fills and locks the supplied controls from the session:
            // paras[0] is the account number, then fleet number, fleet expiry year and month at
            // indexes 1 to 3, each a TextBox or a DropDownList.
            SessionContext context = UtilSettings.SessionContext;
            String role = context.Role;

            if (context.IsInternal == false)
            {
                // Changes to allow SP depending on ExternalFleet
                int can = context.getCan();
                short extFleetCanNbr = context.getExtFleetNumber();
                short extFleetCcYyNbr = context.getExtFleetExpCcYy();
                short extFleetMmNbr = context.getExtFleetExpMm();
                int fleetNumberFromSelectClient = context.getFleetNumberFromSelectClient();

                // Reads as: ((missing account, fleet, expiry year or month, and neither OO nor
                // external OO) or (no account with both OO flags)) and a role listed in the
                // comma-separated ServiceProviderRole setting; or no account with the ExternalUser
                // role. PrePaid, ~Escrow Enquiry and CART_PAYMENT are exempt. Pop-ups go to
                // UnauthorizedUser.aspx with message ENTCLT134; other pages go to Default.aspx
                // only for service-provider roles. Response.Redirect(url) ends the response, so
                // the filling below runs only when no redirect happens.
                if (((can == 0 ||
                        extFleetCanNbr == 0 ||
                        extFleetCcYyNbr == 0 ||
                        extFleetMmNbr == 0) && isOO == false && context.IsOOExt == false || can == 0 && isOO && context.IsOOExt) && UtilSettings.ServiceProviderRole.ToString().Trim().Split(',').Contains(role)
                    || can == 0 && StringUtil.equalsIgnoreCase(role, CustomRoles.ExternalUser))
                {
                    //redirect page
                    if(!StringUtil.equalsIgnoreCaseOr(context.getIrpFunction(), new string[] { "PrePaid", "~Escrow Enquiry", "CART_PAYMENT" }))
                    {
                        if (ispopup)
                        {
                            UtilSettings.SessionContext.IrpMessage = IrpSettings.ErrorMessages("ENTCLT134");
                            string filePath = "~/UnauthorizedUser.aspx";
                            HttpContext.Current.Response.Redirect(filePath);
                        }
                        else
                            if (UtilSettings.ServiceProviderRole.ToString().Trim().Split(',').Contains(role))
                            {
                                UtilSettings.SessionContext.IrpMessage = IrpSettings.ErrorMessages("ENTCLT134");
                                HttpContext.Current.Response.Redirect("~/Default.aspx");
                            }
                    }
                }

                // For PrePaid and CART_PAYMENT, or ~Escrow Enquiry with no account, a
                // service-provider user without an account sees the provider's own
                // SrvcProviderCan; every other case shows the session account number. A paras[0]
                // that is not a TextBox is treated as a DropDownList whose values are account
                // numbers.
                if (paras.Length > 0)
                {
                    var paraCan = paras[0] as TextBox;
                    if (paraCan != null)
                    {
                        if (StringUtil.equalsIgnoreCaseOr(context.getIrpFunction(), new string[] { "PrePaid", "CART_PAYMENT" }) || (can == 0 && StringUtil.equalsIgnoreCaseOr(context.getIrpFunction(), new string[] { "~Escrow Enquiry" })))
                        {
                            if (UtilSettings.ServiceProviderRole.ToString().Trim().Split(',').Contains(role) && can == 0)
                            {
                                paraCan.Text = context.SrvcProviderCan.ToString();
                                paraCan.ReadOnly = true;
                            }
                            else
                            {
                                paraCan.Text = can.ToString();
                                paraCan.ReadOnly = true;
                            }
                        }
                        else
                        {
                            paraCan.Text = can.ToString();
                            paraCan.ReadOnly = true;
                        }
                    }
                    else
                    {
                        var drpCan = paras[0] as DropDownList;
                        drpCan.SelectedValue = can.ToString();
                        drpCan.Enabled = false;
                    }

                    // Fleet controls are filled only for service-provider roles with a nonzero
                    // external fleet number. A fleet TextBox shows the number padded to three
                    // digits, so 7 shows as "007", while a DropDownList is matched on the unpadded
                    // "7".
                    if (UtilSettings.ServiceProviderRole.ToString().Trim().Split(',').Contains(context.Role) && extFleetCanNbr != 0)
                    {
                        if (paras.Length > 1)
                        {
                            var tbFleetNbr = paras[1] as TextBox;
                            if (tbFleetNbr != null)
                            {
                            tbFleetNbr.Text = extFleetCanNbr.ToString("000");
                            tbFleetNbr.ReadOnly = true;
                        }
                            else
                            {
                                DropDownList drpExtFleetCanNbr = paras[1] as DropDownList;
                                drpExtFleetCanNbr.SelectedValue = extFleetCanNbr.ToString();
                                drpExtFleetCanNbr.Enabled = false;
                        }
                    }
                        if (paras.Length > 2)
                        {
                            var tbFleetCcYr = paras[2] as TextBox;
                            if (tbFleetCcYr != null)
                            {
                            tbFleetCcYr.Text = extFleetCcYyNbr.ToString();
                            tbFleetCcYr.ReadOnly = true;
                        }
                            else
                            {
                                DropDownList drpFleetCcYr = paras[2] as DropDownList;
                                drpFleetCcYr.SelectedValue = extFleetCcYyNbr.ToString();
                                drpFleetCcYr.Enabled = false;
                        }
                    }
                        if (paras.Length > 3)
                        {
                            var tbFleetMonth = paras[3] as TextBox;
                            if (tbFleetMonth != null)
                            {
                                tbFleetMonth.Text = extFleetMmNbr.ToString();
                                tbFleetMonth.ReadOnly = true;
                            }
                            else
                            {
                                DropDownList drpFleetMonth = paras[3] as DropDownList;
                                drpFleetMonth.SelectedValue = extFleetMmNbr.ToString();
                                drpFleetMonth.Enabled = false;
                            }
                        }

                    }
                }
                else if (paras.Length == 1)
                {
                    var paraCan = paras[0] as TextBox;
                    if (paraCan != null)
                    {
                        paraCan.Text = can.ToString();
                        paraCan.ReadOnly = true;
                    }
                    else
                    {
                        var paraDdlCan = paras[0] as DropDownList;
                        paraDdlCan.SelectedValue = can.ToString();
                        paraDdlCan.Enabled = false;
                    }

                }
            }
        }

        /// <summary>
        /// Only external users get a rebuilt list; for internal users the control is left as it
        /// was, not even cleared. On OO pages the codes are narrowed to D, E and M, in any case.
        /// withCode picks "CODE - description" text or the description alone, with the trimmed code
        /// as value either way.
        /// </summary>
        public static void getFillDeliverTypes(DropDownList deliverDdl, List<CodeTableDto> cdTableDtos, bool showEmptyItem, bool isOO, bool withCode = true)
        {
            SessionContext context = UtilSettings.SessionContext;
            if (context.IsInternal == false)
            {
                deliverDdl.Items.Clear();
                if (showEmptyItem)
                {
                    deliverDdl.Items.Add(new ListItem(string.Empty, string.Empty));
                }
                if(isOO)
                {
                    cdTableDtos = cdTableDtos.Where(a => StringUtil.equalsIgnoreCaseOr(a.TableCode, new string[] { "D", "E", "M" })).ToList();
                }
                foreach (CodeTableDto dto in cdTableDtos)
                {
                    if (withCode)
                    {
                        deliverDdl.Items.Add(new ListItem(
                                dto.TableCode.Trim() + " - "
                                + ((context.UserLanguagePref.Equals("F")) ? dto.TableF.Trim() : dto.TableE.Trim())
                                , dto.TableCode.Trim()));
                    }
                    else
                        deliverDdl.Items.Add(new ListItem(
                                        (context.UserLanguagePref.Equals("F")) ? dto.TableF.Trim() : dto.TableE.Trim()
                                        , dto.TableCode.Trim()));
                }
            }
        }


        /// <summary>
        /// Milliseconds since 1 January 1970, taking date's fields as UTC whatever its Kind; any
        /// milliseconds in date are dropped. Example: 2 January 1970 00:00:05 gives (1 × 86400 + 5)
        /// × 1000 = 86405000.
        /// </summary>
        public static long GetEpochUTCDate(DateTime date)
        {
            var universalTime = new DateTime(date.Year, date.Month, date.Day, date.Hour, date.Minute, date.Second, DateTimeKind.Utc);
            var dateTime = Convert.ToDateTime("1/1/1970 0:00:00 AM");
            var timeSpan = universalTime.Subtract(dateTime);

            return Convert.ToInt64(((((timeSpan.Days * 24 + timeSpan.Hours) * 60 + timeSpan.Minutes) * 60) + timeSpan.Seconds) * 1000d);
        }
        /// <summary>
        /// Encrypts a PDF in place: the file is opened read-write, read into a PdfReader, truncated
        /// to zero length, and the encrypted copy is written back into the same stream; the reader
        /// is built before SetLength(0) so the source is read first. No user password is set, so
        /// the file opens without one; the owner password comes from ODOWSettings, the key strength
        /// is 128-bit, and only printing is allowed. Failures are wrapped with the original as
        /// InnerException.
        /// </summary>
        public static void protectPdfFile(string pdfFullPath)
        {
            try
            {
                using (System.IO.FileStream fileStream = new System.IO.FileStream(pdfFullPath,
                               System.IO.FileMode.Open, System.IO.FileAccess.ReadWrite, System.IO.FileShare.ReadWrite))
                {
                    PdfReader pdfReader = new PdfReader(fileStream);
                    fileStream.SetLength(0);
                    PdfEncryptor.Encrypt(pdfReader, fileStream, true, null, ODOWSettings.PdfOwnerPassword, PdfWriter.ALLOW_PRINTING);

                }
            }
            catch (Exception ex)
            {
                throw new Exception("Exception in AppUtil.protectPdfFile():" + ex.Message, ex);
            }
        }

        /// <summary>
        /// Method register script for cookie creation and detecting complition for displaying or hidding progress bar in many if the pages
        /// </summary>
        /// <param name="page"></param>
        /// <returns></returns>
        public static bool registerScriptOnPageForAdditionOfCookieCheckingForDisbalingProgressBar(Page page)
        {
            // Registers, once per page type and key, a startup script that polls document.cookie
            // every 100 ms for ProcessCompleted, the cookie fileOpenSaveCancelDisplay sets when a
            // download starts. When it appears and the page defines intCountPageRequestManager,
            // the cookie is cleared, the counters are updated and the .modal-loading and .loading
            // overlays are removed or hidden; the script needs jQuery on the page. Returns false
            // only for a null page.
            bool status = false;
            if (page != null)
            {
                string s = string.Empty;
                s = "function setCookie(cName, value, exdays) {" +
                    "    var exdate = new Date();" +
                    "    exdate.setDate(exdate.getDate() + exdays);" +
                    "    var c_value = escape(value) + ((exdays == null) ? \"\" : \"; expires=\" + exdate.toUTCString());" +
                    "    document.cookie = cName + \"=\" + c_value + ';path=/';" +
                    "}" +
                    "function getCookie(cName) {" +
                    "    var i, x, y, ARRcookies = document.cookie.split(\";\");" +
                    "    for (i = 0; i < ARRcookies.length; i++) {" +
                    "        x = ARRcookies[i].substr(0, ARRcookies[i].indexOf(\"=\"));" +
                    "        y = ARRcookies[i].substr(ARRcookies[i].indexOf(\"=\") + 1);" +
                    "        x = x.replace(/^\\s+|\\s+$/g, \"\");" +
                    "        if (x == cName) {" +
                    "            return unescape(y);" +
                    "        }" +
                    "    }" +
                    "}" +
                    "function isEmpty(str) {" +
                    "    return (!str || 0 === str.length);" +
                    "}" +
                    "ref = 0;" +
                    "ref = setInterval(checkState, 100);" +
                    "function checkState() {" +
                    "    var finished = getCookie(\"ProcessCompleted\");" +
                    "    if (!isEmpty(finished)) {" +
                    "        if(typeof intCountPageRequestManager != 'undefined') {" +
                    "           setCookie('ProcessCompleted', '', null);" +
                    "           intCountPageRequestManager++;" +
                    "           if (intCountShowProgress > 0) {" +
                    "               intCountPageRequestManager = 0;" +
                    "               intCountShowProgress = 0;" +
                    "           }" +
                    "           $(\".modal-loading\").remove();" +
                    "           $(\".loading\").hide();" +
                    "        }" +
                    "    }" +
                    "}";
                page.ClientScript.RegisterStartupScript(page.GetType(), "setCookiesAndStartTimer", s, true);
                status = true;
            }
            return status;
        }

        /// <summary>
        /// Validates for required fields in fields dictionary where Key is field's name and value is it's data
        /// </summary>
        /// <param name="fields">IDictionary<string,string> containing field's name and field's value</param>
        /// <returns>AppErrors</returns>
        public static AppErrors ValidateForRequiredFields(IDictionary<string, string> fields)
        {
            // Adds one mandatory message per field whose value is blank after trimming, in the
            // dictionary's order; a null value makes Trim throw.
            AppErrors errors = new AppErrors();
            if (fields.Count > 0)
            {
                foreach (KeyValuePair<string, string> field in fields)
                {
                    if (StringUtil.isBlank(field.Value.Trim()))
                    {
                        errors.addAppError(UtilSettings.ApplicationMessages(IRPConstants.ErrorMessages.IRPGEN226, new[] { field.Key }));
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
        public static DateTime getFirstWeekDateofMonth(DateTime date, DayOfWeek dayOfWeek)
        {
            // Moves forward to the first dayOfWeek on or after date; when the target weekday comes
            // earlier in the week, seven days are added. Example: from a Wednesday (3) to Monday
            // (1) gives 7 + 1 − 3 = 5 days later, and the same weekday gives date itself. For the
            // month's first occurrence, pass a date on or before it, such as the 1st.
            return date.AddDays(((int)dayOfWeek < (int)date.DayOfWeek ? 7 : 0) + (int)dayOfWeek - (int)date.DayOfWeek);
        }
        /// <summary>
        /// Method returns specific week date of month for given day of week
        /// </summary>
        /// <param name="date">match date or any date of same month</param>
        /// <param name="nthWeek">1- First Occurance of week date in specific month, 2- Second Occurance of week date in specific month..</param>
        /// <param name="dayofWeek">day of the week</param>
        /// <returns></returns>
        public static DateTime GetNthWeekofMonth(DateTime date, int nthWeek, DayOfWeek dayofWeek)
        {
            // Adds (nthWeek − 1) weeks to the first occurrence: the 2nd Tuesday is the first
            // Tuesday plus 7 days. Nothing keeps the result in the same month, so a 5th occurrence
            // can land in the next month.
            return getFirstWeekDateofMonth(date, dayofWeek).AddDays((nthWeek - 1) * 7);
        }

        /// <summary>
        /// Exports to the given format, or PDF when none is given, retrying only when the message
        /// says the file is in use by another process. Each such failure sleeps 2 seconds; because
        /// the counter is compared with ≤, a limit of 2 allows 4 attempts in all before the fourth
        /// failure is logged and rethrown wrapped. Other failures are rethrown at once. The result
        /// is true on success and is never false.
        /// </summary>
        public static bool reportExportToDisk(ReportDocument repDoc, string fileNameWithPath, ExportFormatType exportForamteType = ExportFormatType.NoFormat)
        {
            bool result = false;
            bool loop = false;
            int noOfFailureLoops = 0;
            while (!loop)
            {
                try
                {
                    if (exportForamteType != ExportFormatType.NoFormat)
                        repDoc.ExportToDisk(exportForamteType, fileNameWithPath);
                    else
                        repDoc.ExportToDisk(ExportFormatType.PortableDocFormat, fileNameWithPath);

                    loop = true;
                    result = true;
                }
                catch (Exception ex)
                {
                    if (ex.Message.Contains("The process cannot access the file") && noOfFailureLoops <= UtilSettings.NoOfLoopAllowedForReportExport)
                    {
                        Thread.Sleep(2000);
                        loop = false;
                        noOfFailureLoops++;
                    }
                    else
                    {
                        logger.fatal("Exception in AppUtil.reportExportToDisk: FileNameWithPath: "+ fileNameWithPath + "; Exception: " + ex.Message, ex);
                        throw new Exception("Exception in AppUtil.reportExportToDisk()" + ex.Message, ex);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Closes and disposes each subreport, but only when the main report is loaded, then closes
        /// and disposes the main report. A null report is ignored; exceptions are logged as fatal
        /// and rethrown unchanged.
        /// </summary>
        public static void reportDispose(ReportDocument repDoc)
        {
            logger.debug("Entering AppUtil.reportDispose().");
            try
            {
                if (repDoc != null)
                {
                    if (repDoc.IsLoaded)
                    {
                        if (repDoc.Subreports != null)
                        {
                            foreach (ReportDocument doc in repDoc.Subreports)
                            {
                                doc.Close();
                                doc.Dispose();
                            }
                        }
                    }
                    repDoc.Close();
                    repDoc.Dispose();
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in AppUtil.reportDispose(). Exception: " + ex?.ToString(), ex);
                throw;
            }
            logger.debug("Exiting AppUtil.reportDispose().");
        }

        /// <summary>
        /// Builds a small JSON object once: the display date and date-time patterns, the base
        /// jurisdiction, and its country code from getCountryCode, so base "ON" gives countryCode
        /// "CA". Later calls return the cached text. There is no locking, so concurrent first calls
        /// may each build the string, and one of the identical results is kept.
        /// </summary>
        public static string getApplicationPreferencesJsonString()
        {
            if (StringUtil.isBlank(applicationPreferenceJsonString))
                applicationPreferenceJsonString = JObject.FromObject(new { displayDateFormat = "dd/MM/yyyy", displayDateTimeFormat = "dd/MM/yyyy hh:mm:ss tt", baseJuris = UtilSettings.BaseJuris, countryCode = getCountryCode(UtilSettings.BaseJuris) }).ToString();

            return applicationPreferenceJsonString;
        }
        /// <summary>
        /// Method usefull for  configuration to support TLS 
        /// </summary>
        /// <param name="turnOnTLS"></param>
        public static void ApplyTLSConfiguration(bool turnOnTLS)
        {
            // Changes process-wide ServicePointManager settings that affect every later outgoing
            // connection in the AppDomain. With turnOnTLS the protocol set is replaced by TLS 1.2
            // alone; without it the current set is kept. Expect100Continue is always switched off,
            // so request bodies are sent without waiting for a 100-Continue reply.
            logger.info("Default TLS setting SecurityProtocol : " + ServicePointManager.SecurityProtocol.ToString());
            if (turnOnTLS)
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
            ServicePointManager.Expect100Continue = false;
            logger.info("After apply TLS setting SecurityProtocol : " + ServicePointManager.SecurityProtocol.ToString());

        }

        /// <summary>
        /// A single static delegate instance, so the removal in BypassCertificateError matches the
        /// reference added on an earlier call.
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
        public static void BypassCertificateError()
        {
            // The handler is removed before it is added, so it is registered once. This handler accepts a certificate only when
            // SslPolicyErrors is None.
            ServicePointManager.ServerCertificateValidationCallback -= certificateValidationCallback;
            ServicePointManager.ServerCertificateValidationCallback += certificateValidationCallback;
        }
        /// <summary>
        /// Method returns selected list of items
        /// </summary>
        /// <param name="listBox"></param>
        /// <param name="predicate"></param>
        /// <returns>comman seprated string</returns>
        public static string GetCommaSeparatedValueFromListBox(ListBox listBox, Func<ListItem, bool> predicate)
        {
            // Joins the Value of each item passing predicate through
            // StringUtil.getCommaSeparatedStringFromArray; an empty list gives an empty string
            // without calling it.
            if (listBox.Items.Count > 0)
                return StringUtil.getCommaSeparatedStringFromArray(listBox.Items.Cast<ListItem>().Where(predicate).Select(item => item.Value).ToArray());
            return String.Empty;
        }
        /// <summary>
        /// Method returns selected list of items
        /// </summary>
        /// <param name="listBox"></param>
        /// <param name="predicate"></param>
        /// <returns>comman seprated string</returns>
        public static string GetCommaSeparatedTextFromListBox(ListBox listBox, Func<ListItem, bool> predicate)
        {
            // Same as the method above but joins each matching item's Text instead of its Value.
            if (listBox.Items.Count > 0)
                return StringUtil.getCommaSeparatedStringFromArray(listBox.Items.Cast<ListItem>().Where(predicate).Select(item => item.Text).ToArray());
            return String.Empty;

        }

        /// <summary>
        /// Returns always integer value even if parsing failed
        /// </summary>
        /// <param name="text"></param>
        /// <param name="defaultValue"></param>
        /// <returns></returns>
        public static int GetIntegerValue(string text, int defaultValue)
        {
            // int.TryParse under the current culture; null, blank, non-numeric or out-of-range
            // text all give defaultValue.
            int returnValue;
            if (!int.TryParse(text, out returnValue))
            {
                return defaultValue;
            }
            return returnValue;
        }
        /// <summary>
        /// Method returns trimmed string or empty string when blank
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string GetStringValueOrDefault(string value)
        {
            // Null or blank gives an empty string; any other value is returned trimmed.
            return !StringUtil.isBlank(value) ? value.Trim() : String.Empty;
        }

        /// <summary>
        /// Method returns range of numbers, and sum of no.of numbers are in range and total no.of numbers in list, Display seperator as ","
        /// </summary>
        /// <param name="numbers"></param>
        /// <param name="showCount">True if we need to display total no.of numbers those are in list false otherwise</param>
        /// <returns></returns>
        public static string GetNumberRanges(List<string> numbers, bool showCount)
        {
            // Collapses consecutive numbers into ranges, comparing only the part after the first
            // two characters. Example: ["AB100", "AB101", "AB102", "AB105"] gives "AB100 - AB102,
            // AB105", and with showCount " [4]" is appended. The list is taken in the given order,
            // so unsorted input yields more ranges; it must hold at least one element, since
            // numbers[0] is read first. When the first entry is blank the result is empty.
            string result = String.Empty;
            List<string> results = new List<string>();
            string rangeStartNo = numbers[0].ToString();
            string prevNumber = numbers[0].ToString();
            string curNumber;
            string listResult = String.Empty;
            string itemsCount = String.Empty;
            
            if (!StringUtil.isEmptyTrim(rangeStartNo) && !StringUtil.isEmptyTrim(prevNumber))
            {
                for (int i = 1; i < numbers.Count; i++)
                {
                    if (IsNextNumericSequence(prevNumber, numbers[i].ToString()))
                    {
                        prevNumber = numbers[i].ToString();
                    }
                    else
                    {
                        results.Add(rangeStartNo + ((rangeStartNo != prevNumber) ? (" - " + prevNumber) : ""));
                        rangeStartNo = prevNumber = numbers[i].ToString();
                    }
                }

                results.Add(rangeStartNo + ((rangeStartNo != prevNumber) ? (" - " + prevNumber) : ""));
                listResult = String.Join(", ", results);
                itemsCount = String.Format(" [{0}]", numbers.Count);
            }
            if (showCount)
                return listResult + itemsCount;
            return listResult;

        }
        /// <summary>
        /// Method to check wheather numbers in sequence. eg. exaples: 1,2 /0 1/ 300 301
        /// </summary>
        /// <param name="current"></param>
        /// <param name="next"></param>
        /// <returns></returns>
        public static bool IsNextNumericSequence(string current, string next)
        {
            // Parses everything after the first two characters of both strings; true only when
            // next is exactly one more than current. Example: "AB09" and "AB10" give true, "AB10"
            // and "AB12" give false. A string shorter than two characters makes Substring throw,
            // and text that does not parse gives false.
            int preNo;
            int curNo;
            return Int32.TryParse(current.Substring(2), out preNo) && Int32.TryParse(next.Substring(2), out curNo) && curNo == (preNo + 1);
        }
    }
}
