namespace Utility.Standard.Resources
{
    public partial class AppResources
    {
        public static string lblLastName
        {
            get
            {
                return getResourceString("lblLastName", resourceCulture);
            }
        }

        public static string lblLastUpd
        {
            get
            {
                return getResourceString("lblLastUpd", resourceCulture);
            }
        }

        public static string lblLastUpdateDate
        {
            get
            {
                return getResourceString("lblLastUpdateDate", resourceCulture);
            }
        }

        public static string lblLastUpdatedTimeStamp
        {
            get
            {
                return getResourceString("lblLastUpdatedTimeStamp", resourceCulture);
            }
        }

        public static string lblLastUpdatedTS
        {
            get
            {
                return getResourceString("lblLastUpdatedTS", resourceCulture);
            }
        }

        public static string lblLastUpdatedUserId
        {
            get
            {
                return getResourceString("lblLastUpdatedUserId", resourceCulture);
            }
        }

        public static string lblLastUpdateedTimestamp
        {
            get
            {
                return getResourceString("lblLastUpdateedTimestamp", resourceCulture);
            }
        }

        public static string lblLastUpdateTimestamp
        {
            get
            {
                return getResourceString("lblLastUpdateTimestamp", resourceCulture);
            }
        }

        public static string lbllastupdateuser
        {
            get
            {
                return getResourceString("lbllastupdateuser", resourceCulture);
            }
        }

        public static string lbllastupdateuserid
        {
            get
            {
                return getResourceString("lbllastupdateuserid", resourceCulture);
            }
        }

        public static string lblLastUpdDateTime
        {
            get
            {
                return getResourceString("lblLastUpdDateTime", resourceCulture);
            }
        }

        public static string lblLastUpdtsColon
        {
            get
            {
                return getResourceString("lblLastUpdtsColon", resourceCulture);
            }
        }

        public static string lblLastupdUserIDColon
        {
            get
            {
                return getResourceString("lblLastupdUserIDColon", resourceCulture);
            }
        }

        public static string lblLastUser
        {
            get
            {
                return getResourceString("lblLastUser", resourceCulture);
            }
        }

        public static string lblLastYearFleetOnly
        {
            get
            {
                return getResourceString("lblLastYearFleetOnly", resourceCulture);
            }
        }

        public static string lblLateFeeOverride
        {
            get
            {
                return getResourceString("lblLateFeeOverride", resourceCulture);
            }
        }

        public static string lblLateFilingPenalty
        {
            get
            {
                return getResourceString("lblLateFilingPenalty", resourceCulture);
            }
        }

        public static string lblLateFilingPenaltyCredit
        {
            get
            {
                return getResourceString("lblLateFilingPenaltyCredit", resourceCulture);
            }
        }

        public static string lblLateFilingPenaltyLine
        {
            get
            {
                return getResourceString("lblLateFilingPenaltyLine", resourceCulture);
            }
        }

        public static string lblLateInspectionFee
        {
            get
            {
                return getResourceString("lblLateInspectionFee", resourceCulture);
            }
        }

        public static string lblLatePaymentPenalty
        {
            get
            {
                return getResourceString("lblLatePaymentPenalty", resourceCulture);
            }
        }

        public static string lblLatePenalty
        {
            get
            {
                return getResourceString("lblLatePenalty", resourceCulture);
            }
        }

        public static string lblLatePenaltyCredit
        {
            get
            {
                return getResourceString("lblLatePenaltyCredit", resourceCulture);
            }
        }

        public static string lblLatePenaltyFlag
        {
            get
            {
                return getResourceString("lblLatePenaltyFlag", resourceCulture);
            }
        }

        public static string lblLateRenewalRegistrationFee
        {
            get
            {
                return getResourceString("lblLateRenewalRegistrationFee", resourceCulture);
            }
        }

        public static string lblLateTaxReturn
        {
            get
            {
                return getResourceString("lblLateTaxReturn", resourceCulture);
            }
        }

        public static string lblLateVehicleRegistrationFee
        {
            get
            {
                return getResourceString("lblLateVehicleRegistrationFee", resourceCulture);
            }
        }

        public static string lblLatitude
        {
            get
            {
                return getResourceString("lblLatitude", resourceCulture);
            }
        }

        public static string lblLatPayPanaltyOver
        {
            get
            {
                return getResourceString("lblLatPayPanaltyOver", resourceCulture);
            }
        }

        public static string lblLayerList
        {
            get
            {
                return getResourceString("lblLayerList", resourceCulture);
            }
        }

