/*
 * Serves the supplement area's cancel-payment search and two helpers used when a supplement is
 * started. HandleCancelPaymentSearch binds the posted form into a SupplementSearchViewModel and
 * dispatches on the pressed button. A first load or a process request shows an empty search form.
 * Proceed runs CancelPaymentSearch_ServerValidate before CancelPaymentSearchProceed_Click, which
 * shows the result grid only while ModelState stays valid, and the validation keeps per-account
 * warning state in the warningCounter and tempAcc fields between calls. getCancelPaymentSearchList
 * answers paged, sorted row requests in the DataTables format, RedirectToNewPage checks for open
 * supplements and picks the page for the current IRP function, and
 * checkingwithLcssystemForBusinessName compares an account's name and addresses with registration
 * data.
 */
using IRPServiceLayer.Standard.Service.IQuery;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Primitives;
using Utility.Core.Models;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Dto.UIC.LCS;
using Utility.Standard.Resources;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;
using static Utility.Core.Models.SupplementSearchViewModel;
using static Utility.Standard.Util.ControllerConstants;
using static Utility.Standard.Util.Constants;
using static Utility.Standard.Util.StringUtil;
using System;
using System.Collections.Generic;
using System.Linq;

namespace IRPMvc.Core.Controllers
{
    public partial class SupplementController : BaseController
    {
        /// <summary>
        /// Collects mismatches between the client record and the LCS registration (lcsRegDto) and
        /// fleet (fleetDto) into a new AppErrors, which is returned even when empty. A mismatch
        /// does not stop the checks; each one adds a message and the rest still run, so one call
        /// can report several problems.
        /// </summary>
        private AppErrors checkingwithLcssystemForBusinessName(EntClientDto entclientDto, LcsRegDto lcsRegDto, bool isAddressCheck, FleetDto fleetDto)
        {
            AppErrors lcsAppErrors = new AppErrors();
            // ########### LCS System Call

            if (!(lcsRegDto is null))
            {
                if (StringUtil.equalsIgnoreCase(IrpSettings.ValidateAccountInfoFromLCS, "Y"))
                {
                    // If IRP Account business name is not same as meadow system name then display the error message
                    if (lcsRegDto.Name.Trim() != entclientDto.bussClient.BussName.Trim())
                    {
                        // Names are compared after trimming but with case intact, so "ab" and "AB"
                        // count as different.
                        lcsAppErrors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.IRPFLT85, new[]{entclientDto.bussClient.BussName,
                                  lcsRegDto.Name}));
                    }
                    // Each address of the client is checked on its own: a client with two physical
                    // addresses is compared twice, and address types other than P and M are passed
                    // over.
                    List<EntClientAddressDto> lstEntClientAddressDto = entclientDto.address;
                    // If Address exists then only do validations.
                    if (lstEntClientAddressDto.Count > 0)
                    {
                        foreach (EntClientAddressDto entClientAdDto in lstEntClientAddressDto)
                        {
                            // Physical Address validations
                            if (entClientAdDto.getAddrType().Trim() == "P")
                            {
                                if (!StringUtil.equalsIgnoreCaseOr(lcsRegDto.AddrLine1, new[] { entClientAdDto.addrlineOne }))
                                {
                                    lcsAppErrors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.IRPACC27, new[]{AppResources.lblPhysicalAddress, AppResources.lblAddressLine1,
                                                           lcsRegDto.AddrLine1}));
                                }

                                if (!StringUtil.equalsIgnoreCaseOr(lcsRegDto.PostalCode, new[] { entClientAdDto.zip }))
                                {
                                    lcsAppErrors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.IRPACC27, new[]{AppResources.lblPhysicalAddress, AppResources.lblPostalZipCode,
                                                          lcsRegDto.PostalCode}));
                                }
                            }

                            // Mailing Address validations
                            else if (entClientAdDto.getAddrType().Trim() == "M")
                            {
                                // Mailing checks are skipped unless the registration has all four
                                // mailing fields; city and jurisdiction are only tested for
                                // presence, never compared.
                                if (!(lcsRegDto.MailAddrLine1 is null || lcsRegDto.MailCity is null || lcsRegDto.MailJur is null || lcsRegDto.MailPostalCode is null))
                                {
                                    if (!StringUtil.equalsIgnoreCaseOr(lcsRegDto.MailAddrLine1, new[] { entClientAdDto.addrlineOne }))
                                    {
                                        lcsAppErrors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.IRPACC27, new[]{AppResources.lblMailingAddress, AppResources.lblAddressLine1,
                                                               lcsRegDto.MailAddrLine1}));
                                    }

