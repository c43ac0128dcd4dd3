/*
 * Cancels payments on carts left from before a run date and writes a fixed-width text report of
 * those that succeeded, and carries several other payment steps of the same partial service class.
 * Those steps are an OSCAR credit card connectivity check through the UIC connector, a title
 * payment cancellation that puts the invoice back to invoiced and adds an escrow credit row, and
 * guarded inserts of service fee distribution rows. The file also holds the cart payment flow,
 * which copies the request into the session context, builds an invoice detail string, validates it
 * and pays the cart. Small helpers map fee types to application types and back, and copy a web
 * payment's status onto its child rows.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

using EntServiceLayer.Standard.Service.ICommand;
using GenDataLayer.Standard.Dao;
using GenOutbound.Standard.UICService.Service.IQuery;
using EntServiceLayer.Standard.Service.IQuery;
using EntUICOutbound.Standard.Service.ICommand;
using GenServiceLayer.Standard.Service.ICommand;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.UIC;
using Utility.Standard.Util;
using EntDataLayer.Standard.Dao;
using Utility.Standard.Vo.Enterprise;

namespace EntServiceLayer.Standard.Service.Impl.CommandService
{
    public partial class PaymentCommandService : IPaymentCommandService
    {
        /// <summary>
        /// Counts go back through the ref parameters, and they are set only when the fetch returns
        /// at least one cart, so an empty result leaves the caller's values unchanged. Per-cart
        /// failures are added to existingErrors rather than thrown. Anything that escapes,
        /// including a report write failure, is logged and rethrown wrapped.
        /// </summary>
        public void deleteAllCartsPreviousDate(DateTime rundate,String officeId, ref int successfulRecordCount, ref int totalRecords, ref AppErrors existingErrors, SessionContext context)
        {
            logger.debug("Entering PaymentCommandService.deleteAllCartsPreviousDate()");
            // The report folder is named after today's clock date in dd-MM-yyyy form, not after
            // rundate, so a run for an earlier date still writes under today's folder.
            String txtFilePath = Constants.ReportFolderPath.Enterprise.DeletedCartInfoBatchFilePath + String.Format("{0:dd-MM-yyyy}", DateTime.Now) + "/";
           
            try
            {
                // The check ignores case, so "o" is also sent to the fetch as an empty office id.
                if (StringUtil.equalsIgnoreCase(officeId, "O"))
                {
                    officeId = String.Empty;
                }

                List<MvCartInvPayDto> allCartsToDelete = _MvCartInvPayDao.fetchAllCartsBeforeRunDt(rundate, officeId, Constants.InvoiceStatus.INVOICED);
                // With no carts nothing else happens: no folder, no report file and no cancel
                // calls.
                if (allCartsToDelete.Count > 0)
                {
                    totalRecords = allCartsToDelete.Count;
                    // successfulRecordCount counts report rows written, so it can be lower than
                    // totalRecords when carts fail.
                    successfulRecordCount = generateCartInfo4DeletedTxtFile(rundate, txtFilePath, allCartsToDelete, ref existingErrors, context);

                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in PaymentCommandService.deleteAllCartsPreviousDate():" + ex.ToString());
                throw new Exception("Exception in PaymentCommandService.deleteAllCartsPreviousDate():" + ex.Message, ex);
            }

            logger.debug("Entering PaymentCommandService.deleteAllCartsPreviousDate()");
        }

        /// <summary>
        /// Cancels the payment on each fetched cart, one cart at a time, and writes one report row
        /// for each entry that raised no error. It returns the number of rows written. The file is
        /// created and its header is written even when every cart fails.
        /// </summary>
        private int generateCartInfo4DeletedTxtFile(DateTime runDate, String txtFilePath, List<MvCartInvPayDto> allCartsToDelete, ref AppErrors existingErrors, SessionContext context)
        {
            logger.debug("Entering PaymentCommandService.generateCartInfo4DeletedTxtFile()");

            int recordCount = 0;
            try
            {
                if (!Directory.Exists(txtFilePath))
                {
                    Directory.CreateDirectory(txtFilePath);
                }
                // The file name carries the current time to the second, and it then goes through
                // getReportFileName with the TEXT suffix and "EntBatch".
                String csvfileName = "AllCartInfo4Delete_" + String.Format("{0:dd.MM.yyyy.HH.mm.ss}", DateTime.Now);
                csvfileName = Constants.AppUtil.getReportFileName(csvfileName, Constants.CredentialFileSuffix.TEXT, "EntBatch");

                String txtFile = txtFilePath + csvfileName;

                // The fetched list can repeat a cart id. This list makes sure cancelPayment runs
                // at most once per cart that has already succeeded.
                List<Int32> processedCarts = new List<Int32>();

                // Carts already cancelled stay cancelled if a later write throws, because the
                // cancels are not undone here.
                using (StreamWriter file = new StreamWriter(txtFile))
                {
                    // The title is centred over 115 characters. The columns below are 14, 10, 12,
                    // 18, 28 and 12 wide with one space between each, 99 characters in all, and
                    // the underline row uses the same widths.
                    file.WriteLine(StringUtil.center("RUN DATE : " + StringUtil.DateToString(runDate), 115));
                    file.WriteLine();
                    file.WriteLine(StringUtil.center("ACCOUNT NO.", 14) + " " + StringUtil.center("CART ID", 10) + " " + StringUtil.center("INVOICE ID", 12) + " " + StringUtil.center("CREATE USER ID", 18) + " " + StringUtil.center("CREATE TIME STAMP", 28) + " " + StringUtil.center("OFFICE ID", 12));
                    file.WriteLine("".PadLeft(14, '_') + " " + "".PadLeft(10, '_') + " " + "".PadLeft(12, '_') + " " + "".PadLeft(18, '_') + " " + "".PadLeft(28, '_') + " " + "".PadLeft(12, '_'));
                    file.WriteLine();

                    foreach (MvCartInvPayDto item in allCartsToDelete)
                    {
                        Boolean isError = false;
                        // A fresh collection for each entry keeps one cart's errors from marking
                        // the next cart as failed.
                        AppErrors existingCancelPaymentErrors = new AppErrors();
                        try
                        {
                            // On a repeated cart id, cancelPayment is skipped, and the check below
                            // sees only this fresh, empty collection. The row is then written
                            // whenever that check finds no errors.
                            if (!processedCarts.Contains(item.CartId))
                            {
                                existingCancelPaymentErrors = cancelPayment(item.CartId, true, context);
                                // The id is added only after cancelPayment returns, so a cart
                                // whose cancel threw is tried again if its id comes up later in
                                // the list.
                                processedCarts.Add(item.CartId);
                            }                            
                        }
                        catch (Exception ex)
                        {
                            // The assignment above never completed, so the exception text goes
                            // into the fresh collection. The check below then passes it on to
                            // existingErrors.
                            isError = true;
                            existingCancelPaymentErrors.addAppError(new AppError("Exception while excuting EntServiceFactory.getPaymentSearchService().cancelPayment(item.CartId) in PaymentCommandService.generateCartInfo4DeletedTxtFile() for cart id: " + item.CartId.ToString() + " :- " + ex.Message));
                            logger.fatal("Exception while excuting EntServiceFactory.getPaymentSearchService().cancelPayment(item.CartId) in PaymentCommandService.generateCartInfo4DeletedTxtFile() for cart id: " + item.CartId.ToString() + " :- " + ex.Message);
                        }

                        if (Constants.AppUtil.extractErrors(existingCancelPaymentErrors) != null)
                        {
                            isError = true;
                            // A summary line naming account, cart and invoice goes in first,
                            // followed by the detailed cancel errors.
                            existingErrors.addAppError("Error occured for record: Account Number - " + item.AccNo.ToString() + ". Cart Id - " + item.CartId.ToString() + ". Invoice Number - " + item.InvId.ToString() + ".");
                            existingErrors.addAppErrors(existingCancelPaymentErrors);
                        }

                        if (!isError)
                        {
                            // The leading space plus the 13-wide account field fills the 14-wide
                            // first column. The other widths match the header exactly.
                            var row = string.Format(" {0,-13} {1,-10} {2,-12} {3,-18} {4,-28} {5,-12}",
                            item.AccNo, item.CartId, item.InvId, item.CreateUserid, StringUtil.DateTimeToString(item.CreateTs),item.OfficeId);
                            recordCount++;
                            file.WriteLine(row);
                            
                        }

                        // This looks at the whole accumulated existingErrors, including any errors
                        // the caller passed in. Once it holds an error, the full error text is
                        // logged again on every later iteration.
                        if (Constants.AppUtil.extractErrors(existingErrors) != null)
                        {
                            logger.fatal("Exception while excuting EntServiceFactory.getPaymentSearchService().cancelPayment(item.CartId) in PaymentCommandService.generateCartInfo4DeletedTxtFile() " + Constants.AppUtil.extractString(existingErrors));
                        }
                    }
                    file.Close();
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception while fetching PaymentCommandService.generateCartInfo4DeletedTxtFile()", ex);
                throw new Exception("Exception in PaymentCommandService.generateCartInfo4DeletedTxtFile():" + ex.Message, ex);
            }

            logger.debug("Entering PaymentCommandService.generateCartInfo4DeletedTxtFile()");
            return recordCount;

        }

        /// <summary>
        /// Sends TransactionID and the session user to the OSCAR interface's connectivity check
        /// operation. It returns true only when the response holds a boolean true. A null response,
        /// a null payload or a payload of any other type all give false. A connector exception is
        /// rethrown wrapped instead of being turned into false.
        /// </summary>
        public Boolean checkOscarCreditCardSiteAvailability(string TransactionID, SessionContext sessionContext)
        {
            logger.debug("Entering PaymentCommandService.checkOscarCreditCardSiteAvailability()");
            UICInput uicInput = null;
            UICOutput uicOutput = null;
            Boolean isCCSiteAlive = false;
            try
            {
                uicInput = new UICInput()
                {
                    ParameterDto = TransactionID,
                    InterfaceName = "OSCAR",
                    OperationName = "OscarCreditCardConnectivityCheck",
                    UNAME = sessionContext.UserId
                };
                uicOutput = this._iUICConnectorQueryService.execute(uicInput, sessionContext);

                if (uicOutput != null && uicOutput.ResponseDto != null && uicOutput.ResponseDto is Boolean)
                {
                    isCCSiteAlive = (Boolean)uicOutput.ResponseDto;
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception at PaymentCommandService.checkOscarCreditCardSiteAvailability() : ", ex);
                throw new Exception("Exception at PaymentCommandService.checkOscarCreditCardSiteAvailability() : " + ex.Message, ex);
            }
            logger.debug("Exiting PaymentCommandService.checkOscarCreditCardSiteAvailability()");
            return isCCSiteAlive;
        }

        /// <summary>
        /// Cancels through the title cancel service and then loads the invoice by its number. The
        /// invoice goes back to INVOICED status and is credited in escrow only when it was found
        /// and the response carries no errors. If the invoice is missing or the cancel reported
        /// errors, the response is returned with nothing written here.
        /// </summary>
        public CancelPaymentResponseDto CancelPaymentTitle(CancelPaymentRequestDto request)
        {
            logger.debug("Entering PaymentCommandService.CancelPaymentTitle()");
            CancelPaymentResponseDto cancelPaymentResponseDto = null;
            try
            {
                cancelPaymentResponseDto = _titleCancelPaymentCommandService.CancelPaymentTitle(request);
                EntInvoiceDto entInvoiceDto = _EntInvoiceDao.fetchInvDtls(request.InvoiceNbr, "");
                if (entInvoiceDto != null && Constants.AppUtil.extractErrors(cancelPaymentResponseDto.Error) == null)
                {
                    entInvoiceDto.InvoiceStatus = Constants.InvoiceStatus.INVOICED;
                    // The status update runs before the escrow insert, so if the escrow step
                    // throws, the invoice has already been set back to INVOICED.
                    _EntInvoiceDao.updateEntInv(entInvoiceDto);
                    insertUpdateEscrow(request, entInvoiceDto);
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in PaymentCommandService.CancelPaymentTitle():" + ex.ToString());
                throw new Exception("Exception in PaymentCommandService.CancelPaymentTitle():" + ex.Message, ex);
            }

            logger.debug("Exiting PaymentCommandService.CancelPaymentTitle()");
            return cancelPaymentResponseDto;
        }
        

        /// <summary>
        /// Only an invoice that still has an amount due above zero gets an escrow credit. The
        /// payment's FinTransId comes from the invoice and cart link and then its financial payment
        /// row. The newest available escrow row for the account is marked consumed, and a new
        /// available row is inserted with the balance raised by the amount due. For example, an
        /// existing CrAmtCur of 40 and an amount due of 25 give a new row with CrAmtPrev 40 and
        /// CrAmtCur 65.
        /// </summary>
        private void insertUpdateEscrow(CancelPaymentRequestDto request, EntInvoiceDto entInvoiceDto)
        {
            if (entInvoiceDto.InvoiceAmtDueUsd > 0)
            {
                List<String> escrowPayType = new List<String>();
                List<String> escrowRefId = new List<String>();
                // This list stays empty and is passed as the pay reference filter of the escrow
                // lookup.
                List<int> PayRefId = new List<int>();
                escrowPayType.Add("UIESCIRP");
                escrowRefId.Add("CMV");
                MvInvPayDto mvInvPayDto = _MvInvPayDao.getMvInvPayDtoByInvAndCartI(entInvoiceDto.InvoiceNo,request.CartId);
                MvFinPayDto mvFinPayDto = _mvFinPayDao.getMvFinPayDtoByPayRefId(mvInvPayDto.PayRefId);
                MvCustCrEscrowDto mvCustCrEscrow = new MvCustCrEscrowDto();
                List<MvCustCrEscrowDto> mvCustCrEscrowList = _MvCustCrEscrowDao.getMaxAvailableProcessedCustCrEscrowDtoList(entInvoiceDto.AccountNo, escrowRefId, PayRefId, escrowPayType, Constants.paymentStatusInd.AVIALABLE, false, false);
                List<MvCustCrEscrowDto> eList = mvCustCrEscrowList != null ? mvCustCrEscrowList.ToList() : null;
                if ((eList != null) && (eList.Count > 0))
                {
                    // mvCustCrEscrow and eList[0] are now the same object, and it becomes the base
                    // of the new row.
                    mvCustCrEscrow = eList[0];
                    eList[0].EscrowStatInd = Constants.paymentStatusInd.Consumed;
                    // This update must run before the fields below are overwritten. Those
                    // assignments change that same object, which is then inserted as the new row.
                    _MvCustCrEscrowDao.updateMvCustCrEscrowDtobyCrAmtCurr(eList[0], eList[0].CrAmtCur);

                }
                // When no escrow row was found, the new row starts from a new MvCustCrEscrowDto.
                // CrAmtPrev and CrAmtCur then build on whatever CrAmtCur that object starts with.
                mvCustCrEscrow.Can = entInvoiceDto.AccountNo;
                mvCustCrEscrow.EscrowNbr = 0;
                mvCustCrEscrow.FinTransId = mvFinPayDto.FinTransId;
                mvCustCrEscrow.EscrowStatInd = Constants.paymentStatusInd.AVIALABLE;
                mvCustCrEscrow.SessionNbr = request.SessionId;
                mvCustCrEscrow.CrAmtPrev = mvCustCrEscrow.CrAmtCur;
                // The raise is based on the previous row's current amount, so credits add up
                // across cancellations.
                mvCustCrEscrow.CrAmtCur = mvCustCrEscrow.CrAmtCur + entInvoiceDto.InvoiceAmtDueUsd;
                mvCustCrEscrow.CrDt = DateTime.Now;
                mvCustCrEscrow.TransDt = DateTime.Now;
                mvCustCrEscrow.LastUpdTs = DateTime.Now;
                mvCustCrEscrow.LastUpdUserid = request.UserId;
                mvCustCrEscrow.EscrowReason = Constants.EscrowReasonCodes.PAYMENT_CANCEL;
                mvCustCrEscrow.InvoiceId = entInvoiceDto.InvoiceNo;
                mvCustCrEscrow.RefundInd = Constants.changeAmtStatus.ACCOUNT_CREDIT;
                mvCustCrEscrow.WorkstationId = request.WorkStationId;
                mvCustCrEscrow.CreateTs = DateTime.Now;
                mvCustCrEscrow.CreateUserid = request.UserId;
                mvCustCrEscrow.PayRefId = 0;
                mvCustCrEscrow.PrePayInd = "N";
                mvCustCrEscrow.OfficeId = request.OfficeId;
                mvCustCrEscrow.AppType = "ENT";
                mvCustCrEscrow.EscrowPayType = "UIESCIRP";
                _MvCustCrEscrowDao.insertMvCustCrEscrowDto(mvCustCrEscrow);
            }
        }

        /// <summary>
        /// Builds a service fee distribution row from a cart service fee and the financial payment.
        /// The row takes the first invoice's number, or 0 for an empty list, and the first session
        /// id, or 0 when the list is null or empty. It is inserted only when no row yet exists with
        /// the same FinTransId, GL code, fee name and invoice id. Otherwise the existing key is
        /// only logged, which lets a repeated call write nothing new.
        /// </summary>
        private void insertMvSrvcTransDistDto(List<EntInvoiceDto> invoiceList, MvCartSrvcFeeDto tempSrvcTransFeeDistDto, MvFinPayDto mvFinPayDto, SessionContext context, List<int> sessionId)
        {
            MvSrvcTransDistDto mvSrvcTransDistDto = new MvSrvcTransDistDto();
            mvSrvcTransDistDto.InvId = invoiceList.Count > 0 ? invoiceList[0].InvoiceNo : 0;
            mvSrvcTransDistDto.SrvcFeeAmt = Convert.ToDecimal(tempSrvcTransFeeDistDto.FeeM);
            mvSrvcTransDistDto.SrvcTransGlCd = tempSrvcTransFeeDistDto.SrvcTransGlCd;
            mvSrvcTransDistDto.FinTransId = mvFinPayDto.FinTransId;
            mvSrvcTransDistDto.CreateTs = mvFinPayDto.CreateTs;
            mvSrvcTransDistDto.CreateUserid = mvFinPayDto.CreateUserid;
            mvSrvcTransDistDto.LastUpdTs = mvFinPayDto.LastUpdTs;
            mvSrvcTransDistDto.LastUpdUserid = mvFinPayDto.LastUpdUserid;
            mvSrvcTransDistDto.OfficeId = mvFinPayDto.OfficeId;
            mvSrvcTransDistDto.SessionNbr = (sessionId != null && sessionId.Count > 0) ? sessionId[0] : 0;
            mvSrvcTransDistDto.SrvcTransId = tempSrvcTransFeeDistDto.SrvcTransId;
            mvSrvcTransDistDto.WorkstationId = mvFinPayDto.WorkstationId;
            mvSrvcTransDistDto.SrvcTransFeeNm = tempSrvcTransFeeDistDto.SrvcTransFeeNm;
            mvSrvcTransDistDto.SrvcTransDt = DateTime.Now;
            mvSrvcTransDistDto.SupportUserid = context.UserId;
            MvSrvcTransDistDto existingtMvSrvcTransDistDto = _mvSrvcTransDistDao.getMvSrvcTransDistDto(mvSrvcTransDistDto.FinTransId,mvSrvcTransDistDto.SrvcTransGlCd,mvSrvcTransDistDto.SrvcTransFeeNm,mvSrvcTransDistDto.InvId);
            if (existingtMvSrvcTransDistDto == null)
            {
                _mvSrvcTransDistDao.insertMvSrvcTransDistDto(mvSrvcTransDistDto);
            }
            else
            {
                logger.info("Service Transaction Distribution record already exists for FinTransId: " + mvSrvcTransDistDto.FinTransId + ", SrvcTransGlCd: " + mvSrvcTransDistDto.SrvcTransGlCd + ", SrvcTransFeeNm: " + mvSrvcTransDistDto.SrvcTransFeeNm + ", InvId: " + mvSrvcTransDistDto.InvId);
            }
        }

        /// <summary>
        /// Works the same way as the overload above, but takes the amount from SrvcFeePaid, the GL
        /// code from GlCd and the fee name from SrvcFeeType of a transaction fee distribution. The
        /// duplicate check uses the same four-field key.
        /// </summary>
        private void insertMvSrvcTransDistDto(List<EntInvoiceDto> invoiceList, MvTransFeeDistDto tempSrvcTransFeeDistDto, MvFinPayDto mvFinPayDto, SessionContext context, List<int> sessionId)
        {
            MvSrvcTransDistDto mvSrvcTransDistDto = new MvSrvcTransDistDto();
            mvSrvcTransDistDto.InvId = invoiceList.Count > 0 ? invoiceList[0].InvoiceNo : 0;
            mvSrvcTransDistDto.SrvcFeeAmt = Convert.ToDecimal(tempSrvcTransFeeDistDto.SrvcFeePaid);
            mvSrvcTransDistDto.SrvcTransGlCd = tempSrvcTransFeeDistDto.GlCd;
            mvSrvcTransDistDto.FinTransId = mvFinPayDto.FinTransId;
            mvSrvcTransDistDto.CreateTs = mvFinPayDto.CreateTs;
            mvSrvcTransDistDto.CreateUserid = mvFinPayDto.CreateUserid;
            mvSrvcTransDistDto.LastUpdTs = mvFinPayDto.LastUpdTs;
            mvSrvcTransDistDto.LastUpdUserid = mvFinPayDto.LastUpdUserid;
            mvSrvcTransDistDto.OfficeId = mvFinPayDto.OfficeId;
            mvSrvcTransDistDto.SessionNbr = (sessionId != null && sessionId.Count > 0) ? sessionId[0] : 0;
            mvSrvcTransDistDto.SrvcTransId = tempSrvcTransFeeDistDto.SrvcTransId;
            mvSrvcTransDistDto.WorkstationId = mvFinPayDto.WorkstationId;
            mvSrvcTransDistDto.SrvcTransFeeNm = tempSrvcTransFeeDistDto.SrvcFeeType;
            mvSrvcTransDistDto.SrvcTransDt = DateTime.Now;
            mvSrvcTransDistDto.SupportUserid = context.UserId;
            MvSrvcTransDistDto existingtMvSrvcTransDistDto = _mvSrvcTransDistDao.getMvSrvcTransDistDto(mvSrvcTransDistDto.FinTransId, mvSrvcTransDistDto.SrvcTransGlCd, mvSrvcTransDistDto.SrvcTransFeeNm, mvSrvcTransDistDto.InvId);
            if (existingtMvSrvcTransDistDto == null)
            {
                _mvSrvcTransDistDao.insertMvSrvcTransDistDto(mvSrvcTransDistDto);
            }
            else
            {
                logger.info("Service Transaction Distribution record already exists for FinTransId: " + mvSrvcTransDistDto.FinTransId + ", SrvcTransGlCd: " + mvSrvcTransDistDto.SrvcTransGlCd + ", SrvcTransFeeNm: " + mvSrvcTransDistDto.SrvcTransFeeNm + ", InvId: " + mvSrvcTransDistDto.InvId);
            }
        }
        /// <summary>
        /// Turns the detail string from executeCartPaymentProcess back into invoices through
        /// getEntInvDtosFromGrid and pays them in the cart for the account.
        /// </summary>
        public void saveorUpdateData(string accountNo, string addToCartInvoiceNbr, string recieptDate, SessionContext context)
        {
            logger.debug("Entering of PaymentCommandService.saveorUpdateData()");

            String phone = accountNo;
            List<EntInvoiceDto> invoiceList = _paymentQueryService.getEntInvDtosFromGrid(addToCartInvoiceNbr, context);
            DateTime paymentRecieptDate = StringUtil.ConvertToDateTime(recieptDate);
            // An empty account number becomes 0. Any other text must be a valid Int32, or
            // Convert.ToInt32 throws.
            Int32 accNumber = phone == "" ? 0 : Convert.ToInt32(phone);
            payInvoiceInCart(invoiceList, context, accNumber);
            logger.debug("Exiting of PaymentCommandService.saveorUpdateData()");
        }
        /// <summary>
        /// Copies the request into the context and loads the cart's invoices. It builds their
        /// detail string and runs validatePay on it. Payment happens only when validation returns
        /// no errors. The response carries the validation errors merged with any errors held on the
        /// context, along with the context's report path.
        /// </summary>
        public ResponseDto executeCartPaymentProcess(RequestDto requestDto, SessionContext context)
        {
            logger.debug("Entering in PaymentCommandService.executeCartPaymentProcess()");
            ResponseDto responseDto = new ResponseDto();
            AppErrors errors = new AppErrors();
            setSessionContext(requestDto, ref context);
            DateTime recieptDate = requestDto.recieptDate;
            List<EntInvoiceDto> invoiceList = _paymentQueryService.getMvInvoiceDtosGivenCartId(context.CartId, context);
            int index = 0;
            string invoiceDetails = string.Empty;
            string name = string.Empty;
            if (invoiceList.Count > 0)
            {
                foreach (EntInvoiceDto invoice in invoiceList)
                {
                    // Each entry starts with the account number twice, joined by "^", followed by
                    // "%"-separated fields, with an empty field before RegType. Individual
                    // registrants ("I") use the composed person name, and all others use the legal
                    // name. index++ gives the first invoice 0, the second 1, and so on.
                    string invoiceDetail = invoice.AccountNo.ToString() + "^" + invoice.AccountNo.ToString() + "%" +
                       (invoice.RegType == "I" ? Constants.AppUtil.getIndividualCustomerName(invoice.FirstName, invoice.LastName, invoice.MiddelName, invoice.NameSuffix) : invoice.LegalName)
                       + "%" + invoice.InvoiceNo + "%" + invoice.InvoiceDt.ToString(Constants.DateFormat) + "%" + invoice.getProgramTxn()
                       + "%" + index++ + "%" + invoice.InvoiceAmtDueUsd + "%" + invoice.CartId + "%%" + invoice.RegType;
                    // "^" is added only between entries. For entries A and B, the first pass gives
                    // "A" and the second gives "A^B", so "^" appears both inside and between
                    // entries.
                    invoiceDetails = StringUtil.isNotBlank(invoiceDetails) ? invoiceDetails + "^" : string.Empty;
                    invoiceDetails = invoiceDetails + invoiceDetail;
                }

                if (invoiceList[0].RegType == "I")
                {
                    name = Constants.AppUtil.getIndividualCustomerName(invoiceList[0].FirstName, invoiceList[0].LastName, invoiceList[0].MiddelName, invoiceList[0].NameSuffix);
                }
                else
                {
                    name = invoiceList[0].LegalName;
                }
            }
            string viewOption = "D-PDF";
            string flagPaymentDecline = "D";
            // Validation runs even when the cart has no invoices, in which case the detail string
            // stays empty.
            errors = _paymentQueryService.validatePay(context.getUserId(), context.AccountNumber.ToString(), context.UserType, viewOption, invoiceList, flagPaymentDecline, context, recieptDate);
            if (Constants.AppUtil.extractErrors(errors) == null)
            {
                // The receipt date is passed on as text from DateTime.ToString and parsed back in
                // saveorUpdateData.
                saveorUpdateData(context.AccountNumber.ToString(), invoiceDetails, recieptDate.ToString(), context);
            }

            // Errors recorded on the context are appended after payment, so the caller gets both
            // sets in one collection.
            errors.addAppErrors(context.AppErrors);
            responseDto.AppErrors = errors;
            responseDto.Data = context.ReportPath;
            logger.debug("Exiting of PaymentCommandService.executeCartPaymentProcess()");
            return responseDto;
        }

        /// <summary>
        /// A plain field copy from request to context. The request's OfficeId fills both OfficeId
        /// and LocId.
        /// </summary>
        private void setSessionContext(RequestDto requestDto, ref SessionContext context)
        {
            context.AccountNumber = requestDto.AccountNo;
            context.FleetNumber = requestDto.FleetNo;
            context.FleetExpCcYy = requestDto.FleetExpCCYY;
            context.FleetExpMm = requestDto.FleetExpMM;
            context.SupplementNbr = requestDto.SupplementNo;
            context.InvoiceNbrs = requestDto.InvoiceNbrs;
            context.UserId = requestDto.UserId;
            context.OfficeId = requestDto.OfficeId;
            context.setipAddress(requestDto.IPAddress);
            context.WorkstationId = requestDto.WorkStationId;
            context.CartId = requestDto.CartID;
            context.IsKIOSKWebUser = requestDto.IsKIOSKWebuser;
            context.LNPSPayRefId = requestDto.PayRefID;
            context.LocId = requestDto.OfficeId;
            context.ReturnYear = requestDto.ReturnYear;
            context.QtrNo = requestDto.ReturnQuarter;
            context.AmendNbr = requestDto.AmendNo;
            context.FuelType = requestDto.FuelType;
            context.SessionNbr = requestDto.SessionNbr;
        }

        /// <summary>
        /// Callers read the result by position: the errors at 0, the context errors at 1 and the
        /// report path at 2.
        /// </summary>
        public List<object> setResponseData(SessionContext context, AppErrors errors)
        {
            List<object> data = new List<object>();
            data.Add(errors);
            data.Add(context.AppErrors);
            data.Add(context.ReportPath);
            return data;
        }

        /// <summary>
        /// Maps a service fee type code to its application type. For example, "LED" and "UIBNDLPG"
        /// both give "LPG". Codes not listed, and a null code, fall to the default "ENT".
        /// </summary>
        public string getOpenItemkey(String srvcfeeType)
        {
            String applicationType = String.Empty;
            switch (srvcfeeType)
            {
                case "UIBNDCNG":
                case "CBD":
                case "UIESCCNG":
                case "CED":
                    applicationType = "CNG";
                    break;
                case "UIESCENT":
                    applicationType = "ENT";
                    break;
                case "UIBNDLPG":
                case "LBD":
                case "UIESCLPG":
                case "LED":
                    applicationType = "LPG";
                    break;
                case "UIBNDIFT":
                case "FBD":
                case "UIESCIFT":
                case "FED":
                    applicationType = "IFTA";
                    break;
                case "UIBNDPMT":
                case "PBD":
                case "UIESCPMT":
                case "PED":
                    applicationType = "O/O";
                    break;
                case "UIESCIRP":
                case "UIIPR":
                case "IED":
                    applicationType = "IRP";
                    break;
                default:
                    applicationType = "ENT";
                    break;
            }
            return applicationType;
        }

        /// <summary>
        /// Gives the over-payment fee type for an application type. It undoes getOpenItemkey for
        /// the "?ED" codes, so "IED" gives "IRP", which gives "IED" again. "ENT" and any unknown
        /// type give "OVERPAY".
        /// </summary>
        public string getSrvcFeeTypeForOverPayment(String applicationType)
        {
            String srvcFeeType = String.Empty;
            switch (applicationType)
            {
                case "CNG":
                    srvcFeeType = "CED";
                    break;
                case "LPG":
                    srvcFeeType = "LED";
                    break;
                case "IFTA":
                    srvcFeeType = "FED";
                    break;
                case "O/O":
                    srvcFeeType = "PED";
                    break;
                case "IRP":
                    srvcFeeType = "IED";
                    break;
                default:
                    srvcFeeType = "OVERPAY";
                    break;
            }

            return srvcFeeType;
        }

        /// <summary>
        /// Copies the parent web payment's status and last-update stamp onto each child and updates
        /// each child row. It returns true only when every child was updated, so an empty list
        /// returns true. An exception is rethrown, so the value set in finally is never returned in
        /// that case.
        /// </summary>
        public Boolean updateMvWebPayChild(List<MvWebPayChildDto> mvWebPayChildDtos, MvWebPayDto mvWebPayDto)
        {
            logger.info("Entering in PaymentCommandService.updateMvWebPayChild()");
            DateTime dateTimeNow = DateTime.Now;
            Boolean isUpdated = false;
            int processedRecords = 0;
            String mvWebPayChildType = string.Empty;
            try
            {
                logger.info("WebPay UID = " + mvWebPayDto.WebPayUid.ToString()
                    + ", WebPay Status = " + mvWebPayDto.PayStatInd);

                logger.info("PaymentCommandService.updateMvWebPayChild(): Total Records will be updated:" + mvWebPayChildDtos.Count().ToString());

                foreach (MvWebPayChildDto mvWebPayChildDto in mvWebPayChildDtos)
                {
                    logger.info("WebPayChild Paytype = " + mvWebPayChildDto.PayType + ",  Status = " + mvWebPayChildDto.PayStatInd);

                    mvWebPayChildDto.PayStatInd = mvWebPayDto.PayStatInd;
                    // The child's own pay type is kept here before it may be overwritten below.
                    // This kept type, not the new one, is what gets passed to the update.
                    mvWebPayChildType = mvWebPayChildDto.PayType;

                    if (StringUtil.equalsIgnoreCaseOr(mvWebPayChildDto.PayType,
                        "UIEWP",
                        "UICRD",
                        "UIDEC",
                        "UIECH",
                        "CIEWP",
                        "CICRD",
                        "CIDEC",
                        "CIECH"
                        ))
                    {
                        mvWebPayChildType = mvWebPayChildDto.PayType;
                        mvWebPayChildDto.AuthCode = mvWebPayDto.Auth;
                        // For the listed card, check and web pay types, the child also takes the
                        // parent's auth code and pay type.
                        mvWebPayChildDto.PayType = mvWebPayDto.PayType;
                    }

                    mvWebPayChildDto.LastUpdTs = mvWebPayDto.LastUpdTs;
                    mvWebPayChildDto.LastUpdUserid = mvWebPayDto.LastUpdUserid;

                    _MvWebPayDao.updateMvWebPayChildDto(mvWebPayChildDto, mvWebPayChildType);
                    processedRecords = processedRecords + 1;
                }
            }
            catch (Exception ex)
            {
                isUpdated = false;
                logger.fatal("Exception while updating PaymentCommandService.updateMvWebPayChild() into database.", ex);
                throw new Exception("Exception while updating PaymentCommandService.updateMvWebPayChild() from into." + ex.Message, ex);
            }
            finally
            {
                logger.info("PaymentCommandService.updateMvWebPayChild(): Total Records Updated:" + processedRecords.ToString());
                // The count is compared with the list size, so a child skipped or failed partway
                // leaves the result false.
                if (processedRecords == mvWebPayChildDtos.Count)
                {
                    isUpdated = true;
                }
            }
            logger.info("Exiting from PaymentCommandService.updateMvWebPayChild()");
            return isUpdated;
        }
    }
}
