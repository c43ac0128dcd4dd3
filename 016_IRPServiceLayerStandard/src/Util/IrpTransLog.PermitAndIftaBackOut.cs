/*
 * Reverses logged row changes for permit, permit supplement and PhxRegFail tables, and drives the
 * IFTA back-out of a session's transaction log. iftaTransLogBackOut loads the log rows into the
 * shared tlogDtos array, walks it, and sends each row to a table-specific back-out method by table
 * name. Each back-out method parses the logged row image, reads the current database row by its
 * key, and acts on after-images only: an insert is undone by deleting the row, and an update is
 * undone by writing a row merged from the current, after and before values. An update's
 * before-image is taken from the next array slot, and the method advances the caller's index
 * through its ref parameter so that the loop skips it. tlogDtos must therefore be loaded before
 * any back-out method runs.
 */
#region

using Newtonsoft.Json;
using System;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;

#endregion

namespace IRPServiceLayer.Standard.Util
{
    public partial class IrpTransLog : GenServiceLayer.Standard.Util.TransLog
    {
        /// <summary>
        /// Undoes one logged change to a permit supplement row and returns 0 or 2; failures surface
        /// as exceptions rather than as a return code. For an update, locTransLogCounter is the
        /// caller's loop index into tlogDtos. It is moved forward by one so that the before-image
        /// row that follows is consumed here.
        /// </summary>
        private int backOutPermitSup(SessionContext irpContext, TransLogDto transLogDto, ref int locTransLogCounter)
        {
            char tableActionInd; // first character action on the table I=insert, U=update , D=delete
            PermitSuppDto dbDto = new PermitSuppDto(); // current db state
            PermitSuppDto transDto = new PermitSuppDto();
            int rc = 0; // 0=ok, 1=no db action created, 2=can't do recovery, 3= exception
            logger.debug("Entering TransLog.backOutPermitSup()");
            try
            {
                // The key values used for the lookup and for the delete come from the logged row
                // image, not from the database.
                transDto.setObject(transLogDto.getRowImageText());
                // The key is CAN, fleet expiry year, fleet number and supplement number, all taken
                // from the logged image; dbDto is the row as it stands now.
                dbDto = _permitSuppDao.getPermitSuppDto(transDto.getCan(), transDto.getFleetExpCcyy(), transDto.getFleetNbr(), transDto.getSupNo());

                // Only the first character is used; an empty indicator string throws on this index
                // and ends up in the catch below.
                tableActionInd = transLogDto.getTableActionInd()[0];
                switch (tableActionInd)
                {
                    case 'I': // we have to delete the row only if it still contains the inserted data, otherwise ignore
                        // A before-image row that reaches this method directly matches no branch
                        // here, so it changes nothing and leaves rc at 0.
                        if (transLogDto.getRowImageTyeInd()[0] == 'A') // after-image
                        {
                            PermitSuppDto recoveryDto = new PermitSuppDto();
                            // An insert has no before-image, so an empty DTO stands in the before
                            // position of the merge; recoveryDto is built but the delete below
                            // does not use it.
                            bool isErrorFound = margePermitSupDto(dbDto, transDto, new PermitSuppDto(), recoveryDto);
                            if (!isErrorFound)
                            {
                                // The arguments are passed in the order CAN, fleet number, fleet
                                // expiry year, supplement number, which differs from the fetch
                                // above. The numeric keys are narrowed to short.
                                _iPermitSuppCommandService.deletePermitSupp(transDto.getCan(), (short)transDto.getFleetNbr(), (short)transDto.getFleetExpCcyy(), (short)transDto.getSupNo());
                                // Updates this log entry, found by service transaction ID and log
                                // UID, with the current user.
                                _transLogDao.updateTransLog(transLogDto.getServiceTransID(), transLogDto.getTransLogUid(), irpContext.getUserId());
                            }
                        }
                        break;
                    case 'U': // we have to restore db data in columns that still contains the updated data
                        if (transLogDto.getRowImageTyeInd()[0] == 'A') // after-image
                        {
                            // get the before image 
                            TransLogDto beRowDto = tlogDtos[++locTransLogCounter];
                            // This is the same object as transDto, not a copy.
                            PermitSuppDto transAfterDto = transDto;
                            PermitSuppDto transBeforeDto = new PermitSuppDto();
                            transBeforeDto.setObject(beRowDto.getRowImageText());
                            PermitSuppDto recoveryDto = new PermitSuppDto();
                            bool isErrorFound = margePermitSupDto(dbDto, transAfterDto, transBeforeDto, recoveryDto);
                            // update the row to reversal state
                            recoveryDto.setLastUpdTs(DateTime.Now);
                            recoveryDto.setLastUpdUserId(irpContext.getUserId());
                            recoveryDto.OfficeId = irpContext.OfficeId;

                            if (!isErrorFound)
                            {
                                // The merged recoveryDto is written as the whole row, so every
                                // merged column, including the key columns, is sent in the update.
                                _permitSuppDao.updatePermitSupp(recoveryDto);
                                _transLogDao.updateTransLog(transLogDto.getServiceTransID(), transLogDto.getTransLogUid(), irpContext.getUserId());
                                // Both the after-image and the before-image log entries are
                                // updated, so neither is processed again as a separate step.
                                _transLogDao.updateTransLog(transLogDto.getServiceTransID(), beRowDto.getTransLogUid(), irpContext.getUserId());
                            }
                            else
                            {
                                // Returned only when the merge reports an error; nothing is
                                // written and neither log entry is updated.
                                rc = 2;
                            }
                        }
                        break;
                    case 'D': // we have to add the deleted row
                        // Deletions cannot be reversed yet. This exception is caught below and
                        // rethrown with the method prefix, so callers see a wrapped "Not
                        // implemented." message.
                        throw new Exception("Not implemented.");
                }
            }
            catch (Exception e)
            {
                // Every failure, including a bad index or a failed DAO call, is logged at fatal
                // level and then rethrown, wrapped with the method name and the inner message.
                logger.fatal("Exception in TransLog.backOutPermitSup():" + e.Message, e);
                rc = 3;
                throw new Exception("Exception in TransLog.backOutPermitSup():" + e.Message, e);
            }
            logger.debug("Exiting TransLog.backOutPermitSup()");
            // An action character other than I, U or D reaches this point with rc still 0 and no
            // database change.
            return rc;
        }

