/*
 * Undoes logged table changes one transaction-log entry at a time, with one private method per
 * table. Apart from the JSON data method, each one parses the entry's row image text into that
 * table's DTO and takes the row key, or the whole object, from it. It then switches on the first
 * character of the action code and, in most methods, checks the image type code, calls the table's
 * DAO to reverse the change and marks the entry through transLogDao. Inserts with an 'A' image are
 * deleted, and bulk transaction and permit tag deletes with a 'B' image are re-inserted. 'A'
 * updates are paired with the next entry in the shared tlogDtos list by advancing the shared
 * transLogCounter. Failures are logged and rethrown wrapped, so no marking runs after a failed DAO
 * call.
 */
using GenDataLayer;
using GenServiceLayer;
using GenServiceLayer.Util;
using GenUtil;
using GenUtil.dto;
using GenUtil.Dto;
using GenUtil.Dto.Enterprise;
using GenUtil.Dto.OO;
using GenUtil.Dto.Routing;
using GenUtil.Util;
using PermitDataLayer;
using PermitDataLayer.Dao;
using PermitServiceLayer.Util;
using System;
using System.Collections.Generic;
using System.Linq;

namespace PermitServiceLayer.Util
{
    public partial class PermitTransLog : TransLog
    {
        /// <summary>
        /// Backs out one credential assignment log entry. An insert with an 'A' image deletes the
        /// row and an update with an 'A' image writes merged values back. A delete does nothing,
        /// and so does any other action or image type, and the entry is left unmarked. The method
        /// returns 0, or throws a BusinessException after logging.
        /// </summary>
        private int backOutMcsOoCredAssignDto(SessionContext irpContext, TransLogDto transLogDto)
        {
            char tableActionInd;
            McsOoCredAssignDto mcsOoCredAssignDtoObj = new McsOoCredAssignDto();
            // Holds the logged snapshot parsed from the entry's text. It is kept apart from
            // mcsOoCredAssignDtoObj so the merge can compare what was logged with what is in the
            // table now.
            McsOoCredAssignDto transLogDtoRowImage = new McsOoCredAssignDto();
            int retStat = 0;
            logger.debug("Entering TransLogDto.backOutMcsOoCredAssignDto()");
            try
            {
                // Parsing comes first because every key used below is read from the image. If the
                // text cannot be parsed, the catch turns the error into a BusinessException before
                // any row is touched.
                transLogDtoRowImage.setObject(transLogDto.getRowImageText());
                // The image's Uid is the one key for both the read and the delete. For example, an
                // image with Uid 42 reads row 42 and, on an 'A' insert, deletes row 42.
                int cred_grp_nbr = transLogDtoRowImage.Uid;
                // The current row is read before the switch so it can be merged with the logged
                // image. The key comes from the logged image, not the live row.
                mcsOoCredAssignDtoObj = mcsOoCredAssignDao.getMcsOoCredAssignDto(cred_grp_nbr);
                // Only the first character of the action code is used. An empty code throws, and
                // the catch wraps that into a BusinessException.
                tableActionInd = transLogDto.getTableActionInd()[0];
                switch (tableActionInd)
                {
                    case 'I':
                        // Only after-images ('A') are undone for inserts. An entry whose image
                        // type is 'B' matches no branch, so the method returns 0 and leaves the
                        // entry unmarked. An empty image-type string throws on [0] and is wrapped
                        // by the catch.
                        if (transLogDto.getRowImageTyeInd()[0] == 'A')
                        {
                            McsOoCredAssignDto deleteMcsOoCredAssignDtoObj = new McsOoCredAssignDto();
                            // The next-entry image passed here is an empty object. Only when the
                            // merge returns false is the row deleted and the entry marked.
                            if (!margeMcsOoCredAssignDto(mcsOoCredAssignDtoObj, transLogDtoRowImage, new McsOoCredAssignDto(), deleteMcsOoCredAssignDtoObj))
                            {
                                // The delete uses the key from the logged image, so the row
                                // removed is the one the logged insert created.
                                mcsOoCredAssignDao.deleteMcsOoCredAssignDto(cred_grp_nbr);
                                // The entry is marked only after the delete call returns. If the
                                // DAO throws, this line never runs and the entry stays open for a
                                // later back-out.
                                transLogDao.updateTransLog(transLogDto.getServiceTransID(), transLogDto.getTransLogUid(), irpContext.getUserId());
                            }
                        }
                        break;
                    case 'U':
                        // As with inserts, only the 'A' half of an update pair starts the restore.
                        // A 'B' entry reached on its own falls through unmarked.
                        if (transLogDto.getRowImageTyeInd()[0] == 'A')
                        {
                            // An 'A' update entry is followed by the next entry in tlogDtos for
                            // the same row; pre-incrementing transLogCounter consumes that entry
                            // here, so the caller's loop skips it. If this is the last entry, the
                            // indexer throws, and the catch turns that into a BusinessException.
                            TransLogDto nextLogDto = tlogDtos[++transLogCounter];
                            // The next entry is parsed with this table's DTO type without checking
                            // its table, action or image type. Its position in tlogDtos is the
                            // only thing tying it to this row.
                            McsOoCredAssignDto nextLogDtoObj = new McsOoCredAssignDto();
                            nextLogDtoObj.setObject(nextLogDto.getRowImageText());

                            McsOoCredAssignDto updateMcsOoCredAssignDtoObj = new McsOoCredAssignDto();
                            // The merge works from three images, the current row, this entry's
                            // image and the next entry's image, and fills the fourth object with
                            // the values to write. Only a false result leads to the write; on true
                            // the row is left as it is and neither log entry is marked.
                            if (!margeMcsOoCredAssignDto(mcsOoCredAssignDtoObj, transLogDtoRowImage, nextLogDtoObj, updateMcsOoCredAssignDtoObj))
                            {
                                // The audit fields are set after the merge, so the restored row
                                // carries the back-out time and user rather than the logged
                                // values.
                                updateMcsOoCredAssignDtoObj.LastUpdTs = DateTime.Now;
                                updateMcsOoCredAssignDtoObj.LastUpdUserid = irpContext.getUserId();
                                // The update is keyed by whatever the merge put into the output
                                // object. Fields the merge leaves unset are written as the DTO's
                                // defaults.
                                mcsOoCredAssignDao.updateMcsOoCredAssignDto(updateMcsOoCredAssignDtoObj);
                                transLogDao.updateTransLog(transLogDto.getServiceTransID(), transLogDto.getTransLogUid(), irpContext.getUserId());
                                // Both log entries of the update pair are marked done, not just
                                // the one this method was called with.
                                transLogDao.updateTransLog(transLogDto.getServiceTransID(), nextLogDto.getTransLogUid(), irpContext.getUserId());
                            }
                        }
                        break;
                    case 'D':
                        break;
                }
            }
            catch (Exception e)
            {
                // The fatal line carries the session context and the log entry, each passed
                // through StringUtil.InvokeMethods, followed by the exception's message, so the
                // failing entry can be found from the log alone.
                logger.fatal("Exception in TransLogDto.backOutMcsOoCredAssignDto()-Data[" + StringUtil.InvokeMethods(irpContext) + "," + StringUtil.InvokeMethods(transLogDto) + "]" + e.Message, e);
                // Setting retStat here only affects the debug line in finally, because the
                // exception is rethrown and the method never returns 3.
                retStat = 3;
                // The original exception is kept as the inner exception. Callers therefore see a
                // BusinessException for parse errors, DAO errors and the out-of-range index of a
                // missing update partner alike.
                throw new BusinessException(e.Message, e);
            }
            finally
            {
                // The finally block runs on success and on the rethrow path, so the ending line is
                // logged either way, with 0 or 3 appended.
                logger.debug("Ending of TransLogDto.backOutMcsOoCredAssignDto()" + retStat);
            }
            // This return is reached only when nothing was thrown, so the value it returns is 0.
            return retStat;
        }