                                    if (!StringUtil.equalsIgnoreCaseOr(lcsRegDto.MailPostalCode, new[] { entClientAdDto.zip }))
                                    {
                                        lcsAppErrors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.IRPACC27, new[]{AppResources.lblMailingAddress, AppResources.lblPostalZipCode,
                                                              lcsRegDto.MailPostalCode}));
                                    }
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                // A missing registration is reported as IRPACC36 whatever the
                // ValidateAccountInfoFromLCS setting is.
                lcsAppErrors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.IRPACC36));
            }

            if (!(fleetDto is null))
            {
                // Unlike the LCS name check, this comparison is neither trimmed nor
                // case-insensitive, and it runs whether or not LCS data was found.
                if (entclientDto.bussClient.BussName != fleetDto.RegistrantName)
                {
                    lcsAppErrors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.IRPACC37));
                }
            }
            return lcsAppErrors;
        }

        private void chkExistsSuppl(ref AppErrors irpErrors)
        {
            Utility.Standard.Dto.IRP.SupplementDto[] existingSuppDto = _iSupplementQueryService.fetchSupplementForSupType(Convert.ToInt32(webContext.AccountNumber), webContext.FleetNumber, webContext.FleetExpCcYy,
                                                                              webContext.FleetExpMm, webContext.SupplementNbr, webContext.IrpFunction);
            List<string?> lstExistingSupp = new List<string?>();

            if (existingSuppDto.Count() > 0)
            {
                // States are trimmed and upper-cased before the case-insensitive match, so " i"
                // counts as I; one matching supplement is enough for the error.
                lstExistingSupp = existingSuppDto.Where(y => y.SuppStateInd.Trim().ToUpper().equalsIgnoreCaseOr(new[] { "I", "O" })).Select(x => x.SuppTypeInd).ToList();
                if (lstExistingSupp.Count > 0)
                {
                    irpErrors.addAppError(UtilSettings.ErrorMessages(ErrorMessages.GEN1343));
                }
            }
        }


        /// <summary>
        /// Runs the open-supplement check and copies any errors into ModelState, then picks the
        /// next page from webContext.IrpFunction; the redirect is chosen whether or not the check
        /// found an error. A function with no case below returns null.
        /// </summary>
        private Microsoft.AspNetCore.Mvc.ActionResult RedirectToNewPage()
        {
            AppErrors irpErrors = new AppErrors();
            Microsoft.AspNetCore.Mvc.ActionResult actionResult = null;
            chkExistsSuppl(ref irpErrors);
            if (AppUtil.extractErrors(irpErrors) != null)
            {
                _CoreUtil.setModelErrors(irpErrors, ModelState);
            }
            switch (webContext.IrpFunction)
            {
                case "DEV":
                    {
                        actionResult = RedirectToAction(nameof(VehicleController.ProcessRequest), "VEHICLE", new { displayPage = DisplayPage.DELETE_VEHICLE });
                        break;
                    }
                case "AVE":
                    {   // the vehicle page by the name its controller switches on (as displayPage: pageToLoad FORWARD_VEHICLE_ADD reached no case)
                        actionResult = RedirectToAction(nameof(VehicleController.ProcessRequest), "VEHICLE", new { displayPage = DisplayPage.VEHICLE_DETAILS });
                        break;
                    }
                case "AJU":
                    {   // the distance page by the name its controller switches on (as displayPage: pageToLoad FORWARD_MILEAGE reached no case)
                        actionResult = RedirectToAction(nameof(MileageController.ProcessRequest), "MILEAGE", new { displayPage = DisplayPage.MileageDetail });
                        break;
                    }
                case "CWT":
                    {   // the weight group selection, which lists CWT's groups (as displayPage: pageToLoad FORWARD_WEIGHTGROUP reached no case)
                        actionResult = RedirectToAction(nameof(WeightGroupController.ProcessRequest), "WeightGroup", new { displayPage = DisplayPage.WgtGrpSelection });
                        break;
                    }
                // AXV, CVF and CVN go to the same vehicle details page as AVE.
                case "AXV":
                    {
                        actionResult = RedirectToAction(nameof(VehicleController.ProcessRequest), "VEHICLE", new { displayPage = DisplayPage.VEHICLE_DETAILS });
                        break;
                    }
                case "CVF":
                    {
                        actionResult = RedirectToAction(nameof(VehicleController.ProcessRequest), "VEHICLE", new { displayPage = DisplayPage.VEHICLE_DETAILS });
                        break;
                    }
                case "XFF":
                    {
                        actionResult = RedirectToAction(nameof(VehicleController.ProcessRequest), "VEHICLE", new { displayPage = DisplayPage.FLEET_TO_FLEET_VEHICLE_SELECTION });   // the fleet-to-fleet vehicle selection (pageToLoad ADD_VEH_EXEMPT reached no case)
                        break;
                    }
                case "CVN":
                    {
                        actionResult = RedirectToAction(nameof(VehicleController.ProcessRequest), "VEHICLE", new { displayPage = DisplayPage.VEHICLE_DETAILS });
                        break;
                    }
                case "CFN":
                case "CFF":
                    {   // the fleet page by the name its controller switches on (as displayPage: pageToLoad FLEET_CHANGE reached no case)
                        // Both fleet change functions open the same fleet page.
                        actionResult = RedirectToAction(nameof(FleetController.ProcessRequest), "Fleet", new { displayPage = DisplayPage.IRP112_FLEET });
                        break;
                    }
                // The three replace functions share one replacement view.
                case "RTG":
                case "RCC":
                case "RST":
                    {
                        actionResult = RedirectToAction(nameof(VehicleController.ProcessRequest), "VEHICLE", new { displayPage = DisplayPage.REPLACE_TAG_VIEW });
                        break;
                    }
                case "CMB":
                    {   // the vehicle processing page CMB shares with the renewal (as displayPage: pageToLoad VEHICLE_COMBINED_ADD reached no case)
                        actionResult = RedirectToAction(nameof(VehicleController.ProcessRequest), "VEHICLE", new { displayPage = DisplayPage.vehfleetedit_s });
                        break;
                    }
                case "REI":
                    {
                        // REI goes straight to billing only for an intrastate fleet when the base
                        // jurisdiction is ID in any letter case; every other REI goes to distance
                        // entry. The billing redirect passes its page as pageToLoad, while every
                        // other case here passes displayPage.
                        if (webContext.IsIntrastateFleet && StringUtil.equalsIgnoreCase(UtilSettings.BaseJuris, "ID"))
                            actionResult = RedirectToAction(nameof(BillingController.ProcessRequest), BillingController.ControllerName, new { pageToLoad = DisplayPage.FORWARD_PAYMENT });
                        else   // the distance page by the name its controller switches on (as displayPage: pageToLoad FORWARD_MILEAGE reached no case)
                            actionResult = RedirectToAction(nameof(MileageController.ProcessRequest), MileageController.ControllerName, new { displayPage = DisplayPage.MileageDetail });
                        break;
                    }
            }
            return actionResult;
        }



        #region "CancelPaymentSearch"

        /// <summary>
        /// Entry point for the cancel-payment search form. ModelState is cleared before binding so
        /// that only this request's binding errors count.
        /// </summary>
        private Microsoft.AspNetCore.Mvc.ActionResult HandleCancelPaymentSearch(IFormCollection incommingFormCollection)
        {
            SupplementSearchViewModel suppSearchMdl = new SupplementSearchViewModel();
            ModelState.Clear();

            Microsoft.AspNetCore.Mvc.ActionResult actionResult = null;
            // Binding runs synchronously by waiting on the task; its result feeds
            // ModelState.IsValid, which the validation and Proceed steps read.
            TryUpdateModelAsync(suppSearchMdl).GetAwaiter().GetResult();

            if (IsPostBack)
            {
                switch (suppSearchMdl.form_button_Name)
                {
                    // Quit leaves actionResult null, so this method returns null for it.
                    case Utility.Core.Util.Buttons.QUIT:
                        {
                            break;
                        }
                    case Utility.Core.Util.Buttons.PROCEED:
                        {

                            // Order matters: validation adds its errors to ModelState, and Proceed
                            // then shows the grid only if ModelState is still valid.
                            CancelPaymentSearch_ServerValidate(suppSearchMdl);
                            actionResult = CancelPaymentSearchProceed_Click(suppSearchMdl, incommingFormCollection);
                            break;
                        }
                    case Utility.Core.Util.Buttons.QUIT_FLT:
                        {
                            actionResult = Quit();
                            break;
                        }
                    case Utility.Core.Util.Buttons.REQUEST_PROCESS:
                        {

                            // A process request starts over with an empty form rather than the
                            // bound values.
                            actionResult = CancelPaymentSearch_PageLoad(suppSearchMdl, incommingFormCollection);
                            break;
                        }
                    case Utility.Core.Util.Buttons.SELECT:
                        {
                            actionResult = CancelPaymentSearchSelect_Click(suppSearchMdl, incommingFormCollection);
                            break;
                        }
                    default:
                        {
                            // Any other button redisplays the bound values without validating
                            // them.
                            actionResult = View(DisplayPage.CANCEL_PAYMENT_SEARCH.ToString(), suppSearchMdl); // Functional replacement of suppInq.aspx
                            break;
                        }
                }
            }
            else
            {
                // A first visit, not a post back, shows the empty form.
                actionResult = CancelPaymentSearch_PageLoad(suppSearchMdl, incommingFormCollection);
            }
            return actionResult;
        }

        /// <summary>
        /// Discards the passed model and ModelState and shows an empty search form with account,
        /// fleet number and fleet expiry year marked required; the supplement number stays
        /// optional.
        /// </summary>
        public Microsoft.AspNetCore.Mvc.ActionResult CancelPaymentSearch_PageLoad(SupplementSearchViewModel suppSearchMdl, IFormCollection incommingFormCollection)
        {
            Microsoft.AspNetCore.Mvc.ActionResult actionResult = null;
            suppSearchMdl = new SupplementSearchViewModel();
            ModelState.Clear();
            List<string> lstRequiredProps = new List<string>();
            lstRequiredProps.Add("AccountNo");
            lstRequiredProps.Add("FleetNbr");
            lstRequiredProps.Add("FltExpYear");
            suppSearchMdl.setRequiredProps(lstRequiredProps);
            actionResult = View(DisplayPage.CANCEL_PAYMENT_SEARCH.ToString(), suppSearchMdl); // Functional replacement of suppInq.aspx
            return actionResult;
        }

        /// <summary>
        /// Marks the result grid for display when ModelState is valid and renders the same view
        /// either way, so a failed search shows the form with its errors and no grid.
        /// </summary>
        public Microsoft.AspNetCore.Mvc.ActionResult CancelPaymentSearchProceed_Click(SupplementSearchViewModel suppSearchMdl, IFormCollection incommingFormCollection)
        {
            Microsoft.AspNetCore.Mvc.ActionResult actionResult = null;
            AppErrors irpErrors = new AppErrors();
            // Server side validation
            if (ModelState.IsValid)
            {
                suppSearchMdl.isDisplayCustGrid = true;
            }
            actionResult = View(DisplayPage.CANCEL_PAYMENT_SEARCH.ToString(), suppSearchMdl); // Functional replacement of suppInq.aspx
            return actionResult;
        }

        /// <summary>
        /// Checks the search fields and records problems in ModelState; it does nothing when
        /// binding already left ModelState invalid. Each field adds at most one error, the first
        /// failing check in its chain, and errors from different fields accumulate, so an empty
        /// form gets GEN1013, IRPSUPP07 and GEN1050 together.
        /// </summary>
        protected void CancelPaymentSearch_ServerValidate(SupplementSearchViewModel suppSearchMdl)
        {
            if (ModelState.IsValid)
            {
                AppErrors irpSearchAppErrors = new AppErrors();
                if (!suppSearchMdl.AccountNo.HasValue)
                {
                    irpSearchAppErrors.addAppError(new AppError( UtilSettings.ErrorMessages(ErrorMessages.GEN1013)));
                }
                else if (!isNumeric(suppSearchMdl.AccountNo.ToString()))
                {
                    irpSearchAppErrors.addAppError(new AppError( UtilSettings.ErrorMessages(ErrorMessages.GEN1006)));
                }
                else if (Convert.ToInt64(suppSearchMdl.AccountNo) > Int32.MaxValue ||
                               Convert.ToInt64(suppSearchMdl.AccountNo) <= 0)
                {
                    // Accepted account numbers run from 1 to Int32.MaxValue (2147483647); 0, a
                    // negative value or anything larger gets GEN1075.
                    irpSearchAppErrors.addAppError(new AppError( UtilSettings.ErrorMessages(ErrorMessages.GEN1075)));
                }

                if (!suppSearchMdl.FleetNbr.HasValue)
                {
                    irpSearchAppErrors.addAppError(new AppError( UtilSettings.ErrorMessages(ErrorMessages.IRPSUPP07)));
                }
                else if (!isNumeric(suppSearchMdl.FleetNbr.ToString()))
                {
                    irpSearchAppErrors.addAppError(new AppError( UtilSettings.ErrorMessages(ErrorMessages.GEN1007)));
                }
                else if (Convert.ToInt32(suppSearchMdl.FleetNbr) > short.MaxValue ||
                         Convert.ToInt32(suppSearchMdl.FleetNbr) <= 0)
                {
                    // Fleet numbers must lie from 1 to short.MaxValue (32767); 0 or 40000 gets
                    // GEN1080.
                    irpSearchAppErrors.addAppError(new AppError( UtilSettings.ErrorMessages(ErrorMessages.GEN1080)));
                }



                // The expiry year is only required and numeric; no range is checked.
                if (!suppSearchMdl.FltExpYear.HasValue)
                {
                    irpSearchAppErrors.addAppError(new AppError( UtilSettings.ErrorMessages(ErrorMessages.GEN1050)));
                }
                else if (!isNumeric(suppSearchMdl.FltExpYear.ToString()))
                {
                    irpSearchAppErrors.addAppError(new AppError( UtilSettings.ErrorMessages(ErrorMessages.GEN1009)));
                }



                // The supplement number is optional text; when given it must be numeric and from 0
                // to 32767, so "0" passes while "40000" gets GEN1098.
                if (suppSearchMdl.SupplementNo != null)
                {
                    if (!isNumeric(suppSearchMdl.SupplementNo))
                    {
                        irpSearchAppErrors.addAppError(new AppError( UtilSettings.ErrorMessages(ErrorMessages.GEN1044)));
                    }
                    else if (ConvertToInt(suppSearchMdl.SupplementNo) > short.MaxValue ||
                         ConvertToInt(suppSearchMdl.SupplementNo) < 0)
                    {
                        irpSearchAppErrors.addAppError(new AppError( UtilSettings.ErrorMessages(ErrorMessages.GEN1098)));
                    }
                }

                // Any error goes to ModelState and the account lookup is skipped; only a fully
                // valid search reaches the supervised-account warning.
                if (AppUtil.extractErrors(irpSearchAppErrors) != null)
                {
                    _CoreUtil.setModelErrors(irpSearchAppErrors, ModelState);
                }
                else if (AppUtil.extractErrors(irpSearchAppErrors) == null)
                {
                    var acntQueSvc = _iAccountQueryService;
                    // accountDto may be null, in which case no warning is raised.
                    AccountDto accountDto = acntQueSvc.getAccount(Convert.ToInt32(suppSearchMdl.AccountNo));
                    
                    // warningCounter and tempAcc are fields read across calls: switching to
                    // another account resets the counter so that account can warn again. The
                    // account number is remembered even when the account is not supervised.
                    if (tempAcc != Convert.ToInt32(suppSearchMdl.AccountNo))
                        warningCounter = 0;
                    tempAcc = Convert.ToInt32(suppSearchMdl.AccountNo);
                    // Check if account is supervised
                    // If supervised, return a warning with a true
                    if (accountDto is not null && accountDto.ContactSupervisorF == "Y")
                    {
                        // The warning is raised only while the counter is 0, after which it
                        // becomes 1. For a supervised account 123, the first Proceed adds GEN1179
                        // and sets the counter to 1; a second Proceed on 123 finds 1, matches
                        // neither branch, adds nothing and the search goes through. Searching 456
                        // in between resets the counter, so returning to 123 warns again.
                        if (warningCounter == 0)
                        { 
                            // This AppError is built with false as its second argument, unlike the
                            // errors above, and is copied into ModelState here because the earlier
                            // copy only ran when there were errors.
                            irpSearchAppErrors.addAppError(new AppError( UtilSettings.ErrorMessages(ErrorMessages.GEN1179), false));
                            warningCounter++;
                            _CoreUtil.setModelErrors(irpSearchAppErrors, ModelState);
                            
                        }
                        else if (warningCounter > 1)
                        {
                            warningCounter--;
                        }
                    }
                }
            }
        }

        #endregion
        /// <summary>
        /// Serves one page of cancel-payment search rows as JSON in the DataTables format (sEcho,
        /// iTotalRecords, iTotalDisplayRecords, aaData). The search values are read from the posted
        /// form by name, not from a view model.
        /// </summary>
        public ActionResult getCancelPaymentSearchList(JQueryDataTableParamModel param)
        {
            string AccountNo = Request.Form["AccountNo"].ToString();
            string FleetNo = Request.Form["FleetNo"].ToString();
            string FleetExpYear = Request.Form["FleetExpYear"].ToString();
            string cmvFleetType = Request.Form["CMVFleetType"].ToString();

            int count = -1;

            int blockSize = UtilSettings.BlockSize;
            int sortColumn = Convert.ToInt32(Request.Form["iSortCol_0"]);
            StringValues sortDir = Request.Form["sSortDir_0"];
            string sortField = null;

            // Without sColumns the sort falls back to UNIT_NBR; otherwise the comma-separated
            // column list is indexed by the sort column, so with sColumns "a,b,c" and iSortCol_0
            // of 1 the sort field is b.
            if (param.sColumns is null)
            {
                sortField = "UNIT_NBR";
            }
            else
            {
                sortField = param.sColumns.Split(',')[sortColumn];
            }
            SortDirection paginationSort;
            // Only "asc" sorts ascending; any other direction value sorts descending.
            if (sortDir.ToString() is null || sortDir.ToString() == "asc")
            {
                paginationSort = SortDirection.Ascending;
            }
            else
            {
                paginationSort = SortDirection.Descending;
            }

            int gridCurrentPage = param.iDisplayStart / ConvertToInt(UtilSettings.BLOCK_SIZE) + 1;
            int gridBlockSize = UtilSettings.BlockSize;

            // The page number is iDisplayStart / BlockSize + 1 in integer division: with a block
            // size of 25, a start of 50 asks for page 3. An empty CMVFleetType is sent as -1, as
            // is the fixed short argument. count starts at -1 and is passed by ref; its value
            // after the call is reported below as both totals.
            List<SupplementDto> SupplementDtos = _iSupplementQueryService.fetchSupplementForPaymentCancel(ConvertToInt(AccountNo), ConvertToShort(FleetNo), ConvertToShort(FleetExpYear), (short)-1, ConvertToShort(cmvFleetType==""?"-1":cmvFleetType), sortField!, paginationSort, param.iDisplayStart / UtilSettings.BlockSize + 1, UtilSettings.BlockSize, ref count);
            int record = SupplementDtos.Count;
            // Each row holds an empty first cell, then the supplement number padded to three
            // digits (7 becomes "007"), the type, the status description from the SUPPSTS code
            // table in the user's language, the account, the fleet number padded to three digits,
            // and the expiry year and month padded to four and two digits. Select is lazy, so the
            // code table lookups run when the JSON result enumerates the rows.
            IEnumerable<string[]> resp = SupplementDtos.Select(t => new[] {
                string.Empty,
                t.SuppNbr.ToString("000"),
                t.SuppTypeInd,
                _iCodeTableQueryService.getCodeTableDescWithHyphen("SUPPSTS", t.SuppStateInd, webContext.UserLanguagePref),
                t.AccountNbr.ToString(),
                t.FltNbr.ToString("000"),
                t.FltExpCcYy.ToString("0000"),
                t.FltExpMm.ToString("00")
                                                       });
            // sEcho is returned unchanged, and loadMore is true when the total exceeds
            // CLIENT_SIDE_MAX_RECORDS.
            return Json(new { sEcho = param.sEcho, iTotalRecords = count, iTotalDisplayRecords = count, aaData = resp, loadMore = count > Convert.ToInt32(UtilSettings.CLIENT_SIDE_MAX_RECORDS) });
        }
    }
}
