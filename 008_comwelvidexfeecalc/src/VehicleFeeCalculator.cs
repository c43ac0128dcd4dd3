/*
 * Base class for per-jurisdiction vehicle fee calculators: subclasses supply rounding, new and
 * credit fee computation and three policy flags, while the base gives zero-valued defaults for the
 * other fee parts and thin wrappers that send rate, admin-fee and fleet lookups to the fee driver.
 * calculateAdminFee decides from the query whether admin fees apply and, for a base-jurisdiction
 * request, hands off to calculateBaseJurisFee, which collects admin fee type keys from the
 * supplement type, service type and vehicle flags, prices them and stores the map on the response.
 * Each lookup fetches the driver from the ServiceLocator singleton at call time, and
 * ruleEffectiveDate is the only instance state.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;

using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.driver;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.util;

namespace com.welvidex.feecalc
{
    /// <summary>
    /// abstract fee calculator
    /// </summary>
    public abstract class VehicleFeeCalculator
    {

        /// <summary>
        /// One logger, named after this base type, serves every subclass.
        /// </summary>
        private static readonly ILog logger = LogFactory.GetLogger(typeof(VehicleFeeCalculator));

        /// <summary>
        /// Holds default(DateTime), that is DateTime.MinValue, until setRuleEffectiveDate is
        /// called; the field is public, so callers can also assign it directly.
        /// </summary>
        public DateTime ruleEffectiveDate;

        /// <summary>
        /// Jurisdiction-specific rounding; roundLogic and creditRoundLogic both send their amounts
        /// through this method.
        /// </summary>
        public abstract double roundFee(double f);

        /// <summary>
        /// Subclasses write their results into the response instead of returning them; nothing in
        /// this base class calls getNewFees or getCreditFees itself.
        /// </summary>
        public abstract void getNewFees(Query query, FleetBase fleet, Jurisdiction jurisdiction,
            WeightGroupBase weightGroup, VehicleBase vehicle,
            VehicleFeeResponse response);

        public abstract void getCreditFees(Query query, FleetBase fleet,
            Jurisdiction jurisdiction, WeightGroupBase weightGroup,
            VehicleBase vehicle, VehicleFeeResponse response);

        /// <summary>
        /// These three policy questions have no default answer, so every concrete calculator must
        /// supply one.
        /// </summary>
        public abstract bool isCreditAllowedOnDelete();

        public abstract bool isFleetToFleetTransferAllowed();

        public abstract bool isBaseJurisAllowsCreditOnFleetTransfer();

        /// <summary>
        /// The default charges no interest: the rate table, amount and date range are ignored and 0
        /// is returned unless a subclass overrides it.
        /// </summary>
        public virtual double calculateInterest(InterestReateObj[] interestReateObj
            , double totalDueCalc, DateTime startDate, DateTime endDate)
        {
            return 0;
        }

        /// <summary>
        /// Returns whole days from d1 to d2, with d2 passed first; TimeSpan.Days drops any partial
        /// day and is negative when d2 is earlier, so from 1 March 18:00 to 3 March 06:00 the
        /// result is 1.
        /// </summary>
        protected int getNoOfDays(DateTime d2, DateTime d1)
        {

            int days1 = d2.Day - d1.Day;

            TimeSpan days = d2 - d1;

            logger.Debug("Returing date difference in days:" + d2.Day.ToString() + " - " + d1.Day.ToString() + " = " + days1.ToString());
            return days.Days;

        }

        /// <summary>
        /// Get tag fee
        /// </summary>
        public virtual void getTagFees(Query query, FleetBase fleet,
            Jurisdiction jurisdiction, WeightGroupBase weightGroup,
            VehicleBase vehicle, VehicleFeeResponse response)
        {
            // The default stores the string "0" under the key; a calculator that charges this fee
            // overrides the method and writes its own amount.
            response.set(HandCalcKeys.NEW_COUNTY_FEE_BEFORE_ROUND, 0.ToString() +
                 "");
        }

        /// <summary>
        /// Get new trailer fee fee
        /// </summary>
        public virtual void getNewTrailerFee(Query query, FleetBase fleet,
            Jurisdiction jurisdiction, WeightGroupBase weightGroup,
            VehicleBase vehicle, VehicleFeeResponse response)
        {
            // getBackFee writes the same NEW_FEE_BEFORE_ROUND key, so when both run, whichever
            // runs last decides the stored value.
            response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, 0.ToString() + "");
        }

        /// <summary>
        /// Get back fee
        /// </summary>
        public virtual void getBackFee(Query query, FleetBase fleet,
            Jurisdiction jurisdiction, WeightGroupBase weightGroup,
            VehicleBase vehicle, VehicleFeeResponse response)
        {
            response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, 0.ToString() + "");
        }

        /// <summary>
        /// Calculate penalty fee for AUDIT, RENEWAL, ADD_VEHICLE and ADD_JURISDICTION
        /// </summary>
        public virtual void getPenaltyFee(Query query, FleetBase fleet,
            Jurisdiction jurisdiction, WeightGroupBase weightGroup,
            VehicleBase vehicle, VehicleFeeResponse response)
        {
            response.set(HandCalcKeys.NEW_PENALTY_FEE_BEFORE_ROUND, 0.ToString() +
                 "");
        }

        /// <summary>
        /// Get old trailer fee
        /// </summary>
        public virtual void getOldTrailerFee(Query query, FleetBase fleet,
            Jurisdiction jurisdiction, WeightGroupBase weightGroup,
            VehicleBase vehicle, VehicleFeeResponse response)
        {
            // Unlike the other defaults, this one writes to the credit key, so an unoverridden old
            // trailer fee counts as a zero credit.
            response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, 0.ToString() + "");
        }


        /// <summary>
        /// Not virtual, so a subclass changes admin fee behaviour only by overriding
        /// calculateBaseJurisFee.
        /// </summary>
        public void calculateAdminFee(VehicleFeeRequest request, VehicleFeeResponse response)
        {
            // Because && binds tighter than ||, the test reads: any computation type other than
            // AUDIT or ERROR_CORRECTION passes; ERROR_CORRECTION passes only when the base
            // jurisdiction is in the listed set, the EOD level is not DO_DISTANCE and the business
            // service is ADD_VEHICLE or PLATE_TRANSFER; AUDIT never passes. Every comparison
            // ignores case.
            if (!StringUtils.equalsIgnoreCaseOr(
                       request.getQuery().getFeeComputationType(),
                       FeeComputationTypes.AUDIT, FeeComputationTypes.ERROR_CORRECTION)
                       || (StringUtils.equalsIgnoreCaseOr(
                       request.getQuery().getBaseJurisdiction(),
                       Jurisdictions.SYNEVEL, Jurisdictions.PELLAVEL, Jurisdictions.WEST_VIRGINIA,
                       Jurisdictions.IXTAVAN, Jurisdictions.DISTRICT_OF_COLUMBIA, Jurisdictions.CONNECTICUT, Jurisdictions.IXLETEC, Jurisdictions.VELVANIA, Jurisdictions.MISSOURI, Jurisdictions.MANITOBA, Jurisdictions.BRITISH_COLUMBIA, Jurisdictions.NEBRASKA) && StringUtils.equalsIgnoreCase(
                               request.getQuery().getFeeComputationType(),
                               FeeComputationTypes.ERROR_CORRECTION))
                       && !StringUtils.equalsIgnoreCase(request.getQuery().getEodLevel(), FeeComputationTypes.DO_DISTANCE)
                       && StringUtils.equalsIgnoreCaseOr(
                       request.getQuery().getFeeCalcBusinessService(), ServiceTypes.ADD_VEHICLE,
                       ServiceTypes.PLATE_TRANSFER))
            {
                logger.Debug("ENTRY");
                logger.Debug("VehicleFeeRequest = " + request);
                logger.Debug("VehicleFeeResponse Before Calculating Base Jurisdiction Fee = " + response);
                logger.Debug("request.isBaseJurisdiction() = " + request.isBaseJurisdiction().ToString());
                // Only a base-jurisdiction request gets admin fees; otherwise the response is left
                // as it was.
                if (request.isBaseJurisdiction())
                {
                    logger.Debug("Calculating Base Jurisdiction Fee...");
                    calculateBaseJurisFee(request, response);
                }
                logger.Debug("VehicleFeeResponse After Calculating Base Jurisdiction Fee = " + response);
                logger.Debug("EXIT");
            }
        }

        /// <summary>
        /// Builds a suffix for log messages that names the vehicle id and the jurisdiction code.
        /// </summary>
        public string debugKey(VehicleBase vehicle, Jurisdiction jurisdiction)
        {
            return " FOR [VEHCILE :" + vehicle.getVehicleId() + "] in [JURISDICTION :" + jurisdiction.getJurisdiction() + "]";
        }

        /// <summary>
        /// Calculate base jurisdiction fee
        /// </summary>
        public virtual void calculateBaseJurisFee(VehicleFeeRequest request, VehicleFeeResponse response)
        {
            logger.Debug("ENTRY");
            // Collects the applicable admin fee type keys in a fixed order (AdminFee, CabCard, a
            // plate fee, a sticker fee, TAFees) and prices them in one driver call. Example:
            // supplement RENEWAL, service ADD_VEHICLE, not an error correction, NewPlateF "Y", a
            // vehicle type other than TR and no tear flag give [AdminFee, CabCard,
            // DoublePlateFee].
            string supplementType = request.getSupplementType();
            string serviceType = request.getVehicleFee().getServiceType();
            logger.Debug("supplementType = " + supplementType);
            logger.Debug("serviceType = " + serviceType);
            VehicleBase vehicle = request.getVehicleFee().getNewVehicleBase();
            VehicleBase oldVehicle = request.getVehicleFee().getOldVehicleBase();
            FleetBase fleet = request.getFleetFee().getNewFleet();
            WeightGroupBase weightGroup = request.getWeightGroup().getNewWeightGroup();
            Jurisdiction jurisdiction = request.getJurisdiction();
            List<String> adminFeeTypesList = new List<String>();
            Query query = request.getQuery();
            bool tearFlag = request.getQuery().TearFlag;

            // Precedence groups this as: supplement type in the first list, or COMBINED with
            // service ADD_VEHICLE, or an ERROR_CORRECTION computation with service ADD_VEHICLE.
            if (StringUtils.equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.NEW_REGISTRANT,
                    SupplementServiceTypes.NFL, SupplementServiceTypes.ADD_VEHICLE,
                    SupplementServiceTypes.RENEWAL, SupplementServiceTypes.ADD_WITH_TRANSFER)
                    || (StringUtils.equalsIgnoreCase(supplementType, SupplementServiceTypes.COMBINED))
                    && StringUtils.equalsIgnoreCaseOr(serviceType, SupplementServiceTypes.ADD_VEHICLE) ||
                    StringUtils.equalsIgnoreCase(query.getFeeComputationType(),
                            FeeComputationTypes.ERROR_CORRECTION) && StringUtils.equalsIgnoreCaseOr(serviceType, SupplementServiceTypes.ADD_VEHICLE))
            {
                // serviceType is tested with !=, an exact case-sensitive match, unlike the
                // case-insensitive helpers around it. The second half, repeated in later blocks,
                // drops the fee only when the computation is ERROR_CORRECTION and the EOD level is
                // "Distance" together.
                if (serviceType != SupplementServiceTypes.DELETE_VEHICLE
                        && (!StringUtils.equalsIgnoreCase(query.getFeeComputationType(),
                                FeeComputationTypes.ERROR_CORRECTION) || !StringUtils.equalsIgnoreCase(query.getEodLevel(), "Distance")))
                {
                    adminFeeTypesList.Add(AdminFeeTypesInFees.AdminFee);
                }
            }

            // CabCard depends only on the service type and that error-correction test, not on the
            // supplement type, so it can be added when AdminFee is not.
            if (serviceType != SupplementServiceTypes.DELETE_VEHICLE
                    && (!StringUtils.equalsIgnoreCase(query.getFeeComputationType(),
                            FeeComputationTypes.ERROR_CORRECTION) || !StringUtils.equalsIgnoreCase(query.getEodLevel(), "Distance")))
            {
                adminFeeTypesList.Add(AdminFeeTypesInFees.CabCard);
            }

            // Flag tests need exactly "Y"; a lowercase "y" does not count.
            if (vehicle.NewPlateF == "Y")
            {
                if (StringUtils.equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.NEW_REGISTRANT,
                        SupplementServiceTypes.NFL, SupplementServiceTypes.ADD_VEHICLE,
                        SupplementServiceTypes.RENEWAL, SupplementServiceTypes.AMEND_VEHICLE,
                        SupplementServiceTypes.AME, SupplementServiceTypes.DUPLICATE_PLATE,
                        SupplementServiceTypes.ADD_WITH_TRANSFER) ||
                        (StringUtils.equalsIgnoreCase(supplementType, SupplementServiceTypes.COMBINED))
                        && StringUtils.equalsIgnoreCaseOr(serviceType, SupplementServiceTypes.ADD_VEHICLE, SupplementServiceTypes.AMEND_VEHICLE, SupplementServiceTypes.AME))
                {

                    if (!StringUtils.equalsIgnoreCase(query.getFeeComputationType(),
                            FeeComputationTypes.ERROR_CORRECTION) || !StringUtils.equalsIgnoreCase(query.getEodLevel(), "Distance"))
                    {
                        // A TR vehicle gets the single plate fee and every other type gets the
                        // double one, so exactly one of the two is added.
                        if (StringUtils.equalsIgnoreCaseOr(vehicle.getVehicleType(),
                                VehicleTypes.TR))
                        {
                            adminFeeTypesList.Add(AdminFeeTypesInFees.PlateFee);
                        }
                        else
                        {
                            adminFeeTypesList.Add(AdminFeeTypesInFees.DoublePlateFee);
                        }
                    }
                }
            }
            // A DUPLICATE_PLATE request with a new plate passes both this block and the plate
            // block above, so unless OverrideStickerFee is "Y" the list then holds both a plate
            // fee and a sticker fee.
            if ((vehicle.NewPlateF == "Y" || vehicle.NewStickerFlag == "Y") && StringUtils.equalsIgnoreCaseOr(supplementType,
                    SupplementServiceTypes.DUPLICATE_PLATE, SupplementServiceTypes.DUPLICATE_STICKER
            ))
            {
                if (vehicle.OverrideStickerFee != "Y")
                {

                    if (!StringUtils.equalsIgnoreCase(query.getFeeComputationType(),
                            FeeComputationTypes.ERROR_CORRECTION) || !StringUtils.equalsIgnoreCase(query.getEodLevel(), "Distance"))
                    {
                        if (StringUtils.equalsIgnoreCaseOr(vehicle.getVehicleType(),
                            VehicleTypes.TR))
                        {
                            adminFeeTypesList.Add(AdminFeeTypesInFees.StickerFee);
                        }
                        else
                        {
                            adminFeeTypesList.Add(AdminFeeTypesInFees.DoubleStickerFee);
                        }
                    }
                }
            }

            // Either the vehicle's own tear indicator or the query-wide TearFlag can trigger the
            // TA fee, and OverrideTAFee "Y" suppresses it.
            if (vehicle.TearInd == "Y" || request.getQuery().TearFlag)
            {
                if (serviceType != SupplementServiceTypes.DELETE_VEHICLE
                        && vehicle.OverrideTAFee != "Y" && (!StringUtils.equalsIgnoreCase(query.getFeeComputationType(),
                                FeeComputationTypes.ERROR_CORRECTION) || !StringUtils.equalsIgnoreCase(query.getEodLevel(), "Distance")))
                {
                    adminFeeTypesList.Add(AdminFeeTypesInFees.TAFees);
                }
            }
            // When no fee type applies, the driver is not called and the response's admin fee map
            // is never set.
            if (adminFeeTypesList != null && !adminFeeTypesList.Equals("") && adminFeeTypesList.Count != 0)
            {
                // Rates are always looked up under PELLAVEL, whatever the request's base
                // jurisdiction. The effective date is the bill receipt month as yyyyMM, e.g. March
                // 2024 gives "202403".
                Dictionary<String, decimal> adminFeeMap = getAdminFees(
                        adminFeeTypesList,
                        Jurisdictions.PELLAVEL,
                        DateTimeUtil.getDateAsYYYYMM(request.getQuery().getBillReceiptDate()));
                logger.Debug("AdminFeeMap = " + adminFeeMap);
                response.setAdminFeeMap(adminFeeMap);
            }
        }

        /// <summary>
        /// Packs the lookup keys into a StaggeredFeeRequest and returns the driver's rate for it;
        /// the driver is fetched anew on each call.
        /// </summary>
        protected double getFeeRate(String jurisdiction, String feeType,
            String vehicleType, int axels, String carrierType,
            String commadityClass, int yearsInService, String effectiveDate,
            int vehicleWeight, int months, bool isProratedFee)
        {
            logger.Debug("ENTRY");
            StaggeredFeeRequest request = new StaggeredFeeRequest();
            request.setJurisdiction(jurisdiction);
            request.setFeeType(feeType);
            request.setVehicleType(vehicleType);
            request.setAxles(axels);
            request.setCarrierType(carrierType);
            request.setCommadityClass(commadityClass);
            request.setYearsInService(yearsInService);
            request.setEffectiveDate(effectiveDate);

            request.setWeight(vehicleWeight);
            request.setMonths(months);
            request.setProratedFee(isProratedFee);
            FeeDriver driver = ServiceLocator.getInstance().getFeeDriver();
            return driver.getStaggeredFeeRate(request);
        }

        /// <summary>
        /// The form some calculators call: axles and years in service as double (whole numbers,
        /// passed on as int) and the prorated flag optional.
        /// </summary>
        protected double getFeeRate(String jurisdiction, String feeType,
            String vehicleType, double axels, String carrierType,
            String commadityClass, double yearsInService, String effectiveDate,
            int vehicleWeight, int months, bool isProratedFee = true)
        {
            // The casts truncate toward zero, so 2.9 becomes 2. A call that leaves out
            // isProratedFee binds to this overload even when its arguments are ints, because only
            // this overload has the default, and it is then treated as prorated.
            return getFeeRate(jurisdiction, feeType, vehicleType, (int)axels, carrierType,
                commadityClass, (int)yearsInService, effectiveDate, vehicleWeight, months, isProratedFee);
        }

        /// <summary>
        /// Get admin fees
        /// </summary>
        protected Dictionary<String, decimal> getAdminFees(List<String> adminFeeTypes,
                                                            String baseJurisdiction,
                                                            String effectiveDate)
        {
            // Passes the fee type keys, jurisdiction and date string, such as the yyyyMM value
            // calculateBaseJurisFee builds, straight to the driver and returns its map unchanged.
            FeeDriver driver = ServiceLocator.getInstance().getFeeDriver();
            return driver.getAdminFees(adminFeeTypes, baseJurisdiction, effectiveDate);
        }

        /// <summary>
        /// Get admin fees
        /// </summary>
        protected Dictionary<String, decimal> getAdminFees(List<String> adminFeeTypes,
                                                            String baseJurisdiction,
                                                            DateTime effectiveDate)
        {
            // The same lookup, with the effective date passed as a DateTime instead of a string.
            FeeDriver driver = ServiceLocator.getInstance().getFeeDriver();
            return driver.getAdminFees(adminFeeTypes, baseJurisdiction, effectiveDate);
        }

        protected int getYearsInService(int modelYear, DateTime effectiveDate)
        {
            // Counts calendar years only: model year 2018 with an effective date in 2024 gives 6,
            // and a model year equal to or later than the effective year gives 0.
            if (effectiveDate.Year > modelYear)
            {
                return effectiveDate.Year - modelYear;
            }
            else
            {
                return 0;
            }
        }
        /**
        * this function will return the prior years since the purchase date, 
        * if the effective date is in next calendar year as the purchase date.
        * @param purchageDate the date of purchage for this vehicle/truck 
        * @param effectiveDate the effective date for this fee assessment.
        * @return the number of years since purchase, or 0.
        */
        protected int getYearsSincePurchage(DateTime purchageDate, DateTime effectiveDate)
        {
            logger.Debug(this + "getYearsSincePurchage purchageDate:" + purchageDate.ToString() + " effectiveDate :" + effectiveDate.ToString());
            // Months are ignored: a purchase on 20 December 2023 with an effective date of 5
            // January 2024 gives 1, and a purchase in the effective year or later gives 0.
            int payment = effectiveDate.Year - purchageDate.Year;
            if (payment > 0)
            {
                return payment;
            }
            else
            {
                return 0;
            }
        }

        public double roundPercentageTravel(double r)
        {
            // Rounds to five decimals through decimal with midpoints away from zero, so 0.123455
            // becomes 0.12346; round and roundToCents instead send midpoints to the even digit.
            int scale = 5;
            decimal tmp = Math.Round((decimal)r, scale, MidpointRounding.AwayFromZero);

            return (double)tmp;
        }


        public int maxTwelveMonthFlatFee(int vehicleMonths)
        {
            // Caps the month count at 12, so 14 gives 12 and 7 stays 7; zero and negative counts
            // pass through unchanged.
            int months = vehicleMonths;
            if (months >= 12)
            {
                months = 12;
            }
            return months;
        }
        public double round(double val, int places)
        {
            // Math.Round(decimal) uses banker's rounding, so round(0.125, 2) goes 12.5, then 12,
            // then 0.12, while round(0.375, 2) gives 0.38.
            long factor = (long)Math.Pow(10, places);

            // Shift the decimal the correct number of places
            // to the right.
            val = val * factor;

            // Round to the nearest integer.
            long tmp = (long)Math.Round((decimal)val);

            // Shift the decimal the correct number of places
            // back to the left.
            return (double)tmp / (double)factor;
        }

        /// <summary>
        /// CalculateBaseJurisFeeForAddJurisdiction
        /// </summary>
        public virtual Dictionary<String, decimal> calculateBaseJurisFeeForAddJurisdiction(
        VehicleBase newVehicle, String baseJur, bool billTearInd)
        {
            logger.Debug("ENTRY to calculateBaseJurisFeeForAddJurisdiction");
            // Unlike calculateBaseJurisFee, the fee type list comes from the driver's
            // getAdminFeesForAJU, the jurisdiction is the caller's baseJur instead of a fixed one,
            // and the date is the vehicle's fee computation date; the driver's map is returned as
            // is.
            FeeDriver feedriver = ServiceLocator.getInstance().getFeeDriver();
            List<String> adminFeeTypesListForAJU = feedriver.getAdminFeesForAJU();
            Dictionary<String, decimal> adminANDTASFee = null;
            adminANDTASFee = getAdminFees(adminFeeTypesListForAJU, baseJur,
                newVehicle.getFeeComputationDate());
            logger.Debug("EXIT from calculateBaseJurisFeeForAddJurisdiction");
            return adminANDTASFee;
        }

        /// <summary>
        /// RoundLogic
        /// </summary>
        public virtual double roundLogic(VehicleBase newVehicle,
            VehicleFeeResponse response, VehicleFeeCalculator newCalculator)
        {
            // Rounds with newCalculator's roundFee, not this instance's, so the rule of the
            // calculator passed in governs the response's new fees.
            double finalFee = 0;
            finalFee = newCalculator.roundFee(response.getNewFees());
            return finalFee;
        }

        public virtual double roundToCents(double value)
        {
            int precision = 2;
            // Math.Round(double, int) sends midpoints to the even digit, so 0.125 gives 0.12.
            return Math.Round(value, precision);
        }

        /// <summary>
        /// CreditRoundLogic
        /// </summary>
        public virtual double creditRoundLogic(VehicleBase newVehicle, double creditFee)
        {
            // Unlike roundLogic, this uses this calculator's own roundFee.
            double finalFee = 0;
            finalFee = roundFee(creditFee);
            return finalFee;
        }

        public DateTime getRuleEffectiveDate()
        {
            return ruleEffectiveDate;
        }

        public void setRuleEffectiveDate(DateTime ruleChaneDate)
        {
            ruleEffectiveDate = ruleChaneDate;
        }

        /// <summary>
        /// This hook and the four after it do nothing in the base class, so a calculator that
        /// doesn't override them leaves the request and response unchanged.
        /// </summary>
        public virtual void calculatePSTCredit(VehicleFeeRequest request, VehicleFeeResponse response)
        { }


        public virtual void calculatePSTCreditForErrorCorrection(VehicleFeeRequest request, VehicleFeeResponse response)
        { }

        public virtual void consumePSTCreditFee(VehicleFeeRequest request, VehicleFeeResponse response)
        { }

        public virtual void consumeCreditFee(VehicleFeeRequest request)
        { }

        public virtual void consumeCreditFeeForErrorCorrection(VehicleFeeRequest request)
        { }
        

        /// <summary>
        /// Same as the int getFeeRate overload, plus a flag telling the driver whether Canadian
        /// weights are in kilograms; this overload is chosen only when that twelfth argument is
        /// passed.
        /// </summary>
        protected double getFeeRate(String jurisdiction, String feeType,
            String vehicleType, int axels, String carrierType,
            String commadityClass, int yearsInService, String effectiveDate,
            int vehicleWeight, int months, bool isProratedFee, bool isCanadianWgtInKgs)
        {
            logger.Debug("ENTRY");
            StaggeredFeeRequest request = new StaggeredFeeRequest();
            request.setJurisdiction(jurisdiction);
            request.setFeeType(feeType);
            request.setVehicleType(vehicleType);
            request.setAxles(axels);
            request.setCarrierType(carrierType);
            request.setCommadityClass(commadityClass);
            request.setYearsInService(yearsInService);
            request.setEffectiveDate(effectiveDate);

            request.setWeight(vehicleWeight);
            request.setMonths(months);
            request.setProratedFee(isProratedFee);
            request.setCanadianWgtInKgs(isCanadianWgtInKgs);
            FeeDriver driver = ServiceLocator.getInstance().getFeeDriver();
            return driver.getStaggeredFeeRate(request);
        }

        /// <summary>
        /// The base version does nothing, so rounded final fees reach the response only in
        /// subclasses that override it.
        /// </summary>
        public virtual void roundFinalFees(double newFees, double creditFees, double finalFees, double originalCreditFees, Jurisdiction jurisdiction, VehicleFeeResponse response, bool creditSupplement, VehicleFeeRequest request)
        { }

        protected int getMaxVehWeightByVehType(String jurisdiction, String feeType,
            String vehicleType, int axels, String carrierType,
            String commadityClass, int yearsInService, String effectiveDate)
        {
            // Builds the same keys as getFeeRate without weight, months or proration, and asks the
            // driver for a vehicle-type weight figure instead of a rate.
            logger.Debug("ENTRY");
            StaggeredFeeRequest request = new StaggeredFeeRequest();
            request.setJurisdiction(jurisdiction);
            request.setFeeType(feeType);
            request.setVehicleType(vehicleType);
            request.setAxles(axels);
            request.setCarrierType(carrierType);
            request.setCommadityClass(commadityClass);
            request.setYearsInService(yearsInService);
            request.setEffectiveDate(effectiveDate);
            FeeDriver driver = ServiceLocator.getInstance().getFeeDriver();
            return driver.getMaxVehWeightByVehType(request);
        }


        /// <summary>
        /// Retrieves an old vehicle greatest weight
        /// used for RJC or CVF
        /// </summary>
        /// <param name="oldFleetBase">can be fleet in fn9010rd record (fleetDataBean1)
        /// or the enhanced fleet in the response object</param>
        /// <returns>VehicleBase Object</returns>
        protected VehicleBase getOldVehicleWeight_RWC_CVF(Query query,
            FleetBase oldFleetBase, int vehId)
        {
            // This lookup and fetchFleetDtoPreviousYear only forward their arguments to the driver
            // fetched at call time.
            FeeDriver driver = ServiceLocator.getInstance().getFeeDriver();
            return driver.getOldVehicleWeight_RWC_CVF(query, oldFleetBase, vehId);
        }

        protected FleetBase fetchFleetDtoPreviousYear(int accNbr, int fltNbr, int expMM, int expCCYY)
        {
            FeeDriver driver = ServiceLocator.getInstance().getFeeDriver();
            return driver.fetchFleetDtoPreviousYear(accNbr, fltNbr, expMM, expCCYY);
        }



    }

}
