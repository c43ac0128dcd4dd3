/*
 * Runs the escrow-to-refund and escrow inquiry screens of PaymentController, plus helpers that
 * build escrow deposit select lists, escrow credit records and invoices. The two refund Handle
 * methods bind a fresh view model from the posted form, fill its escrow type list through the
 * EscrowToRefundViewModel overload of bindAppType, and then dispatch on form_button_Name. A refund
 * goes through a search (EscrowToRefund) and a row selection (EscrowToRefundView on Submit, which
 * decrypts the row key and loads the client and its prepaid escrow credit). It ends in
 * EscrowToRefundView_Proceed, which issues the refund command. Errors and messages pass through
 * webContext.AppErrors, which EscrowToRefund copies into ModelState and then clears, so a message
 * stored just before calling it is shown once.
 */
using EntServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Util;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Utility.Core.Extensions;
using Utility.Core.Interface;
using Utility.Core.Models;
using Utility.Core.Models.Payment;
using Utility.Core.MVC;
using Utility.Core.Util;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Resources;
using Utility.Standard.Util;
using Utility.Standard.Vo;
using Utility.Standard.Vo.Enterprise;
using Utility.Standard.Vo.IRP;
using static Utility.Standard.Util.ControllerConstants;
using static Utility.Standard.Util.Constants;
using Unity;
using Microsoft.AspNetCore.Http;
using StringUtil = Utility.Standard.Util.StringUtil;

