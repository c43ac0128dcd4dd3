/*
 * Base for request objects, giving each derived request a UserId and Password stored as plain
 * get/set string properties.
 */
namespace PermitGenUtil.CommonCustomer
{
    public abstract class AbstractBaseRequest
    {
        private string userId;
        private string password;
        public string UserId {
            get { return userId; }
            set { userId = value; }
        }

        public string Password {
            get { return password; }
            set { password = value; }
        }
    }
}
