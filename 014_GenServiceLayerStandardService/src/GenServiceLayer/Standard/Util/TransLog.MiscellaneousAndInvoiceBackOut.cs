/*
 * Undoes logged database changes for miscellaneous, miscellaneous fee, service transaction fee and
 * invoice rows, one transaction log entry at a time. Each backOut method loads the row image
 * stored in a log entry, reads the current row by that image's key, and then acts on the entry's
 * action indicator. For an insert it deletes the row, for an update it rebuilds the row from a
 * field-by-field mergeData call over the database, logged and paired images, and for a delete it
 * reinserts the logged image. Each completed write is followed by _TransLogDao.updateTransLog on
 * every log entry it used, and the update case uses two consecutive entries of tlogDtos, advancing
 * the caller's counter through its ref parameter. The methods return 0 when work is done or
 * skipped and 1 when a merge reports a conflict, and they wrap and rethrow any exception with the
 * method name.
 */
using System;
using Utility.Standard.Dto;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;
using GenDataLayer.Standard.Dao;


namespace GenServiceLayer.Standard.Util
{
	/// <summary>
	/// TransLog contains all of the service layer methods related to operations on TransLog dto objects in the database.
	/// </summary>
	public partial class TransLog
	{
        // Miscellaneous
        public int backOutMiscellaneous(SessionContext irpContext,
                                TransLogDto transLogDto,
                                ref int locTransLogCounter)
        {
            // Backs out one log entry for a miscellaneous row. The ref counter is the caller's
            // position in tlogDtos, and only the update case moves it, by exactly one, so the
            // caller can step past the paired entry read here. Returns 0 after a completed or
            // skipped back-out, and 1 only if the insert case's merge returns true.
            char tableActionInd;
            // Filled from the current log entry's image, whatever its type. It supplies the lookup
            // key, is passed as the transAfter argument of mergeMiscellaneous, and in the D case
            // is reinserted unchanged.
            McsMiscellaneousDto beforeMcsMiscellaneousDto = new McsMiscellaneousDto();
            // Replaced by the row read back from the database, so the instance created here is
            // never used.
            McsMiscellaneousDto dbMcsMiscellaneousDto = new McsMiscellaneousDto();

            int returnCd = 0;
            logger.debug("Entering TransLog.backOutMiscellaneous()");

            try
            {
                // The key fields read on the next line come from this parsed image, so setObject
                // must run before the lookup.
                beforeMcsMiscellaneousDto.setObject(transLogDto.getRowImageText());
                // The current row is looked up by the account, invoice and session numbers of the
                // logged image, each converted to a string for the DAO.
                dbMcsMiscellaneousDto = _McsMiscellaneousDao.getMcsMiscellaneousDto(beforeMcsMiscellaneousDto.AccountNbr.ToString(), beforeMcsMiscellaneousDto.InvoiceNbr.ToString(), beforeMcsMiscellaneousDto.SessionNbr.ToString());
                // Only the first character of the action indicator selects the case, and an empty
                // indicator throws and is wrapped by the catch. Any value other than I, U or D
                // falls through the switch with no change and returns 0.
                tableActionInd = transLogDto.getTableActionInd()[0];

                switch (tableActionInd)
                {
                    // An insert is undone only from its 'A' entry; any other image type leaves the
                    // row alone and returns 0.
                    case 'I':
                        if (transLogDto.getRowImageTyeInd()[0] == 'A')
                        {
                            bool dataMatch = false;
                            McsMiscellaneousDto trashDto = new McsMiscellaneousDto();
                            // The logged image goes in as the after argument, an empty dto as the
                            // before argument, and a throwaway dto receives the merged fields.
                            // mergeMiscellaneous returns false on every path, so the delete and
                            // the log update run whenever this branch is reached.
                            if (mergeMiscellaneous(dbMcsMiscellaneousDto, beforeMcsMiscellaneousDto, new McsMiscellaneousDto(), trashDto) == false)
                            {
                                // The delete key is taken from the database row that was fetched
                                // by the logged image's key.
                                _McsMiscellaneousDao.deleteMcsMiscellaneousDto(dbMcsMiscellaneousDto.AccountNbr.ToString(), dbMcsMiscellaneousDto.InvoiceNbr.ToString(), dbMcsMiscellaneousDto.SessionNbr.ToString());
                                // Marks this log entry as backed out, recording the session user
                                // as the updater; it runs only after the delete has succeeded.
                                _TransLogDao.updateTransLog(transLogDto.getServiceTransID(), transLogDto.getTransLogUid(), irpContext.getUserId());
                                dataMatch = true;
                            }

                            // In this case dataMatch true means the back-out was applied, so
                            // leaving it false is what yields code 1.
                            if (dataMatch == false)
                            {
                                returnCd = 1; 
                            }
                        }
                        break;
                    // An update is undone only from its 'A' entry, which must be immediately
                    // followed in tlogDtos by its paired entry. That paired entry is read and
                    // marked here rather than handled on its own.
                    case 'U':
                        if (transLogDto.getRowImageTyeInd()[0] == 'A')
                        {
                            // Pre-increment moves the shared counter before indexing: with the
                            // counter at 5, this reads entry 6 and leaves the caller's counter at
                            // 6. An entry must exist at the next position.
                            TransLogDto bienTLog = tlogDtos[++locTransLogCounter];
                            McsMiscellaneousDto bienDto = new McsMiscellaneousDto();
                            bienDto.setObject(bienTLog.getRowImageText());
                            McsMiscellaneousDto newMcsMiscellaneousDto = new McsMiscellaneousDto();
                            // Merges from the database row, the 'A' image and the paired image
                            // into newMcsMiscellaneousDto. Because the result is false on every
                            // path, the update below runs whenever this branch is reached.
                            bool dataMatch = mergeMiscellaneous(dbMcsMiscellaneousDto, beforeMcsMiscellaneousDto, bienDto, newMcsMiscellaneousDto);
                            // The audit columns are set after the merge, so whatever mergeData
                            // chose for LastUpdTs and LastUpdUserid is replaced by the current
                            // local time and the session user.
                            newMcsMiscellaneousDto.LastUpdTs = System.DateTime.Now;
                            newMcsMiscellaneousDto.LastUpdUserid = irpContext.getUserId();
                            if (!dataMatch)
                            {
                                // Writes the merged row first, so if the write throws, neither log
                                // entry is marked.
                                _McsMiscellaneousDao.updateMcsMiscellaneousDto(newMcsMiscellaneousDto);
                                // Both the 'A' entry and its paired entry are marked, since both
                                // were consumed by this one back-out.
                                _TransLogDao.updateTransLog(transLogDto.getServiceTransID(), transLogDto.TransLogUid, irpContext.getUserId());
                                _TransLogDao.updateTransLog(transLogDto.getServiceTransID(), bienTLog.TransLogUid, irpContext.getUserId());
                            }
                        }
                        break;
                    // A delete is undone from its 'B' entry by reinserting the logged image as it
                    // stands; the row read from the database plays no part here.
                    case 'D':
                        if (transLogDto.getRowImageTyeInd()[0] == 'B')
                        {
                            _McsMiscellaneousDao.insertMcsMiscellaneousDto(beforeMcsMiscellaneousDto);
                            _TransLogDao.updateTransLog(transLogDto.getServiceTransID(), transLogDto.getTransLogUid(), irpContext.getUserId());
                        }
                        break;
                }

            }
            catch (Exception ex)
            {
                // Logs the full exception text at fatal level, then wraps it with the method name
                // and rethrows it, keeping the original as InnerException so callers see the error
                // instead of a return code.
                logger.fatal("Error While Back Out Sales Tax Details Back Out TransLog.backOutMiscellaneous():" + ex);
                returnCd = 4;
                throw new Exception("Exception in TransLog.backOutMiscellaneous() :" + ex.Message, ex);
            }
            logger.debug("Exiting TransLog.backOutMiscellaneous()");
            return returnCd;
        }

