/*
 * Concrete New Mexico calculator that adds nothing and inherits every rule from
 * NewMexicoFeeCalculator.
 */
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.util;

namespace com.welvidex.feecalc.juris.nm
{
    public class NewMexicoFeeCalculator01012000 : NewMexicoFeeCalculator
    {
    }
}
