/*
 * Reverses logged database changes one log entry at a time for four kinds of record: owner
 * addresses, vehicle supplement fees, clients and credential assignments. Each back-out method
 * parses the entry's row image text into a DTO and looks up the matching stored row. Depending on
 * the table action indicator, and where that method handles the case, it then deletes an inserted
 * row, rewrites an updated row from the paired images, or inserts a deleted row again. Before an
 * insert or update is undone, a merge helper compares the stored row with the logged image, and
 * its boolean result decides whether anything is written. Update entries come in pairs: the method
 * reads the next element of the shared tlogDtos array and moves the caller's counter forward
 * through the ref parameter. Completed back-outs mark their log entries through
 * _transLogDao.updateTransLog.
 */
using System;
using Utility.Standard.Util;
using Utility.Standard.Dto;
using Utility.Standard.Dto.Enterprise;
using GenServiceLayer.Standard.Service.ICommand;
using GenServiceLayer.Standard.Service.IQuery;
using GenDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Util;
using IRPDAO=IRPDataLayer.Standard.Dao;
using IRPDTO=Utility.Standard.Dto.IRP;
using IRPServiceLayer.Standard.Enterprise.Service.IQuery;
using IRPServiceLayer.Standard.Enterprise.Service.ICommand;
using System.Linq;
using IRPDataLayer.Standard.Dao;
using Utility.Standard.Dto.IRP;

