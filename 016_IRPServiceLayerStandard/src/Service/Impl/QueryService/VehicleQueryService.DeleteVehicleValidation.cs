/*
 * Serves the vehicle-deletion screens of a fleet supplement: listing candidate vehicles with
 * paging, finding page numbers, validating a chosen set of deletions, and a few single-row
 * lookups. Most methods follow one pattern. They log entry, make one DAO call, and on any
 * exception log it as fatal and rethrow a new Exception whose message carries the method name and
 * the original message, with the original exception kept as InnerException. The list fetches and
 * the page-number fetches take the same filter arguments, and the list fetches report the total
 * row count back through a ref parameter. validateForDEV and validateForFOSO read account, fleet,
 * expiry and supplement keys from the SessionContext. They collect business-rule failures into an
 * AppErrors object rather than throwing, so a caller must inspect the returned errors. The
 * injected DAOs, query services and logger are fields of the partial class.
 */
using System;
using System.Collections.Generic;
using IRPDataLayer.Standard.Dao;
using IRPServiceLayer.Standard.Service.IQuery;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Resources;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Vo.Enterprise;

namespace IRPServiceLayer.Standard.Service.Impl.QueryService
{
    public partial class VehicleQueryService : IVehicleQueryService
    {
        /// <summary>
        /// Passes straight through to the vehicle-supplement DAO; SecHalfSupNo is ref so the DAO
        /// can write a supplement number back to the caller. A null result is returned unchanged,
        /// and validateForDEV treats a non-null row from the same DAO call as a blocking condition.
        /// </summary>
        public VehicleSupplementDto fetchVehicleSupplementDetailsToValidateForSHP(int accountNbr, short fleetNo, short fleetExpYear, short fleetExpMonth, short suppNo, int vehicleId, ref short SecHalfSupNo)
        {
            logger.debug("Entering VehicleQueryService.fetchVehicleSupplementDetailsToValidateForSHP()");
            VehicleSupplementDto vehSuppDto = null;
            try
            {
                vehSuppDto = _vehicleSupplementDao.fetchVehicleSupplementDetailsToValidateForSHP(accountNbr, fleetNo, fleetExpYear, fleetExpMonth, suppNo, vehicleId, ref SecHalfSupNo);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception at VehicleQueryService.fetchVehicleSupplementDetailsToValidateForSHP() while fetching VehicleSupplement : ", ex);
                // The original exception stays as InnerException, so callers catching this get the
                // method name in Message and the full original stack underneath; every wrapper in
                // this file rethrows the same way.
                throw new Exception("Exception at VehicleQueryService.fetchVehicleSupplementDetailsToValidateForSHP() while fetching VehicleSupplement : "+ex.Message, ex);
            }
            logger.debug("Exiting VehicleQueryService.fetchVehicleSupplementDetailsToValidateForSHP()");
            return vehSuppDto;
        }

        /// <summary>
        /// Unlike most lookups here, this one is keyed by VIN string and fleet expiry year only,
        /// with no expiry month; the DAO result, including null, is returned as is.
        /// </summary>
        public VehicleSupplementDto getVehSuppDtoForRefundForWhichSecondHalfNotPaid(int accountNbr,
            short fltNbr, short fltExpYear, short supNbr, string vinId)
        {
            VehicleSupplementDto vehSuppDto = null;
            logger.debug("Entering VehicleQueryService.getVehSuppDtoForRefundForWhichSecondHalfNotPaid()");
            try
            {
                vehSuppDto = _vehicleSupplementDao.getVehSuppDtoForRefundForWhichSecondHalfNotPaid(accountNbr,
                    fltNbr, fltExpYear, supNbr, vinId);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in VehicleQueryService.getVehSuppDtoForRefundForWhichSecondHalfNotPaid():" + ex.Message, ex);
                throw new Exception("Exception in VehicleQueryService.getVehSuppDtoForRefundForWhichSecondHalfNotPaid():" + ex.Message, ex);
            }
            logger.debug("Exiting VehicleQueryService.getVehSuppDtoForRefundForWhichSecondHalfNotPaid()");
            return vehSuppDto;
        }