        /// <summary>
        /// Builds newmiscellaneous by passing each field's database, after and before values to
        /// mergeData, in that order. If the database row or the after image is null, no field is
        /// copied and newmiscellaneous keeps its constructed values. Nothing sets the returned
        /// flag, so the result is false in every case, which the caller treats as no conflict.
        /// </summary>
        public bool mergeMiscellaneous(McsMiscellaneousDto dbmiscellaneousDto,
                   McsMiscellaneousDto transAftermiscellaneous,
                   McsMiscellaneousDto transBeforemiscellaneous,
                   McsMiscellaneousDto newmiscellaneous)
        {
            bool dataMatch = false;
            if (dbmiscellaneousDto != null && transAftermiscellaneous != null)
            {
                // Audit and key columns are merged the same way as data columns; the update caller
                // later overwrites only LastUpdTs and LastUpdUserid.
                newmiscellaneous.CreateTs = mergeData(dbmiscellaneousDto.CreateTs, transAftermiscellaneous.CreateTs, transBeforemiscellaneous.CreateTs);
                newmiscellaneous.CreateUserid = mergeData(dbmiscellaneousDto.CreateUserid, transAftermiscellaneous.CreateUserid, transBeforemiscellaneous.CreateUserid);
                newmiscellaneous.LastUpdTs = mergeData(dbmiscellaneousDto.LastUpdTs, transAftermiscellaneous.LastUpdTs, transBeforemiscellaneous.LastUpdTs);
                newmiscellaneous.LastUpdUserid = mergeData(dbmiscellaneousDto.LastUpdUserid, transAftermiscellaneous.LastUpdUserid, transBeforemiscellaneous.LastUpdUserid);
                newmiscellaneous.OfficeId = mergeData(dbmiscellaneousDto.OfficeId, transAftermiscellaneous.OfficeId, transBeforemiscellaneous.OfficeId);
                newmiscellaneous.AccountNbr = mergeData(dbmiscellaneousDto.AccountNbr, transAftermiscellaneous.AccountNbr, transBeforemiscellaneous.AccountNbr);
                newmiscellaneous.InvoiceNbr = mergeData(dbmiscellaneousDto.InvoiceNbr, transAftermiscellaneous.InvoiceNbr, transBeforemiscellaneous.InvoiceNbr);
                newmiscellaneous.SessionNbr = mergeData(dbmiscellaneousDto.SessionNbr, transAftermiscellaneous.SessionNbr, transBeforemiscellaneous.SessionNbr);
                
            }
            return dataMatch;
        }

