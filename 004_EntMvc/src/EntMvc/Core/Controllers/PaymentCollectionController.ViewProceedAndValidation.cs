/*
 * Finishes a payment collection submit by checking the posted amounts, saving the payments and
 * producing the receipt. It first reloads the cart's invoices and USD and CAD amount-due totals
 * onto the model, then validates the page. The CAD checks run only in a Canadian jurisdiction. If
 * those checks pass, it copies the posted pay methods, fills the payment DTOs, stamps audit
 * fields, gathers card approvals and saves everything in one insertUpdatePaymentTables call. It
 * then generates and sends the receipt, collects report paths, a title and delivery messages on
 * webContext, and redirects. All results for the next page travel through webContext and the
 * session, not through the return value.
 */
#region Using Directives
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Mvc;
using Utility.Core;
using Utility.Core.Extensions;
using Utility.Core.Models;
using Utility.Core.Models.Payment;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.UIC.LCS;
using Utility.Standard.Resources;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;
#endregion Using Directives

namespace EntMvc.Core.Controllers
{
    public partial class PaymentCollectionController : BaseController
    {
        /// <summary>
        /// Completes payment collection: validates the USD amounts (and CAD in a Canadian
        /// jurisdiction), saves payment methods and escrow, builds and sends the receipt, then
        /// redirects. Any validation failure re-renders the detail page (PAYMENT_COLLECTION_DETAIL) with the model
        /// errors.
        /// </summary>
        private ActionResult paymentCollectonView_Proceed(PaymentCollectionModel payCollModel)
        {
            // Every path assigns this before the final return, except the ENTPAY82 path further
            // down, which returns its own redirect.
            ActionResult returnActionResult = null;

            List<MvFinPayMethodDto> payMethods = new List<MvFinPayMethodDto>();
            List<string> l__PDFFilePath = new List<string>();
            // Captured once at the start. It supplies the cart id for the second payment-map
            // lookup, and it is written back into webContext after saving and again after sending
            // the report.
            var sc = webContext.ToSessionContext();
            webContext.IsDirectPayment = string.Empty;

            List<MvFinPayMethodDto> originalPayMethods = new List<MvFinPayMethodDto>();
            // The posted USD payment rows are converted to pay method DTOs by the service. The
            // same list feeds the USD service validation and is copied into payMethods for saving.
            List<MvFinPayMethodDto> eftPaymentMethosds = _paymentQueryService.getpaymentList(payCollModel.paymentVos.Select(a => a.ToPaymentVo()).ToList());
            List<InvoiceReportVO> invoiceVOs = payCollModel.invoiceVOs.Select(a => a.ToInvoiceReportVO()).ToList();
            var totalAmount = StringUtil.ConvertToDecimal(payCollModel.totalAmount.ToString());
            var changeAmount = StringUtil.ConvertToDecimal(payCollModel.changeAmount);
            var overPaymentAmount = StringUtil.ConvertToDecimal(payCollModel.overPaymentAmount);
            var accountCreditAmount = StringUtil.ConvertToDecimal(payCollModel.accountCreditAmount);

            var agencyCart = _CartQueryService.getMvCartDto(webContext.CartId);
            var cartID = agencyCart.CartId;
            // The USD service fee total of the posted invoices. It is used both for the USD
            // validation and as the fee total given to insertUpdatePaymentTables, even in a
            // Canadian jurisdiction.
            var totalSubTotalFees = invoiceVOs.Sum(x => x.SrvcFeeAmtUs);
            // Never changed in this method, so the save always receives a down payment of zero.
            decimal totalDownPaymentAmt = 0;
            var netAmountPaid = StringUtil.ConvertToDecimal(payCollModel.netAmountPaid.ToString());

            var Paymentdata = _paymentQueryService.getPaymentTypeMap(eftPaymentMethosds);
            // Fixed at "N", so every validatePayPage call here passes false for the supplement
            // flag.
            string supplementEntry = "N";
            int payRefId1 = 0;
            List<string> lstFeeProgCode = new List<string>();
            CelticMap resultMap = null;

            // Both branches make the same lookup, so payRefId1 comes from the cart id whatever its
            // value.
            if (webContext.CartId != 0)
            {
                payRefId1 = _paymentQueryService.getPayRefIdGivenCartId(webContext.CartId);
            }
            else
            {
                payRefId1 = _paymentQueryService.getPayRefIdGivenCartId(webContext.CartId);
            }
            // The fee program code list is still empty on this call. The later lookup after
            // validation fills it with every pay type from the code table.
            resultMap = _paymentQueryService.getPaymentMapGivenCartId(webContext.CartId, payRefId1, lstFeeProgCode, webContext.IrpFunction, webContext.ToSessionContext());

            // The server-loaded invoices replace the posted ones on the model, so a re-rendered
            // page shows stored data. The local invoiceVOs still holds the posted invoices, and
            // fee sums, validation and the receipt's invoice id use that local list.
            List<InvoiceReportVO> invoiceVOs1 = (List<InvoiceReportVO>)resultMap.get("INVOICEVOS");
            foreach (InvoiceReportVO a in invoiceVOs1)
            {
                // Each invoice gets a display name built from its first, last and middle name and
                // suffix.
                a.IndividualName = Constants.AppUtil.getIndividualCustomerName(a.FirstName, a.LastName, a.MiddleName, a.NameSuffix);
            }
            payCollModel.invoiceVOs = invoiceVOs1.Select(a => new InvoiceReportVM(a)).ToList();

            var entInvoiceDtos = (List<EntInvoiceDto>)resultMap.get("ENTINVOICEDTOS");

            // Sums the cart pay amounts over all enterprise invoices. For example, two invoices of
            // 100.00 and 50.25 USD give a USD total of 150.25. With no invoices, every total stays
            // 0.0.
            var tTotalAmountDue = 0.0M; // Total amount due for CAD
            var tTotalAmountDueUS = 0.0M; // Total amount due for USD
            var totalAmountDue = 0.0M;
            var totalAmountDueCAD = 0.0M;
            if (entInvoiceDtos.Count > 0)
            {
                foreach (EntInvoiceDto dto in entInvoiceDtos)
                {
                    tTotalAmountDueUS += dto.CART_PAY_AMT_USD;
                    tTotalAmountDue += dto.CART_PAY_AMT_CAD;
                }
                totalAmountDue = tTotalAmountDueUS;
                totalAmountDueCAD = tTotalAmountDue;
            }
            // Each currency's total is written to two footer fields, so both fields of a pair
            // always carry the same value.
            payCollModel.hftxtTotalAmountDueFooter = totalAmountDue.ToString();
            payCollModel.hftxtTotalAmountDueFooterCA = totalAmountDueCAD.ToString();
            payCollModel.hftxtTotalAmtDueUsFooter = tTotalAmountDueUS.ToString();
            payCollModel.hftxtTotalAmtDueUsFooterCA = tTotalAmountDue.ToString();
            AppErrors appErrors = new AppErrors();

            #region #Validations
            bool finalValidation = true;

            // Detail-page validation collects its errors into appErrors. The CAD pass runs only
            // for a Canadian jurisdiction, and any error from either pass stops the method before
            // anything is saved.
            validatePaymentFromDetailPage("USD",payCollModel, appErrors, webContext, ref finalValidation, false, true);

            if (Constants.IsCanadianJurisdiction)
            {
                validatePaymentFromDetailPage("CAD", payCollModel, appErrors, webContext, ref finalValidation, false, true);
            }

            if (Constants.AppUtil.extractErrors(appErrors) != null)
            {
                _CoreUtil.setModelErrors(appErrors, ModelState);
                returnActionResult = View(ControllerConstants.DisplayPage.PAYMENT_COLLECTION_DETAIL.ToString(), payCollModel);
            }
            else
            {
                // Plain assignment is enough here because this branch runs only when the
                // detail-page checks found no errors. Fee, amount and invoice inputs are the USD
                // values parsed at the top.
                appErrors = _paymentQueryService.validatePayPage("USD", totalAmount, accountCreditAmount, totalSubTotalFees, eftPaymentMethosds, webContext.ToSessionContext(), supplementEntry.equalsIgnoreCase("Y") ? true : false, null, null, null, null, null, null, originalPayMethods,
                    Paymentdata, invoiceVOs, changeAmount, overPaymentAmount, netAmountPaid, StringUtil.ConvertToInt(payCollModel.payerCustAccountNo), payCollModel.hdfProgramArea,
                    agencyCart, false, true, payCollModel.isNegativeEscrow);

                // Each USD method is copied field by field into a new DTO, so the audit stamping
                // further down changes the copies in payMethods and not the validated list. CAD
                // methods are appended after these, so payMethods holds USD first, then CAD.
                foreach (MvFinPayMethodDto eftDTO in eftPaymentMethosds)
                {
                    MvFinPayMethodDto entity = new MvFinPayMethodDto();
                    entity.CanChange = eftDTO.CanChange;
                    entity.CreateTs = eftDTO.CreateTs;
                    entity.CreateUserid = eftDTO.CreateUserid;
                    entity.FinTransId = eftDTO.FinTransId;
                    entity.LastUpdTs = eftDTO.LastUpdTs;
                    entity.LastUpdUserid = eftDTO.LastUpdUserid;
                    entity.OfficeId = eftDTO.OfficeId;
                    entity.PayAmt = eftDTO.PayAmt;
                    entity.PaymentType = eftDTO.PaymentType;
                    entity.PayRefNbr = eftDTO.PayRefNbr;
                    entity.PayType = eftDTO.PayType;
                    entity.PayTypeDescrip_E = eftDTO.PayTypeDescrip_E;
                    entity.PayTypeDescrip_F = eftDTO.PayTypeDescrip_F;
                    entity.SelectedFlag = eftDTO.SelectedFlag;
                    entity.SessionNbr = eftDTO.SessionNbr;
                    entity.SrvcTransId = eftDTO.SrvcTransId;
                    entity.Uid = eftDTO.Uid;
                    entity.WorkstationId = eftDTO.WorkstationId;
                    payMethods.Add(entity);
                }

                // From here the amount locals hold CAD values. The account credit is read again
                // from the same model field used for USD. The CAD fee total sums SrvcFeeAmt rather
                // than SrvcFeeAmtUs.
                if (Constants.IsCanadianJurisdiction)
                {
                    totalAmount = StringUtil.ConvertToDecimal(payCollModel.totalAmountCAD.ToString());
                    changeAmount = StringUtil.ConvertToDecimal(payCollModel.changeAmountCAD);
                    overPaymentAmount = StringUtil.ConvertToDecimal(payCollModel.overPaymentCAD);
                    accountCreditAmount = StringUtil.ConvertToDecimal(payCollModel.accountCreditAmount);
                    var totalSubTotalFeesCAD = invoiceVOs.Sum(x => x.SrvcFeeAmt);
                    netAmountPaid = StringUtil.ConvertToDecimal(payCollModel.netAmountPaidCAD.ToString());
                    List<MvFinPayMethodDto> eftListDTONew = _paymentQueryService.getpaymentList(payCollModel.paymentVosCAD.ToVOs());
                    var paymentTypeDTOMap = _paymentQueryService.getPaymentTypeMap(eftListDTONew);

                    // The CAD errors are added to the USD result in appErrors, so in a Canadian
                    // jurisdiction the check further down sees the errors of both currencies.
                    appErrors.addAppErrors(_paymentQueryService.validatePayPage("CAD", totalAmount, accountCreditAmount, totalSubTotalFeesCAD, eftListDTONew, webContext.ToSessionContext(), supplementEntry.equalsIgnoreCase("Y") ? true : false, null, null, null, null, null, null, originalPayMethods,
                                   paymentTypeDTOMap, invoiceVOs, changeAmount, overPaymentAmount, netAmountPaid, StringUtil.ConvertToInt(payCollModel.payerCustAccountNo), payCollModel.hdfProgramArea,
                                   agencyCart, false, true, payCollModel.isNegativeEscrow));

                    foreach (MvFinPayMethodDto eftDTO in eftListDTONew)
                    {
                        MvFinPayMethodDto finpMethoDto = new MvFinPayMethodDto();
                        finpMethoDto.CanChange = eftDTO.CanChange;
                        finpMethoDto.CreateTs = eftDTO.CreateTs;
                        finpMethoDto.CreateUserid = eftDTO.CreateUserid;
                        finpMethoDto.FinTransId = eftDTO.FinTransId;
                        finpMethoDto.LastUpdTs = eftDTO.LastUpdTs;
                        finpMethoDto.LastUpdUserid = eftDTO.LastUpdUserid;
                        finpMethoDto.OfficeId = eftDTO.OfficeId;
                        finpMethoDto.PayAmt = eftDTO.PayAmt;
                        finpMethoDto.PaymentType = eftDTO.PaymentType;
                        finpMethoDto.PayRefNbr = eftDTO.PayRefNbr;
                        finpMethoDto.PayType = eftDTO.PayType;
                        finpMethoDto.PayTypeDescrip_E = eftDTO.PayTypeDescrip_E;
                        finpMethoDto.PayTypeDescrip_F = eftDTO.PayTypeDescrip_F;
                        finpMethoDto.SelectedFlag = eftDTO.SelectedFlag;
                        finpMethoDto.SessionNbr = eftDTO.SessionNbr;
                        finpMethoDto.SrvcTransId = eftDTO.SrvcTransId;
                        finpMethoDto.Uid = eftDTO.Uid;
                        finpMethoDto.WorkstationId = eftDTO.WorkstationId;
                        payMethods.Add(finpMethoDto);
                    }
                }
                // Stays empty and is only passed to insertUpdatePaymentTables.
                AppErrors appErrors1 = new AppErrors();

                // Service validation errors go to ModelState, and the else branch at the end
                // re-renders the detail page with them.
                if (Constants.AppUtil.extractErrors(appErrors) != null)
                {

                    _CoreUtil.setModelErrors(appErrors, ModelState);
                }

                if (Constants.AppUtil.extractErrors(appErrors) == null)
                {
                    // These empty objects and lists go to fillPaymentDtos and then on to
                    // insertUpdatePaymentTables. The FinTransId later read from _mvfinpaydto
                    // identifies the receipt's financial transaction.
                    MvCustEscrLckDto custEscrLckDto = new MvCustEscrLckDto();
                    List<MvCustCrEscrowDto> custCrEscrowDtos = new List<MvCustCrEscrowDto>();
                    MvFinPayMethodDto eftDto = new MvFinPayMethodDto();
                    List<MvTransFeeDistDto> transFeeDtos = new List<MvTransFeeDistDto>();
                    List<EntInvoiceDto> entInvoiceDtos1 = new List<EntInvoiceDto>();
                    List<MvInvAdjDto> mvInvAdjDtos = new List<MvInvAdjDto>();
                    List<MvCustCrEscrowDto> newPrepaidData = new List<MvCustCrEscrowDto>();
                    List<MvFinPayMethodDto> eftDTONew = new List<MvFinPayMethodDto>();
                    MvFinPayDto _mvfinpaydto = new MvFinPayDto();
                    Dictionary<string, decimal> payMtdToBalanceAmt = new Dictionary<string, decimal>();
                    McsRefundTransDto refundTransDto = new McsRefundTransDto();
                    List<MvCustCrEscrowDto> mvCustEscrDtos = new List<MvCustCrEscrowDto>();
                    List<Tuple<int, short, short, short, short, short, decimal,Tuple<int,int>>>   lstAccountImportPmts = new List<Tuple<int, short, short, short, short, short, decimal, Tuple<int, int>>>();


                    _paymentQueryService.fillPaymentDtos(webContext.ToSessionContext(), custCrEscrowDtos, agencyCart, custEscrLckDto, eftDto, transFeeDtos, entInvoiceDtos1, mvInvAdjDtos,
                        _mvfinpaydto, payMtdToBalanceAmt, payMethods, refundTransDto, mvCustEscrDtos, payCollModel.ToPaymentCollectionVo(),lstAccountImportPmts, false);


                    // The trimmed output choice is kept in the session. A value of "D" later
                    // decides whether delivery messages are added.
                    string electronicDeliveryType = payCollModel.outPutModelSelect.Trim();
                    session.Set(SessionKeys.ELEC_DELIVERY_TYPE, electronicDeliveryType);

                    // Delivery details are stored only when not blank. Otherwise whatever the
                    // session already held under that key is left as it was.
                    string deliveryDetails = this.getDeliveryDetails(payCollModel);
                    if (deliveryDetails != null && !deliveryDetails.Trim().Equals(string.Empty))
                    {
                        session.Set(SessionKeys.DELIVERY_DETAILS, deliveryDetails);
                    }

                   // Overwrites the audit fields copied from the posted DTOs with the current
                   // user, office, workstation and time before saving.
                   for (int i = 0; i < payMethods.Count; i++)
                    {
                        payMethods[i].CreateUserid = webContext.UserId;
                        payMethods[i].CreateTs = DateTime.Now;
                        payMethods[i].LastUpdTs = DateTime.Now;
                        payMethods[i].LastUpdUserid = webContext.UserId;
                        payMethods[i].OfficeId = webContext.OfficeId;
                        payMethods[i].WorkstationId = webContext.WorkstationId;
                    }
                    payRefId1 = 0;
                    lstFeeProgCode = new List<string>();
                    // The payment map is reloaded for the session context's cart with all
                    // code-table pay types as fee program codes. Only its prepaid escrow rows are
                    // used from this result.
                    payRefId1 = _paymentQueryService.getPayRefIdGivenCartId(sc.CartId);
                    var payTypeFromDB = _CodeTableQueryService.getPayTypeDtos(sc);
                    for (int i = 0; i < payTypeFromDB.Count; i++)
                    {
                        lstFeeProgCode.Add(payTypeFromDB[i].PayType);
                    }
                    resultMap = _paymentQueryService.getPaymentMapGivenCartId(sc.CartId, payRefId1, lstFeeProgCode, sc.IrpFunction, sc);
                    newPrepaidData = (List<MvCustCrEscrowDto>)resultMap.get("MV_CUST_PRE_PAID");
                    LcsCreditCardDto DtoWebPay = null;
                    List<LcsCreditCardDto> creditCardDtolist = new List<LcsCreditCardDto>();
                    // Card approval data is gathered only when at least one pay method has one of
                    // the four card pay types.
                    if (payMethods.Any(a => a.PayType.equalsIgnoreCaseOr("CICRD", "CIDEC", "UICRD", "UIDEC")))
                    {
                        // Double quotes in the posted card type become spaces and are trimmed. The
                        // MPGCardType mapping below turns VISA into VI, AMEX into AX, MASTERCARD
                        // into MC, DEBITMASTERCARD into MD and VISADEBIT into PV. Any other value
                        // or null becomes empty.
                        String cardType = (payCollModel.hfTrnCardType != null ? payCollModel.hfTrnCardType.Replace('\"', ' ').Trim() : null);
                        List<MvWebPayDto> webPaymentList = _paymentQueryService.getWebPaymentByPayRefNbr(payRefId1);
                        String CCMaskNbr1 = string.Empty, Acode1 = string.Empty, currentAmnt1 = string.Empty, PayType1 = string.Empty;

                        // Each web payment for the pay reference yields one card DTO, but only
                        // when it has both a masked number and an authorization code. PayType1
                        // becomes "C" for CICRD or UICRD, "D" for CIDEC or UIDEC, and empty
                        // otherwise.
                        if (webPaymentList.Count > 0)
                        {
                            for (int i = 0; i < webPaymentList.Count; i++)
                            {
                            CCMaskNbr1 = webPaymentList[i].CcMaskNbr;
                            Acode1 = webPaymentList[i].Auth;
                            currentAmnt1 = Convert.ToString(webPaymentList[i].PayAmt);
                            PayType1 = (webPaymentList[i].PayType == "CICRD" || webPaymentList[i].PayType == "UICRD") ? "C": (webPaymentList[i].PayType == "CIDEC" || webPaymentList[i].PayType == "UIDEC") ? "D" :string.Empty;
                            if (!String.IsNullOrEmpty(CCMaskNbr1) && !String.IsNullOrEmpty(Acode1))
                            {
                                // ProgramCode is derived from the model's server-loaded invoices
                                // and this web payment's pay type.
                                DtoWebPay = new LcsCreditCardDto()
                                {
                                    CardNumber = StringUtil.isNotBlank(CCMaskNbr1) ? CCMaskNbr1.Replace('\"', ' ').Trim() : CCMaskNbr1,
                                    ApprovalCode = StringUtil.isNotBlank(Acode1) ? Acode1.Replace('\"', ' ').Trim() : Acode1,
                                    Amount = StringUtil.isNotBlank(currentAmnt1) ? currentAmnt1.ToString() : currentAmnt1,
                                    ProgramCode = setProgramCode(payCollModel.invoiceVOs, webPaymentList[i].PayType),
                                    CardType = StringUtil.isNotBlank(PayType1) ? PayType1.Replace('\"', ' ').Trim() : PayType1,
                                    MPGCardType = (cardType == "VISA" ? "VI" : (cardType == "AMEX" ? "AX" : (cardType == "MASTERCARD" ? "MC" : (cardType == "DEBITMASTERCARD" ? "MD" : (cardType == "VISADEBIT" ? "PV" : string.Empty))))),
                                };
                                creditCardDtolist.Add(DtoWebPay);
                            }
                            }
                        }
                    }

                    // A single call saves the pay record, methods, escrow, fee distribution,
                    // invoice adjustments, refunds, prepaid rows and card approvals. It returns
                    // the errors that drive the rest of the method.
                    AppErrors errors = _paymentCommandService.insertUpdatePaymentTables(_mvfinpaydto, payMethods, eftDto, custCrEscrowDtos, custEscrLckDto,
                         agencyCart, 0, totalSubTotalFees, sc, transFeeDtos, entInvoiceDtos1, mvInvAdjDtos, payMtdToBalanceAmt, totalDownPaymentAmt,
                         refundTransDto, newPrepaidData, appErrors1, lstAccountImportPmts, false,creditCardDtolist,false);

                    if ((Constants.AppUtil.extractErrors(errors)) != null)
                    {
                        // An ENTPAY82 error replaces webContext's errors and redirects to the
                        // payment page, and no receipt is generated. Any other save error falls
                        // through to report handling and is shown with the results.
                        if (errors.AppError.ToList().Where(a => a.Message.Contains("ENTPAY82")).ToList().Count() > 0)
                        {
                            webContext.AppErrors.Clear();

                            webContext.AppErrors.AddAppErrors(errors);
                            webContext.AppErrors.AddAppErrors(Constants.AppUtil.extractErrors(errors));
                            returnActionResult = this.RedirectToAction("ProcessRequest", "General", new { DisplayPage = ControllerConstants.DisplayPage.Payment });
                            return returnActionResult;
                        }
                    }
                    webContext.FromSessionContextVO(sc);

                    AppErrors appErrorsReport = new AppErrors();
                    // The saved invoice numbers are kept on webContext for the pages that follow.
                    webContext.InvoiceNbrs = entInvoiceDtos1.Select(a => a.InvoiceNo).ToList();

                    #region Vehicle Batch Report

                    List<string> PDFFilePath = new List<string>();
                    AppErrors appErrors2 = new AppErrors();
                    string officeId = webContext.OfficeId;
                    int payerCustAcctNo = StringUtil.ConvertToInt(payCollModel.payerCustAccountNo);
                    string beginInvoiceNo = string.Empty, endInvoiceNo = string.Empty;
                    int finTransId = _mvfinpaydto.FinTransId;
                    // The receipt is keyed on the first posted invoice's id, so this line needs at
                    // least one posted invoice.
                    string invId = invoiceVOs[0].InvId;
                    string reportType = "Payment Receipt";
                    PermitSuppDto permitSuppDto = new PermitSuppDto();
                    PermitDto permitDto = new PermitDto();
                    List<string> ReportFileList = new List<string>();

                    var SRFPDFFileName = string.Empty;
                    // A receipt is generated unless every saved invoice's program transaction
                    // contains "VCE". With no saved invoices, All is true, so no receipt is made
                    // and the file name stays empty.
                    if (!(entInvoiceDtos1.All(a => a.getProgramTxn().Contains("VCE"))))
                    {
                        SRFPDFFileName = _entGenerateReport.generatePaymentReport(officeId, payerCustAcctNo, invId, finTransId, cartID, payCollModel.outPutModelSelect, 
                            payCollModel.printSelectedValue, ref appErrors2, webContext.ToSessionContext());
                    }

                    // Report errors are merged only when a receipt file came back. For print
                    // output in a permit function, SetErrorMessageForPermit decides how they are
                    // added.
                    if (StringUtil.isNotEmpty(SRFPDFFileName))
                    {
                        if (payCollModel.outPutModelSelect != "P")
                        {
                            errors.addAppErrors(appErrors2);                            
                        }
                        else
                        {
                            if (StringUtil.containsIgnoreCase(webContext.IrpFunction, AppResources.lblDefaultTitlePermit))
                            {
                                SetErrorMessageForPermit(errors, appErrors2);
                            }
                            else
                            {
                                errors.addAppErrors(appErrors2);
                            }
                        }

                    }

                    AppErrors appErrors3 = new AppErrors();
                    SessionContext sessionContext = webContext.ToSessionContext();

                    // sendReport is called even when no receipt file name was produced. It works
                    // on its own session context, whose ReportPath is read right after.
                    _paymentCommandService.sendReport(sessionContext, reportType, new List<string>(), SRFPDFFileName,ref appErrors3, payCollModel.ToPaymentCollectionVo());

                    webContext.FromSessionContextVO(sc);
                    if (StringUtil.isNotBlank(sessionContext.ReportPath))
                    {
                        ReportFileList.Add(sessionContext.ReportPath);
                    }

                    // The report list is built in order: the sent report's path first, then any
                    // reports already pending on webContext. The combined list then replaces
                    // webContext.Reports.
                    if (webContext.Reports != null && webContext.Reports.Count > 0)
                    {
                        ReportFileList.AddRange(webContext.Reports);
                        webContext.Reports = new List<string>();
                    }
                    webContext.Reports = ReportFileList;                    

                    // Send errors are merged only when they produce a non-blank message string.
                    if (StringUtil.isNotBlank(Constants.AppUtil.extractString(appErrors3)))
                    {
                        errors.addAppErrors(appErrors3);
                    }                    

                    // Cleared here so the block near the end rebuilds the displayed errors from
                    // this submit only.
                    webContext.AppErrors.Clear();
                    // When no report exists and the first saved invoice is not an escrow, bond or
                    // prepay transaction, electronic delivery "D" adds the GEN24 message for the
                    // payment receipt.
                    if (webContext.Reports.Count == 0 && (!StringUtil.containsIgnoreCase(entInvoiceDtos1[0].getProgramTxn(), Constants.PayTypedESC.ESCROW) && !StringUtil.containsIgnoreCase(entInvoiceDtos1[0].getProgramTxn(), Constants.PayTypedESC.BOND) && !StringUtil.containsIgnoreCase(entInvoiceDtos1[0].getProgramTxn(), Constants.PayTypedESC.PRE_PAY)))
                    {
                        if (electronicDeliveryType == "D")

                            errors.addAppError(Constants.UtilSettings.ApplicationMessages("GEN24", new string[] { "Payment Receipt" }));
                    }

                    if (webContext.Reports != null && webContext.Reports.Count > 0)
                    {
                        l__PDFFilePath.AddRange(webContext.Reports);

                        String mergedFile = string.Empty;
                        // A merged PDF is made only when CurrentData2 holds a non-empty string.
                        // Its name combines the account number, a timestamp down to milliseconds
                        // and the user id.
                        if (!StringUtil.isEmptyTrim((webContext.CurrentData2 as String)))
                        {
                            mergedFile = Constants.AppUtil.mergePdfFiles(l__PDFFilePath, Constants.IrpSettings.MergeFilePath, "Credential_" + webContext.AccountNumber.ToString() + "_" + System.DateTime.Now.ToString("MM.dd.yyyy.HH.mm.ss.fff") + "_" + webContext.UserId + ".pdf", false);
                        }

                        webContext.DisplayPageInCredential = "D";
                        if (StringUtil.isNotBlank(mergedFile))
                        {
                            webContext.ReportPath = mergedFile;
                        }

                        // With several reports, a TVC report and no Credentials report clears the
                        // title. A Payment report with no Delete report gives an empty title if a
                        // TempBreakDown report exists and "Credentials" otherwise. For example, a
                        // Payment file plus a TempBreakDown file gives an empty title.
                        if (webContext.Reports.Count > 1)
                        {
                            if (webContext.Reports.Where(a => a.contains("TVC")).ToList().Count > 0 && webContext.Reports.Where(a => a.contains("Credentials")).ToList().Count == 0)
                            {
                                webContext.ReportTitle = string.Empty;
                            }
                            else if (webContext.Reports.Where(a => a.contains("Payment")).ToList().Count > 0 && webContext.Reports.Where(a => a.contains("Delete")).ToList().Count == 0)
                            {
                                if (webContext.Reports.Where(a => a.contains("TempBreakDown")).ToList().Count > 0)
                                {
                                    webContext.ReportTitle = string.Empty;
                                }
                                else
                                {
                                    webContext.ReportTitle = "Credentials";
                                }
                            }
                            else if ((webContext.Reports.Where(a => a.contains("Payment")).ToList().Count) == 1 && (webContext.Reports.Where(a => a.contains("Delete")).ToList().Count) == 1)
                            {
                                webContext.ReportTitle = "Credentials";
                            }

                        }
                        else if ((webContext.Reports.Count == 1) && (webContext.Reports.Where(a => a.Contains("Payment")).ToList().Count > 0))
                        {
                            webContext.ReportTitle = "Payment Receipt";
                        }
                        else
                        {
                            webContext.ReportTitle = "Credentials";
                        }

                        // For electronic delivery with several reports, two messages are added.
                        // ENTPERMIT26 receives the number of reports besides the first, so three
                        // reports pass "2".
                        if (webContext.Reports.Count > 1)
                        {
                            if (electronicDeliveryType == "D")
                            {
                                int count = webContext.Reports.Count - 1;
                                errors.addAppError(Constants.UtilSettings.ApplicationMessages("GEN24", new string[] { "Payment Report" }));
                                errors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTPERMIT26", new string[] { count.ToString() }));
                            }
                        }

                        // The pending report list is emptied after use. ReportPath, ReportTitle
                        // and DisplayPageInCredential stay set for the next page.
                        webContext.Reports = new List<string>();
                    }

                    // Save, report and send errors, together with any service validation messages,
                    // are handed to the next page through webContext.
                    if (errors.size() > 0 || appErrors.size() > 0)
                    {
                        webContext.AppErrors.Clear();
                        webContext.AppErrors.AddAppErrors(errors);
                        webContext.AppErrors.AddAppErrors(Constants.AppUtil.extractErrors(appErrors));
                    }
                    #endregion  //Vehicle  

                    if((Constants.AppUtil.extractErrors(errors))==null)
                    {
                        // The session activity status is updated only after an error-free save,
                        // when supplement locking is enabled and a session number is set.
                        if (Constants.isSupplementlockingAllowed && webContext.SessionNbr > 0)
                        {
                            _mcsSessionActivityCommandService.checkAndUpdateStatusOnQuit(webContext.SessionNbr, webContext.UserId, false);
                        }
                    }

                    // The redirect target is chosen by RedirectToApplication from the saved
                    // invoice DTOs.
                    returnActionResult = RedirectToApplication(entInvoiceDtos1);
                }
                else
                {
                    // Reached when service validation failed. The model errors were already set
                    // above, so the detail page shows them.
                    returnActionResult = View(ControllerConstants.DisplayPage.PAYMENT_COLLECTION_DETAIL.ToString(), payCollModel);
                }
            }
            #endregion #Validations
            return returnActionResult;
        }

    }
}
