/*
 * Copies the current registration records for a supplement into error-correction records and
 * writes the original vehicle supplement, vehicle and registrant rows into the correction tables.
 * Each converter starts from a field mapping in ConvertDtoToCorrectionDto, then stamps the
 * correction uid, the current local time, the session user and usually the workstation. Depending
 * on the session's IRP function, some converters zero or copy certain amounts. insertIntoOri
 * drives the writes: it converts the vehicle supplement, picks the target DAO from the function
 * and operation level, then adds the vehicle and registrant only when no correction row exists yet
 * for that uid. The session context is the shared state that every step reads, and any failure is
 * logged and rethrown as a new exception.
 */
namespace IRPServiceLayer.Standard.ErrorCorrection.Service.Impl.CommandService
{
    using IRPDataLayer.ErrorCorrection.Dao;
    using IRPServiceLayer.Standard.ErrorCorrection.Util;
    using System;
    using Dao = IRPDataLayer.Standard.Dao;
    using irpErrorCorrection = IRPDataLayer.ErrorCorrection.Dao;
    using irpErrorCorrectionDto = Utility.Standard.Dto.Errorcorrection;
    using IrpCommandService = IRPServiceLayer.Standard.ErrorCorrection.Service.ICommand;
    using irpCommonDto = Utility.Standard.Dto.IRP;
    using Util = Utility.Standard.Util;

    /// <summary>
    /// This class contains all the methods to insert the original vehicle details into corresponding corrections tables during error correction processes.
    /// </summary>
    public partial class AuditCommandService : IrpCommandService.IAuditCommandService
    {
        /// <summary>
        /// Convert IRP dtos to Error Correction Dto
        /// </summary>
        /// <param name="tempSupplementDto">irpCommonDto.SupplementDto tempSupplementDto</param>
        /// <param name="irpSessionContext">Util.SessionContext irpSessionContext</param>
        /// <returns></returns>
        private irpErrorCorrectionDto.CorrectionSupplementDto convertOrgSupplement(irpCommonDto.SupplementDto tempSupplementDto, Util.SessionContext irpSessionContext)
        {
            irpErrorCorrectionDto.CorrectionSupplementDto corrSuppLunchBoxDto = null;
            corrSuppLunchBoxDto = ConvertDtoToCorrectionDto.SupplementDtoToCorrectionSupplementDto(tempSupplementDto);
            // Unlike the other converters, this one takes the correction uid from the session
            // context rather than from a parameter, so the session must already carry the uid of
            // the current correction.
            corrSuppLunchBoxDto.setCorUid(irpSessionContext.CorUid);
            // DateTime.Now is local time and is read once per record, so records converted in one
            // pass can carry slightly different timestamps.
            corrSuppLunchBoxDto.setLastUpdTs(DateTime.Now);
            corrSuppLunchBoxDto.setLastUpdUserId(irpSessionContext.getUserId());
            corrSuppLunchBoxDto.WorkStationId = irpSessionContext.WorkstationId;
            return corrSuppLunchBoxDto;
        }

        /// <summary>
        /// convert Mileage Dto
        /// </summary>
        /// <param name="tempMileageDto">irpCommonDto.MileageDto tempMileageDto</param>
        /// <param name="uid">int uid</param>
        /// <param name="irpSessionContext">Util.SessionContext irpSessionContext</param>
        /// <returns></returns>
        private irpErrorCorrectionDto.CorrectionMileageDto convertOrgMileage(irpCommonDto.MileageDto tempMileageDto, int uid, Util.SessionContext irpSessionContext)
        {
            irpErrorCorrectionDto.CorrectionMileageDto MilDto = new irpErrorCorrectionDto.CorrectionMileageDto();
            // The object that is returned is the mapper's result; every field set after this line
            // overwrites whatever the mapper copied.
            MilDto = ConvertDtoToCorrectionDto.MileageDtoToCorrectionMileageDto(tempMileageDto);
            MilDto.setCorUid(uid);
            MilDto.setLastUpdTs(DateTime.Now);
            MilDto.setLastUpdUserId(irpSessionContext.getUserId());
            MilDto.WorkStationId = irpSessionContext.WorkstationId;
            return MilDto;
        }

