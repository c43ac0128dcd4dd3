/*
 * Adds nothing of its own; every fee rule comes from NorthDakotaFeeCalculator.
 */
using com.welvidex.feecalc.juris.nd;

namespace com.welvidex.feecalc.juris.nd
{
	public class NorthDakotaFeeCalculator01012000:NorthDakotaFeeCalculator
	{

	}
}
