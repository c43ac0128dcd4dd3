/*
 * Reverses logged row changes for five tables: customer credit escrow, cart invoice payment,
 * comment history and two comment relation tables. A caller invokes each protected backOut method
 * with one transaction-log entry and a log index passed by ref. Each method parses the entry's row
 * image into a DTO, reads the current row through its DAO, and switches on the table action. An
 * insert is undone by deleting the row, and an update by merging the current, after and before
 * images and writing the merged row; for two of the tables a delete is undone by inserting the
 * image back. Updates read their before image from the next entry in tlogDtos and advance the
 * caller's index, so the entries must come in after-then-before order.
 */
using System;
using System.Data.SqlClient;
using GenDataLayer.Standard.Dao;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.OO;
using Utility.Standard.Util;

namespace GenServiceLayer.Standard.Util
{
    public partial class TransLog
    {
        /// <summary>
        /// Get Payment Transaction Log by RefId and backout Payment
        /// </summary>
        protected int backOutmvCustCrEscrowDto(SessionContext irpContext, TransLogDto transLogDto, ref int locTransLogCounter)
        {
            // Returns 0 when the entry is handled or skipped and 2 when the merge reports
            // differences on an update. Any exception is logged and rethrown wrapped. An action
            // code other than I, U or D falls through the switch, so nothing is changed and 0 is
            // returned.
            char tblActionInd;
           
            // Replaced by the DAO lookup below; the new instance only matters if that lookup
            // throws.
            MvCustCrEscrowDto mvCustCrEscrowDtoTmp = new MvCustCrEscrowDto();
            MvCustCrEscrowDto mvCustCrEscrowDto = new MvCustCrEscrowDto();

            int result = 0;

            logger.debug("Entering TransLog.backOutmvCustCrEscrowDto()");
            try
            {
                // Fills the DTO from the logged row image text. For an insert or update entry this
                // is the row as it stood after the logged change.
                mvCustCrEscrowDto.setObject(transLogDto.getRowImageText());
                // The current row is looked up by the escrow number parsed from the log image, not
                // by any key supplied by the caller.
                mvCustCrEscrowDtoTmp = _MvCustCrEscrowDao.getMvCustCrEscrowDto(mvCustCrEscrowDto.EscrowNbr);
                // Only the first character of the action indicator is used, and the match is
                // case-sensitive, so a lowercase "i" reaches no case. Indexing an indicator with
                // no characters throws, and the catch below wraps that exception.
                tblActionInd = transLogDto.getTableActionInd()[0];
                switch (tblActionInd)
                {
                    case 'I':
                        //Table was inserted:
                        //Delete is AIFC (currentl in the DB) is the same as AIFC in the transaction.
                        if (transLogDto.getRowImageTyeInd()[0] == 'A')
                        {
                            // Receives the merge output, which the insert path only needs for the
                            // returned flag. The merged values are discarded.
                            MvCustCrEscrowDto tmpMvCustCrEscrowDto = new MvCustCrEscrowDto();
                            // A fresh empty DTO stands in for the before image, because an
                            // inserted row has no prior state. Unlike the cart payment path, there
                            // is no null check on the looked-up row before it is merged.
                            bool diffs = margeMvCustCrEscrowDto(mvCustCrEscrowDtoTmp, mvCustCrEscrowDto, new MvCustCrEscrowDto(),
                                                     tmpMvCustCrEscrowDto);
                            if (!diffs)
                            {
                                // Deletes by the escrow number from the log image. The log entry
                                // is then updated under the same service transaction id, with the
                                // current session user.
                                _MvCustCrEscrowDao.deleteMvCustCrEscrowDto(mvCustCrEscrowDto.EscrowNbr);
                                _TransLogDao.updateTransLog(transLogDto.getServiceTransID(), transLogDto.getTransLogUid(),
                                                                irpContext.getUserId());
                            }
                        }
                        break;
                    case 'U':
                        //Table was updated.
                        //Update if AIFC in the transaction is the same as the AIFC (currently in the DB).
                        if (transLogDto.getRowImageTyeInd()[0] == 'A')
                        {

                            // Pre-increments the caller's counter through ref and reads that entry
                            // as the before image. The caller's loop therefore moves past it. This
                            // requires the before entry to sit directly after the after entry in
                            // tlogDtos, otherwise the wrong row image is used or the index runs
                            // past the end.
                            TransLogDto beforeTransLogDto = tlogDtos[++locTransLogCounter];
                            MvCustCrEscrowDto transBeforeMvCustCrEscrowDto = new MvCustCrEscrowDto();
                            transBeforeMvCustCrEscrowDto.setObject(beforeTransLogDto.getRowImageText());
                            MvCustCrEscrowDto finalMvCustCrEscrowDto = new MvCustCrEscrowDto();
                            // Merges three images into finalMvCustCrEscrowDto: the current
                            // database row, the logged after image and the logged before image.
                            // The merged row is what gets written back.
                            bool diffs = margeMvCustCrEscrowDto(mvCustCrEscrowDtoTmp, mvCustCrEscrowDto,
                                                          transBeforeMvCustCrEscrowDto, finalMvCustCrEscrowDto);

                            // The audit stamp is overwritten with the current time and session
                            // user after the merge, so the merged LastUpdTs and LastUpdUserid
                            // never reach the database.
                            finalMvCustCrEscrowDto.LastUpdTs = DateTime.Now;
                            finalMvCustCrEscrowDto.LastUpdUserid = irpContext.getUserId();
                            // A merged FinTransId of 0 is stored as null. For example, 0 becomes
                            // null and 42 stays 42, so that a zero from the parsed image is not
                            // written as a real id.
                            finalMvCustCrEscrowDto.FinTransId = finalMvCustCrEscrowDto.FinTransId == 0 ? null : finalMvCustCrEscrowDto.FinTransId;

                            // Both log entries, the after entry at the original position and the
                            // before entry at the advanced position, are updated only when the row
                            // is actually written.
                            if (!diffs)
                            {
                                _MvCustCrEscrowDao.updateMvCustCrEscrowDto(finalMvCustCrEscrowDto);
                                _TransLogDao.updateTransLog(transLogDto.getServiceTransID(), transLogDto.getTransLogUid(),
                                                                irpContext.getUserId());

                                _TransLogDao.updateTransLog(transLogDto.getServiceTransID(), beforeTransLogDto.getTransLogUid(),
                                                                irpContext.getUserId());
                            }
                            else
                            {
                                // The row is left unchanged, and the entries stay as they were.
                                // The value 2 goes back to the caller as the out-of-sync status.
                                result = 2;
                                //"Unable to process transaction - Row is current out of sync with update transaction."
                            }
                        }
                        break;
                    // The throw is caught by the handler below and rethrown with this method's
                    // name prefixed, so a delete entry for this table always surfaces as an
                    // exception.
                    case 'D':
                        //Deletions not done at this time!
                        throw new Exception("Not implemented.");
                       
                }
            }
            catch (Exception e)
            {
                // Log exception with stack trace.
                logger.fatal("Exception in TransLog.backOutmvCustCrEscrowDto():" + e.Message, e);
                result = 3;
                // The original exception is kept as the inner exception. The message repeats the
                // method name, so nested wrapping by callers shows where it started.
                throw new Exception("Exception in TransLog.backOutmvCustCrEscrowDto():" + e.Message, e);
            }
            logger.debug("Exiting TransLog.backOutmvCustCrEscrowDto()");
            return result;
        }

