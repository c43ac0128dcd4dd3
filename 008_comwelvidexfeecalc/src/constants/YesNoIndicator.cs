using System;

namespace com.welvidex.feecalc.constants
{
	/// <summary>
	/// Values of the Y/N flags stored on vehicles and fleets.
	/// </summary>
	public static class YesNoIndicator
	{
		public static String YES = "Y";
		public static String NO = "N";
	}
}
