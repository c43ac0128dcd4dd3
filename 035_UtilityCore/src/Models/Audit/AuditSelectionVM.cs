using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using Microsoft.AspNetCore.Mvc.Rendering;
using Utility.Core.Util;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Resources;

namespace Utility.Core.Models.Audit
{
    #region AuditSelectionVM
    /// <summary>
    /// Search criteria and result state for the audit sample selection page. Numeric inputs are
    /// nullable so a blank textbox binds as null instead of zero or a model state error, and null
    /// reads as "not entered". FromQtr, FromYear, ToQtr, ToYear, LowMpg and HighMpg are strings, so
    /// they are not parsed to numbers during binding and any range check on them must be done by
    /// the code that uses them.
    /// </summary>
    public class AuditSelectionVM : BaseViewModel
    {
        /// <summary>
        /// Gets or sets the fleet exp year.
        /// </summary>
        /// <value>
        /// The fleet exp year.
        /// </value>
        [cTextBoxMaxlength(4)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cRange(cRangeAttribute.RangeType.FleetExpirationYear)]
        [Display(Name = "lblFleetExpirationYear", ResourceType = typeof(AppResources))]
        public int? FleetExpYear { get; set; }


        /// <summary>
        /// The fleet expiration month is checked against the FleetExpirationMonth range, so a value
        /// such as 13 fails validation while null passes. AuditYear reuses the FleetExpirationYear
        /// range, so a change to that range moves the allowed audit years as well.
        /// </summary>
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.FleetExpirationMonth)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cRange(cRangeAttribute.RangeType.FleetExpirationMonth)]
        [Display(Name = "lblFleetExpirationMonth", ResourceType = typeof(AppResources))]
        public int? FltExpMm { get; set; }

        /// <summary>
        /// Gets or sets the audit year.
        /// </summary>
        /// <value>
        /// The audit year.
        /// </value>
        [cTextBoxMaxlength(4)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cRange(cRangeAttribute.RangeType.FleetExpirationYear)]
        public int? AuditYear { get; set; }

        /// <summary>
        /// Gets or sets the audit year duration.
        /// </summary>
        /// <value>
        /// The audit year duration.
        /// </value>
        [cTextBoxMaxlength(2)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        public int? AuditYearDuration { get; set; }

        /// <summary>
        /// Gets or sets the county code.
        /// </summary>
        /// <value>
        /// The county code.
        /// </value>
        public string CountyCd { get; set; }

        /// <summary>
        /// Gets or sets the application.
        /// </summary>
        /// <value>
        /// The application.
        /// </value>
        public string Application { get; set; }

        /// <summary>
        /// Gets or sets the fuel type.
        /// </summary>
        /// <value>
        /// The fuel type.
        /// </value>
        [Display(Name = "lblFuelType", ResourceType = typeof(AppResources))]
        public string FuelType { get; set; }

        /// <summary>
        /// Gets or sets the fuel type list.
        /// </summary>
        /// <value>
        /// The fuel type list.
        /// </value>
        public List<SelectListItem> FuelTypeList { get; set; }

        /// <summary>
        /// Gets or sets from qtr.
        /// </summary>
        /// <value>
        /// From qtr.
        /// </value>
        [Display(Name = "lblFromQtr", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(1)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        public string FromQtr { get; set; }

        /// <summary>
        /// Gets or sets from year.
        /// </summary>
        /// <value>
        /// From year.
        /// </value>
        [Display(Name = "lblFromYear", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(4)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        public string FromYear { get; set; }

        /// <summary>
        /// Gets or sets to qtr.
        /// </summary>
        /// <value>
        /// To qtr.
        /// </value>
        [Display(Name = "lblToQtr", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(1)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        public string ToQtr { get; set; }

        /// <summary>
        /// Gets or sets the low MPG.
        /// </summary>
        /// <value>
        /// The low MPG.
        /// </value>
        [Display(Name = "lblLowMPG", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(9)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.DecimalNumbers)]
        public string LowMpg { get; set; }

        /// <summary>
        /// Gets or sets the high MPG.
        /// </summary>
        /// <value>
        /// The high MPG.
        /// </value>
        [Display(Name = "lblHighMPG", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(9)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.DecimalNumbers)]
        public string HighMpg { get; set; }

        /// <summary>
        /// Gets or sets to year.
        /// </summary>
        /// <value>
        /// To year.
        /// </value>
        [Display(Name = "lblToYear", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(4)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        public string ToYear { get; set; }

        /// <summary>
        /// Gets or sets the name of the sample.
        /// </summary>
        /// <value>
        /// The name of the sample.
        /// </value>
        [cTextBoxMaxlength(55)]
        public string SampleName { get; set; }

        /// <summary>
        /// Gets or sets the name of the auditor.
        /// </summary>
        /// <value>
        /// The name of the auditor.
        /// </value>
        [cTextBoxMaxlength(55)]
        public string AuditorName { get; set; }

        /// <summary>
        /// Gets or sets the large threshold.
        /// </summary>
        /// <value>
        /// The large threshold.
        /// </value>
        [cTextBoxMaxlength(9)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        public long? LargeThreshold { get; set; }

        /// <summary>
        /// Gets or sets the small threshold.
        /// </summary>
        /// <value>
        /// The small threshold.
        /// </value>
        [cTextBoxMaxlength(9)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        public long? SmallThreshold { get; set; }

        /// <summary>
        /// This property is used to store currenlty open selection folder index in UI, and it will be reloaded to same swection folder after posting to server side.
        /// </summary>
        public int SelectionPageNo { get; set; }

        /// <summary>
        /// Gets or sets the sample percentage.
        /// </summary>
        /// <value>
        /// The sample percentage.
        /// </value>
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        public int? SamplePercentage { get; set; }

        /// <summary>
        /// Gets or sets the type of the sampling.
        /// </summary>
        /// <value>
        /// The type of the sampling.
        /// </value>
        public string SamplingType { get; set; }

        /// <summary>
        /// Gets or sets the sample identifier.
        /// </summary>
        /// <value>
        /// The sample identifier.
        /// </value>
        [cTextBoxMaxlength(9)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        public int? SampleId { get; set; }

        /// <summary>
        /// Gets or sets the countycode list.
        /// </summary>
        /// <value>
        /// The countycode list.
        /// </value>
        public List<SelectListItem> CountycodeList { get; set; }

        /// <summary>
        /// Gets or sets the sampling type list.
        /// </summary>
        /// <value>
        /// The sampling type list.
        /// </value>
        public List<SelectListItem> SamplingTypeList { get; set; }

        /// <summary>
        /// Gets or sets the account no.
        /// </summary>
        /// <value>
        /// The account no.
        /// </value>
        [cTextBoxMaxlength(9)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        public int? AccountNo { get; set; }

        /// <summary>
        /// Gets or sets the large account.
        /// </summary>
        /// <value>
        /// The large account.
        /// </value>
        [cTextBoxMaxlength(9)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        public int? LargeAccount { get; set; }

        /// <summary>
        /// Gets or sets the small account.
        /// </summary>
        /// <value>
        /// The small account.
        /// </value>
        [cTextBoxMaxlength(9)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        public int? smallAccount { get; set; }

        /// <summary>
        /// Gets or sets the medium account.
        /// </summary>
        /// <value>
        /// The medium account.
        /// </value>
        [cTextBoxMaxlength(9)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        public int? MediumAccount { get; set; }

        /// <summary>
        /// Gets or sets the criteria dto.
        /// </summary>
        /// <value>
        /// The criteria dto.
        /// </value>
        public List<AuditSelectionCriteriaVM> criteriaSelectionDto { get; set; }

        /// <summary>
        /// Gets or sets the select edc.
        /// </summary>
        /// <value>
        /// The select edc.
        /// </value>
        public string selectEDC { get; set; }

        /// <summary>
        /// Gets or sets the edc.
        /// </summary>
        /// <value>
        /// The edc.
        /// </value>
        public List<SelectListItem> EDC { get; set; }

        /// <summary>
        /// Gets or sets the fax.
        /// </summary>
        /// <value>
        /// The fax.
        /// </value>
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Fax)]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Fax)]
        [cTextBoxMaskLengthValidator]
        [Display(Name = "lblFaxNo", ResourceType = typeof(AppResources))]
        public string Fax { get; set; }

        /// <summary>
        /// Gets or sets the email.
        /// </summary>
        /// <value>
        /// The email.
        /// </value>
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Email)]
        [Display(Name = "lblEmail", ResourceType = typeof(AppResources))]
        public string Email { get; set; }

        /// <summary>
        /// Gets or sets the prinnter.
        /// </summary>
        /// <value>
        /// The prinnter.
        /// </value>
        public string Prinnter { get; set; }

        /// <summary>
        /// Gets or sets the name of the printer list.
        /// </summary>
        /// <value>
        /// The name of the printer list.
        /// </value>
        public List<SelectListItem> PrinterList { get; set; }

        /// <summary>
        /// Gets or sets the fleetlist.
        /// </summary>
        /// <value>
        /// The fleetlist.
        /// </value>
        public List<Standard.Dto.IRP.FleetDto> Fleetlist { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is display grid.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is display grid; otherwise, <c>false</c>.
        /// </value>
        public bool isDisplayGrid { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is display log report grid.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is display log report grid; otherwise, <c>false</c>.
        /// </value>
        public bool isDisplayLogReportGrid { get; set; }

        /// <summary>
        /// Gets or sets the previous button.
        /// </summary>
        /// <value>
        /// The previous button.
        /// </value>
        public string PrevButton { get; set; }

        /// <summary>
        /// Gets or sets the run date.
        /// </summary>
        /// <value>
        /// The run date.
        /// </value>
        [Display(Name = "lblRunDate", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaskLengthValidator]
        [cIsDateInFormatValidator]
        [cRange(cRangeAttribute.RangeType.Date)]
        public string RunDate { get; set; }

    }
    #endregion

    /// <summary>
    /// AuditSelectionCriteriaVM
    /// </summary>
    public class AuditSelectionCriteriaVM
    {
        /// <summary>
        /// Gets or sets the criteria identifier.
        /// </summary>
        /// <value>
        /// The criteria identifier.
        /// </value>
        public int CriteriaId { get; set; }

        /// <summary>
        /// Gets or sets the description.
        /// </summary>
        /// <value>
        /// The description.
        /// </value>
        public string Description { get; set; }

        /// <summary>
        /// Gets or sets the weightage.
        /// </summary>
        /// <value>
        /// The weightage.
        /// </value>
        [cTextBoxMaxlength(9)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.DecimalNumbers)]
        public decimal Weightage { get; set; }

        #region Constructor

        /// <summary>
        /// The parameterless constructor lets model binding rebuild the criteria rows from a posted
        /// form, since the binder cannot supply a dto.
        /// </summary>
        public AuditSelectionCriteriaVM() { }
        /// <summary>
        /// Only the identifier and description are copied from the dto. Weightage starts at zero,
        /// so the page must fill it in, and a dto that was never given a weight cannot be told
        /// apart from one weighted zero. Passing a null dto throws when CriteriaId is read.
        /// </summary>
        public AuditSelectionCriteriaVM(McsAuditSelectionCriteriaDto dto)
        {
            // CriteriaId has to survive the round trip to the browser, because it is the only
            // field that ties an edited weight back to its criterion.
            CriteriaId = dto.CriteriaId;
            // Description is display text. A different description does not identify a different
            // criterion.
            Description = dto.Description;

        }
        #endregion
    }
}
