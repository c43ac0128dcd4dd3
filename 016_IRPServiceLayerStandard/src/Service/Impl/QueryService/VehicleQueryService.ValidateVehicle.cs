/*
 * Validates a vehicle being added to or changed on a fleet supplement by running a long series of
 * independent checks and collecting every failure into one AppErrors result, rather than stopping
 * at the first. The inputs are the vehicle, registrant and vehicle-supplement DTOs plus the
 * session context. The checks query several DAOs (fleet, registrant, vehicle, vehicle supplement,
 * fleet vehicle, weight group and supplement), an outbound connector for the existing plate, the
 * vehicle supplement query service's matrix edit and the carrier safety query. The session's IRP
 * function code and vehicle-supplement code, together with updateFlag, decide which checks run.
 * The vehicle found by the entered VIN is looked up once and shared by many later checks. Any
 * exception is logged and rethrown wrapped with the method name, and the errors collected up to
 * that point are discarded.
 */
using IRPDataLayer.Standard.Dao;
using IRPServiceLayer.Standard.Service.IQuery;
using IRPUICOutbound.Standard.Service.IQuery;
using System;
using System.Collections.Generic;
using System.Resources;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Dto.UIC;
using Utility.Standard.Dto.UIC.LCS;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using static Utility.Standard.Dto.IRP.RegistrantDto;

namespace IRPServiceLayer.Standard.Service.Impl.QueryService
{
    public partial class VehicleQueryService : IVehicleQueryService
    {
        /// <summary>
        /// this method will validate a vehicle.
        /// </summary>
        /// <param name="vehicleDto">the VehicleDto contains fields to be validate.</param>
        /// <param name="registrantDto"></param>
        /// <param name="vehicleSupplementDto"></param>
        /// <param name="irpSessionContext"></param>
        /// <param name="path"></param>
        /// <param name="updateFlag"></param>
        /// <returns>AppErrors contains the results of the validation</returns>
        /// <exception cref="Exception"> when an error occurs</exception>
        public AppErrors validate(VehicleDto vehicleDto, RegistrantDto registrantDto, VehicleSupplementDto vehicleSupplementDto, SessionContext irpSessionContext, String updateFlag, String path)
        {
            logger.debug("Entering VehicleQueryService.validate()");

            // Each check appends to this collection and none returns early, so one call can report
            // many problems; an empty collection at the end means every check passed.
            AppErrors appErrors = new AppErrors();

            // Every check runs inside this block, so a failing DAO or connector call, a bad cast
            // or a failed number conversion ends the whole validation through the catch below.
            try
            {
                // The fleet is read once from the supplement's account, fleet number and
                // expiration year and month. It is used later by the existing-plate expiration
                // check, the RIN comparison, the commodity-class rule and the
                // earliest-effective-date rule.
                FleetDto fleetDto = _fleetDao.fetchFleet(vehicleSupplementDto.getAccountNo(),
                vehicleSupplementDto.getFleetNo(), vehicleSupplementDto.getFltExpCcYy(), vehicleSupplementDto.getFltExpMm());

                // This check is skipped for function AXV and when the registrant has no plate. The
                // DAO gets the account, the entered VIN, the trimmed plate and the registrant's
                // expiration. Only the first row found is reported, and its account, fleet,
                // expiration year and unit number fill the GEN1344 message.
                if (!StringUtil.equalsIgnoreCase(irpSessionContext.IrpFunction, "AXV") && !StringUtil.isBlank(registrantDto.PlateNbr))
                {
                    List<VehicleSelectionDto> vehicleSelectionDtoList = _registrantDao.getActiveVehiclesForSamePlate(registrantDto.AccountNo, vehicleDto.VIN, registrantDto.PlateNbr.Trim(), registrantDto.FlExpCcYy, registrantDto.FltExpMm);
                    if (vehicleSelectionDtoList.Count > 0)
                        appErrors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.GEN1344, new String[]{vehicleSelectionDtoList[0].AccountNo.ToString(), vehicleSelectionDtoList[0].FleetNo.ToString(),
                                vehicleSelectionDtoList[0].FltExpYear.ToString(), vehicleSelectionDtoList[0].UnitNo.ToString(),}));
                }

                // This runs only when updateFlag is "Y", in any letter case. The lookup is by
                // trimmed VIN together with the current supplement number, and the first row's
                // supplement number is put into IRPVEH160. The non-update path at the later check
                // makes the same kind of lookup by vehicle id instead.
                if (StringUtil.equalsIgnoreCase(updateFlag, "Y"))
                {
                    List<VehicleSupplementDto> listVehicleSupplement =
                    _vehicleSupplementDao.vehicleExistsInFutureSupplement(vehicleSupplementDto.getAccountNo(),
                                    vehicleSupplementDto.getFleetNo(),
                                    vehicleSupplementDto.getFltExpCcYy(),
                                    vehicleSupplementDto.getFltExpMm(), vehicleSupplementDto.getSupNo(), StringUtil.trimToEmpty(vehicleDto.getVin()));
                    if (listVehicleSupplement.Count > 0)
                    {
                        appErrors.addAppError(new AppError(string.Format(UtilSettings.ErrorMessages(ErrorMessages.IRPVEH160), listVehicleSupplement[0].getSupNo())));
                    }
                }

                // This compares the entered plate with the plates of the other vehicles on the
                // same supplement. It requires a non-blank plate and a function other than AXV.
                if (registrantDto.getPlateNbr() != null && !registrantDto.getPlateNbr().Trim().Equals(""))
                {
                    if (!StringUtil.equalsIgnoreCase(irpSessionContext.getIrpFunction(), "AXV"))
                    {
                        VehicleSupplementDto[] vehSupDto = _vehicleSupplementDao.fetchVehicleSuppDetails(vehicleSupplementDto.getAccountNo(),
                            vehicleSupplementDto.getFleetNo(),
                            vehicleSupplementDto.getFltExpCcYy(),
                            vehicleSupplementDto.getFltExpMm(),
                            vehicleSupplementDto.getSupNo());
                        // Each supplement row costs two more queries, one for its registrant and
                        // one for its vehicle, so the cost grows with the number of vehicles on
                        // the supplement.
                        for (int i = 0; i < vehSupDto.Length; i++)
                        {
                            RegistrantDto registrantDaoDto = _registrantDao.fetchRegistrantDetails(vehSupDto[i].getRegId());
                            VehicleDto vehDto = _vehicleDao.fetchVehicleDetails(vehSupDto[i].getVehId(), vehSupDto[i].getSeqNo());
                            // Rows whose registrant is missing or has a blank plate are ignored.
                            if (registrantDaoDto != null && registrantDaoDto.getPlateNbr() != null && !registrantDaoDto.getPlateNbr().Trim().Equals(""))
                            {
                                // A clash needs three things: a different trimmed VIN, an
                                // identical trimmed plate and a service type other than DEV. For
                                // example, an entered plate "X1 " against a stored "X1" on a
                                // vehicle with another VIN matches after trimming. The plate
                                // comparison is exact, so "x1" would not match "X1".
                                if (!StringUtil.trimToEmpty(vehicleDto.getVin()).Equals(vehDto.getVin().Trim()) && registrantDto.getPlateNbr().Trim().Equals(registrantDaoDto.getPlateNbr().Trim())
                                    && !StringUtil.equalsIgnoreCase(vehSupDto[i].getSrvcTypeInd(), "DEV"))
                                {
                                    AppError appError = new AppError(UtilSettings.ErrorMessages(ErrorMessages.IRPVEH155));
                                    appErrors.addAppError(appError);
                                    // The loop stops at the first clash, so IRPVEH155 is added at
                                    // most once even when several vehicles share the plate.
                                    break;
                                }
                            }
                        }

                    }
                }

