/*
 * Undoes logged changes to permit load-dimension, load-dimension history, invoice, special-field,
 * supplement-fee, document, document-rel, axle weight, load chart, condition, bridge calculation
 * and attachment rows, with one private method per table. Each method parses the log entry's row
 * image text into that table's DTO, often fetches the stored row by the logged key, and then
 * branches on the first character of the table action indicator and of the row image type. Inserts
 * are undone by deleting. Updates, where allowed, are undone by writing a merged DTO back. Some
 * deletes are undone by reinserting the logged image. Each write is followed by updateTransLog on
 * the entry or entries it used. Update back-outs take the next entry of the shared tlogDtos list
 * by pre-incrementing the shared transLogCounter, so each such entry must be directly followed by
 * its paired entry.
 */
using System;

using GenUtil;
using GenUtil.Util;
using GenUtil.Dto;
using GenUtil.Dto.OO;
using GenUtil.Dto.Phoenix;
using GenUtil.Dto.Enterprise;
using GenDataLayer.Dao;
using GenServiceLayer.Util;

namespace PermitServiceLayer.Util
{
	/// <summary>
	/// Summary description for TransLogDto.
    /// Roll back entire transaction 
	/// </summary>
	public partial class PermitTransLog : TransLog
	{
        /// <summary>
        /// This method backOut TranLogs for the Odow_load_dimension
        /// </summary>
        /// <param name="irpContext"></param>
        /// <param name="transLogDto">Table alias 'Odow_load_Dimension'</param>
        /// <returns></returns>
        private int backOutPermitOdowLoadDimension(SessionContext irpContext, TransLogDto transLogDto)
        {
            // odowloaddimdto starts as an empty DTO and is replaced by the stored row only when
            // the logged load UID is non-zero, so a zero UID leaves the merges below working
            // against an empty current image.
            McsPermitOdowLoadDimDto odowloaddimdto = new McsPermitOdowLoadDimDto();
            McsPermitOdowLoadDimDto odowloaddimLogdto = new McsPermitOdowLoadDimDto();
            int returnCode = 0;
            logger.debug("Entering TransLogDto.backOutPermitOdowLoadDimension()");
            try
            {
                // setObject fills the DTO from the entry's row image text; every key and
                // comparison value used later in this method comes from this logged image rather
                // than from the session.
                odowloaddimLogdto.setObject(transLogDto.getRowImageText());

                irpContext.getPermitAccountNo();

                // The same UID selects the stored row for the merge and is the only key passed to
                // the delete below.
                int loadUid = odowloaddimLogdto.getLoadUID();

                if (loadUid != 0)
                    odowloaddimdto = oDLoadDimensionDao.fetchLoadDimensionRecord(loadUid);
                

                // Indexing [0] on an empty indicator throws IndexOutOfRangeException, which the
                // catch turns into a BusinessException. An indicator other than I, U or D matches
                // no case, so the method returns 0 without writing anything.
                char actionInd = transLogDto.getTableActionInd()[0];
                switch (actionInd)
                {
                    case 'I':
                        // Only an entry whose row image type starts with 'A' is acted on; any
                        // other type ends this case without a write.
                        if (transLogDto.getRowImageTyeInd()[0] == 'A')
                        {
                            McsPermitOdowLoadDimDto odowloaddimOrgdto = new McsPermitOdowLoadDimDto();


                            // An insert has no earlier image, so a fresh empty DTO is passed as
                            // the original. The delete and the log update run only when the merge
                            // returns false; a true result leaves both the row and the log entry
                            // untouched.
                            if (!margePermitOdowLoadDimensionDto(odowloaddimdto, odowloaddimLogdto, new McsPermitOdowLoadDimDto(), odowloaddimOrgdto))
                            {
                                // Deleting by load UID removes the inserted row. updateTransLog
                                // runs only after the delete returns, so a failing delete leaves
                                // the log entry as it was.
                                oDLoadDimensionDao.deleteOdowLoadDimension(loadUid);
                                transLogDao.updateTransLog(transLogDto.getServiceTransID(), transLogDto.getTransLogUid(), irpContext.getUserId());
                            }
                        }
                        break;
                    case 'U':
                        if (transLogDto.getRowImageTyeInd()[0] == 'A')
                        {
                            // Pre-incrementing transLogCounter reads the entry just after the
                            // current one and leaves the counter pointing at it after return. If
                            // the current entry is the last one, the indexer throws and the catch
                            // below wraps the exception.
                            TransLogDto orgTransLogDto = tlogDtos[++transLogCounter];

                            McsPermitOdowLoadDimDto odowloaddimLogOrgDto = new McsPermitOdowLoadDimDto();
                            // The paired entry's row image is parsed as the third merge input,
                            // next to the stored row and the current logged image.
                            odowloaddimLogOrgDto.setObject(orgTransLogDto.getRowImageText());

                            McsPermitOdowLoadDimDto odowloaddimResultDto = new McsPermitOdowLoadDimDto();

                            // The merge fills odowloaddimResultDto with the values to write back,
                            // and its boolean result decides whether any write happens.
                            bool isMatch = margePermitOdowLoadDimensionDto(odowloaddimdto, odowloaddimLogdto, odowloaddimLogOrgDto, odowloaddimResultDto);
                            // The audit fields are stamped with the local time and the session
                            // user before the match test, so the result carries them whether or
                            // not it is written.
                            odowloaddimResultDto.setLastUpdTs(System.DateTime.Now);
                            odowloaddimResultDto.setLastUpdUserId(irpContext.getUserId());

                            if (!isMatch)
                            {
                                // When there is no match, the merged result replaces the stored
                                // row. Then both entries of the pair, the current one and the one
                                // read through the counter, are updated under the same service
                                // transaction ID.
                                oDLoadDimensionDao.updateLoadDimension(odowloaddimResultDto);
                                transLogDao.updateTransLog(transLogDto.getServiceTransID(), transLogDto.getTransLogUid(), irpContext.getUserId());
                                transLogDao.updateTransLog(transLogDto.getServiceTransID(), orgTransLogDto.getTransLogUid(), irpContext.getUserId());
                            }
                        }
                        break;
                    // For this table a logged delete ends the switch with no write and no log
                    // update.
                    case 'D':
                        break;
                }
            }
            catch (Exception ex)
            {
                // The fatal line records the InvokeMethods output of both the session and the log
                // entry. The original exception is then wrapped in a BusinessException, so this
                // path ends by throwing rather than returning.
                logger.fatal("Exception in TransLogDto.backOutPermitOdowLoadDimension()-Data[" + irpContext.InvokeMethods() + "," + transLogDto.InvokeMethods() + "]" + ex.Message, ex);
                returnCode = 3;
                throw new BusinessException(ex.Message, ex);
            }
            finally
            {
                // The finally block logs the return code on both the normal path and the exception
                // path.
                logger.debug("Ending of TransLogDto.backOutPermitOdowLoadDimension()" + returnCode.ToString());
            }
            // Returns 0 whenever no exception escapes, whether a write happened or not.
            return returnCode;
        }

