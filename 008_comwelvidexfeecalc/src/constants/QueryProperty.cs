using System;

namespace com.welvidex.feecalc.constants
{
	/// <summary>
	/// SQL parameter names (without the @) of the fleet, supplement and vehicle keys. The numbered
	/// names bind a value that the statement uses more than once.
	/// </summary>
	public static class QueryProperty
	{
		public const String ACCOUNT_NBR = "ACCOUNT_NBR";
		public const String ACCOUNT_NBR_1 = "ACCOUNT_NBR_1";
		public const String ACCOUNT_NBR_2 = "ACCOUNT_NBR_2";
		public const String FL_NBR = "FL_NBR";
		public const String FL_NBR_1 = "FL_NBR_1";
		public const String FL_NBR_2 = "FL_NBR_2";
		public const String FL_EXP_CCYY = "FL_EXP_CCYY";
		public const String FL_EXP_CCYY_1 = "FL_EXP_CCYY_1";
		public const String FL_EXP_CCYY_2 = "FL_EXP_CCYY_2";
		public const String FL_EXP_MM = "FL_EXP_MM";
		public const String FL_EXP_MM_1 = "FL_EXP_MM_1";
		public const String FL_EXP_MM_2 = "FL_EXP_MM_2";
		public const String SUP_NBR = "SUP_NBR";
		public const String SUP_NBR_1 = "SUP_NBR_1";
		public const String VEH_ID = "VEH_ID";
		public const String VEH_ID_1 = "VEH_ID_1";
		public const String VEH_ID_2 = "VEH_ID_2";
		public const String VEH_ID_3 = "VEH_ID_3";
		public const String VEH_ID_4 = "VEH_ID_4";
		public const String TRL_FEE_INV_DT = "TRL_FEE_INV_DT";
	}
}
