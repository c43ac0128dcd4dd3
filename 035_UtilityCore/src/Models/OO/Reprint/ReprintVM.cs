/*
 * Carries the fields of a reprint request screen. It holds criteria that identify an account and a
 * permit, option lists with a chosen value for permit type, electronic delivery type and printer,
 * delivery addresses, and flags for three result grids. The same type also serves as a result row:
 * reprintVM is a list of ReprintVM items, each carrying AppNo, SupNo, SeqNo, Original and
 * isSelected. Every list property starts null and must be assigned before a view enumerates it.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Microsoft.AspNetCore.Mvc.Rendering;
using Utility.Core.Util;
using Utility.Standard.Resources;
using static Utility.Core.Util.cBaseTextboxFilterAttribute;
using static Utility.Core.Util.cRangeAttribute;
using static Utility.Core.Util.cTextboxFilterAttribute;
using static Utility.Core.Util.cTextBoxMaskAttribute;
using static Utility.Core.Util.cTextBoxMaxlengthAttribute;

namespace Utility.Core.Models.OO.Reprint
{
    public class ReprintVM : OOBaseViewModel
    {
        /// <summary>
        /// Unlike the other criteria, the account number is a nullable int. An empty box binds to
        /// null, and text that does not convert also leaves it null rather than keeping the raw
        /// input.
        /// </summary>
        [Display(Name = nameof(AppResources.lblAccountNo), ResourceType = typeof(AppResources))]
        [cTextboxFilter(FilterType.Numbers)]
        [cTextBoxMaxlength(MaxLengthType.AccountNo)]
        [cRange(RangeType.AccountNo)]
        public int? AccountNo { get; set; }

        [Display(Name = nameof(AppResources.lblAccountName), ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(MaxLengthType.LegalName)]
        public string LegalName { get; set; }

        [Display(Name = nameof(AppResources.lblDbaName), ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(MaxLengthType.DbaName)]
        public string DbaName { get; set; }

        [Display(Name = nameof(AppResources.lblPermitVCENo), ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(MaxLengthType.PermitNo)]
        public string PermitNo { get; set; }

        [Display(Name = nameof(AppResources.lblPermitYear), ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(MaxLengthType.FleetExpirationYear)]
        [cTextboxFilter(FilterType.Numbers)]
        [cRange(RangeType.FleetExpirationYear)]
        public string PermitYear { get; set; }

        /// <summary>
        /// The Display label sits on the option list; PermitType below has no Display attribute of
        /// its own, and the same pairing holds for the delivery-type and printer lists.
        /// </summary>
        [Display(Name = nameof(AppResources.lblPermitVCE), ResourceType = typeof(AppResources))]
        public List<SelectListItem> PermitTypeList { get; set; }

        public string PermitType { get; set; }

        [Display(Name = nameof(AppResources.lblElecDevType), ResourceType = typeof(AppResources))]
        public List<SelectListItem> ElectronicDelieveryTypeList { get; set; }

        public string ElectronicDelieveryType { get; set; }

        [Display(Name = nameof(AppResources.lblPrinter), ResourceType = typeof(AppResources))]
        public List<SelectListItem> PrinterList { get; set; }

        public string Printer { get; set; }

        [Display(Name = nameof(AppResources.lblEmail), ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(MaxLengthType.Email)]
        public string EmailId { get; set; }

        [Display(Name = nameof(AppResources.lblFaxNo), ResourceType = typeof(AppResources))]
        [cTextBoxMask(PatternType.Fax)]
        [cTextBoxMaxlength(MaxLengthType.Fax)]
        public string FaxNo { get; set; }

        /// <summary>
        /// Held as text rather than a DateTime, so binding cannot fail on a malformed date; the
        /// mask, range and format attributes carry the date rules instead.
        /// </summary>
        [Display(Name = nameof(AppResources.lblIssuedDate), ResourceType = typeof(AppResources))]
        [cTextBoxMask(PatternType.Date)]
        [cTextBoxMaxlength(MaxLengthType.Date)]
        [cRange(RangeType.Date)]
        [cTextBoxMaskLengthValidator]
        [cIsDateInFormatValidator]
        public string IssuedDate { get; set; }

        /// <summary>
        /// SupNo and SeqNo are plain ints, so they read 0 rather than null when a row does not
        /// supply them; Original likewise reads false.
        /// </summary>
        public string AppNo { get; set; }
        public int SupNo { get; set; }
        public int SeqNo { get; set; }
        public bool Original { get; set; }

        public bool isDisplayRenewalGrid { get; set; }
        public bool isDisplaySDocumentGrid { get; set; }
        public bool isDisplayPermitGrid { get; set; }
        public bool isSelected { get; set; }
        public string isPostBack { get; set; }
       
        public List<ReprintVM> reprintVM { get; set; }
        public string Argument { get; set; }
    }
}
