/*
 * Records a finished cart payment across the payment, escrow, invoice, fee distribution, web card
 * payment, refund and payment plan tables inside one ReadCommitted transaction, then starts
 * post-payment credential work. The one method first finds or inserts the payment header keyed by
 * PayRefId, then writes that header's FinTransId onto the rows it creates, so that id ties the
 * payment together. Escrow and prepaid balances move in two passes: matching rows are first set
 * pending, then consumed and reinserted with the new balance. When the card-logging setting is on,
 * card payments are reported through the UIC connector, and a failed report leaves the invoices
 * untouched and the transaction uncompleted. The transaction is completed only when some invoice
 * qualifies for post payment, and credential generation and activity logging then run after the
 * scope has closed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Transactions;
using Utility.Standard.Dto;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Dto.OO;
using Utility.Standard.Dto.UIC;
using Utility.Standard.Dto.UIC.LCS;
using Utility.Standard.Util;
using EntServiceLayer.Standard.Service.ICommand;
using GenDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Service.IQuery;
using EntServiceLayer.Standard.Service.IQuery;
using Utility.Standard.Vo.Enterprise;
using Utility.Standard.Interface;
using Newtonsoft.Json;
using GenServiceLayer.Standard.Util;

namespace EntServiceLayer.Standard.Service.Impl.CommandService
{
    public partial class PaymentCommandService : IPaymentCommandService
    {
        /// <summary>
        /// Takes the payment header, its methods, escrow and prepaid rows, invoices, fee lines, the
        /// refund row and payment-plan credit tuples, and writes them in one transaction. Problems
        /// from email sending, card logging, denial updates and credential generation come back in
        /// the returned AppErrors and are not thrown. An exception raised anywhere in the body is
        /// logged and rethrown wrapped. Several arguments are changed in place: mvFinPayDto, the
        /// escrow rows, the invoices, the items of srvcTransFeeDistList, refundTransDto, the
        /// lcsCreditCardDto entries and the context.
        /// </summary>
        public AppErrors insertUpdatePaymentTables(MvFinPayDto mvFinPayDto, List<MvFinPayMethodDto> mvFinPayMethodDtos, MvFinPayMethodDto payMethodDtoForEscrow,
            List<MvCustCrEscrowDto> escrowDto, MvCustEscrLckDto releaseLockDto, MvCartDto cartDto, int lockedEscrowNo, decimal totAmtDue, SessionContext context,
            List<MvTransFeeDistDto> srvcTransFeeDistList, List<EntInvoiceDto> invoiceList, List<MvInvAdjDto> mvInvAdjDtos, Dictionary<string, decimal> escrowMap,
            decimal totolAmtDueUs, McsRefundTransDto refundTransDto, List<MvCustCrEscrowDto> prepaidEscreowDtos, AppErrors appErrorsForTitle,
            List<Tuple<int, short, short, short, short, short, decimal, Tuple<int, int>>> updatePaymentPlanwithCredits, bool isCreditCartPayment = false, List<LcsCreditCardDto> lcsCreditCardDto = null, bool isICCBatchProcess = false)
        {
            logger.info("Entering into PaymentCommandService.insertUpdatePaymentTables");
            // appErrors gathers every message meant for the caller and is the value returned at
            // the end.
            AppErrors appErrors = new AppErrors();
            List<MvCustCrEscrowDto> avlblCustCrEscrowDtos = null; 
            McsMiscellaneousFeeDao miscFeeDao = _McsMiscellaneousFeeDao;
            // callIrpPostPayment is set for each IRP invoice from its denial check, and
            // callPostPayment is set by any non-IRP invoice. Together they decide whether the
            // transaction commits and which post-payment steps run once the scope has closed.
            bool callIrpPostPayment = false;
            bool callPostPayment = false;
            // ReadCommitted isolation, with a timeout in minutes read from the TransactionTimeout
            // setting. Database work that enlists in this ambient transaction is committed or
            // rolled back as one unit.
            TransactionOptions txOptions = new TransactionOptions();
            txOptions.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            txOptions.Timeout = new TimeSpan(0, Constants.UtilSettings.TransactionTimeout, 0);
            // webPayUid and auth end up holding the last web payment moved to paid status, so the
            // denial-failure message further down can name it.
            int webPayUid = 0;
            string auth = "";
            try
            {
                // Required joins a caller's ambient transaction when there is one and starts a new
                // one otherwise. Nothing commits unless scope.Complete() is reached near the end
                // of this block. An exception, or leaving the block without Complete, rolls back
                // every enlisted write.
                using (TransactionScope scope = new TransactionScope(TransactionScopeOption.Required, txOptions))
                {
                    // Zero-amount methods are dropped first. Every later pass over
                    // mvFinPayMethodDtos therefore sees only nonzero amounts, including the method
                    // inserts and the GL distribution.
                    mvFinPayMethodDtos = mvFinPayMethodDtos.Where(a => a.PayAmt != 0).ToList();
                    // Collects the positive US-side methods, whose pay type starts with UI,
                    // leaving out over-payment lines. The loop below keeps the UICSH entry as the
                    // cash method. Despite its name, it raises isUicshRecordExists when any other
                    // such method is present. For example, UICSH plus UICRD leaves the flag true,
                    // and UICSH alone leaves it false.
                    List<MvFinPayMethodDto> nonEcsMethodDtos = mvFinPayMethodDtos.Where(a => a.PayType.StartsWith("UI") && 
                    !StringUtil.equalsIgnoreCase(a.PayRefNbr, "Over Payment") && a.PayAmt > 0).ToList();
                    MvFinPayMethodDto mvFinPayMethodDtoCash = null; 
                    bool isUicshRecordExists = false;
                    for (int i = 0; i < nonEcsMethodDtos.Count; i++)
                    {
                        if (nonEcsMethodDtos[i].PayType == "UICSH")
                            mvFinPayMethodDtoCash = nonEcsMethodDtos[i]; 
                        else
                            isUicshRecordExists = true; 
                    }
                    // sessionIdList gathers the session number of each invoice. It limits the
                    // escrow lookups and the session fee fetches further down.
                    List<int> sessionIdList = new List<int>();
                    

                    // One timestamp is taken here and reused for the create and update stamps of
                    // the escrow rows written later, so those rows share a single time.
                    DateTime updateDate = DateTime.Now;
                    // The header's escrow number is cleared here. Only an escrow row marked
                    // RefundInd "U" in the loop below sets it again.
                    mvFinPayDto.EscrowNbr = null;
                    bool isInsertMvFinPayDto = false;

                    // Looking the header up by PayRefId first means a repeated call reuses the
                    // stored row instead of inserting a second header. Either way,
                    // mvFinPayDto.FinTransId is the id later written to the method, invoice
                    // payment, fee, escrow and plan rows.
                    MvFinPayDto getPaydto = _mvFinPayDao.getMvFinPayDtoByPayRefId(mvFinPayDto.PayRefId);
                    if (getPaydto == null)
                    {
                        _mvFinPayDao.insertMvFinPayDto(mvFinPayDto);
                        isInsertMvFinPayDto = true;
                    }
                    if (!isInsertMvFinPayDto)
                    {
                        mvFinPayDto.FinTransId = getPaydto.FinTransId;
                    }

                    // Escrow rows are tied to the payment only when some amount is due in either
                    // currency. A row flagged "U" copies its escrow number onto the header and
                    // saves the header. When several rows carry the flag, the number of the last
                    // one remains.
                    foreach (MvCustCrEscrowDto escrowDt in escrowDto)
                    {
                        if (totAmtDue != 0.0m || totolAmtDueUs != 0.0m)
                            escrowDt.FinTransId = mvFinPayDto.FinTransId;

                        if (StringUtil.equalsIgnoreCase(escrowDt.RefundInd, "U"))
                        {
                            mvFinPayDto.EscrowNbr = escrowDt.EscrowNbr; 
                            _mvFinPayDao.updateMvFinPayDto(mvFinPayDto);
                        }
                        
                    }

                    List<string> programArea = new List<string>();
                    string escrowTransType = "";
                    string[] programAreas = escrowTransType.Split(',');
                    for (int i = 0; i < programAreas.Length; i++)
                    {
                        programArea.Add(programAreas[i]);
                    }
                    // Each invoice appends its number to context.InvoiceNbrs, keeping any numbers
                    // already there. It also adds its program area to programArea once and its
                    // session to sessionIdList. These three lists drive the supplement and escrow
                    // lookups below.
                    foreach (EntInvoiceDto invoice in invoiceList)
                    {
                        if (context.InvoiceNbrs == null)
                            context.InvoiceNbrs = new List<int>();
                        context.InvoiceNbrs.Add(invoice.InvoiceNo);
                        if (!programArea.Contains(invoice.getProgramArea()))
                            programArea.Add(invoice.getProgramArea());
                        sessionIdList.Add(invoice.SessionNbr);
                    }
                    // First escrow pass. For each escrow or prepaid pay type in the list, the
                    // payer's available escrow rows are set PENDING and updated with the method's
                    // amount. A positive amount with no available row throws, which rolls back the
                    // whole payment. Lines whose reference equals lblNegDue are skipped.
                    foreach (MvFinPayMethodDto mvFinPayMethodDto in mvFinPayMethodDtos)
                    {
                        if (StringUtil.equalsIgnoreCaseOr(mvFinPayMethodDto.PayType, new string[] { "CIISC", "CIOSC", "UIISC", "UIOSC",
                        "CIIPR", "UIIPR", "UIOPR", "CIOPR" }))
                        {
                            if (mvFinPayMethodDto.PayRefNbr != Utility.Standard.Resources.AppResources.lblNegDue)
                            {
                                List<string> paymentType = new List<string>();
                                paymentType.Add(mvFinPayMethodDto.PayType);
                                // The payer, the program areas, the invoice sessions and this
                                // single pay type select the candidate rows. The consume pass
                                // below asks for PENDING instead of AVAILABLE and passes false as
                                // the last flag.
                                avlblCustCrEscrowDtos = _MvCustCrEscrowDao.getMaxAvailableProcessedCustCrEscrowDtoList(cartDto.PayerCan,
                                programArea, sessionIdList, paymentType,
                                Constants.paymentStatusInd.AVIALABLE, true, true);
                                if (avlblCustCrEscrowDtos == null || avlblCustCrEscrowDtos.Count == 0)
                                {
                                    if (mvFinPayMethodDto.PayAmt > 0)
                                        throw new Exception("NoEscroRecordFound Exception ...");
                                }
                                else
                                {
                                    foreach (MvCustCrEscrowDto avlblCustCrEscrowDto in avlblCustCrEscrowDtos)
                                    {
                                        avlblCustCrEscrowDto.EscrowStatInd = Constants.paymentStatusInd.PENDING;
                                        // The amount is passed through its string form into
                                        // ConvertToDecimal before the update. The consume pass
                                        // below uses the same conversion.
                                        decimal consumeAmt = StringUtil.ConvertToDecimal(mvFinPayMethodDto.PayAmt.ToString());
                                        int updatedRows = _MvCustCrEscrowDao.updateMvCustCrEscrowDtobyCrAmtCurr(avlblCustCrEscrowDto, consumeAmt);
                                        // An update that touches no row throws. The exception
                                        // leaves the scope before Complete, so all writes made so
                                        // far roll back.
                                        if (updatedRows == 0)
                                            throw new Exception("Exception ...");
                                    }
                                }
                            }
                        }
                    }

                    // Fetches the supplements for every invoice number in the context. The
                    // plan-credit loop reads tempSuppList[0] as the parent supplement, so it
                    // expects at least one result whenever credit tuples are passed.
                    List<SupplementDto> tempSuppList = _irpQueryService.getSupplementByInvoiceNbrs(context.InvoiceNbrs);
                    List<Tuple<int, short, short, short, short, short>> suppList = new List<Tuple<int, short, short, short, short, short>>();
                    // Each credit tuple names a payment plan row. Compare the call made with
                    // tempSuppList[0]: Item1 to Item5 fill the same account, fleet, expiry year,
                    // expiry month and supplement slots of fetchVehicleSuppDetails. Rest.Item2
                    // names a second supplement whose vehicle rows are also checked. Item7 is the
                    // credit amount added to the plan.
                    if (updatePaymentPlanwithCredits != null)
                    {
                        foreach (var creditToUpdate in updatePaymentPlanwithCredits)
                        {
                            // The DAO takes the tuple fields in a different order: 1, 3, 4, 2, 6,
                            // 5. A tuple with no matching plan row is skipped entirely.
                            McsPaymentPlanDto mcsPaymentPlanDto = _McsPaymentPlanDao.getMcsPaymentPlanDto(creditToUpdate.Item1, creditToUpdate.Item3, creditToUpdate.Item4, creditToUpdate.Item2, creditToUpdate.Item6, creditToUpdate.Item5);
                            if (null != mcsPaymentPlanDto)
                            {
                                int validVehCount = 0;
                                List<VehicleSupplementDto> tempVehSupList = _irpQueryService.fetchVehicleSuppDetails(creditToUpdate.Item1, creditToUpdate.Item2, creditToUpdate.Item3, creditToUpdate.Item4, creditToUpdate.Item5);
                                List<VehicleSupplementDto> tempParentVehSupList = _irpQueryService.fetchVehicleSuppDetails(tempSuppList[0].AccountNbr, tempSuppList[0].FltNbr, tempSuppList[0].FltExpCcYy, tempSuppList[0].FltExpMm, tempSuppList[0].SuppNbr);
                                List<VehicleSupplementDto> tempVehSupListToLoop = _irpQueryService.fetchVehicleSuppDetails(creditToUpdate.Item1, creditToUpdate.Item2, creditToUpdate.Item3, creditToUpdate.Item4, Convert.ToInt16(creditToUpdate.Rest.Item2));
                                EntInvoiceDto entInvoice = _EntInvoiceDao.fetchInvDtls(invoiceList[0].InvoiceNo, "");
                                // The highest service transaction id of the first invoice's
                                // session becomes the context transaction id. The before and after
                                // trans log entries for this plan row are written under it.
                                int srvcTransId = _ServiceTransDao.getMaxServiceTransId(entInvoice.SessionNbr);
                                context.setTransectionId(srvcTransId);
                                // validVehCount counts the vehicles that stop this payment from
                                // marking the plan paid. For a DEV supplement, a vehicle counts
                                // when its fleet vehicle is active or its row in the second
                                // supplement waives base jurisdiction credit, and in both cases
                                // only while isLessThanZeroCheck holds. For an EOU supplement,
                                // every vehicle counts whenever the vehicle counts of the credit
                                // supplement and the parent supplement differ.
                                foreach (var vehSupDto in tempVehSupList)
                                {
                                    FleetVehicleDto fleetVehicleDto = _irpQueryService.getFleetVehicleDto(vehSupDto.AccountNo, vehSupDto.FleetNo, vehSupDto.FltExpYr, vehSupDto.FltExpM, vehSupDto.VehID);
                                    VehicleSupplementDto vehicleSupplementDto = tempVehSupListToLoop.Any(a => a.VehID == vehSupDto.VehID) ? tempVehSupListToLoop.Where(a => a.VehID == vehSupDto.VehID).First() : null;
                                    RegistrantDto regDto = _irpQueryService.fetchRegistrantDetails(vehSupDto.RegId);
                                    FleetDto fleetDto = _irpQueryService.getFleet(vehSupDto.AccountNo, vehSupDto.FleetNo, vehSupDto.getFltExpCcYy(), vehSupDto.getFltExpMm());
                                    bool isLessThanZeroCheck = true;
                                    // Intrastate fleets whose registrant gross weight is under the
                                    // installment minimum turn the check off. Their vehicles
                                    // therefore never count and cannot block the plan.
                                    if (StringUtil.equalsIgnoreCase(fleetDto.CMVFleetType, Constants.CMV_FLEET_TYPES.INTRASTATE) && regDto.getGrossWgtQ() < Constants.MinimumWeightForInstallment)
                                    {
                                        isLessThanZeroCheck = false;
                                    }
                                    if (StringUtil.equalsIgnoreCase(tempSuppList[0].SuppTypeInd, "DEV"))
                                    {
                                        // && binds tighter than ||, so this reads as (active
                                        // vehicle and check) or (waiver and check). The check
                                        // gates both alternatives.
                                        if ((null != fleetVehicleDto && fleetVehicleDto.VehStsInd == "A" && isLessThanZeroCheck) ||
                                            (null != vehicleSupplementDto && StringUtil.equalsIgnoreCase(vehicleSupplementDto.BaseJurCreditWaiveF, "Y")) && isLessThanZeroCheck)
                                        {
                                            ++validVehCount;
                                        }
                                    }
                                    else if (StringUtil.equalsIgnoreCase(tempSuppList[0].SuppTypeInd, "EOU"))
                                    {
                                        if (tempVehSupList.Count != tempParentVehSupList.Count)
                                        {
                                            ++validVehCount;
                                        }
                                    }
                                }

                                if (!suppList.Contains(new Tuple<int, short, short, short, short, short>(creditToUpdate.Item1, creditToUpdate.Item2, creditToUpdate.Item3, creditToUpdate.Item4, creditToUpdate.Item5, creditToUpdate.Item6)) && validVehCount == 0)
                                {
                                    suppList.Add(new Tuple<int, short, short, short, short, short>(creditToUpdate.Item1, creditToUpdate.Item2, creditToUpdate.Item3, creditToUpdate.Item4, creditToUpdate.Item5, creditToUpdate.Item6));
                                }
                                _TransLog.insertTransLog(context, context.getTransectionId(), DBTablesNames.MCS_IR_PAYMENT_PLAN, "U", "B", TransLog.MICRO_PAYMENT_PROCESS, mcsPaymentPlanDto.getString());
                                // With no blocking vehicle, the plan row is tied to this payment,
                                // the first invoice and its session, and is marked "P". The credit
                                // is added in every case, rounded to two places away from zero, so
                                // 12.345 becomes 12.35. The row is saved between a before and an
                                // after trans log image.
                                if (validVehCount == 0)
                                {
                                    mcsPaymentPlanDto.FinancialTrans = mvFinPayDto.FinTransId;
                                    mcsPaymentPlanDto.InvoiceNbr = invoiceList[0].InvoiceNo;
                                    mcsPaymentPlanDto.SessionNbr = entInvoice.SessionNbr;
                                    mcsPaymentPlanDto.PayPlanStatus = "P";
                                    mcsPaymentPlanDto.SrvcTransId = context.TransectionId;
                                    mcsPaymentPlanDto.PayDate = System.DateTime.Now;
                                }
                                mcsPaymentPlanDto.CreditM += Math.Round(creditToUpdate.Item7,2,MidpointRounding.AwayFromZero);
                                mcsPaymentPlanDto.LastUpdTs = System.DateTime.Now;
                                mcsPaymentPlanDto.LastUpdUserid = context.UserId;
                                mcsPaymentPlanDto.OfficeId = context.OfficeId;
                                _McsPaymentPlanDao.updateMcsPaymentPlanDto(mcsPaymentPlanDto);
                                _TransLog.insertTransLog(context, context.getTransectionId(), DBTablesNames.MCS_IR_PAYMENT_PLAN, "U", "A", TransLog.MICRO_PAYMENT_PROCESS, mcsPaymentPlanDto.getString());
                            }
                        }
                    }

                    // Each remaining method is linked to the header and inserted as its own row.
                    // Two methods of the same pay type stay separate rows here and are summed only
                    // for the GL distribution.
                    foreach (MvFinPayMethodDto mvFinPayMethodDto in mvFinPayMethodDtos)
                    {
                        if (mvFinPayMethodDto.PayAmt != 0.0m)
                        {
                            mvFinPayMethodDto.FinTransId = mvFinPayDto.FinTransId;
                            _mvFinPayMethodDao.insertMvFinPayMethodDto(mvFinPayMethodDto);
                        }
                    }

                    if (mvFinPayDto != null)
                    {
                        // Every invoice-payment row under this PayRefId is cloned, linked to the
                        // header, stamped with the header's user and marked paid "P". The update
                        // is made through the clone, so the fetched object keeps its old values.
                        List<MvInvPayDto> mvInvPayDtos = _MvInvPayDao.getInvPayDtosGivenPayRefId(mvFinPayDto.PayRefId);
                        foreach (MvInvPayDto invPay in mvInvPayDtos)
                        {
                            MvInvPayDto mvInvPayDto = (MvInvPayDto)Constants.AppUtil.MakeClone(invPay, typeof(MvInvPayDto));
                            mvInvPayDto.FinTransId = mvFinPayDto.FinTransId;
                            mvInvPayDto.LastUpdUserid = mvFinPayDto.LastUpdUserid;
                            mvInvPayDto.LastUpdTs = System.DateTime.Now;
                            mvInvPayDto.InvPayStat = "P";
                            _MvInvPayDao.updateMvInvPayDto(mvInvPayDto);
                        }
                    }

                    // overPayment ends up holding the adjustment of the last invoice rounded in
                    // the loop below. Later it replaces the amount of the RUS session fee.
                    Decimal overPayment = 0.0m;
                    foreach (EntInvoiceDto invoice in invoiceList)
                    {
                        invoice.LastUpdUserId = mvFinPayDto.LastUpdUserid;
                        invoice.LastUpdTs = System.DateTime.Now;
                        // The invoice is re-read from the database, and that fresh copy is the one
                        // rounded and saved between before and after log images. The passed-in
                        // invoice only gets its user and timestamp set.
                        EntInvoiceDto invoiceDB = _EntInvoiceDao.fetchInvDtls(invoice.InvoiceNo,"");
                        int srvcTransId = _ServiceTransDao.getMaxServiceTransId(invoiceDB.SessionNbr);
                        context.setTransectionId(srvcTransId);
                        _TransLog.insertTransLog(context, context.getTransectionId(), DBTablesNames.MCS_INVOICE, "U", "B", Constants.ProgArea.PAY, invoiceDB.getString());
                        // && binds tighter than ||. Rounding happens in two cases: a cash method
                        // is present with no other UI method, or there is no UI method at all and
                        // the USD amount due is strictly between 0 and 0.5.
                        if (((null != mvFinPayMethodDtoCash) && !isUicshRecordExists || (null == mvFinPayMethodDtoCash) && !isUicshRecordExists && invoiceDB.InvoiceAmtDueUsd < 0.5m && invoiceDB.InvoiceAmtDueUsd > 0))
                        {
                            decimal invAmt = 0, testAmt = 0;
                            // The amount due is rounded to a whole unit, and the adjustment
                            // records the rounded value minus the original. For example, 12.60
                            // becomes 13 with invAmt -0.40, so the adjustment is 0.40. Likewise,
                            // 0.30 becomes 0 with invAmt 0.30, so the adjustment is -0.30.
                            testAmt = Math.Round(invoiceDB.InvoiceAmtDueUsd, MidpointRounding.AwayFromZero);
                            invAmt = invoiceDB.InvoiceAmtDueUsd - testAmt;
                            invoiceDB.InvoiceAmtDueUsd = testAmt;
                            if ((double)invAmt >= 0.5)
                            {
                                invoiceDB.InvoiceAdjAmtUsd = invAmt;
                                overPayment = invoiceDB.InvoiceAdjAmtUsd;
                            }
                            else
                            {
                                invoiceDB.InvoiceAdjAmtUsd = invAmt * -1;
                                overPayment = invoiceDB.InvoiceAdjAmtUsd;
                            }
                            invoiceDB.LastUpdUserId = mvFinPayDto.LastUpdUserid;
                            invoiceDB.LastUpdTs = System.DateTime.Now;
                        }
                        _EntInvoiceDao.updateEntInv(invoiceDB);
                        _TransLog.insertTransLog(context, context.getTransectionId(), DBTablesNames.MCS_INVOICE, "U", "A", Constants.ProgArea.PAY, invoiceDB.getString());
                    }

                    // The invoices' session fees are restamped with this payment's FinTransId,
                    // session and service transaction. Each is inserted unless a row with the same
                    // FinTransId, GL code and fee type already exists. A RUS fee takes overPayment
                    // as its amount, and its service transaction fee row is updated to the same
                    // amount.
                    if (sessionIdList.Count > 0)
                    {
                        List<MvTransFeeDistDto> sessionFees = _mvTransFeeDistDao.getMvTransFeeDtobySessionIds(sessionIdList);
                        for (int i = 0; i < sessionFees.Count; i++)
                        {
                            if (sessionFees[i].SrvcFeeType == "RUS")
                            {
                                sessionFees[i].SrvcFeeAmt = overPayment;
                                List<MvTransFeeDistDto> ms = _mvTransFeeDistDao.getMvTransFeeDistDtobySessionIdsRUS(sessionIdList);
                                // The service-fee row is found by the RUS code and the service
                                // transaction of the first RUS distribution in these sessions. The
                                // lookup repeats for every RUS fee in the list.
                                MvSrvcTransFeeDto mst = _MvSrvcTransFeeDao.getMvSrvcTransFeeDto("RUS", ms[0].SrvcTransId);
                                mst.SrvcFeeAmt = overPayment;
                                _MvSrvcTransFeeDao.updateMvSrvcTransFeeDto(mst); 

                            }
                            sessionFees[i].CreateTs = System.DateTime.Now;
                            sessionFees[i].OfficeId = context.OfficeId;
                            sessionFees[i].WorkstationId = context.WorkstationId;
                            sessionFees[i].CreateUserid = context.UserId;
                            sessionFees[i].LastUpdTs = System.DateTime.Now;
                            sessionFees[i].LastUpdUserid = context.UserId;
                            
                            sessionFees[i].FinTransId = mvFinPayDto.FinTransId;
                            sessionFees[i].SessionNbr = mvFinPayDto.SessionNbr;
                            sessionFees[i].SrvcTransId = mvFinPayDto.SrvcTransId;
                            // The lookup uses the FinTransId just written, so a fee already
                            // recorded for this payment is skipped and logged instead of being
                            // stored twice.
                            MvTransFeeDistDto retFees = _mvTransFeeDistDao.getMvTransFeeDistDto(sessionFees[i].FinTransId, sessionFees[i].GlCd, sessionFees[i].SrvcFeeType);
                            if (null == retFees)
                            {
                                _mvTransFeeDistDao.insertMvTransFeeDistDto(sessionFees[i]);

                            }
                            else
                            {
                                logger.info("Details already present for : " + sessionFees[i].FinTransId + ", " + sessionFees[i].GlCd + ", " + sessionFees[i].SrvcFeeType);
                            }
                        }
                    }

                    // The cart is saved before the fee lines passed in are merged.
                    _CartCommandService.updateMvCartDto(cartDto);
                    List<string> insertedFees = new List<string>();
                    List<string> UnRefundedServices = new List<string>();
                    List<MvTransFeeDistDto> trFeeDistList = new List<MvTransFeeDistDto>();
                    MvTransFeeDistDto rxStmFeeDto = null;
                    // The caller's list is sorted in place and ends up in GL code order.
                    // insertPrRxStatements is the same list object, so the merge below edits the
                    // caller's DTOs. The first DTO for each fee type and GL code pair, compared
                    // ignoring case, absorbs the amounts and paid amounts of later matches and is
                    // the one inserted. For example, two such lines of 10 and 5 become one line of
                    // 15.
                    srvcTransFeeDistList.Sort(delegate (MvTransFeeDistDto a, MvTransFeeDistDto b)
                   { return string.Compare(a.SrvcFeeType, b.SrvcFeeType); });
                    srvcTransFeeDistList.Sort(delegate (MvTransFeeDistDto a, MvTransFeeDistDto b)
                   { return string.Compare(a.GlCd, b.GlCd); });
                    List<MvTransFeeDistDto> insertPrRxStatements = srvcTransFeeDistList;
                    
                    for (int i = 0; i < insertPrRxStatements.Count; i++)
                    {
                        rxStmFeeDto = insertPrRxStatements[i];
                        bool feeExists = false;
                        foreach (MvTransFeeDistDto rsFeedto in trFeeDistList)
                        {
                            if (StringUtil.equalsIgnoreCase(rsFeedto.SrvcFeeType, rxStmFeeDto.SrvcFeeType)
                                && StringUtil.equalsIgnoreCase(rsFeedto.GlCd, rxStmFeeDto.GlCd))
                            {
                                rsFeedto.SrvcFeeAmt += rxStmFeeDto.SrvcFeeAmt;
                                rsFeedto.SrvcFeePaid += rxStmFeeDto.SrvcFeePaid;
                                feeExists = true;
                                break;
                            }
                        }
                        if (!feeExists)
                        {
                            rxStmFeeDto.FinTransId = mvFinPayDto.FinTransId;
                            trFeeDistList.Add(rxStmFeeDto);
                        }
                    }
                    // Merged lines are inserted only when no row with the same FinTransId, GL code
                    // and fee type exists; otherwise the skip is logged. Every fee insert in this
                    // method follows the same rule.
                    foreach (MvTransFeeDistDto mvTransFeeDistDto in trFeeDistList)
                    {

                        MvTransFeeDistDto retFees = _mvTransFeeDistDao.getMvTransFeeDistDto(mvTransFeeDistDto.FinTransId, mvTransFeeDistDto.GlCd, mvTransFeeDistDto.SrvcFeeType);
                        if (null == retFees)
                        {
                            _mvTransFeeDistDao.insertMvTransFeeDistDto(mvTransFeeDistDto);

                        }
                        else
                        {
                            logger.info("Details already present for : " + mvTransFeeDistDto.FinTransId + ", " + mvTransFeeDistDto.GlCd + ", " + mvTransFeeDistDto.SrvcFeeType);
                        }

                    }

                    // Web card payments are looked up by PayRefId. newCreditCardCollected is the
                    // first method whose pay type is one of the five listed card codes, or null
                    // when there is none.
                    List<MvWebPayDto> mvWebPayDtoList = _MvWebPayDao.getWebPaymentByPayRefNbr(mvFinPayDto.PayRefId);
                    MvFinPayMethodDto newCreditCardCollected = mvFinPayMethodDtos.Where(a => StringUtil.equalsIgnoreCaseOr(a.PayType, new string[] { "UICRD", "UIECH", "CICRD", "CIECH", "CIDEC" })).FirstOrDefault();
                    // A waiting "W" row is created for the LNPS interface when three conditions
                    // hold: there is no web payment row yet, a card method is present, and manual
                    // card payment is allowed. The row carries the business name, or the
                    // individual's name when there is no business name. Its child rows are then
                    // written from all the methods, using the value that insertMvWebPay returns.
                    if (mvWebPayDtoList.Count == 0 &&
                        (null != newCreditCardCollected && StringUtil.equalsIgnoreCase(Constants.UtilSettings.AllowCardPaymentManually, "Y")))
                    {
                        string accountName = string.Empty;
                        EntClientDto entClientDto = _entClientQueryService.getEntDetalsByCAN(StringUtil.ConvertToInt(cartDto.PayerCan));
                        if (null != entClientDto)
                        {
                            if (StringUtil.isNotBlank(entClientDto.bussClient.BussName))
                                accountName = entClientDto.bussClient.BussName;
                            else
                                accountName = Constants.AppUtil.getIndividualCustomerName(entClientDto.bussClient.FirstName, entClientDto.bussClient.MiddleName, entClientDto.bussClient.LastName, entClientDto.bussClient.NameSuffix);
                        }

                        MvWebPayDto mv = new MvWebPayDto
                        {
                            Auth = string.Empty,
                            PayAmt = newCreditCardCollected.PayAmt,
                            PayType = newCreditCardCollected.PayType,
                            PayStatInd = "W",
                            WorkstationId = string.Empty,
                            CcMaskNbr = string.Empty,
                            PayRefId = mvFinPayDto.PayRefId,
                            BusinessCode = string.Empty,
                            ProductName = Constants.UtilSettings.LNPSProductName,
                            PostBackCode = Constants.UtilSettings.LNPSPostBack,
                            CarrierName = accountName,
                            InterfaceType = "LNPS",
                        };
                        int updatedValues = insertMvWebPay(mv, context);
                        insertMvWebPayChild(mvFinPayMethodDtos, updatedValues, context);
                    }
                    // Each web payment row is settled by its status. An authorised "B" or "V" row
                    // is marked paid "P" and linked to the header. A "W" or "D" row takes the card
                    // method's reference and amount and is marked paid, but only when manual card
                    // payment is allowed and a card method exists; the loop stops after the first
                    // such row. Child rows of an updated row are updated as well.
                    for (int i = 0; i < mvWebPayDtoList.Count; i++)
                    {
                        // When a card list is passed, the web payment rows are checked against
                        // it. A row is then handled only if some card
                        // entry pairs with it: program code 0303 or 0308 with CICRD/CIDEC, or 0309
                        // with UICRD/UIDEC.
                        if (null != lcsCreditCardDto && !lcsCreditCardDto.Any(x => ((StringUtil.equalsIgnoreCaseOr(x.ProgramCode, new string[] { "0303", "0308" }) && StringUtil.equalsIgnoreCaseOr(mvWebPayDtoList[i].PayType, new string[] { "CICRD", "CIDEC" }))
                                                              || (StringUtil.equalsIgnoreCase(x.ProgramCode, "0309") && StringUtil.equalsIgnoreCaseOr(mvWebPayDtoList[i].PayType, new string[] { "UICRD", "UIDEC" })) )))
                            continue;

                       
                           if (null != mvWebPayDtoList[i] && StringUtil.equalsIgnoreCaseOr(mvWebPayDtoList[i].PayStatInd, new string[] { "B", "V" }) && StringUtil.isNotEmpty(mvWebPayDtoList[i].Auth))
                           {
                             mvWebPayDtoList[i].FinTransId = mvFinPayDto.FinTransId;
                             mvWebPayDtoList[i].PayStatInd = "P";
                             mvWebPayDtoList[i].PayRefId = mvFinPayDto.PayRefId;
                             mvWebPayDtoList[i].LastUpdTs = System.DateTime.Now;
                             mvWebPayDtoList[i].LastUpdUserid = context.UserId;
                             _MvWebPayDao.updateMvWebPayDto(mvWebPayDtoList[i]);
                             // The id and auth of the last row updated are kept for the
                             // denial-failure message further down.
                             webPayUid = mvWebPayDtoList[i].WebPayUid;
                             auth = mvWebPayDtoList[i].Auth;
                             List<MvWebPayChildDto> existingMvWebPayChildDtos = new List<MvWebPayChildDto>();
                             existingMvWebPayChildDtos = _paymentQueryService.getMvWebPayChildDto(mvWebPayDtoList[i].WebPayUid);
                             if (existingMvWebPayChildDtos != null && existingMvWebPayChildDtos.Count > 0)
                             {
                                 updateMvWebPayChild(existingMvWebPayChildDtos, mvWebPayDtoList[i]);
                             }
                         }
                         else if (null != mvWebPayDtoList[i] && StringUtil.equalsIgnoreCaseOr(mvWebPayDtoList[i].PayStatInd, new string[] { "W", 
                           "D" }) && StringUtil.equalsIgnoreCase(Constants.UtilSettings.AllowCardPaymentManually, "Y") && null !=newCreditCardCollected) { 
                            // The method's PayRefNbr becomes the auth, and today's date, with no
                            // time part, becomes the receive time.
                            mvWebPayDtoList[i].Auth = newCreditCardCollected.PayRefNbr;
                            mvWebPayDtoList[i].ReceiveTs = DateTime.Today;
                            mvWebPayDtoList[i].TotPayAmt = newCreditCardCollected.PayAmt;
                            mvWebPayDtoList[i].FinTransId = mvFinPayDto.FinTransId;
                            mvWebPayDtoList[i].PayStatInd = "P";
                            mvWebPayDtoList[i].PayRefId = mvFinPayDto.PayRefId;
                            mvWebPayDtoList[i].LastUpdTs = System.DateTime.Now;
                            mvWebPayDtoList[i].LastUpdUserid = context.UserId;
                            _MvWebPayDao.updateMvWebPayDto(mvWebPayDtoList[i]);
                            webPayUid = mvWebPayDtoList[i].WebPayUid;
                            auth = mvWebPayDtoList[i].Auth;
                            List<MvWebPayChildDto> existingMvWebPayChildDtos = new List<MvWebPayChildDto>();
                            existingMvWebPayChildDtos = _paymentQueryService.getMvWebPayChildDto(mvWebPayDtoList[i].WebPayUid);
                            if (existingMvWebPayChildDtos != null && existingMvWebPayChildDtos.Count > 0)
                            {
                                updateMvWebPayChild(existingMvWebPayChildDtos, mvWebPayDtoList[i]);
                            }
                            break;
                        }
                    }

                    // Audit supplements (type AUD on an IRP invoice) settle a gap between what the
                    // cart paid and the first invoice's amount due against the payer's negative
                    // escrow balance. The held row is marked consumed at its current amount, then
                    // the same object is reinserted as a new available row. For example, 150 paid
                    // against 100 due gives 50, and a held balance of -80 becomes a row with
                    // previous -80 and current -30.
                    List<SupplementDto> auditSuppList = new List<SupplementDto>();
                    if (invoiceList.Count() > 0)
                    {
                        if (invoiceList[0].ProgramArea == "IRP")
                            auditSuppList = _irpQueryService.getSupplementByInvoiceNbrs(invoiceList.Select(a => a.InvoiceNo).ToList());
                    }
                    if (auditSuppList.Count > 0)
                    {
                        if (auditSuppList[0].SuppTypeInd == "AUD")
                        {
                            if (invoiceList[0].InvoiceAmtDueUsd != invoiceList[0].CART_PAY_AMT_USD)
                            {
                                decimal amountToUse = invoiceList[0].CART_PAY_AMT_USD - invoiceList[0].InvoiceAmtDueUsd;
                                MvCustCrEscrowDto mvCustCrEscrowDtoHold = _MvCustCrEscrowDao.getNegativeAvlBalForAudit(mvFinPayDto.PayCan);
                                mvCustCrEscrowDtoHold.EscrowStatInd = Constants.paymentStatusInd.Consumed;
                                mvCustCrEscrowDtoHold.LastUpdTs = System.DateTime.Now;
                                mvCustCrEscrowDtoHold.LastUpdUserid = context.UserId;
                                _MvCustCrEscrowDao.updateMvCustCrEscrowDtobyCrAmtCurr(mvCustCrEscrowDtoHold, mvCustCrEscrowDtoHold.CrAmtCur);

                                // mvCustCrEscrowDto is the same object as the held row, so
                                // CrAmtPrev has to be copied before CrAmtCur is overwritten.
                                MvCustCrEscrowDto mvCustCrEscrowDto = mvCustCrEscrowDtoHold;
                                mvCustCrEscrowDto.FinTransId = mvFinPayDto.FinTransId;
                                mvCustCrEscrowDto.TransDt = System.DateTime.Now;
                                mvCustCrEscrowDto.CrAmtPrev = mvCustCrEscrowDtoHold.CrAmtCur;
                                mvCustCrEscrowDto.CrAmtCur = amountToUse + mvCustCrEscrowDtoHold.CrAmtCur;
                                mvCustCrEscrowDto.EscrowStatInd = Constants.paymentStatusInd.AVIALABLE;
                                mvCustCrEscrowDto.WorkstationId = context.WorkstationId;
                                mvCustCrEscrowDto.CreateTs = updateDate;
                                mvCustCrEscrowDto.CreateUserid = context.UserId;
                                mvCustCrEscrowDto.LastUpdTs = updateDate;
                                mvCustCrEscrowDto.LastUpdUserid = context.UserId;
                                mvCustCrEscrowDto.EscrowNbr = 0;
                                mvCustCrEscrowDto.PrePaySessionId = 0;
                                mvCustCrEscrowDto.CartId = cartDto.CartId.ToString();
                                mvCustCrEscrowDto.InvoiceId = invoiceList.Count > 0 ? invoiceList[0].InvoiceNo : 0;
                                mvCustCrEscrowDto.EscrowReason = Constants.EscrowReasonCodes.AUDIT;
                                mvCustCrEscrowDto.SessionNbr = mvFinPayDto.SessionNbr;
                                mvCustCrEscrowDto.SrvcTransId = mvFinPayDto.SrvcTransId;
                                _MvCustCrEscrowDao.insertMvCustCrEscrowDto(mvCustCrEscrowDto);
                            }
                        }
                    }

                    // Second escrow pass: the rows set PENDING in the first pass are now consumed.
                    // The UIIPR and CIIPR types pass the invoice sessions to the lookup, and the
                    // other types pass an empty session list. As in the first pass, a positive
                    // amount with no row throws and rolls everything back.
                    foreach (MvFinPayMethodDto mvFinPayMethod in mvFinPayMethodDtos)
                    {
                        if (mvFinPayMethod.PayAmt != 0.0m)
                        {
                            if (StringUtil.equalsIgnoreCaseOr(mvFinPayMethod.PayType, new string[] { "CIISC", "CIOSC", "UIISC", "UIOSC",
                        "CIIPR", "UIIPR", "UIOPR", "CIOPR" }))
                            {
                                List<string> paymentType = new List<string>();
                                paymentType.Add(mvFinPayMethod.PayType);
                                avlblCustCrEscrowDtos = _MvCustCrEscrowDao.getMaxAvailableProcessedCustCrEscrowDtoList(cartDto.PayerCan,
                                programArea, StringUtil.equalsIgnoreCaseOr(mvFinPayMethod.PayType, new string[] { "UIIPR", "CIIPR" }) ? sessionIdList : new List<int>(), paymentType,
                                Constants.paymentStatusInd.PENDING, true, false);
                                if (avlblCustCrEscrowDtos == null || avlblCustCrEscrowDtos.Count == 0)
                                {
                                    if (mvFinPayMethod.PayAmt > 0)
                                        throw new Exception("exception");
                                }
                                else
                                {
                                    // The first pending row is updated as consumed with the
                                    // method's amount. The same object is then reinserted as a new
                                    // available row with the amount subtracted. For example, a
                                    // balance of 500 and a payment of 120 give a new row with
                                    // previous 500 and current 380.
                                    avlblCustCrEscrowDtos[0].EscrowStatInd = Constants.paymentStatusInd.Consumed;
                                    decimal consumeAmt = StringUtil.ConvertToDecimal(mvFinPayMethod.PayAmt.ToString());
                                    _MvCustCrEscrowDao.updateMvCustCrEscrowDtobyCrAmtCurr(avlblCustCrEscrowDtos[0], consumeAmt);
                                    MvCustCrEscrowDto mvCustCrEscrowDto = avlblCustCrEscrowDtos[0];
                                    mvCustCrEscrowDto.FinTransId = mvFinPayDto.FinTransId;
                                    mvCustCrEscrowDto.TransDt = System.DateTime.Now;
                                    mvCustCrEscrowDto.CrAmtPrev = avlblCustCrEscrowDtos[0].CrAmtCur;
                                    mvCustCrEscrowDto.CrAmtCur = avlblCustCrEscrowDtos[0].CrAmtCur- mvFinPayMethod.PayAmt;
                                    mvCustCrEscrowDto.EscrowStatInd = Constants.paymentStatusInd.AVIALABLE;
                                    mvCustCrEscrowDto.WorkstationId = context.WorkstationId;
                                    mvCustCrEscrowDto.CreateTs = updateDate;
                                    mvCustCrEscrowDto.CreateUserid = context.UserId;
                                    mvCustCrEscrowDto.LastUpdTs = updateDate;
                                    mvCustCrEscrowDto.LastUpdUserid = context.UserId;
                                    mvCustCrEscrowDto.EscrowNbr = 0;
                                    mvCustCrEscrowDto.PrePaySessionId = 0;
                                    mvCustCrEscrowDto.EscrowReason = Constants.EscrowReasonCodes.PAYMENT_COLLECTION_CONSUME;
                                    mvCustCrEscrowDto.InvoiceId = invoiceList.Count > 0 ? invoiceList[0].InvoiceNo : 0;
                                    _MvCustCrEscrowDao.insertMvCustCrEscrowDto(mvCustCrEscrowDto);
                                    // For O/O invoices, the low-balance threshold comes from the
                                    // O/O account, and it is 0 otherwise. A notification is
                                    // prepared when the new balance is at or below the threshold.
                                    ODAccountDto mvOoAccountDto = null;
                                    decimal prepaidThreshold = 0;
                                    if (invoiceList[0].ProgramArea == "O/O")
                                    {
                                        mvOoAccountDto = _ooQueryService.getAccountDto(mvCustCrEscrowDto.Can);
                                        if (null != mvOoAccountDto)
                                            prepaidThreshold = mvOoAccountDto.PrepaidThreshold;
                                    }
                                    if (mvCustCrEscrowDto.CrAmtCur <= prepaidThreshold)
                                    {
                                        EmailVo emailVo = new EmailVo();
                                        emailVo.PrepaidThreshold = null != mvOoAccountDto ? mvOoAccountDto.PrepaidThreshold : 0;
                                        // Only prepaid escrow pay types lead to a notification.
                                        // The subject is "CA Pre-Paid" for CI types and "US
                                        // Pre-Paid" for UI types.
                                        if (StringUtil.equalsIgnoreCaseOr(mvCustCrEscrowDto.EscrowPayType, new string[] { "CIIPR", "CIOPR", "UIOPR", "UIIPR" }))
                                        {
                                            int cAN = mvCustCrEscrowDto.Can;
                                            if (invoiceList.Count > 0)
                                            {
                                                if (StringUtil.equalsIgnoreCaseOr(mvCustCrEscrowDto.EscrowPayType, new string[] { "CIIPR", "CIOPR" }))
                                                {
                                                    emailVo.Subject = "CA Pre-Paid";
                                                }
                                                else
                                                {
                                                    emailVo.Subject = "US Pre-Paid";
                                                }
                                                emailVo.AccountNbr = cAN;
                                                // For IRP invoices, the fleet matching the first
                                                // invoice's supplement supplies the legal name when
                                                // that fleet has an email address. Otherwise, and
                                                // when there is no supplement, the client record is
                                                // read.
                                                if (invoiceList[0].ProgramArea == "IRP")
                                                {
                                                    SupplementDto supplimentDto = _paymentQueryService.getSupplementDto(invoiceList[0].InvoiceNo);
                                                    if (null != supplimentDto)
                                                    {
                                                        string email = "";
                                                        List<FleetDto> fleets = _irpQueryService.getFleetDtosByAccount(invoiceList[0].AccountNo);
                                                        fleets = fleets.Where(a => a.AccountNbr == supplimentDto.AccountNbr && a.FleetNbr == supplimentDto.FltNbr && a.FltExpYear == supplimentDto.FltExpCcYy && a.FltExpMonth == supplimentDto.FltExpMm).ToList();
                                                        if (fleets.Count > 0)
                                                        {
                                                            email = fleets[0].EMailID;
                                                        }
                                                        if (StringUtil.isNotBlank(email))
                                                        {
                                                            emailVo.LegalName = fleets[0].RegistrantName;
                                                        }
                                                        else
                                                        {
                                                            EntClientDto entClnt = _entClientQueryService.getEntDetalsByCAN(invoiceList[0].AccountNo);
                                                            if (null != entClnt.bussClient)
                                                            {
                                                                if (StringUtil.isNotBlank(entClnt.bussClient.emailId))
                                                                {
                                                                }
                                                            }
                                                        }

                                                    }
                                                    else
                                                    {
                                                        EntClientDto entClnt = _entClientQueryService.getEntDetalsByCAN(invoiceList[0].AccountNo);
                                                        if (null != entClnt.bussClient)
                                                        {
                                                            if (StringUtil.isNotBlank(entClnt.bussClient.emailId))
                                                            {
                                                            }
                                                        }
                                                    }
                                                }
                                                else if (invoiceList[0].ProgramArea == "O/O")
                                                {
                                                    // For O/O invoices, an email goes to the client's
                                                    // address when it has one. The title is the PrePaid
                                                    // notification when the balance reached exactly 0
                                                    // and PrePaidForOO otherwise. Errors from sending
                                                    // are added to appErrors and do not stop the
                                                    // payment.
                                                    EntClientDto entClnt = _entClientQueryService.getEntDetalsByCAN(invoiceList[0].AccountNo);
                                                    if (null != entClnt.bussClient)
                                                    {
                                                        if (StringUtil.isNotBlank(entClnt.bussClient.emailId))
                                                        {
                                                            emailVo.LegalName = entClnt.bussClient.BussName;
                                                            emailVo.JALROTORContactNo = Constants.UtilSettings.TelNoHelp;
                                                            emailVo.JALROTORContactNo_Fr = Constants.UtilSettings.TelNoHelp_Fr;
                                                            emailVo.ApplUrl = Constants.UtilSettings.AppUrlPathForEmailNotification;
                                                            string emailTitle = string.Empty;
                                                            if (mvCustCrEscrowDto.CrAmtCur == 0)
                                                            {
                                                                emailTitle = Constants.NotificationType.PrePaid;
                                                            }
                                                            else
                                                            {
                                                                emailTitle = Constants.NotificationType.PrePaidForOO;
                                                            }
                                                            appErrors.addAppErrors(_CorrespondenceQueryService.sendEmail(emailTitle, "ENT", null, emailVo, entClnt.bussClient.emailId));

                                                        }
                                                    }
                                                }
                                            }

                                        }
                                    }
                                }
                            }
                        }
                    }
                    // The invoices' program areas choose the prepaid pay types: IIPR codes for IRP
                    // and OPR codes otherwise. The payer's pending rows of the CI and UI type are
                    // fetched with an empty session list. When any invoice description contains
                    // PRE-PAID, each positive prepaid row makes the first pending UI row, and then
                    // the first pending CI row, available again. Each one is tied to this payment,
                    // and its app type and pay type are reset.
                    if(null != prepaidEscreowDtos && prepaidEscreowDtos.Count>0)
                    {
                        List<int> escSessionIds = new List<int>();
                        List<string> appTypes = new List<string>();
                        List<string> escrowPayTypeIndividual = new List<string>();
                        List<string> escrowPayTypeUs = new List<string>();
                        bool isPrePaid = false; 
                        foreach(var invoice in invoiceList)
                        {
                            if (!appTypes.Contains(invoice.getProgramArea()))
                                appTypes.Add(invoice.getProgramArea());
                            if (invoice.Description.ToUpper().Contains("PRE-PAID"))
                                isPrePaid = true; 
                        }
                        
                        if(appTypes.Contains("IRP"))
                        {
                            escrowPayTypeIndividual.Add("CIIPR");
                            escrowPayTypeUs.Add("UIIPR");
                        }
                        else
                        {
                            escrowPayTypeUs.Add("UIOPR");
                            escrowPayTypeIndividual.Add("CIOPR");
                        }

                        List<MvCustCrEscrowDto> avlblCustCrEscrowDtoIndividual = _MvCustCrEscrowDao.getMaxAvailableProcessedCustCrEscrowDtoList(cartDto.PayerCan,
                                                        appTypes, escSessionIds, escrowPayTypeIndividual,
                                                        Constants.paymentStatusInd.PENDING, true, false);
                        List<MvCustCrEscrowDto> avlblCustCrEscrowDtoUs = _MvCustCrEscrowDao.getMaxAvailableProcessedCustCrEscrowDtoList(cartDto.PayerCan,
                                                        appTypes, escSessionIds, escrowPayTypeUs,
                                                         Constants.paymentStatusInd.PENDING, true, false);

                        if(isPrePaid)
                        {
                            foreach(var prepaid in prepaidEscreowDtos)
                            {
                                if(prepaid.CrAmtCur > 0)
                                {
                                    if(avlblCustCrEscrowDtoUs.Count>0)
                                    {
                                        MvCustCrEscrowDto avlblEscDto = avlblCustCrEscrowDtoUs.Where(a => a.EscrowPayType.StartsWith("UI")).FirstOrDefault();
                                        avlblEscDto.FinTransId = mvFinPayDto.FinTransId;
                                        avlblEscDto.SessionNbr = mvFinPayDto.SessionNbr;
                                        avlblEscDto.SrvcTransId = mvFinPayDto.SrvcTransId;
                                        avlblEscDto.CrAmtCur = avlblEscDto.CrAmtCur;
                                        avlblEscDto.CrAmtPrev = avlblEscDto.CrAmtPrev;
                                        avlblEscDto.EscrowStatInd = Constants.paymentStatusInd.AVIALABLE;
                                        if(appTypes.Contains("IRP"))
                                        {
                                            avlblEscDto.AppType = "IRP";
                                            avlblEscDto.EscrowPayType = "UIIPR";
                                        }
                                        else
                                        {
                                            avlblEscDto.AppType = "O/O";
                                            avlblEscDto.EscrowPayType = "UIOPR";
                                        }
                                        avlblEscDto.LastUpdTs = updateDate;
                                        avlblEscDto.LastUpdUserid = context.UserId;
                                        _MvCustCrEscrowDao.updateMvCustCrEscrowDtobyCrAmtCurr(avlblEscDto, avlblEscDto.CrAmtCur);
                                    }
                                }
                                if(prepaid.CrAmtCur > 0)
                                {
                                    if(avlblCustCrEscrowDtoIndividual.Count>0)
                                    {
                                        MvCustCrEscrowDto avlblEscDto = avlblCustCrEscrowDtoIndividual.Where(a => a.EscrowPayType.StartsWith("CI")).FirstOrDefault();
                                        avlblEscDto.FinTransId = mvFinPayDto.FinTransId;
                                        avlblEscDto.SessionNbr = mvFinPayDto.SessionNbr;
                                        avlblEscDto.SrvcTransId = mvFinPayDto.SrvcTransId;
                                        avlblEscDto.EscrowStatInd = Constants.paymentStatusInd.AVIALABLE;
                                        avlblEscDto.CrAmtCur = avlblEscDto.CrAmtCur;
                                        avlblEscDto.CrAmtPrev = avlblEscDto.CrAmtPrev;
                                        if(appTypes.Contains("IRP"))
                                        {
                                            avlblEscDto.AppType = "IRP";
                                            avlblEscDto.EscrowPayType = "CIIPR";
                                        }
                                        else
                                        {
                                            avlblEscDto.AppType = "O/O";
                                            avlblEscDto.EscrowPayType = "CIOPR";
                                        }
                                        avlblEscDto.LastUpdTs = updateDate;
                                        avlblEscDto.LastUpdUserid = context.UserId;
                                        _MvCustCrEscrowDao.updateMvCustCrEscrowDtobyCrAmtCurr(avlblEscDto, avlblEscDto.CrAmtCur);
                                    }
                                }
                            }
                        }
                    }
                    // Each overpayment escrow row is merged into the payer's available escrow of
                    // the same pay type. The first invoice's description is split on ';'. When
                    // field 0 is O/O and field 5 contains CANCEL, the payer comes from another
                    // cart, so an O/O description needs at least six fields.
                    foreach (MvCustCrEscrowDto escrow in escrowDto)
                    {
                        List<string> escrowPaymentType = new List<string>();
                        escrowPaymentType.Add(escrow.EscrowPayType);
                        MvCartDto escssCartDto = null;
                        int escaccCan = cartDto.PayerCan;
                        bool chcekIsAvailableforOccRenw = false;
                        string[] d = invoiceList[0].Description.Split(';');
                        if (StringUtil.equalsIgnoreCase(d[0], "O/O") && d[5].Contains("CANCEL"))
                        {
                            chcekIsAvailableforOccRenw = true;
                        }

                        if (chcekIsAvailableforOccRenw)
                        {
                            // The first invoice's O/O supplement leads to its cart-invoice payment
                            // row and that row's cart. When that cart is not found, the current
                            // payer is kept.
                            ODSupplementDto supplementDto = _ooQueryService.getSupplementByInvoiceNo(Convert.ToInt32(invoiceList[0].InvoiceNo));
                            MvCartInvPayDto cartinvpay = _MvCartInvPayDao.getMvCartInvPayDtobyInvId(supplementDto.InvoiceNbr);
                            escssCartDto = _CartQueryService.getMvCartDto(cartinvpay.CartId);
                        }

                        if (chcekIsAvailableforOccRenw)
                        {
                            if (null != escssCartDto)
                            {
                                escaccCan = escssCartDto.PayerCan;
                            }
                        }
                        avlblCustCrEscrowDtos = _MvCustCrEscrowDao.getMaxAvailableProcessedCustCrEscrowDtoList(escaccCan,
                           programArea, new List<int>(), escrowPaymentType,
                           Constants.paymentStatusInd.AVIALABLE, true, false);
                        // With no available row, the escrow is inserted as a new row tied to this
                        // payment. It keeps any reason already set. Otherwise the reason is
                        // NEGATIVE_PAYMENT when the invoices' USD amounts due sum below zero, and
                        // PAYMENT_COLLECTION when they do not.
                        if (avlblCustCrEscrowDtos == null || avlblCustCrEscrowDtos.Count == 0)
                        {
                            escrow.FinTransId = mvFinPayDto.FinTransId;
                            escrow.SessionNbr = mvFinPayDto.SessionNbr;
                            escrow.SrvcTransId = mvFinPayDto.SrvcTransId;
                            escrow.EscrowNbr = 0;
                            escrow.EscrowReason = invoiceList.Count > 0 && invoiceList.Sum(x => x.InvoiceAmtDueUsd) < 0 ? (StringUtil.isNotBlank(escrow.EscrowReason) ? escrow.EscrowReason : Constants.EscrowReasonCodes.NEGATIVE_PAYMENT) : (StringUtil.isNotBlank(escrow.EscrowReason) ? escrow.EscrowReason : Constants.EscrowReasonCodes.PAYMENT_COLLECTION);
                            escrow.InvoiceId = invoiceList.Count > 0 ? invoiceList[0].InvoiceNo : 0;
                            _MvCustCrEscrowDao.insertMvCustCrEscrowDto(escrow);
                        }
                        else
                        {

                            // An existing available row is consumed at its current amount, then
                            // reinserted as a new available row carrying the sum. For example, an
                            // existing 200 plus an incoming 50 gives previous 200 and current 250.
                            // The reason follows the same rule as in the insert branch.
                            avlblCustCrEscrowDtos[0].EscrowStatInd = Constants.paymentStatusInd.Consumed;
                            _MvCustCrEscrowDao.updateMvCustCrEscrowDtobyCrAmtCurr(avlblCustCrEscrowDtos[0], avlblCustCrEscrowDtos[0].CrAmtCur); 
                            avlblCustCrEscrowDtos[0].EscrowStatInd = Constants.paymentStatusInd.AVIALABLE;
                            avlblCustCrEscrowDtos[0].CrAmtPrev = avlblCustCrEscrowDtos[0].CrAmtCur;
                            avlblCustCrEscrowDtos[0].CrAmtCur = avlblCustCrEscrowDtos[0].CrAmtCur + escrow.CrAmtCur;
                            avlblCustCrEscrowDtos[0].EscrowNbr = 0; 
                            avlblCustCrEscrowDtos[0].FinTransId = mvFinPayDto.FinTransId;
                            avlblCustCrEscrowDtos[0].TransDt = System.DateTime.Now;
                            avlblCustCrEscrowDtos[0].CreateTs = updateDate;
                            avlblCustCrEscrowDtos[0].CreateUserid = context.UserId;
                            avlblCustCrEscrowDtos[0].LastUpdTs = updateDate;
                            avlblCustCrEscrowDtos[0].LastUpdUserid = context.UserId;
                            avlblCustCrEscrowDtos[0].InvoiceId = invoiceList.Count > 0 ? invoiceList[0].InvoiceNo : 0;
                            avlblCustCrEscrowDtos[0].EscrowReason = invoiceList.Count > 0 && invoiceList.Sum(x => x.InvoiceAmtDueUsd) < 0 ? (StringUtil.isNotBlank(escrow.EscrowReason) ? escrow.EscrowReason : Constants.EscrowReasonCodes.NEGATIVE_PAYMENT) : (StringUtil.isNotBlank(escrow.EscrowReason) ? escrow.EscrowReason : Constants.EscrowReasonCodes.PAYMENT_COLLECTION);
                            avlblCustCrEscrowDtos[0].WorkstationId = context.WorkstationId;
                            avlblCustCrEscrowDtos[0].SessionNbr = mvFinPayDto.SessionNbr;
                            avlblCustCrEscrowDtos[0].SrvcTransId = mvFinPayDto.SrvcTransId;
                            _MvCustCrEscrowDao.insertMvCustCrEscrowDto(avlblCustCrEscrowDtos[0]);
                        }
                    }

                    // A refund row is written when either currency amount is positive. Its type
                    // comes from the supplement of the first invoice payment: DEV, EC for EOD or
                    // EOU, REFUND when the IRP invoice owes negative CAD, CPT for an O/O CPT
                    // supplement, and OP otherwise. Amounts at or under the minimum refund in both
                    // currencies are denied (DEN), and others are pending (PEN). With no invoice
                    // payment row, the type and status stay as passed in.
                    if(refundTransDto.RefundMCad > 0 || refundTransDto.RefundMUsd > 0)
                    {
                        List<MvInvPayDto> invPayismevfeeonly = _MvInvPayDao.getInvPayDtosGivenPayRefId(mvFinPayDto.PayRefId);
                        refundTransDto.FinancialTrans = mvFinPayDto.FinTransId;
                        if(invPayismevfeeonly.Count > 0)
                        {
                            EntInvoiceDto entInvoicedto = _EntInvoiceQueryService.fetchInvDtls(invPayismevfeeonly[0].InvId);
                            if(entInvoicedto.getProgramArea().Contains("IRP"))
                            {
                                SupplementDto suppDto = _irpCancelPaymentQueryService.getSupplemtDto(invPayismevfeeonly[0].InvId);
                                if (null != suppDto)
                                {
                                    if (StringUtil.equalsIgnoreCaseOr(suppDto.SuppTypeInd, new String[] { "DEV" }))
                                    {
                                        refundTransDto.TransTypeInd = "DEV";
                                    }
                                    else if (StringUtil.equalsIgnoreCaseOr(suppDto.SuppTypeInd, new String[] { "EOD", "EOU" }))
                                    {
                                        refundTransDto.TransTypeInd = "EC";
                                    }
                                    else if (entInvoicedto.InvoiceAmtDueCad < 0)
                                    {
                                        refundTransDto.TransTypeInd = Constants.RefundTransType.REFUND;
                                    }
                                    else
                                    {
                                        refundTransDto.TransTypeInd = "OP";
                                    }
                                }
                                else
                                {
                                    refundTransDto.TransTypeInd = "OP";
                                }
                               
                            }
                            else if (entInvoicedto.getProgramArea().Contains("O/O"))
                            {
                                ODSupplementDto ooSupplDto = _ooQueryService.getSupplementByInvoiceNo(invPayismevfeeonly[0].InvId);
                                if (null != ooSupplDto)
                                {
                                    if (StringUtil.equalsIgnoreCaseOr(ooSupplDto.SuppTypeInd, new String[] { "CPT" }))
                                    {
                                        refundTransDto.TransTypeInd = "CPT";
                                    }
                                    else
                                    {
                                        refundTransDto.TransTypeInd = "OP";
                                    }
                                }
                                else
                                {
                                    refundTransDto.TransTypeInd = "OP";
                                }

                            }
                           if (  refundTransDto.RefundMUsd <= (decimal)Constants.IrpSettings.MinimumRefundAmount &&  refundTransDto.RefundMCad <= (decimal)Constants.IrpSettings.MinimumRefundAmount)
                            {
                                refundTransDto.RefundStatusInd = "DEN";
                            }
                            else
                            {
                                refundTransDto.RefundStatusInd = "PEN";
                            }
                        }
                       
                        
                        // A new refund id is drawn and the row is inserted whether or not a type
                        // and status were set above.
                        refundTransDto.RefundTrans = _McsRefundTransDao.getNewRefundTransId();
                        refundTransDto.LastUpdTs = System.DateTime.Now;
                        refundTransDto.WorkStationId = context.WorkstationId;
                        _McsRefundTransDao.insertMcsRefundTransDto(refundTransDto);

                    }

                    // distFees collects every GL distribution line, and none is written until the
                    // deduplicating insert at the end. The session fees are fetched again here and
                    // spread by GL code.
                    List<MvTransFeeDistDto> distFees = new List<MvTransFeeDistDto>();
                    List<MvTransFeeDistDto> fees = new List<MvTransFeeDistDto>();
                    if (sessionIdList!=null && sessionIdList.Count>0)
                        fees = _mvTransFeeDistDao.getMvTransFeeDtobySessionIds(sessionIdList);
                    // Cart service fees of IFTA and FTAX invoices are grouped by fee name. Each
                    // group sums FeeM and takes its GL code and service transaction from its first
                    // row.
                    List<MvCartSrvcFeeDto> mvCartSrvcFeeDtos = _MvCartSrvcFeeDao.getMvCartSrvcFeesByMaxSrvcTransId(invoiceList.Where(a => a.ProgramArea.Contains("IFTA") || a.ProgramArea.Contains("FTAX")).Select(b => b.InvoiceNo).ToArray());
                    var groupedSrvcFees = mvCartSrvcFeeDtos.GroupBy(m => m.SrvcTransFeeNm)
                        .Select(b => new MvCartSrvcFeeDto
                        {
                            FeeM = b.Sum(a => a.FeeM),
                            SrvcTransFeeNm = b.First().SrvcTransFeeNm,
                            SrvcTransGlCd = b.First().SrvcTransGlCd,
                            SrvcTransId = b.First().SrvcTransId
                        });
                    foreach (MvCartSrvcFeeDto mvCartSrvcFeeDto in groupedSrvcFees)
                    {
                        insertMvSrvcTransDistDto(invoiceList, mvCartSrvcFeeDto, mvFinPayDto, context, sessionIdList);
                        // With third-party GL distribution on, a fee is split by the percentages
                        // of its GL codes. Every code except the last gets the amount times its
                        // percentage, and the last gets the remainder, so the parts add up to the
                        // fee exactly. For example, 10.00 over codes at 0.333, 0.333 and any last
                        // share gives 3.33, 3.33 and 3.34. With it off, the whole fee goes to its
                        // own GL code.
                        if (Constants.ShowThirdPartyGlCodeDistribution)
                        {
                            List<CdGlCodeSrvcTypeDto> cdGlCodeSrvcTypeDtos = _CdGlCodeSrvcTypeDao.getCdGlCodeSrvcTypeDtoList(mvCartSrvcFeeDto.SrvcTransFeeNm);
                            decimal totalCalculatedPreviousAmount = 0.00m;
                            for (int i = 0; i < cdGlCodeSrvcTypeDtos.Count; i++)
                            {
                                decimal calculateAmt = 0.00m;
                                if (i == cdGlCodeSrvcTypeDtos.Count - 1)
                                {
                                    calculateAmt = mvCartSrvcFeeDto.FeeM - totalCalculatedPreviousAmount;
                                }
                                else
                                {
                                    calculateAmt = mvCartSrvcFeeDto.FeeM * cdGlCodeSrvcTypeDtos[i].DistPercentage;
                                    totalCalculatedPreviousAmount += calculateAmt;
                                }
                                MvTransFeeDistDto mvTransFeeDistDto = new MvTransFeeDistDto();
                                mvTransFeeDistDto.SrvcFeeAmt = calculateAmt;
                                mvTransFeeDistDto.GlCd = cdGlCodeSrvcTypeDtos[i].GlCd;
                                mvTransFeeDistDto.SrvcFeeType = mvCartSrvcFeeDto.SrvcTransFeeNm;
                                mvTransFeeDistDto.CreateTs = System.DateTime.Now;
                                mvTransFeeDistDto.OfficeId = context.OfficeId;
                                mvTransFeeDistDto.WorkstationId = context.WorkstationId;
                                mvTransFeeDistDto.CreateUserid = context.UserId;
                                mvTransFeeDistDto.LastUpdTs = System.DateTime.Now;
                                mvTransFeeDistDto.LastUpdUserid = context.UserId;
                                mvTransFeeDistDto.FinTransId = mvFinPayDto.FinTransId;
                                mvTransFeeDistDto.SessionNbr = mvFinPayDto.SessionNbr;
                                mvTransFeeDistDto.SrvcTransId = mvFinPayDto.SrvcTransId;
                                distFees.Add(mvTransFeeDistDto);
                            }
                        }
                        else
                        {
                            MvTransFeeDistDto mvTransFeeDistDto = new MvTransFeeDistDto();
                            mvTransFeeDistDto.SrvcFeeAmt = mvCartSrvcFeeDto.FeeM;
                            mvTransFeeDistDto.GlCd = mvCartSrvcFeeDto.SrvcTransGlCd;
                            mvTransFeeDistDto.SrvcFeeType = mvCartSrvcFeeDto.SrvcTransFeeNm;
                            mvTransFeeDistDto.CreateTs = System.DateTime.Now;
                            mvTransFeeDistDto.OfficeId = context.OfficeId;
                            mvTransFeeDistDto.WorkstationId = context.WorkstationId;
                            mvTransFeeDistDto.CreateUserid = context.UserId;
                            mvTransFeeDistDto.LastUpdTs = System.DateTime.Now;
                            mvTransFeeDistDto.LastUpdUserid = context.UserId;
                            mvTransFeeDistDto.FinTransId = mvFinPayDto.FinTransId;
                            mvTransFeeDistDto.SessionNbr = mvFinPayDto.SessionNbr;
                            mvTransFeeDistDto.SrvcTransId = mvFinPayDto.SrvcTransId;
                            distFees.Add(mvTransFeeDistDto);
                        }

                    }
                    // Session fees are split the same way, with SrvcFeeAmt in place of FeeM. Each
                    // one first goes through insertMvSrvcTransDistDto.
                    for (int i = 0; i < fees.Count; i++)
                    {

                        insertMvSrvcTransDistDto(invoiceList, fees[i], mvFinPayDto, context, sessionIdList);
                        if (Constants.ShowThirdPartyGlCodeDistribution)
                        {
                            List<CdGlCodeSrvcTypeDto> cdGlCodeSrvcTypeDtos = _CdGlCodeSrvcTypeDao.getCdGlCodeSrvcTypeDtoList(fees[i].SrvcFeeType);
                            decimal totalCalculatedPreviousAmount = 0.00m;
                            for (int j = 0; j < cdGlCodeSrvcTypeDtos.Count; j++)
                            {
                                decimal calculateAmt = 0.00m;
                                if (j == cdGlCodeSrvcTypeDtos.Count - 1)
                                {
                                    calculateAmt = fees[i].SrvcFeeAmt - totalCalculatedPreviousAmount;
                                }
                                else
                                {
                                    calculateAmt = fees[i].SrvcFeeAmt * cdGlCodeSrvcTypeDtos[j].DistPercentage;
                                    totalCalculatedPreviousAmount += calculateAmt;
                                }
                                MvTransFeeDistDto mvTransFeeDistDto = new MvTransFeeDistDto();
                                mvTransFeeDistDto.SrvcFeeAmt = calculateAmt;
                                mvTransFeeDistDto.GlCd = cdGlCodeSrvcTypeDtos[j].GlCd;
                                mvTransFeeDistDto.SrvcFeeType = fees[i].SrvcFeeType;
                                mvTransFeeDistDto.CreateTs = System.DateTime.Now;
                                mvTransFeeDistDto.OfficeId = context.OfficeId;
                                mvTransFeeDistDto.WorkstationId = context.WorkstationId;
                                mvTransFeeDistDto.CreateUserid = context.UserId;
                                mvTransFeeDistDto.LastUpdTs = System.DateTime.Now;
                                mvTransFeeDistDto.LastUpdUserid = context.UserId;
                                mvTransFeeDistDto.FinTransId = mvFinPayDto.FinTransId;
                                mvTransFeeDistDto.SessionNbr = mvFinPayDto.SessionNbr;
                                mvTransFeeDistDto.SrvcTransId = mvFinPayDto.SrvcTransId;
                                distFees.Add(mvTransFeeDistDto);

                            }
                        }
                        else
                        {
                            MvTransFeeDistDto mvTransFeeDistDto = new MvTransFeeDistDto();
                            mvTransFeeDistDto.SrvcFeeAmt = fees[i].SrvcFeeAmt;
                            mvTransFeeDistDto.GlCd = fees[i].GlCd;
                            mvTransFeeDistDto.SrvcFeeType = fees[i].SrvcFeeType;
                            mvTransFeeDistDto.CreateTs = System.DateTime.Now;
                            mvTransFeeDistDto.OfficeId = context.OfficeId;
                            mvTransFeeDistDto.WorkstationId = context.WorkstationId;
                            mvTransFeeDistDto.CreateUserid = context.UserId;
                            mvTransFeeDistDto.LastUpdTs = System.DateTime.Now;
                            mvTransFeeDistDto.LastUpdUserid = context.UserId;
                            mvTransFeeDistDto.FinTransId = mvFinPayDto.FinTransId;
                            mvTransFeeDistDto.SessionNbr = mvFinPayDto.SessionNbr;
                            mvTransFeeDistDto.SrvcTransId = mvFinPayDto.SrvcTransId;
                            distFees.Add(mvTransFeeDistDto);
                        }
                        
                    }
                    // Payment methods are summed per pay type and spread over that type's GL codes
                    // as negative lines, with the amount and paid amount both set. For example,
                    // 100 of UICRD over one code at 1.0 gives -100. A pay type with no GL codes
                    // produces no line.
                    foreach (var payMethod in
                        mvFinPayMethodDtos.GroupBy(a => a.PayType).Select(b => new { PayType = b.Key, PayAmt = b.Sum(i => i.PayAmt) }))
                    {
                        List<CdGlCodeSrvcTypeDto> cdGlCodeSrvcTypeDtos = _CdGlCodeSrvcTypeDao.getCdGlCodeSrvcTypeDtoList(payMethod.PayType);
                        foreach (CdGlCodeSrvcTypeDto cdGlCodeSrvcTypeDto in cdGlCodeSrvcTypeDtos)
                        {
                            MvTransFeeDistDto mvTransFeeDistDto = new MvTransFeeDistDto();
                            mvTransFeeDistDto.SrvcFeePaid = mvTransFeeDistDto.SrvcFeeAmt = payMethod.PayAmt * cdGlCodeSrvcTypeDto.DistPercentage * -1;
                            mvTransFeeDistDto.GlCd = cdGlCodeSrvcTypeDto.GlCd;
                            mvTransFeeDistDto.SrvcFeeType = payMethod.PayType;
                            mvTransFeeDistDto.FinTransId = mvFinPayDto.FinTransId;
                            mvTransFeeDistDto.CreateTs = System.DateTime.Now;
                            mvTransFeeDistDto.CreateUserid = context.UserId;
                            mvTransFeeDistDto.LastUpdTs = System.DateTime.Now;
                            mvTransFeeDistDto.LastUpdUserid = context.UserId;
                            mvTransFeeDistDto.OfficeId = context.OfficeId;
                            mvTransFeeDistDto.SessionNbr = mvFinPayDto.SessionNbr;
                            mvTransFeeDistDto.SrvcTransId = mvFinPayDto.SrvcTransId;
                            mvTransFeeDistDto.WorkstationId = context.WorkstationId;
                            distFees.Add(mvTransFeeDistDto);
                        }
                    }
                    // A positive USD refund adds one REFUND line with a blank GL code and a
                    // positive sign.
                    if(refundTransDto.RefundMUsd>0)
                    {
                        MvTransFeeDistDto mvTransFeeDistDto = new MvTransFeeDistDto();
                        mvTransFeeDistDto.SrvcFeePaid = mvTransFeeDistDto.SrvcFeeAmt = refundTransDto.RefundMUsd * 1;
                        mvTransFeeDistDto.GlCd = " ";
                        mvTransFeeDistDto.SrvcFeeType = "REFUND";
                        mvTransFeeDistDto.FinTransId = mvFinPayDto.FinTransId;
                        mvTransFeeDistDto.CreateTs = System.DateTime.Now;
                        mvTransFeeDistDto.CreateUserid = context.UserId;
                        mvTransFeeDistDto.LastUpdTs = System.DateTime.Now;
                        mvTransFeeDistDto.LastUpdUserid = context.UserId;
                        mvTransFeeDistDto.OfficeId = context.OfficeId;
                        mvTransFeeDistDto.SessionNbr = mvFinPayDto.SessionNbr;
                        mvTransFeeDistDto.SrvcTransId = mvFinPayDto.SrvcTransId;
                        mvTransFeeDistDto.WorkstationId = context.WorkstationId;
                        distFees.Add(mvTransFeeDistDto);

                    }

                    // The first escrow row's current amount is spread over the GL codes of the
                    // overpayment fee type for its app type. Each part is the amount times the
                    // code's percentage, and the line takes the fee type of the GL code row.
                    if (escrowDto.Count>0)
                    {
                        
                        List<CdGlCodeSrvcTypeDto> cdGlCodeSrvcTypeDtos1 = _CdGlCodeSrvcTypeDao.getCdGlCodeSrvcTypeDtoList(getSrvcFeeTypeForOverPayment(escrowDto[0].AppType));
                        foreach (CdGlCodeSrvcTypeDto cdGlCodeSrvcTypeDto in cdGlCodeSrvcTypeDtos1)
                        {
                            MvTransFeeDistDto mvTransFeeDistDto1 = new MvTransFeeDistDto();
                            mvTransFeeDistDto1.SrvcFeePaid = mvTransFeeDistDto1.SrvcFeeAmt = escrowDto[0].CrAmtCur * cdGlCodeSrvcTypeDto.DistPercentage;
                            mvTransFeeDistDto1.GlCd = cdGlCodeSrvcTypeDto.GlCd;
                            mvTransFeeDistDto1.SrvcFeeType =cdGlCodeSrvcTypeDto.SrvcFeeType;
                            mvTransFeeDistDto1.FinTransId = mvFinPayDto.FinTransId;
                            mvTransFeeDistDto1.CreateTs = System.DateTime.Now;
                            mvTransFeeDistDto1.CreateUserid = context.UserId;
                            mvTransFeeDistDto1.LastUpdTs = System.DateTime.Now;
                            mvTransFeeDistDto1.LastUpdUserid = context.UserId;
                            mvTransFeeDistDto1.OfficeId = context.OfficeId;
                            mvTransFeeDistDto1.SessionNbr = mvFinPayDto.SessionNbr;
                            mvTransFeeDistDto1.SrvcTransId = mvFinPayDto.SrvcTransId;
                            mvTransFeeDistDto1.WorkstationId = context.WorkstationId;
                            distFees.Add(mvTransFeeDistDto1);
                        }
                    }

                    // All gathered distribution lines are inserted here under the FinTransId, GL
                    // code and fee type rule.
                    foreach (var distFee in distFees)
                    {
                        MvTransFeeDistDto retFees = _mvTransFeeDistDao.getMvTransFeeDistDto(distFee.FinTransId, distFee.GlCd, distFee.SrvcFeeType);
                        if (null == retFees)
                        {
                            _mvTransFeeDistDao.insertMvTransFeeDistDto(distFee);

                        }
                        else
                        {
                            logger.info("Details already present for : " + distFee.FinTransId + ", " + distFee.GlCd + ", " + distFee.SrvcFeeType);
                        }
                    }

                    _userActivityLogCommandService.insertUserActivity(context.getUserId(), 0, 0, "Payment", "Payment", context.UserType, context.WorkstationId, null, context.getUserId());
                    // Each invoice's payment plan rows are marked paid with the invoice's USD
                    // amount due and this payment, and logged before and after. Invoices whose
                    // first IRP supplement is DEV or EOU are skipped. When any plan rows exist, an
                    // activity entry is added for the first one.
                    foreach (EntInvoiceDto entInvoiceDto in invoiceList)
                    {
                        bool insertTransLog = true;
                        List<McsPaymentPlanDto> mcsPaymentPlanDto = _McsPaymentPlanDao.getMcsPaymentPlanDto(entInvoiceDto.InvoiceNo);
                        List<SupplementDto> suppDto = _irpQueryService.getSupplementByInvoiceNbrs(new List<int> { entInvoiceDto.InvoiceNo }).ToList();
                        if(suppDto.Count>0)
                        {
                            if(StringUtil.equalsIgnoreCaseOr(suppDto[0].SuppTypeInd,new string[] { "DEV", "EOU" }))
                            {
                                insertTransLog = false;
                            }
                        }
                        if(insertTransLog)
                        {
                            foreach (var mspp in mcsPaymentPlanDto)
                            {
                                _TransLog.insertTransLog(context, mspp.SrvcTransId, DBTablesNames.MCS_IR_PAYMENT_PLAN, "U", "B", TransLog.MICRO_PAYMENT_PROCESS, mspp.getString());
                                mspp.AmtPaid = entInvoiceDto.InvoiceAmtDueUsd;
                                mspp.PayPlanStatus = Constants.InvoiceStatus.PAID;
                                mspp.LastUpdTs = System.DateTime.Now;
                                mspp.LastUpdUserid = context.UserId;
                                mspp.OfficeId = context.OfficeId;
                                mspp.PayDate = System.DateTime.Now.Date;
                                mspp.FinancialTrans = mvFinPayDto.FinTransId;
                                _McsPaymentPlanDao.updateMcsPaymentPlanDto(mspp);
                                _TransLog.insertTransLog(context, mspp.SrvcTransId, DBTablesNames.MCS_IR_PAYMENT_PLAN, "U", "A", TransLog.MICRO_PAYMENT_PROCESS, mspp.getString());

                            }
                            if (mcsPaymentPlanDto.Count > 0)
                            {
                                _ActivityLog.addActivityToLog(Convert.ToChar("E"), context.getUserId(), context.WorkstationId, "PAYMENT-QTR",
                                mcsPaymentPlanDto[0].AccountNbr, (int)mcsPaymentPlanDto[0].FlNbr, (int)mcsPaymentPlanDto[0].FlExpCcyy, (int)mcsPaymentPlanDto[0].FlExpMm, (int)mcsPaymentPlanDto[0].SupNbr, string.Empty, 0, context.IsInternal, context);
                            }
                        }
                       

                    };
                    bool isCallResult = true;
                    AppErrors localAppErrors = new AppErrors();
                    // With the CallE26 setting on, each card entry passed in is matched to a web
                    // payment and reported through the connector's LogCardPayment. A failed report
                    // sets isCallResult false. That skips invoice finalisation and leaves the
                    // scope uncompleted, so the writes above roll back.
                    if (Constants.UtilSettings.CallE26.Equals("Y"))
                    {
                        if (null != lcsCreditCardDto && lcsCreditCardDto.Count > 0 && mvWebPayDtoList.Count() > 0)
                        {
                            MvCartDto mvCartDto = _CartQueryService.getMvCartDto(context.CartId);
                            bool isNullResult = false;
                            for (int k = 0; k < lcsCreditCardDto.Count; k++)
                            {
                                MvWebPayDto mvWebPayDto = null;

                                for (int i = 0; i < mvWebPayDtoList.Count; i++)
                                {
                                    // The card entry is matched to a web payment by exact amount
                                    // and by the pairing of program code with pay type. When
                                    // several rows match, the last one wins. When none match,
                                    // the card entry is not logged.
                                    if (StringUtil.ConvertToDecimal(lcsCreditCardDto[k].Amount) == mvWebPayDtoList[i].PayAmt)
                                    {
                                        if ((StringUtil.equalsIgnoreCaseOr(lcsCreditCardDto[k].ProgramCode, new string[] { "0303", "0308" }) && StringUtil.equalsIgnoreCaseOr(mvWebPayDtoList[i].PayType, new string[] { "CICRD", "CIDEC" })) || (StringUtil.equalsIgnoreCase(lcsCreditCardDto[k].ProgramCode, "0309") && StringUtil.equalsIgnoreCaseOr(mvWebPayDtoList[i].PayType, new string[]{ "UICRD", "UIDEC" })))
                                        {
                                            mvWebPayDto = mvWebPayDtoList[i];
                                        }
                                    }
                                }


                                if (null == mvWebPayDto)
                                    continue;
                                // A before-image log entry is written for the card update. On
                                // success its row image is replaced with the web payment, and on
                                // failure it is marked as an error.
                                long txId = _TransLog.insertTransLog(context, context.TransectionId, DBTablesNames.CARDPAYMENTUPDATE, "U", "B", TransLog.MICRO_PAYMENT_PROCESS, "");
								// With a gateway transaction id, the card type and reference come
								// from the stored gateway response. The card type is mapped to a
								// two-letter code, and a type not in the table gives an empty
								// string. The reference is kept only when it converts to a
								// positive number.
								if (StringUtil.isNotBlank(mvWebPayDto.TransactionId))
                                {
                                   McsOnMpgResponseDto mcsOnMpgResponseDto = _mcsOnMpgResponseDao.getMcsOnMpgResponseDto(mvWebPayDto.TransactionId);
                                    string cardType = mcsOnMpgResponseDto != null ? mcsOnMpgResponseDto.CardType : "";
                                    string refnbr;
                                    if ((mcsOnMpgResponseDto != null && StringUtil.ConvertToLongInt(mcsOnMpgResponseDto.RefNbr) > 0))
                                        refnbr = mcsOnMpgResponseDto.RefNbr;
                                    else
                                        refnbr = "";
                                    var mpgCardTypeMapping = new Dictionary<string, string>
                                                        {
                                                            { "VISA", "VI" },
                                                            { "VI", "VI" },
                                                            { "AMEX", "AX" },
                                                            { "AX", "AX" },
                                                            { "MASTERCARD", "MC" },
                                                            { "MC", "MC" },
                                                            { "DEBITMASTERCARD", "MC" },
                                                            { "MD", "MC" },
                                                            { "VISADEBIT", "PV" },
                                                            { "PV", "PV" }
                                                        };
                                        lcsCreditCardDto[k].MPGCardType = mpgCardTypeMapping.TryGetValue(cardType, out string mpgCardType) ? mpgCardType : string.Empty;
                                        lcsCreditCardDto[k].TerminalId = mvWebPayDtoList[0].WorkstationId; //Ext Application TerminalID
                                        lcsCreditCardDto[k].ReferenceNumber = refnbr; //Unique reference number assigned by MPG for a Reqeust
                                
                                }
                                else
                                {
                                    // Without a gateway transaction id, the fields come from the
                                    // web payment itself, and its trace number is sent as the
                                    // backout type. A workstation id longer than six characters is
                                    // split: for ABCDEFG12 the terminal is G12 and the reference
                                    // is 001ABCDEF. Shorter ids are used whole for both.
                                    isNullResult = true;
                                    lcsCreditCardDto[k].TerminalId = mvWebPayDto.WorkstationId.Length > 6 ? mvWebPayDto.WorkstationId.Substring(6) : mvWebPayDto.WorkstationId; //Ext Application TerminalID
                                    lcsCreditCardDto[k].ReferenceNumber = mvWebPayDto.WorkstationId.Length > 6 ? Convert.ToString("001" + (mvWebPayDto.WorkstationId.Substring(0, 6))) : mvWebPayDto.WorkstationId;
                                    lcsCreditCardDto[k].TraceNumber = StringUtil.isBlank(mvWebPayDto.TraceNumber) ? "" : mvWebPayDto.TraceNumber;
                                        lcsCreditCardDto[k].MPGCardType = StringUtil.isBlank(mvWebPayDto.CardType)?"": mvWebPayDto.CardType.Trim(); 

                                }

                               
                                // The order number is the cart id, and the date and time come from
                                // the web payment's last update. The currency is USD for program
                                // code 0309 and CAD otherwise.
                                lcsCreditCardDto[k].OrderNumber = cartDto.CartId.ToString();
                                lcsCreditCardDto[k].TranDate = StringUtil.DateTimeToString(mvWebPayDto.LastUpdTs);
                                lcsCreditCardDto[k].TranTime = Convert.ToString(mvWebPayDto.LastUpdTs.TimeOfDay);
                                lcsCreditCardDto[k].Currency = StringUtil.equalsIgnoreCase(lcsCreditCardDto[k].ProgramCode, "0309") ? "USD" : "CAD";
                                // Batch runs under BATCHPROC report the mainframe id of the user
                                // who created the web payment.
                                if (StringUtil.equalsIgnoreCase(context.UserId, "BATCHPROC"))
                                {
                                    MvUserDto mvUserDto = _MvUserQueryService.getMvUserDto(mvWebPayDto.CreateUserid);
                                    string mainFrameId = mvUserDto.MainframeUserId;
                                    context.MainFrameUserId = mainFrameId;
                                }
                                LogCardPaymentRequest logcardrequest = new LogCardPaymentRequest
                                {
                                    creditCardInfo = lcsCreditCardDto[k],
                                    appErrors = localAppErrors,
                                    BackoutType = isNullResult ? mvWebPayDto.TraceNumber : null,
                                    backOut = false
                                };
                                UICInput uicInput = new UICInput()
                                {
                                    InterfaceName = "VELLENOService",
                                    OperationName = "LogCardPayment",
                                    ParameterDto = logcardrequest,
                                    UNAME = context.UserId
                                };
                                // The context's workstation and office are filled from the web
                                // payment only when they are missing, and they stay set for the
                                // rest of the call.
                                if (context.WorkstationId == null)
                                {
                                    context.WorkstationId = mvWebPayDto.WorkstationId;
                                }
                                if (context.OfficeId == null)
                                {
                                    context.OfficeId = mvWebPayDto.OfficeId;
                                }
                                
                                UICOutput OutputLcs = _iUICConnectorQueryService.execute(uicInput, context);
                                // A response with a payload counts as success even when it carries
                                // errors or messages, though those are still added along with
                                // ENTPAY82. When the provider sends a timestamp, the settlement
                                // date becomes the receive time, or the send time when the receive
                                // time is unset.
                                if (null != OutputLcs && null != OutputLcs.ResponseDto)
                                {
                                    if (Constants.AppUtil.extractErrors(OutputLcs.AppErrors) != null || Constants.AppUtil.extractMessages(OutputLcs.AppErrors) != null)
                                    {
                                        appErrors.addAppErrors(OutputLcs.AppErrors);
                                        appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTPAY82"));
                                    }

                                    LcsResponse lcsResponse = (LcsResponse)OutputLcs.ResponseDto;
                                    if (null != lcsResponse && StringUtil.isNotBlank(lcsResponse.ServiceProviderTimestamp))
                                    {
                                        mvWebPayDto.SettleDt = mvWebPayDto.ReceiveTs != DateTime.MinValue ? mvWebPayDto.ReceiveTs : mvWebPayDto.SendTs;
                                        _MvWebPayDao.updateMvWebPayDto(mvWebPayDto);
                                    }

                                    TransLogDto translogdto = _TransLogQueryService.getTanslogDto(txId, context.TransectionId);
                                    translogdto.Row_Image_Text = mvWebPayDto.getString();
                                    _TransLogCommandService.updateTransLogDto(translogdto);

                                }
                                else
                                {
                                    // When there is no output or no payload, the log entry is
                                    // marked as an error. The message names the web payment id and
                                    // auth, using ENTPAY75 for internal users and ENTPAY203
                                    // otherwise.
                                    _TransLogCommandService.UpdateTranlogForError(context.TransectionId, txId, context.UserId, "");
                                    isCallResult = false;
                                    appErrors.addAppError(context.IsInternal ? Constants.UtilSettings.ApplicationMessages("ENTPAY75", new string[] { mvWebPayDto.WebPayUid.ToString(), mvWebPayDto.Auth }) : Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.ENTPAY203, new string[] { mvWebPayDto.WebPayUid.ToString(), mvWebPayDto.Auth }));
                                    if (null != OutputLcs)
                                    {
                                        if (Constants.AppUtil.extractErrors(OutputLcs.AppErrors) != null || Constants.AppUtil.extractMessages(OutputLcs.AppErrors) != null)
                                        {
                                            appErrors.addAppErrors(OutputLcs.AppErrors);
                                            appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTPAY82"));
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // Invoices are finalised only when every card report succeeded. Each is
                    // re-read and saved between before and after log images, under its session's
                    // latest service transaction.
                    if(isCallResult)
                    {
                        foreach (EntInvoiceDto entInvoiceDto in invoiceList)
                        {
                            EntInvoiceDto ei = _EntInvoiceDao.fetchInvDtls(entInvoiceDto.InvoiceNo,"");
                            int srvcTransId = _ServiceTransDao.getMaxServiceTransId(entInvoiceDto.SessionNbr);
                            context.setTransectionId(srvcTransId);
                            _TransLog.insertTransLog(context, context.getTransectionId(), DBTablesNames.MCS_INVOICE, "U", "B", TransLog.MICRO_PAYMENT_PROCESS, ei.getString());
                            // The most recent cart-invoice payment row for the invoice supplies
                            // the amounts paid.
                            MvCartInvPayDto mvCartInvPayDto = _MvCartInvPayDao.getMvCartInvPayDtobyInvIdAndMaxCartId(entInvoiceDto.getInvoiceNo());
							// IFTA and FTAX invoices can be part paid. When the cart row's USD
							// plus CAD payment is below the USD plus CAD due, the jurisdiction's
							// currency keeps the remainder and the status is left as it is. For
							// example, outside Canada, 60 paid against 100 USD due leaves 40 due.
							// Full payment, and every other program area, sets status P.
							if (StringUtil.equalsIgnoreCaseOr(entInvoiceDto.ProgramArea, new string[] { "IFTA", "FTAX" }))
							{
								decimal cartPayAmt = mvCartInvPayDto.CartPayAmtUsd + mvCartInvPayDto.CartPayAmtCad; //total amt paid
								if (cartPayAmt < (entInvoiceDto.InvoiceAmtDueUsd + entInvoiceDto.InvoiceAmtDueCad))
								{
									decimal remainder = Constants.IsCanadianJurisdiction ? entInvoiceDto.InvoiceAmtDueCad - cartPayAmt : entInvoiceDto.InvoiceAmtDueUsd - cartPayAmt;

									if (Constants.IsCanadianJurisdiction)
									{
										ei.InvoiceAmtDueCad = remainder;
									}
									else
									{
										ei.InvoiceAmtDueUsd = remainder;
									}
								}
								else
									ei.InvoiceStatus = "P";

							}
							else
								ei.InvoiceStatus = "P";
							ei.setLastUpdTs(updateDate);
                            ei.setLastUpdUserId(context.UserId);
                            ei.OfficeId = context.OfficeId;
                            ei.WorkStationId = context.WorkstationId;
                            _EntInvoiceDao.updateEntInv(ei);
                            _TransLog.insertTransLog(context, context.getTransectionId(), DBTablesNames.MCS_INVOICE, "U", "A", TransLog.MICRO_PAYMENT_PROCESS, ei.getString());
                            // IRP invoices check for a denial amount, and the query fills origRin.
                            // No denial amount allows post payment; otherwise UpdateDenialInfo is
                            // sent through the connector, and its outcome sets callIrpPostPayment.
                            // The flag is overwritten for each IRP invoice, so the last one
                            // decides, while callPostPayment is only ever set true.
                            int origRin = 0;
                            decimal totalDenialAmount = 0;
                            if (entInvoiceDto.ProgramArea.Equals("IRP"))
                            {
                                totalDenialAmount = _irpPostPaymentQueryService.getDenialInfoFromIRP(entInvoiceDto.InvoiceNo, ref origRin);
                                if (totalDenialAmount <= 0)
                                {
                                    callIrpPostPayment = true; 
                                }
                                else
                                {
                                    // A before-image log entry is written first and its uid goes
                                    // into the request. The outcome below either marks it failed
                                    // or stores the provider timestamp in it.
                                    long txId = _TransLog.insertTransLog(context, context.getTransectionId(), DBTablesNames.DENIALINFOUPDATE, "U", "B", TransLog.MICRO_PAYMENT_PROCESS, "");
                                    LcsDenialInfo lcsDenialInfo = new LcsDenialInfo();
                                    UICInput uicInputForDenial = null;
                                    UICOutput uicOutputForDenial = null;
                                    UpdateDenialInfoRequest updateDenialInfoRequest = new UpdateDenialInfoRequest()
                                    {
                                        parentRin = origRin,
                                        totalDenialAmount = totalDenialAmount.ToString(),
                                        transLogUid = txId,
                                        appErrors = localAppErrors,
                                    };

                                    uicInputForDenial = new UICInput()
                                    {
                                        ParameterDto = updateDenialInfoRequest,
                                        InterfaceName = "VELLENOService",
                                        UNAME = context.UserId,
                                        OperationName = "UpdateDenialInfo",
                                    };
                                    uicOutputForDenial = _iUICConnectorQueryService.execute(uicInputForDenial, context);

                                    // Connector errors mark the log entry as failed and are added
                                    // to localAppErrors.
                                    if (null != uicOutputForDenial && null != Constants.AppUtil.extractErrors(uicOutputForDenial.AppErrors))
                                    {
                                        _transLogDao.updateTransLogForError(context.getTransectionId(), txId, context.UserId, "");
                                        localAppErrors.addAppErrors(uicOutputForDenial.AppErrors);
                                    }
                                    // A provider timestamp is stored in the log and allows post
                                    // payment, while a payload without one leaves the flag
                                    // unchanged. No payload with messages marks the log failed,
                                    // adds ENTPAY75 when a web payment was authorised, plus
                                    // ENTPAY206 and ENTPAY82, and blocks post payment; no payload
                                    // without messages allows it. With no output at all, messages
                                    // already in localAppErrors block it and are copied to
                                    // context.AppErrors along with ENTPAY114.
                                    if (null != uicOutputForDenial)
                                    {
                                        if (null != uicOutputForDenial.ResponseDto)
                                        {
                                            LcsResponse lcsDenialResponse = (LcsResponse)uicOutputForDenial.ResponseDto;
                                            if (null != lcsDenialResponse && null != lcsDenialResponse.ServiceProviderTimestamp)
                                            {
                                                TransLogDto transLogDto = _transLogDao.getTanslogDtobyUID(txId, context.getTransectionId());
                                                transLogDto.Row_Image_Text = lcsDenialResponse.ServiceProviderTimestamp;
                                                _transLogDao.updateTransLogDto(transLogDto);
                                                callIrpPostPayment = true;
                                            }
                                        }
                                        else
                                        {
                                            if (null != Constants.AppUtil.extractMessages(uicOutputForDenial.AppErrors))
                                            {
                                                _transLogDao.updateTransLogForError(context.getTransectionId(), txId, context.UserId, "");
                                                if (StringUtil.isNotBlank(auth))
                                                {
                                                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTPAY75", new string[] { webPayUid.ToString(), auth }));
                                                }
                                                appErrors.addAppErrors(uicOutputForDenial.AppErrors);
                                                appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(Utility.Standard.Util.Constants.ErrorMessages.ENTPAY206));
                                                appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTPAY82"));
                                                callIrpPostPayment = false;
                                            }
                                            else
                                            {
                                                callIrpPostPayment = true;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        if (null != Constants.AppUtil.extractMessages(localAppErrors))
                                        {
                                            _transLogDao.updateTransLogForError(context.getTransectionId(), txId, context.UserId, "");
                                            localAppErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTPAY114"));
                                            context.AppErrors.addAppErrors(localAppErrors);
                                            callIrpPostPayment = false;
                                        }
                                        else
                                        {
                                            callIrpPostPayment = true;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                callPostPayment = true; 
                            }
                        }
                        // The transaction commits only when some invoice qualified for post
                        // payment. Otherwise, disposing the scope rolls back everything written
                        // above. With an empty invoice list neither flag is set, so nothing
                        // commits.
                        if (callIrpPostPayment | callPostPayment)
                        {
                            scope.Complete();
                        }
                    }
                }

                // The payment activity is logged after the scope has closed, so it runs whether or
                // not the transaction committed. It uses the fleet and supplement held in the
                // context.
                _ActivityLog.addActivityToLog(Convert.ToChar("E"), context.getUserId(), context.WorkstationId, "PAYMENT", context.AccountNumber,
                (int)context.getFleetNumber(),
                (int)context.getFleetExpCcYy(),
                (int)context.getFleetExpMm(),
                (int)context.getSupplementNbr(),
                string.Empty, 0, context.IsInternal, context);


                // When IRP post payment is due and the call is not a card payment, credentials are
                // generated for each invoice in the cart in PriorityId order. Escrow, bond and
                // prepaid transactions are skipped. This runs outside the transaction, so an
                // exception here does not undo the recorded payment. An invoice that cannot be
                // found throws.
                if ((callIrpPostPayment) && !isCreditCartPayment)
                {
                    logger.info("(callIrpPostPayment && !isCreditCartPayment) : " + callIrpPostPayment+", "+context.IsInternal+", "+isCreditCartPayment);
                        List<MvCartInvPayDto> mvCartPayDtos = _CartQueryService.getMvCartInvPayDtosbyCartIdOrInvId(cartDto.CartId, 0);
                        mvCartPayDtos = mvCartPayDtos.OrderBy(a => a.PriorityId).ToList();
                        AppErrors appEr = new AppErrors();

                        // context.Reports is reset to an empty list before credential generation
                        // runs.
                        context.Reports = new List<string>(); 
                        foreach (MvCartInvPayDto mvCartInvPay in mvCartPayDtos)
                        {
                            EntInvoiceDto entInvoiceDto = _EntInvoiceQueryService.fetchInvDtls(mvCartInvPay.InvId);
                            if (null != entInvoiceDto)
                            {
                                context.setSessionNbr(entInvoiceDto.SessionNbr);
                                if (!StringUtil.containsIgnoreCase(entInvoiceDto.getProgramTxn(), Constants.PayTypedESC.ESCROW) && 
                            !StringUtil.containsIgnoreCase(entInvoiceDto.getProgramTxn(), Constants.PayTypedESC.BOND) &&
                            !StringUtil.containsIgnoreCase(entInvoiceDto.getProgramTxn(), Constants.PayTypedESC.PRE_PAY))
                                {//added condition to check payment is toward to escrow or Bond or PrePaid
                                    // Each call passes the invoice, the payment's FinTransId, its
                                    // program area and the cash drawer id, with the three flags
                                    // false and no overpayment user.
                                    appEr.addAppErrors(generateCredentials(entInvoiceDto.InvoiceNo, mvFinPayDto.FinTransId, entInvoiceDto.ProgramArea, context, mvFinPayDto.CashDrId, false, false,false,""));
                                }
                            }
                            else
                            {
                                throw new Exception("EntInvoiceDto is null.");
                            }
                        }
                        appErrors.addAppErrors(appEr);
                }
                else
                {
                    logger.info("(callIrpPostPayment && !isCreditCartPayment) : not inside");

                }
                // A second post-payment pass runs over the invoices. PRE-PAID transactions are
                // marked paid directly and report a success message. For the rest, IsLastInvRecord
                // is true only on the final invoice of the list. O/O invoices get credentials,
                // passing the creator of their web payment as the overpayment user, or an empty
                // string when there is none.
                if ((callIrpPostPayment) | (callPostPayment)) 
                {
                    AppErrors localAppErrors = new AppErrors();
                    int cnt = 0; 
                    foreach (EntInvoiceDto inv in invoiceList)
                    {
                        cnt++;
                        context.setSessionNbr(inv.SessionNbr);
                        if (StringUtil.equalsIgnoreCase(inv.getProgramTxn(), "PRE-PAID")) 
                        {
                            _ActivityLog.addActivityToLog(Convert.ToChar("E"), context.getUserId(), context.WorkstationId, "PRE PAID PAYMENT", context.AccountNumber,
                        (int)context.getFleetNumber(),
                        (int)context.getFleetExpCcYy(),
                        (int)context.getFleetExpMm(),
                        (int)context.getSupplementNbr(),
                        string.Empty, 0, context.IsInternal, context);

                            // The stored invoice is re-read and set to P between before and after
                            // log images, and the in-memory copy is set to P as well.
                            EntInvoiceDto invDb = _EntInvoiceDao.fetchInvDtls(inv.InvoiceNo, "");
                            _TransLog.insertTransLog(context, context.getTransectionId(), DBTablesNames.MCS_INVOICE, "U", "B", Constants.ProgArea.PAY, invDb.getString());
                            inv.InvoiceStatus = "P";
                            invDb.InvoiceStatus = "P";
                            _EntInvoiceDao.updateEntInv(invDb);
                            _TransLog.insertTransLog(context, context.getTransectionId(), DBTablesNames.MCS_INVOICE, "U", "A", Constants.ProgArea.PAY, invDb.getString());
                            PostPaymentActivityResponse postPaymentActivityResponse = new PostPaymentActivityResponse();
                            postPaymentActivityResponse.ErrorMessage = "Post Payment is done successfully.";
                            localAppErrors.addAppError(postPaymentActivityResponse.ErrorMessage);
                        }
                        else
                        {
                            if (cnt == invoiceList.Count)
                            {
                                context.IsLastInvRecord = true; 
                            }
                            else
                            {
                                context.IsLastInvRecord = false; 
                            }
                            if (StringUtil.equalsIgnoreCase(inv.getProgramArea(), "O/O"))
                            {
                                // The invoice's payment row leads to its PayRefId, and from there
                                // to the first web payment under it.
                                MvInvPayDto mvInvPayDto = _MvInvPayDao.getMvInvPayByInvoiceID(inv.InvoiceNo);
                                MvWebPayDto mvWebPayDto = _MvWebPayDao.getWebPaymentByPayRefNbr(mvInvPayDto.PayRefId).FirstOrDefault();
                                string overPaymentUpdateUser = (null != mvWebPayDto) ? mvWebPayDto.CreateUserid : string.Empty;
                                localAppErrors.addAppErrors(generateCredentials(inv.InvoiceNo, mvFinPayDto.FinTransId, inv.ProgramArea, context, mvFinPayDto.CashDrId, isICCBatchProcess,false,false, overPaymentUpdateUser));
                            }
                        }
                    }
                    appErrors.addAppErrors(localAppErrors);
                }

            }
           
                catch (Exception e)
                {
                // Any exception, whether raised inside the scope or after it, is logged and
                // rethrown with the original as its inner exception. One thrown inside the scope
                // leaves it uncompleted, so its writes roll back.
                logger.fatal(" Exception in PaymentCommandService.insertUpdatePaymentTables(): ", e);

                 throw new Exception("Exception in PaymentCommandService.insertUpdatePaymentTables(): " + e.Message, e);

                }
            finally
            {

            }

            logger.info("Existing from PaymentCommandService.insertUpdatePaymentTables");
            // Callers learn about email, card, denial and credential problems only through this
            // returned value.
            return appErrors;

          }
        
    }
}
