/*
 * Builds the request and reversal messages that report a vehicle's registration to a mainframe
 * service, and stamps allocated plates, stickers and remanufactured plates with registration
 * details. getRegistrationUpdateDto builds the forward update from the supplement, registrant,
 * vehicle, fleet and client records, and looks up earlier supplements or registrants when the
 * plate must come from a previous or transferred registration. getMnFrmRegUpdateBackOutDto then
 * builds the matching reversal from that update and the response to it. The update helpers change
 * the DTO they are given and return it, drawing user, timestamp, office and supplement values from
 * the instance's fields and session context.
 */
using IRPDataLayer.ErrorCorrection.Dao;
using System;
using Utility.Standard.Dto;
using IRPDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Service.IQuery;
using IRPServiceLayer.Standard.Service.ICommand;
using Utility.Standard.Util;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.GRATIS;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Dto.Errorcorrection;
using GenDataLayer.Standard.Dao;

namespace IRPServiceLayer.Standard.Util
{
    public partial class CredencialAssignment
    {
        /// <summary>
        /// Finds the inventory year for a plate type by stepping from the code table's base year in
        /// steps of its year interval, giving the last step that does not pass the fleet expiration
        /// year. Example: base 2018, interval 3, expiration 2023 steps 2018, 2021, 2024; 2024
        /// passes 2023, so 2021 is returned. An expiration of 2024 returns 2024. Returns 0 when the
        /// plate type has no row or its base year or interval is not positive.
        /// </summary>
        public short GetInventoryYear(string plateType, int fleetExpirationYear)
        {
            var cdInventoryDto = _iCodeTableQueryService.getCdInventoryDto("IRP", plateType);

            int inventoryYear = 0;
            if (cdInventoryDto != null && cdInventoryDto.YearInterval > 0 && cdInventoryDto.BaseYear > 0)
            {
                inventoryYear = cdInventoryDto.BaseYear;
                // When the base year is already at or past the expiration year the loop does not
                // run, and the check below still takes one interval off unless the two are equal.
                while (inventoryYear < fleetExpirationYear)
                {
                    inventoryYear = (short)(inventoryYear + cdInventoryDto.YearInterval);
                }
                if (inventoryYear != fleetExpirationYear)
                {
                    inventoryYear = inventoryYear - cdInventoryDto.YearInterval;
                }
            }
            return (short)inventoryYear;

        }



