/*
 * Carries the data for inserting one customer: the inherited UserId and Password, business and
 * contact details, two AddressDto instances and assorted status and type codes. All properties are
 * plain field wrappers with no validation, so unset strings are null, unset ints are zero and both
 * address references are null until assigned. The caller must build and assign PhyAddress and
 * MaillingAddress itself, since the constructor creates neither.
 */
namespace PermitGenUtil.CommonCustomer.insertCustomer
{
    public class InsertCustomerRequest : AbstractBaseRequest
    {
        /// <summary>
        /// Tin and Usdot are held as int, so leading zeros are lost and values above 2,147,483,647
        /// cannot be stored here.
        /// </summary>
        private int tin;
        private int usdot;

        private AddressDto phyAddress;
        private AddressDto maillingAddress;

        private string carrierType;
        private string status;
        /// <summary>
        /// This Can is separate from the Can on each AddressDto; nothing here keeps them in step,
        /// so a caller wanting them equal must set each one.
        /// </summary>
        private int can;
        private string businessName;
        private string businessType;
        private string contactName;
        private string emailAdd;
        private string phoneNo;
        private string faxNo;
        private string eFiler;
        private string cellNo;
        private string srvcProId;
        private string appType;
        /// <summary>
        /// DupCan is another int defaulting to zero, kept apart from Can.
        /// </summary>
        private int dupCan;
        private string tinType;
        /// <summary>
        /// Distinct from the inherited UserId and from each AddressDto's own LastUpdUserId.
        /// </summary>
        private string lastUpdUserId;
        private string comment;

        public int Tin {
            get { return tin; }
            set { tin = value; }
        }

        public int Usdot {
            get { return usdot; }
            set { usdot = value; }
        }

        public AddressDto PhyAddress {
            get { return phyAddress; }
            set { phyAddress = value; }
        }

        public AddressDto MaillingAddress {
            get { return maillingAddress; }
            set { maillingAddress = value; }
        }

        public string CarrierType {
            get { return carrierType; }
            set { carrierType = value; }
        }

        public string Status {
            get { return status; }
            set { status = value; }
        }

        public int Can {
            get { return can; }
            set { can = value; }
        }

        public string BusinessName {
            get { return businessName; }
            set { businessName = value; }
        }

        public string BusinessType {
            get { return businessType; }
            set { businessType = value; }
        }

        public string ContactName {
            get { return contactName; }
            set { contactName = value; }
        }

        /// <summary>
        /// The property is named Emailadd while its field is emailAdd, so code binding by property
        /// name must use Emailadd.
        /// </summary>
        public string Emailadd {
            get { return emailAdd; }
            set { emailAdd = value; }
        }

        public string PhoneNo {
            get { return phoneNo; }
            set { phoneNo = value; }
        }

        public string FaxNo {
            get { return faxNo; }
            set { faxNo = value; }
        }

        public string EFiler {
            get { return eFiler; }
            set { eFiler = value; }
        }

        public string CellNo {
            get { return cellNo; }
            set { cellNo = value; }
        }

        public string SrvcProId {
            get { return srvcProId; }
            set { srvcProId = value; }
        }

        public string AppType {
            get { return appType; }
            set { appType = value; }
        }

        public int DupCan {
            get { return dupCan; }
            set { dupCan = value; }
        }

        public string TinType {
            get { return tinType; }
            set { tinType = value; }
        }

        public string LastUpdUserId {
            get { return lastUpdUserId; }
            set { lastUpdUserId = value; }
        }

        public string Comment {
            get { return comment; }
            set { comment = value; }
        }

        public InsertCustomerRequest()
        {
            
        }
    }
}
