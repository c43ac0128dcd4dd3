/*
 * Holds one client address record and converts it to and from encrypted text. getString encrypts
 * 18 of the fields in a fixed order through DtoEncryptDecrypt and appends "##" after each.
 * setObject asks DtoEncryptDecrypt for 18 decrypted fragments and assigns them by position, so the
 * order in the two methods must stay the same. Fields are reached only through Java-style get/set
 * methods; there are no properties. equals compares the address content and its effective and
 * expiry dates, and leaves out AccountNbr, AddrUID, PermitTypeInd, Jur, Cnty and the last-update
 * fields.
 */
using log4net;
using System;

namespace GenUtil.Dto.OO
{
    /// <summary>
    /// There is no explicit constructor, so a new instance has both ints at 0, every string null
    /// and all three DateTime fields at DateTime.MinValue.
    /// </summary>
    public class ODClientAddrDto
    {
        /// <summary>
        /// One AppLogger per instance, used only by getString and setObject for their debug and
        /// fatal entries.
        /// </summary>
        GenUtil.Util.AppLogger logger = new GenUtil.Util.AppLogger(typeof(ODClientAddrDto));

        private int accountNbr;
        private int addrUId;
        private string permitTypeInd;
        private string addrType;
        private string addrlineOne;
        private string addrlineTwo;
        private string city;
        private string jur;
        private string zip;
        private string cityCd;
        private string zipDelPoint;
        private string country;
        /// <summary>
        /// cnty is separate from county below. getString does not write it, setObject does not read
        /// it and equals does not compare it, so its value stays only on the instance where it was
        /// set.
        /// </summary>
        private string cnty;
        private DateTime lastUpdTs;
        private string lastUpdUserId;
        /// <summary>
        /// county is the field that getString writes at index 12, setObject reads back and equals
        /// compares.
        /// </summary>
        private string county;
        private string countyCd;
        /// <summary>
        /// The effective and expiry dates have no empty-text check in setObject, unlike lastUpdTs,
        /// so their fragments must hold parsable date text.
        /// </summary>
        private DateTime addEffDate;
        private DateTime addExpDate;

        public DateTime getAddEffDate()
        {
            return addEffDate;
        }

        public DateTime getAddExpDate()
        {
            return addExpDate;
        }

        public string getAddrlineOne()
        {
            return addrlineOne;
        }

        public string getAddrlineTwo()
        {
            return addrlineTwo;
        }

        public string getAddrType()
        {
            return addrType;
        }

        public string getCity()
        {
            return city;
        }

        public string getCnty()
        {
            return cnty;
        }

        public string getCountry()
        {
            return country;
        }

        public string getJur()
        {
            return jur;
        }

        public DateTime getLastUpdTs()
        {
            return lastUpdTs;
        }

        public string getLastUpdUserId()
        {
            return lastUpdUserId;
        }

        public int getAddrUID()
        {
            return addrUId;
        }

        public string getZip()
        {
            return zip;
        }

        public string getZipDelPoint()
        {
            return zipDelPoint;
        }

        public void setAddEffDate(DateTime date)
        {
            this.addEffDate = date;
        }

        public void setAddExpDate(DateTime date)
        {
            this.addExpDate = date;
        }

        public void setAddrlineOne(string value)
        {
            this.addrlineOne = value;
        }

        public void setAddrlineTwo(string value)
        {
            this.addrlineTwo = value;
        }

        public void setCnty(string value)
        {
            this.cnty = value;
        }

        public void setAddrType(string value)
        {
            this.addrType = value;
        }

        public void setCity(string value)
        {
            this.city = value;
        }

        public void setCountry(string value)
        {
            this.country = value;
        }

        public void setJur(string value)
        {
            this.jur = value;
        }

        public void setLastUpdTs(DateTime timestamp)
        {
            this.lastUpdTs = timestamp;
        }

        public void setLastUpdUserId(string value)
        {
            this.lastUpdUserId = value;
        }

        public void setAddrUID(int i)
        {
            this.addrUId = i;
        }

        public void setZip(string value)
        {
            this.zip = value;
        }

        public void setZipDelPoint(string value)
        {
            this.zipDelPoint = value;
        }

        public string getCityCd()
        {
            return cityCd;
        }

        public void setCityCd(string value)
        {
            this.cityCd = value;
        }

        public int getAccountNbr()
        {
            return accountNbr;
        }

        public string getCounty()
        {
            return county;
        }

        public void setAccountNbr(int i)
        {
            this.accountNbr = i;
        }

        public void setCounty(string value)
        {
            this.county = value;
        }

        public string getCountyCd()
        {
            return countyCd;
        }

