/*
 * Result of a remove-from-cart call: Success and ErrorMessage strings plus a status code and
 * description. It declares these itself rather than deriving from AbstractBaseResponse, and uses
 * the Exec spelling of the status property names.
 */
namespace PermitGenUtil.CommonPayment
{
    public class RemoveFromCartResponse
    {
        private string success;
        private string errorMessage;
        private int execStatusCode;
        private string execStatusDesc;

        public string Success {
            get { return success; }
            set { success = value; }
        }

        public string ErrorMessage {
            get { return errorMessage; }
            set { errorMessage = value; }
        }

        public int ExecStatusCode {
            get { return execStatusCode; }
            set { execStatusCode = value; }
        }

        public string ExecStatusDesc {
            get { return execStatusDesc; }
            set { execStatusDesc = value; }
        }

        public RemoveFromCartResponse()
        {
    
        }
    }
}
