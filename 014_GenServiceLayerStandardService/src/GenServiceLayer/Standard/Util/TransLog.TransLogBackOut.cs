/*
 * Backs out the logged changes of a session. transLogBackOut loads log entries into the shared
 * tlogDtos field, walks them in array order, and hands each entry to a handler chosen by its
 * trimmed table name. The handlers for supplement fees, vehicle supplements and inventory parse
 * the logged row image and read the current row. They then merge the two field by field through
 * mergeData, delete or rewrite the row, and mark the log entries through updateTransLog. An update
 * is logged as an after image followed directly by its before image, and the handler moves the
 * shared loop index past that pair. Handler codes are folded with Math.Max, and any exception is
 * logged and rethrown wrapped.
 */
using System;
using Utility.Standard.Util;
using Utility.Standard.Dto;
using GenDataLayer.Standard.Dao;
using System.Data.Common;
using Utility.Standard.Dto.Enterprise;

namespace GenServiceLayer.Standard.Util
{
    /// <summary>
    ///  This class takes the action to be taken i.e. insert, update or delete
    ///  of the rows in TMS_TRANS_LOG
    /// </summary>
    public partial class TransLog
    {
        /// <summary>
        /// Returns the highest code from the handlers whose result is kept, or 0 when no entry is
        /// processed. Entries come from the tlogDtos field. When sessionNbr is -1 no fetch happens,
        /// and the loop runs over whatever the field still holds from an earlier call, or over
        /// nothing if it is null. With a real session, a null programGroupInd raises on the first
        /// Equals and comes back wrapped. Any exception stops the loop, so entries after the
        /// failing one are not backed out by this call.
        /// </summary>
        public int transLogBackOut(long sessionNbr, long serviceTransID, string programGroupInd, SessionContext irpContext)
        {
            logger.debug("Entering TransLog.transLogBackOut()");
            int result = 0;
            string tableName = null;
            try
            {
                // A value of -1 skips every fetch below, leaving tlogDtos as it was.
                if (sessionNbr != -1)
                {
                    // The group code picks the fetch. "MIL" and "INV" fetch by group code alone.
                    // The exact MICRO_PAYMENT_PROCESS test has to come before the StartsWith test,
                    // because StartsWith would also match the exact code and send it down the
                    // other branch.
                    if (programGroupInd.Equals("MIL"))
                    {
                        tlogDtos = _TransLogDao.fetchTransLog(sessionNbr, "MIL");
                    }
                    else
                        if (programGroupInd.Equals("IVEH"))
                    {
                        // "IVEH" makes the same call as the final else branch: session number and
                        // service transaction ID.
                        tlogDtos = _TransLogDao.fetchTransLog(sessionNbr, serviceTransID);
                    }

                    else
                        if (programGroupInd.Equals("INV"))
                    {
                        tlogDtos = _TransLogDao.fetchTransLog(sessionNbr, "INV");
                    }
                    else if (programGroupInd.Equals(MICRO_PAYMENT_PROCESS))
                    {
                        // For an ID of 0 the ID is left out of the lookup. Any other value is
                        // passed together with the group code.
                        if (serviceTransID == 0)
                        {
                            tlogDtos = _TransLogDao.fetchTransLog(sessionNbr, MICRO_PAYMENT_PROCESS);
                        }
                        else
                        {
                            tlogDtos = _TransLogDao.fetchTransLog(sessionNbr, serviceTransID, MICRO_PAYMENT_PROCESS);
                        }
                    }
                    else if (programGroupInd.StartsWith(MICRO_PAYMENT_PROCESS))
                    {
                        // Group codes that only begin with MICRO_PAYMENT_PROCESS are passed whole,
                        // so each longer code selects its own entries.
                        tlogDtos = _TransLogDao.fetchTransLog(sessionNbr, programGroupInd);
                    }

                    else
                    {
                        // Any other group code, including an unknown one, fetches by service
                        // transaction ID.
                        tlogDtos = _TransLogDao.fetchTransLog(sessionNbr, serviceTransID);
                    }
                }
                // The index is shared with the handlers by ref. An update handler increments it to
                // consume the before image, and the loop's own ++ then steps past it. Example:
                // with entries [after U, before U, after I], the handler at 0 moves the index to
                // 1, and the loop continues at 2. The null check and the Length are read from the
                // field on every pass.
                for (int locTransLogCounter = 0; tlogDtos != null && locTransLogCounter < tlogDtos.Length; locTransLogCounter++)
                {
                    TransLogDto transLogDto = tlogDtos[locTransLogCounter];
                    // Null slots are skipped and leave the result unchanged.
                    if (transLogDto == null)
                    {
                        continue;
                    }
                    // Trimming lets names padded in the log match the constants. A null table name
                    // raises here and ends the whole back-out.
                    tableName = transLogDto.getdb2TableName().Trim();

                    // Only this comparison ignores case. Every later one is exact, so a name for
                    // those tables in another case falls through to the throw at the end.
                    if (StringUtil.equalsIgnoreCase(tableName, DBTablesNames.MCS_PMT_CLIENT))
                    {
                       // result keeps the highest code returned by any handler. Handlers whose
                       // return value is ignored leave the previous code in place, so the value
                       // returned reflects the worst assigning handler.
                       result = Math.Max(result, backOutPermitClient(irpContext, transLogDto, ref locTransLogCounter));
                    }

                    else
                        if (tableName.Equals(DBTablesNames.MCS_PMT_SUP))
                    {
                        result = Math.Max(result, backOutPermitSup(irpContext, transLogDto, ref locTransLogCounter));
                    }

                    else
                        if (tableName.Equals(DBTablesNames.MCS_PMT_PERMIT))
                    {
                       result = Math.Max(result, backOutPermit(irpContext, transLogDto, ref locTransLogCounter));
                    }

                    else
                        if (tableName.Equals(DBTablesNames.MV_SRVC_TRANS_FEE))
                    {
                        backOutMvSrvcTransFee(irpContext, transLogDto, ref locTransLogCounter);
                    }

                    else
                        if (tableName.Equals(DBTablesNames.MV_INVOICE_PAY))
                    {
                        // MV_INVOICE_PAY entries are passed over: no row is touched, no log entry
                        // is updated, and the result is unchanged.
                        continue;
                    }
                    else
                        if (tableName.Equals(DBTablesNames.MCS_PMT_OWNER_ADDR))
                    {
                        backOutPmtOwnerAddre(irpContext, transLogDto, ref locTransLogCounter);
                    }
                    else
                            if (tableName.Equals(DBTablesNames.MCS_DOCUMENT_REL_IRP))
                    {
                        result = Math.Max(result, backOutMcsDocumentRelIrp(irpContext, transLogDto, ref locTransLogCounter));
                    }
                    else
                                if (tableName.Equals(DBTablesNames.MCS_DOCUMENT))
                    {
                       result = Math.Max(result, backOutMcsDocument(irpContext, transLogDto, ref locTransLogCounter));
                    }
                    else
                                    if (tableName.Equals(DBTablesNames.MCS_COMMENT))
                    {
                        backOutComment(irpContext, transLogDto, ref locTransLogCounter);
                    }
                    else
                                        if (tableName.Equals(DBTablesNames.MCS_COMMENT_HIST))
                    {
                        backOutCommentHist(irpContext, transLogDto, ref locTransLogCounter);
                    }
                    else
                                            if (tableName.Equals(DBTablesNames.MCS_COMMENT_REL_IRP))
                    {
                        backOutCommentRelIrpDto(irpContext, transLogDto, ref locTransLogCounter);
                    }
                    else
                                                if (tableName.Equals(DBTablesNames.MV_CART_INVOICE_PAY))
                    {
                        backOutMvcarinvoicePayDto(irpContext, transLogDto, ref locTransLogCounter);
                    }
                    else
                                                    if (tableName.Equals(DBTablesNames.MV_CUST_CR_ESCROW))
                    {
                        backOutmvCustCrEscrowDto(irpContext, transLogDto, ref locTransLogCounter);
                    }
                    else
                                                        if (tableName.Equals(DBTablesNames.MCS_MISCELLANEOUS))
                    {
                        backOutMiscellaneous(irpContext, transLogDto, ref locTransLogCounter);
                    }
                    else
                                                            if (tableName.Equals(DBTablesNames.MCS_MISCELLANEOUS_FEE))
                    {
                        backOutMiscellaneousFee(irpContext, transLogDto, ref locTransLogCounter);
                    }
                    else
                                                                if (tableName.Equals(DBTablesNames.MCS_INVOICE))
                    {
                       result = Math.Max(result, backOutEntInvoice(irpContext, transLogDto, ref locTransLogCounter));
                    }
                    else if (tableName.Equals(DBTablesNames.MCS_PMT_VEH_SUP))
                    {
                        result = Math.Max(result, backOutPermitVehSup(irpContext, transLogDto, ref locTransLogCounter));
                    }
                    else if (tableName.Equals(DBTablesNames.MCS_PMT_SUP_FEE))
                    {
                        result = Math.Max(result, backOutPermitSupFee(irpContext, transLogDto, ref locTransLogCounter));
                    }
                    else if (tableName.Equals(DBTablesNames.MCS_INVENTORY))
                    {
                        result = Math.Max(result, backOutMcsInv(irpContext, transLogDto, ref locTransLogCounter));
                    }
                    else
                    {

                        // Any table not listed above stops the whole back-out. It is thrown inside
                        // the try, so the caller receives it wrapped with the transLogBackOut
                        // message prefix.
                        throw new Exception("Trans log not implemented for " + tableName);
                    }
                }
            }
            catch (Exception e)
            {
                // The original exception is kept as the inner exception. The caller gets an
                // exception rather than a code, so the code assigned on the next line is never
                // returned.
                logger.fatal("Error TransLog.transLogBackOut()t:" + e);
                result = 2;
                throw new Exception("Exception in TransLog.transLogBackOut() :" + e.Message, e);
            }
            logger.debug("Exiting TransLog.transLogBackOut()");
            return result;
        }