        /// <summary>
        /// Convert Vehicle supplement dto
        /// </summary>
        /// <param name="tempVehicleSupplementDto">irpCommonDto.VehicleSupplementDto tempVehicleSupplementDto</param>
        /// <param name="uid">int uid</param>
        /// <param name="irpSessionContext">Util.SessionContext irpSessionContext</param>
        /// <returns></returns>
        private irpErrorCorrectionDto.CorrectionVehicleSupplementDto convertOrgVehicle(irpCommonDto.VehicleSupplementDto tempVehicleSupplementDto, int uid, Util.SessionContext irpSessionContext)
        {
            irpErrorCorrectionDto.CorrectionVehicleSupplementDto vesuDto = new irpErrorCorrectionDto.CorrectionVehicleSupplementDto();
            // From here on, explicit assignments override the mapper's output, so a field set
            // below holds the source or session value no matter how the mapper treats it.
            vesuDto = ConvertDtoToCorrectionDto.VehicleSupplementDtoToCorrectionVehicleSupplementDto(tempVehicleSupplementDto);

            // This uses string.Equals, an ordinal, case-sensitive comparison, unlike the
            // equalsIgnoreCase checks later on, and a null function throws here. For any function
            // other than exactly "AUD", both assignment flags become "N"; under "AUD" they keep
            // the mapped values.
            if (!irpSessionContext.getIrpFunction().Equals("AUD"))
            {
                vesuDto.InvAssignf = "N";
                vesuDto.StkrAssignF = "N";

                // Only "EOU" copies the four county credit amounts straight from the source
                // record; every other function leaves them as the mapper set them.
                if (irpSessionContext.getIrpFunction().Equals("EOU"))
                {
                    vesuDto.CNTYCreditAmt = tempVehicleSupplementDto.CNTYCreditAmt;
                    vesuDto.CountyCreditConsumedAmt = tempVehicleSupplementDto.CountyCreditConsumedAmt;
                    vesuDto.CntyStateCreditAmt = tempVehicleSupplementDto.CntyStateCreditAmt;
                    vesuDto.CntyStateCreditConAmt = tempVehicleSupplementDto.CntyStateCreditConAmt;
                }
            }

            // The permit amounts, issue date and number are copied only when the configured base
            // jurisdiction equals "ID", ignoring case; otherwise they keep the mapped values.
            if (Util.StringUtil.equalsIgnoreCase(Util.Constants.UtilSettings.BaseJuris, "ID"))
            {
                vesuDto.ActualCreditPermitAmount = tempVehicleSupplementDto.ActualCreditPermitAmount;
                vesuDto.CreditPermitAmount = tempVehicleSupplementDto.CreditPermitAmount;
                vesuDto.PermitIssueDate = tempVehicleSupplementDto.PermitIssueDate;
                vesuDto.PermitNo = tempVehicleSupplementDto.PermitNo;
            }
            // The inspection, parking, mileage, location and operation fields below are copied
            // from the source for every function.
            vesuDto.InspectionFeeOvrrd = tempVehicleSupplementDto.InspectionFeeOvrrd;
            vesuDto.ReInspectionFeeOvrrd = tempVehicleSupplementDto.ReInspectionFeeOvrrd;
            vesuDto.LateInspectionFeeOvrrd = tempVehicleSupplementDto.LateInspectionFeeOvrrd;
            vesuDto.OriginalInspectionFee = tempVehicleSupplementDto.OriginalInspectionFee;
            vesuDto.OriginalReInspectionFee = tempVehicleSupplementDto.OriginalReInspectionFee;
            vesuDto.OriginalLateInspectionFee = tempVehicleSupplementDto.OriginalLateInspectionFee;
            vesuDto.InspectionFee = tempVehicleSupplementDto.InspectionFee;
            vesuDto.ReInspectionFee = tempVehicleSupplementDto.ReInspectionFee;
            vesuDto.LateInspectionFee = tempVehicleSupplementDto.LateInspectionFee;
            vesuDto.ParkingFee = tempVehicleSupplementDto.ParkingFee;
            vesuDto.Mileage = tempVehicleSupplementDto.Mileage;
            vesuDto.MileageType = tempVehicleSupplementDto.MileageType;
            vesuDto.CountyCode = tempVehicleSupplementDto.CountyCode;
            vesuDto.HighwayDistCode = tempVehicleSupplementDto.HighwayDistCode;
            vesuDto.Remanufacture = tempVehicleSupplementDto.Remanufacture;
            vesuDto.OperationTypeCode = tempVehicleSupplementDto.OperationTypeCode;
            vesuDto.ActualDistanceVerified = tempVehicleSupplementDto.ActualDistanceVerified;
            // Audit stamping comes last, so the correction uid, time, user and workstation always
            // reflect this call and never the source record.
            vesuDto.setCorUid(uid);
            vesuDto.setLastUpdTs(DateTime.Now);
            vesuDto.setLastUpdUserId(irpSessionContext.getUserId());
            vesuDto.WorkStationId = irpSessionContext.WorkstationId;
            // A blank permit issue location or badge number, as judged by isNotBlank, is stored as
            // an empty string, so these two fields are never left null by this method.
            vesuDto.PortLocation = Util.StringUtil.isNotBlank(irpSessionContext.PermitIssueLocation) ? irpSessionContext.PermitIssueLocation : string.Empty;
            vesuDto.BadgeNumber = Util.StringUtil.isNotBlank(irpSessionContext.BadgeNbr) ? irpSessionContext.BadgeNbr : string.Empty;
            return vesuDto;
        }