        /// <summary>
        /// Returns an empty update when tagService is blank, so callers get an object with no
        /// fields set instead of null. Otherwise it fills ids, weights, dates and plate details,
        /// picking the plate source according to the new-plate flag and the tag service code.
        /// </summary>
        private MnFrmRegistrationUpdate getRegistrationUpdateDto(VehicleSupplementDto vehicleSupplementDto,
            RegistrantDto registrantDto,
            VehicleDto vehicleDto,
            SupplementDto supplementDto,
            EntClientDto clientDto,
            string plateType,
            FleetDto fleetDto,
            string tagService,
            SessionContext context)
        {
            MnFrmRegistrationUpdate mnFrmRegUpdateDto = new MnFrmRegistrationUpdate();

            if (StringUtil.isNotBlank(tagService))
            {
                mnFrmRegUpdateDto.TAGSrvc = tagService;
                // Walk-in transactions are sent under the session's mainframe user id; every other
                // mailing method uses the configured mainframe user id.
                mnFrmRegUpdateDto.UserId = StringUtil.equalsIgnoreCase(supplementDto.MailF, Constants.MailingMethods.Walk_In) ? context.MainFrameUserId : Constants.UtilSettings.MainFrameUserId;
                mnFrmRegUpdateDto.CarrierCustId = clientDto.GratisCustomerId.ToString();
                mnFrmRegUpdateDto.OwnrCustId = registrantDto.GratisOwnerCustId.ToString();
                mnFrmRegUpdateDto.RegVehicleId = vehicleDto.getPhoenixVehId();
                mnFrmRegUpdateDto.PlateCtgryCode = plateType;
                // Licensed weight is worked out for this supplement and the registrant's weight
                // group in the base jurisdiction, rather than read from the vehicle record.
                mnFrmRegUpdateDto.LicWt = _iVehicleSupplementCommandSevice.getGVW(supplementDto.AccountNbr, supplementDto.FltNbr,
                    supplementDto.FltExpCcYy, supplementDto.FltExpMm, supplementDto.SuppNbr, registrantDto.WeightGroupNo,
                    Constants.UtilSettings.BaseJuris);
                mnFrmRegUpdateDto.NbrOfAxles = vehicleDto.Axles;
                mnFrmRegUpdateDto.EmptyLbsWt = vehicleDto.UnladenWeight;

                // For EOD and EOU supplements the correction record names the supplement being
                // corrected, and that supplement's effective date is sent instead of the
                // correcting one's.
                if (StringUtil.equalsIgnoreCaseOr(supplementDto.SuppTypeInd, "EOD", "EOU"))
                {
                    CorrectionDto correctionDto = _correctionDao.get(supplementDto.AccountNbr, supplementDto.FltNbr,
                             supplementDto.FltExpCcYy, supplementDto.FltExpMm, supplementDto.UId);
                    SupplementDto originalSuppDto = _supplementDao.searchSupplementsFor(supplementDto.AccountNbr, supplementDto.FltNbr,
                         supplementDto.FltExpCcYy, supplementDto.FltExpMm, correctionDto.SuppNo);
                    mnFrmRegUpdateDto.RegSttsEffctDate = originalSuppDto.SuppEffDate.ToString("yyyyMMdd");
                }
                else
                { 
                    mnFrmRegUpdateDto.RegSttsEffctDate = supplementDto.SuppEffDate.ToString("yyyyMMdd");
                }
                
                // Without a new plate, the vehicle keeps the plate already on its registrant, so
                // that plate is reported.
                if(!StringUtil.equalsIgnoreCase(vehicleSupplementDto.NewPlateF, "Y"))
                {
                    mnFrmRegUpdateDto.PlateNbr =
                        StringUtil.trimToEmpty(registrantDto.PlateNbr);
                    mnFrmRegUpdateDto.PlateYear =
                        StringUtil.trimToEmpty(registrantDto.PlateCcYy);
                }
                else
                {
                    // With a new plate under REP, AVH or REN, the plate reported is the one on the
                    // vehicle's previous registration. For any other tag service, plate number and
                    // year stay unset here unless the XFR branch below sets them.
                    if (StringUtil.equalsIgnoreCaseOr(tagService, "REP", "AVH", "REN"))
                    {
                        VehicleSupplementDto previousVehicleSupplementDto = null;
                        RegistrantDto previousRegistrantDto = null;
                        if (StringUtil.equalsIgnoreCaseOr(tagService, "REP", "AVH"))
                        {
                            // REP and AVH take the vehicle's supplement with the highest
                            // supplement number up to one less than the current one, using the
                            // instance's account, fleet and expiration fields.
                            previousVehicleSupplementDto = _vehicleSupplementDao.fetchVehicleSupplementDetailsWithMaxSuppNbr(accountNo, fltNo, fltExpCcYy, fltExpMm, (short)(vehicleSupplementDto.SuppNo - 1), vehicleSupplementDto.VehID);
                            previousRegistrantDto = _registrantDao.fetchRegistrantDetails(previousVehicleSupplementDto.RegId);
                        }
                        else if (StringUtil.equalsIgnoreCaseOr(tagService, "REN"))
                        {
                            // A renewal that adds a vehicle with an existing plate takes that
                            // plate's registrant from the fleet vehicle with the latest expiration
                            // for the plate in this account.
                            if (StringUtil.equalsIgnoreCase(vehicleSupplementDto.ExistingPlateF, "Y") &&
                                        StringUtil.equalsIgnoreCase(vehicleSupplementDto.SrvcTypeInd, "AVE"))
                            {
                                FleetVehicleDto previousfleetVehicleDto = _fleetVehicleDao.getMaximumExpirationFleetVehicleForGivenPlate(vehicleSupplementDto.AccountNo, vehicleSupplementDto.ExistingPlateNbr);
                                previousRegistrantDto = _registrantDao.fetchRegistrantDetails(previousfleetVehicleDto.RegId);
                            }
                            else
                            {
                                // Other renewals look up the same vehicle in the account's fleet
                                // for the previous year.
                                FleetDto prevFleetDto = _fleetDao.fetchFleetDtoPreviousYear(accountNo, fltNo, fltExpCcYy, fltExpMm);
                                previousVehicleSupplementDto = _vehicleSupplementDao.getVehicleSupplementDetailsPrevSupp(accountNo, fltNo, prevFleetDto.FltExpYear, prevFleetDto.FltExpMonth, vehicleSupplementDto.VehID);
                                previousRegistrantDto = _registrantDao.fetchRegistrantDetails(previousVehicleSupplementDto.RegId);
                            }
                        }

                        mnFrmRegUpdateDto.PlateNbr = StringUtil.trimToEmpty(previousRegistrantDto.PlateNbr);
                        mnFrmRegUpdateDto.PlateYear = StringUtil.trimToEmpty(previousRegistrantDto.PlateCcYy);
                        // The plate category is reassigned only when the previous plate type,
                        // trimmed, matches the requested plate type.
                        if (StringUtil.trimToEmpty(previousRegistrantDto.PlateType) == plateType)
                            mnFrmRegUpdateDto.PlateCtgryCode = StringUtil.trimToEmpty(previousRegistrantDto.PlateType);
                    }
                }
                // Transfers also report the vehicle the registration moves from. AFT reads the
                // supplement named by the transfer-from account, fleet, expiration and supplement
                // fields. AXT looks it up within the current fleet by service transaction id. AFF
                // uses the current supplement itself.
                if (StringUtil.equalsIgnoreCaseOr(tagService, "XFR"))
                {
                    VehicleSupplementDto xfrFromVehicleSupplementDto = null;
                    VehicleDto xfrFromVehicleDto = null;

                    if (StringUtil.equalsIgnoreCase(vehicleSupplementDto.SrvcTypeInd, "AFT"))
                    {
                        xfrFromVehicleSupplementDto = _vehicleSupplementDao.getVehicleSupplementDetails(vehicleSupplementDto.TfrFrmAcNbr,
                            vehicleSupplementDto.TfrFrmFleetNbr, vehicleSupplementDto.TfrFrmFleetCcYy, vehicleSupplementDto.TfrFrmFleetMm,
                            vehicleSupplementDto.TfrFrmSupNbr, vehicleSupplementDto.VehID);
                    }
                    else if (StringUtil.equalsIgnoreCase(vehicleSupplementDto.SrvcTypeInd, "AXT"))
                    {
                        xfrFromVehicleSupplementDto = _vehicleSupplementDao.getFromVehicleSupplementDetailsAXV(vehicleSupplementDto.AccountNo, vehicleSupplementDto.FleetNo,
                           vehicleSupplementDto.FltExpYr, vehicleSupplementDto.FltExpM, vehicleSupplementDto.SuppNo, vehicleSupplementDto.VehID, vehicleSupplementDto.SrvcTransId);
                    }
                    else if (StringUtil.equalsIgnoreCase(vehicleSupplementDto.SrvcTypeInd, "AFF"))
                    {
                        xfrFromVehicleSupplementDto = vehicleSupplementDto;
                    }

                    // With a new plate, the plate from the transfer source's registrant replaces
                    // any plate set above. AXF and unknown service types leave the source null and
                    // skip this.
                    if (xfrFromVehicleSupplementDto != null && StringUtil.equalsIgnoreCase(vehicleSupplementDto.NewPlateF, "Y"))
                    {
                        RegistrantDto xfrFromRegistrantDto = _registrantDao.fetchRegistrantDetails(xfrFromVehicleSupplementDto.RegId);
                        mnFrmRegUpdateDto.PlateNbr = xfrFromRegistrantDto.PlateNbr;
                        mnFrmRegUpdateDto.PlateYear = xfrFromRegistrantDto.PlateCcYy;
                    }

                    // For AXF the transfer-from id is the current vehicle's own id; otherwise it
                    // is the source supplement's vehicle, fetched by vehicle id and sequence
                    // number.
                    if (StringUtil.equalsIgnoreCase(vehicleSupplementDto.SrvcTypeInd, "AXF"))
                    {
                        mnFrmRegUpdateDto.XFRFromVehicleId = vehicleDto.getPhoenixVehId();
                    }
                    else if (xfrFromVehicleSupplementDto != null)
                    {
                        xfrFromVehicleDto = _vehicleDao.fetchVehicleDetails(xfrFromVehicleSupplementDto.VehID,
                            xfrFromVehicleSupplementDto.SeqNo);
                        mnFrmRegUpdateDto.XFRFromVehicleId = xfrFromVehicleDto.getPhoenixVehId();
                    }
                }

                // The DateTime constructor throws when the fleet's year, month and day do not form
                // a valid date. Dates in this message are sent as yyyyMMdd strings.
                DateTime fltExpDate = new DateTime(fleetDto.FltExpYear, fleetDto.FltExpMonth, fleetDto.FltExpDay);
                mnFrmRegUpdateDto.RegExprtnDate = fltExpDate.ToString("yyyyMMdd");
                // Walk-in is the only mailing method that marks the plate as physically handed
                // over.
                mnFrmRegUpdateDto.PhysiclPltInd = StringUtil.equalsIgnoreCase(supplementDto.MailF, Constants.MailingMethods.Walk_In) ? "Y" : "N";
                mnFrmRegUpdateDto.NewpltInd = vehicleSupplementDto.NewPlateF;
                mnFrmRegUpdateDto.newDecalInd = vehicleSupplementDto.NewStkrF;
            }

            return mnFrmRegUpdateDto;
        }

