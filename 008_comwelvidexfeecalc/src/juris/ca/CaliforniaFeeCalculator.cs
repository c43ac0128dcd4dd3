/*
 * Computes California registration fees for a fleet vehicle: a "new" total for the incoming
 * registration and a "credit" total for the prior one, each scaled by the jurisdiction's
 * percentage of travel. getNewFees and getCreditFees follow the same path. Each derives years
 * since purchase and gross weight, looks up each fee component through the inherited getFeeRate,
 * writes every lookup key, intermediate value and formula into the response under HandCalcKeys
 * entries, and sums the components. Gross weight decides which components apply: the unladen
 * weight fee at 10000 or less, and the CF, GF and AF components above 10000. The Query's business
 * service suppresses some components, the licence fee is a per-thousand rate applied to a purchase
 * price rounded by getRoundedPurchasePrice, and both totals are stored unrounded.
 */
using System;

namespace com.welvidex.feecalc.juris.ca
{
	using VehicleFeeRequest = com.welvidex.feecalc.dto.VehicleFeeRequest;
	using VehicleFeeResponse = com.welvidex.feecalc.dto.VehicleFeeResponse;
	using FleetBase = com.welvidex.feecalc.busobj.FleetBase;
	using Jurisdiction = com.welvidex.feecalc.busobj.Jurisdiction;
	using Query = com.welvidex.feecalc.busobj.Query;
	using VehicleBase = com.welvidex.feecalc.busobj.VehicleBase;
	using WeightGroupBase = com.welvidex.feecalc.busobj.WeightGroupBase;

	using CarrierTypes = com.welvidex.feecalc.constants.CarrierTypes;
	using CommadityClasses = com.welvidex.feecalc.constants.CommadityClasses;
	using FeeTypes = com.welvidex.feecalc.constants.FeeTypes;
	using HandCalcKeys = com.welvidex.feecalc.constants.HandCalcKeys;
	using ServiceTypes = com.welvidex.feecalc.constants.ServiceTypes;
	using SupplementServiceTypes = com.welvidex.feecalc.constants.SupplementServiceTypes;
	using VehicleTypes = com.welvidex.feecalc.constants.VehicleTypes;
	using ILog = com.welvidex.feecalc.util.ILog;
    using LogFactory = com.welvidex.feecalc.util.LogFactory;

    /// <summary>
    /// Abstract, so only a subclass can be created; it overrides the base calculator's fee,
    /// rounding and transfer-policy members with the rules below.
    /// </summary>
    public abstract class CaliforniaFeeCalculator : VehicleFeeCalculator
	{
		/// <summary>
		/// One static logger shared by all instances; both fee methods log each input and result at
		/// debug level, so the log mirrors what they store in the response.
		/// </summary>
		private static readonly ILog logger = LogFactory.GetLogger(typeof(CaliforniaFeeCalculator));

        /// <summary>
        /// Empty override: no base-jurisdiction fee is computed and the response is left as it came
        /// in.
        /// </summary>
        public override void calculateBaseJurisFee(VehicleFeeRequest request, VehicleFeeResponse response)
		{
		}

		/// <summary>
		/// The Official California Rounding Algorithm:
		/// 
		/// Less than a cent, drop the fee all together. If a fee is at least a cent and 99 cents
		/// or less, the fee should be rounded to a dollar. If the fee is > 0.99 the fee should be
		/// rounded to the nearest whole dollar. Examples, 32.75 will round to 33.00, 53.25, will round
		/// to 53.00, 99.75 will round to 100.00, 77.50 will round to 78.00, 100.490 will round to 100.00.
		/// </summary>
		public override double roundFee(double r)
		{
			// Anything below a cent, including zero and negative values, becomes no fee.
			if (r < 0.01)
			{
				return 0;
			}
			else if (r >= 0.01 && r <= 0.99)
			{
				// From one cent through 0.99 the fee is raised to a full dollar, so 0.25 returns
				// 1.
				return 1;
			}
			else
			{
				int digits = 0;
				// Values above 0.99 round to whole dollars with halves going up, on the decimal
				// conversion of the value; a value such as 0.995, just above 0.99, also lands here
				// and rounds to 1.
				decimal d = decimal.Round((decimal)r, digits, MidpointRounding.AwayFromZero);
                return (double)d;
			}
		}