namespace IRPServiceLayer.Standard.Util
{
    public partial class IrpTransLog: TransLog
    {
        /// <summary>
        /// Backs out one owner-address log entry. It returns 0 when the work is done or nothing
        /// applies, and 1 when the stored row's RegId no longer matches the logged image, in which
        /// case nothing is written. Failures are rethrown wrapped. An entry whose image type does
        /// not fit its action is skipped and 0 is returned.
        /// </summary>
        private Int32 backOutRegistrantOwnerAddr(SessionContext irpContext, TransLogDto transLogDto, ref Int32 locTransLogCounter)
        {
            char tableActionInd;
            Utility.Standard.Dto.IRP.McsIrRegOwnerAddrDto beforeMcsIrRegOwnerAddrDto = new Utility.Standard.Dto.IRP.McsIrRegOwnerAddrDto();
            Utility.Standard.Dto.IRP.McsIrRegOwnerAddrDto dbMcsIrRegOwnerAddrDto = new Utility.Standard.Dto.IRP.McsIrRegOwnerAddrDto();
            Int32 IsError = 0;

            this.logger.debug("Entering TransLog.backOutRegistrantOwnerAddr()");

            try
            {
                beforeMcsIrRegOwnerAddrDto.setObject(transLogDto.getRowImageText());
				
                // The stored row is looked up by the address type and reg id taken from the logged
                // image, so the merge below compares against the row as it is now.
                dbMcsIrRegOwnerAddrDto = _mcsIrRegOwnerAddrDao.getMcsIrRegOwnerAddrDto(
                beforeMcsIrRegOwnerAddrDto.AddressType,
                beforeMcsIrRegOwnerAddrDto.RegId);

                // Only the first character of the indicator is used. An empty string throws here
                // and is reported through the catch block.
                tableActionInd = transLogDto.getTableActionInd()[0];
                // Any indicator other than I, U or D matches no case and the method returns 0
                // without writing.
                switch (tableActionInd)
                {
                    // Undoes an insert: the logged after image is checked against the stored row,
                    // and if there is no conflict the row is deleted.
                    case 'I':

                        if (transLogDto.getRowImageTyeInd()[0] == 'A')
                        {
                            bool backedOut = false;
                            Utility.Standard.Dto.IRP.McsIrRegOwnerAddrDto changedMcsIrRegOwnerAddrDto = new Utility.Standard.Dto.IRP.McsIrRegOwnerAddrDto();
                            // An empty DTO is passed as the before image because an insert logs
                            // none. Only the boolean result is used here;
                            // changedMcsIrRegOwnerAddrDto is never written to the database.
                            bool change = this.mergeOwnerRegAddrDto(dbMcsIrRegOwnerAddrDto, beforeMcsIrRegOwnerAddrDto, new Utility.Standard.Dto.IRP.McsIrRegOwnerAddrDto(), changedMcsIrRegOwnerAddrDto);

                            // A false result means the stored RegId still equals the logged one.
                            // For example, stored 100 against logged 100 gives false and the row
                            // is deleted, while stored 101 gives true and IsError becomes 1.
                            if (!change)
                            {
                                _mcsIrRegOwnerAddrDao.deleteMcsIrRegOwnerAddrDto(beforeMcsIrRegOwnerAddrDto.RegId, beforeMcsIrRegOwnerAddrDto.AddressType);
                                // The log entry is updated only after the delete returns, so a
                                // delete that throws leaves the entry untouched.
                                _transLogDao.updateTransLog(transLogDto.getServiceTransID(), transLogDto.getTransLogUid(), irpContext.getUserId());
                                backedOut = true;
                            }

                            if (!backedOut)
                            {
                                IsError = 1;
                            };

                        };

                        break;

                    // Undoes an update: the current entry holds the after image, and the next
                    // entry in tlogDtos is taken as its before image. The stored row is rewritten
                    // from a merge of the stored, after and before values.
                    case 'U':

                        if (transLogDto.getRowImageTyeInd()[0] == 'A')
                        {
                            bool backedOut = false;
                            // The local variable refers to the same class-level array that the
                            // caller's counter indexes into; it is not a copy.
                            TransLogDto[] tlogDtos_OUT = tlogDtos;
                            TransLogDto otherTransLogDto;
                            Utility.Standard.Dto.IRP.McsIrRegOwnerAddrDto mcsIrRegOwnerAddrDto1, mcsIrRegOwnerAddrDto3;
                            bool change;

                            // The pre-increment moves the caller's counter onto the paired entry.
                            // With the counter at 4, this reads tlogDtos[5] and leaves the counter
                            // at 5. If the current entry is the last one, the index is out of
                            // range and the catch block wraps the error.
                            otherTransLogDto = tlogDtos_OUT[++locTransLogCounter];
                            mcsIrRegOwnerAddrDto1 = new Utility.Standard.Dto.IRP.McsIrRegOwnerAddrDto();
                            mcsIrRegOwnerAddrDto1.setObject(otherTransLogDto.getRowImageText());

                            mcsIrRegOwnerAddrDto3 = new Utility.Standard.Dto.IRP.McsIrRegOwnerAddrDto();
                            // The argument order matters: stored row, current (after) image,
                            // paired (before) image, then the output DTO that margeData fills
                            // column by column.
                            change = mergeOwnerRegAddrDto(dbMcsIrRegOwnerAddrDto, beforeMcsIrRegOwnerAddrDto, mcsIrRegOwnerAddrDto1, mcsIrRegOwnerAddrDto3);

                            // The audit fields are stamped after the merge so that they replace
                            // whatever the merge produced.
                            mcsIrRegOwnerAddrDto3.LastUpdTs = System.DateTime.Now;
                            mcsIrRegOwnerAddrDto3.LastUpdUserid = irpContext.getUserId();
                            mcsIrRegOwnerAddrDto3.OfficeId = irpContext.OfficeId;
                            // The keys are copied from the logged image here because
                            // mergeOwnerRegAddrDto never sets RegId or AddressType on its output.
                            mcsIrRegOwnerAddrDto3.RegId = beforeMcsIrRegOwnerAddrDto.RegId;
                            mcsIrRegOwnerAddrDto3.AddressType = beforeMcsIrRegOwnerAddrDto.AddressType;

                            // The row update and both log-entry updates happen only when the
                            // RegIds match; otherwise nothing is written and 1 is returned.
                            if (!change)
                            {
                                _mcsIrRegOwnerAddrDao.updateMcsIrRegOwnerAddrDto(mcsIrRegOwnerAddrDto3);
                                // The after entry and its paired before entry are each marked by
                                // their own uid under the same service transaction id.
                                _transLogDao.updateTransLog(transLogDto.getServiceTransID(), transLogDto.getTransLogUid(), irpContext.getUserId());
                                _transLogDao.updateTransLog(transLogDto.getServiceTransID(), otherTransLogDto.getTransLogUid(), irpContext.getUserId());
                                backedOut = true;
                            }

                            if (!backedOut)
                            {
                                IsError = 1;
                            };
                        };

                        break;

                    case 'D':
                        // Undoes a delete: the before image ('B') is inserted again as logged,
                        // with a fresh timestamp and the current user. No comparison with the
                        // stored row is made.
                        if (transLogDto.getRowImageTyeInd()[0] == 'B')
                        {
                            beforeMcsIrRegOwnerAddrDto.LastUpdTs = System.DateTime.Now;
                            beforeMcsIrRegOwnerAddrDto.LastUpdUserid = irpContext.getUserId();
                            _mcsIrRegOwnerAddrDao.insertMcsIrRegOwnerAddrDto(beforeMcsIrRegOwnerAddrDto);
                            _transLogDao.updateTransLog(transLogDto.getServiceTransID(), transLogDto.getTransLogUid(), irpContext.getUserId());
                        }

                        break;

                }

            }
            catch (Exception ex)
            {
                this.logger.fatal("Error While TransLog.backOutRegistrantOwnerAddr():" + ex);
                // The code 4 is set here, but the method leaves by the throw, so callers see the
                // wrapped exception rather than this value.
                IsError = 4;
                throw new Exception("Exception in TransLog.backOutRegistrantOwnerAddr() :" + ex.Message, ex);
            }

            this.logger.debug("Exiting TransLog.backOutRegistrantOwnerAddr()");

            return IsError;
        }