        /**
	 * using teh PermitSupFeeDAO perform the insert, update or delete of teh row
     * Returns -- 0--success 2--FOR UPDATE ERROR, 3---FATAL ERROR
	 */
        private int backOutPermitSupFee(SessionContext irpContext, TransLogDto transLogDto, ref int locTransLogCounter)
        {
            // The action is the first character of the table action indicator. Entries are acted
            // on only when the row image type starts with 'A', the after image. For other image
            // types, and for action characters other than I, U and D, the method returns 0 without
            // touching the row or the log.
            char tableActionInd;
            McsPmtSupFeeDto dbDto = new McsPmtSupFeeDto();
            McsPmtSupFeeDto transAfterDto = new McsPmtSupFeeDto();
            int returnError = 0;
            logger.debug("Entering TransLog.backOutPermitSupFee()");
            try
            {
                // The logged row image text is loaded into the DTO. The key values read from it
                // are the ones used by the delete in the insert case.
                transAfterDto.setObject(transLogDto.getRowImageText());
                int locAcctNbr = transAfterDto.getAccountNbr();
                short locFlNbr = transAfterDto.getFlNbr();
                short locFlExpCcyy = transAfterDto.getFlExpCcyy();
                short locSupNbr = transAfterDto.getSupNbr();
                string locAdmFeeType = transAfterDto.getAdmFeeType();
                // The current row is looked up with the session's account number, while the delete
                // below uses the account number from the logged image. Both use the logged fee
                // type, year, file number and supplement number. No null check follows, so a
                // missing row reaches the merge, whose getter calls on dbDto then raise.
                dbDto = _McsPmtSupFeeDao.getMcsPmtSupFeeDto(irpContext.getAccountNumber(), locAdmFeeType, locFlExpCcyy, locFlNbr, locSupNbr);
                // An empty indicator string makes this index throw. The catch below rethrows it
                // wrapped.
                tableActionInd = (transLogDto.getTableActionInd())[0];

                switch (tableActionInd)
                {
                    case 'I':
                        if (transLogDto.getRowImageTyeInd()[0] == 'A')
                        {
                            //Marge the data and update the database and update the transLog.
                            McsPmtSupFeeDto beforeDto = new McsPmtSupFeeDto();
                            // For an insert there is no before image, so a fresh DTO is merged in
                            // its place. The merge helper as written returns false, so the delete
                            // below runs for every after-image insert entry.
                            bool recordChanged = margePermitSupFeeDto(dbDto, transAfterDto, new McsPmtSupFeeDto(), beforeDto);
                            if (!recordChanged)
                            {
                                // if not changed by the user, delete the row inserted.
                                _McsPmtSupFeeDao.deleteMcsPmtSupFeeDto(locAcctNbr, locAdmFeeType, locFlExpCcyy, locFlNbr, locSupNbr);
                                // The log entry is updated only after the row delete returns. If
                                // the delete throws, the entry is left untouched and the exception
                                // ends the back-out.
                                _TransLogDao.updateTransLog(transLogDto.getServiceTransID(), transLogDto.getTransLogUid(), irpContext.getUserId());
                            }
                        }

                        break;

                    case 'U':
                        //Load the before date and marge the data and update the database and update the transLog.
                        if (transLogDto.getRowImageTyeInd()[0] == 'A')
                        {
                            // The Permit & PermitTeam Dto, both TransAfter & TransBefore
                            TransLogDto beforeTransLogDto = tlogDtos[++locTransLogCounter];
                            // The line above takes the next array slot as the before image and
                            // moves the shared index onto it. If the after image is the last
                            // entry, that index throws and the whole back-out fails. The code
                            // relies on the fetched array placing each before image right after
                            // its after image.
                            McsPmtSupFeeDto transBeforeDto = new McsPmtSupFeeDto();
                            transBeforeDto.setObject(beforeTransLogDto.getRowImageText());
                            McsPmtSupFeeDto newMcsPmtSupFeeDto = new McsPmtSupFeeDto();
                            // The current row, after image and before image are merged field by
                            // field into newMcsPmtSupFeeDto, which is the row written back below.
                            bool recordChanged = margePermitSupFeeDto(dbDto, transAfterDto, transBeforeDto, newMcsPmtSupFeeDto);
                            // These two setters overwrite the merged timestamp and user, so the
                            // rewritten row carries the back-out time and the back-out user.
                            newMcsPmtSupFeeDto.setLastUpdTs(DateTime.Now);
                            newMcsPmtSupFeeDto.setLastUpdUserId(irpContext.getUserId());
                            if (!recordChanged)
                            {
                                //if not changed by user , backout the other wise throw the error.
                                _McsPmtSupFeeDao.updateMcsPmtSupFeeDto(newMcsPmtSupFeeDto);
                                // The after entry and the before entry are both updated, each by
                                // its own log UID, and only after the row update returns.
                                _TransLogDao.updateTransLog(transLogDto.getServiceTransID(), transLogDto.getTransLogUid(), irpContext.getUserId());
                                _TransLogDao.updateTransLog(transLogDto.getServiceTransID(), beforeTransLogDto.getTransLogUid(), irpContext.getUserId());
                            }
                            else
                            {
                                //Throw the error and / or retrive teh latest data.
                                returnError = 2;

                            }
                        }
                        break;

                    // Delete entries are not handled. The throw is caught below, rethrown wrapped,
                    // and stops the whole back-out.
                    case 'D':
                        //if deleted may have to create the row from the transLog against orginal database rollback action
                        throw new Exception("Not implemented.");
                }
            }
            catch (Exception e)
            {
                // The rethrow adds a second prefix in the caller. The final message reads
                // "Exception in TransLog.transLogBackOut() :Exception in
                // TransLog.backOutPermitSupFee():" followed by the first message.
                logger.fatal("Exception in TransLog.backOutPermitSupFee():" + e.Message, e);
                returnError = 3;
                throw new Exception("Exception in TransLog.backOutPermitSupFee():" + e.Message, e);
            }
            logger.debug("Exiting TransLog.backOutPermitSupFee()");
            return returnError;

        }

