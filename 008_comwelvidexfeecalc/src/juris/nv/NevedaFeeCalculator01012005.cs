/*
 * Takes every Nevada fee rule unchanged from NevedaFeeCalculator.
 */
namespace com.welvidex.feecalc.juris.nv
{
    public class NevedaFeeCalculator01012005 : NevedaFeeCalculator
    {
    }
}
