/*
 * Bills one supplement in stages. It takes a new invoice number, retires the earlier invoice of a
 * finished supplement, stores documents, per-vehicle refunds and supplement and NSF fees, totals
 * the CAD and USD amounts, inserts the invoice and moves the supplement to state "I". When the
 * base jurisdiction is ON, all of this runs in one TransactionScope, together with renewal-year
 * carry-over, fleet-vehicle status changes, comments and activity entries. For other jurisdictions
 * that scope commits first. Later scopes then handle credits, a late-renewal penalty, an
 * installment plan, the invoice and supplement update, per-vehicle fleet rows and a web-process
 * row.
 */
using Unity;
using IRPServiceLayer.Standard.Util;
using IRPServiceLayer.Standard.Service.ICommand;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using GenServiceLayer.Standard.Util;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Vo.Enterprise;
using System;
using System.Collections.Generic;
using Utility.Standard.Vo.IRP;
using System.Linq;
using System.Transactions;

namespace IRPServiceLayer.Standard.Service.Impl.CommandService
{
    public partial class BillingCommandService : IBillingCommandService
    {
        /// <summary>
        /// Issues an invoice for one supplement, identified by the account, fleet, expiry year and
        /// month, and supplement number in suppDto. It returns irpErrors. It returns early, with
        /// the first transaction rolled back, when fee or denial building adds errors. Any
        /// exception is backed out through the transaction log and rethrown wrapped. Every write
        /// below logs a "B" (before) and/or "A" (after) image with the invoice program indicator,
        /// because the back-out in the catch block replays these rows to undo the work.
        /// </summary>
        public AppErrors generateBilling(SupplementDto suppDto,
                                                        EntInvoiceDto entInvDto,
                                                        decimal shippingFee,
                                                        decimal nsfUSDFees,
                                                        bool restartableMode,
                                                        SessionContext irpSessionContext,
                                                        string remoteAddr,
                                                        OverrideSupfeeDto overrideSupfeeDto,
                                                        List<CommentDtoVO> IMcommentList,
                                                        List<CommentDtoVO> IFcommentList,
                                                        List<CommentDtoVO> IcommentList,
                                                        AppErrors irpErrors,
                                                        List<McsDocumentDto> mcsDocumentDtoList,
                                                        List<McsDocumentRelIrpDto> mcsDocumentRelIrpDtoList,
                                                        List<DocumentsVo> allDocumetVos,
                                                        List<CommentDtoVO> CHcommentList,
                                                        decimal adjMailingFee,
                                                        string scanDocumentsNowOrLater,
                                                        Dictionary<string,decimal> FeetypePairs,SessionDocumentVo sessionDocumentVo)
        {
            // The entry log line is written on every call, but the matching exit line further down
            // is reached only on a normal finish. The early return on fee errors and the rethrow
            // in the catch block both leave the method without it.
            logger.info("Entering into BillingServiceImpl.generateBilling()");

            // newInvoiceNo stays -1 only when getInvNo reports that no number is available. Once a
            // real number is in hand, the same value goes onto the invoice row, the supplement,
            // the session context and the first row of any payment plan, so these records always
            // share one invoice number.
            int newInvoiceNo = -1;
            int accountNo = suppDto.getAccountNbr();
            int fleetNo = suppDto.getFltNbr();
            int fltExpCCYY = suppDto.getFltExpCcYy();
            int fltExpMM = suppDto.getFltExpMm();
            int suppNo = suppDto.getSuppNbr();
            // amtPaid and amt2 are filled once by getHalfPaymentAmounts inside the first scope.
            // For base jurisdictions other than ON, the supplement update in the later scope
            // reuses them as they are, without calling getHalfPaymentAmounts again.
            decimal amtPaid = 0.00M;
            decimal amt2 = 0.00M;
            // registrantDto is assigned only in the per-vehicle loop of the non-ON path. That
            // happens when a DEV or AXF vehicle already has the status being requested, so that
            // the TRANSFERRED check and the AXF status clearing can read it.
            RegistrantDto registrantDto = null;
            ActivityLog activityLog = _activityLog;
            decimal dNigVeh = 0.0M;
            // dBillTot and dBillTotUsd stay 0.00 unless a quarterly plan qualifies. Outside MO,
            // dBillTot becomes the amount of the first installment. In both plan shapes,
            // dBillTotUsd is the amount of each installment after the first.
            decimal dBillTot = 0.00M;
            decimal dBillTotUsd = 0.00M;
            // sStmt is overwritten with each vehicle supplement's serialised form as the vehicle
            // loops run. Only the fatal log in the catch block reads it, so it shows the most
            // recent vehicle reached before a failure, or stays empty if no loop had started.
            string sStmt = "";
            // transLog and activityLog are local names for the _transLog and _activityLog fields.
            // Every transaction-log and activity call in this method goes through them.
            TransLog transLog = _transLog;
            // All transaction scopes in this method share these settings: ReadCommitted isolation
            // and a timeout of Constants.IrpSettings.TransactionTimeout minutes.
            TransactionOptions trnSettings = new TransactionOptions();
            trnSettings.IsolationLevel = IsolationLevel.ReadCommitted;
            trnSettings.Timeout = new TimeSpan(0, Constants.IrpSettings.TransactionTimeout, 0);
            // This one variable is reused for every scope in the method. A using statement keeps
            // its own reference to the object it created, so setting the variable to null after
            // Complete does not stop that scope from being disposed when its block ends.
            TransactionScope _transactionScope = null;

            try
            {
                // -1 means no invoice number could be obtained. In that case the whole body is
                // skipped and irpErrors is returned unchanged, with nothing written.
                newInvoiceNo = _entInvoiceDao.getInvNo();
                if (newInvoiceNo != -1)
                {
                    decimal VehFeeSum = 0.0M;

                    decimal VehFeeSumUsd = 0.0M;

                    // currSupplementDto holds the stored supplement read in the first scope. The
                    // method reads it, changes it in memory and logs it as the supplement before
                    // image, but never passes it to a write. suppDto is what updateSupplementFor
                    // stores. The later non-ON steps read and log this same object again.
                    SupplementDto currSupplementDto = null;
                    // First unit of work. If this scope is disposed without Complete, through an
                    // early return or an exception, every write inside it rolls back, including
                    // the supplement fees and fleet-vehicle changes.
                    using (_transactionScope = new TransactionScope(TransactionScopeOption.Required, trnSettings))
                    {
                        // A returned number of 0 is bumped to 1, so no invoice is ever stored with
                        // number 0.
                        if (newInvoiceNo == 0)
                        {
                            newInvoiceNo = 1;
                        }

                        // Negative session or transaction numbers are normalised to 0 before any
                        // log row is written with them.
                        if (irpSessionContext.getSessionNbr() < 0) irpSessionContext.setSessionNbr(0);

                        if (irpSessionContext.getTransectionId() < 0) irpSessionContext.setTransectionId(0);

                        // The stored supplement is read with the same five-part key that most DAO
                        // calls here use: account, fleet, expiry year, expiry month and supplement
                        // number, each narrowed to short.
                        currSupplementDto = _supplementDao.getSupplement(
                                   accountNo,
                                   (short)fleetNo,
                                   (short)fltExpCCYY,
                                   (short)fltExpMM,
                                   (short)suppNo);

                        // If the stored supplement is already in state "F", its previous invoice
                        // is marked "D" and the supplement is put back to "O" in memory. This must
                        // happen before the new invoice is inserted so that only one live invoice
                        // remains for the supplement.
                        if (StringUtil.equalsIgnoreCase(currSupplementDto.getSuppStateInd(), "F"))
                        {
                            EntInvoiceDto updatedInvoiceDto = null;
                            updatedInvoiceDto = _entInvoiceDao.fetchInvDtls(currSupplementDto.getInvoiceNbrInd(), "");
                            // The before image comes from the invoice just read from the table, so
                            // the log row records the old invoice exactly as stored before its
                            // status changes to "D".
                            transLog.insertTransLog(irpSessionContext,
                                                    irpSessionContext.getTransectionId(),
                                                    DBTablesNames.MCS_INVOICE,
                                                    "U",
                                                    "B",
                                                    GenServiceLayer.Standard.Util.TransLog.INVOICE_PROGRAM_IND,
													updatedInvoiceDto.getString());
                            // Only the status, the last-update user and time and the office are
                            // changed on the old invoice. Every other field keeps the value just
                            // read when updateEntInv is called.
                            updatedInvoiceDto.setInvoiceStatus("D");
                            updatedInvoiceDto.setLastUpdUserId(irpSessionContext.getUserId());
                            updatedInvoiceDto.setLastUpdTs(System.DateTime.Now);

                            updatedInvoiceDto.OfficeId = irpSessionContext.OfficeId;

                            _entInvoiceDao.updateEntInv(updatedInvoiceDto);

                            transLog.insertTransLog(irpSessionContext,
                                                    irpSessionContext.getTransectionId(),
                                                    DBTablesNames.MCS_INVOICE,
                                                    "U",
                                                    "A",
                                                    GenServiceLayer.Standard.Util.TransLog.INVOICE_PROGRAM_IND,
													updatedInvoiceDto.getString());

                            // The "O" set here is what the supplement before image, logged later
                            // in this scope, shows as the prior state. The stored row receives
                            // state "I" from suppDto through updateSupplementFor.
                            currSupplementDto.setSuppStateInd("O");
                        }

                        // Only functions XFF and RWC change the from-supplement status, here to
                        // "R".
                        if (StringUtil.equalsIgnoreCaseOr(irpSessionContext.getIrpFunction(),
                                                        new string[]{ "XFF", "RWC" }))
                            updateFromSupplementStatus(irpSessionContext, "R");

                        List<McsDocumentRelIrpDto> mcsDocumentRelIrpDtoListNew = new List<McsDocumentRelIrpDto>();

                        // mcsDocumentRelIrpDtoList is read by the same index as
                        // mcsDocumentDtoList. It must have an entry for every document, in the
                        // same order.
                        for (int i = 0; i < mcsDocumentDtoList.Count; i++)
                        {
                            // Both current rows are read before any write, so the update branch
                            // can log them as before images. That branch uses curmDoRelIrpDto
                            // without a null check, so a document found here must also have its
                            // relation row.
                            McsDocumentDto curmDD = _mcsDocumentDao.getMcsDocumentDto(mcsDocumentDtoList[i].DocNbr);
                            McsDocumentRelIrpDto curmDoRelIrpDto = _mcsDocumentRelIrpDao.getMcsDocumentRelIrpDto(mcsDocumentDtoList[i].DocNbr);

                            // An unknown document number inserts both the document and its
                            // relation row. A known one updates both, each with before and after
                            // log rows, taken from the current database copies.
                            if (curmDD == null)
                            {
                                // Document and relation rows are logged with the BLANK program
                                // indicator, not INVOICE_PROGRAM_IND, which every other log call
                                // in this method uses.
                                _mcsDocumentDao.insertMcsDocumentDto(mcsDocumentDtoList[i]);
                                transLog.insertTransLog(irpSessionContext,
                                                        irpSessionContext.getTransectionId(),
                                                        DBTablesNames.MCS_DOCUMENT,
                                                        "I",
                                                        "A",
                                                        GenServiceLayer.Standard.Util.TransLog.BLANK,
                                                        mcsDocumentDtoList[i].getString());
                                // Copies the document number onto the relation row so that the
                                // inserted relation points at the document just stored.
                                mcsDocumentRelIrpDtoList[i].DocNbr = mcsDocumentDtoList[i].DocNbr;
                                _mcsDocumentRelIrpDao.insertMcsDocumentRelIrpDto(mcsDocumentRelIrpDtoList[i]);
                                transLog.insertTransLog(irpSessionContext,
                                        irpSessionContext.getTransectionId(),
                                        DBTablesNames.MCS_DOCUMENT_REL_IRP,
                                        "I",
                                        "A",
                                        GenServiceLayer.Standard.Util.TransLog.BLANK,
                                        mcsDocumentRelIrpDtoList[i].getString());
                                mcsDocumentRelIrpDtoListNew.Add(mcsDocumentRelIrpDtoList[i]);
                                logger.info("McsDocumentDto insert : " + mcsDocumentDtoList[i].getString());
                            }
                            else
                            {
                                transLog.insertTransLog(irpSessionContext,
                                        irpSessionContext.getTransectionId(),
                                        DBTablesNames.MCS_DOCUMENT,
                                        "U",
                                        "B",
                                        GenServiceLayer.Standard.Util.TransLog.BLANK,
                                        curmDD.getString());
                                // The update stores the caller's DTO, and the after image is
                                // logged from that same object. The before and after rows can
                                // therefore differ in any field the caller changed, not only the
                                // ones this method touches.
                                _mcsDocumentDao.updateMcsDocumentDto(mcsDocumentDtoList[i]);
                                transLog.insertTransLog(irpSessionContext,
                                                        irpSessionContext.getTransectionId(),
                                                        DBTablesNames.MCS_DOCUMENT,
                                                        "U",
                                                        "A",
                                                        GenServiceLayer.Standard.Util.TransLog.BLANK,
                                                        mcsDocumentDtoList[i].getString());
                                logger.info("McsDocumentDtoBefore : " + curmDD.getString() + " ,McsDocumentDtoAfter : " + mcsDocumentDtoList[i].getString());
                                transLog.insertTransLog(irpSessionContext,
                                                        irpSessionContext.getTransectionId(),
                                                        DBTablesNames.MCS_DOCUMENT_REL_IRP,
                                                        "U",
                                                        "B",
                                                        GenServiceLayer.Standard.Util.TransLog.BLANK,
                                                        curmDoRelIrpDto.getString());
                                _mcsDocumentRelIrpDao.updateMcsDocumentRelIrpDto(mcsDocumentRelIrpDtoList[i]);
                               
                                transLog.insertTransLog(irpSessionContext,
                                        irpSessionContext.getTransectionId(),
                                        DBTablesNames.MCS_DOCUMENT_REL_IRP,
                                        "U",
                                        "A",
                                        GenServiceLayer.Standard.Util.TransLog.BLANK,
                                        mcsDocumentRelIrpDtoList[i].getString());
                                mcsDocumentRelIrpDtoListNew.Add(mcsDocumentRelIrpDtoList[i]);
                            }
                        }
                        bool isDev = false;
                        // insertUpdateDocuments runs after the per-document loop and receives the
                        // same two document lists, the caller's DocumentsVo list and the
                        // scan-now-or-later choice. isDev is false on every call from here.
                        insertUpdateDocuments(allDocumetVos, mcsDocumentDtoList, irpSessionContext, mcsDocumentRelIrpDtoList, isDev, scanDocumentsNowOrLater);
                        // The "C" and "U" totals are the starting CAD and USD invoice sums.
                        // Supplement and NSF fees are added to them further down.
                        VehFeeSum = _vehicleFeeDao.getVehiclesFeesAllOne(
                            accountNo,
                            (short)fleetNo,
                            (short)fltExpCCYY,
                            (short)fltExpMM,
                            (short)suppNo,
                            "C", Constants.UtilSettings.VehicleWiseRefund);

                        VehFeeSumUsd = _vehicleFeeDao.getVehiclesFeesAllOne(
                            accountNo,
                            (short)fleetNo,
                            (short)fltExpCCYY,
                            (short)fltExpMM,
                            (short)suppNo,
                            "U", Constants.UtilSettings.VehicleWiseRefund);

                        string customType = Constants.UtilSettings.BaseJuris;
                        string VehicleWiseRefund = Constants.UtilSettings.VehicleWiseRefund;

                        // Per-vehicle refund rows are produced only when the VehicleWiseRefund
                        // setting is "Y" and the function is DEV, RWC or CMB.
                        if (VehicleWiseRefund == "Y")
                        {
                            if (StringUtil.equalsIgnoreCaseOr(irpSessionContext.getIrpFunction(),
                                                        new string[]{ "DEV", "RWC", "CMB" }))
                            {
                                // Each fee row returned here is handled on its own. Its CreditM is
                                // the only refund amount considered for that vehicle, and the
                                // vehicle id on the row links it to its vehicle supplement.
                                VehicleFeeDto[] vFeesAll = _vehicleFeeDao.getVehiclesFeesForRefundBilling(
                                    accountNo,
                                    (short)fleetNo,
                                    (short)fltExpCCYY,
                                    (short)fltExpMM,
                                    (short)suppNo);

                                for (int i = 0; i < vFeesAll.Length; i++)
                                {
                                    // A vehicle supplement is needed for every fee row. Its RegId,
                                    // VehId and SeqNo locate the registrant and the vehicle
                                    // record, and its delete reason later decides whether the
                                    // refund is DENIED or PENDING.
                                    VehicleSupplementDto vSupp = _vehicleSupplementDao.getVehicleSupplementDetails(
                                        accountNo,
                                        (short)fleetNo,
                                        (short)fltExpCCYY,
                                        (short)fltExpMM,
                                        (short)suppNo,
                                        vFeesAll[i].getVehId());
                                    // regDto may be null. The plate, TIN and unit fields are then
                                    // left unset on the refund row.
                                    RegistrantDto regDto = _registrantDao.fetchRegistrantDetails(vSupp.getRegId());
                                    VehicleDto vehDto = _vehicleDao.fetchVehicleDetails(vSupp.getVehId(), vSupp.getSeqNo());

                                    // Vehicles with no vehicle record are skipped without a refund
                                    // row.
                                    if (vehDto != null)
                                    {
                                        // These three values are reset for each fee row, so a
                                        // refund id, the update flag or an amount from one vehicle
                                        // never carries into the next.
                                        int newRefundTransId = 0;
                                        bool isUpdate = false;
                                        decimal vRefundM = 0.00M;

                                        // The existing refund row is looked up by the VIN
                                        // converted to an int. A found row is updated, and its
                                        // refund transaction id is reused.
                                        VehicleRefundFeeDto vRefundDto = _iRefundTransQueryService.searchVehicleRefundFeeDto(
                                            accountNo,
                                            (short)fleetNo, (short)fltExpCCYY, (short)fltExpMM, (short)suppNo,
                                            StringUtil.ConvertToInt(vehDto.getVin()));

                                        if (vRefundDto == null)
                                        {
                                            vRefundDto = new VehicleRefundFeeDto();
                                            // A new refund gets a fresh refund transaction id. The
                                            // same id keys both the vehicle refund row and the
                                            // refund transaction row below.
                                            newRefundTransId = _mcsRefundTransDao.getNewRefundTransId();

                                            vRefundDto.setRefundTrans(newRefundTransId);
                                            // The new refund row stores the trimmed VIN text. The
                                            // lookup above matched on the VIN after it was
                                            // converted to an int.
                                            vRefundDto.setVinInd(vehDto.getVin().Trim());
                                            vRefundDto.setAccountNo(accountNo);
                                            vRefundDto.setFleetNo((short)fleetNo);
                                            vRefundDto.setFltExpCcYy((short)fltExpCCYY);
                                            vRefundDto.setFltExpMm((short)fltExpMM);
                                            vRefundDto.setSupNo((short)suppNo);
                                        }
                                        else
                                        {
                                            isUpdate = true;
                                            newRefundTransId = vRefundDto.getRefundTrans();

                                            transLog.insertTransLog(irpSessionContext,
                                                    irpSessionContext.getTransectionId(),
                                                    DBTablesNames.MCS_IR_VEH_REFUND_FEE,
                                                    "U",
                                                    "B",
                                                    GenServiceLayer.Standard.Util.TransLog.INVOICE_PROGRAM_IND,
                                                    vRefundDto.getString());
                                        }

                                        // Every run resets the claim receipt date and the plate
                                        // return date to DateTime.MinValue, and sets the document
                                        // type to "N", on both new and existing rows.
                                        vRefundDto.SetClaimReceiptDate(DateTime.MinValue);
                                        vRefundDto.setDocTypeInd("N");                                        
                                        vRefundDto.setLastUpdTs(System.DateTime.Now);
                                        vRefundDto.setLastUpdUserId(irpSessionContext.getUserId());
                                        vRefundDto.OfficeId = irpSessionContext.OfficeId;
                                        // Example: a CreditM of 75.00 writes both refund rows with
                                        // a refund amount of 75.00. A CreditM of 0.00 or below
                                        // writes neither, although the DTO fields above are still
                                        // set in memory.
                                        vRefundM = vFeesAll[i].CreditM;

                                        if (regDto != null)
                                        {
                                            vRefundDto.setPlateNbr(regDto.getPlateNbr());
                                            vRefundDto.setPlateType(regDto.getPlateType());
                                            vRefundDto.setTin(regDto.getTin());
                                            vRefundDto.setUnitNbr(regDto.getUnitNo());
                                        }

                                        vRefundDto.setPlateReturnDate(DateTime.MinValue);
                                        

                                        // Nothing is written unless the vehicle's credit is
                                        // positive. A zero or negative credit leaves any existing
                                        // refund rows as they are.
                                        if (vRefundM > 0.00M)
                                        {
                                            if (!isUpdate)
                                            {
                                                // For a new refund, the vehicle refund row is
                                                // inserted first and the refund transaction row with
                                                // the same id second. Each is followed by its insert
                                                // after image.
                                                _mcsRefundTransDao.insertVehicleRefundFeeDto(vRefundDto);
                                                transLog.insertTransLog(irpSessionContext,
                                                        irpSessionContext.getTransectionId(),
                                                        DBTablesNames.MCS_IR_VEH_REFUND_FEE,
                                                        "I",
                                                        "A",
                                                        GenServiceLayer.Standard.Util.TransLog.INVOICE_PROGRAM_IND,
                                                        vRefundDto.getString());
                                            }
                                            else
                                            {
                                                // An existing vehicle refund row is rewritten
                                                // through UpdateForRefundDeleteVehicle, with the
                                                // reset dates, the "N" document type, the current
                                                // user and office, and the plate, type, TIN and unit
                                                // from the registrant when one was found.
                                                _mcsRefundTransDao.UpdateForRefundDeleteVehicle(vRefundDto);
                                                transLog.insertTransLog(irpSessionContext,
                                                        irpSessionContext.getTransectionId(),
                                                        DBTablesNames.MCS_IR_VEH_REFUND_FEE,
                                                        "U",
                                                        "A",
                                                        GenServiceLayer.Standard.Util.TransLog.INVOICE_PROGRAM_IND,
                                                        vRefundDto.getString());
                                            }                                            

                                            Utility.Standard.Dto.Enterprise.McsRefundTransDto mcsRefundTransDto  = null;

                                            if (isUpdate)
                                            {
                                                // The existing refund transaction is read by the
                                                // reused id. Its stored values are then logged as
                                                // the before image before the setters below
                                                // overwrite them in memory.
                                                mcsRefundTransDto = _mcsRefundTransDao.getMcsRefundTransDto(newRefundTransId);

                                                transLog.insertTransLog(irpSessionContext,
                                                        irpSessionContext.getTransectionId(),
                                                        DBTablesNames.MCS_IR_REF_TRANS,
                                                        "U",
                                                        "B",
                                                        GenServiceLayer.Standard.Util.TransLog.INVOICE_PROGRAM_IND,
                                                        mcsRefundTransDto.getString());
                                            }
                                            else
                                            {
                                                mcsRefundTransDto = new Utility.Standard.Dto.Enterprise.McsRefundTransDto();
                                                mcsRefundTransDto.setRefundTrans(newRefundTransId);
                                            }
                                           
                                            // New and reused refund transactions alike get
                                            // financial transaction 0, a single-space approver id,
                                            // an empty warrant number and refund type "V". Any
                                            // previous values on a reused row are replaced.
                                            mcsRefundTransDto.setFinancialTrans(0);
                                            mcsRefundTransDto.setRefundM(Convert.ToDecimal(vRefundM));
                                            mcsRefundTransDto.setRefundAppvUserid(" ");
                                            mcsRefundTransDto.setWarrantNbr("");
                                            mcsRefundTransDto.setRefundTypeInd("V");                                            

                                            // Delete reasons O, I, L and N give a DENIED refund
                                            // status. Any other reason gives PENDING, and only
                                            // those pending amounts accumulate into dNigVeh.
                                            if (StringUtil.equalsIgnoreCaseOr(vSupp.getDelReasonInd(),
                                                    new string[]{"O", "I", "L", "N"}))
                                            {
                                                // The status stored is the table code returned for
                                                // the RFNDSTS entry, not the literal DENIED or
                                                // PENDING text used to look it up.
                                                CodeTableDto codeTableDto = _codeTableDao.getCodeTableCd("RFNDSTS", "DENIED");
                                                mcsRefundTransDto.setRefundStatusInd(codeTableDto.getTableCode());
                                            }
                                            else
                                            {
                                                CodeTableDto codeTableDto = _codeTableDao.getCodeTableCd("RFNDSTS", "PENDING");
                                                mcsRefundTransDto.setRefundStatusInd(codeTableDto.getTableCode());
                                                dNigVeh += vRefundM;
                                            }

                                            // The status date uses today's date with no time part.
                                            // The create and update timestamps use the current
                                            // time.
                                            mcsRefundTransDto.setRefundStatusDt(System.DateTime.Today);
                                            mcsRefundTransDto.setCreateTs(System.DateTime.Now);
                                            mcsRefundTransDto.setCreateUserid(irpSessionContext.getUserId());
                                            mcsRefundTransDto.setLastUpdTs(System.DateTime.Now);
                                            mcsRefundTransDto.OfficeId = irpSessionContext.OfficeId;
                                            // Only DEV and CMB tag the refund transaction as DEV.
                                            // RWC leaves TransTypeInd as it was.
                                            if (StringUtil.equalsIgnoreCaseOr(irpSessionContext.getIrpFunction(), new string[]{ "DEV", "CMB" }))
                                                mcsRefundTransDto.TransTypeInd = "DEV";

                                            mcsRefundTransDto.setLastUpdUserid(irpSessionContext.getUserId());

                                            if (!isUpdate)
                                            {
                                                _mcsRefundTransDao.insertMcsRefundTransDto(mcsRefundTransDto);
                                                transLog.insertTransLog(irpSessionContext,
                                                        irpSessionContext.getTransectionId(),
                                                        DBTablesNames.MCS_REFUND_TRANS,
                                                        "I",
                                                        "A",
                                                        GenServiceLayer.Standard.Util.TransLog.INVOICE_PROGRAM_IND,
                                                        mcsRefundTransDto.getString()); 
                                            }
                                            else
                                            {
                                                _mcsRefundTransDao.updateMcsRefundTransDto(mcsRefundTransDto);
                                                transLog.insertTransLog(irpSessionContext,
                                                        irpSessionContext.getTransectionId(),
                                                        DBTablesNames.MCS_IR_REF_TRANS,
                                                        "U",
                                                        "A",
                                                        GenServiceLayer.Standard.Util.TransLog.INVOICE_PROGRAM_IND,
                                                        mcsRefundTransDto.getString());
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        // Builds the supplement fee rows and the denial fee rows. Either call can
                        // add errors to irpErrors, which are checked right after.
                        List<SuppFeeDto> suppFees = convertVehicleSupFeeDataIntoSuppFee(irpSessionContext, suppDto, shippingFee, overrideSupfeeDto, adjMailingFee,FeetypePairs);
                        List<SuppFeeDto> denialsSuppFeeDto = getDenialSuppFeeDto(irpSessionContext, suppDto, overrideSupfeeDto, irpErrors);

                        // Returning here disposes the scope without Complete, so the document and
                        // refund writes above are rolled back.
                        if (Constants.AppUtil.extractErrors(irpErrors) != null)
                        {
                            return irpErrors;
                        }

                        // Denial fees are appended after the regular fees, so both kinds go
                        // through the same update-or-insert loop and are summed together after the
                        // re-read.
                        suppFees.AddRange(denialsSuppFeeDto);
                        // Upsert: if the update touches zero rows, the fee is inserted instead.
                        for (int i = 0; suppFees != null && i < suppFees.Count; i++)
                        {
                            // These supplement fee writes add no transaction-log rows. Inside this
                            // scope they rely on the scope itself being completed or rolled back.
                            if (_suppFeeDao.updateSupplementFee(suppFees[i]) == 0)
                            {
                                _suppFeeDao.insertSupplementFee(suppFees[i]);
                            }
                        }

                        // Re-reads every stored fee for the supplement, including rows that
                        // existed before this call, so the CAD sum covers all of them.
                        suppFees = _suppFeeDao.getSuppFeeFor(suppDto.getAccountNbr(),
                                                                        suppDto.getFltNbr(),
                                                                        suppDto.getFltExpCcYy(),
                                                                        suppDto.getFltExpMm(),
                                                                        suppDto.getSuppNbr());

                        // AdmFeeM, not OriFeeM, is summed, so each fee counts at its charged
                        // amount. Example: vehicle fees of 500.00 plus stored fees of 20.00 and
                        // 5.00 give a CAD sum of 525.00 before the tag credit is taken off.
                        for (int i = 0; suppFees != null && i < suppFees.Count; i++)
                        {
                            VehFeeSum += suppFees[i].getAdmFeeM();
                        }

                        decimal creditDocumentAmount = _vehicleFeeDao.getTagCreditAmount(accountNo,
                        (short)fleetNo,
                        (short)fltExpMM,
                        (short)fltExpCCYY,
                        (short)suppNo);
                        // The tag credit only reduces a positive CAD sum, and never below zero.
                        // For example, a sum of 200.00 with a credit of 50.00 gives 150.00, and a
                        // sum of 120.00 with a credit of 150.00 gives 0.00.
                        if (creditDocumentAmount > 0)
                        {
                            if (VehFeeSum > 0)
                            {
                                if (VehFeeSum - creditDocumentAmount >= 0)
                                {
                                    VehFeeSum = VehFeeSum - creditDocumentAmount;
                                }
                                else
                                {
                                    VehFeeSum = 0.00M;
                                }
                            }
                        }

                        // A single NSF fee row in USD, keyed by account, fleet, expiry and
                        // supplement with fee type "NSF".
                        List<McsIrSupFeeUsdDto> suppFeeUsd = new List<McsIrSupFeeUsdDto>();
                        // Exactly one NSF row is built, so the update loop over suppFeeUsd runs
                        // once. AdmFeeM and OriFeeM both take nsfUSDFees as passed in, and the
                        // waive flag is always "N".
                        McsIrSupFeeUsdDto fees = new McsIrSupFeeUsdDto();
                        fees.AccountNbr = accountNo;
                        fees.FlNbr = Convert.ToInt16(fleetNo);
                        fees.FlExpCcyy = Convert.ToInt16(fltExpCCYY);
                        fees.FlExpMm = Convert.ToInt16(fltExpMM);
                        fees.SupNbr = Convert.ToInt16(suppNo);
                        fees.AdmFeeType = "NSF";
                        // OfficeId on the NSF row comes from suppDto. Most other rows in this
                        // method take the office from the session context.
                        fees.OfficeId = suppDto.OfficeId;
                        fees.AdmFeeM = nsfUSDFees;
                        fees.OriFeeM = nsfUSDFees;
                        fees.LastUpdTs = DateTime.Now;
                        fees.LastUpdUserid = irpSessionContext.getUserId();
                        fees.WaiveF = "N";                        
                        suppFeeUsd.Add(fees);
                        // The stored NSF row is read before the update, so its getString still
                        // shows the old values when the before image is logged after the update
                        // has run.
                        var mcsIrsupFeeUsd = _mcsIrSupFeeUsdDao.getMcsIrSupFeeUsdDto(fees.AccountNbr, fees.AdmFeeType, fees.FlExpCcyy, fees.FlExpMm, fees.FlNbr, fees.SupNbr);
                        for (int i = 0; suppFeeUsd != null && i < suppFeeUsd.Count; i++)
                        {
                            // When the update touches a row, the existing NSF row takes nsfUSDFees
                            // even if that is 0.00. The check for an amount above zero applies
                            // only to inserts. Example: a stored 25.00 with nsfUSDFees 0.00 is
                            // updated to 0.00.
                            if (_mcsIrSupFeeUsdDao.updateMcsIrSupFeeUsdDto(suppFeeUsd[i]) == 0)
                            {
                                // When no row exists, a new NSF row is inserted only for an amount
                                // above zero, so a zero NSF fee creates no row.
                                if (suppFeeUsd[i].AdmFeeM > 0.00M)
                                {
                                    _mcsIrSupFeeUsdDao.insertMcsIrSupFeeUsdDto(suppFeeUsd[i]);
                                    transLog.insertTransLog(irpSessionContext,
                                            irpSessionContext.getTransectionId(),
                                            DBTablesNames.MCS_IR_SUP_FEE_USD,
                                            "I",
                                            "A",
                                            GenServiceLayer.Standard.Util.TransLog.INVOICE_PROGRAM_IND,
                                            suppFeeUsd[i].getString());
                                }
                            }
                            else if (_mcsIrSupFeeUsdDao.updateMcsIrSupFeeUsdDto(suppFeeUsd[i]) > 0)
                            {
                                transLog.insertTransLog(irpSessionContext,
                                           irpSessionContext.getTransectionId(),
                                           DBTablesNames.MCS_IR_SUP_FEE_USD,
                                           "I",
                                           "A",
                                           GenServiceLayer.Standard.Util.TransLog.INVOICE_PROGRAM_IND,
                                           suppFeeUsd[i].getString());
                            transLog.insertTransLog(irpSessionContext,
                                                    irpSessionContext.getTransectionId(),
                                                    DBTablesNames.MCS_IR_SUP_FEE_USD,
                                                    "U",
                                                    "B",
                                                    GenServiceLayer.Standard.Util.TransLog.INVOICE_PROGRAM_IND,
                                                    mcsIrsupFeeUsd.getString());
                                transLog.insertTransLog(irpSessionContext,
                                                       irpSessionContext.getTransectionId(),
                                                       DBTablesNames.MCS_IR_SUP_FEE_USD,
                                                       "U",
                                                       "A",
                                                       GenServiceLayer.Standard.Util.TransLog.INVOICE_PROGRAM_IND,
                                                       suppFeeUsd[i].getString());

                            }
                        }

                        // Re-reads the stored NSF rows so the USD sum reflects what is now in the
                        // table.
                        suppFeeUsd = _mcsIrSupFeeUsdDao.getMcsIrSupFeeUsdDtos(suppDto.getAccountNbr(),
                                                                            "NSF",
                                                                            suppDto.getFltExpCcYy(),
                                                                            suppDto.getFltExpMm(),
                                                                            suppDto.getFltNbr(),
                                                                            suppDto.getSuppNbr());

                        // Example: vehicle USD fees of 300.00 plus a stored NSF row of 25.00 give
                        // a USD sum of 325.00.
                        for (int i = 0; suppFeeUsd != null && i < suppFeeUsd.Count; i++)
                        {
                            VehFeeSumUsd += suppFeeUsd[i].AdmFeeM;
                        }

                        // The caller's entInvDto becomes the new invoice. Its number and status
                        // "I" are set here. Its other fields, such as the adjustment amounts,
                        // description and last-update user and time, are stored as the caller
                        // filled them.
                        entInvDto.setInvoiceNo(newInvoiceNo);
                        entInvDto.setInvoiceStatus("I");
                        // The manual CAD adjustment on the invoice is folded into the CAD total
                        // before the amounts are stored.
                        VehFeeSum += Convert.ToDecimal(entInvDto.InvoiceAdjAmtCad);
                        
                        // Example: a CAD sum of 475.00 with InvoiceAdjAmtCad of -10.00 stores
                        // 465.00 as both the original and the due CAD amount. No USD adjustment is
                        // added in this scope, so the USD amounts are the vehicle and NSF sum
                        // alone.
                        entInvDto.OriginalInvoiceAmtCad = Convert.ToDecimal(VehFeeSum);
                        entInvDto.OriginalInvoiceAmtUsd = VehFeeSumUsd;
                        // The rounded USD due rounds halves away from zero. For example, 10.50
                        // gives 11 and -10.50 gives -11.
                        entInvDto.InvoiceAmtDueRoundedUsd = Math.Round(VehFeeSumUsd, MidpointRounding.AwayFromZero);
                        entInvDto.InvoiceAmtDueCad = Convert.ToDecimal(VehFeeSum);
                        entInvDto.InvoiceAmtDueUsd = VehFeeSumUsd;
                        entInvDto.OfficeId = irpSessionContext.OfficeId;
                        // The invoice takes suppDto's session number as it stands at this point.
                        // The fallback to the session context's number comes after the insert and
                        // changes only the supplement.
                        entInvDto.SessionNbr = suppDto.SessionNbr;
                        // insertInv is the only insert of this invoice in the method. The non-ON
                        // path later changes the same row through updateEntInv.
                        _entInvoiceDao.insertInv(entInvDto);

                        transLog.insertTransLog(irpSessionContext,
                                                irpSessionContext.getTransectionId(),
                                                DBTablesNames.MCS_INVOICE,
                                                "I",
                                                "A",
                                                GenServiceLayer.Standard.Util.TransLog.INVOICE_PROGRAM_IND,
												entInvDto.getString());
                        // The previous-invoice date and number are set only the first time, while
                        // the date is still DateTime.MinValue. Later invoices keep the first
                        // values.
                        if (!(currSupplementDto.getPrevInvDate() != DateTime.MinValue))
                        {
                            // The previous invoice date stored is the invoice date carried by
                            // suppDto, not the current time.
                            currSupplementDto.setPrevInvDate(suppDto.getInvoiceD());
                            currSupplementDto.setPrevInvNo(newInvoiceNo);
                        }

                        // A session number of zero or less is taken from the session context.
                        if (!(suppDto.getSessionNbr() > 0))
                        {
                            suppDto.setSessionNbr(Convert.ToInt32(irpSessionContext.getSessionNbr()));
                        }
                        currSupplementDto.setBillReceiptD(suppDto.getBillReceiptD());

                        // The supplement before image is taken from currSupplementDto, which by
                        // now includes the in-memory changes made earlier in this scope: state "O"
                        // for a finished supplement, the previous-invoice fields and the bill
                        // receipt date.
                        transLog.insertTransLog(irpSessionContext,
                                                irpSessionContext.getTransectionId(),
                                                DBTablesNames.MCS_IR_SUP,
                                                "U",
                                                "B",
                                                GenServiceLayer.Standard.Util.TransLog.INVOICE_PROGRAM_IND,
                                                currSupplementDto.getString());
                        // State "I", the invoice number and the session's invoice number must be
                        // set here, before later steps read them. The INVOICE batch activity uses
                        // irpSessionContext.Invoicenumber, and the first payment-plan row copies
                        // suppDto.InvoiceNbrInd.
                        suppDto.setSuppStateInd("I");
                        suppDto.setInvoiceNbrInd(newInvoiceNo);
                        irpSessionContext.setInvoicenumber(newInvoiceNo);

                        if (!(suppDto.getPrevInvDate() != DateTime.MinValue))
                        {
                            suppDto.setPrevInvNo(newInvoiceNo);
                            suppDto.setPrevInvDate(suppDto.getInvoiceD());
                        }
                        suppDto.setLastUpdUserId(irpSessionContext.getUserId());
                        suppDto.setLastUpdTs(System.DateTime.Now);
                        suppDto.OfficeId = irpSessionContext.OfficeId;
                        // The pickup location and electronic delivery type are copied from the
                        // stored supplement. updateSupplementFor therefore writes back the stored
                        // values, not whatever suppDto carried for them.
                        suppDto.PickupLocation = currSupplementDto.PickupLocation;
                        suppDto.ElecDeliveryType = currSupplementDto.ElecDeliveryType;

                        // The two half-year amounts come back by ref. A negative first half is
                        // stored as 0.00, while the second half is stored unchanged.
                        getHalfPaymentAmounts(irpSessionContext, ref amtPaid, ref amt2);
                        // Example: half-year amounts of -20.00 and 150.00 are stored as 0.00 and
                        // 150.00.
                        if (amtPaid < 0)
                        {
                            amtPaid = 0.00M;
                        }
                        suppDto.setFirstHalfYrM(amtPaid);
                        suppDto.setSecondHaldYrM(amt2);
                        // updateSupplementFor writes suppDto, so every change made to it up to
                        // here is stored together: state, invoice number, previous-invoice fields,
                        // session fallback, last-update fields and half-year amounts.
                        _supplementDao.updateSupplementFor(suppDto);

                        transLog.insertTransLog(irpSessionContext,
                                                irpSessionContext.getTransectionId(),
                                                DBTablesNames.MCS_IR_SUP,
                                                "U",
                                                "A",
                                                GenServiceLayer.Standard.Util.TransLog.INVOICE_PROGRAM_IND,
                                                suppDto.getString());

                        // The vehicle supplements are read after the supplement update. Each one
                        // drives the renewal carry-over and, when the base jurisdiction is ON, the
                        // fleet-vehicle write in this loop.
                        VehicleSupplementDto[] vehicleSupplementDtos = _vehicleSupplementDao.fetchVehicleSuppDetails(
                            accountNo,
                            (short)fleetNo,
                            (short)fltExpCCYY,
                            (short)fltExpMM,
                            (short)suppNo);
                        // ren is decided once for the whole loop. If there is no renewal
                        // supplement, or it is in any state other than "O", the carry-over is
                        // skipped for every vehicle.
                        bool ren = false;
                        // The renewal-year supplement is supplement 0 of the next expiry year
                        // (CCYY + 1). Vehicle changes are carried over only while it is in state
                        // "O".
                        SupplementDto renSup = _supplementDao.getSupplement(accountNo, (short)fleetNo, (short)(fltExpCCYY + 1), (short)fltExpMM, 0);
                        if (renSup != null && StringUtil.equalsIgnoreCaseOr(renSup.getSuppStateInd(), new string[] { "O" }))
                        {
                            ren = true;
                        }
						for (int i = 0; vehicleSupplementDtos != null && i < vehicleSupplementDtos.Length; i++)
                        {
                            sStmt = SerializationUtil.InvokeMethods(vehicleSupplementDtos[i]);
                            // Each vehicle logs under its own copy of the session so that the
                            // shared context is not changed by the loop.
                            SessionContext sessionContext = new SessionContext(irpSessionContext);
                            int accNo = vehicleSupplementDtos[i].getAccountNo();
                            short fleNo = vehicleSupplementDtos[i].getFleetNo();
                            short flMm = vehicleSupplementDtos[i].getFltExpMm();
                            short flCcyy = vehicleSupplementDtos[i].getFltExpCcYy();
                            int seqNo = vehicleSupplementDtos[i].getSeqNo();
                            int vehId = vehicleSupplementDtos[i].getVehId();
                            string vehSrvType = vehicleSupplementDtos[i].getSrvcTypeInd();
							VehicleDto vehicleDto = _vehicleDao.fetchVehicleDetails(vehicleSupplementDtos[i].getVehId(),
                                                                                                      vehicleSupplementDtos[i].getSeqNo());

                            // rDtoNew is fetched for every vehicle, but only the CVF, CVN and DEV
                            // carry-over branches use it.
                            RegistrantDto rDtoNew = _registrantDao.fetchRegistrantDetails(vehicleSupplementDtos[i].getRegId());

							// Carry-over into the open renewal year. AVE adds the vehicle there
							// only if it is absent. CVF and CVN amend it, and DEV deletes it, only
							// if it is already present.
							if (ren)
							{
								// Only AVE, CVF, CVN and DEV have carry-over branches. Any other
								// function leaves the renewal year untouched and goes straight to
								// the fleet-vehicle part of the loop.
								if (StringUtil.equalsIgnoreCase(irpSessionContext.getIrpFunction(), "AVE"))
								{
									// The presence check looks up the same vehicle id in
									// supplement 0 of the next expiry year, with the fleet and
									// expiry month unchanged.
									VehicleSupplementDto tVehYs = _vehicleSupplementDao.getVehicleSupplementDetails(accountNo, (short)fleetNo, (short)(fltExpCCYY + 1), (short)fltExpMM, 0, vehId);
									if (tVehYs == null)
									{
										// The carried-over change is logged under the renewal
										// supplement's session and its earlier service transaction
										// id, not under the current one.
										int oldTransId = _serviceTransDao.getOldServiceTransId(renSup.getSessionNbr());
										// For AVE, the copied vehicle supplement changes only its
										// effective date. The renewal year and supplement number
										// go onto cltSess, not onto newYrVs as they do in the CVF,
										// CVN and DEV branches.
										VehicleSupplementDto newYrVs = new VehicleSupplementDto(vehicleSupplementDtos[i]);
										newYrVs.setVehSupEffDt(renSup.getSuppEffDate());
										SessionContext cltSess = new SessionContext(irpSessionContext);
										cltSess.setTransectionId(oldTransId);
										cltSess.setSessionNbr(renSup.getSessionNbr());
										cltSess.setFleetExpCcYy(renSup.getFltExpCcYy());
										cltSess.setSupplementNbr(renSup.getSuppNbr());
										// Each carried action passes the renewal supplement's type
										// as the function and a fixed action name through
										// setVehSupp: AVE, CVF (for both CVF and CVN) or DEV.
										cltSess.setIrpFunction(renSup.getSuppTypeInd());
										cltSess.setVehSupp("AVE");
										// sessionDocumentVo is passed on only in this AVE branch.
										_iSupplementCommandService.transferVehicleToNewYear(cltSess, newYrVs, sessionDocumentVo);
									}
								}
								else if (StringUtil.equalsIgnoreCaseOr(irpSessionContext.getIrpFunction(), new string[] { "CVF", "CVN" }))
								{
									VehicleSupplementDto tVehYs = _vehicleSupplementDao.getVehicleSupplementDetails(accountNo, (short)fleetNo, (short)(fltExpCCYY + 1), (short)fltExpMM, 0, vehId);
									if (tVehYs != null)
									{
										int oldTransId = _serviceTransDao.getOldServiceTransId(renSup.getSessionNbr());
										VehicleSupplementDto newYrVs = new VehicleSupplementDto(vehicleSupplementDtos[i]);
										newYrVs.setVehSupEffDt(renSup.getSuppEffDate());
										newYrVs.setFltExpCcYy(renSup.getFltExpCcYy());
										newYrVs.setSupNo(renSup.getSuppNbr());
										// rDtoNew takes the renewal year only in memory before it
										// goes to amfSupplementForRenewal.
										rDtoNew.setFltExpCcYy(renSup.getFltExpCcYy());


										SessionContext cltSess = new SessionContext(irpSessionContext);
										cltSess.setTransectionId(oldTransId);
										cltSess.setSessionNbr(renSup.getSessionNbr());
										cltSess.setFleetExpCcYy(renSup.getFltExpCcYy());
										cltSess.setSupplementNbr(renSup.getSuppNbr());
										cltSess.setIrpFunction(renSup.getSuppTypeInd());
										cltSess.setVehSupp("CVF");
										List<DocumentsVo> lstDocs = new List<DocumentsVo>();
										VehicleSuppFeeDto vehSupFees = new VehicleSuppFeeDto();
										List<CommentDtoVO> commentDtoVOs = new List<CommentDtoVO>();
										// Empty comment and document lists, a new
										// VehicleSuppFeeDto, three nulls and an empty string are
										// passed, so the renewal amendment gets no comments,
										// documents or fee values from this method.
										_iVehicleCommandService.amfSupplementForRenewal(cltSess, vehicleDto, rDtoNew, newYrVs, vehSupFees, remoteAddr, commentDtoVOs, lstDocs, null,null,null,String.Empty);
									}
								}
								else if (StringUtil.equalsIgnoreCase(irpSessionContext.getIrpFunction(), "DEV"))
								{
									VehicleSupplementDto tVehYs = _vehicleSupplementDao.getVehicleSupplementDetails(accountNo, (short)fleetNo, (short)(fltExpCCYY + 1), (short)fltExpMM, 0, vehId);
									if (tVehYs != null)
									{
										int oldTransId = _serviceTransDao.getOldServiceTransId(renSup.getSessionNbr());
										VehicleSupplementDto newYrVs = new VehicleSupplementDto(vehicleSupplementDtos[i]);
										newYrVs.setVehSupEffDt(renSup.getSuppEffDate());
										newYrVs.setFltExpCcYy(renSup.getFltExpCcYy());
										newYrVs.setSupNo(renSup.getSuppNbr());
										// For a deletion the renewal vehicle is deleted as of the
										// renewal effective date. It is marked plate-returned only
										// when the registrant has a non-blank plate.
										newYrVs.setDelDt(renSup.getSuppEffDate());
										// Example: a plate of "   " trims to empty, so
										// PlateReturnedF keeps the value copied from the
										// current-year vehicle supplement.
										if (rDtoNew.getPlateNbr().Trim() != "")
										{
											newYrVs.setPlateReturnedF("Y");
										}

										SessionContext cltSess = new SessionContext(irpSessionContext);
										cltSess.setSessionNbr(renSup.getSessionNbr());
										cltSess.setTransectionId(oldTransId);
										cltSess.setFleetExpCcYy(renSup.getFltExpCcYy());
										cltSess.setSupplementNbr(renSup.getSuppNbr());
										cltSess.setIrpFunction(renSup.getSuppTypeInd());
										cltSess.setVehSupp("DEV");
										// irpErrors is passed on here. The error check ran
										// earlier, so anything added to it at this point does not
										// stop the rest of the billing.
										_iVehicleCommandService.devSupplementForRenewal(cltSess, vehicleDto, rDtoNew, newYrVs, remoteAddr, irpErrors);
									}
								}
							}

							// For RWC, vehicles whose service type is DEV are left out of the
							// fleet-vehicle update.
							if (irpSessionContext.getIrpFunction() == "RWC" && vehSrvType == "DEV") continue;
							// Other base jurisdictions than ON write the fleet vehicle in the per-vehicle loop further down
							// (the same rows, each vehicle in its own scope); written here too, every added vehicle was found
							// "already active" there and the billing backed out.
							if (!StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "ON")) continue;
							
							FleetVehicleDto fleetVehicleDto = new FleetVehicleDto();
                            fleetVehicleDto.setAccountNo(vehicleSupplementDtos[i].getAccountNo());
                            fleetVehicleDto.setFltNbr(vehicleSupplementDtos[i].getFleetNo());
                            fleetVehicleDto.setFltExpCcYy(vehicleSupplementDtos[i].getFltExpCcYy());
                            fleetVehicleDto.setFltExpMm(vehicleSupplementDtos[i].getFltExpMm());
                            fleetVehicleDto.setRegId(vehicleSupplementDtos[i].getRegId());
                            fleetVehicleDto.setSeqNo(vehicleSupplementDtos[i].getSeqNo());
                            fleetVehicleDto.setVehSrvcTs(vehicleSupplementDtos[i].getVehicleSrvcTs());
                            // The function DEV, or a service type of AXF, DEV or VCF, marks the
                            // fleet vehicle deleted. Every other case marks it active.
                            if (irpSessionContext.getIrpFunction().Equals("DEV") ||
                                StringUtil.equalsIgnoreCase(vehSrvType, "AXF") ||
                                StringUtil.equalsIgnoreCase(vehSrvType, "DEV"))
                            {
                                fleetVehicleDto.setVehStsInd(DEL_VEH_STS);
                            }
                            else if (StringUtil.equalsIgnoreCase(vehSrvType, "VCF"))
                            {
                                fleetVehicleDto.setVehStsInd(DEL_VEH_STS);
                            }
                            else
                            {
                                fleetVehicleDto.setVehStsInd(VEHCILE_STS);
                            }

                            // The fleet-vehicle timestamp and user come from entInvDto as the
                            // caller filled them. This method never sets those two fields on the
                            // invoice.
                            fleetVehicleDto.setLastUpdTs(entInvDto.getLastUpdTs());
                            fleetVehicleDto.setLastUpdUserId(entInvDto.getLastUpdUserId());
                            fleetVehicleDto.OfficeId = irpSessionContext.OfficeId;
                            fleetVehicleDto.setVehSrvcTs(vehicleSupplementDtos[i].getVehicleSrvcTs());
                            fleetVehicleDto.setVehId(vehicleSupplementDtos[i].getVehId());
                            // If there is no fleet-vehicle row, a deletion throws and an addition
                            // inserts. If a row exists, it is updated. The throw runs the back-out
                            // in the catch block.
                            FleetVehicleDto fleetVehicleDtotemp = _fleetVehicleDao.get(accNo, fleNo, flCcyy, flMm, vehId);
                            if (fleetVehicleDtotemp == null)
                            {
                                if (fleetVehicleDto.getVehStsInd().Trim() == DEL_VEH_STS)
                                {
                                    throw new Exception("The vehicle (VIN = '" + vehicleDto.getVin() +
                                                    "') can not be deleted. Because it is not found in the fleet.");
                                }
                                transLog.insertTransLog(sessionContext,
                                                        sessionContext.getTransectionId(),
                                                        DBTablesNames.MCS_IR_FL_VEH,
                                                        "I",
                                                        "A",
                                                        GenServiceLayer.Standard.Util.TransLog.INVOICE_PROGRAM_IND,
                                                        fleetVehicleDto.getString());
                                fleetVehicleDto.OfficeId = irpSessionContext.OfficeId;
                                _fleetVehicleDao.set(fleetVehicleDto);
                            }
                            else
                            {
                                // The status is unchanged from the stored one, so the same action
                                // is being repeated. Adding an active vehicle again, or deleting a
                                // deleted one again, throws.
                                if (fleetVehicleDto.getVehStsInd() == fleetVehicleDtotemp.getVehStsInd())
                                {
                                    if (StringUtil.equalsIgnoreCaseOr(vehicleSupplementDtos[i].getSrvcTypeInd(),
                                                new string[]{"AAC", "AFL", "AVE", "AXT", "AFT", "RWC", "RNC", "VCT"}))
                                    {
                                        if (fleetVehicleDto.getVehStsInd() == VEHCILE_STS)
                                        {
                                            throw new Exception("The vehicle (VIN = '" +
                                                            vehicleDto.getVin() + "') already active in this fleet.");
                                        }
                                    }
                                    else if (StringUtil.equalsIgnoreCaseOr(vehicleSupplementDtos[i].getSrvcTypeInd(),
                                                new string[]{"DEV", "AXF"}))
                                    {
                                        if (fleetVehicleDto.getVehStsInd() == DEL_VEH_STS)
                                        {
                                            throw new Exception("The vehicle (VIN = '" +
                                                            vehicleDto.getVin() + "') already deleted in this fleet.");
                                        }
                                    }
                                }
                                // Both images are logged before the update call, so the log
                                // already holds them if the update throws.
                                transLog.insertTransLog(sessionContext,
                                                        sessionContext.getTransectionId(),
                                                        DBTablesNames.MCS_IR_FL_VEH,
                                                        "U",
                                                        "B",
                                                        GenServiceLayer.Standard.Util.TransLog.INVOICE_PROGRAM_IND,
                                                        fleetVehicleDtotemp.getString());

                                transLog.insertTransLog(sessionContext,
                                                        sessionContext.getTransectionId(),
                                                        DBTablesNames.MCS_IR_FL_VEH,
                                                        "U",
                                                        "A",
                                                        GenServiceLayer.Standard.Util.TransLog.INVOICE_PROGRAM_IND,
                                                        fleetVehicleDto.getString());
                                _fleetVehicleDao.update(fleetVehicleDto);
                            }
                            // For XFF, the vehicle is also marked deleted in the fleet it was
                            // transferred from. If that source row is already deleted, the call
                            // throws.
                            if (irpSessionContext.getIrpFunction().Equals("XFF"))
                            {
                                // Vehicle transfer
                                FleetVehicleDto fleetVehicl = new FleetVehicleDto();
                                // The source row is read with the vehicle supplement's
                                // transfer-from account, fleet and expiry. When there is no source
                                // row, the source fleet is left as it is and nothing is logged for
                                // it.
                                FleetVehicleDto fvFrm = _fleetVehicleDao.get(vehicleSupplementDtos[i].getTfrFrmAcNbr(),
                                                                            vehicleSupplementDtos[i].getTfrFrmFleetNbr(),
                                                                            vehicleSupplementDtos[i].getTfrFrmFleetCcYy(),
                                                                            vehicleSupplementDtos[i].getTfrFrmFleetMm(),
                                                                            vehicleSupplementDtos[i].getVehId());
                                if (fvFrm != null)
                                {
                                    if (fvFrm.getVehStsInd() == DEL_VEH_STS)
                                    {
                                        throw new Exception("The vehicle (VIN = '" + vehicleDto.getVin() + "') already deleted.");
                                    }
                                    fleetVehicl.setAccountNo(vehicleSupplementDtos[i].getTfrFrmAcNbr());
                                    fleetVehicl.setFltNbr(vehicleSupplementDtos[i].getTfrFrmFleetNbr());
                                    fleetVehicl.setFltExpCcYy(vehicleSupplementDtos[i].getTfrFrmFleetCcYy());
                                    fleetVehicl.setFltExpMm(vehicleSupplementDtos[i].getTfrFrmFleetMm());
                                    // The source row keeps its own registrant and sequence number.
                                    // Only the status, the last-update user and time, the office
                                    // and the service timestamp change.
                                    fleetVehicl.setRegId(fvFrm.getRegId());
                                    fleetVehicl.setSeqNo(fvFrm.getSeqNo());
                                    fleetVehicl.setLastUpdTs(entInvDto.getLastUpdTs());
                                    fleetVehicl.setLastUpdUserId(entInvDto.getLastUpdUserId());
                                    fleetVehicl.OfficeId = irpSessionContext.OfficeId;
                                    fleetVehicl.setVehSrvcTs(vehicleSupplementDtos[i].getVehicleSrvcTs());
                                    fleetVehicl.setVehStsInd(DEL_VEH_STS);
                                    fleetVehicl.setVehId(fleetVehicleDto.getVehId());

                                    transLog.insertTransLog(sessionContext,
                                                            sessionContext.getTransectionId(),
                                                            DBTablesNames.MCS_IR_FL_VEH,
                                                            "U",
                                                            "B",
                                                            GenServiceLayer.Standard.Util.TransLog.INVOICE_PROGRAM_IND,
                                                            fvFrm.getString());

                                    transLog.insertTransLog(sessionContext,
                                                            sessionContext.getTransectionId(),
                                                            DBTablesNames.MCS_IR_FL_VEH,
                                                            "U",
                                                            "A",
                                                            GenServiceLayer.Standard.Util.TransLog.INVOICE_PROGRAM_IND,
                                                            fleetVehicl.getString());
                                    _fleetVehicleDao.update(fleetVehicl);
                                }
                            }

                        }

                        // acc is fetched, but nothing in this method reads it.
                        AccountDto acc = _accountDao.fetchAccount(irpSessionContext.getAccountNumber());

                        // Temporary authority is assigned from the invoice only when
                        // IsTAGenerateFromInvoice is set.
                        if (Constants.IsTAGenerateFromInvoice)
                            _iPaymentCommandService.assignTvr(irpSessionContext, "", "", null);

                        string userId = irpSessionContext.getUserId();
                        string locationId = irpSessionContext.getOfficeId();
                        string workStationId = irpSessionContext.getWorkstationId();
                        // transAcctNbr and transPaymentNbr are -1 for every comment call in this
                        // method.
                        int transAcctNbr = -1;
                        int transPaymentNbr = -1;
                        // Each comment list is written under its own category code: INVMA, INVFO,
                        // INVCH or INV. Null or empty lists are skipped. Only manual-adjustment
                        // comments also add a MANUAL ADJUSTMENT activity entry.
                        if (IMcommentList != null && IMcommentList.Count > 0)
                        {
                            _iCommentCommandService.insertupdateCommentDto(AppType.IRP,
                                    irpSessionContext,
                                    IMcommentList,
                                    transAcctNbr,
                                    transPaymentNbr,
                                    "INVMA",
                                    GenServiceLayer.Standard.Util.TransLog.INVOICE_PROGRAM_IND);
                             // The MANUAL ADJUSTMENT entry uses the fleet app type chosen by
                             // IsIntrastateFleet. The INVOICE batch entry below uses AppType.IRP.
                             activityLog.addActivityToLog(Constants.AppUtil.getFleetAppType(
                                                    irpSessionContext.IsIntrastateFleet),
                                                    userId,
                                                    irpSessionContext.getOfficeId(),
                                                    irpSessionContext.getWorkstationId(),
                                                    remoteAddr,
                                                    "MANUAL ADJUSTMENT",
                                                    suppDto.AccountNbr,
                                                    suppDto.FltNbr,
                                                    suppDto.FltExpCcYy,
                                                    suppDto.FltExpMm,
                                                    suppDto.SuppNbr,
                                                    0, "", irpSessionContext);
                        }

                        if (IFcommentList != null && IFcommentList.Count > 0)
                        {
                            _iCommentCommandService.insertupdateCommentDto(AppType.IRP,
                                    irpSessionContext,
                                    IFcommentList,
                                    transAcctNbr,
                                    transPaymentNbr,
                                    "INVFO",
                                    GenServiceLayer.Standard.Util.TransLog.INVOICE_PROGRAM_IND);
                        }

                        if (CHcommentList != null && CHcommentList.Count > 0)
                        {
                            _iCommentCommandService.insertupdateCommentDto(AppType.IRP,
                                    irpSessionContext,
                                    CHcommentList,
                                    transAcctNbr,
                                    transPaymentNbr,
                                    "INVCH",
                                    GenServiceLayer.Standard.Util.TransLog.INVOICE_PROGRAM_IND);
                        }

                        if (IcommentList != null && IcommentList.Count > 0)
                        {
                            _iCommentCommandService.insertupdateCommentDto(AppType.IRP,
                                    irpSessionContext,
                                    IcommentList,
                                    transAcctNbr,
                                    transPaymentNbr,
                                    "INV",
                                    GenServiceLayer.Standard.Util.TransLog.INVOICE_PROGRAM_IND);
                        }
                        
                        // The INVOICE batch activity is added whenever the first scope gets this
                        // far. It uses the invoice number put into the context earlier in this
                        // scope and the caller's invoice description.
                        activityLog.addActivityToLogForBatchProcess(Convert.ToChar(AppType.IRP),
                            userId,
                            locationId,
                            workStationId,
                            remoteAddr,
                            "INVOICE",
                            irpSessionContext.getAccountNumber(),
                            (int)irpSessionContext.getFleetNumber(),
                            (int)irpSessionContext.getFleetExpCcYy(),
                            (int)irpSessionContext.getFleetExpMm(),
                            (int)irpSessionContext.getSupplementNbr(),
                            "", 0, irpSessionContext, 
                            "INVOICE_NBR",
                            irpSessionContext.Invoicenumber.ToString(),
                            entInvDto.Description);

                        // Everything above commits here as one unit. The field is cleared
                        // afterwards so that no later code sees a completed scope.
                        _transactionScope.Complete();
                        _transactionScope = null;
                    }

                    // For base jurisdictions other than ON, the following steps run in later
                    // transaction scopes, after the first one has committed. A failure there is
                    // undone only by the transaction-log back-out in the catch block.
                    if (!StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "ON"))
                    {

                        // The base vehicle fees are read once here. They are used only by
                        // CalculateRegandCreditForQuaterPayment and by the base fee of a plan
                        // outside MO.
                        List<BaseVehFeesDto> bFeeDtoAll = _iVehicleQueryService.getBaseVehFeesDtos(suppDto.AccountNbr, suppDto.FltNbr, suppDto.FltExpCcYy, suppDto.FltExpMm, suppDto.SuppNbr);

                        decimal mDueCons = 0.00M;
                        decimal mCredCons = 0.00M;
                        decimal mCredExcess = 0.00M;

                        // The county consumed and excess credit amounts and the weight amount come
                        // back by ref. They are passed into the invoice amounts set further down.
                        calculateCountyConsumedCreditAmt(irpSessionContext, suppDto, newInvoiceNo, ref mDueCons, ref mCredCons, ref mCredExcess);

                        decimal mDueConsWeight = 0.00M;

                        // Like calculateCountyConsumedCreditAmt, this runs between scopes, with no
                        // TransactionScope of this method open, and receives the new invoice
                        // number along with the supplement key.
                        GVWConsumeAndUpdate(suppDto, newInvoiceNo, irpSessionContext, accountNo, (short)fltExpCCYY, (short)fltExpMM, (short)fleetNo, suppNo, ref mDueConsWeight);

                        VehicleSupplementDto[] vehicleSupplementDtos = null;
                        // The vehicle supplements are read again after the first scope committed.
                        // These rows feed the late-renewal check and the per-vehicle fleet loop
                        // below.
                        vehicleSupplementDtos = _vehicleSupplementDao.fetchVehicleSuppDetails(accountNo, (short)fleetNo, (short)fltExpCCYY, (short)fltExpMM, (short)suppNo);

                        decimal specialLocCharge = 0.00M;
                        int noOfMonthPast = 0;
                        // CT only: a late-renewal penalty of months past times the LRP fee, stored
                        // as an LRP supplement fee. For example, 3 months at 10.00 gives 30.00. A
                        // count of 0 months adds nothing.
                        if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "CT"))
                        {
                            // The LRP fee entry is fetched before eligibility is known. Its
                            // SrvcFeeAmt is the rate charged per month past.
                            CdSrvcFeeTypeDto codeTableDto = _iCodeTableQueryService.FetchRecordByAdminFeeType("LRP");
                            // Eligibility is judged with the bill receipt date and reports the
                            // months past through noOfMonthPast. A true result with 0 months still
                            // adds no fee.
                            if (IseligibleforLaterenewalPanelty(suppDto, irpSessionContext.getIrpFunction(), vehicleSupplementDtos, suppDto.BillReceiptD, ref noOfMonthPast, irpSessionContext))
                            {
                                if (noOfMonthPast > 0)
                                {
                                    specialLocCharge = noOfMonthPast * codeTableDto.SrvcFeeAmt;
                                    SuppFeeDto suppFeeDto = new SuppFeeDto();
                                    // The penalty row's key comes from the session context, not
                                    // from suppDto.
                                    suppFeeDto.AccountNbr = irpSessionContext.AccountNumber;
                                    suppFeeDto.FltExpCcyy = irpSessionContext.getFleetExpCcYy();
                                    suppFeeDto.FltExpMm = irpSessionContext.getFleetExpMm();
                                    suppFeeDto.FltNbr = irpSessionContext.getFleetNumber();
                                    suppFeeDto.SuppNbr = irpSessionContext.SupplementNbr;
                                    suppFeeDto.WaiveFlag = "N";
                                    suppFeeDto.OriFeeM = specialLocCharge;
                                    suppFeeDto.AdmFeeM = specialLocCharge;
                                    suppFeeDto.AdmFeeType = "LRP";
                                    suppFeeDto.OfficeId = irpSessionContext.OfficeId;
                                    suppFeeDto.LastUpdTs = DateTime.Now;
                                    suppFeeDto.LastUpdUserid = irpSessionContext.UserId;
                                    suppFeeDto.WorkStationId = irpSessionContext.WorkstationId;
                                    // The penalty fee is inserted directly, with no
                                    // transaction-log row and outside any scope of this method.
                                    _suppFeeDao.insertSupplementFee(suppFeeDto);
                                }
                            }
                        }
                        // The penalty is added to the USD sum, so both the payment plan and the
                        // invoice include it.
                        VehFeeSumUsd += specialLocCharge;

                        // The installment plan is built only when the supplement asks for
                        // quarterly payment ("Y").
                        if (suppDto.QuatPaymF.Trim() == "Y")
                        {
                            VehicleSupplementDto[] vehicleSupplementDtos1 = null;
                            // This read goes through the vehicle query service rather than the
                            // DAO. A null result skips the plan and leaves isteimportallvalues
                            // true, so the MO fallback below does not fire either.
                            vehicleSupplementDtos1 = _iVehicleQueryService.fetchVehicleSuppDetails(suppDto.getAccountNbr(),
                                                                                                              suppDto.getFltNbr(),
                                                                                                              suppDto.getFltExpCcYy(),
                                                                                                              suppDto.getFltExpMm(),
                                                                                                              suppDto.getSuppNbr());

                            decimal plateReg = 0.0M;
                            decimal plateRegSss = 0.0M;
                            decimal plateRegSsm = 0.0M;
                            decimal plateRegSsa = 0.0M;

                            decimal avgWeightM = 0.00M;
                            decimal avgWeightSss = 0.00M;
                            decimal avgWeightSsm = 0.00M;
                            decimal avgWeightSsa = 0.00M;

                            decimal gapWeightM = 0.00M;
                            decimal gapWeightSss = 0.00M;
                            decimal gapWeightSsm = 0.00M;
                            decimal gapWeightSsa = 0.00M;

                            decimal baseFeesWithoutCredit = 0.00M;
                            decimal baseJurRegFeeM = 0.00M;

                            // isteimportallvalues starts true. Only the qualification test below
                            // clears it.
                            bool isteimportallvalues = true;


                            if (vehicleSupplementDtos1 != null)
                            {
                                List<VehiclePermitCreditDto> vehiclePermitCreditDtos = _iVehiclePermitCreditQueryService.fetchVehiclePermitCreditDtoList( suppDto.AccountNbr,
                                                                                                                                                          suppDto.FltNbr,
                                                                                                                                                          suppDto.FltExpCcYy,
                                                                                                                                                          suppDto.FltExpMm,
                                                                                                                                                          suppDto.SuppNbr, 0);
                                FleetDto fleetDto = _iFleetQueryService.getFleet(suppDto.AccountNbr,
                                                                                     suppDto.FltNbr,
                                                                                     suppDto.FltExpCcYy,
                                                                                     suppDto.FltExpMm);
                                VehicleFeeDto[] vehicleFeeDtoArr = _iVehicleQueryService.getVehiclesFees(suppDto.AccountNbr,
                                                                                                                suppDto.FltNbr,
                                                                                                                suppDto.FltExpCcYy,
                                                                                                                suppDto.FltExpMm,
                                                                                                                suppDto.SuppNbr);
                                // The plate registration amounts come back by ref. plateReg and
                                // its Sss, Ssm and Ssa parts are the inputs of the installment
                                // amounts.
                                CalculateRegandCreditForQuaterPayment(fleetDto, suppDto, vehicleSupplementDtos1, bFeeDtoAll, vehiclePermitCreditDtos, vehicleFeeDtoArr, 
                                                                    ref plateReg, ref plateRegSss, ref plateRegSsm, ref plateRegSsa,
                                                                    ref avgWeightM, ref avgWeightSss, ref avgWeightSsm, ref avgWeightSsa,
                                                                    ref gapWeightM,ref gapWeightSss,ref gapWeightSsm, ref gapWeightSsa);
                                // For MO, installments are allowed only if the base-jurisdiction
                                // IRP fee exceeds RegistrationFeeForInstallement. Other
                                // jurisdictions require a positive plate registration amount.
                                if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "MO"))
                                {
                                    // The test uses <=, so a base IRP fee exactly equal to
                                    // RegistrationFeeForInstallement is refused.
                                    if (vehicleFeeDtoArr.Where(a=> StringUtil.equalsIgnoreCase(a.Jur, Constants.UtilSettings.BaseJuris)).Sum(a=>a.IrpFeeM) <= Constants.RegistrationFeeForInstallement)
                                    { 
                                        isteimportallvalues = false;
                                    }
                                } 
                                else
                                {
                                    // A plate registration amount of exactly 0 also refuses the
                                    // plan.
                                    if (plateReg <= 0)
                                    {
                                        isteimportallvalues = false;
                                    }
                                }

                                if (isteimportallvalues)
                                {
                                    // The second and later installments are plateReg less
                                    // plateRegSss. For example, plateReg 400.00 with plateRegSss
                                    // 100.00 gives 300.00. The quarterly first installment,
                                    // dBillTot, also adds plateRegSsm and subtracts plateRegSsa.
                                    dBillTot = plateReg + plateRegSsm - (plateRegSss + plateRegSsa);
                                    // Example outside MO: plateReg 400.00, plateRegSsm 20.00,
                                    // plateRegSss 100.00 and plateRegSsa 10.00 give dBillTot
                                    // 310.00 and dBillTotUsd 300.00. The four plan rows are then
                                    // 310.00, 300.00, 300.00 and 300.00.
                                    dBillTotUsd = plateReg - plateRegSss;

                                    List<McsPaymentPlanDto> mPP = new List<McsPaymentPlanDto>();
                                    // One timestamp is shared by all plan rows as both the create
                                    // and the update time.
                                    DateTime CreateTs = System.DateTime.Now;

                                    if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "MO"))
                                    {
                                        // For MO, the base registration fee is the base
                                        // jurisdiction's IRP fee less its credit, rounded to cents
                                        // with halves away from zero.
                                        baseFeesWithoutCredit = vehicleFeeDtoArr.Length > 0 ? vehicleFeeDtoArr.Where(a => StringUtil.equalsIgnoreCase(a.Jur, Constants.UtilSettings.BaseJuris)).Sum(a => a.IrpFeeM - a.CreditM) : 0.00M;
                                        // Example: a base fee of 123.455 rounds to 123.46, and
                                        // -123.455 rounds to -123.46.
                                        baseJurRegFeeM = Math.Round(baseFeesWithoutCredit, 2, MidpointRounding.AwayFromZero);

                                        // MO has two installments: the end of the month before the
                                        // fleet effective month, and the end of the month six
                                        // months after that. For example, a March effective date
                                        // gives the end of February and the end of August.
                                        DateTime renDateDue = fleetDto.getFltEffDate().AddMonths(-1);
                                        // Example: an effective date on the 31st gives a
                                        // month-before date clamped to the last valid day of that
                                        // month. The last-day step still puts every due date at
                                        // the end of its month.
                                        DateTime fstQuatDate = Constants.AppUtil.LastDayOfMonthFromDateTime(renDateDue);
                                        DateTime sndQuatDate = renDateDue.AddMonths(6);
                                        DateTime lstpay = Constants.AppUtil.LastDayOfMonthFromDateTime(sndQuatDate);

                                        string createdUser = irpSessionContext.UserId.Trim();

                                        for (int p1 = 1; p1 <= 2; p1++)
                                        {
                                            McsPaymentPlanDto mcs1 = new McsPaymentPlanDto();
                                            mcs1.AccountNbr = suppDto.AccountNbr;
                                            mcs1.FlNbr = suppDto.FltNbr;
                                            mcs1.FlExpCcyy = suppDto.FltExpCcYy;
                                            mcs1.FlExpMm = suppDto.FltExpMm;
                                            mcs1.SupNbr = suppDto.SuppNbr;
                                            // PlanNo numbers the two MO rows 1 and 2 in due-date
                                            // order.
                                            mcs1.PlanNo = (short)p1;

                                            if (p1 == 1)
                                            {
                                                mcs1.PayDueDate = fstQuatDate;
                                                mcs1.PayRecieptDt = suppDto.PayReceiptDt;
                                                // The first row's invoice number is
                                                // suppDto.InvoiceNbrInd, which the first scope
                                                // already set to the new invoice number.
                                                mcs1.InvoiceNbr = suppDto.InvoiceNbrInd;
                                                mcs1.SrvcTransId = irpSessionContext.TransectionId;
                                                mcs1.SessionNbr = suppDto.SessionNbr;
                                                mcs1.FinancialTrans = suppDto.FinancialTrans;
                                                mcs1.PayDate = suppDto.PaymentD;
                                                // The first MO installment is the full USD sum less
                                                // the second installment, so the two together equal
                                                // VehFeeSumUsd.
                                                mcs1.AmountDue = VehFeeSumUsd - dBillTotUsd;
                                            }
                                            else if (p1 == 2)
                                            {
                                                mcs1.PayDueDate = lstpay;
                                                // Example: a USD sum of 900.00 and dBillTotUsd of
                                                // 300.00 give 600.00 for the first MO row and 300.00
                                                // for this one.
                                                mcs1.AmountDue = dBillTotUsd;
                                            }

                                            mcs1.BaseJurRegFeeM = baseJurRegFeeM;
                                            // Every new plan row starts INVOICED, with 0.00 paid
                                            // and no waiver on its reinstatement or penalty fees.
                                            mcs1.PayPlanStatus = Constants.InvoiceStatus.INVOICED;
                                            mcs1.LastUpdUserid = (createdUser);
                                            mcs1.LastUpdTs = CreateTs;
                                            mcs1.AmtPaid = 0.00M;
                                            mcs1.CreateUserid = createdUser;
                                            mcs1.CreateTs = CreateTs;
                                            mcs1.OfficeId = irpSessionContext.OfficeId;
                                            mcs1.ReinstatementFeeM_WaiveF = "N";
                                            mcs1.PenaltyOneFeeM_WaiveF = "N";
                                            mcs1.PenaltyTwoFeeM_WaiveF = "N";
                                            mcs1.WorkStationId = irpSessionContext.WorkstationId;
                                            mPP.Add(mcs1);
                                        }
                                    }
                                    else
                                    {
                                        // Elsewhere, the base fee is the sum of BaseM less
                                        // BaseCreditM across all base fee rows, and 0.00 when
                                        // there are none.
                                        baseFeesWithoutCredit = bFeeDtoAll.Count > 0 ? bFeeDtoAll.Sum(a => a.BaseM - a.BaseCreditM) : 0.00M;
                                        baseJurRegFeeM = Math.Round(baseFeesWithoutCredit, 2, MidpointRounding.AwayFromZero);

                                        DateTime renDateDue = fleetDto.getFltEffDate().AddMonths(-1);
                                        // Quarter due dates fall at the end of the effective
                                        // month, then at the ends of the months 2, 5 and 8 months
                                        // later. For example, a March effective date gives the
                                        // ends of March, May, August and November.
                                        DateTime fstQuatDate = Constants.AppUtil.LastDayOfMonthFromDateTime(fleetDto.getFltEffDate());
                                        DateTime sndQuatDate = renDateDue.AddMonths(3);
                                        sndQuatDate = Constants.AppUtil.LastDayOfMonthFromDateTime(sndQuatDate);
                                        DateTime thdQuatDate = renDateDue.AddMonths(6);
                                        thdQuatDate = Constants.AppUtil.LastDayOfMonthFromDateTime(thdQuatDate);
                                        DateTime FrtQuatDate = renDateDue.AddMonths(9);
                                        FrtQuatDate = Constants.AppUtil.LastDayOfMonthFromDateTime(FrtQuatDate);
                                        string createdUser = irpSessionContext.UserId.Trim();

                                        // Four rows are always built in this branch, numbered 1 to
                                        // 4 in due-date order.
                                        for (int p1 = 1; p1 <= 4; p1++)
                                        {
                                            McsPaymentPlanDto mcs1 = new McsPaymentPlanDto();
                                            mcs1.AccountNbr = suppDto.AccountNbr;
                                            mcs1.FlNbr = suppDto.FltNbr;
                                            mcs1.FlExpCcyy = suppDto.FltExpCcYy;
                                            mcs1.FlExpMm = suppDto.FltExpMm;
                                            mcs1.SupNbr = suppDto.SuppNbr;
                                            mcs1.PlanNo = (short)p1;

                                            if (p1 == 1)
                                            {
                                                mcs1.PayDueDate = fstQuatDate;
                                            }
                                            else if (p1 == 2)
                                            {
                                                mcs1.PayDueDate = sndQuatDate;
                                            }
                                            else if (p1 == 3)
                                            {
                                                mcs1.PayDueDate = thdQuatDate;
                                            }
                                            else if (p1 == 4)
                                            {
                                                mcs1.PayDueDate = FrtQuatDate;
                                            }

                                            // Only the first plan row carries the receipt,
                                            // invoice, session and payment references, along with
                                            // the first-quarter amount. The other three each get
                                            // dBillTotUsd.
                                            if (p1 == 1)
                                            {
                                                mcs1.PayRecieptDt = suppDto.PayReceiptDt;
                                                mcs1.InvoiceNbr = suppDto.InvoiceNbrInd;
                                                mcs1.SrvcTransId = irpSessionContext.TransectionId;
                                                mcs1.SessionNbr = suppDto.SessionNbr;
                                                mcs1.FinancialTrans = suppDto.FinancialTrans;
                                                mcs1.PayDate = suppDto.PaymentD;
                                                mcs1.AmountDue = dBillTot;
                                            }
                                            else
                                            {
                                                mcs1.AmountDue = dBillTotUsd;
                                            }

                                            mcs1.BaseJurRegFeeM = baseJurRegFeeM;
                                            mcs1.PayPlanStatus = Constants.InvoiceStatus.INVOICED;
                                            mcs1.LastUpdUserid = (createdUser);
                                            mcs1.LastUpdTs = CreateTs;
                                            mcs1.AmtPaid = 0.00M;
                                            mcs1.CreateUserid = createdUser;
                                            mcs1.CreateTs = CreateTs;
                                            mcs1.OfficeId = irpSessionContext.OfficeId;
                                            mcs1.ReinstatementFeeM_WaiveF = "N";
                                            mcs1.PenaltyOneFeeM_WaiveF = "N";
                                            mcs1.PenaltyTwoFeeM_WaiveF = "N";
                                            mcs1.WorkStationId = irpSessionContext.WorkstationId;
                                            mPP.Add(mcs1);
                                        }
                                    }
                                    // The plan rows are committed in their own scope, so a later
                                    // failure leaves them in the table unless the back-out removes
                                    // them.
                                    using (_transactionScope = new TransactionScope(TransactionScopeOption.Required, trnSettings))
                                    {
                                        // Rows are inserted in PlanNo order, each followed by its
                                        // insert after image.
                                        foreach (McsPaymentPlanDto mcp in mPP)
                                        {
                                            _mcsPaymentPlanDao.insertMcsPaymentPlanDto(mcp);
                                            transLog.insertTransLog(irpSessionContext,
                                                    irpSessionContext.getTransectionId(),
                                                    DBTablesNames.MCS_IR_PAYMENT_PLAN,
                                                    "I",
                                                    "A",
                                                    GenServiceLayer.Standard.Util.TransLog.INVOICE_PROGRAM_IND,
                                                    mcp.getString());
                                        }
                                        _transactionScope.Complete();
                                        _transactionScope = null;
                                    }

                                    // The QR#:1 marker is appended to the program transaction only
                                    // once.
                                    if (!entInvDto.getProgramTxn().Contains("QR#:1"))
                                    {
                                        // Example: a program transaction "X" becomes "X;QR#:1".
                                        // One that already contains "QR#:1" is left as it is.
                                        entInvDto.setProgramTxn(entInvDto.getProgramTxn() + ";QR#:1");
                                    }
                                }
                            }

                            // An MO supplement that does not qualify is switched to full payment
                            // ("F"), and the IRPBILL92 message is added to irpErrors with its flag
                            // set to false.
                            if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "MO") && !isteimportallvalues)
                            {
                                // These changes to suppDto are in place before updateSupplementFor
                                // is called in the next scope. The message stays in irpErrors and
                                // goes back to the caller.
                                suppDto.QuatPaymF = "N";
                                suppDto.PaymentOption = "F";
                                irpErrors.addAppError(new AppError(string.Format(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPBILL92)), false) { ErrorCode = Constants.ErrorMessages.IRPBILL92 });
                            }
                        }
                        decimal actBal ;
                        // The invoice amounts and the supplement are updated together in this
                        // scope, after any payment plan has committed.
                        using (_transactionScope = new TransactionScope(TransactionScopeOption.Required, trnSettings))
                        {
                            // actBal is taken before the USD adjustment is added below, so it
                            // excludes that adjustment.
                            actBal = VehFeeSumUsd;
                            // For a DEV supplement, negative totals are floored at zero unless
                            // DisplayDeleteVehicleCredit is set.
                            if (suppDto.SuppTypeInd == "DEV" && !Constants.DisplayDeleteVehicleCredit)
                            {
                                // Example: with DisplayDeleteVehicleCredit off, a DEV supplement
                                // whose CAD sum is -50.00 and USD sum is -20.00 is billed as 0.00
                                // in both.
                                VehFeeSum = VehFeeSum < 0 ? 0 : VehFeeSum;
                                VehFeeSumUsd = VehFeeSumUsd < 0 ? 0 : VehFeeSumUsd;
                                actBal = actBal < 0 ? 0 : actBal;
                            }

                            VehFeeSumUsd += Convert.ToDecimal(entInvDto.InvoiceAdjAmtUsd);

                            // The number and status are the same values the first scope set before
                            // the insert.
                            entInvDto.setInvoiceNo(newInvoiceNo);
                            entInvDto.setInvoiceStatus("I");

                            // Sets the invoice amounts from the balance, the CAD sum and the
                            // county and weight amounts worked out above.
                            SetAmountInInvoiceDtoForBilling(irpSessionContext, suppDto, entInvDto, actBal, VehFeeSum,mDueCons,mCredCons,mDueConsWeight,mCredExcess);

                            // The first scope above inserted this invoice (same number); inserted again, the cart listed it twice.
                            // Its insert is logged there once: a second insert row made the back-out (Cancel Bill) delete the
                            // invoice and then find none for the second row.
                            _entInvoiceDao.updateEntInv(entInvDto);

                            // As before, the previous-invoice date and number are set only while
                            // the date is still DateTime.MinValue.
                            if (currSupplementDto.getPrevInvDate() == DateTime.MinValue)
                            {
                                currSupplementDto.setPrevInvDate(suppDto.getInvoiceD());
                                currSupplementDto.setPrevInvNo(newInvoiceNo);
                            }

                            if (!(suppDto.getSessionNbr() > 0))
                            {
                                suppDto.setSessionNbr(Convert.ToInt32(irpSessionContext.getSessionNbr()));
                            }
                            currSupplementDto.setBillReceiptD(suppDto.getBillReceiptD());

                            // The before image again comes from currSupplementDto as held since
                            // the first scope, not from a fresh read of the row committed there.
                            transLog.insertTransLog(irpSessionContext,
                                                    irpSessionContext.getTransectionId(),
                                                    DBTablesNames.MCS_IR_SUP,
                                                    "U",
                                                    "B",
                                                    GenServiceLayer.Standard.Util.TransLog.INVOICE_PROGRAM_IND,
                                                    currSupplementDto.getString());
                            suppDto.setSuppStateInd("I");
                            suppDto.setInvoiceNbrInd(newInvoiceNo);
                            irpSessionContext.setInvoicenumber(newInvoiceNo);
                            if (suppDto.getPrevInvDate() == DateTime.MinValue)
                            {
                                suppDto.setPrevInvNo(newInvoiceNo);
                                suppDto.setPrevInvDate(suppDto.getInvoiceD());
                            }
                            suppDto.setLastUpdUserId(irpSessionContext.getUserId());
                            suppDto.setLastUpdTs(System.DateTime.Now);
                            suppDto.OfficeId = irpSessionContext.OfficeId;
                            suppDto.PickupLocation = currSupplementDto.PickupLocation;
                            suppDto.ElecDeliveryType = currSupplementDto.ElecDeliveryType;
                            // amtPaid and amt2 are the values from getHalfPaymentAmounts in the
                            // first scope. They are not recomputed here.
                            if (amtPaid < 0)
                            {
                                amtPaid = 0.00M;
                            }
                            suppDto.setFirstHalfYrM(amtPaid);
                            suppDto.setSecondHaldYrM(amt2);
                            // This second updateSupplementFor stores suppDto with any changes made
                            // since the first scope, such as the MO full-payment fallback.
                            _supplementDao.updateSupplementFor(suppDto);

                            transLog.insertTransLog(irpSessionContext,
                                                    irpSessionContext.getTransectionId(),
                                                    DBTablesNames.MCS_IR_SUP,
                                                    "U",
                                                    "A",
                                                    GenServiceLayer.Standard.Util.TransLog.INVOICE_PROGRAM_IND,
                                                    suppDto.getString());
                            _transactionScope.Complete();
                            _transactionScope = null;
                        }

