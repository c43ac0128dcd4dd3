/*
 * Concrete Saskatchewan calculator that adds nothing of its own and inherits all fee logic from
 * the abstract base.
 */
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.dto;

namespace com.welvidex.feecalc.juris.sk 
{
    public class SaskatchewanFeeCalculator01012000 : SaskatchewanFeeCalculator 
    {
        /// <summary>
        /// default constructor
        /// </summary>
        public SaskatchewanFeeCalculator01012000() 
        {
        }
    }
}