namespace EntMvc.Core.Controllers
{
    public partial class PaymentController : BaseController
    {
        /// <summary>
        /// Fills the application and escrow type lists for the deposit screen according to
        /// webContext.IrpFunction. The three checks are separate ifs on distinct values, so at most
        /// one branch runs, and any other function leaves the lists untouched.
        /// </summary>
        private void bindAppType(EscrowDepositVM model)
        {
            // One cached list of application codes serves every branch; each branch picks its own
            // AppIds out of it.
            List<CdAppDto> webMemoryCache = this._cdAppQueryService.getCdAppDtoList();
            Dictionary<string, string> applications = new Dictionary<string, string>();
            if (webContext.IrpFunction.Equals("IRP_PREPAYMENT"))
            {
                foreach (CdAppDto cdApp in webMemoryCache)
                {
                    // Only the "IRP" application is offered for a prepayment, and Dictionary.Add
                    // would throw if the cache held that AppId twice.
                    if (cdApp.AppId == "IRP")
                                    applications.Add(cdApp.AppId, cdApp.AppDesc);
                }
                model.ApplicationList =
                   Constants.AppUtil.getSelectListItemsWithCode(
                       applications, false, "").ToSelectListItems();
                List<CdPayTypeDto> payTypes = this._CodeTableQueryService.getPayTypeDtos(webContext.ToSessionContext()).ToList<CdPayTypeDto>();
                // Only the "UIIPR" and "CIIPR" pay types are kept, compared without case.
                payTypes = payTypes.Where<CdPayTypeDto>((Func<CdPayTypeDto, bool>)(a => StringUtil.equalsIgnoreCaseOr(a.PayType, new string[2]
                    {
            "UIIPR",
            "CIIPR"
                    }))).ToList<CdPayTypeDto>();
                // ToDictionary throws if two kept rows share a PayType, so the code table must
                // hold each of these codes once.
                Dictionary<string, string> escrowTypes = payTypes.ToDictionary((Func<CdPayTypeDto, string>)(a => a.PayType), (Func<CdPayTypeDto, string>)(b => b.PayTypeDesc));
                model.EscrowTypeList = Constants.AppUtil.getSelectListItemsWithCode(escrowTypes, false, "").ToSelectListItems();
                // The control id generated for each property is the key, so the view reads
                // EscrowType as enabled and ApplicationType as disabled.
                this.disablePropList[CelticGenericHtmlHelper.cIdForController<EscrowDepositVM, string>(this._EscrowDepositVMHelper, (Expression<Func<EscrowDepositVM, string>>)(m => m.EscrowType)).ToString()] = false;
                this.disablePropList[CelticGenericHtmlHelper.cIdForController<EscrowDepositVM, string>(this._EscrowDepositVMHelper, (Expression<Func<EscrowDepositVM, string>>)(m => m.ApplicationType)).ToString()] = true;
                List<string> stringList = new List<string>();
                // With zero or one prepayment type there is nothing to choose, so EscrowType joins
                // ApplicationType in the list passed to setDisableProp.
                if (escrowTypes.Count < 2)
                    stringList.Add("EscrowType");
                stringList.Add("ApplicationType");
                ((BaseViewModel)model).setDisableProp(stringList);
            }
            if (webContext.IrpFunction.Equals("ESCROW_DEPOSIT"))
            {
                foreach (CdAppDto cdAppDto in webMemoryCache)
                {
                    // Escrow deposits offer both "IRP" and "O/O" applications, matched without
                    // case.
                    if (StringUtil.equalsIgnoreCaseOr(cdAppDto.AppId, new string[2] { "IRP", "O/O" }))
                        applications.Add(cdAppDto.AppId, cdAppDto.AppDesc);
                }
                // Unlike the prepayment branch, this call passes true and "ESCIFT" to the
                // select-list builder.
                model.ApplicationList = Constants.AppUtil.getSelectListItemsWithCode(applications, true, "ESCIFT").ToSelectListItems();
                List<Utility.Standard.Dto.Enterprise.CdPayTypeDto> payTypes = this._CdTabQueryService.getPayTypeDtos(webContext.ToSessionContext()).ToList<Utility.Standard.Dto.Enterprise.CdPayTypeDto>();
                Dictionary<string, string> escrowTypes = new Dictionary<string, string>();
                // One loop applies three filters: the base "UI" escrow codes always, "UIESCOPA"
                // only when the license application is present, and the two "CI" codes only for a
                // Canadian jurisdiction. A row matching more than one filter would be added twice,
                // and Add would throw.
                foreach (Utility.Standard.Dto.Enterprise.CdPayTypeDto cdPayTypeDto in payTypes)
                {
                    if (StringUtil.equalsIgnoreCaseOr(cdPayTypeDto.PayType, new string[6]
                    {
            "UIESCIFT",
            "UIESCIRP",
            "UIESCPMT",
            "UIESCLPG",
            "UIESCCNG",
            "UIESCENT"
                    }))
                        escrowTypes.Add(cdPayTypeDto.PayType, cdPayTypeDto.PayTypeDesc);
                    if (Constants.IsLicenseAppPresent && StringUtil.equalsIgnoreCase(cdPayTypeDto.PayType, "UIESCOPA"))
                        escrowTypes.Add(cdPayTypeDto.PayType, cdPayTypeDto.PayTypeDesc);
                    if (Constants.IsCanadianJurisdiction && StringUtil.equalsIgnoreCaseOr(cdPayTypeDto.PayType, new string[2]
                    {
            "CIESCENT",
            "CIESCIRP"
                    }))
                        escrowTypes.Add(cdPayTypeDto.PayType, cdPayTypeDto.PayTypeDesc);
                }
                model.EscrowTypeList = Constants.AppUtil.getSelectListItemsWithCode(
                    escrowTypes, false, "").ToSelectListItems();
                // The blank entry goes first and is preselected, so the user must pick an escrow
                // type on purpose.
                model.EscrowTypeList.Insert(0, new SelectListItem()
                {
                    Text = "",
                    Value = "",
                    Selected = true
                });
            }
            // Bond deposits only replace EscrowTypeList; ApplicationList is not set in this
            // branch.
            if (webContext.IrpFunction.Equals("BOND_DEPOSIT"))
            {
                List<CdPayTypeDto> payTypes = this._CdTabQueryService.getPayTypeDtos(webContext.ToSessionContext()).ToList<CdPayTypeDto>();
                Dictionary<string, string> bondTypes = new Dictionary<string, string>();
                foreach (CdPayTypeDto cdPayTypeDto in payTypes)
                {
                    if (StringUtil.equalsIgnoreCaseOr(cdPayTypeDto.PayType, new string[4]
                    {
            "UIBNDIFT",
            "UIBNDPMT",
            "UIBNDCNG",
            "UIBNDLPG"
                    }))
                        bondTypes.Add(cdPayTypeDto.PayType, cdPayTypeDto.PayTypeDesc);
                }
                // The four bond pay types go to the same EscrowTypeList property, with "BNDIFT"
                // passed as the builder's code argument.
                model.EscrowTypeList = Constants.AppUtil.getSelectListItemsWithCode(bondTypes, false, "BNDIFT").ToSelectListItems();
            }
        }

