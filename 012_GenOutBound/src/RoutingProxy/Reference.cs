namespace RoutingProxy {
    

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="RouteLoadInofVO", Namespace="http://schemas.datacontract.org/2004/07/GenUtil.Dto.Routing.VO")]
    public class RouteLoadInofVO {
        
        private int AccountNbrField;
        
        private int ApplicationNbrField;
        
        private string LoadTypeField;
        
        private decimal OverallHeightField;
        
        private decimal OverallLengthField;
        
        private decimal OverallWidthField;
        
        private string PermitCodeField;
        
        private short PermitMmField;
        
        private short PermitYearField;
        
        private short SuppNbrField;
        
        private int SupplimentSeqNbrField;
        
        private decimal TotalWeightRqstedField;
        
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
        public int ApplicationNbr {
            get {
                return this.ApplicationNbrField;
            }
            set {
                this.ApplicationNbrField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string LoadType {
            get {
                return this.LoadTypeField;
            }
            set {
                this.LoadTypeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal OverallHeight {
            get {
                return this.OverallHeightField;
            }
            set {
                this.OverallHeightField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal OverallLength {
            get {
                return this.OverallLengthField;
            }
            set {
                this.OverallLengthField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal OverallWidth {
            get {
                return this.OverallWidthField;
            }
            set {
                this.OverallWidthField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PermitCode {
            get {
                return this.PermitCodeField;
            }
            set {
                this.PermitCodeField = value;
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
        public short PermitYear {
            get {
                return this.PermitYearField;
            }
            set {
                this.PermitYearField = value;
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
        public int SupplimentSeqNbr {
            get {
                return this.SupplimentSeqNbrField;
            }
            set {
                this.SupplimentSeqNbrField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal TotalWeightRqsted {
            get {
                return this.TotalWeightRqstedField;
            }
            set {
                this.TotalWeightRqstedField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="RouteDirectionsVo", Namespace="http://schemas.datacontract.org/2004/07/GenUtil.Dto.Routing.VO")]
    public class RouteDirectionsVo {
        
        private string DirectionField;
        
        private decimal DistanceField;
        
        private string ManeuverTypeField;
        
        private int OrderNbrField;
        
        private string StopNoField;
        
        private decimal TimeField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Direction {
            get {
                return this.DirectionField;
            }
            set {
                this.DirectionField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal Distance {
            get {
                return this.DistanceField;
            }
            set {
                this.DistanceField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ManeuverType {
            get {
                return this.ManeuverTypeField;
            }
            set {
                this.ManeuverTypeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int OrderNbr {
            get {
                return this.OrderNbrField;
            }
            set {
                this.OrderNbrField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string StopNo {
            get {
                return this.StopNoField;
            }
            set {
                this.StopNoField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal Time {
            get {
                return this.TimeField;
            }
            set {
                this.TimeField = value;
            }
        }
    }
}