        public void setCountyCd(string value)
        {
            this.countyCd = value;
        }

        public string getPermitTypeInd()
        {
            return permitTypeInd;
        }

        public void setPermitTypeInd(string value)
        {
            this.permitTypeInd = value;
        }

        /// <summary>
        /// Writes the fragments in the order AccountNbr, AddrUID, PermitTypeInd, AddrType,
        /// AddrlineOne, AddrlineTwo, City, Jur, Zip, CityCd, ZipDelPoint, Country, County,
        /// AddEffDate, AddExpDate, CountyCd, LastUpdTs, LastUpdUserId. CountyCd sits after the two
        /// dates at index 15, not beside County. Each encrypted value is followed by "##", so the
        /// text ends with a separator, and setObject depends on exactly this order.
        /// </summary>
        public string getString()
        {
            string combinedString = "";
            // A new DtoEncryptDecrypt is created for each call; the instance keeps no reference to
            // it.
            GenUtil.Util.DtoEncryptDecrypt encryptUtil = new GenUtil.Util.DtoEncryptDecrypt();
            logger.debug("start - ODClientAddrDto.getString()");
            try
            {
                // The two int fields are written as decimal text so that Convert.ToInt32 in
                // setObject can read them back.
                combinedString = encryptUtil.stringEncryption(Convert.ToString((this.getAccountNbr()))) + "##";
                combinedString = combinedString + encryptUtil.stringEncryption(Convert.ToString((this.getAddrUID()))) + "##";
                // PermitTypeInd, AddrType, AddrlineOne, AddrlineTwo, Jur and LastUpdUserId have a
                // null replaced by "" before encryption.
                combinedString = combinedString + encryptUtil.stringEncryption(this.getPermitTypeInd() == null ? "" : this.getPermitTypeInd()) + "##";
                combinedString = combinedString + encryptUtil.stringEncryption(this.getAddrType() == null? "" : this.getAddrType()) + "##";
                combinedString = combinedString + encryptUtil.stringEncryption(this.getAddrlineOne() == null ? "" : this.getAddrlineOne()) + "##";
                combinedString = combinedString + encryptUtil.stringEncryption(this.getAddrlineTwo() == null ? "" : this.getAddrlineTwo()) + "##";
                // City, Zip, CityCd, ZipDelPoint, Country, County and CountyCd go to
                // stringEncryption exactly as stored, so a null value reaches it as null.
                combinedString = combinedString + encryptUtil.stringEncryption(this.getCity()) + "##";
                combinedString = combinedString + encryptUtil.stringEncryption(this.getJur() == null ? "" : this.getJur()) + "##";
                combinedString = combinedString + encryptUtil.stringEncryption(this.getZip()) + "##";
                combinedString = combinedString + encryptUtil.stringEncryption(this.getCityCd()) + "##";
                combinedString = combinedString + encryptUtil.stringEncryption(this.getZipDelPoint()) + "##";
                combinedString = combinedString + encryptUtil.stringEncryption(this.getCountry()) + "##";
                combinedString = combinedString + encryptUtil.stringEncryption(this.getCounty()) + "##";
                // Convert.ToString on a DateTime uses the current culture's general format, which
                // has no fractional seconds. After a round trip these dates keep whole seconds
                // only, and the text differs between cultures.
                combinedString = combinedString + encryptUtil.stringEncryption(Convert.ToString((this.getAddEffDate()))) + "##";
                combinedString = combinedString + encryptUtil.stringEncryption(Convert.ToString((this.getAddExpDate()))) + "##";
                combinedString = combinedString + encryptUtil.stringEncryption(this.getCountyCd()) + "##";
                // LastUpdTs uses the same culture-dependent text, and a DateTime.MinValue
                // timestamp is written as date text rather than as an empty fragment.
                combinedString = combinedString + encryptUtil.stringEncryption(Convert.ToString((this.getLastUpdTs()))) + "##";
                combinedString = combinedString + encryptUtil.stringEncryption(this.getLastUpdUserId() == null ? "" : this.getLastUpdUserId()) + "##";
            }
            catch (Exception e)
            {
                // A failure while building the string is logged at fatal and rethrown, so no
                // partial string is returned.
                logger.fatal("Exception - ODClientAddrDto.getString() : " + e.Message, e);
                throw e;
            }
            logger.debug("end - ODClientAddrDto.getString()");
            return combinedString;
        }

