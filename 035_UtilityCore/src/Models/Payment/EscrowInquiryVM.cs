/*
 * View model for an escrow inquiry screen. The nullable search fields bind from the form, and each
 * gets its label from AppResources and its limits from the project's length, filter and range
 * attributes. The dropdown option lists start empty. Results sit in two public fields, one holding
 * EscrowDepositVM rows and one holding MvCustCrEscrowDto records, next to a TreeViewNode sequence.
 */
using Microsoft.AspNetCore.Mvc.Rendering;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Utility.Core.Util;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Resources;
using Utility.Standard.Vo;

namespace Utility.Core.Models.Payment
{
    public class EscrowInquiryVM : BaseViewModel
    {
        [Display(Name = "lblAccountNo", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlengthAttribute(cTextBoxMaxlengthAttribute.MaxLengthType.AccountNo)]
        [cTextboxFilterAttribute(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cRangeAttribute(cRangeAttribute.RangeType.AccountNo)]
        public int? AccountNo { get; set; }
        public string ApplicationType { get; set; }

        [Display(Name = "lblDepositAmt", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlengthAttribute(cTextBoxMaxlengthAttribute.MaxLengthType.Amount)]
        [cTextboxFilterAttribute(cBaseTextboxFilterAttribute.FilterType.DecimalNumbers)]
        public decimal? DepositAmt { get; set; }

        [cTextBoxMaxlengthAttribute(cTextBoxMaxlengthAttribute.MaxLengthType.LegalName)]
        public string LegalName { get; set; }

        [cTextBoxMaxlengthAttribute(cTextBoxMaxlengthAttribute.MaxLengthType.DbaName)]
        public string DBAName { get; set; }

        [Display(Name = "lblUSDotNo", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlengthAttribute(cTextBoxMaxlengthAttribute.MaxLengthType.UsdotNo)]
        [cTextboxFilterAttribute(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cRangeAttribute(cRangeAttribute.RangeType.UsdotNo)]
        public int? USDOTNo { get; set; }

        [Display(Name = "lblTin", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlengthAttribute(cTextBoxMaxlengthAttribute.MaxLengthType.TIN)]
        [cTextboxFilterAttribute(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cRangeAttribute(cRangeAttribute.RangeType.TIN)]
        public int? Tin { get; set; }

        List<SelectListItem> applicationList = new List<SelectListItem>();
        public List<SelectListItem> ApplicationList { get { return applicationList; } set { applicationList = value; } }

        /// <summary>
        /// This has no initializer, so it is null until assigned and must be checked before it is
        /// enumerated.
        /// </summary>
        public IEnumerable<TreeViewNode> TreeView { get; set; }


        public bool isDisplayGrid { get; set; }


        public string EscrowType { get; set; }
        List<SelectListItem> escrowTypeList = new List<SelectListItem>();
        public List<SelectListItem> EscrowTypeList { get { return escrowTypeList; } set { escrowTypeList = value; } }
        /// <summary>
        /// This is a public field, not a property. ASP.NET Core model binding sets properties only,
        /// so this list is filled in code rather than from a posted form. It starts empty.
        /// </summary>
        public List<EscrowDepositVM> list = new List<EscrowDepositVM>();

        /// <summary>
        /// The business number reuses the TIN length and range types, the same as Tin above.
        /// </summary>
        [Display(Name = "lblClientBusinessNo", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlengthAttribute(cTextBoxMaxlengthAttribute.MaxLengthType.TIN)]
        [cTextboxFilterAttribute(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cRangeAttribute(cRangeAttribute.RangeType.TIN)]
        public int? BN { get; set; }

        /// <summary>
        /// This is a string with a literal maximum length of 9, so leading zeros survive binding.
        /// </summary>
        [Display(Name = "lblParentRin", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlengthAttribute(9)]
        [cRangeAttribute(cRangeAttribute.RangeType.ParentRin)]
        [cTextboxFilterAttribute(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        public string ParentRin { get; set; }

        [Display(Name = "lblNscNumber", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlengthAttribute(cTextBoxMaxlengthAttribute.MaxLengthType.NscNumber)]
        public string NscNumber { get; set; }

        /// <summary>
        /// This is also a field that starts empty and is not bound from a posted form.
        /// </summary>
        public List<MvCustCrEscrowDto> MvCustCrEscrowDtos = new List<MvCustCrEscrowDto>();


    }
}
