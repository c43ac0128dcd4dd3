namespace PermitProxy {
    using System.Runtime.Serialization;
    using System;
    using System.Collections.Generic;
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.2")]
    [System.Runtime.Serialization.DataContractAttribute(Name="RestrictionRangeDatesVo", Namespace="http://schemas.datacontract.org/2004/07/GenUtil.Dto.Routing.VO")]
    public class RestrictionRangeDatesVo {
        
        private string[] EndDateListField;
        
        private string ErrormsgField;
        
        private string[] StartDateListField;
        
        public RestrictionRangeDatesVo convertToAspx(Utility.Standard.Vo.Routing.RestrictionRangeDatesVo restrictionVo) {
            RestrictionRangeDatesVo restrictionRangeDatesVo = new RestrictionRangeDatesVo();
                
            if (restrictionVo != null) {
                List<string> startDates = new List<string>();
                foreach(DateTime startDate in restrictionVo.StartDateList) {
                    startDates.Add(startDate.ToString());
                }
                restrictionRangeDatesVo.StartDateList = startDates.ToArray();
                List<string> endDates = new List<string>();
                foreach(DateTime endDate in restrictionVo.EndDateList) {
                    endDates.Add(endDate.ToString());
                }
                restrictionRangeDatesVo.EndDateList = endDates.ToArray();
                restrictionRangeDatesVo.Errormsg = restrictionVo.Errormsg;
            }
            return restrictionRangeDatesVo;
        }
        
        public Utility.Standard.Vo.Routing.RestrictionRangeDatesVo convertToCore(RestrictionRangeDatesVo restrictionVo) {
            Utility.Standard.Vo.Routing.RestrictionRangeDatesVo restrictionRangeDatesVo = new Utility.Standard.Vo.Routing.RestrictionRangeDatesVo();
            if (restrictionVo != null) {
                foreach(string startDate in restrictionVo.StartDateList) {
                    restrictionRangeDatesVo.StartDateList.Add(Utility.Standard.Util.StringUtil.ConvertToDateTime( startDate));
                }
                foreach(string endDate in restrictionVo.EndDateList) {
                    restrictionRangeDatesVo.EndDateList.Add(Utility.Standard.Util.StringUtil.ConvertToDateTime( endDate));
                }
                restrictionRangeDatesVo.Errormsg = restrictionVo.Errormsg;
            }
           return restrictionRangeDatesVo;
            }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string[] EndDateList {
            get {
                return this.EndDateListField;
            }
            set {
                this.EndDateListField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Errormsg {
            get {
                return this.ErrormsgField;
            }
            set {
                this.ErrormsgField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string[] StartDateList {
            get {
                return this.StartDateListField;
            }
            set {
                this.StartDateListField = value;
            }
        }
    }
}
