/*
 * Validates prepayment deposits, per account and application type or per IRP fleet supplement, and
 * starts them through the payment controller. Each Handle* entry binds a fresh EscrowDepositVM
 * from the posted form, sets its application type and, on postback, routes by the posted button
 * name to a screen method; without postback it renders that flow's starting page. The validators
 * gather AppErrors, check each amount against the 9,999,999.99 cap both alone and added to the
 * account's current balance, and copy any errors into ModelState. The proceed methods turn
 * accepted amounts into escrow DTOs, pass them with an invoice to the payment command service and
 * redirect to the cart payment process screen.
 */
using GenServiceLayer.Standard.Service.IQuery;
using Microsoft.AspNetCore.Mvc;
using System;
using System.Collections.Generic;
using System.Linq;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using Utility.Core.Models.Payment;
using Utility.Core.MVC;
using Utility.Core.Util;
using Microsoft.AspNetCore.Http;
using Utility.Standard.Resources;
using EntServiceLayer.Standard.Service.IQuery;
using Utility.Core.Models;
using Utility.Core.Interface;
using EntServiceLayer.Standard.Service.ICommand;
using System.Web;
using Serilog;
using EntUICOutbound.Standard.Service.IQuery;

namespace EntMvc.Core.Controllers
{
    public partial class PaymentController : BaseController
    {
        /// <summary>
        /// Server-side validation of the per-currency deposit form. Field errors collect in
        /// appErrors1, while balance-overflow errors go to appErrors2 until the end. The balance
        /// lookups run only while appErrors1 is empty, so keeping these apart lets a CAD overflow
        /// still be followed by the USD lookup.
        /// </summary>
        protected void CustomValidator1_ServerValidate(EscrowDepositVM model)
        {
            AppErrors appErrors1 = new AppErrors();
            SessionContext sessionContext = webContext.ToSessionContext();
            string Role = webContext.Role;

            // The role is matched case-insensitively against each comma-separated piece of the
            // ServiceProvider role name. Such a user may only deposit to the account number held
            // in the session as SrvcProviderCan.
            if (StringUtil.equalsIgnoreCaseOr(sessionContext.Role, CustomRoles.ServiceProvider.ToString().Trim().Split(',').ToArray()))
            {
                if (!StringUtil.equalsIgnoreCase(sessionContext.SrvcProviderCan.ToString(), model.AccountNo.ToString()))
                {
                    appErrors1.addAppError(Constants.UtilSettings.ApplicationMessages("PREPAID20"));
                }
            }

            // PREPAID01 is raised when the account number helper reports a negative value.
            if (StringUtil.isNotNullAndLtZeroInt(model.AccountNo))
            {
                appErrors1.addAppError(Constants.UtilSettings.ApplicationMessages("PREPAID01"));
            }

            if (StringUtil.isBlank(model.ApplicationType))
            {
                appErrors1.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.ENTINV01, AppResources.lblAppType));
            }

            // With IRP and an internal user, at least one of the two amounts must be given. For
            // O/O the CAD amount alone is required. Other application types get neither check
            // here.
            if (StringUtil.isNull(model.USDDepositAmt) && StringUtil.isNull(model.CADDepositAmt) && "IRP".Equals(model.ApplicationType)
                    && webContext.IsInternal) //Internal User consider as Admin
            {
                appErrors1.addAppError(Constants.UtilSettings.ApplicationMessages("PREPAID03", AppResources.lblCADDepositAmount, AppResources.lblUSDDepositAmount));
            }
            else if (StringUtil.isNull(model.CADDepositAmt) && "O/O".Equals(model.ApplicationType))
            {
                appErrors1.addAppError(Constants.UtilSettings.ApplicationMessages("PREPAID23", AppResources.lblCADDepositAmount));
            }

            AppErrors appErrors2 = new AppErrors();

