namespace Utility.Standard.Resources
{
    using System;

    /// <summary>
    ///    Design time strongly typed resource
    /// </summary>
    public partial class AppResources
    {
        public static string lblInsuranceOwnerName
        {
            get { return getResourceString("lblInsuranceOwnerName", resourceCulture); }
        }

        public static string lblPermitVCEType
        {
            get { return getResourceString("lblPermitVCEType", resourceCulture); }
        }

        public static string lblWebUserPortal
        {
            get { return getResourceString("lblWebUserPortal", resourceCulture); }
        }

        public static string lblHearing
        {
            get { return getResourceString("lblHearing", resourceCulture); }
        }

        public static string lblSelectDatabase
        {
            get { return getResourceString("lblSelectDatabase", resourceCulture); }
        }

        public static string hdrDatabase
        {
            get { return getResourceString("hdrDatabase", resourceCulture); }
        }

        public static string lblEquipmentList
        {
            get { return getResourceString("lblEquipmentList", resourceCulture); }
        }

        public static string lblNoVehiclesAudited
        {
            get { return getResourceString("lblNoVehiclesAudited", resourceCulture); }
        }

        public static string lblNumber
        {
            get { return getResourceString("lblNumber", resourceCulture); }
        }

        public static string lblOPADetailsVerification
        {
            get { return getResourceString("lblOPADetailsVerification", resourceCulture); }
        }

        public static string hdrInsuranceSearch
        {
            get { return getResourceString("hdrInsuranceSearch", resourceCulture); }
        }

        public static string hdrInsurance
        {
            get { return getResourceString("hdrInsurance", resourceCulture); }
        }

        public static string hdrAddInsurance
        {
            get { return getResourceString("hdrAddInsurance", resourceCulture); }
        }

        public static string hdrInsuranceDetails
        {
            get { return getResourceString("hdrInsuranceDetails", resourceCulture); }
        }

        public static string hdrPreviousInsuranceDetails
        {
            get { return getResourceString("hdrPreviousInsuranceDetails", resourceCulture); }
        }

        public static string lblInsuranceCancellationDate
        {
            get { return getResourceString("lblInsuranceCancellationDate", resourceCulture); }
        }

        public static string lblInsuranceEffectiveDate
        {
            get { return getResourceString("lblInsuranceEffectiveDate", resourceCulture); }
        }

        public static string lblVehOwnerShip
        {
            get { return getResourceString("lblVehOwnerShip", resourceCulture); }
        }

        public static string lblPolicyOwnerName
        {
            get { return getResourceString("lblPolicyOwnerName", resourceCulture); }
        }

        public static string lblInsurancePhoneNumber
        {
            get { return getResourceString("lblInsurancePhoneNumber", resourceCulture); }
        }

        public static string hdrInsuranceView
        {
            get { return getResourceString("hdrInsuranceView", resourceCulture); }
        }

        public static string hdrInsuranceAgentDetail
        {
            get { return getResourceString("hdrInsuranceAgentDetail", resourceCulture); }
        }

        public static string lblIRPQuickLinks
        {
            get { return getResourceString("lblIRPQuickLinks", resourceCulture); }
        }

        public static string lblReprintTVC
        {
            get { return getResourceString("lblReprintTVC", resourceCulture); }
        }

        public static string lblIFTAQuickLinks
        {
            get { return getResourceString("lblIFTAQuickLinks", resourceCulture); }
        }

        public static string lblIFTATaxReturnQuickLinks
        {
            get { return getResourceString("lblIFTATaxReturnQuickLinks", resourceCulture); }
        }

        public static string lblOutstandingBalance
        {
            get { return getResourceString("lblOutstandingBalance", resourceCulture); }
        }

        public static string hdrCommentInquiry
        {
            get { return getResourceString("hdrCommentInquiry", resourceCulture); }
        }

        public static string lblAccountLevelComments
        {
            get { return getResourceString("lblAccountLevelComments", resourceCulture); }
        }