        public static string lbllblTotDistKHighway
        {
            get
            {
                return getResourceString("lbllblTotDistKHighway", resourceCulture);
            }
        }

        public static string lbllbs
        {
            get
            {
                return getResourceString("lbllbs", resourceCulture);
            }
        }

        public static string lblLcAit
        {
            get
            {
                return getResourceString("lblLcAit", resourceCulture);
            }
        }

        public static string lblLcsStatus
        {
            get
            {
                return getResourceString("lblLcsStatus", resourceCulture);
            }
        }

        public static string lblLCSVehicleStatus
        {
            get
            {
                return getResourceString("lblLCSVehicleStatus", resourceCulture);
            }
        }

        public static string lblLdDestDisassembly
        {
            get
            {
                return getResourceString("lblLdDestDisassembly", resourceCulture);
            }
        }

        public static string lblLdDestined
        {
            get
            {
                return getResourceString("lblLdDestined", resourceCulture);
            }
        }

        public static string lblLdWgtExcHta
        {
            get
            {
                return getResourceString("lblLdWgtExcHta", resourceCulture);
            }
        }

        public static string lblLdWgtWitHta
        {
            get
            {
                return getResourceString("lblLdWgtWitHta", resourceCulture);
            }
        }

        public static string lblLeaseAgreement
        {
            get
            {
                return getResourceString("lblLeaseAgreement", resourceCulture);
            }
        }

        public static string lblLeaseContract
        {
            get
            {
                return getResourceString("lblLeaseContract", resourceCulture);
            }
        }

        public static string lblLeaseDate
        {
            get
            {
                return getResourceString("lblLeaseDate", resourceCulture);
            }
        }

        public static string lblLeaseOrOwner
        {
            get
            {
                return getResourceString("lblLeaseOrOwner", resourceCulture);
            }
        }

        public static string lblLeaseProperty
        {
            get
            {
                return getResourceString("lblLeaseProperty", resourceCulture);
            }
        }

        public static string lblLeasePurcAgrmnt
        {
            get
            {
                return getResourceString("lblLeasePurcAgrmnt", resourceCulture);
            }
        }

        public static string lblLeavingState
        {
            get
            {
                return getResourceString("lblLeavingState", resourceCulture);
            }
        }

        public static string lblLedgerDetails
        {
            get
            {
                return getResourceString("lblLedgerDetails", resourceCulture);
            }
        }

        public static string lblLedgerReport
        {
            get
            {
                return getResourceString("lblLedgerReport", resourceCulture);
            }
        }

        public static string lblLedgerSummary
        {
            get
            {
                return getResourceString("lblLedgerSummary", resourceCulture);
            }
        }

        public static string lblLeftSideMovement
        {
            get
            {
                return getResourceString("lblLeftSideMovement", resourceCulture);
            }
        }

        public static string lblLegalName
        {
            get
            {
                return getResourceString("lblLegalName", resourceCulture);
            }
        }

        public static string lblLegalNameColon
        {
            get
            {
                return getResourceString("lblLegalNameColon", resourceCulture);
            }
        }

        public static string lblLegalnames
        {
            get
            {
                return getResourceString("lblLegalnames", resourceCulture);
            }
        }

        public static string lblLegalType
        {
            get
            {
                return getResourceString("lblLegalType", resourceCulture);
            }
        }

        public static string lblLegalWeight
        {
            get
            {
                return getResourceString("lblLegalWeight", resourceCulture);
            }
        }

        public static string lblLegends
        {
            get
            {
                return getResourceString("lblLegends", resourceCulture);
            }
        }

        public static string lblLength
        {
            get
            {
                return getResourceString("lblLength", resourceCulture);
            }
        }

        public static string lblLengthFillable
        {
            get
            {
                return getResourceString("lblLengthFillable", resourceCulture);
            }
        }

        public static string lblLengthM
        {
            get
            {
                return getResourceString("lblLengthM", resourceCulture);
            }
        }

        public static string lblLengthRestriction
        {
            get
            {
                return getResourceString("lblLengthRestriction", resourceCulture);
            }
        }

        public static string lblLergeAccounts
        {
            get
            {
                return getResourceString("lblLergeAccounts", resourceCulture);
            }
        }

        public static string lblLessee
        {
            get
            {
                return getResourceString("lblLessee", resourceCulture);
            }
        }

        public static string lblLesseeCustomer
        {
            get
            {
                return getResourceString("lblLesseeCustomer", resourceCulture);
            }
        }

