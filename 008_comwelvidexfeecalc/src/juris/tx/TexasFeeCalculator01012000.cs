/*
 * Adds nothing of its own; every behaviour comes from TexasFeeCalculator.
 */
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.util;

namespace com.welvidex.feecalc.juris.tx
{
    public class TexasFeeCalculator01012000 : TexasFeeCalculator
    {
    }
}
