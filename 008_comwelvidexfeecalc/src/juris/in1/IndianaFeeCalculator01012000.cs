/*
 * Adds no members, so all fee behavior comes unchanged from IndianaFeeCalculator.
 */
namespace com.welvidex.feecalc.juris.in1
{
	public class IndianaFeeCalculator01012000 : IndianaFeeCalculator
	{
	}
}
