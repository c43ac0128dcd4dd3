/*
 * Holds the form state for a permit's load and dimension sections as one view model, with each
 * section grouped into a nested class exposed through a property on the outer class. Many section
 * objects and lists are created in field initializers, so a freshly constructed instance can be
 * read without null checks, while properties without initializers, such as LoadCodeList,
 * TriplesList, AxleDescriptionVM1 and the LoadDetailsAjaxVM dictionaries, stay null until a caller
 * assigns them. Field rules are declared as attributes: Display reads label text from AppResources
 * by key, and the c-prefixed attributes carry length, filter, mask and range settings. The class
 * holds no logic of its own, and the session context is reached through explicit get and set
 * methods rather than a property.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Microsoft.AspNetCore.Mvc.Rendering;
using Utility.Standard.Resources;
using Utility.Core.Util;
using SVC = Utility.Core.Models.OO.OOPermitDef.OOPermitDefGeneralVM;

namespace Utility.Core.Models.OO.LoadDimension
{
    public class LoadDimensionVM : AccountSectionBase
    {
        #region SessionContext

        /// <summary>
        /// Kept in a private field behind accessor methods instead of a public property; ASP.NET
        /// Core model binding fills public settable properties, so posted form data cannot populate
        /// this value and code has to supply it through setSessionContext after binding.
        /// </summary>
        private Standard.Util.SessionContext sessionContext;
        /// <summary>
        /// Returns null until setSessionContext has been called on this instance, because the field
        /// has no initializer.
        /// </summary>
        public Standard.Util.SessionContext getSessionContext()
        {
            return sessionContext;
        }
        /// <summary>
        /// Stores whatever is passed, null included, with no check.
        /// </summary>
        public void setSessionContext(Standard.Util.SessionContext sessionContext)
        {
            this.sessionContext = sessionContext;
        }

        #endregion
        #region Common Properties

        /// <summary>
        /// Not initialized, so it is null on a new instance until assigned.
        /// </summary>
        public Comments.CommentsVM commentsVM1 { get; set; }
        public string EntFun { get; set; }

        /// <summary>
        /// The SVC alias points at the nested SpecialFieldVM type of OOPermitDefGeneralVM. Each
        /// special-field property below has its own backing field created at construction, so each
        /// section gets a separate instance rather than sharing one; a setter can still replace it
        /// with null.
        /// </summary>
        private SVC.SpecialFieldVM _SpecialFieldVM32J = new SVC.SpecialFieldVM();
        /// <summary>
        /// Model binding and tag helpers match properties by name, so renaming this or any sibling
        /// property means changing each view field and script that refers to it.
        /// </summary>
        public SVC.SpecialFieldVM SpecialFieldVM32J
        {
            get
            {
                return _SpecialFieldVM32J;
            }
            set
            {
                _SpecialFieldVM32J = value;
            }
        }
        
        private SVC.SpecialFieldVM _SpecialFieldVMAxleDetails = new SVC.SpecialFieldVM();
        public SVC.SpecialFieldVM SpecialFieldVMAxleDetails
        {
            get
            {
                return _SpecialFieldVMAxleDetails;
            }
            set
            {
                _SpecialFieldVMAxleDetails = value;

            }
        }
        private SVC.SpecialFieldVM _SpecialFieldVMDimensionDetails = new SVC.SpecialFieldVM();
        public SVC.SpecialFieldVM SpecialFieldVMDimensionDetails
        {
            get
            {
                return _SpecialFieldVMDimensionDetails;
            }
            set
            {
                _SpecialFieldVMDimensionDetails = value;

            }
        }
        private SVC.SpecialFieldVM _SpecialFieldVMExcessWeightDetails = new SVC.SpecialFieldVM();
        public SVC.SpecialFieldVM SpecialFieldVMExcessWeightDetails
        {
            get
            {
                return _SpecialFieldVMExcessWeightDetails;
            }
            set
            {
                _SpecialFieldVMExcessWeightDetails = value;

            }
        }


        private SVC.SpecialFieldVM _SpecialFieldVMLoadDetails = new SVC.SpecialFieldVM();
        public SVC.SpecialFieldVM SpecialFieldVMLoadDetails
        {
            get
            {
                return _SpecialFieldVMLoadDetails;
            }
            set
            {
                _SpecialFieldVMLoadDetails = value;

            }
        }

        private SVC.SpecialFieldVM _SpecialFieldVMOSTermDetails = new SVC.SpecialFieldVM();
        public SVC.SpecialFieldVM SpecialFieldVMOSTermDetails
        {
            get
            {
                return _SpecialFieldVMOSTermDetails;
            }
            set
            {
                _SpecialFieldVMOSTermDetails = value;

            }
        }
        private SVC.SpecialFieldVM _SpecialFieldVMOverwegithDetails = new SVC.SpecialFieldVM();
        public SVC.SpecialFieldVM SpecialFieldVMOverwegithDetails
        {
            get
            {
                return _SpecialFieldVMOverwegithDetails;
            }
            set
            {
                _SpecialFieldVMOverwegithDetails = value;

            }
        }

        private SVC.SpecialFieldVM _SpecialFieldVMRGVWDetails = new SVC.SpecialFieldVM();
        public SVC.SpecialFieldVM SpecialFieldVMRGVWDetails
        {
            get
            {
                return _SpecialFieldVMRGVWDetails;
            }
            set
            {
                _SpecialFieldVMRGVWDetails = value;

            }
        }

        private SVC.SpecialFieldVM _SpecialFieldVMTemporaryDetails = new SVC.SpecialFieldVM();
        public SVC.SpecialFieldVM SpecialFieldVMTemporaryDetails
        {
            get
            {
                return _SpecialFieldVMTemporaryDetails;
            }
            set
            {
                _SpecialFieldVMTemporaryDetails = value;

            }
        }
        private SVC.SpecialFieldVM _SpecialFieldVMPTrunnionsDetails = new SVC.SpecialFieldVM();
        public SVC.SpecialFieldVM SpecialFieldVMPTrunnionsDetails
        {
            get
            {
                return _SpecialFieldVMPTrunnionsDetails;
            }
            set
            {
                _SpecialFieldVMPTrunnionsDetails = value;

            }
        }
        private SVC.SpecialFieldVM _SpecialFieldVMVehicleDetails = new SVC.SpecialFieldVM();
        public SVC.SpecialFieldVM SpecialFieldVMVehicleDetails
        {
            get
            {
                return _SpecialFieldVMVehicleDetails;
            }
            set
            {
                _SpecialFieldVMVehicleDetails = value;

            }
        }
        #region Common Classes & Properties

        /// <summary>
        /// Width and Length below are strings, not numbers, so any arithmetic on them needs parsing
        /// first; the booleans default to false on a new instance.
        /// </summary>
        public class VCEDetailsVM
        {
            /// <summary>
            /// The maximum length comes from the shared UnitNo setting rather than a literal, so it
            /// follows any change to that setting.
            /// </summary>
            [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.UnitNo)]
            public string CarriersIdentificationofthisVehicleCombination { get; set; }

            /// <summary>
            /// Make allows 30 characters here but 50 in LoadDetailsVM and SingleTripLoadDetailsVM,
            /// so the same text can fit one section and not another.
            /// </summary>
            [cTextBoxMaxlength(30)]
            public string Make { get; set; }

            [cTextBoxMaxlength(20)]
            public string Model { get; set; }

            [cTextBoxMaxlength(20)]
            public string SerialNo { get; set; }

            public bool HighwayTrafficActWidth { get; set; }
            public bool HighwayTrafficActLength { get; set; }

            /// <summary>
            /// Width is limited to 6 characters and Length to 7, both with the decimal-number
            /// filter; for example 123.45 (six characters) fits both, while 1234.56 (seven) fits
            /// only Length.
            /// </summary>
            [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.DecimalNumbers),
            cTextBoxMaxlength(6)]
            public string Width { get; set; }

            [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.DecimalNumbers),
            cTextBoxMaxlength(7)]
            public string Length { get; set; }

            [cTextBoxMaxlength(10)]
            public string ExistingAnnualPermitNo { get; set; }

            /// <summary>
            /// These removal conditions are separate flags, so any combination can be set; nothing
            /// in this class makes them exclusive.
            /// </summary>
            public bool BoomMustbeRemovedFromTheCarrier { get; set; }
            public bool AllCounterWeightsMustbeRemovedFromTheCarrier { get; set; }
            public bool OutriggerBeamsMustBeBemovedFromTheCarrier { get; set; }
            public bool AuxiliaryWinchMustBeRemovedFromTheCarrier { get; set; }
            /// <summary>
            /// The bool and the string with the same stem are stored independently, so the text can
            /// be filled while the flag is false, or the reverse.
            /// </summary>
            public bool BoomMustbeScopedOutToB { get; set; }

            /// <summary>
            /// Up to 7 characters, restricted to the character set passed as the filter's second
            /// argument.
            /// </summary>
            [cTextBoxMaxlength(7),
            cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.CustomValidCharacters, "0-9 m%+")]
            public string BoomMustbeScopedOutToS { get; set; }

            /// <summary>
            /// Same pattern as the boom pair: a 50-character text value and a separate flag that
            /// are not tied together here.
            /// </summary>
            [cTextBoxMaxlength(50)]
            public string CraneWeightsWereVerifiedAtTheMTOScalesAtLocationS { get; set; }
            public bool CraneWeightsWereVerifiedAtTheMTOScalesAtLocationB { get; set; }

            /// <summary>
            /// The value stays a string even when it passes every check, so code comparing dates
            /// must parse it; five separate date attributes describe it, and removing one leaves
            /// the others in place.
            /// </summary>
            [Display(Name = "lblOnDate", ResourceType = typeof(AppResources)),
            cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date),
            cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date),
            cTextBoxMaskLengthValidator,
            cIsDateInFormatValidator,
            cRange(cRangeAttribute.RangeType.Date)]
            public string OnDate { get; set; }
        }

        /// <summary>
        /// Created with the outer object so VCEDetails is not null on a new instance; the setter
        /// accepts null.
        /// </summary>
        private VCEDetailsVM vCEDetails = new VCEDetailsVM();
        public VCEDetailsVM VCEDetails
        {
            get { return vCEDetails; }
            set { vCEDetails = value; }
        }

        #endregion
        #endregion

        #region Page Header

        /// <summary>
        /// TransactionType carries only a label, with no length or filter setting.
        /// </summary>
        [Display(Name = "lblTransactionType", ResourceType = typeof(AppResources))]
        public string TransactionType { get; set; }

        /// <summary>
        /// PermitNo takes an alphanumeric filter plus the shared PermitNo length; TermPermitNo1 and
        /// TermPermitNo2 further down use the same pair of settings.
        /// </summary>
        [Display(Name = "lblPermitNo", ResourceType = typeof(AppResources)),
        cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.AlphaNumeric),
        cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.PermitNo)]
        public string PermitNo { get; set; }
        /// <summary>
        /// These header values carry no attributes, so no length, filter or label setting applies
        /// to them from this class.
        /// </summary>
        public string PermitType { get; set; }
        public string PermitCatagory { get; set; }
        public string PermitCd { get; set; }

        public string TransactionStatus { get; set; }

        public string PermitTypeSub { get; set; }

        #endregion

        #region Load Details

        /// <summary>
        /// Defaults to false, so the flag is off unless code sets it.
        /// </summary>
        public bool isLoadDetailsVisible { get; set; }


        /// <summary>
        /// Each category drop-down is a pair: a string holding the chosen value and a
        /// SelectListItem list holding the options, with the lists created empty so a view can
        /// enumerate them before they are filled.
        /// </summary>
        public class LoadDetailsVM
        {
            /// <summary>
            /// A compile-time constant, which is what lets it appear as an attribute argument;
            /// WidthTwoLane, WidthMultiLane, Length and Height all read it, so changing it changes
            /// all four limits at once.
            /// </summary>
            private const int _widthLengthHeightMaxWidth = 6;

            /// <summary>
            /// Unlike the other option lists in this class, this one has no initializer and is null
            /// until assigned.
            /// </summary>
            public List<SelectListItem> WeightTypeList { get; set; }

            /// <summary>
            /// Ui listbox and value hold control
            /// </summary>
            [Display(Name = "lblLoadCategory", ResourceType = typeof(AppResources))]
            public string LoadCategory { get; set; }

            private List<SelectListItem> loadCategoryList = new List<SelectListItem>();
            public List<SelectListItem> LoadCategoryList { get { return loadCategoryList; } set { loadCategoryList = value; } }

            [Display(Name = "lblSubCategory", ResourceType = typeof(AppResources))]
            public string LoadSubCategory { get; set; }
            private List<SelectListItem> loadSubCategoryList = new List<SelectListItem>();
            public List<SelectListItem> LoadSubCategoryList { get { return loadSubCategoryList; } set { loadSubCategoryList = value; } }

            [Display(Name = "lblLoadType", ResourceType = typeof(AppResources))]
            public string LoadType { get; set; }
            private List<SelectListItem> loadTypeList = new List<SelectListItem>();
            public List<SelectListItem> LoadTypeList { get { return loadTypeList; } set { loadTypeList = value; } }

            [Display(Name = "lblEquipmentType", ResourceType = typeof(AppResources))]
            public string LoadEquipmentType { get; set; }
            private List<SelectListItem> loadEquipmentTypeList = new List<SelectListItem>();
            public List<SelectListItem> LoadEquipmentTypeList { get { return loadEquipmentTypeList; } set { loadEquipmentTypeList = value; } }
            

            [Display(Name = "lblLoadDescription", ResourceType = typeof(AppResources))]
            public string LoadDescription { get; set; }
            [Display(Name = "lblAuthMvtOf", ResourceType = typeof(AppResources))]
            public string AuthMvtOf { get; set; }

            /// <summary>
            /// VceNo uses the shared VCE_No length; the outer class repeats the same attribute set
            /// on VceNo1 and VceNo2.
            /// </summary>
            [Display(Name = "lblVceNo", ResourceType = typeof(AppResources)),
             cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.AlphaNumeric),
            cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.VCE_No)]
            public string VceNo { get; set; }

            /// <summary>
            /// Each HTA flag sits beside its measurement and all four use the lblHta key, so they
            /// show the same label text.
            /// </summary>
            [Display(Name = "lblHta", ResourceType = typeof(AppResources))]
            public bool WidthHTA { get; set; }

            [Display(Name = "lblTwoLane", ResourceType = typeof(AppResources)),
             cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.DecimalNumbers),
            cTextBoxMaxlength(_widthLengthHeightMaxWidth)]
            public string WidthTwoLane { get; set; }
            [Display(Name = "lblMultiLane", ResourceType = typeof(AppResources)),
             cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.DecimalNumbers),
            cTextBoxMaxlength(_widthLengthHeightMaxWidth)]
            public string WidthMultiLane { get; set; }

            [Display(Name = "lblHta", ResourceType = typeof(AppResources))]
            public bool LengthHTA { get; set; }

            [Display(Name = "lblLengthM", ResourceType = typeof(AppResources)),
             cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.DecimalNumbers),
            cTextBoxMaxlength(_widthLengthHeightMaxWidth)]
            public string Length { get; set; }

            [Display(Name = "lblHta", ResourceType = typeof(AppResources))]
            public bool HeightHTA { get; set; }

            [Display(Name = "lblHeightM", ResourceType = typeof(AppResources)),
             cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.DecimalNumbers),
            cTextBoxMaxlength(_widthLengthHeightMaxWidth)]
            public string Height { get; set; }

            /// <summary>
            /// The three weight flags are independent booleans; nothing here keeps more than one
            /// from being true.
            /// </summary>
            [Display(Name = "lblHta", ResourceType = typeof(AppResources))]
            public bool WeightHTA { get; set; }
            [Display(Name = "lblStdAnnual", ResourceType = typeof(AppResources))]
            public bool WeightStandardAnnual { get; set; }
            [Display(Name = "lblSpecialWts", ResourceType = typeof(AppResources))]
            public bool WeightSpecialWeights { get; set; }

            [Display(Name = "lblMake", ResourceType = typeof(AppResources)),
            cTextBoxMaxlength(50)]
            public string Make { get; set; }

            [Display(Name = "lblModelNO", ResourceType = typeof(AppResources)),
            cTextBoxMaxlength(20)]
            public string ModelNo { get; set; }

            /// <summary>
            /// The filter's second argument lists the allowed characters;
            /// SingleTripLoadDetailsVM.SerialNo carries the same string separately, so a change to
            /// one is not applied to the other.
            /// </summary>
            [Display(Name = "lblSerialNo", ResourceType = typeof(AppResources)),
             cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.CustomValidCharacters,"a-zA-Z0-9-,#&"),
            cTextBoxMaxlength(20)]
            public string SerialNo { get; set; }


            [Display(Name = "lblUnitNo", ResourceType = typeof(AppResources)),
            cTextBoxMaxlength(100)]
            public string UnitNo { get; set; }

            /// <summary>
            /// Axle counts are whole-number strings of at most 2 characters, so 0 through 99 can be
            /// typed and 100 would need three.
            /// </summary>
            [Display(Name = "lblNoAxlePerVehicles", ResourceType = typeof(AppResources)),
            cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers), cTextBoxMaxlength(2)]
            public string NbrOfVehicleAxle { get; set; }

            [Display(Name = "lblNoOfAxleOfBoomDolly", ResourceType = typeof(AppResources)),
             cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers),
            cTextBoxMaxlength(2)]
            public string NbrOfBoomDollyAxle { get; set; }

            /// <summary>
            /// Same decimal filter and 6-character limit as the size fields above, but written as a
            /// literal, so it does not follow changes to _widthLengthHeightMaxWidth.
            /// </summary>
            [Display(Name = "lblRearOverhangMeasuredfrm", ResourceType = typeof(AppResources)),
             cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.DecimalNumbers),
            cTextBoxMaxlength(6)]
            public string RearOverhangMeasuredFrm { get; set; }

            /// <summary>
            /// OtherEquipment and OtherLoad reuse the lblEquipmentType and lblLoadType keys of the
            /// drop-downs above, so each shares its label text with the matching list.
            /// </summary>
            [Display(Name = "lblEquipmentType", ResourceType = typeof(AppResources)),
        cTextBoxMaxlength(80)]
            public string OtherEquipment { get; set; }

            [Display(Name = "lblLoadType", ResourceType = typeof(AppResources)),
        cTextBoxMaxlength(80)]
            public string OtherLoad { get; set; }

            public string AuthMvtOfE { get; set; }
            public string AuthMvtOfF { get; set; }

            /// <summary>
            /// LoadId is a string while SelectedLoadId is an int that defaults to 0, so code moving
            /// a value between them must convert it.
            /// </summary>
            public string LoadId { get; set; }

            public int SelectedLoadId { get; set; }

            public string hdfLoadCategory { get; set; }

            /// <summary>
            /// Each of these holds a whole list flattened into one string; they are separate from
            /// the SelectListItem lists above, and nothing here keeps the two in step.
            /// </summary>
            public string CommaSeparatedLoadCategoryList { get; set; }
            public string CommaSeparatedLoadSubCategoryList { get; set; }
            public string CommaSeparatedLoadTypeList { get; set; }

            public string CommaSeparatedLoadEquipmentTypeList { get; set; }

            public string CommaSeparatedEquipmentTypeList { get; set; }

            public string hdfVCENoFromFind { get; set; }

            public bool ClearLoadDetails { get; set; }

            /// <summary>
            /// No initializer, so the row list is null until assigned and needs a null check before
            /// it is enumerated.
            /// </summary>
            public List<LoadDetailsGridRow> LoadDetailsGridRows
            {
                get;set;
            }
        }

        /// <summary>
        /// Created with the outer model so LoadDetails is not null on a new instance.
        /// </summary>
        private LoadDetailsVM _loadDetailsVM = new LoadDetailsVM();
        public LoadDetailsVM LoadDetails
        {
            get { return _loadDetailsVM; }
            set { _loadDetailsVM = value; }
        }

        #endregion

        #region LoadCode

        /// <summary>
        /// LoadCode holds the chosen value and LoadCodeList the options; the list is not
        /// initialized and is null until assigned.
        /// </summary>
        public string LoadCode { get; set; }

        public List<SelectListItem> LoadCodeList { get; set; }

        #endregion

        #region Group Permit

        #region Common

        /// <summary>
        /// UnitNoGroup allows 100 characters like LoadDetailsVM.UnitNo, but adds an alphanumeric
        /// filter that the nested one lacks.
        /// </summary>
        [Display(Name = "lblUnitNo", ResourceType = typeof(AppResources)),
        cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.AlphaNumeric),
        cTextBoxMaxlength(100)]
        public string UnitNoGroup { get; set; }

        [Display(Name = "lblVin", ResourceType = typeof(AppResources)),
        cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.AlphaNumeric),
        cTextBoxMaxlength(100)]
        public string VinGroup { get; set; }

        [Display(Name = "lblPlateNo", ResourceType = typeof(AppResources)),
        cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.AlphaNumeric),
        cTextBoxMaxlength(100)]
        public string PlateNoGroup { get; set; }

        /// <summary>
        /// VceNo1 and VceNo2 each have an Hf counterpart with no attributes; each of the four is
        /// set separately, so one can change without the others.
        /// </summary>
        [Display(Name = "lblVceNo", ResourceType = typeof(AppResources)),
        cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.AlphaNumeric),
        cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.VCE_No)]
        public string VceNo1 { get; set; }
        public string HfVceNo1 { get; set; }

        [Display(Name = "lblVceNo", ResourceType = typeof(AppResources)),
        cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.AlphaNumeric),
        cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.VCE_No)]
        public string VceNo2 { get; set; }
        public string HfVceNo2 { get; set; }

        /// <summary>
        /// Both weight-type fields share the lblWeightType label and have no length or filter
        /// settings.
        /// </summary>
        [Display(Name = "lblWeightType", ResourceType = typeof(AppResources))]

        public string WeightType1 { get; set; }

        [Display(Name = "lblWeightType", ResourceType = typeof(AppResources))]
        public string WeightType2 { get; set; }
        #endregion

        #region Axle Description

        /// <summary>
        /// Neither axle model is initialized, so both are null until assigned; the Enabled flags
        /// default to false and are stored apart from the models, so a flag can be true while its
        /// model is still null.
        /// </summary>
        public AxleDescriptionVM AxleDescriptionVM1 { get; set; }
        public AxleDescriptionVM AxleDescriptionVM2 { get; set; }
        public bool IsAxleDescription1Enabled { get; set; }
        public bool IsAxleDescription2Enabled { get; set; }

        #endregion

        #endregion

        #region Term/Size Permit

        /// <summary>
        /// An enum property defaults to its first member, so a new instance reports ND120 until
        /// set.
        /// </summary>
        public TermSizePermits TermSizePermit { get; set; }

        

        /// <summary>
        /// Members are numbered in the order written, ND120 = 0 through SPS = 4, so reordering or
        /// inserting members changes the integer behind each name.
        /// </summary>
        public enum TermSizePermits
        {
            ND120,
            D100,
            D95,
            TR,
            SPS
        }
        
        #endregion

        #region Triples

        /// <summary>
        /// triples holds the chosen value and TriplesList the options; the list starts null.
        /// </summary>
        public string triples { get; set; }
        public List<SelectListItem> TriplesList { get; set; }
        #endregion

        #region Excess Weight Permit

        /// <summary>
        /// ExcessWeightList and VehicleAnalysisList start null, unlike VehicleAnalysisIDList below,
        /// which is created empty.
        /// </summary>
        public string ExcessWeight { get; set; }
        public List<SelectListItem> ExcessWeightList { get; set; }

        public string VehicleAnalysis { get; set; }
        public List<SelectListItem> VehicleAnalysisList { get; set; }


        /// <summary>
        /// Created empty so callers can add VehicleAnalysisID rows directly; the setter can replace
        /// the list, null included.
        /// </summary>
        private List<VehicleAnalysisID> _VehicleAnalysisIDList = new List<VehicleAnalysisID>();
        public List<VehicleAnalysisID> VehicleAnalysisIDList
        {
            get
            {
                return _VehicleAnalysisIDList;
            }
            set
            {
                _VehicleAnalysisIDList = value;
            }
        }

        public string RegisteredGrossVehicle { get; set; }

        /// <summary>
        /// Created at construction, so VehicleLookupVM is not null on a new instance.
        /// </summary>
        private Vehicle.VehicleLookupVM vehicleLookupVM = new Vehicle.VehicleLookupVM();

        public Vehicle.VehicleLookupVM VehicleLookupVM
        {
            get { return vehicleLookupVM; }
            set { vehicleLookupVM = value; }
        }

        #endregion

        #region Single Trip Load Details

        public bool isExcessWeightVisible { get; set; }

        /// <summary>
        /// Members are numbered LW = 0, OLW = 1, SP10 = 2 in declared order, and the default value
        /// of this type is LW.
        /// </summary>
        public enum SingleTripDimensionType
        {
            LW,
            OLW,
            SP10
        }
        /// <summary>
        /// LoadDescription here is a DynamicRadioButtons object rather than the plain string used
        /// in LoadDetailsVM, so the chosen entry lives in its SelectedValue.
        /// </summary>
        public class SingleTripLoadDetailsVM
        {
            /// <summary>
            /// Created empty so LoadDescription.RadioButtons can be enumerated on a new instance.
            /// </summary>
            private DynamicRadioButtons _LoadDescription = new DynamicRadioButtons();
            [Display(Name = "lblLoadDescription", ResourceType = typeof(AppResources))]
            public DynamicRadioButtons LoadDescription
            {
                get
                {
                    return _LoadDescription;
                }
                set
                {
                    _LoadDescription = value;

                }
            }

            [Display(Name = "lblLoadType", ResourceType = typeof(AppResources))]
            public string LoadType { get; set; }
            private List<SelectListItem> _loadTypeList = new List<SelectListItem>();
            public List<SelectListItem> LoadTypeList {
                get
                {
                    return _loadTypeList;
                }
                set
                {
                    _loadTypeList = value;
                }

            }
            /// <summary>
            /// Label key lblOther here, whereas LoadDetailsVM.OtherLoad uses lblLoadType; both
            /// allow 80 characters.
            /// </summary>
            [Display(Name = "lblOther", ResourceType = typeof(AppResources)), cTextBoxMaxlength(80)]
            public string OtherLoad { get; set; }


            [Display(Name = "lblMake", ResourceType = typeof(AppResources)),
            cTextBoxMaxlength(50)]
            public string Make { get; set; }

            [Display(Name = "lblModelNO", ResourceType = typeof(AppResources)),
            cTextBoxMaxlength(20)]
            public string ModelNo { get; set; }

            [Display(Name = "lblSerialNo", ResourceType = typeof(AppResources)),
            cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.CustomValidCharacters, "a-zA-Z0-9-,#&"),
            cTextBoxMaxlength(20)]
            public string SerialNo { get; set; }


            /// <summary>
            /// DisassembleLoadF is a string, not a bool, so it can hold any text and is null until
            /// set.
            /// </summary>
            [Display(Name = "lblIsDisassemblyOrScrap", ResourceType = typeof(AppResources))]
            public string DisassembleLoadF { get; set; }
            /// <summary>
            /// Up to 4 digits with the whole-number filter, so 0 to 9999 can be typed.
            /// </summary>
            [Display(Name = "lblNoOfSelected", ResourceType = typeof(AppResources)),
            cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers),
            cTextBoxMaxlength(4)]
            public string LoadTypeQuantity { get; set; }
            /// <summary>
            /// hdfPermitCode and hdfPermitSeqNbr are plain strings with no attributes, so nothing
            /// here limits their length or content.
            /// </summary>
            public string hdfPermitCode { get; set; }

            public string hdfPermitSeqNbr { get; set; }

            /// <summary>
            /// IsSaddleMountsPlate and IsAllTrailerPlate are strings rather than booleans, while
            /// IsSaddleMountsPlateVisible is a real bool that defaults to false.
            /// </summary>
            public string IsSaddleMountsPlate { get; set; }
            /// <summary>
            /// SaddleMountsPlate allows 12 characters; its option list is created empty.
            /// </summary>
            [cTextBoxMaxlength(12)]
            public string SaddleMountsPlate { get; set; }
            private List<SelectListItem> saddleMountsPlateList = new List<SelectListItem>();
            public List<SelectListItem> SaddleMountsPlateList { get { return saddleMountsPlateList; } set { saddleMountsPlateList = value; } }

            public string IsAllTrailerPlate { get; set; }
            /// <summary>
            /// TrailerPlateNo uses the shared PlateNo length; State allows 30 characters.
            /// </summary>
            [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.PlateNo)]
            public string TrailerPlateNo { get; set; }
            [cTextBoxMaxlength(30)]
            public string State { get; set; }
            public bool IsSaddleMountsPlateVisible { get; set; }


            /// <summary>
            /// The flag and the 10-character BoomScoped text are separate, so BoomScoped can hold
            /// text while IsBoomScopedF is false.
            /// </summary>
            [Display(Name = "lbl32JOverride", ResourceType = typeof(AppResources))]
            public bool IsBoomScopedF { get; set; }


            [cTextBoxMaxlength(10)]
            public string BoomScoped { get; set; }

        }

        private SingleTripLoadDetailsVM _singleTripLoadDetails = new SingleTripLoadDetailsVM();
        public SingleTripLoadDetailsVM SingleTripLoadDetails
        {
            get { return _singleTripLoadDetails; }
            set { _singleTripLoadDetails = value; }
        }

        #endregion

        #region Single Trip Dimension Details

        public bool isTermSizeVisible { get; set; }

        public string NextStep { get; set; }

        /// <summary>
        /// The Ft/In properties split one measurement across two fields with different settings, so
        /// both must be read together; the load measurements are single decimal fields sized by the
        /// four constants.
        /// </summary>
        public class SingleTripDimensionDetailsVM
        {
            /// <summary>
            /// Length fields allow 7 characters, width and height 6, weight 9; for example 1234.56
            /// fits VehicleLength but not LoadWidth, and a 9-digit weight can reach 999999999.
            /// </summary>
            private const int _widthLengthMaxWidth = 7;
            private const int _widthWidthMaxWidth = 6;
            private const int _widthHeightMaxWidth = 6;
            private const int _widthWeightMaxWidth = 9;

            #region lbl Any
            [Display(Name = "lblVehicleLength", ResourceType = typeof(AppResources)),
            cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.DecimalNumbers),
            cTextBoxMaxlength(_widthLengthMaxWidth)]
            public string VehicleLength { get; set; }


            /// <summary>
            /// Feet fields use the FootOrMetre filter, length and range settings, while each inch
            /// partner uses the whole-number filter and the Inch settings.
            /// </summary>
            [Display(Name = "lblTrailerWidthFt", ResourceType = typeof(AppResources)),
            cTextboxFilter(cTextboxFilterAttribute.AppFilterType.FootOrMetre),
            cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.FootOrMetre), cRange(cRangeAttribute.RangeType.FootOrMetre1)]
            public string TrailerWidthFt { get; set; }
            [Display(Name = "lblTrailerWidthIn", ResourceType = typeof(AppResources)),
            cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers),
            cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Inch), cRange(cRangeAttribute.RangeType.Inch)]
            public string TrailerWidthIn { get; set; }


            /// <summary>
            /// MfgRatedCapacity shares the 9-character weight width but uses the whole-number
            /// filter rather than the decimal one.
            /// </summary>
            [Display(Name = "lblMfgRatedCapacity", ResourceType = typeof(AppResources)),
            cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers),
            cTextBoxMaxlength(_widthWeightMaxWidth)]
            public string MfgRatedCapacity { get; set; }




            [Display(Name = "lblLoadLength", ResourceType = typeof(AppResources)),
            cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.DecimalNumbers),
            cTextBoxMaxlength(_widthLengthMaxWidth)]
            public string LoadLength { get; set; }
            [Display(Name = "lblLoadWidth", ResourceType = typeof(AppResources)),
            cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.DecimalNumbers),
            cTextBoxMaxlength(_widthWidthMaxWidth)]
            public string LoadWidth { get; set; }

            [Display(Name = "lblLoadHeigth", ResourceType = typeof(AppResources)),
            cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.DecimalNumbers),
            cTextBoxMaxlength(_widthHeightMaxWidth)]
            public string LoadHeight { get; set; }

            [Display(Name = "lblLoadWeigth", ResourceType = typeof(AppResources)),
            cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers),
            cTextBoxMaxlength(_widthWeightMaxWidth)]
            public string LoadWeight { get; set; }

            [Display(Name = "lblBillOfLadingNbr", ResourceType = typeof(AppResources)),
            cTextBoxMaxlength(30)]
            public string BillOfLadingNbr { get; set; }

            #endregion

            #region lbl Non Legal

            [Display(Name = "lblOverLengthFt", ResourceType = typeof(AppResources)),
            cTextboxFilter(cTextboxFilterAttribute.AppFilterType.FootOrMetre),
                        cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.FootOrMetre), cRange(cRangeAttribute.RangeType.FootOrMetre1)]
            public string OverallLengthFt { get; set; }
            /// <summary>
            /// IsShowOverLegal is a plain flag with no label, separate from the three per-dimension
            /// IsOverLegal flags; nothing here derives it from them.
            /// </summary>
            public bool IsShowOverLegal { get; set; }

            [Display(Name = "lblOverallLengthIn", ResourceType = typeof(AppResources)),
            cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers),
            cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Inch), cRange(cRangeAttribute.RangeType.Inch)]
            public string OverallLengthIn { get; set; }
            [Display(Name = "lblOverLegalLength", ResourceType = typeof(AppResources))]
            public bool IsOverLegalLength { get; set; }


            [Display(Name = "lblOverallWidthFt", ResourceType = typeof(AppResources)),
            cTextboxFilter(cTextboxFilterAttribute.AppFilterType.FootOrMetre),
            cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.FootOrMetre), cRange(cRangeAttribute.RangeType.FootOrMetre1)]
            public string OverallWidthFt { get; set; }
            [Display(Name = "lblOverallWidthIn", ResourceType = typeof(AppResources)),
            cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers),
            cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Inch), cRange(cRangeAttribute.RangeType.Inch)]
            public string OverallWidthIn { get; set; }
            [Display(Name = "lblOverLegalWidth", ResourceType = typeof(AppResources))]
            public bool IsOverLegalWidth { get; set; }


            [Display(Name = "lblOverallHeightFt", ResourceType = typeof(AppResources)),
            cTextboxFilter(cTextboxFilterAttribute.AppFilterType.FootOrMetre),
            cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.FootOrMetre), cRange(cRangeAttribute.RangeType.FootOrMetre1)]
            public string OverallHeightFt { get; set; }
            [Display(Name = "lblOverallHeightIn", ResourceType = typeof(AppResources)),
            cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers),
            cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Inch), cRange(cRangeAttribute.RangeType.Inch)]
            public string OverallHeightIn { get; set; }
            [Display(Name = "lblOverLegalHeigth", ResourceType = typeof(AppResources))]
            public bool IsOverLegalHeigth { get; set; }


            /// <summary>
            /// Rear overhang and midway point feet fields use the FootOrMetre0 range type, while
            /// the overall and trailer feet fields use FootOrMetre1.
            /// </summary>
            [Display(Name = "lblRearOverhangFt", ResourceType = typeof(AppResources)),
            cTextboxFilter(cTextboxFilterAttribute.AppFilterType.FootOrMetre),
            cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.FootOrMetre), cRange(cRangeAttribute.RangeType.FootOrMetre0)]
            public string RearOverhangFt { get; set; }
            [Display(Name = "lblRearOverhangIn", ResourceType = typeof(AppResources)),
            cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers),
            cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Inch), cRange(cRangeAttribute.RangeType.Inch)]
            public string RearOverhangIn { get; set; }

            [Display(Name = "lblMidwayPoint", ResourceType = typeof(AppResources)),
            cTextboxFilter(cTextboxFilterAttribute.AppFilterType.FootOrMetre),
            cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.FootOrMetre), cRange(cRangeAttribute.RangeType.FootOrMetre0)]
            public string MidwayPointFt { get; set; }
            /// <summary>
            /// Both midway fields use the lblMidwayPoint key, so the feet and inch inputs show the
            /// same label text.
            /// </summary>
            [Display(Name = "lblMidwayPoint", ResourceType = typeof(AppResources)),
            cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers),
            cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Inch), cRange(cRangeAttribute.RangeType.Inch)]
            public string MidwayPointIn { get; set; }

            [Display(Name = "lblTrailerLengthFt", ResourceType = typeof(AppResources)),
            cTextboxFilter(cTextboxFilterAttribute.AppFilterType.FootOrMetre),
            cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.FootOrMetre), cRange(cRangeAttribute.RangeType.FootOrMetre1)]
            public string TrailerLengthFt { get; set; }
            [Display(Name = "lblTrailerLengthIn", ResourceType = typeof(AppResources)),
            cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers),
            cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Inch), cRange(cRangeAttribute.RangeType.Inch)]
            public string TrailerLengthIn { get; set; }



            /// <summary>
            /// GrossWeight has only a label, while TotalGrossVehicleWeight adds the whole-number
            /// filter, the 9-character width and the PermitWeight range.
            /// </summary>
            [Display(Name = "lblGrossWeight", ResourceType = typeof(AppResources))]
            public string GrossWeight { get; set; }
            [Display(Name = "lblTotalGVW", ResourceType = typeof(AppResources)),
            cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers),
            cTextBoxMaxlength(_widthWeightMaxWidth),
            cRange(cRangeAttribute.RangeType.PermitWeight)]
            public string TotalGrossVehicleWeight { get; set; }
            /// <summary>
            /// Null until assigned.
            /// </summary>
            public List<SelectListItem> VehicleWeightList { get; set; }
            /// <summary>
            /// IsOverweight is a string answer rather than a bool, so an unanswered question stays
            /// null instead of false.
            /// </summary>
            [Display(Name = "lblIsTheGrossVehicleWeightGreaterThan80000", ResourceType = typeof(AppResources))]
            public string IsOverweight { get; set; }
            /// <summary>
            /// The length setting comes from the UserId type, so it changes whenever that shared
            /// setting does.
            /// </summary>
            [Display(Name = "lblLoadSerialContainer", ResourceType = typeof(AppResources)), cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.UserId)]
            public string LoadSerialContainer { get; set; }
            #endregion
        }

        private SingleTripDimensionDetailsVM _singleTripDimensionDetails = new SingleTripDimensionDetailsVM();
        public SingleTripDimensionDetailsVM SingleTripDimensionDetails
        {
            get { return _singleTripDimensionDetails; }
            set { _singleTripDimensionDetails = value; }
        }

        #endregion

        #region Single Trip RGVW

        /// <summary>
        /// All three weight fields share the 9-character, whole-number setting from
        /// _widthGVWMaxWidth; the middle property is a string answer, not a bool, so it can be null
        /// when not given.
        /// </summary>
        public class SingleTripRGVWVM
        {
            private const int _widthGVWMaxWidth = 9;

            #region lbl Any
            [Display(Name = "lblRGVW", ResourceType = typeof(AppResources)),
            cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers),
            cTextBoxMaxlength(_widthGVWMaxWidth)]
            public string WithinProvinceCarrierRGVW { get; set; }

            [Display(Name = "lblIsElreriaRegistered", ResourceType = typeof(AppResources))]
            public string OOPCarrierIsBaseJurRegisteredInIRP { get; set; }

            [Display(Name = "lblIsElreriaRegisteredRGVW", ResourceType = typeof(AppResources)),
            cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers),
            cTextBoxMaxlength(_widthGVWMaxWidth)]
            public string OOPCarrierBaseJurGVWRegisteredInIRP { get; set; }

            [Display(Name = "lblIsElreriaRegisteredRGVWNot", ResourceType = typeof(AppResources)),
            cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers),
            cTextBoxMaxlength(_widthGVWMaxWidth)]
            public string OOPCarrierBaseJurGVWNotRegisteredInIRP { get; set; }


            #endregion

        }
        private SingleTripRGVWVM _singleTripRGVW = new SingleTripRGVWVM();
        public SingleTripRGVWVM SingleTripRGVW
        {
            get { return _singleTripRGVW; }
            set { _singleTripRGVW = value; }
        }

        #endregion

        #region SingleTripTemporaryPermit

        /// <summary>
        /// All five flags default to false, so a new instance has every temporary option off.
        /// </summary>
        public class SingleTripTemporaryPermit
        {

            public bool TempFuelF { get; set; }
            public bool TempTruckF { get; set; }
            public bool TempTrailer1F { get; set; }
            public bool TempTrailer2F { get; set; }
            public bool TempTrailer3F { get; set; }

        }
        private SingleTripTemporaryPermit _SingleTripTemporaryPermitDetails = new SingleTripTemporaryPermit();
        public SingleTripTemporaryPermit SingleTripTemporaryPermitDetails
        {
            get { return _SingleTripTemporaryPermitDetails; }
            set { _SingleTripTemporaryPermitDetails = value; }
        }

        #endregion

        #region Term/Size Permit 95/100/120

        /// <summary>
        /// Writing the two attributes in separate brackets has the same effect as listing them in
        /// one, so these fields match PermitNo's settings.
        /// </summary>
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.PermitNo)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.AlphaNumeric)]
        public string TermPermitNo1 { get; set; }


        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.PermitNo)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.AlphaNumeric)]
        public string TermPermitNo2 { get; set; }

        #endregion

        #region Term Size Special

        /// <summary>
        /// Stored as a string, not a bool, with no attributes.
        /// </summary>
        public string SpecialToleranceF { get; set; }

        #endregion

        #region Single Trip 32J

        /// <summary>
        /// Created at construction, so SingleTrip32JDetails is not null on a new instance.
        /// </summary>
        private SingleTrip32J _SingleTrip32JDetails = new SingleTrip32J();

        public SingleTrip32J SingleTrip32JDetails
        {
            get { return _SingleTrip32JDetails; }
            set { _SingleTrip32JDetails = value; }
        }

        /// <summary>
        /// Two bool flags, which default to false, sit beside five string-typed F answers, which
        /// default to null; code reading the string ones must handle null as well as any posted
        /// text.
        /// </summary>
        public class SingleTrip32J
        {
            [cTextBoxMaxlength(100)]
            public string LdOwnerName { get; set; }

            /// <summary>
            /// Up to 10 digits kept as a string; a 10-digit entry such as 9999999999 is above
            /// int.MaxValue (2147483647), so int parsing would fail on it where long parsing would
            /// not.
            /// </summary>
            [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers), cTextBoxMaxlength(10)]
            public string NbrOfMoves { get; set; }

            public bool AcknowledgementF { get; set; }
            public bool AgreePayF { get; set; }
            public string InvolveConstructF { get; set; }
            public string UtilitiesContactF { get; set; }
            public string CoordinatedF { get; set; }
            public string RequireRemovalF { get; set; }
            public string TrafficImpactF { get; set; }

            public string Category { get; set; }

        }

        #endregion

        #region LoadDetailsAjax

        /// <summary>
        /// Describes changes to form fields as dictionaries keyed by one string per field, one
        /// mapping to values, one to lists of strings and four to on/off flags. None of the
        /// dictionaries is initialized, so a producer must create each one it fills and a consumer
        /// must expect null for any it did not.
        /// </summary>
        public class LoadDetailsAjaxVM
        {
            public Dictionary<string, string> FieldsToSetValue { get; set; }
            public Dictionary<string, bool> FieldsToEnableDisable { get; set; }
            public Dictionary<string, bool> FieldsToCheckUncheck { get; set; }
            public Dictionary<string, bool> FieldsToShowHide { get; set; }
            /// <summary>
            /// Each key carries a whole list of strings rather than a single value.
            /// </summary>
            public Dictionary<string, List<string>> FieldsToSetDropDown { get; set; }
            public Dictionary<string, bool> FieldsToSetResetRequired { get; set; }
        }

        #endregion

        /// <summary>
        /// IsTrunnionsAxle is a plain flag separate from SpecialFieldVMPTrunnionsDetails; setting
        /// one does not touch the other.
        /// </summary>
        public bool IsTrunnionsAxle { get; set; }

        #region Distance Chart


        /// <summary>
        /// Feet fields accept 0 to 99 and inch fields 0 to 11, each within a 2-character limit; for
        /// example an inch value of 12 fails the range while 11 passes.
        /// </summary>
        [Display(Name = "lblWidthA", ResourceType = typeof(AppResources)),
        cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers),
        cTextBoxMaxlength(2), cRange(0, 99)]
        public string WidthAFt { get; set; }
        [Display(Name = "lblWidthAIn", ResourceType = typeof(AppResources)),
        cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers),
        cTextBoxMaxlength(2), cRange(0, 11)]
        public string WidthAIn { get; set; }
        [Display(Name = "lblWidthB", ResourceType = typeof(AppResources)),
        cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers),
        cTextBoxMaxlength(2), cRange(0, 99)]
        public string WidthBFt { get; set; }
        [Display(Name = "lblWidthBIn", ResourceType = typeof(AppResources)),
        cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers),
        cTextBoxMaxlength(2), cRange(0, 11)]
        public string WidthBIn { get; set; }
        [Display(Name = "lblWidthC", ResourceType = typeof(AppResources)),
        cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers),
        cTextBoxMaxlength(2), cRange(0, 99)]
        public string WidthCFt { get; set; }
        [Display(Name = "lblWidthCIn", ResourceType = typeof(AppResources)),
        cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers),
        cTextBoxMaxlength(2), cRange(0, 11)]
        public string WidthCIn { get; set; }

        #endregion


        #region Previous Page

        public bool IsInquiry { get; set; }

        #endregion

        #region Load Details

        /// <summary>
        /// One code and one description per row; LoadDetailsVM.LoadDetailsGridRows holds a list of
        /// these.
        /// </summary>
        public class LoadDetailsGridRow
        {
            public string LoadCode { get; set; }
            public string LoadDescription { get; set; }
        }

        #endregion

        #region Vehicle Analysis

        /// <summary>
        /// Every field is a string except IsSelect, which defaults to false; TotelExcessWeight is
        /// text, so sums or comparisons on it need parsing.
        /// </summary>
        public class VehicleAnalysisID
        {
            public string VehicleId { get; set; }
            public string TotelExcessWeight { get; set; }
            public string WeightCategory { get; set; }

            public bool IsSelect { get; set; }
        }

        #endregion

        #region New

        


        /// <summary>
        /// The choices are kept in RadioButtons and the pick in SelectedValue; nothing in the class
        /// checks that SelectedValue matches an entry's Value, so a value not in the list is kept
        /// as given.
        /// </summary>
        public class DynamicRadioButtons
        {
            public string SelectedValue { get; set; }

            /// <summary>
            /// No access modifier, so the field is private; it is created empty so a new instance
            /// exposes an empty, not null, RadioButtons list.
            /// </summary>
            List<RadioButton> _radioButtons = new List<RadioButton>();
            public List<RadioButton> RadioButtons
            {
                get
                {
                    return _radioButtons;
                }
                set
                {
                    _radioButtons = value;
                }
            }
        }

        public class RadioButton
        {
            public string Label { get; set; }
            public string Value { get; set; }
        }

        #endregion

        #region CustomCombineTax

        public string CustomCombineTax_f { get; set; }

        #endregion
    }
}