        /**
	 * Margining the Dao. ----It marges dbDto,transAfterDto and transBeforeDto if there are changes the rest will get from dbDto
	 * and tranAfterDto
	 * <li>If teh return is true the data in the database is changed from the tranBeforeDto.<br>
     * <li> If teh return is false the database is not updated and returns newDto with update dto pupalated with new data retrived from database
     *  marging transaction After and before tranactions.
	 @param dbDto
	 @param transAfterDto
	 @param transBeforeDto
	 @param newDto
     @return
	 */
        private bool margePermitSupFeeDto(McsPmtSupFeeDto dbDto, McsPmtSupFeeDto transAfterDto, McsPmtSupFeeDto transBeforeDto, McsPmtSupFeeDto newDto)
        {

            // Each field of newDto is set from mergeData(current, after, before) in that argument
            // order. dbDto, transAfterDto and transBeforeDto must all be non-null, since their
            // getters are called directly. recordChanged is never assigned, so the method returns
            // false.
            bool recordChanged = false;
            newDto.setAccountNbr(mergeData(dbDto.getAccountNbr(), transAfterDto.getAccountNbr(), transBeforeDto.getAccountNbr()));
            newDto.setAdmFeeM(mergeData(dbDto.getAdmFeeM(), transAfterDto.getAdmFeeM(), transBeforeDto.getAdmFeeM()));
            newDto.setAdmFeeType(mergeData(dbDto.getAdmFeeType(), transAfterDto.getAdmFeeType(), transBeforeDto.getAdmFeeType()));
            newDto.setFlExpCcyy(mergeData(dbDto.getFlExpCcyy(), transAfterDto.getFlExpCcyy(), transBeforeDto.getFlExpCcyy()));
            newDto.setFlNbr(mergeData(dbDto.getFlNbr(), transAfterDto.getFlNbr(), transBeforeDto.getFlNbr()));
            newDto.setLastUpdTs(mergeData(dbDto.getLastUpdTs(), transAfterDto.getLastUpdTs(), transBeforeDto.getLastUpdTs()));
            newDto.setLastUpdUserId(mergeData(dbDto.getLastUpdUserId(), transAfterDto.getLastUpdUserId(), transBeforeDto.getLastUpdUserId()));
            newDto.setOriFeeM(mergeData(dbDto.getOriFeeM(), transAfterDto.getOriFeeM(), transBeforeDto.getOriFeeM()));
            newDto.setSupNbr(mergeData(dbDto.getSupNbr(), transAfterDto.getSupNbr(), transBeforeDto.getSupNbr()));
            newDto.setWorkstationId(mergeData(dbDto.getWorkstationId(), transAfterDto.getWorkstationId(), transBeforeDto.getWorkstationId()));
            newDto.setWaiveF(mergeData(dbDto.getWaiveF(), transAfterDto.getWaiveF(), transBeforeDto.getWaiveF()));
            // OfficeId is a property rather than a getter/setter pair, but it is merged with the
            // same argument order.
            newDto.OfficeId = mergeData(dbDto.OfficeId, transAfterDto.OfficeId, transBeforeDto.OfficeId);
            return recordChanged;

        }