        /// <summary>
        /// Back out a cart invoice payment
        /// </summary>
        protected int backOutMvcarinvoicePayDto(SessionContext irpContext, TransLogDto transLogDto, ref int locTransLogCounter)
        {
            char tblActionInd;
           
            // Same structure as the escrow back-out, but keyed by the cart id and invoice id pair.
            // It also handles deletes by inserting the row again.
            MvCartInvPayDto mvCartInvPayDtoTmp = new MvCartInvPayDto();
            MvCartInvPayDto mvCartInvPayDto = new MvCartInvPayDto();

            int result = 0;

            logger.debug("Entering TransLog.backOutMvcarinvoicePayDto()");
            try
            {
                // Parses the logged image. CartId and InvId from it form the composite key for the
                // lookup, the delete and the reinsert.
                mvCartInvPayDto.setObject(transLogDto.getRowImageText());
                // May yield null when no row with this key exists, for example when it was already
                // removed. Only the insert branch guards against that case.
                mvCartInvPayDtoTmp = _MvCartInvPayDao.getMvCartInvPayDto(mvCartInvPayDto.CartId,mvCartInvPayDto.InvId);
                tblActionInd = transLogDto.getTableActionInd()[0];
                switch (tblActionInd)
                {
                    case 'I':
                        //Table was inserted:
                        //Delete is AIFC (currentl in the DB) is the same as AIFC in the transaction.
                        if (transLogDto.getRowImageTyeInd()[0] == 'A')
                        {
                            MvCartInvPayDto temp = new MvCartInvPayDto();
                            // With no current row there is nothing to delete. The entry is then
                            // left alone, and result stays 0.
                            if (mvCartInvPayDtoTmp != null)
                            {
                                // Called only to get the returned flag. The merged values in temp
                                // are not used, and a fresh empty DTO stands in for the before
                                // image.
                                bool diffs = margeMvCartInvPayDto(mvCartInvPayDtoTmp, mvCartInvPayDto, new MvCartInvPayDto(),
                                temp);
                                if (!diffs)
                                {
                                    // Removes the row by its composite key, then calls
                                    // updateTransLog for just this entry.
                                    _MvCartInvPayDao.deleteMvCartInvPayDto(mvCartInvPayDto.CartId, mvCartInvPayDto.InvId);
                                    _TransLogDao.updateTransLog(transLogDto.getServiceTransID(), transLogDto.getTransLogUid(),
                                                                irpContext.getUserId());
                                }
                            }
                        }
                        break;
                    case 'U':
                        //Table was updated.
                        //Update if AIFC in the transaction is the same as the AIFC (currently in the DB).
                        if (transLogDto.getRowImageTyeInd()[0] == 'A')
                        {

                            // As in the escrow path, this takes the next log entry as the before
                            // image. The caller's counter moves forward by one, so the caller
                            // skips that entry.
                            TransLogDto beforeTransLogDto = tlogDtos[++locTransLogCounter];
                            MvCartInvPayDto transBeforeMvCartInvPayDto = new MvCartInvPayDto();
                            transBeforeMvCartInvPayDto.setObject(beforeTransLogDto.getRowImageText());
                            MvCartInvPayDto finalMvCartInvPayDto = new MvCartInvPayDto();
                            bool diffs = margeMvCartInvPayDto(mvCartInvPayDtoTmp, mvCartInvPayDto,
                                                          transBeforeMvCartInvPayDto, finalMvCartInvPayDto);
                            // This path does not convert zeros to null. Only the audit fields are
                            // replaced with the current time and session user.
                            finalMvCartInvPayDto.LastUpdTs = DateTime.Now;
                            finalMvCartInvPayDto.LastUpdUserid = irpContext.getUserId();
                            // The update and both updateTransLog calls happen only on the false
                            // flag. Otherwise result is set to 2 and nothing is written.
                            if (!diffs)
                            {
                                _MvCartInvPayDao.updateMvCartInvPayDto(finalMvCartInvPayDto);
                                _TransLogDao.updateTransLog(transLogDto.getServiceTransID(), transLogDto.getTransLogUid(),
                                                                irpContext.getUserId());

                                _TransLogDao.updateTransLog(transLogDto.getServiceTransID(), beforeTransLogDto.getTransLogUid(),
                                                                irpContext.getUserId());
                            }
                            else
                            {
                                result = 2;
                                //"Unable to process transaction - Row is current out of sync with update transaction."
                            }
                        }
                        break;
                    // Only an image of type B is reinserted. Any other image type on a delete
                    // entry is ignored and returns 0.
                    case 'D':
                        //Check if MVCARINVOICE inserted based on values, 
                        //if not insert it back in table
                        if (transLogDto.getRowImageTyeInd()[0] == 'B')
                        {
                            // Inserts the logged image exactly as parsed, keeping its original
                            // audit fields, and then calls updateTransLog for this single entry.
                            _MvCartInvPayDao.insertMvCartInvPayDto(mvCartInvPayDto);
                            _TransLogDao.updateTransLog(transLogDto.getServiceTransID(), transLogDto.getTransLogUid(),
                                                                irpContext.getUserId());
                        }
                        break;
                }
            }
            catch (Exception e)
            {
                // Log exception with stack trace.
                logger.fatal("Exception in TransLog.backOutMvcarinvoicePayDto():" + e.Message, e);
                result = 3;
                throw new Exception("Exception in TransLog.backOutMvcarinvoicePayDto():" + e.Message, e);
            }
            logger.debug("Exiting TransLog.backOutMvcarinvoicePayDto()");
            // Returns 0 or 2 here; failures leave the method through the rethrow instead.
            return result;
        }

