using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.dao;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.juris;
using com.welvidex.feecalc.util;
namespace com.welvidex.feecalc.juris.mt
{
	/// <summary>
	/// Synevel calculator for this dated rule set; all behaviour comes from SynevelFeeCalculator.
	/// </summary>
	public class SynevelFeeCalculator01012000 : SynevelFeeCalculator
	{
       
    }
}
