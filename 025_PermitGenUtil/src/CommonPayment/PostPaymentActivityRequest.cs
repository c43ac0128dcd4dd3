/*
 * Carries the data for posting one payment activity as plain settable properties. Unlike the
 * customer requests it does not derive from AbstractBaseRequest, so it declares its own UserId and
 * Password. SessionId and CartId are ints defaulting to zero, and every other member is a string
 * defaulting to null.
 */
namespace PermitGenUtil.CommonPayment
{
    public class PostPaymentActivityRequest
    {
        private string userId;
        private string password;
        /// <summary>
        /// The underscore in From_Application is part of the property name, so code matching
        /// members by name must keep it.
        /// </summary>
        private string from_Application;
        private int sessionId;
        /// <summary>
        /// ProcessUserId is a field separate from UserId; nothing here links the two.
        /// </summary>
        private string processUserId;
        private string applicationType;
        private string programArea;
        private string workStationId;
        private string locationId;
        private int cartId;
        private string delType;
        private string delDetail;
        /// <summary>
        /// PaymentDate is kept as text, so its format is whatever the caller supplies; nothing here
        /// parses or checks it.
        /// </summary>
        private string paymentDate;

        public string UserId
        {
            get { return userId; }
            set { userId = value; }
        }

        public string Password
        {
            get { return password; }
            set { password = value; }
        }

        public string From_Application
        {
            get { return from_Application; }
            set { from_Application = value; }
        }

        public int SessionId
        {
            get { return sessionId; }
            set { sessionId = value; }
        }

        public string ProcessUserId
        {
            get { return processUserId; }
            set { processUserId = value; }
        }

        public string ApplicationType
        {
            get { return applicationType; }
            set { applicationType = value; }
        }

        public string ProgramArea
        {
            get { return programArea; }
            set { programArea = value; }
        }

        public string WorkStationId
        {
            get { return workStationId; }
            set { workStationId = value; }
        }

        public string LocationId
        {
            get { return locationId; }
            set { locationId = value; }
        }

        public int CartId
        {
            get { return cartId; }
            set { cartId = value; }
        }

        public string DelType
        {
            get { return delType; }
            set { delType = value; }
        }

        public string DelDetail
        {
            get { return delDetail; }
            set { delDetail = value; }
        }

        public string PaymentDate
        {
            get { return paymentDate; }
            set { paymentDate = value; }
        }

        public PostPaymentActivityRequest()
        {
    
        }
    }
}
