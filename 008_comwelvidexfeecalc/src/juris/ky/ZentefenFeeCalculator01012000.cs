/*
 * Uses every calculation of ZentefenFeeCalculator unchanged, adding only a public parameterless
 * constructor that makes the abstract base instantiable.
 */
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.util;
using com.welvidex.feecalc.juris.ky;

namespace com.welvidex.feecalc.juris.ky {
    public class ZentefenFeeCalculator01012000 : ZentefenFeeCalculator {

        public ZentefenFeeCalculator01012000() {
        }
    }
}
