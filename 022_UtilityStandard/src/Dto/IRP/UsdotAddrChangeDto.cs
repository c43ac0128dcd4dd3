/*
 * Holds nineteen fields for an address change, with a copy constructor and two methods that turn
 * the whole object into one encrypted string and back. getString trims each string field and turns
 * null into an empty string, converts numbers with Convert.ToString and the timestamp with
 * StringUtil.DateTimeToString, encrypts every value on its own with DtoEncryptDecrypt and appends
 * "##" after each one. setObject passes that string to stringDecryption with an expected length of
 * 20 and assigns the pieces back by position, converting the numeric ones with Convert. Both
 * methods must list the fields in the same order, because a piece's position is the only thing
 * that ties it to a field.
 */
using System;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.IRP
{
    public class UsdotAddrChangeDto
    {
        /// <summary>
        /// Numeric fields start at 0 and lastUpdTs starts at DateTime.MinValue; getString writes
        /// MinValue as an empty string instead of formatting it.
        /// </summary>
        int accountNbr;
        String addrLine1;
        String addrLine2;
        String city;
        String cityCd;
        String cnty;
        String country;
        /// <summary>
        /// The expiry year and month are two separate shorts, and nothing checks that the month
        /// lies between 1 and 12.
        /// </summary>
        short flExpCcyy;
        short flExpMm;
        short flNbr;
        String jur;
        DateTime lastUpdTs;
        String lastUpdUserid;
        String officeId;
        short supNbr;
        int usdotNbr;
        String zip;
        String cntyCd;
        String workStationId;

        public UsdotAddrChangeDto()
        {
        }

        /// <summary>
        /// Copies every field from the given instance through its properties; the two objects stay
        /// independent afterwards because String is immutable and DateTime is a value type. Passing
        /// null throws NullReferenceException on the first property read.
        /// </summary>
        public UsdotAddrChangeDto(UsdotAddrChangeDto mcsIrUsdotAddrChange)
        {
            this.accountNbr = mcsIrUsdotAddrChange.AccountNbr;
            this.addrLine1 = mcsIrUsdotAddrChange.AddrLine1;
            this.addrLine2 = mcsIrUsdotAddrChange.AddrLine2;
            this.city = mcsIrUsdotAddrChange.City;
            this.cityCd = mcsIrUsdotAddrChange.CityCd;
            this.cnty = mcsIrUsdotAddrChange.Cnty;
            this.country = mcsIrUsdotAddrChange.Country;
            this.flExpCcyy = mcsIrUsdotAddrChange.FlExpCcyy;
            this.flExpMm = mcsIrUsdotAddrChange.FlExpMm;
            this.flNbr = mcsIrUsdotAddrChange.FlNbr;
            this.jur = mcsIrUsdotAddrChange.Jur;
            this.lastUpdTs = mcsIrUsdotAddrChange.LastUpdTs;
            this.lastUpdUserid = mcsIrUsdotAddrChange.LastUpdUserid;
            this.officeId = mcsIrUsdotAddrChange.OfficeId;
            this.supNbr = mcsIrUsdotAddrChange.SupNbr;
            this.usdotNbr = mcsIrUsdotAddrChange.UsdotNbr;
            this.zip = mcsIrUsdotAddrChange.Zip;
            // Goes through the CntyCd setter instead of the field; the setter only stores the
            // value, so the result is the same as on the other lines.
            this.CntyCd = mcsIrUsdotAddrChange.CntyCd;
            this.workStationId = mcsIrUsdotAddrChange.WorkStationId;
        }

        #region "MU getters and setters"

        #region "AccountNbr"
        public int AccountNbr
        {
            get { return this.accountNbr; }
            set { this.accountNbr = value; }
        }
        #endregion

        #region "AddrLine1"
        public String AddrLine1
        {
            get { return this.addrLine1; }
            set { this.addrLine1 = value; }
        }
        #endregion

        #region "AddrLine2"
        public String AddrLine2
        {
            get { return this.addrLine2; }
            set { this.addrLine2 = value; }
        }
        #endregion

        #region "City"
        public String City
        {
            get { return this.city; }
            set { this.city = value; }
        }
        #endregion

        #region "CityCd"
        public String CityCd
        {
            get { return this.cityCd; }
            set { this.cityCd = value; }
        }
        #endregion

        #region "Cnty"
        public String Cnty
        {
            get { return this.cnty; }
            set { this.cnty = value; }
        }
        #endregion

        #region "Country"
        public String Country
        {
            get { return this.country; }
            set { this.country = value; }
        }
        #endregion

        #region "FlExpCcyy"
        public short FlExpCcyy
        {
            get { return this.flExpCcyy; }
            set { this.flExpCcyy = value; }
        }
        #endregion

        #region "FlExpMm"
        public short FlExpMm
        {
            get { return this.flExpMm; }
            set { this.flExpMm = value; }
        }
        #endregion

        #region "FlNbr"
        public short FlNbr
        {
            get { return this.flNbr; }
            set { this.flNbr = value; }
        }
        #endregion

        #region "Jur"
        public String Jur
        {
            get { return this.jur; }
            set { this.jur = value; }
        }
        #endregion

        #region "LastUpdTs"
        public DateTime LastUpdTs
        {
            get { return this.lastUpdTs; }
            set { this.lastUpdTs = value; }
        }
        #endregion

        #region "LastUpdUserid"
        public String LastUpdUserid
        {
            get { return this.lastUpdUserid; }
            set { this.lastUpdUserid = value; }
        }
        #endregion

        #region "OfficeId"
        public String OfficeId
        {
            get { return this.officeId; }
            set { this.officeId = value; }
        }
        #endregion

        #region "SupNbr"
        public short SupNbr
        {
            get { return this.supNbr; }
            set { this.supNbr = value; }
        }
        #endregion

        #region "UsdotNbr"
        public int UsdotNbr
        {
            get { return this.usdotNbr; }
            set { this.usdotNbr = value; }
        }
        #endregion

        #region "Zip"
        public String Zip
        {
            get { return this.zip; }
            set { this.zip = value; }
        }
        #endregion

        #region "CntyCd"
        public String CntyCd
        {
            get { return this.cntyCd; }
            set { this.cntyCd = value; }
        }
        #endregion

        #region "WorkStationId"
        public String WorkStationId
        {
            get { return this.workStationId; }
            set { this.workStationId = value; }
        }
        #endregion

        #endregion"MU getters and setters"

        /// <summary>
        /// Appends each encrypted value followed by "##", so the result also ends in "##". For
        /// example, AccountNbr 12345 becomes "12345" through Convert.ToString, which is then
        /// encrypted and followed by "##". The order of the fields here must match the order
        /// setObject reads them in.
        /// </summary>
        public String getString()
        {
            // Starts empty and grows by one concatenation per field, nineteen in all.
            String temp = "";

            // A new DtoEncryptDecrypt is created on each call, and every field goes through that
            // one instance.
            DtoEncryptDecrypt dtoEncryptDecrypt = new DtoEncryptDecrypt();
            try
            {
                temp = temp + dtoEncryptDecrypt.stringEncryption(Convert.ToString(AccountNbr)) + "##";
                // Null becomes an empty string and other values are trimmed before encryption, so
                // leading and trailing spaces never survive a round trip, and null and empty are
                // written the same way.
                temp = temp + dtoEncryptDecrypt.stringEncryption(AddrLine1 == null ? "" : AddrLine1.Trim()) + "##";
                temp = temp + dtoEncryptDecrypt.stringEncryption(AddrLine2 == null ? "" : AddrLine2.Trim()) + "##";
                temp = temp + dtoEncryptDecrypt.stringEncryption(City == null ? "" : City.Trim()) + "##";
                temp = temp + dtoEncryptDecrypt.stringEncryption(CityCd == null ? "" : CityCd.Trim()) + "##";
                temp = temp + dtoEncryptDecrypt.stringEncryption(Cnty == null ? "" : Cnty.Trim()) + "##";
                temp = temp + dtoEncryptDecrypt.stringEncryption(Country == null ? "" : Country.Trim()) + "##";
                temp = temp + dtoEncryptDecrypt.stringEncryption(Convert.ToString(FlExpCcyy)) + "##";
                temp = temp + dtoEncryptDecrypt.stringEncryption(Convert.ToString(FlExpMm)) + "##";
                temp = temp + dtoEncryptDecrypt.stringEncryption(Convert.ToString(FlNbr)) + "##";
                temp = temp + dtoEncryptDecrypt.stringEncryption(Jur == null ? "" : Jur.Trim()) + "##";
                // DateTime.MinValue, the value of a timestamp that was never set, is written as an
                // empty string instead of a formatted date.
                temp = temp + dtoEncryptDecrypt.stringEncryption(LastUpdTs == DateTime.MinValue ? "" : StringUtil.DateTimeToString(LastUpdTs)) + "##";
                temp = temp + dtoEncryptDecrypt.stringEncryption(LastUpdUserid == null ? "" : LastUpdUserid.Trim()) + "##";
                temp = temp + dtoEncryptDecrypt.stringEncryption(OfficeId == null ? "" : OfficeId.Trim()) + "##";
                temp = temp + dtoEncryptDecrypt.stringEncryption(Convert.ToString(SupNbr)) + "##";
                temp = temp + dtoEncryptDecrypt.stringEncryption(Convert.ToString(UsdotNbr)) + "##";
                temp = temp + dtoEncryptDecrypt.stringEncryption(Zip == null ? "" : Zip.Trim()) + "##";
                temp = temp + dtoEncryptDecrypt.stringEncryption(CntyCd == null ? "" : CntyCd.Trim()) + "##";
                temp = temp + dtoEncryptDecrypt.stringEncryption(Convert.ToString(WorkStationId)) + "##";
            }
            catch (Exception e)
            {
                // Any failure in conversion or encryption goes back to the caller, so a partly
                // built string is never returned.
                throw e;
            }
            return temp;
        }

        /// <summary>
        /// Overwrites the fields of this object from a string in the getString layout. Fields are
        /// assigned in order, so if a conversion throws partway through, the fields before it
        /// already hold the new values and the rest keep their old ones.
        /// </summary>
        public void setObject(String tempString)
        {
            // Nineteen fields are read, at indexes 0 through 18. Adding a field means appending it
            // at the same position in both getString and setObject and raising this number.
            int arrayLength = 20;  // No.of.attributes + 1
            String[] tempStringArray = new String[arrayLength];

            DtoEncryptDecrypt dtoEncryptDecrypt = new DtoEncryptDecrypt();

            try
            {
                int i = 0;
                // The array allocated above is replaced by the one stringDecryption returns.
                tempStringArray = dtoEncryptDecrypt.stringDecryption(tempString, arrayLength);

                // Convert.ToInt32 and Convert.ToInt16 return 0 for a null piece but throw
                // FormatException for empty or non-numeric text and OverflowException for values
                // out of range. For example, a FlNbr of "40000" is above the short maximum of
                // 32767 and throws.
                this.AccountNbr = Convert.ToInt32(tempStringArray[i++]);
                this.AddrLine1 = tempStringArray[i++];
                this.AddrLine2 = tempStringArray[i++];
                this.City = tempStringArray[i++];
                this.CityCd = tempStringArray[i++];
                this.Cnty = tempStringArray[i++];
                this.Country = tempStringArray[i++];
                this.FlExpCcyy = Convert.ToInt16(tempStringArray[i++]);
                this.FlExpMm = Convert.ToInt16(tempStringArray[i++]);
                this.FlNbr = Convert.ToInt16(tempStringArray[i++]);
                this.Jur = tempStringArray[i++];
                // Parsed with StringUtil.ConvertToDateTime; getString wrote this piece either with
                // StringUtil.DateTimeToString or as an empty string for MinValue.
                this.LastUpdTs = StringUtil.ConvertToDateTime(tempStringArray[i++]);
                this.LastUpdUserid = tempStringArray[i++];
                this.OfficeId = tempStringArray[i++];
                this.SupNbr = Convert.ToInt16(tempStringArray[i++]);
                this.UsdotNbr = Convert.ToInt32(tempStringArray[i++]);
                this.Zip = tempStringArray[i++];
                this.CntyCd = tempStringArray[i++];
                this.WorkStationId = tempStringArray[i++];
            }
            catch (Exception e)
            {
                throw e;
            }
        }

    }
}
