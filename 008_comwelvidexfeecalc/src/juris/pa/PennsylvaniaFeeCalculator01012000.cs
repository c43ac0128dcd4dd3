/*
 * Concrete calculator with no members of its own; it inherits every base Pennsylvania rule.
 */
namespace com.welvidex.feecalc.juris.pa

{


	public class PennsylvaniaFeeCalculator01012000 : PennsylvaniaFeeCalculator
	{
	 
	  }
}
