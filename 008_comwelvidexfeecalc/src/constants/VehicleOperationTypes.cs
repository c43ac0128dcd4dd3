using System;

namespace com.welvidex.feecalc.constants
{

	/// <summary>
	/// This class manages constant VehicleOperationtype values.
	/// </summary>
	public static class VehicleOperationTypes
    {
		/// <summary>
		/// Each value is a single-letter operation code, and comparisons are case sensitive.
		/// </summary>
		public static String Exempt = "E";
		public static String Farm = "F";
		public static String Haul_For_Hire = "H";
		public static String Intrastate = "I";
		public static String Private = "P" ;
	}
}
