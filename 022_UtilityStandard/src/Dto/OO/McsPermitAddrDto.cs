/*
 * Holds one permit address as plain fields and converts it to and from a single text record.
 * getString passes the 20 values, in a fixed order, through DtoEncryptDecrypt.stringEncryption and
 * joins them with "##". setObject hands such a record to stringDecryption and assigns the pieces
 * back by position, so the two methods must keep the same field order. When writing, null strings
 * become empty, other strings are trimmed, and a date still at DateTime.MinValue becomes an empty
 * string. equals compares six address text fields, ignoring surrounding blanks and treating null
 * as empty.
 */
using System;

using Utility.Standard.Util;

namespace Utility.Standard.Dto.OO
{
    /// <summary>
    /// Address for the Laminated Permit.
    /// </summary>

    public class McsPermitAddrDto
    {
        /// <summary>
        /// These twenty fields are the whole serialised state. A new field has to be added to the
        /// copy constructor, getString and setObject at the same position, and the size in
        /// setObject has to be raised to match.
        /// </summary>
        private int accountNbr;
        /// <summary>
        /// A date that was never set stays at DateTime.MinValue, and getString writes that as an
        /// empty string.
        /// </summary>
        private DateTime addrEffDt;
        private DateTime addrExpDt;
        private string addrLine1;
        private string addrLine2;
        private string addrTypeInd;
        private int addrUid;
        private string city;
        private string cityCd;
        private string cnty;
        private string cntyCd;
        private string country;
        private string jur;
        private DateTime lastUpdTs;
        private string lastUpdUserid;
        private string officeId;
        private string permitTypeInd;
        private string validAddressInd;
        private string zip;
        private string zipDelPoint;

        public McsPermitAddrDto()
        {
        }

        /// <summary>
        /// copy constructor.
        /// </summary>
        public McsPermitAddrDto(McsPermitAddrDto mcsPermitAddr)
        {
            // Copies each field from the source one at a time, so a null argument throws
            // NullReferenceException on this first read. The copy shares string references, which
            // is harmless because .NET strings are immutable.
            accountNbr = mcsPermitAddr.AccountNbr;
            addrEffDt = mcsPermitAddr.AddrEffDt;
            addrExpDt = mcsPermitAddr.AddrExpDt;
            addrLine1 = mcsPermitAddr.AddrLine1;
            addrLine2 = mcsPermitAddr.AddrLine2;
            addrTypeInd = mcsPermitAddr.AddrTypeInd;
            addrUid = mcsPermitAddr.AddrUid;
            city = mcsPermitAddr.City;
            cityCd = mcsPermitAddr.CityCd;
            cnty = mcsPermitAddr.Cnty;
            cntyCd = mcsPermitAddr.CntyCd;
            country = mcsPermitAddr.Country;
            jur = mcsPermitAddr.Jur;
            lastUpdTs = mcsPermitAddr.LastUpdTs;
            lastUpdUserid = mcsPermitAddr.LastUpdUserid;
            officeId = mcsPermitAddr.OfficeId;
            permitTypeInd = mcsPermitAddr.PermitTypeInd;
            validAddressInd = mcsPermitAddr.ValidAddressInd;
            zip = mcsPermitAddr.Zip;
            zipDelPoint = mcsPermitAddr.ZipDelPoint;
        }

        public int AccountNbr
        {
            get { return accountNbr; }
            set { accountNbr = value; }
        }

        public DateTime AddrEffDt
        {
            get { return addrEffDt; }
            set { addrEffDt = value; }
        }

        public DateTime AddrExpDt
        {
            get { return addrExpDt; }
            set { addrExpDt = value; }
        }

        public string AddrLine1
        {
            get { return addrLine1; }
            set { addrLine1 = value; }
        }

        public string AddrLine2
        {
            get { return addrLine2; }
            set { addrLine2 = value; }
        }

        public string AddrTypeInd
        {
            get { return addrTypeInd; }
            set { addrTypeInd = value; }
        }

        public int AddrUid
        {
            get { return addrUid; }
            set { addrUid = value; }
        }

        public string City
        {
            get { return city; }
            set { city = value; }
        }

        public string CityCd
        {
            get { return cityCd; }
            set { cityCd = value; }
        }

