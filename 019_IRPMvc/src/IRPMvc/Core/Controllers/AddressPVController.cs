/*
 * Supplies the shared address partial view and the lookups its form fields call: jurisdiction
 * drop-down lists, a jurisdiction-to-country map as JSON text, and city, county, ZIP and township
 * lists returned as JSON. Jurisdiction data is fetched from the jurisdiction query service on each
 * call and reordered so the base jurisdiction leads. The core utility then turns it into
 * select-list items. City, county and ZIP lookups pass their arguments on to the code table query
 * service, supplying an empty county or city. Town selection filters the township list from the
 * township query service, and when no town matches it falls back to a distinct, name-sorted
 * township list.
 */
using GenServiceLayer.Standard.Interface;
using GenServiceLayer.Standard.Service.ICommand;
using GenServiceLayer.Standard.Service.IQuery;
using IRPServiceLayer.Standard.Service.IQuery;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Infrastructure;
using Microsoft.AspNetCore.Mvc.ModelBinding;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.AspNetCore.Mvc.ViewEngines;
using Microsoft.AspNetCore.Mvc.ViewFeatures;
using Microsoft.AspNetCore.Mvc.ViewFeatures.Buffers;
using Microsoft.Extensions.Options;
using System.Collections.Generic;
using System.Linq;
using Utility.Core.Extensions;
using Utility.Core.Interface;
using Utility.Core.Models.Address;
using Utility.Standard.Interface;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using static Utility.Standard.Util.ControllerConstants;
using static Utility.Standard.Util.Constants;

namespace IRPMvc.Core.Controllers
{
    /// <summary>
    /// Overrides BaseController.ProcessRequest for the address partial view and adds public lookup
    /// methods that return select lists, JSON text or JSON results.
    /// </summary>
    public class AddressPVController : BaseController
    {
        private readonly IRPServiceLayer.Standard.Service.IQuery.ITownshipQueryService _iTownshipQueryService;
        private readonly GenServiceLayer.Standard.Service.IQuery.ICodeTableQueryService _iCodeTableQueryService;
        private readonly GenServiceLayer.Standard.Service.IQuery.ICdJurQueryService _iCdJurQueryService;
        private readonly ICoreUtil _CoreUtil;
        /// <summary>
        /// These three are stored here and are also passed to the base constructor.
        /// </summary>
        private readonly GenServiceLayer.Standard.Interface.IServiceUtil _serviceUtil;
        private readonly IUtilSettings utilSettings;
        private readonly IHttpContextAccessor httpContextAccessor;

        /// <summary>
        /// Most dependencies go straight to BaseController; the query services and core utility are
        /// kept for the lookup methods below.
        /// </summary>
        public AddressPVController(IRPServiceLayer.Standard.Service.IQuery.ITownshipQueryService iTownshipQueryService,
            GenServiceLayer.Standard.Service.IQuery.ICodeTableQueryService iCodeTableQueryService,
            GenServiceLayer.Standard.Service.IQuery.ICdJurQueryService ICdJurQueryService,
            ICoreUtil coreUtil,
            IMcsSessionActivityCommandService iMcsSessionActivityCommandService,
            GenServiceLayer.Standard.Interface.IServiceUtil serviceUtil,
            IUtilSettings utilSettings,
            IHttpContextAccessor httpContextAccessor,
            IHtmlGenerator htmlGenerator,
            ICompositeViewEngine compositeViewEngine,
            IModelMetadataProvider modelMetadataProvider,
            IViewBufferScope viewBufferScope,
            IActionContextAccessor actionContextAccessor,
            IOptions<MvcViewOptions> options,
            IWebHostEnvironment webHostEnvironment)
            : base(iMcsSessionActivityCommandService, serviceUtil, utilSettings,
                  httpContextAccessor, htmlGenerator, compositeViewEngine,
                  modelMetadataProvider, viewBufferScope, actionContextAccessor,
                  options, webHostEnvironment)
        {
            _iCodeTableQueryService = iCodeTableQueryService;
            _iTownshipQueryService = iTownshipQueryService;
            _iCdJurQueryService = ICdJurQueryService;
            _CoreUtil = coreUtil;
            _serviceUtil = serviceUtil;
            this.utilSettings = utilSettings;
            this.httpContextAccessor = httpContextAccessor;
        }

