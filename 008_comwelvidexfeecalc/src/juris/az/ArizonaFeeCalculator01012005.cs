/*
 * Dated Arizona calculator that inherits every rule from ArizonaFeeCalculator unchanged.
 */
namespace com.welvidex.feecalc.juris.az
{
    public class ArizonaFeeCalculator01012005 : ArizonaFeeCalculator
    {
    }
}
