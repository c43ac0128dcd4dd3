using System;

namespace com.welvidex.feecalc.constants
{
	/// <summary>
	/// Shorthands for the fee computation types and supplement service types, and the percent
	/// divisor.
	/// </summary>
	public static class Constants
	{
		public static String AUDIT = FeeComputationTypes.AUDIT;
		public static String ERROR_CORRECTION = FeeComputationTypes.ERROR_CORRECTION;
		public const int UNIT_100 = 100;

		public static class SupplementServiceTypes
		{
			public static String AMEND_VEHICLE { get { return constants.SupplementServiceTypes.AMEND_VEHICLE; } }
			public static String COMBINED { get { return constants.SupplementServiceTypes.COMBINED; } }
			public static String DELETE_VEHICLE { get { return constants.SupplementServiceTypes.DELETE_VEHICLE; } }
			public static String WEIGHT_CHANGE { get { return constants.SupplementServiceTypes.WEIGHT_CHANGE; } }
		}
	}
}
