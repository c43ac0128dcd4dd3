/*
 * Passes route and permit identifiers between caller and routing service, with a success flag,
 * session and transaction numbers, a user id and an office id. All properties are DataContract
 * members except UserLanguagePref, which therefore never crosses a DataContract boundary.
 */
using System;
using System.Runtime.Serialization;


namespace GenUtil.Dto.Routing.VO
{
    [Serializable()]
	[DataContractAttribute()]
    public class RouteRequestResponseVO
    {
        
		private int routeUid;
        private int routeSeqNbr;
        private bool isSucceed;
        /// <summary>
        /// Only this field has an initializer, so a new instance reports an empty language
        /// preference rather than null.
        /// </summary>
        private string userLanguagePref = string.Empty;
		private int permitAccountNo;
		private string permitCd;
        private Int16 permitCcYy;
        private Int16 permitMm;
		private int permitSupSeqNo;
        private Int16 supplementNbr;
		private int permitSeqNbr;
		private int sessionNo;
		private int transId;
		private string userId;
		private string officeId;
		
        [DataMemberAttribute]
        public int RouteUid
        {
            get{ return routeUid;}
			set{ routeUid = value;}
        }
        [DataMemberAttribute]
        public int RouteSeqNbr
        {
            get{ return routeSeqNbr;}
			set{ routeSeqNbr = value;}
        }
        /// <summary>
        /// Defaults to false, so a response left unset reads as not succeeded.
        /// </summary>
        [DataMemberAttribute]
        public bool IsSucceed
        {
            get{ return isSucceed;}
			set{ isSucceed = value;}
        }
        [DataMemberAttribute]
        public int PermitAccountNo
        {
            get{ return permitAccountNo;}
			set{ permitAccountNo = value;}
        }
        [DataMemberAttribute]
        public string PermitCd
        {
            get{ return permitCd;}
			set{ permitCd = value;}
        }
        [DataMemberAttribute]
        public Int16 PermitCcYy
        {
            get{ return permitCcYy;}
			set{ permitCcYy = value;}
        }
        [DataMemberAttribute]
        public Int16 PermitMm
        {
            get{ return permitMm;}
			set{ permitMm = value;}
        }
        [DataMemberAttribute]
        public int PermitSupSeqNo
        {
            get{ return permitSupSeqNo;}
			set{ permitSupSeqNo = value;}
        }
        [DataMemberAttribute]
        public Int16 SupplementNbr
        {
            get{ return supplementNbr;}
			set{ supplementNbr = value;}
        }
        [DataMemberAttribute]
        public int PermitSeqNbr
        {
            get{ return permitSeqNbr;}
			set{ permitSeqNbr = value;}
        }


        /// <summary>
        /// Has no DataMember attribute, so it is not serialized; an instance created by
        /// DataContract deserialization skips the initializer and holds null here.
        /// </summary>
        public string UserLanguagePref
        {
            get { return userLanguagePref; }
            set { userLanguagePref = value; }
        }


        [DataMemberAttribute]
        public int SessionNo
		{
			get { return sessionNo;}
			set { sessionNo=value;}
		}
        /// <summary>
        /// Serialized as TransectionId, spelled as it stands, and stored in transId; renaming the
        /// property changes the contract name.
        /// </summary>
        [DataMemberAttribute]
        public int TransectionId
		{
			get { return transId;}
			set { transId=value;}
		}
        [DataMemberAttribute]
		public string UserId
		{
			get { return userId;}
			set { userId=value;}
		}
        [DataMemberAttribute]
        public string OfficeId
		{
			get { return officeId;}
            set { officeId = value; }
        }


		

    }
}