        // MiscellaneousFee

        public int backOutMiscellaneousFee(SessionContext irpContext,
                                TransLogDto transLogDto,
                                ref int locTransLogCounter)
        {
            // Applies the same insert, update and delete back-out as backOutMiscellaneous to
            // miscellaneous fee rows. These rows are keyed by account number, session number and
            // service fee type rather than by invoice.
            char tableActionInd;
            McsMiscellaneousFeeDto beforeMcsMiscellaneousFeeDto = new McsMiscellaneousFeeDto();
            McsMiscellaneousFeeDto dbMcsMiscellaneousFeeDto = new McsMiscellaneousFeeDto();

            int returnCd = 0;
            logger.debug("Entering TransLog.backOutMiscellaneousFee()");

            try
            {
                beforeMcsMiscellaneousFeeDto.setObject(transLogDto.getRowImageText());
                // The DAO takes the key in the order account, session, fee type, and the delete
                // call below passes its values in the same order.
                dbMcsMiscellaneousFeeDto = _McsMiscellaneousFeeDao.getMcsMiscellaneousFeeDto(beforeMcsMiscellaneousFeeDto.AccountNbr.ToString(), beforeMcsMiscellaneousFeeDto.SessionNbr.ToString(),  beforeMcsMiscellaneousFeeDto.SrvcFeeType.ToString());
                tableActionInd = transLogDto.getTableActionInd()[0];

                switch (tableActionInd)
                {
                    case 'I':
                        if (transLogDto.getRowImageTyeInd()[0] == 'A')
                        {
                            bool dataMatch = false;
                            McsMiscellaneousFeeDto trashDto = new McsMiscellaneousFeeDto();
                            // mergeMiscellaneousFee returns false on every path, so an 'A' insert
                            // entry always leads to the delete, and returnCd stays 0 unless an
                            // exception is thrown.
                            if (mergeMiscellaneousFee(dbMcsMiscellaneousFeeDto, beforeMcsMiscellaneousFeeDto, new McsMiscellaneousFeeDto(), trashDto) == false)
                            {
                                _McsMiscellaneousFeeDao.deleteMcsMiscellaneousFeeDto(dbMcsMiscellaneousFeeDto.AccountNbr.ToString(), dbMcsMiscellaneousFeeDto.SessionNbr.ToString(), dbMcsMiscellaneousFeeDto.SrvcFeeType.ToString());
                                _TransLogDao.updateTransLog(transLogDto.getServiceTransID(), transLogDto.getTransLogUid(), irpContext.getUserId());
                                dataMatch = true;
                            }

                            if (dataMatch == false)
                            {
                                returnCd = 1;
                            }
                        }
                        break;
                    case 'U':
                        if (transLogDto.getRowImageTyeInd()[0] == 'A')
                        {
                            // Advances the caller's counter to the paired entry, whose image
                            // becomes the third input of the merge. With the counter at 5, entry 6
                            // is read and the counter ends at 6.
                            TransLogDto bienTLog = tlogDtos[++locTransLogCounter];
                            McsMiscellaneousFeeDto bienDto = new McsMiscellaneousFeeDto();
                            bienDto.setObject(bienTLog.getRowImageText());
                            McsMiscellaneousFeeDto newMcsMiscellaneousFeeDto = new McsMiscellaneousFeeDto();
                            // The paired image is the argument whose null check guards this merge.
                            // Since it was just constructed, a non-null database row yields a
                            // filled newMcsMiscellaneousFeeDto.
                            bool dataMatch = mergeMiscellaneousFee(dbMcsMiscellaneousFeeDto, beforeMcsMiscellaneousFeeDto, bienDto, newMcsMiscellaneousFeeDto);
                            // Audit values set here take precedence over the merged ones and are
                            // written along with the merged fee fields.
                            newMcsMiscellaneousFeeDto.LastUpdTs = System.DateTime.Now;
                            newMcsMiscellaneousFeeDto.LastUpdUserid = irpContext.getUserId();
                            if (!dataMatch)
                            {
                                // The two log entries are marked only after this write succeeds.
                                _McsMiscellaneousFeeDao.updateMcsMiscellaneousFeeDto(newMcsMiscellaneousFeeDto);
                                _TransLogDao.updateTransLog(transLogDto.getServiceTransID(), transLogDto.TransLogUid, irpContext.getUserId());
                                _TransLogDao.updateTransLog(transLogDto.getServiceTransID(), bienTLog.TransLogUid, irpContext.getUserId());
                            }
                        }
                        break;
                    case 'D':
                        // A deleted fee row is restored by inserting its logged 'B' image
                        // unchanged.
                        if (transLogDto.getRowImageTyeInd()[0] == 'B')
                        {
                            _McsMiscellaneousFeeDao.insertMcsMiscellaneousFeeDto(beforeMcsMiscellaneousFeeDto);
                            _TransLogDao.updateTransLog(transLogDto.getServiceTransID(), transLogDto.getTransLogUid(), irpContext.getUserId());
                        }
                        break;
                }

            }
            catch (Exception ex)
            {
                // Logs at fatal level and rethrows the wrapped exception, keeping the original as
                // InnerException.
                logger.fatal("Error While Back Out Sales Tax Details Back Out TransLog.backOutMiscellaneousFee():" + ex);
                returnCd = 4;
                throw new Exception("Exception in TransLog.backOutMiscellaneousFee() :" + ex.Message, ex);
            }
            logger.debug("Exiting TransLog.backOutMiscellaneousFee()");
            return returnCd;
        }

