/*
 * Defines the view models for an axle entry page. AxleDescriptionModel holds the text fields of
 * one axle row. AxleDescriptionVM carries a list of those rows, along with page-wide totals,
 * option flags, dropdown items and a session context. Every numeric figure is kept as a string
 * exactly as bound from the form, so code that adds up loads or compares weights must parse it and
 * decide what an empty or malformed value means. Labels come from AppResources keys through the
 * Display attribute, and the cTextboxFilter and cTextBoxMaxlength attributes sit on the fields
 * users type into.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Microsoft.AspNetCore.Mvc.Rendering;
using Utility.Core.Util;
using Utility.Standard.Resources;
using Utility.Standard.Util;

namespace Utility.Core.Models.OO.LoadDimension
{
    /// <summary>
    /// One axle row, held many times over in AxleDescriptionVM.AxleList. Each of the four load
    /// figures comes as a pair: the plain value and an ExcessWgt value.
    /// </summary>
    public class AxleDescriptionModel : OOBaseViewModel
    {

        [Display(Name = "lblAxle", ResourceType = typeof(AppResources))]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.AlphaNumeric)]
        [cTextBoxMaxlength(100)]
        public string AxleNo { get; set; }
        /// <summary>
        /// These two carry no attributes, so no resource label, filter type or length argument is
        /// set for them in this class.
        /// </summary>
        public string EquipmentType { get; set; }
        public string OtherEquipmentType { get; set; }

        [Display(Name = "lblNbrOfTires", ResourceType = typeof(AppResources))]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(2)]
        public string NoOfTiresPerAxle { get; set; }

        /// <summary>
        /// Shares the DecimalNumbers filter type and length argument 7 with every load field below.
        /// Changing the limits of one weight column without the others leaves the columns on
        /// different rules.
        /// </summary>
        [Display(Name = "lblUCMfgRate", ResourceType = typeof(AppResources))]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.DecimalNumbers)]
        [cTextBoxMaxlength(7)]
        public string ManfRatedCapacity { get; set; }

        [Display(Name = "lblUCTireSize", ResourceType = typeof(AppResources))]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(4)]
        public string TireWidth { get; set; }

        [Display(Name = "lblUcTireRating", ResourceType = typeof(AppResources))]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.DecimalNumbers)]
        [cTextBoxMaxlength(7)]
        public string TireRating { get; set; }

        [Display(Name = "lblRequestedWeightLbs", ResourceType = typeof(AppResources))]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.DecimalNumbers)]
        [cTextBoxMaxlength(7)]
        public string RequestedLoad { get; set; }

        /// <summary>
        /// Uses the same label key as RequestedLoad, so both render under one caption and only the
        /// property name tells them apart. The same pairing repeats for NormalLoad, ReducedLoad and
        /// ExceptionalLoad with their ExcessWgt partners.
        /// </summary>
        [Display(Name = "lblRequestedWeightLbs", ResourceType = typeof(AppResources))]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.DecimalNumbers)]
        [cTextBoxMaxlength(7)]
        public string RequestedLoadExcessWgt { get; set; }

        [Display(Name = "lblNormalLoad", ResourceType = typeof(AppResources))]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.DecimalNumbers)]
        [cTextBoxMaxlength(7)]
        public string NormalLoad { get; set; }

        [Display(Name = "lblNormalLoad", ResourceType = typeof(AppResources))]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.DecimalNumbers)]
        [cTextBoxMaxlength(7)]
        public string NormalLoadExcessWgt { get; set; }

        [Display(Name = "lblReducedLoad", ResourceType = typeof(AppResources))]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.DecimalNumbers)]
        [cTextBoxMaxlength(7)]
        public string ReducedLoad { get; set; }

        [Display(Name = "lblReducedLoad", ResourceType = typeof(AppResources))]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.DecimalNumbers)]
        [cTextBoxMaxlength(7)]
        public string ReducedLoadExcessWgt { get; set; }

        [Display(Name = "lblExceptionalLoad", ResourceType = typeof(AppResources))]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.DecimalNumbers)]
        [cTextBoxMaxlength(7)]
        public string ExceptionalLoad { get; set; }

        /// <summary>
        /// Its name is ExceptionalExcessWgt, not ExceptionalLoadExcessWgt, while the page total is
        /// TotalExceptionalLoadExcessWgt. Code or views that build a name by appending ExcessWgt to
        /// the load name will not reach this property.
        /// </summary>
        [Display(Name = "lblExceptionalLoad", ResourceType = typeof(AppResources))]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.DecimalNumbers)]
        [cTextBoxMaxlength(7)]
        public string ExceptionalExcessWgt { get; set; }

        /// <summary>
        /// Spacing is split across two fields. This one takes the FootOrMetre filter and length
        /// types rather than a fixed number, while its inch partner below is limited to Numbers
        /// with length argument 2. The property names say Inter while the label keys say Intra.
        /// </summary>
        [Display(Name = "lblUCIntraAxleSpacing", ResourceType = typeof(AppResources))]
        [cTextboxFilter(cTextboxFilterAttribute.AppFilterType.FootOrMetre)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.FootOrMetre)]
        public string InterAxleSpacingFt { get; set; }

        [Display(Name = "lblUCIntraAxleSpacingInch", ResourceType = typeof(AppResources))]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(2)]
        public string InterAxleSpacingIn { get; set; }
        /// <summary>
        /// No attributes, so the values GroupIndicator may hold are not constrained here.
        /// </summary>
        public string GroupIndicator { get; set; }

    }
    /// <summary>
    /// Page-level model: per-row data lives in AxleList, with one Total string for each load column
    /// and each ExcessWgt column. The NormalLoad, ReducedLoad and ExceptionalLoad booleans here
    /// share names with string fields of the row model, but they are separate page flags, not
    /// totals.
    /// </summary>
    public class AxleDescriptionVM : OOBaseViewModel
    {
        private SessionContext sessionContext;
        public bool IsSaveImage { get; set; }

        /// <summary>
        /// Starts as an empty list, so a new page model can be rendered or appended to without a
        /// null check. The setter stores whatever it is given, null included.
        /// </summary>
        private List<AxleDescriptionModel> _AxleList = new List<AxleDescriptionModel>();

        public List<AxleDescriptionModel> AxleList
        {
            get
            {
                return _AxleList;
            }

            set
            {
                _AxleList = value;
            }
        }

        public string TotalRequestedLoad { get; set; }

        public string TotalNormalLoad { get; set; }

        public string TotalReducedLoad { get; set; }

        public string TotalExceptionalLoad { get; set; }

        public string TotalRequestedLoadExcessWgt { get; set; }

        public string TotalNormalLoadExcessWgt { get; set; }

        public string TotalReducedLoadExcessWgt { get; set; }

        public string TotalExceptionalLoadExcessWgt { get; set; }

        /// <summary>
        /// Items for an equipment type dropdown. The list starts empty and, like AxleList, is
        /// replaced wholesale by the setter.
        /// </summary>
        private List<SelectListItem> equipmentTypeList = new List<SelectListItem>();

        public List<SelectListItem> EquipmentTypeList
        {
            get
            {
                return equipmentTypeList;
            }

            set
            {
                equipmentTypeList = value;
            }
        }

        public bool isFromEnquiry { get; set; }

        [Display(Name = "lblTotalNoOfAxles", ResourceType = typeof(AppResources))]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(2)]
        public string TotalNoOfAxles { get; set; }
        /// <summary>
        /// NoOfRows is an int, kept apart from the string counts TotalNoOfAxles and NoOfAxle.
        /// Nothing in this class ties it to AxleList.Count, so the two can differ unless the caller
        /// keeps them in step.
        /// </summary>
        public int NoOfRows { get; set; }
        public bool AllowBridgeFormula { get; set; }

        public string AxleDescriptionLabel { get; set; }
        public string initializeFlexFunction { get; set; }
        public string flashvars { get; set; }

        public string IsMobileCrane { get; set; }

        public bool NormalLoad { get; set; }

        public bool ReducedLoad { get; set; }

        public bool ExceptionalLoad { get; set; }

        public string CurrentDisplayPage { get; set; }

        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(2)]
        public string NoOfAxlesPowerUnit { get; set; }

        public bool VisiblePropForVehicle { get; set; }

        public int Index { get; set; }


        /// <summary>
        /// This property and the getSessionContext/setSessionContext pair read and write the same
        /// private field, so a value stored through either route is seen through the other. It
        /// stays null until one of the setters runs.
        /// </summary>
        public SessionContext SessionContextLocal
        {
            get { return sessionContext; }
            set { sessionContext = value; }
        }




        /// <summary>
        /// A string figure with no attributes. It is not derived from the totals above and holds
        /// only what was assigned.
        /// </summary>
        public string hdfTotalReqWeight { get;  set; }

        public SessionContext getSessionContext()
        {
            return sessionContext;
        }

        public void setSessionContext(SessionContext sessionContext)
        {
            this.sessionContext = sessionContext;
        }

        [Display(Name = "lblAxleType", ResourceType = typeof(AppResources))]
        public string AxleType { get; set; }

        [Display(Name = "lblNoofAxles", ResourceType = typeof(AppResources))]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(2)]
        public string NoOfAxle { get; set; }

        [Display(Name = "lblNbrOfTires", ResourceType = typeof(AppResources))]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(2)]
        public string NoOfTiresPerAxle { get; set; }

        [Display(Name = "lblWeightLbs", ResourceType = typeof(AppResources))]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.DecimalNumbers)]
        [cTextBoxMaxlength(7)]
        public string Weight { get; set; }

        /// <summary>
        /// OverWeightOnBridge and the two override flags are plain booleans, so a posted form that
        /// omits them binds false.
        /// </summary>
        [Display(Name = "lblOverwgtOnBridge", ResourceType = typeof(AppResources))]
        public bool OverWeightOnBridge { get; set; }

        public string ReqWgtCategory { get; set; }

        [Display(Name = "lblOverrideBridgeCalculations", ResourceType = typeof(AppResources))]
        public bool OverrideBridgeCalculationF { get; set; }

        [Display(Name = "lblOverrideExcessWeightCalculationF", ResourceType = typeof(AppResources))]
        public bool OverrideExcessWeightCalculationF { get; set; }
    }
}
