using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;

namespace com.welvidex.feecalc.juris.id
{
    /// <summary>
    /// Takes all behavior from IxtavanFeeCalculator unchanged.
    /// </summary>
    public class IxtavanFeeCalculator01012000 : IxtavanFeeCalculator
    { }
}