        //end of backOutPermitSup

        private bool margePermitSupDto(PermitSuppDto dbDto, PermitSuppDto transAfterDto, PermitSuppDto transBeforeDto, PermitSuppDto newDto)
        {
            // Builds newDto field by field, each as mergeData over the current, after-image and
            // before-image value. The three inputs are only read; only newDto is written. The flag
            // returned is the one set here, and no field comparison in this method changes it.
            bool isErrorFound = false;

            // Get the database DTO fields                  
            newDto.setBillDt(mergeData(dbDto.getBillDt(), transAfterDto.getBillDt(), transBeforeDto.getBillDt()));
            newDto.setCan(mergeData(dbDto.getCan(), transAfterDto.getCan(), transBeforeDto.getCan()));
            newDto.setCreateTs(mergeData(dbDto.getCreateTs(), transAfterDto.getCreateTs(), transBeforeDto.getCreateTs()));
            newDto.setCreateUserId(mergeData(dbDto.getCreateUserId(), transAfterDto.getCreateUserId(), transBeforeDto.getCreateUserId()));
            newDto.setEndPermitNbr(mergeData(dbDto.getEndPermitNbr(), transAfterDto.getEndPermitNbr(), transBeforeDto.getEndPermitNbr()));
            newDto.setFinancialTrans(mergeData(dbDto.getFinancialTrans(), transAfterDto.getFinancialTrans(), transBeforeDto.getFinancialTrans()));
            newDto.setFleetExpCcyy(mergeData(dbDto.getFleetExpCcyy(), transAfterDto.getFleetExpCcyy(), transBeforeDto.getFleetExpCcyy()));
            newDto.setFleetNbr(mergeData(dbDto.getFleetNbr(), transAfterDto.getFleetNbr(), transBeforeDto.getFleetNbr()));
            newDto.setInvGeneratedF(mergeData(dbDto.getInvGeneratedF(), transAfterDto.getInvGeneratedF(), transBeforeDto.getInvGeneratedF()));
            newDto.setInvoiceDt(mergeData(dbDto.getInvoiceDt(), transAfterDto.getInvoiceDt(), transBeforeDto.getInvoiceDt()));
            newDto.setInvoiceNbr(mergeData(dbDto.getInvoiceNbr(), transAfterDto.getInvoiceNbr(), transBeforeDto.getInvoiceNbr()));
            newDto.setLastUpdTs(mergeData(dbDto.getLastUpdTs(), transAfterDto.getLastUpdTs(), transBeforeDto.getLastUpdTs()));
            newDto.setLastUpdUserId(mergeData(dbDto.getLastUpdUserId(), transAfterDto.getLastUpdUserId(), transBeforeDto.getLastUpdUserId()));
            newDto.setOrigInvDt(mergeData(dbDto.getOrigInvDt(), transAfterDto.getOrigInvDt(), transBeforeDto.getOrigInvDt()));
            newDto.setOrigInvNbr(mergeData(dbDto.getOrigInvNbr(), transAfterDto.getOrigInvNbr(), transBeforeDto.getOrigInvNbr()));
            newDto.setPaymentDt(mergeData(dbDto.getPaymentDt(), transAfterDto.getPaymentDt(), transBeforeDto.getPaymentDt()));
            newDto.setPermitCount(mergeData(dbDto.getPermitCount(), transAfterDto.getPermitCount(), transBeforeDto.getPermitCount()));
            newDto.setPermitType(mergeData(dbDto.getPermitType(), transAfterDto.getPermitType(), transBeforeDto.getPermitType()));
            newDto.setSessionNbr(mergeData(dbDto.getSessionNbr(), transAfterDto.getSessionNbr(), transBeforeDto.getSessionNbr()));
            newDto.setShipmentDt(mergeData(dbDto.getShipmentDt(), transAfterDto.getShipmentDt(), transBeforeDto.getShipmentDt()));
            newDto.setStartPermitNbr(mergeData(dbDto.getStartPermitNbr(), transAfterDto.getStartPermitNbr(), transBeforeDto.getStartPermitNbr()));
            newDto.setSupComment(mergeData(dbDto.getSupComment(), transAfterDto.getSupComment(), transBeforeDto.getSupComment()));
            newDto.setSupEffDt(mergeData(dbDto.getSupEffDt(), transAfterDto.getSupEffDt(), transBeforeDto.getSupEffDt()));
            newDto.setSupNo(mergeData(dbDto.getSupNo(), transAfterDto.getSupNo(), transBeforeDto.getSupNo()));
            newDto.setSupStatInd(mergeData(dbDto.getSupStatInd(), transAfterDto.getSupStatInd(), transBeforeDto.getSupStatInd()));
            newDto.setSupTypeInd(mergeData(dbDto.getSupTypeInd(), transAfterDto.getSupTypeInd(), transBeforeDto.getSupTypeInd()));
            newDto.setTripPermit(mergeData(dbDto.getTripPermit(), transAfterDto.getTripPermit(), transBeforeDto.getTripPermit()));
            // Fields exposed as properties rather than getter/setter pairs go through the same
            // three-way merge.
            newDto.ElecDelType = mergeData(dbDto.ElecDelType, transAfterDto.ElecDelType, transBeforeDto.ElecDelType);
            newDto.WorkStationId = mergeData(dbDto.WorkStationId, transAfterDto.WorkStationId, transBeforeDto.WorkStationId);
            newDto.VerifyOwnership = mergeData(dbDto.VerifyOwnership, transAfterDto.VerifyOwnership, transBeforeDto.VerifyOwnership);
            // Callers pass the result straight to their write guard, so its value decides whether
            // the delete or update runs.
            return isErrorFound;
        }