        public static string lblBillingLevelComments
        {
            get { return getResourceString("lblBillingLevelComments", resourceCulture); }
        }

        public static string lblCustomerLevelComments
        {
            get { return getResourceString("lblCustomerLevelComments", resourceCulture); }
        }

        public static string lblDistanceLevelComments
        {
            get { return getResourceString("lblDistanceLevelComments", resourceCulture); }
        }

        public static string lblFleetLevelComments
        {
            get { return getResourceString("lblFleetLevelComments", resourceCulture); }
        }

        public static string lblVehicleLevelComments
        {
            get { return getResourceString("lblVehicleLevelComments", resourceCulture); }
        }

        public static string lblWeightLevelComments
        {
            get { return getResourceString("lblWeightLevelComments", resourceCulture); }
        }

        public static string lblTodaysPayments
        {
            get { return getResourceString("lblTodaysPayments", resourceCulture); }
        }

        public static string lblClearingHouseType
        {
            get { return getResourceString("lblClearingHouseType", resourceCulture); }
        }

        public static string lblFeesOverrideType
        {
            get { return getResourceString("lblFeesOverrideType", resourceCulture); }
        }

        public static string lblManualAdjustmentType
        {
            get { return getResourceString("lblManualAdjustmentType", resourceCulture); }
        }

        public static string lblUsersOpenTransaction
        {
            get { return getResourceString("lblUsersOpenTransaction", resourceCulture); }
        }

        public static string hdrHousemoverLicenseDetails
        {
            get { return getResourceString("hdrHousemoverLicenseDetails", resourceCulture); }
        }

        public static string hdrContactInformation
        {
            get { return getResourceString("hdrContactInformation", resourceCulture); }
        }

        public static string hdrOrganizationInformation
        {
            get { return getResourceString("hdrOrganizationInformation", resourceCulture); }
        }

        public static string hdrHousemoverQualification
        {
            get { return getResourceString("hdrHousemoverQualification", resourceCulture); }
        }

        public static string hdrHouseMoverSearch
        {
            get { return getResourceString("hdrHouseMoverSearch", resourceCulture); }
        }

        public static string lbWorkerCompensation
        {
            get { return getResourceString("lbWorkerCompensation", resourceCulture); }
        }

        public static string lbDateofOrganized
        {
            get { return getResourceString("lbDateofOrganized", resourceCulture); }
        }

        public static string lblCharterNumber
        {
            get { return getResourceString("lblCharterNumber", resourceCulture); }
        }

        public static string lblCompanyOfficerPartner
        {
            get { return getResourceString("lblCompanyOfficerPartner", resourceCulture); }
        }

        public static string lblEighteenYearOld
        {
            get { return getResourceString("lblEighteenYearOld", resourceCulture); }
        }

        public static string lblValidCommercialLicense
        {
            get { return getResourceString("lblValidCommercialLicense", resourceCulture); }
        }

        public static string lblHave24MonthExp
        {
            get { return getResourceString("lblHave24MonthExp", resourceCulture); }
        }

        public static string lblLicenseId
        {
            get { return getResourceString("lblLicenseId", resourceCulture); }
        }

        public static string hdrHousemoverLicenseView
        {
            get { return getResourceString("hdrHousemoverLicenseView", resourceCulture); }
        }

        public static string lblTodaysPaidTrans
        {
            get { return getResourceString("lblTodaysPaidTrans", resourceCulture); }
        }

        public static string lblTodaysUnpaidTrans
        {
            get { return getResourceString("lblTodaysUnpaidTrans", resourceCulture); }
        }

        public static string lblSupervisorComments
        {
            get { return getResourceString("lblSupervisorComments", resourceCulture); }
        }

        public static string lblIFTAInterest
        {
            get { return getResourceString("lblIFTAInterest", resourceCulture); }
        }

        public static string lblIFTAPenalty
        {
            get { return getResourceString("lblIFTAPenalty", resourceCulture); }
        }

        public static string lblIRPInterest
        {
            get { return getResourceString("lblIRPInterest", resourceCulture); }
        }

