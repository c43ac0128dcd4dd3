/*
 * Inherits every Alabama fee rule from AlabamaFeeCalculator01012005, adding nothing.
 */
namespace com.welvidex.feecalc.juris.al
{
	public class AlabamaFeeCalculator01012006 : AlabamaFeeCalculator01012005
	{
	}
}
