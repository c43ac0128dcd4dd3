using System;
using System.Runtime.Serialization;
using Utility.Standard.Dto.OO;

namespace PermitProxy {
    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.0.2")]
    [DataContract(Name = "McsPermitSrvcProviderDto", Namespace = "http://schemas.datacontract.org/2004/07/GenUtil.Dto.OO")]
    public class McsPermitSrvcProviderDto {

        private int accountNbrField;
        private EntClientDto entServiceProviderField;
        private DateTime lastUpdTsField;
        private string lastUpdUseridField;
        private string officeIdField;
        private string pwrOfAttorneyFField;
        private DateTime sproviderEffDtField;
        private DateTime sproviderExpDtField;
        private int srvcPrvdrIdField;
        private int uidField;
        private string workStationIdField;

        [DataMember]
        public int AccountNbr {
            get {
                return accountNbrField;
            }
            set {
                accountNbrField = value;
            }
        }

        [DataMember]
        public EntClientDto EntServiceProvider {
            get {
                return entServiceProviderField;
            }
            set {
                entServiceProviderField = value;
            }
        }

        [DataMember]
        public DateTime LastUpdTs {
            get {
                return lastUpdTsField;
            }
            set {
                lastUpdTsField = value;
            }
        }


        [DataMember]
        public string LastUpdUserid {
            get {
                return lastUpdUseridField;
            }
            set {
                lastUpdUseridField = value;
            }
        }

        [DataMember]
        public string OfficeId {
            get {
                return officeIdField;
            }
            set {
                officeIdField = value;
            }
        }

        [DataMember]
        public string PwrOfAttorneyF {
            get {
                return pwrOfAttorneyFField;
            }
            set {
                pwrOfAttorneyFField = value;
            }
        }

        [DataMember]
        public DateTime SproviderEffDt {
            get {
                return sproviderEffDtField;
            }
            set {
                sproviderEffDtField = value;
            }
        }

        [DataMember]
        public DateTime SproviderExpDt {
            get {
                return sproviderExpDtField;
            }
            set {
                sproviderExpDtField = value;
            }
        }

        [DataMember]
        public int SrvcPrvdrId {
            get {
                return srvcPrvdrIdField;
            }
            set {
                srvcPrvdrIdField = value;
            }
        }

        [DataMember]
        public int Uid {
            get {
                return uidField;
            }
            set {
                uidField = value;
            }
        }

        [DataMember]
        public string WorkStationId {
            get {
                return workStationIdField;
            }
            set {
                workStationIdField = value;
            }
        }


        public McsPermitSrvcProviderDto convertToAspx(Utility.Standard.Dto.OO.McsPermitSrvcProviderDto srvcProvider) {
            McsPermitSrvcProviderDto me = new McsPermitSrvcProviderDto();

            /* convertions if passed in object is NOT null*/
            EntClientDto client = new EntClientDto();

            if (srvcProvider != null) {
                me.AccountNbr = srvcProvider.AccountNbr;
                me.EntServiceProvider = srvcProvider.EntServiceProvider != null ? client.convertToAspx(srvcProvider.EntServiceProvider):null;
                me.LastUpdTs = srvcProvider.LastUpdTs;
                me.LastUpdUserid = srvcProvider.LastUpdUserid;
                me.OfficeId = srvcProvider.OfficeId;
                me.PwrOfAttorneyF = srvcProvider.PwrOfAttorneyF;
                me.SproviderEffDt = srvcProvider.SproviderEffDt;
                me.SproviderExpDt = srvcProvider.SproviderExpDt;
                me.SrvcPrvdrId = srvcProvider.SrvcPrvdrId;
                me.Uid = srvcProvider.Uid;
                me.WorkStationId = srvcProvider.WorkStationId;
            }
            return me;
        }

        public Utility.Standard.Dto.OO.McsPermitSrvcProviderDto convertToCore(McsPermitSrvcProviderDto srvcProvider) {
            Utility.Standard.Dto.OO.McsPermitSrvcProviderDto me = new Utility.Standard.Dto.OO.McsPermitSrvcProviderDto();

            if (srvcProvider != null) {
                me.AccountNbr = srvcProvider.AccountNbr;
                me.EntServiceProvider = srvcProvider.EntServiceProvider != null ? srvcProvider.EntServiceProvider.convertToCore(srvcProvider.EntServiceProvider) : null;
                me.LastUpdTs = srvcProvider.LastUpdTs;
                me.LastUpdUserid = srvcProvider.LastUpdUserid;
                me.OfficeId = srvcProvider.OfficeId;
                me.PwrOfAttorneyF = srvcProvider.PwrOfAttorneyF;
                me.SproviderEffDt = srvcProvider.SproviderEffDt;
                me.SproviderExpDt = srvcProvider.SproviderExpDt;
                me.SrvcPrvdrId = srvcProvider.SrvcPrvdrId;
                me.Uid = srvcProvider.Uid;
                me.WorkStationId = srvcProvider.WorkStationId;
            }
            return me;
        }



    }
}
