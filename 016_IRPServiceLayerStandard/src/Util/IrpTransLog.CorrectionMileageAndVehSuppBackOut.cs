/*
 * Backs out logged changes to correction mileage, correction vehicle supplement and correction
 * header rows. Each back-out method fills a DTO from the logged row image, reads the row now
 * stored under the same key through its DAO, and branches on the first character of the table
 * action indicator. A paired merge method reports whether the stored row differs from the logged
 * after image. Only when it does not is the row deleted (or, for headers, rewritten from the next
 * log entry's before image) and the log entry marked through _transLogDao.updateTransLog. The
 * methods return 0 when the back-out was applied or not needed and 1 when the stored row no longer
 * matches; exceptions are logged and rethrown wrapped.
 */
using GenServiceLayer.Standard.Util;
using System;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.Errorcorrection;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;

namespace IRPServiceLayer.Standard.Util
{
    public partial class IrpTransLog : TransLog
    {
        /// <summary>
        /// Backs out one correction mileage log entry. The logged row image supplies both the
        /// lookup key and the after values. The result is 0 when the row was deleted or the entry
        /// is not an after image, and 1 when the stored row's key columns no longer match the
        /// image. locTransLogCounter is accepted by reference but not read or changed here.
        /// </summary>
        private int backOutCorMileage(
                SessionContext irpContext,
                TransLogDto transLogDto,
                ref int locTransLogCounter)
        {
            char operation;

            // Holds the logged image. Its key columns drive the lookup, the comparison and the
            // delete below.
            CorrectionMileageDto corMileageDto = new CorrectionMileageDto();
            // Replaced at once by the DAO result, so this instance only serves as the declared
            // value.
            CorrectionMileageDto corMileageAfterDto = new CorrectionMileageDto();
            // Stays 0 unless the insert branch finds a mismatch, so entries that match no branch
            // also report 0.
            int corrStatus = 0;
            logger.debug("Entering TransLog.backOutCorMileage()");
            try
            {
                // Fills the DTO from the log entry's row image text; everything after this depends
                // on that text parsing into a full key.
                corMileageDto.setObject(transLogDto.getRowImageText());
                // Fetches the currently stored row under the six-column key (account, fleet,
                // expiry year, expiry month, correction uid, jurisdiction) taken from the logged
                // image.
                corMileageAfterDto = _correctionMileageDao.get(
                                                       corMileageDto.getAccountNumber(),
                                                       corMileageDto.getFleetNumber(),
                                                       corMileageDto.getFltExpYear(),
                                                       corMileageDto.getFltExpMonth(),
                                                       corMileageDto.getCorUid(),
                                                       corMileageDto.getJur());

                // Only the first character of the action indicator is used. An empty string makes
                // the indexer throw IndexOutOfRangeException, and a null one a
                // NullReferenceException. Both are caught below and rethrown wrapped.
                operation = transLogDto.getTableActionInd()[0];

                switch (operation)
                {
                    case 'I':
                        // Only the after image of an insert is acted on. A row image type other
                        // than 'A' falls through with status 0 and no database change.
                        if (transLogDto.getRowImageTyeInd()[0] == 'A')
                        {
                            bool isDelete = false;
                            CorrectionMileageDto mergeData = new CorrectionMileageDto();
                            // The stored row is the database argument and the logged image the
                            // after argument. A fresh empty DTO stands in for the before image
                            // because an insert has no earlier values. Only the returned flag is
                            // used here.
                            bool isBackOut = margeCorrectionMileageDto(corMileageAfterDto, corMileageDto, new CorrectionMileageDto(), mergeData);
                            // False means all six key columns of the stored row equal the logged
                            // image. For example, a stored jurisdiction that equals the logged one
                            // passes, while a stored fleet number "002" against a logged "001"
                            // returns true and skips the delete.
                            if (!isBackOut)
                            {
                                // Deletes by the key from the logged image. The comparison above
                                // has just shown it equals the stored row's key.
                                _correctionMileageDao.delete(
                                                    corMileageDto.getAccountNumber(),
                                                    corMileageDto.getFleetNumber(),
                                                    corMileageDto.getFltExpYear(),
                                                    corMileageDto.getFltExpMonth(),
                                                    corMileageDto.getCorUid(),
                                                    corMileageDto.getJur());
                                // Marks the log entry with the session user only after the delete
                                // returns. If the delete throws, the entry is left unmarked and
                                // the exception propagates.
                                _transLogDao.updateTransLog(transLogDto.getServiceTransID(), transLogDto.getTransLogUid(), irpContext.getUserId());
                                isDelete = true;
                            }
                            if (!isDelete)
                            {
                                // Status 1 tells the caller that this insert could not be backed
                                // out because the stored row's keys no longer match.
                                corrStatus = 1;
                            }

                        }
                        break;
                    case 'U':
                        throw new Exception("Not implemented");
                    case 'D':
                        throw new Exception("Not implemented");
                }

            }
            catch (Exception e)
            {
                // Logs the full exception text at fatal level before it is rethrown.
                logger.fatal("Error While backOutCorMileage Back Out:" + e);
                corrStatus = 4;
                // Rethrows with the method name prefixed and the original exception as inner, so
                // callers receive a failure rather than a status code.
                throw new Exception("Exception in TransLog.backOutCorMileage() :" + e.Message, e);
            }
            logger.debug("Entering TransLog.backOutCorMileage()");
            // Reached only without an exception, so the returned value is 0 or 1 here.
            return corrStatus;
        }

