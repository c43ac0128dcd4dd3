/*
 * Computes the Dalvaro parts of a fleet vehicle's fees on top of the VehicleFeeCalculator hooks it
 * overrides. The new, credit, back and trailer fee methods each look up a rate through getFeeRate
 * or an admin fee amount through getAdminFees. They then write the lookup key, the rate, a
 * readable formula and the unrounded result into the response under HandCalcKeys.
 * calculateBaseJurisFee works the other way round: it reads totals already on the response, such
 * as new fees, CMV fee and back fees, picks a list of admin fee codes and stores their amounts as
 * the admin fee map. Small helpers supply the fee type and vehicle type codes used in most rate
 * lookups, and a few overrides answer fixed policy questions or read driver configuration.
 */
using System;
using System.Collections.Generic;
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.driver;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.util;
using com.welvidex.feecalc.juris.ks;

namespace com.welvidex.feecalc.juris.ks
{
    /// <summary>
    /// Dalvaro fee rules for fleet vehicles. It builds lists of admin fee codes for each filing,
    /// looks up their amounts for the bill receipt month, and writes each step of the new, credit,
    /// back and trailer fee math into the response under HandCalcKeys so the result can be checked
    /// by hand.
    /// </summary>
    public abstract class DalvaroFeeCalculator : VehicleFeeCalculator
    {
        /// <summary>
        /// Static, so one logger is shared by every instance and subclass; the fee methods use it
        /// to log their inputs, intermediate values and the final response at debug level.
        /// </summary>
        private static readonly ILog logger = LogFactory.GetLogger(typeof(DalvaroFeeCalculator));
        /// <summary>
        /// Chooses which Dalvaro admin fees apply to this vehicle filing and stores their amounts,
        /// along with any back fees, in the response's admin fee map. It reads the response's new
        /// fee and CMV fee, so those must already be set before this runs. The fleet CMV type is
        /// dereferenced in several places without a null check, so a null type only gets through
        /// the branches that test for null first.
        /// </summary>
        public override void calculateBaseJurisFee(VehicleFeeRequest request, VehicleFeeResponse response)
        {
            logger.Debug("ENTRY");
             // The filing is described by two codes: the supplement type from the request and the
             // service type of the vehicle fee. Most tests below look at the first, some at the
             // second, and some need a particular pair of both.
             string supplementType = request.getSupplementType();
             string serviceType = request.getVehicleFee().getServiceType();
             logger.Debug("supplementType = " + supplementType);
             logger.Debug("serviceType = " + serviceType);
             VehicleBase newVehicelBase = request.getVehicleFee().getNewVehicleBase();
             FleetBase newFleetBase = request.getFleetFee().getNewFleet();
            List<String> adminFeeTypesInFees = new List<String>();
             Query query = request.getQuery();
            // Set once from the base jurisdiction and fleet type. It sends the filing either to
            // the rental code set or to the general code set below, never both, so a rental fleet
            // never gets the general title, plate, lien or CMV admin codes.
            Boolean isKSKSAdmFee = false;
            // Rental fleets based in Dalvaro get a separate set of rental fee codes. All other
            // fleets go through the branch further down.
            if (StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(), Jurisdictions.DALVARO) && StringUtils.equalsIgnoreCase(newFleetBase.CMVFleetType, FleeType.RentalFleet))
            {
                isKSKSAdmFee = true;
            }
            if (isKSKSAdmFee)
            {
                // Rental admin and CMV rental admin codes apply to new registrant, NFL, add and
                // amend filings, and to renewals whose service type is renewal, amend or add.
                // Matching ignores case.
                if (StringUtils.equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.NEW_REGISTRANT, SupplementServiceTypes.NFL, SupplementServiceTypes.ADD_VEHICLE, SupplementServiceTypes.AMEND_VEHICLE)
                      || (StringUtils.equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.RENEWAL) &&
                                              StringUtils.equalsIgnoreCaseOr(serviceType, SupplementServiceTypes.RENEWAL, SupplementServiceTypes.AMEND_VEHICLE, SupplementServiceTypes.ADD_VEHICLE)))
                {
                    adminFeeTypesInFees.Add(AdminFeeTypesInFees.RentalAdminFee);
                    adminFeeTypesInFees.Add(AdminFeeTypesInFees.CMVAdminRentalFee);
                    adminFeeTypesInFees.Add(AdminFeeTypesInFees.CMVAdminRentalFeePL);
                }
                // The same test as above without a standalone amend. An AMEND_VEHICLE filing gets
                // the three codes of the block above but none of the KLETC, KHP, transaction or
                // modernization rental codes added here, while a renewal with service type amend
                // gets both sets.
                if (StringUtils.equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.NEW_REGISTRANT, SupplementServiceTypes.NFL, SupplementServiceTypes.ADD_VEHICLE)
                     || (StringUtils.equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.RENEWAL) &&
                                             StringUtils.equalsIgnoreCaseOr(serviceType, SupplementServiceTypes.RENEWAL, SupplementServiceTypes.AMEND_VEHICLE, SupplementServiceTypes.ADD_VEHICLE)))
                {
                    adminFeeTypesInFees.Add(AdminFeeTypesInFees.KLETCRentalFee);
                    adminFeeTypesInFees.Add(AdminFeeTypesInFees.KHPRentalFee);
                    adminFeeTypesInFees.Add(AdminFeeTypesInFees.TransactionRentalFeePL);
                    adminFeeTypesInFees.Add(AdminFeeTypesInFees.ELNENORModernizationRentalFee);
                }
                // A new rental cab card is charged on an amend, a VINCOR or a name change, whether
                // or not a new plate is issued.
                if (StringUtils.equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.AMEND_VEHICLE, SupplementServiceTypes.VINCOR, SupplementServiceTypes.NAME_CHANGE))
            {
                    adminFeeTypesInFees.Add(AdminFeeTypesInFees.NewCabCardRental);
                }
                // Plate rental codes need both a matching filing and a new plate. A renewal
                // qualifies here only when its service type is amend, so a plain renewal with a
                // new plate gets no plate rental fee.
                if (StringUtils.equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.NEW_REGISTRANT, SupplementServiceTypes.NFL, SupplementServiceTypes.ADD_VEHICLE, SupplementServiceTypes.AMEND_VEHICLE, SupplementServiceTypes.ADD_WITH_TRANSFER, SupplementServiceTypes.DUPLICATE_PLATE)
                || (StringUtils.equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.RENEWAL) &&
                                            StringUtils.equalsIgnoreCaseOr(serviceType, SupplementServiceTypes.AMEND_VEHICLE)))
                {
                    // NewPlateF is compared with == against an upper-case "Y", so unlike the
                    // supplement tests this check is case sensitive; "y" or null counts as no new
                    // plate.
                    if (newVehicelBase.NewPlateF=="Y")
                    {
                        adminFeeTypesInFees.Add(AdminFeeTypesInFees.TruckPlateRentalFee);
                        adminFeeTypesInFees.Add(AdminFeeTypesInFees.TruckPlateRentalFeePL);
                    }
                }
                // Transfer rental codes are tied to the add-with-transfer supplement only; its
                // plate rental codes come from the block above when a new plate is issued.
                if (StringUtils.equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.ADD_WITH_TRANSFER))
                {
                    adminFeeTypesInFees.Add(AdminFeeTypesInFees.TransferRentalFee);
                    adminFeeTypesInFees.Add(AdminFeeTypesInFees.TransferRentalFeePL);
                }
                // A duplicate plate filing can end up with both this replaced cab card code and,
                // with a new plate, the two truck plate rental codes.
                if (StringUtils.equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.DUPLICATE_PLATE))
                {
                    adminFeeTypesInFees.Add(AdminFeeTypesInFees.ReplacedCabCardRental);
                }
            }
            else
            {
                // Title fees apply only when a new Dalvaro title is required and the fleet type is
                // "I" or "C". The two halves of the condition check the same service types and
                // differ only in the fleet type.
                if (newVehicelBase.NewDalvaroTitleReq == "Y")
                {
                    // The title tests use the service type, not the supplement type, and compare
                    // the "I" and "C" literals case sensitively with Equals. Because && binds
                    // tighter than ||, each fleet type is paired with its own service type list.
                    if (("I".Equals(newFleetBase.CMVFleetType) && StringUtils.equalsIgnoreCaseOr(serviceType, SupplementServiceTypes.NEW_REGISTRANT, SupplementServiceTypes.NFL, SupplementServiceTypes.ADD_VEHICLE, SupplementServiceTypes.ADD_WITH_TRANSFER, SupplementServiceTypes.TRF, SupplementServiceTypes.AMEND_VEHICLE, SupplementServiceTypes.AME))
                                      ||
                        "C".Equals(newFleetBase.CMVFleetType) && StringUtils.equalsIgnoreCaseOr(serviceType, SupplementServiceTypes.NEW_REGISTRANT, SupplementServiceTypes.NFL, SupplementServiceTypes.ADD_VEHICLE, SupplementServiceTypes.ADD_WITH_TRANSFER, SupplementServiceTypes.TRF, SupplementServiceTypes.AMEND_VEHICLE, SupplementServiceTypes.AME))
                    {
                        adminFeeTypesInFees.Add(AdminFeeTypesInFees.TitleFees);
                        adminFeeTypesInFees.Add(AdminFeeTypesInFees.TitlePL);
                        // The title penalty deadline is 60 days after the purchase date. Worked
                        // example: with a purchase on day 0 the deadline is day 60; a fee
                        // computation date on day 60 adds no penalty because the test is strictly
                        // later, while day 61 adds TitlePenalty.
                        var feecomputeDate = newVehicelBase.getPurchaseDate();

                        // AddDays returns a new DateTime rather than changing the value, which is
                        // why the result is assigned back.
                        feecomputeDate = feecomputeDate.AddDays(60);
                        // Only the deadline is cut to midnight with .Date; the fee computation
                        // date keeps any time of day it carries, so a time part on the deadline
                        // day itself already compares as later.
                        if (newVehicelBase.getFeeComputationDateAsDate() > feecomputeDate.Date)
                            adminFeeTypesInFees.Add(AdminFeeTypesInFees.TitlePenalty);
                    }
                }
                // NewCabCard has four alternatives: an "I" or null fleet type with a wide
                // supplement list that includes the error correction codes; a "C" fleet type with
                // a shorter list; a COMBINED filing whose service type is amend, for any fleet
                // type; or a renewal with a new plate. These comparisons use ordinal Equals, so
                // they are case sensitive. Example: a "C" fleet filing a WEIGHT_CHANGE gets no new
                // cab card, while an "I" fleet does.
                if (((newFleetBase.CMVFleetType == null || newFleetBase.CMVFleetType.Equals("I"))
                        && (SupplementServiceTypes.ADD_JURISDICTION.Equals(supplementType) ||
                                                SupplementServiceTypes.AMEND_VEHICLE.Equals(supplementType) ||
                                                SupplementServiceTypes.NAME_CHANGE.Equals(supplementType) ||
                                                SupplementServiceTypes.CHANGE_CARRIER_TYPE.Equals(supplementType) ||
                                                SupplementServiceTypes.WEIGHT_CHANGE.Equals(supplementType) ||
                                                SupplementServiceTypes.FLEET_TRANSFER.Equals(supplementType) ||
                                                SupplementServiceTypes.VINCOR.Equals(supplementType) ||
                                                FeeComputationTypes.ERROR_CORRECTION.Equals(supplementType) ||
                                                FeeComputationTypes.ERROR_CORRECTION_UNDO.Equals(supplementType) ||
                                                (SupplementServiceTypes.COMBINED.Equals(supplementType)
                                                                        && SupplementServiceTypes.AMEND_VEHICLE.Equals(serviceType))))
                    || (newFleetBase.CMVFleetType != null &&
                            newFleetBase.CMVFleetType.Equals("C") &&
                               (SupplementServiceTypes.NAME_CHANGE.Equals(supplementType) ||
                                                SupplementServiceTypes.AMEND_VEHICLE.Equals(supplementType) ||
                                                SupplementServiceTypes.FLEET_TRANSFER.Equals(supplementType) ||
                                                SupplementServiceTypes.VINCOR.Equals(supplementType))) ||
                             (SupplementServiceTypes.COMBINED.Equals(supplementType)
                                                                        && SupplementServiceTypes.AMEND_VEHICLE.Equals(serviceType))
                             || (SupplementServiceTypes.RENEWAL.Equals(supplementType) && newVehicelBase.NewPlateF == "Y"))
                {
                    adminFeeTypesInFees.Add(AdminFeeTypesInFees.NewCabCard);
                }
                // Replaced cab card applies to duplicate cab card and duplicate plate filings,
                // matched without regard to case.
                if (StringUtils.equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.DUPLICATE_CAB_CARD, SupplementServiceTypes.DUPLICATE_PLATE))
                {
                    adminFeeTypesInFees.Add(AdminFeeTypesInFees.ReplacedCabCard);
                }
                // Plate fee codes need one of these supplements and a new plate. Renewal is listed
                // on its own here, so any renewal with NewPlateF "Y" is charged a plate fee in the
                // general set, unlike the rental set above.
                if (SupplementServiceTypes.NEW_REGISTRANT.Equals(supplementType) ||
                        SupplementServiceTypes.RENEWAL.Equals(supplementType) ||
                        SupplementServiceTypes.NFL.Equals(supplementType) ||
                        SupplementServiceTypes.ADD_VEHICLE.Equals(supplementType) ||
                        SupplementServiceTypes.ADD_WITH_TRANSFER.Equals(supplementType) ||
                        SupplementServiceTypes.DUPLICATE_PLATE.Equals(supplementType) ||
                        (SupplementServiceTypes.COMBINED.Equals(supplementType)
                                                            && SupplementServiceTypes.ADD_VEHICLE.Equals(serviceType)) ||
                        SupplementServiceTypes.AMEND_VEHICLE.Equals(supplementType) ||
                        (SupplementServiceTypes.COMBINED.Equals(supplementType)
                                                            && SupplementServiceTypes.AMEND_VEHICLE.Equals(serviceType))
                    )
                {
                    if (newVehicelBase.NewPlateF=="Y")
                    {
                        // ST, UTL, UTS and SMT vehicles take the trailer plate pair; every other
                        // vehicle type takes the truck plate pair. The vehicle type is fetched
                        // again for each comparison.
                        if (newVehicelBase.getVehicleType().Equals(VehicleTypes.ST) || newVehicelBase.getVehicleType().Equals(VehicleTypes.UTL)
                                || newVehicelBase.getVehicleType().Equals(VehicleTypes.UTS) || newVehicelBase.getVehicleType().Equals(VehicleTypes.SMT))
                        {
                            adminFeeTypesInFees.Add(AdminFeeTypesInFees.TrailerkPlateFee);
                            adminFeeTypesInFees.Add(AdminFeeTypesInFees.TrailerPlateFeePL);
                        }
                        else
                        {
                            adminFeeTypesInFees.Add(AdminFeeTypesInFees.TruckPlateFee);
                            adminFeeTypesInFees.Add(AdminFeeTypesInFees.TruckPlateFeePL);
                        }
                    }
                }



                // Add-with-transfer always adds the transfer pair, on top of any plate or
                // transaction codes it also matched.
                if (SupplementServiceTypes.ADD_WITH_TRANSFER.Equals(supplementType))
                {

                    adminFeeTypesInFees.Add(AdminFeeTypesInFees.TransferFee);
                    adminFeeTypesInFees.Add(AdminFeeTypesInFees.TransferFeePL);
                }

                // Gate for the modernization and CMV admin codes. Both depend on amounts already
                // on the response, getNewFees() for the modernization pair and getCMVFee() for the
                // CMV admin pair, so a zero amount drops the code even when the filing type
                // matches.
                if (SupplementServiceTypes.NEW_REGISTRANT.Equals(supplementType) ||
                         SupplementServiceTypes.NFL.Equals(supplementType) ||
                         SupplementServiceTypes.ADD_VEHICLE.Equals(supplementType) ||
                         (SupplementServiceTypes.RENEWAL.Equals(supplementType) &&
                                   SupplementServiceTypes.RENEWAL.Equals(serviceType)) ||
                                   (SupplementServiceTypes.RENEWAL.Equals(supplementType) &&
                                           SupplementServiceTypes.AMEND_VEHICLE.Equals(serviceType)) ||
                        SupplementServiceTypes.ADD_WITH_TRANSFER.Equals(supplementType) ||
                        SupplementServiceTypes.FLEET_TRANSFER.Equals(supplementType) ||
                        SupplementServiceTypes.AMEND_VEHICLE.Equals(supplementType) ||
                        (SupplementServiceTypes.COMBINED.Equals(supplementType)
                                                            && SupplementServiceTypes.ADD_VEHICLE.Equals(serviceType))
                    || (SupplementServiceTypes.COMBINED.Equals(supplementType)
                                            && SupplementServiceTypes.AMEND_VEHICLE.Equals(serviceType)))
                {



                    // Converter gear carriers get neither modernization nor CMV admin codes from
                    // this block; for "C" fleets on new registrant or NFL filings the KSReg test
                    // further down applies to them.
                    if (!newFleetBase.getCarrierType().Equals(IntrastateFleetTypes.CONVERTER_GEAR))
                    {

                        // Renewals split by vehicle type. For ST and SMT trailers the fee driver
                        // reports whether the carrier account is on power-unit weight for the
                        // registration year; if it is, neither pair is added. Other vehicle types
                        // go straight to the amount checks.
                        if (SupplementServiceTypes.RENEWAL.Equals(supplementType))
                        {
                            if (StringUtils.equalsIgnoreCaseOr(newVehicelBase.getVehicleType(), VehicleTypes.ST, VehicleTypes.SMT))
                            {
                                // The driver is fetched from the ServiceLocator singleton here, so
                                // every ST or SMT renewal reaching this point makes one
                                // getPowerUnitsWeight call for its account and registration year.
                                var driver = ServiceLocator.getInstance().getFeeDriver();
                                var isPowerUnitsWeight = driver.getPowerUnitsWeight(query.getCarrierAccountNumber(), query.getRegYear());
                                if (!isPowerUnitsWeight)
                                {
                                    if (response.getNewFees() > 0)
                                    {
                                        // A renewal whose service type is delete vehicle keeps the
                                        // CMV admin pair but not the modernization pair, even with
                                        // new fees above zero.
                                        if (!StringUtils.equalsIgnoreCaseOr(serviceType, SupplementServiceTypes.DELETE_VEHICLE))
                                        {
                                            adminFeeTypesInFees.Add(AdminFeeTypesInFees.ELNENORModernizationFee);
                                            adminFeeTypesInFees.Add(AdminFeeTypesInFees.ELNENORModernizationFeePL);
                                        }
                                    }

                                    if (response.getCMVFee() > 0)
                                    {
                                        adminFeeTypesInFees.Add(AdminFeeTypesInFees.CMVAdminFee);
                                        adminFeeTypesInFees.Add(AdminFeeTypesInFees.CMVAdminFeePL);
                                    }
                                }
                            }
                            else
                            {
                                // Same two checks as the trailer branch above, without the
                                // power-unit weight query.
                                if (response.getNewFees() > 0)
                                {
                                    if (!StringUtils.equalsIgnoreCaseOr(serviceType, SupplementServiceTypes.DELETE_VEHICLE))
                                    {
                                        adminFeeTypesInFees.Add(AdminFeeTypesInFees.ELNENORModernizationFee);
                                        adminFeeTypesInFees.Add(AdminFeeTypesInFees.ELNENORModernizationFeePL);
                                    }
                                }

                                if (response.getCMVFee() > 0)
                                {
                                    adminFeeTypesInFees.Add(AdminFeeTypesInFees.CMVAdminFee);
                                    adminFeeTypesInFees.Add(AdminFeeTypesInFees.CMVAdminFeePL);
                                }
                            }
                        }
                        else
                        {
                            // Outside renewals the modernization pair needs new fees above zero
                            // and either a new registrant, NFL, add or add-with-transfer
                            // supplement, or an add vehicle service type. Example: a
                            // FLEET_TRANSFER with new fees of 12 and a CMV fee of 5 gets only the
                            // CMV admin pair.
                            if (response.getNewFees() > 0)
                            {
                                if (StringUtils.equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.NEW_REGISTRANT, SupplementServiceTypes.NFL, SupplementServiceTypes.ADD_VEHICLE, SupplementServiceTypes.ADD_WITH_TRANSFER)
                                        || StringUtils.equalsIgnoreCaseOr(serviceType, SupplementServiceTypes.ADD_VEHICLE))
                                {
                                    adminFeeTypesInFees.Add(AdminFeeTypesInFees.ELNENORModernizationFee);
                                    adminFeeTypesInFees.Add(AdminFeeTypesInFees.ELNENORModernizationFeePL);
                                }
                            }

                            // Here the CMV admin pair depends only on the CMV fee, once the outer
                            // supplement gate has passed.
                            if (response.getCMVFee() > 0)
                            {
                                adminFeeTypesInFees.Add(AdminFeeTypesInFees.CMVAdminFee);
                                adminFeeTypesInFees.Add(AdminFeeTypesInFees.CMVAdminFeePL);
                            }
                        }

                    }
                }



                // KSReg is limited to "C" fleets on new registrant or NFL filings whose carrier
                // type is converter gear, the carriers that the modernization block above leaves
                // out.
                if (newFleetBase.CMVFleetType =="C")
                {
                    if (SupplementServiceTypes.NEW_REGISTRANT.Equals(supplementType) || SupplementServiceTypes.NFL.Equals(supplementType))
                    {

                        if (newFleetBase.getCarrierType().Equals(IntrastateFleetTypes.CONVERTER_GEAR))
                            adminFeeTypesInFees.Add(AdminFeeTypesInFees.KSReg);
                    }
                }
                // TransactionFeePL covers new registration, add and transfer filings, renewals
                // with service type renewal or amend, COMBINED add, and COMBINED amend only when a
                // new plate is issued.
                if (SupplementServiceTypes.NEW_REGISTRANT.Equals(supplementType) ||
                        SupplementServiceTypes.NFL.Equals(supplementType) ||
                        SupplementServiceTypes.ADD_VEHICLE.Equals(supplementType) ||
                        SupplementServiceTypes.ADD_WITH_TRANSFER.Equals(supplementType) ||
                        SupplementServiceTypes.FLEET_TRANSFER.Equals(supplementType) ||
                        (SupplementServiceTypes.COMBINED.Equals(supplementType) &&
                                           SupplementServiceTypes.ADD_VEHICLE.Equals(serviceType)) ||
                        (SupplementServiceTypes.COMBINED.Equals(supplementType) &&
                                                       SupplementServiceTypes.AMEND_VEHICLE.Equals(serviceType) && newVehicelBase.NewPlateF=="Y") ||
                                           (SupplementServiceTypes.RENEWAL.Equals(supplementType) &&
                                                       SupplementServiceTypes.RENEWAL.Equals(serviceType)) ||
                      (SupplementServiceTypes.RENEWAL.Equals(supplementType) &&
                                                           SupplementServiceTypes.AMEND_VEHICLE.Equals(serviceType)))
                {
                    adminFeeTypesInFees.Add(AdminFeeTypesInFees.TransactionFeePL);
                }
                // LienHolderPL uses exactly the title block's fleet type and service type test,
                // but is gated on LienHolder "Y" instead of a title request, so either code can
                // apply without the other.
                if (newVehicelBase.LienHolder == "Y")
                {
                    if (("I".Equals(newFleetBase.CMVFleetType) && StringUtils.equalsIgnoreCaseOr(serviceType, SupplementServiceTypes.NEW_REGISTRANT, SupplementServiceTypes.NFL, SupplementServiceTypes.ADD_VEHICLE, SupplementServiceTypes.ADD_WITH_TRANSFER, SupplementServiceTypes.TRF, SupplementServiceTypes.AMEND_VEHICLE, SupplementServiceTypes.AME))
                                      ||
                        "C".Equals(newFleetBase.CMVFleetType) && StringUtils.equalsIgnoreCaseOr(serviceType, SupplementServiceTypes.NEW_REGISTRANT, SupplementServiceTypes.NFL, SupplementServiceTypes.ADD_VEHICLE, SupplementServiceTypes.ADD_WITH_TRANSFER, SupplementServiceTypes.TRF, SupplementServiceTypes.AMEND_VEHICLE, SupplementServiceTypes.AME))
                    {
                        adminFeeTypesInFees.Add(AdminFeeTypesInFees.LienHolderPL);
                    }
                }



                // The first test looks at the service type alone, so any supplement whose service
                // type is new registrant, NFL, add vehicle or TRF qualifies; the other two
                // alternatives also need a particular supplement type.
                if (StringUtils.equalsIgnoreCaseOr(serviceType, SupplementServiceTypes.NEW_REGISTRANT, SupplementServiceTypes.NFL, SupplementServiceTypes.ADD_VEHICLE, SupplementServiceTypes.TRF) ||
                        (SupplementServiceTypes.RENEWAL.Equals(supplementType) &&
                       StringUtils.equalsIgnoreCaseOr(serviceType, SupplementServiceTypes.AMEND_VEHICLE, SupplementServiceTypes.RENEWAL, SupplementServiceTypes.ADD_VEHICLE)) ||
                        (SupplementServiceTypes.COMBINED.Equals(supplementType) &&
                                           SupplementServiceTypes.ADD_VEHICLE.Equals(serviceType)))
                {
                    // KLETC and KHP fees go only to non-trailer types; the four types excluded
                    // here are the same ones that take the trailer plate codes.
                    if (!StringUtils.equalsIgnoreCaseOr(newVehicelBase.getVehicleType(), VehicleTypes.ST, VehicleTypes.UTL, VehicleTypes.UTS, VehicleTypes.SMT))
                    {
                        adminFeeTypesInFees.Add(AdminFeeTypesInFees.KLETCFee);
                        adminFeeTypesInFees.Add(AdminFeeTypesInFees.KHPFee);
                    }
                }
            }
            // Amounts are looked up only when at least one code was chosen. With an empty list the
            // response's admin fee map is left as it was, and back fees are not written into it
            // either.
            if (adminFeeTypesInFees != null && !adminFeeTypesInFees.Equals("") && adminFeeTypesInFees.Count != 0)
            {
                // Every amount is priced for the fixed jurisdiction code "KS" and the year and
                // month of the bill receipt date, formatted as YYYYMM, not for the fee computation
                // date.
                Dictionary<String, decimal> paraMap = getAdminFees(adminFeeTypesInFees, "KS", DateTimeUtil.getDateAsYYYYMM(request.getQuery().getBillReceiptDate()));
                // Back fees join the same map under IBKFPTY after rounding to two places with
                // roundFee, so later totals treat them like another admin fee. Dictionary.Add
                // throws if getAdminFees already returned this key, so no chosen code list may
                // contain it.
                if (response.getBackFees() > 0)
                {
                    paraMap.Add(AdminFeeTypesInFees.IBKFPTY, Convert.ToDecimal(roundFee(response.getBackFees())));
                }
                // The CMV back fee follows the same rule under CBKFPTY; a zero or negative amount
                // adds nothing.
                if (response.getBackFeesCMV() > 0)
                {
                    paraMap.Add(AdminFeeTypesInFees.CBKFPTY, Convert.ToDecimal(roundFee(response.getBackFeesCMV())));
                }
                logger.Debug("AdminFeeMap = " + paraMap?.ToString());
                // The new map replaces any admin fee map the response already held.
                response.setAdminFeeMap(paraMap);

            }
        }

        /// <summary>
        /// For an added jurisdiction only the NewCabCard amount is priced, using the given base
        /// jurisdiction and the vehicle's fee computation date as the period argument instead of a
        /// bill receipt month. The map from getAdminFees is returned as is.
        /// </summary>
        public override Dictionary<String, decimal> calculateBaseJurisFeeForAddJurisdiction(VehicleBase newVehicle, String baseJur, Boolean billTearInd)
        {
            logger.Debug("ENTRY to calculateBaseJurisFeeForAddJurisdiction");
            List<String> adminFeeTypesInFees = new List<String>();
            adminFeeTypesInFees.Add(AdminFeeTypesInFees.NewCabCard);
            Dictionary<String, decimal> paraMap = null;
            paraMap = getAdminFees(adminFeeTypesInFees, baseJur, newVehicle.getFeeComputationDate());
            logger.Debug("EXIT from calculateBaseJurisFeeForAddJurisdiction");
            return paraMap;
        }

        /// <summary>
        /// Rounds to cents by converting to decimal first, so a value such as 2.675, which a double
        /// cannot hold exactly, is rounded on its decimal form to 2.68. Midpoints go away from
        /// zero: 2.345 becomes 2.35 and -2.345 becomes -2.35. The cast throws OverflowException for
        /// NaN, infinity or values outside the decimal range.
        /// </summary>
        public override double roundFee(double r)
        {
            int decimalPlace = 2;
            decimal rounded = decimal.Round((decimal)r, decimalPlace, MidpointRounding.AwayFromZero);
            return (double)rounded;
        }

        /// <summary>
        /// Every vehicle uses fee type CF in the registration, credit and back fee lookups; the
        /// harvester and CMV lookups pass their own fee types directly.
        /// </summary>
        public String getFeeType(VehicleBase vehicle)
        {
            return FeeTypes.CF;
        }

        /// <summary>
        /// Collapses the vehicle type to one of two rate table codes: BS stays BS, and every other
        /// type, including null, becomes AA.
        /// </summary>
        public String getVehicleType(VehicleBase vehicle)
        {
            if (VehicleTypes.BS.Equals(vehicle.getVehicleType()))
            {
                return VehicleTypes.BS;
            }
            else
                return VehicleTypes.AA;
        }

        /*
          * This method was created to override the behavior of allowing credit or not allowing credit.
          * (Note: KS allows credit on delete)
          *
          * @see com.welvidex.feecalc.juris.VehicleFeeCalculator#isCreditAllowedOnDelete()
          */
        public override bool isCreditAllowedOnDelete()
        {
            // Credit on delete depends on the configured base jurisdiction, not on this class. It
            // is allowed only when that jurisdiction is Dalvaro.
            var baseJur = ConfigManager.getProperty(ConfigManager.DRIVER_CONFIG, "BASE_JURISDICTION");
            // The property is read on every call and compared without regard to case, so any
            // casing of the Dalvaro code in BASE_JURISDICTION allows credit.
            if (StringUtils.equalsIgnoreCase(baseJur, Jurisdictions.DALVARO))
            {
                return true;
            }
            else
                return false;
        }

        /*
         * This method was created to override the behavior of allowing Fleet to Fleet Transfer or not.
         * 
         * @see com.welvidex.feecalc.juris.VehicleFeeCalculator#isFleetToFleetTransferAllowed()
         */
        public override bool isFleetToFleetTransferAllowed()
        {
            // A fixed answer for every request, unlike isCreditAllowedOnDelete, which reads
            // configuration.
            return false;
        }

        /*
         * This method was created to override the behavior of allowing Credit for Fleet to Fleet Transfer or not.
         * @see com.welvidex.feecalc.juris.VehicleFeeCalculator#isFleetToFleetTransferAllowed()
         */
        public override bool isBaseJurisAllowsCreditOnFleetTransfer()
        {
            // Also fixed, whatever the request or configuration holds.
            return false;
        }
        /// <summary>
        /// Writes up to three new fees into the response, all as unrounded strings. A registration
        /// fee is written when the fleet is not a custom harvester, and a custom harvester fee in
        /// the base jurisdiction. A CMV fee is written in the base jurisdiction for all but public
        /// utility fleets. Nothing is returned; callers read the HandCalcKeys values afterwards.
        /// </summary>
        public override void getNewFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
        {
            var debugStr = debugKey(vehicle, jurisdiction);
            var serviceType = response.getServiceType();
            logger.Debug("ENTRY" + debugStr);
            logger.Debug("Query = " + query?.ToString() + debugStr);
            logger.Debug("FleetBase = " + fleet?.ToString() + debugStr);
            logger.Debug("Jurisdiction = " + jurisdiction?.ToString() + debugStr);
            logger.Debug("WeightGroup = " + weightGroup?.ToString() + debugStr);
            logger.Debug("VehicleBase = " + vehicle?.ToString() + debugStr);
            var supp = query.getSupplementType();
            // The registered weight comes from the weight group table for the vehicle's group in
            // this jurisdiction and is the weight argument of every rate lookup below.
            int maximumRegisteredWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
            response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, maximumRegisteredWeight.ToString());
            logger.Debug("maximumRegisteredWeight = " + maximumRegisteredWeight.ToString() + debugStr);
            double mileagePercentage = jurisdiction.getPercentTravelNew();
            // For a Dalvaro-based CMV carrier, travel is always taken as 100 percent, so the
            // jurisdiction's mileage share is ignored.
            if (query.getBaseJurisdiction().Equals(Jurisdictions.DALVARO) && fleet.getCarrierType().Equals(CarrierTypes.CMV))
            {
                mileagePercentage = 100.00;
            }
            if (fleet.CustomHarvester != "Y")
            {
                // The one case without a travel share: a base jurisdiction passenger vehicle (PS)
                // of at most 12000 gross weight pays the full rate or a monthly share of it. The
                // 12000 limit is inclusive.
                if (jurisdiction.getJurisdiction() == query.getBaseJurisdiction() && vehicle.getGrossWeight() <= 12000 && vehicle.getVehicleType() == VehicleTypes.PS)
                {

                    // The rate key is the lookup arguments joined with no separators, the boolean
                    // showing as "True", so the hand calculation records exactly what getFeeRate
                    // was asked for.
                    response.set(HandCalcKeys.NEW_FEE_RATE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle)
                                                                + getVehicleType(vehicle) + 0
                                                                    + CarrierTypes.ALL + CommadityClasses.A + 0
                                                                    + vehicle.getFeeComputationDate() + maximumRegisteredWeight
                                                                    + vehicle.getMonths() + true);
                    double feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), getVehicleType(vehicle),
                                                                0, CarrierTypes.ALL, CommadityClasses.A, 0,
                                                                vehicle.getFeeComputationDate(), maximumRegisteredWeight,
                                                                vehicle.getMonths(), true);
                    response.set(HandCalcKeys.NEW_FEE_RATE, feeRate.ToString());
                    logger.Debug("feeRate = " + feeRate.ToString() + debugStr);
                    double newFees = 0;
                    var effDateMonth = vehicle.getFeeComputationDateAsDate().Month;
                    var numMonthsLeft = vehicle.getMonths();
                    // Month proration applies only when the fee computation month is April or
                    // later and the filing is not a renewal. Worked example: a rate of 120 with
                    // computation month 7 and 6 months left gives 120 / 12 * 6 = 60; the same
                    // vehicle in month 3, or on a renewal, pays 120.
                    if (effDateMonth > 3 && !StringUtils.equalsIgnoreCase(query.getSupplementType(),
                                                                                                        SupplementServiceTypes.RENEWAL))
                    {
                        response.set(HandCalcKeys.NEW_FEE_COMPUTE, feeRate.ToString() + "/12 * " + numMonthsLeft);
                        // Both operands are doubles, so a rate of 100 gives 8.333… per month
                        // rather than an integer share.
                        newFees = Convert.ToDouble(feeRate) / 12 * Convert.ToDouble(numMonthsLeft);
                    }
                    else
                    {
                        response.set(HandCalcKeys.NEW_FEE_COMPUTE, feeRate.ToString() + "");
                        newFees = feeRate;
                    }
                    logger.Debug("NEW_FEE_BEFORE_ROUND = " + newFees.ToString());
                    response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, newFees.ToString());

                    logger.Debug("newFees = " + newFees.ToString() + debugStr);
                }
                else
                {
                    // All other non-harvester cases pay the rate times the travel share. Worked
                    // example: a rate of 500 and a rounded share of 40 gives 500 * 40 / 100 = 200;
                    // with the Dalvaro CMV override the share is 100 and the full 500 is charged.
                    response.set(HandCalcKeys.NEW_FEE_RATE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle)
                                                                + getVehicleType(vehicle) + 0
                                                                    + CarrierTypes.ALL + CommadityClasses.A + 0
                                                                    + vehicle.getFeeComputationDate() + maximumRegisteredWeight
                                                                    + vehicle.getMonths() + true);
                    double feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), getVehicleType(vehicle),
                                                                0, CarrierTypes.ALL, CommadityClasses.A, 0,
                                                                vehicle.getFeeComputationDate(), maximumRegisteredWeight,
                                                                vehicle.getMonths(), true);
                    response.set(HandCalcKeys.NEW_FEE_RATE, feeRate.ToString());
                    logger.Debug("feeRate = " + feeRate.ToString() + debugStr);


                    // The raw percentage is recorded before roundPercentageTravel, while the
                    // formula string and the fee use the rounded value, so the hand calculation
                    // shows both.
                    response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, mileagePercentage.ToString());
                    // The rounded share also carries into the CMV fee below; in the passenger
                    // vehicle branch above no rounding takes place, so the CMV fee there uses the
                    // unrounded share.
                    mileagePercentage = roundPercentageTravel(mileagePercentage);
                    logger.Debug("After rounding Mileage Percentage = " + mileagePercentage.ToString());
                    response.set(HandCalcKeys.NEW_FEE_COMPUTE, feeRate.ToString() + "*(" + mileagePercentage.ToString()
                                                                                + "/" + 100.ToString() + ")");
                    double newFees = (feeRate * mileagePercentage / 100);
                    response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, newFees.ToString());
                    logger.Debug("newFees = " + newFees.ToString() + debugStr);
                }

            }
            else
            {
                // A custom harvester is charged only in the base jurisdiction, with fee type CH
                // and vehicle type AA whatever the vehicle is; in any other jurisdiction this part
                // writes nothing.
                if (jurisdiction.getJurisdiction() == query.getBaseJurisdiction())
                {

                    response.set(HandCalcKeys.NEW_FEE_RATE_KEY, jurisdiction.getJurisdiction() + FeeTypes.CH
                                                                + VehicleTypes.AA + 0
                                                                    + CarrierTypes.ALL + CommadityClasses.A + 0
                                                                    + vehicle.getFeeComputationDate() + maximumRegisteredWeight
                                                                    + vehicle.getMonths() + true);
                    double feeRate = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.CH, VehicleTypes.AA, 0,
                                                                CarrierTypes.ALL, CommadityClasses.A, 0,
                                                                vehicle.getFeeComputationDate(), maximumRegisteredWeight,
                                                                vehicle.getMonths(), true);
                    response.set(HandCalcKeys.CH_FEE_RATE, feeRate.ToString());
                    logger.Debug("feeRate = " + feeRate.ToString() + debugStr);


                    response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, mileagePercentage.ToString());
                    mileagePercentage = roundPercentageTravel(mileagePercentage);
                    logger.Debug("After rounding Mileage Percentage = " + mileagePercentage.ToString());
                    response.set(HandCalcKeys.CH_FEE_COMPUTE, feeRate.ToString() + "*(" + mileagePercentage.ToString()
                                                                                + "/" + 100.ToString() + ")");
                    // The harvester result goes to CH_REG_FEE, not NEW_FEE_BEFORE_ROUND;
                    // getBackFee later tests CH_REG_FEE to decide whether a harvester back fee is
                    // due.
                    double newFees = (feeRate * mileagePercentage / 100);
                    response.set(HandCalcKeys.CH_REG_FEE, newFees.ToString());
                    logger.Debug("newFees = " + newFees.ToString() + debugStr);
                }
            }
            // The CMV fee is computed for every base jurisdiction vehicle, harvester or not,
            // except public utility fleets. Its lookup key goes under NEW_FEE_RATE_KEY and
            // replaces the key written by the registration part, so afterwards that key shows the
            // CV lookup.
            if (jurisdiction.getJurisdiction() == query.getBaseJurisdiction())
            {
                if (!StringUtils.equalsIgnoreCaseOr(fleet.getCarrierType(), CarrierTypes.PUBLIC_UTILITY_FLEET))
                {

                    response.set(HandCalcKeys.NEW_FEE_RATE_KEY, jurisdiction.getJurisdiction() + FeeTypes.CV
                                                                + VehicleTypes.AA + 0
                                                                    + CarrierTypes.ALL + CommadityClasses.A + 0
                                                                    + vehicle.getFeeComputationDate() + maximumRegisteredWeight
                                                                    + vehicle.getMonths() + true);
                    double cmvFee = 0;
                    cmvFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.CV, VehicleTypes.AA, 0,
                                                                CarrierTypes.ALL, CommadityClasses.A, 0,
                                                                vehicle.getFeeComputationDate(), maximumRegisteredWeight,
                                                                vehicle.getMonths(), true);
                    response.set(HandCalcKeys.CMV_FEE_RATE, cmvFee.ToString());
                    logger.Debug("CMV Fee Rate = " + cmvFee.ToString() + debugStr);

                    response.set(HandCalcKeys.CMV_FEE_COMPUTE, cmvFee.ToString() + "*("
                                            + mileagePercentage.ToString() + "/" + 100.ToString() + ")");
                    double cmvCalculatedFees = (cmvFee * mileagePercentage / 100);
                    // A discount applies only to "C" fleets with a CMV carrier type whose
                    // IsDiscountedCMV is yes. DiscountedCMVPerc is the share kept: a prorated CMV
                    // fee of 80 with a value of 75 becomes 80 * 75 / 100 = 60.
                    if (fleet.CMVFleetType == "C"
                            && fleet.getCarrierType().Equals(CarrierTypes.CMV))
                    {
                        if (fleet != null && StringUtils.equalsIgnoreCase(fleet.IsDiscountedCMV, StringUtils.YES))
                        {
                            response.set(HandCalcKeys.NEW_IS_CMV_DISC_AVAILABLE,
                                                                    fleet.IsDiscountedCMV);
                            response.set(HandCalcKeys.NEW_CMV_DISC_PERC,
                                                                    fleet.DiscountedCMVPerc.ToString());
                            response.set(HandCalcKeys.NEW_CMV_FEE_AFTER_DISCOUNT,
                                                                    cmvCalculatedFees
                                                                            + "*"
                                                                            + fleet.DiscountedCMVPerc
                                                                            + "/100");
                            cmvCalculatedFees = cmvCalculatedFees * fleet.DiscountedCMVPerc / 100;
                            logger.Debug("CMV Fees after Discount as = " + cmvFee.ToString() + debugStr);
                        }
                    }
                    // CMV_REG_FEE holds the fee after any discount; the CMV formula string shows
                    // only the undiscounted step, and NEW_CMV_FEE_AFTER_DISCOUNT records the
                    // discount step.
                    response.set(HandCalcKeys.CMV_REG_FEE, cmvCalculatedFees.ToString());
                }
            }
            logger.Debug("VehicleFeeResponse = " + response?.ToString() + debugStr);
            logger.Debug("EXIT" + debugStr);
        }
        /// <summary>
        /// Writes the credit for the vehicle's old registration: a rate share under
        /// CREDIT_FEE_BEFORE_ROUND and, in the base jurisdiction except for public utility fleets,
        /// a CMV credit under CMV_REG_CREDIT_FEE. Unlike getNewFees there is no passenger vehicle
        /// or harvester case.
        /// </summary>
        public override void getCreditFees(Query query, FleetBase fleet,
                 Jurisdiction jurisdiction, WeightGroupBase weightGroup,
                 VehicleBase vehicle, VehicleFeeResponse response)
        {
            var debugStr = debugKey(vehicle, jurisdiction);
            logger.Debug("ENTRY" + debugStr);
            logger.Debug("Query = " + query?.ToString() + debugStr);
            logger.Debug("FleetBase = " + fleet?.ToString() + debugStr);
            logger.Debug("Jurisdiction = " + jurisdiction?.ToString() + debugStr);
            logger.Debug("WeightGroup = " + weightGroup?.ToString() + debugStr);
            logger.Debug("VehicleBase = " + vehicle?.ToString() + debugStr);
            int numberOfMonthsRemainingForVehicle = 0;

            // On a delete the credit runs from the fee computation month to the fleet's expiry
            // month, both counted as year * 12 + month. Worked example: expiry month 12 and
            // computation month 9 of the same year give 3; a computation month after expiry gives
            // zero or less. Other service types use the vehicle's month count.
            if (StringUtils.equalsIgnoreCaseOr(response.getServiceType(),
                                SupplementServiceTypes.DELETE_VEHICLE))
            {
                numberOfMonthsRemainingForVehicle = fleet
                                .getFleetExpiryYear() * 12
                                + fleet.getFleetExpiryMonth()
                                - (vehicle.getFeeComputationDateAsDate()
                                        .Year * 12 + vehicle
                                        .getFeeComputationDateAsDate().Month);
            }
            else
            {
                numberOfMonthsRemainingForVehicle = vehicle.getMonths();
            }
            double prorationFees = 0;


            // With zero or fewer months nothing is looked up and the credit stays 0, which is
            // still written at the end.
            if (numberOfMonthsRemainingForVehicle > 0)
            {
                int maxGrossWgtOld = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
                response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, maxGrossWgtOld.ToString());
                logger.Debug("maximumRegisteredWeight = " + maxGrossWgtOld.ToString() + debugStr);


                response.set(HandCalcKeys.CREDIT_FEE_RATE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle)
                    + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0
                    + vehicle.getFeeComputationDate() + maxGrossWgtOld + numberOfMonthsRemainingForVehicle + true);
                // The remaining month count is what getFeeRate receives, so on a delete the rate
                // is looked up for the months left before expiry.
                double feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), getVehicleType(vehicle),
                        0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(),
                        maxGrossWgtOld, numberOfMonthsRemainingForVehicle, true);
                response.set(HandCalcKeys.CREDIT_FEE_RATE, feeRate.ToString());
                logger.Debug("feeRate = " + feeRate.ToString() + debugStr);

                // The old travel share is used, with the same override to 100 percent for a
                // Dalvaro-based CMV carrier as in getNewFees.
                double mileagePercentage = jurisdiction.getPercentTravelOld();
                if (query.getBaseJurisdiction().Equals(Jurisdictions.DALVARO) && fleet.getCarrierType().Equals(CarrierTypes.CMV))
                {
                    mileagePercentage = 100.00;
                }

                response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, mileagePercentage.ToString());
                mileagePercentage = roundPercentageTravel(mileagePercentage);
                logger.Debug("After rounding Mileage Percentage = " + mileagePercentage.ToString());

                response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, "" + feeRate + "*(" + mileagePercentage + "" +
                                    "/" + 100 + ")");
                // Months reach only getFeeRate; the formula itself multiplies by the travel share
                // alone. Example: a rate of 300 and a share of 50 gives 150.
                prorationFees = (feeRate * mileagePercentage / 100);

                if (jurisdiction.getJurisdiction() == query.getBaseJurisdiction()
                        && !StringUtils.equalsIgnoreCaseOr(fleet.getCarrierType(), CarrierTypes.PUBLIC_UTILITY_FLEET))
                {

                    // This CV key goes to NEW_FEE_RATE_KEY, the same key getNewFees writes, so
                    // whichever of the two runs last leaves its lookup there.
                    response.set(HandCalcKeys.NEW_FEE_RATE_KEY, jurisdiction.getJurisdiction() + FeeTypes.CV
                                    + VehicleTypes.AA + 0 + CarrierTypes.ALL + CommadityClasses.A
                                    + 0 + vehicle.getFeeComputationDate()
                                    + maxGrossWgtOld
                                    + numberOfMonthsRemainingForVehicle + true);
                    double cmvFee = 0;
                    cmvFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.CV, VehicleTypes.AA, 0,
                                    CarrierTypes.ALL, CommadityClasses.A, 0, vehicle
                                            .getFeeComputationDate(), maxGrossWgtOld,
                                    numberOfMonthsRemainingForVehicle, true);

                    response.set(HandCalcKeys.CMV_FEE_RATE, cmvFee.ToString());
                    logger.Debug("CMV Fee Rate = " + cmvFee.ToString() + debugStr);
                    response.set(HandCalcKeys.CMV_CRD_COMPUTE, cmvFee.ToString() + "*("
                                        + mileagePercentage + "/" + 100.ToString() + ")");
                    // The CMV credit uses the same rounded travel share as the registration credit
                    // and applies no discount, even for fleets that get one in getNewFees.
                    double cmvPRorated = (cmvFee * mileagePercentage / 100);
                    response.set(HandCalcKeys.CMV_REG_CREDIT_FEE, cmvPRorated.ToString());
                }
            }
            // Written on every path, as "0" when no months remain.
            response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, prorationFees.ToString());
            logger.Debug("newFees = " + prorationFees.ToString() + debugStr);
            logger.Debug("VehicleFeeResponse = " + response?.ToString() + debugStr);
            logger.Debug("EXIT" + debugStr);
        }
        /// <summary>
        /// Returns H only when the fleet's class is H and the vehicle is a light truck, TR, RT or
        /// TT; every other combination, including an H fleet with another vehicle type, gets A.
        /// </summary>
        public string getCommodityClass(FleetBase fleet, VehicleBase vehicle)
        {
            if (CommadityClasses.H.Equals(fleet.getCommadityClass()) &&
                                (VehicleTypes.LIGHT_TRUCK.Equals(vehicle.getVehicleType())
                                || VehicleTypes.TR.Equals(vehicle.getVehicleType())
                                || VehicleTypes.RT.Equals(vehicle.getVehicleType()) ||
                                VehicleTypes.TT.Equals(vehicle.getVehicleType())))
            {
                return "H";
            }
            else
                return "A";
        }
 #region Back Fees





        /// <summary>
        /// Writes the back fee for the months between the back fee penalty date and the fee
        /// computation date. The lookup weight is the vehicle's unladen weight, not the weight
        /// group maximum used by getNewFees. A charge is made only when NEW_WGT_FEE or CH_REG_FEE
        /// on the response is already above zero. CH_REG_FEE comes from getNewFees, so for
        /// harvesters that method has to run first.
        /// </summary>
        public override void getBackFee(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
        {

            var debugStr = debugKey(vehicle, jurisdiction);
            var serviceType = response.getServiceType();
            logger.Debug("ENTRY" + debugStr);
            logger.Debug("Query = " + query?.ToString() + debugStr);
            logger.Debug("FleetBase = " + fleet?.ToString() + debugStr);
            logger.Debug("Jurisdiction = " + jurisdiction?.ToString() + debugStr);
            logger.Debug("WeightGroup = " + weightGroup?.ToString() + debugStr);
            logger.Debug("VehicleBase = " + vehicle?.ToString() + debugStr);
            var supp = query.getSupplementType();
            int maximumRegisteredWeight = vehicle.getUnladenWeight();
            var backWeight = maximumRegisteredWeight;
            // Both dates are counted as year * 12 + month. Worked example: a penalty date in month
            // 3 and a fee computation date in month 8 of the same year give 5 months; the day
            // within the month is ignored.
            var numMonths = vehicle.getFeeComputationDateAsDate().Year * 12 + vehicle.getFeeComputationDateAsDate().Month
                                         - (vehicle.getBackFeePenaltyDt().Year * 12 + vehicle.getBackFeePenaltyDt().Month);
            response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, backWeight.ToString());
            logger.Debug("backWeight = " + backWeight.ToString() + debugStr);
            double mileagePercentage = jurisdiction.getPercentTravelNew();
            double fees1 = 0;
            double fees2 = 0;
            double fees3 = 0;
            // Zero or negative months write nothing at all, not even zero totals.
            if (numMonths > 0)
            {

                // The response holds these values as strings, so they are converted with
                // StringUtils.ConvertToDouble before the comparison.
                if (StringUtils.ConvertToDouble(response.get(HandCalcKeys.NEW_WGT_FEE)) > 0 ||
                        StringUtils.ConvertToDouble(response.get(HandCalcKeys.CH_REG_FEE)) > 0)
                {
                    if (fleet.CustomHarvester != "Y")
                    {


                        response.set(HandCalcKeys.NEW_BACK_FEE_REG_FEE_RATE_KEY, jurisdiction.getJurisdiction()
                                + getFeeType(vehicle) + getVehicleType(vehicle) + 0 + CarrierTypes.ALL
                                + CommadityClasses.A + 0 + vehicle.getFeeComputationDate()
                                + backWeight + numMonths + true);

                        // Non-harvesters pay the full rate for the month count, with no travel
                        // share applied.
                        double feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle),
                                getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0,
                                vehicle.getFeeComputationDate(), backWeight, numMonths, true);

                        response.set(HandCalcKeys.NEW_BACK_FEE_REG_FEE_RATE, feeRate.ToString());
                        logger.Debug("feeRate = " + feeRate.ToString() + debugStr);

                        response.set(HandCalcKeys.NEW_BACK_FEE_REG_FEE_COMPUTE, feeRate);

                        fees1 = feeRate;

                        response.set(HandCalcKeys.NEW_BACK_FEE_REG_FEE_BEFORE_ROUND, fees1.ToString());
                        logger.Debug("newFees = " + fees1.ToString() + debugStr);
                    }
                    else
                    {
                        // Harvesters pay only in the base jurisdiction, prorated by the new travel
                        // share, which here is not raised to 100 for Dalvaro CMV carriers.
                        if (jurisdiction.getJurisdiction() == query.getBaseJurisdiction())
                        {
                            response.set(HandCalcKeys.NEW_BACK_FEE_CH_FEE_RATE_KEY, jurisdiction.getJurisdiction()
                                        + FeeTypes.CH + VehicleTypes.AA + 0 + CarrierTypes.ALL
                                        + CommadityClasses.A + 0 + vehicle.getFeeComputationDate()
                                        + backWeight + numMonths + true);
                            double feeRate = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.CH, VehicleTypes.AA,
                                        0, CarrierTypes.ALL, CommadityClasses.A, 0,
                                        vehicle.getFeeComputationDate(), backWeight, numMonths, true);

                            response.set(HandCalcKeys.NEW_BACK_FEE_CH_FEE_RATE, feeRate.ToString());
                            logger.Debug("feeRate = " + feeRate.ToString() + debugStr);


                            response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, mileagePercentage.ToString());

                            mileagePercentage = roundPercentageTravel(mileagePercentage);
                            logger.Debug("After rounding Mileage Percentage = " + mileagePercentage.ToString());
                            response.set(HandCalcKeys.NEW_BACK_FEE_CH_FEE_COMPUTE, feeRate + "*(" + mileagePercentage + "" +
                                "/" + 100 + ")");
                            fees2 = (feeRate * mileagePercentage / 100);

                            response.set(HandCalcKeys.NEW_BACK_FEE_CH_REG_FEE, fees2.ToString());
                            logger.Debug("newFees = " + fees2.ToString() + debugStr);
                        }
                    }
                }
                // The two branches exclude each other, so at most one of fees1 and fees2 is
                // non-zero and the sum is whichever was computed.
                response.set(HandCalcKeys.NEW_BACK_FEE_BEFORE_ROUND, (fees1 + fees2).ToString());
                response.set(HandCalcKeys.NEW_BACK_FEE_CMV_BEFORE_ROUND, fees3.ToString());
            }
            logger.Debug("VehicleFeeResponse = " + response?.ToString() + debugStr);
            logger.Debug("EXIT" + debugStr);
            
        }
        #endregion


    /// <summary>
    /// Trailer version of the new fee: a vehicle with NonUseF "Y" is charged "0.00" without any
    /// lookup; any other vehicle gets the amount from getTrailerFee. The same string is stored as
    /// the rate and as the unrounded fee.
    /// </summary>
    public override void getNewTrailerFee(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
        {
            logger.Debug("ENTRY getNewTrailerFee");
            
            // ToShortDateString formats with the current culture, so the stored date text follows
            // the machine's culture settings.
            response.set(HandCalcKeys.NEW_VEHICLE_SUPPLEMENT_EFFECTIVE_DATE, vehicle.getFeeComputationDateAsDate().ToShortDateString());

            var fee = "0.00";
            if (vehicle.NonUseF != "Y")
            {
                fee= getTrailerFee(vehicle, query);
            }

            response.set(HandCalcKeys.NEW_TRAILER_FEE_RATE, fee);
            response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, fee);
            logger.Debug("EXIT getNewTrailerFee");
        }

        /// <summary>
        /// Picks one trailer admin fee code and returns its amount as a string. ST and SMT trailers
        /// depend on the fee driver's power-unit weight answer: if true, a renewal takes ST0 and
        /// any other filing ST10; if false, ST55. UTL and UTS map to their own codes.
        /// </summary>
        private String getTrailerFee(VehicleBase vehicle, Query query) {
            var adminFees = new List<string>();
            var feeCode = string.Empty;
            // Holds the calendar month (1 to 12) of the fee computation date, not a count of
            // months.
            int numMonths = vehicle.getFeeComputationDateAsDate().Month;



            if (StringUtils.equalsIgnoreCaseOr(vehicle.getVehicleType(), VehicleTypes.ST, VehicleTypes.SMT))
            {
                var driver = ServiceLocator.getInstance().getFeeDriver();
                var isPowerUnitsWeight = driver.getPowerUnitsWeight(query.getCarrierAccountNumber(), query.getRegYear());
                if (isPowerUnitsWeight)
                {
                    if (query.getSupplementType().Equals(SupplementServiceTypes.RENEWAL))
                    {
                        feeCode = AdminFeeTypesInFees.ST0; // Trailer ST0
                    }
                    else
                        feeCode = AdminFeeTypesInFees.ST10;
                }
                else
                    feeCode = AdminFeeTypesInFees.ST55;
            }
            else if (vehicle.getVehicleType() == VehicleTypes.UTL)
                feeCode = AdminFeeTypesInFees.UTL;
            else if (vehicle.getVehicleType() == VehicleTypes.UTS)
                feeCode = AdminFeeTypesInFees.UTS;

            adminFees.Add(feeCode);

            // Priced for "KS" and the bill receipt month, like the admin fees in
            // calculateBaseJurisFee. The dictionary indexer throws KeyNotFoundException if
            // getAdminFees returned no amount for the code.
            var feeMap = getAdminFees(adminFees, "KS", DateTimeUtil.getDateAsYYYYMM(query.getBillReceiptDate()));
            var feeAmount = feeMap[feeCode].ToString();
            // ST55, UTL and UTS amounts are halved when the fee computation month is July or
            // later; ST0 and ST10 are never halved. Worked example: an amount of 40 in month 9
            // returns half, 20, while month 6 returns the full 40.
            if ((feeCode == AdminFeeTypesInFees.ST55 || feeCode == AdminFeeTypesInFees.UTL || feeCode == AdminFeeTypesInFees.UTS) && numMonths > 6)
            {
                decimal feeToCal;
                // The amount is turned into text and parsed back under the same culture; if
                // parsing failed, TryParse would leave 0 and the halved result would be 0.
                decimal.TryParse(feeAmount, out feeToCal);
                feeToCal = feeToCal / 2;
                feeAmount = feeToCal.ToString();
            }
           
            return feeAmount;
        }
        /// <summary>
        /// Credit side of the trailer fee. On a delete vehicle service type nothing is written, so
        /// no trailer credit comes from this method. Otherwise the old trailer amount is stored as
        /// the old rate and as CREDIT_FEE_BEFORE_ROUND, with no NonUseF check.
        /// </summary>
        public override void getOldTrailerFee(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
        {
            logger.Debug("ENTRY getOldTrailerFee");
            if (!StringUtils.equalsIgnoreCaseOr(response.getServiceType(),
              SupplementServiceTypes.DELETE_VEHICLE))
            {
                response.set(HandCalcKeys.OLD_VEHICLE_SUPPLEMENT_EFFECTIVE_DATE, vehicle.getFeeComputationDateAsDate().ToShortDateString());
                var fee = getTrailerFeeOld(vehicle, query);
                response.set(HandCalcKeys.OLD_TRAILER_FEE_RATE, fee);
                logger.Debug("OLD_TRAILER_FEE_RATE = " + fee);

                response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, fee);
            }
            logger.Debug("EXIT getOldTrailerFee");
        }

        /// <summary>
        /// Same selection as getTrailerFee, except that an ST or SMT trailer on power-unit weight
        /// always takes ST10, renewal or not. A renewal's credit and its new fee can therefore use
        /// different codes.
        /// </summary>
        private String getTrailerFeeOld(VehicleBase vehicle, Query query)
        {
            var adminFees = new List<string>();
            var feeCode = string.Empty;
            int numMonths = vehicle.getFeeComputationDateAsDate().Month;
            if (StringUtils.equalsIgnoreCaseOr(vehicle.getVehicleType(), VehicleTypes.ST, VehicleTypes.SMT))
            {
                var driver = ServiceLocator.getInstance().getFeeDriver();
                var isPowerUnitsWeight = driver.getPowerUnitsWeight(query.getCarrierAccountNumber(), query.getRegYear());
                if (isPowerUnitsWeight)
                    feeCode = AdminFeeTypesInFees.ST10;
                else
                    feeCode = AdminFeeTypesInFees.ST55;
            }
            else if (vehicle.getVehicleType() == VehicleTypes.UTL)
                feeCode = AdminFeeTypesInFees.UTL;
            else if (vehicle.getVehicleType() == VehicleTypes.UTS)
                feeCode = AdminFeeTypesInFees.UTS;

            adminFees.Add(feeCode);
            var feeMap = getAdminFees(adminFees, "KS", DateTimeUtil.getDateAsYYYYMM(query.getBillReceiptDate()));
            var feefAmount = feeMap[feeCode].ToString();
            // Halving follows the same month rule as getTrailerFee: ST55, UTL and UTS only,
            // computation month 7 or later.
            if ((feeCode == AdminFeeTypesInFees.ST55 || feeCode == AdminFeeTypesInFees.UTL || feeCode == AdminFeeTypesInFees.UTS) && numMonths > 6)
            {
                decimal feeToCal;
                decimal.TryParse(feefAmount, out feeToCal);
                feeToCal = feeToCal / 2;
                feefAmount = feeToCal.ToString();
            }
            return feefAmount;
        }


    }





}