        /// <summary>
        /// Builds an escrow credit record for an account in its initial state: pending status,
        /// prepaid refund indicator, PrePayInd "Y" and the payment-deposit reason. Escrow number,
        /// pay reference and prepay session are zero here, and the session and transaction ids are
        /// null.
        /// </summary>
        protected MvCustCrEscrowDto getMvCustCrEscrow(
          decimal amt,
          string paytype,
          int accountNo,
          string appType,
          WebSessionContext webContext)
        {
            MvCustCrEscrowDto mvCustCrEscrowDto = new MvCustCrEscrowDto();
            mvCustCrEscrowDto.AppType = appType;
            mvCustCrEscrowDto.Can = accountNo;
            mvCustCrEscrowDto.EscrowNbr = 0;
            mvCustCrEscrowDto.SessionNbr = null;
            mvCustCrEscrowDto.FinTransId = null;
            mvCustCrEscrowDto.SrvcTransId = null;
            // The amount goes through its string form and back into a decimal, and the previous
            // credit starts at zero, so the whole amount counts as current credit.
            mvCustCrEscrowDto.CrAmtCur = StringUtil.ConvertToDecimal(amt.ToString());
            mvCustCrEscrowDto.CrAmtPrev = Decimal.Zero;
            mvCustCrEscrowDto.EscrowPayType = paytype;
            mvCustCrEscrowDto.EscrowStatInd = Constants.paymentStatusInd.PENDING;
            mvCustCrEscrowDto.RefundInd = Constants.changeAmtStatus.PREPAID;
            mvCustCrEscrowDto.PayRefId = 0;
            mvCustCrEscrowDto.PrePayInd = "Y";
            // Credit date and transaction date both take the local server clock at build time.
            mvCustCrEscrowDto.CrDt = DateTime.Now;
            mvCustCrEscrowDto.TransDt = DateTime.Now;
            mvCustCrEscrowDto.PrePaySessionId = 0;
            mvCustCrEscrowDto.EscrowReason = Constants.EscrowReasonCodes.PAYMENT_DEPOSIT;
            return mvCustCrEscrowDto;
        }