                /*
                *  Model Year
                */
                if ((vehicleDto.getModelCcYy()).Equals("0000"))
                {
                    // A model year of "0000" is reported against the modelCcYy field. The upper
                    // bound on model year is checked separately further down.
                    AppError appError = new AppError("modelCcYy", "errors.invalid", UtilSettings.ErrorMessages(ErrorMessages.IRPVEH049), "IRPVH:00001");
                    appErrors.addAppError(appError);
                }

                // A zero purchase price gets one message and a price above 1,000,000 gets another.
                // Exactly 1,000,000 passes both tests.
                if (registrantDto.PurchaseMCad == 0.0M)//(v1.1)
                {
                    AppError appError = new AppError("", UtilSettings.ErrorMessages(ErrorMessages.IRPVEH051), "");
                    appErrors.addAppError(appError);
                }
                else if (registrantDto.PurchaseMCad > 1000000)
                {
                    appErrors.addAppError(new AppError(UtilSettings.ErrorMessages(ErrorMessages.IRPVEH237), false));
                }

                // Factory price follows the same two-sided rule as purchase price, with its own
                // messages IRPVEH052 and IRPVEH236.
                if (registrantDto.getFactoryPrice() == 0.0M)//(v1.1)
                {
                    AppError appError = new AppError("", UtilSettings.ErrorMessages(ErrorMessages.IRPVEH052), "");
                    appErrors.addAppError(appError);
                }
                else if (registrantDto.getFactoryPrice() > 1000000)//(v1.1)
                {
                    appErrors.addAppError(new AppError(UtilSettings.ErrorMessages(ErrorMessages.IRPVEH236), false));
                }

                String bodyStyleIndValue = vehicleDto.getBodyStyleInd();

                // A body style of "0" is reported as a missing required value on the bodyStyleInd
                // field.
                if (StringUtil.equalsIgnoreCase(bodyStyleIndValue, "0"))
                {
                    AppError appError = new AppError("bodyStyleInd", "errors.required", UtilSettings.ErrorMessages(ErrorMessages.IRPVEH053), "IRPVH:00001");
                    appErrors.addAppError(appError);
                }

                // The current supplement is read once here. It feeds the state check, the
                // effective-month check and the expiration comparisons inside the unit-use and
                // active-vehicle checks further down.
                SupplementDto supplementDto = _supplementDao.getSupplement(vehicleSupplementDto.getAccountNo(),
                                vehicleSupplementDto.getFleetNo(),
                                vehicleSupplementDto.getFltExpCcYy(),
                                vehicleSupplementDto.getFltExpMm(),
                                vehicleSupplementDto.getSupNo());

