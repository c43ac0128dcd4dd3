/*
 * Records an IRP payment against the current supplement inside one database transaction. It also
 * picks the next error-correction step and the screen to show for a named module. The payment
 * method reads keys and user data from webContext and rewrites the supplement, its quarterly plan
 * rows, its invoice and its fee rows. It then replaces the service-transaction fee rows with the
 * given list. Each change is written to the transaction log as a before image "B" and/or an after
 * image "A", and the session and transaction numbers the log call leaves in its context are copied
 * back into webContext. The next-module method reads the supplement state and correction records
 * and returns a code string, and the page method turns a module name into a menu item plus route
 * values.
 */
#define DEBUG
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Utility.Standard.Util;
using IRPServiceLayer.Standard.Util;
using IRPDataLayer.Standard.Dao;
using IRPDataLayer.ErrorCorrection.Dao;
using System.Transactions;
using Utility.Standard.Dto.Errorcorrection;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Microsoft.AspNetCore.Routing;
using GenDataLayer.Standard.Dao;
using Utility.Core;
using Microsoft.Extensions.Options;
using IRPServiceLayer.Standard.Service;
using System.Net.Http.Headers;
using TransLog = GenServiceLayer.Standard.Util.TransLog;

namespace IRPMvc.Core.Controllers.API
{
    public partial class IRPServiceController : ControllerBase
    {
        /// <summary>
        /// This method is used to payment  Supplement object ing.
        /// </summary>
        /// <param name="supplementDto">Supplement Dtos</param>
        /// <param name="SuppFeeDtos">SuppFee Dtos</param>
        /// <returns>PrePaymentResponseDto</returns>
        public Utility.Standard.Dto.IRP.PrePaymentResponseDto IrpInitpayment(Utility.Standard.Dto.IRP.SupplementDto supplementDto, Utility.Standard.Dto.IRP.SuppFeeDto[] SuppFeeDtos,
            DateTime rcptDate, bool isCallingFromEnterprise, Dictionary<string, int> enterpriseData, decimal netDue, string setAppealFlg,
            List<MvSrvcTransFeeDto> mvSrvcTransFeeDtoList)
        {

            SupplementDao supplementDao = _supplementDao;
            AppErrors aErr = new AppErrors();
            IrpTransLog irpTransLog = _irpTransLog;

            SuppFeeDao suppFeeDao = _suppFeeDao;
            string userId = webContext.UserId;
            // transDt is taken once so the supplement, the invoice and updated fee rows share one
            // timestamp; inserted fee rows and service fee rows use DateTime.Now instead.
            DateTime transDt = DateTime.Now;
            EntInvoiceDto inDto = null;
            EntInvoiceDao entInvoiceDao = _entInvoiceDao;
            int auditId = 0;
            SessionContext sessCont = null;

            Utility.Standard.Dto.IRP.PrePaymentResponseDto prePaymentResponseDto = new Utility.Standard.Dto.IRP.PrePaymentResponseDto();

            // ReadCommitted isolation, with a timeout of TransactionTimeout minutes because
            // TimeSpan takes (hours, minutes, seconds); e.g. a setting of 10 gives 00:10:00, after
            // which the transaction is aborted.
            TransactionOptions trxOptions = new TransactionOptions();
            trxOptions.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            trxOptions.Timeout = new TimeSpan(0, Constants.IrpSettings.TransactionTimeout, 0);

            try
            {
                // Required joins an ambient transaction if one exists and otherwise starts one;
                // DAO work that enlists in it is committed only if ts.Complete is reached.
                using (TransactionScope ts = new TransactionScope(TransactionScopeOption.Required, trxOptions))
                {
                    //Updating the Supplement details.
                    Utility.Standard.Dto.IRP.SupplementDto supplementDtoResult = supplementDao.getSupplement(Convert.ToInt32(webContext.AccountNumber), webContext.FleetNumber, webContext.FleetExpCcYy,
                        webContext.FleetExpMm, webContext.SupplementNbr);

                    // Quarterly payments skip the whole supplement, payment plan, invoice and fee
                    // block, and only the service-transaction fee replacement below runs for them.
                    // The supplement is still read above in either case.
                    if (!webContext.IsQuarterlyPayment)
                    {
                        // Negative session or transaction numbers are reset to 0 before the first
                        // log call; e.g. SessionNbr -1 becomes 0, while 0 or positive values pass
                        // unchanged.
                        if (webContext.SessionNbr < 0)
                        {
                            webContext.SessionNbr = 0;
                        }
                        if (webContext.TransectionId < 0)
                        {
                            webContext.TransectionId = 0;
                        }
                        // Log pattern used throughout: build a SessionContext from webContext,
                        // write the log row, then copy SessionNbr and TransectionId back so the
                        // next log call and the fee rows below see whatever values this call left
                        // in the context. This "B" entry records the supplement as read, before
                        // any field is changed.
                        sessCont = webContext.ToSessionContext();
                        irpTransLog.insertTransLog(sessCont, sessCont.TransectionId, DBTablesNames.MCS_IR_SUP, "U", "B", TransLog.MICRO_PAYMENT_PROCESS, supplementDtoResult.getString());
                        webContext.SessionNbr = sessCont.SessionNbr;
                        webContext.TransectionId = sessCont.TransectionId;

                        // Only these fields come from the caller's supplement; the stored row
                        // supplies everything else, so anything the caller did not send keeps its
                        // stored value. The financial transaction is reset to 0.
                        supplementDtoResult.setPaymentOption(supplementDto.getPaymentOption());
                        supplementDtoResult.setFinancialTrans(0);
                        supplementDtoResult.setAPPEAL_F(setAppealFlg);
                        supplementDtoResult.ElecDeliveryType = supplementDto.ElecDeliveryType;
                        supplementDtoResult.RprntComment = supplementDto.RprntComment;

                        // The appeal date is set to today only when the flag is "Y" in any case;
                        // otherwise the stored appeal date stays as it is, while the flag itself
                        // is still overwritten.
                        if (StringUtil.equalsIgnoreCase(setAppealFlg, "Y"))
                        {
                            supplementDtoResult.setAppealDate(DateTime.Today);
                        }
                        supplementDtoResult.setLatepayPenOverF(supplementDto.getLatepayPenOverF());
                        supplementDtoResult.setShipChk(supplementDto.getShipChk());
                        supplementDtoResult.setPayReceiptDt(supplementDto.getPayReceiptDt());
                        supplementDtoResult.BatchCredF = supplementDto.BatchCredF;
                        supplementDtoResult.MailF = supplementDto.MailF;

                        // A stored session number above zero is kept; only 0 or a negative value
                        // is replaced with the current web session number.
                        if (supplementDtoResult.getSessionNbr() <= 0)
                        {
                            supplementDtoResult.setSessionNbr(Convert.ToInt32(webContext.SessionNbr));
                        }
                        supplementDtoResult.setLastUpdUserId(webContext.UserId);
                        supplementDtoResult.setLastUpdTs(transDt);
                        supplementDtoResult.OfficeId = webContext.OfficeId;
                        // A null or empty value is skipped. Any other value overwrites the
                        // stored location.
                        if (!String.IsNullOrEmpty(supplementDto.SrvcLocation))
                        {
                            supplementDtoResult.SrvcLocation = supplementDto.SrvcLocation;
                        }
                    
                        // The "A" image is logged before the update call, so it records the values
                        // about to be written.
                        sessCont = webContext.ToSessionContext();
                        irpTransLog.insertTransLog(sessCont, sessCont.TransectionId, DBTablesNames.MCS_IR_SUP, "U", "A", TransLog.MICRO_PAYMENT_PROCESS, supplementDtoResult.getString());
                        webContext.SessionNbr = sessCont.SessionNbr;
                        webContext.TransectionId = sessCont.TransectionId;

                        supplementDao.updateSupplementFor(supplementDtoResult);
                        
                        // QuatPaymF is trimmed first, so "Y " also counts. Each payment plan row
                        // for the same account, expiry, fleet and supplement is then updated
                        // between its own before and after log entries.
                        if (supplementDtoResult.QuatPaymF.Trim() == "Y")
                        {
                            List<McsPaymentPlanDto> mcsPaymentPlanDtos = _mcsPaymentPlanDao.getMcsPaymentPlanDtos(supplementDtoResult.AccountNbr, supplementDtoResult.FltExpCcYy, supplementDtoResult.FltExpMm, supplementDtoResult.FltNbr, supplementDtoResult.SuppNbr);
                            foreach (McsPaymentPlanDto mcsPaymentPlanDto in mcsPaymentPlanDtos)
                            {
                                sessCont = webContext.ToSessionContext();
                                irpTransLog.insertTransLog(sessCont, sessCont.TransectionId, DBTablesNames.MCS_IR_PAYMENT_PLAN, "U", "B", TransLog.MICRO_PAYMENT_PROCESS, mcsPaymentPlanDto.getString());
                                webContext.SessionNbr = sessCont.SessionNbr;
                                webContext.TransectionId = sessCont.TransectionId;

                                // These copy the supplement's values as held in memory after the
                                // edits above, so the plan rows carry the same financial
                                // transaction, payment date and receipt date as the supplement.
                                mcsPaymentPlanDto.FinancialTrans = supplementDtoResult.FinancialTrans;
                                mcsPaymentPlanDto.PayDate = supplementDtoResult.PaymentD;
                                mcsPaymentPlanDto.PayRecieptDt = supplementDtoResult.PayReceiptDt;
                                mcsPaymentPlanDto.LastUpdUserid = webContext.UserId;
                                mcsPaymentPlanDto.LastUpdTs = supplementDtoResult.LastUpdTs;
                                mcsPaymentPlanDto.OfficeId = webContext.OfficeId;
                                mcsPaymentPlanDto.WorkStationId = webContext.WorkstationId;

                                _mcsPaymentPlanDao.updateMcsPaymentPlanDto(mcsPaymentPlanDto);

                                sessCont = webContext.ToSessionContext();
                                irpTransLog.insertTransLog(sessCont, sessCont.TransectionId, DBTablesNames.MCS_IR_PAYMENT_PLAN, "U", "A", TransLog.MICRO_PAYMENT_PROCESS, mcsPaymentPlanDto.getString());
                                webContext.SessionNbr = sessCont.SessionNbr;
                                webContext.TransectionId = sessCont.TransectionId;
                            }
                        }

                         // The invoice is found through the supplement's invoice number indicator.
                         // It must exist with a number of at least 1 and must not have status "P";
                         // otherwise the exception below leaves the scope without Complete, so the
                         // work done so far in the scope is not committed.
                         inDto = entInvoiceDao.fetchInvDtls(supplementDtoResult.getInvoiceNbrInd(), "");

                        if (inDto == null || inDto.getInvoiceNo() < 1)
                        {
                            throw new Exception("Payment only done after the invoice.");
                        }
                        // Status is trimmed before the comparison, so "P " also counts as paid;
                        // the comparison is case-sensitive.
                        if (inDto.getInvoiceStatus().Trim().Equals("P"))
                        {
                            throw new Exception("Payment already done for this invoice -" + inDto.getInvoiceNo().ToString());
                        }
                        sessCont = webContext.ToSessionContext();
                        irpTransLog.insertTransLog(sessCont, sessCont.TransectionId, DBTablesNames.MCS_INVOICE, "U", "B", TransLog.MICRO_PAYMENT_PROCESS, inDto.getString());
                        webContext.SessionNbr = sessCont.SessionNbr;
                        webContext.TransectionId = sessCont.TransectionId;

                        // netDue becomes the amount due in one currency only: CAD under a Canadian
                        // jurisdiction and USD otherwise, while the other field keeps its stored
                        // value. netDue is already decimal, so the conversion leaves it unchanged.
                        if (Constants.IsCanadianJurisdiction)
                        {
                            inDto.InvoiceAmtDueCad = Convert.ToDecimal(netDue);
                        }
                        else
                        {
                            inDto.InvoiceAmtDueUsd = Convert.ToDecimal(netDue);
                        }
                  
                  
                        // The invoice's "B" image was taken before these edits and the "A" image
                        // is taken after them, both ahead of the update call.
                        inDto.setLastUpdTs(transDt);
                        inDto.setLastUpdUserId(userId);
                        inDto.OfficeId = webContext.OfficeId;

                        sessCont = webContext.ToSessionContext();
                        irpTransLog.insertTransLog(sessCont, sessCont.TransectionId, DBTablesNames.MCS_INVOICE, "U", "A", TransLog.MICRO_PAYMENT_PROCESS, inDto.getString());
                        webContext.SessionNbr = sessCont.SessionNbr;
                        webContext.TransectionId = sessCont.TransectionId;

                        entInvoiceDao.updateEntInv(inDto);

                        // Update fee details for each fee for this supplement

                        foreach (SuppFeeDto suppFeeDto in SuppFeeDtos)
                        {

                            // Null entries in the fee array are skipped. The timestamp and user
                            // are set on the incoming DTO first. The update path takes only its
                            // amount, while the insert paths write the DTO itself.
                            if (suppFeeDto != null)
                            {
                                suppFeeDto.setlastUpdTs(transDt);
                                suppFeeDto.setLastUpdUserid(userId);


                                // Looks up the stored fee by the web context's account, fleet,
                                // expiry and supplement plus this fee's type; the result is one
                                // row or null.
                                SuppFeeDto suppFeeDtoResult = suppFeeDao.getSuppFee(
                                        webContext.AccountNumber, webContext.FleetNumber,
                                        webContext.FleetExpCcYy,
                                        webContext.FleetExpMm,
                                        webContext.SupplementNbr,
                                        suppFeeDto.getAdmFeeType());

                                // When a stored row exists, only the fee amount comes from the
                                // caller and the type and keys stay as stored; e.g. a stored LPP
                                // of 25.00 with an incoming LPP of 40.00 is saved as 40.00 between
                                // a before and an after log entry.
                                if (suppFeeDtoResult != null)
                                {
                                    sessCont = webContext.ToSessionContext();
                                    irpTransLog.insertTransLog(sessCont,
                                        sessCont.TransectionId, DBTablesNames.MCS_IR_SUP_FEE,
                                        "U", "B",
                                        TransLog.MICRO_PAYMENT_PROCESS, suppFeeDtoResult.getString());
                                    webContext.SessionNbr = sessCont.SessionNbr;
                                    webContext.TransectionId = sessCont.TransectionId;

                                    suppFeeDtoResult.setAdmFeeM(suppFeeDto.getAdmFeeM());
                                    suppFeeDtoResult.setLastUpdUserid(webContext.UserId);
                                    suppFeeDtoResult.setlastUpdTs(transDt);
                                    suppFeeDtoResult.OfficeId = webContext.OfficeId;
                                    suppFeeDtoResult.WorkStationId = webContext.WorkstationId;
                                    suppFeeDao.updateSupplementFee(suppFeeDtoResult);

                                    sessCont = webContext.ToSessionContext();
                                    irpTransLog.insertTransLog(sessCont,
                                        sessCont.TransectionId, DBTablesNames.MCS_IR_SUP_FEE,
                                        "U", "A",
                                        TransLog.MICRO_PAYMENT_PROCESS, suppFeeDtoResult.getString());
                                    webContext.SessionNbr = sessCont.SessionNbr;
                                    webContext.TransectionId = sessCont.TransectionId;
                                }
                                else if (suppFeeDtoResult == null && suppFeeDto.getAdmFeeType() == "LPP"
                                    && suppFeeDto.getAdmFeeM() > decimal.Zero)
                                {
                                    // DateTime.Now replaces the transDt set earlier, so inserted
                                    // rows carry a slightly later timestamp than updated ones.
                                    suppFeeDto.LastUpdTs = DateTime.Now;
                                    suppFeeDto.LastUpdUserid = webContext.UserId;
                                    suppFeeDto.OfficeId = webContext.LocId;
                                    suppFeeDto.WorkStationId = webContext.WorkstationId;

                                    suppFeeDao.insertSupplementFee(suppFeeDto);

                                    sessCont = webContext.ToSessionContext();
                                    irpTransLog.insertTransLog(sessCont,
                                        sessCont.TransectionId, DBTablesNames.MCS_IR_SUP_FEE,
                                        "I", "A",
                                        TransLog.MICRO_PAYMENT_PROCESS, suppFeeDto.getString());
                                    webContext.SessionNbr = sessCont.SessionNbr;
                                    webContext.TransectionId = sessCont.TransectionId;

                                }
                                else if (suppFeeDtoResult == null && suppFeeDto.getAdmFeeType() == "LRR"
                                   && suppFeeDto.getAdmFeeM() > decimal.Zero)
                                {
                                    suppFeeDto.LastUpdTs = DateTime.Now;
                                    suppFeeDto.LastUpdUserid = webContext.UserId;
                                    suppFeeDto.OfficeId = webContext.LocId;
                                    suppFeeDto.WorkStationId = webContext.WorkstationId;

                                    suppFeeDao.insertSupplementFee(suppFeeDto);

                                    sessCont = webContext.ToSessionContext();
                                    irpTransLog.insertTransLog(sessCont,
                                        sessCont.TransectionId, DBTablesNames.MCS_IR_SUP_FEE,
                                        "I", "A",
                                        TransLog.MICRO_PAYMENT_PROCESS, suppFeeDto.getString());
                                    webContext.SessionNbr = sessCont.SessionNbr;
                                    webContext.TransectionId = sessCont.TransectionId;

                                }
                                else if (suppFeeDtoResult == null)
                                {
                                    suppFeeDto.LastUpdTs = DateTime.Now;
                                    suppFeeDto.LastUpdUserid = webContext.UserId;
                                    suppFeeDto.OfficeId = webContext.LocId;
                                    suppFeeDto.WorkStationId = webContext.WorkstationId;
                                    suppFeeDao.insertSupplementFee(suppFeeDto);

                                    sessCont = webContext.ToSessionContext();
                                    irpTransLog.insertTransLog(sessCont,
                                        sessCont.TransectionId, DBTablesNames.MCS_IR_SUP_FEE,
                                        "I", "A",
                                        TransLog.MICRO_PAYMENT_PROCESS, suppFeeDto.getString());
                                    webContext.SessionNbr = sessCont.SessionNbr;
                                    webContext.TransectionId = sessCont.TransectionId;


                                }
                            }
                        }

                        //Deleting the fee details that are no longer in the given fee list.
                        SuppFeeDto[] suppFeeOldDtos = _suppFeeDao.getSuppFeeFor(
                            Convert.ToInt32((webContext.AccountNumber)), webContext.FleetNumber, webContext.FleetExpCcYy,
                          webContext.FleetExpMm, webContext.SupplementNbr).ToArray();

                        // The incoming array is turned into a list once, so the membership test
                        // below can use Any for each stored fee.
                        List<SuppFeeDto> SuppFeeDtosList = SuppFeeDtos.ToList();

                        foreach (SuppFeeDto feeDto in suppFeeOldDtos)
                        {
                            // A stored fee is kept only if some non-null incoming fee has the same
                            // type under case-sensitive string Equals. E.g. stored A, B, C with
                            // incoming A, null, C deletes only B; an incoming array whose entries
                            // are all null deletes every stored fee.
                            if (SuppFeeDtosList.Any(a => a != null && a.AdmFeeType.Equals(feeDto.AdmFeeType)))
                            {
                            }
                            else
                            {
                                _suppFeeDao.deleteSupplementFee(feeDto.AccountNbr, feeDto.FltNbr, feeDto.FltExpCcyy,
                                feeDto.FltExpMm, feeDto.SuppNbr, feeDto.AdmFeeType);
                            }
                        }
                    }

                    // On the success path the response carries no errors; failures surface as
                    // exceptions instead.
                    prePaymentResponseDto.setIrpErrors(null);

                    // Service-transaction fees are replaced rather than merged: every stored row
                    // for the current transaction id is deleted, each after a "D"/"B" log entry,
                    // and then each row of the given list is inserted. The id is read after all
                    // the logging above, so it is the value the last log call left in webContext.
                    List<MvSrvcTransFeeDto> mvSrvcTransFeeAllDtos = _mvSrvcTransFeeDao.getBySrvcTransId(webContext.TransectionId);
                    foreach (MvSrvcTransFeeDto mvSrvcTransFeeDto in mvSrvcTransFeeAllDtos)
                    {
                        sessCont = webContext.ToSessionContext();
                        irpTransLog.insertTransLog(sessCont, sessCont.TransectionId, DBTablesNames.MV_SRVC_TRANS_FEE, "D", "B", TransLog.MICRO_PAYMENT_PROCESS, mvSrvcTransFeeDto.getString());
                        webContext.SessionNbr = sessCont.SessionNbr;
                        webContext.TransectionId = sessCont.TransectionId;
                        // The delete uses the row's own SrvcTransId, so a log call in this loop
                        // changing webContext.TransectionId does not alter which rows are removed.
                        _mvSrvcTransFeeDao.deleteMvSrvcTransFeeDto(mvSrvcTransFeeDto.SrvcTransFeeNm, mvSrvcTransFeeDto.SrvcTransId);
                    }

                    foreach (MvSrvcTransFeeDto mvSrvcTransFeeDto in mvSrvcTransFeeDtoList)
                    {
                        // Each new row takes the transaction id as it stands in webContext at that
                        // iteration, plus fresh create and update timestamps. An empty list leaves
                        // the transaction with no fee rows.
                        mvSrvcTransFeeDto.SrvcTransId = webContext.TransectionId;
                        mvSrvcTransFeeDto.CreateTs = DateTime.Now;
                        mvSrvcTransFeeDto.LastUpdTs = DateTime.Now;
                        mvSrvcTransFeeDto.LastUpdUserid = webContext.UserId;
                        mvSrvcTransFeeDto.CreateUserid = webContext.UserId;
                        mvSrvcTransFeeDto.OfficeId = webContext.OfficeId;
                        mvSrvcTransFeeDto.WorkstationId = webContext.WorkstationId;

                        _mvSrvcTransFeeDao.insertMvSrvcTransFeeDto(mvSrvcTransFeeDto);
                        sessCont = webContext.ToSessionContext();
                        irpTransLog.insertTransLog(sessCont, sessCont.TransectionId, DBTablesNames.MV_SRVC_TRANS_FEE, "I", "A", TransLog.MICRO_PAYMENT_PROCESS, mvSrvcTransFeeDto.getString());
                        webContext.SessionNbr = sessCont.SessionNbr;
                        webContext.TransectionId = sessCont.TransectionId;
                    }

                    // Marks the transaction for commit when the scope is disposed; any exception
                    // before this line leaves the scope incomplete, so its work is not committed.
                    ts.Complete();
                }
            }
            catch (Exception e)
            {
                // The exception is rethrown with a fixed prefix and the original kept as the inner
                // exception, so callers see both the cause message and its stack.
                throw new Exception("Exception at PaymentQueryService.IrpInitpayment(): " + e.Message, e);
            }
            prePaymentResponseDto.setPaymentRefId(Convert.ToString(auditId));

            return prePaymentResponseDto;
        }