        /// <summary>
        /// Marge Mvcust Cr Escrow Dto
        /// </summary>
        private bool margeMvCustCrEscrowDto(MvCustCrEscrowDto dbDto, MvCustCrEscrowDto transAfterDto,
                                          MvCustCrEscrowDto transBeforeDto, MvCustCrEscrowDto newDto)
        {
            // Builds newDto field by field from the current, after and before values through
            // mergeData. The returned flag is what the callers test to decide whether to write.
            bool diffs = false;

            // Each call passes the values in the order current, after, before. Any new escrow
            // field must be added here, or newDto keeps its default and the update overwrites the
            // stored value.
            newDto.EscrowNbr = mergeData(dbDto.EscrowNbr, transAfterDto.EscrowNbr, transBeforeDto.EscrowNbr);
            newDto.SessionNbr = mergeData(dbDto.SessionNbr, transAfterDto.SessionNbr, transBeforeDto.SessionNbr);
            newDto.SrvcTransId = mergeData(dbDto.SrvcTransId, transAfterDto.SrvcTransId, transBeforeDto.SrvcTransId);
            newDto.FinTransId = mergeData(dbDto.FinTransId, transAfterDto.FinTransId, transBeforeDto.FinTransId);
            newDto.Can = mergeData(dbDto.Can, transAfterDto.Can, transBeforeDto.Can);
            newDto.AppType = mergeData(dbDto.AppType, transAfterDto.AppType, transBeforeDto.AppType);
            newDto.TransDt = mergeData(dbDto.TransDt, transAfterDto.TransDt, transBeforeDto.TransDt);
            newDto.CrDt = mergeData(dbDto.CrDt, transAfterDto.CrDt, transBeforeDto.CrDt);
            newDto.CrAmtCur = mergeData(dbDto.CrAmtCur, transAfterDto.CrAmtCur, transBeforeDto.CrAmtCur);
            newDto.CrAmtPrev = mergeData(dbDto.CrAmtPrev, transAfterDto.CrAmtPrev, transBeforeDto.CrAmtPrev);
            newDto.RefundInd = mergeData(dbDto.RefundInd, transAfterDto.RefundInd, transBeforeDto.RefundInd);
            newDto.EscrowStatInd = mergeData(dbDto.EscrowStatInd, transAfterDto.EscrowStatInd, transBeforeDto.EscrowStatInd);
            newDto.EscrowPayType = mergeData(dbDto.EscrowPayType, transAfterDto.EscrowPayType, transBeforeDto.EscrowPayType);
            newDto.PayRefId = mergeData(dbDto.PayRefId, transAfterDto.PayRefId, transBeforeDto.PayRefId);
            newDto.PrePayInd = mergeData(dbDto.PrePayInd, transAfterDto.PrePayInd, transBeforeDto.PrePayInd);
            newDto.PrePaySessionId = mergeData(dbDto.PrePaySessionId, transAfterDto.PrePaySessionId, transBeforeDto.PrePaySessionId);
            newDto.WorkstationId = mergeData(dbDto.WorkstationId, transAfterDto.WorkstationId, transBeforeDto.WorkstationId);
            newDto.CreateTs = mergeData(dbDto.CreateTs, transAfterDto.CreateTs, transBeforeDto.CreateTs);
            newDto.CreateUserid = mergeData(dbDto.CreateUserid, transAfterDto.CreateUserid, transBeforeDto.CreateUserid);
            newDto.LastUpdTs = mergeData(dbDto.LastUpdTs, transAfterDto.LastUpdTs, transBeforeDto.LastUpdTs);
            newDto.LastUpdUserid = mergeData(dbDto.LastUpdUserid, transAfterDto.LastUpdUserid, transBeforeDto.LastUpdUserid);
            newDto.OfficeId = mergeData(dbDto.OfficeId, transAfterDto.OfficeId, transBeforeDto.OfficeId);
            newDto.EscrowReason = mergeData(dbDto.EscrowReason, transAfterDto.EscrowReason, transBeforeDto.EscrowReason);
            newDto.InvoiceId = mergeData(dbDto.InvoiceId, transAfterDto.InvoiceId, transBeforeDto.InvoiceId);

            return diffs;
        }
        