        /// <summary>
        /// Chooses between two DAO queries by irpFunction. The renewal query takes lastSix and the
        /// unit, VIN and plate filters but no sort, paging or regstatus arguments, so on that path
        /// totalNbr keeps whatever value the caller passed in.
        /// </summary>
        public List<DeleteVehicleDto> fetchDeleteVehicleDtos(string SortExpression, SortDirection SortDirection, int accountNbr, short fltNbr, short fltExpYear, short fltExpMonth, short supNbr, string unitNbr, string vin, string plateNbr, int pageNbr, int pageSize, ref int totalNbr, string[] regstatus, string irpFunction,bool lastSix=false)
        {
            var vehicleDtos = new List<DeleteVehicleDto>();
            logger.debug("Entering VehicleQueryService.fetchDeleteVehicleDtos()");
            try
            {
                // string.Equals here is ordinal and case-sensitive, so "rwc" takes the paged
                // branch, while validateForDEV compares the same function codes ignoring case; a
                // null irpFunction throws and surfaces as the wrapped exception.
                if (irpFunction.Equals("RWC"))
                {
                    vehicleDtos = _fleetVehicleDao.fetchDeleteVehicleDtosForRenewal(accountNbr, fltNbr, fltExpYear, fltExpMonth, supNbr,lastSix,unitNbr,vin,plateNbr);
                }
                else 
                {
                    // Only this branch lets the DAO set totalNbr through ref, which the caller
                    // needs to size its pager.
                    vehicleDtos = _fleetVehicleDao.fetchDeleteVehicleDtos(SortExpression, SortDirection, accountNbr, fltNbr, fltExpYear, fltExpMonth, supNbr, unitNbr, vin, plateNbr, pageNbr, pageSize, ref totalNbr,regstatus,lastSix);
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in VehicleQueryService.fetchDeleteVehicleDtos():" + ex.Message, ex);
                throw new Exception("Exception in VehicleQueryService.fetchDeleteVehicleDtos():" + ex.Message, ex);
            }
            logger.debug("Exiting VehicleQueryService.fetchDeleteVehicleDtos()");
            return vehicleDtos;
        }

        /// <summary>
        /// Returns the page number the DAO computes from the filters and pageSize for the renewal
        /// listing; unlike fetchDeleteVehicleDtosPageNo it takes no regstatus filter.
        /// </summary>
        public int fetchDeleteVehicleDtosPageNoForRenewal(string SortExpression, SortDirection SortDirection, int accountNbr, short fltNbr, short fltExpYear, short fltExpMonth, short supNbr, string unitNbr, string vin, string plateNbr, int pageSize)
        {
            logger.debug("Entering VehicleQueryService.fetchDeleteVehicleDtosPageNoForRenewal()");
            int pageNo = 0;
            try
            {
                pageNo = _fleetVehicleDao.fetchDeleteVehicleDtosPageNoForRenewal(SortExpression, SortDirection, accountNbr, fltNbr, fltExpYear, fltExpMonth, supNbr, unitNbr, vin, plateNbr, pageSize);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in VehicleQueryService.fetchDeleteVehicleDtosPageNoForRenewal():" + ex.Message, ex);
                throw new Exception("Exception in VehicleQueryService.fetchDeleteVehicleDtosPageNoForRenewal()" + ex.Message, ex);
            }
            logger.debug("Exiting VehicleQueryService.fetchDeleteVehicleDtosPageNoForRenewal()");
            return pageNo;
        }

        /// <summary>
        /// Same as the renewal variant but passes regstatus through to the DAO, matching the filter
        /// set of the paged branch of fetchDeleteVehicleDtos.
        /// </summary>
        public int fetchDeleteVehicleDtosPageNo(string SortExpression, SortDirection SortDirection, int accountNbr, short fltNbr, short fltExpYear, short fltExpMonth, short supNbr, string unitNbr, string vin, string plateNbr, int pageSize, string[] regstatus)
        {
            logger.debug("Entering VehicleQueryService.fetchDeleteVehicleDtosPageNo()");
            int pageNo = 0;
            try
            {
                pageNo = _fleetVehicleDao.fetchDeleteVehicleDtosPageNo(SortExpression, SortDirection, accountNbr, fltNbr, fltExpYear, fltExpMonth, supNbr, unitNbr, vin, plateNbr, pageSize,regstatus);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in VehicleQueryService.fetchDeleteVehicleDtosPageNo():" + ex.Message, ex);
                throw new Exception("Exception in VehicleQueryService.fetchDeleteVehicleDtosPageNo():" + ex.Message, ex);
            }
            logger.debug("Exiting VehicleQueryService.fetchDeleteVehicleDtosPageNo()");
            return pageNo;
        }

        /// <summary>
        /// Runs the business checks for deleting the given vehicles and returns every failure found
        /// as AppErrors. It first rejects an empty selection or a supplement whose state is not
        /// "O". It then checks each vehicle in order: a later supplement, the edit matrix,
        /// installment eligibility, deletion dates by IRP function, a second-half-payment row, and
        /// unpaid installments due before the deletion date. Several checks break out of the loop,
        /// so vehicles after the failing one are not checked. The final installment-list test still
        /// runs after a break.
        /// </summary>
        public AppErrors validateForDEV(List<DeleteVehicleDto> deleteVehicleDtos, SessionContext irpSessionContext)
        {
            logger.debug("Entering VehicleQueryService.validateForDEV()");
            // Collects, as strings, the vehicle IDs that qualify for the installment plan; only
            // its Count is read, after the loop.
            var intrastateALWVehRegIds = new List<string>();
            // These session reads sit before the try block, so a conversion or access failure here
            // propagates without the fatal log or the wrapping applied below.
            int accountNbr = Convert.ToInt32(irpSessionContext.getAccountNumber());
            short fltNbr = irpSessionContext.getFleetNumber();
            short fltExpYear = irpSessionContext.getFleetExpCcYy();
            short fltExpMonth = irpSessionContext.getFleetExpMm();
            short suppNbr = irpSessionContext.getSupplementNbr();
            var appErrors = new AppErrors();
            try
            {
                // The fleet row is loaded once and supplies the fleet type and the effective and
                // expiry dates used by every date check in the loop.
                var flt = _fleetDao.fetchFleet(accountNbr, fltNbr, fltExpYear, fltExpMonth);
                // The session's current supplement supplies the state indicator and the effective
                // date.
                var supplement = _iSupplementQueryService.getSupplement(accountNbr, fltNbr, fltExpYear, fltExpMonth, suppNbr);
                // Supplement number 0 of the same fleet is read only for its QuatPaymF flag in the
                // final IRPVEH467 test.
                var supplementForPaymentOption = _iSupplementQueryService.getSupplement(accountNbr, fltNbr, fltExpYear, fltExpMonth, 0);

                // With an empty list only IRPVEH201 is added; the IRPVEH467 test sits inside the
                // final else, so it cannot fire alongside it.
                if (deleteVehicleDtos.Count == 0)
                    appErrors.addAppError(new AppError(UtilSettings.ErrorMessages(ErrorMessages.IRPVEH201)));
                else if (!StringUtil.equalsIgnoreCase(supplement.getSuppStateInd(), "O"))
                    appErrors.addAppError(UtilSettings.ErrorMessages(ErrorMessages.IRPVEH202));
                else
                {
                    // Errors accumulate across vehicles, so once any vehicle has added an error,
                    // the check after the installment step stops the loop for the next vehicle
                    // that reaches it.
                    foreach (DeleteVehicleDto deleteVehicleDto in deleteVehicleDtos)
                    {
                        // A vehicle present in a later supplement gets GEN1195 with the first such
                        // supplement number and is skipped with continue. Because that error is
                        // now in appErrors, the next vehicle still runs its edit matrix and
                        // installment steps but then stops at the error check.
                        var futureSuppDtos = _vehicleSupplementDao.vehicleExistsInFutureSupplement(accountNbr, fltNbr, fltExpYear, fltExpMonth, suppNbr, deleteVehicleDto.VehId);
                        if (futureSuppDtos.Count > 0)
                        {
                            appErrors.addAppError(new AppError(string.Format(UtilSettings.ErrorMessages(ErrorMessages.GEN1195), deleteVehicleDto.UnitNo, futureSuppDtos[0].getSupNo())));
                            continue;
                        }
                        // When the vehicle has no row in the current supplement, the previous row
                        // chosen by the vehicle's sequence number is used instead. Its
                        // registration ID leads to the registrant whose weight group number is fed
                        // to editMatrix.
                        var vehSuppDto = _vehicleSupplementDao.getVehicleSupplementDetails(accountNbr, fltNbr, fltExpYear, fltExpMonth, suppNbr, deleteVehicleDto.VehId);
                        if (vehSuppDto == null)
                        {
                            vehSuppDto = _vehicleSupplementDao.prevVehSupDtoForWtGrpNo(accountNbr, fltNbr, fltExpYear, fltExpMonth, suppNbr, deleteVehicleDto.VehId, deleteVehicleDto.SeqNbr);
                        }
                        var registrantDto = _registrantDao.fetchRegistrantDetails(vehSuppDto.getRegId());
                        // Edit-matrix errors are merged for every vehicle that gets this far,
                        // before any break can happen.
                        appErrors.addAppErrors(_iVehicleSupplementQueryService.editMatrix(irpSessionContext, deleteVehicleDto.VehId, registrantDto.getWgtGrpNo()));

                        // Runs only when installment plans are enabled. When they are disabled the
                        // ID list stays empty, so QuatPaymF "Y" on supplement 0 always produces
                        // IRPVEH467.
                        if (Constants.IsInstallmentPlanAllowed)
                        {
                            // pt marks trailer and logo fleet types and validate marks light
                            // intrastate vehicles. A vehicle is added to the list only when
                            // neither excludes it and the supplement it was added in uses the
                            // installment payment type.
                            bool pt = false;
                            bool validate = true;
                            // Vehicles flagged "Y" in PellavelFlag are never added to the
                            // installment list. Because of this, they alone can never keep
                            // IRPVEH467 from being raised at the end.
                            if (!StringUtil.equalsIgnoreCase(deleteVehicleDto.PellavelFlag, "Y"))
                            {
                                // Uses the class's own three-argument lookup keyed by the row's
                                // account, fleet and vehicle ID; a null result means the vehicle
                                // is not counted.
                                var vehSuppDto1 = fetchVehicleSuppDtoInWhichVehIsAdded(vehSuppDto.AccountNo,vehSuppDto.FleetNo,vehSuppDto.VehID);
                                if (vehSuppDto1 != null)
                                {
                                    var supplementDto = _iSupplementQueryService.getSupplement(vehSuppDto1.AccountNo, vehSuppDto1.FleetNo, vehSuppDto1.FltExpYr, vehSuppDto1.FltExpM, vehSuppDto1.SuppNo);
                                    var addedRegistrantDto = _registrantDao.fetchRegistrantDetails(vehSuppDto1.RegId);
                                    // The weight test reads the registrant of the supplement that
                                    // added the vehicle, while the ID recorded at the end comes
                                    // from the current registrant.
                                    if (StringUtil.equalsIgnoreCaseOr(flt.FltType,
                                        new string[] {
                                            CMVTrailerFleetTypes.Annual_Trailer_Fleet,
                                            CMVTrailerFleetTypes.Logo_Fleet_Type,
                                            CMVTrailerFleetTypes.Permanent_Trailer_Fleet,
                                            CMVTrailerFleetTypes.Rental_Trailer_Fleet }))
                                        pt = true;
                                    else if (StringUtil.equalsIgnoreCase(flt.CMVFleetType, CMV_FLEET_TYPES.INTRASTATE) && addedRegistrantDto.getGrossWgtQ() < Constants.MinimumWeightForInstallment)
                                        validate = false;
                                    
                                    // For example, in an intrastate fleet whose adding
                                    // registrant's gross weight is below
                                    // MinimumWeightForInstallment, validate is false and the
                                    // vehicle is not recorded even under an installment payment
                                    // option.
                                    if (supplementDto != null && supplementDto.PaymentOption == Constants.PaymentTypeForIRP.INSTALLMENT_PAYMENT_TYPE && !pt && validate)
                                        intrastateALWVehRegIds.Add(registrantDto.VehicleID.ToString());
                                }
                            }
                        }

                        // From here on the checks run only while no error of any kind has been
                        // collected, so a single failure ends validation of the remaining
                        // vehicles.
                        if (AppUtil.extractErrors(appErrors) != null)
                        {
                            break;
                        }
                        var validateWghtCategory = true;
                        if (StringUtil.equalsIgnoreCase(irpSessionContext.IrpFunction, "RWC"))
                        {
                            var fleetPrevYear = _fleetDao.fetchFleetDtoPreviousYear(flt.AccountNbr, flt.FleetNbr, flt.FltExpYear, flt.FltExpMonth);
                            if (flt.FltType != fleetPrevYear.FltType)
                                validateWghtCategory = false;
                        }
                        // DEV and CMB deletions are bounded by fleet and supplement dates, while
                        // RWC takes its own branch below with a one-day grace before the fleet
                        // effective date.
                        if (StringUtil.equalsIgnoreCaseOr(irpSessionContext.getIrpFunction(), new string[] { "DEV", "CMB" }))
                        {
                            // Looks up, by VIN within the session's supplement, the row in which
                            // the vehicle was added. Its presence and effective date decide which
                            // date rules apply.
                            var vehicleSupplementDto1 = _vehicleSupplementDao.fetchVehicleSuppDtoInWhichVehIsAdded(Convert.ToInt32(irpSessionContext.getAccountNumber()), irpSessionContext.getFleetNumber(), irpSessionContext.getFleetExpCcYy(), irpSessionContext.getFleetExpMm(), irpSessionContext.getSupplementNbr(), deleteVehicleDto.Vin);
                            // This branch runs when that row exists and the deletion date falls in
                            // a different month or year from the supplement's effective date.
                            // Every path through it adds an error: IRPVEH205, IRPVEH206 or
                            // IRPVEH364.
                            if (vehicleSupplementDto1 != null && (deleteVehicleDto.DelDate.Month != supplement.getSuppEffDate().Month || deleteVehicleDto.DelDate.Year != supplement.getSuppEffDate().Year))
                                {
                                    // A deletion after the fleet expiry date adds IRPVEH205 and
                                    // stops the loop.
                                    if (deleteVehicleDto.DelDate > new DateTime(flt.getFltExpYear(), flt.getFltExpMonth(), flt.getFltExpDay()))
                                    {
                                        appErrors.addAppError(new AppError(string.Format(UtilSettings.ErrorMessages(ErrorMessages.IRPVEH205), deleteVehicleDto.UnitNo, deleteVehicleDto.Vin)));
                                        break;
                                    }
                                    else if (deleteVehicleDto.DelDate < flt.getFltEffDate() || deleteVehicleDto.DelDate > supplement.getSuppEffDate())
                                    {
                                        // A date before the fleet effective date or after the
                                        // supplement effective date adds IRPVEH206 without a
                                        // break, so the SHP check below still runs for this
                                        // vehicle.
                                        appErrors.addAppError(new AppError(string.Format(UtilSettings.ErrorMessages(ErrorMessages.IRPVEH206), StringUtil.DateToString(flt.getFltEffDate()), StringUtil.DateToString(supplement.getSuppEffDate()), deleteVehicleDto.UnitNo, deleteVehicleDto.Vin)));
                                    }
                                    else
                                    {
                                        // Reaching here means the date lies inside the fleet
                                        // period but in an earlier month than the supplement's
                                        // effective date; that is reported as IRPVEH364 with the
                                        // supplement effective date.
                                        appErrors.addAppError(new AppError(string.Format(UtilSettings.ErrorMessages(ErrorMessages.IRPVEH364), StringUtil.DateToString(supplement.getSuppEffDate()), deleteVehicleDto.UnitNo, deleteVehicleDto.Vin)));
                                        break;
                                    }
                                }
                                else
                                {
                                    // Here the deletion date is in the supplement's effective
                                    // month, or no adding row was found. It may not precede the
                                    // adding row's effective date, and in both cases it must lie
                                    // within the fleet's effective and expiry dates.
                                    if (vehicleSupplementDto1 != null && deleteVehicleDto.DelDate < vehicleSupplementDto1.getVehSupEffDt())
                                    {
                                        appErrors.addAppError(new AppError(string.Format(UtilSettings.ErrorMessages(ErrorMessages.IRPVEH204),
                                            AppResources.lblDelInaDate,
                                            StringUtil.DateToString(vehicleSupplementDto1.getVehSupEffDt()),
                                            deleteVehicleDto.UnitNo,
                                            deleteVehicleDto.Vin)));
                                        break;
                                    }
                                    else if (deleteVehicleDto.DelDate < flt.getFltEffDate() || deleteVehicleDto.DelDate > new DateTime(flt.getFltExpYear(), flt.getFltExpMonth(), flt.getFltExpDay()))
                                    {
                                        // Unlike the IRPVEH206 above, the upper bound reported
                                        // here is the fleet expiry date rather than the supplement
                                        // effective date.
                                        appErrors.addAppError(new AppError(string.Format(UtilSettings.ErrorMessages(ErrorMessages.IRPVEH206), StringUtil.DateToString(flt.getFltEffDate()), StringUtil.DateToString(new DateTime(flt.getFltExpYear(), flt.getFltExpMonth(), flt.getFltExpDay())), deleteVehicleDto.UnitNo, deleteVehicleDto.Vin)));
                                        break;
                                    }
                                }

                            // new short() starts the supplement number at 0. The DAO writes the
                            // actual number through ref, and that number is shown in IRPVEH182
                            // with the "SHP" text.
                            var suppNbrForSHPCheck = new short();
                            var vehicleSHPSupplementDto = _vehicleSupplementDao.fetchVehicleSupplementDetailsToValidateForSHP(accountNbr, fltNbr, fltExpYear, fltExpMonth, suppNbr, deleteVehicleDto.VehId, ref suppNbrForSHPCheck);
                            if (vehicleSHPSupplementDto != null)
                            {
                                appErrors.addAppError(new AppError(string.Format(UtilSettings.ErrorMessages(ErrorMessages.IRPVEH182), deleteVehicleDto.Vin, "SHP", suppNbrForSHPCheck)));
                                break;
                            }
                        }
                        else if (StringUtil.equalsIgnoreCase(irpSessionContext.getIrpFunction(), "RWC"))
                        {
                            if (flt != null)
                            {
                                var flteff = flt.getFltEffDate();
                                if (deleteVehicleDto.DelDate < flteff.AddDays(-1))
                                {
                                    appErrors.addAppError(new AppError(string.Format(UtilSettings.ErrorMessages(ErrorMessages.IRPVEH207),
                                        StringUtil.DateToString(flteff.AddDays(-1)),
                                        deleteVehicleDto.UnitNo.Replace("\n", string.Empty),
                                        deleteVehicleDto.Vin.Replace("\n", string.Empty))
                                        ));
                                    break;
                                }
                                else if (deleteVehicleDto.DelDate > new DateTime(flt.getFltExpYear(), flt.getFltExpMonth(), flt.getFltExpDay()))
                                {
                                    appErrors.addAppError(new AppError(string.Format(UtilSettings.ErrorMessages(ErrorMessages.IRPVEH208),
                                        deleteVehicleDto.UnitNo.Replace("\n", string.Empty),
                                        deleteVehicleDto.Vin.Replace("\n", string.Empty))));
                                    break;
                                }
                            }
                        }
                        // Runs for every function, including RWC, but skips the permanent, annual,
                        // rental trailer and logo fleet types listed here.
                        if (Constants.IsInstallmentPlanAllowed)
                        {
                            if (flt != null && !StringUtil.equalsIgnoreCaseOr(flt.FltType, new string[] { CMVFleetTypes.Permanent_Trailer_Fleet, CMVFleetTypes.Annual_Trailer_Fleet, CMVFleetTypes.Rental_Trailer_Fleet, CMVFleetTypes.Logo_Fleet_Type }))
                            {
                                // Finds the supplement in which the vehicle was added, by account,
                                // fleet and vehicle ID, and then reads that supplement's
                                // payment-plan rows.
                                var vehSuppDto3 = _vehicleSupplementDao.fetchVehicleSuppDtoInWhichVehIsAdded(Convert.ToInt32(irpSessionContext.getAccountNumber()), irpSessionContext.getFleetNumber(), deleteVehicleDto.VehId);
                                if (vehSuppDto3 != null)
                                {
                                    bool validateWt = true;
                                    var registrantDto3 = _registrantDao.fetchRegistrantDetails(vehSuppDto3.getRegId());
                                    // Light intrastate vehicles are exempt from the
                                    // unpaid-installment check, mirroring the weight rule in the
                                    // installment-list step.
                                    if (StringUtil.equalsIgnoreCase(flt.CMVFleetType, CMV_FLEET_TYPES.INTRASTATE) && registrantDto3.getGrossWgtQ() < Constants.MinimumWeightForInstallment)
                                        validateWt = false;

                                    var mcsPaymentPlanDto = _iMcsPaymentPlanQueryService.getMcsPaymentPlanDtos(vehSuppDto3.AccountNo, vehSuppDto3.FltExpYr, vehSuppDto3.FltExpM, vehSuppDto3.FleetNo, vehSuppDto3.SuppNo);
                                    if (mcsPaymentPlanDto != null)
                                    {
                                        // Each unpaid installment due before the deletion date
                                        // adds its own IRPVEH362, so one vehicle can add several;
                                        // none of these errors break the loop.
                                        foreach (McsPaymentPlanDto paymentPlanDto in mcsPaymentPlanDto)
                                        {
                                            if (!StringUtil.equalsIgnoreCase(paymentPlanDto.PayPlanStatus, Constants.InvoiceStatus.PAID)
                                                & validateWt)
                                            {
                                                // CompareTo greater than zero means strictly later,
                                                // so deleting on the due date itself passes.
                                                if (deleteVehicleDto.DelDate.CompareTo(paymentPlanDto.PayDueDate) > 0)
                                                {
                                                    appErrors.addAppError(new AppError(string.Format(UtilSettings.ErrorMessages(ErrorMessages.IRPVEH362), deleteVehicleDto.UnitNo.Replace("\n", string.Empty), deleteVehicleDto.Vin.Replace("\n", string.Empty))));
                                                }
                                            }
                                        }
                                    }
                                }
                            }

                        }
                    }
                    // Runs even after an early break, so it reflects only the vehicles examined
                    // before the loop stopped. The QuatPaymF test uses ==, which is
                    // case-sensitive, unlike the other flag checks here. The message comes from
                    // ApplicationMessages rather than ErrorMessages.
                    if (intrastateALWVehRegIds.Count == 0 && supplementForPaymentOption.QuatPaymF == "Y")
                        appErrors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.IRPVEH467));
                }
            }
            catch (Exception ex)
            {
                // A thrown exception discards the errors collected so far; callers get either the
                // full AppErrors or an exception.
                logger.fatal("Exception in VehicleQueryService.validateForDEV():" + ex.Message, ex);
                throw new Exception("Exception in VehicleQueryService.validateForDEV():" + ex.Message, ex);
            }
            finally { }
            logger.debug("Exiting VehicleQueryService.validateForDEV()");
            // An AppErrors with no entries means every examined check passed.
            return appErrors;
        }

