/*
 * Backs out logged changes to mileage, fleet and address rows by comparing each logged row image
 * with the row now stored for the session's account and fleet. Each back-out method loads the
 * logged image into a DTO, fetches the stored row, and branches on the first character of the
 * entry's table action indicator together with its row image type. For mileage and fleet, an
 * insert entry deletes the stored row only when its key fields still match. An update entry also
 * consumes the next tlogDtos entry as the before image, advancing the caller's counter through
 * ref, and writes back a merged row. A delete entry re-inserts the logged row. Each entry acted on
 * is marked through updateTransLog, and any exception is logged and rethrown wrapped with the
 * method name.
 */
using GenDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Util;
using IRPDataLayer.Standard.Dao;
using System;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;

namespace IRPServiceLayer.Standard.Util
{
    /// <summary>
    /// Handles IRP back out services
    /// </summary>
    public partial class IrpTransLog : TransLog
    {
        /// <summary>
        /// Back Out Mileage Records
        /// </summary>
        /// <param name="irpContext"> holds the user sessecont</param>
        /// <param name="transLogDto"> holds the log data</param>
        /// <returns>return backOutCode</returns>
        private int backOutMileage(SessionContext irpContext, TransLogDto transLogDto, ref int locTransLogCounter)
        {
            // Returns 0 when the entry was backed out or needed no action, and 1 when an 'I' or
            // 'U' entry was refused because a key field of the stored row differs from the logged
            // after image; failures surface as exceptions, not codes. locTransLogCounter is passed
            // by reference because the 'U' branch consumes a second log entry and the caller must
            // see the advanced position.
            char actionInd;
            MileageDto transMileageDto = new MileageDto();
            MileageDto dbMileageDto = new MileageDto();
            int backOutCode = 0;

            logger.debug("Entering TransLog.backOutMileage()");
            try
            {
                // The logged row image is parsed first because its jurisdiction selects which
                // stored mileage row to fetch; the account, fleet number and expiration year and
                // month of the lookup come from the session context, not from the image.
                transMileageDto.setObject(transLogDto.getRowImageText());
                String jur = transMileageDto.getJur();
                dbMileageDto = _mileageDao.fetchMileage(irpContext.getAccountNumber(),
                                                                irpContext.getFleetNumber(), irpContext.getFleetExpCcYy(), irpContext.getFleetExpMm(), jur);

                //Get Table_Action_Ind
                actionInd = transLogDto.getTableActionInd()[0];
                // Only the first character of the action indicator is used, and an empty indicator
                // throws on indexing and ends up in the catch below. Action codes other than I, U
                // and D, or a row image type that does not match its branch, fall through with
                // code 0 and leave the log entry unmarked.
                switch (actionInd)
                {
                    case 'I'://Delete  Insert row  Only for 'A' row_image_type_ind
                        // An insert is undone only from its after image ('A'); an empty MileageDto
                        // is passed as the before image because an inserted row has no prior
                        // image.
                        if (transLogDto.getRowImageTyeInd()[0] == 'A')
                        {
                            bool rowDeleted = false;
                            MileageDto newMileageDto = new MileageDto();
                            // Only key fields decide isChanged. If the stored row and the logged
                            // image both carry supplement number 3 and the same fleet, account,
                            // expiration and jurisdiction, isChanged is false and the row is
                            // deleted. If the stored supplement number is 4, isChanged is true,
                            // nothing is deleted and code 1 is returned. Differences in mileage
                            // number, percentage or plan alone never block the delete.
                            bool isChanged = margeMileageDto(dbMileageDto, transMileageDto,
                                                    new MileageDto(), newMileageDto);
                            if (!isChanged)
                            {
                                // The delete uses the stored row's jurisdiction, trimmed; it
                                // already compared equal to the logged one under
                                // StringUtil.isEqual. The log entry is marked only after the
                                // delete returns, so a failing delete leaves the entry unmarked.
                                _mileageDao.deleteMileageForJur(irpContext.getAccountNumber(), irpContext.getFleetNumber(),
                                            irpContext.getFleetExpCcYy(), irpContext.getFleetExpMm(), dbMileageDto.getJur().Trim());

                                _transLogDao.updateTransLog(transLogDto.getServiceTransID(),
                                                        transLogDto.getTransLogUid(), irpContext.getUserId());
                                rowDeleted = true;
                            }
                            else if (!rowDeleted)
                            {
                                //ROW_HAS B_CHANGE
                                backOutCode = 1;
                            }
                        }
                        break;

                    case 'U': //Update of existing record	Only for 'A' row_image_type_ind
                        // An update back out needs both images: this entry holds the after image,
                        // and the entry that follows it in tlogDtos is read as the before image.
                        if (transLogDto.getRowImageTyeInd()[0] == 'A')
                        {
                            bool rowDeleted = false;
                            // The pre-increment moves the shared counter onto the before-image
                            // entry, and the caller sees the new value through ref, so that entry
                            // is not handled again as an entry of its own. This depends on the
                            // before image being logged directly after the after image.
                            TransLogDto transIIaLog = tlogDtos[++locTransLogCounter];
                            MileageDto transBeforeMileageDto = new MileageDto();
                            transBeforeMileageDto.setObject(transIIaLog.getRowImageText());
                            MileageDto newMileageDto = new MileageDto();
                            // The merge takes the stored row, the logged after image and the
                            // logged before image. The audit fields are then overwritten with the
                            // current time, the session user and the session office, replacing
                            // whatever the merge produced for them.
                            bool isChanged = margeMileageDto(dbMileageDto, transMileageDto,
                                                transBeforeMileageDto, newMileageDto);
                            newMileageDto.setLastUpdTs(DateTime.Now);
                            newMileageDto.setLastUpdUserId(irpContext.getUserId());
                            newMileageDto.OfficeId = irpContext.OfficeId;

                            if (!isChanged)
                            {
                                // The stored row for this jurisdiction is replaced with the
                                // merged values.
                                _mileageDao.deleteMileageForJur(irpContext.getAccountNumber(), irpContext.getFleetNumber(),
                                            irpContext.getFleetExpCcYy(), irpContext.getFleetExpMm(), dbMileageDto.getJur().Trim());
                                // setMileage inserts the merged row only after the stored one was
                                // removed. If it throws, the exception is wrapped below and
                                // neither log entry is marked.
                                _mileageDao.setMileage(newMileageDto);
                                // Both the after-image entry and the consumed before-image entry
                                // are marked, each by its own log UID under the same service
                                // transaction id.
                                _transLogDao.updateTransLog(transLogDto.getServiceTransID(),
                                        transLogDto.getTransLogUid(), irpContext.getUserId());
                                _transLogDao.updateTransLog(transLogDto.getServiceTransID(),
                                        transIIaLog.getTransLogUid(), irpContext.getUserId());
                                rowDeleted = true;
                            }
                            else if (!rowDeleted)
                            {
                                //Row's Have Be Changed
                                backOutCode = 1;
                            }
                        }
                        break;

                    case 'D':	//Insert of deleted record  Only for 'B' row_image_type_ind
                        // A delete is undone from its before image ('B'). The logged row is
                        // re-inserted as it was, with only its last-update time and user
                        // refreshed. No comparison is made, so the fetched stored row plays no
                        // part in this branch.
                        if (transLogDto.getRowImageTyeInd()[0] == 'B')
                        {
                            transMileageDto.setLastUpdTs(DateTime.Now);
                            transMileageDto.setLastUpdUserId(irpContext.getUserId());
                            _mileageDao.setMileage(transMileageDto);
                            _transLogDao.updateTransLog(transLogDto.getServiceTransID(),
                                        transLogDto.getTransLogUid(), irpContext.getUserId());
                        }
                        break;
                }
            }
            catch (Exception se)
            {
                logger.fatal("Error While BackOutMileage Back Out TransLog.backOutMileage():" + se);
                backOutCode = 4;

                // The original exception is kept as the inner exception and its message is
                // appended, so the caller receives the failure as an exception rather than as a
                // return code.
                throw new Exception("Exception in TransLog.backOutMileage() :" + se.Message, se);
            }

            logger.debug("Entering TransLog.backOutMileage()");
            // Reached only when no exception occurred, so the value here is 0 or 1.
            return backOutCode;
        }

