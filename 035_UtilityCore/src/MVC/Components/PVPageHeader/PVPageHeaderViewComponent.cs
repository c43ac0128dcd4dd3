/*
 * Renders the page header partial. When the model has no EntFun title, it uses the proper-cased
 * supplement description from the session. If the user has a language preference and the session's
 * IRP function maps to a function row and then to a tab row, that text is replaced by the tab's
 * English description or French name. Finally it picks the supplement header view or the standard
 * header view by display page.
 */
using GenDataLayer.Standard.Dao;
using Microsoft.AspNetCore.Mvc;
using Utility.Core.Extensions;
using Utility.Core.Models;
using Utility.Core.Util;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Interface;
using Utility.Standard.Util;

namespace Utility.Core.MVC.Components.PVPageHeader
{
    [ViewComponent]
    public class PVPageHeaderViewComponent : ViewComponent
    {
        public static string ComponentName { get { return "PVPageHeader"; } }

        private readonly IAppUtil appUtil;
        private readonly CdTabDao _cdTabDao;
        private readonly CdFunctionDao _cdFunctionDao;

        public PVPageHeaderViewComponent(IAppUtil appUtil, CdTabDao cdTabDao, CdFunctionDao cdFunctionDao)
        {
            this.appUtil = appUtil;
            _cdTabDao = cdTabDao;
            _cdFunctionDao = cdFunctionDao;
        }

        public IViewComponentResult Invoke(PageHeaderModel model, ControllerConstants.DisplayPage displayPage)
        {
            WebSessionContext webContext = HttpContext.Session.GetSessionContext();

            if (string.IsNullOrEmpty(model.EntFun))
            {
                string irpFunction = webContext.IrpFunction;
                // SupplementDescHeader takes priority whenever it is not blank.
                string supplementDesc = StringUtil.isBlank(webContext.SupplementDescHeader) ? webContext.SupplementDesc : webContext.SupplementDescHeader;
                model.EntFun = appUtil.ChangeToProperCasing(supplementDesc);

                if (webContext.UserLanguagePref != null)
                {
                    CdFunctionDto cdFunctionDto = _cdFunctionDao.getCdFunctionDto(irpFunction);
                    if (cdFunctionDto != null)
                    {
                        CdTabDto cdTabDto = _cdTabDao.getCdTabDtoByFunctionID(cdFunctionDto.FunctionId);
                        if (cdTabDto != null)
                        {
                            // A language preference that is neither English nor French keeps the
                            // supplement text.
                            if (StringUtil.equalsIgnoreCase(webContext.UserLanguagePref, Constants.LanguagePreferences.ENGLISH))
                            {
                                // A tab named "CSR Ledger Report" keeps its text as stored; every
                                // other tab's text is proper-cased.
                                model.EntFun = cdTabDto.TabName == "CSR Ledger Report" ? cdTabDto.TabDesc : appUtil.ChangeToProperCasing(cdTabDto.TabDesc);
                            }
                            else if (StringUtil.equalsIgnoreCase(webContext.UserLanguagePref, Constants.LanguagePreferences.FRENCH))
                            {
                                model.EntFun = cdTabDto.TabName == "CSR Ledger Report" ? cdTabDto.TabNamef : appUtil.ChangeToProperCasing(cdTabDto.TabNamef);
                            }
                        }
                    }
                }
            }

            // Only the Supplement display page uses _PageHeaderSupplement; every other page gets
            // _PageHeader.
            if (displayPage == ControllerConstants.DisplayPage.Supplement)
            {
                return View("_PageHeaderSupplement", model);
            }
            else
            {
                return View("_PageHeader", model);
            }
        }
    }
}
