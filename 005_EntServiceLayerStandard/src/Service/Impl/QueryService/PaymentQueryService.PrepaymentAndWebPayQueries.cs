/*
 * Payment query operations for the service, built on injected DAOs and services. The heavier
 * methods pick a web user id from a program area, deliver a fee-notice PDF by display, email or
 * fax, check an open cash drawer against configured totals, and test whether a prepayment would
 * cover an invoice. Most of the rest are thin lookups that log, call one DAO and rewrap any
 * exception with a method-specific prefix while keeping the original as the inner exception.
 * sendReport changes the passed SessionContext and the caller's AppErrors through ref, so the
 * caller must read both after the call.
 */
using System;
using System.Collections.Generic;
using System.Data;
using EntDataLayer.Standard.Dao;
using EntServiceLayer.Standard.Service.IQuery;
using GenDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Service.ICommand;
using GenServiceLayer.Standard.Service.IQuery;
using Newtonsoft.Json;
using NPOI.SS.UserModel;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.Mobile;
using Utility.Standard.Resources;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Vo.Enterprise;

namespace EntServiceLayer.Standard.Service.Impl.QueryService
{
    public partial class PaymentQueryService : IPaymentQueryService
    {
        #region private member function...

        /// <summary>
        /// Tests PgmArea with substring checks in a fixed order (IRP, then O/O, then PRE-PAID), so
        /// the first match wins; a value containing both IRP and PRE-PAID resolves to the IRP id.
        /// Returns an empty string when nothing matches, and PgmArea must not be null.
        /// </summary>
        private string setWebUserId(InvoiceReportVO invoiceReportVO)
        {
            string webUserId = string.Empty;
            if (invoiceReportVO.PgmArea.Contains("IRP"))
            {
                webUserId = UtilSettings.webUserIDIRP;
            }
            else if (invoiceReportVO.PgmArea.Contains("O/O"))
            {
                webUserId = UtilSettings.webUserIDOO;
            }
            else if (invoiceReportVO.PgmArea.Contains("PRE-PAID"))
            {
                // A prepaid row carries no program of its own here, so the invoice is loaded by
                // InvId and its ProgramArea decides; if that matches neither IRP nor O/O, the
                // result stays empty.
                EntInvoiceDto invDto = _EntInvoiceQueryService.fetchInvDtls(StringUtil.ConvertToInt(invoiceReportVO.InvId));
                if (invDto.ProgramArea.Contains("IRP"))
                {
                    webUserId = UtilSettings.webUserIDIRP;
                }
                else if (invDto.ProgramArea.Contains("O/O"))
                {
                    webUserId = UtilSettings.webUserIDOO;
                }
            }

            return webUserId;
        }

        #endregion

