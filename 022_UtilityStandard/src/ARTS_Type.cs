    using System.Xml.Serialization;
namespace Utility.Standard.Arts {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://ct.gov/DOJ/IJIS/ARTS")]
    public class QueryParametersTypeCJINRequestParameter {
        
        private string paramNameField;
        
        private string paramValueField;
        
        public string ParamName {
            get {
                return this.paramNameField;
            }
            set {
                this.paramNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ParamValue {
            get {
                return this.paramValueField;
            }
            set {
                this.paramValueField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://ct.gov/DOJ/IJIS/ARTS")]
    [System.Xml.Serialization.XmlRootAttribute("CJINResponseResults", Namespace="http://ct.gov/DOJ/IJIS/ARTS", IsNullable=false)]
    public class ResultsType {
        
        private PersonType1[] ownerField;
        
        private LesseePartyType[] lesseePartyPersonField;
        
        private PersonType1[] operatorField;
        
        private VehicleType1[] vehicleField;
        
        private BoatType[] boatField;
        
        private LienType[] lienField;
        
        [System.Xml.Serialization.XmlElementAttribute("Owner")]
        public PersonType1[] Owner {
            get {
                return this.ownerField;
            }
            set {
                this.ownerField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("LesseeParty.Person")]
        public LesseePartyType[] LesseePartyPerson {
            get {
                return this.lesseePartyPersonField;
            }
            set {
                this.lesseePartyPersonField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Operator")]
        public PersonType1[] Operator {
            get {
                return this.operatorField;
            }
            set {
                this.operatorField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Vehicle")]
        public VehicleType1[] Vehicle {
            get {
                return this.vehicleField;
            }
            set {
                this.vehicleField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Boat", Namespace="http://www.it.ojp.gov/jxdm/3.0", IsNullable=true)]
        public BoatType[] Boat {
            get {
                return this.boatField;
            }
            set {
                this.boatField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Lien", Namespace="http://www.it.ojp.gov/jxdm/3.0", IsNullable=true)]
        public LienType[] Lien {
            get {
                return this.lienField;
            }
            set {
                this.lienField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="PersonType", Namespace="http://ct.gov/DOJ/IJIS/ARTS")]
    [System.Xml.Serialization.XmlRootAttribute("Owner", Namespace="http://ct.gov/DOJ/IJIS/ARTS", IsNullable=false)]
    public class PersonType1 : PersonType {
        
        private string[] nSFStopField;

        [System.Xml.Serialization.XmlElementAttribute("NSFStop")]
        public string[] NSFStop {
            get {
                return this.nSFStopField;
            }
            set {
                this.nSFStopField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://ct.gov/DOJ/IJIS/ARTS")]
    [System.Xml.Serialization.XmlRootAttribute("LesseeParty.Person", Namespace="http://ct.gov/DOJ/IJIS/ARTS", IsNullable=false)]
    public class LesseePartyType : LesseeType {

        
        private string[] nSFStopField;
        
        [System.Xml.Serialization.XmlElementAttribute("NSFStop")]
        public string[] NSFStop {
            get {
                return this.nSFStopField;
            }
            set {
                this.nSFStopField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="VehicleType", Namespace="http://ct.gov/DOJ/IJIS/ARTS")]
    [System.Xml.Serialization.XmlRootAttribute("Vehicle", Namespace="http://ct.gov/DOJ/IJIS/ARTS", IsNullable=false)]
    public class VehicleType1 : VehicleType {
        
        private CommercialVehicleType[] commercialVehicleField;
        
        private VehicleTitleType[] vehicleTitlePreviousField;
        
        private object[] nCICTypeCodeField;
        
        private string[] vehicleMakeCodeTextField;
        
        private string[] vehicleStyleCodeTextField;
        
        private string[] vehicleInsuranceStopField;
        
        private string[] formattedLicensePlateField;
        
        private System.DateTime[] registrationGVWBeginDateField;
        
        private System.DateTime[] registrationGVWEndDateField;
        
        private string[] rPOIndicatorField;
        
        private string[] rPOTitledJurisdictionField;
        
        private string[] rPOTitleNumberField;
        
        private VehicleRegistrationPreviousType[] vehicleRegistrationPreviousField;
        
        private string[] uSDOTNumberField;
        
        [System.Xml.Serialization.XmlElementAttribute("CommercialVehicle", Namespace="http://www.it.ojp.gov/jxdm/3.0", IsNullable=true)]
        public CommercialVehicleType[] CommercialVehicle {
            get {
                return this.commercialVehicleField;
            }
            set {
                this.commercialVehicleField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("VehicleTitle.Previous")]
        public VehicleTitleType[] VehicleTitlePrevious {
            get {
                return this.vehicleTitlePreviousField;
            }
            set {
                this.vehicleTitlePreviousField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("NCICTypeCode")]
        public object[] NCICTypeCode {
            get {
                return this.nCICTypeCodeField;
            }
            set {
                this.nCICTypeCodeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("VehicleMakeCodeText")]
        public string[] VehicleMakeCodeText {
            get {
                return this.vehicleMakeCodeTextField;
            }
            set {
                this.vehicleMakeCodeTextField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("VehicleStyleCodeText")]
        public string[] VehicleStyleCodeText {
            get {
                return this.vehicleStyleCodeTextField;
            }
            set {
                this.vehicleStyleCodeTextField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("VehicleInsuranceStop")]
        public string[] VehicleInsuranceStop {
            get {
                return this.vehicleInsuranceStopField;
            }
            set {
                this.vehicleInsuranceStopField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("FormattedLicensePlate")]
        public string[] FormattedLicensePlate {
            get {
                return this.formattedLicensePlateField;
            }
            set {
                this.formattedLicensePlateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("RegistrationGVWBeginDate", DataType="date")]
        public System.DateTime[] RegistrationGVWBeginDate {
            get {
                return this.registrationGVWBeginDateField;
            }
            set {
                this.registrationGVWBeginDateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("RegistrationGVWEndDate", DataType="date")]
        public System.DateTime[] RegistrationGVWEndDate {
            get {
                return this.registrationGVWEndDateField;
            }
            set {
                this.registrationGVWEndDateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("RPOIndicator")]
        public string[] RPOIndicator {
            get {
                return this.rPOIndicatorField;
            }
            set {
                this.rPOIndicatorField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("RPOTitledJurisdiction")]
        public string[] RPOTitledJurisdiction {
            get {
                return this.rPOTitledJurisdictionField;
            }
            set {
                this.rPOTitledJurisdictionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("RPOTitleNumber")]
        public string[] RPOTitleNumber {
            get {
                return this.rPOTitleNumberField;
            }
            set {
                this.rPOTitleNumberField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("VehicleRegistration.Previous")]
        public VehicleRegistrationPreviousType[] VehicleRegistrationPrevious {
            get {
                return this.vehicleRegistrationPreviousField;
            }
            set {
                this.vehicleRegistrationPreviousField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("USDOTNumber")]
        public string[] USDOTNumber {
            get {
                return this.uSDOTNumberField;
            }
            set {
                this.uSDOTNumberField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://ct.gov/DOJ/IJIS/ARTS")]
    [System.Xml.Serialization.XmlRootAttribute("VehicleRegistration.Previous", Namespace="http://ct.gov/DOJ/IJIS/ARTS", IsNullable=false)]
    public class VehicleRegistrationPreviousType {
        
        private IDType[] vehicleRegistrationPlateIDField;
        
        private TextType[] vehicleRegistrationPlateTypeTextField;
        
        private LITType[] vehicleRegistrationPlateTypeCodeField;
        
        private RegistrationStatusCodeType[] vehicleRegistrationStatusCodeField;
        
        [System.Xml.Serialization.XmlElementAttribute("VehicleRegistrationPlateID", Namespace="http://www.it.ojp.gov/jxdm/3.0", IsNullable=true)]
        public IDType[] VehicleRegistrationPlateID {
            get {
                return this.vehicleRegistrationPlateIDField;
            }
            set {
                this.vehicleRegistrationPlateIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("VehicleRegistrationPlateTypeText", Namespace="http://www.it.ojp.gov/jxdm/3.0", IsNullable=true)]
        public TextType[] VehicleRegistrationPlateTypeText {
            get {
                return this.vehicleRegistrationPlateTypeTextField;
            }
            set {
                this.vehicleRegistrationPlateTypeTextField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("VehicleRegistrationPlateTypeCode", Namespace="http://www.it.ojp.gov/jxdm/3.0", IsNullable=true)]
        public LITType[] VehicleRegistrationPlateTypeCode {
            get {
                return this.vehicleRegistrationPlateTypeCodeField;
            }
            set {
                this.vehicleRegistrationPlateTypeCodeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("VehicleRegistrationStatusCode", Namespace="http://www.it.ojp.gov/jxdm/3.0", IsNullable=true)]
        public RegistrationStatusCodeType[] VehicleRegistrationStatusCode {
            get {
                return this.vehicleRegistrationStatusCodeField;
            }
            set {
                this.vehicleRegistrationStatusCodeField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://ct.gov/DOJ/IJIS/ARTS")]
    [System.Xml.Serialization.XmlRootAttribute("CJINQueryParameters", Namespace="http://ct.gov/DOJ/IJIS/ARTS", IsNullable=false)]
    public class QueryParametersType {
        
        private QueryParametersTypeCJINRequestParameter[] cJINRequestParameterField;
        
        [System.Xml.Serialization.XmlElementAttribute("CJINRequestParameter")]
        public QueryParametersTypeCJINRequestParameter[] CJINRequestParameter {
            get {
                return this.cJINRequestParameterField;
            }
            set {
                this.cJINRequestParameterField = value;
            }
        }
    }
}
