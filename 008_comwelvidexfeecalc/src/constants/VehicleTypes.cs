/*
 * Holds vehicle type codes as public static strings of a static class. Fields such as L1 and S3
 * hold 1L and 3S with the digit first, since a C# identifier cannot begin with a digit.
 * LIGHT_TRUCK and TK both hold TK, so either field matches that code.
 */
using System;

namespace com.welvidex.feecalc.constants
{

	/// <summary>
	/// This class Manages constant VehicleType values.
	/// </summary>
	public static class VehicleTypes
    {
		public static String TT = "TT" ;
		public static String TL = "TL" ;
		public static String TR = "TR" ;
		public static String RT = "RT" ;
		public static String BS = "BS" ;
		public static String BR = "BR" ;
		public static String LIGHT_TRUCK = "TK";
		public static String AA = "AA" ;
		public static String L1 = "1L" ;
		public static String L2 = "2L" ;
		public static String F1 = "F1" ;
		public static String F2 = "F2" ;
		public static String F3 = "F3" ;
		public static String F4 = "F4" ;
		public static String L3 = "3L" ;
		public static String L5 = "5L" ;
		public static String S1 = "1S" ;
		public static String S3 = "3S" ;
		public static String S5 = "5S" ;
		public static String S6 = "6S" ;
		public static String FT = "FT" ;
		public static String ST = "ST" ;
		public static String UT = "UT" ;
		public static String WR = "WR" ;
		public static String TK = "TK" ;
		/// <summary>
		/// UTL, UTS and PS repeat the codes of the same names in AdminFeeTypesInFees, and BR and DT
		/// repeat codes held in FeeTypes.
		/// </summary>
		public static String UTL = "UTL" ;
		public static String UTS = "UTS" ;
		public static String PS = "PS" ;
		public static String SMT = "SMT" ;
		public static String MX = "MX" ;
		public static String DT = "DT" ;
		public static String GG = "GG" ;
		public static String MT = "MT" ;
		public static String PC = "PC" ;
        public static String CG = "CG" ;
        public static String SM = "SM";
        public static String BU = "BU";
        public static String CR = "CR";
        public static String EV = "EV";
        public static String HV = "HV";
		public static String PV = "PV" ;
		public static String LT = "LT";
	}
}
