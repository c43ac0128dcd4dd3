/*
 * Holds four plain values for one permit application: an account number, an application number, a
 * permit name and a contact name. Each property reads and writes its own backing field with no
 * checks, so nulls and zeros pass through unchanged.
 */
namespace PermitServiceLayer.MobApp
{
    public class ApplicationData
    {
        private int accountNbr;

        public int AccountNbr
        {
            get { return accountNbr; }
            set { accountNbr = value; }
        }

        private int applicationNbr;

        public int ApplicationNbr
        {
            get { return applicationNbr; }
            set { applicationNbr = value; }
        }

        private string permitName;

        public string PermitName
        {
            get { return permitName; }
            set { permitName = value; }
        }

        private string contactName;

        public string ContactName
        {
            get { return contactName; }
            set { contactName = value; }
        }
    }
}