		/// <summary>
		/// Rounds to the nearest whole dollar, halves away from zero, without roundFee's sub-dollar
		/// rules: 163.15 gives 163, 0.40 gives 0 and 0.50 gives 1. Both fee methods use it for the
		/// licence fee.
		/// </summary>
		public double roundLicenceFee(double r)
		{
			int digits = 0;
			decimal d = decimal.Round((decimal)r, digits, MidpointRounding.AwayFromZero);
            return (double)d;
		}

        /// <summary>
        /// Picks the weight fee type from the vehicle type and the fleet's carrier type; BS
        /// vehicles are not in the first test's type list, so they always reach the BF branch.
        /// </summary>
        public string getWeightFeeType(FleetBase fleet, VehicleBase vehicle)
		{

            // The double negation reduces this to: vehicle type is LIGHT_TRUCK, TT, RT or TR, and
            // carrier type is PRIVATE, RENAL_LESS_45DAYS or FOR_HIRE. For example, a TT vehicle
            // with any other carrier type falls through to GF.
            if ((vehicle.getVehicleType().Equals(VehicleTypes.LIGHT_TRUCK) || vehicle.getVehicleType().Equals(VehicleTypes.TT) || vehicle.getVehicleType().Equals(VehicleTypes.RT) || vehicle.getVehicleType().Equals(VehicleTypes.TR)) && (!(!fleet.getCarrierType().Equals(CarrierTypes.PRIVATE) && !CarrierTypes.RENAL_LESS_45DAYS.Equals(fleet.getCarrierType())) || fleet.getCarrierType().Equals(CarrierTypes.FOR_HIRE)))
			{
				return FeeTypes.CF;
			}
			else if (vehicle.getVehicleType().Equals(VehicleTypes.BS))
			{
				return FeeTypes.BF;
			}
			else
			{
				return FeeTypes.GF;
			}
		}

		/// <summary>
		/// Gets the unladen weight (UF) fee type.
		/// </summary>
        public string getUnladenWeightFeeType(VehicleBase vehicle)
		{
			return FeeTypes.UF;
		}

        /// <summary>
        /// Classifies by unladen weight alone: under 10000 is AA, and 10000 or more, including
        /// exactly 10000, is TT. The fee methods below choose rate classes by gross weight instead.
        /// </summary>
        public string getVehicleType(VehicleBase vehicle)
		{
			if (vehicle.getUnladenWeight() < 10000)
			{
				return VehicleTypes.AA;
			}
			else
			{
				return VehicleTypes.TT;
			}
		}

		/// <summary>
		/// Returns false, so deleting a vehicle yields no credit under these rules.
		/// </summary>
		public override bool isCreditAllowedOnDelete()
		{
			return false;
		}

		/// <summary>
		/// Returns true, allowing a vehicle to move from one fleet to another.
		/// </summary>
		public override bool isFleetToFleetTransferAllowed()
		{
			return true;
		}

		/// <summary>
		/// Returns false: such a transfer brings no credit from the base jurisdiction.
		/// </summary>
		public override bool isBaseJurisAllowsCreditOnFleetTransfer()
		{
			return false;
		}

        /// <summary>
        /// Computes the unrounded fee for the vehicle's new registration and stores it as
        /// NEW_FEE_BEFORE_ROUND. Each component's lookup key and value is stored on the way so the
        /// result can be checked by hand. Components that do not apply stay at 0.0 but still appear
        /// in the NEW_FEE_COMPUTE formula.
        /// </summary>
        public override void getNewFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
		{
            string debugText = debugKey((VehicleBase)vehicle, (Jurisdiction)jurisdiction);
			logger.Debug("ENTRY" + debugText);
			logger.Debug("FleetBase = " + fleet + debugText);
			logger.Debug("Jurisdiction = " + jurisdiction + debugText);
			logger.Debug("WeightGroup = " + weightGroup + debugText);
			logger.Debug("VehicleBase = " + vehicle + debugText);

            // Years run from purchase to the fleet's effective date, whereas getCreditFees counts
            // to the fee computation date. The count later serves as the lookup value for the
            // licence rate.
            int yearsSincePurchage = getYearsSincePurchage(vehicle.getPurchaseDate(), fleet.getEffectiveDate());
			response.set(HandCalcKeys.NEW_VEHICLE_YEARS_SINCE_PURCHASE, "" + yearsSincePurchage);
			logger.Debug("YearsInService = " + yearsSincePurchage);

            // Gross weight comes from the weight group table for this vehicle's group number in
            // this jurisdiction. It, not unladen weight, decides which components apply below.
            int Gvwr = weightGroup.getWeight(vehicle.getWeightGroupNumber(),jurisdiction.getJurisdiction());
			response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, "" + Gvwr);
            int vUnladenWeight = vehicle.getUnladenWeight();
			response.set(HandCalcKeys.NEW_VEHICLE_UNLADEN_WEIGHT, "" +vUnladenWeight);
			logger.Debug("VehicleUnlaedenWeight = " + vUnladenWeight);

