/*
 * Result of posting a payment activity: a status code and description, a Success string, an error
 * message and a FinalPath string. It declares its own status members instead of deriving from
 * AbstractBaseResponse, and names them ExecStatusCode and ExecStatusDesc, not ExeStatusCode and
 * ExeStatusDesc.
 */
namespace PermitGenUtil.CommonPayment
{
    public class PostPaymentActivityResponse
    {

        private string execStatusDesc;
        private int execStatusCode;
        private string finalpath;

        private string success;
        private string errorMessage;

        public string ExecStatusDesc
        {
          get { return execStatusDesc; }
          set { execStatusDesc = value; }
        }

        public int ExecStatusCode
        {
          get { return execStatusCode; }
          set {execStatusCode = value; }
        }

        public string FinalPath
        {
          get { return finalpath; }
          set { finalpath = value; }
        }

        public string Success
        {
          get { return success; }
          set { success = value; }
        }

        public string ErrorMessage
        {
            get { return errorMessage; }
            set { errorMessage = value; }
        }

        public PostPaymentActivityResponse()
        {
    
        }
    }
}