        /// <summary>
        /// Gets the active vehicle for FTF for pagination
        /// </summary>
        /// <param name="SortExpression"></param>
        /// <param name="SortDirection"></param>
        /// <param name="accountNbr"></param>
        /// <param name="fleetNo"></param>
        /// <param name="fleetExpYear"></param>
        /// <param name="fleetExpMonth"></param>
        /// <param name="suppNo"></param>
        /// <param name="oldFleetNo"></param>
        /// <param name="oldFleetExpYear"></param>
        /// <param name="oldFleetExpMonth"></param>
        /// <param name="regstatus"></param>
        /// <returns></returns>
        public List<VehicleSelectionDto> fetchActiveVehicleForFTF(string SortExpression, SortDirection SortDirection, int accountNbr, short fleetNo, short fleetExpYear, short fleetExpMonth, short suppNo, short oldFleetNo, short oldFleetExpYear, short oldFleetExpMonth, string[] regstatus, int pageNbr, int pageSize, ref int totalNbr)
        {
            logger.debug("Entering VehicleQueryService.fetchActiveVehicleForFTF()");
            List<VehicleSelectionDto> vehicleSelectionDto = null;
            try
            {
                // The DAO fills totalNbr through ref for paging; a null result is returned as is.
                vehicleSelectionDto = _vehicleDao.fetchActiveVehicleForFTF(SortExpression, SortDirection, accountNbr, fleetNo, fleetExpYear, fleetExpMonth, suppNo, oldFleetNo, oldFleetExpYear, oldFleetExpMonth, regstatus, pageNbr, pageSize, ref totalNbr);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception at VehicleQueryService.fetchActiveVehicleForFTF() while fetching Vehicle details : ", ex);
                throw new Exception("Exception at VehicleQueryService.fetchActiveVehicleForFTF() while fetching Vehicle details : "+ex.Message, ex);
            }
            logger.debug("exiting VehicleQueryService.fetchActiveVehicleForFTF()");
            return vehicleSelectionDto;
        }
        /// <summary>
        /// Gets the page No for pagination of Active Vehicles for FTF
        /// </summary>
        /// <param name="SortExpression"></param>
        /// <param name="SortDirection"></param>
        /// <param name="accountNbr"></param>
        /// <param name="fleetNo"></param>
        /// <param name="fleetExpYear"></param>
        /// <param name="fleetExpMonth"></param>
        /// <param name="suppNo"></param>
        /// <param name="oldFleetNo"></param>
        /// <param name="oldFleetExpYear"></param>
        /// <param name="oldFleetExpMonth"></param>
        /// <param name="unitNbr"></param>
        /// <param name="vin"></param>
        /// <param name="plateNbr"></param>
        /// <param name="regstatus"></param>
        /// <param name="pageSize"></param>
        /// <returns></returns>
        public int fetchActiveVehiclePageNoForFTF(string SortExpression, SortDirection SortDirection, int accountNbr, short fleetNo, short fleetExpYear, short fleetExpMonth, short suppNo, short oldFleetNo, short oldFleetExpYear, short oldFleetExpMonth, string unitNbr, string vin, string plateNbr, string[] regstatus, int pageSize)
        {
            logger.debug("Entering VehicleQueryService.fetchActiveVehiclePageNoForFTF()");
            int pageNo = 0;
            try
            {
                // Unlike the list overload above, this takes the unit, VIN and plate filters, so
                // it matches the second fetchActiveVehicleForFTF overload.
                pageNo = _vehicleDao.fetchActiveVehiclePageNoForFTF(SortExpression, SortDirection, accountNbr, fleetNo, fleetExpYear, fleetExpMonth, suppNo, oldFleetNo, oldFleetExpYear, oldFleetExpMonth,unitNbr,vin,plateNbr,regstatus,pageSize);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception at VehicleQueryService.fetchActiveVehiclePageNoForFTF() while fetching Vehicle details : ", ex);
                throw new Exception("Exception at VehicleQueryService.fetchActiveVehiclePageNoForFTF() while fetching Vehicle details : "+ex.Message, ex);
            }
            logger.debug("exiting VehicleQueryService.fetchActiveVehiclePageNoForFTF()");
            return pageNo;
        }