        /// <summary>
        /// Builds an open invoice (status "I") for a deposit, dated today. Its amounts come from
        /// the escrow type's currency, and its program transaction text names the account.
        /// </summary>
        protected EntInvoiceDto getEntInvoiceDto(
          WebSessionContext webContext,
         EscrowDepositVM model)
        {
            EntInvoiceDto entInvoiceDto = new EntInvoiceDto();
            entInvoiceDto.setAccountNo(Convert.ToInt32(model.AccountNo));
            entInvoiceDto.setInvoiceStatus("I");
            // Escrow types starting with "CI" are billed in CAD only: DepositAmt fills both CAD
            // amounts and both USD amounts are zero.
            if (StringUtil.equalsIgnoreCaseOr(model.EscrowType, new string[10]
            {
        "CIESCENT",
        "CIESCIRP",
        "CIESCLPG",
        "CIESCCNG",
        "CIESCPMT",
        "CIIPR",
        "CIBNDIFT",
        "CIBNDLPG",
        "CIBNDCNG",
        "CIBNDPMT"
            }))
            {
                entInvoiceDto.OriginalInvoiceAmtCad = StringUtil.ConvertToDecimal(model.DepositAmt);
                entInvoiceDto.OriginalInvoiceAmtUsd =
                  Convert.ToDecimal("0");
                entInvoiceDto.InvoiceAmtDueCad = Convert.ToDecimal(model.DepositAmt);
                entInvoiceDto.InvoiceAmtDueUsd =
                  StringUtil.ConvertToDecimal("0");
            }
            else
            {
                // Other types take CAD and USD from separate fields; Convert.ToDecimal of a null
                // nullable decimal yields zero for the USD side.
                entInvoiceDto.OriginalInvoiceAmtCad =
                  StringUtil.ConvertToDecimal(model.CADDepositAmt);
                entInvoiceDto.OriginalInvoiceAmtUsd =
                  Convert.ToDecimal(model.USDDepositAmt);
                entInvoiceDto.InvoiceAmtDueUsd =
                  Convert.ToDecimal(model.USDDepositAmt);
                entInvoiceDto.InvoiceAmtDueCad = StringUtil.ConvertToDecimal(model.CADDepositAmt);
            }
            entInvoiceDto.setBatchFlg("");
            entInvoiceDto.setInvoiceDt(DateTime.Today);
            entInvoiceDto.setProgramArea(model.ApplicationType);
            string txn = "";
            if (model.EscrowType != null)
            {
                // ESCROW_DEPOSIT and BOND_DEPOSIT both look the type up in EscrowDepositDic, whose
                // indexer throws for an unknown code; any other function uses the prepayment
                // label.
                txn = webContext.IrpFunction == "ESCROW_DEPOSIT" ? Constants.EscrowDepositDic[model.EscrowType] : webContext.IrpFunction == "BOND_DEPOSIT" ? Constants.EscrowDepositDic[model.EscrowType] : AppResources.lblPrepayment;
            }
            else if (model.CADDepositAmt.HasValue && model.CADDepositAmt.GetValueOrDefault() > Decimal.Zero || model.USDDepositAmt.HasValue && model.USDDepositAmt.GetValueOrDefault() > Decimal.Zero)
                txn = "PRE-PAID";
            else
                txn = model.ApplicationType;
            // For example, account 1234 with a CAD amount and no escrow type gives
            // "AC#:1234;PRE-PAID".
            txn = "AC#:" + model.AccountNo.ToString() + ";" + txn;
            entInvoiceDto.setProgramTxn(txn);
            entInvoiceDto.InvoiceAdjAmtCad = Decimal.Zero;
            entInvoiceDto.InvoiceAdjAmtUsd = Decimal.Zero;

            // Math.Round with no mode rounds halves to even, so 12.50 becomes 12 and 13.50 becomes
            // 14; a missing or non-positive USD amount stores zero.
            if (model.USDDepositAmt.HasValue && model.USDDepositAmt.GetValueOrDefault() > Decimal.Zero)
                entInvoiceDto.InvoiceAmtDueRoundedUsd = Math.Round(Convert.ToDecimal(model.USDDepositAmt), 0);
            else
                entInvoiceDto.InvoiceAmtDueRoundedUsd = Decimal.Zero;
            entInvoiceDto.SessionNbr = webContext.SessionNbr;
            return entInvoiceDto;
        }