        /// <summary>
        /// Unlike mergeMiscellaneous, the guard tests the database row and the before image, so the
        /// after image must not be null when the guard passes. Quantity, SrvcFeeAmt and SrvcFeeType
        /// are merged along with the audit and key columns. Nothing sets dataMatch, so false is
        /// returned on every path.
        /// </summary>
        public bool mergeMiscellaneousFee(McsMiscellaneousFeeDto dbmiscellaneousfeeDto,
                        McsMiscellaneousFeeDto transAftermiscellaneousfee,
                        McsMiscellaneousFeeDto transBeforemiscellaneousfee,
                        McsMiscellaneousFeeDto newmiscellaneousfee)
        {
            bool dataMatch = false;
            if (dbmiscellaneousfeeDto != null && transBeforemiscellaneousfee != null)
            {
                newmiscellaneousfee.CreateTs = mergeData(dbmiscellaneousfeeDto.CreateTs, transAftermiscellaneousfee.CreateTs, transBeforemiscellaneousfee.CreateTs);
                newmiscellaneousfee.CreateUserid = mergeData(dbmiscellaneousfeeDto.CreateUserid, transAftermiscellaneousfee.CreateUserid, transBeforemiscellaneousfee.CreateUserid);
                newmiscellaneousfee.LastUpdTs = mergeData(dbmiscellaneousfeeDto.LastUpdTs, transAftermiscellaneousfee.LastUpdTs, transBeforemiscellaneousfee.LastUpdTs);
                newmiscellaneousfee.LastUpdUserid = mergeData(dbmiscellaneousfeeDto.LastUpdUserid, transAftermiscellaneousfee.LastUpdUserid, transBeforemiscellaneousfee.LastUpdUserid);
                newmiscellaneousfee.OfficeId = mergeData(dbmiscellaneousfeeDto.OfficeId, transAftermiscellaneousfee.OfficeId, transBeforemiscellaneousfee.OfficeId);
                newmiscellaneousfee.AccountNbr = mergeData(dbmiscellaneousfeeDto.AccountNbr, transAftermiscellaneousfee.AccountNbr, transBeforemiscellaneousfee.AccountNbr);
                newmiscellaneousfee.Quantity = mergeData(dbmiscellaneousfeeDto.Quantity, transAftermiscellaneousfee.Quantity, transBeforemiscellaneousfee.Quantity);
                newmiscellaneousfee.SrvcFeeAmt = mergeData(dbmiscellaneousfeeDto.SrvcFeeAmt, transAftermiscellaneousfee.SrvcFeeAmt, transBeforemiscellaneousfee.SrvcFeeAmt);
                newmiscellaneousfee.SrvcFeeType = mergeData(dbmiscellaneousfeeDto.SrvcFeeType, transAftermiscellaneousfee.SrvcFeeType, transBeforemiscellaneousfee.SrvcFeeType);
                newmiscellaneousfee.SessionNbr = mergeData(dbmiscellaneousfeeDto.SessionNbr, transAftermiscellaneousfee.SessionNbr, transBeforemiscellaneousfee.SessionNbr);

            }
            return dataMatch;
        }

