/*
 * Computes New York fees for one vehicle in two passes: a fee for the new registration and a
 * credit for the old one. Each pass writes its intermediate values into the shared
 * VehicleFeeResponse under HandCalcKeys, so the hand calculation can be shown. A pass looks up a
 * base rate by bus seats or by maximum gross weight and scales it by the rounded percent of
 * travel. It then derives a highway user amount and subtracts a DHBTF portion from it. When New
 * York is the base jurisdiction and the computation is not an audit, it adds a clean air charge,
 * an EMM share and flat processing fees for counties in CountiesForHUT. Special-use "W" vehicles
 * have their type switched to WR for the rate lookup and restored afterwards, and each pass reads
 * back response values it stored earlier, so the order of set and get calls matters.
 */
using System;
using System.Linq;
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.driver;
using com.welvidex.feecalc.util;

namespace com.welvidex.feecalc.juris.ny
{
    /// <summary>
    /// NewYorkFeeCalculator08012014 class should be used from 08/01/2014 for New York jurisdiction.
    /// </summary>
    public class NewYorkFeeCalculator08012014 : NewYorkFeeCalculator07012014
    {
        /// <summary>
        /// Logger named after this class, so debug lines from this calculator are told apart from
        /// those of the parent class it extends.
        /// </summary>
        private static readonly ILog logger = LogFactory.GetLogger(typeof(NewYorkFeeCalculator08012014));