                // Any supplement state other than "O", in any letter case, adds IRPVEH181.
                if (!StringUtil.equalsIgnoreCase(supplementDto.getSuppStateInd(), "O"))
                {
                    appErrors.addAppError(UtilSettings.ErrorMessages(ErrorMessages.IRPVEH181));
                }
                // Only the month and the year must agree, so any two days in the same calendar
                // month pass. The last day of one month against the first day of the next fails.
                // The message repeats the fee-computation label looked up from FeeCompIndValue and
                // shows the supplement date as a full month name and year.
                if (vehicleSupplementDto.getVehSupEffDt().Month != supplementDto.getSuppEffDate().Month
                    || vehicleSupplementDto.getVehSupEffDt().Year != supplementDto.getSuppEffDate().Year)
                {
                    appErrors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.IRPVEH285, new string[] {
                            Constants.FeeCompIndValue[vehicleSupplementDto.getFeeCompInd()],
                            supplementDto.getSuppEffDate().ToString("MMMM yyyy"),
                            Constants.FeeCompIndValue[vehicleSupplementDto.getFeeCompInd()],}));
                }

                // Only a purchase date strictly after today's date fails. A purchase dated today
                // passes.
                if (registrantDto.getPurDt().CompareTo(DateTime.Now.Date) > 0)
                {
                    AppError appError = new AppError("", "", UtilSettings.ErrorMessages(ErrorMessages.IRPVEH055), "");
                    appErrors.addAppError(appError);
                }

                // A model/make value that is blank after trimming adds IRPVEH100.
                if (vehicleDto.getModelMakeInd().Trim() == "")
                {
                    appErrors.addAppError(new AppError(UtilSettings.ErrorMessages(ErrorMessages.IRPVEH100)));
                }

                // The existing vehicle is looked up by trimmed VIN before the blank-VIN check and
                // is null when no vehicle has that VIN. Many later checks run only when it is
                // found, and the CVF/CVN branch raises an exception when it is not.
                VehicleDto oldVehicleDto = _vehicleDao.getVehicleDetails(StringUtil.trimToEmpty(vehicleDto.getVin()));

                // A blank VIN is reported here, and the unit-in-use check runs only when a VIN is
                // present.
                if (StringUtil.isBlank(vehicleDto.getVin()))
                {
                    AppError appError = new AppError("vin", "errors.required", UtilSettings.ErrorMessages(ErrorMessages.IRPVEH057), "IRPVH:00006");
                    appErrors.addAppError(appError);
                }
                else
                {
                    //Check for Unique Unit No
                    if (isHaveToCheck(updateFlag, irpSessionContext.getIrpFunction(), irpSessionContext.getVehSupp()))
                    {
                        // This reads every fleet-vehicle row for the account, expiration year and
                        // month and existing vehicle id, looking for one that still counts as in
                        // use.
                        if (oldVehicleDto != null)
                        {
                            FleetVehicleDto[] fleetVehDto = _fleetVehicleDao.find(vehicleSupplementDto.getAccountNo(), vehicleSupplementDto.getFltExpCcYy(), vehicleSupplementDto.getFltExpMm(), oldVehicleDto.getVehId());

                            for (int i = 0; i < fleetVehDto.Length; i++)
                            {

                                // Only rows with status "A" are considered. Null entries in the
                                // returned array are skipped.
                                if (fleetVehDto[i] != null && StringUtil.equalsIgnoreCase(fleetVehDto[i].getVehStsInd(), "A"))
                                {
                                    // The fleet expiration is taken as the last day of the
                                    // expiration month. For example, expiration month 2 of a
                                    // non-leap year gives day 28.
                                    DateTime expiredDate = new DateTime(fleetVehDto[i].FltExpCcYy, fleetVehDto[i].FltExpMm, DateTime.DaysInMonth(fleetVehDto[i].FltExpCcYy, fleetVehDto[i].FltExpMm));
                                    // An active row is ignored only when its expiration falls
                                    // before both today and the supplement's effective date. If it
                                    // is on or after either one, the vehicle counts as in use.
                                    if (expiredDate.CompareTo(DateTime.Today) < 0 && expiredDate.CompareTo(supplementDto.SuppEffDate) < 0)
                                        continue;

                                    AppError appError = new AppError("vin", "vehicle.GetBaseException().used", UtilSettings.ErrorMessages(ErrorMessages.IRPVEH058), "IRPVH:00006");
                                    appErrors.addAppError(appError);
                                    // The first in-use row adds IRPVEH058 and ends the loop, so
                                    // the error appears at most once.
                                    break;
                                }
                            }
                        }
                    }
                }

                // This runs for functions CVF and CVN, and for CMB when the vehicle-supplement
                // code is CVF. In these cases the vehicle must already exist; otherwise the
                // exception further down is raised.
                if (StringUtil.equalsIgnoreCaseOr(irpSessionContext.getIrpFunction(), new String[] { "CVF", "CVN" })
                || (StringUtil.equalsIgnoreCase(irpSessionContext.getIrpFunction(), "CMB") && StringUtil.equalsIgnoreCase(irpSessionContext.getVehSupp(), "CVF")))
                {
                    if (oldVehicleDto != null)
                    {
                        // This fetches the vehicle's supplement row with the highest supplement
                        // number in the session's current fleet and expiration.
                        VehicleSupplementDto latestVehicleSupplementDto = _vehicleSupplementDao.fetchVehicleSupplementWithMaxSupNbr(Convert.ToInt32(irpSessionContext.getAccountNumber()),
                            irpSessionContext.getFleetNumber(),
                            irpSessionContext.getFleetExpCcYy(),
                            irpSessionContext.getFleetExpMm(),
                            oldVehicleDto.getVehId());
                        // latestVehicleSupplementDto may be null when the vehicle has no supplement
                        // in this fleet, so each use of it is guarded.
                        RegistrantDto old_registrantDto = latestVehicleSupplementDto == null ? null : _registrantDao.fetchRegistrantDetails(latestVehicleSupplementDto.getRegId());
                        WeightGroupDto old_WeightGroupDto = latestVehicleSupplementDto == null ? null : _weightGroupDao.fetchWeightGroup(latestVehicleSupplementDto.getAccountNo(), latestVehicleSupplementDto.getFleetNo(), old_registrantDto.getWgtGrpNo(), latestVehicleSupplementDto.getFltExpCcYy(), latestVehicleSupplementDto.getFltExpMm(), latestVehicleSupplementDto.getSupNo());
                        WeightGroupDto new_WeightGroupDto = _weightGroupDao.fetchWeightGroup(Convert.ToInt32(irpSessionContext.getAccountNumber()), irpSessionContext.getFleetNumber(), registrantDto.getWgtGrpNo(), irpSessionContext.getFleetExpCcYy(), irpSessionContext.getFleetExpMm(),
                            irpSessionContext.getSupplementNbr());
                        if (latestVehicleSupplementDto != null)
                        {
                            // The new effective date may equal the latest existing one but must
                            // not be earlier. IRPSUPP43 shows the latest date as formatted by
                            // StringUtil.DateToString.
                            if (vehicleSupplementDto.getVehSupEffDt() < latestVehicleSupplementDto.getVehSupEffDt())
                            {
                                appErrors.addAppError(new AppError(string.Format(UtilSettings.ErrorMessages(ErrorMessages.IRPSUPP43), StringUtil.DateToString(latestVehicleSupplementDto.getVehSupEffDt()))));
                            }
                        }
                        // A prior registrant that is suspended or transferred adds IRPVEH146
                        // against the vinOld field.
                        if (old_registrantDto != null && StringUtil.equalsIgnoreCaseOr(old_registrantDto.getRegSttsCd(), new String[] { RegistrationStatus.SUSPENDED, RegistrationStatus.TRANSFERRED }))
                        {
                            AppError appError = new AppError("vinOld", "vehicle.error.unitVinTag", UtilSettings.ErrorMessages(ErrorMessages.IRPVEH146), "IRPVH:00010");
                            appErrors.addAppError(appError);
                        }
                    }
                    if (oldVehicleDto == null)
                    {
                        // This exception is caught by the outer handler and rewrapped, so the
                        // caller gets "Exception in VehicleQueryService.validate():Vehicle does
                        // not exists." and no AppErrors.
                        throw new Exception("Vehicle does not exists.");
                    }
                }

                // For function XFF, the vehicle's latest supplement is looked up in the session's
                // old fleet number and old expiration, not in the current one.
                if (StringUtil.equalsIgnoreCaseOr(irpSessionContext.getIrpFunction(), new String[] { "XFF" }))
                {
                    if (oldVehicleDto != null)
                    {
                        VehicleSupplementDto latestVehicleSupplementDto = _vehicleSupplementDao.fetchVehicleSupplementWithMaxSupNbr(Convert.ToInt32(irpSessionContext.getAccountNumber()),
                            irpSessionContext.getOldFleetNumber(),
                            irpSessionContext.getOldFleetExpCcYy(),
                            irpSessionContext.getOldFleetExpMm(),
                            oldVehicleDto.getVehId());
                        RegistrantDto old_registrantDto = _registrantDao.fetchRegistrantDetails(latestVehicleSupplementDto.getRegId());
                        WeightGroupDto old_WeightGroupDto = _weightGroupDao.fetchWeightGroup(Convert.ToInt32(irpSessionContext.getAccountNumber()), latestVehicleSupplementDto.getFleetNo(),
                            old_registrantDto.getWgtGrpNo(), latestVehicleSupplementDto.getFltExpCcYy(),
                            latestVehicleSupplementDto.getFltExpMm(), latestVehicleSupplementDto.getSupNo());
                        WeightGroupDto new_WeightGroupDto = _weightGroupDao.fetchWeightGroup(vehicleSupplementDto.getAccountNo(), vehicleSupplementDto.getFleetNo(),
                            registrantDto.getWgtGrpNo(), vehicleSupplementDto.getFltExpCcYy(),
                            vehicleSupplementDto.getFltExpMm(), vehicleSupplementDto.getSupNo());
                        // The same suspended-or-transferred status rule as the CVF/CVN branch
                        // applies, here to the registrant of the old-fleet supplement.
                        if (StringUtil.equalsIgnoreCaseOr(old_registrantDto.getRegSttsCd(), new String[] { RegistrationStatus.SUSPENDED, RegistrationStatus.TRANSFERRED }))
                        {
                            AppError appError = new AppError("vinOld", "vehicle.error.unitVinTag", UtilSettings.ErrorMessages(ErrorMessages.IRPVEH146), "IRPVH:00010");
                            appErrors.addAppError(appError);
                        }

                        // When an existing plate is being used and it equals the old registrant's
                        // plate, ignoring letter case, IRPVEH490 is added.
                        if (vehicleSupplementDto.ExistingPlateF == "Y")
                        {
                            if (StringUtil.equalsIgnoreCase(old_registrantDto.PlateNbr, vehicleSupplementDto.ExistingPlateNbr))
                            {
                                appErrors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.IRPVEH490));
                            }
                        }

                        // The old fleet expiration is compared with the new one, year first and
                        // month only on a tie. Old year Y month 6 against new year Y month 3
                        // counts as later. In that case a new-plate flag other than "Y" adds
                        // IRPVEH300, with the new and old year and month.
                        if ((irpSessionContext.getOldFleetExpCcYy() > irpSessionContext.getFleetExpCcYy())
                            || (irpSessionContext.getOldFleetExpCcYy() == irpSessionContext.getFleetExpCcYy()
                            && irpSessionContext.getOldFleetExpMm() > irpSessionContext.getFleetExpMm()))
                        {
                            if (!StringUtil.equalsIgnoreCase(vehicleSupplementDto.NewPlateF, "Y"))
                            {
                                appErrors.addAppError(string.Format(UtilSettings.ErrorMessages(ErrorMessages.IRPVEH300), irpSessionContext.getFleetExpCcYy(), irpSessionContext.getFleetExpMm(), irpSessionContext.getOldFleetExpCcYy(), irpSessionContext.getOldFleetExpMm()));
                            }
                        }
                    }
                }

                // This runs only when the base jurisdiction setting is "ID" and an existing plate
                // flag of "Y" comes with a non-blank plate number.
                if (StringUtil.equalsIgnoreCase(UtilSettings.BaseJuris, "ID"))
                {
                    if (StringUtil.equalsIgnoreCase(vehicleSupplementDto.ExistingPlateF, "Y")
                        && StringUtil.isNotBlank(vehicleSupplementDto.ExistingPlateNbr))
                    {
                        // For RWC with vehicle-supplement code AVE, the plate's fleet vehicle with
                        // the latest expiration in this account is checked first. The
                        // active-registration lookup is the fallback when none is found.
                        if (StringUtil.equalsIgnoreCase(irpSessionContext.getIrpFunction(), "RWC") && StringUtil.equalsIgnoreCase(irpSessionContext.getVehSupp(), "AVE"))
                        {
                            FleetVehicleDto tempFleetVehDto = _fleetVehicleDao.getMaximumExpirationFleetVehicleForGivenPlate(vehicleSupplementDto.AccountNo, vehicleSupplementDto.ExistingPlateNbr);
                            if (tempFleetVehDto != null)
                            {
                                // The fleet must take effect in or after the plate's expiration
                                // month. An effective year Y month 5 against an expiration of year
                                // Y month 5 passes, because the month test is >=. An expiration of
                                // year Y month 6 adds IRPVEH391.
                                if (!((StringUtil.ConvertToInt(fleetDto.FltEffDate.ToString("yyyy")) > tempFleetVehDto.FltExpCcYy) || (StringUtil.ConvertToInt(fleetDto.FltEffDate.ToString("yyyy")) == tempFleetVehDto.FltExpCcYy && StringUtil.ConvertToInt(fleetDto.FltEffDate.ToString("MM")) >= tempFleetVehDto.FltExpMm)))
                                {
                                    appErrors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.IRPVEH391, new String[] { tempFleetVehDto.AccountNo.ToString(), tempFleetVehDto.FltNbr.ToString(), tempFleetVehDto.FltExpCcYy.ToString(), }));
                                }
                            }
                            else
                            {
                                // When no fleet vehicle holds the plate, there must be at least
                                // one active registration for it, or IRPVEH472 is added.
                                List<RegistrantDto> registrantDtos = _registrantDao.getActiveRegVehDTObyPlateno(vehicleSupplementDto.ExistingPlateNbr, null);
                                if (registrantDtos.Count == 0)
                                {
                                    appErrors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.IRPVEH472));
                                }
                            }
                        }
                        else
                        {
                            // For every other function, the only rule is that the plate has at
                            // least one active registration.
                            List<RegistrantDto> registrantDtos = _registrantDao.getActiveRegVehDTObyPlateno(vehicleSupplementDto.ExistingPlateNbr, null);
                            if (registrantDtos.Count == 0)
                            {
                                appErrors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.IRPVEH472));
                            }
                        }

                    }
                }

                // Whenever an existing plate is given, it is also looked up through the connector
                // with a plate-only search. This is independent of the jurisdiction setting.
                if (StringUtil.equalsIgnoreCase(vehicleSupplementDto.ExistingPlateF, "Y")
                    && StringUtil.isNotBlank(vehicleSupplementDto.ExistingPlateNbr))
                {
                    UICInput uicInput = null;
                    UICOutput uicOutput = null;
                    LcsGetVehicleRegInfoRequest lcsGetVehicleRegInfoRequest = new LcsGetVehicleRegInfoRequest() { plate = vehicleSupplementDto.ExistingPlateNbr, vin = null, systemVin = 0, searchCriteria = "PlateNbr", };
                    uicInput = new UICInput()
                    {
                        ParameterDto = lcsGetVehicleRegInfoRequest,
                        InterfaceName = "VELLENOService",
                        UNAME = irpSessionContext.UserId,
                        OperationName = "GetVehicleRegInfo"
                    };

                    // A null connector result adds nothing, so the plate passes this check
                    // unverified.
                    uicOutput = _iUICConnectorQueryService.execute(uicInput, irpSessionContext);
                    if (uicOutput != null)
                    {
                        // The response is cast directly. A response of another type would throw
                        // InvalidCastException, which ends validation through the outer catch.
                        LcsVehicleDto lcsVehicleDto = (LcsVehicleDto)uicOutput.ResponseDto;
                        if (lcsVehicleDto == null)
                        {
                            // With no vehicle in the response, the connector's own errors are
                            // merged first and then IRPVEH292 names the plate.
                            appErrors.addAppErrors(uicOutput.AppErrors);
                            appErrors.addAppError(string.Format(UtilSettings.ErrorMessages(ErrorMessages.IRPVEH292), vehicleSupplementDto.ExistingPlateNbr));
                        }
                        else
                        {
                            // The plate's RIN must equal the fleet's RIN. IRPVEH293 shows the
                            // plate's RIN first and the fleet's second.
                            if (fleetDto.FlFleetRin != lcsVehicleDto.LcsPlateInfo.Rin)
                            {
                                appErrors.addAppError(string.Format(UtilSettings.ErrorMessages(ErrorMessages.IRPVEH293), lcsVehicleDto.LcsPlateInfo.Rin, fleetDto.FlFleetRin));
                            }
                        }
                    }
                }

                if (vehicleDto.getVin() != null && vehicleDto.getVin().Trim() != "")
                {
                    // This asks whether the VIN is registered under another account for the year
                    // and month of the vehicle's effective date.
                    FleetVehicleDto fleetVehicleDto1 = _fleetVehicleDao
                    .vehicleRegisteredInAnotherAccount(vehicleSupplementDto.getAccountNo(), vehicleDto.getVin(), vehicleSupplementDto.getVehSupEffDt().Year, vehicleSupplementDto.getVehSupEffDt().Month);

                    if (fleetVehicleDto1 != null)
                    {
                        // The other account, fleet and expiration year are put into IRPVEH140.
                        appErrors.addAppError(new AppError(string.Format(UtilSettings.ErrorMessages(ErrorMessages.IRPVEH140), vehicleDto.getVin(), fleetVehicleDto1.getAccountNo().ToString(), fleetVehicleDto1.getFltNbr().ToString(), fleetVehicleDto1.getFltExpCcYy().ToString()), false));
                        RegistrantDto registrantDto1 = _registrantDao.fetchRegistrantDetails(fleetVehicleDto1.RegId);
                        if (registrantDto1 != null)
                        {
                            if (registrantDto1.RegStsCd == "SUS")
                            {
                                // A registrant with status "SUS" adds IRPVEH221. The fleet is
                                // padded to three digits and the month to two, so fleet 7 and
                                // month 3 print as "007" and "03".
                                appErrors.addAppError(new AppError(string.Format(UtilSettings.ErrorMessages(ErrorMessages.IRPVEH221), vehicleDto.getVin(), registrantDto1.getAccountNo().ToString(), registrantDto1.getFleetNo().ToString("000"), registrantDto1.getFltExpCcYy().ToString(), registrantDto1.getFltExpMm().ToString("00")), false));
                            }
                        }
                    }

                }
                // An unladen weight below 1 is rejected outright. Otherwise the weight is compared
                // with the maximum gross weight of the registrant's weight group.
                if ((vehicleDto.getUnladenWgt() < 1) || (vehicleDto.getUnladenWgt() > int.MaxValue))
                {
                    AppError appError = new AppError("unladenWgt", "vehicle.GetBaseException().invalidUnlanedWgt", UtilSettings.ErrorMessages(ErrorMessages.IRPVEH060), "IRPVH:00008");
                    appErrors.addAppError(appError);
                }
                else
                {
                    WeightGroupDto weightGroupDto = _weightGroupDao.fetchMaxWeightGroup(registrantDto.getAccountNo(), registrantDto.getFleetNo(), registrantDto.getWgtGrpNo(), registrantDto.getFltExpCcYy(),
                                                                                registrantDto.getFltExpMm(), registrantDto.getSupNo());

                    // When no weight group is found the limit stays -1, so any weight of 1 or more
                    // exceeds it and adds IRPVEH061.
                    int maxGrossWgtKgs = -1;
                    if (weightGroupDto != null)
                        maxGrossWgtKgs = Constants.checkWgtInKgs ? weightGroupDto.MaxGrossWgtKgs : weightGroupDto.MaxGrossWgtQ;

                    // The limit is inclusive. A weight of 12000 against a maximum of 10000 fails,
                    // and a weight equal to the maximum passes.
                    if (vehicleDto.getUnladenWgt() > maxGrossWgtKgs)
                    {
                        AppError appError = new AppError("unladenWgt", "vehicle.GetBaseException().invalidUnlanedWeight", UtilSettings.ErrorMessages(ErrorMessages.IRPVEH061), "IRPVH:00009");
                        appErrors.addAppError(appError);
                    }
                }

                // For the listed functions, the matrix edit is given the existing vehicle id, or
                // -1 when the VIN is new, plus the weight group. Every error it returns is merged.
                if (StringUtil.equalsIgnoreCaseOr(irpSessionContext.getIrpFunction(), new String[] { "AVE", "AXV", "CVF", "CVN", "XFF", "CMB" }))
                {
                    int tempVehicleId = -1;

                    if (oldVehicleDto != null)
                        tempVehicleId = oldVehicleDto.getVehId();

                    appErrors.addAppErrors(_iVehicleSupplementQueryService.editMatrix(irpSessionContext, tempVehicleId, registrantDto.getWgtGrpNo()));
                }

                // This applies only outside updates, for functions AAC, AFL, AVE and AXV, and only
                // for a vehicle already on file.
                if (!StringUtil.equalsIgnoreCase(updateFlag, "Y") && StringUtil.equalsIgnoreCaseOr(irpSessionContext.getIrpFunction(), new String[] { "AAC", "AFL", "AVE", "AXV" }))
                {
                    if (oldVehicleDto != null)
                    {
                        List<FleetVehicleDto> fleetVehicleDto2 = _fleetVehicleDao.fetchActiveVehiclesInYear(vehicleSupplementDto.getAccountNo(),
                            Convert.ToInt16(vehicleSupplementDto.getVehSupEffDt().Year),
                            Convert.ToInt16(vehicleSupplementDto.getVehSupEffDt().Month),
                            oldVehicleDto.getVehId());

                        // Only the first active row returned is examined.
                        if (fleetVehicleDto2.Count > 0)
                        {
                            DateTime expiredDate = new DateTime(fleetVehicleDto2[0].FltExpCcYy, fleetVehicleDto2[0].FltExpMm, DateTime.DaysInMonth(fleetVehicleDto2[0].FltExpCcYy, fleetVehicleDto2[0].FltExpMm));
                            // The row counts when its end-of-month expiration is on or after today
                            // or on or after the supplement's effective date. It is reported only
                            // when its expiration year equals the supplement's.
                            if (expiredDate.CompareTo(DateTime.Today) >= 0 || expiredDate.CompareTo(supplementDto.SuppEffDate) >= 0)
                            {
                                if (Convert.ToInt16(fleetVehicleDto2[0].FltExpCcYy) == Convert.ToInt16(vehicleSupplementDto.FltExpYr))
                                    appErrors.addAppError(new AppError(string.Format(UtilSettings.ErrorMessages(ErrorMessages.IRPVEH140), oldVehicleDto.getVin(), vehicleSupplementDto.getAccountNo(), vehicleSupplementDto.FleetNo, vehicleSupplementDto.getFltExpCcYy())));
                            }
                        }
                    }
                }

                if (!StringUtil.equalsIgnoreCase(updateFlag, "Y"))
                {
                    if (oldVehicleDto != null)
                    {
                        // The check is skipped only when the function is RWC and the
                        // vehicle-supplement code is CVF at the same time. Any other pairing runs
                        // it.
                        if (!StringUtil.equalsIgnoreCase(irpSessionContext.getIrpFunction(), "RWC") || !StringUtil.equalsIgnoreCase(irpSessionContext.getVehSupp(), "CVF"))
                        {
                            // A row for the existing vehicle on this same supplement adds
                            // IRPVEH141 with its VIN.
                            VehicleSupplementDto tempVehicleSupplementDto = _vehicleSupplementDao.getVehicleSupplementDetails(vehicleSupplementDto.getAccountNo(),
                                                vehicleSupplementDto.getFleetNo(), vehicleSupplementDto.getFltExpCcYy(), vehicleSupplementDto.getFltExpMm(), vehicleSupplementDto.getSupNo(), oldVehicleDto.getVehId());

                            if (tempVehicleSupplementDto != null)
                            {
                                appErrors.addAppError(new AppError(string.Format(UtilSettings.ErrorMessages(ErrorMessages.IRPVEH141), oldVehicleDto.getVin())));
                            }
                        }
                        if (StringUtil.equalsIgnoreCaseOr(irpSessionContext.getIrpFunction(), new String[] { "AAC", "AFL", "AVE", "AXV" }))
                        {
                            // For the listed functions, supplement 0 of the following expiration
                            // year, with the same month, is read. Only an open ("O") one matters.
                            SupplementDto supDto = _supplementDao.getSupplement(vehicleSupplementDto.getAccountNo(),
                                vehicleSupplementDto.getFleetNo(),
                                Convert.ToInt16(vehicleSupplementDto.getFltExpCcYy() + 1),
                                vehicleSupplementDto.getFltExpMm(),
                                0);

                            if (supDto != null && StringUtil.equalsIgnoreCase(supDto.getSuppStateInd(), "O"))
                            {
                                VehicleSupplementDto tempVSD = _vehicleSupplementDao.getVehicleSupplementDetails(vehicleSupplementDto.getAccountNo(),
                                                vehicleSupplementDto.getFleetNo(), Convert.ToInt16(vehicleSupplementDto.getFltExpCcYy() + 1), vehicleSupplementDto.getFltExpMm(), 0, oldVehicleDto.getVehId());

                                // The vehicle already being on that next-year supplement adds
                                // GEN1147.
                                if (tempVSD != null)
                                {
                                    appErrors.addAppError(new AppError((UtilSettings.ErrorMessages(ErrorMessages.GEN1147))));
                                }
                            }
                        }

                        // This is the non-update counterpart of the earlier future-supplement
                        // check, looked up by vehicle id. The first row's supplement number goes
                        // into GEN1148.
                        List<VehicleSupplementDto> listVehicleSupplement = _vehicleSupplementDao.vehicleExistsInFutureSupplement(vehicleSupplementDto.getAccountNo(), vehicleSupplementDto.getFleetNo(), vehicleSupplementDto.getFltExpCcYy(), vehicleSupplementDto.getFltExpMm(),
                                    vehicleSupplementDto.getSupNo(), oldVehicleDto.getVehId());
                        if (listVehicleSupplement.Count > 0)
                        {
                            appErrors.addAppError(new AppError(string.Format(UtilSettings.ErrorMessages(ErrorMessages.GEN1148), listVehicleSupplement[0].getSupNo())));
                        }
                    }
                }

                String unitNo = registrantDto.getUnitNo();

                // A blank unit number is reported as a required field, and the other unit-number
                // rules run only when it is present.
                if (StringUtil.isBlank(unitNo))
                {
                    AppError appError = new AppError("unitNo", "errors.required", UtilSettings.ErrorMessages(ErrorMessages.IRPVEH062), "IRPVH:00004");
                    appErrors.addAppError(appError);
                }
                else
                {
                    if (StringUtil.equalsIgnoreCaseOr(irpSessionContext.getIrpFunction(), new String[] { "AAC", "AFL", "AVE", "CVF", "CVN", "RWC", "CMB" }))
                    {
                        // A unit made only of zeros and spaces, such as "000" or " 00 ", adds
                        // IRPVEH193. A unit like "0010" passes because stripping leading zeros
                        // leaves "10".
                        if (registrantDto.getUnitNo().Trim().TrimStart('0').ToString().Trim() == "")
                        {
                            appErrors.addAppError(new AppError("", UtilSettings.ErrorMessages(ErrorMessages.IRPVEH193), "", false));
                        }
                    }

                    // The uniqueness check is skipped for functions VCV and AXV.
                    if (!StringUtil.equalsIgnoreCaseOr(irpSessionContext.getIrpFunction(), new String[] { "VCV" }))
                    {
                        if (!StringUtil.equalsIgnoreCase(irpSessionContext.getIrpFunction(), "AXV"))
                        {
                            // The expiration is passed as month and then year, which is the
                            // reverse of the DAO calls above.
                            bool exists = unitNoExistsFunction(unitNo, registrantDto.getRegId(), vehicleSupplementDto.getSupNo(), vehicleSupplementDto.getAccountNo(), vehicleSupplementDto.getFleetNo(), vehicleSupplementDto.getFltExpMm(), vehicleSupplementDto.getFltExpCcYy());

                            if (exists)
                            {
                                AppError appError = new AppError("unitNo", "vehicle.Message.notUnique", UtilSettings.ErrorMessages(ErrorMessages.IRPVEH063), "IRPVH:00005");
                                appErrors.addAppError(appError);
                            }
                        }
                    }
                }

                if (vehicleDto.getModelCcYy() != "")
                {
                    // The model year may be at most two years past the current year. In year N,
                    // N+2 passes and N+3 fails. A non-numeric value makes Convert.ToInt32 throw,
                    // which ends validation through the outer catch.
                    if (Convert.ToInt32(vehicleDto.getModelCcYy()) > DateTime.Now.Year + 2)
                    {
                        AppError appError = new AppError(UtilSettings.ErrorMessages(ErrorMessages.IRPVEH135));
                        appErrors.addAppError(appError);
                    }
                }

                SupplementDto nextSupplementDto = _supplementDao.getSupplement(vehicleSupplementDto.getAccountNo(),
                                                 vehicleSupplementDto.getFleetNo(),
                                                 Convert.ToInt16(vehicleSupplementDto.getFltExpCcYy() + 1),
                                                 vehicleSupplementDto.getFltExpMm(),
                                                0);

                // Outside updates, for CVF, CVN, or CMB with CVF, the VIN must not already be on
                // the session's current supplement. This lookup uses the session's account, fleet
                // and supplement values.
                if (!StringUtil.equalsIgnoreCase(updateFlag, "Y")
                && (StringUtil.equalsIgnoreCaseOr(irpSessionContext.getIrpFunction(), new String[] { "CVF", "CVN" }) || (StringUtil.equalsIgnoreCase(irpSessionContext.getIrpFunction(), "CMB") && StringUtil.equalsIgnoreCase(irpSessionContext.getVehSupp(), "CVF"))))
                {
                    VehicleSupplementDto tempVSD = _vehicleSupplementDao.fetchVehicleSuppDetailsByVinInd(irpSessionContext.getAccountNumber(),
                            irpSessionContext.getFleetNumber(),
                            irpSessionContext.getFleetExpCcYy(),
                            irpSessionContext.getFleetExpMm(),
                            irpSessionContext.getSupplementNbr(),
                            vehicleDto.getVin());
                    if (tempVSD != null)
                    {
                        AppError appError = new AppError("vin", "vehicle.error.duplicate", UtilSettings.ErrorMessages(ErrorMessages.IRPVEH059), "IRPVH:00011");
                        appErrors.addAppError(appError);
                    }
                }

                int usdotNo = registrantDto.getUsdotNo();
                int tin = registrantDto.getTin();

                // The carrier safety check runs when the CView or the Prism flag is "Y".
                if (StringUtil.equalsIgnoreCase(UtilSettings.CViewValidationCheckFlag, "Y") || StringUtil.equalsIgnoreCase(UtilSettings.PrismValidationCheckFlag, "Y"))
                {
                    if (StringUtil.equalsIgnoreCase(UtilSettings.CViewValidationCheckFlag, "Y"))
                    {
                        // The carrier lookup uses the registrant's USDOT and TIN, with type "V",
                        // system "IRP" and the session office, and all returned errors are merged.
                        AppErrors cViewAppErrors = _iCViewQueryService.validateCustomerInCViewOrPrism(usdotNo, tin, "V", "IRP", irpSessionContext.OfficeId, irpSessionContext);
                        appErrors.addAppErrors(cViewAppErrors);
                    }
                    else if (StringUtil.equalsIgnoreCase(UtilSettings.PrismValidationCheckFlag, "Y"))
                    {
                        AppErrors cViewAppErrors = _iCViewQueryService.validateCustomerInCViewOrPrism(usdotNo, tin, "V", "IRP", irpSessionContext.OfficeId, irpSessionContext);
                        appErrors.addAppErrors(cViewAppErrors);
                    }
                }

                // Body styles TR, TT, TK and WR need at least two axles, so one axle adds
                // IRPVEH069.
                if (StringUtil.equalsIgnoreCaseOr(vehicleDto.getBodyStyleInd(), new String[] { "TR", "TT", "TK", "WR" }) && (vehicleDto.getAxles() < 2))
                {
                    AppError appError = new AppError("", UtilSettings.ErrorMessages(ErrorMessages.IRPVEH069), "");
                    appErrors.addAppError(appError);
                }

                // A colour code of "O" is reported as a missing required colour.
                if (StringUtil.equals(vehicleDto.getColor(), "O"))
                {
                    AppError appError = new AppError("color", "errors.required", UtilSettings.ErrorMessages(ErrorMessages.IRPVEH070), "IRPVH:00010");
                    appErrors.addAppError(appError);
                }

                // A default (MinValue) effective date skips this rule.
                if (vehicleSupplementDto.getVehSupEffDt() != DateTime.MinValue)
                {
                    // The earliest allowed date is 17 months before the first day of the fleet's
                    // expiration month. For a fleet expiring in month 12 of year Y, the bound is
                    // the first day of month 7 of year Y-1, and dates on or after it pass.
                    if (vehicleSupplementDto.getVehSupEffDt() < new DateTime(fleetDto.getFltExpYear(), fleetDto.getFltExpMonth(), 1).AddMonths(-17))
                    {
                        appErrors.addAppError(new AppError(string.Format(UtilSettings.ErrorMessages(ErrorMessages.IRPVEH197), Utility.Standard.Resources.AppResources.lblFleetEfDt)));
                    }
                }

                if (vehicleSupplementDto.getLatePenaltyFlag() != "" && vehicleSupplementDto.getLatePenaltyFlag() == "Y")
                {
                    // A late-penalty flag of "Y" adds an entry keyed "OVERRIDE VEH PENALTY" that
                    // carries the session's internal indicator.
                    AppError appError = new AppError("OVERRIDE VEH PENALTY", UtilSettings.ErrorMessages(ErrorMessages.IRPVEH212), true, true, irpSessionContext.IsInternal);
                    appErrors.addAppError(appError);
                }

                // A fleet commodity class of "P" requires body style "BS". Any other body style
                // adds IRPVEH072.
                if (StringUtil.equalsIgnoreCase(fleetDto.getCommodityClass(), "P"))
                {
                    if (!StringUtil.equalsIgnoreCase(vehicleDto.getBodyStyleInd(), "BS"))
                    {
                        AppError appError = new AppError("bodyStyle", UtilSettings.ErrorMessages(ErrorMessages.IRPVEH072), " ");
                        appErrors.addAppError(appError);
                    }
                }

                // The VIN must have at least 17 characters. A null VIN is treated as an empty
                // string, so a missing VIN also fails here.
                if (Convert.ToString(vehicleDto.getVin() ?? "").Length < 17)
                {
                    AppError appError = new AppError("vin", "global.error.msg", UtilSettings.ErrorMessages(ErrorMessages.IRPVEH073), "IRP:00010", false);
                    appErrors.addAppError(appError);
                }

                // For VCV outside updates, the stored vehicle is found by vehicle id and sequence
                // number. An entered VIN equal to the stored one after trimming adds GEN1129.
                if (StringUtil.equalsIgnoreCase(irpSessionContext.getIrpFunction(), "VCV"))
                {
                    if (updateFlag != "Y")
                    {
                        VehicleDto vehicleDaoDto = _vehicleDao.fetchVehicleDetails(vehicleDto.getVehId(), vehicleDto.getSeqNo());
                        if (vehicleDaoDto.getVin().Trim() == StringUtil.trimToEmpty(vehicleDto.getVin()))
                        {
                            appErrors.addAppError(new AppError(UtilSettings.ErrorMessages(ErrorMessages.GEN1129)));
                        }
                        else
                        {
                            if (oldVehicleDto != null)
                            {
                                // When the new VIN already belongs to a vehicle that is active in
                                // this fleet and expiration, IRPVEH058 is added once.
                                FleetVehicleDto[] fleetVehicleDto4 = _fleetVehicleDao.fetchActiveVehicle(vehicleSupplementDto.getAccountNo(),
                                    vehicleSupplementDto.getFleetNo(), vehicleSupplementDto.getFltExpCcYy(),
                                    vehicleSupplementDto.getFltExpMm());
                                foreach (FleetVehicleDto singleFleetVehicleDto in fleetVehicleDto4)
                                {
                                    if (oldVehicleDto.getVehId() == singleFleetVehicleDto.getVehId())
                                    {
                                        appErrors.addAppError(new AppError(UtilSettings.ErrorMessages(ErrorMessages.IRPVEH058)));
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }

                // For CVN, the year, fuel type, axles and unladen weight are compared with the
                // stored vehicle. The label of each changed field is collected.
                if (StringUtil.equalsIgnoreCase(irpSessionContext.IrpFunction, "CVN"))
                {
                    if (oldVehicleDto != null)
                    {
                        List<string> keys = new List<string>();
                        if (!StringUtil.equalsIgnoreCase(vehicleDto.ModelCCYY, oldVehicleDto.ModelCCYY))
                        {
                            keys.Add(Utility.Standard.Resources.AppResources.lblYear);
                        }

                        // Only the part before the first "-" of the entered fuel type is compared,
                        // so an entered "X-abc" is compared as "X".
                        if (!StringUtil.equalsIgnoreCase(vehicleDto.FuelTypeInd.Split('-')[0], oldVehicleDto.FuelTypeInd))
                        {
                            keys.Add(Utility.Standard.Resources.AppResources.lblFuelType);
                        }

                        if (vehicleDto.Axles != oldVehicleDto.Axles)
                        {
                            keys.Add(Utility.Standard.Resources.AppResources.lblAxles);
                        }

                        if (vehicleDto.UnladenWeight != oldVehicleDto.UnladenWeight)
                        {
                            keys.Add(Utility.Standard.Resources.AppResources.lblUnladenWgt);
                        }

                        if (keys.Count > 0)
                        {
                            // All changed labels appear in one IRPVEH294 message, joined by ", ".
                            // Changed year and axles give the year label, a comma and the axles
                            // label.
                            appErrors.addAppError(string.Format(UtilSettings.ErrorMessages(ErrorMessages.IRPVEH294), StringUtil.join(keys.ToArray(), ", ")));
                        }
                    }
                }

                // For RWC with AVE, the vehicle's latest supplement in the previous year's fleet
                // is examined.
                if (irpSessionContext.getIrpFunction().Equals("RWC") && irpSessionContext.getVehSupp().Equals("AVE"))
                {
                    if (oldVehicleDto != null)
                    {
                        FleetDto prevYrCDDate = _fleetDao.fetchFleetDtoPreviousYear(vehicleSupplementDto.AccountNo, vehicleSupplementDto.FleetNo, vehicleSupplementDto.FltExpYr, vehicleSupplementDto.FltExpM);
                        if (prevYrCDDate != null)
                        {
                            VehicleSupplementDto maxVehSupDto = _vehicleSupplementDao.fetchVehicleSupplementWithMaxSupNbr(prevYrCDDate.AccountNbr, prevYrCDDate.FleetNbr, prevYrCDDate.FltExpYear, prevYrCDDate.FltExpMonth, oldVehicleDto.VehicleID);
                            if (maxVehSupDto != null)
                            {
                                // A vehicle still active in that previous-year supplement adds
                                // IRPSUPP57.
                                FleetVehicleDto fleetVEH = _fleetVehicleDao.fetchActiveVehicle(maxVehSupDto.AccountNo, maxVehSupDto.FleetNo, maxVehSupDto.FltExpYr, maxVehSupDto.FltExpM, oldVehicleDto.VehicleID, false);
                                if (fleetVEH != null)
                                {
                                    appErrors.addAppError(UtilSettings.ErrorMessages(ErrorMessages.IRPSUPP57));
                                }
                                else
                                {
                                    // Otherwise, if that supplement's service type is AVE, AXT or
                                    // AFT and the supplement is still open ("O"), IRPSUPP57 is
                                    // added as well.
                                    if (StringUtil.equalsIgnoreCaseOr(maxVehSupDto.SrvcTypeInd, new String[] { "AVE", "AXT", "AFT" }))
                                    {
                                        SupplementDto supDto = _supplementDao.getSupplement(maxVehSupDto.AccountNo, maxVehSupDto.FleetNo, maxVehSupDto.FltExpYr, maxVehSupDto.FltExpM, maxVehSupDto.SuppNo);
                                        if (supDto.SuppStateInd.Equals("O"))
                                        {
                                            appErrors.addAppError(UtilSettings.ErrorMessages(ErrorMessages.IRPSUPP57));
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Only the message is logged here. The original exception is kept as the inner
                // exception of the rethrown one, so its stack trace survives.
                logger.fatal("Exception in VehicleQueryService.validate():" + e.Message);
                throw new Exception("Exception in VehicleQueryService.validate():" + e.Message, e);
            }
            logger.debug("Exiting VehicleQueryService.validate()");
            // The collection is returned whether or not it holds any errors.
            return appErrors;
        }
    }
}
