/*
 * Holds one owner-address record for a license as mutable properties over 22 private fields and
 * converts it to and from a single encrypted text string. getString encrypts each value separately
 * with DtoEncryptDecrypt and appends "##" after each, in the same order the fields are declared.
 * setObject passes the string and the count 22 to stringDecryption and assigns the resulting array
 * back position by position in that order. The copy constructor duplicates every field. A new
 * field has to go into all three places at the same position, or every later value lands on the
 * wrong property.
 */
using System;

using Utility.Standard.Util;

namespace Utility.Standard.Dto.License
{
    /// <summary>
    /// LastUpdTs is the only date. Can, LicId and ZipDpbc are ints, LicExpCcyy, LicNbr and SupNbr
    /// are shorts, and the remaining fifteen values are strings; each kind has its own rule in
    /// getString and setObject.
    /// </summary>
    public class McsLicOwnerAddrDto
    {
        private string addrLine1;
        private string addrLine2;
        private string addrType;
        private string attention;
        private int can;
        private string city;
        private string cityCd;
        private string cnty;
        private string cntyCd;
        private string country;
        private string jur;
        /// <summary>
        /// Defaults to DateTime.MinValue until set, and getString writes that default as an empty
        /// segment.
        /// </summary>
        private DateTime lastUpdTs;
        private string lastUpdUserid;
        private short licExpCcyy;
        private int licId;
        private short licNbr;
        private string officeId;
        private short supNbr;
        private string validAddressInd;
        private string workstationId;
        private string zip;
        /// <summary>
        /// Held as an int, so any leading zeros in the digits cannot be kept. It is written with
        /// ToString and read back with Convert.ToInt32.
        /// </summary>
        private int zipDpbc;

        /// <summary>
        /// Leaves strings null, numbers 0 and LastUpdTs at DateTime.MinValue, a state that
        /// getString writes as empty segments and zeros.
        /// </summary>
        public McsLicOwnerAddrDto()
        {
        }

        /// <summary>
        /// Reads each of the 22 values from the source's public properties into this object's
        /// fields; a null source throws NullReferenceException. The assignments follow the same
        /// order as getString and setObject, so the three lists can be compared line by line when a
        /// field is added.
        /// </summary>
        public McsLicOwnerAddrDto(McsLicOwnerAddrDto mcsLicOwnerAddr)
        {
            this.addrLine1 = mcsLicOwnerAddr.AddrLine1;
            this.addrLine2 = mcsLicOwnerAddr.AddrLine2;
            this.addrType = mcsLicOwnerAddr.AddrType;
            this.attention = mcsLicOwnerAddr.Attention;
            this.can = mcsLicOwnerAddr.Can;
            this.city = mcsLicOwnerAddr.City;
            this.cityCd = mcsLicOwnerAddr.CityCd;
            this.cnty = mcsLicOwnerAddr.Cnty;
            this.cntyCd = mcsLicOwnerAddr.CntyCd;
            this.country = mcsLicOwnerAddr.Country;
            this.jur = mcsLicOwnerAddr.Jur;
            this.lastUpdTs = mcsLicOwnerAddr.LastUpdTs;
            this.lastUpdUserid = mcsLicOwnerAddr.LastUpdUserid;
            this.licExpCcyy = mcsLicOwnerAddr.LicExpCcyy;
            this.licId = mcsLicOwnerAddr.LicId;
            this.licNbr = mcsLicOwnerAddr.LicNbr;
            this.officeId = mcsLicOwnerAddr.OfficeId;
            this.supNbr = mcsLicOwnerAddr.SupNbr;
            this.validAddressInd = mcsLicOwnerAddr.ValidAddressInd;
            this.workstationId = mcsLicOwnerAddr.WorkstationId;
            this.zip = mcsLicOwnerAddr.Zip;
            this.zipDpbc = mcsLicOwnerAddr.ZipDpbc;
        }

        public string AddrLine1
        {
            get
            {
                return this.addrLine1;
            }
            set
            {
                this.addrLine1 = value;
            }
        }

