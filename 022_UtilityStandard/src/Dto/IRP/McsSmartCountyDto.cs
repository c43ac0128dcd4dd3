/*
 * Holds one record of 19 values, covering account, fees, fleet, dates, office and locations, and
 * converts it to and from an encrypted text form. The copy constructor duplicates another instance
 * value by value. getString encrypts each value into a piece followed by "##" in a fixed order.
 * setObject has a string decrypted into 19 slots and reads them back in that same order with a
 * running index. Null text and DateTime.MinValue dates are written as empty strings.
 */
using System;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.IRP
{
    /// <summary>
    /// There is no logger here. Exceptions from getString and setObject are rethrown to the caller
    /// without being recorded.
    /// </summary>
    public class McsSmartCountyDto
    {
        //Default constructor
        public McsSmartCountyDto()
        {
        }

        //Copy Constructor
        public McsSmartCountyDto(McsSmartCountyDto mcsSmartCounty)
        {
            // Reads the source through its properties and writes this object's fields directly. A
            // null argument throws NullReferenceException. Every field is a value type or an
            // immutable string, so the copy shares no changeable state with the source.
            this.uid1 = mcsSmartCounty.UID1;
            this.accountNbr = mcsSmartCounty.AccountNbr;
            this.admFeeM = mcsSmartCounty.AdmFeeM;
            this.admFeeType = mcsSmartCounty.AdmFeeType;
            this.cmvFlType = mcsSmartCounty.CmvFlType;
            this.createTs = mcsSmartCounty.CreateTs;
            this.createUserid = mcsSmartCounty.CreateUserid;
            this.flExpCcyy = mcsSmartCounty.FlExpCcyy;
            this.flExpMm = mcsSmartCounty.FlExpMm;
            this.flNbr = mcsSmartCounty.FlNbr;
            this.fromDate = mcsSmartCounty.FromDate;
            this.lastUpdTs = mcsSmartCounty.LastUpdTs;
            this.lastUpdUserid = mcsSmartCounty.LastUpdUserid;
            this.officeId = mcsSmartCounty.OfficeId;
            this.paymentDt = mcsSmartCounty.PaymentDt;
            this.payLocation = mcsSmartCounty.PayLocation;
            this.srvcLocation = mcsSmartCounty.SrvcLocation;
            this.supNbr = mcsSmartCounty.SupNbr;
            this.toDate = mcsSmartCounty.ToDate;
        }

        // Methods defined to get and set the values - START

        public Int32 UID1
        {
            get
            {
                return uid1;
            }
            set
            {
                this.uid1 = value;
            }
        }

        public Int32 AccountNbr
        {
            get
            {
                return accountNbr;
            }
            set
            {
                this.accountNbr = value;
            }
        }

        /// <summary>
        /// Written with Convert.ToString, which keeps the decimal's scale and uses the current
        /// culture. For example 12.50m becomes "12.50" where the decimal mark is a dot.
        /// </summary>
        public decimal AdmFeeM
        {
            get
            {
                return admFeeM;
            }
            set
            {
                this.admFeeM = value;
            }
        }

        public string AdmFeeType
        {
            get
            {
                return admFeeType;
            }
            set
            {
                this.admFeeType = value;
            }
        }

        public string CmvFlType
        {
            get
            {
                return cmvFlType;
            }
            set
            {
                this.cmvFlType = value;
            }
        }

        public DateTime CreateTs
        {
            get
            {
                return createTs;
            }
            set
            {
                this.createTs = value;
            }
        }

        public string CreateUserid
        {
            get
            {
                return createUserid;
            }
            set
            {
                this.createUserid = value;
            }
        }

        /// <summary>
        /// Int16 values: setObject's Convert.ToInt16 throws OverflowException for text outside
        /// -32768..32767.
        /// </summary>
        public Int16 FlExpCcyy
        {
            get
            {
                return flExpCcyy;
            }
            set
            {
                this.flExpCcyy = value;
            }
        }

        public Int16 FlExpMm
        {
            get
            {
                return flExpMm;
            }
            set
            {
                this.flExpMm = value;
            }
        }

        public Int16 FlNbr
        {
            get
            {
                return flNbr;
            }
            set
            {
                this.flNbr = value;
            }
        }

        public DateTime FromDate
        {
            get
            {
                return fromDate;
            }
            set
            {
                this.fromDate = value;
            }
        }

        public DateTime LastUpdTs
        {
            get
            {
                return lastUpdTs;
            }
            set
            {
                this.lastUpdTs = value;
            }
        }

        public string LastUpdUserid
        {
            get
            {
                return lastUpdUserid;
            }
            set
            {
                this.lastUpdUserid = value;
            }
        }

        public string OfficeId
        {
            get
            {
                return officeId;
            }
            set
            {
                this.officeId = value;
            }
        }

        public DateTime PaymentDt
        {
            get
            {
                return paymentDt;
            }
            set
            {
                this.paymentDt = value;
            }
        }

        public string PayLocation
        {
            get
            {
                return payLocation;
            }
            set
            {
                this.payLocation = value;
            }
        }

        public string SrvcLocation
        {
            get
            {
                return srvcLocation;
            }
            set
            {
                this.srvcLocation = value;
            }
        }

        public Int16 SupNbr
        {
            get
            {
                return supNbr;
            }
            set
            {
                this.supNbr = value;
            }
        }

        public DateTime ToDate
        {
            get
            {
                return toDate;
            }
            set
            {
                this.toDate = value;
            }
        }
        // Methods defined to get and set the values - END

        // This method is used to get the attribute values to be sent to OTM Server 
        public string getString()
        {
            string tempString = "";
            DtoEncryptDecrypt encDec = new DtoEncryptDecrypt();
            try
            {
                // Numeric values always produce text. For example a UID1 of 0 is written as "0",
                // so the numeric slots are never empty when read back.
                tempString = tempString + encDec.stringEncryption(Convert.ToString(this.UID1)) + "##";
                tempString = tempString + encDec.stringEncryption(Convert.ToString(this.AccountNbr)) + "##";
                tempString = tempString + encDec.stringEncryption(Convert.ToString(this.AdmFeeM)) + "##";
                // Null text is written as "" and other text is trimmed. For example " A1 " is sent
                // as "A1".
                tempString = tempString + encDec.stringEncryption(this.AdmFeeType == null ? "" : this.AdmFeeType.Trim()) + "##";
                tempString = tempString + encDec.stringEncryption(this.CmvFlType == null ? "" : this.CmvFlType.Trim()) + "##";
                // DateTime.MinValue, the value of an unset date, is written as ""; any other date
                // goes through StringUtil.DateTimeToString.
                tempString = tempString + encDec.stringEncryption(this.CreateTs == DateTime.MinValue ? "" : StringUtil.DateTimeToString(this.CreateTs)) + "##";
                tempString = tempString + encDec.stringEncryption(this.CreateUserid == null ? "" : this.CreateUserid.Trim()) + "##";
                tempString = tempString + encDec.stringEncryption(Convert.ToString(this.FlExpCcyy)) + "##";
                tempString = tempString + encDec.stringEncryption(Convert.ToString(this.FlExpMm)) + "##";
                tempString = tempString + encDec.stringEncryption(Convert.ToString(this.FlNbr)) + "##";
                tempString = tempString + encDec.stringEncryption(this.FromDate == DateTime.MinValue ? "" : StringUtil.DateTimeToString(this.FromDate)) + "##";
                tempString = tempString + encDec.stringEncryption(this.LastUpdTs == DateTime.MinValue ? "" : StringUtil.DateTimeToString(this.LastUpdTs)) + "##";
                tempString = tempString + encDec.stringEncryption(this.LastUpdUserid == null ? "" : this.LastUpdUserid.Trim()) + "##";
                tempString = tempString + encDec.stringEncryption(this.OfficeId == null ? "" : this.OfficeId.Trim()) + "##";
                tempString = tempString + encDec.stringEncryption(this.PaymentDt == DateTime.MinValue ? "" : StringUtil.DateTimeToString(this.PaymentDt)) + "##";
                tempString = tempString + encDec.stringEncryption(this.PayLocation == null ? "" : this.PayLocation.Trim()) + "##";
                tempString = tempString + encDec.stringEncryption(this.SrvcLocation == null ? "" : this.SrvcLocation.Trim()) + "##";
                tempString = tempString + encDec.stringEncryption(Convert.ToString(this.SupNbr)) + "##";
                tempString = tempString + encDec.stringEncryption(this.ToDate == DateTime.MinValue ? "" : StringUtil.DateTimeToString(this.ToDate)) + "##";
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return tempString;
        }

        // This method is used to set the C# Dto attributes with the values sent from the Server
        public void setObject(string tempString)
        {
            // Must match the 19 values getString writes and the 19 reads below.
            int recordLength = 19;
            string[] tempArr = new string[recordLength];
            DtoEncryptDecrypt encDec = new DtoEncryptDecrypt();
            try
            {
                // x advances once per read, from 0 for UID1 to 18 for ToDate. A value added here
                // must sit at the same position in getString.
                int x = 0;
                tempArr = encDec.stringDecryption(tempString, recordLength);
                // Convert.ToInt32 throws FormatException on "" or non-numeric text. Because
                // getString always writes numbers, this only happens with text from elsewhere.
                this.UID1 = Convert.ToInt32(tempArr[x++]);
                this.AccountNbr = Convert.ToInt32(tempArr[x++]);
                this.AdmFeeM = Convert.ToDecimal(tempArr[x++]);
                // Text is stored as decrypted, with no trimming and no conversion of "" to null.
                this.AdmFeeType = tempArr[x++];
                this.CmvFlType = tempArr[x++];
                // Date slots go through StringUtil.ConvertToDateTime because getString may have
                // left them empty.
                this.CreateTs = StringUtil.ConvertToDateTime(tempArr[x++]);
                this.CreateUserid = tempArr[x++];
                this.FlExpCcyy = Convert.ToInt16(tempArr[x++]);
                this.FlExpMm = Convert.ToInt16(tempArr[x++]);
                this.FlNbr = Convert.ToInt16(tempArr[x++]);
                this.FromDate = StringUtil.ConvertToDateTime(tempArr[x++]);
                this.LastUpdTs = StringUtil.ConvertToDateTime(tempArr[x++]);
                this.LastUpdUserid = tempArr[x++];
                this.OfficeId = tempArr[x++];
                this.PaymentDt = StringUtil.ConvertToDateTime(tempArr[x++]);
                this.PayLocation = tempArr[x++];
                this.SrvcLocation = tempArr[x++];
                this.SupNbr = Convert.ToInt16(tempArr[x++]);
                this.ToDate = StringUtil.ConvertToDateTime(tempArr[x++]);

            }
            catch (Exception ex)
            {
                // Rethrown to the caller. Properties assigned before the failing slot keep their
                // new values.
                throw ex;
            }
        }

        #region  Private variables

        private int uid1;
        private int accountNbr;
        private decimal admFeeM;
        private string admFeeType;
        private string cmvFlType;
        private DateTime createTs;
        private string createUserid;
        private Int16 flExpCcyy;
        private Int16 flExpMm;
        private Int16 flNbr;
        private DateTime fromDate;
        private DateTime lastUpdTs;
        private string lastUpdUserid;
        private string officeId;
        private DateTime paymentDt;
        private string payLocation;
        private string srvcLocation;
        private Int16 supNbr;
        private DateTime toDate;
        #endregion	
    }
}
