using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.util;

namespace com.welvidex.feecalc.juris.mb
{
	/// <summary>
	/// Adds nothing to ManitobaFeeCalculator; all fee and credit calculation is inherited
	/// unchanged.
	/// </summary>
	public class ManitobaFeeCalculator01012000 : ManitobaFeeCalculator
	{

	} // End of class


} // End of namespace
