/*
 * Builds select-list data for admin report and fleet screens. It offers a county list limited to
 * the base jurisdiction, and two JSON actions that each pick a code table from a request value,
 * turn its entries into select items and return them to the client. Both actions read the code
 * table in the user's preferred language, while the county helper fills the given view model in
 * place.
 */
using GenServiceLayer.Standard.Service.Impl;
using GenServiceLayer.Standard.Service.IQuery;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using System.Collections.Generic;
using System.Linq;
using Unity;
using Utility.Core.Models;
using Newtonsoft.Json;
using System.Diagnostics.Contracts;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using Utility.Core.Models.Admin;
using Utility.Core.Extensions;
using static Utility.Standard.Util.Constants;
using System.Data;
using IRP = Utility.Standard.Dto.IRP;
using ENT = Utility.Standard.Dto.Enterprise;
using Utility.Standard.Vo;
using GenOutbound.Standard;
using GenDataLayer.Standard;

namespace IRPMvc.Core.Controllers
{
	public partial class AdminController : BaseController
	{

		public static AppLogger logger = new AppLogger(typeof(AdminController));

		#region News


		[NonAction]
		private void bindCountyDistributionList(Utility.Core.Models.Admin.CountyDistributionReportVM model)
		{
			var CountyDistributionList = new List<SelectListItem>();

			// The "ALL" entry is added before the counties so it stays at the top of the list.
			CountyDistributionList.Add(new SelectListItem { Value = "ALL", Text = "ALL - ALL" });

			// Keeps only counties whose jurisdiction FIPS code matches the one mapped for the base
			// jurisdiction; the dictionary indexer throws if BaseJuris has no entry.
			List<CdCountyDto> CountyDetails = _iCdCountyQueryService.getAllCountyDetails().Where(a => a.FipsJurCd == GetJurFipsCodeDic[UtilSettings.BaseJuris]).ToList();

			CountyDistributionList.AddRange(AppUtil.getCountySelectListItemsWithCode(CountyDetails, false).ToSelectListItems());

			model.CountyDistributionList = CountyDistributionList;
		}

		#endregion
		#region Suspended Vehicle Processing
		public ActionResult getReportTypeListJson(string ReportType, string ReportName)
		{
			string codeTableType = string.Empty;
			if (string.IsNullOrEmpty(ReportType))
			{
				return null;
			}

			// Any value other than "REPORT_YEARLY", including unknown ones, selects the monthly
			// table.
			if (ReportType == "REPORT_YEARLY")
			{
				codeTableType = "CLDRYR";
			}
			else
			{
				codeTableType = "CLDRMO";
			}

			var report_type_list = AppUtil.getSelectListItemsWithCode(_iCodeTableQueryService.getAllCodeTable(codeTableType, webContext.UserLanguagePref), false).ToSelectListItems();

			var deliveryTypeList = bindDeleveiryTypeList(ReportName);

			// The client reads the two arrays by the property names reportTypes and
			// deliveryTypeList.
			return Json(new { reportTypes = report_type_list, deliveryTypeList = deliveryTypeList });
		}

		#endregion

		#region cab
		public ActionResult getfltypeOnAppType(string selectedAppType)
		{
			string codeTableType = "";
			// The comparison ignores case; if selectedAppType matches neither fleet type,
			// codeTableType stays empty and the query receives an empty table type.
			if (StringUtil.equalsIgnoreCase(CMV_FLEET_TYPES.INTRASTATE, selectedAppType))
			{
				codeTableType = "FLTTYPEI";
			}
			else if (StringUtil.equalsIgnoreCase(CMV_FLEET_TYPES.IRP, selectedAppType))
			{
				codeTableType = "FLTTYPE";
			}

			var cab_type = new Dictionary<string, string>();

			cab_type = _iCodeTableQueryService.getAllCodeTable(codeTableType, webContext.UserLanguagePref);

			var fleet_type_list = AppUtil.getSelectListItemsWithCode(cab_type, false).ToSelectListItems();
			// Inserted at index 0 after the list is built, so the ALL entry comes first, with its
			// text repeating the value on both sides of a dash.
			fleet_type_list.Insert(0, new SelectListItem { Text = FleetTypes.ALL + " - " + FleetTypes.ALL, Value = FleetTypes.ALL });
			return Json(fleet_type_list);
		}
		#endregion
	}
}
