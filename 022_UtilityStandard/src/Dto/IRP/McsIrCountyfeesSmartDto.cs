/*
 * Holds one record of administrative fee, period, payment, location and audit values, and turns it
 * into an encrypted text string and back. getString encrypts each of 19 values separately and
 * joins them in a fixed order, each followed by Constants.STR_DOUBLE_HASH. setObject decrypts such
 * a string with DtoEncryptDecrypt.stringDecryption and reads the pieces back by position in the
 * same order. A new field has to be added in the same place in the copy constructor, getString and
 * setObject, or later values shift into the wrong properties.
 */
using System;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.IRP
{ 
	public class McsIrCountyfeesSmartDto
    {
        /// <summary>
        /// Backing fields for the properties below. Unset numbers send "0", unset strings send an
        /// empty piece and unset dates (DateTime.MinValue) send an empty piece.
        /// </summary>
        private int accountNbr;
        private decimal admFeeM;
        private string admFeeType;
        private string aavtFlType;
        private DateTime createTs;
        private string createUserid;
        /// <summary>
        /// The expiry year and month are shorts written with Convert.ToString, so month 7 goes out
        /// as "7", not "07".
        /// </summary>
        private short flExpCcyy;
        private short flExpMm;
        private short flNbr;
        private DateTime fromDate;
        private DateTime lastUpdTs;
        private string lastUpdUserid;
        private string officeId;
        private string payLocation;
        private DateTime paymentDt;
        private string srvcLocation;
        private short supNbr;
        private DateTime toDate;
        private string workStationId;

        /// <summary>
        /// Leaves all fields at their defaults: null strings, zero numbers and DateTime.MinValue
        /// dates.
        /// </summary>
        public McsIrCountyfeesSmartDto()
        {

        }

        /// <summary>
        /// Copies every property from the given instance. Strings are shared by reference, which is
        /// harmless because strings cannot change. A null argument throws NullReferenceException on
        /// the first read.
        /// </summary>
        public McsIrCountyfeesSmartDto(McsIrCountyfeesSmartDto mcsIrCountyfeesSmart)
        {
            this.accountNbr = mcsIrCountyfeesSmart.AccountNbr;
            this.admFeeM = mcsIrCountyfeesSmart.AdmFeeM;
            this.admFeeType = mcsIrCountyfeesSmart.AdmFeeType;
            this.aavtFlType = mcsIrCountyfeesSmart.AAVTFlType;
            this.createTs = mcsIrCountyfeesSmart.CreateTs;
            this.createUserid = mcsIrCountyfeesSmart.CreateUserid;
            this.flExpCcyy = mcsIrCountyfeesSmart.FlExpCcyy;
            this.flExpMm = mcsIrCountyfeesSmart.FlExpMm;
            this.flNbr = mcsIrCountyfeesSmart.FlNbr;
            this.fromDate = mcsIrCountyfeesSmart.FromDate;
            this.lastUpdTs = mcsIrCountyfeesSmart.LastUpdTs;
            this.lastUpdUserid = mcsIrCountyfeesSmart.LastUpdUserid;
            this.officeId = mcsIrCountyfeesSmart.OfficeId;
            this.payLocation = mcsIrCountyfeesSmart.PayLocation;
            this.paymentDt = mcsIrCountyfeesSmart.PaymentDt;
            this.srvcLocation = mcsIrCountyfeesSmart.SrvcLocation;
            this.supNbr = mcsIrCountyfeesSmart.SupNbr;
            this.toDate = mcsIrCountyfeesSmart.ToDate;
            this.workStationId = mcsIrCountyfeesSmart.WorkStationId;
        }

        public int AccountNbr
        {
            get { return accountNbr; }
            set { accountNbr = value; }
        }

        /// <summary>
        /// Administrative fee amount held as decimal, so its text form round-trips without binary
        /// rounding.
        /// </summary>
        public decimal AdmFeeM
        {
            get { return admFeeM; }
            set { admFeeM = value; }
        }

        public string AdmFeeType
        {
            get { return admFeeType; }
            set { admFeeType = value; }
        }

        public string AAVTFlType
        {
            get { return aavtFlType; }
            set { aavtFlType = value; }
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

        public string PayLocation
        {
            get { return payLocation; }
            set { payLocation = value; }
        }

        public DateTime PaymentDt
        {
            get { return paymentDt; }
            set { paymentDt = value; }
        }

        public string SrvcLocation
        {
            get { return srvcLocation; }
            set { srvcLocation = value; }
        }

        public short SupNbr
        {
            get { return supNbr; }
            set { supNbr = value; }
        }

        public DateTime ToDate
        {
            get { return toDate; }
            set { toDate = value; }
        }

        public string WorkStationId
        {
            get { return workStationId; }
            set { workStationId = value; }
        }

        /// <summary>
        /// Builds the encrypted string one value at a time: format the value, encrypt it, then
        /// append Constants.STR_DOUBLE_HASH. The separator also follows the last value, so 19
        /// values give 19 encrypted pieces each with a separator after it.
        /// </summary>
        public string getString()
        {
            string strTemp = "";
            // A new helper is made on every call, so no encryption state is shared between calls.
            DtoEncryptDecrypt cEncDecDto = new DtoEncryptDecrypt();
            try
            {
                // Value types always produce a piece through Convert.ToString, for example
                // AccountNbr 0 becomes "0" when the field was never set.
                strTemp += cEncDecDto.stringEncryption(Convert.ToString(this.AccountNbr)) + Constants.STR_DOUBLE_HASH;
                // Convert.ToString formats the decimal with the current culture, so the decimal
                // separator depends on the culture of the thread running this.
                strTemp += cEncDecDto.stringEncryption(Convert.ToString(this.AdmFeeM)) + Constants.STR_DOUBLE_HASH;
                // Null strings become an empty piece and other strings are trimmed, so setObject
                // never restores null here, only what the decrypted piece holds.
                strTemp += cEncDecDto.stringEncryption(this.AdmFeeType == null ? "" : this.AdmFeeType.Trim()) + Constants.STR_DOUBLE_HASH;
                strTemp += cEncDecDto.stringEncryption(this.AAVTFlType == null ? "" : this.AAVTFlType.Trim()) + Constants.STR_DOUBLE_HASH;
                // DateTime.MinValue is sent as an empty piece, and any other date is formatted by
                // StringUtil.DateTimeToString for StringUtil.ConvertToDateTime to read back.
                strTemp += cEncDecDto.stringEncryption(this.CreateTs == DateTime.MinValue ? "" : StringUtil.DateTimeToString(this.CreateTs)) + Constants.STR_DOUBLE_HASH;
                strTemp += cEncDecDto.stringEncryption(this.CreateUserid == null ? "" : this.CreateUserid.Trim()) + Constants.STR_DOUBLE_HASH;
                strTemp += cEncDecDto.stringEncryption(Convert.ToString(this.FlExpCcyy)) + Constants.STR_DOUBLE_HASH;
                strTemp += cEncDecDto.stringEncryption(Convert.ToString(this.FlExpMm)) + Constants.STR_DOUBLE_HASH;
                strTemp += cEncDecDto.stringEncryption(Convert.ToString(this.FlNbr)) + Constants.STR_DOUBLE_HASH;
                strTemp += cEncDecDto.stringEncryption(this.FromDate == DateTime.MinValue ? "" : StringUtil.DateTimeToString(this.FromDate)) + Constants.STR_DOUBLE_HASH;
                strTemp += cEncDecDto.stringEncryption(this.LastUpdTs == DateTime.MinValue ? "" : StringUtil.DateTimeToString(this.LastUpdTs)) + Constants.STR_DOUBLE_HASH;
                strTemp += cEncDecDto.stringEncryption(this.LastUpdUserid == null ? "" : this.LastUpdUserid.Trim()) + Constants.STR_DOUBLE_HASH;
                strTemp += cEncDecDto.stringEncryption(this.OfficeId == null ? "" : this.OfficeId.Trim()) + Constants.STR_DOUBLE_HASH;
                strTemp += cEncDecDto.stringEncryption(this.PayLocation == null ? "" : this.PayLocation.Trim()) + Constants.STR_DOUBLE_HASH;
                strTemp += cEncDecDto.stringEncryption(this.PaymentDt == DateTime.MinValue ? "" : StringUtil.DateTimeToString(this.PaymentDt)) + Constants.STR_DOUBLE_HASH;
                strTemp += cEncDecDto.stringEncryption(this.SrvcLocation == null ? "" : this.SrvcLocation.Trim()) + Constants.STR_DOUBLE_HASH;
                strTemp += cEncDecDto.stringEncryption(Convert.ToString(this.SupNbr)) + Constants.STR_DOUBLE_HASH;
                strTemp += cEncDecDto.stringEncryption(this.ToDate == DateTime.MinValue ? "" : StringUtil.DateTimeToString(this.ToDate)) + Constants.STR_DOUBLE_HASH;
                // WorkStationId is passed through Convert.ToString without a null check or Trim,
                // so its spaces are kept as they are.
                strTemp += cEncDecDto.stringEncryption(Convert.ToString(this.WorkStationId)) + Constants.STR_DOUBLE_HASH;
    }
            catch (Exception exception)
            {
                // Failures are passed to the caller, and no partial string is returned.
                throw exception;
            }
            return strTemp;
        }

        /// <summary>
        /// Fills this object from a string made by getString, assigning properties in the same
        /// order they were written and moving one slot at a time with index++.
        /// </summary>
        public void setObject(string tempString)
        {
            // The count handed to stringDecryption is 20, while the reads below use only the first
            // 19 slots, from index 0 to 18.
            int iParams = 20;
            string[] strParam = new string[iParams];
            DtoEncryptDecrypt cEncDecDto = new DtoEncryptDecrypt();
            try
            {
                int index = 0;
                // The array allocated above is replaced by the one this call returns.
                strParam = cEncDecDto.stringDecryption(tempString, iParams);
                // Convert.ToInt32 returns 0 for a null piece and throws FormatException for text
                // that is not a whole number. Properties assigned before a failing slot keep their
                // new values.
                this.AccountNbr = Convert.ToInt32(strParam[index++]);
                // Convert.ToDecimal uses the current culture, so the string must be read under a
                // culture with the same decimal separator it was written with.
                this.AdmFeeM = Convert.ToDecimal(strParam[index++]);
                this.AdmFeeType = strParam[index++];
                this.AAVTFlType = strParam[index++];
                // Empty pieces written for DateTime.MinValue are passed to
                // StringUtil.ConvertToDateTime unchanged.
                this.CreateTs = StringUtil.ConvertToDateTime(strParam[index++]);
                this.CreateUserid = strParam[index++];
                // Convert.ToInt16 throws OverflowException outside -32768 to 32767, as well as
                // FormatException on text that is not a number.
                this.FlExpCcyy = Convert.ToInt16(strParam[index++]);
                this.FlExpMm = Convert.ToInt16(strParam[index++]);
                this.FlNbr = Convert.ToInt16(strParam[index++]);
                this.FromDate = StringUtil.ConvertToDateTime(strParam[index++]);
                this.LastUpdTs = StringUtil.ConvertToDateTime(strParam[index++]);
                this.LastUpdUserid = strParam[index++];
                this.OfficeId = strParam[index++];
                this.PayLocation = strParam[index++];
                this.PaymentDt = StringUtil.ConvertToDateTime(strParam[index++]);
                this.SrvcLocation = strParam[index++];
                this.SupNbr = Convert.ToInt16(strParam[index++]);
                this.ToDate = StringUtil.ConvertToDateTime(strParam[index++]);
                // WorkStationId is the 19th and last slot read, matching the last piece written by
                // getString.
                this.WorkStationId = strParam[index++];
        }
            catch (Exception exception)
            {
                // Decryption and conversion errors reach the caller after any earlier properties
                // have already been overwritten.
                throw exception;
            }
        }
    }
}
