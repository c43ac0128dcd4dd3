/*
 * Adds nothing to NewfoundlandAndLabradorFeeCalculator; every rule and calculation comes from that
 * base class.
 */
using com.welvidex.feecalc;
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.util;
using com.welvidex.feecalc.dto;


namespace com.welvidex.feecalc.juris.nl
{
	public class NewfoundlandAndLabradorFeeCalculator01012000 : NewfoundlandAndLabradorFeeCalculator
    {
	}
}
