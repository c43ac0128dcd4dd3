/*
 * Handles the credit-card action of the payment-collection page. It rebuilds the cart's payment
 * lines and splits them into CAD and USD lists, then adds or updates a card line carrying the
 * unpaid balance. It checks that balance against blocked invoices, the configured amount range,
 * duplicate pay types and the pay-type limit, then runs the detail-page validation. When
 * everything passes, it writes a pending web-payment record with its child rows and retires the
 * cart's older unauthorized record. It then either prepares a popup request for internal users or
 * obtains a provider redirect URL for external users. Each failure re-renders the same view with
 * the errors copied into ModelState.
 */
using Microsoft.AspNetCore.Mvc;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;
using Utility.Core;
using Utility.Core.Extensions;
using Utility.Core.MVC;
using Utility.Core.Models;
using Utility.Core.Models.Payment;
using Utility.Core.Util;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Resources;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Vo;
using Utility.Standard.Vo.Enterprise;
using static Utility.Standard.Util.Constants.WebSocket;

namespace EntMvc.Core.Controllers;

public partial class PaymentCollectionController : BaseController
{
    /// <summary>
    /// Returns the payment-collection view in almost every path, or the result of pageRefresh when
    /// a matching web payment is already posted or pending. The parameter is changed in place: its
    /// paymentVos and paymentVosCAD lists are rebuilt, trimmed or replaced before the view is
    /// rendered.
    /// </summary>
    private ActionResult paymentCollecton_CreditCardPayment(PaymentCollectionModel payCollModel)
    {
        ActionResult returnVal = null;

        AppErrors appErrors = new AppErrors();
        // ModelState is cleared first, so the errors this action copies in with setModelErrors are
        // the only ones shown. HTML helpers prefer ModelState values over model values, so
        // clearing it also lets the re-rendered fields show the model's updated amounts.
        this.ModelState.Clear();
        // Set through the ref argument of getWebPaymetPayTypeList. When it comes back true, the
        // block that builds a card line and checks the balance is skipped entirely.
        bool checkExitingPayment = false;              
        // Only checkStatusForWebPayment receives this collection; every other check in this method
        // writes to appErrors.
        AppErrors paymentErrors = new AppErrors();
        bool isStatusPosted = false;
        // Filled only inside the block guarded by checkExitingPayment. When that block is skipped
        // it stays zero, so the web-pay amount later becomes the full invoice amount.
        decimal payAmtTotal = decimal.Zero;
        
        // The total due comes from the CAD footer field for CAD and from the plain footer field
        // otherwise. decimal.Parse throws if the chosen field is null, empty or not a number.
        decimal invoiceAmt = payCollModel.CreditCardPaymentCurrencyType == "CAD" ? decimal.Parse(payCollModel.hftxtTotalAmountDueFooterCA) : decimal.Parse(payCollModel.hftxtTotalAmountDueFooter);
        string strCurrency = payCollModel.CreditCardPaymentCurrencyType == "CAD" ? AppResources.lblCAD : AppResources.lblUSD;

        List<PaymentVM> creditcardPayList;

        // A CartId of zero means there is no cart, so the grid lists keep only what the form
        // posted.
        if (webContext.CartId != 0)
        {
            int cartPayRefId = _paymentQueryService.getPayRefIdGivenCartId(webContext.CartId);
            List<PaymentVM> paymentVos = Utility.Core.Extensions.VOExtensions.ToVMs(getWebPaymetPayTypeList(payCollModel, webContext, cartPayRefId, ref checkExitingPayment));
            if (paymentVos.Count > 0)
            {
                foreach (PaymentVM a in paymentVos)
                {                
                    // Only these four codes go to the CAD list. Every other code, including other
                    // CI-prefixed codes, is added to the USD list.
                    if (a.PayType.equalsIgnoreCaseOr(new string[] { "CICRD", "CIDEC", "CIECH", "CIEWP" }))
                    {
                        payCollModel.paymentVosCAD.Add(a);
                    }
                    else
                    {
                        payCollModel.paymentVos.Add(a);
                    }
                }
            }
        }

        if (!checkExitingPayment)
        {
            var paymentVo = new PaymentVM( new PaymentVo());

            var buttonName = payCollModel.form_button_Name;
            // The card button's new line is a card line too (UICRD, or the debit type a debit line already has): left
            // without a pay type it was no payment, and the validation refused the card payment (ENTPAY33).
            if (buttonName is Buttons.STARTOVER or Buttons.ADDPAYMENT or Buttons.DELETE or Buttons.UPDATE or Buttons.CREDITCARD)
            {
                // Only credit and debit lines of the chosen currency are considered: CICRD/CIDEC
                // for CAD, UICRD/UIDEC otherwise.
                creditcardPayList = payCollModel.CreditCardPaymentCurrencyType == "CAD" ?
                                payCollModel.paymentVosCAD.Where(a => a.PayType.equalsIgnoreCaseOr(new string[] { "CICRD", "CIDEC" })).ToList() :
                                payCollModel.paymentVos.Where(a => a.PayType.equalsIgnoreCaseOr(new string[] { "UICRD", "UIDEC" })).ToList();


                // Picks the pay type in order of preference: a line marked for deletion, then a
                // line with no payment number yet, then simply the first line. A null anywhere
                // falls through to the next choice.
                var ivalue = creditcardPayList.FirstOrDefault(a => a.DeleteChk)?.PayType ??
                creditcardPayList.FirstOrDefault(a => a.PaymentNo.isBlank())?.PayType ??
                creditcardPayList.FirstOrDefault()?.PayType;

                // The fallback applies only when no type was picked. With an empty list the debit
                // count is zero, so the result is CICRD for CAD or UICRD for USD.
                paymentVo.PayType = ivalue.isNotBlank() ? ivalue : payCollModel.CreditCardPaymentCurrencyType == "CAD" ?
                    creditcardPayList.Where(a => a.PayType == "CIDEC").Count() >= 1 ? "CIDEC" : "CICRD" :
                    creditcardPayList.Where(a => a.PayType == "UIDEC").Count() >= 1 ? "UIDEC" : "UICRD";

            }

            // The dropdown option lists are copied from the first existing line of each currency,
            // so the new line offers the same choices. An empty list gets no options.
            paymentVo.AllPayTypes = (payCollModel.paymentVos != null && payCollModel.paymentVos.Count > 0) ?
                payCollModel.paymentVos[0].AllPayTypes : new List<ListItemVo>();

            paymentVo.AllPayTypesCAD = (payCollModel.paymentVosCAD != null && payCollModel.paymentVosCAD.Count > 0) ?
               payCollModel.paymentVosCAD[0].AllPayTypesCAD : new List<ListItemVo>();

            if (payCollModel.invoiceVOs != null && payCollModel.invoiceVOs.Count() > 0)
            {
                // Checks each invoice for a payment already in flight. Ids that do not convert to
                // a positive integer are skipped.
                var invoiceids = payCollModel.invoiceVOs.Select(a => a.InvId).ToList();
                foreach (string invId in invoiceids)
                {
                    if (StringUtil.ConvertToInt(invId) > 0)
                    {
                        var listofPayments = _CartQueryService.getInvPayDtosListByInvId(StringUtil.ConvertToInt(invId));
                        if (listofPayments.Count > 0)
                        {
                            // Sorting by CartId and then PayRefId, both descending, makes element
                            // 0 the newest pay reference for that invoice.
                            listofPayments = listofPayments.OrderByDescending(a => a.CartId).ThenByDescending(a => a.PayRefId).ToList();
                            var webpaylist = _paymentQueryService.getWebPaymentByPayRefNbr(listofPayments[0].PayRefId);
                            webpaylist = webpaylist.OrderByDescending(x => x.WebPayUid).ToList();
                            if (webpaylist.Count > 0)
                            {
                                // The newest web payment (highest WebPayUid) decides the outcome.
                                // Status P, V or B blocks the card payment with ENTPAY194, and one
                                // error is added for each such invoice.
                                if (webpaylist[0].PayStatInd.equalsIgnoreCaseOr(new string[] { "P", "V","B" }))
                                {
                                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.ENTPAY194));
                                }
                            }
                        }
                    }
                }
            }

            