        // MvSrvcTransFee
        public int backOutMvSrvcTransFee(SessionContext irpContext,
                               TransLogDto transLogDto,
                               ref int locTransLogCounter)
        {
            // Back-out for service transaction fee rows, keyed by fee name and service transaction
            // id. Both key values are passed to the DAO as they are, with no ToString conversion.
            char tableActionInd;
            MvSrvcTransFeeDto beforeMvSrvcTransFeeDto = new MvSrvcTransFeeDto();
            MvSrvcTransFeeDto dbMvSrvcTransFeeDto = new MvSrvcTransFeeDto();

            int returnCd = 0;
            logger.debug("Entering TransLog.backOutMvSrvcTransFee()");

            try
            {
                beforeMvSrvcTransFeeDto.setObject(transLogDto.getRowImageText());
                // The lookup uses the fee name and transaction id from the logged image, and the
                // delete below uses the same pair taken from the database row.
                dbMvSrvcTransFeeDto = _MvSrvcTransFeeDao.getMvSrvcTransFeeDto(beforeMvSrvcTransFeeDto.SrvcTransFeeNm, beforeMvSrvcTransFeeDto.SrvcTransId);
                tableActionInd = transLogDto.getTableActionInd()[0];

                switch (tableActionInd)
                {
                    case 'I':
                        if (transLogDto.getRowImageTyeInd()[0] == 'A')
                        {
                            bool dataMatch = false;
                            MvSrvcTransFeeDto trashDto = new MvSrvcTransFeeDto();
                            // mergeMvSrvcTransFee returns false on every path, so this branch
                            // always deletes the row and marks the entry.
                            if (mergeMvSrvcTransFee(dbMvSrvcTransFeeDto, beforeMvSrvcTransFeeDto, new MvSrvcTransFeeDto(), trashDto) == false)
                            {
                                _MvSrvcTransFeeDao.deleteMvSrvcTransFeeDto(dbMvSrvcTransFeeDto.SrvcTransFeeNm, dbMvSrvcTransFeeDto.SrvcTransId);
                                _TransLogDao.updateTransLog(transLogDto.getServiceTransID(), transLogDto.getTransLogUid(), irpContext.getUserId());
                                dataMatch = true;
                            }

                            if (dataMatch == false)
                            {
                                returnCd = 1; 
                            }
                        }
                        break;
                    case 'U':
                        if (transLogDto.getRowImageTyeInd()[0] == 'A')
                        {
                            // Advances the caller's counter by one so that the paired entry is
                            // used here and stepped over by the caller.
                            TransLogDto bienTLog = tlogDtos[++locTransLogCounter];
                            MvSrvcTransFeeDto bienDto = new MvSrvcTransFeeDto();
                            bienDto.setObject(bienTLog.getRowImageText());
                            MvSrvcTransFeeDto newMvSrvcTransFeeDto = new MvSrvcTransFeeDto();
                            // The database row, the 'A' image and the paired image feed every fee
                            // field into newMvSrvcTransFeeDto.
                            bool dataMatch = mergeMvSrvcTransFee(dbMvSrvcTransFeeDto, beforeMvSrvcTransFeeDto, bienDto, newMvSrvcTransFeeDto);
                            // The current time and the session user overwrite the merged audit
                            // columns before the write.
                            newMvSrvcTransFeeDto.LastUpdTs = System.DateTime.Now;
                            newMvSrvcTransFeeDto.LastUpdUserid = irpContext.getUserId();
                            if (!dataMatch)
                            {
                                // Both log entries are marked only after the row update succeeds.
                                _MvSrvcTransFeeDao.updateMvSrvcTransFeeDto(newMvSrvcTransFeeDto);
                                _TransLogDao.updateTransLog(transLogDto.getServiceTransID(), transLogDto.TransLogUid, irpContext.getUserId());
                                _TransLogDao.updateTransLog(transLogDto.getServiceTransID(), bienTLog.TransLogUid, irpContext.getUserId());
                            }
                        }
                        break;
                    case 'D':
                        if (transLogDto.getRowImageTyeInd()[0] == 'B')
                        {
                            // Restores a deleted service transaction fee row from its logged 'B'
                            // image.
                            _MvSrvcTransFeeDao.insertMvSrvcTransFeeDto(beforeMvSrvcTransFeeDto);
                            _TransLogDao.updateTransLog(transLogDto.getServiceTransID(), transLogDto.getTransLogUid(), irpContext.getUserId());
                        }
                        break;
                }

            }
            catch (Exception ex)
            {
                // Logs at fatal level and rethrows the wrapped exception, keeping the original as
                // InnerException.
                logger.fatal("Error While Back Out Sales Tax Details Back Out TransLog.backOutMvSrvcTransFee():" + ex);
                returnCd = 4;
                throw new Exception("Exception in TransLog.backOutMvSrvcTransFee() :" + ex.Message, ex);
            }
            logger.debug("Exiting TransLog.backOutMvSrvcTransFee()");
            return returnCd;
        }