        /// <summary>
        /// Includes every logic that is specific to NewYork Jurisdiction.
        /// For New Registration, Renewal in Non Prorate Case.
        /// </summary>
        public override void getNewFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
        {
            // The key built from the vehicle and jurisdiction is appended to most debug lines
            // below, so output for different vehicles in one run can be grouped.
            string debugKey = this.debugKey(vehicle, jurisdiction);
            logger.Debug("ENTRY" + debugKey);
            logger.Debug("Query = " + query + debugKey);
            logger.Debug("FleetBase = " + fleet + debugKey);
            logger.Debug("Jurisdiction = " + jurisdiction + debugKey);
            logger.Debug("WeightGroup = " + weightGroup + debugKey);
            logger.Debug("VehicleBase = " + vehicle + debugKey);
            double purchasePrice = vehicle.getPurchasePrice();
            logger.Debug("purchasePrice = " + purchasePrice);
            // Years in service run from the purchase date to the fleet's effective date; like the
            // purchase price, they are only recorded in the response and take no part in the fee
            // arithmetic below.
            int yrsSincePurchased = getYearsSincePurchage(vehicle.getPurchaseDate(), fleet.getEffectiveDate());
            logger.Debug("yrsSincePurchased = " + yrsSincePurchased);
            response.set(HandCalcKeys.NEW_VEHICLE_PURCHASE_PRICE, purchasePrice + "");
            response.set(HandCalcKeys.NEW_VEHICLE_YEARS_IN_SERVICE, yrsSincePurchased + "");
            // Maximum gross weight comes from the weight group table for this vehicle's group and
            // jurisdiction; it sizes the rate lookup for every non-bus vehicle and the DHBTF
            // lookup.
            int MaximumGrossWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
            response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, MaximumGrossWeight + "");
            logger.Debug("MaximumGrossWeight = " + MaximumGrossWeight + debugKey);
            // The unrounded percent is stored for display first and then replaced by its rounded
            // value, so every amount below uses the rounded percent while the response shows the
            // original.
            double perTravelBasedOnNY = jurisdiction.getPercentTravelNew();
            response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, perTravelBasedOnNY + "");
            perTravelBasedOnNY = this.roundPercentageTravel(perTravelBasedOnNY);
            logger.Debug("After rounding Mileage Percentage = " + perTravelBasedOnNY);
            // A "W" in the special-use field, compared ignoring case, marks the vehicle as special
            // use; the flag selects the wrecker rate, skips DHBTF and the county processing fees,
            // and lowers the EMM rate.
            bool specialUse = false;
            if (!string.IsNullOrEmpty(vehicle.SpecialUseField) && StringUtils.equalsIgnoreCaseOr(vehicle.SpecialUseField, "W"))                   //Artf70280
            {
                specialUse = true;
            }
            // Buses are rated by seat count with commodity class A instead of weight; the fee is
            // rate times rounded percent over 100, e.g. rate 600 at 40 percent gives 600*40/100 =
            // 240.
            if (VehicleTypes.BS.Equals(vehicle.getVehicleType()))
            {
                int seats = vehicle.getSeats();
                double feeRate = 0;
                // The key concatenates the same arguments that are passed to getFeeRate below, so
                // the response shows which rate row was used.
                response.set(HandCalcKeys.NEW_VEHICLE_SEAT_FEE_KEY, jurisdiction.getJurisdiction()  //artf50227 - NJ
                        + getFeeType(vehicle) + this.getVehicleType(vehicle) + 0.0 + CarrierTypes.ALL
                        + CommadityClasses.A + 0.ToString() + vehicle.getFeeComputationDate() + seats + vehicle.getMonths() + true.ToString()); //artf64998 Oct.17,2022  TR 49748
                feeRate = this.getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), this.getVehicleType(vehicle),
                        0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), seats, vehicle.getMonths(), true); //artf64998 Oct.17,2022  TR 49748
                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE, feeRate + "");
                logger.Debug("feeRate = " + feeRate + debugKey);
                response.set(HandCalcKeys.NEW_FEE_COMPUTE, feeRate + "*(" + perTravelBasedOnNY + "/" + 100 + ")");
                double newFees = (feeRate * perTravelBasedOnNY) / 100;
                response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, newFees + "");
                logger.Debug("newFees = " + newFees + debugKey);
                logger.Debug("VehicleFeeResponse = " + response + debugKey);
                logger.Debug("EXIT" + debugKey);
            }
            else
            {
                double regisFeeRate = 0;
                double newFees = 0;
                string orgVehType = vehicle.getVehicleType();
                // Kept so the vehicle's own type can be put back after the wrecker lookup changes
                // it.
                if (specialUse)
                {
                    // Setting the type to WR makes the fee type, vehicle type and rate lookups
                    // below use the wrecker row; the type is restored at the end of this branch,
                    // before anything else reads it.
                    vehicle.setVehicleType(VehicleTypes.WR);
                    response.set(HandCalcKeys.NEW_WRECKER_KEY, jurisdiction.getJurisdiction()
                            + getFeeType(vehicle) + getVehicleType(vehicle) + 0.ToString() + CarrierTypes.ALL + getCommodityClass(fleet, vehicle)
                            + 0.ToString() + vehicle.getFeeComputationDate() + MaximumGrossWeight + vehicle.getMonths() + true.ToString()); //artf64998 Oct.17,2022  TR 49748
                    regisFeeRate = this.getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), this.getVehicleType(vehicle),
                            0, CarrierTypes.ALL, getCommodityClass(fleet, vehicle), 0, vehicle.getFeeComputationDate(), MaximumGrossWeight, vehicle.getMonths(), true); //artf64998 Oct.17,2022  TR 49748
                    response.set(HandCalcKeys.NEW_WRECKER_FEE_RATE, regisFeeRate + "");
                    logger.Debug("WreckerFeeRate = " + regisFeeRate + debugKey);
                    response.set(HandCalcKeys.NEW_WRECKER_FEE_COMPUTE, regisFeeRate + "*(" + perTravelBasedOnNY + "/" + 100 + ")");
                    // The wrecker amount is stored both as NEW_WRECKER_FEE and as
                    // NEW_FEE_BEFORE_ROUND, so readers of the plain new-fee key also get it.
                    newFees = (regisFeeRate * perTravelBasedOnNY) / 100;
                    response.set(HandCalcKeys.NEW_WRECKER_FEE, newFees + "");
                    logger.Debug("Wrecker Fees = " + newFees + debugKey);
                    response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, newFees + "");
                    vehicle.setVehicleType(orgVehType);
                }
                else
                {
                    // Non-bus, non-special vehicles use their commodity class and maximum gross
                    // weight in the lookup; the key again mirrors the getFeeRate arguments.
                    response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() //artf50227 - NJ
                        + getFeeType(vehicle) + this.getVehicleType(vehicle) + 0.ToString() + CarrierTypes.ALL + getCommodityClass(fleet, vehicle)
                        + 0.ToString() + vehicle.getFeeComputationDate() + MaximumGrossWeight + vehicle.getMonths() + true.ToString()); //artf64998 Oct.17,2022  TR 49748
                    regisFeeRate = this.getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), this.getVehicleType(vehicle),
                            0, CarrierTypes.ALL, getCommodityClass(fleet, vehicle), 0, vehicle.getFeeComputationDate(), MaximumGrossWeight, vehicle.getMonths(), true); //artf64998 Oct.17,2022  TR 49748
                    // The unprorated rate goes under NEW_VEHICLE_WEIGHT_FEE and the prorated
                    // amount under NEW_FEE_BEFORE_ROUND, e.g. rate 500 at 40 percent stores 500
                    // and 200.
                    response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE, regisFeeRate + "");
                    logger.Debug("regisFeeRate = " + regisFeeRate + debugKey);
                    response.set(HandCalcKeys.NEW_FEE_COMPUTE, regisFeeRate + "*(" + perTravelBasedOnNY + "/" + 100 + ")");
                    newFees = (regisFeeRate * perTravelBasedOnNY) / 100;
                    response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, newFees + "");
                    logger.Debug("newFees = " + newFees + debugKey);
                }
                // Restores the original type on every non-bus path, so the BS checks below test
                // the vehicle's real type and not WR.
                vehicle.setVehicleType(orgVehType);
                logger.Debug("VehicleFeeResponse = " + response + debugKey);
                logger.Debug("EXIT" + debugKey);   
            }

            //artf66197 : Update Highway User Fees
            string supplementType = query.getSupplementType();
            // The highway user fee is read back from the response, because the branches above only
            // left it there.
            double hwyUserFee = 0;
            // Special-use non-buses take the wrecker amount; everything else, special-use buses
            // included, takes NEW_FEE_BEFORE_ROUND. If the stored text does not parse, TryParse
            // leaves hwyUserFee at 0.
            if (specialUse && !VehicleTypes.BS.Equals(vehicle.getVehicleType())) //Artf70280
            {
                double.TryParse(response.get(HandCalcKeys.NEW_WRECKER_FEE), out hwyUserFee);
            }
            else
            {
                double.TryParse(response.get(HandCalcKeys.NEW_FEE_BEFORE_ROUND), out hwyUserFee);
            }
            // Without a DHBTF deduction the refund base is the whole highway user fee.
            double refundAmount = hwyUserFee;
            // DHBTF applies only to vehicles that are not special use, excluding buses with fewer
            // than 15 or more than 99 seats; e.g. a 20-seat bus qualifies and a 10-seat bus does
            // not.
            if (!specialUse && (!(vehicle.getVehicleType().Equals(VehicleTypes.BS) && (vehicle.getSeats() < 15 || vehicle.getSeats() > 99))))
            {
                double dhbtfRate = 0;
                // The DHBTF rate uses fee type HB and is sized by seats for buses and by maximum
                // gross weight otherwise; it is prorated by the same rounded percent.
                dhbtfRate = this.getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.HB, getVehicleType(vehicle),
                        0, CarrierTypes.ALL, getCommodityClass(fleet, vehicle), 0, vehicle.getFeeComputationDate(),
                        VehicleTypes.BS.Equals(vehicle.getVehicleType()) ? vehicle.getSeats() : MaximumGrossWeight, vehicle.getMonths(), true); //artf64998 Oct.17,2022  TR 49748
                response.set(HandCalcKeys.DHBTF_FEE_RATE, dhbtfRate + "");
                logger.Debug("DHBTF Fee Rate = " + dhbtfRate + debugKey);
                response.set(HandCalcKeys.DHBTF_FEE_COMPUTE, dhbtfRate + "*(" + perTravelBasedOnNY + "/" + 100 + ")");
                double dhbtfRegAmt = (dhbtfRate * perTravelBasedOnNY) / 100;
                response.set(HandCalcKeys.DHBTF_REG_FEE, dhbtfRegAmt + "");
                // E.g. a highway user fee of 1000 and a DHBTF amount of 200 leave a refund base of
                // 800.
                refundAmount = hwyUserFee - dhbtfRegAmt;
            }

            // Clean air, EMM and processing fees are added only when this jurisdiction matches the
            // query's base jurisdiction.
            if (jurisdiction.getJurisdiction() == query.getBaseJurisdiction())
            {
                FeeDriver driver = ServiceLocator.getInstance().getFeeDriver();
                // The driver returns the fleet's physical address as a state code and a county
                // joined by '~'; the string must contain a '~', because element 1 of the split is
                // read.
                string countyOfPhysicalLocation = driver.getFleetPhysicalAddrCounty(
                    query.getCarrierAccountNumber(), query.getFleetNumber(), query.getRegYear(), query.getRegMonth());
                string fleetAddrStateCode = countyOfPhysicalLocation.Split(new char[] { '~' })[0];
                var fleetCounty = countyOfPhysicalLocation.Split(new char[] { '~' })[1];

                // Audit computations get none of the charges below.
                if (!StringUtils.equalsIgnoreCaseOr(query.getFeeComputationType(), FeeComputationTypes.AUDIT))
                {
                    double cleanAirNewFee = 0;
                    double dhbtfEMN = 0;
                    // Diesel vehicles over 8500 gross weight pay clean air at 2.6 percent of the
                    // refund base, e.g. 800 * 0.026 = 20.8.
                    if (vehicle.getFuelType().Equals(FuelTypes.DIESEL) && vehicle.getGrossWeight() > 8500)                     //artf66197 : Revise call to CAS Amount
                    {
                        cleanAirNewFee = refundAmount * 0.026;
                        response.set(HandCalcKeys.CLEAN_AIR_FEE, cleanAirNewFee + ""); //artf64998 Oct.18,2022  TR 49748
                    }
                    // Special-use vehicles pay EMM at 0.65 percent of the highway user fee, e.g.
                    // 1000 * 0.0065 = 6.5; others pay 3.25 percent less any clean air charge, e.g.
                    // 1000 * 0.0325 - 20.8 = 11.7.
                    if (specialUse)                                                            //artf64998 Oct.18,2022  TR 49748             //artf66197 : Update Wrecker/Special use vehicle calculation
                    {
                        dhbtfEMN = hwyUserFee * 0.0065;
                    }
                    else
                    {
                        dhbtfEMN = hwyUserFee * 0.0325 - cleanAirNewFee;
                    }
                    // DHBTF_EMM is written on every non-audit, base-jurisdiction path, even when
                    // it is 0.
                    response.set(HandCalcKeys.DHBTF_EMM, dhbtfEMN + ""); //artf64998 Oct.14,2022  TR 49748

                    // Processing fees are considered in three cases: the response's service type
                    // is add vehicle, new registrant, NFL or renewal; the supplement is add with
                    // transfer; or a renewal supplement carries an add or amend vehicle service.
                    // All of these comparisons ignore case.
                    if (((StringUtils.equalsIgnoreCaseOr(
                            response.getServiceType(),
                            SupplementServiceTypes.ADD_VEHICLE,
                            SupplementServiceTypes.NEW_REGISTRANT, SupplementServiceTypes.NFL,
                            SupplementServiceTypes.RENEWAL) || StringUtils.equalsIgnoreCaseOr(
                                query.getSupplementType(),
                                SupplementServiceTypes.ADD_WITH_TRANSFER))
                            || (StringUtils.equalsIgnoreCase(query.getSupplementType(), SupplementServiceTypes.RENEWAL) &&
                                StringUtils.equalsIgnoreCaseOr(response.getServiceType(), SupplementServiceTypes.ADD_VEHICLE, SupplementServiceTypes.AMEND_VEHICLE))))
                    {
                        //artf66849 - Jurisdiction correction for Albany and New York City
                        if (StringUtils.equalsIgnoreCaseOr(fleetCounty, CountiesForHUT) && !specialUse)
                        {
                            // A flat 25 is stored as MTA for a vehicle that is not special use and
                            // whose county is in CountiesForHUT.
                            double processingFee = 25;
                            response.set(HandCalcKeys.MTA, processingFee);
                            // Diesel vehicles get a second flat 25 under MTA_DIESEL in addition to
                            // MTA.
                            if (vehicle.getFuelType().Equals(FuelTypes.DIESEL))
                            {
                                double processingFeeDiesel = 25;
                                response.set(HandCalcKeys.MTA_DIESEL, processingFeeDiesel); //artf64998 Oct.14,2022  TR 49748
                            }
                        }
                        //artf66849 - Jurisdiction correction for Albany and New York City
                    }
                }
            }
        }

        /// <summary>
        /// Includes every logic that is specific to NewYork Jurisdiction.
        /// For Credit Fee.
        /// </summary>
        public override void getCreditFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
        {
            // Same debug key as in getNewFees, so the new-fee and credit lines for one vehicle
            // share a tag.
            string debugKey = this.debugKey(vehicle, jurisdiction);
            logger.Debug("ENTRY" + debugKey);
            logger.Debug("Query = " + query + debugKey);
            logger.Debug("FleetBase = " + fleet + debugKey);
            logger.Debug("Jurisdiction = " + jurisdiction + debugKey);
            logger.Debug("WeightGroup = " + weightGroup + debugKey);
            logger.Debug("VehicleBase = " + vehicle + debugKey);
            bool specialUse = false;
            // The same case-insensitive "W" rule marks special use for the credit.
            if (!string.IsNullOrEmpty(vehicle.SpecialUseField) && StringUtils.equalsIgnoreCaseOr(vehicle.SpecialUseField, "W"))
            {
                specialUse = true;
            }
            int months = 0;
            // The credit is computed only when getMonths, which is also handed the response,
            // returns a positive count; with zero or negative months nothing below is written.
            // These months replace vehicle.getMonths() in every rate lookup of the credit.
            months = this.getMonths(vehicle, query, response);
            if (months > 0)
            {
                double purchasePrice = vehicle.getPurchasePrice();
                logger.Debug("purchasePrice = " + purchasePrice);
                // Years in service here run to the vehicle's fee computation date, not to the
                // fleet effective date used for new fees; as there, they are only recorded.
                int yrsSincePurchased = getYearsSincePurchage(vehicle.getPurchaseDate(), vehicle.getFeeComputationDateAsDate());
                logger.Debug("yrsSincePurchased = " + yrsSincePurchased);
                response.set(HandCalcKeys.OLD_VEHICLE_PURCHASE_PRICE, purchasePrice + "");
                response.set(HandCalcKeys.OLD_VEHICLE_YEARS_IN_SERVICE, yrsSincePurchased + "");
                int MaximumGrossWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
                response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, MaximumGrossWeight + "");
                logger.Debug("MaximumGrossWeight = " + MaximumGrossWeight + debugKey);
                // The old-registration percent is stored unrounded for display, then rounded for
                // all of the credit arithmetic.
                double perCreditBasedOnNY = jurisdiction.getPercentTravelOld();
                response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, perCreditBasedOnNY + ""); //artf66197 : Update Section 3. HUT - Extensions to show unrounded mileage                
                perCreditBasedOnNY = this.roundPercentageTravel(perCreditBasedOnNY);
                logger.Debug("After rounding Mileage Percentage = " + perCreditBasedOnNY);
                // Bus credit follows the new-fee bus case with the credit months, e.g. rate 600 at
                // 25 percent gives 150.
                if (VehicleTypes.BS.Equals(vehicle.getVehicleType()))
                {
                    int seats = vehicle.getSeats();
                    double feeRate = 0.0;
                    response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE_KEY, jurisdiction.getJurisdiction()
                            + getFeeType(vehicle) + this.getVehicleType(vehicle) + 0.ToString() + CarrierTypes.ALL
                            + CommadityClasses.A + 0.ToString() + vehicle.getFeeComputationDate() + seats + months + true.ToString()); //artf64998 Oct.17,2022  TR 49748
                    feeRate = this.getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle),
                            this.getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A,
                            0, vehicle.getFeeComputationDate(), seats, months, true); //artf64998 Oct.17,2022  TR 49748
                    response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE, feeRate + "");
                    logger.Debug("feeRate = " + feeRate + debugKey);
                    response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, feeRate + "*(" + perCreditBasedOnNY + "/" + 100 + ")");
                    double newFees = (feeRate * perCreditBasedOnNY) / 100;
                    response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, newFees + "");
                    logger.Debug("oldFees = " + newFees + debugKey);
                    logger.Debug("VehicleFeeResponse = " + response + debugKey);
                    logger.Debug("EXIT" + debugKey);
                }
                else
                {
                    double regisFeeRate = 0;
                    double newFees = 0;
                    string orgVehType = vehicle.getVehicleType();
                    if (specialUse)
                    {
                        // The vehicle is rated as a wrecker here, as in the new-fee path; its type
                        // is restored at the end of this branch.
                        vehicle.setVehicleType(VehicleTypes.WR);
                        response.set(HandCalcKeys.OLD_VEHICLE_WRECKER_KEY, jurisdiction.getJurisdiction()
                                + getFeeType(vehicle) + getVehicleType(vehicle) + 0.ToString() + CarrierTypes.ALL + getCommodityClass(fleet, vehicle) +
                                0.ToString() + vehicle.getFeeComputationDate() + MaximumGrossWeight + months + true.ToString()); //artf64998 Oct.17,2022  TR 49748
                        regisFeeRate = this.getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle),
                                this.getVehicleType(vehicle), 0, CarrierTypes.ALL, getCommodityClass(fleet, vehicle), 0,
                                vehicle.getFeeComputationDate(), MaximumGrossWeight, months, true); //artf64998 Oct.17,2022  TR 49748
                        response.set(HandCalcKeys.OLD_WRECKER_FEE_RATE, regisFeeRate + "");
                        logger.Debug("WreckerFeeRate = " + regisFeeRate + debugKey);
                        response.set(HandCalcKeys.OLD_WRECKER_FEE_COMPUTE, regisFeeRate + "*(" + perCreditBasedOnNY + "/" + 100 + ")");
                        newFees = (regisFeeRate * perCreditBasedOnNY) / 100;
                        response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, newFees + "");
                        logger.Debug("Wrecker Fees = " + newFees + debugKey);
                        vehicle.setVehicleType(orgVehType);
                    }
                    else
                    {
                        // The key mirrors the getFeeRate arguments, with the credit months in
                        // place of the vehicle's months.
                        response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction()  //artf50227 - NJ
                                + getFeeType(vehicle) + this.getVehicleType(vehicle) + 0.ToString() + CarrierTypes.ALL + getCommodityClass(fleet, vehicle) + 
                                0.ToString() + vehicle.getFeeComputationDate() + MaximumGrossWeight + months + true.ToString()); //artf64998 Oct.17,2022  TR 49748
                        regisFeeRate = this.getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle),
                                this.getVehicleType(vehicle), 0, CarrierTypes.ALL, getCommodityClass(fleet, vehicle), 0, vehicle.getFeeComputationDate(), MaximumGrossWeight, months, true); //artf64998 Oct.17,2022  TR 49748
                        response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE, regisFeeRate + "");
                        logger.Debug("regisFeeRate = " + regisFeeRate + debugKey);
                        response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, regisFeeRate + "*(" + perCreditBasedOnNY + "/" + 100 + ")");
                        newFees = (regisFeeRate * perCreditBasedOnNY) / 100;
                        response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, newFees + "");
                        logger.Debug("newFees = " + newFees + debugKey);
                    }
                    logger.Debug("VehicleFeeResponse = " + response + debugKey);
                    logger.Debug("EXIT" + debugKey);
                }

                #region artf66197 : Update Highway User Fees
                // Unlike getNewFees, the credit reads back the unprorated rate
                // (OLD_WRECKER_FEE_RATE or OLD_VEHICLE_WEIGHT_FEE, which holds the seat rate for
                // buses) and prorates it again; a value that does not parse leaves 0.
                double hwyUserFeeAmt = 0;
                double hwyUserFee = 0;
                if (specialUse && !VehicleTypes.BS.Equals(vehicle.getVehicleType()))
                    double.TryParse(response.get(HandCalcKeys.OLD_WRECKER_FEE_RATE), out hwyUserFee);
                else
                    double.TryParse(response.get(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE), out hwyUserFee);
                // E.g. a rate of 500 at 40 percent gives a highway user credit of 200.
                hwyUserFeeAmt = (hwyUserFee * perCreditBasedOnNY) / 100;

                double refundAmount = hwyUserFeeAmt;

                // Stays 0 when DHBTF is skipped, so the clean air base computed later equals the
                // full credit amount.
                double dhbtfCrdAmt = 0;
                // Same eligibility as for the new fee: not special use, and buses need between 15
                // and 99 seats.
                if (!specialUse && (!(vehicle.getVehicleType().Equals(VehicleTypes.BS) && (vehicle.getSeats() < 15 || vehicle.getSeats() > 99))))
                {
                    double dhbtfRate = 0;
                    dhbtfRate = this.getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.HB, getVehicleType(vehicle),
                            0, CarrierTypes.ALL, getCommodityClass(fleet, vehicle), 0, vehicle.getFeeComputationDate(),
                            VehicleTypes.BS.Equals(vehicle.getVehicleType()) ? vehicle.getSeats() : MaximumGrossWeight, months, true); //artf64998 Oct.17,2022  TR 49748
                    response.set(HandCalcKeys.DHBTF_FEE_RATE, dhbtfRate + "");
                    logger.Debug("DHBTF Fee Rate = " + dhbtfRate + debugKey);
                    response.set(HandCalcKeys.DHBTF_CRD_COMPUTE, dhbtfRate + "*(" + perCreditBasedOnNY + "/" + 100 + ")");
                    dhbtfCrdAmt = (dhbtfRate * perCreditBasedOnNY) / 100;
                    response.set(HandCalcKeys.DHBTF_REG_CRD, dhbtfCrdAmt + "");
                    // E.g. a credit of 200 less a DHBTF credit of 50 leaves 150.
                    refundAmount = hwyUserFeeAmt - dhbtfCrdAmt;
                }
                #endregion artf66197 : Update Highway User Fees

                if (jurisdiction.getJurisdiction() == query.getBaseJurisdiction())
                {
                    #region artf66197 : Update Credit fee Fields
                    double cleanAirNewFee = 0;
                    // BASE_CR_COMPUTE is written before the audit check, so audit computations
                    // still record the refund base.
                    response.set(HandCalcKeys.BASE_CR_COMPUTE, refundAmount + "");

                    FeeDriver driver = ServiceLocator.getInstance().getFeeDriver();
                    // Same '~'-joined state and county string as in getNewFees, with the same need
                    // for a '~'.
                    string countyOfPhysicalLocation = driver.getFleetPhysicalAddrCounty(
                        query.getCarrierAccountNumber(), query.getFleetNumber(), query.getRegYear(), query.getRegMonth());
                    string fleetAddrStateCode = countyOfPhysicalLocation.Split(new char[] { '~' })[0];
                    var fleetCounty = countyOfPhysicalLocation.Split(new char[] { '~' })[1];

                    if (!StringUtils.equalsIgnoreCaseOr(query.getFeeComputationType(), FeeComputationTypes.AUDIT))
                    {
                        // Equals refundAmount in both cases, since dhbtfCrdAmt is 0 whenever DHBTF
                        // was skipped.
                        double crAfterBfLivyee = hwyUserFeeAmt - dhbtfCrdAmt;
                        double cleanAirCrdAmt = 0;
                        // Clean air credit is 2.6 percent for diesel vehicles over 8500, e.g. 150
                        // * 0.026 = 3.9.
                        if (vehicle.getFuelType().Equals(FuelTypes.DIESEL) && vehicle.getGrossWeight() > 8500)
                        {
                            cleanAirCrdAmt = crAfterBfLivyee * 0.026;
                        }

                        // Special use gets 0.65 percent of the credit amount; others get 3.25
                        // percent less clean air, e.g. 200 * 0.0325 - 3.9 = 2.6.
                        double dhbtfCred = 0;
                        if (specialUse)
                        {
                            dhbtfCred = hwyUserFeeAmt * 0.0065;
                        }
                        else
                        {
                            dhbtfCred = hwyUserFeeAmt * 0.0325 - cleanAirCrdAmt;
                        }
                        response.set(HandCalcKeys.DHBTF_EMM_CRD, dhbtfCred + ""); //artf64998 Oct.14,2022  TR 49748
                        // The clean air credit is written even when it is 0, whereas getNewFees
                        // sets CLEAN_AIR_FEE only for heavy diesel vehicles.
                        response.set(HandCalcKeys.CLEAN_AIR_CR_COMPUTE, cleanAirCrdAmt + "");
                        #endregion artf66197 : Update Credit fee Fields

                        // Credit processing fees need a county in CountiesForHUT and a vehicle
                        // that is not special use.
                        if (StringUtils.equalsIgnoreCaseOr(fleetCounty, CountiesForHUT) && !specialUse)
                        {
                            // Credit processing fees apply only for add with transfer or delete
                            // vehicle supplements, or a combined supplement deleting the vehicle;
                            // the last three compare case sensitively.
                            if (StringUtils.equalsIgnoreCaseOr(query.getSupplementType(), SupplementServiceTypes.ADD_WITH_TRANSFER) ||
                                query.getSupplementType().Equals(SupplementServiceTypes.DELETE_VEHICLE) ||
                                query.getSupplementType().Equals(SupplementServiceTypes.COMBINED) &&
                                response.getServiceType().Equals(SupplementServiceTypes.DELETE_VEHICLE))
                            {
                                //Artf66225 : Update Platerecovery fee
                                double processingFee = 25;
                                // A flat 25 goes under the credit key MTA_CRD, and diesel vehicles
                                // also get 25 under MTA_DIESEL_CRD.
                                response.set(HandCalcKeys.MTA_CRD, processingFee);
                                if (vehicle.getFuelType().Equals(FuelTypes.DIESEL))
                                {
                                    double processingFeeDiesel = 25;
                                    response.set(HandCalcKeys.MTA_DIESEL_CRD, processingFeeDiesel); //artf64998 Oct.14,2022  TR 49748
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
