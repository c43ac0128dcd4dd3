/*
 * View models for the dashboard pages. Customer360ViewVM carries the search inputs and, once
 * setCustomer360ViewModel has run, a read-only summary of one enterprise client: identifiers,
 * names, physical and mailing addresses, phone and contact values, scheme codes and audit tracking
 * rows. AuditTrackingDashboardVM rows each hold a list of AuditModuleVM document entries.
 * PermitInsuranceVo holds insurance policy values as strings. UserDashboardVM carries dashboard
 * figures, widget configuration and announcements for the user's home page.
 */
using Microsoft.VisualBasic;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Microsoft.AspNetCore.Mvc.Rendering;
using Utility.Core.Util;
using Utility.Standard.Resources;

namespace Utility.Core.Models.Dashboard;

/// <summary>
/// The Search* properties are the inputs of the client search form and carry the validation and
/// display attributes; the plain properties below them hold the summary shown once a client is
/// loaded.
/// </summary>
public class Customer360ViewVM : BaseViewModel
{
    [Display(Name = nameof(AppResources.lblTin), ResourceType = typeof(global::Utility.Standard.Resources.AppResources))]
    [cRange(cRangeAttribute.RangeType.TIN)]
    [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.TIN)]
    [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
    public string SearchTIN { get; set; }
    [Display(Name = nameof(AppResources.lblUSDotNo), ResourceType = typeof(global::Utility.Standard.Resources.AppResources))]
    [cRange(cRangeAttribute.RangeType.UsdotNo)]
    [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.UsdotNo)]
    [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
    public string SearchUSDOTNo { get; set; }
    /// <summary>
    /// The attributes still apply to Can despite the blank line, since attributes bind to the next
    /// declaration; unlike the other search values it is a nullable int, so an empty box binds to
    /// null.
    /// </summary>
    [Display(Name = nameof(AppResources.lblAccountNo), ResourceType = typeof(global::Utility.Standard.Resources.AppResources))]
    [cRange(cRangeAttribute.RangeType.AccountNo)]
    [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.AccountNo)]
    [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]

    public int? Can { get; set; }
    [Display(Name = nameof(AppResources.lblCustomerName), ResourceType = typeof(AppResources))]
    [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.LegalName)]
    [cIsAlphaNumericBusinessNameValidator]
    public string SearchCustomerName { get; set; }
    [Display(Name = nameof(AppResources.lblBN), ResourceType = typeof(global::Utility.Standard.Resources.AppResources))]
    [cRange(cRangeAttribute.RangeType.BN)]
    [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.BN)]
    [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
    public string SearchBN { get; set; }
    /// <summary>
    /// The range check uses the ParentRin type while the length limit uses the CVOR type.
    /// </summary>
    [Display(Name = nameof(AppResources.lblParentRin), ResourceType = typeof(global::Utility.Standard.Resources.AppResources))]
    [cRange(cRangeAttribute.RangeType.ParentRin)]
    [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.CVOR)]
    [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
    public string SearchRINCvor { get; set; }
    
    /// <summary>
    /// setCustomer360ViewModel fills BN from the client's tin, so TIN is not set by that method.
    /// </summary>
    public string BN { get; set; }
    public string RINCvor { get; set; }
    public string TIN { get; set; }
    public string USDOTNo { get; set; }
    public string CustomerName { get; set; }
    public string DbaName { get; set; }
    public string RegistrationType { get; set; }
    public string CarrierType { get; set; }
    public string ClientType { get; set; }
    public string CutomerStatus { get; set; }
    public string AccountStatus { get; set; }
    // Last update columns
    public string LastUpdUserId { get; set; }
    /// <summary>
    /// All timestamps here are strings already formatted by StringUtil.DateTimeToString, not
    /// DateTime values.
    /// </summary>
    public string LastUpdTimeStamp { get; set; }
    public string PhysicalAddrLastUpdUserId { get; set; }
    public string PhysicalAddrLastUpdTimeStamp { get; set; }
    public string MailingAddrLastUpdUserId { get; set; }
    public string MailingAddrLastUpdTimeStamp { get; set; }
    // Display Grid in Client Search
    public bool isDisplayGrid { get; set; }
    // Display summary Data in Customer 360 view page
    public bool isDisplaySummary { get; set; }
    /// <summary>
    /// Both addresses stay null unless the client's address list has an entry of type "P" or "M"
    /// respectively.
    /// </summary>
    public Address.AddressVM PhysicalAddress { get; set; }
    public Address.AddressVM MailingAddress { get; set; }
    // Phone and contact section values
    public string BusinessPhone { get; set; }
    public string BusinessPhoneExt { get; set; }
    public string CellPhoneNo { get; set; }
    public string FaxNo { get; set; }
    public string EmailId { get; set; }
    // Payment and Scheme section Values
    public string CurrEscrowBal { get; set; }
    public string IRPescrow { get; set; }
    public string RINType { get; set; }
    public string NscNumber { get; set; }
    public string ExemptionCode { get; set; }
    public List<SelectListItem> CvorRinTypeList { get; set; }
    public List<SelectListItem> ServiceProviderCanList { get; set; }
    // 360 View Dashboard - Audit Tracking
    public List<AuditTrackingDashboardVM> AuditTrackingDashboardVM { get; set; } = new List<AuditTrackingDashboardVM>();
    public List<DashBoarWidgetConfigVo> addWidgets { get; set; }
    /// <summary>
    /// Copies a client DTO into the summary fields, sets isDisplaySummary so the summary section is
    /// shown, and returns this so the call can be chained or assigned. clientDto, its bussClient
    /// and its address list are all dereferenced, so none may be null.
    /// </summary>
    public Customer360ViewVM setCustomer360ViewModel(Utility.Standard.Dto.Enterprise.EntClientDto clientDto)
    {
        this.isDisplaySummary = true;
        this.Can = clientDto.can;
        // Identifiers are left-padded with '0' to nine characters, so a tin of 12345 becomes
        // "000012345"; zero or a negative value gives an empty string instead of "000000000". The
        // same rule applies to usdotNo and ParentRin.
        this.BN = clientDto.tin > 0 ? Utility.Standard.Util.StringUtil.leftPad(clientDto.tin.ToString(), 9, '0') : "";
        this.USDOTNo = clientDto.usdotNo > 0 ? Utility.Standard.Util.StringUtil.leftPad(clientDto.usdotNo.ToString(), 9, '0') : "";
        this.RINCvor = clientDto.ParentRin > 0 ? Utility.Standard.Util.StringUtil.leftPad(clientDto.ParentRin.ToString(), 9, '0') : "";
        this.CustomerName = clientDto.bussClient.BussName;
        this.DbaName = clientDto.bussClient.dbaName;
        LastUpdTimeStamp = Utility.Standard.Util.StringUtil.DateTimeToString(clientDto.lastUpdTs);
        LastUpdUserId = clientDto.lastUpdUserId;
        ClientType = clientDto.clientType;
        RINType = clientDto.RinCoveInd;
        NscNumber = clientDto.NscNo;
        ExemptionCode = clientDto.NscExempCode;
        // Null entries are skipped, and an entry whose type is neither "P" nor "M" is ignored.
        // When several entries share a type, each match builds a new AddressVM, so the last one in
        // the list wins.
        foreach (Utility.Standard.Dto.Enterprise.EntClientAddressDto element in clientDto.address)
        {
            if (element is not null && Utility.Standard.Util.StringUtil.equalsIgnoreCase(element.addrType, "P"))
            {
                PhysicalAddress = new Address.AddressVM();
                PhysicalAddress.AddrLine1 = element.addrlineOne;
                PhysicalAddress.AddrLine2 = element.addrlineTwo;
                PhysicalAddress.City = element.city;
                PhysicalAddress.Country = element.country;
                PhysicalAddress.County = element.county;
                PhysicalAddress.CountyCode = element.countyCd;
                PhysicalAddress.Zip = element.zip;
                PhysicalAddress.AddressType = element.addrType;
                PhysicalAddress.Jur = element.juris;
                // An address whose ValidAddressInd is "O", in any case, is flagged "Y" as
                // overridden; any other value gives "N".
                PhysicalAddress.addressOverridenFlag = Utility.Standard.Util.StringUtil.equalsIgnoreCase(element.ValidAddressInd, "O") ? "Y" : "N";
                PhysicalAddrLastUpdUserId = element.lastUpdUserId;
                // The physical address keeps its own audit user and timestamp, separate from the
                // client-level LastUpd fields.
                PhysicalAddrLastUpdTimeStamp = Utility.Standard.Util.StringUtil.DateTimeToString(element.lastUpdTs);
            }

            if (element is not null && Utility.Standard.Util.StringUtil.equalsIgnoreCase(element.addrType, "M"))
            {
                MailingAddress = new Address.AddressVM();
                MailingAddress.AddrLine1 = element.addrlineOne;
                MailingAddress.AddrLine2 = element.addrlineTwo;
                MailingAddress.City = element.city;
                MailingAddress.Country = element.country;
                MailingAddress.County = element.county;
                MailingAddress.CountyCode = element.countyCd;
                MailingAddress.Zip = element.zip;
                MailingAddress.AddressType = element.addrType;
                MailingAddress.Jur = element.juris;
                MailingAddress.addressOverridenFlag = Utility.Standard.Util.StringUtil.equalsIgnoreCase(element.ValidAddressInd, "O") ? "Y" : "N";
                MailingAddrLastUpdUserId = element.lastUpdUserId;
                // The mailing address keeps its own audit user and timestamp, separate from the
                // client-level LastUpd fields.
                MailingAddrLastUpdTimeStamp = Utility.Standard.Util.StringUtil.DateTimeToString(element.lastUpdTs);
            }
        }

        // Phone, cell and fax numbers go through phoneToString for display, while the extension
        // and email are copied unchanged.
        this.BusinessPhone = Utility.Standard.Util.Constants.AppUtil.phoneToString(clientDto.bussClient.busPhone);
        this.BusinessPhoneExt = clientDto.bussClient.busPhoneExt;
        this.CellPhoneNo = Utility.Standard.Util.Constants.AppUtil.phoneToString(clientDto.bussClient.cellNo);
        this.FaxNo = Utility.Standard.Util.Constants.AppUtil.phoneToString(clientDto.bussClient.busFax);
        this.EmailId = clientDto.bussClient.emailId;
        return this;
    }

}
/// <summary>
/// Insurance policy details, with the expiry date and liability amount held as strings.
/// </summary>
public class PermitInsuranceVo
{
    public string InsCompanyName { get; set; }
    public string InsExpDt { get; set; }
    public string InsPolicyNbr { get; set; }
    public string CombLiability { get; set; }

}

