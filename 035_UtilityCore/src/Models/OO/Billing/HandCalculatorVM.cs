/*
 * Carries a calculator query's account, permit type, transaction type and application number, plus
 * two display strings and a bool flag, with no logic.
 */
using Utility.Core.Util;

namespace Utility.Core.Models.OO.Billing
{
    /// <summary>
    ///  ViewModel for HandCalculator
    /// </summary>
    public class HandCalculatorVM : OOBaseViewModel
    {
        /// <summary>
        /// Nine digits top out at 999,999,999, which fits below int's 2,147,483,647; AppNbr uses
        /// the same cap.
        /// </summary>
        [cTextBoxMaxlength(9)]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        public int AccountNo { get; set; }

        [cTextboxFilter(cTextboxFilterAttribute.FilterType.AlphaNumeric)]
        public string PermitType { get; set; }

        [cTextboxFilter(cTextboxFilterAttribute.FilterType.AlphaNumeric)]
        public string TransType { get; set; }

        [cTextBoxMaxlength(9)]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        public int AppNbr { get; set; }
        public string DisplayKeyValue { get; set; }
        public string TableHtmlString { get; set; }
        public bool ShowCalcQueryPanel { get; set; }

    }
}