        /// <summary>
        /// Updates the DTO with the requested values
        /// </summary>
        /// <param name="dbMileageDto">from db record</param>
        /// <param name="transAfterMileageDto">current log data</param>
        /// <param name="transBeforeMileageDto">privious log data</param>
        /// <param name="newDto">return updated data</param>
        /// <returns></returns>
        private bool margeMileageDto(MileageDto dbMileageDto,
                                            MileageDto transAfterMileageDto, MileageDto transBeforeMileageDto,
                                            MileageDto newDto)
        {
            // Fills each newDto field below through margeData from the stored, logged-after and
            // logged-before values. It returns true when any of fleet number, account number,
            // expiration year, expiration month, jurisdiction or supplement number differs between
            // the stored row and the logged after image. The before image feeds only the merge and
            // is never compared. Callers pass a fresh DTO as newDto and read it afterwards.
            bool isChanged = false;
            String changedFields = "";

            // Each compare-then-merge pair is independent, so one mismatch does not stop the rest
            // of newDto from being filled.
            if (!StringUtil.isEqual(dbMileageDto.getFleetNumber(), transAfterMileageDto.getFleetNumber()))
            {
                isChanged = true;
                changedFields += "[getFleetNumber]";
            }
            newDto.setFleetNumber(margeData(dbMileageDto.getFleetNumber(), transAfterMileageDto.getFleetNumber(),
                                            transBeforeMileageDto.getFleetNumber()));

            if (!StringUtil.isEqual(dbMileageDto.getAccountNumber(), transAfterMileageDto.getAccountNumber()))
            {
                isChanged = true;
                changedFields += "[getAccountNumber]";
            }
            newDto.setAccountNumber(margeData(dbMileageDto.getAccountNumber(), transAfterMileageDto.getAccountNumber(),
                                            transBeforeMileageDto.getAccountNumber()));

            if (!StringUtil.isEqual(dbMileageDto.getFltExpYear(), transAfterMileageDto.getFltExpYear()))
            {
                isChanged = true;
                changedFields += "[getFltExpYear]";
            }
            newDto.setFltExpYear(margeData(dbMileageDto.getFltExpYear(), transAfterMileageDto.getFltExpYear(),
                                            transBeforeMileageDto.getFltExpYear()));

            if (!StringUtil.isEqual(dbMileageDto.getFltExpMonth(), transAfterMileageDto.getFltExpMonth()))
            {
                isChanged = true;
                changedFields += "[getFltExpMonth]";
            }
            newDto.setFltExpMonth(margeData(dbMileageDto.getFltExpMonth(), transAfterMileageDto.getFltExpMonth(),
                                            transBeforeMileageDto.getFltExpMonth()));

            // The jurisdiction compared here is the same value that keyed the fetch in
            // backOutMileage, so a mismatch can come only from how StringUtil.isEqual treats the
            // two strings.
            if (!StringUtil.isEqual(dbMileageDto.getJur(), transAfterMileageDto.getJur()))
            {
                isChanged = true;
                changedFields += "[getJur]";
            }
            newDto.setJur(margeData(dbMileageDto.getJur(), transAfterMileageDto.getJur(),
                                            transBeforeMileageDto.getJur()));

            // Mileage number, percentage, plan and effective period are merged without comparison,
            // so a mismatch in any of them never sets isChanged.
            newDto.setMileageNumber(margeData(dbMileageDto.getMileageNumber(), transAfterMileageDto.getMileageNumber(),
                                            transBeforeMileageDto.getMileageNumber()));

            newDto.setMileagePercentage(margeData(dbMileageDto.getMileagePercentage(), transAfterMileageDto.getMileagePercentage(),
                                            transBeforeMileageDto.getMileagePercentage()));

            newDto.setMileagePlan(margeData(dbMileageDto.getMileagePlan(), transAfterMileageDto.getMileagePlan(),
                                            transBeforeMileageDto.getMileagePlan()));

            newDto.setMileageEffYear(margeData(dbMileageDto.getMileageEffYear(), transAfterMileageDto.getMileageEffYear(),
                                            transBeforeMileageDto.getMileageEffYear()));

            newDto.setMileageEffMonth(margeData(dbMileageDto.getMileageEffMonth(), transAfterMileageDto.getMileageEffMonth(),
                                            transBeforeMileageDto.getMileageEffMonth()));
            // Supplement number is the last key field checked; the remaining fields are
            // merge-only.
            if (!StringUtil.isEqual(dbMileageDto.getSuppNumber(), transAfterMileageDto.getSuppNumber()))
            {
                isChanged = true;
                changedFields += "[getSuppNumber]";
            }
            newDto.setSuppNumber(margeData(dbMileageDto.getSuppNumber(), transAfterMileageDto.getSuppNumber(),
                                            transBeforeMileageDto.getSuppNumber()));

            newDto.setMileageType(margeData(dbMileageDto.getMileageType(), transAfterMileageDto.getMileageType(),
                                            transBeforeMileageDto.getMileageType()));

            // These merged last-update values are overwritten by backOutMileage's 'U' branch with
            // the current time and session user before the row is written.
            newDto.setLastUpdTs(margeData(dbMileageDto.getLastUpdTs(), transAfterMileageDto.getLastUpdTs(),
                                            transBeforeMileageDto.getLastUpdTs()));

            newDto.setLastUpdUserId(margeData(dbMileageDto.getLastUpdUserId(), transAfterMileageDto.getLastUpdUserId(),
                                            transBeforeMileageDto.getLastUpdUserId()));

            // WorkStationId keeps its merged value, because the 'U' branch does not override it.
            newDto.WorkStationId = margeData(dbMileageDto.WorkStationId, transAfterMileageDto.WorkStationId,
                                            transBeforeMileageDto.WorkStationId);


            return isChanged;
        }

