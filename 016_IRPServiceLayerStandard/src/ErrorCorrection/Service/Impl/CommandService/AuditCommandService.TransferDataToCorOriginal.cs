/*
 * Copies one fleet term's supplements, vehicle supplements, fees, mileage, weight groups, weights
 * and fleet row from the tables read by _supplementDao, _vehicleFeeDao, _mileageDao and similar
 * into the correction and correction original tables, stamping each new row with the session
 * corUid. A first pass over the supplements copies some at once with their vehicle-level rows,
 * defers VCV supplements into suppListForVinCorr, queues correction rows in suppList and keeps one
 * supplement as eodMileageSuppDto. Mileage is copied next. Then come the VCV re-keying, the
 * suppList merge, the eodMileageSuppDto fee merge, and finally weight groups, weights and the
 * fleet. The session's IRP function and operation level choose the target table at almost every
 * insert. Any exception inside the main block is logged as fatal and rethrown wrapped in a new
 * Exception.
 */
using IRPServiceLayer.Standard.ErrorCorrection.Service.ICommand;
using System;
using System.Collections.Generic;
using System.Linq;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Dto.Errorcorrection;
using Utility.Standard.Util;
using Utility.Standard.Dto;

namespace IRPServiceLayer.Standard.ErrorCorrection.Service.Impl.CommandService
{
    public partial class AuditCommandService : IAuditCommandService
    {
        #region Method Section

