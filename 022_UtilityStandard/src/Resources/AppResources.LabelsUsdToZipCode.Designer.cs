namespace Utility.Standard.Resources {
    using System;
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    public partial class AppResources {

        /// <summary>
        ///   Looks up a localized string similar to USD Amount Due (CASH).
        /// </summary>
        public static string lblUsdAmoutnDueCash {
            get {
                return getResourceString("lblUsdAmoutnDueCash", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to USD Cash Dr Details for Canadian Base Jurisdiction.
        /// </summary>
        public static string lblUSDCashDrDetailsForCanadianBaseJur {
            get {
                return getResourceString("lblUSDCashDrDetailsForCanadianBaseJur", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to US Dollar (for Canada):.
        /// </summary>
        public static string lblUSDDollarForCanada {
            get {
                return getResourceString("lblUSDDollarForCanada", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to U.S. dollar.
        /// </summary>
        public static string lblUSdollar {
            get {
                return getResourceString("lblUSdollar", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to USDOT #.
        /// </summary>
        public static string lblUsdot {
            get {
                return getResourceString("lblUsdot", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to USDOT Change Address.
        /// </summary>
        public static string lblUsdotChangAddr {
            get {
                return getResourceString("lblUsdotChangAddr", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to USDOT Name.
        /// </summary>
        public static string lblUSDotName {
            get {
                return getResourceString("lblUSDotName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to US DOT #.
        /// </summary>
        public static string lblUSDotNo {
            get {
                return getResourceString("lblUSDotNo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to US DOT Number Status .
        /// </summary>
        public static string lblUSDOTNoStatus {
            get {
                return getResourceString("lblUSDOTNoStatus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to US DOT #.
        /// </summary>
        public static string lblusdotvehicle {
            get {
                return getResourceString("lblusdotvehicle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to USD prefix for Canadian Base Jurisdiction.
        /// </summary>
        public static string lblUSDprefixForCanadianBaseJur {
            get {
                return getResourceString("lblUSDprefixForCanadianBaseJur", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to US Dollar (for Canada):.
        /// </summary>
        public static string lblUsdTotalForCanada {
            get {
                return getResourceString("lblUsdTotalForCanada", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Use Existing.
        /// </summary>
        public static string lblUseExisting {
            get {
                return getResourceString("lblUseExisting", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Use Existing Plate.
        /// </summary>
        public static string lblUseExistingPlate {
            get {
                return getResourceString("lblUseExistingPlate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Use IFTA Distance.
        /// </summary>
        public static string lblUseIftadistance {
            get {
                return getResourceString("lblUseIftadistance", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Use one Time Mailing Address.
        /// </summary>
        public static string lblUseOneTimeMailingAddr {
            get {
                return getResourceString("lblUseOneTimeMailingAddr", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Use On Truck Weight Change.
        /// </summary>
        public static string lblUseOnTruckWghtChange {
            get {
                return getResourceString("lblUseOnTruckWghtChange", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to User.
        /// </summary>
        public static string lblUser {
            get {
                return getResourceString("lblUser", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to User Activity.
        /// </summary>
        public static string lblUserActivity {
            get {
                return getResourceString("lblUserActivity", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to User Dashboard.
        /// </summary>
        public static string lblUserDashBoard {
            get {
                return getResourceString("lblUserDashBoard", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Use Reporting Service Escrow.
        /// </summary>
        public static string lblUseReportingServiceEscrow {
            get {
                return getResourceString("lblUseReportingServiceEscrow", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to User Id.
        /// </summary>
        public static string lblUserId {
            get {
                return getResourceString("lblUserId", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to User Id :.
        /// </summary>
        public static string lbluseridnew {
            get {
                return getResourceString("lbluseridnew", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to User Language Preference.
        /// </summary>
        public static string lblUserLangPref {
            get {
                return getResourceString("lblUserLangPref", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to User Name.
        /// </summary>
        public static string lblUserName {
            get {
                return getResourceString("lblUserName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to User Password.
        /// </summary>
        public static string lblUserPassword {
            get {
                return getResourceString("lblUserPassword", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to User Preference.
        /// </summary>
        public static string lblUserPreference {
            get {
                return getResourceString("lblUserPreference", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to User Role.
        /// </summary>
        public static string lblUserRole {
            get {
                return getResourceString("lblUserRole", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to User&apos;s Report.
        /// </summary>
        public static string lblusersreport {
            get {
                return getResourceString("lblusersreport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to User Status.
        /// </summary>
        public static string lblUserStatus {
            get {
                return getResourceString("lblUserStatus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to User total of Cash Check Certified funds.
        /// </summary>
        public static string lblUserTotalOfCashCheckCertifiedFunds {
            get {
                return getResourceString("lblUserTotalOfCashCheckCertifiedFunds", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to User total of Cash Check Certified funds (for Cad).
        /// </summary>
        public static string lblUserTotalOfCashCheckCertifiedFundsForCad {
            get {
                return getResourceString("lblUserTotalOfCashCheckCertifiedFundsForCad", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to User Type.
        /// </summary>
        public static string lblUserType {
            get {
                return getResourceString("lblUserType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to User view.
        /// </summary>
        public static string lblUserView {
            get {
                return getResourceString("lblUserView", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to User Widget Details.
        /// </summary>
        public static string lblUserWidgetDetails {
            get {
                return getResourceString("lblUserWidgetDetails", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to User Widgets.
        /// </summary>
        public static string lbluserwidgets {
            get {
                return getResourceString("lbluserwidgets", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Use Vanity Plate.
        /// </summary>
        public static string lbluseVanityPlate {
            get {
                return getResourceString("lbluseVanityPlate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to US Fees.
        /// </summary>
        public static string lblUSFees {
            get {
                return getResourceString("lblUSFees", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to US Jurisdiction Fee.
        /// </summary>
        public static string lblUSJurisdictionFee {
            get {
                return getResourceString("lblUSJurisdictionFee", resourceCulture);
            }
        }
        
        public static string lblCAJurisdictionFee {
            get {
                return getResourceString("lblCAJurisdictionFee", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to US Net Due.
        /// </summary>
        public static string lblUSNetDue {
            get {
                return getResourceString("lblUSNetDue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to US Round Adjustment.
        /// </summary>
        public static string lblUsRoundingAdjamt {
            get {
                return getResourceString("lblUsRoundingAdjamt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to US Total Amount:.
        /// </summary>
        public static string lblUSTotalAmtDue {
            get {
                return getResourceString("lblUSTotalAmtDue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Utility Contact F.
        /// </summary>
        public static string lblUtilitiesContactF {
            get {
                return getResourceString("lblUtilitiesContactF", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Utilities Bills.
        /// </summary>
        public static string lblUtilityBills {
            get {
                return getResourceString("lblUtilityBills", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to UT  Oversize.
        /// </summary>
        public static string lblUTOversize {
            get {
                return getResourceString("lblUTOversize", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to UT Oversize/Overweight.
        /// </summary>
        public static string lblUTOversizeOverweight {
            get {
                return getResourceString("lblUTOversizeOverweight", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to UT Special Truck.
        /// </summary>
        public static string lblUTSpecialTruck {
            get {
                return getResourceString("lblUTSpecialTruck", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unified Carrer Registration Enquiry .
        /// </summary>
        public static string lblUWTEnquiry {
            get {
                return getResourceString("lblUWTEnquiry", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Valid.
        /// </summary>
        public static string lblValid {
            get {
                return getResourceString("lblValid", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Validation.
        /// </summary>
        public static string lblValidation {
            get {
                return getResourceString("lblValidation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Val Tag #.
        /// </summary>
        public static string lblValTagNumber {
            get {
                return getResourceString("lblValTagNumber", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Value:.
        /// </summary>
        public static string lblValue {
            get {
                return getResourceString("lblValue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Values.
        /// </summary>
        public static string lblValues {
            get {
                return getResourceString("lblValues", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Vanity Plate.
        /// </summary>
        public static string lblvanityPlate {
            get {
                return getResourceString("lblvanityPlate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Vce #.
        /// </summary>
        public static string lblVceNo {
            get {
                return getResourceString("lblVceNo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to VCE Request Details.
        /// </summary>
        public static string lblVCERequestDetails {
            get {
                return getResourceString("lblVCERequestDetails", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to VCE Type.
        /// </summary>
        public static string lblVCEType {
            get {
                return getResourceString("lblVCEType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Veh.
        /// </summary>
        public static string lblVeh {
            get {
                return getResourceString("lblVeh", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Veh. Amend.
        /// </summary>
        public static string lblVehAmend {
            get {
                return getResourceString("lblVehAmend", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Veh Changed.
        /// </summary>
        public static string lblvehChanged {
            get {
                return getResourceString("lblvehChanged", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Veh. Del.
        /// </summary>
        public static string lblVehDel {
            get {
                return getResourceString("lblVehDel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Vehicle.
        /// </summary>
        public static string lblvehicle {
            get {
                return getResourceString("lblvehicle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Vehicle Administration.
        /// </summary>
        public static string lblvehicleadmin {
            get {
                return getResourceString("lblvehicleadmin", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Vehicle Analysis.
        /// </summary>
        public static string lblVehicleAnalysis {
            get {
                return getResourceString("lblVehicleAnalysis", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Brand.
        /// </summary>
        public static string lblVehicleBrand {
            get {
                return getResourceString("lblVehicleBrand", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to There are {0} total of Vehicles were not processed for Cab Card fee Waive for GL Account {1} DL/ID Number {2}, {3} with same License Plate , Vehicle Plate State and Vin exists in another account  for registration periods starting {4} and registration period ending {5}.
        /// </summary>
        public static string lblVehicleCabCardFailSearch {
            get {
                return getResourceString("lblVehicleCabCardFailSearch", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Color.
        /// </summary>
        public static string lblVehicleColor {
            get {
                return getResourceString("lblVehicleColor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Vehicle Configuration Evaluation.
        /// </summary>
        public static string lblVehicleConfigurationEvaluation {
            get {
                return getResourceString("lblVehicleConfigurationEvaluation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Vehicle Description.
        /// </summary>
        public static string lblVehicleDescription {
            get {
                return getResourceString("lblVehicleDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Vehicle Details.
        /// </summary>
        public static string lblVehicleDetails {
            get {
                return getResourceString("lblVehicleDetails", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Vehicle Document.
        /// </summary>
        public static string lblVehicleDocument {
            get {
                return getResourceString("lblVehicleDocument", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Vehicle Document Type.
        /// </summary>
        public static string lblVehicleDocumentType {
            get {
                return getResourceString("lblVehicleDocumentType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Veh. (ft):.
        /// </summary>
        public static string lblVehicleFt {
            get {
                return getResourceString("lblVehicleFt", resourceCulture);
            }
        }
        
        public static string lblVehicleId {
            get {
                return getResourceString("lblVehicleId", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Vehicle Length.
        /// </summary>
        public static string lblVehicleLength {
            get {
                return getResourceString("lblVehicleLength", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Vehicle Owner.
        /// </summary>
        public static string lblVehicleOwner {
            get {
                return getResourceString("lblVehicleOwner", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Vehicle Owner Details.
        /// </summary>
        public static string lblVehicleOwnerDetails {
            get {
                return getResourceString("lblVehicleOwnerDetails", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Vehicle Plate #.
        /// </summary>
        public static string lblVehiclePlateNumber {
            get {
                return getResourceString("lblVehiclePlateNumber", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Veh. Portion of Permit.
        /// </summary>
        public static string lblVehiclePortionofPermit {
            get {
                return getResourceString("lblVehiclePortionofPermit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Vehicle(s) Processed.
        /// </summary>
        public static string lblVehicleProcessed {
            get {
                return getResourceString("lblVehicleProcessed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Vehicle Purchase Location.
        /// </summary>
        public static string lblVehiclePurchaseLocation {
            get {
                return getResourceString("lblVehiclePurchaseLocation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Vehicle Refund Inquiry.
        /// </summary>
        public static string lblVehicleRefundInquiry {
            get {
                return getResourceString("lblVehicleRefundInquiry", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Vehicle Registration.
        /// </summary>
        public static string lblVehicleRegistration {
            get {
                return getResourceString("lblVehicleRegistration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Vehicle Safety Process.
        /// </summary>
        public static string lblVehicleSafetyProcess {
            get {
                return getResourceString("lblVehicleSafetyProcess", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Vehicle Search Criteria.
        /// </summary>
        public static string lblVehicleSearchCriteria {
            get {
                return getResourceString("lblVehicleSearchCriteria", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Vehicle Sold To/Repossessed By.
        /// </summary>
        public static string lblVehicleSoldToRepossesseddBy {
            get {
                return getResourceString("lblVehicleSoldToRepossesseddBy", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Vehicle Serves to.
        /// </summary>
        public static string lblVehicleSrvsTs {
            get {
                return getResourceString("lblVehicleSrvsTs", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Vehicle Stats.
        /// </summary>
        public static string lblvehicleStats {
            get {
                return getResourceString("lblvehicleStats", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Vehicle Status.
        /// </summary>
        public static string lblvehicleStatus {
            get {
                return getResourceString("lblvehicleStatus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Vehicle Supplemental Inquiry.
        /// </summary>
        public static string lblvehicleSupInquiry {
            get {
                return getResourceString("lblvehicleSupInquiry", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Vehicle Suppl Eff Date.
        /// </summary>
        public static string lblVehicleSuppEffDate {
            get {
                return getResourceString("lblVehicleSuppEffDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Vehicle Type.
        /// </summary>
        public static string lblVehicleType {
            get {
                return getResourceString("lblVehicleType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Vehicle Used F..
        /// </summary>
        public static string lblVehicleUsedF {
            get {
                return getResourceString("lblVehicleUsedF", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Vehicle Use Type.
        /// </summary>
        public static string lblVehicleUseType {
            get {
                return getResourceString("lblVehicleUseType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Verification Date.
        /// </summary>
        public static string lblVehicleVerificationDate {
            get {
                return getResourceString("lblVehicleVerificationDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Vehicle Weight Analysis.
        /// </summary>
        public static string lblVehicleWeightAnalysis {
            get {
                return getResourceString("lblVehicleWeightAnalysis", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Vehicle Year.
        /// </summary>
        public static string lblVehicleYear {
            get {
                return getResourceString("lblVehicleYear", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Veh. Permit.
        /// </summary>
        public static string lblVehPermit {
            get {
                return getResourceString("lblVehPermit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Veh. Side.
        /// </summary>
        public static string lblVehSide {
            get {
                return getResourceString("lblVehSide", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Veh. Suspension:.
        /// </summary>
        public static string lblVehSuspension {
            get {
                return getResourceString("lblVehSuspension", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Veh. Type.
        /// </summary>
        public static string lblVehType {
            get {
                return getResourceString("lblVehType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Veh. Wgt.
        /// </summary>
        public static string lblVehWgt {
            get {
                return getResourceString("lblVehWgt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Vendor.
        /// </summary>
        public static string lblVendor {
            get {
                return getResourceString("lblVendor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Vendor Fee.
        /// </summary>
        public static string lblVendorFee {
            get {
                return getResourceString("lblVendorFee", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Vendor ID.
        /// </summary>
        public static string lblVendorID {
            get {
                return getResourceString("lblVendorID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Vendor #.
        /// </summary>
        public static string lblVendorNo {
            get {
                return getResourceString("lblVendorNo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Vendor Paid.
        /// </summary>
        public static string lblVendorPaid {
            get {
                return getResourceString("lblVendorPaid", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Verification.
        /// </summary>
        public static string lblVerification {
            get {
                return getResourceString("lblVerification", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Verification Code.
        /// </summary>
        public static string lblVerificationCode {
            get {
                return getResourceString("lblVerificationCode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to (3) Verification of DOT Number.
        /// </summary>
        public static string lblverificationofDOT {
            get {
                return getResourceString("lblverificationofDOT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Verification of Secretary of State or Equivalent for Anchor State....
        /// </summary>
        public static string lblverificationofsecretary {
            get {
                return getResourceString("lblverificationofsecretary", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Verify Prerequisites.
        /// </summary>
        public static string lblVerifyPrerequisites {
            get {
                return getResourceString("lblVerifyPrerequisites", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Veriion Nbr.
        /// </summary>
        public static string lblVerionNbr {
            get {
                return getResourceString("lblVerionNbr", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Virtual Guaranteed Extended Stay Transaction - 10 Year.
        /// </summary>
        public static string lblVGBTRN10 {
            get {
                return getResourceString("lblVGBTRN10", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Vehicle Delete Replacement.
        /// </summary>
        public static string lblVhclDltRplcmnt {
            get {
                return getResourceString("lblVhclDltRplcmnt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Via.
        /// </summary>
        public static string lblVia {
            get {
                return getResourceString("lblVia", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Via Points.
        /// </summary>
        public static string lblViaPoints {
            get {
                return getResourceString("lblViaPoints", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Via Route.
        /// </summary>
        public static string lblViaRoute {
            get {
                return getResourceString("lblViaRoute", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Via Routes.
        /// </summary>
        public static string lblViaRoutes {
            get {
                return getResourceString("lblViaRoutes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Via Stop.
        /// </summary>
        public static string lblViaStop {
            get {
                return getResourceString("lblViaStop", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Vicn #.
        /// </summary>
        public static string lblVicnNo {
            get {
                return getResourceString("lblVicnNo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to View.
        /// </summary>
        public static string lblView {
            get {
                return getResourceString("lblView", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to View Cust.
        /// </summary>
        public static string lblViewCust {
            get {
                return getResourceString("lblViewCust", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to View Docs.
        /// </summary>
        public static string lblViewDocs {
            get {
                return getResourceString("lblViewDocs", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to View Fee Notice.
        /// </summary>
        public static string lblViewFeeNotice {
            get {
                return getResourceString("lblViewFeeNotice", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to View Image.
        /// </summary>
        public static string lblViewImage {
            get {
                return getResourceString("lblViewImage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to View Invoice.
        /// </summary>
        public static string lblViewInvoice {
            get {
                return getResourceString("lblViewInvoice", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to View List.
        /// </summary>
        public static string lblViewList {
            get {
                return getResourceString("lblViewList", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to View Report.
        /// </summary>
        public static string lblViewReport {
            get {
                return getResourceString("lblViewReport", resourceCulture);
            }
        }
        
        public static string lblViewSelectedTarns {
            get {
                return getResourceString("lblViewSelectedTarns", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to View Upload File.
        /// </summary>
        public static string lblViewUploadFile {
            get {
                return getResourceString("lblViewUploadFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to View Vehicles by GL Account.
        /// </summary>
        public static string lblViewVehicelByGL {
            get {
                return getResourceString("lblViewVehicelByGL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to View Vehicle Detail.
        /// </summary>
        public static string lblViewVehicleDetail {
            get {
                return getResourceString("lblViewVehicleDetail", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Vin #.
        /// </summary>
        public static string lblVin {
            get {
                return getResourceString("lblVin", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to VIN Inspection.
        /// </summary>
        public static string lblVinInspection {
            get {
                return getResourceString("lblVinInspection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to VIN Override.
        /// </summary>
        public static string lblVINOverride {
            get {
                return getResourceString("lblVINOverride", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to VIN Ovrrd.
        /// </summary>
        public static string lblVINOvrrd {
            get {
                return getResourceString("lblVINOvrrd", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to VIN Prefix.
        /// </summary>
        public static string lblVINPrefix {
            get {
                return getResourceString("lblVINPrefix", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to VINtelligence Flag.
        /// </summary>
        public static string lblVINtelligenceFlag {
            get {
                return getResourceString("lblVINtelligenceFlag", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to VINtelligence URL.
        /// </summary>
        public static string lblVINtelligenceURL {
            get {
                return getResourceString("lblVINtelligenceURL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Vin Veh Desc ID.
        /// </summary>
        public static string lblVinVehDescID {
            get {
                return getResourceString("lblVinVehDescID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Violated.
        /// </summary>
        public static string lblViolated {
            get {
                return getResourceString("lblViolated", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Violated Chk Box.
        /// </summary>
        public static string lblViolatedChkBox {
            get {
                return getResourceString("lblViolatedChkBox", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Violation.
        /// </summary>
        public static string lblViolation {
            get {
                return getResourceString("lblViolation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Void.
        /// </summary>
        public static string lblVoid {
            get {
                return getResourceString("lblVoid", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Voter Reg.
        /// </summary>
        public static string lblVoterReg {
            get {
                return getResourceString("lblVoterReg", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Voter Reg Dt.
        /// </summary>
        public static string lblVoterRegDt {
            get {
                return getResourceString("lblVoterRegDt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Voucher Flag.
        /// </summary>
        public static string lblVoucherFlag {
            get {
                return getResourceString("lblVoucherFlag", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Waive.
        /// </summary>
        public static string lblWaive {
            get {
                return getResourceString("lblWaive", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to dlblWaiveCabCardFeeOvrrd.
        /// </summary>
        public static string lblWaiveCabCardFeeOvrrd {
            get {
                return getResourceString("lblWaiveCabCardFeeOvrrd", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Waived.
        /// </summary>
        public static string lblWaived {
            get {
                return getResourceString("lblWaived", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Waived Interest On Late Return Amt.
        /// </summary>
        public static string lblWaivedInterestOnLateReturnAmt {
            get {
                return getResourceString("lblWaivedInterestOnLateReturnAmt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Waived Late Filing Penalty Amt.
        /// </summary>
        public static string lblWaivedLateFilingPenaltyAmt {
            get {
                return getResourceString("lblWaivedLateFilingPenaltyAmt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Waive Flag.
        /// </summary>
        public static string lblWaiveFlag {
            get {
                return getResourceString("lblWaiveFlag", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Waive Int.
        /// </summary>
        public static string lblWaiveInt {
            get {
                return getResourceString("lblWaiveInt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Waive Interest.
        /// </summary>
        public static string lblWaiveInterest {
            get {
                return getResourceString("lblWaiveInterest", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Waive Penalty.
        /// </summary>
        public static string lblWaivePenalty {
            get {
                return getResourceString("lblWaivePenalty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Waive Plate Fee.
        /// </summary>
        public static string lblWaiveplateFee {
            get {
                return getResourceString("lblWaiveplateFee", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Waive WY Credit.
        /// </summary>
        public static string lblWaivePellavelCredit {
            get {
                return getResourceString("lblWaivePellavelCredit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Waive.
        /// </summary>
        public static string lblWaive_I {
            get {
                return getResourceString("lblWaive_I", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Waiving Fee.
        /// </summary>
        public static string lblWaivingFee {
            get {
                return getResourceString("lblWaivingFee", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to WA Oversize.
        /// </summary>
        public static string lblWAOversize {
            get {
                return getResourceString("lblWAOversize", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to WA Oversize/Overweight.
        /// </summary>
        public static string lblWAOversizeOverweight {
            get {
                return getResourceString("lblWAOversizeOverweight", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Warning.
        /// </summary>
        public static string lblWarning {
            get {
                return getResourceString("lblWarning", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Warning Notice.
        /// </summary>
        public static string lblWarningNotice {
            get {
                return getResourceString("lblWarningNotice", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to (4) Warning Notice for Account.
        /// </summary>
        public static string lblwarningnoticeforaccount {
            get {
                return getResourceString("lblwarningnoticeforaccount", resourceCulture);
            }
        }
        
        public static string lblWarrant {
            get {
                return getResourceString("lblWarrant", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Web Pay ID.
        /// </summary>
        public static string lblWebPayId {
            get {
                return getResourceString("lblWebPayId", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Web Pay Started.
        /// </summary>
        public static string lblWebPayStarted {
            get {
                return getResourceString("lblWebPayStarted", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Web Proccess Status.
        /// </summary>
        public static string lblWebProccessStatus {
            get {
                return getResourceString("lblWebProccessStatus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Web Processing.
        /// </summary>
        public static string lblWebProcessing {
            get {
                return getResourceString("lblWebProcessing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Web processing Status.
        /// </summary>
        public static string lblWebProcessingStatus {
            get {
                return getResourceString("lblWebProcessingStatus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Web Application Accounts Summary Report.
        /// </summary>
        public static string lblWebSummaryReport {
            get {
                return getResourceString("lblWebSummaryReport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Web UserId.
        /// </summary>
        public static string lblWebUserId {
            get {
                return getResourceString("lblWebUserId", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Week Days.
        /// </summary>
        public static string lblWeekDays {
            get {
                return getResourceString("lblWeekDays", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Week Day Starts.
        /// </summary>
        public static string lblWeekDayStarts {
            get {
                return getResourceString("lblWeekDayStarts", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Weekend Holiday Travel.
        /// </summary>
        public static string lblWeekendHolidayTravel {
            get {
                return getResourceString("lblWeekendHolidayTravel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Weekend Travel Requested.
        /// </summary>
        public static string lblWeekendTravelRequested {
            get {
                return getResourceString("lblWeekendTravelRequested", resourceCulture);
            }
        }
        
        public static string lblWeekly {
            get {
                return getResourceString("lblWeekly", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Weekly Revenue.
        /// </summary>
        public static string lblWeeklyRevenue {
            get {
                return getResourceString("lblWeeklyRevenue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Weight.
        /// </summary>
        public static string lblWeight {
            get {
                return getResourceString("lblWeight", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Weightage.
        /// </summary>
        public static string lblWeightage {
            get {
                return getResourceString("lblWeightage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Weight Category.
        /// </summary>
        public static string lblWeightCategory {
            get {
                return getResourceString("lblWeightCategory", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Weighted Points.
        /// </summary>
        public static string lblWeightedPoints {
            get {
                return getResourceString("lblWeightedPoints", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Weight Effective Date.
        /// </summary>
        public static string lblWeightEffectiveDate {
            get {
                return getResourceString("lblWeightEffectiveDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Weight Fee.
        /// </summary>
        public static string lblWeightFee {
            get {
                return getResourceString("lblWeightFee", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Weight Group List.
        /// </summary>
        public static string lblWeightGroupList {
            get {
                return getResourceString("lblWeightGroupList", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Weight Group #.
        /// </summary>
        public static string lblWeightGroupNo {
            get {
                return getResourceString("lblWeightGroupNo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Weight Group Over (%).
        /// </summary>
        public static string lblWeightGroupOver {
            get {
                return getResourceString("lblWeightGroupOver", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Weight Groups.
        /// </summary>
        public static string lblWeightGroups {
            get {
                return getResourceString("lblWeightGroups", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Weight Group Type.
        /// </summary>
        public static string lblWeightGroupType {
            get {
                return getResourceString("lblWeightGroupType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Weight Group Wgt.
        /// </summary>
        public static string lblWeightGroupWgt {
            get {
                return getResourceString("lblWeightGroupWgt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Weight Incrs .
        /// </summary>
        public static string lblWeightIncrs {
            get {
                return getResourceString("lblWeightIncrs", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Weight (kgs.).
        /// </summary>
        public static string lblWeightkgs {
            get {
                return getResourceString("lblWeightkgs", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Weight (lbs.).
        /// </summary>
        public static string lblWeightLbs {
            get {
                return getResourceString("lblWeightLbs", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Weight Restricted Route.
        /// </summary>
        public static string lblWeightRestrictedRoute {
            get {
                return getResourceString("lblWeightRestrictedRoute", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Weight Restriction.
        /// </summary>
        public static string lblWeightRestriction {
            get {
                return getResourceString("lblWeightRestriction", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Weight Restriction Automated.
        /// </summary>
        public static string lblWeightRestrictionAutomated {
            get {
                return getResourceString("lblWeightRestrictionAutomated", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Weight Type.
        /// </summary>
        public static string lblWeightType {
            get {
                return getResourceString("lblWeightType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Welcome.
        /// </summary>
        public static string lblWelcome {
            get {
                return getResourceString("lblWelcome", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Welcome to IRP 2.0 International system.
        /// </summary>
        public static string lblWelcomeSpace {
            get {
                return getResourceString("lblWelcomeSpace", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Wgt:.
        /// </summary>
        public static string lblWgt {
            get {
                return getResourceString("lblWgt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Wgt. Chart.
        /// </summary>
        public static string lblWgtChart {
            get {
                return getResourceString("lblWgtChart", resourceCulture);
            }
        }
        
        public static string lblWgtEffMonth {
            get {
                return getResourceString("lblWgtEffMonth", resourceCulture);
            }
        }
        
        public static string lblWgtEffYear {
            get {
                return getResourceString("lblWgtEffYear", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Wgt. Group Suppl Base .
        /// </summary>
        public static string lblwgtgroupsuppbase {
            get {
                return getResourceString("lblwgtgroupsuppbase", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Wgt. Group Type.
        /// </summary>
        public static string lblWgtGroupType {
            get {
                return getResourceString("lblWgtGroupType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Wgt. Increased To.
        /// </summary>
        public static string lblWgtIncreasedTo {
            get {
                return getResourceString("lblWgtIncreasedTo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Wheel Base.
        /// </summary>
        public static string lblWheelBase {
            get {
                return getResourceString("lblWheelBase", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Wheel Base N / Wid.
        /// </summary>
        public static string lblWheelBaseWidth {
            get {
                return getResourceString("lblWheelBaseWidth", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Widget Details.
        /// </summary>
        public static string lblwidgetdetails {
            get {
                return getResourceString("lblwidgetdetails", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Widget Type.
        /// </summary>
        public static string lblwidgettyp {
            get {
                return getResourceString("lblwidgettyp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Width .
        /// </summary>
        public static string lblWidth {
            get {
                return getResourceString("lblWidth", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Width A .
        /// </summary>
        public static string lblWidthA {
            get {
                return getResourceString("lblWidthA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Width A (in.).
        /// </summary>
        public static string lblWidthAIn {
            get {
                return getResourceString("lblWidthAIn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Width B .
        /// </summary>
        public static string lblWidthB {
            get {
                return getResourceString("lblWidthB", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Width B (in.).
        /// </summary>
        public static string lblWidthBIn {
            get {
                return getResourceString("lblWidthBIn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Width C .
        /// </summary>
        public static string lblWidthC {
            get {
                return getResourceString("lblWidthC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Width C (in.).
        /// </summary>
        public static string lblWidthCIn {
            get {
                return getResourceString("lblWidthCIn", resourceCulture);
            }
        }
        
        public static string lblWidthFillable {
            get {
                return getResourceString("lblWidthFillable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Width (M).
        /// </summary>
        public static string lblWidthM {
            get {
                return getResourceString("lblWidthM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Width:.
        /// </summary>
        public static string lblWidthRestriction {
            get {
                return getResourceString("lblWidthRestriction", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to WIP.
        /// </summary>
        public static string lblWIP {
            get {
                return getResourceString("lblWIP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Within: 100% .
        /// </summary>
        public static string lblWithin100Percent {
            get {
                return getResourceString("lblWithin100Percent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Within City F.
        /// </summary>
        public static string lblWithinCityF {
            get {
                return getResourceString("lblWithinCityF", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Within City Limit.
        /// </summary>
        public static string lblWithinCityLimit {
            get {
                return getResourceString("lblWithinCityLimit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Within HTA.
        /// </summary>
        public static string lblWithinHTA {
            get {
                return getResourceString("lblWithinHTA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Within Elreria:.
        /// </summary>
        public static string lblWithinElreria {
            get {
                return getResourceString("lblWithinElreria", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Workable For .
        /// </summary>
        public static string lblWorkableFor {
            get {
                return getResourceString("lblWorkableFor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Workgroup.
        /// </summary>
        public static string lblWorkgourp {
            get {
                return getResourceString("lblWorkgourp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Workgroup.
        /// </summary>
        public static string lblWorkgroup {
            get {
                return getResourceString("lblWorkgroup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Work groups to whom the current workgroup can assign a Queue (non-HQ groups).
        /// </summary>
        public static string lblWorkGroupstowhomthecurrentworkgroupcanassignaQueue {
            get {
                return getResourceString("lblWorkGroupstowhomthecurrentworkgroupcanassignaQueue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Work Groups to whom the Queue can be assigned (non-HQ groups).
        /// </summary>
        public static string lblWorkGroupsWhomQueueCanBeAssigned {
            get {
                return getResourceString("lblWorkGroupsWhomQueueCanBeAssigned", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Working.
        /// </summary>
        public static string lblWorking {
            get {
                return getResourceString("lblWorking", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Work-In-Progress.
        /// </summary>
        public static string lblWorkInProgress {
            get {
                return getResourceString("lblWorkInProgress", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Work Location.
        /// </summary>
        public static string lblWorkLocation {
            get {
                return getResourceString("lblWorkLocation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Work Location.
        /// </summary>
        public static string lblWorkLocation1 {
            get {
                return getResourceString("lblWorkLocation1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Work Queue.
        /// </summary>
        public static string lblWorkQueue {
            get {
                return getResourceString("lblWorkQueue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Work Station Id.
        /// </summary>
        public static string lblWorkStationId {
            get {
                return getResourceString("lblWorkStationId", resourceCulture);
            }
        }
        
        public static string lblWPAYFAIL {
            get {
                return getResourceString("lblWPAYFAIL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Wt..
        /// </summary>
        public static string lblwt {
            get {
                return getResourceString("lblwt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Wv Tear Fee.
        /// </summary>
        public static string lblWvTearFee {
            get {
                return getResourceString("lblWvTearFee", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to WY Credit:.
        /// </summary>
        public static string lblPellavelCredit {
            get {
                return getResourceString("lblPellavelCredit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to WY Indicator.
        /// </summary>
        public static string lblPellavelIndicator {
            get {
                return getResourceString("lblPellavelIndicator", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Yes.
        /// </summary>
        public static string lblY {
            get {
                return getResourceString("lblY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Year.
        /// </summary>
        public static string lblYear {
            get {
                return getResourceString("lblYear", resourceCulture);
            }
        }
        
        public static string lblYearInSrvc {
            get {
                return getResourceString("lblYearInSrvc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Yearly.
        /// </summary>
        public static string lblYearly {
            get {
                return getResourceString("lblYearly", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Year Total.
        /// </summary>
        public static string lblYearTotal {
            get {
                return getResourceString("lblYearTotal", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Yes.
        /// </summary>
        public static string lblYes {
            get {
                return getResourceString("lblYes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to You are not authorized to access IRP2.0 International. Please contact the system administrator.
        /// </summary>
        public static string lblYouAreNotAuthorized {
            get {
                return getResourceString("lblYouAreNotAuthorized", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Your session has timeout.You must sign in the IRP 2.0 application again to continue.
        /// </summary>
        public static string lblYourSessionHasTimeOut {
            get {
                return getResourceString("lblYourSessionHasTimeOut", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Zip Code.
        /// </summary>
        public static string lblZipCode {
            get {
                return getResourceString("lblZipCode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Zip Code:.
        /// </summary>
        public static string lblZipCodeColon {
            get {
                return getResourceString("lblZipCodeColon", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to AVCE Validation.
        /// </summary>
        public static string lbtnAamvaevve {
            get {
                return getResourceString("lbtnAamvaevve", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Account.
        /// </summary>
        public static string lbtnAccount {
            get {
                return getResourceString("lbtnAccount", resourceCulture);
            }
        }
    }
}