        public static string lblLetterDate
        {
            get
            {
                return getResourceString("lblLetterDate", resourceCulture);
            }
        }

        public static string lblLetterId
        {
            get
            {
                return getResourceString("lblLetterId", resourceCulture);
            }
        }

        public static string lblLetterInd
        {
            get
            {
                return getResourceString("lblLetterInd", resourceCulture);
            }
        }

        public static string lblletterOfAuth
        {
            get
            {
                return getResourceString("lblletterOfAuth", resourceCulture);
            }
        }

        public static string lblLetterOfAuthPlateVeh
        {
            get
            {
                return getResourceString("lblLetterOfAuthPlateVeh", resourceCulture);
            }
        }

        public static string lblLetterofRelease
        {
            get
            {
                return getResourceString("lblLetterofRelease", resourceCulture);
            }
        }

        public static string lblLetterTemplate
        {
            get
            {
                return getResourceString("lblLetterTemplate", resourceCulture);
            }
        }

        public static string lblLetterTemplateId
        {
            get
            {
                return getResourceString("lblLetterTemplateId", resourceCulture);
            }
        }

        public static string lblLetterType
        {
            get
            {
                return getResourceString("lblLetterType", resourceCulture);
            }
        }

        public static string lblLevel
        {
            get
            {
                return getResourceString("lblLevel", resourceCulture);
            }
        }

        public static string lblLiabilityDt
        {
            get
            {
                return getResourceString("lblLiabilityDt", resourceCulture);
            }
        }

        public static string lblLiccenseType
        {
            get
            {
                return getResourceString("lblLiccenseType", resourceCulture);
            }
        }

        public static string lblLicense
        {
            get
            {
                return getResourceString("lblLicense", resourceCulture);
            }
        }

        public static string lblLicenseDetails
        {
            get
            {
                return getResourceString("lblLicenseDetails", resourceCulture);
            }
        }

        public static string lblLicenseEffectiveDate
        {
            get
            {
                return getResourceString("lblLicenseEffectiveDate", resourceCulture);
            }
        }

        public static string lblLicenseFee
        {
            get
            {
                return getResourceString("lblLicenseFee", resourceCulture);
            }
        }

        public static string lblLicenseHistoryInquiry
        {
            get
            {
                return getResourceString("lblLicenseHistoryInquiry", resourceCulture);
            }
        }

        public static string lblLicenseNo
        {
            get
            {
                return getResourceString("lblLicenseNo", resourceCulture);
            }
        }

        public static string lblLicenseStatus
        {
            get
            {
                return getResourceString("lblLicenseStatus", resourceCulture);
            }
        }

        public static string lblLicenseType
        {
            get
            {
                return getResourceString("lblLicenseType", resourceCulture);
            }
        }

        public static string lblLicenseTypeColon
        {
            get
            {
                return getResourceString("lblLicenseTypeColon", resourceCulture);
            }
        }

        public static string lblLicenseYear
        {
            get
            {
                return getResourceString("lblLicenseYear", resourceCulture);
            }
        }

        public static string lblLienHldr
        {
            get
            {
                return getResourceString("lblLienHldr", resourceCulture);
            }
        }

        public static string lblLienHolder
        {
            get
            {
                return getResourceString("lblLienHolder", resourceCulture);
            }
        }

        public static string lblLienHolder1
        {
            get
            {
                return getResourceString("lblLienHolder1", resourceCulture);
            }
        }

        public static string lblLienHolder2
        {
            get
            {
                return getResourceString("lblLienHolder2", resourceCulture);
            }
        }

        public static string lblLienholder4Title
        {
            get
            {
                return getResourceString("lblLienholder4Title", resourceCulture);
            }
        }

        public static string lblLineItem
        {
            get
            {
                return getResourceString("lblLineItem", resourceCulture);
            }
        }

        public static string lblLineItemNumber
        {
            get
            {
                return getResourceString("lblLineItemNumber", resourceCulture);
            }
        }

        public static string lblLineItemNumberBuyerName
        {
            get
            {
                return getResourceString("lblLineItemNumberBuyerName", resourceCulture);
            }
        }

        public static string lblLineItemNumberOriginState
        {
            get
            {
                return getResourceString("lblLineItemNumberOriginState", resourceCulture);
            }
        }

        public static string lblLineItemNumberSoldDate
        {
            get
            {
                return getResourceString("lblLineItemNumberSoldDate", resourceCulture);
            }
        }

