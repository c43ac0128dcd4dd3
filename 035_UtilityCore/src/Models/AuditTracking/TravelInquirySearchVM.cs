/*
 * Holds search criteria for travel records as strings bound from a form. The criteria are an
 * account number, an auditor picked from a list, a date range and from and to locations.
 * IsDisplayGrid is a plain flag that starts false and changes only when a caller sets it.
 */
using System.Collections.Generic;
using Utility.Core.Util;
using Utility.Standard.Resources;

namespace Utility.Core.Models.AuditTracking
{
    public class TravelInquirySearchVM:BaseViewModel
    {
        /// <summary>
        /// The account number stays a string so leading zeros are kept. Its length and range
        /// settings come from the shared AccountNo entries.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Display(Name = "lblAccountNo", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.AccountNo)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cRange(cRangeAttribute.RangeType.AccountNo)]
        public string AccountNbr { get; set; }

        [System.ComponentModel.DataAnnotations.Display(Name = "lblAuditorName", ResourceType = typeof(AppResources))]
        public string Auditor { get; set; }
        /// <summary>
        /// Has no initializer, so it is null until the caller fills it; Auditor holds the selected
        /// value.
        /// </summary>
        public List<Microsoft.AspNetCore.Mvc.Rendering.SelectListItem> Auditors { get; set; }

        /// <summary>
        /// FromDt and ToDt share the lblDate key, so both show the same label text.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Display(Name = "lblDate", ResourceType = typeof(AppResources))]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cRange(cRangeAttribute.RangeType.Date)]
        [cTextBoxMaskLengthValidator]
        [cIsDateInFormatValidator]
        public string FromDt { get; set; }

        [System.ComponentModel.DataAnnotations.Display(Name = "lblDate", ResourceType = typeof(AppResources))]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cRange(cRangeAttribute.RangeType.Date)]
        [cTextBoxMaskLengthValidator]
        [cIsDateInFormatValidator]
        public string ToDt { get; set; }

        /// <summary>
        /// FromLocation and ToLocation both use lblLocation and share the same 55 character cap.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Display(Name = "lblLocation", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(55)]
        public string FromLocation { get; set; }

        [System.ComponentModel.DataAnnotations.Display(Name = "lblLocation", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(55)]
        public string ToLocation { get; set; }

        public bool IsDisplayGrid { get; set; }

    }


}
