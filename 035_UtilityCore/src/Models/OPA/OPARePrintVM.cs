/*
 * Holds the input fields of a reprint form and the grid flag for its page. Each field carries a
 * Display label and declares its input rules through filter, length, mask and range attributes.
 * Where ResourceType is given, the label Name is looked up as a key in AppResources. Nullable
 * numeric fields bind a blank box to null, so an empty box can be told apart from a typed zero.
 */
using Microsoft.AspNetCore.Mvc.Rendering;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Utility.Core.Models;
using Utility.Core.Util;
using Utility.Standard.Resources;

namespace Utility.Core.Models.OPA
{
    #region Public Class(es)

    public class OPARePrintVM : BaseViewModel
    {
        #region Properties

        [Display(Name = "lblAccountNo", ResourceType = typeof(AppResources))]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.AccountNo)]
        [cRange(cRangeAttribute.RangeType.AccountNo)]
        public string AccountNo { get; set; }

        /// <summary>
        /// With a cap of 9 digits, any typed value fits in int, whose largest value 2147483647 has
        /// 10 digits. Because the property is int?, a blank box binds to null.
        /// </summary>
        [cTextBoxMaxlength(9)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [Display(Name = "lblLicenseId", ResourceType = typeof(AppResources))]
        public int? LicId { get; set; }

        [Display(Name = "lblRegistrationYear", ResourceType = typeof(AppResources))]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.FleetExpirationYear)]
        [cRange(cRangeAttribute.RangeType.FleetExpirationYear)]
        public string ExpirationYear { get; set; }

        /// <summary>
        /// Three digits reach at most 999, well inside short's limit of 32767.
        /// </summary>
        [Display(Name = "lblSupplementNo", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(3)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cRange(cRangeAttribute.RangeType.SupplementNo)]
        public short? SupplementNo { get; set; }

        /// <summary>
        /// Without ResourceType, this Name is used as literal label text rather than looked up as a
        /// resource key, so it is not localized through AppResources.
        /// </summary>
        [Display(Name = "Invoice No.")]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.InvoiceNo)]
        [cRange(cRangeAttribute.RangeType.AccountNo)]
        public int? InvoiceNbr { get; set; }

        [Display(Name = "lblEDC", ResourceType = typeof(AppResources))]
        public string EDC { get; set; }

        /// <summary>
        /// A dropdown posts only its selected value, so form binding does not rebuild this list. It
        /// comes back null after a post unless it is refilled before the view is shown again.
        /// </summary>
        public List<SelectListItem> EDCList { get; set; }
        public bool isDisplayGrid { get; set; }

        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Email)]
        [Display(Name = "lblEmail", ResourceType = typeof(AppResources))]
        public string EmailId { get; set; }

        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Fax)]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Fax)]
        [cTextBoxMaskLengthValidator]
        [Display(Name = "lblFaxNo", ResourceType = typeof(AppResources))]
        public string FaxNo { get; set; }

        public string Printer { get; set; }

        public string LicType { get; set; }
        #endregion Properties
    }

    #endregion Public Class(es)
}