                        // Each vehicle commits in its own scope. A throw partway through leaves
                        // the vehicles before it committed, and those are left to the back-out in
                        // the catch block.
                        for (int i = 0; vehicleSupplementDtos != null && i < vehicleSupplementDtos.Length; i++)
                        {
                            using (_transactionScope = new TransactionScope(TransactionScopeOption.Required, trnSettings))
                            {
                                // sStmt is set first, so a failure anywhere in this iteration logs
                                // this vehicle.
                                sStmt = SerializationUtil.InvokeMethods(vehicleSupplementDtos[i]);
                                SessionContext sessionContext = new SessionContext(irpSessionContext);
                                int accNo = vehicleSupplementDtos[i].getAccountNo();
                                short fleNo = vehicleSupplementDtos[i].getFleetNo();
                                short flMm = vehicleSupplementDtos[i].getFltExpMm();
                                short flCcyy = vehicleSupplementDtos[i].getFltExpCcYy();
                                int seqNo = vehicleSupplementDtos[i].getSeqNo();
                                int vehId = vehicleSupplementDtos[i].getVehId();
                                string vehSrvType = vehicleSupplementDtos[i].getSrvcTypeInd();
                                VehicleDto vehicleDto = _vehicleDao.fetchVehicleDetails(vehicleSupplementDtos[i].getVehId(),
                                                                                                vehicleSupplementDtos[i].getSeqNo());
                                RegistrantDto rDtoNew = _registrantDao.fetchRegistrantDetails(vehicleSupplementDtos[i].getRegId());

                                // Continuing here leaves the scope without Complete. Up to this
                                // point the iteration has only fetched data, so nothing is lost.
                                if (irpSessionContext.getIrpFunction() == "RWC" && vehSrvType == "DEV") continue;
                                
                                FleetVehicleDto fleetVehicleDto = new FleetVehicleDto();
                                fleetVehicleDto.setAccountNo(vehicleSupplementDtos[i].getAccountNo());
                                fleetVehicleDto.setFltNbr(vehicleSupplementDtos[i].getFleetNo());
                                fleetVehicleDto.setFltExpCcYy(vehicleSupplementDtos[i].getFltExpCcYy());
                                fleetVehicleDto.setFltExpMm(vehicleSupplementDtos[i].getFltExpMm());
                                fleetVehicleDto.setRegId(vehicleSupplementDtos[i].getRegId());
                                fleetVehicleDto.setSeqNo(vehicleSupplementDtos[i].getSeqNo());
                                fleetVehicleDto.setVehSrvcTs(vehicleSupplementDtos[i].getVehicleSrvcTs());
                                if (irpSessionContext.getIrpFunction().Equals("DEV") ||
                                    StringUtil.equalsIgnoreCase(vehSrvType, "AXF") ||
                                    StringUtil.equalsIgnoreCase(vehSrvType, "DEV"))
                                {
                                    fleetVehicleDto.setVehStsInd(DEL_VEH_STS);
                                }
                                else if (StringUtil.equalsIgnoreCase(vehSrvType, "VCF"))
                                {
                                    fleetVehicleDto.setVehStsInd(DEL_VEH_STS);
                                }
                                else
                                {
                                    fleetVehicleDto.setVehStsInd(VEHCILE_STS);
                                }

                                fleetVehicleDto.setLastUpdTs(entInvDto.getLastUpdTs());
                                fleetVehicleDto.setLastUpdUserId(entInvDto.getLastUpdUserId());
                                fleetVehicleDto.OfficeId = irpSessionContext.OfficeId;
                                fleetVehicleDto.setVehSrvcTs(vehicleSupplementDtos[i].getVehicleSrvcTs());
                                fleetVehicleDto.setVehId(vehicleSupplementDtos[i].getVehId());
                                // WorkStationId is set on the fleet-vehicle row in this loop. The
                                // ON loop does not set it.
                                fleetVehicleDto.WorkStationId = irpSessionContext.WorkstationId;
                                FleetVehicleDto fleetVehicleDtotemp = _fleetVehicleDao.get(accNo, fleNo, flCcyy, flMm, vehId);
                                if (fleetVehicleDtotemp == null)
                                {
                                    if (fleetVehicleDto.getVehStsInd().Trim() == DEL_VEH_STS)
                                    {
                                        throw new Exception("The vehicle (VIN = '" + vehicleDto.getVin() +
                                                        "') can not be deleted. Because it is not found in the fleet.");
                                    }
                                    transLog.insertTransLog(sessionContext,
                                                            sessionContext.getTransectionId(),
                                                            DBTablesNames.MCS_IR_FL_VEH,
                                                            "I",
                                                            "A",
                                                            GenServiceLayer.Standard.Util.TransLog.INVOICE_PROGRAM_IND,
                                                            fleetVehicleDto.getString());
                                    fleetVehicleDto.OfficeId = irpSessionContext.OfficeId;
                                    fleetVehicleDto.WorkStationId = irpSessionContext.WorkstationId;
                                    _fleetVehicleDao.set(fleetVehicleDto);
                                }
                                else
                                {
                                    // The repeat-status rules match the ON loop, except that a
                                    // deleted vehicle whose registrant is TRANSFERRED may be
                                    // deleted again.
                                    if (fleetVehicleDto.getVehStsInd() == fleetVehicleDtotemp.getVehStsInd())
                                    {
                                        if (StringUtil.equalsIgnoreCaseOr(vehicleSupplementDtos[i].getSrvcTypeInd(),
                                                    new string[]{"AAC", "AFL", "AVE", "AXT", "AFT", "RWC", "RNC", "VCT"}))
                                        {
                                            if (fleetVehicleDto.getVehStsInd() == VEHCILE_STS)
                                            {
                                                throw new Exception("The vehicle (VIN = '" +
                                                                vehicleDto.getVin() + "') already active in this fleet.");
                                            }
                                        }
                                        else if (StringUtil.equalsIgnoreCaseOr(vehicleSupplementDtos[i].getSrvcTypeInd(),
                                                    new string[]{"DEV", "AXF"}))
                                        {
                                            // The registrant is read through the new row's RegId,
                                            // which comes from the vehicle supplement.
                                            registrantDto = _registrantDao.fetchRegistrantDetails(fleetVehicleDto.getRegId());

                                            // Deleting an already-deleted vehicle is allowed when
                                            // its registrant is TRANSFERRED. Otherwise it throws.
                                            if (fleetVehicleDto.getVehStsInd() == DEL_VEH_STS && registrantDto.RegStsCd.Trim() != RegistrantDto.RegistrationStatus.TRANSFERRED)
                                            {
                                                throw new Exception("The vehicle (VIN = '" +
                                                                vehicleDto.getVin() + "') already deleted in this fleet.");
                                            }
                                            // For AXF, the registrant's status code is cleared,
                                            // with before and after log rows.
                                            if (StringUtil.equalsIgnoreCaseOr(vehicleSupplementDtos[i].getSrvcTypeInd(),
                                                        new string[]{"AXF"}))
                                            {
                                                if (registrantDto != null)
                                                {
                                                    transLog.insertTransLog(sessionContext,
                                                            sessionContext.getTransectionId(),
                                                            DBTablesNames.MCS_IR_REG,
                                                            "U",
                                                            "B",
                                                            GenServiceLayer.Standard.Util.TransLog.INVOICE_PROGRAM_IND,
                                                            registrantDto.getString());
                                                    // For AXF, the registrant's status code is set to an
                                                    // empty string whatever it held before, TRANSFERRED
                                                    // included.
                                                    registrantDto.RegStsCd = "";
                                                    _registrantDao.updateRegistrant(registrantDto);
                                                    transLog.insertTransLog(sessionContext,
                                                                            sessionContext.getTransectionId(),
                                                                            DBTablesNames.MCS_IR_REG,
                                                                            "U",
                                                                            "A",
                                                                            GenServiceLayer.Standard.Util.TransLog.INVOICE_PROGRAM_IND,
                                                                            registrantDto.getString());
                                                }
                                            }
                                        }
                                    }

                                    transLog.insertTransLog(sessionContext,
                                                            sessionContext.getTransectionId(),
                                                            DBTablesNames.MCS_IR_FL_VEH,
                                                            "U",
                                                            "B",
                                                            GenServiceLayer.Standard.Util.TransLog.INVOICE_PROGRAM_IND,
                                                            fleetVehicleDtotemp.getString());

                                    transLog.insertTransLog(sessionContext,
                                                            sessionContext.getTransectionId(),
                                                            DBTablesNames.MCS_IR_FL_VEH,
                                                            "U",
                                                            "A",
                                                            GenServiceLayer.Standard.Util.TransLog.INVOICE_PROGRAM_IND,
                                                            fleetVehicleDto.getString());
                                    // The fleet row is updated after its two log rows, as in the
                                    // ON loop.
                                    _fleetVehicleDao.update(fleetVehicleDto);
                                }
                                if (irpSessionContext.getIrpFunction().Equals("XFF"))
                                {
                                    // Vehicle transfer
                                    FleetVehicleDto fleetVehicl = new FleetVehicleDto();
                                    FleetVehicleDto fvFrm = _fleetVehicleDao.get(vehicleSupplementDtos[i].getTfrFrmAcNbr(),
                                                                                vehicleSupplementDtos[i].getTfrFrmFleetNbr(),
                                                                                vehicleSupplementDtos[i].getTfrFrmFleetCcYy(),
                                                                                vehicleSupplementDtos[i].getTfrFrmFleetMm(),
                                                                                vehicleSupplementDtos[i].getVehId());
                                    // For XFF, the source fleet row is updated once, using the
                                    // registrant id from the first AFF supplement of this session
                                    // that holds the vehicle. A missing source row or a vehicle
                                    // that is not found leaves the source unchanged.
                                    List<SupplementDto> renSupTrs = _supplementDao.getAFFSupplementsBySessionNbr(suppDto.SessionNbr);
                                    for (int k = 0; k < renSupTrs.Count; k++)
                                    {
                                        // Each AFF supplement of the session is checked for the
                                        // same vehicle id. The first match supplies the registrant
                                        // id for the source row.
                                        var vsNew = _vehicleSupplementDao.getVehicleSupplementDetails(renSupTrs[k].AccountNbr, renSupTrs[k].FltNbr, renSupTrs[k].FltExpCcYy, renSupTrs[k].FltExpMm, renSupTrs[k].SuppNbr, vehicleSupplementDtos[i].getVehId());
                                        if (fvFrm != null && vsNew != null)
                                        {
                                            if (fvFrm.getVehStsInd() == DEL_VEH_STS)
                                            {
                                                throw new Exception("The vehicle (VIN = '" + vehicleDto.getVin() + "') already deleted.");
                                            }
                                            fleetVehicl.setAccountNo(vehicleSupplementDtos[i].getTfrFrmAcNbr());
                                            fleetVehicl.setFltNbr(vehicleSupplementDtos[i].getTfrFrmFleetNbr());
                                            fleetVehicl.setFltExpCcYy(vehicleSupplementDtos[i].getTfrFrmFleetCcYy());
                                            fleetVehicl.setFltExpMm(vehicleSupplementDtos[i].getTfrFrmFleetMm());
                                            // The source row takes its registrant from the AFF
                                            // vehicle supplement. The ON loop keeps the source
                                            // row's own registrant instead.
                                            fleetVehicl.setRegId(vsNew.RegId);
                                            fleetVehicl.setSeqNo(fvFrm.getSeqNo());
                                            fleetVehicl.setLastUpdTs(entInvDto.getLastUpdTs());
                                            fleetVehicl.setLastUpdUserId(entInvDto.getLastUpdUserId());
                                            fleetVehicl.OfficeId = irpSessionContext.OfficeId;
                                            fleetVehicl.setVehSrvcTs(vehicleSupplementDtos[i].getVehicleSrvcTs());
                                            fleetVehicl.setVehStsInd(DEL_VEH_STS);
                                            fleetVehicl.setVehId(fleetVehicleDto.getVehId());

                                            transLog.insertTransLog(sessionContext,
                                                                    sessionContext.getTransectionId(),
                                                                    DBTablesNames.MCS_IR_FL_VEH,
                                                                    "U",
                                                                    "B",
                                                                    GenServiceLayer.Standard.Util.TransLog.INVOICE_PROGRAM_IND,
                                                                    fvFrm.getString());

                                            transLog.insertTransLog(sessionContext,
                                                                    sessionContext.getTransectionId(),
                                                                    DBTablesNames.MCS_IR_FL_VEH,
                                                                    "U",
                                                                    "A",
                                                                    GenServiceLayer.Standard.Util.TransLog.INVOICE_PROGRAM_IND,
                                                                    fleetVehicl.getString());
                                            _fleetVehicleDao.update(fleetVehicl);
                                            break;
                                        }
                                    }
                                }
                                // Completing inside the loop commits this vehicle before the next
                                // one is read.
                                _transactionScope.Complete();
                                _transactionScope = null;
                            }
                        }
                        
