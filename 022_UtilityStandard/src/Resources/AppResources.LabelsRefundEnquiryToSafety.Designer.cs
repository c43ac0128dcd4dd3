namespace Utility.Standard.Resources {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    public partial class AppResources {

        public static string lblRefundEnquiry => getResourceString("lblRefundEnquiry", resourceCulture);

        public static string lblRefundInd => getResourceString("lblRefundInd", resourceCulture);

        public static string lblRefundReport => getResourceString("lblRefundReport", resourceCulture);

        public static string lblRefundStatus => getResourceString("lblRefundStatus", resourceCulture);

        public static string lblRefundStatusColon => getResourceString("lblRefundStatusColon", resourceCulture);

        public static string lblRefundStatusDate => getResourceString("lblRefundStatusDate", resourceCulture);

        public static string lblRefundTran => getResourceString("lblRefundTran", resourceCulture);

        public static string lblRefundTransId => getResourceString("lblRefundTransId", resourceCulture);

        public static string lblRefundType => getResourceString("lblRefundType", resourceCulture);

        public static string lblRefundUserId => getResourceString("lblRefundUserId", resourceCulture);

        public static string lblrefundVsCredit => getResourceString("lblrefundVsCredit", resourceCulture);

        public static string lblRegEffDateErr => getResourceString("lblRegEffDateErr", resourceCulture);

        public static string lblRegExpires => getResourceString("lblRegExpires", resourceCulture);

        public static string lblRegId => getResourceString("lblRegId", resourceCulture);

        public static string lblRegion => getResourceString("lblRegion", resourceCulture);

        public static string lblRegisteredGVW => getResourceString("lblRegisteredGVW", resourceCulture);

        public static string lblRegisteredWeight => getResourceString("lblRegisteredWeight", resourceCulture);

        public static string lblRegistrantName => getResourceString("lblRegistrantName", resourceCulture);

        public static string lblRegistrantNameColon => getResourceString("lblRegistrantNameColon", resourceCulture);

        public static string lblRegistrantShortName => getResourceString("lblRegistrantShortName", resourceCulture);

        public static string lblRegistrantType => getResourceString("lblRegistrantType", resourceCulture);

        public static string lblRegistration => getResourceString("lblRegistration", resourceCulture);

        public static string lblRegistrationAmount => getResourceString("lblRegistrationAmount", resourceCulture);

        public static string lblRegistrationAutho => getResourceString("lblRegistrationAutho", resourceCulture);

        public static string lblRegistrationEffDate => getResourceString("lblRegistrationEffDate", resourceCulture);

        public static string lblRegistrationEndDate => getResourceString("lblRegistrationEndDate", resourceCulture);

        public static string lblRegistrationExpDate => getResourceString("lblRegistrationExpDate", resourceCulture);

        public static string lblRegistrationFee => getResourceString("lblRegistrationFee", resourceCulture);

        public static string lblRegistrationForm => getResourceString("lblRegistrationForm", resourceCulture);

        public static string lblRegistrationIssueDate => getResourceString("lblRegistrationIssueDate", resourceCulture);

        public static string lblRegistrationJurisdiction => getResourceString("lblRegistrationJurisdiction", resourceCulture);

        public static string lblRegistrationMileage => getResourceString("lblRegistrationMileage", resourceCulture);

        public static string lblRegistrationMonths => getResourceString("lblRegistrationMonths", resourceCulture);

        public static string lblRegistrationPerc => getResourceString("lblRegistrationPerc", resourceCulture);

        public static string lblRegistrationStartDate => getResourceString("lblRegistrationStartDate", resourceCulture);

        public static string lblRegistrationStatusCode => getResourceString("lblRegistrationStatusCode", resourceCulture);

        public static string lblRegistrationType => getResourceString("lblRegistrationType", resourceCulture);

        public static string lblRegistrationYear => getResourceString("lblRegistrationYear", resourceCulture);

        public static string lblRegJur => getResourceString("lblRegJur", resourceCulture);

        public static string lblRegMonth => getResourceString("lblRegMonth", resourceCulture);

        public static string lblRegName => getResourceString("lblRegName", resourceCulture);

        public static string lblRegNbrMthsZero => getResourceString("lblRegNbrMthsZero", resourceCulture);

        public static string lblRegNo => getResourceString("lblRegNo", resourceCulture);

        public static string lblRegPenalty => getResourceString("lblRegPenalty", resourceCulture);

        public static string lblRegShortNameColon => getResourceString("lblRegShortNameColon", resourceCulture);

        public static string lblRegStatus => getResourceString("lblRegStatus", resourceCulture);

        public static string lblRegular => getResourceString("lblRegular", resourceCulture);

        public static string lblRegularExcessWgt => getResourceString("lblRegularExcessWgt", resourceCulture);

        public static string lblRegularWeight => getResourceString("lblRegularWeight", resourceCulture);

        public static string lblRegWithBaseSecOfState => getResourceString("lblRegWithBaseSecOfState", resourceCulture);

        public static string lblReinDtFrom => getResourceString("lblReinDtFrom", resourceCulture);

        public static string lblReinDtTO => getResourceString("lblReinDtTO", resourceCulture);

        public static string lblReinsDt => getResourceString("lblReinsDt", resourceCulture);

        public static string lblReinsEligDt => getResourceString("lblReinsEligDt", resourceCulture);

        public static string lblReinspectionFee => getResourceString("lblReinspectionFee", resourceCulture);

        public static string lblReinsReqMetDt => getResourceString("lblReinsReqMetDt", resourceCulture);

        public static string lblReinstatement => getResourceString("lblReinstatement", resourceCulture);

        public static string lblReinstatementFee => getResourceString("lblReinstatementFee", resourceCulture);

        public static string lblReissue => getResourceString("lblReissue", resourceCulture);

        public static string lblRejectAnalysis => getResourceString("lblRejectAnalysis", resourceCulture);

        public static string lblRejected => getResourceString("lblRejected", resourceCulture);

        public static string lblrejextionreasonComment => getResourceString("lblrejextionreasonComment", resourceCulture);

        public static string lblRelatedTo => getResourceString("lblRelatedTo", resourceCulture);

        public static string lblRelationship => getResourceString("lblRelationship", resourceCulture);

        public static string lblRelationshipCode => getResourceString("lblRelationshipCode", resourceCulture);

        public static string lblReleaseAppeal => getResourceString("lblReleaseAppeal", resourceCulture);

        public static string lblReleaseId => getResourceString("lblReleaseId", resourceCulture);

        public static string lblRemainingBalance => getResourceString("lblRemainingBalance", resourceCulture);

        public static string lblRemanufacture => getResourceString("lblRemanufacture", resourceCulture);

        public static string lblReminderaccountdetails => getResourceString("lblReminderaccountdetails", resourceCulture);

        public static string lblRemittalProcess => getResourceString("lblRemittalProcess", resourceCulture);

        public static string lblRemittedDate => getResourceString("lblRemittedDate", resourceCulture);

        public static string lblRemoveRoundTrip => getResourceString("lblRemoveRoundTrip", resourceCulture);

        public static string lblRenewal => getResourceString("lblRenewal", resourceCulture);

        public static string lblRenewalCalculatedNotPaid => getResourceString("lblRenewalCalculatedNotPaid", resourceCulture);

        public static string lblRenewalDets => getResourceString("lblRenewalDets", resourceCulture);

        public static string lblRenewalEstimatedMileage => getResourceString("lblRenewalEstimatedMileage", resourceCulture);

        public static string lblRenewalEstimatedMileage1 => getResourceString("lblRenewalEstimatedMileage1", resourceCulture);

        public static string lblRenewalFeeEffectiveDate => getResourceString("lblRenewalFeeEffectiveDate", resourceCulture);

        public static string lblRenewalMessage => getResourceString("lblRenewalMessage", resourceCulture);

        public static string lblRenewalNotice => getResourceString("lblRenewalNotice", resourceCulture);

        public static string lblRenewalPlateReturnLetter => getResourceString("lblRenewalPlateReturnLetter", resourceCulture);

        public static string lblRenewalYear => getResourceString("lblRenewalYear", resourceCulture);

        public static string lblRenewedVehicles => getResourceString("lblRenewedVehicles", resourceCulture);

        public static string lblRental => getResourceString("lblRental", resourceCulture);

        public static string lblReortingService => getResourceString("lblReortingService", resourceCulture);

        public static string lblReplaceCabCard => getResourceString("lblReplaceCabCard", resourceCulture);

        public static string lblReplacement => getResourceString("lblReplacement", resourceCulture);

        public static string lblReplaceMobileHomePlacard => getResourceString("lblReplaceMobileHomePlacard", resourceCulture);

        public static string lblReplacePlateFee => getResourceString("lblReplacePlateFee", resourceCulture);

        public static string lblReplaceValidationSticker => getResourceString("lblReplaceValidationSticker", resourceCulture);

        public static string lblReplecePermit => getResourceString("lblReplecePermit", resourceCulture);

        public static string lblNSFPayment => getResourceString("lblNSFPayment", resourceCulture);

        public static string lblReplFltType => getResourceString("lblReplFltType", resourceCulture);

        public static string lblReplFltTypeNoAAVT => getResourceString("lblReplFltTypeNoAAVT", resourceCulture);

        public static string lblReport => getResourceString("lblReport", resourceCulture);

        public static string lblReportBy => getResourceString("lblReportBy", resourceCulture);

        public static string lblReportDt => getResourceString("lblReportDt", resourceCulture);

        public static string lblReportingYear => getResourceString("lblReportingYear", resourceCulture);

        public static string lblReportMode => getResourceString("lblReportMode", resourceCulture);

        public static string lblReportMonth => getResourceString("lblReportMonth", resourceCulture);

        public static string lblReportOnly => getResourceString("lblReportOnly", resourceCulture);

        public static string lblReportPeriod => getResourceString("lblReportPeriod", resourceCulture);

        public static string lblReportPeriodFrom => getResourceString("lblReportPeriodFrom", resourceCulture);

        public static string lblReportPeriodTo => getResourceString("lblReportPeriodTo", resourceCulture);

        public static string lblReports => getResourceString("lblReports", resourceCulture);

        public static string lblReportSection => getResourceString("lblReportSection", resourceCulture);

        public static string lblReportTitle => getResourceString("lblReportTitle", resourceCulture);

        public static string lblReportType => getResourceString("lblReportType", resourceCulture);

        public static string lblReportYear => getResourceString("lblReportYear", resourceCulture);

        public static string lblReprintAllVehicles => getResourceString("lblReprintAllVehicles", resourceCulture);

        public static string lblReprintComment => getResourceString("lblReprintComment", resourceCulture);

        public static string lblReprintDeleteVehicleLetter => getResourceString("lblReprintDeleteVehicleLetter", resourceCulture);

        public static string lblReprintMiscellaneous => getResourceString("lblReprintMiscellaneous", resourceCulture);

        public static string lblReprintPermit => getResourceString("lblReprintPermit", resourceCulture);

        public static string lblReprintSearch => getResourceString("lblReprintSearch", resourceCulture);

        public static string lblReprintSearchPage => getResourceString("lblReprintSearchPage", resourceCulture);

        public static string lblReprintShipping => getResourceString("lblReprintShipping", resourceCulture);

        public static string lblReqDoc => getResourceString("lblReqDoc", resourceCulture);

        public static string lblReqDocToUpload => getResourceString("lblReqDocToUpload", resourceCulture);

        public static string lblRequested => getResourceString("lblRequested", resourceCulture);

        public static string lblRequestedCloseDate => getResourceString("lblRequestedCloseDate", resourceCulture);

        public static string lblrequesteddate => getResourceString("lblrequesteddate", resourceCulture);

        public static string lblRequestedExcessWgt => getResourceString("lblRequestedExcessWgt", resourceCulture);

        public static string lblRequestedFor => getResourceString("lblRequestedFor", resourceCulture);

        public static string lblRequestedWeightLbs => getResourceString("lblRequestedWeightLbs", resourceCulture);

        public static string lblRequestFromDate => getResourceString("lblRequestFromDate", resourceCulture);

        public static string lblRequestRefund => getResourceString("lblRequestRefund", resourceCulture);

        public static string lblRequestToDate => getResourceString("lblRequestToDate", resourceCulture);

        public static string lblRequiredManualReview => getResourceString("lblRequiredManualReview", resourceCulture);

        public static string lblRequireManualReview => getResourceString("lblRequireManualReview", resourceCulture);

        public static string lblRequireRemovalF => getResourceString("lblRequireRemovalF", resourceCulture);

        public static string lblReqWgtPerGroup => getResourceString("lblReqWgtPerGroup", resourceCulture);

        public static string lblReregFeeType => getResourceString("lblReregFeeType", resourceCulture);

        public static string lblres => getResourceString("lblres", resourceCulture);

        public static string lblResCategory => getResourceString("lblResCategory", resourceCulture);

        public static string lblResendInvitation => getResourceString("lblResendInvitation", resourceCulture);

        public static string lblResidency => getResourceString("lblResidency", resourceCulture);

        public static string lblResidentFeeType => getResourceString("lblResidentFeeType", resourceCulture);

        public static string lblResiLease => getResourceString("lblResiLease", resourceCulture);

        public static string lblResReason => getResourceString("lblResReason", resourceCulture);

        public static string lblResSource => getResourceString("lblResSource", resourceCulture);

        public static string lblResSourceId => getResourceString("lblResSourceId", resourceCulture);

        public static string lblRestartable => getResourceString("lblRestartable", resourceCulture);

        public static string lblRestricted => getResourceString("lblRestricted", resourceCulture);

        public static string lblRestrictedFleet => getResourceString("lblRestrictedFleet", resourceCulture);

        public static string lblRestrictedPlateType => getResourceString("lblRestrictedPlateType", resourceCulture);

        public static string lblRestriction => getResourceString("lblRestriction", resourceCulture);

        public static string lblRestrictionCategory => getResourceString("lblRestrictionCategory", resourceCulture);

        public static string lblRestrictionDetails => getResourceString("lblRestrictionDetails", resourceCulture);

        public static string lblRestrictionID => getResourceString("lblRestrictionID", resourceCulture);

        public static string lblRestrictionInquiry => getResourceString("lblRestrictionInquiry", resourceCulture);

        public static string lblRestrictionName => getResourceString("lblRestrictionName", resourceCulture);

        public static string lblRestrictionNamePublicCommen => getResourceString("lblRestrictionNamePublicCommen", resourceCulture);

        public static string lblRestrictionNotification => getResourceString("lblRestrictionNotification", resourceCulture);

        public static string lblRestrictionReport => getResourceString("lblRestrictionReport", resourceCulture);

        public static string lblRestrictionReportMessageField => getResourceString("lblRestrictionReportMessageField", resourceCulture);

        public static string lblRestrictions => getResourceString("lblRestrictions", resourceCulture);

        public static string lblRestrictionSearch => getResourceString("lblRestrictionSearch", resourceCulture);

        public static string lblRestrictionSource => getResourceString("lblRestrictionSource", resourceCulture);

        public static string lblRestrictionStatus => getResourceString("lblRestrictionStatus", resourceCulture);

        public static string lblRestrictionType => getResourceString("lblRestrictionType", resourceCulture);

        public static string lblRestrictionWillbedisplayhere => getResourceString("lblRestrictionWillbedisplayhere", resourceCulture);

        public static string lblResume => getResourceString("lblResume", resourceCulture);

        public static string lblResumeApplication => getResourceString("lblResumeApplication", resourceCulture);

        public static string lblReturnAmount => getResourceString("lblReturnAmount", resourceCulture);

        public static string lblReturnAmt => getResourceString("lblReturnAmt", resourceCulture);

        public static string lblReturnDate => getResourceString("lblReturnDate", resourceCulture);

        public static string lblReturnNotice => getResourceString("lblReturnNotice", resourceCulture);

        public static string lblReturnNoticeType => getResourceString("lblReturnNoticeType", resourceCulture);

        public static string lblReturnQtr => getResourceString("lblReturnQtr", resourceCulture);

        public static string lblReturnQuarterDetails => getResourceString("lblReturnQuarterDetails", resourceCulture);

        public static string lblReturnQuater => getResourceString("lblReturnQuater", resourceCulture);

        public static string lblReturnSigned => getResourceString("lblReturnSigned", resourceCulture);

        public static string lblReturnStatus => getResourceString("lblReturnStatus", resourceCulture);

        public static string lblReturnTrip => getResourceString("lblReturnTrip", resourceCulture);

        public static string lblReturnType => getResourceString("lblReturnType", resourceCulture);

        public static string lblReturnYear => getResourceString("lblReturnYear", resourceCulture);

        public static string lblRevenueReport => getResourceString("lblRevenueReport", resourceCulture);

        public static string lblReverseInt => getResourceString("lblReverseInt", resourceCulture);

        public static string lblReverseIntrest => getResourceString("lblReverseIntrest", resourceCulture);

        public static string lblReversePanelty => getResourceString("lblReversePanelty", resourceCulture);

        public static string lblReversePnlt => getResourceString("lblReversePnlt", resourceCulture);

        public static string lblReviewExcessWgt => getResourceString("lblReviewExcessWgt", resourceCulture);

        public static string lblReviewprocess => getResourceString("lblReviewprocess", resourceCulture);

        public static string lblRevisedCredit => getResourceString("lblRevisedCredit", resourceCulture);

        public static string lblRevisedFee => getResourceString("lblRevisedFee", resourceCulture);

        public static string lblRevisedFeesCrdtErr => getResourceString("lblRevisedFeesCrdtErr", resourceCulture);

        public static string lblRevisedFeesErr => getResourceString("lblRevisedFeesErr", resourceCulture);

        public static string lblRevisedNet => getResourceString("lblRevisedNet", resourceCulture);

        public static string lblRevokedCarriersWithBond => getResourceString("lblRevokedCarriersWithBond", resourceCulture);

        public static string lblRFt => getResourceString("lblRFt", resourceCulture);

        public static string lblRGVW => getResourceString("lblRGVW", resourceCulture);

        public static string lblRightSideMovement => getResourceString("lblRightSideMovement", resourceCulture);

        public static string lblRInc => getResourceString("lblRInc", resourceCulture);

        public static string lblRLeavingState => getResourceString("lblRLeavingState", resourceCulture);

        public static string lblRnewalInstructions => getResourceString("lblRnewalInstructions", resourceCulture);

        public static string lblRoadName => getResourceString("lblRoadName", resourceCulture);

        public static string lblRole => getResourceString("lblRole", resourceCulture);

        public static string lblRoleDesc => getResourceString("lblRoleDesc", resourceCulture);

        public static string lblrolefunctionsreport => getResourceString("lblrolefunctionsreport", resourceCulture);

        public static string lblRoleId => getResourceString("lblRoleId", resourceCulture);

        public static string lblRoleName => getResourceString("lblRoleName", resourceCulture);

        public static string lblRoles => getResourceString("lblRoles", resourceCulture);

        public static string lblROrigination => getResourceString("lblROrigination", resourceCulture);

        public static string lblRoundTrip => getResourceString("lblRoundTrip", resourceCulture);

        public static string lblRoute => getResourceString("lblRoute", resourceCulture);

        public static string lblRoute1 => getResourceString("lblRoute1", resourceCulture);

        public static string lblRoute2 => getResourceString("lblRoute2", resourceCulture);

        public static string lblRouteChange => getResourceString("lblRouteChange", resourceCulture);

        public static string lblRouteChart => getResourceString("lblRouteChart", resourceCulture);

        public static string lblRouteDescription => getResourceString("lblRouteDescription", resourceCulture);

        public static string lblRouteDetails => getResourceString("lblRouteDetails", resourceCulture);

        public static string lblRouteEnvelope => getResourceString("lblRouteEnvelope", resourceCulture);

        public static string lblRouteEnvelopeDescription => getResourceString("lblRouteEnvelopeDescription", resourceCulture);

        public static string lblRouteEnvHistory => getResourceString("lblRouteEnvHistory", resourceCulture);

        public static string lblRouteEnvInquiry => getResourceString("lblRouteEnvInquiry", resourceCulture);

        public static string lblRouteName => getResourceString("lblRouteName", resourceCulture);

        public static string lblRouteOption => getResourceString("lblRouteOption", resourceCulture);

        public static string lblRouteType => getResourceString("lblRouteType", resourceCulture);

        public static string lblRouting => getResourceString("lblRouting", resourceCulture);

        public static string lblRoutingDetails => getResourceString("lblRoutingDetails", resourceCulture);

        public static string lblRoutingMessage => getResourceString("lblRoutingMessage", resourceCulture);

        public static string lblRoutingType => getResourceString("lblRoutingType", resourceCulture);

        public static string lblROverallHeight => getResourceString("lblROverallHeight", resourceCulture);

        public static string lblROverallLength => getResourceString("lblROverallLength", resourceCulture);

        public static string lblROverallWidth => getResourceString("lblROverallWidth", resourceCulture);

        public static string lblRow => getResourceString("lblRow", resourceCulture);

        public static string lblRPCJurisdiction => getResourceString("lblRPCJurisdiction", resourceCulture);

        public static string lblRPCJurisdiction1 => getResourceString("lblRPCJurisdiction1", resourceCulture);

        public static string lblRpcJurisdictionColon => getResourceString("lblRpcJurisdictionColon", resourceCulture);

        public static string lblRplFeeOverF => getResourceString("lblRplFeeOverF", resourceCulture);

        public static string lblRST => getResourceString("lblRST", resourceCulture);

        public static string lblRstExemption => getResourceString("lblRstExemption", resourceCulture);

        public static string lblRstrctCd => getResourceString("lblRstrctCd", resourceCulture);

        public static string lblRule => getResourceString("lblRule", resourceCulture);

        public static string lblRuleInq => getResourceString("lblRuleInq", resourceCulture);

        public static string lblRunBridgeFormula => getResourceString("lblRunBridgeFormula", resourceCulture);

        public static string lblRunDate => getResourceString("lblRunDate", resourceCulture);

        public static string lblRunFromDate => getResourceString("lblRunFromDate", resourceCulture);

        public static string lblRunToDate => getResourceString("lblRunToDate", resourceCulture);

        public static string lblRViaRoute => getResourceString("lblRViaRoute", resourceCulture);

        public static string lblRWeightRestriction => getResourceString("lblRWeightRestriction", resourceCulture);

        public static string lblRWesternRegionalRoute => getResourceString("lblRWesternRegionalRoute", resourceCulture);

        public static string lblEVREVANAccountCode => getResourceString("lblEVREVANAccountCode", resourceCulture);

        public static string lblEVREVANAccountDescription => getResourceString("lblEVREVANAccountDescription", resourceCulture);

        public static string lblEVREVANAccountFund => getResourceString("lblEVREVANAccountFund", resourceCulture);

        public static string lblEVREVANAccountingDate => getResourceString("lblEVREVANAccountingDate", resourceCulture);

        public static string lblEVREVANCodeDistribution => getResourceString("lblEVREVANCodeDistribution", resourceCulture);

        public static string lblEVREVANOrg => getResourceString("lblEVREVANOrg", resourceCulture);

        public static string lblSABHRSURL => getResourceString("lblSABHRSURL", resourceCulture);

        public static string lblSaddleMountsPlate => getResourceString("lblSaddleMountsPlate", resourceCulture);

        public static string lblSaddleMountsPlateF => getResourceString("lblSaddleMountsPlateF", resourceCulture);

        public static string lblSafe => getResourceString("lblSafe", resourceCulture);

        public static string lblSafeStateDate => getResourceString("lblSafeStateDate", resourceCulture);

        public static string lblSafeStateInd => getResourceString("lblSafeStateInd", resourceCulture);

        public static string lblSafeStateScore => getResourceString("lblSafeStateScore", resourceCulture);

        public static string lblSafetyChange => getResourceString("lblSafetyChange", resourceCulture);

        public static string lblSafetyResponsibilityForm => getResourceString("lblSafetyResponsibilityForm", resourceCulture);

        public static string lblSafetyUSDotNo => getResourceString("lblSafetyUSDotNo", resourceCulture);
    }
}
