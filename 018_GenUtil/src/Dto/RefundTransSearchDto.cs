/*
 * Holds the values of one refund-transaction search row as plain storage: identifiers, amount,
 * business and address text, status and audit fields. Each of the nineteen fields has a property
 * and a get/set method pair over the same backing field, so callers using either style share
 * state. No member validates, trims or converts input, and a new instance holds null strings, 0
 * numbers and DateTime.MinValue dates until they are set.
 */
using System;

namespace GenUtil.Dto
{
    public class RefundTransSearchDto
    {
        /// <summary>
        /// Held as a string, while McsRefundTransDto holds its refund transaction number as an int,
        /// so values moved between the two must be converted.
        /// </summary>
        private string refundTransId;
        private string tin;
        /// <summary>
        /// Held as double, while McsRefundTransDto uses decimal for its amounts.
        /// </summary>
        private double refundAmount;
        private string dbaName;
        private string addressLine1;
        private string addressLine2;
        private string zip;
        private string city;
        private string state;
        private string countryKey;
        private int can;
        private int flNbr;
        private string programTxn;
        /// <summary>
        /// Stays DateTime.MinValue until set, since DateTime is a value type and cannot be null.
        /// </summary>
        private DateTime refundStatusDt;
        private string registrantName;
        private string lastUpdUserid;
        private string approvedUserid;
        private DateTime lastUpdTs;
        /// <summary>
        /// Holds whatever text is assigned; nothing here compares it with the
        /// McsRefundTransDto.RefundStatuses codes.
        /// </summary>
        private string refundStatus;

        /// <summary>
        ///constructor
        /// </summary>
        public RefundTransSearchDto()
        {
        }

        #region RefundStatus

        public String getRefundStatus()
        {
            return refundStatus;
        }

        /// <summary>
        /// Stores the argument as given, including null.
        /// </summary>
        public void setRefundStatus(String rStatus)
        {
            refundStatus = rStatus;
        }

        public String RefundStatus
        {
            get { return refundStatus; }
            set { refundStatus = value; }
        }

        #endregion

        #region LastUpdTs

        public DateTime getLastUpdTs()
        {
            return lastUpdTs;
        }

        public void setLastUpdTs(DateTime ts)
        {
            lastUpdTs = ts;
        }

        public DateTime LastUpdTs
        {
            get { return lastUpdTs; }
            set { lastUpdTs = value; }
        }

        #endregion

        #region LastUpdUserid

        public String getLastUpdUserid()
        {
            return lastUpdUserid;
        }

        public void setLastUpdUserid(String id)
        {
            lastUpdUserid = id;
        }

        public String LastUpdUserid
        {
            get { return lastUpdUserid; }
            set { lastUpdUserid = value; }
        }

        #endregion

        #region ApprovedUserid

        public String getApprovedUserid()
        {
            return approvedUserid;
        }

        public void setApprovedUserid(String uid)
        {
            approvedUserid = uid;
        }

        public String ApprovedUserid
        {
            get { return approvedUserid; }
            set { approvedUserid = value; }
        }

        #endregion

        #region registrantName

        public String getRegistrantName()
        {
            return registrantName;
        }

        public void setRegistrantName(String rName)
    {
        registrantName = rName;
    }

        public String RegistrantName
        {
            get { return registrantName; }
            set { registrantName = value; }
        }

    #endregion

        #region RefundStatusDt

        public DateTime getRefundStatusDt()
        {
            return refundStatusDt;
        }

        public void setRefundStatusDt(DateTime date)
        {
            refundStatusDt = date;
        }

        public DateTime RefundStatusDt
        {
            get { return refundStatusDt; }
            set { refundStatusDt = value; }
        }

        #endregion

        #region RefundTransId

        public string getRefundTransId()
        {
            return refundTransId;
        }

        /// <summary>
        /// The parameter has the same name as the field, so this. is required; without it the
        /// parameter would be assigned to itself and the field would stay unchanged.
        /// </summary>
        public void setRefundTransId(string refundTransId)
        {
            this.refundTransId = refundTransId;
        }

        public string RefundTransId
        {
            get { return refundTransId; }
            set { refundTransId = value; }
        }

        #endregion

        #region ProgramTxn

        public string getProgramTxn()
        {
            return programTxn;
        }

        public void setProgramTxn(string pTxn)
        {
            programTxn = pTxn;
        }

        public string ProgramTxn
        {
            get { return programTxn; }
            set { programTxn = value; }
        }

        #endregion

        #region AddressLine1

        public string getAddressLine1()
        {
            return addressLine1;
        }

        public void setAddressLine1(string addressLine1)
        {
            this.addressLine1 = addressLine1;
        }

        public string AddressLine1
        {
            get { return addressLine1; }
            set { addressLine1 = value; }
        }

        #endregion

        #region AddressLine2

        public string getAddressLine2()
        {
            return addressLine2;
        }

        public void setAddressLine2(string addressLine2)
        {
            this.addressLine2 = addressLine2;
        }

        public string AddressLine2
        {
            get { return addressLine2; }
            set { addressLine2 = value; }
        }

        #endregion

        #region DbaName

        public string getDbaName()
        {
            return dbaName;
        }

        public void setDbaName(string businessName)
        {
            dbaName = businessName;
        }

        public string DbaName
        {
            get { return dbaName; }
            set { dbaName = value; }
        }

        #endregion

        #region City

        public string getCity()
        {
            return city;
        }

        public void setCity(string city)
        {
            this.city = city;
        }

        public string City
        {
            get { return city; }
            set { city = value; }
        }

        #endregion
        #region CountryKey

        public string getCountryKey()
        {
            return countryKey;
        }

        public void setCountryKey(string countryKey)
        {
            this.countryKey = countryKey;
        }

        public string CountryKey
        {
            get { return countryKey; }
            set { countryKey = value; }
        }

        #endregion

        #region RefundAmount

        public double getRefundAmount()
        {
            return refundAmount;
        }

        public void setRefundAmount(double refundAmount)
        {
            this.refundAmount = refundAmount;
        }

        public double RefundAmount
        {
            get { return refundAmount; }
            set { refundAmount = value; }
        }

        #endregion

        /// <summary>
        /// State is held as free text with no format check.
        /// </summary>
        public string getState() {
             return state;
         }
         
         public void setState(string state) {
             this.state = state;
         }

        public string State
        {
            get { return state; }
            set { state = value; }
        }

         #region TIN

        public string getTin()
        {
            return tin;
        }

        public void setTin(string tin)
        {
            this.tin = tin;
        }

        /// <summary>
        /// Returns the stored text as given, with no masking or formatting.
        /// </summary>
        public string Tin
        {
            get { return tin; }
            set { tin = value; }
        }

        #endregion

        public string getZip()
        {
            return zip;
        }

        public void setZip(string zip)
        {
            this.zip = zip;
        }

        public string Zip
        {
            get { return zip; }
            set { zip = value; }
        }

        public int getCan()
        {
            return can;
        }

        /// <summary>
        /// Int32 is the same type as int, so this setter and the Can property store identical
        /// values.
        /// </summary>
        public void setCan(Int32 can)
        {
            this.can = can;
        }

        public int Can
        {
            get { return can; }
            set { can = value; }
        }

        public int getFlNbr()
        {
            return flNbr;
        }

        /// <summary>
        /// Writes the same flNbr field as the FlNbr property below.
        /// </summary>
        public void setFlNbr(Int32 flNumber)
        {
            flNbr = flNumber;
        }

        public int FlNbr
        {
            get { return flNbr; }
            set { flNbr = value; }
        }

    }
}
