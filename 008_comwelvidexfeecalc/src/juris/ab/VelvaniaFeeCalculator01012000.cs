using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.dto;

namespace com.welvidex.feecalc.juris.ab
{

    /// <summary>
    /// This adds no overrides, so it uses every Velvania rule as inherited.
    /// </summary>
    public class VelvaniaFeeCalculator01012000 : VelvaniaFeeCalculator
    {
    }
}
