/*
 * Holds the fields of a permit definition form: general settings, allowed actions and their
 * limits, issuance, forwarding and printing options, documents, load and dimension rules, and SF
 * field definitions. Every property other than the option lists is a string or a bool, and many
 * chosen values sit beside a List<SelectListItem> that supplies their options, as PermitCategory
 * beside CdTblPermitCategory. No constructor, attributes or initializers are declared, so each
 * list is null and each flag false until set.
 */
using Microsoft.AspNetCore.Mvc.Rendering;
using System.Collections.Generic;
namespace Utility.Core.Models.OOPermitDef
{
    public class OOPermitDefGeneralVM : BaseViewModel
    {
        #region Properties
        public string PermitCategory { get; set; }
        /// <summary>
        /// Options for PermitCategory; this class does not check that the chosen value is one of
        /// them.
        /// </summary>
        public List<SelectListItem> CdTblPermitCategory { get; set; }
        public string PermitType { get; set; }
        public List<SelectListItem> CdPermitType { get; set; }
        public string PermitCode { get; set; }
        public string PermitDescription { get; set; }
        public string PermitStatus { get; set; }
        public List<SelectListItem> CdTblPermitStatus { get; set; }
        public string PermitNameEn { get; set; }
        public string PermitNameFr { get; set; }
        /// <summary>
        /// The duration is text and its unit a separate choice from CdTblPermitDurationUnit, so 30
        /// plus a unit is two properties, not one parsed span.
        /// </summary>
        public string PermitDuration { get; set; }
        public string PermitDurationUnit { get; set; }
        public List<SelectListItem> CdTblPermitDurationUnit { get; set; }
        /// <summary>
        /// Effective and expiry dates are plain strings, so this model applies no date parsing,
        /// format or ordering.
        /// </summary>
        public string PermitEffDate { get; set; }
        public string PermitExpDate { get; set; }
        /// <summary>
        /// Action flags; where a limit exists it is a separate NoOf string, as IsAllowAmendment
        /// with NoOfAllowedAmendment, and nothing here ties a count to whether its flag is set.
        /// </summary>
        public bool IsAllowRenewal { get; set; }
        public bool IsAllowAmendment { get; set; }
        public string NoOfAllowedAmendment { get; set; }
        public bool IsAllowCancellation { get; set; }
        public bool IsAllowReplacement { get; set; }
        public string NoOfAllowedReplacement { get; set; }
        /// <summary>
        /// Hold settings have four parts: this flag, HoldDuration, a unit from
        /// CdTblHoldDurationUnit and the NoOfHolds count.
        /// </summary>
        public bool IsAllowHold { get; set; }
        public string HoldDuration { get; set; }
        public string HoldDurationUnit { get; set; }
        public List<SelectListItem> CdTblHoldDurationUnit { get; set; }
        public string NoOfHolds { get; set; }
        public bool IsAllowVehEvlConfNo { get; set; }
        public bool IsAllowIdenticalPermits { get; set; }
        public string NoOfAllowedIdenticalPermits { get; set; }
        public bool IsAllowFleetPermit { get; set; }
        public bool IsAutoIssuance { get; set; }
        public bool IsForwardToHeadOffice { get; set; }
        public bool IsForwardToThunderBay { get; set; }
        public bool IsAutoIssuanceRenewal { get; set; }
        public bool IsAutoIssuanceReplace { get; set; }
        public bool IsSelfIssuance { get; set; }
        public bool IsLoadAndDimention { get; set; }
        public bool IsRouting { get; set; }
        public bool IsSVC { get; set; }
        /// <summary>
        /// Holds a string, not uploaded file content, so any file itself is handled outside this
        /// property.
        /// </summary>
        public string fileAppForm { get; set; }
        public string PermitTemplate { get; set; }
        public List<SelectListItem> lstPermitTemplate { get; set; }
        public string StaleDatedApplications { get; set; }
        public bool IsPrintOnSecurePaper { get; set; }
        public bool IsPrintOnSecurePaperForAmend { get; set; }
        public string NoOfCertificate { get; set; }
        public bool IsPayment { get; set; }
        public string DocType { get; set; }
        public List<SelectListItem> CdTblDocType { get; set; }
        public string DocName { get; set; }
        public string DocDescription { get; set; }
        public string SubPermitName { get; set; }
        public List<SelectListItem> CdTblSubPermitName { get; set; }
        public string fileAttachment { get; set; }
        /// <summary>
        /// The En and Fr variants are separate properties, as with PermitNameEn and PermitNameFr,
        /// beside a sub-permit choice from CdTblSubPermitNameAuthMvtOf.
        /// </summary>
        public string AuthMvtOfEn { get; set; }
        public string AuthMvtOfFr { get; set; }
        public string SubPermitNameAuthMvtOf { get; set; }
        public List<SelectListItem> CdTblSubPermitNameAuthMvtOf { get; set; }
        /// <summary>
        /// Load settings come from four option lists: category, sub category, load type and
        /// equipment type.
        /// </summary>
        public string LoadCategory { get; set; }
        public List<SelectListItem> CdTblLoadCategory { get; set; }
        public string SubCategory { get; set; }
        public List<SelectListItem> CdTblSubCategory { get; set; }
        public string LoadType { get; set; }
        public List<SelectListItem> CdTblLoadType { get; set; }
        public string EquipmentType { get; set; }
        public List<SelectListItem> CdTblEquipmentType { get; set; }
        public bool IsLdAutoIssuance { get; set; }
        public string LdAuthMvtOfEn { get; set; }
        public string LdAuthMvtOfFr { get; set; }
        /// <summary>
        /// Width, height and length each get a Fillable and an HTA flag; width stores TwoLane and
        /// MultiLane values, while height and length store one Max each, all as strings.
        /// </summary>
        public bool IsLdWidthFillable { get; set; }
        public bool IsLdWidthHTA { get; set; }
        public string LdWidthTwoLane { get; set; }
        public string LdWidthMultiLane { get; set; }
        public bool IsLdHeightFillable { get; set; }
        public bool IsLdHeightHTA { get; set; }
        public string LdHeightMax { get; set; }
        public bool IsLdLengthFillable { get; set; }
        public bool IsLdLengthHTA { get; set; }
        public string LdLengthMax { get; set; }
        /// <summary>
        /// Weight has three flags and no stored value.
        /// </summary>
        public bool IsLdWeightHTA { get; set; }
        public bool IsLdWeightStandard { get; set; }
        public bool IsLdWeightSpecial { get; set; }
        /// <summary>
        /// SF-prefixed properties describe one field definition; its screen, section, type, status,
        /// container, SFRaw and column are each chosen from their own list.
        /// </summary>
        public string SFScreen { get; set; }
        public List<SelectListItem> CdTblSFScreen { get; set; }
        public string SFSection { get; set; }
        public List<SelectListItem> CdTblSFSection { get; set; }
        public string SFNameEn { get; set; }
        public string SFNameFr { get; set; }
        public string SFDescription { get; set; }
        public string SFType { get; set; }
        public List<SelectListItem> CdTblSFType { get; set; }
        public string SFContainer { get; set; }
        public List<SelectListItem> lstSFContainer { get; set; }
        public string SFDropDownValues { get; set; }
        public string SFDefaultValue { get; set; }
        public bool IsSFDefaultValue { get; set; }
        public string SFStatus { get; set; }
        public List<SelectListItem> CdTblSFStatus { get; set; }
        public string SFRaw { get; set; }
        public List<SelectListItem> lstSFRaw { get; set; }
        public string SFColumn { get; set; }
        public List<SelectListItem> lstSFColumn { get; set; }
        public bool IsSFRequired { get; set; }
        public bool IsSFDataType { get; set; }
        public bool IsSFMultiline { get; set; }
        /// <summary>
        /// Minimum, maximum and maximum length are strings, so no numeric comparison between them
        /// happens here.
        /// </summary>
        public string SFMinValue { get; set; }
        public string SFMaxValue { get; set; }
        public string SFMaxLength { get; set; }
        public string SFWarning { get; set; }
        #endregion
    }
}
