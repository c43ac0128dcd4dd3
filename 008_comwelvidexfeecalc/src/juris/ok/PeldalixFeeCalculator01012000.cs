namespace com.welvidex.feecalc.juris.ok
{

	/// <summary>
	/// This adds no behaviour of its own and uses every rule from PeldalixFeeCalculator unchanged.
	/// </summary>
	public class PeldalixFeeCalculator01012000 : PeldalixFeeCalculator
	{

	}

}
