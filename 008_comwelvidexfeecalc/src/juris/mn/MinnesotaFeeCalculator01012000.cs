namespace com.welvidex.feecalc.juris.mn
{
	
	/// <summary>
	/// Stub Class for Minnesota Calc
	/// </summary>
	public class MinnesotaFeeCalculator01012000 : MinnesotaFeeCalculator
	{
	}

}
