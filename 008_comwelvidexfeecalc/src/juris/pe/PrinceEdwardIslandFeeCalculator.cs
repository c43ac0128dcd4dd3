/*
 * Computes Prince Edward Island registration fee and tax for a vehicle being added (getNewFees)
 * and for the credit on one being removed (getCreditFees), recording each intermediate value and
 * formula in the response under HandCalcKeys. Both paths derive a maximum gross weight, look up a
 * weight rate and scale it by the rounded travel share, apply the exchange rate and round to a
 * whole dollar, then look up a tax rate by years in service and apply it to purchase price and
 * travel share. The rounding, years and type helpers feed these lookups; the policy overrides
 * answer credit and transfer questions.
 */
using com.welvidex.feecalc.constants;
using System;
using com.welvidex.feecalc.util;
using com.welvidex.feecalc.juris;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.busobj;

namespace com.welvidex.feecalc.juris.pe {
public abstract class PrinceEdwardIslandFeeCalculator : VehicleFeeCalculator {
		private static readonly ILog logger = LogFactory.GetLogger( typeof(PrinceEdwardIslandFeeCalculator));

		//-----------------------------------------------------------------------

		public override void calculateBaseJurisFee(VehicleFeeRequest request
			, VehicleFeeResponse response)
		{


		} // End calculateBaseJurisFee()

		//-------------------------------------------------------------
		public override double roundFee(double r) {
			// Rounds to two decimals through decimal, with ties going away from zero.
			int digit = 2;
			decimal x = decimal.Round((decimal)( r), digit, MidpointRounding.AwayFromZero);
			return  (double)x;
		}

		//-------------------------------------------------------------
		public double roundFeeToNearestInteger(double r) {
			int digit = 0;

			// Same decimal rounding as roundFee but to whole units, so 2.5 becomes 3 and -2.5
			// becomes -3.
			decimal x = decimal.Round((decimal)( r), digit, MidpointRounding.AwayFromZero);
			return (double)x;
		}
		/// <summary>
		/// Despite the name this rounds to the nearest whole number, but an exact half goes down:
		/// 12.5 gives 12, while 12.51 gives 13 because its fraction 0.51 exceeds 0.5.
		/// </summary>
		public static double RoundDown(double r) {
			double t = System.Math.Floor(r);
			if(r - t > 0.5)
			{
				return t + 1;
			}
			else
			{
				return t;
			}
		}

		//-----------------------------------------------------------------------
		public int getYrs(VehicleBase vehicle
			, FleetBase fleet
			, string type) {

			// The type must not be null, since Equals is called on it; only the exact string "new"
			// selects the fleet effective date.
			int yrs = 0;
			if (type.Equals("new")) {
				yrs = getYearsSincePurchage(vehicle.getPurchaseDate(), fleet.getEffectiveDate());
			} else {
				// Any other type, such as "old" from getCreditFees, measures up to the vehicle's
				// fee computation date instead.
				yrs = getYearsSincePurchage(vehicle.getPurchaseDate(), vehicle.getFeeComputationDateAsDate());
			}
			// Adds one to the count from getYearsSincePurchage, so a count of 0 yields 1.
			return yrs + 1;
		}

		//-----------------------------------------------------------------------
		public string getFeeType(VehicleBase vehicle, bool isTax) {
			// The returned code is both the fee-type segment of the logged rate key and the
			// fee-type argument to getFeeRate; TR is used for tax lookups and CF for weight-fee
			// lookups.
			if (isTax) {
				return FeeTypes.TR;
			} else {
				return FeeTypes.CF;
			}
		}

		//-----------------------------------------------------------------------
		public string getVehicleType(VehicleBase vehicle, bool isTax) {
			// Tax lookups keep BS for vehicles of that type and use AA for every other type;
			// weight-fee lookups always use AA.
			if (isTax) {
				if (VehicleTypes.BS.Equals(vehicle.getVehicleType())) {							return VehicleTypes.BS;				} else {
					return VehicleTypes.AA;
				}
			} else {
				return VehicleTypes.AA;
			}
		}

