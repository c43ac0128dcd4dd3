using System;
using System.Runtime.Serialization;

namespace Utility.Standard.Vo.Routing
{
    [DataContract]
    [Serializable()]
    public class RouteRequestResponseVO
    {
        #region Variablesr

        /// <summary>
        /// Fields without an access modifier are private. Only the properties below form the
        /// DataContract.
        /// </summary>
        int routeUid;
        int routeSeqNbr;
        /// <summary>
        /// Defaults to false, so a response whose outcome was never set reads as a failure.
        /// </summary>
        bool isSucceed;

        /// <summary>
        /// Permit key fields. The names differ from other VOs (PermitCcYy here versus PermitYear
        /// elsewhere), so any mapping between them must be written out field by field.
        /// </summary>
        int permitAccountNo;
        string permitCd;
        Int16 permitCcYy;
        Int16 permitMm;
        int permitSupSeqNo;
        Int16 supplementNbr;
        /// <summary>
        /// DataContractSerializer skips field initializers. If the member is absent from the
        /// payload, this arrives null rather than empty, and the same holds for workstationID.
        /// </summary>
        string userLanguagePref = string.Empty;

        int permitSeqNo;
        int appNo;
        string workstationID = string.Empty;

        /// <summary>
        /// Session, transaction and application numbers default to 0 when unset, which cannot be
        /// told apart from a real 0.
        /// </summary>
        int sessionNo;
        /// <summary>
        /// Exposed as TransectionId. The property name, not this field name, is the DataContract
        /// member name, so correcting its spelling breaks existing payloads.
        /// </summary>
        int transId;
        string userId;
        string officeId;

        /// <summary>
        /// Exposed as Isinternal. DataContract member names are case-sensitive, so renaming it to
        /// IsInternal changes the contract.
        /// </summary>
        bool isInternal;

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets routeUid value.
        /// </summary>
        [DataMember()]
        public int RouteUid
        {
            get
            {
                return this.routeUid;
            }
            set
            {
                this.routeUid = value;
            }
        }

        /// <summary>
        /// Gets or sets routeSeqNbr value.
        /// </summary>
        [DataMember()]
        public int RouteSeqNbr
        {
            get
            {
                return this.routeSeqNbr;
            }
            set
            {
                this.routeSeqNbr = value;
            }
        }

        /// <summary>
        /// Gets or sets isSucceed value.
        /// </summary>
        [DataMember()]
        public bool IsSucceed
        {
            get
            {
                return this.isSucceed;
            }
            set
            {
                this.isSucceed = value;
            }
        }

        /// <summary>
        /// Gets or sets permitAccountNo value.
        /// </summary>
        [DataMember()]
        public int PermitAccountNo
        {
            get
            {
                return this.permitAccountNo;
            }
            set
            {
                this.permitAccountNo = value;
            }
        }

        /// <summary>
        /// Gets or sets permitCd value.
        /// </summary>
        [DataMember()]
        public string PermitCd
        {
            get
            {
                return this.permitCd;
            }
            set
            {
                this.permitCd = value;
            }
        }

        /// <summary>
        /// Gets or sets permitCcYy value.
        /// </summary>
        [DataMember()]
        public Int16 PermitCcYy
        {
            get
            {
                return this.permitCcYy;
            }
            set
            {
                this.permitCcYy = value;
            }
        }

        /// <summary>
        /// Gets or sets permitMm value.
        /// </summary>
        [DataMember()]
        public Int16 PermitMm
        {
            get
            {
                return this.permitMm;
            }
            set
            {
                this.permitMm = value;
            }
        }

        /// <summary>
        /// Gets or sets permitSupSeqNo value.
        /// </summary>
        [DataMember()]
        public int PermitSupSeqNo
        {
            get
            {
                return this.permitSupSeqNo;
            }
            set
            {
                this.permitSupSeqNo = value;
            }
        }

        /// <summary>
        /// Gets or sets supplementNbr value.
        /// </summary>
        [DataMember()]
        public Int16 SupplementNbr
        {
            get
            {
                return this.supplementNbr;
            }
            set
            {
                this.supplementNbr = value;
            }
        }
        /// <summary>
        /// Gets or sets userLanguagePref value.
        /// </summary>
        [DataMember()]
        public string UserLanguagePref
        {
            get
            {
                return this.userLanguagePref;
            }
            set
            {
                this.userLanguagePref = value;
            }
        }

        /// <summary>
        /// Gets or sets permit Seq no.
        /// </summary>
        [DataMember()]
        public int PermitSeqNo
        {
            get { return this.permitSeqNo; }
            set { this.permitSeqNo = value; }
        }

        /// <summary>
        /// Gets or sets AppNo
        /// </summary>
        [DataMember()]
        public int AppNo
        {
            get { return this.appNo; }
            set { this.appNo = value; }
        }

        /// <summary>
        /// Gets or sets WorkstationID
        /// </summary>
        [DataMember()]
        public string WorkstationID
        {
            get { return this.workstationID; }
            set { this.workstationID = value; }
        }

        /// <summary>
        /// Gets or sets SessionNo
        /// </summary>
        [DataMember()]
        public int SessionNo
        {
            get { return this.sessionNo; }
            set { this.sessionNo = value; }
        }

        /// <summary>
        /// Gets or sets Transaction id
        /// </summary>
        [DataMember()]
        public int TransectionId
        {
            get { return this.transId; }
            set { this.transId = value; }
        }

        /// <summary>
        /// Gets or sets user id
        /// </summary>
        [DataMember()]
        public string UserId
        {
            get { return this.userId; }
            set { this.userId = value; }
        }

        /// <summary>
        /// Gets or sets office id
        /// </summary>
        [DataMember()]
        public string OfficeId
        {
            get { return this.officeId; }
            set { this.officeId = value; }
        }

        /// <summary>
        /// Gets or sets IsInternal
        /// </summary>
        [DataMember()]
        public bool Isinternal
        {
            get { return this.isInternal; }
            set { this.isInternal = value; }
        }
        #endregion
    }
}
