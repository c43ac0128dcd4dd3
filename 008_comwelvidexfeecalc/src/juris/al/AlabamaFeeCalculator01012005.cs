/*
 * Inherits every Alabama fee rule from AlabamaFeeCalculator01012004, adding nothing.
 */
namespace com.welvidex.feecalc.juris.al
{
	public class AlabamaFeeCalculator01012005 : AlabamaFeeCalculator01012004
	{
	}
}