        public static string lblIRPPenalty
        {
            get { return getResourceString("lblIRPPenalty", resourceCulture); }
        }

        public static string lblQCRReview
        {
            get { return getResourceString("lblQCRReview", resourceCulture); }
        }

        public static string lblIftaAssessmentFee
        {
            get { return getResourceString("lblIftaAssessmentFee", resourceCulture); }
        }

        public static string lblIrpAssessmentFee
        {
            get { return getResourceString("lblIrpAssessmentFee", resourceCulture); }
        }

        public static string lblNOAR
        {
            get { return getResourceString("lblNOAR", resourceCulture); }
        }

        public static string lblQCRComments
        {
            get { return getResourceString("lblQCRComments", resourceCulture); }
        }

        public static string hdrTransferAuthoritySelection
        {
            get { return getResourceString("hdrTransferAuthoritySelection", resourceCulture); }
        }

        public static string lblNOPA
        {
            get { return getResourceString("lblNOPA", resourceCulture); }
        }

        public static string lblJurWithDiffWgts
        {
            get { return getResourceString("lblJurWithDiffWgts", resourceCulture); }
        }

        public static string hdrHML
        {
            get { return getResourceString("hdrHML", resourceCulture); }
        }

        public static string lblOrgMemberDep
        {
            get { return getResourceString("lblOrgMemberDep", resourceCulture); }
        }

        public static string lblOrgMemberPhone
        {
            get { return getResourceString("lblOrgMemberPhone", resourceCulture); }
        }

        public static string lblOrgMemberExt
        {
            get { return getResourceString("lblOrgMemberExt", resourceCulture); }
        }

        public static string lblOrgMemberCell
        {
            get { return getResourceString("lblOrgMemberCell", resourceCulture); }
        }

        public static string lblOrgMemberEmail
        {
            get { return getResourceString("lblOrgMemberEmail", resourceCulture); }
        }

        public static string lblOrgMemberFax
        {
            get { return getResourceString("lblOrgMemberFax", resourceCulture); }
        }

        public static string lblOrgMemberCan
        {
            get { return getResourceString("lblOrgMemberCan", resourceCulture); }
        }

        public static string lblOrgMemberValidCommericalDL
        {
            get { return getResourceString("lblOrgMemberValidCommericalDL", resourceCulture); }
        }

        public static string lblOrgMemberAge
        {
            get { return getResourceString("lblOrgMemberAge", resourceCulture); }
        }

        public static string lblOrgMemberExperienceMonth
        {
            get { return getResourceString("lblOrgMemberExperienceMonth", resourceCulture); }
        }

        public static string lblFromAccountNo
        {
            get { return getResourceString("lblFromAccountNo", resourceCulture); }
        }

        public static string lblIFTATaxReturnSummary
        {
            get { return getResourceString("lblIFTATaxReturnSummary", resourceCulture); }
        }

        public static string lblAddDecalLevelComments
        {
            get { return getResourceString("lblAddDecalLevelComments", resourceCulture); }
        }

        public static string lblAuditReturnLevelComments
        {
            get { return getResourceString("lblAuditReturnLevelComments", resourceCulture); }
        }

        public static string lblTaxReturnLevelComments
        {
            get { return getResourceString("lblTaxReturnLevelComments", resourceCulture); }
        }

        public static string lblTempPermitLevelComments
        {
            get { return getResourceString("lblTempPermitLevelComments", resourceCulture); }
        }

        public static string lblTaxreturnInItPaymentLevelComments
        {
            get { return getResourceString("lblTaxreturnInItPaymentLevelComments", resourceCulture); }
        }

        public static string fileTypeCSV
        {
            get { return getResourceString("fileTypeCSV", resourceCulture); }
        }

        public static string lblSupplementContinuance
        {
            get { return getResourceString("lblSupplementContinuance", resourceCulture); }
        }

        public static string lblAllVehAllDoc
        {
            get { return getResourceString("lblAllVehAllDoc", resourceCulture); }
        }