        /// <summary>
        /// convert Base Vehicle fee to Correct the fee
        /// </summary>
        /// <param name="tempVehicleFeeDto">irpCommonDto.BaseVehFeesDto tempBaseVehicleFeeDto</param>
        /// <param name="uid">int uid</param>
        /// <param name="irpSessionContext">Util.SessionContext irpSessionContext</param>
        /// <returns></returns>
        private irpErrorCorrectionDto.CorrectionBaseVehFeesDto convertOrgBaseVehicleFee(irpCommonDto.BaseVehFeesDto tempVehicleFeeDto, int uid, Util.SessionContext irpSessionContext, irpCommonDto.SupplementDto supplementDto)
        {
            irpErrorCorrectionDto.CorrectionBaseVehFeesDto vehFeesDto = new irpErrorCorrectionDto.CorrectionBaseVehFeesDto();

            vehFeesDto = ConvertDtoToCorrectionDto.BaseVehicleFeeDtoToCorrectionBaseVehicleFeesDto(tempVehicleFeeDto);

            // The vehicle supplement is looked up by the fee record's account, fleet, expiry year
            // and month, supplement number and vehicle id. It can come back null, which the credit
            // check below allows for.
            irpCommonDto.VehicleSupplementDto vehicleSupplementDto = _vehicleSupplementDao.getVehicleSupplementDetails(tempVehicleFeeDto.getAccountNbr(), tempVehicleFeeDto.getFltNbr(),
                tempVehicleFeeDto.getFltExpCcYy(), tempVehicleFeeDto.getFltExpMm(), tempVehicleFeeDto.getSupNbr(), tempVehicleFeeDto.getVehId());

            // The three Mta amounts are zeroed only when the function is exactly "AUD", compared
            // case-sensitively.
            if (irpSessionContext.getIrpFunction().Equals("AUD"))
            {
                vehFeesDto.MtaDieselM = 0M;
                vehFeesDto.MtaDieselCrM = 0;
                vehFeesDto.MtaCrM = 0;

                // The fleet is keyed from the supplement passed in, not from the fee record.
                // isFltConverted is true when the fleet's effective date is earlier than the
                // configured ConversionDate. The fetchFleet result is used directly, so a missing
                // fleet throws.
                bool isFltConverted = _fleetDao.fetchFleet(supplementDto.AccountNbr, supplementDto.FltNbr, supplementDto.FltExpCcYy, supplementDto.FltExpMm).FltEffDate < Util.Constants.UtilSettings.ConversionDate;

                // The five credit amounts are zeroed when the supplement exists with service type
                // "DEV" and either the fleet is not before the conversion date or the supplement
                // type is not "CMB". For example, with "DEV", an effective date before
                // ConversionDate and type "CMB", both alternatives are false and the credits are
                // kept; with any other supplement type they are zeroed.
                if (vehicleSupplementDto != null && Util.StringUtil.equalsIgnoreCase(vehicleSupplementDto.getSrvcTypeInd(), "DEV") 
                    && (!isFltConverted || !Util.StringUtil.equalsIgnoreCase(supplementDto.SuppTypeInd, "CMB")))
                {
                    vehFeesDto.BaseCreditM = 0M;
                    vehFeesDto.LightVehCreditM = 0M;
                    vehFeesDto.WeightCreditM = 0M;
                    vehFeesDto.AgeCreditM = 0M;
                    vehFeesDto.EqualHWYFeeCreditM = 0M;
                }
            }

            // This runs for every function and folds the ad valorem tax into the base amount
            // before clearing it. For example, BaseM 100.00 and AdvaloremTaxM 25.00 become BaseM
            // 125.00 and AdvaloremTaxM 0.00. Swapping the two lines would lose the tax.
            vehFeesDto.BaseM = vehFeesDto.BaseM + vehFeesDto.AdvaloremTaxM;
            vehFeesDto.AdvaloremTaxM = 0.00M;
            vehFeesDto.setCorUid(uid);
            vehFeesDto.setLastUpdTs(DateTime.Now);
            vehFeesDto.setLastUpdUserId(irpSessionContext.getUserId());
            return vehFeesDto;
        }

