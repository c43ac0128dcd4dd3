/*
 * Holds country plate type codes as public static string fields, each equal to its own name. They
 * are neither const nor readonly, so any code could reassign them at run time.
 */
using System;

namespace com.welvidex.feecalc.constants
{
	/// <summary>
	/// Country plate type codes; each value equals its field name.
	/// </summary>
	public static class CountryPlateTypes
	{
		/// <summary>
		/// The codes form four letter groups with no gaps: F1 to F4, L1 and L2, Q1 to Q6, and X1 to
		/// X9.
		/// </summary>
		public static String F1 = "F1";
		public static String F2 = "F2";
		public static String F3 = "F3";
		public static String F4 = "F4";
		public static String L1 = "L1";
		public static String L2 = "L2";
		public static String Q1 = "Q1";
		public static String Q2 = "Q2";
		public static String Q3 = "Q3";
		public static String Q4 = "Q4";
		public static String Q5 = "Q5";
		public static String Q6 = "Q6";
		public static String X1 = "X1";
		public static String X2 = "X2";
		public static String X3 = "X3";
		public static String X4 = "X4";
		public static String X5 = "X5";
		public static String X6 = "X6";
		public static String X7 = "X7";
		public static String X8 = "X8";
		public static String X9 = "X9";
	}
}
