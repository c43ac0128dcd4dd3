namespace GenUtil
{
    using GenUtil.Util;
    using System;
    using System.Collections.Generic;
    using System.Web;

    /// <summary>
    /// Summary description for IRPConstants.
    /// </summary>
    public class IRPConstants
    {
        /// <summary>
        /// Starts with "~", the ASP.NET marker for the application root, so it has to pass through
        /// a URL resolver before a browser can use it. The trailing slash lets a file name be
        /// appended directly, so "~/openfiles/images/" plus "a.gif" needs no extra separator.
        /// Because this is a static field rather than a const, it is read at run time, and any code
        /// that assigns to it changes the value for every later request in the application domain.
        /// </summary>
        public static string TransactTabImagesUrl = "~/openfiles/images/";
        /// <summary>
        /// The value begins with a space, and the summary title on the next line also has two
        /// spaces after its first word. Those spaces are part of the text, so an exact comparison
        /// or dictionary lookup against a trimmed copy will not match. Like the other report titles
        /// here, this is a mutable static field and not a const, so it cannot be used as a switch
        /// case label.
        /// </summary>
        public static string DAILY_RECEIPT_REPORT = " IRP DAILY DETAIL REPORT";
        public static string DAILY_SUMMARY_RECEIPT_REPORT = " IRP  SUMMARY DAILY RECEIPT REPORT";
        public static string DAILY_PREPAYMENT_REPORT = "DAILY RECEIPT PRE-PAYMENTS";
        public static string DAILY_REFUND_REPORT = "DAILY REFUND REPORT";
        /// <summary>
        /// Static like the titles above it. Because it is not const, it cannot appear in a switch
        /// case label or an attribute argument, and callers read the current field value each time
        /// instead of a copy fixed at build time.
        /// </summary>
        public static string IRP_PAYMENT = "FOR IRP PAYMENT";
        /// <summary>
        /// From here on most fields are const, and the compiler copies each const value into every
        /// assembly that uses it. Changing a value here therefore only reaches another project once
        /// that project is rebuilt. Going by the field names, the plate codes form a three-state
        /// flag: "N" for not required, "Y" for required and "A" for complete.
        /// </summary>
        public const string PLATE_ASSIGN_NOT_REQUIRED = "N";
        public const string PLATE_ASSIGN_REQUIRED = "Y";
        public const string PLATE_ASSIGN_COMPLETE = "A";
        /// <summary>
        /// The sticker flags reuse exactly the plate letters "N", "Y" and "A". A variable or column
        /// that holds one of these letters cannot by itself show whether it belongs to the plate
        /// set or the sticker set; only the field chosen at the point of comparison decides which
        /// meaning is tested.
        /// </summary>
        public const string STICKER_ASSIGN_NOT_REQUIRED = "N";
        public const string STICKER_ASSIGN_REQUIRED = "Y";
        public const string STICKER_ASSIGN_COMPLETE = "A";
        /// <summary>
        /// Registration status codes are three upper-case letters each. The == operator on strings
        /// compares ordinally and is case-sensitive, so a stored "act" would not equal
        /// REG_ACTIVE_STATUS_FOR_CREDENTIAL.
        /// </summary>
        public const string REG_ACTIVE_STATUS_FOR_CREDENTIAL = "ACT";
        /// <summary>
        /// Although both names say ACTIVE, the vehicle-maintenance code is "SUP" and the credential
        /// code is "ACT". The two never compare equal, so a check for an active registration must
        /// pick the field that matches its context.
        /// </summary>
        public const string REG_ACTIVE_STATUS_FOR_VEHICLE_MAINTENANCE = "SUP";
        public const string REG_NONE_STATUS_FOR_CREDENTIAL = "NON";
        public const string REG_TA_STATUS_FOR_CREDENTIAL = "TMP";
        /// <summary>
        /// An int constant with the value 55000. Because it is const, every caller compiled against
        /// it holds 55000 as a literal, so editing it here changes nothing in a caller until that
        /// caller is recompiled.
        /// </summary>
        public const int VALIDATE_DOCUMENT_WEIGHT = 55000;
        /// <summary>
        /// Inventory states are three-letter codes: "CAN", "ISS" and "EOU". None of them equals
        /// another constant at this level, so a value read back can be matched to exactly one
        /// field.
        /// </summary>
        public const string INVENTORY_STATUS_AFTER_PAYMENT_CANCEL = "CAN";
        public const string INVENTORY_STATUS_AFTER_PAYMENT = "ISS";
        public const string INVENTORY_STATUS_UNDO_VEHICLE_CANCEL = "EOU";
        /// <summary>
        /// Stored as an int rather than a string, so callers can use it directly in arithmetic or
        /// comparisons. Changing it alters those results with no compile-time warning, because
        /// nothing here limits its range.
        /// </summary>
        public const int RENEWAL_MLG_EFF_MM = 4;
        public const string TAG = "TG";
        /// <summary>
        /// The invoice status "I" and the intermediate status "F" are single letters. Neither
        /// letter is reused by another top-level constant in this class, unlike "N", "Y" and "A",
        /// which appear in more than one set.
        /// </summary>
        public const string IRP_INVOICE_STATUS = "I";
        public const string IRP_INTERMIDIATE_STATUS = "F";
        /// <summary>
        /// These four keys use different letter case: DISPLAY_PAGE_IN_REPRINT holds
        /// "DisplayPageinReprint" with a lower-case "i", while the others use "In". An ordinal
        /// lookup with retyped text would miss a key spelled in another case, so callers should
        /// always refer to the field.
        /// </summary>
        public const string DISPLAY_PAGE_IN_PAYMENT = "DisplayPageInPayment";
        public const string DISPLAY_PAGE_IN_ERRORCORRECTION_PAYMENT = "DisplayPageInErrorcorrectionPayment";
        public const string DISPLAY_PAGE_IN_REPRINT = "DisplayPageinReprint";
        public const string DISPLAY_POPUP_IN_MAIN_PAGE = "DisplayPopUpInMainPage";
        /// <summary>
        /// Lock and unlock form a pair of single letters, "L" and "U". Nothing here restricts a
        /// stored value to these two, so a test for one of them should not assume that every other
        /// value means the other.
        /// </summary>
        public const string INVENTORY_LOCK = "L";
        public const string INVENTORY_UNLOCK = "U";
        /// <summary>
        /// "A" marks audit and "E" marks error correction. "A" is also the plate and sticker
        /// complete code above, so a column or parameter that could carry either kind must be read
        /// with the field that belongs to its context.
        /// </summary>
        public const string AUDIT_TYPE_IND = "A";
        public const string ERRORCORRECTION_TYPE_IND = "E";
        /// <summary>
        /// Convert.ToChar(128) returns the char whose numeric code is 128 (U+0080), a C1 control
        /// character. The field is static but not readonly, so it is set when the class is
        /// initialised, but any code may later reassign it for the whole process. When written out
        /// as UTF-8, this character takes two bytes, not one, which matters wherever byte lengths
        /// are counted.
        /// </summary>
        public static char CmndStrSep = Convert.ToChar(128);
        /// <summary>
        /// A single shared List instance is seen by every request. List&lt;T&gt; is not safe for
        /// concurrent writes. Contains uses default string equality, which is ordinal and
        /// case-sensitive, so "N" is found but "n" is not. Adding or removing items changes the
        /// answer for every later caller in the process.
        /// </summary>
        public static List<string> NJ82AllowFuelType = new List<string>() { "N", "R", "U" };
        /// <summary>
        /// The single letter "N", a const, so callers hold the literal itself rather than a
        /// reference to this field.
        /// </summary>
        public const string FROMANTENAPRINTFLAG = "N";
        /// <summary>
        /// In a .NET custom format string, "/" stands for the culture's date separator rather than
        /// a literal slash. Formatting with this pattern under a culture whose separator is "." or
        /// "-" therefore produces that character instead. Passing CultureInfo.InvariantCulture, or
        /// escaping the slash as "dd'/'MM'/'yyyy", keeps the slash. Day comes before month, so
        /// reading such text with a month-first pattern swaps the two parts for day values 1 to 12
        /// and fails for days above 12.
        /// </summary>
        public const string DateFormat = "dd/MM/yyyy";
        /// <summary>
        /// Matches the separator written into DateFormat. Splitting a formatted string on it gives
        /// three parts, in the order day, month, year, but only when the text was produced with a
        /// real slash as the separator.
        /// </summary>
        public const string DateSeparator = "/";
        /// <summary>
        /// The prefix ends in an underscore, so a value appended directly stays visibly separated
        /// from it. For example, appending the text "X1" gives "PROOF_OF_PRORATE_VIN_X1".
        /// </summary>
        public const string ProofOfProrateFileNamePrefix = "PROOF_OF_PRORATE_VIN_";
        /// <summary>
        /// A fixed upper-case user id. Matching it against stored ids with == requires the stored
        /// text to have exactly the same case, because that comparison is ordinal.
        /// </summary>
        public const string ConvertedDataUserid = "IRPCONVERT";
        /// <summary>
        /// The compile-time length 16. ConvertedDataUserid above has 10 characters, so it fits a
        /// field sized by this constant with 6 characters to spare.
        /// </summary>
        public const int UserIdLength = 16;

        /// <summary>
        /// Returns JavaScript source without a surrounding script element. The script works out the
        /// usable viewport, opens folderName plus url in a popup named windowName after 500 ms and
        /// focuses it, and clears the page's loading indicators straight away. The url, folderName
        /// and windowName arguments are placed between single quotes with no escaping, so none of
        /// them may contain a quote or a backslash. A null url throws NullReferenceException at the
        /// Replace call. Because browsers find windows by name, repeated calls with the default
        /// "Inquiry" load into one window instead of opening new ones.
        /// </summary>
        public static string myFunction(string url, string folderName, string windowName = "Inquiry")
        {
            // Starts empty and is placed after the two measuring fragments below, so at that point
            // it adds nothing but a trailing space.
            string script = "";
            // Declares browser and viewportheight in the generated code. viewportheight first
            // takes the parent document's clientHeight, then window.innerHeight where the browser
            // defines it. Only when innerHeight is undefined does it fall back to the parent's
            // clientHeight minus 40, if that height is non-zero, or else to the body's
            // clientHeight. The browser variable set here is read by a branch added later, so this
            // fragment must stay ahead of that branch.
            string heightScript = "var browser = navigator.appName; var viewportheight = window.parent.document.documentElement.clientHeight; if (typeof window.innerHeight !== 'undefined') { viewportheight = window.innerHeight; } else if (typeof window.parent.document.documentElement !== 'undefined' && typeof window.parent.document.documentElement.clientHeight !== 'undefined' && window.parent.document.documentElement.clientHeight !== 0) { viewportheight = window.parent.document.documentElement.clientHeight-40; } else { viewportheight = document.getElementsByTagName('body')[0].clientHeight; }";
            // Uses the same fallback chain for width, except that the parent branch subtracts
            // nothing where the height chain subtracts 40. This fragment declares only
            // viewportwidth, so it does not depend on the height fragment.
            string widthScript = "var viewportwidth = window.parent.document.documentElement.clientWidth; if (typeof window.innerWidth !== 'undefined') { viewportwidth = window.innerWidth; } else if (typeof window.parent.document.documentElement !== 'undefined' && typeof window.parent.document.documentElement.clientWidth !== 'undefined' && window.parent.document.documentElement.clientWidth !== 0) { viewportwidth = window.parent.document.documentElement.clientWidth; } else { viewportwidth = document.getElementsByTagName('body')[0].clientWidth; }";
            // Runs in the page as soon as the script is evaluated, not inside the timer. When the
            // page defines intCountPageRequestManager, it increments that counter, resets both
            // counters to 0 if intCountShowProgress is above 0, removes .modal-loading elements
            // and hides .loading ones. It relies on jQuery ($) being loaded. intCountShowProgress
            // has no typeof guard, so any page that defines the first counter must also define the
            // second.
            string hideProgressScript = "  if (typeof intCountPageRequestManager != 'undefined') { intCountPageRequestManager++; if (intCountShowProgress > 0) {intCountPageRequestManager = 0; intCountShowProgress = 0;}$(\".modal-loading\").remove();$(\".loading\").hide();}";

            // Removes every "~", not just a leading one. An app-relative path such as
            // "~/Account/AccountDetails.aspx" becomes "/Account/AccountDetails.aspx" before
            // folderName is put in front of it, so folderName "/irp" gives
            // "/irp/Account/AccountDetails.aspx". Paths that already start with "/" pass through
            // unchanged.
            url = url.Replace("~", string.Empty);
            // Height comes first because it declares the browser variable that the size branch
            // below reads. The spaces between the parts keep the statements separate in the
            // generated code.
            script = heightScript + " " + widthScript + " " + script;
            // The window size leaves room around the popup. For a viewport of 900 by 1200 pixels,
            // this gives vH 800 and vW 1190. Top and left stay at 0 for any browser whose appName
            // matches neither branch below.
            script += "var vH = viewportheight - 100; var vW = viewportwidth - 10;  var vT = 0; var vL = 0;";
            // For "Netscape", the appName that current browsers report, vH becomes viewport minus
            // 85 and the top offset becomes the parent window's screenY plus 185, so screenY 20
            // places the popup at 205. "Microsoft Internet Explorer" keeps vH and takes its
            // offsets from parentWindow.screenTop plus 25 and screenLeft. Redeclaring vH with var
            // only reassigns it, since var is not block-scoped.
            script += "if (browser === 'Netscape') { var vH = viewportheight - 85; vT = window.parent.document.defaultView.screenY + 185; vL = window.parent.document.defaultView.screenX; } else if (browser === 'Microsoft Internet Explorer') { vT = document.parentWindow.screenTop + 25; vL = document.parentWindow.screenLeft; }";
            // The open call is wrapped in setTimeout with a 500 ms delay. The features string sets
            // size, position, scrollbars, status and resizing, and turns the toolbar and menu bar
            // off. focus() is called on the returned window; if a popup blocker makes window.open
            // return null, that call throws inside the timer callback and no popup appears.
            script += "setTimeout(function(){window.open('" + folderName + url + "', '" + windowName + "', 'height=' + vH + ',width=' + vW + ',scrollbars=yes,status=yes,left=' + vL + ',top=' + vT + ', toolbar=no,menubar=no,location=center,resizable=yes','True').focus();},500);";
            // Appended last, but it executes before the popup opens, because everything outside
            // the setTimeout callback runs as soon as the script is evaluated.
            script += hideProgressScript;
            return script;
        }

        /// <summary>
        /// Returns a complete script element, unlike myFunction's bare fragment, and chooses its
        /// form from the session. A session flagged as coming from the Phoenix client gets a call
        /// into window.external; any other session gets a full-screen browser window. folderName is
        /// used only in the browser branch. titleName reaches the page only in the Phoenix branch,
        /// while the browser branch stores it on the session instead. Every argument is placed
        /// between single quotes without escaping, so none may contain a quote or backslash.
        /// </summary>
        public static string GiveJavascriptStringForPopup(string url, string folderName, string titleName)
        {
            string script = "";
            // The flag is read from the shared session context on every call, so the same url can
            // produce different script for different sessions.
            if (UtilSettings.SessionContext.IsFromPhoenixClient)
            {
                // Builds an absolute address from GiveRootAppPath, a slash, url and a trailing
                // "?". url must therefore be relative to the application root, with no leading "~"
                // or "/", because nothing is stripped here. For example,
                // "Reprint/ProofOfProrate.aspx" ends up as root plus
                // "/Reprint/ProofOfProrate.aspx?". The call targets WebReq_OpenMCSPopup on
                // window.external; where window.external lacks that method, the call throws in the
                // page.
                script = "<script language='javascript' type='text/javascript'>window.external.WebReq_OpenMCSPopup('" + GiveRootAppPath() + "/" + url + "?','" + titleName + "');</script>";
            }
            else
            {
                // Only this branch writes titleName into the session's ReportTitle, and it does so
                // before building the script. Because the title is kept in session state rather
                // than in the script, a later call in the same session replaces it.
                UtilSettings.SessionContext.ReportTitle = titleName;
                // Opens a '_blank' window sized to window.screen.availHeight and availWidth at
                // position 0,0, 500 ms later, and focuses it. '_blank' opens a new window on every
                // call, unlike myFunction's named window. folderName and url are joined without
                // removing any "~", so together they must already form a path the browser can use.
                script = "<script language='javascript' type='text/javascript'>setTimeout(function(){window.open('" + folderName + url + "','_blank','height='+ window.screen.availHeight +',width='+ window.screen.availWidth +',scrollbars=yes,status=yes,left=0,top=0, toolbar=no,menubar=no,location=center,resizable=yes').focus();},500);</script>";
            }
            return script;
        }

        /// <summary>
        /// Returns AppUtil.getUrlScheme's result, then the host and any port of the current
        /// request, then the application's virtual path, with no trailing slash. For an http
        /// address, "//" is found at index 5, so hostStart is 7. With host "srv:81", the next "/"
        /// is at 13, giving the substring "srv:81"; ApplicationPath "/irp" then makes the result
        /// getUrlScheme() + "srv:81/irp". HttpContext.Current is null outside request processing,
        /// such as on a background thread, and there this throws NullReferenceException.
        /// </summary>
        public static string GiveRootAppPath()
        {
            // AbsoluteUri includes the scheme, host, any non-default port, path and query. Only
            // the text between "//" and the next "/" is kept, so the path and query of the current
            // page never reach the result.
            string absoluteUri = HttpContext.Current.Request.Url.AbsoluteUri;
            // Adding 2 skips the "//" after the scheme. For an https address the "//" sits at
            // index 6, so hostStart is 8.
            int hostStart = absoluteUri.IndexOf("//") + 2;
            // The first "/" after hostStart ends the host. An http absolute URI always carries a
            // path of at least "/", so this search finds a slash and the Substring below never
            // receives a negative length.
            int hostEnd = absoluteUri.IndexOf('/', hostStart);
            // ApplicationPath is "/" when the site runs at the server root; mapping that to ""
            // keeps the result from ending in a slash. Under a virtual directory it is something
            // like "/irp" and is appended as it is.
            string applicationPath = HttpContext.Current.Request.ApplicationPath == "/" ? "" : HttpContext.Current.Request.ApplicationPath;
            // The request's own scheme text before "//" is dropped and replaced by whatever
            // AppUtil.getUrlScheme returns, so the result follows that helper rather than the
            // scheme of this request. Callers add their own "/" before a page path, as
            // GiveJavascriptStringForPopup does.
            return AppUtil.getUrlScheme() + absoluteUri.Substring(hostStart, hostEnd - hostStart) + applicationPath;
        }

        /// <summary>
        /// Message keys whose value, in every group except the GEN group below, repeats the field
        /// name. The block from ENTCLT94 to ENTCLT113 is const, so those keys can serve as switch
        /// case labels and are inlined into callers. From ENTCLT0 onward the fields are static: the
        /// type initializer sets them before first use, any code can reassign them, and they must
        /// be compared with if/else rather than switch. Comparison with == is ordinal and
        /// case-sensitive.
        /// </summary>
        public static class ErrorMessages
        {
            public const string ENTCLT94 = "ENTCLT94";
            public const string ENTCLT95 = "ENTCLT95";
            public const string ENTCLT96 = "ENTCLT96";
            public const string ENTCLT97 = "ENTCLT97";
            public const string ENTCLT98 = "ENTCLT98";
            public const string ENTCLT99 = "ENTCLT99";
            public const string ENTCLT100 = "ENTCLT100";
            public const string ENTCLT101 = "ENTCLT101";
            public const string ENTCLT102 = "ENTCLT102";
            public const string ENTCLT103 = "ENTCLT103";
            public const string ENTCLT104 = "ENTCLT104";
            public const string ENTCLT105 = "ENTCLT105";
            public const string ENTCLT106 = "ENTCLT106";
            public const string ENTCLT107 = "ENTCLT107";
            public const string ENTCLT108 = "ENTCLT108";
            public const string ENTCLT109 = "ENTCLT109";
            public const string ENTCLT110 = "ENTCLT110";
            public const string ENTCLT111 = "ENTCLT111";
            public const string ENTCLT112 = "ENTCLT112";
            public const string ENTCLT113 = "ENTCLT113"; //KYU1017
            /// <summary>
            /// The ENTCLT prefix continues here as static fields without zero padding, so ENTCLT5
            /// is declared and "ENTCLT05" is not. ENTCLT73 is declared further down, next to
            /// IN12MSG01, so reading this list in number order can skip it.
            /// </summary>
            public static string ENTCLT0 = "ENTCLT0";
            public static string ENTCLT1 = "ENTCLT1";
            public static string ENTCLT2 = "ENTCLT2";
            public static string ENTCLT3 = "ENTCLT3";
            public static string ENTCLT4 = "ENTCLT4";
            public static string ENTCLT5 = "ENTCLT5";
            public static string ENTCLT6 = "ENTCLT6";
            public static string ENTCLT7 = "ENTCLT7";
            public static string ENTCLT8 = "ENTCLT8";
            public static string ENTCLT9 = "ENTCLT9";
            public static string ENTCLT10 = "ENTCLT10";
            public static string ENTCLT11 = "ENTCLT11";
            public static string ENTCLT12 = "ENTCLT12";
            public static string ENTCLT13 = "ENTCLT13";
            public static string ENTCLT14 = "ENTCLT14";
            public static string ENTCLT15 = "ENTCLT15";
            public static string ENTCLT16 = "ENTCLT16";
            public static string ENTCLT17 = "ENTCLT17";
            public static string ENTCLT18 = "ENTCLT18";
            public static string ENTCLT19 = "ENTCLT19";
            public static string ENTCLT20 = "ENTCLT20";
            public static string ENTCLT21 = "ENTCLT21";
            public static string ENTCLT22 = "ENTCLT22";
            public static string ENTCLT23 = "ENTCLT23";
            public static string ENTCLT24 = "ENTCLT24";
            public static string ENTCLT25 = "ENTCLT25";
            public static string ENTCLT26 = "ENTCLT26";
            public static string ENTCLT27 = "ENTCLT27";
            public static string ENTCLT28 = "ENTCLT28";
            public static string ENTCLT29 = "ENTCLT29";
            public static string ENTCLT30 = "ENTCLT30";
            public static string ENTCLT31 = "ENTCLT31";
            public static string ENTCLT32 = "ENTCLT32";
            public static string ENTCLT33 = "ENTCLT33";
            public static string ENTCLT34 = "ENTCLT34";
            public static string ENTCLT35 = "ENTCLT35";
            public static string ENTCLT36 = "ENTCLT36";
            public static string ENTCLT37 = "ENTCLT37";
            public static string ENTCLT38 = "ENTCLT38";
            public static string ENTCLT39 = "ENTCLT39";
            public static string ENTCLT40 = "ENTCLT40";
            public static string ENTCLT41 = "ENTCLT41";
            public static string ENTCLT42 = "ENTCLT42";
            public static string ENTCLT43 = "ENTCLT43";
            public static string ENTCLT44 = "ENTCLT44";
            public static string ENTCLT45 = "ENTCLT45";
            public static string ENTCLT46 = "ENTCLT46";
            public static string ENTCLT47 = "ENTCLT47";
            public static string ENTCLT48 = "ENTCLT48";
            public static string ENTCLT49 = "ENTCLT49";
            public static string ENTCLT50 = "ENTCLT50";
            public static string ENTCLT51 = "ENTCLT51";
            public static string ENTCLT52 = "ENTCLT52";
            public static string ENTCLT53 = "ENTCLT53";
            public static string ENTCLT77 = "ENTCLT77";
            public static string ENTCLT78 = "ENTCLT78";
            public static string ENTCLT79 = "ENTCLT79";
            /// <summary>
            /// These keys use two-digit zero padding, unlike ENTCLT0 to ENTCLT9 above, so suffix
            /// width differs from group to group. A key built from a number must use the padding of
            /// its own group: "ENTINV" + 5.ToString("00") gives ENTINV05.
            /// </summary>
            public static string ENTINV01 = "ENTINV01";
            public static string ENTINV02 = "ENTINV02";
            public static string ENTINV03 = "ENTINV03";
            public static string ENTINV04 = "ENTINV04";
            public static string ENTINV05 = "ENTINV05";
            public static string ENTINV06 = "ENTINV06";
            public static string ENTINV07 = "ENTINV07";
            public static string ENTINV08 = "ENTINV08";
            public static string ENTINV09 = "ENTINV09";
            public static string ENTINV10 = "ENTINV10";
            public static string ENTINV11 = "ENTINV11";
            public static string ENTINV12 = "ENTINV12";
            public static string ENTINV13 = "ENTINV13";
            public static string ENTINV14 = "ENTINV14";
            public static string ENTINV15 = "ENTINV15";
            public static string ENTINV16 = "ENTINV16";
            public static string ENTINV17 = "ENTINV17";
            public static string ENTINV18 = "ENTINV18";
            public static string ENTINV19 = "ENTINV19";
            public static string ENTINV20 = "ENTINV20";
            /// <summary>
            /// Two-digit padding again, running from 01 to 24; "ENTUSER" + 3 without padding gives
            /// ENTUSER3, which none of these fields holds.
            /// </summary>
            public static string ENTUSER01 = "ENTUSER01";
            public static string ENTUSER02 = "ENTUSER02";
            public static string ENTUSER03 = "ENTUSER03";
            public static string ENTUSER04 = "ENTUSER04";
            public static string ENTUSER05 = "ENTUSER05";
            public static string ENTUSER06 = "ENTUSER06";
            public static string ENTUSER07 = "ENTUSER07";
            public static string ENTUSER08 = "ENTUSER08";
            public static string ENTUSER09 = "ENTUSER09";
            public static string ENTUSER10 = "ENTUSER10";
            public static string ENTUSER11 = "ENTUSER11";
            public static string ENTUSER12 = "ENTUSER12";
            public static string ENTUSER13 = "ENTUSER13";
            public static string ENTUSER14 = "ENTUSER14";
            public static string ENTUSER15 = "ENTUSER15";
            public static string ENTUSER16 = "ENTUSER16";
            public static string ENTUSER17 = "ENTUSER17";
            public static string ENTUSER18 = "ENTUSER18";
            public static string ENTUSER19 = "ENTUSER19";
            public static string ENTUSER20 = "ENTUSER20";
            public static string ENTUSER21 = "ENTUSER21";
            public static string ENTUSER22 = "ENTUSER22";
            public static string ENTUSER23 = "ENTUSER23";
            public static string ENTUSER24 = "ENTUSER24";
            /// <summary>
            /// ENTREPT keys keep two-digit padding. The numbers after 01 resume at 32, so the
            /// suffixes are not a contiguous range and cannot be generated by a loop.
            /// </summary>
            public static string ENTREPT01 = "ENTREPT01";
            public static string ENTREPT32 = "ENTREPT32";
            public static string ENTREPT33 = "ENTREPT33";
            public static string ENTREPT34 = "ENTREPT34";
            public static string ENTREPT35 = "ENTREPT35";
            public static string ENTREPT36 = "ENTREPT36";
            /// <summary>
            /// Unpadded like ENTCLT: ENTPAY0 to ENTPAY24. "ENTPAY" + 7 gives ENTPAY7, while
            /// "ENTPAY07" matches no key declared here.
            /// </summary>
            public static string ENTPAY0 = "ENTPAY0";
            public static string ENTPAY1 = "ENTPAY1";
            public static string ENTPAY2 = "ENTPAY2";
            public static string ENTPAY3 = "ENTPAY3";
            public static string ENTPAY4 = "ENTPAY4";
            public static string ENTPAY5 = "ENTPAY5";
            public static string ENTPAY6 = "ENTPAY6";
            public static string ENTPAY7 = "ENTPAY7";
            public static string ENTPAY8 = "ENTPAY8";
            public static string ENTPAY9 = "ENTPAY9";
            public static string ENTPAY10 = "ENTPAY10";
            public static string ENTPAY11 = "ENTPAY11";
            public static string ENTPAY12 = "ENTPAY12";
            public static string ENTPAY13 = "ENTPAY13";
            public static string ENTPAY14 = "ENTPAY14";
            public static string ENTPAY15 = "ENTPAY15";
            public static string ENTPAY16 = "ENTPAY16";
            public static string ENTPAY17 = "ENTPAY17";
            public static string ENTPAY18 = "ENTPAY18";
            public static string ENTPAY19 = "ENTPAY19";
            public static string ENTPAY20 = "ENTPAY20";
            public static string ENTPAY21 = "ENTPAY21";
            public static string ENTPAY22 = "ENTPAY22";
            public static string ENTPAY23 = "ENTPAY23";
            public static string ENTPAY24 = "ENTPAY24";
            /// <summary>
            /// ENTPAY61 and ENTPAY68 are declared ahead of ENTPAY62 to ENTPAY67. Declaration order
            /// has no effect on the values, because each initializer is a literal and none reads
            /// another field.
            /// </summary>
            public static string ENTPAY61 = "ENTPAY61"; //KYU0925
            public static string ENTPAY68 = "ENTPAY68"; //KYU0925
            public static string ENTPAY62 = "ENTPAY62";
            public static string ENTPAY63 = "ENTPAY63";
            public static string ENTPAY64 = "ENTPAY64";
            public static string ENTPAY65 = "ENTPAY65";
            public static string ENTPAY66 = "ENTPAY66";
            public static string ENTPAY67 = "ENTPAY67";
            /// <summary>
            /// These keys use a short prefix, then MSG, then a two-digit number, instead of the ENT
            /// or IRP prefixes; as elsewhere, each value repeats its field name.
            /// </summary>
            public static string CU03MSG01 = "CU03MSG01";
            public static string CU03MSG02 = "CU03MSG02";
            public static string CU03MSG03 = "CU03MSG03";
            public static string CU03MSG04 = "CU03MSG04";
            public static string IN12MSG01 = "IN12MSG01";
            public static string ENTCLT73 = "ENTCLT73";
            /// <summary>
            /// The login keys run from LOGINMSG01 to LOGINMSG09 with two-digit padding.
            /// </summary>
            public static string LOGINMSG01 = "LOGINMSG01";
            public static string LOGINMSG02 = "LOGINMSG02";
            public static string LOGINMSG03 = "LOGINMSG03";
            public static string LOGINMSG04 = "LOGINMSG04";
            public static string LOGINMSG05 = "LOGINMSG05";
            public static string LOGINMSG06 = "LOGINMSG06";
            public static string LOGINMSG07 = "LOGINMSG07";
            public static string LOGINMSG08 = "LOGINMSG08";
            public static string LOGINMSG09 = "LOGINMSG09";
            /// <summary>
            /// The suffix here is a three-digit number after MSG, so the two keys differ only in
            /// their last digit.
            /// </summary>
            public static string RA01MSG614 = "RA01MSG614";
            public static string RA01MSG615 = "RA01MSG615";
            /// <summary>
            /// PRISM keys are unpadded two-digit numbers from 52 to 68, and each value repeats its
            /// field name.
            /// </summary>
            public static string PRISM52 = "PRISM52";
            public static string PRISM53 = "PRISM53";
            public static string PRISM54 = "PRISM54";
            public static string PRISM55 = "PRISM55";
            public static string PRISM56 = "PRISM56";
            public static string PRISM57 = "PRISM57";
            public static string PRISM58 = "PRISM58";
            public static string PRISM59 = "PRISM59";
            public static string PRISM60 = "PRISM60";
            public static string PRISM61 = "PRISM61";
            public static string PRISM62 = "PRISM62";
            public static string PRISM63 = "PRISM63";
            public static string PRISM64 = "PRISM64";
            public static string PRISM65 = "PRISM65";
            public static string PRISM66 = "PRISM66";
            public static string PRISM67 = "PRISM67";
            public static string PRISM68 = "PRISM68";
            /// <summary>
            /// Unpadded from 0 to 17, like ENTCLT and ENTPAY: IRPCRED9 is followed by IRPCRED10,
            /// with no leading zero on the single-digit keys.
            /// </summary>
            public static string IRPCRED0 = "IRPCRED0";
            public static string IRPCRED1 = "IRPCRED1";
            public static string IRPCRED2 = "IRPCRED2";
            public static string IRPCRED3 = "IRPCRED3";
            public static string IRPCRED4 = "IRPCRED4";
            public static string IRPCRED5 = "IRPCRED5";
            public static string IRPCRED6 = "IRPCRED6";
            public static string IRPCRED7 = "IRPCRED7";
            public static string IRPCRED8 = "IRPCRED8";
            public static string IRPCRED9 = "IRPCRED9";
            public static string IRPCRED10 = "IRPCRED10";
            public static string IRPCRED11 = "IRPCRED11";
            public static string IRPCRED12 = "IRPCRED12";
            public static string IRPCRED13 = "IRPCRED13";
            public static string IRPCRED14 = "IRPCRED14";
            public static string IRPCRED15 = "IRPCRED15";
            public static string IRPCRED16 = "IRPCRED16";
            public static string IRPCRED17 = "IRPCRED17";
            /// <summary>
            /// The audit keys start at 01 rather than 00, while the account keys below start at 00,
            /// so "first key in the group" means a different suffix in each.
            /// </summary>
            public static string IRPAUD01 = "IRPAUD01";
            public static string IRPAUD02 = "IRPAUD02";
            public static string IRPAUD03 = "IRPAUD03";
            public static string IRPAUD04 = "IRPAUD04";
            public static string IRPAUD05 = "IRPAUD05";
            public static string IRPAUD06 = "IRPAUD06";
            public static string IRPAUD07 = "IRPAUD07";
            public static string IRPAUD08 = "IRPAUD08";
            public static string IRPAUD09 = "IRPAUD09";
            public static string IRPAUD10 = "IRPAUD10";
            /// <summary>
            /// Two-digit padding starting at 00. A key must be spelled exactly as declared, since
            /// no numbering rule is enforced by the code.
            /// </summary>
            public static string IRPACC00 = "IRPACC00";
            public static string IRPACC01 = "IRPACC01";
            public static string IRPACC02 = "IRPACC02";
            public static string IRPACC03 = "IRPACC03";
            public static string IRPACC05 = "IRPACC05";
            public static string IRPACC06 = "IRPACC06";
            public static string IRPACC07 = "IRPACC07";
            public static string IRPACC08 = "IRPACC08";
            public static string IRPACC10 = "IRPACC10";
            public static string IRPACC11 = "IRPACC11";
            public static string IRPACC12 = "IRPACC12";
            public static string IRPACC13 = "IRPACC13";
            public static string IRPACC14 = "IRPACC14";
            public static string IRPACC15 = "IRPACC15";
            public static string IRPACC16 = "IRPACC16";
            public static string IRPACC17 = "IRPACC17";
            public static string IRPACC18 = "IRPACC18";
            public static string IRPACC19 = "IRPACC19";
            public static string IRPACC20 = "IRPACC20";
            public static string IRPACC21 = "IRPACC21";
            public static string IRPACC22 = "IRPACC22";
            public static string IRPACC23 = "IRPACC23";
            public static string IRPACC24 = "IRPACC24";
            public static string IRPACC25 = "IRPACC25";
            public static string IRPACC26 = "IRPACC26";
            public static string IRPACC27 = "IRPACC27";
            public static string IRPACC28 = "IRPACC28";
            public static string IRPACC29 = "IRPACC29";
            public static string IRPACC30 = "IRPACC30";
            public static string IRPACC31 = "IRPACC31";
            public static string IRPACC32 = "IRPACC32";
            public static string IRPACC33 = "IRPACC33";
            public static string IRPACC34 = "IRPACC34";
            public static string IRPACC35 = "IRPACC35";
            public static string IRPACC36 = "IRPACC36"; // IRP_CUD_060  
            public static string IRPACC37 = "IRPACC37"; // IRP_CUD_058
            /// <summary>
            /// Two-digit padding up to 99, then IRPFLT100 and IRPFLT101 with three digits.
            /// Formatting a number with "00" still gives both forms: 7 becomes "07" and 100 stays
            /// "100".
            /// </summary>
            public static string IRPFLT00 = "IRPFLT00";
            public static string IRPFLT01 = "IRPFLT01";
            public static string IRPFLT02 = "IRPFLT02";
            public static string IRPFLT03 = "IRPFLT03";
            public static string IRPFLT04 = "IRPFLT04";
            public static string IRPFLT05 = "IRPFLT05";
            public static string IRPFLT06 = "IRPFLT06";
            public static string IRPFLT07 = "IRPFLT07";
            public static string IRPFLT08 = "IRPFLT08";
            public static string IRPFLT09 = "IRPFLT09";
            public static string IRPFLT10 = "IRPFLT10";
            public static string IRPFLT11 = "IRPFLT11";
            public static string IRPFLT12 = "IRPFLT12";
            public static string IRPFLT13 = "IRPFLT13";
            public static string IRPFLT14 = "IRPFLT14";
            public static string IRPFLT15 = "IRPFLT15";
            public static string IRPFLT16 = "IRPFLT16";
            public static string IRPFLT17 = "IRPFLT17";
            public static string IRPFLT18 = "IRPFLT18";
            public static string IRPFLT19 = "IRPFLT19";
            public static string IRPFLT20 = "IRPFLT20";
            public static string IRPFLT21 = "IRPFLT21";
            public static string IRPFLT22 = "IRPFLT22";
            public static string IRPFLT23 = "IRPFLT23";
            public static string IRPFLT24 = "IRPFLT24";
            public static string IRPFLT25 = "IRPFLT25";
            public static string IRPFLT26 = "IRPFLT26";
            public static string IRPFLT27 = "IRPFLT27";
            public static string IRPFLT28 = "IRPFLT28";
            public static string IRPFLT29 = "IRPFLT29";
            public static string IRPFLT30 = "IRPFLT30";
            public static string IRPFLT31 = "IRPFLT31";
            public static string IRPFLT32 = "IRPFLT32";
            public static string IRPFLT33 = "IRPFLT33";
            public static string IRPFLT34 = "IRPFLT34";
            public static string IRPFLT35 = "IRPFLT35";
            public static string IRPFLT36 = "IRPFLT36";
            public static string IRPFLT37 = "IRPFLT37";
            public static string IRPFLT38 = "IRPFLT38";
            public static string IRPFLT39 = "IRPFLT39";
            public static string IRPFLT40 = "IRPFLT40";
            public static string IRPFLT41 = "IRPFLT41";
            public static string IRPFLT42 = "IRPFLT42";
            public static string IRPFLT43 = "IRPFLT43";
            public static string IRPFLT44 = "IRPFLT44";
            public static string IRPFLT45 = "IRPFLT45";
            public static string IRPFLT46 = "IRPFLT46";
            public static string IRPFLT47 = "IRPFLT47";
            public static string IRPFLT48 = "IRPFLT48";
            public static string IRPFLT49 = "IRPFLT49";
            public static string IRPFLT50 = "IRPFLT50";
            public static string IRPFLT51 = "IRPFLT51";
            public static string IRPFLT52 = "IRPFLT52";
            public static string IRPFLT53 = "IRPFLT53";
            public static string IRPFLT54 = "IRPFLT54";
            public static string IRPFLT55 = "IRPFLT55";
            public static string IRPFLT56 = "IRPFLT56";
            public static string IRPFLT57 = "IRPFLT57";
            public static string IRPFLT58 = "IRPFLT58";
            public static string IRPFLT59 = "IRPFLT59";
            public static string IRPFLT60 = "IRPFLT60";
            public static string IRPFLT61 = "IRPFLT61";
            public static string IRPFLT62 = "IRPFLT62";
            public static string IRPFLT63 = "IRPFLT63";
            public static string IRPFLT64 = "IRPFLT64";
            public static string IRPFLT65 = "IRPFLT65";
            public static string IRPFLT66 = "IRPFLT66";
            public static string IRPFLT67 = "IRPFLT67";
            public static string IRPFLT68 = "IRPFLT68";
            public static string IRPFLT69 = "IRPFLT69";
            public static string IRPFLT70 = "IRPFLT70";
            public static string IRPFLT71 = "IRPFLT71";
            public static string IRPFLT72 = "IRPFLT72";
            public static string IRPFLT73 = "IRPFLT73";
            public static string IRPFLT74 = "IRPFLT74";
            public static string IRPFLT75 = "IRPFLT75";
            public static string IRPFLT76 = "IRPFLT76";
            public static string IRPFLT77 = "IRPFLT77";
            public static string IRPFLT78 = "IRPFLT78";
            public static string IRPFLT79 = "IRPFLT79";
            public static string IRPFLT80 = "IRPFLT80";
            public static string IRPFLT81 = "IRPFLT81";
            public static string IRPFLT82 = "IRPFLT82";
            public static string IRPFLT83 = "IRPFLT83";
            public static string IRPFLT84 = "IRPFLT84";
            public static string IRPFLT85 = "IRPFLT85";
            public static string IRPFLT86 = "IRPFLT86";
            public static string IRPFLT87 = "IRPFLT87";
            public static string IRPFLT88 = "IRPFLT88";
            public static string IRPFLT89 = "IRPFLT89";
            public static string IRPFLT90 = "IRPFLT90";
            public static string IRPFLT91 = "IRPFLT91";
            public static string IRPFLT92 = "IRPFLT92";
            public static string IRPFLT93 = "IRPFLT93";
            public static string IRPFLT96 = "IRPFLT96";
            public static string IRPFLT97 = "IRPFLT97";
            public static string IRPFLT98 = "IRPFLT98";
            public static string IRPFLT99 = "IRPFLT99";
            public static string IRPFLT100 = "IRPFLT100";
            public static string IRPFLT101 = "IRPFLT101";
            /// <summary>
            /// Mileage keys run from 00 to 58 with two-digit padding, and each value equals its
            /// name.
            /// </summary>
            public static string IRPMLG00 = "IRPMLG00";
            public static string IRPMLG01 = "IRPMLG01";
            public static string IRPMLG02 = "IRPMLG02";
            public static string IRPMLG03 = "IRPMLG03";
            public static string IRPMLG04 = "IRPMLG04";
            public static string IRPMLG05 = "IRPMLG05";
            public static string IRPMLG06 = "IRPMLG06";
            public static string IRPMLG07 = "IRPMLG07";
            public static string IRPMLG08 = "IRPMLG08";
            public static string IRPMLG09 = "IRPMLG09";
            public static string IRPMLG10 = "IRPMLG10";
            public static string IRPMLG11 = "IRPMLG11";
            public static string IRPMLG12 = "IRPMLG12";
            public static string IRPMLG13 = "IRPMLG13";
            public static string IRPMLG14 = "IRPMLG14";
            public static string IRPMLG15 = "IRPMLG15";
            public static string IRPMLG16 = "IRPMLG16";
            public static string IRPMLG17 = "IRPMLG17";
            public static string IRPMLG18 = "IRPMLG18";
            public static string IRPMLG19 = "IRPMLG19";
            public static string IRPMLG20 = "IRPMLG20";
            public static string IRPMLG21 = "IRPMLG21";
            public static string IRPMLG22 = "IRPMLG22";
            public static string IRPMLG23 = "IRPMLG23";
            public static string IRPMLG24 = "IRPMLG24";
            public static string IRPMLG25 = "IRPMLG25";
            public static string IRPMLG26 = "IRPMLG26";
            public static string IRPMLG27 = "IRPMLG27";
            public static string IRPMLG28 = "IRPMLG28";
            public static string IRPMLG29 = "IRPMLG29";
            public static string IRPMLG30 = "IRPMLG30";
            public static string IRPMLG31 = "IRPMLG31";
            public static string IRPMLG32 = "IRPMLG32";
            public static string IRPMLG33 = "IRPMLG33";
            public static string IRPMLG34 = "IRPMLG34";
            public static string IRPMLG35 = "IRPMLG35";
            public static string IRPMLG36 = "IRPMLG36";
            public static string IRPMLG37 = "IRPMLG37";
            public static string IRPMLG38 = "IRPMLG38";
            public static string IRPMLG39 = "IRPMLG39";
            public static string IRPMLG40 = "IRPMLG40";
            public static string IRPMLG41 = "IRPMLG41";
            public static string IRPMLG42 = "IRPMLG42";
            public static string IRPMLG43 = "IRPMLG43";
            public static string IRPMLG44 = "IRPMLG44";
            public static string IRPMLG45 = "IRPMLG45";
            public static string IRPMLG46 = "IRPMLG46";
            public static string IRPMLG47 = "IRPMLG47";
            public static string IRPMLG48 = "IRPMLG48";
            public static string IRPMLG49 = "IRPMLG49";
            public static string IRPMLG50 = "IRPMLG50";
            public static string IRPMLG51 = "IRPMLG51";
            public static string IRPMLG52 = "IRPMLG52";
            public static string IRPMLG53 = "IRPMLG53";
            public static string IRPMLG54 = "IRPMLG54";
            public static string IRPMLG55 = "IRPMLG55";
            public static string IRPMLG56 = "IRPMLG56";
            public static string IRPMLG57 = "IRPMLG57";
            public static string IRPMLG58 = "IRPMLG58";
            /// <summary>
            /// The weight-group keys use two-digit padding from 00 to 29 after the longer prefix
            /// IRPWGTGRP.
            /// </summary>
            public static string IRPWGTGRP00 = "IRPWGTGRP00";
            public static string IRPWGTGRP01 = "IRPWGTGRP01";
            public static string IRPWGTGRP02 = "IRPWGTGRP02";
            public static string IRPWGTGRP03 = "IRPWGTGRP03";
            public static string IRPWGTGRP04 = "IRPWGTGRP04";
            public static string IRPWGTGRP05 = "IRPWGTGRP05";
            public static string IRPWGTGRP06 = "IRPWGTGRP06";
            public static string IRPWGTGRP07 = "IRPWGTGRP07";
            public static string IRPWGTGRP08 = "IRPWGTGRP08";
            public static string IRPWGTGRP09 = "IRPWGTGRP09";
            public static string IRPWGTGRP10 = "IRPWGTGRP10";
            public static string IRPWGTGRP11 = "IRPWGTGRP11";
            public static string IRPWGTGRP12 = "IRPWGTGRP12";
            public static string IRPWGTGRP13 = "IRPWGTGRP13";
            public static string IRPWGTGRP14 = "IRPWGTGRP14";
            public static string IRPWGTGRP15 = "IRPWGTGRP15";
            public static string IRPWGTGRP16 = "IRPWGTGRP16";
            public static string IRPWGTGRP17 = "IRPWGTGRP17";
            public static string IRPWGTGRP18 = "IRPWGTGRP18";
            public static string IRPWGTGRP19 = "IRPWGTGRP19";
            public static string IRPWGTGRP20 = "IRPWGTGRP20";
            public static string IRPWGTGRP21 = "IRPWGTGRP21";
            public static string IRPWGTGRP22 = "IRPWGTGRP22";
            public static string IRPWGTGRP23 = "IRPWGTGRP23";
            public static string IRPWGTGRP24 = "IRPWGTGRP24";
            public static string IRPWGTGRP25 = "IRPWGTGRP25";
            public static string IRPWGTGRP26 = "IRPWGTGRP26";
            public static string IRPWGTGRP27 = "IRPWGTGRP27";
            public static string IRPWGTGRP28 = "IRPWGTGRP28";
            public static string IRPWGTGRP29 = "IRPWGTGRP29";
            /// <summary>
            /// Three-digit padding starting at 000. IRPVEH007 is declared but IRPVEH7 is not, and
            /// "IRPVEH" + 42.ToString("000") gives IRPVEH042.
            /// </summary>
            public static string IRPVEH000 = "IRPVEH000";
            public static string IRPVEH001 = "IRPVEH001";
            public static string IRPVEH002 = "IRPVEH002";
            public static string IRPVEH003 = "IRPVEH003";
            public static string IRPVEH004 = "IRPVEH004";
            public static string IRPVEH005 = "IRPVEH005";
            public static string IRPVEH006 = "IRPVEH006";
            public static string IRPVEH007 = "IRPVEH007";
            public static string IRPVEH008 = "IRPVEH008";
            public static string IRPVEH009 = "IRPVEH009";
            public static string IRPVEH010 = "IRPVEH010";
            public static string IRPVEH011 = "IRPVEH011";
            public static string IRPVEH012 = "IRPVEH012";
            public static string IRPVEH013 = "IRPVEH013";
            public static string IRPVEH014 = "IRPVEH014";
            public static string IRPVEH015 = "IRPVEH015";
            public static string IRPVEH016 = "IRPVEH016";
            public static string IRPVEH017 = "IRPVEH017";
            public static string IRPVEH018 = "IRPVEH018";
            public static string IRPVEH019 = "IRPVEH019";
            public static string IRPVEH020 = "IRPVEH020";
            public static string IRPVEH021 = "IRPVEH021";
            public static string IRPVEH022 = "IRPVEH022";
            public static string IRPVEH023 = "IRPVEH023";
            public static string IRPVEH024 = "IRPVEH024";
            public static string IRPVEH025 = "IRPVEH025";
            public static string IRPVEH026 = "IRPVEH026";
            public static string IRPVEH027 = "IRPVEH027";
            public static string IRPVEH028 = "IRPVEH028";
            public static string IRPVEH029 = "IRPVEH029";
            public static string IRPVEH030 = "IRPVEH030";
            public static string IRPVEH031 = "IRPVEH031";
            public static string IRPVEH032 = "IRPVEH032";
            public static string IRPVEH033 = "IRPVEH033";
            public static string IRPVEH034 = "IRPVEH034";
            public static string IRPVEH035 = "IRPVEH035";
            public static string IRPVEH036 = "IRPVEH036";
            public static string IRPVEH037 = "IRPVEH037";
            public static string IRPVEH038 = "IRPVEH038";
            public static string IRPVEH039 = "IRPVEH039";
            public static string IRPVEH040 = "IRPVEH040";
            public static string IRPVEH041 = "IRPVEH041";
            public static string IRPVEH042 = "IRPVEH042";
            public static string IRPVEH043 = "IRPVEH043";
            public static string IRPVEH044 = "IRPVEH044";
            public static string IRPVEH045 = "IRPVEH045";
            public static string IRPVEH046 = "IRPVEH046";
            public static string IRPVEH047 = "IRPVEH047";
            public static string IRPVEH048 = "IRPVEH048";
            public static string IRPVEH049 = "IRPVEH049";
            public static string IRPVEH050 = "IRPVEH050";
            public static string IRPVEH051 = "IRPVEH051";
            public static string IRPVEH052 = "IRPVEH052";
            public static string IRPVEH053 = "IRPVEH053";
            public static string IRPVEH054 = "IRPVEH054";
            public static string IRPVEH055 = "IRPVEH055";
            public static string IRPVEH056 = "IRPVEH056";
            public static string IRPVEH057 = "IRPVEH057";
            public static string IRPVEH058 = "IRPVEH058";
            public static string IRPVEH059 = "IRPVEH059";
            public static string IRPVEH060 = "IRPVEH060";
            public static string IRPVEH061 = "IRPVEH061";
            public static string IRPVEH062 = "IRPVEH062";
            public static string IRPVEH063 = "IRPVEH063";
            public static string IRPVEH064 = "IRPVEH064";
            public static string IRPVEH065 = "IRPVEH065";
            public static string IRPVEH066 = "IRPVEH066";
            public static string IRPVEH067 = "IRPVEH067";
            public static string IRPVEH068 = "IRPVEH068";
            public static string IRPVEH069 = "IRPVEH069";
            public static string IRPVEH070 = "IRPVEH070";
            public static string IRPVEH071 = "IRPVEH071";
            public static string IRPVEH072 = "IRPVEH072";
            public static string IRPVEH073 = "IRPVEH073";
            public static string IRPVEH074 = "IRPVEH074";
            public static string IRPVEH075 = "IRPVEH075";
            public static string IRPVEH076 = "IRPVEH076";
            public static string IRPVEH077 = "IRPVEH077";
            public static string IRPVEH078 = "IRPVEH078";
            public static string IRPVEH079 = "IRPVEH079";
            public static string IRPVEH080 = "IRPVEH080";
            public static string IRPVEH081 = "IRPVEH081";
            public static string IRPVEH082 = "IRPVEH082";
            public static string IRPVEH083 = "IRPVEH083";
            public static string IRPVEH084 = "IRPVEH084";
            public static string IRPVEH085 = "IRPVEH085";
            public static string IRPVEH086 = "IRPVEH086";
            public static string IRPVEH087 = "IRPVEH087";
            public static string IRPVEH088 = "IRPVEH088";
            public static string IRPVEH089 = "IRPVEH089";
            public static string IRPVEH090 = "IRPVEH090";
            public static string IRPVEH091 = "IRPVEH091";
            public static string IRPVEH092 = "IRPVEH092";
            public static string IRPVEH093 = "IRPVEH093";
            public static string IRPVEH094 = "IRPVEH094";
            public static string IRPVEH095 = "IRPVEH095";
            public static string IRPVEH096 = "IRPVEH096";
            public static string IRPVEH097 = "IRPVEH097";
            public static string IRPVEH098 = "IRPVEH098";
            public static string IRPVEH099 = "IRPVEH099";
            public static string IRPVEH100 = "IRPVEH100";
            public static string IRPVEH101 = "IRPVEH101";
            public static string IRPVEH102 = "IRPVEH102";
            public static string IRPVEH103 = "IRPVEH103";
            public static string IRPVEH104 = "IRPVEH104";
            public static string IRPVEH105 = "IRPVEH105";
            public static string IRPVEH106 = "IRPVEH106";
            public static string IRPVEH107 = "IRPVEH107";
            public static string IRPVEH108 = "IRPVEH108";
            public static string IRPVEH109 = "IRPVEH109";
            public static string IRPVEH110 = "IRPVEH110";
            public static string IRPVEH111 = "IRPVEH111";
            public static string IRPVEH112 = "IRPVEH112";
            public static string IRPVEH113 = "IRPVEH113";
            public static string IRPVEH114 = "IRPVEH114";
            public static string IRPVEH115 = "IRPVEH115";
            public static string IRPVEH116 = "IRPVEH116";
            public static string IRPVEH117 = "IRPVEH117";
            public static string IRPVEH118 = "IRPVEH118";
            public static string IRPVEH119 = "IRPVEH119";
            public static string IRPVEH120 = "IRPVEH120";
            public static string IRPVEH121 = "IRPVEH121";
            public static string IRPVEH122 = "IRPVEH122";
            public static string IRPVEH123 = "IRPVEH123";
            public static string IRPVEH124 = "IRPVEH124";
            public static string IRPVEH125 = "IRPVEH125";
            public static string IRPVEH126 = "IRPVEH126";
            public static string IRPVEH127 = "IRPVEH127";
            public static string IRPVEH128 = "IRPVEH128";
            public static string IRPVEH129 = "IRPVEH129";
            public static string IRPVEH130 = "IRPVEH130";
            public static string IRPVEH131 = "IRPVEH131";
            public static string IRPVEH132 = "IRPVEH132";
            public static string IRPVEH133 = "IRPVEH133";
            public static string IRPVEH134 = "IRPVEH134";
            public static string IRPVEH135 = "IRPVEH135";
            public static string IRPVEH136 = "IRPVEH136";
            public static string IRPVEH137 = "IRPVEH137";
            public static string IRPVEH138 = "IRPVEH138";
            public static string IRPVEH139 = "IRPVEH139";
            public static string IRPVEH140 = "IRPVEH140";
            public static string IRPVEH141 = "IRPVEH141";
            public static string IRPVEH142 = "IRPVEH142";
            public static string IRPVEH143 = "IRPVEH143";
            public static string IRPVEH144 = "IRPVEH144";
            public static string IRPVEH145 = "IRPVEH145";
            public static string IRPVEH146 = "IRPVEH146";
            public static string IRPVEH147 = "IRPVEH147";
            public static string IRPVEH148 = "IRPVEH148";
            public static string IRPVEH149 = "IRPVEH149";
            public static string IRPVEH150 = "IRPVEH150";
            public static string IRPVEH151 = "IRPVEH151";
            public static string IRPVEH152 = "IRPVEH152";
            public static string IRPVEH153 = "IRPVEH153";
            public static string IRPVEH154 = "IRPVEH154";
            public static string IRPVEH155 = "IRPVEH155";
            public static string IRPVEH156 = "IRPVEH156";
            public static string IRPVEH157 = "IRPVEH157";
            public static string IRPVEH158 = "IRPVEH158";
            public static string IRPVEH159 = "IRPVEH159";
            public static string IRPVEH160 = "IRPVEH160";
            public static string IRPVEH161 = "IRPVEH161";
            public static string IRPVEH162 = "IRPVEH162";
            public static string IRPVEH163 = "IRPVEH163";
            public static string IRPVEH164 = "IRPVEH164";
            public static string IRPVEH165 = "IRPVEH165";
            public static string IRPVEH166 = "IRPVEH166";
            public static string IRPVEH167 = "IRPVEH167";
            public static string IRPVEH168 = "IRPVEH168";
            public static string IRPVEH169 = "IRPVEH169";
            public static string IRPVEH170 = "IRPVEH170";
            public static string IRPVEH171 = "IRPVEH171";
            public static string IRPVEH172 = "IRPVEH172";
            public static string IRPVEH173 = "IRPVEH173";
            public static string IRPVEH174 = "IRPVEH174";
            public static string IRPVEH175 = "IRPVEH175";
            public static string IRPVEH176 = "IRPVEH176";
            public static string IRPVEH177 = "IRPVEH177";
            public static string IRPVEH178 = "IRPVEH178";
            public static string IRPVEH179 = "IRPVEH179";
            public static string IRPVEH180 = "IRPVEH180";
            public static string IRPVEH181 = "IRPVEH181";
            public static string IRPVEH182 = "IRPVEH182";
            public static string IRPVEH183 = "IRPVEH183";
            public static string IRPVEH184 = "IRPVEH184";
            public static string IRPVEH185 = "IRPVEH185";
            public static string IRPVEH186 = "IRPVEH186";
            public static string IRPVEH187 = "IRPVEH187";
            public static string IRPVEH188 = "IRPVEH188";
            public static string IRPVEH189 = "IRPVEH189";
            public static string IRPVEH190 = "IRPVEH190";
            public static string IRPVEH191 = "IRPVEH191";
            public static string IRPVEH192 = "IRPVEH192";
            public static string IRPVEH193 = "IRPVEH193";
            public static string IRPVEH194 = "IRPVEH194";
            public static string IRPVEH195 = "IRPVEH195";
            public static string IRPVEH196 = "IRPVEH196";
            public static string IRPVEH197 = "IRPVEH197";
            public static string IRPVEH198 = "IRPVEH198";
            public static string IRPVEH199 = "IRPVEH199";
            public static string IRPVEH200 = "IRPVEH200";
            public static string IRPVEH201 = "IRPVEH201";
            public static string IRPVEH202 = "IRPVEH202";
            public static string IRPVEH203 = "IRPVEH203";
            public static string IRPVEH204 = "IRPVEH204";
            public static string IRPVEH205 = "IRPVEH205";
            public static string IRPVEH206 = "IRPVEH206";
            public static string IRPVEH207 = "IRPVEH207";
            public static string IRPVEH208 = "IRPVEH208";
            public static string IRPVEH209 = "IRPVEH209";
            public static string IRPVEH210 = "IRPVEH210";
            public static string IRPVEH211 = "IRPVEH211";
            public static string IRPVEH212 = "IRPVEH212";
            public static string IRPVEH213 = "IRPVEH213";
            public static string IRPVEH214 = "IRPVEH214";
            public static string IRPVEH215 = "IRPVEH215";
            public static string IRPVEH216 = "IRPVEH216";
            public static string IRPVEH217 = "IRPVEH217";
            public static string IRPVEH218 = "IRPVEH218";
            public static string IRPVEH219 = "IRPVEH219";
            public static string IRPVEH220 = "IRPVEH220";
            public static string IRPVEH221 = "IRPVEH221";
            public static string IRPVEH222 = "IRPVEH222";
            public static string IRPVEH223 = "IRPVEH223";
            public static string IRPVEH224 = "IRPVEH224";
            public static string IRPVEH225 = "IRPVEH225";
            public static string IRPVEH226 = "IRPVEH226";
            public static string IRPVEH227 = "IRPVEH227";
            public static string IRPVEH228 = "IRPVEH228";
            public static string IRPVEH229 = "IRPVEH229";
            public static string IRPVEH230 = "IRPVEH230";
            public static string IRPVEH231 = "IRPVEH231";
            public static string IRPVEH232 = "IRPVEH232";
            public static string IRPVEH233 = "IRPVEH233";
            public static string IRPVEH234 = "IRPVEH234";
            public static string IRPVEH235 = "IRPVEH235";
            public static string IRPVEH236 = "IRPVEH236";
            public static string IRPVEH237 = "IRPVEH237";
            public static string IRPVEH238 = "IRPVEH238";
            public static string IRPVEH239 = "IRPVEH239";
            public static string IRPVEH240 = "IRPVEH240";
            public static string IRPVEH241 = "IRPVEH241";
            public static string IRPVEH242 = "IRPVEH242";
            public static string IRPVEH243 = "IRPVEH243";
            public static string IRPVEH244 = "IRPVEH244";
            public static string IRPVEH245 = "IRPVEH245";
            public static string IRPVEH246 = "IRPVEH246";
            public static string IRPVEH247 = "IRPVEH247";
            public static string IRPVEH248 = "IRPVEH248";
            public static string IRPVEH249 = "IRPVEH249";
            public static string IRPVEH250 = "IRPVEH250";
            public static string IRPVEH251 = "IRPVEH251";
            public static string IRPVEH252 = "IRPVEH252";
            public static string IRPVEH253 = "IRPVEH253";
            public static string IRPVEH254 = "IRPVEH254";
            public static string IRPVEH255 = "IRPVEH255";
            public static string IRPVEH256 = "IRPVEH256";
            public static string IRPVEH257 = "IRPVEH257";
            public static string IRPVEH258 = "IRPVEH258";
            public static string IRPVEH259 = "IRPVEH259";
            public static string IRPVEH260 = "IRPVEH260";
            public static string IRPVEH261 = "IRPVEH261";
            public static string IRPVEH262 = "IRPVEH262";
            public static string IRPVEH263 = "IRPVEH263";
            public static string IRPVEH264 = "IRPVEH264";
            public static string IRPVEH265 = "IRPVEH265";
            public static string IRPVEH266 = "IRPVEH266";
            public static string IRPVEH267 = "IRPVEH267";
            public static string IRPVEH268 = "IRPVEH268";
            public static string IRPVEH269 = "IRPVEH269";
            public static string IRPVEH270 = "IRPVEH270";
            public static string IRPVEH271 = "IRPVEH271";
            public static string IRPVEH272 = "IRPVEH272";
            public static string IRPVEH273 = "IRPVEH273";
            public static string IRPVEH274 = "IRPVEH274";
            public static string IRPVEH275 = "IRPVEH275";
            public static string IRPVEH276 = "IRPVEH276";
            public static string IRPVEH277 = "IRPVEH277";
            public static string IRPVEH278 = "IRPVEH278";
            public static string IRPVEH279 = "IRPVEH279";
            public static string IRPVEH280 = "IRPVEH280";
            public static string IRPVEH281 = "IRPVEH281";
            public static string IRPVEH282 = "IRPVEH282";
            public static string IRPVEH283 = "IRPVEH283";
            public static string IRPVEH284 = "IRPVEH284";
            public static string IRPVEH285 = "IRPVEH285";
            public static string IRPVEH286 = "IRPVEH286";
            public static string IRPVEH287 = "IRPVEH287";
            public static string IRPVEH288 = "IRPVEH288";
            public static string IRPVEH289 = "IRPVEH289";
            public static string IRPVEH290 = "IRPVEH290";
            public static string IRPVEH291 = "IRPVEH291";
            public static string IRPVEH292 = "IRPVEH292";
            public static string IRPVEH293 = "IRPVEH293";
            public static string IRPVEH294 = "IRPVEH294"; // web service
            public static string IRPVEH295 = "IRPVEH295"; // web service
            public static string IRPVEH296 = "IRPVEH296"; // web service
            public static string IRPVEH297 = "IRPVEH297"; // web service
            public static string IRPVEH298 = "IRPVEH298"; // web service  IRP_CUD_021
            public static string IRPVEH299 = "IRPVEH299"; // audit master ppf  IRP_CUD_026
            /// <summary>
            /// The three-digit vehicle sequence continues to 304, with each value still equal to
            /// its name.
            /// </summary>
            public static string IRPVEH300 = "IRPVEH300";
            public static string IRPVEH301 = "IRPVEH301"; // IRP_CUD_058
            public static string IRPVEH302 = "IRPVEH302"; // IRP_CUD_058
            public static string IRPVEH303 = "IRPVEH303";
            public static string IRPVEH304 = "IRPVEH304"; // IRP_CUD_060  
            /// <summary>
            /// Billing keys use two-digit padding from 00 to 58.
            /// </summary>
            public static string IRPBILL00 = "IRPBILL00";
            public static string IRPBILL01 = "IRPBILL01";
            public static string IRPBILL02 = "IRPBILL02";
            public static string IRPBILL03 = "IRPBILL03";
            public static string IRPBILL04 = "IRPBILL04";
            public static string IRPBILL05 = "IRPBILL05";
            public static string IRPBILL06 = "IRPBILL06";
            public static string IRPBILL07 = "IRPBILL07";
            public static string IRPBILL08 = "IRPBILL08";
            public static string IRPBILL09 = "IRPBILL09";
            public static string IRPBILL10 = "IRPBILL10";
            public static string IRPBILL11 = "IRPBILL11";
            public static string IRPBILL12 = "IRPBILL12";
            public static string IRPBILL13 = "IRPBILL13";
            public static string IRPBILL14 = "IRPBILL14";
            public static string IRPBILL15 = "IRPBILL15";
            public static string IRPBILL16 = "IRPBILL16";
            public static string IRPBILL17 = "IRPBILL17";
            public static string IRPBILL18 = "IRPBILL18";
            public static string IRPBILL19 = "IRPBILL19";
            public static string IRPBILL20 = "IRPBILL20";
            public static string IRPBILL21 = "IRPBILL21";
            public static string IRPBILL22 = "IRPBILL22";
            public static string IRPBILL23 = "IRPBILL23";
            public static string IRPBILL24 = "IRPBILL24";
            public static string IRPBILL25 = "IRPBILL25";
            public static string IRPBILL26 = "IRPBILL26";
            public static string IRPBILL27 = "IRPBILL27";
            public static string IRPBILL28 = "IRPBILL28";
            public static string IRPBILL29 = "IRPBILL29";
            public static string IRPBILL30 = "IRPBILL30";
            public static string IRPBILL31 = "IRPBILL31";
            public static string IRPBILL32 = "IRPBILL32";
            public static string IRPBILL33 = "IRPBILL33";
            public static string IRPBILL34 = "IRPBILL34";
            public static string IRPBILL35 = "IRPBILL35";
            public static string IRPBILL36 = "IRPBILL36";
            public static string IRPBILL37 = "IRPBILL37";
            public static string IRPBILL38 = "IRPBILL38";
            public static string IRPBILL39 = "IRPBILL39";
            public static string IRPBILL40 = "IRPBILL40";
            public static string IRPBILL41 = "IRPBILL41";
            public static string IRPBILL42 = "IRPBILL42";
            public static string IRPBILL43 = "IRPBILL43";
            public static string IRPBILL44 = "IRPBILL44";
            public static string IRPBILL45 = "IRPBILL45";
            public static string IRPBILL46 = "IRPBILL46";
            public static string IRPBILL47 = "IRPBILL47";
            public static string IRPBILL48 = "IRPBILL48";
            public static string IRPBILL49 = "IRPBILL49";
            public static string IRPBILL50 = "IRPBILL50";
            public static string IRPBILL51 = "IRPBILL51";
            public static string IRPBILL52 = "IRPBILL52";
            public static string IRPBILL53 = "IRPBILL53";
            public static string IRPBILL54 = "IRPBILL54";
            public static string IRPBILL55 = "IRPBILL55";
            public static string IRPBILL56 = "IRPBILL56";
            public static string IRPBILL57 = "IRPBILL57";
            public static string IRPBILL58 = "IRPBILL58";
            /// <summary>
            /// Payment keys use two-digit padding from 00. The keys between the HIDE_NJ82 markers
            /// below are ordinary static fields like the rest; the markers do not change how they
            /// are compiled.
            /// </summary>
            public static string IRPPAY00 = "IRPPAY00";
            public static string IRPPAY01 = "IRPPAY01";
            public static string IRPPAY02 = "IRPPAY02";
            public static string IRPPAY03 = "IRPPAY03";
            public static string IRPPAY04 = "IRPPAY04";
            public static string IRPPAY05 = "IRPPAY05";
            public static string IRPPAY06 = "IRPPAY06";
            public static string IRPPAY07 = "IRPPAY07";
            public static string IRPPAY08 = "IRPPAY08";
            public static string IRPPAY09 = "IRPPAY09";
            public static string IRPPAY10 = "IRPPAY10";
            public static string IRPPAY11 = "IRPPAY11";
            public static string IRPPAY12 = "IRPPAY12";
            public static string IRPPAY13 = "IRPPAY13";
            public static string IRPPAY14 = "IRPPAY14";
            public static string IRPPAY15 = "IRPPAY15";
            public static string IRPPAY16 = "IRPPAY16";
            public static string IRPPAY17 = "IRPPAY17";
            public static string IRPPAY18 = "IRPPAY18";
            public static string IRPPAY19 = "IRPPAY19";
            public static string IRPPAY20 = "IRPPAY20";
            public static string IRPPAY21 = "IRPPAY21";
            public static string IRPPAY22 = "IRPPAY22";
            public static string IRPPAY23 = "IRPPAY23";
            public static string IRPPAY24 = "IRPPAY24";
            public static string IRPPAY25 = "IRPPAY25";
            /* Begin HIDE_NJ82 Changes */
            public static string IRPPAY27 = "IRPPAY27";
            public static string IRPPAY28 = "IRPPAY28";
            public static string IRPPAY29 = "IRPPAY29";
            public static string IRPPAY30 = "IRPPAY30";
            public static string IRPPAY31 = "IRPPAY31";
            public static string IRPPAY32 = "IRPPAY32";
            /* End HIDE_NJ82 Changes */
            public static string IRPPAY33 = "IRPPAY33";
            public static string IRPPAY34 = "IRPPAY34"; // IRP_LOCKBOX_RETURNCHEQUE
            public static string IRPPAY35 = "IRPPAY35"; // IRP_CUD_046
            public static string IRPPAY36 = "IRPPAY36";
            public static string IRPPAY37 = "IRPPAY37";
            public static string IRPPAY38 = "IRPPAY38";
            public static string IRPPAY39 = "IRPPAY39";
            public static string IRPPAY40 = "IRPPAY40";
            public static string IRPPAY41 = "IRPPAY41";
            public static string IRPPAY42 = "IRPPAY42";
            public static string IRPPAY43 = "IRPPAY43";
            public static string IRPPAY44 = "IRPPAY44";
            public static string IRPPAY45 = "IRPPAY45";
            public static string IRPPAY46 = "IRPPAY46";
            public static string IRPPAY47 = "IRPPAY47";
            public static string IRPPAY48 = "IRPPAY48";
            public static string IRPPAY49 = "IRPPAY49";
            public static string IRPPAY50 = "IRPPAY50";
            public static string IRPPAY51 = "IRPPAY51";
            public static string IRPPAY52 = "IRPPAY52";
            public static string IRPPAY53 = "IRPPAY53";
            public static string IRPPAY54 = "IRPPAY54";
            public static string IRPPAY55 = "IRPPAY55";
            public static string IRPPAY56 = "IRPPAY56";
            public static string IRPPAY57 = "IRPPAY57";
            public static string IRPPAY58 = "IRPPAY58";
            public static string IRPPAY59 = "IRPPAY59";// DLC
            public static string IRPPAY60 = "IRPPAY60";// MVD Services
            public static string IRPPAY61 = "IRPPAY61";// MVD Services
            public static string IRPPAY62 = "IRPPAY62";// MVD Services
            public static string IRPPAY63 = "IRPPAY63";// MVD Services
            public static string IRPPAY64 = "IRPPAY64";// MVD Services
            /// <summary>
            /// Keys from 00 to 23 with two-digit padding, each value equal to its name.
            /// </summary>
            public static string IRPWEBP00 = "IRPWEBP00";
            public static string IRPWEBP01 = "IRPWEBP01";
            public static string IRPWEBP02 = "IRPWEBP02";
            public static string IRPWEBP03 = "IRPWEBP03";
            public static string IRPWEBP04 = "IRPWEBP04";
            public static string IRPWEBP05 = "IRPWEBP05";
            public static string IRPWEBP06 = "IRPWEBP06";
            public static string IRPWEBP07 = "IRPWEBP07";
            public static string IRPWEBP08 = "IRPWEBP08";
            public static string IRPWEBP09 = "IRPWEBP09";
            public static string IRPWEBP10 = "IRPWEBP10";
            public static string IRPWEBP11 = "IRPWEBP11";
            public static string IRPWEBP12 = "IRPWEBP12";
            public static string IRPWEBP13 = "IRPWEBP13";
            public static string IRPWEBP14 = "IRPWEBP14";
            public static string IRPWEBP15 = "IRPWEBP15";
            public static string IRPWEBP16 = "IRPWEBP16";
            public static string IRPWEBP17 = "IRPWEBP17";
            public static string IRPWEBP18 = "IRPWEBP18";
            public static string IRPWEBP19 = "IRPWEBP19";
            public static string IRPWEBP20 = "IRPWEBP20";
            public static string IRPWEBP21 = "IRPWEBP21";
            public static string IRPWEBP22 = "IRPWEBP22";
            public static string IRPWEBP23 = "IRPWEBP23";
            /// <summary>
            /// Keys from 00 to 23, padded to two digits, each value equal to its name.
            /// </summary>
            public static string IRPDOCT00 = "IRPDOCT00";
            public static string IRPDOCT01 = "IRPDOCT01";
            public static string IRPDOCT02 = "IRPDOCT02";
            public static string IRPDOCT03 = "IRPDOCT03";
            public static string IRPDOCT04 = "IRPDOCT04";
            public static string IRPDOCT05 = "IRPDOCT05";
            public static string IRPDOCT06 = "IRPDOCT06";
            public static string IRPDOCT07 = "IRPDOCT07";
            public static string IRPDOCT08 = "IRPDOCT08";
            public static string IRPDOCT09 = "IRPDOCT09";
            public static string IRPDOCT10 = "IRPDOCT10";
            public static string IRPDOCT11 = "IRPDOCT11";
            public static string IRPDOCT12 = "IRPDOCT12";
            public static string IRPDOCT13 = "IRPDOCT13";
            public static string IRPDOCT14 = "IRPDOCT14";
            public static string IRPDOCT15 = "IRPDOCT15";
            public static string IRPDOCT16 = "IRPDOCT16";
            public static string IRPDOCT17 = "IRPDOCT17";
            public static string IRPDOCT18 = "IRPDOCT18";
            public static string IRPDOCT19 = "IRPDOCT19";
            public static string IRPDOCT20 = "IRPDOCT20";
            public static string IRPDOCT21 = "IRPDOCT21";
            public static string IRPDOCT22 = "IRPDOCT22";
            public static string IRPDOCT23 = "IRPDOCT23";
            /// <summary>
            /// Two-digit padding. The longer prefix IRPERRCORR is part of every value, so a key for
            /// this group always has 12 characters.
            /// </summary>
            public static string IRPERRCORR00 = "IRPERRCORR00";
            public static string IRPERRCORR01 = "IRPERRCORR01";
            public static string IRPERRCORR02 = "IRPERRCORR02";
            public static string IRPERRCORR03 = "IRPERRCORR03";
            public static string IRPERRCORR04 = "IRPERRCORR04";
            public static string IRPERRCORR05 = "IRPERRCORR05";
            public static string IRPERRCORR06 = "IRPERRCORR06";
            public static string IRPERRCORR07 = "IRPERRCORR07";
            public static string IRPERRCORR08 = "IRPERRCORR08";
            public static string IRPERRCORR09 = "IRPERRCORR09";
            public static string IRPERRCORR10 = "IRPERRCORR10";
            public static string IRPERRCORR11 = "IRPERRCORR11";
            public static string IRPERRCORR12 = "IRPERRCORR12";
            public static string IRPERRCORR13 = "IRPERRCORR13";
            public static string IRPERRCORR14 = "IRPERRCORR14";
            public static string IRPERRCORR15 = "IRPERRCORR15";
            public static string IRPERRCORR16 = "IRPERRCORR16";
            public static string IRPERRCORR17 = "IRPERRCORR17";
            public static string IRPERRCORR18 = "IRPERRCORR18";
            public static string IRPERRCORR19 = "IRPERRCORR19";
            public static string IRPERRCORR20 = "IRPERRCORR20";
            public static string IRPERRCORR21 = "IRPERRCORR21";
            public static string IRPERRCORR22 = "IRPERRCORR22";
            public static string IRPERRCORR23 = "IRPERRCORR23";
            public static string IRPERRCORR24 = "IRPERRCORR24";
            public static string IRPERRCORR25 = "IRPERRCORR25";
            public static string IRPERRCORR26 = "IRPERRCORR26";
            public static string IRPERRCORR27 = "IRPERRCORR27";
            public static string IRPERRCORR28 = "IRPERRCORR28";
            public static string IRPERRCORR29 = "IRPERRCORR29";
            public static string IRPERRCORR30 = "IRPERRCORR30";
            public static string IRPERRCORR31 = "IRPERRCORR31";
            public static string IRPERRCORR32 = "IRPERRCORR32";
            public static string IRPERRCORR33 = "IRPERRCORR33";
            public static string IRPERRCORR34 = "IRPERRCORR34";
            public static string IRPERRCORR35 = "IRPERRCORR35";
            public static string IRPERRCORR36 = "IRPERRCORR36"; // IRP_CUD_060  
            public static string IRPERRCORR37 = "IRPERRCORR37"; // IRP_CUD_058
            public static string IRPERRCORR38 = "IRPERRCORR38"; // IRP_CUD_058
            public static string IRPERRCORR39 = "IRPERRCORR39";
            public static string IRPERRCORR40 = "IRPERRCORR40";
            public static string IRPERRCORR41 = "IRPERRCORR41";
            public static string IRPERRCORR42 = "IRPERRCORR42";
            public static string IRPERRCORR43 = "IRPERRCORR43";
            public static string IRPERRCORR44 = "IRPERRCORR44";
            public static string IRPERRCORR45 = "IRPERRCORR45";
            public static string IRPERRCORR46 = "IRPERRCORR46";
            public static string IRPERRCORR47 = "IRPERRCORR47";
            public static string IRPERRCORR48 = "IRPERRCORR48"; //KYU0925
            public static string IRPERRCORR50 = "IRPERRCORR50";
            public static string IRPERRCORR52 = "IRPERRCORR52";
            public static string IRPERRCORR53 = "IRPERRCORR53";
            public static string IRPERRCORR54 = "IRPERRCORR54";
            public static string IRPERRCORR55 = "IRPERRCORR55";
            public static string IRPERRCORR56 = "IRPERRCORR56";
            public static string IRPERRCORR57 = "IRPERRCORR57";
            public static string IRPERRCORR58 = "IRPERRCORR58";
            public static string IRPERRCORR59 = "IRPERRCORR59";
            public static string IRPERRCORR60 = "IRPERRCORR60";
            public static string IRPERRCORR61 = "IRPERRCORR61";
            public static string IRPERRCORR62 = "IRPERRCORR62";
            public static string IRPERRCORR63 = "IRPERRCORR63";
            // Begin IRP_USR_063 Changes
            public static string IRPERRCORR64 = "IRPERRCORR64";
            public static string IRPERRCORR65 = "IRPERRCORR65";
            public static string IRPERRCORR66 = "IRPERRCORR66";
            public static string IRPERRCORR67 = "IRPERRCORR67";
            public static string IRPERRCORR68 = "IRPERRCORR68";
            public static string IRPERRCORR69 = "IRPERRCORR69";
            public static string IRPERRCORR70 = "IRPERRCORR70";
            public static string IRPERRCORR71 = "IRPERRCORR71";
            public static string IRPERRCORR72 = "IRPERRCORR72";
            public static string IRPERRCORR73 = "IRPERRCORR73";

            // End IRP_USR_063 Changes
            /* Added for Ledger IfSilt User Roles and Authorization */
            public static string IRPERRCORR74 = "IRPERRCORR74";
            public static string IRPERRCORR75 = "IRPERRCORR75";
            public static string IRPERRCORR76 = "IRPERRCORR76";
            public static string IRPERRCORR77 = "IRPERRCORR77";
            public static string IRPERRCORR78 = "IRPERRCORR78";
            public static string IRPERRCORR79 = "IRPERRCORR79";
            public static string IRPERRCORR80 = "IRPERRCORR80";
            public static string IRPERRCORR81 = "IRPERRCORR81";
            public static string IRPERRCORR82 = "IRPERRCORR82";
            public static string IRPERRCORR83 = "IRPERRCORR83";
            public static string IRPERRCORR84 = "IRPERRCORR84";
            public static string IRPERRCORR85 = "IRPERRCORR85";
            public static string IRPERRCORR86 = "IRPERRCORR86";
            /* Added for Ledger IfSilt User Roles and Authorization */
            public static string IRPERRCORR87 = "IRPERRCORR87";
            /* added for Ledger Report*/
            public static string IRPLEDGER00 = "IRPLEDGER00";
            /// <summary>
            /// Ledger keys are padded to two digits from 00 to 05.
            /// </summary>
            public static string IRPLEDGER01 = "IRPLEDGER01";
            public static string IRPLEDGER02 = "IRPLEDGER02";
            public static string IRPLEDGER03 = "IRPLEDGER03";
            public static string IRPLEDGER04 = "IRPLEDGER04";
            public static string IRPLEDGER05 = "IRPLEDGER05";
            /* Suppliment Errors */
            public static string IRPSUPP00 = "IRPSUPP00";
            /// <summary>
            /// Supplement keys are padded to two digits, from 00 up to 58 further below.
            /// </summary>
            public static string IRPSUPP01 = "IRPSUPP01";
            public static string IRPSUPP02 = "IRPSUPP02";
            public static string IRPSUPP03 = "IRPSUPP03";
            public static string IRPSUPP04 = "IRPSUPP04";
            public static string IRPSUPP05 = "IRPSUPP05";
            public static string IRPSUPP06 = "IRPSUPP06";
            public static string IRPSUPP07 = "IRPSUPP07";
            public static string IRPSUPP08 = "IRPSUPP08";
            public static string IRPSUPP09 = "IRPSUPP09";
            public static string IRPSUPP10 = "IRPSUPP10";
            public static string IRPSUPP11 = "IRPSUPP11";
            public static string IRPSUPP12 = "IRPSUPP12";
            public static string IRPSUPP13 = "IRPSUPP13";
            public static string IRPSUPP14 = "IRPSUPP14";
            public static string IRPSUPP15 = "IRPSUPP15";
            public static string IRPSUPP16 = "IRPSUPP16";
            public static string IRPSUPP17 = "IRPSUPP17";
            public static string IRPSUPP18 = "IRPSUPP18";
            public static string IRPSUPP19 = "IRPSUPP19";
            public static string IRPSUPP20 = "IRPSUPP20";
            public static string IRPSUPP21 = "IRPSUPP21";
            public static string IRPSUPP22 = "IRPSUPP22";
            public static string IRPSUPP23 = "IRPSUPP23";
            public static string IRPSUPP24 = "IRPSUPP24";
            public static string IRPSUPP25 = "IRPSUPP25";
            public static string IRPSUPP26 = "IRPSUPP26";
            public static string IRPSUPP27 = "IRPSUPP27";
            public static string IRPSUPP28 = "IRPSUPP28";
            public static string IRPSUPP29 = "IRPSUPP29";
            public static string IRPSUPP30 = "IRPSUPP30";
            public static string IRPSUPP31 = "IRPSUPP31";
            public static string IRPSUPP32 = "IRPSUPP32";
            public static string IRPSUPP33 = "IRPSUPP33";
            public static string IRPSUPP34 = "IRPSUPP34";
            public static string IRPSUPP35 = "IRPSUPP35";
            public static string IRPSUPP36 = "IRPSUPP36";
            public static string IRPSUPP37 = "IRPSUPP37";
            public static string IRPSUPP38 = "IRPSUPP38";
            public static string IRPSUPP39 = "IRPSUPP39";
            public static string IRPSUPP40 = "IRPSUPP40";
            public static string IRPSUPP41 = "IRPSUPP41";
            public static string IRPSUPP42 = "IRPSUPP42";
            public static string IRPSUPP43 = "IRPSUPP43";
            public static string IRPSUPP44 = "IRPSUPP44";
            public static string IRPSUPP45 = "IRPSUPP45";
            public static string IRPSUPP46 = "IRPSUPP46";
            public static string IRPSUPP47 = "IRPSUPP47";
            public static string IRPSUPP48 = "IRPSUPP48";
            public static string IRPSUPP49 = "IRPSUPP49";
            public static string IRPSUPP50 = "IRPSUPP50";
            public static string IRPSUPP51 = "IRPSUPP51";
            public static string IRPSUPP52 = "IRPSUPP52";
            public static string IRPSUPP53 = "IRPSUPP53";
            public static string IRPSUPP54 = "IRPSUPP54";
            // web service IRP_CUD_021
            public static string IRPSUPP55 = "IRPSUPP55";
            public static string IRPSUPP56 = "IRPSUPP56";
            public static string IRPSUPP57 = "IRPSUPP57";
            public static string IRPSUPP58 = "IRPSUPP58";  // IRP_CUD_060  
            /// <summary>
            /// Both the name and the value are in mixed case. Lookups by string are case-sensitive,
            /// so "IRPUPDATEFEES00" would not match this key.
            /// </summary>
            public static string IRPUpdateFees00 = "IRPUpdateFees00";
            public static string IRPUpdateFees01 = "IRPUpdateFees01";
            public static string IRPUpdateFees02 = "IRPUpdateFees02";
            public static string IRPUpdateFees03 = "IRPUpdateFees03";
            public static string IRPUpdateFees04 = "IRPUpdateFees04";
            public static string IRPUpdateFees05 = "IRPUpdateFees05";
            public static string IRPUpdateFees06 = "IRPUpdateFees06";
            public static string IRPUpdateFees07 = "IRPUpdateFees07";
            public static string IRPUpdateFees08 = "IRPUpdateFees08";
            public static string IRPUpdateFees09 = "IRPUpdateFees09";
            public static string IRPUpdateFees10 = "IRPUpdateFees10";
            public static string IRPUpdateFees11 = "IRPUpdateFees11";
            public static string IRPUpdateFees12 = "IRPUpdateFees12";
            public static string IRPUpdateFees13 = "IRPUpdateFees13";
            public static string IRPUpdateFees14 = "IRPUpdateFees14";
            public static string IRPUpdateFees15 = "IRPUpdateFees15";
            public static string IRPUpdateFees16 = "IRPUpdateFees16";
            public static string IRPUpdateFees17 = "IRPUpdateFees17";
            public static string IRPUpdateFees18 = "IRPUpdateFees18";
            public static string IRPUpdateFees19 = "IRPUpdateFees19";
            public static string IRPUpdateFees20 = "IRPUpdateFees20";
            public static string IRPUpdateFees21 = "IRPUpdateFees21";
            public static string IRPUpdateFees22 = "IRPUpdateFees22";
            public static string IRPUpdateFees23 = "IRPUpdateFees23";
            public static string IRPUpdateFees24 = "IRPUpdateFees24";
            public static string IRPUpdateFees25 = "IRPUpdateFees25";
            /// <summary>
            /// From here the value is no longer the field name. IRPGENn holds "GEN" followed by
            /// 1000 plus n, so IRPGEN35 is "GEN1035" and IRPGEN342 is "GEN1342". Code that logs or
            /// searches for a GEN key must use the value, because the text "IRPGEN35" appears
            /// nowhere as a value.
            /// </summary>
            public static string IRPGEN00 = "GEN1000";
            public static string IRPGEN01 = "GEN1001";
            public static string IRPGEN02 = "GEN1002";
            public static string IRPGEN03 = "GEN1003";
            public static string IRPGEN04 = "GEN1004";
            public static string IRPGEN05 = "GEN1005";
            public static string IRPGEN06 = "GEN1006";
            public static string IRPGEN07 = "GEN1007";
            public static string IRPGEN08 = "GEN1008";
            public static string IRPGEN09 = "GEN1009";
            public static string IRPGEN10 = "GEN1010";
            public static string IRPGEN11 = "GEN1011";
            public static string IRPGEN12 = "GEN1012";
            public static string IRPGEN13 = "GEN1013";
            public static string IRPGEN14 = "GEN1014";
            public static string IRPGEN15 = "GEN1015";
            public static string IRPGEN16 = "GEN1016";
            public static string IRPGEN17 = "GEN1017";
            public static string IRPGEN18 = "GEN1018";
            public static string IRPGEN19 = "GEN1019";
            public static string IRPGEN20 = "GEN1020";
            public static string IRPGEN21 = "GEN1021";
            public static string IRPGEN22 = "GEN1022";
            public static string IRPGEN23 = "GEN1023";
            public static string IRPGEN24 = "GEN1024";
            public static string IRPGEN25 = "GEN1025";
            public static string IRPGEN26 = "GEN1026";
            public static string IRPGEN27 = "GEN1027";
            public static string IRPGEN28 = "GEN1028";
            public static string IRPGEN29 = "GEN1029";
            public static string IRPGEN30 = "GEN1030";
            public static string IRPGEN31 = "GEN1031";
            public static string IRPGEN32 = "GEN1032";
            public static string IRPGEN33 = "GEN1033";
            public static string IRPGEN34 = "GEN1034";
            public static string IRPGEN35 = "GEN1035"; // Validate insert vehicle class code. TCS - 4
            public static string IRPGEN36 = "GEN1036";
            public static string IRPGEN37 = "GEN1037";
            public static string IRPGEN38 = "GEN1038";
            public static string IRPGEN39 = "GEN1039";
            public static string IRPGEN40 = "GEN1040";
            public static string IRPGEN41 = "GEN1041"; // Added for historical errror correction - Start
            public static string IRPGEN42 = "GEN1042";
            public static string IRPGEN43 = "GEN1043";
            public static string IRPGEN44 = "GEN1044";
            public static string IRPGEN45 = "GEN1045";
            public static string IRPGEN46 = "GEN1046";
            public static string IRPGEN47 = "GEN1047"; // Added for historical errror correction - Start
            public static string IRPGEN48 = "GEN1048";
            public static string IRPGEN49 = "GEN1049";
            public static string IRPGEN50 = "GEN1050";
            public static string IRPGEN51 = "GEN1051";
            public static string IRPGEN52 = "GEN1052";
            public static string IRPGEN53 = "GEN1053";
            public static string IRPGEN54 = "GEN1054";
            public static string IRPGEN55 = "GEN1055";
            public static string IRPGEN56 = "GEN1056";
            public static string IRPGEN57 = "GEN1057";
            public static string IRPGEN58 = "GEN1058";
            public static string IRPGEN59 = "GEN1059";
            public static string IRPGEN60 = "GEN1060";
            public static string IRPGEN61 = "GEN1061";
            public static string IRPGEN62 = "GEN1062";
            public static string IRPGEN63 = "GEN1063";
            public static string IRPGEN64 = "GEN1064";
            public static string IRPGEN65 = "GEN1065";
            public static string IRPGEN66 = "GEN1066";
            public static string IRPGEN67 = "GEN1067";
            public static string IRPGEN69 = "GEN1069";
            public static string IRPGEN70 = "GEN1070";
            public static string IRPGEN71 = "GEN1071";
            public static string IRPGEN72 = "GEN1072";
            public static string IRPGEN73 = "GEN1073";
            public static string IRPGEN74 = "GEN1074";
            public static string IRPGEN75 = "GEN1075";
            public static string IRPGEN76 = "GEN1076";
            public static string IRPGEN77 = "GEN1077";
            public static string IRPGEN79 = "GEN1079";
            public static string IRPGEN80 = "GEN1080";
            public static string IRPGEN81 = "GEN1081";
            public static string IRPGEN82 = "GEN1082";
            public static string IRPGEN83 = "GEN1083";
            public static string IRPGEN84 = "GEN1084";
            public static string IRPGEN85 = "GEN1085";
            public static string IRPGEN86 = "GEN1086";
            public static string IRPGEN87 = "GEN1087";
            public static string IRPGEN88 = "GEN1088";
            public static string IRPGEN89 = "GEN1089";
            public static string IRPGEN90 = "GEN1090";
            public static string IRPGEN91 = "GEN1091";
            public static string IRPGEN92 = "GEN1092";
            public static string IRPGEN93 = "GEN1093";
            public static string IRPGEN94 = "GEN1094";
            public static string IRPGEN95 = "GEN1095";
            public static string IRPGEN96 = "GEN1096";
            public static string IRPGEN97 = "GEN1097";
            public static string IRPGEN98 = "GEN1098";
            public static string IRPGEN99 = "GEN1099";
            public static string IRPGEN100 = "GEN1100";
            public static string IRPGEN101 = "GEN1101";
            public static string IRPGEN102 = "GEN1102";
            public static string IRPGEN103 = "GEN1103";
            public static string IRPGEN104 = "GEN1104";
            public static string IRPGEN105 = "GEN1105";
            public static string IRPGEN106 = "GEN1106";
            public static string IRPGEN107 = "GEN1107";
            public static string IRPGEN108 = "GEN1108";
            public static string IRPGEN109 = "GEN1109"; // REQUEST NUMBER 3247797 - KYU1102
            public static string IRPGEN110 = "GEN1110"; // REQUEST NUMBER 3247797 - KYU1102
            public static string IRPGEN111 = "GEN1111"; //KYU0131 RELATED TO WEIGHT GROUP OWNERSHIP START
            public static string IRPGEN112 = "GEN1112"; //KYU0131 RELATED TO WEIGHT GROUP OWNERSHIP END
            /// <summary>
            /// IRPGEN001 and IRPGEN002 hold the same text as IRPGEN01 and IRPGEN02. Either field of
            /// a pair resolves to one key, and mapping a value back to a field name has two answers
            /// for these two values.
            /// </summary>
            public static string IRPGEN001 = "GEN1001";  // SOME CHANGES FOR DLC FUNCTIONALITY [CDS]
            public static string IRPGEN002 = "GEN1002"; // SOME CHANGES FOR DLC FUNCTIONALITY [CDS]
            public static string IRPGEN113 = "GEN1113" ; // SOME CHANGES FOR DLC FUNCTIONALITY [CDS]
            public static string IRPGEN114 = "GEN1114";
            public static string IRPGEN115 = "GEN1115";
            public static string IRPGEN116 = "GEN1116";
            public static string IRPGEN117 = "GEN1117";
            public static string IRPGEN118 = "GEN1118";
            public static string IRPGEN119 = "GEN1119";
            public static string IRPGEN120 = "GEN1120";
            public static string IRPGEN121 = "GEN1121";
            public static string IRPGEN122 = "GEN1122";
            public static string IRPGEN123 = "GEN1123";
            public static string IRPGEN124 = "GEN1124";
            public static string IRPGEN125 = "GEN1125";
            public static string IRPGEN126 = "GEN1126";
            public static string IRPGEN127 = "GEN1127";
            public static string IRPGEN128 = "GEN1128";
            public static string IRPGEN129 = "GEN1129";
            public static string IRPGEN130 = "GEN1130";
            public static string IRPGEN131 = "GEN1131";
            public static string IRPGEN132 = "GEN1132";
            public static string IRPGEN133 = "GEN1133";
            public static string IRPGEN134 = "GEN1134";
            public static string IRPGEN135 = "GEN1135";
            public static string IRPGEN136 = "GEN1136";
            public static string IRPGEN137 = "GEN1137";////KYU0618
            public static string IRPGEN138 = "GEN1138";
            public static string IRPGEN139 = "GEN1139";
            public static string IRPGEN140 = "GEN1140";
            public static string IRPGEN141 = "GEN1141";
            public static string IRPGEN142 = "GEN1142";
            public static string IRPGEN143 = "GEN1143";
            public static string IRPGEN144 = "GEN1144";
            public static string IRPGEN145 = "GEN1145";
            public static string IRPGEN146 = "GEN1146";
            public static string IRPGEN147 = "GEN1147";
            public static string IRPGEN148 = "GEN1148";
            public static string IRPGEN149 = "GEN1149";
            public static string IRPGEN150 = "GEN1150";
            public static string IRPGEN151 = "GEN1151";
            public static string IRPGEN152 = "GEN1152";
            public static string IRPGEN153 = "GEN1153";
            public static string IRPGEN154 = "GEN1154";
            //Changes made for Title Inquiry start
            public static string IRPGEN155 = "GEN1155";
            public static string IRPGEN156 = "GEN1156";
            public static string IRPGEN157 = "GEN1157";
            public static string IRPGEN158 = "GEN1158";
            public static string IRPGEN159 = "GEN1159";
            public static string IRPGEN160 = "GEN1160";
            //Changes made for Title Inquiry end

            // Hand Calculator - Start
            public static string IRPGEN161 = "GEN1161";
            public static string IRPGEN162 = "GEN1162";
            public static string IRPGEN163 = "GEN1163";
            public static string IRPGEN164 = "GEN1164";
            // Hand Calculator - End

            // IO026 Start
            public static string IRPGEN165 = "GEN1165";
            public static string IRPGEN166 = "GEN1166";
            public static string IRPGEN167 = "GEN1167";
            public static string IRPGEN168 = "GEN1168";
            public static string IRPGEN169 = "GEN1169";
            public static string IRPGEN170 = "GEN1170";
            public static string IRPGEN171 = "GEN1171";
            public static string IRPGEN172 = "GEN1172";
            public static string IRPGEN173 = "GEN1173";
            public static string IRPGEN174 = "GEN1174";
            public static string IRPGEN175 = "GEN1175";
            public static string IRPGEN176 = "GEN1176";
            public static string IRPGEN177 = "GEN1177";
            public static string IRPGEN178 = "GEN1178";
            public static string IRPGEN179 = "GEN1179";
            public static string IRPGEN180 = "GEN1180"; //KYU1216
            /// <summary>
            /// IRPGEN189 to IRPGEN193 are declared before IRPGEN181 to IRPGEN184. The 1000-plus-n
            /// rule still holds for each of them, and order does not matter because every
            /// initializer is a literal.
            /// </summary>
            public static string IRPGEN189 = "GEN1189";
            public static string IRPGEN190 = "GEN1190";
            public static string IRPGEN191 = "GEN1191";
            public static string IRPGEN192 = "GEN1192";
            public static string IRPGEN193 = "GEN1193"; //KYU1216
            // IO026 End

            // IRP_USR_028 Start - SSPUC Calc
            public static string IRPGEN181 = "GEN1181";
            public static string IRPGEN182 = "GEN1182";
            public static string IRPGEN183 = "GEN1183";
            public static string IRPGEN184 = "GEN1184";
            // IRP_USR_028 End - SSPUC Calc
            // KYU_INNOV_DL01 START 1
            public static string IRPGEN194 = "GEN1194";
            public static string IRPGEN195 = "GEN1195";
            public static string IRPGEN196 = "GEN1196";
            public static string IRPGEN197 = "GEN1197";
            public static string IRPGEN198 = "GEN1198";
            public static string IRPGEN199 = "GEN1199";
            public static string IRPGEN200 = "GEN1200";
            public static string IRPGEN201 = "GEN1201";
            public static string IRPGEN202 = "GEN1202"; //KYU1129
            public static string IRPGEN203 = "GEN1203"; //KYU1129
            public static string IRPGEN204 = "GEN1204";//KYU1128
            public static string IRPGEN205 = "GEN1205"; //KYU1129
            public static string IRPGEN206 = "GEN1206"; //KYU1129
            public static string IRPGEN207 = "GEN1207"; //KYU1129
            public static string IRPGEN208 = "GEN1208"; //KYU1129
            public static string IRPGEN209 = "GEN1209"; //KYU1129
            // KYU_INNOV_DL01 END
            // IO026 Start - Sprint15
            public static string IRPGEN210 = "GEN1210"; // UES Sprint 15  [DEI : DEIU1015]
            public static string IRPGEN211 = "GEN1211"; // IFTA ServiceCall time out error message added

            // KYU021 Start --> Common message for OWEF
            public static string IRPGEN212 = "GEN1212";
            public static string IRPGEN213 = "GEN1213";
            public static string IRPGEN214 = "GEN1214";
            public static string IRPGEN215 = "GEN1215";
            public static string IRPGEN216 = "GEN1216";
            public static string IRPGEN217 = "GEN1217";
            public static string IRPGEN218 = "GEN1218";
            public static string IRPGEN219 = "GEN1219";
            public static string IRPGEN220 = "GEN1220";
            public static string IRPGEN221 = "GEN1221";
            public static string IRPGEN222 = "GEN1222";
            public static string IRPGEN223 = "GEN1223";
            public static string IRPGEN224 = "GEN1224";
            public static string IRPGEN225 = "GEN1225";
            public static string IRPGEN226 = "GEN1226";
            public static string IRPGEN227 = "GEN1227";
            public static string IRPGEN228 = "GEN1228";
            public static string IRPGEN231 = "GEN1231";
            public static string IRPGEN232 = "GEN1232";
            public static string IRPGEN233 = "GEN1233";
            public static string IRPGEN234 = "GEN1234";
            public static string IRPGEN235 = "GEN1235";
            public static string IRPGEN236 = "GEN1236";
            public static string IRPGEN237 = "GEN1237"; //KYU0405
            public static string IRPGEN238 = "GEN1238"; //KYU0415 RELATED TO UPDATE PREFIX FUNCTIONALITY
            public static string IRPGEN239 = "GEN1239"; //KYU0415 RELATED TO UPDATE PREFIX FUNCTIONALITY
            public static string IRPGEN240 = "GEN1240";
            public static string IRPGEN241 = "GEN1241"; //KYU0329 START
            public static string IRPGEN242 = "GEN1242"; //KYU0329 END
            public static string IRPGEN243 = "GEN1243"; //KYU0618-related to renew by user
            public static string IRPGEN244 = "GEN1244";
            public static string IRPGEN245 = "GEN1245";
            public static string IRPGEN246 = "GEN1246";
            public static string IRPGEN247 = "GEN1247";
            public static string IRPGEN248 = "GEN1248";
            public static string IRPGEN249 = "GEN1249";
            public static string IRPGEN250 = "GEN1250";
            public static string IRPGEN251 = "GEN1251";
            public static string IRPGEN252 = "GEN1252";
            public static string IRPGEN253 = "GEN1253";
            public static string IRPGEN254 = "GEN1254";
            public static string IRPGEN255 = "GEN1255";
            public static string IRPGEN256 = "GEN1256";
            public static string IRPGEN257 = "GEN1257";
            public static string IRPGEN258 = "GEN1258";
            public static string IRPGEN259 = "GEN1259";
            public static string IRPGEN260 = "GEN1260";
            public static string IRPGEN261 = "GEN1261";
            public static string IRPGEN262 = "GEN1262";
            public static string IRPGEN263 = "GEN1263";
            public static string IRPGEN264 = "GEN1264";
            public static string IRPGEN265 = "GEN1265";
            public static string IRPGEN266 = "GEN1266";
            public static string IRPGEN267 = "GEN1267";
            public static string IRPGEN268 = "GEN1268"; 
            public static string IRPGEN269 = "GEN1269";
            public static string IRPGEN270 = "GEN1270";
            public static string IRPGEN271 = "GEN1271";
            public static string IRPGEN272 = "GEN1272";
            public static string IRPGEN273 = "GEN1273";
            public static string IRPGEN274 = "GEN1274";
            public static string IRPGEN275 = "GEN1275";
            public static string IRPGEN276 = "GEN1276";
            public static string IRPGEN277 = "GEN1277";
            public static string IRPGEN278 = "GEN1278";
            public static string IRPGEN279 = "GEN1279";
            public static string IRPGEN280 = "GEN1280";
            public static string IRPGEN281 = "GEN1281";
            public static string IRPGEN282 = "GEN1282";
            public static string IRPGEN283 = "GEN1283";
            public static string IRPGEN284 = "GEN1284";
            public static string IRPGEN285 = "GEN1285";
            public static string IRPGEN286 = "GEN1286";
            public static string IRPGEN287 = "GEN1287";
            public static string IRPGEN288 = "GEN1288";
            public static string IRPGEN289 = "GEN1289";
            public static string IRPGEN290 = "GEN1290";
            public static string IRPGEN291 = "GEN1291";
            public static string IRPGEN292 = "GEN1292";
            public static string IRPGEN293 = "GEN1293";
            public static string IRPGEN294 = "GEN1294";
            public static string IRPGEN295 = "GEN1295";
            public static string IRPGEN296 = "GEN1296";
            public static string IRPGEN297 = "GEN1297";
            public static string IRPGEN298 = "GEN1298";
            // IRP_USR_042 Start
            public static string IRPGEN300 = "GEN1300"; 
            public static string IRPGEN301 = "GEN1301";
            public static string IRPGEN302 = "GEN1302";
            public static string IRPGEN303 = "GEN1303";
            public static string IRPGEN304 = "GEN1304";
            public static string IRPGEN305 = "GEN1305";
            public static string IRPGEN306 = "GEN1306";
            public static string IRPGEN307 = "GEN1307";
            public static string IRPGEN308 = "GEN1308";
            public static string IRPGEN309 = "GEN1309";
            public static string IRPGEN310 = "GEN1310";
            public static string IRPGEN311 = "GEN1311";
            public static string IRPGEN312 = "GEN1312";
            public static string IRPGEN313 = "GEN1313";
            public static string IRPGEN314 = "GEN1314";
            public static string IRPGEN315 = "GEN1315";
            public static string IRPGEN316 = "GEN1316";
            public static string IRPGEN317 = "GEN1317";
            public static string IRPGEN318 = "GEN1318";
            public static string IRPGEN319 = "GEN1319";
            public static string IRPGEN320 = "GEN1320"; // IRP_USR_042
            public static string IRPGEN321 = "GEN1321"; //DEIU754_2
            public static string IRPGEN326 = "GEN1326";
            public static string IRPGEN327 = "GEN1327";
            public static string IRPGEN328 = "GEN1328";
            public static string IRPGEN329 = "GEN1329";
            public static string IRPGEN330 = "GEN1330";
            public static string IRPGEN331 = "GEN1331";
            public static string IRPGEN332 = "GEN1332";
            public static string IRPGEN333 = "GEN1333"; //DEIU754_2 
            public static string IRPGEN334 = "GEN1334";
            public static string IRPGEN335 = "GEN1335";
            public static string IRPGEN336 = "GEN1336";
            public static string IRPGEN337 = "GEN1337";
            public static string IRPGEN338 = "GEN1338";
            public static string IRPGEN339 = "GEN1339";
            public static string IRPGEN340 = "GEN1340";
            public static string IRPGEN341 = "GEN1341";
            public static string IRPGEN342 = "GEN1342"; 

            // 081.007
            public static string IRPBATCH01 = "IRPBATCH01";
            /// <summary>
            /// Values equal field names again. IRPTA01 and IRPCAB01 are declared in the middle of
            /// the batch keys, and IRPBATCH keys start at 01 with two-digit padding.
            /// </summary>
            public static string IRPBATCH02 = "IRPBATCH02";
            public static string IRPBATCH03 = "IRPBATCH03";
            public static string IRPBATCH04 = "IRPBATCH04";
            public static string IRPBATCH05 = "IRPBATCH05";
            public static string IRPBATCH06 = "IRPBATCH06";
            public static string IRPBATCH07 = "IRPBATCH07";
            public static string IRPTA01 = "IRPTA01";
            public static string IRPCAB01 = "IRPCAB01";
            public static string IRPBATCH08 = "IRPBATCH08";
            public static string IRPBATCH09 = "IRPBATCH09";
            public static string IRPBATCH10 = "IRPBATCH10";
            public static string IRPBATCH11 = "IRPBATCH11";
            public static string IRPBATCH12 = "IRPBATCH12";
            public static string IRPBATCH13 = "IRPBATCH13";
            public static string IRPBATCH14 = "IRPBATCH14";
            public static string IRPBATCH15 = "IRPBATCH15";
            public static string IRPBATCH16 = "IRPBATCH16";
            public static string IRPBATCH17 = "IRPBATCH17";
            public static string IRPBATCH18 = "IRPBATCH18";
            public static string IRPBATCH19 = "IRPBATCH19";
            public static string IRPBATCH20 = "IRPBATCH20";
            public static string IRPBATCH21 = "IRPBATCH21";
            public static string IRPBATCH22 = "IRPBATCH22";
            public static string IRPBATCH23 = "IRPBATCH23";
            public static string IRPBATCH24 = "IRPBATCH24";
            public static string IRPBATCH25 = "IRPBATCH25";
            public static string IRPBATCH26 = "IRPBATCH26";
            public static string IRPBATCH27 = "IRPBATCH27";
            public static string IRPBATCH28 = "IRPBATCH28";
            public static string IRPBATCH29 = "IRPBATCH29";
            public static string IRPBATCH30 = "IRPBATCH30"; // 081.007 END

            // IRP_USR_048 Start - Phoenix
            public static string PHOENIX02 = "PHOENIX02";
            /// <summary>
            /// Only PHOENIX02 and PHOENIX03 are declared in this group.
            /// </summary>
            public static string PHOENIX03 = "PHOENIX03";
            // IRP_USR_048 End - Phoenix

            // IRP_USR_070 start
            public static string IRPREFUND00 = "IRPREFUND00";
            /// <summary>
            /// Refund keys are padded to two digits from 00 to 12.
            /// </summary>
            public static string IRPREFUND01 = "IRPREFUND01";
            public static string IRPREFUND02 = "IRPREFUND02";
            public static string IRPREFUND03 = "IRPREFUND03";
            public static string IRPREFUND04 = "IRPREFUND04";
            public static string IRPREFUND05 = "IRPREFUND05";
            public static string IRPREFUND06 = "IRPREFUND06";
            public static string IRPREFUND07 = "IRPREFUND07";
            public static string IRPREFUND08 = "IRPREFUND08";
            public static string IRPREFUND09 = "IRPREFUND09";
            public static string IRPREFUND10 = "IRPREFUND10";
            public static string IRPREFUND11 = "IRPREFUND11";
            public static string IRPREFUND12 = "IRPREFUND12";
            // IRP_USR_070 End
            //CUD_060 Start
            public static string IRPREP01 = "IRPREP01";
            public static string IRPREP02 = "IRPREP02";
            public static string IRPREP03 = "IRPREP03";
            public static string IRPREP04 = "IRPREP04";
            public static string IRPREP05 = "IRPREP05";
            /// <summary>
            /// The name and value are IRPPEP06, not IRPREP06. IRPPEP06 and IRPREP06 are both
            /// declared with different values, so they are two distinct keys.
            /// </summary>
            public static string IRPPEP06 = "IRPPEP06";
            public static string IRPREP06 = "IRPREP06";
            public static string IRPREP07 = "IRPREP07";
            public static string IRPREP08 = "IRPREP08";
            public static string IRPREP09 = "IRPREP09";
            public static string IRPREP10 = "IRPREP10";
            public static string IRPREP11 = "IRPREP11";
            public static string IRPREP12 = "IRPREP12";
            public static string IRPREP13 = "IRPREP13";
            public static string IRPREP14 = "IRPREP14";
            public static string IRPREP15 = "IRPREP15";
            public static string IRPREP16 = "IRPREP16";
            public static string IRPREP17 = "IRPREP17";
            public static string IRPREP18 = "IRPREP18";
            public static string IRPREP19 = "IRPREP19";
            public static string IRPREP20 = "IRPREP20";
            public static string IRPREP21 = "IRPREP21";
            public static string IRPREP22 = "IRPREP22";
            public static string IRPREP23 = "IRPREP23";
            public static string IRPREP24 = "IRPREP24";
            public static string IRPREP25 = "IRPREP25"; 
            public static string IRPREP26 = "IRPREP26";
            public static string IRPREP27 = "IRPREP27";
            public static string IRPREP28 = "IRPREP28";
            public static string IRPREP29 = "IRPREP29";
            public static string IRPREP30 = "IRPREP30";
            public static string IRPREP31 = "IRPREP31";
            public static string IRPREP32 = "IRPREP32";
            public static string IRPREP33 = "IRPREP33";
            public static string IRPREP34 = "IRPREP34";
            public static string IRPREP35 = "IRPREP35";
            public static string IRPREP36 = "IRPREP36";
            public static string IRPREP37 = "IRPREP37";
            public static string IRPREP38 = "IRPREP38";
            public static string IRPREP39 = "IRPREP39";
            public static string IRPREP40 = "IRPREP40";
            public static string IRPREP41 = "IRPREP41";
            public static string IRPREP42 = "IRPREP42";
            public static string IRPREP43 = "IRPREP43";
            public static string IRPREP44 = "IRPREP44";
            public static string IRPREP45 = "IRPREP45";
            public static string IRPREP46 = "IRPREP46";
            public static string IRPREP47 = "IRPREP47";
            public static string IRPREP48 = "IRPREP48";
            //CUD_060 END
            public static string IRPVINERR01 = "IRPVINERR01"; // VIN validation check change (IRP_USR_065)
            //CVOR changes
            public static string IRPCVOR01 = "IRPCVOR01";
            /// <summary>
            /// The CVOR text also appears as a view-state key and inside a user-activity code
            /// further down, with a different value in each class.
            /// </summary>
            public static string IRPCVOR02 = "IRPCVOR02";
        }

        /// <summary>
        /// Module identifiers whose values mix lower case ("account"), camel case
        /// ("CancelPayment"), words with spaces ("Batch Billing Process") and upper case with
        /// underscores. All are const, so they can be switch labels and are inlined into callers.
        /// Comparisons must use the exact value, since == is case-sensitive. ShowTypes is nested
        /// here, so code reaches it as IRPConstants.ModulesName.ShowTypes.
        /// </summary>
        public static class ModulesName
        {
            public const string ACCOUNT = "account";

            /// <summary>
            /// The same field name in IrpFunctions holds "Cancel Payment" with a space, so a value
            /// from one class never equals the value of the same-named field in the other.
            /// </summary>
            public const string CANCEL_PAYMENT = "CancelPayment";

            /// <summary>
            /// Holds "SecondHalfPayment" here, "Second Half Payment" in IrpFunctions, and a page
            /// path in Urls, so the three same-named fields cannot be swapped for one another.
            /// </summary>
            public const string SECOND_HALF_PAYMENT = "SecondHalfPayment";

            public const string FLEET = "fleet";

            public const string MILEAGE = "mileage";

            /// <summary>
            /// The value is "wtGroup", not the field name in any casing, so code comparing against
            /// a typed string must use this exact text.
            /// </summary>
            public const string WGTGROUP = "wtGroup";

            public const string VEHICLE = "vehicle";

            public const string BILLING = "billing";

            public const string PAYMENT = "payment";

            public const string MAIN_MENU = "MainMenu";

            public const string ENTCLIENT = "entclient";

            public const string ENTPAYMENT = "entpayment";

            public const string REPLACETAGVEHICLE = "replacetagvehicle";

            /// <summary>
            /// Short codes where pairs share a value: both client-integration directions are "CS",
            /// and the payment-collection hand-off from initial payment and the one to post-payment
            /// are both "PC". A receiver comparing only the code cannot tell which direction it
            /// got. The error-correction forms "EPC" and "EPI" differ from "PC" and "PI" only by
            /// their leading E.
            /// </summary>
            public static class ShowTypes
            {
                public const string IrpAccountSearchToClientSearch = "CS"; // Code For Integration of Client From IRP

                public const string ClientDetailsToIrpAccountDetails = "CS"; // Code For Integration of Client From IRP

                public const string IrpInitPayToPayCollection = "PC";

                public const string PayCollectionToIrpPostPay = "PC";

                /// <summary>
                /// ToTimeOutPageForPhoenix further down is "PCL", which begins with "PC". A
                /// StartsWith("PC") test would therefore match both it and the payment codes, so
                /// compare whole values.
                /// </summary>
                public const string ToLoginPage = "L";

                public const string ToTimeOutPage = "T";

                public const string PayCollectionToIrpInitPay = "PI";

                public const string ToIrpMainPage = "M";

                public const string PayCollectionToErrcorPostPay = "EPC";

                public const string PayCollectionToErrcorInitPay = "EPI";

                /// <summary>
                /// "SCI" and "NT" share no value with the other show types, so each can be matched
                /// on its own.
                /// </summary>
                public const string ToSelectClientId = "SCI";

                public const string NewTabNotAllowed = "NT"; // BUG8145

                // timeout for PHOENIX
                public const string ToTimeOutPageForPhoenix = "PCL";
            }

            /// <summary>
            /// Lower case with underscores, unlike the mixed-case entries above; the value must
            /// match the case exactly.
            /// </summary>
            public const string DELETE_VEHICLE = "delete_vehicle";

            public const string VEHICLE_REINSTATEMENT = "vehicle_reinstatement";

            public const string FROM_FLEET_VEHICLE_SELECTION = "ftfvehicle_selection";

            public const string VEHICLE_RENEWAL = "vehicle_renewal";

            /// <summary>
            /// The error_ identifiers are lower case, while ErrorCorrectionModule names the same
            /// areas with capitalised single words such as "Vehicle", so values from the two
            /// classes never compare equal.
            /// </summary>
            public const string ERROR_VEHICLE = "error_vehicle";
            
            public const string ERROR_WEIGHT = "error_weight";
            
            public const string ERROR_FLEET = "error_fleet";
            
            public const string ERROR_BILLING = "error_billing";
            
            public const string ERROR_PAYMENT = "error_payment";
            
            public const string ERROR_MILEAGE = "error_mileage";
            
            public const string VIN_COR_VEH_SELECTION = "vin_cor_veh_selection";
            
            public const string WGT_GROUP_SELECTION = "wgt_group_selection";
            
            /// <summary>
            /// The value contains spaces and does not follow the field name, and CREDENTIALS on the
            /// next line holds "CREDENTIAL_ASSIGNMENT". Both must be matched on the value itself.
            /// </summary>
            public const string BATCH_BILLING = "Batch Billing Process";
            public const string CREDENTIALS = "CREDENTIAL_ASSIGNMENT";
            public const string ERROR_CREDENTIAL = "ERROR_CREDENTIAL";

        }

        /// <summary>
        /// Page paths, nearly all application-relative with a leading "~" that myFunction strips
        /// and that server-side resolution expands; the few that start with "/" pass through that
        /// strip unchanged. Several fields share one page: ORIGINAL_APPLICATION,
        /// ANNUAL_PLAN_ACTIVITY and REINSTATEMENT_REPORT share one, and six fields point at
        /// ~/Reprint/VehicleGVWReport.aspx. The path alone therefore does not identify which report
        /// was requested. All are const and inlined into callers.
        /// </summary>
        public static class Urls
        {
            public const string ACCOUNT_FORM = "~/Account/AccountDetails.aspx";
            public const string FLEET_FORM = "~/Fleet/FleetInsertPage.aspx";
            public const string FLEET_SEARCH = "~/Fleet/FleetSearchPage.aspx";
            public const string SUP_FLEET_SEARCH = "~/Supplement/FleetSearch.aspx";
            public const string ACCOUNTINQUIRY_FORM = "~/Account/AccountInquiryDetails.aspx";
            public const string MILEAGE_FORM = "~/Mileage/MileageDetails.aspx";
            public const string WGTGROUP_FORM = "~/WeightGroup/WgtGroup.aspx";
            public const string VEHICLE_FORM = "~/Vehicle/VehicleDetails.aspx";
            public const string VEHICLE_VINCORRECTION_FORM = "~/Vehicle/VinCorrectionVehDetailsPage.aspx";
            public const string REPLACETAGPAGE = "~/Supplement/ReplaceTag.aspx";
            public const string BILLING_FORM = "~/Billing/Billing.aspx";
            public const string PAYMENT_FORM = "~/Payment/Payment.aspx";
            public const string PLATE_COUNT = "~/Reprint/VehicleGVWReport.aspx";
            public const string UNIT_STATUS = "~/Reprint/UnitStatusReport.aspx";
            public const string NON_RENEWED_ACCOUNT = "~/Reprint/ReprintNonRenewalAccount.aspx";
            public const string ORIGINAL_APPLICATION = "~/Reprint/ReprintOrigAppl.aspx";
            public const string ANNUAL_PLAN_ACTIVITY = "~/Reprint/ReprintOrigAppl.aspx";
            public const string COVER_SHEET = "~/IFTA/Reprint/ReprintCoverSheet.aspx";
            public const string REINSTATEMENT_REPORT = "~/Reprint/ReprintOrigAppl.aspx";
            public const string GENERATE_ADDRESS_LABEL = "~/Reprint/AddressLabel.aspx";
            public const string IRP_ACTIVITY = "~/Reprint/VehicleGVWReport.aspx";
            public const string PLATE_REPORT = "~/Reprint/VehicleGVWReport.aspx";
            public const string VIEW_TRANSMITTAL_REPORT = "~/BatchProcesses/ViewTransmittalReport.aspx";
            public const string CANCEL_PAYMENT_SEARCH = "~/Payment/CancelPaymentSearch.aspx";
            /// <summary>
            /// This points at SecondHalfPaymentSearchPage.aspx, while SEARCH_SECOND_PAYMENT below
            /// points at SecondHalfPaySearchPage.aspx. The field names and the file names are
            /// close, but they are different pages.
            /// </summary>
            public const string SECOND_HALF_PAYMENT = "~/Payment/SecondHalfPaymentSearchPage.aspx";
            public const string MAIN_MENU = "~/Main.aspx";
            public const string DISPLAY_PAGE = "~/DisplayPage.aspx";
            public const string ACCOUNT_SEARCH = "~/Account/AccountSearch.aspx";
            public const string WGTGROUP_SELECTION_FORM = "~/WeightGroup/WgtGroupSelection.aspx";
            public const string VEHICLE_SELECTION_FORM = "~/Vehicle/VehicleSelection.aspx";
            public const string WORK_IN_PROGRESS_FORM = "~/WIP/WipSearchPage.aspx";
            public const string DELETE_VEHICLE_FORM = "~/Vehicle/DeleteVehicle.aspx";
            public const string DOCUMENT_TRACKING_FORM = "~/DocumentTracking/DocumentTracking.aspx";
            public const string ENTERPRISE_CLIENT_SEARCH_FORM = "~/Enterprise/ClientSearchPage.aspx";
            public const string CLIENTTOACCOUNT_FORM = "~/ClientToAccount.aspx";
            public const string PAGECONTROLLER_FORM = "~/PageController.aspx";
            /// <summary>
            /// The path text must match the deployed file exactly as written, so copy this value
            /// rather than retyping it from the field name.
            /// </summary>
            public const string INTERINDIATEPAYMENTINLOOPPAGE = "~/Payment/InterindiatePaymnetInLoopPage.aspx";
            public const string PAYCOLLECTION_FORM = "~/Enterprise/payment/If_Payment_Collection.aspx";
            public const string POSTPAYMENT_FORM = "~/Payment/PostPayment.aspx";
            public const string IRPINTERMEDIATEPAGE = "~/IntermediatePage.aspx";
            public const string IRPENTERPRISEPAGE = "~/Enterprise.aspx";
            public const string SEARCH_SECOND_PAYMENT = "~/Payment/SecondHalfPaySearchPage.aspx";
            public const string SECOND_PAYMENT = "~/Payment/SecondHalfPayment.aspx";
            public const string WGTGROUP_INQIRY = "~/Inquires/WeightGroupInquiry.aspx";
            public const string WGTGROUP_INQIRY_SUP = "~/Inquires/WgtGroupSuppBaseInquiry.aspx";
            public const string MLG_INQIRY = "~/Inquires/MileageInquiry.aspx";
            public const string FLEET_INQIRY = "~/Inquires/FleetInquiry.aspx";
            public const string SUPP_INQIRY = "~/Inquires/SupplementInquiry.aspx";
            public const string VEH_INQIRY = "~/Inquires/VehicleInquiry.aspx";
            public const string USDOT_INQUIRY = "~/Inquires/VehUSDOTInquiry.aspx";
            public const string ACCOUNT_INQIRY = "~/Inquires/AccountInquiry.aspx";
            public const string VEHTRANS_INQIRY = "~/Inquires/VehicleTransactionInquiry.aspx";
            public const string FROM_FLEET_VEHICLE_SELECTION = "~/Supplement/FromFleetVehicleSelection.aspx";
            public const string TRANSLOG_VIEW = "~/Enterprise/TransLogView.aspx";
            public const string SUPPLEMENT_SEARCH = "~/DocumentTracking/SupplementSearch.aspx";
            public const string ENTERPRISE_SEARCH_PAYMENT = "~/Enterprise/payment/PaymentSearch.aspx";
            public const string ENTERPRISE_PAYMENT = "~/Enterprise/payment/EntInitPayment.aspx";
            public const string ENTERPRISE_POST_PAYMENT = "~/Enterprise/payment/EntPostPayment.aspx";
            public const string REPRINT_FORM = "~/Reprint/RenewalSelection.aspx";
            public const string REPRINT_INVOICE_FORM = "~/Reprint/ReprintInvoice.aspx";
            public const string REPRINT_CABCARD_FORM = "~/Reprint/Reprintcabcard.aspx";
            public const string REPRINT_REFUND_LETTER_FORM = "~/Reprint/ReprintRefundLetter.aspx";
            public const string REPRINT_TA_FORM = "~/Reprint/ReprintTa.aspx";
            public const string REPRINT_DELIQUENCY_FORM = "~/Reprint/ReprintDeliquency.aspx";
            public const string TEAR_INQUIRY = "~/Inquires/TearInquiry.aspx";
            public const string STAGRATE_INQIRY = "~/Inquires/StagrateInquiry.aspx";
            /// <summary>
            /// SUSPENSION and DELINQUENCY open the same page and differ only in the op query value.
            /// Because the path already holds a query, any further parameter must be appended with
            /// "&amp;", not "?".
            /// </summary>
            public const string SUSPENSION = "~/Suspension/SuspensionDelinquency.aspx?op=Suspension";
            public const string DELINQUENCY = "~/Suspension/SuspensionDelinquency.aspx?op=Delinquency";
            public const string FACTORY_PRICE_INQUIRY = "~/Inquires/FactoryPriceInquiry.aspx";
            public const string CLIENT_INQUIRY = "~/Enterprise/Client/CustomerInquiry.aspx";
            /// <summary>
            /// The submit and pending functions use one page, which is also the WEB_PROC_SUBMIT
            /// path further down.
            /// </summary>
            public const string IRP_FUNC_WEBPROCESSING_SUBMIT = "~/WebProcessing/WebProcessingSubmitNPendingForm.aspx";
            public const string IRP_FUNC_WEBPROCESSING_PENDING = "~/WebProcessing/WebProcessingSubmitNPendingForm.aspx";
            public const string CAB_CARD_FAIL_INQUIRY = "~/Inquires/VehicleCabCardFailInquiry.aspx";
            public const string VEHICLE_RENEWAL_ACTIVITY_FORM = "~/Vehicle/VehicleRenewalEntryPage.aspx";
            public const string PAYMENT_COLLECTION_IN_LOOP = "~/Payment/PaymentCollectionInLoop.aspx";
            public const string CANCEL_VEHICLE_SEARCH = "~/Vehicle/CancelVehicleSearch.aspx";
            /// <summary>
            /// The folder is spelled "ErrorCorr" here and "Errorcorr" in later entries. A
            /// case-insensitive file system treats both as one folder, but ordinal string
            /// comparisons of these paths do not.
            /// </summary>
            public const string AUDIT_SEARCH_PAGE = "~/ErrorCorr/AuditSearch.aspx";
            public const string AUDIT_REPORT_PAGE = "~/Audit/report.aspx";
            /// <summary>
            /// Holds the same path as ERROR_CORRECTION_MILEAGE below, so both names open the one
            /// page.
            /// </summary>
            public const string AUDIT_MILEAGE_PAGE = "~/Errorcorr/AuditMileage.aspx";
            public const string AUDIT_COUNTY_REPORT = "~/Audit/CountyReport.aspx";
            public const string ERROR_CORRECTION_INQUIRY = "~/Inquires/ErrCorrectionInquiry.aspx";
            public const string SUPP_POST_PAY_SEARCH = "~/Payment/SupplementPostpayment.aspx";

            public const string ERROR_CORRECTION_SEARCH_PAGE = "~/Errorcorr/ErrorCorrectionSearchPage.aspx";

            public const string ERROR_CORRECTION_VEHICLE_SEARCH_PAGE = "~/Errorcorr/VehicleSearch.aspx";

            public const string ERROR_CORRECTION_VEHICLE = "~/Errorcorr/VehicleDetails.aspx";

            public const string ERROR_CORRECTION_VEHICLE_SELECTION = "~/Errorcorr/VehicleSelection.aspx";

            public const string ERROR_CORRECTION_FLEET = "~/Errorcorr/Fleet.aspx";

            public const string ERROR_CORRECTION_WEIGHT_GROUP = "~/Errorcorr/WeightGroup.aspx";

            public const string ERROR_CORRECTION_WEIGHT_SELECTION = "~/Errorcorr/WeightGroupSelection.aspx";

            public const string ERROR_CORRECTION_BILLING = "~/Errorcorr/Billing.aspx";
            
            public const string ERROR_CORRECTION_PAYMENT = "~/Errorcorr/Payment.aspx";
            
            public const string ERROR_CORRECTION_MILEAGE = "~/Errorcorr/AuditMileage.aspx";

            /// <summary>
            /// The folder name contains a space. Neither popup helper in this class encodes its
            /// url, so the space reaches window.open as written and the browser's URL parser
            /// encodes it.
            /// </summary>
            public const string LEDGER_REPORT = "~/ledger report/LedgerReport.aspx";
            /// <summary>
            /// Starts with "/" rather than "~", so myFunction's "~" removal leaves it unchanged;
            /// with folderName "/irp" it becomes "/irp/HandCalculator/HandCalcInput.aspx". A
            /// server-side URL resolver returns a path that starts with "/" without mapping it to
            /// the application root.
            /// </summary>
            public const string HAND_CALC = "/HandCalculator/HandCalcInput.aspx";
            /// <summary>
            /// Holds the same path as CENSUS_CARRIER_SEARCH further down.
            /// </summary>
            public const string CARRIER_SEARCH = "~/CensusFile/CarrierSearchPage.aspx";
            public const string CENSUS_SEARCH = "~/CensusFile/CensusSearchPage.aspx";
            public const string VEHICLE_CENSUS_SEARCH = "~/CensusFile/CensusVehicleSearchPage.aspx";
            public const string CENSUS_SEARCH_MAIN = "~/CensusFile/CensusInsertPage.aspx";

            /// <summary>
            /// The notes pages sit under ~/Enterprise/Notes, and the IrpFunctions notes entries use
            /// the same field names for short identifiers, not paths.
            /// </summary>
            public const string SENDNOTES = "~/Enterprise/Notes/Notes.aspx";
            public const string RECEIVENOTESLIST = "~/Enterprise/Notes/ReceivedNotes.aspx";
            public const string SENDNOTESLIST = "~/Enterprise/Notes/SentNotes.aspx";
            public const string DELETEDNOTESLIST = "~/Enterprise/Notes/DeletedNotes.aspx";
            public const string ACCOUNTNOTES = "~/Enterprise/Notes/AccountNotes.aspx";
            /// <summary>
            /// The batch-process page lives under BatchProcesses, the same folder as
            /// VIEW_TRANSMITTAL_REPORT above.
            /// </summary>
            public const string BATCH_PROCESS = "~/BatchProcesses/BatchProcess.aspx";
            public const string VEHICLE_GVW_FEE_REPORT = "~/Reprint/VehicleGVWReport.aspx";

            public const string EQUIPMENT_BY_USDOT = "~/Reprint/EquipmentByUsDot.aspx";

            public const string SC_FEES_REPORT = "~/Reprint/VehicleGVWReport.aspx";

            public const string SHIPPING_DOCUMENT = "~/Reprint/ReprintShippingDocument.aspx";


            public const string TEAR_REPORT = "~/Reprint/VehicleGVWReport.aspx";

            public const string VIN_COR_VEH_SELECTION_PAGE = "~/Vehicle/VinCorrectionVehSelectionPage.aspx";

            public const string VIN_COR_SUP_SEARCH_PAGE = "~/Vehicle/VinCorrectionSuppSearch.aspx";

            public const string PROOF_OF_PRORATE_PAGE = "~/Reprint/ProofOfProrate.aspx";

            public const string UPD_SUPP_EFF_DT_PAGE = "~/Supplement/SupplementEffectiveDateUpdate.aspx";

            public const string VEHICLE_MAINTENANCE_SEARCH = "~/Vehicle/VehicleMaintenance.aspx";

            public const string JURFEE_INQIRY = "~/Inquires/JurisdictionFeeInquiry.aspx";

            public const string TRANSMITTAL_PROCESS = "~/Transmittal/viewTransmittalReports.aspx";

            public const string SUSPENSION_PROCESS = "~/Suspension/ViewReports.aspx";

            public const string VEHICLESAFETY_PROCESS = "~/Suspension/VehicleSafetyViewReports.aspx";

            // IRP_USR_074 Start
            public const string BATCH_BILLING_INTERFACE = "~/Billing/BatchBilling.aspx";
            // IRP_USR_074 End

            //Add for Reinstatement functionality RI001
            public const string VEHICLE_REINSTATEMENT = "~/Vehicle/VehicleReinstatement.aspx";
            /// <summary>
            /// Reinstatement is opened from the Vehicle folder, but cancelling it from the
            /// Supplement folder, so the two paths do not share a folder.
            /// </summary>
            public const string CANCEL_REINSTATEMENT = "~/Supplement/CancelReinstatement.aspx";
            public const string AUDIT_DOWNLOAD = "~/Audit/AuditDownload.aspx";
            // IRP_USR_024 Start
            public const string RENEWAL_MESSAGE = "~/Fleet/RenewalMsg.aspx";
            /// <summary>
            /// The audit pages sit under ~/Audit, apart from the AUDIT_SEARCH_PAGE and
            /// AUDIT_MILEAGE_PAGE entries, which sit under the error-correction folder.
            /// </summary>
            public const string AUDIT_SCHEDULING = "~/Audit/AuditScheduling.aspx";
            // IRP_USR_024 End

            public const string CENSUS_CARRIER_SEARCH = "~/CensusFile/CarrierSearchPage.aspx";
            /// <summary>
            /// The same path as IRP_FUNC_WEBPROCESSING_SUBMIT and IRP_FUNC_WEBPROCESSING_PENDING
            /// above.
            /// </summary>
            public const string WEB_PROC_SUBMIT = "~/WebProcessing/WebProcessingSubmitNPendingForm.aspx";
            /// <summary>
            /// The help paths start with "/" and contain spaces, so they are left alone by
            /// myFunction's "~" removal and rely on the browser to encode the spaces. HELP_FILE_OO
            /// and HELP_FILE_ROUTING name the same file.
            /// </summary>
            public const string HELP_FILE_IRP = "/OpenFiles/Help/IRP Help.htm";
            public const string HELP_FILE_ENTERPRISE = "/OpenFiles/Help/Enterprise Help.htm";
            public const string HELP_FILE_OO = "/OpenFiles/Help/OO Help.htm";
            public const string HELP_FILE_ROUTING = "/OpenFiles/Help/OO Help.htm";
            /// <summary>
            /// A different page from WGTGROUP_INQIRY above: this one is
            /// ~/WeightGroup/WgtGroupInqiry.aspx, while that one is
            /// ~/Inquires/WeightGroupInquiry.aspx.
            /// </summary>
            public const string WGTGROUPINQIRY = "~/WeightGroup/WgtGroupInqiry.aspx";

            /// <summary>
            /// These two entries are XSL stylesheets, not pages. Their "~" paths have to be
            /// resolved to a real location before anything outside ASP.NET can open them.
            /// </summary>
            public const string CABCARD_STYLESHEET = "~/CabCard/CabCard.xsl"; //KYU0618
            public const string TA_STYLESHEET = "~/TA/Ta.xsl"; //KYU0618
            // Request Number 3518371 Added Code Start 
            public const string ACCOUNTS_PER_COUNTY = "~/Account/AccountsPerCounty.aspx";
            // Request Number 3518371 Added Code End 
            public const string ADDRESS_LABEL = "~/IrAddressLabel/IrAddressLabel.aspx";
            // NJ082 Changes START
            public const string BATCH_BILLING_PROCESS = "~/Billing/BatchBilling.aspx";
            // NJ082 Changes END
        }

        /// <summary>
        /// Function identifiers that mix code-like values ("update_fleet", "FLEET_INQIRY") with
        /// display phrases ("USDOT Vehicle Inquiry", "Customer Inquiry"). Many field names repeat
        /// names in Urls or ModulesName, but the values are independent: CANCEL_PAYMENT is "Cancel
        /// Payment" here and "CancelPayment" in ModulesName, and TRANSMITTAL_PROCESS is a word here
        /// and a page path in Urls. All are const.
        /// </summary>
        public static class IrpFunctions
        {
            public const string UPDATE_FLEET = "update_fleet";

            public const string UPDATE_ACCOUNT = "update_account";

            /// <summary>
            /// The values keep mixed case, "search_New_acc" and "search_Up_acc", so a comparison
            /// against upper- or lower-cased text misses them.
            /// </summary>
            public const string SEARCH_NEW_ACCOUNT = "search_New_acc";

            public const string SEARCH_UP_ACCOUNT = "search_Up_acc";

            public const string WORK_IN_PROGRESS = "WORK_IN_PROGRESS";

            /// <summary>
            /// The value is "search_client", without the word NEW from the field name.
            /// </summary>
            public const string SEARCH_NEW_CLIENT = "search_client";

            public const string SECOND_PAYMENT = "second_payment";

            public const string RENEWAL_VEHICLE_ACTIVITY = "RENEWAL_VEHICLE_ACTIVITY";

            public const string ADD_WITH_FLEET_TRANSFER = "ADD_WITH_FLEET_TRANSFER";

            //bug8077
            public const string AMEND_WEIGHT_GROUP = "AMEND_WEIGHT_GROUP";
            /// <summary>
            /// The value "WGT_INQIRY" does not repeat the field name, and WGTINQIRY_SUPP on the
            /// next line holds "WGT_INQIRY_SUPP".
            /// </summary>
            public const string WGTGROUP_INQIRY = "WGT_INQIRY";
            public const string WGTINQIRY_SUPP = "WGT_INQIRY_SUPP";

            public const string TRANSMITTAL_PROCESS = "TRANSMITTAL_PROCESS";

            public const string SUSPENSION_PROCESS = "SUSPENSION_PROCESS";

            public const string VEHICLESAFETY_PROCESS = "VEHICLESAFETY_PROCESS";

            public const string FLEET_INQIRY = "FLEET_INQIRY";

            public const string SUPPLEMENT_INQIRY = "SUPP_INQIRY";

            public const string VEHICLE_INQIRY = "VEH_INQIRY";

            /// <summary>
            /// A phrase with spaces rather than an underscore identifier, so it must be compared as
            /// the whole phrase.
            /// </summary>
            public const string USDOT_INQUIRY = "USDOT Vehicle Inquiry";

            public const string VEHICLE_TRAN_INQIRY = "VEH_TRAN_INQIRY";

            public const string ACCOUNT_INQIRY = "ACCOUNT_INQIRY";

            public const string FACTORY_PRICE_INQUIRY = "FACTORY_PRICE_INQUIRY";

            public const string CLIENT_INQUIRY = "Customer Inquiry";

            public const string TEAR_INQUIRY = "TEAR_INQUIRY";

            public const string DOCUMENT_TRACKING = "DOCUMENT_TRACKING";

            /// <summary>
            /// The value spells "Enquiry" while the field name says "inquiry"; matching must use
            /// the value.
            /// </summary>
            public const string Escrow_inquiry = "Escrow Enquiry";

            public const string IRP_FUNC_WEBPROCESSING_SUBMIT = "Web Submit";

            public const string IRP_FUNC_WEBPROCESSING_PENDING = "Web Pending";
            public const string SENDNOTES = "SENDNOTES";
            public const string RECEIVENOTESLIST = "RECEIVENOTESLIST";
            public const string SENDNOTESLIST = "SENDNOTESLIST";
            /// <summary>
            /// The field is DELETEDLIST, but the value is "DELETEDNOTESLIST", which matches the
            /// naming of the three notes entries above it.
            /// </summary>
            public const string DELETEDLIST = "DELETEDNOTESLIST";

            public const string CAB_CARD_FAIL_INQUIRY = "Vehicle Cab Card Inquiry";
            public const string EC_INQUIRY = "ECInquiry"; // Added for inquiry screen in 404 page  ueiseasy

            public const string SUPP_POST_PAYMENT = "SUPP_POST_PAYMENT";

            public const string STRAIGHT_RENEWAL = "STRAIGHT_RENEWAL";

            public const string REPRINT_RENEWAL_NOTICE = "REPRINT_RENEWAL_NOTICE";

            public const string REPRINT_INVOICE = "REPRINT_INVOICE";

            public const string REPRINT_CABCARD = "REPRINT_CABCARD";

            public const string REPRINT_TA = "REPRINT_TA";

            public const string REPRINT_REFUND_LETTER = "REPRINT_REFUND_LETTER";

            public const string REPRINT_DELIQUENCY = "REPRINT_DELIQUENCY";

            public const string MILEAGE_INQIRY = "MLG_INQIRY";

            /// <summary>
            /// "Ledger Report" and "CSR Ledger Report" differ only by the leading word, so an
            /// EndsWith or Contains test on "Ledger Report" would match both.
            /// </summary>
            public const string LEDGER_REPORT = "Ledger Report";

            public const string CSR_LEDGER_REPORT = "CSR Ledger Report";

            public const string CANCEL_PAYMENT = "Cancel Payment";

            public const string SECOND_HALF_PAYMENT = "Second Half Payment";

            public const string PAYMENT_INLOOP = "Paymentinloop";

            public const string CARRIER_SEARCH = "CARRIER_SEARCH";

            public const string CENSUS_SEARCH = "CENSUS_SEARCH";

            /// <summary>
            /// The value "VEHICLE_SEARCH" omits the CENSUS part of the field name.
            /// </summary>
            public const string VEHICLE_CENSUS_SEARCH = "VEHICLE_SEARCH";

            public const string STAGRATE_INQIRY = "STAGRATE_INQIRY";

            public const string SUSPENSION = "Suspension";

            public const string DELINQUENCY = "Delinquency";

            public const string VIN_CORRECTION_PAGE = "VIN_CORRECTION_PAGE";



            public const string PROOF_OF_PRORATE = "PROOF_OF_PRORATE_LETTER";

            public const string SUPP_EFF_DT_UPD = "SUPP_EFF_DT_SEARCH";

            public const string VEHICLE_MAINTENANCE = "VEH_MAINTENANCE";
            // Request Number 3518371 Added Code Start 
            public const string ACCOUNTS_PER_COUNTY = "ACCOUNTS_PER_COUNTY";
            // Request Number 3518371 Added Code End 

            public const string JURISDICTION_FEES_INQUIRY = "JURFEE_INQIRY";

            // IRP_USR_074 Start
            public const string BATCH_BILLING_INTERFACE = "BATCH_BILLING_INTERFACE";
            // IRP_USR_074 End

            //Added for Address Label and Reinstatement RI001
            public const string ADDRESS_LABEL = "ADDRESS_LABEL";
            public const string CANCEL_REINSTATEMENT = "CancelReinstatement";
            public const string AUDIT_PAYMENT = "AUDIT_PAYMENT";
            public const string ORIG_APPLICATION = "ORIG_APPLICATION";
            public const string TEAR_REPORT = "TEAR Report";
            public const string ANNUAL_ACTIVITY_PLAN = "Annual Report of Plan Activity";
            public const string REINSTATEMENT_REPORT = "Reinstatement Report";
            public const string SECOND_HALF_PAYMENT_REPORT = "SecondHalfPaymentReport";
            public const string SC_FEES_REPORT = "SC Fees Report";
            public const string IRP_ACTIVITY = "IRP Activity";
            public const string PLATE_REPORT = "Plate Report";
            public const string PLATE_COUNT_REPORT = "Plate Count";
            public const string VEHICLE_GVW_REPORT = "Vehicle GVW Fees";
            public const string AUDIT_DOWNLOAD = "Audit Download";
            public const string VIEW_TRANSMITTAL_REPORT = "View Transmittal Report";
            /// <summary>
            /// Three-letter permit codes that all end in "PT"; only the first letter separates
            /// replace, hold and cancel.
            /// </summary>
            public const string REPLACE_PERMIT = "RPT";
            public const string HOLD_PERMIT = "HPT";
            public const string CANCEL_PERMIT = "CPT";
            public const string PERMIT_MAINTENANCE = "PERMITMAINTENANCE";
            public const string ADMINISTRATION_FEE_REVENUE = "ADMINISTRATION FEE REVENUE";
            public const string OFFICE_STATISTICS = "OFFICE STATISTICS";
            /// <summary>
            /// The value "CERTIFIED CHEQUE REPORT" does not follow the field name, and
            /// BATCH_INQUIRY on the next line again uses "Enquiry" in its value.
            /// </summary>
            public const string CHEQUE_NOTIFICATION = "CERTIFIED CHEQUE REPORT";//IRP_INTEREST_FEATURE
            public const string BATCH_INQUIRY = "Batch Enquiry";//IRP cashering Data
        }

        /// <summary>
        /// These are static rather than const, so they cannot be switch case labels and any code
        /// can reassign them. Values must match the capitalisation exactly. Distance has no
        /// counterpart among the error_ identifiers in ModulesName.
        /// </summary>
        public static class ErrorCorrectionModule
        {
            public static string Mileage = "Mileage";
            public static string Vehicle = "Vehicle";
            public static string Weight = "Weight";
            public static string Fleet = "Fleet";
            public static string Distance = "Distance";
        }

        /// <summary>
        /// Short text keys, all static and mutable. Each value must stay unique within whatever
        /// store the keys share, and some pairs differ only in letter case: EndDateBusinessday is
        /// "EndDate" and endDate is "endDate", so a store that ignores case would merge them. Many
        /// values are abbreviations unrelated to their field names, so a new key must be checked
        /// against every value here, not just the names.
        /// </summary>
        public static class ViewStateConstants4Inquiry
        {
            /// <summary>
            /// The first keys are abbreviations such as "Acc", "Fl" and "Tn", so the field name,
            /// not the value, shows which input each key holds.
            /// </summary>
            public static string Account_nbr = "Acc";
            public static string Fleet_nbr = "Fl";
            /// <summary>
            /// Fleet year is "FlYr" and fleet month, further down, is "FlMn"; they share the "Fl"
            /// start with the fleet number key "Fl".
            /// </summary>
            public static string Fleet_year = "FlYr";
            public static string Tin = "Tn";
            public static string Reg_Name = "Rn";
            public static string Usdot_Nbr = "Us";
            public static string Dba_Name = "Dn";
            public static string Zip_code = "Zc";
            public static string Sup_nbr = "Sup";
            public static string CVOR = "CVOR";
            public static string Fleet_Month = "FlMn"; // KYU0112 Start
            public static string Vin = "Vn";
            public static string Plate_nbr = "PlateN";
            public static string Title_nbr = "TitleN";
            public static string Unit_nbr = "UnitN";
            public static string VehStatus = "VehicleS";
            public static string Bus_Name = "BName";
            public static string WgtGrpNo = "WgtGrpN";
            public static string InvoiceNo = "InvoiceN";
            /// <summary>
            /// From here, several field names are lower case and equal their values, while others
            /// are lower case with values in camel case, such as fee_type holding "feeType".
            /// </summary>
            public static string jur = "jur";
            public static string fee_type = "feeType";
            public static string veh_type = "vehType";
            /// <summary>
            /// fee_year holds "feeYear" and year holds "year", so they are separate keys even
            /// though both store a year.
            /// </summary>
            public static string fee_year = "feeYear";
            public static string seats = "seats";
            public static string year = "year";
            public static string veh_wgt = "veh_wgt";
            public static string Body_style = "body_Style";
            public static string OldFltNbr = "OldFltNbr";
            public static string OldFltExpYear = "OldFltExpYear";
            public static string OldFltExpMonth = "OldFltExpMonth";
            public static string Old_Sup_Nbr = "Old_Sup_Nbr";
            /// <summary>
            /// The field amend_No holds "amend_nbr", so the name and value use different
            /// abbreviations.
            /// </summary>
            public static string amend_No = "amend_nbr";
            public static string return_yr = "return_year";
            public static string return_qtr = "return_qtr";
            public static string fuel_Type = "fuel_type";
            /// <summary>
            /// A second invoice key: InvoiceNo above holds "InvoiceN", and this one holds
            /// "invoice_nbr", so the two never collide.
            /// </summary>
            public static string invoice_nbr = "invoice_nbr";
            public static string return_status = "return_Status";
            public static string outstanding_chk = "outstanding_chk";
            public static string Core_Uid = "CoreUid"; // KYU0131 End
            // --KYU1100
            public static string startQtr = "startQtr";
            /// <summary>
            /// The quarter and year keys for start and end are distinct camel-case values, separate
            /// from startDate and endDate further down.
            /// </summary>
            public static string startYear = "startYear";
            public static string endQtr = "endQtr";
            public static string endYear = "endYear";
            public static string auditorName = "auditorName";
            public static string officeId = "officeId";
            // END KYU1100

            //UES 18 start
            public static string prodType = "prodType";
            public static string prodStatus = "prodStatus";
            public static string prodClass = "prodClass";
            public static string prodYear = "prodYear";
            public static string prodCntrlNo = "prodCntrlNo";
            //UES 18 end

            //PROJ_DEI_REFUND
            public static string refundAmount = "refundAmount";
            public static string refundAmountUSD = "refundAmountUSD";
            public static string refundDate = "refundDate";
            public static string refundType = "refundType";
            public static string refundStatus = "refundStatus";
            /// <summary>
            /// A bare "status" key, distinct from "return_Status", "refundStatus", "prodStatus",
            /// "VehicleS" and "StatusWeb"; each is its own key.
            /// </summary>
            public static string status = "status";
            public static string webUserId = "webUserId";
            public static string comment = "comment";

            //PROJ_DEI_REFUND
            // IO026 Start - Sprint15
            public static string permitNo = "permitNo";
            public static string permitType = "permitType";
            public static string permitYr = "permitYr";
            /// <summary>
            /// "startDate" and "endDate" are separate from the business-day keys below, which hold
            /// "FromDate" and "EndDate"; "endDate" and "EndDate" differ only in the case of their
            /// first letter.
            /// </summary>
            public static string startDate = "startDate";
            public static string endDate = "endDate";
            public static string batchCode = "batchCode";
            public static string IpAddr = "IpAddr";
            public static string createUserId = "createUserId";

            // Request Number 3518371 Added Code Start 
            public static string SuppType = "SuppType";
            public static string SubmitDt = "SubmitDt";
            public static string ApplicationType = "ApplicationType";
            // Request Number 3518371 Added Code End  

            public static string FromDateBusinessDay = "FromDate";

            /// <summary>
            /// Holds "EndDate", the same letters as endDate above with a capital first letter, so
            /// the two keys are distinct only under a case-sensitive comparison.
            /// </summary>
            public static string EndDateBusinessday = "EndDate";

            // Request Number 3518371 Added Code Start 
            public static string CashDrawer = "CashDrawer";
            // Request Number 3518371 Added Code End 
            public static string CashDrawerId = "CashDrawerId";

            // NJ_082 changes
            public static string NoOfVehicle = "NoOfVehicle";

            /// <summary>
            /// CartId follows the other NJ_082 key, NoOfVehicle, and, like it, its value equals its
            /// field name.
            /// </summary>
            public static string CartId = "CartId";

            /// <summary>
            /// The two payment-method keys differ only in their leading country letters.
            /// </summary>
            public static string CAPaymentMethod = "CAPaymentMethod";

            public static string USPaymentMethod = "USPaymentMethod";

            public static string PaymentNo = "PaymentNo";

            /// <summary>
            /// The value is all lower case, so "carrierType" or "CarrierType" would not match it.
            /// </summary>
            public static string carriertype = "carriertype";

            // Begin ICS125: census file search save
            public static string commodityClass = "commodityClass";
            /// <summary>
            /// totalNoOfVehicle is a separate key from NoOfVehicle above, even though one contains
            /// the other.
            /// </summary>
            public static string totalNoOfVehicle = "totalNoOfVehicle";
            // End ICS125
            public static string ServiceLocation = "ServiceLocation";

            //ICS-193
            public static string IsForLcs = "IsForLcs";

            //Email Notes
            public static string caseNbr = "caseNbr";
            /// <summary>
            /// "Priority" and "StatusWeb" use capitalised values, unlike the lower-case caseNbr
            /// just above.
            /// </summary>
            public static string Priority = "Priority";
            public static string StatusWeb = "StatusWeb";
        }

        /// <summary>
        /// Upper-case activity texts, all const. The longest, such as "OVERRIDE VEH PENALTY",
        /// "CVIEW/PRISM OVERRIDE", "OUTST. LIAB./DELINQ." and "BATCH BILLING RUNNG.", are exactly
        /// 20 characters, and none here is longer. A new value longer than that would be the first
        /// to exceed the length the others share.
        /// </summary>
        public static class UserActivityCode
        {
            /// <summary>
            /// The value "CANCEL VEH - TEAR" is 17 characters, including the spaces around the
            /// hyphen.
            /// </summary>
            public const string CancelVehicleWithTEAR = "CANCEL VEH - TEAR";
            
            /// <summary>
            /// "SUPP EFF DATE OVER" has 18 characters.
            /// </summary>
            public const string SuppEffDateLessThanPrev = "SUPP EFF DATE OVER";
            public const string OverVehLatePen = "OVERRIDE VEH PENALTY";
            public const string CviewPrismOverride = "CVIEW/PRISM OVERRIDE";
            public const string OverrideAddress = "OVERRIDE ADDRESS";
            public const string OverrideDistanceType = "OVERRIDE DIST. TYPE";
            public const string OutstLiabilityOverride = "OUTST. LIAB./DELINQ.";
            public const string BatchBillingRunning = "BATCH BILLING RUNNG.";
            /// <summary>
            /// "DISTANCE EFF. YEAR" has 18 characters, with a period inside the abbreviation.
            /// </summary>
            public const string DistEffYear = "DISTANCE EFF. YEAR"; // IO026
            public const string DocumentShortage = "DOCUMENT SHORTAGE"; //USUCEIUS295
            /// <summary>
            /// "OVERRIDE CVOR" puts the word OVERRIDE first, like OverrideAddress and
            /// OverrideDistanceType, while CviewPrismOverride puts it last.
            /// </summary>
            public const string CVOROverride ="OVERRIDE CVOR";
            //Added for CashierSession Changes
            public const string CashDrawerReconcile ="RECONCILE";
            /// <summary>
            /// "RECONCILE" and "DEPOSIT" are upper case, matching the activity codes above.
            /// </summary>
            public const string CashDrawerDeposit ="DEPOSIT";
            /// <summary>
            /// CashDrawerHold is "Hold" in mixed case, while the other two cash-drawer codes are
            /// upper case. A case-sensitive check must use "Hold" exactly, and upper-casing a value
            /// before comparing it would stop it from matching this field.
            /// </summary>
            public const string CashDrawerHold ="Hold";
        }
    }
}
