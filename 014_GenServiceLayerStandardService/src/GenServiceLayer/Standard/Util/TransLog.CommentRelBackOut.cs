/*
 * Backs out logged changes to comment rows of four record kinds by checking each transaction log
 * entry against the current database row. Each backOut method parses the entry's row image text
 * into a DTO and reads the live row by its comment number. It then branches on the logged table
 * action: an insert is reversed by deleting the row, and an update is reversed by rebuilding the
 * row from the live row plus the logged after and before images and writing it back. For the IRP
 * kind only, a deleted row is re-inserted. An update's before image is read from the next entry of
 * the shared tlogDtos list, and the caller's counter is advanced past it; each handled entry is
 * then marked through the transaction log DAO.
 */
#region Using Directives

using System;
using System.Data.SqlClient;

using GenDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Util;
using Utility.Standard.Util;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.License;
using Utility.Standard.Dto.FTAX;
using Utility.Standard.Dto.IFTA;
using Utility.Standard.Dto.IRP;

#endregion


namespace GenServiceLayer.Standard.Util
{
    public partial class TransLog
    {
        /// <summary>
        /// Fills newDto one field at a time by passing three versions of a comment row to
        /// mergeData, always in the order live database row, logged after image, logged before
        /// image. The merged row is delivered through newDto. The returned flag starts false and
        /// nothing in this method changes it. The comment number, timestamp and user id are read
        /// through accessor methods instead of properties.
        /// </summary>
        private bool margeCommentRelCommonDto(CommentRelCommonDto dbCommentDto, CommentRelCommonDto transAfterCommentDto, CommentRelCommonDto transBeforeCommentDto, CommentRelCommonDto newDto)
        {
            // This value is returned unchanged; none of the field assignments below touch it.
            bool conflictFlg = false;

            // Every assignment has the same shape, so a field added to the DTO is only merged once
            // a matching line is added here.
            newDto.CommentIdx = mergeData(dbCommentDto.CommentIdx, transAfterCommentDto.CommentIdx, transBeforeCommentDto.CommentIdx);
            newDto.CommentNbr = mergeData(dbCommentDto.getCommentNbr(), transAfterCommentDto.getCommentNbr(), transBeforeCommentDto.getCommentNbr());
            newDto.ApplicationType = mergeData(dbCommentDto.ApplicationType, transAfterCommentDto.ApplicationType, transBeforeCommentDto.ApplicationType);
            newDto.CommentIdxType = mergeData(dbCommentDto.CommentIdxType, transAfterCommentDto.CommentIdxType, transBeforeCommentDto.CommentIdxType);
            newDto.CommentType = mergeData(dbCommentDto.CommentType, transAfterCommentDto.CommentType, transBeforeCommentDto.CommentType);
            newDto.CommentExpDt = mergeData(dbCommentDto.CommentExpDt, transAfterCommentDto.CommentExpDt, transBeforeCommentDto.CommentExpDt);
            // The timestamp and user id are merged like any other field; no current time or
            // session user is applied in this method.
            newDto.setLastUpdTs(mergeData(dbCommentDto.getLastUpdTs(), transAfterCommentDto.getLastUpdTs(), transBeforeCommentDto.getLastUpdTs()));
            newDto.setLastUpdUserid(mergeData(dbCommentDto.getLastUpdUserid(), transAfterCommentDto.getLastUpdUserid(), transBeforeCommentDto.getLastUpdUserid()));
            newDto.OfficeId = mergeData(dbCommentDto.OfficeId, transAfterCommentDto.OfficeId, transBeforeCommentDto.OfficeId);
            newDto.WorkStationId = mergeData(dbCommentDto.WorkStationId, transAfterCommentDto.WorkStationId, transBeforeCommentDto.WorkStationId);

            return conflictFlg;
        }

