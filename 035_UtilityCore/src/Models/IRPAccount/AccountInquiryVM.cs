/*
 * Carries the search inputs and results of an IRP account inquiry: identification fields with
 * display labels and declared input constraints, the matching client list, flags for which result
 * view to show, and tree-view data. The attributes only declare rules, and this class holds no
 * logic.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Utility.Core.Util;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Resources;
using static Utility.Core.Util.cBaseTextboxFilterAttribute;
using static Utility.Core.Util.cRangeAttribute;
using static Utility.Core.Util.cTextBoxMaskAttribute;
using static Utility.Core.Util.cTextBoxMaxlengthAttribute;

namespace Utility.Core.Models.IRPAccount
{
    public class AccountInquiryVM : BaseViewModel
    {
        //Account Info
        [Display(Name = nameof(Utility.Standard.Resources.AppResources.lblBN), ResourceType = typeof(AppResources))]

        [cTextBoxMaxlength(9)]
        [cTextboxFilter(FilterType.Numbers)]
        public string TIN { get; set; }

        /// <summary>
        /// Like TIN above, this is kept as a string under a nine-character limit. A value such as
        /// 012345678 therefore keeps its leading zero, where an int property would bind it as
        /// 12345678.
        /// </summary>
        [Display(Name = nameof(Utility.Standard.Resources.AppResources.lblParentRin), ResourceType = typeof(AppResources))]

        [cTextBoxMaxlength(9)]
        [cTextboxFilter(FilterType.Numbers)]
        public string ParentRin { get; set; }

        /// <summary>
        /// The nullable Int32 lets an empty box bind to null. Nine digits top out at 999,999,999,
        /// below Int32.MaxValue of 2,147,483,647, so any input within the length limit fits; the
        /// same holds for AccountNo below.
        /// </summary>
        [Display(Name = nameof(Utility.Standard.Resources.AppResources.lblUSDotNo), ResourceType = typeof(AppResources))]

        [cTextBoxMaxlength(9)]
        [cTextboxFilter(FilterType.Numbers)]
        public Int32? USDOTNo { get; set; }

        [Display(Name = nameof(Utility.Standard.Resources.AppResources.lblAccountNo), ResourceType = typeof(AppResources))]

        [cTextBoxMaxlength(9)]
        [cTextboxFilter(FilterType.Numbers)]
        [cRange(RangeType.AccountNo)]
        public int? AccountNo { get; set; }

        /// <summary>
        /// Unlike DBA below, the three name fields also carry cIsAlphaNumericSpaceValidator. Their
        /// limits differ per field: 72 for the legal name, 20 for the first name, 25 for the last
        /// name, and 55 for DBA.
        /// </summary>
        [Display(Name = nameof(Utility.Standard.Resources.AppResources.lblLegalName), ResourceType = typeof(AppResources))]

        [cTextBoxMaxlength(72)]
        [cIsAlphaNumericSpaceValidator]
        public string CustomerName { get; set; }

        [Display(Name = nameof(Utility.Standard.Resources.AppResources.lblFirstName), ResourceType = typeof(AppResources))]

        [cTextBoxMaxlength(20)]
        [cIsAlphaNumericSpaceValidator]
        public string FirstName { get; set; }

        [Display(Name = nameof(Utility.Standard.Resources.AppResources.lblLastName), ResourceType = typeof(AppResources))]

        [cTextBoxMaxlength(25)]
        [cIsAlphaNumericSpaceValidator]
        public string LastName { get; set; }

        [Display(Name = nameof(Utility.Standard.Resources.AppResources.lblDbaName), ResourceType = typeof(AppResources))]

        [cTextBoxMaxlength(55)]
        public string DBA { get; set; }

        /// <summary>
        /// Null until a search fills it. isDisplayFlGrid and isOneRecord are separate flags, so
        /// nothing here keeps them consistent with the list's count.
        /// </summary>
        public List<EntClientDto> AccountList { get; set; }

        public bool isDisplayFlGrid { get; set; }
        public bool isOneRecord { get; set; }

        public string ValueForTree { get; set; }

        public System.Collections.Generic.IEnumerable<Utility.Standard.Vo.TreeViewNode> TreeView { get; set; }

    }
}