        /// <summary>
        /// Overload of the list fetch that adds unit, VIN and plate filters; it passes them to the
        /// matching DAO overload and receives totalNbr through ref in the same way.
        /// </summary>
        public List<VehicleSelectionDto> fetchActiveVehicleForFTF(string SortExpression, SortDirection SortDirection, int accountNbr, short fleetNo, short fleetExpYear, short fleetExpMonth, short suppNo, short oldFleetNo, short OldFleetExpYear, short OldFleetExpMonth, string unitNbr, string vin, string plateNbr, string[] regstatus, int pageNbr, int pageSize, ref int totalNbr)
        {
            logger.debug("Entering VehicleQueryService.fetchActiveVehicleForFTF()");
            List<VehicleSelectionDto> vehicleSelectionDto = null;
            try
            {
                vehicleSelectionDto = _vehicleDao.fetchActiveVehicleForFTF(SortExpression, SortDirection, accountNbr, fleetNo, fleetExpYear, fleetExpMonth, suppNo, oldFleetNo, OldFleetExpYear, OldFleetExpMonth, unitNbr, vin, plateNbr, regstatus, pageNbr, pageSize, ref totalNbr);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception at VehicleQueryService.fetchActiveVehicleForFTF() while fetching Vehicle details : ", ex);
                throw new Exception("Exception at VehicleQueryService.fetchActiveVehicleForFTF() while fetching Vehicle details : "+ex.Message, ex);
            }
            logger.debug("exiting VehicleQueryService.fetchActiveVehicleForFTF()");
            return vehicleSelectionDto;
        }