        /// <summary>
        /// Backs out one IRP comment log entry and returns 0 when it completes. On any exception it
        /// logs the session context and the entry, then rethrows, so the value 3 set in the catch
        /// block only reaches the closing debug message. Handling an "U" after image also uses the
        /// following tlogDtos entry and increments locTransLogCounter, which the caller sees
        /// through ref. Keys other than "I", "U" and "D", and "I" or "U" entries whose image type
        /// is not "A", change nothing and return 0.
        /// </summary>
        protected int backOutCommentRelIrpDto(SessionContext irpContext, TransLogDto transLogDto, ref int locTransLogCounter)
        {
            string key;
            // When the logged comment number is 0 no lookup is made, so this stays a freshly
            // constructed DTO and the merge sees its default values as the live row.
            McsCommentRelIrpDto dbCommentRelIrpDto = new McsCommentRelIrpDto();
            McsCommentRelIrpDto transCommentRelIrpDto = new McsCommentRelIrpDto();

            int returnedBackOutTransResult = 0;

            logger.debug("Entering PermitTransLogDto.backOutCommentRelIrpDto()");

            try
            {
                // Rebuilds the logged row from its serialized text. For "I" and "U" entries this
                // is the after image; for a "D" entry it is the row that is inserted again below.
                transCommentRelIrpDto.setObject(transLogDto.getRowImageText());

                int commentNbr = transCommentRelIrpDto.CommentNbr;
                // A comment number of 0 is treated as having no key, and the database is not
                // queried.
                if (commentNbr != 0)
                {
                    dbCommentRelIrpDto = _McsCommentRelIrpDao.getMcsCommentRelIrpDto(commentNbr);
                }

                // The table action indicator chooses the reversal: "I" deletes, "U" rewrites and
                // "D" re-inserts.
                key = transLogDto.Table_Action_Ind;

                switch (key)
                {
                    // An insert is reversed only when this entry holds its after image ("A"); any
                    // other image type falls through to break with no change.
                    case "I":

                        if (transLogDto.Row_Image_Type_Ind == "A")
                        {
                            // An insert has no prior row, so a new empty DTO is passed in the
                            // before-image position of the merge.
                            McsCommentRelIrpDto dummyDto = new McsCommentRelIrpDto();
                            // The merged result DTO is created inline and then discarded; only the
                            // returned flag is used in this branch.
                            bool conflictionFlg = margeCommentRelIrpDto(dbCommentRelIrpDto, transCommentRelIrpDto, dummyDto, new McsCommentRelIrpDto());
                            if (conflictionFlg == true)
                            {
                            }
                            else
                            {
                                // Deletes by the logged comment number. If that number was 0, 0 is
                                // passed to the DAO.
                                _McsCommentRelIrpDao.deleteMcsCommentRelIrpDto(commentNbr);
                                // Marks the processed entry using the service transaction id, the
                                // entry's log uid and the session user id.
                                _TransLogDao.updateTransLog(transLogDto.getServiceTransID(), transLogDto.TransLogUid, irpContext.getUserId());
                            }
                        }

                        break;


                    // An update is reversed by merging the live row with the logged after and
                    // before images and writing the result back.
                    case "U":

                        if (transLogDto.Row_Image_Type_Ind == "A")
                        {
                            // Pre-increments the shared counter and reads the next log entry as
                            // the before image. The entry holding the after image must therefore
                            // be directly followed by its before-image entry. If the after image
                            // is the last entry, the indexer throws, and the catch block logs the
                            // exception and rethrows it.
                            TransLogDto transLogDtoBefore = tlogDtos[++locTransLogCounter];

                            McsCommentRelIrpDto transBeforeCommentRelIrpDto = new McsCommentRelIrpDto();
                            transBeforeCommentRelIrpDto.setObject(transLogDtoBefore.getRowImageText());

                            McsCommentRelIrpDto newCommentRelIrpDto = new McsCommentRelIrpDto();
                            // newCommentRelIrpDto receives the merged fields, and the returned
                            // flag decides whether that DTO is written.
                            bool conflictionFlg = margeCommentRelIrpDto(dbCommentRelIrpDto, transCommentRelIrpDto, transBeforeCommentRelIrpDto, newCommentRelIrpDto);

                            // These two stamps come after the merge on purpose, so the merged
                            // timestamp and user id are replaced by the current time and session
                            // user before the row is written.
                            newCommentRelIrpDto.setLastUpdTs(DateTime.Now);
                            newCommentRelIrpDto.setLastUpdUserid(irpContext.getUserId());

                            if (conflictionFlg == true)
                            {
                            }
                            else
                            {
                                // Writes the merged and restamped row back through the IRP comment
                                // DAO.
                                _McsCommentRelIrpDao.updateMcsCommentRelIrpDto(newCommentRelIrpDto);
                                // Both entries of the pair are marked, first the after image and
                                // then the consumed before image, under the same service
                                // transaction id.
                                _TransLogDao.updateTransLog(transLogDto.getServiceTransID(), transLogDto.TransLogUid, irpContext.getUserId());
                                _TransLogDao.updateTransLog(transLogDto.getServiceTransID(), transLogDtoBefore.TransLogUid, irpContext.getUserId());
                            }
                        }

                        break;


                    // A deleted row is restored by inserting its logged image. The image type
                    // indicator is not checked in this branch, and the live row read above is not
                    // used.
                    case "D":
                        // The restored row gets the current time and the session user, not the
                        // values recorded in the log.
                        transCommentRelIrpDto.setLastUpdTs(DateTime.Now);
                        transCommentRelIrpDto.setLastUpdUserid(irpContext.getUserId());

                        _McsCommentRelIrpDao.insertMcsCommentRelIrpDto(transCommentRelIrpDto);
                        // Reads the log uid through getTransLogUid() here, while the other
                        // branches use the TransLogUid property.
                        _TransLogDao.updateTransLog(transLogDto.getServiceTransID(), transLogDto.getTransLogUid(), irpContext.getUserId());

                        break;
                }
            }
            catch (Exception e)
            {
                // The message includes the session context and the log entry, each serialized with
                // SerializationUtil.InvokeMethods, followed by the exception message.
                logger.fatal("Exception in PermitTransLogDto.backOutCommentRelIrpDto()-Data[" +
                    SerializationUtil.InvokeMethods(irpContext) + "," +
                    SerializationUtil.InvokeMethods(transLogDto) + "]" + e.Message, e);

                // Only the finally block sees this value, because the throw on the next line means
                // the method does not return it.
                returnedBackOutTransResult = 3;
                // Wraps the original exception as the inner exception and keeps its message, so
                // callers receive a plain Exception with the cause attached.
                throw new Exception(e.Message, e);
            }
            finally
            {
                // Runs on both the success path and the failure path, logging 0 or 3.
                logger.debug("Ending of PermitTransLogDto.backOutCommentRelIrpDto()" + returnedBackOutTransResult);
            }

            // This line is reached only when no exception occurred, so the value returned is
            // always 0.
            return returnedBackOutTransResult;
        }

