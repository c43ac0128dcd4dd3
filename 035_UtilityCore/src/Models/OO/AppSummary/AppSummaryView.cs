/*
 * Carries the fields of an application summary screen as strings, added to whatever
 * OOBaseViewModel supplies. Each property's label comes from its DisplayAttribute, whose Name is a
 * resource key looked up on Standard.Resources.AppResources, so renaming a key there without
 * changing it here breaks the label lookup. Only accountNo and appNo carry the numeric-filter and
 * range attributes, and only they and the two receiver fields carry a maximum length; every other
 * property has a Display attribute alone. Values that look numeric, such as dimensions, weights
 * and axle ratings, are held as text, so nothing in this class parses or checks them.
 */
using System.ComponentModel.DataAnnotations;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.Extensions.Primitives;
using Utility.Core.Util;
using Utility.Standard.Dto.OO;

namespace Utility.Core.Models.OO.AppSummary;

public class AppSummaryView : OOBaseViewModel
{

    /// <summary>
    /// Account number input; all three custom attributes are keyed by the AccountNo enum member, so
    /// its length, character filter and range follow whatever those attributes define for account
    /// numbers.
    /// </summary>
    [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.AccountNo)]
    [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
    [cRange(cRangeAttribute.RangeType.AccountNo)]
    [Display(Name = "lblAccountNo", ResourceType = typeof(Standard.Resources.AppResources))]
    public string accountNo { get; set; }

    /// <summary>
    /// The application number reuses the AccountNo settings for length, filter and range rather
    /// than having its own, so any change to those account-number rules also changes what is
    /// accepted here.
    /// </summary>
    [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.AccountNo)]
    [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
    [cRange(cRangeAttribute.RangeType.AccountNo)]
    [Display(Name = "lblAppNo", ResourceType = typeof(Standard.Resources.AppResources))]
    public string appNo { get; set; }

    /// <summary>
    /// Labelled through the key lblPermitVCE, which differs from the lblPermitVWAType and
    /// lblPermitType keys the payment and queue models use for their permitType properties.
    /// </summary>
    [Display(Name = "lblPermitVCE", ResourceType = typeof(Standard.Resources.AppResources))]
    public string permitType { get; set; }

    [Display(Name = "lblAccountName", ResourceType = typeof(Standard.Resources.AppResources))]
    public string legalName { get; set; }

    [Display(Name = "lblCompanyName", ResourceType = typeof(Standard.Resources.AppResources))]
    public string companyName { get; set; }

    [Display(Name = "lblCompanyPrimaryContactName", ResourceType = typeof(Standard.Resources.AppResources))]
    public string companyPrimaryContactName { get; set; }

    [Display(Name = "lblCompanyPrimaryContactEmail", ResourceType = typeof(Standard.Resources.AppResources))]
    public string companyPrimaryContactEmail { get; set; }

    [Display(Name = "lblPrimaryAssignUserName", ResourceType = typeof(Standard.Resources.AppResources))]
    public string primaryAssignUserName { get; set; }

    [Display(Name = "lblPrimaryAssignUserEmail", ResourceType = typeof(Standard.Resources.AppResources))]
    public string primaryAssignUserEmail { get; set; }

    [Display(Name = "lblRouteDetails", ResourceType = typeof(Standard.Resources.AppResources))]
    public string RouteDetails { get; set; }

    [Display(Name = "lblCarrierrequestapprovaltravel", ResourceType = typeof(Standard.Resources.AppResources))]
    public string carrierrequestapprovaltravel { get; set; }

    [Display(Name = "lblLoadDescription", ResourceType = typeof(Standard.Resources.AppResources))]
    public string loadDescription { get; set; }

    /// <summary>
    /// The label keys name feet and kilograms, but the values are plain strings and nothing here
    /// converts or formats them.
    /// </summary>
    [Display(Name = "lblOverLengthFt", ResourceType = typeof(Standard.Resources.AppResources))]
    public string overLength { get; set; }

    [Display(Name = "lblOverallWidthFt", ResourceType = typeof(Standard.Resources.AppResources))]
    public string overallWidth { get; set; }

    [Display(Name = "lblOverallHeightFt", ResourceType = typeof(Standard.Resources.AppResources))]
    public string overallHight { get; set; }

    [Display(Name = "lblOverallWeightKgs", ResourceType = typeof(Standard.Resources.AppResources))]
    public string overallWeightKgs { get; set; }

    /// <summary>
    /// First of two axle groups: a description followed by normal, reduced and exceptional AGVWR
    /// values, suffixed 1 here and 2 in the second group.
    /// </summary>
    [Display(Name = "lblAxleDescription1", ResourceType = typeof(Standard.Resources.AppResources))]
    public string axleDescription1 { get; set; }

    [Display(Name = "lblNormalAGVWR", ResourceType = typeof(Standard.Resources.AppResources))]
    public string normalAGVWR1 { get; set; }

    [Display(Name = "lblReducedAGVWR", ResourceType = typeof(Standard.Resources.AppResources))]
    public string reducedAGVWR1 { get; set; }

    [Display(Name = "lblExceptionalAGVWR", ResourceType = typeof(Standard.Resources.AppResources))]
    public string exceptionalAGVWR1 { get; set; }

    [Display(Name = "lblAxleDescription2", ResourceType = typeof(Standard.Resources.AppResources))]
    public string axleDescription2 { get; set; }

    /// <summary>
    /// The second group reuses the same three label keys as the first, so both groups show
    /// identical labels and only the two description labels differ.
    /// </summary>
    [Display(Name = "lblNormalAGVWR", ResourceType = typeof(Standard.Resources.AppResources))]
    public string normalAGVWR2 { get; set; }
    
    [Display(Name = "lblReducedAGVWR", ResourceType = typeof(Standard.Resources.AppResources))]
    public string reducedAGVWR2 { get; set; }
    
    [Display(Name = "lblExceptionalAGVWR", ResourceType = typeof(Standard.Resources.AppResources))]
    public string exceptionalAGVWR2 { get; set; }
    
    [Display(Name = "lblTravelRestrictions", ResourceType = typeof(Standard.Resources.AppResources))]
    public string travelRestrictions { get; set; }

    [Display(Name = "lblGeneral", ResourceType = typeof(Standard.Resources.AppResources))]
    public string general { get; set; }

    [Display(Name = "lblLoadAndDimensions", ResourceType = typeof(Standard.Resources.AppResources))]
    public string loadAndDimensions { get; set; }

    [Display(Name = "lblSVC", ResourceType = typeof(Standard.Resources.AppResources))]
    public string SVC { get; set; }

    [Display(Name = "lblAssistedRouting", ResourceType = typeof(Standard.Resources.AppResources))]
    public string assistedRouting { get; set; }

    [Display(Name = "lblBilling", ResourceType = typeof(Standard.Resources.AppResources))]
    public string billing { get; set; }

    /// <summary>
    /// Uses the numeric overload of cTextBoxMaxlength with a literal 100 instead of a MaxLengthType
    /// member, as receiverContent does with 1000.
    /// </summary>
    [Display(Name = "lblEmail", ResourceType = typeof(Standard.Resources.AppResources))]
    [cTextBoxMaxlength(100)]
    public string receiverEmailId { get; set; }

    [Display(Name = "lblContent", ResourceType = typeof(Standard.Resources.AppResources))]
    [cTextBoxMaxlength(1000)]
    public string receiverContent { get; set; }

    [Display(Name = "lblApplicationApproval", ResourceType = typeof(Standard.Resources.AppResources))]
    public string applicationApproval { get; set; }

    /// <summary>
    /// vwaId is labelled with the lblMinistryIssuedConfigurationNumber key.
    /// </summary>
    [Display(Name = "lblMinistryIssuedConfigurationNumber", ResourceType = typeof(Standard.Resources.AppResources))]
    public string vwaId { get; set; }

}