        /// <summary>
        /// Convert Vehicle Supp Fee to Correct the fee
        /// </summary>
        /// <param name="tempVehSuppFeeDto">irpCommonDto.VehicleSuppFeeDto tempVehSuppFeeDto</param>
        /// <param name="uid">int uid</param>
        /// <param name="irpSessionContext">Util.SessionContext irpSessionContext</param>
        /// <returns></returns>
        private irpErrorCorrectionDto.CorrectionVehicleSuppFeeDto convertOrgVehSuppFee(irpCommonDto.VehicleSuppFeeDto tempVehSuppFeeDto, int uid, Util.SessionContext irpSessionContext)
        {
            // This converter only stamps the uid, time and user through properties; no amounts are
            // changed after the mapping.
            irpErrorCorrectionDto.CorrectionVehicleSuppFeeDto vsfDto = ConvertDtoToCorrectionDto.VehicleSuppFeeDtoToCorrectionVehicleSuppFeeDto(tempVehSuppFeeDto);
            vsfDto.CorUid = uid;
            vsfDto.LastUpdTs = DateTime.Now;
            vsfDto.LastUpdUserid = irpSessionContext.getUserId();
            return vsfDto;
        }

        /// <summary>
        /// Convert Vehilce Fee to correct
        /// </summary>
        /// <param name="tempVehicleFeeDto">irpCommonDto.VehicleFeeDto tempVehicleFeeDto</param>
        /// <param name="uid">int uid</param>
        /// <param name="irpSessionContext">Util.SessionContext irpSessionContext</param>
        /// <returns></returns>
        private irpErrorCorrectionDto.CorrectionVehicleFeeDto convertOrgVehicleFee(irpCommonDto.VehicleFeeDto tempVehicleFeeDto, int uid, Util.SessionContext irpSessionContext, irpCommonDto.SupplementDto supplementDto)
        {
            irpErrorCorrectionDto.CorrectionVehicleFeeDto vehFeesDto = new irpErrorCorrectionDto.CorrectionVehicleFeeDto();

            vehFeesDto = ConvertDtoToCorrectionDto.VehicleFeeDtoToCorrectionVehicleFeeDto(tempVehicleFeeDto);

            // The supplement lookup here is keyed by the carrier account number rather than the
            // account number used for base fees.
            irpCommonDto.VehicleSupplementDto vehicleSupplementDto = _vehicleSupplementDao.getVehicleSupplementDetails(tempVehicleFeeDto.getCarrierAcNbr(),
                                    tempVehicleFeeDto.getFltNbr(), tempVehicleFeeDto.getFltExpCcYy(), tempVehicleFeeDto.getFltExpMm(), tempVehicleFeeDto.getSupNbr(), tempVehicleFeeDto.getVehId());

            // Unlike the base fee converter, the fleet is fetched and isFltConverted is computed
            // for every function, so the fleet must exist even when the function is not "AUD".
            bool isFltConverted = _fleetDao.fetchFleet(supplementDto.AccountNbr, supplementDto.FltNbr, supplementDto.FltExpCcYy, supplementDto.FltExpMm).FltEffDate < Util.Constants.UtilSettings.ConversionDate;
            // This applies the same "AUD", "DEV" and conversion-date/"CMB" rule as
            // convertOrgBaseVehicleFee, but only CreditM is zeroed.
            if (irpSessionContext.getIrpFunction().Equals("AUD") && vehicleSupplementDto != null && Util.StringUtil.equalsIgnoreCase(vehicleSupplementDto.getSrvcTypeInd(), "DEV")
                && (!isFltConverted || !Util.StringUtil.equalsIgnoreCase(supplementDto.SuppTypeInd, "CMB")))
            {
                vehFeesDto.CreditM = 0M;
            }

            vehFeesDto.setCorUid(uid);
            vehFeesDto.setLastUpdTs(DateTime.Now);
            vehFeesDto.setLastUpdUserId(irpSessionContext.getUserId());
            vehFeesDto.WorkStationId = irpSessionContext.WorkstationId;
            return vehFeesDto;
        }

