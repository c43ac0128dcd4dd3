using Microsoft.Extensions.Logging;
using System;
using System.Linq;
using System.Xml.Serialization;
using Utility.Standard.Dto;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;
namespace PermitProxy
{
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.2")]
    [System.Runtime.Serialization.DataContractAttribute(Name="EntClientAddressDto", Namespace="http://schemas.datacontract.org/2004/07/GenUtil.Dto.Enterprise")]
    public class EntClientAddressDto : object
    {
        private string AttnToField;
        private string OfficeIdField;
        private string ValidAddressIndField;
        private string WorkStationIdField;
        private System.DateTime addEffDateField;
        private System.DateTime addExpDateField;
        private string addrTypeField;
        private string addrlineOneField;
        private string addrlineTwoField;
        private string appTypeIndField;
        private int canField;
        private string cityField;
        private string cityCdField;
        private string countryField;
        private string countyField;
        private string countyCdField;
        private string jurisField;
        private System.DateTime lastUpdTsField;
        private string lastUpdUserIdField;
        private int uidField;
        private string zipField;
        private string zipDelPointField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AttnTo
        {
            get
            {
                return this.AttnToField;
            }
            set
            {
                this.AttnToField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string OfficeId
        {
            get
            {
                return this.OfficeIdField;
            }
            set
            {
                this.OfficeIdField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ValidAddressInd
        {
            get
            {
                return this.ValidAddressIndField;
            }
            set
            {
                this.ValidAddressIndField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WorkStationId
        {
            get
            {
                return this.WorkStationIdField;
            }
            set
            {
                this.WorkStationIdField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime addEffDate
        {
            get
            {
                return this.addEffDateField;
            }
            set
            {
                this.addEffDateField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime addExpDate
        {
            get
            {
                return this.addExpDateField;
            }
            set
            {
                this.addExpDateField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string addrType
        {
            get
            {
                return this.addrTypeField;
            }
            set
            {
                this.addrTypeField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string addrlineOne
        {
            get
            {
                return this.addrlineOneField;
            }
            set
            {
                this.addrlineOneField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string addrlineTwo
        {
            get
            {
                return this.addrlineTwoField;
            }
            set
            {
                this.addrlineTwoField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string appTypeInd
        {
            get
            {
                return this.appTypeIndField;
            }
            set
            {
                this.appTypeIndField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int can
        {
            get
            {
                return this.canField;
            }
            set
            {
                this.canField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string city
        {
            get
            {
                return this.cityField;
            }
            set
            {
                this.cityField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string cityCd
        {
            get
            {
                return this.cityCdField;
            }
            set
            {
                this.cityCdField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string country
        {
            get
            {
                return this.countryField;
            }
            set
            {
                this.countryField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string county
        {
            get
            {
                return this.countyField;
            }
            set
            {
                this.countyField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string countyCd
        {
            get
            {
                return this.countyCdField;
            }
            set
            {
                this.countyCdField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string juris
        {
            get
            {
                return this.jurisField;
            }
            set
            {
                this.jurisField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime lastUpdTs
        {
            get
            {
                return this.lastUpdTsField;
            }
            set
            {
                this.lastUpdTsField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string lastUpdUserId
        {
            get
            {
                return this.lastUpdUserIdField;
            }
            set
            {
                this.lastUpdUserIdField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int uid
        {
            get
            {
                return this.uidField;
            }
            set
            {
                this.uidField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string zip
        {
            get
            {
                return this.zipField;
            }
            set
            {
                this.zipField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string zipDelPoint
        {
            get
            {
                return this.zipDelPointField;
            }
            set
            {
                this.zipDelPointField = value;
            }
        }

        /// <summary>
        /// To convert from the core object to the WCF object
        /// </summary>
        /// <returns></returns>
        public EntClientAddressDto convertToAspx(Utility.Standard.Dto.Enterprise.EntClientAddressDto clientDto)
        {
            EntClientAddressDto clientAspx = new EntClientAddressDto();

            if (clientDto != null)
            {
                clientAspx.addEffDate = clientDto.addEffDate;
                clientAspx.addExpDate = clientDto.addExpDate;
                clientAspx.addrlineOne = clientDto.addrlineOne;
                clientAspx.addrlineTwo = clientDto.addrlineTwo;
                clientAspx.addrType = clientDto.addrType;
                clientAspx.appTypeInd = clientDto.appTypeInd;
                clientAspx.AttnTo = clientDto.AttnTo;
                clientAspx.can = clientDto.can;
                clientAspx.city = clientDto.city;
                clientAspx.cityCd = clientDto.cityCd;
                clientAspx.country = clientDto.country;
                clientAspx.county = clientDto.county;
                clientAspx.countyCd = clientDto.countyCd;
                clientAspx.juris = clientDto.juris;
                clientAspx.lastUpdTs = clientDto.lastUpdTs;
                clientAspx.lastUpdUserId = clientDto.lastUpdUserId;
                clientAspx.OfficeId = clientDto.OfficeId;
                clientAspx.uid = clientDto.uid;
                clientAspx.ValidAddressInd = clientDto.ValidAddressInd;
                clientAspx.WorkStationId = clientDto.WorkStationId;
                clientAspx.zip = clientDto.zip;
                clientAspx.zipDelPoint = clientDto.zipDelPoint;
            }

            return clientAspx;
        }

        /// <summary>
        /// To convert from the WCF object into the core object
        /// </summary>
        /// <returns></returns>
        public Utility.Standard.Dto.Enterprise.EntClientAddressDto convertToCore(EntClientAddressDto clientDto)
        {
            Utility.Standard.Dto.Enterprise.EntClientAddressDto clientAspx = new Utility.Standard.Dto.Enterprise.EntClientAddressDto();

            if (clientDto != null)
            {
                clientAspx.addEffDate = clientDto.addEffDate;
                clientAspx.addExpDate = clientDto.addExpDate;
                clientAspx.addrlineOne = clientDto.addrlineOne;
                clientAspx.addrlineTwo = clientDto.addrlineTwo;
                clientAspx.addrType = clientDto.addrType;
                clientAspx.appTypeInd = clientDto.appTypeInd;
                clientAspx.AttnTo = clientDto.AttnTo;
                clientAspx.can = clientDto.can;
                clientAspx.city = clientDto.city;
                clientAspx.cityCd = clientDto.cityCd;
                clientAspx.country = clientDto.country;
                clientAspx.county = clientDto.county;
                clientAspx.countyCd = clientDto.countyCd;
                clientAspx.juris = clientDto.juris;
                clientAspx.lastUpdTs = clientDto.lastUpdTs;
                clientAspx.lastUpdUserId = clientDto.lastUpdUserId;
                clientAspx.OfficeId = clientDto.OfficeId;
                clientAspx.uid = clientDto.uid;
                clientAspx.ValidAddressInd = clientDto.ValidAddressInd;
                clientAspx.WorkStationId = clientDto.WorkStationId;
                clientAspx.zip = clientDto.zip;
                clientAspx.zipDelPoint = clientDto.zipDelPoint;
            }

            return clientAspx;
        }
    }
}