        /// <summary>
        /// Returns true only when o is exactly an ODClientAddrDto and AddrType, both address lines,
        /// City, Zip, CityCd, ZipDelPoint, Country, County, CountyCd and both dates match. Because
        /// identifiers are not compared, two records for different accounts with the same address
        /// are equal. It is a separate method and does not override Object.Equals.
        /// </summary>
        public bool equals(Object o)
        {
            bool equal = false;
            if (o != null && o.GetType() == typeof(ODClientAddrDto))
            {
                ODClientAddrDto addrDto = (ODClientAddrDto)o;
                // The static string.Equals treats two nulls as equal and compares ordinally.
                // DateTime.Equals compares ticks only, so dates that differ only in Kind still
                // match, while a date that lost its fractional seconds through getString and
                // setObject no longer matches its original.
                if (string.Equals(this.getAddrType(), addrDto.getAddrType()) &&
                    string.Equals(this.getAddrlineOne(), addrDto.getAddrlineOne()) &&
                    string.Equals(this.getAddrlineTwo(), addrDto.getAddrlineTwo()) &&
                    string.Equals(this.getCity(), addrDto.getCity()) &&
                    string.Equals(this.getZip(), addrDto.getZip()) &&
                    string.Equals(this.getCityCd(), addrDto.getCityCd()) &&
                    string.Equals(this.getZipDelPoint(), addrDto.getZipDelPoint()) &&
                    string.Equals(this.getCountry(), addrDto.getCountry()) &&
                    string.Equals(this.getCounty(), addrDto.getCounty()) &&
                    string.Equals(this.getCountyCd(),addrDto.getCountyCd()) &&
                    this.getAddEffDate().Equals(addrDto.getAddEffDate()) &&
                    this.getAddExpDate().Equals(addrDto.getAddExpDate()))
                {
                    equal = true;
                }
            }
            return equal;
        }
        
        /// <summary>
        /// Reads text built by getString: stringDecryption returns 18 fragments, and each index
        /// goes to the field written at that position. Fields are assigned in order, so a
        /// conversion failure at index 13 leaves indexes 0 to 12 already applied and the rest
        /// unchanged.
        /// </summary>
        public void setObject(string clientAddrString)
        {
            int fieldCountInSourceString = 18;
            string[] decryptedStringFragments = new string[fieldCountInSourceString];
            GenUtil.Util.DtoEncryptDecrypt encryptUtil = new GenUtil.Util.DtoEncryptDecrypt();
            logger.debug("start - ODClientAddrDto.setObject()");
            try
            {
                decryptedStringFragments = encryptUtil.stringDecryption(clientAddrString, fieldCountInSourceString);
                // Convert.ToInt32 throws FormatException on empty or non-numeric text and
                // OverflowException outside the int range; the catch logs and rethrows either one.
                this.setAccountNbr(Convert.ToInt32(decryptedStringFragments[0]));
                this.setAddrUID(Convert.ToInt32(decryptedStringFragments[1]));
                this.setPermitTypeInd(decryptedStringFragments[2]);
                this.setAddrType(decryptedStringFragments[3]);
                this.setAddrlineOne(decryptedStringFragments[4]);
                // Only AddrlineTwo turns an empty fragment into null; every other text field keeps
                // "".
                this.setAddrlineTwo(decryptedStringFragments[5].Equals("") ? null : decryptedStringFragments[5]);
                this.setCity(decryptedStringFragments[6]);
                this.setJur(decryptedStringFragments[7]);
                this.setZip(decryptedStringFragments[8]);
                this.setCityCd(decryptedStringFragments[9]);
                this.setZipDelPoint(decryptedStringFragments[10]);
                this.setCountry(decryptedStringFragments[11]);
                this.setCounty(decryptedStringFragments[12]);
                // Fields 13 and 14 are parsed as date text in the current culture, as getString
                // writes them with Convert.ToString.
                this.setAddEffDate(Convert.ToDateTime(decryptedStringFragments[13]));
                this.setAddExpDate(Convert.ToDateTime(decryptedStringFragments[14]));
                this.setCountyCd(decryptedStringFragments[15]);
                // Unlike the two dates above, an empty LastUpdTs fragment becomes
                // DateTime.MinValue instead of throwing.
                this.setLastUpdTs(decryptedStringFragments[16].Equals("") ? DateTime.MinValue : Convert.ToDateTime(decryptedStringFragments[16]));
                this.setLastUpdUserId(decryptedStringFragments[17]);
            }
            catch (Exception e)
            {
                // A failure in decryption or conversion is logged at fatal and rethrown, leaving
                // any earlier assignments in place.
                logger.fatal("Exception - ODClientAddrDto.setObject() : " + e.Message, e);
                throw e;
            }
            logger.debug("End - ODClientAddrDto.setObject()");
        }
    }
}
