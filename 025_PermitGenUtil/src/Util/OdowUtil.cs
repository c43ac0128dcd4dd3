/*
 * Static helpers for a permit web application. They look up localized strings from the "Text"
 * global resource file, format and convert feet/inch, metre/centimetre, weight, money, zip and
 * phone values for display, and validate dates into AppErrors lists. They also merge PDF files
 * with iTextSharp, stream files to the browser as downloads, and build per-page help scripts that
 * are stored in the HTTP runtime cache. State shared across calls lives in the two culture fields,
 * in the session reached through ODOWSettings, and in the cache entries keyed by help page and
 * language preference. Some helpers chain: convertZipCode calls getNumeric, which calls
 * getOnlyChars, and amtToString(string) goes through ConvertToDecimal.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Net;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Xml;
using GenUtil.Dto.OO;
using System.Xml.Serialization;
using System.IO;
using iTextSharp.text.pdf;
using GenUtil.Util;
using GenUtil.Util.OO;
using System.Xml.Linq;
using System.Web.Caching;
using System.Globalization;
namespace PermitGenUtil.Util
{
    /// <summary>
    /// Every member is static or a nested type, so nothing here needs an instance of the class.
    /// </summary>
    public class OdowUtil
    {
        /// <summary>
        /// Both cultures are built once and shared by all requests; the two-argument getResource
        /// picks between them and falls back to French for any preference other than the English
        /// constant.
        /// </summary>
        public static readonly CultureInfo cultureFrench = new CultureInfo("fr-FR");
        public static readonly CultureInfo cultureEnglish = new CultureInfo("en-US");
        /// <summary>
        /// Provide help.htm content.
        /// <param name="httpContext">The HttpContext</param>
        /// </summary>
        public static void getHelp(HttpContext httpContext)
        {
            string url = httpContext.Request.Url.ToString();
            int start = url.IndexOf("//") + 2;
            int length = url.IndexOf('/', start);
            // An application at the site root reports "/" as its path; that is replaced by "" so
            // the help path below does not start with a double slash.
            string appPath = (httpContext.Request.ApplicationPath == "/") ? ("") : (httpContext.Request.ApplicationPath);
            // The request's own scheme is dropped, and ODOWSettings.ProtocolPath is placed in
            // front of the host instead, so the scheme and separator come from settings.
            string root = GenUtil.Util.OO.ODOWSettings.ProtocolPath + url.Substring(start, length - start) + appPath;

            // The script tag is written into whatever the response is producing, and the browser
            // opens the help page in a new window when it parses it.
            httpContext.Response.Write(
                        "<script type='text/javascript'>" +
                            "javascript:window.open('" + root + "/OpenFiles/Help/ODOW_help.htm');" +
                        "</script>");
        }

        /// <summary>
        /// Gets the value or empty String according to the given resource key.
        /// </summary>
        /// <param name="resourceKey">The resource key for element to be get</param>
        /// <returns>Value or empty String.</returns>
        public static string getResource(ResourceKeys resourceKey)
        {
            // The lookup uses the current thread's UI culture, with the enum member's name as the
            // key. "as string" turns a non-string or null result into null rather than throwing.
            return HttpContext.GetGlobalResourceObject("Text", resourceKey.ToString()) as string;
        }

        /// <summary>
        /// Members are read only through ToString, so each name must match a key in the "Text"
        /// global resource file exactly, spelling included. Renaming a member changes which entry
        /// is looked up, while reordering members has no effect here.
        /// </summary>
        public enum ResourceKeys
        {
            //From the Common - Permits layout
            lblEmailId, lblFaxNo, lblOldvehicle, lblCustomerNo, lblFleetNo, lblStartFleetExpirationYear, lblSupplementNo, hdrFleetExpirationYear, hdrAuditCountyReport, lblShippingDoc, lblDate, lblPhNo, lblBusinessName, lblStreet1, lblPhysicalAddress, lblCity, lblJur, lblZip, hdrMailAddress, lblInsuranceExpiryDate, lblEditType, lblStatus, lblMsgEng, lblMsgFrench,
            //From the Common - Fees layout                                                                                                                                                                      
            lblRule, lblPermitEdits, lblSPFieldRule, lblCondition, lblDocName, lblDocCollection, lblFeeType, lblAppFrmFile, lblExpiration, lblGreater, lblEffective, lblFeeEffDate, lblCurrentDate, lblFeeExpirationDate, lblFeeAmt, lblFeeLogic, lblScreenName, lblScreenSection, lblField, lblFieldFr,
            btnAddRule,
            btnEditRule,
            btnAddDynamicRule,
            btnEditDynamicRule,
            //From the Common - Axle Group layout  
            lblOrderNo, lblOther, lblEquBendingMo, lblAllowableGVW, lblAGVWR, lblLeftSideMovement, lblRightSideMovement, lblNCOfGravity, lblEccentricity, lblTotalGVW, lblBaseLength,
            //From the ClientQueueSearch.aspx
            lblOOAccountNo, lblCVOR, lblNSCNumber, lblLegalName, lblDBAName, lblApplicationNo, lblApplicaitonSubmissionFromDate, lblApplicaitonSubmissionToDate, lblPermitVCENo, lblFromPermitTravelDt, lblToPermitTravelDt, ldlSubmittedBy, lblUserType, lblServiceLocation, lblAppStatus, lblPermitVCEType, lblPermitVCEStatus,
            //From the WIPSearch.aspx
            lblAssgndtoGrp, lblAssgndtoUser, lblQueuePriority, lblQueueType, lblshowAwaiting, lblPermitCategory, lblTransactionType, lblOfficeId, lblWorkgourp, lblUser, FromDtLbl, lblTodate, lblCategoryFlag, lblApplication, lblHdrAccount, lblQueueSubmitedDate, lblStartDate,
            //From the ClientQueueTodayUpdates.aspx
            lblLoadDescription,
            //From the Common - Permits layout
            hdrDimensionDtls,
            //From the PermitValidationToDate.aspx
            lblRoute, lblDateOfCompletion, lblPermitNo, lblNotesIssues,
            //Keys the permit screens and services read (grid headers, search fields, rule pages)
            AccountNo, AccountNumber, AppStatus, ApplLoadDimesion, ApplSubmitFromDate,
            ApplicationCreatedUser, ApplicationCreatedUserId, ApplicationNum, ApplicationNumber,
            ApplsubmitToDate, Approved, CVOR, Comment, DBAName, Description, DocDescription,
            EstiPermitEffestFromDate, EstiPermitEffestToDate, FROM_DATE, FieldName, FieldNameFr, LbtnlblAdd,
            LbtnlblDynamicRuleAdd, LbtnlblDynamicRuleEdit, LbtnlblEdit, LegalName, MANDATORY, NOT_PERMIT,
            NSC, OFFICE, PERMIT_EDITS_ADD_RULES, PERMIT_EDITS_MODIFY_RULES, PERMIT_TYPE, PermitEstiEffDate,
            PermitIssueTime, PermitName, PermitNumber, PermitStatus, PrimaryUser, QueuePriority, QueueType,
            RULES_ALLOWABLE_GVW, RULES_ALLOWABLE_GVW_RATIO, RULES_BRIDGE_BM_LHS, RULES_BRIDGE_BM_RHS,
            RULES_BRIDGE_EQUI_BENDING_MOM, RULES_BRIDGE_EQUI_MOMENT_ARM, RULES_BRIDGE_MAX_EQUI_BASE,
            RULES_BRIDGE_TK_GVTKWGT_NXP, RULES_BRIDGE_VEH_ALLOWABLE_WGTS, Route, Screen, Section,
            ServiceLocation, SubmissionDate, TITLE_DYNAMIC_CONDITION_RULE, TITLE_DYNAMIC_CONDITION_RULE_EDIT,
            TITLE_PERMIT_CONDITION_RULE, TITLE_PERMIT_CONDITION_RULE_EDIT, TO_DATE, TRANSACTION_TYPE,
            TabConditionnm, TabEditNm, TabSpecialFieldBussineRulenm, Tags, USER, UserType,
            WCN_TEXT98__PERMIT_CONDITION, WDS_TEXT3105__ENGLISH_CONDITION_TEXT,
            WDS_TEXT3106__FRENCH_CONDITION_TEXT, WDS_TEXT3118__ORDER_NO, WDS_TEXT3122__DYNAMIC_RULE,
            WDS_TEXT3152__RULE_ID, WORKGROUP, Work_Group, lblDuplicateDocumentName
        };

        /// <summary>
        /// Gets the value or empty String according to the given resource key.
        /// </summary>
        /// <param name="resourceKey">The resource key for element to be get</param>
        /// <returns>Value or empty String.</returns>
        public static string getResource(ResourceKeys resourceKey, string CulturePreferences)
        {
            // The preference is compared with the English constant ignoring case, and every other
            // value gives the French culture.
            CultureInfo currentCulture = StringUtil.equalsIgnoreCase(CulturePreferences, Constants.LanguagePreferences.ENGLISH) ? cultureEnglish : cultureFrench;
            // Passing the culture overrides the thread's UI culture for this one lookup only, so
            // one request can read both languages.
            return HttpContext.GetGlobalResourceObject("Text", resourceKey.ToString(), currentCulture) as string;
        }

        /// <summary>
        /// Return if the String is a not empty String.
        /// </summary>
        /// <param name="aString">The String need checking.</param>
        /// <returns>True: if the String is null or a empty String.False:other.</returns>
        public static bool isNullOrEmpty(string aString)
        {
            // Trim makes whitespace-only text count as empty: null, "" and "   " all return true,
            // while " a " returns false.
            if (aString == null || (aString != null && aString.Trim().Length == 0))
                return true;
            return false;
        }

        /// <summary>
        /// Provide help.htm content.
        /// <param name="httpContext">The HttpContext</param>
        /// </summary>
        public static string getHelpById(HttpContext httpContext, string p)
        {
            // Unlike getHelp, this returns an application-relative URL and writes nothing. p is
            // appended directly after ".htm", so the caller supplies any "#" anchor or query text
            // itself.
            return httpContext.Request.ApplicationPath + "/OpenFiles/Help/ODOW_help.htm" + p;
        }

        /// <summary>
        /// Builds a URL under the same help folder as getHelpById; path is appended as given, so it
        /// may include subfolders.
        /// </summary>
        public static string getChart(HttpContext httpContext, string path)
        {
            return httpContext.Request.ApplicationPath + "/OpenFiles/Help/" + path;
        }

        /// <summary>
        /// Add ft and inch
        /// </summary>
        /// <param name="ftInch">ft and inch need to be added</param>
        /// <returns>added value</returns>
        public static double addFtInch(params double[] ftInch)
        {
            // Each argument keeps feet in its whole part and inches as hundredths in its fraction,
            // so 5.06 means 5 ft 6 in. Whole parts and fractions are summed separately, and
            // decimal keeps those fractions exact after the cast from double.
            decimal d1 = 0;
            decimal d2 = 0;
            foreach (double d in ftInch)
            {
                decimal decD = (decimal)d;
                d1 += Math.Truncate(decD);
                d2 += decD - Math.Truncate(decD);
            }

            // Each whole dozen of summed inches becomes one foot. Example: 5.06 and 3.08 give d1 =
            // 8 and d2 = 0.14; 14/12 truncates to 1, so d1 becomes 9.
            d1 += Math.Truncate((d2 * 100 / 12));
            // The carried feet are taken back out of the fraction in one step, so any inch total
            // works. Continuing the example, 0.14 - 0.12 = 0.02, so the result is 9.02 (9 ft 2
            // in). A total of 30 inches (0.30) carries 2 feet and leaves 0.06.
            d2 -= (Math.Truncate((d2 * 100 / 12)) / 100) * 12;
            return (double)(d1 + d2);
        }

        /// <summary>
        /// change the parameter string
        /// </summary>
        public static string GiveStringOfParas(Dictionary<string, object> result)
        {
            // Each entry becomes "key-value#", in the dictionary's enumeration order and with a
            // trailing '#': {a:1, b:x} gives "a-1#b-x#", and an empty dictionary gives "". Every
            // value must be non-null, because ToString is called on it.
            StringBuilder params1 = new StringBuilder();
            foreach (KeyValuePair<string, object> kvp in result)
            {
                params1.Append(kvp.Key);
                params1.Append("-");
                params1.Append(kvp.Value.ToString());
                params1.Append("#");
            }
            return params1.ToString();
        }

        /// <summary>
        /// Joins the messages of the errors in the AppErrors list, in list order. A null AppErrors,
        /// a null list or an empty list gives "".
        /// </summary>
        public static string extractStringforMessage(AppErrors mcsErrors)
        {
            // first starts false and is set after the first message, so "<br>" goes only between
            // messages: errors A, B and C give "A<br>B<br>C".
            bool first = false;
            string retMsgPartial = "";
            if (mcsErrors != null)
                if (mcsErrors.getIrpError() != null)
                {
                    foreach (AppError error in mcsErrors.getIrpError())
                    {
                        if (first)
                        {
                            retMsgPartial = retMsgPartial + "<br>" + error.getMessage();
                        }
                        else
                        {
                            first = true;
                            retMsgPartial += error.getMessage();
                        }
                    }
                }
            return retMsgPartial;
        }
        /// <summary>
        /// Builds filename + "_" + the upper-cased part of userId before the first '@' + suffix.
        /// Example: ("Report", ".pdf", "xy@z") gives "Report_XY.pdf", and a null id gives
        /// "Report_.pdf".
        /// </summary>
        public static string getReportFileName(string filename, string suffix, string userId)
        {

            if (userId == null)
            {
                userId = "";
            }
            StringBuilder reportFileNameBuilder = new StringBuilder(filename);
            // Split always returns at least one element, so strUserId[0] exists even for "" or an
            // id without '@', which is then used whole.
            string[] strUserId = userId.Split('@');

            reportFileNameBuilder.Append("_").Append(strUserId[0].ToUpper());
            reportFileNameBuilder.Append(suffix);
            return reportFileNameBuilder.ToString();
        }

        /// <summary>
        /// Marge Pdf Files and Return Marged Pdf Path
        /// </summary>
        /// <param name="files">pdf files list</param>
        /// <param name="margeFilePath">Marged file path</param>
        /// <param name="margeFileName">Marged file name</param>
        public static string margePdfFiles(List<string> files, string margeFilePath, string margeFileName)
        {
            // Readers stay open in this list until the finally block, after document.Close has
            // written the merged file. They are closed there even when a step fails.
            List<PdfReader> readers = new List<PdfReader>();
            // output is declared outside the try so the finally block can close the file stream
            // opened inside it.
            FileStream output = null;
            try
            {
                List<string> margedPdfFiles = new List<string>();
                iTextSharp.text.Document document = null;
                PdfCopy writer = null;

                // CreateDirectory also creates missing parent folders, so File.Open below does not
                // fail on a new path.
                if (!Directory.Exists(margeFilePath))
                {
                    Directory.CreateDirectory(margeFilePath);
                }

                // The output document is created when the first non-blank entry is read.
                for (int PdfFile = 0; PdfFile < files.Count; PdfFile++)
                {
                    // Blank and whitespace-only entries are skipped. Each entry must be non-null,
                    // because Trim is called on it.
                    if (files[PdfFile].Trim() != "")
                    {
                        PdfReader reader = new PdfReader(files[PdfFile]);
                        readers.Add(reader);

                        // Named destinations in the source are replaced by explicit ones, so links
                        // inside the copied pages keep their targets.
                        reader.ConsolidateNamedDestinations();

                        int pages = reader.NumberOfPages;

                        // (A) Open new Document based on first file and start it
                        if (document == null)
                        {
                            // The first page of the first non-blank file sets the initial page
                            // size, rotation included. PdfCopy then adds each imported page with
                            // its own size.
                            document = new iTextSharp.text.Document(reader.GetPageSizeWithRotation(1));
                            // The target path is plain concatenation, so margeFilePath must end
                            // with a directory separator. FileMode.Create overwrites an existing
                            // file of that name.
                            writer = new PdfCopy(document, output = File.Open(margeFilePath + margeFileName, FileMode.Create, FileAccess.Write));
                            document.Open();
                        }
                        // (B) Add pages of current PDF to the end of merged PDF
                        PdfImportedPage page;
                        // i is incremented at the top of the body, so pages 1 to pages are copied,
                        // matching iTextSharp's 1-based numbering; a 3-page file adds pages 1, 2
                        // and 3.
                        for (int i = 0; i < pages; )
                        {
                            ++i;
                            page = writer.GetImportedPage(reader, i);
                            writer.AddPage(page);
                        }
                    }
                }
                // Closing the document finishes the merged file, and it must happen before the
                // readers are closed in the finally block.
                document.Close();
            }
            catch (Exception e)
            {
                // Any failure reaches the caller once the finally block has released the readers
                // and the stream.
                throw e;
            }
            finally
            {
                foreach (PdfReader openReader in readers)
                    openReader.Close();
                if (output != null)
                    output.Close();
            }
            // Returns the same concatenated path that was used to create the file.
            return margeFilePath + margeFileName;
        }

        /// <summary>
        /// A method to deserialize the input string to the specified form object.
        /// </summary>
        /// <param name="str">The string which contains serialized object.</param>
        /// <param name="objectType">The type of the form object needs to be deserialized.</param>
        /// <returns>A form object instantiated from the input string.</returns>
        public static object InvokeMethodsToDeserialize(string str, Type objectType)
        {
            // The string is encoded as UTF-8 before it is parsed.
            MemoryStream ms = new MemoryStream(System.Text.Encoding.UTF8.GetBytes(str));
            // A new XmlSerializer is built for the given runtime type on each call, and the caller
            // casts the returned object to that type.
            XmlSerializer serializer = new XmlSerializer(objectType);
            // If the XML does not match objectType, Deserialize throws InvalidOperationException.
            object DeserializedObject = serializer.Deserialize(ms);
            ms.Close();
            return DeserializedObject;
        }

        /// <summary>
        /// Gets the county code.
        /// </summary>
        /// <param name="juris">The juris.</param>
        public static string getCountryCode(string juris)
        {
            // juris must be non-null; blank or whitespace-only input gives "".
            if (juris.Trim() == "")
            {
                return "";
            }
            // Codes are compared exactly, without trimming or case folding, so "ON" gives "CA" but
            // "on" or " ON" fall through. Both "NL" and "NF" are in the list, and every code not
            // in it, known or not, gives "US".
            if (juris == "AB" || juris == "BC" || juris == "MB" || juris == "NB" || juris == "NL" || juris == "NS"
                || juris == "ON" || juris == "PE" || juris == "NT" || juris == "QC" || juris == "SK" || juris == "YT" || juris == "NF")
            {
                return "CA";
            }

            return "US";
        }

        /// <summary>
        /// Convert the Zip Code from XXXXXXXXXX to XXXXX-XXXXX
        /// </summary>
        /// <param name="zipCode">The zip code.</param>
        /// <returns>Actual Zip Code.</returns>
        public static string convertZipCode(string zipCode)
        {
            // Null is returned unchanged.
            if (zipCode == null)
            {
                return zipCode;
            }
            // Every non-digit is dropped first, so "12345 6789" becomes "123456789".
            zipCode = getNumeric(zipCode);
            // Five or fewer digits are returned as they are, so "1234" stays "1234".
            if (zipCode.Trim().Length <= 5)
            {
                return zipCode.Trim();
            }

            // Longer input gets a dash after the fifth digit: "123456789" gives "12345-6789". Any
            // digits past the ninth also stay after the dash.
            return zipCode.Trim().Substring(0, 5) + "-" + zipCode.Trim().Substring(5);
        }

        /// <summary>
        /// Keeps only the ASCII digits 0 to 9, in their original order.
        /// </summary>
        public static string getNumeric(string values)
        {
            return getOnlyChars(values, new char[] { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9' });
        }

        /// <summary>
        /// Keeps each character of values that appears in chars, in the original order: ("a1-2b",
        /// digits) gives "12". Null input gives null, and input with no matching character gives
        /// "".
        /// </summary>
        public static string getOnlyChars(string values, char[] chars)
        {
            string retStr = "";
            if (values == null)
            {
                return null;
            }
            foreach (char value in values.ToCharArray())
            {
                foreach (char valueChar in chars)
                {
                    if (value == valueChar)
                    {
                        retStr += value.ToString();
                        break;
                    }
                }
            }
            return retStr;
        }

        /// <summary>
        /// Method to validate the data
        /// </summary>
        public static AppErrors ValidateDate(string date, string dateField)
        {
            // Checks run in order and only the first failure is reported: blank, then format, then
            // range. A valid date returns an empty AppErrors, and date must be non-null because of
            // Trim.
            AppErrors agencyOowErrors = new AppErrors();
            if (date.Trim() == "")
            {
                agencyOowErrors.addAppError(IrpSettings.ApplicationMessages("GEN4223", new string[] { dateField }));
            }
            else if (!StringUtil.isDateInFormat(date))
            {
                agencyOowErrors.addAppError(IrpSettings.ApplicationMessages("GEN4224", new string[] { dateField }));
            }
            else if (!StringUtil.isDateInRange(date))
            {
                // The year bounds placed in the message come from ODOWSettings.MinYear and
                // MaxYear, while the test itself is StringUtil.isDateInRange.
                agencyOowErrors.addAppError(IrpSettings.ApplicationMessages("GEN4225", new string[] { dateField, ODOWSettings.MinYear, ODOWSettings.MaxYear }));
            }
            return agencyOowErrors;
        }

        /// <summary>
        /// Method to validate the data
        /// </summary>
        public static AppErrors ValidateSmallDate(string date, string dateField)
        {
            AppErrors agencyOowErrors = new AppErrors();
            if (date.Trim() == "")
            {
                agencyOowErrors.addAppError(IrpSettings.ApplicationMessages("GEN4223", new string[] { dateField }));
            }
            else if (!StringUtil.isDateInFormat(date))
            {
                agencyOowErrors.addAppError(IrpSettings.ApplicationMessages("GEN4224", new string[] { dateField }));
            }
            else if (!StringUtil.isDateInRange(date))
            {
                // Same sequence as ValidateDate, using the same range call. Only the upper year
                // put into the message differs: MaxYearForSamllDate instead of MaxYear.
                agencyOowErrors.addAppError(IrpSettings.ApplicationMessages("GEN4225", new string[] { dateField, ODOWSettings.MinYear, ODOWSettings.MaxYearForSamllDate }));
            }
            return agencyOowErrors;
        }

        /// <summary>
        /// Splits text such as "12.6" at the dot into Feet 12 and Inch 6. The digits after the dot
        /// are read as a whole number, so "12.10" gives 10 inches.
        /// </summary>
        public static MeasureUnit convertDecimalToFtIn(string decimalSpacing)
        {
            MeasureUnit tempUnit = new MeasureUnit();
            // decimalSpacing must be non-null, and each part must be integer text, or
            // Convert.ToInt32 throws FormatException.
            if (decimalSpacing.Contains("."))
            {
                string[] str = decimalSpacing.Split('.');
                tempUnit.Feet = Convert.ToInt32(str[0]);
                tempUnit.Inch = Convert.ToInt32(str[1]);
            }
            else
            {
                // An empty string leaves tempUnit as it was constructed.
                if (!string.IsNullOrEmpty(decimalSpacing))
                {
                    tempUnit.Feet = Convert.ToInt32(decimalSpacing);
                }
            }
            return tempUnit;
        }
        /// <summary>
        /// Convert feet and inch to string. Add feet and inch units also.
        /// </summary>
        public static string convertUnitLengthToString(string feet, string inch)
        {
            string retValue = "";
            // The unit suffixes come from "UnitLen1" and "UnitLen2" in the "Text" resources for
            // the current culture. They are looked up even when both parts are empty.
            string feetUnit = HttpContext.GetGlobalResourceObject("Text", "UnitLen1").ToString();
            string inchUnit = HttpContext.GetGlobalResourceObject("Text", "UnitLen2").ToString();

            if (!string.IsNullOrEmpty(feet))
            {
                retValue = feet + feetUnit;
            }
            // ("5", "3") gives "5" + feet unit + " 3" + inch unit. With feet empty, the result
            // starts with the space before the inches.
            if (!string.IsNullOrEmpty(inch))
            {
                retValue = retValue + " " + inch + inchUnit;
            }
            return retValue;
        }
        /// <summary>
        /// Convert Feet and Inch to double
        /// </summary>
        public static double convertFeetInchToDouble(string feet, string inch)
        {
            double retValue = 0;
            if (!string.IsNullOrEmpty(feet))
            {
                // Both parts must be integer text, and zero or negative parts add nothing. ("5",
                // "6") gives 5 + 6/12 = 5.5.
                if (Convert.ToInt32(feet) > 0)
                    retValue = Convert.ToInt32(feet);
            }
            if (!string.IsNullOrEmpty(inch))
            {
                if (Convert.ToInt32(inch) > 0)
                    retValue = retValue + (Convert.ToDouble(inch) / 12);
            }
            return retValue;
        }

        /// <summary>
        /// Set dropdown list value
        /// </summary>
        public static void DropDownListSetValue(DropDownList dropDownList, string value)
        {
            // Setting SelectedValue to a value not in the list throws ArgumentOutOfRangeException.
            // The value is therefore checked first, and an unknown value clears the selection
            // instead.
            if (dropDownList.Items.FindByValue(value) != null)
                dropDownList.SelectedValue = value;
            else
                dropDownList.ClearSelection();
        }

        /// <summary>
        /// Set texbox value
        /// </summary>
        public static void TextBoxSetValue(TextBox textbox, string value)
        {
            // Null shows as blank; other values lose surrounding whitespace.
            textbox.Text = (value == null) ? "" : value.Trim();
        }


        /// <summary>
        /// Set texbox value
        /// </summary>
        public static void TextBoxSetValue(TextBox textbox, int value)
        {
            // Zero shows as an empty box, so 0 cannot be told apart from no value.
            textbox.Text = (value == 0) ? "" : value.ToString();
        }

        /// <summary>
        /// amt to string
        /// </summary>
        public static string amtToString(double amt)
        {
            // The pattern gives group separators, exactly two decimals and at least one integer
            // digit: 1234.5 gives "$1,234.50" and 0 gives "$0.00". Separators follow the current
            // culture, and -5 gives "$-5.00".
            return "$" + amt.ToString("#,###,##0.00");
        }


        /// <summary>
        /// amt to string
        /// </summary>
        public static string amtToString(decimal amt)
        {
            return "$" + amt.ToString("#,###,##0.00");
        }


        /// <summary>
        /// amt to string
        /// </summary>
        public static string amtToString(string amt)
        {
            // Null or blank text becomes "$0.00" through ConvertToDecimal.
            decimal theAmt = ConvertToDecimal(amt);
            return "$" + theAmt.ToString("#,###,##0.00");
        }


        public static decimal ConvertToDecimal(string value)
        {
            // Null and blank text count as zero. Other text is parsed with the current culture and
            // throws FormatException if it is not numeric.
            if (value == null || value.Trim() == "")
                return decimal.Zero;
            return Convert.ToDecimal(value);
        }

        /// <summary>
        /// Weight to string retrievd from resource
        /// </summary>
        public static string weightToString(int weight)
        {
            String unit = "";
            // The unit suffix comes from the "Weight" resource of the current culture, and a zero
            // weight gives "" rather than "0".
            unit = HttpContext.GetGlobalResourceObject("Text", "Weight").ToString();
            if (weight != 0)
                return weight.ToString() + unit;
            return "";
        }

        /// <summary>
        /// Opens "File Download" dialogue box with the predefined file path 
        /// </summary>
        /// <param name="Response">Response object</param>
        /// <param name="filepath">file path</param>     
        public static void fileOpenSaveCancelDisplay(HttpResponse Response, string filepath)
        {
            // The name offered to the browser defaults to the file's own name.
            string downloadFileName = Path.GetFileName(filepath);
            fileOpenSaveCancelDisplay(Response, filepath, downloadFileName);
        }


        /// <summary>
        /// Opens "File Download" dialogue box with the predefined file path 
        /// </summary>
        /// <param name="Response">Response object</param>
        /// <param name="filepath">file path</param>
        /// <param name="downloadFileName">name that popup in "File Download" dialog box</param>
        public static void fileOpenSaveCancelDisplay(HttpResponse Response, string filepath, string downloadFileName)
        {

            FileInfo fileInfo = new FileInfo(filepath);

            if (fileInfo != null)
            {
                // Extension includes the leading dot, for example ".xlsx", which is the form the
                // comparisons below expect.
                string strFileToDwnl = fileInfo.Extension;

                WebClient fileDwnl = new WebClient();
                // DownloadData reads the whole file into memory. If the file cannot be read, it
                // throws before any cookie or header is written.
                byte[] bytes = fileDwnl.DownloadData(filepath);

                if (bytes != null)
                {
                    // The "ProcessCompleted" cookie carries the current UTC time, URL-encoded. It
                    // is readable by page script (HttpOnly false) and sent for the whole site
                    // (Path "/"), so script on any page can see it once the download response
                    // arrives.
                    HttpCookie cookie = new HttpCookie("ProcessCompleted", HttpUtility.UrlEncode(DateTime.UtcNow.ToString()));
                    cookie.HttpOnly = false;
                    cookie.Path = "/";
                    HttpContext.Current.Response.AppendCookie(cookie);

                    // Buffering holds the cookie, headers and file body together until Flush.
                    Response.Buffer = true;

                    // Ignoring case, ".txt" is sent as plain text, ".xls" and ".xlsx" as an Excel
                    // type, and every other extension as "application/unknown".
                    if (StringUtil.equalsIgnoreCase(strFileToDwnl, ".txt"))
                        Response.ContentType = "text/plain";
                    else if (StringUtil.equalsIgnoreCaseOr(strFileToDwnl, ".xls", ".xlsx"))
                        Response.ContentType = "application/vnd.ms-excel";
                    else
                        Response.ContentType = "application/unknown";

                    // "attachment" makes the browser offer to save or open the file under
                    // downloadFileName instead of showing it in the page.
                    Response.AddHeader("content-disposition", "attachment;filename=" + downloadFileName);
                    Response.WriteFile(filepath);
                    Response.Flush();
                    // Response.End stops the request after the flush, so code after a call to this
                    // method does not run when a file is sent.
                    Response.End();
                }
            }
        }

        /// <summary>
        /// Deserializes the TXN xml.
        /// </summary>
        public static CorrSQLs DeserializeXML()
        {
            // The path is resolved against the application root on every call, and nothing is
            // cached between calls.
            string path = HttpContext.Current.Server.MapPath("~/XML/CorrSQLs.xml");
            CorrSQLs corrSqls = new CorrSQLs();
            XmlDocument xmlDocument = new XmlDocument();
            xmlDocument.Load(path);
            // The loaded document's root element is fed to the serializer through an
            // XmlNodeReader, so it must match the root the CorrSQLs type expects.
            XmlNodeReader reader = new XmlNodeReader(xmlDocument.DocumentElement);

            XmlSerializer serializer = new XmlSerializer(corrSqls.GetType());
            return (CorrSQLs)serializer.Deserialize(reader);
        }

        /// <summary>
        /// Makes a shallow copy: a new instance is created with the type's parameterless
        /// constructor, and each public property value is copied. Reference-type properties
        /// therefore end up shared by both objects. Every public property must be readable and
        /// writable, and fields are not copied.
        /// </summary>
        public static object MakeClone(object mainObject)
        {
            object retValue = Activator.CreateInstance(mainObject.GetType());

            foreach (var item in mainObject.GetType().GetProperties())
            {
                System.Reflection.PropertyInfo prop = (System.Reflection.PropertyInfo)item;
                prop.SetValue(retValue, prop.GetValue(mainObject, null), null);
            }
            return retValue;
        }
        /// <summary>
        /// Uses 2.205 lb per kg, so 100 kg gives 220.5. Zero or negative input gives 0.
        /// </summary>
        public static double ConvertKgToLbs(double kg)
        {
            if (kg > 0)
            {
                return kg * 2.205;
            }
            return 0;
        }
        /// <summary>
        /// Inverse of ConvertKgToLbs with the same factor, so 220.5 lb gives 100. Zero or negative
        /// input gives 0.
        /// </summary>
        public static double ConvertLbsToKg(double Lbs)
        {
            if (Lbs > 0)
            {
                return Lbs / 2.205;
            }
            return 0;
        }
        /// <summary>
        ///  Convert Meter to Feet
        /// </summary>
        /// <param name="Meter">Meter value</param>
        public static double MeterToFeet(int Meter)
        {
            // The result is floored to whole feet: 10 m is about 32.81 ft and gives 32.
            return Math.Floor((Meter / 0.3048));
        }
        /// <summary>
        /// Convert Feet to Meter
        /// </summary>
        /// <param name="Feet">Feet value</param>
        public static double FeetToMeter(int Feet)
        {
            // Floored to whole metres: 10 ft is 3.048 m and gives 3.
            return Math.Floor((Feet * 0.3048));
        }
        /// <summary>
        /// Convert Centimeter to Inch
        /// </summary>
        /// <param name="Centimeter">Centimeter value</param>
        public static double CentimeterToInch(int Centimeter)
        {
            // Floored to whole inches: 100 cm is about 39.37 in and gives 39.
            return Math.Floor((Centimeter / 2.54));
        }
        /// <summary>
        /// Convert Inch to Centimeter
        /// </summary>
        /// <param name="Inch">Inch value</param>
        public static double InchToCentimeter(int Inch)
        {
            // Floored to whole centimetres: 10 in is 25.4 cm and gives 25.
            return Math.Floor((Inch * 2.54));
        }

        /// <summary>
        /// Convert Meter and Centimeter to Feet or Inch
        /// </summary>
        /// <param name="MeterCentimeter">Meter And Centimeter value</param>
        public static double ConvertMeterCmToFeetIn(double MeterCentimeter)
        {
            // The metre value, with centimetres in its fraction, becomes whole centimetres, then
            // whole inches, then whole feet: 2.5 gives 250 cm, 98 in and 8 ft. Convert.ToInt32
            // rounds to the nearest integer rather than truncating.
            return Math.Floor((CentimeterToInch(Convert.ToInt32(MeterCentimeter * 100)) / 12));
        }

        /// <summary>
        /// Convert Meter and Centimeter to Feet or Inch
        /// </summary>
        /// <param name="Meter">Meter value</param>
        /// <param name="Centimeter">Centimeter value</param>
        public static double ConvertMeterCmToFeetIn(int Meter, int Centimeter)
        {
            double Totlenth = 0;
            double meter = MeterToFeet(Meter);

            // Example: 2 m 50 cm is 250 cm, which floors to 98 in and then to 8 ft. The leftover
            // inches are dropped.
            Totlenth = CentimeterToInch(Meter * 100 + Centimeter);

            // The total length in centimetres becomes whole inches, and then whole feet.
            return Math.Floor(Totlenth / 12);

        }

        /// <summary>
        /// Convert meter and Centimeter to Feet or Inch
        /// </summary>
        /// <param name="Meter">Meter value</param>
        /// <param name="Centimeter">Centimeter value</param>
        public static double ConvertMeterCmToDouble(int Meter, int Centimeter)
        {
            // (Meter * 100 + Centimeter) / 100 is integer division done before the cast, so only
            // whole metres remain: 2 m 75 cm gives 2.
            return Math.Floor((double)((Meter * 100 + Centimeter) / 100));
        }



        /// <summary>
        /// Convert Feet and Inch to Meter and Centimeter      
        /// </summary>
        /// <param name="Feet">feet value</param>
        /// <param name="Inch">inch Value</param>
        public static double ConvertFeetInToMeterCm(int Feet, int Inch)
        {
            double Totlenth = 0;
            double meter = FeetToMeter(Feet);
            // Example: 8 ft 2 in is 98 in, which floors to 248 cm and then to 2 m.
            Totlenth = InchToCentimeter(Feet * 12 + Inch);
            // The total length in inches becomes whole centimetres, and then whole meters.
            return Math.Floor(Totlenth / 100);
        }

        /// <summary>
        /// Splits a distance's text at its decimal point into [feet, inches], reading the digits
        /// after the point as a whole number: 12.6 gives [12, 6]. The split relies on ToString
        /// using '.' as the decimal separator of the current culture.
        /// </summary>
        public static List<int> convertFtIn(double distance)
        {
            //return decimal values in List 0 - feet, 1 - inches
            List<int> ft_in = new List<int>();
            string strDistance = distance.ToString();
            char dot = '.';
            string[] aString = strDistance.Split(dot);
            int feet = 0;
            int inches = 0;


            if (aString.Length >= 2)
            {
                feet = Convert.ToInt32(aString[0]);
                inches = Convert.ToInt32(aString[1]);
                ft_in.Add(feet);
                ft_in.Add(inches);
            }
            else if (strDistance.Contains("."))
            {
                string[] strssr = (strDistance.Split(dot));
                feet = Convert.ToInt32(strssr[0]);
                inches = Convert.ToInt32(strssr[1]);
                ft_in.Add(feet);
                ft_in.Add(inches);
            }
            else
            {
                // Without a decimal point, the whole text is the feet value and inches are 0, so
                // 12 gives [12, 0].
                feet = Convert.ToInt32(strDistance);
                inches = 0;
                ft_in.Add(feet);
                ft_in.Add(inches);
            }
            return ft_in;
        }

        /// <summary>
        /// changes the mm value to string with unit 
        /// </summary>  
        /// <param name="mm">mm value</param>
        public static string convertMmToString(string mm)
        {
            string unit = "";
            // Empty input gives "" and skips the resource lookup. Other input must be integer
            // text, so "007" gives "7" followed by the "UnitLen3" unit.
            if (!StringUtil.equalsIgnoreCase(mm, string.Empty))
            {
                unit = HttpContext.GetGlobalResourceObject("Text", "UnitLen3").ToString();

            }

            if (mm != "")
            {
                return Convert.ToInt32(mm).ToString() + unit;
            }
            return "";
        }
        /// <summary>
        /// changes the double value to string with unit ft,inc. 
        /// </summary>
        /// <param name="value">value in inches</param>
        public static string ConvertdoubleToFeetInch(double value)
        {
            double value1 = 0;
            // value is in inches and the sign is dropped. 30 gives 2.5, so the result is "2' 6"".
            // The inch part is the fraction left after the whole feet.
            value1 = Math.Abs(value / 12);
            // A whole-foot result prints only feet, so 24 gives "2'". Otherwise the floored feet
            // are printed with the leftover fraction times 12 as inches, and that inch figure can
            // carry a fraction.
            if (Math.Round(value1, 0) == value1)
                return value1.ToString() + "'";
            else
                return Math.Floor(value1).ToString() + "' " + ((value1 - Math.Floor(value1)) * 12).ToString() + "\"";
        }

        /// <summary>
        /// Formats "feet.inches" style text. When ODOWSettings.MetricUnit is "Y", the parts get the
        /// "UnitLen1" and "UnitLen2" resource units; otherwise they get ' and " marks. "0", null
        /// and "" give "".
        /// </summary>
        public static string formatFtInMCm(string value)
        {
            string returnValue = "";
            char dot = '.';
            if (ODOWSettings.MetricUnit == "Y")
            {
                if (value != "0" && value != null && value != "")
                {
                    string[] aString = value.Split(dot);

                    if (aString.Length >= 2)
                    {
                        // "2.50" gives "2" + first unit + " 50" + second unit, because the digits
                        // after the dot are kept as text.
                        returnValue = aString[0] + HttpContext.GetGlobalResourceObject("Text", "UnitLen1").ToString() + " " + aString[1] + HttpContext.GetGlobalResourceObject("Text", "UnitLen2").ToString();
                    }
                    else if (value.Contains("."))
                    {
                        string[] strssr = (value.Split(dot));
                        returnValue = strssr[0] + HttpContext.GetGlobalResourceObject("Text", "UnitLen1").ToString() + " " + aString[1] + HttpContext.GetGlobalResourceObject("Text", "UnitLen2").ToString();
                    }
                    else
                        returnValue = value + HttpContext.GetGlobalResourceObject("Text", "UnitLen1").ToString() + " 0" + HttpContext.GetGlobalResourceObject("Text", "UnitLen2").ToString();
                }
            }
            else
            {
                if (value != "0" && value != null && value != "")
                {
                    string[] aString = value.Split(dot);
                    if (aString.Length >= 2)
                    {
                        // Inch digits are padded on the right to two places: "12.5" gives 12'50"
                        // and "12.05" gives 12'05". Text without a dot, such as "12", gives 12'0".
                        returnValue = aString[0] + "'" + aString[1].PadRight(2, '0') + "\"";
                    }
                    else if (value.Contains("."))
                    {
                        returnValue = value.Replace('.', '\'');
                        returnValue += "\"";
                    }
                    else
                        returnValue = value + "'0\"";
                }
            }
            return returnValue;
        }


        /// <summary>
        /// Formats "metres.centimetres" text with the "UnitLen1" and "UnitLen2" units. A single
        /// digit after the dot gets a trailing zero. "0", null and "" give "", and a value without
        /// a dot shows 0 in the second unit.
        /// </summary>
        public static string formatMCm(string value)
        {
            string returnValue = "";
            char dot = '.';
            string extraZero = "";
            if (value != "0" && value != null && value != "")
            {
                string[] aString = value.Split(dot);
                if (aString.Length >= 2)
                {
                    // Example: "2.5" gives "2" + first unit + " 50" + second unit, while "2.05"
                    // keeps "05".
                    if (aString[1].Length == 1) extraZero = "0";
                    returnValue = aString[0] + HttpContext.GetGlobalResourceObject("Text", "UnitLen1").ToString() + " " + aString[1] + extraZero + HttpContext.GetGlobalResourceObject("Text", "UnitLen2").ToString();
                }
                else if (value.Contains("."))
                {
                    string[] strssr = (value.Split(dot));
                    if (strssr[1].Length == 1)
                        extraZero = "0";
                    returnValue = strssr[0] + HttpContext.GetGlobalResourceObject("Text", "UnitLen1").ToString() + " " + aString[1] + extraZero + HttpContext.GetGlobalResourceObject("Text", "UnitLen2").ToString();
                }
                else
                    returnValue = value + HttpContext.GetGlobalResourceObject("Text", "UnitLen1").ToString() + " 0" + HttpContext.GetGlobalResourceObject("Text", "UnitLen2").ToString();
            }
            return returnValue;
        }

        /// <summary>
        /// changes phoneno to (xxx)xxx-xxxx format.
        /// </summary>
        public static string convertPhoneNo(string phoneNo)
        {
            // phoneNo must be non-null. Blank text, and numeric text whose value is zero such as
            // "000", become "".
            if (phoneNo.Trim() == "" || (StringUtil.isNumeric(phoneNo) && Convert.ToInt64(phoneNo) == 0))
            {
                phoneNo = "";
            }
            else if (phoneNo.Length > 6)
            {
                // Text longer than six characters is split by position, whatever its characters:
                // "1234567890" gives "(123) 456-7890", and characters past the tenth stay in the
                // last group. Shorter text is returned unchanged.
                phoneNo = "(" + phoneNo.Substring(0, 3) + ") " + phoneNo.Substring(3, 3) + "-" + phoneNo.Substring(6, phoneNo.Length - 6);
            }
            return phoneNo;
        }

        /// <summary>
        /// Branches on pdfOrPrint. "D", "X" and "C" store the file path and title in the session
        /// and register a popup script for DisplayPage.aspx; "P" registers a client-side print
        /// call; any other value throws. The returned text is the configured message for the chosen
        /// action, with reportTitle as its first argument.
        /// </summary>
        public static string ShowOrPrintReport(Control page, string fileFullPath, string reportTitle, String pdfOrPrint, string DisplayPageRelativeDirectory)
        {
            string msg = "";
            if ((pdfOrPrint == "D") || (pdfOrPrint == "X"))
            {
                // The path and title go into the session; the popup script is built only from the
                // page name, directory and title.
                ODOWSettings.SessionContext.CurrentData = fileFullPath;
                ODOWSettings.SessionContext.ReportTitle = reportTitle;

                // false tells ScriptManager not to wrap the string in script tags. A second block
                // with the same type and the "NewScript" key in one request is ignored.
                ScriptManager.RegisterClientScriptBlock(page, page.GetType(), "NewScript", ODOWConstants.GiveJavascriptStringForPopup("DisplayPage.aspx", DisplayPageRelativeDirectory, reportTitle), false);
                msg = string.Format(IrpSettings.ErrorMessages("GEN4243"), reportTitle);
            }
            else if (pdfOrPrint == "P")
            {
                string fileName = Path.GetFileName(fileFullPath);
                // The directory part gets a trailing backslash before it is passed to the print
                // call.
                string filePath = Path.GetDirectoryName(fileFullPath) + "\\";

                // Backslashes in the directory are doubled so they survive the single-quoted
                // JavaScript string. true tells ScriptManager to add the script tags for this
                // startup script.
                ScriptManager.RegisterStartupScript(page, page.GetType(), "PrintDoc", "window.external.WebReq_PrintMCSDoc('" + fileName + "', '" + reportTitle + "', 'True', '" + filePath.Replace("\\", "\\\\") + "');", true);
                msg = string.Format(IrpSettings.ErrorMessages("GEN4275"), reportTitle);
            }


            else if (pdfOrPrint == "C")
            {
                ODOWSettings.SessionContext.CurrentData = fileFullPath;
                ODOWSettings.SessionContext.ReportTitle = reportTitle;

                ScriptManager.RegisterClientScriptBlock(page, page.GetType(), "NewScript", ODOWConstants.GiveJavascriptStringForPopup("DisplayPage.aspx", DisplayPageRelativeDirectory, reportTitle), false);
                msg = string.Format(IrpSettings.ErrorMessages("GEN4243"), reportTitle);



            }
            else
            {
                throw new Exception("This method is for display and print report only.");
            }
            return msg;
        }

        /// <summary>
        /// Each field holds a string equal to its own name.
        /// </summary>
        public class OOHelpPageName
        {
            public static string GENERAL = "GENERAL";
            public static string LOAD = "LOAD";
            public static string SVC = "SVC";
            public static string BILLING = "BILLING";
            public static string WEB_PROCESSING_SUBMIT = "WEB_PROCESSING_SUBMIT";
            public static string WIP = "WIP";
            public static string ENQUIRY = "ENQUIRY";
        }

        /// <summary>
        /// For each distinct PAGE value under HELP/ITEM/PAGELIST in ~/XML/help.xml, builds an
        /// English script from CONTENT and a French one from CONTENT_FR. Each script declares
        /// helpDic and assigns one entry per ID, and both are cached by page and language with a
        /// dependency on help.xml, so editing the file drops them. Each ITEM needs a PAGELIST, and
        /// an item listed for a page also needs ID, CONTENT and CONTENT_FR, since their values are
        /// read without null checks.
        /// </summary>
        public static void CreateOOHelpCatch()
        {
            XDocument xdoc = XDocument.Load(HttpContext.Current.Server.MapPath(@"~/XML/help.xml"));
            string v = string.Empty;
            string v1 = string.Empty;

            // Distinct makes each page's scripts get built once, even when several items list that
            // page.
            foreach (var item in xdoc.Element("HELP").Elements("ITEM").Elements("PAGELIST").Elements("PAGE").Select(a => a.Value).Distinct())
            {
                StringBuilder strQuery = new StringBuilder();
                strQuery.Append("var helpDic = [];");
                StringBuilder strQueryFrench = new StringBuilder();
                strQueryFrench.Append("var helpDic = [];");

                // An item listed under several pages is written into the script of each of those
                // pages.
                foreach (XElement help in xdoc.Element("HELP").Elements("ITEM").Where(a => a.Element("PAGELIST").Elements("PAGE").Any(b => b.Value == item)))
                {


                    // Line breaks are removed so each entry fits on one line of script.
                    // Backslashes and double quotes in the content, and backslashes and single
                    // quotes in the ID, are escaped.
                    System.Text.RegularExpressions.Regex rgx = new System.Text.RegularExpressions.Regex("(\r\n|\r|\n)");

                    // No space is put in place of a break, so content "a", a new line, then "b"
                    // becomes "ab".
                    var contnetvalue = rgx.Replace(help.Element("CONTENT").Value, "");
                    var contnetvalueTemp = rgx.Replace(help.Element("CONTENT_FR").Value, "");

                    // Backslashes are escaped before quotes so the backslashes added for quotes
                    // are not doubled again: ID a'b becomes 'a\'b', and content "hi" in double
                    // quotes becomes \"hi\".
                    strQuery.Append("\r\nhelpDic['" + help.Element("ID").Value.Trim().Replace("\\", "\\\\").Replace("'", "\\'") + "'] = \"" + contnetvalue.Trim().Replace("\\", "\\\\").Replace("\"", "\\\"") + "\";");
                    strQueryFrench.Append("\r\nhelpDic['" + help.Element("ID").Value.Trim().Replace("\\", "\\\\").Replace("'", "\\'") + "'] = \"" + contnetvalueTemp.Trim().Replace("\\", "\\\\").Replace("\"", "\\\"") + "\";");
                }

                // v and v1 hold the current page's two scripts and are replaced on each pass.
                v = strQuery.ToString();
                v1 = strQueryFrench.ToString();
                // The key is the page value, "_" and the English preference constant; the French
                // key below is built the same way.
                String cacheKey = item.ToString() + "_" + Constants.LanguagePreferences.ENGLISH;
                // An existing entry is replaced in place with the same dependency on help.xml.
                if (HttpRuntime.Cache[cacheKey] != null)
                {
                    HttpRuntime.Cache.Insert(cacheKey, v, new CacheDependency(HttpContext.Current.Server.MapPath(@"~/XML/help.xml")));
                }
                else
                {
                    // Cache.Add does not replace an existing entry, which is why existing keys
                    // take the Insert branch. New entries never expire by time and stay until
                    // help.xml changes or the cache evicts them; the removal callback does
                    // nothing, and each entry gets its own CacheDependency.
                    HttpRuntime.Cache.Add(cacheKey, v, new CacheDependency(HttpContext.Current.Server.MapPath(@"~/XML/help.xml")),
                      Cache.NoAbsoluteExpiration,
                      Cache.NoSlidingExpiration, CacheItemPriority.Normal, new CacheItemRemovedCallback((a, b, c) => { }));
                }

                // The French script is cached with the same insert-or-add steps under its own key.
                String cacheKeyForChangedCulture = item.ToString() + "_" + Constants.LanguagePreferences.FRENCH;
                if (HttpRuntime.Cache[cacheKeyForChangedCulture] != null)
                {
                    HttpRuntime.Cache.Insert(cacheKeyForChangedCulture, v1, new CacheDependency(HttpContext.Current.Server.MapPath(@"~/XML/help.xml")));
                }
                else
                {
                    HttpRuntime.Cache.Add(cacheKeyForChangedCulture, v1, new CacheDependency(HttpContext.Current.Server.MapPath(@"~/XML/help.xml")),
                      Cache.NoAbsoluteExpiration,
                      Cache.NoSlidingExpiration, CacheItemPriority.Normal, new CacheItemRemovedCallback((a, b, c) => { }));
                }
            }
        }
    }

}
