/*
 * Holds the state of a permit-definition editing form: scalar settings and flags, dropdown option
 * lists, and grids of rows for roles, documents, attachments, authorized movements, load charts
 * and special fields. Option lists start as empty lists, while some collection properties fall
 * back to a fresh empty instance whenever their backing field is null. Four grids have an integer
 * update index that starts at -1. The nested row classes other than the role row take a DTO in a
 * constructor and produce a DTO through a conversion method. Their parameterless constructors let
 * MVC model binding rebuild rows from posted form data.
 */
using System;
using System.Collections.Generic;
using Microsoft.AspNetCore.Mvc;
using System.ComponentModel.DataAnnotations;
using Utility.Core.Util;
using Microsoft.AspNetCore.Mvc.Rendering;
using Utility.Standard.Resources;
using Utility.Standard.Dto.OO.Vo;
using Utility.Standard.Util;
using Utility.Standard.Dto.OO;
using static Utility.Core.Util.cRangeAttribute;
using Microsoft.AspNetCore.Mvc.ModelBinding;
using Microsoft.Extensions.Primitives;


namespace Utility.Core.Models.OO.OOPermitDef
{
    /// <summary>
    /// MVC model binding fills the public settable properties from posted fields with matching
    /// names, and the row lists bind from indexed names such as grvDocCollection[0].DocName. If a
    /// property is renamed, a view that still posts the old name stops filling it, and nothing
    /// fails at compile time.
    /// </summary>
    public class OOPermitDefGeneralVM : OOBaseViewModel
    {
        /// <summary>
        /// The backing list is created empty so a view can enumerate the options before anything is
        /// loaded. The setter stores whatever it gets, so assigning null makes the getter return
        /// null. The same holds for the other option lists in this class that use a plain
        /// backing-field getter.
        /// </summary>
        private List<SelectListItem> _CdTblPermitCategory = new List<SelectListItem>();
        public string PermitCategory { get; set; }
        public List<SelectListItem> CdTblPermitCategory
        {
            get
            {
                return _CdTblPermitCategory;
            }
            set
            {
                _CdTblPermitCategory = value;
            }
        }

        private List<SelectListItem> _CdPermitType = new List<SelectListItem>();
        public List<SelectListItem> CdPermitType
        {
            get
            {
                return _CdPermitType;
            }
            set
            {
                _CdPermitType = value;
            }
        }

        private List<SelectListItem> _CdTblPermitStatus = new List<SelectListItem>();
        public List<SelectListItem> CdTblPermitStatus
        {
            get
            {
                return _CdTblPermitStatus;
            }
            set
            {
                _CdTblPermitStatus = value;
            }
        }

        private List<SelectListItem> _CdTblPermitDurationUnit = new List<SelectListItem>();
        public List<SelectListItem> CdTblPermitDurationUnit
        {
            get
            {
                return _CdTblPermitDurationUnit;
            }
            set
            {
                _CdTblPermitDurationUnit = value;
            }
        }

        /// <summary>
        /// With ResourceType set, DataAnnotations treats Name as the name of a public static
        /// property on AppResources and reads the label from it at run time. Renaming or removing
        /// that resource key therefore raises an error when the label is requested, not when the
        /// code is built.
        /// </summary>
        [Display(Name = "lblPermitType", ResourceType = typeof(AppResources))]
        public string PermitType { get; set; }

        /// <summary>
        /// Only a label is attached here; unlike the description and name fields below, no length
        /// or filter attribute applies to the code text.
        /// </summary>
        [Display(Name = "lblPermitCode", ResourceType = typeof(AppResources))]
        public string PermitCode { get; set; }

