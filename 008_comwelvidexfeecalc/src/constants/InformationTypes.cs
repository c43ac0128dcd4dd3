using System;

namespace com.welvidex.feecalc.constants
{
	/// <summary>
	/// Says whether a rate is looked up for the new vehicle information or for the old (credit)
	/// information; the calculators compare these values with "new" and "old".
	/// </summary>
	public static class InformationTypes
	{
		public static String NEW = "new";
		public static String OLD = "old";
	}
}