        /// <summary>
        /// Builds the reversal for a registration update already sent. It copies the forward
        /// message's fields and takes the transaction id, timestamp and any returned tag number and
        /// year from the response. Any exception is logged as fatal and rethrown wrapped, with the
        /// original kept as the inner exception.
        /// </summary>
        private MnFrmRegUpdateBackOutDto getMnFrmRegUpdateBackOutDto(SupplementDto supplementDto, VehicleSupplementDto vehicleSupplementDto,
            MnFrmRegistrationUpdate mnFrmRegUpdateDto, GRRegistrationUpdate RegUpdateDto, string vin)
        {
            MnFrmRegUpdateBackOutDto mnFrmRegUpdateBackOutDto = new MnFrmRegUpdateBackOutDto();

            try
            {
                mnFrmRegUpdateBackOutDto.SrvcTrnsctnId = RegUpdateDto.SrvcTrnsctnId;
                mnFrmRegUpdateBackOutDto.SrvcType = mnFrmRegUpdateDto.TAGSrvc;
                mnFrmRegUpdateBackOutDto.VehID = mnFrmRegUpdateDto.RegVehicleId;
                // The reversal's request timestamp is the response timestamp of the update being
                // reversed.
                mnFrmRegUpdateBackOutDto.RequestTs = RegUpdateDto.ResponseTS;
                mnFrmRegUpdateBackOutDto.VIN = StringUtil.trimToEmpty(vin);
                mnFrmRegUpdateBackOutDto.CarrierCustId = mnFrmRegUpdateDto.CarrierCustId;

                // Because && binds tighter than ||, this reads as (not RWC and CVF or CVN and no
                // new plate) or any CWT supplement. In those cases the vehicle's previous
                // supplement supplies the weights and axles to restore, and the original tag
                // service is kept.
                if (!StringUtil.equalsIgnoreCase(supplementDto.SuppTypeInd, "RWC") && StringUtil.equalsIgnoreCaseOr(vehicleSupplementDto.SrvcTypeInd, "CVF", "CVN")
                    && StringUtil.equalsIgnoreCase(mnFrmRegUpdateDto.NewpltInd, "N") || StringUtil.equalsIgnoreCase(supplementDto.SuppTypeInd, "CWT"))
                {
                    VehicleSupplementDto prevVehSupDto = _vehicleSupplementDao.prevVehSupDtoForVehiTransInquiry(vehicleSupplementDto.AccountNo,
                        vehicleSupplementDto.FleetNo, vehicleSupplementDto.FltExpYr, vehicleSupplementDto.FltExpM,
                        vehicleSupplementDto.VehID, (int)vehicleSupplementDto.SuppNo);

                    VehicleDto lastSuppVehDto = _vehicleDao.fetchVehicleDetails(prevVehSupDto.VehID, prevVehSupDto.SeqNo);
                    RegistrantDto lastSuppRegDto = _registrantDao.fetchRegistrantDetails(prevVehSupDto.RegId);
                    // Licensed weight is recalculated for the previous supplement with that
                    // supplement's registrant weight group, matching how the forward message
                    // worked it out for the current one.
                    int gvw = _iVehicleSupplementCommandSevice.getGVW(prevVehSupDto.AccountNo, prevVehSupDto.FleetNo,
                     prevVehSupDto.FltExpYr, prevVehSupDto.FltExpM, prevVehSupDto.SuppNo, lastSuppRegDto.WeightGroupNo, Constants.UtilSettings.BaseJuris);

                    mnFrmRegUpdateBackOutDto.EmptyLbsWt = lastSuppVehDto.UnladenWeight;
                    mnFrmRegUpdateBackOutDto.LicWt = gvw;
                    mnFrmRegUpdateBackOutDto.NbrOfAxles = lastSuppVehDto.Axles;
                    mnFrmRegUpdateBackOutDto.TAGSrvc = mnFrmRegUpdateDto.TAGSrvc;
                }
                else
                {
                    // Other cases reverse with a fixed service code: URS for DEV supplements and
                    // for AXF or AFF service types, CIR for all the rest. The weights and axles
                    // sent forward are sent back unchanged.
                    if ((StringUtil.equalsIgnoreCase(supplementDto.SuppTypeInd, "DEV") || StringUtil.equalsIgnoreCase(vehicleSupplementDto.SrvcTypeInd, "AXF")) || StringUtil.equalsIgnoreCase(vehicleSupplementDto.SrvcTypeInd, "AFF"))
                    {
                        mnFrmRegUpdateBackOutDto.TAGSrvc = "URS";
                    }
                    else
                    {
                        mnFrmRegUpdateBackOutDto.TAGSrvc = "CIR";
                    }

                    mnFrmRegUpdateBackOutDto.EmptyLbsWt = mnFrmRegUpdateDto.EmptyLbsWt;
                    mnFrmRegUpdateBackOutDto.LicWt = mnFrmRegUpdateDto.LicWt;
                    mnFrmRegUpdateBackOutDto.NbrOfAxles = mnFrmRegUpdateDto.NbrOfAxles;
                }

                mnFrmRegUpdateBackOutDto.PhysiclPltInd = mnFrmRegUpdateDto.PhysiclPltInd;
                mnFrmRegUpdateBackOutDto.EquipNbr = mnFrmRegUpdateDto.EquipNbr;
                mnFrmRegUpdateBackOutDto.newDecalInd = mnFrmRegUpdateDto.newDecalInd;
                mnFrmRegUpdateBackOutDto.NewpltInd = mnFrmRegUpdateDto.NewpltInd;
                mnFrmRegUpdateBackOutDto.OwnrCustId = mnFrmRegUpdateDto.OwnrCustId;
                // A tag number or year returned in the response overrides the plate sent in the
                // update, so the reversal names the plate the service recorded. Blank responses
                // fall back to the trimmed forward values.
                mnFrmRegUpdateBackOutDto.PlateNbr = StringUtil.isBlank(RegUpdateDto.TagNbr) ?
                    StringUtil.trimToEmpty(mnFrmRegUpdateDto.PlateNbr) : RegUpdateDto.TagNbr;
                mnFrmRegUpdateBackOutDto.PlateCtgryCode = mnFrmRegUpdateDto.PlateCtgryCode;
                mnFrmRegUpdateBackOutDto.PlateYear = StringUtil.isBlank(RegUpdateDto.TagYear) ? 
                    StringUtil.trimToEmpty(mnFrmRegUpdateDto.PlateYear) : RegUpdateDto.TagYear;
                mnFrmRegUpdateBackOutDto.RegExprtnDate = mnFrmRegUpdateDto.RegExprtnDate;
                mnFrmRegUpdateBackOutDto.RegStatusCode = mnFrmRegUpdateDto.RegStatusCode;
                mnFrmRegUpdateBackOutDto.RegVehicleId = mnFrmRegUpdateDto.RegVehicleId;
                mnFrmRegUpdateBackOutDto.VndrId = mnFrmRegUpdateDto.VndrId;
                mnFrmRegUpdateBackOutDto.XFRFromVehicleId = mnFrmRegUpdateDto.XFRFromVehicleId;
                mnFrmRegUpdateBackOutDto.UserId = mnFrmRegUpdateDto.UserId;
            }
            catch (Exception e)
            {
                logger.fatal("Exception in CredencialAssignment.getMnFrmRegUpdateBackOutDto(). Exception - " + e);
                throw new Exception("Exception in CredencialAssignment.getMnFrmRegUpdateBackOutDto(). Exception - " + e, e);
            }

            return mnFrmRegUpdateBackOutDto;
        }

