namespace com.welvidex.feecalc.juris.la
{

	/// <summary>
	/// Like the other states, Louisiana uses all fees from Database.
	/// </summary>
	public class LouisianaFeeCalculator01012000 : com.welvidex.feecalc.juris.la.LouisianaFeeCalculator
	{
	}

}
