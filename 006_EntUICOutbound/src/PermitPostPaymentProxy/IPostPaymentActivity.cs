using System;
using PermitPostPaymentProxy;
using System.ServiceModel;
using System.Threading.Tasks;
using System.CodeDom.Compiler;

namespace PermitPostPaymentProxy
{
    [ServiceContract(ConfigurationName = "IPostPaymentActivity")]
    [GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.2")]
    public interface IPostPaymentActivity
    {
        [OperationContract(Action = "http://tempuri.org/IPostPaymentActivity/getBadCheckDateByAccountNo", ReplyAction = "http://tempuri.org/IPostPaymentActivity/getBadCheckDateByAccountNoResponse")]
        System.Threading.Tasks.Task<System.DateTime> getBadCheckDateByAccountNoAsync(int accountNo);
        
        // CODEGEN: Generating message contract since the operation doPostPayment is neither RPC nor document wrapped.
        [OperationContract(Action = "http://tempuri.org/IPostPaymentActivity/doPostPayment", ReplyAction = "http://tempuri.org/IPostPaymentActivity/doPostPaymentResponse")]
        System.Threading.Tasks.Task<PermitPostPaymentProxy.PostPaymentActivityResponse> doPostPaymentAsync(PermitPostPaymentProxy.PostpaymentActivityRequest request);

        [OperationContract(Action = "http://tempuri.org/IPostPaymentActivity/getProgAreabyInv", ReplyAction = "http://tempuri.org/IPostPaymentActivity/getProgAreabyInvResponse")]
        System.Threading.Tasks.Task<string> getProgAreabyInvAsync(int invoiceId);
    }
}
