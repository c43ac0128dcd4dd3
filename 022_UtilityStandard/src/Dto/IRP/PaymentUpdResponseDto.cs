/*
 * Carries the result of a payment update: identifiers, status, carrier name, an order number, the
 * amount paid, an order time held as a long, and a list of error messages. [DataMember] sits on
 * the private fields rather than the properties, so a DataContractSerializer reads and writes the
 * fields under their own names. The properties are only in-code accessors over those fields and
 * add no logic.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;


namespace Utility.Standard.Dto.IRP
{
    [DataContract]
    public class PaymentUpdResponseDto
    {
        [DataMember]
        private string uniqueID;
        [DataMember]
        private string payRefID;
        [DataMember]
        private string paymentStatus;
        [DataMember]
        private string carrierName;
        /// <summary>
        /// The serialized member name comes from this field, OrderIDLNPS, while code reads it
        /// through the LNPSOrderID property, so renaming one does not rename the other.
        /// </summary>
        [DataMember]
        private long OrderIDLNPS;
        [DataMember]
        private decimal amountPaid;
        [DataMember]
        private long orderDateTime;
        /// <summary>
        /// Nothing here creates this list, so ErrorMessage stays null until a caller assigns one or
        /// deserialized data supplies it.
        /// </summary>
        [DataMember]
        private List<string> errorMessage;

        public string UniqueID
        {
            get
            {
                return uniqueID;
            }
            set
            {
                uniqueID = value;
            }
        }

        public string PayRefID
        {
            get
            {
                return payRefID;
            }
            set
            {
                payRefID = value;
            }
        }

        public string PaymentStatus
        {
            get
            {
                return paymentStatus;
            }
            set
            {
                paymentStatus = value;
            }
        }

        public string CarrierName
        {
            get
            {
                return carrierName;
            }
            set
            {
                carrierName = value;
            }
        }

        public long LNPSOrderID
        {
            get
            {
                return OrderIDLNPS;
            }
            set
            {
                OrderIDLNPS = value;
            }
        }

        public decimal AmountPaid
        {
            get
            {
                return amountPaid;
            }
            set
            {
                amountPaid = value;
            }
        }

        public long OrderDateTime
        {
            get
            {
                return orderDateTime;
            }
            set
            {
                orderDateTime = value;
            }
        }

        public List<string> ErrorMessage
        {
            get
            {
                return errorMessage;
            }
            set
            {
                errorMessage = value;
            }
        }
    }
}
