/*
 * View model for an ad hoc GIS query on routing data. It carries search filters (road, county and
 * district names, and permit travel and issue date ranges) plus load dimensions split into feet
 * and inch parts, and a weight. It also holds report and electronic delivery choices with their
 * option lists, an email address, a jurisdiction choice and a NavigationBarVM. Every scalar
 * property is a string, so binding stores posted text as entered and the attached attributes are
 * the only declared rules. Parsing numbers and dates is left to whatever reads the model.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Web;
using Microsoft.AspNetCore.Mvc.Rendering;
using Utility.Core.Util;
using Utility.Standard.Resources;
using Utility.Standard.Util;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto;
using Utility.Standard.Dto.OO;

namespace Utility.Core.Models.Routing
{
    public class GisAdhocQueryVM : RoutingBaseViewModel
    {
        #region variables declaration
        #region OD_District
        /// <summary>
        /// HighwayName is labelled with the lblRoadName resource key, so its caption comes from
        /// that entry and not from the property name.
        /// </summary>
        [Display(Name = "lblRoadName", ResourceType = typeof(AppResources))]
        public string HighwayName { get; set; }
        #endregion

        #region County
        [Display(Name = "lblCountyName", ResourceType = typeof(AppResources))]
        public string CountyName { get; set; }
        #endregion

        #region District
        [Display(Name = "lbldist", ResourceType = typeof(AppResources))]
        public string DistrictName { get; set; }
        #endregion

        #region Search_Section        
        /// <summary>
        /// The dates are strings, so an empty filter stays empty or null rather than becoming a
        /// default date. Nothing here checks that a from-date precedes its to-date.
        /// </summary>
        [Display(Name = "lblFromPermitTravelDate", ResourceType = typeof(AppResources))]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cRange(cRangeAttribute.RangeType.Date)]
        [cTextBoxMaskLengthValidator()]
        [cIsDateInFormatValidator()]
        public string FromPermitTravelDate { get; set; }

        [Display(Name = "lblToPermitTravelDate", ResourceType = typeof(AppResources))]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cRange(cRangeAttribute.RangeType.Date)]
        [cTextBoxMaskLengthValidator()]
        [cIsDateInFormatValidator()]
        public string ToPermitTravelDate { get; set; }

        [Display(Name = "lblIssuedFromDate", ResourceType = typeof(AppResources))]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cRange(cRangeAttribute.RangeType.Date)]
        [cTextBoxMaskLengthValidator()]
        [cIsDateInFormatValidator()]
        public string IssuedFromDate { get; set; }

        [Display(Name = "lblIssuedToDate", ResourceType = typeof(AppResources))]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cRange(cRangeAttribute.RangeType.Date)]
        [cTextBoxMaskLengthValidator()]
        [cIsDateInFormatValidator()]
        public string IssuedToDate { get; set; }
        #endregion

        #region Load_Specifications        
        /// <summary>
        /// Each dimension is split into a feet string and an inch string. The feet parts use the
        /// FleetNo length and range types, and the inch parts use the Inch types. For example, a
        /// height entered as 13 and 6 lands in OverallHeightFt and OverallHeightInch separately,
        /// and any combining is up to the reader.
        /// </summary>
        [Display(Name = "lblOverallHeightFt", ResourceType = typeof(AppResources))]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.FleetNo)]
        [cRange(cRangeAttribute.RangeType.FleetNo)]
        public string OverallHeightFt { get; set; }

        [Display(Name = "lblOverallHight", ResourceType = typeof(AppResources))]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Inch)]
        [cRange(cRangeAttribute.RangeType.Inch)]
        public string OverallHeightInch
        {
            get;
            set;
        }

        [Display(Name = "lblOverallWidthFt", ResourceType = typeof(AppResources))]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.FleetNo)]
        [cRange(cRangeAttribute.RangeType.FleetNo)]
        public string OverallWidthFt { get; set; }

        [Display(Name = "lblOverallWidth", ResourceType = typeof(AppResources))]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Inch)]
        [cRange(cRangeAttribute.RangeType.Inch)]
        public string OverallWidthInch
        {
            get;
            set;
        }

        [Display(Name = "lblOverLengthFt", ResourceType = typeof(AppResources))]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.FleetNo)]
        [cRange(cRangeAttribute.RangeType.FleetNo)]
        public string OverallLengthFt { get; set; }

        [Display(Name = "lblOverallLength", ResourceType = typeof(AppResources))]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Inch)]
        [cRange(cRangeAttribute.RangeType.Inch)]
        public string OverallLengthInch
        {
            get;
            set;
        }

        /// <summary>
        /// OverallWeight has a numbers filter and a length limit but, unlike the dimensions, no
        /// cRange attribute.
        /// </summary>
        [Display(Name = "lblOverallWeight", ResourceType = typeof(AppResources))]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.RequestedWeight)]
        public string OverallWeight
        {
            get;
            set;
        }

        /// <summary>
        /// ReportTypeList, ElecDelTypeList and JurList have no initialiser, so they are null until
        /// assigned.
        /// </summary>
        public List<SelectListItem> ReportTypeList { get; set; }

        [Display(Name = "lblReportType", ResourceType = typeof(AppResources))]
        public string ReportType { get; set; }

        public List<SelectListItem> ElecDelTypeList { get; set; }

        [Display(Name = "lblElectronicDeliveryType", ResourceType = typeof(AppResources))]
        public string ElecDelType { get; set; }

        public string ErrorMessage { get; set; }
        #endregion

        #region GIS Fields
        /// <summary>
        /// sender_button and isSearchFromMap are strings, so isSearchFromMap keeps whatever text is
        /// posted and must be compared as text, not tested as a bool.
        /// </summary>
        public string sender_button { get; set; }
        public string isSearchFromMap { get; set; }
        #endregion

        #region Email
        /// <summary>
        /// EmailId's length limit is given as the literal 100 rather than as a MaxLengthType
        /// member.
        /// </summary>
        [cTextBoxMaxlength(100)]
        [Display(Name = "lblEmail", ResourceType = typeof(AppResources))]
        public string EmailId { get; set; }
        #endregion

        public string Jur { get; set; }
        public List<SelectListItem> JurList { get; set; }
        /// <summary>
        /// NavigationBar is null until assigned, and once created its flags all start false.
        /// </summary>
        public NavigationBarVM NavigationBar { get; set; }
        #endregion
    }
}
