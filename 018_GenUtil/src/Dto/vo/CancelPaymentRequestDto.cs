/*
 * Holds the session, transaction, user, workstation, office, invoice and cart values sent to
 * cancel a payment. Each public property sits over one private field and carries a DataMember
 * attribute. The class has no logic of its own: its properties only read or write their fields.
 */
using System.Runtime.Serialization;

namespace GenUtil.Dto.vo
{
    public class CancelPaymentRequestDto
    {
        /// <summary>
        /// Numeric identifiers start at 0 until set, so a 0 cannot be told apart from a value that
        /// was never assigned.
        /// </summary>
        private int sessionId;
        private int srvcTransId;
        /// <summary>
        /// String fields start null, and no property trims, checks or gives them a default.
        /// </summary>
        private string userId;
        private string workStationId;
        private int invoiceNbr;
        private string userLanguagePref;
        private string ipaddress;
        private string mainFrameUserId;
        private string officeId;
        /// <summary>
        /// Like the other identifiers, CartId is a plain int with no range check, so negative
        /// values pass through unchanged.
        /// </summary>
        private int cartId;
        /// <summary>
        /// Defaults to false, and the class attaches no behavior to either value.
        /// </summary>
        private bool isNotCartCleanUp;
        private string programGrp;

        /// <summary>
        /// Every property here follows this pattern: the getter returns the backing field and the
        /// setter overwrites it, with no validation or change notification.
        /// </summary>
        [DataMember]
        public int SessionId
        {
            get
            {
                return this.sessionId;
            }
            set
            {
                this.sessionId = value;
            }
        }

        [DataMember]
        public int SrvcTransId
        {
            get
            {
                return this.srvcTransId;
            }
            set
            {
                this.srvcTransId = value;
            }
        }

        [DataMember]
        public string UserId
        {
            get
            {
                return this.userId;
            }
            set
            {
                this.userId = value;
            }
        }

        [DataMember]
        public string WorkStationId
        {
            get
            {
                return this.workStationId;
            }
            set
            {
                this.workStationId = value;
            }
        }

        [DataMember]
        public int InvoiceNbr
        {
            get
            {
                return this.invoiceNbr;
            }
            set
            {
                this.invoiceNbr = value;
            }
        }

        [DataMember]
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

        [DataMember]
        public string Ipaddress
        {
            get
            {
                return this.ipaddress;
            }
            set
            {
                this.ipaddress = value;
            }
        }

        [DataMember]
        public string MainFrameUserId
        {
            get
            {
                return this.mainFrameUserId;
            }
            set
            {
                this.mainFrameUserId = value;
            }
        }

        [DataMember]
        public string OfficeId
        {
            get
            {
                return this.officeId;
            }
            set
            {
                this.officeId = value;
            }
        }

        [DataMember]
        public int CartId
        {
            get
            {
                return this.cartId;
            }
            set
            {
                this.cartId = value;
            }
        }

        [DataMember]
        public bool IsNotCartCleanUp
        {
            get
            {
                return this.isNotCartCleanUp;
            }
            set
            {
                this.isNotCartCleanUp = value;
            }
        }

        [DataMember]
        public string ProgramGrp
        {
            get
            {
                return this.programGrp;
            }
            set
            {
                this.programGrp = value;
            }
        }
    }
}