        #region Merge Data
        /// <summary>
        /// Compares six key columns of the stored row with the logged after image and returns true
        /// if any differ. It also fills newDto column by column from margeData, passing stored,
        /// after and before values in that order. Non-key columns are carried into newDto but never
        /// affect the returned flag.
        /// </summary>
        private bool margeCorrectionMileageDto(CorrectionMileageDto dbCorrectionMileageDto, CorrectionMileageDto transAfterCorrectionMileageDto,
                                         CorrectionMileageDto transBeforeCorrectionMileageDto, CorrectionMileageDto newDto)
        {

            // Once set to true by any differing key column, the flag stays true, so one mismatch
            // is enough to block the back-out.
            bool isMerge = false;
            string columnName = "";

            //fleetNo
            if (!StringUtil.isEqual(dbCorrectionMileageDto.getFleetNumber(), transAfterCorrectionMileageDto.getFleetNumber()))
            {
                isMerge = true;
                columnName = columnName + "[getFleetNumber]";
            }
            // Every column is written into newDto whether or not it differed, so newDto ends up
            // fully populated regardless of the returned flag.
            newDto.setFleetNumber(margeData(dbCorrectionMileageDto.getFleetNumber(),
                                          transAfterCorrectionMileageDto.getFleetNumber(),
                                          transBeforeCorrectionMileageDto.getFleetNumber()));

            //accountNo
            if (!StringUtil.isEqual(dbCorrectionMileageDto.getAccountNumber(), transAfterCorrectionMileageDto.getAccountNumber()))
            {
                isMerge = true;
                columnName = columnName + "[getAccountNumber]";
            }
            newDto.setAccountNumber(margeData(dbCorrectionMileageDto.getAccountNumber(),
                                            transAfterCorrectionMileageDto.getAccountNumber(),
                                            transBeforeCorrectionMileageDto.getAccountNumber()));

            //fleetExpiryYear
            if (!StringUtil.isEqual(dbCorrectionMileageDto.getFltExpYear(), transAfterCorrectionMileageDto.getFltExpYear()))
            {
                isMerge = true;
                columnName = columnName + "[getFltExpYear]";
            }
            newDto.setFltExpYear(margeData(dbCorrectionMileageDto.getFltExpYear(),
                                         transAfterCorrectionMileageDto.getFltExpYear(),
                                         transBeforeCorrectionMileageDto.getFltExpYear()));

            //fleetExpiryMonth
            if (!StringUtil.isEqual(dbCorrectionMileageDto.getFltExpMonth(), transAfterCorrectionMileageDto.getFltExpMonth()))
            {
                isMerge = true;
                columnName = columnName + "[getFltExpMonth]";
            }
            newDto.setFltExpMonth(margeData(dbCorrectionMileageDto.getFltExpMonth(),
                                          transAfterCorrectionMileageDto.getFltExpMonth(),
                                          transBeforeCorrectionMileageDto.getFltExpMonth()));

            //jurisdiction
            if (!StringUtil.isEqual(dbCorrectionMileageDto.getJur(), transAfterCorrectionMileageDto.getJur()))
            {
                isMerge = true;
                columnName = columnName + "[getJur]";
            }
            newDto.setJur(margeData(dbCorrectionMileageDto.getJur(),
                                  transAfterCorrectionMileageDto.getJur(),
                                  transBeforeCorrectionMileageDto.getJur()));

            //corrUid
            if (!StringUtil.isEqual(dbCorrectionMileageDto.getCorUid(), transAfterCorrectionMileageDto.getCorUid()))
            {
                isMerge = true;
                columnName = columnName + "[getCorUid]";
            }
            // Correction uid is the last compared key column. The mileage, plan, effective date,
            // supplement number, type and audit columns that follow are only copied, so
            // differences there alone do not stop a delete.
            newDto.setCorUid(margeData(dbCorrectionMileageDto.getCorUid(),
                                     transAfterCorrectionMileageDto.getCorUid(),
                                     transBeforeCorrectionMileageDto.getCorUid()));

            //mileage
            newDto.setMileageNumber(margeData(dbCorrectionMileageDto.getMileageNumber(),
                                             transAfterCorrectionMileageDto.getMileageNumber(),
                                             transBeforeCorrectionMileageDto.getMileageNumber()));

            //mileagePercentage
            newDto.setMileagePercentage(margeData(dbCorrectionMileageDto.getMileagePercentage(),
                                                transAfterCorrectionMileageDto.getMileagePercentage(),
                                                transBeforeCorrectionMileageDto.getMileagePercentage()));

            //mileagePlan
            newDto.setMileagePlan(margeData(dbCorrectionMileageDto.getMileagePlan(),
                                           transAfterCorrectionMileageDto.getMileagePlan(),
                                           transBeforeCorrectionMileageDto.getMileagePlan()));

            //effectiveDateYear
            newDto.setMileageEffYear(margeData(dbCorrectionMileageDto.getMileageEffYear(),
                                              transAfterCorrectionMileageDto.getMileageEffYear(),
                                              transBeforeCorrectionMileageDto.getMileageEffYear()));

            //effectiveDateMonth
            newDto.setMileageEffMonth(margeData(dbCorrectionMileageDto.getMileageEffMonth(),
                                              transAfterCorrectionMileageDto.getMileageEffMonth(),
                                              transBeforeCorrectionMileageDto.getMileageEffMonth()));

            //suppNumber
            newDto.setSuppNumber(margeData(dbCorrectionMileageDto.getSuppNumber(),
                                              transAfterCorrectionMileageDto.getSuppNumber(),
                                              transBeforeCorrectionMileageDto.getSuppNumber()));

            //mileageType
            newDto.setMileageType(margeData(dbCorrectionMileageDto.getMileageType(),
                                  transAfterCorrectionMileageDto.getMileageType(),
                                  transBeforeCorrectionMileageDto.getMileageType()));


            //lastUpdTS
            newDto.setLastUpdTs(margeData(dbCorrectionMileageDto.getLastUpdTs(),
                                              transAfterCorrectionMileageDto.getLastUpdTs(),
                                              transBeforeCorrectionMileageDto.getLastUpdTs()));

            //LastUpdUserId
            newDto.setLastUpdUserId(margeData(dbCorrectionMileageDto.getLastUpdUserId(),
                                              transAfterCorrectionMileageDto.getLastUpdUserId(),
                                              transBeforeCorrectionMileageDto.getLastUpdUserId()));

            //WorkStationId
            newDto.WorkStationId = margeData(dbCorrectionMileageDto.WorkStationId,
                                              transAfterCorrectionMileageDto.WorkStationId,
                                              transBeforeCorrectionMileageDto.WorkStationId);

            //OfficeId is Skipted as it is fixed

            return isMerge;
        }
        #endregion
        /// <summary>
        /// Backs out one correction vehicle supplement log entry, with the same flow and status
        /// codes as the mileage back-out. The key has seven columns: account, fleet, expiry year
        /// and month, supplement number, correction uid and vehicle id. locTransLogCounter is
        /// accepted by reference but not read or changed here.
        /// </summary>
        private int backOutCorVehSupp(
                            SessionContext irpContext,
                            TransLogDto transLogDto,
                            ref int locTransLogCounter)
        {
            char operation;

            // Holds the logged image whose seven key columns drive the lookup and the delete.
            CorrectionVehicleSupplementDto corVehSuppDto = new CorrectionVehicleSupplementDto();
            CorrectionVehicleSupplementDto corVehSuppAfterDto = new CorrectionVehicleSupplementDto();
            // Remains 0 for entries that are not insert after images.
            int corrStatus = 0;
            logger.debug("Entering TransLog.backOutCorVehSupp()");
            try
            {
                // Fills the DTO from the log entry's row image text. The key used for both the
                // lookup and the delete comes from here.
                corVehSuppDto.setObject(transLogDto.getRowImageText());
                // Reads the currently stored supplement row for the logged key. Vehicle id is part
                // of this key.
                corVehSuppAfterDto = _correctionVehicleSupplementDao.get(
                                                       corVehSuppDto.getAccountNo(),
                                                       corVehSuppDto.getFleetNo(),
                                                       corVehSuppDto.getFltExpCcYy(),
                                                       corVehSuppDto.getFltExpMm(),
                                                       corVehSuppDto.getSupNo(),
                                                       corVehSuppDto.getCorUid(),
                                                       corVehSuppDto.getVehId());

                // An empty or null indicator throws here and is reported through the catch below.
                operation = transLogDto.getTableActionInd()[0];

                switch (operation)
                {
                    case 'I':
                        // As with mileage, only an insert's after image ('A') leads to any change.
                        if (transLogDto.getRowImageTyeInd()[0] == 'A')
                        {
                            bool isDelete = false;
                            CorrectionVehicleSupplementDto mergeData = new CorrectionVehicleSupplementDto();
                            // An empty DTO is passed as the before image since an insert has no
                            // prior values.
                            bool isBackOut = margeCorrectionVehicleSupplementDto(corVehSuppAfterDto, corVehSuppDto,
                                new CorrectionVehicleSupplementDto(), mergeData);
                            if (!isBackOut)
                            {
                                // Runs only when the compared key columns match; the delete uses
                                // the full seven-column key from the logged image.
                                _correctionVehicleSupplementDao.delete(
                                                    corVehSuppDto.getAccountNo(),
                                                    corVehSuppDto.getFleetNo(),
                                                    corVehSuppDto.getFltExpCcYy(),
                                                    corVehSuppDto.getFltExpMm(),
                                                    corVehSuppDto.getSupNo(),
                                                    corVehSuppDto.getCorUid(),
                                                    corVehSuppDto.getVehId());
                                // Marks the log entry after a successful delete. A failed delete
                                // throws before this line runs.
                                _transLogDao.updateTransLog(transLogDto.getServiceTransID(), transLogDto.getTransLogUid(), irpContext.getUserId());
                                isDelete = true;
                            }
                            if (!isDelete)
                            {
                                // Status 1 reports that the stored supplement row's keys no longer
                                // match the logged insert.
                                corrStatus = 1;
                            }

                        }
                        break;
                    case 'U':
                        throw new Exception("Not implemented");
                    case 'D':
                        throw new Exception("Not implemented");
                }

            }
            catch (Exception e)
            {
                // Logs the exception at fatal level before wrapping it.
                logger.fatal("Error While TransLog.backOutCorVehSupp() Back Out:" + e);
                corrStatus = 4;
                // The original exception is kept as inner so the caller can see the DAO or parsing
                // failure.
                throw new Exception("Exception in TransLog.backOutCorVehSupp() :" + e.Message, e);
            }
            logger.debug("Entering TransLog.backOutCorVehSupp()");
            return corrStatus;
        }
        #region Merge Data
        /// <summary>
        /// Compares account, fleet, expiry year, expiry month, supplement number and correction uid
        /// between the stored row and the after image. It returns true on the first difference and
        /// keeps it true. Vehicle id is neither compared nor copied into newDto.
        /// </summary>
        private bool margeCorrectionVehicleSupplementDto(CorrectionVehicleSupplementDto dbCorrVehSuppDto, CorrectionVehicleSupplementDto transAfterCorrectionVehSuppDto,
                                         CorrectionVehicleSupplementDto transBeforeCorrectionVehSuppDto, CorrectionVehicleSupplementDto newDto)
        {
            // Only the six compared columns can set this flag. The late penalty flag, lessee
            // customer and audit columns cannot.
            bool isMerge = false;
            string columnName = "";

            //accountNo
            if (!StringUtil.isEqual(dbCorrVehSuppDto.getAccountNo(), transAfterCorrectionVehSuppDto.getAccountNo()))
            {
                isMerge = true;
                columnName = columnName + "[getAccountNumber]";
            }
            // Each key column of newDto is filled through margeData with stored, after and before
            // values in that order, regardless of whether it matched.
            newDto.setAccountNo(margeData(dbCorrVehSuppDto.getAccountNo(),
                                            transAfterCorrectionVehSuppDto.getAccountNo(),
                                            transBeforeCorrectionVehSuppDto.getAccountNo()));

            //fleetNo
            if (!StringUtil.isEqual(dbCorrVehSuppDto.getFleetNo(), transAfterCorrectionVehSuppDto.getFleetNo()))
            {
                isMerge = true;
                columnName = columnName + "[getFleetNumber]";
            }
            newDto.setFleetNo(margeData(dbCorrVehSuppDto.getFleetNo(),
                                          transAfterCorrectionVehSuppDto.getFleetNo(),
                                          transBeforeCorrectionVehSuppDto.getFleetNo()));

            //fleetExpiryYear
            if (!StringUtil.isEqual(dbCorrVehSuppDto.getFltExpCcYy(), transAfterCorrectionVehSuppDto.getFltExpCcYy()))
            {
                isMerge = true;
                columnName = columnName + "[getFltExpYear]";
            }
            newDto.setFltExpCcYy(margeData(dbCorrVehSuppDto.getFltExpCcYy(),
                                         transAfterCorrectionVehSuppDto.getFltExpCcYy(),
                                         transBeforeCorrectionVehSuppDto.getFltExpCcYy()));

            //fleetExpiryMonth
            if (!StringUtil.isEqual(dbCorrVehSuppDto.getFltExpMm(), transAfterCorrectionVehSuppDto.getFltExpMm()))
            {
                isMerge = true;
                columnName = columnName + "[getFltExpMonth]";
            }
            newDto.setFltExpMm(margeData(dbCorrVehSuppDto.getFltExpMm(),
                                          transAfterCorrectionVehSuppDto.getFltExpMm(),
                                          transBeforeCorrectionVehSuppDto.getFltExpMm()));

            //supNo
            if (!StringUtil.isEqual(dbCorrVehSuppDto.getSupNo(), transAfterCorrectionVehSuppDto.getSupNo()))
            {
                isMerge = true;
                columnName = columnName + "[getJur]";
            }
            newDto.setSupNo(margeData(dbCorrVehSuppDto.getSupNo(),
                                  transAfterCorrectionVehSuppDto.getSupNo(),
                                  transBeforeCorrectionVehSuppDto.getSupNo()));

            //corrUid
            if (!StringUtil.isEqual(dbCorrVehSuppDto.getCorUid(), transAfterCorrectionVehSuppDto.getCorUid()))
            {
                isMerge = true;
                columnName = columnName + "[getCorUid]";
            }
            // After correction uid, the remaining columns are only merged into newDto and do not
            // influence whether the row is deleted.
            newDto.setCorUid(margeData(dbCorrVehSuppDto.getCorUid(),
                                     transAfterCorrectionVehSuppDto.getCorUid(),
                                     transBeforeCorrectionVehSuppDto.getCorUid()));
            //lastUpdTS
            newDto.setLastUpdTs(margeData(dbCorrVehSuppDto.getLastUpdTs(),
                                              transAfterCorrectionVehSuppDto.getLastUpdTs(),
                                              transBeforeCorrectionVehSuppDto.getLastUpdTs()));

            //LastUpdUserId
            newDto.setLastUpdUserId(margeData(dbCorrVehSuppDto.getLastUpdUserId(),
                                              transAfterCorrectionVehSuppDto.getLastUpdUserId(),
                                              transBeforeCorrectionVehSuppDto.getLastUpdUserId()));

            //LatePenaltyFlag
            newDto.setLatePenaltyFlag(margeData(dbCorrVehSuppDto.getLatePenaltyFlag(),
                                              transAfterCorrectionVehSuppDto.getLatePenaltyFlag(),
                                              transBeforeCorrectionVehSuppDto.getLatePenaltyFlag()));

            //CustomerNo
            newDto.setLesseeCustNo(margeData(dbCorrVehSuppDto.getLesseeCust(),
                                              transAfterCorrectionVehSuppDto.getLesseeCust(),
                                              transBeforeCorrectionVehSuppDto.getLesseeCust()));

            //WorkStationId
            newDto.WorkStationId = margeData(dbCorrVehSuppDto.WorkStationId,
                                              transAfterCorrectionVehSuppDto.WorkStationId,
                                              transBeforeCorrectionVehSuppDto.WorkStationId);

            //OfficeId is Skipted as it is fixed

            return isMerge;
        }
        #endregion
        /// <summary>
        /// Backs out correction header rows. An insert deletes the row; an update restores the
        /// before-image values. Both are done only when the stored row's key columns still match
        /// the logged after image. It returns 1 when an insert or update could not be backed out and 0
        /// otherwise; failures are rethrown.
        /// </summary>
        private int backOutCorrection(
                    SessionContext irpContext,
                    TransLogDto transLogDto,
                    ref int locTransLogCounter)
        {
            char operation;

            // Holds the logged image; its five key columns (account, fleet, expiry year, expiry
            // month, correction uid) drive the lookup and any delete.
            CorrectionDto corDto = new CorrectionDto();
            CorrectionDto corAfterDto = new CorrectionDto();
            // Stays 0 for before-image entries and for inserts or updates that were backed out.
            int corrStatus = 0;
            logger.debug("Entering TransLog.backOutCorrection()");
            try
            {
                // Fills the DTO from the log entry's row image text.
                corDto.setObject(transLogDto.getRowImageText());
                // Reads the header row currently stored under the logged key. It is compared with
                // the logged after image before any change.
                corAfterDto = _correctionDao.get(
                                                       corDto.getAccountNbr(),
                                                       corDto.getFltNbr(),
                                                       corDto.getFltExpCcYy(),
                                                       corDto.getFltExpMm(),
                                                       corDto.getCorUid());

                // An empty or null indicator throws here and is reported through the catch below.
                operation = transLogDto.getTableActionInd()[0];

                switch (operation)
                {
                    case 'I':
                        // Only after images are handled. A before-image entry reaching this branch
                        // returns 0 with no change.
                        if (transLogDto.getRowImageTyeInd()[0] == 'A')
                        {
                            bool isDelete = false;
                            CorrectionDto mergeData = new CorrectionDto();
                            // An empty before image is passed because an inserted row has no
                            // earlier values. Only the returned flag decides the delete.
                            bool isBackOut = margeCorrectionDto(corAfterDto, corDto,
                                 new CorrectionDto(), mergeData);
                            if (!isBackOut)
                            {
                                // Deletes by the logged key once the merge reports no difference.
                                _correctionDao.delete(
                                                    corDto.getAccountNbr(),
                                                    corDto.getFltNbr(),
                                                    corDto.getFltExpCcYy(),
                                                    corDto.getFltExpMm(),
                                                    corDto.getCorUid());
                                // The entry is marked only after the delete succeeds.
                                _transLogDao.updateTransLog(transLogDto.getServiceTransID(), transLogDto.getTransLogUid(), irpContext.getUserId());
                                isDelete = true;
                            }
                            if (!isDelete)
                            {
                                corrStatus = 1;
                            }

                        }
                        break;
                    case 'U':

                        // An update is handled from its after-image entry. Its before image is
                        // expected to be the very next log entry.
                        if (transLogDto.getRowImageTyeInd()[0] == 'A')
                        {
                            // Precondition: the entry following an update's after image must be
                            // the matching before image. The pre-increment moves the caller's
                            // counter through ref, so the caller's position advances past that
                            // before-image entry.
                            TransLogDto beforeDataTransLogDto = tlogDtos[++locTransLogCounter];
                            CorrectionDto beforeDataCorDto = new CorrectionDto();
                            // Fills a separate DTO from the before-image entry's row text. The
                            // merge uses it as the source of the values to restore.
                            beforeDataCorDto.setObject(beforeDataTransLogDto.getRowImageText());
                            CorrectionDto mergeData = new CorrectionDto();
                            // Stored row, logged after image and logged before image are passed in
                            // that order, and mergeData receives the merged result that is written
                            // back below.
                            bool isBackOut = margeCorrectionDto(corAfterDto, corDto,
                                beforeDataCorDto, mergeData);

                            // Update Original Error Correction Suspended Transaction
                            mergeData.setLastUpdTs(System.DateTime.Now);
                            // The audit user is set to the current session user, overwriting
                            // whatever the merge produced for that column.
                            mergeData.setLastUpdUserId(irpContext.getUserId());
                            // Service Layer uses the current officeId. (because only one current
                            // porcess user is allowed to access backoutteansaction function)
                            mergeData.OfficeId = irpContext.OfficeId;

                            // Only when the stored row still matches the logged after image are
                            // the earlier values written back and both log entries, after and
                            // before, marked as handled. When it does not match, corrStatus is
                            // set to 1, as in the insert branch.
                            if (!isBackOut)
                            {
                                // Writes the merged row, carrying the current time, session user
                                // and office set above.
                                _correctionDao.update(mergeData);
                                _transLogDao.updateTransLog(transLogDto.getServiceTransID(), transLogDto.getTransLogUid(), irpContext.getUserId());
                                _transLogDao.updateTransLog(transLogDto.getServiceTransID(), beforeDataTransLogDto.getTransLogUid(), irpContext.getUserId());
                            }
                            else
                            {
                                corrStatus = 1;
                            }

                        }
                        break;

                    case 'D':
                        throw new Exception("Not implemented");
                }

            }
            catch (Exception e)
            {
                // Logs the exception at fatal level; the status set next is not returned because
                // the method rethrows.
                logger.fatal("Error While TransLog.backOutCorrection() Back Out:" + e);
                corrStatus = 4;
                // Wraps the failure with the method name and keeps the original as inner
                // exception.
                throw new Exception("Exception in TransLog.backOutCorrection() :" + e.Message, e);
            }
            logger.debug("Entering TransLog.backOutCorrection()");
            // Returns 0 or 1; failures leave by the rethrow above instead.
            return corrStatus;
        }
    }
}
