/*
 * Holds the details of one card transaction as fourteen strings, each behind a get/set property
 * that stores and returns the value unchanged, with no parsing, trimming or validation. Every
 * field starts null until set.
 */
namespace Utility.Standard.Dto.UIC.LCS
{
    public class LcsCreditCardDto
    {
        /// <summary>
        /// Kept as a string, so any formatting is left to the code that fills or reads it.
        /// </summary>
        private string cardNumber;
        private string cardType;
        private string tranCode;
        private string approvalCode;
        private string programCode;
        private string orderNumber;
        private string referenceNumber;
        private string terminalId;
        /// <summary>
        /// Date and time are separate strings, and no format is enforced here, so callers must
        /// agree on one format when setting and comparing them.
        /// </summary>
        private string tranDate;
        private string tranTime;
        /// <summary>
        /// Amount is text, not a number: a caller doing arithmetic has to parse it, and a null or
        /// malformed value fails that parse, not this setter.
        /// </summary>
        private string amount;
        private string mpgCardType;
        private string traceNumber;
        /// <summary>
        /// Currency sits alongside Amount, but nothing here ties the two together or checks the
        /// code.
        /// </summary>
        private string currency;

        public string CardNumber
        {
            get
            {
                return cardNumber;
            }
            set
            {
                cardNumber = value;
            }
        }
        public string CardType
        {
            get
            {
                return cardType;
            }
            set
            {
                cardType = value;
            }
        }
        public string TranCode
        {
            get
            {
                return tranCode;
            }
            set
            {
                tranCode = value;
            }
        }
        public string ApprovalCode
        {
            get
            {
                return approvalCode;
            }
            set
            {
                approvalCode = value;
            }
        }
        public string ProgramCode
        {
            get
            {
                return programCode;
            }
            set
            {
                programCode = value;
            }
        }
        public string OrderNumber
        {
            get
            {
                return orderNumber;
            }
            set
            {
                orderNumber = value;
            }
        }
        public string ReferenceNumber
        {
            get
            {
                return referenceNumber;
            }
            set
            {
                referenceNumber = value;
            }
        }
        public string TerminalId
        {
            get
            {
                return terminalId;
            }
            set
            {
                terminalId = value;
            }
        }
        public string TranDate
        {
            get
            {
                return tranDate;
            }
            set
            {
                tranDate = value;
            }
        }
        public string TranTime
        {
            get
            {
                return tranTime;
            }
            set
            {
                tranTime = value;
            }
        }
        public string Amount
        {
            get
            {
                return amount;
            }
            set
            {
                amount = value;
            }
        }
        /// <summary>
        /// Held apart from CardType, and the two are set independently; the property capitalises
        /// the name as MPGCardType while the field is mpgCardType.
        /// </summary>
        public string MPGCardType
        {
            get
            {
                return mpgCardType;
            }
            set
            {
                mpgCardType = value;
            }
        }
        public string TraceNumber
        {
            get
            {
                return traceNumber;
            }
            set
            {
                traceNumber = value;
            }
        }
        public string Currency
        {
            get
            {
                return currency;
            }
            set
            {
                currency = value;
            }
        }
    }
}