        /// <summary>
        /// Compares the stored row with the logged after image and fills newDto from the stored,
        /// after and before values. It returns true only when both are non-null and their RegIds
        /// differ. If either is null, nothing is copied and false is returned. AddressType is not
        /// compared.
        /// </summary>
        private bool mergeOwnerRegAddrDto(Utility.Standard.Dto.IRP.McsIrRegOwnerAddrDto dbOwnerRegAddrDto, Utility.Standard.Dto.IRP.McsIrRegOwnerAddrDto transAfterOwnerRegAddrDto, Utility.Standard.Dto.IRP.McsIrRegOwnerAddrDto transBeforeOwnerRegAddrDto, Utility.Standard.Dto.IRP.McsIrRegOwnerAddrDto newDto)
        {
            bool samefound = false, DBrecordIsSame;
            string sameColsValues = "";

            if (dbOwnerRegAddrDto != null && transAfterOwnerRegAddrDto != null)
            {
                // RegId is the only column checked, using StringUtil.isEqual.
                DBrecordIsSame = StringUtil.isEqual(dbOwnerRegAddrDto.RegId, transAfterOwnerRegAddrDto.RegId);
                if (!DBrecordIsSame)
                {
                    samefound = true;
                    sameColsValues += "[RegId]";
                };
                // Each address column is passed to margeData as stored, after and before values,
                // in that order. transBeforeOwnerRegAddrDto is not null-checked, so callers must
                // pass a DTO, which both callers here do.
                newDto.AddrLine1 = margeData(dbOwnerRegAddrDto.AddrLine1, transAfterOwnerRegAddrDto.AddrLine1, transBeforeOwnerRegAddrDto.AddrLine1);
                newDto.AddrLine2 = margeData(dbOwnerRegAddrDto.AddrLine2, transAfterOwnerRegAddrDto.AddrLine2, transBeforeOwnerRegAddrDto.AddrLine2);
                newDto.City = margeData(dbOwnerRegAddrDto.City, transAfterOwnerRegAddrDto.City, transBeforeOwnerRegAddrDto.City);
                newDto.CityCd = margeData(dbOwnerRegAddrDto.CityCd, transAfterOwnerRegAddrDto.CityCd, transBeforeOwnerRegAddrDto.CityCd);
                newDto.Cnty = margeData(dbOwnerRegAddrDto.Cnty, transAfterOwnerRegAddrDto.Cnty, transBeforeOwnerRegAddrDto.Cnty);
                newDto.CntyCd = margeData(dbOwnerRegAddrDto.CntyCd, transAfterOwnerRegAddrDto.CntyCd, transBeforeOwnerRegAddrDto.CntyCd);
                newDto.Jur = margeData(dbOwnerRegAddrDto.Jur, transAfterOwnerRegAddrDto.Jur, transBeforeOwnerRegAddrDto.Jur);
                newDto.Zip = margeData(dbOwnerRegAddrDto.Zip, transAfterOwnerRegAddrDto.Zip, transBeforeOwnerRegAddrDto.Zip);
                newDto.ZipDpbc = margeData(dbOwnerRegAddrDto.ZipDpbc, transAfterOwnerRegAddrDto.ZipDpbc, transBeforeOwnerRegAddrDto.ZipDpbc);
                newDto.Country = margeData(dbOwnerRegAddrDto.Country, transAfterOwnerRegAddrDto.Country, transBeforeOwnerRegAddrDto.Country);
                newDto.CityLimitF = margeData(dbOwnerRegAddrDto.CityLimitF, transAfterOwnerRegAddrDto.CityLimitF, transBeforeOwnerRegAddrDto.CityLimitF);
                newDto.WorkStationId = margeData(dbOwnerRegAddrDto.WorkStationId, transAfterOwnerRegAddrDto.WorkStationId, transBeforeOwnerRegAddrDto.WorkStationId);
                // The logged images do not carry these, so the stored values are kept.
                newDto.TownShipId = dbOwnerRegAddrDto.TownShipId;
                newDto.Township = dbOwnerRegAddrDto.Township;
                newDto.ValidAddressInd = dbOwnerRegAddrDto.ValidAddressInd;
            }

            return samefound;
        }