        /**
	 * using teh PermitVehSupDAO perform the insert, update or delete of teh row
     * Returns -- 0--success 2--FOR UPDATE ERROR, 3---FATAL ERROR
	 */
        private int backOutPermitVehSup(SessionContext irpContext, TransLogDto transLogDto, ref int locTransLogCounter)
        {
            // This follows the same flow as the supplement fee handler, with the same codes. The
            // difference is the keys: the lookup uses the VIN, and the insert back-out deletes by
            // vehicle ID.
            char tableActionInd;
            McsPmtVehSupDto dbDto = new McsPmtVehSupDto();
            McsPmtVehSupDto transAfterDto = new McsPmtVehSupDto();
            int returnError = 0;
            logger.debug("Entering TransLog.backOutPermitVehSup()");
            try
            {
                // The vehicle ID read from this image is used only by the delete. The VIN is used
                // only by the lookup.
                transAfterDto.setObject(transLogDto.getRowImageText());
                int locAcctNbr = transAfterDto.getAccountNbr();
                short locFlNbr = transAfterDto.getFlNbr();
                short locFlExpCcyy = transAfterDto.getFlExpCcyy();
                short locSupNbr = transAfterDto.getSupNbr();
                string locVinId = transAfterDto.getVinId();
                int locVehId = transAfterDto.getVehId();

                // The lookup uses the session account, year, file, supplement and VIN. The delete
                // below uses the logged account and vehicle ID instead, so the two key on
                // different columns. A missing row is not checked and raises inside the merge.
                dbDto = _McsPmtVehSupDao.getMcsPmtVehSupDtoByVin(irpContext.getAccountNumber(), locFlExpCcyy, locFlNbr, locSupNbr, locVinId);
                // An empty action indicator makes this index throw, and the exception comes back
                // wrapped.
                tableActionInd = (transLogDto.getTableActionInd())[0];

                switch (tableActionInd)
                {

                    case 'I':
                        if (transLogDto.getRowImageTyeInd()[0] == 'A')
                        {
                            //Marge the data and update the database and update the transLog.
                            McsPmtVehSupDto beforeDto = new McsPmtVehSupDto();
                            // For an insert a fresh DTO stands in for the before image. The merge
                            // returns false, so every after-image insert entry deletes its row and
                            // updates its log entry.
                            bool recordChanged = margePermitVehSupDto(dbDto, transAfterDto, new McsPmtVehSupDto(), beforeDto);
                            if (!recordChanged)
                            {
                                // if not changed by the user, delete the row inserted.
                                _McsPmtVehSupDao.deleteMcsPmtVehSupDto(locAcctNbr, locFlExpCcyy, locFlNbr, locSupNbr, locVehId);
                                _TransLogDao.updateTransLog(transLogDto.getServiceTransID(), transLogDto.getTransLogUid(), irpContext.getUserId());
                            }
                        }

                        break;

                    case 'U':
                        //Load the before date and marge the data and update the database and update the transLog.
                        if (transLogDto.getRowImageTyeInd()[0] == 'A')
                        {
                            // The Permit & PermitTeam Dto, both TransAfter & TransBefore
                            TransLogDto beforeTransLogDto = tlogDtos[++locTransLogCounter];
                            // The line above consumes the next slot as the before image, as in the
                            // fee handler. It throws if the after image is the last entry.
                            McsPmtVehSupDto transBeforeDto = new McsPmtVehSupDto();
                            transBeforeDto.setObject(beforeTransLogDto.getRowImageText());
                            McsPmtVehSupDto newMcsPmtVehSupDto = new McsPmtVehSupDto();
                            // Creation stamps and owner fields are merged like any other field.
                            // Only the update stamps are replaced afterwards.
                            bool recordChanged = margePermitVehSupDto(dbDto, transAfterDto, transBeforeDto, newMcsPmtVehSupDto);
                            // The merged last-update values are replaced by the back-out time and
                            // user before the row is written.
                            newMcsPmtVehSupDto.setLastUpdTs(DateTime.Now);
                            newMcsPmtVehSupDto.setLastUpdUserId(irpContext.getUserId());
                            if (!recordChanged)
                            {
                                //if not changed by user , backout the other wise throw the error.
                                _McsPmtVehSupDao.updateMcsPmtVehSupDto(newMcsPmtVehSupDto);
                                _TransLogDao.updateTransLog(transLogDto.getServiceTransID(), transLogDto.getTransLogUid(), irpContext.getUserId());
                                // Both log UIDs are updated under the after entry's service
                                // transaction ID.
                                _TransLogDao.updateTransLog(transLogDto.getServiceTransID(), beforeTransLogDto.getTransLogUid(), irpContext.getUserId());
                            }
                            else
                            {
                                //Throw the error and / or retrive teh latest data.
                                returnError = 2;

                            }
                        }
                        break;

                    // Vehicle supplement deletes are not backed out. The throw ends the whole run.
                    case 'D':
                        //if deleted may have to create the row from the transLog against orginal database rollback action
                        throw new Exception("Not implemented.");
                }
            }
            catch (Exception e)
            {
                // As in the other handlers, the code on the next line is never returned, because
                // the exception is rethrown right after it.
                logger.fatal("Exception in TransLog.backOutPermitVehSup():" + e.Message, e);
                returnError = 3;
                throw new Exception("Exception in TransLog.backOutPermitVehSup():" + e.Message, e);
            }
            logger.debug("Exiting TransLog.backOutPermitVehSup()");
            return returnError;
        }