            if (StringUtil.IsNotNull(model.CADDepositAmt))
            {
                // A zero amount and an amount over 9,999,999.99 are separate errors. Both go into
                // appErrors1, which also blocks the balance lookup below.
                decimal cadDepositAmt = StringUtil.ConvertToDecimal(model.CADDepositAmt);

                if (cadDepositAmt == decimal.Zero)
                {
                    appErrors1.addAppError(string.Format(Constants.IrpSettings.ErrorMessages("PREPAID02"), AppResources.lblCADDepositAmount));
                }

                if (cadDepositAmt > 9999999.99m)
                {
                    appErrors1.addAppError(Constants.UtilSettings.ApplicationMessages("PREPAID12", AppResources.lblCADDepositAmount));
                }

                // The balance lookup runs only for an amount within the cap and only when no error
                // has been recorded so far.
                if (cadDepositAmt <= 9999999.99m && Constants.AppUtil.extractErrors(appErrors1) == null)
                {
                    List<string> liCpts = new List<string>();
                    List<string> liCode = new List<string>();
                    List<MvCustCrEscrowDto> mvCustCrEscrowDto = new List<MvCustCrEscrowDto>();
                    //CPMT_CPT_CDE = 'CIIPR'
                    //CPMT_APP_PG_ID = 'IRP'
                    if (model.ApplicationType.Equals("IRP"))
                    {
                        liCpts.Add("CIIPR");
                        liCode.Add("IRP");

                        // Asks for the account's maximum available processed record for this code
                        // and application type. The empty list means no session filter. Any
                        // application type other than IRP takes the else branch.
                        mvCustCrEscrowDto = _paymentQueryService.getMaxAvailableProcessedCustCrEscrowDtoList(StringUtil.ConvertToInt(model.AccountNo), liCode, new List<int>(), liCpts,
                                                          Constants.paymentStatusInd.AVIALABLE, true);
                    }
                    //CPMT_CPT_CDE = 'CIOPR'
                    //CPMT_APP_PG_ID = 'O/O'
                    else
                    {
                        liCpts.Add("CIOPR");
                        liCode.Add("O/O");

                        mvCustCrEscrowDto = _paymentQueryService.getMaxAvailableProcessedCustCrEscrowDtoList(StringUtil.ConvertToInt(model.AccountNo), liCode, new List<int>(), liCpts,
                                                     Constants.paymentStatusInd.AVIALABLE, true);
                    }

                    if (mvCustCrEscrowDto.Count > 0)
                    {
                        // Worked example: an existing CrAmtCur of 9,999,000.00 plus a deposit of
                        // 1,000.00 gives 10,000,000.00. That exceeds the cap and raises PREPAID13.
                        if ((mvCustCrEscrowDto[0].CrAmtCur + cadDepositAmt) > 9999999.99m)
                        {
                            appErrors2.addAppError(Constants.UtilSettings.ApplicationMessages("PREPAID13", AppResources.lblPrePayAmt));
                        }
                    }
                }
            }

            // The USD amount goes through the same zero, cap and combined-balance checks as CAD,
            // using its own credit codes. Its lookup is gated only by appErrors1, so a CAD entry
            // already in appErrors2 does not stop it.
            if (StringUtil.IsNotNull(model.USDDepositAmt))
            {
                decimal usdPrepaidAmount = StringUtil.ConvertToDecimal(model.USDDepositAmt);

                if (usdPrepaidAmount == decimal.Zero)
                {
                    appErrors1.addAppError(string.Format(Constants.IrpSettings.ErrorMessages("PREPAID05"), AppResources.lblUsdPrepaidAmount));
                }

                if (usdPrepaidAmount > 9999999.99m)
                {
                    appErrors1.addAppError(Constants.UtilSettings.ApplicationMessages("PREPAID12", AppResources.lblUSDDepositAmount));
                }

                if (usdPrepaidAmount <= 9999999.99m && Constants.AppUtil.extractErrors(appErrors1) == null)
                {
                    List<string> liCpts = new List<string>();
                    List<string> liCode = new List<string>();
                    List<MvCustCrEscrowDto> mvCustCrEscrowDto = new List<MvCustCrEscrowDto>();
                    //CPMT_APP_PG_ID = 'IRP'
                    //CPMT_CPT_CDE = 'UIIPR'
                    if (model.ApplicationType.Equals("IRP"))
                    {
                        liCpts.Add("UIIPR");
                        liCode.Add("IRP");
                        mvCustCrEscrowDto = _paymentQueryService.getMaxAvailableProcessedCustCrEscrowDtoList(StringUtil.ConvertToInt(model.AccountNo), liCode, new List<int>(), liCpts,
                                                         Constants.paymentStatusInd.AVIALABLE, true);
                    }
                    //CPMT_APP_PG_ID = 'O/O'
                    //CPMT_CPT_CDE = 'UIOPR'
                    else
                    {
                        liCpts.Add("UIOPR");
                        liCode.Add("O/O");
                        mvCustCrEscrowDto = _paymentQueryService.getMaxAvailableProcessedCustCrEscrowDtoList(StringUtil.ConvertToInt(model.AccountNo), liCode, new List<int>(), liCpts,
                                                     Constants.paymentStatusInd.AVIALABLE, true);
                    }

                    if (mvCustCrEscrowDto.Count > 0)
                    {
                        if ((mvCustCrEscrowDto[0].CrAmtCur + usdPrepaidAmount) > 9999999.99m)
                        {
                            appErrors2.addAppError(Constants.UtilSettings.ApplicationMessages("PREPAID13", AppResources.lblUSDDepositAmount));
                        }
                    }
                }
            }