        #region public member function...
        /// <summary>
        /// Routes the merged PDF by payCollModel.outPutModelSelect, compared case-insensitively:
        /// "D" prepares it for display in the session, "E" emails it and "F" faxes it. The "D" test
        /// is a separate if from the E/F chain, but one value can match only one branch. Results go
        /// back through context fields and the ref errors, not a return value.
        /// </summary>
        public void sendReport(SessionContext context, string reportTitle, List<string> invoicePdfFiles, string mergeFilePath,
            ref AppErrors errors, PaymentCollectionVo payCollModel)
        {


            string reportFileName = "IRPFeeNotice_" + context.getAccountNumber() + "." + context.getFleetNumber() + "." + context.getFleetExpCcYy() + "." + context.getFleetExpMm() + "." + context.getSupplementNbr() + "." + DateTime.Now.ToString("MM-dd-yyyy-HH-mm-ss-fff");
            reportFileName = AppUtil.getReportFileName(reportFileName, CredentialFileSuffix.PDF, context.getUserId());
            // The title is set on the session before any branch, so it is present whatever output
            // mode is chosen.
            context.ReportTitle = reportTitle;
            if (StringUtil.equalsIgnoreCase(payCollModel.outPutModelSelect, "D"))
            {
                // Cleared first so that an empty mergeFilePath leaves no display flag behind; the
                // flag becomes "D" only when there is a file to show.
                context.DisplayPageInCredential = string.Empty;
                if (StringUtil.isNotEmpty(mergeFilePath))
                {
                    context.DisplayPageInCredential = "D";
                    // When the session already holds a report whose path contains "Title", that
                    // report is appended after the merged file and both are combined into one new
                    // PDF. The new name carries account, fleet, expiry and supplement parts plus a
                    // millisecond timestamp, so repeated runs get distinct files.
                    if (StringUtil.isNotBlank(context.ReportPath) && context.ReportPath.Contains("Title"))
                    {
                        System.Collections.Generic.List<string> outputPdfFiles = new System.Collections.Generic.List<string>();
                        outputPdfFiles.Add(mergeFilePath);
                        outputPdfFiles.Add(context.ReportPath);
                        string reportFileTitle = "Title_" + context.getAccountNumber() + "." + context.getFleetNumber() + "." + context.getFleetExpCcYy() + "." + context.getFleetExpMm() + "." + context.getSupplementNbr() + "." + DateTime.Now.ToString("MM-dd-yyyy-HH-mm-ss-fff");
                        mergeFilePath = AppUtil.getReportFileName(reportFileTitle, CredentialFileSuffix.PDF, context != null ? context.UserId : string.Empty);
                        mergeFilePath = AppUtil.mergePdfFiles(outputPdfFiles, mergeFilePath, reportFileTitle);
                    }
                    // CurrentData and ReportPath both point at the final file, which is the
                    // combined title file when a merge happened and otherwise the incoming
                    // mergeFilePath.
                    context.CurrentData = mergeFilePath;
                    context.ReportPath = mergeFilePath;
                }
            }
            // Email sends only the merged file, to the trimmed emailId, and replaces the caller's
            // errors object with whatever the correspondence service returns; emailId must not be
            // null.
            if (StringUtil.equalsIgnoreCase(payCollModel.outPutModelSelect, "E"))
            {
                if (StringUtil.isNotEmpty(mergeFilePath))
                {
                    string subject = AppResources.lblPaymentReceiprt;
                    context.DisplayPageInCredential = string.Empty;
                    List<string> lstFilePath = new List<string>();
                    lstFilePath.Add(mergeFilePath);
                    EmailVo emailVo = new EmailVo();
                    emailVo.Subject = AppResources.lblPaymentReceiprt;
                    string templateId = EmailTemplateTxt.Template;
                    errors = _CorrespondenceCommandService.sendEmailForAllApp(context, "ENT",
                        lstFilePath, emailVo, payCollModel.emailId.Trim(), templateId, "Email", null);
                }
            }
            else if (StringUtil.equalsIgnoreCase(payCollModel.outPutModelSelect, "F")) //For fax
            {
                if (StringUtil.isNotEmpty(mergeFilePath))
                {
                    bool m_success_fax = false;
                    context.DisplayPageInCredential = string.Empty;
                    // Dashes are stripped before dialing, so a number typed as 555-123-4567 is
                    // sent as 5551234567; PhoneFaxForm is built from the stripped digits and used
                    // only to format the number in the messages.
                    string fax = payCollModel.TAFaxNo.Replace("-", string.Empty);
                    PhoneFaxForm phoneFaxForm = new PhoneFaxForm(fax);
                    string faxName = "Payment Reciept";

                    // m_success_fax stays false when the trimmed path is blank, which sends
                    // control to the failure message without dialing.
                    if (mergeFilePath.Trim().Length > 0)  // only fax this file if the length > 0
                    {
                        m_success_fax = FaxSender.doFax(fax, mergeFilePath);
                    }

                    // Both outcomes are recorded with addAppError, so the caller must tell the
                    // success message (GEN1261, with fax name and number) from the failure message
                    // (GEN1262, number only) by its code.
                    if (m_success_fax)
                    {
                        errors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.GEN1261, new string[] { faxName, phoneFaxForm.getFirstNum() + "-" + phoneFaxForm.getSecNum() + "-" + phoneFaxForm.getThrdNum() }));
                    }
                    else
                    {
                        errors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.GEN1262, new string[] { phoneFaxForm.getFirstNum() + "-" + phoneFaxForm.getSecNum() + "-" + phoneFaxForm.getThrdNum() }));
                    }
                }
            }
        }

        /// <summary>
        /// Returns an empty AppErrors unless every gate passes: the location exists, its
        /// BankCodeReqF is "Y", the user has an open in-process cash drawer, and the user's role is
        /// in the comma-separated RolesToForceForCloseCashDrawer setting. Then the drawer's latest
        /// non-deposit reconciliation is checked against the total limit and after that the cash
        /// limit. At most one ENTCASH74 error is added, and it cites both limits in either case.
        /// </summary>
        public AppErrors ValidateCashDrawerforThresholdAmount(SessionContext context)
        {
            MvCashDrDto cashDrawerDto = _mvCashDrDao.getOpenInprocessCashDrByUserId(context.UserId);
            CdLocationDto cdLocationDto = _CdLocationQueryService.getCdLocationDto(context.LocId);
            AppErrors appErrs = new AppErrors();
            if (cdLocationDto != null)
            {
                if ((StringUtil.equalsIgnoreCase(cdLocationDto.BankCodeReqF, "Y")))
                {
                    if (cashDrawerDto != null)
                    {
                        string[] rollcodearr = UtilSettings.RolesToForceForCloseCashDrawer.Split(',');
                        if (rollcodearr.Length > 0)
                        {
                            if (StringUtil.equalsIgnoreCaseOr(context.Role, rollcodearr))
                            {
                                // The checks use only the newest non-deposit reconciliation of the
                                // drawer, so a reconciliation row must exist for the open drawer.
                                MvCdReconDto maxReconDto = _mvCdReconDao.getMaxNonDepMvCdReconDto(cashDrawerDto.CashDrId);
                                decimal recAmt = _mvFinPayDao.getPayRecAmt(maxReconDto.ReconId, "USD");
                                decimal payReconTypeAmt = _mvCdReconPayTypeDao.getTotalWithAmt(maxReconDto.ReconId, null, "USD");
                                // Total is received USD payments plus the USD total by payment
                                // type. For example, 3000 plus 2500 gives 5500, which exceeds a
                                // TotalThresholdsAmount of 5000 and raises the error. The check is
                                // strictly greater, so a total equal to the limit passes.
                                decimal totalPayAmt = recAmt + payReconTypeAmt;
                                if (totalPayAmt > StringUtil.ConvertToDecimal(UtilSettings.TotalThresholdsAmount))
                                {
                                    appErrs.addAppError(UtilSettings.ApplicationMessages("ENTCASH74",
                                    new string[] { UtilSettings.CashThresholdsAmount, UtilSettings.TotalThresholdsAmount }));
                                }
                                else
                                {
                                    // The cash check runs only when the total is within its limit:
                                    // float plus payments for type UICSH, compared strictly
                                    // against CashThresholdsAmount.
                                    decimal floatAmt = _mvFinPayDao.getFloatAmt(maxReconDto.ReconId, "UICSH");
                                    decimal payAmt = _mvFinPayDao.getFinPayAmt(maxReconDto.ReconId, "UICSH");
                                    decimal totalCashAmt = floatAmt + payAmt;


                                    if (totalCashAmt > StringUtil.ConvertToDecimal(UtilSettings.CashThresholdsAmount))
                                    {
                                        appErrs.addAppError(UtilSettings.ApplicationMessages("ENTCASH74",
                                        new string[] { UtilSettings.CashThresholdsAmount, UtilSettings.TotalThresholdsAmount }));
                                    }

                                }
                            }
                        }

                    }
                }
            }

            return appErrs;
        }

        /// <summary>
        /// Lists prepayment escrow rows for an account and prepay session straight from the DAO;
        /// any DAO failure is logged as fatal and rethrown with the original attached as inner
        /// exception.
        /// </summary>
        public List<MvCustCrEscrowDto> getPrepaymentDetails(int accountNo, int prepaySession)
        {
            logger.debug("Entering PaymentCommandService.getPrepaymentDetails()");
            List<MvCustCrEscrowDto> prepaymentDtoList = new List<MvCustCrEscrowDto>();
            try
            {
                prepaymentDtoList = _MvCustCrEscrowDao.getPrepaymentDetails(accountNo, prepaySession);
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in PaymentCommandService.getPrepaymentDetails():" + exception);
                throw new Exception("Exception in PaymentCommandService.getPrepaymentDetails():" + exception.Message, exception);
            }

            logger.debug("Exiting PaymentCommandService.getPrepaymentDetails()");
            return prepaymentDtoList;
        }

        /// <summary>
        /// Single-row form of the prepayment lookup, returning whatever the DAO gives for the
        /// account and session, null included.
        /// </summary>
        public MvCustCrEscrowDto getPrepaymentDetail(int accountNo, int prepaySession)
        {
            logger.debug("Entering PaymentCommandService.getPrepaymentDetail()");
            MvCustCrEscrowDto dto = new MvCustCrEscrowDto();
            try
            {
                dto = _MvCustCrEscrowDao.getPrepaymentDetail(accountNo, prepaySession);
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in PaymentCommandService.getPrepaymentDetail():" + exception);
                throw new Exception("Exception in PaymentCommandService.getPrepaymentDetail():" + exception.Message, exception);
            }

            logger.debug("Exiting PaymentCommandService.getPrepaymentDetail()");
            return dto;
        }

        /// <summary>
        /// Returns ENTPAY136, carrying the invoice's amount due, when the payment would fully cover
        /// invoice invNbr. With an existing escrow row for the account and session, the amount is
        /// added to its current credit. For example, CrAmtCur 60 plus amount 40 is 100, which
        /// covers an amount due of 100 and raises the error, because the test is
        /// less-than-or-equal. With no escrow row, the amount alone is compared.
        /// </summary>
        public AppErrors checkPrepaymentBal(int accNo, int paySessionNbr, decimal amount, int invNbr)
        {
            logger.debug("Entering PaymentCommandService.checkPrepaymentBal()");
            AppErrors appErrors = new AppErrors();
            try
            {
                MvCustCrEscrowDto dto = _MvCustCrEscrowDao.getPrepaymentDetailsForBal(accNo, paySessionNbr);
                List<int> invNos = new List<int>();
                invNos.Add(invNbr);
                // Only the first returned invoice is read; if no row comes back, the index access
                // throws and the catch rethrows it wrapped.
                List<EntInvoiceDto> invDetails = _EntInvoiceDao.getInvoiceDtos(invNos.ToArray());
                if (dto != null)
                {
                    decimal appliedbal = dto.CrAmtCur + amount;
                    if (invDetails[0].InvoiceAmtDueUsd <= appliedbal)
                    {
                        appErrors.addAppError(UtilSettings.ApplicationMessages("ENTPAY136", new string[]{invDetails[0].InvoiceAmtDueUsd.ToString()}));
                    }
                }
                else
                {
                    if (invDetails[0].InvoiceAmtDueUsd <= amount)
                    {
                        appErrors.addAppError(UtilSettings.ApplicationMessages("ENTPAY136", new string[] { invDetails[0].InvoiceAmtDueUsd.ToString() }));
                    }
                }
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in PaymentCommandService.checkPrepaymentBal():" + exception);
                throw new Exception("Exception in PaymentCommandService.checkPrepaymentBal():" + exception.Message, exception);
            }

            logger.debug("Exiting PaymentCommandService.checkPrepaymentBal()");
            return appErrors;
        }

        /// <summary>
        /// Returns the child web-payment rows for webPayUid as the DAO returns them, null included.
        /// </summary>
        public List<MvWebPayChildDto> getMvWebPayChildDto(int webPayUid)
        {
            List<MvWebPayChildDto> result = null;
            try
            {
                result = _MvWebPayDao.getMvWebPayChildDtos(webPayUid);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception while fetching PaymentCommandService.getMvWebPayChildDto() from database.", ex);
                throw new Exception("Exception while fetching PaymentCommandService.getMvWebPayChildDto() from database." + ex.Message, ex);
            }

            return result;
        }

        /// <summary>
        /// Emails the web-payment-failed notice for webPayDto. It returns true when
        /// AppUtil.extractErrors finds nothing in the send result and false when it does, logging
        /// the extracted text in that case. The recipient is passed as an empty string and the
        /// attachment list holds one empty path, so the template and correspondence service decide
        /// where the mail goes.
        /// </summary>
        public Boolean sendEmailNotificationInCaseFail(SessionContext context, MvWebPayDto webPayDto)
        {
            logger.debug("Entering PaymentCommandService.sendEmailNotificationInCaseFail()");
            EmailVo emailVo = new EmailVo();
            Boolean isAppErrors = true;
            try
            {
                emailVo.Subject = AppResources.lblWPAYFAIL;
                // Template fields are filled from payment data: AccountNbr holds WebPayUid,
                // FleetNo holds PayRefId, PermitType holds the payment-method label and WorkGroup
                // holds the formatted amount.
                emailVo.LegalName = webPayDto.CarrierName;
                emailVo.AccountNbr = StringUtil.ConvertToInt(webPayDto.WebPayUid);
                emailVo.FleetNo = webPayDto.PayRefId.ToString();
                // Only the exact value "UIECH" selects the e-check label; any other pay type,
                // including null, gets the credit-card label.
                emailVo.PermitType = webPayDto.PayType == "UIECH" ? AppResources.CashDrawerECheck : AppResources.CashDrawerCC;
                emailVo.WorkGroup = StringUtil.amtToString(webPayDto.PayAmt, true);
                emailVo.MtUrl = UtilSettings.AppUrlPathForEmailNotification;
                string templateId = NotificationType.WEB_PAYMENT_FAILED;
                AppErrors errors = _CorrespondenceCommandService.sendEmailForAllApp(context, "ENT",
                                                                    new List<string>() { "" }, emailVo, "", templateId, "Email", null);
                AppErrors extractAppErr = AppUtil.extractErrors(errors);
                if (extractAppErr != null)
                {
                    isAppErrors = false;
                    logger.debug("PaymentCommandService.sendEmailNotificationInCaseFail():" + AppUtil.extractString(errors));
                }
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in PaymentCommandService.sendEmailNotificationInCaseFail():" + exception);
                throw new Exception("Exception in PaymentCommandService.sendEmailNotificationInCaseFail():" + exception.Message, exception);
            }
            finally
            {
                // Exit is logged in finally, so it appears even when the method rethrows.
                logger.debug("Exiting PaymentCommandService.sendEmailNotificationInCaseFail()");
            }
            return isAppErrors;
        }

        /// <summary>
        /// Escrow lookup for a prepayment, passing the CAN, session, escrow reason and application
        /// type to the DAO unchanged.
        /// </summary>
        public MvCustCrEscrowDto getMvCustCrEscrowForPrePayment(int can, int sessionId, string escrowReason, string apptype)
        {
            MvCustCrEscrowDto dto = new MvCustCrEscrowDto();
            try
            {
                dto = _MvCustCrEscrowDao.getMvCustCrEscrowForPrePayment(can, sessionId, escrowReason, apptype);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception while fetching PaymentCommandService.getMvCustCrEscrowForPrePayment() from database.", ex);
                throw new Exception("Exception while fetching PaymentCommandService.getMvCustCrEscrowForPrePayment() from database." + ex.Message, ex);
            }

            return dto;
        }

        /// <summary>
        /// Returns the DAO's DataSet for the unused-escrow report filtered by application type; the
        /// empty DataSet created first is replaced by the DAO result.
        /// </summary>
        public DataSet getDSForUnusedEscrowReport(string appType)
        {
            logger.debug("Entering in PaymentCommandService.getDSForUnusedEscrowReport()");
            DataSet ds = new DataSet();
            try
            {
                ds = _MvCustCrEscrowDao.getDSForUnusedEscrowReport(appType);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception while fetching PaymentCommandService.getDSForUnusedEscrowReport() from database.", ex);
                throw new Exception("Exception while fetching PaymentCommandService.getDSForUnusedEscrowReport() from database." + ex.Message, ex);
            }

            return ds;
        }

        /// <summary>
        /// Looks up one web payment by token; the result is null whenever the DAO returns null.
        /// </summary>
        public MvWebPayDto getMvWebPayChildDtoUsingToken(string token)
        {
            MvWebPayDto result = null;
            try
            {
                result = _MvWebPayDao.getWebPaymentDtoListUsingToken(token);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception while fetching PaymentCommandService.getMvWebPayChildDtoUsingToken() from database.", ex);
                throw new Exception("Exception while fetching PaymentCommandService.getMvWebPayChildDtoUsingToken() from database." + ex.Message, ex);
            }

            return result;
        }

        /// <summary>
        /// Shifts the date forward by IftaQuarterForCrdRmv quarters (three months each) and returns
        /// the first day of the calendar quarter the result falls in, as MM/01/yyyy. With a setting
        /// of 2, a date in May moves to November and yields 10/01 of that year. A negative setting
        /// moves backward, a null setting converts to 0 and a non-numeric one throws
        /// FormatException, which is rethrown wrapped.
        /// </summary>
        public string getDateForIFTACrdtRemove(DateTime date)
        {
            logger.debug("Entering in PaymentCommandService.getDateForIFTACrdtRemove()");
            string date_str = "";
            try
            {
                var dt = date.AddMonths(Convert.ToInt32(UtilSettings.IftaQuarterForCrdRmv) * 3);
                var month = dt.Month;
                // Months 1–3 map to 01, 4–6 to 04, 7–9 to 07 and 10–12 to 10.
                var date_mm = month < 4 ? "01" : (month > 3 && month < 7) ? "04" : (month > 6 && month < 10) ? "07" : "10";
                var year = dt.Year.ToString();
                date_str = date_mm + "/01/" + year;
            }
            catch (Exception ex)
            {
                logger.fatal("Exception while fetching PaymentCommandService.getDateForIFTACrdtRemove() from database.", ex);
                throw new Exception("Exception while fetching PaymentCommandService.getDateForIFTACrdtRemove() from database." + ex.Message, ex);
            }
            return date_str;
        }

        /// <summary>
        /// Float amount for one reconciliation and payment type; the 0.00 default is replaced by
        /// the DAO value unless the call throws.
        /// </summary>
        public decimal getFloatAmt(int reconId, string pay_type)
        {
            decimal floatAmt = 0.00M;
            logger.debug("Entering PaymentCommandService.getFloatAmt()");


            try
            {
                floatAmt = _mvFinPayDao.getFloatAmt(reconId, pay_type);
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in PaymentCommandService.getFloatAmt():" + exception);
                throw new Exception("Exception in PaymentCommandService.getFloatAmt():" + exception.Message, exception);
            }
            logger.debug("Exiting PaymentCommandService.getFloatAmt()");
            return floatAmt;
        }

        /// <summary>
        /// Classifies the user's open, unexpired cart, the one the cart service returns as the
        /// maximum, against the given CAN. It returns NO_OPEN_CART_FOUND when there is none,
        /// OPEN_CART_WITH_SAME_CAN_FOUND when the cart's PayerCan equals can and
        /// OPEN_CART_WITH_DIFF_CAN_FOUND otherwise.
        /// </summary>
        public string getOpenCartGivenCanUserId(int can, string userId)
        {
            MvCartDto mvCartDto = null;
            string cartStatus = CartStatusTemp.NO_OPEN_CART_FOUND;
            try
            {
                mvCartDto = _CartQueryService.getOpenNotExpMaxCartByUserId(userId);
                if (mvCartDto != null)
                {
                    if (mvCartDto.PayerCan == can)
                    {
                        cartStatus = CartStatusTemp.OPEN_CART_WITH_SAME_CAN_FOUND;
                    }
                    else
                    {
                        cartStatus = CartStatusTemp.OPEN_CART_WITH_DIFF_CAN_FOUND;
                    }
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception while fetching PaymentCommandService.getOpenCartGivenCanUserId() from database.", ex);
                throw new Exception("Exception while fetching PaymentCommandService.getOpenCartGivenCanUserId() from database." + ex.Message, ex);
            }

            return cartStatus;
        }

        /// <summary>
        /// Web-payment detail for a cart's invoice, or null when the DAO finds none.
        /// </summary>
        public MvWebPayDto getWebPayDetailForCartInvoice(int cartId)
        {
            MvWebPayDto dto = null;
            logger.debug("Entering in PaymentCommandService.getWebPayDetailForCartInvoice()");
            try
            {
                dto = _MvWebPayDao.getWebPayDetailForCartInvoice(cartId);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception while fetching PaymentCommandService.getWebPayDetailForCartInvoice() from database.", ex);
                throw new Exception("Exception while fetching PaymentCommandService.getWebPayDetailForCartInvoice() from database." + ex.Message, ex);
            }

            return dto;
        }

        /// <summary>
        /// Same shape as the cart-invoice lookup above but uses the DAO's declined-payment query,
        /// and its log and error text reuse the non-declined method name.
        /// </summary>
        public MvWebPayDto getDeclinedWebPayDetailForCartInvoice(int cartId)
        {
            MvWebPayDto dto = null;
            logger.debug("Entering in PaymentCommandService.getWebPayDetailForCartInvoice()");
            try
            {                
                dto = _MvWebPayDao.getDeclinedWebPayDetailForCartInvoice(cartId);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception while fetching PaymentCommandService.getWebPayDetailForCartInvoice() from database.", ex);
                throw new Exception("Exception while fetching PaymentCommandService.getWebPayDetailForCartInvoice() from database." + ex.Message, ex);
            }

            return dto;
        }

        /// <summary>
        /// Payment history for an account through the mobile-oriented DAO query, returned as the
        /// DAO provides it.
        /// </summary>
        public List<MPaymentHistDto> GetPaymentHistory(int accountNbr)
        {
            logger.debug("Entering PaymentCommandService.GetPaymentHistory()");
            List<MPaymentHistDto> listMPaymentHistoryDto = new List<MPaymentHistDto>();
            try
            {
                listMPaymentHistoryDto = _mvFinPayDao.getPaymentHistoryForMobile(accountNbr);
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in PaymentCommandService.GetPaymentHistory():" + exception);
                throw new Exception("Exception in PaymentCommandService.GetPaymentHistory():" + exception.Message, exception);
            }
            logger.debug("Exiting PaymentCommandService.GetPaymentHistory()");
            return listMPaymentHistoryDto;
        }
        /// <summary>
        /// Web payments tied to one financial transaction; the appErrors local plays no part in the
        /// result.
        /// </summary>
        public List<MvWebPayDto> GetWebPaymentByFinancialTransId(int finTransId)
        {
            List<MvWebPayDto> listMvWebPayDto = null;
            AppErrors appErrors = new AppErrors();
            logger.debug("Entering PaymentService.GetWebPaymentByFinancialTransId()");
            try
            {
                listMvWebPayDto = _MvWebPayDao.getWebPaymentByFinancialTransId(finTransId);
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in PaymentService.GetWebPaymentByFinancialTransId():" + exception);
                throw new Exception("Exception in PaymentService.GetWebPaymentByFinancialTransId():" + exception.Message, exception);
            }
            logger.debug("Exiting PaymentService.GetWebPaymentByFinancialTransId()");
            return listMvWebPayDto;
        }
        /// <summary>
        /// Fee-code distribution rows for one financial transaction, taken from the transaction fee
        /// distribution DAO.
        /// </summary>
        public List<FeeCodeDistibutionVO> getFeeTypeListFromFinancialTrans(int finTransId)
        {
            List<FeeCodeDistibutionVO> listFeeDistribution = null;
            AppErrors appErrors = new AppErrors();
            logger.debug("Entering PaymentService.getFeeTypeListFromFinancialTrans()");
            try
            {
                listFeeDistribution = _mvTransFeeDistDao.getFeeTypeListFromFinancialTrans(finTransId);
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in PaymentService.getFeeTypeListFromFinancialTrans():" + exception);
                throw new Exception("Exception in PaymentService.getFeeTypeListFromFinancialTrans():" + exception.Message, exception);
            }
            logger.debug("Exiting PaymentService.getFeeTypeListFromFinancialTrans()");
            return listFeeDistribution;
        }
        /// <summary>
        /// All escrow rows for a CAN and application type; the empty list created first is replaced
        /// by the DAO result.
        /// </summary>
        public List<MvCustCrEscrowDto> getMvCustCrEscrowDtosByCanAppType(int can, string appType)
        {
            logger.debug("Entering PaymentCommandService.getMvCustCrEscrowDtosByCanAppType()");
            List<MvCustCrEscrowDto> mvCustCrEscrowDtoList = new List<MvCustCrEscrowDto>();
            try
            {
                mvCustCrEscrowDtoList = _MvCustCrEscrowDao.getMvCustCrEscrowDtosByCanAppType(can, appType);
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in PaymentCommandService.getMvCustCrEscrowDtosByCanAppType():" + exception);
                throw new Exception("Exception in PaymentCommandService.getMvCustCrEscrowDtosByCanAppType():" + exception.Message, exception);
            }
            logger.debug("Exiting PaymentCommandService.getMvCustCrEscrowDtosByCanAppType()");
            return mvCustCrEscrowDtoList;
        }
        #endregion
    }
}
