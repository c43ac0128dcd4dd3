/*
 * Builds the payment collection page for the session's cart and returns it with the rebuilt model.
 * It first makes the session and the model agree on the cart id. It then loads the cart, its
 * invoices, escrow credits and earlier web payments through the payment query service, and fills
 * the model with totals, stored-credit and pre-paid amounts, pay type options and payment grid
 * rows. USD rows are always built and CAD rows only in Canadian jurisdictions. Messages are
 * collected in an AppErrors instance and copied into ModelState near the end. Property names
 * collected in reqProps are passed to setDisableProp in one call once every branch has added its
 * entries.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Transactions;
using System.Web;
using Microsoft.AspNetCore.Html;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Utility.Core.Extensions;
using Utility.Core.Models;
using Utility.Core.MVC;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Extensions;
using Utility.Standard.Resources;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Vo.Enterprise;
using static Utility.Standard.Util.ControllerConstants;
using Microsoft.AspNetCore.Mvc.Infrastructure;
using Utility.Standard.Dto.UIC.LCS;
using Utility.Standard.Dto.UIC;
using Microsoft.AspNetCore.Authentication;
using Microsoft.Net.Http.Headers;
using Utility.Core.Models.Payment;


namespace EntMvc.Core.Controllers
{
    public partial class PaymentCollectionController : BaseController
    {
        /// <summary>
        /// Takes the posted model and returns the payment collection view with that same model
        /// filled in. isFromUpdateWebUserPayment only decides whether a declined web payment for
        /// the cart adds the ENTPAY201 message. Every other step depends on webContext, the
        /// injected query services and the cart found through webContext.CartId.
        /// </summary>
        private ActionResult paymentCollectionOnPageLoad(PaymentCollectionModel payCollModel, Boolean isFromUpdateWebUserPayment = false)
        {
            // Clearing ModelState makes the view render the values assigned to payCollModel below
            // instead of the values that were posted. It also drops binding errors, so the only
            // errors shown are the ones setModelErrors adds near the end.
            ModelState.Clear();

            var pyaCol = payCollModel.ToPaymentCollectionVo();
            // The posted overpayment text is parsed as a decimal and used as the starting value of
            // totalBal inside the invoice block.
            var overpayment = StringUtil.ConvertToDecimal(payCollModel.overPayment);
            var overpaymentCAD = StringUtil.ConvertToDecimal(payCollModel.overPaymentCAD);

            // paymentFin is reassigned to a new MvFinPayMethodDto for each escrow credit row built
            // below, and each instance is added to a payment list after its fields are set.
            MvFinPayMethodDto paymentFin = null;
            int parentpayid = 0;
            string payercustAccountNo = string.Empty;

            // totalamt and totalamtCAD sum the cart pay amounts of all invoices. netAmountCAD is
            // later used to accumulate the CI stored credit that becomes CadStoredCredit.
            decimal netAmount = 0.00M, totalamt = 0.00M;
            decimal netAmountCAD = 0.00M, totalamtCAD = 0.00M;
            decimal TotalPaymentsAmountCAD = 0.00M;
            decimal TotalPaymentsAmount = 0.00M;
            string pgmarea = string.Empty;

            // The cart id is synchronised in both directions, and a non-zero session value wins.
            // For example, with a session value of 0 and a posted value of 57, the session takes
            // 57. With a session value of 12 and a posted value of 57, the model is overwritten
            // with 12.
            if (webContext.CartId == 0)
                webContext.CartId = payCollModel.CartId;
            else
                payCollModel.CartId = webContext.CartId;

            int CartId;
            // appErrors holds the messages shown to the user. appErrors1 is filled only by
            // checkIfCreditCardPaymentHasBeenDoneOnMISide, and its contents only steer decisions
            // about the grid and which buttons are disabled.
            AppErrors appErrors = new AppErrors();
            // Holds names of model properties that setDisableProp receives at the end. It is a
            // plain list, so the same name can be added more than once by different branches.
            var reqProps = new List<string>();


            List<string> payTypeDesc = new List<string>();
            var faxPaymentList = new List<MvFinPayMethodDto>();
            // These pay type rows for the session are used twice: to find the maximum overpayment
            // amount, and to supply the list of codes passed to getPaymentMapGivenCartId.
            var cdPayTypes = _CdTabQueryService.getPayTypeDtos(webContext.ToSessionContext());
            var dictChildPays = new Dictionary<string, decimal>();

            Boolean applyCCPayment = false;
            var appErrors1 = new AppErrors();
            // Uses the first UICSH row if one exists, otherwise the first UICHK row. At least one
            // of the two must be present, because the next line reads MaxAmtReturn without a null
            // check.
            CdPayTypeDto maxOverPayment = cdPayTypes.Where(a => a.PayType == "UICSH").Count() > 0 ? cdPayTypes.Where(a => a.PayType == "UICSH").FirstOrDefault() : cdPayTypes.Where(a => a.PayType == "UICHK").FirstOrDefault();
            payCollModel.maxoverpayment = maxOverPayment.MaxAmtReturn.ToString();

            // Hidden fields that give the view the cash pay type codes. The CAD code is set only
            // for Canadian jurisdictions.
            payCollModel.hfUSpayTypeCash = "UICSH";

            if (Constants.IsCanadianJurisdiction)
                payCollModel.hfCApayTypeCash = "CICSH";

            // Collects the code of every pay type row, in the order returned, as the filter passed
            // to the payment map query.
            for (var i = 0; i < cdPayTypes.Count; i++)
            {
                payTypeDesc.Add(cdPayTypes[i].PayType);
            }

            // payMap is a keyed bag returned by getPaymentMapGivenCartId. Each value is cast to
            // the concrete type expected for its key, so a value of another type under a key
            // throws InvalidCastException at the cast.
            CelticMap payMap = null;

            // For an existing cart, the parent payment reference id is looked up and the payments
            // already recorded under it are loaded into faxPaymentList.
            if (webContext.CartId != 0)
            {
                parentpayid = _paymentQueryService.getPayRefIdGivenCartId(webContext.CartId);
                faxPaymentList = _paymentQueryService.getPaymentListByFinTransId(parentpayid);
            }
            else
            {
                parentpayid = _paymentQueryService.getPayRefIdGivenCartId(webContext.CartId);
                faxPaymentList.Add(paymentFin);
            }
            // A single call returns the cart, its invoices, invoice report rows and two escrow
            // lists for the parent payment and the selected pay type codes.
            payMap = _paymentQueryService.getPaymentMapGivenCartId(webContext.CartId, parentpayid, payTypeDesc, webContext.IrpFunction, webContext.ToSessionContext());
            var cartDto = (MvCartDto)payMap.get(Constants.QueryMap.MV_CART);
            CartId = cartDto.CartId;
            // The payer customer account number comes from the cart. It fills payerCustAccountNo
            // and is later used for the business client lookup and the pre-paid escrow plan calls.
            payercustAccountNo = cartDto.PayerCan.ToString();
            payCollModel.payerCustAccountNo = StringUtil.ConvertToInt(payercustAccountNo);
            var entInvoiceDtos = (List<EntInvoiceDto>)payMap.get(Constants.QueryMap.ENTINVOICEDTOS);
            var invoiceVOs = (List<InvoiceReportVO>)payMap.get(Constants.QueryMap.INVOICEVOS);
            var escrowPaymentList = (List<MvCustCrEscrowDto>)payMap.get(Constants.QueryMap.MV_CUST_PRE_PAID);
            var escrowPaymentListAvailable = (List<MvCustCrEscrowDto>)payMap.get(Constants.QueryMap.MV_CUST_AVAILABLE_PRE_PAID);

            // IndividualName is composed from the name parts before the rows are wrapped in view
            // models, so every InvoiceReportVM receives the composed name.
            foreach (var invoiceReportVO in invoiceVOs)
                invoiceReportVO.IndividualName =
                 Constants.AppUtil.getIndividualCustomerName(
                    invoiceReportVO.FirstName, invoiceReportVO.LastName,
                    invoiceReportVO.MiddleName, invoiceReportVO.NameSuffix);
            payCollModel.invoiceVOs = invoiceVOs.Select(a => new InvoiceReportVM(a)).ToList();

            // The USD overpayment label is the refund text when the base jurisdiction is DC, CT or
            // MO in any letter case, and the stored credit text otherwise. The CAD label is always
            // stored credit.
            payCollModel.forOverPayment = (StringUtil.equalsIgnoreCaseOr(Constants.UtilSettings.BaseJuris,"DC","CT","MO")
                    ? AppResources.lblRefund
                    : AppResources.lblStoredCredit);
            payCollModel.forOverPaymentCAD = AppResources.lblStoredCredit;

            // The label switches to stored credit and the field is locked only when there is
            // exactly one invoice, its USD amount due is negative, its app type is PRMT or O/O,
            // and the post-payment service reports CANCELLATION as its program area.
            if (entInvoiceDtos.Count == 1
                    && entInvoiceDtos.Sum(a=>a.InvoiceAmtDueUsd) < 0
                    && StringUtil.equalsIgnoreCaseOr(entInvoiceDtos[0].AppType,"PRMT","O/O"))
            {
                var progArea = _ooPostPaymentQueryService.getprogAreabyInvId(entInvoiceDtos[0].InvoiceNo);
                if (StringUtil.equalsIgnoreCase(progArea, "CANCELLATION"))
                {
                    payCollModel.forOverPayment = AppResources.lblStoredCredit;
                    reqProps.Add("forOverPayment");
                }
            }
            var mvCustCrEscrow = _paymentQueryService.getMvCustCrEscrowDtosAll(payCollModel.payerCustAccountNo!.Value);

            // These fields are disabled on every load, whichever branches run later.
            reqProps.Add("legalName");
            reqProps.Add("DBAName");
            reqProps.Add("payerCustAccountNo");
            reqProps.Add("accountCreditAmount");
            reqProps.Add("totalAmount");
            reqProps.Add("changeAmount");
            reqProps.Add("overPaymentAmount");
            reqProps.Add("netAmountPaid");
            reqProps.Add("remainingBalance");
            reqProps.Add("totalAmountCAD");
            reqProps.Add("changeAmountCAD");
            reqProps.Add("overPaymentCAD");
            reqProps.Add("netAmountPaidCAD");
            reqProps.Add("remainingBalanceCAD");

            // With exactly one invoice, a negative amount due means money is owed to the payer.
            // The amount is negated and shown as overpayment, and change is set to zero. For
            // example, a USD amount due of -25.50 becomes 25.50 before StringUtil.amtToString
            // formats it.
            if (entInvoiceDtos.Count == 1)
            {
                if (entInvoiceDtos[0].InvoiceAmtDueUsd < 0)
                {
                     payCollModel.changeAmount = "0.00";
                     payCollModel.overPayment = StringUtil.amtToString((entInvoiceDtos[0].InvoiceAmtDueUsd * -1), false);
                }
                // The CAD overpayment is set only when the CAD amount due is negative and the
                // jurisdiction is Canadian. Otherwise the posted CAD values stay as they are.
                if (entInvoiceDtos[0].InvoiceAmtDueCad < 0
                        && Constants.IsCanadianJurisdiction)
                {
                    payCollModel.changeAmountCAD = "0.00";
                    payCollModel.overPaymentCAD = StringUtil.amtToString(entInvoiceDtos[0].InvoiceAmtDueCad * -1, false);
                }
            }

            // Collects supplements from every IRP invoice in the cart. The list is later passed to
            // setFleetEmailAndFaxNo and is empty when the cart has no IRP invoice.
            List<SupplementDto> supplements = new List<SupplementDto>(); 


            if (entInvoiceDtos.Count > 0)
            {
                // The hidden program area comes from the first invoice only, even when the cart
                // holds invoices from several areas.
                payCollModel.hdfProgramArea = entInvoiceDtos[0].ProgramArea;
                foreach (var entInvoiceDto in entInvoiceDtos)
                {
                    totalamt = totalamt + entInvoiceDto.CART_PAY_AMT_USD;
                    totalamtCAD = totalamtCAD + entInvoiceDto.CART_PAY_AMT_CAD;
                    netAmount = netAmount + Math.Round(entInvoiceDto.CART_PAY_AMT_USD, MidpointRounding.AwayFromZero);
                    //IAP-740
                    var invoiceNbrs = new List<int>();
                    // The supplement query takes a list, so each invoice number is wrapped in its
                    // own single-element list.
                    invoiceNbrs.Add(entInvoiceDto.InvoiceNo);

                    if (StringUtil.equalsIgnoreCase(entInvoiceDto.AppType,"IRP"))
                        supplements.AddRange(_irpQueryService.getSupplementByInvoiceNbrs(invoiceNbrs));
                    // The check scans all supplements gathered so far. Once any supplement has
                    // PSCForm4 "Y", isNegativeEscrow stays true, and nothing in this method sets
                    // it back to false.
                    if (supplements.Where(a => a.PSCForm4 == "Y").ToList().Count > 0)
                    {
                        payCollModel.isNegativeEscrow = true;
                    }
                }

                // TotalPaymentsAmount and TotalPaymentsAmountCAD copy the sums. Both stay at 0
                // when the cart has no invoices, which sends the pre-paid logic below down its
                // "not positive" branches.
                TotalPaymentsAmount = totalamt;
                TotalPaymentsAmountCAD = totalamtCAD;

                // ENTPAY109 is added only when neither currency has a positive total. For example,
                // USD 0 and CAD -5 add the message, while USD 10 and CAD 0 do not.
                if (totalamt <= 0 && totalamtCAD <= 0)
                {
                    var appError1 = new AppError(Constants.UtilSettings.ApplicationMessages("ENTPAY109").Message,false);
                    appErrors.addAppError(appError1);
                } //IFP400-20392


            }
            
            setFleetEmailAndFaxNo(payCollModel,supplements);

            // The footer hidden fields use the same values in both pairs, because
            // TotalPaymentsAmount equals totalamt and TotalPaymentsAmountCAD equals totalamtCAD at
            // this point. ToString uses the current culture's number format.
            payCollModel.hftxtTotalAmountDueFooter = TotalPaymentsAmount.ToString();
            payCollModel.hftxtTotalAmountDueFooterCA = TotalPaymentsAmountCAD.ToString();
            payCollModel.hftxtTotalAmtDueUsFooter = totalamt.ToString();
            payCollModel.hftxtTotalAmtDueUsFooterCA = totalamtCAD.ToString();

            // The legal name and DBA name shown on the page come from the business client record
            // found by the payer account number read from the cart.
            var businessClient = _entClientQueryService.getBusinessClientDtoByCan(StringUtil.ConvertToInt(payercustAccountNo));
            payCollModel.legalName = businessClient.BussName;
            payCollModel.DBAName = businessClient.dbaName;

            // Accumulates the UI escrow credit applied below and becomes UsdStoredCredit.
            decimal storedCreditUsd = 0.00M;

           // TIP-44589: Looping through all invoices and accumulating service fee amounts per program area to make
            //sure that service fee amount would be included in the pre-paid amount.
            if (invoiceVOs.Count > 0)
            {
                var totalBal = overpayment;
                {
                    // Maps program area text to the summed service fee of its invoice rows, with
                    // TITLE areas rewritten first. Escrow credits are capped by looking up their
                    // AppType here with the default case-sensitive key comparison, so a credit is
                    // capped only when its AppType matches a key exactly.
                    var usdSrvcFeeAmts = new Dictionary<string, decimal>();
                    foreach (var invoiceVO in invoiceVOs)
                    {
                        // PgmArea is split on ';', and the first token decides whether the area is
                        // TITLE.
                        var strFirst = invoiceVO.PgmArea.Split(';')[0];
                        var strLast = invoiceVO.PgmArea;
                        var pgmArea = invoiceVO.PgmArea.Split(';')[0];
                        // For a TITLE area, the last ';' token is split on ':' and its second part
                        // is a code that is replaced by its TTLFUNCTION description in the user's
                        // language. For example, in "TITLE;...;K:C1" the code is C1. The last
                        // token must contain a ':' or indexing ts[1] throws. Replace changes every
                        // occurrence of the code in the whole string.
                        if (StringUtil.equalsIgnoreCase(pgmArea, "TITLE"))
                        {
                            string[] tkns = invoiceVO.PgmArea.Split(';');
                            string[] ts = tkns[tkns.Count() - 1].Split(':');
                            string cd = ts[1];
                            string desc = _CodeTableQueryService.getCodeTableDesc(
                                    "TTLFUNCTION", cd, webContext.UserLanguagePref);
                            invoiceVO.PgmArea = strLast.Replace(cd, desc);
                        }
                        // Fees are summed per area. For example, two invoice rows in the same area
                        // with service fees of 10 and 5 give that key a value of 15.
                        if (usdSrvcFeeAmts.ContainsKey(invoiceVO.PgmArea))
                        {
                            usdSrvcFeeAmts[invoiceVO.PgmArea] =
                                    usdSrvcFeeAmts[invoiceVO.PgmArea] + invoiceVO.SrvcFeeAmt;
                        }
                        else
                        {
                            usdSrvcFeeAmts.Add(invoiceVO.PgmArea, invoiceVO.SrvcFeeAmt);
                        }
                    }

                    // Escrow credits are split by pay type prefix into CI and UI lists. StartsWith
                    // runs before the null and blank checks inside the loops, so every entry here
                    // needs a non-null EscrowPayType.
                    var custCrEscrowList = (List<MvCustCrEscrowDto>)payMap.get("MV_CUST_CR_ESCROW");

                    var escrowsHavingSameAppType = custCrEscrowList
                        .Where(x => x.EscrowPayType.StartsWith("CI"))
                        .ToList();

                    var escrowsHavingSameAppTypeUS = custCrEscrowList
                        .Where(x => x.EscrowPayType.StartsWith("UI"))
                        .ToList();

                    // dictChildPays is emptied first because Dictionary.Add throws on a duplicate
                    // key. Within one load, each escrow pay type can therefore be added only once
                    // across the CI list, the UI list and the pre-paid block below.
                    dictChildPays.Clear();
                    foreach (var mvCustCrEscrowDto in escrowsHavingSameAppType)
                    {
                        // Null entries, blank pay types and the ENT escrow type are skipped, so
                        // they add nothing to the payment list or the stored credit.
                        if (mvCustCrEscrowDto != null && StringUtil.isNotBlank(mvCustCrEscrowDto.EscrowPayType)
                         && !(StringUtil.equalsIgnoreCase(mvCustCrEscrowDto.EscrowPayType, Constants.EscrowPaymentType.ENT)))
                        {
                            paymentFin = new MvFinPayMethodDto();
                            paymentFin.PayType = mvCustCrEscrowDto.EscrowPayType;
                            // The applied amount is the smaller of the area's service fee and the
                            // available credit. For example, a fee of 40 with a credit of 100
                            // applies 40, and a fee of 150 with a credit of 100 applies 100. When
                            // no fee key matches the AppType, the full credit of 100 is applied.
                            // dictChildPays always records the full credit.
                            if (usdSrvcFeeAmts.ContainsKey(mvCustCrEscrowDto.AppType)
                                    && usdSrvcFeeAmts[mvCustCrEscrowDto.AppType] < mvCustCrEscrowDto.CrAmtCur)
                            {
                                paymentFin.PayAmt = Convert.ToDecimal(
                                        usdSrvcFeeAmts[mvCustCrEscrowDto.AppType]);
                                netAmountCAD = netAmountCAD + usdSrvcFeeAmts[mvCustCrEscrowDto.AppType];
                            }
                            else
                            {
                                paymentFin.PayAmt = mvCustCrEscrowDto.CrAmtCur;
                                netAmountCAD = netAmountCAD + mvCustCrEscrowDto.CrAmtCur;
                            }

                            // Appending an empty string turns the escrow number into text for
                            // PayRefNbr.
                            paymentFin.PayRefNbr = mvCustCrEscrowDto.EscrowNbr + "";
                            faxPaymentList.Add(paymentFin);
                            dictChildPays.Add(mvCustCrEscrowDto.EscrowPayType,
                                    mvCustCrEscrowDto.CrAmtCur);
                        }
                    }

                    // Repeats the CI loop for UI credits, with the same skip rules and cap, but
                    // accumulates into storedCreditUsd instead.
                    foreach (var mvCustCrEscrowDto in escrowsHavingSameAppTypeUS)
                    {
                        if (mvCustCrEscrowDto != null && StringUtil.isNotBlank(mvCustCrEscrowDto.EscrowPayType)
                         && !(StringUtil.equalsIgnoreCase(mvCustCrEscrowDto.EscrowPayType, Constants.EscrowPaymentType.ENT)))
                        {
                            paymentFin = new MvFinPayMethodDto();
                            paymentFin.PayType = mvCustCrEscrowDto.EscrowPayType;
                            if (usdSrvcFeeAmts.ContainsKey(mvCustCrEscrowDto.AppType)
                                    && usdSrvcFeeAmts[mvCustCrEscrowDto.AppType] < mvCustCrEscrowDto.CrAmtCur)
                            {
                                paymentFin.PayAmt = Convert.ToDecimal(
                                        usdSrvcFeeAmts[mvCustCrEscrowDto.AppType]);
                                storedCreditUsd = storedCreditUsd + usdSrvcFeeAmts[mvCustCrEscrowDto.AppType];
                            }
                            else
                            {
                                paymentFin.PayAmt = mvCustCrEscrowDto.CrAmtCur;
                                storedCreditUsd = storedCreditUsd + mvCustCrEscrowDto.CrAmtCur;
                            }

                            paymentFin.PayRefNbr = mvCustCrEscrowDto.EscrowNbr + "";
                            faxPaymentList.Add(paymentFin);
                            dictChildPays.Add(mvCustCrEscrowDto.EscrowPayType,
                                    mvCustCrEscrowDto.CrAmtCur);
                        }
                    }
                    // Both stored-credit totals are formatted with two decimals. For example, 12.5
                    // becomes "12.50".
                    payCollModel.CadStoredCredit = netAmountCAD.ToString("0.00");
                    payCollModel.UsdStoredCredit = storedCreditUsd.ToString("0.00");


                    // The USD grid rows come from the first source that yields any: the card check
                    // call, then rows rebuilt from web payments, then posted grid rows, then one
                    // default row.
                    var tmpCGrdViewList = new List<PaymentVo>();

                    // checkIfCreditCardPaymentHasBeenDoneOnMISide receives the grid list and may
                    // set applyCCPayment and fill appErrors1 through its ref parameters.
                    checkIfCreditCardPaymentHasBeenDoneOnMISide(webContext, payCollModel, parentpayid,
                            tmpCGrdViewList, true, ref applyCCPayment, ref appErrors1);
                    // When the card check applies a payment and reports errors for an internal
                    // user, the transaction section and the Add and Delete controls are disabled.
                    if (applyCCPayment && Constants.AppUtil.extractErrors(appErrors1) != null && webContext.IsInternal)
                    {
                        reqProps.Add("btnbtnTransactionSection");
                        reqProps.Add("Add");
                        reqProps.Add("Delete");
                        if (!webContext.IsInternal)
                            reqProps.Add("btnExternalEPayment");
                    }


                    var webPaymntDtos = _paymentQueryService.getWebPaymentByPayRefNbr(parentpayid);

                    // The WebPayment query-string value is decrypted, and an empty string is
                    // passed when the parameter is missing. A blank result is one of the
                    // conditions for falling back to the posted grid rows below.
                    var webUrlValue = _ServiceUtil.getCelticDecrypted(Constants.AppUtil.getQueryStringValue("WebPayment") == null ? string.Empty : Constants.AppUtil.getQueryStringValue("WebPayment"));

                    string strcreditcardPayment = "";
                    foreach (var webPayDetail in webPaymntDtos)
                    {
                        // Only web payments that have an authorisation code and a status of V, B
                        // or P are used, in any letter case.
                        if ( webPayDetail != null && StringUtil.isNotBlank(webPayDetail.Auth) && StringUtil.equalsIgnoreCaseOr(webPayDetail.PayStatInd, "V", "B", "P") )
                         {
                            var webpayList = _paymentQueryService.getMvWebPayChildDto(webPayDetail.WebPayUid);
                            if (webpayList.Count > 0)
                            {
                                foreach (var childdto in webpayList)
                                {
                                    // Only child rows whose pay type contains UI go into the USD
                                    // grid. The UICRD and UIDEC card types take the parent
                                    // payment's Auth value as their auth code.
                                    if (childdto.PayType.Contains("UI"))
                                    {
                                        if (StringUtil.equalsIgnoreCaseOr(childdto.PayType, "UICRD", "UIDEC"))
                                        {
                                            childdto.AuthCode = webPayDetail.Auth;
                                        }
                                       
                                            // Each row is encoded as "false*type*auth*amount", and
                                            // rows are joined with '%'. The grid is parsed again
                                            // from the whole accumulated string after every row,
                                            // so the list always holds every row so far. For
                                            // example, two rows give
                                            // "false*T1*A*10%false*T2*B*5%". The string also
                                            // accumulates across all qualifying web payments.
                                            var tt = "false*" + childdto.PayType + "*" + childdto.AuthCode + "*" + childdto.PayAmt;
                                        

                                        strcreditcardPayment = strcreditcardPayment + tt + "%";
                                        tmpCGrdViewList = _paymentQueryService.GetRowsFromgvPaymentTypeGrid(strcreditcardPayment);
                                    }
                                }

                            }
                            totalBal = totalBal + webPayDetail.PayAmt;
                            // After the loop, IsCCOrECheckClicked holds the status of the last
                            // qualifying web payment. A value of V later adds ENTPAY195 for
                            // external users.
                            payCollModel.IsCCOrECheckClicked = webPayDetail.PayStatInd;
                            // Internal and external users get the same four properties disabled,
                            // so any qualifying web payment locks the grid and the quit button.
                            if (webContext.IsInternal)
                            {
                                reqProps.Add("btnbtnTransactionSection");
                                reqProps.Add("Add");
                                reqProps.Add("Delete");
                                reqProps.Add("btnQuit");
                            }
                            else if (!webContext.IsInternal)
                            {
                                reqProps.Add("btnbtnTransactionSection");
                                reqProps.Add("Add");
                                reqProps.Add("Delete");
                                reqProps.Add("btnQuit");
                            }
                        }
                    }

                    var parentPayId = _paymentQueryService.getPayRefIdGivenCartId(webContext.CartId);
                    // The declined-payment message is added only when the cart's declined web
                    // payment has status D and the call came from the web user payment update.
                    MvWebPayDto declinedPayment = _paymentQueryService.getDeclinedWebPayDetailForCartInvoice(webContext.CartId);
                    if (declinedPayment != null && StringUtil.equalsIgnoreCase(declinedPayment.PayStatInd, "D") && isFromUpdateWebUserPayment)
                    {
                        appErrors.addAppError(Constants.UtilSettings
                                  .ApplicationMessages(Constants.ErrorMessages.ENTPAY201));
                    }

                    // The posted grid rows are used only when no rows came from web payments, the
                    // WebPayment value is blank and the card check reported no errors. If parsing
                    // them yields nothing, a single default USD row is added so the grid never
                    // renders empty.
                    if (tmpCGrdViewList.Count == 0 &&
                            StringUtil.isBlank(webUrlValue) && Constants.AppUtil.extractErrors(appErrors1) == null)
                    {
                        tmpCGrdViewList = _paymentQueryService.GetRowsFromgvPaymentTypeGrid( payCollModel.getPayTypeGridRows == null ? string.Empty : payCollModel.getPayTypeGridRows);
                        if (tmpCGrdViewList == null || tmpCGrdViewList.Count == 0)
                        {
                            tmpCGrdViewList = addnewRowinGrid("USD");
                        }
                    }

                    // A fresh value object is built from the model as it stands now.
                    // setAllPayTypesUs fills the USD pay type options for the grid rows, and
                    // setModelFromVo copies the results back onto the model.
                    var pyaColVo = payCollModel.ToPaymentCollectionVo();

                    _paymentQueryService.setAllPayTypesUs(tmpCGrdViewList, pyaColVo, webContext.ToSessionContext(), "USD", false);


                    payCollModel.setModelFromVo(payCollModel, pyaColVo);
                    
                    payCollModel.paymentVos = tmpCGrdViewList.ToVMs();

                    // External users lose the UICHQ option. When the first invoice row's program
                    // area contains PRE-PAID, they also lose UIISC. This applies only when the
                    // grid and both option lists are present.
                    if (!webContext.IsInternal)
                    {
                        if (payCollModel.paymentVos != null && payCollModel.paymentVos.Count() > 0 && payCollModel.paymentVos[0].AllPayTypes.Count() > 0 && payCollModel.AllPayTypes != null)
                        {
                            if (payCollModel.invoiceVOs != null && payCollModel.invoiceVOs.Count() > 0)
                            {
                                string pgmtArea = payCollModel.invoiceVOs[0].PgmArea;
                                if (pgmtArea.Contains("PRE-PAID"))
                                {
                                    payCollModel.AllPayTypes.Remove(payCollModel.AllPayTypes.Where(x => x.Value == "UICHQ").FirstOrDefault());
                                    payCollModel.AllPayTypes.Remove(payCollModel.AllPayTypes.Where(x => x.Value == "UIISC").FirstOrDefault());

                                }
                                else
                                {
                                    payCollModel.AllPayTypes.Remove(payCollModel.AllPayTypes.Where(x => x.Value == "UICHQ").FirstOrDefault());
                                }
                            }
                        }
                    }

                    // usdAmt sums SrvcFeeAmtUs over all invoice rows and is passed as the amount
                    // to getEscrowOrIRPPaymentPlan.
                    var usdAmt = payCollModel.invoiceVOs.Sum(a => a.SrvcFeeAmtUs);

                    //if pre populate default is true and if prepaid was not added , then we need to add prepaid in our list
                    if (Constants.PopulateIRPPrePaymentDefault && !payCollModel.invoiceVOs[0].PgmArea.Contains("PRE-PAID"))
                    {
                        List<String> prePaidEscrow1 = null;

                        // The cart counts as out of state when any invoice description contains
                        // O/O in any letter case, and that selects UIOPR over UIIPR.
                        Boolean isOutOfState = entInvoiceDtos.Any(a => StringUtil.containsIgnoreCase(a.Description, "O/O"));
                        if (isOutOfState)
                            prePaidEscrow1 = getEscrowOrIRPPaymentPlan("UIOPR",
                           payCollModel.payerCustAccountNo.ToString(),
                           usdAmt.ToString(), false, "USD");
                        else
                            prePaidEscrow1 = getEscrowOrIRPPaymentPlan("UIIPR",
                           payCollModel.payerCustAccountNo.ToString(),
                           usdAmt.ToString(), false, "USD");

                        // The returned list is read with index 0 as the payment number and index 1
                        // as the amount, so it must hold at least two elements. A row is
                        // considered only for a positive amount and a non-blank number.
                        if (prePaidEscrow1[1].ConvertToDecimal() > 0 && StringUtil.isNotBlank(prePaidEscrow1[0]))
                        {
                            // Rows without a pay type are dropped from the new list, but totalFxP
                            // sums the amounts of every grid row, including the dropped ones.
                            var paymentVos1 = payCollModel.paymentVos.Where(a => StringUtil.isNotBlank(a.PayType)).ToList().ToVOs();
                            var totalFxP = payCollModel.paymentVos.Sum(a => a.PaymentAmount.ConvertToDecimal());

                            if (paymentVos1 == null)
                            {
                                paymentVos1 = new List<PaymentVo>();
                            }

                            if (prePaidEscrow1[1].ConvertToDecimal() > 0 && StringUtil.isNotBlank(prePaidEscrow1[0]))
                            {
                                // The pre-paid row is appended only when its amount exceeds what
                                // the grid already totals. For example, a plan amount of 200 over
                                // grid rows totalling 150 adds the row, and a grid total of 250
                                // does not. In both cases the grid is replaced, so blank rows
                                // disappear.
                                if (prePaidEscrow1[1].ConvertToDecimal() > totalFxP)
                                {
                                    var paymentVo = new PaymentVo();
                                    if (isOutOfState)
                                        paymentVo.PayType = "UIOPR";
                                    else
                                        paymentVo.PayType = "UIIPR";
                                    // The pre-paid row gets DisDeleteChk true. DeleteChk is also
                                    // true, because this branch runs only for a positive amount.
                                    paymentVo.DisDeleteChk = true;
                                    paymentVo.PaymentNo = prePaidEscrow1[0];
                                    paymentVo.PaymentAmount = prePaidEscrow1[1];
                                    paymentVo.DeleteChk = (paymentVo.PaymentAmount.ConvertToDecimal() > 0) ? true : false;
                                    paymentVos1.Add(paymentVo);
                                }
                            }
                            payCollModel.paymentVos = paymentVos1.ToVMs();
                            usdAmt = usdAmt - (prePaidEscrow1[1].ConvertToDecimal());
                        }

                    }

                    // The CAD grid is built the same way as the USD grid, using CI child rows and
                    // the CICRD and CIDEC card types, but only in Canadian jurisdictions.
                    // Elsewhere paymentVosCAD is filled with a default row near the end.
                    if (Constants.IsCanadianJurisdiction)
                    {
                        var tmpCGrdViewListCAD = new List<PaymentVo>();
                        checkIfCreditCardPaymentHasBeenDoneOnMISide(webContext, payCollModel, parentpayid,
                                tmpCGrdViewListCAD, true, ref applyCCPayment, ref appErrors1);

                        var webPaymntDtos1 = _paymentQueryService.getWebPaymentByPayRefNbr(parentpayid);

                        var webUrlValue1 = _ServiceUtil.getCelticDecrypted(Constants.AppUtil.getQueryStringValue("WebPayment") == null ? string.Empty : Constants.AppUtil.getQueryStringValue("WebPayment"));

                        strcreditcardPayment = "";
                        foreach (var webPayDetail in webPaymntDtos1)
                        {
                            if ( webPayDetail != null && StringUtil.isNotBlank(webPayDetail.Auth) && StringUtil.equalsIgnoreCaseOr(webPayDetail.PayStatInd, "V", "B", "P") )
                            {
                                var webpayList = _paymentQueryService.getMvWebPayChildDto(webPayDetail.WebPayUid);
                                if (webpayList.Count > 0)
                                {
                                    foreach (var childdto in webpayList)
                                    {
                                        if (childdto.PayType.Contains("CI"))
                                        {
                                            if (StringUtil.equalsIgnoreCaseOr(childdto.PayType, "CICRD", "CIDEC"))
                                            {
                                                childdto.AuthCode = webPayDetail.Auth;
                                            }
                                           
                                                var tt = "false*" + childdto.PayType + "*" + childdto.AuthCode + "*" + childdto.PayAmt;
                                            
                                            strcreditcardPayment = strcreditcardPayment + tt + "%";
                                            tmpCGrdViewListCAD = _paymentQueryService.GetRowsFromgvPaymentTypeGrid(strcreditcardPayment);
                                        }
                                    }

                                }
                                totalBal = totalBal + webPayDetail.PayAmt;
                                payCollModel.IsCCOrECheckClicked = webPayDetail.PayStatInd;
                                if (webContext.IsInternal && StringUtil.equalsIgnoreCaseOr(webPayDetail.PayStatInd, "V", "B", "P"))
                                {
                                    reqProps.Add("btnbtnTransactionSection");
                                    reqProps.Add("Add");
                                    reqProps.Add("Delete");
                                }
                                else if (!webContext.IsInternal)
                                {
                                    reqProps.Add("btnbtnTransactionSection");
                                    reqProps.Add("Add");
                                    reqProps.Add("Delete");
                                }
                                // Each qualifying CAD web payment adds the ENTPAY195 message, so
                                // several qualifying payments add it several times.
                                appErrors.addAppError(new AppError(string.Format(Constants.UtilSettings
                                        .ErrorMessages(Constants.ErrorMessages.ENTPAY195)), false));
                            }
                        }

                        // Unlike the USD fallback, the CAD fallback does not check appErrors1, so
                        // posted rows are used even when the card check reported errors.
                        if (tmpCGrdViewListCAD.Count == 0 &&
                                StringUtil.isBlank(webUrlValue1))
                        {
                            tmpCGrdViewListCAD = _paymentQueryService.GetRowsFromgvPaymentTypeGrid(payCollModel.getPayTypeGridRows == null ? string.Empty : payCollModel.getPayTypeGridRows);
                            if (tmpCGrdViewListCAD == null || tmpCGrdViewListCAD.Count == 0)
                            {
                                tmpCGrdViewListCAD = addnewRowinGrid("CAD");
                            }
                        }

                        var pyaColVoCAD = payCollModel.ToPaymentCollectionVo();

                        _paymentQueryService.setAllPayTypesUs(tmpCGrdViewListCAD, pyaColVoCAD, webContext.ToSessionContext(), "CAD", false);


                        payCollModel.setModelFromVo(payCollModel, pyaColVoCAD);
                        
                        payCollModel.paymentVosCAD = tmpCGrdViewListCAD.ToVMs();

                        // External users always lose CICSH, CICEF, CICHQ and CIDEC from the CAD
                        // options, and they also lose CIISC when the first invoice row is
                        // PRE-PAID.
                        if (!webContext.IsInternal)
                        {
                            if (payCollModel.paymentVosCAD != null && payCollModel.paymentVosCAD.Count() > 0 && payCollModel.paymentVosCAD[0].AllPayTypesCAD.Count() > 0 && payCollModel.AllPayTypesCAD != null)
                            {
                                if (payCollModel.invoiceVOs != null && payCollModel.invoiceVOs.Count() > 0)
                                {
                                    string pgmtArea = payCollModel.invoiceVOs[0].PgmArea;
                                    if (pgmtArea.Contains("PRE-PAID"))
                                    {
                                        payCollModel.AllPayTypesCAD.Remove(payCollModel.AllPayTypesCAD.Where(x => x.Value == "CIISC").FirstOrDefault());
                                        payCollModel.AllPayTypesCAD.Remove(payCollModel.AllPayTypesCAD.Where(x => x.Value == "CICSH").FirstOrDefault());
                                        payCollModel.AllPayTypesCAD.Remove(payCollModel.AllPayTypesCAD.Where(x => x.Value == "CICEF").FirstOrDefault());
                                        payCollModel.AllPayTypesCAD.Remove(payCollModel.AllPayTypesCAD.Where(x => x.Value == "CICHQ").FirstOrDefault());
                                        payCollModel.AllPayTypesCAD.Remove(payCollModel.AllPayTypesCAD.Where(x => x.Value == "CIDEC").FirstOrDefault());

                                    }
                                    else
                                    {
                                        payCollModel.AllPayTypesCAD.Remove(payCollModel.AllPayTypesCAD.Where(x => x.Value == "CICSH").FirstOrDefault());
                                        payCollModel.AllPayTypesCAD.Remove(payCollModel.AllPayTypesCAD.Where(x => x.Value == "CICEF").FirstOrDefault());
                                        payCollModel.AllPayTypesCAD.Remove(payCollModel.AllPayTypesCAD.Where(x => x.Value == "CICHQ").FirstOrDefault());
                                        payCollModel.AllPayTypesCAD.Remove(payCollModel.AllPayTypesCAD.Where(x => x.Value == "CIDEC").FirstOrDefault());
                                    }
                                }
                            }
                        }

                        // cadAmt sums SrvcFeeAmt, while the USD side summed SrvcFeeAmtUs.
                        var cadAmt = payCollModel.invoiceVOs.Sum(a => a.SrvcFeeAmt);
                        //if pre populate default is true and if prepaid was not added , then we need to add prepaid in our list
                        if (Constants.PopulateIRPPrePaymentDefault)
                        {
                            List<String> prePaidEscrow1 = null;

                            Boolean isOutOfState = entInvoiceDtos.Any(a => StringUtil.containsIgnoreCase(a.Description, "O/O"));
                            if (isOutOfState)
                                prePaidEscrow1 = getEscrowOrIRPPaymentPlan("CIOPR",
                               payCollModel.payerCustAccountNo.ToString(),
                               cadAmt.ToString(), false, "CAD");
                            else
                                prePaidEscrow1 = getEscrowOrIRPPaymentPlan("CIIPR",
                               payCollModel.payerCustAccountNo.ToString(),
                               cadAmt.ToString(), false, "CAD");

                            if (prePaidEscrow1[1].ConvertToDecimal() > 0 && StringUtil.isNotBlank(prePaidEscrow1[0]))
                            {
                                var paymentVosCAD1 = payCollModel.paymentVosCAD.Where(a => StringUtil.isNotBlank(a.PayType)).ToList().ToVOs();
                                var totalFxP = payCollModel.paymentVosCAD.Sum(a => a.PaymentAmount.ConvertToDecimal());

                                if (paymentVosCAD1 == null)
                                {
                                    paymentVosCAD1 = new List<PaymentVo>();
                                }
                                if (prePaidEscrow1[1].ConvertToDecimal() > 0 && StringUtil.isNotBlank(prePaidEscrow1[0]) && !payCollModel.invoiceVOs[0].PgmArea.Contains("PRE-PAID"))
                                {
                                    if (prePaidEscrow1[1].ConvertToDecimal() > totalFxP)
                                    {
                                        var paymentVo = new PaymentVo();
                                        if (isOutOfState)
                                            paymentVo.PayType = "CIOPR";
                                        else
                                            paymentVo.PayType = "CIIPR";

                                        paymentVo.PaymentNo = prePaidEscrow1[0];
                                        paymentVo.PaymentAmount = prePaidEscrow1[1];
                                        paymentVo.DeleteChk = (paymentVo.PaymentAmount.ConvertToDecimal() > 0) ? true : false;
                                        paymentVosCAD1.Add(paymentVo);
                                    }
                                }
                                payCollModel.paymentVosCAD = paymentVosCAD1.ToVMs();
                            }
                        }
                    }
                    //computing prepaid amount
                    var prepaidAmountInUs = 0.00M;
                    // In the code below, prepaidAmountInUs accumulates the CI escrow amount and
                    // feeds availablePrePaidCad, while prepaidAmountInCa accumulates the UI escrow
                    // amount and feeds availablePrePaidUsd.
                    var prepaidAmountInCa = 0.00M;
                    var availablePrePaidCad = 0.00M;
                    var availablePrePaidUsd = 0.00M;
                    // When PrePaidPrePopulate is "Y", the applied escrow amounts are also capped
                    // by the total due in each currency.
                    var prepaidEscrowEscrowDefault = Constants.UtilSettings.PrePaidPrePopulate;
                    var faxPaymentList1 = new List<MvFinPayMethodDto>();
                    // Only the first CI entry and the first UI entry of the pre-paid escrow list
                    // are used. Any further entries with the same prefix are ignored.
                    if (escrowPaymentList.Count > 0)
                    {
                        //take CA escrow
                        var tmpCadEscrow = escrowPaymentList.ToList().Where(a => a.EscrowPayType.StartsWith("CI"))
                        .FirstOrDefault();

                        //take US escrow
                        var tmpUsEscrow = escrowPaymentList.ToList().Where(a => a.EscrowPayType.StartsWith("UI")).FirstOrDefault();

                        paymentFin = new MvFinPayMethodDto();
                        if (tmpCadEscrow != null)
                        {
                            // Only a positive credit is applied, with the same service-fee cap as
                            // above. dictChildPays.Add throws if this pay type was already added
                            // from the MV_CUST_CR_ESCROW list.
                            if (tmpCadEscrow.CrAmtCur > 0)
                            {
                                if (tmpCadEscrow != null && StringUtil.isNotBlank(tmpCadEscrow.EscrowPayType)
                                 && !(StringUtil.equalsIgnoreCase(tmpCadEscrow.EscrowPayType, Constants.EscrowPaymentType.ENT)))
                                {
                                    paymentFin.PayType = tmpCadEscrow.EscrowPayType;
                                    if (usdSrvcFeeAmts.ContainsKey(tmpCadEscrow.AppType)
                                            && usdSrvcFeeAmts[tmpCadEscrow.AppType] < tmpCadEscrow.CrAmtCur)
                                    {
                                        paymentFin.PayAmt = Convert.ToDecimal(
                                                usdSrvcFeeAmts[tmpCadEscrow.AppType]);
                                        prepaidAmountInUs = prepaidAmountInUs + usdSrvcFeeAmts[tmpCadEscrow.AppType];
                                    }
                                    else
                                    {
                                        paymentFin.PayAmt = tmpCadEscrow.CrAmtCur;
                                        prepaidAmountInUs = prepaidAmountInUs + tmpCadEscrow.CrAmtCur;
                                    }

                                    paymentFin.PayRefNbr = tmpCadEscrow.EscrowNbr + "";
                                    faxPaymentList1.Add(paymentFin);
                                    dictChildPays.Add(tmpCadEscrow.EscrowPayType, tmpCadEscrow.CrAmtCur);
                                }
                            }
                        }
                        if (tmpUsEscrow != null)
                        {
                            if (tmpUsEscrow.CrAmtCur > 0)
                            {
                                if (tmpUsEscrow != null && StringUtil.isNotBlank(tmpUsEscrow.EscrowPayType)
                                 && !(StringUtil.equalsIgnoreCase(tmpUsEscrow.EscrowPayType, Constants.EscrowPaymentType.ENT)))
                                {
                                    paymentFin.PayType = tmpUsEscrow.EscrowPayType;
                                    if (usdSrvcFeeAmts.ContainsKey(tmpUsEscrow.AppType)
                                            && usdSrvcFeeAmts[tmpUsEscrow.AppType] < tmpUsEscrow.CrAmtCur)
                                    {
                                        paymentFin.PayAmt = Convert.ToDecimal(
                                                usdSrvcFeeAmts[tmpUsEscrow.AppType]);
                                        prepaidAmountInCa = prepaidAmountInCa + usdSrvcFeeAmts[tmpUsEscrow.AppType];
                                    }
                                    else
                                    {
                                        paymentFin.PayAmt = tmpUsEscrow.CrAmtCur;
                                        prepaidAmountInCa = prepaidAmountInCa + tmpUsEscrow.CrAmtCur;
                                    }

                                    paymentFin.PayRefNbr = tmpUsEscrow.EscrowNbr + "";
                                    faxPaymentList1.Add(paymentFin);
                                    dictChildPays.Add(tmpUsEscrow.EscrowPayType, tmpUsEscrow.CrAmtCur);
                                }
                            }
                        }
                        if (prepaidEscrowEscrowDefault == "Y")
                        {
                            // When the CAD total due is positive, the applied amount is the
                            // smaller of that total and the credit. For example, a total of 80
                            // with a credit of 100 applies 80.
                            if (TotalPaymentsAmountCAD > 0)   //setting Escrow amount to the pre paid fees
                            {
                                if (tmpCadEscrow != null)
                                {
                                    if (tmpCadEscrow.CrAmtCur > 0)
                                    {
                                        if (tmpCadEscrow != null && StringUtil.isNotBlank(tmpCadEscrow.EscrowPayType)
                                         && !(StringUtil.equalsIgnoreCase(tmpCadEscrow.EscrowPayType, Constants.EscrowPaymentType.ENT)) && tmpCadEscrow.CrAmtCur > 0)
                                        {
                                            paymentFin.PayType = tmpCadEscrow.EscrowPayType;
                                            if (TotalPaymentsAmountCAD < tmpCadEscrow.CrAmtCur)
                                            {
                                                paymentFin.PayAmt = TotalPaymentsAmountCAD;
                                            }
                                            else
                                            {
                                                paymentFin.PayAmt = tmpCadEscrow.CrAmtCur;
                                            }
                                            paymentFin.PayRefNbr = tmpCadEscrow.EscrowNbr + "";
                                            faxPaymentList1.Add(paymentFin);
                                        }
                                        else
                                        {
                                            var paymentFinCai = faxPaymentList1.Where(a => a.PayType.StartsWith("CI")).FirstOrDefault();
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // This branch runs when the CAD total is not positive, and
                                // totalamtCAD holds the same value here. For external users, the
                                // first CI entry in faxPaymentList1 therefore has its amount set
                                // to zero.
                                var paymentFinCai = faxPaymentList1.Where(a => a.PayType.StartsWith("CI")).FirstOrDefault();
                                if (paymentFinCai != null)
                                {
                                    if (totalamtCAD > 0)
                                    {
                                        if (prepaidAmountInUs > totalamtCAD)
                                            paymentFinCai.PayAmt = totalamtCAD;
                                        else
                                            paymentFinCai.PayAmt = prepaidAmountInUs;
                                    }
                                    else
                                        if (webContext.IsInternal == false)
                                        paymentFinCai.PayAmt = 0.0M;

                                }
                            }
                            // The USD side follows the same rules. A positive USD total caps the
                            // UI credit at that total, and otherwise external users see the first
                            // UI entry's amount set to zero.
                            if (TotalPaymentsAmount > 0)   //setting Escrow amount to the pre paid fees
                            {
                                if (tmpUsEscrow != null)
                                {
                                    if (tmpUsEscrow.CrAmtCur > 0)
                                    {
                                        if (tmpUsEscrow != null && StringUtil.isNotBlank(tmpUsEscrow.EscrowPayType)
                                         && tmpUsEscrow.CrAmtCur > 0 && !(StringUtil.equalsIgnoreCase(tmpUsEscrow.EscrowPayType, Constants.EscrowPaymentType.ENT)))
                                        {
                                            paymentFin.PayType = tmpUsEscrow.EscrowPayType;
                                            if (TotalPaymentsAmount < tmpUsEscrow.CrAmtCur)
                                            {
                                                paymentFin.PayAmt = TotalPaymentsAmount;
                                            }
                                            else
                                            {
                                                paymentFin.PayAmt = tmpUsEscrow.CrAmtCur;
                                            }
                                            paymentFin.PayRefNbr = tmpUsEscrow.EscrowNbr + "";
                                            faxPaymentList1.Add(paymentFin);
                                        }
                                        else
                                        {
                                            var paymentFinUsa = faxPaymentList1.Where(a => a.PayType.StartsWith("UI")).FirstOrDefault();

                                        }
                                    }
                                }
                            }
                            else
                            {
                                var paymentFinUsa = faxPaymentList1.Where(a => a.PayType.StartsWith("UI")).FirstOrDefault();
                                if (paymentFinUsa != null)
                                {
                                    if (totalamt > 0)
                                    {
                                        if (prepaidAmountInCa > totalamt)
                                            paymentFinUsa.PayAmt = totalamt;
                                        else
                                            paymentFinUsa.PayAmt = prepaidAmountInCa;
                                    }
                                    else
                                        if (webContext.IsInternal == false)
                                        paymentFinUsa.PayAmt = 0.0M;
                                }
                            }
                        }
                        // The available pre-paid amounts shown on the page are the credits
                        // actually applied above, after the service-fee cap.
                        availablePrePaidCad = prepaidAmountInUs;
                        availablePrePaidUsd = prepaidAmountInCa;
                    }
                else
                {
                    // Without pre-paid escrow rows, the amounts come from the first CI and first
                    // UI entries of the available escrow list, and fall back to 0.00 when an entry
                    // is missing.
                    var creditEscrowUsPayType = (escrowPaymentListAvailable.ToList().Where(a => a.EscrowPayType.StartsWith("CI"))).FirstOrDefault();
                    var creditEscrowCaPayType = (escrowPaymentListAvailable.ToList().Where(a => a.EscrowPayType.StartsWith("UI"))).FirstOrDefault();
                        availablePrePaidCad = creditEscrowUsPayType!=null? creditEscrowUsPayType.CrAmtCur:0.00m;
                        availablePrePaidUsd = creditEscrowCaPayType!=null? creditEscrowCaPayType.CrAmtCur:0.00m;
                }
                // Both pre-paid amounts are formatted with two decimals for the page.
                payCollModel.CadPrePaidAmount = availablePrePaidCad.ToString("0.00");
                payCollModel.UsdPrePaidAmount = availablePrePaidUsd.ToString("0.00");
            }
            }
            if (entInvoiceDtos.Count > 0)
            {
                foreach (var entinvoiceDto in entInvoiceDtos)
                {
                    // For each non-pre-paid IRP invoice, the supplement amount is compared with
                    // the denial total from the VELLENO GetDenialInfo call. Any difference raises
                    // ENTPAY140, and a total of zero is not checked.
                    if (entinvoiceDto.ProgramArea.Contains("IRP") && !entinvoiceDto.Description.Contains("PRE-PAID"))
                    {
                        var parentRin = 0;
                        // getDenialInfoFromIRP returns the supplement amount and sets parentRin
                        // through its ref parameter. parentRin becomes the only field of the
                        // denial info request.
                        var suppAmt = _irpPostPaymentQueryService.getDenialInfoFromIRP(entinvoiceDto.InvoiceNo, ref parentRin);
                        var lcsDenialInfo = new LcsDenialInfo();
                        UICInput uicInput = null;
                        UICOutput output = null;
                        var denialInfo = new GetDenialInfoRequest
                        {
                            parentRin = parentRin
                        };

                        // The connector call carries the signed-in user id, the GetDenialInfo
                        // operation name, the interface reference and the request object.
                        uicInput = new UICInput
                        {
                            UNAME = webContext.UserId,
                            OperationName = Constants.UICOperations.GetDenialInfo,
                            InterfaceName = Constants.UICProjectReference.VELLENOService,
                            ParameterDto = denialInfo
                        };

                        // A null output or a null response skips the comparison without adding a
                        // message. The response is cast to LcsDenialInfo, so a different response
                        // type throws InvalidCastException.
                        output = _iUICConnectorQueryService.execute(uicInput, webContext.ToSessionContext());


                        if (output != null)
                        {
                            if (output.ResponseDto != null)
                            {
                                lcsDenialInfo = (LcsDenialInfo)output.ResponseDto;
                                if (lcsDenialInfo != null)
                                {
                                    if (lcsDenialInfo.TotalAmt > 0.00M)
                                    {
                                        if (suppAmt - lcsDenialInfo.TotalAmt != 0.00M)
                                        {
                                            appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTPAY140"));
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }



            // Messages stored in webContext by earlier steps are merged into this page's errors
            // and then cleared, so each one is shown only once.
            if (Constants.AppUtil.extractMessages(webContext.AppErrors.Get()) != null)
            {
                appErrors.addAppErrors(webContext.AppErrors.Get());
                webContext.AppErrors.Clear();
            }


            // Called after every branch has finished adding names, so all collected properties are
            // disabled together.
            payCollModel.setDisableProp(reqProps);

            // For external users, a last web payment status of V adds ENTPAY195, and ENTPAY196 is
            // added on every load.
            if (!webContext.IsInternal && StringUtil.equalsIgnoreCase(payCollModel.IsCCOrECheckClicked, "V"))
            {
                appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.ENTPAY195));
            }
            if (!webContext.IsInternal)
            {
                appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.ENTPAY196));
            }
            // ModelState is filled only when at least one message was collected. Because
            // ModelState was cleared at the start, these are the only errors the view shows.
            if (Constants.AppUtil.extractMessages(appErrors) != null)
            {
                _CoreUtil.setModelErrors(appErrors, ModelState);
            }

            // Both grids are guaranteed at least one row. This matters for the CAD grid in
            // non-Canadian jurisdictions, where the CAD block above never runs.
            if (payCollModel.paymentVos == null || (payCollModel.paymentVos!=null && payCollModel.paymentVos.Count==0))
            {
                payCollModel.paymentVos = addnewRowinGrid("USD").Select(a=>new PaymentVM(a)).ToList();
            }
            if (payCollModel.paymentVosCAD == null || (payCollModel.paymentVosCAD!=null && payCollModel.paymentVosCAD.Count==0))
            {
                payCollModel.paymentVosCAD = addnewRowinGrid("CAD").Select(a=>new PaymentVM(a)).ToList();

            }

            // For external users, addnewRowinGridForExternal is called for the CAD grid and then
            // for the USD grid after both grids are final.
            if (!webContext.IsInternal)
            {
                var paymentVos1= payCollModel.paymentVosCAD.Select(a => a.ToPaymentVo()).ToList();
                 addnewRowinGridForExternal(payCollModel,"CAD",null,null);

                var paymentVos2 =payCollModel.paymentVos.Select(a => a.ToPaymentVo()).ToList();
                 addnewRowinGridForExternal(payCollModel,"USD",null,null);
            }

            // The view name comes from the PaymentCollectionPage entry of
            // ControllerConstants.DisplayPage, and the view receives the same model instance that
            // was passed in.
            return View(ControllerConstants.DisplayPage.PaymentCollectionPage.ToString(), payCollModel);
        }


    }
}