        /// <summary>
        /// Backs out one vehicle supplement fee entry, using the same return codes as the
        /// owner-address method: 0 when done or skipped, 1 on a key mismatch, and a wrapped
        /// exception on failure.
        /// </summary>
        private Int32 backOutVehSuppFee(SessionContext irpContext, TransLogDto transLogDto, ref Int32 locTransLogCounter)
        {
            char tableActionInd;
            Utility.Standard.Dto.IRP.VehicleSuppFeeDto beforeVehSuppFeeDto = new Utility.Standard.Dto.IRP.VehicleSuppFeeDto();
            Utility.Standard.Dto.IRP.VehicleSuppFeeDto dbVehSuppFeeDto = new Utility.Standard.Dto.IRP.VehicleSuppFeeDto();
            Int32 IsError = 0;

            this.logger.debug("Entering TransLog.backOutVehSuppFee()");

            try
            {
                beforeVehSuppFeeDto.setObject(transLogDto.getRowImageText());

                // The stored row is found by the seven key columns of the logged image. VehicleId
                // goes through Convert.ToInt32, so a value it cannot convert throws and ends up in
                // the catch block.
                dbVehSuppFeeDto = _vehSuppFeeDao.getVehicleSupplementFee(
                beforeVehSuppFeeDto.AccountNbr,
                beforeVehSuppFeeDto.FltNbr,
                beforeVehSuppFeeDto.FltExpCcyy,
                beforeVehSuppFeeDto.FltExpMm,
                beforeVehSuppFeeDto.SuppNbr,
                Convert.ToInt32(beforeVehSuppFeeDto.VehicleId),
                beforeVehSuppFeeDto.AdmFeeType);

                tableActionInd = transLogDto.getTableActionInd()[0];
                // With no stored row, an insert or update has nothing to undo, so 0 is returned
                // before any log entry is marked. A delete still goes ahead because it inserts the
                // row again. This check also keeps the stored row non-null for mergeVehSuppFee,
                // which has no null check of its own.
                if (dbVehSuppFeeDto == null && tableActionInd != 'D')
                {
                    return 0;
                }
                switch (tableActionInd)
                {
                    case 'I':
                        if (transLogDto.getRowImageTyeInd()[0] == 'A')
                        {
                            bool backedOut = false;
                            Utility.Standard.Dto.IRP.VehicleSuppFeeDto changedVehSuppFeeDto = new Utility.Standard.Dto.IRP.VehicleSuppFeeDto();
                            // Only the key comparison matters here; the merged DTO is not used.
                            bool change = this.mergeVehSuppFee(dbVehSuppFeeDto, beforeVehSuppFeeDto, new Utility.Standard.Dto.IRP.VehicleSuppFeeDto(), changedVehSuppFeeDto);

                            if (!change)
                            {
                                _vehicleSupplementDao.deleteVehSuppFeeDto(beforeVehSuppFeeDto);
                                _transLogDao.updateTransLog(transLogDto.getServiceTransID(), transLogDto.getTransLogUid(), irpContext.getUserId());
                                backedOut = true;
                            }

                            if (!backedOut)
                            {
                                IsError = 1;
                            };

                        };

                        break;

                    case 'U':
                        if (transLogDto.getRowImageTyeInd()[0] == 'A')
                        {
                            bool backedOut = false;
                            TransLogDto[] tlogDtos_OUT = tlogDtos;
                            TransLogDto otherTransLogDto;
                            Utility.Standard.Dto.IRP.VehicleSuppFeeDto vehSuppFeeDto1, vehSuppFeeDto3;
                            bool change;

                            // As in the owner-address update, the paired entry is read at the
                            // pre-incremented index, and the caller's counter is left on it.
                            otherTransLogDto = tlogDtos_OUT[++locTransLogCounter];
                            vehSuppFeeDto1 = new Utility.Standard.Dto.IRP.VehicleSuppFeeDto();
                            vehSuppFeeDto1.setObject(otherTransLogDto.getRowImageText());

                            vehSuppFeeDto3 = new Utility.Standard.Dto.IRP.VehicleSuppFeeDto();
                            // Unlike the owner-address update, no keys are copied afterwards; they
                            // come from the merge, which sets every key column through margeData.
                            change = mergeVehSuppFee(dbVehSuppFeeDto, beforeVehSuppFeeDto, vehSuppFeeDto1, vehSuppFeeDto3);

                            // These lines replace the LastUpdTs, LastUpdUserid and OfficeId values
                            // that the merge produced.
                            vehSuppFeeDto3.LastUpdTs = System.DateTime.Now;
                            vehSuppFeeDto3.LastUpdUserid = irpContext.getUserId();
                            vehSuppFeeDto3.OfficeId = irpContext.OfficeId;

                            // The row is updated only if all seven key columns of the stored row
                            // equal those of the after image.
                            if (!change)
                            {
                                _vehSuppFeeDao.updateMcsIrVehSupFeeDto(vehSuppFeeDto3);
                                _transLogDao.updateTransLog(transLogDto.getServiceTransID(), transLogDto.getTransLogUid(), irpContext.getUserId());
                                _transLogDao.updateTransLog(transLogDto.getServiceTransID(), otherTransLogDto.getTransLogUid(), irpContext.getUserId());
                                backedOut = true;
                            }

                            if (!backedOut)
                            {
                                IsError = 1;
                            };
                        };

                        break;

                    case 'D':
                        if (transLogDto.getRowImageTyeInd()[0] == 'B')
                        {
                            // The logged before image is inserted again with a fresh timestamp and
                            // user id; its other columns, OfficeId included, stay as logged.
                            beforeVehSuppFeeDto.LastUpdTs = System.DateTime.Now;
                            beforeVehSuppFeeDto.LastUpdUserid = irpContext.getUserId();
                            _vehSuppFeeDao.insertVehicleSupplementFee(beforeVehSuppFeeDto);
                            _transLogDao.updateTransLog(transLogDto.getServiceTransID(), transLogDto.getTransLogUid(), irpContext.getUserId());
                        }

                        break;

                }

            }
            catch (Exception ex)
            {
                this.logger.fatal("Error While BackoutRegistrant Back Out TransLog.backOutVehSuppFee():" + ex);
                // As in the owner-address method, 4 is never returned because the throw follows.
                IsError = 4;
                throw new Exception("Exception in TransLog.backOutVehSuppFee() :" + ex.Message, ex);
            }

            this.logger.debug("Exiting TransLog.backOutVehSuppFee()");

            return IsError;
        }

