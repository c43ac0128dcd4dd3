/*
 * Holds one refund transaction row: payee name and address, account and fleet numbers, amount,
 * status, the approving and updating users, and timestamps. Most values have both a property and a
 * get/set method pair over the same field, so either form reads and writes the same state.
 * DenReasonCd has only a property. The class has no serialization attributes and no conversion
 * logic.
 */
using System;

namespace Utility.Standard.Dto.Enterprise
{
    public class RefundTransSearchDto
    {
        /// <summary>
        /// String fields start as null and DateTime fields as DateTime.MinValue until assigned.
        /// Nothing in this class trims, checks or converts them.
        /// </summary>
        private String refundTransId;
        private String tin;
        /// <summary>
        /// refundAmount is a decimal that defaults to 0, so an amount that was never set looks the
        /// same as a zero refund.
        /// </summary>
        private decimal refundAmount;
        private String dbaName;
        private String addressLine1;
        private String addressLine2;
        private String zip;
        private String city;
        private String state;
        private String countryKey;
        private int can;
        private int flNbr;
        private String programTxn;
        /// <summary>
        /// RefundStsDt is read and written by getRefundStatusDt, setRefundStatusDt and the
        /// RefundStatusDt property, whose names differ from the field's name.
        /// </summary>
        private DateTime RefundStsDt;
        private string registrantName;
        private string lastUpdUserid;
        private string approvedUserid;
        /// <summary>
        /// lastUpdTs is a DateTime here, unlike the string LastUpdTs in RefundIssuedDto.
        /// </summary>
        private DateTime lastUpdTs;
        private String refundStatus;
        private String denReasonCd;// denied reason code


        /// <summary>
        /// The explicit parameterless constructor sets nothing, leaving every field at its default
        /// value.
        /// </summary>
        public RefundTransSearchDto() { }
        public string getRefundStatus()
        {
            return refundStatus;
        }

        /// <summary>
        /// Status values are free text, and this class does not restrict them to any set of values.
        /// </summary>
        public void setRefundStatus(string rStatus)
        {
            this.refundStatus = rStatus;
        }
        public string RefundStatus
        {
            get => refundStatus;
            set => refundStatus = value;
        }
        public DateTime getLastUpdTs()
        {
            return lastUpdTs;
        }
        /// <summary>
        /// setLastUpdTs stores the given value unchanged and does not stamp the current time.
        /// </summary>
        public void setLastUpdTs(DateTime ts)
        {
            this.lastUpdTs = ts;
        }
        public DateTime LastUpdTs
        {
            get => lastUpdTs;
            set => lastUpdTs = value;
        }
        public string getLastUpdUserid()
        {
            return lastUpdUserid;
        }

        public void setLastUpdUserid(string id)
        {
            this.lastUpdUserid = id;
        }
        public string LastUpdUserid
        {
            get => lastUpdUserid;
            set => lastUpdUserid = value;
        }
        public string getApprovedUserid()
        {
            return approvedUserid;
        }

        /// <summary>
        /// approvedUserid and lastUpdUserid are separate fields, so setting one never changes the
        /// other.
        /// </summary>
        public void setApprovedUserid(string uid)
        {
            this.approvedUserid = uid;
        }
        public string ApprovedUserid
        {
            get => approvedUserid;
            set => approvedUserid = value;
        }
        public string getRegistrantName()
        {
            return registrantName;
        }

        public void setRegistrantName(string rName)
        {
            this.registrantName = rName;
        }
        public string RegistrantName
        {
            get => registrantName;
            set => registrantName = value;
        }
        public DateTime getRefundStatusDt()
        {
            return RefundStsDt;
        }
        public void setRefundStatusDt(DateTime date)
        {
            this.RefundStsDt = date;
        }

