/*
 * Concrete Nebraska calculator that inherits every rule from NebraskaFeeCalculator unchanged.
 */
namespace com.welvidex.feecalc.juris.ne
{
	public class NebraskaFeeCalculator01012000 : NebraskaFeeCalculator
	{

	}
}