        #region transferDataToCorOriginal
        /// <summary>
        /// Transfer Data to Cor Original
        /// </summary>
        /// <param name="irpSessionContext"></param>
        /// <returns></returns>
        public void transferDataToCorOriginal(SessionContext irpSessionContext)
        {
            Applogger.debug("Entering in AuditQueryService.transferDataToCorOriginal()");

            // The session values are read once, before the try block, so an exception from these
            // getters or from Convert.ToInt32 reaches the caller without the fatal log and
            // wrapping done by the catch at the end of the method.
            int accountNbr = Convert.ToInt32(irpSessionContext.getAccountNumber());
            short fleetNbr = irpSessionContext.getFleetNumber();
            short fltExpMm = irpSessionContext.getFleetExpMm();
            short fltExpCcYy = irpSessionContext.getFleetExpCcYy();
            // corUid is the correction every inserted row is stamped with; most lookups in the
            // original tables also use it, while the final fee merge looks rows up by
            // eodMileageSuppDto's UId instead.
            int corUid = irpSessionContext.getCorUid();
            long sessionNbr = irpSessionContext.getSessionNbr();
            long transectionId = irpSessionContext.getTransectionId();

            try
            {
                // Every supplement of the account, fleet and expiry month is read in one call; the
                // loop sorts each one into a single path: copied now with its vehicle-level rows,
                // deferred to suppListForVinCorr, queued in suppList, or offered as
                // eodMileageSuppDto.
                SupplementDto[] arrSupplement = _supplementDao.fetchSupplementForAudit(accountNbr, fleetNbr, fltExpCcYy, fltExpMm);

                // Holds at most one supplement, the one with the highest SuppNbr among the
                // candidates seen: AUD supplements and EOD supplements whose correction has
                // operation type Mileage. The fee merge near the end runs only when this is
                // non-null.
                SupplementDto eodMileageSuppDto = null;
                // Correction rows for the suppList pass; each one's CorTypeInd is overwritten with
                // its supplement's type before it is added.
                List<CorrectionDto> suppList = new List<CorrectionDto>();
                // VCV supplements, processed only after the supplement and mileage copies are
                // done.
                List<SupplementDto> suppListForVinCorr = new List<SupplementDto>();

                foreach (SupplementDto supplementDto in arrSupplement)
                {
                    // When the function is AUD and the AuditZeroSupplementOnly setting is Y
                    // (case-insensitive), every supplement whose number differs from
                    // NumericConstants.ZERO is skipped before anything else is read for it. The
                    // session's own supplement number is skipped next in either case.
                    if (StringUtil.equalsIgnoreCase(irpSessionContext.getIrpFunction(), Constants.ErrorCorrectionModule.AUD))
                    {
                        if (StringUtil.equalsIgnoreCase(Constants.IrpSettings.AuditZeroSupplementOnly, "Y"))
                        {
                            if (supplementDto.getSuppNbr() != StringUtil.ConvertToShort(Constants.NumericConstants.ZERO))
                                continue;
                        }
                    }

                    // fetch fleet
                    FleetDto fleetDto = _fleetDao.fetchFleet(accountNbr, fleetNbr, fltExpCcYy, fltExpMm);

                    // To ignore the last supplement inserted in the original supplement table.
                    if (supplementDto.getSuppNbr() == irpSessionContext.getSupplementNbr())
                        continue;

                    // Only supplements whose type is none of AUD, EOD, EOU or VCV take this
                    // branch, and only they reach the vehicle supplement, fee, supplement fee and
                    // special fee copies after this if-chain. The other two branches always end in
                    // continue.
                    if (!StringUtil.equalsIgnoreCaseOr(supplementDto.getSuppTypeInd(), Constants.ErrorCorrectionModule.AUD, Constants.ErrorCorrectionModule.EOD,
                        Constants.ErrorCorrectionModule.EOU, Constants.ErrorCorrectionModule.VCV)) // For non AUD,EOU,EOD,VCV supplement
                    {
                        // The converted row goes to the correction supplement table for AUD, EOD
                        // with Mileage and EOD with Fleet. It goes to the correction original
                        // supplement table for EOD with Vehicle and for any other function or
                        // level. Only EOD with Mileage stamps the session OfficeId first.
                        CorrectionSupplementDto corrSuppDto = convertOrgSupplement(supplementDto, irpSessionContext);

                        if (StringUtil.equalsIgnoreCase(irpSessionContext.getIrpFunction(), Constants.ErrorCorrectionModule.AUD))
                        {
                            _correctionSupplementDao.insert(corrSuppDto);
                        }
                        else if (StringUtil.equalsIgnoreCase(irpSessionContext.getIrpFunction(), Constants.ErrorCorrectionModule.EOD) &&
                            StringUtil.equalsIgnoreCase(irpSessionContext.getOperationLevel(), Constants.ErrorCorrectionModule.Mileage))
                        {
                            corrSuppDto.OfficeId = irpSessionContext.OfficeId;
                            _correctionSupplementDao.insert(corrSuppDto);
                        }
                        else if (StringUtil.equalsIgnoreCase(irpSessionContext.getIrpFunction(), Constants.ErrorCorrectionModule.EOD) &&
                            StringUtil.equalsIgnoreCase(irpSessionContext.getOperationLevel(), Constants.ErrorCorrectionModule.Fleet))
                        {
                            _correctionSupplementDao.insert(corrSuppDto);
                        }
                        else if (StringUtil.equalsIgnoreCase(irpSessionContext.getIrpFunction(), Constants.ErrorCorrectionModule.EOD) &&
                            StringUtil.equalsIgnoreCase(irpSessionContext.getOperationLevel(), Constants.ErrorCorrectionModule.Vehicle))
                        {
                            _correctionOriginalSupplementDao.insert(corrSuppDto);
                        }
                        else
                        {
                            _correctionOriginalSupplementDao.insert(corrSuppDto);
                        }

                    }
                    else if (StringUtil.equalsIgnoreCase(supplementDto.getSuppTypeInd(), Constants.ErrorCorrectionModule.VCV))
                    {
                        // Deferred rather than copied: the VCV pass reads rows back from the
                        // correction and correction original tables, so it runs only after this
                        // loop and the mileage copy have finished inserting.
                        suppListForVinCorr.Add(supplementDto);
                        continue;
                    }
                    else // This is either AUD or EOU or EOD supplement or Noticemail and Altered credit supplement of type AUD
                    {
                        // An AUD supplement on a fleet whose CMVFleetType is not intrastate only
                        // competes for eodMileageSuppDto and is never queued in suppList. Because
                        // it continues here, any AUD supplement that reaches the later intrastate
                        // check is on an intrastate fleet.
                        if (StringUtil.equalsIgnoreCaseOr(supplementDto.getSuppTypeInd(), Constants.ErrorCorrectionModule.AUD)
                            && !StringUtil.equalsIgnoreCase(fleetDto.CMVFleetType, Constants.CMV_FLEET_TYPES.INTRASTATE)
                            )
                        {

                            // This keeps the highest SuppNbr. With candidates 3, 7 and 5 in that
                            // order, 3 is stored, 7 replaces it, and 5 is skipped because 7 > 5.
                            // On equal numbers the later supplement replaces the earlier one,
                            // since the comparison is strict.
                            if (eodMileageSuppDto != null && eodMileageSuppDto.getSuppNbr() > supplementDto.getSuppNbr()) // eodMileageSuppDto holds the latest eod supplement.
                                continue;
                            eodMileageSuppDto = new SupplementDto();
                            eodMileageSuppDto = supplementDto;
                            continue;
                        }

                        // The correction row is looked up by the supplement's UId. Its CorTypeInd
                        // is set from the supplement type so that the suppList pass can branch on
                        // AUD, EOD or EOU.
                        CorrectionDto corRes = _correctionDao.get(accountNbr, fleetNbr, fltExpCcYy, fltExpMm, supplementDto.getUId());

                        corRes.setCorTypeInd(supplementDto.getSuppTypeInd());

                        if (StringUtil.equalsIgnoreCaseOr(supplementDto.getSuppTypeInd(), Constants.ErrorCorrectionModule.EOD))
                        {
                            // For EOD supplements the correction's own operation type decides the
                            // path. Mileage corrections are not queued and only compete for
                            // eodMileageSuppDto by the same highest-SuppNbr rule. Any other
                            // operation type is queued in suppList.
                            if (StringUtil.equalsIgnoreCase(corRes.getOperationType(), Constants.ErrorCorrectionModule.Mileage))
                            {
                                if (eodMileageSuppDto != null && eodMileageSuppDto.getSuppNbr() > supplementDto.getSuppNbr())
                                {
                                    // eodMileageSuppDto holds the latest eod supplement.
                                    continue;
                                }
                                else
                                {
                                    eodMileageSuppDto = new SupplementDto();
                                    eodMileageSuppDto = supplementDto;
                                    continue;
                                }
                            }
                            else
                            {
                                suppList.Add(corRes);
                            }
                        }
                        else
                        {
                            // EOU, intrastate AUD and any other type that reaches this else are
                            // queued. An intrastate AUD supplement is then also offered as the
                            // eodMileageSuppDto candidate, so it can be handled by both the
                            // suppList pass and the final fee merge.
                            suppList.Add(corRes);

                            if (StringUtil.equalsIgnoreCaseOr(supplementDto.getSuppTypeInd(), Constants.ErrorCorrectionModule.AUD)
                            && StringUtil.equalsIgnoreCase(fleetDto.CMVFleetType, Constants.CMV_FLEET_TYPES.INTRASTATE)
                            )
                            {
                                if (eodMileageSuppDto != null && eodMileageSuppDto.getSuppNbr() > supplementDto.getSuppNbr())
                                {
                                    // eodMileageSuppDto holds the latest eod supplement.
                                    continue;
                                }
                                else
                                {
                                    eodMileageSuppDto = new SupplementDto();
                                    eodMileageSuppDto = supplementDto;
                                    continue;
                                }
                            }
                        }
                        // Nothing in this branch falls through to the vehicle-level copies below.
                        continue;
                    }

                    // Vehicle supplements of this supplement number are copied one at a time
                    // through insertIntoOri with the session corUid. Because the loop condition
                    // checks for null, a null array copies nothing.
                    VehicleSupplementDto[] arrVehSupplement = _vehicleSupplementDao.fetchVehicleSuppDetails(accountNbr, fleetNbr,
                    fltExpCcYy, fltExpMm, supplementDto.SuppNbr);
                    for (int i = 0; arrVehSupplement != null && i < arrVehSupplement.Length; i++)
                    {
                        VehicleSupplementDto arrVehSuppDto = arrVehSupplement[i];
                        insertIntoOri(irpSessionContext, corUid, arrVehSuppDto);
                    }

                    // Each fee is converted with corUid and the current supplement. Whichever
                    // function and level branch matches, the row is inserted into the correction
                    // original vehicle fee table.
                    VehicleFeeDto[] arrVehFee = _vehicleFeeDao.getDetailsForAudit(accountNbr, fleetNbr, fltExpCcYy, fltExpMm, supplementDto.SuppNbr);
                    for (int i = 0; arrVehFee != null && i < arrVehFee.Length; i++)
                    {
                        VehicleFeeDto vehFeeDto = arrVehFee[i];
                        CorrectionVehicleFeeDto corrVehFeeDto = convertOrgVehicleFee(vehFeeDto, corUid, irpSessionContext, supplementDto);
                        if (StringUtil.equalsIgnoreCase(irpSessionContext.getIrpFunction(), Constants.ErrorCorrectionModule.AUD))
                        {
                            _correctionOriginalVehicleFeeDao.insert(corrVehFeeDto);
                        }
                        else if (StringUtil.equalsIgnoreCase(irpSessionContext.getIrpFunction(), Constants.ErrorCorrectionModule.EOD) &&
                            StringUtil.equalsIgnoreCase(irpSessionContext.getOperationLevel(), Constants.ErrorCorrectionModule.Mileage))
                        {
                            _correctionOriginalVehicleFeeDao.insert(corrVehFeeDto);
                        }
                        else if (StringUtil.equalsIgnoreCase(irpSessionContext.getIrpFunction(), Constants.ErrorCorrectionModule.EOD) &&
                            StringUtil.equalsIgnoreCase(irpSessionContext.getOperationLevel(), Constants.ErrorCorrectionModule.Fleet))
                        {
                            _correctionOriginalVehicleFeeDao.insert(corrVehFeeDto);
                        }
                        else if (StringUtil.equalsIgnoreCase(irpSessionContext.getIrpFunction(), Constants.ErrorCorrectionModule.EOD) &&
                            StringUtil.equalsIgnoreCase(irpSessionContext.getOperationLevel(), Constants.ErrorCorrectionModule.Vehicle))
                        {
                            _correctionOriginalVehicleFeeDao.insert(corrVehFeeDto);
                        }
                        else if (StringUtil.equalsIgnoreCase(irpSessionContext.getIrpFunction(), Constants.ErrorCorrectionModule.EOD) &&
                            StringUtil.equalsIgnoreCase(irpSessionContext.getOperationLevel(), Constants.ErrorCorrectionModule.Weight))
                        {
                            _correctionOriginalVehicleFeeDao.insert(corrVehFeeDto);
                        }
                        else
                        {
                            _correctionOriginalVehicleFeeDao.insert(corrVehFeeDto);
                        }
                    }

                    // Base vehicle fees follow the same rule: every branch inserts the converted
                    // row into the correction original base fee table, and a null list copies
                    // nothing.
                    List<BaseVehFeesDto> baseVehFeeList = _vehicleFeeDao.getBaseVehFeesDtos(accountNbr, fleetNbr, fltExpCcYy, fltExpMm,
                            supplementDto.getSuppNbr());
                    for (int i = 0; baseVehFeeList != null && i < baseVehFeeList.Count; i++)
                    {
                        BaseVehFeesDto baseVehFeesDto = baseVehFeeList[i];

                        CorrectionBaseVehFeesDto corrBaseVehFeesDto = convertOrgBaseVehicleFee(baseVehFeesDto, corUid, irpSessionContext, supplementDto);

                        if (StringUtil.equalsIgnoreCase(irpSessionContext.getIrpFunction(), Constants.ErrorCorrectionModule.AUD))
                        {
                            _correctionOriginalBaseVehFeesDao.insert(corrBaseVehFeesDto);
                        }
                        else if (StringUtil.equalsIgnoreCase(irpSessionContext.getIrpFunction(), Constants.ErrorCorrectionModule.EOD) &&
                            StringUtil.equalsIgnoreCase(irpSessionContext.getOperationLevel(), Constants.ErrorCorrectionModule.Mileage))
                        {
                            _correctionOriginalBaseVehFeesDao.insert(corrBaseVehFeesDto);
                        }
                        else if (StringUtil.equalsIgnoreCase(irpSessionContext.getIrpFunction(), Constants.ErrorCorrectionModule.EOD) &&
                            StringUtil.equalsIgnoreCase(irpSessionContext.getOperationLevel(), Constants.ErrorCorrectionModule.Fleet))
                        {
                            _correctionOriginalBaseVehFeesDao.insert(corrBaseVehFeesDto);
                        }
                        else if (StringUtil.equalsIgnoreCase(irpSessionContext.getIrpFunction(), Constants.ErrorCorrectionModule.EOD) &&
                            StringUtil.equalsIgnoreCase(irpSessionContext.getOperationLevel(), Constants.ErrorCorrectionModule.Vehicle))
                        {
                            _correctionOriginalBaseVehFeesDao.insert(corrBaseVehFeesDto);
                        }
                        else if (StringUtil.equalsIgnoreCase(irpSessionContext.getIrpFunction(), Constants.ErrorCorrectionModule.EOD) &&
                            StringUtil.equalsIgnoreCase(irpSessionContext.getOperationLevel(), Constants.ErrorCorrectionModule.Weight))
                        {
                            _correctionOriginalBaseVehFeesDao.insert(corrBaseVehFeesDto);
                        }
                        else
                        {
                            _correctionOriginalBaseVehFeesDao.insert(corrBaseVehFeesDto);
                        }
                    }

                    // Supplement fees are copied only when the function is EOU and the operation
                    // level is Vehicle. For any other combination this block is skipped for every
                    // supplement.
                    if (StringUtil.equalsIgnoreCase(irpSessionContext.getIrpFunction(), Constants.ErrorCorrectionModule.EOU) &&
                        StringUtil.equalsIgnoreCase(irpSessionContext.getOperationLevel(), Constants.ErrorCorrectionModule.Vehicle))
                    {
                        List<SuppFeeDto> suppFeelist = _suppFeeDao.getSuppFeeFor(accountNbr, fleetNbr, fltExpCcYy, fltExpMm, supplementDto.getSuppNbr());

                        List<VehicleSuppFeeDto> vehSuppFeeList = _vehSupFeeDao.getVehicleSupplementFeeDtos(accountNbr, fleetNbr,
                            fltExpCcYy, fltExpMm, supplementDto.getSuppNbr());
                        for (int i = 0; vehSuppFeeList != null && i < vehSuppFeeList.Count; i++)
                        {
                            VehicleSuppFeeDto vehSuppFeeDto = vehSuppFeeList[i];

                            CorrectionVehicleSuppFeeDto corrVehSuppFeeDto = convertOrgVehSuppFee(vehSuppFeeDto, corUid, irpSessionContext);

                            // A fee is zeroed when any supplement fee with the same AdmFeeType
                            // (case-insensitive) has WaiveFlag Y. For example, a waived entry of
                            // type ABC sets AdmFeeM to 0 for a vehicle fee of type abc, while fees
                            // of other types keep their amount.
                            if (suppFeelist.Any(a => StringUtil.equalsIgnoreCase(a.AdmFeeType, corrVehSuppFeeDto.AdmFeeType) && StringUtil.equalsIgnoreCase(a.WaiveFlag, "Y")))
                            {
                                corrVehSuppFeeDto.AdmFeeM = 0;
                            }

                            _correctionOriginalVehicleSuppFeeDao.insertCorrectionVehicleSuppFeeDto(corrVehSuppFeeDto);

                        }
                    }

                    // Special fees are converted with corUid. Every function and level branch
                    // inserts them into the same correction original special fee table.
                    McsIrVehSpecialFeesDto[] arrVehSpecialFees = _vehicleFeeDao.getVehSpecialFeesDtos(accountNbr, fleetNbr,
                    fltExpCcYy, fltExpMm, supplementDto.SuppNbr);
                    for (int i = 0; arrVehSpecialFees != null && i < arrVehSpecialFees.Length; i++)
                    {
                        McsIrVehSpecialFeesDto mcsIrVehSpecialFeesDto = arrVehSpecialFees[i];
                        McsIrCorVehSpecialFeesDto mcsIrCorVehSpecialFeesDto = convertOrgVehicleSpecialFee(mcsIrVehSpecialFeesDto, corUid, irpSessionContext);

                        if (StringUtil.equalsIgnoreCase(irpSessionContext.getIrpFunction(), Constants.ErrorCorrectionModule.AUD))
                        {
                            _mcsIrCorOriVehSpecialFeesDao.insertMcsIrCorVehSpecialFeesDto(mcsIrCorVehSpecialFeesDto);
                        }
                        else if (StringUtil.equalsIgnoreCase(irpSessionContext.getIrpFunction(), Constants.ErrorCorrectionModule.EOD) &&
                            StringUtil.equalsIgnoreCase(irpSessionContext.getOperationLevel(), Constants.ErrorCorrectionModule.Mileage))
                        {
                            _mcsIrCorOriVehSpecialFeesDao.insertMcsIrCorVehSpecialFeesDto(mcsIrCorVehSpecialFeesDto);
                        }
                        else if (StringUtil.equalsIgnoreCase(irpSessionContext.getIrpFunction(), Constants.ErrorCorrectionModule.EOD) &&
                            StringUtil.equalsIgnoreCase(irpSessionContext.getOperationLevel(), Constants.ErrorCorrectionModule.Fleet))
                        {
                            _mcsIrCorOriVehSpecialFeesDao.insertMcsIrCorVehSpecialFeesDto(mcsIrCorVehSpecialFeesDto);
                        }
                        else if (StringUtil.equalsIgnoreCase(irpSessionContext.getIrpFunction(), Constants.ErrorCorrectionModule.EOD) &&
                            StringUtil.equalsIgnoreCase(irpSessionContext.getOperationLevel(), Constants.ErrorCorrectionModule.Vehicle))
                        {
                            _mcsIrCorOriVehSpecialFeesDao.insertMcsIrCorVehSpecialFeesDto(mcsIrCorVehSpecialFeesDto);
                        }
                        else if (StringUtil.equalsIgnoreCase(irpSessionContext.getIrpFunction(), Constants.ErrorCorrectionModule.EOD) &&
                            StringUtil.equalsIgnoreCase(irpSessionContext.getOperationLevel(), Constants.ErrorCorrectionModule.Weight))
                        {
                            _mcsIrCorOriVehSpecialFeesDao.insertMcsIrCorVehSpecialFeesDto(mcsIrCorVehSpecialFeesDto);
                        }
                        else
                        {
                            _mcsIrCorOriVehSpecialFeesDao.insertMcsIrCorVehSpecialFeesDto(mcsIrCorVehSpecialFeesDto);
                        }
                    }
                }

                // Mileage rows are read once for the whole fleet term, after all supplements, and
                // not per supplement.
                MileageDto[] arrMileage = _mileageDao.searchMileageForAudit(accountNbr, fleetNbr, fltExpCcYy, fltExpMm);

                foreach (MileageDto mileageDto in arrMileage)
                {
                    CorrectionMileageDto corrMileageDto = convertOrgMileage(mileageDto, corUid, irpSessionContext);

                    // AUD writes every mileage row to the correction original table, and also to
                    // the correction table when the fleet is intrastate. EOD with Mileage writes
                    // only to the original table. EOD with Fleet, Vehicle or Weight, and EOU with
                    // Vehicle, write only to the correction table. Anything else writes to the
                    // original table.
                    if (StringUtil.equalsIgnoreCase(irpSessionContext.getIrpFunction(), Constants.ErrorCorrectionModule.AUD))
                    {
                        _correctionOriginalMileageDao.insert(corrMileageDto);
                        // This intrastate test uses the session's IsIntrastateFleet flag, not the
                        // fleet's CMVFleetType that the supplement loop checks.
                        if (irpSessionContext.IsIntrastateFleet)
                        {
                            _correctionMileageDao.insert(corrMileageDto);
                        }
                    }
                    else if (StringUtil.equalsIgnoreCase(irpSessionContext.getIrpFunction(), Constants.ErrorCorrectionModule.EOD) &&
                        StringUtil.equalsIgnoreCase(irpSessionContext.getOperationLevel(), Constants.ErrorCorrectionModule.Mileage))
                    {
                        _correctionOriginalMileageDao.insert(corrMileageDto);
                    }
                    else if (StringUtil.equalsIgnoreCase(irpSessionContext.getIrpFunction(), Constants.ErrorCorrectionModule.EOD) &&
                        StringUtil.equalsIgnoreCase(irpSessionContext.getOperationLevel(), Constants.ErrorCorrectionModule.Fleet))
                    {
                        _correctionMileageDao.insert(corrMileageDto);
                    }
                    else if (StringUtil.equalsIgnoreCaseOr(irpSessionContext.getIrpFunction(), Constants.ErrorCorrectionModule.EOD, Constants.ErrorCorrectionModule.EOU)
                        && StringUtil.equalsIgnoreCase(irpSessionContext.getOperationLevel(), Constants.ErrorCorrectionModule.Vehicle))
                    {
                        _correctionMileageDao.insert(corrMileageDto);
                    }
                    else if (StringUtil.equalsIgnoreCase(irpSessionContext.getIrpFunction(), Constants.ErrorCorrectionModule.EOD) &&
                        StringUtil.equalsIgnoreCase(irpSessionContext.getOperationLevel(), Constants.ErrorCorrectionModule.Weight))
                    {
                        _correctionMileageDao.insert(corrMileageDto);
                    }
                    else
                        _correctionOriginalMileageDao.insert(corrMileageDto);
                }

                // For each VCV supplement, rows stored under the old vehicle key are copied to the
                // new key in the correction and correction original tables. The old-key rows are
                // then deleted from the fee and vehicle supplement tables.
                foreach (SupplementDto supplementDto in suppListForVinCorr)
                {
                    // vehicleId is reset only once per supplement. A group without a VCF row
                    // therefore keeps the value set by an earlier group of the same supplement, or
                    // 0 if no group has set it yet.
                    short vehicleId = 0;
                    List<VehicleSupplementDto[]> vinCorrectionVehList =
                        _vehicleSupplementDao.fetchVehSuppDtoForVinCorrection(supplementDto.getAccountNbr(), supplementDto.getFltNbr(), supplementDto.getFltExpCcYy(), supplementDto.getSuppNbr());

                    foreach (VehicleSupplementDto[] vehSuppArr in vinCorrectionVehList)
                    {
                        // These hold the old key from the VCF row and the new key from the VCT row
                        // as {VehId, SeqNo}. If a group lacks one of these rows, its pair stays
                        // {0, 0}.
                        int[] vinCorrectionVinInfo = new int[2];
                        int[] vinCorrectionNewVinInfo = new int[2];

                        foreach (VehicleSupplementDto vehSuppDto in vehSuppArr)
                        {
                            if (StringUtil.equalsIgnoreCase(vehSuppDto.getSrvcTypeInd(), "VCF"))
                            {
                                vinCorrectionVinInfo[0] = vehSuppDto.getVehId();
                                vinCorrectionVinInfo[1] = vehSuppDto.getSeqNo();
                                // The VCF row's TfrFrmSupNbr, not its VehId, becomes the vehicleId
                                // argument for every fetch and delete in this group.
                                vehicleId = vehSuppDto.getTfrFrmSupNbr();
                            }
                            else if (StringUtil.equalsIgnoreCase(vehSuppDto.getSrvcTypeInd(), "VCT"))
                            {
                                vinCorrectionNewVinInfo[0] = vehSuppDto.getVehId();
                                vinCorrectionNewVinInfo[1] = vehSuppDto.getSeqNo();
                            }
                        }

                        // The correction vehicle under the old key is re-keyed in memory to the
                        // new key and stamped with the session workstation. It is inserted only if
                        // no row exists under the new key yet, so a second run adds no duplicate
                        // there. The old-key vehicle row is not deleted in this method.
                        CorrectionVehicleDto vehDto = _correctionVehicleDao.get(corUid, vinCorrectionVinInfo[0], vinCorrectionVinInfo[1]);
                        if (vehDto != null)
                        {
                            vehDto.setVehId(vinCorrectionNewVinInfo[0]);
                            vehDto.setSeqNo(vinCorrectionNewVinInfo[1]);
                            vehDto.WorkStationId = irpSessionContext.WorkstationId;

                            CorrectionVehicleDto corr_vehDto = _correctionVehicleDao.get(corUid, vehDto.getVehId(), vehDto.getSeqNo());

                            if (corr_vehDto == null) // Insert new VIN
                                _correctionVehicleDao.insert(vehDto);

                        }

                        // The correction original vehicle gets the same treatment: it is re-keyed
                        // and inserted only when the new key is free. No workstation is set on it.
                        CorrectionVehicleDto oVehDto = _correctionOriginalVehicleDao.get(corUid, vinCorrectionVinInfo[0], vinCorrectionVinInfo[1]);
                        if (oVehDto != null)
                        {
                            oVehDto.setVehId(vinCorrectionNewVinInfo[0]);
                            oVehDto.setSeqNo(vinCorrectionNewVinInfo[1]);

                            CorrectionVehicleDto oCorVehDto = _correctionOriginalVehicleDao.get(corUid, oVehDto.getVehId(), oVehDto.getSeqNo());

                            if (oCorVehDto == null)
                                _correctionOriginalVehicleDao.insert(oVehDto);
                        }

                        // Correction vehicle supplements found for the old vehicle are inserted
                        // again with the new VehId and SeqNo. The old rows are removed by the
                        // deletes at the end of the group.
                        CorrectionVehicleSupplementDto[] vehSuppCollection = _correctionVehicleSupplementDao.fetchCorVehSuppDtoForVinCorrection(supplementDto.getAccountNbr(), supplementDto.getFltNbr(), supplementDto.getFltExpCcYy(), supplementDto.getFltExpMm(), vehicleId, supplementDto.getSuppNbr(), corUid, vinCorrectionVinInfo[0]);

                        foreach (CorrectionVehicleSupplementDto vehSuppDto in vehSuppCollection)
                        {
                            vehSuppDto.setVehId(vinCorrectionNewVinInfo[0]);
                            vehSuppDto.setSeqNo(vinCorrectionNewVinInfo[1]);

                            _correctionVehicleSupplementDao.insert(vehSuppDto);
                        }

                        // Correction original vehicle supplements are re-keyed and inserted the
                        // same way.
                        CorrectionVehicleSupplementDto[] oVehSuppCollection = _correctionOriginalVehicleSupplementDao.fetchCorOriVehSuppDtoForVinCorrection(supplementDto.getAccountNbr(), supplementDto.getFltNbr(), supplementDto.getFltExpCcYy(), supplementDto.getFltExpMm(), vehicleId, supplementDto.getSuppNbr(), corUid, vinCorrectionVinInfo[0]);

                        foreach (CorrectionVehicleSupplementDto vehSuppDto in oVehSuppCollection)
                        {
                            vehSuppDto.setVehId(vinCorrectionNewVinInfo[0]);
                            vehSuppDto.setSeqNo(vinCorrectionNewVinInfo[1]);

                            _correctionOriginalVehicleSupplementDao.insert(vehSuppDto);
                        }

                        // Registrants are updated in place with the new VehId only; SeqNo is not
                        // set on them, and they are not among the deletes below.
                        CorrectionRegistrantDto[] regCollection = _correctionRegistrantDao.fetchCorRegDtoForVinCorrection(supplementDto.getAccountNbr(), supplementDto.getFltNbr(), supplementDto.getFltExpCcYy(), supplementDto.getFltExpMm(), vehicleId, supplementDto.getSuppNbr(), corUid, vinCorrectionVinInfo[0]);

                        foreach (CorrectionRegistrantDto regDto in regCollection)
                        {
                            regDto.setVehId(vinCorrectionNewVinInfo[0]);
                            _correctionRegistrantDao.updateMcsIrCorRegDto(regDto);
                        }


                        // Correction fees change only their VehId and take the session workstation
                        // before being inserted again. The original fees and original base fees
                        // that follow change only their VehId.
                        CorrectionVehicleFeeDto[] feeArr = _correctionVehicleFeeDao.fetchCorVehFeeDtoForVinCorrection(supplementDto.getAccountNbr(), supplementDto.getFltNbr(), supplementDto.getFltExpCcYy(), supplementDto.getFltExpMm(), vehicleId, supplementDto.getSuppNbr(), corUid, vinCorrectionVinInfo[0]);

                        foreach (CorrectionVehicleFeeDto vehFeeDto in feeArr)
                        {
                            vehFeeDto.setVehId(vinCorrectionNewVinInfo[0]);
                            vehFeeDto.WorkStationId = irpSessionContext.WorkstationId;
                            _correctionVehicleFeeDao.insert(vehFeeDto);
                        }

                        CorrectionVehicleFeeDto[] oFeeArr = _correctionOriginalVehicleFeeDao.fetchCorOriVehFeeDtoForVinCorrection(supplementDto.getAccountNbr(), supplementDto.getFltNbr(), supplementDto.getFltExpCcYy(), supplementDto.getFltExpMm(), vehicleId, supplementDto.getSuppNbr(), corUid, vinCorrectionVinInfo[0]);

                        foreach (CorrectionVehicleFeeDto vehFeeDto in oFeeArr)
                        {
                            vehFeeDto.setVehId(vinCorrectionNewVinInfo[0]);
                            _correctionOriginalVehicleFeeDao.insert(vehFeeDto);
                        }

                        // Only original base fees are re-keyed here. Correction base fees are
                        // neither copied nor deleted in this pass.
                        CorrectionBaseVehFeesDto[] oBaseFeeArr = _correctionOriginalBaseVehFeesDao.fetchCorOriBaseVehFeeDtoForVinCorrection(supplementDto.getAccountNbr(), supplementDto.getFltNbr(), supplementDto.getFltExpCcYy(), supplementDto.getFltExpMm(), vehicleId, supplementDto.getSuppNbr(), corUid, vinCorrectionVinInfo[0]);

                        foreach (CorrectionBaseVehFeesDto baseVehFeeDto in oBaseFeeArr)
                        {

                            baseVehFeeDto.setVehId(vinCorrectionNewVinInfo[0]);
                            _correctionOriginalBaseVehFeesDao.insert(baseVehFeeDto);
                        }

                        // These five deletes run after every re-keyed copy has been inserted, and
                        // each is called with the same arguments as the matching fetch above.
                        _correctionVehicleFeeDao.deleteCorVehFeeDtoForVinCorrection(supplementDto.getAccountNbr(), supplementDto.getFltNbr(), supplementDto.getFltExpCcYy(), supplementDto.getFltExpMm(), vehicleId, supplementDto.getSuppNbr(), corUid, vinCorrectionVinInfo[0]);
                        _correctionOriginalBaseVehFeesDao.deleteCorOriBaseVehFeeDtoForVinCorrection(supplementDto.getAccountNbr(), supplementDto.getFltNbr(), supplementDto.getFltExpCcYy(), supplementDto.getFltExpMm(), vehicleId, supplementDto.getSuppNbr(), corUid, vinCorrectionVinInfo[0]);
                        _correctionOriginalVehicleFeeDao.deleteCorOriVehFeeDtoForVinCorrection(supplementDto.getAccountNbr(), supplementDto.getFltNbr(), supplementDto.getFltExpCcYy(), supplementDto.getFltExpMm(), vehicleId, supplementDto.getSuppNbr(), corUid, vinCorrectionVinInfo[0]);
                        _correctionVehicleSupplementDao.deleteCorVehSuppDtoForVinCorrection(supplementDto.getAccountNbr(), supplementDto.getFltNbr(), supplementDto.getFltExpCcYy(), supplementDto.getFltExpMm(), vehicleId, supplementDto.getSuppNbr(), corUid, vinCorrectionVinInfo[0]);
                        _correctionOriginalVehicleSupplementDao.deleteCorOriVehSuppDtoForVinCorrection(supplementDto.getAccountNbr(), supplementDto.getFltNbr(), supplementDto.getFltExpCcYy(), supplementDto.getFltExpMm(), vehicleId, supplementDto.getSuppNbr(), corUid, vinCorrectionVinInfo[0]);
                    }
                }

                // Each queued correction is merged into the correction original tables, one
                // vehicle supplement row at a time. Vehicle supplement rows are re-inserted,
                // updated or removed, and then the correction fees, supplement fees and base fees
                // of the vehicle are merged.
                foreach (CorrectionDto corr_suppDto in suppList)
                {
                    if (StringUtil.equalsIgnoreCaseOr(corr_suppDto.getCorTypeInd(), Constants.ErrorCorrectionModule.EOU))
                    {
                        // EOU corrections first run deleteBetweenSupplementFromOri, before any of
                        // their vehicle rows are processed.
                        deleteBetweenSupplementFromOri(irpSessionContext, corr_suppDto, corUid);
                    }
                    VehicleSupplementDto[] arrVehSup = _vehicleSupplementDao.fetchVehicleSuppDetails(accountNbr, fleetNbr,
                    fltExpCcYy, fltExpMm, corr_suppDto.getCorSuppNbr());

                    // arrVehFeeCol is reset per correction, not per vehicle row. Fees captured by
                    // an AXF or DEV row are reused by the fee merge of later rows of the same
                    // supplement, and the variable stays null if no such row came first.
                    CorrectionVehicleFeeDto[] arrVehFeeCol = null;

                    // The type of this supplement record, not the correction's CorTypeInd, decides
                    // the EOD condition for AXF rows and the EOU lookup of the AXV vehicle further
                    // down.
                    SupplementDto suppDto = _supplementDao.getSupplement(accountNbr, fleetNbr, fltExpCcYy, fltExpMm, corr_suppDto.getCorSuppNbr());

                    foreach (var vehSuppDto in arrVehSup)
                    {
                        FleetDto fleetDto = _fleetDao.fetchFleet(accountNbr, fleetNbr, fltExpCcYy, fltExpMm);

                        // The first group is the AVE constant, CVF, AXT, AAC, AFL and RWC, plus
                        // AXF rows in an EOD supplement and AUD rows on an intrastate fleet. AXF
                        // rows in any other supplement, and DEV rows, form the second group. Every
                        // other service type throws.
                        if (StringUtil.equalsIgnoreCaseOr(vehSuppDto.getSrvcTypeInd(), Constants.ImpoundMaintenance.SrvcTypeIndAVE, "CVF",
                            "AXT", "AAC", "AFL", "RWC")
                            || (StringUtil.equalsIgnoreCase(vehSuppDto.getSrvcTypeInd(), Constants.ImpoundMaintenance.SrvcTypeIndAXF) && StringUtil.equalsIgnoreCase(suppDto.SuppTypeInd, Constants.ErrorCorrectionModule.EOD))
                            || (StringUtil.equalsIgnoreCase(vehSuppDto.getSrvcTypeInd(), Constants.ErrorCorrectionModule.AUD) && fleetDto != null && StringUtil.equalsIgnoreCase(fleetDto.CMVFleetType, Constants.CMV_FLEET_TYPES.INTRASTATE)))
                        {
                            // In the first group, EOU with AXT changes nothing at this point, but
                            // its subsequent supplements are still re-inserted and its fees still
                            // merged below.
                            if (StringUtil.equalsIgnoreCaseOr(corr_suppDto.getCorTypeInd(), Constants.ErrorCorrectionModule.EOU)
                                && StringUtil.equalsIgnoreCaseOr(vehSuppDto.getSrvcTypeInd(), "AXT"))
                            {
                                // Old corrections will be applied by the LAST AXF supplement which is used to collect the difference
                            }
                            else if (StringUtil.equalsIgnoreCase(corr_suppDto.getCorTypeInd(), Constants.ErrorCorrectionModule.EOD)
                                && StringUtil.equalsIgnoreCaseOr(vehSuppDto.getSrvcTypeInd(), "CVF"))
                            {
                                // The latest mileage and Supplement Nbr should be stored                                
                                vehSuppDto.setSupNo(corr_suppDto.getSuppNbr());
                                // EOD with CVF rows take the correction's SuppNbr as SupNo and are
                                // updated rather than inserted.
                                updateIntoOri(irpSessionContext, corUid, vehSuppDto);
                            }
                            else if (StringUtil.equalsIgnoreCase(corr_suppDto.getCorTypeInd(), Constants.ErrorCorrectionModule.EOU)
                                && StringUtil.equalsIgnoreCaseOr(vehSuppDto.getSrvcTypeInd(), Constants.ImpoundMaintenance.SrvcTypeIndAVE))
                            {
                                // EOU with AVE rows are inserted with their own SupNo, so the fee
                                // lookups below use that number and not the correction's SuppNbr.
                                insertIntoOri(irpSessionContext, corUid, vehSuppDto);
                            }
                            else
                            {
                                // AUD corrections only refresh mileage. Each original vehicle
                                // supplement of this vehicle and correction gets this row's
                                // Mileage and is updated. The continue then skips the
                                // subsequent-supplement check and all fee merging for the row.
                                if (StringUtil.equalsIgnoreCase(corr_suppDto.getCorTypeInd(), Constants.ErrorCorrectionModule.AUD))
                                {
                                    CorrectionVehicleSupplementDto[] vehSupDtos =
                                        _correctionOriginalVehicleSupplementDao.getCorrOriVehSupDetailsForCMVAudit(vehSuppDto.VehID.ToString(), corr_suppDto.CorUid.ToString());

                                    for (int i = 0; i < vehSupDtos.Length; i++)
                                    {
                                        VehicleSupplementDto vehicleSupplementDto = null;
                                        vehicleSupplementDto = vehSupDtos[i];
                                        vehicleSupplementDto.Mileage = vehSuppDto.Mileage;
                                        updateIntoOri(irpSessionContext, corUid, vehicleSupplementDto);
                                    }
                                    continue;
                                }
                                // The remaining cases are inserted under the correction's SuppNbr,
                                // which is also the SupNo that the fee lookups below use.
                                vehSuppDto.setSupNo(corr_suppDto.getSuppNbr());
                                insertIntoOri(irpSessionContext, corUid, vehSuppDto);
                            }

                            // This is to check if a modify FA & MA are issued for a CVR, TRANSFER or AVE 
                            CorrectionVehicleSupplementDto[] arrCorrVehSupD = _correctionVehicleSupplementDao.fetchSubsequentSuppDetails(accountNbr, fleetNbr,
                                fltExpCcYy, fltExpMm, corr_suppDto.getSuppNbr(), corr_suppDto.getCorUid(), vehSuppDto.getVehId());

                            // Subsequent supplements of the vehicle are updated for EOD with CVF
                            // and inserted again in every other case.
                            for (int intCorVehicleSupplement = 0; intCorVehicleSupplement < arrCorrVehSupD.Length; intCorVehicleSupplement++)
                            {
                                if (StringUtil.equalsIgnoreCase(corr_suppDto.getCorTypeInd(), Constants.ErrorCorrectionModule.EOD) &&
                                    StringUtil.equalsIgnoreCaseOr(vehSuppDto.getSrvcTypeInd(), "CVF"))
                                {
                                    //the new FA supplement will not be applied to CVR, else Create old supplement set again with the same data
                                    updateIntoOri(irpSessionContext, corUid, arrCorrVehSupD[intCorVehicleSupplement]);
                                    continue;
                                }
                                else
                                {
                                    //Create old supplement set again with the same data
                                    insertIntoOri(irpSessionContext, corUid, arrCorrVehSupD[intCorVehicleSupplement]);
                                    continue;
                                }
                            }
                        }
                        else if (StringUtil.equalsIgnoreCaseOr(vehSuppDto.getSrvcTypeInd(), Constants.ImpoundMaintenance.SrvcTypeIndAXF, "DEV"))
                        {
                            // AXF and DEV rows copy the vehicle's original fees into arrVehFeeCol
                            // before deleteFromOri runs. The credit adjustment for a later row in
                            // this supplement reads these in-memory copies.
                            arrVehFeeCol = _correctionOriginalVehicleFeeDao.getFeesDetailsForVehicle(corr_suppDto.getAccountNbr(),
                                corr_suppDto.getFltNbr(), corr_suppDto.getFltExpCcYy(), corr_suppDto.getFltExpMm(), corr_suppDto.getCorUid(), vehSuppDto.getVehId());
                            vehSuppDto.setSupNo(corr_suppDto.getSuppNbr());
                            deleteFromOri(irpSessionContext, corUid, vehSuppDto);

                            // This is to check if a modify FA & MA are issued for a CVR, TRANSFER or AVE 
                            CorrectionVehicleSupplementDto[] arrCorrVehSupD = _correctionVehicleSupplementDao.fetchSubsequentSuppDetails(accountNbr, fleetNbr,
                                fltExpCcYy, fltExpMm, corr_suppDto.getSuppNbr(), corUid, vehSuppDto.getVehId());

                            // Every subsequent supplement of the vehicle is passed to
                            // deleteFromOri as well.
                            for (int intCorVehicleSupplement = 0; intCorVehicleSupplement < arrCorrVehSupD.Length; intCorVehicleSupplement++)
                            {
                                //delete the supplements
                                deleteFromOri(irpSessionContext, corUid, arrCorrVehSupD[intCorVehicleSupplement]);
                            }
                        }
                        else
                        {
                            // The outer catch logs this exception and rethrows it wrapped, so the
                            // whole transfer stops at the first row with an unhandled service
                            // type.
                            throw new Exception("NOT IMPLEMENTED " + vehSuppDto);
                        }

                        // AXF rows end here in either group, so an AXF row in an EOD supplement is
                        // not fee-merged either. DEV rows and the first group's other rows go on
                        // to the merge.
                        if (StringUtil.equalsIgnoreCaseOr(vehSuppDto.getSrvcTypeInd(), Constants.ImpoundMaintenance.SrvcTypeIndAXF))
                        {
                            continue;
                        }

                        // Correction fees are read for the row's SupNo, which the branches above
                        // may have set to the correction's SuppNbr.
                        CorrectionVehicleFeeDto[] arrVehFee = _correctionVehicleFeeDao.getDetailsForVehicle(corr_suppDto.getAccountNbr(),
                            corr_suppDto.getFltNbr(), corr_suppDto.getFltExpCcYy(), corr_suppDto.getFltExpMm(), vehSuppDto.getSupNo(), corr_suppDto.getCorUid(), vehSuppDto.getVehId());

                        for (int i = 0; i < arrVehFee.Length; i++)
                        {
                            CorrectionVehicleFeeDto corrVehFeeDto = arrVehFee[i];

                            // The matching original fee is looked up under the session corUid,
                            // using the correction fee's own SupNbr, VehId and jurisdiction.
                            CorrectionVehicleFeeDto orgnVehFeeDto = _correctionOriginalVehicleFeeDao.get(corr_suppDto.getAccountNbr(),
                                corr_suppDto.getFltNbr(), corr_suppDto.getFltExpCcYy(), corr_suppDto.getFltExpMm(), corUid, corrVehFeeDto.getSupNbr(), corrVehFeeDto.getVehId(),
                                corrVehFeeDto.getJur());

                            //If orgnVehFeeDto is null, then orgnVehFeeDto is not inserted into cor table during Audit. 
                            //Hence inserting orgnVehFeeDto when it is null
                            if (orgnVehFeeDto != null)
                            {
                                var correctionValue =
                                corrVehFeeDto.IrpFeeM;

                                // The original takes the correction's IrpFeeM, and its credit
                                // becomes the correction credit minus the original fee plus the
                                // original credit. For example, an original fee of 100 with credit
                                // 20 and a correction fee of 150 with credit 30 give an IrpFeeM of
                                // 150 and a CreditM of 30 - 100 + 20 = -50.
                                var correctionCreditValue = corrVehFeeDto.CreditM - orgnVehFeeDto.IrpFeeM + orgnVehFeeDto.CreditM;

                                orgnVehFeeDto.IrpFeeM = correctionValue;
                                orgnVehFeeDto.CreditM = correctionCreditValue;

                                _correctionOriginalVehicleFeeDao.update(orgnVehFeeDto);
                            }
                            else
                            {
                                // When no original fee exists but AXF or DEV fees were captured,
                                // the first captured fee with the same jurisdiction adjusts the
                                // credit by the same formula. For example, a correction credit of
                                // 5 with a captured fee of 80 and credit 10 gives 5 - 80 + 10 =
                                // -65, while IrpFeeM stays as it is.
                                if (arrVehFeeCol != null && arrVehFeeCol.Length > 0)
                                {
                                    var IrpFee = corrVehFeeDto.IrpFeeM;
                                    var Credit = corrVehFeeDto.CreditM;
                                    for (int y = 0; y < arrVehFeeCol.Length; y++)
                                    {
                                        if (StringUtil.equalsIgnoreCase(arrVehFeeCol[y].getJur(), corrVehFeeDto.getJur()))
                                        {
                                            Credit = Credit - arrVehFeeCol[y].IrpFeeM + arrVehFeeCol[y].CreditM;
                                            break;
                                        }
                                    }
                                    corrVehFeeDto.IrpFeeM = IrpFee;
                                    corrVehFeeDto.CreditM = Credit;
                                    corrVehFeeDto.setCorUid(corUid);
                                    // The correction fee object itself is given the session corUid
                                    // and inserted into the original table.
                                    _correctionOriginalVehicleFeeDao.insert(corrVehFeeDto);
                                }
                                else
                                {
                                    // With nothing captured, the correction fee is inserted
                                    // unchanged apart from its corUid.
                                    corrVehFeeDto.setCorUid(corUid);
                                    _correctionOriginalVehicleFeeDao.insert(corrVehFeeDto);
                                }
                            }

                        }//end of corrVehFeeArr loop


                        // Correction vehicle supplement fees for the row's SupNo and VehId are
                        // copied to the original table only when no matching original row exists.
                        List<CorrectionVehicleSuppFeeDto> corrVehSuppFeeList = _correctionVehicleSuppFeeDao.getCorrVehicleSupplementFeeDtos(corr_suppDto.getAccountNbr(),
                           corr_suppDto.getFltNbr(), corr_suppDto.getFltExpCcYy(), corr_suppDto.getFltExpMm(), vehSuppDto.getSupNo(), vehSuppDto.getVehId(), null, corr_suppDto.getCorUid());

                        for (int i = 0; i < corrVehSuppFeeList.Count; i++)
                        {
                            CorrectionVehicleSuppFeeDto corrVehSuppFeeDto = corrVehSuppFeeList[i];

                            // The existence check uses the fee's own CorUid, read before setCorUid
                            // replaces it with the session corUid for the insert.
                            CorrectionVehicleSuppFeeDto svrOrgnVehSuppFeeDto = _correctionOriginalVehicleSuppFeeDao.getCorrectionVehicleSuppFeeDto(corrVehSuppFeeDto.AccountNbr,
                                corrVehSuppFeeDto.AdmFeeType, corrVehSuppFeeDto.CorUid, corrVehSuppFeeDto.FltExpCcyy, corrVehSuppFeeDto.FltExpMm, corrVehSuppFeeDto.FltNbr,
                                corrVehSuppFeeDto.SuppNbr, corrVehSuppFeeDto.VehicleId);


                            if (svrOrgnVehSuppFeeDto != null)
                            {
                                continue; //This fee is already present in Original table so it is not required to be inserted again
                            }
                            else
                            {
                                corrVehSuppFeeDto.setCorUid(corUid);

                                _correctionOriginalVehicleSuppFeeDao.insertCorrectionVehicleSuppFeeDto(corrVehSuppFeeDto);
                            }
                        }

                        // suppVehId is normally the row's VehId. For an EOU supplement whose
                        // SuppNo record has type AXV, it is the VehID of the first AXF row in
                        // arrVehSup, and First throws InvalidOperationException if there is no
                        // such row.
                        int suppVehId = vehSuppDto.getVehId();
                        if (StringUtil.equalsIgnoreCase(suppDto.SuppTypeInd, Constants.ErrorCorrectionModule.EOU))
                        {
                            SupplementDto eouSupplement = _supplementDao.getSupplement(accountNbr, fleetNbr, fltExpCcYy, fltExpMm, corr_suppDto.SuppNo);
                            if (StringUtil.equalsIgnoreCase(eouSupplement.SuppTypeInd, "AXV"))
                            {
                                suppVehId = arrVehSup.First(a => StringUtil.equalsIgnoreCase(a.SrvcTypeInd, Constants.ImpoundMaintenance.SrvcTypeIndAXF)).VehID;
                            }
                        }
                        // The correction base fee is read with the correction's CorUid and
                        // suppVehId, and the original with the session corUid and the row's own
                        // VehId, so on the AXV path the two can belong to different vehicles.
                        CorrectionBaseVehFeesDto corrBaseVehFee = _correctionBaseVehFeesDao.get(corr_suppDto.getAccountNbr(), corr_suppDto.getFltNbr(), corr_suppDto.getFltExpCcYy(),
                            corr_suppDto.getFltExpMm(), corr_suppDto.getCorUid(), corr_suppDto.getSuppNbr(), suppVehId);

                        CorrectionBaseVehFeesDto orgBaseVehFee = _correctionOriginalBaseVehFeesDao.get(corr_suppDto.getAccountNbr(), corr_suppDto.getFltNbr(), corr_suppDto.getFltExpCcYy(),
                            corr_suppDto.getFltExpMm(), corUid, corr_suppDto.getSuppNbr(), vehSuppDto.getVehId());

                        if (orgBaseVehFee != null)
                        {

                            // The original takes the correction's BaseM, and its base credit
                            // becomes the correction credit minus the original BaseM plus the
                            // original credit. For example, an original of 200 with credit 0 and a
                            // correction of 250 with credit 10 give 250 and 10 - 200 + 0 = -190.
                            var correctionBase =
                            corrBaseVehFee.BaseM;

                            var correctionBaseCredit =
                            corrBaseVehFee.BaseCreditM - orgBaseVehFee.BaseM + orgBaseVehFee.BaseCreditM;

                            orgBaseVehFee.BaseM = correctionBase;
                            orgBaseVehFee.BaseCreditM = correctionBaseCredit;

                            _correctionOriginalBaseVehFeesDao.update(orgBaseVehFee);
                        }
                        else
                        {
                            //If orgBaseVehFee is null, then orgBaseVehFee is not inserted into cor table during Audit. 
                            //Hence inserting orgBaseVehFee when it is null
                            if (corrBaseVehFee != null)
                            {
                                corrBaseVehFee.setCorUid(corUid);

                                // Before inserting, the original table is checked again with the
                                // correction row's own SupNbr and VehId, which can differ from the
                                // first lookup's key. If a row exists there, it is updated instead
                                // of inserted.
                                CorrectionBaseVehFeesDto svrOrgnBaseVehFeeDto = _correctionOriginalBaseVehFeesDao.get(corrBaseVehFee.AccountNbr, corrBaseVehFee.FltNbr,
                                    corrBaseVehFee.FltExpCcYy, corrBaseVehFee.FltExpMm, corrBaseVehFee.getCorUid(), corrBaseVehFee.SupNbr, corrBaseVehFee.VehId);

                                if (svrOrgnBaseVehFeeDto != null)
                                {
                                    _correctionOriginalBaseVehFeesDao.update(corrBaseVehFee);
                                }
                                else
                                {
                                    _correctionOriginalBaseVehFeesDao.insert(corrBaseVehFee);
                                }
                            }
                        }
                    }// end of arrVehSup loop
                }// end of suppList loop

                // The supplement kept in eodMileageSuppDto has its correction fees and base fees,
                // read by its UId, merged into the original tables. Existing rows are updated by
                // the credit formula and missing ones are inserted with corUid.
                if (eodMileageSuppDto != null)
                {
                    CorrectionVehicleFeeDto[] corrVehFeeArr = _correctionVehicleFeeDao.getDetailsForEc(eodMileageSuppDto.getAccountNbr(), eodMileageSuppDto.getFltNbr(),
                        eodMileageSuppDto.getFltExpCcYy(), eodMileageSuppDto.getFltExpMm(), eodMileageSuppDto.getUId());
                    List<CorrectionBaseVehFeesDto> corrBaseVehFeeArr = _correctionBaseVehFeesDao.getCorBaseVehFee(eodMileageSuppDto.getAccountNbr(), eodMileageSuppDto.getFltNbr(),
                        eodMileageSuppDto.getFltExpCcYy(), eodMileageSuppDto.getFltExpMm(), eodMileageSuppDto.getUId(), -1);

                    for (int i = 0; i < corrVehFeeArr.Length; i++)
                    {
                        CorrectionVehicleFeeDto corrVehFeeDto = corrVehFeeArr[i];

                        // This lookup uses eodMileageSuppDto.UId as the correction UId rather than
                        // the session corUid. A matched row is rewritten with corUid before the
                        // update.
                        CorrectionVehicleFeeDto orgVehFeeDto = _correctionOriginalVehicleFeeDao.get(eodMileageSuppDto.getAccountNbr(), eodMileageSuppDto.getFltNbr(),
                            eodMileageSuppDto.getFltExpCcYy(), eodMileageSuppDto.getFltExpMm(), eodMileageSuppDto.UId, corrVehFeeDto.getSupNbr(), corrVehFeeDto.getVehId(),
                            corrVehFeeDto.getJur());

                        //If orgVehFeeDto is null, then orgVehFeeDto is not inserted into cor table during Audit. 
                        //Hence inserting orgVehFeeDto when it is null
                        if (orgVehFeeDto != null)
                        {
                            var correctionValue =
                            corrVehFeeDto.IrpFeeM;

                            // The same fee and credit formula is used as in the suppList pass.
                            // TrailerFeeF is also cleared on the updated original row.
                            var correctionCreditValue = corrVehFeeDto.CreditM - orgVehFeeDto.IrpFeeM + orgVehFeeDto.CreditM;

                            orgVehFeeDto.setTrailerFeeF("");
                            orgVehFeeDto.IrpFeeM = correctionValue;
                            orgVehFeeDto.CreditM = correctionCreditValue;
                            orgVehFeeDto.setCorUid(corUid);

                            _correctionOriginalVehicleFeeDao.update(orgVehFeeDto);
                        }
                        else
                        {
                            corrVehFeeDto.setCorUid(corUid);
                            _correctionOriginalVehicleFeeDao.insert(corrVehFeeDto);
                        }

                    }

                    for (int i = 0; i < corrBaseVehFeeArr.Count; i++)
                    {
                        CorrectionBaseVehFeesDto corrBaseVehFeesDto = corrBaseVehFeeArr[i];

                        CorrectionBaseVehFeesDto orgBaseVehFeesDto = _correctionOriginalBaseVehFeesDao.get(eodMileageSuppDto.getAccountNbr(), eodMileageSuppDto.getFltNbr(),
                                eodMileageSuppDto.getFltExpCcYy(), eodMileageSuppDto.getFltExpMm(), eodMileageSuppDto.UId, corrBaseVehFeesDto.getSupNbr(),
                                corrBaseVehFeesDto.getVehId());

                        //If orgBaseVehFeesDto is null, then orgBaseVehFeesDto is not inserted into cor table during Audit. 
                        //Hence inserting orgBaseVehFeesDto when it is null
                        if (orgBaseVehFeesDto != null)
                        {
                            // Weight, base, age and base county registration amounts each take the
                            // correction value, with credit = correction credit - original amount
                            // + original credit. For example, an original age fee of 40 with
                            // credit 5 and a correction age fee of 60 with credit 0 give 60 and 0
                            // - 40 + 5 = -35.
                            var correctionWeightFee =
                            corrBaseVehFeesDto.WeightFeeM;

                            var correctionWeightCredit =
                            corrBaseVehFeesDto.WeightCreditM - orgBaseVehFeesDto.WeightFeeM + orgBaseVehFeesDto.WeightCreditM;

                            var correctionBase =
                            corrBaseVehFeesDto.BaseM;

                            var correctionBaseCredit =
                            corrBaseVehFeesDto.BaseCreditM - orgBaseVehFeesDto.BaseM + orgBaseVehFeesDto.BaseCreditM;

                            var correctionAgeFee =
                            corrBaseVehFeesDto.AgeFeeM;

                            var correctionAgeCredit =
                            corrBaseVehFeesDto.AgeCreditM - orgBaseVehFeesDto.AgeFeeM + orgBaseVehFeesDto.AgeCreditM;

                            var correctionBaseCntyReg =
                            corrBaseVehFeesDto.BaseCntyRegM;

                            var correctionBaseCntyRegCredit =
                            corrBaseVehFeesDto.BaseCntyRegCreditM - orgBaseVehFeesDto.BaseCntyRegM + orgBaseVehFeesDto.BaseCntyRegCreditM;

                            orgBaseVehFeesDto.setTrailerFeeF("");
                            orgBaseVehFeesDto.WeightFeeM = correctionWeightFee;
                            orgBaseVehFeesDto.WeightCreditM = correctionWeightCredit;
                            orgBaseVehFeesDto.BaseM = correctionBase;
                            orgBaseVehFeesDto.BaseCreditM = correctionBaseCredit;
                            orgBaseVehFeesDto.AgeFeeM = correctionAgeFee;
                            orgBaseVehFeesDto.AgeCreditM = correctionAgeCredit;
                            orgBaseVehFeesDto.BaseCntyRegM = correctionBaseCntyReg;
                            orgBaseVehFeesDto.BaseCntyRegCreditM = correctionBaseCntyRegCredit;
                            orgBaseVehFeesDto.setCorUid(corUid);

                            _correctionOriginalBaseVehFeesDao.update(orgBaseVehFeesDto);
                        }
                        else
                        {
                            // Without an original row, the correction base fee is inserted as is,
                            // apart from its corUid.
                            corrBaseVehFeesDto.setCorUid(corUid);
                            _correctionOriginalBaseVehFeesDao.insert(corrBaseVehFeesDto);
                        }

                    }

                }

                // This is for Weight Group

                // Needs to be applied for all the levels if any new level comes in the Error Correction
                WeightGroupDto[] arrWgtGrp = _weightGroupSelectionDao.fetchWgtGrForAudit(accountNbr, fleetNbr, fltExpCcYy, fltExpMm);

                // AUD, EOD with Mileage and any unmatched function or level write each weight
                // group to both the original and the correction tables. EOD with Fleet or Vehicle
                // writes only to the correction table, and EOD with Weight only to the original
                // table.
                foreach (WeightGroupDto wgtGroupDto in arrWgtGrp)
                {
                    CorrectionWeightGroupDto corrWgtGroupDto = convertOrgWeightGroup(wgtGroupDto, corUid, irpSessionContext);
                    if (StringUtil.equalsIgnoreCase(irpSessionContext.getIrpFunction(), Constants.ErrorCorrectionModule.AUD))
                    {
                        _correctionOriginalWeightGroupDao.insert(corrWgtGroupDto);
                        _correctionWeightGroupDao.insert(corrWgtGroupDto);

                    }
                    else if (StringUtil.equalsIgnoreCase(irpSessionContext.getIrpFunction(), Constants.ErrorCorrectionModule.EOD) &&
                        StringUtil.equalsIgnoreCase(irpSessionContext.getOperationLevel(), Constants.ErrorCorrectionModule.Mileage))
                    {
                        _correctionOriginalWeightGroupDao.insert(corrWgtGroupDto);
                        _correctionWeightGroupDao.insert(corrWgtGroupDto);

                    }
                    else if (StringUtil.equalsIgnoreCase(irpSessionContext.getIrpFunction(), Constants.ErrorCorrectionModule.EOD) &&
                        StringUtil.equalsIgnoreCase(irpSessionContext.getOperationLevel(), Constants.ErrorCorrectionModule.Fleet))
                    {
                        _correctionWeightGroupDao.insert(corrWgtGroupDto);
                    }
                    else if (StringUtil.equalsIgnoreCase(irpSessionContext.getIrpFunction(), Constants.ErrorCorrectionModule.EOD) &&
                        StringUtil.equalsIgnoreCase(irpSessionContext.getOperationLevel(), Constants.ErrorCorrectionModule.Vehicle))
                    {
                        _correctionWeightGroupDao.insert(corrWgtGroupDto);
                    }
                    else if (StringUtil.equalsIgnoreCase(irpSessionContext.getIrpFunction(), Constants.ErrorCorrectionModule.EOD) &&
                        StringUtil.equalsIgnoreCase(irpSessionContext.getOperationLevel(), Constants.ErrorCorrectionModule.Weight))
                    {
                        _correctionOriginalWeightGroupDao.insert(corrWgtGroupDto);
                    }
                    else
                    {
                        _correctionOriginalWeightGroupDao.insert(corrWgtGroupDto);
                        _correctionWeightGroupDao.insert(corrWgtGroupDto);
                    }

                }

                // This is for weights

                // Needs to be applied for all the levels if any new level comes in the Error Correction
                WeightDto[] arrWgt = _weightGroupDao.fetchWeightForAudit(accountNbr, fleetNbr, fltExpCcYy, fltExpMm);

                // Weights follow the same table choice as weight groups. Each weight is first
                // stamped with the session OfficeId, whichever branch is taken.
                foreach (WeightDto wgtDto in arrWgt)
                {
                    CorrectionWeightDto corrWgtDto = convertOrgWeight(wgtDto, corUid, irpSessionContext);

                    //Used for MAP_STATE reload
                    corrWgtDto.OfficeId = irpSessionContext.OfficeId;

                    if (StringUtil.equalsIgnoreCase(irpSessionContext.getIrpFunction(), Constants.ErrorCorrectionModule.AUD))
                    {
                        _correctionOriginalWeightDao.insert(corrWgtDto);
                        _correctionWeightDao.insert(corrWgtDto);
                    }
                    else if (StringUtil.equalsIgnoreCase(irpSessionContext.getIrpFunction(), Constants.ErrorCorrectionModule.EOD) &&
                        StringUtil.equalsIgnoreCase(irpSessionContext.getOperationLevel(), Constants.ErrorCorrectionModule.Mileage))
                    {
                        _correctionOriginalWeightDao.insert(corrWgtDto);
                        _correctionWeightDao.insert(corrWgtDto);

                    }
                    else if (StringUtil.equalsIgnoreCase(irpSessionContext.getIrpFunction(), Constants.ErrorCorrectionModule.EOD) &&
                        StringUtil.equalsIgnoreCase(irpSessionContext.getOperationLevel(), Constants.ErrorCorrectionModule.Fleet))
                    {
                        _correctionWeightDao.insert(corrWgtDto);
                    }
                    else if (StringUtil.equalsIgnoreCase(irpSessionContext.getIrpFunction(), Constants.ErrorCorrectionModule.EOD) &&
                        StringUtil.equalsIgnoreCase(irpSessionContext.getOperationLevel(), Constants.ErrorCorrectionModule.Vehicle))
                    {
                        _correctionWeightDao.insert(corrWgtDto);
                    }
                    else if (StringUtil.equalsIgnoreCase(irpSessionContext.getIrpFunction(), Constants.ErrorCorrectionModule.EOD) &&
                        StringUtil.equalsIgnoreCase(irpSessionContext.getOperationLevel(), Constants.ErrorCorrectionModule.Weight))
                    {
                        _correctionOriginalWeightDao.insert(corrWgtDto);
                    }
                    else
                    {
                        _correctionOriginalWeightDao.insert(corrWgtDto);
                        _correctionWeightDao.insert(corrWgtDto);
                    }
                }

                // This is for Fleet

                // Needs to be applied for all the levels if any new level comes in the Error Correction
                FleetDto fltDto = _fleetDao.fetchFleet(accountNbr, fleetNbr, fltExpCcYy, fltExpMm);

                // The fleet row is read and converted once. Only EOD with Fleet writes it to the
                // correction original fleet table; every other function and level writes it to the
                // correction fleet table.
                CorrectionFleetDto corrFleetDto = convertOrgFleet(fltDto, corUid, irpSessionContext);

                if (StringUtil.equalsIgnoreCase(irpSessionContext.getIrpFunction(), Constants.ErrorCorrectionModule.AUD))
                {
                    _correctionFleetDao.insert(corrFleetDto);
                }
                else if (StringUtil.equalsIgnoreCase(irpSessionContext.getIrpFunction(), Constants.ErrorCorrectionModule.EOD) &&
                    StringUtil.equalsIgnoreCase(irpSessionContext.getOperationLevel(), Constants.ErrorCorrectionModule.Mileage))
                {
                    _correctionFleetDao.insert(corrFleetDto);
                }
                else if (StringUtil.equalsIgnoreCase(irpSessionContext.getIrpFunction(), Constants.ErrorCorrectionModule.EOD) &&
                    StringUtil.equalsIgnoreCase(irpSessionContext.getOperationLevel(), Constants.ErrorCorrectionModule.Fleet))
                {
                    _correctionOriginalFleetDao.insert(corrFleetDto);
                }
                else if (StringUtil.equalsIgnoreCase(irpSessionContext.getIrpFunction(), Constants.ErrorCorrectionModule.EOD) &&
                    StringUtil.equalsIgnoreCase(irpSessionContext.getOperationLevel(), Constants.ErrorCorrectionModule.Vehicle))
                {
                    _correctionFleetDao.insert(corrFleetDto);
                }
                else if (StringUtil.equalsIgnoreCase(irpSessionContext.getIrpFunction(), Constants.ErrorCorrectionModule.EOD) &&
                    StringUtil.equalsIgnoreCase(irpSessionContext.getOperationLevel(), Constants.ErrorCorrectionModule.Weight))
                {
                    _correctionFleetDao.insert(corrFleetDto);
                }
                else
                {
                    _correctionFleetDao.insert(corrFleetDto);
                }
            }
            catch (Exception exception)
            {
                // Every exception raised inside the try block, including the one for unhandled
                // service types, is logged as fatal and rethrown as a new Exception that keeps the
                // original as its inner exception.
                Applogger.fatal("Exception while fetching AuditQueryService.transferDataToCorOriginal() - ", exception);
                throw new Exception("Exception in AuditQueryService.transferDataToCorOriginal() -" + exception.Message, exception);
            }
            // The exit message is logged only when the method completes without an exception.
            Applogger.debug("Exiting from AuditQueryService.transferDataToCorOriginal()");
        }
        #endregion transferDataToCorOriginal

        #endregion Method Section

    }


}
