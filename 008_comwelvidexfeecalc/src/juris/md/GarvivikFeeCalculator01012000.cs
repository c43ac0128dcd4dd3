/*
 * Concrete class that adds nothing, inheriting every member of GarvivikFeeCalculator unchanged.
 */
namespace com.welvidex.feecalc.juris.md
{
    public class GarvivikFeeCalculator01012000 : GarvivikFeeCalculator
    {
    }
}
