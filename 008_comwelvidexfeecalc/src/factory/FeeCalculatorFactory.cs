/*
 * Returns the VehicleFeeCalculator for a jurisdiction and effective date by passing both straight
 * to FeeCalculatorParser.
 */
using System;
using com.welvidex.feecalc.util;

namespace com.welvidex.feecalc.factory
{

	public class FeeCalculatorFactory
	{

		public static VehicleFeeCalculator getFeeCalculator(string jurisdiction, DateTime effectiveDate)
		{
			return FeeCalculatorParser.getFeeCalculator(jurisdiction, effectiveDate);
		}

	}

}
