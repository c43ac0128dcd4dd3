/*
 * Holds one address record of fifteen fields and turns it into a single text string and back.
 * getString encrypts each field's text with DtoEncryptDecrypt.stringEncryption and adds "##" after
 * each piece. setObject hands such a string, with a count of 15, to stringDecryption and assigns
 * the returned pieces to the properties by position. The two methods share nothing but the fields,
 * so the field order and count are their only contract and must change in both places together.
 * The copy constructor gives a second holder of the same fifteen values.
 */
using System;

namespace GenUtil.Dto.Enterprise
{
    public class McsPmtOwnerAddrDto
    {
        private string addrLine1;
        private string addrLine2;
        private string addrType;
        private int can;
        private string city;
        private string cityCd;
        private string country;
        private short flExpCcyy;
        private string jur;
        private DateTime lastUpdTs;
        private string lastUpdUserid;
        private string officeId;
        private short supNbr;
        private string zip;
        private int zipDpbc;

        /// <summary>
        /// Leaves every field at its default: null strings, zero numbers, and DateTime.MinValue for
        /// LastUpdTs, which getString writes as an empty entry.
        /// </summary>
        public McsPmtOwnerAddrDto()
        {

        }

        /// <summary>
        /// Copies all fifteen fields from the source through its properties; a null source throws
        /// NullReferenceException on the first read.
        /// </summary>
        public McsPmtOwnerAddrDto(McsPmtOwnerAddrDto mcsPmtOwnerAddr)
        {
            this.addrLine1 = mcsPmtOwnerAddr.AddrLine1;
            this.addrLine2 = mcsPmtOwnerAddr.AddrLine2;
            this.addrType = mcsPmtOwnerAddr.AddrType;
            this.can = mcsPmtOwnerAddr.Can;
            this.city = mcsPmtOwnerAddr.City;
            this.cityCd = mcsPmtOwnerAddr.CityCd;
            this.country = mcsPmtOwnerAddr.Country;
            this.flExpCcyy = mcsPmtOwnerAddr.FlExpCcyy;
            this.jur = mcsPmtOwnerAddr.Jur;
            this.lastUpdTs = mcsPmtOwnerAddr.LastUpdTs;
            this.lastUpdUserid = mcsPmtOwnerAddr.LastUpdUserid;
            this.officeId = mcsPmtOwnerAddr.OfficeId;
            this.supNbr = mcsPmtOwnerAddr.SupNbr;
            this.zip = mcsPmtOwnerAddr.Zip;
            this.zipDpbc = mcsPmtOwnerAddr.ZipDpbc;
        }

        //******* McsPmtOwnerAddr start Method ********\\	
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

        public string AddrType
        {
            get { return addrType; }
            set { addrType = value; }
        }