        /// <summary>
        /// Backs out one IFTA comment log entry. It takes the same steps as the IRP method for "I"
        /// and "U" entries, including consuming the next tlogDtos entry as the before image and
        /// advancing locTransLogCounter through ref. A "D" entry changes nothing. It returns 0 on
        /// completion, and on failure it logs the context and the entry, then rethrows.
        /// </summary>
        protected int backOutCommentRelIftaDto(SessionContext irpContext, TransLogDto transLogDto, ref int locTransLogCounter)
        {
            string key;
            McsCommentRelIftaDto dbCommentRelIftaDto = new McsCommentRelIftaDto();
            McsCommentRelIftaDto transCommentRelIftaDto = new McsCommentRelIftaDto();

            int returnedBackOutTransResult = 0;

            logger.debug("Entering PermitTransLogDto.backOutCommentRelIftaDto()");

            try
            {
                transCommentRelIftaDto.setObject(transLogDto.getRowImageText());

                int commentNbr = transCommentRelIftaDto.CommentNbr;
                // A comment number of 0 skips the lookup and leaves the freshly constructed DTO as
                // the live-row input to the merge.
                if (commentNbr != 0)
                {
                    dbCommentRelIftaDto = _McsCommentRelIftaDao.getMcsCommentRelIftaDto(commentNbr);
                }

                key = transLogDto.Table_Action_Ind;

                switch (key)
                {
                    case "I":

                        if (transLogDto.Row_Image_Type_Ind == "A")
                        {
                            McsCommentRelIftaDto dummyDto = new McsCommentRelIftaDto();
                            // Passes an empty DTO as the before image, because an inserted row had
                            // no earlier state.
                            bool conflictionFlg = margeCommentRelIftaDto(dbCommentRelIftaDto, transCommentRelIftaDto, dummyDto, new McsCommentRelIftaDto());
                            if (conflictionFlg == true)
                            {
                            }
                            else
                            {
                                // Deletes the IFTA comment row created by the logged insert, keyed
                                // by the logged comment number.
                                _McsCommentRelIftaDao.deleteMcsCommentRelIftaDto(commentNbr);
                                _TransLogDao.updateTransLog(transLogDto.getServiceTransID(), transLogDto.TransLogUid, irpContext.getUserId());
                            }
                        }

                        break;


                    case "U":

                        if (transLogDto.Row_Image_Type_Ind == "A")
                        {
                            // The before image must be the entry directly after this one in
                            // tlogDtos; the counter is incremented first and then used as the
                            // index.
                            TransLogDto transLogDtoBefore = tlogDtos[++locTransLogCounter];

                            McsCommentRelIftaDto transBeforeCommentRelIftaDto = new McsCommentRelIftaDto();
                            transBeforeCommentRelIftaDto.setObject(transLogDtoBefore.getRowImageText());

                            McsCommentRelIftaDto newCommentRelIftaDto = new McsCommentRelIftaDto();
                            bool conflictionFlg = margeCommentRelIftaDto(dbCommentRelIftaDto, transCommentRelIftaDto, transBeforeCommentRelIftaDto, newCommentRelIftaDto);

                            // Restamped after the merge so the current time and session user
                            // replace the merged values. The stamps are set as properties here,
                            // where the IRP method uses setter methods.
                            newCommentRelIftaDto.LastUpdTs = DateTime.Now;
                            newCommentRelIftaDto.LastUpdUserid = irpContext.getUserId();

                            if (conflictionFlg == true)
                            {
                            }
                            else
                            {
                                _McsCommentRelIftaDao.updateMcsCommentRelIftaDto(newCommentRelIftaDto);
                                _TransLogDao.updateTransLog(transLogDto.getServiceTransID(), transLogDto.TransLogUid, irpContext.getUserId());
                                // The consumed before-image entry is marked along with the
                                // after-image entry.
                                _TransLogDao.updateTransLog(transLogDto.getServiceTransID(), transLogDtoBefore.TransLogUid, irpContext.getUserId());
                            }
                        }

                        break;


                    // A deleted IFTA comment is left alone: nothing is inserted, no log entry is
                    // marked, and the method returns 0.
                    case "D":
                        break;
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in PermitTransLogDto.backOutCommentRelIftaDto()-Data[" +
                    SerializationUtil.InvokeMethods(irpContext) + "," +
                    SerializationUtil.InvokeMethods(transLogDto) + "]" + e.Message, e);

                // Seen only by the finally message, because the exception is rethrown.
                returnedBackOutTransResult = 3;
                throw new Exception(e.Message, e);
            }
            finally
            {
                logger.debug("Ending of PermitTransLogDto.backOutCommentRelIftaDto()" + returnedBackOutTransResult);
            }

            return returnedBackOutTransResult;
        }

        /// <summary>
        /// Backs out one FTax comment log entry in the same way as the IFTA method. Inserts are
        /// deleted, and updates are merged from the live row, the after image and the next entry's
        /// before image, then written back. A "D" entry changes nothing, and any failure is logged
        /// and rethrown.
        /// </summary>
        protected int backOutCommentRelFTaxDto(SessionContext irpContext, TransLogDto transLogDto, ref int locTransLogCounter)
        {
            string key;
            McsCommentRelFtaxDto dbCommentRelFtaxDto = new McsCommentRelFtaxDto();
            McsCommentRelFtaxDto transCommentRelFtaxDto = new McsCommentRelFtaxDto();

            int returnedBackOutTransResult = 0;

            logger.debug("Entering PermitTransLogDto.backOutCommentRelFTaxDto()");

            try
            {
                transCommentRelFtaxDto.setObject(transLogDto.getRowImageText());

                int commentNbr = transCommentRelFtaxDto.CommentNbr;
                if (commentNbr != 0)
                {
                    // Skipped when the logged comment number is 0, leaving a default DTO as the
                    // live row.
                    dbCommentRelFtaxDto = _McsCommentRelFtaxDao.getMcsCommentRelFtaxDto(commentNbr);
                }

                key = transLogDto.Table_Action_Ind;

                switch (key)
                {
                    case "I":

                        if (transLogDto.Row_Image_Type_Ind == "A")
                        {
                            McsCommentRelFtaxDto dummyDto = new McsCommentRelFtaxDto();
                            // An empty DTO stands in the before position because an insert has no
                            // earlier row.
                            bool conflictionFlg = margeCommentRelFtaxDto(dbCommentRelFtaxDto, transCommentRelFtaxDto, dummyDto, new McsCommentRelFtaxDto());
                            if (conflictionFlg == true)
                            {
                            }
                            else
                            {
                                // Deletes the FTax comment row by the logged comment number and
                                // then marks the entry.
                                _McsCommentRelFtaxDao.deleteMcsCommentRelFtaxDto(commentNbr);
                                _TransLogDao.updateTransLog(transLogDto.getServiceTransID(), transLogDto.TransLogUid, irpContext.getUserId());
                            }
                        }

                        break;


                    case "U":

                        if (transLogDto.Row_Image_Type_Ind == "A")
                        {
                            // Consumes the next tlogDtos entry as the before image; the caller's
                            // counter is advanced through ref so it sees the entry as used.
                            TransLogDto transLogDtoBefore = tlogDtos[++locTransLogCounter];

                            McsCommentRelFtaxDto transBeforeCommentRelFtaxDto = new McsCommentRelFtaxDto();
                            transBeforeCommentRelFtaxDto.setObject(transLogDtoBefore.getRowImageText());

                            McsCommentRelFtaxDto newCommentRelFtaxDto = new McsCommentRelFtaxDto();
                            bool conflictionFlg = margeCommentRelFtaxDto(dbCommentRelFtaxDto, transCommentRelFtaxDto, transBeforeCommentRelFtaxDto, newCommentRelFtaxDto);

                            // Overwrites the merged timestamp and user id with the current time
                            // and session user before the update.
                            newCommentRelFtaxDto.LastUpdTs = DateTime.Now;
                            newCommentRelFtaxDto.LastUpdUserid = irpContext.getUserId();

                            if (conflictionFlg == true)
                            {
                            }
                            else
                            {
                                _McsCommentRelFtaxDao.updateMcsCommentRelFtaxDto(newCommentRelFtaxDto);
                                _TransLogDao.updateTransLog(transLogDto.getServiceTransID(), transLogDto.TransLogUid, irpContext.getUserId());
                                // The update and both log marks run only when the merge flag is
                                // false.
                                _TransLogDao.updateTransLog(transLogDto.getServiceTransID(), transLogDtoBefore.TransLogUid, irpContext.getUserId());
                            }
                        }

                        break;


                    // No action is taken for a deleted FTax comment.
                    case "D":
                        break;
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in PermitTransLogDto.backOutCommentRelFTaxDto()-Data[" +
                    SerializationUtil.InvokeMethods(irpContext) + "," +
                    SerializationUtil.InvokeMethods(transLogDto) + "]" + e.Message, e);

                returnedBackOutTransResult = 3;
                throw new Exception(e.Message, e);
            }
            finally
            {
                logger.debug("Ending of PermitTransLogDto.backOutCommentRelFTaxDto()" + returnedBackOutTransResult);
            }

            return returnedBackOutTransResult;
        }

        /// <summary>
        /// Backs out one license comment log entry, following the same steps as the IFTA and FTax
        /// methods. Inserts are deleted, and updates are merged and written back after reading the
        /// before image from the next tlogDtos entry. A "D" entry changes nothing. Its log messages
        /// name LicTransLog, while the other methods name PermitTransLogDto.
        /// </summary>
        protected int backOutCommentRelLicDto(SessionContext irpContext, TransLogDto transLogDto, ref int locTransLogCounter)
        {
            string key;
            McsCommentRelLicDto dbCommentRelLicDto = new McsCommentRelLicDto();
            McsCommentRelLicDto transCommentRelLicDto = new McsCommentRelLicDto();

            int returnedBackOutTransResult = 0;

            logger.debug("Entering LicTransLog.backOutCommentRelLicDto()");

            try
            {
                transCommentRelLicDto.setObject(transLogDto.getRowImageText());

                int commentNbr = transCommentRelLicDto.CommentNbr;
                if (commentNbr != 0)
                {
                    // Skipped when the logged comment number is 0, so the merge then sees a
                    // default DTO as the live row.
                    dbCommentRelLicDto = _McsCommentRelLicDao.getMcsCommentRelLicDto(commentNbr);
                }

                key = transLogDto.Table_Action_Ind;

                switch (key)
                {
                    case "I":

                        if (transLogDto.Row_Image_Type_Ind == "A")
                        {
                            McsCommentRelLicDto dummyDto = new McsCommentRelLicDto();
                            // Merges against an empty before image, since an insert has no earlier
                            // row; only the returned flag is used.
                            bool conflictionFlg = margeCommentRelLicDto(dbCommentRelLicDto, transCommentRelLicDto, dummyDto, new McsCommentRelLicDto());
                            if (conflictionFlg == true)
                            {
                            }
                            else
                            {
                                // Removes the license comment row created by the logged insert.
                                _McsCommentRelLicDao.deleteMcsCommentRelLicDto(commentNbr);
                                _TransLogDao.updateTransLog(transLogDto.getServiceTransID(), transLogDto.TransLogUid, irpContext.getUserId());
                            }
                        }

                        break;


                    case "U":

                        if (transLogDto.Row_Image_Type_Ind == "A")
                        {
                            // Requires the before-image entry to sit directly after the current
                            // one in tlogDtos; an index past the end throws into the catch block.
                            TransLogDto transLogDtoBefore = tlogDtos[++locTransLogCounter];

                            McsCommentRelLicDto transBeforeCommentRelLicDto = new McsCommentRelLicDto();
                            transBeforeCommentRelLicDto.setObject(transLogDtoBefore.getRowImageText());

                            McsCommentRelLicDto newCommentRelLicDto = new McsCommentRelLicDto();
                            bool conflictionFlg = margeCommentRelLicDto(dbCommentRelLicDto, transCommentRelLicDto, transBeforeCommentRelLicDto, newCommentRelLicDto);

                            // Applied after the merge so the written row carries the current time
                            // and session user.
                            newCommentRelLicDto.LastUpdTs = DateTime.Now;
                            newCommentRelLicDto.LastUpdUserid = irpContext.getUserId();

                            if (conflictionFlg == true)
                            {
                            }
                            else
                            {
                                _McsCommentRelLicDao.updateMcsCommentRelLicDto(newCommentRelLicDto);
                                _TransLogDao.updateTransLog(transLogDto.getServiceTransID(), transLogDto.TransLogUid, irpContext.getUserId());
                                // Marks the consumed before-image entry as well as the after-image
                                // entry.
                                _TransLogDao.updateTransLog(transLogDto.getServiceTransID(), transLogDtoBefore.TransLogUid, irpContext.getUserId());
                            }
                        }

                        break;


                    // A deleted license comment is not restored, and the method returns 0.
                    case "D":
                        break;
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in LicTransLog.backOutCommentRelLicDto()-Data[" +
                    SerializationUtil.InvokeMethods(irpContext) + "," +
                    SerializationUtil.InvokeMethods(transLogDto) + "]" + e.Message, e);

                // Logged by the finally block only; the method exits by rethrowing.
                returnedBackOutTransResult = 3;
                throw new Exception(e.Message, e);
            }
            finally
            {
                logger.debug("Ending of LicTransLog.backOutCommentRelLicDto()" + returnedBackOutTransResult);
            }

            return returnedBackOutTransResult;
        }

        /// <summary>
        /// Builds a merged license comment row in newDto, taking each field from mergeData over the
        /// live row, the after image and the before image in that order. Beyond the common comment
        /// fields it merges LicID, LicExpCcyy, LicExpMM, AccountNbr and SupNbr. The returned flag
        /// stays false. The merged LastUpdTs and LastUpdUserid are overwritten by the update
        /// caller.
        /// </summary>
        private bool margeCommentRelLicDto(McsCommentRelLicDto dbCommentDto, McsCommentRelLicDto transAfterCommentDto, McsCommentRelLicDto transBeforeCommentDto, McsCommentRelLicDto newDto)
        {
            bool conflictFlg = false;

            newDto.AccountNbr = mergeData(dbCommentDto.AccountNbr, transAfterCommentDto.AccountNbr, transBeforeCommentDto.AccountNbr);
            newDto.ApplicationType = mergeData(dbCommentDto.ApplicationType, transAfterCommentDto.ApplicationType, transBeforeCommentDto.ApplicationType);
            newDto.CommentExpDt = mergeData(dbCommentDto.CommentExpDt, transAfterCommentDto.CommentExpDt, transBeforeCommentDto.CommentExpDt);
            newDto.CommentNbr = mergeData(dbCommentDto.CommentNbr, transAfterCommentDto.CommentNbr, transBeforeCommentDto.CommentNbr);
            newDto.CommentType = mergeData(dbCommentDto.CommentType, transAfterCommentDto.CommentType, transBeforeCommentDto.CommentType);
            newDto.LicID = mergeData(dbCommentDto.LicID, transAfterCommentDto.LicID, transBeforeCommentDto.LicID);
            newDto.LicExpCcyy = mergeData(dbCommentDto.LicExpCcyy, transAfterCommentDto.LicExpCcyy, transBeforeCommentDto.LicExpCcyy);
            newDto.LicExpMM = mergeData(dbCommentDto.LicExpMM, transAfterCommentDto.LicExpMM, transBeforeCommentDto.LicExpMM);
            newDto.LastUpdTs = mergeData(dbCommentDto.LastUpdTs, transAfterCommentDto.LastUpdTs, transBeforeCommentDto.LastUpdTs);
            newDto.LastUpdUserid = mergeData(dbCommentDto.LastUpdUserid, transAfterCommentDto.LastUpdUserid, transBeforeCommentDto.LastUpdUserid);
            newDto.OfficeId = mergeData(dbCommentDto.OfficeId, transAfterCommentDto.OfficeId, transBeforeCommentDto.OfficeId);
            newDto.SupNbr = mergeData(dbCommentDto.SupNbr, transAfterCommentDto.SupNbr, transBeforeCommentDto.SupNbr);
            newDto.WorkStationId = mergeData(dbCommentDto.WorkStationId, transAfterCommentDto.WorkStationId, transBeforeCommentDto.WorkStationId);

            return conflictFlg;
        }

        /// <summary>
        /// Builds a merged FTax comment row in newDto, passing the live row, the after image and
        /// the before image to mergeData for each field in that order. Beyond the common comment
        /// fields it merges AmendNbr, LocNbr, FuelType, ReturnQtr and ReturnYear. The returned flag
        /// is never changed from false.
        /// </summary>
        private bool margeCommentRelFtaxDto(McsCommentRelFtaxDto dbCommentDto, McsCommentRelFtaxDto transAfterCommentDto, McsCommentRelFtaxDto transBeforeCommentDto, McsCommentRelFtaxDto newDto)
        {
            bool conflictFlg = false;

            newDto.AccountNbr = mergeData(dbCommentDto.AccountNbr, transAfterCommentDto.AccountNbr, transBeforeCommentDto.AccountNbr);
            newDto.AmendNbr = mergeData(dbCommentDto.AmendNbr, transAfterCommentDto.AmendNbr, transBeforeCommentDto.AmendNbr);
            newDto.ApplicationType = mergeData(dbCommentDto.ApplicationType, transAfterCommentDto.ApplicationType, transBeforeCommentDto.ApplicationType);
            newDto.CommentExpDt = mergeData(dbCommentDto.CommentExpDt, transAfterCommentDto.CommentExpDt, transBeforeCommentDto.CommentExpDt);
            newDto.CommentNbr = mergeData(dbCommentDto.CommentNbr, transAfterCommentDto.CommentNbr, transBeforeCommentDto.CommentNbr);
            newDto.CommentType = mergeData(dbCommentDto.CommentType, transAfterCommentDto.CommentType, transBeforeCommentDto.CommentType);
            newDto.LocNbr = mergeData(dbCommentDto.LocNbr, transAfterCommentDto.LocNbr, transBeforeCommentDto.LocNbr);
            newDto.FuelType = mergeData(dbCommentDto.FuelType, transAfterCommentDto.FuelType, transBeforeCommentDto.FuelType);
            newDto.LastUpdTs = mergeData(dbCommentDto.LastUpdTs, transAfterCommentDto.LastUpdTs, transBeforeCommentDto.LastUpdTs);
            newDto.LastUpdUserid = mergeData(dbCommentDto.LastUpdUserid, transAfterCommentDto.LastUpdUserid, transBeforeCommentDto.LastUpdUserid);
            newDto.OfficeId = mergeData(dbCommentDto.OfficeId, transAfterCommentDto.OfficeId, transBeforeCommentDto.OfficeId);
            newDto.ReturnQtr = mergeData(dbCommentDto.ReturnQtr, transAfterCommentDto.ReturnQtr, transBeforeCommentDto.ReturnQtr);
            newDto.ReturnYear = mergeData(dbCommentDto.ReturnYear, transAfterCommentDto.ReturnYear, transBeforeCommentDto.ReturnYear);
            newDto.SupNbr = mergeData(dbCommentDto.SupNbr, transAfterCommentDto.SupNbr, transBeforeCommentDto.SupNbr);
            newDto.WorkStationId = mergeData(dbCommentDto.WorkStationId, transAfterCommentDto.WorkStationId, transBeforeCommentDto.WorkStationId);

            return conflictFlg;
        }

        /// <summary>
        /// Builds a merged IRP comment row in newDto through mergeData, using the live row, the
        /// after image and the before image in that order. Beyond the common comment fields it
        /// merges FlNbr, FlExpCcyy, FlExpMm, WeightGroupNbr and VehId. No OfficeId is merged here,
        /// unlike the other three kinds. The comment number is read through getCommentNbr(), and
        /// the returned flag stays false.
        /// </summary>
        private bool margeCommentRelIrpDto(McsCommentRelIrpDto dbCommentDto, McsCommentRelIrpDto transAfterCommentDto, McsCommentRelIrpDto transBeforeCommentDto, McsCommentRelIrpDto newDto)
        {
            bool conflictFlg = false;

            newDto.CommentNbr = mergeData(dbCommentDto.getCommentNbr(), transAfterCommentDto.getCommentNbr(), transBeforeCommentDto.getCommentNbr());
            newDto.AccountNbr = mergeData(dbCommentDto.AccountNbr, transAfterCommentDto.AccountNbr, transBeforeCommentDto.AccountNbr);
            newDto.FlNbr = mergeData(dbCommentDto.FlNbr, transAfterCommentDto.FlNbr, transBeforeCommentDto.FlNbr);
            newDto.FlExpCcyy = mergeData(dbCommentDto.FlExpCcyy, transAfterCommentDto.FlExpCcyy, transBeforeCommentDto.FlExpCcyy);
            newDto.FlExpMm = mergeData(dbCommentDto.FlExpMm, transAfterCommentDto.FlExpMm, transBeforeCommentDto.FlExpMm);
            newDto.SupNbr = mergeData(dbCommentDto.SupNbr, transAfterCommentDto.SupNbr, transBeforeCommentDto.SupNbr);
            newDto.WeightGroupNbr = mergeData(dbCommentDto.WeightGroupNbr, transAfterCommentDto.WeightGroupNbr, transBeforeCommentDto.WeightGroupNbr);
            newDto.VehId = mergeData(dbCommentDto.VehId, transAfterCommentDto.VehId, transBeforeCommentDto.VehId);
            newDto.CommentType = mergeData(dbCommentDto.CommentType, transAfterCommentDto.CommentType, transBeforeCommentDto.CommentType);
            newDto.ApplicationType = mergeData(dbCommentDto.ApplicationType, transAfterCommentDto.ApplicationType, transBeforeCommentDto.ApplicationType);
            newDto.CommentExpDt = mergeData(dbCommentDto.CommentExpDt, transAfterCommentDto.CommentExpDt, transBeforeCommentDto.CommentExpDt);
            newDto.LastUpdTs = mergeData(dbCommentDto.LastUpdTs, transAfterCommentDto.LastUpdTs, transBeforeCommentDto.LastUpdTs);
            newDto.LastUpdUserid = mergeData(dbCommentDto.LastUpdUserid, transAfterCommentDto.LastUpdUserid, transBeforeCommentDto.LastUpdUserid);
            newDto.WorkStationId = mergeData(dbCommentDto.WorkStationId, transAfterCommentDto.WorkStationId, transBeforeCommentDto.WorkStationId);

            return conflictFlg;
        }


        /// <summary>
        /// Builds a merged IFTA comment row in newDto, calling mergeData per field with the live
        /// row, the after image and the before image in that order. Beyond the common comment
        /// fields it merges AmendNbr, FlNbr, FlExpCcyy, FuelType, ReturnQtr and ReturnYear. The
        /// returned flag is never set to true here.
        /// </summary>
        private bool margeCommentRelIftaDto(McsCommentRelIftaDto dbCommentDto, McsCommentRelIftaDto transAfterCommentDto, McsCommentRelIftaDto transBeforeCommentDto, McsCommentRelIftaDto newDto)
        {
            bool conflictFlg = false;

            newDto.AccountNbr = mergeData(dbCommentDto.AccountNbr, transAfterCommentDto.AccountNbr, transBeforeCommentDto.AccountNbr);
            newDto.AmendNbr = mergeData(dbCommentDto.AmendNbr, transAfterCommentDto.AmendNbr, transBeforeCommentDto.AmendNbr);
            newDto.ApplicationType = mergeData(dbCommentDto.ApplicationType, transAfterCommentDto.ApplicationType, transBeforeCommentDto.ApplicationType);
            newDto.CommentExpDt = mergeData(dbCommentDto.CommentExpDt, transAfterCommentDto.CommentExpDt, transBeforeCommentDto.CommentExpDt);
            newDto.CommentNbr = mergeData(dbCommentDto.CommentNbr, transAfterCommentDto.CommentNbr, transBeforeCommentDto.CommentNbr);
            newDto.CommentType = mergeData(dbCommentDto.CommentType, transAfterCommentDto.CommentType, transBeforeCommentDto.CommentType);
            newDto.FlExpCcyy = mergeData(dbCommentDto.FlExpCcyy, transAfterCommentDto.FlExpCcyy, transBeforeCommentDto.FlExpCcyy);
            newDto.FlNbr = mergeData(dbCommentDto.FlNbr, transAfterCommentDto.FlNbr, transBeforeCommentDto.FlNbr);
            newDto.FuelType = mergeData(dbCommentDto.FuelType, transAfterCommentDto.FuelType, transBeforeCommentDto.FuelType);
            newDto.LastUpdTs = mergeData(dbCommentDto.LastUpdTs, transAfterCommentDto.LastUpdTs, transBeforeCommentDto.LastUpdTs);
            newDto.LastUpdUserid = mergeData(dbCommentDto.LastUpdUserid, transAfterCommentDto.LastUpdUserid, transBeforeCommentDto.LastUpdUserid);
            newDto.OfficeId = mergeData(dbCommentDto.OfficeId, transAfterCommentDto.OfficeId, transBeforeCommentDto.OfficeId);
            newDto.ReturnQtr = mergeData(dbCommentDto.ReturnQtr, transAfterCommentDto.ReturnQtr, transBeforeCommentDto.ReturnQtr);
            newDto.ReturnYear = mergeData(dbCommentDto.ReturnYear, transAfterCommentDto.ReturnYear, transBeforeCommentDto.ReturnYear);
            newDto.SupNbr = mergeData(dbCommentDto.SupNbr, transAfterCommentDto.SupNbr, transBeforeCommentDto.SupNbr);
            newDto.WorkStationId = mergeData(dbCommentDto.WorkStationId, transAfterCommentDto.WorkStationId, transBeforeCommentDto.WorkStationId);

            return conflictFlg;
        }
    }
}