        public static string lblfaxoremail
        {
            get { return getResourceString("lblfaxoremail", resourceCulture); }
        }
        
        public static string lblVehicleChecklist
        {
            get { return getResourceString("lblVehicleChecklist", resourceCulture); }
        }

        public static string lblrejectreason
        {
            get { return getResourceString("lblrejectreason", resourceCulture); }
        }

        public static string lblCustomerMapInsurance
        {
            get { return getResourceString("lblCustomerMapInsurance", resourceCulture); }
        }

        public static string lblForAllDocument
        {
            get { return getResourceString("lblForAllDocument", resourceCulture); }
        }

        public static string lblForAllVehicle
        {
            get { return getResourceString("lblForAllVehicle", resourceCulture); }
        }

        public static string lblAdminReview
        {
            get { return getResourceString("lblAdminReview", resourceCulture); }
        }

        public static string lblAssignAdm
        {
            get { return getResourceString("lblAssignAdm", resourceCulture); }
        }

        public static string lblNoOfLicense
        {
            get { return getResourceString("lblNoOfLicense", resourceCulture); }
        }

        public static string btnGenerateNOAA
        {
            get { return getResourceString("btnGenerateNOAA", resourceCulture); }
        }

        public static string lblNOAA
        {
            get { return getResourceString("lblNOAA", resourceCulture); }
        }

        public static string lblFleetNew
        {
            get { return getResourceString("lblFleetNew", resourceCulture); }
        }

        public static string lblSupplementNew
        {
            get { return getResourceString("lblSupplementNew", resourceCulture); }
        }

        public static string lblAffidavitDocF
        {
            get { return getResourceString("lblAffidavitDocF", resourceCulture); }
        }

        public static string lblAdmComments
        {
            get { return getResourceString("lblAdmComments", resourceCulture); }
        }

        public static string lblReviewPenaltyWaiver
        {
            get { return getResourceString("lblReviewPenaltyWaiver", resourceCulture); }
        }

        public static string lblPenaltyWaiverStatus
        {
            get { return getResourceString("lblPenaltyWaiverStatus", resourceCulture); }
        }

        public static string lblAllVehicleAllDocument
        {
            get { return getResourceString("lblAllVehicleAllDocument", resourceCulture); }
        }

        public static string lblProofOfOwnership
        {
            get { return getResourceString("lblProofOfOwnership", resourceCulture); }
        }

        public static string lblAssignQcrSupervisor
        {
            get { return getResourceString("lblAssignQcrSupervisor", resourceCulture); }
        }

        public static string lblPnltyStatusQCR
        {
            get { return getResourceString("lblPnltyStatusQCR", resourceCulture); }
        }

        public static string lblPnltyStatusQCRSupervisor
        {
            get { return getResourceString("lblPnltyStatusQCRSupervisor", resourceCulture); }
        }

        public static string lblPnltyStatusAdmin
        {
            get { return getResourceString("lblPnltyStatusAdmin", resourceCulture); }
        }

        public static string hdrOPAReprint
        {
            get { return getResourceString("hdrOPAReprint", resourceCulture); }
        }

        public static string hdrOPARenNotice
        {
            get { return getResourceString("hdrOPARenNotice", resourceCulture); }
        }

        public static string lblPenaltyWaiver
        {
            get { return getResourceString("lblPenaltyWaiver", resourceCulture); }
        }

        public static string lblReconsideration
        {
            get { return getResourceString("lblReconsideration", resourceCulture); }
        }

        public static string lblQCRSupComment
        {
            get { return getResourceString("lblQCRSupComment", resourceCulture); }
        }

        public static string lblPenaltyWaiverEvaluation
        {
            get { return getResourceString("lblPenaltyWaiverEvaluation", resourceCulture); }
        }

        public static string lblQCR
        {
            get { return getResourceString("lblQCR", resourceCulture); }
        }

        public static string hdrPenaltyQuest
        {
            get { return getResourceString("hdrPenaltyQuest", resourceCulture); }
        }