                        // The last scope holds the temporary-authority assignment, the four
                        // comment lists and the web-process row.
                        using (_transactionScope = new TransactionScope(TransactionScopeOption.Required, trnSettings))
                        {
                            if (Constants.IsTAGenerateFromInvoice)
                                _iPaymentCommandService.assignTvr(irpSessionContext, "", "", null);

                            string userId = irpSessionContext.getUserId();
                            string locationId = irpSessionContext.getOfficeId();
                            string workStationId = irpSessionContext.getWorkstationId();
                            int transAcctNbr = -1;
                            int transPaymentNbr = -1;
                            if (IMcommentList != null && IMcommentList.Count > 0)
                            {
                                _iCommentCommandService.insertupdateCommentDto(AppType.IRP,
                                        irpSessionContext,
                                        IMcommentList,
                                        transAcctNbr,
                                        transPaymentNbr,
                                        "INVMA",
                                        GenServiceLayer.Standard.Util.TransLog.INVOICE_PROGRAM_IND);
                                activityLog.addActivityToLog(Constants.AppUtil.getFleetAppType(
                                                        irpSessionContext.IsIntrastateFleet),
                                                        userId,
                                                        irpSessionContext.getOfficeId(),
                                                        irpSessionContext.getWorkstationId(),
                                                        remoteAddr,
                                                        "MANUAL ADJUSTMENT",
                                                        suppDto.AccountNbr,
                                                        suppDto.FltNbr,
                                                        suppDto.FltExpCcYy,
                                                        suppDto.FltExpMm,
                                                        suppDto.SuppNbr,
                                                        0, "", irpSessionContext);
                            }

                            if (IFcommentList != null && IFcommentList.Count > 0)
                            {
                                _iCommentCommandService.insertupdateCommentDto(AppType.IRP,
                                        irpSessionContext,
                                        IFcommentList,
                                        transAcctNbr,
                                        transPaymentNbr,
                                        "INVFO",
                                        GenServiceLayer.Standard.Util.TransLog.INVOICE_PROGRAM_IND);
                            }

                            if (CHcommentList != null && CHcommentList.Count > 0)
                            {
                                _iCommentCommandService.insertupdateCommentDto(AppType.IRP,
                                        irpSessionContext,
                                        CHcommentList,
                                        transAcctNbr,
                                        transPaymentNbr,
                                        "INVCH",
                                        GenServiceLayer.Standard.Util.TransLog.INVOICE_PROGRAM_IND);
                            }

                            if (IcommentList != null && IcommentList.Count > 0)
                            {
                                _iCommentCommandService.insertupdateCommentDto(AppType.IRP,
                                        irpSessionContext,
                                        IcommentList,
                                        transAcctNbr,
                                        transPaymentNbr,
                                        "INV",
                                        GenServiceLayer.Standard.Util.TransLog.INVOICE_PROGRAM_IND);
                            }

                            // A web-process row with status INP is created only when none exists
                            // for this supplement.
                            McsIrWebProcessDto webProcessDto = _iMcsIrWebProcessingQueryService.getMcsIrWebProcessDto(accountNo, Convert.ToInt16(fltExpCCYY), Convert.ToInt16(fleetNo), Convert.ToInt16(suppNo), " ");
                            // When a web-process row already exists, neither a new row nor this
                            // INVOICE activity entry is written.
                            if (webProcessDto == null)
                            {
                                DateTime updateTs = DateTime.Now;
                                McsIrWebProcessDto webProcessDto1 = new McsIrWebProcessDto();
                                webProcessDto1.AccountNbr = accountNo;
                                webProcessDto1.FlNbr = Convert.ToInt16(fleetNo);
                                webProcessDto1.FlExpCcyy = Convert.ToInt16(fltExpCCYY);
                                webProcessDto1.FlExpMm = Convert.ToInt16(fltExpMM);
                                webProcessDto1.SupNbr = Convert.ToInt16(suppNo);
                                // One timestamp serves as the submitted, create and update time.
                                // The comment and image file are single spaces.
                                webProcessDto1.SubmittedDt = updateTs;
                                webProcessDto1.WebUserid = irpSessionContext.getUserId();
                                webProcessDto1.McsComment = " ";
                                webProcessDto1.Imagefile = " ";
                                webProcessDto1.LastUpdTs = updateTs;
                                webProcessDto1.CreateTs = updateTs;
                                webProcessDto1.StatusInd = "INP";
                                webProcessDto1.SupTypeInd = irpSessionContext.getIrpFunction();
                                // Trailer fleets are recorded as RESTRICTED. All others are
                                // recorded as IRP.
                                if (irpSessionContext.IsTrailerFleet)
                                    webProcessDto1.AppTypeInd = Constants.CMV_FLEET_TYPES.RESTRICTED;
                                else
                                    webProcessDto1.AppTypeInd = Constants.CMV_FLEET_TYPES.IRP;
                                // The service location and the office both come from the session
                                // context's office.
                                webProcessDto1.SrvcLocation = irpSessionContext.OfficeId;
                                webProcessDto1.OfficeId = irpSessionContext.getOfficeId();
                                webProcessDto1.LastUpdUserid = irpSessionContext.getUserId();
                                _mcsIrWebProcessDao.insertMcsIrWebProcessDto(webProcessDto1);
                                transLog.insertTransLog(irpSessionContext,
                                                        irpSessionContext.getTransectionId(),
                                                        DBTablesNames.MCS_IR_WEB_PROCESS,
                                                        "I",
                                                        "A",
                                                        GenServiceLayer.Standard.Util.TransLog.INVOICE_PROGRAM_IND,
                                                        webProcessDto1.getString());
                                activityLog.addActivityToLog(Constants.AppUtil.getFleetAppType(irpSessionContext.IsIntrastateFleet),
                                userId,
                                irpSessionContext.getOfficeId(),
                                irpSessionContext.getWorkstationId(),
                                remoteAddr, "INVOICE",
                                webProcessDto1.AccountNbr,
                                webProcessDto1.FlNbr,
                                webProcessDto1.FlExpCcyy,
                                webProcessDto1.FlExpMm,
                                webProcessDto1.SupNbr,
                                0, "", irpSessionContext);
                            }
                            _transactionScope.Complete();
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                // appErrors stays null when no positive transaction id is found. In that case
                // nothing is added to irpErrors before the rethrow.
                AppErrors appErrors = null;
                // The back-out is keyed by the service transaction id of the current session, and
                // runs only when that id is positive. Its errors join irpErrors before the
                // exception is rethrown with the original as the inner exception.
                int transId = _serviceTransDao.getOldServiceTransId(irpSessionContext.getSessionNbr());

                if (transId > 0)
                {
                    // backOut receives the invoice program indicator, so it works on the rows
                    // logged under that indicator for this transaction id, together with the
                    // session, an empty string, the base jurisdiction and null.
                    appErrors =
                        _iIrpTransLogCommandService.backOut(transId, GenServiceLayer.Standard.Util.TransLog.INVOICE_PROGRAM_IND,
                                                                irpSessionContext, "", Constants.UtilSettings.BaseJuris, null);
                    irpErrors.addAppErrors(appErrors);
                }
                // sStmt holds the last vehicle supplement serialised in a loop, so the log shows
                // which vehicle was being processed when the failure occurred.
                logger.fatal("BillingServiceImpl().generateBilling() - Data before error : " + sStmt);
                logger.fatal("Exception while inserting BillingServiceImpl.generateBilling() from database.", exception);
                // The new message joins the constant text and the original message with no
                // separator, and keeps the original exception as the inner exception.
                throw new Exception("Exception while updating BillingServiceImpl.generateBilling() from database." +
                                            exception.Message, exception);
            }

            logger.info("Exiting BillingServiceImpl.generateBilling()");
            // irpErrors is the caller's own object, returned with anything added here, such as
            // IRPBILL92 for MO or entries added during the renewal deletion.
            return irpErrors;
        }
    }
}
