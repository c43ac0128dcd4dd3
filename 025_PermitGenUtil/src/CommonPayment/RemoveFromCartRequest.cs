/*
 * Request to remove from a cart, carrying only an int SessionId that defaults to zero.
 */
namespace PermitGenUtil.CommonPayment
{
    public class RemoveFromCartRequest
    {
        private int sessionId;

        public int SessionId {
            get { return sessionId; }
            set { sessionId = value; }
        }

        public RemoveFromCartRequest()
        {
           
        }
    }
}
