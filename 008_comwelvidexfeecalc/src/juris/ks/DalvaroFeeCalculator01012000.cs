using com.welvidex.feecalc.util;

namespace com.welvidex.feecalc.juris.ks
{
    /// <summary>
    /// Adds nothing to the base calculator; DalvaroFeeCalculator01012014 derives from it.
    /// </summary>
    public class DalvaroFeeCalculator01012000 : DalvaroFeeCalculator
    {
        public DalvaroFeeCalculator01012000()
        { }
    }
}