        public static string lblQuestion7A1
        {
            get { return getResourceString("lblQuestion7A1", resourceCulture); }
        }

        public static string lblQuestion7A10
        {
            get { return getResourceString("lblQuestion7A10", resourceCulture); }
        }

        public static string lblQuestion7A11
        {
            get { return getResourceString("lblQuestion7A11", resourceCulture); }
        }

        public static string lblQuestion7A2
        {
            get { return getResourceString("lblQuestion7A2", resourceCulture); }
        }

        public static string lblQuestion7A3
        {
            get { return getResourceString("lblQuestion7A3", resourceCulture); }
        }

        public static string lblQuestion7A4
        {
            get { return getResourceString("lblQuestion7A4", resourceCulture); }
        }

        public static string lblQuestion7A5
        {
            get { return getResourceString("lblQuestion7A5", resourceCulture); }
        }

        public static string lblQuestion7A6
        {
            get { return getResourceString("lblQuestion7A6", resourceCulture); }
        }

        public static string lblQuestion7A7
        {
            get { return getResourceString("lblQuestion7A7", resourceCulture); }
        }

        public static string lblQuestion7A8
        {
            get { return getResourceString("lblQuestion7A8", resourceCulture); }
        }

        public static string lblActivityLogrpt
        {
            get { return getResourceString("lblActivityLogrpt", resourceCulture); }
        }

        public static string lblSupervisorName
        {
            get { return getResourceString("lblSupervisorName", resourceCulture); }
        }

        public static string btnCompleteAudit
        {
            get { return getResourceString("btnCompleteAudit", resourceCulture); }
        }

        public static string lblLicenseReinstatementNotice
        {
            get { return getResourceString("lblLicenseReinstatementNotice", resourceCulture); }
        }

        public static string lblLicenseRevocationNotice
        {
            get { return getResourceString("lblLicenseRevocationNotice", resourceCulture); }
        }

        public static string lblLicenseSuspenstionNotice
        {
            get { return getResourceString("lblLicenseSuspenstionNotice", resourceCulture); }
        }

        public static string lblLicenseCitationNotice
        {
            get { return getResourceString("lblLicenseCitationNotice", resourceCulture); }
        }

        public static string lblDatabaseCheck
        {
            get { return getResourceString("lblDatabaseCheck", resourceCulture); }
        }

        public static string lblRedisServer
        {
            get { return getResourceString("lblRedisServer", resourceCulture); }
        }

        public static string lblRedisServerDown
        {
            get { return getResourceString("lblRedisServerDown", resourceCulture); }
        }

        public static string lblInsuranceCancellationType
        {
            get { return getResourceString("lblInsuranceCancellationType", resourceCulture); }
        }

        public static string lblIsPrimary
        {
            get { return getResourceString("lblIsPrimary", resourceCulture); }
        }

        public static string lblGeneralCounselor
        {
            get { return getResourceString("lblGeneralCounselor", resourceCulture); }
        }

        public static string lblHearingRquestStatus
        {
            get { return getResourceString("lblHearingRquestStatus", resourceCulture); }
        }

        public static string lblFinalOrder
        {
            get { return getResourceString("lblFinalOrder", resourceCulture); }
        }

        public static string lblIsTransactionInquiry
        {
            get { return getResourceString("lblIsTransactionInquiry", resourceCulture); }
        }

        public static string btnUpldToClearingHouse
        {
            get { return getResourceString("btnUpldToClearingHouse", resourceCulture); }
        }

        public static string hdrInsuranceInquiry
        {
            get { return getResourceString("hdrInsuranceInquiry", resourceCulture); }
        }

        public static string lblInsurance
        {
            get { return getResourceString("lblInsurance", resourceCulture); }
        }

        public static string lblCompleteSupplement
        {
            get { return getResourceString("lblCompleteSupplement", resourceCulture); }
        }

        public static string lblAuditTrackingTransactions
        {
            get { return getResourceString("lblAuditTrackingTransactions", resourceCulture); }
        }

