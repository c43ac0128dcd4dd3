/*
 * Backs out logged changes to motor-carrier vehicle credit rows and inventory rows by reading each
 * transaction-log entry's stored row image into a DTO and reconciling it with the row currently in
 * the database. Each back-out method parses the image with setObject, reads the live row by its
 * key fields, and acts on the table action indicator and the row image type indicator. Update
 * back-outs take the next entry of the shared tlogDtos list as the before image and advance the
 * caller's counter through the ref argument, so the caller must pass the index of the after-image
 * entry. The merge helpers build a new DTO field by field from the current, after and before
 * values, and every entry that is handled is marked through _transLogDao.updateTransLog.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GenServiceLayer.Standard.Util;
using Utility.Standard.Util;
using GenDataLayer.Standard.Dao;
using IRPDataLayer.Standard.Dao;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Dto.IFTA;

namespace IRPServiceLayer.Standard.Util
{
    public partial class IrpTransLog: TransLog
    {
        #region UsdotAddrChange
        /// <summary>
        /// Builds newDto by passing each field through margeData with the current row value first,
        /// the after image second and the before image third. The returned flag is a local that no
        /// step here changes from false.
        /// </summary>
        private bool mergeUsdotAddrChangeDto(Utility.Standard.Dto.IRP.UsdotAddrChangeDto usdotAddrChangeDto, Utility.Standard.Dto.IRP.UsdotAddrChangeDto transAfterUsdotAddrChangeDto, Utility.Standard.Dto.IRP.UsdotAddrChangeDto transBeforeUsdotAddrChangeDto, Utility.Standard.Dto.IRP.UsdotAddrChangeDto newDto)
        {
            bool mergeFlag = false;

            newDto.AccountNbr = margeData(usdotAddrChangeDto.AccountNbr, transAfterUsdotAddrChangeDto.AccountNbr, transBeforeUsdotAddrChangeDto.AccountNbr);

            newDto.FlNbr = margeData(usdotAddrChangeDto.FlNbr, transAfterUsdotAddrChangeDto.FlNbr, transBeforeUsdotAddrChangeDto.FlNbr);
            newDto.FlExpCcyy = margeData(usdotAddrChangeDto.FlExpCcyy, transAfterUsdotAddrChangeDto.FlExpCcyy, transBeforeUsdotAddrChangeDto.FlExpCcyy);
            newDto.FlExpMm = margeData(usdotAddrChangeDto.FlExpMm, transAfterUsdotAddrChangeDto.FlExpMm, transBeforeUsdotAddrChangeDto.FlExpMm);
            newDto.SupNbr = margeData(usdotAddrChangeDto.SupNbr, transAfterUsdotAddrChangeDto.SupNbr, transBeforeUsdotAddrChangeDto.SupNbr);
            newDto.UsdotNbr = margeData(usdotAddrChangeDto.UsdotNbr, transAfterUsdotAddrChangeDto.UsdotNbr, transBeforeUsdotAddrChangeDto.UsdotNbr);
            newDto.AddrLine1 = margeData(usdotAddrChangeDto.AddrLine1, transAfterUsdotAddrChangeDto.AddrLine1, transBeforeUsdotAddrChangeDto.AddrLine1);
            newDto.AddrLine2 = margeData(usdotAddrChangeDto.AddrLine2, transAfterUsdotAddrChangeDto.AddrLine2, transBeforeUsdotAddrChangeDto.AddrLine2);
            newDto.City = margeData(usdotAddrChangeDto.City, transAfterUsdotAddrChangeDto.City, transBeforeUsdotAddrChangeDto.City);
            newDto.CityCd = margeData(usdotAddrChangeDto.CityCd, transAfterUsdotAddrChangeDto.CityCd, transBeforeUsdotAddrChangeDto.CityCd);
            newDto.Zip = margeData(usdotAddrChangeDto.Zip, transAfterUsdotAddrChangeDto.Zip, transBeforeUsdotAddrChangeDto.Zip);
            newDto.Cnty = margeData(usdotAddrChangeDto.Cnty, transAfterUsdotAddrChangeDto.Cnty, transBeforeUsdotAddrChangeDto.Cnty);
            newDto.Country = margeData(usdotAddrChangeDto.Country, transAfterUsdotAddrChangeDto.Country, transBeforeUsdotAddrChangeDto.Country);
            newDto.Jur = margeData(usdotAddrChangeDto.Jur, transAfterUsdotAddrChangeDto.Jur, transBeforeUsdotAddrChangeDto.Jur);
            newDto.LastUpdTs = margeData(usdotAddrChangeDto.LastUpdTs, transAfterUsdotAddrChangeDto.LastUpdTs, transBeforeUsdotAddrChangeDto.LastUpdTs);
            newDto.LastUpdUserid = margeData(usdotAddrChangeDto.LastUpdUserid, transAfterUsdotAddrChangeDto.LastUpdUserid, transBeforeUsdotAddrChangeDto.LastUpdUserid);
            newDto.OfficeId = margeData(usdotAddrChangeDto.OfficeId, transAfterUsdotAddrChangeDto.OfficeId, transBeforeUsdotAddrChangeDto.OfficeId);
            newDto.CntyCd = margeData(usdotAddrChangeDto.CntyCd, transAfterUsdotAddrChangeDto.CntyCd, transBeforeUsdotAddrChangeDto.CntyCd);
            newDto.WorkStationId = margeData(usdotAddrChangeDto.WorkStationId, transAfterUsdotAddrChangeDto.WorkStationId, transBeforeUsdotAddrChangeDto.WorkStationId);

            // False here is what the back-out methods below read as permission to write the merged
            // row and mark the log entries.
            return mergeFlag;
        }
        #endregion UsdotAddrChange
        #region Back Out McsIrVehCredit
        /// <summary>
        /// Returns 0 when the entry is handled or when there is nothing to do, and 1 only when a
        /// merge reports true and the row is left untouched. For an update entry,
        /// locTransLogCounter is advanced past the paired before-image entry, so the caller's loop
        /// must not process that entry again.
        /// </summary>
        private int backOutMcsIrVehCredit(SessionContext irpContext, TransLogDto transLogDto, ref int locTransLogCounter)
        {
            char tableActionInd;
            McsIrVehCreditDto transDto = new McsIrVehCreditDto();
            McsIrVehCreditDto originalDto = new McsIrVehCreditDto();
            int backOutStatus = 0;

            logger.debug("Entering TransLog.backOutMcsIrVehCredit()");

            try
            {
                // The row image text of this log entry becomes the DTO whose key fields locate the
                // live credit row.
                transDto.setObject(transLogDto.getRowImageText());

                // The lookup keys are taken entirely from the logged image, ending with its Uid,
                // so the live row found is the one the logged change touched.
                originalDto = _mcsIrVehCreditDao.getMcsIrVehCreditDto(transDto.AccountNbr, transDto.CrdtTypeInd, transDto.FlExpCcyy, transDto.FlExpMm, transDto.FlNbr, transDto.Jur, transDto.SupNbr, transDto.VehId, "", transDto.Uid);

                // A missing live row ends the back-out with status 0 and leaves the log entry
                // unmarked. A delete entry whose row no longer exists therefore stops here and
                // never reaches the 'D' case.
                if (originalDto == null)
                {
                    return 0;
                }

                // Only the first character of the action indicator is used. Codes other than I, U
                // and D fall through the switch with status 0 and no log update.
                tableActionInd = transLogDto.getTableActionInd()[0];

                switch (tableActionInd)
                {
                    case 'I':
                        // Only the after image of an insert is acted on. An insert entry with any
                        // other image type is skipped without marking.
                        if (transLogDto.getRowImageTyeInd()[0] == 'A')
                        {
                            bool backedOut = false;

                            McsIrVehCreditDto newDto = new McsIrVehCreditDto();
                            // An empty DTO stands in for the before image, because an insert has
                            // no prior state to merge against.
                            bool mergeFlag = mergeMcsIrVehCredit(originalDto, transDto, new McsIrVehCreditDto(), newDto);

                            if (!mergeFlag)
                            {
                                // Backing out an insert deletes the row by its full key, and only
                                // then is this log entry marked, so a failed delete leaves the
                                // entry unmarked for a later attempt.
                                _mcsIrVehCreditDao.deleteMcsIrVehCreditDto(transDto.AccountNbr, transDto.CrdtTypeInd, transDto.FlExpCcyy, transDto.FlExpMm, transDto.FlNbr, transDto.Jur, transDto.SupNbr, transDto.VehId, transDto.Uid);
                                _transLogDao.updateTransLog(transLogDto.getServiceTransID(), transLogDto.getTransLogUid(), irpContext.getUserId());
                                backedOut = true;
                            }

                            // Status 1 tells the caller the entry was seen but the row was not
                            // changed.
                            if (!backedOut)
                                backOutStatus = 1;
                        }
                        break;
                    case 'U':
                        if (transLogDto.getRowImageTyeInd()[0] == 'A')
                        {
                            bool backedOut = false;

                            // An update is logged as two consecutive entries, with this after
                            // image followed by its before image. The pre-increment moves the
                            // caller's counter onto that before entry. If no such entry exists,
                            // the index throws and the catch below wraps it.
                            TransLogDto otherLogDto = tlogDtos[++locTransLogCounter];
                            McsIrVehCreditDto transBeforeMcsIrVehCreditDto = new McsIrVehCreditDto();
                            transBeforeMcsIrVehCreditDto.setObject(otherLogDto.getRowImageText());

                            McsIrVehCreditDto newDto = new McsIrVehCreditDto();
                            // Worked case: if the after image is the state this update wrote and
                            // the before image is the state it replaced, the merge is given all
                            // three states so newDto can be built from them.
                            bool mergeFlag = mergeMcsIrVehCredit(originalDto, transDto, transBeforeMcsIrVehCreditDto, newDto);

                            if (!mergeFlag)
                            {
                                // The merged row is written first and both log entries of the pair
                                // are marked afterwards, so a failed update leaves neither entry
                                // marked.
                                _mcsIrVehCreditDao.updateMcsIrVehCreditDto(newDto);
                                _transLogDao.updateTransLog(transLogDto.getServiceTransID(), transLogDto.getTransLogUid(), irpContext.getUserId());
                                _transLogDao.updateTransLog(transLogDto.getServiceTransID(), otherLogDto.getTransLogUid(), irpContext.getUserId());
                                backedOut = true;
                            }
                            if (!backedOut)
                                backOutStatus = 1;
                        }
                        break;
                    case 'D':
                        // A delete is only marked as handled on its before image. No row is
                        // recreated here, because reaching this case already requires the live
                        // lookup above to have found a row.
                        if (transLogDto.getRowImageTyeInd()[0] == 'B')
                        {
                            _transLogDao.updateTransLog(transLogDto.getServiceTransID(), transLogDto.getTransLogUid(), irpContext.getUserId());
                        }
                        break;
                }
            }
            catch (Exception e)
            {
                // Any failure, including a parse or index error, is logged and rethrown wrapped
                // with the original as inner exception. Callers therefore see an exception rather
                // than a status code.
                logger.fatal("Error While in TransLog.backOutMcsIrVehCredit():" + e.ToString());
                backOutStatus = 4;
                throw new Exception("Exception in TransLog.backOutMcsIrVehCredit() :" + e.Message, e);
            }
            logger.debug("Exiting TransLog.backOutMcsIrVehCredit()");

            return backOutStatus;
        }

        /// <summary>
        /// Back out the McsIrVehCreditDto
        /// </summary>
        protected int backOutMcsIrVehCreditGVW(SessionContext irpContext, TransLogDto transLogDto, ref int locTransLogCounter)
        {
            // Reverses a GVW credit consumption by returning the consumed amount to an available
            // credit. It returns 0 on every path that does not throw, and it never reads or moves
            // locTransLogCounter. Entries whose row image type is not 'A' skip the credit work and
            // are only marked as handled at the end.
            McsIrVehCreditDto transDto = new McsIrVehCreditDto();
            McsIrVehCreditDto originalDto = new McsIrVehCreditDto();
            int backOutStatus = 0;

            logger.debug("Entering TransLog.backOutMcsIrVehCredit()");

            try
            {
                if (transLogDto.getRowImageTyeInd()[0] == 'A')
                {

                    // Get the supplemental number based on the function
                    int supNbr = Utility.Standard.Util.StringUtil.equalsIgnoreCaseOr(irpContext.IrpFunction, "AUD", "EOD", "EOU") ? irpContext.OldSupplementNbr : irpContext.SupplementNbr;

                    // The supNbr chosen above is OldSupplementNbr when IrpFunction matches AUD,
                    // EOD or EOU ignoring case, and SupplementNbr otherwise. It bounds which
                    // consumed credits the query below returns.
                    transDto.setObject(transLogDto.getRowImageText());
                    // This live row is used only to confirm the logged credit still exists before
                    // any credit is returned.
                    originalDto = _mcsIrVehCreditDao.getMcsIrVehCreditDto(transDto.AccountNbr, transDto.CrdtTypeInd, transDto.FlExpCcyy, transDto.FlExpMm, transDto.FlNbr, transDto.Jur, transDto.SupNbr, transDto.VehId, "", transDto.Uid);

                    // The consumed-credit query runs before the null check below, so it executes
                    // even when the method then returns early.
                    List<McsIrVehCreditDto> creditOldDtos = _mcsIrVehCreditDao.getMcsIrVehCreditDtosForGVWCredit(transDto.AccountNbr, transDto.CrdtTypeInd, transDto.FlExpCcyy, transDto.FlExpMm, transDto.FlNbr, Constants.paymentStatusInd.Consumed, supNbr, -1, -1, (int)transDto.SupNbr, transDto.OrigInvoiceNbr, transDto.VehId);

                    // As in the non-GVW back-out, a missing live row returns 0 without marking the
                    // log entry.
                    if (originalDto == null)
                    {
                        return 0;
                    }
                    McsIrVehCreditDto mcsIrVehCreditDto = null;
                    if (creditOldDtos.Count > 0)
                    {
                        // Among the consumed credits, only the one whose Uid equals the logged Uid
                        // is reversed. If several share that Uid, the first one wins.
                        mcsIrVehCreditDto = creditOldDtos.Where(a => a.Uid.Equals(transDto.Uid)).FirstOrDefault();
                    }


                    // Nothing to update
                    if (mcsIrVehCreditDto == null)
                    {
                        // No matching consumed credit means nothing to give back, so the entry is
                        // marked as handled and the method ends.
                        _transLogDao.updateTransLog(transLogDto.getServiceTransID(), transLogDto.getTransLogUid(), irpContext.getUserId());
                        return 0;
                    }

                    // Update or insert the MCS_IR_CRDT.
                    decimal conCrdtM = mcsIrVehCreditDto != null ? mcsIrVehCreditDto.ConCrdtM : 0;
                    // Both amounts come from the matched consumed credit and are what gets
                    // credited back. For example, OriFeeM 30 and ConCrdtM 20 return 50 in total.
                    decimal oriFeeM = mcsIrVehCreditDto != null ? mcsIrVehCreditDto.OriFeeM : 0;
                    DateTime startDt = DateTime.MinValue;
                    // The consumed credit's start date is carried forward only when it had an
                    // original fee. Otherwise startDt stays DateTime.MinValue and is not used.
                    if (oriFeeM > 0)
                    {
                        startDt = mcsIrVehCreditDto.CrdtStartDt;
                    }

                    //Check for existing availablCredit
                    McsIrVehCreditDto availblOldDtos = _iMcsIrVehCreditQueryService.getMcsIrVehCreditDtoByMaxUidVehId(transDto.AccountNbr, Constants.CREDIT.GVW_CREDIT, transDto.FlExpCcyy, transDto.FlExpMm, transDto.FlNbr, Constants.paymentStatusInd.AVIALABLE, (int)transDto.SupNbr, transDto.OrigInvoiceNbr, transDto.VehId);

                    McsIrVehCreditDto creditConsumedDto = null;
                    // When an available GVW credit already exists for this account, supplement,
                    // invoice and vehicle, it is retired and a replacement carrying the combined
                    // amount is inserted.
                    if (availblOldDtos != null)
                    {
                        creditConsumedDto = availblOldDtos;
                        //update the last available credit to consumed 
                        availblOldDtos.CrdtStatusInd = Constants.paymentStatusInd.Consumed;
                        // The update is issued before the fields below are reassigned, so the
                        // stored row keeps its values and changes only to Consumed status.
                        _mcsIrVehCreditDao.updateMcsIrVehCreditDto(creditConsumedDto);

                        // Insert a new available credit to be applied
                        McsIrVehCreditDto newCreditDto = availblOldDtos;
                        // The replacement starts from the retired credit's values, with every
                        // consumption field reset: ConDt MinValue, ConInvoiceNbr 0, OriFeeM 0,
                        // ConSupNbr -1 and ConVehId 0.
                        newCreditDto.CrdtStatusInd = Constants.paymentStatusInd.AVIALABLE;
                        newCreditDto.ConDt = DateTime.MinValue;
                        newCreditDto.ConInvoiceNbr = 0;
                        newCreditDto.OriFeeM = 0;
                        newCreditDto.ConSupNbr = -1;
                        newCreditDto.ConVehId = 0;
                        // The start date comes from the reversed consumed credit when it had an
                        // original fee, and is kept from the retired available credit otherwise.
                        newCreditDto.CrdtStartDt = oriFeeM > 0 ? startDt : availblOldDtos.CrdtStartDt; 
                        // Worked case: an available credit with OrigCrdtM 100 plus a reversed
                        // consumption with OriFeeM 30 and ConCrdtM 20 gives a replacement with
                        // OrigCrdtM 150.
                        newCreditDto.OrigCrdtM = creditConsumedDto.OrigCrdtM + oriFeeM + conCrdtM;
                        newCreditDto.LastUpdTs = System.DateTime.Now;
                        newCreditDto.LastUpdUserid = irpContext.getUserId();  
                        // A fresh Uid is taken before the insert, so the replacement does not
                        // reuse the Uid of the row just marked Consumed.
                        newCreditDto.Uid = _mcsIrVehCreditDao.getMcsIrVehCreditUid(); //need new uid not the same credit uid                        
                        _mcsIrVehCreditDao.insertMcsIrVehCreditDto(newCreditDto);
                    }

                    // This branch and the one above are exclusive, because availblOldDtos is not
                    // reassigned between them.
                    if (availblOldDtos == null) // there is no available credit for the supplement
                    {
                        // With no available credit to fold into, a new available credit is built
                        // from the matched consumed credit. The consumed credit itself is not
                        // updated and keeps its Consumed status.
                        McsIrVehCreditDto newCreditDto = mcsIrVehCreditDto;
                        newCreditDto.CrdtStatusInd = Constants.paymentStatusInd.AVIALABLE;
                        newCreditDto.CrdtStartDt = oriFeeM > 0 ? startDt : mcsIrVehCreditDto.CrdtStartDt;
                        newCreditDto.ConDt = DateTime.MinValue;
                        newCreditDto.ConInvoiceNbr = 0;
                        newCreditDto.ConSupNbr = -1;
                        newCreditDto.ConVehId = 0;
                        newCreditDto.OriFeeM = 0;
                        // The new credit holds only the reversed amounts. For example, OriFeeM 30
                        // and ConCrdtM 20 give OrigCrdtM 50 with ConCrdtM reset to 0.
                        newCreditDto.OrigCrdtM = oriFeeM + conCrdtM; //adding the old available credit back
                        newCreditDto.ConCrdtM = 0;
                        newCreditDto.LastUpdTs = System.DateTime.Now;
                        newCreditDto.LastUpdUserid = irpContext.getUserId();
                        // Unlike the replacement in the branch above, this insert takes its
                        // OfficeId from the session context.
                        newCreditDto.OfficeId = irpContext.OfficeId;
                        newCreditDto.Uid = _mcsIrVehCreditDao.getMcsIrVehCreditUid(); //need new uid
                        _mcsIrVehCreditDao.insertMcsIrVehCreditDto(newCreditDto);
                    }
                }
                // Reached after either credit branch and for every non-'A' entry, so each entry
                // that gets this far is marked exactly once here.
                _transLogDao.updateTransLog(transLogDto.getServiceTransID(), transLogDto.getTransLogUid(), irpContext.getUserId());

            }
            catch (Exception e)
            {
                // The exception is rethrown wrapped, so the status set here is never returned to a
                // caller.
                logger.fatal("Error While in TransLog.backOutMcsIrVehCredit():" + e.ToString());
                backOutStatus = 4;
                throw new Exception("Exception in TransLog.backOutMcsIrVehCredit() :" + e.Message, e);
            }
            logger.debug("Exiting TransLog.backOutMcsIrVehCredit()");

            return backOutStatus;
        }

        /// <summary>
        /// Builds newDto with the same current, after and before argument order as the other
        /// merges. Some fields go through mergeData and others through margeData, so a field's
        /// result depends on which overload it uses. The returned flag is never changed from false
        /// here.
        /// </summary>
        private bool mergeMcsIrVehCredit(McsIrVehCreditDto mcsIrVehCreditDto, McsIrVehCreditDto transAfterMcsIrVehCreditDto, McsIrVehCreditDto transBeforeMcsIrVehCreditDto, McsIrVehCreditDto newDto)
        {
            bool mergeFlag = false;

            newDto.AccountNbr = margeData(mcsIrVehCreditDto.AccountNbr, transAfterMcsIrVehCreditDto.AccountNbr, transBeforeMcsIrVehCreditDto.AccountNbr);

            newDto.FlNbr = margeData(mcsIrVehCreditDto.FlNbr, transAfterMcsIrVehCreditDto.FlNbr, transBeforeMcsIrVehCreditDto.FlNbr);
            newDto.FlExpCcyy = margeData(mcsIrVehCreditDto.FlExpCcyy, transAfterMcsIrVehCreditDto.FlExpCcyy, transBeforeMcsIrVehCreditDto.FlExpCcyy);
            newDto.FlExpMm = margeData(mcsIrVehCreditDto.FlExpMm, transAfterMcsIrVehCreditDto.FlExpMm, transBeforeMcsIrVehCreditDto.FlExpMm);
            newDto.SupNbr = margeData(mcsIrVehCreditDto.SupNbr, transAfterMcsIrVehCreditDto.SupNbr, transBeforeMcsIrVehCreditDto.SupNbr);
            newDto.ConCrdtM = margeData(mcsIrVehCreditDto.ConCrdtM, transAfterMcsIrVehCreditDto.ConCrdtM, transBeforeMcsIrVehCreditDto.ConCrdtM);
            // Only the date parts of ConDt are passed in, so any time-of-day in the three values
            // plays no part in the merged result.
            newDto.ConDt = margeData(mcsIrVehCreditDto.ConDt.Date, transAfterMcsIrVehCreditDto.ConDt.Date, transBeforeMcsIrVehCreditDto.ConDt.Date);
            newDto.ConInvoiceNbr = mergeData(mcsIrVehCreditDto.ConInvoiceNbr, transAfterMcsIrVehCreditDto.ConInvoiceNbr, transBeforeMcsIrVehCreditDto.ConInvoiceNbr);
            newDto.ConSupNbr = mergeData(mcsIrVehCreditDto.ConSupNbr, transAfterMcsIrVehCreditDto.ConSupNbr, transBeforeMcsIrVehCreditDto.ConSupNbr);
            newDto.ConVehId = margeData(mcsIrVehCreditDto.ConVehId, transAfterMcsIrVehCreditDto.ConVehId, transBeforeMcsIrVehCreditDto.ConVehId);
            newDto.CrdtEndDt = mergeData(mcsIrVehCreditDto.CrdtEndDt, transAfterMcsIrVehCreditDto.CrdtEndDt, transBeforeMcsIrVehCreditDto.CrdtEndDt);
            newDto.CrdtStartDt = mergeData(mcsIrVehCreditDto.CrdtStartDt, transAfterMcsIrVehCreditDto.CrdtStartDt, transBeforeMcsIrVehCreditDto.CrdtStartDt);
            newDto.CrdtStatusInd = margeData(mcsIrVehCreditDto.CrdtStatusInd, transAfterMcsIrVehCreditDto.CrdtStatusInd, transBeforeMcsIrVehCreditDto.CrdtStatusInd);
            newDto.CrdtTypeInd = mergeData(mcsIrVehCreditDto.CrdtTypeInd, transAfterMcsIrVehCreditDto.CrdtTypeInd, transBeforeMcsIrVehCreditDto.CrdtTypeInd);
            newDto.VehId = margeData(mcsIrVehCreditDto.VehId, transAfterMcsIrVehCreditDto.VehId, transBeforeMcsIrVehCreditDto.VehId);
            // Uid is merged like any other field. updateMcsIrVehCreditDto is then given whatever
            // Uid results.
            newDto.Uid = margeData(mcsIrVehCreditDto.Uid, transAfterMcsIrVehCreditDto.Uid, transBeforeMcsIrVehCreditDto.Uid);
            newDto.Jur = margeData(mcsIrVehCreditDto.Jur, transAfterMcsIrVehCreditDto.Jur, transBeforeMcsIrVehCreditDto.Jur);
            newDto.LastUpdTs = margeData(mcsIrVehCreditDto.LastUpdTs, transAfterMcsIrVehCreditDto.LastUpdTs, transBeforeMcsIrVehCreditDto.LastUpdTs);
            newDto.LastUpdUserid = margeData(mcsIrVehCreditDto.LastUpdUserid, transAfterMcsIrVehCreditDto.LastUpdUserid, transBeforeMcsIrVehCreditDto.LastUpdUserid);
            newDto.OfficeId = margeData(mcsIrVehCreditDto.OfficeId, transAfterMcsIrVehCreditDto.OfficeId, transBeforeMcsIrVehCreditDto.OfficeId);
            newDto.OriFeeM = margeData(mcsIrVehCreditDto.OriFeeM, transAfterMcsIrVehCreditDto.OriFeeM, transBeforeMcsIrVehCreditDto.OriFeeM);
            newDto.OrigCrdtM = margeData(mcsIrVehCreditDto.OrigCrdtM, transAfterMcsIrVehCreditDto.OrigCrdtM, transBeforeMcsIrVehCreditDto.OrigCrdtM);
            newDto.OrigInvoiceNbr = margeData(mcsIrVehCreditDto.OrigInvoiceNbr, transAfterMcsIrVehCreditDto.OrigInvoiceNbr, transBeforeMcsIrVehCreditDto.OrigInvoiceNbr);
            newDto.OriVehAddDt = margeData(mcsIrVehCreditDto.OriVehAddDt, transAfterMcsIrVehCreditDto.OriVehAddDt, transBeforeMcsIrVehCreditDto.OriVehAddDt);
            newDto.RefundTransId = margeData(mcsIrVehCreditDto.RefundTransId, transAfterMcsIrVehCreditDto.RefundTransId, transBeforeMcsIrVehCreditDto.RefundTransId);
            newDto.WorkStationId = margeData(mcsIrVehCreditDto.WorkStationId, transAfterMcsIrVehCreditDto.WorkStationId, transBeforeMcsIrVehCreditDto.WorkStationId);

            return mergeFlag;
        }
        #endregion Back Out McsIrVehCredit
        #region Back Out McsInventory
        /// <summary>
        /// Returns 0 when the entry is handled or when the live inventory row is missing, and 1
        /// when a merge reports true. Like the credit back-out, an update consumes the following
        /// before-image entry through the ref counter.
        /// </summary>
        private int backOutMcsInv(SessionContext irpContext, TransLogDto transLogDto, ref int locTransLogCounter)
        {
            string tableActionInd;
            McsInventoryDto transDto = new McsInventoryDto();
            McsInventoryDto originalDto = new McsInventoryDto();
            int backOutStatus = 0;

            logger.debug("Entering TransLog.backOutMcsInv()");

            try
            {
                // The logged inventory image supplies the product control number, type, expiry
                // year and application type used as the lookup key.
                transDto.setObject(transLogDto.getRowImageText());

                // Convert.ToInt32 throws on a non-numeric expiry year. That exception is caught
                // below and rethrown wrapped.
                originalDto = _mcsInventoryDao.getMcsInventoryDto(transDto.ProdCntlNbr,
                                                                  transDto.ProdType,
                                                                  Convert.ToInt32(transDto.ProdExpCcyy),
                                                                  transDto.AppType);

                // A missing live row returns 0 without marking the log entry.
                if (originalDto == null)
                {
                    return 0;
                }

                // This method reads the indicator as a whole string through Table_Action_Ind,
                // whereas the credit back-out takes the first character of getTableActionInd().
                tableActionInd = transLogDto.Table_Action_Ind;

                switch (tableActionInd)
                {
                    #region "Insert Back out"
                    case "I":
                        // Backing out an inventory insert only marks the log entry. The inventory
                        // row found above is neither deleted nor changed.
                        if (transLogDto.getRowImageTyeInd()[0] == 'A')
                        {
                            bool backedOut = false;

                            McsInventoryDto newDto = new McsInventoryDto();
                            // As in the credit back-out, an empty DTO stands in for the before
                            // image of an insert.
                            bool mergeFlag = mergeInventoryDto(originalDto, transDto, new McsInventoryDto(), newDto);

                            if (!mergeFlag)
                            {
                                _transLogDao.updateTransLog(transLogDto.getServiceTransID(),
                                                           transLogDto.getTransLogUid(),
                                                           irpContext.getUserId());
                                backedOut = true;
                            }
                            if (!backedOut)
                                backOutStatus = 1;
                        }
                        break;
                    #endregion
                    #region "Update Back Out"
                    case "U":
                        if (transLogDto.getRowImageTyeInd()[0] == 'A')
                        {
                            bool backedOut = false;

                            // The next log entry is taken as the before image, and the caller's
                            // counter moves past it. A missing entry throws and is wrapped below.
                            TransLogDto otherLogDto = tlogDtos[++locTransLogCounter];
                            McsInventoryDto transBeforeMcsInvDto = new McsInventoryDto();
                            transBeforeMcsInvDto.setObject(otherLogDto.getRowImageText());

                            McsInventoryDto newDto = new McsInventoryDto();
                            bool mergeFlag = mergeInventoryDto(originalDto, transDto, transBeforeMcsInvDto, newDto);

                            // The audit fields are set after the merge, so the merged LastUpdTs
                            // and LastUpdUserid are replaced by the current time and session user.
                            newDto.LastUpdTs = System.DateTime.Now;
                            newDto.LastUpdUserid = irpContext.getUserId();

                            if (!mergeFlag)
                            {
                                // The row is updated before both entries of the pair are marked,
                                // so a failure leaves both entries unmarked.
                                _mcsInventoryDao.updateMcsInventoryDto(newDto);
                                _transLogDao.updateTransLog(transLogDto.getServiceTransID(),
                                                           transLogDto.getTransLogUid(),
                                                           irpContext.getUserId());
                                _transLogDao.updateTransLog(transLogDto.getServiceTransID(),
                                                           otherLogDto.getTransLogUid(),
                                                           irpContext.getUserId());
                                backedOut = true;
                            }
                            if (!backedOut)
                                backOutStatus = 1;
                        }
                        break;
                    #endregion
                    #region "Delete Back Out"
                    case "D":
                        throw new Exception("Not implemented");
                    #endregion
                }
            }
            catch (Exception e)
            {
                // The failure is logged and rethrown with the original as inner exception, so the
                // status set here never reaches a caller.
                logger.fatal("Error While in TransLog.backOutMcsInv():" + e.ToString());
                backOutStatus = 4;
                throw new Exception("Exception in TransLog.backOutMcsInv() :" + e.Message, e);
            }
            logger.debug("Exiting TransLog.backOutMcsInv()");

            return backOutStatus;
        }

        /// <summary>
        /// Merges inventory fields in the same current, after and before order as the other merge
        /// helpers. The first three parameters are the live row, the after image and the before
        /// image respectively, and the returned flag is never changed from false.
        /// </summary>
        private bool mergeInventoryDto(McsInventoryDto usdotAddrChangeDto, McsInventoryDto transAfterUsdotAddrChangeDto,
            McsInventoryDto transBeforeUsdotAddrChangeDto, McsInventoryDto newDto)
        {
            bool mergeFlag = false;

            newDto.AccountNbr = margeData(usdotAddrChangeDto.AccountNbr, transAfterUsdotAddrChangeDto.AccountNbr, transBeforeUsdotAddrChangeDto.AccountNbr);

            newDto.FlNbr = margeData(usdotAddrChangeDto.FlNbr, transAfterUsdotAddrChangeDto.FlNbr, transBeforeUsdotAddrChangeDto.FlNbr);
            newDto.FlExpCcyy = margeData(usdotAddrChangeDto.FlExpCcyy, transAfterUsdotAddrChangeDto.FlExpCcyy, transBeforeUsdotAddrChangeDto.FlExpCcyy);
            newDto.FlExpMm = margeData(usdotAddrChangeDto.FlExpMm, transAfterUsdotAddrChangeDto.FlExpMm, transBeforeUsdotAddrChangeDto.FlExpMm);
            newDto.SupNbr = margeData(usdotAddrChangeDto.SupNbr, transAfterUsdotAddrChangeDto.SupNbr, transBeforeUsdotAddrChangeDto.SupNbr);
            newDto.LastUpdTs = margeData(usdotAddrChangeDto.LastUpdTs, transAfterUsdotAddrChangeDto.LastUpdTs, transBeforeUsdotAddrChangeDto.LastUpdTs);
            newDto.LastUpdUserid = margeData(usdotAddrChangeDto.LastUpdUserid, transAfterUsdotAddrChangeDto.LastUpdUserid, transBeforeUsdotAddrChangeDto.LastUpdUserid);
            newDto.UnitNbrInd = margeData(usdotAddrChangeDto.UnitNbrInd, transAfterUsdotAddrChangeDto.UnitNbrInd, transBeforeUsdotAddrChangeDto.UnitNbrInd);
            newDto.VehId = margeData(usdotAddrChangeDto.VehId, transAfterUsdotAddrChangeDto.VehId, transBeforeUsdotAddrChangeDto.VehId);
            newDto.ProdStatusInd = margeData(usdotAddrChangeDto.ProdStatusInd, transAfterUsdotAddrChangeDto.ProdStatusInd, transBeforeUsdotAddrChangeDto.ProdStatusInd);
            newDto.ProdCntlNbr = margeData(usdotAddrChangeDto.ProdCntlNbr, transAfterUsdotAddrChangeDto.ProdCntlNbr, transBeforeUsdotAddrChangeDto.ProdCntlNbr);
            newDto.ProdType = margeData(usdotAddrChangeDto.ProdType, transAfterUsdotAddrChangeDto.ProdType, transBeforeUsdotAddrChangeDto.ProdType);
            newDto.UserIdInv = margeData(usdotAddrChangeDto.UserIdInv, transAfterUsdotAddrChangeDto.UserIdInv, transBeforeUsdotAddrChangeDto.UserIdInv);
            newDto.ProdIssueDt = margeData(usdotAddrChangeDto.ProdIssueDt, transAfterUsdotAddrChangeDto.ProdIssueDt, transBeforeUsdotAddrChangeDto.ProdIssueDt);
            newDto.StatusEffDt = margeData(usdotAddrChangeDto.StatusEffDt, transAfterUsdotAddrChangeDto.StatusEffDt, transBeforeUsdotAddrChangeDto.StatusEffDt);
            newDto.PlateIssueLocInd = margeData(usdotAddrChangeDto.PlateIssueLocInd, transAfterUsdotAddrChangeDto.PlateIssueLocInd, transBeforeUsdotAddrChangeDto.PlateIssueLocInd);
            newDto.OfficeId = margeData(usdotAddrChangeDto.OfficeId, transAfterUsdotAddrChangeDto.OfficeId, transBeforeUsdotAddrChangeDto.OfficeId);
            newDto.WorkStationId = margeData(usdotAddrChangeDto.WorkStationId, transAfterUsdotAddrChangeDto.WorkStationId, transBeforeUsdotAddrChangeDto.WorkStationId);
            // ProdExpCcyy is merged last. Its merged value is what updateMcsInventoryDto receives
            // for the expiry year.
            newDto.ProdExpCcyy = margeData(usdotAddrChangeDto.ProdExpCcyy, transAfterUsdotAddrChangeDto.ProdExpCcyy, transBeforeUsdotAddrChangeDto.ProdExpCcyy);

            return mergeFlag;
        }
        #endregion Back Out McsInventory
    }
}