        public static string lblLineItemNumberSoldGallon
        {
            get
            {
                return getResourceString("lblLineItemNumberSoldGallon", resourceCulture);
            }
        }

        public static string lblLineRestrictions
        {
            get
            {
                return getResourceString("lblLineRestrictions", resourceCulture);
            }
        }

        public static string lblLinRelease
        {
            get
            {
                return getResourceString("lblLinRelease", resourceCulture);
            }
        }

        public static string lblLitterFee
        {
            get
            {
                return getResourceString("lblLitterFee", resourceCulture);
            }
        }

        public static string lblLngFColon
        {
            get
            {
                return getResourceString("lblLngFColon", resourceCulture);
            }
        }

        public static string lblLoadAndDimension
        {
            get
            {
                return getResourceString("lblLoadAndDimension", resourceCulture);
            }
        }

        public static string lblLoadAndDimensions
        {
            get
            {
                return getResourceString("lblLoadAndDimensions", resourceCulture);
            }
        }

        public static string lblLoadApplication
        {
            get
            {
                return getResourceString("lblLoadApplication", resourceCulture);
            }
        }

        public static string lblLoadCategory
        {
            get
            {
                return getResourceString("lblLoadCategory", resourceCulture);
            }
        }

        public static string lblLoadCode
        {
            get
            {
                return getResourceString("lblLoadCode", resourceCulture);
            }
        }

        public static string lblLoadDescription
        {
            get
            {
                return getResourceString("lblLoadDescription", resourceCulture);
            }
        }

        public static string lblLoadDescriptionFR
        {
            get
            {
                return getResourceString("lblLoadDescriptionFR", resourceCulture);
            }
        }

        public static string lblLoadDetails
        {
            get
            {
                return getResourceString("lblLoadDetails", resourceCulture);
            }
        }

        public static string lblLoadDimensionChange
        {
            get
            {
                return getResourceString("lblLoadDimensionChange", resourceCulture);
            }
        }

        public static string lblLoadEnvelope
        {
            get
            {
                return getResourceString("lblLoadEnvelope", resourceCulture);
            }
        }

        public static string lblLoadHeigth
        {
            get
            {
                return getResourceString("lblLoadHeigth", resourceCulture);
            }
        }

        public static string lblLoadLength
        {
            get
            {
                return getResourceString("lblLoadLength", resourceCulture);
            }
        }

        public static string lblLoadOwnerName
        {
            get
            {
                return getResourceString("lblLoadOwnerName", resourceCulture);
            }
        }

        public static string lblLoadSerialContainer
        {
            get
            {
                return getResourceString("lblLoadSerialContainer", resourceCulture);
            }
        }

        public static string lblLoadTrip
        {
            get
            {
                return getResourceString("lblLoadTrip", resourceCulture);
            }
        }

        public static string lblLoadType
        {
            get
            {
                return getResourceString("lblLoadType", resourceCulture);
            }
        }

        public static string lblLoadWeigth
        {
            get
            {
                return getResourceString("lblLoadWeigth", resourceCulture);
            }
        }

        public static string lblLoadWidth
        {
            get
            {
                return getResourceString("lblLoadWidth", resourceCulture);
            }
        }

        public static string lblLocalBasePoint
        {
            get
            {
                return getResourceString("lblLocalBasePoint", resourceCulture);
            }
        }

        public static string lblLocalHwy
        {
            get
            {
                return getResourceString("lblLocalHwy", resourceCulture);
            }
        }

        public static string lblLocationAddress
        {
            get
            {
                return getResourceString("lblLocationAddress", resourceCulture);
            }
        }

        public static string lblLocationAtFrom
        {
            get
            {
                return getResourceString("lblLocationAtFrom", resourceCulture);
            }
        }

        public static string lblLocationDetails
        {
            get
            {
                return getResourceString("lblLocationDetails", resourceCulture);
            }
        }

        public static string lblLocationHistoryInquiry
        {
            get
            {
                return getResourceString("lblLocationHistoryInquiry", resourceCulture);
            }
        }

        public static string lblLocationName
        {
            get
            {
                return getResourceString("lblLocationName", resourceCulture);
            }
        }

        public static string lblLocationNo
        {
            get
            {
                return getResourceString("lblLocationNo", resourceCulture);
            }
        }

        public static string lblLocationPaid
        {
            get
            {
                return getResourceString("lblLocationPaid", resourceCulture);
            }
        }