        /// <summary>
        /// Backs out one permit route log entry keyed by RouteUid and SeqNbr. An insert is deleted
        /// outright with no merge check, and an update is merged with the next log entry.
        /// </summary>
        private int backOutMcsPermitRouteDto(SessionContext context, TransLogDto transLogDto)
        {
            char tableActionInd;
            McsPermitRouteDto mcsPermitRouteDtoObj = new McsPermitRouteDto();
            McsPermitRouteDto transLogDtoRowImage = new McsPermitRouteDto();
            int retStat = 0;
            // The debug and fatal lines in this method use the name backOutRoute, not the method's
            // own name, which matters when searching logs.
            logger.debug("Entering TransLogDto.backOutRoute()");
            try
            {
                // Both parts of the key come from the parsed image. No current row is read here
                // before the switch.
                transLogDtoRowImage.setObject(transLogDto.getRowImageText());
                // Despite its name, this variable holds the route uid from the image, not a
                // credential group number.
                int cred_grp_nbr = transLogDtoRowImage.RouteUid;

                // Route uid and sequence number together pick the row. For example, route uid 7
                // with SeqNbr 2 deletes only that one row, leaving sequence 1 and 3 of route 7 in
                // place.
                int SeqNbr = transLogDtoRowImage.SeqNbr;

                tableActionInd = transLogDto.getTableActionInd()[0];
                switch (tableActionInd)
                {
                    case 'I':
                        // A 'B' insert entry does nothing and stays unmarked, as in the other
                        // methods.
                        if (transLogDto.getRowImageTyeInd()[0] == 'A')
                        {
                            McsPermitRouteDto deleteMcsPermitRouteDtoObj = new McsPermitRouteDto();
                            mcsPermitRouteDao.deleteMcsPermitRouteDto(cred_grp_nbr, SeqNbr);
                            // This marks only the insert entry; no second entry is consumed on
                            // this path.
                            transLogDao.updateTransLog(transLogDto.getServiceTransID(), transLogDto.getTransLogUid(), context.getUserId());
                        }
                        break;
                    case 'U':
                        if (transLogDto.getRowImageTyeInd()[0] == 'A')
                        {
                            // The pre-increment moves the shared counter onto the partner entry,
                            // the same as in the credential assignment method. A caller looping on
                            // transLogCounter then resumes after the pair.
                            TransLogDto nextLogDto = tlogDtos[++transLogCounter];
                            McsPermitRouteDto nextLogDtoObj = new McsPermitRouteDto();
                            nextLogDtoObj.setObject(nextLogDto.getRowImageText());

                            McsPermitRouteDto updateMcsPermitRouteDtoObj = new McsPermitRouteDto();
                            // mcsPermitRouteDtoObj is never loaded from the database, so the merge
                            // sees an empty object where the other methods pass the current row.
                            if (!margMcsPermitRouteDto(mcsPermitRouteDtoObj, transLogDtoRowImage, nextLogDtoObj, updateMcsPermitRouteDtoObj))
                            {
                                // The audit fields are overwritten after the merge, so the merged
                                // values never decide LastUpdTs or LastUpdUserid.
                                updateMcsPermitRouteDtoObj.LastUpdTs = DateTime.Now;
                                updateMcsPermitRouteDtoObj.LastUpdUserid = context.getUserId();
                                mcsPermitRouteDao.updateMcsPermitRouteDto(updateMcsPermitRouteDtoObj);
                                transLogDao.updateTransLog(transLogDto.getServiceTransID(), transLogDto.getTransLogUid(), context.getUserId());
                                // The partner entry is marked with the same service transaction id
                                // as the first entry, taken from transLogDto rather than from
                                // nextLogDto.
                                transLogDao.updateTransLog(transLogDto.getServiceTransID(), nextLogDto.getTransLogUid(), context.getUserId());
                            }
                        }
                        break;
                    case 'D':
                        break;
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in TransLogDto.backOutRoute()-Data[" + StringUtil.InvokeMethods(context) + "," + StringUtil.InvokeMethods(transLogDto) + "]" + e.Message, e);
                // Setting retStat only changes the value shown by the debug line in finally, since
                // the exception is rethrown right after.
                retStat = 3;
                throw new BusinessException(e.Message, e);
            }
            finally
            {
                logger.debug("Ending of TransLogDto.backOutRoute()" + retStat);
            }
            return retStat;
        }

        /// <summary>
        /// Backs out one work queue log entry. The current row is only read when QueueId is
        /// positive; otherwise the merge gets an empty object.
        /// </summary>
        private void backOutPermitOdowWorkQueue(SessionContext context, TransLogDto transLogDto)
        {
            char tableActionInd;
            // Starts as an empty DTO. It is replaced by the stored row only when the key check
            // below passes.
            ODWorkQueueDto workQueueDtoObj = new ODWorkQueueDto();
            ODWorkQueueDto transLogDtoRowImage = new ODWorkQueueDto();
            logger.debug("Entering TransLogDto.backOutPermitOdowWorkQueue()");
            try
            {
                transLogDtoRowImage.setObject(transLogDto.getRowImageText());
                // QueueId is the single key for the read, the delete and, through the merge
                // output, the update.
                int iqueueId = transLogDtoRowImage.QueueId;
                // For example, a QueueId of 0 skips the read, yet an 'A' insert still calls the
                // delete with 0, because the delete below is not guarded by this check.
                if (iqueueId > 0)
                {
                    // The row read here exists only for the merge on updates. Inserts delete by
                    // key and never look at it.
                    workQueueDtoObj = odowDaoFactory.getODWorkQueueDao().getWorkQueueDto(iqueueId);
                }
                tableActionInd = transLogDto.getTableActionInd()[0];
                switch (tableActionInd)
                {
                    case 'I':
                        if (transLogDto.getRowImageTyeInd()[0] == 'A')
                        {
                            // This delete is keyed by the queue id alone. No merge is consulted
                            // first, unlike the credential assignment insert path.
                            odowDaoFactory.getODWorkQueueDao().deleteWorkQueueDto(iqueueId);
                            transLogDao.updateTransLog(transLogDto.getServiceTransID(), transLogDto.getTransLogUid(), context.getUserId());
                        }
                        break;
                    case 'U':
                        if (transLogDto.getRowImageTyeInd()[0] == 'A')
                        {
                            // Consumes the partner entry by advancing the shared counter. If this
                            // 'A' entry is the last in tlogDtos, the index throws and the catch
                            // wraps it.
                            TransLogDto nextLogDto = tlogDtos[++transLogCounter];
                            ODWorkQueueDto nextLogDtoObj = new ODWorkQueueDto();
                            nextLogDtoObj.setObject(nextLogDto.getRowImageText());
                            ODWorkQueueDto updateWorkQueueDtoObj = new ODWorkQueueDto();
                            // The merge gets the stored row, or an empty DTO when QueueId was not
                            // positive, plus both logged images. It fills updateWorkQueueDtoObj,
                            // and a false result leads to the write.
                            if (!margeWorkQueueDto(workQueueDtoObj, transLogDtoRowImage, nextLogDtoObj, updateWorkQueueDtoObj))
                            {
                                // This DTO exposes setter methods rather than properties, but the
                                // effect matches the other methods: the back-out time and user
                                // replace the merged audit values.
                                updateWorkQueueDtoObj.setLastUpdTs(DateTime.Now);
                                updateWorkQueueDtoObj.setLastUpdUserId(context.getUserId());
                                odowDaoFactory.getODWorkQueueDao().updateWorkQueue(updateWorkQueueDtoObj);
                                transLogDao.updateTransLog(transLogDto.getServiceTransID(), transLogDto.getTransLogUid(), context.getUserId());
                                // Marking both entries keeps a later pass from treating the
                                // partner entry as a fresh update to undo.
                                transLogDao.updateTransLog(transLogDto.getServiceTransID(), nextLogDto.getTransLogUid(), context.getUserId());
                            }
                        }
                        break;
                    case 'D':
                        break;
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in TransLogDto.backOutPermitOdowWorkQueue()-Data[" + StringUtil.InvokeMethods(context) + "," + StringUtil.InvokeMethods(transLogDto) + "]" + e.Message, e);
                // The rethrown BusinessException keeps the original exception as its inner cause.
                throw new BusinessException(e.Message, e);
            }
            finally
            {
                logger.debug("Ending of TransLogDto.backOutPermitOdowWorkQueue()");
            }
        }
        /// <summary>
        /// History rows are only removed when they were inserted. Update and delete entries are
        /// skipped and stay unmarked.
        /// </summary>
        private void backOutPermitOdowWorkQueueHistory(SessionContext context, TransLogDto transLogDto)
        {
            char tableActionInd;
            ODWorkQueueHistDto transLogDtoRowImage = new ODWorkQueueHistDto();
            logger.debug("Entering TransLogDto.backOutPermitOdowWorkQueueHistory()");
            try
            {
                transLogDtoRowImage.setObject(transLogDto.getRowImageText());
                // HistoryId is the only key needed. No current row is read because history rows
                // are never merged here.
                int historyUid = transLogDtoRowImage.HistoryId;
                tableActionInd = transLogDto.getTableActionInd()[0];
                switch (tableActionInd)
                {
                    case 'I':
                        if (transLogDto.getRowImageTyeInd()[0] == 'A')
                        {
                            // Deletes by history uid and then marks the entry. Both calls run only
                            // for an 'A' image on an insert.
                            odowDaoFactory.getODWorkQueueHistDao().deleteWorkQueueHistDtoByHistryUid(historyUid);
                            transLogDao.updateTransLog(transLogDto.getServiceTransID(), transLogDto.getTransLogUid(), context.getUserId());
                        }
                        break;
                    // Both no-op cases return normally without marking, so these entries remain
                    // open in the log.
                    case 'D':
                        break;
                    case 'U':
                        break;
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in TransLogDto.backOutPermitOdowWorkQueueHistory()-Data[" + StringUtil.InvokeMethods(context) + "," + StringUtil.InvokeMethods(transLogDto) + "]" + e.Message, e);
                throw new BusinessException(e.Message, e);
            }
            finally
            {
                logger.debug("Ending of TransLogDto.backOutPermitOdowWorkQueueHistory()");
            }
        }
        /// <summary>
        /// The current assignment is fetched only when both QUEUE_ID and ASSIGN_ID are positive.
        /// </summary>
        private void backOutPermitOdowWorkQueueAssign(SessionContext context, TransLogDto transLogDto)
        {
            char tableActionInd;
            McsWorkQueueAssignDto workQueueAssignDtoObj = new McsWorkQueueAssignDto();
            McsWorkQueueAssignDto transLogDtoRowImage = new McsWorkQueueAssignDto();
            logger.debug("Entering TransLogDto.backOutPermitOdowWorkQueueAssign()");
            try
            {
                transLogDtoRowImage.setObject(transLogDto.getRowImageText());
                // The assignment row has a two-part key, the queue id and the assignment id, both
                // read from the image.
                int iqueueId = transLogDtoRowImage.QUEUE_ID;
                int iassignId = transLogDtoRowImage.ASSIGN_ID;
                // Both ids must be positive for the read. For example, QUEUE_ID 5 with ASSIGN_ID 0
                // skips it, and the merge then sees an empty DTO.
                if (iqueueId > 0 && iassignId > 0)
                {
                    workQueueAssignDtoObj = odowDaoFactory.getMcsWorkQueueAssignDao().getWorkQueueAssignDto(iqueueId, iassignId);
                }
                tableActionInd = transLogDto.getTableActionInd()[0];
                switch (tableActionInd)
                {
                    case 'I':
                        if (transLogDto.getRowImageTyeInd()[0] == 'A')
                        {
                            // The delete runs with whatever ids the image holds, whether or not
                            // the read above took place.
                            odowDaoFactory.getMcsWorkQueueAssignDao().deleteWorkQueueAssignDto(iqueueId, iassignId);
                            transLogDao.updateTransLog(transLogDto.getServiceTransID(), transLogDto.getTransLogUid(), context.getUserId());
                        }
                        break;
                    case 'U':
                        if (transLogDto.getRowImageTyeInd()[0] == 'A')
                        {
                            // Consumes the partner entry through the shared counter, so the
                            // caller's loop skips it.
                            TransLogDto nextLogDto = tlogDtos[++transLogCounter];
                            McsWorkQueueAssignDto nextLogDtoObj = new McsWorkQueueAssignDto();
                            nextLogDtoObj.setObject(nextLogDto.getRowImageText());
                            McsWorkQueueAssignDto updateWorkQueueAssignDtoObj = new McsWorkQueueAssignDto();
                            // A false result from the merge leads to the write. On true the row is
                            // left alone and neither entry is marked.
                            if (!margeWorkQueueAssignDto(workQueueAssignDtoObj, transLogDtoRowImage, nextLogDtoObj, updateWorkQueueAssignDtoObj))
                            {
                                updateWorkQueueAssignDtoObj.setLastUpdTs(DateTime.Now);
                                updateWorkQueueAssignDtoObj.setLastUpdUserId(context.getUserId());
                                odowDaoFactory.getMcsWorkQueueAssignDao().updateWorkQueueAssign(updateWorkQueueAssignDtoObj);
                                transLogDao.updateTransLog(transLogDto.getServiceTransID(), transLogDto.getTransLogUid(), context.getUserId());
                                // The partner is marked after the first entry. If this second call
                                // throws, the first entry has already been marked.
                                transLogDao.updateTransLog(transLogDto.getServiceTransID(), nextLogDto.getTransLogUid(), context.getUserId());
                            }
                        }
                        break;
                    case 'D':
                        break;
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in TransLogDto.backOutPermitOdowWorkQueueAssign()-Data[" + StringUtil.InvokeMethods(context) + "," + StringUtil.InvokeMethods(transLogDto) + "]" + e.Message, e);
                throw new BusinessException(e.Message, e);
            }
            finally
            {
                logger.debug("Ending of TransLogDto.backOutPermitOdowWorkQueueAssign()");
            }
        }

        /// <summary>
        /// Unlike the other inserts, this one deletes the history row without checking that the
        /// image type is 'A'. A 'B' image would delete it too.
        /// </summary>
        private void backOutPermitOdowWorkQueueAssignHistory(SessionContext context, TransLogDto transLogDto)
        {
            char tableActionInd;
            McsWorkQueueAssignHistDto transLogDtoRowImage = new McsWorkQueueAssignHistDto();
            logger.debug("Entering TransLogDto.backOutPermitOdowWorkQueueAssignHistory()");
            try
            {
                transLogDtoRowImage.setObject(transLogDto.getRowImageText());
                // All three parts of the history key come from the logged image: queue id,
                // assignment id and history uid.
                int queueId = transLogDtoRowImage.QueueId;
                int assignId = transLogDtoRowImage.AssignId;
                int histUid = transLogDtoRowImage.HistUid;
                tableActionInd = transLogDto.getTableActionInd()[0];
                switch (tableActionInd)
                {
                    case 'I':
                        // The delete is passed all three ids in the order queue, assignment,
                        // history. Since the image type is not checked, any insert entry reaches
                        // this call.
                        odowDaoFactory.getMcsWorkQueueAssignHistDao().deleteWorkQueueAssignHistDtoByHistryUid(queueId, assignId, histUid);
                        // Marks the entry right after the delete, with no second entry involved.
                        transLogDao.updateTransLog(transLogDto.getServiceTransID(), transLogDto.getTransLogUid(), context.getUserId());
                        break;
                    case 'D':
                        break;
                    case 'U':
                        break;
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in TransLogDto.backOutPermitOdowWorkQueueAssignHistory()-Data[" + StringUtil.InvokeMethods(context) + "," + StringUtil.InvokeMethods(transLogDto) + "]" + e.Message, e);
                throw new BusinessException(e.Message, e);
            }
            finally
            {
                logger.debug("Ending of TransLogDto.backOutPermitOdowWorkQueueAssignHistory()");
            }
        }
        /// <summary>
        /// The current notification is read only when both the queue id and the notification id are
        /// positive, and is then merged for updates.
        /// </summary>
        private void backOutPermitOdowWorkQueueNotification(SessionContext context, TransLogDto transLogDto)
        {
            char tableActionInd;
            ODQueueNotificationDto qNotificationDtoObj = new ODQueueNotificationDto();
            ODQueueNotificationDto transLogDtoRowImage = new ODQueueNotificationDto();
            logger.debug("Entering TransLogDto.backOutPermitOdowWorkQueueNotification()");
            try
            {
                transLogDtoRowImage.setObject(transLogDto.getRowImageText());
                // The notification key has two parts. Both are read here, but the DAO calls below
                // take the queue id first.
                int unotificationId = transLogDtoRowImage.NotificationId;
                int iqueueId = transLogDtoRowImage.QueueId;
                // For example, queue 3 with notification 0 skips the read, and the merge on
                // updates then gets an empty DTO.
                if (iqueueId > 0 && unotificationId > 0)
                {
                    qNotificationDtoObj = odowDaoFactory.getODQueueNotificationDao().getQueueNotificationDtoByQueueIdNotificationId(iqueueId, unotificationId);
                }
                tableActionInd = transLogDto.getTableActionInd()[0];
                switch (tableActionInd)
                {
                    case 'I':
                        if (transLogDto.getRowImageTyeInd()[0] == 'A')
                        {
                            // Argument order is queue id then notification id, the reverse of the
                            // order they are read from the image.
                            odowDaoFactory.getODQueueNotificationDao().deleteQueueNotificationDto(iqueueId, unotificationId);
                            transLogDao.updateTransLog(transLogDto.getServiceTransID(), transLogDto.getTransLogUid(), context.getUserId());
                        }
                        break;
                    case 'U':
                        if (transLogDto.getRowImageTyeInd()[0] == 'A')
                        {
                            // The pre-increment consumes the partner entry. The caller must read
                            // transLogCounter after this call to skip it.
                            TransLogDto nextLogDto = tlogDtos[++transLogCounter];
                            ODQueueNotificationDto nextLogDtoObj = new ODQueueNotificationDto();
                            nextLogDtoObj.setObject(nextLogDto.getRowImageText());
                            ODQueueNotificationDto updateQueueNotificationDtoObj = new ODQueueNotificationDto();
                            // The merge fills updateQueueNotificationDtoObj from the stored row
                            // and both logged images. Only a false result writes and marks.
                            if (!margeWorkQueueNotificationDto(qNotificationDtoObj, transLogDtoRowImage, nextLogDtoObj, updateQueueNotificationDtoObj))
                            {
                                updateQueueNotificationDtoObj.setLastUpdTs(DateTime.Now);
                                updateQueueNotificationDtoObj.setLastUpdUserId(context.getUserId());
                                odowDaoFactory.getODQueueNotificationDao().updateQueueNotificationDto(updateQueueNotificationDtoObj);
                                transLogDao.updateTransLog(transLogDto.getServiceTransID(), transLogDto.getTransLogUid(), context.getUserId());
                                // Both entries of the pair are marked under the first entry's
                                // service transaction id.
                                transLogDao.updateTransLog(transLogDto.getServiceTransID(), nextLogDto.getTransLogUid(), context.getUserId());
                            }
                        }
                        break;
                    case 'D':
                        break;
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in TransLogDto.backOutPermitOdowWorkQueueNotification()-Data[" + StringUtil.InvokeMethods(context) + "," + StringUtil.InvokeMethods(transLogDto) + "]" + e.Message, e);
                throw new BusinessException(e.Message, e);
            }
            finally
            {
                logger.debug("Ending of TransLogDto.backOutPermitOdowWorkQueueNotification()");
            }
        }

        /// <summary>
        /// The web process row is keyed by eight fields from the logged image. Failures are
        /// rethrown as a plain Exception, not a BusinessException, so a caller that only catches
        /// BusinessException will not catch them here.
        /// </summary>
        private int backOutWebProcess(SessionContext context, TransLogDto transLogDto)
        {
            // This entry line is logged before the try block, and there is no finally, so no
            // ending line is logged when an exception escapes.
            logger.debug("Entering in TransLog.backOutWebProcess()");
            char tableActionInd;
            PermitWebProcessDto mcsWebProcessDtoObj = new PermitWebProcessDto();
            PermitWebProcessDto transLogDtoRowImage = new PermitWebProcessDto();
            DateTime CreateTs = DateTime.Now;
            int retStat = 0;
            try
            {
                transLogDtoRowImage.setObject(transLogDto.getRowImageText());
                // These eight values are the row key and are passed in the same order to the read
                // and the delete: account, year, code, sequence, sup number, web user, month,
                // UID1.
                int account_nbr = transLogDtoRowImage.AccountNbr;
                short permit_ccyy = transLogDtoRowImage.PermitCcyy;
                string permit_cd = transLogDtoRowImage.PermitCd;
                int seq_nbr = transLogDtoRowImage.SeqNbr;
                short sup_nbr = transLogDtoRowImage.SupNbr;
                short permit_mm = transLogDtoRowImage.PermitMm;
                int uID1 = transLogDtoRowImage.UID1;
                string webUserid = transLogDtoRowImage.WebUserid;
                CreateTs = transLogDtoRowImage.CreateTs;
                tableActionInd = transLogDto.getTableActionInd()[0];

                // The current row is fetched before the switch for the merge, including on
                // inserts.
                mcsWebProcessDtoObj = mcsWebProcessDao.getMcsPermitWebProcessDto(account_nbr, permit_ccyy, permit_cd, seq_nbr, sup_nbr, webUserid, permit_mm, uID1);

                tableActionInd = transLogDto.getTableActionInd()[0];

                switch (tableActionInd)
                {
                    case 'I':
                        if (transLogDto.getRowImageTyeInd()[0] == 'A')
                        {
                            PermitWebProcessDto deleteMcsWebProcessDtoObj = new PermitWebProcessDto();

                            // On inserts the merge gets an empty DTO as the next image. Only a
                            // false result deletes the row and marks the entry.
                            if (!margeWebProcessDto(mcsWebProcessDtoObj, transLogDtoRowImage, new PermitWebProcessDto(), deleteMcsWebProcessDtoObj))
                            {
                                // The delete uses all eight key parts from the image, so a change
                                // to any key field in the image misses the row.
                                mcsWebProcessDao.deleteMcsPermitWebProcessDto(account_nbr, permit_ccyy, permit_cd, seq_nbr, sup_nbr, webUserid, permit_mm, uID1);
                                transLogDao.updateTransLog(transLogDto.getServiceTransID(), transLogDto.getTransLogUid(), context.getUserId());
                            }
                        }
                        break;
                    case 'U':
                        if (transLogDto.getRowImageTyeInd()[0] == 'A')
                        {
                            // Consumes the partner entry through the shared counter, as in the
                            // other update paths.
                            TransLogDto nextLogDto = tlogDtos[++transLogCounter];
                            PermitWebProcessDto nextLogDtoObj = new PermitWebProcessDto();
                            nextLogDtoObj.setObject(nextLogDto.getRowImageText());
                            PermitWebProcessDto updateMcsPermitJsonWebProcessDtoObj = new PermitWebProcessDto();
                            // The merge output object goes to the update DAO, which keys the row
                            // from the fields the merge set.
                            if (!margeWebProcessDto(mcsWebProcessDtoObj, transLogDtoRowImage, nextLogDtoObj, updateMcsPermitJsonWebProcessDtoObj))
                            {
                                updateMcsPermitJsonWebProcessDtoObj.LastUpdTs = DateTime.Now;
                                updateMcsPermitJsonWebProcessDtoObj.LastUpdUserid = context.getUserId();
                                // Besides the timestamp and user, the restored row also takes the
                                // office of the session doing the back-out.
                                updateMcsPermitJsonWebProcessDtoObj.OfficeId = context.OfficeId;
                                mcsWebProcessDao.updateMcsPermitWebProcessDto(updateMcsPermitJsonWebProcessDtoObj);
                                transLogDao.updateTransLog(transLogDto.getServiceTransID(), transLogDto.getTransLogUid(), context.getUserId());
                                transLogDao.updateTransLog(transLogDto.getServiceTransID(), nextLogDto.getTransLogUid(), context.getUserId());
                            }
                        }
                        break;
                    case 'D':
                        // A delete entry always fails here and aborts the back-out through the
                        // catch below.
                        throw new Exception("Not implemented.");
                }
            }
            catch (Exception e)
            {
                retStat = 3;
                // Unlike the other methods, the fatal line logs neither the context nor the entry.
                // The detail travels in the rethrown exception's message and its inner exception.
                logger.fatal("Exception in TransLog.backOutWebProcess()");
                // The message is prefixed with the method name, and the original exception is kept
                // as the inner exception.
                throw new Exception("Exception in TransLog.backOutWebProcess():" + e.Message, e);
            }
            // Reached only on success, so this exit line and the return of 0 never follow a
            // failure.
            logger.debug("Exiting from TransLog.backOutWebProcess()");
            return retStat;
        }

        /// <summary>
        /// Backs out one work queue reasons entry keyed by queue id, reason uid and reason sequence
        /// number. Only an insert with an 'A' image is undone, by deleting that row and marking the
        /// entry. Update and delete entries leave both the table and the log entry untouched.
        /// </summary>
        private void backOutMcsWorkQueueReasonsDto(SessionContext context, TransLogDto transLogDto)
        {
            char tableActionInd;
            McsWorkQueueReasonsDto transLogDtoRowImage = new McsWorkQueueReasonsDto();
            logger.debug("Entering TransLogDto.backOutMcsWorkQueueReasonsDto()");
            try
            {
                transLogDtoRowImage.setObject(transLogDto.getRowImageText());
                // All three key parts come from the image. No current row is read, since nothing
                // is merged here.
                int iqueueId = transLogDtoRowImage.QueueId;
                int reasonUid = transLogDtoRowImage.ReasonUid;
                int reasonSeqNbr = transLogDtoRowImage.ReasonSeqNbr;
                tableActionInd = transLogDto.getTableActionInd()[0];
                switch (tableActionInd)
                {
                    case 'I':
                        if (transLogDto.getRowImageTyeInd()[0] == 'A')
                        {
                            // Arguments are passed as queue id, reason uid, reason sequence
                            // number, matching the order they are read above.
                            odowDaoFactory.getMcsWorkQueueReasonDao().deleteMcsWorkQueueReasonsDtoByQueueId(iqueueId, reasonUid, reasonSeqNbr);
                            transLogDao.updateTransLog(transLogDto.getServiceTransID(), transLogDto.getTransLogUid(), context.getUserId());
                        }
                        break;
                    case 'D':
                        break;
                    case 'U':
                        break;
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in TransLogDto.backOutMcsWorkQueueReasonsDto()-Data[" + StringUtil.InvokeMethods(context) + "," + StringUtil.InvokeMethods(transLogDto) + "]" + e.Message, e);
                // The rethrown BusinessException keeps the original exception as its inner cause.
                throw new BusinessException(e.Message, e);
            }
            finally
            {
                logger.debug("Ending of TransLogDto.TransLogDto.backOutMcsWorkQueueReasonsDto()");
            }
        }

        /// <summary>
        /// This method only logs its entry. It changes no rows and does not mark the log entry
        /// done.
        /// </summary>
        private void backOutMcsPermitJsonDataDto(SessionContext context, TransLogDto transLogDto)
        {
            McsPrmtJsonDataDto McsPermitReasonDtoObj = new McsPrmtJsonDataDto();
            McsPrmtJsonDataDto transLogDtoRowImage = new McsPrmtJsonDataDto();
            logger.debug("Entering TransLog.backOutMcsPermitJsonDataDto()");
        }

        /// <summary>
        /// Bulk transaction rows are keyed by the six source fields in the image. An inserted row
        /// is deleted, and a deleted row is re-inserted from its before-image ('B') with a new
        /// timestamp and user. Updates are not handled.
        /// </summary>
        private int backOutOdowBulkTransaction(SessionContext irpContext, TransLogDto transLogDto)
        {

            // Nothing is read from the database before the switch. The parsed image alone supplies
            // the key for a delete and the full row for a re-insert.
            logger.debug("Entering TransLogDto.backOutOdowBulkTransaction()");
            List<McsOdowBulkTransactionDto> lstPeopleDtoObj = new List<McsOdowBulkTransactionDto>();
            McsOdowBulkTransactionDto mboulktrannDtoObj = new McsOdowBulkTransactionDto();
            int retStat = 0;
            try
            {
                // The same parsed object serves both cases: its source fields key the delete, and
                // the whole object is the row to insert.
                mboulktrannDtoObj.setObject(transLogDto.getRowImageText());

                // The action code is indexed directly. An empty code throws here and is wrapped by
                // the catch.
                switch (transLogDto.getTableActionInd()[0])
                {
                    case 'I':
                        if (transLogDto.getRowImageTyeInd()[0] == 'A')
                        {
                            McsDocumentRelCparsDto deleteMcsCommonPartyDtoObj = new McsDocumentRelCparsDto();
                            // The six source fields are passed in the order account, permit code,
                            // permit year, sup sequence, sup number, permit month.
                            mcsOdowBulkTransactionDao.deleteMcsOdowBulkTransactionDto(mboulktrannDtoObj.SourceAccountNbr, mboulktrannDtoObj.SourcePermitCode, mboulktrannDtoObj.SourcePermitYear, mboulktrannDtoObj.SourceSupSeqNbr, mboulktrannDtoObj.SourceSupNbr, mboulktrannDtoObj.SourcePermitMonth);
                            transLogDao.updateTransLog(transLogDto.getServiceTransID(), transLogDto.getTransLogUid(), irpContext.getUserId());
                        }
                        break;
                    case 'D':
                        // Deletes are undone only from a before-image. A delete entry with an 'A'
                        // image is skipped and stays unmarked.
                        if (transLogDto.getRowImageTyeInd()[0] == 'B')
                        {
                            // Only these two audit fields are changed before the insert,
                            // overwriting the logged values with the back-out time and user.
                            mboulktrannDtoObj.LastUpdTs = DateTime.Now;
                            mboulktrannDtoObj.LastUpdUserId = irpContext.getUserId();
                            // The row is re-inserted from the logged before-image, so every column
                            // except the timestamp and user comes from the log.
                            mcsOdowBulkTransactionDao.insertMcsOdowBulkTransaction(mboulktrannDtoObj);
                            // The entry is marked only after the insert returns. If the insert
                            // fails, for example because the row already exists, the catch wraps
                            // the error and the entry stays open.
                            transLogDao.updateTransLog(transLogDto.getServiceTransID(), transLogDto.getTransLogUid(), irpContext.getUserId());
                        }

                        break;
                    case 'U':
                        break;
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in TransLogDto.backOutOdowBulkTransaction()-Data[" + StringUtil.InvokeMethods(irpContext) + "," + StringUtil.InvokeMethods(transLogDto) + "]" + e.Message, e);
                // As in the other int-returning methods, this value reaches only the debug line in
                // finally before the rethrow.
                retStat = 3;
                throw new BusinessException(e.Message, e);
            }
            finally
            {
                logger.debug("Ending of TransLogDto.backOutOdowBulkTransaction()" + retStat);
            }
            return retStat;
        }


        /// <summary>
        /// Permit tags follow the same insert and delete rules as bulk transactions. The whole
        /// image object is passed to the DAO in both cases. The log messages in this method carry
        /// the bulk transaction method's name.
        /// </summary>
        private int backOutMcsPermitTag(SessionContext irpContext, TransLogDto transLogDto)
        {

            logger.debug("Entering TransLogDto.backOutOdowBulkTransaction()");
            List<McsPermitTagDto> lstMcsPermitTag = new List<McsPermitTagDto>();
            McsPermitTagDto McsPermitTagDtoObj = new McsPermitTagDto();
            int retStat = 0;
            try
            {
                // The parsed image is the only input. Both the delete and the re-insert take this
                // object rather than separate key fields.
                McsPermitTagDtoObj.setObject(transLogDto.getRowImageText());

                switch (transLogDto.getTableActionInd()[0])
                {
                    case 'I':
                        if (transLogDto.getRowImageTyeInd()[0] == 'A')
                        {
                            McsDocumentRelCparsDto deleteMcsCommonPartyDtoObj = new McsDocumentRelCparsDto();
                            // The DAO receives the whole parsed image, so which fields form the
                            // key is decided inside DeleteMcsPermitTag.
                            mcsPermitTagDao.DeleteMcsPermitTag(McsPermitTagDtoObj);
                            transLogDao.updateTransLog(transLogDto.getServiceTransID(), transLogDto.getTransLogUid(), irpContext.getUserId());
                        }
                        break;
                    case 'D':
                        // Only a before-image can restore a deleted tag. An 'A' delete entry is
                        // skipped and left unmarked.
                        if (transLogDto.getRowImageTyeInd()[0] == 'B')
                        {
                            // The back-out time and user replace the logged audit values before
                            // the tag is re-inserted.
                            McsPermitTagDtoObj.LastUpdTs = DateTime.Now;
                            McsPermitTagDtoObj.LastUpdUserId = irpContext.getUserId();
                            mcsPermitTagDao.InsertMcsPermitTag(McsPermitTagDtoObj);
                            // Marks the entry only after the insert has returned without throwing.
                            transLogDao.updateTransLog(transLogDto.getServiceTransID(), transLogDto.getTransLogUid(), irpContext.getUserId());
                        }

                        break;
                    case 'U':
                        break;
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in TransLogDto.backOutOdowBulkTransaction()-Data[" + StringUtil.InvokeMethods(irpContext) + "," + StringUtil.InvokeMethods(transLogDto) + "]" + e.Message, e);
                retStat = 3;
                // The BusinessException keeps the original exception as its inner cause, and the
                // finally line still logs 3.
                throw new BusinessException(e.Message, e);
            }
            finally
            {
                logger.debug("Ending of TransLogDto.backOutOdowBulkTransaction()" + retStat);
            }
            return retStat;
        }

    }
}