			double vUnLeadenWaitTransactionFee = 0.0;
			// The unladen weight fee applies only up to 10000 gross. The CVRA fees apply only
			// above 10000. A gross weight of exactly 10000 gets the unladen weight fee.
			if (Gvwr < 10001)
			{
				// Each *_KEY entry concatenates the same arguments passed to the getFeeRate call
				// after it, so the stored key shows which rate row was requested. Axles are
				// bucketed to 2 or 3 by getVehicleAxles, and unladen weight is the lookup value.
				response.set(HandCalcKeys.NEW_VEHICLE_UNLEADEN_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.UF + VehicleTypes.AA + getVehicleAxles(vehicle) + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + vUnladenWeight + vehicle.getMonths() + true);
                vUnLeadenWaitTransactionFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.UF, VehicleTypes.AA, getVehicleAxles(vehicle), CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), vUnladenWeight, vehicle.getMonths(), true);
				logger.Debug("VehicleUnlaedenWeightFee = " + vUnLeadenWaitTransactionFee);
			}
				// Stored even when gross weight is above 10000, in which case it records 0.0.
				response.set(HandCalcKeys.NEW_VEHICLE_UNLEADEN_WEIGHT_FEE, "" + vUnLeadenWaitTransactionFee);
				logger.Debug("VehicleUnlaedenWeightFee = " + vUnLeadenWaitTransactionFee);

			double vehicleRegistrationTransactionFee = 0.0;
			// An AMEND_VEHICLE service skips the registration fee, just as it skips the GF, AF and
			// licence components further down.
			if (!ServiceTypes.AMEND_VEHICLE.Equals(query.getFeeCalcBusinessService()))
			{
                // The registration rate class follows gross weight: TT above 10000 and AA at 10000
                // or below, so 10000 gives AA and 10001 gives TT.
                response.set(HandCalcKeys.NEW_VEHICLE_REGISTRATION_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.RF + ((Gvwr > 10000 ? VehicleTypes.TT : VehicleTypes.AA)) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + Gvwr + vehicle.getMonths() + true);
                vehicleRegistrationTransactionFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.RF, Gvwr > 10000 ? VehicleTypes.TT : VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), Gvwr, vehicle.getMonths(), true);
				response.set(HandCalcKeys.NEW_VEHICLE_REGISTRATION_FEE, "" + vehicleRegistrationTransactionFee);
				logger.Debug("VehicleRegistrationFee = " + vehicleRegistrationTransactionFee);
			}
			double cvraVehicleTransactionFee = 0.0;
			double ctipVehicleTransactionFee = 0.0;
			double vehicleWeightTransactionFee = 0.0;

			// Above 10000 gross the CF weight fee is always looked up by gross weight. GF is added
			// unless the service is AMEND_VEHICLE, and AF is added only when the vehicle type is
			// also not BS.
			if (Gvwr > 10000)
			{
                response.set(HandCalcKeys.NEW_VEHICLE_CVRA_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.CF + VehicleTypes.AA + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + Gvwr + vehicle.getMonths() + true);
                vehicleWeightTransactionFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.CF, VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), Gvwr, vehicle.getMonths(), true);
				response.set(HandCalcKeys.NEW_VEHICLE_CVRA_WEIGHT_FEE, "" + vehicleWeightTransactionFee);
				logger.Debug("CVRAMotorVehicleWeightFee = " + vehicleWeightTransactionFee);
				if (!ServiceTypes.AMEND_VEHICLE.Equals(query.getFeeCalcBusinessService()))
				{
					// The GF lookup passes 0 as its weight value, so its rate depends on the date
					// and months, not on gross weight.
					response.set(HandCalcKeys.NEW_VEHICLE_CVRA_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.GF + VehicleTypes.AA + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + 0 + vehicle.getMonths() + true);
                    cvraVehicleTransactionFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.GF, VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), 0, vehicle.getMonths(), true);
					response.set(HandCalcKeys.NEW_VEHICLE_CVRA_FEE, "" + cvraVehicleTransactionFee);
					logger.Debug("CVRAMotorVehicleFee = " + cvraVehicleTransactionFee);
					// BS vehicles skip only the AF component; they still get the GF component
					// above.
					if (!VehicleTypes.BS.Equals(vehicle.getVehicleType()))
					{
						response.set(HandCalcKeys.NEW_VEHICLE_CTIP_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.AF + VehicleTypes.AA + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + Gvwr + vehicle.getMonths() + "true");
                        ctipVehicleTransactionFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.AF, VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), Gvwr, vehicle.getMonths(), true);
						response.set(HandCalcKeys.NEW_VEHICLE_CTIP_FEE, "" + ctipVehicleTransactionFee);
						logger.Debug("CTIPMotorVehicleFee = " + ctipVehicleTransactionFee);
					}
				}
			}
			double vehicleLicenceTransactionFee = 0.0;

			if (!ServiceTypes.AMEND_VEHICLE.Equals(query.getFeeCalcBusinessService()))
			{
				// The TR lookup puts years since purchase in the weight position, giving a rate
				// per 1000 of purchase price for the vehicle's age.
				response.set(HandCalcKeys.NEW_VEHICLE_LICENCE_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.TR + VehicleTypes.AA + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + yearsSincePurchage + vehicle.getMonths() + true);
                vehicleLicenceTransactionFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.TR, VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), yearsSincePurchage, vehicle.getMonths(), true);

				logger.Debug("VehicleLicenceFee from database = " + vehicleLicenceTransactionFee);

				decimal purchasePrice = (decimal) vehicle.getPurchasePrice();
				logger.Debug("Vehicle Purchase price = " + purchasePrice);
				response.set(HandCalcKeys.NEW_VEHICLE_PURCHASE_PRICE_BEFORE_ROUND, "" + (decimal)purchasePrice);

				// The price is moved to an odd hundred before the rate is applied: 25149 becomes
				// 25100 and 25250 becomes 25300.
				purchasePrice = Convert.ToDecimal(getRoundedPurchasePrice(Convert.ToDouble(purchasePrice)));
				logger.Debug("Rounded Vehicle Purchase price = " + purchasePrice);
				response.set(HandCalcKeys.NEW_VEHICLE_PURCHASE_PRICE_AFTER_ROUND, "" + (decimal)purchasePrice);
				// Worked example: a rate of 6.5 and a rounded price of 25100 give 6.5 / 1000 *
				// 25100 = 163.15, which roundLicenceFee turns into 163.
				vehicleLicenceTransactionFee = (double)vehicleLicenceTransactionFee / 1000 * Convert.ToDouble(purchasePrice);
				vehicleLicenceTransactionFee = roundLicenceFee(vehicleLicenceTransactionFee);
				response.set(HandCalcKeys.NEW_VEHICLE_LICENCE_FEE, "" + vehicleLicenceTransactionFee);
                response.set(HandCalcKeys.NEW_VEHICLE_LICENCE_FEE_FORMULA, (double)vehicleLicenceTransactionFee / 1000 + " * " + (decimal?) purchasePrice);
                logger.Debug("VehicleLicenceFee = " + (double)vehicleLicenceTransactionFee / 1000 + " * " + (decimal?)purchasePrice);
				logger.Debug("VehicleLicenceFee = " + vehicleLicenceTransactionFee);
			}

			// The raw percentage of travel for the new registration is stored, and the sum below
			// is scaled by the value returned by roundPercentageTravel.
			double percentageTravel = jurisdiction.getPercentTravelNew();
			response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, "" + percentageTravel);
			percentageTravel = roundPercentageTravel(percentageTravel);

			response.set(HandCalcKeys.NEW_FEE_COMPUTE, "(" + vUnLeadenWaitTransactionFee + "+" + vehicleRegistrationTransactionFee + "+" + vehicleWeightTransactionFee + "+" + cvraVehicleTransactionFee + "+" + ctipVehicleTransactionFee + "+" + vehicleLicenceTransactionFee + ")*(" + percentageTravel + "/" + 100 + ")");
			// The six components are summed and multiplied by percent over 100, so components
			// totalling 1200 at 75 percent give 900. The result is left unrounded, and only the
			// before-round value is stored.
			double newFees = (vUnLeadenWaitTransactionFee + vehicleWeightTransactionFee + vehicleRegistrationTransactionFee + vehicleLicenceTransactionFee + ctipVehicleTransactionFee + cvraVehicleTransactionFee) * ((double)percentageTravel / 100);
			logger.Debug("newFees = (" + vUnLeadenWaitTransactionFee + "+" + vehicleWeightTransactionFee + "+" + vehicleRegistrationTransactionFee + "+" + vehicleLicenceTransactionFee + "+" + ctipVehicleTransactionFee + "+" + cvraVehicleTransactionFee + ")*" + (double)percentageTravel / 100);
			response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, "" + newFees);
			logger.Debug("newFees = " + newFees);

			logger.Debug("VehicleFeeResponse = " + response);
			logger.Debug("EXIT");
		}

        /// <summary>
        /// Buckets the axle count for the unladen weight fee lookup: 2 or fewer, including 0, maps
        /// to 2, and any higher count maps to 3.
        /// </summary>
        private int getVehicleAxles(VehicleBase vehicle)
        {
            int axles;

            if(vehicle.getAxels() <= 2)
            {
                axles = 2;
            }
            else
            {
                axles = 3;
            }

            return axles;
        }

        /// <summary>
        /// Mirrors getNewFees for the vehicle's existing registration. Results are written under
        /// the OLD_VEHICLE keys, the old percentage of travel is used, and the unrounded result is
        /// stored as CREDIT_FEE_BEFORE_ROUND.
        /// </summary>
        public override void getCreditFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
		{
            string debugText = debugKey(vehicle, jurisdiction);
			logger.Debug("ENTRY" + debugText);

			logger.Debug("feeCalcBusinessService = " + query.getFeeCalcBusinessService());

            logger.Debug("FleetBase = " + fleet + debugText);
			logger.Debug("Jurisdiction = " + jurisdiction + debugText);
            logger.Debug("WeightGroup = " + weightGroup + debugText);
            logger.Debug("VehicleBase = " + vehicle + debugText);

            // Years are measured to the vehicle's fee computation date, not to the fleet effective
            // date used for new fees.
            int yearsSincePurchage = getYearsSincePurchage(vehicle.getPurchaseDate(), vehicle.getFeeComputationDateAsDate());

			response.set(HandCalcKeys.OLD_VEHICLE_YEARS_SINCE_PURCHASE, "" + yearsSincePurchage);
			logger.Debug("YearsInService = " + yearsSincePurchage);

            int Gvwr = weightGroup.getWeight(vehicle.getWeightGroupNumber(),jurisdiction.getJurisdiction());

			response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, "" + Gvwr);

			logger.Debug("MaximumGrossWeight = " + Gvwr);

            int vUnladenWeight = vehicle.getUnladenWeight();

			response.set(HandCalcKeys.OLD_VEHICLE_UNLADEN_WEIGHT, "" + vUnladenWeight);

			logger.Debug("VehicleUnlaedenWeight = " + vUnladenWeight);

			double vUnLeadenWaitTransactionFee = 0.0;
			if (Gvwr < 10001)
			{
                response.set(HandCalcKeys.OLD_VEHICLE_UNLEADEN_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.UF + VehicleTypes.AA + getVehicleAxles(vehicle) + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + vUnladenWeight + vehicle.getMonths() + true);
                vUnLeadenWaitTransactionFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.UF, VehicleTypes.AA, getVehicleAxles(vehicle), CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), vUnladenWeight, vehicle.getMonths(), true);
				logger.Debug("VehicleUnlaedenWeightFee = " + vUnLeadenWaitTransactionFee);
			}
				response.set(HandCalcKeys.OLD_VEHICLE_UNLEADEN_WEIGHT_FEE, "" + vUnLeadenWaitTransactionFee);

				logger.Debug("VehicleUnlaedenWeightFee = " + vUnLeadenWaitTransactionFee);

			double vehicleRegistrationTransactionFee = 0.0;
			// The registration, GF, AF and licence components stay at 0.0 for AMEND_VEHICLE,
			// PLATE_TRANSFER and CHANGE_CARRIER_TYPE, so those services credit only the
			// weight-based fees.
			if (!ServiceTypes.AMEND_VEHICLE.Equals(query.getFeeCalcBusinessService()) && !ServiceTypes.PLATE_TRANSFER.Equals(query.getFeeCalcBusinessService()) && !ServiceTypes.CHANGE_CARRIER_TYPE.Equals(query.getFeeCalcBusinessService()))
			{
                response.set(HandCalcKeys.OLD_VEHICLE_REGISTRATION_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.RF + ((Gvwr > 10000 ? VehicleTypes.TT : VehicleTypes.AA)) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + Gvwr + vehicle.getMonths() + false);
                // Unlike every other getFeeRate call in this class, the registration rate is
                // requested with false as the last argument, and its key records false as well.
                vehicleRegistrationTransactionFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.RF, Gvwr > 10000 ? VehicleTypes.TT : VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), Gvwr, vehicle.getMonths(), false);
				response.set(HandCalcKeys.OLD_VEHICLE_REGISTRATION_FEE, "" + vehicleRegistrationTransactionFee);
				logger.Debug("VehicleRegistrationFee = " + vehicleRegistrationTransactionFee);
			}

		double cvraVehicleTransactionFee = 0.0;
		double ctipVehicleTransactionFee = 0.0;
		double vehicleWeightTransactionFee = 0.0;

        int months;
        // An ADD_WITH_TRANSFER supplement credits one month fewer, so 12 months becomes 11. The
        // reduced count feeds only the CF weight fee; the GF, AF and licence lookups keep
        // vehicle.getMonths().
        if (SupplementServiceTypes.ADD_WITH_TRANSFER.Equals(query.getSupplementType()))
        {
            months = vehicle.getMonths() - 1;
        }
        else
        {
            months = vehicle.getMonths();
        }

		if (Gvwr > 10000)
		{
            response.set(HandCalcKeys.OLD_VEHICLE_CVRA_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.CF + VehicleTypes.AA + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + Gvwr + months + true);
            // When the count is exactly zero the CF lookup is skipped and the weight fee is 0.0;
            // the key is still stored with the zero month count.
            if (months == 0)
            {
                vehicleWeightTransactionFee = 0.0;
            }
            else
            {
                vehicleWeightTransactionFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.CF, VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), Gvwr, months, true);
            }
			response.set(HandCalcKeys.OLD_VEHICLE_CVRA_WEIGHT_FEE, "" + vehicleWeightTransactionFee);
			logger.Debug("CVRAMotorVehicleWeightFee = " + vehicleWeightTransactionFee);
			if (!ServiceTypes.AMEND_VEHICLE.Equals(query.getFeeCalcBusinessService()) && !ServiceTypes.PLATE_TRANSFER.Equals(query.getFeeCalcBusinessService()) && !ServiceTypes.CHANGE_CARRIER_TYPE.Equals(query.getFeeCalcBusinessService()))
			{
                response.set(HandCalcKeys.OLD_VEHICLE_CVRA_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.GF + VehicleTypes.AA + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + 0 + vehicle.getMonths() + true);
                cvraVehicleTransactionFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.GF, VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), 0, vehicle.getMonths(), true);
				response.set(HandCalcKeys.OLD_VEHICLE_CVRA_FEE, "" + cvraVehicleTransactionFee);
				logger.Debug("CVRAMotorVehicleFee = " + cvraVehicleTransactionFee);
				if (!VehicleTypes.BS.Equals(vehicle.getVehicleType()))
				{
                    response.set(HandCalcKeys.OLD_VEHICLE_CTIP_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.AF + VehicleTypes.AA + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + Gvwr + vehicle.getMonths() + true);
                    ctipVehicleTransactionFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.AF, VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), Gvwr, vehicle.getMonths(), true);
					response.set(HandCalcKeys.OLD_VEHICLE_CTIP_FEE, "" + ctipVehicleTransactionFee);
				}
			}
		}

		double vehicleLicenceTransactionFee = 0.0;
		// The licence fee follows the same steps as in getNewFees: per-thousand rate times the
		// odd-hundred price, then rounded to a dollar.
		if (!ServiceTypes.AMEND_VEHICLE.Equals(query.getFeeCalcBusinessService()) && !ServiceTypes.PLATE_TRANSFER.Equals(query.getFeeCalcBusinessService()) && !ServiceTypes.CHANGE_CARRIER_TYPE.Equals(query.getFeeCalcBusinessService()))
		{
            response.set(HandCalcKeys.OLD_VEHICLE_LICENCE_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.TR + VehicleTypes.AA + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + yearsSincePurchage + vehicle.getMonths() + true);
            vehicleLicenceTransactionFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.TR, VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), yearsSincePurchage, vehicle.getMonths(), true);

			logger.Debug("VehicleLicenceFee from database = " + vehicleLicenceTransactionFee);
			decimal purchasePrice = (decimal) vehicle.getPurchasePrice();

			response.set(HandCalcKeys.OLD_VEHICLE_PURCHASE_PRICE_BEFORE_ROUND, "" + (decimal)purchasePrice);
			logger.Debug("Vehicle Purchase price = " + purchasePrice);
			purchasePrice = Convert.ToDecimal(getRoundedPurchasePrice(Convert.ToDouble(purchasePrice)));
			response.set(HandCalcKeys.OLD_VEHICLE_PURCHASE_PRICE_AFTER_ROUND, "" + (decimal)purchasePrice);
			logger.Debug("Rounded Vehicle Purchase price = " + purchasePrice);

			vehicleLicenceTransactionFee = (double)vehicleLicenceTransactionFee / 1000 * Convert.ToDouble(purchasePrice);
			vehicleLicenceTransactionFee = roundLicenceFee(vehicleLicenceTransactionFee);
			response.set(HandCalcKeys.OLD_VEHICLE_LICENCE_FEE, "" + vehicleLicenceTransactionFee);
            response.set(HandCalcKeys.OLD_VEHICLE_LICENCE_FEE_FORMULA, (double)vehicleLicenceTransactionFee / 1000 + " * " + (decimal?) purchasePrice);
            logger.Debug("VehicleLicenceFee = " + (double)vehicleLicenceTransactionFee / 1000 + " * " + (decimal?)purchasePrice);
			logger.Debug("VehicleLicenceFee = " + vehicleLicenceTransactionFee);

		}

		// The old percentage of travel scales the credit and is rounded the same way as for new
		// fees.
		double percentageTravel = jurisdiction.getPercentTravelOld();
		response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, "" + percentageTravel);
		percentageTravel = roundPercentageTravel(percentageTravel);

        response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, "(" + vUnLeadenWaitTransactionFee + "+" + vehicleRegistrationTransactionFee + "+" + vehicleWeightTransactionFee + "+" + cvraVehicleTransactionFee + "+" + ctipVehicleTransactionFee + "+" + vehicleLicenceTransactionFee + ")*(" + percentageTravel + "/" + 100 + ")");
		//This number represents the all rated fees multiplied against the percentage of travel.
		logger.Debug("newFees = (" + vUnLeadenWaitTransactionFee + "+" + vehicleWeightTransactionFee + "+" + vehicleRegistrationTransactionFee + "+" + vehicleLicenceTransactionFee + "+" + ctipVehicleTransactionFee + "+" + cvraVehicleTransactionFee + ")*" + (double)percentageTravel / 100);
        // Same sum-times-percent formula as the new fee total, also left unrounded.
        double creditFees = (vUnLeadenWaitTransactionFee + vehicleWeightTransactionFee + vehicleRegistrationTransactionFee + vehicleLicenceTransactionFee + ctipVehicleTransactionFee + cvraVehicleTransactionFee) * ((double)percentageTravel / 100);
        response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, "" + creditFees);
		logger.Debug("creditFees = " + creditFees);

		logger.Debug("VehicleFeeResponse = " + response);
		logger.Debug("EXIT");
		}

		/// <summary>
		/// Drops cents with the int cast, then takes whole hundreds and moves an even count up to
		/// the next odd one, so the result is an odd multiple of 100. For example, 25149 gives 251,
		/// already odd, so 25100; 25250 gives 252, raised to 253, so 25300; anything from 0 to
		/// 99.99 gives 100. Virtual, so a subclass may replace the rule.
		/// </summary>
		public virtual double getRoundedPurchasePrice(double x)
		{
            int v = (int)x / 100;
			if ((v % 2) == 0)
			{
				v++;

			}
			x = v * 100;
			return x;
		}

		/// <summary>
		/// Empty override: this class neither rounds nor writes final fees, so NEW_FEE_BEFORE_ROUND
		/// and CREDIT_FEE_BEFORE_ROUND are the last fee totals it stores.
		/// </summary>
		public override void roundFinalFees(double newFees, double creditFees, double finalFees, double originalCreditFees, Jurisdiction jurisdiction, VehicleFeeResponse response, bool creditSupplement, VehicleFeeRequest request)
		{
		}
	}

}
