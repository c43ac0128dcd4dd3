/*
 * Holds customer lookup criteria: CustomerNo, TinOrSSN and USDOT as ints, and LegalName and
 * DbaName as strings, each behind a plain property.
 */
namespace Utility.Standard.Dto.UIC
{
    public class getCMCSCustomerRequest
    {
        /// <summary>
        /// The int criteria read as 0 when never set, so a zero cannot be told apart from a
        /// criterion that was left out.
        /// </summary>
        private int customerNo;

        public int CustomerNo
        {
            get
            {
                return customerNo;
            }

            set
            {
                customerNo = value;
            }
        }

        /// <summary>
        /// TinOrSSN is an int, so a number written with leading zeros loses them when it is stored
        /// here.
        /// </summary>
        private int tinOrSSN;

        public int TinOrSSN
        {
            get
            {
                return tinOrSSN;
            }

            set
            {
                tinOrSSN = value;
            }
        }

        private int usdot;

        public int USDOT
        {
            get
            {
                return usdot;
            }

            set
            {
                usdot = value;
            }
        }

        /// <summary>
        /// The name criteria stay null when unset.
        /// </summary>
        private string legalName;

        public string LegalName
        {
            get
            {
                return legalName;
            }

            set
            {
                legalName = value;
            }
        }

        private string dbaName;

        public string DbaName
        {
            get
            {
                return dbaName;
            }

            set
            {
                dbaName = value;
            }
        }
    }
}