        /// <summary>
        /// Back Out Fleet Records
        /// </summary>
        private int backOutFleet(SessionContext irpContext, TransLogDto transLogDto, ref int locTransLogCounter)
        {
            // Returns 0 when the entry was backed out or skipped, and 2 when an update was refused
            // because the stored fleet's key fields no longer match the logged after image. Unlike
            // backOutMileage, a refused insert back out returns 0 and leaves the entry unmarked.
            char actionInd;
            FleetDto dbFleetDto = new FleetDto();
            FleetDto transFleetDto = new FleetDto();
            int backOutCode = 0;

            logger.debug("Entering TransLog.backOutFleet()");
            try
            {
                // The stored fleet is fetched by the session's account, fleet number and
                // expiration year and month. The 'I' and 'U' branches need both it and the parsed
                // logged image.
                dbFleetDto = _fleetDao.fetchFleet(irpContext.getAccountNumber(), irpContext.getFleetNumber(), irpContext.getFleetExpCcYy(), irpContext.getFleetExpMm());
                transFleetDto.setObject(transLogDto.getRowImageText());

                //Get Table_Action_Ind
                actionInd = transLogDto.getTableActionInd()[0];
                switch (actionInd)
                {
                    case 'I'://Delete  Insert row  Only for 'A' row_image_type_ind
                        if (transLogDto.getRowImageTyeInd()[0] == 'A')
                        {

                            FleetDto newFleetDto = new FleetDto();
                            // With an empty before image, the insert is undone only when the fleet
                            // number, account number and expiration year and month of the stored
                            // fleet equal those of the logged after image.
                            if (!margeFleetDto(dbFleetDto, transFleetDto, new FleetDto(), newFleetDto))
                            {
                                // Rows keyed by the same fleet are removed before the fleet row
                                // itself, in this order: supplements, powers of attorney, fleet
                                // history, then the fleet. Supplements, history and the fleet use
                                // the expiration year and month from the logged image. Powers of
                                // attorney use the IRP application type and the session's
                                // expiration year.
                                _supplementDao.deleteAllSupplement(irpContext.getAccountNumber(),
                                        irpContext.getFleetNumber(), transFleetDto.getFltExpYear(),
                                        transFleetDto.getFltExpMonth());

                                _pwrOfAttorneyDao.deleteAllPwrOfAttorney(irpContext.getAccountNumber(), AppType.IRP,
                                        irpContext.getFleetNumber(), irpContext.getFleetExpCcYy());

                                _fleetHistDao.removeFleetHist(irpContext.getAccountNumber(),
                                        irpContext.getFleetNumber(), transFleetDto.getFltExpYear(),
                                        transFleetDto.getFltExpMonth());

                                _fleetDao.deleteFleet(irpContext.getAccountNumber(),
                                        (int)irpContext.getFleetNumber(), transFleetDto.getFltExpYear(),
                                        transFleetDto.getFltExpMonth());

                                // The entry is marked only after all four deletes return. An
                                // exception in any of them skips the mark and is rethrown below.
                                _transLogDao.updateTransLog(transLogDto.getServiceTransID(),
                                        transLogDto.getTransLogUid(), irpContext.getUserId());
                            }
                        }
                        break;

                    case 'U': //Update of existing record	Only for 'A' row_image_type_ind
                        if (transLogDto.getRowImageTyeInd()[0] == 'A')
                        {
                            // As in backOutMileage, the counter advances onto the before-image
                            // entry that follows this after-image entry, and the caller sees the
                            // advance through ref.
                            TransLogDto transIIaLog = tlogDtos[++locTransLogCounter];
                            FleetDto transBeforeFleetDto = new FleetDto();
                            transBeforeFleetDto.setObject(transIIaLog.getRowImageText());
                            FleetDto newFleetDto = new FleetDto();
                            bool isChanged = margeFleetDto(dbFleetDto, transFleetDto,
                                                    transBeforeFleetDto, newFleetDto);
                            // The merged audit fields are replaced with the current time, session
                            // user and session office before the fleet is written.
                            newFleetDto.setLastUpdTs(DateTime.Now);
                            newFleetDto.setUserId(irpContext.getUserId());
                            newFleetDto.OfficeId = irpContext.OfficeId;

                            // On a match, updateFleet writes the merged fleet in place, whereas
                            // the mileage branch deletes and re-inserts its row, and both the
                            // after-image and before-image entries are marked. On a mismatch
                            // nothing is written, neither entry is marked, and code 2 is returned.
                            if (!isChanged)
                            {
                                _fleetDao.updateFleet(newFleetDto);
                                _transLogDao.updateTransLog(transLogDto.getServiceTransID(),
                                               transLogDto.getTransLogUid(), irpContext.getUserId());
                                _transLogDao.updateTransLog(transLogDto.getServiceTransID(),
                                               transIIaLog.getTransLogUid(), irpContext.getUserId());
                            }
                            else
                            {
                                //ROW_HAS B_CHANGE
                                backOutCode = 2;
                            }
                        }
                        break;

                    case 'D':	//Insert of deleted record  Only for 'B' row_image_type_ind
                        // The before image is inserted exactly as logged. Unlike the mileage
                        // branch, its last-update time and user are not refreshed first.
                        if (transLogDto.getRowImageTyeInd()[0] == 'B')
                        {
                            _fleetDao.insertFleet(transFleetDto);
                            _transLogDao.updateTransLog(transLogDto.getServiceTransID(),
                                    transLogDto.getTransLogUid(), irpContext.getUserId());
                        }
                        break;
                }
            }
            catch (Exception se)
            {
                logger.fatal("Error While Fleet Back Out TransLog.backOutFleet():" + se);
                backOutCode = 3;
                // The original exception is kept as the inner exception, so the caller gets the
                // failure as an exception, not as a code.
                throw new Exception("Exception in TransLog.backOutFleet() : " + se.Message, se);

            }
            logger.debug("Entering TransLog.backOutFleet()");
            // Only 0 or 2 can reach here.
            return backOutCode;
        }

