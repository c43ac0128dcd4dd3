/*
 * Holds one address as a mutable data object: two address lines, type, city, county, country,
 * Juris, zip fields and their codes, plus the integer Uid and Can and the id of the last updating
 * user. Every property only reads or writes its backing field, with no checks, so strings start
 * null and the two ints start at zero until a caller sets them. InsertCustomerRequest holds two of
 * these, one as PhyAddress and one as MaillingAddress.
 */
namespace PermitGenUtil.CommonCustomer.insertCustomer
{
    public class AddressDto
    {
        private int uid;
        private int can;
        private string addrlineOne;
        private string addrlineTwo;
        private string addrType;
        private string city;
        private string country;
        private string juris;
        private string lastUpdUserId;
        private string zip;
        private string zipDelPoint;
        private string cityCd;
        private string county;
        private string countyCd;
        private string appTypeInd;

        public int Uid {
            get { return uid; }
            set { uid = value; }
        }

        public int Can {
            get { return can; }
            set { can = value; }
        }

        public string AddrLineOne {
            get { return addrlineOne; }
            set { addrlineOne = value; }
        }

        /// <summary>
        /// The property is cased AddrlineTwo while line one is AddrLineOne, so code that matches
        /// members by exact name must use these spellings.
        /// </summary>
        public string AddrlineTwo {
            get { return addrlineTwo; }
            set { addrlineTwo = value; }
        }

        public string AddrType {
            get { return addrType; }
            set { addrType = value; }
        }

        public string City {
            get { return city; }
            set { city = value; }
        }

        public string Country {
            get { return country; }
            set { country = value; }
        }

        public string Juris {
            get { return juris; }
            set { juris = value; }
        }

        public string LastUpdUserId {
            get { return lastUpdUserId; }
            set { lastUpdUserId = value; }
        }

        public string Zip {
            get { return zip; }
            set { zip = value; }
        }

        public string ZipDelPoint {
            get { return zipDelPoint; }
            set { zipDelPoint = value; }
        }

        public string CityCd {
            get { return cityCd; }
            set { cityCd = value; }
        }

        public string County {
            get { return county; }
            set { county = value; }
        }

        public string CountyCd {
            get { return countyCd; }
            set { countyCd = value; }
        }

        public string AppTypeInd {
            get { return appTypeInd; }
            set { appTypeInd = value; }
        }

        /// <summary>
        /// Leaves every field at its default, so a new instance has null strings and zero ints.
        /// </summary>
        public AddressDto()
        {
           
        }
    }
}