        /// <summary>
        /// Maps each address type code to its display label; being static, one dictionary is shared
        /// by every instance of the controller.
        /// </summary>
        public static Dictionary<string, string> addrType = new Dictionary<string, string>
        {
            {"P", "Physical Address" },
            { "M", "Mailing Address" },
            { "S", "Shipping Address"},
            { "OM", "One-Time Mailing Address"},
            { "U", "USDOT Change Address"},
            { "D", "Domicile Address"},
        };
        public override ActionResult ProcessRequest(IFormCollection incommingFormCollection, DisplayPage displayPage)
        {
            // Only a first, non-postback request produces a result. A postback creates an empty
            // view model, does nothing even for PartialViewAddress, and falls through to return
            // null.
            if (base.IsPostBack)
            {
                AddressVM addressVM = new AddressVM();
                if (displayPage == DisplayPage.PartialViewAddress)
                {
                    //// do nothing for place holder of this.
                }
            }
            else
            {
                // Renders the shared partial view with no model, so the view must cope with a null
                // model.
                return PartialView("~/Views/Shared/PartialView/_AddressPV.cshtml", null);
            }

            return null;
        }

        /// <summary>
        /// Passes false for allowBlank.
        /// </summary>
        public List<SelectListItem> getJur()
        {
            return getJur(false);
        }

        /// <summary>
        /// Orders the jurisdictions so the base jurisdiction comes first and the rest keep the
        /// order the service returned; allowBlank and an empty string go to the core utility
        /// unchanged. Example: service order A, B, C with base B gives B, A, C.
        /// </summary>
        public List<SelectListItem> getJur(bool allowBlank)
        {
            List<Utility.Standard.Dto.Enterprise.CdJurDto> _allJurisdictionDto = _iCdJurQueryService.getAllJurisdiction();
            // Single requires exactly one entry whose Jur equals UtilSettings.BaseJuris. If there
            // is none, or more than one, it throws InvalidOperationException, so the base
            // jurisdiction must appear exactly once in the service data.
            Utility.Standard.Dto.Enterprise.CdJurDto _baseJur = _allJurisdictionDto.Single(m => m.Jur == UtilSettings.BaseJuris);
            // Removing the base entry here keeps it from appearing twice once it is put at index 0
            // below.
            _allJurisdictionDto = _allJurisdictionDto.Where(m => m.Jur != UtilSettings.BaseJuris).ToList();
            List<Utility.Standard.Dto.Enterprise.CdJurDto> _sortedJurisdictions = new List<Utility.Standard.Dto.Enterprise.CdJurDto>();
            _sortedJurisdictions.Insert(0, _baseJur);
            _sortedJurisdictions.AddRange(_allJurisdictionDto);

            List<SelectListItem> o = _CoreUtil.getJurisdictionSelectListItemsWithOutCode(_sortedJurisdictions.ToArray(), allowBlank, string.Empty).ToSelectListItems();
            return o;
        }

        /// <summary>
        /// Builds the list with no blank option and can restrict it to the allowed physical
        /// jurisdictions. Unlike getJur, it does not require the base jurisdiction to be present.
        /// </summary>
        public List<SelectListItem> getBaseJur()
        {
            Utility.Standard.Dto.Enterprise.CdJurDto[] _allJurisdictionDto = _iCdJurQueryService.getAllJurisdiction().ToArray();

            // When OnlyAllowBaseJurForPhysicalJur is set, this keeps only the codes that
            // StringUtil.equalsIgnoreCaseOr matches against AllowedPhyscialJur.
            if (OnlyAllowBaseJurForPhysicalJur)
            {
                _allJurisdictionDto = _allJurisdictionDto.Where(a => (StringUtil.equalsIgnoreCaseOr(a.Jur, AllowedPhyscialJur))).ToArray();
            }

            // A descending sort on a bool puts the base jurisdiction (true) ahead of all others
            // (false). OrderByDescending is stable, so the others keep the service order: X, Y, Z
            // with base Z becomes Z, X, Y. If the base is absent, the order stays the same.
            _allJurisdictionDto = _allJurisdictionDto.OrderByDescending(a => a.Jur == UtilSettings.BaseJuris).ToArray();

            List<SelectListItem> JurList = _CoreUtil.getJurisdictionSelectListItemsWithOutCode(_allJurisdictionDto, false, string.Empty).ToSelectListItems();

            return JurList;
        }

