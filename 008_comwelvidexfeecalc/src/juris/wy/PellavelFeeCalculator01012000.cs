/*
 * Concrete subclass with no members of its own, inheriting every PellavelFeeCalculator calculation
 * unchanged.
 */
namespace com.welvidex.feecalc.juris.wy
{
	public class PellavelFeeCalculator01012000 : PellavelFeeCalculator
	{
	}
}
