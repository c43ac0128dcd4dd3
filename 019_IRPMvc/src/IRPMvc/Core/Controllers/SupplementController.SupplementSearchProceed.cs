/*
 * Validates a supplement search request and decides which view comes next. Checks run in stages:
 * service-provider access for external users, account flags and status, trailer-only fleets for
 * certain functions, and the supplement query service's validation. After each stage, any
 * collected errors are copied into ModelState and the search page is shown again. If every check
 * passes and exactly one fleet matches a full account, fleet and year key, control goes straight
 * to selectRecord; otherwise the search page is shown with the customer grid. The warningCounter
 * and tempAcc fields are read and updated here, so their values carry over between calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using Utility.Core.Models;
using IRPServiceLayer.Standard.Service.IQuery;
using IRPServiceLayer.Standard.Util;
using Utility.Standard.Resources;
using Utility.Standard.Util;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Vo.Enterprise;
using static Utility.Standard.Util.Constants;
using Utility.Core.Interface;
using Utility.Core.MVC;
using Newtonsoft.Json.Linq;


namespace IRPMvc.Core.Controllers
{
    public partial class SupplementController : BaseController
    {
        /// <summary>
        /// NonAction keeps MVC from routing requests here, so this method runs only when another
        /// action of the controller calls it.
        /// </summary>
        [NonAction]
        public ActionResult supplementSearchProceed(SupplementSearchViewModel model, IFormCollection formCollection)
        {
            ActionResult nextView = null;
            if (ModelState.IsValid)
            {
                // Clearing the binding entries means the view shows the model's current values,
                // and only the errors added below through setModelErrors appear.
                ModelState.Clear();
                SessionContext oSessionContext = webContext.ToSessionContext();
                AccountDto oAccountDto = null;
                // For external users this empty collection is replaced by the result of
                // checkForServiceProvider, so later errors are added to that result.
                AppErrors errors = new AppErrors();
                bool messagesAdded = false;
                int nAccountNo;
                short nFleetNbr;
                short nFltExpYear;
                short nFltExpMonth;
                FleetDto[] oFleetDto;
                if (!webContext.IsInternal)
                {
                   
                    // Any null key part is passed as 0; the customer grid is shown only when this
                    // check returns no errors.
                    errors = _webUserUtilityIRP.checkForServiceProvider(model.AccountNo != null ? Convert.ToInt32(model.AccountNo) : 0, model.FleetNbr != null ? Convert.ToInt16(model.FleetNbr) : (short)0, model.FltExpYear != null ? Convert.ToInt16(model.FltExpYear) : (short)0, oSessionContext);
                    if (Constants.AppUtil.extractErrors(errors) != null)
                    {
                        model.isDisplayCustGrid = false;
                    }
                    else
                    {
                        model.isDisplayCustGrid = true;
                    }
                }
                // External users may not start the AJU function, whatever the provider check
                // returned.
                if (StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, "AJU") && !webContext.IsInternal)
                {
                    errors.addAppError(new AppError(UtilSettings.ErrorMessages(ErrorMessages.GEN1178)));
                }
                if (Constants.AppUtil.extractErrors(errors) != null)
                {
                    _CoreUtil.setModelErrors(errors, this.ModelState);
                    return View(ControllerConstants.DisplayPage.suppSearch.ToString(), model);
                }
                // The search stops even when the collection holds only messages and no errors, so
                // a plain message from the provider check also sends the user back to the search
                // page.
                if (Constants.AppUtil.extractMessages(errors) != null)
                {
                    _CoreUtil.setModelErrors(errors, this.ModelState);
                    return View(ControllerConstants.DisplayPage.suppSearch.ToString(), model);
                }
                // A null nullable AccountNo gives an empty string here, so the account checks run
                // only when an account number was entered.
                if (model.AccountNo.ToString() != "")
                {
                    oAccountDto = _iAccountQueryService.fetchAccount(Convert.ToInt64(model.AccountNo));

                    if (oAccountDto != null && StringUtil.equalsIgnoreCaseOr("Y", oAccountDto.ContactSupervisorF))
                    {
                        model.isDisplayCustGrid = false;
                        errors.addAppError(new AppError(UtilSettings.ErrorMessages(ErrorMessages.GEN1179)));

                    }
                    if (oAccountDto != null && oAccountDto.AcStatusInd != Constants.ACTIVE_CD)
                    {
                        model.isDisplayCustGrid = false;
                        string msgStr = "";
                        // Any status other than active and "I" is reported as "Locked".
                        if (oAccountDto.AcStatusInd.Equals("I"))
                            msgStr = "Inactive";
                        else
                            msgStr = "Locked";
                        errors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.GEN1269, new string[] { msgStr }));
                    }
                    if (oAccountDto != null && StringUtil.equalsIgnoreCaseOr("Y", oAccountDto.AcLockF))
                    {
                        model.isDisplayCustGrid = false;
                        errors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.GEN1390, new string[] { AppResources.lblAccLock }));
                    }
                    if (oAccountDto != null && StringUtil.equalsIgnoreCase(oAccountDto.AcPrivacyInd, "Y"))
                    {
                        errors.addAppError(string.Format(UtilSettings.ErrorMessages(ErrorMessages.GEN1390), new string[] { AppResources.lblDelinquentTaxHold }));
                    }
                    // All account problems are gathered first, so one return reports every flag
                    // together, for example both a supervisor contact and a lock.
                    if (Constants.AppUtil.extractErrors(errors) != null)
                    {
                        _CoreUtil.setModelErrors(errors, this.ModelState);
                        return View(ControllerConstants.DisplayPage.suppSearch.ToString(), model);
                    }

                    // The warning counter starts again at zero whenever a different account is
                    // searched; searching the same account again keeps the count.
                    if (tempAcc != Convert.ToInt32(model.AccountNo))
                        warningCounter = 0;
                    tempAcc = Convert.ToInt32(model.AccountNo);
                }
                // Blank key parts become 0 before the fleet search, and the results are sorted by
                // expiration year in ascending order.
                nAccountNo = StringUtil.ConvertToInt(model.AccountNo ?? 0);
                nFleetNbr = StringUtil.ConvertToShort(model.FleetNbr ?? 0);
                nFltExpMonth = StringUtil.ConvertToShort(model.FltExpMonth ?? 0);
                nFltExpYear = StringUtil.ConvertToShort(model.FltExpYear ?? 0);
                oFleetDto = searchFleetDtoToGetFleetDtos(nAccountNo, nFleetNbr, nFltExpYear, nFltExpMonth, "FL_EXP_CCYY", SortDirection.ASC);

                // Because && binds tighter than ||, this is true when the only fleet is a trailer
                // fleet, or when there is at least one fleet and every fleet is a trailer fleet,
                // compared without regard to case.
                if (oFleetDto.Length == 1 && oFleetDto[0].FltType == Constants.FleetTypes.Trailer || (oFleetDto.Length != 0 && oFleetDto.All(a => StringUtil.equalsIgnoreCase(a.FltType, Constants.FleetTypes.Trailer))))//Trailer
                {
                    // These functions cannot be used on trailer-only fleets; the WV base
                    // jurisdiction blocks six more codes.
                    List<string> lstAcctNo = new List<string>() { "AJU", "REI", "CWT", "CFF", "XFF" };
                    if (StringUtil.equalsIgnoreCase(UtilSettings.BaseJuris, "WV"))
                    {
                        lstAcctNo.Add("AXV");
                        lstAcctNo.Add("CVF");
                        lstAcctNo.Add("CVN");
                        lstAcctNo.Add("DEV");
                        lstAcctNo.Add("CMB");
                        lstAcctNo.Add("RST");
                    }
                    if (StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, lstAcctNo.ToArray()))
                    {
                        errors.addAppError(new AppError(string.Format(UtilSettings.ErrorMessages(ErrorMessages.IRPSUPP33), webContext.SupplementDescHeader)));
                    }
                }
                if (Constants.AppUtil.extractErrors(errors) != null)
                {
                    _CoreUtil.setModelErrors(errors, this.ModelState);
                    return View(ControllerConstants.DisplayPage.suppSearch.ToString(), model);
                }
                if (StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, "REI", "RWC"))
                {
                    // REI and RWC always use today's date as the effective date, set before
                    // service validation so that the validation sees it.
                    model.suppEffectiveDate = System.DateTime.Now.Date;
                }
                // The service validates a value object built from the model, so it sees the
                // effective date set just above.
                errors.addAppErrors(_iSupplementQueryService.validateSupplementSearchProcessing(model.ToSupplementSearchViewVo()));
                if (Constants.AppUtil.extractErrors(errors) != null)
                {
                    _CoreUtil.setModelErrors(errors, this.ModelState);
                    return View(ControllerConstants.DisplayPage.suppSearch.ToString(), model);
                }
                // The hidden fields get the normalized values, so a blank fleet number is stored
                // as "0" instead of empty.
                model.hfAccountNo = nAccountNo.ToString();
                model.hfFleetNo = nFleetNbr.ToString();
                model.hfFleetExpYr = nFltExpYear.ToString();
                model.hfFleetExpMn = nFltExpMonth.ToString();

                int scol = Convert.ToInt32((string)Request.Form["iSortCol_0"]);
                // The grid is shown by default here and hidden again at the end if either of the
                // fleet checks below adds an error.
                model.isDisplayCustGrid = true;
                // A single restricted CMV fleet cannot be processed by AJU or XFF; the message
                // uses the supplement header in upper case.
                if (oFleetDto.Length == 1 && StringUtil.equalsIgnoreCase(oFleetDto[0].CMVFleetType, Constants.CMV_FLEET_TYPES.RESTRICTED) && StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, "AJU", "XFF"))
                {
                    errors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.GEN1354, new string[] { webContext.SupplementDescHeader.ToUpper() }));
                   
                }
                else if (oFleetDto.Length == 1 && StringUtil.equalsIgnoreCase(webContext.IrpFunction, "RWC") && StringUtil.equalsIgnoreCase(oFleetDto[0].FltType, Constants.CMVFleetTypes.CONVERTER_GEAR))
                {
                    errors.addAppError(UtilSettings.ErrorMessages(ErrorMessages.IRPFLT112));
                }
                else
                {
                    // No errors are expected at this point, so any remaining messages are copied
                    // to webContext; the flag stops them from being copied a second time at the
                    // end.
                    if (Constants.AppUtil.extractErrors(errors) == null)
                    {
                        webContext.AppErrors.AddAppErrors(errors);
                        messagesAdded = true;

                        // Only one matched fleet with a nonzero account number and positive fleet
                        // number and year skips the grid; for example, account 123, fleet 1 and
                        // year 2024 with one match goes straight to selectRecord.
                        if (oFleetDto.Length == 1 && model.AccountNo != 0 && model.FleetNbr > 0 && model.FltExpYear > 0)
                        {
                            // For AVE vehicle reinstatement the search page is shown again, with
                            // the effective date filled in from the fleet instead of moving on.
                            if (StringUtil.equalsIgnoreCase(webContext.IrpFunction, "AVE") && StringUtil.equalsIgnoreCase(webContext.Action, "VEHICLE REINSTATEMENT"))
                            {
                                model.suppEffectiveDate = oFleetDto[0].FltEffDate;
                                nextView = View(ControllerConstants.DisplayPage.suppSearch.ToString(), model);
                            }
                            else
                            {
                                // The record is selected with the key values stored on the found
                                // fleet, not with the values the user typed.
                                nextView = selectRecord(oFleetDto[0].AccountNbr, oFleetDto[0].FleetNbr, oFleetDto[0].FltExpYear, oFleetDto[0].FltExpMonth, model);
                            }
                        }
                        else
                            nextView = View(ControllerConstants.DisplayPage.suppSearch.ToString(), model);
                    }
                }
                // Catches the errors added by the restricted-fleet and converter-gear branches,
                // which do not set a view themselves.
                if (Constants.AppUtil.extractErrors(errors) != null)
                {
                    model.isDisplayCustGrid = false;
                    _CoreUtil.setModelErrors(errors, this.ModelState);
                    nextView = View(ControllerConstants.DisplayPage.suppSearch.ToString(), model);
                }
                else if (!messagesAdded && Constants.AppUtil.extractString(errors) != null)
                {
                    webContext.AppErrors.AddAppErrors(errors);
                }
            }
            else
            {
                // When model binding fails, the page is shown again with the binding errors kept
                // in ModelState and the grid hidden.
                model.isDisplayCustGrid = false;
                nextView = View(ControllerConstants.DisplayPage.suppSearch.ToString(), model);
            }
            return nextView;
        }
    }
}
