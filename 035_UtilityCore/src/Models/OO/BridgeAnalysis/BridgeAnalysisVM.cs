/*
 * Gathers everything one bridge analysis screen shows or posts back into a single model: the
 * permit application header, vehicle lookup, analysis output, axle description, routes, audit
 * details, trunnion axle widths, conditions, attachments and comments, plus a list of per-bridge
 * result rows. Each property that has a backing field starts with its own new instance, so a view
 * can read nested members of a new model without checking for null first; commentsVM1,
 * BRRBridgeAnalysisVM and the dropdown lists have no initializer and stay null until assigned. The
 * nested classes carry Display attributes that look labels up in AppResources, along with custom
 * attributes that describe textbox limits for each input.
 */
using Microsoft.AspNetCore.Mvc.Rendering;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Utility.Core.Models.Comments;
using Utility.Core.Models.OO.Attachments;
using Utility.Core.Models.OO.BRRBridgeAnalysis;
using Utility.Core.Models.OO.Conditions;
using Utility.Core.Models.OO.LoadDimension;
using Utility.Core.Models.OO.Permit;
using Utility.Core.Models.OO.Vehicle;
using Utility.Core.Models.Routing;
using Utility.Core.Util;

namespace Utility.Core.Models.OO.BridgeAnalysis
{
    public class BridgeAnalysisVM : OOBaseViewModel
    {
        /// <summary>
        /// The setter accepts any value, including null, so assigning null replaces the default
        /// instance and later reads of nested fields would throw.
        /// </summary>
        private PermitAppDetailsVM _PermitAppDetails = new PermitAppDetailsVM();
        public PermitAppDetailsVM PermitAppDetails
        {
            get { return _PermitAppDetails; }
            set { _PermitAppDetails = value; }
        }
        private VehicleLookupVM _VehicleLookupVM = new VehicleLookupVM();
        public VehicleLookupVM VehicleLookupVM
        {
            get { return _VehicleLookupVM; }
            set { _VehicleLookupVM = value; }
        }
        private BRRBridgeAnalysisOutPut _BRRBridgeAnalysisOutPut = new BRRBridgeAnalysisOutPut();
        public BRRBridgeAnalysisOutPut BRRBridgeAnalysisOutPut
        {
            get { return _BRRBridgeAnalysisOutPut; }
            set { _BRRBridgeAnalysisOutPut = value; }
        }
        private AxleDescriptionVM _AxleDescriptionVM1 = new AxleDescriptionVM();
        public AxleDescriptionVM AxleDescriptionVM1
        {
            get { return _AxleDescriptionVM1; }
            set { _AxleDescriptionVM1 = value; }
        }
        /// <summary>
        /// Starts as an empty list rather than null, so enumerating it on a model with no routes
        /// yields nothing.
        /// </summary>
        private List<RoutingVM.Route> _RouteList = new List<RoutingVM.Route>();
        public List<RoutingVM.Route> RouteList
        {
            get { return _RouteList; }
            set { _RouteList = value; }
        }
        /// <summary>
        /// Plain ints default to 0 and the string defaults to null until a caller sets them; this
        /// class never fills them itself.
        /// </summary>
        public int HandlogUid { get; set; }
        public string HandlogEncryptedFilePath { get; set; }
        public int BridgeAnalysisUid { get; set; }
        
        private BridgeAnalysisDetailsVM _BridgeAnalysisDetails = new BridgeAnalysisDetailsVM();
        public BridgeAnalysisDetailsVM BridgeAnalysisDetails
        {
            get { return _BridgeAnalysisDetails; }
            set { _BridgeAnalysisDetails = value; }
        }
        private TrunnionAxleDetailsVM _TrunnionAxleDetails = new TrunnionAxleDetailsVM();
        public TrunnionAxleDetailsVM TrunnionAxleDetails
        {
            get { return _TrunnionAxleDetails; }
            set { _TrunnionAxleDetails = value; }
        }

