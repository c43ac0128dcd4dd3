/*
 * Response to a customer insert, adding a Success string to the inherited status code and
 * description.
 */
namespace PermitGenUtil.CommonCustomer.insertCustomer
{
    public class InsertCustomerResponse : AbstractBaseResponse
    {
        private string success;

        public string Success {
            get { return success; }
            set { success = value; }
        }

        public InsertCustomerResponse()
        {
          
        }
    }
}
