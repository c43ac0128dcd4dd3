/*
 * Validates the replacement of an existing vehicle by a new one on a fleet supplement, and wraps a
 * group of vehicle, supplement, registrant and fleet-vehicle lookups. The validate overload
 * collects every problem into one AppErrors list instead of stopping at the first. It first runs
 * the base validation for the new vehicle. It then checks the new unit number and plate and the
 * old vehicle's delete date. Finally it finds the old vehicle's registration through one of two
 * lookups, chosen from the type and state of supplement 0. The remaining methods mostly pass their
 * arguments to a DAO, log entry and exit, and rethrow failures as a new Exception carrying the
 * original message. validate may also set NewPlateF on the caller's vehicleSupplementDto, and that
 * change is visible after it returns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IRPServiceLayer.Standard.Service.IQuery;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Dto.Enterprise;
using GenDataLayer.Standard.Dao;
using IRPDataLayer.Standard.Dao;
using System.Transactions;
using System.Data;
using GenServiceLayer.Standard.Service.IQuery;

namespace IRPServiceLayer.Standard.Service.Impl.QueryService
{
    public partial class VehicleQueryService : IVehicleQueryService
    {
        /// <summary>
        /// Returns all validation messages; an empty AppErrors means the replacement passed.
        /// oldVehicleDto, registrantDto, vehicleSupplementDto and irpSessionContext are
        /// dereferenced without null checks, so each must be supplied. When updateFlag is "Y"
        /// (case-insensitive), the identity checks on the old vehicle are skipped; the body-style
        /// and delete-date checks still run. Any exception is logged and rethrown wrapped, with the
        /// original as the inner exception.
        /// </summary>
        public AppErrors validate(OldVehicleDto oldVehicleDto, VehicleDto vehicleDto, RegistrantDto registrantDto, VehicleSupplementDto vehicleSupplementDto, SessionContext irpSessionContext, String updateFlag, String path)
        {
            logger.debug("Entering VehicleQueryService.validate()");

            AppErrors appErrors = new AppErrors();
            bool transactionNeedsToBeComplete = false;

            try
            {
                transactionNeedsToBeComplete = true;
                // The new vehicle's own validation runs first, so its messages come before the
                // replacement-specific ones in the returned list.
                appErrors.addAppErrors(validate(vehicleDto, registrantDto, vehicleSupplementDto, irpSessionContext, updateFlag, path));

                // Check unit number to be unique.
                if (unitNoExistsFunction(registrantDto.UnitNo, registrantDto.getRegId(), vehicleSupplementDto.getSupNo(), vehicleSupplementDto.getAccountNo(), vehicleSupplementDto.getFleetNo(), vehicleSupplementDto.getFltExpMm(), vehicleSupplementDto.getFltExpCcYy()))
                {
                    // A unit number already in use is only an error when it differs from the old
                    // vehicle's unit number, ignoring case. For example, old "U12" and new "u12"
                    // passes, because the replacement may keep the unit number of the vehicle it
                    // replaces.
                    if (!StringUtil.equalsIgnoreCase(oldVehicleDto.UnitNo, registrantDto.UnitNo))
                    {
                        AppError ae = new AppError("unitNo", "vehicle.Message.notUnique", UtilSettings.ErrorMessages(ErrorMessages.IRPVEH063), "IRPVH:00005");
                        appErrors.addAppError(ae);
                    }
                }

                // The plate conflict check runs only when IrpFunction is not "AXV" (ignoring case)
                // and a plate was entered.
                if (!StringUtil.equalsIgnoreCase(irpSessionContext.IrpFunction, "AXV"))
                {
                    if (!StringUtil.isBlank(registrantDto.PlateNbr))
                    {
                        // The plate is trimmed before the lookup; account, VIN and expiry come
                        // from the registrant and the new vehicle.
                        List<VehicleSelectionDto> vehicleSelection = _registrantDao.getActiveVehiclesForSamePlate(registrantDto.AccountNo, vehicleDto.VIN,
                            registrantDto.PlateNbr.Trim(), registrantDto.FlExpCcYy, registrantDto.FltExpMm);

                        // The old vehicle is removed from the matches by comparing trimmed VINs
                        // case-insensitively, so a plate being moved off the replaced vehicle is
                        // not reported as a conflict.
                        vehicleSelection = vehicleSelection.Where(a => !StringUtil.equalsIgnoreCase(a.Vin.Trim(), oldVehicleDto.Vin.Trim())).ToList();
                        if (vehicleSelection.Count > 0)
                        {
                            // Only the first remaining conflicting vehicle is reported, by its
                            // account, fleet, expiry year and unit number.
                            AppError ae = UtilSettings.ApplicationMessages(ErrorMessages.GEN1344, vehicleSelection[0].AccountNo.ToString(), vehicleSelection[0].FleetNo.ToString(), vehicleSelection[0].FltExpYear.ToString(), vehicleSelection[0].UnitNo.ToString());
                            appErrors.addAppError(ae);
                        }
                    }
                }

                // DateTime.MinValue is treated as "no delete date entered", and in that case the
                // comparison with the effective date is skipped.
                if (oldVehicleDto.getDelDt() == DateTime.MinValue)
                {
                    AppError ae = new AppError(UtilSettings.ErrorMessages(ErrorMessages.IRPVEH092));
                    appErrors.addAppError(ae);
                }
                else
                {
                    // Only the date parts are compared, so a delete date on the same day as the
                    // supplement's effective date passes even if the time parts differ.
                    if (oldVehicleDto.getDelDt().Date > vehicleSupplementDto.getVehSupEffDt().Date)
                    {
                        // The message wording is looked up in FeeCompIndValue with key "P" when
                        // ChngSupEffDTF is "Y", and with key "E" in every other case, including
                        // null.
                        AppError ae = new AppError(string.Format(UtilSettings.ErrorMessages(ErrorMessages.IRPVEH093), Constants.FeeCompIndValue[
                                (StringUtil.equalsIgnoreCase(vehicleSupplementDto.ChngSupEffDTF, "Y") ? "P" : "E")]));
                        appErrors.addAppError(ae);
                    }
                }



                // A missing old unit number and a missing old VIN each add their own required
                // error. If either is blank, the registration lookup below is skipped entirely.
                if (StringUtil.isBlank(oldVehicleDto.getUnitNo()))
                {
                    AppError ae = new AppError("unitNoOld", "errors.required", UtilSettings.ErrorMessages(ErrorMessages.IRPVEH084), "IRPVH:00010");
                    appErrors.addAppError(ae);
                }

                if (StringUtil.isBlank(oldVehicleDto.getVin()))
                {
                    AppError ae = new AppError("vinOld", "errors.required", UtilSettings.ErrorMessages(ErrorMessages.IRPVEH085), "IRPVH:00010");
                    appErrors.addAppError(ae);
                }

                // The fleet is identified entirely by the session's account, fleet number and
                // expiry values; it is used later for the fleet-type checks.
                FleetDto fleetDto = _iFleetQueryService.fetchFleetDto(Convert.ToInt32(irpSessionContext.getAccountNumber()), Convert.ToInt16(irpSessionContext.getFleetNumber()),
                        Convert.ToInt16(irpSessionContext.getFleetExpCcYy()), Convert.ToInt16(irpSessionContext.getFleetExpMm()));


                // The flag is true only when supplement 0's type indicator is "RWC" or "RNC" and
                // its state indicator is "O". It selects the registration lookup and the source of
                // the old vehicle details, and it turns off the already-deleted check.
                bool IsSupTypeAXVNAN = false;
                // Supplement number 0 is read here, not the session's current supplement number.
                SupplementDto supplementDto = _supplementDao.getSupplement(Convert.ToInt32(irpSessionContext.getAccountNumber()), irpSessionContext.getFleetNumber(),
                    irpSessionContext.getFleetExpCcYy(), irpSessionContext.getFleetExpMm(), (short)0);
                if (StringUtil.equalsIgnoreCaseOr(supplementDto.getSuppTypeInd(), "RWC", "RNC") && StringUtil.equalsIgnoreCaseOr(supplementDto.getSuppStateInd(), "O"))
                {
                    IsSupTypeAXVNAN = true;
                }

                if (!StringUtil.isBlank(oldVehicleDto.getUnitNo()) && !StringUtil.isBlank(oldVehicleDto.getVin()))
                {
                    RegistrantDto registrantDTOOld = null;
                    // With the flag set, the registration is looked up by the old VIN using the
                    // renewal-specific query; otherwise the active registration is looked up with
                    // a one-element VIN list.
                    if (IsSupTypeAXVNAN)
                    {
                        registrantDTOOld = _registrantDao.getRegDetailsForAXVinRenewal(irpSessionContext.getAccountNumber(), irpSessionContext.getFleetNumber(),
                            irpSessionContext.getFleetExpCcYy(), irpSessionContext.getFleetExpMm(), oldVehicleDto.getVin(), 'V');
                    }
                    else
                    {
                        registrantDTOOld = _registrantDao.getActiveRegDetails(irpSessionContext.getAccountNumber(), irpSessionContext.getFleetNumber(),
                            irpSessionContext.getFleetExpCcYy(), irpSessionContext.getFleetExpMm(), new List<string> { oldVehicleDto.getVin() }, "V", true);
                    }
                    // A missing registration adds the "not found" error in the else branch, and
                    // every other check on the old vehicle is skipped.
                    if (registrantDTOOld != null)
                    {
                        if (irpSessionContext.IrpFunction != "AXV")
                        {
                            List<McsPaymentPlanDto> mcsPaymentPlanDtos = new List<McsPaymentPlanDto>();
                            foreach (McsPaymentPlanDto mcsPaymentPlanDto in mcsPaymentPlanDtos)
                            {
                                if (mcsPaymentPlanDto.PayPlanStatus.Trim() != Constants.InvoiceStatus.PAID)
                                {
                                    appErrors.addAppError(UtilSettings.ErrorMessages(ErrorMessages.GEN1371));
                                    break;
                                }
                            }

                        }
                        else
                        {
                            // This branch is taken when IrpFunction is exactly "AXV". The ordinal
                            // != test above is case-sensitive, unlike the comparison earlier in
                            // the method.
                            FleetVehicleDto[] fleetVehicleDtos = _fleetVehicleDao.fetchActiveVehicle(fleetDto.AccountNbr, fleetDto.FleetNbr, fleetDto.FltExpYear, fleetDto.FltExpMonth);
                            // Only permanent trailer and logo fleet types are checked. When the
                            // old registration was issued on or after the fixed cutoff date, two
                            // messages are added.
                            if (StringUtil.equalsIgnoreCaseOr(fleetDto.FltType, CMVFleetTypes.Permanent_Trailer_Fleet, CMVFleetTypes.Logo_Fleet_Type))
                            {
                                // The first message shows the fleet type code joined by "-" to its
                                // code-table description in the user's language, as in code + "-"
                                // + description.
                                String strCommRadioButtonValue = fleetDto.FltType + "-" + _iCodeTableQueryService.getCodeTableDesc("FLTTYPEI", fleetDto.FltType, irpSessionContext.UserLanguagePref);

                                if (registrantDTOOld != null && registrantDTOOld.RegIssueDate >= new DateTime(2009, 7, 1).Date)
                                {
                                    appErrors.addAppError(new AppError(string.Format(UtilSettings.ErrorMessages(ErrorMessages.IRPSUPP75), strCommRadioButtonValue.Trim())));
                                    appErrors.addAppError(new AppError(UtilSettings.ErrorMessages(ErrorMessages.IRPSUPP76)));
                                }
                            }
                        }

                        // Fetches the active fleet-vehicle row for the old registration's vehicle
                        // id. Its SeqNo picks the vehicle details version when the supplement-0
                        // flag is not set.
                        FleetVehicleDto fleetVehicleDto = _fleetVehicleDao.fetchActiveVehicle(registrantDTOOld.getAccountNo(), registrantDTOOld.getFleetNo(),
                            registrantDTOOld.getFltExpCcYy(), registrantDTOOld.getFltExpMm(), registrantDTOOld.getVehId(), true);


                        VehicleDto vehicleDtoOld = null;
                        // With the flag set, the old vehicle details come from the supplement-0
                        // vehicle supplement row. If that row does not exist, vehicleDtoOld stays
                        // null.
                        if (IsSupTypeAXVNAN)
                        {
                            VehicleSupplementDto vehicleSupplementDtoOld = _vehicleSupplementDao.getVehicleSupplementDetails(vehicleSupplementDto.getAccountNo(),
                            vehicleSupplementDto.getFleetNo(), vehicleSupplementDto.getFltExpCcYy(), vehicleSupplementDto.getFltExpMm(), (short)0, registrantDTOOld.getVehId());

                            if (vehicleSupplementDtoOld != null)
                            {
                                vehicleDtoOld = _vehicleDao.fetchVehicleDetails(vehicleSupplementDtoOld.getVehId(),
                                            vehicleSupplementDtoOld.getSeqNo());
                            }

                        }
                        else
                        {
                            vehicleDtoOld = _vehicleDao.fetchVehicleDetails(registrantDTOOld.getVehId(), fleetVehicleDto.getSeqNo());
                        }

                        // A suspended old registration adds its own error and takes precedence:
                        // the else-if chain below is skipped, so at most one of these errors is
                        // added.
                        if (StringUtil.equalsIgnoreCaseOr(registrantDTOOld.getRegSttsCd(), RegistrantDto.RegistrationStatus.SUSPENDED))
                        {
                            AppError ae = new AppError("vinOld", "vehicle.error.unitVinTag", UtilSettings.ErrorMessages(ErrorMessages.IRPVEH146), "IRPVH:00010");
                            appErrors.addAppError(ae);
                        }
                        else if (!StringUtil.equalsIgnoreCase(updateFlag, "Y"))
                        {
                            if (vehicleDtoOld == null)
                            {
                                AppError ae = new AppError("vinOld", "vehicle.error.unitVinTag", UtilSettings.ErrorMessages(ErrorMessages.IRPVEH087), "IRPVH:00010");
                                appErrors.addAppError(ae);
                            }
                            else if (!StringUtil.equalsIgnoreCase(vehicleDtoOld.getVin().Trim(), oldVehicleDto.getVin().Trim()))
                            {
                                AppError ae = new AppError("vinOld", "vehicle.error.unitVinTag", UtilSettings.ErrorMessages(ErrorMessages.IRPVEH088), "IRPVH:00010");
                                appErrors.addAppError(ae);
                            }
                            else if (!StringUtil.equalsIgnoreCase(registrantDTOOld.getUnitNo().Trim(), oldVehicleDto.getUnitNo().Trim()))
                            {
                                // A unit mismatch reuses the VIN-mismatch message text, but
                                // without the field name and code used by the other errors.
                                AppError ae = new AppError(UtilSettings.ErrorMessages(ErrorMessages.IRPVEH088));
                                appErrors.addAppError(ae);
                            }
                            else if (!StringUtil.equalsIgnoreCase(registrantDTOOld.getPlateNbr().Trim(), oldVehicleDto.getTag().Trim()))
                            {
                                AppError ae = new AppError("tag", "vehicle.error.unitVinTag", UtilSettings.ErrorMessages(ErrorMessages.IRPVEH089), "IRPVH:00010");
                                appErrors.addAppError(ae);
                            }
                            else if (!IsSupTypeAXVNAN && isDeleted(irpSessionContext.getAccountNumber(), irpSessionContext.getFleetNumber(),
                                irpSessionContext.getFleetExpCcYy(), irpSessionContext.getFleetExpMm(), irpSessionContext.getSupplementNbr(),
                                oldVehicleDto.getUnitNo().Trim(), oldVehicleDto.getVin().Trim(), oldVehicleDto.getTag().Trim()))
                            {
                                AppError ae = new AppError("unitNoOld", "vehicle.error.alreadyDeleted", UtilSettings.ErrorMessages(ErrorMessages.IRPVEH090), "IRPVH:00003");
                                appErrors.addAppError(ae);
                            }
                            else if (registrantDTOOld.getVehId() != 0)
                            {
                                // compare with weight groups/ gvw/ matrix

                                AppErrors oldVehicleMatrixError = _iVehicleSupplementQueryService.editMatrix(irpSessionContext, registrantDTOOld.getVehId(), registrantDTOOld.getWgtGrpNo());
                                AppErrors newAppErrors = new AppErrors();
                                // Each matrix error for the old vehicle is copied with the prefix
                                // "Old Vehicle: ", so the user can tell it apart from matrix
                                // errors for the new vehicle.
                                if (AppUtil.extractErrors(oldVehicleMatrixError) != null)
                                {
                                    foreach (AppError errorMsg in oldVehicleMatrixError.getIrpError())
                                    {
                                        newAppErrors.addAppError(new AppError("Old Vehicle: " + errorMsg.getMessage()));
                                    }
                                }
                                appErrors.addAppErrors(newAppErrors);

                                // check if vehicle is used in a future supplement also
                                List<VehicleSupplementDto> vehicleSuppInFuture = _vehicleSupplementDao.vehicleExistsInFutureSupplement(vehicleSupplementDto.getAccountNo(),
                                    vehicleSupplementDto.getFleetNo(), vehicleSupplementDto.getFltExpCcYy(), vehicleSupplementDto.getFltExpMm(),
                                    vehicleSupplementDto.getSupNo(), registrantDTOOld.getVehId());
                                // When the old vehicle appears in later supplements, only the
                                // first one's supplement number is reported, with the old VIN and
                                // unit number.
                                if (vehicleSuppInFuture.Count != 0)
                                {
                                    appErrors.addAppError(new AppError(string.Format(UtilSettings.ErrorMessages(ErrorMessages.IRPVEH139),
                                        vehicleDtoOld.getVin(), registrantDTOOld.getUnitNo(), vehicleSuppInFuture[0].getSupNo().ToString())));
                                }
                            }
                        }

                        // The body-style checks run whenever the old vehicle details were found,
                        // whatever the registration status or updateFlag.
                        if (vehicleDtoOld != null)
                        {
                            // Body styles are compared after mapping each indicator through
                            // getVehicleType, so two different indicators that map to the same
                            // vehicle type pass.
                            string oldBodyStyle = Constants.getVehicleType(vehicleDtoOld.getBodyStyleInd());
                            string newBodyStyle = Constants.getVehicleType(vehicleDto.getBodyStyleInd());
                            if (!StringUtil.equalsIgnoreCase(oldBodyStyle, newBodyStyle))
                            {
                                //bodystyle description
                                string bodyStyledescNew = _iCodeTableQueryService.getCodeTableDescWithHyphen("BDYSTYL", vehicleDto.getBodyStyleInd().Trim(), irpSessionContext.UserLanguagePref);
                                // Both descriptions come from the BDYSTYL code table in the user's
                                // language and are shown old first, then new.
                                string bodyStyledescOld = _iCodeTableQueryService.getCodeTableDescWithHyphen("BDYSTYL", vehicleDtoOld.getBodyStyleInd().Trim(), irpSessionContext.UserLanguagePref);
                                AppError ae = new AppError(string.Format(UtilSettings.ErrorMessages(ErrorMessages.IRPVEH147), bodyStyledescOld, bodyStyledescNew));
                                appErrors.addAppError(ae);

                            }


                            // Applies only in demo mode or for the listed base jurisdictions, and
                            // only when both plate flags are exactly "N"; this comparison is
                            // case-sensitive.
                            if ((Constants.IsDemo || StringUtil.equalsIgnoreCaseOr(UtilSettings.BaseJuris, "ID", "DC", "AB", "BC"))
                                && vehicleSupplementDto.NewPlateF == "N" && vehicleSupplementDto.ExistingPlateF == "N")
                            {
                                String oldVehicleTypeInd = vehicleDtoOld.getBodyStyleInd();
                                String newVehicleTypeInd = vehicleDto.getBodyStyleInd();
                                // The condition is true when exactly one of the old and new
                                // indicators is "TR" (ignoring case). If both are "TR" they are
                                // equal, and the second test fails.
                                if (StringUtil.equalsIgnoreCaseOr("TR", oldVehicleTypeInd, newVehicleTypeInd) && !StringUtil.equalsIgnoreCase(oldVehicleTypeInd, newVehicleTypeInd))
                                {
                                    // Foreign power fleets are excluded: for them no new plate is
                                    // forced and no message is added.
                                    if (!StringUtil.equalsIgnoreCaseOr(fleetDto.FltType, CMVFleetTypes.Foreign_Power_Fleet))
                                    {
                                        // Mutates the caller's supplement so that a new plate is
                                        // required, then adds a message naming the old and new
                                        // body styles.
                                        vehicleSupplementDto.NewPlateF = "Y";
                                        //bodystyle description
                                        string bodyStyledescNew = _iCodeTableQueryService.getCodeTableDescWithHyphen("BDYSTYL", vehicleDto.getBodyStyleInd().Trim(), irpSessionContext.UserLanguagePref);
                                        string bodyStyledescOld = _iCodeTableQueryService.getCodeTableDescWithHyphen("BDYSTYL", vehicleDtoOld.getBodyStyleInd().Trim(), irpSessionContext.UserLanguagePref);
                                        appErrors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.IRPVEH442, bodyStyledescOld, bodyStyledescNew));
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // Reported when no registration was found for the old VIN under the
                        // session's fleet.
                        AppError ae = new AppError("unitNoOld", "vehicle.error.notFound", UtilSettings.ErrorMessages(ErrorMessages.IRPVEH091), "IRPVH:00010");
                        appErrors.addAppError(ae);
                    }
                }
               

                // This lookup runs whatever the earlier outcomes, including when the old unit
                // number or VIN is blank. It finds the supplement in which the old VIN was added.
                VehicleSupplementDto vehicleSupplementDtoOldInWhichVehIsAdded = _vehicleSupplementDao.fetchVehicleSuppDtoInWhichVehIsAdded(vehicleSupplementDto.getAccountNo(),
                    vehicleSupplementDto.getFleetNo(), vehicleSupplementDto.getFltExpCcYy(), vehicleSupplementDto.getFltExpMm(), vehicleSupplementDto.getSupNo(), oldVehicleDto.getVin());
                if (vehicleSupplementDtoOldInWhichVehIsAdded != null)
                {
                    // The full DateTime values are compared here, not just the dates. A missing
                    // delete date (MinValue) is earlier than any effective date, so this error can
                    // appear alongside the "no delete date" error.
                    if (oldVehicleDto.getDelDt() < vehicleSupplementDtoOldInWhichVehIsAdded.getVehSupEffDt())
                    {
                        appErrors.addAppError(new AppError(string.Format(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPVEH145), StringUtil.DateToString(vehicleSupplementDtoOldInWhichVehIsAdded.getVehSupEffDt()))));
                    }
                }


            }
            catch (Exception e)
            {
                logger.fatal("Exception in VehicleQueryService.validate():" + e.Message);
                // The new exception keeps the original as its inner exception, so the failing DAO
                // call's stack trace is still available.
                throw new Exception("Exception in VehicleQueryService.validate():" + e.Message, e);
            }
            finally
            {
                if (transactionNeedsToBeComplete)
                {
                }
            }
            logger.debug("Exiting VehicleQueryService.validate()");
            return appErrors;
        }

        /// <summary>
        /// Returns the registrant DAO's answer for the given fleet, supplement, unit, VIN and tag.
        /// Failures are logged and rethrown wrapped.
        /// </summary>
        public bool isDeleted(int accountNo, short fleetNo, short fleetExpYear, short fleetExpMm, short suppNo, string unitNo, string vin, string tag)
        {
            logger.debug("Entering VehicleQueryService.isDeleted()");
            bool isDeleted = false;
            try
            {
                isDeleted = _registrantDao.isDeleted(accountNo, fleetNo, fleetExpYear, fleetExpMm, suppNo, unitNo,vin, tag);
            }
            catch (Exception e)
            {
                logger.fatal("Exception at VehicleQueryService.isDeleted() while fetching data : ", e);
                throw new Exception("Exception at VehicleQueryService.isDeleted() while fetching TempFormData : " + e.Message, e);
            }

            logger.debug("exiting VehicleQueryService.isDeleted()");
            return isDeleted;
        }


        /// <summary>
        /// Returns the renewal vehicle-supplement rows exactly as the DAO returns them; no
        /// filtering or defaulting is applied.
        /// </summary>
        public VehicleSupplementDto[] fetchVehicleSupplementDetailsRenewal(int accountNbr, short fleetNo, short fleetExpYear, short fleetExpMonth, short suppNo)
        {
            logger.debug("Entering VehicleQueryService.fetchVehicleSupplementDetailsRenewal()");

            VehicleSupplementDto[] vehicleSupplementDtos = null;

            try
            {
                vehicleSupplementDtos = _vehicleSupplementDao.fetchVehicleSuppDetailsForRenewal(accountNbr, fleetNo, fleetExpYear, fleetExpMonth, suppNo);
            }
            catch (Exception e)
            {
                logger.fatal("Exception at VehicleQueryService.fetchVehicleSupplementDetailsRenewal() while fetching VehicleSupplement : ", e);
                throw new Exception("Exception at VehicleQueryService.fetchVehicleSupplementDetailsRenewal() while fetching VehicleSupplement : " + e.Message, e);
            }
            logger.debug("Exiting VehicleQueryService.fetchVehicleSupplementDetailsRenewal()");
            return vehicleSupplementDtos;
        }


        /// <summary>
        /// Loads the supplement, then reads its effective date through the overload below. A
        /// missing supplement therefore raises that overload's exception. Unlike most methods here,
        /// this one rethrows the caught exception itself rather than wrapping it.
        /// </summary>
        public DateTime getVehicleSupplementEffDate(int accountNbr, short fleetNo, short fleetExpYear, short fleetExpMonth, short suppNo)
        {
            logger.debug("Entering VehicleQueryService.getVehicleSupplementEffDate()");
            DateTime suppEffDate = new DateTime(); ;
            try
            {
                SupplementDto supplementDto = _supplementDao.getSupplement(accountNbr, fleetNo, fleetExpYear, fleetExpMonth, suppNo);

                suppEffDate = getVehicleSupplementEffDate(supplementDto);
            }
            catch (Exception e)
            {
                logger.fatal("Exception at VehicleQueryService.getVehicleSupplementEffDate() while fetching VehicleSupplement : ", e);
                throw e;
            }
            logger.debug("Exiting VehicleQueryService.getVehicleSupplementEffDate()");
            return suppEffDate;
        }


        /// <summary>
        /// A null supplement throws an Exception immediately. It is logged and rethrown by the
        /// catch block, so callers never receive a default date.
        /// </summary>
        public DateTime getVehicleSupplementEffDate(SupplementDto supplementDto)
        {
            logger.debug("Entering VehicleQueryService.getVehicleSupplementEffDate()");
            DateTime suppEffDate = new DateTime(); ;
            try
            {
                if (supplementDto == null)
                    throw new Exception("supplementDto arg should be not null.");
                suppEffDate = supplementDto.getSuppEffDate();

            }
            catch (Exception e)
            {
                logger.fatal("Exception at VehicleQueryService.getVehicleSupplementEffDate() while fetching VehicleSupplement : ", e);
                throw e;
            }
            logger.debug("Exiting VehicleQueryService.getVehicleSupplementEffDate()");
            return suppEffDate;
        }

        /// <summary>
        /// Passes the unit, VIN, tag and string flag straight to the registrant DAO and returns its
        /// array unchanged.
        /// </summary>
        public OldVehicleDto[] getActiveVehiclesListForAXV(int accountNo, short fleetNo, short fleetExpYr, short fleetExpMonth, short supNo, string unitNoOld, string vinOld, string tag, string flag)
        {
            OldVehicleDto[] activeVehicleInfo = null;
            logger.debug("Entering VehicleQueryService.getActiveVehiclesListForAXV()");
            try
            {
                activeVehicleInfo = _registrantDao.getActiveVehiclesListForAXV(accountNo, fleetNo, fleetExpYr, fleetExpMonth, supNo,unitNoOld,vinOld,tag, flag);

            }
            catch (Exception e)
            {
                logger.fatal("Exception at VehicleQueryService.getActiveVehiclesListForAXV() while fetching VehicleSupplement : ", e);
                throw new Exception("Exception at VehicleQueryService.getActiveVehiclesListForAXV() while fetching VehicleSupplement : " + e.Message, e);
            }
            logger.debug("Exiting VehicleQueryService.getActiveVehiclesListForAXV()");
            return activeVehicleInfo;
        }

        /// <summary>
        /// Single-vehicle form of the lookup above: paramValue and the char flag are passed through
        /// to the DAO as given.
        /// </summary>
        public OldVehicleDto getActiveVehicleForAXV(int accountNo, short fleetNo, short fleetExpYr, short fleetExpMonth, short supNo, string paramValue, char flag)
        {
            OldVehicleDto activeVehicleInfo = null;
            logger.debug("Entering VehicleQueryService.getActiveVehicleForAXV()");
            try
            {
                activeVehicleInfo = _registrantDao.getActiveVehicleForAXV(accountNo, fleetNo, fleetExpYr, fleetExpMonth, supNo, paramValue, flag);

            }
            catch (Exception e)
            {
                logger.fatal("Exception at VehicleQueryService.getActiveVehicleForAXV() while fetching VehicleSupplement : ", e);
                throw new Exception("Exception at VehicleQueryService.getActiveVehicleForAXV() while fetching VehicleSupplement : " + e.Message, e);
            }
            logger.debug("Exiting VehicleQueryService.getActiveVehicleForAXV()");
            return activeVehicleInfo;
        }

        /// <summary>
        /// Returns the DAO's vehicle-supplement rows for the transmittal of the given supplement,
        /// unchanged.
        /// </summary>
        public VehicleSupplementDto[] getVehiclesForTransmittal(int accountNo, short fleetNo, short fleetExpYr, short fleetExpMonth, short supNo)
        {
            logger.debug("Entering VehicleQueryService.getVehiclesForTransmittal()");

            VehicleSupplementDto[] vehicleSupplementDtos = null;

            try
            {
                vehicleSupplementDtos = _vehicleSupplementDao.getVehiclesForTransmittal(accountNo, fleetNo, fleetExpYr, fleetExpMonth, supNo);
            }
            catch (Exception e)
            {
                logger.fatal("Exception at VehicleQueryService.getVehiclesForTransmittal() while fetching VehicleSupplement : ", e);
                throw new Exception("Exception at VehicleQueryService.getVehiclesForTransmittal() while fetching VehicleSupplement : " + e.Message, e);
            }
            logger.debug("Exiting VehicleQueryService.getVehiclesForTransmittal()");
            return vehicleSupplementDtos;
        }
        /// <summary>
        /// All four search values (VIN, plate, unit, title) are forwarded as given; how blanks are
        /// matched is up to the DAO.
        /// </summary>
        public VehicleSupplementDto[] searchVehicleSupp(int accountNo, short fleetNo, short fleetExpYear, short fltExpMm, short suppNo, string vinId, string plateNbr, string unitNbr, string titleNbr)
        {
            logger.debug("Entering VehicleQueryService.searchVehicleSupp()");
            VehicleSupplementDto[] vehicleSupplementDto = null;
            try
            {
                vehicleSupplementDto = _vehicleSupplementDao.searchVehicleSupp(accountNo, fleetNo, fleetExpYear, fltExpMm, suppNo, vinId, plateNbr, unitNbr, titleNbr);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception at VehicleQueryService.searchVehicleSupp()  : ", ex);
                throw new Exception("Exception at VehicleQueryService.searchVehicleSupp() : " + ex.Message, ex);
            }
            logger.debug("Exiting VehicleQueryService.searchVehicleSupp()");
            return vehicleSupplementDto;
        }

        /// <summary>
        /// Same search as searchVehicleSupp with an added weight-group number, returning the DAO's
        /// DataSet instead of DTOs.
        /// </summary>
        public DataSet searchVehSupp(int accountNo, short fleetNo, short fleetExpYear, short fleetExpMnt, int wgtGrpNbr, short suppNo, string vinId, string plateNbr, string unitNbr, string titleNbr)
        {
            logger.debug("Entering VehicleQueryService.searchVehSupp()");
            DataSet vehSuppSet = null;
            try
            {
                vehSuppSet = _vehicleSupplementDao.searchVehSupp(accountNo, fleetNo, fleetExpYear, fleetExpMnt, wgtGrpNbr, suppNo, vinId, plateNbr, unitNbr, titleNbr);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception at VehicleQueryService.searchVehSupp()  : ", ex);
                throw new Exception("Exception at VehicleQueryService.searchVehSupp() : " + ex.Message, ex);
            }
            logger.debug("Exiting VehicleQueryService.searchVehSupp()");
            return vehSuppSet;
        }

        /// <summary>
        /// Returns the DAO's answer for whether the vehicle id is in an earlier open supplement of
        /// the same fleet.
        /// </summary>
        public bool isVehicleFoundInPreviousOpenSupp(int accountNbr, short fleetNumber, short fleetExpYear, short fleetExpMonth, short suppNo, int vehId)
        {
            logger.debug("Enter VehicleQueryService.isVehicleFoundInPreviousOpenSupp()");
            bool exists = false;
            try
            {
                exists = _vehicleSupplementDao.isVehicleFoundInPreviousOpenSupp(accountNbr, fleetNumber, fleetExpYear, fleetExpMonth, suppNo, vehId);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception at VehicleQueryService.isVehicleFoundInPreviousOpenSupp()  : ", ex);
                throw new Exception("Exception at VehicleQueryService.isVehicleFoundInPreviousOpenSupp()  : " + ex.Message, ex);
            }
            logger.debug("Exiting VehicleQueryService.isVehicleFoundInPreviousOpenSupp()");
            return exists;
        }

        /// <summary>
        /// Account, fleet, expiry and supplement number all come from the session context, so the
        /// count refers to the session's current supplement.
        /// </summary>
        public int fetchVehicleSuppCountForAddedVehicleRenewal(SessionContext irpSessionContext)
        {
            logger.debug("Entering VehicleQueryService.fetchVehicleSuppCountForAddedVehicleRenewal()");
            AppErrors errorsList = new AppErrors();
            int count = 0;
            try
            {
                count = _vehicleSupplementDao.fetchVehicleSuppCountForAddedVehicleRenewal(irpSessionContext.getAccountNumber(), irpSessionContext.getFleetNumber(),
                    irpSessionContext.getFleetExpCcYy(), irpSessionContext.getFleetExpMm(), irpSessionContext.getSupplementNbr());
            }
            catch (Exception e)
            {
                logger.fatal("Exception at VehicleQueryService.fetchVehicleSuppCountForAddedVehicleRenewal()  : ", e);
                throw new Exception("Exception at VehicleQueryService.fetchVehicleSuppCountForAddedVehicleRenewal() : " + e.Message, e);
            }
            logger.debug("Exiting VehicleQueryService.fetchVehicleSuppCountForAddedVehicleRenewal()");
            return count;
        }

        /// <summary>
        /// DateTime.MinValue is the starting value; any value returned by the DAO replaces it.
        /// </summary>
        public DateTime getDeleteDateForInstallment(int accountNo, short fleetNo, short fleetExpYear, short fleetExpMonth, int vehId)
        {
            logger.debug("entering VehicleQueryService.getDeleteDateForInstallment()");
            DateTime deleteDate = DateTime.MinValue;
            try
            {
                deleteDate = _vehicleSupplementDao.getDeleteDateForInstallment(accountNo, fleetNo, fleetExpYear, fleetExpMonth, vehId);
            }
            catch (Exception e)
            {
                logger.fatal("Exception at VehicleQueryService.getDeleteDateForInstallment() while fetching vehicleDetails: " + e);
                throw new Exception("Exception at VehicleQueryService.getDeleteDateForInstallment() while fetching vehicleDetails : " + e.Message, e);
            }
            logger.debug("exiting VehicleQueryService.getDeleteDateForInstallment()");
            return deleteDate;
        }

        /// <summary>
        /// Looks up the fleet-vehicle row by its full key of account, fleet, expiry year, expiry
        /// month and vehicle id. Only the exit is logged.
        /// </summary>
        public FleetVehicleDto getFleetVehicleDetail(int accountNbr, short fleetNbr, short fleetYear, short fleetExpMm, int vehId)
        {
            FleetVehicleDto fleetVehicleDto = null;
            try
            {
                fleetVehicleDto = _fleetVehicleDao.get(accountNbr, fleetNbr, fleetYear, fleetExpMm, vehId);
            }
            catch (Exception e)
            {

                logger.fatal("Exception at VehicleQueryService.getFleetVehicleDetail() while fetching FleetVehicle : ", e);
                throw new Exception("Exception at VehicleQueryService.getFleetVehicleDetail() while fetching FleetVehicle : " + e.Message, e);

            }
            logger.debug("Exiting VehicleQueryService.getFleetVehicleDetail()");
            return fleetVehicleDto;
        }
    }
}
