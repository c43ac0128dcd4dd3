/*
 * Inherits all Illinois fee behavior from IllinoisFeeCalculator without changes.
 */
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.busobj;

namespace com.welvidex.feecalc.juris.il
{
    public class IllinoisFeeCalculator01012000 : IllinoisFeeCalculator
    {

    }
}
