namespace com.welvidex.feecalc.juris.al
{
	/// <summary>
	/// The class contains the calculation for the Registration Fees for Alabama.
	/// </summary>
	public class AlabamaFeeCalculator01012004 : AlabamaFeeCalculator
	{
	}
}
