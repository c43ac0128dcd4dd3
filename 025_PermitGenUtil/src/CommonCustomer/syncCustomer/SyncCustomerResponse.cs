/*
 * Response to a customer sync, adding an int SeqNo and a Success string to the inherited status
 * code and description.
 */
namespace PermitGenUtil.CommonCustomer.syncCustomer
{
    public class SyncCustomerResponse : AbstractBaseResponse
    {
        private int seqNo;
        private string success;

        public int SeqNo {
            get { return seqNo; }
            set { seqNo = value; }
        }

        public string Success {
            get { return success; }
            set { success = value; }
        }
    }
}