        /// <summary>
        /// This method backOut TranLogs for the Odow_load_dimension_Hist
        /// </summary>
        /// <param name="irpContext"></param>
        /// <param name="transLogDto">Table alias 'Odow_load_Dimension_Hist'</param>
        /// <returns></returns>
        private  int backOutPermitOdowLoadDimensionHist(SessionContext irpContext, TransLogDto transLogDto)
        {
            // History rows follow the same pattern as the load-dimension back-out, but they are
            // keyed by load UID plus sequence number.
            ODLoadDimensionHistDto odowloaddimHistdto = new ODLoadDimensionHistDto();
            ODLoadDimensionHistDto odowloaddimHistLogdto = new ODLoadDimensionHistDto();
            int returnCode = 0;
            logger.debug("Entering in TransLogDto.backOutPermitOdowLoadDimensionHist()");
            try
            {
                odowloaddimHistLogdto.setObject(transLogDto.getRowImageText());


               irpContext.getPermitAccountNo();
              
               int  loadUid = odowloaddimHistLogdto.getLoadUID();
               int  seqNo = odowloaddimHistLogdto.getSeqNo();

               // The stored row is fetched only when the UID is non-zero and the sequence is not
               // -1. For example, UID 12 with sequence -1 skips the fetch and merges against an
               // empty DTO.
               if (loadUid != 0 && (seqNo != -1) )
                   odowloaddimHistdto =  oDLoadDimensionDao.fetchLoadDimensionHistRecord(loadUid, seqNo);


                char actionInd = transLogDto.getTableActionInd()[0];
                switch (actionInd)
                {
                    case 'I':
                        if (transLogDto.getRowImageTyeInd()[0] == 'A')
                        {
                            // Unlike the non-history method, an insert here is deleted with no
                            // merge check, using the logged UID and sequence even when the guard
                            // above skipped the fetch.
                            oDLoadDimensionDao.deleteOdowLoadDimensionHist(loadUid, seqNo);
                            transLogDao.updateTransLog(transLogDto.getServiceTransID(), transLogDto.getTransLogUid(), irpContext.getUserId());
                        }
                        break;
                    case 'U':
                        if (transLogDto.getRowImageTyeInd()[0] == 'A')
                        {
                            // This takes the paired entry in the same way as the other update
                            // back-outs and leaves transLogCounter advanced by one.
                            TransLogDto orgTransLogDto = tlogDtos[++transLogCounter];

                            ODLoadDimensionHistDto odowloaddimHistLogOrgDto = new ODLoadDimensionHistDto();
                            odowloaddimHistLogOrgDto.setObject(orgTransLogDto.getRowImageText());

                            ODLoadDimensionHistDto odowloaddimHistResultDto = new ODLoadDimensionHistDto();

                            // The stored history row, the logged image and the paired image go
                            // into the merge, which fills the result DTO and reports the match.
                            bool isMatch = margePermitOdowLoadDimensionHistDto(odowloaddimHistdto, odowloaddimHistLogdto, odowloaddimHistLogOrgDto, odowloaddimHistResultDto);


                            // The time and user stamps are applied to the result before the match
                            // test, as in the non-history method.
                            odowloaddimHistResultDto.setLastUpdTs(System.DateTime.Now);
                            odowloaddimHistResultDto.setLastUpdUserId(irpContext.getUserId());

                            if (!isMatch)
                            {
                               

                                // The result is written only when the merge reports no match, and
                                // both log entries of the pair are then updated.
                                oDLoadDimensionDao.updateLoadDimensionHist(odowloaddimHistResultDto);

                                transLogDao.updateTransLog(transLogDto.getServiceTransID(), transLogDto.getTransLogUid(), irpContext.getUserId());
                                transLogDao.updateTransLog(transLogDto.getServiceTransID(), orgTransLogDto.getTransLogUid(), irpContext.getUserId());
                            }
                        }
                        break;
                    case 'D':
                        break;
                }
            }
            catch (Exception ex)
            {
                // The error is logged with both objects' InvokeMethods output and rethrown as a
                // BusinessException that wraps the original.
                logger.fatal(" Exception in TransLogDto.backOutPermitOdowLoadDimensionHist()-Data[" + irpContext.InvokeMethods() + "," + transLogDto.InvokeMethods() + "]" + ex.Message, ex);
                returnCode = 3;
                throw new BusinessException(ex.Message, ex);
            }
            finally
            {
                logger.debug("Ending of TransLogDto.backOutPermitOdowLoadDimensionHist()" + returnCode.ToString());
            }
            return returnCode;
        }

        