        /// <summary>
        /// Returns true when any of the seven key columns differs between the stored row and the
        /// after image; for example, stored SuppNbr 2 against logged 3 gives true. Non-key columns
        /// such as AdmFeeM never affect the result.
        /// </summary>
        private bool mergeVehSuppFee(Utility.Standard.Dto.IRP.VehicleSuppFeeDto dbOwnerRegAddrDto, Utility.Standard.Dto.IRP.VehicleSuppFeeDto transAfterOwnerRegAddrDto, Utility.Standard.Dto.IRP.VehicleSuppFeeDto transBeforeOwnerRegAddrDto, Utility.Standard.Dto.IRP.VehicleSuppFeeDto newDto)
        {
            bool samefound = false;
            string sameColsValues = "";

            if (!StringUtil.isEqual(dbOwnerRegAddrDto.AccountNbr, transAfterOwnerRegAddrDto.AccountNbr))
            {
                samefound = true;
                sameColsValues += "[AccountNbr]";
            };

            if (!StringUtil.isEqual(dbOwnerRegAddrDto.FltNbr, transAfterOwnerRegAddrDto.FltNbr))
            {
                samefound = true;
                sameColsValues += "[FltNbr]";
            };

            if (!StringUtil.isEqual(dbOwnerRegAddrDto.FltExpCcyy, transAfterOwnerRegAddrDto.FltExpCcyy))
            {
                samefound = true;
                sameColsValues += "[FltExpCcyy]";
            };

            if (!StringUtil.isEqual(dbOwnerRegAddrDto.FltExpMm, transAfterOwnerRegAddrDto.FltExpMm))
            {
                samefound = true;
                sameColsValues += "[FltExpMm]";
            };

            if (!StringUtil.isEqual(dbOwnerRegAddrDto.SuppNbr, transAfterOwnerRegAddrDto.SuppNbr))
            {
                samefound = true;
                sameColsValues += "[SuppNbr]";
            };

            if (!StringUtil.isEqual(dbOwnerRegAddrDto.VehicleId, transAfterOwnerRegAddrDto.VehicleId))
            {
                samefound = true;
                sameColsValues += "[VehicleId]";
            };

            if (!StringUtil.isEqual(dbOwnerRegAddrDto.AdmFeeType, transAfterOwnerRegAddrDto.AdmFeeType))
            {
                samefound = true;
                sameColsValues += "[AdmFeeType]";
            };

            // Every column, including keys and audit fields, is taken from margeData with the
            // stored, after and before values.
            newDto.AccountNbr = margeData(dbOwnerRegAddrDto.AccountNbr, transAfterOwnerRegAddrDto.AccountNbr, transBeforeOwnerRegAddrDto.AccountNbr);
            newDto.FltNbr = margeData(dbOwnerRegAddrDto.FltNbr, transAfterOwnerRegAddrDto.FltNbr, transBeforeOwnerRegAddrDto.FltNbr);
            newDto.FltExpCcyy = margeData(dbOwnerRegAddrDto.FltExpCcyy, transAfterOwnerRegAddrDto.FltExpCcyy, transBeforeOwnerRegAddrDto.FltExpCcyy);
            newDto.FltExpMm = margeData(dbOwnerRegAddrDto.FltExpMm, transAfterOwnerRegAddrDto.FltExpMm, transBeforeOwnerRegAddrDto.FltExpMm);
            newDto.SuppNbr = margeData(dbOwnerRegAddrDto.SuppNbr, transAfterOwnerRegAddrDto.SuppNbr, transBeforeOwnerRegAddrDto.SuppNbr);
            newDto.VehicleId = margeData(dbOwnerRegAddrDto.VehicleId, transAfterOwnerRegAddrDto.VehicleId, transBeforeOwnerRegAddrDto.VehicleId);
            newDto.AdmFeeType = margeData(dbOwnerRegAddrDto.AdmFeeType, transAfterOwnerRegAddrDto.AdmFeeType, transBeforeOwnerRegAddrDto.AdmFeeType);
            newDto.AdmFeeM = margeData(dbOwnerRegAddrDto.AdmFeeM, transAfterOwnerRegAddrDto.AdmFeeM, transBeforeOwnerRegAddrDto.AdmFeeM);
            newDto.OrigAdmFeeM = margeData(dbOwnerRegAddrDto.OrigAdmFeeM, transAfterOwnerRegAddrDto.OrigAdmFeeM, transBeforeOwnerRegAddrDto.OrigAdmFeeM);
            newDto.WaiveFlag = margeData(dbOwnerRegAddrDto.WaiveFlag, transAfterOwnerRegAddrDto.WaiveFlag, transBeforeOwnerRegAddrDto.WaiveFlag);
            newDto.LastUpdTs = margeData(dbOwnerRegAddrDto.LastUpdTs, transAfterOwnerRegAddrDto.LastUpdTs, transBeforeOwnerRegAddrDto.LastUpdTs);
            newDto.LastUpdUserid = margeData(dbOwnerRegAddrDto.LastUpdUserid, transAfterOwnerRegAddrDto.LastUpdUserid, transBeforeOwnerRegAddrDto.LastUpdUserid);
            newDto.OfficeId = margeData(dbOwnerRegAddrDto.OfficeId, transAfterOwnerRegAddrDto.OfficeId, transBeforeOwnerRegAddrDto.OfficeId);
            newDto.WorkStationId = margeData(dbOwnerRegAddrDto.WorkStationId, transAfterOwnerRegAddrDto.WorkStationId, transBeforeOwnerRegAddrDto.WorkStationId);

            return samefound;
        }

