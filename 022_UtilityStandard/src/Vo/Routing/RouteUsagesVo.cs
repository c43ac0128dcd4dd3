/*
 * A serializable record linking one permit to its route. The permit is identified by account
 * number, PermitCcyy, PermitMm, sequence and supplement numbers, permit code and permit number.
 * The route side holds a route uid, its previous route uid and a route sequence number. Every
 * property is a DataMember, so all of them take part in data-contract serialization.
 */
using System;
using System.Runtime.Serialization;

namespace Utility.Standard.Vo.Routing
{
    [Serializable]
    [DataContract]
    public class RouteUsagesVo
    {
        #region Public Properties

        [DataMember]
        public int AccountNo { get; set; }

        [DataMember]
        public short PermitCcyy { get; set; }

        [DataMember]
        public short PermitMm { get; set; }

        [DataMember]
        public short SeqNo { get; set; }

        [DataMember]
        public short SuppNo { get; set; }

        [DataMember]
        public string PermitCd { get; set; }

        [DataMember]
        public string PermitNo { get; set; }

        [DataMember]
        public string EffDate { get; set; }

        [DataMember]
        public string ExpDate { get; set; }

        [DataMember]
        public string PermitStatus { get; set; }

        [DataMember]
        public string SuppTypeInd { get; set; }

        [DataMember]
        public int RouteUid { get; set; }

        [DataMember]
        public int PreviousRouteUid { get; set; }

        [DataMember]
        public int RouteSeqNo { get; set; }


        #endregion
    }
}