        /// <summary>
        /// TransLog backOut logic on ENT_INVOICE Table 
        /// </summary>
        /// <param name="irpContext"></param>
        /// <param name="transLogDto"></param>
        /// <returns></returns>
        private int backOutEntInvoice(SessionContext irpContext, TransLogDto transLogDto)
        {
            // logDto holds the logged invoice image, and dbDto is replaced by the stored invoice,
            // which is fetched by the logged invoice number for every action with no key guard.
            EntInvoiceDto logDto = new EntInvoiceDto();
            EntInvoiceDto dbDto = new EntInvoiceDto();
            int returnCode = 0;

            try
            {
                logDto.setObject(transLogDto.getRowImageText());
                dbDto = entInvoiceDao.fetchInvDtls(logDto.getInvoiceNo());
                // The switch uses the first character of the action indicator directly, so an
                // empty indicator throws and the catch at the end wraps the exception.
                switch (transLogDto.getTableActionInd()[0])
                {
                    case 'I':

                        if (transLogDto.getRowImageTyeInd()[0] == 'A')
                        {
                            EntInvoiceDto tempOrgDto = new EntInvoiceDto();

                            // As with the other insert back-outs, an empty original is passed to
                            // the merge, and the invoice is deleted by its logged number only when
                            // the merge returns false.
                            if (!mergeEntInvoiceDto(dbDto, logDto, new EntInvoiceDto(), tempOrgDto))
                            {
                                entInvoiceDao.DeleteInv(logDto.getInvoiceNo());
                                transLogDao.updateTransLog(transLogDto.getServiceTransID(), transLogDto.getTransLogUid(), irpContext.getUserId());
                            }
                        }
                        break;
                    case 'U':
                        if (transLogDto.getRowImageTyeInd()[0] == 'A')
                        {
                            // isChangeOnOrgData records whether the merged invoice was written,
                            // and the return code below depends on it.
                            bool isChangeOnOrgData = false;
                            // The paired entry just after the current one is read by
                            // pre-incrementing transLogCounter, and its image becomes tempOrgDto.
                            TransLogDto tempTransLogDto = tlogDtos[++transLogCounter];

                            EntInvoiceDto tempOrgDto = new EntInvoiceDto();
                            tempOrgDto.setObject(tempTransLogDto.getRowImageText());

                            EntInvoiceDto resultDto = new EntInvoiceDto();

                            // mergeEntInvoiceDto combines the stored, logged and paired images
                            // into resultDto, which is then stamped with the time and user
                            // whatever the outcome.
                            bool isMatch = mergeEntInvoiceDto(dbDto, logDto, tempOrgDto, resultDto);
                            resultDto.setLastUpdTs(System.DateTime.Now);
                            resultDto.setLastUpdUserId(irpContext.getUserId());

                            if (!isMatch)
                            {
                                // The merged invoice is written, and then both entries of the pair
                                // are updated under the service transaction ID before the flag is
                                // set.
                                entInvoiceDao.updateEntInv(resultDto);
                                transLogDao.updateTransLog(transLogDto.getServiceTransID(), transLogDto.getTransLogUid(), irpContext.getUserId());
                                transLogDao.updateTransLog(transLogDto.getServiceTransID(), tempTransLogDto.getTransLogUid(), irpContext.getUserId());
                                isChangeOnOrgData = true;
                            }

                            // When the merge matched and nothing was written, the method returns
                            // 1. Every other path that finishes normally returns 0.
                            if (!isChangeOnOrgData)
                            {
                                returnCode = 1;
                            }
                        }
                        break;
                    case 'D':
                        // For a before image of a deleted invoice, the row is recreated from it and
                        // the entry marked, like the document back-outs below.
                        if (transLogDto.getRowImageTyeInd()[0] == 'B')
                        {
                            // The logged image is reinserted as parsed; unlike the document and
                            // attachment reinserts, no audit fields are reset first.
                            entInvoiceDao.insertInv(logDto);
                            transLogDao.updateTransLog(transLogDto.getServiceTransID(), transLogDto.getTransLogUid(), irpContext.getUserId());
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                // Errors are wrapped in a plain Exception with the method name as a prefix, not in
                // a BusinessException, and nothing is logged here.
                returnCode = 4;
                throw new Exception("Exception in TransLog.backOutEntInvoice() :" + ex.Message, ex);
            }
            return returnCode;
        }


        
        /// <summary>
        /// This method backOut TranLogs for the Mcs_Permit_Special_Field_Value_Dto
        /// </summary>
        /// <param name="irpContext"></param>
        /// <param name="transLogDto">Table alias 'Odow_special_Field'</param>
        /// <returns></returns>
        private int backOutPermitSPFieldValueDto(SessionContext irpContext, TransLogDto transLogDto)
        {
            // The stored special-field row is fetched into odowPermitSFValueDto only when the key
            // checks below pass; otherwise it stays empty.
            McsPermitSpecialFieldValueDto odowPermitSFValueDto = new McsPermitSpecialFieldValueDto();
            McsPermitSpecialFieldValueDto odowPermitSFValueLogdto = new McsPermitSpecialFieldValueDto();
            int returnCode = 0;
            logger.debug("Entering TransLogDto.backOutPermitSPFieldValueDto()");
            try
            {
                odowPermitSFValueLogdto.setObject(transLogDto.getRowImageText());

                // The account number comes from the session, while every other key part comes from
                // the logged image.
                int  accountNo = irpContext.PermitAccountNo;
                short  permitCcyy = odowPermitSFValueLogdto.PermitCcyy;
                short  permitmm = odowPermitSFValueLogdto.PermitMm;
                string permitCd = odowPermitSFValueLogdto.PermitCd;
                int supSeqNbr = odowPermitSFValueLogdto.SupSeqNbr;
                short supNbr = odowPermitSFValueLogdto.SupNbr;
                int screenId = odowPermitSFValueLogdto.ScreenId;
                int userControlId = odowPermitSFValueLogdto.UserControlId;
                int specialFieldId = odowPermitSFValueLogdto.SpecialFieldId;
                int tableRowId = odowPermitSFValueLogdto.RowId;

                // The fetch needs a non-zero account, year and month, a non-empty code, a sequence
                // other than -1 and a supplement number of zero or more. Supplement 0 passes and
                // -1 fails. The screen, control, field and row ids are not checked.
                if ((accountNo != 0 && permitCcyy != 0 && supSeqNbr != -1 && permitCd != "" && supNbr >= 0 && permitmm != 0))
                    odowPermitSFValueDto = PermitDataLayer.Dao.odowDaoFactory.getPermitSpecialFieldValueDao().getPermitSpecialFieldValueDto(accountNo, permitCd, permitCcyy, supSeqNbr, supNbr, screenId, userControlId, specialFieldId, tableRowId, permitmm);


                char actionInd = transLogDto.getTableActionInd()[0];
                switch (actionInd)
                {
                    case 'I':
                        if (transLogDto.getRowImageTyeInd()[0] == 'A')
                        {
                            // The inserted value is deleted unconditionally by seven key parts.
                            // The screen id, user control id and row id used by the fetch are not
                            // passed to the delete.
                            PermitDataLayer.Dao.odowDaoFactory.getPermitSpecialFieldValueDao().deletePermitSPFieldValueDto(accountNo, permitCd, permitCcyy, supSeqNbr, supNbr, specialFieldId, permitmm);
                            transLogDao.updateTransLog(transLogDto.getServiceTransID(), transLogDto.getTransLogUid(), irpContext.getUserId());
                        }
                        break;
                    case 'U':
                        if (transLogDto.getRowImageTyeInd()[0] == 'A')
                        {
                            // The paired original entry is read by pre-incrementing
                            // transLogCounter, as in the other update back-outs.
                            TransLogDto orgTransLogDto = tlogDtos[++transLogCounter];

                            McsPermitSpecialFieldValueDto odowPermitSFValueLogOrgDto = new McsPermitSpecialFieldValueDto();
                            odowPermitSFValueLogOrgDto.setObject(orgTransLogDto.getRowImageText());

                            McsPermitSpecialFieldValueDto odowPermitSFValueResultDto = new McsPermitSpecialFieldValueDto();

                            // The merge takes the stored value, the logged image and the paired
                            // image and fills the result DTO.
                            bool isMatch = margePermitSPFieldValueDto(odowPermitSFValueDto, odowPermitSFValueLogdto, odowPermitSFValueLogOrgDto, odowPermitSFValueResultDto);
                            // Along with the time and user stamps, the result takes the session's
                            // office id before the match test.
                            odowPermitSFValueResultDto.setLastUpdTs(System.DateTime.Now);
                            odowPermitSFValueResultDto.setLastUpdUserid(irpContext.getUserId());
                            odowPermitSFValueResultDto.OfficeId = irpContext.OfficeId;
                            if (!isMatch)
                            {
                                // The merged value is written only on no match, and then both
                                // entries of the pair are updated.
                                PermitDataLayer.Dao.odowDaoFactory.getPermitSpecialFieldValueDao().updateMcsPermitSpecialFieldValueDto(odowPermitSFValueResultDto);
                                transLogDao.updateTransLog(transLogDto.getServiceTransID(), transLogDto.getTransLogUid(), irpContext.getUserId());
                                transLogDao.updateTransLog(transLogDto.getServiceTransID(), orgTransLogDto.getTransLogUid(), irpContext.getUserId());
                            }
                        }
                        break;
                    case 'D':
                        break;
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in TransLogDto.backOutPermitSPFieldValueDto()-Data[" + irpContext.InvokeMethods() + "," + transLogDto.InvokeMethods() + "]" + ex.Message, ex);
                returnCode = 3;
                throw new BusinessException(ex.Message, ex);
            }
            // This exit message sits outside any finally block, so it is logged only when the
            // method completes without an exception.
            logger.debug("Ending of TransLogDto.backOutPermitSPFieldValueDto()");
            return returnCode;
        }

      


       

        /// <summary>
        /// This method backOut TranLogs for the Odow_spplement Fee
        /// </summary>
        /// <param name="irpContext"></param>
        /// <param name="transLogDto">Table alias 'Supplement Fee Dto'</param>
        /// <returns></returns>
        private int backOutOdowSupplementFeeDto(SessionContext irpContext, TransLogDto transLogDto)
        {
            // odowSuppFeeDto stays empty unless the key checks below allow the fetch.
            ODSuppFeeDto odowSuppFeeDto = new ODSuppFeeDto();
            ODSuppFeeDto odowSuppFeeLogDto = new ODSuppFeeDto();
            int returnCode = 0;

            logger.debug("Entering TransLogDto.backOutOdowSupplementFeeDto()");
            try
            {
                odowSuppFeeLogDto.setObject(transLogDto.getRowImageText());

                // All key parts, including the account number, come from the logged image; the
                // session supplies only the user id.
                int accountNbr = odowSuppFeeLogDto.getAccountNbr();
                short permitYear = odowSuppFeeLogDto.getPermitYear();
                short permitMonth = odowSuppFeeLogDto.PermitMm;
                string permitCode = odowSuppFeeLogDto.getPermitCode();
                int permitSeqNbr = odowSuppFeeLogDto.getPermitSeqNbr();
                short suppNbr = odowSuppFeeLogDto.getSuppNbr();
                string admFeeType = odowSuppFeeLogDto.getAdm_FeeType();

                // The fetch needs a non-zero account, year and month, a non-empty permit code and
                // fee type, a sequence other than -1 and a supplement number of zero or more.
                if ((accountNbr != 0 && permitYear != 0 && permitSeqNbr != -1 && permitCode != "" && suppNbr >= 0 && admFeeType != "" && permitMonth != 0))
                    odowSuppFeeDto = oDSupplemntFeeDao.getSupplementFee(accountNbr, permitCode, permitYear, permitSeqNbr, suppNbr, admFeeType ,permitMonth);
                // Only an insert entry with row image type 'A' is handled. Update and delete
                // entries return 0 with no write and leave transLogCounter unchanged, so no paired
                // entry is consumed here.
                if (transLogDto.getTableActionInd()[0] == 'I' && transLogDto.getRowImageTyeInd()[0] == 'A')
                {
                    ODSuppFeeDto odowSuppFeeDtoOrg = new ODSuppFeeDto();


                    // An empty original goes into the merge, and the fee row is deleted only when
                    // the merge returns false.
                    if (!margeOdowSupplementFeeDto(odowSuppFeeDto, odowSuppFeeLogDto, new ODSuppFeeDto(), odowSuppFeeDtoOrg))
                    {
                        // The delete takes the key parts in a different order from the fetch:
                        // year, sequence and then code, instead of code, year and sequence.
                        oDSupplemntFeeDao.deleteSupplementFee(accountNbr, permitYear, permitSeqNbr, permitCode, suppNbr, admFeeType, permitMonth);
                        transLogDao.updateTransLog(transLogDto.getServiceTransID(), transLogDto.getTransLogUid(), irpContext.getUserId());
                    }

                }


            }
            catch (Exception ex)
            {
                logger.fatal("Exception in TransLogDto.backOutOdowSupplementFeeDto()-Data[" + irpContext.InvokeMethods() + "," + transLogDto.InvokeMethods() + "]" + ex.Message, ex);
                returnCode = 3;
                throw new BusinessException(ex.Message, ex);
            }
            finally
            {
                logger.debug("Ending of TransLogDto.backOutOdowSupplementFeeDto()" + returnCode.ToString());
            }
            return returnCode;
        }

        /// <summary>
        /// This method backOut TranLogs for the Odow_Document
        /// </summary>
        /// <param name="irpContext"></param>
        /// <param name="transLogDto">Table alias 'Odow_Document'</param>
        /// <returns></returns>
        private int backOutDocument(SessionContext irpContext, TransLogDto transLogDto)
        {
            // The stored document is fetched by the logged document number for every action, with
            // no guard on the number.
            McsDocumentDto logdocumentDto = new McsDocumentDto();
            McsDocumentDto documentDto = new McsDocumentDto();
            int returnCode = 0;
            logger.debug("Entering TransLogDto.backOutPermitOdow()");
            try
            {
                logdocumentDto.setObject(transLogDto.getRowImageText());

                int docNbr = logdocumentDto.DocNbr;

                documentDto = documentDao.getMcsDocumentDto(docNbr);

                char actionInd = transLogDto.getTableActionInd()[0];
                switch (actionInd)
                {
                    case 'I':
                        if (transLogDto.getRowImageTyeInd()[0] == 'A')
                        {
                            McsDocumentDto OdowDocOrgdto = new McsDocumentDto();
                            // An empty original goes into the merge, and the document is deleted
                            // by number only when the merge returns false.
                            if (!margeDocumentDto(documentDto, logdocumentDto, new McsDocumentDto(), OdowDocOrgdto))
                            {
                                documentDao.deleteMcsDocumentDto(docNbr);
                                transLogDao.updateTransLog(transLogDto.getServiceTransID(), transLogDto.getTransLogUid(), irpContext.getUserId());
                            }
                        }
                        break;
                    case 'U':
                        if (transLogDto.getRowImageTyeInd()[0] == 'A')
                        {
                            // Advancing transLogCounter reads the paired entry, whose image is the
                            // third merge input.
                            TransLogDto orgTransLogDto = tlogDtos[++transLogCounter];

                            McsDocumentDto OdowDomentLogOrgDto = new McsDocumentDto();
                            OdowDomentLogOrgDto.setObject(orgTransLogDto.getRowImageText());

                            McsDocumentDto OdowDocResultDto = new McsDocumentDto();

                            // After the merge, the result is stamped with the time, the session
                            // user and the session workstation id before the match test.
                            bool isMatch = margeDocumentDto(documentDto, logdocumentDto, OdowDomentLogOrgDto, OdowDocResultDto);
                            OdowDocResultDto.LastUpdTs = System.DateTime.Now;
                            OdowDocResultDto.LastUpdUserid = irpContext.getUserId();
                            OdowDocResultDto.WorkStationId = irpContext.WorkstationId;
                            if (!isMatch)
                            {
                                // The merged document is written only on no match, and both
                                // entries of the pair are then updated.
                                documentDao.updateMcsDocumentDto(OdowDocResultDto);
                                transLogDao.updateTransLog(transLogDto.getServiceTransID(), transLogDto.getTransLogUid(), irpContext.getUserId());
                                transLogDao.updateTransLog(transLogDto.getServiceTransID(), orgTransLogDto.getTransLogUid(), irpContext.getUserId());
                            }
                        }
                        break;
                    case 'D':
                        // For a delete whose row image type starts with 'B', the logged document
                        // gets fresh time, user and workstation stamps and is reinserted. The
                        // insert goes through GenDaoFactory, while the other calls here use the
                        // documentDao field.
                        if (transLogDto.getRowImageTyeInd()[0] == 'B')
                        {
                            logdocumentDto.LastUpdTs = System.DateTime.Now;
                            logdocumentDto.LastUpdUserid = irpContext.getUserId();
                            logdocumentDto.WorkStationId = irpContext.WorkstationId;
                            GenDaoFactory.getMcsDocumentDao().insertMcsDocumentDto(logdocumentDto);
                            transLogDao.updateTransLog(transLogDto.getServiceTransID(), transLogDto.getTransLogUid(), irpContext.getUserId());
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                // The log text names backOutPermitOdow, the same text used by the document-rel,
                // axle weight and load chart methods, so only the InvokeMethods data shows which
                // table was involved.
                logger.fatal("Exception in TransLogDto.backOutPermitOdow()-Data[" + irpContext.InvokeMethods() + "," + transLogDto.InvokeMethods() + "]" + ex.Message, ex);
                returnCode = 3;
                throw new BusinessException(ex.Message, ex);
            }
            finally
            {
                logger.debug("Ending of TransLogDto.backOutPermitOdow()" + returnCode.ToString());
            }
            return returnCode;
        }



        /// <summary>
        /// This method backOut TranLogs for the Odow_Document
        /// </summary>
        /// <param name="irpContext"></param>
        /// <param name="transLogDto">Table alias 'Odow_Document'</param>
        /// <returns></returns>
        private int backOutDocumentRelCparsDto(SessionContext irpContext, TransLogDto transLogDto)
        {
            // This follows the document back-out, but for the related DTO, and it also fetches the
            // stored row by the logged document number with no guard.
            McsDocumentRelCparsDto documentRelCparsLogDto = new McsDocumentRelCparsDto();
            McsDocumentRelCparsDto documentRelCparsDto = new McsDocumentRelCparsDto();
            int returnCode = 0;
            logger.debug("Entering TransLogDto.backOutPermitOdow()");
            try
            {
                documentRelCparsLogDto.setObject(transLogDto.getRowImageText());

                int docNbr = documentRelCparsLogDto.DocNbr;

                documentRelCparsDto = documentRelCparsDao.getMcsDocumentRelCparsDto(docNbr);

                char actionInd = transLogDto.getTableActionInd()[0];
                switch (actionInd)
                {
                    case 'I':
                        if (transLogDto.getRowImageTyeInd()[0] == 'A')
                        {
                            McsDocumentRelCparsDto documentRelCparsOrgdto = new McsDocumentRelCparsDto();
                            // An empty original goes into the merge, and the related row is
                            // deleted by document number only when the merge returns false.
                            if (!margeDocumentRelCparsDto(documentRelCparsDto, documentRelCparsLogDto, new McsDocumentRelCparsDto(), documentRelCparsOrgdto))
                            {
                                documentRelCparsDao.deleteMcsDocumentRelCparsDto(docNbr);
                                transLogDao.updateTransLog(transLogDto.getServiceTransID(), transLogDto.getTransLogUid(), irpContext.getUserId());
                            }
                        }
                        break;
                    case 'U':
                        if (transLogDto.getRowImageTyeInd()[0] == 'A')
                        {
                            // The paired original entry is read by pre-incrementing
                            // transLogCounter.
                            TransLogDto orgTransLogDto = tlogDtos[++transLogCounter];

                            McsDocumentRelCparsDto documentRelCpasLogOrgDto = new McsDocumentRelCparsDto();
                            documentRelCpasLogOrgDto.setObject(orgTransLogDto.getRowImageText());

                            McsDocumentRelCparsDto documentRelCpasResultDto = new McsDocumentRelCparsDto();

                            // The merge fills the result DTO, which receives the time and user
                            // stamps but no workstation id.
                            bool isMatch = margeDocumentRelCparsDto(documentRelCparsDto, documentRelCparsLogDto, documentRelCpasLogOrgDto, documentRelCpasResultDto);
                            documentRelCpasResultDto.setLastUpdTs(System.DateTime.Now);
                            documentRelCpasResultDto.setLastUpdUserid(irpContext.getUserId());
                            if (!isMatch)
                            {
                                // On no match the merged row is written, and then both entries are
                                // updated under the service transaction ID.
                                documentRelCparsDao.updateMcsDocumentRelCparsDto(documentRelCpasResultDto);
                                transLogDao.updateTransLog(transLogDto.getServiceTransID(), transLogDto.getTransLogUid(), irpContext.getUserId());
                                transLogDao.updateTransLog(transLogDto.getServiceTransID(), orgTransLogDto.getTransLogUid(), irpContext.getUserId());
                            }
                        }
                        break;
                    case 'D':
                        // For a delete whose row image type starts with 'B', the logged row gets
                        // fresh stamps and is reinserted through GenDaoFactory, and then its entry
                        // is updated.
                        if (transLogDto.getRowImageTyeInd()[0] == 'B')
                        {
                            documentRelCparsLogDto.LastUpdTs = System.DateTime.Now;
                            documentRelCparsLogDto.LastUpdUserid = irpContext.getUserId();
                            GenDaoFactory.getMcsDocumentRelCparsDao().insertMcsDocumentRelCparsDto(documentRelCparsLogDto);
                            transLogDao.updateTransLog(transLogDto.getServiceTransID(), transLogDto.getTransLogUid(), irpContext.getUserId());
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in TransLogDto.backOutPermitOdow()-Data[" + irpContext.InvokeMethods() + "," + transLogDto.InvokeMethods() + "]" + ex.Message, ex);
                returnCode = 3;
                throw new BusinessException(ex.Message, ex);
            }
            finally
            {
                logger.debug("Ending of TransLogDto.backOutPermitOdow()" + returnCode.ToString());
            }
            return returnCode;
        }

        /// <summary>
        /// This method backOut TranLogs for the mcs_Permit_Axle_Wgt
        /// </summary>
        /// <param name="irpContext"></param>
        /// <param name="transLogDto">Table alias 'mcs_Permit_Axle_Wgt'</param>
        /// <returns></returns>
        private int backOutMcsPermitAxleWgtDto(SessionContext irpContext, TransLogDto transLogDto)
        {
            // No stored row is read for axle weights; the back-out works only from the logged
            // image.
            McsPermitAxleWgtDto odowAxleWgtLogdto = new McsPermitAxleWgtDto();
            int returnCode = 0;
            logger.debug("Entering TransLogDto.backOutPermitOdow()");
            try
            {
                odowAxleWgtLogdto.setObject(transLogDto.getRowImageText());

                // The axle UID and axle number form the delete key, and the delete call takes them
                // in the order number, then UID.
                int axleUid = odowAxleWgtLogdto.AxleUid;
                int axleNbr = odowAxleWgtLogdto.AxleNbr;

                char actionInd = transLogDto.getTableActionInd()[0];
                switch (actionInd)
                {
                    case 'I':
                        if (transLogDto.getRowImageTyeInd()[0] == 'A')
                        {
                            // The inserted axle row is deleted with no merge check, and the log
                            // entry is updated afterwards.
                            mcsPermitAxleWgtDao.deleteMcsPermitAxleWgtDto(axleNbr, axleUid);
                            transLogDao.updateTransLog(transLogDto.getServiceTransID(), transLogDto.getTransLogUid(), irpContext.getUserId());
                        }
                        break;
                    case 'U':
                        // This throw happens inside the try block, so the catch logs it as fatal
                        // and rethrows it as a BusinessException carrying this message.
                        // transLogCounter is not advanced.
                        throw new Exception("Update is not allowed on this table");

                    // A logged delete on this table ends with no write and no log update.
                    case 'D':

                        break;
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in TransLogDto.backOutPermitOdow()-Data[" + irpContext.InvokeMethods() + "," + transLogDto.InvokeMethods() + "]" + ex.Message, ex);
                returnCode = 3;
                throw new BusinessException(ex.Message, ex);
            }
            finally
            {
                logger.debug("Ending of TransLogDto.backOutPermitOdow()" + returnCode.ToString());
            }
            return returnCode;
        }

        /// <summary>
        /// This method backOut TranLogs for the mcs_Permit_Load_Chart_Val_Dto
        /// </summary>
        /// <param name="irpContext"></param>
        /// <param name="transLogDto">Table alias 'mcs_Permit_Load_Chart_Val_Dto'</param>
        /// <returns></returns>
        private int backOutMcsPermitLoadChartValDto(SessionContext irpContext, TransLogDto transLogDto)
        {
            // As with axle weights, no stored row is read; the load chart UID and load id from the
            // logged image form the delete key.
            McsPermitLoadChartValDto odowLoadChartValLogdto = new McsPermitLoadChartValDto();
            int returnCode = 0;
            logger.debug("Entering TransLogDto.backOutPermitOdow()");
            try
            {
                odowLoadChartValLogdto.setObject(transLogDto.getRowImageText());

                int loadChartUid = odowLoadChartValLogdto.LoadChartUid;
                int loadId = odowLoadChartValLogdto.LoadId;

                char actionInd = transLogDto.getTableActionInd()[0];
                switch (actionInd)
                {
                    case 'I':
                        if (transLogDto.getRowImageTyeInd()[0] == 'A')
                        {
                            // The inserted chart value is deleted unconditionally by UID and load
                            // id, and then its entry is updated.
                            mcsPermitLoadChartValDao.deleteMcsPermitLoadChartValDto(loadChartUid, loadId);
                            transLogDao.updateTransLog(transLogDto.getServiceTransID(), transLogDto.getTransLogUid(), irpContext.getUserId());
                        }
                        break;
                    case 'U':
                        // Update entries are refused here; the catch turns this exception into a
                        // BusinessException.
                        throw new Exception("Update is not allowed on this table");

                    case 'D':

                        break;
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in TransLogDto.backOutPermitOdow()-Data[" + irpContext.InvokeMethods() + "," + transLogDto.InvokeMethods() + "]" + ex.Message, ex);
                returnCode = 3;
                throw new BusinessException(ex.Message, ex);
            }
            finally
            {
                logger.debug("Ending of TransLogDto.backOutPermitOdow()" + returnCode.ToString());
            }
            return returnCode;
        }

        /// <summary>
        /// This method backOut TranLogs for the Odow_Bridge_Condition
        /// </summary>
        /// <param name="irpContext"></param>
        /// <param name="transLogDto">Table alias 'Odow_Document'</param>
        /// <returns></returns>
        private int backOutMcsPermitOdowCondDto(SessionContext irpContext, TransLogDto transLogDto)
        {
            // The condition row is identified entirely from the logged image by eight key parts,
            // including the condition id and version.
            McsPermitOdowCondDto odowOdowCondLogdto = new McsPermitOdowCondDto();
            int returnCode = 0;
            logger.debug("Entering in PermitTransLog.backOutMcsPermitOdowCondDto()");
            try
            {
                odowOdowCondLogdto.setObject(transLogDto.getRowImageText());

                int accountNbr = odowOdowCondLogdto.AccountNbr;
                short permitccyy = odowOdowCondLogdto.PermitCcyy;
                string permitcd = odowOdowCondLogdto.PermitCd;
                int seqnbr = odowOdowCondLogdto.SeqNbr;
                short supNbr = odowOdowCondLogdto.SupNbr;
                int condId = odowOdowCondLogdto.CondId;
                int condVersion = odowOdowCondLogdto.CondVersion;
                short permitmm = odowOdowCondLogdto.PermitMm;

                char actionInd = transLogDto.getTableActionInd()[0];
                switch (actionInd)
                {
                    case 'I':
                        if (transLogDto.getRowImageTyeInd()[0] == 'A')
                        {
                            // The delete takes the key parts in its own order: account, condition
                            // id, version, year, code, sequence, supplement and month.
                            mcsPermitOdowCondDao.deleteMcsPermitOdowCondDto(accountNbr, condId, condVersion, permitccyy, permitcd, seqnbr, supNbr, permitmm);
                            transLogDao.updateTransLog(transLogDto.getServiceTransID(), transLogDto.getTransLogUid(), irpContext.getUserId());
                        }
                        break;
                    case 'U':
                        // Updates are refused, and the catch logs the exception and wraps it as a
                        // BusinessException.
                        throw new Exception("Update is not allowed on this table");

                    case 'D':

                        break;
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in PermitTransLog.backOutMcsPermitOdowCondDto()-Data[" + irpContext.InvokeMethods() + "," + transLogDto.InvokeMethods() + "]" + ex.Message, ex);
                returnCode = 3;
                throw new BusinessException(ex.Message, ex);
            }
            finally
            {
                logger.debug("Ending of PermitTransLog.backOutMcsPermitOdowCondDto()" + returnCode.ToString());
            }
            return returnCode;
        }

        /// <summary>
        /// This method backOut TranLogs for the Odow_Bridge_Clac_Result
        /// </summary>
        /// <param name="irpContext"></param>
        /// <param name="transLogDto">Table alias 'Odow_Document'</param>
        /// <returns></returns>
        private int backOutBridgeCalcResultDto(SessionContext irpContext, TransLogDto transLogDto)
        {
            // Only the axle UID is taken from the logged bridge calculation image, and it is the
            // sole delete key.
            McsPermitBridgeCalcDto odowBridgeLogdto = new McsPermitBridgeCalcDto();
            int returnCode = 0;
            logger.debug("Entering in PermitTransLog.backOutBridgeCalcResultDto()");
            try
            {
                odowBridgeLogdto.setObject(transLogDto.getRowImageText());

                int axleUid = odowBridgeLogdto.AxleUid;


                char actionInd = transLogDto.getTableActionInd()[0];
                switch (actionInd)
                {
                    case 'I':
                        if (transLogDto.getRowImageTyeInd()[0] == 'A')
                        {
                            // The inserted calculation result is deleted by axle UID with no merge
                            // check, and then its entry is updated.
                            mcsPermitBridgeCalcDao.deleteBridgeCalcResultDto(axleUid);
                            transLogDao.updateTransLog(transLogDto.getServiceTransID(), transLogDto.getTransLogUid(), irpContext.getUserId());
                        }
                        break;
                    case 'U':
                        // Updates are refused in the same way as for the other insert-only tables.
                        throw new Exception("Update is not allowed on this table");

                    case 'D':

                        break;
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in PermitTransLog.backOutBridgeCalcResultDto()-Data[" + irpContext.InvokeMethods() + "," + transLogDto.InvokeMethods() + "]" + ex.Message, ex);
                returnCode = 3;
                throw new BusinessException(ex.Message, ex);
            }
            finally
            {
                logger.debug("Ending of PermitTransLog.backOutBridgeCalcResultDto()" + returnCode.ToString());
            }
            return returnCode;
        }

        /// <summary>
        /// This method backOut TranLogs for the Mcs_Permit_Attachments
        /// </summary>
        /// <param name="irpContext"></param>
        /// <param name="transLogDto">Table alias 'Odow_Document'</param>
        /// <returns></returns>
        private int backOutMcsPermitAttachmentsDto(SessionContext irpContext, TransLogDto transLogDto)
        {
            // The entry, exit and error log lines here name backOutBridgeCalcResultDto, so they
            // read the same as the bridge calculation method's own lines.
            McsPermitAttachmentsDto odowAttachmentsLogDto = new McsPermitAttachmentsDto();
            int returnCode = 0;
            logger.debug("Entering in PermitTransLog.backOutBridgeCalcResultDto()");
            try
            {
                odowAttachmentsLogDto.setObject(transLogDto.getRowImageText());

                // The seven attachment key parts all come from the logged image, and no stored row
                // is fetched.
                int accountNbr = odowAttachmentsLogDto.AccountNbr;
                string permitCd = odowAttachmentsLogDto.PermitCd;
                short permitCcyy = odowAttachmentsLogDto.PermitCcyy;
                int seqNbr = odowAttachmentsLogDto.SeqNbr;
                short supNbr = odowAttachmentsLogDto.SupNbr;
                int attachmentId = odowAttachmentsLogDto.AttachmentId;
                short permitmm = odowAttachmentsLogDto.PermitMm;

                char actionInd = transLogDto.getTableActionInd()[0];
                switch (actionInd)
                {
                    case 'I':
                        if (transLogDto.getRowImageTyeInd()[0] == 'A')
                        {
                            // The inserted attachment is deleted by account, attachment id, year,
                            // code, sequence, supplement and month, and then its entry is updated.
                            mcsPermitAttachmentsDao.deleteMcsPermitAttachmentsDto(accountNbr, attachmentId, permitCcyy, permitCd, seqNbr, supNbr, permitmm);
                            transLogDao.updateTransLog(transLogDto.getServiceTransID(), transLogDto.getTransLogUid(), irpContext.getUserId());
                        }
                        break;
                    case 'U':
                        // Updates are refused, and the catch turns this exception into a
                        // BusinessException.
                        throw new Exception("Update is not allowed on this table");

                    case 'D':
                        // For a delete whose row image type starts with 'B', the logged attachment
                        // gets fresh time and user stamps and is reinserted through
                        // mcsPermitAttachmentsDao, and then the entry is updated.
                        if (transLogDto.getRowImageTyeInd()[0] == 'B')
                        {
                            odowAttachmentsLogDto.LastUpdTs = System.DateTime.Now;
                            odowAttachmentsLogDto.LastUpdUserid = irpContext.getUserId();
                            mcsPermitAttachmentsDao.insertMcsPermitAttachmentsDto(odowAttachmentsLogDto);
                            transLogDao.updateTransLog(transLogDto.getServiceTransID(), transLogDto.getTransLogUid(), irpContext.getUserId());
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                // The logged data combines the session and log entry InvokeMethods output before
                // the exception is wrapped as a BusinessException.
                logger.fatal("Exception in PermitTransLog.backOutBridgeCalcResultDto()-Data[" + irpContext.InvokeMethods() + "," + transLogDto.InvokeMethods() + "]" + ex.Message, ex);
                returnCode = 3;
                throw new BusinessException(ex.Message, ex);
            }
            finally
            {
                logger.debug("Ending of PermitTransLog.backOutBridgeCalcResultDto()" + returnCode.ToString());
            }
            return returnCode;
        }
    }
}