        /// <summary>
        /// Backs out one client entry. Inserts are not supported and fail with an exception,
        /// deletes are accepted without doing anything, and only updates with an after image write
        /// data. When the merge reports a change, nothing is written, but the method still returns
        /// 0.
        /// </summary>
        protected Int32 backOutMcsClientDto(SessionContext irpContext, TransLogDto transLogDto, ref Int32 locTransLogCounter)
        {
            string tableActionInd;
            EntClientDto beforeEntClientDto = new EntClientDto();
            EntClientDto dbEntClientDto = new EntClientDto();
            Int32 isError = 0;
            this.logger.debug("Entering PermitTransLogDto.backOutMcsClientDto()");
            try
            {
                beforeEntClientDto.setObject(transLogDto.getRowImageText());

                // The client is found by its can. A can of 0 skips the lookup, leaving
                // dbEntClientDto as a newly constructed empty DTO rather than null.
                int can = beforeEntClientDto.can;
                if (can != 0)
                {
                    dbEntClientDto = this._iCustomerQueryService.getEntClientDtoByCan(can);
                }

                // Here the indicator is compared as a whole string, unlike the first-character
                // checks in the owner-address and fee methods.
                tableActionInd = transLogDto.Table_Action_Ind;
                switch (tableActionInd)
                {
                    case "I":
                        // This exception is caught below, logged with the serialized context and
                        // entry, and rethrown with the same message.
                        throw new Exception("Not implemented.");

                    case "U":

                        if (transLogDto.Row_Image_Type_Ind == "A")
                        {
                            TransLogDto[] tlogDtos_OUT = tlogDtos;
                            TransLogDto otherTransLogDto;
                            EntClientDto entClientDto1;
                            EntClientDto entClientDto3;
                            bool change;

                            // Same pairing as the other updates: the next array element is the
                            // before image, and the caller's counter moves onto it.
                            otherTransLogDto = tlogDtos_OUT[++locTransLogCounter];
                            entClientDto1 = new EntClientDto();
                            entClientDto1.setObject(otherTransLogDto.getRowImageText());

                            entClientDto3 = new EntClientDto();
                            // margeEntClientDto receives the stored client, the after image, the
                            // before image and the output DTO, in the same order as the other
                            // merge helpers.
                            change = margeEntClientDto(dbEntClientDto, beforeEntClientDto, entClientDto1, entClientDto3);

                            entClientDto3.setLastUpdTs(System.DateTime.Now);
                            entClientDto3.setLastUpdUserId(irpContext.getUserId());
                            entClientDto3.OfficeId = irpContext.OfficeId;

                            if (!change)
                            {
                                // The client is written through the customer command service
                                // rather than a DAO, and then both log entries are marked.
                                this._iCustomerCommandService.UpdateClient(entClientDto3);
                                _transLogDao.updateTransLog(transLogDto.getServiceTransID(), transLogDto.TransLogUid, irpContext.getUserId());
                                _transLogDao.updateTransLog(transLogDto.getServiceTransID(), otherTransLogDto.TransLogUid, irpContext.getUserId());
                            }
                        }
                        break;

                    case "D":
                        // A client delete entry is left as it is, and 0 is returned.
                        break;
                }
            }
            catch (Exception e)
            {
                // The context and log entry are serialized into the message before the exception
                // is rethrown.
                this.logger.fatal("Exception in PermitTransLogDto.backOutMcsClientDto()-Data[" + SerializationUtil.InvokeMethods(irpContext) + "," + SerializationUtil.InvokeMethods(transLogDto) + "]" + e.Message, e);
                isError = 3;
                throw new Exception(e.Message, e);
            }
            finally
            {
                // The finally block runs after the catch, so on failure this logs 3, and on
                // success it logs 0.
                this.logger.debug("Ending of PermitTransLogDto.backOutMcsClientDto()" + isError);
            }
            return isError;
        }

