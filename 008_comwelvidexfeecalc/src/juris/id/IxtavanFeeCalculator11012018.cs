/*
 * Computes the Ixtavan fees for one vehicle request. For admin fees, it collects line-item types
 * that match the supplement and service type and prices them through getAdminFees for the bill
 * receipt month. The rate-based new and credit fees share one pattern: work out weight, tier,
 * travel percent and month count, look up rates with getFeeRate, scale them by the rounded travel
 * percent and round, then add any highway, hybrid or electric fee. Every lookup key, rate, formula
 * string and rounded amount is written to the response under HandCalcKeys. Intrastate fleets use a
 * distance-based tier, gross weight and a travel percent of 100. Trailers get flat admin-table
 * fees by carrier type, and the credit methods apply county credit and then permit credits,
 * largest first, through the FeeDriver from ServiceLocator.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.driver;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.util;
using com.welvidex.feecalc.constants;

namespace com.welvidex.feecalc.juris.id
{
    /// <summary>
    /// This is the Ixtavan calculator that applies from this effective date on. It overrides the
    /// admin fee selection, the new and credit fees, the trailer fees and the credit consumption of
    /// the previous Ixtavan calculator.
    /// </summary>
    public class IxtavanFeeCalculator11012018 : IxtavanFeeCalculator10012017
    {

        /// <summary>
        /// Shared by every override here; each logs ENTRY and EXIT at debug level so a single fee
        /// run can be traced.
        /// </summary>
        private static readonly ILog logger = LogFactory.GetLogger(typeof(IxtavanFeeCalculator11012018));

        /// <summary>
        /// This collects the admin fee types that apply to the supplement and service type and
        /// stores their Ixtavan amounts on the response. Each fee is added at most once per call,
        /// since every block adds a different type.
        /// </summary>
        public override void calculateBaseJurisFee(VehicleFeeRequest request,
            VehicleFeeResponse response)
        {

            // Each block below adds one fee type when the supplement or service type matches. Most
            // blocks also require that the service is not a delete-vehicle and that the request is
            // not an error correction at the Distance EOD level. All collected types are priced
            // together in one lookup at the end.
            logger.Debug("ENTRY");

            // -- Declaring local variable --//

            // supplement serivee
            string supplementType = request.getSupplementType();

            // service type
            string serviceType = request.getVehicleFee().getServiceType();
            // List for admin FeeTypes
            List<string> feeTypes = new List<string>();

            logger.Debug("supplementType = " + supplementType);

            logger.Debug("serviceType = " + serviceType);

            // get vehicle object
            VehicleBase newVehicleBase = request.getVehicleFee().getNewVehicleBase();

            // old vehicle
            VehicleBase oldVehicleBase = request.getVehicleFee().getOldVehicleBase();

            // The new fleet's carrier type picks the fee variant for intrastate fleets in most
            // blocks, and the foreign power fleet test in the plate and sticker blocks.
            FleetBase newFleet = request.getFleetFee().getNewFleet();

            // weight group
            WeightGroupBase weightGroup = request.getWeightGroup().getNewWeightGroup();

            // jurisdiction
            Jurisdiction jurisdiction = request.getJurisdiction();
            // The query supplies the fee computation type, EOD level, internal flag and bill
            // receipt date used by the checks and the final pricing.
            Query query = request.getQuery();
            // TA fees
            bool tearFlag = request.getQuery().TearFlag;
            // This is the same new fleet as newFleet; here only its CMV fleet type is read, to
            // decide whether the request is intrastate.
            FleetBase fleet = request.getFleetFee().getNewFleet();
            // Intrastate depends only on the fleet's CMV fleet type, compared case-insensitively.
            // It switches the weight source below and limits several fees to particular intrastate
            // carrier types.
            bool intrastate = StringUtils.equalsIgnoreCase(fleet.CMVFleetType, FleeType.IntraState);

            // Registered weight comes from the weight group table for this jurisdiction, and
            // intrastate vehicles use their own gross weight instead. The value only matters for
            // the Project Choice weight limit further down.
            var vehicleWeight = weightGroup.getWeight(newVehicleBase.getWeightGroupNumber(), jurisdiction.getJurisdiction());

            if (intrastate)
            {
                vehicleWeight = newVehicleBase.getGrossWeight();
            }
            // ------------- Apply Transfer Fee
            // -----------------------------//

            // for new registant an renewal, apply admin fee

            if (
                    StringUtils.equalsIgnoreCase(supplementType, SupplementServiceTypes.NEW_REGISTRANT) ||
                    StringUtils.equalsIgnoreCase(supplementType, SupplementServiceTypes.NFL) ||
                    StringUtils.equalsIgnoreCase(supplementType, SupplementServiceTypes.ADD_VEHICLE) ||
                    StringUtils.equalsIgnoreCase(supplementType, SupplementServiceTypes.RENEWAL) ||
                    StringUtils.equalsIgnoreCase(supplementType, SupplementServiceTypes.ADD_WITH_TRANSFER)
                    || (StringUtils.equalsIgnoreCase(supplementType, SupplementServiceTypes.COMBINED)
                    && StringUtils.equalsIgnoreCaseOr(serviceType, SupplementServiceTypes.ADD_VEHICLE))
                    || (StringUtils.equalsIgnoreCase(query.getFeeComputationType(), FeeComputationTypes.ERROR_CORRECTION) &&
                                    StringUtils.equalsIgnoreCaseOr(serviceType, SupplementServiceTypes.ADD_VEHICLE))
            )
            {

                // The != test on service type is an exact, case-sensitive string comparison,
                // unlike the StringUtils checks around it. An error correction still adds the fee
                // unless its EOD level is Distance, so a Distance-level correction adds nothing
                // here.
                if (serviceType != SupplementServiceTypes.DELETE_VEHICLE
                    && (!StringUtils.equalsIgnoreCase(query.getFeeComputationType(), FeeComputationTypes.ERROR_CORRECTION)
                    || !StringUtils.equalsIgnoreCase(query.getEodLevel(), "Distance"))
                )

                {
                    // Non-intrastate fleets always get the plain admin fee. Intrastate fleets get
                    // the full-fee variant only for the seven listed carrier types, and any other
                    // intrastate carrier type gets no admin fee.
                    if (intrastate)
                    {
                        if (StringUtils.equalsIgnoreCaseOr(newFleet.getCarrierType(), IntrastateFleetTypes.FULL_FEE_FLEET, IntrastateFleetTypes.FOREIGN_POWER_FLEET, IntrastateFleetTypes.FULL_FEE_POWER,
                                    IntrastateFleetTypes.ANNAUL_TRAILER_FLEET, IntrastateFleetTypes.PERMANENT_TRAILER_FLEET, IntrastateFleetTypes.LOGO_FLEET_TYPE, IntrastateFleetTypes.RENTAL_TRAILER_FLEET)
                       )

                        {
                            feeTypes.Add(AdminFeeTypesInFees.AdminFeeFullFee);
                        }


                    }
                    else
                    {
                        feeTypes.Add(AdminFeeTypesInFees.AdminFee);
                    }
                }
            }

            // ---------------------------------
            // Apply Transfer Fee: new (N)
            // ---------------------------------

            if (
                    StringUtils.equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.ADD_WITH_TRANSFER)
                    || (StringUtils.equalsIgnoreCase(query.getFeeComputationType(), FeeComputationTypes.ERROR_CORRECTION)
                    && StringUtils.equalsIgnoreCaseOr(serviceType, SupplementServiceTypes.ADD_WITH_TRANSFER))
            )
            {
                // Only add-with-transfer supplements, or error corrections whose service type is
                // add-with-transfer, reach this guard.
                if (serviceType != SupplementServiceTypes.DELETE_VEHICLE
                    && (!StringUtils.equalsIgnoreCase(query.getFeeComputationType(), FeeComputationTypes.ERROR_CORRECTION)
                    || !StringUtils.equalsIgnoreCase(query.getEodLevel(), "Distance")) )
                {
                    if (intrastate)
                    {
                        // Intrastate rental, permanent and logo trailer fleets pay no transfer
                        // fee. Other intrastate carrier types get the full-fee transfer variant.
                        if (StringUtils.equalsIgnoreCaseOr(newFleet.getCarrierType(), IntrastateFleetTypes.RENTAL_TRAILER_FLEET,
                                    IntrastateFleetTypes.PERMANENT_TRAILER_FLEET, IntrastateFleetTypes.LOGO_FLEET_TYPE))
                        {

                        }
                        else
                        {
                            feeTypes.Add(AdminFeeTypesInFees.TransferFeeFullFee);
                        }

                    }
                    else
                    {
                        // Non-intrastate fleets pay the plain transfer fee whatever their carrier
                        // type.
                        feeTypes.Add(AdminFeeTypesInFees.TransferFee);
                    }
                }
            }

            // ------------- Apply Cab Card Fee -----------------------------//
            // -- apply cab card fee if cabCardIssueDate is null and not RE
            if (
                    (StringUtils.equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.DUPLICATE_CAB_CARD,
                            SupplementServiceTypes.DUPLICATE_PLATE, SupplementServiceTypes.DUPLICATE_STICKER, SupplementServiceTypes.WEIGHT_CHANGE)
                    || (StringUtils.equalsIgnoreCaseOr(serviceType, SupplementServiceTypes.AMEND_VEHICLE, SupplementServiceTypes.AME, SupplementServiceTypes.VINCORT)
                            || StringUtils.equalsIgnoreCaseOr(serviceType, SupplementServiceTypes.AMEND_VEHICLE)
                    ) && !StringUtils.equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.RENEWAL)
                    )
                    &&
                    newVehicleBase.getCabCardIssueDt() == DateTime.MinValue
            )
            {

                // The test above groups as (duplicate cab card, plate or sticker, or weight
                // change) or (an amend-type service that is not a renewal). Because && binds
                // tighter than ||, the renewal exclusion only restricts the amend services. Either
                // way the cab card issue date must equal DateTime.MinValue, meaning none has been
                // recorded.
                if (serviceType != SupplementServiceTypes.DELETE_VEHICLE
                    && (!StringUtils.equalsIgnoreCase(query.getFeeComputationType(), FeeComputationTypes.ERROR_CORRECTION)
                    || !StringUtils.equalsIgnoreCase(query.getEodLevel(), "Distance"))
                )
                {

                    // For an amend-vehicle service or a weight-change supplement, the cab card fee
                    // is skipped when the response's tax rate fee exceeds its credit fee by more
                    // than 0.01. Both values are read from the response, so they must be filled
                    // before this method runs. Example: 150.00 against 100.00 gives 50.00 > 0.01,
                    // so no fee is added; 100.00 against 100.00 adds it.
                    if ((StringUtils.equalsIgnoreCaseOr(serviceType, SupplementServiceTypes.AMEND_VEHICLE) ||
                            StringUtils.equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.WEIGHT_CHANGE)
                        )
                        && (response.getTaxRateFee() - response.getTaxRateCreditFee() > 0.01)
                    )
                    {
                    }
                    else
                    {
                        // Every other qualifying supplement adds the cab card fee unconditionally.
                        feeTypes.Add(AdminFeeTypesInFees.CabCard);
                    }


                }
            }

            // apply plate fee for new plate and duplicate plate
            // FB-3712
            if (newVehicleBase.NewPlateF == "Y" && (StringUtils.equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.NEW_REGISTRANT, SupplementServiceTypes.NFL,
                        SupplementServiceTypes.ADD_VEHICLE, SupplementServiceTypes.RENEWAL,
                        SupplementServiceTypes.AMEND_VEHICLE, SupplementServiceTypes.AME,
                        SupplementServiceTypes.DUPLICATE_PLATE, SupplementServiceTypes.ADD_WITH_TRANSFER) ||
                    (StringUtils.equalsIgnoreCase(supplementType, SupplementServiceTypes.COMBINED)
                    && StringUtils.equalsIgnoreCaseOr(serviceType, SupplementServiceTypes.ADD_VEHICLE, SupplementServiceTypes.AMEND_VEHICLE, SupplementServiceTypes.AME))
                )
            )
            {
                // For Error Correction editing mileage edits (FB-4290)
                if (!StringUtils.equalsIgnoreCase(query.getFeeComputationType(), FeeComputationTypes.ERROR_CORRECTION) || !StringUtils.equalsIgnoreCase(query.getEodLevel(), "Distance"))
                {
                    // The plate fee needs NewPlateF to equal "Y" exactly, with no case folding.
                    // Foreign power fleets get the backing fee whether or not the fleet is
                    // intrastate, the listed vehicle types get the double plate fee, and all
                    // others a single plate fee. Only the error correction Distance check guards
                    // this block; there is no delete-vehicle test.
                    if (StringUtils.equalsIgnoreCaseOr(newFleet.getCarrierType(), IntrastateFleetTypes.FOREIGN_POWER_FLEET))
                    {
                        // Plate backing fee
                        feeTypes.Add(AdminFeeTypesInFees.PlateFeeBacking);
                    }
                    else if (StringUtils.equalsIgnoreCaseOr(newVehicleBase.getVehicleType(), VehicleTypes.TK, VehicleTypes.TT, VehicleTypes.BS, VehicleTypes.MT, VehicleTypes.PC, VehicleTypes.WR))
                    {
                        feeTypes.Add(AdminFeeTypesInFees.DoublePlateFee);
                    }
                    else
                    {
                        feeTypes.Add(AdminFeeTypesInFees.PlateFee);
                    }
                }
            }

            // The sticker fee needs a duplicate plate or duplicate sticker supplement, with either
            // the new plate flag or the new sticker flag set to exactly "Y".
            if ((newVehicleBase.NewPlateF == "Y" || newVehicleBase.NewStickerFlag == "Y") &&
                (StringUtils.equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.DUPLICATE_PLATE, SupplementServiceTypes.DUPLICATE_STICKER))
            )
            {
                // An OverrideStickerFee of "Y" suppresses the sticker fee entirely for this
                // vehicle.
                if (newVehicleBase.OverrideStickerFee != "Y")
                {
                    // For Error Correction editing mileage edits (FB-4290)
                    if (!StringUtils.equalsIgnoreCase(query.getFeeComputationType(), FeeComputationTypes.ERROR_CORRECTION) || !StringUtils.equalsIgnoreCase(query.getEodLevel(), "Distance"))
                    {
                        // Intrastate permanent trailer and logo fleets pay no sticker fee.
                        // Non-intrastate fleets with those carrier types still fall through to the
                        // choice below.
                        if (intrastate && StringUtils.equalsIgnoreCaseOr(newFleet.getCarrierType(), IntrastateFleetTypes.PERMANENT_TRAILER_FLEET, IntrastateFleetTypes.LOGO_FLEET_TYPE))
                        {

                        }
                        else
                        {
                            // The double sticker fee needs a listed vehicle type outside a foreign
                            // power fleet. Foreign power fleets always get the single sticker fee,
                            // even for listed vehicle types.
                            if (StringUtils.equalsIgnoreCaseOr(newVehicleBase.getVehicleType(), VehicleTypes.TK, VehicleTypes.TT, VehicleTypes.BS, VehicleTypes.MT, VehicleTypes.PC, VehicleTypes.WR) &&
                                    (!StringUtils.equalsIgnoreCaseOr(newFleet.getCarrierType(), IntrastateFleetTypes.FOREIGN_POWER_FLEET))
                                )
                            {
                                feeTypes.Add(AdminFeeTypesInFees.DoubleStickerFee);
                            }
                            else
                            {
                                feeTypes.Add(AdminFeeTypesInFees.StickerFee);
                            }
                        }
                    }
                }
            }

            // ------------- Apply Project Choice Fee -----------------------------//
            //FB-3778

            if (StringUtils.equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.NEW_REGISTRANT, SupplementServiceTypes.NFL,
                    SupplementServiceTypes.ADD_VEHICLE, SupplementServiceTypes.RENEWAL, SupplementServiceTypes.ADD_WITH_TRANSFER)
                    || (StringUtils.equalsIgnoreCase(supplementType, SupplementServiceTypes.COMBINED) && StringUtils.equalsIgnoreCaseOr(serviceType, SupplementServiceTypes.ADD_VEHICLE))
                    || (StringUtils.equalsIgnoreCase(query.getFeeComputationType(), FeeComputationTypes.ERROR_CORRECTION) && StringUtils.equalsIgnoreCaseOr(serviceType, SupplementServiceTypes.ADD_VEHICLE))
            )
            {

                // Project Choice uses the same supplement and service matching and the same guard
                // as the admin fee block.
                if (serviceType != SupplementServiceTypes.DELETE_VEHICLE
                    && (!StringUtils.equalsIgnoreCase(query.getFeeComputationType(), FeeComputationTypes.ERROR_CORRECTION)
                    || !StringUtils.equalsIgnoreCase(query.getEodLevel(), "Distance"))
                )
                {

                    // Non-intrastate fleets qualify with any carrier type. Intrastate fleets
                    // qualify only with the three full-fee carrier types.
                    if (!intrastate || StringUtils.equalsIgnoreCaseOr(newFleet.getCarrierType(), IntrastateFleetTypes.FULL_FEE_FLEET, IntrastateFleetTypes.FOREIGN_POWER_FLEET, IntrastateFleetTypes.FULL_FEE_POWER))
                    {
                        // The limit includes 60000: a vehicleWeight of 60000 adds the fee and
                        // 60001 does not. For intrastate vehicles this is gross weight, not the
                        // weight group weight.
                        if (!(vehicleWeight > 60000))
                        {
                            feeTypes.Add(AdminFeeTypesInFees.ProjectChoice);
                        }
                    }
                }
            }

            // ------------- Addition of T.A. Fees -----------------------------//
            if (request.getQuery().IsInternal && (newVehicleBase.TearInd == "Y" || request.getQuery().TearFlag))
            {
                // apply the T.A fee for all except delete vehicle - and error correction delete vehicle

                if (serviceType != SupplementServiceTypes.DELETE_VEHICLE
                    && (newVehicleBase.OverrideTAFee != "Y")
                    && (!StringUtils.equalsIgnoreCase(query.getFeeComputationType(), FeeComputationTypes.ERROR_CORRECTION)
                    || !StringUtils.equalsIgnoreCase(query.getEodLevel(), "Distance"))
                )
                {
                    // T.A. fees are only considered for internal queries where the vehicle's
                    // TearInd is "Y" or the query's TearFlag is set, and never when OverrideTAFee
                    // is "Y". Intrastate fleets then need one of the seven listed carrier types,
                    // while non-intrastate fleets always qualify.
                    if (intrastate)
                    {
                        if (StringUtils.equalsIgnoreCaseOr(newFleet.getCarrierType(), IntrastateFleetTypes.FULL_FEE_FLEET,
                                    IntrastateFleetTypes.FOREIGN_POWER_FLEET, IntrastateFleetTypes.FULL_FEE_POWER,
                                    IntrastateFleetTypes.ANNAUL_TRAILER_FLEET, IntrastateFleetTypes.PERMANENT_TRAILER_FLEET, IntrastateFleetTypes.LOGO_FLEET_TYPE, IntrastateFleetTypes.RENTAL_TRAILER_FLEET))
                        {
                            feeTypes.Add(AdminFeeTypesInFees.TAFees);
                        }

                    }
                    else
                    {
                        feeTypes.Add(AdminFeeTypesInFees.TAFees);
                    }
                }

            }

            // ------------- Addition of EMS - emergency management charge -----------------------------//

            if (StringUtils.equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.NEW_REGISTRANT, SupplementServiceTypes.NFL,
                      SupplementServiceTypes.ADD_VEHICLE, SupplementServiceTypes.RENEWAL, SupplementServiceTypes.ADD_WITH_TRANSFER)
                      || (StringUtils.equalsIgnoreCase(supplementType, SupplementServiceTypes.COMBINED) && StringUtils.equalsIgnoreCaseOr(serviceType, SupplementServiceTypes.ADD_VEHICLE))
                      || (StringUtils.equalsIgnoreCase(query.getFeeComputationType(), FeeComputationTypes.ERROR_CORRECTION) && StringUtils.equalsIgnoreCaseOr(serviceType, SupplementServiceTypes.ADD_VEHICLE))
            )
            {
                if (serviceType != SupplementServiceTypes.DELETE_VEHICLE
                   && (!StringUtils.equalsIgnoreCase(query.getFeeComputationType(), FeeComputationTypes.ERROR_CORRECTION)
                   || !StringUtils.equalsIgnoreCase(query.getEodLevel(), "Distance"))
                   )
                {

                    // The emergency management charge exists only for intrastate fleets with the
                    // three full-fee carrier types; non-intrastate fleets never receive it.
                    if (intrastate)
                    {
                        if (StringUtils.equalsIgnoreCaseOr(newFleet.getCarrierType(), IntrastateFleetTypes.FULL_FEE_FLEET, IntrastateFleetTypes.FOREIGN_POWER_FLEET, IntrastateFleetTypes.FULL_FEE_POWER))
                        {
                            feeTypes.Add(AdminFeeTypesInFees.EMS);
                        }
                    }

                }
            }

            // ------------- Addition of Safety and Insurance Fee -----------------------------//

            if (StringUtils.equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.NEW_REGISTRANT, SupplementServiceTypes.NFL,
                    SupplementServiceTypes.ADD_VEHICLE, SupplementServiceTypes.RENEWAL, SupplementServiceTypes.ADD_WITH_TRANSFER)
                    || (StringUtils.equalsIgnoreCase(supplementType, SupplementServiceTypes.COMBINED) && StringUtils.equalsIgnoreCaseOr(serviceType, SupplementServiceTypes.ADD_VEHICLE))
                    || (StringUtils.equalsIgnoreCase(query.getFeeComputationType(), FeeComputationTypes.ERROR_CORRECTION) && StringUtils.equalsIgnoreCaseOr(serviceType, SupplementServiceTypes.ADD_VEHICLE))
            )
            {
                if (serviceType != SupplementServiceTypes.DELETE_VEHICLE
                    && (!StringUtils.equalsIgnoreCase(query.getFeeComputationType(), FeeComputationTypes.ERROR_CORRECTION)
                    || !StringUtils.equalsIgnoreCase(query.getEodLevel(), "Distance"))
                    )
                {
                    if (intrastate)
                    {
                        // Safety and insurance fee uses the same intrastate carrier types as the
                        // EMS charge, and also needs the vehicle's operation type to be haul for
                        // hire or private.
                        if (StringUtils.equalsIgnoreCaseOr(newFleet.getCarrierType(), IntrastateFleetTypes.FULL_FEE_FLEET, IntrastateFleetTypes.FOREIGN_POWER_FLEET, IntrastateFleetTypes.FULL_FEE_POWER)
                              && StringUtils.equalsIgnoreCaseOr(newVehicleBase.VehOperationTypeInd, VehicleOperationTypes.Haul_For_Hire, VehicleOperationTypes.Private)
                        )
                        {
                            feeTypes.Add(AdminFeeTypesInFees.SafetyInsuranceFee);
                        }
                    }

                }
            }


            // get admin fee
            if ((feeTypes != null) && (!feeTypes.Equals("")) && (feeTypes.Count != 0))
            {
                // Admin fees are priced for the year and month of the bill receipt date, not the
                // vehicle's fee computation date. When no type was collected, no lookup is made
                // and the response's admin fee map is not set.
                var adminFeesMap = getAdminFees(feeTypes, Jurisdictions.IXTAVAN, DateTimeUtil
                        .getDateAsYYYYMM(request.getQuery().getBillReceiptDate()));

                logger.Debug("AdminFeeMap = " + adminFeesMap);

                response.setAdminFeeMap(adminFeesMap);
            }

        }




        /// <summary>
        /// Computes the new-vehicle fee for one jurisdiction. It rounds base rate times rounded
        /// travel percent and the S2 rate times the same percent separately, then adds any
        /// intrastate highway, hybrid or electric fee. The total is stored under
        /// NEW_FEE_BEFORE_ROUND and nothing is returned.
        /// </summary>
        public override void getNewFees(Query query,
            FleetBase fleet, Jurisdiction jurisdiction,
            WeightGroupBase weightGroup, VehicleBase vehicle,
            VehicleFeeResponse response)
        {

            // The identifier is appended to every log line so entries for different vehicles and
            // jurisdictions in one run can be told apart.
            var identifier = debugKey(vehicle, jurisdiction);
            logger.Debug("ENTRY" + identifier);

            logger.Debug("Query = " + query + identifier);

            logger.Debug("FleetBase = " + fleet + identifier);

            logger.Debug("Jurisdiction = " + jurisdiction + identifier);

            logger.Debug("WeightGroup = " + weightGroup + identifier);

            logger.Debug("VehicleBase = " + vehicle + identifier);

            // Declaring local variables

            var intrastate = query.getBaseJurisdiction().Equals(Jurisdictions.IXTAVAN)
                           && StringUtils.equalsIgnoreCase(fleet.CMVFleetType, FleeType.IntraState);
            // double jurisdiction % travel
            double jurisPercentTravel = jurisdiction.getPercentTravelNew();


            // The weight group weight is the default rating weight. The intrastate branch below
            // replaces it, and the rate key records whichever value is used.
            var maximumRegisteredWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());

            // Interstate vehicles use the fleet-wide tier size. It only enters a lookup for
            // base-jurisdiction vehicles over 60000.
            var tierSize = fleet.TierSize;

            // Intrastate here also requires the query's base jurisdiction to be Ixtavan. The tier
            // is taken from the vehicle's distance through getTierValue, the travel percent is
            // forced to 100 so the full rate is charged, and gross weight replaces the table
            // weight. Example: a distance of 12000 gives tier 2.
            if (intrastate)
            {
                tierSize = getTierValue((decimal)vehicle.Distance);
                jurisPercentTravel = 100;
                maximumRegisteredWeight = vehicle.getGrossWeight();
            }

            // Written after any intrastate override, so the stored weight is the one actually used
            // for rating.
            response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, maximumRegisteredWeight.ToString());

            logger.Debug("maximumRegisteredWeight = " + maximumRegisteredWeight + identifier);

            // modelYear
            // Difference between current year and the model year of the vehicle
            var yearsInService = vehicle.getFeeComputationDateAsDate().Year - vehicle.getModelYear();

            // Years in service subtracts the model year from the fee computation year only,
            // ignoring months; a model year six below that year gives 6. The same value is passed
            // in the weight slot of the passenger car and highway fee lookups.
            response.set(HandCalcKeys.NEW_VEHICLE_YEARS_IN_SERVICE, yearsInService);


            double ixtavanFeeRate = 0.0;

            // The vehicle's own month count is used unless the base-jurisdiction recalculation
            // below applies.
            var newMonth = vehicle.getMonths();

            // The recalculation applies only when this jurisdiction is the base jurisdiction and a
            // base fee computation date has been set, meaning it differs from DateTime.MinValue.
            if (query.getBaseJurisdiction() == jurisdiction.getJurisdiction()
                    && query.BaseJurFeeComputationDt != DateTime.MinValue)
            {
                // Counts the months from the base fee computation month to the registration month,
                // inclusive. Example: registration year one after the computation year,
                // registration month 3 and computation month 11 give 12 + (3 - 11) + 1 = 5.
                newMonth = (query.getRegYear() - query.BaseJurFeeComputationDt
                        .Year) * 12
                        + (query.getRegMonth() - query.BaseJurFeeComputationDt
                                .Month) + 1;
            }

            // Passenger cars in the base jurisdiction are rated by age: yearsInService takes the
            // place of weight and the tier is 0. This branch is tested first, so a passenger car
            // over 60000 still takes it.
            if (jurisdiction.getJurisdiction() == query.getBaseJurisdiction()
                    && StringUtils.equalsIgnoreCase(vehicle.getVehicleType(),
                    VehicleTypes.PC))
            {
                response
                        .set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT,
                                maximumRegisteredWeight.ToString());

                // Each rate key concatenates exactly the arguments of the getFeeRate call that
                // follows, so the stored key shows which lookup produced the rate. A change to one
                // should be matched in the other.
                response
                        .set(HandCalcKeys.NEW_FEE_RATE_KEY,
                                jurisdiction.getJurisdiction()
                                        + getFeeType(vehicle)
                                        + VehicleTypes.PC + 0
                                        + CarrierTypes.ALL + CommadityClasses.A
                                        + 0 + vehicle.getFeeComputationDate()
                                        + yearsInService + newMonth + true
                        );
                // IxtavanSpecificFeeCalculator Fee Rate
                // Year, month, date is weird but leaves for regression tests!!!!

                ixtavanFeeRate = getFeeRate(jurisdiction.getJurisdiction(),
                        getFeeType(vehicle), VehicleTypes.PC, 0,
                        CarrierTypes.ALL, CommadityClasses.A, 0,
                        vehicle.getFeeComputationDate(), yearsInService,
                        newMonth, true);
            }

            else if (jurisdiction.getJurisdiction() == query
                            .getBaseJurisdiction()
                    && maximumRegisteredWeight > 60000)
            {
                // Base-jurisdiction vehicles over 60000 are the only ones looked up with the tier
                // size. For intrastate fleets that is the distance tier; otherwise it is the fleet
                // tier.
                response.set(HandCalcKeys.NEW_TIER_SIZE, tierSize.ToString());
                response
                        .set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT,
                                maximumRegisteredWeight.ToString());
                response
                        .set(HandCalcKeys.NEW_FEE_RATE_KEY,
                                jurisdiction.getJurisdiction()
                                        + getFeeType(vehicle)
                                        + getVehicleType(vehicle) + 0
                                        + CarrierTypes.ALL + CommadityClasses.A
                                        + tierSize + vehicle.getFeeComputationDate()
                                        + maximumRegisteredWeight + newMonth
                                        + true
                        );

                ixtavanFeeRate = getFeeRate(jurisdiction.getJurisdiction(),
                        getFeeType(vehicle), getVehicleType(vehicle), 0,
                        CarrierTypes.ALL, CommadityClasses.A, tierSize,
                        vehicle.getFeeComputationDate(),
                        maximumRegisteredWeight, newMonth, true);

            }

            else
            {

                // Non-base jurisdictions, and base-jurisdiction vehicles at or below 60000, are
                // rated by weight with tier 0.
                response
                        .set(HandCalcKeys.NEW_FEE_RATE_KEY,
                                jurisdiction.getJurisdiction()
                                        + getFeeType(vehicle)
                                        + getVehicleType(vehicle) + 0
                                        + CarrierTypes.ALL + CommadityClasses.A
                                        + 0 + vehicle.getFeeComputationDate()
                                        + maximumRegisteredWeight + newMonth
                                        + true
                        );
                ixtavanFeeRate = getFeeRate(jurisdiction.getJurisdiction(),
                        getFeeType(vehicle), getVehicleType(vehicle), 0,
                        CarrierTypes.ALL, CommadityClasses.A, 0, vehicle
                                .getFeeComputationDate(),
                        maximumRegisteredWeight, newMonth, true);
            }

            // NEW_FEE_RATE keeps the rate as looked up, before any flat fee cap below.
            response.set(HandCalcKeys.NEW_FEE_RATE, ixtavanFeeRate.ToString());


            logger.Debug("feeRate = " + ixtavanFeeRate + identifier);

            if (intrastate)
            {
                // Intrastate vehicles with distance type "A", a distance of 1 to 2499 and a weight
                // of 60001 to 106000 also look up a flat fee. All bounds are inclusive, so 2499
                // and 106000 still qualify.
                if (StringUtils.equalsIgnoreCase(vehicle.DistanceType, "A")
                    && vehicle.Distance >= 1 && vehicle.Distance <= 2499
                    && maximumRegisteredWeight >= 60001 && maximumRegisteredWeight <= 106000)
                {

                    response.set(HandCalcKeys.NEW_FLAT_FEE_KEY,
                        jurisdiction.getJurisdiction() + FeeTypes.FF + VehicleTypes.AA
                            + 0 + CarrierTypes.ALL + CommadityClasses.A
                            + 0 + vehicle.getFeeComputationDate()
                            + maximumRegisteredWeight + newMonth + true
                    );

                    var newFF = getFeeRate(jurisdiction.getJurisdiction(),
                            FeeTypes.FF, VehicleTypes.AA, 0, CarrierTypes.ALL,
                            CommadityClasses.A,
                            0, vehicle.getFeeComputationDate(),
                            maximumRegisteredWeight, newMonth, true);

                    response.set(HandCalcKeys.NEW_FLAT_FEE, newFF.ToString());


                    // The cheaper of rate and flat fee is charged. Example: rate 1400 and flat fee
                    // 900 give 900, while a flat fee of 1500 leaves 1400.
                    ixtavanFeeRate = Math.Min(ixtavanFeeRate, newFF);

                }
            }
            // The second rate always uses tier 0 and the rating weight, whatever the vehicle type
            // branch above, and the flat fee never caps it.
            response.set(HandCalcKeys.NEW_FEE_RATE2_KEY,
                jurisdiction.getJurisdiction() + FeeTypes.S2
                    + getVehicleType(vehicle) + 0 + CarrierTypes.ALL
                    + CommadityClasses.A + 0
                    + vehicle.getFeeComputationDate()
                    + maximumRegisteredWeight + newMonth + true
            );

            double ixtavanFeeRate2 = getFeeRate(jurisdiction
                    .getJurisdiction(), FeeTypes.S2,
                    getVehicleType(vehicle), 0, CarrierTypes.ALL,
                    CommadityClasses.A, 0, vehicle
                            .getFeeComputationDate(),
                    maximumRegisteredWeight, newMonth, true);

            response.set(HandCalcKeys.NEW_FEE_RATE2, ixtavanFeeRate2.ToString());

            logger.Debug("feeRate2 = " + ixtavanFeeRate2 + identifier);

            // The travel percent is recorded before rounding; the formula strings and fee amounts
            // below use the rounded value.
            response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL,
                    jurisPercentTravel.ToString());

            // Round the percentage travel
            jurisPercentTravel = roundPercentageTravel(jurisPercentTravel);
            logger.Debug("After rounding Mileage Percentage = " + jurisPercentTravel);

            // The formula strings show the arithmetic for a manual check and do not feed back into
            // the amounts.
            response.set(HandCalcKeys.NEW_FEE1_COMPUTE, (ixtavanFeeRate + "*(" + jurisPercentTravel
                    + "/" + 100 + ")"));

            response.set(HandCalcKeys.NEW_FEE2_COMPUTE, (ixtavanFeeRate2 + "*(" + jurisPercentTravel
                    + "/" + 100 + ")"));

            // Both amounts are scaled and rounded separately, so the total can differ from
            // rounding their unrounded sum. Example: rates 500 and 120 at 40 percent give 200 and
            // 48 before roundFee.
            var ixtavanTaxRateFee = roundFee(ixtavanFeeRate * jurisPercentTravel / 100);
            var ixtavanWeightGroupFee = roundFee(ixtavanFeeRate2
                    * jurisPercentTravel / 100);


            response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE_AFTER_ROUND, ixtavanTaxRateFee.ToString());
            response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_AFTER_ROUND, ixtavanWeightGroupFee.ToString());


            // The optional components start at zero so the total and its formula string always
            // have the same six addends, whether or not a component applies.
            var ixtavanOtherFee = 0.00;
            var ixtavanHighwayFee = 0.00;
            var ixtavanHighwayFeeRate = 0.00;
            var ixtavanHybridFee = 0.00;
            var ixtavanHybirdFeeRate = 0.00;
            var ixtavanElectircFee = 0.00;
            var ixtavanElectircFeeRate = 0.00;



            // Highway, hybrid and electric fees apply only to intrastate vehicles of 8000 or less;
            // heavier or interstate vehicles leave all of them at zero.
            if (intrastate && maximumRegisteredWeight <= 8000) //was enhancement feb2014
            {
                // The highway fee needs a full-fee fleet, a passenger car and a county code listed
                // in countiesForHDR.
                if (StringUtils.equalsIgnoreCase(fleet.getCarrierType(), IntrastateFleetTypes.FULL_FEE_FLEET) &&
                    StringUtils.equalsIgnoreCase(vehicle.getVehicleType(), VehicleTypes.PC))
                {
                    if (StringUtils.equalsIgnoreCaseOr(vehicle.getCountyCd(), countiesForHDR))
                    {
                        response.set(HandCalcKeys.NEW_VEHICLE_HIGHWAY_FEE_KEY,
                            jurisdiction.getJurisdiction() + FeeTypes.HF + VehicleTypes.AA
                                + 0 + CarrierTypes.ALL + CommadityClasses.A
                                + 0 + vehicle.getFeeComputationDate()
                                + yearsInService + newMonth + true
                        );

                        // Like the passenger car rate, the highway lookup passes yearsInService in
                        // the weight slot, so the fee is keyed by age.
                        ixtavanHighwayFeeRate = getFeeRate(
                                jurisdiction.getJurisdiction(), FeeTypes.HF,
                                VehicleTypes.AA, 0, CarrierTypes.ALL,
                                CommadityClasses.A, 0, vehicle
                                        .getFeeComputationDate(), yearsInService,
                                newMonth, true);

                        response.set(HandCalcKeys.NEW_VEHICLE_HIGHWAY_FEE_RATE, ixtavanHighwayFeeRate);
                        response.set(HandCalcKeys.NEW_VEHICLE_HIGHWAY_FEE_COMPUTE, (ixtavanHighwayFeeRate + "*(" + jurisPercentTravel
                                + "/" + 100 + ")"));


                        ixtavanHighwayFee = roundFee((ixtavanHighwayFeeRate * jurisPercentTravel) / 100);
                        response.set(HandCalcKeys.NEW_VEHICLE_HIGHWAY_FEE_AFTER_ROUND, ixtavanHighwayFee.ToString());
                    }

                }
                // Hybrid and electric fees need a full-fee fleet, and on add-with-transfer
                // supplements only passenger cars qualify. A vehicle gets at most one of the two,
                // with the hybrid fuel types checked first.
                if (StringUtils.equalsIgnoreCaseOr(fleet.getCarrierType(), IntrastateFleetTypes.FULL_FEE_FLEET) &&
                    (!StringUtils.equalsIgnoreCase(query.getSupplementType(), SupplementServiceTypes.ADD_WITH_TRANSFER)
                    || StringUtils.equalsIgnoreCase(vehicle.getVehicleType(), VehicleTypes.PC)) // only for autos for ATF
                   )
                {
                    // Hybrid fee
                    if (StringUtils.equalsIgnoreCaseOr(vehicle.getFuelType(), FuelTypes.HYBRID_ELECTRIC_GASOLINE, FuelTypes.HYBRID_ELECTRIC_NON_GASOLINE))
                    {
                        response.set(HandCalcKeys.NEW_HYBRID_FEE_RATE_KEY,
                            jurisdiction.getJurisdiction() + FeeTypes.HB + VehicleTypes.AA
                                + 0 + CarrierTypes.ALL + CommadityClasses.A
                                + 0 + vehicle.getFeeComputationDate()
                                + maximumRegisteredWeight + newMonth + true
                        );

                        ixtavanHybirdFeeRate = getFeeRate(
                                jurisdiction.getJurisdiction(), FeeTypes.HB,
                                VehicleTypes.AA, 0, CarrierTypes.ALL,
                                CommadityClasses.A, 0, vehicle
                                        .getFeeComputationDate(), maximumRegisteredWeight,
                                newMonth, true);

                        response.set(HandCalcKeys.NEW_HYBRID_FEE_RATE, ixtavanHybirdFeeRate);
                        response.set(HandCalcKeys.NEW_HYBRID_FEE_COMPUTE, (ixtavanHybirdFeeRate + "*(" + jurisPercentTravel
                                + "/" + 100 + ")"));


                        // The travel percent here is the rounded one, which is always 100 for
                        // intrastate vehicles, so the fee equals the rounded rate.
                        ixtavanHybridFee = roundFee((ixtavanHybirdFeeRate * jurisPercentTravel) / 100);
                        response.set(HandCalcKeys.NEW_HYBRID_FEE_AFTER_ROUND, ixtavanHybridFee.ToString());
                    }
                    // Electric vehicle fee
                    else if (StringUtils.equalsIgnoreCaseOr(vehicle.getFuelType(), FuelTypes.ELECTRIC))
                    {
                        response.set(HandCalcKeys.NEW_ELECTRIC_FEE_RATE_KEY,
                            jurisdiction.getJurisdiction() + FeeTypes.EF + VehicleTypes.AA
                                + 0 + CarrierTypes.ALL + CommadityClasses.A
                                + 0 + vehicle.getFeeComputationDate()
                                + maximumRegisteredWeight + newMonth + true
                        );

                        ixtavanElectircFeeRate = getFeeRate(
                                jurisdiction.getJurisdiction(), FeeTypes.EF,
                                VehicleTypes.AA, 0, CarrierTypes.ALL,
                                CommadityClasses.A, 0, vehicle
                                        .getFeeComputationDate(), maximumRegisteredWeight,
                                newMonth, true);

                        response.set(HandCalcKeys.NEW_ELECTRIC_FEE_RATE, ixtavanElectircFeeRate);
                        response.set(HandCalcKeys.NEW_ELECTRIC_FEE_COMPUTE, (ixtavanElectircFeeRate + "*(" + jurisPercentTravel
                                + "/" + 100 + ")"));


                        ixtavanElectircFee = roundFee((ixtavanElectircFeeRate * jurisPercentTravel) / 100);
                        response.set(HandCalcKeys.NEW_ELECTRIC_FEE_AFTER_ROUND, ixtavanElectircFee.ToString());
                    }

                }
            }

            // The formula is built from the rounded components before they are added together.
            response.set(HandCalcKeys.NEW_FEE_COMPUTE, (ixtavanTaxRateFee + "+" + ixtavanWeightGroupFee + "+" + ixtavanOtherFee + "+" + ixtavanHighwayFee + "+" + ixtavanHybridFee + "+" + ixtavanElectircFee));

            //jeez - Confusing code so only add the additional fees here.
            ixtavanTaxRateFee = ixtavanTaxRateFee + ixtavanWeightGroupFee + ixtavanOtherFee + ixtavanHighwayFee + ixtavanHybridFee + ixtavanElectircFee;

            // ixtavanTaxRateFee now holds the full total, not just the base amount, and the sum is
            // not rounded again.
            response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, ixtavanTaxRateFee.ToString());

            logger.Debug("newFees = " + ixtavanTaxRateFee + identifier);

            logger.Debug("VehicleFeeResponse = " + response + identifier);

            logger.Debug("EXIT" + identifier);

        }

        /// <summary>
        /// Mirrors getNewFees for the vehicle being credited, writing OLD_ and CREDIT_ keys and
        /// storing the total under CREDIT_FEE_BEFORE_ROUND. It differs in using the old travel
        /// percent, the vehicle's own month count and an intrastate test that ignores the base
        /// jurisdiction. It also skips the extra fees for intrastate add-with-transfer supplements.
        /// </summary>
        public override void getCreditFees(Query query, FleetBase fleet,
                                  Jurisdiction jurisdiction, WeightGroupBase weightGroup,
                                  VehicleBase vehicle, VehicleFeeResponse response)
        {
            var identifier = debugKey(vehicle, jurisdiction);
            logger.Debug("ENTRY" + identifier);

            logger.Debug("FleetBase = " + fleet + identifier);

            logger.Debug("Jurisdiction = " + jurisdiction + identifier);

            logger.Debug("WeightGroup = " + weightGroup + identifier);

            logger.Debug("VehicleBase = " + vehicle + identifier);


            // Intrastate depends on the fleet type alone here, so unlike getNewFees a base
            // jurisdiction other than Ixtavan does not prevent intrastate treatment.
            var intrastate = StringUtils.equalsIgnoreCase(fleet.CMVFleetType, FleeType.IntraState);

            // double jurisdiction % travel
            double jurisPercentTravel = jurisdiction.getPercentTravelOld();

            double taxRateFee = 0;
            double weightFee = 0;
            // Credit months come straight from the vehicle, with no base-jurisdiction
            // recalculation as in getNewFees.
            int month = vehicle.getMonths();

            // With zero or negative months nothing is looked up, and the credit stays 0, which is
            // still written as CREDIT_FEE_BEFORE_ROUND.
            if (month > 0)
            {
                // Weight based on distance traveled.
                var maximumRegisteredWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(),jurisdiction.getJurisdiction());


                response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT,
                        maximumRegisteredWeight.ToString());

                logger.Debug("maximumRegisteredWeight = " + maximumRegisteredWeight + identifier);



                var tierSize = fleet.TierSize;


                // Intrastate vehicles get the same tier, full travel percent and gross weight
                // overrides as in getNewFees.
                if (intrastate)
                {
                    tierSize = getTierValue((decimal)vehicle.Distance);
                    jurisPercentTravel = 100;
                    maximumRegisteredWeight = vehicle.getGrossWeight();
                }

                // -- Calculate Ixtavan new supplement fee
                var yearsInService = vehicle.getFeeComputationDateAsDate().Year
                                           - vehicle.getModelYear();

                // As for new fees, the age counts calendar years only and serves as the lookup
                // weight for passenger cars and the highway fee.
                response.set(HandCalcKeys.OLD_VEHICLE_YEARS_IN_SERVICE, yearsInService);

                double ixtavanFeeRate = 0.0;

                // These are the same three rate choices as in getNewFees, nested:
                // base-jurisdiction passenger cars by age, other base vehicles by tier when over
                // 60000, and everything else by weight with tier 0.
                if (jurisdiction.getJurisdiction() == query.getBaseJurisdiction() &&
                    StringUtils.equalsIgnoreCase(vehicle.getVehicleType(), VehicleTypes.PC))
                {
                    response.set(HandCalcKeys.CREDIT_FEE_RATE_KEY,
                            jurisdiction.getJurisdiction()
                                    + getFeeType(vehicle)
                                    + VehicleTypes.PC + 0
                                    + CarrierTypes.ALL + CommadityClasses.A
                                    + 0 + vehicle.getFeeComputationDate()
                                    + yearsInService + month
                                    + true
                    );

                    ixtavanFeeRate = getFeeRate(jurisdiction.getJurisdiction(),
                            getFeeType(vehicle), VehicleTypes.PC, 0,
                            CarrierTypes.ALL, CommadityClasses.A, 0,
                            vehicle.getFeeComputationDate(), yearsInService,
                            month, true);
                }

                else if (jurisdiction.getJurisdiction() == query
                        .getBaseJurisdiction())
                {
                    // A weight of exactly 60000 takes the tier 0 branch, matching the new fee's
                    // threshold.
                    if (maximumRegisteredWeight > 60000)
                    {
                        response.set(HandCalcKeys.OLD_TIER_SIZE, tierSize.ToString());

                        response
                                .set(HandCalcKeys.CREDIT_FEE_RATE_KEY,
                                        jurisdiction.getJurisdiction()
                                                + getFeeType(vehicle)
                                                + getVehicleType(vehicle)
                                                + 0
                                                + CarrierTypes.ALL
                                                + CommadityClasses.A
                                                + tierSize
                                                + vehicle.getFeeComputationDate()
                                                + maximumRegisteredWeight
                                                + month + true
                                );

                        ixtavanFeeRate = getFeeRate(jurisdiction.getJurisdiction(),
                                getFeeType(vehicle),
                                getVehicleType(vehicle), 0,
                                CarrierTypes.ALL, CommadityClasses.A,
                                tierSize, vehicle.getFeeComputationDate(),
                                maximumRegisteredWeight, month, true);
                    }
                    else
                    {
                        response
                                .set(HandCalcKeys.CREDIT_FEE_RATE_KEY,
                                        jurisdiction.getJurisdiction()
                                                + getFeeType(vehicle)
                                                + getVehicleType(vehicle)
                                                + 0
                                                + CarrierTypes.ALL
                                                + CommadityClasses.A
                                                + 0
                                                + vehicle.getFeeComputationDate()
                                                + maximumRegisteredWeight
                                                + month + true
                                );

                        ixtavanFeeRate = getFeeRate(jurisdiction.getJurisdiction(),
                                getFeeType(vehicle),
                                getVehicleType(vehicle), 0,
                                CarrierTypes.ALL, CommadityClasses.A,
                                0, vehicle.getFeeComputationDate(),
                                maximumRegisteredWeight, month, true);

                    }

                }
                else
                {

                    response
                            .set(HandCalcKeys.CREDIT_FEE_RATE_KEY,
                                    jurisdiction.getJurisdiction()
                                            + getFeeType(vehicle)
                                            + getVehicleType(vehicle) + 0
                                            + CarrierTypes.ALL
                                            + CommadityClasses.A + 0
                                            + vehicle.getFeeComputationDate()
                                            + maximumRegisteredWeight + month
                                            + true
                            );

                    ixtavanFeeRate = getFeeRate(jurisdiction.getJurisdiction(),
                            getFeeType(vehicle),
                            getVehicleType(vehicle), 0,
                            CarrierTypes.ALL, CommadityClasses.A, 0,
                            vehicle.getFeeComputationDate(),
                            maximumRegisteredWeight, month, true);
                }



                // CREDIT_FEE_RATE keeps the rate before any flat fee cap.
                response.set(HandCalcKeys.CREDIT_FEE_RATE, ixtavanFeeRate.ToString());
                logger.Debug("Credit Fee Rate = " + ixtavanFeeRate + identifier);

                if (intrastate)
                {
                    // The flat fee window and inclusive bounds match getNewFees; the cheaper of
                    // rate and flat fee is credited.
                    if (StringUtils.equalsIgnoreCase(vehicle.DistanceType, "A")
                        && vehicle.Distance >= 1 && vehicle.Distance <= 2499
                        && maximumRegisteredWeight >= 60001 && maximumRegisteredWeight <= 106000)
                    {
                        response
                                .set(HandCalcKeys.OLD_FLAT_FEE_KEY,
                                        jurisdiction.getJurisdiction() + FeeTypes.FF
                                                + VehicleTypes.AA + 0
                                                + CarrierTypes.ALL + CommadityClasses.A
                                                + 0 + vehicle.getFeeComputationDate()
                                                + maximumRegisteredWeight + month
                                                + true
                                );

                        var oldFF = getFeeRate(
                                jurisdiction.getJurisdiction(), FeeTypes.FF,
                                VehicleTypes.AA, 0, CarrierTypes.ALL,
                                CommadityClasses.A, 0,
                                vehicle.getFeeComputationDate(),
                                maximumRegisteredWeight, month, true);

                        response.set(HandCalcKeys.OLD_FLAT_FEE, oldFF.ToString());

                        ixtavanFeeRate = Math.Min(ixtavanFeeRate, oldFF);

                    }
                }

                // The second credit rate always uses tier 0 and the credited vehicle's month
                // count.
                response
                        .set(HandCalcKeys.OLD_FEE_RATE2_KEY,
                                jurisdiction.getJurisdiction() + FeeTypes.S2
                                        + getVehicleType(vehicle) + 0
                                        + CarrierTypes.ALL + CommadityClasses.A
                                        + 0 + vehicle.getFeeComputationDate()
                                        + maximumRegisteredWeight + month
                                        + true
                        );

                var ixtavanFeeRate2 = getFeeRate(jurisdiction.getJurisdiction(),
                        FeeTypes.S2, getVehicleType(vehicle), 0,
                        CarrierTypes.ALL, CommadityClasses.A, 0,
                        vehicle.getFeeComputationDate(),
                        maximumRegisteredWeight, month, true);

                response.set(HandCalcKeys.OLD_FEE_RATE2, ixtavanFeeRate2.ToString());

                logger.Debug("Credit Fee Rate2 = " + ixtavanFeeRate2 + identifier);


                // The unrounded old travel percent is recorded; the amounts use the rounded one.
                response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL,
                        jurisPercentTravel.ToString());

                // Round the percentage travel
                jurisPercentTravel = roundPercentageTravel(jurisPercentTravel);
                logger.Debug("After rounding Mileage Percentage = " + jurisPercentTravel);

                response.set(HandCalcKeys.CREDIT_FEE1_COMPUTE, (ixtavanFeeRate + "*(" + jurisPercentTravel
                        + "/" + 100 + ")"));

                response.set(HandCalcKeys.CREDIT_FEE2_COMPUTE, (ixtavanFeeRate2 + "*(" + jurisPercentTravel
                        + "/" + 100 + ")"));

                // Scaling and rounding match the new fee, so the same inputs yield matching new
                // and credit amounts.
                taxRateFee = roundFee(ixtavanFeeRate * jurisPercentTravel / 100);
                weightFee = roundFee(ixtavanFeeRate2 * jurisPercentTravel / 100);

                response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE_AFTER_ROUND, taxRateFee.ToString());
                response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_AFTER_ROUND, weightFee.ToString());



                var ixtavanOtherFee = 0.00;
                var ixtavanHighwayFee = 0.00;
                var ixtavanHighwayFeeRate = 0.00;
                var ixtavanHybridFee = 0.00;
                var ixtavanHybirdFeeRate = 0.00;
                var ixtavanElectircFee = 0.00;
                var ixtavanElectircFeeRate = 0.00;
                // isATF records an intrastate add-with-transfer supplement, which excludes every
                // extra credit below.
                var isATF = false;

                // Check for ATF for Hwy Fee
                if (intrastate && StringUtils.equalsIgnoreCaseOr(query.getSupplementType(), SupplementServiceTypes.ADD_WITH_TRANSFER))
                {
                    // For intrastate add-with-transfer supplements no highway, hybrid or electric
                    // credit is given, whereas getNewFees still charges hybrid and electric fees
                    // on such supplements for passenger cars.
                    isATF = true;
                }

                if (intrastate && maximumRegisteredWeight <= 8000 && !isATF)
                {
                    if (StringUtils.equalsIgnoreCase(fleet.getCarrierType(), IntrastateFleetTypes.FULL_FEE_FLEET) &&
                        StringUtils.equalsIgnoreCase(vehicle.getVehicleType(), VehicleTypes.PC))
                    {
                        // The highway credit needs the same fleet, vehicle type and county
                        // conditions as the new highway fee, and uses the credit month count.
                        if (StringUtils.equalsIgnoreCaseOr(vehicle.getCountyCd(), countiesForHDR))
                        {
                            response.set(HandCalcKeys.OLD_VEHICLE_HIGHWAY_FEE_KEY,
                                jurisdiction.getJurisdiction() + FeeTypes.HF + VehicleTypes.AA
                                    + 0 + CarrierTypes.ALL + CommadityClasses.A
                                    + 0 + vehicle.getFeeComputationDate()
                                    + yearsInService + month + true
                            );

                            ixtavanHighwayFeeRate = getFeeRate(
                                    jurisdiction.getJurisdiction(),
                                    FeeTypes.HF, VehicleTypes.AA, 0, CarrierTypes.ALL,
                                    CommadityClasses.A, 0, vehicle
                                            .getFeeComputationDate(),
                                    yearsInService, month, true);

                            response.set(HandCalcKeys.OLD_VEHICLE_HIGHWAY_FEE_RATE, ixtavanHighwayFeeRate);
                            response.set(HandCalcKeys.OLD_VEHICLE_HIGHWAY_FEE_COMPUTE, (ixtavanHighwayFeeRate + "*(" + jurisPercentTravel
                                    + "/" + 100 + ")"));

                            ixtavanHighwayFee = roundFee(ixtavanHighwayFeeRate * jurisPercentTravel / 100);
                            response.set(HandCalcKeys.OLD_VEHICLE_HIGHWAY_FEE_AFTER_ROUND, ixtavanHighwayFee.ToString());
                        }


                    }
                    // Hybrid and electric credits mirror the new fees: a full-fee fleet, at most
                    // one of the two, hybrid checked first.
                    if (StringUtils.equalsIgnoreCaseOr(fleet.getCarrierType(), IntrastateFleetTypes.FULL_FEE_FLEET) &&
                        (!StringUtils.equalsIgnoreCase(query.getSupplementType(), SupplementServiceTypes.ADD_WITH_TRANSFER) ||
                        StringUtils.equalsIgnoreCase(vehicle.getVehicleType(), VehicleTypes.PC)) // only for Autos for ATF    
                       )
                    {
                        // Old hybrid fee
                        if (StringUtils.equalsIgnoreCaseOr(vehicle.getFuelType(), FuelTypes.HYBRID_ELECTRIC_GASOLINE, FuelTypes.HYBRID_ELECTRIC_NON_GASOLINE))
                        {
                            response.set(HandCalcKeys.OLD_HYBRID_FEE_RATE_KEY,
                                jurisdiction.getJurisdiction() + FeeTypes.HB + VehicleTypes.AA
                                    + 0 + CarrierTypes.ALL + CommadityClasses.A
                                    + 0 + vehicle.getFeeComputationDate()
                                    + maximumRegisteredWeight + month + true
                            );

                            ixtavanHybirdFeeRate = getFeeRate(
                                jurisdiction.getJurisdiction(), FeeTypes.HB,
                                VehicleTypes.AA, 0, CarrierTypes.ALL,
                                CommadityClasses.A, 0, vehicle
                                        .getFeeComputationDate(), maximumRegisteredWeight,
                                month, true);

                            response.set(HandCalcKeys.OLD_HYBRID_FEE_RATE, ixtavanHybirdFeeRate);
                            response.set(HandCalcKeys.OLD_HYBRID_FEE_COMPUTE, (ixtavanHybirdFeeRate + "*(" + jurisPercentTravel
                                    + "/" + 100 + ")"));

                            ixtavanHybridFee = roundFee(ixtavanHybirdFeeRate * jurisPercentTravel / 100);
                            response.set(HandCalcKeys.OLD_HYBRID_FEE_AFTER_ROUND, ixtavanHybridFee.ToString());
                        }
                        // Electric vehicle fee
                        else if (StringUtils.equalsIgnoreCaseOr(vehicle.getFuelType(), FuelTypes.ELECTRIC))
                        {
                            response.set(HandCalcKeys.OLD_ELECTRIC_FEE_RATE_KEY,
                                jurisdiction.getJurisdiction() + FeeTypes.EF + VehicleTypes.AA
                                    + 0 + CarrierTypes.ALL + CommadityClasses.A
                                    + 0 + vehicle.getFeeComputationDate()
                                    + maximumRegisteredWeight + month + true
                            );

                            ixtavanElectircFeeRate = getFeeRate(
                                jurisdiction.getJurisdiction(), FeeTypes.EF,
                                VehicleTypes.AA, 0, CarrierTypes.ALL,
                                CommadityClasses.A, 0, vehicle
                                        .getFeeComputationDate(), maximumRegisteredWeight,
                                month, true);

                            response.set(HandCalcKeys.OLD_ELECTRIC_FEE_RATE, ixtavanElectircFeeRate);
                            response.set(HandCalcKeys.OLD_ELECTRIC_FEE_COMPUTE, (ixtavanElectircFeeRate + "*(" + jurisPercentTravel
                                    + "/" + 100 + ")"));

                            ixtavanElectircFee = roundFee(ixtavanElectircFeeRate * jurisPercentTravel / 100);
                            response.set(HandCalcKeys.OLD_ELECTRIC_FEE_AFTER_ROUND, ixtavanElectircFee.ToString());
                        }

                    }
                }

                // The credit formula lists the same six rounded addends as the new-fee formula.
                response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, (taxRateFee + "+" + weightFee + "+" + ixtavanOtherFee + "+" + ixtavanHighwayFee + "+" + ixtavanHybridFee + "+" + ixtavanElectircFee));

                // taxRateFee becomes the credit total here; when months are zero or less it stays
                // 0.
                taxRateFee = taxRateFee + weightFee + ixtavanOtherFee + ixtavanHighwayFee + ixtavanHybridFee + ixtavanElectircFee;
            }

            // Written on every path, so a credit with no months records 0.
            response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, taxRateFee.ToString());

            logger.Debug("creditFees = " + taxRateFee + identifier);

            logger.Debug("VehicleFeeResponse = " + response + identifier);

            logger.Debug("EXIT" + identifier);

        }

        /// <summary>
        /// Trailers get a flat admin-table fee instead of the rate lookups. The fee is not scaled
        /// by travel percent or months and is stored both as the trailer rate and as the
        /// before-round total.
        /// </summary>
        public override void getNewTrailerFee(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
        {
            logger.Debug("ENTRY getNewTrailerFee");

            // The effective date and sticker year are recorded for the hand calculation only; the
            // trailer fee does not depend on them.
            response.set(HandCalcKeys.NEW_VEHICLE_SUPPLEMENT_EFFECTIVE_DATE, vehicle.getFeeComputationDateAsDate().ToShortDateString());

            response.set(HandCalcKeys.NEW_VEHICLE_STICKER_YEAR, vehicle.getStickerCCYY());

            var trailerFee = getTrailerFee(vehicle, fleet, query);
            response.set(HandCalcKeys.NEW_TRAILER_FEE_RATE, trailerFee.ToString());

            var taxRateFee = trailerFee;
            response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, taxRateFee.ToString());

            logger.Debug("EXIT getNewTrailerFee");
        }
        /**
               * Trailer fee by the fleet's carrier type: annual, rental (split at 2000 gross weight),
               * permanent and lessor (logo) trailers.
               * The rates come from the configured admin fees.
               * */

        private decimal getTrailerFee(VehicleBase vehicle, FleetBase fleet, Query query)
        {
            // One fee type is chosen by carrier type, checked in order annual, rental, permanent,
            // then logo; an unmatched carrier type leaves the list empty.
            List<string> feeTypeList = new List<string>();
            //This is based on fleet
            if (StringUtils.equalsIgnoreCaseOr(fleet.getCarrierType(), IntrastateFleetTypes.ANNAUL_TRAILER_FLEET))
            {
                feeTypeList.Add(AdminFeeTypesInFees.AnnualTrailerFee);
            }
            else if (StringUtils.equalsIgnoreCaseOr(fleet.getCarrierType(), IntrastateFleetTypes.RENTAL_TRAILER_FLEET))
            {
                // Rental trailers below 2000 gross weight use the lower-weight fee, and exactly
                // 2000 takes the other one. Example: 1999 picks the less-than fee and 2000 the
                // greater-than fee.
                if (vehicle.getGrossWeight() < 2000)
                {
                    feeTypeList.Add(AdminFeeTypesInFees.RentalTrailerFeeLessThan2000);
                }
                else
                {
                    feeTypeList.Add(AdminFeeTypesInFees.RentalTrailerFeeGreaterThan2000);
                }
            }
            else if (StringUtils.equalsIgnoreCaseOr(fleet.getCarrierType(), IntrastateFleetTypes.PERMANENT_TRAILER_FLEET))
            {
                feeTypeList.Add(AdminFeeTypesInFees.PermanentTrailerFee);
            }
            else if (StringUtils.equalsIgnoreCaseOr(fleet.getCarrierType(), IntrastateFleetTypes.LOGO_FLEET_TYPE))
            {
                feeTypeList.Add(AdminFeeTypesInFees.LogoTrailerFee);
            }

            // Priced for the bill receipt month, like the admin fees.
            var trailerFeeMapAll = getAdminFees(feeTypeList, Jurisdictions.IXTAVAN, DateTimeUtil
                    .getDateAsYYYYMM(query.getBillReceiptDate()));
            decimal trailerFeeRate = 0;

            // Only entries whose key matches a requested type, ignoring case, are added, so extra
            // entries in the returned map do not change the result. With one type requested, the
            // sum is that single amount.
            foreach (var item in trailerFeeMapAll)
            {
                if (StringUtils.equalsIgnoreCaseOr(item.Key, feeTypeList.ToArray()))
                {
                    trailerFeeRate = trailerFeeRate + item.Value;
                }
            }

            return trailerFeeRate;
        }

        /// <summary>
        /// Computes the credited trailer fee the same way as getNewTrailerFee, from the fleet and
        /// vehicle passed in, and writes it under OLD_ keys and CREDIT_FEE_BEFORE_ROUND.
        /// </summary>
        public override void getOldTrailerFee(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
        {
            logger.Debug("ENTRY getOldTrailerFee");
            response.set(HandCalcKeys.OLD_VEHICLE_SUPPLEMENT_EFFECTIVE_DATE, vehicle.getFeeComputationDateAsDate().ToShortDateString());
            response.set(HandCalcKeys.OLD_VEHICLE_STICKER_YEAR, vehicle.getStickerCCYY());

            var trailerFee = getTrailerFee(vehicle, fleet, query);
            response.set(HandCalcKeys.OLD_TRAILER_FEE_RATE, trailerFee.ToString()); 

            var taxRateFee = trailerFee;
            logger.Debug("OLD_TRAILER_FEE_RATE = " + taxRateFee);
            response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, taxRateFee.ToString());

            logger.Debug("EXIT getOldTrailerFee");
        }

        //**
        // * Jira #2744: Tier based on distance.
        // *
        // * @param mlg
        // */
        protected int getTierValue(decimal mlg)
        {
            //$1.11.2017 Tier values should never change based on anything else
            var tier = 0;


            // Each band includes its upper bound: 7500 gives tier 1, 7500.01 tier 2, 50000 tier 4,
            // and anything above 50000 tier 5. Zero or negative distance matches no band and
            // returns 0.
            if ((mlg > 0) && mlg <= 7500)
            {
                tier = 1;
            }
            else if ((mlg > 7500) && mlg <= 20000)
            {
                tier = 2;
            }
            else if ((mlg > 20000) && mlg <= 35000)
            {
                tier = 3;
            }
            else if ((mlg > 35000) && mlg <= 50000)
            {
                tier = 4;
            }
            else if ((mlg > 50000))
            {
                tier = 5;
            }

            return tier;
        }

        /// <summary>
        /// Applies stored credits to this vehicle supplement's stored fees through the FeeDriver.
        /// Every call is keyed by carrier account, fleet, registration year and month, supplement
        /// number and vehicle id. County credit is taken first against total vehicle fees, then
        /// permit credits cover what is left of those fees and afterwards the registration fee. The
        /// amount consumed from each permit credit is written back, and nothing is returned.
        /// </summary>
        public override void consumeCreditFee(VehicleFeeRequest request)
        {

            logger.Debug("ENTRY");
            String supplementType = request.getSupplementType();
            String serviceType = request.getVehicleFee().getServiceType();

            logger.Debug("supplementType = " + supplementType);

            logger.Debug("serviceType = " + serviceType);

            decimal creditAmount = 0.0M;
            VehicleBase vehicle = request.getVehicleFee().getNewVehicleBase();
            // A single driver instance from ServiceLocator handles every read and update in this
            // method.
            FeeDriver fd = ServiceLocator.getInstance().getFeeDriver();


            // Available county credit and total vehicle fees are both read for the same vehicle
            // supplement key.
            decimal countyCredit = fd.getCountyCreditVehSup(request.getQuery().getCarrierAccountNumber(),
                request.getQuery().getFleetNumber(),
                request.getQuery().getRegYear(),
                request.getQuery().getRegMonth(),
                request.getQuery().getSupplementNumber(),
                Convert.ToInt32(vehicle.getVehicleId()));

            decimal totVehFee = fd.getTotalVehFees(request.getQuery().getCarrierAccountNumber(),
                request.getQuery().getFleetNumber(),
                request.getQuery().getRegYear(),
                request.getQuery().getRegMonth(),
                request.getQuery().getSupplementNumber(),
                Convert.ToInt32(vehicle.getVehicleId()));

            // County credit is consumed up to the vehicle fees. Example: fees 300 with credit 500
            // consume 300 and leave 0 due, while fees 300 with credit 120 consume 120 and leave
            // 180. When no county credit exists, no update is written and the fees stay whole.
            if (countyCredit > 0)
            {
                creditAmount = totVehFee >= countyCredit ? countyCredit : totVehFee;
                totVehFee -= creditAmount;

                // Records the county credit consumed for this vehicle; the final argument is
                // passed as 0.
                fd.updateVehSuppForExternalCredit(request.getQuery().getCarrierAccountNumber(),
                    request.getQuery().getFleetNumber(),
                    request.getQuery().getRegYear(),
                    request.getQuery().getRegMonth(),
                    request.getQuery().getSupplementNumber(),
                    Convert.ToInt32(vehicle.getVehicleId()),
                    creditAmount, 0);
            }
            // The registration fee is the second amount permit credits may cover, after the
            // remaining vehicle fees.
            decimal regFee = fd.getTotalVehRegFees2(request.getQuery().getCarrierAccountNumber(),
                request.getQuery().getFleetNumber(),
                request.getQuery().getRegYear(),
                request.getQuery().getRegMonth(),
                request.getQuery().getSupplementNumber(),
                Convert.ToInt32(vehicle.getVehicleId())); //reg_fee - Weight 
            Dictionary<string, decimal> permitCreditAvailableMap = fd.getPermitCreditVehSupDictionary(request.getQuery().getCarrierAccountNumber(),
                request.getQuery().getFleetNumber(),
                request.getQuery().getRegYear(),
                request.getQuery().getRegMonth(),
                request.getQuery().getSupplementNumber(),
                Convert.ToInt32(vehicle.getVehicleId())); // Permit  and Apportioned vehicle credit

            // The map is rebuilt in descending value order so the loops below meet the largest
            // permit credits first.
            permitCreditAvailableMap = permitCreditAvailableMap.OrderByDescending(X => X.Value).ToDictionary(x => x.Key, x => x.Value);

            // A snapshot of the starting balances, compared afterwards with permitCreditMap to
            // find which credits were used.
            Dictionary<string, decimal> permitCreditAvailableMap3 = permitCreditAvailableMap.ToDictionary(x => x.Key, x => x.Value);

            // Working balances, lowered as credits are consumed; it is kept apart from the map
            // being enumerated, so changing a balance does not touch the iteration.
            Dictionary<string, decimal> permitCreditMap = permitCreditAvailableMap.ToDictionary(x => x.Key, x => x.Value);
            Dictionary<string, decimal> regFeeMap = new Dictionary<string, decimal>();

            // REG1 holds the vehicle fees left after county credit and REG2 the registration fee.
            // Adding them in this order makes REG1 the first pass.
            regFeeMap.Add("REG1", totVehFee);
            regFeeMap.Add("REG2", regFee);
 

            if (permitCreditAvailableMap != null && permitCreditAvailableMap.Count > 0)
            {
                decimal creditValue = 0.0m;
                decimal sum;
                sum = default;
                string firstKey = string.Empty;
                decimal regFeeValue = 0.0m;
                var regIndex = 0;

                // REG1 and REG2 are not real permit credits: the permit credits are consumed
                // first against the remaining vehicle fees, then against the registration fee
                foreach (KeyValuePair<string, decimal> item in regFeeMap)
                {
                    regFeeValue = item.Value; //will be REG1 or REG2

                    // start from the credits left after the previous pass
                    if (regIndex > 0)
                    {
                        permitCreditAvailableMap = permitCreditMap.ToDictionary(x => x.Key, x => x.Value);
                    }

                    foreach (KeyValuePair<string, decimal> permit in permitCreditAvailableMap)
                    {
                        creditValue = permit.Value;
                        firstKey = permit.Key;

                        // The loop body runs at most once per permit, either using up the whole
                        // credit or clearing the amount due. Example: 100 due with credits 80 then
                        // 50 leaves balances of 0 and 30, and nothing due.
                        while (regFeeValue > 0 && creditValue > 0)
                        {
                            if (regFeeValue >= creditValue)
                            {
                                sum += creditValue;
                                regFeeValue -= creditValue;
                                creditValue = 0;
                            }
                            else
                            {
                                sum += regFeeValue;
                                creditValue -= regFeeValue;
                                regFeeValue = 0;
                            }
                        }

                        // Every permit visited gets its remaining balance stored, even when
                        // nothing was taken from it.
                        permitCreditMap[firstKey] = creditValue;

                        // Once the amount due is covered, the permits not yet visited keep their
                        // balances for the next pass.
                        if (regFeeValue == 0)
                        {
                            break;
                        }
                    }

                    regIndex++;

                    // Whatever was left uncovered in each pass is kept in totVehFee or regFee.
                    if (regIndex == 1)
                    {
                        totVehFee = regFeeValue;
                    }
                    if (regIndex == 2)
                    {
                        regFee = regFeeValue;
                    }
                }

                // Writes back the amount consumed over both passes for each permit whose balance
                // changed; unchanged permits are not written. Continuing the example with REG2 at
                // 40, the second pass takes 30 from the second credit, leaving both at 0, so 80
                // and 50 are written.
                foreach (KeyValuePair<string, decimal> permitReg in permitCreditAvailableMap3)
                {
                    // Starts as zero with one decimal place; both branches below replace it, and
                    // each yields the original balance minus what remains.
                    decimal newData = new decimal(0, 0, 0, false, (byte)1);
                    if (permitReg.Value != permitCreditMap[permitReg.Key])
                    {
                        if (permitCreditMap[permitReg.Key] == 0)
                        {
                            newData = permitReg.Value;
                        }
                        else
                        {
                            newData = permitReg.Value - permitCreditMap[permitReg.Key];
                        }

                        fd.updateVehSuppForPermitCredit(request.getQuery().getCarrierAccountNumber(), 
                            request.getQuery().getFleetNumber(), 
                            request.getQuery().getRegYear(), 
                            request.getQuery().getRegMonth(), 
                            request.getQuery().getSupplementNumber(),
                           Convert.ToInt32(vehicle.getVehicleId()),
                            newData, 
                            permitReg.Key);
                    }
                }
            }

            logger.Debug("EXIT");

        }


        /// <summary>
        /// Performs the same credit consumption as consumeCreditFee, but passes the query's
        /// correction id from getCorUid to every FeeDriver read and update, so the amounts read and
        /// written are those of that error correction.
        /// </summary>
        public override void consumeCreditFeeForErrorCorrection(VehicleFeeRequest request)
        {

            logger.Debug("ENTRY");
            String supplementType = request.getSupplementType();
            String serviceType = request.getVehicleFee().getServiceType();

            logger.Debug("supplementType = " + supplementType);

            logger.Debug("serviceType = " + serviceType);

            decimal creditAmount = 0.0M;
            VehicleBase vehicle = request.getVehicleFee().getNewVehicleBase();
            FeeDriver fd = ServiceLocator.getInstance().getFeeDriver();


            // County credit and total vehicle fees come from the correction-specific driver reads.
            decimal countyCredit = fd.getCountyCreditVehSupForErrorCorrection(request.getQuery().getCarrierAccountNumber(),
                request.getQuery().getFleetNumber(),
                request.getQuery().getRegYear(),
                request.getQuery().getRegMonth(),
                request.getQuery().getSupplementNumber(),
                Convert.ToInt32(vehicle.getVehicleId()), request.getQuery().getCorUid());

            decimal totVehFee = fd.getTotalVehFeesForErrorCorrection(request.getQuery().getCarrierAccountNumber(),
                request.getQuery().getFleetNumber(),
                request.getQuery().getRegYear(),
                request.getQuery().getRegMonth(),
                request.getQuery().getSupplementNumber(),
                Convert.ToInt32(vehicle.getVehicleId()),request.getQuery().getCorUid());

            // County credit is capped at the vehicle fees exactly as in consumeCreditFee, and the
            // consumed amount is written with the correction id.
            if (countyCredit > 0)
            {
                creditAmount = totVehFee >= countyCredit ? countyCredit : totVehFee;
                totVehFee -= creditAmount;

                fd.updateVehSuppForExternalCreditForErrorCorrection(request.getQuery().getCarrierAccountNumber(),
                    request.getQuery().getFleetNumber(),
                    request.getQuery().getRegYear(),
                    request.getQuery().getRegMonth(),
                    request.getQuery().getSupplementNumber(),
                    Convert.ToInt32(vehicle.getVehicleId()),request.getQuery().getCorUid(),
                    creditAmount, 0);
            }
            // The registration fee for the second pass, read for the same correction.
            decimal regFee = fd.getTotalVehRegFees2ForErrorCorrection(request.getQuery().getCarrierAccountNumber(),
                request.getQuery().getFleetNumber(),
                request.getQuery().getRegYear(),
                request.getQuery().getRegMonth(),
                request.getQuery().getSupplementNumber(),
                Convert.ToInt32(vehicle.getVehicleId()),request.getQuery().getCorUid()); //reg_fee - Weight 
            Dictionary<string, decimal> permitCreditAvailableMap = fd.getPermitCreditVehSupDictionaryForErroCorrection(request.getQuery().getCarrierAccountNumber(),
                request.getQuery().getFleetNumber(),
                request.getQuery().getRegYear(),
                request.getQuery().getRegMonth(),
                request.getQuery().getSupplementNumber(),
                Convert.ToInt32(vehicle.getVehicleId()),request.getQuery().getCorUid()); // Permit  and Apportioned vehicle credit

            // Largest permit credits come first here too, so the same inputs consume the same
            // credits in both methods.
            permitCreditAvailableMap = permitCreditAvailableMap.OrderByDescending(X => X.Value).ToDictionary(x => x.Key, x => x.Value);

            Dictionary<string, decimal> permitCreditAvailableMap3 = permitCreditAvailableMap.ToDictionary(x => x.Key, x => x.Value);

            Dictionary<string, decimal> permitCreditMap = permitCreditAvailableMap.ToDictionary(x => x.Key, x => x.Value);
            Dictionary<string, decimal> regFeeMap = new Dictionary<string, decimal>();

            // The remaining vehicle fees form the first pass and the registration fee the second,
            // as in consumeCreditFee.
            regFeeMap.Add("REG1", totVehFee);
            regFeeMap.Add("REG2", regFee);


            if (permitCreditAvailableMap != null && permitCreditAvailableMap.Count > 0)
            {
                decimal creditValue = 0.0m;
                decimal sum;
                sum = default;
                string firstKey = string.Empty;
                decimal regFeeValue = 0.0m;
                var regIndex = 0;

                // REG1 and REG2 are not real permit credits: the permit credits are consumed
                // first against the remaining vehicle fees, then against the registration fee
                foreach (KeyValuePair<string, decimal> item in regFeeMap)
                {
                    regFeeValue = item.Value; //will be REG1 or REG2

                    // start from the credits left after the previous pass
                    if (regIndex > 0)
                    {
                        permitCreditAvailableMap = permitCreditMap.ToDictionary(x => x.Key, x => x.Value);
                    }

                    foreach (KeyValuePair<string, decimal> permit in permitCreditAvailableMap)
                    {
                        creditValue = permit.Value;
                        firstKey = permit.Key;

                        // A single comparison either empties the credit or clears the amount due,
                        // as in the non-correction method.
                        while (regFeeValue > 0 && creditValue > 0)
                        {
                            if (regFeeValue >= creditValue)
                            {
                                sum += creditValue;
                                regFeeValue -= creditValue;
                                creditValue = 0;
                            }
                            else
                            {
                                sum += regFeeValue;
                                creditValue -= regFeeValue;
                                regFeeValue = 0;
                            }
                        }

                        // Remaining balances carry over to the registration fee pass through
                        // permitCreditMap.
                        permitCreditMap[firstKey] = creditValue;

                        if (regFeeValue == 0)
                        {
                            break;
                        }
                    }

                    regIndex++;

                    // The uncovered remainders of the two passes end up in totVehFee and regFee.
                    if (regIndex == 1)
                    {
                        totVehFee = regFeeValue;
                    }
                    if (regIndex == 2)
                    {
                        regFee = regFeeValue;
                    }
                }

                // Only permits whose balance changed are updated, each with the total consumed
                // from it across both passes.
                foreach (KeyValuePair<string, decimal> permitReg in permitCreditAvailableMap3)
                {
                    decimal newData = new decimal(0, 0, 0, false, (byte)1);
                    if (permitReg.Value != permitCreditMap[permitReg.Key])
                    {
                        if (permitCreditMap[permitReg.Key] == 0)
                        {
                            newData = permitReg.Value;
                        }
                        else
                        {
                            newData = permitReg.Value - permitCreditMap[permitReg.Key];
                        }

                        // The write-back carries the correction id ahead of the consumed amount
                        // and the permit key.
                        fd.updateVehSuppForPermitCreditForErrorCorrection(request.getQuery().getCarrierAccountNumber(),
                            request.getQuery().getFleetNumber(),
                            request.getQuery().getRegYear(),
                            request.getQuery().getRegMonth(),
                            request.getQuery().getSupplementNumber(),
                           Convert.ToInt32(vehicle.getVehicleId()),request.getQuery().getCorUid(),
                            newData,
                            permitReg.Key);
                    }
                }
            }

            logger.Debug("EXIT");

        }

    }
}
