/*
 * Request for a customer sync, adding one int SeqNo to the inherited UserId and Password.
 */
namespace PermitGenUtil.CommonCustomer.syncCustomer
{
    public class SyncCutomerRequest : AbstractBaseRequest
    {
        private int seqNo;

        public int SeqNo {
            get { return seqNo; }
            set { seqNo = value; }
        }

        public SyncCutomerRequest()
        {
           
        }

    }
}
