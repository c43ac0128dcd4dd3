/*
 * Declares a calculator with no members of its own, so it behaves exactly like
 * ConnecticutFeeCalculator.
 */
namespace com.welvidex.feecalc.juris.ct
{
	using com.welvidex.feecalc.busobj;
	using com.welvidex.feecalc.constants;
	using com.welvidex.feecalc.dto;
	using com.welvidex.feecalc.util;

	/// <summary>
	/// ConnecticutFeeCalculator07012011 derives from this class and overrides its new-fee and
	/// credit-fee methods.
	/// </summary>
	public class ConnecticutFeeCalculator01012000 : ConnecticutFeeCalculator
	{
	}
}