        /// <summary>
        /// Merge
        /// </summary>
        private bool margeMvCartInvPayDto(MvCartInvPayDto dbDto, MvCartInvPayDto transAfterDto,
                                          MvCartInvPayDto transBeforeDto, MvCartInvPayDto newDto)
        {
            // Works the same way as the escrow merge, over the cart invoice payment fields.
            bool diffs = false;

            // The key fields go through mergeData too. The update therefore targets whatever
            // CartId and InvId the merge produces, not the key that was looked up.
            newDto.CartId = mergeData(dbDto.CartId, transAfterDto.CartId, transBeforeDto.CartId);
            newDto.InvId = mergeData(dbDto.InvId, transAfterDto.InvId, transBeforeDto.InvId);
            newDto.ValidDt = mergeData(dbDto.ValidDt, transAfterDto.ValidDt, transBeforeDto.ValidDt);
            newDto.RectDt = mergeData(dbDto.RectDt, transAfterDto.RectDt, transBeforeDto.RectDt);
            newDto.DepInvId = mergeData(dbDto.DepInvId, transAfterDto.DepInvId, transBeforeDto.DepInvId);
            newDto.PostPayF = mergeData(dbDto.PostPayF, transAfterDto.PostPayF, transBeforeDto.PostPayF);
            newDto.UtilizeEscrowF = mergeData(dbDto.UtilizeEscrowF, transAfterDto.UtilizeEscrowF, transBeforeDto.UtilizeEscrowF);
            newDto.UnderOverPayAllow_F = mergeData(dbDto.UnderOverPayAllow_F, transAfterDto.UnderOverPayAllow_F, transBeforeDto.UnderOverPayAllow_F);
            newDto.ReturnUrl = mergeData(dbDto.ReturnUrl, transAfterDto.ReturnUrl, transBeforeDto.ReturnUrl);
            newDto.CartPayAmtCad = mergeData(dbDto.CartPayAmtCad, transAfterDto.CartPayAmtCad, transBeforeDto.CartPayAmtCad);
            newDto.CartPayAmtUsd = mergeData(dbDto.CartPayAmtUsd, transAfterDto.CartPayAmtUsd, transBeforeDto.CartPayAmtUsd);
            newDto.WorkstationId = mergeData(dbDto.WorkstationId, transAfterDto.WorkstationId, transBeforeDto.WorkstationId);
            newDto.CreateTs = mergeData(dbDto.CreateTs, transAfterDto.CreateTs, transBeforeDto.CreateTs);
            newDto.CreateUserid = mergeData(dbDto.CreateUserid, transAfterDto.CreateUserid, transBeforeDto.CreateUserid);
            newDto.LastUpdTs = mergeData(dbDto.LastUpdTs, transAfterDto.LastUpdTs, transBeforeDto.LastUpdTs);
            newDto.LastUpdUserid = mergeData(dbDto.LastUpdUserid, transAfterDto.LastUpdUserid, transBeforeDto.LastUpdUserid);
            // Fields not listed stay at their defaults in newDto, so a column added to the DTO
            // without a line here is reset when the merged row is written.
            newDto.OfficeId = mergeData(dbDto.OfficeId, transAfterDto.OfficeId, transBeforeDto.OfficeId);

            return diffs;
        }

