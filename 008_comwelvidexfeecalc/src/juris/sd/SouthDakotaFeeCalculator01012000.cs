/*
 * Uses the base South Dakota calculation unchanged, adding no members.
 */
namespace com.welvidex.feecalc.juris.sd
{
	public class SouthDakotaFeeCalculator01012000 : SouthDakotaFeeCalculator
	{
		
	}
}
