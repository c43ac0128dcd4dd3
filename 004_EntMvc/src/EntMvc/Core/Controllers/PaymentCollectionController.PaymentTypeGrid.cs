/*
 * Builds and refreshes the pay-type grid on the payment-collection page and reports the outcome of
 * a card payment, returning JSON for the page's scripts. The two grid actions either parse rows
 * from a posted grid string or start from the single blank row made by addnewRowinGrid, then
 * flatten each row into a string array whose pay-type texts and values are comma-joined from the
 * first row. PrePopulateStoredCreditAndPrePaid unpacks one comma-separated argument and passes it
 * to getEscrowOrIRPPaymentPlan, which looks up available escrow or credit entries for an account.
 * creditCardPaymentPassOrFail turns the stored web-payment record into one status letter plus
 * messages, and getWebPaymetPayTypeList rebuilds grid rows from authorised web payments. State
 * shared between requests lives in webContext: cart id, web pay ids, invoice numbers and pending
 * errors.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using EntServiceLayer.Standard.Service;
using EntServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Service;
using GenServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Util;
using Microsoft.AspNetCore.Mvc;
using Utility.Core.MVC;
using Utility.Core.Models;
using Utility.Core.Util;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;
using Utility.Standard.Vo;
using static System.Net.WebRequestMethods;
using File = System.IO.File;

namespace EntMvc.Core.Controllers

{
    public partial class PaymentCollectionController : BaseController
    {

       
        /// <summary>
        /// Answers a DataTables-style request for the pay-type grid: rows come from the posted
        /// GetPayTypeGridRows field, or one blank row when parsing yields none, and the reply
        /// carries sEcho plus row counts.
        /// </summary>
        public ActionResult bindGVPaymentTypeUS(JQueryDataTableParamModel param)
        {
            int cartId = 0;
            int vSessionId = 0;
            int rowCounter = -1;
            // The form value is the serialized grid text, handed unchanged to
            // GetRowsFromgvPaymentTypeGrid, which turns it into PaymentVo rows.
            string getPayTypeGridRows = this.Request.Form["GetPayTypeGridRows"].ToString();
            
            List<MvFinPayMethodDto> mvFinPayMethodDtos = null;
            MvFinPayMethodDto mvFinPayMethodDto = null;
            List<String> dropDownList = new List<String>();

            cartId = this.webContext.CartId;
            if (cartId != 0)
            {
                vSessionId = _paymentQueryService.getPayRefIdGivenCartId(cartId);
                mvFinPayMethodDtos = _paymentQueryService.getPaymentListByFinTransId(vSessionId);
            }
            else
            {
                vSessionId = _paymentQueryService.getPayRefIdGivenCartId(cartId);
                mvFinPayMethodDtos = new List<MvFinPayMethodDto>();
                mvFinPayMethodDtos.Add(mvFinPayMethodDto);
            }
            List<CdPayTypeDto> cdPayTypeDtos = _CdTabQueryService.getPayTypeDtos(this.webContext.ToSessionContext());
            for (int i = 0; i < cdPayTypeDtos.Count; i++)
            {
                
                dropDownList.Add(cdPayTypeDtos[i].PayType);
            }

            List<PaymentVo> renList = null;
            //pull the grid
            renList = this._paymentQueryService.GetRowsFromgvPaymentTypeGrid(getPayTypeGridRows);

            // The fallback ensures that renList[0] exists, because both joins below read the
            // pay-type list from the first row only.
            if (renList == null || renList.Count == 0)
            {
                  renList = addnewRowinGrid("USD");
            }
            rowCounter = renList.Count;
            // Texts and values are joined in the same order, so item i of allPayTypes pairs with
            // item i of allPayTypesValues; for example, texts A,B and values 1,2 give "A,B" and
            // "1,2".
            string allPayTypes = string.Join(",", renList[0].AllPayTypes.Select(x => x.Text));

            string allPayTypesValues = string.Join(",", renList[0].AllPayTypes.Select(x => x.Value));
            // Each row becomes six strings in a fixed column order: delete flag, all pay-type
            // texts, payment number or empty, amount or empty, all pay-type values, then the row's
            // chosen pay type. The client reads them by position.
            var result = from t in renList
                         select new[]
                               {
                                 t.DeleteChk.ToString(), allPayTypes , t.PaymentNo == null ?string.Empty : t.PaymentNo.ToString(),t.PaymentAmount == null ? string.Empty : t.PaymentAmount.ToString(), allPayTypesValues, t.PayType
                               };
            // sEcho is echoed back unchanged so the grid can match the reply to its request, and
            // both totals equal the row count because there is no server-side paging.
            return Json(new { sEcho = param.sEcho, iTotalRecords = rowCounter, iTotalDisplayRecords = rowCounter, aaData = result });
        }

        /// <summary>
        /// Returns a list holding exactly one PaymentVo with an empty PayType. For internal users
        /// it is added directly; for external users the list is still empty, so the Count &gt; 0
        /// test fails and the Count == 0 test adds the row.
        /// </summary>
        private List<PaymentVo> addnewRowinGrid(string currencyType)
        {
            List<PaymentVo> renList = new List<PaymentVo>();
            PaymentVo nregRenVo = new PaymentVo();
            nregRenVo.PayType = String.Empty;

            if (this.webContext.IsInternal)
            {
                renList.Add(nregRenVo);
            }
            else
            {
                if (renList.Count > 0 && renList[0].PayType != nregRenVo.PayType)
                {
                    renList.Add(nregRenVo);
                }
                // create a temp pay type reg for external people
                if (renList.Count == 0)
                {
                    renList.Add(nregRenVo);
                }
            }

            return renList;
        }
        /// <summary>
        /// called from function PrePopulateStoredCreditAndPrePaid
        /// </summary>
        /// <param name="payType_Can_Total"></param>
        /// <returns></returns>
        public JsonResult PrePopulateStoredCreditAndPrePaid(string payType_Can_Total)
        {
            List<int> cartsLists = new List<int>();
            // The argument holds six comma-separated fields in this order: pay type, account
            // number, total, negative-escrow flag, currency, status, e.g.
            // "UIESCIRP,1001,12.5,True,USD,A". Fewer than six fields throws
            // IndexOutOfRangeException.
            string paytype = payType_Can_Total.Split(',')[0];
            string accountNumber = payType_Can_Total.Split(',')[1];
            string total = payType_Can_Total.Split(',')[2];
            // The comparison is exact and case-sensitive, so only "True" sets the flag; "true" or
            // "1" gives false.
            bool isNegativeEscrow = (payType_Can_Total.Split(',')[3] =="True") ? true:false;
            string currencyType = payType_Can_Total.Split(',')[4];
            string status = payType_Can_Total.Split(',')[5];
            List<string> tempList = getEscrowOrIRPPaymentPlan(paytype, accountNumber, total, isNegativeEscrow, currencyType);
            // The status field skips the lookup and is added last, so the client gets five
            // entries: two result values, the pay type, the currency, then the status.
            tempList.Add(status);
            return Json(tempList);
        }
        /// <summary>
        /// Always returns four strings. The first two are the negative-due label and amount, or the
        /// escrow number and an amount or blank, or two blanks. The last two are the pay type and
        /// currency, echoed back so the caller can match the reply to its row.
        /// </summary>
        public List<string> getEscrowOrIRPPaymentPlan(string payType, string accountNo, string total, bool isNegEsc, string currencyType)
        {
            List<int> cartIds = new List<int>();
            string result = "";
            string[] cartIdss = result.Split(',');
            List<string> tempList = new List<string>();
            List<string> result1 = new List<string>();
            for (int i = 0; i < cartIdss.Length; i++)
            {
                tempList.Add(cartIdss[i]);
            }
            List<string> me = new List<string>();
            // The lookup receives the pay type wrapped in a one-item list.
            me.Add(payType);

            //Withoutthis condition it will always get the latest crEscr entry. Since we just do the validations,
            //the shoutover process is not done yet and the CrEscr entry is still at 'A' As of now , shoutover process is disabled on the website.
            if (webContext.CartId > 0 && StringUtil.equalsIgnoreCaseOr(payType, "UIIPR", "CIIPR", "UIOPR", "CIOPR"))
            {
                // Only for these four pay types with a cart set are cartIds filled, using the
                // SessionNbr of each invoice in the cart; otherwise the lookup gets an empty list.
                List<EntInvoiceDto> renInvoicedto= _paymentQueryService.getMvInvoiceDtosGivenCartId(webContext.CartId, webContext.ToSessionContext());
                cartIds = renInvoicedto.Select(a => a.SessionNbr).ToList();
            }
            // Only element [0] of the returned list supplies the escrow number and the amount used
            // in the comparison below, so the order of the returned list decides the result.
            List<MvCustCrEscrowDto> mvCustCrEscrowDtos =_paymentQueryService.getMaxAvailableProcessedCustCrEscrowDtoList(StringUtil.ConvertToInt(accountNo), tempList, cartIds, me, Utility.Standard.Util.Constants.paymentStatusInd.AVIALABLE, false);
            
            if (mvCustCrEscrowDtos.Count > 0 || isNegEsc)
            {
                // The negative-due path applies only to UIESCIRP and CIESCIRP. With the flag set
                // and any other pay type, the next branch runs if entries exist; otherwise two
                // blanks are added.
                if (isNegEsc && StringUtil.equalsIgnoreCaseOr(payType, "UIESCIRP", "CIESCIRP"))
                {
                    Decimal negAmt = 0;
                    result1.Add(Utility.Standard.Resources.AppResources.lblNegDue);
                    // The total is shown as given, formatted to two places: once converted to 12.5
                    // it becomes "12.50".
                    negAmt = StringUtil.ConvertToDecimal(total);
                    result1.Add(negAmt.ToString("0.00"));
                }
                else if (mvCustCrEscrowDtos.Count > 0)
                {
                    int escrowNbr= mvCustCrEscrowDtos[0].EscrowNbr;
                    result1.Add(escrowNbr.ToString());//---got the escrow no
                    decimal total1 = StringUtil.ConvertToDecimal(total);
                    // Math.Round with no mode uses banker's rounding, so 10.125 becomes 10.12 and
                    // 10.135 becomes 10.14 before the comparison.
                    total1 = Math.Round(total1, 2);
                    decimal crAmt = mvCustCrEscrowDtos[0].CrAmtCur;

                    decimal finalCrAmt = mvCustCrEscrowDtos.Sum(a => a.CrAmtCur);
                    // When the total is below the first entry's amount, the total is shown (total
                    // 40, credit 100 gives "40.00"), or a blank when the total is zero or
                    // negative. Otherwise the credit amount is shown (total 150, credit 100 gives
                    // "100.00").
                    if (total1 < crAmt)
                    {
                        if (total1 > 0)
                        {
                            // Either arm of this pay-type test adds the rounded total formatted to
                            // two places.
                            if (!StringUtil.equalsIgnoreCaseOr(payType, "CIISC", "UIISC", "CIOSC", "UIOSC", "UIIPR", "CIIPR", "UIOPR", "CIOPR"))
                            {
                                result1.Add(total1.ToString("0.00"));

                            }
                            else
                            {
                                result1.Add(total1.ToString("0.00"));

                            }
                        }
                        else
                        {
                            result1.Add(" ");
                        }
                    }
                    else
                    {
                        // Either arm of this pay-type test adds the first entry's credit amount
                        // formatted to two places.
                        if (!StringUtil.equalsIgnoreCaseOr(payType, "UIIPR", "CIIPR", "UIOPR", "CIOPR"))
                        {
                            result1.Add(crAmt.ToString("0.00"));
                        }
                        else
                        {
                            result1.Add(crAmt.ToString("0.00"));

                        }
                    }
                }
                else
                {
                    result1.Add(" ");
                    result1.Add(" ");
                }
            }
            else
            {
                result1.Add(" ");
                result1.Add(" ");
            }
            result1.Add(payType);
            result1.Add(currencyType);
            return result1;
        }

        public JsonResult AddNewRowInGVPaymentType(string currencyType, string getPayTypeGridRows, string paymentNo)
        {
            int rowCounter = 0;
            List<PaymentVo> renList = null;
            List<PaymentVo> payTypeDropDownList = new List<PaymentVo>();
            // Rows in the posted grid text are caret-separated, and only the first piece is
            // checked for blankness.
            string[] getPayTypeGridRowsStringArray = getPayTypeGridRows.Split('^');

            AppErrors outappErr = new AppErrors();

            // renList is set only when the first caret-separated field is not blank. When it is
            // blank, no rows are returned.
            if (StringUtil.isNotBlank(getPayTypeGridRowsStringArray[0]))
            {
                // Starts from the one blank row and lets setAllPayTypesUs fill its pay-type lists
                // for the given currency, so the client receives an empty line with full dropdown
                // data.
                renList = addnewRowinGrid(currencyType);
                this._paymentQueryService.setAllPayTypesUs(renList, null, this.webContext.ToSessionContext(), currencyType, false, "");
            }
            if (renList == null)
            {
                return Json(new { RowIDandNames = new List<string[]>() });
            }
            rowCounter = renList.Count;
            // "CAD" picks the CAD list; any other value, including "USD", uses AllPayTypes.
            List<ListItemVo> allPayTypeslist = (currencyType == "CAD") ? renList[0].AllPayTypesCAD : renList[0].AllPayTypes;
            string allPayTypes = string.Join(",", allPayTypeslist.Select(x => x.Text));
            string allPayTypesValues = string.Join(",", allPayTypeslist.Select(x => x.Value));
            
            // Same six columns as the bound grid plus a seventh for the currency, so a newly added
            // row records which currency list it was built from.
            var result = from t in renList
                         select new[]
                               {
                                 t.DeleteChk.ToString(), allPayTypes ,t.PaymentNo == null ?string.Empty : t.PaymentNo.ToString(),t.PaymentAmount == null ? string.Empty : t.PaymentAmount.ToString(), allPayTypesValues, t.PayType, currencyType
                               };
            

            // Both this path and the empty path use the key RowIDandNames, so the client reads a
            // single reply shape.
            return
            Json(new
            {
               
                RowIDandNames = result
            }

            );
        }

        /// <summary>
        /// Picks the delivery target from the output mode after trimming it, case-insensitively:
        /// "P" gives the selected printer value, "E" the e-mail id, "F" the fax number. Any other
        /// mode gives an empty string, and outPutModelSelect must not be null because Trim is
        /// called on it.
        /// </summary>
        private string getDeliveryDetails(PaymentCollectionModel payCollModel)
        {
            string deliveryDetails = string.Empty;

            if (StringUtil.equalsIgnoreCase(payCollModel.outPutModelSelect.Trim(), "P"))
            {

                deliveryDetails = payCollModel.printSelectedValue.Trim();
            }
            else if (StringUtil.equalsIgnoreCase(payCollModel.outPutModelSelect.Trim(), "E"))
            {

                deliveryDetails = payCollModel.emailId.Trim();

            }
            else if (StringUtil.equalsIgnoreCase(payCollModel.outPutModelSelect.Trim(), "F"))
            {
                // Unlike the other two targets, the fax number is returned untrimmed.
                deliveryDetails = payCollModel.TAFaxNo;
            }
          
            return deliveryDetails;
        }
        public ActionResult Index()
        {
            return View();
        }

        /// <summary>
        /// Detail is caret-separated: [0] account number, [1] consumer account number, [2] done
        /// flag, [3] "F" when the payment was stopped. The stored web-payment record decides the
        /// status letter: "D" after a decline or error, "P" or "V" once validated, "W" for waiting.
        /// </summary>
        public JsonResult creditCardPaymentPassOrFail(string Detail, string IsPaymentDone, string currencyType)
        {
            AppErrors outAppErr = new AppErrors();
            string paymentStatus = "";
            int rowCounter = 0;
            List<PaymentVo> renList = null;
            List<PaymentVo> payTypeDropDownList = new List<PaymentVo>();
            string allPayTypes = string.Empty;

            string allPayTypesValues = string.Empty;

            List<Utility.Standard.Dto.Enterprise.MvInvPayDto> renInvoicePaymentdtos = null;

            string accountNumber = string.Empty;
            string consumerAccountNumber = string.Empty;
            // Invoice numbers are reset on every call, so webContext only ever holds the invoices
            // of the payment checked last.
            webContext.InvoiceNbrs = new List<int>();
            bool isFail = false;
            MvWebPayDto mvWebPaymentDto = null;
           
            try
            {
                // The record is found through webContext.WebPayIds; when none is found the status
                // becomes "W" and no message is added.
                mvWebPaymentDto = _paymentQueryService.getMvWebPayDto(webContext.WebPayIds);

                if (mvWebPaymentDto != null)
                {
                    // The passed IsPaymentDone is replaced by Detail field 2. With fewer than four
                    // fields the indexing throws, and the catch below turns that into the generic
                    // error message.
                    IsPaymentDone = Detail.Split('^')[2];
                    isFail = Detail.Split('^')[3] == "F" ? true : false;

                    if (StringUtil.equalsIgnoreCaseOr(mvWebPaymentDto.PayStatInd.Trim(), "D", "E"))
                    {
                        paymentStatus = "D";

                        // Pending errors are moved out of webContext and then cleared, so they are
                        // reported once and mark the payment as failed.
                        if (Utility.Standard.Util.Constants.AppUtil.extractErrors(webContext.AppErrors.Get()) != null)
                        {
                            isFail = true;
                            outAppErr.addAppErrors(webContext.AppErrors.Get());
                            webContext.AppErrors.Clear();
                        }

                        if (mvWebPaymentDto != null)
                        {
                            // An auth of "D" or "C" replaces every message collected so far,
                            // including those just moved from webContext, with one IRPWEBP49
                            // message naming the decline or cancellation.
                            if (StringUtil.equalsIgnoreCaseOr(mvWebPaymentDto.Auth, new String[] { "D" }))
                            {
                                outAppErr = new AppErrors();
                                outAppErr.addAppError(
                                        Utility.Standard.Util.Constants.UtilSettings.ApplicationMessages(Utility.Standard.Util.Constants.ErrorMessages.IRPWEBP49, new String[] { Utility.Standard.Resources.AppResources.lblDeclined }));

                            }
                            else if (mvWebPaymentDto != null && StringUtil.equalsIgnoreCaseOr(mvWebPaymentDto.Auth, new String[] { "C" }))
                            {
                                outAppErr = new AppErrors();
                                outAppErr.addAppError(
                                        Utility.Standard.Util.Constants.UtilSettings.ApplicationMessages(Utility.Standard.Util.Constants.ErrorMessages.IRPWEBP49, new String[] { Utility.Standard.Resources.AppResources.lblCancelled }));

                            }
                        }


                    }
                    else if (StringUtil.equalsIgnoreCaseOr(mvWebPaymentDto.PayStatInd.Trim(), "V", "P"))
                    {

                        // A validated or processed record is checked against its invoice payments,
                        // and every invoice id found is stored in webContext.InvoiceNbrs.
                        renInvoicePaymentdtos = _CartQueryService.getInvPayDtosGivenPayRefId(mvWebPaymentDto.PayRefId);

                        if (renInvoicePaymentdtos != null && renInvoicePaymentdtos.Count > 0)
                        {
                            List<int> invoiceNbrs = webContext.InvoiceNbrs;
                            invoiceNbrs.AddRange(renInvoicePaymentdtos.Select(x => x.InvId));
                            webContext.InvoiceNbrs = invoiceNbrs;
                            // When every invoice payment is "P", the record's own indicator ("V"
                            // or "P") becomes the status. Otherwise the status is "V" only when
                            // the done flag is "V"; else it stays unset, so neither region below
                            // runs.
                            if (renInvoicePaymentdtos.All(a => a.InvPayStat == "P"))
                            {
                                paymentStatus = mvWebPaymentDto.PayStatInd;
                            }
                            else if (StringUtil.equalsIgnoreCase(IsPaymentDone, "V"))
                            {
                                paymentStatus = "V";
                            }
                        }
                        else
                        {
                            // A validated record with no invoice payments yet is reported as
                            // waiting.
                            paymentStatus = "W";
                        }
                    }
                    else if (StringUtil.equalsIgnoreCase(mvWebPaymentDto.PayStatInd.Trim(), "W"))
                    {
                        paymentStatus = "W";
                    }
                    else if (StringUtil.equalsIgnoreCase(mvWebPaymentDto.PayStatInd.Trim(), "P"))
                    {
                        paymentStatus = "P";
                    }
                }
                else
                {
                    paymentStatus = "W";
                }

                #region Validated Payments
                if (StringUtil.equalsIgnoreCaseOr(paymentStatus, "P", "V"))
                {
                    if (StringUtil.isNotBlank(Detail))
                    {
                        accountNumber = Detail.Split('^')[0];
                        consumerAccountNumber = Detail.Split('^')[1];
                        IsPaymentDone = Detail.Split('^')[2];
                    }
                    // Unless the client already marked the payment "Done", a fresh blank row is
                    // filled with pay types for the currency, so the reply carries dropdown data
                    // and a confirmation message naming the pay type, amount and auth code.
                    if (!StringUtil.equalsIgnoreCase(IsPaymentDone, "Done"))
                    {
                        // grab the payment line and then send a jQuery object.
                        AppErrors appErr = new AppErrors();

                        renList = addnewRowinGrid(string.Empty);
                        this._paymentQueryService.setAllPayTypesUs(renList, null, this.webContext.ToSessionContext(), currencyType, false, "");
                        rowCounter = renList.Count;

                        string payType;
                        if (currencyType == "CAD")
                        {
                            allPayTypes = string.Join(",", renList[0].AllPayTypesCAD.Select(x => x.Text));
                            allPayTypesValues = string.Join(",", renList[0].AllPayTypesCAD.Select(x => x.Value));
                            // If no pay-type entry has the record's PayType as its value,
                            // FirstOrDefault returns null and reading Text throws, which the catch
                            // turns into the generic error.
                            payType = renList[0].AllPayTypesCAD.FirstOrDefault(x => x.Value == mvWebPaymentDto.PayType).Text;
                        }
                        else
                        {
                            allPayTypes = string.Join(",", renList[0].AllPayTypes.Select(x => x.Text));
                            allPayTypesValues = string.Join(",", renList[0].AllPayTypes.Select(x => x.Value));
                            payType = renList[0].AllPayTypes.FirstOrDefault(x => x.Value == mvWebPaymentDto.PayType).Text;
                        }

                        // Builds a format with at least two decimals that keeps any extra digits:
                        // 12 and 12.5 give "0.00" (12.00, 12.50), 12.345 gives "0.000". Because
                        // the split is on '.', a culture that writes a comma yields one part and
                        // "0.00".
                        string format = "0.";
                        string[] check = mvWebPaymentDto.PayAmt.ToString().Split('.');

                        if (check.Length > 1)
                        {
                            int numDigits = check[1].Length;

                            if (numDigits == 1)
                            {
                                format += "00";
                            }
                            else
                            {
                                for (int j = 0; j < check[1].Length; j++)
                                {
                                    format += "0";
                                }
                            }

                        }
                        else
                        {
                            format += "00";
                        }

                        if (mvWebPaymentDto != null)
                        {
                            // The message is wrapped in <b> tags so the page shows it in bold;
                            // external users also get the ENTPAY131 message.
                            outAppErr.addAppError("<b>" + Utility.Standard.Util.Constants.UtilSettings.ApplicationMessages("ENTPAY83", new String[] { payType, mvWebPaymentDto.PayAmt.ToString(format), mvWebPaymentDto.Auth }).getMessage() + "</b>");
                            if (!webContext.IsInternal)
                            {
                                outAppErr.addAppError(Utility.Standard.Util.Constants.UtilSettings.ApplicationMessages("ENTPAY131").getMessage());
                            }
                        }
                    }
                    else
                    {
                        // For a payment already marked "Done", only the ENTPAY141 message with the
                        // interface type and auth code is returned.
                        outAppErr.addAppError(
                        new AppError(
                            Utility.Standard.Util.Constants.UtilSettings.ApplicationMessages("ENTPAY141", new String[] { mvWebPaymentDto.InterfaceType, mvWebPaymentDto.Auth }).getMessage(), false));
                    }
                }
                #endregion
                #region Cancelled Check
                // CA Modifications for Cancelled Checks
                else if (StringUtil.equalsIgnoreCase(paymentStatus, "D") && !isFail)
                {
                    // A declined status without a stop flag adds ENTPAY82 only when auth is
                    // neither "C" nor "D", since those two already have their own message from
                    // above.
                    if (mvWebPaymentDto != null && !StringUtil.equalsIgnoreCaseOr(mvWebPaymentDto.Auth, new String[] { "C", "D" }))
                    {
                        outAppErr.addAppError(Utility.Standard.Util.Constants.UtilSettings.ApplicationMessages("ENTPAY82").getMessage());
                    }
                }
                #endregion
            }
            catch (Exception wpe)
            {
                // Any exception is logged as fatal and reported as one generic message; the JSON
                // below is still returned with whatever status had been set before the failure.
                logger.fatal("Exception in PaymentCollectionController.creditCardPaymentPassOrFail(). Exception :" + wpe, wpe);
                outAppErr.addAppError(new AppError("An error occurred while checking the payment status."));
            }

           
            // auth, amount and PayType come through the null-conditional operator, so they are
            // null when no record was found. The amount always uses two decimals here, unlike the
            // message format.
            var result = Json(new
            {
                currencyType = currencyType,
                paymentStatus = paymentStatus,
                appErrors = Utility.Standard.Util.Constants.AppUtil.extractString(outAppErr),
                allPayTypes = allPayTypes,
                allPayTypesValues = allPayTypesValues,
                auth=mvWebPaymentDto?.Auth,
                amount=mvWebPaymentDto?.PayAmt.ToString("0.00"),
                PayType = mvWebPaymentDto?.PayType,
                IsPaymentStopped = isFail ? "Y" : "N"
            }

            );
            return result;
        }
        /// <summary>
        /// Collects grid rows from the web payments of a pay reference number. A payment is used
        /// only when its PayType contains "CI" for a CAD payment or "UI" for USD, its auth is not
        /// blank, and its status is "V" or "P". Any other currency yields an empty list, and
        /// isAlreadyPaid is left as passed.
        /// </summary>
        private List<PaymentVo> getWebPaymetPayTypeList(PaymentCollectionModel payCollModel, WebSessionContext webContext, int payRefNo, ref bool isAlreadyPaid)
        {
            List<PaymentVo> renPaymetPayTypeList = new List<PaymentVo>();
            decimal totalPaymtAmt = 0;
            List<MvWebPayDto> renMvWebPaymentDto = _paymentQueryService.getWebPaymentByPayRefNbr(payRefNo);


            //start of webpayment data decryption
            string webPaymentData = _ServiceUtil.getCelticDecrypted(Utility.Standard.Util.Constants.AppUtil.getQueryStringValue("WebPayment") == null ? string.Empty : Utility.Standard.Util.Constants.AppUtil.getQueryStringValue("WebPayment"));

            bool isCurrencyTypeMatch=false;
            foreach (MvWebPayDto mvWebPaymentDto in renMvWebPaymentDto)
            {
                // The flag is reset for every record, so a match on one payment does not carry
                // over to the next.
                isCurrencyTypeMatch = false;
                if (StringUtil.equalsIgnoreCase(payCollModel.CreditCardPaymentCurrencyType, "CAD") && StringUtil.contains(mvWebPaymentDto.PayType, "CI"))
                {
                    isCurrencyTypeMatch = true;
                }
                else if (StringUtil.equalsIgnoreCase(payCollModel.CreditCardPaymentCurrencyType, "USD") && StringUtil.contains(mvWebPaymentDto.PayType, "UI"))
                {
                    isCurrencyTypeMatch = true;
                }
                if (isCurrencyTypeMatch)
                {
                    if (mvWebPaymentDto != null && StringUtil.isNotBlank(mvWebPaymentDto.Auth) && StringUtil.equalsIgnoreCaseOr(mvWebPaymentDto.PayStatInd, "V", "P"))
                    {
                        List<MvWebPayChildDto> listDto = _paymentQueryService.getMvWebPayChildDto(mvWebPaymentDto.WebPayUid);

                        if (listDto != null)
                        {
                            // Only child rows with the same status indicator as their parent
                            // payment are turned into grid rows.
                            listDto = listDto.Where(x => x.PayStatInd == mvWebPaymentDto.PayStatInd).Select(x => x).ToList();
                            foreach (MvWebPayChildDto dto in listDto)
                            {
                                totalPaymtAmt = totalPaymtAmt + mvWebPaymentDto.PayAmt;
                                // Each child becomes a grid row through the same parser the grid
                                // uses, fed "false", the child's pay type, auth code and amount
                                // joined by '*'. The amount is written with decimal.ToString in
                                // the current culture.
                                renPaymetPayTypeList.AddRange(_paymentQueryService.GetRowsFromgvPaymentTypeGrid("false" + "*" +
                                dto.PayType + "*" +
                                dto.AuthCode + "*" + dto.PayAmt.ToString()));

                                isAlreadyPaid = true;

                                //If PaymentStatInd is processed, that means this guy has already made the full payment for printer
                                payCollModel.IsCCOrECheckClicked = mvWebPaymentDto.PayStatInd == "P"?"P":"Y";
                            }
                        }
                    }

                }
            }
            return renPaymetPayTypeList;
        }
    }
};