        /**
	 * Margining the Dao. ----It marges dbDto,transAfterDto and transBeforeDto if there are changes the rest will get from dbDto
	 * and tranAfterDto
	 * <li>If teh return is true the data in the database is changed from the tranBeforeDto.<br>
     * <li> If teh return is false the database is not updated and returns newDto with update dto pupalated with new data retrived from database
     *  marging transaction After and before tranactions.
	 @param dbDto
	 @param transAfterDto
	 @param transBeforeDto
	 @param newDto
     @return
	 */
        private bool margePermitVehSupDto(McsPmtVehSupDto dbDto, McsPmtVehSupDto transAfterDto, McsPmtVehSupDto transBeforeDto, McsPmtVehSupDto newDto)
        {
            // The method copies each listed field into newDto through mergeData, with the current
            // row first, then the after image, then the before image. It returns false because
            // recordChanged is never set.
            bool recordChanged = false;

            newDto.setAccountNbr(mergeData(dbDto.getAccountNbr(), transAfterDto.getAccountNbr(), transBeforeDto.getAccountNbr()));
            newDto.setBodyType(mergeData(dbDto.getBodyType(), transAfterDto.getBodyType(), transBeforeDto.getBodyType()));

            // Creation timestamp and user go through the same merge, so their value in the
            // rewritten row depends on mergeData rather than being kept from dbDto.
            newDto.setCreateTs(mergeData(dbDto.getCreateTs(), transAfterDto.getCreateTs(), transBeforeDto.getCreateTs()));
            newDto.setCreateUserId(mergeData(dbDto.getCreateUserId(), transAfterDto.getCreateUserId(), transBeforeDto.getCreateUserId()));
            newDto.setFlExpCcyy(mergeData(dbDto.getFlExpCcyy(), transAfterDto.getFlExpCcyy(), transBeforeDto.getFlExpCcyy()));
            newDto.setFlNbr(mergeData(dbDto.getFlNbr(), transAfterDto.getFlNbr(), transBeforeDto.getFlNbr()));
            newDto.setLastUpdTs(mergeData(dbDto.getLastUpdTs(), transAfterDto.getLastUpdTs(), transBeforeDto.getLastUpdTs()));
            newDto.setLastUpdUserId(mergeData(dbDto.getLastUpdUserId(), transAfterDto.getLastUpdUserId(), transBeforeDto.getLastUpdUserId()));
            newDto.setMake(mergeData(dbDto.getMake(), transAfterDto.getMake(), transBeforeDto.getMake()));

            newDto.setModelCcyy(mergeData(dbDto.getModelCcyy(), transAfterDto.getModelCcyy(), transBeforeDto.getModelCcyy()));

            newDto.setOwnerName(mergeData(dbDto.getOwnerName(), transAfterDto.getOwnerName(), transBeforeDto.getOwnerName()));
            newDto.setOwnerAddrLine1(mergeData(dbDto.getOwnerAddrLine1(), transAfterDto.getOwnerAddrLine1(), transBeforeDto.getOwnerAddrLine1()));
            newDto.setOwnerAddrLine2(mergeData(dbDto.getOwnerAddrLine2(), transAfterDto.getOwnerAddrLine2(), transBeforeDto.getOwnerAddrLine2()));
            newDto.setOwnerCity(mergeData(dbDto.getOwnerCity(), transAfterDto.getOwnerCity(), transBeforeDto.getOwnerCity()));
            newDto.setOwnerCnty(mergeData(dbDto.getOwnerCnty(), transAfterDto.getOwnerCnty(), transBeforeDto.getOwnerCnty()));
            newDto.setOwnerCountry(mergeData(dbDto.getOwnerCountry(), transAfterDto.getOwnerCountry(), transBeforeDto.getOwnerCountry()));
            newDto.setOwnerJur(mergeData(dbDto.getOwnerJur(), transAfterDto.getOwnerJur(), transBeforeDto.getOwnerJur()));
            newDto.setOwnerZip(mergeData(dbDto.getOwnerZip(), transAfterDto.getOwnerZip(), transBeforeDto.getOwnerZip()));

            newDto.setPlateNbr(mergeData(dbDto.getPlateNbr(), transAfterDto.getPlateNbr(), transBeforeDto.getPlateNbr()));
            newDto.setRegJur(mergeData(dbDto.getRegJur(), transAfterDto.getRegJur(), transBeforeDto.getRegJur()));
            newDto.setSupNbr(mergeData(dbDto.getSupNbr(), transAfterDto.getSupNbr(), transBeforeDto.getSupNbr()));
            newDto.setUnitNbr(mergeData(dbDto.getUnitNbr(), transAfterDto.getUnitNbr(), transBeforeDto.getUnitNbr()));
            newDto.setUnladenWgt(mergeData(dbDto.getUnladenWgt(), transAfterDto.getUnladenWgt(), transBeforeDto.getUnladenWgt()));
            newDto.setVehId(mergeData(dbDto.getVehId(), transAfterDto.getVehId(), transBeforeDto.getVehId()));
            newDto.setVinId(mergeData(dbDto.getVinId(), transAfterDto.getVinId(), transBeforeDto.getVinId()));
            newDto.setWorkstationId(mergeData(dbDto.getWorkstationId(), transAfterDto.getWorkstationId(), transBeforeDto.getWorkstationId()));
            // OfficeId is merged through the property, like the other handlers do.
            newDto.OfficeId = mergeData(dbDto.OfficeId, transAfterDto.OfficeId, transBeforeDto.OfficeId);
            return recordChanged;

        }