        /// <summary>
        /// The description and the English and French names each pass 100 to cTextBoxMaxlength
        /// separately, so changing one limit does not change the others.
        /// </summary>
        [Display(Name = "lblPermitDescription", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(100)]
        public string PermitDescription { get; set; }

        [Display(Name = "lblPermitStatus", ResourceType = typeof(AppResources))]
        public string PermitStatus { get; set; }

        [Display(Name = "lblPermitNameEN", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(100)]
        public string PermitNameEn { get; set; }

        [Display(Name = "lblPermitNameFR", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(100)]
        public string PermitNameFr { get; set; }

        /// <summary>
        /// Held as a string although the filter asks for numbers, so any conversion to a number
        /// lives outside this class and must cope with a null value. An empty text box binds as
        /// null under ASP.NET Core's default empty-string handling. The length argument 3 is the
        /// same one HoldDuration and NoOfAllowedIdenticalPermits pass.
        /// </summary>
        [Display(Name = "lblDuration", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(3)]
        [cTextboxFilter(Core.Util.cTextboxFilterAttribute.FilterType.Numbers)]
        public string PermitDuration { get; set; }

        /// <summary>
        /// Reuses the lblDuration key of PermitDuration, so the amount and its unit show the same
        /// label text; editing that resource entry changes both.
        /// </summary>
        [Display(Name = "lblDuration", ResourceType = typeof(AppResources))]
        public string PermitDurationUnit { get; set; }

        /// <summary>
        /// Dates are kept as text and carry the same five c-prefixed attributes that PermitExpDate
        /// repeats, so a change to the date handling has to be made on both properties. Nothing in
        /// this class compares the effective date with the expiry date.
        /// </summary>
        [Display(Name = "lblEffectiveDate", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaskLengthValidator]
        [cIsDateInFormatValidator]
        [cRange(cRangeAttribute.RangeType.Date)]
        public string PermitEffDate { get; set; }

        [Display(Name = "lblExpiryDate", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaskLengthValidator]
        [cIsDateInFormatValidator]
        [cRange(cRangeAttribute.RangeType.Date)]
        public string PermitExpDate { get; set; }

        /// <summary>
        /// HoldDurationUnit further down is a separate string property, and no code in this class
        /// links it to this option list.
        /// </summary>
        private List<SelectListItem> _CdTblHoldDurationUnit = new List<SelectListItem>();
        public List<SelectListItem> CdTblHoldDurationUnit
        {
            get
            {
                return _CdTblHoldDurationUnit;
            }
            set
            {
                _CdTblHoldDurationUnit = value;
            }
        }


        /// <summary>
        /// Checkbox flags such as this one bind as bool. When no value for the field is posted,
        /// model binding leaves the property at its default of false.
        /// </summary>
        [Display(Name = "lblAllowRenewal", ResourceType = typeof(AppResources))]
        public bool IsAllowRenewal { get; set; }

        [Display(Name = "lblAllowAmendment", ResourceType = typeof(AppResources))]
        public bool IsAllowAmendment { get; set; }

        /// <summary>
        /// Counts such as this one are strings with a Numbers filter, so a count left empty binds
        /// as null rather than zero. NoOfAllowedAmendment, NoOfAllowedReplacement, NoOfHolds and
        /// NoOfElementsForAutoIssue pass 2 to cTextBoxMaxlength, while NoOfAllowedIdenticalPermits
        /// passes 3.
        /// </summary>
        [Display(Name = "lblNoOfAmendments", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(2)]
        [cTextboxFilter(Core.Util.cTextboxFilterAttribute.FilterType.Numbers)]
        public string NoOfAllowedAmendment { get; set; }

        [Display(Name = "lblAllowCancellation", ResourceType = typeof(AppResources))]
        public bool IsAllowCancellation { get; set; }

        [Display(Name = "lblAllowReplace", ResourceType = typeof(AppResources))]
        public bool IsAllowReplacement { get; set; }

        [Display(Name = "lblNoOfRplc", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(2)]
        [cTextboxFilter(Core.Util.cTextboxFilterAttribute.FilterType.Numbers)]
        public string NoOfAllowedReplacement { get; set; }

        /// <summary>
        /// IsAllowHold sits beside the hold duration, unit and count fields, but nothing in this
        /// class clears or checks those fields when the flag is false. In the same way, the
        /// amendment, replacement and identical-permit counts keep any posted value whatever their
        /// flags say.
        /// </summary>
        [Display(Name = "lblAllowHold", ResourceType = typeof(AppResources))]
        public bool IsAllowHold { get; set; }

        [Display(Name = "lblHoldDuration", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(3)]
        [cTextboxFilter(Core.Util.cTextboxFilterAttribute.FilterType.Numbers)]
        public string HoldDuration { get; set; }

        /// <summary>
        /// Shares the lblHoldDuration key with HoldDuration, so both render with one label text.
        /// </summary>
        [Display(Name = "lblHoldDuration", ResourceType = typeof(AppResources))]
        public string HoldDurationUnit { get; set; }

        [Display(Name = "lblNoOftimesHold", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(2)]
        [cTextboxFilter(Core.Util.cTextboxFilterAttribute.FilterType.Numbers)]
        public string NoOfHolds { get; set; }

        [Display(Name = "lblNoElementsAutoIss", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(2)]
        [cTextboxFilter(Core.Util.cTextboxFilterAttribute.FilterType.Numbers)]
        public string NoOfElementsForAutoIssue { get; set; }

        [Display(Name = "lblAllowVehEvlConfNo", ResourceType = typeof(AppResources))]
        public bool IsAllowVehEvlConfNo { get; set; }

        [Display(Name = "lblAllowIdenticaPermit", ResourceType = typeof(AppResources))]
        public bool IsAllowIdenticalPermits { get; set; }

        [Display(Name = "lblNoOfIdenticalPermit", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(3)]
        [cTextboxFilter(Core.Util.cTextboxFilterAttribute.FilterType.Numbers)]
        public string NoOfAllowedIdenticalPermits { get; set; }

        [Display(Name = "lblAllowFleetPermit", ResourceType = typeof(AppResources))]
        public bool IsAllowFleetPermit { get; set; }

        /// <summary>
        /// IsAutoIssuance shares its lblAutoIssuance label key with IsLdAutoIssuance in the load
        /// section, while the two flags themselves are independent.
        /// </summary>
        [Display(Name = "lblAutoIssuance", ResourceType = typeof(AppResources))]
        public bool IsAutoIssuance { get; set; }

        [Display(Name = "lblForwardToHeadOffice", ResourceType = typeof(AppResources))]
        public bool IsForwardToHeadOffice { get; set; }

        [Display(Name = "lblForwToThunderBay", ResourceType = typeof(AppResources))]
        public bool IsForwardToThunderBay { get; set; }

        [Display(Name = "lblAutoIssuanceRenwl", ResourceType = typeof(AppResources))]
        public bool IsAutoIssuanceRenewal { get; set; }

        [Display(Name = "lblAutoIssuanceRepl", ResourceType = typeof(AppResources))]
        public bool IsAutoIssuanceReplace { get; set; }

        [Display(Name = "lblSelfIssuance", ResourceType = typeof(AppResources))]
        public bool IsSelfIssuance { get; set; }

        [Display(Name = "lblLoadAndDimension", ResourceType = typeof(AppResources))]
        public bool IsLoadAndDimention { get; set; }

        [Display(Name = "lblRouting", ResourceType = typeof(AppResources))]
        public bool IsRouting { get; set; }

        [Display(Name = "lblSVC", ResourceType = typeof(AppResources))]
        public bool IsSVC { get; set; }

        [Display(Name = "lblRunBridgeFormula", ResourceType = typeof(AppResources))]
        public bool IsRunBridgeFormula { get; set; }

        #region Roles Assigned
        /// <summary>
        /// The IsShow flags of the roles, documents, attachments, load and special-field sections
        /// are plain booleans without a Display attribute. This class never sets them, so they stay
        /// false until something assigns them.
        /// </summary>
        public bool IsShowRolesAssignedDetails { get; set; }

        /// <summary>
        /// Starts at -1, a value no list position can take, so any value of 0 or above can be told
        /// apart from the initial state. SvcAuthMvtOfUpdateIndex, AnPRLoadUpdateIndex and
        /// SFUpdateIndex use the same -1 start.
        /// </summary>
        private int _RolesAssignedUpdateIndex = -1;
        public int RolesAssignedUpdateIndex
        {
            get
            {
                return _RolesAssignedUpdateIndex;
            }
            set
            {
                _RolesAssignedUpdateIndex = value;
            }
        }

        [Display(Name = "lblRole", ResourceType = typeof(AppResources))]
        public string Role { get; set; }

        private List<SelectListItem> _lstRole = new List<SelectListItem>();
        public List<SelectListItem> lstRole
        {
            get
            {
                return _lstRole;
            }
            set
            {
                _lstRole = value;
            }
        }
        /// <summary>
        /// Row type for RolesAssignedList. Unlike the other nested row classes, it has no DTO
        /// constructor or conversion method in this class.
        /// </summary>
        public class RoleAssignedvVM
        {
            /// <summary>
            /// RowIndex is a plain value set by whatever builds the list; nothing here keeps it
            /// equal to the row's actual position.
            /// </summary>
            public int RowIndex { get; set; }
            public bool IsDelete { get; set; }
            public string RoleName { get; set; }
            public string RoleDesc { get; set; }
        }

        /// <summary>
        /// Starts null rather than empty and has no fallback getter, unlike gvAuthMvrOf and
        /// SpecialFieldsGrid, so code that enumerates it must check for null first.
        /// </summary>
        public List<RoleAssignedvVM> RolesAssignedList { get; set; } = null;

        #endregion

        #region Document Collection
        private List<SelectListItem> _lstPermitTemplate = new List<SelectListItem>();
        public List<SelectListItem> lstPermitTemplate
        {
            get
            {
                return _lstPermitTemplate;
            }
            set
            {
                _lstPermitTemplate = value;
            }
        }

        /// <summary>
        /// Declared as a string, not as an uploaded-file type, so model binding fills it only from
        /// a posted text value with this name and never with file content; fileAttachment below
        /// works the same way.
        /// </summary>
        [Display(Name = "lblApplicationForm", ResourceType = typeof(AppResources))]
        public string fileAppForm { get; set; }

        /// <summary>
        /// The chosen template is a plain string, and nothing in this class checks the value
        /// against lstPermitTemplate.
        /// </summary>
        [Display(Name = "lblPermitTemplate", ResourceType = typeof(AppResources))]
        public string PermitTemplate { get; set; }

        [Display(Name = "lblPrintOnSecurePaper", ResourceType = typeof(AppResources))]
        public bool IsPrintOnSecurePaper { get; set; }

        [Display(Name = "lblPrintOnSecurePaperForAmend", ResourceType = typeof(AppResources))]
        public bool IsPrintOnSecurePaperForAmend { get; set; }

        public bool IsShowDocumentCollection { get; set; }

        /// <summary>
        /// Row of the document-collection grid. It is built from McsPermitDefDocDto but converts to
        /// McsPermitDefDocDtoVo, a different type. A change to the document columns therefore has
        /// to be made in both the constructor and GetMcsPermitDefDocDtoVo.
        /// </summary>
        public class PermitDefinitionDocumentVM
        {
            /// <summary>
            /// These fields back the expression-bodied properties below, while the six
            /// IsMandatoryFor flags use auto-properties and have no named backing fields.
            /// </summary>
            private string baseJur;
            private string docDesc;
            private int docId;
            private string docName;
            private string isMandatory;
            private DateTime lastUpdTs;
            private string lastUpdUserid;
            private string officeId;
            private string permitCd;
            private int permitSeqNbr;
            /// <summary>
            /// Only the outgoing conversion reads _isSelected, turning it into ChkDeleDte; the DTO
            /// constructor never sets it, so it starts false on rows loaded from a DTO.
            /// </summary>
            private bool _isSelected;
            /// <summary>
            /// Neither mapping touches DocumentStatuses, Status or DocumentRefNo. On rows built
            /// from a DTO they keep their defaults of null, null and 0, and they are not carried
            /// into the outgoing value object.
            /// </summary>
            private Dictionary<string, string> documentStatuses;
            private string status;
            private int documentRefNo;
            /// <summary>
            /// RowIndex is outside both mappings and stays 0 unless it is set after construction.
            /// </summary>
            public int RowIndex { get; set; }

            /// <summary>
            /// Used when MVC model binding creates rows from posted form data; such rows start with
            /// every field at its default value.
            /// </summary>
            public PermitDefinitionDocumentVM() { }
            /// <summary>
            /// Copies the identity, description and audit fields and the six mandatory flags from
            /// the DTO. A null argument throws NullReferenceException at the first member access.
            /// IsMandatory is copied here as the raw string, but GetMcsPermitDefDocDtoVo rebuilds
            /// it from the flags, not from this string.
            /// </summary>
            public PermitDefinitionDocumentVM(McsPermitDefDocDto mcsPermitDefDocDto)
            {
                this.BaseJur = mcsPermitDefDocDto.BaseJur;
                this.DocDesc = mcsPermitDefDocDto.DocDesc;
                this.DocId = mcsPermitDefDocDto.DocId;
                this.DocName = mcsPermitDefDocDto.DocName;
                this.IsMandatory = mcsPermitDefDocDto.IsMandatory;
                this.LastUpdTs = mcsPermitDefDocDto.LastUpdTs;
                this.LastUpdUserid = mcsPermitDefDocDto.LastUpdUserid;
                this.OfficeId = mcsPermitDefDocDto.OfficeId;
                this.PermitCd = mcsPermitDefDocDto.PermitCd;
                this.PermitSeqNbr = mcsPermitDefDocDto.PermitSeqNbr;

                this.IsMandatoryForAmendment = mcsPermitDefDocDto.IsMandatoryForAmendment;
                this.IsMandatoryForCancellation = mcsPermitDefDocDto.IsMandatoryForCancellation;
                this.IsMandatoryForHold = mcsPermitDefDocDto.IsMandatoryForHold;
                this.IsMandatoryForNew = mcsPermitDefDocDto.IsMandatoryForNew;
                this.IsMandatoryForRenewal = mcsPermitDefDocDto.IsMandatoryForRenewal;
                this.IsMandatoryForReplacement = mcsPermitDefDocDto.IsMandatoryForReplacement;
            }

            public string BaseJur { get => baseJur; set => baseJur = value; }
            public string DocDesc { get => docDesc; set => docDesc = value; }
            public int DocId { get => docId; set => docId = value; }
            public string DocName { get => docName; set => docName = value; }
            public string IsMandatory { get => isMandatory; set => isMandatory = value; }
            public DateTime LastUpdTs { get => lastUpdTs; set => lastUpdTs = value; }
            public string LastUpdUserid { get => lastUpdUserid; set => lastUpdUserid = value; }
            public string OfficeId { get => officeId; set => officeId = value; }
            public string PermitCd { get => permitCd; set => permitCd = value; }
            public int PermitSeqNbr { get => permitSeqNbr; set => permitSeqNbr = value; }
            /// <summary>
            /// One flag per operation. GetMcsPermitDefDocDtoVo combines them in the order New,
            /// Renewal, Replacement, Amendment, Hold, Cancellation, and that order fixes each
            /// flag's position in the IsMandatory string; the constructor assigns them in a
            /// different order, which does not matter there.
            /// </summary>
            public bool IsMandatoryForNew { get; set; }
            public bool IsMandatoryForRenewal { get; set; }
            public bool IsMandatoryForReplacement { get; set; }
            public bool IsMandatoryForAmendment { get; set; }
            public bool IsMandatoryForHold { get; set; }
            public bool IsMandatoryForCancellation { get; set; }

            public bool IsSelected { get => _isSelected; set => _isSelected = value; }
            public Dictionary<string, string> DocumentStatuses { get => documentStatuses; set => documentStatuses = value; }
            public string Status { get => status; set => status = value; }
            public int DocumentRefNo { get => documentRefNo; set => documentRefNo = value; }

            /// <summary>
            /// Builds the outgoing value object field by field. Only DocDesc passes through
            /// StringUtil.trimToEmpty; the other strings are copied as held.
            /// </summary>
            public McsPermitDefDocDtoVo GetMcsPermitDefDocDtoVo()
            {
                var dtoVo = new McsPermitDefDocDtoVo();
                // The row's selection checkbox travels outward as ChkDeleDte.
                dtoVo.ChkDeleDte = this.IsSelected;
                dtoVo.BaseJur = this.BaseJur;
                dtoVo.DocDesc = StringUtil.trimToEmpty(this.DocDesc);
                dtoVo.DocId = this.DocId;
                dtoVo.DocName = this.DocName;
                // This copy of IsMandatory is overwritten a few statements later, so the raw
                // string held by the row never reaches the caller.
                dtoVo.IsMandatory = this.IsMandatory;
                dtoVo.LastUpdTs = this.LastUpdTs;
                dtoVo.LastUpdUserid = this.LastUpdUserid;
                dtoVo.OfficeId = this.OfficeId;
                dtoVo.PermitCd = this.PermitCd;
                dtoVo.PermitSeqNbr = this.PermitSeqNbr;

                dtoVo.IsMandatoryForAmendment = this.IsMandatoryForAmendment;
                dtoVo.IsMandatoryForCancellation = this.IsMandatoryForCancellation;
                dtoVo.IsMandatoryForHold = this.IsMandatoryForHold;
                dtoVo.IsMandatoryForNew = this.IsMandatoryForNew;
                dtoVo.IsMandatoryForRenewal = this.IsMandatoryForRenewal;
                dtoVo.IsMandatoryForReplacement = this.IsMandatoryForReplacement;

                // Six Y or N characters, one per flag, in the fixed order New, Renewal,
                // Replacement, Amendment, Hold, Cancellation. For example, New true, Renewal
                // false, Replacement true, Amendment false, Hold false and Cancellation true give
                // "YNYNNY", and all false give "NNNNNN". Reordering these terms changes which flag
                // each position stands for to anything that reads the string.
                dtoVo.IsMandatory = (dtoVo.IsMandatoryForNew ? "Y" : "N")
                    + (dtoVo.IsMandatoryForRenewal ? "Y" : "N")
                    + (dtoVo.IsMandatoryForReplacement ? "Y" : "N")
                    + (dtoVo.IsMandatoryForAmendment ? "Y" : "N")
                    + (dtoVo.IsMandatoryForHold ? "Y" : "N")
                    + (dtoVo.IsMandatoryForCancellation ? "Y" : "N");

                return dtoVo;
            }
        }

        /// <summary>
        /// Document grid rows. The list is created empty and replaced wholesale by the setter, null
        /// included, and the getter has no fallback.
        /// </summary>
        private List<PermitDefinitionDocumentVM> _grvDocCollection = new List<PermitDefinitionDocumentVM>();
        public List<PermitDefinitionDocumentVM> grvDocCollection
        {
            get
            {
                return _grvDocCollection;
            }
            set
            {
                _grvDocCollection = value;
            }
        }

        private List<SelectListItem> _CdTblDocType = new List<SelectListItem>();
        public List<SelectListItem> CdTblDocType
        {
            get
            {
                return _CdTblDocType;
            }
            set
            {
                _CdTblDocType = value;
            }
        }
        /// <summary>
        /// DocType is labelled with the lblDocName key, so it shows the document-name label text.
        /// </summary>
        [Display(Name = "lblDocName", ResourceType = typeof(AppResources))]
        public string DocType { get; set; }

        #endregion
        #region Attachments
        public bool IsShowAttachmentUpload { get; set; }

        private List<SelectListItem> _CdTblSubPermitName = new List<SelectListItem>();
        public List<SelectListItem> CdTblSubPermitName
        {
            get
            {
                return _CdTblSubPermitName;
            }
            set
            {
                _CdTblSubPermitName = value;
            }
        }

        /// <summary>
        /// Holds CdPermitDefinitionDto objects directly rather than a row view model, so this grid
        /// has no conversion method of its own in this class.
        /// </summary>
        private List<CdPermitDefinitionDto> _gvDocuments = new List<CdPermitDefinitionDto>();
        public List<CdPermitDefinitionDto> gvDocuments
        {
            get
            {
                return _gvDocuments;
            }
            set
            {
                _gvDocuments = value;
            }
        }

        [Display(Name = "lblPermitName", ResourceType = typeof(AppResources))]
        public string SubPermitName { get; set; }

        /// <summary>
        /// Like fileAppForm, this is a string filled only from a posted text value.
        /// </summary>
        [Display(Name = "hdrAttchmentUpload", ResourceType = typeof(AppResources))]
        public string fileAttachment { get; set; }

        #endregion

        #region Define SVC Excluded Authorized Movements List

        private List<SelectListItem> _CdTblSubPermitNameAuthMvtOf = new List<SelectListItem>();
        public List<SelectListItem> CdTblSubPermitNameAuthMvtOf
        {
            get
            {
                return _CdTblSubPermitNameAuthMvtOf;
            }
            set
            {
                _CdTblSubPermitNameAuthMvtOf = value;
            }
        }

        /// <summary>
        /// Created empty, but the getter still guards against null because the setter accepts null.
        /// The fallback list is a new object on every read and is never stored, so rows added to
        /// gvAuthMvrOf while the field is null are lost. Assign a list through the setter first.
        /// </summary>
        private List<SVCAuthorizingMovmentOfVM> _gvAuthMvrOf = new List<SVCAuthorizingMovmentOfVM>();
        public List<SVCAuthorizingMovmentOfVM> gvAuthMvrOf
        {
            get
            {
                return _gvAuthMvrOf != null ? _gvAuthMvrOf : new List<SVCAuthorizingMovmentOfVM>();
            }
            set
            {
                _gvAuthMvrOf = value;
            }
        }

        [Display(Name = "lblAuthMvtOfE", ResourceType = typeof(AppResources))]
        public string AuthMvtOfEn { get; set; }

        [Display(Name = "lblAuthMvtOfF", ResourceType = typeof(AppResources))]
        public string AuthMvtOfFr { get; set; }

        [Display(Name = "SvcAuthMvtOfUpdateIndex", ResourceType = typeof(AppResources))]
        public string SubPermitNameAuthMvtOf { get; set; }

        private int _SvcAuthMvtOfUpdateIndex = -1;

        public int SvcAuthMvtOfUpdateIndex
        {
            get
            {
                return _SvcAuthMvtOfUpdateIndex;
            }
            set
            {
                _SvcAuthMvtOfUpdateIndex = value;
            }
        }

        /// <summary>
        /// Row of the authorized-movements grid. Unlike the document row, it reads from and
        /// converts to the same SvcAuthMvtOfDto type, so a row can be rebuilt from its own output
        /// if the constructor and ConvertToSvcAuthMvtOfDto stay in step field for field.
        /// </summary>
        public class SVCAuthorizingMovmentOfVM
        {
            private string authMvtOfE;
            private string authMvtOfF;
            private string genSvcPermitName;
            private bool isSelect;
            private int seqNbr;

            public SVCAuthorizingMovmentOfVM() { }
            /// <summary>
            /// Copies all five DTO fields. A null DTO throws NullReferenceException at the first
            /// member access.
            /// </summary>
            public SVCAuthorizingMovmentOfVM(SvcAuthMvtOfDto svcAuthMvtOfDto)
            {
                this.AuthMvtOfE = svcAuthMvtOfDto.AuthMvtOfE;
                this.AuthMvtOfF = svcAuthMvtOfDto.AuthMvtOfF;
                this.GenSvcPermitName = svcAuthMvtOfDto.GenSvcPermitName;
                this.IsSelect = svcAuthMvtOfDto.IsSelect;
                this.SeqNbr = svcAuthMvtOfDto.SeqNbr;
            }

            public string AuthMvtOfE { get => authMvtOfE; set => authMvtOfE = value; }
            public string AuthMvtOfF { get => authMvtOfF; set => authMvtOfF = value; }
            public string GenSvcPermitName { get => genSvcPermitName; set => genSvcPermitName = value; }
            public bool IsSelect { get => isSelect; set => isSelect = value; }
            public int SeqNbr { get => seqNbr; set => seqNbr = value; }
            /// <summary>
            /// Index is outside both mappings and is 0 on rows built from a DTO.
            /// </summary>
            public int Index { get; set; }

            /// <summary>
            /// IsSelect and SeqNbr are copied as they are, while each of the three text fields
            /// passes through StringUtil.trimToEmpty.
            /// </summary>
            public SvcAuthMvtOfDto ConvertToSvcAuthMvtOfDto()
            {
                var dto = new SvcAuthMvtOfDto();
                dto.AuthMvtOfE = StringUtil.trimToEmpty(this.AuthMvtOfE);
                dto.AuthMvtOfF = StringUtil.trimToEmpty(this.AuthMvtOfF);
                dto.GenSvcPermitName = StringUtil.trimToEmpty(this.GenSvcPermitName);
                dto.IsSelect = this.IsSelect;
                dto.SeqNbr = this.SeqNbr;
                return dto;
            }
        }

        #endregion

        #region  Define Permit Load And Dimension Tab
        public bool IsShowLoadDetails { get; set; }

        private List<SelectListItem> _CdTblLoadCategory = new List<SelectListItem>();
        public List<SelectListItem> CdTblLoadCategory
        {
            get
            {
                return _CdTblLoadCategory;
            }
            set
            {
                _CdTblLoadCategory = value;
            }
        }

        private List<SelectListItem> _CdTblSubCategory = new List<SelectListItem>();
        public List<SelectListItem> CdTblSubCategory
        {
            get
            {
                return _CdTblSubCategory;
            }
            set
            {
                _CdTblSubCategory = value;
            }
        }

        private List<SelectListItem> _CdTblLoadType = new List<SelectListItem>();
        public List<SelectListItem> CdTblLoadType
        {
            get
            {
                return _CdTblLoadType;
            }
            set
            {
                _CdTblLoadType = value;
            }
        }

        private List<SelectListItem> _CdTblEquipmentType = new List<SelectListItem>();
        public List<SelectListItem> CdTblEquipmentType
        {
            get
            {
                return _CdTblEquipmentType;
            }
            set
            {
                _CdTblEquipmentType = value;
            }
        }

        /// <summary>
        /// Load-chart rows. The setter accepts null and the getter has no fallback, unlike
        /// gvAuthMvrOf and SpecialFieldsGrid.
        /// </summary>
        private List<PermitLoadChartVM> _grvLoadDetails = new List<PermitLoadChartVM>();
        public List<PermitLoadChartVM> grvLoadDetails
        {
            get
            {
                return _grvLoadDetails;
            }
            set
            {
                _grvLoadDetails = value;
            }
        }

        private int _AnPRLoadUpdateIndex = -1;
        public int AnPRLoadUpdateIndex
        {
            get
            {
                return _AnPRLoadUpdateIndex;
            }
            set
            {
                _AnPRLoadUpdateIndex = value;
            }
        }

        /// <summary>
        /// The four load selections are plain strings. Each PermitLoadChartVM row keeps both a Cd
        /// and a String form for category, subcategory, load type and equipment type, and this
        /// class never fills those from these selections.
        /// </summary>
        [Display(Name = "lblLoadCategory", ResourceType = typeof(AppResources))]
        public string LoadCategory { get; set; }

        [Display(Name = "lblSubCategory", ResourceType = typeof(AppResources))]
        public string SubCategory { get; set; }

        [Display(Name = "lblLoadType", ResourceType = typeof(AppResources))]
        public string LoadType { get; set; }

        [Display(Name = "lblEquipmentType", ResourceType = typeof(AppResources))]
        public string EquipmentType { get; set; }

        /// <summary>
        /// Shares the lblAutoIssuance key with IsAutoIssuance, but is a separate flag. The row
        /// class stores auto issuance as the string AllwAutoIssuance.
        /// </summary>
        [Display(Name = "lblAutoIssuance", ResourceType = typeof(AppResources))]
        public bool IsLdAutoIssuance { get; set; }

        [Display(Name = "lblAllowWithOtherLoad", ResourceType = typeof(AppResources))]
        public bool IsLdAllowWithOther { get; set; }

        /// <summary>
        /// The load-level English and French authorizing texts pass 500 to cTextBoxMaxlength, while
        /// AuthMvtOfEn and AuthMvtOfFr in the SVC section carry no length attribute.
        /// </summary>
        [Display(Name = "lblAuthMvtOfE", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(500)]
        public string LdAuthMvtOfEn { get; set; }

        [Display(Name = "lblAuthMvtOfF", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(500)]
        public string LdAuthMvtOfFr { get; set; }

        //Permit Standard/Special Thresholds > Dimensions > Width Tab Data Fields
        [Display(Name = "lblFillable", ResourceType = typeof(AppResources))]
        public bool IsLdWidthFillable { get; set; }

        /// <summary>
        /// Width, height and length each get a Fillable flag and an HTA flag as bool on this form,
        /// while PermitLoadChartVM keeps its fillable and HTA values as strings. No conversion
        /// between the two forms exists in this class.
        /// </summary>
        [Display(Name = "lblHta", ResourceType = typeof(AppResources))]
        public bool IsLdWidthHTA { get; set; }

        /// <summary>
        /// Decimal text; the load-chart row keeps its allowed widths as decimal values, so this
        /// entry field and the row use different types.
        /// </summary>
        [Display(Name = "lblTwoLane", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(6)]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.DecimalNumbers)]
        public string LdWidthTwoLane { get; set; }

        /// <summary>
        /// RangeType.FleetNo resolves through the using static import of cRangeAttribute, the same
        /// enum that the inch fields name in full as cRangeAttribute.RangeType.Inch. The overall
        /// height and length foot fields repeat this exact attribute set.
        /// </summary>
        [Display(Name = "lblOverallWidthFt", ResourceType = typeof(AppResources))]
        [cTextboxFilter(cTextboxFilterAttribute.AppFilterType.FootOrMetre)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.FleetNo)]
        [cRange(RangeType.FleetNo)]
        public string OverallWidthFt { get; set; }

        /// <summary>
        /// Inches use the Numbers filter, while the foot fields use AppFilterType.FootOrMetre. The
        /// overall height and length inch fields repeat this set of attributes.
        /// </summary>
        [Display(Name = "lblOverallWidthIn", ResourceType = typeof(AppResources))]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Inch)]
        [cRange(cRangeAttribute.RangeType.Inch)]
        public string OverallWidthIn { get; set; }

        [Display(Name = "lblMultiLane", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(6)]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.DecimalNumbers)]
        public string LdWidthMultiLane { get; set; }

        //Permit Standard/Special Thresholds > Dimensions > Height Tab Data Fields
        [Display(Name = "lblFillable", ResourceType = typeof(AppResources))]
        public bool IsLdHeightFillable { get; set; }

        [Display(Name = "lblHta", ResourceType = typeof(AppResources))]
        public bool IsLdHeightHTA { get; set; }

        [Display(Name = "lblMaximumHeight", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(6)]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.DecimalNumbers)]
        public string LdHeightMax { get; set; }

        [Display(Name = "lblOverallHeightFt", ResourceType = typeof(AppResources))]
        [cTextboxFilter(cTextboxFilterAttribute.AppFilterType.FootOrMetre)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.FleetNo)]
        [cRange(RangeType.FleetNo)]
        public string OverallHeightFt { get; set; }

        [Display(Name = "lblOverallHeightIn", ResourceType = typeof(AppResources))]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Inch)]
        [cRange(cRangeAttribute.RangeType.Inch)]
        public string OverallHeightIn { get; set; }

        //Permit Standard/Special Thresholds > Dimensions > Length Tab Data Fields
        [Display(Name = "lblFillable", ResourceType = typeof(AppResources))]
        public bool IsLdLengthFillable { get; set; }

        [Display(Name = "lblHta", ResourceType = typeof(AppResources))]
        public bool IsLdLengthHTA { get; set; }

        [Display(Name = "lblMaximumLength", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(6)]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.DecimalNumbers)]
        public string LdLengthMax { get; set; }

        [Display(Name = "lblOverLengthFt", ResourceType = typeof(AppResources))]
        [cTextboxFilter(cTextboxFilterAttribute.AppFilterType.FootOrMetre)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.FleetNo)]
        [cRange(RangeType.FleetNo)]
        public string OverallLengthFt { get; set; }

        [Display(Name = "lblOverallLengthIn", ResourceType = typeof(AppResources))]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Inch)]
        [cRange(cRangeAttribute.RangeType.Inch)]
        public string OverallLengthIn { get; set; }

        //Permit Standard/Special Thresholds > Dimensions > Weight Tab Data Fields
        [Display(Name = "lblHta", ResourceType = typeof(AppResources))]
        public bool IsLdWeightHTA { get; set; }

        /// <summary>
        /// Weight has no Fillable flag, unlike width, height and length. It has the HTA flag plus
        /// the standard and special flags, all independent booleans.
        /// </summary>
        [Display(Name = "lblStdAnnual", ResourceType = typeof(AppResources))]
        public bool IsLdWeightStandard { get; set; }

        [Display(Name = "lblSpecialWts", ResourceType = typeof(AppResources))]
        public bool IsLdWeightSpecial { get; set; }

        /// <summary>
        /// The backing field starts null, and the getter returns a new CheckBoxList on each read
        /// while it stays null without storing it. Changes made to that returned object are not
        /// kept, so assign an instance through the setter before filling it. SinglLoadTypeCarry and
        /// SinglLoadTypeOperate behave the same way.
        /// </summary>
        private CheckBoxList _SinglLoadTypeTow = null;
        public CheckBoxList SinglLoadTypeTow
        {
            get
            {
                return _SinglLoadTypeTow != null ? _SinglLoadTypeTow : new CheckBoxList();
            }
            set
            {
                _SinglLoadTypeTow = value;
            }
        }

        private CheckBoxList _SinglLoadTypeCarry = null;
        public CheckBoxList SinglLoadTypeCarry
        {
            get
            {
                return _SinglLoadTypeCarry != null ? _SinglLoadTypeCarry : new CheckBoxList();
            }
            set
            {
                _SinglLoadTypeCarry = value;
            }
        }

        private CheckBoxList _SinglLoadTypeOperate = null;
        public CheckBoxList SinglLoadTypeOperate
        {
            get
            {
                return _SinglLoadTypeOperate != null ? _SinglLoadTypeOperate : new CheckBoxList();
            }
            set
            {
                _SinglLoadTypeOperate = value;
            }
        }

        /// <summary>
        /// Row of the load-chart grid, mapped to and from McsPermitLoadChartDtoVo. Most yes/no
        /// values are kept as strings here, while the allowed dimensions are decimals.
        /// </summary>
        public class PermitLoadChartVM
        {

            private bool _IsDelte;
            private string baseJur;
            private string permitCd;
            private int permitSeqNbr;
            private int loadId;
            private string loadCategoryE;
            private string loadCategoryF;
            private string loadSubCategoryE;
            private string loadSubCategoryF;
            private string loadTypeE;
            private string loadTypeF;
            private string equipTypeE;
            private string equipTypeF;
            /// <summary>
            /// allwAutoIssuance is a string in the row, while the form's IsLdAutoIssuance is a
            /// bool.
            /// </summary>
            private string allwAutoIssuance;

            private string heightFillableF;
            private string heightHtaOnly;
            /// <summary>
            /// The allowed dimensions are non-nullable decimals, so inside the row an unset value
            /// cannot be told apart from 0.
            /// </summary>
            private decimal allwdHeight;

            private string lengthFillableF;
            private string lengthHtaOnly;
            private decimal allwdLength;

            private string widthFillableF;
            private string widthHtaOnly;
            private decimal allwdWidthMultiLane;
            private decimal allwdWidthTwoLane;

            private string weightHtaOnly;
            private string weightStdOnly;
            private string weightSpcOnly;

            private string authorizingLoadDescE;
            private string authorizingLoadDescF;

            private string lastUpdUserid;
            private DateTime lastUpdTs;
            private string officeId;

            /// <summary>
            /// IsDelete maps to ChkDeleDte in both directions, unlike the document row, whose
            /// selection flag only flows outward.
            /// </summary>
            public bool IsDelete { get => _IsDelte; set => _IsDelte = value; }
            public int RowIndex { get; set; }

            /// <summary>
            /// These eight properties use backing fields declared further down with string.Empty
            /// initializers. C# runs field initializers before any constructor body, wherever the
            /// fields are declared, so their position in the file does not matter.
            /// </summary>
            public string LoadCategoryString { get => loadCategoryString; set => loadCategoryString = value; }
            public string LoadCategoryCd { get => loadCategoryCd; set => loadCategoryCd = value; }
            public string LoadSubCategoryString { get => loadSubCategoryString; set => loadSubCategoryString = value; }
            public string LoadSubCategoryCd { get => loadSubCategoryCd; set => loadSubCategoryCd = value; }
            public string LoadTypeString { get => loadTypeString; set => loadTypeString = value; }
            public string LoadTypeCd { get => loadTypeCd; set => loadTypeCd = value; }
            public string EquipTypeString { get => equipTypeString; set => equipTypeString = value; }
            public string EquipTypeCd { get => equipTypeCd; set => equipTypeCd = value; }
            public string BaseJur { get => baseJur; set => baseJur = value; }
            public string PermitCd { get => permitCd; set => permitCd = value; }
            public int PermitSeqNbr { get => permitSeqNbr; set => permitSeqNbr = value; }
            public int LoadId { get => loadId; set => loadId = value; }
            public string LoadCategoryE { get => loadCategoryE; set => loadCategoryE = value; }
            public string LoadCategoryF { get => loadCategoryF; set => loadCategoryF = value; }
            public string LoadSubCategoryE { get => loadSubCategoryE; set => loadSubCategoryE = value; }
            public string LoadSubCategoryF { get => loadSubCategoryF; set => loadSubCategoryF = value; }
            public string LoadTypeE { get => loadTypeE; set => loadTypeE = value; }
            public string LoadTypeF { get => loadTypeF; set => loadTypeF = value; }
            public string EquipTypeE { get => equipTypeE; set => equipTypeE = value; }
            public string EquipTypeF { get => equipTypeF; set => equipTypeF = value; }
            public string AllwAutoIssuance { get => allwAutoIssuance; set => allwAutoIssuance = value; }
            /// <summary>
            /// A string auto-property mapped to AllwOther in both directions, although the
            /// form-level property with the same name is a bool.
            /// </summary>
            public string IsLdAllowWithOther { get; set; }
            public string HeightFillableF { get => heightFillableF; set => heightFillableF = value; }
            public string HeightHtaOnly { get => heightHtaOnly; set => heightHtaOnly = value; }
            public decimal AllwdHeight { get => allwdHeight; set => allwdHeight = value; }
            public string LengthFillableF { get => lengthFillableF; set => lengthFillableF = value; }
            public string LengthHtaOnly { get => lengthHtaOnly; set => lengthHtaOnly = value; }
            public decimal AllwdLength { get => allwdLength; set => allwdLength = value; }
            public string WidthFillableF { get => widthFillableF; set => widthFillableF = value; }
            public string WidthHtaOnly { get => widthHtaOnly; set => widthHtaOnly = value; }
            public decimal AllwdWidthMultiLane { get => allwdWidthMultiLane; set => allwdWidthMultiLane = value; }
            public decimal AllwdWidthTwoLane { get => allwdWidthTwoLane; set => allwdWidthTwoLane = value; }
            public string WeightHtaOnly { get => weightHtaOnly; set => weightHtaOnly = value; }
            public string WeightStdOnly { get => weightStdOnly; set => weightStdOnly = value; }
            public string WeightSpcOnly { get => weightSpcOnly; set => weightSpcOnly = value; }
            public string AuthorizingLoadDescE { get => authorizingLoadDescE; set => authorizingLoadDescE = value; }
            public string AuthorizingLoadDescF { get => authorizingLoadDescF; set => authorizingLoadDescF = value; }
            public string LastUpdUserid { get => lastUpdUserid; set => lastUpdUserid = value; }
            public DateTime LastUpdTs { get => lastUpdTs; set => lastUpdTs = value; }
            public string OfficeId { get => officeId; set => officeId = value; }

            /// <summary>
            /// A row made by the parameterless constructor therefore has empty strings in these
            /// eight properties but null in the other text fields. The DTO constructor replaces
            /// them with whatever the DTO holds, null included.
            /// </summary>
            private string loadCategoryString = string.Empty;
            private string loadCategoryCd = string.Empty;
            private string loadSubCategoryString = string.Empty;
            private string loadSubCategoryCd = string.Empty;
            private string loadTypeString = string.Empty;
            private string loadTypeCd = string.Empty;
            private string equipTypeString = string.Empty;
            private string equipTypeCd = string.Empty;

            public PermitLoadChartVM() { }
            /// <summary>
            /// Takes the same McsPermitLoadChartDtoVo type that GetMcsPermitLoadChartDtoVo returns,
            /// so a row can be rebuilt from its own output. Every property except RowIndex is
            /// assigned, and a null argument throws NullReferenceException at the first assignment.
            /// </summary>
            public PermitLoadChartVM(McsPermitLoadChartDtoVo mcsPermitLoadChartDtoVo)
            {
                this.IsDelete = mcsPermitLoadChartDtoVo.ChkDeleDte;

                this.LoadCategoryString = mcsPermitLoadChartDtoVo.LoadCategoryString;
                this.LoadCategoryCd = mcsPermitLoadChartDtoVo.LoadCategoryCd;
                this.LoadSubCategoryString = mcsPermitLoadChartDtoVo.LoadSubCategoryString;
                this.LoadSubCategoryCd = mcsPermitLoadChartDtoVo.LoadSubCategoryCd;
                this.LoadTypeString = mcsPermitLoadChartDtoVo.LoadTypeString;
                this.LoadTypeCd = mcsPermitLoadChartDtoVo.LoadTypeCd;
                this.EquipTypeString = mcsPermitLoadChartDtoVo.EquipTypeString;
                this.EquipTypeCd = mcsPermitLoadChartDtoVo.EquipTypeCd;

                this.BaseJur = mcsPermitLoadChartDtoVo.BaseJur;
                this.PermitCd = mcsPermitLoadChartDtoVo.PermitCd;
                this.PermitSeqNbr = mcsPermitLoadChartDtoVo.PermitSeqNbr;
                this.LoadId = mcsPermitLoadChartDtoVo.LoadId;
                this.LoadCategoryE = mcsPermitLoadChartDtoVo.LoadCategoryE;
                this.LoadCategoryF = mcsPermitLoadChartDtoVo.LoadCategoryF;
                this.LoadSubCategoryE = mcsPermitLoadChartDtoVo.LoadSubCategoryE;
                this.LoadSubCategoryF = mcsPermitLoadChartDtoVo.LoadSubCategoryF;
                this.LoadTypeE = mcsPermitLoadChartDtoVo.LoadTypeE;
                this.LoadTypeF = mcsPermitLoadChartDtoVo.LoadTypeF;
                this.EquipTypeE = mcsPermitLoadChartDtoVo.EquipTypeE;
                this.EquipTypeF = mcsPermitLoadChartDtoVo.EquipTypeF;
                this.AllwAutoIssuance = mcsPermitLoadChartDtoVo.AllwAutoIssuance;
                this.HeightFillableF = mcsPermitLoadChartDtoVo.HeightFillableF;
                this.HeightHtaOnly = mcsPermitLoadChartDtoVo.HeightHtaOnly;
                this.AllwdHeight = mcsPermitLoadChartDtoVo.AllwdHeight;
                this.LengthFillableF = mcsPermitLoadChartDtoVo.LengthFillableF;
                this.LengthHtaOnly = mcsPermitLoadChartDtoVo.LengthHtaOnly;
                this.AllwdLength = mcsPermitLoadChartDtoVo.AllwdLength;
                this.WidthFillableF = mcsPermitLoadChartDtoVo.WidthFillableF;
                this.WidthHtaOnly = mcsPermitLoadChartDtoVo.WidthHtaOnly;
                this.AllwdWidthMultiLane = mcsPermitLoadChartDtoVo.AllwdWidthMultiLane;
                this.AllwdWidthTwoLane = mcsPermitLoadChartDtoVo.AllwdWidthTwoLane;
                this.WeightHtaOnly = mcsPermitLoadChartDtoVo.WeightHtaOnly;
                this.WeightStdOnly = mcsPermitLoadChartDtoVo.WeightStdOnly;
                this.WeightSpcOnly = mcsPermitLoadChartDtoVo.WeightSpcOnly;
                this.AuthorizingLoadDescE = mcsPermitLoadChartDtoVo.AuthorizingLoadDescE;
                this.AuthorizingLoadDescF = mcsPermitLoadChartDtoVo.AuthorizingLoadDescF;
                this.IsLdAllowWithOther = mcsPermitLoadChartDtoVo.AllwOther;
                this.LastUpdUserid = mcsPermitLoadChartDtoVo.LastUpdUserid;
                this.LastUpdTs = mcsPermitLoadChartDtoVo.LastUpdTs;
                this.OfficeId = mcsPermitLoadChartDtoVo.OfficeId;
            }

            /// <summary>
            /// Every text field passes through StringUtil.trimToEmpty, unlike the document and
            /// special-field rows, where some strings are copied unchanged. Decimals, integers, the
            /// timestamp and the delete flag are copied directly.
            /// </summary>
            public McsPermitLoadChartDtoVo GetMcsPermitLoadChartDtoVo()
            {
                var dtoVo = new McsPermitLoadChartDtoVo();
                dtoVo.ChkDeleDte = this.IsDelete;

                dtoVo.LoadCategoryString = StringUtil.trimToEmpty(this.LoadCategoryString);
                dtoVo.LoadCategoryCd = StringUtil.trimToEmpty(this.LoadCategoryCd);
                dtoVo.LoadSubCategoryString = StringUtil.trimToEmpty(this.LoadSubCategoryString);
                dtoVo.LoadSubCategoryCd = StringUtil.trimToEmpty(this.LoadSubCategoryCd);
                dtoVo.LoadTypeString = StringUtil.trimToEmpty(this.LoadTypeString);
                dtoVo.LoadTypeCd = StringUtil.trimToEmpty(this.LoadTypeCd);
                dtoVo.EquipTypeString = StringUtil.trimToEmpty(this.EquipTypeString);
                dtoVo.EquipTypeCd = StringUtil.trimToEmpty(this.EquipTypeCd);

                dtoVo.BaseJur = StringUtil.trimToEmpty(this.BaseJur);
                dtoVo.PermitCd = StringUtil.trimToEmpty(this.PermitCd);
                dtoVo.PermitSeqNbr = this.PermitSeqNbr;
                dtoVo.LoadId = this.LoadId;
                dtoVo.LoadCategoryE = StringUtil.trimToEmpty(this.LoadCategoryE);
                dtoVo.LoadCategoryF = StringUtil.trimToEmpty(this.LoadCategoryF);
                dtoVo.LoadSubCategoryE = StringUtil.trimToEmpty(this.LoadSubCategoryE);
                dtoVo.LoadSubCategoryF = StringUtil.trimToEmpty(this.LoadSubCategoryF);
                dtoVo.LoadTypeE = StringUtil.trimToEmpty(this.LoadTypeE);
                dtoVo.LoadTypeF = StringUtil.trimToEmpty(this.LoadTypeF);
                dtoVo.EquipTypeE = StringUtil.trimToEmpty(this.EquipTypeE);
                dtoVo.EquipTypeF = StringUtil.trimToEmpty(this.EquipTypeF);
                dtoVo.AllwAutoIssuance = StringUtil.trimToEmpty(this.AllwAutoIssuance);
                dtoVo.HeightFillableF = StringUtil.trimToEmpty(this.HeightFillableF);
                dtoVo.HeightHtaOnly = StringUtil.trimToEmpty(this.HeightHtaOnly);
                dtoVo.AllwdHeight = this.AllwdHeight;
                dtoVo.LengthFillableF = StringUtil.trimToEmpty(this.LengthFillableF);
                dtoVo.LengthHtaOnly = StringUtil.trimToEmpty(this.LengthHtaOnly);
                dtoVo.AllwdLength = this.AllwdLength;

                dtoVo.WidthFillableF = StringUtil.trimToEmpty(this.WidthFillableF);
                dtoVo.WidthHtaOnly = StringUtil.trimToEmpty(this.WidthHtaOnly);
                dtoVo.AllwdWidthMultiLane = this.AllwdWidthMultiLane;
                dtoVo.AllwdWidthTwoLane = this.AllwdWidthTwoLane;
                dtoVo.WeightHtaOnly = StringUtil.trimToEmpty(this.WeightHtaOnly);
                dtoVo.WeightStdOnly = StringUtil.trimToEmpty(this.WeightStdOnly);
                dtoVo.WeightSpcOnly = StringUtil.trimToEmpty(this.WeightSpcOnly);
                dtoVo.AuthorizingLoadDescE = StringUtil.trimToEmpty(this.AuthorizingLoadDescE);
                dtoVo.AuthorizingLoadDescF = StringUtil.trimToEmpty(this.AuthorizingLoadDescF);
                dtoVo.AllwOther = StringUtil.trimToEmpty(this.IsLdAllowWithOther);
                dtoVo.LastUpdUserid = StringUtil.trimToEmpty(this.LastUpdUserid);

                dtoVo.LastUpdTs = this.LastUpdTs;
                dtoVo.OfficeId = StringUtil.trimToEmpty(this.OfficeId);

                return dtoVo;
            }
        }
        #endregion


        #region Special Fields
        public bool IsShowSpecialFields { get; set; }

        private List<SelectListItem> _CdTblSFScreen = new List<SelectListItem>();
        public List<SelectListItem> CdTblSFScreen
        {
            get
            {
                return _CdTblSFScreen;
            }
            set
            {
                _CdTblSFScreen = value;
            }
        }

        private List<SelectListItem> _CdTblSFSection = new List<SelectListItem>();
        public List<SelectListItem> CdTblSFSection
        {
            get
            {
                return _CdTblSFSection;
            }
            set
            {
                _CdTblSFSection = value;
            }
        }

        private List<SelectListItem> _CdTblSFType = new List<SelectListItem>();
        public List<SelectListItem> CdTblSFType
        {
            get
            {
                return _CdTblSFType;
            }
            set
            {
                _CdTblSFType = value;
            }
        }

        private List<SelectListItem> _lstSFContainer = new List<SelectListItem>();
        public List<SelectListItem> lstSFContainer
        {
            get
            {
                return _lstSFContainer;
            }
            set
            {
                _lstSFContainer = value;
            }
        }

        private List<SelectListItem> _CdTblSFStatus = new List<SelectListItem>();
        public List<SelectListItem> CdTblSFStatus
        {
            get
            {
                return _CdTblSFStatus;
            }
            set
            {
                _CdTblSFStatus = value;
            }
        }

        private List<SelectListItem> _lstSFRow = new List<SelectListItem>();
        public List<SelectListItem> lstSFRow
        {
            get
            {
                return _lstSFRow;
            }
            set
            {
                _lstSFRow = value;
            }
        }

        private List<SelectListItem> _lstSFColumn = new List<SelectListItem>();
        public List<SelectListItem> lstSFColumn
        {
            get
            {
                return _lstSFColumn;
            }
            set
            {
                _lstSFColumn = value;
            }
        }

        private List<SelectListItem> _cdtblSFDataType = new List<SelectListItem>();
        public List<SelectListItem> cdtblSFDataType
        {
            get
            {
                return _cdtblSFDataType;
            }
            set
            {
                _cdtblSFDataType = value;
            }
        }

        /// <summary>
        /// Starts null, and the getter returns a fresh empty list on each read without storing it.
        /// Rows added to SpecialFieldsGrid before a list is assigned through the setter are lost.
        /// </summary>
        private List<SpecialFieldVM> _SpecialFieldsGrid = null;
        public List<SpecialFieldVM> SpecialFieldsGrid
        {
            get
            {
                return _SpecialFieldsGrid != null ? _SpecialFieldsGrid : new List<SpecialFieldVM>();
            }
            set
            {
                _SpecialFieldsGrid = value;
            }
        }

        private int _SFUpdateIndex = -1;
        public int SFUpdateIndex
        {
            get
            {
                return _SFUpdateIndex;
            }
            set
            {
                _SFUpdateIndex = value;
            }
        }
        /// <summary>
        /// IsSFStoredInDBEdit is a string, while each SpecialFieldVM row holds IsStoredInDB as a
        /// bool. This class has no conversion between the two.
        /// </summary>
        public string IsSFStoredInDBEdit { get; set; }

        /// <summary>
        /// Row of the special-fields grid, built from and converted to SpecialFieldDtoVO. Two
        /// getters supply defaults but behave differently: FieldStatInd writes its default into the
        /// backing field on read, while FieldType only returns a default and leaves the field
        /// empty.
        /// </summary>
        public class SpecialFieldVM
        {

            private string screenIdString;
            private string screenName;
            private string userControlIdString;
            private string userControlName;
            private bool _IsSelected;
            private string baseJur;
            private string permitCd;
            private int permitSeqNbr;
            private int screenId;
            private int userControlId;
            private int specialFieldId;
            private string fieldName;
            private string fieldNameF;
            private string fieldStatInd;
            private string fieldDesc;
            private string _FieldType;
            private string fieldDescF;
            private string fieldValidations;
            private string fieldOptions;
            private DateTime lastUpdTs;
            private string lastUpdUserid;
            private string office_id;

            /// <summary>
            /// Both mappings carry the enabled and visible ruleset pairs. The require pair below is
            /// in neither, so RequireRulesetId and RequireRulesetVersion stay 0 on rows built from
            /// a DTO and are not set on the outgoing DTO.
            /// </summary>
            private int enabledRulesetID;
            private int enabledRulesetVersion;

            private int requireRulesetId;
            private int requireRulesetVersion;

            private int visibleRulesetID;
            private int visibleRulesetVersion;

            private string defaultValue;
            private int rowID;
            private int columnID;

            private int tableID;

            /// <summary>
            /// Unlike the other text fields, fieldTypeName and tableName start as empty strings and
            /// isStoredInDB starts as false.
            /// </summary>
            private string fieldTypeName = string.Empty;
            private string tableName = string.Empty;
            private bool isStoredInDB = false;


            public int RowIndex { get; set; }
            public string ScreenIdString { get => screenIdString; set => screenIdString = value; }
            public string ScreenName { get => screenName; set => screenName = value; }
            public string UserControlIdString { get => userControlIdString; set => userControlIdString = value; }
            public string UserControlName { get => userControlName; set => userControlName = value; }
            public string FieldTypeName { get => fieldTypeName; set => fieldTypeName = value; }
            public bool IsSelected { get => _IsSelected; set => _IsSelected = value; }
            public string TableName { get => tableName; set => tableName = value; }
            public bool IsStoredInDB { get => isStoredInDB; set => isStoredInDB = value; }
            public string BaseJur { get => baseJur; set => baseJur = value; }
            public string PermitCd { get => permitCd; set => permitCd = value; }
            public int PermitSeqNbr { get => permitSeqNbr; set => permitSeqNbr = value; }
            public int ScreenId { get => screenId; set => screenId = value; }
            public int UserControlId { get => userControlId; set => userControlId = value; }
            public int SpecialFieldId { get => specialFieldId; set => specialFieldId = value; }
            public string FieldName { get => fieldName; set => fieldName = value; }
            public string FieldNameF { get => fieldNameF; set => fieldNameF = value; }
            /// <summary>
            /// Reading a null or empty status stores Standard.Util.Constants.OO.Status.ACTIVATE
            /// into the field, so even a read changes the row. If the DTO constructor assigns a
            /// null status, the first read replaces it with that constant, and GetSpecialFieldDtoVO
            /// then sends the constant.
            /// </summary>
            public string FieldStatInd
            {
                get
                {
                    if (string.IsNullOrEmpty(fieldStatInd))
                    {
                        fieldStatInd = Standard.Util.Constants.OO.Status.ACTIVATE;
                    }
                    return fieldStatInd;
                }
                set { fieldStatInd = value; }
            }

            public string FieldDesc { get => fieldDesc; set => fieldDesc = value; }
            public string FieldType
            {
                get
                {
                    // Returns "T" for a null or empty value without storing it, so the backing
                    // field stays empty. For example, a row built from a DTO whose FieldType is
                    // null reports "T", and GetSpecialFieldDtoVO passes "T" to
                    // StringUtil.trimToEmpty for the outgoing DTO.
                    return string.IsNullOrEmpty(_FieldType) ? "T" : _FieldType;

                }
                set
                {
                    _FieldType = value;
                }
            }
            public string FieldDescF { get => fieldDescF; set => fieldDescF = value; }
            public string FieldValidations { get => fieldValidations; set => fieldValidations = value; }
            public string FieldOptions { get => fieldOptions; set => fieldOptions = value; }
            public DateTime LastUpdTs { get => lastUpdTs; set => lastUpdTs = value; }
            public string LastUpdUserid { get => lastUpdUserid; set => lastUpdUserid = value; }
            public string Office_id { get => office_id; set => office_id = value; }
            public int EnabledRulesetID { get => enabledRulesetID; set => enabledRulesetID = value; }
            public int EnabledRulesetVersion { get => enabledRulesetVersion; set => enabledRulesetVersion = value; }
            public int RequireRulesetId { get => requireRulesetId; set => requireRulesetId = value; }
            public int RequireRulesetVersion { get => requireRulesetVersion; set => requireRulesetVersion = value; }
            public int VisibleRulesetID { get => visibleRulesetID; set => visibleRulesetID = value; }
            public int VisibleRulesetVersion { get => visibleRulesetVersion; set => visibleRulesetVersion = value; }
            public string DefaultValue { get => defaultValue; set => defaultValue = value; }
            public int RowID { get => rowID; set => rowID = value; }
            public int ColumnID { get => columnID; set => columnID = value; }
            public int TableID { get => tableID; set => tableID = value; }



            /// <summary>
            /// Used by model binding. Because of their getters, a fresh row still reports the
            /// ACTIVATE constant for FieldStatInd and "T" for FieldType.
            /// </summary>
            public SpecialFieldVM() { }
            /// <summary>
            /// Copies the display strings, the deletion checkbox (DeleteChk into IsSelected) and
            /// the stored fields. FieldStatInd and FieldType are assigned through their setters, so
            /// their defaults only show on the next read. A null DTO throws NullReferenceException
            /// at the first member access.
            /// </summary>
            public SpecialFieldVM(SpecialFieldDtoVO specialFieldDtoVO)
            {
                this.ScreenIdString = specialFieldDtoVO.ScreenIdString;
                this.ScreenName = specialFieldDtoVO.ScreenName;
                this.UserControlIdString = specialFieldDtoVO.UserControlIdString;
                this.UserControlName = specialFieldDtoVO.UserControlName;
                this.FieldTypeName = specialFieldDtoVO.FieldTypeName;
                this.IsSelected = specialFieldDtoVO.DeleteChk;
                this.TableName = specialFieldDtoVO.TableName;
                this.IsStoredInDB = specialFieldDtoVO.IsStoredInDB;

                this.BaseJur = specialFieldDtoVO.BaseJur;
                this.PermitCd = specialFieldDtoVO.PermitCd;
                this.PermitSeqNbr = specialFieldDtoVO.PermitSeqNbr;
                this.ScreenId = specialFieldDtoVO.ScreenId;
                this.UserControlId = specialFieldDtoVO.UserControlId;
                this.SpecialFieldId = specialFieldDtoVO.SpecialFieldId;
                this.FieldName = specialFieldDtoVO.FieldName;
                this.FieldNameF = specialFieldDtoVO.FieldNameF;
                this.FieldStatInd = specialFieldDtoVO.FieldStatInd;
                this.FieldDesc = specialFieldDtoVO.FieldDesc;
                this.FieldType = specialFieldDtoVO.FieldType;
                this.FieldDescF = specialFieldDtoVO.FieldDescF;
                this.FieldValidations = specialFieldDtoVO.FieldValidations;
                this.FieldOptions = specialFieldDtoVO.FieldOptions;
                this.LastUpdTs = specialFieldDtoVO.LastUpdTs;
                this.LastUpdUserid = specialFieldDtoVO.LastUpdUserid;
                this.Office_id = specialFieldDtoVO.Office_id;
                this.EnabledRulesetID = specialFieldDtoVO.EnabledRulesetID;
                this.EnabledRulesetVersion = specialFieldDtoVO.EnabledRulesetVersion;
                this.VisibleRulesetID = specialFieldDtoVO.VisibleRulesetID;
                this.VisibleRulesetVersion = specialFieldDtoVO.VisibleRulesetVersion;
                this.DefaultValue = specialFieldDtoVO.DefaultValue;
                this.RowID = specialFieldDtoVO.RowID;
                this.ColumnID = specialFieldDtoVO.ColumnID;
                this.TableID = specialFieldDtoVO.TableID;

            }

            /// <summary>
            /// The screen and control strings, BaseJur, PermitCd, FieldName, FieldStatInd,
            /// LastUpdUserid and Office_id are copied as held. FieldTypeName, TableName,
            /// FieldNameF, both descriptions, FieldType, validations, options and default value
            /// pass through StringUtil.trimToEmpty.
            /// </summary>
            public SpecialFieldDtoVO GetSpecialFieldDtoVO()
            {

                var dtoVo = new SpecialFieldDtoVO();
                dtoVo.ScreenIdString = this.ScreenIdString;
                dtoVo.ScreenName = this.ScreenName;
                dtoVo.UserControlIdString = this.UserControlIdString;
                dtoVo.UserControlName = this.UserControlName;
                dtoVo.FieldTypeName = StringUtil.trimToEmpty(this.FieldTypeName);
                dtoVo.DeleteChk = this.IsSelected;
                dtoVo.TableName = StringUtil.trimToEmpty(this.TableName);
                dtoVo.IsStoredInDB = this.IsStoredInDB;



                dtoVo.BaseJur = this.BaseJur;
                dtoVo.PermitCd = this.PermitCd;
                dtoVo.PermitSeqNbr = this.PermitSeqNbr;
                dtoVo.ScreenId = this.ScreenId;
                dtoVo.UserControlId = this.UserControlId;
                dtoVo.SpecialFieldId = this.SpecialFieldId;
                dtoVo.FieldName = this.FieldName;
                dtoVo.FieldNameF = StringUtil.trimToEmpty(this.FieldNameF);
                // Read through the getter, so an empty status goes out as the ACTIVATE constant
                // and is also stored back into this row.
                dtoVo.FieldStatInd = this.FieldStatInd;
                dtoVo.FieldDesc = StringUtil.trimToEmpty(this.FieldDesc);
                dtoVo.FieldType = StringUtil.trimToEmpty(this.FieldType);
                dtoVo.FieldDescF = StringUtil.trimToEmpty(this.FieldDescF);
                dtoVo.FieldValidations = StringUtil.trimToEmpty(this.FieldValidations);
                dtoVo.FieldOptions = StringUtil.trimToEmpty(this.FieldOptions);
                dtoVo.LastUpdTs = this.LastUpdTs;
                dtoVo.LastUpdUserid = this.LastUpdUserid;
                dtoVo.Office_id = this.Office_id;
                dtoVo.EnabledRulesetID = this.EnabledRulesetID;
                dtoVo.EnabledRulesetVersion = this.EnabledRulesetVersion;
                dtoVo.VisibleRulesetID = this.VisibleRulesetID;
                dtoVo.VisibleRulesetVersion = this.VisibleRulesetVersion;
                dtoVo.DefaultValue = StringUtil.trimToEmpty(this.DefaultValue);
                dtoVo.RowID = this.RowID;
                dtoVo.ColumnID = this.ColumnID;
                dtoVo.TableID = this.TableID;


                return dtoVo;
            }

        }

        [Display(Name = "lblScreenName", ResourceType = typeof(AppResources))]
        public string SFScreen { get; set; }

        [Display(Name = "lblScreenSection", ResourceType = typeof(AppResources))]
        public string SFSection { get; set; }

        [Display(Name = "lblField", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(100)]
        public string SFNameEn { get; set; }

        [Display(Name = "lblFieldFr", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(100)]
        public string SFNameFr { get; set; }

        [Display(Name = "lblFieldDesciption", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(150)]
        public string SFDescriptionEn { get; set; }

        [Display(Name = "lblFieldDesciptionFr", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(150)]
        public string SFDescriptionFr { get; set; }

        [Display(Name = "lblFieldType", ResourceType = typeof(AppResources))]
        public string SFType { get; set; }

        [Display(Name = "lblFieldTable", ResourceType = typeof(AppResources))]
        public string SFContainer { get; set; }

        /// <summary>
        /// The drop-down values and the default value each pass 300 to cTextBoxMaxlength. They are
        /// held as single strings, and nothing in this class splits or parses the value list.
        /// </summary>
        [Display(Name = "lblDdlValues", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(300)]
        public string SFDropDownValues { get; set; }

        [Display(Name = "lblFieldDefault", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(300)]
        public string SFDefaultValue { get; set; }

        /// <summary>
        /// Shares the lblFieldDefault key with SFDefaultValue, so the text default and this flag
        /// show the same label.
        /// </summary>
        [Display(Name = "lblFieldDefault", ResourceType = typeof(AppResources))]
        public bool IsSFDefaultValue { get; set; }

        [Display(Name = "lblStatus", ResourceType = typeof(AppResources))]
        public string SFStatus { get; set; }

        /// <summary>
        /// SFRow and SFColumn are strings on the form, while SpecialFieldVM keeps RowID and
        /// ColumnID as int.
        /// </summary>
        [Display(Name = "lblFieldRow", ResourceType = typeof(AppResources))]
        public string SFRow { get; set; }

        [Display(Name = "lblFieldColumn", ResourceType = typeof(AppResources))]
        public string SFColumn { get; set; }

        [Display(Name = "lblFieldRequired", ResourceType = typeof(AppResources))]
        public bool IsSFRequired { get; set; }

        [Display(Name = "lblFieldDataType", ResourceType = typeof(AppResources))]
        public string SFDataType { get; set; }

        [Display(Name = "lblFieldMultiline", ResourceType = typeof(AppResources))]
        public bool IsSFMultiline { get; set; }

        /// <summary>
        /// SFMinValue and SFMaxValue carry the min-length and max-length label keys and pass 10 to
        /// cTextBoxMaxlength, while SFMaxLength passes 3. All three are strings, and this class
        /// does not compare the minimum with the maximum.
        /// </summary>
        [Display(Name = "lblFieldMinLength", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(10)]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        public string SFMinValue { get; set; }

        [Display(Name = "lblFieldMaxLength", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(10)]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        public string SFMaxValue { get; set; }

        [Display(Name = "lblFieldLength", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(3)]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        public string SFMaxLength { get; set; }

        /// <summary>
        /// Two plain string properties with no attributes or label; no code in this class sets or
        /// reads them.
        /// </summary>
        public string SFDWarning { get; set; }
        public string SFUWarning { get; set; }

        #endregion

    }
}
