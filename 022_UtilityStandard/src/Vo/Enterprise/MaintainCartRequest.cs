/*
 * Request body for a cart maintenance call, built on AbstractBaseRequest and serializable both by
 * Newtonsoft.Json and by a data-contract serializer. Each JsonProperty name is the JSON key and
 * can differ from the C# name: Can travels as appCan, SessionNbr as appSessionNbr, InvoiceNbr as
 * appInvoiceNbr and MvSrvcTransFeeDtos as srvcTransFeeDtos. The DataMember attributes give no
 * Name, so a data-contract serializer uses the C# names instead. All members are auto-properties
 * that start at their type defaults.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;

namespace Utility.Standard.Vo.Enterprise
{
    [DataContract]
    public class MaintainCartRequest : AbstractBaseRequest
    {
        /// <summary>
        /// Renaming the C# property leaves JSON unchanged, but changing this JsonProperty string
        /// changes the key clients must send.
        /// </summary>
        [JsonProperty("appCan")]
        [DataMember]
        public int Can
        {
            get;
            set;
        }

        /// <summary>
        /// Unlike most keys here, this one is PascalCase and equals the C# name; Newtonsoft writes
        /// this exact casing and by default matches keys case-insensitively on read.
        /// </summary>
        [JsonProperty("SrvcProviderCan")]
        [DataMember]
        public int SrvcProviderCan
        {
            get;
            set;
        }

        [JsonProperty("appSessionNbr")]
        [DataMember]
        public int SessionNbr
        {
            get;
            set;
        }

        [JsonProperty("locId")]
        [DataMember]
        public string LocId
        {
            get;
            set;
        }

        [JsonProperty("workstationId")]
        [DataMember]
        public string WorkStationId
        {
            get;
            set;
        }

        [JsonProperty("appType")]
        [DataMember]
        public string AppType
        {
            get;
            set;
        }

        [JsonProperty("srvcTransType")]
        [DataMember]
        public string SrvcTransType
        {
            get;
            set;
        }

        [JsonProperty("cartStatus")]
        [DataMember]
        public string CartStatus
        {
            get;
            set;
        }

        [JsonProperty("vinOrDlNo")]
        [DataMember]
        public string VinOrDlNo
        {
            get;
            set;
        }
        [JsonProperty("plateNbr")]
        [DataMember]
        public string PlateNbr
        {
            get;
            set;
        }

        [JsonProperty("userType")]
        [DataMember]
        public string UserType
        {
            get;
            set;
        }
        [JsonProperty("appInvoiceNbr")]
        [DataMember]
        public int InvoiceNbr
        {
            get;
            set;
        }
        [JsonProperty("officeId")]
        [DataMember]
        public string OfficeId
        {
            get;
            set;
        }

        [JsonProperty("depInvId")]
        [DataMember]
        public int DepInvId
        {
            get;
            set;
        }

        /// <summary>
        /// PayAmt is a string, not a decimal, so the amount passes through unparsed in whatever
        /// format the sender used.
        /// </summary>
        [JsonProperty("payAmt")]
        [DataMember]
        public string PayAmt
        {
            get;
            set;
        }

        /// <summary>
        /// FinTransData is likewise an opaque string to this class.
        /// </summary>
        [JsonProperty("finTransData")]
        [DataMember]
        public string FinTransData
        {
            get;
            set;
        }

        [JsonProperty("function")]
        [DataMember]
        public string Function
        {
            get;
            set;
        }

        [JsonProperty("functionDesc")]
        [DataMember]
        public string FunctionDesc
        {
            get;
            set;
        }

        [JsonProperty("processUserId")]
        [DataMember]
        public string ProcessUserId
        {
            get;
            set;
        }

        /// <summary>
        /// Null unless set; no constructor creates an empty list.
        /// </summary>
        [JsonProperty("srvcTransFeeDtos")]
        [DataMember]
        public List<MvSrvcTransFeeDto> MvSrvcTransFeeDtos
        {
            get;
            set;
        }

    }
}
