/*
 * Concrete DC calculator that adds nothing; all behaviour comes from DistOfColumbiaFeeCalculator.
 */
namespace com.welvidex.feecalc.juris.dc
{
    public class DistOfColumbiaFeeCalculator01012000 : DistOfColumbiaFeeCalculator
    {
    }
}