        //CommentHist
        /// <summary>
        /// Verify if this is a back out Delete/Update/Insert(if insert is no longer exist) and backout
        /// </summary>
        protected int backOutCommentHist(SessionContext irpContext, TransLogDto transLogDto, ref int locTransLogCounter)
        {
            string tblActionInd;
            
            // Stays this empty instance when the key check below fails. The merge then runs
            // against default current values.
            CommentHistDto commentHistDtoTmp = new CommentHistDto();
            CommentHistDto commentHistDto = new CommentHistDto();

            int result = 0;

            logger.debug("Entering backOutComment.backOutCommentHist()");
            try
            {
                // Parses the logged image. The three key parts CommentNbr, HistTs and Uid are
                // copied out and reused for the lookup and the delete.
                commentHistDto.setObject(transLogDto.getRowImageText());

                int commentNbr = commentHistDto.CommentNbr;
                DateTime histTs = commentHistDto.HistTs;
                int uid = commentHistDto.Uid;

                // A zero comment number or an unset timestamp (DateTime.MinValue) skips the
                // lookup. For example, an image with CommentNbr 0 is merged against an empty DTO
                // instead of hitting the DAO.
                if (commentNbr != 0 && histTs != DateTime.MinValue)
                {
                    commentHistDtoTmp = _CommentHistDao.getMcsCommentHistDto(commentNbr, histTs, uid);
                }


                // Compares the whole indicator string, unlike the payment methods, which compare
                // the first character only. "I" matches but "Ins" or "i" reaches no case.
                tblActionInd = transLogDto.Table_Action_Ind;


                switch (tblActionInd)
                {
                    case "I":
                        //Table was inserted:
                        //Delete is AIFC (currentl in the DB) is the same as AIFC in the transaction.
                        if (transLogDto.Row_Image_Type_Ind == "A")
                        {
                            CommentHistDto tmpCommentHistDto = new CommentHistDto();
                            // Only the returned flag is used. The merged copy and the empty before
                            // image are discarded after this call.
                            bool diffs = margeCommentHistDto(commentHistDtoTmp, commentHistDto, new CommentHistDto(),
                                                     tmpCommentHistDto);
                            if (!diffs)
                            {
                                // Deletes by the full three-part key from the log image, then
                                // calls updateTransLog for this entry by its TransLogUid.
                                _CommentHistDao.deleteMcsCommentHistDto(commentNbr, histTs, uid);
                                _TransLogDao.updateTransLog(transLogDto.Service_Trans_ID, transLogDto.TransLogUid, irpContext.getUserId());
                            }
                        }
                        break;
                    case "U":
                        //Table was updated.
                        //Update if AIFC in the transaction is the same as the AIFC (currently in the DB).
                        if (transLogDto.Row_Image_Type_Ind == "A")
                        {
                            // Advances the shared counter through ref and parses that next entry
                            // as the before image. Both entries then have updateTransLog called
                            // for them below.
                            TransLogDto beforeTransLogDto = tlogDtos[++locTransLogCounter];
                            CommentHistDto transBeforeDto = new CommentHistDto();
                            transBeforeDto.setObject(beforeTransLogDto.getRowImageText());
                            CommentHistDto transAfterDto = new CommentHistDto();
                            // The merge result goes into the DTO named transAfterDto, and that
                            // object is the one written back, despite its name.
                            bool diffs = margeCommentHistDto(commentHistDtoTmp, commentHistDto,
                                                          transBeforeDto, transAfterDto);
                            // Merged audit fields are replaced with the current time and session
                            // user before the write.
                            transAfterDto.setLastUpdTs(DateTime.Now);
                            transAfterDto.setLastUpdUserid(irpContext.getUserId());
                            if (!diffs)
                            {
                                //update the values from the before (since it was UPDATED)
                                _CommentHistDao.updateMcsCommentHistDto(transAfterDto);
                                // Updates the log for the after entry and then for the before
                                // entry, both under the current entry's service transaction id.
                                _TransLogDao.updateTransLog(transLogDto.getServiceTransID(), transLogDto.TransLogUid,
                                                            irpContext.getUserId());

                                _TransLogDao.updateTransLog(transLogDto.getServiceTransID(),beforeTransLogDto.TransLogUid,
                                                  irpContext.getUserId());
                            }
                        }
                        break;
                    case "D":
                        //Check if CommentHist inserted based on values, 
                        //if not insert it back in table
                        commentHistDto.setLastUpdTs(DateTime.Now);
                        // Unlike the cart payment path, this reinsert has no check on the image
                        // type. Any delete entry inserts its parsed image back, with the audit
                        // fields restamped to now and the session user.
                        commentHistDto.setLastUpdUserid(irpContext.getUserId());
                        _CommentHistDao.insertMcsCommentHistDto(commentHistDto);
                        // Called after the insert, so if the insert throws, the log entry is left
                        // as it was and the error is rethrown.
                        _TransLogDao.updateTransLog(transLogDto.getServiceTransID(), transLogDto.getTransLogUid(),irpContext.getUserId());
                        break;
                }

            }

            catch (Exception e)
            {
                // Log exception with stack trace.
                logger.fatal("Exception in PermitTransLogDto.backOutCommentHist()-Data[" +
                   SerializationUtil.InvokeMethods(irpContext) + "," +
                   SerializationUtil.InvokeMethods(transLogDto) +
                   "]" + e.Message, e);
                
                // Set before the rethrow, so the finally block below logs 3 for a failed call.
                result = 3;
                // The rethrown exception carries only the original message with the original as
                // inner exception. The method name and the serialized data appear only in the
                // fatal log entry.
                throw new Exception(e.Message, e);
            }
            finally
            {
                // Runs on success and on failure, logging the result value: 0 when handled or
                // skipped, 3 after an exception.
                logger.debug("Ending of PermitTransLogDto.backOutCommentHist()" + result.ToString());
            }
            // This method never sets 2. An update that is not written returns 0, the same as one
            // that is.
            return result;
        }