        /// <summary>
        /// Backs out one credential assignment entry. An insert is deleted when the stored Uid
        /// matches, an update is rewritten from the merged images, and a delete is left untouched.
        /// It returns 0 or 1 like the owner-address method, except that an update with a conflict
        /// writes nothing and still returns 0.
        /// </summary>
        protected Int32 backOutCredentialAssignment(SessionContext irpContext, TransLogDto transLogDto, ref Int32 locTransLogCounter)
        {
            string tableActionInd;
            Utility.Standard.Dto.IRP.McsIrCredAssignDto beforeMcsIrCredAssignDto = new Utility.Standard.Dto.IRP.McsIrCredAssignDto();
            Utility.Standard.Dto.IRP.McsIrCredAssignDto dbMcsIrCredAssignDto = new Utility.Standard.Dto.IRP.McsIrCredAssignDto();
            Int32 IsError = 0;
            this.logger.debug("Entering McsIrCredAssignDto.backOutCredentialAssignment()");
            try
            {
                beforeMcsIrCredAssignDto.setObject(transLogDto.getRowImageText());

                // A Uid of 0 skips the lookup, so the merge then compares against an empty DTO
                // instead of a stored row.
                int Uid = beforeMcsIrCredAssignDto.Uid;
                if (Uid != 0)
                {
                    dbMcsIrCredAssignDto = _mcsIrCredAssignDao.getMcsIrCredAssignDto(Uid);
                }

                tableActionInd = transLogDto.Table_Action_Ind;
                switch (tableActionInd)
                {
                    case "I":
                        if (transLogDto.getRowImageTyeInd()[0] == 'A')
                        {
                            bool backedOut = false;
                            Utility.Standard.Dto.IRP.McsIrCredAssignDto changedMcsIrCredAssignDto = new Utility.Standard.Dto.IRP.McsIrCredAssignDto();
                            bool change = margeMcsIrCredAssignDto(dbMcsIrCredAssignDto, beforeMcsIrCredAssignDto, new Utility.Standard.Dto.IRP.McsIrCredAssignDto(), changedMcsIrCredAssignDto);

                            if (!change)
                            {
                                // The delete uses the Uid from the logged image, the same value
                                // the stored row was read by.
                                _mcsIrCredAssignDao.deleteMcsIrCredAssignDto(beforeMcsIrCredAssignDto.Uid);
                                _transLogDao.updateTransLog(transLogDto.getServiceTransID(), transLogDto.getTransLogUid(), irpContext.getUserId());
                                backedOut = true;
                            }

                            if (!backedOut)
                            {
                                IsError = 1;
                            };

                        }
                        break;

                    case "U":
                        if (transLogDto.Row_Image_Type_Ind == "A")
                        {
                            TransLogDto[] tlogDtos_OUT = tlogDtos;
                            TransLogDto otherTransLogDto;
                            Utility.Standard.Dto.IRP.McsIrCredAssignDto mcsIrCredAssignDto1;
                            Utility.Standard.Dto.IRP.McsIrCredAssignDto mcsIrCredAssignDto3;
                            bool change;

                            // The paired before image is read from the next array element, which
                            // moves the caller's counter onto it.
                            otherTransLogDto = tlogDtos_OUT[++locTransLogCounter];
                            mcsIrCredAssignDto1 = new Utility.Standard.Dto.IRP.McsIrCredAssignDto();
                            mcsIrCredAssignDto1.setObject(otherTransLogDto.getRowImageText());

                            mcsIrCredAssignDto3 = new Utility.Standard.Dto.IRP.McsIrCredAssignDto();
                            change = margeMcsIrCredAssignDto(dbMcsIrCredAssignDto, beforeMcsIrCredAssignDto, mcsIrCredAssignDto1, mcsIrCredAssignDto3);

                            // The audit fields are stamped after the merge and replace the merged
                            // values.
                            mcsIrCredAssignDto3.LastUpdTs = System.DateTime.Now;
                            mcsIrCredAssignDto3.LastUpdUserid = irpContext.getUserId();
                            mcsIrCredAssignDto3.OfficeId = irpContext.OfficeId;

                            if (!change)
                            {
                                // This write happens only when the stored and after Uids match;
                                // the Uid itself comes from the merge.
                                _mcsIrCredAssignDao.updateMcsIrCredAssignDto(mcsIrCredAssignDto3);
                                _transLogDao.updateTransLog(transLogDto.getServiceTransID(), transLogDto.TransLogUid, irpContext.getUserId());
                                _transLogDao.updateTransLog(transLogDto.getServiceTransID(), otherTransLogDto.TransLogUid, irpContext.getUserId());
                            }
                        }
                        break;

                    case "D":
                        // A credential assignment delete is not inserted again; the entry is left
                        // as it is and 0 is returned.
                        break;
                }
            }
            catch (Exception e)
            {
                this.logger.fatal("Exception in McsIrCredAssignDto.backOutCredentialAssignment()-Data[" + SerializationUtil.InvokeMethods(irpContext) + "," + SerializationUtil.InvokeMethods(transLogDto) + "]" + e.Message, e);
                // The code 3 is seen only by the finally block's log line, because the exception
                // is rethrown.
                IsError = 3;
                throw new Exception(e.Message, e);
            }
            finally
            {
                this.logger.debug("Ending of McsIrCredAssignDto.backOutCredentialAssignment()" + IsError);
            }
            return IsError;
        }