        /// <summary>
        /// Entry point for the refund search screen; the form collection argument is not read,
        /// since values come through TryUpdateModelAsync.
        /// </summary>
        [NonAction]
        public ActionResult HandleEscrowToRefund(IFormCollection incommingFormCollection)
        {
            EscrowToRefundViewModel refundViewModel = new();
            ActionResult actionResult = (ActionResult)null;
            // Wait blocks until binding from the request finishes, so bindAppType and the button
            // switch see the posted values.
            this.TryUpdateModelAsync<EscrowToRefundViewModel>(refundViewModel).Wait();
            this.bindAppType(refundViewModel);
            if (this.IsPostBack)
            {
                // Any button name not listed leaves actionResult null, and that null is returned.
                switch (((BaseViewModel)refundViewModel).form_button_Name)
                {
                    case Buttons.Search:
                        actionResult = this.EscrowToRefund(refundViewModel);
                        break;
                    case Buttons.Proceed:
                    case Buttons.Submit:
                        // Proceed and Submit both go to EscrowToRefundView, which tells them apart
                        // by form_button_Name.
                        actionResult = this.EscrowToRefundView(refundViewModel);
                        break;
                    case Buttons.Quit:
                        this.webContext.AppErrors.Clear();
                        actionResult = this.Quit();
                        break;
                    case Buttons.New:
                        // New throws away the bound model and rebuilds its escrow type list,
                        // because a fresh model has none.
                        refundViewModel = new EscrowToRefundViewModel();
                        this.bindAppType(refundViewModel);
                        actionResult = this.EscrowToRefund(refundViewModel);
                        break;
                }
                return actionResult;
            }

            // A first request, not a postback, just shows the search page with whatever binding
            // produced.
            return this.EscrowToRefund(refundViewModel);
        }

        /// <summary>
        /// Handles posts from the refund detail page: picking a grid row redisplays the search page
        /// with the grid, and Proceed performs the refund.
        /// </summary>
        [NonAction]
        public ActionResult HandleEscrowToRefundView(IFormCollection incommingFormCollection)
        {
            EscrowToRefundViewModel refundViewModel = new EscrowToRefundViewModel();
            ActionResult actionResult = (ActionResult)null;
            this.TryUpdateModelAsync<EscrowToRefundViewModel>(refundViewModel).Wait();
            this.bindAppType(refundViewModel);
            if (this.IsPostBack)
            {
                switch (((BaseViewModel)refundViewModel).form_button_Name)
                {
                    case Buttons.RadioSelect:
                        // The grid flag is set before EscrowToRefund, which keeps the model as
                        // given, so the result rows stay visible.
                        refundViewModel.isGridDisplay = true;
                        actionResult = this.EscrowToRefund(refundViewModel);
                        break;
                    case Buttons.Proceed:
                        actionResult = this.EscrowToRefundView_Proceed(refundViewModel);
                        break;
                }
                return actionResult;
            }

            return this.EscrowToRefund(refundViewModel);
        }

        /// <summary>
        /// Renders the search page. Clearing ModelState makes the view use the model's values
        /// instead of posted ones, and escrowTypeCode is copied into escrowType so the chosen type
        /// survives the round trip.
        /// </summary>
        [NonAction]
        public ActionResult EscrowToRefund(EscrowToRefundViewModel model)
        {
            this.ModelState.Clear();
            model.escrowType = model.escrowTypeCode;
            List<string> stringList = new List<string>();
            stringList.Add("AccountNo");
            stringList.Add("ApplicationType");
            ((BaseViewModel)model).setRequiredProps(stringList);
            // Errors or messages stored in webContext by an earlier step are moved into ModelState
            // and then cleared, so each is shown only once.
            this._CoreUtil.setModelErrors(this.webContext.AppErrors.Get(), this.ModelState);
            this.webContext.AppErrors.Clear();
            return (ActionResult)this.View("EscrowToRefund", (object)model);
        }