        /**
         * using teh McsInventoryDAO perform the insert, update or delete of teh row
         * Returns -- 0--success 1--FOR UPDATE ERROR, 4---FATAL ERROR
         */
        private int backOutMcsInv(SessionContext irpContext, TransLogDto transLogDto, ref int locTransLogCounter)
        {
            // Here the action indicator is compared as a whole string. A value such as "I "
            // matches no case and returns 0. The documented codes are 1 and 4, not the 2 and 3
            // used by the supplement handlers.
            string tableActionInd;
            McsInventoryDto dbDto = new McsInventoryDto();
            McsInventoryDto transAfterDto = new McsInventoryDto();
            int result = 0;

            logger.debug("Entering TransLog.backOutMcsInv()");
            try
            {
                transAfterDto.setObject(transLogDto.getRowImageText());
                // Inventory is looked up by product control number, product type, expiry year and
                // application type, not by account. A non-numeric expiry year makes
                // Convert.ToInt32 throw, and the exception comes back wrapped.
                dbDto = _McsInventoryDao.getMcsInventoryDto(transAfterDto.ProdCntlNbr, transAfterDto.ProdType,
                    Convert.ToInt32(transAfterDto.ProdExpCcyy), transAfterDto.AppType);

                // With no current row, the method returns 0 without updating the log. For an
                // update entry the index is not advanced, so the following before image is handed
                // to this handler as its own entry on the next pass.
                if (dbDto == null)
                    return 0;

                tableActionInd = transLogDto.Table_Action_Ind;
                switch (tableActionInd)
                {

                    case "I":

                        // The insert back-out here does not delete the inventory row. It only
                        // updates the log entry.
                        if (transLogDto.getRowImageTyeInd()[0] == 'A')
                        {
                            bool updatedFlag = false;
                            McsInventoryDto beforeDto = new McsInventoryDto();
                            // Only a merge that reports a change would leave updatedFlag false and
                            // set result to 1. With the merge returning false, the log entry is
                            // updated and the result stays 0.
                            bool recordChanged = mergeInventoryDto(dbDto, transAfterDto, new McsInventoryDto(), beforeDto);
                            if (!recordChanged)
                            {
                                _TransLogDao.updateTransLog(transLogDto.getServiceTransID(), transLogDto.getTransLogUid(), irpContext.getUserId());
                                updatedFlag = true;
                            }

                            if (!updatedFlag)
                            {
                                result = 1;
                            }
                        }
                        break;

                    case "U"://Load the fourth transaction log and load the before date and marge the data and update the database and update the transLog.
                        if (transLogDto.getRowImageTyeInd()[0] == 'A')
                        {
                            bool updatedFlag = false;
                            // The next slot is taken as the before image, and the shared index is
                            // advanced so the main loop skips it. An after image in the last slot
                            // throws.
                            TransLogDto fourthTransLogDto = tlogDtos[++locTransLogCounter];
                            McsInventoryDto transBeforeDto = new McsInventoryDto();
                            transBeforeDto.setObject(fourthTransLogDto.getRowImageText());
                            McsInventoryDto newDto = new McsInventoryDto();
                            bool recordChanged = mergeInventoryDto(dbDto, transAfterDto, transBeforeDto, newDto);
                            // The merged update stamps are replaced with the back-out time and
                            // user before the write.
                            newDto.LastUpdTs = DateTime.Now;
                            newDto.LastUpdUserid = irpContext.getUserId();
                            if (!recordChanged)
                            {
                                // The row is written first and the two log entries after it. A
                                // failed write leaves both log entries as they were.
                                _McsInventoryDao.updateMcsInventoryDto(newDto);
                                _TransLogDao.updateTransLog(transLogDto.getServiceTransID(), transLogDto.getTransLogUid(), irpContext.getUserId());
                                _TransLogDao.updateTransLog(transLogDto.getServiceTransID(), fourthTransLogDto.getTransLogUid(), irpContext.getUserId());
                                updatedFlag = true;
                            }

                            if (!updatedFlag)
                            {
                                result = 1;
                            }
                        }
                        break;

                    // Inventory deletes are not handled. The throw stops the whole back-out.
                    case "D":
                        //if deleted may have to create the row from the transLog against orginal database rollback action
                        throw new Exception("Not implemented");
                }
            }
            catch (Exception e)
            {
                // The code on the next line is not returned, because the exception is rethrown
                // wrapped.
                logger.fatal("Error While in TransLog.backOutMcsInv():" + e);
                result = 4;
                throw new Exception("Exception in TransLog.backOutMcsInv() :" + e.Message, e);

            }
            logger.debug("Exiting TransLog.backOutMcsInv()");
            return result;
        }