        /// <summary>
        /// Returns true when both DTOs are non-null and their Uids differ, which blocks the write.
        /// A null stored row or after image returns false and leaves newDto untouched. Every column
        /// of newDto, Uid included, comes from margeData over the stored, after and before values.
        /// </summary>
        private bool margeMcsIrCredAssignDto(Utility.Standard.Dto.IRP.McsIrCredAssignDto dbMcsIrCredAssignDto, Utility.Standard.Dto.IRP.McsIrCredAssignDto transAfterMcsIrCredAssignDto, Utility.Standard.Dto.IRP.McsIrCredAssignDto transBeforeMcsIrCredAssignDto, Utility.Standard.Dto.IRP.McsIrCredAssignDto newDto)
        {
            bool samefound = false, DBrecordIsSame;
            string sameColsValues = "";

            if (dbMcsIrCredAssignDto != null && transAfterMcsIrCredAssignDto != null)
            {
                DBrecordIsSame = StringUtil.isEqual(dbMcsIrCredAssignDto.Uid, transAfterMcsIrCredAssignDto.Uid);
                if (!DBrecordIsSame)
                {
                    samefound = true;
                    sameColsValues += "[Uid]";
                };
                newDto.AccountNbr = margeData(dbMcsIrCredAssignDto.AccountNbr, transAfterMcsIrCredAssignDto.AccountNbr, transBeforeMcsIrCredAssignDto.AccountNbr);
                newDto.CreateTs = margeData(dbMcsIrCredAssignDto.CreateTs, transAfterMcsIrCredAssignDto.CreateTs, transBeforeMcsIrCredAssignDto.CreateTs);
                newDto.CreateUserid = margeData(dbMcsIrCredAssignDto.CreateUserid, transAfterMcsIrCredAssignDto.CreateUserid, transBeforeMcsIrCredAssignDto.CreateUserid);
                newDto.DocRefNbr = margeData(dbMcsIrCredAssignDto.DocRefNbr, transAfterMcsIrCredAssignDto.DocRefNbr, transBeforeMcsIrCredAssignDto.DocRefNbr);
                newDto.DocType = margeData(dbMcsIrCredAssignDto.DocType, transAfterMcsIrCredAssignDto.DocType, transBeforeMcsIrCredAssignDto.DocType);
                newDto.FlExpCcyy = margeData(dbMcsIrCredAssignDto.FlExpCcyy, transAfterMcsIrCredAssignDto.FlExpCcyy, transBeforeMcsIrCredAssignDto.FlExpCcyy);
                newDto.FlExpMm = margeData(dbMcsIrCredAssignDto.FlExpMm, transAfterMcsIrCredAssignDto.FlExpMm, transBeforeMcsIrCredAssignDto.FlExpMm);
                newDto.FlNbr = margeData(dbMcsIrCredAssignDto.FlNbr, transAfterMcsIrCredAssignDto.FlNbr, transBeforeMcsIrCredAssignDto.FlNbr);
                newDto.InvoiceDate = margeData(dbMcsIrCredAssignDto.InvoiceDate, transAfterMcsIrCredAssignDto.InvoiceDate, transBeforeMcsIrCredAssignDto.InvoiceDate);
                newDto.InvoiceNo = margeData(dbMcsIrCredAssignDto.InvoiceNo, transAfterMcsIrCredAssignDto.InvoiceNo, transBeforeMcsIrCredAssignDto.InvoiceNo);
                newDto.LastUpdTs = margeData(dbMcsIrCredAssignDto.LastUpdTs, transAfterMcsIrCredAssignDto.LastUpdTs, transBeforeMcsIrCredAssignDto.LastUpdTs);
                newDto.LastUpdUserid = margeData(dbMcsIrCredAssignDto.LastUpdUserid, transAfterMcsIrCredAssignDto.LastUpdUserid, transBeforeMcsIrCredAssignDto.LastUpdUserid);
                newDto.LegalName = margeData(dbMcsIrCredAssignDto.LegalName, transAfterMcsIrCredAssignDto.LegalName, transBeforeMcsIrCredAssignDto.LegalName);
                newDto.Mv1 = margeData(dbMcsIrCredAssignDto.Mv1, transAfterMcsIrCredAssignDto.Mv1, transBeforeMcsIrCredAssignDto.Mv1);
                newDto.Mv2 = margeData(dbMcsIrCredAssignDto.Mv2, transAfterMcsIrCredAssignDto.Mv2, transBeforeMcsIrCredAssignDto.Mv2);
                newDto.OfficeId = margeData(dbMcsIrCredAssignDto.OfficeId, transAfterMcsIrCredAssignDto.OfficeId, transBeforeMcsIrCredAssignDto.OfficeId);
                newDto.PaymentDate = margeData(dbMcsIrCredAssignDto.PaymentDate, transAfterMcsIrCredAssignDto.PaymentDate, transBeforeMcsIrCredAssignDto.PaymentDate);
                newDto.PermitNbr = margeData(dbMcsIrCredAssignDto.PermitNbr, transAfterMcsIrCredAssignDto.PermitNbr, transBeforeMcsIrCredAssignDto.PermitNbr);
                newDto.PlateNbr = margeData(dbMcsIrCredAssignDto.PlateNbr, transAfterMcsIrCredAssignDto.PlateNbr, transBeforeMcsIrCredAssignDto.PlateNbr);
                newDto.Status = margeData(dbMcsIrCredAssignDto.Status, transAfterMcsIrCredAssignDto.Status, transBeforeMcsIrCredAssignDto.Status);
                newDto.StkrNbr = margeData(dbMcsIrCredAssignDto.StkrNbr, transAfterMcsIrCredAssignDto.StkrNbr, transBeforeMcsIrCredAssignDto.StkrNbr);
                newDto.SupNbr = margeData(dbMcsIrCredAssignDto.SupNbr, transAfterMcsIrCredAssignDto.SupNbr, transBeforeMcsIrCredAssignDto.SupNbr);
                newDto.SuppeDate = margeData(dbMcsIrCredAssignDto.SuppeDate, transAfterMcsIrCredAssignDto.SuppeDate, transBeforeMcsIrCredAssignDto.SuppeDate);
                newDto.SuppStatus = margeData(dbMcsIrCredAssignDto.SuppStatus, transAfterMcsIrCredAssignDto.SuppStatus, transBeforeMcsIrCredAssignDto.SuppStatus);
                newDto.SuppType = margeData(dbMcsIrCredAssignDto.SuppType, transAfterMcsIrCredAssignDto.SuppType, transBeforeMcsIrCredAssignDto.SuppType);
                newDto.SysVin = margeData(dbMcsIrCredAssignDto.SysVin, transAfterMcsIrCredAssignDto.SysVin, transBeforeMcsIrCredAssignDto.SysVin);
                newDto.Uid = margeData(dbMcsIrCredAssignDto.Uid, transAfterMcsIrCredAssignDto.Uid, transBeforeMcsIrCredAssignDto.Uid);
                newDto.UnitNbr = margeData(dbMcsIrCredAssignDto.UnitNbr, transAfterMcsIrCredAssignDto.UnitNbr, transBeforeMcsIrCredAssignDto.UnitNbr);
                newDto.VehId = margeData(dbMcsIrCredAssignDto.VehId, transAfterMcsIrCredAssignDto.VehId, transBeforeMcsIrCredAssignDto.VehId);
                newDto.Vin = margeData(dbMcsIrCredAssignDto.Vin, transAfterMcsIrCredAssignDto.Vin, transBeforeMcsIrCredAssignDto.Vin);
                newDto.WorkStationId = margeData(dbMcsIrCredAssignDto.WorkStationId, transAfterMcsIrCredAssignDto.WorkStationId, transBeforeMcsIrCredAssignDto.WorkStationId);
            }

            return samefound;
        }
    }
}
