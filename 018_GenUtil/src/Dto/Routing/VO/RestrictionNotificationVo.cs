/*
 * Gathers what one restriction notice for a permit needs: account and permit identifiers, load,
 * route and application numbers, permit names, allowable height, length and widths, a legal name,
 * a queue id, the permit dates, and a list of RestrictionLocation entries. Every property is a
 * DataContract member backed by a plain field, with no checks in the setters.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace GenUtil.Dto.Routing.VO
{
    [Serializable()]
	[DataContractAttribute()]
    public class RestrictionNotificationVo
    {
        private int loadChartUID;
        private decimal groupWeight;
        private int accountUID;
        private int accountNbr;
        private string permitNumber;
        private string permitcode;
        private short permityear;
        private short permitMm;
        private int supseqnbr;
        private short suppNbr;
        private int loadUid;
        private int routeUid;
        private int applicationNbr;
        private string permitName;
        private string permitNameF;
        private decimal allowableHeight;
        private decimal allowableLength;
        private decimal allowableWidthTwoLane;
        private decimal allowableWidthMultiLane;
        private string legalName;
        private string supTYPEIndicator;
        private int queueId;
        private DateTime permitStartDate;
        private DateTime permitEndDate;
        /// <summary>
        /// Starts as an empty list for instances built with new, but DataContract deserialization
        /// does not run field initializers, so a message without RestrictionLocations yields null
        /// here.
        /// </summary>
        private List<RestrictionLocation> restrictionLocations = new List<RestrictionLocation>();

        [DataMemberAttribute]
        public int LoadChartUID
        {
            get { return loadChartUID; }
            set { loadChartUID = value; }
        }
        [DataMemberAttribute]
        public decimal GroupWeight
        {
            get { return groupWeight; }
            set { groupWeight = value; }
        }
        [DataMemberAttribute]
        public int AccountUID
        {
            get { return accountUID; }
            set { accountUID = value; }
        }
        [DataMemberAttribute]
        public int AccountNbr
        {
            get { return accountNbr; }
            set { accountNbr = value; }
        }
        [DataMemberAttribute]
        public string PermitNumber
        {
            get { return permitNumber; }
            set { permitNumber = value; }
        }
        [DataMemberAttribute]
        public string PermitCode
        {
            get { return permitcode; }
            set { permitcode = value; }
        }
        /// <summary>
        /// PermitYear, PermitMm and SuppNbr are Int16 and hold only -32768 to 32767; assigning an
        /// int needs an explicit cast, which wraps out-of-range values unless run in a checked
        /// context, where it throws.
        /// </summary>
        [DataMemberAttribute]
        public Int16 PermitYear
        {
            get { return permityear; }
            set { permityear = value; }
        }
        [DataMemberAttribute]
        public Int16 PermitMm
        {
            get { return permitMm; }
            set { permitMm = value; }
        }
        /// <summary>
        /// The serialized name is SupplimentSeqNbr, spelled as it stands, and the value is stored
        /// in supseqnbr; renaming the property changes the contract.
        /// </summary>
        [DataMemberAttribute]
        public int SupplimentSeqNbr
        {
            get { return supseqnbr; }
            set { supseqnbr = value; }
        }
        [DataMemberAttribute]
        public Int16 SuppNbr
        {
            get { return suppNbr; }
            set { suppNbr = value; }
        }
        [DataMemberAttribute]
        public int LoadUid
        {
            get { return loadUid; }
            set { loadUid = value; }
        }
        [DataMemberAttribute]
        public int RouteUid
        {
            get { return routeUid; }
            set { routeUid = value; }
        }
        [DataMemberAttribute]
        public int ApplicationNbr
        {
            get { return applicationNbr; }
            set { applicationNbr = value; }
        }
        [DataMemberAttribute]
        public string PermitName
        {
            get { return permitName; }
            set { permitName = value; }
        }
        [DataMemberAttribute]
        public string PermitNameF
        {
            get { return permitNameF; }
            set { permitNameF = value; }
        }
        /// <summary>
        /// Unset allowable values stay at 0, which looks the same on the wire as a real zero limit.
        /// </summary>
        [DataMemberAttribute]
        public decimal AllowableHeight
        {
            get { return allowableHeight; }
            set { allowableHeight = value; }
        }
        [DataMemberAttribute]
        public decimal AllowableLength
        {
            get { return allowableLength; }
            set { allowableLength = value; }
        }
        [DataMemberAttribute]
        public decimal AllowableWidthTwoLane
        {
            get { return allowableWidthTwoLane; }
            set { allowableWidthTwoLane = value; }
        }
        [DataMemberAttribute]
        public decimal AllowableWidthMultiLane
        {
            get { return allowableWidthMultiLane; }
            set { allowableWidthMultiLane = value; }
        }
        [DataMemberAttribute]
        public string LegalName
        {
            get { return legalName; }
            set { legalName = value; }
        }
        [DataMemberAttribute]
        public string SupTYPEIndicator
        {
            get { return supTYPEIndicator; }
            set { supTYPEIndicator = value; }
        }
        [DataMemberAttribute]
        public int QueueId
        {
            get { return queueId; }
            set { queueId = value; }
        }
        /// <summary>
        /// The two dates default to DateTime.MinValue when unset, and nothing here relates one to
        /// the other.
        /// </summary>
        [DataMemberAttribute]
        public DateTime PermitStartDate
        {
            get { return permitStartDate; }
            set { permitStartDate = value; }
        }
        [DataMemberAttribute]
        public DateTime PermitEndDate
        {
            get { return permitEndDate; }
            set { permitEndDate = value; }
        }
        
        /// <summary>
        /// The getter hands out the stored list itself, so adding to it changes this object, and
        /// the setter accepts any list, null included.
        /// </summary>
        [DataMemberAttribute]
        public List<RestrictionLocation> RestrictionLocations
        {
            get { return restrictionLocations; }
            set { restrictionLocations = value; }
        }




        public RestrictionNotificationVo() { }
    }
}