        /// <summary>
        /// Convert Weight Group to correct
        /// </summary>
        /// <param name="tempWeightGroupDto">irpCommonDto.WeightGroupDto tempWeightGroupDto</param>
        /// <param name="uid">int uid</param>
        /// <param name="irpSessionContext">Util.SessionContext irpSessionContext</param>
        /// <returns></returns>
        private irpErrorCorrectionDto.CorrectionWeightGroupDto convertOrgWeightGroup(irpCommonDto.WeightGroupDto tempWeightGroupDto, int uid, Util.SessionContext irpSessionContext)
        {
            irpErrorCorrectionDto.CorrectionWeightGroupDto wgpDto = new irpErrorCorrectionDto.CorrectionWeightGroupDto();
            wgpDto = ConvertDtoToCorrectionDto.WeightGroupDtoToCorrectionWeightGroupDto(tempWeightGroupDto);
            wgpDto.setCorUid(uid);
            wgpDto.setLastUpdTs(DateTime.Now);
            wgpDto.setlastUpdUserId(irpSessionContext.getUserId());
            // Besides the usual stamps, the weight group record also takes its office id from the
            // session.
            wgpDto.OfficeId = irpSessionContext.OfficeId;
            wgpDto.WorkStationId = irpSessionContext.WorkstationId;
            return wgpDto;
        }

        /// <summary>
        /// Convert Vehicle special fee to correct
        /// </summary>
        /// <param name="tempVehicleSpecialFeeDto">irpCommonDto.VehicleSpecialFeeDto tempVehicleSpecialFeeDto</param>
        /// <param name="uid">int uid</param>
        /// <param name="irpSessionContext">Util.SessionContext irpSessionContext</param>
        /// <returns></returns>
        private irpCommonDto.McsIrCorVehSpecialFeesDto convertOrgVehicleSpecialFee(irpCommonDto.McsIrVehSpecialFeesDto tempVehicleSpecialFeeDto, int uid, Util.SessionContext irpSessionContext)
        {
            irpCommonDto.McsIrCorVehSpecialFeesDto vspDto = new irpCommonDto.McsIrCorVehSpecialFeesDto();
            vspDto = ConvertDtoToCorrectionDto.VehicleSpecialFeeDtoToCorrectionVehicleSpecialFeeDto(tempVehicleSpecialFeeDto);

            irpCommonDto.VehicleSupplementDto vehicleSupplementDto = _vehicleSupplementDao.getVehicleSupplementDetails(tempVehicleSpecialFeeDto.AccountNbr, tempVehicleSpecialFeeDto.FlNbr,
                tempVehicleSpecialFeeDto.FlExpCcyy, tempVehicleSpecialFeeDto.FlExpMm, tempVehicleSpecialFeeDto.SupNbr, tempVehicleSpecialFeeDto.VehId);
            // Here the credit is zeroed whenever the supplement has service type "DEV", whatever
            // the session function, the fleet conversion date or the supplement type.
            if (vehicleSupplementDto != null && Util.StringUtil.equalsIgnoreCase(vehicleSupplementDto.getSrvcTypeInd(), "DEV"))
            {
                vspDto.CreditM = 0M;
            }
            vspDto.CorUid = uid;
            vspDto.LastUpdTs = DateTime.Now;
            // The user id is read through the UserId property rather than getUserId().
            vspDto.LastUpdUserid = irpSessionContext.UserId;

            return vspDto;
        }

        /// <summary>
        /// Convert weight dto
        /// </summary>
        /// <param name="tempWeightDto">irpCommonDto.WeightDto tempWeightDto</param>
        /// <param name="uid">int uid</param>
        /// <param name="irpSessionContext">Util.SessionContext irpSessionContext</param>
        /// <returns></returns>
        private irpErrorCorrectionDto.CorrectionWeightDto convertOrgWeight(irpCommonDto.WeightDto tempWeightDto, int uid, Util.SessionContext irpSessionContext)
        {
            irpErrorCorrectionDto.CorrectionWeightDto weightDto = new irpErrorCorrectionDto.CorrectionWeightDto();
            weightDto = ConvertDtoToCorrectionDto.WeightDtoToCorrectionWeightDto(tempWeightDto);

            weightDto.setCorUid(uid);
            weightDto.setLastUpdTs(DateTime.Now);
            weightDto.setLastUpdUserId(irpSessionContext.getUserId());
            weightDto.WorkStationId = irpSessionContext.WorkstationId;
            return weightDto;
        }

