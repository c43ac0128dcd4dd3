/*
 * Declares the read-only settings the OO code reads: addresses and report headers, mail, routing,
 * map and route services, file and report paths, roles and vehicle dimensions. Most members are
 * strings, so numeric or yes/no values among them reach callers unparsed. A few are typed as int,
 * bool, a list of strings or an XML element. Every member is get-only, so callers cannot change a
 * setting through this interface.
 */
using System.Collections.Generic;
using System.Xml.Linq;

namespace Utility.Standard.Interface
{
    public interface IUtilSettings_OO
    {
        string Add1 { get; }
        string Add2 { get; }
        string Add3 { get; }
        /// <summary>
        /// AllowedDaysToInvoice is an int, while ExpirePermitDays, InsExpirationDays and
        /// RestrictionNotificationDays below are strings that must be parsed first.
        /// </summary>
        int AllowedDaysToInvoice { get; }
        string AttachmentFiles { get; }
        int BridgeAnalysisCheckingOffset { get; }
        /// <summary>
        /// Unlike RouteOptionsRole, PermitSuperRole and ServiceProviderRole, which are single
        /// strings, the bridge analysis roles come as a list of strings.
        /// </summary>
        List<string> BridgeAnalysisRoles { get; }
        List<string> BridgeAnalysisSuperRoles { get; }
        string CCMailIdForOO { get; }
        string CelticAddLine1 { get; }
        string CelticAddLine2 { get; }
        string CelticAddLine3 { get; }
        string CViewValidationReport { get; }
        string EnforcementUserLoadCodes { get; }
        string EnforcementUserRoles { get; }
        string EsriApi { get; }
        string EsriApiLibrary { get; }
        string ExcludeServiceLocations { get; }
        string ExpirePermitDays { get; }
        string ExternalApplicationUrl { get; }
        string ExternalRoutingMode { get; }
        /// <summary>
        /// Returns an XElement from System.Xml.Linq rather than a path, so callers query its
        /// elements directly. The lowercase get prefix is part of the property name and does not
        /// make it a method.
        /// </summary>
        XElement getCacheXMLFile { get; }
        string GisServer { get; }
        string GisServerEnvironment { get; }
        string GisServiceServer { get; }
        string GoogleApiKey { get; }
        string Header3 { get; }
        string HeadOfficeLocation { get; }
        string HTA_HEIGHT { get; }
        string HTA_LENGTH { get; }
        string HTA_TRAILER_LENGTH { get; }
        string HTA_WIDTH { get; }
        string InfoWindowColumns { get; }
        string InsExpirationDays { get; }
        string InternalRoutingMode { get; }
        string IsAllowToSendMailToClientForOO { get; }
        string IsDisplay32JSection { get; }
        /// <summary>
        /// These three are real bools, while other yes/no style settings such as
        /// IsAllowToSendMailToClientForOO, IsDisplay32JSection and IsValidateHandWrittenAccountNo
        /// are strings the caller must interpret.
        /// </summary>
        bool IsEsriApiAvailable { get; }
        bool IsFindAlternateRoute { get; }
        bool IsHandlogForBridgeAnalysisAvailable { get; }
        string IsValidateHandWrittenAccountNo { get; }
        int kingpingOverlength { get; }
        string PrepaidOO { get; }
        string StoredCreditOO { get; }
        string LineRestrictionHistory { get; }
        string MailPasswordForOO { get; }
        string MailUserIdForOO { get; }
        /// <summary>
        /// MaxContactCount, MaxServiceProvider, NoToCalculateGroup and QueueReviewDays are ints and
        /// need no parsing.
        /// </summary>
        int MaxContactCount { get; }
        int MaxServiceProvider { get; }
        string MergeFilePath { get; }
        string MHHeight { get; }
        string MHLength { get; }
        string MHWidth { get; }
        string NotificationForAnnualPermitMonths { get; }
        int NoToCalculateGroup { get; }
        string NotRequiredAppStatuses { get; }
        string OOAddressValidaterF { get; }
        string OOBatchOffceId { get; }
        string OOBatchWorkstationId { get; }
        string OOConvertUserId { get; }
        string OutPutFiles { get; }
        string PermitSuperRole { get; }
        string PointRestrictionHistory { get; }
        string PolyRestrictionHistory { get; }
        int QueueReviewDays { get; }
        string RenewalNoticeBatchProcess { get; }
        string RenewalNoticePdfPath { get; }
        string ReportSubHeader { get; }
        string ReportSubHeader_FR { get; }
        string ReportSubMostHeader { get; }
        string Restriction511FilePath { get; }
        string Restriction511UpdateGPServerURL { get; }
        string RestrictionAdminMailId { get; }
        string RestrictionNotificationDays { get; }
        string RestrictionNotificationGPServerURL { get; }
        string RestrictionNotificationReportPath { get; }
        string RestrictionNotificationReturnUrl { get; }
        string RouteOptionsRole { get; }
        string RouteUsagesGPServerURL { get; }
        string RouteUsagesReadOnlySDEFilePath { get; }
        string RouteUsagesSDEFilePath { get; }
        string ServiceProviderRole { get; }
        string SINGLE_VEHICLE_LENGTH { get; }
        /// <summary>
        /// The three skip-route limits are ints, whereas the HTA_, MH and SINGLE_VEHICLE_LENGTH
        /// dimension settings are strings.
        /// </summary>
        int SkipRouteHeight { get; }
        int SkipRouteWeight { get; }
        int SkipRouteWidth { get; }
        string StaleDateforOO { get; }
        string TelNoHelp { get; }
        string UpcomingRestrictionExpirationReportPath { get; }
        string VCETelNo { get; }
        string XMLFilesFolderForOO { get; }
    }
}
