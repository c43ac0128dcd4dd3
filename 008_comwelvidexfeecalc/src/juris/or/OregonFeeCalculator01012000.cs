namespace com.welvidex.feecalc.juris.@or
{
	/// <summary>
	/// Inherits from Oregon Fee Calculator for all dates in Oregon
	/// </summary>
	public class OregonFeeCalculator01012000 : OregonFeeCalculator
	{
	}
}