            // The balance errors are merged last, so ModelState receives every error from both
            // lists in one call.
            appErrors1.addAppErrors(appErrors2);
            if (Constants.AppUtil.extractErrors(appErrors1) != null)
            {
                _CoreUtil.setModelErrors(appErrors1, this.ModelState); //Add to ModelState 
            }
        }

        /// <summary>
        /// Form entry for the per-currency deposit screen. Submit goes to Escrow and Proceed to
        /// EscrowView_Proceed. Any other button value leaves ar null, and null is what gets
        /// returned.
        /// </summary>
        [NonAction]
        public ActionResult HandleEscrowView(Microsoft.AspNetCore.Http.IFormCollection incommingFormCollection)
        {
            EscrowDepositVM model = new EscrowDepositVM();
            ActionResult ar = null;

            // Binding is waited on synchronously, so the model is fully populated before
            // bindAppType and the button switch read it.
            this.TryUpdateModelAsync<EscrowDepositVM>(model).Wait();
            bindAppType(model);

            if (IsPostBack)
            {
                switch (model.form_button_Name)
                {
                    case Buttons.Submit:
                        ar = Escrow(model);
                        break;

                    case Buttons.Proceed://Proceed from screen "IRP Escrow"
                        ar = EscrowView_Proceed(model);
                        break;

                }
                return ar;
            }
            else
            {
                return EscrowDepositView(model);
            }
        }

        /// <summary>
        /// Starts the per-currency deposit. It builds up to two escrow DTOs, CAD first and then
        /// USD, from the positive amounts and hands them to initPrePaidDeposit with the invoice,
        /// then redirects to the process request screen.
        /// </summary>
        [NonAction]
        public ActionResult EscrowView_Proceed(EscrowDepositVM model)
        {
            ModelState.Clear();
            MvCustCrEscrowDto MvCustCrEscrowDto = null;
            MvCustCrEscrowDto uSDMvCustCrEscrowDto = null;

            // Convert.ToDecimal returns 0 for a null value, so an amount left empty is skipped by
            // the greater-than-zero checks below.
            decimal USDAmt = Convert.ToDecimal(model.USDDepositAmt);
            decimal CADAmt = Convert.ToDecimal(model.CADDepositAmt);
            int accountNo = Convert.ToInt32(model.AccountNo);

            Dictionary<string, string> EscrowWithApp = Constants.EscrowWithApp.EscrowWithApplication;

            string AppType = model.ApplicationType;

            // The credit code depends on both currency and application type. IRP uses the
            // CIIPR/UIIPR pair and any other type uses CIOPR/UIOPR.
            if (CADAmt > decimal.Zero)
            {
                if (AppType == "IRP")
                {
                    //CR_CDE = 'CIIPR'
                    MvCustCrEscrowDto = getMvCustCrEscrow(CADAmt, "CIIPR", accountNo, AppType, webContext);
                }
                else
                {
                    //CR_CDE = 'CIOPR'
                    MvCustCrEscrowDto = getMvCustCrEscrow(CADAmt, "CIOPR", accountNo, AppType, webContext);
                }
            }

            if (USDAmt > decimal.Zero)
            {
                if (AppType == "IRP")
                {
                    //CR_CDE = 'UIIPR'
                    uSDMvCustCrEscrowDto = getMvCustCrEscrow(USDAmt, "UIIPR", accountNo, AppType, webContext);
                }
                else
                {
                    // CR_CDE = 'UIOPR'
                    uSDMvCustCrEscrowDto = getMvCustCrEscrow(USDAmt, "UIOPR", accountNo, AppType, webContext);
                }
            }

            List<MvCustCrEscrowDto> mvCustCrEscrowDtoList = new List<MvCustCrEscrowDto>();

            if (MvCustCrEscrowDto != null)
            {
                mvCustCrEscrowDtoList.Add(MvCustCrEscrowDto);
            }

            if (uSDMvCustCrEscrowDto != null)
            {
                mvCustCrEscrowDtoList.Add(uSDMvCustCrEscrowDto);
            }

            // The invoice built next is read from the model, so DepositAmt is set from
            // EscrowDepAmt first.
            model.DepositAmt = model.EscrowDepAmt;

            EntInvoiceDto entInvoiceDto = getEntInvoiceDto(webContext, model);

            SessionContext sessionContext = webContext.ToSessionContext();
            _paymentCommandService.initPrePaidDeposit(mvCustCrEscrowDtoList, entInvoiceDto, sessionContext);
            // The session context is written back to webContext after the command runs, so state
            // the command service leaves on it reaches the web context before the redirect.
            webContext.FromSessionContextVO(sessionContext);
            return RedirectToAction("ProcessRequest", "CartPayment", new { displayPage = ControllerConstants.DisplayPage.IRPEscrowPrepaidARPayment });////Redirect to Process Request Screen
        }

        /// <summary>
        /// Form entry for the IRP supplement prepayment page. GridView and Cancel re-render the
        /// page, Proceed validates, OK quits and Grid_Select takes the chosen supplement row.
        /// </summary>
        [NonAction]
        public ActionResult HandleEscrowDeposit(Microsoft.AspNetCore.Http.IFormCollection incommingFormCollection)
        {
            EscrowDepositVM model = new EscrowDepositVM();
            ActionResult ar = null;
            this.TryUpdateModelAsync<EscrowDepositVM>(model).Wait();

            bindAppType(model);

            if (IsPostBack)
            {
                switch (model.form_button_Name)
                {
                    case Buttons.GridView:
                        ar = EscrowDeposit(model);
                        break;

                    case Buttons.Proceed:
                        ar = EscrowDepositProceed(model);
                        break;

                    case Buttons.OK:
                        ar = EscrowDeposit_Quit(model, incommingFormCollection);
                        break;

                    //Clicking Cancel
                    case Buttons.Cancel:
                        // Cancel drops every posted value by replacing the model with a fresh one.
                        // It then sets the application type again so the re-rendered page still
                        // has it.
                        model = new EscrowDepositVM();
                        bindAppType(model);
                        ar = EscrowDeposit(model);
                        break;

                    case Buttons.Grid_Select:
                        ar = GridSelect(model);
                        break;
                }
                return ar;
            }
            else
            {
                return EscrowDeposit(model);
            }
        }

        /// <summary>
        /// Handles a supplement picked from the grid. The amount is validated first and must be
        /// present. Then the row key is parsed, fleet and client details are loaded, and the
        /// deposit is checked against the supplement's balance and any pending prepayment before
        /// the proceed page is shown.
        /// </summary>
        public ActionResult GridSelect(EscrowDepositVM model)
        {
            AppErrors appErrors = new AppErrors();
            appErrors.addAppErrors(validatePrepay(model));
            // validatePrepay raises no error for a null amount, so a missing amount is reported
            // here as GEN01.
            if (!model.DepositAmt.HasValue)
            {
                appErrors.addAppError(string.Format(Constants.UtilSettings.ErrorMessages("GEN01"), AppResources.lblPrePayAmt));
            }
            if (Constants.AppUtil.extractErrors(appErrors) != null)
            {
                _CoreUtil.setModelErrors(appErrors, this.ModelState); //Add to ModelState 
                model.isDisplayGrid = true;
                return View(Enum.GetName(typeof(ControllerConstants.DisplayPage), ControllerConstants.DisplayPage.IrpPrePayment), model);
            }
            else
            {
                string[] supplementStateIndIRPsArr = new string[] { "O", "I" };
                string[] supplementTypesToDisplay = Constants.AllowIRPPrePaymentSupplements;

                ModelState.Clear();
                // The grid argument is split on '#' and index 0 is skipped. Indices 1 to 5 are
                // account, fleet, expiry year, expiry month and supplement, matching the column
                // order getAccountDetails sends. Fleet and supplement are left-padded, so "7"
                // becomes "007".
                string[] values = model.grid_argument.Split('#');
                model.AccountNo = Convert.ToInt32(values[1]);
                model.FleetNo = values[2].PadLeft(3, '0');
                model.FleetExpiryYear = Convert.ToInt16(values[3]);

                model.fleetExpMonth = Convert.ToInt16(values[4]);
                model.SupplementNo = values[5].PadLeft(3, '0');

                FleetDto fleetDetails1 = _irpQueryService.getFleet(model.AccountNo.Value, Convert.ToInt16(model.FleetNo), model.FleetExpiryYear.Value, model.fleetExpMonth.Value);
                model.LegalName = fleetDetails1.RegistrantName;
                EntClientDto entClientDtoFleet = _entClientQueryService.getEntDetalsByCAN(model.AccountNo.Value);

                List<SupplementDto> supplementsDto = _irpQueryService.getSupplementsFor(model.AccountNo.Value, Convert.ToInt16(model.FleetNo), model.FleetExpiryYear.Value,
                  model.fleetExpMonth.Value, Convert.ToInt16(model.SupplementNo), supplementTypesToDisplay, supplementStateIndIRPsArr);
                model.DbaName = entClientDtoFleet.bussClient.dbaName;

                // The first returned supplement is used. Only one in state "I" has its prepayment
                // balance checked. That call replaces appErrors, which holds no errors at this
                // point, and may return messages as well as errors.
                if (supplementsDto[0].SuppStateInd == "I")
                {
                    appErrors = _paymentQueryService.checkPrepaymentBal(model.AccountNo.Value, supplementsDto[0].SessionNbr, model.DepositAmt.Value,
                            supplementsDto[0].InvoiceNbrInd);
                }

                List<MvCustCrEscrowDto> mvCustCrEscrowDto = new List<MvCustCrEscrowDto>();
                List<int> sessionIds = new List<int>();
                sessionIds.Add(supplementsDto[0].SessionNbr);
                List<string> application_ids = new List<string>();
                application_ids.Add("IRP");
                //CR_CDE = 'UIIPR'
                List<string> codes = new List<string>();
                codes.Add("UIIPR");
                // Looks for a PENDING UIIPR prepayment on this supplement's session for IRP. Any
                // match blocks a second prepayment with PREPAID07.
                mvCustCrEscrowDto = _mvCustFinPayQueryService.getMaxAvailableProcessedCustCrEscrowDtoList(StringUtil.ConvertToInt(model.AccountNo), application_ids,
                                  sessionIds, codes, Constants.paymentStatusInd.PENDING, false);

                if (mvCustCrEscrowDto.Count > 0)
                {
                    string article2String = "";
                    // The article "A" is chosen only for the three listed escrow types and "An"
                    // for all others. It is placed before the description looked up for codes[0].
                    if (StringUtil.equalsIgnoreCaseOr(model.EscrowType, "UIESCCNG", "UIESCLPG", "UIESCPMT"))
                    {
                        article2String = "A";
                    }
                    else
                    {
                        article2String = "An";
                    }
                    Dictionary<string, string> escrowWithdescription = Constants.EscrowWithdescription.EscrowWithdesc;
                    // the pending pre-payment found is of the type searched (codes): the IRP pre-payment page posts no EscrowType
                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("PREPAID07", article2String + " " + escrowWithdescription[codes[0]]));
                }

                if (Constants.AppUtil.extractErrors(appErrors) != null)
                {
                    _CoreUtil.setModelErrors(appErrors, this.ModelState);
                    model.isDisplayGrid = true;
                    return View(Enum.GetName(typeof(ControllerConstants.DisplayPage), ControllerConstants.DisplayPage.IrpPrePayment), model);
                }
                else
                {
                    // With no errors, messages alone are still put into ModelState so the proceed
                    // page can show them without blocking.
                    if (Constants.AppUtil.extractMessages(appErrors) != null)
                    {
                        _CoreUtil.setModelErrors(appErrors, this.ModelState);
                    }
                    return View(Enum.GetName(typeof(ControllerConstants.DisplayPage), ControllerConstants.DisplayPage.IrpPrepaymentProceed), model);
                }
            }
        }

        /// <summary>
        /// Renders the proceed page with the model as it stands, with no validation or lookups.
        /// </summary>
        public ActionResult EscrowDepositView(EscrowDepositVM model)
        {
            return View(Enum.GetName(typeof(ControllerConstants.DisplayPage), ControllerConstants.DisplayPage.IrpPrepaymentProceed), model);
        }

        /// <summary>
        /// Form entry for the supplement proceed page. Submit returns to the prepayment entry page
        /// and Proceed starts the deposit. Any other button value returns null.
        /// </summary>
        [NonAction]
        public ActionResult HandleEscrowDepositView(Microsoft.AspNetCore.Http.IFormCollection incommingFormCollection)
        {
            EscrowDepositVM model = new EscrowDepositVM();
            ActionResult ar = null;
            this.TryUpdateModelAsync<EscrowDepositVM>(model).Wait();
            bindAppType(model);

            if (IsPostBack)
            {
                switch (model.form_button_Name)
                {
                    case Buttons.Submit:
                        ar = EscrowDeposit(model);
                        break;
                    case Buttons.Proceed:
                        ar = EscrowDepositView_Proceed(model);
                        break;
                }
                return ar;
            }
            else
            {
                return EscrowDepositView(model);
            }
        }
        /// <summary>
        /// Shows the prepayment entry page with cleared ModelState, after passing the account,
        /// fleet, expiry year and deposit field names to setRequiredProps. The literal
        /// "IrpPrePayment" is the same name Enum.GetName yields for DisplayPage.IrpPrePayment
        /// elsewhere.
        /// </summary>
        [NonAction]
        public ActionResult EscrowDeposit(EscrowDepositVM model)
        {
            ModelState.Clear();
            List<string> disabledViewFields = new List<string>();
            disabledViewFields.Add("AccountNo");
            disabledViewFields.Add("FleetNo");
            disabledViewFields.Add("FleetExpiryYear");
            disabledViewFields.Add("DepositAmt");
            model.setRequiredProps(disabledViewFields);

            return View("IrpPrePayment", model);
        }

        /// <summary>
        /// Answers the grid's data request with supplement rows in DataTables form. A blank filter
        /// becomes -1 when passed to getSupplementsFor, and expiry month is always sent as -1. A
        /// non-numeric value makes Convert throw FormatException.
        /// </summary>
        public ActionResult getAccountDetails(JQueryDataTableParamModel param)
        {
            int accountNo = (Request.Form["AccountNo"].ToString().Trim() == string.Empty) ? -1 : Convert.ToInt32(Request.Form["AccountNo"]);
            short fleetNo = (Request.Form["FleetNo"].ToString().Trim() == string.Empty) ? Convert.ToInt16(-1) : Convert.ToInt16(Request.Form["FleetNo"]);
            short fleetExpiryYear = (Request.Form["FleetExpYear"].ToString().Trim() == string.Empty) ? Convert.ToInt16(-1) : Convert.ToInt16(Request.Form["FleetExpYear"]);
            short supplementNo = (Request.Form["SupplementNo"].ToString().Trim() == string.Empty) ? Convert.ToInt16(-1) : Convert.ToInt16(Request.Form["SupplementNo"]);
            short fleetExpMonth = Convert.ToInt16(-1);
            string[] supplementStateIndIRPsArr = new string[] { "O", "I" };
            string[] supplementTypesToDisplay = Constants.AllowIRPPrePaymentSupplements;
            int totalRecordCount = -1;

            List<SupplementDto> lstSupplementDto = _irpQueryService.getSupplementsFor(accountNo, fleetNo, fleetExpiryYear, Convert.ToInt16(-1), supplementNo, supplementTypesToDisplay, supplementStateIndIRPsArr);

            List<SupplementDto> lstSelectedChildDto = lstSupplementDto.ToList();

            Dictionary<string, string> supplementStatusDictionary = _CodeTableQueryService.getAllCodeTable("SUPPSTS", webContext.UserLanguagePref);

            // Each row starts with an empty column, and numbers are zero-padded. For example,
            // fleet 7 becomes "007" and month 3 becomes "03". The state column shows the code
            // followed by its SUPPSTS description in the user's language, e.g. "I - " plus that
            // text.
            var modifiedLstParent = from t in lstSelectedChildDto
                                    select new[] {"",  t.AccountNbr.ToString(),
                          t.FltNbr.ToString("000"),  t.FltExpCcYy.ToString("0000"),  t.FltExpMm.ToString("00"),
                          t.SuppNbr.ToString("000"), t.SuppTypeInd, t.SuppStateInd + " - " + supplementStatusDictionary[t.SuppStateInd]
                          };

            // sEcho is returned unchanged so the grid can match the reply to its request. The
            // totals report the fixed -1 count.
            return Json(new
            {
                sEcho = param.sEcho,
                iTotalRecords = totalRecordCount,
                iTotalDisplayRecords = totalRecordCount,
                aaData = modifiedLstParent,
                exceedsMAxLimit = (totalRecordCount > Convert.ToInt32(Constants.UtilSettings.CLIENT_SIDE_MAX_RECORDS))
            });
        }


        /// <summary>
        /// Validates the entry page on Proceed and, when everything passes, sets isDisplayGrid so
        /// the page re-renders with the supplement grid. Both outcomes render the IrpPrePayment
        /// view.
        /// </summary>
        [NonAction]
        public ActionResult EscrowDepositProceed(EscrowDepositVM model)
        {
            ActionResult ar = null;

            if (ModelState.IsValid)
            {
                int accountNumber = Convert.ToInt32(model.AccountNo);
                List<string> disabledViewFields = new List<string>();
                string[] supplementStateIndIRPsArr = new string[] { "O", "I" };
                string[] supplementTypesToDisplay = Constants.AllowIRPPrePaymentSupplements;
                disabledViewFields.Add("DepositAmt");
                model.setRequiredProps(disabledViewFields);
                EntClientDto entClientDtoFleet = _entClientQueryService.getEntDetalsByCAN(accountNumber);

                AppErrors appErrors = new AppErrors();

                List<SupplementDto> supplementsDto;
                // A supplement number is optional. When one is given, it must match an open or
                // in-process supplement of an allowed type, or PREPAID18 is raised.
                if (model.SupplementNo != null)
                {
                    supplementsDto = _irpQueryService.getSupplementsFor(accountNumber, Convert.ToInt16(model.FleetNo), Convert.ToInt16(model.FleetExpiryYear),
                                           Convert.ToInt16(-1), Convert.ToInt16(model.SupplementNo), supplementTypesToDisplay, supplementStateIndIRPsArr);
                    if (supplementsDto.Count == 0)
                    {
                        appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("PREPAID18"));
                    }
                }
                if (entClientDtoFleet == null)
                {
                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("PREPAID04"));
                }
                else
                {
                    model.DbaName = entClientDtoFleet.bussClient.dbaName;
                }

                appErrors.addAppErrors(validatePrepay(model));
                // A null DepositAmt makes the comparison false, so the balance lookup is skipped.
                // The combined check works as in CustomValidator1_ServerValidate, with code UIIPR
                // and the model's own application type.
                if (model.DepositAmt <= 9999999.99m && Constants.AppUtil.extractErrors(appErrors) == null)
                {
                    //CR_CDE = 'UIIPR'
                    // CPMT_APP_PG_ID	=	model.ApplicationType
                    List<string> liCpts = new List<string>();
                    List<string> liCode = new List<string>();
                    List<MvCustCrEscrowDto> mvCustCrEscrowDto = new List<MvCustCrEscrowDto>();
                    liCpts.Add("UIIPR");
                    liCode.Add(model.ApplicationType);
                    mvCustCrEscrowDto = _paymentQueryService.getMaxAvailableProcessedCustCrEscrowDtoList(accountNumber, liCode, new List<int>(), liCpts,
                                                     Constants.paymentStatusInd.AVIALABLE, true);

                    if (mvCustCrEscrowDto.Count > 0)
                    {
                        if ((mvCustCrEscrowDto[0].CrAmtCur + Convert.ToDecimal(model.DepositAmt)) > 9999999.99m)
                        {
                            appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("PREPAID13", AppResources.lblPrePayAmt));
                        }
                    }
                }
                if (Constants.AppUtil.extractErrors(appErrors) != null)
                {
                    _CoreUtil.setModelErrors(appErrors, this.ModelState);
                }
                else
                {
                    model.isDisplayGrid = true;
                }

                ar = View(Enum.GetName(typeof(ControllerConstants.DisplayPage), ControllerConstants.DisplayPage.IrpPrePayment), model);
            }
            else
            {
                ar = View(Enum.GetName(typeof(ControllerConstants.DisplayPage), ControllerConstants.DisplayPage.IrpPrePayment), model);
            }

            return ar;
        }
        /// <summary>
        /// Checks the prepayment amount alone. A null amount passes both checks. Zero raises
        /// GEN2004 and also PREPAID12, since 0 is below 0.01. An amount of 0.005 raises only
        /// PREPAID12, and 10,000,000 raises PREPAID12.
        /// </summary>
        private AppErrors validatePrepay(EscrowDepositVM model)
        {
            AppErrors appErr = new AppErrors();

            if (model.DepositAmt == decimal.Zero)
            {
                appErr.addAppError(string.Format(Constants.UtilSettings.ErrorMessages("GEN2004"), AppResources.lblprepeaymentamt));
            }
            if (model.DepositAmt > 9999999.99m || model.DepositAmt < new decimal(.01))
            {
                appErr.addAppError(Constants.UtilSettings.ApplicationMessages("PREPAID12", AppResources.lblprepeaymentamt));
            }
            return appErr;
        }

        /// <summary>
        /// Applies the same zero and 0.01 to 9,999,999.99 range rules as validatePrepay, but labels
        /// the errors with the deposit amount caption.
        /// </summary>
        private AppErrors validateEscrow(EscrowDepositVM model)
        {
            AppErrors appErr = new AppErrors();

            if (model.DepositAmt == decimal.Zero)
            {
                appErr.addAppError(string.Format(Constants.UtilSettings.ErrorMessages("GEN2004"), AppResources.lblDepositAmount));
            }
            if (model.DepositAmt > 9999999.99m || model.DepositAmt < new decimal(.01))
            {
                appErr.addAppError(Constants.UtilSettings.ApplicationMessages("PREPAID12", AppResources.lblDepositAmount));
            }
            return appErr;
        }

        /// <summary>
        /// Starts the deposit for the supplement selected from the grid. Only a USD UIIPR escrow
        /// DTO is built, from DepositAmt. It is tied to the supplement through its session number,
        /// then passed to initPrePaidDeposit before the redirect to the process request screen.
        /// </summary>
        [NonAction]
        public ActionResult EscrowDepositView_Proceed(EscrowDepositVM model)
        {
            ModelState.Clear();

            MvCustCrEscrowDto MvCustCrEscrowDto = null;
            MvCustCrEscrowDto uSDMvCustCrEscrowDto = null;

            decimal USDAmt = Convert.ToDecimal(model.DepositAmt);
            int accountNo = Convert.ToInt32(model.AccountNo);
            string appType = model.ApplicationType;

            // The .Value accesses throw InvalidOperationException when account, expiry year or
            // month did not bind.
            SupplementDto supplementDto = _irpQueryService.getSupplement(model.AccountNo.Value, Convert.ToInt16(model.FleetNo), model.FleetExpiryYear.Value, model.fleetExpMonth.Value, Convert.ToInt16(model.SupplementNo));

            if (USDAmt > decimal.Zero)
            {
                uSDMvCustCrEscrowDto = getMvCustCrEscrow(USDAmt, "UIIPR", accountNo, appType, webContext);
            }
            List<MvCustCrEscrowDto> mvCustCrEscrowDto = new List<MvCustCrEscrowDto>();

            if (MvCustCrEscrowDto != null)
            {
                mvCustCrEscrowDto.Add(MvCustCrEscrowDto);
            }

            if (uSDMvCustCrEscrowDto != null)
            {
                // PrePaySessionId links the new escrow record to the supplement's session, which
                // is the same session GridSelect searched for pending prepayments.
                uSDMvCustCrEscrowDto.PrePaySessionId = supplementDto.SessionNbr;
                mvCustCrEscrowDto.Add(uSDMvCustCrEscrowDto);
            }

            EntInvoiceDto entInvoiceDto = getEntInvoiceDto(webContext, model);
            // The account number is set on webContext before the session context is built from it
            // on the next line.
            webContext.AccountNumber = model.AccountNo.Value;
            _paymentCommandService.initPrePaidDeposit(mvCustCrEscrowDto, entInvoiceDto, webContext.ToSessionContext());
            return RedirectToAction("ProcessRequest", "CartPayment", new { displayPage = ControllerConstants.DisplayPage.IRPEscrowPrepaidARPayment });//Redirect to Process Request Screen
        }

        /// <summary>
        /// The posted model and form are not used. The screen is left through the controller's
        /// Quit.
        /// </summary>
        [NonAction]
        public ActionResult EscrowDeposit_Quit(EscrowDepositVM model, Microsoft.AspNetCore.Http.IFormCollection incommingFormCollection)
        {
            return Quit();
        }

    }
}
