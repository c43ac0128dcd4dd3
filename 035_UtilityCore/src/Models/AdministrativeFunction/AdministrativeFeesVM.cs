/*
 * Holds the inputs of an administrative fee screen: AppType, FeeType and AdminFeeType chosen from
 * option lists, BaseJur, a fee amount with service effective and expiration dates, an
 * ExchangeReate entry with CountryCode and its own effective date, a GlCode, two grid flags,
 * IsPerc and the requested FeeAction. Dates and ExchangeReate are kept as strings, so they must be
 * parsed before any comparison or arithmetic.
 */
#region References

using System.Collections.Generic;
using Utility.Standard.Vo;
using Resx = Utility.Standard.Resources;
using System.ComponentModel.DataAnnotations;
using Utility.Core.Util;
using Microsoft.AspNetCore.Mvc.Rendering;

#endregion

namespace Utility.Core.Models.AdministrativeFunction
{
    public class AdministrativeFeesVM : BaseViewModel
    {
        #region Properties

        /// <summary>
        /// Backing fields start as empty lists, so AppTypeList, FeeTypeList and AdminFeeTypeList
        /// read as empty rather than null until set; assigning null through a setter makes the
        /// getter return null again.
        /// </summary>
        List<SelectListItem> appTypeList = new List<SelectListItem>();
        public string AppType { get; set; }
        public List<SelectListItem> AppTypeList
        {
            get
            {
                return appTypeList;
            }
            set
            {
                appTypeList = value;
            }
        }

        List<SelectListItem> feeTypeList = new List<SelectListItem>();
        public string FeeType { get; set; }
        public List<SelectListItem> FeeTypeList
        {
            get
            {
                return feeTypeList;
            }
            set
            {
                feeTypeList = value;
            }
        }

        public string BaseJur { get; set; }

        List<SelectListItem> adminFeeTypeList = new List<SelectListItem>();
        public string AdminFeeType { get; set; }
        public List<SelectListItem> AdminFeeTypeList
        {
            get
            {
                return adminFeeTypeList;
            }
            set
            {
                adminFeeTypeList = value;
            }
        }

        [Display(Name = "lblFeeAmt", ResourceType = typeof(Resx.AppResources))]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.DecimalNumbers)]
        [cTextBoxMaxlength(8)]
        public decimal? FeeAmt { get; set; }

        [Display(Name = "lblservEffDate", ResourceType = typeof(Resx.AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaskLengthValidator]
        [cIsDateInFormatValidator]
        [cRange(cRangeAttribute.RangeType.Date)]
        public string ServiceEffectiveDate { get; set; }

        [Display(Name = "lblservExpDate", ResourceType = typeof(Resx.AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaskLengthValidator]
        [cIsDateInFormatValidator]
        [cRange(cRangeAttribute.RangeType.Date)]
        public string ServiceExpirationDate { get; set; }

        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaskLengthValidator]
        [cIsDateInFormatValidator]
        public string OldServiceExpirationDate { get; set; }

        [cTextBoxMaxlength(2)]
        public string CountryCode { get; set; }

        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.DecimalNumbers)]
        [cTextBoxMaxlength(8)]
        public string ExchangeReate { get; set; }

        [Display(Name = "lblservEffDate", ResourceType = typeof(Resx.AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaskLengthValidator]
        [cIsDateInFormatValidator]
        [cRange(cRangeAttribute.RangeType.Date)]
        public string ServiceEffectiveDateForExr { get; set; }

        [cTextBoxMaxlength(30)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.AlphaNumeric)]
        public string GlCode { get; set; }

        public bool isDisplayAdminFeeGrid { get; set; }
        public bool isDisplayExchangeRateGrid { get; set; }


        /// <summary>
        /// Nullable, so null means no action was chosen; form binding accepts a member name such as
        /// update.
        /// </summary>
        public FeeActions? FeeAction { get; set; }

        public string IsPerc { get; set; }
        #endregion

        /// <summary>
        /// No explicit values, so add is 0, update 1 and delete 2; reordering the members changes
        /// which member any stored or posted integer maps to.
        /// </summary>
        public enum FeeActions
        {
            add,
            update,
            delete
        }
    }

}
