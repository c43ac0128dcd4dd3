/*
 * Holds the values of one pre-payment response: PaymentRefId, CanId, three amount strings,
 * AppType, DepositType, an AppErrors object and a user id. Each value sits in a private field
 * exposed by a property and by a get/set method pair over that field. The class is Serializable,
 * so serializers that honour the attribute write all nine fields. That requires the AppErrors type
 * to be serializable too.
 */
using System;

namespace GenUtil.Dto.OO
{
    [Serializable]
    public class PrePaymentResponseDto
    {
        #region Data-members

        private string paymentRefId;
        /// <summary>
        /// canId is kept as text, so any leading zeros or letters in it are preserved.
        /// </summary>
        private string canId;
        /// <summary>
        /// The amounts are strings, so nothing here parses, rounds or checks them. A value such as
        /// "12.50" is stored and returned exactly as given, and any arithmetic has to parse it
        /// first.
        /// </summary>
        private string totalDue;
        private string clientCredit;
        private string netAmt;
        private string appType;
        private string depositType;
        /// <summary>
        /// irpErrors is null until set, so callers must check it before reading its members.
        /// </summary>
        private Util.AppErrors irpErrors;
        private string userId;

        #endregion Data-members

        #region Get/Set Methods
        public string PaymentRefId 
        { 
            get 
            { 
                return paymentRefId; 
            } 
            set 
            { 
                paymentRefId = value; 
            } 
        }
        
        public string getPaymentRefId()
        {
            return paymentRefId;
        }

        /// <summary>
        /// The setters return void and store their argument with no trimming or null check.
        /// </summary>
        public void  setPaymentRefId(string value)
        {
            paymentRefId = value;
        }

        public string CanId 
        { 
            get 
            { 
                return canId; 
            } 
            set 
            { 
                canId = value; 
            } 
        }

        public string getCanId()
        {
            return canId;
        }

        public void  setCanId(string value)
        {
            canId = value;
        }

        public string TotalDue
        { 
            get 
            { 
                return totalDue; 
            } 
            set 
            { 
                totalDue = value; 
            } 
        }

        public string getTotalDue()
        {
            return totalDue;
        }

        public void  setTotalDue(string value)
        {
            totalDue = value;
        }

        public string ClientCredit 
        { 
            get 
            { 
                return clientCredit; 
            } 
            set 
            { 
                clientCredit = value; 
            } 
        }

        public string getClientCredit()
        {
            return clientCredit;
        }

        public void  setClientCredit(string value)
        {
            clientCredit = value;
        }

        public string NetAmt 
        { 
            get 
            { 
                return netAmt; 
            } 
            set 
            { 
                netAmt = value; 
            } 
        }

        public string getNetAmt()
        {
            return netAmt;
        }

        public void  setNetAmt(string value)
        {
            netAmt = value;
        }

        public string AppType 
        { 
            get 
            { 
                return appType; 
            } 
            set 
            { 
                appType = value; 
            } 
        }

        public string getAppType()
        {
            return appType;
        }

        public void  setAppType(string value)
        {
            appType = value;
        }

        public string DepositType 
        { 
            get 
            { 
                return depositType; 
            } 
            set 
            { 
                depositType = value; 
            } 
        }

        public string getDepositType()
        {
            return depositType;
        }

        public void  setDepositType(string value)
        {
            depositType = value;
        }

        public Util.AppErrors IrpErrors 
        { 
            get 
            { 
                return irpErrors; 
            } 
            set 
            { 
                irpErrors = value; 
            } 
        }
        public Util.AppErrors getIrpErrors()
        {
            return irpErrors;
        }
        /// <summary>
        /// Passing null here clears any errors previously stored.
        /// </summary>
        public void  setIrpErrors(Util.AppErrors errors)
        {
            irpErrors = errors;
        }


        public string UserId
        {
            get
            {
                return userId;
            }
            set
            {
                userId = value;
            }
        }

        public string getUserId()
        {
            return userId;
        }

        public void setUserId(string value)
        {
           // this.userId is the same field the UserId property reads and writes.
           this.userId = value;
        }
        #endregion Get/Set Methods
    }
}