        [NonAction]
        public ActionResult EscrowToRefundView(EscrowToRefundViewModel model)
        {
            ActionResult actionResult = (ActionResult)this.View("EscrowToRefund", (object)model);
            AppErrors appErrors = new AppErrors();
            string escrowReason = "";
            int accountNo1 = 0;
            if (((BaseViewModel)model).form_button_Name == Buttons.Submit)
            {
                EntClientDto entClientDto = new EntClientDto();
                SupplementDto irpSession = new SupplementDto();
                string escrowDescByType = "";
                List<MvCustCrEscrowDto> prepaidEscrows = new List<MvCustCrEscrowDto>();
                string grid_argument = ((BaseViewModel)model).grid_argument;
                string str1 = Constants.AppUtil.getQueryStringValue("search");
                // Binding runs again here, after grid_argument was read from the model's previous
                // state.
                this.TryUpdateModelAsync<EscrowToRefundViewModel>(model).Wait();
                if (StringUtil.isNotBlank(grid_argument))
                {
                    // The grid row key is an encrypted string. Once decrypted and split on
                    // CmndStrSep, index 0 is the account number, index 1 the escrow reason, and
                    // indexes 2 to 5 the optional supplement keys.
                    string[] strArray = this._ServiceUtil.getCelticDecryptionForUrl(grid_argument).Split(Constants.CmndStrSep, StringSplitOptions.None);
                    if (strArray != null && strArray.Length != 0)
                    {
                        accountNo1 = StringUtil.ConvertToInt(strArray[0]);
                        model.AccountNo = new int?(accountNo1);
                        escrowReason = strArray[1];
                        entClientDto = this._entClientQueryService.getEntDetalsByCAN(accountNo1);
                        // The supplement keys are read only when more than two parts exist and the
                        // IRP application is present. The value at index 4 is passed third and the
                        // one at index 3 fourth, so the argument order differs from the array
                        // order.
                        if (strArray.Length > 2 && Constants.IsIRPAppPresent)
                        {
                            short num1 = StringUtil.ConvertToShort(strArray[2]);
                            short num2 = StringUtil.ConvertToShort(strArray[3]);
                            short historyControlNumb = StringUtil.ConvertToShort(strArray[4]);
                            short numb = StringUtil.ConvertToShort(strArray[5]);
                            irpSession = this._irpQueryService.getSupplement(accountNo1, num1, historyControlNumb, num2, numb);
                        }
                        Dictionary<string, string> escrowWithdesc = Constants.EscrowWithdescription.EscrowWithdesc;
                        // The indexer throws if the escrow reason has no description entry.
                        escrowDescByType = escrowWithdesc[escrowReason];
                        Dictionary<string, string> allCodeTable = this._CodeTableQueryService.getAllCodeTable("Escrow", webContext.UserLanguagePref);
                        List<int> sessionNumbList = new List<int>();
                        // irpSession starts as a new SupplementDto, so it is non-null even when no
                        // supplement keys were sent, and its SessionNbr is then added as well.
                        if (irpSession != null)
                        {
                            sessionNumbList.Add(irpSession.SessionNbr);
                            model.sessionNbr = irpSession.SessionNbr;
                        }
                        if (entClientDto != null)
                        {
                            // The prepaid escrows are fetched only for a known client, filtered by
                            // reason, description and the collected session numbers.
                            prepaidEscrows = this._paymentQueryService.getPrepaidEscrowDto(accountNo1, escrowReason, escrowDescByType, sessionNumbList);
                            if (prepaidEscrows.Count > 0)
                            {
                                // Only the first returned escrow's current credit is checked; zero
                                // or less, or an empty result, gives PREPAID08 with the escrow
                                // description, and an unknown client gives PREPAID04.
                                if (prepaidEscrows[0].CrAmtCur <= Decimal.Zero)
                                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("PREPAID08", new string[] { escrowDescByType }));
                            }
                            else
                                appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("PREPAID08", new string[] { escrowDescByType }));
                        }
                        else
                            appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("PREPAID04"));
                    }
                }
                // Errors or messages both send the user back to the search page with the grid
                // showing; only a clean result opens the refund detail page.
                if (Constants.AppUtil.extractErrors(appErrors) != null || Constants.AppUtil.extractMessages(appErrors) != null)
                {
                    this._CoreUtil.setModelErrors(appErrors, this.ModelState);
                    model.isGridDisplay = true;
                    actionResult = (ActionResult)this.View(ControllerConstants.DisplayPage.EscrowToRefund.ToString(), (object)model);
                }
                else
                {
                    // ModelState is cleared so the values set below, not the posted ones, fill the
                    // detail page.
                    this.ModelState.Clear();
                    Dictionary<string, string> escrowWithdesc = Constants.EscrowWithdescription.EscrowWithdesc;
                    model.escrowTypeCode = escrowReason;
                    model.escrowType = escrowReason;
                    model.LegalName = entClientDto.bussClient.BussName;
                    model.DBAName = entClientDto.bussClient.dbaName;
                    // Credit available is the first escrow's current credit, or zero when none
                    // came back.
                    model.CreditAvailable = new Decimal?(prepaidEscrows.Count > 0 ? prepaidEscrows[0].CrAmtCur : Decimal.Zero);
                    actionResult = (ActionResult)this.View("EscrowToRefundView", (object)model);
                }
            }
            else
            {
                // Proceed from the search page checks that the account exists and turns on the
                // result grid; an invalid ModelState keeps the default result set at the top.
                if (this.ModelState.IsValid)
                {
                    int accountNo2 = Convert.ToInt32(model.AccountNo);
                    string escrowType = model.escrowType;
                    EntClientDto entClientDto = this._entClientQueryService.getEntDetalsByCAN(accountNo2);
                    if (entClientDto == null)
                        appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("PREPAID04"));
                    if (Constants.AppUtil.extractErrors(appErrors) != null || Constants.AppUtil.extractMessages(appErrors) != null)
                        this._CoreUtil.setModelErrors(appErrors, this.ModelState);
                    else
                        model.isGridDisplay = true;
                    actionResult = (ActionResult)this.View("EscrowToRefund", (object)model);
                }
            }
            return actionResult;
        }

        [NonAction]
        public ActionResult EscrowToRefundView_Proceed(EscrowToRefundViewModel model)
        {
            ActionResult actionResult = (ActionResult)null;
            if (this.ModelState.IsValid)
            {
                AppErrors appErrors = new AppErrors();
                int accountNbr = Convert.ToInt32(model.AccountNo);
                Dictionary<string, string> escrowWithApplication = Constants.EscrowWithApp.EscrowWithApplication;
                string sourceApp = "";
                model.escrowType = model.escrowTypeCode;
                List<int> sessionNbrs = new List<int>();
                // A session number is passed to the refund command only when the detail page
                // carried one above zero.
                if (model.sessionNbr > 0)
                    sessionNbrs.Add(model.sessionNbr);
                string escrowType = model.escrowType;
                // Convert.ToDecimal turns a missing refund amount into zero, which then fails the
                // positive-amount check below.
                Decimal num1 = Convert.ToDecimal(model.RefundAmt);
                Decimal num2 = Convert.ToDecimal(model.CreditAvailable);
                EmailVo emailVo = new EmailVo()
                {
                    Subject = " Refund ",
                    AccountNbr = accountNbr
                };
                // The four "IPR" and "ISC" codes count as IRP escrows; every other type is sent
                // with source application "O/O".
                if (StringUtil.equalsIgnoreCaseOr(escrowType, new string[4]
                {
          "CIIPR",
          "CIISC",
          "UIIPR",
          "UIISC"
                }))
                {
                    sourceApp = "IRP";
                    // This switch compares exactly and with case, unlike the case-insensitive
                    // check above; the trimmed list values from bindAppType match these codes as
                    // written.
                    switch (escrowType)
                    {
                        case "CIIPR":
                            emailVo.Subject = "CA Pre-Paid Refund";
                            break;
                        case "CIISC":
                            emailVo.Subject = "CA Stored Credit";
                            break;
                        case "UIIPR":
                            emailVo.Subject = "US Pre-Paid Refund";
                            break;
                        case "UIISC":
                            emailVo.Subject = "US Stored Credit";
                            break;
                    }
                }
                else
                    sourceApp = "O/O";
                // The command runs only for a positive amount; a zero or negative amount adds
                // PREPAID16 naming the refund amount field.
                if (num1 > Decimal.Zero)
                    appErrors.addAppErrors(this._paymentCommandService.initEscrowToRefund(accountNbr, escrowType, sourceApp, num1, sessionNbrs, webContext.ToSessionContext()));
                else
                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("PREPAID16", new string[] { AppResources.lblRefundAmt }));
                // Errors keep the user on the detail page. Messages alone are stored in
                // webContext, and the search page is rebuilt on a fresh model so EscrowToRefund
                // shows them once. If neither comes back, actionResult stays null.
                if (Constants.AppUtil.extractErrors(appErrors) != null)
                {
                    this._CoreUtil.setModelErrors(appErrors, this.ModelState);
                    actionResult = (ActionResult)this.View("EscrowToRefundView", (object)model);
                }
                else if (Constants.AppUtil.extractMessages(appErrors) != null)
                {
                    this.webContext.AppErrors.Set(appErrors);
                    model = new EscrowToRefundViewModel();
                    this.bindAppType(model);
                    return this.EscrowToRefund(model);
                }
            }
            else
                actionResult = (ActionResult)this.View("EscrowToRefund", (object)model);
            return actionResult;
        }

        /// <summary>
        /// Overload for the refund screens. It keeps only prepaid pay types whose value matches an
        /// entry of EscrowPayTypes without case, and drops "CIOPR" and "CIOSC" when the "O/O"
        /// setting is "N".
        /// </summary>
        private void bindAppType(EscrowToRefundViewModel model)
        {
            List<ListItemVo> list = this._PaymentQueryService.getPayTypeDescForPrepaidList(webContext.ToSessionContext()).Where<ListItemVo>((Func<ListItemVo, bool>)(x => ((IEnumerable<string>)EscrowPayTypes).Any<string>((Func<string, bool>)(a => StringUtil.equalsIgnoreCase(a, x.Value))))).ToList<ListItemVo>();
            string isOoAvailable = Constants.UtilSettings.IsOOAvailable;
            if (StringUtil.equalsIgnoreCase(isOoAvailable, "N"))
                list = list.Where<ListItemVo>((Func<ListItemVo, bool>)(a => !StringUtil.equalsIgnoreCaseOr(a.Value, new string[2] { "CIOPR", "CIOSC" }))).ToList<ListItemVo>();
            List<Utility.Standard.Vo.SelectListItemVo> selectListItemVoList = new List<Utility.Standard.Vo.SelectListItemVo>();
            foreach (ListItemVo listItemVo in list)
            {
                Utility.Standard.Vo.SelectListItemVo selectListItemVo = new Utility.Standard.Vo.SelectListItemVo();
                selectListItemVo.Text = listItemVo.Text;
                // Values are trimmed so the posted escrow type equals the bare codes compared in
                // EscrowToRefundView_Proceed.
                selectListItemVo.Value = listItemVo.Value.Trim();
                selectListItemVoList.Add(selectListItemVo);
            }
            model.EscrowTypeList = selectListItemVoList.ToSelectListItems();
        }

        [NonAction]
        public ActionResult HandleEscrowInquiry(IFormCollection incommingFormCollection)
        {
            EscrowInquiryVM escrowInquiryVm = new EscrowInquiryVM();
            ActionResult actionResult = (ActionResult)null;
            this.TryUpdateModelAsync<EscrowInquiryVM>(escrowInquiryVm).Wait();
            if (this.IsPostBack)
            {
                switch (((BaseViewModel)escrowInquiryVm).form_button_Name)
                {
                    case Buttons.Search:
                        actionResult = this.EscrowInquiry(escrowInquiryVm);
                        break;
                    case Buttons.Proceed:
                        actionResult = this.EscrowInquiry_Proceed(escrowInquiryVm);
                        break;
                    case Buttons.Quit:
                        actionResult = this.Quit();
                        break;
                    case Buttons.New:
                        // New drops the posted values and searches with an empty model.
                        escrowInquiryVm = new EscrowInquiryVM();
                        actionResult = this.EscrowInquiry(escrowInquiryVm);
                        break;
                }
                return actionResult;
            }

            return this.EscrowInquiry(escrowInquiryVm);
        }
    }
}
