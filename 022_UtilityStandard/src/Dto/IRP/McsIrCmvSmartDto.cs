/*
 * Holds one record of account, address, county, fee, period, payment and audit values, and turns
 * it into an encrypted text string and back. getString encrypts each value separately and joins
 * the pieces in a fixed order, each piece followed by Constants.STR_DOUBLE_HASH. setObject hands
 * that string to DtoEncryptDecrypt.stringDecryption and reads the returned pieces back by position
 * in the same order. Any change to the field list must be made the same way in the copy
 * constructor, getString and setObject, or values will land in the wrong properties.
 */
using System;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.IRP
{ 
	public class McsIrCmvSmartDto
    {
        /// <summary>
        /// Backing fields for the properties below. Number fields start at 0 and DateTime fields
        /// start at DateTime.MinValue, so a fresh object sends "0" for numbers and an empty piece
        /// for each date.
        /// </summary>
        private int accountNbr;
        private string addrLine1;
        private string addrLine1Sent;
        private string city;
        private decimal aavtFeeM;
        private string aavtFlType;
        private string countyCode;
        private string countyName;
        private DateTime createTs;
        private string createUserid;
        /// <summary>
        /// flExpCcyy and flExpMm are short values that getString writes with Convert.ToString, so a
        /// month of 3 goes out as "3", with no leading zero.
        /// </summary>
        private short flExpCcyy;
        private short flExpMm;
        private short flNbr;
        private DateTime fromDate;
        private DateTime lastUpdTs;
        private string lastUpdUserid;
        private string officeId;
        private DateTime paymentDt;
        private string paymentType;
        private short supNbr;
        private string taxUnit;
        private DateTime toDate;
        private int vehCnt;
        private int vendorId;
        private string zip;
        private string fromCountyCode;
        private string fromCountyName;
        private string workStationId;

        /// <summary>
        /// Leaves every field at its default: null strings, zero numbers and DateTime.MinValue
        /// dates.
        /// </summary>
        public McsIrCmvSmartDto()
        {

        }

        /// <summary>
        /// Copies every property of the given instance one by one, so the new object stands alone
        /// from the source afterwards, while string values are shared by reference. A null argument
        /// throws NullReferenceException on the first property read.
        /// </summary>
        public McsIrCmvSmartDto(McsIrCmvSmartDto mcsIrCmvSmart)
        {
            this.accountNbr = mcsIrCmvSmart.AccountNbr;
            this.addrLine1 = mcsIrCmvSmart.AddrLine1;
            this.addrLine1Sent = mcsIrCmvSmart.AddrLine1Sent;
            this.city = mcsIrCmvSmart.City;
            this.aavtFeeM = mcsIrCmvSmart.AAVTFeeM;
            this.aavtFlType = mcsIrCmvSmart.AAVTFlType;
            this.countyCode = mcsIrCmvSmart.CountyCode;
            this.countyName = mcsIrCmvSmart.CountyName;
            this.createTs = mcsIrCmvSmart.CreateTs;
            this.createUserid = mcsIrCmvSmart.CreateUserid;
            this.flExpCcyy = mcsIrCmvSmart.FlExpCcyy;
            this.flExpMm = mcsIrCmvSmart.FlExpMm;
            this.flNbr = mcsIrCmvSmart.FlNbr;
            this.fromDate = mcsIrCmvSmart.FromDate;
            this.lastUpdTs = mcsIrCmvSmart.LastUpdTs;
            this.lastUpdUserid = mcsIrCmvSmart.LastUpdUserid;
            this.officeId = mcsIrCmvSmart.OfficeId;
            this.paymentDt = mcsIrCmvSmart.PaymentDt;
            this.paymentType = mcsIrCmvSmart.PaymentType;
            this.supNbr = mcsIrCmvSmart.SupNbr;
            this.taxUnit = mcsIrCmvSmart.TaxUnit;
            this.toDate = mcsIrCmvSmart.ToDate;
            this.vehCnt = mcsIrCmvSmart.VehCnt;
            this.vendorId = mcsIrCmvSmart.VendorId;
            this.zip = mcsIrCmvSmart.Zip;
            this.fromCountyCode = mcsIrCmvSmart.FromCountyCode;
            this.fromCountyName = mcsIrCmvSmart.FromCountyName;
            this.workStationId = mcsIrCmvSmart.WorkStationId;
        }

        public int AccountNbr
        {
            get { return accountNbr; }
            set { accountNbr = value; }
        }

        public string AddrLine1
        {
            get { return addrLine1; }
            set { addrLine1 = value; }
        }

        public string AddrLine1Sent
        {
            get { return addrLine1Sent; }
            set { addrLine1Sent = value; }
        }

        public string City
        {
            get { return city; }
            set { city = value; }
        }

        /// <summary>
        /// Money amount held as decimal, so it round-trips through Convert.ToString and
        /// Convert.ToDecimal without binary rounding.
        /// </summary>
        public decimal AAVTFeeM
        {
            get { return aavtFeeM; }
            set { aavtFeeM = value; }
        }

        public string AAVTFlType
        {
            get { return aavtFlType; }
            set { aavtFlType = value; }
        }

        public string CountyCode
        {
            get { return countyCode; }
            set { countyCode = value; }
        }

        public string CountyName
        {
            get { return countyName; }
            set { countyName = value; }
        }

        public DateTime CreateTs
        {
            get { return createTs; }
            set { createTs = value; }
        }

        public string CreateUserid
        {
            get { return createUserid; }
            set { createUserid = value; }
        }

        public short FlExpCcyy
        {
            get { return flExpCcyy; }
            set { flExpCcyy = value; }
        }

        public short FlExpMm
        {
            get { return flExpMm; }
            set { flExpMm = value; }
        }

        public short FlNbr
        {
            get { return flNbr; }
            set { flNbr = value; }
        }

        public DateTime FromDate
        {
            get { return fromDate; }
            set { fromDate = value; }
        }

        public DateTime LastUpdTs
        {
            get { return lastUpdTs; }
            set { lastUpdTs = value; }
        }

        public string LastUpdUserid
        {
            get { return lastUpdUserid; }
            set { lastUpdUserid = value; }
        }

        public string OfficeId
        {
            get { return officeId; }
            set { officeId = value; }
        }

        public DateTime PaymentDt
        {
            get { return paymentDt; }
            set { paymentDt = value; }
        }

        public string PaymentType
        {
            get { return paymentType; }
            set { paymentType = value; }
        }

        public short SupNbr
        {
            get { return supNbr; }
            set { supNbr = value; }
        }

        public string TaxUnit
        {
            get { return taxUnit; }
            set { taxUnit = value; }
        }

        public DateTime ToDate
        {
            get { return toDate; }
            set { toDate = value; }
        }

        public int VehCnt
        {
            get { return vehCnt; }
            set { vehCnt = value; }
        }

        public int VendorId
        {
            get { return vendorId; }
            set { vendorId = value; }
        }

        public string Zip
        {
            get { return zip; }
            set { zip = value; }
        }

        public string FromCountyCode
        {
            get { return fromCountyCode; }
            set { fromCountyCode = value; }
        }

        public string FromCountyName
        {
            get { return fromCountyName; }
            set { fromCountyName = value; }
        }

        public string WorkStationId
        {
            get { return workStationId; }
            set { workStationId = value; }
        }

        /// <summary>
        /// Builds the encrypted string. Each value is made into text, encrypted on its own, and
        /// followed by Constants.STR_DOUBLE_HASH, including the last one. Example: AccountNbr 1234
        /// gives the piece encrypt("1234") plus the separator, and a null City gives encrypt("")
        /// plus the separator. The 28 pieces keep the order that setObject reads them in.
        /// </summary>
        public string getString()
        {
            string strTemp = "";
            // A new helper is created on each call, so no encryption state is shared between calls
            // or instances.
            DtoEncryptDecrypt cEncDecDto = new DtoEncryptDecrypt();
            try
            {
                // Value types are written with Convert.ToString, so they always produce a piece,
                // with 0 when the field was never set.
                strTemp += cEncDecDto.stringEncryption(Convert.ToString(this.AccountNbr)) + Constants.STR_DOUBLE_HASH;
                // A null string is sent as an empty piece and any other string is trimmed, so "
                // Main St " goes out as "Main St". On the way back null is never restored, and
                // setObject gets whatever the decrypted piece holds.
                strTemp += cEncDecDto.stringEncryption(this.AddrLine1 == null ? "" : this.AddrLine1.Trim()) + Constants.STR_DOUBLE_HASH;
                strTemp += cEncDecDto.stringEncryption(this.AddrLine1Sent == null ? "" : this.AddrLine1Sent.Trim()) + Constants.STR_DOUBLE_HASH;
                strTemp += cEncDecDto.stringEncryption(this.City == null ? "" : this.City.Trim()) + Constants.STR_DOUBLE_HASH;
                // Convert.ToString uses the current culture for decimals, so the decimal separator
                // in the text depends on the culture of the thread that runs this.
                strTemp += cEncDecDto.stringEncryption(Convert.ToString(this.AAVTFeeM)) + Constants.STR_DOUBLE_HASH;
                strTemp += cEncDecDto.stringEncryption(this.AAVTFlType == null ? "" : this.AAVTFlType.Trim()) + Constants.STR_DOUBLE_HASH;
                strTemp += cEncDecDto.stringEncryption(this.CountyCode == null ? "" : this.CountyCode.Trim()) + Constants.STR_DOUBLE_HASH;
                strTemp += cEncDecDto.stringEncryption(this.CountyName == null ? "" : this.CountyName.Trim()) + Constants.STR_DOUBLE_HASH;
                // DateTime.MinValue marks "no date" and is sent as an empty piece. Any other date
                // is formatted by StringUtil.DateTimeToString, and setObject reads it back with
                // StringUtil.ConvertToDateTime.
                strTemp += cEncDecDto.stringEncryption(this.CreateTs == DateTime.MinValue ? "" : StringUtil.DateTimeToString(this.CreateTs)) + Constants.STR_DOUBLE_HASH;
                strTemp += cEncDecDto.stringEncryption(this.CreateUserid == null ? "" : this.CreateUserid.Trim()) + Constants.STR_DOUBLE_HASH;
                strTemp += cEncDecDto.stringEncryption(Convert.ToString(this.FlExpCcyy)) + Constants.STR_DOUBLE_HASH;
                strTemp += cEncDecDto.stringEncryption(Convert.ToString(this.FlExpMm)) + Constants.STR_DOUBLE_HASH;
                strTemp += cEncDecDto.stringEncryption(Convert.ToString(this.FlNbr)) + Constants.STR_DOUBLE_HASH;
                strTemp += cEncDecDto.stringEncryption(this.FromDate == DateTime.MinValue ? "" : StringUtil.DateTimeToString(this.FromDate)) + Constants.STR_DOUBLE_HASH;
                strTemp += cEncDecDto.stringEncryption(this.LastUpdTs == DateTime.MinValue ? "" : StringUtil.DateTimeToString(this.LastUpdTs)) + Constants.STR_DOUBLE_HASH;
                strTemp += cEncDecDto.stringEncryption(this.LastUpdUserid == null ? "" : this.LastUpdUserid.Trim()) + Constants.STR_DOUBLE_HASH;
                strTemp += cEncDecDto.stringEncryption(this.OfficeId == null ? "" : this.OfficeId.Trim()) + Constants.STR_DOUBLE_HASH;
                strTemp += cEncDecDto.stringEncryption(this.PaymentDt == DateTime.MinValue ? "" : StringUtil.DateTimeToString(this.PaymentDt)) + Constants.STR_DOUBLE_HASH;
                strTemp += cEncDecDto.stringEncryption(this.PaymentType == null ? "" : this.PaymentType.Trim()) + Constants.STR_DOUBLE_HASH;
                strTemp += cEncDecDto.stringEncryption(Convert.ToString(this.SupNbr)) + Constants.STR_DOUBLE_HASH;
                strTemp += cEncDecDto.stringEncryption(this.TaxUnit == null ? "" : this.TaxUnit.Trim()) + Constants.STR_DOUBLE_HASH;
                strTemp += cEncDecDto.stringEncryption(this.ToDate == DateTime.MinValue ? "" : StringUtil.DateTimeToString(this.ToDate)) + Constants.STR_DOUBLE_HASH;
                strTemp += cEncDecDto.stringEncryption(Convert.ToString(this.VehCnt)) + Constants.STR_DOUBLE_HASH;
                strTemp += cEncDecDto.stringEncryption(Convert.ToString(this.VendorId)) + Constants.STR_DOUBLE_HASH;
                strTemp += cEncDecDto.stringEncryption(this.Zip == null ? "" : this.Zip.Trim()) + Constants.STR_DOUBLE_HASH;
                strTemp += cEncDecDto.stringEncryption(this.FromCountyCode == null ? "" : this.FromCountyCode.Trim()) + Constants.STR_DOUBLE_HASH;
                strTemp += cEncDecDto.stringEncryption(this.FromCountyName == null ? "" : this.FromCountyName.Trim()) + Constants.STR_DOUBLE_HASH;
                // Unlike the other strings, WorkStationId is passed through Convert.ToString
                // without a null check or Trim, so any surrounding spaces are kept.
                strTemp += cEncDecDto.stringEncryption(Convert.ToString(this.WorkStationId)) + Constants.STR_DOUBLE_HASH;
            }
            catch (Exception exception)
            {
                // Any failure from the helper or from the formatting is passed on to the caller,
                // and no partial string is returned.
                throw exception;
            }
            return strTemp;
        }

        /// <summary>
        /// Fills this object from a string made by getString. The string is decrypted into an
        /// array, and the properties are assigned in the same order that getString writes them,
        /// moving one slot at a time with index++.
        /// </summary>
        public void setObject(string tempString)
        {
            // The count passed to stringDecryption is 29, while the reads below take only the
            // first 28 slots, from index 0 to 27.
            int iParams = 29;
            string[] strParam = new string[iParams];
            DtoEncryptDecrypt cEncDecDto = new DtoEncryptDecrypt();
            try
            {
                int index = 0;
                // The array made on the line above is replaced by the one returned here, so only
                // the returned array's length and contents matter.
                strParam = cEncDecDto.stringDecryption(tempString, iParams);
                // Convert.ToInt32 returns 0 for a null piece and throws FormatException for text
                // that is not a whole number. Properties assigned before the failing slot keep
                // their new values, so a failed call can leave the object partly overwritten.
                this.AccountNbr = Convert.ToInt32(strParam[index++]);
                this.AddrLine1 = strParam[index++];
                this.AddrLine1Sent = strParam[index++];
                this.City = strParam[index++];
                // Convert.ToDecimal parses with the current culture, so reading works only when it
                // uses the same decimal separator that getString wrote with.
                this.AAVTFeeM = Convert.ToDecimal(strParam[index++]);
                this.AAVTFlType = strParam[index++];
                this.CountyCode = strParam[index++];
                this.CountyName = strParam[index++];
                // Empty date pieces written for DateTime.MinValue are handed to
                // StringUtil.ConvertToDateTime as they are.
                this.CreateTs = StringUtil.ConvertToDateTime(strParam[index++]);
                this.CreateUserid = strParam[index++];
                // Convert.ToInt16 throws OverflowException for values outside -32768 to 32767, as
                // well as FormatException for text that is not a number.
                this.FlExpCcyy = Convert.ToInt16(strParam[index++]);
                this.FlExpMm = Convert.ToInt16(strParam[index++]);
                this.FlNbr = Convert.ToInt16(strParam[index++]);
                this.FromDate = StringUtil.ConvertToDateTime(strParam[index++]);
                this.LastUpdTs = StringUtil.ConvertToDateTime(strParam[index++]);
                this.LastUpdUserid = strParam[index++];
                this.OfficeId = strParam[index++];
                this.PaymentDt = StringUtil.ConvertToDateTime(strParam[index++]);
                this.PaymentType = strParam[index++];
                this.SupNbr = Convert.ToInt16(strParam[index++]);
                this.TaxUnit = strParam[index++];
                this.ToDate = StringUtil.ConvertToDateTime(strParam[index++]);
                this.VehCnt = Convert.ToInt32(strParam[index++]);
                this.VendorId = Convert.ToInt32(strParam[index++]);
                this.Zip = strParam[index++];
                this.FromCountyCode = strParam[index++];
                this.FromCountyName = strParam[index++];
                // WorkStationId is the 28th and last slot that is read, matching the last piece
                // that getString writes.
                this.WorkStationId = strParam[index++];
            }
            catch (Exception exception)
            {
                // Exceptions from decryption or conversion go to the caller after the properties
                // before the failing slot have already been set.
                throw exception;
            }
        }
    }
}
