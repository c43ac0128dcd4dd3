/*
 * Saves the bill for the current permit supplement from the values on this page. generateBilling
 * reads attachments, the fee grid, the manual adjustment, delivery choices, comments and
 * documents. From them it builds a fee list, a supplement and an invoice, then writes them in one
 * TransactionScope together with queue insertion, permit tags, web-processing status and office
 * notification. convertToODSupplementFeeDto rewrites TotalDueTxt with the sum of the grid fees,
 * and convertToODSupplementDto and convertToEntInvoiceDto then read that box, so the fee
 * conversion has to run first. After the commit, queue-eligible applications send a work-queue
 * notification, and supplements in state "I" or "B" leave prepayment data in the session.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using GenUtil.Util.OO;
using GenUtil.Dto.Phoenix;
using GenUtil.Dto.vo;
using GenUtil.Util;
using GenServiceLayer.Util;
using GenServiceLayer.Util;
using GenUtil.Dto.OO;
using GenUtil.Dto;
using GenUtil.dto;
using System.IO;
using PermitServiceLayer.Service;
using PermitGenUtil.presentation;
using GenServiceLayer.service;
using System.Data;
using System.Collections.Generic;
using GenUtil.Dto.OO.Vo;
using System.Linq;
using PermitGenUtil.Util;
using System.Transactions;

namespace WebApp.Billing
{
    public partial class Billing : McsPage
    {
        #region private methods
        
        /// <summary>
        /// Does nothing when the session function is "MonthlyPaymentSearch". IsEligibleForQueue
        /// selects the transaction indicator, forces a Pending web status and triggers the
        /// notification after commit. A non-empty mcsWorkQueueReasonsDtos list triggers the queue
        /// insert.
        /// </summary>
        private void generateBilling(SessionContext irpSessionContext, String userId, ODPermitDto odPermitDto, bool IsEligibleForQueue, WorkflowParamVo workflowParamVo, List<McsWorkQueueReasonsDto> mcsWorkQueueReasonsDtos, bool QueueHoldDays_F)
        {
            ODSupplementDto supplementDto;
            SessionContext sessionContext = UtilSettings.SessionContext;
            // One timestamp is shared by the supplement and the invoice, so both get the same
            // last-update time.
            DateTime currentTs = DateTime.Now;
            Int32 accountNbr = irpSessionContext.getPermitAccountNo();
            String permitCd = irpSessionContext.getPermitCd();
            Int16 permitCcYy = irpSessionContext.getPermitCcYy();
            Int16 permitMm = irpSessionContext.PermitMm;
            Int16 supplementNbr = irpSessionContext.getSupplementNbr();
            String extraInfo = "";
            Int32 permitSupSeqNo = irpSessionContext.getPermitSupSeqNo();
            // Replaced by the result of insertBilling. It is completed and stored in the session
            // only for supplements in state "I" or "B".
            PrePaymentResponseDto prePaymentResponse = new PrePaymentResponseDto();
            if (irpSessionContext.getIrpFunction() != "MonthlyPaymentSearch")
            {
                List<GenUtil.Dto.OO.McsPermitAttachmentsDto> attachments = GetFileList(false);
                foreach (GenUtil.Dto.OO.McsPermitAttachmentsDto attachment in attachments)
                {
                    // Only attachments with AttachmentId 0 have a file moved. Every attachment
                    // still gets the permit keys below.
                    if (attachment.AttachmentId == 0)
                    {
                        FileInfo fileInfo = null;
                        fileInfo = new FileInfo(attachment.AttachmentName);
                        // The extension is taken off the name, "_" and ApplNbr are added, and the
                        // extension is put back. For example, "report.pdf" with ApplNbr 123
                        // becomes "report_123.pdf", and a name with no extension, such as "scan",
                        // becomes "scan_123".
                        string tempPath = ODOWConstants.ReportFolderPath.Permit.ApplicationFromPdfTempPath + (fileInfo.Extension.Length == 0 ? attachment.AttachmentName : attachment.AttachmentName.Replace(fileInfo.Extension, string.Empty)) + "_" + sessionContext.ApplNbr + fileInfo.Extension;
                        string targetPath = ODOWConstants.ReportFolderPath.Permit.ApplicationFromPdfPath + (fileInfo.Extension.Length == 0 ? attachment.AttachmentName : attachment.AttachmentName.Replace(fileInfo.Extension, string.Empty)) + "_" + sessionContext.ApplNbr + fileInfo.Extension;
                        FileInfo tempFile = new FileInfo(tempPath);
                        // Nothing is moved unless the temp file exists. FileInfo.MoveTo throws if
                        // the destination file already exists or its folder is missing, so the old
                        // target is deleted and the folder is created first.
                        if (tempFile.Exists)
                        {
                            FileInfo targetFile = new FileInfo(targetPath);
                            if (targetFile.Exists)
                            {
                                targetFile.Delete();
                            }
                            if (!Directory.Exists(ODOWConstants.ReportFolderPath.Permit.ApplicationFromPdfPath))
                            {
                                Directory.CreateDirectory(ODOWConstants.ReportFolderPath.Permit.ApplicationFromPdfPath);
                            }
                            tempFile.MoveTo(targetPath);
                        }
                    }
                    // Every attachment is stamped with the permit keys from the session so
                    // insertBilling stores it against this supplement.
                    attachment.AccountNbr = irpSessionContext.getPermitAccountNo();
                    attachment.PermitCcyy = irpSessionContext.PermitCcYy;
                    attachment.PermitCd = irpSessionContext.PermitCd;
                    attachment.SeqNbr = irpSessionContext.PermitSupSeqNo;
                    attachment.SupNbr = irpSessionContext.SupplementNbr;
                    attachment.PermitMm = irpSessionContext.PermitMm;
                }
                // Has to come before convertToODSupplementDto, because it rewrites TotalDueTxt,
                // which that method reads as the admin fee.
                List<ODSuppFeeDto> suppFees = convertToODSupplementFeeDto(irpSessionContext, userId);
                supplementDto = convertToODSupplementDto(irpSessionContext, userId.Trim().ToUpper());


                // TaxPaid is the sum of the fees whose FeeType starts with "STX". Null amounts add
                // nothing.
                decimal taxFee = suppFees.Where(a => a.FeeType.StartsWith("STX")).Select(a => a.FeeAmount).Sum();



                supplementDto.TaxPaid = taxFee;



                // Null amounts become 0 before the fee list is summed again and passed to
                // insertBilling.
                suppFees.Where(a => a.FeeAmount == null).ToList().ForEach(a => a.FeeAmount = 0);

                if (irpSessionContext.IrpFunction.ToUpper().Trim().Equals("CPT".ToUpper()))
                {
                    // For CPT, the cancellation is checked against the recomputed TotalDueTxt. An
                    // empty box counts as 0.
                    validateCancellation(irpSessionContext, Convert.ToDecimal(TotalDueTxt.Text.Trim().Equals(string.Empty) ? "0" : TotalDueTxt.Text.Trim()));
                }


                // convertToEntInvoiceDto sets InvoiceAmtDueCad, but the lines below replace it
                // with AdminFeeAmount.
                EntInvoiceDto invoiceDto = convertToEntInvoiceDto(irpSessionContext, supplementDto);

                odowServiceLocator.getAccountService().getODAccountDtoByAccountNbr(accountNbr);
                List<CommentDtoVO> comments = CommentView1.getCommentList();
                Dictionary<string, string> docDic = UCDocumentCollection1.getDocDic();
                List<McsDocumentDto> documents = converttoMcsDocumentDto(docDic);
                List<McsDocumentRelCparsDto> docRelCpars = converttoMcsDocRelCparsDtoList(irpSessionContext, docDic);
                // For CPT, AdminFeeAmount already holds the net amount due set in
                // convertToODSupplementDto. The APF and STX fees are added to it, and the manual
                // adjustment is used once. Other types recompute AdminFeeAmount as the sum of all
                // non-adjustment fees.
                if (supplementDto.SuppTypeInd == "CPT")
                {
                    supplementDto.AdminFeeAmount += Convert.ToDouble(suppFees.Where(a => a.getAdm_FeeType().Equals("APF") || (a.getAdm_FeeType().StartsWith("STX"))).Select(b => b.getAdm_FeeAmount()).Sum());
                    decimal manualAdjAmt = txtManualAdjAmt.Text.Trim() == "" ? decimal.Zero : Convert.ToDecimal(txtManualAdjAmt.Text.Trim());
                    invoiceDto.InvoiceAdjAmtCad = manualAdjAmt;
                }
                else
                {
                    // The manual adjustment is multiplied by the number of identical permits. For
                    // example, an adjustment of 10 on 3 identical permits gives 30.
                    supplementDto.AdminFeeAmount = Convert.ToDouble(suppFees.Where(a => !a.getAdm_FeeType().Equals(ODOWConstants.FeeTypePD.ADJUSTMENT)).Select(b => b.getAdm_FeeAmount()).Sum());
                    //R116860-01e - Manual Adj Amt Fix
                    decimal manualAdjAmt = (txtManualAdjAmt.Text.Trim() == "" ? decimal.Zero : Convert.ToDecimal(txtManualAdjAmt.Text.Trim())) * odPermitDto.IdenticalPermits;
                    invoiceDto.InvoiceAdjAmtCad = manualAdjAmt;
                }
                // Both the original invoice amount and the amount due equal the supplement's admin
                // fee at this point.
                invoiceDto.OriginalInvoiceAmtCad = Convert.ToDecimal(supplementDto.AdminFeeAmount);
                invoiceDto.setAccountNo(accountNbr);
                invoiceDto.InvoiceAmtDueCad = Convert.ToDecimal(supplementDto.AdminFeeAmount);
                supplementDto.setLastUpdTs(currentTs);
                supplementDto.setLastUpdUserId(userId.Trim().ToUpper());
                invoiceDto.setLastUpdTs(currentTs);
                invoiceDto.setLastUpdUserId(userId.Trim().ToUpper());
                // Read before the transaction, so it reflects the state before insertBilling. It
                // is used later for the queue email and the "I"/"B" state check.
                ODSupplementDto currentSupplement = odowServiceLocator.getODSupplementService().getSupplement(accountNbr, permitCd, permitCcYy, permitSupSeqNo, supplementNbr, permitMm);
                ODBillingService billingService = odowServiceLocator.getODBillingService();
                // && binds tighter than ||, so this is true for every SVC permit, or for an RWC
                // request on a PROJECT permit. In those cases, the permit dates come from
                // txtStartDate and txtEndDate.
                if (irpSessionContext.PermitCategory == ODOWConstants.PermitCategory.SVC || irpSessionContext.IrpFunction.ToUpper().Equals("RWC") && irpSessionContext.PermitCategory.Equals(ODOWConstants.PermitCategory.PROJECT))
                {
                    odPermitDto.PermitEffDT = StringUtil.ConvertToDateTime(txtStartDate.Text);
                    odPermitDto.PermitExpDT = StringUtil.ConvertToDateTime(txtEndDate.Text);
                }
                if (StringUtil.equalsIgnoreCaseOr(irpSessionContext.getIrpFunction(), new string[] { "HPT", "CPT" }))
                {
                    odPermitDto.SuppNbr = supplementDto.SuppNbr;
                }
                // ReadCommitted isolation. TimeSpan(0, n, 0) makes ODOWSettings.TransactionTimeout
                // a number of minutes.
                TransactionOptions option = new TransactionOptions();
                option.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
                option.Timeout = new TimeSpan(0, ODOWSettings.TransactionTimeout, 0);
                string operatorId = string.Empty;
                string queueCodes = string.Empty;
                // With Required, the scope joins an ambient transaction or starts one. The work
                // below commits only if Complete is reached. An exception leaves the scope without
                // Complete and rolls it all back.
                using (TransactionScope irpTx = new TransactionScope(TransactionScopeOption.Required, option))
                {
                    // The queue insert fills operatorId and queueCodes by ref for the notification
                    // after commit. It also sets the session QueueId, which is copied to the
                    // supplement before insertBilling.
                    if (mcsWorkQueueReasonsDtos.Count > 0)
                    {
                        odowServiceLocator.getODWorkQueueService().insertinMcsWorkQueue(irpSessionContext, workflowParamVo, mcsWorkQueueReasonsDtos, QueueHoldDays_F, IsEligibleForQueue, odPermitDto,
                                                                                        ref operatorId, ref queueCodes);
                        supplementDto.QueueId = irpSessionContext.QueueId;
                    }
                    // Queue-eligible applications pass an empty indicator. All others are logged
                    // with INVOICE_PROGRAM_IND.
                    string transcationInd = IsEligibleForQueue ? string.Empty : TransLog.INVOICE_PROGRAM_IND;
                    prePaymentResponse = billingService.insertBilling(invoiceDto, supplementDto, irpSessionContext, extraInfo, suppFees, documents, docRelCpars, Request.UserHostAddress, transcationInd, false, attachments, odPermitDto, comments, IsEligibleForQueue);

                    // Runs after insertBilling, so tags are identified on the supplement as
                    // billed.
                    odowServiceLocator.getMcsPermitTagService().IdentifyAndInsertTags(supplementDto);

                    // Web-processing status is kept only for external users.
                    if (!irpSessionContext.IsInternal && supplementDto != null)
                    {
                        bool hasPendingDocs = false;
                        PermitWebProcessDto permitWebProcessDto = odowServiceLocator.getWebProcessingService().getMcsPermitWebProcessDto(supplementDto.AccountNbr, supplementDto.PermitCode, supplementDto.PermitYear, supplementDto.SupplimentSeqNbr, supplementDto.SuppNbr, supplementDto.PermitMm);

                        // Queue-eligible applications skip the document checks and always become
                        // Pending. Only mandatory default documents are considered. They are split
                        // by the not-printable, acceptable and generate flags.
                        if (!IsEligibleForQueue)
                        {
                            List<McsPermitDefDocDto> defaultDocs = odowServiceLocator.getMcsPermitDefDocService().getMcsPermitDefDocDtoMax(ODOWSettings.BaseJuris, supplementDto.PermitCode, supplementDto.PermitDefSeqNbr, supplementDto.SuppTypeInd).Where(a => a.IsMandatory == ODOWConstants.POS_ANSWER).ToList();
                            List<McsPermitDefDocDtoVo> tableDocsData = UCDocumentCollection1.GetRowsFromDocumentGrid();
                            List<McsPermitDefDocDto> openDefDocs = defaultDocs.Where(a => a.PrintableF != ODOWConstants.POS_ANSWER).ToList();
                            List<McsPermitDefDocDto> closeDefDocs = defaultDocs.Where(a => a.AcceptableF == ODOWConstants.POS_ANSWER).ToList();
                            List<McsPermitDefDocDto> genForPermitDefDocs = defaultDocs.Where(a => a.GenerateF == ODOWConstants.POS_ANSWER).ToList();

                            // A not-printable document is pending if a grid row with its form code
                            // has no received date and status "O". The break leaves only the inner
                            // loop, but the flag stays set.
                            foreach (McsPermitDefDocDto item in openDefDocs)
                            {
                                foreach (McsPermitDefDocDtoVo rowVal in tableDocsData.Where((McsPermitDefDocDtoVo vo) => { return vo.FormCode == item.FormCode && vo.ReceivedDt == null; }).ToList())
                                {
                                    if (rowVal.Status == "O")
                                    {
                                        hasPendingDocs = true;
                                        break;
                                    }
                                }
                            }

                            // An acceptable document is pending if a row with its form code is
                            // marked received and still has status "O".
                            foreach (McsPermitDefDocDto item in closeDefDocs)
                            {
                                foreach (McsPermitDefDocDtoVo rowVal in tableDocsData.Where((McsPermitDefDocDtoVo vo) => { return vo.FormCode == item.FormCode && vo.ReceivedF == ODOWConstants.POS_ANSWER; }).ToList())
                                {
                                    if (rowVal.Status == "O")
                                    {
                                        hasPendingDocs = true;
                                        break;
                                    }
                                }
                            }

                            // For generated documents, only the first grid row with the form code
                            // is checked. Status "O" sets the flag and ends the loop.
                            foreach (McsPermitDefDocDto item in genForPermitDefDocs)
                            {
                                if (tableDocsData.Find((McsPermitDefDocDtoVo vo) => { return vo.FormCode == item.FormCode; }).Status == "O")
                                {
                                    hasPendingDocs = true;
                                    break;
                                }
                            }
                        }

                        // Pending always sets the service location to "61". Approved keeps the
                        // existing location and uses "61" only when it is null or blank.
                        if (IsEligibleForQueue || hasPendingDocs)
                        {
                            permitWebProcessDto.StatusInd = ODOWConstants.WebprocessingStatus.Pending;
                            permitWebProcessDto.SrvcLocation = "61";
                        }
                        else
                        {
                            permitWebProcessDto.StatusInd = ODOWConstants.WebprocessingStatus.Approved;
                            // The null test comes first because calling Trim on a null location
                            // would throw.
                            if (permitWebProcessDto.SrvcLocation == null || StringUtil.isBlank(permitWebProcessDto.SrvcLocation.Trim()))
                            {
                                permitWebProcessDto.SrvcLocation = "61";
                            }
                        }
                        // Saved with an empty comment list, inside the same transaction as the
                        // bill.
                        odowServiceLocator.getWebProcessingService().updateMcsPermitWebProcessDto(irpSessionContext, permitWebProcessDto, new List<CommentDtoVO>());

                        // For Pending, the notification row for the service-location office gets
                        // NotifyF "Y". It is created with create and update audit fields if none
                        // exists, and updated otherwise.
                        if (StringUtil.equalsIgnoreCase(permitWebProcessDto.StatusInd, ODOWConstants.WebprocessingStatus.Pending))
                        {
                            McsWebNotificationDto mcsWebNotification = GenServiceFactory.getMcsWebNotificationService().getMcsWebNotificationDto(permitWebProcessDto.SrvcLocation);
                            if (mcsWebNotification == null)
                            {
                                mcsWebNotification = new McsWebNotificationDto();
                                mcsWebNotification.OfficeId = permitWebProcessDto.SrvcLocation;
                                mcsWebNotification.NotifyF = "Y";
                                mcsWebNotification.CreateTs = DateTime.Now;
                                mcsWebNotification.CreateUserid = irpSessionContext.getUserId();
                                mcsWebNotification.LastUpdTs = DateTime.Now;
                                mcsWebNotification.LastUpdUserid = irpSessionContext.getUserId();
                                GenServiceFactory.getMcsWebNotificationService().insertMcsWebnotification(mcsWebNotification);
                            }
                            else
                            {
                                mcsWebNotification.NotifyF = "Y";
                                mcsWebNotification.LastUpdTs = DateTime.Now;
                                mcsWebNotification.LastUpdUserid = irpSessionContext.getUserId();
                                GenServiceFactory.getMcsWebNotificationService().updateMcsWebNotificationDto(mcsWebNotification);
                            }
                        }
                    }

                    // Without this call, disposing the scope rolls back every write made inside
                    // it.
                    irpTx.Complete();
                }
                // Runs only after the commit. Email details are built only when queue reasons
                // exist. Otherwise an empty EmailVo is sent.
                if (IsEligibleForQueue)
                {
                    EmailVo emailVo = new EmailVo();
                    if (mcsWorkQueueReasonsDtos.Count > 0)
                    {
                        emailVo = odowServiceLocator.getODWorkQueueService().generateEmailVoForQueue(currentSupplement, odPermitDto, irpSessionContext);
                        emailVo.BillingPageCom = string.Empty;
                        // Non-blank comments become list items, and the list is wrapped in ul only
                        // if any item was added. For example, "A", "" and "B" give
                        // "<ul><li>A</li><li>B</li></ul>".
                        comments.ForEach(comment => emailVo.BillingPageCom += StringUtil.isNotBlank(comment.Comment) ? "<li>" + comment.Comment + "</li>" : string.Empty);
                        if (StringUtil.isNotBlank(emailVo.BillingPageCom))
                        {
                            emailVo.BillingPageCom = "<ul>" + emailVo.BillingPageCom + "</ul>";
                        }
                    }

                    odowServiceLocator.getODWorkQueueService().SendWorkQueueNotificationForNewPermitAssign(irpSessionContext, emailVo, supplementDto, operatorId, queueCodes);
                }
                // The state comes from the read made before the transaction. For "I" or "B", the
                // prepayment response gets the account, user and permit code and is put in the
                // session with its escrow and source flags.
                if (currentSupplement != null && (currentSupplement.getSuppStateInd() == "I" || currentSupplement.getSuppStateInd() == "B"))
                {
                    prePaymentResponse.setCanId(Convert.ToString(irpSessionContext.getPermitAccountNo()));
                    prePaymentResponse.setAppType(ODOWConstants.PaymentTypes.ODOW);
                    prePaymentResponse.setUserId(irpSessionContext.getUserId());
                    prePaymentResponse.setDepositType(permitCd);
                    Session.Add("UseProviderEscrow", "N");
                    Session.Add(RequestKeys.PRE_PAYMENT_OUTPUT, prePaymentResponse);
                    Session.Add("Source", "ODOW");
                }
            }
        }

        /// <summary>
        /// Loads the stored supplement and overlays page values. The admin fee comes from
        /// TotalDueTxt when it is filled. For CPT, the admin fee is replaced by txtNetAmountDue, or
        /// 0 if that box is empty. The waiver flag is always "N", and the invoice date is today.
        /// </summary>
        private ODSupplementDto convertToODSupplementDto(SessionContext irpSessionContext, String userId)
        {
            ODSupplementDto supplementDto = odowServiceLocator.getODSupplementService().getSupplement(irpSessionContext.getPermitAccountNo(),
                                                                                           irpSessionContext.getPermitCd(),
                                                                                           irpSessionContext.getPermitCcYy(),
                                                                                           irpSessionContext.getPermitSupSeqNo(),
                                                                                           irpSessionContext.getSupplementNbr(),
                                                                                           irpSessionContext.PermitMm);
            if (!TotalDueTxt.Text.Trim().Equals(""))
            {
                supplementDto.setAdminFeeAmount(Convert.ToDouble(TotalDueTxt.Text.Trim()));
            }
            if (supplementDto.SuppTypeInd == "CPT")
                supplementDto.AdminFeeAmount = txtNetAmountDue.Text.Trim().Length > 0 ? Convert.ToDouble(txtNetAmountDue.Text.Trim()) : 0;
            supplementDto.setWaiverF("N");
            supplementDto.setBillDate(StringUtil.ConvertToDateTime(this.billingDtTxt.Text));
            supplementDto.setInvoiceD(System.DateTime.Today);

            //Electronic Delivery
            supplementDto.setDeliveryType(ElecDelDdl.SelectedValue);
            // All pickup and courier fields are cleared first, so only the fields for the chosen
            // method keep a value.
            supplementDto.DeliveryTypeValue = getDeliveryDetails();

            //Pick Up
            supplementDto.PickupLocation = String.Empty;

            //COURIER
            supplementDto.CourierN = String.Empty;
            supplementDto.CourierAcctNbr = String.Empty;
            supplementDto.CourierPhone = String.Empty;
            supplementDto.CourierPhoneExt = String.Empty;

            supplementDto.DeliveryMethod = ddlDeliveryMethod.SelectedItem.Value;
            // "P" keeps the pickup location text and "C" keeps the courier details. Any other
            // method leaves both empty.
            if (ddlDeliveryMethod.SelectedValue == "P")
            {
                supplementDto.PickupLocation = ddlPickupLocation.SelectedItem.Text;
            }
            else if (ddlDeliveryMethod.SelectedValue == "C")
            {
                supplementDto.CourierN = txtCourierName.Text;
                supplementDto.CourierAcctNbr = txtCourAccountNo.Text;
                string courierNumber = txtCourPhNo.Text.Replace("-", "").Replace("_", "").Trim();
                // The courier phone is kept only if exactly 10 characters remain after "-" and "_"
                // are removed. For example, "555-123-4567" gives "5551234567". A shorter entry
                // leaves the phone and extension empty.
                if (courierNumber.Length == 10)
                {
                    supplementDto.CourierPhone = courierNumber;
                    supplementDto.CourierPhoneExt = txtCourExt.Text.Trim();
                }
            }

            return supplementDto;
        }

        /// <summary>
        /// Builds one fee per grid row, keyed from the session. A waived row gets amount 0 and
        /// waiver "Y" but keeps its original amount from the hidden field. A non-zero manual
        /// adjustment adds one extra "ADJ" row.
        /// </summary>
        private List<ODSuppFeeDto> convertToODSupplementFeeDto(SessionContext irpSessionContext, String userId)
        {
            List<ODSuppFeeDto> suppFees = new List<ODSuppFeeDto>();
            // Stays 1 for an empty grid. Otherwise it is overwritten on each row, so the
            // adjustment uses the permit count of the last row.
            Int32 NoOfPermitsRequired = 1;
            for (int i = 0; i < FeeDetailsGrid.Rows.Count; i++)
            {
                GridViewRow row = FeeDetailsGrid.Rows[i];
                ODSuppFeeDto suppFeeDto = new ODSuppFeeDto();
                suppFeeDto.setAccountNbr(Convert.ToInt32(irpSessionContext.getPermitAccountNo()));
                suppFeeDto.setPermitCode(irpSessionContext.getPermitCd());
                suppFeeDto.setPermitYear(Convert.ToInt16(irpSessionContext.getPermitCcYy()));
                suppFeeDto.PermitMm = irpSessionContext.PermitMm;
                suppFeeDto.setPermitSeqNbr(Convert.ToInt32(irpSessionContext.getPermitSupSeqNo()));
                suppFeeDto.setSuppNbr(Convert.ToInt16(irpSessionContext.getSupplementNbr()));

                Label FeeCdLbl = row.FindControl("FeeCdLbl") as Label;
                suppFeeDto.setAdm_FeeType(FeeCdLbl.Text.Trim());

                Label FeeAmtLbl = row.FindControl("FeeAmtLbl") as Label;
                HiddenField hfOriFeeAmount = row.FindControl("hfOriFeeAmount") as HiddenField;
                suppFeeDto.setOri_FeeAmount(Convert.ToDecimal(hfOriFeeAmount.Value.Trim()));

                Label GLCDLbl = row.FindControl("GLCDLbl") as Label;
                suppFeeDto.setGlCode(GLCDLbl.Text.Trim());

                CheckBox waiveChk = row.FindControl("GridWaiveChk") as CheckBox;
                if (waiveChk.Checked)
                {
                    suppFeeDto.setAdm_FeeAmount(decimal.Zero);
                    suppFeeDto.setWaiverF("Y");
                }
                else
                {
                    suppFeeDto.setAdm_FeeAmount(Convert.ToDecimal(FeeAmtLbl.Text.Trim()));
                    suppFeeDto.setWaiverF("N");
                }
                NoOfPermitsRequired = Convert.ToInt32(((Label)row.FindControl("lblNoOfPermitsReq")).Text.Trim());
                suppFeeDto.IdenticalPermits = NoOfPermitsRequired;
                suppFees.Add(suppFeeDto);
            }

            // Written before the adjustment row is added, so the total covers only the grid fees.
            // The formatted text is parsed back to decimal by the other conversions.
            TotalDueTxt.Text = suppFees.Sum(a => a.Adm_FeeAmount).ToString(ODOWConstants.FEES_DISPLAY_FORMAT);

            // An empty box short-circuits before Convert runs. A zero adjustment also adds no row.
            if (!txtManualAdjAmt.Text.Trim().Equals(string.Empty) && Convert.ToDecimal(txtManualAdjAmt.Text.Trim()) != decimal.Zero)
            {
                ODSuppFeeDto adjFeeDto = new ODSuppFeeDto();
                adjFeeDto.setAccountNbr(Convert.ToInt32(irpSessionContext.getPermitAccountNo()));
                adjFeeDto.setPermitCode(irpSessionContext.getPermitCd());
                adjFeeDto.setPermitYear(Convert.ToInt16(irpSessionContext.getPermitCcYy()));
                adjFeeDto.PermitMm = irpSessionContext.PermitMm;
                adjFeeDto.setPermitSeqNbr(Convert.ToInt32(irpSessionContext.getPermitSupSeqNo()));
                adjFeeDto.setSuppNbr(Convert.ToInt16(irpSessionContext.getSupplementNbr()));
                adjFeeDto.setAdm_FeeType("ADJ");
                //R11260-01e - Manual Adj Amt Fix
                adjFeeDto.setOri_FeeAmount(Convert.ToDecimal(txtManualAdjAmt.Text.Trim()) * NoOfPermitsRequired);
                adjFeeDto.setGlCode("2100");
                //R11260-01e - Manual Adj Amt Fix
                adjFeeDto.setAdm_FeeAmount(Convert.ToDecimal(txtManualAdjAmt.Text.Trim()) * NoOfPermitsRequired);
                adjFeeDto.setWaiverF("N");
                suppFees.Add(adjFeeDto);
            }
            return suppFees;
        }

        /// <summary>
        /// Builds the invoice header. The amount due is the total plus the adjustment times
        /// PermitCount. For example, a total of 100 and an adjustment of 5 on 2 permits give 110.
        /// generateBilling later replaces this amount.
        /// </summary>
        private EntInvoiceDto convertToEntInvoiceDto(SessionContext irpSessionContext, ODSupplementDto supplementDto)
        {
            EntInvoiceDto invoiceDto = new EntInvoiceDto();
            invoiceDto.setAccountNo(irpSessionContext.getPermitAccountNo());
            decimal totalDue = TotalDueTxt.Text.Trim() == "" ? decimal.Zero : Convert.ToDecimal(TotalDueTxt.Text.Trim());
            decimal manualAdjAmt = txtManualAdjAmt.Text.Trim() == "" ? decimal.Zero : Convert.ToDecimal(txtManualAdjAmt.Text.Trim());
            //R11260-01e - Manual Adj Amt Fix
            invoiceDto.InvoiceAmtDueCad = totalDue + (manualAdjAmt * supplementDto.PermitCount);
            invoiceDto.setProgramArea("O/O");
            invoiceDto.setBatchFlg("N");

            // The transaction description is looked up in the "PMTTRNS" code table by supplement
            // type. It ends the semicolon-separated program text after the account, application,
            // permit number, permit count and category.
            String txnTypeDesc = GenServiceFactory.getCodeTableService().getCodeTableDesc("PMTTRNS", supplementDto.SuppTypeInd).TableE;
            invoiceDto.setProgramTxn("O/O;ACCOUNT#:" + supplementDto.getAccountNbr().ToString() + ";APP#:" + supplementDto.ApplicationNbr.ToString() + ";PMTNBR:" + supplementDto.PermitNbr + ";NO.OFPERMIT:" + supplementDto.PermitCount.ToString() + ";" + irpSessionContext.PermitCategory + "-" + txnTypeDesc);
            invoiceDto.setInvoiceDt(System.DateTime.Today);
            return invoiceDto;
        }
        #endregion

    }
}