        public static string lblAuditWarningMessage
        {
            get { return getResourceString("lblAuditWarningMessage", resourceCulture); }
        }

        public static string lblTodoListAudit
        {
            get { return getResourceString("lblTodoListAudit", resourceCulture); }
        }

        public static string lblAuditSubmitDoc
        {
            get { return getResourceString("lblAuditSubmitDoc", resourceCulture); }
        }

        public static string lblAuditReconsToSupervisor
        {
            get { return getResourceString("lblAuditReconsToSupervisor", resourceCulture); }
        }

        public static string lblAuditReconsToAdmin
        {
            get { return getResourceString("lblAuditReconsToAdmin", resourceCulture); }
        }

        public static string lblAuditReqPaneltyWaiver
        {
            get { return getResourceString("lblAuditReqPaneltyWaiver", resourceCulture); }
        }

        public static string lblAuditTaxPayer
        {
            get { return getResourceString("lblAuditTaxPayer", resourceCulture); }
        }

        public static string lblInventorySubType
        {
            get { return getResourceString("lblInventorySubType", resourceCulture); }
        }

        public static string lblSelfIssuanceInventory
        {
            get { return getResourceString("lblSelfIssuanceInventory", resourceCulture); }
        }

        public static string lblOPAEscrow
        {
            get { return getResourceString("lblOPAEscrow", resourceCulture); }
        }

        public static string lblCountyWeight
        {
            get { return getResourceString("lblCountyWeight", resourceCulture); }
        }

        public static string lblAnnualFuelA55
        {
            get { return getResourceString("lblAnnualFuelA55", resourceCulture); }
        }

        public static string lblAnnualFuelBioDiesel
        {
            get { return getResourceString("lblAnnualFuelBioDiesel", resourceCulture); }
        }

        public static string lblAnnualFuelCNG
        {
            get { return getResourceString("lblAnnualFuelCNG", resourceCulture); }
        }

        public static string lblAnnualFuelDiesel
        {
            get { return getResourceString("lblAnnualFuelDiesel", resourceCulture); }
        }

        public static string lblAnnualFuelE85
        {
            get { return getResourceString("lblAnnualFuelE85", resourceCulture); }
        }

        public static string lblAnnualFuelElectricity
        {
            get { return getResourceString("lblAnnualFuelElectricity", resourceCulture); }
        }

        public static string lblAnnualFuelEthanol
        {
            get { return getResourceString("lblAnnualFuelEthanol", resourceCulture); }
        }

        public static string lblAnnualFuelGasohol
        {
            get { return getResourceString("lblAnnualFuelGasohol", resourceCulture); }
        }

        public static string lblAnnualFuelGasoline
        {
            get { return getResourceString("lblAnnualFuelGasoline", resourceCulture); }
        }

        public static string lblAnnualFuelHydrogen
        {
            get { return getResourceString("lblAnnualFuelHydrogen", resourceCulture); }
        }

        public static string lblAnnualFuelLNG
        {
            get { return getResourceString("lblAnnualFuelLNG", resourceCulture); }
        }

        public static string lblAnnualFuelLPG
        {
            get { return getResourceString("lblAnnualFuelLPG", resourceCulture); }
        }

        public static string lblAnnualFuelM85
        {
            get { return getResourceString("lblAnnualFuelM85", resourceCulture); }
        }

        public static string lblAnnualFuelMethanol
        {
            get { return getResourceString("lblAnnualFuelMethanol", resourceCulture); }
        }

        public static string lblAnnualFuelPropane
        {
            get { return getResourceString("lblAnnualFuelPropane", resourceCulture); }
        }

        public static string lblApportioned
        {
            get { return getResourceString("lblApportioned", resourceCulture); }
        }

        public static string lblBeyondLocal
        {
            get { return getResourceString("lblBeyondLocal", resourceCulture); }
        }

        public static string lblDealer
        {
            get { return getResourceString("lblDealer", resourceCulture); }
        }

        public static string lblFarm
        {
            get { return getResourceString("lblFarm", resourceCulture); }
        }

