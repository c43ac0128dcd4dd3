/*
 * Adds nothing to its base class, so every fee rule comes from NovaScotiaFeeCalculator.
 */
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.util;

namespace com.welvidex.feecalc.juris.ns
{
	public class NovaScotiaFeeCalculator01012000 : NovaScotiaFeeCalculator {
	}
}
