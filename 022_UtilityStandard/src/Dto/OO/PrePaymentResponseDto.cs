/*
 * Carries the values of a prepayment response: a payment reference, an account id, three amounts,
 * an application type, a deposit type, an errors object and a user id. Every value is a private
 * field exposed both as a C# property and as a get/set method pair, so either style reads and
 * writes the same data. Nothing is validated or computed, and values go in and come out unchanged.
 */
using System;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.OO
{
    /// <summary>
    /// Because the class is [Serializable], the object can only go through runtime serialization if
    /// the AppErrors value it holds is serializable too.
    /// </summary>
    [Serializable]
    public class PrePaymentResponseDto
    {
        private String paymentRefId;
        public String PaymentRefId { get => paymentRefId; set => paymentRefId = value; }
        public String getPaymentRefId()
        {
            return this.paymentRefId;
        }

        public void setPaymentRefId(String value)
        {
            this.paymentRefId = value;
        }

        private String canId;
        public String CanId { get => canId; set => canId = value; }
        public String getCanId()
        {
            return this.canId;
        }

        public void setCanId(String value)
        {
            this.canId = value;
        }

        /// <summary>
        /// The amounts are kept as text, and no parsing or arithmetic happens here, so their format
        /// is whatever the caller stores.
        /// </summary>
        private String totalDue;
        public String TotalDue { get => totalDue; set => totalDue = value; }
        public String getTotalDue()
        {
            return this.totalDue;
        }

        public void setTotalDue(String value)
        {
            this.totalDue = value;
        }

        private String clientCredit;
        public String ClientCredit { get => clientCredit; set => clientCredit = value; }
        public String getClientCredit()
        {
            return this.clientCredit;
        }

        public void setClientCredit(String value)
        {
            this.clientCredit = value;
        }

        private String netAmt;
        public String NetAmt { get => netAmt; set => netAmt = value; }
        public String getNetAmt()
        {
            return this.netAmt;
        }

        public void setNetAmt(String value)
        {
            this.netAmt = value;
        }

        private String appType;
        public String AppType { get => appType; set => appType = value; }
        public String getAppType()
        {
            return this.appType;
        }

        public void setAppType(String value)
        {
            this.appType = value;
        }

        private String depositType;
        public String DepositType { get => depositType; set => depositType = value; }
        public String getDepositType()
        {
            return this.depositType;
        }

        public void setDepositType(String value)
        {
            this.depositType = value;
        }

        private AppErrors irpErrors;
        public AppErrors IrpErrors { get => irpErrors; set => irpErrors = value; }

        public AppErrors getIrpErrors()
        {
            return this.irpErrors;
        }

        public void setIrpErrors(AppErrors errors)
        {
            this.irpErrors = errors;
        }

        private String userId;
        public String UserId { get => userId; set => userId = value; }
        public String getUserId()
        {
            return this.userId;
        }

        public void setUserId(String value)
        {
            this.userId = value;
        }

        /// <summary>
        /// Leaves every field at its default until the setters or properties fill it.
        /// </summary>
        public PrePaymentResponseDto()
        { }
    }
}