        /// <summary>
        /// Updates the DTO with the requested values
        /// </summary>
        /// <param name="dbFleetDto">from db record</param>
        /// <param name="transAfterFleetDto">current log data</param>
        /// <param name="transBeforeFleetDto">privious log data</param>
        /// <param name="newDto">return updated data</param>
        /// <returns></returns>
        private bool margeFleetDto(FleetDto dbFleetDto, FleetDto transAfterFleetDto,
                                                FleetDto transBeforeFleetDto, FleetDto newDto)
        {
            // Only fleet number, account number and expiration year and month of the stored fleet
            // are compared against the logged after image, and the result is true when any of them
            // differs. Every other fleet field, from account name through actual distance
            // verified, is merged through margeData without affecting the result. The names of
            // mismatched key fields are collected for the debug line at the end.
            bool isChanged = false;
            String changedFields = "";

            if (!StringUtil.isEqual(dbFleetDto.getFleetNbr(), transAfterFleetDto.getFleetNbr()))
            {
                isChanged = true;
                changedFields += "[getFleetNbr]";
            }
            newDto.setFleetNbr(margeData(dbFleetDto.getFleetNbr(), transAfterFleetDto.getFleetNbr(),
                                            transBeforeFleetDto.getFleetNbr()));

            if (!StringUtil.isEqual(dbFleetDto.getAccountNbr(), transAfterFleetDto.getAccountNbr()))
            {
                isChanged = true;
                changedFields += "[getAccountNbr]";
            }
            newDto.setAccountNbr(margeData(dbFleetDto.getAccountNbr(), transAfterFleetDto.getAccountNbr(),
                                            transBeforeFleetDto.getAccountNbr()));

            // Account name is the first of the merge-only fields, and a change in it never blocks
            // the back out.
            newDto.setAccountName(margeData(dbFleetDto.getAccountName(), transAfterFleetDto.getAccountName(),
                                            transBeforeFleetDto.getAccountName()));

            if (!StringUtil.isEqual(dbFleetDto.getFltExpYear(), transAfterFleetDto.getFltExpYear()))
            {
                isChanged = true;
                changedFields += "[getFltExpYear]";
            }
            newDto.setFltExpYear(margeData(dbFleetDto.getFltExpYear(), transAfterFleetDto.getFltExpYear(),
                                            transBeforeFleetDto.getFltExpYear()));

            if (!StringUtil.isEqual(dbFleetDto.getFltExpMonth(), transAfterFleetDto.getFltExpMonth()))
            {
                isChanged = true;
                changedFields += "[getFltExpMonth]";
            }
            newDto.setFltExpMonth(margeData(dbFleetDto.getFltExpMonth(), transAfterFleetDto.getFltExpMonth(),
                                            transBeforeFleetDto.getFltExpMonth()));

            // From the effective date onward, every field is merge-only.
            newDto.setFltEffDate(margeData(dbFleetDto.getFltEffDate(), transAfterFleetDto.getFltEffDate(),
                                            transBeforeFleetDto.getFltEffDate()));

            newDto.setFltExpDay(margeData(dbFleetDto.getFltExpDay(), transAfterFleetDto.getFltExpDay(),
                                            transBeforeFleetDto.getFltExpDay()));

            newDto.setFltType(margeData(dbFleetDto.getFltType(), transAfterFleetDto.getFltType(),
                                            transBeforeFleetDto.getFltType()));

            newDto.setCommodityClass(margeData(dbFleetDto.getCommodityClass(), transAfterFleetDto.getCommodityClass(),
                                            transBeforeFleetDto.getCommodityClass()));

            newDto.setDba(margeData(dbFleetDto.getDba(), transAfterFleetDto.getDba(),
                                            transBeforeFleetDto.getDba()));

            newDto.setFltStatus(margeData(dbFleetDto.getFltStatus(), transAfterFleetDto.getFltStatus(),
                                            transBeforeFleetDto.getFltStatus()));

            newDto.setPhNbr(margeData(dbFleetDto.getPhNbr(), transAfterFleetDto.getPhNbr(),
                                            transBeforeFleetDto.getPhNbr()));

            newDto.setFltStEffDate(margeData(dbFleetDto.getFltStEffDate(), transAfterFleetDto.getFltStEffDate(),
                                            transBeforeFleetDto.getFltStEffDate()));

            newDto.setBondHolder(margeData(dbFleetDto.getBondHolder(), transAfterFleetDto.getBondHolder(),
                                            transBeforeFleetDto.getBondHolder()));

            newDto.setNextYearBondF(margeData(dbFleetDto.getNextYearBondF(), transAfterFleetDto.getNextYearBondF(),
                                            transBeforeFleetDto.getNextYearBondF()));

            newDto.setWyIntraStF(margeData(dbFleetDto.getWyIntraStF(), transAfterFleetDto.getWyIntraStF(),
                                            transBeforeFleetDto.getWyIntraStF()));

            newDto.setIftaMileage(margeData(dbFleetDto.getIftaMileage(), transAfterFleetDto.getIftaMileage(),
                                            transBeforeFleetDto.getIftaMileage()));

            newDto.setAllocatedFltF(margeData(dbFleetDto.getAllocatedFltF(), transAfterFleetDto.getAllocatedFltF(),
                                            transBeforeFleetDto.getAllocatedFltF()));

            newDto.setContactPerson(margeData(dbFleetDto.getContactPerson(), transAfterFleetDto.getContactPerson(),
                                            transBeforeFleetDto.getContactPerson()));

            newDto.setExtension(margeData(dbFleetDto.getExtension(), transAfterFleetDto.getExtension(),
                                            transBeforeFleetDto.getExtension()));

            newDto.setFaxNbr(margeData(dbFleetDto.getFaxNbr(), transAfterFleetDto.getFaxNbr(), transBeforeFleetDto.getFaxNbr()));

            newDto.setDbaAcronym(margeData(dbFleetDto.getDbaAcronym(), transAfterFleetDto.getDbaAcronym(), transBeforeFleetDto.getDbaAcronym()));

            newDto.setUsdotNbr(margeData(dbFleetDto.getUsdotNbr(), transAfterFleetDto.getUsdotNbr(), transBeforeFleetDto.getUsdotNbr()));

            newDto.setTinNbr(margeData(dbFleetDto.getTinNbr(), transAfterFleetDto.getTinNbr(), transBeforeFleetDto.getTinNbr()));

            newDto.setTinType(margeData(dbFleetDto.getTinType(), transAfterFleetDto.getTinType(), transBeforeFleetDto.getTinType()));

            newDto.setRegistrationName(margeData(dbFleetDto.getRegistrationName(), transAfterFleetDto.getRegistrationName(),
                                            transBeforeFleetDto.getRegistrationName()));
            newDto.setRegAcronym(margeData(dbFleetDto.getRegAcronym(), transAfterFleetDto.getRegAcronym(),
                                            transBeforeFleetDto.getRegAcronym()));
            newDto.setRenewalRecvDate(margeData(dbFleetDto.getRenewalRecvDate(), transAfterFleetDto.getRenewalRecvDate(),
                                            transBeforeFleetDto.getRenewalRecvDate()));
            newDto.setWithinCityF(margeData(dbFleetDto.getWithinCityF(), transAfterFleetDto.getWithinCityF(),
                                            transBeforeFleetDto.getWithinCityF()));
            newDto.setEFillerF(margeData(dbFleetDto.getEFillerF(), transAfterFleetDto.getEFillerF(),
                                            transBeforeFleetDto.getEFillerF()));
            newDto.setNoQuartPaymentDt(margeData(dbFleetDto.getNoQuartPaymentDt(), transAfterFleetDto.getNoQuartPaymentDt(),
                                            transBeforeFleetDto.getNoQuartPaymentDt()));
            newDto.setEmailId(margeData(dbFleetDto.getEmailId(), transAfterFleetDto.getEmailId(),
                                            transBeforeFleetDto.getEmailId()));
            newDto.setAbrInd(margeData(dbFleetDto.getAbrInd(), transAfterFleetDto.getAbrInd(),
                                            transBeforeFleetDto.getAbrInd()));
            newDto.setComment(margeData(dbFleetDto.getComment(), transAfterFleetDto.getComment(),
                                            transBeforeFleetDto.getComment()));
            newDto.setUserId(margeData(dbFleetDto.getUserId(), transAfterFleetDto.getUserId(),
                                            transBeforeFleetDto.getUserId()));
            // Last-update time is read through getLastUpTs and written through setLastUpdTs.
            // backOutFleet's 'U' branch replaces the merged value with the current time anyway.
            newDto.setLastUpdTs(margeData(dbFleetDto.getLastUpTs(), transAfterFleetDto.getLastUpTs(),
                                            transBeforeFleetDto.getLastUpTs()));
            newDto.setSrvcProviderId(margeData(dbFleetDto.getSrvcProviderId(), transAfterFleetDto.getSrvcProviderId(),
                                            transBeforeFleetDto.getSrvcProviderId()));
            newDto.setTrailerFlag(margeData(dbFleetDto.getTrailerFlag(), transAfterFleetDto.getTrailerFlag(),
                                            transBeforeFleetDto.getTrailerFlag()));
            newDto.setPowerOfAttorney(margeData(dbFleetDto.getPowerOfAttorney(), transAfterFleetDto.getPowerOfAttorney(),
                                            transBeforeFleetDto.getPowerOfAttorney()));
            newDto.setInsuranceComName(margeData(dbFleetDto.getInsuranceComName(), transAfterFleetDto.getInsuranceComName(),
                                            transBeforeFleetDto.getInsuranceComName()));
            newDto.setInsurancePolicyNo(margeData(dbFleetDto.getInsurancePolicyNo(), transAfterFleetDto.getInsurancePolicyNo(),
                                            transBeforeFleetDto.getInsurancePolicyNo()));
            newDto.setOldAccountNbr(margeData(dbFleetDto.getOldAccountNbr(), transAfterFleetDto.getOldAccountNbr(),
                                            transBeforeFleetDto.getOldAccountNbr()));
            newDto.setOldFltNbr(margeData(dbFleetDto.getOldFltNbr(), transAfterFleetDto.getOldFltNbr(),
                                            transBeforeFleetDto.getOldFltNbr()));
            newDto.setFirstOperationDate(margeData(dbFleetDto.getFirstOperationDate(), transAfterFleetDto.getFirstOperationDate(),
                                            transBeforeFleetDto.getFirstOperationDate()));
            newDto.setLastAuditDate(margeData(dbFleetDto.getLastAuditDate(), transAfterFleetDto.getLastAuditDate(),
                                            transBeforeFleetDto.getLastAuditDate()));
            newDto.setAuditFlag(margeData(dbFleetDto.getAuditFlag(), transAfterFleetDto.getAuditFlag(),
                                                    transBeforeFleetDto.getAuditFlag()));
            newDto.setNaicNbr(margeData(dbFleetDto.getNaicNbr(), transAfterFleetDto.getNaicNbr(),
                                                    transBeforeFleetDto.getNaicNbr()));
            // The fields from here on are properties rather than getter and setter pairs, and they
            // are merged in the same way.
            newDto.FlCvor = margeData(dbFleetDto.FlCvor, transAfterFleetDto.FlCvor, transBeforeFleetDto.FlCvor);

            newDto.FlCellNbr = margeData(dbFleetDto.FlCellNbr,
                                                    transAfterFleetDto.FlCellNbr, transBeforeFleetDto.FlCellNbr);

            newDto.CourierAcctNbr = margeData(dbFleetDto.CourierAcctNbr,
                                                    transAfterFleetDto.CourierAcctNbr, transBeforeFleetDto.CourierAcctNbr);

            newDto.CourierN = margeData(dbFleetDto.CourierN, transAfterFleetDto.CourierN,
                                                    transBeforeFleetDto.CourierN);

            newDto.FlGratisDbaCustId = margeData(dbFleetDto.FlGratisDbaCustId,
                                                    transAfterFleetDto.FlGratisDbaCustId,
                                                    transBeforeFleetDto.FlGratisDbaCustId);

            newDto.FlFleetRin = margeData(dbFleetDto.FlFleetRin, transAfterFleetDto.FlFleetRin,
                                                    transBeforeFleetDto.FlFleetRin);

            newDto.SrvcLocation = margeData(dbFleetDto.SrvcLocation, transAfterFleetDto.SrvcLocation,
                                                    transBeforeFleetDto.SrvcLocation);

            newDto.IftaAcctNbr = margeData(dbFleetDto.IftaAcctNbr, transAfterFleetDto.IftaAcctNbr,
                                                    transBeforeFleetDto.IftaAcctNbr);

            newDto.IftaNoAcctF = margeData(dbFleetDto.IftaNoAcctF, transAfterFleetDto.IftaNoAcctF,
                                                    transBeforeFleetDto.IftaNoAcctF);

            // The merged OfficeId is replaced by the session office in backOutFleet's 'U' branch.
            newDto.OfficeId = margeData(dbFleetDto.OfficeId,
                                                    transAfterFleetDto.OfficeId, transBeforeFleetDto.OfficeId);

            newDto.InsExpDt = margeData(dbFleetDto.InsExpDt,
                                                    transAfterFleetDto.InsExpDt, transBeforeFleetDto.InsExpDt);

            newDto.InsuranceEffDt = margeData(dbFleetDto.InsuranceEffDt,
                                                    transAfterFleetDto.InsuranceEffDt, transBeforeFleetDto.InsuranceEffDt);

            newDto.CredLangPref = margeData(dbFleetDto.CredLangPref,
                                                    transAfterFleetDto.CredLangPref, transBeforeFleetDto.CredLangPref);

            newDto.UCRInd = margeData(dbFleetDto.UCRInd, transAfterFleetDto.UCRInd,
                                                    transBeforeFleetDto.UCRInd);

            newDto.DBA = margeData(dbFleetDto.DBA, transAfterFleetDto.DBA, transBeforeFleetDto.DBA);

            newDto.CustomHarvestF = margeData(dbFleetDto.CustomHarvestF, transAfterFleetDto.CustomHarvestF,
                                                    transBeforeFleetDto.CustomHarvestF);

            newDto.SalesTaxExemptF = margeData(dbFleetDto.SalesTaxExemptF,
                                                    transAfterFleetDto.SalesTaxExemptF, transBeforeFleetDto.SalesTaxExemptF);

            newDto.VehicleCount = margeData(dbFleetDto.VehicleCount,
                                                    transAfterFleetDto.VehicleCount, transBeforeFleetDto.VehicleCount);

            newDto.AuditPotentialF = margeData(dbFleetDto.AuditPotentialF,
                                                    transAfterFleetDto.AuditPotentialF, transBeforeFleetDto.AuditPotentialF);

            newDto.CMVFleetType = margeData(dbFleetDto.CMVFleetType,
                                                    transAfterFleetDto.CMVFleetType, transBeforeFleetDto.CMVFleetType);
            newDto.WorkstationId = margeData(dbFleetDto.WorkstationId,
                                                    transAfterFleetDto.WorkstationId, transBeforeFleetDto.WorkstationId);
            newDto.ActualDistanceVerified = margeData(dbFleetDto.ActualDistanceVerified,
                                                    transAfterFleetDto.ActualDistanceVerified, transBeforeFleetDto.ActualDistanceVerified);

            // Logs the bracketed names collected above, for example "[getFleetNbr][getFltExpYear]"
            // when those two differ, or nothing after the colon when isChanged is false.
            logger.debug("IrpTransLog.margeFleetDto() : Changed field in AccountDto :" + changedFields);
            return isChanged;
        }