        public static string lblLocations
        {
            get
            {
                return getResourceString("lblLocations", resourceCulture);
            }
        }

        public static string lblLocationStatus
        {
            get
            {
                return getResourceString("lblLocationStatus", resourceCulture);
            }
        }

        public static string lblLocationTo
        {
            get
            {
                return getResourceString("lblLocationTo", resourceCulture);
            }
        }

        public static string lblLocId
        {
            get
            {
                return getResourceString("lblLocId", resourceCulture);
            }
        }

        public static string lblLockForAudit
        {
            get
            {
                return getResourceString("lblLockForAudit", resourceCulture);
            }
        }

        public static string lblLockForLatePayment
        {
            get
            {
                return getResourceString("lblLockForLatePayment", resourceCulture);
            }
        }

        public static string lblLockForPaymentPlan
        {
            get
            {
                return getResourceString("lblLockForPaymentPlan", resourceCulture);
            }
        }

        public static string lblLockForTear
        {
            get
            {
                return getResourceString("lblLockForTear", resourceCulture);
            }
        }

        public static string lblLockingWarningNoticeSent
        {
            get
            {
                return getResourceString("lblLockingWarningNoticeSent", resourceCulture);
            }
        }

        public static string lblLockingWarningNoticeShouldSend
        {
            get
            {
                return getResourceString("lblLockingWarningNoticeShouldSend", resourceCulture);
            }
        }

        public static string lblLocOfRecord
        {
            get
            {
                return getResourceString("lblLocOfRecord", resourceCulture);
            }
        }

        public static string lblLogicChecks
        {
            get
            {
                return getResourceString("lblLogicChecks", resourceCulture);
            }
        }

        public static string lblLogId
        {
            get
            {
                return getResourceString("lblLogId", resourceCulture);
            }
        }

        public static string lblLogin
        {
            get
            {
                return getResourceString("lblLogin", resourceCulture);
            }
        }

        public static string lblLoginas
        {
            get
            {
                return getResourceString("lblLoginas", resourceCulture);
            }
        }

        public static string lblLoginCelticInfo
        {
            get
            {
                return getResourceString("lblLoginCelticInfo", resourceCulture);
            }
        }

        public static string lblLoginImagetxt
        {
            get
            {
                return getResourceString("lblLoginImagetxt", resourceCulture);
            }
        }

        public static string lblloginpage
        {
            get
            {
                return getResourceString("lblloginpage", resourceCulture);
            }
        }

        public static string lblloginre
        {
            get
            {
                return getResourceString("lblloginre", resourceCulture);
            }
        }

        public static string lblLoginTitle
        {
            get
            {
                return getResourceString("lblLoginTitle", resourceCulture);
            }
        }

        public static string lblLogistricsRestriction
        {
            get
            {
                return getResourceString("lblLogistricsRestriction", resourceCulture);
            }
        }

        public static string lblLogoFleet
        {
            get
            {
                return getResourceString("lblLogoFleet", resourceCulture);
            }
        }

        public static string lblLogout
        {
            get
            {
                return getResourceString("lblLogout", resourceCulture);
            }
        }

        public static string lblLongitude
        {
            get
            {
                return getResourceString("lblLongitude", resourceCulture);
            }
        }

        public static string lblLowMileageAC
        {
            get
            {
                return getResourceString("lblLowMileageAC", resourceCulture);
            }
        }

        public static string lblLowMPG
        {
            get
            {
                return getResourceString("lblLowMPG", resourceCulture);
            }
        }

        public static string lblLowP
        {
            get
            {
                return getResourceString("lblLowP", resourceCulture);
            }
        }

        public static string lblLpgBond {
            get {
                return getResourceString("lblLpgBond", resourceCulture);
            }
        }

        public static string lblLPGEscrow {
            get {
                return getResourceString("lblLPGEscrow", resourceCulture);
            }
        }

        public static string lblLpgFColon
        {
            get
            {
                return getResourceString("lblLpgFColon", resourceCulture);
            }
        }

        public static string lbllstupdateduserid
        {
            get
            {
                return getResourceString("lbllstupdateduserid", resourceCulture);
            }
        }

        public static string lblLuggage
        {
            get
            {
                return getResourceString("lblLuggage", resourceCulture);
            }
        }

        public static string lblM1orMV2 {
            get {
                return getResourceString("lblM1orMV2", resourceCulture);
            }
        }

        public static string lblM85FColon
        {
            get
            {
                return getResourceString("lblM85FColon", resourceCulture);
            }
        }