        /**
	     * Margining the Dao. ----It marges dbDto,transAfterDto and transBeforeDto if there are changes the rest will get from dbDto
         * and tranAfterDto
         * <li>If teh return is true the data in the database is changed from the tranBeforeDto.<br>
         * <li> If teh return is false the database is not updated and returns newDto with update dto pupalated with new data retrived from database
         *  marging transaction After and before tranactions.
	     @param dbDto
	     @param transAfterDto
	     @param transBeforeDto
	     @param newDto
	     */
        private bool mergeInventoryDto(McsInventoryDto usdotAddrChangeDto, McsInventoryDto transAfterUsdotAddrChangeDto,
            McsInventoryDto transBeforeUsdotAddrChangeDto, McsInventoryDto newDto)
        {
            // The parameters are, in order, the current row, the after image and the before image,
            // and the merged values go into newDto. Each listed property is set from mergeData
            // with that argument order. The method returns false because recordChanged is never
            // assigned.
            bool recordChanged = false;

            newDto.AccountNbr = mergeData(usdotAddrChangeDto.AccountNbr, transAfterUsdotAddrChangeDto.AccountNbr, transBeforeUsdotAddrChangeDto.AccountNbr);
            newDto.FlNbr = mergeData(usdotAddrChangeDto.FlNbr, transAfterUsdotAddrChangeDto.FlNbr, transBeforeUsdotAddrChangeDto.FlNbr);
            newDto.FlExpCcyy = mergeData(usdotAddrChangeDto.FlExpCcyy, transAfterUsdotAddrChangeDto.FlExpCcyy, transBeforeUsdotAddrChangeDto.FlExpCcyy);
            newDto.FlExpMm = mergeData(usdotAddrChangeDto.FlExpMm, transAfterUsdotAddrChangeDto.FlExpMm, transBeforeUsdotAddrChangeDto.FlExpMm);
            newDto.SupNbr = mergeData(usdotAddrChangeDto.SupNbr,transAfterUsdotAddrChangeDto.SupNbr, transBeforeUsdotAddrChangeDto.SupNbr);
            newDto.LastUpdTs = mergeData(usdotAddrChangeDto.LastUpdTs,transAfterUsdotAddrChangeDto.LastUpdTs, transBeforeUsdotAddrChangeDto.LastUpdTs);
            newDto.LastUpdUserid = mergeData(usdotAddrChangeDto.LastUpdUserid,transAfterUsdotAddrChangeDto.LastUpdUserid, transBeforeUsdotAddrChangeDto.LastUpdUserid);
            newDto.UnitNbrInd = mergeData(usdotAddrChangeDto.UnitNbrInd,transAfterUsdotAddrChangeDto.UnitNbrInd, transBeforeUsdotAddrChangeDto.UnitNbrInd);
            newDto.VehId = mergeData(usdotAddrChangeDto.VehId,transAfterUsdotAddrChangeDto.VehId, transBeforeUsdotAddrChangeDto.VehId);
            newDto.ProdStatusInd = mergeData(usdotAddrChangeDto.ProdStatusInd,transAfterUsdotAddrChangeDto.ProdStatusInd, transBeforeUsdotAddrChangeDto.ProdStatusInd);
            newDto.ProdCntlNbr = mergeData(usdotAddrChangeDto.ProdCntlNbr,transAfterUsdotAddrChangeDto.ProdCntlNbr, transBeforeUsdotAddrChangeDto.ProdCntlNbr);
            newDto.ProdType = mergeData(usdotAddrChangeDto.ProdType,transAfterUsdotAddrChangeDto.ProdType, transBeforeUsdotAddrChangeDto.ProdType);
            newDto.UserIdInv = mergeData(usdotAddrChangeDto.UserIdInv,transAfterUsdotAddrChangeDto.UserIdInv, transBeforeUsdotAddrChangeDto.UserIdInv);
            newDto.ProdIssueDt = mergeData(usdotAddrChangeDto.ProdIssueDt,transAfterUsdotAddrChangeDto.ProdIssueDt, transBeforeUsdotAddrChangeDto.ProdIssueDt);
            newDto.StatusEffDt = mergeData(usdotAddrChangeDto.StatusEffDt,transAfterUsdotAddrChangeDto.StatusEffDt, transBeforeUsdotAddrChangeDto.StatusEffDt);
            newDto.PlateIssueLocInd = mergeData(usdotAddrChangeDto.PlateIssueLocInd,transAfterUsdotAddrChangeDto.PlateIssueLocInd, transBeforeUsdotAddrChangeDto.PlateIssueLocInd);
            newDto.OfficeId = mergeData(usdotAddrChangeDto.OfficeId,transAfterUsdotAddrChangeDto.OfficeId, transBeforeUsdotAddrChangeDto.OfficeId);
            newDto.WorkStationId = mergeData(usdotAddrChangeDto.WorkStationId,transAfterUsdotAddrChangeDto.WorkStationId, transBeforeUsdotAddrChangeDto.WorkStationId);
            // ProdExpCcyy is merged as it stands. The lookup in the caller converts it to an
            // integer, but the merge does not.
            newDto.ProdExpCcyy = mergeData(usdotAddrChangeDto.ProdExpCcyy,transAfterUsdotAddrChangeDto.ProdExpCcyy, transBeforeUsdotAddrChangeDto.ProdExpCcyy);
            return recordChanged;
        }
    }
}