        public string Cnty
        {
            get { return cnty; }
            set { cnty = value; }
        }

        public string CntyCd
        {
            get { return cntyCd; }
            set { cntyCd = value; }
        }

        public string Country
        {
            get { return country; }
            set { country = value; }
        }

        public string Jur
        {
            get { return jur; }
            set { jur = value; }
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

        public string PermitTypeInd
        {
            get { return permitTypeInd; }
            set { permitTypeInd = value; }
        }

        public string ValidAddressInd
        {
            get { return validAddressInd; }
            set { validAddressInd = value; }
        }

        public string Zip
        {
            get { return zip; }
            set { zip = value; }
        }

        public string ZipDelPoint
        {
            get { return zipDelPoint; }
            set { zipDelPoint = value; }
        }

        /// <summary>
        /// Builds the record that setObject reads back. Each value is written at a fixed position,
        /// so this order is part of the format.
        /// </summary>
        public string getString()
        {
            // Built by repeated concatenation. Each step appends the encrypted text of one value
            // followed by "##", so the finished record also ends with "##".
            string sbuf = "";
            // A new encryptor is created for each call, and nothing about the encoding is stored
            // on the DTO between getString and setObject.
            DtoEncryptDecrypt dtoED = new DtoEncryptDecrypt();
            try
            {
                // Integers are written through Convert.ToString, so AccountNbr 1234 becomes the
                // encryption of "1234", and 0 is written as "0", not as empty.
                sbuf = sbuf + dtoED.stringEncryption(Convert.ToString(AccountNbr)) + "##";
                // DateTime.MinValue, the default for a date that was never set, is written as an
                // empty string. Any other date goes through StringUtil.DateTimeToString.
                sbuf = sbuf + dtoED.stringEncryption(this.AddrEffDt.Equals(DateTime.MinValue) ? "" : StringUtil.DateTimeToString(AddrEffDt)) + "##";
                sbuf = sbuf + dtoED.stringEncryption(this.AddrExpDt.Equals(DateTime.MinValue) ? "" : StringUtil.DateTimeToString(AddrExpDt)) + "##";
                // Null becomes empty and other text is trimmed, so " 12 Main St " is written as
                // "12 Main St".
                sbuf = sbuf + dtoED.stringEncryption(AddrLine1 == null ? "" : AddrLine1.Trim()) + "##";
                sbuf = sbuf + dtoED.stringEncryption(AddrLine2 == null ? "" : AddrLine2.Trim()) + "##";
                sbuf = sbuf + dtoED.stringEncryption(AddrTypeInd == null ? "" : AddrTypeInd.Trim()) + "##";
                // AddrUid is the seventh value in the record, and setObject reads it back as the
                // seventh piece with Convert.ToInt32.
                sbuf = sbuf + dtoED.stringEncryption(Convert.ToString(AddrUid)) + "##";
                sbuf = sbuf + dtoED.stringEncryption(City == null ? "" : City.Trim()) + "##";
                sbuf = sbuf + dtoED.stringEncryption(CityCd == null ? "" : CityCd.Trim()) + "##";
                sbuf = sbuf + dtoED.stringEncryption(Cnty == null ? "" : Cnty.Trim()) + "##";
                sbuf = sbuf + dtoED.stringEncryption(CntyCd == null ? "" : CntyCd.Trim()) + "##";
                sbuf = sbuf + dtoED.stringEncryption(Country == null ? "" : Country.Trim()) + "##";
                sbuf = sbuf + dtoED.stringEncryption(Jur == null ? "" : Jur.Trim()) + "##";
                sbuf = sbuf + dtoED.stringEncryption(this.LastUpdTs.Equals(DateTime.MinValue) ? "" : StringUtil.DateTimeToString(LastUpdTs)) + "##";
                sbuf = sbuf + dtoED.stringEncryption(LastUpdUserid == null ? "" : LastUpdUserid.Trim()) + "##";
                sbuf = sbuf + dtoED.stringEncryption(OfficeId == null ? "" : OfficeId.Trim()) + "##";
                sbuf = sbuf + dtoED.stringEncryption(PermitTypeInd == null ? "" : PermitTypeInd.Trim()) + "##";
                sbuf = sbuf + dtoED.stringEncryption(ValidAddressInd == null ? "" : ValidAddressInd.Trim()) + "##";
                sbuf = sbuf + dtoED.stringEncryption(Zip == null ? "" : Zip.Trim()) + "##";
                sbuf = sbuf + dtoED.stringEncryption(ZipDelPoint == null ? "" : ZipDelPoint.Trim()) + "##";
            }
            catch (Exception e)
            {
                // Any failure reaches the caller, so no partial record is returned.
                throw e;
            }
            return sbuf;
        }

        /// <summary>
        /// Refills this instance from a record made by getString. Nothing is reset first.
        /// </summary>
        public void setObject(String tempString)
        {
            // Must equal the number of values getString writes (20), because this count is passed
            // to stringDecryption with the record.
            int size = 20;
            String[] dataFields = new String[size];
            DtoEncryptDecrypt dtoED = new DtoEncryptDecrypt();
            try
            {
                int i = 0;
                // The array created above is replaced by the one stringDecryption returns.
                dataFields = dtoED.stringDecryption(tempString, size);
                // i walks the pieces in the order getString wrote them. If a piece is not an
                // integer, Convert.ToInt32 throws FormatException, and the properties already
                // assigned keep their new values.
                AccountNbr = Convert.ToInt32(dataFields[i++]);
                // Date pieces go through StringUtil.ConvertToDateTime, the counterpart of
                // DateTimeToString in getString.
                AddrEffDt = StringUtil.ConvertToDateTime(dataFields[i++]);
                AddrExpDt = StringUtil.ConvertToDateTime(dataFields[i++]);
                // Text pieces are assigned exactly as they come back, with no trimming at this
                // step.
                AddrLine1 = dataFields[i++];
                AddrLine2 = dataFields[i++];
                AddrTypeInd = dataFields[i++];
                AddrUid = Convert.ToInt32(dataFields[i++]);
                City = dataFields[i++];
                CityCd = dataFields[i++];
                Cnty = dataFields[i++];
                CntyCd = dataFields[i++];
                Country = dataFields[i++];
                Jur = dataFields[i++];
                LastUpdTs = StringUtil.ConvertToDateTime(dataFields[i++]);
                LastUpdUserid = dataFields[i++];
                OfficeId = dataFields[i++];
                PermitTypeInd = dataFields[i++];
                ValidAddressInd = dataFields[i++];
                Zip = dataFields[i++];
                ZipDelPoint = dataFields[i++];
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// This is a typesafe equals examine critical fields.
        /// </summary>
        public bool equals(Object o)
        {
            // The result stays false unless the type check and all six comparisons pass.
            bool equals = false;
            // The type must match exactly, so a subclass instance never compares equal. This is a
            // separate method named equals, not an override of Object.Equals, so collections and
            // == do not use it.
            if (o != null && o.GetType() == typeof(McsPermitAddrDto))
            {
                if (o != null)
                {
                    McsPermitAddrDto thatO = (McsPermitAddrDto)o;
                    // A compared field that is null counts as empty, as in getString. Instances
                    // read back through setObject hold empty strings instead of nulls.
                    if (trimOrEmpty(AddrLine1).Equals(trimOrEmpty(thatO.AddrLine1)) &&
                        trimOrEmpty(AddrLine2).Equals(trimOrEmpty(thatO.AddrLine2)) &&
                        trimOrEmpty(City).Equals(trimOrEmpty(thatO.City)) &&
                        trimOrEmpty(Country).Equals(trimOrEmpty(thatO.Country)) &&
                        trimOrEmpty(Jur).Equals(trimOrEmpty(thatO.Jur)) &&
                        trimOrEmpty(Zip).Equals(trimOrEmpty(thatO.Zip)))
                    {
                        // Fields outside these six, such as AccountNbr, AddrUid, the dates and the
                        // codes, play no part. Two records on different accounts with the same
                        // address lines, city, country, Jur and Zip compare equal.
                        equals = true;
                    }
                }
            }
            return equals;
        }

        /// <summary>
        /// Used by equals so that values compare the same way getString would write them.
        /// trimOrEmpty(null) gives "" and trimOrEmpty(" Main ") gives "Main".
        /// </summary>
        private static string trimOrEmpty(string s)
        {
            return (s == null) ? "" : s.Trim();
        }
    }
}
