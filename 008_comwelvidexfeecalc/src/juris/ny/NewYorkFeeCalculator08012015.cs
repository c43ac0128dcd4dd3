/*
 * Overrides CountiesForHUT, so any code reading that property on this calculator gets the county
 * codes held in hutCounties.
 */
using System.Linq;
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.util;

namespace com.welvidex.feecalc.juris.ny
{
    /// <summary>
    /// NewYorkFeeCalculator08012015 class should be used from 08/01/2015 for New York jurisdiction.
    /// </summary>
    public class NewYorkFeeCalculator08012015 : NewYorkFeeCalculator07012014
    {
        private static readonly ILog logger = LogFactory.GetLogger(typeof(NewYorkFeeCalculator08012015));

        /// <summary>
        /// Counties for HUT
        /// </summary>
        protected string[] hutCounties = new string[] { "ALBA", "ALLE", "BROO", "CATT", "CHAU", "CHEM", "CLIN", "CORT", "DUTC", "ERIE", "FRAN", "GENE", "LIVI", "MADI", "MONR", "MONT", "NASS", "NIAG", "ONEI",
            "ONON", "ORLE", "OSWE", "PUTN", "RENS", "ROCK", "SCHE", "SCHU", "STEU", "SUFF", "SULL", "TIOG", "TOMP", "WARR", "WASH", "WEST", "WYOM", "YATE", "ULST"};

        /// <summary>
        /// Returns the field's array itself, not a copy, so later changes to hutCounties are seen
        /// by every read.
        /// </summary>
        public override string[] CountiesForHUT
        {
            get { return this.hutCounties; }
        }
    }
}