        /// <summary>
        /// The guard tests the database row and the after image, so the before image must not be
        /// null when the guard passes. In both calling cases it is either a freshly constructed dto
        /// or the paired image. Every field, including OverF, OrAmt, OrAuth and the GL code, goes
        /// through mergeData, and false is returned on every path.
        /// </summary>
        public bool mergeMvSrvcTransFee(MvSrvcTransFeeDto dbMvSrvcTransFee,
                                                MvSrvcTransFeeDto transAfterMvSrvcTransFee,
                                                MvSrvcTransFeeDto transBeforeMvSrvcTransFee,
                                                MvSrvcTransFeeDto newMvSrvcTransFee)
        {
            bool dataMatch = false;
            if (dbMvSrvcTransFee != null && transAfterMvSrvcTransFee != null)
            {
                newMvSrvcTransFee.CreateTs = mergeData(dbMvSrvcTransFee.CreateTs, transAfterMvSrvcTransFee.CreateTs, transBeforeMvSrvcTransFee.CreateTs);
                newMvSrvcTransFee.CreateUserid = mergeData(dbMvSrvcTransFee.CreateUserid, transAfterMvSrvcTransFee.CreateUserid, transBeforeMvSrvcTransFee.CreateUserid);
                newMvSrvcTransFee.LastUpdTs = mergeData(dbMvSrvcTransFee.LastUpdTs, transAfterMvSrvcTransFee.LastUpdTs, transBeforeMvSrvcTransFee.LastUpdTs);
                newMvSrvcTransFee.LastUpdUserid = mergeData(dbMvSrvcTransFee.LastUpdUserid, transAfterMvSrvcTransFee.LastUpdUserid, transBeforeMvSrvcTransFee.LastUpdUserid);
                newMvSrvcTransFee.OfficeId = mergeData(dbMvSrvcTransFee.OfficeId, transAfterMvSrvcTransFee.OfficeId, transBeforeMvSrvcTransFee.OfficeId);
                newMvSrvcTransFee.OrAmt = mergeData(dbMvSrvcTransFee.OrAmt, transAfterMvSrvcTransFee.OrAmt, transBeforeMvSrvcTransFee.OrAmt);
                newMvSrvcTransFee.OrAuth = mergeData(dbMvSrvcTransFee.OrAuth, transAfterMvSrvcTransFee.OrAuth, transBeforeMvSrvcTransFee.OrAuth);
                newMvSrvcTransFee.OverF = mergeData(dbMvSrvcTransFee.OverF, transAfterMvSrvcTransFee.OverF, transBeforeMvSrvcTransFee.OverF);
                newMvSrvcTransFee.SrvcFeeAmt = mergeData(dbMvSrvcTransFee.SrvcFeeAmt, transAfterMvSrvcTransFee.SrvcFeeAmt, transBeforeMvSrvcTransFee.SrvcFeeAmt);
                newMvSrvcTransFee.SrvcTransDt = mergeData(dbMvSrvcTransFee.SrvcTransDt, transAfterMvSrvcTransFee.SrvcTransDt, transBeforeMvSrvcTransFee.SrvcTransDt);
                newMvSrvcTransFee.SrvcTransFeeNm = mergeData(dbMvSrvcTransFee.SrvcTransFeeNm, transAfterMvSrvcTransFee.SrvcTransFeeNm, transBeforeMvSrvcTransFee.SrvcTransFeeNm);
                newMvSrvcTransFee.SrvcTransFeeType = mergeData(dbMvSrvcTransFee.SrvcTransFeeType, transAfterMvSrvcTransFee.SrvcTransFeeType, transBeforeMvSrvcTransFee.SrvcTransFeeType);
                newMvSrvcTransFee.SrvcTransGlCd = mergeData(dbMvSrvcTransFee.SrvcTransGlCd, transAfterMvSrvcTransFee.SrvcTransGlCd, transBeforeMvSrvcTransFee.SrvcTransGlCd);
                newMvSrvcTransFee.SrvcTransId = mergeData(dbMvSrvcTransFee.SrvcTransId, transAfterMvSrvcTransFee.SrvcTransId, transBeforeMvSrvcTransFee.SrvcTransId);
                newMvSrvcTransFee.WorkstationId = mergeData(dbMvSrvcTransFee.WorkstationId, transAfterMvSrvcTransFee.WorkstationId, transBeforeMvSrvcTransFee.WorkstationId);
            }
            return dataMatch;
        }

        //ENTINvoice