        public DateTime RefundStatusDt
        {
            get => RefundStsDt;
            set => RefundStsDt = value;
        }
        public String getRefundTransId()
        {
            return refundTransId;
        }
        /// <summary>
        /// Setters like this one assign through this. because the parameter has the same name as
        /// the field; without it, the parameter would be assigned to itself.
        /// </summary>
        public void setRefundTransId(String refundTransId)
        {
            this.refundTransId = refundTransId;
        }
        public String RefundTransId
        {
            get => refundTransId;
            set => refundTransId = value;
        }
        public String getProgramTxn()
        {
            return programTxn;
        }

        public void setProgramTxn(String pTxn)
        {
            this.programTxn = pTxn;
        }
        public String ProgramTxn
        {
            get => programTxn;
            set => programTxn = value;
        }
        /// <summary>
        /// AddressLine1, AddressLine2, City, State, Zip and CountryKey are each stored separately.
        /// Nothing here formats them or joins them into one address.
        /// </summary>
        public String getAddressLine1()
        {
            return addressLine1;
        }
        public void setAddressLine1(string addressLine1)
        {
            this.addressLine1 = addressLine1;
        }
        public String AddressLine1
        {
            get => addressLine1;
            set => addressLine1 = value;
        }
        public String getAddressLine2()
        {
            return addressLine2;
        }

        public void setAddressLine2(string addressLine2)
        {
            this.addressLine2 = addressLine2;
        }
        public String AddressLine2
        {
            get => addressLine2;
            set => addressLine2 = value;
        }
        public String getDbaName()
        {
            return dbaName;
        }

        public void setDbaName(string businessName)
        {
            this.dbaName = businessName;
        }
        public String DbaName
        {
            get => dbaName;
            set => dbaName = value;
        }
        public String getCity()
        {
            return city;
        }

        public void setCity(string city)
        {
            this.city = city;
        }
        public String City
        {
            get => city;
            set => city = value;
        }

        public String getCountryKey()
        {
            return countryKey;
        }
        public void setCountryKey(string countryKey)
        {
            this.countryKey = countryKey;
        }
        public String CountryKey
        {
            get => countryKey;
            set => countryKey = value;
        }
        public decimal getRefundAmount()
        {
            return refundAmount;
        }
        public void setRefundAmount(decimal refundAmount)
        {
            this.refundAmount = refundAmount;
        }
        public decimal RefundAmount
        {
            get => refundAmount;
            set => refundAmount = value;
        }
        public String getState()
        {
            return state;
        }
        public void setState(string state)
        {
            this.state = state;
        }
        public String State
        {
            get => state;
            set => state = value;
        }
        /// <summary>
        /// Tin is held as a string, so any leading zeros are kept.
        /// </summary>
        public String getTin()
        {
            return tin;
        }

        public void setTin(string tin)
        {
            this.tin = tin;
        }
        public String Tin
        {
            get => tin;
            set => tin = value;
        }

        public String getZip()
        {
            return zip;
        }
        public void setZip(string zip)
        {
            this.zip = zip;
        }
        public String Zip
        {
            get => zip;
            set => zip = value;
        }
        public int getCan()
        {
            return can;
        }

        public void setCan(int can)
        {
            this.can = can;
        }
        /// <summary>
        /// Can and FlNbr are plain ints, so 0 is their value when unset.
        /// </summary>
        public int  Can
        {
            get => can;
            set => can = value;
        }
        /// <summary>
        /// The fleet number methods here are named getFlNbr/setFlNbr, while RefundIssuedDto uses
        /// the name FleetNbr for the same kind of value.
        /// </summary>
        public int getFlNbr()
        {
            return flNbr;
        }

        public void setFlNbr(int flNumber)
        {
            this.flNbr = flNumber;
        }
        public int FlNbr
        {
            get => flNbr;
            set => flNbr = value;
        }

        /// <summary>
        /// DenReasonCd has no method pair, so code that uses only the get/set methods cannot reach
        /// it.
        /// </summary>
        public string DenReasonCd
        {
            get => denReasonCd;
            set => denReasonCd = value;
        }
    }
}
