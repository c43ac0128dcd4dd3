using System;

namespace com.welvidex.feecalc.constants
{
	/// <summary>
	/// Operators written into the hand calculation formulas.
	/// </summary>
	public static class MathOperators
	{
		public static String MULTIPLICATION = "*";
	}
}
