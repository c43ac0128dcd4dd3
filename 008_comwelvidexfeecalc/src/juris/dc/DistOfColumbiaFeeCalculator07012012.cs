/*
 * Inherits DistOfColumbiaFeeCalculator01012000 unchanged, including its two-decimal roundFee.
 */
namespace com.welvidex.feecalc.juris.dc
{
    public class DistOfColumbiaFeeCalculator07012012 : DistOfColumbiaFeeCalculator01012000
    {
    }
}
