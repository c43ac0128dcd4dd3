/*
 * Collects audit letter search criteria from a form and turns them into an AuditLetterSearchVo
 * through ToAuditLetterSearchVo, which copies each of the twenty criteria properties across one
 * for one. Account and fleet identifiers, fleet expiration, distance period dates, IRP
 * registration range, IFTA audit period, auditor and delivery contact fields move across
 * unchanged, with no trimming or checking during the conversion. Input rules sit in the
 * attributes: length limits, numeric filters, date masks with mask-length and format validators,
 * and ranges. The elecDevTypeList dictionary starts empty and is left out of the converted object.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Utility.Core.Util;
using Utility.Standard.Resources;
using Utility.Standard.Vo.AuditTracking;

namespace Utility.Core.Models.Audit
{
    public class AuditLetterSearch: BaseViewModel
    {
        /// <summary>
        /// Builds a new Vo on each call and copies values as they are, so empty strings stay empty
        /// and null numbers and dates stay null; calling it before binding yields a Vo of defaults.
        /// </summary>
        public AuditLetterSearchVo ToAuditLetterSearchVo()
        {
            AuditLetterSearchVo retSearchVo = new AuditLetterSearchVo();
            retSearchVo.AccountNo = this.AccountNo;
            retSearchVo.Auditor = this.Auditor;
            retSearchVo.DistanceFromDate = this.DistanceFromDate;
            retSearchVo.DistanceToDate = this.DistanceToDate;
            retSearchVo.ElecDevType =  this.ElecDevType;
             retSearchVo.Email =  this.Email;
            retSearchVo.Fax = this.Fax;
             retSearchVo.FleetExpCcYy =  this.FleetExpCcYy;
             retSearchVo.FleetExpMm =this.FleetExpMm;
            retSearchVo.FleetNo = this.FleetNo;
            // The from and to periods go across in separate date, month and year parts exactly as
            // entered; nothing here combines them or checks that from precedes to.
            retSearchVo.frmDate = this.frmDate;
             retSearchVo.frmMonth = this.frmMonth;
             retSearchVo.frmYear = this.frmYear;
             // The IFTA audit period is copied as DateTime? values, while every other date goes
             // across as text.
             retSearchVo.IftaAuditPrdFrmdt = this.IftaAuditPrdFrmdt;
            retSearchVo.IftaAuditPrdTodt = this.IftaAuditPrdTodt;
             retSearchVo.IrpRegYearFrom = this.IrpRegYearFrom;
            retSearchVo.IrpRegYearTo = this.IrpRegYearTo;
             retSearchVo.toDate = this.toDate;
            retSearchVo.toMonth = this.toMonth;
            retSearchVo.toYear = this.toYear;
            return retSearchVo;
         }

        #region Properties

        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.AccountNo)]
        [cRange(cRangeAttribute.RangeType.AccountNo)]
        [Display(ResourceType = typeof(AppResources), Name = "lblAccountNo")]
        public string AccountNo { get; set; }

        /// <summary>
        /// Kept as a string with a Numbers filter and range, unlike the Int16? FleetNo in
        /// AuditProcessSearchVM.
        /// </summary>
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.FleetNo)]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        [cRange(cRangeAttribute.RangeType.FleetNo)]
        [Display(ResourceType = typeof(AppResources), Name = "lblFleetNo")]
        public String FleetNo { get; set; }

        /// <summary>
        /// Nullable Int16, so an empty field leaves null; year and month are separate properties
        /// and reach the Vo separately.
        /// </summary>
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.FleetExpirationYear)]
        [cRange(cRangeAttribute.RangeType.FleetExpirationYear)]
        [Display(ResourceType = typeof(AppResources), Name = "lblFleetExpirationYear")]
        public Nullable<Int16> FleetExpCcYy { get; set; }

        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.FleetExpirationMonth)]
        [cRange(cRangeAttribute.RangeType.FleetExpirationMonth)]
        [Display(ResourceType = typeof(AppResources), Name = "lblFleetExpirationMonth")]
        public Nullable<Int16> FleetExpMm { get; set; }

        /// <summary>
        /// Distance period bounds stay strings, shaped by the date mask and checked by the
        /// mask-length and format validators; the Vo receives the text, not a parsed date.
        /// </summary>
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaskLengthValidator]
        [cIsDateInFormatValidator]
        [cRange(cRangeAttribute.RangeType.Date)]
        [Display(ResourceType = typeof(AppResources), Name = "lblIRPDistancePeriodFromDate")]
        public string DistanceFromDate { get; set; }

        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaskLengthValidator]
        [cIsDateInFormatValidator]
        [cRange(cRangeAttribute.RangeType.Date)]
        [Display(ResourceType = typeof(AppResources), Name = "lblIRPDistancePeriodToDate")]
        public string DistanceToDate { get; set; }

        /// <summary>
        /// Free-text auditor name capped at 55 characters with no character filter, matching
        /// AuditProcessSearchVM.
        /// </summary>
        [cTextBoxMaxlength(55)]
        [Display(ResourceType = typeof(AppResources), Name = "lblAuditor")]
        public String Auditor { get; set; }

        /// <summary>
        /// Selected electronic delivery type; elecDevTypeList below holds the choices as key/value
        /// pairs.
        /// </summary>
        [Display(ResourceType = typeof(AppResources), Name = "lblElectronicDeliveryType")]
        public string ElecDevType { get; set; }

        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Fax)]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Fax)]
        [cTextBoxMaskLengthValidator]
        [Display(ResourceType = typeof(AppResources), Name = "lblFaxNo")]
        public string Fax { get; set; }

        /// <summary>
        /// Email has only a length limit here, while Fax also carries a mask and a mask-length
        /// validator.
        /// </summary>
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Email)]
        [Display(ResourceType = typeof(AppResources), Name = "lblEmail")]
        public string Email { get; set; }

        /// <summary>
        /// A public field rather than a property, initialised empty so a view can enumerate it
        /// without a null check; ToAuditLetterSearchVo does not copy it.
        /// </summary>
        public Dictionary<string, string> elecDevTypeList = new Dictionary<string, string>();

        /// <summary>
        /// The year bounds reuse the fleet expiration year length and range rules but are strings
        /// without a Numbers filter.
        /// </summary>
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.FleetExpirationYear)]
        [Display(ResourceType = typeof(AppResources), Name = "lblDistancePeriodFrmYr")]
        [cRange(cRangeAttribute.RangeType.FleetExpirationYear)]
        public string frmYear { get; set; }

        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.FleetExpirationYear)]
        [cRange(cRangeAttribute.RangeType.FleetExpirationYear)]
        [Display(ResourceType = typeof(AppResources), Name = "lblDistancePeriodToYr")]
        public string toYear { get; set; }

        /// <summary>
        /// frmDate through toMonth share the fleet-expiration-month length limit and have no filter
        /// or range, so any characters up to that length are accepted.
        /// </summary>
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.FleetExpirationMonth)]
        public string frmDate { get; set; }

        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.FleetExpirationMonth)]
        public string toDate { get; set; }

        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.FleetExpirationMonth)]
        public string frmMonth { get; set; }

        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.FleetExpirationMonth)]
        public string toMonth { get; set; }

        /// <summary>
        /// Named as registration years but masked and validated as full dates, and kept as strings.
        /// </summary>
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cRange(cRangeAttribute.RangeType.Date)]
        [cTextBoxMaskLengthValidator]
        [cIsDateInFormatValidator]
        [Display(ResourceType = typeof(AppResources), Name = "lblIrpRegYrFrm")]
        public string IrpRegYearFrom { get; set; }

        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cRange(cRangeAttribute.RangeType.Date)]
        [cTextBoxMaskLengthValidator]
        [cIsDateInFormatValidator]
        [Display(ResourceType = typeof(AppResources), Name = "lblIrpRegYrTo")]
        public string IrpRegYearTo { get; set; }

        /// <summary>
        /// Typed DateTime?, so an unbound value is null, yet it carries the same mask and date
        /// validators as the string dates above.
        /// </summary>
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cRange(cRangeAttribute.RangeType.Date)]
        [cTextBoxMaskLengthValidator]
        [cIsDateInFormatValidator]
        [Display(ResourceType = typeof(AppResources), Name = "lblIftaAuditPrdFrmdt")]
        public DateTime? IftaAuditPrdFrmdt { get; set; }

        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cRange(cRangeAttribute.RangeType.Date)]
        [cTextBoxMaskLengthValidator]
        [cIsDateInFormatValidator]
        [Display(ResourceType = typeof(AppResources), Name = "lblIftaAuditPrdTodt")]
        public DateTime? IftaAuditPrdTodt { get; set; }

        #endregion
    }
}