		//-----------------------------------------------------------------------
		public override bool isCreditAllowedOnDelete()
		{
			// Credit is allowed when the configured base jurisdiction matches Prince Edward Island
			// ignoring case, or otherwise when stored credit for foreign jurisdictions is enabled.
			if (StringUtils.equalsIgnoreCase(Settings.BaseJur,Jurisdictions.PRINCE_EDWARD_ISLAND))
			{
				return true;
			}
			else if (Settings.AllowForeignJurStoredCredit)
			{
				return true;
			}
			else
			{
				return false;
			}
		}

		//-----------------------------------------------------------------------
		public override bool isFleetToFleetTransferAllowed()
		{
			// This calculator refuses fleet-to-fleet transfers and, below, credit on fleet
			// transfer.
			return false;
		}

		//-----------------------------------------------------------------------
		public override bool isBaseJurisAllowsCreditOnFleetTransfer()
		{
			return false;
		}

		//-------------------------------------------------------------
		public override void getNewFees(Query query
			, FleetBase fleet
			, Jurisdiction jurisdiction
			, WeightGroupBase weightGroup
			, VehicleBase vehicle
			, VehicleFeeResponse response) {
			string debugKey = this.debugKey(vehicle,jurisdiction);
			logger.Debug("ENTRY" + debugKey);

			logger.Debug("Query = " + query + debugKey);
			logger.Debug("FleetBase = " + fleet + debugKey);
			logger.Debug("Jurisdiction = " + jurisdiction + debugKey);
			logger.Debug("WeightGroup = " + weightGroup + debugKey);			logger.Debug("VehicleBase = " + vehicle + debugKey);
			// The weight group's weight for this jurisdiction is the default; vehicles of type BS
			// replace it.
			int g_max = weightGroup.getWeight(vehicle.getWeightGroupNumber(),jurisdiction.getJurisdiction());
			if (VehicleTypes.BS.Equals(vehicle.getVehicleType())) {
				// Weight is 141 per seat plus unladen weight, for example 40 seats and 10000
				// unladen give 5640 + 10000 = 15640.
				g_max = (vehicle.getSeats() * 141) + vehicle.getUnladenWeight(); 
			}
			response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, g_max.ToString());
			logger.Debug("MaximumGrossWeight = " + g_max.ToString() + debugKey);