        public static string lblLeased
        {
            get { return getResourceString("lblLeased", resourceCulture); }
        }

        public static string lblLocal
        {
            get { return getResourceString("lblLocal", resourceCulture); }
        }

        public static string lblFuelA55Qtr
        {
            get { return getResourceString("lblFuelA55Qtr", resourceCulture); }
        }

        public static string lblFuelBioDieselQtr
        {
            get { return getResourceString("lblFuelBioDieselQtr", resourceCulture); }
        }

        public static string lblFuelCNGQtr
        {
            get { return getResourceString("lblFuelCNGQtr", resourceCulture); }
        }

        public static string lblFuelDieselQtr
        {
            get { return getResourceString("lblFuelDieselQtr", resourceCulture); }
        }

        public static string lblFuelE85Qtr
        {
            get { return getResourceString("lblFuelE85Qtr", resourceCulture); }
        }

        public static string lblFuelElectricityQtr
        {
            get { return getResourceString("lblFuelElectricityQtr", resourceCulture); }
        }

        public static string lblFuelEthanolQtr
        {
            get { return getResourceString("lblFuelEthanolQtr", resourceCulture); }
        }

        public static string lblFuelGasoholQtr
        {
            get { return getResourceString("lblFuelGasoholQtr", resourceCulture); }
        }

        public static string lblFuelGasolineQtr
        {
            get { return getResourceString("lblFuelGasolineQtr", resourceCulture); }
        }

        public static string lblFuelHydrogenQtr
        {
            get { return getResourceString("lblFuelHydrogenQtr", resourceCulture); }
        }

        public static string lblFuelLNGQtr
        {
            get { return getResourceString("lblFuelLNGQtr", resourceCulture); }
        }

        public static string lblFuelLPGQtr
        {
            get { return getResourceString("lblFuelLPGQtr", resourceCulture); }
        }

        public static string lblFuelM85Qtr
        {
            get { return getResourceString("lblFuelM85Qtr", resourceCulture); }
        }

        public static string lblFuelMethanolQtr
        {
            get { return getResourceString("lblFuelMethanolQtr", resourceCulture); }
        }

        public static string lblFuelPropaneQtr
        {
            get { return getResourceString("lblFuelPropaneQtr", resourceCulture); }
        }

        public static string lblOPAescrowinquiry
        {
            get { return getResourceString("lblOPAescrowinquiry", resourceCulture); }
        }

        public static string lblOPAescrowhistoryinquiry
        {
            get { return getResourceString("lblOPAescrowhistoryinquiry", resourceCulture); }
        }

        public static string String
        {
            get { return getResourceString("String", resourceCulture); }
        }

        public static string String4
        {
            get { return getResourceString("String4", resourceCulture); }
        }

        public static string String5
        {
            get { return getResourceString("String5", resourceCulture); }
        }

        public static string lblTVRCode
        {
            get { return getResourceString("lblTVRCode", resourceCulture); }
        }

        public static string lblCode
        {
            get { return getResourceString("lblCode", resourceCulture); }
        }

        public static string lblTVRCodeYear
        {
            get { return getResourceString("lblTVRCodeYear", resourceCulture); }
        }

        public static string lblTVRCodeMonth
        {
            get { return getResourceString("lblTVRCodeMonth", resourceCulture); }
        }

        public static string lblTVRCodeDetail
        {
            get { return getResourceString("lblTVRCodeDetail", resourceCulture); }
        }

        public static string lblENTescrowinquiry
        {
            get { return getResourceString("lblENTescrowinquiry", resourceCulture); }
        }

        public static string lblENTescrowhistoryinquiry
        {
            get { return getResourceString("lblENTescrowhistoryinquiry", resourceCulture); }
        }

        public static string lblBondReport
        {
            get { return getResourceString("lblBondReport", resourceCulture); }
        }

        public static string lblBalanceBond
        {
            get { return getResourceString("lblBalanceBond", resourceCulture); }
        }

