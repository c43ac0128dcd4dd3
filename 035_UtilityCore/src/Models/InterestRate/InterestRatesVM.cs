/*
 * Carries an interest-rate lookup: a masked, range-checked effective-date input, a grid flag, a
 * file path, and the returned rows, each pairing a typed effective date with three rate values
 * kept as text.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Utility.Core.Util;
using Utility.Standard.Resources;
using static Utility.Core.Util.cRangeAttribute;
using static Utility.Core.Util.cTextBoxMaskAttribute;
using static Utility.Core.Util.cTextBoxMaxlengthAttribute;

namespace Utility.Core.Models.InterestRate
{
    public class InterestRatesVM : BaseViewModel
    {
        //#4376
        [Display(Name = nameof(Utility.Standard.Resources.AppResources.lblIntEffDate), ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cTextBoxMask(PatternType.Date)]
        [cTextBoxMaskLengthValidator]
        [cIsDateInFormatValidator]
        [cRange(RangeType.Date)]
        public string IntEffDate { get; set; }

        public bool isDisplayGrid { get; set; }
        //#4366
        public string FilePath { get; set; }
        /// <summary>
        /// Null until results are assigned, and isDisplayGrid is set independently of whether this
        /// list has rows.
        /// </summary>
        public List<InterestRateInfo> InterestRateInfoList { get; set; }


        public class InterestRateInfo
        {
            /// <summary>
            /// EffectiveDate is a DateTime, while the IntEffDate input is a string. The three rates
            /// are strings, so they display as given but need parsing before any arithmetic.
            /// </summary>
            public DateTime EffectiveDate { get; set; }
            public string IrsAnnualRate { get; set; }
            public string IftaAnnualRate { get; set; }
            public string IftaMonthlyRate { get; set; }
        }
    }
}