        /// <summary>
        /// Ties an allocated inventory item to the vehicle's account, fleet, fleet expiration and
        /// unit number. The supplement number comes from the instance's supNo, not from the vehicle
        /// supplement. The item passed in is changed and returned.
        /// </summary>
        private McsInventoryDto updateAllocateInventory(McsInventoryDto allocatedPlate, VehicleSupplementDto vehicleSupplementDto,
         RegistrantDto registrantDto)
        {
            allocatedPlate.FlExpCcyy = vehicleSupplementDto.getFltExpCcYy();
            allocatedPlate.FlExpMm = vehicleSupplementDto.getFltExpMm();
            allocatedPlate.VehId = vehicleSupplementDto.getVehId();
            allocatedPlate.FlNbr = vehicleSupplementDto.getFleetNo();
            allocatedPlate.AccountNbr = vehicleSupplementDto.getAccountNo();
            allocatedPlate.SupNbr = supNo;
            allocatedPlate.UnitNbrInd = registrantDto.getUnitNo();

            return allocatedPlate;
        }

        /// <summary>
        /// Puts an allocated plate on the registrant: control number as plate number, product
        /// expiration year as plate year, and trimmed product type as plate type. It also stamps
        /// effective and issue dates, user and office.
        /// </summary>
        private RegistrantDto updateRegistrantDtoforPlate(McsInventoryDto allocatedPlate, RegistrantDto registrantDto)
        {
            registrantDto.setPlateNbr(allocatedPlate.ProdCntlNbr);
            registrantDto.setPlateCcYy(allocatedPlate.ProdExpCcyy.ToString());
            registrantDto.setPlateType(allocatedPlate.ProdType.Trim());
            registrantDto.setRegEffDt(timestamp);
            // The issue date keeps only the date part of the instance timestamp, while the
            // effective date keeps the full timestamp.
            registrantDto.setRegIssDt(timestamp.Date);
            // Plate sub type is copied only when the base jurisdiction is MO.
            if (StringUtil.equalsIgnoreCaseOr(Constants.UtilSettings.BaseJuris, "MO"))
            {
                registrantDto.PlateSubType = allocatedPlate.prodSubType;
            }
            registrantDto.setLastUpdUserId(userId);
            registrantDto.setLastUpdTs(timestamp);
            registrantDto.OfficeId = irpSessionContext.OfficeId;
            // When inventory expires per vehicle, the last fee year is the fleet expiration year
            // plus the plate type's year interval minus one. Example: 2024 with interval 3 gives
            // 2026, and interval 1 gives the expiration year itself. A non-positive interval
            // leaves the value unchanged.
            if (Constants.IsVehicleWiseInventoryExpired)
            {
                var baseYearInterval = _codeTableDao.getVehicleYearIntervalFromCdInventory(allocatedPlate.ProdType);
                if (baseYearInterval > 0)
                {
                    registrantDto.setTrlLstFeeCcYy((registrantDto.FlExpCcYy + (baseYearInterval - 1)).ToString());
                }
            }

            return registrantDto;
        }

