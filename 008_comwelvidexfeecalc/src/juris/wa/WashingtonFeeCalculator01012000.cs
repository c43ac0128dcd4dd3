/*
 * Concrete Washington calculator that inherits all behaviour from WashingtonFeeCalculator and adds
 * nothing.
 */
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.util;


namespace com.welvidex.feecalc.juris.wa
{
    public
        class WashingtonFeeCalculator01012000 : WashingtonFeeCalculator
    {
    }
}