        /// <summary>
        /// Builds a new row on every read, so a caller can change the returned row without
        /// affecting the next one. CalculationType is "T" and the listed string fields are empty
        /// strings rather than null. The three int identifiers stay 0, the three flags stay false
        /// and JsonStringForBaseBridgeAnalysisRowVM stays null, because the initializer never sets
        /// them.
        /// </summary>
        public BridgeAnalysisRowVM BridgeAnalysisTemporaryEmptyRow
        {
            get
            {
                return new BridgeAnalysisRowVM()
                {
                    CalculationType = "T",
                    BridgeId = String.Empty,
                    Status = String.Empty,
                    Restriction = String.Empty,
                    RatePoint = String.Empty,
                    OperationCapacity = String.Empty,
                    OneLaneDF = String.Empty,
                    TwoLaneDF = String.Empty,
                    ImpactFactor = String.Empty,
                    MinImpact = String.Empty,
                    MaxMoment = String.Empty,
                    RatioNoRestriction = String.Empty,
                    Ratio5Mph = String.Empty,
                    RatioCenterLine = String.Empty,
                };
            }
        }


        /// <summary>
        /// Holds the rows shown in the grid and starts empty. A row read from
        /// BridgeAnalysisTemporaryEmptyRow becomes part of it only once a caller adds it.
        /// </summary>
        private List<BridgeAnalysisRowVM> _BridgeAnalysisList = new List<BridgeAnalysisRowVM>();
        public List<BridgeAnalysisRowVM> BridgeAnalysisList
        {
            get { return _BridgeAnalysisList; }
            set { _BridgeAnalysisList = value; }
        }
        private ConditionsModel _ConditionsModel = new ConditionsModel();
        /// <summary>
        /// The property name differs from its type and backing field, so any binding refers to
        /// ConditionsVM, not ConditionsModel.
        /// </summary>
        public ConditionsModel ConditionsVM
        {
            get { return _ConditionsModel; }
            set { _ConditionsModel = value; }
        }
        /// <summary>
        /// The module tag is set only in this initializer. Assigning a different AttachmentVM
        /// through the setter drops it unless the new instance sets Module itself.
        /// </summary>
        private AttachmentVM _AttachmentVM = new AttachmentVM() { Module = "BRDG" };
        public AttachmentVM AttachmentVM
        {
            get { return _AttachmentVM; }
            set { _AttachmentVM = value; }
        }
        /// <summary>
        ///   BridgeAnalysis Comments
        /// </summary>
        public CommentsVM commentsVM1 { get; set; }
        public BRRBridgeAnalysisVM BRRBridgeAnalysisVM { get; set; }
        
        #region "Dropdown"
        /// <summary>
        /// None of these lists is initialized, so they are null until a caller fills them for the
        /// dropdowns.
        /// </summary>
        public List<SelectListItem> BridgeAnalysisStatusList { get; set; }
        public List<SelectListItem> BridgeAnalysisBridgeCalculationTypeList { get; set; }
        public List<SelectListItem> BridgeAnalysisBridgeStatusList { get; set; }
        public List<SelectListItem> BridgeAnalysisBridgeRestrictionList { get; set; }
        public List<SelectListItem> BridgeAnalysisHandlogModeList { get; set; }
        #endregion