        /// <summary>
        /// Undoes one logged change to a permit row, following the same steps as the supplement
        /// back-out, and returns 0 or 2. For an update it advances the caller's index past the
        /// before-image row.
        /// </summary>
        private int backOutPermit(SessionContext irpContext, TransLogDto transLogDto, ref int locTransLogCounter)
        {
            char tableActionInd; // first character action on the table I=insert, U=update , D=delete
            PermitDto dbDto = new PermitDto(); // current db state
            PermitDto transDto = new PermitDto();
            int rc = 0; // 0=ok, 1=no db action created, 2=can't do recovery, 3= exception
            logger.debug("Entering TransLog.backOutPermit()");
            try
            {
                transDto.setObject(transLogDto.getRowImageText());
                // The lookup key is permit number, permit type, permit year, CAN and supplement
                // number, read from the logged image.
                dbDto = _permitDao.getPermitDto(transDto.getPermitNbr(), transDto.getPermitType(), transDto.getPermitYear(), transDto.getCan(), transDto.getSupNo());

                tableActionInd = transLogDto.getTableActionInd()[0];
                switch (tableActionInd)
                {
                    case 'I': // we have to delete the row only if it still contains the inserted data, otherwise ignore
                        if (transLogDto.getRowImageTyeInd()[0] == 'A') // after-image
                        {
                            PermitDto recoveryDto = new PermitDto();
                            // With an empty before DTO the merge is run for the insert case, but
                            // only its flag is used.
                            bool isErrorFound = margePermitDto(dbDto, transDto, new PermitDto(), recoveryDto);
                            if (!isErrorFound)
                            {
                                // The delete takes the whole parsed DTO rather than separate key
                                // values.
                                _permitDao.deletePermit(transDto);
                                _transLogDao.updateTransLog(transLogDto.getServiceTransID(), transLogDto.getTransLogUid(), irpContext.getUserId());
                            }
                        }
                        break;
                    case 'U': // we have to restore db data in columns that still contains the updated data
                        if (transLogDto.getRowImageTyeInd()[0] == 'A') // after-image
                        {
                            // get the before image 
                            TransLogDto beRowDto = tlogDtos[++locTransLogCounter];
                            PermitDto transAfterDto = transDto;
                            PermitDto transBeforeDto = new PermitDto();
                            transBeforeDto.setObject(beRowDto.getRowImageText());
                            PermitDto recoveryDto = new PermitDto();
                            bool isErrorFound = margePermitDto(dbDto, transAfterDto, transBeforeDto, recoveryDto);
                            // update the row to reversal state
                            recoveryDto.setLastUpdTs(DateTime.Now);
                            // Only the timestamp and user are overridden here; OfficeId keeps the
                            // merged value, unlike the supplement and PhxRegFail back-outs.
                            recoveryDto.setLastUpdUserId(irpContext.getUserId());

                            if (!isErrorFound)
                            {
                                // Writes the merged row, then updates both log entries below.
                                _permitDao.updatePermit(recoveryDto);
                                _transLogDao.updateTransLog(transLogDto.getServiceTransID(), transLogDto.getTransLogUid(), irpContext.getUserId());
                                _transLogDao.updateTransLog(transLogDto.getServiceTransID(), beRowDto.getTransLogUid(), irpContext.getUserId());
                            }
                            else
                            {
                                // Reached only when margePermitDto returns true; nothing is
                                // written.
                                rc = 2;
                            }
                        }
                        break;
                    case 'D': // we have to add the deleted row
                        // Rethrown through the catch below with the backOutPermit prefix added.
                        throw new Exception("Not implemented.");
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in TransLog.backOutPermit():" + e.Message, e);
                rc = 3;
                // The wrapped exception carries the original as its inner exception.
                throw new Exception("Exception in TransLog.backOutPermit():" + e.Message, e);
            }
            logger.debug("Exiting TransLog.backOutPermit()");
            return rc;
        }

        //end of backOutPermit

        private bool margePermitDto(PermitDto dbDto, PermitDto transAfterDto, PermitDto transBeforeDto, PermitDto newDto)
        {
            // Same three-way merge per column as for the supplement. The flag is returned as
            // initialised, because no step in this method sets it.
            bool isErrorFound = false;

            // Get the database DTO fields                  
            newDto.setCan(mergeData(dbDto.getCan(), transAfterDto.getCan(), transBeforeDto.getCan()));
            newDto.setCreateTs(mergeData(dbDto.getCreateTs(), transAfterDto.getCreateTs(), transBeforeDto.getCreateTs()));
            newDto.setFleetExpCcyy(mergeData(dbDto.getFleetExpCcyy(), transAfterDto.getFleetExpCcyy(), transBeforeDto.getFleetExpCcyy()));
            newDto.setFleetNbr(mergeData(dbDto.getFleetNbr(), transAfterDto.getFleetNbr(), transBeforeDto.getFleetNbr()));
            newDto.setInvoiceNbr(mergeData(dbDto.getInvoiceNbr(), transAfterDto.getInvoiceNbr(), transBeforeDto.getInvoiceNbr()));
            newDto.setLastUpdTs(mergeData(dbDto.getLastUpdTs(), transAfterDto.getLastUpdTs(), transBeforeDto.getLastUpdTs()));
            newDto.setLastUpdUserId(mergeData(dbDto.getLastUpdUserId(), transAfterDto.getLastUpdUserId(), transBeforeDto.getLastUpdUserId()));
            newDto.setLessor(mergeData(dbDto.getLessor(), transAfterDto.getLessor(), transBeforeDto.getLessor()));
            newDto.setPermitEffDate(mergeData(dbDto.getPermitEffDate(), transAfterDto.getPermitEffDate(), transBeforeDto.getPermitEffDate()));
            newDto.setPermitExpDate(mergeData(dbDto.getPermitExpDate(), transAfterDto.getPermitExpDate(), transBeforeDto.getPermitExpDate()));
            newDto.setPermitIssueTs(mergeData(dbDto.getPermitIssueTs(), transAfterDto.getPermitIssueTs(), transBeforeDto.getPermitIssueTs()));
            newDto.setPermitNbr(mergeData(dbDto.getPermitNbr(), transAfterDto.getPermitNbr(), transBeforeDto.getPermitNbr()));
            newDto.setPermitType(mergeData(dbDto.getPermitType(), transAfterDto.getPermitType(), transBeforeDto.getPermitType()));
            newDto.setPermitYear(mergeData(dbDto.getPermitYear(), transAfterDto.getPermitYear(), transBeforeDto.getPermitYear()));
            newDto.setRequestor(mergeData(dbDto.getRequestor(), transAfterDto.getRequestor(), transBeforeDto.getRequestor()));
            newDto.setSupNo(mergeData(dbDto.getSupNo(), transAfterDto.getSupNo(), transBeforeDto.getSupNo()));
            newDto.setOrigin(mergeData(dbDto.getOrigin(), transAfterDto.getOrigin(), transBeforeDto.getOrigin()));
            newDto.setDestination(mergeData(dbDto.getDestination(), transAfterDto.getDestination(), transBeforeDto.getDestination()));
            newDto.setDuration(mergeData(dbDto.getDuration(), transAfterDto.getDuration(), transBeforeDto.getDuration()));
            newDto.setNumberOfPermits(mergeData(dbDto.getNumberOfPermits(), transAfterDto.getNumberOfPermits(), transBeforeDto.getNumberOfPermits()));
            newDto.setHandIssuedF(mergeData(dbDto.getHandIssuedF(), transAfterDto.getHandIssuedF(), transBeforeDto.getHandIssuedF()));
            newDto.setHandIssuedNbr(mergeData(dbDto.getHandIssuedNbr(), transAfterDto.getHandIssuedNbr(), transBeforeDto.getHandIssuedNbr()));
            newDto.setExemtionType(mergeData(dbDto.getExemtionType(), transAfterDto.getExemtionType(), transBeforeDto.getExemtionType()));
            newDto.setCommodity(mergeData(dbDto.getCommodity(), transAfterDto.getCommodity(), transBeforeDto.getCommodity()));
            newDto.setCitationNbr(mergeData(dbDto.getCitationNbr(), transAfterDto.getCitationNbr(), transBeforeDto.getCitationNbr()));
            newDto.setDriverName(mergeData(dbDto.getDriverName(), transAfterDto.getDriverName(), transBeforeDto.getDriverName()));
            newDto.setOverWeightAmt(mergeData(dbDto.getOverWeightAmt(), transAfterDto.getOverWeightAmt(), transBeforeDto.getOverWeightAmt()));
            newDto.setOverWeightType(mergeData(dbDto.getOverWeightType(), transAfterDto.getOverWeightType(), transBeforeDto.getOverWeightType()));
            newDto.setPermitStatus(mergeData(dbDto.getPermitStatus(), transAfterDto.getPermitStatus(), transBeforeDto.getPermitStatus()));
            newDto.setPreviousPermitNbr(mergeData(dbDto.getPreviousPermitNbr(), transAfterDto.getPreviousPermitNbr(), transBeforeDto.getPreviousPermitNbr()));
            newDto.setManifestNbr(mergeData(dbDto.getManifestNbr(), transAfterDto.getManifestNbr(), transBeforeDto.getManifestNbr()));
            newDto.setEpaNbr(mergeData(dbDto.getEpaNbr(), transAfterDto.getEpaNbr(), transBeforeDto.getEpaNbr()));
            newDto.setShippingName(mergeData(dbDto.getShippingName(), transAfterDto.getShippingName(), transBeforeDto.getShippingName()));
            newDto.setCreateUserId(mergeData(dbDto.getCreateUserId(), transAfterDto.getCreateUserId(), transBeforeDto.getCreateUserId()));
            // The merged badge value goes through StringUtil.ConvertToInt before it is stored,
            // because the property holds an int.
            newDto.BadgeNbr = StringUtil.ConvertToInt(mergeData(dbDto.BadgeNbr, transAfterDto.BadgeNbr, transBeforeDto.BadgeNbr));
            newDto.PermitLocId = mergeData(dbDto.PermitLocId, transAfterDto.PermitLocId, transBeforeDto.PermitLocId);
            newDto.VendorF = mergeData(dbDto.VendorF, transAfterDto.VendorF, transBeforeDto.VendorF);
            newDto.OfficeId = mergeData(dbDto.OfficeId, transAfterDto.OfficeId, transBeforeDto.OfficeId);
            newDto.setIdViewed(mergeData(dbDto.getIdViewed(), transAfterDto.getIdViewed(), transBeforeDto.getIdViewed()));
            newDto.IdentificationDetails = mergeData(dbDto.IdentificationDetails, transAfterDto.IdentificationDetails, transBeforeDto.IdentificationDetails);
            newDto.DisabledVehID = mergeData(dbDto.DisabledVehID, transAfterDto.DisabledVehID, transBeforeDto.DisabledVehID);
            newDto.UsdotNo = mergeData(dbDto.UsdotNo, transAfterDto.UsdotNo, transBeforeDto.UsdotNo);
            newDto.EmailAddr = mergeData(dbDto.EmailAddr, transAfterDto.EmailAddr, transBeforeDto.EmailAddr);
            newDto.Fax = mergeData(dbDto.Fax, transAfterDto.Fax, transBeforeDto.Fax);
            newDto.WorkStationId = mergeData(dbDto.WorkStationId, transAfterDto.WorkStationId, transBeforeDto.WorkStationId);
            // Every merged field is written to newDto before the flag is returned, so the caller
            // gets a fully populated recovery row.
            newDto.setWgtIncreasedTo(mergeData(dbDto.getWgtIncreasedTo(), transAfterDto.getWgtIncreasedTo(), transBeforeDto.getWgtIncreasedTo()));
            return isErrorFound;
        }

        private void backOutMvInvPay(MvSrvcTransLogDto srvctransLogDto, ref int locTransLogCounter)
        {
            try
            {
            }
            catch (Exception se)
            {
                logger.fatal("Exception  in SrvcTransServiceImpl.backOutMvInvPay() from database.", se);
                throw new Exception("Exception in SrvcTransServiceImpl.backOutMvInvPay() from database." + se.Message, se);
            }
        }

        /// <summary>
        /// Undoes one logged change to a PhxRegFail row, which is found and deleted by its UId
        /// alone, and returns 0 or 2. An update consumes the following before-image row through the
        /// ref index.
        /// </summary>
        private int backOutPhxRegFail(SessionContext irpContext, TransLogDto transLogDto, ref int locTransLogCounter)
        {
            char tableActionInd; // first character action on the table I=insert, U=update , D=delete
            PhxRegFailDto dbDto = new PhxRegFailDto(); // current db state
            PhxRegFailDto transDto = new PhxRegFailDto();
            int rc = 0; // 0=ok, 1=no db action created, 2=can't do recovery, 3= exception
            logger.debug("Entering TransLog.backOutPhxRegFail()");
            try
            {
                transDto.setObject(transLogDto.getRowImageText());
                // UId is the only key; it comes from the parsed after-image.
                dbDto = _phxRegFailDao.getPhxRegFailDtoByUID(transDto.getUId());

                tableActionInd = transLogDto.getTableActionInd()[0];
                switch (tableActionInd)
                {
                    case 'I': // we have to delete the row only if it still contains the inserted data, otherwise ignore
                        if (transLogDto.getRowImageTyeInd()[0] == 'A') // after-image
                        {
                            PhxRegFailDto recoveryDto = new PhxRegFailDto();
                            bool isErrorFound = margePhxRegFailDto(dbDto, transDto, new PhxRegFailDto(), recoveryDto);
                            if (!isErrorFound)
                            {
                                // The delete is keyed by the logged UId, not by the row read from
                                // the database.
                                _phxRegFailDao.deletePhxRegFailDto(transDto.getUId());
                                _transLogDao.updateTransLog(transLogDto.getServiceTransID(), transLogDto.getTransLogUid(), irpContext.getUserId());
                            }
                        }
                        break;
                    case 'U': // we have to restore db data in columns that still contains the updated data
                        if (transLogDto.getRowImageTyeInd()[0] == 'A') // after-image
                        {
                            // get the before image 
                            TransLogDto beRowDto = tlogDtos[++locTransLogCounter];
                            PhxRegFailDto transAfterDto = transDto;
                            PhxRegFailDto transBeforeDto = new PhxRegFailDto();
                            transBeforeDto.setObject(beRowDto.getRowImageText());
                            PhxRegFailDto recoveryDto = new PhxRegFailDto();
                            bool isErrorFound = margePhxRegFailDto(dbDto, transAfterDto, transBeforeDto, recoveryDto);
                            // update the row to reversal state
                            recoveryDto.setLastUpdTs(DateTime.Now);
                            // This DTO's setter is spelled setLastUpdUserid; the timestamp, user
                            // and office set here replace the merged values.
                            recoveryDto.setLastUpdUserid(irpContext.getUserId());
                            recoveryDto.OfficeId = irpContext.OfficeId;

                            if (!isErrorFound)
                            {
                                // Writes the merged row through the DAO's generic update and then
                                // updates both log entries.
                                _phxRegFailDao.update(recoveryDto);
                                _transLogDao.updateTransLog(transLogDto.getServiceTransID(), transLogDto.getTransLogUid(), irpContext.getUserId());
                                _transLogDao.updateTransLog(transLogDto.getServiceTransID(), beRowDto.getTransLogUid(), irpContext.getUserId());
                            }
                            else
                            {
                                rc = 2;
                            }
                        }
                        break;
                    case 'D': // we have to add the deleted row
                        // Rethrown through the catch below with the backOutPhxRegFail prefix
                        // added.
                        throw new Exception("Not implemented.");
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in TransLog.backOutPhxRegFail():" + e.Message, e);
                rc = 3;
                throw new Exception("Exception in TransLog.backOutPhxRegFail():" + e.Message, e);
            }
            logger.debug("Exiting TransLog.backOutPhxRegFail()");
            return rc;
        }

        //end of backOutPhxRegFail

        private bool margePhxRegFailDto(PhxRegFailDto dbPhxRegFailDto, PhxRegFailDto transAfterPhxRegFailDto, PhxRegFailDto transBeforePhxRegFailDto, PhxRegFailDto newDto)
        {
            // Uses margeData rather than mergeData for each column, over the current, after and
            // before values in that order. The flag is returned unchanged.
            bool isErrorFound = false;

            // Get the database DTO fields      
            newDto.setAccountNo(margeData(dbPhxRegFailDto.getAccountNo(), transAfterPhxRegFailDto.getAccountNo(), transBeforePhxRegFailDto.getAccountNo()));
            newDto.setEntryDt(margeData(dbPhxRegFailDto.getEntryDt(), transAfterPhxRegFailDto.getEntryDt(), transBeforePhxRegFailDto.getEntryDt()));
            newDto.setFleetNo(margeData(dbPhxRegFailDto.getFleetNo(), transAfterPhxRegFailDto.getFleetNo(), transBeforePhxRegFailDto.getFleetNo()));
            newDto.setFltExpCcYy(margeData(dbPhxRegFailDto.getFltExpCcYy(), transAfterPhxRegFailDto.getFltExpCcYy(), transBeforePhxRegFailDto.getFltExpCcYy()));
            newDto.setFltExpMm(margeData(dbPhxRegFailDto.getFltExpMm(), transAfterPhxRegFailDto.getFltExpMm(), transBeforePhxRegFailDto.getFltExpMm()));
            newDto.setLastUpdTs(margeData(dbPhxRegFailDto.getLastUpdTs(), transAfterPhxRegFailDto.getLastUpdTs(), transBeforePhxRegFailDto.getLastUpdTs()));
            newDto.setLastUpdUserid(margeData(dbPhxRegFailDto.getLastUpdUserid(), transAfterPhxRegFailDto.getLastUpdUserid(), transBeforePhxRegFailDto.getLastUpdUserid()));
            newDto.setMcsComment(margeData(dbPhxRegFailDto.getMcsComment(), transAfterPhxRegFailDto.getMcsComment(), transBeforePhxRegFailDto.getMcsComment()));
            newDto.setOperationType(margeData(dbPhxRegFailDto.getOperationType(), transAfterPhxRegFailDto.getOperationType(), transBeforePhxRegFailDto.getOperationType()));
            newDto.setPayRefNbr(margeData(dbPhxRegFailDto.getPayRefNbr(), transAfterPhxRegFailDto.getPayRefNbr(), transBeforePhxRegFailDto.getPayRefNbr()));
            newDto.setPhxRegCode(margeData(dbPhxRegFailDto.getPhxRegCode(), transAfterPhxRegFailDto.getPhxRegCode(), transBeforePhxRegFailDto.getPhxRegCode()));
            newDto.setRegStatus(margeData(dbPhxRegFailDto.getRegStatus(), transAfterPhxRegFailDto.getRegStatus(), transBeforePhxRegFailDto.getRegStatus()));
            newDto.setRegStatusDt(margeData(dbPhxRegFailDto.getRegStatusDt(), transAfterPhxRegFailDto.getRegStatusDt(), transBeforePhxRegFailDto.getRegStatusDt()));
            newDto.setRgErrorCode(margeData(dbPhxRegFailDto.getRgErrorCode(), transAfterPhxRegFailDto.getRgErrorCode(), transBeforePhxRegFailDto.getRgErrorCode()));
            newDto.setRgErrorDesc(margeData(dbPhxRegFailDto.getRgErrorDesc(), transAfterPhxRegFailDto.getRgErrorDesc(), transBeforePhxRegFailDto.getRgErrorDesc()));
            newDto.setSupNo(margeData(dbPhxRegFailDto.getSupNo(), transAfterPhxRegFailDto.getSupNo(), transBeforePhxRegFailDto.getSupNo()));
            newDto.setTin(margeData(dbPhxRegFailDto.getTin(), transAfterPhxRegFailDto.getTin(), transBeforePhxRegFailDto.getTin()));
            // UId is merged like any other column, so the recovery row's key also comes from the
            // merge result.
            newDto.setUId(margeData(dbPhxRegFailDto.getUId(), transAfterPhxRegFailDto.getUId(), transBeforePhxRegFailDto.getUId()));
            newDto.setUsdotNo(margeData(dbPhxRegFailDto.getUsdotNo(), transAfterPhxRegFailDto.getUsdotNo(), transBeforePhxRegFailDto.getUsdotNo()));
            newDto.setVehId(margeData(dbPhxRegFailDto.getVehId(), transAfterPhxRegFailDto.getVehId(), transBeforePhxRegFailDto.getVehId()));
            newDto.setVinId(margeData(dbPhxRegFailDto.getVinId(), transAfterPhxRegFailDto.getVinId(), transBeforePhxRegFailDto.getVinId()));
            newDto.WorkStationId = margeData(dbPhxRegFailDto.WorkStationId, transAfterPhxRegFailDto.WorkStationId, transBeforePhxRegFailDto.WorkStationId);
            return isErrorFound;
        }

        /// <summary>
        /// Loads the session's log rows into tlogDtos and reverses them in array order, dispatching
        /// on table name to the address, invoice, power of attorney and web process back-outs. It
        /// returns 1 when no rows are found, otherwise the code of the last dispatched handler, and
        /// 0 if no row matched a handled table. Any error is rethrown wrapped.
        /// </summary>
        public int iftaTransLogBackOut(long sessionNbr, long serviceTransID, string programGroupInd, SessionContext irpContext)
        {
            int rc = 0;
            string tableName = null;
            string qry = "";
            // The quarter code is built only when the return year prints as four characters;
            // otherwise qry stays empty.
            if (irpContext.ReturnYear.ToString().Length == 4)
            {
                // "I", then the quarter number, then the last two digits of the year. For example,
                // quarter 2 of a year ending in 07 gives I207.
                qry = "I" + irpContext.QtrNo + irpContext.ReturnYear.ToString().Substring(2, 2);
            }
            try
            {
                // A null programGroupInd throws on this first Equals, which is caught below and
                // rethrown. The named program groups are tested before the quarter code.
                if (programGroupInd.Equals(GenServiceLayer.Standard.Util.TransLog.MICRO_PAYMENT_PROCESS))
                {
                    tlogDtos = _transLogDao.fetchTransLog(sessionNbr, GenServiceLayer.Standard.Util.TransLog.MICRO_PAYMENT_PROCESS);
                }
                else if (programGroupInd.Equals(GenServiceLayer.Standard.Util.TransLog.INVOICE_PROGRAM_IND))
                {
                    tlogDtos = _transLogDao.fetchTransLog(sessionNbr, GenServiceLayer.Standard.Util.TransLog.INVOICE_PROGRAM_IND);
                }
                else if (programGroupInd.Equals(GenServiceLayer.Standard.Util.TransLog.JUR_PROGRAM_IND))
                {
                    tlogDtos = _transLogDao.fetchTransLog(sessionNbr, GenServiceLayer.Standard.Util.TransLog.JUR_PROGRAM_IND);
                }
                else if (programGroupInd.Equals(GenServiceLayer.Standard.Util.TransLog.MICRO_TAX_INVOICE_PROCESS))
                {
                    tlogDtos = _transLogDao.fetchTransLog(sessionNbr, GenServiceLayer.Standard.Util.TransLog.MICRO_TAX_INVOICE_PROCESS);
                }
                else if (programGroupInd.Equals(GenServiceLayer.Standard.Util.TransLog.MICRO_TAX_RETURN_PAYMENT_PROCESS))
                {
                    // Only this group also filters by serviceTransID.
                    tlogDtos = _transLogDao.fetchTransLog(sessionNbr, serviceTransID, GenServiceLayer.Standard.Util.TransLog.MICRO_TAX_RETURN_PAYMENT_PROCESS);
                }
                else if (!string.IsNullOrEmpty(programGroupInd) && programGroupInd.Equals(qry))
                {
                    tlogDtos = _transLogDao.fetchTransLog(sessionNbr, qry);
                }
                else
                {
                    // Any other group fetches by session number and service transaction ID.
                    tlogDtos = _transLogDao.fetchTransLog(sessionNbr, serviceTransID);
                }

                // Make sure we found something 
                if (tlogDtos.Length == 0)
                {
                    // An empty result returns 1 before any back-out runs. A null result throws on
                    // Length and is wrapped by the catch.
                    return 1;
                }

                // i is passed by ref, so a handler that consumes a before-image row moves this
                // loop past it.
                for (int i = 0; tlogDtos != null && i < tlogDtos.Length; i++)
                {
                    TransLogDto x = tlogDtos[i];
                    if (x == null)
                    {
                        // Null slots are skipped without changing rc.
                        continue;
                    }

                    // The stored table name is trimmed before comparison, so trailing padding does
                    // not prevent a match.
                    tableName = x.getdb2TableName().Trim();
                    // The first three names are compared case-sensitively and the web process name
                    // ignoring case. Rows for any other table are left untouched.
                    if (tableName.Equals(DBTablesNames.MCS_FL_ADDRESS))
                    {
                        // rc is overwritten by each handler, so an earlier non-zero result is lost
                        // if a later row is handled.
                        rc = backOutIftaFleetAddress(irpContext, x, ref i);
                    }
                    else if (tableName.Equals(DBTablesNames.MCS_INVOICE))
                    {
                        rc = backOutEntInvoice(irpContext, x, ref i);
                    }
                    else if (tableName.Equals(DBTablesNames.MCS_PWR_ATTORNEY))
                    {
                        rc = backOutPwrOfAttorney(irpContext, x, ref i);
                    }
                    else if (StringUtil.equalsIgnoreCase(tableName, DBTablesNames.MCS_IR_WEB_PROCESS))
                    {
                        rc = backOutWebProcess(irpContext, x, ref i);
                    }

                }
            }
            catch (Exception e)
            {
                rc = 2;
                // Any failure ends the whole walk; rows handled before the failure are not
                // reverted by this method.
                throw new Exception("Error in TransLog.iftaTransLogBackOut :" + e.Message, e);
            }
            // Holds the last handler's code, or 0 when no row matched a handled table.
            return rc;
        }
    }
}
