using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.util;

namespace com.welvidex.feecalc.juris.ca
{
    /// <summary>
    /// Summary description for CaliforniaFeeCalculator01012005.
    /// </summary>
    public class CaliforniaFeeCalculator01012005 : CaliforniaFeeCalculator
    {


    }
}
