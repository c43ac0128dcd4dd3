/*
 * Holds everything a pre-audit screen edits as one object graph: a root model with five section
 * models declared as nested classes. Field initializers build each section when the root is built,
 * and they also seed each checklist entry as a TaskVM with a dotted ParentModelName path, a
 * TaskType code and a Message read from AppResources. Four of the five sections also hold a
 * CommentDateVM seeded the same way. The classes contain no logic. Labels come from Display
 * resource keys, and input rules come from the project's length, mask, filter and range attributes
 * on the string properties.
 */
using System.ComponentModel.DataAnnotations;
using Utility.Core.Models.Comments;
using Utility.Core.Util;
using Utility.Standard.Resources;

namespace Utility.Core.Models.AuditTracking
{
    /// <summary>
    /// The root of the graph. AuditTrackingVM and all five sections exist as soon as the root is
    /// constructed, so a view can read model.ProgramCheckList.Task1B2A.Message at once without null
    /// checks. Assigning a section through its setter swaps the whole instance, including the tasks
    /// seeded in it.
    /// </summary>
    public class PreAuditVM:BaseViewModel
    {
        /// <summary>
        /// The target-typed new() means this starts as an empty AuditTrackingVM rather than null.
        /// </summary>
        public AuditTrackingVM AuditTrackingVM { get; set; }=new ();
        /// <summary>
        /// Has no initializer, so it is null until assigned. Nothing in this class reads it.
        /// </summary>
        public string ActiveTab { get; set; }
        /// <summary>
        /// This section is named with the bare root class name. The tasks and comments seeded below
        /// instead use a dotted path from the root, such as ProgramCheckList.Task1B2A. These are
        /// string literals, so renaming a property does not update them, and the name and the
        /// literal drift apart.
        /// </summary>
        private CaseProfileVM caseProfile = new(){ParentModelName = "PreAuditVM"};
        /// <summary>
        /// The setter stores whatever it is given, including null. That discards the instance
        /// seeded above, together with its ParentModelName and its seeded CommentDate.
        /// </summary>
        public CaseProfileVM CaseProfile
        {
            get { return caseProfile; }
            set { caseProfile = value; }
        }
        /// <summary>
        /// A plain new() that sets no ParentModelName on the section itself. Each task inside
        /// carries its own path instead.
        /// </summary>
        private ProgramCheckListVM programCheckList = new();
        public ProgramCheckListVM ProgramCheckList
        {
            get { return programCheckList; }
            set { programCheckList = value; }
        }
        /// <summary>
        /// Built eagerly like the other sections. Its eleven tasks and its comment are all created
        /// here, at root construction.
        /// </summary>
        private NotificationPackageVM notificationPackage = new();
        public NotificationPackageVM NotificationPackage
        {
            get { return notificationPackage; }
            set { notificationPackage = value; }
        }
        /// <summary>
        /// Built eagerly. It is the only section whose class holds no CommentDateVM.
        /// </summary>
        private EquipmentDistanceVM equipmentDistance = new();
        public EquipmentDistanceVM EquipmentDistance
        {
            get { return equipmentDistance; }
            set { equipmentDistance = value; }
        }
        /// <summary>
        /// Built eagerly. Its five tasks, three flags and comment are all created with the root.
        /// </summary>
        private TaxPayerFeedbackVM taxPayerFeedback = new();
        public TaxPayerFeedbackVM TaxPayerFeedback
        {
            get { return taxPayerFeedback; }
            set { taxPayerFeedback = value; }
        }
        /// <summary>
        /// Unlike the section properties, this has no initializer and stays null until something
        /// assigns it.
        /// </summary>
        public CommentsVM CommentsVM1 { get; set; }
        /// <summary>
        /// Case header fields. Every value is a string, including counts, years and dates, so a bad
        /// number or date never fails to bind; any checking comes from the attributes. Each Display
        /// Name is a key into AppResources, which DataAnnotations resolves through ResourceType to
        /// get the label text.
        /// </summary>
        public class CaseProfileVM
        {
            /// <summary>
            /// Set to PreAuditVM only by the root's initializer. A CaseProfileVM created with new()
            /// anywhere else leaves it null.
            /// </summary>
            public string ParentModelName { get; set; }
            /// <summary>
            /// Max lengths are chosen per field: 55 for names, 15 for phone and fax numbers, 10 for
            /// the case number and 255 for the addresses.
            /// </summary>
            [cTextBoxMaxlength(55)]
            [Display(Name = "lblAuditorName", ResourceType = typeof(AppResources))]
            public string Auditor { get; set; }
            [cTextBoxMaxlength(10)]
            [Display(Name = "lblCaseNbr", ResourceType = typeof(AppResources))]
            public string CaseNbr { get; set; }
            [cTextBoxMaxlength(55)]
            [Display(Name = "lblTaxPayersName", ResourceType = typeof(AppResources))]
            public string TaxPayerName { get; set; }
            [cTextBoxMaxlength(55)]
            [Display(Name = "lblDbaName", ResourceType = typeof(AppResources))]
            public string DBAName { get; set; }
            [cTextBoxMaxlength(15)]
            [Display(Name = "lblTaxPayersPhone", ResourceType = typeof(AppResources))]
            public string TaxPayerPhone { get; set; }
            [cTextBoxMaxlength(55)]
            [Display(Name = "lblContactName", ResourceType = typeof(AppResources))]
            public string ContactName { get; set; }
            [cTextBoxMaxlength(15)]
            [Display(Name = "lblContactPhone", ResourceType = typeof(AppResources))]
            public string ContactPhone { get; set; }
            [cTextBoxMaxlength(15)]
            [Display(Name = "lblFaxNo", ResourceType = typeof(AppResources))]
            public string Fax { get; set; }
            /// <summary>
            /// USDOT and TIN pair a 9-character limit with the Numbers filter. A value such as
            /// 123456789 fills the limit exactly, and a tenth digit exceeds it.
            /// </summary>
            [cTextBoxMaxlength(9)]
            [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers), Display(Name = "lblUsdot", ResourceType = typeof(AppResources))]
            public string USDOT { get; set; }
            [cTextBoxMaxlength(9)]
            [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers), Display(Name = "lblTin", ResourceType = typeof(AppResources))]
            public string TIN { get; set; }
            /// <summary>
            /// Takes the Email preset of the max-length attribute instead of a number, so the
            /// actual limit lives with that attribute.
            /// </summary>
            [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Email)]
            [Display(Name = "lblEmail", ResourceType = typeof(AppResources))]
            public string EmailId { get; set; }
            [cTextBoxMaxlength(255)]
            [Display(Name = "lblPhysicalAddress", ResourceType = typeof(AppResources))]
            public string PhysAddr { get; set; }
            [cTextBoxMaxlength(255)]
            [Display(Name = "hdrMailingAddr", ResourceType = typeof(AppResources))]
            public string MailAddr { get; set; }
            /// <summary>
            /// Thirteen characters with no Numbers filter, unlike the numeric identifiers around
            /// it.
            /// </summary>
            [cTextBoxMaxlength(13)]
            [Display(Name = "lblIftaLicenseNbr", ResourceType = typeof(AppResources))]
            public string IFTALicNo { get; set; }
            /// <summary>
            /// Every date field in this class except AuditDeliveryDate carries this same set of
            /// five attributes: Date mask, Date max length, Date range, the mask-length validator
            /// and the format validator. Display sits first on some fields and last on others, but
            /// the set does not change, so a new date field should copy the whole set.
            /// </summary>
            [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
            [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
            [cRange(cRangeAttribute.RangeType.Date)]
            [cTextBoxMaskLengthValidator, cIsDateInFormatValidator]
            [Display(Name = "lbIFTAAuditPeriod", ResourceType = typeof(AppResources))]
            public string IFTAAudPeriodFromDt { get; set; }
            /// <summary>
            /// Stored separately from the From date. Nothing in this class checks that the To date
            /// falls on or after the From date.
            /// </summary>
            [Display(Name = "lblIftaAuditPeriodTo", ResourceType = typeof(AppResources))]
            [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
            [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
            [cRange(cRangeAttribute.RangeType.Date)]
            [cTextBoxMaskLengthValidator, cIsDateInFormatValidator]
            public string IFTAAudPeriodToDt { get; set; }
            /// <summary>
            /// Nine digits with the Numbers filter, the same as USDOT and TIN.
            /// </summary>
            [cTextBoxMaxlength(9)]
            [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers), Display(Name = "lblIRPAccountNo", ResourceType = typeof(AppResources))]
            public string IRPAccountNbr { get; set; }
            /// <summary>
            /// Begins the IRP audit period pair, which carries the same date attribute set as the
            /// IFTA pair above.
            /// </summary>
            [Display(Name = "lblIRPAuditPeriod", ResourceType = typeof(AppResources))]
            [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
            [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
            [cRange(cRangeAttribute.RangeType.Date)]
            [cTextBoxMaskLengthValidator, cIsDateInFormatValidator]
            public string IRPAuditPeriodFromDt { get; set; }
            [Display(Name = "lblIRPAuditPeriodTo", ResourceType = typeof(AppResources))]
            [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
            [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
            [cRange(cRangeAttribute.RangeType.Date)]
            [cTextBoxMaskLengthValidator, cIsDateInFormatValidator]
            public string IRPAuditPeriodToDt { get; set; }
            /// <summary>
            /// Has the length limit and the Numbers filter but no cRange attribute, unlike
            /// FleetExpYear below, which does.
            /// </summary>
            [cTextBoxMaxlength(2)]
            [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers), Display(Name = "lblFleetExpirationMonth", ResourceType = typeof(AppResources))]
            public string FleetExpMonth { get; set; }
            /// <summary>
            /// Four digits plus the FleetExpirationYear range. IRPLicYr1, IRPLicYr2 and IRPLicYr3
            /// reuse this same range type for their years.
            /// </summary>
            [cTextBoxMaxlength(4)]
            [cRange(cRangeAttribute.RangeType.FleetExpirationYear)]
            [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers), Display(Name = "lblFleetExpirationYear", ResourceType = typeof(AppResources))]
            public string FleetExpYear { get; set; }
            /// <summary>
            /// Counts are digit strings of at most four characters, so the largest that fits is
            /// 9999. TotalMlg below allows nine characters.
            /// </summary>
            [cTextBoxMaxlength(4)]
            [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers), Display(Name = "lblNoOfTrucks", ResourceType = typeof(AppResources))]
            public string NoOfTrucks { get; set; }
            [cTextBoxMaxlength(4)]
            [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers), Display(Name = "lblNoOfTrailers", ResourceType = typeof(AppResources))]
            public string NoOfTrailers { get; set; }
            [cTextBoxMaxlength(4)]
            [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers), Display(Name = "lblNoOfJurs", ResourceType = typeof(AppResources))]
            public string NoOfJurisdictions { get; set; }
            /// <summary>
            /// Nine digits allow values up to 999999999.
            /// </summary>
            [cTextBoxMaxlength(9)]
            [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers), Display(Name = "lblTotalMiles", ResourceType = typeof(AppResources))]
            public string TotalMlg { get; set; }
            /// <summary>
            /// Opens a block that repeats for years 1, 2 and 3. Each block holds a license year,
            /// its from/to dates, the mileage from/to dates and an interest begin date, all with
            /// identical attributes. Only the digit in the property names and resource keys changes
            /// between blocks.
            /// </summary>
            [cTextBoxMaxlength(4)]
            [cRange(cRangeAttribute.RangeType.FleetExpirationYear)]
            [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers), Display(Name = "lblIRPLicYr1", ResourceType = typeof(AppResources))]
            public string IRPLicYr1 { get; set; }
            /// <summary>
            /// The first license-year period. Its mileage dates below form a separate pair and are
            /// not derived from these.
            /// </summary>
            [Display(Name = "lblIRPLicYr1Dt", ResourceType = typeof(AppResources))]
            [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
            [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
            [cRange(cRangeAttribute.RangeType.Date)]
            [cTextBoxMaskLengthValidator, cIsDateInFormatValidator]
            public string IRPLicYr1FromDt { get; set; }
            [Display(Name = "lblIRPLicYr1To", ResourceType = typeof(AppResources))]
            [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
            [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
            [cRange(cRangeAttribute.RangeType.Date)]
            [cTextBoxMaskLengthValidator, cIsDateInFormatValidator]
            public string IRPLicYr1ToDt { get; set; }
            /// <summary>
            /// The first mileage period is a separate pair of strings. Nothing here relates it to
            /// the license-year dates above.
            /// </summary>
            [Display(Name = "lblMlgYr1Dt", ResourceType = typeof(AppResources))]
            [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
            [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
            [cRange(cRangeAttribute.RangeType.Date)]
            [cTextBoxMaskLengthValidator, cIsDateInFormatValidator]
            public string IRPMlgYr1FromDt { get; set; }
            [Display(Name = "lblMlgYr1To", ResourceType = typeof(AppResources))]
            [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
            [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
            [cRange(cRangeAttribute.RangeType.Date)]
            [cTextBoxMaskLengthValidator, cIsDateInFormatValidator]
            public string IRPMlgYr1ToDt { get; set; }
            /// <summary>
            /// Closes the year-1 block. The year-2 block below follows the same sequence.
            /// </summary>
            [Display(Name = "lblInterestBeginDt1", ResourceType = typeof(AppResources))]
            [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
            [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
            [cRange(cRangeAttribute.RangeType.Date)]
            [cTextBoxMaskLengthValidator, cIsDateInFormatValidator]
            public string IRPInterestBeginDt1 { get; set; }
            /// <summary>
            /// Opens the year-2 block, with the same attributes as year 1.
            /// </summary>
            [cTextBoxMaxlength(4)]
            [cRange(cRangeAttribute.RangeType.FleetExpirationYear)]
            [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers), Display(Name = "lblIRPLicYr2", ResourceType = typeof(AppResources))]
            public string IRPLicYr2 { get; set; }
            [Display(Name = "lblIRPLicYr2Dt", ResourceType = typeof(AppResources))]
            [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
            [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
            [cRange(cRangeAttribute.RangeType.Date)]
            [cTextBoxMaskLengthValidator, cIsDateInFormatValidator]
            public string IRPLicYr2FromDt { get; set; }
            [Display(Name = "lblIRPLicYr2To", ResourceType = typeof(AppResources))]
            [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
            [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
            [cRange(cRangeAttribute.RangeType.Date)]
            [cTextBoxMaskLengthValidator, cIsDateInFormatValidator]
            public string IRPLicYr2ToDt { get; set; }
            [Display(Name = "lblMlgYr2Dt", ResourceType = typeof(AppResources))]
            [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
            [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
            [cRange(cRangeAttribute.RangeType.Date)]
            [cTextBoxMaskLengthValidator, cIsDateInFormatValidator]
            public string IRPMlgYr2FromDt { get; set; }
            [Display(Name = "lblMlgYr2To", ResourceType = typeof(AppResources))]
            [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
            [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
            [cRange(cRangeAttribute.RangeType.Date)]
            [cTextBoxMaskLengthValidator, cIsDateInFormatValidator]
            public string IRPMlgYr2ToDt { get; set; }
            [Display(Name = "lblInterestBeginDt2", ResourceType = typeof(AppResources))]
            [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
            [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
            [cRange(cRangeAttribute.RangeType.Date)]
            [cTextBoxMaskLengthValidator, cIsDateInFormatValidator]
            public string IRPInterestBeginDt2 { get; set; }
            /// <summary>
            /// Opens the year-3 block, the last of the repeated blocks.
            /// </summary>
            [cTextBoxMaxlength(4)]
            [cRange(cRangeAttribute.RangeType.FleetExpirationYear)]
            [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers), Display(Name = "lblIRPLicYr3", ResourceType = typeof(AppResources))]
            public string IRPLicYr3 { get; set; }
            [Display(Name = "lblIRPLicYr3Dt", ResourceType = typeof(AppResources))]
            [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
            [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
            [cRange(cRangeAttribute.RangeType.Date)]
            [cTextBoxMaskLengthValidator, cIsDateInFormatValidator]
            public string IRPLicYr3FromDt { get; set; }
            [Display(Name = "lblIRPLicYr3To", ResourceType = typeof(AppResources))]
            [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
            [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
            [cRange(cRangeAttribute.RangeType.Date)]
            [cTextBoxMaskLengthValidator, cIsDateInFormatValidator]
            public string IRPLicYr3ToDt { get; set; }
            [Display(Name = "lblMlgYr3Dt", ResourceType = typeof(AppResources))]
            [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
            [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
            [cRange(cRangeAttribute.RangeType.Date)]
            [cTextBoxMaskLengthValidator, cIsDateInFormatValidator]
            public string IRPMlgYr3FromDt { get; set; }
            [Display(Name = "lblMlgYr3To", ResourceType = typeof(AppResources))]
            [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
            [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
            [cRange(cRangeAttribute.RangeType.Date)]
            [cTextBoxMaskLengthValidator, cIsDateInFormatValidator]
            public string IRPMlgYr3ToDt { get; set; }
            [Display(Name = "lblInterestBeginDt3", ResourceType = typeof(AppResources))]
            [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
            [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
            [cRange(cRangeAttribute.RangeType.Date)]
            [cTextBoxMaskLengthValidator, cIsDateInFormatValidator]
            public string IRPInterestBeginDt3 { get; set; }
            /// <summary>
            /// Carries the full date attribute set, like the audit period dates.
            /// </summary>
            [Display(Name = "lblAuditAppoinmentDt", ResourceType = typeof(AppResources))]
            [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
            [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
            [cRange(cRangeAttribute.RangeType.Date)]
            [cTextBoxMaskLengthValidator, cIsDateInFormatValidator]
            public string AuditAppointmentDt { get; set; }
            /// <summary>
            /// Has only a Display label. It carries none of the mask, length, range or format
            /// attributes that the other date fields in this class use.
            /// </summary>
            [Display(Name = "lblAuditDeliveryDt", ResourceType = typeof(AppResources))]
            public string AuditDeliveryDate { get; set; }
            /// <summary>
            /// Seeded with CommentType 1A. The other sections use 1B, 1C and 1E, so each section's
            /// comment is identified by this code and by its ParentModelName.
            /// </summary>
            public CommentDateVM CommentDate { get; set; } = new(){ParentModelName = "CaseProfile.CommentDate",CommentType = "1A"};
        }

        /// <summary>
        /// Repeats several case-profile fields with the same attributes, but as separate
        /// properties. Nothing in this class copies values between CaseProfile and
        /// ProgramCheckList, so editing one leaves the other as it was.
        /// </summary>
        public class ProgramCheckListVM
        {
            [cTextBoxMaxlength(10)]
            [Display(Name = "lblCaseNbr", ResourceType = typeof(AppResources))]
            public string CaseNbr { get; set; }
            [cTextBoxMaxlength(55)]
            [Display(Name = "lblTaxPayersName", ResourceType = typeof(AppResources))]
            public string TaxPayerName { get; set; }
            [cTextBoxMaxlength(9)]
            [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers), Display(Name = "lblIRPAccountNo", ResourceType = typeof(AppResources))]
            public string IRPAccountNbr { get; set; }
            [cTextBoxMaxlength(9)]
            [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers), Display(Name = "lblUsdot", ResourceType = typeof(AppResources))]
            public string USDOT { get; set; }
            [cTextBoxMaxlength(13)]
            [Display(Name = "lblIftaLicenseNbr", ResourceType = typeof(AppResources))]
            public string IFTALicNo { get; set; }
            [Display(Name = "lblIRPAuditPeriod", ResourceType = typeof(AppResources))]
            [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
            [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
            [cRange(cRangeAttribute.RangeType.Date)]
            [cTextBoxMaskLengthValidator, cIsDateInFormatValidator]
            public string IRPAuditPeriodFromDt { get; set; }
            [Display(Name = "lblIRPAuditPeriodTo", ResourceType = typeof(AppResources))]
            [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
            [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
            [cRange(cRangeAttribute.RangeType.Date)]
            [cTextBoxMaskLengthValidator, cIsDateInFormatValidator]
            public string IRPAuditPeriodToDt { get; set; }
            [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
            [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
            [cRange(cRangeAttribute.RangeType.Date)]
            [cTextBoxMaskLengthValidator, cIsDateInFormatValidator]
            [Display(Name = "lbIFTAAuditPeriod", ResourceType = typeof(AppResources))]
            public string IFTAAudPeriodFromDt { get; set; }
            [Display(Name = "lblIftaAuditPeriodTo", ResourceType = typeof(AppResources))]
            [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
            [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
            [cRange(cRangeAttribute.RangeType.Date)]
            [cTextBoxMaskLengthValidator, cIsDateInFormatValidator]
            public string IFTAAudPeriodToDt { get; set; }
            /// <summary>
            /// Free text up to 100 characters.
            /// </summary>
            [cTextBoxMaxlength(100)]
            [Display(Name = "lblAuditLocation", ResourceType = typeof(AppResources))]
            public string AuditLocation { get; set; }
            /// <summary>
            /// Uses the DateTime mask and a display format instead of the date-only set. It lacks
            /// the range and format validators that the date fields carry.
            /// </summary>
            [Display(Name = "lblAuditDateTime", ResourceType = typeof(AppResources))]
            [cTextBoxMask(cTextBoxMaskAttribute.PatternType.DateTime)]
            [cDisplayFormat(cDisplayFormatAttribute.DisplayFormatType.DateTimeFormat)]
            public string AuditDt { get; set; }
            /// <summary>
            /// Task1B2A is an auto-property, while Task1B2B to Task1B2F use backing fields. Both
            /// forms create their TaskVM at construction and behave the same. Message is read from
            /// AppResources when the object is built, so the task's text is fixed at that moment
            /// rather than looked up when shown.
            /// </summary>
            public TaskVM Task1B2A { get; set; }=new(){ParentModelName = "ProgramCheckList.Task1B2A", TaskType = "1B2A",Message = AppResources.lblAuditHeader1B2A};
            /// <summary>
            /// The TaskTypes 1B2A to 1B2F run in step with the property names and resource keys,
            /// one letter per task.
            /// </summary>
            private TaskVM task1B2B=new(){ParentModelName = "ProgramCheckList.Task1B2B", TaskType = "1B2B",Message = AppResources.lblAuditHeader1B2B};
            public TaskVM Task1B2B
            {
                get { return task1B2B; }
                set { task1B2B = value; }
            }
            private TaskVM task1B2C=new(){ParentModelName = "ProgramCheckList.Task1B2C", TaskType = "1B2C",Message = AppResources.lblAuditHeader1B2C};
            public TaskVM Task1B2C
            {
                get { return task1B2C; }
                set { task1B2C = value; }
            }
            private TaskVM task1B2D=new(){ParentModelName = "ProgramCheckList.Task1B2D", TaskType = "1B2D",Message = AppResources.lblAuditHeader1B2D};
            public TaskVM Task1B2D
            {
                get { return task1B2D; }
                set { task1B2D = value; }
            }
            private TaskVM task1B2E=new(){ParentModelName = "ProgramCheckList.Task1B2E", TaskType = "1B2E",Message = AppResources.lblAuditHeader1B2E};
            public TaskVM Task1B2E
            {
                get { return task1B2E; }
                set { task1B2E = value; }
            }
            private TaskVM task1B2F=new(){ParentModelName = "ProgramCheckList.Task1B2F", TaskType = "1B2F",Message = AppResources.lblAuditHeader1B2F};
            public TaskVM Task1B2F
            {
                get { return task1B2F; }
                set { task1B2F = value; }
            }
            /// <summary>
            /// Seeded with CommentType 1B and placed after the six 1B2 tasks.
            /// </summary>
            private CommentDateVM commentDate = new(){ParentModelName = "ProgramCheckList.CommentDate",CommentType = "1B"};
            public CommentDateVM CommentDate
            {
                get { return commentDate; }
                set { commentDate = value; }
            }
        }

        /// <summary>
        /// Holds two groups of tasks with a comment between them: Task1C1 to Task1C8, then TaskR1C1
        /// to TaskR1C3.
        /// </summary>
        public class NotificationPackageVM
        {
            /// <summary>
            /// Task1C1 to Task1C8 follow the same pattern as the 1B2 tasks, with TaskType codes 1C1
            /// to 1C8 and matching resource keys.
            /// </summary>
            private TaskVM task1C1=new(){ParentModelName = "NotificationPackage.Task1C1", TaskType = "1C1", Message = AppResources.lblAuditHeader1C1};
            public TaskVM Task1C1
            {
                get { return task1C1; }
                set { task1C1 = value; }
            }
            private TaskVM task1C2=new(){ParentModelName = "NotificationPackage.Task1C2", TaskType = "1C2",Message = AppResources.lblAuditHeader1C2};
            public TaskVM Task1C2
            {
                get { return task1C2; }
                set { task1C2 = value; }
            }
            private TaskVM task1C3=new(){ParentModelName = "NotificationPackage.Task1C3", TaskType = "1C3",Message = AppResources.lblAuditHeader1C3};
            public TaskVM Task1C3
            {
                get { return task1C3; }
                set { task1C3 = value; }
            }
            private TaskVM task1C4=new(){ParentModelName = "NotificationPackage.Task1C4", TaskType = "1C4",Message = AppResources.lblAuditHeader1C4};
            public TaskVM Task1C4
            {
                get { return task1C4; }
                set { task1C4 = value; }
            }
            private TaskVM task1C5=new(){ParentModelName = "NotificationPackage.Task1C5", TaskType = "1C5",Message = AppResources.lblAuditHeader1C5};
            public TaskVM Task1C5
            {
                get { return task1C5; }
                set { task1C5 = value; }
            }
            private TaskVM task1C6=new(){ParentModelName = "NotificationPackage.Task1C6", TaskType = "1C6",Message = AppResources.lblAuditHeader1C6};
            public TaskVM Task1C6
            {
                get { return task1C6; }
                set { task1C6 = value; }
            }
            private TaskVM task1C7=new(){ParentModelName = "NotificationPackage.Task1C7", TaskType = "1C7",Message = AppResources.lblAuditHeader1C7};
            public TaskVM Task1C7
            {
                get { return task1C7; }
                set { task1C7 = value; }
            }
            private TaskVM task1C8=new(){ParentModelName = "NotificationPackage.Task1C8", TaskType = "1C8",Message = AppResources.lblAuditHeader1C8};
            public TaskVM Task1C8
            {
                get { return task1C8; }
                set { task1C8 = value; }
            }
            /// <summary>
            /// Seeded with CommentType 1C. It is declared between the two task groups but belongs
            /// to the whole section.
            /// </summary>
            private CommentDateVM commentDate = new(){ParentModelName = "NotificationPackage.CommentDate",CommentType = "1C"};
            public CommentDateVM CommentDate
            {
                get { return commentDate; }
                set { commentDate = value; }
            }
            /// <summary>
            /// TaskR1C1 to TaskR1C3 reuse the TaskType values 1C1, 1C2 and 1C3 from Task1C1 to
            /// Task1C3. They differ only in ParentModelName and Message, so code that looks tasks
            /// up by TaskType alone finds two tasks for each of these codes. ParentModelName is
            /// what tells them apart.
            /// </summary>
            private TaskVM taskR1C1=new(){ParentModelName = "NotificationPackage.TaskR1C1", TaskType = "1C1",Message = AppResources.lblAuditHeaderR1C1};
            public TaskVM TaskR1C1
            {
                get { return taskR1C1; }
                set { taskR1C1 = value; }
            }
            /// <summary>
            /// Shares TaskType 1C2 with Task1C2 and takes its text from the lblAuditHeaderR1C2 key.
            /// </summary>
            private TaskVM taskR1C2=new(){ParentModelName = "NotificationPackage.TaskR1C2", TaskType = "1C2",Message = AppResources.lblAuditHeaderR1C2};
            public TaskVM TaskR1C2
            {
                get { return taskR1C2; }
                set { taskR1C2 = value; }
            }
            /// <summary>
            /// Shares TaskType 1C3 with Task1C3 and takes its text from the lblAuditHeaderR1C3 key.
            /// </summary>
            private TaskVM taskR1C3=new(){ParentModelName = "NotificationPackage.TaskR1C3", TaskType = "1C3",Message = AppResources.lblAuditHeaderR1C3};
            public TaskVM TaskR1C3
            {
                get { return taskR1C3; }
                set { taskR1C3 = value; }
            }
        }

        /// <summary>
        /// Holds one free-text field and two tasks. It has no CommentDateVM and no attributes.
        /// </summary>
        public class EquipmentDistanceVM
        {
            /// <summary>
            /// A plain string with no length or Display attribute. This class puts no limit on it.
            /// </summary>
            public string Document { get; set; }
            /// <summary>
            /// Seeded with TaskTypes 1D1 and 1D2, but the Message keys are lblAuditHeader1B1 and
            /// lblAuditHeader1B2. Changing those resource strings therefore changes the text of
            /// these tasks as well.
            /// </summary>
            public TaskVM Task1D1 { get; set; }=new(){ParentModelName = "EquipmentDistance.Task1D1", TaskType = "1D1", Message = AppResources.lblAuditHeader1B1};
            public TaskVM Task1D2  { get; set; } = new(){ParentModelName = "EquipmentDistance.Task1D2", TaskType = "1D2", Message = AppResources.lblAuditHeader1B2};
        }

        /// <summary>
        /// Five feedback tasks, a problem-area text, three request flags and a comment, in the same
        /// seeded style as the other sections.
        /// </summary>
        public class TaxPayerFeedbackVM
        {
            /// <summary>
            /// Task1E1 to Task1E3 use TaskType codes 1E1 to 1E3, matching their property names and
            /// resource keys.
            /// </summary>
            private TaskVM task1E1=new(){ParentModelName = "TaxPayerFeedback.Task1E1", TaskType = "1E1",Message = AppResources.lblAuditHeader1E1};
            public TaskVM Task1E1
            {
                get { return task1E1; }
                set { task1E1 = value; }
            }
            private TaskVM task1E2=new(){ParentModelName = "TaxPayerFeedback.Task1E2", TaskType = "1E2",Message = AppResources.lblAuditHeader1E2};
            public TaskVM Task1E2
            {
                get { return task1E2; }
                set { task1E2 = value; }
            }
            private TaskVM task1E3=new(){ParentModelName = "TaxPayerFeedback.Task1E3", TaskType = "1E3",Message = AppResources.lblAuditHeader1E3};
            public TaskVM Task1E3
            {
                get { return task1E3; }
                set { task1E3 = value; }
            }
            /// <summary>
            /// 1E4A and 1E4B use upper-case letters in TaskType and ParentModelName but lower-case
            /// letters in the resource key names, such as lblAuditHeader1E4a. A text search for one
            /// casing misses the other.
            /// </summary>
            private TaskVM task1E4A=new(){ParentModelName = "TaxPayerFeedback.Task1E4A", TaskType = "1E4A",Message = AppResources.lblAuditHeader1E4a};
            public TaskVM Task1E4A
            {
                get { return task1E4A; }
                set { task1E4A = value; }
            }
            private TaskVM task1E4B=new(){ParentModelName = "TaxPayerFeedback.Task1E4B", TaskType = "1E4B",Message = AppResources.lblAuditHeader1E4b};
            public TaskVM Task1E4B
            {
                get { return task1E4B; }
                set { task1E4B = value; }
            }
            /// <summary>
            /// Free text up to 255 characters. Its label key continues the header numbering as 1E5.
            /// </summary>
            [cTextBoxMaxlength(255)]
            [Display(Name = "lblAuditHeader1E5", ResourceType = typeof(AppResources))]
            public string ProblemArea { get; set; }
            /// <summary>
            /// Three checkbox flags labelled 1E6a to 1E6c. Bools default to false, so a new
            /// instance starts with all three unset.
            /// </summary>
            [Display(Name = "lblAuditHeader1E6a", ResourceType = typeof(AppResources))]
            public bool ReqSaleTaxRev { get; set; }
            [Display(Name = "lblAuditHeader1E6b", ResourceType = typeof(AppResources))]
            public bool ReqTrailAud { get; set; }
            [Display(Name = "lblAuditHeader1E6c", ResourceType = typeof(AppResources))]
            public bool ReqOwnerAud { get; set; }
            /// <summary>
            /// Seeded with CommentType 1E, the last of the four section comment codes: 1A, 1B, 1C
            /// and 1E.
            /// </summary>
            private CommentDateVM commentDate = new(){ParentModelName = "TaxPayerFeedback.CommentDate",CommentType = "1E"};
            public CommentDateVM CommentDate
            {
                get { return commentDate; }
                set { commentDate = value; }
            }
        }
    }
}