        public static string lblBusinessTypeOther
        {
            get { return getResourceString("lblBusinessTypeOther", resourceCulture); }
        }

        public static string lblFleetToFleetTransferFrom
        {
            get { return getResourceString("lblFleetToFleetTransferFrom", resourceCulture); }
        }

        public static string lblFleetToFleetTransferTo
        {
            get { return getResourceString("lblFleetToFleetTransferTo", resourceCulture); }
        }

        public static string lblIRPAddJur
        {
            get { return getResourceString("lblIRPAddJur", resourceCulture); }
        }

        public static string lblAddDelVeh
        {
            get { return getResourceString("lblAddDelVeh", resourceCulture); }
        }

        public static string lblAddDelVehFrom
        {
            get { return getResourceString("lblAddDelVehFrom", resourceCulture); }
        }

        public static string lblAddDelVehTo
        {
            get { return getResourceString("lblAddDelVehTo", resourceCulture); }
        }

        public static string lblAmdVehWithFee
        {
            get { return getResourceString("lblAmdVehWithFee", resourceCulture); }
        }

        public static string lblAmdVehWithoutFee
        {
            get { return getResourceString("lblAmdVehWithoutFee", resourceCulture); }
        }

        public static string lblChangeCarrierType
        {
            get { return getResourceString("lblChangeCarrierType", resourceCulture); }
        }

        public static string lblChangeFleetDetails
        {
            get { return getResourceString("lblChangeFleetDetails", resourceCulture); }
        }

        public static string lblChangeWeightGroup
        {
            get { return getResourceString("lblChangeWeightGroup", resourceCulture); }
        }

        public static string lblErrCorrectionDoDist
        {
            get { return getResourceString("lblErrCorrectionDoDist", resourceCulture); }
        }

        public static string lblErrCorrectionUndoDist
        {
            get { return getResourceString("lblErrCorrectionUndoDist", resourceCulture); }
        }

        public static string lblFlReinstatement
        {
            get { return getResourceString("lblFlReinstatement", resourceCulture); }
        }

        public static string lblReplaceSticker
        {
            get { return getResourceString("lblReplaceSticker", resourceCulture); }
        }

        public static string lblsupReplaceCabCard
        {
            get { return getResourceString("lblsupReplaceCabCard", resourceCulture); }
        }

        public static string lblVINCorrectionFrom
        {
            get { return getResourceString("lblVINCorrectionFrom", resourceCulture); }
        }

        public static string lblVINCorrectionTo
        {
            get { return getResourceString("lblVINCorrectionTo", resourceCulture); }
        }

        public static string lblPlateSubType
        {
            get { return getResourceString("lblPlateSubType", resourceCulture); }
        }

        public static string lblWireTransferFee
        {
            get { return getResourceString("lblWireTransferFee", resourceCulture); }
        }

        public static string btnPayLater
        {
            get { return getResourceString("btnPayLater", resourceCulture); }
        }

        public static string lblTableSchemaInfo
        {
            get { return getResourceString("lblTableSchemaInfo", resourceCulture); }
        }

        public static string lblCopyUnitNumber
        {
            get { return getResourceString("lblCopyUnitNumber", resourceCulture); }
        }

        public static string lblAgentUpdate
        {
            get { return getResourceString("lblAgentUpdate", resourceCulture); }
        }

        public static string lblActiveNoOfTrailers
        {
            get { return getResourceString("lblActiveNoOfTrailers", resourceCulture); }
        }

        public static string lblOverrideReplacementPlateFee
        {
            get { return getResourceString("lblOverrideReplacementPlateFee", resourceCulture); }
        }

        public static string lblOverrideSecondPlateFee
        {
            get { return getResourceString("lblOverrideSecondPlateFee", resourceCulture); }
        }

        public static string lblSecondPlate
        {
            get { return getResourceString("lblSecondPlate", resourceCulture); }
        }

        public static string lblOPAHML
        {
            get { return getResourceString("lblOPAHML", resourceCulture); }
        }
    }
}