        /// <summary>
        /// Returns a JSON object literal as a string that maps each jurisdiction code to a country
        /// code by CountryCodeInd: U to US, C to CA, M to MX. Jurisdictions with any other
        /// indicator are left out. Example: J1 with U and J2 with C give
        /// {"J1":"US","J2":"CA","":""}.
        /// </summary>
        public string getJurisdictionsCountryList()
        {
            List<Utility.Standard.Dto.Enterprise.CdJurDto> allJurList = _iCdJurQueryService.getAllJurisdiction();

            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            foreach (Utility.Standard.Dto.Enterprise.CdJurDto jur in allJurList)
            {
                if (jur.CountryCodeInd == "U")
                {
                    sb.Append("\"" + jur.Jur + "\"");
                    sb.Append(":");
                    sb.Append("\"US\"");
                    sb.Append(",");
                }
                else if (jur.CountryCodeInd == "C")
                {
                    sb.Append("\"" + jur.Jur + "\"");
                    sb.Append(":");
                    sb.Append("\"CA\"");
                    sb.Append(",");
                }

                else if (jur.CountryCodeInd == "M")
                {
                    sb.Append("\"" + jur.Jur + "\"");
                    sb.Append(":");
                    sb.Append("\"MX\"");
                    sb.Append(",");
                }
            }
            // An empty-key pair is appended last, so the text always ends in a comma to strip, and
            // an empty jurisdiction list still yields {"":""}.
            sb.Append("\"\"");
            sb.Append(":");
            sb.Append("\"\"");
            sb.Append(",");
            // Drops the final trailing comma so the pairs between the braces form valid JSON.
            sb = sb.Remove(sb.Length - 1, 1);

            return "{" + sb.ToString() + "}";
        }

        /// <summary>
        /// Type-ahead city list: passes the prefix, maximum count and jurisdiction with an empty
        /// county to the code table query service and returns the array as JSON.
        /// </summary>
        public ActionResult GetContextCityList(string prefixText, int count, string jur)
        {
            string county = string.Empty;

            string[] cityList = null;

            cityList = _iCodeTableQueryService.GetContextCityList(prefixText, count, county, jur);
            return Json(cityList);
        }

        public ActionResult GetContextCountyList(string prefixText, int count, string jur)
        {
            string city = string.Empty;
            string[] countyList = null;
            // Finds the FIPS code by a case-insensitive match of jur against the keys of
            // GetJurFipsCodeDic and takes the first match. The county lookup is keyed by that code
            // and an empty city, not by the jurisdiction code.
            int fipsCode = System.Linq.Enumerable.FirstOrDefault(System.Linq.Enumerable.Where(Utility.Standard.Util.Constants.GetJurFipsCodeDic, a => StringUtil.equalsIgnoreCase(a.Key, jur))).Value;
            countyList = _iCodeTableQueryService.GetContextCountyList(prefixText, count, city, fipsCode);
            return Json(countyList);
        }

        /// <summary>
        /// Same shape as GetContextCityList but for ZIP codes, again with an empty county.
        /// </summary>
        public ActionResult GetContextZipList(string prefixText, int count, string jur)
        {
            string county = string.Empty;

            string[] zipList = null;

            zipList = _iCodeTableQueryService.GetContextZipList(prefixText, count, county, jur);
            return Json(zipList);
        }

        /// <summary>
        /// Passes the term and jurisdiction through with no count argument and returns the related
        /// city strings as a JSON array.
        /// </summary>
        public ActionResult GetCityRelated(string term, string jur)
        {
            string[] cityList = null;

            cityList = _iCodeTableQueryService.getCityRelated(term, jur);
            return Json(cityList);
        }

        /// <summary>
        /// ZIP counterpart of GetCityRelated.
        /// </summary>
        public ActionResult GetZipRelated(string term, string jur)
        {
            string[] zipList = null;

            zipList = _iCodeTableQueryService.getZipRelated(term, jur);
            return Json(zipList);
        }

