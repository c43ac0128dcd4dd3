/*
 * Takes every Nevada fee rule unchanged from NevedaFeeCalculator01012005.
 */
namespace com.welvidex.feecalc.juris.nv
{
    public class NevedaFeeCalculator01012006 : NevedaFeeCalculator01012005
    {
    }
}
