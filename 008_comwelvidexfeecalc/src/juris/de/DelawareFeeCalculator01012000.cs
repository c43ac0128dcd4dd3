/*
 * Concrete Delaware calculator that inherits every fee rule and flag from DelawareFeeCalculator
 * unchanged.
 */
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.util;

namespace com.welvidex.feecalc.juris.de
{
    public class DelawareFeeCalculator01012000 : DelawareFeeCalculator
    {
   
    }
}
