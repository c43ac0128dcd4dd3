using System;

namespace com.welvidex.feecalc.constants
{
	/// <summary>
	/// Column names read from the supplement rows.
	/// </summary>
	public static class SuppFeeProperty2
	{
		public const String SUPP_EFF_D = "SUPP_EFF_D";
		public const String PAY_OPTION = "PAY_OPTION";
		public const String SUP_TYPE_IND = "SUP_TYPE_IND";
		public const String SUP_NBR = "SUP_NBR";
	}
}
