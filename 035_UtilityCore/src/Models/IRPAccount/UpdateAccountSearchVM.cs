/*
 * Holds the search fields for finding an account to update, each with a display label and a length
 * limit, plus a grid flag. It has no logic.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Utility.Core.Util;
using Utility.Standard.Resources;
using static Utility.Core.Util.cBaseTextboxFilterAttribute;
using static Utility.Core.Util.cRangeAttribute;
using static Utility.Core.Util.cTextBoxMaxlengthAttribute;

namespace Utility.Core.Models.IRPAccount
{
    public class UpdateAccountSearchVM : BaseViewModel
    {
        /// <summary>
        /// TIN stays a string under the nine-character limit, so leading zeros are kept.
        /// </summary>
        [Display(Name = nameof(Utility.Standard.Resources.AppResources.lblTin), ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(9)]
        [cTextboxFilter(FilterType.Numbers)]
        public string TIN { get; set; }

        /// <summary>
        /// In AccountInquiryVM ParentRin is a string, but here it is a nullable Int32. An input
        /// such as 000123456 binds as 123456, and an empty box binds to null.
        /// </summary>
        [Display(Name = nameof(Utility.Standard.Resources.AppResources.lblParentRin), ResourceType = typeof(AppResources))]

        [cTextBoxMaxlength(9)]
        [cTextboxFilter(FilterType.Numbers)]
        public Int32? ParentRin { get; set; }

        [Display(Name = nameof(Utility.Standard.Resources.AppResources.lblUSDotNo), ResourceType = typeof(AppResources))]

        [cTextBoxMaxlength(9)]
        [cTextboxFilter(FilterType.Numbers)]
        public Int32? USDOTNo { get; set; }

        /// <summary>
        /// Only AccountNo adds a range check; the other numeric fields here limit length and
        /// characters only.
        /// </summary>
        [Display(Name = nameof(Utility.Standard.Resources.AppResources.lblAccountNo), ResourceType = typeof(AppResources))]

        [cTextBoxMaxlength(9)]
        [cTextboxFilter(FilterType.Numbers)]
        [cRange(RangeType.AccountNo)]
        public Int32? AccountNo { get; set; }

        /// <summary>
        /// LegalName, FirstName and LastName keep the lengths used in AccountInquiryVM (72, 20 and
        /// 25). They carry no cIsAlphaNumericSpaceValidator here, so this class imposes no
        /// character check on them.
        /// </summary>
        [Display(Name = nameof(Utility.Standard.Resources.AppResources.lblLegalName), ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(72)]
        public string LegalName { get; set; }

        /// <summary>
        /// The limit comes from MaxLengthType.DbaName rather than a literal like the 55 used for
        /// DBA in AccountInquiryVM. The two screens agree only if that type resolves to the same
        /// length.
        /// </summary>
        [Display(Name = nameof(Utility.Standard.Resources.AppResources.lblDbaName), ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.DbaName)]
        public string DbaName { get; set; }

        [Display(Name = nameof(Utility.Standard.Resources.AppResources.lblFirstName), ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(20)]
        public string FirstName { get; set; }

        [Display(Name = nameof(Utility.Standard.Resources.AppResources.lblLastName), ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(25)]
        public string LastName { get; set; }

        public bool isDisplayGrid { get; set; }
    }
}