        #region "Common"
        /// <summary>
        /// With ResourceType set, the label text comes from the AppResources member named by Name
        /// rather than from the Name string itself.
        /// </summary>
        [Display(Name = "lblBridgeAnalysisStatus", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
        public string BridgeAnalysisStatus { get; set; }
        [Display(Name = "lblHandlogMode", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
        public string BridgeAnalysisHandlogMode { get; set; }
        #endregion

        #region "Row Class"
        /// <summary>
        /// Adds selection and override flags, identifiers and text fields on top of the numeric
        /// fields it inherits. Every numeric-looking input is kept as a string, so an empty field
        /// stays empty instead of turning into 0.
        /// </summary>
        public class BridgeAnalysisRowVM : BaseBridgeAnalysisRowVM
        {
            /// <summary>
            /// These flags default to false, so a row whose data does not mention them counts as
            /// not selected, not run and not overridden.
            /// </summary>
            public bool IsRunAnalysis { get; set; } = false;

            public bool Select { get; set; } = false;

            [Display(Name = "btnOverride", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
            public bool IsOverride { get; set; } = false;

            /// <summary>
            /// These are non-nullable ints, so a missing value reads as 0 and cannot be told apart
            /// from an explicit 0.
            /// </summary>
            public int BridgeUid { get; set; }
            public int BridgeSeqNbr { get; set; }
            public int SeqNbr { get; set; }
            
            [Display(Name = "lblCalculationType", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
            public string CalculationType { get; set; }
            
            /// <summary>
            /// The only length attribute on this class; Status and Restriction carry just a Display
            /// label.
            /// </summary>
            [cTextBoxMaxlength(100)]
            [Display(Name = "lblBridgeId", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
            public string BridgeId { get; set; }
            
            [Display(Name = "lblStatus", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
            public string Status { get; set; }

            [Display(Name = "lblRestriction", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
            public string Restriction { get; set; }

            public string JsonStringForBaseBridgeAnalysisRowVM { get; set; }

        }

        /// <summary>
        /// Each property pairs a length attribute with a range attribute, and the length fits the
        /// widest value in the range. RatioCenterLine, for example, allows 5 characters and a range
        /// up to 9.0, so "9.000" fits exactly.
        /// </summary>
        public class BaseBridgeAnalysisRowVM {
            /// <summary>
            /// A length of 4 covers the range 1 to 10 with up to two decimals below 10, such as
            /// "9.75", or one decimal at 10, such as "10.0".
            /// </summary>
            [cTextBoxMaxlength(4)]
            [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.DecimalNumbers)]
            [cRange(1, 10)]
            [Display(Name = "lblRatePoint", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
            public string RatePoint { get; set; }

            /// <summary>
            /// A length of 9 is exactly the length of the upper bound "999999.99", six digits, a
            /// point and two decimals.
            /// </summary>
            [cTextBoxMaxlength(9)]
            [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.DecimalNumbers)]
            [cRange(0, 999999.99)]
            [Display(Name = "lblOperatingCapacity", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
            public string OperationCapacity { get; set; }

            /// <summary>
            /// A length of 5 matches "9.999", one digit, a point and three decimals, the top of the
            /// range.
            /// </summary>
            [cTextBoxMaxlength(5)]
            [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.DecimalNumbers)]
            [cRange(0.000, 9.999)]
            [Display(Name = "lblOneLaneDFShort", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
            public string OneLaneDF { get; set; }

            [cTextBoxMaxlength(5)]
            [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.DecimalNumbers)]
            [cRange(0.000, 9.999)]
            [Display(Name = "lblTwoLaneDFShort", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
            public string TwoLaneDF { get; set; }

            /// <summary>
            /// Unlike the other factors, this range starts at 1.04 rather than 0, and "1.300" still
            /// fits the length of 5.
            /// </summary>
            [cTextBoxMaxlength(5)]
            [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.DecimalNumbers)]
            [cRange(1.04, 1.3)]
            [Display(Name = "lblImpactFactor", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
            public string ImpactFactor { get; set; }

            /// <summary>
            /// This range shares the 1.3 upper bound with ImpactFactor but starts at 0.000.
            /// </summary>
            [cTextBoxMaxlength(5)]
            [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.DecimalNumbers)]
            [cRange(0.000, 1.3)]
            [Display(Name = "lblMinImpact", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
            public string MinImpact { get; set; }

            /// <summary>
            /// Uses the same length of 9 and the same upper bound as OperationCapacity, but writes
            /// the lower bound as 0.000.
            /// </summary>
            [cTextBoxMaxlength(9)]
            [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.DecimalNumbers)]
            [cRange(0.000, 999999.99)]
            [Display(Name = "lblMaxMoment", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
            public string MaxMoment { get; set; }

            [cTextBoxMaxlength(5)]
            [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.DecimalNumbers)]
            [cRange(0.000, 9.0)]
            [Display(Name = "lblRatioNoRestriction", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
            public string RatioNoRestriction { get; set; }

            [cTextBoxMaxlength(5)]
            [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.DecimalNumbers)]
            [cRange(0.000, 9.0)]
            [Display(Name = "lblRatio5Mph", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
            public string Ratio5Mph { get; set; }

            [cTextBoxMaxlength(5)]
            [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.DecimalNumbers)]
            [cRange(0.000, 9.0)]
            [Display(Name = "lblRatioCenterLine", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
            public string RatioCenterLine { get; set; }
        }

        #endregion

        #region "PermitDetailsVM"
        /// <summary>
        /// Dates are held as strings, so the format is whatever the caller supplies. No parsing or
        /// comparison of EffectiveDate and EndDate happens here.
        /// </summary>
        public class PermitAppDetailsVM
        {
            [Display(Name = "lblAppNo", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
            public string ApplicationNo { get; set; }
            [Display(Name = "lblEffectiveDate", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
            public string EffectiveDate { get; set; }
            [Display(Name = "lblEndDate", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
            public string EndDate { get; set; }
        }
        #endregion
        #region "BridgeAnalysisDetailsVM"
        /// <summary>
        /// Audit fields are plain strings with labels only and no input attributes, so they carry
        /// values for display as they were supplied.
        /// </summary>
        public class BridgeAnalysisDetailsVM
        {
            [Display(Name = "lblCreateUserId", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
            public string CreateUserId { get; set; }
            [Display(Name = "lblCreateTimeStamp", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
            public string CreateTs { get; set; }
            [Display(Name = "lblLastUpdatedUserId", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
            public string LastUpdUserId { get; set; }
            [Display(Name = "lblLastUpdateTimestamp", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
            public string LastUpdTs { get; set; }
            [Display(Name = "lblOfficeId", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
            public string OfficeId { get; set; }
        }
        #endregion
        #region "TrunnionAxleDetailsVM"
        /// <summary>
        /// Each of the three widths is split into a feet field and an inches field. All six are
        /// string inputs with a whole-number filter and a length of 2.
        /// </summary>
        public class TrunnionAxleDetailsVM
        {
            /// <summary>
            /// Defaults to false; the width fields carry no attribute that ties them to this flag.
            /// </summary>
            public bool IsTrunnionsAxle { get; set; } = false;
            /// <summary>
            /// A range of 0 to 99 feet fills both characters of the length limit.
            /// </summary>
            [Display(Name = "lblWidthA", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
            [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
            [cTextBoxMaxlength(2)]
            [cRange(0, 99)]
            public string WidthAFt { get; set; }
            /// <summary>
            /// The inches range stops at 11, so a value of 12 falls outside it and has to be
            /// entered as one more foot.
            /// </summary>
            [Display(Name = "lblWidthAIn", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
            [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
            [cTextBoxMaxlength(2)]
            [cRange(0, 11)]
            public string WidthAIn { get; set; }
            [Display(Name = "lblWidthB", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
            [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
            [cTextBoxMaxlength(2)]
            [cRange(0, 99)]
            public string WidthBFt { get; set; }
            [Display(Name = "lblWidthBIn", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
            [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
            [cTextBoxMaxlength(2)]
            [cRange(0, 11)]
            public string WidthBIn { get; set; }
            [Display(Name = "lblWidthC", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
            [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
            [cTextBoxMaxlength(2)]
            [cRange(0, 99)]
            public string WidthCFt { get; set; }
            [Display(Name = "lblWidthCIn", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
            [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
            [cTextBoxMaxlength(2)]
            [cRange(0, 11)]
            public string WidthCIn { get; set; }
        }
        #endregion





    }
}