        public string AddrLine2
        {
            get
            {
                return this.addrLine2;
            }
            set
            {
                this.addrLine2 = value;
            }
        }

        public string AddrType
        {
            get
            {
                return this.addrType;
            }
            set
            {
                this.addrType = value;
            }
        }

        public string Attention
        {
            get
            {
                return this.attention;
            }
            set
            {
                this.attention = value;
            }
        }

        public int Can
        {
            get
            {
                return this.can;
            }
            set
            {
                this.can = value;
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

        public string CityCd
        {
            get
            {
                return this.cityCd;
            }
            set
            {
                this.cityCd = value;
            }
        }

        public string Cnty
        {
            get
            {
                return this.cnty;
            }
            set
            {
                this.cnty = value;
            }
        }

        public string CntyCd
        {
            get
            {
                return this.cntyCd;
            }
            set
            {
                this.cntyCd = value;
            }
        }

        public string Country
        {
            get
            {
                return this.country;
            }
            set
            {
                this.country = value;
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

        public DateTime LastUpdTs
        {
            get
            {
                return this.lastUpdTs;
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
                return this.lastUpdUserid;
            }
            set
            {
                this.lastUpdUserid = value;
            }
        }

        public short LicExpCcyy
        {
            get
            {
                return this.licExpCcyy;
            }
            set
            {
                this.licExpCcyy = value;
            }
        }

        public int LicId
        {
            get
            {
                return this.licId;
            }
            set
            {
                this.licId = value;
            }
        }

        public short LicNbr
        {
            get
            {
                return this.licNbr;
            }
            set
            {
                this.licNbr = value;
            }
        }

        public string OfficeId
        {
            get
            {
                return this.officeId;
            }
            set
            {
                this.officeId = value;
            }
        }

        public short SupNbr
        {
            get
            {
                return this.supNbr;
            }
            set
            {
                this.supNbr = value;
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

        public string WorkstationId
        {
            get
            {
                return this.workstationId;
            }
            set
            {
                this.workstationId = value;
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

        public int ZipDpbc
        {
            get
            {
                return this.zipDpbc;
            }
            set
            {
                this.zipDpbc = value;
            }
        }

        /// <summary>
        /// Builds the string by appending each value's encrypted text followed by "##", giving 22
        /// segments and a trailing separator. Strings are null-checked and then trimmed, LastUpdTs
        /// is written empty when it equals DateTime.MinValue, and the six numbers use ToString. For
        /// example, a LicNbr of 3 is encrypted as the text "3".
        /// </summary>
        public string getString()
        {
            string tempString = "";
            DtoEncryptDecrypt encryptionObj = new DtoEncryptDecrypt();

            try
            {
                // Null is tested before Trim, so a missing string yields an empty segment instead
                // of a NullReferenceException.
                tempString += encryptionObj.stringEncryption(AddrLine1 == null ? "" : AddrLine1.Trim()) + "##";
                tempString += encryptionObj.stringEncryption(AddrLine2 == null ? "" : AddrLine2.Trim()) + "##";
                tempString += encryptionObj.stringEncryption(AddrType == null ? "" : AddrType.Trim()) + "##";
                tempString += encryptionObj.stringEncryption(Attention == null ? "" : Attention.Trim()) + "##";
                tempString += encryptionObj.stringEncryption(Can.ToString()) + "##";
                tempString += encryptionObj.stringEncryption(City == null ? "" : City.Trim()) + "##";
                tempString += encryptionObj.stringEncryption(CityCd == null ? "" : CityCd.Trim()) + "##";
                tempString += encryptionObj.stringEncryption(Cnty == null ? "" : Cnty.Trim()) + "##";
                tempString += encryptionObj.stringEncryption(CntyCd == null ? "" : CntyCd.Trim()) + "##";
                tempString += encryptionObj.stringEncryption(Country == null ? "" : Country.Trim()) + "##";
                tempString += encryptionObj.stringEncryption(Jur == null ? "" : Jur.Trim()) + "##";
                // Comparing against DateTime.MinValue lets an unset timestamp travel as an empty
                // value instead of as a formatted minimum date.
                tempString += encryptionObj.stringEncryption(LastUpdTs == DateTime.MinValue ? "" : StringUtil.DateTimeToString(LastUpdTs)) + "##";
                tempString += encryptionObj.stringEncryption(LastUpdUserid == null ? "" : LastUpdUserid.Trim()) + "##";
                tempString += encryptionObj.stringEncryption(LicExpCcyy.ToString()) + "##";
                tempString += encryptionObj.stringEncryption(LicId.ToString()) + "##";
                tempString += encryptionObj.stringEncryption(LicNbr.ToString()) + "##";
                tempString += encryptionObj.stringEncryption(OfficeId == null ? "" : OfficeId.Trim()) + "##";
                tempString += encryptionObj.stringEncryption(SupNbr.ToString()) + "##";
                tempString += encryptionObj.stringEncryption(ValidAddressInd == null ? "" : ValidAddressInd.Trim()) + "##";
                tempString += encryptionObj.stringEncryption(WorkstationId == null ? "" : WorkstationId.Trim()) + "##";
                tempString += encryptionObj.stringEncryption(Zip == null ? "" : Zip.Trim()) + "##";
                // The final value is also followed by "##", so the separator count equals the
                // value count.
                tempString += encryptionObj.stringEncryption(ZipDpbc.ToString()) + "##";
            }
            catch (Exception e)
            {
                throw e;
            }
            return tempString;
        }

        /// <summary>
        /// Restores the 22 properties from a string made by getString. It asks stringDecryption for
        /// 22 entries and walks the returned array with a running index, so s[0] becomes AddrLine1,
        /// s[4] becomes Can and s[21] becomes ZipDpbc. Each property is set as soon as its entry is
        /// read, so a failure partway leaves the earlier properties updated and the later ones
        /// unchanged.
        /// </summary>
        public void setObject(string tempString)
        {
            int len = 22;
            string[] s = new string[len];
            DtoEncryptDecrypt encryptionObj = new DtoEncryptDecrypt();
            try
            {
                int i = 0;
                s = encryptionObj.stringDecryption(tempString, len);
                // Strings are stored exactly as decoded. A value that was null when written
                // returns as the decoding of an empty segment rather than as null, and trimmed
                // spaces do not return.
                AddrLine1 = s[i++];
                AddrLine2 = s[i++];
                AddrType = s[i++];
                Attention = s[i++];
                // Convert.ToInt32 throws FormatException on an empty or non-numeric entry, and
                // Convert.ToInt16 further below also throws OverflowException beyond the short
                // range. A number written from the same type by getString fits.
                Can = Convert.ToInt32(s[i++]);
                City = s[i++];
                CityCd = s[i++];
                Cnty = s[i++];
                CntyCd = s[i++];
                Country = s[i++];
                Jur = s[i++];
                // The empty segment written for an unset date is handed to
                // StringUtil.ConvertToDateTime, so what an unset LastUpdTs becomes after a round
                // trip depends on that helper.
                LastUpdTs = StringUtil.ConvertToDateTime(s[i++]);
                LastUpdUserid = s[i++];
                LicExpCcyy = Convert.ToInt16(s[i++]);
                LicId = Convert.ToInt32(s[i++]);
                LicNbr = Convert.ToInt16(s[i++]);
                OfficeId = s[i++];
                SupNbr = Convert.ToInt16(s[i++]);
                ValidAddressInd = s[i++];
                WorkstationId = s[i++];
                Zip = s[i++];
                // ZipDpbc is the last of the 22 entries. An array shorter than 22 from
                // stringDecryption would throw IndexOutOfRangeException at the first missing
                // index.
                ZipDpbc = Convert.ToInt32(s[i++]);
            }
            catch (Exception e)
            {
                // Rethrows any decryption, indexing or conversion failure to the caller.
                throw e;
            }
        }
    }
}