/// <summary>
/// One audit tracking row on the 360 view. The fleet number and expiry year and month identify the
/// fleet; the dates and review, waiver and hearing flags are display strings.
/// </summary>
public class AuditTrackingDashboardVM
{
    public short? FleetNo { get; set; }
    public int? AuditId { get; set; }
    public short? FleetExpiryYear { get; set; }
    public short? FleetExpiryMonth { get; set; }
    public string ApplicatiionType { get; set; }
    public string AuditStatus { get; set; }
    public string NoarEndDate { get; set; }
    public string NopaEndDate { get; set; }
    public string NoaaEndDate { get; set; }
    public string SupervisorReviewFlg { get; set; }
    public string AdminReviewFlg { get; set; }
    public string PnltyWaiveF { get; set; }
    public string HearingFlg { get; set; }
    public string QuestType { get; set; }
    public string ModuleName { get; set; }

    /// <summary>
    /// This is a public field, not a property, and starts as an empty list so each audit row can
    /// list its documents without a null check.
    /// </summary>
    public List<AuditModuleVM> AuditModuleVM = new List<AuditModuleVM>();

}
/// <summary>
/// One document line within an audit row; all three flags start false until the row is filled.
/// </summary>
public class AuditModuleVM
{
    public string DocumentDesc { get; set; }
    public bool IsChecked { get; set; } = false;
    public bool IsVisible { get; set; } = false;
    public bool IsExipred { get; set; } = false;
}
/// <summary>
/// Figures for the user's home dashboard. Each is a string with a numeric text-box filter and a
/// localized label.
/// </summary>
public class UserDashboardVM : BaseViewModel
{

