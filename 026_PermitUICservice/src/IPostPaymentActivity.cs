/*
 * Declares a WCF contract for post-payment work: reading a bad-check date by account, running the
 * post-payment step and reading a program area by invoice.
 */
using System;
using System.ServiceModel;
using GenUtil.Dto.vo;

namespace PermitUIC.service
{
    [ServiceContract]
    public interface IPostPaymentActivity
    {
        [OperationContract]
        DateTime getBadCheckDateByAccountNo(int accountNo);

        [OperationContract]
        PostPaymentActivityResponse doPostPayment(PostpaymentActivityRequest request);
        [OperationContract]
        string getProgAreabyInv(int invoiceId);
    }
}
