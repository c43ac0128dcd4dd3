/*
 * Reverses logged row changes for McsIrAuditFeeAdjustment, McsIrClientAuditPercent, McsIrVehVolpe,
 * batch and McsCommonPay records, handling one transaction-log entry per call. Each backOut method
 * rebuilds the logged row from the entry's row image text and fetches the current row using the
 * keys in that image. It then branches on the first character of the table action indicator. An
 * insert logged as an after image ('A') is undone by deleting the row, or for common pay by
 * flagging it. An update is undone by reading the following entry in tlogDtos as the before image
 * and writing back a row merged field by field through margeData. The ref counter lets update
 * handling consume two consecutive log entries, and each data write is followed by updateTransLog
 * for every entry it consumed.
 */
using System;
using IRPDataLayer.Standard.Dao;
using Utility.Standard.Dto.Errorcorrection;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using IRPDataLayer.Standard.Dao;
using GenDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Service.ICommand; 

namespace IRPServiceLayer.Standard.Util
{
    public partial class IrpTransLog : GenServiceLayer.Standard.Util.TransLog
    {
        /// <summary>
        /// Returns 0 when the entry is handled, and also when nothing is done: an action other than
        /// I, U or D, or a row image type other than 'A'. Returns 2 when an update pair is read but
        /// not written. locTransLogCounter is the caller's position in tlogDtos. It moves forward
        /// by one when an update consumes its before-image entry, and the caller sees the new value
        /// through ref.
        /// </summary>
        private int backOutAuditFeeAdjustment(SessionContext irpContext
            , TransLogDto transLogDto
            , ref int locTransLogCounter)
        {

            char ind;
            McsIrAuditFeeAdjustmentDto dbMcsIrAuditFeeAdjustmentDto = new McsIrAuditFeeAdjustmentDto();
            McsIrAuditFeeAdjustmentDto transMcsIrAuditFeeAdjustmentDto = new McsIrAuditFeeAdjustmentDto();
            int exitCode = 0;

            logger.debug("Entering TransLog.backOutAuditFeeAdjustment()");
            try
            {
                // The row image text is the logged copy of the row. setObject fills this DTO from
                // it, and its key fields then drive both the lookup and the delete below.
                transMcsIrAuditFeeAdjustmentDto.setObject(transLogDto.getRowImageText());
                // The current row is looked up with all seven key values from the logged image:
                // AccountNbr, FlNbr, FlExpCcyy, FlExpMm, SupNbr, AdjustmentReason and Jur. The
                // delete in the insert case uses the same seven.
                dbMcsIrAuditFeeAdjustmentDto = _mcsIrAuditFeeAdjustmentDao.getMcsIrAuditFeeAdjustmentDto(
                    transMcsIrAuditFeeAdjustmentDto.AccountNbr, transMcsIrAuditFeeAdjustmentDto.FlNbr, transMcsIrAuditFeeAdjustmentDto.FlExpCcyy,
                    transMcsIrAuditFeeAdjustmentDto.FlExpMm, transMcsIrAuditFeeAdjustmentDto.SupNbr, transMcsIrAuditFeeAdjustmentDto.AdjustmentReason,
                    transMcsIrAuditFeeAdjustmentDto.Jur);

                // Only the first character of the action indicator is read. An empty indicator
                // makes this index throw, and the catch below wraps the exception.
                ind = transLogDto.getTableActionInd()[0];
                switch (ind)
                {
                    case 'I':

                        // For an insert, only the after image is acted on, because undoing an
                        // insert means removing the row it created.
                        if (transLogDto.getRowImageTyeInd()[0] == 'A')
                        {
                            McsIrAuditFeeAdjustmentDto fixMcsIrAuditFeeAdjustmentDto = new McsIrAuditFeeAdjustmentDto();
                            // An insert has no before image, so an empty DTO is passed in that
                            // position. The merged fixMcsIrAuditFeeAdjustmentDto is not used by
                            // the delete; only the returned flag decides whether the delete runs.
                            bool noChange = margeAuditFeeAdjustmentDto(dbMcsIrAuditFeeAdjustmentDto,
                                    transMcsIrAuditFeeAdjustmentDto, new McsIrAuditFeeAdjustmentDto(), fixMcsIrAuditFeeAdjustmentDto);

                            if (!noChange)
                            {

                                // The delete is keyed from the logged after image, not from the
                                // fetched row.
                                _mcsIrAuditFeeAdjustmentDao.deleteMcsIrAuditFeeAdjustmentDto(transMcsIrAuditFeeAdjustmentDto.AccountNbr,
                                    transMcsIrAuditFeeAdjustmentDto.FlNbr, transMcsIrAuditFeeAdjustmentDto.FlExpCcyy,
                                    transMcsIrAuditFeeAdjustmentDto.FlExpMm, transMcsIrAuditFeeAdjustmentDto.SupNbr,
                                    transMcsIrAuditFeeAdjustmentDto.AdjustmentReason, transMcsIrAuditFeeAdjustmentDto.Jur);

                                // The log entry is updated only after the delete returns. If the
                                // delete throws, control jumps to the catch and this entry is left
                                // untouched.
                                _transLogDao.updateTransLog(transLogDto.getServiceTransID(), transLogDto.TransLogUid, irpContext.getUserId());
                            }

                        }
                        break;

                    case 'U':
                        // The code expects the entry right after this after image in tlogDtos to
                        // be the before image of the same row. A before-image entry reached on its
                        // own does nothing here.
                        if (transLogDto.getRowImageTyeInd()[0] == 'A')
                        {
                            // Pre-incrementing reads the next entry and advances the caller's
                            // counter past it in one step. If no entry follows, the indexer's
                            // exception is caught below and rethrown wrapped.
                            TransLogDto nextTransLogDto = tlogDtos[++locTransLogCounter];
                            McsIrAuditFeeAdjustmentDto transBeforeMcsIrAuditFeeAdjustmentDto = new McsIrAuditFeeAdjustmentDto();
                            // The before image is parsed the same way as the after image, from the
                            // next entry's row image text.
                            transBeforeMcsIrAuditFeeAdjustmentDto.setObject(nextTransLogDto.getRowImageText());
                            McsIrAuditFeeAdjustmentDto fixMcsIrAuditFeeAdjustmentDto = new McsIrAuditFeeAdjustmentDto();
                            // The current, after and before values are all passed so that
                            // margeData can choose each field of fixMcsIrAuditFeeAdjustmentDto
                            // from those three.
                            bool noChange = margeAuditFeeAdjustmentDto(dbMcsIrAuditFeeAdjustmentDto,
                                transMcsIrAuditFeeAdjustmentDto,transBeforeMcsIrAuditFeeAdjustmentDto,fixMcsIrAuditFeeAdjustmentDto);

                            // These audit fields are set after the merge, so the written row
                            // carries the back-out time (local DateTime.Now) and the acting user,
                            // whatever the merge picked.
                            fixMcsIrAuditFeeAdjustmentDto.LastUpdTs = DateTime.Now;
                            fixMcsIrAuditFeeAdjustmentDto.LastUpdUserid = irpContext.getUserId();
                            // When the row is written, both consumed entries, this after image and
                            // the before image, are updated under the same service transaction id.
                            // The pair is therefore recorded together.
                            if (!noChange)
                            {
                                _mcsIrAuditFeeAdjustmentDao.updateMcsIrAuditFeeAdjustmentDto(fixMcsIrAuditFeeAdjustmentDto);
                                _transLogDao.updateTransLog(transLogDto.getServiceTransID(), transLogDto.TransLogUid, irpContext.getUserId());
                                _transLogDao.updateTransLog(transLogDto.getServiceTransID(), nextTransLogDto.TransLogUid, irpContext.getUserId());
                            }
                            else
                            {
                                // Here neither log entry is updated and the row is not written,
                                // but the counter has already moved past the before image.
                                exitCode = 2;
                            }
                        }
                        break;

                    case 'D':
                        throw new System.Exception("Not implemented.");
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in TransLog.backOutAuditFeeAdjustment():" + ex.Message, ex);
                exitCode = 3;
                // The rethrown exception prefixes the method name and keeps the original as its
                // inner exception, so the caller gets both the location and the cause.
                throw new System.Exception("Exception in TransLog.backOutAuditFeeAdjustment():" + ex.Message, ex);
            }

            logger.debug("Exiting TransLog.backOutAuditFeeAdjustment()");
            return exitCode;
        }


        /// <summary>
        /// Follows the same pattern as the fee adjustment back-out for McsIrClientAuditPercent
        /// rows, but only the insert case with an after image does database work. On a normal
        /// return the result is 0, because exitCode changes only in the catch, and the catch
        /// rethrows.
        /// </summary>
        private int backOutAuditPercent(SessionContext irpContext
            , TransLogDto transLogDto
            , ref int locTransLogCounter)
        {

            char ind;
            McsIrClientAuditPercentDto dbMcsIrClientAuditPercentDto = new McsIrClientAuditPercentDto();
            McsIrClientAuditPercentDto transMcsIrClientAuditPercentDto = new McsIrClientAuditPercentDto();
            int exitCode = 0;

            logger.debug("Entering TransLog.backOutAuditPercent()");
            try
            {
                transMcsIrClientAuditPercentDto.setObject(transLogDto.getRowImageText());
                // The lookup key is AccountNbr, FlNbr, FlExpCcyy, FlExpMm and SupNbr from the
                // logged image, with no reason or jurisdiction. The delete below uses the same
                // five values.
                dbMcsIrClientAuditPercentDto = _mcsIrClientAuditPercentDao.getMcsIrClientAuditPercentDto(
                    transMcsIrClientAuditPercentDto.AccountNbr, transMcsIrClientAuditPercentDto.FlNbr, transMcsIrClientAuditPercentDto.FlExpCcyy,
                    transMcsIrClientAuditPercentDto.FlExpMm, transMcsIrClientAuditPercentDto.SupNbr);
                ind = transLogDto.getTableActionInd()[0];
                switch (ind)
                {
                    case 'I':

                        if (transLogDto.getRowImageTyeInd()[0] == 'A')
                        {
                            McsIrClientAuditPercentDto fixMcsIrClientAuditPercentDto = new McsIrClientAuditPercentDto();
                            // As with fee adjustments, an empty DTO takes the before-image
                            // position because an insert has none. Only the returned flag is used.
                            bool noChange = margeAuditPercent(dbMcsIrClientAuditPercentDto,
                                    transMcsIrClientAuditPercentDto, new McsIrClientAuditPercentDto(), fixMcsIrClientAuditPercentDto);

                            if (!noChange)
                            {

                                _mcsIrClientAuditPercentDao.deleteMcsIrClientAuditPercentDto(transMcsIrClientAuditPercentDto.AccountNbr,
                                    transMcsIrClientAuditPercentDto.FlNbr, transMcsIrClientAuditPercentDto.FlExpCcyy,
                                    transMcsIrClientAuditPercentDto.FlExpMm, transMcsIrClientAuditPercentDto.SupNbr);

                                // Updated only after the delete returns, so a failed delete leaves
                                // this log entry as it was.
                                _transLogDao.updateTransLog(transLogDto.getServiceTransID(), transLogDto.TransLogUid, irpContext.getUserId());
                            }

                        }
                        break;

                    case 'U':

                        throw new System.Exception("Not implemented.");


                    case 'D':

                        throw new System.Exception("Not implemented.");
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in TransLog.backOutAuditPercent():" + ex.Message, ex);
                exitCode = 3;
                throw new System.Exception("Exception in TransLog.backOutAuditPercent():" + ex.Message, ex);
            }

            logger.debug("Exiting TransLog.backOutAuditPercent()");
            return exitCode;
        }


        /// <summary>
        /// Fills the caller-supplied newDto in place, one property at a time, with
        /// margeData(current, after image, before image) for each column, keys and audit fields
        /// included. It returns noChange, which this body sets to false and never reassigns. The
        /// callers overwrite some audit fields on newDto after this returns.
        /// </summary>
        private bool margeAuditFeeAdjustmentDto(McsIrAuditFeeAdjustmentDto dbAuditFeeAdjustmentDto, 
            McsIrAuditFeeAdjustmentDto transAfterAuditFeeAdjustmentDto, McsIrAuditFeeAdjustmentDto transBeforeAuditFeeAdjustmentDto, 
            McsIrAuditFeeAdjustmentDto newDto)
        {
            bool noChange = false;

            // The argument order (database value, after value, before value) must stay the same on
            // every line, because margeData tells its inputs apart only by position.
            newDto.AccountNbr = margeData(dbAuditFeeAdjustmentDto.AccountNbr, transAfterAuditFeeAdjustmentDto.AccountNbr, transBeforeAuditFeeAdjustmentDto.AccountNbr);
            newDto.FlNbr = margeData(dbAuditFeeAdjustmentDto.FlNbr, transAfterAuditFeeAdjustmentDto.FlNbr, transBeforeAuditFeeAdjustmentDto.FlNbr);
            newDto.FlExpCcyy = margeData(dbAuditFeeAdjustmentDto.FlExpCcyy, transAfterAuditFeeAdjustmentDto.FlExpCcyy, transBeforeAuditFeeAdjustmentDto.FlExpCcyy);
            newDto.FlExpMm = margeData(dbAuditFeeAdjustmentDto.FlExpMm, transAfterAuditFeeAdjustmentDto.FlExpMm, transBeforeAuditFeeAdjustmentDto.FlExpMm);
            newDto.SupNbr = margeData(dbAuditFeeAdjustmentDto.SupNbr, transAfterAuditFeeAdjustmentDto.SupNbr, transBeforeAuditFeeAdjustmentDto.SupNbr);
            newDto.InvoiceNbr = margeData(dbAuditFeeAdjustmentDto.InvoiceNbr, transAfterAuditFeeAdjustmentDto.InvoiceNbr, transBeforeAuditFeeAdjustmentDto.InvoiceNbr);
            newDto.InvoiceDt = margeData(dbAuditFeeAdjustmentDto.InvoiceDt, transAfterAuditFeeAdjustmentDto.InvoiceDt, transBeforeAuditFeeAdjustmentDto.InvoiceDt);
            newDto.AdjustmentReason = margeData(dbAuditFeeAdjustmentDto.AdjustmentReason, transAfterAuditFeeAdjustmentDto.AdjustmentReason, transBeforeAuditFeeAdjustmentDto.AdjustmentReason);
            newDto.Jur = margeData(dbAuditFeeAdjustmentDto.Jur, transAfterAuditFeeAdjustmentDto.Jur, transBeforeAuditFeeAdjustmentDto.Jur);
            newDto.Mlg = margeData(dbAuditFeeAdjustmentDto.Mlg, transAfterAuditFeeAdjustmentDto.Mlg, transBeforeAuditFeeAdjustmentDto.Mlg);
            newDto.MlgPercent = margeData(dbAuditFeeAdjustmentDto.MlgPercent, transAfterAuditFeeAdjustmentDto.MlgPercent, transBeforeAuditFeeAdjustmentDto.MlgPercent);
            newDto.FeeDueM = margeData(dbAuditFeeAdjustmentDto.FeeDueM, transAfterAuditFeeAdjustmentDto.FeeDueM, transBeforeAuditFeeAdjustmentDto.FeeDueM);
            newDto.Comment = margeData(dbAuditFeeAdjustmentDto.Comment, transAfterAuditFeeAdjustmentDto.Comment, transBeforeAuditFeeAdjustmentDto.Comment);
            newDto.CreateTs = margeData(dbAuditFeeAdjustmentDto.CreateTs, transAfterAuditFeeAdjustmentDto.CreateTs, transBeforeAuditFeeAdjustmentDto.CreateTs);
            newDto.CreateUserid = margeData(dbAuditFeeAdjustmentDto.CreateUserid, transAfterAuditFeeAdjustmentDto.CreateUserid, transBeforeAuditFeeAdjustmentDto.CreateUserid);
            newDto.LastUpdTs = margeData(dbAuditFeeAdjustmentDto.LastUpdTs, transAfterAuditFeeAdjustmentDto.LastUpdTs, transBeforeAuditFeeAdjustmentDto.LastUpdTs);
            newDto.LastUpdUserid = margeData(dbAuditFeeAdjustmentDto.LastUpdUserid, transAfterAuditFeeAdjustmentDto.LastUpdUserid, transBeforeAuditFeeAdjustmentDto.LastUpdUserid);
            newDto.OfficeId = margeData(dbAuditFeeAdjustmentDto.OfficeId, transAfterAuditFeeAdjustmentDto.OfficeId, transBeforeAuditFeeAdjustmentDto.OfficeId);
            newDto.WorkStationId = margeData(dbAuditFeeAdjustmentDto.WorkStationId, transAfterAuditFeeAdjustmentDto.WorkStationId, transBeforeAuditFeeAdjustmentDto.WorkStationId);

            return noChange;
        }

        /// <summary>
        /// Same in-place, field-by-field merge for McsIrClientAuditPercent rows, covering eleven
        /// properties; it has no CreateTs or CreateUserid. It returns noChange, which is also left
        /// false here.
        /// </summary>
        private bool margeAuditPercent(McsIrClientAuditPercentDto dbAuditPercentDto, McsIrClientAuditPercentDto transAfterAuditPercentDto, McsIrClientAuditPercentDto transBeforeAuditPercentDto, McsIrClientAuditPercentDto newDto)
        {
            bool noChange = false;

            // Each property takes its database, after and before values in that fixed order.
            newDto.AccountNbr = margeData(dbAuditPercentDto.AccountNbr, transAfterAuditPercentDto.AccountNbr, transBeforeAuditPercentDto.AccountNbr);
            newDto.FlNbr = margeData(dbAuditPercentDto.FlNbr, transAfterAuditPercentDto.FlNbr, transBeforeAuditPercentDto.FlNbr);
            newDto.FlExpCcyy = margeData(dbAuditPercentDto.FlExpCcyy, transAfterAuditPercentDto.FlExpCcyy, transBeforeAuditPercentDto.FlExpCcyy);
            newDto.FlExpMm = margeData(dbAuditPercentDto.FlExpMm, transAfterAuditPercentDto.FlExpMm, transBeforeAuditPercentDto.FlExpMm);
            newDto.SupNbr = margeData(dbAuditPercentDto.SupNbr, transAfterAuditPercentDto.SupNbr, transBeforeAuditPercentDto.SupNbr);
            newDto.InvoiceDt = margeData(dbAuditPercentDto.InvoiceDt, transAfterAuditPercentDto.InvoiceDt, transBeforeAuditPercentDto.InvoiceDt);
            newDto.PercentAssessed = margeData(dbAuditPercentDto.PercentAssessed, transAfterAuditPercentDto.PercentAssessed, transBeforeAuditPercentDto.PercentAssessed);
            newDto.LastUpdTs = margeData(dbAuditPercentDto.LastUpdTs, transAfterAuditPercentDto.LastUpdTs, transBeforeAuditPercentDto.LastUpdTs);
            newDto.LastUpdUserid = margeData(dbAuditPercentDto.LastUpdUserid, transAfterAuditPercentDto.LastUpdUserid, transBeforeAuditPercentDto.LastUpdUserid);
            newDto.OfficeId = margeData(dbAuditPercentDto.OfficeId, transAfterAuditPercentDto.OfficeId, transBeforeAuditPercentDto.OfficeId);
            newDto.WorkstationId = margeData(dbAuditPercentDto.WorkstationId, transAfterAuditPercentDto.WorkstationId, transBeforeAuditPercentDto.WorkstationId);

            return noChange;
        }

        /// <summary>
        /// Backs out McsIrVehVolpe rows. Only an insert logged as an after image does database
        /// work: the row is deleted and then its log entry is updated. Returns 0 on a normal
        /// return.
        /// </summary>
        private int backOutVehVolpe(SessionContext irpContext
            , TransLogDto transLogDto
            , ref int locTransLogCounter)
        {

            char ind;
            McsIrVehVolpeDto dbMcsIrVehVolpeDto = new McsIrVehVolpeDto();
            McsIrVehVolpeDto transMcsIrVehVolpeDto = new McsIrVehVolpeDto();
            int exitCode = 0;

            logger.debug("Entering TransLog.backOutVehVolpe()");
            try
            {
                transMcsIrVehVolpeDto.setObject(transLogDto.getRowImageText());
                // Unlike the other tables, this row is found, and later deleted, by just two
                // values from the logged image: Uid and VinId.
                dbMcsIrVehVolpeDto = _mcsIrVehVolpeDao.getMcsIrVehVolpeDto(transMcsIrVehVolpeDto.Uid, transMcsIrVehVolpeDto.VinId);
                ind = transLogDto.getTableActionInd()[0];
                switch (ind)
                {
                    case 'I':

                        if (transLogDto.getRowImageTyeInd()[0] == 'A')
                        {
                            McsIrVehVolpeDto fixMcsIrVehVolpeDto = new McsIrVehVolpeDto();
                            // The merged DTO is not used after this call; the flag alone gates the
                            // delete.
                            bool noChange = margeVehVople(dbMcsIrVehVolpeDto,
                                    transMcsIrVehVolpeDto, new McsIrVehVolpeDto(), fixMcsIrVehVolpeDto);

                            if (!noChange)
                            {

                                // The delete and the log update run in this order, so a failed
                                // delete leaves the log entry untouched.
                                _mcsIrVehVolpeDao.deleteMcsIrVehVolpeDto(transMcsIrVehVolpeDto.Uid, transMcsIrVehVolpeDto.VinId);
                                _transLogDao.updateTransLog(transLogDto.getServiceTransID(), transLogDto.TransLogUid, irpContext.getUserId());
                            }

                        }
                        break;

                    case 'U':
                        throw new System.Exception("Not implemented.");
                       

                    case 'D':
                        throw new System.Exception("Not implemented.");
                }
                
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in TransLog.backOutVehVolpe():" + ex.Message, ex);
                exitCode = 3;
                throw new System.Exception("Exception in TransLog.backOutVehVolpe():" + ex.Message, ex);
            }

            logger.debug("Exiting TransLog.backOutVehVolpe()");
            return exitCode;
        }
        /// <summary>
        /// Field-by-field merge into newDto for McsIrVehVolpe rows, using margeData with the
        /// database, after and before values in that order. It returns noChange, left false as in
        /// the other merge helpers.
        /// </summary>
        private bool margeVehVople(McsIrVehVolpeDto dbVehVolpeDto, McsIrVehVolpeDto transAfterVehVolpeDto, McsIrVehVolpeDto transBeforeVehVolpeDto, McsIrVehVolpeDto newDto)
        {
            bool noChange = false;

            // Key fields such as Uid and VinId are merged alongside the data columns, so newDto
            // carries a complete key.
            newDto.AccountNbr = margeData(dbVehVolpeDto.AccountNbr, transAfterVehVolpeDto.AccountNbr, transBeforeVehVolpeDto.AccountNbr);
            newDto.FlNbr = margeData(dbVehVolpeDto.FlNbr, transAfterVehVolpeDto.FlNbr, transBeforeVehVolpeDto.FlNbr);
            newDto.FlExpCcyy = margeData(dbVehVolpeDto.FlExpCcyy, transAfterVehVolpeDto.FlExpCcyy, transBeforeVehVolpeDto.FlExpCcyy);
            newDto.FlExpMm = margeData(dbVehVolpeDto.FlExpMm, transAfterVehVolpeDto.FlExpMm, transBeforeVehVolpeDto.FlExpMm);
            newDto.SupNbr = margeData(dbVehVolpeDto.SupNbr, transAfterVehVolpeDto.SupNbr, transBeforeVehVolpeDto.SupNbr);
            newDto.VinId = margeData(dbVehVolpeDto.VinId, transAfterVehVolpeDto.VinId, transBeforeVehVolpeDto.VinId);
            newDto.Uid = margeData(dbVehVolpeDto.Uid, transAfterVehVolpeDto.Uid, transBeforeVehVolpeDto.Uid);
            newDto.PlateNbr = margeData(dbVehVolpeDto.PlateNbr, transAfterVehVolpeDto.PlateNbr, transBeforeVehVolpeDto.PlateNbr);
            newDto.RegIssueDt = margeData(dbVehVolpeDto.RegIssueDt, transAfterVehVolpeDto.RegIssueDt, transBeforeVehVolpeDto.RegIssueDt);
            newDto.UsdotNbr = margeData(dbVehVolpeDto.UsdotNbr, transAfterVehVolpeDto.UsdotNbr, transBeforeVehVolpeDto.UsdotNbr);
            newDto.Tin = margeData(dbVehVolpeDto.Tin, transAfterVehVolpeDto.Tin, transBeforeVehVolpeDto.Tin);
            newDto.McsipLevel = margeData(dbVehVolpeDto.McsipLevel, transAfterVehVolpeDto.McsipLevel, transBeforeVehVolpeDto.McsipLevel);
            newDto.EntityType = margeData(dbVehVolpeDto.EntityType, transAfterVehVolpeDto.EntityType, transBeforeVehVolpeDto.EntityType);
            newDto.McsipLevel = margeData(dbVehVolpeDto.McsipLevel, transAfterVehVolpeDto.McsipLevel, transBeforeVehVolpeDto.McsipLevel);
            newDto.CarrierIntrastateNhm = margeData(dbVehVolpeDto.CarrierIntrastateNhm, transAfterVehVolpeDto.CarrierIntrastateNhm, transBeforeVehVolpeDto.CarrierIntrastateNhm);
            newDto.RunDt = margeData(dbVehVolpeDto.RunDt, transAfterVehVolpeDto.RunDt, transBeforeVehVolpeDto.RunDt);
            newDto.CreateTs = margeData(dbVehVolpeDto.CreateTs, transAfterVehVolpeDto.CreateTs, transBeforeVehVolpeDto.CreateTs);
            newDto.CreateUserid = margeData(dbVehVolpeDto.CreateUserid, transAfterVehVolpeDto.CreateUserid, transBeforeVehVolpeDto.CreateUserid);
            newDto.LastUpdTs = margeData(dbVehVolpeDto.LastUpdTs, transAfterVehVolpeDto.LastUpdTs, transBeforeVehVolpeDto.LastUpdTs);
            newDto.LastUpdUserid = margeData(dbVehVolpeDto.LastUpdUserid, transAfterVehVolpeDto.LastUpdUserid, transBeforeVehVolpeDto.LastUpdUserid);
            newDto.WorkStationId = margeData(dbVehVolpeDto.WorkStationId, transAfterVehVolpeDto.WorkStationId, transBeforeVehVolpeDto.WorkStationId);

            return noChange;
        }


        /// <summary>
        /// Backs out batch rows. An insert after image deletes the row by BATCH_ID. An update after
        /// image is paired with the next log entry as its before image, and the merged row is
        /// written back through updateBatchByBatchId. Returns 1 when an update pair is read but not
        /// written, and 0 otherwise on a normal return.
        /// </summary>
        private int backoutMcsBatch(SessionContext irpContext
            , TransLogDto transLogDto
            , ref int locTransLogCounter)
        {

            char ind;
            BatchDto dbBatchDto = new BatchDto();
            BatchDto transBatchDto = new BatchDto();
            int exitCode = 0;

            logger.debug("Entering TransLog.backoutMcsBatch()");
            try
            {
                // This after image supplies both the account-level lookup keys and the BATCH_ID
                // used by the delete.
                transBatchDto.setObject(transLogDto.getRowImageText());
                // The fetch is keyed by the account, fleet, expiry and supplement fields from the
                // logged after image. When no row is found, the empty BatchDto above is kept.
                dbBatchDto = _batchDao.fetchBatchRecord(transBatchDto.ACCOUNT_NBR,
                    transBatchDto.FL_NBR, transBatchDto.FL_EXP_CCYY, transBatchDto.FL_EXP_MM, transBatchDto.SUP_NBR) ?? dbBatchDto;

       
                // As in the other back-outs, only the first character selects the branch; any
                // character other than I, U or D falls through and returns 0.
                ind = transLogDto.getTableActionInd()[0];
                switch (ind)
                {
                    case 'I':

                        if (transLogDto.getRowImageTyeInd()[0] == 'A')
                        {
                            BatchDto fixMcsBatchDto = new BatchDto();
                            // The merged fixMcsBatchDto is not used on the insert path; only the
                            // flag matters here.
                            bool noChange = mergeMcsBatch(dbBatchDto, transBatchDto, new BatchDto(), fixMcsBatchDto);

                            if (!noChange)
                            {
                                // The lookup above used the account-level fields, but the delete
                                // targets the single row named by BATCH_ID in the logged image.
                                _batchDao.DeleteBatchRecord(transBatchDto.BATCH_ID);
                                _transLogDao.updateTransLog(transLogDto.getServiceTransID(), transLogDto.TransLogUid, irpContext.getUserId());
                            }
                        }
                        break;

                    case 'U':
                        if (transLogDto.getRowImageTyeInd()[0] == 'A')
                        {
                            bool isSuccessfull = false;
                            // The following log entry is consumed as the before image, and the
                            // caller's counter advances past it through ref.
                            TransLogDto nextTransLogDto = tlogDtos[++locTransLogCounter];
                            BatchDto transBeforeMcsBatchDto = new BatchDto();
                            transBeforeMcsBatchDto.setObject(nextTransLogDto.getRowImageText());
                            BatchDto fixMcsBatchDto = new BatchDto();
                            bool noChange = mergeMcsBatch(dbBatchDto, transBatchDto, transBeforeMcsBatchDto, fixMcsBatchDto);

                            // After the merge, the time (set through setLastUpdTs), the user and
                            // OfficeId are overwritten from the session. WorkStationId keeps
                            // whatever the merge chose.
                            fixMcsBatchDto.setLastUpdTs(DateTime.Now);
                            fixMcsBatchDto.LastUpdUserid = irpContext.getUserId();
                            fixMcsBatchDto.OfficeId = irpContext.OfficeId;
                            if (!noChange)
                            {
                                // The merged DTO carries the BATCH_ID chosen by the merge, and
                                // that DTO is what updateBatchByBatchId receives.
                                _batchDao.updateBatchByBatchId(fixMcsBatchDto);
                                _transLogDao.updateTransLog(transLogDto.getServiceTransID(), transLogDto.getTransLogUid(), irpContext.getUserId());
                                _transLogDao.updateTransLog(transLogDto.getServiceTransID(), nextTransLogDto.getTransLogUid(), irpContext.getUserId());
                                isSuccessfull = true;
                            }

                            // isSuccessfull becomes true only after the row update and both log
                            // updates return. If it stays false, the pair was consumed without any
                            // of those writes.
                            if (!isSuccessfull)
                            {
                                exitCode = 1;
                            }
                        }
                        break;

                    case 'D':
                        throw new System.Exception("Not implemented.");
                        
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in TransLog.backoutMcsBatch():" + ex.Message, ex);
                exitCode = 3;
                throw new System.Exception("Exception in TransLog.backoutMcsBatch():" + ex.Message, ex);
            }

            logger.debug("Exiting TransLog.backoutMcsBatch()");
            return exitCode;
        }

        /// <summary>
        /// Builds newDto in place from margeData over nineteen batch properties, including
        /// BATCH_ID, STATUS and the start and end times. Each takes the database, after and before
        /// values in that order. It returns noChange, which stays false in this body.
        /// </summary>
        private bool mergeMcsBatch(BatchDto dbBatchDto, BatchDto transAfterBatchDto, BatchDto transBeforeBatchDto, BatchDto newDto)
        {
            bool noChange = false;

            newDto.ACCOUNT_NBR = margeData(dbBatchDto.ACCOUNT_NBR, transAfterBatchDto.ACCOUNT_NBR, transBeforeBatchDto.ACCOUNT_NBR);
            newDto.BATCH_ACTION_IND = margeData(dbBatchDto.BATCH_ACTION_IND, transAfterBatchDto.BATCH_ACTION_IND, transBeforeBatchDto.BATCH_ACTION_IND);
            newDto.BATCH_END_TIME = margeData(dbBatchDto.BATCH_END_TIME, transAfterBatchDto.BATCH_END_TIME, transBeforeBatchDto.BATCH_END_TIME);
            newDto.BATCH_ID = margeData(dbBatchDto.BATCH_ID, transAfterBatchDto.BATCH_ID, transBeforeBatchDto.BATCH_ID);
            newDto.BATCH_START_TIME = margeData(dbBatchDto.BATCH_START_TIME, transAfterBatchDto.BATCH_START_TIME, transBeforeBatchDto.BATCH_START_TIME);
            newDto.Description = margeData(dbBatchDto.Description, transAfterBatchDto.Description, transBeforeBatchDto.Description);
            newDto.FL_EXP_CCYY = margeData(dbBatchDto.FL_EXP_CCYY, transAfterBatchDto.FL_EXP_CCYY, transBeforeBatchDto.FL_EXP_CCYY);
            newDto.FL_EXP_MM = margeData(dbBatchDto.FL_EXP_MM, transAfterBatchDto.FL_EXP_MM, transBeforeBatchDto.FL_EXP_MM);
            newDto.FL_NBR = margeData(dbBatchDto.FL_NBR, transAfterBatchDto.FL_NBR, transBeforeBatchDto.FL_NBR);
            newDto.InputParam = margeData(dbBatchDto.InputParam, transAfterBatchDto.InputParam, transBeforeBatchDto.InputParam);
            newDto.LastUpdTs = margeData(dbBatchDto.LastUpdTs, transAfterBatchDto.LastUpdTs, transBeforeBatchDto.LastUpdTs);
            newDto.LastUpdUserid = margeData(dbBatchDto.LastUpdUserid, transAfterBatchDto.LastUpdUserid, transBeforeBatchDto.LastUpdUserid);
            newDto.OfficeId = margeData(dbBatchDto.OfficeId, transAfterBatchDto.OfficeId, transBeforeBatchDto.OfficeId);
            newDto.RESTARTABLE = margeData(dbBatchDto.RESTARTABLE, transAfterBatchDto.RESTARTABLE, transBeforeBatchDto.RESTARTABLE);
            newDto.STATUS = margeData(dbBatchDto.STATUS, transAfterBatchDto.STATUS, transBeforeBatchDto.STATUS);
            newDto.SubmittedBy = margeData(dbBatchDto.SubmittedBy, transAfterBatchDto.SubmittedBy, transBeforeBatchDto.SubmittedBy);
            newDto.SubmittedDt = margeData(dbBatchDto.SubmittedDt, transAfterBatchDto.SubmittedDt, transBeforeBatchDto.SubmittedDt);
            newDto.SUP_NBR = margeData(dbBatchDto.SUP_NBR, transAfterBatchDto.SUP_NBR, transBeforeBatchDto.SUP_NBR);
            newDto.WorkStationId = margeData(dbBatchDto.WorkStationId, transAfterBatchDto.WorkStationId, transBeforeBatchDto.WorkStationId);

            return noChange;
        }


        protected void backoutGratis(SessionContext irpContext
            , TransLogDto transLogDto, AppErrors errors)
        {
           if (StringUtil.equalsIgnoreCase(irpContext.CurrentAction, "CART_PAYMENT"))
            {
            }
        }

        /// <summary>
        /// Backs out McsCommonPay rows. An insert is undone not by deleting but by setting
        /// PayStatusInd to "D" on the current row and updating it. An update pair is merged and
        /// written back through the command service, and a 'D' action does nothing. On a normal
        /// return the result is 0.
        /// </summary>
        private int backOutMcsCommonPay(SessionContext context
            , TransLogDto transLogDto
            , ref int locTransLogCounter
            )
        {
            char ind;
            McsCommonPayDto dbMcsCommonPayDto = new McsCommonPayDto();
            McsCommonPayDto transMcsCommonPayDto = new McsCommonPayDto();
            int exitCode = 0;

            logger.debug("Entering TransLog.backOutMcsCommonPay()");
            try
            {
                transMcsCommonPayDto.setObject(transLogDto.getRowImageText());
                // Can, InvoiceNbr and SessionRefNbr from the logged image form the lookup key for
                // the current row.
                int Can = transMcsCommonPayDto.Can;
                int InvoiceNbr = transMcsCommonPayDto.InvoiceNbr;
                String SessionRefNbr = transMcsCommonPayDto.SessionRefNbr;
                // The lookup runs only when both numbers are non-zero and SessionRefNbr is not
                // blank. For example, an image with InvoiceNbr 0 skips the query, and
                // dbMcsCommonPayDto stays the empty DTO created above. That empty DTO is then what
                // the merge and the insert-path update receive.
                if (Can != 0 &&
                    InvoiceNbr != 0 &&
                    StringUtil.isNotBlank(SessionRefNbr))
                {
                    dbMcsCommonPayDto = _IMcsCommonPayQueryService.getMcsCommonPayDto(Can, InvoiceNbr, true, SessionRefNbr);
                }

                ind = transLogDto.getTableActionInd()[0];
                switch (ind)
                {
                    case 'I':

                        if (transLogDto.getRowImageTyeInd()[0] == 'A')
                        {
                            McsCommonPayDto fixMcsCommonPayDto = new McsCommonPayDto();
                            bool noChange = margeMcsCommonPayDto(dbMcsCommonPayDto,
                                transMcsCommonPayDto, new McsCommonPayDto(), fixMcsCommonPayDto);

                            if (!noChange)
                            {
                                // The current row object is changed here: PayStatusInd becomes
                                // "D", and the last-update time, user, workstation and office come
                                // from the session context. It is then written through the command
                                // service.
                                dbMcsCommonPayDto.PayStatusInd = "D";
                                dbMcsCommonPayDto.LastUpdTs = DateTime.Now;
                                dbMcsCommonPayDto.LastUpdUserid = context.UserId;
                                dbMcsCommonPayDto.WorkstationId = context.WorkstationId;
                                dbMcsCommonPayDto.OfficeId = context.OfficeId;
                                _IMcsCommonPayCommandService.updateMcsCommonPayDto(dbMcsCommonPayDto);
                                // The log entry is updated only after the status update returns.
                                _transLogDao.updateTransLog(transLogDto.getServiceTransID(), transLogDto.TransLogUid, context.UserId);
                            }

                        }
                        break;

                    case 'U':
                        if (transLogDto.getRowImageTyeInd()[0] == 'A')
                        {
                            // The next log entry is consumed as the before image of this update,
                            // as in the other update back-outs.
                            TransLogDto nextTransLogDto = tlogDtos[++locTransLogCounter];
                            McsCommonPayDto transBeforeMcsCommonPayDto = new McsCommonPayDto();
                            transBeforeMcsCommonPayDto.setObject(nextTransLogDto.getRowImageText());
                            McsCommonPayDto fixMcsCommonPayDto = new McsCommonPayDto();
                            bool noChange = margeMcsCommonPayDto(dbMcsCommonPayDto,
                                transMcsCommonPayDto, transBeforeMcsCommonPayDto, fixMcsCommonPayDto);

                            // Only the time, user and office are overwritten here. WorkstationId
                            // keeps the merged value, whereas the insert path takes it from the
                            // context.
                            fixMcsCommonPayDto.LastUpdTs = DateTime.Now;
                            fixMcsCommonPayDto.LastUpdUserid = context.UserId;
                            fixMcsCommonPayDto.OfficeId = context.OfficeId;
                            if (!noChange)
                            {
                                _IMcsCommonPayCommandService.updateMcsCommonPayDto(fixMcsCommonPayDto);
                                _transLogDao.updateTransLog(transLogDto.getServiceTransID(), transLogDto.TransLogUid, context.UserId);
                                _transLogDao.updateTransLog(transLogDto.getServiceTransID(), nextTransLogDto.TransLogUid, context.UserId);
                            }
                            
                        }
                        break;

                    case 'D':
                        // A delete action does no work and returns 0, with the counter unchanged.
                        break;
                        

                }
            }
            catch (Exception e)
            {
                // The exception is logged through string concatenation, as its ToString text, with
                // no separate exception argument. The rethrown exception has the original message
                // and keeps the original as its inner exception, without a method-name prefix.
                logger.fatal("Error While TransLog.backOutMcsCommonPay:" + e);
                exitCode = 3;
                throw new System.Exception(e.Message,e);
            }
            finally
            {
                // The finally block runs on both normal and exceptional exit, so this line also
                // logs when an exception is being rethrown.
                logger.debug("TransLog.backOutMcsCommonPay" + exitCode);
            }
            return exitCode;
        }
    }
}