        /// <summary>
        /// Merge CommentHistDto
        /// </summary>
        private bool margeCommentHistDto(CommentHistDto dbCommentDto,
                                  CommentHistDto transAfterCommentDto, CommentHistDto transBeforeCommentDto,
                                  CommentHistDto newDto)
        {
            // Copies each comment history field through mergeData from the current, after and
            // before values. The returned flag gates the caller's delete or update.
            bool diffs = false;

            newDto.setCommentNbr(mergeData(dbCommentDto.getCommentNbr(), transAfterCommentDto.getCommentNbr(), transBeforeCommentDto.getCommentNbr()));
            newDto.setCommentTxt(mergeData(dbCommentDto.getCommentTxt(), transAfterCommentDto.getCommentTxt(), transBeforeCommentDto.getCommentTxt()));
            newDto.setApplicationType(mergeData(dbCommentDto.getApplicationType(), transAfterCommentDto.getApplicationType(), transBeforeCommentDto.getApplicationType()));
            newDto.setDelAllowed(mergeData(dbCommentDto.getDelAllowed(), transAfterCommentDto.getDelAllowed(), transBeforeCommentDto.getDelAllowed()));
            newDto.setLastUpdTs(mergeData(dbCommentDto.getLastUpdTs(), transAfterCommentDto.getLastUpdTs(), transBeforeCommentDto.getLastUpdTs()));
            newDto.setLastUpdUserid(mergeData(dbCommentDto.getLastUpdUserid(), transAfterCommentDto.getLastUpdUserid(), transBeforeCommentDto.getLastUpdUserid()));
            newDto.setWorkstationId(mergeData(dbCommentDto.getWorkstationId(), transAfterCommentDto.getWorkstationId(), transBeforeCommentDto.getWorkstationId()));
            newDto.setLogDel(mergeData(dbCommentDto.getLogDel(), transAfterCommentDto.getLogDel(), transBeforeCommentDto.getLogDel()));
            // WorkstationId is filled both through the setter above and through the property here,
            // and the property assignment runs last.
            newDto.WorkstationId = mergeData(dbCommentDto.WorkstationId, transAfterCommentDto.WorkstationId, transBeforeCommentDto.WorkstationId);
            newDto.HistTs = mergeData(dbCommentDto.HistTs, transAfterCommentDto.HistTs, transBeforeCommentDto.HistTs);
            // The key parts HistTs and Uid are merged as well, so the update uses the merged key.
            newDto.Uid = mergeData(dbCommentDto.Uid, transAfterCommentDto.Uid, transBeforeCommentDto.Uid);

            return diffs;
        }

        //McsCommentRelCpars

        /// <summary>
        /// Verify if this is a backout Delete/Update/Insert and backout
        /// </summary>
        protected int backOutCommentRelCprasDto(SessionContext irpContext, TransLogDto transLogDto, ref int locTransLogCounter)
        {
            string tblActionInd;
            
            // Keyed by comment number alone, both for the lookup and for the delete.
            CommentRelCparsDto commentRelCparsDtoTmp = new CommentRelCparsDto();
            CommentRelCparsDto commentRelCparsDto = new CommentRelCparsDto();

            int result = 0;

            logger.debug("Entering PermitTransLogDto.backOutCommentRelCprasDto()");
            try
            {
                // Parses the log image, whose CommentNbr drives the lookup and the delete.
                commentRelCparsDto.setObject(transLogDto.getRowImageText());

                int commentNbr = commentRelCparsDto.CommentNbr;


                // A comment number of 0 skips the lookup, and the merge then runs against this
                // empty instance.
                if (commentNbr != 0)
                {
                    commentRelCparsDtoTmp = _CommentRelCparsDao.getMcsCommentRelCparsDto(commentNbr);
                }


                // Matched as a whole, case-sensitive string. An unknown action returns 0 with no
                // change.
                tblActionInd = transLogDto.Table_Action_Ind;

                switch (tblActionInd)
                {
                    case "I":
                        //Table was inserted:
                        //Delete is AIFC (currentl in the DB) is the same as AIFC in the transaction.
                        if (transLogDto.Row_Image_Type_Ind == "A")
                        {
                            CommentRelCparsDto tmpCommentRelDto = new CommentRelCparsDto();
                            // Only the flag matters here; a fresh empty DTO stands in for the
                            // before image of an inserted row.
                            bool diffs = margeCommentRelCprasDto(commentRelCparsDtoTmp, commentRelCparsDto, new CommentRelCparsDto(),
                                                     tmpCommentRelDto);
                            if (!diffs)
                            {
                                // Deletes by comment number only, which may cover more than the
                                // one logged row if the table holds several rows per number. The
                                // log entry is then updated.
                                _CommentRelCparsDao.deleteMcsCommentRelCparsDto(commentNbr);
                                _TransLogDao.updateTransLog(transLogDto.getServiceTransID(), transLogDto.TransLogUid, irpContext.getUserId());
                            }
                        }
                        break;
                    case "U":
                        //Table was updated.
                        //Update if AIFC in the transaction is the same as the AIFC (currently in the DB).
                        if (transLogDto.Row_Image_Type_Ind == "A")
                        {
                            // Pre-increments the caller's index through ref to read the before
                            // image from the next entry. That entry then has updateTransLog called
                            // for it along with the current one.
                            TransLogDto beforeTransLogDto = tlogDtos[++locTransLogCounter];
                            CommentRelCparsDto transBeforeDto = new CommentRelCparsDto();
                            transBeforeDto.setObject(beforeTransLogDto.getRowImageText());
                            CommentRelCparsDto transAfterDto = new CommentRelCparsDto();
                            bool diffs = margeCommentRelCprasDto(commentRelCparsDtoTmp, commentRelCparsDto,
                                                          transBeforeDto, transAfterDto);
                            // The stamp from the merge is replaced with the current time and user
                            // before the DAO update.
                            transAfterDto.setLastUpdTs(DateTime.Now);
                            transAfterDto.setLastUpdUserid(irpContext.getUserId());
                            if (!diffs)
                            {
                                //update the values from the before (since it was UPDATED)
                                _CommentRelCparsDao.updateMcsCommentRelCparsDto(transAfterDto);
                                // These two calls use the UserId property where the sibling
                                // methods call getUserId(). Both come from the same session
                                // context.
                                _TransLogDao.updateTransLog(transLogDto.getServiceTransID(), transLogDto.TransLogUid,
                                                            irpContext.UserId);

                                _TransLogDao.updateTransLog(transLogDto.getServiceTransID(), beforeTransLogDto.TransLogUid,
                                                  irpContext.UserId);
                            }
                        }
                        break;
                    // Delete entries for this table are accepted with no row change and no log
                    // update. Result stays 0.
                    case "D":
                        break;
                }

            }

            catch (Exception e)
            {
                // Log exception with stack trace.
                logger.fatal("Exception in PermitTransLogDto.backOutCommentRelCprasDto()-Data[" +
                   SerializationUtil.InvokeMethods(irpContext) + "," +
                   SerializationUtil.InvokeMethods(transLogDto) +
                   "]" + e.Message, e);
                // Recorded so the finally block logs 3, and the exception is then rethrown with
                // the original as inner exception.
                result = 3;
                throw new Exception(e.Message, e);
            }
            finally
            {
                // Logs the outcome value on every exit, including after the rethrow from the
                // catch.
                logger.debug("Ending of PermitTransLogDto.backOutCommentRelCprasDto()" + result.ToString());
            }
            return result;
        }