        public static string lblMailedReturn
        {
            get
            {
                return getResourceString("lblMailedReturn", resourceCulture);
            }
        }

        public static string lblMailF
        {
            get
            {
                return getResourceString("lblMailF", resourceCulture);
            }
        }

        public static string lblMailIn
        {
            get
            {
                return getResourceString("lblMailIn", resourceCulture);
            }
        }

        public static string lblMailing
        {
            get
            {
                return getResourceString("lblMailing", resourceCulture);
            }
        }

        public static string lblMailingAddress
        {
            get
            {
                return getResourceString("lblMailingAddress", resourceCulture);
            }
        }

        public static string lblMailingAddressLine1
        {
            get
            {
                return getResourceString("lblMailingAddressLine1", resourceCulture);
            }
        }

        public static string lblMailingAddressLine2
        {
            get
            {
                return getResourceString("lblMailingAddressLine2", resourceCulture);
            }
        }

        public static string lblMailingAddressLine3
        {
            get
            {
                return getResourceString("lblMailingAddressLine3", resourceCulture);
            }
        }

        public static string lblMailingCity
        {
            get
            {
                return getResourceString("lblMailingCity", resourceCulture);
            }
        }

        public static string lblMailingCountryCode
        {
            get
            {
                return getResourceString("lblMailingCountryCode", resourceCulture);
            }
        }

        public static string lblMailingCounty
        {
            get
            {
                return getResourceString("lblMailingCounty", resourceCulture);
            }
        }

        public static string lblMailingCountyCode
        {
            get
            {
                return getResourceString("lblMailingCountyCode", resourceCulture);
            }
        }

        public static string lblMailingFee
        {
            get
            {
                return getResourceString("lblMailingFee", resourceCulture);
            }
        }

        public static string lblMailingJur
        {
            get
            {
                return getResourceString("lblMailingJur", resourceCulture);
            }
        }

        public static string lblMailingMethod
        {
            get
            {
                return getResourceString("lblMailingMethod", resourceCulture);
            }
        }

        public static string lblMailingStateCode
        {
            get
            {
                return getResourceString("lblMailingStateCode", resourceCulture);
            }
        }

        public static string lblMailingStreet
        {
            get
            {
                return getResourceString("lblMailingStreet", resourceCulture);
            }
        }

        public static string lblMailingZip
        {
            get
            {
                return getResourceString("lblMailingZip", resourceCulture);
            }
        }

        public static string lblMailingZipCode
        {
            get
            {
                return getResourceString("lblMailingZipCode", resourceCulture);
            }
        }

        public static string lblMainframeuid
        {
            get
            {
                return getResourceString("lblMainframeuid", resourceCulture);
            }
        }

        public static string lblMainMenu
        {
            get
            {
                return getResourceString("lblMainMenu", resourceCulture);
            }
        }

        public static string lblMaintainPermit
        {
            get
            {
                return getResourceString("lblMaintainPermit", resourceCulture);
            }
        }

        public static string lblMake
        {
            get
            {
                return getResourceString("lblMake", resourceCulture);
            }
        }

        public static string lblManageBussinessDay
        {
            get
            {
                return getResourceString("lblManageBussinessDay", resourceCulture);
            }
        }

        public static string lblManifestNbr
        {
            get
            {
                return getResourceString("lblManifestNbr", resourceCulture);
            }
        }

        public static string lblManual
        {
            get
            {
                return getResourceString("lblManual", resourceCulture);
            }
        }

        public static string lblManualAdjAmt
        {
            get
            {
                return getResourceString("lblManualAdjAmt", resourceCulture);
            }
        }

        public static string lblManualAdjAmtDoller
        {
            get
            {
                return getResourceString("lblManualAdjAmtDoller", resourceCulture);
            }
        }

        public static string lblManualAdjBaseJur
        {
            get
            {
                return getResourceString("lblManualAdjBaseJur", resourceCulture);
            }
        }

        public static string lblManualAdjReason
        {
            get
            {
                return getResourceString("lblManualAdjReason", resourceCulture);
            }
        }

        public static string lblManualAdjustmentAmount
        {
            get
            {
                return getResourceString("lblManualAdjustmentAmount", resourceCulture);
            }
        }

        public static string lblManualRouting
        {
            get
            {
                return getResourceString("lblManualRouting", resourceCulture);
            }
        }

        public static string lblMap
        {
            get
            {
                return getResourceString("lblMap", resourceCulture);
            }
        }