        protected bool mergeEntInvoiceDto(
                EntInvoiceDto dbEntInvoiceDto,
                EntInvoiceDto transAfterEnvoiceDto,
                EntInvoiceDto transBeforeInvoiceDto,
                EntInvoiceDto newDto)
        {

            // Unlike the other merges, this one has no null guard, so all four dtos must be
            // non-null. Its flag does carry a result: it is true when the invoice numbers of the
            // database row and the after image differ under StringUtil.isEqual. For example, a
            // database invoice of 1001 against an image of 1002 returns true, and the merged
            // fields are still written into newDto.
            bool dataMatch = false;
            string keyValue = "";

            //accountNo
            newDto.setAccountNo(mergeData(
               dbEntInvoiceDto.getAccountNo(),
               transAfterEnvoiceDto.getAccountNo(),
               transBeforeInvoiceDto.getAccountNo()));

            //key pc invoice number
            if (!StringUtil.isEqual(dbEntInvoiceDto.getInvoiceNo(), transAfterEnvoiceDto.getInvoiceNo()))
            {
                // A differing invoice number is the only condition that turns the result true;
                // every other field is merged without affecting it.
                dataMatch = true;
                keyValue = keyValue + "[getInvoiceNo]";
            }
            newDto.setInvoiceNo(mergeData(
               dbEntInvoiceDto.getInvoiceNo(),
               transAfterEnvoiceDto.getInvoiceNo(),
               transBeforeInvoiceDto.getInvoiceNo()));

            //invoiceStatus
            newDto.setInvoiceStatus(mergeData(
               dbEntInvoiceDto.getInvoiceStatus(),
               transAfterEnvoiceDto.getInvoiceStatus(),
               transBeforeInvoiceDto.getInvoiceStatus()));
            //batchFlg
            newDto.setBatchFlg(mergeData(
               dbEntInvoiceDto.getBatchFlg() == null ? "" : dbEntInvoiceDto.getBatchFlg(),
               transAfterEnvoiceDto.getBatchFlg() == null ? "" : transAfterEnvoiceDto.getBatchFlg(),
               transBeforeInvoiceDto.getBatchFlg() == null ? "" : transBeforeInvoiceDto.getBatchFlg()));
            //programArea
            newDto.setProgramArea(mergeData(
               dbEntInvoiceDto.getProgramArea(),
               transAfterEnvoiceDto.getProgramArea(),
               transBeforeInvoiceDto.getProgramArea()));
            //programTxn
            newDto.setProgramTxn(mergeData(
               dbEntInvoiceDto.getProgramTxn(),
               transAfterEnvoiceDto.getProgramTxn(),
               transBeforeInvoiceDto.getProgramTxn()));
            //invoiceDt
            newDto.setInvoiceDt(mergeData(
               dbEntInvoiceDto.getInvoiceDt(),
               transAfterEnvoiceDto.getInvoiceDt(),
               transBeforeInvoiceDto.getInvoiceDt()));
            //lastUpdTs
            newDto.setLastUpdTs(mergeData(
               dbEntInvoiceDto.getLastUpdTs(),
               transAfterEnvoiceDto.getLastUpdTs(),
               transBeforeInvoiceDto.getLastUpdTs()));
            //lastUpdUserId
            newDto.setLastUpdUserId(mergeData(
               dbEntInvoiceDto.getLastUpdUserId(),
               transAfterEnvoiceDto.getLastUpdUserId(),
               transBeforeInvoiceDto.getLastUpdUserId()));

            //invoiceAdjAmtCad
            newDto.InvoiceAdjAmtCad = mergeData(
               dbEntInvoiceDto.InvoiceAdjAmtCad,
               transAfterEnvoiceDto.InvoiceAdjAmtCad,
               transBeforeInvoiceDto.InvoiceAdjAmtCad);
            //invoiceAdjAmtUsd
            newDto.InvoiceAdjAmtUsd = mergeData(
               dbEntInvoiceDto.InvoiceAdjAmtUsd,
               transAfterEnvoiceDto.InvoiceAdjAmtUsd,
               transBeforeInvoiceDto.InvoiceAdjAmtUsd);
            //invoiceAmtDueCad
            newDto.InvoiceAmtDueCad = mergeData(
               dbEntInvoiceDto.InvoiceAmtDueCad,
               transAfterEnvoiceDto.InvoiceAmtDueCad,
               transBeforeInvoiceDto.InvoiceAmtDueCad);
            //invoiceAmtDueRoundedUsd
            newDto.InvoiceAmtDueRoundedUsd = mergeData(
               dbEntInvoiceDto.InvoiceAmtDueRoundedUsd,
               transAfterEnvoiceDto.InvoiceAmtDueRoundedUsd,
               transBeforeInvoiceDto.InvoiceAmtDueRoundedUsd);
            //invoiceAmtDueUsd
            newDto.InvoiceAmtDueUsd = mergeData(
               dbEntInvoiceDto.InvoiceAmtDueUsd,
               transAfterEnvoiceDto.InvoiceAmtDueUsd,
               transBeforeInvoiceDto.InvoiceAmtDueUsd);
            //officeId
            newDto.OfficeId = mergeData(
               dbEntInvoiceDto.OfficeId,
               transAfterEnvoiceDto.OfficeId,
               transBeforeInvoiceDto.OfficeId);
            //originalInvoiceAmtCad
            newDto.OriginalInvoiceAmtCad = mergeData(
               dbEntInvoiceDto.OriginalInvoiceAmtCad,
               transAfterEnvoiceDto.OriginalInvoiceAmtCad,
               transBeforeInvoiceDto.OriginalInvoiceAmtCad);
            //originalInvoiceAmtUsd
            newDto.OriginalInvoiceAmtUsd = mergeData(
               dbEntInvoiceDto.OriginalInvoiceAmtUsd,
               transAfterEnvoiceDto.OriginalInvoiceAmtUsd,
               transBeforeInvoiceDto.OriginalInvoiceAmtUsd);
            //sessionNbr
            newDto.SessionNbr = mergeData(
               dbEntInvoiceDto.SessionNbr,
               transAfterEnvoiceDto.SessionNbr,
               transBeforeInvoiceDto.SessionNbr);
            //WorkStationId
            newDto.WorkStationId = mergeData(
                dbEntInvoiceDto.WorkStationId,
                transAfterEnvoiceDto.WorkStationId,
                transBeforeInvoiceDto.WorkStationId);
            // True means the invoice key differs, and backOutEntInvoice then writes nothing for
            // that entry.
            return dataMatch;
        }