        /// <summary>
        /// Returns the next error-correction step code for a supplement. The code comes from the
        /// supplement's stored state and, when that state is open ("O"), from the correction type
        /// and the correction records that exist. It returns "" when the supplement is not found or
        /// no rule matches; e.g. state "I" or "A" gives ERROR_PAYMENT, and "F" gives ERROR_BILLING.
        /// </summary>
        public string getNextModuleForErrorCorrection(string suppTypeInd, string suppStateInd, int accountNbr, short fleetNbr, short fleetExpYear, short fleetExpMm, short suppNbr, int corUid, short oldSupNbr, bool isAuditPayment)
        {
            string value = "";
            SupplementDto supplementDto = null;
            try
            {
                supplementDto = _supplementDao.searchSupplementsFor(accountNbr, fleetNbr, fleetExpYear, fleetExpMm, suppNbr);

                if (supplementDto != null)
                {
                    // "I" and "A" match in any case, while "F" and "O" are checked with
                    // StringUtil.equals, not its ignore-case variant.
                    if (StringUtil.equalsIgnoreCaseOr(supplementDto.SuppStateInd, "I", "A"))
                    {
                        value = "ERROR_PAYMENT";
                    }
                    else if (StringUtil.equals(supplementDto.SuppStateInd, "F"))
                    {
                        value = "ERROR_BILLING";
                    }
                    else if (StringUtil.equals(supplementDto.SuppStateInd, "O"))
                    {
                        // For an open supplement the type code, in any case, picks the check: AUD,
                        // EOU or EOD. Any other type leaves the result empty.
                        if (StringUtil.equalsIgnoreCase(suppTypeInd, "AUD"))
                        {
                            // Intrastate audits check the vehicle correction records for the
                            // correction id, passing -1 as the supplement number. None found gives
                            // ERROR_VEHICLE_CMV, otherwise ERROR_BILLING.
                            if (webContext.IsIntrastateFleet)
                            {
                                List<CorrectionVehicleSupplementDto> correctionVehicleSupplementDtos = _correctionVehicleSupplementDao.fetchCorrVehDetails(accountNbr, fleetNbr, fleetExpYear, fleetExpMm, -1, corUid).ToList();
                                if (correctionVehicleSupplementDtos == null || correctionVehicleSupplementDtos.Count == 0)
                                {
                                    value = "ERROR_VEHICLE_CMV";
                                }
                                else
                                    value = "ERROR_BILLING";
                            }
                            else
                            {
                                // For other audits the value set right after this is replaced by
                                // the checks below. The net rule is: no mileage records gives
                                // ERROR_MILEAGE, else no audit fee adjustments gives
                                // FEE_ADJUSTMENT, else ERROR_BILLING.
                                List<CorrectionMileageDto> correctionMileageDtos = _correctionMileageDao.getMileageDetails(accountNbr, fleetNbr, fleetExpYear, fleetExpMm, corUid, string.Empty).ToList();

                                if (correctionMileageDtos == null || correctionMileageDtos.Count == 0)
                                {
                                    value = "ERROR_MILEAGE";
                                }
                                else
                                    value = "ERROR_BILLING";

                                // Adjustments are keyed by suppNbr, while the mileage records
                                // above are keyed by corUid.
                                List<McsIrAuditFeeAdjustmentDto> mcsIrAuditFeeAdjustmentDtos = _mcsIrAuditFeeAdjustmentDao.getAuditFeeAdjustmentDtos(accountNbr, fleetNbr, fleetExpYear, fleetExpMm, suppNbr);

                                if (correctionMileageDtos == null || correctionMileageDtos.Count == 0)
                                {
                                    value = "ERROR_MILEAGE";
                                }
                                else if (mcsIrAuditFeeAdjustmentDtos == null || mcsIrAuditFeeAdjustmentDtos.Count == 0)
                                {
                                    value = "FEE_ADJUSTMENT";
                                }
                                else
                                {
                                    value = "ERROR_BILLING";
                                }
                            }
                        }
                        else if (StringUtil.equalsIgnoreCase(suppTypeInd, "EOU"))
                        {
                            // EOU looks up vehicle corrections with the old supplement number and
                            // the correction id. None found gives ERROR_VEHICLE, otherwise
                            // ERROR_BILLING.
                            List<CorrectionVehicleSupplementDto> CorrectionVehicleSupplementDtos =
                                             _correctionVehicleSupplementDao.fetchCorrVehDetails(accountNbr, fleetNbr, fleetExpYear, fleetExpMm, oldSupNbr, corUid).ToList();

                            if (CorrectionVehicleSupplementDtos == null || CorrectionVehicleSupplementDtos.Count == 0)
                            {
                                value = "ERROR_VEHICLE";
                            }
                            else
                            {
                                value = "ERROR_BILLING";
                            }

                        }
                        else if (StringUtil.equalsIgnoreCase(suppTypeInd, "EOD"))
                        {
                            // For EOD the stored correction's operation type, compared without
                            // case to the module constants, picks the detail records to check:
                            // mileage, weight group, fleet, and vehicle for anything else. Each
                            // branch returns its own ERROR_ code when nothing is found and
                            // ERROR_BILLING otherwise.
                            CorrectionDto correctionDto = _correctionDao.get(accountNbr, fleetNbr, fleetExpYear, fleetExpMm, corUid);

                            if (StringUtil.equalsIgnoreCase(correctionDto.OperationType, Constants.ErrorCorrectionModule.Mileage) == true)
                            {
                                List<CorrectionMileageDto> correctionMileageDtos = _correctionMileageDao.getMileageDetails(
                                                        accountNbr, fleetNbr, fleetExpYear, fleetExpMm, corUid, string.Empty).ToList();

                                if (correctionMileageDtos == null || correctionMileageDtos.Count == 0)
                                {
                                    value = "ERROR_MILEAGE";
                                }
                                else
                                    value = "ERROR_BILLING";
                            }
                            else if (StringUtil.equalsIgnoreCase(correctionDto.OperationType, Constants.ErrorCorrectionModule.Weight) == true)
                            {
                                // Weight groups are keyed by suppNbr and corUid, unlike the
                                // vehicle branch below, which uses oldSupNbr.
                                List<CorrectionWeightGroupDto> correctionWeightGroupDtos = _correctionWeightGroupDao.fetchWeightGroupDetails(accountNbr, fleetNbr, fleetExpYear, fleetExpMm, suppNbr, corUid).ToList();

                                if (correctionWeightGroupDtos == null || correctionWeightGroupDtos.Count == 0)
                                    value = "ERROR_WEIGHT";
                                else
                                    value = "ERROR_BILLING";
                            }
                            else if (StringUtil.equalsIgnoreCase(correctionDto.OperationType, Constants.ErrorCorrectionModule.Fleet) == true)
                            {
                                // A fleet correction is a single record, so only null counts as
                                // missing.
                                CorrectionFleetDto correctionFleetDto = _correctionFleetDao.getCorrFlDetails(accountNbr, fleetNbr, fleetExpYear, fleetExpMm, corUid);

                                if (correctionFleetDto == null)
                                    value = "ERROR_FLEET";
                                else
                                    value = "ERROR_BILLING";
                            }
                            else
                            {
                                List<CorrectionVehicleSupplementDto> CorrectionVehicleSupplementDtos =
                                          _correctionVehicleSupplementDao.fetchCorrVehDetails(accountNbr, fleetNbr, fleetExpYear, fleetExpMm, oldSupNbr, corUid).ToList();

                                if (CorrectionVehicleSupplementDtos == null || CorrectionVehicleSupplementDtos.Count == 0)
                                {
                                    value = "ERROR_VEHICLE";
                                }
                                else
                                {
                                    value = "ERROR_BILLING";
                                }
                            }

                        }
                    }
                }
            }
            catch (Exception e)
            {
                // The exception is wrapped with a fixed prefix, and the original is kept as the
                // inner exception.
                throw new Exception("Exception in WorkInProgressQueryService.getNextModuleForErrorCorrection():"
                                    + e.Message, e);
            }
            return value;
        }

