/*
 * Collects shared service-layer helpers: encrypting and decrypting values with a passphrase taken
 * from settings, matching menu-finder search words against the tabs in the user's cached menus,
 * showing or sending reports to print, caching jurisdiction lookups, checking a session context
 * handed over by another application, and splitting a jurisdiction code out of a city string.
 * getCelticEncrypted and getCelticDecrypted are the common path: token checks, URL helpers and
 * ValidateCommunicationString all pass through them. The menu finder only returns tabs found in
 * menus already stored in the cache manager under role- and language-specific keys. Jurisdiction
 * lists are cached under fixed keys on first use. ShowOrPrintReport writes the file path and title
 * into the caller's SessionContext for the download page.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using GenDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Interface;
using System.Text.RegularExpressions;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;
using static Utility.Standard.Vo.Enterprise.GenMenus;
using Utility.Standard.Interface;
using GenOutbound.Standard.UICService;
using GenOutbound.Standard.service;
using Utility.Standard.Dto.UIC.Print;
using Utility.Standard.Dto.UIC;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.OO;
using Microsoft.AspNetCore.Http;
using GenServiceLayer.Standard.Service.IQuery;

namespace GenServiceLayer.Standard.Util
{
    /// <summary>
    /// Implements IServiceUtil over injected DAOs, settings and connectors, and keeps no mutable
    /// state of its own beyond what the cache manager and the passed SessionContext hold.
    /// </summary>
    public class ServiceUtil : IServiceUtil
    {
        /// <summary>
        /// Reads searchable tabs and the dated list of dynamic permit types for the menu finder.
        /// </summary>
        private readonly CdTabDao _cdTabDao;
        private readonly CodeTableDao _CodeTableDao;
        private readonly MvUserDao _MvUserDao;
        private readonly CdLocationDao _CdLocationDao;
        /// <summary>
        /// Holds serialized sessions keyed by a decrypted token; ValidateCommunicationString reads
        /// each row and then deletes it.
        /// </summary>
        private readonly McsSessionSerializeDao _McsSessionSerializeDao;
        private readonly CdJurDao _CdJurDao;
        private readonly IUtilSettings utilSettings;
        private readonly IHttpContextAccessor httpContextAccessor;
        private readonly IAppUtil appUtil;
        private readonly IIrpSettings irpSettings;
        /// <summary>
        /// Sends print requests to the external print interface in PrintByIDprint.
        /// </summary>
        private readonly IUICConnector uICConnector;
        /// <summary>
        /// Shared cache holding the per-role menus read by the menu finder and the CD_JUR and
        /// CD_JUR_COUNTRY dictionaries.
        /// </summary>
        private readonly ICacheManager cacheManager;
        private readonly ReportService _reportService;
        /// <summary>
        /// Supplies the jurisdiction list that addressParsing matches city suffixes against.
        /// </summary>
        private readonly ICdJurQueryService _cdJurQueryService;


        /// <summary>
        /// Dependencies are only stored here; no lookups or cache reads happen until a method is
        /// called.
        /// </summary>
        public ServiceUtil(CdTabDao cdTabDao, CodeTableDao codeTableDao,
                            MvUserDao mvUserDao, CdLocationDao cdLocationDao,
                            McsSessionSerializeDao mcsSessionSerializeDao, CdJurDao cdJurDao,
                            IUtilSettings utilSettings, IHttpContextAccessor httpContextAccessor,
                            IAppUtil appUtil, IIrpSettings irpSettings, IUICConnector uICConnector, ICacheManager cacheManager,
                            ReportService reportService, ICdJurQueryService cdJurQueryService)
        {
            _cdTabDao = cdTabDao;
            _CodeTableDao = codeTableDao;
            _MvUserDao = mvUserDao;
            _CdLocationDao = cdLocationDao;
            _McsSessionSerializeDao = mcsSessionSerializeDao;
            _CdJurDao = cdJurDao;
            this.utilSettings = utilSettings;
            this.httpContextAccessor = httpContextAccessor;
            this.appUtil = appUtil;
            this.irpSettings = irpSettings;
            this.uICConnector = uICConnector;
            this.cacheManager = cacheManager;
            _reportService = reportService;
            this._cdJurQueryService = cdJurQueryService;
        }
        /// <summary>
        /// returns the default printers set for the location id passed in parameter
        /// </summary>
        /// <param name="LocId">params location id for which defalt printer is to be fetched</param>
        /// <returns>string of printer name</returns>
        public string DefaultPrinters(string LocId)
        {
            // Starts empty so an unknown location id yields "" rather than null; a found location
            // returns its PrinterName as stored.
            string PrinterName = "";
            CdLocationDto cdLocInfo = _CdLocationDao.getCdLocationDto(LocId);
            if (cdLocInfo != null)
            {
                PrinterName = cdLocInfo.PrinterName;
            }
            return PrinterName;
        }

        public string getTokenId()
        {
            string toKenId = "";
            // The secret comes from the code table row with codes ENCKEY and TOKEN; with no such
            // row the method returns "".
            CodeTableDto csrt = _CodeTableDao.getCodeTableDtoByCode("ENCKEY", "TOKEN");
            if (csrt != null)
            {
                string secretToken = csrt.TableE;
                DateTime TimestampToken = appUtil.getTimeAccordingToTimeZone();

                // The passphrase is EnvironmentVariable followed by the PASSPHRASE_SUFFIX key,
                // built the same way in getCelticEncrypted and getCelticDecrypted, so a change
                // here must be matched in all three places.
                String passPhrase = irpSettings.EnvironmentVariable + irpSettings.CryptographyKey("PASSPHRASE_SUFFIX");
                // The stored TableE value is Base64-decoded first, so what is encrypted is the
                // decoded secret, not the stored text.
                toKenId = ZenleVik.ZenleVik.EncryptData(Constants.DefaultEncryptionType, new Base64Decoder().GetDecoded(secretToken), passPhrase, TimestampToken);
            }
            return toKenId;
        }

        public bool getTokenIdAuthenticated(string value)
        {
            bool isvalid = false;
            // A blank value decrypts to "" without calling the library, which then fails the
            // comparison below unless the decoded secret is also "".
            string value1 = getCelticDecrypted(value);
            CodeTableDto csrt = _CodeTableDao.getCodeTableDtoByCode("ENCKEY", "TOKEN");
            if (csrt != null)
            {
                // Succeeds only when the decrypted input equals the decoded secret exactly,
                // mirroring how getTokenId builds the token; a missing code table row leaves the
                // result false.
                isvalid = (new Base64Decoder().GetDecoded(csrt.TableE)).Equals(value1);
            }

            return isvalid;
        }

        public string getCelticEncrypted(string value)
        {
            string value1 = "";
            // The time-zone-adjusted current time is passed to the library together with the
            // passphrase on every call.
            DateTime TimestampToken = appUtil.getTimeAccordingToTimeZone();

            String passPhrase = irpSettings.EnvironmentVariable + irpSettings.CryptographyKey("PASSPHRASE_SUFFIX");
            value1 = ZenleVik.ZenleVik.EncryptData(Constants.DefaultEncryptionType, value, passPhrase, TimestampToken);

            return value1;
        }

        public string getCelticDecrypted(string value)
        {
            string value1 = "";
            // Blank input skips the library call and returns "", so callers never get null back.
            if (StringUtil.isNotBlank(value))
            {
                DateTime TimestampToken = appUtil.getTimeAccordingToTimeZone();

                String passPhrase = irpSettings.EnvironmentVariable + irpSettings.CryptographyKey("PASSPHRASE_SUFFIX");
                value1 = ZenleVik.ZenleVik.DecryptData(Constants.DefaultEncryptionType, value, passPhrase, TimestampToken);
            }
            return value1;
        }

        public string getZenleVikForUrl(string url)
        {
            // URL-encodes after encrypting so the cipher text can travel as a query string value.
            return HttpUtility.UrlEncode(this.getCelticEncrypted((url)));
        }

        public string getCelticDecryptionForUrl(string url)
        {
            // Does no URL decoding itself; the value must already be decoded when it arrives.
            return this.getCelticDecrypted((url));
        }

        public List<MenuSearchItems> getMenuFinderSearchResult(string searchRequest, SessionContext context)
        {
            // Stays null when the search is blank; it is also handed to bindDynamicPermitMenus.
            string[] searchStringSplittedArray = null;
            List<MenuSearchItems> itemsAdded = new List<MenuSearchItems>();

            if (StringUtil.isNotBlank(searchRequest))
            {
                // The suffix is Constants.Underscore, role, Constants.Underscore, language, so
                // each menu key below is specific to both the user's role and language preference.
                string roleLanguageAppType = Constants.Underscore + context.Role + Constants.Underscore + context.UserLanguagePref;

                string entMenuKey = Constants.CacheKey.CachePattern.MenuPattern + Constants.CacheKey.EntSuffix + roleLanguageAppType;
                string irpMenuKey = Constants.CacheKey.CachePattern.MenuPattern + Constants.CacheKey.IrpSuffix + roleLanguageAppType;
                string iftaMenuKey = Constants.CacheKey.CachePattern.MenuPattern + Constants.CacheKey.IftaSuffix + roleLanguageAppType;
                string fueltaxMenuKey = Constants.CacheKey.CachePattern.MenuPattern + Constants.CacheKey.FuelTaxSuffix + roleLanguageAppType;
                string permitMenuKey = Constants.CacheKey.CachePattern.MenuPattern + Constants.CacheKey.PermitSuffix + roleLanguageAppType;
                string licenseMenuKey = Constants.CacheKey.CachePattern.MenuPattern + Constants.CacheKey.LicenseSuffix + roleLanguageAppType;


                // Splits on single spaces and drops empty pieces, so "  fuel   tax " becomes the
                // two words "fuel" and "tax".
                searchStringSplittedArray = searchRequest.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);
                // Each tuple holds the matched tab plus three names that become the first parts of
                // the site map path.
                List<Tuple<CdTabDto, string, string, string>> itemFiltered = _cdTabDao.searchAvailableMenusBySearchString(context.RoleId, searchStringSplittedArray);
                string activeSideMenu = string.Empty;
                string tabId = string.Empty;
                string item = string.Empty;

                // Any menu not present in the cache comes back null and simply contributes no
                // matches.
                List<MenuListVo> entMenu = cacheManager.GetData<List<MenuListVo>>(entMenuKey);
                List<MenuListVo> irpMenu = cacheManager.GetData<List<MenuListVo>>(irpMenuKey);
                List<MenuListVo> iftaMenu = cacheManager.GetData<List<MenuListVo>>(iftaMenuKey);
                List<MenuListVo> fueltaxMenu = cacheManager.GetData<List<MenuListVo>>(fueltaxMenuKey);
                List<MenuListVo> permitMenu = cacheManager.GetData<List<MenuListVo>>(permitMenuKey);
                List<MenuListVo> licenseMenu = cacheManager.GetData<List<MenuListVo>>(licenseMenuKey);

                string entMenustr = null;
                string irpMenustr = null;
                string iftaMenustr = null;
                string fueltaxstr = null;
                string permitMenustr = null;
                string licenseMenustr = null;

                // Each cached menu is serialized once before the loop so every match is checked by
                // a string search instead of walking the menu tree.
                if (entMenu != null)
                {
                    entMenustr = appUtil.SerializeObject<List<MenuListVo>>(entMenu);
                }
                if (irpMenu != null)
                {
                    irpMenustr = appUtil.SerializeObject<List<MenuListVo>>(irpMenu);
                }
                if (iftaMenu != null)
                {
                    iftaMenustr = appUtil.SerializeObject<List<MenuListVo>>(iftaMenu);
                }
                if (fueltaxMenu != null)
                {
                    fueltaxstr = appUtil.SerializeObject<List<MenuListVo>>(fueltaxMenu);
                }
                if (permitMenu != null)
                {
                    permitMenustr = appUtil.SerializeObject<List<MenuListVo>>(permitMenu);
                }
                if (licenseMenu != null)
                {
                    licenseMenustr = appUtil.SerializeObject<List<MenuListVo>>(licenseMenu);
                }
                string applicationType = context.ApplicationType;
                string sessionGuid = context.SessionGUID;
                foreach (var matchedEle in itemFiltered)
                {
                    int tabId1 = matchedEle.Item1.TabId;
                    bool isIncluded = false;
                    // The tab must appear as the literal text <TabId>n</TabId> in a serialized
                    // menu, so this depends on SerializeObject writing that element form. The tags
                    // bound both sides: for tab 42 the text "<TabId>42</TabId>" does not occur
                    // inside "<TabId>142</TabId>". The else-if chain stops at the first menu that
                    // contains the tab.
                    if (StringUtil.isNotEmpty(entMenustr) && entMenustr.Contains("<TabId>" + tabId1.ToString() + "</TabId>"))
                    {
                        isIncluded = true;
                    }
                    else if (StringUtil.isNotEmpty(irpMenustr) && irpMenustr.Contains("<TabId>" + tabId1.ToString() + "</TabId>"))
                    {
                        isIncluded = true;
                    }
                    else if (StringUtil.isNotEmpty(iftaMenustr) && iftaMenustr.Contains("<TabId>" + tabId1.ToString() + "</TabId>"))
                    {
                        isIncluded = true;
                    }
                    else if (StringUtil.isNotEmpty(fueltaxstr) && fueltaxstr.Contains("<TabId>" + tabId1.ToString() + "</TabId>"))
                    {
                        isIncluded = true;
                    }
                    else if (StringUtil.isNotEmpty(permitMenustr) && permitMenustr.Contains("<TabId>" + tabId1.ToString() + "</TabId>"))
                    {
                        isIncluded = true;
                    }
                    else if (StringUtil.isNotEmpty(licenseMenustr) && licenseMenustr.Contains("<TabId>" + tabId1.ToString() + "</TabId>"))
                    {
                        isIncluded = true;
                    }
                    if (isIncluded)
                    {
                        // The three ref variables are declared outside the loop, so each call
                        // starts from whatever the previous match left in them before filling in
                        // this tab's values.
                        appUtil.getDataForMenuSearch(ref activeSideMenu, ref tabId, ref item, matchedEle.Item1, context);
                        // Application types PRMT or O/O, compared case-insensitively, use the OO
                        // display page; every other type uses MPFDisplayPage2.
                        string DisplayPgRel = StringUtil.equalsIgnoreCaseOr(applicationType, new string[] { "PRMT", "O/O" }) ? ControllerConstants.OO.DisplayPage.OODisplayPage.ToString() : ControllerConstants.DisplayPage.MPFDisplayPage2.ToString();
                        string url = "../../PVMenu/ProcessRequest/" + DisplayPgRel + "?item=" + HttpUtility.UrlEncode(item) +
                                       "&title=" + HttpUtility.UrlEncode(matchedEle.Item1.TabDesc) + "&AppType=" + matchedEle.Item1.ApplicationType + "&activeSideMenu=" + HttpUtility.UrlEncode(activeSideMenu) +
                                       "&tabId=" + HttpUtility.UrlEncode(tabId) + "&sessiomGuid=" + HttpUtility.UrlEncode(sessionGuid);

                        // An item starting with "~" opens as a popup; any other item lets the link
                        // navigate normally.
                        string onclick = StringUtil.isNotBlank(item) && item.StartsWith("~") ? "return openPopup(event,this);" : "return true;";
                        // When the built URL contains NON_CORE_ anywhere, it is replaced by a
                        // JavaScript call taking the trimmed item in single quotes, and the
                        // onclick handler is cleared.
                        if (url.Contains("NON_CORE_"))
                        {
                            string value = "'" + item.Trim() + "'";
                            url = "javascript:getUrlForLCSTransCalls(" + value + ");";
                            onclick = "";
                        }
                        else
                        {
                            // Only regular links carry the popup flag, Y for "~" items and N
                            // otherwise.
                            url += "&isPopupFromMenuFinder=" + (StringUtil.isNotBlank(item) && item.StartsWith("~") ? "Y" : "N");
                        }
                        // SiteMapPath joins the three tuple names and the tab name with " / ",
                        // giving a four-level breadcrumb.
                        MenuSearchItems menuSearchItem = new MenuSearchItems
                        {
                            TabName = matchedEle.Item1.TabName,
                            SiteMapPath = matchedEle.Item2 + " / " + matchedEle.Item3 + " / " + matchedEle.Item4 + " / " + matchedEle.Item1.TabName,
                            Remark = string.Empty,
                            Url = url,
                            onclick = onclick
                        };
                        itemsAdded.Add(menuSearchItem);
                    }
                }
                //Checking if dynamic Permit Menu is present in the Site
                if (Constants.IsPermitAppPresent && permitMenu != null)
                {
                    // Dynamic permit entries are matched by permit name rather than by tab id, so
                    // they are appended separately and only when the permit menu itself is cached.
                    itemsAdded.AddRange(bindDynamicPermitMenus(searchStringSplittedArray, permitMenu, context.Role, context.UserLanguagePref, applicationType));
                }
                // Sorting by TabName mixes regular tabs and dynamic permits into one alphabetical
                // list.
                itemsAdded = itemsAdded.OrderBy(a => a.TabName).ToList();
            }
            return itemsAdded;
        }


        public List<MenuSearchItems> bindDynamicPermitMenus(string[] searchStringSplittedArray, List<MenuListVo> PermitMenu, string Role, string UserLanguagePref, string ApplicationType)
        {

            List<MenuSearchItems> Items = new List<MenuSearchItems>();
            // Copies the configured dynamic menu names and adds OTHERS, so only permit menu
            // entries with one of these tab names, compared case-insensitively, produce dynamic
            // results.
            List<string> dynamicMenus = Constants.DynamicMenus.ToList();
            dynamicMenus.Add("OTHERS");
            List<MenuListVo> permitMenu = PermitMenu.Where(a => StringUtil.equalsIgnoreCaseOr(a.TabName, dynamicMenus)).ToList();
            foreach (MenuListVo menu in permitMenu)
            {
                // Under OTHERS only permit codes starting with VW are shown, and under every other
                // dynamic menu only codes not starting with VW. A code VW01 therefore appears only
                // under OTHERS.
                string permitCategory = StringUtil.equalsIgnoreCase(menu.TabName, "OTHERS") ? "VWA" : string.Empty;
                // Fetched inside the loop with today's date and the role, so each matching dynamic
                // menu makes its own DAO call.
                List<CdPermitTypesDto> CdPermitList = _cdTabDao.getDynamicPermitMenuList(DateTime.Today.Date, Role);
                foreach (CdPermitTypesDto permitType in CdPermitList)
                {
                    // A permit matches when any search word occurs in its English name, compared
                    // in upper case, so "tax" matches "FUEL TAX PERMIT".
                    if (searchStringSplittedArray.Any(a => permitType.PermitName.ToUpper().Contains(a.ToUpper())))
                    {
                        if ((StringUtil.equalsIgnoreCase(permitCategory, "VWA") && permitType.PermitCd.StartsWith("VW")) || (StringUtil.isBlank(permitCategory) && !permitType.PermitCd.StartsWith("VW")))

                        {
                            // French users (preference F) see the French permit name, while the
                            // search above always runs against the English name.
                            string TabName = UserLanguagePref == "F" ? permitType.PermitNameFr : permitType.PermitName;
                            string Remark = permitType.PermitDesc;
                            string tabId = menu.TabParent.ToString();
                            string activeSideMenu = "SERVICES";
                            string AppType = "O/O";
                            // The item is always NewPermit- followed by the permit code, so it
                            // never starts with "~" and the onclick below resolves to "return
                            // true;".
                            string item = "NewPermit-" + permitType.PermitCd;
                            // The URL carries the permit description as its title and the parent
                            // tab id, and unlike regular menu results it has no session guid and
                            // no popup flag.
                            string url = "../../PVMenu/ProcessRequest/" + (StringUtil.equalsIgnoreCaseOr(ApplicationType, new string[] { "PRMT", "O/O" }) ? ControllerConstants.OO.DisplayPage.OODisplayPage.ToString() : ControllerConstants.DisplayPage.MPFDisplayPage2.ToString()) + "?item=" + HttpUtility.UrlEncode(item) +
                                          "&title=" + HttpUtility.UrlEncode(Remark) + "&AppType=" + AppType + "&activeSideMenu=" + HttpUtility.UrlEncode(activeSideMenu) +
                                          "&tabId=" + HttpUtility.UrlEncode(tabId);

                            string onclick = StringUtil.isNotBlank(item) && item.StartsWith("~") ? "return openPopup(event,this);" : "return true;";
                            MenuSearchItems menuSearchItem = new MenuSearchItems
                            {
                                TabName = TabName,
                                SiteMapPath = "SERVICES / " + Constants.CMVFleetTypesDesc.OO + " / " + menu.TabName + " / " + TabName,
                                Remark = string.Empty,
                                Url = url,
                                onclick = onclick
                            };
                            Items.Add(menuSearchItem);
                        }
                    }
                }

            }
            return Items;
        }

        #region ShowORPrint
        public AppErrors ShowOrPrintReport(string fileFullPath, string reportTitle, string pdfOrPrint, string DisplayPageRelativeDirectory, out string javascript, SessionContext context, Dictionary<string, object> extraParam = null)
        {
            AppErrors appErrors = null;
            // Passes a null printer, so in ID print mode this overload adds no print request and
            // no message.
            appErrors = ShowOrPrintReport(fileFullPath, reportTitle, pdfOrPrint, DisplayPageRelativeDirectory, null, out javascript, context, extraParam);
            return appErrors;
        }

        public AppErrors ShowOrPrintReport(string fileFullPath, string reportTitle, string pdfOrPrint, string DisplayPageRelativeDirectory, string Printddl, out string javascript, SessionContext context, Dictionary<string, object> extraParam = null)
        {
            javascript = null;
            AppErrors appErrors = new AppErrors();
            // The relative directory is mapped through the proxy URL before being used to build
            // the popup script.
            DisplayPageRelativeDirectory = appUtil.GetProxyUrl((DisplayPageRelativeDirectory));
            // D, X and C, compared case-insensitively, show the file instead of printing. The path
            // and title are stored on the context so the FileReportDownload page can serve them,
            // and the returned script opens that page as a popup.
            if (StringUtil.equalsIgnoreCaseOr(pdfOrPrint, new string[] { "D", "X", "C" }))
            {
                context.CurrentData = fileFullPath;
                context.ReportTitle = reportTitle;
                string displayUrl = "General/ProcessRequest/" + ControllerConstants.DisplayPage.FileReportDownload.ToString();

                javascript = Constants.GiveJavascriptStringForPopup(displayUrl, DisplayPageRelativeDirectory, reportTitle, context);
                // A message naming the report is added only when the trimmed title is not empty.
                if (!StringUtil.equalsIgnoreCase(reportTitle.Trim(), string.Empty))
                    appErrors.addAppError(utilSettings.ApplicationMessages(Constants.ErrorMessages.GEN1239, new string[] { reportTitle }));
            }
            else if (pdfOrPrint == "P")
            {
                // An L or blank client type sends no print request; this branch only adds a
                // message carrying the report title.
                if (utilSettings.PrintServiceClientType == "L" || StringUtil.isEmptyTrim(utilSettings.PrintServiceClientType))
                {
                    bool check = false;
                    if (check)
                    {
                        appErrors.addAppError(new AppError(string.Format(utilSettings.ErrorMessages(Constants.ErrorMessages.GEN1238), reportTitle), false));
                    }
                    else
                    {
                        appErrors.addAppError(new AppError(string.Format(utilSettings.ErrorMessages(Constants.ErrorMessages.GEN1134), reportTitle), true));
                    }
                }
                else if (utilSettings.PrintServiceClientType == "ID")
                {
                    // With no printer selected nothing is sent and no message is added.
                    if (!StringUtil.isEmptyTrim(Printddl))
                    {
                        try
                        {
                            // Errors from the print interface are merged first; if any are found,
                            // a GEN1134 message naming the report is added as well.
                            AppErrors errorstemp = PrintByIDprint(fileFullPath, reportTitle, Printddl, extraParam, context);
                            appErrors.addAppErrors(errorstemp);
                            if (appUtil.extractErrors(errorstemp) != null)
                            {
                                appErrors.addAppError(utilSettings.ApplicationMessages(Constants.ErrorMessages.GEN1134, new string[] { reportTitle }));
                            }
                        }
                        catch (Exception)
                        {
                            // PrintByIDprint logs and rethrows its failures, and they end up here
                            // as a GEN1134 message instead of escaping to the caller.
                            appErrors.addAppError(utilSettings.ApplicationMessages(Constants.ErrorMessages.GEN1134, new string[] { reportTitle }));
                        }
                    }
                }
            }

            return appErrors;
        }
        private AppErrors PrintByIDprint(string fileFullPath, string reportTitle, string PrinterName, Dictionary<string, object> extraParam, SessionContext context)
        {
            AppErrors appErrors = new AppErrors();
            try
            {
                // Letter is the default tray unless the extraParam dictionary supplies a
                // PrintTray.
                string PrintTray = "Letter", SearchKey;
                // Slashes are turned into backslashes so the text after the last backslash is the
                // file name: "C:/out/r/inv.pdf" gives "inv.pdf". With no separator, LastIndexOf
                // gives -1 and the whole path is kept.
                SearchKey = fileFullPath.Replace('/', '\\');
                SearchKey = SearchKey.Substring((SearchKey.LastIndexOf("\\") + 1));
                if (extraParam != null && extraParam.Keys.Count > 0)
                {
                    // A Context, PrintTray or SearchKey in extraParam replaces the default, and a
                    // replaced context is the one used for the user lookup and the interface call
                    // below.
                    context = extraParam.ContainsKey("Context") ? (SessionContext)extraParam["Context"] : context;
                    PrintTray = extraParam.ContainsKey("PrintTray") ? (string)extraParam["PrintTray"] : PrintTray;
                    SearchKey = extraParam.ContainsKey("SearchKey") ? (string)extraParam["SearchKey"] : SearchKey;
                }

                // The search key is cut to its first 50 characters.
                SearchKey = SearchKey.Length > 50 ? SearchKey.Substring(0, 50) : SearchKey;
                PrintRequestDto printRequestDto = new PrintRequestDto();
                printRequestDto.Context = context;
                printRequestDto.interfaceType = "ID";
                printRequestDto.ReportTitle = reportTitle;

                IDPrintRequestDto IDPrintinfo = new IDPrintRequestDto();
                string UserGuid = context.UserId;
                // The user row is looked up by the context's UserId, and its e-mail is sent as the
                // application user.
                MvUserDto MvUser = _MvUserDao.getMvUserDto(UserGuid);
                IDPrintinfo.ApplicationUser = MvUser.UserEmail;
                // The request always holds exactly one PDF document with item number 1, with the
                // full path used both as the document and as its path.
                IDPrintinfo.PrintDocList.Add(new PrintDoc()
                {
                    ItemNumber = 1,
                    PrintReturnCode = "0",
                    PrintReturnMessage = string.Empty,
                    ElapsedMilliseconds = 0,
                    FormType = "PDF",
                    Printer = PrinterName,
                    PrintTray = PrintTray,
                    PrintDocument = fileFullPath,
                    PrintDocumentPath = fileFullPath,
                    SearchKey = SearchKey,

                    Description = reportTitle
                });
                printRequestDto.IDPrintRequestinfo = IDPrintinfo;

                UICInput uicInput = new UICInput()
                {
                    ParameterDto = printRequestDto,
                    InterfaceName = "PrintDocument",
                    OperationName = "Print",
                    UNAME = context.UserId,
                    Enitity = Constants.Entity.CLIENT_CREATE
                };
                // Sends the request to the PrintDocument interface's Print operation and merges
                // whatever errors it returns.
                UICOutput uicOutput = uICConnector.execute(uicInput, context);


                appErrors.addAppErrors(uicOutput.AppErrors);
            }
            catch (Exception ex)
            {
                // Logs the failure with the selected printer and rethrows, leaving
                // ShowOrPrintReport to convert it into a message.
                logger.fatal("IServiceUtil.PrintByIDprint():" + string.Format(utilSettings.ErrorMessages(Constants.ErrorMessages.GEN1134), reportTitle) + ex.Message + " Selected Printer: " + PrinterName + ".", ex);
                throw ex;
            }

            return appErrors;
        }
        #endregion

        public Dictionary<string, string> getCdJurCache()
        {
            logger.debug(($"Entering {nameof(GenServiceLayer)}.Util.{nameof(IServiceUtil)}.{nameof(IServiceUtil.getCdJurCache)}()"));
            string cacheKey = "CD_JUR";
            Dictionary<string, string> dictJur = new Dictionary<string, string>();


            try
            {

                // The cache is read twice on a hit; on a miss all jurisdictions are loaded and
                // stored under CD_JUR.
                if (cacheManager.GetData<Dictionary<string, string>>(cacheKey) != null)
                {
                    dictJur = cacheManager.GetData<Dictionary<string, string>>(cacheKey);
                }
                else
                {
                    List<CdJurDto> cdJurList = _CdJurDao.getAllJurisdictions();
                    // Both codes and names are upper-cased. Two codes that differ only in case
                    // make ToDictionary throw, which the catch below wraps.
                    dictJur = cdJurList.ToDictionary(a => a.Jur.ToUpper(), a => a.JurName.ToUpper());
                    cacheManager.SetData(cacheKey, dictJur);
                }


                // ToDictionary builds a new dictionary, so the returned object is not the one just
                // read from or stored in the cache.
                dictJur = dictJur.ToDictionary(a => a.Key, a => a.Value);


            }
            catch (Exception ex)
            {
                logger.fatal(($"Exception in {nameof(GenServiceLayer)}.Util.{nameof(IServiceUtil)}.{nameof(IServiceUtil.getCdJurCache)}():" + ex.Message), ex);
                // Failures are logged and rethrown wrapped in a new exception whose message names
                // this method.
                throw new Exception(($"Exception in {nameof(GenServiceLayer)}.Util.{nameof(IServiceUtil)}.{nameof(IServiceUtil.getCdJurCache)}():" + ex.Message), ex);
            }

            logger.debug(($"Exiting {nameof(GenServiceLayer)}.Util.{nameof(IServiceUtil)}.{nameof(IServiceUtil.getCdJurCache)}()"));
            return dictJur;
        }

        public Dictionary<string, string> getCdJurCacheWithCountry()
        {
            logger.debug(($"Entering {nameof(GenServiceLayer)}.Util.{nameof(IServiceUtil)}.{nameof(IServiceUtil.getCdJurCacheWithCountry)}()"));
            string cacheKey = "CD_JUR_COUNTRY";
            Dictionary<string, string> dictJur = new Dictionary<string, string>();



            try
            {

                if (cacheManager.GetData<Dictionary<string, string>>(cacheKey) != null)
                {
                    dictJur = cacheManager.GetData<Dictionary<string, string>>(cacheKey);
                }
                else
                {
                    List<CdJurDto> cdJurList = _CdJurDao.getAllJurisdictions();
                    // Maps each upper-cased code to its upper-cased country indicator before the
                    // indicators are expanded below.
                    Dictionary<string, string> dictTempjur = cdJurList.ToDictionary(a => a.Jur.ToUpper(), a => a.CountryCodeInd.ToUpper());

                    foreach (KeyValuePair<string, string> entry in dictTempjur)
                    {
                        // U, C and M become US, CA and MX; any other indicator is stored
                        // unchanged.
                        if (entry.Value == "U")
                        {
                            dictJur.Add(entry.Key, "US");
                        }
                        else if (entry.Value == "C")
                        {
                            dictJur.Add(entry.Key, "CA");
                        }
                        else if (entry.Value == "M")
                        {
                            dictJur.Add(entry.Key, "MX");
                        }
                        else
                        {
                            dictJur.Add(entry.Key, entry.Value);
                        }
                    }

                    // Only the expanded dictionary is cached under CD_JUR_COUNTRY, so later hits
                    // skip the expansion.
                    cacheManager.SetData(cacheKey, dictJur);
                }


                dictJur = dictJur.ToDictionary(a => a.Key, a => a.Value);


            }
            catch (Exception ex)
            {
                logger.fatal(($"Exception in {nameof(GenServiceLayer)}.Util.{nameof(IServiceUtil)}.{nameof(IServiceUtil.getCdJurCacheWithCountry)}():" + ex.Message), ex);
                throw new Exception(($"Exception in {nameof(GenServiceLayer)}.Util.{nameof(IServiceUtil)}.{nameof(IServiceUtil.getCdJurCacheWithCountry)}():" + ex.Message), ex);
            }

            logger.debug(($"Exiting {nameof(GenServiceLayer)}.Util.{nameof(IServiceUtil)}.{nameof(IServiceUtil.getCdJurCacheWithCountry)}()"));
            return dictJur;
        }

        /// <summary>
        /// Static logger shared by all instances of this class.
        /// </summary>
        private static AppLogger logger = new AppLogger(typeof(ServiceUtil));

        public void ShowOrPrintReport(object p1, string p2, string p3, string p4, object JavaScript)
        {
        }

        public SessionContext ValidateCommunicationString(SessionContext SessionContextTemp)
        {
            logger.info("Entering ValidateCommunicationString()");
            Base64Decoder decoder = new Base64Decoder();
            bool invalidRequest = false;

            // Without session sharing, the context comes from a one-time database row: the
            // MCSToken query value is Base64-decoded, then decrypted, and the result is used as
            // the row key.
            if (utilSettings.IsSessionSharing != "Y")
            {
                string communicationStringTemp = (string)httpContextAccessor.HttpContext.Request.Query["MCSToken"];
                communicationStringTemp = decoder.GetDecoded(communicationStringTemp);
                communicationStringTemp = getCelticDecrypted(communicationStringTemp);
                McsSessionSerializeDto McsSessionSerialize = _McsSessionSerializeDao.getMcsSessionSerializeDto(communicationStringTemp);
                if (McsSessionSerialize != null)
                {
                    SessionContextTemp = SerializationUtil.JsonDeSerializeObject<SessionContext>(McsSessionSerialize.Session);
                    // The row is deleted once read, so the same token cannot restore a session a
                    // second time.
                    _McsSessionSerializeDao.deleteMcsSessionSerializeDto(communicationStringTemp);
                }
                else
                {
                    invalidRequest = true;
                }
            }
            else
            {
                // With session sharing but without database sessions, the context is carried in
                // the posted communicationString. Line breaks and spaces are stripped before
                // Base64 decoding, then the text is decrypted and deserialized. With both settings
                // Y, the context passed in is only checked below.
                if (utilSettings.IsSessionUsingDB != "Y")
                {
                    SessionContextTemp = SerializationUtil.JsonDeSerializeObject<SessionContext>(getCelticDecrypted(decoder.GetDecoded(httpContextAccessor.HttpContext.Request.Form["communicationString"].ToArray()[0].Replace("\r\n", "").Replace(" ", ""))));
                }
            }
            // The context passes when it is not null and either the current time lies between
            // tokenValidfromTime and tokenValidToTime inclusive, or the functionName query value
            // equals the encrypted FORWARD_ENT text.
            if (!(SessionContextTemp != null && (StringUtil.ConvertToDateTime(SessionContextTemp.tokenValidfromTime) <= DateTime.Now && StringUtil.ConvertToDateTime(SessionContextTemp.tokenValidToTime) >= DateTime.Now || httpContextAccessor.HttpContext.Request.Query["functionName"] == getCelticEncrypted("FORWARD_ENT"))))
            {
                invalidRequest = true;
            }
            if (invalidRequest)
            {
                // Any failed check returns null rather than a partly validated context.
                SessionContextTemp = null;
            }
            logger.info("Exiting ValidateCommunicationString()");
            return SessionContextTemp;
        }

        public Dictionary<string, string> addressParsing(string city, string country, string jur)
        {
            Dictionary<string, string> returnDictionary = new Dictionary<string, string>();
            if (StringUtil.isBlank(jur))
            {
                // Check if the "American" jurisdiction is passed in the city string; 
                // The city-state code (2 characters/numbers) are followed by the zip code (5 characters/numbers)
                // and the country (2 charcters)
                if (city != null && city.Length >= 5 && city.Substring(city.Length - 2) == "US" &&
                    !Regex.IsMatch(city.Substring(city.Length - 3, 1), "^[a-zA-Z]"))
                {
                    // Trace for "DENVERCO US": the character before US is a space, so Jur becomes
                    // "CO", City "DENVER" and Country "US".
                    returnDictionary.Add("Jur", city.Substring(city.Length - 5, 2));
                    returnDictionary.Add("City", city.Substring(0, (city.Length - 5)));
                    returnDictionary.Add("Country", city.Substring(city.Length - 2));
                }

                else if (city != null && city.Length >= 6 && city.Substring(city.Length - 3) == "USA" &&
                     !Regex.IsMatch(city.Substring(city.Length - 4, 1), "^[a-zA-Z]"))
                {
                    // Trace for "DENVERCO USA": Jur becomes "CO", City "DENVER", and Country takes
                    // only the first two letters of USA, giving "US".
                    returnDictionary.Add("Jur", city.Substring(city.Length - 6, 2));
                    returnDictionary.Add("City", city.Substring(0, (city.Length - 6)));
                    returnDictionary.Add("Country", city.Substring(city.Length - 3, 2));
                }

                    //The jurisdiction id is passed at the right-most 4 positions in the city string (2 characters for the city-state code). 
                    else if (StringUtil.isNotEmpty(city) && city.Length >= 3)
                {
                    //Get the three characters from right to left
                    string juris = city.Substring(Math.Max(0, city.Length - 3));

                    //The city-state code alone
                    string tempJur = juris.Substring(juris.Length - 2, 2);

                    //Check if the jurisdiction id is "American"
                    List<CdJurDto> stateCodeValues = _cdJurQueryService.getAllJurisdiction();

                    //The first character of the juris is a space; the second and third characters are the jurisdiction id
                    if (juris.Substring(0, 1) == " " && (stateCodeValues.ToList<CdJurDto>().Where(a => a.Jur == juris.Substring(1, 2))).Count() > 0)
                    {
                        // For "DENVER CO", the last three characters are " CO". When CO is a known
                        // jurisdiction, City becomes "DENVER" and the country comes from the
                        // jurisdiction code. The match is case-sensitive.
                        returnDictionary.Add("City", city.Substring(0, (city.Length - 3)));
                        returnDictionary.Add("Jur", juris.Substring(1, 2));
                        returnDictionary.Add("Country", Constants.AppUtil.getCountryCode(juris.Substring(1, 2)));
                    }

                    else if (stateCodeValues.Any(a => a.Jur == tempJur))
                    {
                        // Without a leading space, for example "DENVER,CO", a known code in the
                        // last two characters still gives Jur "CO" and City "DENVER", but no
                        // Country key is added on this branch.
                        returnDictionary.Add("Jur", (tempJur));
                        returnDictionary.Add("City", city.Substring(0, (city.Length - 3)));
                    }

                    else
                    {
                        // No suffix matched, so the blank jur and the full city are returned.
                        // Country is the passed value, or is derived from jur when country is null
                        // and jur is not.
                        returnDictionary.Add("Jur", jur);
                        returnDictionary.Add("City", city);
                        if (country == null && jur != null)
                        {
                            returnDictionary.Add("Country", Constants.AppUtil.getCountryCode(jur));
                        }
                        else
                        {
                            returnDictionary.Add("Country", country);
                        }
                    }
                }

                else
                {
                    // Same fallback for a null or very short city, so Jur, City and Country are
                    // always present on this path.
                    returnDictionary.Add("Jur", jur);
                    returnDictionary.Add("City", city);
                    if (country == null && jur != null)
                    {
                        returnDictionary.Add("Country", Constants.AppUtil.getCountryCode(jur));
                    }
                    else
                    {
                        returnDictionary.Add("Country", country);
                    }
                }
            }

            else
            {
                // A supplied jurisdiction is returned with the city unchanged, and no Country key
                // is added.
                returnDictionary.Add("Jur", jur);
                returnDictionary.Add("City", city);
            }

            return returnDictionary;
        }

    }
}