        /// <summary>
        /// Back-out for invoice rows, keyed only by invoice number. Unlike the three methods above,
        /// it writes no debug or fatal log lines. In its insert case a key mismatch is skipped with
        /// return code 0, while a mismatch in the update case returns 1.
        /// </summary>
        protected int backOutEntInvoice(SessionContext irpContext,
                                   TransLogDto transLogDto,
                                   ref int locTransLogCounter)
        {
            char tableActionInd;
            EntInvoiceDto beforeEntInvoiceDto = new EntInvoiceDto();
            // Replaced by the fetchInvDtls result, which is looked up by the logged image's
            // invoice number with an empty second argument.
            EntInvoiceDto dbEntInvoiceDto = new EntInvoiceDto();


            int returnCd = 0;  //No Action
            try
            {
                //Get the before image
                beforeEntInvoiceDto.setObject(transLogDto.getRowImageText());

                //Get the corresponding EntInvoice from the database
                dbEntInvoiceDto = _EntInvoiceDao.fetchInvDtls(beforeEntInvoiceDto.getInvoiceNo(), "");

                // Only the first character is examined, and actions other than I, U and D return 0
                // without any change.
                tableActionInd = transLogDto.getTableActionInd()[0];
                switch (tableActionInd)
                {
                    case 'I':
                        if (transLogDto.getRowImageTyeInd()[0] == 'A')
                        {
                            EntInvoiceDto trashDto = new EntInvoiceDto();
                            // Here the merge result depends on the invoice numbers. If the
                            // database row's number equals the image's, the invoice is deleted by
                            // the image's number and the entry is marked. If the numbers differ,
                            // nothing is written and 0 is returned.
                            if (mergeEntInvoiceDto(dbEntInvoiceDto, beforeEntInvoiceDto, new EntInvoiceDto(), trashDto) == false)
                            {
                                //Delete the insertedEntInvoice
                                _EntInvoiceDao.DeleteInv(beforeEntInvoiceDto.getInvoiceNo());

                                //Update the Trans Log row with successful back-out
                                _TransLogDao.updateTransLog(transLogDto.getServiceTransID(),
                                               transLogDto.getTransLogUid(),
                                               irpContext.getUserId());
                            }
                        }
                        break;
                    case 'U':
                        if (transLogDto.getRowImageTyeInd()[0] == 'A')
                        {
                            bool dataMatch = false;
                            TransLogDto bienTLog = tlogDtos[++locTransLogCounter]; //Implied update
                            EntInvoiceDto bienDto = new EntInvoiceDto();
                            bienDto.setObject(bienTLog.getRowImageText());
                            EntInvoiceDto newdDto = new EntInvoiceDto();
                            // dataMatch is true only when the database invoice number differs from
                            // the 'A' image's. With 1001 in both, the row is rewritten; with 1001
                            // against 1002, the method writes nothing and returns 1.
                            dataMatch = mergeEntInvoiceDto(dbEntInvoiceDto, beforeEntInvoiceDto, bienDto, newdDto);

                            //Also use this as an opportunity to update the LastUpd* columns
                            newdDto.setLastUpdTs(System.DateTime.Now);
                            // These audit values overwrite the merged ones whether or not the
                            // write below happens.
                            newdDto.setLastUpdUserId(irpContext.getUserId());

                            if (!dataMatch)
                            {
                                // Both consumed log entries are marked only after this write
                                // succeeds, so a failed write leaves them unmarked.
                                _EntInvoiceDao.updateEntInv(newdDto); 

                                //Update both the A and B Trans Log rows with successful back-out
                                _TransLogDao.updateTransLog(transLogDto.getServiceTransID(),
                                               transLogDto.getTransLogUid(),
                                               irpContext.getUserId());
                                _TransLogDao.updateTransLog(transLogDto.getServiceTransID(),
                                               bienTLog.getTransLogUid(),
                                               irpContext.getUserId());

                                // After a successful write the flag is cleared so that the check below
                                // does not report code 1.
                                dataMatch = false;
                            }

                            // Reached with true only when the write was skipped because of the
                            // invoice number mismatch.
                            if (dataMatch == true)
                            {
                                returnCd = 1; 
                            }
                        }
                        break;
                    case 'D':
                        if (transLogDto.getRowImageTyeInd()[0] == 'B')
                        {
                            // The deleted invoice is recreated from its before image.
                            _EntInvoiceDao.insertInv(beforeEntInvoiceDto);
                            // The log entry is marked only after the reinsert succeeds.
                            _TransLogDao.updateTransLog(transLogDto.getServiceTransID(),
                                           transLogDto.getTransLogUid(),
                                           irpContext.getUserId());
                        }
                        break;
                }
            }
            catch (System.Exception ex)
            {
                // Unlike the other back-out methods, nothing is logged before the exception is
                // wrapped and rethrown with the original as InnerException.
                returnCd = 4;
                throw new System.Exception("Exception in TransLog.backOutEntInvoice() :"
                   + ex.Message, ex);
            }
            // A result of 0 covers both completed back-outs and entries whose action or image type
            // matched no case.
            return returnCd;
            
        }

	}
}
