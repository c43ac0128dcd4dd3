/*
 * Renders the page header partial and fills in its title when the caller left it empty. The title
 * comes from the session's current IRP function: that name is turned into a function description,
 * looked up in the function table, and the matching tab's name becomes the title. The tab name is
 * taken in the user's preferred language. The display page then picks one of two header partials.
 */
using GenDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Service.IQuery;
using Microsoft.AspNetCore.Mvc;
using System;
using Utility.Core;
using Utility.Core.Interface;
using Utility.Core.Models;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Interface;
using Utility.Standard.Util;

namespace IRPMvc.Core.Components.IRPPVPageHeader
{
	[ViewComponent]
	public class IRPPVPageHeaderViewComponent : ViewComponent
	{

		private readonly IAppUtil appUtil;

		public static string ComponentName => "IRPPVPageHeader";

		private readonly CdTabDao _cdTabDao;
		private readonly CdFunctionDao _cdFunctionDao;

		private readonly ICodeTableQueryService _CodeTableQueryService;

		public IRPPVPageHeaderViewComponent(IAppUtil appUtil, CdTabDao cdTabDao
			, ICodeTableQueryService codeTableQueryService
			, CdFunctionDao cdFunctionDao)
		{
			this.appUtil = appUtil;
			this._cdTabDao = cdTabDao;
			this._cdFunctionDao = cdFunctionDao;
			this._CodeTableQueryService = codeTableQueryService;
		}

		public IViewComponentResult Invoke(PageHeaderModel model, ControllerConstants.DisplayPage displayPage)
		{
			var webContext = HttpContext.Session.GetSessionContext();
			// A title supplied by the caller is kept as is, and no lookup is done.
			if (string.IsNullOrEmpty(model.EntFun))
			{
                string entFun = webContext.IrpFunction;
                string command = StringUtil.isBlank(webContext.SupplementDescHeader) ? webContext.SupplementDesc : webContext.SupplementDescHeader;
                string str = string.Empty;

				// Known function codes are translated through the supplement map; any other code
				// has underscores replaced by spaces, e.g. "VEHICLE_RENEWAL" becomes "VEHICLE
				// RENEWAL".
				if ( Constants.SupplementType.ContainsKey(webContext.IrpFunction) )
					str = Constants.SupplementType[webContext.IrpFunction];
				else
					str = webContext.IrpFunction.Replace("_", " ");

                // If either the function lookup or the tab lookup returns null, EntFun stays empty
                // and the header renders without a title.
                CdFunctionDto cdFnDto = _cdFunctionDao.getCdFunctionDto(str);

                if ( cdFnDto != null )
				{
					CdTabDto cdTabDto = _cdTabDao.getCdTabDtoByFunctionID(cdFnDto.FunctionId);

					if ( cdTabDto != null )
					{
						if ( webContext.UserLanguagePref == Constants.LanguagePreferences.FRENCH )
                        {
                            // This one tab name is used exactly as stored; every other name is
                            // passed through proper casing.
                            if (cdTabDto.TabName == "CSR Ledger Report")
                                model.EntFun = cdTabDto.TabNamef;
                            else
                                model.EntFun = appUtil.ChangeToProperCasing(cdTabDto.TabNamef);
                        }
						else
						{
                            if (cdTabDto.TabName == "CSR Ledger Report")
                                model.EntFun = cdTabDto.TabName;
                            else
                                model.EntFun = appUtil.ChangeToProperCasing(cdTabDto.TabName);
						}
					}
				}
			}

			// Page 453 uses the supplement header layout; every other page uses the standard
			// header.
			if ( (int)displayPage == 453 )
				return base.View("_PageHeaderSupplement", model);
			else
				return base.View("_PageHeader", model);
		}
	}
}