            // Any blocked invoice returns the view at once, before any amounts are calculated.
            if (appErrors.extractErrors() != null)
            {
                _CoreUtil.setModelErrors(appErrors, this.ModelState);
                return returnVal = View(ControllerConstants.DisplayPage.paymentCollectionView.ToString(), payCollModel);
            }



            if (appErrors.extractErrors() == null)
            {
                // The balance is what remains of the invoice after the lines already entered in
                // the chosen currency. For example, an invoice of 500 with lines totalling 200
                // gives a balance of 300, which becomes the new line's amount as the string "300".
                var balance1 = 0.00000000000m;
                decimal? balance = balance1;

                if (payCollModel.CreditCardPaymentCurrencyType == "CAD")
                {
                    payAmtTotal = payCollModel.paymentVosCAD != null ? payCollModel.paymentVosCAD.Sum(x => x.PaymentAmount.ConvertToDecimal()) : decimal.Zero;
                }
                else
                {
                    payAmtTotal = payCollModel.paymentVos != null ? payCollModel.paymentVos.Sum(x => x.PaymentAmount.ConvertToDecimal()) : decimal.Zero;
                }

                balance = invoiceAmt - payAmtTotal;
                paymentVo.PaymentAmount = balance.ToString();

                // A balance of zero or less means the entered lines already cover the invoice, so
                // ENTPAY137 is added with the currency label.
                if (balance <= balance1)
                {
                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTPAY137", new string[] { strCurrency }));
                }

                // Each setting is read as "min,max". A setting with fewer than two parts skips the
                // range check. For example, with a range of "1,5000" a balance of 6000 adds
                // ENTPAY191 for CAD or ENTPAY207 for USD.
                string[] data = Constants.UtilSettings.WebPayAmountRange.Split(',');
                string[] data1 = Constants.UtilSettings.WebPayAmountRangeUsd.Split(',');
                if (payCollModel.CreditCardPaymentCurrencyType == "CAD")
                {
                    if (data.Length > 1)
                    {
                        decimal start = StringUtil.ConvertToDecimal(data[0]);
                        decimal end = StringUtil.ConvertToDecimal(data[1]);
                        if (balance < start || balance > end)
                        {
                            appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.ENTPAY191, new string[] { start.amtToString(true), end.amtToString(true) }));
                            // If the USD grid is empty, one blank row from addnewRowinGrid("USD")
                            // is added. This happens in the CAD branch as well.
                            if (payCollModel.paymentVos == null || payCollModel.paymentVos.Count == 0)
                            {
                                payCollModel.paymentVos = addnewRowinGrid("USD").Select(a => new PaymentVM(a)).ToList();
                            }
                        }
                    }
                }
                if (payCollModel.CreditCardPaymentCurrencyType == "USD")
                {
                    if (data1.Length > 1)
                    {
                        decimal start = StringUtil.ConvertToDecimal(data1[0]);
                        decimal end = StringUtil.ConvertToDecimal(data1[1]);
                        if (balance < start || balance > end)
                        {
                            appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.ENTPAY207, new string[] { start.amtToString(true), end.amtToString(true) }));
                            if (payCollModel.paymentVos == null || payCollModel.paymentVos.Count == 0)
                            {
                                payCollModel.paymentVos = addnewRowinGrid("USD").Select(a => new PaymentVM(a)).ToList();
                            }
                        }
                    }
                }


                var paymentList = payCollModel.CreditCardPaymentCurrencyType == "CAD" ? payCollModel.paymentVosCAD : payCollModel.paymentVos;
                // Looks for an existing line of the chosen pay type, preferring one without a
                // payment number. When found, that line takes the new amount and option lists and
                // replaces paymentVo, so no second line of that type is added.
                var locatpay = paymentList?.FirstOrDefault(x => x.PayType.equalsIgnoreCase(paymentVo.PayType) && x.PaymentNo.isBlank()) ?? paymentList?.FirstOrDefault(x => x.PayType.equalsIgnoreCase(paymentVo.PayType));
                if (locatpay != null)
                {
                    locatpay.PaymentAmount = paymentVo.PaymentAmount;
                    locatpay.AllPayTypes = paymentVo.AllPayTypes;
                    locatpay.AllPayTypesCAD = paymentVo.AllPayTypesCAD;
                    paymentVo = locatpay;
                }

                if (paymentList != null)
                {
                    // Counts lines by non-blank pay type. Any type that appears on two or more
                    // lines adds ENTPAY165.
                    bool paymentTypeSimilar = paymentList.Where(x => x.PayType.isNotBlank()).GroupBy(x => x.PayType).Select(x => new { PayType = x.Key, TotalRecord = x.Count() }).Any(x => x.TotalRecord > 1);
                    if (paymentTypeSimilar)
                    {
                        appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTPAY165", new string[] { strCurrency }));
                    }


                    if (locatpay == null)
                    {
                        // A new line is appended only when no line of that type existed. A null
                        // list is replaced by a new list that is stored back on the model, so
                        // paymentList and the model's list are the same object.
                        paymentList.Add(paymentVo);

                    }
                }
                else
                {
                    paymentList = new List<PaymentVM>();
                    if (payCollModel.CreditCardPaymentCurrencyType == "CAD")
                    {
                        payCollModel.paymentVosCAD = paymentList;
                    }
                    else
                    {
                        payCollModel.paymentVos = paymentList;
                    }
                    paymentList.Add(paymentVo);

                }

            }
        }

        if (appErrors.extractErrors() == null)
        {
            bool detailPageValidationError = true;
            // The shared detail-page validation runs only when no error has been found so far. It
            // adds any failures to appErrors.
            validatePaymentFromDetailPage(payCollModel.CreditCardPaymentCurrencyType, payCollModel, appErrors, webContext, ref detailPageValidationError, true, false);
        }

        // From here on, the list of the chosen currency is both validated and sent to the payment
        // services.
        var paymenttypeList = payCollModel.CreditCardPaymentCurrencyType == "CAD" ? payCollModel.paymentVosCAD : payCollModel.paymentVos;

        // Counts lines with a positive amount, leaving out the listed UI/CI codes. The count must
        // not exceed the max_allowed_payment_type setting; exceeding it adds ENTPAY72.
        var totalpaymentWithValues = paymenttypeList.Count(a => !a.PayType.equalsIgnoreCaseOr(new string[] { "UIESCENT", "UIESCIRP", "UIESCIFT", "UIESCPMT", "UIIPR", "UIESCLPG", "UIESCCNG", "UIBNDIFT", "UIBNDPMT", "UIBNDCNG", "UIBNDLPG", "CIESCENT", "CIESCIRP", "CIESCIFT", "CIESCPMT", "CIIPR", "CIESCLPG", "CIESCCNG", "CIBNDIFT", "CIBNDPMT", "CIBNDCNG", "CIBNDLPG" }) && a.PaymentAmount.ConvertToDecimal() > decimal.Zero);
        
        if (totalpaymentWithValues > StringUtil.ConvertToInt(Constants.UtilSettings.max_allowed_payment_type))
        {
            appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTPAY72", new string[] { strCurrency }));
        }
        if (appErrors.extractErrors() != null)
        {
            payCollModel.IsCCOrECheckClicked = "N";
            // On error, the UI/CI card, debit and e-check lines are dropped from the CAD grid so
            // the page shows no half-started card line. If nothing else is left, only the grid's
            // first line is kept. The USD grid is not trimmed here.
            List<PaymentVM> paymentVosRemoveUIECH = paymenttypeList.Where(x => !x.PayType.equalsIgnoreCaseOr(new string[] { "UICRD", "UIDEC", "UIECH", "CICRD", "CIDEC", "CIECH" })).Select(x => x).ToList();
            if (payCollModel.CreditCardPaymentCurrencyType == "CAD")
            {
                if (paymentVosRemoveUIECH.Count() > 0)
                {
                    payCollModel.paymentVosCAD = paymentVosRemoveUIECH;
                }
                else
                {
                    PaymentVM entPayment = payCollModel.paymentVosCAD[0];
                    payCollModel.paymentVosCAD = new List<PaymentVM>();
                    payCollModel.paymentVosCAD.Add(entPayment);
                }
            }


            _CoreUtil.setModelErrors(appErrors, this.ModelState);
            return returnVal = View(ControllerConstants.DisplayPage.paymentCollectionView.ToString(), payCollModel);
        }
        else
        {
            var cdLocationDtoList = _CdLocationQueryService.getCdLocationDtoList("F");
            var loclist = new List<CdLocationDto>();
            loclist = cdLocationDtoList.Where(a => a.LocId.Equals(webContext.LocId)).ToList();
            // The view-model lines are converted to VOs and passed to the payment service. Only
            // rows with a positive PayAmt are kept for validation and for the child records.
            var paymentList = _paymentQueryService.getpaymentList(paymenttypeList.ToVOs()).ToList();
            var paymentListForCAD = new List<MvFinPayMethodDto>();
            if (Constants.IsCanadianJurisdiction)
            {
                paymentListForCAD = _paymentQueryService.getpaymentList(payCollModel.paymentVos.ToVOs());
            }
            paymentList = paymentList.ToList().Where(b => b.PayAmt > decimal.Zero).ToList();

            var payTypedtos = _CodeTableQueryService.getPayTypeDtos(webContext.ToSessionContext());

            foreach (MvFinPayMethodDto i in paymentList)
            {
                // When several pay-type rows match, the last one supplies the description used in
                // the message.
                var payTypeDtoForCheck = payTypedtos.Where(x => x.PayType == i.PayType).Select(x => x).LastOrDefault();
                // For internal users, every line outside the cash, card, debit, e-check and
                // UIEWP/CIEWP codes needs a payment reference number. A blank one adds ENTCASH60,
                // and the listed codes also add ENTPAY37. For other users, only UIESCIRP and
                // CIESCIRP without a reference add ENTPAY37.
                if (webContext.IsInternal)
                {
                    if (!i.PayType.equalsIgnoreCaseOr(new[] { "UICSH", "UICRD", "UIDEC", "UIECH", "UIEWP", "CICSH", "CICRD", "CIDEC", "CIECH", "CIEWP" }))
                    {
                        if (i.PayRefNbr.isBlank())
                        {
                            appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCASH60", new string[] { AppResources.lblPaymentNo, payTypeDtoForCheck.PayTypeDesc }));

                            if (i.PayType.equalsIgnoreCaseOr(new[] { "UIESCIRP", "UIESCENT", "UIESCIFT", "UIESCPMT", "UIESCLPG", "UIESCCNG", "UIIPR", "UIBNDIFT", "UIBNDPMT", "UIBNDLPG", "UIBNDCNG", "CIESCIRP", "CIESCENT", "CIESCIFT", "CIESCPMT", "CIESCLPG", "CIESCCNG", "CIIPR", "CIBNDIFT", "CIBNDPMT", "CIBNDLPG", "CIBNDCNG" }))
                            {
                                appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTPAY37"));
                            }
                        }
                    }
                }
                else
                {
                    if (!i.PayType.equalsIgnoreCaseOr(new[] { "UICSH", "UICRD", "UIECH", "CICSH", "CICRD", "CIECH" }))
                    {
                        if (i.PayRefNbr.isBlank())
                        {
                            if (i.PayType.equalsIgnoreCaseOr(new[] { "UIESCIRP", "CIESCIRP" }))
                            {
                                appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTPAY37"));
                            }
                        }
                    }
                }
            }

            // Repeats the pay-type limit on the rows returned by the service, this time with an
            // empty currency argument in ENTPAY72.
            var totalpayment = paymentList.Where(a => !a.PayType.equalsIgnoreCaseOr(new string[] { "UIESCENT", "UIESCIRP", "UIESCIFT", "UIESCPMT", "UIIPR", "UIESCLPG", "UIESCCNG", "UIBNDIFT", "UIBNDPMT", "UIBNDCNG", "UIBNDLPG", "CIESCENT", "CIESCIRP", "CIESCIFT", "CIESCPMT", "CIIPR", "CIESCLPG", "CIESCCNG", "CIBNDIFT", "CIBNDPMT", "CIBNDCNG", "CIBNDLPG" }) && a.PayAmt > decimal.Zero).Count();
            if (totalpayment > StringUtil.ConvertToInt(Constants.UtilSettings.max_allowed_payment_type))
            {
                appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTPAY72", new string[] { String.Empty }));
            }

            decimal invoiceAmt1 = invoiceAmt;
            bool pageByPass = false;

            if (appErrors.extractErrors() != null)
            {
                _CoreUtil.setModelErrors(appErrors, this.ModelState);
                return returnVal = View(ControllerConstants.DisplayPage.paymentCollectionView.ToString(), payCollModel);
            }
            else
            {
                string payerName = string.Empty;
                // The payer name is the business name when one is set, otherwise the composed
                // individual name. It stays empty when no client is found for the account number.
                EntClientDto payerDetails = _entClientQueryService.getEntDetalsByCAN(StringUtil.ConvertToInt(payCollModel.payerCustAccountNo));
                if (payerDetails != null)
                {
                    if (payerDetails.bussClient.BussName.isNotBlank())
                        payerName = payerDetails.bussClient.BussName;
                    else
                        payerName = Constants.AppUtil.getIndividualCustomerName(payerDetails.bussClient.FirstName, payerDetails.bussClient.MiddleName,
                            payerDetails.bussClient.LastName, payerDetails.bussClient.NameSuffix);
                }
                int payRefId = _paymentQueryService.getPayRefIdGivenCartId(webContext.CartId);
                // If the cart already has a web-pay record with a non-blank token, its status is
                // checked first. That call can add errors and set isStatusPosted, which later
                // stops the old record from being marked D.
                MvWebPayDto webpaydetails = _paymentQueryService.getWebPayDetailForCartInvoice(webContext.CartId);

                int webPayUid = 0;
                if (webpaydetails != null && webpaydetails.Token.Trim() != "")
                {
                    _webPaymentCommandService.checkStatusForWebPayment(webpaydetails.Token, appErrors, paymentErrors, webContext.ToSessionContext(), ref isStatusPosted);
                }

                MvWebPayDto webPayDto = null;
                MvWebPayDto webPayDto2 = null;
                List<MvWebPayChildDto> webpaychildrecord = new List<MvWebPayChildDto>();
                if (webContext.WebPayIds > 0)
                {
                    webPayDto2 = _paymentQueryService.getMvWebPayDto(webContext.WebPayIds);

                }

                bool existingTransactionCurrencyTypeMatch = false;
                if (webPayDto2 != null)
                {
                    // The session's current web payment counts as the same currency when its
                    // PayType contains "CI" for CAD or "UI" for USD. This is a substring test, not
                    // a full code comparison.
                    if (StringUtil.equalsIgnoreCase(payCollModel.CreditCardPaymentCurrencyType, "CAD") && StringUtil.contains(webPayDto2.PayType, "CI"))
                    {
                        existingTransactionCurrencyTypeMatch = true;
                    }
                    else if (StringUtil.equalsIgnoreCase(payCollModel.CreditCardPaymentCurrencyType, "USD") && StringUtil.contains(webPayDto2.PayType, "UI"))
                    {
                        existingTransactionCurrencyTypeMatch = true;
                    }
                }

                // If that same-currency record is pending (V) or posted (P), the page is refreshed
                // instead of starting a second card transaction.
                if (existingTransactionCurrencyTypeMatch && StringUtil.equalsIgnoreCaseOr(webPayDto2.PayStatInd, new string[] { "V", "P" }))
                {
                    returnVal = pageRefresh(0, false);
                    return returnVal;
                }
                else
                {
                    // Amount due is invoice minus entered lines, never below zero. For example,
                    // 500 less 200 gives 300, while 500 less 600 gives 0. The type is debit when
                    // any debit line exists in that currency, otherwise credit. The status starts
                    // as W.
                    webPayDto = new MvWebPayDto
                    {
                        Auth = string.Empty,
                        PayAmt = invoiceAmt1 > payAmtTotal ? invoiceAmt1 - payAmtTotal : decimal.Zero,
                        PayType = payCollModel.CreditCardPaymentCurrencyType == "CAD" ? payCollModel.paymentVosCAD.Where(a => a.PayType == "CIDEC").Count() >= 1 ? "CIDEC" : "CICRD" : payCollModel.paymentVos.Where(a => a.PayType == "UIDEC").Count() >= 1 ? "UIDEC" : "UICRD",
                        PayStatInd = "W",
                        WorkstationId = string.Empty,
                        CcMaskNbr = string.Empty,
                        PayRefId = payRefId,
                        BusinessCode = string.Empty,
                        ProductName = Constants.UtilSettings.LNPSProductName,
                        PostBackCode = Constants.UtilSettings.LNPSPostBack,
                        CarrierName = payerName,
                        InterfaceType = payCollModel.CreditCardInterfaceType
                    };

                    // The insert returns the new record's UID, which is stored in the session and
                    // linked to the child rows below.
                    webPayUid = _paymentCommandService.insertMvWebPay(webPayDto, webContext.ToSessionContext());
                    // webPayDto2 is reloaded from the session's id and, when the cart's record
                    // differs from that id, from the cart's record. The second load wins.
                    if (webPayUid != webContext.WebPayIds)
                    {
                        webPayDto2 = _paymentQueryService.getMvWebPayDto(webContext.WebPayIds);
                    }

                    if (webpaydetails != null && webpaydetails.WebPayUid != webContext.WebPayIds)
                    {
                        webPayDto2 = _paymentQueryService.getMvWebPayDto(webpaydetails.WebPayUid);
                    }
                    // The cart's older record is retired only when it has no Auth, is not V or P,
                    // and the status check did not post it. Its PayType must also contain the card
                    // or debit code of the currency being paid; otherwise it is only logged and
                    // left alone.
                    if (webpaydetails != null && webpaydetails.Auth.isBlank() && !webpaydetails.PayStatInd.equalsIgnoreCaseOr(new string[] { "V", "P" }) && !isStatusPosted)
                    {
                        if (webPayDto2 != null)
                        {

                            bool existingTransactionCurrencyType = false;
                            if (payCollModel.CreditCardPaymentCurrencyType == "CAD")
                            {
                                existingTransactionCurrencyType = webpaydetails.PayType.contains("CICRD") || webpaydetails.PayType.contains("CIDEC");
                            }
                            else if (payCollModel.CreditCardPaymentCurrencyType == "USD")
                            {
                                existingTransactionCurrencyType = webpaydetails.PayType.contains("UICRD") || webpaydetails.PayType.contains("UIDEC");
                            }

                            if (existingTransactionCurrencyType)
                            {
                                logger.info("PaymentCollectionController.paymentCollecton_CreditCardPayment() - Updating WebPay Record :  UID = " + webPayDto2.WebPayUid + ", Current PayStatus = " + webPayDto2.PayStatInd + ", Updating PayStatus to = " + "D" + ", CurrencyType = " + payCollModel.CreditCardPaymentCurrencyType);
                                // The older record is marked D. Its child rows, loaded by
                                // webPayDto2's UID, are updated with the same record.
                                webpaydetails.PayStatInd = "D";
                                webpaydetails.LastUpdTs = DateTime.Now;
                                webpaydetails.LastUpdUserid = webContext.UserId;
                                _paymentCommandService.updateMvWebPay(webpaydetails, webContext.ToSessionContext());

                                webpaychildrecord = _paymentQueryService.getMvWebPayChildDto(webPayDto2.WebPayUid);
                                if (webpaychildrecord != null && webpaychildrecord.Count > 0)
                                {
                                    _paymentCommandService.updateMvWebPayChild(webpaychildrecord, webpaydetails);
                                }
                            }
                            else
                            {
                                logger.info("PaymentCollectionController.paymentCollecton_CreditCardPayment() - Skipping WebPay deletion :  UID = " + webPayDto2.WebPayUid + ", PayType = " + webPayDto2.PayType + ", Processing CurrencyType = " + payCollModel.CreditCardPaymentCurrencyType);
                            }

                        }
                    }
                    if (webPayDto != null)
                    {
                        // The new UID, payer account, payer name, pay reference, product name and
                        // amount are stored in webContext for the steps that follow. The amount
                        // uses the same zero floor as PayAmt.
                        webContext.WebPayIds = webPayUid;
                        webContext.LNPSBUCode = payCollModel.payerCustAccountNo.ToString();
                        webContext.LNPSCarrierName = payerName;
                        webContext.LNPSPayRefId = payRefId.ToString();
                        webContext.LNPSProductName = Constants.UtilSettings.LNPSProductName;
                     webContext.LNPSTotalAmount =invoiceAmt1 > payAmtTotal ? (invoiceAmt1 - payAmtTotal).ToString() : 0.ToString();
                        paymentList = paymentList.Where(x => x.PayAmt > decimal.Zero).Select(x => x).ToList();
                        paymentListForCAD = paymentListForCAD.Where(x => x.PayType.isNotBlank()).Select(x => x).ToList();
                        // One child row is written for each positive-amount payment line under the
                        // new web-pay UID.
                        _paymentCommandService.insertMvWebPayChild(paymentList, webPayUid, webContext.ToSessionContext());
                        // For interface type TC no provider call is made. ENTPAY177 is added as an
                        // app error, so it also goes through the grid trimming below.
                        if (webPayDto.InterfaceType == "TC")
                        {
                            payCollModel.CardPaymentAmount = Convert.ToDecimal(webContext.LNPSTotalAmount).amtToString(false);
                            appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTPAY177", new string[] { webPayDto.InterfaceType }));
                        }
                        else
                        {
                            if (webContext.IsInternal)
                            {
                                //Credit Card Popup Code: Credit Card Popup Starts
                                var url = Constants.UtilSettings.StartUrl + Constants.UtilSettings._EntPath + "/PaymentCollection/ProcessRequest/" + ControllerConstants.DisplayPage.paymentCollectionProcessRequest.ToString() + "?isFrom=" + _ServiceUtil.getZenleVikForUrl("IRP");
                                // Internal users get a popup script for the ProcessRequest page.
                                // The card request itself is stored in
                                // webContext.ScriptToOpenActiveXForCredential.
                                payCollModel.openPopUpString = Constants.GiveJavascriptStringForPopupWithoutScriptTag(url, "creditCardWindow");

                                string Amount = Convert.ToString((invoiceAmt1 > payAmtTotal) ? invoiceAmt1 - payAmtTotal : decimal.Zero);
                                string WebPayId = webPayUid.ToString();
                                string environment = Constants.UtilSettings.StartUrl + Constants.UtilSettings._EntPath;
                                logger.info("Set dynamic URL for PosPaid Popup: " + environment);

                                var userLanguage = Constants.UtilSettings.SessionContext.UserLanguagePref;
                                JObject requestArgs = new JObject();
                                requestArgs["Amount"] = Amount;
                                requestArgs["ProductID"] = setProgramCode(payCollModel.invoiceVOs, webPayDto.PayType);
                                requestArgs["LangPref"] = userLanguage;
                                requestArgs["WebPayId"] = WebPayId;
                                requestArgs["ServiceUrl"] = environment;
                                requestArgs["MainFrameUserId"] = webContext.MainFrameUserId;
                                requestArgs["VOIDPayment"] = Constants.UtilSettings.VOIDPayment;

                                JObject request = new JObject();
                                request["ApplicationType"] = Utility.Standard.Util.Constants.WebSocket.WebSocketRequestType.POSPAID;                                
                                request["Operation"] = Utility.Standard.Util.Constants.WebSocket.WebSocketRequestType.Purchase;
                                // RequestArgs is stored as serialized JSON text inside the outer
                                // object, not as a nested object. Readers of the request must
                                // parse it a second time.
                                request["RequestArgs"] = requestArgs.ToString();                             
                                logger.info("Set dynamic Script for PosPaid Popup: " + request.ToString());
                                webContext.ScriptToOpenActiveXForCredential = request.ToString();
                            }
                            else
                            {
                                List<MvInvPayDto> invoPayDetailsDtoList = _CartQueryService.getInvPayDtosGivenPayRefId(webPayDto.PayRefId);
                                // The invoice is found through the first invoice-payment row of
                                // the new record's pay reference. Its program area chooses the
                                // application code when CPS payment is off.
                                EntInvoiceDto entInvoice = _EntInvoiceQueryService.fetchInvDtls(StringUtil.ConvertToInt(invoPayDetailsDtoList.FirstOrDefault().InvId));

                                string BeanStreamAppM2MCode = string.Empty;
                                string clientId = string.Empty;
                                McsOnMpgResponseDto vOResult = new McsOnMpgResponseDto();
                               
                                    if (Constants.UtilSettings.CpsPaymentEnabled)
                                    {
                                        clientId = _iWebUserCardPaymentQueryService.setCpsClientId(entInvoice, webPayDto);
                                        vOResult = _iWebUserCardPaymentQueryService.initCpsPayment(webPayDto, webContext.ToSessionContext(), clientId);
                                       
                                    }
                                    else
                                    {
                                      // "IRP" is tested before "O/O". A program area matching
                                      // neither leaves the code empty when calling
                                      // getPreAuthRedirectInfo.
                                      if (entInvoice.ProgramArea.Contains("IRP"))
                                      {
                                        BeanStreamAppM2MCode = Constants.UtilSettings.IRPAppCodeForMPG;
                                      }
                                      else if (entInvoice.ProgramArea.Contains("O/O"))
                                      {
                                        BeanStreamAppM2MCode = Constants.UtilSettings.OOAppCodeForMPG;
                                      }

                                      vOResult = _iWebUserCardPaymentQueryService.getPreAuthRedirectInfo(webPayDto, webContext.ToSessionContext(), BeanStreamAppM2MCode);
                                    }
                                // On SUCCESS, the provider's transaction id is saved on the
                                // web-pay record and the raw response is stored. The provider URL
                                // goes into TempData, which keeps it for the next request.
                                if (vOResult != null && vOResult.Result1.equalsIgnoreCaseOr(new string[] { "SUCCESS" }))
                                {
                                    webPayDto.TransactionId = vOResult.TransactionId;
                                    _paymentCommandService.updateMvWebPay(webPayDto, webContext.ToSessionContext());


                                    _paymentCommandService.insertMcsOnMpgResponse(vOResult, webContext.ToSessionContext());

                                    string url = vOResult.ProviderUrl;

                                    TempData["BeanStreamURL"] = url;
                                }
                                else
                                {
                                    // On failure or a null response, the record is marked D and
                                    // the response is still stored. The message key is Code1, or
                                    // the literal "Response is null" when no response came back.
                                    webPayDto.TransactionId = vOResult?.TransactionId;
                                    webPayDto.PayStatInd = "D";
                                    _paymentCommandService.updateMvWebPay(webPayDto, webContext.ToSessionContext());

                                    _paymentCommandService.insertMcsOnMpgResponse(vOResult, webContext.ToSessionContext());


                                    string errorMsg = vOResult == null ? "Response is null" : vOResult.Code1;
                                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(errorMsg));
                                    _CoreUtil.setModelErrors(appErrors, this.ModelState);
                                }
                            }
                        }

                        if (appErrors.extractErrors() != null)
                        {
                            // On error, card, debit, e-check and UIEWP/CIEWP lines are removed,
                            // except those whose amount is null. The trimmed list replaces the
                            // grid of the chosen currency.
                            List<PaymentVM> paymentVosRemove = paymenttypeList.Where(x => !x.PayType.equalsIgnoreCaseOr(new string[] { "UICRD", "UIDEC", "UIECH", "UIEWP", "CICRD", "CIDEC", "CIECH", "CIEWP" }) || x.PaymentAmount == null).Select(x => x).ToList();
                            if (payCollModel.CreditCardPaymentCurrencyType == "CAD")
                            {
                                payCollModel.paymentVosCAD = paymentVosRemove;
                            }
                            else
                            {
                                payCollModel.paymentVos = paymentVosRemove;
                            }
                        }
                        // The flag is set to Y even when errors were added, and the view is built
                        // with whatever errors exist. The transaction details are logged after the
                        // view is built.
                        payCollModel.IsCCOrECheckClicked = "Y";
                        _CoreUtil.setModelErrors(appErrors, this.ModelState);
                        returnVal = View(ControllerConstants.DisplayPage.paymentCollectionView.ToString(), payCollModel);

                        var invoicevoList = payCollModel.invoiceVOs.Select(a => a.InvId).ToList();
                        var invoiceIds = String.Join(", ", invoicevoList);
                        logger.info($"PaymentCollectionController.paymentCollecton_CreditCardPayment() - Credit Card Transaction Details: User = {webContext.UserId},  WebPayIds = {webContext.WebPayIds}, CartId = {webContext.CartId} , InvoiceVOs = {invoiceIds}, Date and Time = {DateTime.Now}");
                    }
                    else
                    {
                        pageByPass = true;
                    }
                }
                
                // External users with no errors get the same view rebuilt. Internal users and
                // requests with errors keep the view built just above.
                if (!webContext.IsInternal && appErrors.size() == 0 && !pageByPass)
                {
                    payCollModel.IsCCOrECheckClicked = "Y";
                    _CoreUtil.setModelErrors(appErrors, this.ModelState);
                    returnVal = View(ControllerConstants.DisplayPage.paymentCollectionView.ToString(), payCollModel);
                }
                else if (pageByPass)
                {
                    returnVal = pageRefresh(0, false);
                }
            }
        }
        // Returns the view or refresh result chosen in the branches above.
        return returnVal;
    }
}