        /// <summary>
        /// Returns JSON with three values: the township options for the chosen town, whether those
        /// options came from the fallback list, and an error message. An exact AddrTownName match
        /// against the trimmed townName keeps that town's rows. With no match, every township is
        /// offered and isContextSensitiveTown becomes true. Only when fromAddrType is
        /// DomicileAddress_0 (in any case) is errorMsg set to IRPVEH452, formatted with townName.
        /// </summary>
        public ActionResult AddTownSelectedIndexChanged(string townName, string prefixText, string fromAddrType)
        {
            List<Utility.Standard.Dto.Enterprise.TownshipDto> townshipList = new List<Utility.Standard.Dto.Enterprise.TownshipDto>();
            List<Utility.Standard.Dto.Enterprise.TownshipDto> townshipCacheList = _iTownshipQueryService.getCdTownshipDtos();
            bool isContextSensitiveTown = false;
            string errMsg = string.Empty;
            if (townshipCacheList != null && townshipCacheList.Count > 0)
            {
                townshipList = townshipCacheList.Where(a => a.AddrTownName == townName.Trim()).ToList();
                if (townshipList != null && townshipList.Count == 0)
                {
                    townshipList = GetTownshipList(townshipCacheList);
                    isContextSensitiveTown = true;
                    errMsg = (fromAddrType != null) && StringUtil.equalsIgnoreCase(fromAddrType, "DomicileAddress_0") ? UtilSettings.ApplicationMessages(ErrorMessages.IRPVEH452, townName).Message : string.Empty;
                }

                // A prefixText of "Town", in any case, selects the town-name list builder; any
                // other value builds township options.
                if (StringUtil.equalsIgnoreCase(prefixText, "Town"))
                {
                    return Json(new
                    {
                        townshipList = Utility.Standard.Util.Constants.AppUtil.getAddrTownSelectListItems(townshipList.ToArray(), false, string.Empty).ToSelectListItems(),
                        isContextSensitiveTown = isContextSensitiveTown,
                        errorMsg = errMsg
                    });
                }
                else
                {
                    // The second argument is true unless exactly one township remains: one match
                    // gives false, three give true.
                    return Json(new
                    {
                        townshipList = Utility.Standard.Util.Constants.AppUtil.getTownshipSelectListItems(townshipList.ToArray(), !(townshipList.Count == 1), string.Empty).ToSelectListItems(),
                        isContextSensitiveTown = isContextSensitiveTown,
                        errorMsg = errMsg
                    });
                }
            }
            else
            {
                // With a null or empty township cache, an empty township list is returned with the
                // flag false and no error message.
                return Json(new
                {
                    townshipList = Utility.Standard.Util.Constants.AppUtil.getTownshipSelectListItems(new List<Utility.Standard.Dto.Enterprise.TownshipDto>().ToArray(), true, string.Empty).ToSelectListItems(),
                    isContextSensitiveTown = isContextSensitiveTown,
                    errorMsg = errMsg
                });
            }
        }

        /// <summary>
        /// Groups on an anonymous-type key, which compares by value, so rows sharing TownshipId and
        /// TownshipName collapse into one. The result is sorted by name as new DTOs that carry only
        /// those two fields.
        /// </summary>
        private List<Utility.Standard.Dto.Enterprise.TownshipDto> GetTownshipList(List<Utility.Standard.Dto.Enterprise.TownshipDto> townshipList)
        {
            List<Utility.Standard.Dto.Enterprise.TownshipDto> dtoList = new List<Utility.Standard.Dto.Enterprise.TownshipDto>();
            Utility.Standard.Dto.Enterprise.TownshipDto cdtownshipDto = new Utility.Standard.Dto.Enterprise.TownshipDto();
            var distinctList = townshipList.GroupBy(x => new { x.TownshipId, x.TownshipName })
                                            .Select(d => new { d.Key.TownshipId, d.Key.TownshipName })
                                            .OrderBy(x => x.TownshipName)
                                            .ToList();
            foreach (var item in distinctList)
            {
                cdtownshipDto = new Utility.Standard.Dto.Enterprise.TownshipDto();
                cdtownshipDto.TownshipId = item.TownshipId;
                cdtownshipDto.TownshipName = item.TownshipName;
                dtoList.Add(cdtownshipDto);
            }
            return dtoList;
        }

    }
}