    [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
    [Display(Name = nameof(AppResources.lblWeeklyRevenue), ResourceType = typeof(AppResources))]
    public string WeeklyRevenue { get; set; }

    [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
    [Display(Name = nameof(AppResources.lblTransactionStatus), ResourceType = typeof(AppResources))]
    public string TransactionStatus { get; set; }

    [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
    [Display(Name = nameof(AppResources.lblDailyPayment), ResourceType = typeof(AppResources))]
    public string DailyPayment { get; set; }

    [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
    [Display(Name = nameof(AppResources.lblOpenTransactions), ResourceType = typeof(AppResources))]
    public string OpenTransactions { get; set; }

    [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
    [Display(Name = nameof(AppResources.lblPendingTransactions), ResourceType = typeof(AppResources))]
    public string PendingTransactions { get; set; }

    [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
    [Display(Name = nameof(AppResources.lblDailyInveUsage), ResourceType = typeof(AppResources))]
    public string DailyInveUsage { get; set; }

    [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
    [Display(Name = nameof(AppResources.lblBatchProcess), ResourceType = typeof(AppResources))]
    public string BatchProcess { get; set; }
    /// <summary>
    /// Controls whether the open transactions grid is rendered.
    /// </summary>
    public bool isDisplayOpenTransactionsGrid { get; set; }
    public List<Standard.Dto.Enterprise.WidgetsVO> weeklyRevenueData { get; set; }
    public List<DashBoarWidgetConfigVo> addWidgets { get; set; }
    /// <summary>
    /// The backing list starts empty, so Announcements returns an empty list until it is assigned;
    /// the setter replaces the list rather than copying into it, so assigning null makes the getter
    /// return null.
    /// </summary>
    private List<Models.General.DisclaimerVM.AnnouncementVM> _Announcements = new List<Models.General.DisclaimerVM.AnnouncementVM>();
    public List<Models.General.DisclaimerVM.AnnouncementVM> Announcements { get { return _Announcements; } set { _Announcements = value; } }
    /// <summary>
    /// Set by the caller to mark whether the signed-in user is internal.
    /// </summary>
    public bool isInternalUser { get; set; }
}
