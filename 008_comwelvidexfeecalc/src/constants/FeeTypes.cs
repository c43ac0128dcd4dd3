using System;

namespace com.welvidex.feecalc.constants
{
	/// <summary>
	/// This class manages constant FeeType values.
	/// </summary>
	public static class FeeTypes
    {
		/// <summary>
		/// The two-letter values equal their field names and must match the fee type codes stored
		/// in the fee data.
		/// </summary>
		public static String AF = "AF";
		public static String BF = "BF";
		public static String BR = "BR";
		public static String CF = "CF";
		public static String DF = "DF";
		public static String DR = "DR";
		public static String DT = "DT";
		public static String EF = "EF";
		public static String GF = "GF";
		public static String HF = "HF";
		public static String IF = "IF";
		public static String RF = "RF";
		public static String SF = "SF";
		public static String S2 = "S2";
		public static String TF = "TF";
		public static String TR = "TR";
		public static String UF = "UF";
		public static String UR = "UR";
		public static String OF = "OF";
		public static String LF = "LF";
		public static String FF = "FF";
		public static String VF = "VF";
		public static String SU = "SU";
		public static String A2 = "A2";
		public static String PF = "PF";
		public static String HB = "HB";
		public static String MR = "MR";
		public static String CV  = "CV";
		public static String CH = "CH";
		/// <summary>
		/// Unlike its neighbours, this field's name differs from its value "EXT".
		/// </summary>
		public static String Extension = "EXT";
		public static String FE = "FE";
		/// <summary>
		/// Z and TRUE fill the zero and the prorated-flag places of a rate key shown in the hand
		/// calculation (as in StaggeredFeeRequest.getKey).
		/// </summary>
		public static String Z = "0";
		public static String TRUE = "True";
		
	    /// <summary>
	    /// The codes below follow the same exact-match rule, including the three-letter FP codes.
	    /// </summary>
	    public static String HE = "HE";
		public static String FPT = "FPT";
		public static String FPX = "FPX";
		public static String FPY = "FPY";
		public static String FPZ = "FPZ";
		public static String XF = "XF";
		
	}
}
