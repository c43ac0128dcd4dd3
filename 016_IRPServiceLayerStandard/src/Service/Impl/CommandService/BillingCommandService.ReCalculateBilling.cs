/*
 * Rebuilds the stored fees and invoice totals for one supplement inside a single ambient
 * transaction. The first nested scope deletes the supplement-level fees, except a fixed set of
 * seven types, plus the SHP and, outside ID and ON, ADM vehicle supplement fees. The second scope
 * regenerates fees from vehicle data, adds jurisdiction-specific late-renewal and installment
 * rows, and sums amounts into a charge total and a credit total. It then writes the invoice with
 * before/after audit rows, logs activity and stores comments. Nothing is committed until the outer
 * scope completes, so any exception discards the deletes and every write that followed.
 */
using IRPDataLayer.Standard.Dao;
using GenDataLayer.Standard.Dao;
using IRPServiceLayer.Standard.Service.ICommand;
using System;
using System.Collections.Generic;
using System.Linq;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Vo.Enterprise;
using Utility.Standard.Vo.IRP;
using IRPServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Util;
using System.Transactions;

namespace IRPServiceLayer.Standard.Service.Impl.CommandService
{
    public partial class BillingCommandService : IBillingCommandService
    {
        /// <summary>
        /// Recalculates billing for the supplement identified by suppDto's account, fleet, expiry
        /// year/month and supplement numbers. suppDto and entInvDto are changed in place and
        /// written back. The errors instance passed in is handed to calculateMailingFee and
        /// returned as is.
        /// </summary>
        public AppErrors reCalculateBilling(SessionContext context,
             AppErrors errors,
             SupplementDto suppDto,
             EntInvoiceDto entInvDto,
             OverrideSupfeeDto overrideSupfeeDto,
             decimal mailingFee,
             decimal adjMailingFee,
             Boolean mailIn,
             List<CommentDtoVO> IMcommentList,
             List<CommentDtoVO> IFcommentList,
             List<CommentDtoVO> IcommentList,
             List<McsDocumentDto> mcsDocumentDtoList,
             List<McsDocumentRelIrpDto> mcsDocumentRelIrpDtoList,
             List<DocumentsVo> allDocumetVos,
             string remoteAddr,
             List<BillingVo.FeeDetailRow> IFeeTypeList)
        {
            logger.debug("Entering into BillingCommandService.reCalculateBilling()");
            string oldData = "";
       
            // A local alias for the shared transaction logger, used for every before ("B") and
            // after ("A") audit row below.
            TransLog translog = _transLog;
            TransactionOptions trOptions = new TransactionOptions();
            trOptions.IsolationLevel = IsolationLevel.ReadCommitted;
            // TimeSpan(hours, minutes, seconds), so the configured setting is read as minutes. The
            // same options are reused for all three scopes, as nested Required scopes need
            // compatible options to join the outer one.
            trOptions.Timeout = new TimeSpan(0, Constants.IrpSettings.TransactionTimeout, 0);

            // Declared outside both using blocks so the same variable can hold each nested scope
            // in turn.
            TransactionScope txdelete = null;

            // Running totals start at zero. invoiceTotal and newTotalCredit are what finally reach
            // the invoice, and exMailFee is never changed from zero before it is passed on.
            decimal invoiceTotal = 0.0m;
            decimal newTotalCredit = 0.00m;
            decimal newTotal = 0.00m;
            decimal exMailFee = 0.00m;

            decimal taxPrepCreditUs = 0.00m;
            decimal taxPrepCreditCa = 0.00m;
            decimal taxPrepCreditIp = 0.00m;

            try
            {
                // The outer Required scope creates the ambient transaction that both inner scopes
                // join. Only its Complete at the end commits anything.
                using (TransactionScope txall = new TransactionScope(TransactionScopeOption.Required, trOptions))
                {
                // The deletes join the enclosing transaction with the rebuild. If a later step
                // fails, the old fees are restored by the rollback.
                using (txdelete = new TransactionScope(TransactionScopeOption.Required, trOptions))
                {
                    var suppdtofess = _suppFeeDao.getSuppFeeFor(suppDto.AccountNbr, suppDto.FltNbr, suppDto.FltExpCcYy, suppDto.FltExpMm, suppDto.SuppNbr);
                    // The filter keeps every fee except the seven listed types, so only the fees
                    // being rebuilt are deleted. The seven kept types are read back later and
                    // counted as credit.
                    suppdtofess = suppdtofess.Where(a => !StringUtil.equalsIgnoreCaseOr(a.AdmFeeType, "NSF", "NSA", "NSC", "NSP", "DFC", "TLL", "DEN")).ToList();
               

                    foreach (SuppFeeDto f in suppdtofess)
                    {
                        // Deletes by fee type, once for each remaining fee row.
                        _suppFeeDao.deleteSupplementFee(suppDto.AccountNbr, suppDto.FltNbr,
                            suppDto.FltExpCcYy, suppDto.FltExpMm, suppDto.SuppNbr, f.AdmFeeType);
                    }

                    _vehSupFeeDao.deleteVehSuppFeeDto(suppDto.AccountNbr,
                        suppDto.FltNbr, suppDto.FltExpCcYy, suppDto.FltExpMm, suppDto.SuppNbr, "SHP");

                    // ADM vehicle fees are kept when the base jurisdiction is ID or ON and deleted
                    // everywhere else.
                    if (!StringUtil.equalsIgnoreCaseOr(Constants.UtilSettings.BaseJuris, "ID", "ON"))
                        _vehSupFeeDao.deleteVehSuppFeeDto(suppDto.AccountNbr,
                            suppDto.FltNbr, suppDto.FltExpCcYy, suppDto.FltExpMm, suppDto.SuppNbr, "ADM");

                    txdelete.Complete();
                    // Setting the variable to null does not stop disposal: the using statement
                    // already holds the scope object and disposes it at the closing brace.
                    txdelete = null;
                }

                using (txdelete = new TransactionScope(TransactionScopeOption.Required, trOptions))
                {
                    ActivityLog _activityLog = this._activityLog;
                    // The supplement is read inside the transaction after the deletes. Its MailF
                    // decides below whether the mailing method has changed.
                    SupplementDto supplementDtoBeforeEdit = _iBillingQueryService.searchSupplementsFor(suppDto.AccountNbr, suppDto.FltNbr, suppDto.FltExpCcYy, suppDto.FltExpMm, suppDto.SuppNbr);
                    if (mailIn)
                    {
                        calculateMailingFee(context, suppDto, entInvDto,
                            (suppDto.MailF == Constants.MailingMethods.Walk_In), 0.0m, false, remoteAddr, errors, false );
                    }

                    // The supplement row and its audit pair are written only when the stored
                    // method differs from the one chosen by mailIn. If it is unchanged, no update
                    // or trans log is made.
                    if (!StringUtil.equalsIgnoreCase(supplementDtoBeforeEdit.MailF, (mailIn ? Constants.MailingMethods.Mail_In : Constants.MailingMethods.Walk_In)))
                    {
                        // A separate fresh read supplies the before image for the audit row.
                        SupplementDto old_suppDto = _supplementDao.getSupplement(suppDto.AccountNbr, suppDto.FltNbr, suppDto.FltExpCcYy, suppDto.FltExpMm, suppDto.SuppNbr);

                        translog.insertTransLog(
                            context,
                            context.getTransectionId(), DBTablesNames.MCS_IR_SUP, "U", "B",
                            TransLog.INVOICE_PROGRAM_IND, old_suppDto.getString());
                     
                        suppDto.MailF = mailIn ? Constants.MailingMethods.Mail_In : Constants.MailingMethods.Walk_In;
                        suppDto.WorkStationId = remoteAddr;
                        suppDto.LastUpdTs = DateTime.Now;
                        suppDto.LastUpdUserId = context.UserId;
                        suppDto.OfficeId = context.OfficeId;
                        _supplementDao.updateSupplementFor(suppDto);
                        translog.insertTransLog(
                            context,
                            context.getTransectionId(), DBTablesNames.MCS_IR_SUP, "U", "A",
                            TransLog.INVOICE_PROGRAM_IND, suppDto.getString());
                    }

                    // Sums the vehicle fees read with the "U" and then "C" selectors. For example,
                    // U = 100 and C = -20 give newTotal 100 and credit -20 in a Canadian
                    // jurisdiction, or newTotal 80 elsewhere.
                    newTotal = _vehicleFeeDao.getVehiclesFeesAllOne(suppDto.AccountNbr,
                      suppDto.FltNbr, suppDto.FltExpCcYy, suppDto.FltExpMm, suppDto.SuppNbr, "U", "Y");

                    if (Constants.IsCanadianJurisdiction)
                    {
                        newTotalCredit = _vehicleFeeDao.getVehiclesFeesAllOne(suppDto.AccountNbr,
                       suppDto.FltNbr, suppDto.FltExpCcYy, suppDto.FltExpMm, suppDto.SuppNbr, "C", "Y");
                    }
                    else
                    {
                        newTotal += _vehicleFeeDao.getVehiclesFeesAllOne(suppDto.AccountNbr,
                            suppDto.FltNbr, suppDto.FltExpCcYy, suppDto.FltExpMm, suppDto.SuppNbr, "C", "Y");
                    }

                    // The argument order of this DAO differs from the other calls: account, fee
                    // type, expiry year, expiry month, fleet, supplement.
                    var mcsIrSupFeeUsdDtos = _mcsIrSupFeeUsdDao.getMcsIrSupFeeUsdDtos(suppDto.getAccountNbr(), "NSF",
                         suppDto.getFltExpCcYy(), suppDto.getFltExpMm(), suppDto.getFltNbr(), suppDto.getSuppNbr());

                    // A null result is treated as an empty list. Each NSF row's AdmFeeM is added
                    // to the charge total.
                    for (int i = 0; (mcsIrSupFeeUsdDtos != null) && i < mcsIrSupFeeUsdDtos.Count; i++)
                    {
                        newTotal += mcsIrSupFeeUsdDtos[i].AdmFeeM;
                    }

                    Dictionary<String, decimal> miscList = new Dictionary<string, decimal>();
                    if (IFeeTypeList != null)
                    {
                        // Only fee rows whose code is in the configured miscellaneous set are
                        // passed on to fee generation.
                        var misceFees = IFeeTypeList.Where(f => Constants.MiscellaneousfeeType.Contains(f.FeeCode)).ToList();
                        foreach (var misceFee in misceFees)
                        {
                            // Dictionary.Add throws on a repeated FeeCode. That exception reaches
                            // the catch below and rolls back the whole recalculation.
                            miscList.Add(misceFee.FeeCode, misceFee.FeeAmount);
                        }
                    }


                    List<SuppFeeDto> suppdtofees = _suppFeeDao.getSuppFeeFor(suppDto.AccountNbr, suppDto.FltNbr, suppDto.FltExpCcYy, suppDto.FltExpMm, suppDto.SuppNbr);
                    // These are the seven types the delete step left in place. Their AdmFeeM
                    // amounts are added to the credit total in every jurisdiction.
                    suppdtofees = suppdtofees.Where(a => StringUtil.equalsIgnoreCaseOr(a.AdmFeeType, "NSF", "NSA", "NSC", "NSP", "DFC", "TLL", "DEN")).ToList();
                    foreach (var suppDtoFee in suppdtofees)
                    {
                        newTotalCredit += suppDtoFee.getAdmFeeM();
                    }



                    // Generates the new supplement fee rows from vehicle fee data, the override
                    // data, the adjusted mailing fee and the miscellaneous amounts.
                    List<SuppFeeDto> suppFeeDtoList = convertVehicleSupFeeDataIntoSuppFee(context,
                       suppDto, 0.0m, overrideSupfeeDto, adjMailingFee, miscList);

                    // Each generated row is inserted and its AdmFeeM goes to credit in Canadian
                    // jurisdictions or to charges elsewhere. A null list inserts nothing.
                    for (int i = 0; suppFeeDtoList != null && i < suppFeeDtoList.Count; i++)
                    {
                        _suppFeeDao.insertSupplementFee(suppFeeDtoList[i]);
                        if (Constants.IsCanadianJurisdiction)
                        {
                            newTotalCredit += suppFeeDtoList[i].getAdmFeeM();
                        }
                        else
                        {
                            newTotal += suppFeeDtoList[i].getAdmFeeM();
                        }

                    }

                    VehicleSupplementDto[] vehicleSupplementDto = null;

                    // Vehicle details feed the late-renewal eligibility check that follows.
                    vehicleSupplementDto = _vehicleSupplementDao.fetchVehicleSuppDetails(suppDto.AccountNbr, suppDto.FltNbr, suppDto.FltExpCcYy, suppDto.FltExpMm, suppDto.SuppNbr);

                    decimal LatePentryFee = 0.00m;
                    int months_late = 0;
                    // The LRP row is added only in CT and only when fee generation did not already
                    // produce one.
                    if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "CT"))
                    {
                        SuppFeeDto suppFeeDto1 = suppFeeDtoList.Where(a => a.AdmFeeType.Equals("LRP")).FirstOrDefault();
                        if (suppFeeDto1 == null)
                        {
                            CdSrvcFeeTypeDto eCodeFee = _iCodeTableQueryService.FetchRecordByAdminFeeType("LRP");
                            // months_late is set by reference. With 3 months late and a code-table
                            // amount of 25, OriFeeM becomes 75.
                            if (IseligibleforLaterenewalPanelty(suppDto, context.getIrpFunction(), vehicleSupplementDto, suppDto.BillReceiptD, ref months_late, context))
                            {
                                LatePentryFee = (decimal)months_late * eCodeFee.SrvcFeeAmt;


                                SuppFeeDto page = new SuppFeeDto();
                                // Key fields of the new row come from the session context, not
                                // from suppDto.
                                page.AccountNbr = context.AccountNumber;
                                page.FltExpCcyy = context.getFleetExpCcYy();
                                page.FltExpMm = context.getFleetExpMm();
                                page.FltNbr = context.getFleetNumber();
                                page.SuppNbr = context.SupplementNbr;
                                page.OriFeeM = LatePentryFee;
                                LatePentryFee = 0.00m;
                                page.AdmFeeM = LatePentryFee;
                                page.AdmFeeType = "LRP";
                                page.OfficeId = context.OfficeId;
                                page.LastUpdTs = DateTime.Now;
                                page.LastUpdUserid = context.UserId;
                                page.WorkStationId = context.WorkstationId;
                                _suppFeeDao.insertSupplementFee(page);
                            }
                        }
                    }
                    newTotal += LatePentryFee;
                    // An exact, case-sensitive comparison of the trimmed flag with "Y".
                    if (suppDto.QuatPaymF.Trim() == "Y")
                    {
                        // The Contains check appends ";QR#:1" only once, however many times
                        // recalculation runs.
                        if (!entInvDto.getProgramTxn().Contains("QR#:1"))
                        {
                            entInvDto.setProgramTxn(entInvDto.getProgramTxn() + ";QR#:1");
                        }
                        decimal onelyinstanalment = 0.00m;
                        if (!StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "MO"))
                        {



                            // The INSTALL_PLAN row is added outside MO and only when fee
                            // generation did not already produce one. Its OriFeeM comes from the
                            // code table.
                            SuppFeeDto suppFee = suppFeeDtoList.Where(a => a.AdmFeeType.Equals("INSTALL_PLAN")).FirstOrDefault();
                            if (suppFee == null)
                            {
                                CdSrvcFeeTypeDto eCodeFee = _iCodeTableQueryService.FetchRecordByAdminFeeType("INSTALL_PLAN");
                                onelyinstanalment = eCodeFee.SrvcFeeAmt;
                                SuppFeeDto page1 = new SuppFeeDto();

                                page1.AccountNbr = context.AccountNumber;
                                page1.FltExpCcyy = context.getFleetExpCcYy();
                                page1.FltExpMm = context.getFleetExpMm();
                                page1.FltNbr = context.getFleetNumber();
                                page1.SuppNbr = context.SupplementNbr;
                                page1.OriFeeM = onelyinstanalment;
                                onelyinstanalment = 0.00m;
                                page1.AdmFeeM = onelyinstanalment;
                                page1.AdmFeeType = "INSTALL_PLAN";
                                page1.OfficeId = context.OfficeId;
                                page1.LastUpdTs = DateTime.Now;
                                page1.LastUpdUserid = context.UserId;
                                page1.WorkStationId = context.WorkstationId;

                                _suppFeeDao.insertSupplementFee(page1);
                            }
                        }
                        // Follows the same Canadian credit versus charge split as the generated
                        // fees.
                        if (Constants.IsCanadianJurisdiction)
                        {
                            newTotalCredit += onelyinstanalment;
                        }
                        else
                        {
                            newTotal += onelyinstanalment;
                        }
                    }

                    invoiceTotal = newTotal;

                    // For DEV supplements, when delete-vehicle credit is not displayed, negative
                    // totals are clamped to zero. For example, -40 becomes 0, while 15 stays 15.
                    if (StringUtil.equalsIgnoreCase(suppDto.SuppTypeInd, "DEV") && (!Constants.DisplayDeleteVehicleCredit))
                    {
                        newTotalCredit = newTotalCredit < 0.0m ? 0.0m : newTotalCredit;
                        newTotal = newTotal < 0.0m ? 0.0m : newTotal;
                        invoiceTotal = invoiceTotal < 0.0m ? 0.0m : invoiceTotal;
                    }

                    newTotal += Convert.ToDecimal(entInvDto.InvoiceAdjAmtUsd);


                    // The three tax-prep credits start at zero and are filled by reference for
                    // this invoice number.
                    calculateCountyConsumedCreditAmt(context, suppDto, entInvDto.InvoiceNo,
                       ref taxPrepCreditUs, ref taxPrepCreditCa, ref taxPrepCreditIp);

                    EntInvoiceDto oldRecord = null;

                    // The current invoice row is the before image in the audit log, written before
                    // any amounts are set.
                    oldRecord = this._entInvoiceDao.fetchInvDtls(suppDto.getInvoiceNbrInd(), "");
                    translog.insertTransLog(context, context.getTransectionId(), DBTablesNames.MCS_INVOICE, "U", "B",
                                        TransLog.INVOICE_PROGRAM_IND, oldRecord.getString());
                   
                    // Copies the computed totals and credits onto entInvDto, which is then stamped
                    // and saved.
                    SetAmountInInvoiceDtoForBilling(context, suppDto, entInvDto, invoiceTotal,
                        newTotalCredit, taxPrepCreditUs, taxPrepCreditCa, exMailFee, taxPrepCreditIp);

                    entInvDto.setLastUpdUserId(context.getUserId());
                    entInvDto.setLastUpdTs(DateTime.Now);
                    entInvDto.OfficeId = context.OfficeId;
                    _entInvoiceDao.updateEntInv(entInvDto);
                    translog.insertTransLog(context, context.getTransectionId(), DBTablesNames.MCS_INVOICE, "U", "A",
                                        TransLog.INVOICE_PROGRAM_IND, entInvDto.getString());

                    // This activity uses the fleet keys from the session context. The
                    // manual-adjustment activity below uses suppDto's keys instead.
                    _activityLog.addActivityToLog(Constants.AppUtil.getFleetAppType(context.IsIntrastateFleet), context.UserId, context.getOfficeId(), context.WorkstationId, remoteAddr, "RECALCULATE FEE",
                    context.AccountNumber, (int)context.FleetNumber, (int)context.FleetExpCcYy, (int)context.FleetExpMm, (int)context.SupplementNbr, 00, "",context);
                    // These -1 values are passed as the account detail and history ids for every
                    // comment insert.
                    int mcsAccountDetailId = -1;
                    int accountHistoryId = -1;


                    // Each non-empty list is stored under its own category: INVMA, INVFO or INV.
                    // Only manual adjustment comments also log an activity.
                    if ((IMcommentList != null) && (IMcommentList.Count > 0))
                    {
                        _iCommentCommandService.insertupdateCommentDto(AppType.IRP, context, IMcommentList, mcsAccountDetailId, accountHistoryId, "INVMA", TransLog.INVOICE_PROGRAM_IND);

                        _activityLog.addActivityToLog(Constants.AppUtil.getFleetAppType(context.IsIntrastateFleet), context.UserId, context.getOfficeId(), context.WorkstationId,
                                            remoteAddr, "MANUAL ADJUSTMENT", suppDto.AccountNbr, (int)suppDto.FltNbr, (int)suppDto.FltExpCcYy,
                                            (int)suppDto.FltExpMm, (int)suppDto.SuppNbr, 0, "",context);
                    }
                    if ((IFcommentList != null) && (IFcommentList.Count > 0))
                    {
                        _iCommentCommandService.insertupdateCommentDto(AppType.IRP, context, IFcommentList, mcsAccountDetailId, accountHistoryId, "INVFO", TransLog.INVOICE_PROGRAM_IND);
                    }
                    if ((IcommentList != null) && (IcommentList.Count > 0))
                    {
                        _iCommentCommandService.insertupdateCommentDto(AppType.IRP, context, IcommentList, mcsAccountDetailId, accountHistoryId, "INV", TransLog.INVOICE_PROGRAM_IND);
                    }





                    // Completing this scope and then the enclosing one commits every delete,
                    // invoice, audit, activity and comment change together. Setting it to null
                    // marks that the commit was reached.
                    txdelete.Complete();
                    txdelete = null;
                }
                // The only commit point. If any step above throws, this line is skipped, so the
                // rollback also covers the deletes from the first scope.
                txall.Complete();
                }
            }
            catch (Exception exception)
            {
                // The using blocks have already disposed the scopes by the time this runs, so the
                // transaction has already rolled back.
                logger.fatal("BillingCommandService().reCalculateBilling() - " +
                   "Data before error : " + oldData);

                logger.fatal("Exception while inserting BillingCommandService.reCalculateBilling() from database.", exception);
                // Rethrows a new Exception that keeps the original as InnerException and appends
                // its message.
                throw new Exception("Exception while updating BillingCommandService.reCalculateBilling() from database." + exception.Message, exception);

            }
            logger.debug("Entering into BillingCommandService.reCalculateBilling()");

            // Reached only on success, and returns the errors object the caller supplied.
            return errors;
        }
    }
}
