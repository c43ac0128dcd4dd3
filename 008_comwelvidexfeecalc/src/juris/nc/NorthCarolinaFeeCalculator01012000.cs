/*
 * Declares no members, so all of its behaviour comes from NorthCarolinaFeeCalculator and that
 * class's bases.
 */
namespace com.welvidex.feecalc.juris.nc
{
    public class NorthCarolinaFeeCalculator01012000 : NorthCarolinaFeeCalculator
    {
    }
}
