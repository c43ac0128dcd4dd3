/*
 * Holds the criteria of a ledger report request. Report type, delivery type, application type,
 * service location and printer are each a chosen string paired with a SelectListItem option list,
 * and the date, e-mail and user ID inputs carry masking, length and validation attributes. Labels
 * resolve through keys in Resx.AppResources.
 */
#region References

using Microsoft.AspNetCore.Mvc.Rendering;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Utility.Core.Util;
using Resx = Utility.Standard.Resources;

#endregion

namespace Utility.Core.Models.Admin
{
    public class LedgerReportVM : BaseViewModel
    {
        #region Properties
        /// <summary>
        /// Each option list is null until code assigns it, unlike the pre-filled lists in
        /// AdministrativeFeesVM.
        /// </summary>
        public List<SelectListItem> ReportTypeList { get; set; }

        [Display(Name = "lblReportType", ResourceType = typeof(Resx.AppResources))]
        public string ReportType { get; set; }

        public List<SelectListItem> ElecDelTypeList { get; set; }

        [Display(Name = "lblElectronicDeliveryType", ResourceType = typeof(Resx.AppResources))]
        public string ElecDelType { get; set; }

        public List<SelectListItem> ApplicationTypeList { get; set; }

        [Display(Name = "lblApplicationType", ResourceType = typeof(Resx.AppResources))]
        public string ApplicationType { get; set; }

        public List<SelectListItem> ServiceLovationList { get; set; }

        [Display(Name = "lblServiceLocation", ResourceType = typeof(Resx.AppResources))]
        public string ServiceLocation { get; set; }

        public List<SelectListItem> PrinterList { get; set; }
        /// <summary>
        /// No Display attribute, so a label for PrinterName falls back to the property name.
        /// </summary>
        public string PrinterName { get; set; }

        [Display(Name = "lblPaymentFromDate", ResourceType = typeof(Resx.AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaskLengthValidator]
        [cIsCurrentOrPastDateValidator]
        [cIsDateInFormatValidator]
        [cRange(cRangeAttribute.RangeType.Date)]
        public string FromDate { get; set; }

        [Display(Name = "lblPaymentToDate", ResourceType = typeof(Resx.AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaskLengthValidator]
        [cIsCurrentOrPastDateValidator]
        [cIsDateInFormatValidator]
        [cRange(cRangeAttribute.RangeType.Date)]
        public string ToDate { get; set; }

        [Display(Name = "lblDepoDate", ResourceType = typeof(Resx.AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaskLengthValidator]
        [cIsCurrentOrPastDateValidator]
        [cIsDateInFormatValidator]
        [cRange(cRangeAttribute.RangeType.Date)]
        public DateTime? PaymentDate { get; set; }
        /// <summary>
        /// Has no attributes, so neither a label key nor an input rule applies.
        /// </summary>
        public string PaymentDateOption { get; set; }

        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Email)]
        [Display(Name = "lblEmail", ResourceType = typeof(Resx.AppResources))]
        public string EmailId { get; set; }

        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.UserId)]
        [Display(Name = "lblUserId", ResourceType = typeof(Resx.AppResources))]
        public string UserId { get; set; }
        #endregion
    }
}