        /// <summary>
        /// Convert Fleet Dto
        /// </summary>
        /// <param name="tempFleetDto">irpCommonDto.FleetDto tempFleetDto</param>
        /// <param name="uid">int uid</param>
        /// <param name="irpSessionContext">Util.SessionContext irpSessionContext</param>
        /// <returns></returns>
        private irpErrorCorrectionDto.CorrectionFleetDto convertOrgFleet(irpCommonDto.FleetDto tempFleetDto, int uid, Util.SessionContext irpSessionContext)
        {
            irpErrorCorrectionDto.CorrectionFleetDto fltpDto = new irpErrorCorrectionDto.CorrectionFleetDto();

            // This mapper, unlike the others, also receives the session context.
            fltpDto = ConvertDtoToCorrectionDto.FleetDtoToCorrectionFleetDto(tempFleetDto, irpSessionContext);
            fltpDto.setCorUid(uid);
            fltpDto.setLastUpdTs(DateTime.Now);
            fltpDto.setUserId(irpSessionContext.getUserId());
            fltpDto.WorkstationId = irpSessionContext.WorkstationId;

            // Only under "AUD" (ignoring case) is LastAuditDate set, to the current time passed
            // through StringUtil.ConvertToDateTime.
            if (Util.StringUtil.equalsIgnoreCase(irpSessionContext.getIrpFunction(), "AUD"))
            {
                fltpDto.LastAuditDate = Util.StringUtil.ConvertToDateTime(DateTime.Now);
            }

            return fltpDto;
        }

        /// <summary>
        /// Convert Vehicle Dto
        /// </summary>
        /// <param name="tempVehicleDto">irpCommonDto.VehicleDto tempVehicleDto</param>
        /// <param name="uid">int uid</param>
        /// <param name="irpSessionContext">Util.SessionContext irpSessionContext</param>
        /// <returns></returns>
        private irpErrorCorrectionDto.CorrectionVehicleDto convertCorVeh(irpCommonDto.VehicleDto tempVehicleDto, int uid, Util.SessionContext irpSessionContext)
        {
            irpErrorCorrectionDto.CorrectionVehicleDto corVehDto = new irpErrorCorrectionDto.CorrectionVehicleDto();
            corVehDto = ConvertDtoToCorrectionDto.VehicleDtoToCorrectionVehicleDto(tempVehicleDto);
            // The vehicle record gets only the standard uid, time, user and workstation stamps
            // after mapping.
            corVehDto.setCorUid(uid);
            corVehDto.setLastUpdTs(DateTime.Now);
            corVehDto.setLastUpdUserId(irpSessionContext.getUserId());
            corVehDto.WorkStationId = irpSessionContext.WorkstationId;
            return corVehDto;
        }

        /// <summary>
        /// Convert Registrant Dto
        /// </summary>
        /// <param name="tempRegistrantDto">irpCommonDto.RegistrantDto tempRegistrantDto</param>
        /// <param name="uid">int uid</param>
        /// <param name="irpSessionContext">Util.SessionContext irpSessionContext</param>
        /// <returns></returns>
        private irpErrorCorrectionDto.CorrectionRegistrantDto convertCorReg(irpCommonDto.RegistrantDto tempRegistrantDto, int uid, Util.SessionContext irpSessionContext)
        {
            irpErrorCorrectionDto.CorrectionRegistrantDto corRegDto = new irpErrorCorrectionDto.CorrectionRegistrantDto();
            corRegDto = ConvertDtoToCorrectionDto.RegistrantDtoTocorrectionRegistrantDto(tempRegistrantDto);
            corRegDto.setCorUid(uid);
            corRegDto.setLastUpdTs(DateTime.Now);
            corRegDto.setLastUpdUserId(irpSessionContext.getUserId());
            corRegDto.WorkstationId = irpSessionContext.WorkstationId;
            // The session's permit issue location and badge number are copied as they are, without
            // the blank-to-empty step used in convertOrgVehicle, so a null value stays null here.
            corRegDto.PortLocation = irpSessionContext.PermitIssueLocation;
            corRegDto.BadgeNumber = irpSessionContext.BadgeNbr;
            return corRegDto;
        }


