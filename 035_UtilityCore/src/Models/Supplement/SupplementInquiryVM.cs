/*
 * Carries the search fields of a supplement inquiry between an MVC form and a SupplementInquiryVo.
 * The second constructor builds the model from a Vo, and ToSupplementInquiryVo builds a new Vo
 * from the model. Both copy the scalar fields one by one and convert the dropdown lists between
 * SelectListItem and the Vo's list item type through the Utility.Core.Extensions helpers. The
 * numeric search keys are nullable, so a field left blank binds as null rather than zero.
 */
using Microsoft.AspNetCore.Mvc.Rendering;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using Utility.Core.Extensions;
using Utility.Core.Models.Supplement;
using Utility.Core.Util;
using Utility.Standard.Resources;
using Utility.Standard.Vo;
using Utility.Standard.Vo.IRP;

namespace Utility.Core.Models.Supplement
{
    public class SupplementInquiryVM : BaseViewModel
    {
        /// <summary>
        /// MVC model binding needs this public parameterless constructor to create the model before
        /// it fills in the posted fields. Every property starts at its default: null for the
        /// nullable numbers, strings and lists, and false for the flags.
        /// </summary>
        public SupplementInquiryVM()
        {
            
        }
        /// <summary>
        /// Copies each field across one to one. SupplementType and SupplementTypeList are not read
        /// here, so on a model built this way they stay null. ToSupplementInquiryVo does write them
        /// out, so any value a caller puts in them afterwards reaches the Vo.
        /// </summary>
        public SupplementInquiryVM(SupplementInquiryVo supplementInquiryVo)
        {
            this.AccountNO = supplementInquiryVo.AccountNO;
            this.FleetNo = supplementInquiryVo.FleetNo;
            this.FleetExpiryYear = supplementInquiryVo.FleetExpiryYear;
            this.FleetExpiryMonth = supplementInquiryVo.FleetExpiryMonth;
            this.USDOTNo = supplementInquiryVo.USDOTNo;
            this.Tin = supplementInquiryVo.Tin;
            this.invoiceNbr = supplementInquiryVo.invoiceNbr;
            this.SupplementNo = supplementInquiryVo.SupplementNo;
            this.cmvFleetTypeListItems = supplementInquiryVo.cmvFleetTypeListItems.ToSelectListItems();
            this.cmvFleetType = supplementInquiryVo.cmvFleetType;
            // The status list is null-checked before ToList(), because LINQ's ToList throws on a
            // null source. A null list on the Vo therefore stays null on the model.
            this.SupplementStatusListItems = supplementInquiryVo.SupplementStatusListItems != null ? supplementInquiryVo.SupplementStatusListItems.ToList().ToSelectListItems() : null;
            this.SupplementStatus = supplementInquiryVo.SupplementStatus;
            this.isOneRecord = supplementInquiryVo.isOneRecord;
            this.ValueForTree = supplementInquiryVo.ValueForTree;
            this.isDisplayGrid = supplementInquiryVo.isDisplayGrid;
            this.LegalName = supplementInquiryVo.LegalName;
            this.CVOR = supplementInquiryVo.CVOR;
        }

        /// <summary>
        /// Builds a fresh Vo on each call, so changing the returned object does not touch this
        /// model's scalar fields. It covers the same fields as the constructor, plus SupplementType
        /// and SupplementTypeList.
        /// </summary>
        public SupplementInquiryVo ToSupplementInquiryVo()
        {
            SupplementInquiryVo supplementInquiryVo = new SupplementInquiryVo();
            supplementInquiryVo.AccountNO = this.AccountNO;
            supplementInquiryVo.FleetNo = this.FleetNo;
            supplementInquiryVo.FleetExpiryYear = this.FleetExpiryYear;
            supplementInquiryVo.FleetExpiryMonth = this.FleetExpiryMonth;
            supplementInquiryVo.USDOTNo = this.USDOTNo;
            supplementInquiryVo.Tin = this.Tin;
            supplementInquiryVo.invoiceNbr = this.invoiceNbr;
            supplementInquiryVo.SupplementNo = this.SupplementNo;
            supplementInquiryVo.cmvFleetTypeListItems = this.cmvFleetTypeListItems.ToSelectListItemVos();
            supplementInquiryVo.cmvFleetType = this.cmvFleetType;
            // The status list and the supplement type list get the same null guard as in the
            // constructor, so a null list maps to null instead of throwing in ToList().
            supplementInquiryVo.SupplementStatusListItems = this.SupplementStatusListItems != null ? this.SupplementStatusListItems.ToList().ToSelectListItemVos() : null;
            supplementInquiryVo.SupplementStatus = this.SupplementStatus;
            supplementInquiryVo.isOneRecord = this.isOneRecord;
            supplementInquiryVo.ValueForTree = this.ValueForTree;
            supplementInquiryVo.isDisplayGrid = this.isDisplayGrid;
            supplementInquiryVo.LegalName = this.LegalName;
            supplementInquiryVo.SupplementType = this.SupplementType;
            supplementInquiryVo.SupplementTypeList = this.SupplementTypeList != null ? this.SupplementTypeList.ToList().ToSelectListItemVos() : null;
            supplementInquiryVo.CVOR = this.CVOR;
            return supplementInquiryVo;
        }

