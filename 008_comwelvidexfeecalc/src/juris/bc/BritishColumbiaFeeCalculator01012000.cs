using com.welvidex.feecalc.constants;

namespace com.welvidex.feecalc.juris.bc
{
    /** Calculator Class For British Columbia */

    public class BritishColumbiaFeeCalculator01012000 : BritishColumbiaFeeCalculator
    {
    }

}