        /// <summary>
        /// Insert original values to temporary tables during error correction processes.
        /// </summary>
        /// <param name="irpSessionContext"></param>
        /// <param name="corUid"></param>
        /// <param name="tempvehicleSupplementDto"></param>
        private void insertIntoOri(Util.SessionContext irpSessionContext, int corUid, irpCommonDto.VehicleSupplementDto tempvehicleSupplementDto)
        {
            // Every step below runs inside one try, so a failure in any conversion, lookup or
            // insert ends the method through the single catch.
            try
            {
                // The vehicle supplement is always converted first, whichever branch later decides
                // where it is stored.
                irpErrorCorrectionDto.CorrectionVehicleSupplementDto corVehSupDto = convertOrgVehicle(tempvehicleSupplementDto, corUid, irpSessionContext);


                // The branches are tested in order and the first match wins. "AUD" goes to the
                // correction table when the fleet is not intrastate and to the original table when
                // it is. "EOD" with Mileage or Fleet goes to the correction table, and "EOD" with
                // Vehicle or Weight, or any other case, goes to the original table.
                if (Util.StringUtil.equalsIgnoreCase(irpSessionContext.getIrpFunction(), "AUD") && !irpSessionContext.IsIntrastateFleet)
                {
                    corVehSupDto.TmpAuthF = "N";
                    _correctionVehicleSupplementDao.insert(corVehSupDto);
                }
                else if (Util.StringUtil.equalsIgnoreCase(irpSessionContext.getIrpFunction(), "AUD") && irpSessionContext.IsIntrastateFleet)
                {
                    corVehSupDto.TmpAuthF = "N";
                    _correctionOriginalVehicleSupplementDao.insert(corVehSupDto);
                }
                else if (Util.StringUtil.equalsIgnoreCase(irpSessionContext.getIrpFunction(), "EOD") && Util.StringUtil.equalsIgnoreCase(irpSessionContext.getOperationLevel(), Util.Constants.ErrorCorrectionModule.Mileage))
                {
                    // Mileage-level corrections clear the temporary authorization flag to "N", as
                    // both "AUD" branches do.
                    corVehSupDto.TmpAuthF = "N";
                    _correctionVehicleSupplementDao.insert(corVehSupDto);
                }
                else if (Util.StringUtil.equalsIgnoreCase(irpSessionContext.getIrpFunction(), "EOD") && Util.StringUtil.equalsIgnoreCase(irpSessionContext.getOperationLevel(), Util.Constants.ErrorCorrectionModule.Fleet))
                {
                    // Fleet-level corrections keep whatever TmpAuthF value the conversion
                    // produced.
                    _correctionVehicleSupplementDao.insert(corVehSupDto);
                }
                else if (Util.StringUtil.equalsIgnoreCase(irpSessionContext.getIrpFunction(), "EOD") && Util.StringUtil.equalsIgnoreCase(irpSessionContext.getOperationLevel(), Util.Constants.ErrorCorrectionModule.Vehicle))
                {
                    _correctionOriginalVehicleSupplementDao.insert(corVehSupDto);
                }
                else if (Util.StringUtil.equalsIgnoreCase(irpSessionContext.getIrpFunction(), "EOD") && Util.StringUtil.equalsIgnoreCase(irpSessionContext.getOperationLevel(), Util.Constants.ErrorCorrectionModule.Weight))
                {
                    _correctionOriginalVehicleSupplementDao.insert(corVehSupDto);
                }
                else
                {
                    _correctionOriginalVehicleSupplementDao.insert(corVehSupDto);
                }

                irpCommonDto.VehicleDto tempvehicleDto = null;
                irpCommonDto.RegistrantDto tempregistrantDto = null;

                // The vehicle is fetched by the supplement's vehicle id and sequence number and is
                // dereferenced right away, so a missing vehicle raises an exception that the catch
                // wraps.
                tempvehicleDto = _vehicleDao.fetchVehicleDetails(tempvehicleSupplementDto.getVehId(), tempvehicleSupplementDto.getSeqNo());

                // This existence check makes the vehicle insert happen once per correction uid,
                // vehicle id and sequence number; calling again for the same vehicle skips the
                // insert.
                irpErrorCorrectionDto.CorrectionVehicleDto corvehDto = _correctionVehicleDao.get(corUid, tempvehicleDto.getVehId(), tempvehicleDto.getSeqNo());

                if (corvehDto == null)
                {
                    irpErrorCorrectionDto.CorrectionVehicleDto corVehDto = convertCorVeh(tempvehicleDto, corUid, irpSessionContext);

                    // Only "AUD", "EOD" with Mileage and "EOD" with Fleet store the vehicle. Other
                    // combinations, such as "EOD" with Vehicle, convert it but write nothing.
                    if (Util.StringUtil.equalsIgnoreCase(irpSessionContext.getIrpFunction(), "AUD"))
                    {
                        _correctionVehicleDao.insert(corVehDto);
                    }
                    else if (Util.StringUtil.equalsIgnoreCase(irpSessionContext.getIrpFunction(), "EOD") && Util.StringUtil.equalsIgnoreCase(irpSessionContext.getOperationLevel(), Util.Constants.ErrorCorrectionModule.Mileage))
                    {
                        _correctionVehicleDao.insert(corVehDto);
                    }
                    else if (Util.StringUtil.equalsIgnoreCase(irpSessionContext.getIrpFunction(), "EOD") && Util.StringUtil.equalsIgnoreCase(irpSessionContext.getOperationLevel(), Util.Constants.ErrorCorrectionModule.Fleet))
                    {
                        _correctionVehicleDao.insert(corVehDto);
                    }
                }

                // The registrant comes from the supplement's registrant id, and the next line
                // dereferences it without a null check.
                tempregistrantDto = _registrantDao.fetchRegistrantDetails(tempvehicleSupplementDto.getRegId());

                // As with the vehicle, an existing correction registrant for this uid and
                // registrant id means nothing further is written.
                irpErrorCorrectionDto.CorrectionRegistrantDto corRegDto = _correctionRegistrantDao.get(corUid, tempregistrantDto.getRegId());

                if (corRegDto == null)
                {
                    irpErrorCorrectionDto.CorrectionRegistrantDto corRegisDto = convertCorReg(tempregistrantDto, corUid, irpSessionContext);
                    // Under "AUD", the temporary authorization number is cleared and its three
                    // dates are set to DateTime.MinValue before the insert.
                    if (Util.StringUtil.equalsIgnoreCase(irpSessionContext.getIrpFunction(), "AUD"))
                    {
                        corRegisDto.TempAuthNbr = "";
                        corRegisDto.TempAuthIssueDate = DateTime.MinValue;
                        corRegisDto.TempAuthEffDt = DateTime.MinValue;
                        corRegisDto.TempAuthExpDt = DateTime.MinValue;
                        _correctionRegistrantDao.insertMcsIrCorRegDto(corRegisDto);
                    }
                    else if (Util.StringUtil.equalsIgnoreCase(irpSessionContext.getIrpFunction(), "EOD") && Util.StringUtil.equalsIgnoreCase(irpSessionContext.getOperationLevel(), Util.Constants.ErrorCorrectionModule.Mileage))
                    {
                        // Mileage-level "EOD" clears the cab card issue date and number instead;
                        // Fleet-level inserts the record unchanged, and any other combination
                        // inserts no registrant.
                        corRegisDto.CabCardIssueDate = DateTime.MinValue;
                        corRegisDto.CabCardNbr = String.Empty;
                        _correctionRegistrantDao.insertMcsIrCorRegDto(corRegisDto);
                    }
                    else if (Util.StringUtil.equalsIgnoreCase(irpSessionContext.getIrpFunction(), "EOD") && Util.StringUtil.equalsIgnoreCase(irpSessionContext.getOperationLevel(), Util.Constants.ErrorCorrectionModule.Fleet))
                    {
                        _correctionRegistrantDao.insertMcsIrCorRegDto(corRegisDto);
                    }
                }
            }
            catch (Exception e)
            {
                // The supplement is logged through its string form, and a new System.Exception is
                // thrown with the original as inner exception. Callers therefore see only the base
                // Exception type, with the original message appended to the prefix.
                Applogger.fatal("Exception while fetching AuditQueryService.insertIntoOri() - data=[tempvehicleSupplementDto=" + tempvehicleSupplementDto + "]", e);
                throw new System.Exception("Exception in AuditQueryService.insertIntoOri() -" + e.Message, e);
            }
        }
    }
}