        public static string lblMapFileName
        {
            get
            {
                return getResourceString("lblMapFileName", resourceCulture);
            }
        }

        public static string lblMapInfo
        {
            get
            {
                return getResourceString("lblMapInfo", resourceCulture);
            }
        }

        public static string lblMapInquiry
        {
            get
            {
                return getResourceString("lblMapInquiry", resourceCulture);
            }
        }

        public static string lblMapName
        {
            get
            {
                return getResourceString("lblMapName", resourceCulture);
            }
        }

        public static string lblMapStatus
        {
            get
            {
                return getResourceString("lblMapStatus", resourceCulture);
            }
        }

        public static string lblMarch
        {
            get
            {
                return getResourceString("lblMarch", resourceCulture);
            }
        }

        public static string lblMasterImageTxt
        {
            get
            {
                return getResourceString("lblMasterImageTxt", resourceCulture);
            }
        }

        public static string lblMaxGrossWeight
        {
            get
            {
                return getResourceString("lblMaxGrossWeight", resourceCulture);
            }
        }

        public static string lblMaxGrossWeight1
        {
            get
            {
                return getResourceString("lblMaxGrossWeight1", resourceCulture);
            }
        }

        public static string lblMaximumHeight
        {
            get
            {
                return getResourceString("lblMaximumHeight", resourceCulture);
            }
        }

        public static string lblMaximumLength
        {
            get
            {
                return getResourceString("lblMaximumLength", resourceCulture);
            }
        }

        public static string lblMaxMoment
        {
            get
            {
                return getResourceString("lblMaxMoment", resourceCulture);
            }
        }

        public static string lblMaxValue
        {
            get
            {
                return getResourceString("lblMaxValue", resourceCulture);
            }
        }

        public static string lblMaxWeight
        {
            get
            {
                return getResourceString("lblMaxWeight", resourceCulture);
            }
        }

        public static string lblMaxWeight1
        {
            get
            {
                return getResourceString("lblMaxWeight1", resourceCulture);
            }
        }

        public static string lblMaxWgt
        {
            get
            {
                return getResourceString("lblMaxWgt", resourceCulture);
            }
        }

        public static string lblMaxWidth
        {
            get
            {
                return getResourceString("lblMaxWidth", resourceCulture);
            }
        }

        public static string lblMay
        {
            get
            {
                return getResourceString("lblMay", resourceCulture);
            }
        }

        public static string lblMBLMailSubInvitation
        {
            get
            {
                return getResourceString("lblMBLMailSubInvitation", resourceCulture);
            }
        }

        public static string lblMBLMailSubVerification
        {
            get
            {
                return getResourceString("lblMBLMailSubVerification", resourceCulture);
            }
        }

        public static string lblMcmisLastUpdateDate
        {
            get
            {
                return getResourceString("lblMcmisLastUpdateDate", resourceCulture);
            }
        }

        public static string lblMcmisLastUpdateUserId
        {
            get
            {
                return getResourceString("lblMcmisLastUpdateUserId", resourceCulture);
            }
        }

        public static string lblMCMISReason
        {
            get
            {
                return getResourceString("lblMCMISReason", resourceCulture);
            }
        }

        public static string lblMCMISStatusDate
        {
            get
            {
                return getResourceString("lblMCMISStatusDate", resourceCulture);
            }
        }

        public static string lblMCMISStep
        {
            get
            {
                return getResourceString("lblMCMISStep", resourceCulture);
            }
        }

        public static string lblMcoF
        {
            get
            {
                return getResourceString("lblMcoF", resourceCulture);
            }
        }

        public static string lblMcoProvided
        {
            get
            {
                return getResourceString("lblMcoProvided", resourceCulture);
            }
        }

        public static string lblMcs150
        {
            get
            {
                return getResourceString("lblMcs150", resourceCulture);
            }
        }

        public static string lblMcs150F
        {
            get
            {
                return getResourceString("lblMcs150F", resourceCulture);
            }
        }

        public static string lblMCS150LastUpd
        {
            get
            {
                return getResourceString("lblMCS150LastUpd", resourceCulture);
            }
        }

        public static string lblMCS150Process
        {
            get
            {
                return getResourceString("lblMCS150Process", resourceCulture);
            }
        }

        public static string lblMcs150UpdateDate
        {
            get
            {
                return getResourceString("lblMcs150UpdateDate", resourceCulture);
            }
        }

        public static string lblMcsipDate
        {
            get
            {
                return getResourceString("lblMcsipDate", resourceCulture);
            }
        }

