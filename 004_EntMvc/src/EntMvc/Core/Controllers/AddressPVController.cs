/*
 * Serves the address partial view and the lookup data its fields use: jurisdiction drop-down
 * lists, a jurisdiction-to-country map written as a JSON object string, and autocomplete lists for
 * city, county and zip. A first, non-postback request renders the `_AddressPV` partial. The
 * jurisdiction methods each load every jurisdiction from the jurisdiction query service, then
 * filter and reorder it around the configured base jurisdiction before the core util turns it into
 * select items. The autocomplete methods pass their arguments to the code table service and return
 * its string array as JSON.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.ModelBinding;
using Microsoft.AspNetCore.Mvc.ViewFeatures;
using Microsoft.AspNetCore.Mvc.ViewFeatures.Buffers;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Extensions.Options;
using System.Text;

using GenServiceLayer.Standard.Service.ICommand;
using GenServiceLayer.Standard.Service.IQuery;
using Utility.Core.Interface;
using Microsoft.AspNetCore.Mvc.ViewEngines;
using Microsoft.AspNetCore.Hosting;
using System;
using Utility.Standard.Vo;
using Utility.Standard.Util;
using Microsoft.AspNetCore.Mvc.Infrastructure;
using EntMvc.Core.ActionFilters;
using System.Xml.Linq;
using GenServiceLayer.Standard.Util;
using Utility.Standard.Dto.UIC;
using GenOutbound.Standard.UICService.Service.IQuery;
using Utility.Standard.Dto.Enterprise;
using EntServiceLayer.Standard.Service.ICommand;
using System.Text.Json;
using Newtonsoft.Json.Linq;
using Microsoft.AspNetCore.Http.Features;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.CSharp.RuntimeBinder;
using System.Security.Cryptography;
using Microsoft.Extensions.Configuration;
using Microsoft.AspNetCore.Authentication;



namespace EntMvc.Core.Controllers
{
    public class AddressPVController : BasePublicController
    {
        private readonly IMcsSessionActivityCommandService _mcsSessionActivityCommandService;
        private readonly GenServiceLayer.Standard.Service.IQuery.IMcsSessionActivityQueryService _mcsSessionActivityQueryService;
        readonly GenServiceLayer.Standard.Service.IQuery.ICdJurQueryService _cdJurQueryService;
        private readonly GenServiceLayer.Standard.Service.IQuery.ICodeTableQueryService _CodeTableQueryService;
        private readonly Utility.Core.Interface.ICoreUtil _CoreUtil;
        
        /// <summary>
        /// Maps address type codes to display labels. Being static, one dictionary is shared by
        /// every controller instance.
        /// </summary>
        public static Dictionary<string, string> addrType = new Dictionary<string, string>()
        {
       { "P", "Physical Address" }, { "M", "Mailing Address" }, { "O", "Owner Address" } ,{"TA","Terminal Address" }
        };
        /// <summary>
        /// The MVC rendering and session services go to the base controller. This class keeps only
        /// the query services and the core util that its lookup methods call.
        /// </summary>
        public AddressPVController(IMcsSessionActivityCommandService mcsSessionActivityCommandService, GenServiceLayer.Standard.Service.IQuery.IMcsSessionActivityQueryService mcsSessionActivityQueryService, GenServiceLayer.Standard.Service.IQuery.ICdJurQueryService cdJurQueryService,
           GenServiceLayer.Standard.Service.IQuery.ICodeTableQueryService codeTableQueryService,
            Utility.Core.Interface.ICoreUtil coreUtil, Utility.Standard.Interface.IUtilSettings utilSettings, IHttpContextAccessor httpContextAccessor, IHtmlGenerator htmlGenerator,
            ICompositeViewEngine compositeViewEngine, IModelMetadataProvider modelMetadataProvider, IViewBufferScope viewBufferScope,
            IActionContextAccessor actionContextAccessor, IOptions<MvcViewOptions> options, IWebHostEnvironment webHostEnvironment)

            : base(utilSettings, httpContextAccessor, htmlGenerator, compositeViewEngine, modelMetadataProvider, viewBufferScope,
              actionContextAccessor, options, webHostEnvironment, mcsSessionActivityCommandService)
        {
            _CodeTableQueryService = codeTableQueryService;
            _CoreUtil = coreUtil;
            _mcsSessionActivityCommandService = mcsSessionActivityCommandService;
            _mcsSessionActivityQueryService = mcsSessionActivityQueryService;
            _cdJurQueryService = cdJurQueryService;
        }

        public override ActionResult ProcessRequest(IFormCollection incommingFormCollection, ControllerConstants.DisplayPage displayPage)
        {
            if (IsPostBack)
            {
                if (displayPage == ControllerConstants.DisplayPage.AddressPV)
                {
                    
                }
            }
            else
            {
               // A non-postback request renders the partial with no model, whatever the display
               // page.
               return PartialView("~/Views/Shared/PartialView/_AddressPV.cshtml", null);
               
            }
            // Every postback falls through to here and returns null, including one for the
            // AddressPV page.
            return null;

        }
        /// <summary>
        /// Same list as `getPhyJur(true)` but with no blank entry.
        /// </summary>
        public List<SelectListItemVo> getPhyJur()
        {
            return getPhyJur(false);
        }
        public List<SelectListItemVo> getPhyJur(bool allowBlank)
        {
            List<CdJurDto> cdJurDtolist = _cdJurQueryService.getAllJurisdiction();
            // When the setting is on, only jurisdictions whose code exactly matches an entry in
            // `AllowedPhyscialJur` are kept; this comparison is case-sensitive.
            if (Constants.OnlyAllowBaseJurForPhysicalJur)
            {
                cdJurDtolist = cdJurDtolist.Where(s => Constants.AllowedPhyscialJur.Any(v => s.Jur == v)).ToList();
            }
            // Ordering descending by a bool puts the base jurisdiction first, because true sorts
            // above false. LINQ ordering is stable, so the rest keep service order. For example,
            // [AA, BB, base] becomes [base, AA, BB]. If the base jurisdiction was filtered out,
            // the order is unchanged.
            cdJurDtolist = cdJurDtolist.OrderByDescending(p => p.Jur == Constants.UtilSettings.BaseJuris).ToList();
            List<SelectListItemVo> phyjur = _CoreUtil.getJurisdictionSelectListItemsWithOutCode(cdJurDtolist.ToArray(), allowBlank, "");
            return phyjur;
        }

        public List<SelectListItemVo> getJur()
        {
            return getJur(false);
        }
        public List<SelectListItemVo> getJur(bool allowBlank)
        {
            List<CdJurDto> cdJurDtolist = _cdJurQueryService.getAllJurisdiction();
            // `Single` throws `InvalidOperationException` if the base jurisdiction is missing or
            // appears more than once. Every call therefore needs exactly one matching row.
            CdJurDto baseJur = cdJurDtolist.Single(m => m.Jur == Constants.UtilSettings.BaseJuris);

            // Unlike `getPhyJur`, nothing is filtered out here. The base row is removed and then
            // placed first, so it appears once at index 0, followed by all other jurisdictions in
            // service order.
            cdJurDtolist = cdJurDtolist.Where(m => m.Jur != Constants.UtilSettings.BaseJuris).ToList();
            List<CdJurDto> cdJurList = new List<CdJurDto>();
            cdJurList.Insert(0, baseJur);

            cdJurList.AddRange(cdJurDtolist);
            List<SelectListItemVo> phyjur = _CoreUtil.getJurisdictionSelectListItemsWithOutCode(cdJurList.ToArray(), allowBlank, "");
            return phyjur;
        }
        public List<SelectListItemVo> getBaseJur()
        {


            List<CdJurDto> cdJurDtolist = _cdJurQueryService.getAllJurisdiction();


            // The match here is case-insensitive, unlike the exact match in `getPhyJur`. The items
            // are built by the app util with their codes included, and the list never gets a blank
            // entry.
            cdJurDtolist = cdJurDtolist.Where(a => StringUtil.equalsIgnoreCaseOr(a.Jur, Constants.AllowedPhyscialJur)).ToList();

            List<SelectListItemVo> baseJur = Constants.AppUtil.getJurisdictionSelectListItemsWithCode(cdJurDtolist.ToArray(), false, "");
            return baseJur;

        }
        public string getJurisdictionsCountryList()
        {
            List<CdJurDto> cdJurlist = _cdJurQueryService.getAllJurisdiction();
            StringBuilder baseJur = new StringBuilder();
            // Each jurisdiction with country indicator U, C or M adds a `"JUR":"XX"` pair and a
            // trailing comma. Jurisdictions with any other indicator are left out.
            foreach (CdJurDto a in cdJurlist)
            {
                if (a.CountryCodeInd == "U")
                {

                    baseJur.Append(@"""" + a.Jur + @"""");
                    baseJur.Append(@":");
                    baseJur.Append(@"""US""");
                    baseJur.Append(@",");
                }
                else if (a.CountryCodeInd == "C")
                {
                    baseJur.Append(@"""" + a.Jur + @"""");
                    baseJur.Append(@":");
                    baseJur.Append(@"""CA""");
                    baseJur.Append(@",");
                }
                else if (a.CountryCodeInd == "M")
                {
                    baseJur.Append(@"""" + a.Jur + @"""");
                    baseJur.Append(@":");
                    baseJur.Append(@"""MX""");
                    baseJur.Append(@",");
                }
            }
            baseJur.Append(@"""""");
            baseJur.Append(@":");
            baseJur.Append(@"""""");
            baseJur.Append(@",");
            baseJur = baseJur.Remove(baseJur.Length - 1, 1);

            return "{" + baseJur.ToString() + "}";
        }

        /// <summary>
        /// Get Context City List Used for AutoComplete with Count
        /// </summary>
        /// <param name="prefixText">Input Text</param>
        /// <param name="count">Count to show in AutoComplete</param>
        /// <returns>Json Result</returns>
        public ActionResult GetContextCityList(string prefixText, int count, string jur)
        {
            string fipsCode = string.Empty;
            string[] result = null; 
            
            // The service result is returned as the JSON body without any checks or changes.
            result = _CodeTableQueryService.GetContextCityList(prefixText, count, fipsCode, jur);
            return Json(result);
        }

        /// <summary>
        /// Get Context County List Used for AutoComplete with Count
        /// </summary>
        /// <param name="prefixText">Input Text</param>
        /// <param name="count">Count to show in AutoComplete</param>
        /// <returns>Json Result</returns>
        public ActionResult GetContextCountyList(string prefixText, int count, string jur)
        {
            string fipsCode = string.Empty;
            string[] result = null;
            // The county query takes the numeric code mapped from `jur` rather than `jur` itself.
            // An unknown `jur` throws `KeyNotFoundException`, and a null `jur` throws
            // `ArgumentNullException`, before the service is called.
            int gescoverCode = Constants.GetJurFipsCodeDic[jur];
            result = _CodeTableQueryService.GetContextCountyList(prefixText, count, fipsCode, gescoverCode);
            return Json(result);
        }

        /// <summary>
        /// Get Context Zip List Used for AutoComplete with Count
        /// </summary>
        /// <param name="prefixText">Input Text</param>
        /// <param name="count">Count to show in AutoComplete</param>
        /// <returns>Json Result</returns>
        public ActionResult GetContextZipList(string prefixText, int count, string jur)
        {
            string fipsCode = string.Empty;
            string[] result = null;
            // Zip suggestions are keyed by the jurisdiction string directly, as city suggestions
            // are, with an empty FIPS code.
            result = _CodeTableQueryService.GetContextZipList(prefixText, count, fipsCode, jur);
            return Json(result);
        }

        public ActionResult GetCityRelated(string term, string jur)
        {
            
            string[] result = null;
            // Looks up entries related to the typed term within the jurisdiction and returns them
            // as JSON. The method takes no count argument, so the result size is whatever the
            // service returns.
            result = _CodeTableQueryService.getCityRelated(term, jur);
            return Json(result);
        }

        
        public ActionResult GetZipRelated(string term, string jur)
        {
            
            string[] result = null;
            // Works like `GetCityRelated`, but calls the service's zip relation lookup.
            result = _CodeTableQueryService.getZipRelated(term, jur);
            return Json(result);
        }
    }
}
