/*
 * Carries the details of one card transaction as a plain set of string fields, each exposed
 * through a get/set property that reads and writes its backing field with no checks or conversion.
 * Amount, TranDate and TranTime are held as text too, so any number or date parsing, formatting or
 * validation is left to the code that fills or reads the object.
 */
namespace GenUtil.Dto.LCS
{
    public class LcsCreditCardDto
    {
        #region Member Variables

        private string cardNumber;

        private string cardType;

        private string tranCode;

        private string approvalCode;

        private string programCode;

        private string orderNumber;

        private string referenceNumber;

        private string terminalId ;

        private string tranDate;

        private string tranTime;

        /// <summary>
        /// Kept as a string, so a value such as "12.50" is stored exactly as given and no rounding,
        /// currency or sign rule is applied here.
        /// </summary>
        private string amount;

        /// <summary>
        /// MPGCardType reads and writes this field, which is separate from cardType, so setting one
        /// leaves the other unchanged.
        /// </summary>
        private string mpgCardType;

        private string traceNumber;

        #endregion

        #region Member Variables Get and Set
        public string TraceNumber
        {
            get { return traceNumber; }
            set { traceNumber = value; }
        }

        public string MPGCardType
        {
            get { return mpgCardType; }
            set { mpgCardType = value; }
        }

        public string Amount
        {
            get { return amount; }
            set { amount = value; }
        }

        public string TranTime
        {
            get { return tranTime; }
            set { tranTime = value; }
        }

        public string TranDate
        {
            get { return tranDate; }
            set { tranDate = value; }
        }

        public string TerminalId
        {
            get { return terminalId; }
            set { terminalId = value; }
        }

        public string ReferenceNumber
        {
            get { return referenceNumber; }
            set { referenceNumber = value; }
        }

        public string OrderNumber
        {
            get { return orderNumber; }
            set { orderNumber = value; }
        }

        public string ProgramCode
        {
            get { return programCode; }
            set { programCode = value; }
        }

        public string ApprovalCode
        {
            get { return approvalCode; }
            set { approvalCode = value; }
        }

        public string TranCode
        {
            get { return tranCode; }
            set { tranCode = value; }
        }

        public string CardType
        {
            get { return cardType; }
            set { cardType = value; }
        }

        /// <summary>
        /// Returned exactly as set, with no formatting applied.
        /// </summary>
        public string CardNumber
        {
            get { return cardNumber; }
            set { cardNumber = value; }
        }

        #endregion
    }
}
