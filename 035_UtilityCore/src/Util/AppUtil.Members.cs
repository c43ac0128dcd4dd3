/*
 * Adds a broad set of helpers to the partial AppUtil class. They cover text formatting and
 * masking, unit and date arithmetic, and menu building from XML or from the menu tree. They also
 * write PDF417 bar code and watermark image files, merge and number PDFs with iTextSharp, and
 * build drop-down lists. The rest collect validation errors into AppErrors from message codes,
 * make random codes and salted hashes, and add files to zips. Most methods only transform their
 * arguments; those that touch the request, the content root or a DAO go through the
 * httpContextAccessor and hostingEnvironment members and Constants settings. Many overloads only
 * adapt their arguments and forward to a sibling method.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Security.Cryptography;
using System.ServiceModel;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Newtonsoft.Json;
using NPOI.OpenXml4Net.OPC;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Dto.OO;
using Utility.Standard.Util;
using Utility.Standard.Vo;
using Utility.Standard.Vo.Enterprise;

namespace Utility.Core.Util
{
    /// <summary>
    /// The IAppUtil members the legacy AppUtil did not have, written from their names and callers.
    /// </summary>
    public partial class AppUtil
    {
        /// <summary>
        /// Shared by every AppUtil instance and used here by getRandomNumberList; the registration
        /// code, password and salt below use RandomNumberGenerator instead.
        /// </summary>
        private static readonly Random random = new Random();

        public Dictionary<string, string> Country
        {
            // Built anew on every read, so a caller that adds or removes entries changes only its
            // own copy; keys are two-letter codes and values are English names.
            get { return new Dictionary<string, string> { { "US", "United States" }, { "CA", "Canada" }, { "MX", "Mexico" } }; }
        }

        public void ApplyTLS1Configuration()
        {
            ApplyTLSConfiguration(true);
        }

        public string ChangeToProperCasing(string strParam)
        {
            // The trimmed text is lower-cased before the current culture title-cases it, so
            // all-capital input changes too: "ABC TRUCKING" gives "Abc Trucking"; blank input
            // comes back as given, untrimmed.
            return StringUtil.isBlank(strParam) ? strParam : CultureInfo.CurrentCulture.TextInfo.ToTitleCase(strParam.Trim().ToLower());
        }

        /// <summary>
        /// Financial location functions are offered to the super roles only.
        /// </summary>
        public bool checkForFinancialLocationEnable(string userRole)
        {
            // A null SuperRoles setting becomes an empty string, so no role matches; entries are
            // trimmed and compared ignoring case, and a blank role is never enabled.
            string superRoles = Constants.UtilSettings.SuperRoles ?? string.Empty;
            return StringUtil.isNotBlank(userRole) && superRoles.Split(',').Any(a => StringUtil.equalsIgnoreCase(a.Trim(), userRole.Trim()));
        }

        /// <summary>
        /// A request or response for the logs: card numbers (13 to 19 digits) masked to their last
        /// four, line breaks removed.
        /// </summary>
        public string cleanReqResponse(string xml)
        {
            if (xml == null)
            {
                return null;
            }
            // Each run of 13 to 19 digits is masked (the first 9 to 15 starred, the last four
            // kept), so "1234567890123456" becomes twelve stars then "3456". The word boundaries
            // leave digits joined to letters alone, and any other long number, such as an id, is
            // masked as well.
            string clean = Regex.Replace(xml, @"\b\d{9,15}(\d{4})\b", m => new string('*', m.Value.Length - 4) + m.Groups[1].Value);
            // Line breaks are removed only after masking, so a number split across two lines is
            // not matched as one run.
            return clean.Replace("\r", string.Empty).Replace("\n", string.Empty);
        }

        /// <summary>
        /// Comparison for List.Sort, ascending by UserTimeStamp; the DbQuery overload below sorts
        /// the same way by Sequence.
        /// </summary>
        public int CompareNumber(ActivityLogDto x, ActivityLogDto y)
        {
            return x.UserTimeStamp.CompareTo(y.UserTimeStamp);
        }

        public int CompareNumber(DbQuery x, DbQuery y)
        {
            return x.Sequence.CompareTo(y.Sequence);
        }

        /// <summary>
        /// The sticker code of a month: "A" for January to "L" for December.
        /// </summary>
        public string convertMonthtoStkrCode(int month)
        {
            // The letter follows the month number, so 3 gives "C"; 0, 13 or any month outside 1 to
            // 12 gives an empty string.
            return month >= 1 && month <= 12 ? ((char)('A' + month - 1)).ToString() : string.Empty;
        }

        public string convertPhoneNoForDatabase(string phoneNo)
        {
            // Keeps digits only: "(123) 456-7890" becomes "1234567890", a leading "+1" leaves a 1
            // in front, and null stays null.
            return phoneNo == null ? null : Regex.Replace(phoneNo, @"[^0-9]", string.Empty);
        }

        /// <summary>
        /// Inches (or cm) as whole feet (or metres) and the rest: 12 inches a foot, 100 cm a metre
        /// for Canadian jurisdictions.
        /// </summary>
        public void ConvertSmallLengthUnitToBigLengthUnit(decimal totalInchOrCM, out string feetOrMtr, out string inchOrCM)
        {
            // The Canadian switch comes from Constants, so each call works in one unit system
            // only: 75 inches gives "6" and "3", and 250 cm gives "2" and "50".
            int unit = Constants.IsCanadianJurisdiction ? 100 : 12;
            feetOrMtr = Math.Floor(totalInchOrCM / unit).ToString(CultureInfo.InvariantCulture);
            // The decimal remainder keeps the dividend's sign and up to two decimals: 75.5 gives
            // "3.5", and -5 gives "-1" for the whole part with "-5" as the rest.
            inchOrCM = (totalInchOrCM % unit).ToString("0.##", CultureInfo.InvariantCulture);
        }

        public DateTime ConvertToDateTimeForDMSUrl(string newDate)
        {
            return StringUtil.ConvertToDateTimeForDMSUrl(newDate);
        }

        public string convertZipCode(string zipCode, string Jur)
        {
            return convertZipCode(zipCode, Jur, "None");
        }

        public string DecodeEncodedNonAsciiCharacters(string value)
        {
            // Turns each backslash-u followed by four hex digits back into its character, the form
            // EncodeNonAsciiCharacters writes. Text that already held such a sequence before
            // encoding is decoded too, so the round trip returns the input only when the input
            // held none.
            return value == null ? null : Regex.Replace(value, @"\\u(?<Value>[a-fA-F0-9]{4})", m => ((char)int.Parse(m.Groups["Value"].Value, NumberStyles.HexNumber)).ToString());
        }

        public string EncodeNonAsciiCharacters(string value)
        {
            if (value == null)
            {
                return null;
            }
            StringBuilder sb = new StringBuilder();
            foreach (char c in value)
            {
                sb.Append(c > 127 ? "\\u" + ((int)c).ToString("x4") : c.ToString());
            }
            return sb.ToString();
        }

        public string decodeUnsafeHtml(string encodedUnsafeHtml)
        {
            // The reverse of the HTML encoding that validateStringValue applies.
            return WebUtility.HtmlDecode(encodedUnsafeHtml);
        }

        public SessionContext DeserializeCmvsSessionContext(string value)
        {
            // A blank string gives null rather than an empty context; anything else must be JSON
            // of a SessionContext, or Json.NET throws.
            return StringUtil.isBlank(value) ? null : JsonConvert.DeserializeObject<SessionContext>(value);
        }

        private static readonly string[] digitWords = { "ZERO", "ONE", "TWO", "THREE", "FOUR", "FIVE", "SIX", "SEVEN", "EIGHT", "NINE" };

        /// <summary>
        /// Each digit as its word: "12" gives "ONE TWO".
        /// </summary>
        public string DigitToWord(string digit)
        {
            // Non-digits are dropped rather than spelled, so "A-12" gives "ONE TWO" and a string
            // without digits gives an empty string; each digit indexes digitWords by its distance
            // from '0'.
            return digit == null ? null : string.Join(" ", digit.Where(char.IsDigit).Select(c => digitWords[c - '0']));
        }

        public string DisplayCustomerTypeForGrid(string RegType)
        {
            // Blank or individual codes, as isBussinesRegType judges them, show as "Individual";
            // every other code shows as "Business".
            return isBussinesRegType(RegType) ? "Business" : "Individual";
        }

        public DateTime FirstDayOfMonthFromDateTime(DateTime dateTime)
        {
            // The time of day is dropped; the int overloads throw ArgumentOutOfRangeException for
            // a month outside 1 to 12, as the DateTime constructor does.
            return new DateTime(dateTime.Year, dateTime.Month, 1);
        }

        public DateTime FirstDayOfMonthFromDateTime(int month, int year)
        {
            return new DateTime(year, month, 1);
        }

        public DateTime LastDayOfMonthFromDateTime(DateTime dateTime)
        {
            // DaysInMonth handles leap years, so February of a leap year ends on the 29th; the
            // result is at midnight.
            return new DateTime(dateTime.Year, dateTime.Month, DateTime.DaysInMonth(dateTime.Year, dateTime.Month));
        }

        public DateTime LastDayOfMonthFromDateTime(int month, int year)
        {
            return new DateTime(year, month, DateTime.DaysInMonth(year, month));
        }

        public DateTime GetFirstDayOfWeek(DateTime dayInWeek, CultureInfo cultureInfo)
        {
            // The culture decides where the week starts, and walking back one day at a time takes
            // at most six steps: a Wednesday with Sunday first goes back three days.
            DayOfWeek firstDay = cultureInfo.DateTimeFormat.FirstDayOfWeek;
            // Starts from midnight, so the result carries no time of day.
            DateTime date = dayInWeek.Date;
            while (date.DayOfWeek != firstDay)
            {
                date = date.AddDays(-1);
            }
            return date;
        }

        /// <summary>
        /// The address bar code (POSTNET-like digits of the zip code) as an image file.
        /// </summary>
        public string generateAddressBarcode(string jurisdiction, string zipCode, string barcodePath, string barcodeName)
        {
            // The zip code goes through convertZipCodeForDatabase first, and a null result encodes
            // an empty string; a null folder or name falls back to an empty string before
            // Path.Combine.
            string data = convertZipCodeForDatabase(zipCode) ?? string.Empty;
            Directory.CreateDirectory(barcodePath ?? string.Empty);   // the renewal notices name a folder of their own (AddressBarcode), made by no one
            // The image is generateBarcode's PDF417 code, unrotated, with one pixel per module and
            // two data columns, and the row count left to the library; each code row comes out
            // three pixels tall.
            return generateBarcode(data, Path.Combine(barcodePath ?? string.Empty, barcodeName ?? string.Empty), 1, 0, 2, 0);
        }

        /// <summary>
        /// A PDF417 bar code of the data as a one-bit BMP image at barcodeImagePath (each module
        /// imageResolution pixels square); the path written.
        /// </summary>
        public string generateBarcode(string barcodeDataString, string barcodeImagePath, int imageResolution, int ninetyDegrees, int pdfColumns, int pdfRows)
        {
            BarcodePdf417 pdf417 = new BarcodePdf417();
            // A column or row count of zero or below leaves the library's own setting in place.
            if (pdfColumns > 0)
            {
                pdf417.CodeColumns = pdfColumns;
            }
            if (pdfRows > 0)
            {
                pdf417.CodeRows = pdfRows;
            }
            pdf417.SetText(barcodeDataString ?? string.Empty);
            pdf417.PaintCode();
            // A resolution below 1 is treated as 1.
            int scale = Math.Max(1, imageResolution);
            int bitColumns = pdf417.BitColumns;
            int rows = pdf417.CodeRows;
            byte[] bits = pdf417.OutBits;
            // OutBits packs each code row into whole bytes, most significant bit first, so module
            // (x, y) is bit 7 - x % 8 of byte y * stride + x / 8; 100 bit columns give a stride of
            // 13 bytes.
            int stride = (bitColumns + 7) / 8;
            Func<int, int, bool> isBlack = (x, y) => (bits[y * stride + x / 8] & (0x80 >> (x % 8))) != 0;
            // Any non-zero value turns the code a quarter turn anticlockwise: output pixel (x, y)
            // reads module (columns - 1 - y, x), so width and height swap and the original
            // top-right corner lands at the top left.
            if (ninetyDegrees != 0)
            {
                int tempColumns = bitColumns;
                Func<int, int, bool> original = isBlack;
                isBlack = (x, y) => original(tempColumns - 1 - y, x);
                bitColumns = rows;
                rows = tempColumns;
            }
            // Unrotated, each module is scale pixels wide and three times scale tall; rotated, it
            // is square. With scale 2, a code of 100 bit columns and 3 rows is 200 by 18 pixels,
            // or 6 by 200 when rotated.
            writeOneBitBmp(barcodeImagePath, bitColumns * scale, rows * scale * (ninetyDegrees != 0 ? 1 : 3), (x, y) => isBlack(x / scale, y / (scale * (ninetyDegrees != 0 ? 1 : 3))));
            return barcodeImagePath;
        }

        private static void writeOneBitBmp(string path, int width, int height, Func<int, int, bool> isBlack)
        {
            // BMP rows are padded to a multiple of four bytes, so a width of 200 pixels needs 25
            // bytes, rounded up to 28.
            int rowBytes = ((width + 31) / 32) * 4;
            using (BinaryWriter writer = new BinaryWriter(File.Create(path)))
            {
                writer.Write((byte)'B'); writer.Write((byte)'M');
                // These are the file size, a reserved zero and the pixel offset 62. The offset
                // counts the 14-byte file header, the 40-byte info header and the two 4-byte
                // palette entries.
                writer.Write(62 + rowBytes * height); writer.Write(0); writer.Write(62);
                // A positive height means the rows are stored bottom-up; there is one plane and
                // one bit per pixel.
                writer.Write(40); writer.Write(width); writer.Write(height); writer.Write((short)1); writer.Write((short)1);
                // These are no compression, the pixel data size, 2835 pixels per metre (about 72
                // dpi) in both directions, and two palette colours.
                writer.Write(0); writer.Write(rowBytes * height); writer.Write(2835); writer.Write(2835); writer.Write(2); writer.Write(2);
                // Palette entry 0 is black and entry 1 is white, so a set bit means a white pixel.
                writer.Write(0x00000000); writer.Write(0x00FFFFFF);
                // The bottom row is written first to match the positive height, which lets y stay
                // top-down in the isBlack callback.
                for (int y = height - 1; y >= 0; y--)
                {
                    byte[] row = new byte[rowBytes];
                    for (int x = 0; x < width; x++)
                    {
                        // Black pixels keep their zero bit; only white ones are set.
                        if (!isBlack(x, y))
                        {
                            row[x / 8] |= (byte)(0x80 >> (x % 8));
                        }
                    }
                    writer.Write(row);
                }
            }
        }

        /// <summary>
        /// An SVG image of the watermark text under Content/Images/Watermark of the content root,
        /// made once unless forceImageCreation; its path.
        /// </summary>
        public string generateDynamicImageForWatermark(string imageText, bool forceImageCreation)
        {
            // The content root comes from hostingEnvironment, and the File.Exists test below makes
            // each image a per-text cache that later calls reuse.
            string folder = Path.Combine(hostingEnvironment.ContentRootPath, "Content", "Images", "Watermark");
            // Every character other than a letter, digit, _ or - becomes _, so "DRAFT COPY" and
            // "DRAFT.COPY" share DRAFT_COPY.svg; without forceImageCreation the second text gets
            // the first text's image.
            string fileName = Path.Combine(folder, Regex.Replace(imageText ?? string.Empty, @"[^A-Za-z0-9_-]", "_") + ".svg");
            if (forceImageCreation || !File.Exists(fileName))
            {
                Directory.CreateDirectory(folder);
                // The text is HTML-encoded before it goes into the SVG markup, so & or < in it
                // stays text. The canvas is 400 by 200, with the text centred and turned 30
                // degrees.
                File.WriteAllText(fileName, "<svg xmlns=\"http://www.w3.org/2000/svg\" width=\"400\" height=\"200\"><text x=\"50%\" y=\"50%\" fill=\"#d0d0d0\" font-size=\"40\" text-anchor=\"middle\" transform=\"rotate(-30 200 100)\">"
                    + WebUtility.HtmlEncode(imageText) + "</text></svg>");
            }
            return fileName;
        }

        public string generateMenuByRole(CelticMap celticMap, string userLanguagePref)
        {
            // A new context that carries only the language preference; every other SessionContext
            // member keeps its default for the call below.
            SessionContext context = new SessionContext();
            context.UserLanguagePref = userLanguagePref;
            return generateMenuByRole(celticMap, context);
        }

        public List<DirectoryInfo> getAllDirectoriesContainingParticularSubDirectory(DirectoryInfo dirInfo, string subDirName)
        {
            return getAllDirectoriesContainingPerticularSubDirectory(dirInfo, subDirName);
        }

        public string getApplicationPreferencesJsonString(SessionContext context)
        {
            return getApplicationPreferencesJsonString();
        }

        /// <summary>
        /// The numeric application type: 1 IRP, 2 IFTA, 3 OO (permits), 4 licence, 5 fuel tax, 0
        /// enterprise or unknown.
        /// </summary>
        public int getAppTypeValue(string appType)
        {
            // The code is trimmed and upper-cased first, so " irp " gives 1; null, blank and
            // unknown codes give 0.
            switch ((appType ?? string.Empty).Trim().ToUpper())
            {
                case "IRP": return 1;
                case "IFTA": return 2;
                case "OO": return 3;
                case "LIC": return 4;
                case "FTAX": return 5;
                default: return 0;
            }
        }

        /// <summary>
        /// How a user type signs in: "A" (Active Directory) for internal users, "T" (table, the
        /// application's own password) for the others.
        /// </summary>
        public string getAuthenticationbyUserType(string UserType)
        {
            // A null AuthenticationForInternalUser setting falls back to "I"; the setting is a
            // comma list compared trimmed and ignoring case, and a blank user type gets "T".
            string internalTypes = Constants.UtilSettings.AuthenticationForInternalUser ?? "I";
            return StringUtil.isNotBlank(UserType) && internalTypes.Split(',').Any(a => StringUtil.equalsIgnoreCase(a.Trim(), UserType.Trim())) ? "A" : "T";
        }

        public string getColor(string color, string vehicleColorNo)
        {
            // "RED" with number "2" gives "RED 2"; a blank number leaves just the trimmed colour,
            // and a null colour becomes an empty string.
            return StringUtil.isNotBlank(vehicleColorNo) ? (color ?? string.Empty).Trim() + " " + vehicleColorNo.Trim() : (color ?? string.Empty).Trim();
        }

        /// <summary>
        /// The card brand from the card number's first digits.
        /// </summary>
        public string getCreditCardType(string value)
        {
            // Non-digits are stripped first, so spaced or dashed numbers work; the prefixes below
            // are tested in order and the first match wins.
            string number = Regex.Replace(value ?? string.Empty, @"[^0-9]", string.Empty);
            if (Regex.IsMatch(number, "^4")) return "VISA";
            // Mastercard starts 51 to 55 or 22 to 27, American Express 34 or 37, and Discover
            // 6011, 65 or 644 to 649; anything else, blank included, gives an empty string.
            if (Regex.IsMatch(number, "^(5[1-5]|2[2-7])")) return "MASTERCARD";
            if (Regex.IsMatch(number, "^3[47]")) return "AMEX";
            if (Regex.IsMatch(number, "^(6011|65|64[4-9])")) return "DISCOVER";
            return string.Empty;
        }

        public string getCustomerNameForFileName(string customerName)
        {
            // Each run of non-alphanumeric characters becomes one underscore, so "North & South
            // Freight Ltd." gives "North_South_Freight_Ltd_".
            return Regex.Replace((customerName ?? string.Empty).Trim(), @"[^A-Za-z0-9]+", "_");
        }

        /// <summary>
        /// The side menu, tab and function text of a menu entry found by the menu search.
        /// </summary>
        public void getDataForMenuSearch(ref string activeSideMenu, ref string defaultTabId, ref string functionText, CdTabDto menu, SessionContext context)
        {
            // All three ref values are overwritten on every call, and the tab numbers are written
            // with the invariant culture.
            activeSideMenu = menu.TabParent.ToString(CultureInfo.InvariantCulture);
            defaultTabId = menu.TabId.ToString(CultureInfo.InvariantCulture);
            // The item handed on is the entry's function, found by its text as the menu's own items hand it on (PVMenu).
            CdFunctionDto function = menu.FunctionId > 0 ? ((GenDataLayer.Standard.Dao.CdFunctionDao)httpContextAccessor.HttpContext.RequestServices
                .GetService(typeof(GenDataLayer.Standard.Dao.CdFunctionDao))).getCdFunctionDto(menu.FunctionId.Value) : null;
            // The function text wins. Without a function, a French preference ("F") with a French
            // tab name gives TabNamef, and otherwise the text is TabName. A FunctionId above 0
            // needs a live HttpContext and a registered CdFunctionDao, since the DAO is fetched
            // from the request's services.
            functionText = function != null ? function.FunctionTxt : context != null && context.UserLanguagePref == "F" && StringUtil.isNotBlank(menu.TabNamef) ? menu.TabNamef : menu.TabName;
        }

        public char getFleetAppType(bool flag)
        {
            return flag ? 'Y' : 'N';
        }

        public string getFolderPath()
        {
            return DateTime.Now.ToString("yyyy" + Path.DirectorySeparatorChar + "MM" + Path.DirectorySeparatorChar + "dd", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// The menus written by generateMenuByRole (Menu elements holding SubMenu elements).
        /// </summary>
        public GenMenus getGenMenuFromXmlMenu(string XmlMenu, bool isSidebarMenu, string tabId)
        {
            // Blank input gives an empty Menus list, never null; non-blank text that is not
            // well-formed XML makes LoadXml throw.
            GenMenus genMenus = new GenMenus { Menus = new List<GenMenus.Menu>() };
            if (StringUtil.isBlank(XmlMenu))
            {
                return genMenus;
            }
            XmlDocument document = new XmlDocument();
            document.LoadXml(XmlMenu);
            // Only Menu elements directly under the root become menus.
            foreach (XmlElement menuNode in document.DocumentElement.SelectNodes("Menu"))
            {
                GenMenus.Menu menu = new GenMenus.Menu
                {
                    Text = menuNode.GetAttribute("Text"), En_Text = menuNode.GetAttribute("En_Text"), Target = menuNode.GetAttribute("Target"),
                    Function_Url = menuNode.GetAttribute("Function_Url"), TabId = menuNode.GetAttribute("TabId"), MenuItems = new List<GenMenus.MenuItem>()
                };
                // SubMenu elements at any depth under a Menu go into one flat list in document
                // order; a missing attribute reads as an empty string.
                foreach (XmlElement item in menuNode.SelectNodes(".//SubMenu"))
                {
                    menu.MenuItems.Add(new GenMenus.MenuItem { Text = item.GetAttribute("Text"), En_Text = item.GetAttribute("En_Text"), Target = item.GetAttribute("Target"), Function_Url = item.GetAttribute("Function_Url") });
                }
                genMenus.Menus.Add(menu);
            }
            return genMenus;
        }

        /// <summary>
        /// Menus from the cached menu tree: for the side bar, the top entries with their items;
        /// otherwise (the tab cards) the items of tab tabId, or the top entries when tabId is
        /// blank. French names for a French culture.
        /// </summary>
        public GenMenus getGenMenuFromMenuListVo(List<MenuListVo> menuListVoList, bool isSidebarMenu, string tabId, string userLangPref = "EN")
        {
            GenMenus genMenus = new GenMenus { Menus = new List<GenMenus.Menu>() };
            if (menuListVoList == null)
            {
                return genMenus;
            }
            // Any preference starting with F in either case, such as "FR" or "fr-CA", selects
            // French; null counts as English.
            bool french = (userLangPref ?? string.Empty).StartsWith("F", StringComparison.OrdinalIgnoreCase);
            // The side bar, and the cards when tabId is blank, start from the top entries
            // (TabParent 0). Cards with a tabId start from the children of that tab, matched as an
            // invariant number string, so "12" finds parent 12 but "012" finds nothing.
            IEnumerable<MenuListVo> menus = isSidebarMenu || StringUtil.isBlank(tabId)
                ? menuListVoList.Where(a => a.TabParent == 0)
                : menuListVoList.Where(a => a.TabParent.ToString(CultureInfo.InvariantCulture) == tabId);
            // Both levels are ordered by TabSeqNbr.
            foreach (MenuListVo vo in menus.OrderBy(a => a.TabSeqNbr))
            {
                GenMenus.Menu menu = new GenMenus.Menu
                {
                    Text = french && StringUtil.isNotBlank(vo.TabNamef) ? vo.TabNamef : vo.TabName, En_Text = vo.TabName, TabDesc = vo.TabDesc,
                    Target = vo.FunctionDto?.FunctionTxt ?? string.Empty, Function_Url = vo.FunctionDto?.FunctionUrl, TabId = vo.TabId.ToString(CultureInfo.InvariantCulture),
                    TabParent = vo.TabParent.ToString(CultureInfo.InvariantCulture), MenuItems = new List<GenMenus.MenuItem>()
                };
                // A pre-built MenuList is used when it has entries; otherwise the children are
                // looked up in the flat list by parent id, so both shapes of the tree give the
                // same two levels.
                IEnumerable<MenuListVo> children = vo.MenuList != null && vo.MenuList.Count > 0 ? vo.MenuList : menuListVoList.Where(a => a.TabParent == vo.TabId);
                foreach (MenuListVo child in children.OrderBy(a => a.TabSeqNbr))
                {
                    menu.MenuItems.Add(new GenMenus.MenuItem
                    {
                        Text = french && StringUtil.isNotBlank(child.TabNamef) ? child.TabNamef : child.TabName, En_Text = child.TabName, TabDesc = child.TabDesc,
                        Target = child.FunctionDto?.FunctionTxt ?? string.Empty, Function_Url = child.FunctionDto?.FunctionUrl,
                        TabId = child.TabId.ToString(CultureInfo.InvariantCulture), TabParent = child.TabParent.ToString(CultureInfo.InvariantCulture)
                    });
                }
                genMenus.Menus.Add(menu);
            }
            return genMenus;
        }

        /// <summary>
        /// The current time in the application's time zone (the zone getCanadianTime converts to).
        /// </summary>
        public DateTime getTimeAccordingToTimeZone()
        {
            return getCanadianTime();
        }

        public DateTime getTalnofenTime()
        {
            return getTimeAccordingToTimeZone();
        }

        /// <summary>
        /// An IFTA account number as shown: blank for none or "0".
        /// </summary>
        public string getIFTAAccountNumberForView(string IFTAAccountNumber)
        {
            // Only a trimmed value of exactly "0" counts as none, so "00" is shown as it is.
            return StringUtil.isBlank(IFTAAccountNumber) || IFTAAccountNumber.Trim() == "0" ? string.Empty : IFTAAccountNumber.Trim();
        }

        public int getInchFromMetre(decimal metre)
        {
            // Uses 39.3701 inches to the metre, rounded to a whole inch with halves away from
            // zero: 1.5 m is 59.05515 inches, so 59.
            return (int)Math.Round(metre * 39.3701m, MidpointRounding.AwayFromZero);
        }

        public decimal getMetreFromInch(decimal inch)
        {
            // Rounded to two places: 59 inches is 1.4986 m, so 1.50, which converts back to 59
            // inches.
            return Math.Round(inch * 0.0254m, 2, MidpointRounding.AwayFromZero);
        }

        public int getKgFromPound(int lbs)
        {
            // Uses 0.45359237 kg to the pound, rounded to whole kilograms: 80000 lb gives 36287,
            // and converting that back gives 79999, so a round trip can lose a pound.
            return (int)Math.Round(lbs * 0.45359237m, MidpointRounding.AwayFromZero);
        }

        public int getPoundFromKg(int kg)
        {
            return (int)Math.Round(kg / 0.45359237m, MidpointRounding.AwayFromZero);
        }

        /// <summary>
        /// "First Middle Last Suffix", blanks left out.
        /// </summary>
        public string getIndividualCustomerName(string FirstName, string LastName, string MiddleName, string NameSuffix)
        {
            // The arguments come as first, last, middle, suffix, but the output order is first,
            // middle, last, suffix: "John", "Smith", null, "Jr" gives "John Smith Jr".
            return string.Join(" ", new[] { FirstName, MiddleName, LastName, NameSuffix }.Where(StringUtil.isNotBlank).Select(a => a.Trim()));
        }

        /// <summary>
        /// "Last, First Middle Suffix", blanks left out.
        /// </summary>
        public string getIndividualCustomerNameStartedLastNM(string FirstName, string LastName, string MiddleName, string NameSuffix)
        {
            string rest = string.Join(" ", new[] { FirstName, MiddleName, NameSuffix }.Where(StringUtil.isNotBlank).Select(a => a.Trim()));
            // The same arguments give "Smith, John Jr"; a blank last name gives just "John Jr",
            // and a last name alone has no comma.
            return StringUtil.isBlank(LastName) ? rest : (LastName.Trim() + (rest.Length > 0 ? ", " + rest : string.Empty));
        }

        /// <summary>
        /// A total length in feet (or metres) as whole feet and inches (or metres and cm).
        /// </summary>
        public void getLengthStringFromTotalLength(decimal totalFeetOrMtr, out string feetOrMtr, out string inchOrCM)
        {
            // The whole units are floored and the fraction is scaled and rounded, halves away from
            // zero. So 10.5 ft gives "10" and "6", but 10.99 ft gives "10" and "12", since the
            // rounded part is not carried into the whole units.
            int unit = Constants.IsCanadianJurisdiction ? 100 : 12;
            decimal whole = Math.Floor(totalFeetOrMtr);
            feetOrMtr = whole.ToString(CultureInfo.InvariantCulture);
            inchOrCM = Math.Round((totalFeetOrMtr - whole) * unit, 0, MidpointRounding.AwayFromZero).ToString(CultureInfo.InvariantCulture);
        }

        public void getSmallLengthUnitToBigLengthUnit(decimal totalInchOrCM, out string totalInchOrCMString)
        {
            string feetOrMtr;
            string inchOrCM;
            ConvertSmallLengthUnitToBigLengthUnit(totalInchOrCM, out feetOrMtr, out inchOrCM);
            // Feet and inches read like 6' 3", and metres and centimetres like 2m 50cm; 75.5
            // inches gives 6' 3.5".
            totalInchOrCMString = feetOrMtr + (Constants.IsCanadianJurisdiction ? "m " : "' ") + inchOrCM + (Constants.IsCanadianJurisdiction ? "cm" : "\"");
        }

        public decimal getTotalFeetOrMtrFromFeetInchOrMtrCm(string feetorMtr, string inchOrCm)
        {
            int unit = Constants.IsCanadianJurisdiction ? 100 : 12;
            // The inverse of getLengthStringFromTotalLength: "6" and "3" give 6.25 ft, with the
            // parsing left to StringUtil.ConvertToDecimal.
            return StringUtil.ConvertToDecimal(feetorMtr) + StringUtil.ConvertToDecimal(inchOrCm) / unit;
        }

        public decimal getTotalInchOrMtrFromFeetInchOrMtrCm(string feetorMtr, string inchOrCm)
        {
            int unit = Constants.IsCanadianJurisdiction ? 100 : 12;
            // "6" and "3" give 75 inches, the inverse of ConvertSmallLengthUnitToBigLengthUnit.
            return StringUtil.ConvertToDecimal(feetorMtr) * unit + StringUtil.ConvertToDecimal(inchOrCm);
        }

        /// <summary>
        /// "ab***@domain": the first two characters of the name part kept.
        /// </summary>
        public string GetMaskEmailAddress(string UserEmail)
        {
            if (StringUtil.isBlank(UserEmail) || !UserEmail.Contains("@"))
            {
                return UserEmail;
            }
            string[] parts = UserEmail.Split('@');
            string name = parts[0];
            // A name part of two characters or fewer is kept whole, and "abcdef" becomes "ab****".
            // With more than one @, only the text between the first and second @ follows it.
            return (name.Length <= 2 ? name : name.Substring(0, 2) + new string('*', name.Length - 2)) + "@" + parts[1];
        }

        public int getNoOfDaysForMonth(short month, short year)
        {
            return getNoOfDaysForMonth((int)month, (int)year);
        }

        public string getOrdinalNumberSuffix(int num)
        {
            // The 11, 12 and 13 of each hundred take "th", so 111 gives "111th" while 121 gives
            // "121st".
            int lastTwo = num % 100;
            if (lastTwo >= 11 && lastTwo <= 13)
            {
                return num + "th";
            }
            switch (num % 10)
            {
                case 1: return num + "st";
                case 2: return num + "nd";
                case 3: return num + "rd";
                default: return num + "th";
            }
        }

        public string getPermitCategory(string permitCd, SessionContext context)
        {
            // A null context passes a null language preference on.
            return getPermitCategory(permitCd, context?.UserLanguagePref);
        }

        /// <summary>
        /// "~/Xml/HelpVo.xml" under the content root, with the platform's separators.
        /// </summary>
        public string getPhysicalPath(string virtualPath)
        {
            // Tildes are removed, backslashes turned into slashes and leading slashes trimmed, so
            // "~/Xml/HelpVo.xml" and "\Xml\HelpVo.xml" both land under the content root rather
            // than replacing it in Path.Combine.
            string relative = (virtualPath ?? string.Empty).Replace("~", string.Empty).Replace('\\', '/').TrimStart('/').Replace('/', Path.DirectorySeparatorChar);
            return Path.Combine(hostingEnvironment.ContentRootPath, relative);
        }

        /// <summary>
        /// The program transaction area of an alert: application, module and the keys that apply.
        /// </summary>
        public string GetProgramTxnArea(string appType, string module, int accountNbr, short fleetNbr, DateTime flExpCCYY, short suppNbr, int vehicleId, int regId, string VIN)
        {
            // The app type and module are always the first two segments, even when blank, and each
            // key is added only when set, joined by "|". So "IRP", "VEH", account 1234, fleet 1
            // and everything else unset give "IRP|VEH|ACCT:1234|FLT:1".
            List<string> parts = new List<string> { (appType ?? string.Empty).Trim(), (module ?? string.Empty).Trim() };
            if (accountNbr > 0) parts.Add("ACCT:" + accountNbr);
            if (fleetNbr > 0) parts.Add("FLT:" + fleetNbr);
            // Only the year of the expiry date is written, and DateTime.MinValue means no expiry.
            if (flExpCCYY != DateTime.MinValue) parts.Add("EXP:" + flExpCCYY.ToString("yyyy", CultureInfo.InvariantCulture));
            if (suppNbr > 0) parts.Add("SUPP:" + suppNbr);
            if (vehicleId > 0) parts.Add("VEH:" + vehicleId);
            if (regId > 0) parts.Add("REG:" + regId);
            if (StringUtil.isNotBlank(VIN)) parts.Add("VIN:" + VIN.Trim());
            return string.Join("|", parts);
        }

        /// <summary>
        /// The address the machine's web proxy sends the URL to; the URL itself when there is no
        /// proxy for it.
        /// </summary>
        public string GetProxyUrl(string url)
        {
            // An empty URL (the main menu's credential report: no relative directory) has no proxy.
            Uri proxy = string.IsNullOrEmpty(url) ? null : WebRequest.DefaultWebProxy?.GetProxy(new Uri(url));
            return proxy == null ? url : proxy.ToString();
        }

        /// <summary>
        /// TotalValue distinct numbers between MinValue and MaxValue inclusive (fewer when the range
        /// is smaller).
        /// </summary>
        public List<int> getRandomNumberList(int MinValue, int MaxValue, int TotalValue)
        {
            // The whole range is shuffled with random sort keys and the first TotalValue are
            // taken, so the results are distinct and in random order. Arguments 5, 9, 3 give three
            // of the numbers 5 to 9. A MaxValue below MinValue gives an empty list.
            return Enumerable.Range(MinValue, Math.Max(0, MaxValue - MinValue + 1)).OrderBy(a => random.Next()).Take(TotalValue).ToList();
        }

        /// <summary>
        /// Registrant type: "B" business or "I" individual from the customer type code.
        /// </summary>
        public string getRegType(string code)
        {
            // A blank code counts as individual, so null gives "I".
            return isBussinesRegType(code) ? "B" : "I";
        }

        public bool isBussinesRegType(string RegType)
        {
            // I, IND and INDIVIDUAL, in any case and after trimming, are individual; every other
            // non-blank code counts as business.
            return StringUtil.isNotBlank(RegType) && !StringUtil.equalsIgnoreCaseOr(RegType.Trim(), "I", "IND", "INDIVIDUAL");
        }

        /// <summary>
        /// An inventory number split into its letter suffix (or prefix) and number, with where each
        /// stands.
        /// </summary>
        public void getSuffix(string inventory, ref string suffix, ref int suffixPosition, ref string number, ref int numberPosition)
        {
            // The pattern is letters, then digits, then letters, with nothing else. "ABC123" gives
            // suffix "ABC" at 0 and number "123" at 3, and "123XY" gives "XY" at 3 and "123" at 0.
            Match match = Regex.Match(inventory ?? string.Empty, @"^(?<pre>[A-Za-z]*)(?<num>\d+)(?<suf>[A-Za-z]*)$");
            if (!match.Success)
            {
                // No match, as with an empty string or "12-3", leaves all four ref values as the
                // caller passed them.
                return;
            }
            number = match.Groups["num"].Value;
            numberPosition = match.Groups["num"].Index;
            string pre = match.Groups["pre"].Value;
            string suf = match.Groups["suf"].Value;
            // Trailing letters win over leading ones: "AB12CD" gives suffix "CD" at 4 and drops
            // "AB"; with no letters at all the suffix is empty at position 0.
            suffix = suf.Length > 0 ? suf : pre;
            suffixPosition = suf.Length > 0 ? match.Groups["suf"].Index : 0;
        }

        public string getThemeFolderFromSessionContext(SessionContext context)
        {
            // A null context or a blank theme gives "DefaultTheme".
            return StringUtil.isNotBlank(context?.Theme) ? context.Theme : "DefaultTheme";
        }

        public string getVehicleClass(string bodyStyle)
        {
            // Body styles TR, ST, FT and SE, in any case, are trailers; every other value, null
            // included, is a power unit.
            return StringUtil.equalsIgnoreCaseOr((bodyStyle ?? string.Empty).Trim(), "TR", "ST", "FT", "SE") ? "TRAILER" : "POWER UNIT";
        }

        public bool isDateFuture(string date)
        {
            DateTime value = StringUtil.ConvertToDateTime(date);
            // Compared by date only, so today is neither future nor past; a value that
            // StringUtil.ConvertToDateTime returns as DateTime.MinValue also counts as neither.
            return value != DateTime.MinValue && value.Date > DateTime.Today;
        }

        public bool isPastDate(string date)
        {
            DateTime value = StringUtil.ConvertToDateTime(date);
            return value != DateTime.MinValue && value.Date < DateTime.Today;
        }

        /// <summary>
        /// Within the SQL Server date range, 1753 to 9999.
        /// </summary>
        public bool isDateInRange(DateTime date)
        {
            // Both ends are inclusive, but the upper bound is midnight, so a time later on the
            // last day falls outside.
            return date >= new DateTime(1753, 1, 1) && date <= new DateTime(9999, 12, 31);
        }

        public bool isDateInRange(string date)
        {
            DateTime value = StringUtil.ConvertToDateTime(date);
            // A string that converts to DateTime.MinValue is out of range before the bounds are
            // checked.
            return value != DateTime.MinValue && isDateInRange(value);
        }

        public bool isValidCviewDate(string date)
        {
            // Accepts exactly eight digits as year, month and day after trimming; separators, or
            // an impossible month such as 13, fail.
            return StringUtil.isNotBlank(date) && DateTime.TryParseExact(date.Trim(), "yyyyMMdd", CultureInfo.InvariantCulture, DateTimeStyles.None, out _);
        }

        public bool isValidPhoneNoOrFaxNo(string tempValue)
        {
            // True only for exactly ten digits once non-digits are stripped: eleven digits with a
            // leading 1 fail, and null gives false because null?.Length is not 10.
            return convertPhoneNoForDatabase(tempValue)?.Length == 10;
        }

        public AppErrors IsPasswordProtected(string pdfFullname)
        {
            AppErrors errors = new AppErrors();
            try
            {
                // Opening the file is the whole test. Only BadPasswordException becomes GEN4030
                // with the file name; a missing or unreadable file still throws to the caller.
                using (PdfReader reader = new PdfReader(pdfFullname))
                {
                }
            }
            catch (iTextSharp.text.exceptions.BadPasswordException)
            {
                errors.addAppError(Constants.UtilSettings.ApplicationMessages("GEN4030", new[] { Path.GetFileName(pdfFullname) }));
            }
            return errors;
        }

        public bool IsVisibleProperty(Dictionary<string, bool> VisiblePropDictionary, string key)
        {
            bool visible;
            // Visible unless the dictionary holds false for the key, so a null dictionary or a
            // missing key gives true.
            return VisiblePropDictionary == null || !VisiblePropDictionary.TryGetValue(key, out visible) || visible;
        }

        public T JsonDeSerializeObject<T>(string jsonString)
        {
            return JsonConvert.DeserializeObject<T>(jsonString);
        }

        public string JsonSerializeObject<T>(T t)
        {
            return JsonConvert.SerializeObject(t);
        }

        public T ReadJsonFile<T>(string mockFileFullName)
        {
            // Reads the whole file into memory before deserializing it.
            return JsonConvert.DeserializeObject<T>(File.ReadAllText(mockFileFullName));
        }

        public List<string> mergeMultiplePdfFiles(List<string> files, string mergeFilePath, string mergeFileName)
        {
            // One merged file with no size limit, wrapped in a list to match the size-limited
            // overload; the list holds an empty string when none of the files exist.
            return new List<string> { mergePdfFiles(files, mergeFilePath, mergeFileName) };
        }

        /// <summary>
        /// The files merged into numbered files of at most maxFileSize megabytes each.
        /// </summary>
        public List<string> mergeMultiplePdfFiles(List<string> files, string mergeFilePath, string mergeFileName, int maxFileSize)
        {
            List<string> merged = new List<string>();
            List<string> batch = new List<string>();
            long size = 0;
            // The limit applies to the sum of the input file sizes, not to the merged output.
            long limit = convertMegabytetoBytes(maxFileSize);
            foreach (string file in files)
            {
                // FileInfo.Length throws for a missing path, so every file must exist here,
                // although mergePdfFiles itself skips missing ones.
                long length = new FileInfo(file).Length;
                // A file that would take the batch past the limit closes the batch first. A single
                // file above the limit still forms a batch alone, and a limit of 0 puts each file
                // in its own batch.
                if (batch.Count > 0 && size + length > limit)
                {
                    // Split outputs are numbered from 1 after the name without its extension and
                    // always end in .pdf. A 10 MB limit with files of 4, 5 and 3 MB gives
                    // report_1.pdf holding the first two and report_2.pdf holding the third.
                    merged.Add(mergePdfFiles(batch, mergeFilePath, Path.GetFileNameWithoutExtension(mergeFileName) + "_" + (merged.Count + 1) + ".pdf"));
                    batch = new List<string>();
                    size = 0;
                }
                batch.Add(file);
                size += length;
            }
            if (batch.Count > 0)
            {
                // When everything fits in one batch, the file keeps mergeFileName unchanged;
                // otherwise the last batch takes the next number.
                merged.Add(mergePdfFiles(batch, mergeFilePath, merged.Count == 0 ? mergeFileName : Path.GetFileNameWithoutExtension(mergeFileName) + "_" + (merged.Count + 1) + ".pdf"));
            }
            return merged;
        }

        public List<string> mergeMultiplePdfFiles(List<List<string>> files, string mergeFilePath, string mergeFileName)
        {
            // The lists are flattened in order, so pages follow the outer list, then each inner
            // list.
            return mergeMultiplePdfFiles(files.SelectMany(a => a).ToList(), mergeFilePath, mergeFileName);
        }

        public List<string> mergeMultiplePdfFiles(List<List<string>> files, string mergeFilePath, string mergeFileName, int maxFileSize)
        {
            return mergeMultiplePdfFiles(files.SelectMany(a => a).ToList(), mergeFilePath, mergeFileName, maxFileSize);
        }

        public List<string> mergeMultiplePdfFiles(List<KeyValuePair<int, string>> files, string mergeFilePath, string mergeFileName, int fileSize)
        {
            // Ordered by key; OrderBy is stable, so equal keys keep their input order.
            return mergeMultiplePdfFiles(files.OrderBy(a => a.Key).Select(a => a.Value).ToList(), mergeFilePath, mergeFileName, fileSize);
        }

        /// <summary>
        /// The pages of the files, in order, in one PDF at mergeFilePath/mergeFileName; with page
        /// numbers "n / total" at the foot when asked. The merged file's path.
        /// </summary>
        public string mergePdfFiles(List<string> files, string mergeFilePath, string mergeFileName, bool isDisplayPageNbr = false)
        {
            // Nothing to merge (the callers pass the paths of reports that may not have been made, blank or missing): no file,
            // and "" for the path, which the callers test (a document without pages cannot be written: the cash drawer hold's
            // check details threw here).
            if (files == null || !files.Any(f => !string.IsNullOrWhiteSpace(f) && File.Exists(f))) return string.Empty;
            // The folder is created when missing, and an existing output file is overwritten.
            Directory.CreateDirectory(mergeFilePath);
            string output = Path.Combine(mergeFilePath, mergeFileName);
            using (FileStream stream = new FileStream(output, FileMode.Create))
            {
                Document document = new Document();
                PdfCopy copy = new PdfCopy(document, stream);
                document.Open();
                // Blank or missing paths are skipped here too, so only existing files contribute
                // pages, in list order.
                foreach (string file in files.Where(File.Exists))
                {
                    PdfReader reader = new PdfReader(file);
                    for (int page = 1; page <= reader.NumberOfPages; page++)
                    {
                        copy.AddPage(copy.GetImportedPage(reader, page));
                    }
                    // Each reader is released and closed after its pages are copied, so only one
                    // source file is open at a time.
                    copy.FreeReader(reader);
                    reader.Close();
                }
                document.Close();
            }
            // Numbering needs the finished file, so it is stamped into output + ".tmp"; the
            // original is then deleted and the temporary file renamed to the output path.
            if (isDisplayPageNbr)
            {
                string numbered = output + ".tmp";
                PdfReader reader = new PdfReader(output);
                using (FileStream stream = new FileStream(numbered, FileMode.Create))
                {
                    PdfStamper stamper = new PdfStamper(reader, stream);
                    BaseFont font = BaseFont.CreateFont(BaseFont.HELVETICA, BaseFont.WINANSI, false);
                    for (int page = 1; page <= reader.NumberOfPages; page++)
                    {
                        PdfContentByte content = stamper.GetOverContent(page);
                        content.BeginText();
                        content.SetFontAndSize(font, 8);
                        // Helvetica at 8 points, centred 15 units above the bottom of each page's
                        // own size, reading like "2 / 5".
                        content.ShowTextAligned(Element.ALIGN_CENTER, page + " / " + reader.NumberOfPages, reader.GetPageSize(page).Width / 2, 15, 0);
                        content.EndText();
                    }
                    stamper.Close();
                }
                reader.Close();
                File.Delete(output);
                File.Move(numbered, output);
            }
            return output;
        }

        /// <summary>
        /// The field names whose values differ between the two models (public properties).
        /// </summary>
        public List<string> CompareModelsForHighlightFields<T>(T oldMdlAccountDetail, T newMdlAccountDetail)
        {
            List<string> fields = new List<string>();
            if (oldMdlAccountDetail == null || newMdlAccountDetail == null)
            {
                return fields;
            }
            // Uses T's public, readable, non-indexed properties, so members that exist only on the
            // runtime type are not compared.
            foreach (PropertyInfo property in typeof(T).GetProperties(BindingFlags.Public | BindingFlags.Instance).Where(a => a.CanRead && a.GetIndexParameters().Length == 0))
            {
                Type type = Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType;
                // Only primitives, strings, decimals and DateTimes, nullable or not, are compared;
                // enums, Guids and nested objects are skipped.
                if (!(type.IsPrimitive || type == typeof(string) || type == typeof(decimal) || type == typeof(DateTime)))
                {
                    continue;
                }
                // object.Equals compares the boxed values, so two nulls match but null and an
                // empty string differ; a Name changing from "A" to "B" adds "Name".
                if (!Equals(property.GetValue(oldMdlAccountDetail), property.GetValue(newMdlAccountDetail)))
                {
                    fields.Add(property.Name);
                }
            }
            return fields;
        }

        public int SortByJuris(MileageDto mileageDto1, MileageDto mileageDto2)
        {
            // Ordinal comparison, so upper-case codes sort before lower-case ones, and a null code
            // sorts first.
            return string.Compare(mileageDto1.Jur, mileageDto2.Jur, StringComparison.Ordinal);
        }

        public int SortByJuris(VehicleFeeDto vehicleFeeDto1, VehicleFeeDto vehicleFeeDto2)
        {
            return string.Compare(vehicleFeeDto1.Jur, vehicleFeeDto2.Jur, StringComparison.Ordinal);
        }

        public int SortByJuris(WeightDto weightDto1, WeightDto weightDto2)
        {
            return string.Compare(weightDto1.Juris, weightDto2.Juris, StringComparison.Ordinal);
        }

        /// <summary>
        /// A user id without its domain ("DOMAIN\user" or "user@domain" gives "user").
        /// </summary>
        public string TruncatedUserId(string userId)
        {
            if (userId == null)
            {
                return null;
            }
            string id = userId.Contains("\\") ? userId.Substring(userId.LastIndexOf('\\') + 1) : userId;
            return id.Contains("@") ? id.Substring(0, id.IndexOf('@')) : id;
        }

        /// <summary>
        /// noOfColorToGenerate distinct "rgb(r,g,b)" colours spread over the hue circle; darker ones
        /// for the accessible (AODA) theme.
        /// </summary>
        public List<string> UniqColorList(int noOfColorToGenerate, bool isAODATheme = false)
        {
            List<string> colors = new List<string>();
            double value = isAODATheme ? 0.55 : 0.85;
            for (int i = 0; i < noOfColorToGenerate; i++)
            {
                // Hues are spaced evenly, so 3 colours get 0, 120 and 240 degrees; a count of zero
                // or below gives an empty list.
                double hue = 360.0 * i / Math.Max(1, noOfColorToGenerate);
                double c = value * 0.7;
                double x = c * (1 - Math.Abs(hue / 60 % 2 - 1));
                double m = value - c;
                // Standard HSV sector mapping with saturation fixed at 0.7. For hue 0 and value
                // 0.85, c is 0.595 and m is 0.255, giving rgb(216,65,65); hue 120 gives
                // rgb(65,216,65).
                double[] rgb = hue < 60 ? new[] { c, x, 0 } : hue < 120 ? new[] { x, c, 0 } : hue < 180 ? new[] { 0, c, x } : hue < 240 ? new[] { 0, x, c } : hue < 300 ? new[] { x, 0, c } : new[] { c, 0, x };
                // Channels are truncated, not rounded: 0.85 × 255 is 216.75, written as 216.
                colors.Add(string.Format(CultureInfo.InvariantCulture, "rgb({0},{1},{2})", (int)((rgb[0] + m) * 255), (int)((rgb[1] + m) * 255), (int)((rgb[2] + m) * 255)));
            }
            return colors;
        }

        public AppErrors ValidateDate(string dateField, DateTime date)
        {
            // The date is turned into text by StringUtil.DateToString and checked by the string
            // overload.
            return ValidateDate(dateField, StringUtil.DateToString(date));
        }

        public AppErrors ValidateDecimal(string text, string field, int integralRange, int fractionalRange, string UserLanguagePref, decimal minValue = 0)
        {
            // The decimal minimum is cast to int, which truncates toward zero, so 2.9 is checked
            // as 2; the language preference is not passed on.
            return ValidateDecimal(text, field, integralRange, fractionalRange, (int)minValue);
        }

        public AppErrors ValidateDecimal(string text, string field, int integralRange, int fractionalRange, int minValue, string UserLanguagePref)
        {
            return ValidateDecimal(text, field, integralRange, fractionalRange, minValue);
        }

        /// <summary>
        /// Every field entered as 0 gets the not-valid error (GEN1226); a blank field passes (its one caller, the
        /// cancel-payment search, takes any one of cart id, account and payment number).
        /// </summary>
        public AppErrors ValidateForNonZeroFields(IDictionary<string, string> fields, string ApplicationType)
        {
            AppErrors errors = new AppErrors();
            foreach (KeyValuePair<string, string> field in fields)
            {
                // Each offending field gives its own error, named by its dictionary key.
                if (StringUtil.isNotBlank(field.Value) && StringUtil.ConvertToDecimal(field.Value) == 0)
                {
                    errors.addAppError(Constants.UtilSettings.ApplicationMessages("GEN1226", new[] { field.Key }));
                }
            }
            return errors;
        }

        public AppErrors ValidateForRequiredAtleastOneField(string[] fields, string ApplicationType)
        {
            AppErrors errors = new AppErrors();
            // An empty array also counts as all blank, so it gives the error too.
            if (fields.All(StringUtil.isBlank))
            {
                // No field names to put in GEN01's "{0} is required." (it read " is required."): the search's own message.
                errors.addAppError(Constants.UtilSettings.ApplicationMessages("GEN6028"));
            }
            return errors;
        }

        public AppErrors ValidateForRequiredAtleastOneField(string[] fields, string[] fieldsName, string ApplicationType)
        {
            AppErrors errors = new AppErrors();
            if (fields.All(StringUtil.isBlank))
            {
                // The field names are joined with ", " into GEN01's text, giving one error for the
                // whole group.
                errors.addAppError(Constants.UtilSettings.ApplicationMessages("GEN01", new[] { string.Join(", ", fieldsName) }));
            }
            return errors;
        }

        /// <summary>
        /// A blank value gives the required-field error (GEN1226) for the field.
        /// </summary>
        public AppErrors ValidateForRequiredField(string fieldName, string fieldValue)
        {
            AppErrors appErrors = new AppErrors();
            // A value of only whitespace counts as blank.
            if ((fieldValue == null) || (fieldValue.Trim() == ""))
            {
                appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("GEN1226", new[] { fieldName }));
            }
            return appErrors;
        }

        public AppErrors ValidateForRequiredFields(IDictionary<string, string> fields, string ApplicationType)
        {
            AppErrors errors = new AppErrors();
            foreach (KeyValuePair<string, string> field in fields)
            {
                // One error per blank field, named by its key, in the dictionary's order.
                if (StringUtil.isBlank(field.Value))
                {
                    errors.addAppError(Constants.UtilSettings.ApplicationMessages("GEN1226", new[] { field.Key }));
                }
            }
            return errors;
        }

        /// <summary>
        /// The value with markup characters encoded, so it is safe to write into a page.
        /// </summary>
        public string validateStringValue(string value)
        {
            return value == null ? null : WebUtility.HtmlEncode(value);
        }

        /// <summary>
        /// Closes a WCF client, aborting it when it is faulted or the close fails.
        /// </summary>
        public void closeWebServiceClient(ICommunicationObject client)
        {
            if (client == null)
            {
                return;
            }
            try
            {
                // A faulted channel is aborted because Close on it throws; Abort frees it without
                // the closing handshake.
                if (client.State == CommunicationState.Faulted)
                {
                    client.Abort();
                }
                else
                {
                    client.Close();
                }
            }
            catch (Exception)
            {
                // A failed Close is swallowed after aborting, so it is not passed to the caller.
                client.Abort();
            }
        }

        /// <summary>
        /// The query string value of <paramref name="key"/>; null when the request has no such key (callers test for null).
        /// </summary>
        public string getQueryStringValue(string key)
        {
            Microsoft.AspNetCore.Http.HttpRequest request = httpContextAccessor?.HttpContext?.Request;
            // A key present with an empty value gives "", while a missing key or no request gives
            // null; a key given twice comes back comma-joined.
            return request != null && request.Query.ContainsKey(key) ? request.Query[key].ToString() : null;
        }

        public string getFormPostValue(string key)
        {
            Microsoft.AspNetCore.Http.HttpRequest request = httpContextAccessor?.HttpContext?.Request;
            // Unlike the query overload, a missing key in a form request gives ""; only a request
            // without form content, or no request at all, gives null.
            return request != null && request.HasFormContentType ? request.Form[key].ToString() : null;
        }

        /// <summary>
        /// A phone number as "(000) 000-0000" when it has ten digits; as given otherwise.
        /// </summary>
        public string phoneToString(string phoneNo)
        {
            string digits = convertPhoneNoForDatabase(phoneNo);
            // "1234567890" gives "(123) 456-7890"; any other digit count, such as eleven with a
            // leading 1, returns the input as given.
            return digits != null && digits.Length == 10 ? "(" + digits.Substring(0, 3) + ") " + digits.Substring(3, 3) + "-" + digits.Substring(6) : phoneNo;
        }

        /// <summary>
        /// The report engine is not part of this build: the report's data set is written to
        /// fileName as a PDF table per data table (or as XML for ExportFormatType.Xml).
        /// </summary>
        public bool reportLoadAndExportToDisk(bool isIRP, bool isCMV, string comonLoadFile, DataSet ds, string loadReport_IRP, string loadReport_CMV,
                                        string fileName, bool isPrintRequired = false, ExportFormatType exportForamteType = ExportFormatType.NoFormat, DataSet subDataSet = null, string printerName = null)
        {
            // Returns false only for a null data set or a blank file name; every other run that
            // completes writes the file and returns true.
            if (ds == null || StringUtil.isBlank(fileName))
            {
                return false;
            }
            // The target folder is created first, and an existing file is overwritten.
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(fileName)));
            if (exportForamteType == ExportFormatType.Xml)
            {
                // XML export writes the data set with DataSet.WriteXml and returns before any PDF
                // work.
                ds.WriteXml(fileName);
                return true;
            }
            using (FileStream stream = new FileStream(fileName, FileMode.Create))
            {
                // 792 by 612 points is a landscape US Letter page, 11 by 8.5 inches.
                Document document = new Document(new Rectangle(792, 612));
                PdfWriter.GetInstance(document, stream);
                document.Open();
                foreach (DataTable table in ds.Tables)
                {
                    document.Add(new Paragraph(table.TableName));
                    // Math.Max(1, …) avoids creating a zero-column PdfPTable for a table without
                    // columns.
                    PdfPTable pdfTable = new PdfPTable(Math.Max(1, table.Columns.Count));
                    foreach (DataColumn column in table.Columns)
                    {
                        // The first row holds the column names, then each row's values follow as
                        // cells formatted with the current culture.
                        pdfTable.AddCell(new Phrase(column.ColumnName));
                    }
                    foreach (DataRow row in table.Rows)
                    {
                        foreach (DataColumn column in table.Columns)
                        {
                            pdfTable.AddCell(new Phrase(Convert.ToString(row[column], CultureInfo.CurrentCulture)));
                        }
                    }
                    document.Add(pdfTable);
                }
                document.Close();
            }
            return true;
        }

        private static List<SelectListItemVo> selectList(IEnumerable<SelectListItemVo> items, bool addEmptyEntry, string selectedValue, string emptyEntryText = "")
        {
            List<SelectListItemVo> selectListItems = new List<SelectListItemVo>();
            if (addEmptyEntry)
            {
                // The empty entry always comes first, with an empty value.
                selectListItems.Add(new SelectListItemVo { Text = emptyEntryText ?? string.Empty, Value = string.Empty });
            }
            foreach (SelectListItemVo item in items)
            {
                // Selection is set on the items passed in, not on copies. A blank selectedValue
                // selects nothing; otherwise the match is exact and case-sensitive, and every item
                // with that value is selected.
                item.Selected = StringUtil.isNotBlank(selectedValue) && item.Value == selectedValue;
                selectListItems.Add(item);
            }
            return selectListItems;
        }

        /// <summary>
        /// Code table entries as "CODE - Description" items.
        /// </summary>
        public List<SelectListItemVo> getSelectListItemsWithCode(Dictionary<string, string> cdTableData, bool addEmptyEntry, string selectedValue = "")
        {
            // "ON" with "Ontario" gives the text "ON - Ontario" and the value "ON"; items follow
            // the dictionary's enumeration order.
            return selectList(cdTableData.Select(a => new SelectListItemVo { Value = a.Key, Text = a.Key + " - " + a.Value }), addEmptyEntry, selectedValue);
        }

        public List<SelectListItemVo> getSelectListItemsWithOutCode(Dictionary<string, string> cdTableData, bool addEmptyEntry, string selectedValue = "")
        {
            return selectList(cdTableData.Select(a => new SelectListItemVo { Value = a.Key, Text = a.Value }), addEmptyEntry, selectedValue);
        }

        public List<SelectListItemVo> getSelectListItemsWithOutCode(List<string> listOfString, bool addEmptyEntry, string selectedValue = "")
        {
            return selectList(listOfString.Select(a => new SelectListItemVo { Value = a, Text = a }), addEmptyEntry, selectedValue);
        }

        public List<SelectListItemVo> getSelectListItemsWithOutCode(List<ListItemVo> listItem, bool addEmptyEntry, string selectedValue = "")
        {
            return selectList(listItem.Select(a => new SelectListItemVo { Value = a.Value, Text = a.Text }), addEmptyEntry, selectedValue);
        }

        /// <summary>
        /// Code table entries as "Description - CODE" items.
        /// </summary>
        public List<SelectListItemVo> getSelectListItemsWithDescriptionCode(Dictionary<string, string> cdTableData, bool addEmptyEntry, string selectedValue = "")
        {
            // The same entry gives "Ontario - ON".
            return selectList(cdTableData.Select(a => new SelectListItemVo { Value = a.Key, Text = a.Value + " - " + a.Key }), addEmptyEntry, selectedValue);
        }

        public List<SelectListItemVo> getJurisdictionSelectListItemsWithOutCode(CdJurDto[] jurisdictionDtos, bool addEmptyEntry, string EmptyEntryText = "")
        {
            // The jurisdiction, permit, location, township and county lists never mark a
            // selection, since they pass no selected value.
            return selectList(jurisdictionDtos.Select(a => new SelectListItemVo { Value = a.Jur, Text = a.JurName }), addEmptyEntry, null, EmptyEntryText);
        }

        public List<SelectListItemVo> getJurisdictionSelectListItemsWithCode(CdJurDto[] jurisdictionDtos, bool addEmptyEntry, string EmptyEntryText = "")
        {
            return selectList(jurisdictionDtos.Select(a => new SelectListItemVo { Value = a.Jur, Text = a.Jur + " - " + a.JurName }), addEmptyEntry, null, EmptyEntryText);
        }

        public List<SelectListItemVo> getPermitTypeSelectListItemsWithCode(CdPmtTypeDto[] cdPermitTypesDtos, bool addEmptyEntry, string EmptyEntryText = "")
        {
            return selectList(cdPermitTypesDtos.Select(a => new SelectListItemVo { Value = a.PermitType, Text = a.PermitType + " - " + a.PermitNameE }), addEmptyEntry, null, EmptyEntryText);
        }

        /// <summary>
        /// Offices as "NUMBER - City" items, with an "All" entry first when asked.
        /// </summary>
        public List<SelectListItemVo> getLocationSelectListItemsWithCode(List<CdLocationDto> cdLocationDtos, bool addEmptyEntry, bool isAddAllOffice = false, string EmptyEntryText = "")
        {
            // The office's LocId is the value its callers default to (webContext.LocId) and the DAOs filter OFFICE_ID by.
            IEnumerable<SelectListItemVo> items = cdLocationDtos.Select(a => new SelectListItemVo { Value = a.LocId, Text = a.LocId + " - " + a.LocName });
            if (isAddAllOffice)
            {
                // "ALL" ends up after the empty entry, which selectList adds first, and before the
                // offices.
                items = new[] { new SelectListItemVo { Value = "ALL", Text = "ALL" } }.Concat(items);
            }
            return selectList(items, addEmptyEntry, null, EmptyEntryText);
        }

        public List<SelectListItemVo> getAddrTownSelectListItems(TownshipDto[] townshipDtoDtos, bool addEmptyEntry, string EmptyEntryText = "")
        {
            return selectList(townshipDtoDtos.Select(a => new SelectListItemVo { Value = a.AddrTownId.ToString(CultureInfo.InvariantCulture), Text = a.AddrTownName }), addEmptyEntry, null, EmptyEntryText);
        }

        public List<SelectListItemVo> getTownshipSelectListItems(TownshipDto[] townshipDtoDtos, bool addEmptyEntry, string EmptyEntryText = "")
        {
            return selectList(townshipDtoDtos.Select(a => new SelectListItemVo { Value = a.TownshipId.ToString(CultureInfo.InvariantCulture), Text = a.TownshipName }), addEmptyEntry, null, EmptyEntryText);
        }

        public List<SelectListItemVo> getCountySelectListItemsWithCode(List<CdCountyDto> cdCountyDtos, bool addEmptyEntry, string EmptyEntryText = "")
        {
            // The county value is the FIPS code as an invariant number string.
            return selectList(cdCountyDtos.Select(a => new SelectListItemVo { Value = a.FipsCntyCd.ToString(CultureInfo.InvariantCulture), Text = a.FipsCntyCd + " - " + a.CntyName }), addEmptyEntry, null, EmptyEntryText);
        }

        /// <summary>
        /// "E" error, "W" warning (overridable) or "I" information; a "[X] " prefix of the message
        /// (as the error-message files write warnings) is taken off into message.
        /// </summary>
        public string getErrorMessageType(AppError appError, ref string message)
        {
            message = appError.Message;
            // Any single word character in brackets at the very start, with the spaces after it,
            // counts as the prefix: "[w] Check weight" returns "W" and leaves "Check weight" in
            // message.
            Match match = Regex.Match(message ?? string.Empty, @"^\[(?<type>\w)\]\s*");
            if (match.Success)
            {
                message = message.Substring(match.Length);
                return match.Groups["type"].Value.ToUpper();
            }
            // Without a prefix the flags decide, with information before overridable; a null
            // message stays null and falls back to the flags.
            return appError.IsInfo ? "I" : appError.IsOverridable ? "W" : "E";
        }

        public long convertMegabytetoBytes(int size)
        {
            // Long arithmetic: 5 gives 5242880, and 3000 MB gives 3145728000, which would overflow
            // an int.
            return size * 1024L * 1024L;
        }

        public void GetWSHttpBinding(string endpoint, out EndpointAddress endpointAddress, out WSHttpBinding binding)
        {
            endpointAddress = new EndpointAddress(endpoint);
            // Transport security applies only to an https address, matched ignoring case; anything
            // else gets SecurityMode.None.
            binding = new WSHttpBinding(endpoint != null && endpoint.StartsWith("https", StringComparison.OrdinalIgnoreCase) ? SecurityMode.Transport : SecurityMode.None);
            binding.MaxReceivedMessageSize = int.MaxValue;
        }

        public DataTable ToDataTable<T>(IList<T> data)
        {
            DataTable table = new DataTable(typeof(T).Name);
            PropertyInfo[] properties = typeof(T).GetProperties(BindingFlags.Public | BindingFlags.Instance);
            foreach (PropertyInfo property in properties)
            {
                // Nullable properties get their underlying type, since DataColumn does not accept
                // Nullable<T>, and null values become DBNull.
                table.Columns.Add(property.Name, Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType);
            }
            foreach (T item in data)
            {
                table.Rows.Add(properties.Select(a => a.GetValue(item) ?? DBNull.Value).ToArray());
            }
            return table;
        }

        /// <summary>
        /// The SAFER fuel type code of an IRP fuel type: D diesel, G gasoline, P propane, N natural
        /// gas, E electric, O other.
        /// </summary>
        public string getSaferCodesForFuelTypeForIDR(string IRPFuelType)
        {
            // Trimmed and upper-cased first; LPG counts as propane, CNG and LNG as natural gas,
            // and blank or unknown types give "O".
            switch ((IRPFuelType ?? string.Empty).Trim().ToUpper())
            {
                case "D": case "DIESEL": return "D";
                case "G": case "GAS": case "GASOLINE": return "G";
                case "P": case "PROPANE": case "LPG": return "P";
                case "N": case "CNG": case "LNG": return "N";
                case "E": case "ELECTRIC": return "E";
                default: return "O";
            }
        }

        /// <summary>
        /// 32 characters, with I, O, 0 and 1 left out.
        /// </summary>
        private const string saltAlphabet = "ABCDEFGHJKLMNPQRSTUVWXYZ23456789";

        /// <summary>
        /// An eight-character registration code from an unambiguous alphabet.
        /// </summary>
        public string saltingRegCode()
        {
            // Each character is drawn with the cryptographic generator; 32 characters over 8
            // places give 2^40, about 1.1 trillion, codes.
            return new string(Enumerable.Range(0, 8).Select(a => saltAlphabet[RandomNumberGenerator.GetInt32(saltAlphabet.Length)]).ToArray());
        }

        /// <summary>
        /// A twelve-character password with upper and lower case letters, digits and a symbol.
        /// </summary>
        public string getRandomPassword()
        {
            const string upper = "ABCDEFGHJKLMNPQRSTUVWXYZ", lower = "abcdefghijkmnpqrstuvwxyz", digits = "23456789", symbols = "!@#$%*";
            string all = upper + lower + digits + symbols;
            // One character from each class goes in first, so every password has all four kinds.
            List<char> chars = new List<char> { upper[RandomNumberGenerator.GetInt32(upper.Length)], lower[RandomNumberGenerator.GetInt32(lower.Length)], digits[RandomNumberGenerator.GetInt32(digits.Length)], symbols[RandomNumberGenerator.GetInt32(symbols.Length)] };
            // The remaining characters come from the combined set, which leaves out I, O, l, o, 0
            // and 1.
            while (chars.Count < 12)
            {
                chars.Add(all[RandomNumberGenerator.GetInt32(all.Length)]);
            }
            // Shuffled with random sort keys, so the guaranteed characters do not stay in the
            // first four places.
            return new string(chars.OrderBy(a => RandomNumberGenerator.GetInt32(int.MaxValue)).ToArray());
        }

        /// <summary>
        /// "salt:hash", the hash SHA-256 of salt and password, both Base64.
        /// </summary>
        public string SaltedPassword(string password)
        {
            // Sixteen random bytes make a 24-character Base64 salt, and Base64 never contains ':',
            // so the stored value splits at the first colon.
            string salt = GenerateSalt();
            using (SHA256 sha = SHA256.Create())
            {
                // The Base64 text of the salt, not its bytes, is hashed in front of the password
                // as UTF-8, so a check must repeat exactly that; a null password hashes like an
                // empty one.
                return salt + ":" + Convert.ToBase64String(sha.ComputeHash(Encoding.UTF8.GetBytes(salt + password)));
            }
        }

        public string GenerateSalt()
        {
            return Convert.ToBase64String(RandomNumberGenerator.GetBytes(16));
        }

        public void AddFileToZip(OPCPackage pZip, string pFileToAdd)
        {
            // The part sits at the package root under the bare file name, typed
            // application/octet-stream.
            PackagePartName partName = PackagingUriHelper.CreatePartName("/" + Path.GetFileName(pFileToAdd));
            PackagePart part = pZip.CreatePart(partName, "application/octet-stream");
            using (Stream output = part.GetOutputStream())
            using (FileStream input = File.OpenRead(pFileToAdd))
            {
                input.CopyTo(output);
            }
        }

        public void AddFileToZip(string zipFilePath, string addfilePath)
        {
            AddFileToZip(zipFilePath, new List<string> { addfilePath });
        }

        /// <summary>
        /// The files added to the zip (made when missing), each under its file name, replacing an
        /// entry of that name.
        /// </summary>
        public void AddFileToZip(string zipFilePath, List<string> addfilesPath)
        {
            using (ZipArchive archive = ZipFile.Open(zipFilePath, File.Exists(zipFilePath) ? ZipArchiveMode.Update : ZipArchiveMode.Create))
            {
                foreach (string file in addfilesPath)
                {
                    // An entry with the same name is deleted first, so re-adding a file replaces
                    // it; files of the same name from different folders also replace each other,
                    // and the last one is kept.
                    archive.GetEntry(Path.GetFileName(file))?.Delete();
                    archive.CreateEntryFromFile(file, Path.GetFileName(file));
                }
            }
        }
    }
}
