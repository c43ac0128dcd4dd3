namespace PermitProxy {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.2")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ODPermitHistDto", Namespace="http://schemas.datacontract.org/2004/07/GenUtil.Dto.OO")]
    public partial class ODPermitHistDto : object {
        
        private int AccUIDField;
        
        private int AccountNbrField;
        
        private System.DateTime AppStatusDateField;
        
        private string AutomatedRoutingFlagField;
        
        private string BilingualFField;
        
        private string BridgesField;
        
        private string CityField;
        
        private string CombinedVehFField;
        
        private int ContactUidField;
        
        private string CountyField;
        
        private System.DateTime CreateTSField;
        
        private string CreateUserIdField;
        
        private string EscortFField;
        
        private string EvaluationOnlyFField;
        
        private string ExemptionCodeField;
        
        private string FarmPltVehFField;
        
        private double GrossWGTField;
        
        private double HeightField;
        
        private int IdenticalPermitsField;
        
        private string InterStateTravelFField;
        
        private string IntraTravelAuthNbrField;
        
        private string IsConsecutiveDaysField;
        
        private string IssueToField;
        
        private string IssueToLimitField;
        
        private System.DateTime LastUpdTsField;
        
        private string LastUpdUserIdField;
        
        private string LdEntryPointField;
        
        private string LdExitPointField;
        
        private string LdFinalDestinationField;
        
        private string LdStartOriginField;
        
        private double LengthField;
        
        private string LessorNameField;
        
        private string LocationTypeField;
        
        private int MailingAddrUidField;
        
        private int NoField;
        
        private string OfficeIdField;
        
        private string OriginalApplicationFField;
        
        private string PermitAppStatusField;
        
        private short PermitCCYYField;
        
        private string PermitCDField;
        
        private System.DateTime PermitEffDTField;
        
        private System.DateTime PermitEffDt2Field;
        
        private System.DateTime PermitEffDt3Field;
        
        private System.DateTime PermitExpDTField;
        
        private System.DateTime PermitExpDt2Field;
        
        private System.DateTime PermitExpDt3Field;
        
        private System.DateTime PermitIssueTSField;
        
        private short PermitMmField;
        
        private string PermitStatusField;
        
        private System.DateTime PermitStatusDTField;
        
        private System.DateTime PermitTsField;
        
        private string R_Dir_SeqField;
        
        private string R_Dist_SeqField;
        
        private string R_IdNbr_SeqField;
        
        private string R_NbrField;
        
        private string R_SeqField;
        
        private int R_UIdField;
        
        private string RegNameField;
        
        private System.DateTime RequestDtField;
        
        private string RequestTypeField;
        
        private string RequesterNameField;
        
        private int RequesterNbrField;
        
        private string RoutingReqFField;
        
        private string SSRSExemptAuthNbrField;
        
        private int SafetyUsdotField;
        
        private int SeqNbrField;
        
        private string SrvcLocationField;
        
        private string SrvcProviderMailingAddFField;
        
        private short SuppNbrField;
        
        private short TotalAxlesField;
        
        private string TotalDistanceField;
        
        private short VehUnitsField;
        
        private string ViaLocationField;
        
        private string WarningsField;
        
        private string WeekendTravelFField;
        
        private double WidthField;
        
        private double XField;
        
        private double YField;
        
        private int YesField;
        
        private string ZipCodeField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int AccUID {
            get {
                return this.AccUIDField;
            }
            set {
                this.AccUIDField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int AccountNbr {
            get {
                return this.AccountNbrField;
            }
            set {
                this.AccountNbrField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime AppStatusDate {
            get {
                return this.AppStatusDateField;
            }
            set {
                this.AppStatusDateField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AutomatedRoutingFlag {
            get {
                return this.AutomatedRoutingFlagField;
            }
            set {
                this.AutomatedRoutingFlagField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string BilingualF {
            get {
                return this.BilingualFField;
            }
            set {
                this.BilingualFField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Bridges {
            get {
                return this.BridgesField;
            }
            set {
                this.BridgesField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string City {
            get {
                return this.CityField;
            }
            set {
                this.CityField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CombinedVehF {
            get {
                return this.CombinedVehFField;
            }
            set {
                this.CombinedVehFField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ContactUid {
            get {
                return this.ContactUidField;
            }
            set {
                this.ContactUidField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string County {
            get {
                return this.CountyField;
            }
            set {
                this.CountyField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime CreateTS {
            get {
                return this.CreateTSField;
            }
            set {
                this.CreateTSField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CreateUserId {
            get {
                return this.CreateUserIdField;
            }
            set {
                this.CreateUserIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string EscortF {
            get {
                return this.EscortFField;
            }
            set {
                this.EscortFField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string EvaluationOnlyF {
            get {
                return this.EvaluationOnlyFField;
            }
            set {
                this.EvaluationOnlyFField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ExemptionCode {
            get {
                return this.ExemptionCodeField;
            }
            set {
                this.ExemptionCodeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FarmPltVehF {
            get {
                return this.FarmPltVehFField;
            }
            set {
                this.FarmPltVehFField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double GrossWGT {
            get {
                return this.GrossWGTField;
            }
            set {
                this.GrossWGTField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double Height {
            get {
                return this.HeightField;
            }
            set {
                this.HeightField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int IdenticalPermits {
            get {
                return this.IdenticalPermitsField;
            }
            set {
                this.IdenticalPermitsField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string InterStateTravelF {
            get {
                return this.InterStateTravelFField;
            }
            set {
                this.InterStateTravelFField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string IntraTravelAuthNbr {
            get {
                return this.IntraTravelAuthNbrField;
            }
            set {
                this.IntraTravelAuthNbrField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string IsConsecutiveDays {
            get {
                return this.IsConsecutiveDaysField;
            }
            set {
                this.IsConsecutiveDaysField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string IssueTo {
            get {
                return this.IssueToField;
            }
            set {
                this.IssueToField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string IssueToLimit {
            get {
                return this.IssueToLimitField;
            }
            set {
                this.IssueToLimitField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime LastUpdTs {
            get {
                return this.LastUpdTsField;
            }
            set {
                this.LastUpdTsField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string LastUpdUserId {
            get {
                return this.LastUpdUserIdField;
            }
            set {
                this.LastUpdUserIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string LdEntryPoint {
            get {
                return this.LdEntryPointField;
            }
            set {
                this.LdEntryPointField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string LdExitPoint {
            get {
                return this.LdExitPointField;
            }
            set {
                this.LdExitPointField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string LdFinalDestination {
            get {
                return this.LdFinalDestinationField;
            }
            set {
                this.LdFinalDestinationField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string LdStartOrigin {
            get {
                return this.LdStartOriginField;
            }
            set {
                this.LdStartOriginField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double Length {
            get {
                return this.LengthField;
            }
            set {
                this.LengthField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string LessorName {
            get {
                return this.LessorNameField;
            }
            set {
                this.LessorNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string LocationType {
            get {
                return this.LocationTypeField;
            }
            set {
                this.LocationTypeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int MailingAddrUid {
            get {
                return this.MailingAddrUidField;
            }
            set {
                this.MailingAddrUidField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int No {
            get {
                return this.NoField;
            }
            set {
                this.NoField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string OfficeId {
            get {
                return this.OfficeIdField;
            }
            set {
                this.OfficeIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string OriginalApplicationF {
            get {
                return this.OriginalApplicationFField;
            }
            set {
                this.OriginalApplicationFField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PermitAppStatus {
            get {
                return this.PermitAppStatusField;
            }
            set {
                this.PermitAppStatusField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public short PermitCCYY {
            get {
                return this.PermitCCYYField;
            }
            set {
                this.PermitCCYYField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PermitCD {
            get {
                return this.PermitCDField;
            }
            set {
                this.PermitCDField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime PermitEffDT {
            get {
                return this.PermitEffDTField;
            }
            set {
                this.PermitEffDTField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime PermitEffDt2 {
            get {
                return this.PermitEffDt2Field;
            }
            set {
                this.PermitEffDt2Field = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime PermitEffDt3 {
            get {
                return this.PermitEffDt3Field;
            }
            set {
                this.PermitEffDt3Field = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime PermitExpDT {
            get {
                return this.PermitExpDTField;
            }
            set {
                this.PermitExpDTField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime PermitExpDt2 {
            get {
                return this.PermitExpDt2Field;
            }
            set {
                this.PermitExpDt2Field = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime PermitExpDt3 {
            get {
                return this.PermitExpDt3Field;
            }
            set {
                this.PermitExpDt3Field = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime PermitIssueTS {
            get {
                return this.PermitIssueTSField;
            }
            set {
                this.PermitIssueTSField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public short PermitMm {
            get {
                return this.PermitMmField;
            }
            set {
                this.PermitMmField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PermitStatus {
            get {
                return this.PermitStatusField;
            }
            set {
                this.PermitStatusField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime PermitStatusDT {
            get {
                return this.PermitStatusDTField;
            }
            set {
                this.PermitStatusDTField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime PermitTs {
            get {
                return this.PermitTsField;
            }
            set {
                this.PermitTsField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string R_Dir_Seq {
            get {
                return this.R_Dir_SeqField;
            }
            set {
                this.R_Dir_SeqField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string R_Dist_Seq {
            get {
                return this.R_Dist_SeqField;
            }
            set {
                this.R_Dist_SeqField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string R_IdNbr_Seq {
            get {
                return this.R_IdNbr_SeqField;
            }
            set {
                this.R_IdNbr_SeqField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string R_Nbr {
            get {
                return this.R_NbrField;
            }
            set {
                this.R_NbrField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string R_Seq {
            get {
                return this.R_SeqField;
            }
            set {
                this.R_SeqField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int R_UId {
            get {
                return this.R_UIdField;
            }
            set {
                this.R_UIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string RegName {
            get {
                return this.RegNameField;
            }
            set {
                this.RegNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime RequestDt {
            get {
                return this.RequestDtField;
            }
            set {
                this.RequestDtField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string RequestType {
            get {
                return this.RequestTypeField;
            }
            set {
                this.RequestTypeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string RequesterName {
            get {
                return this.RequesterNameField;
            }
            set {
                this.RequesterNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int RequesterNbr {
            get {
                return this.RequesterNbrField;
            }
            set {
                this.RequesterNbrField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string RoutingReqF {
            get {
                return this.RoutingReqFField;
            }
            set {
                this.RoutingReqFField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SSRSExemptAuthNbr {
            get {
                return this.SSRSExemptAuthNbrField;
            }
            set {
                this.SSRSExemptAuthNbrField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int SafetyUsdot {
            get {
                return this.SafetyUsdotField;
            }
            set {
                this.SafetyUsdotField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int SeqNbr {
            get {
                return this.SeqNbrField;
            }
            set {
                this.SeqNbrField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SrvcLocation {
            get {
                return this.SrvcLocationField;
            }
            set {
                this.SrvcLocationField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SrvcProviderMailingAddF {
            get {
                return this.SrvcProviderMailingAddFField;
            }
            set {
                this.SrvcProviderMailingAddFField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public short SuppNbr {
            get {
                return this.SuppNbrField;
            }
            set {
                this.SuppNbrField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public short TotalAxles {
            get {
                return this.TotalAxlesField;
            }
            set {
                this.TotalAxlesField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TotalDistance {
            get {
                return this.TotalDistanceField;
            }
            set {
                this.TotalDistanceField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public short VehUnits {
            get {
                return this.VehUnitsField;
            }
            set {
                this.VehUnitsField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ViaLocation {
            get {
                return this.ViaLocationField;
            }
            set {
                this.ViaLocationField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Warnings {
            get {
                return this.WarningsField;
            }
            set {
                this.WarningsField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WeekendTravelF {
            get {
                return this.WeekendTravelFField;
            }
            set {
                this.WeekendTravelFField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double Width {
            get {
                return this.WidthField;
            }
            set {
                this.WidthField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double X {
            get {
                return this.XField;
            }
            set {
                this.XField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double Y {
            get {
                return this.YField;
            }
            set {
                this.YField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Yes {
            get {
                return this.YesField;
            }
            set {
                this.YesField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ZipCode {
            get {
                return this.ZipCodeField;
            }
            set {
                this.ZipCodeField = value;
            }
        }
    }
}
