/*
 * Makes the Prince Edward Island calculator instantiable, inheriting every rule unchanged.
 */
using com.welvidex.feecalc.util;
using com.welvidex.feecalc.juris;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.busobj;

namespace com.welvidex.feecalc.juris.pe {
public class PrinceEdwardIslandFeeCalculator01012000 : PrinceEdwardIslandFeeCalculator {


}
}
