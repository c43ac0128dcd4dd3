/*
 * Holds the form state for reprinting an audit invoice. It carries the account, TIN and fleet
 * identifiers, and three dropdowns that each pair a selected string with a list of SelectListItem
 * options. It also carries an auditor name and date, a start and end quarter and year, and
 * delivery details: delivery type, email, fax and printer. Labels come from AppResources keys
 * through Display attributes, and the c-prefixed attributes attach length, Numbers filter, mask
 * and range rules to the text inputs. The constructor is the only logic; every other member is a
 * plain property that a controller or view reads and writes.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Microsoft.AspNetCore.Mvc.Rendering;
using Utility.Core.Util;
using Resources = Utility.Standard.Resources;

namespace Utility.Core.Models.IFTAReprint
{
    /// <summary>
    /// ADA-13855 implementation
    /// Reprint > Audit Invoice
    /// </summary>
    public class ReprintAuditInvoiceVM : BaseViewModel
    {
        /// <summary>
        /// Pre-fills FleetNo with "1" only when the shared constant equals exactly "Y", which is an
        /// ordinal, case-sensitive comparison, so "y" leaves FleetNo null. Values assigned after
        /// construction, such as by model binding or an object initializer, replace this default.
        /// </summary>
        public ReprintAuditInvoiceVM()
        {
            if (Standard.Util.Constants.ONE_IFTA_FLEET_ONLY == "Y")
                FleetNo = "1";
        }

        /// <summary>
        /// All identifiers here are strings, so their length, digit and range rules come only from
        /// the attributes, not from the property type.
        /// </summary>
        [Display(Name = "lblAccountNo", ResourceType = typeof(Resources.AppResources))]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.AccountNo)]
        [cRange(cRangeAttribute.RangeType.AccountNo)]
        public string AccountNo { get; set; }
        [Display(Name = "lblTin", ResourceType = typeof(Resources.AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.TIN)]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        [cRange(cRangeAttribute.RangeType.TIN)]
        public string TIN { get; set; }
        /// <summary>
        /// When the single-fleet constant is "Y", this starts as "1". It still carries the
        /// fleet-number length and range rules, so a posted value replaces it and is checked like
        /// any other.
        /// </summary>
        [Display(Name = "lblFleetNo", ResourceType = typeof(Resources.AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.FleetNo)]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)] // 15786: Alpha Numeric issue
        [cRange(cRangeAttribute.RangeType.IfFleetNo)]
        public string FleetNo { get; set; }


        /// <summary>
        /// FuelType holds the chosen value and FuelTypeList the options. The list has no
        /// initializer and stays null until the caller fills it, and the same holds for the invoice
        /// type and delivery type lists below.
        /// </summary>
        [Display(Name = "lblFuelType", ResourceType = typeof(Resources.AppResources))]
        public string FuelType { get; set; }
        public List<SelectListItem> FuelTypeList { get; set; }

        [Display(Name = "lblInvoiceOrReportType", ResourceType = typeof(Resources.AppResources))]
        public string InvoiceType { get; set; }
        public List<SelectListItem> InvoiceTypeList { get; set; }

        [Display(Name = "lblElectronicDeliveryType", ResourceType = typeof(Resources.AppResources))]
        public string ElectronicDeliveryType { get; set; }
        public List<SelectListItem> ElectronicDeliveryTypeList { get; set; }
        [Display(Name = "lblAuditorName", ResourceType = typeof(Resources.AppResources))]
        public string AuditorName { get; set; }
        /// <summary>
        /// Kept as text rather than DateTime, so the stacked mask, mask-length, date-format and
        /// range attributes are what constrain it. Nothing in this class parses it.
        /// </summary>
        [Display(Name = "lblAuditDate", ResourceType = typeof(Resources.AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaskLengthValidator]
        [cIsDateInFormatValidator]
        [cRange(cRangeAttribute.RangeType.Date)]
        public string AuditDate { get; set; }
        
        /// <summary>
        /// StartQtr with StartYear and EndQtr with EndYear form the two ends of a span. Each
        /// quarter is limited to one character and the Quarter range type, and nothing here checks
        /// that the start precedes the end.
        /// </summary>
        [Display(Name = "lblStartQuarter", ResourceType = typeof(Resources.AppResources))]
        [cTextBoxMaxlength(1)]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        [cRange(cRangeAttribute.RangeType.Quarter)]
        public string StartQtr { get; set; }
        /// <summary>
        /// The year reuses the fleet expiration year range type with a four-character limit, as
        /// EndYear does.
        /// </summary>
        [Display(Name = "lblStartYear", ResourceType = typeof(Resources.AppResources))]
        [cTextBoxMaxlength(4)]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        [cRange(cRangeAttribute.RangeType.FleetExpirationYear)]
        public string StartYear { get; set; }
        [Display(Name = "lblEndQuarter", ResourceType = typeof(Resources.AppResources))]
        [cTextBoxMaxlength(1)]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        [cRange(cRangeAttribute.RangeType.Quarter)]
        public string EndQtr { get; set; }
        [Display(Name = "lblEndYear", ResourceType = typeof(Resources.AppResources))]
        [cTextBoxMaxlength(4)]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        [cRange(cRangeAttribute.RangeType.FleetExpirationYear)]
        public string EndYear { get; set; }
        /// <summary>
        /// There is no Display attribute, so a label built from this property falls back to the
        /// name EmailId, and only the 120-character limit applies.
        /// </summary>
        [cTextBoxMaxlength(120)]
        public string EmailId { get; set; }
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Fax)]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Fax)]
        [cTextBoxMaskLengthValidator]
        [Display(Name = "lblFaxNo", ResourceType = typeof(Resources.AppResources))]
        public string FaxNo { get; set; }
        /// <summary>
        /// Printer, UID and sender_button carry no attributes, so nothing here limits their length
        /// or content.
        /// </summary>
        public string Printer { get; set; }
        public string UID { get; set; }
        public string sender_button { get; set; }
        /// <summary>
        /// ShowResultGrid starts false and stays false until something sets it.
        /// </summary>
        public bool ShowResultGrid { get; set; }
    }
}
