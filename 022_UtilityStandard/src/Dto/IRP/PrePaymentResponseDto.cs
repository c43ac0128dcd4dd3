/*
 * Holds a payment reference, an account id, three amounts, an application type, an error holder
 * and a user id as a plain mutable record. All amounts are kept as strings, so the class does no
 * arithmetic or formatting and callers must parse them. Most values have both a property and a
 * get/set pair over one field; the error holder has only the method pair.
 */
using System;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.IRP
{
    /// <summary>
    /// Because of [Serializable], the runtime's binary serializer also walks the AppErrors field.
    /// That type must be serializable too for a populated instance to serialize.
    /// </summary>
    [Serializable]
    public class PrePaymentResponseDto
    {
        private string paymentRefId;
        private string canId;
        /// <summary>
        /// TotalDue, ClientCredit and NetAmt are kept as text. Nothing here checks that they are
        /// numeric or that NetAmt agrees with the other two.
        /// </summary>
        private string totalDue;
        private string clientCredit;
        private string netAmt;
        private string appType;
        private AppErrors irpErrors;
        private string userId;

        public string PaymentRefId
        {
            get { return this.paymentRefId; }
            set { this.paymentRefId = value; }
        }

        public string getPaymentRefId()
        {
            return paymentRefId;
        }

        public void setPaymentRefId(string value)
        {
            this.paymentRefId = value;
        }
        public string CanId
        {
            get { return this.canId; }
            set { this.canId = value; }
        }

        public string getCanId()
        {
            return canId;
        }

        public void setCanId(string value)
        {
            this.canId = value;
        }

        public string TotalDue
        {
            get { return this.totalDue; }
            set { this.totalDue = value; }
        }

        public string getTotalDue()
        {
            return totalDue;
        }

        public void setTotalDue(string value)
        {
            this.totalDue = value;
        }

        public string ClientCredit
        {
            get { return this.clientCredit; }
            set { this.clientCredit = value; }
        }

        public string getClientCredit()
        {
            return clientCredit;
        }

        public void setClientCredit(string value)
        {
            this.clientCredit = value;
        }
        public string NetAmt
        {
            get { return this.netAmt; }
            set { this.netAmt = value; }
        }

        public string getNetAmt()
        {
            return netAmt;
        }

        public void setNetAmt(string value)
        {
            this.netAmt = value;
        }
        public string AppType
        {
            get { return this.appType; }
            set { this.appType = value; }
        }

        public string getAppType()
        {
            return appType;
        }

        public void setAppType(string value)
        {
            this.appType = value;
        }

        /// <summary>
        /// irpErrors has no property, so binders and serializers that read only public properties
        /// will not see it. getIrpErrors and setIrpErrors are the only way to reach it.
        /// </summary>
        public AppErrors getIrpErrors()
        {
            return irpErrors;
        }

        public void setIrpErrors(AppErrors errors)
        {
            this.irpErrors = errors;
        }

        public string UserId
        {
            get { return this.userId; }
            set { this.userId = value; }
        }

        public string getUserId()
        {
            return userId;
        }

        public void setUserId(string value)
        {
            this.userId = value;
        }
    }
}