        /// <summary>
        /// Same stamping as updateRegistrantDtoforPlate for a plate being remanufactured, except
        /// plate number, year and type stay as they are. The interval is looked up by the
        /// registrant's existing plate type.
        /// </summary>
        private RegistrantDto updateRegistrantDtoforRemanufacturePlate(RegistrantDto registrantDto)
        {
           
            registrantDto.setRegEffDt(timestamp);
            registrantDto.setRegIssDt(timestamp.Date);
            registrantDto.setLastUpdUserId(userId);
            registrantDto.setLastUpdTs(timestamp);
            registrantDto.OfficeId = irpSessionContext.OfficeId;
            if (Constants.IsVehicleWiseInventoryExpired)
            {
                var baseYearInterval = _codeTableDao.getVehicleYearIntervalFromCdInventory(registrantDto.PlateType);
                if (baseYearInterval > 0)
                {
                    registrantDto.setTrlLstFeeCcYy((registrantDto.FlExpCcYy + (baseYearInterval - 1)).ToString());
                }
            }

            return registrantDto;
        }

        /// <summary>
        /// Fills a remanufactured plate request from the registrant, fleet and vehicle. It starts
        /// as pending and not yet sent in a batch. Payment date is the current clock time, while
        /// create and last update stamps share the instance timestamp and user, so both audit pairs
        /// start out equal.
        /// </summary>
        private McsIrRemanufacturedPlateDto updateRemanufacturedPlateDto(McsIrRemanufacturedPlateDto mcsIrRemanufacturedPlate, RegistrantDto registrantDto, FleetDto fleetDto, VehicleDto vehicleDto)
        {
 
            mcsIrRemanufacturedPlate.AccountNbr = registrantDto.AccountNo;
            mcsIrRemanufacturedPlate.FlNbr = (int)fleetDto.FleetNbr;
            mcsIrRemanufacturedPlate.FlExpCcyy = (int)fleetDto.FltExpYear;
            mcsIrRemanufacturedPlate.FlExpMm = (int)fleetDto.FltExpMonth;
            mcsIrRemanufacturedPlate.SupNbr = (int)registrantDto.SupNo;
            mcsIrRemanufacturedPlate.VehId = registrantDto.VehicleID;
            mcsIrRemanufacturedPlate.SeqNbr = vehicleDto.SequenceNo;
            mcsIrRemanufacturedPlate.PaymentDate = DateTime.Now;
            mcsIrRemanufacturedPlate.Status = Constants.RemanufacturalStatusInd.PENDING;
            mcsIrRemanufacturedPlate.SentInBatch = "N";
            mcsIrRemanufacturedPlate.PlateNbr = registrantDto.PlateNbr;
            mcsIrRemanufacturedPlate.UnitNbr = registrantDto.UnitNo;
            mcsIrRemanufacturedPlate.RegistrantName = fleetDto.RegistrantName;
            mcsIrRemanufacturedPlate.FlDbaName = fleetDto.DBA;
            mcsIrRemanufacturedPlate.LastUpdUserid = userId;
            mcsIrRemanufacturedPlate.LastUpdTs = timestamp;
            mcsIrRemanufacturedPlate.CreateTs = timestamp;
            mcsIrRemanufacturedPlate.CreateUserid = userId;
            mcsIrRemanufacturedPlate.OfficeId = officeId;
            return mcsIrRemanufacturedPlate;
            
        }

        /// <summary>
        /// Puts an allocated sticker on the registrant. The sticker year is the session's fleet
        /// expiration year, not a year from the inventory item, and the sticker issue date is the
        /// current clock time rather than the instance timestamp.
        /// </summary>
        private RegistrantDto updateRegistrantDtoforSticker(McsInventoryDto allocatedSticker, RegistrantDto registrantDto)
        {
            registrantDto.setStkrNbr(allocatedSticker.ProdCntlNbr);
            registrantDto.setStkrCcYy(irpSessionContext.getFleetExpCcYy().ToString());
            registrantDto.StickerIssueDt = DateTime.Now;
            registrantDto.setRegEffDt(timestamp);
            registrantDto.setRegIssDt(timestamp.Date);
            registrantDto.setLastUpdUserId(userId);
            registrantDto.setLastUpdTs(timestamp);
            registrantDto.OfficeId = irpSessionContext.OfficeId;

            return registrantDto;
        }
    }
}