        public int Can
        {
            get { return can; }
            set { can = value; }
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

        public string Country
        {
            get { return country; }
            set { country = value; }
        }

        public short FlExpCcyy
        {
            get { return flExpCcyy; }
            set { flExpCcyy = value; }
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

        public short SupNbr
        {
            get { return supNbr; }
            set { supNbr = value; }
        }

        public string Zip
        {
            get { return zip; }
            set { zip = value; }
        }

        public int ZipDpbc
        {
            get { return zipDpbc; }
            set { zipDpbc = value; }
        }
        //******* McsPmtOwnerAddr end Method ********\\			


        public string getString()
        {

            string dtoString = "";

            GenUtil.Util.DtoEncryptDecrypt eDecrypt = new GenUtil.Util.DtoEncryptDecrypt();

            try
            {
                // A null AddrLine1 and an empty one produce the same entry, and leading or
                // trailing spaces are stored trimmed, so neither distinction survives.
                dtoString = dtoString + eDecrypt.stringEncryption(this.AddrLine1 == null ? "" : this.AddrLine1.Trim()) + "##";
                dtoString = dtoString + eDecrypt.stringEncryption(this.AddrLine2 == null ? "" : this.AddrLine2.Trim()) + "##";
                dtoString = dtoString + eDecrypt.stringEncryption(this.AddrType == null ? "" : this.AddrType.Trim()) + "##";
                // Numeric entries are never empty: a Can of 0 is written as "0", and a Can of 1234
                // as "1234".
                dtoString = dtoString + eDecrypt.stringEncryption(Convert.ToString(this.Can)) + "##";
                dtoString = dtoString + eDecrypt.stringEncryption(this.City == null ? "" : this.City.Trim()) + "##";
                dtoString = dtoString + eDecrypt.stringEncryption(this.CityCd == null ? "" : this.CityCd.Trim()) + "##";
                dtoString = dtoString + eDecrypt.stringEncryption(this.Country == null ? "" : this.Country.Trim()) + "##";
                dtoString = dtoString + eDecrypt.stringEncryption(Convert.ToString(this.FlExpCcyy)) + "##";
                dtoString = dtoString + eDecrypt.stringEncryption(this.Jur == null ? "" : this.Jur.Trim()) + "##";
                dtoString = dtoString + eDecrypt.stringEncryption(this.LastUpdTs == DateTime.MinValue ? "" : GenUtil.Util.StringUtil.DateTimeToString(this.LastUpdTs)) + "##";
                dtoString = dtoString + eDecrypt.stringEncryption(this.LastUpdUserid == null ? "" : this.LastUpdUserid.Trim()) + "##";
                dtoString = dtoString + eDecrypt.stringEncryption(this.OfficeId == null ? "" : this.OfficeId.Trim()) + "##";
                dtoString = dtoString + eDecrypt.stringEncryption(Convert.ToString(this.SupNbr)) + "##";
                dtoString = dtoString + eDecrypt.stringEncryption(this.Zip == null ? "" : this.Zip.Trim()) + "##";
                dtoString = dtoString + eDecrypt.stringEncryption(Convert.ToString(this.ZipDpbc)) + "##";
            }
            catch (Exception e)
            {
                // Any failure from encryption or formatting goes on to the caller, and no partial
                // string is returned.
                throw e;
            }
            return dtoString;
        }

        /// <summary>
        /// Overwrites every property from a string made by getString, reading the pieces in exactly
        /// the order getString writes them. A string with a different field order puts values into
        /// the wrong properties or fails to convert.
        /// </summary>
        public void setObject(string tempString)
        {
            int element = 15;
            // This array is replaced by the one stringDecryption returns, so its initial contents
            // never matter.
            string[] strElement = new string[element];

            GenUtil.Util.DtoEncryptDecrypt eDecrypt = new GenUtil.Util.DtoEncryptDecrypt();
            try
            {
                int i = 0;

                // The count of 15 matches the number of "##"-terminated entries that getString
                // writes.
                strElement = eDecrypt.stringDecryption(tempString, element);
                AddrLine1 = strElement[i++];
                AddrLine2 = strElement[i++];
                AddrType = strElement[i++];
                // Convert.ToInt32 and Convert.ToInt16 throw FormatException on empty or
                // non-numeric text, which getString never writes for these fields. They throw
                // OverflowException when the number is out of range, for example 40000 for a
                // short.
                Can = Convert.ToInt32(strElement[i++]);
                City = strElement[i++];
                CityCd = strElement[i++];
                Country = strElement[i++];
                FlExpCcyy = Convert.ToInt16(strElement[i++]);
                Jur = strElement[i++];
                LastUpdTs = GenUtil.Util.StringUtil.ConvertToDateTime(strElement[i++]);
                LastUpdUserid = strElement[i++];
                OfficeId = strElement[i++];
                SupNbr = Convert.ToInt16(strElement[i++]);
                Zip = strElement[i++];
                ZipDpbc = Convert.ToInt32(strElement[i++]);
            }
            catch (Exception e)
            {
                // A conversion failure reaches the caller after earlier properties have already
                // been overwritten, because assignment happens one field at a time.
                throw e;
            }
        }
    }
}
