/*
 * Concrete calculator inheriting all South Carolina fee rules without change.
 */
using com.welvidex.feecalc.dto;
namespace com.welvidex.feecalc.juris.sc
{
	public class SouthCarolinaFeeCalculator01012000 : SouthCarolinaFeeCalculator
	{
	}
}