        /// <summary>
        /// Returns the correction record for the account, fleet, expiry and correction id as the
        /// DAO gives it, passing its result through unchanged. Any DAO exception is wrapped with a
        /// fixed message prefix.
        /// </summary>
        public CorrectionDto get(int accountNbr, short fltNbr, short fltExpCcYy, short fltExpMm, int corUid)
        {
            CorrectionDto correctionDto = null;
            try
            {
                correctionDto = _correctionDao.get(accountNbr, fltNbr, fltExpCcYy, fltExpMm, corUid);

            }
            catch (Exception e)
            {
                throw new Exception("Exception in WorkInProgressQueryService.get():" + e.Message, e);
            }
            return correctionDto;
        }

        /// <summary>
        /// Maps a next-module name to a pair of a menu item (Item1) and route values (Item2)
        /// holding at most one key, displayPage. The match is exact and case-sensitive, and any
        /// other value, null included, falls to the default: GeneralController with DRIVER_NAME.
        /// </summary>
        public Tuple<string, RouteValueDictionary> getCorrespondingPageName(string nextModule)
        {
            Tuple<string, RouteValueDictionary> tuple = null;
            string menuItem = string.Empty;
            RouteValueDictionary routeValues = new RouteValueDictionary();
            switch (nextModule)
            {
                case "ACCOUNT":
                    // For GO to Account screen
                    menuItem = "IRPAccount";
                    routeValues.Add("displayPage", ControllerConstants.DisplayPage.FLEET_DETAILS_FOR_AMEND);
                    break;
                case "FLEET":
                    //For G0 to Fleet Correction screen
                    menuItem = "Fleet";
                    routeValues.Add("displayPage", ControllerConstants.DisplayPage.FLEET_CORR_FLEET_DETAILS);
                    break;
                case "PAYMENT":
                    //for Go to payment screen
                    menuItem = "PAYMENT";
                    routeValues.Add("displayPage", ControllerConstants.DisplayPage.PAYMENT_DETAIL);
                    break;
                case "BILLING":
                    // For GO to Billing screen
                    menuItem = "BILLING";
                    routeValues.Add("displayPage", ControllerConstants.DisplayPage.BILLING_DETAIL);
                    break;
                case "VEHICLE":
                    //For GO to Vehicle  correction screen
                    menuItem = "VEHICLE";
                    routeValues.Add("displayPage", ControllerConstants.DisplayPage.VEHICLELIST_WITH_THRESHOLD);
                    break;
                case "WEIGHT_GROUP_DETAILS":
                    //For GO to UpdateWeight screen
                    menuItem = "WeightGroup";
                    routeValues.Add("displayPage", ControllerConstants.DisplayPage.CORR_WEIGHT_GR_DETAILS);
                    break;
                // This targets the same menu item and page as WEIGHT_GROUP_SELECTION below.
                case "AMEND_WEIGHT_GROUP":
                    // for Amend weight screen
                    menuItem = "WeightGroup";
                    routeValues.Add("displayPage", ControllerConstants.DisplayPage.EXPRESS_WEIGHT_GROUPLIST);
                    break;
                case "MILEAGE":
                    //FOR GO To Mileage Screen
                    menuItem = "MILEAGE";
                    routeValues.Add("displayPage", ControllerConstants.DisplayPage.UPDATE_IRP_MILEAGE_1);
                    break;
                // All three duplicate cases share one target: the VEHICLE menu item with the
                // AMEND_VEHICLE page.
                case "DUPLICATE_PLATE":
                    // For Duplicat Plate 
                    menuItem = "VEHICLE";
                    routeValues.Add("displayPage", ControllerConstants.DisplayPage.AMEND_VEHICLE);
                    break;
                case "DUPLICATE_CAB_CARD":
                    // For Duplicat Cab 
                    menuItem = "VEHICLE";
                    routeValues.Add("displayPage", ControllerConstants.DisplayPage.AMEND_VEHICLE);
                    break;
                case "DUPLICATE_STICKER":
                    // For Duplicat Sticker 
                    menuItem = "VEHICLE";
                    routeValues.Add("displayPage", ControllerConstants.DisplayPage.AMEND_VEHICLE);
                    break;
                case "WEIGHT_GROUP_SELECTION":
                    // For Weight Group Selection
                    menuItem = "WeightGroup";
                    routeValues.Add("displayPage", ControllerConstants.DisplayPage.EXPRESS_WEIGHT_GROUPLIST);
                    break;
                case "RENEWAL_VEHICLE_ACTIVITY":
                    // For Corrrenl 
                    menuItem = "VEHICLE";
                    routeValues.Add("displayPage", ControllerConstants.DisplayPage.MANAGE_ORIGINAL_COR_LIST);
                    break;
                case "FROM_FLEET_VEHICLE_SELECTION":
                    // For Corrrenl From Fleet 
                    menuItem = "VEHICLE";
                    routeValues.Add("displayPage", ControllerConstants.DisplayPage.COR_VEH_SELECT_FROM_FLEET);
                    break;
                // No displayPage is added here, so Item2 is an empty dictionary; the same holds
                // for SECOND_PAYMENT and VEHICLE_REINSTATEMENT.
                case "CHANGE_COMMDTY_AND_CARRIER_TYPE":
                    // For Change CommDty And Carrier Type
                    menuItem = "CHANGE_COMMDTY_AND_CARRIER_TYPE";
                    break;
                // NAME_CHANGE uses the same page as FLEET and BUSINESS_NAME_CHANGE, but under its
                // own menu item text.
                case "NAME_CHANGE":
                           //For forwarding Name Change
                    menuItem = "FLEET";
                    routeValues.Add("displayPage", ControllerConstants.DisplayPage.FLEET_CORR_FLEET_DETAILS);
                    break;
                case "BUSINESS_NAME_CHANGE":
                    // For Forwarding Business Name Change
                    menuItem = "BUSINESS_NAME_CHANGE";
                    routeValues.Add("displayPage", ControllerConstants.DisplayPage.FLEET_CORR_FLEET_DETAILS);
                    break;
                case "DELETE_VEHICLE":
                    // Forg DElete Vehicle
                    menuItem = "VEHICLE";
                    routeValues.Add("displayPage", ControllerConstants.DisplayPage.EXPRESS_RENEW_CHANGED_VEHICLE_LIST);
                    break;
                case "SECOND_PAYMENT":
                    menuItem = "SECOND_PAYMENT";
                    break;
                case "VIN_COR_VEH_SELECTION":
                    //For Forwading To VIN Correction Vehicle List
                    menuItem = "Vehicle";
                    routeValues.Add("displayPage", ControllerConstants.DisplayPage.VINLIST);
                    break;
                case "VEHICLE_REINSTATEMENT":
                    menuItem = "VEHICLE_REINSTATEMENT";
                    break;
                case "FLEET_VEHICLE":
                    //For goign to Fleet veicle seleciton screen
                    menuItem = "VEHICLE";
                    routeValues.Add("displayPage", ControllerConstants.DisplayPage.FLEET_VEHICLE_SELECT_FOR_AMENDMENT);
                    break;
                default:
                    menuItem = "GeneralController";
                    routeValues.Add("displayPage", ControllerConstants.DisplayPage.DRIVER_NAME);
                    break;
            }
            // A new dictionary is built on each call, so a caller can change Item2 without
            // affecting other calls.
            tuple = new Tuple<string, RouteValueDictionary>(menuItem, routeValues);
            return tuple;
        }


    }
}
