/*
 * Extends FleetDto with the columns of one fleet address, so a single object can carry a fleet row
 * joined with its address. The seven added properties are plain string get/set wrappers over
 * private fields, with no parsing or validation. All inherited fleet members come from FleetDto
 * unchanged.
 */
using Utility.Standard.Dto.IRP;

namespace Utility.Standard.Vo.Enterprise
{

    public class FleetAndFleetAddrVo : FleetDto 
    {
        private string addressLine1;
        private string city;
        /// <summary>
        /// Jur is stored as a free string; no length or code check is done here.
        /// </summary>
        private string jur;
        private string zip;
        private string county;
        /// <summary>
        /// Both Ind fields are strings, not bools, so whatever indicator values the filling code
        /// uses pass through as is, and an unset one is null.
        /// </summary>
        private string addrTypInd;
        private string validAddressInd;

        public string AddressLine1
        {
            get
            {
                return this.addressLine1;
            }
            set
            {
                this.addressLine1 = value;
            }
        }

        public string City
        {
            get
            {
                return this.city;
            }
            set
            {
                this.city = value;
            }
        }

        public string Jur
        {
            get
            {
                return this.jur;
            }
            set
            {
                this.jur = value;
            }
        }

        public string Zip
        {
            get
            {
                return this.zip;
            }
            set
            {
                this.zip = value;
            }
        }

        public string County
        {
            get
            {
                return this.county;
            }
            set
            {
                this.county = value;
            }
        }

        public string AddrTypInd
        {
            get
            {
                return this.addrTypInd;
            }
            set
            {
                this.addrTypInd = value;
            }
        }

        public string ValidAddressInd
        {
            get
            {
                return this.validAddressInd;
            }
            set
            {
                this.validAddressInd = value;
            }
        }
    }
}
