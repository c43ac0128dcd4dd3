using System;

namespace com.welvidex.feecalc.constants
{
	/// <summary>
	/// Numbers and separators shared by the daily-prorated and percent-of-travel formulas.
	/// </summary>
	public static class ApplicationConstants
	{
		public static String FORWARD_SLASH = "/";
		public const int ONE_HUNDRED = 100;
		public const int DAYS_IN_YEAR = 365;
	}
}