        //ISSUE-437-->Fleet Molity - Make all Numeric Textboxes All Number
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.AccountNo)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cRange(cRangeAttribute.RangeType.AccountNo)]
        [Display(Name = "lblAccountNo", ResourceType = typeof(AppResources))]
        public Int32? AccountNO { get; set; }

        /// <summary>
        /// The {0:000} format string pads to three digits, so a fleet number of 7 renders as 007
        /// and 123 stays 123. Int16? caps the bound value at 32767.
        /// </summary>
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.FleetNo)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cRange(cRangeAttribute.RangeType.FleetNo)]
        //IRPU-2267 Page 8
        [Display(Name = "lblFleetNo", ResourceType = typeof(AppResources))]
        [cDisplayFormat(DataFormatString = "{0:000}")]
        public Int16? FleetNo { get; set; }

        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.FleetExpirationYear)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cRange(cRangeAttribute.RangeType.FleetExpirationYear)]
        [Display(Name = "lblFleetExpirationYear", ResourceType = typeof(AppResources))]
        public Int16? FleetExpiryYear { get; set; }

        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.FleetExpirationMonth)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cRange(cRangeAttribute.RangeType.FleetExpirationMonth)]
        [Display(Name = "lblFleetExpirationMonth", ResourceType = typeof(AppResources))]
        public Int16? FleetExpiryMonth { get; set; }

        /// <summary>
        /// If the text is held to nine digits, it always fits Int32?, whose maximum of
        /// 2,147,483,647 has ten digits. The same holds for Tin and CVOR, which use the same limit.
        /// </summary>
        [cTextBoxMaxlength(9)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cRange(cRangeAttribute.RangeType.UsdotNo)]
        [Display(Name = "lblUSDotNo", ResourceType = typeof(AppResources))]
        public Int32? USDOTNo { get; set; }

        [cTextBoxMaxlength(9)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cRange(cRangeAttribute.RangeType.TIN)]
        [Display(Name = "lblTin", ResourceType = typeof(AppResources))]
        public Int32? Tin { get; set; }


        /// <summary>
        /// Unlike AccountNO, FleetNo and the expiry fields, invoiceNbr and SupplementNo carry no
        /// cRange attribute. SupplementNo binds to Int16?, so a value above 32767 cannot bind.
        /// </summary>
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.InvoiceNo)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [Display(Name = "lblInvoiceNo", ResourceType = typeof(AppResources))]
        public Int32? invoiceNbr { get; set; }

        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.SupplementNo)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [Display(Name = "lblSupplementNo", ResourceType = typeof(AppResources))]
        public Int16? SupplementNo { get; set; }

        [Display(Name = "lblLegalName", ResourceType = typeof(AppResources))]
        public String LegalName { get; set; }

        //Changed According to the CQ-316
        public List<SelectListItem> cmvFleetTypeListItems { get; set; }
        /// <summary>
        /// cmvFleetType is a plain string kept apart from cmvFleetTypeListItems. Both mappings copy
        /// each one on its own, and nothing here ties the string to an entry of the list.
        /// </summary>
        public String cmvFleetType { get; set; }

        public System.Collections.Generic.IList<SelectListItem> SupplementStatusListItems { get; set; }
        public string SupplementStatus { get; set; }
        /// <summary>
        /// isOneRecord, ValueForTree and isDisplayGrid are only copied to and from the Vo; no code
        /// in this class reads them.
        /// </summary>
        public bool isOneRecord { get; set; }
        public string ValueForTree { get; set; }

        //IRPS0003
        public String SupplementType { get; set; }
        public List<SelectListItem> SupplementTypeList { get; set; }
        public bool isDisplayGrid { get; set; }

        [cTextBoxMaxlength(9)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [Display(Name = "lblcvor", ResourceType = typeof(AppResources))]
        public Int32? CVOR { get; set; }

    }
}