			// The exchange rate stays 1 unless this config flag is on, so the multiplication
			// further down leaves the fee unchanged.
			bool calculateInUSDollar = ConfigManager.getBooleanValue( ConfigManager.FEECALC_CONFIG , "calc-canadian-fee-in-us-dollar" );
			double exchangeRate = 1;
			if(calculateInUSDollar) {
				exchangeRate = query.getExchangeRate();
				response.set(HandCalcKeys.NEW_EXCHANGE_RATE, "" + exchangeRate.ToString());
				logger.Debug("exchangeRate = " + exchangeRate.ToString());
			}
			decimal p = (decimal)vehicle.getPurchasePrice();
			response.set(HandCalcKeys.NEW_VEHICLE_PURCHASE_PRICE, "" + p.ToString());
			logger.Debug("purchase price - " + p.ToString());
			// getYrs is called again for the log line and once more for the tax lookup, each with
			// "new".
			response.set(HandCalcKeys.NEW_VEHICLE_YEARS_IN_SERVICE,  "" + getYrs(vehicle,fleet,"new").ToString());
			logger.Debug("yrs in service - "  + getYrs(vehicle,fleet,"new").ToString());
			double miles = jurisdiction.getPercentTravelNew();
			response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, "" + miles.ToString());
			// The raw percent is recorded before roundPercentageTravel changes it; the rounded
			// value drives both the registration fee and the tax.
			miles = roundPercentageTravel(miles);
			// The recorded key mirrors, in the same order, the arguments passed to getFeeRate just
			// below, so the response shows which rate row was looked up.
			logger.Debug("After rounding Mileage Percentage = " + miles.ToString());			response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() +
					                             getFeeType(vehicle,false) +
					                             getVehicleType(vehicle,false) +
					                             "0" + 
					                             CarrierTypes.ALL + 
					                             CommadityClasses.A +
					                             "0" + 
					                             vehicle.getFeeComputationDate() +
					                             g_max.ToString() + 
					                             vehicle.getMonths().ToString() +
					                             true.ToString());
			// The maximum gross weight sits in the slot that the tax lookup fills with years in
			// service.
			double feeRate = this.getFeeRate(jurisdiction.getJurisdiction(),
					getFeeType(vehicle,false),
					getVehicleType(vehicle,false),
					0,
					CarrierTypes.ALL,
					CommadityClasses.A,
					0, 
					vehicle.getFeeComputationDate(),
					g_max,
					vehicle.getMonths(),
					true);
			response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_RATE, "" + feeRate.ToString());
			// Converts the percent to a fraction, for example 50 becomes 0.5, used here and again
			// in the tax formula.
			miles/=100d;
			response.set(HandCalcKeys.NEW_VEHICLE_REGISTRATION_FEE_FORMULA,feeRate.ToString() + " * " + miles.ToString());
			feeRate *= miles;

			// Format and double.Parse both use the current culture, so each string round trip
			// truncates the value to two decimals consistently.
			string toRound = string.Format("{0:0.00}", feeRate);

			if(calculateInUSDollar) {
				// The formula key is set a second time here with the two-decimal amount.
				response.set(HandCalcKeys.NEW_VEHICLE_REGISTRATION_FEE_FORMULA,toRound +     " * " + exchangeRate.ToString());
			}
			else {
				response.set(HandCalcKeys.NEW_VEHICLE_REGISTRATION_FEE_FORMULA,toRound + " ");
			}

			feeRate = double.Parse(toRound);

			// Conversion happens after the first two-decimal step, then the product is cut to two
			// decimals again before whole-dollar rounding.
			feeRate = feeRate * exchangeRate;
			toRound = string.Format("{0:0.00}", feeRate);
			feeRate = double.Parse(toRound);
			// Amounts with exactly 50 cents are rounded down, as RoundDown shows.
			feeRate = RoundDown(feeRate);
			toRound = string.Format("{0:0.00}", feeRate);
			response.set(HandCalcKeys.NEW_VEHICLE_REGISTRATION_FEE, "rounded to nearest dollar  " + toRound);
			logger.Debug("reg fee " + feeRate.ToString());

			int yrs = getYrs(vehicle,fleet,"new");
			// Years in service are capped at 10 for the tax-rate lookup, so a 14-year vehicle uses
			// the same rate as a 10-year one.
			if (yrs > 10) {
				yrs = 10;
			}
			response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE_KEY, jurisdiction.getJurisdiction() +
					                               getFeeType(vehicle,true) +
					                               getVehicleType(vehicle,true) +
					                               "0" + 
					                               CarrierTypes.ALL + 
					                               CommadityClasses.A + 
					                               "0" + 
					                               vehicle.getFeeComputationDate() + 
					                               yrs.ToString() +
					                               vehicle.getMonths().ToString() +
					                               true.ToString());
			double taxRate  =  getFeeRate(jurisdiction.getJurisdiction(),
					getFeeType(vehicle,true),
					getVehicleType(vehicle,true),
					0,
					CarrierTypes.ALL,
					CommadityClasses.A,
					0,
					vehicle.getFeeComputationDate(),
					yrs,
					vehicle.getMonths(),
					true);

			// The looked-up tax rate is divided by 1000 before use; for example, 20 becomes 0.02.
			taxRate /= 1000d;
			response.set(HandCalcKeys.NEW_VEHICLE_TAX_FEE_RATE,  "" + taxRate.ToString());

			response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE_FORMULA, taxRate.ToString() + "*" +  p.ToString() + "/" +  100.ToString() + "*" + miles.ToString());
			// With rate 0.02, price 50000 and travel 0.5, the tax is 0.02 * 50000 / 100 * 0.5 = 5.
			taxRate = taxRate * (double)p / 100d * miles;
			response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE, "" + taxRate.ToString());
			logger.Debug("taxRate = " + taxRate.ToString() + debugKey);


			response.set(HandCalcKeys.NEW_FEE_COMPUTE, "(" + feeRate.ToString() + "+" + taxRate.ToString() + ")"  );
			// The sum is recorded under a before-round key and is not rounded here; the tax part
			// keeps its full precision.
			double newFees = feeRate + taxRate;
			response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, "" + newFees.ToString());
			logger.Debug("newFees = " + newFees.ToString() + debugKey);
			logger.Debug("VehicleFeeResponse = " + response + debugKey);
			logger.Debug("EXIT" + debugKey);
		}

		//-------------------------------------------------------------
		public override void getCreditFees(Query query
			, FleetBase fleet
			, Jurisdiction jurisdiction
			, WeightGroupBase weightGroup
			, VehicleBase vehicle
			, VehicleFeeResponse response) {
			string debugKey = this.debugKey(vehicle,jurisdiction);
			logger.Debug("ENTRY" + debugKey);

			logger.Debug("Query = " + query + debugKey);
			logger.Debug("FleetBase = " + fleet + debugKey);
			logger.Debug("Jurisdiction = " + jurisdiction + debugKey);
			logger.Debug("WeightGroup = " + weightGroup + debugKey);			logger.Debug("VehicleBase = " + vehicle + debugKey);
			// Stays 0 when the vehicle has no months, so only the before-round credit key and the
			// logs are written.
			double oldFees = 0;
			if (vehicle.getMonths() > 0) {
				string type = query.getSupplementType();
				// Same maximum gross weight rule as getNewFees, including the BS seat formula.
				int g_max = weightGroup.getWeight(vehicle.getWeightGroupNumber(),jurisdiction.getJurisdiction());
				if (VehicleTypes.BS.Equals(vehicle.getVehicleType())) {
					g_max = (vehicle.getSeats() * 141) + vehicle.getUnladenWeight(); 
				}				response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, g_max.ToString());
				logger.Debug("MaximumGrossWeight = " + g_max.ToString() + debugKey);
				bool calculateInUSDollar = ConfigManager.getBooleanValue( ConfigManager.FEECALC_CONFIG , "calc-canadian-fee-in-us-dollar" );
				double exchangeRate = 1;
				if(calculateInUSDollar) {
					exchangeRate = query.getExchangeRate();
					response.set(HandCalcKeys.OLD_EXCHANGE_RATE,  "" + exchangeRate.ToString());
					logger.Debug("exchangeRate = " + exchangeRate.ToString());
				}
				decimal p = (decimal)vehicle.getPurchasePrice();
				response.set(HandCalcKeys.OLD_VEHICLE_PURCHASE_PRICE, "" + p.ToString());
				logger.Debug("purchase price - " + p.ToString());
				response.set(HandCalcKeys.OLD_VEHICLE_YEARS_IN_SERVICE, "" + getYrs(vehicle,fleet,"old").ToString());
				logger.Debug("yrs in service - " + getYrs(vehicle,fleet,"old").ToString());
				// Uses the old travel percent and, through getYrs with "old", years up to the fee
				// computation date.
				double miles = jurisdiction.getPercentTravelOld();
				response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, "" + miles.ToString());
				miles = roundPercentageTravel(miles);
				logger.Debug("After rounding Mileage Percentage = " + miles.ToString());				response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() +
						getFeeType(vehicle,false) +
						getVehicleType(vehicle,false) +
						"0" + 
						CarrierTypes.ALL + 
						CommadityClasses.A +
						"0" + 
						vehicle.getFeeComputationDate() +
						g_max.ToString() +
						vehicle.getMonths().ToString() +
						true.ToString());
				double feeRate = this.getFeeRate(jurisdiction.getJurisdiction(),
						getFeeType(vehicle,false),
						getVehicleType(vehicle,false),
						0,
						CarrierTypes.ALL,
						CommadityClasses.A,
						0, 
						vehicle.getFeeComputationDate(),
						g_max,
						vehicle.getMonths(),
						true);
				response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_RATE, "" + feeRate.ToString());
				miles/=100d;
				response.set(HandCalcKeys.OLD_VEHICLE_REGISTRATION_FEE_FORMULA, feeRate.ToString() + " * " + miles.ToString());
				feeRate *= miles;
				// The registration part follows the same two-decimal, exchange-rate and
				// whole-dollar steps as getNewFees.
				string toRound = string.Format("{0:0.00}", feeRate);
				if(calculateInUSDollar) {
					response.set(HandCalcKeys.OLD_VEHICLE_REGISTRATION_FEE_FORMULA, toRound + " * " + exchangeRate.ToString());
				}
				else {
					response.set(HandCalcKeys.OLD_VEHICLE_REGISTRATION_FEE_FORMULA, toRound   );
				}
				feeRate = double.Parse(toRound);
				feeRate = feeRate * exchangeRate;
				toRound = string.Format("{0:0.00}", feeRate);
				feeRate = double.Parse(toRound);
				feeRate = RoundDown(feeRate);
				toRound = string.Format("{0:0.00}", feeRate);
				response.set(HandCalcKeys.OLD_VEHICLE_REGISTRATION_FEE,  "rounded to nearest dollar  " + toRound);
				logger.Debug("reg fee " + feeRate.ToString());

				int yrs = getYrs(vehicle,fleet,"old");
				if (yrs > 10) {
					yrs = 10;
				}
				double taxRate = 0.00;
				// Tax is skipped and stays 0 when the supplement type is ADD_WITH_TRANSFER, so
				// that credit is registration fee only.
				if (!SupplementServiceTypes.ADD_WITH_TRANSFER.Equals(type)) {
					response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE_KEY, jurisdiction.getJurisdiction() +
							getFeeType(vehicle,true) +
							getVehicleType(vehicle,true) +
							"0" + 
							CarrierTypes.ALL + 
							CommadityClasses.A +
							"0" + 
							vehicle.getFeeComputationDate() +
							yrs.ToString() +
							vehicle.getMonths().ToString() +
							true.ToString());
					taxRate =  getFeeRate(jurisdiction.getJurisdiction(),
							getFeeType(vehicle,true),
							getVehicleType(vehicle,true),
							0,
							CarrierTypes.ALL,
							CommadityClasses.A,
							0,
							vehicle.getFeeComputationDate(),
							yrs,
							vehicle.getMonths(),
							true);

					taxRate /= 1000d;
					// This key receives taxRate as it stands, as do the formula and
					// the amount.
					response.set(HandCalcKeys.OLD_VEHICLE_TAX_FEE_RATE, "" + taxRate.ToString());
					// The formula text orders the factors differently from getNewFees, but the
					// product computed below is the same.
					response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE_FORMULA,taxRate.ToString() + "/100*" + p.ToString() + "*" + miles.ToString());
					taxRate = taxRate * (double)p / 100d * miles;
				}

				// This key and the compute string are written whether or not the tax was skipped.
				response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE,"" + taxRate.ToString());
				logger.Debug("taxRate = " + taxRate.ToString() + debugKey);
				response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, "(" + feeRate.ToString() + "+" + taxRate.ToString() + ")"  );
				oldFees = feeRate + taxRate;
			}
			// The credit amount is the registration fee plus any tax, unrounded, or 0 when months
			// is not positive.
			response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, "" + oldFees.ToString());
			logger.Debug("oldFees = " + oldFees.ToString() + debugKey);
			logger.Debug("VehicleFeeResponse = " + response + debugKey);
			logger.Debug("EXIT" + debugKey);
		} // End Method getCreditFees

}
}
