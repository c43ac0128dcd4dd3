/*
 * Runs a batch of single-invoice payments and returns one response per request. Internal or
 * external status is read once from the first request's user. Each request then walks one path: it
 * puts its first invoice in a new cart and adds IFTA or FTAX fee rows. It validates and saves the
 * cart's invoices, then fills a payment collection model from that cart through
 * loadPaymentCollectionModel. After USD (and, for Canadian jurisdiction, CAD) page checks, it
 * fills and inserts the payment rows and builds a result string. The shared SessionContext is
 * changed along the way, and context.CartId must be set before loadPaymentCollectionModel reads
 * it.
 */
using EntDataLayer.Standard.Dao;
using EntServiceLayer.Standard.Service.ICommand;
using EntServiceLayer.Standard.Service.IQuery;
using EntServiceLayer.Standard.Util;
using EntUICOutbound.Standard.Service.ICommand;
using GenDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Service.IQuery;
using Newtonsoft.Json;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Transactions;
using Utility.Standard;
using Utility.Standard.Dto;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.UIC;
using Utility.Standard.Resources;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Vo;
using Utility.Standard.Vo.Enterprise;
using GenOutbound.Standard.Service.ICommand;

namespace EntServiceLayer.Standard.Service.Impl.CommandService
{
    public partial class PaymentCommandService : IPaymentCommandService
    {
        /// <summary>
        /// Every request that gets through without an exception adds exactly one ResponseDto, so
        /// the output array lines up with the input array. The same context object is reused for
        /// every request in the batch.
        /// </summary>
        public ResponseDto[] executePaymentProcess(RequestDto[] requestDtos, SessionContext context)
        {
            logger.debug("Entering in PaymentCommandService.executePaymentProcess()");
            var responseDtos = new List<ResponseDto>();
            var errors = new AppErrors();
            try
            {
                // With an empty array no user lookup is made, the loop is skipped and an empty
                // array is returned.
                if (requestDtos.Length > 0)
                {
                    // The batch office user skips the user lookup and is always treated as
                    // internal.
                    if (requestDtos[0].UserId == UtilSettings.BatchOfficeUserId)
                    {
                        context.IsInternal = true;
                    }
                    else
                    {
                        MvUserDto mvUserDto = _MvUserQueryService.getMvUserDto(requestDtos[0].UserId);
                        // Only UserType "I" counts as internal. Because only requestDtos[0] is
                        // checked, this status applies to every request in the batch.
                        context.IsInternal = mvUserDto.UserType == "I" ? true : false;
                    }
                }

                foreach (RequestDto requestDto in requestDtos)
                {
                    var responseDto = new ResponseDto();
                    // The context is refreshed from each request but is the same object across
                    // iterations, so fields not set here keep values from the previous request.
                    setSessionContext(requestDto, ref context);
                    var receiptDate = requestDto.recieptDate;
                    int canPay = 0;
                    // Only the first invoice number is used, so InvoiceNbrs must hold at least one
                    // entry.
                    EntInvoiceDto entInvoiceDto2 = _EntInvoiceQueryService.fetchInvDtls(requestDto.InvoiceNbrs[0]);

                    TransactionOptions transactionOptions = new TransactionOptions();
                    transactionOptions.IsolationLevel = IsolationLevel.ReadCommitted;
                    transactionOptions.Timeout = new TimeSpan(0, UtilSettings.TransactionTimeout, 0);

                    // The fee amount passed to the cart is "0" for a transmittal part. For a paid
                    // small balance it is the invoice's USD amount due as text, and otherwise it
                    // is empty. Inside the else branch the flag is already true, so that branch
                    // always yields "0".
                    string ifta_srvcFeeAmt = "";
                    if (!requestDto.IsThruIFTATransmittalPART)
                    {
                        ifta_srvcFeeAmt = requestDto.IsThruIFTASmallBalancePAID ? entInvoiceDto2.InvoiceAmtDueUsd.ToString() : "";
                    }
                    else
                    {
                        ifta_srvcFeeAmt = requestDto.IsThruIFTATransmittalPART ? "0" : "";
                    }

                    //insert cart
                    canPay = pushInvoiceToCart(context.getSessionNbr(), requestDto.InvoiceNbrs[0],
                        context.AccountNumber, context.LocId, context.WorkstationId, context.UserId, entInvoiceDto2.ProgramArea,
                        "", "CREATE_NEW_AND_USE", "", "", context.UserType, context, 0, ifta_srvcFeeAmt);

                    // The value returned by pushInvoiceToCart is used as the cart id. It is stored
                    // on both the context and the request so that the fee services below and
                    // loadPaymentCollectionModel find the same cart.
                    context.CartId = canPay;
                    requestDto.CartID = canPay;
                    // IFTA fee rows are added only for a tax return that is not a transmittal
                    // part. FTAX fee rows are added for any FTAX invoice.
                    if (entInvoiceDto2.ProgramArea == "IFTA" && !requestDto.IsThruIFTATransmittalPART && requestDto.IsTaxReturn)
                    {
                        _iIFTACommandServices.insertingReocrdsIntoMvCartSrvcFee(requestDto, entInvoiceDto2.InvoiceAmtDueUsd);
                    }
                    else if (entInvoiceDto2.ProgramArea == "FTAX")
                    {
                        _iFTAXCommandService.insertingReocrdsIntoMvCartSrvcFee(requestDto, entInvoiceDto2.InvoiceAmtDueUsd);
                    }

                    // Reads back every invoice now in the cart; these drive both the saved invoice
                    // string and validatePay.
                    List<EntInvoiceDto> entInvoiceDtos = _paymentQueryService.getMvInvoiceDtosGivenCartId(canPay, context);
                    int maxId = 0;
                    var printableInv = string.Empty;
                    var legalName = string.Empty;
                    if (entInvoiceDtos.Count > 0)
                    {
                        foreach (EntInvoiceDto entInvoiceDto in entInvoiceDtos)
                        {
                            // Each invoice becomes
                            // account^account%legalName%invoiceNo%date%programTxn%index%0%cartId%%regType.
                            // The index comes from maxId++, so it counts 0, 1, 2 in cart order.
                            var str = entInvoiceDto.AccountNo.ToString() + "^" + entInvoiceDto.AccountNo.ToString()
                                 + "%" + entInvoiceDto.LegalName + "%" + entInvoiceDto.InvoiceNo.ToString()
                                 + "%" + entInvoiceDto.InvoiceDt.ToString(Constants.DateFormat) + "%" + entInvoiceDto.getProgramTxn() + "%" + (maxId++).ToString()
                                 + "%0%" + entInvoiceDto.CartId.ToString() + "%%" + entInvoiceDto.RegType;
                            // A "^" is added only before the second and later records. Two
                            // invoices give "rec0^rec1", with no leading or trailing separator.
                            printableInv = StringUtil.isNotBlank(printableInv) ? printableInv + "^" : string.Empty;
                            printableInv += str;
                        }
                        legalName = entInvoiceDtos[0].LegalName;
                    }

                    var docType = "D-PDF"; //default type 
                    var useFlag = "D";
                    // Validation uses the default document type D-PDF and use flag "D" together
                    // with the request's receipt date.
                    errors = _paymentQueryService.validatePay(context.getUserId(), context.AccountNumber.ToString(), context.UserType, docType, entInvoiceDtos, useFlag, context, receiptDate);
                    // A null result from extractErrors is treated as "no errors" throughout this
                    // method.
                    if (Constants.AppUtil.extractErrors(errors) == null)
                    {
                        //Save Invoice numbers in VOPAYMENT table and assign CART_ID.
                        saveorUpdateData(context.AccountNumber.ToString(), printableInv, receiptDate.ToString(), context);
                    }
                    // The save does not reassign errors, so this repeats the check above. A
                    // validatePay failure falls to the else branch at the end of the loop.
                    if (Constants.AppUtil.extractErrors(errors) == null)
                    {
                        List<string> bankDepositIds = new List<string>();
                        PaymentCollectionVo payCollInputModel = new PaymentCollectionVo();
                        // Fills the model from the cart in context.CartId, so this must run after
                        // CartId is set above.
                        loadPaymentCollectionModel(payCollInputModel, context);
                        context.IsDirectPayment = string.Empty;
                        var mvFinPayMethodDtoList = new List<MvFinPayMethodDto>();
                        var mvFinPayMethodDtoList2 = new List<MvFinPayMethodDto>();
                        mvFinPayMethodDtoList = mvFinPayMethodDtoList2;

                        // Turns the model's USD payment entries into pay method DTOs. The same
                        // list is later stamped, extended and inserted.
                        List<MvFinPayMethodDto> mvFinPayList = _paymentQueryService.getpaymentList(payCollInputModel.paymentVos);
                        List<InvoiceReportVO> invoiceVOs = new List<InvoiceReportVO>();

                        var entfinancepaymentUS = StringUtil.ConvertToDecimal(payCollInputModel.totalAmount.ToString());
                        // Values cross over by name here: overPayment comes from changeAmount, and
                        // changeAmt from overPaymentAmount. For a single invoice due -25.00,
                        // loadPaymentCollectionModel sets overPaymentAmount to "25.00", so
                        // changeAmt is 25.00.
                        var overPayment = StringUtil.ConvertToDecimal(payCollInputModel.changeAmount);
                        var changeAmt = StringUtil.ConvertToDecimal(payCollInputModel.overPaymentAmount);
                        var entfinanceStoredCredit = StringUtil.ConvertToDecimal(payCollInputModel.accountCreditAmount);


                        var cartDto = _CartQueryService.getMvCartDto(context.CartId);
                        int cartId = cartDto.CartId;
                        decimal payableAmount = invoiceVOs.Sum(x => x.SrvcFeeAmtUs);
                        decimal overpaymentAmount = 0;
                        var entfinanceaPaymentUS = StringUtil.ConvertToDecimal(payCollInputModel.netAmountPaid.ToString());
                        // When changeAmt is positive, both the payable amount and the net payment
                        // become its negative. For example, 25.00 sets both to -25.00.
                        if (changeAmt > 0) payableAmount = entfinanceaPaymentUS = changeAmt * -1;
                        // A non-blank EscrowOrRefund on the request replaces the stored-credit
                        // label that loadPaymentCollectionModel put in forOverPayment.
                        if (StringUtil.isNotBlank(requestDto.EscrowOrRefund)) payCollInputModel.forOverPayment = requestDto.EscrowOrRefund;

                        var paymentType = _paymentQueryService.getPaymentTypeMap(mvFinPayList);

                        // Fixed to "N", so the max-available-escrow flag passed to validatePayPage
                        // is always false.
                        string maxAvailableEscrow = "N";
                        AppErrors errors2 = new AppErrors();
                        // Checks the USD payment page with the model's totals, the pay methods,
                        // the payment type map and the cart. The three trailing flags are all
                        // false.
                        errors2 = _paymentQueryService.validatePayPage("USD", entfinancepaymentUS, entfinanceStoredCredit, payableAmount,
                            mvFinPayList, context, StringUtil.equalsIgnoreCase(maxAvailableEscrow, "Y"),
                            null, null, null, null, null, null, mvFinPayMethodDtoList, paymentType,
                            invoiceVOs, overPayment, changeAmt, entfinanceaPaymentUS,
                            StringUtil.ConvertToInt(payCollInputModel.payerCustAccountNo),
                            payCollInputModel.hdfProgramArea, cartDto, false, false, false);

                        if (Constants.AppUtil.extractErrors(errors2) == null)
                        {

                            // CAD is checked only when USD passed and the jurisdiction is
                            // Canadian. Its errors are merged into errors2, so either currency
                            // failing blocks the payment.
                            if (Constants.IsCanadianJurisdiction)
                            {
                                var payableAmountCad = StringUtil.ConvertToDecimal(payCollInputModel.totalAmountCAD.ToString());
                                var overPaymentCad = StringUtil.ConvertToDecimal(payCollInputModel.changeAmountCAD);
                                var changeAmtCad = StringUtil.ConvertToDecimal(payCollInputModel.overPaymentCAD);
                                var entfinanceStoredCreditCad = StringUtil.ConvertToDecimal(payCollInputModel.accountCreditAmount);
                                var payableAmountSrvcCad = invoiceVOs.Sum(x => x.SrvcFeeAmt);
                                var mvFinPayMethodDtoListCad = _paymentQueryService.getpaymentList(payCollInputModel.paymentVosCAD);

                                var paymentTypeCad = _paymentQueryService.getPaymentTypeMap(mvFinPayMethodDtoListCad);
                                var entfinanceaPaymentCad = StringUtil.ConvertToDecimal(payCollInputModel.netAmountPaidCAD.ToString());

                                errors2.addAppErrors(_paymentQueryService.validatePayPage("CAD", payableAmountCad, entfinanceStoredCreditCad, payableAmountSrvcCad,
                                    mvFinPayMethodDtoListCad, context, StringUtil.equalsIgnoreCase(maxAvailableEscrow, "Y"),
                                    null, null, null, null, null, null, mvFinPayMethodDtoList, paymentTypeCad,
                                    invoiceVOs, overPaymentCad, changeAmtCad, entfinanceaPaymentCad,
                                    StringUtil.ConvertToInt(payCollInputModel.payerCustAccountNo), payCollInputModel.hdfProgramArea, cartDto,
                                    false, false, false));
                            }
                        }

                        AppErrors errors3 = new AppErrors();
                        // errors2 is read again here so that CAD errors added above also stop the
                        // payment.
                        if (Constants.AppUtil.extractErrors(errors2) == null)
                        {
                            //payment
                            MvCustEscrLckDto custEscrLckDto = new MvCustEscrLckDto();
                            List<MvCustCrEscrowDto> newEscrow = new List<MvCustCrEscrowDto>();
                            MvFinPayMethodDto cashDrRefMethDto = new MvFinPayMethodDto();

                            List<MvTransFeeDistDto> feeDistList = new List<MvTransFeeDistDto>();
                            List<EntInvoiceDto> entInvoiceDtoList = new List<EntInvoiceDto>();
                            List<MvInvAdjDto> mvInvAdjDtoList = new List<MvInvAdjDto>();
                            List<MvCustCrEscrowDto> updateEscrowList = new List<MvCustCrEscrowDto>();
                            List<MvFinPayMethodDto> oldCrDrRefundsForInvoice = new List<MvFinPayMethodDto>();
                            mvFinPayMethodDtoList = mvFinPayMethodDtoList2;

                            MvFinPayDto mvFinPayDto = new MvFinPayDto();

                            Dictionary<string, decimal> vendorAmountMap = new Dictionary<string, decimal>();

                            McsRefundTransDto mcsRefundTransDto = new McsRefundTransDto();

                            List<MvCustCrEscrowDto> storedCreditUsed = new List<MvCustCrEscrowDto>();
                            List<Tuple<int, short, short, short, short, short, decimal, Tuple<int, int>>> resiDtlUpdateSet = new List<Tuple<int, short, short, short, short, short, decimal, Tuple<int, int>>>();


                            // The DTOs and lists created above are passed in to be filled. The
                            // later lines read entInvoiceDtoList[0], mvFinPayDto and the lists, so
                            // this call must populate them before the insert.
                            _paymentQueryService.fillPaymentDtos(context, newEscrow, cartDto, custEscrLckDto,
                                cashDrRefMethDto, feeDistList, entInvoiceDtoList, mvInvAdjDtoList, mvFinPayDto, vendorAmountMap, mvFinPayList,
                                mcsRefundTransDto, storedCreditUsed, payCollInputModel, resiDtlUpdateSet, false);

                            // For a paid small balance, an extra escrow pay method for the
                            // invoice's USD amount due is appended. It is added after
                            // fillPaymentDtos so that it is stamped and inserted with the others.
                            if (requestDto.IsThruIFTASmallBalancePAID)
                            {
                                List<string> programList1 = new List<string>();
                                programList1.Add("UIESCIFT");
                                List<string> paymentstatusList1 = new List<string>();
                                paymentstatusList1.Add(entInvoiceDtoList[0].ProgramArea);
                                // Looks up available processed escrows for the payer in program
                                // UIESCIFT, using the first filled invoice's program area as the
                                // status filter.
                                List<MvCustCrEscrowDto> avialableEscrows = _MvCustCrEscrowDao.getMaxAvailableProcessedCustCrEscrowDtoList(cartDto.PayerCan, paymentstatusList1, new List<int>(), programList1, Constants.paymentStatusInd.AVIALABLE, true, false);
                                MvFinPayMethodDto finPayMethodDto1 = new MvFinPayMethodDto();
                                finPayMethodDto1.PayAmt = entInvoiceDtoList[0].InvoiceAmtDueUsd;
                                finPayMethodDto1.PayType = "UIESCENT";
                                if (avialableEscrows.Count > 0)
                                {
                                    // The first available escrow's number is the payment
                                    // reference. With none available, the lblNegDue resource text
                                    // is used instead.
                                    finPayMethodDto1.PayRefNbr = avialableEscrows[0].EscrowNbr.ToString();
                                }
                                else
                                {
                                    finPayMethodDto1.PayRefNbr = AppResources.lblNegDue;
                                }
                                mvFinPayList.Add(finPayMethodDto1);
                            }


                            // SET remaining fields in finPayMethodDto
                            for (int i = 0; i < mvFinPayList.Count; i++)
                            {
                                mvFinPayList[i].CreateUserid = context.UserId;
                                mvFinPayList[i].CreateTs = DateTime.Now;
                                mvFinPayList[i].LastUpdTs = DateTime.Now;
                                mvFinPayList[i].LastUpdUserid = context.UserId;
                                mvFinPayList[i].OfficeId = context.OfficeId;
                                mvFinPayList[i].WorkstationId = context.WorkstationId;
                            }

                            // Writes the payment, methods, escrows, fee distribution, invoices and
                            // adjustments. The prepared payableAmount and the zero overpayment
                            // amount are passed in, along with an empty errors3 collection.
                            var insertErrors = insertUpdatePaymentTables(mvFinPayDto, mvFinPayList, cashDrRefMethDto, newEscrow,
                                custEscrLckDto, cartDto, 0, payableAmount,
                                context, feeDistList, entInvoiceDtoList, mvInvAdjDtoList, vendorAmountMap, overpaymentAmount, mcsRefundTransDto, storedCreditUsed,
                                errors3, resiDtlUpdateSet, true, null, false);
                            errors.addAppErrors(insertErrors);

                            // Errors that other steps left on the context are also returned with
                            // this response.
                            errors.addAppErrors(context.AppErrors);
                            if (Constants.AppUtil.extractErrors(insertErrors) != null)
                            {
                                // A payment that was not saved gets no data and no receipt.
                            }
                            else if (UtilSettings.BatchOfficeLocation == context.OfficeId)
                            {
                                responseDto.Data = mvFinPayDto.FinTransId.ToString() + "#" + requestDto.InvoiceNbrs[0].ToString() + "#" + mvFinPayDto.CashDrId.ToString();
                            }
                            else
                            {
                                // Generates the receipt report for the payment's transaction and
                                // cart. Report errors go into errors through the ref argument.
                                var reportName = _EntGenerateReport.generatePaymentReport(context.OfficeId, context.AccountNumber,
                                    requestDto.InvoiceNbrs[0].ToString(), mvFinPayDto.FinTransId, context.CartId, "D", "", ref errors,
                                    context);

                                // Same layout as the batch case with the report name as a fourth
                                // "#" segment.
                                responseDto.Data = mvFinPayDto.FinTransId.ToString() + "#" + requestDto.InvoiceNbrs[0].ToString()
                                    + "#" + mvFinPayDto.CashDrId.ToString() +
                                "#" + reportName;
                                // Message GEN24 naming "Payment Receipt" is added to the errors
                                // collection on the success path, so callers receive it alongside
                                // real errors.
                                errors.addAppError(UtilSettings.ApplicationMessages("GEN24", new string[] { "Payment Receipt" }));
                            }

                            responseDto.AppErrors = errors;
                            responseDto.setErrors(errors, false);

                            responseDtos.Add(responseDto);
                        }
                        else
                        {
                            // When the page checks fail, only the validatePayPage errors are
                            // attached and Data stays unset.
                            responseDto.setErrors(errors2, false);
                            responseDtos.Add(responseDto);
                        }
                    }
                    else
                    {
                        // A validatePay failure returns its errors and performs no payment work
                        // for this request.
                        responseDto.AppErrors = errors;
                        responseDto.setErrors(errors, false);
                        responseDtos.Add(responseDto);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception ends the whole batch. Responses already built for earlier requests
                // are not returned.
                throw ex;
            }

            logger.debug("ending in PaymentCommandService.executePaymentProcess()");

            return responseDtos.ToArray();
        }

        /// <summary>
        /// Fills payCollModel for the cart in context.CartId with several parts: the cash return
        /// limit and payer account, invoices sorted by id, and totals and business names. It also
        /// adds per-program-area fee sums, USD pay types and stored-credit pay methods. The
        /// returned errors hold ENTPAY109 when the cart total is not positive.
        /// </summary>
        private AppErrors loadPaymentCollectionModel(PaymentCollectionVo payCollModel, SessionContext context)
        {


            AppErrors errors = new AppErrors();
            try
            {
                // Parsed from the model before the single-negative-invoice case below may
                // overwrite overPayment.
                decimal overPayment = StringUtil.ConvertToDecimal(payCollModel.overPayment);
                MvFinPayMethodDto mvFinPayMethodDto = null;
                int payRefId = 0;
                string payerCan = string.Empty;
                decimal payableAmount = 0;
                decimal entfinancepaymentUS = 0;
                string invoice = string.Empty;
                List<String> requiredPaymentMethodList = new List<string>();
                List<string> appTypeList = new List<string>();
                List<MvFinPayMethodDto> mvFinPayMethodDtoList = new List<MvFinPayMethodDto>();

                List<CdPayTypeDto> payTypeList = _CdTabQueryService.getPayTypeDtos(context);

                Dictionary<String, Decimal> payTypeAmountMap = new Dictionary<string, decimal>();

                // A pay type with code UICSH must be present. Otherwise FirstOrDefault returns
                // null and the next line throws.
                CdPayTypeDto cashpaytypedto = payTypeList
                    .Where<CdPayTypeDto>(a => a.PayType == "UICSH").FirstOrDefault();

                payCollModel.maxoverpayment = cashpaytypedto.MaxAmtReturn.ToString();
                payCollModel.hfUSpayTypeCash = "UICSH";

                // Every pay type code is collected and passed to the cart map lookup.
                for (int i = 0; i < payTypeList.Count; i++)
                {
                    appTypeList.Add(payTypeList[i].PayType);
                }

                CelticMap result = null;
                // Both branches fetch the pay reference id. Without a cart (CartId 0), the method
                // list starts with a single null entry instead of the loaded methods.
                if (context.CartId != 0)
                {
                    payRefId = _paymentQueryService.getPayRefIdGivenCartId(context.CartId);
                    mvFinPayMethodDtoList = _paymentQueryService.getPaymentListByFinTransId(payRefId);
                }
                else
                {
                    payRefId = _paymentQueryService.getPayRefIdGivenCartId(context.CartId);
                    mvFinPayMethodDtoList.Add(mvFinPayMethodDto);
                }
                // The returned map carries the cart, invoice DTOs, invoice report rows and
                // customer escrows under WelvidexMapName keys. The casts below throw if an entry
                // has another type.
                result = _paymentQueryService.getPaymentMapGivenCartId(context.CartId, payRefId, appTypeList, context.IrpFunction, context);

                MvCartDto mvCart = (MvCartDto)result.get(Constants.WelvidexMapName.MV_CART);
                int cartId = mvCart.CartId;

                payerCan = mvCart.PayerCan.ToString();

                payCollModel.payerCustAccountNo = StringUtil.ConvertToInt(payerCan);


                List<EntInvoiceDto> entInvoiceDtos = (List<EntInvoiceDto>)result.get(Constants.WelvidexMapName.ENTINVOICEDTOS);

                List<InvoiceReportVO> invoiceVOs = (List<InvoiceReportVO>)result.get(Constants.WelvidexMapName.INVOICEVOS);

                foreach (InvoiceReportVO invVO in invoiceVOs)
                {
                    invVO.IndividualName = Constants.AppUtil.getIndividualCustomerName(invVO.FirstName, invVO.LastName, invVO.MiddleName, invVO.NameSuffix);
                }
                // Sorted by InvId ascending, so payment screens and the fee map see invoices in id
                // order.
                invoiceVOs = (from invoice1 in invoiceVOs orderby invoice1.InvId select invoice1).ToList<InvoiceReportVO>(); //order by invoice id ascending

                payCollModel.invoiceVOs = invoiceVOs;

                payCollModel.forOverPayment = AppResources.lblStoredCredit;

                // A lone invoice with a negative amount due is a credit. For -25.00, change is
                // "0.00", overPayment is the formatted 25.00 and overPaymentAmount is "25.00".
                if (entInvoiceDtos.Count == 1)
                {
                    if (entInvoiceDtos[0].InvoiceAmtDueUsd < 0)
                    {
                        payCollModel.changeAmount = "0.00";
                        payCollModel.overPayment = StringUtil.amtToString(entInvoiceDtos[0].InvoiceAmtDueUsd * -1, true); // change making -ve amount to +ve amount
                        payCollModel.overPaymentAmount = (entInvoiceDtos[0].InvoiceAmtDueUsd * -1).ToString(); // change making -ve amount to +ve amount
                    }
                }

                if (entInvoiceDtos.Count > 0)
                {
                    payCollModel.hdfProgramArea = entInvoiceDtos[0].ProgramArea;

                    foreach (EntInvoiceDto invoiceDto in entInvoiceDtos)
                    {
                        // Sums each invoice's cart pay amount. Two invoices of 40 and 60 give 100,
                        // and a sum of 0 or less adds ENTPAY109.
                        entfinancepaymentUS += invoiceDto.CART_PAY_AMT_USD;
                        List<int> invoicepayingList = new List<int>();
                        invoicepayingList.Add(invoiceDto.InvoiceNo);
                    }
                    payableAmount = entfinancepaymentUS;
                    if (payableAmount <= 0)
                    {
                        errors.addAppError(new AppError(UtilSettings.ApplicationMessages("ENTPAY109").Message, false));
                    }
                }
                // Both footers show the same total, because payableAmount is only ever copied from
                // entfinancepaymentUS.
                payCollModel.hftxtTotalAmountDueFooter = payableAmount.ToString();
                payCollModel.hftxtTotalAmtDueUsFooter = entfinancepaymentUS.ToString();
                // Legal and DBA names come from the payer account taken from the cart, not from
                // the invoices.
                BusinessClientDto businessClientDto = _entClientQueryService.getBusinessClientDtoByCan(StringUtil.ConvertToInt(payerCan));
                payCollModel.legalName = businessClientDto.BussName;
                payCollModel.DBAName = businessClientDto.dbaName;

                Dictionary<string, decimal> appTypeMap = new Dictionary<string, decimal>();
                if (invoiceVOs.Count > 0)
                {
                    decimal changeDueUs = overPayment;
                    foreach (InvoiceReportVO invoiceVO in invoiceVOs)
                    {
                        string pgmArea = invoiceVO.PgmArea;
                        // PgmArea is ';'-separated with the program name first. For title entries,
                        // the last part is split on ':' and its second piece is the function code.
                        string pgmName = invoiceVO.PgmArea.Split(';')[0];
                        if (StringUtil.equalsIgnoreCase(pgmName, Constants.ProgramArea.TITLE))
                        {
                            string ttlFunction = invoiceVO.PgmArea.Split(';')[invoiceVO.PgmArea.Split(';').Count() - 1].Split(':')[1];
                            string ttlDescNew = _CodeTableQueryService.getCodeTableDesc(Constants.CodeTable.TTLFUNCTION, ttlFunction, context.UserLanguagePref);
                            // The code is swapped for its description in the user's language.
                            // Replace changes every occurrence of that text in the whole PgmArea
                            // string.
                            invoiceVO.PgmArea = pgmArea.Replace(ttlFunction, ttlDescNew);
                        }
                        // Sums service fees per program area. Two rows for the same area with fees
                        // 10 and 15 map to 25.
                        if (appTypeMap.ContainsKey(invoiceVO.PgmArea))
                        {
                            appTypeMap[invoiceVO.PgmArea] += invoiceVO.SrvcFeeAmt;
                        }
                        else
                        {
                            appTypeMap.Add(invoiceVO.PgmArea, invoiceVO.SrvcFeeAmt);
                        }
                    }
                    List<PaymentVo> payVoList = new List<PaymentVo>();
                    // Fills the USD pay type entries that executePaymentProcess later converts
                    // with getpaymentList.
                    _paymentQueryService.setAllPayTypesUs(payVoList, payCollModel, context, "USD", false, "");
                    payCollModel.paymentVos = payVoList;
                    List<MvFinPayMethodDto> notUsedCrDrRefundsForInvoice = new List<MvFinPayMethodDto>();
                    List<MvCustCrEscrowDto> mvCustCrEscrowList = (List<MvCustCrEscrowDto>)result.get(Constants.WelvidexMapName.MV_CUST_CR_ESCROW);
                    List<MvCustCrEscrowDto> maxAvailableEscrow = mvCustCrEscrowList.ToList<MvCustCrEscrowDto>();
                    decimal storedCRSelectedAmount = 0;
                    notUsedCrDrRefundsForInvoice.Clear();
                    payTypeAmountMap.Clear();

                    foreach (MvCustCrEscrowDto ceqDto in maxAvailableEscrow)
                    {
                        // Only escrows with a pay type that is not blank and is not the ENT type
                        // become pay methods.
                        if (ceqDto != null && StringUtil.isNotBlank(ceqDto.EscrowPayType) &&
                                !StringUtil.equalsIgnoreCase(ceqDto.EscrowPayType, Constants.EscrowPaymentType.ENT))
                        {
                            mvFinPayMethodDto = new MvFinPayMethodDto();
                            mvFinPayMethodDto.PayType = ceqDto.EscrowPayType;
                            // The credit applied is capped at the area's fee total. A fee total of
                            // 30 against credit 50 uses 30, while 80 against 50 uses 50. An escrow
                            // whose AppType has no fees in the map uses its full credit.
                            if (appTypeMap.ContainsKey(ceqDto.AppType) && appTypeMap[ceqDto.AppType] < ceqDto.CrAmtCur)
                            {
                                mvFinPayMethodDto.PayAmt = Convert.ToDecimal(appTypeMap[ceqDto.AppType]);
                                storedCRSelectedAmount += appTypeMap[ceqDto.AppType];
                            }
                            else
                            {
                                mvFinPayMethodDto.PayAmt = ceqDto.CrAmtCur;
                                storedCRSelectedAmount += ceqDto.CrAmtCur;
                            }
                            mvFinPayMethodDto.PayRefNbr = string.Empty + ceqDto.EscrowNbr.ToString();
                            mvFinPayMethodDtoList.Add(mvFinPayMethodDto);
                            notUsedCrDrRefundsForInvoice.Add(mvFinPayMethodDto);
                            // The map records the full credit, not the capped amount. A second
                            // escrow with the same pay type makes Add throw, which ends the
                            // method.
                            payTypeAmountMap.Add(ceqDto.EscrowPayType, ceqDto.CrAmtCur);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions are rethrown, so executePaymentProcess and its whole batch fail as
                // well.
                throw ex;
            }


            // Only the ENTPAY109 check adds to these errors; lookup failures surface as exceptions
            // instead.
            return errors;
        }


    }
}