        /// <summary>
        /// Merge CommentRelCparsDto
        /// </summary>
        private bool margeCommentRelCprasDto(CommentRelCparsDto dbCommentDto,
                                  CommentRelCparsDto transAfterCommentDto, CommentRelCparsDto transBeforeCommentDto,
                                  CommentRelCparsDto newDto)
        {
            // Copies each relation field through mergeData from the current, after and before
            // values into newDto, which the update path writes back.
            bool diffs = false;

            // The merged comment number becomes the key for the later update, so it follows
            // whatever mergeData picks among the three images.
            newDto.setCommentNbr(mergeData(dbCommentDto.getCommentNbr(), transAfterCommentDto.getCommentNbr(), transBeforeCommentDto.getCommentNbr()));
            newDto.setAccountNbr(mergeData(dbCommentDto.getAccountNbr(), transAfterCommentDto.getAccountNbr(), transBeforeCommentDto.getAccountNbr()));
            newDto.setApplicationType(mergeData(dbCommentDto.getApplicationType(), transAfterCommentDto.getApplicationType(), transBeforeCommentDto.getApplicationType()));
            newDto.setCommentType(mergeData(dbCommentDto.getCommentType(), transAfterCommentDto.getCommentType(), transBeforeCommentDto.getCommentType()));
            newDto.setLastUpdTs(mergeData(dbCommentDto.getLastUpdTs(), transAfterCommentDto.getLastUpdTs(), transBeforeCommentDto.getLastUpdTs()));
            newDto.setLastUpdUserid(mergeData(dbCommentDto.getLastUpdUserid(), transAfterCommentDto.getLastUpdUserid(), transBeforeCommentDto.getLastUpdUserid()));
            newDto.setCommentExpDt(mergeData(dbCommentDto.getCommentExpDt(), transAfterCommentDto.getCommentExpDt(), transBeforeCommentDto.getCommentExpDt()));
            newDto.setPermitCcyy(mergeData(dbCommentDto.getPermitCcyy(), transAfterCommentDto.getPermitCcyy(), transBeforeCommentDto.getPermitCcyy()));
            newDto.setPermitCd(mergeData(dbCommentDto.getPermitCd(), transAfterCommentDto.getPermitCd(), transBeforeCommentDto.getPermitCd()));
            newDto.setPermitNbr(mergeData(dbCommentDto.getPermitNbr(), transAfterCommentDto.getPermitNbr(), transBeforeCommentDto.getPermitNbr()));
            newDto.setSeqNbr(mergeData(dbCommentDto.getSeqNbr(), transAfterCommentDto.getSeqNbr(), transBeforeCommentDto.getSeqNbr()));
            newDto.setSupNbr(mergeData(dbCommentDto.getSupNbr(), transAfterCommentDto.getSupNbr(), transBeforeCommentDto.getSupNbr()));
            newDto.setVehId(mergeData(dbCommentDto.getVehId(), transAfterCommentDto.getVehId(), transBeforeCommentDto.getVehId()));
            // Uses the property spelled WorkStationId. Any relation field not merged here is
            // written with its default on update.
            newDto.WorkStationId = mergeData(dbCommentDto.WorkStationId, transAfterCommentDto.WorkStationId, transBeforeCommentDto.WorkStationId);

            return diffs;
        }


