using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.juris;
using com.welvidex.feecalc.util;

namespace com.welvidex.feecalc.juris.ut
{
    /// <summary>
    /// Takes all of its behaviour from RalrorelFeeCalculator.
    /// </summary>
    public class RalrorelFeeCalculator01012000 : RalrorelFeeCalculator
    {
    }
}
