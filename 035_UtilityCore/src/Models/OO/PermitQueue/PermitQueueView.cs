/*
 * Models a permit queue screen. PermitQueueView holds account and permit fields, three numbered
 * pairs of effective and end dates beside the base pair, queue assignment dropdowns, notification
 * settings, a comments model, a list of additional approvers with one approver being edited, and a
 * list of PermitQueueViewList change rows. AdditionalApproversVM describes one approver assignment
 * with its own group, user, location and status dropdowns plus ordering and state markers held as
 * strings. Dropdowns follow one pattern throughout: a nullable list of SelectListItem options
 * beside a Select-prefixed string holding the chosen value.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Microsoft.AspNetCore.Http.Features;
using Microsoft.AspNetCore.Mvc.Rendering;

using Utility.Core.Models.Comments;
using Utility.Core.Util;
using Utility.Standard.Dto.OO;

namespace Utility.Core.Models.OO.PermitQueue;

public class PermitQueueView : OOBaseViewModel
{    
    /// <summary>
    /// The approver list, the single approver and the change list are created with the object, so
    /// their properties return empty instances rather than null unless a caller assigns null.
    /// </summary>
    private List<AdditionalApproversVM> additionalApproversList = new List<AdditionalApproversVM>();
    private AdditionalApproversVM additionalApprover = new AdditionalApproversVM();
 
    private List<PermitQueueViewList> permitQueueViewList = new List<PermitQueueViewList>();

    [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.AccountNo)]
    [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
    [cRange(cRangeAttribute.RangeType.AccountNo)]
    [Display(Name = "lblAccountNo", ResourceType = typeof(Standard.Resources.AppResources))]
    public string? accountNo { get; set; }

    /// <summary>
    /// TIN takes its length from the NscNumber member and carries no numeric filter or range,
    /// unlike accountNo and USDOTNo.
    /// </summary>
    [Display(Name = "lblTin", ResourceType = typeof(Standard.Resources.AppResources))]
    [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.NscNumber)]
    public string? TIN { get; set; }

    [Display(Name = "lblUsdot", ResourceType = typeof(Standard.Resources.AppResources))]
    [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
    [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.UsdotNo)]
    [cRange(cRangeAttribute.RangeType.UsdotNo)]
    public string? USDOTNo { get; set; }

    [Display(Name = "lblAccountName", ResourceType = typeof(Standard.Resources.AppResources))]
    public string? legalName { get; set; }

    [Display(Name = "lblDbaName", ResourceType = typeof(Standard.Resources.AppResources))]
    [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.DbaName)]
    public string? DBAName { get; set; }

    [Display(Name = "lblPermitType", ResourceType = typeof(Standard.Resources.AppResources))]
    public string? permitType { get; set; }

    public List<SelectListItem>? PermitSubtypeList { get; set; }

    [Display(Name = "lblPermitSubtype", ResourceType = typeof(Standard.Resources.AppResources))]
    public string? PermitSubtype { get; set; }

    public string? PermitSubTypeDesc { get; set; }

    /// <summary>
    /// ApplicationNo uses the AccountNo length, filter and range, as appNo does in AppSummaryView.
    /// </summary>
    [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.AccountNo)]
    [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
    [cRange(cRangeAttribute.RangeType.AccountNo)]
    [Display(Name = "lblAppNo", ResourceType = typeof(Standard.Resources.AppResources))]
    public string? ApplicationNo { get; set; }

    [Display(Name = "lblPermitStatus", ResourceType = typeof(Standard.Resources.AppResources))]
    public string? permitStatus { get; set; }

    public List<SelectListItem>? PermitStatusList { get; set; }

    [Display(Name = "lblEffectiveDate", ResourceType = typeof(Standard.Resources.AppResources))]
    public string? EffectiveDate { get; set; }

    [Display(Name = "lblEndDate", ResourceType = typeof(Standard.Resources.AppResources))]
    public string? EndDate { get; set; }

    /// <summary>
    /// Suffixes 1 to 3 give three more effective and end date pairs, each with its own label key.
    /// </summary>
    [Display(Name = "lblEffectiveDate1", ResourceType = typeof(Standard.Resources.AppResources))]
    public string? EffectiveDate1 { get; set; }

    [Display(Name = "lblEndDate1", ResourceType = typeof(Standard.Resources.AppResources))]
    public string? EndDate1 { get; set; }

    [Display(Name = "lblEffectiveDate2", ResourceType = typeof(Standard.Resources.AppResources))]
    public string? EffectiveDate2 { get; set; }

    [Display(Name = "lblEndDate2", ResourceType = typeof(Standard.Resources.AppResources))]
    public string? EndDate2 { get; set; }

    [Display(Name = "lblEffectiveDate3", ResourceType = typeof(Standard.Resources.AppResources))]
    public string? EffectiveDate3 { get; set; }

    [Display(Name = "lblEndDate3", ResourceType = typeof(Standard.Resources.AppResources))]
    public string? EndDate3 { get; set; }

    [Display(Name = "lblPermitStatusDate", ResourceType = typeof(Standard.Resources.AppResources))]
    public string? permitStatusDate { get; set; }

    [Display(Name = "lblLastUpdatedTS", ResourceType = typeof(Standard.Resources.AppResources))]
    public string? lastUpdatedTS { get; set; }

    [Display(Name = "lblLastUpdatedUserId", ResourceType = typeof(Standard.Resources.AppResources))]
    public string? lastUpdatedUserId { get; set; }

    [Display(Name = "lblIdenticalPermitCount", ResourceType = typeof(Standard.Resources.AppResources))]
    public string? identicalPermitCount { get; set; }

    /// <summary>
    /// Both accessors read and write the field initialised above, so a new view already has an
    /// empty approver list and a blank approver.
    /// </summary>
    public List<AdditionalApproversVM> AdditionalApproversList { get => additionalApproversList; set => additionalApproversList = value; }
    
    public AdditionalApproversVM AdditionalApprover { get => additionalApprover; set => additionalApprover = value; }


    [Display(Name = "lblQueueName", ResourceType = typeof(Standard.Resources.AppResources))]
    public string? queueName { get; set; }

    /// <summary>
    /// Assignment dropdowns: assignedGroup, assignedUser and serviceLocation hold the options, and
    /// each Select-prefixed string beside them holds the chosen value.
    /// </summary>
    public List<SelectListItem>? assignedGroup { get; set; }

    public string? SelectassignedGroup { get; set; }

    public List<SelectListItem>? assignedUser { get; set; }

    public string? SelectassignedUser { get; set; }

    public List<SelectListItem>? serviceLocation { get; set; }

    public string? SelectserviceLocation { get; set; }

    [Display(Name = "lblCreatedBy", ResourceType = typeof(Standard.Resources.AppResources))]
    public string? createdBy { get; set; }


    /// <summary>
    /// Same option and choice pairing for application status and queue priority.
    /// </summary>
    public List<SelectListItem>? applicationStatus { get; set; }

    public string? SelectapplicationStatus { get; set; }

    public List<SelectListItem>? queuePriority { get; set; }

    public string? SelectqueuePriority { get; set; }


    [Display(Name = "lblNotificatoinType", ResourceType = typeof(Standard.Resources.AppResources))]
    public string? notificatoinType { get; set; }

    /// <summary>
    /// Email field whose length comes from the Email MaxLengthType member.
    /// </summary>
    [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Email)]
    [Display(Name = "lblAdditionalEmail", ResourceType = typeof(Standard.Resources.AppResources))]
    public string? additionalEmail { get; set; }

    /// <summary>
    /// Non-nullable bool, so it reads false when not set.
    /// </summary>
    [Display(Name = "lblNotifyCarrierAboutApplicationStatusChange", ResourceType = typeof(Standard.Resources.AppResources))]
    public bool NotifyCarrierAboutApplicationStatusChange { get; set; }

    public bool isApproved { get; set; }
    public string? tempData { get; set; }


    public bool isQueueReasonsDisplay { get; set; }
    /// <summary>
    /// Not initialised, unlike the approver members, so it is null until assigned.
    /// </summary>
    public CommentsVM commentsVM1 { get; set; }

    public string? WarningF { get; set; }

    /// <summary>
    /// Exposes the change rows through the field created with the object.
    /// </summary>
    public List<PermitQueueViewList> PermitQueueViewList { get => permitQueueViewList; set => permitQueueViewList = value; }
}

/// <summary>
/// One additional approver: options and choice for group, user, service location and status, with
/// SelectaddAssignedGroupDesc holding text beside the chosen group.
/// </summary>
public class AdditionalApproversVM
{
    public List<SelectListItem>? addAssignedGroup { get; set; }

    public string? SelectaddAssignedGroup { get; set; }

    public string? SelectaddAssignedGroupDesc { get; set; }

    public List<SelectListItem>? addAssignedUser { get; set; }

    public string? SelectaddAssignedUser { get; set; }

    public List<SelectListItem>? addServiceLocation { get; set; }

    public string? SelectaddserviceLocation { get; set; }

    public List<SelectListItem>? status { get; set; }

    public string? Selectstatus { get; set; }

    [Display(Name = "lblLastUpdatedTS", ResourceType = typeof(Standard.Resources.AppResources))]
    public string? addLastUpdatedTS { get; set; }

    [Display(Name = "lblLastUpdatedUserId", ResourceType = typeof(Standard.Resources.AppResources))]
    public string? addLastUpdatedUserId { get; set; }

    [Display(Name = "lblNotifyPrimaryApproverAboutMyStatusChange", ResourceType = typeof(Standard.Resources.AppResources))]
    public bool NotifyPrimaryApproverAboutMyStatusChange { get; set; }


    /// <summary>
    /// OrderSeq, AssignId, ChkAdd, ChkUpdate, DeleteStatus and QueueCycle are all nullable strings,
    /// so any numeric order or flag meaning has to be parsed by whoever reads them.
    /// </summary>
    public string? OrderSeq { get; set; }

    public string? AssignId { get; set; }
    public string? ChkAdd { get; set; }
    public string? ChkUpdate { get; set; }

    public string? DeleteStatus { get; set; }

    public string? QueueCycle { get; set; }
}
/// <summary>
/// One change row: a last-updated timestamp and user id, plus type, field name and change text.
/// </summary>
public class PermitQueueViewList
{
    [Display(Name = "lblLastUpdatedTS", ResourceType = typeof(Standard.Resources.AppResources))]
    public string? addLastUpdatedTS { get; set; }

    [Display(Name = "lblLastUpdatedUserId", ResourceType = typeof(Standard.Resources.AppResources))]
    public string? addLastUpdatedUserId { get; set; }
    public string? type { get; set; }

    public string? fieldName { get; set; }

    public string? change { get; set; }  
}