        /// <summary>
        /// Back Out Address Records
        /// </summary>
        private int backOutAddress(SessionContext irpContext, TransLogDto transLogDto, ref int locTransLogCounter)
        {
            // Handles only insert entries. For these it marks the log entry when margeAddrDto
            // reports no change, and it deletes nothing. Any other action indicator, or a row
            // image type other than 'A', returns 0 without touching the log.
            char actionInd;
            AddressDto dbAddrDto = new AddressDto();
            AddressDto transAddrDto = new AddressDto();
            int backOutCode = 0;

            logger.debug("Entering TransLog.backOutAddress()");
            try
            {
                // Unlike mileage and fleet, most of the lookup key comes from the logged image:
                // type indicator, fleet number and expiration year. Only the account number comes
                // from the session.
                transAddrDto.setObject(transLogDto.getRowImageText());

                String typeInd = transAddrDto.TypeInd;
                Int32 accountNumber = irpContext.getAccountNumber();
                Int16 fltnbr = transAddrDto.FltNbr;
                Int16 fltExpYear = transAddrDto.FltExpYear;

                // Only the first character of the type indicator is passed, as a string, with the
                // IRP application code. An empty type indicator throws on indexing and is wrapped
                // below.
                dbAddrDto = _addressDao.getAddress(accountNumber, typeInd[0].ToString(),
                                                        EntClientDto.APP_IRP, fltnbr, fltExpYear);

                //Get Table_Action_Ind
                actionInd = transLogDto.getTableActionInd()[0];
                switch (actionInd)
                {
                    case 'I'://Delete  Insert row  Only for 'A' row_image_type_ind
                        if (transLogDto.getRowImageTyeInd()[0] == 'A')
                        {
                            // An empty AddressDto is passed as the before image because an
                            // inserted row has no prior image.
                            AddressDto newAddrDto = new AddressDto();
                            bool isChanged = margeAddrDto(dbAddrDto, transAddrDto,
                                                    new AddressDto(), newAddrDto);
                            // On a match, only the log entry is marked. On a mismatch nothing
                            // happens and the code stays 0.
                            if (!isChanged)
                            {
                                _transLogDao.updateTransLog(transLogDto.getServiceTransID(),
                                                                        transLogDto.getTransLogUid(), irpContext.getUserId());

                            }
                        }
                        break;
                }
            }
            catch (Exception se)
            {
                logger.fatal("Error While Account Back Out TransLog.backOutAddress():" + se);
                backOutCode = 3;
                // The original exception is kept as the inner exception. Since the code is set
                // only on this throwing path, any value this method actually returns is 0.
                throw new Exception("Exception in TransLog.backOutAddress() " + se.Message, se);

            }
            logger.debug("Entering TransLog.backOutAddress()");
            return backOutCode;
        }
    }
}