        /// <summary>
        /// Verify if this is a backout Delete/Update/Insert and backout
        /// </summary>
        protected int backOutCommentRelCommonDto(SessionContext irpContext, TransLogDto transLogDto, ref int locTransLogCounter)
        {
            string tblActionInd;
            
            // Replaced by the DAO result when the comment number is nonzero; otherwise it stays
            // empty for the merge.
            CommentRelCommonDto commentRelCommonDtoTmp = new CommentRelCommonDto();
            CommentRelCommonDto commentRelCommonDto = new CommentRelCommonDto();

            int result = 0;

            logger.debug("Entering PermitTransLogDto.backOutCommentRelCommonDto()");
            try
            {
                // Parses the log image. CommentNbr and CommentIdx together form the key for the
                // delete.
                commentRelCommonDto.setObject(transLogDto.getRowImageText());

                int commentNbr = commentRelCommonDto.CommentNbr;
                string commentIdx = commentRelCommonDto.CommentIdx;

                // The lookup uses the comment number alone, while the delete below also needs
                // CommentIdx. A zero number skips the lookup.
                if (commentNbr != 0)
                {
                    commentRelCommonDtoTmp = _CommentRelCommonDao.getMcsCommentRelCommonDto(commentNbr);
                }


                tblActionInd = transLogDto.Table_Action_Ind;

                switch (tblActionInd)
                {
                    case "I":
                        //Table was inserted:
                        //Delete is AIFC (currentl in the DB) is the same as AIFC in the transaction.
                        if (transLogDto.Row_Image_Type_Ind == "A")
                        {
                            CommentRelCommonDto tmpCommentRelDto = new CommentRelCommonDto();
                            bool diffs = margeCommentRelCommonDto(commentRelCommonDtoTmp, commentRelCommonDto, new CommentRelCommonDto(),
                                                     tmpCommentRelDto);
                            if (!diffs)
                            {
                                // Deletes the one row matching both the comment number and the
                                // index from the log image, then updates this log entry.
                                _CommentRelCommonDao.DeleteMcsCommentRelCommonDto(commentNbr, commentIdx);
                                _TransLogDao.updateTransLog(transLogDto.getServiceTransID(), transLogDto.TransLogUid, irpContext.getUserId());
                            }
                        }
                        break;
                    case "U":
                        //Table was updated.
                        //Update if AIFC in the transaction is the same as the AIFC (currently in the DB).
                        if (transLogDto.Row_Image_Type_Ind == "A")
                        {
                            // Reads the before image from the next log entry and advances the
                            // caller's counter through ref. The after and before entries both have
                            // updateTransLog called for them once written.
                            TransLogDto beforeTransLogDto = tlogDtos[++locTransLogCounter];
                            CommentRelCommonDto transBeforeDto = new CommentRelCommonDto();
                            transBeforeDto.setObject(beforeTransLogDto.getRowImageText());
                            CommentRelCommonDto transAfterDto = new CommentRelCommonDto();
                            // The merged output lands in transAfterDto, and that object is passed
                            // to the DAO update.
                            bool diffs = margeCommentRelCommonDto(commentRelCommonDtoTmp, commentRelCommonDto,
                                                          transBeforeDto, transAfterDto);
                            // Overrides the merged audit fields with the current time and session
                            // user.
                            transAfterDto.setLastUpdTs(DateTime.Now);
                            transAfterDto.setLastUpdUserid(irpContext.getUserId());
                            if (!diffs)
                            {
                                //update the values from the before (since it was UPDATED)
                                _CommentRelCommonDao.updateMcsCommentRelCommonDto(transAfterDto);
                                _TransLogDao.updateTransLog(transLogDto.getServiceTransID(), transLogDto.TransLogUid,
                                                            irpContext.getUserId());

                                _TransLogDao.updateTransLog(transLogDto.getServiceTransID(), beforeTransLogDto.TransLogUid,
                                                  irpContext.getUserId());
                            }
                        }
                        break;
                    // Delete entries are a no-op here too: no row is restored and no log entry is
                    // updated.
                    case "D":
                        break;
                }

            }

            catch (Exception e)
            {
                // Log exception with stack trace.
                logger.fatal("Exception in PermitTransLogDto.backOutCommentRelCommonDto()-Data[" +
                   SerializationUtil.InvokeMethods(irpContext) + "," +
                   SerializationUtil.InvokeMethods(transLogDto) +
                   "]" + e.Message, e);
                // Lets the finally block report 3 before the exception leaves the method, with the
                // original kept as the inner exception.
                result = 3;
                throw new Exception(e.Message, e);
            }
            finally
            {
                // Logged on every exit with the final result value, which is 0 or, after a
                // failure, 3.
                logger.debug("Ending of PermitTransLogDto.backOutCommentRelCommonDto()" + result.ToString());
            }
            return result;
        }
    }
}