        /// <summary>
        /// Page-number counterpart of fetchDeleteVehicleDtosForFOSO, taking the same filters
        /// without a regstatus argument.
        /// </summary>
        public int fetchDeleteVehicleDtosPageNoFOSO(string SortExpression, SortDirection SortDirection, int accountNbr, short fltNbr, short fltExpYear, short fltExpMonth, short supNbr, string unitNbr, string vin, string plateNbr, int pageSize)
        {
            logger.debug("Entering VehicleQueryService.fetchDeleteVehicleDtosPageNoFOSO()");
            int pageNo = 0;
            try
            {
                pageNo = _fleetVehicleDao.fetchDeleteVehicleDtosPageNoFOSO(SortExpression, SortDirection, accountNbr, fltNbr, fltExpYear, fltExpMonth, supNbr, unitNbr, vin, plateNbr, pageSize);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in VehicleQueryService.fetchDeleteVehicleDtosPageNoFOSO():" + ex.Message, ex);
                throw new Exception("Exception in VehicleQueryService.fetchDeleteVehicleDtosPageNoFOSO():" + ex.Message, ex);
            }
            logger.debug("Exiting VehicleQueryService.fetchDeleteVehicleDtosPageNoFOSO()");
            return pageNo;
        }

        /// <summary>
        /// Validation for FOSO checks only the edit matrix for each vehicle. It never breaks, so
        /// every vehicle is examined, and an empty list yields an empty AppErrors. Session reads
        /// are inside the try here, so their failures are logged and wrapped.
        /// </summary>
        public AppErrors validateForFOSO(List<DeleteVehicleDto> deleteVehicleDtos, SessionContext irpSessionContext)
        {
            logger.debug("Entering VehicleQueryService.validateForFOSO()");
            AppErrors appErrors = new AppErrors();
            try
            {
                int accountNbr = Convert.ToInt32(irpSessionContext.getAccountNumber());
                short fltNbr = irpSessionContext.getFleetNumber();
                short fltExpYear = irpSessionContext.getFleetExpCcYy();
                short fltExpMonth = irpSessionContext.getFleetExpMm();
                short suppNbr = irpSessionContext.getSupplementNbr();
                foreach(DeleteVehicleDto deleteVehicleDto in deleteVehicleDtos)
                {
                    // Uses the vehicle's row with the highest supplement number; vehicles with no
                    // such row add no errors.
                    VehicleSupplementDto vehSuppDto = _vehicleSupplementDao.fetchVehicleSupplementDetailsWithMaxSuppNbr(accountNbr, fltNbr, fltExpYear, fltExpMonth, suppNbr, deleteVehicleDto.VehId);
                    if (vehSuppDto != null)
                    {
                        var registrantDto = _registrantDao.fetchRegistrantDetails(vehSuppDto.getRegId());
                        // The vehicle ID given to editMatrix comes from the fetched row rather
                        // than from the selection DTO.
                        appErrors.addAppErrors(_iVehicleSupplementQueryService.editMatrix(irpSessionContext, vehSuppDto.getVehId(), registrantDto.getWgtGrpNo()));
                    }
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in VehicleQueryService.validateForFOSO():" + ex.Message, ex);
                throw new Exception("Exception in VehicleQueryService.validateForFOSO():" + ex.Message, ex);
            }
            finally { }
            logger.debug("Exiting VehicleQueryService.validateForFOSO()");
            return appErrors;
        }

        public List<DeleteVehicleDto> fetchDeleteVehicleDtosForFOSO(string SortExpression, SortDirection SortDirection, int accountNbr, short fltNbr, short fltExpYear, short fltExpMonth, short supNbr, string unitNbr, string vin, string plateNbr, int pageNbr, int pageSize, ref int totalNbr)
        {
            var vehicleDtos = new List<DeleteVehicleDto>();
            logger.debug("Entering VehicleQueryService.fetchDeleteVehicleDtosForFOSO()");
            try
            {
                
                // The DAO sets totalNbr through ref for the pager; sorting and paging are applied
                // by the DAO.
                vehicleDtos = _fleetVehicleDao.fetchDeleteVehicleDtosForFOSO(SortExpression, SortDirection, accountNbr, fltNbr, fltExpYear, fltExpMonth, supNbr, unitNbr, vin, plateNbr, pageNbr, pageSize, ref totalNbr);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in VehicleQueryService.fetchDeleteVehicleDtosForFOSO():" + ex.Message, ex);
                throw new Exception("Exception in VehicleQueryService.fetchDeleteVehicleDtosForFOSO():" + ex.Message, ex);
            }
            logger.debug("Exiting VehicleQueryService.fetchDeleteVehicleDtosForFOSO()");
            return vehicleDtos;
        }

        /// <summary>
        /// Month comes before year in this signature and is passed to the DAO in the same order, so
        /// callers must not swap them. amt is always assigned on return because the catch rethrows.
        /// </summary>
        public decimal getTagCreditAmount(int clientNo, short fltNo, short fltExpMm, short fltExpCcYy, short supNo)
        {
            logger.debug("Entering VehicleQueryService.getTagCreditAmount()");
            decimal amt;
            try
            {
                amt = _vehicleFeeDao.getTagCreditAmount(clientNo, fltNo, fltExpMm, fltExpCcYy, supNo);
            }
            catch(Exception ex)
            {
                logger.fatal("Exception in VehicleQueryService.getTagCreditAmount():" + ex.Message, ex);
                throw new Exception("Exception in VehicleQueryService.getTagCreditAmount():" + ex.Message, ex);
            }
            logger.debug("Exiting VehicleQueryService.getTagCreditAmount()");
            return amt;
        }

        public VehicleSupplementDto prevVehSupDtoForVehiTransInquiry(int accountNo, short fleetNo, short fleetExpYear, short fleetExpMonth, int vehid, int supNo)
        {
            logger.debug("Entering VehicleQueryService.prevVehSupDtoForVehiTransInquiry()");
            VehicleSupplementDto vehSuppDto = null;
            try
            {
                // The supplement number comes last and is an int, unlike the short supplement
                // numbers elsewhere; the DAO result, including null, is returned unchanged.
                vehSuppDto = _vehicleSupplementDao.prevVehSupDtoForVehiTransInquiry(accountNo, fleetNo, fleetExpYear, fleetExpMonth, vehid, supNo);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception at VehicleQueryService.prevVehSupDtoForVehiTransInquiry() while fetching VehicleSupplement : ", ex);
                throw new Exception("Exception at VehicleQueryService.prevVehSupDtoForVehiTransInquiry() while fetching VehicleSupplement : "+ex.Message, ex);
            }
            logger.debug("Exiting VehicleQueryService.prevVehSupDtoForVehiTransInquiry()");
            return vehSuppDto;
        }
    }
}