        public static string lblMcsipLevel
        {
            get
            {
                return getResourceString("lblMcsipLevel", resourceCulture);
            }
        }

        public static string lblMcsIpLevel52
        {
            get
            {
                return getResourceString("lblMcsIpLevel52", resourceCulture);
            }
        }

        public static string lblMcsIpLevelOther52
        {
            get
            {
                return getResourceString("lblMcsIpLevelOther52", resourceCulture);
            }
        }

        public static string lblMcsipStep
        {
            get
            {
                return getResourceString("lblMcsipStep", resourceCulture);
            }
        }

        public static string lblMdclCd
        {
            get
            {
                return getResourceString("lblMdclCd", resourceCulture);
            }
        }

        public static string lblMdclDet
        {
            get
            {
                return getResourceString("lblMdclDet", resourceCulture);
            }
        }

        public static string lblMedicalStatus
        {
            get
            {
                return getResourceString("lblMedicalStatus", resourceCulture);
            }
        }

        public static string lblMediumAccount
        {
            get
            {
                return getResourceString("lblMediumAccount", resourceCulture);
            }
        }

        public static string lblMediumAccounts
        {
            get
            {
                return getResourceString("lblMediumAccounts", resourceCulture);
            }
        }

        public static string lblMediumMileageAC
        {
            get
            {
                return getResourceString("lblMediumMileageAC", resourceCulture);
            }
        }

        public static string lblMenuShortCut
        {
            get
            {
                return getResourceString("lblMenuShortCut", resourceCulture);
            }
        }

        public static string lblmergeacountno
        {
            get
            {
                return getResourceString("lblmergeacountno", resourceCulture);
            }
        }

        public static string lblMergeCustomerUserId
        {
            get
            {
                return getResourceString("lblMergeCustomerUserId", resourceCulture);
            }
        }

        public static string lblMessage
        {
            get
            {
                return getResourceString("lblMessage", resourceCulture);
            }
        }

        public static string lblMessageColon
        {
            get
            {
                return getResourceString("lblMessageColon", resourceCulture);
            }
        }

        public static string lblMessageEnglish
        {
            get
            {
                return getResourceString("lblMessageEnglish", resourceCulture);
            }
        }

        public static string lblMessageFrench
        {
            get
            {
                return getResourceString("lblMessageFrench", resourceCulture);
            }
        }

        public static string lblMessageTxt
        {
            get
            {
                return getResourceString("lblMessageTxt", resourceCulture);
            }
        }

        public static string lblMessageUid
        {
            get
            {
                return getResourceString("lblMessageUid", resourceCulture);
            }
        }

        public static string lblMethanolFColon
        {
            get
            {
                return getResourceString("lblMethanolFColon", resourceCulture);
            }
        }

        public static string lblMfgRatedCapacity
        {
            get
            {
                return getResourceString("lblMfgRatedCapacity", resourceCulture);
            }
        }

        public static string lblMfrmPayId
        {
            get
            {
                return getResourceString("lblMfrmPayId", resourceCulture);
            }
        }

        public static string lblMfrmUpdate
        {
            get
            {
                return getResourceString("lblMfrmUpdate", resourceCulture);
            }
        }

        public static string lblMiddleName
        {
            get
            {
                return getResourceString("lblMiddleName", resourceCulture);
            }
        }

        public static string lblMidwayPoint
        {
            get
            {
                return getResourceString("lblMidwayPoint", resourceCulture);
            }
        }

        public static string lblMileage
        {
            get
            {
                return getResourceString("lblMileage", resourceCulture);
            }
        }

        public static string lblMileageBlankJurMsg
        {
            get
            {
                return getResourceString("lblMileageBlankJurMsg", resourceCulture);
            }
        }

        public static string lblMileageComment
        {
            get
            {
                return getResourceString("lblMileageComment", resourceCulture);
            }
        }

        public static string lblMileageDeleteMsg
        {
            get
            {
                return getResourceString("lblMileageDeleteMsg", resourceCulture);
            }
        }

        public static string lblMileageDetails
        {
            get
            {
                return getResourceString("lblMileageDetails", resourceCulture);
            }
        }

        public static string lblMileageInvalidJurMsg
        {
            get
            {
                return getResourceString("lblMileageInvalidJurMsg", resourceCulture);
            }
        }

        public static string lblMileageMsg
        {
            get
            {
                return getResourceString("lblMileageMsg", resourceCulture);
            }
        }
    }
}
