/*
 * Holds the certificate search criteria a user enters, the certificate status dropdown and a flag
 * for showing results. MVC binds posted form values into it and the views render it. Every
 * criterion is a string, so numbers and dates arrive as the typed text, and any conversion to
 * numeric or date values happens outside this class.
 */
using Microsoft.AspNetCore.Mvc.Rendering;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Utility.Core.Util;
using Utility.Standard.Resources;

namespace Utility.Core.Models.OO.Certificate
{
    public class CertificatesSearchVM : OOBaseViewModel 
    {
        /// <summary>
        /// Kept as a string, so leading zeros typed into the field survive binding. It has the same
        /// attributes as ApplicationNo, which also uses the AccountNo presets for both range and
        /// length.
        /// </summary>
        [Display(Name = "lblAccountNo", ResourceType = typeof(AppResources))]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cRange(cRangeAttribute.RangeType.AccountNo)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.AccountNo)]
        public string AccountNo { get; set; }

        [Display(Name = "lblCertificateNo", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.PlateNo)]
        public string CertificateNo { get; set; }


        [Display(Name = "lblApplicationNo", ResourceType = typeof(AppResources))]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cRange(cRangeAttribute.RangeType.AccountNo)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.AccountNo)]
        public string ApplicationNo { get; set; }

        /// <summary>
        /// FromDate and ToDate carry an identical attribute stack. Each field is checked on its
        /// own, because no attribute here refers to the other field.
        /// </summary>
        [Display(Name = "lblRequestFromDate", ResourceType = typeof(AppResources))]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cRange(cRangeAttribute.RangeType.Date)]
        [cTextBoxMaskLengthValidator]
        [cIsDateInFormatValidator]
        public string FromDate { get; set; }

        [Display(Name = "lblRequestToDate", ResourceType = typeof(AppResources))]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cRange(cRangeAttribute.RangeType.Date)]
        [cTextBoxMaskLengthValidator]
        [cIsDateInFormatValidator]
        public string ToDate { get; set; }

        /// <summary>
        /// Option list for the status dropdown. The Value of the option the user picks binds into
        /// CertificateStatus, while the list itself is filled outside this class.
        /// </summary>
        public List<SelectListItem> CertificateStatusList { get; set; }

        [Display(Name = "lblCertificateStatus", ResourceType = typeof(AppResources))]
        public string CertificateStatus { get; set; }
        
        /// <summary>
        /// Defaults to false, so a freshly constructed model reports that no grid should be
        /// displayed until code sets it.
        /// </summary>
        public bool isDisplayGrid { get; set; }

    }
}
