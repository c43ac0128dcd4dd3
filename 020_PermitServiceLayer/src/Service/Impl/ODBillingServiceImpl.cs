/*
 * Runs the billing and payment steps for a permit supplement. insertBilling goes through several
 * stages: it may add a dated special condition, updates the permit and its history, and syncs
 * attachments. It then either creates the supplement's invoice, fees and billing documents, or
 * checks an invoice that already exists. doODOWPostPaymentForMonthlyPayment marks a batch of
 * invoices and their supplements paid, and can also close the account's monthly statement. The DAO
 * fields are set by the constructor and the logger is static; SessionContext supplies the permit
 * keys and also receives the invoice and session numbers. The private convert helpers build
 * supplement, fee, invoice and document DTOs from the context and a total amount.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GenServiceLayer.Util;
using GenUtil;
using GenUtil.Util;
using GenUtil.Util.OO;
using GenUtil.Dto.OO;
using GenDataLayer.Dao;
using GenUtil.Dto.Phoenix;
using GenUtil.Dto;
using GenServiceLayer.service;
using PermitDataLayer.Dao;
using System.Transactions;
using GenUtil.Dto.OO.Vo;
using GenUtil.Dto.vo;
using System.Xml.Linq;
using System.Data;
using PermitGenUtil.Util;
using System.Text.RegularExpressions;
using System.Collections;
using Newtonsoft.Json;


namespace PermitServiceLayer.Service.Impl
{	   
    /// <summary>
    /// Each instance keeps only the DAO references set in its constructor. The static logger is
    /// shared by all instances, so every call gets its permit keys from the SessionContext it is
    /// given rather than from instance state.
    /// </summary>
    public class ODBillingServiceImpl:ODBillingService
    {
        private EntInvoiceDao invoiceDao;
        private ODSupplementDao supplementDao;
        private EntPaymentDao entPayDao;
        private ODSupplementFeeDao supplementFeeDao;
        private ODMonthlyBillingDao monthlyInvDao;
        private McsPermitAttachmentsDao mcsPermitAttachmentsDao;
        /// <summary>
        /// Each DAO is resolved once per instance. invoiceDao comes from GenDaoFactory as an
        /// EntInvoiceDao, while the others come from odowDaoFactory. The post-payment method
        /// declares its own local invoiceDao of a different type, PermitEntInvoiceDao, which hides
        /// this field there.
        /// </summary>
        public ODBillingServiceImpl()
        {
            invoiceDao= GenDaoFactory.getEntInvoiceDao();
            supplementDao = odowDaoFactory.getODSupplementDao();
            supplementFeeDao = odowDaoFactory.getODSupplementFeeDao();
            entPayDao = odowDaoFactory.getEntPaymentDao();
            monthlyInvDao = odowDaoFactory.getODMonthlyBillingDao();
            mcsPermitAttachmentsDao = odowDaoFactory.getMcsPermitAttachmentsDao();
        }

        /// <summary>
		/// Description This function used to doBilling the Data
		/// </summary>
		/// <returns>user billing is successfully</returns>
        public PrePaymentResponseDto insertBilling(EntInvoiceDto entInvDto, ODSupplementDto SuppDto, SessionContext Context, String overrideFlag,List<ODSuppFeeDto> suppFeeDtoList,
                                                   List<McsDocumentDto> mcsDocDtoList, List<McsDocumentRelCparsDto> mcsDocumentRelCparsDtoList,
                                                   string remoteAddress, string programGrpInd, bool isFromPostPayment, List<McsPermitAttachmentsDto> mcsPermitAttachmentsDtos,ODPermitDto odPermitDto,
                                                   List<CommentDtoVO> CommentList, bool IsEligibleForQueue)
        {
            // The stages run in this order: an optional special-condition insert, the permit
            // update with history, the attachment sync, then either the state "O" billing writes
            // or the "I"/"B" invoice check, then the fee rows and finally an activity-log entry.
            // Any exception is logged and rethrown as a BusinessException.
            logger.debug("Entering into ODBillingServiceImpl.insertBilling()");
            // Most transaction-log rows below are tagged with permitGrpInd, which equals
            // programGrpInd only for post-payment calls and is an empty string otherwise. The
            // queue-dependent second updates, the invoice log and the fee logs always use
            // programGrpInd.
            string permitGrpInd = programGrpInd;
            if (!isFromPostPayment)
                permitGrpInd = String.Empty;
            AppErrors error = new AppErrors();
            TransLog tlog = new TransLog();
            Dictionary<string, object> paramList = new Dictionary<string, object>();
            System.Transactions.TransactionOptions txOptions = new TransactionOptions();
            txOptions.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            txOptions.Timeout = new TimeSpan(0, 4, 0);
            // These keys are copied from the context once. siesessionSeqNbr holds PermitSupSeqNo
            // and serves as the sequence number for the supplement, attachment and document
            // lookups and for the new attachments.
            int accountNbr = Context.getPermitAccountNo();
            String permitCD = Context.getPermitCd();
            Int16 permitCCYY = Context.getPermitCcYy();
            short permitMM = Context.PermitMm;
            int siesessionSeqNbr = Context.PermitSupSeqNo;
            short supplmentNbr = Context.SupplementNbr;

            PrePaymentResponseDto response = new PrePaymentResponseDto();
            String userId = Context.getUserId();
            int invoiceNo = 0;
            System.DateTime lupDt = DateTime.Now;
            // entinvDto, with a lowercase i, is a local copy of the invoice already recorded on
            // the supplement; it is a different variable from the parameter entInvDto, which is
            // the invoice that gets inserted. Only the "I"/"B" branch reads entinvDto again.
            EntInvoiceDto entinvDto = null;
            entinvDto = GenDaoFactory.getEntInvoiceDao().fetchInvDtls(SuppDto.getInvoiceNbr());

            // The incoming count is saved because the permit update below can force
            // IdenticalPermits to 1. It is restored before the fees are computed, so the fees are
            // still divided by the original count.
            int IdenticalPermits = odPermitDto.IdenticalPermits;

            try
            {

                //ODBILL06 Business Rule Check AND REVISE FORM IS SAME
                if (IsEligibleForQueue == false)
                {
                    // Applies only to a SINGLE-category permit whose supplement type is "CPR". The
                    // previous supplement and its permit history are loaded, and a condition is
                    // considered only when at least one of the three effective/expiry date pairs
                    // differs from the stored pairs.
                    if (Context.PermitCategory == ODOWConstants.PermitCategory.SINGLE &&
                    SuppDto.SuppTypeInd == "CPR")
                    {
                        // The history row is read with the previous supplement's own keys, not the
                        // context's, so the comparison is against the permit as it stood on that
                        // earlier supplement.
                        ODSupplementDto prevsupplement = odowServiceLocator.getODSupplementService().getPrevsupplement(accountNbr, permitCD, permitCCYY, siesessionSeqNbr, permitMM, supplmentNbr);
                        ODPermitHistDto prePcmtDto = odowServiceLocator.getPermitService().getPermitHistDtoForEnq(prevsupplement.AccountNbr, prevsupplement.PermitCode, prevsupplement.PermitYear, prevsupplement.SupplimentSeqNbr, prevsupplement.PermitMm, prevsupplement.SuppNbr);
                        if (odPermitDto.PermitEffDT != prePcmtDto.PermitEffDT ||
                           odPermitDto.PermitExpDT != prePcmtDto.PermitExpDT ||
                           odPermitDto.PermitEffDt2 != prePcmtDto.PermitEffDt2 ||
                           odPermitDto.PermitExpDt2 != prePcmtDto.PermitExpDt2 ||
                           odPermitDto.PermitEffDt3 != prePcmtDto.PermitEffDt3 ||
                           odPermitDto.PermitExpDt3 != prePcmtDto.PermitExpDt3)
                        {
                            // The existing condition rows are read only to work out the next
                            // RowSeqNbr further down.
                            List<McsPermitOdowCondDtoVo> mcsCondDtoVoList = odowServiceLocator.getMcsPermitOdowCondService().getMcsPermitOdowCondDtos(Context.getPermitAccountNo(), Context.getPermitCcYy(), Context.getPermitCd(), Context.getPermitSupSeqNo(), Context.getSupplementNbr(), Context.PermitMm, Context.PermitSeqNbr);
                            // The pattern matches "<<", any number of '#', then spaces, word
                            // characters, parentheses, '#', '-' or '/', and finally "#>>". It only
                            // decides whether a replacement is attempted; the replacement itself
                            // looks for the exact token "<<#VAR#>>".
                            string regExp = @"<<#*[\s\w\d\(\)\#\-\/]*#>>";
                            string ODOW_Cond17_morethan2 = "VAR";
                            Int16 numofCondOnReport = (Int16)ODOWConstants.NbrOfFixCondOnReport[Context.PermitCategory];
                            List<XElement> xlst = new List<XElement>();
                            SpecialConditionService scs = odowServiceLocator.GetSpecialConditionService();
                            // Only the first element of the fetched rule set is converted.
                            // CodeList[0] is then treated as the English text and CodeList[1] as
                            // the French text of the condition.
                            xlst.AddRange(scs.GetRulsetCollection(SpecConditionConstants.XmlValidation.XmlCollectionElement.SPECIALCONDITION, SpecConditionConstants.XmlValidation.ExecutionType.Logged, 31, false));
                            XMLGenericBussinessRuleVO xmlVO = scs.XEelementToXMLGenericBussinessRuleVO(xlst.FirstOrDefault(), Context);
                                // A condition is built only when the English text contains at
                                // least one placeholder; otherwise nothing is inserted, even
                                // though the dates changed.
                                if (Regex.Matches(xmlVO.CodeList[0], regExp, RegexOptions.Multiline).Count > 0)
                                {
                                    // Each period is rendered as "<eff> to <exp>" in English and
                                    // "<eff> à <exp>" in French, using StringUtil.DateToString.
                                    // For example, an expiry at 12:00 produces "<eff> to <exp>
                                    // Until 12 Noon" and "<eff> à <exp> Jusqu'à midi".
                                    string dates_En = StringUtil.DateToString(odPermitDto.PermitEffDT) + " to ";
                                    string dates_Fr = StringUtil.DateToString(odPermitDto.PermitEffDT) + " à ";
                                    // Only the hour is tested, so an expiry at 12:45 also gets the
                                    // noon suffix, while one at 11:59 or 00:00 does not.
                                    if (odPermitDto.PermitExpDT.Hour == 12)
                                    {
                                        dates_En = dates_En + StringUtil.DateToString(odPermitDto.PermitExpDT) + " Until 12 Noon";
                                        dates_Fr = dates_Fr + StringUtil.DateToString(odPermitDto.PermitExpDT) + " Jusqu'à midi";
                                    }
                                    else
                                    {
                                        dates_En = dates_En + StringUtil.DateToString(odPermitDto.PermitExpDT);
                                        dates_Fr = dates_Fr + StringUtil.DateToString(odPermitDto.PermitExpDT);
                                    }

                                    // The second and third periods are optional, and
                                    // DateTime.MinValue marks an unused slot. Each period that is
                                    // used is appended after " and " or " et ", giving for example
                                    // "<e1> to <x1> and <e2> to <x2>".
                                    if (odPermitDto.PermitEffDt2 != DateTime.MinValue)
                                    {
                                        dates_En = dates_En + " and " + StringUtil.DateToString(odPermitDto.PermitEffDt2) + " to ";
                                        dates_Fr = dates_Fr + " et " + StringUtil.DateToString(odPermitDto.PermitEffDt2) + " à ";
                                        if (odPermitDto.PermitExpDt2.Hour == 12)
                                        {
                                            dates_En = dates_En + StringUtil.DateToString(odPermitDto.PermitExpDt2) + " Until 12 Noon";
                                            dates_Fr = dates_Fr + StringUtil.DateToString(odPermitDto.PermitExpDt2) + " Jusqu'à midi";
                                        }
                                        else
                                        {
                                            dates_En = dates_En + StringUtil.DateToString(odPermitDto.PermitExpDt2);
                                            dates_Fr = dates_Fr + StringUtil.DateToString(odPermitDto.PermitExpDt2);
                                        }
                                    }
                                    if (odPermitDto.PermitEffDt3 != DateTime.MinValue)
                                    {
                                        dates_En = dates_En + " and " + StringUtil.DateToString(odPermitDto.PermitEffDt3) + " to ";
                                        dates_Fr = dates_Fr + " et " + StringUtil.DateToString(odPermitDto.PermitEffDt3) + " à ";
                                        if (odPermitDto.PermitExpDt3.Hour == 12)
                                        {
                                            dates_En = dates_En + StringUtil.DateToString(odPermitDto.PermitExpDt3) + " Until 12 Noon";
                                            dates_Fr = dates_Fr + StringUtil.DateToString(odPermitDto.PermitExpDt3) + " Jusqu'à midi";
                                        }
                                        else
                                        {
                                            dates_En = dates_En + StringUtil.DateToString(odPermitDto.PermitExpDt3);
                                            dates_Fr = dates_Fr + StringUtil.DateToString(odPermitDto.PermitExpDt3);
                                        }
                                    }
                                    // The replacement is ordinal and case-sensitive, so if the
                                    // text holds some other token that the pattern above accepted,
                                    // it is left as it is.
                                    xmlVO.CodeList[0] = xmlVO.CodeList[0].Replace("<<#" + ODOW_Cond17_morethan2 + "#>>", dates_En);
                                    xmlVO.CodeList[1] = xmlVO.CodeList[1].Replace("<<#" + ODOW_Cond17_morethan2 + "#>>", dates_Fr);
                                    // The new condition is marked applied with Constants.YES and
                                    // given category "M", with an empty condition category and
                                    // empty notes.
                                    McsPermitOdowCondDto newEditConDto = new McsPermitOdowCondDto();
                                    newEditConDto.EnText = xmlVO.CodeList[0].Trim();
                                    newEditConDto.FrText = xmlVO.CodeList[1].Trim();
                                    newEditConDto.CondApplyF = Constants.YES;
                                    newEditConDto.Category = "M";
                                    // RowSeqNbr is set to the highest existing value plus one:
                                    // existing rows 1, 2 and 5 give 6, and no rows give 1.
                                    int maxOrder = 0;
                                    if (mcsCondDtoVoList.Count > 0)
                                        maxOrder = (mcsCondDtoVoList.Select(a => a.RowSeqNbr).ToList() as List<int>).Max();
                                    newEditConDto.RowSeqNbr = maxOrder + 1;
                                    newEditConDto.CondCategory = string.Empty;
                                    newEditConDto.Notes = string.Empty;
                                    List<McsPermitOdowCondDto> editConDtos = new List<McsPermitOdowCondDto>();
                                    editConDtos.Add(newEditConDto);
                                    // The condition is inserted only when OriginalApplicationF
                                    // equals Constants.YES, ignoring case; otherwise the condition
                                    // that was built is discarded.
                                    if (StringUtil.equalsIgnoreCase(odPermitDto.OriginalApplicationF, Constants.YES) ) {
                                        // insert special condition
                                        
                                        odowServiceLocator.getMcsPermitOdowCondService().insertMcsPermitOdowCondDtos(editConDtos, Context, remoteAddress, programGrpInd);
                                    }

                                }
                        }
                    }
                }

                // set old/new permit status even with incomplete suppliment
                // 1.update permit dates in Permit with  odPermitDto
                //2. insert permitHis 
                //3.if No Queue, Insert Permit status to History even pending with Suppliement  
                ODPermitDto oldPmt = odowDaoFactory.getPermitDao().getPermitDto(Context.PermitAccountNo, Context.PermitCd, Context.PermitCcYy, odPermitDto.SeqNbr ,Context.PermitMm);
                // The stored permit is logged as a "U"/"B" before image, and the updated DTO is
                // logged as a "U"/"A" after image once the update has run. Every write in this
                // method is bracketed by before and after logs in the same way, or is followed by
                // a single after log for inserts.
                tlog.insertTransLog(Context, Context.TransectionId, DBTablesNames.MCS_PERMIT_ODOW, "U", "B", permitGrpInd, oldPmt.getString());
                odPermitDto.LastUpdTs = DateTime.Now;
                odPermitDto.LastUpdUserId = Context.UserId.ToUpper().Trim();
                odPermitDto.OfficeId = Context.OfficeId;
                // This check uses a case-sensitive Equals, unlike the equalsIgnoreCase check
                // above. When the value is "N", the stored permit row gets IdenticalPermits 1, and
                // the second update below stores it too.
                if ( odPermitDto.OriginalApplicationF.Equals("N")){
                odPermitDto.IdenticalPermits = 1;
                }
                odowDaoFactory.getPermitDao().updateMcsPermitOdowDto(odPermitDto);
                tlog.insertTransLog(Context, Context.TransectionId, DBTablesNames.MCS_PERMIT_ODOW, "U", "A", permitGrpInd, odPermitDto.getString());
                // insertPermitHistIfChanged compares oldPmt, read before any change, with the
                // updated DTO, and it decides whether a history row is written.
                odowServiceLocator.getPermitService().insertPermitHistIfChanged(oldPmt, odPermitDto, permitGrpInd,Context);

                // When the supplement is not queued, the permit is written a second time with
                // application status "A" and a status date of now. History is then compared again
                // against the same oldPmt, and this pass is logged with programGrpInd.
                if (IsEligibleForQueue == false)
                {
                    tlog.insertTransLog(Context, Context.TransectionId, DBTablesNames.MCS_PERMIT_ODOW, "U", "B", programGrpInd, odPermitDto.getString());
                    odPermitDto.PermitAppStatus = "A";
                    odPermitDto.AppStatusDate = System.DateTime.Now;
                    odowDaoFactory.getPermitDao().updateMcsPermitOdowDto(odPermitDto);
                    tlog.insertTransLog(Context, Context.TransectionId, DBTablesNames.MCS_PERMIT_ODOW, "U", "A", programGrpInd, odPermitDto.getString());
                    //insert new or identical permit status
                    odowServiceLocator.getPermitService().insertPermitHistIfChanged(oldPmt, odPermitDto, programGrpInd,Context);
                }
                odPermitDto.IdenticalPermits = IdenticalPermits;
                // The attachments already stored for this supplement are fetched through the
                // service locator. Each stored attachment whose AttachmentId is missing from the
                // incoming list is deleted after its before image is logged; attachments are
                // matched by AttachmentId alone.
                List<McsPermitAttachmentsDto> oldMCSPermitAttachmentsDtos = odowServiceLocator.getODBillingService().getMcsPermitAttachmentsDtoBySuppliment(accountNbr, permitCCYY, permitCD, siesessionSeqNbr, supplmentNbr, permitMM);
                foreach (McsPermitAttachmentsDto OldMcsPermitAttachment in oldMCSPermitAttachmentsDtos)
                {
                    if (!mcsPermitAttachmentsDtos.Select(a => a.AttachmentId).ToList().Contains(OldMcsPermitAttachment.AttachmentId))
                    {
                        tlog.insertTransLog(Context, Context.TransectionId, DBTablesNames.MCS_PERMIT_ATTACHMENTS, "D", "B", permitGrpInd, OldMcsPermitAttachment.getString());
                        mcsPermitAttachmentsDao.deleteMcsPermitAttachmentsDto(OldMcsPermitAttachment.AccountNbr, OldMcsPermitAttachment.AttachmentId, OldMcsPermitAttachment.PermitCcyy,
                                                                              OldMcsPermitAttachment.PermitCd, OldMcsPermitAttachment.SeqNbr, OldMcsPermitAttachment.SupNbr, OldMcsPermitAttachment.PermitMm);
                    }
                }
                // New attachments, those with AttachmentId 0, are numbered after the highest
                // incoming id. For example, incoming ids 1, 3, 0, 0 start the counter at 4, so the
                // two new rows get 4 and 5; if every id is 0, the new rows get 1, 2 and so on.
                // Rows with a nonzero id are neither inserted nor updated here.
                int attachmentId = mcsPermitAttachmentsDtos.Count == 0 ? 1 : mcsPermitAttachmentsDtos.Select(a=>a.AttachmentId).Max() + 1;
                foreach (McsPermitAttachmentsDto mcsPermitAttachmentsDto in mcsPermitAttachmentsDtos)
                {
                    if (mcsPermitAttachmentsDto.AttachmentId == 0)
                    {
                        mcsPermitAttachmentsDto.AttachmentId = attachmentId++;
                        mcsPermitAttachmentsDto.LastUpdTs = System.DateTime.Now;
                        mcsPermitAttachmentsDto.LastUpdUserid = userId;
                        mcsPermitAttachmentsDto.OfficeId = Context.OfficeId;
                        // The sequence number of each new attachment is taken from the context,
                        // not from the incoming DTO.
                        mcsPermitAttachmentsDto.SeqNbr = siesessionSeqNbr;
                        mcsPermitAttachmentsDao.insertMcsPermitAttachmentsDto(mcsPermitAttachmentsDto);
                        tlog.insertTransLog(Context, Context.TransectionId, DBTablesNames.MCS_PERMIT_ATTACHMENTS, "I", "A", permitGrpInd, mcsPermitAttachmentsDto.getString());
                    }
                }

                // for queue, we do not insert invoice in EntInv,EntInvItem 
                bool IsInvoiceInserted = false;
                // Only supplement state "O" creates billing records, and state "I" or "B" checks
                // an existing invoice. Any other state skips both branches, so IsInvoiceInserted
                // stays false, no fee rows are written, and only the activity log runs.
                if (SuppDto.getSuppStateInd() == "O")
                {
                    int invNumber = 0;
                    decimal feeAmount = 0;
                    //for queue. no fee amount

                    if (IsEligibleForQueue == false)
                    {
                        // The flag is set for every non-queued call, including post-payment calls
                        // where no invoice row is inserted. Its only effect is to enable the
                        // supplement-fee inserts further down.
                        IsInvoiceInserted = true;
                        // A post-payment call uses invoice number 0 and never draws a new number.
                        // The number is stored in the context, which is where the INVOICE activity
                        // log reads it from.
                        invNumber = isFromPostPayment ? 0 : invoiceDao.getInvNo();
                        Context.setInvoicenumber(invNumber);
                        // The comparison is ordinal, so only the exact string "false" gives status
                        // "B"; "False", null or any other value gives "I". This status later
                        // becomes the supplement's SuppStateInd.
                        if (overrideFlag == "false")
                            entInvDto.setInvoiceStatus("B");
                        else
                            entInvDto.setInvoiceStatus("I");

                        //for Renewal invoice, also include NPF fee
                        if (isFromPostPayment)
                        {
                            // On the post-payment path, all non-ADJ fees are summed without
                            // division, and the ADJ amount is held aside and added once at the
                            // end. Because otherFee is assigned, not accumulated, a later ADJ row
                            // replaces an earlier one. For example, NPF 100 and ADJ -20 give 80.
                            decimal otherFee = 0;
                            foreach (ODSuppFeeDto odSuppFeeDto in suppFeeDtoList)
                            {
                                if (odSuppFeeDto.Adm_FeeType == "ADJ")
                                    otherFee = odSuppFeeDto.Adm_FeeAmount;
                                else
                                    feeAmount = feeAmount + odSuppFeeDto.Adm_FeeAmount;
                            }
                            feeAmount = feeAmount + otherFee;
                        }
                        else//for those of O/CPR/deletion:newly generated fees need to be divied by identicalPermitCount
                        {
                            // Each fee is divided by count, which is 1 for IrpFunction CPT or RPT
                            // and the restored IdenticalPermits otherwise. With count 2, fees 100
                            // and 30 plus ADJ 10 give 50 + 15 + 5 = 70. Decimal division keeps
                            // fractions, so 10 / 3 gives 3.333…, and a count of 0 throws
                            // DivideByZeroException.
                            int count=0;
                            decimal otherFee = 0;
                            foreach (ODSuppFeeDto odSuppFeeDto in suppFeeDtoList)
                            {
                                // for Amendment, fee does not want to be divided by 2.
                                if(StringUtil.equalsIgnoreCaseOr(Context.IrpFunction.ToUpper().Trim(), new string[] { "CPT".ToUpper(), "RPT".ToUpper() }))
                                {
                                    count = 1;
                                }else{
                                count = odPermitDto.IdenticalPermits;
                                }
                                if (odSuppFeeDto.Adm_FeeType == "ADJ")
                                    otherFee = odSuppFeeDto.Adm_FeeAmount / count;
                                else
                                feeAmount = feeAmount + odSuppFeeDto.Adm_FeeAmount / count;
                            }
                            feeAmount = feeAmount + otherFee;
                        }
                    }
                    //insert new supplemnt card or udpate new supplement card
                    ODSupplementDto oldlsuppDto = supplementDao.getSupplement(accountNbr, permitCD, permitCCYY, siesessionSeqNbr, supplmentNbr, permitMM);
                    tlog.insertTransLog(Context, Context.TransectionId, DBTablesNames.MCS_PERMIT_ODOW_SUP, "U", "B", permitGrpInd, oldlsuppDto.getString());
                    SuppDto.OfficeId = Context.OfficeId;
                    supplementDao.updatePermitSup(SuppDto);
                    tlog.insertTransLog(Context, Context.TransectionId, DBTablesNames.MCS_PERMIT_ODOW_SUP, "U", "A", permitGrpInd, SuppDto.getString());
                    if (IsEligibleForQueue == false)
                    {
                        tlog.insertTransLog(Context, Context.TransectionId, DBTablesNames.MCS_PERMIT_ODOW_SUP, "U", "B", programGrpInd, SuppDto.getString());
                        SuppDto.InvoiceNbr = invNumber;
                        SuppDto.IndividualFee = feeAmount;
                        SuppDto.SuppStateInd = entInvDto.InvoiceStatus;
                        supplementDao.updatePermitSup(SuppDto);
                        tlog.insertTransLog(Context, Context.TransectionId, DBTablesNames.MCS_PERMIT_ODOW_SUP, "U", "A", programGrpInd, SuppDto.getString());
                    }
                    //Invoice
                    if (IsEligibleForQueue == false)
                    {
                        // The invoice header takes its number, session and account from the
                        // supplement and the context. The insert, the INVOICE activity log and the
                        // MCS_INVOICE transaction log happen only when this is not a post-payment
                        // call.
                        entInvDto.setInvoiceNo(invNumber);
                        entInvDto.OfficeId = Context.OfficeId;
                        entInvDto.SessionNbr = SuppDto.SessionNbr;
                        entInvDto.WorkStationId = Context.WorkstationId;
                        entInvDto.AccountNo = Context.AccountNumber;
                        
                        if (isFromPostPayment == false)
                        {
                            invoiceDao.insertInv(entInvDto);


                            new ActivityLog().addActivityToLog(Convert.ToChar(AppType.OO),
                                                           Context.UserId.ToUpper().Trim(),
                                                           Context.OfficeId,
                                                           Context.WorkstationId,
                                                           remoteAddress,
                                                           "INVOICE",
                                                           Context.PermitAccountNo,
                                                           Context.SupplementNbr,
                                                           Context.PermitCd,
                                                           Context.PermitCcYy,
                                                           Context.PermitSeqNbr,
                                                           Context.PermitSupSeqNo,
                                                           Context.ApplNbr,
                                                           Context.PermitNo,
                                                           Context.PermitCategory,
                                                           entInvDto.Description,
                                                           Context.PermitMm,
                                                           "INVOICE_NBR",
                                                           Context.Invoicenumber.ToString());
                            
                            tlog.insertTransLog(Context, Context.TransectionId, DBTablesNames.MCS_INVOICE, "I", "A", programGrpInd, entInvDto.getString());
                        }
                    }
                    // Billing documents are synced by DocType between the rows stored under
                    // "Billing" for this context and the incoming relation list.
                    String docTpye = "Billing";
                    List<McsDocumentRelCparsDto> DBDocRelCparsDto = odowServiceLocator. getMcsDocumentService().getMcsDocumentRelCparsDtoList(Context, docTpye);
                    // remove uncessary doc,keep those existing doc in db and new Doc 
                    foreach (McsDocumentRelCparsDto dbDocRelCparsDto in DBDocRelCparsDto)
                    {
                        if (!(mcsDocumentRelCparsDtoList.Select(a => a.DocType).ToList() as List<string>).Contains(dbDocRelCparsDto.DocType))
                        {
                            McsDocumentDto oldDcoDto = new McsDocumentDto();
                            oldDcoDto = GenServiceLayer.service.GenServiceFactory.getDocumentService().getMcsDocumentDto(dbDocRelCparsDto.DocNbr);
                            tlog.insertTransLog(Context, Context.TransectionId, DBTablesNames.MCS_DOCUMENT_REL_CPARS, "D", "B", permitGrpInd, dbDocRelCparsDto.getString());
                            GenDaoFactory.getMcsDocumentRelCparsDao().deleteMcsDocumentRelCparsDto(dbDocRelCparsDto.DocNbr);
                            tlog.insertTransLog(Context, Context.TransectionId, DBTablesNames.MCS_DOCUMENT, "D", "B", permitGrpInd, oldDcoDto.getString());
                            GenServiceLayer.service.GenServiceFactory.getDocumentService().deleteMcsDocumentDto(dbDocRelCparsDto.DocNbr);
                        }
                    }
                    //insert new Doc or update doc
                    for (int count = 0; count < mcsDocDtoList.Count;count++ )
                    {
                        // For a DocType that is not yet stored, the document is inserted first,
                        // and the relation then takes the DocNbr that the document DTO carries
                        // after that insert call.
                        if (!(DBDocRelCparsDto.Select(a => a.DocType).ToList() as List<string>).Contains(mcsDocumentRelCparsDtoList[count].DocType))
                        {
                            mcsDocDtoList[count].LastUpdTs = System.DateTime.Now;
                            mcsDocDtoList[count].LastUpdUserid = userId;
                            mcsDocDtoList[count].OfficeId = Context.OfficeId;
                            mcsDocDtoList[count].WorkStationId = Context.WorkstationId;
                            GenServiceLayer.service.GenServiceFactory.getDocumentService().insertMcsDocumentDto(mcsDocDtoList[count]);
                            tlog.insertTransLog(Context, Context.TransectionId, DBTablesNames.MCS_DOCUMENT, "I", "A", permitGrpInd, mcsDocDtoList[count].getString());
                            mcsDocumentRelCparsDtoList[count].LastUpdTs = System.DateTime.Now;
                            mcsDocumentRelCparsDtoList[count].LastUpdUserid = userId;
                            mcsDocumentRelCparsDtoList[count].OfficeId = Context.OfficeId;
                            mcsDocumentRelCparsDtoList[count].DocNbr = mcsDocDtoList[count].DocNbr;
                            GenDaoFactory.getMcsDocumentRelCparsDao().insertMcsDocumentRelCparsDto(mcsDocumentRelCparsDtoList[count]);
                            tlog.insertTransLog(Context, Context.TransectionId, DBTablesNames.MCS_DOCUMENT_REL_CPARS, "I", "A", permitGrpInd, mcsDocumentRelCparsDtoList[count].getString());
                        }
                        else {
                            // For a DocType that is already stored, the stored relation is matched
                            // on account, code, year, sequence, supplement and DocType; the permit
                            // month is not part of the match. List.Find returns null when no row
                            // matches.
                            McsDocumentRelCparsDto dbDocrelcrpDto = new McsDocumentRelCparsDto();
                            dbDocrelcrpDto = DBDocRelCparsDto.Find(a => a.AccountNbr == accountNbr && a.PermitCd == permitCD && a.PermitCcyy == permitCCYY &&
                                                                       a.SeqNbr == siesessionSeqNbr && a.SupNbr == supplmentNbr && a.DocType == mcsDocumentRelCparsDtoList[count].DocType);
                            McsDocumentDto oldDcoDto = new McsDocumentDto();
                            oldDcoDto = GenServiceLayer.service.GenServiceFactory.getDocumentService().getMcsDocumentDto(dbDocrelcrpDto.DocNbr);
                            tlog.insertTransLog(Context, Context.TransectionId, DBTablesNames.MCS_DOCUMENT, "U", "B", permitGrpInd,oldDcoDto.getString());
                            //in case the Document is Customer's new upload document, we need refrence number
                            if (mcsDocDtoList[count].DocRefNbr == 0) {
                                mcsDocDtoList[count].DocRefNbr = oldDcoDto.DocRefNbr;
                            }
                            // The incoming document is forced onto the stored DocNbr so that the
                            // update targets the existing row. Its DocRefNbr is kept when nonzero
                            // and taken from the stored document when it is 0.
                            mcsDocDtoList[count].DocNbr = oldDcoDto.DocNbr;
                            mcsDocDtoList[count].LastUpdTs = System.DateTime.Now;
                            mcsDocDtoList[count].LastUpdUserid = userId;
                            mcsDocDtoList[count].OfficeId = Context.OfficeId;
                            mcsDocDtoList[count].WorkStationId = Context.WorkstationId;

                            GenServiceLayer.service.GenServiceFactory.getDocumentService().updateMcsDocumentDto(mcsDocDtoList[count]);
                            tlog.insertTransLog(Context, Context.TransectionId, DBTablesNames.MCS_DOCUMENT, "U", "A", permitGrpInd, mcsDocDtoList[count].getString());

                            tlog.insertTransLog(Context, Context.TransectionId, DBTablesNames.MCS_DOCUMENT_REL_CPARS, "U", "B", permitGrpInd, dbDocrelcrpDto.getString());
                            mcsDocumentRelCparsDtoList[count].LastUpdTs = System.DateTime.Now;
                            mcsDocumentRelCparsDtoList[count].LastUpdUserid = userId;
                            mcsDocumentRelCparsDtoList[count].OfficeId = Context.OfficeId;
                            mcsDocumentRelCparsDtoList[count].DocNbr = mcsDocDtoList[count].DocNbr;
                            GenDaoFactory.getMcsDocumentRelCparsDao().updateMcsDocumentRelCparsDto(mcsDocumentRelCparsDtoList[count]);
                            tlog.insertTransLog(Context, Context.TransectionId, DBTablesNames.MCS_DOCUMENT_REL_CPARS, "U", "A", permitGrpInd, mcsDocumentRelCparsDtoList[count].getString());
                        }
                    }

                    // Comments are saved under the "BILLING" key, with the same group indicator
                    // used by the other state "O" logs.
                    GenServiceLayer.service.GenServiceFactory.getCommentService().insertupdateCommentDto(AppType.OO, Context, CommentList, "BILLING", permitGrpInd);
                    // The payment reference is the invoice number as text: "0" when queued or
                    // post-payment. The "I"/"B" branch does not set it.
                    response.setPaymentRefId(invNumber.ToString());
                }
                else if (SuppDto.getSuppStateInd() == "I" || SuppDto.SuppStateInd == "B")
                {
                    // The supplement is stamped with the payment date and the update fields. The
                    // invoice is then re-read by the supplement's invoice number, and that number
                    // is placed in the context for later logging.
                    SuppDto.setPaymentD(System.DateTime.Now);
                    SuppDto.setLastUpdTs(lupDt);
                    SuppDto.setLastUpdUserId(userId);
                    entinvDto = invoiceDao.fetchInvDtls(SuppDto.getInvoiceNbr());
                    Context.setInvoicenumber(SuppDto.getInvoiceNbr());
                    // A missing invoice, or one numbered below 1, raises a BusinessException,
                    // which the catch below wraps a second time.
                    if (entinvDto == null || entinvDto.getInvoiceNo() < 1)
                    {
                        throw new BusinessException("Payment only done after the invoice.");
                    }
                    // The decimal adjusted amount is converted to double to compare it with the
                    // admin fee. When they differ, the adjusted amount is replaced: an adjusted
                    // amount of 0 with an admin fee of 125.50 becomes 125.50.
                    if (Convert.ToDouble(entinvDto.InvoiceAdjAmtCad) != SuppDto.getAdminFeeAmount())
                    {
                        entinvDto.InvoiceAdjAmtCad = Convert.ToDecimal(SuppDto.getAdminFeeAmount());
                        entinvDto.setLastUpdTs(lupDt);
                        entinvDto.setLastUpdUserId(userId);
                    }
                }
                // inert supplement fee for both new and revise case
                if (IsInvoiceInserted)
                {
                    // Each fee row is stamped with the time, the user and the office before it is
                    // inserted, and each insert is logged once as an after image with
                    // programGrpInd.
                    foreach (ODSuppFeeDto suppFeeDto in suppFeeDtoList)
                    {
                        suppFeeDto.LastUpdTs = System.DateTime.Now;
                        suppFeeDto.LastUpdUserId = userId;
                        suppFeeDto.OfficeId = Context.OfficeId;
                        supplementFeeDao.insertPermitSuppFee(suppFeeDto);
                        tlog.insertTransLog(Context, Context.TransectionId, DBTablesNames.MCS_PERMIT_ODOW_SUP_FEE, "I", "A", programGrpInd, suppFeeDto.getString());
                    }
                }
                // A BILLING activity entry with an empty description is written on every path that
                // reaches this point without an exception.
                new ActivityLog().addActivityToLog(Convert.ToChar(AppType.OO),
                                                       Context.UserId.ToUpper().Trim(),
                                                       Context.OfficeId,
                                                       Context.WorkstationId,
                                                       remoteAddress,
                                                       "BILLING",
                                                       Context.PermitAccountNo,
                                                       Context.SupplementNbr,
                                                       Context.PermitCd,
                                                       Context.PermitCcYy,
                                                       Context.PermitSeqNbr,
                                                       Context.PermitSupSeqNo,
                                                       Context.ApplNbr,
                                                       Context.PermitNo,
                                                       Context.PermitCategory,"",Context.PermitMm);

            }
            catch (Exception ex)
            {
                // Every failure is logged together with dumps of the DTOs and then rethrown as one
                // BusinessException. This includes the BusinessExceptions raised above, whose
                // messages become part of the new message.
                logger.fatal("Exception while inserting ODBillingServiceImpl.insertBilling() -Data[" + StringUtil.InvokeMethods(entInvDto) + ","+ StringUtil.InvokeMethods(SuppDto) + "," + StringUtil.InvokeMethods(Context) + "," + StringUtil.GiveStringOfParas(paramList) + "]" + ex.Message, ex);
                throw new BusinessException("Exception while updating ODBillingServiceImpl.insertBilling() from database." + ex.Message, ex);
            }
            logger.debug("Exiting ODBillingServiceImpl.insertBilling()");
            return response;
        }

        /// <summary>
		/// Description This function used to Validate the conditions while Billing.
		/// </summary>
		/// <param name="supplementDto"></param>
		/// <param name="entInvDto"></param>
		/// <returns>AppError</returns>
        public AppErrors validate(ODSupplementDto supplementDto,PermitEntInvoiceDto entInvDto)
        {
            // Only the invoice date is checked; the supplement keys read below do not take part in
            // the check, and entInvDto appears only in the failure log.
            logger.debug("Entering into ODBillingServiceImpl.validate()");
            AppErrors error = new AppErrors();

            int accountNbr = supplementDto.getAccountNbr();
            string permitCD = supplementDto.getPermitCode();
            int permitCCYY =supplementDto.getPermitYear();
            int siesessionSeqNbr = supplementDto.getSupplimentSeqNbr();
            short supplmentNbr = supplementDto.getSuppNbr();

            try
            {
                //validate if invoice date is not older than today
                System.DateTime invoiceDate =supplementDto.getInvoiceD();
                // The date is compared with midnight today, so any time today passes while
                // yesterday at 23:59 fails and adds IRPBILL06. The returned collection is empty
                // when the date passes.
                if (invoiceDate.CompareTo(System.DateTime.Now.Date) < 0)
                {
                    AppError appError = IrpSettings.ApplicationMessages("IRPBILL06");
                    error.addAppError(appError);
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception occured in logger.debug ODBillingServiceImpl.validate()-Data[" + StringUtil.InvokeMethods(supplementDto) + "," + StringUtil.InvokeMethods(entInvDto) + "]" + ex.Message, ex);
                throw new BusinessException("Exception in ODBillingServiceImpl.validate() :" + ex.Message, ex);
            }

            logger.debug("Exiting from BillingModuleImpl.validate()");
            return error;
        }
        
        /// <summary>
        /// Each number in InvoiceArray is used to look up its supplement. The supplement's invoice
        /// is then marked paid and the supplement is moved through "P" to "C". Afterwards, if the
        /// account has no monthly invoices left for the fleet year and month, the monthly statement
        /// is marked paid.
        /// </summary>
        public void doODOWPostPaymentForMonthlyPayment(PaymentCollectionResponseDto payCollResp, SessionContext context, bool isCallingFromEnterprise,List<int> InvoiceArray)
        {
            logger.debug("Entering into ODBillingServiceImpl.doODOWPostPaymentForMonthlyPayment()");
            Dictionary<string, object> paramList = new Dictionary<string, object>();
            paramList.Add("isCallingFromEnterprise", isCallingFromEnterprise);
            paramList.Add("InvoiceArray",InvoiceArray);

            // These locals hide the fields of the same name; here invoiceDao is a
            // PermitEntInvoiceDao from odowDaoFactory.
            ODSupplementDao supplementDao = odowDaoFactory.getODSupplementDao();
            PermitEntInvoiceDao invoiceDao = odowDaoFactory.getEntInvoiceDao();
            ODMonthlyStmtDao monthlyStmtDao = odowDaoFactory.getODMonthlyStmtDao();

           

            TransactionScopeOption trnOption = TransactionScopeOption.Required;
            System.DateTime lupDt = DateTime.Now;
            String userId = context.getUserId();
            // Every log row written by this method goes through PermitTransLog and is tagged
            // MICRO_PAYMENT_PROCESS.
            PermitServiceLayer.Util.PermitTransLog tlog = new PermitServiceLayer.Util.PermitTransLog();

            int finTransId = 0;
            // The payment's financial transaction id is stamped onto every supplement that this
            // call processes.
            finTransId = payCollResp.getFinancialTransId();
            PermitEntInvoiceDto entInvDto = null;
            ODMonthlyStmtDto monthlystmtDto = null;
            ODSupplementDto suppDto = null;
 
                  
            TransactionOptions txOptions = new TransactionOptions();
            txOptions.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            // The timeout is ODOWSettings.TransactionTimeout, read as minutes.
            txOptions.Timeout = new TimeSpan(0, ODOWSettings.TransactionTimeout, 0);
            try
            {
               
                // An Enterprise caller gets a suppressed scope, so the writes run outside any
                // ambient transaction. Any other caller joins an ambient transaction or creates
                // one, and that transaction commits only if Complete is reached.
                if (isCallingFromEnterprise)
                    trnOption = TransactionScopeOption.Suppress;
                else
                    trnOption = TransactionScopeOption.Required;
                using (TransactionScope scope = new TransactionScope(trnOption, txOptions))
                {
                    List<ODSupplementDto> supplementList = new List<ODSupplementDto>();
                    // One supplement is loaded per invoice number, in the order of InvoiceArray.
                    for (int i = 0; i < InvoiceArray.Count;i++)
                    {
                       supplementList.Add(supplementDao.getSupplemetDetails(InvoiceArray[i]));
                        
                    }

                   
                    for (int i = 0; supplementList != null && i < supplementList.Count; i++)
                    {
                        int invoiceNbr = supplementList[i].getInvoiceNbr();
                        // A missing invoice, or one whose trimmed status is already "P", throws.
                        // Under Required the updates from earlier iterations roll back with the
                        // scope; under Suppress they remain in place.
                        entInvDto = invoiceDao.fetchInvDtls(invoiceNbr);
                        if (entInvDto == null)
                        {
                            throw new BusinessException("Payment only done after the invoice.");
                        }
                        if (entInvDto.getInvoiceStatus().Trim().Equals("P"))
                        {
                            throw new BusinessException("Payment already done for this invoice -" + entInvDto.getInvoiceNo());
                        }
                        // The monthly statement is read with the same context keys on every pass,
                        // so the copy used after the loop is simply the last one read.
                        monthlystmtDto = monthlyStmtDao.getMonthlyStmtDetails(context.getPermitAccountNo(), context.getFleetExpCcYy(), context.getFleetExpMm(), context.getCorUid());
                        // The supplement is read again by invoice number, and when it is found its
                        // session number is copied into the context.
                        suppDto = supplementDao.getSupplemetDetails(invoiceNbr);
                        if (suppDto != null)
                        {
                            context.setSessionNbr(suppDto.SessionNbr);

                        }
                        tlog.insertTransLog(context, context.getTransectionId(), DBTablesNames.MCS_INVOICE, "U", "B", GenServiceLayer.Util.TransLog.MICRO_PAYMENT_PROCESS, entInvDto.getString());
                        // The invoice's status becomes "P", and it is stamped with the update
                        // time, the user and the workstation.
                        entInvDto.setInvoiceStatus("P");
                        entInvDto.setLastUpdTs(lupDt);
                        entInvDto.setLastUpdUserId(userId);
                        entInvDto.setWorkStationId(context.WorkstationId);
                        invoiceDao.updateEntInv(entInvDto);
                        tlog.insertTransLog(context, context.getTransectionId(), DBTablesNames.MCS_INVOICE, "U", "A", GenServiceLayer.Util.TransLog.MICRO_PAYMENT_PROCESS, entInvDto.getString());

                        tlog.insertTransLog(context, context.getTransectionId(), DBTablesNames.MCS_PERMIT_ODOW_SUP, "U", "B", GenServiceLayer.Util.TransLog.MICRO_PAYMENT_PROCESS, suppDto.getString());
                        // The supplement takes the financial transaction id and the payment date
                        // and is saved as "P". It is then saved again as "C", and each save is
                        // logged, so the log records both transitions.
                        suppDto.setFinancialTrans(finTransId);
                        suppDto.setLastUpdTs(lupDt);
                        suppDto.setLastUpdUserId(userId);
                        suppDto.setSuppStateInd("P");
                        suppDto.setPaymentD(lupDt);
                        supplementDao.updatePermitSup(suppDto);
                        tlog.insertTransLog(context, context.getTransectionId(), DBTablesNames.MCS_PERMIT_ODOW_SUP, "U", "A", GenServiceLayer.Util.TransLog.MICRO_PAYMENT_PROCESS, suppDto.getString());
                        tlog.insertTransLog(context, context.getTransectionId(), "MCS_PERMIT_ODOW_SUP", "U", "B", GenServiceLayer.Util.TransLog.MICRO_PAYMENT_PROCESS, suppDto.getString());
                        suppDto.setSuppStateInd("C");
                        suppDto.setLastUpdUserId(userId);
                        suppDto.setLastUpdTs(lupDt);
                        supplementDao.updatePermitSup(suppDto);
                        tlog.insertTransLog(context, context.getTransectionId(), "MCS_PERMIT_ODOW_SUP", "U", "A", GenServiceLayer.Util.TransLog.MICRO_PAYMENT_PROCESS, suppDto.getString());
                    }

                    // When the monthly-invoice lookup returns an empty array, the statement is
                    // marked "P" with payment and statement dates of now. TotalAmt_Recovered is
                    // taken from the last supplement processed, not a sum: fees of 40 then 60
                    // record 60.
                    if (odowServiceLocator.getODMonthlyInvService().getMonthlyInvAccountnoWise(context.getFleetExpCcYy(), context.getFleetExpMm(), context.getPermitAccountNo()).Length == 0)
                    {
                        tlog.insertTransLog(context, context.getTransectionId(), DBTablesNames.MCS_PERMIT_MONTHLY_STMT, "U", "B", GenServiceLayer.Util.TransLog.MICRO_PAYMENT_PROCESS, monthlystmtDto.getString());
                        monthlystmtDto.setStmt_Status("P");
                        monthlystmtDto.setPaymentDt(lupDt);
                        monthlystmtDto.setStmt_Dt(lupDt);
                        monthlystmtDto.setTotalAmt_Recovered(suppDto.getAdminFeeAmount());
                        monthlystmtDto.setLastUpdTs(lupDt);
                        monthlystmtDto.setLastUpdUserId(userId);
                        monthlyStmtDao.updateMonthlyStmt(monthlystmtDto);
                        tlog.insertTransLog(context, context.getTransectionId(), DBTablesNames.MCS_PERMIT_MONTHLY_STMT, "U", "A", GenServiceLayer.Util.TransLog.MICRO_PAYMENT_PROCESS, monthlystmtDto.getString());
                    }
                    // Complete is called only when the scope holds a transaction; under Suppress
                    // each write has already taken effect on its own.
                    if (isCallingFromEnterprise == false)
                    {
                        scope.Complete();
                    }
                }
            }
            catch (Exception ex)
            {
                try
                {
                }
                catch (InvalidOperationException) { }
                catch (System.Security.SecurityException) { }
                catch (SystemException) { }
                // The using block has already disposed the scope by the time this catch runs, so
                // under Required the uncompleted transaction has rolled back. The error is logged
                // and rethrown as a BusinessException.
                logger.fatal("Exception occurred at ODBillingServiceImpl.doODOWPostPaymentForMonthlyPayment()-Data[" + StringUtil.InvokeMethods(payCollResp) + "," + StringUtil.InvokeMethods(context) + "," + StringUtil.GiveStringOfParas(paramList) + ","+StringUtil.GiveStringOfParas(paramList)+"]" + ex.Message, ex);
                throw new BusinessException("Exception occured at ODBillingServiceImpl.doODOWPostPaymentForMonthlyPayment() : " + ex.Message, ex);
            }

            logger.debug("Ending ODBillingServiceImpl.doODOWPostPaymentForMonthlyPayment()");
        }

        /// <summary>
        /// This wraps the DAO lookup and returns the DAO's list, and insertBilling calls it through
        /// the service locator. Its argument order is account, year, code, sequence, supplement,
        /// month, which differs from the supplement DAO's order. Failures are rethrown as a plain
        /// Exception, not a BusinessException.
        /// </summary>
        public List<McsPermitAttachmentsDto> getMcsPermitAttachmentsDtoBySuppliment(int accountNbr, short permitCcyy, string permitCd, int seqNbr, short supNbr, short permitMm){
            logger.debug("Entering ODBillingServiceImpl.getMcsPermitAttachmentsDtoBySuppliment()");
            List<McsPermitAttachmentsDto> mcsPermitAttachmentsDtos = new List<McsPermitAttachmentsDto>();
            try
            {
                mcsPermitAttachmentsDtos = PermitDataLayer.Dao.odowDaoFactory.getMcsPermitAttachmentsDao().getMcsPermitAttachmentsDtoBySuppliment(accountNbr, permitCcyy, permitCd, seqNbr, supNbr, permitMm);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in ODBillingServiceImpl.getMcsPermitAttachmentsDtoBySuppliment():" + ex);
                throw new Exception("Exception in ODBillingServiceImpl.getMcsPermitAttachmentsDtoBySuppliment():" + ex.Message, ex);
            }           
            logger.debug("Exiting ODBillingServiceImpl.getMcsPermitAttachmentsDtoBySuppliment()");
            return mcsPermitAttachmentsDtos;
        }
        /// <summary>
        /// Builds a one-element list holding an NPF fee for the context's permit keys. Both the
        /// original and the admin amounts are set to totaldue, the waiver is "N" and
        /// IdenticalPermits is 1. Convert.ToDecimal(double) rounds to 15 significant digits.
        /// </summary>
        private List<ODSuppFeeDto> convertToODSupplementFeeDto(SessionContext irpSessionContext, string userId, double totaldue, double prepaidBal)
        {
            List<ODSuppFeeDto> suppFeeDtoLst = new List<ODSuppFeeDto>();
            ODSuppFeeDto suppFeeDto = new ODSuppFeeDto();
            suppFeeDto.setAccountNbr(Convert.ToInt32(irpSessionContext.getPermitAccountNo()));
            suppFeeDto.setPermitCode(irpSessionContext.getPermitCd());
            suppFeeDto.setPermitYear(Convert.ToInt16(irpSessionContext.getPermitCcYy()));
            suppFeeDto.PermitMm = irpSessionContext.PermitMm;
            suppFeeDto.setPermitSeqNbr(Convert.ToInt32(irpSessionContext.getPermitSupSeqNo()));
            suppFeeDto.setSuppNbr(Convert.ToInt16(irpSessionContext.getSupplementNbr()));
            suppFeeDto.setAdm_FeeType("NPF");
            suppFeeDto.setOri_FeeAmount(Convert.ToDecimal(totaldue));
            suppFeeDto.setAdm_FeeAmount(Convert.ToDecimal(totaldue));
            suppFeeDto.setWaiverF("N");
            suppFeeDto.IdenticalPermits = 1;
            suppFeeDtoLst.Add(suppFeeDto);
            return suppFeeDtoLst;
        }

        /// <summary>
        /// Loads the supplement for the context keys and overwrites its billing fields. The admin
        /// fee becomes totalDue, the bill and invoice dates become today at midnight, delivery type
        /// "E" and method "P" are set, and the courier fields are cleared.
        /// </summary>
        private ODSupplementDto convertToODSupplementDto(SessionContext context, string userId, double totalDue)
        {
            System.DateTime lupDt = DateTime.Now;
            GenUtil.Dto.Enterprise.MvUserDto mvUserDto = null;
            mvUserDto = GenServiceLayer.service.GenServiceFactory.getMvUserService().getMvUserDto(userId);

            ODSupplementDto suppDto = odowServiceLocator.getODSupplementService().getSupplement(context.getPermitAccountNo(), context.getPermitCd(), context.getPermitCcYy(), context.getPermitSupSeqNo(), context.getSupplementNbr(),context.PermitMm);
            suppDto.setAdminFeeAmount(totalDue);
            suppDto.setWaiverF("N");
            suppDto.setBillDate(DateTime.Today);
            suppDto.setInvoiceD(DateTime.Today);
            suppDto.setDeliveryType("E");
            // The check is against "" only, so a null email is assigned too, while an empty email
            // leaves DeliveryTypeValue as it was loaded.
            if (mvUserDto.UserEmail != "")
                suppDto.DeliveryTypeValue = mvUserDto.UserEmail;
            suppDto.PickupLocation = string.Empty;
            suppDto.CourierN = string.Empty;
            suppDto.CourierAcctNbr = string.Empty;
            suppDto.CourierPhone = string.Empty;
            suppDto.CourierPhoneExt = string.Empty;
            suppDto.DeliveryMethod = "P";
            // This overwrites the empty PickupLocation set above, so the supplement ends up with
            // the office id.
            suppDto.PickupLocation = context.OfficeId;
            
            return suppDto;

        }
        private EntInvoiceDto convertToEntInvoiceDto(SessionContext context,ODSupplementDto supplementDto, double totalDue)
        {
            // Builds an invoice header for the context account, dated today, with program area
            // "O/O" and batch flag "N".
            EntInvoiceDto toReturn = new EntInvoiceDto();
            toReturn.setAccountNo(context.getPermitAccountNo());
            decimal adminFee = Convert.ToDecimal(totalDue);
            Decimal IndividualFee = 0;
            // IndividualFee is 0, so the amount due equals totalDue whatever PermitCount is: 150
            // with a PermitCount of 3 stays 150.
            toReturn.InvoiceAmtDueCad = adminFee + IndividualFee  * supplementDto.PermitCount;
            toReturn.setProgramArea("O/O");
            toReturn.setBatchFlg("N");
            string permitTypeDescription = GenServiceLayer.service.GenServiceFactory.getCodeTableService().getCodeTableDesc("PMTTRNS", supplementDto.SuppTypeInd).TableE; ;
            // The text has the form "O/O;ACCOUNT#:<acct>;APP#:<app>;<category>-<desc>", where desc
            // is the "PMTTRNS" code-table text for SuppTypeInd.
            toReturn.setProgramTxn("O/O" + ";ACCOUNT#:" + supplementDto.getAccountNbr().ToString() + ";APP#:" + supplementDto.ApplicationNbr.ToString() + ";" + context.PermitCategory + "-" + permitTypeDescription);
            toReturn.setInvoiceDt(DateTime.Today);
            return toReturn;
        }

        private List<McsDocumentDto> converttoMcsDocumentDto(Dictionary<string,string> DocDic)
        {
            // The context is read from the static ODOWSettings.SessionContext rather than passed
            // in, and one DTO is built per dictionary entry.
            SessionContext context = GenUtil.Util.OO.ODOWSettings.SessionContext;
            List<McsDocumentDto> McsDocDtoLst = new List<McsDocumentDto>();
            Dictionary<string, string> DocTypeingId = new Dictionary<string, string>();
            DocTypeingId= context.getDocumentNameArray();
            foreach (KeyValuePair<string, string> entry in DocDic)
            {
                 McsDocumentDto McsDocDto=new McsDocumentDto();
                 McsDocDto.AccountNbr = context.PermitAccountNo;
                 McsDocDto.ApplicationType = AppType.OO;
                 // A key found in the context's document-name array gets status "C" and a
                 // DocRefNbr parsed from that array's value, which throws FormatException if the
                 // value is not numeric. Any other key gets DocRefNbr 0 and takes its status from
                 // the entry's own value.
                 if (DocTypeingId.ContainsKey(entry.Key))
                 {
                     McsDocDto.DocRefNbr =Convert.ToInt32( DocTypeingId[entry.Key]);
                     McsDocDto.DocStatInd = "C";
                 }
                 else
                 {
                     McsDocDto.DocRefNbr =0;
                     McsDocDto.DocStatInd = entry.Value;
                 }
                 McsDocDtoLst.Add(McsDocDto);
            }
            return McsDocDtoLst;
           
        }
        /// <summary>
        /// The logger is shared by all instances and is used for entry, exit and failure messages
        /// in every public method.
        /// </summary>
        private static AppLogger logger = new AppLogger(typeof(ODBillingServiceImpl));
    } // End of Class ODBillingServiceImpl
} // End of namespace
