/*
 * Holds one client address record in plain fields with get/set method pairs, and converts the
 * record to and from a single text form. getString converts 18 of the fields to text, encrypts
 * each one separately with DtoEncryptDecrypt and joins them with "##". setObject passes such a
 * string back to DtoEncryptDecrypt to get 18 parts and assigns them by position, so the two
 * methods must keep the same field order. equals compares the address content and the two address
 * dates. The cnty field has accessors but is not in the text form and is not compared by equals.
 */
using System;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.OO
{
    /// <summary>
    /// This class define the Setters/Getters method for the attributes of ODClientAddr  
    /// </summary>

    public class ODClientAddrDto
    {
        /// <summary>
        /// Each instance creates its own AppLogger for this type, and only getString and setObject
        /// write to it.
        /// </summary>
        private AppLogger logger = new AppLogger(typeof(ODClientAddrDto));

        /// <summary>
        /// accountNbr is written at index 0 and addrUId at index 1 of the text form. Neither one is
        /// compared by equals.
        /// </summary>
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
        /// cnty is separate from county below: it is not serialized and not compared.
        /// </summary>
        private string cnty;

        /// <summary>
        /// lastUpdTs and the other DateTime fields hold DateTime.MinValue until they are set, and
        /// getString writes that value's text for an unset date.
        /// </summary>
        private DateTime lastUpdTs;

        private string lastUpdUserId;

        private string county;

        private string countyCd;

        private DateTime addEffDate; 

        private DateTime addExpDate;


        public DateTime getAddEffDate()
        {
            return this.addEffDate;
        }

        public DateTime getAddExpDate()
        {
            return this.addExpDate;
        }

        public string getAddrlineOne()
        {
            return this.addrlineOne;
        }

        public string getAddrlineTwo()
        {
            return this.addrlineTwo;
        }

        public string getAddrType()
        {
            return this.addrType;
        }

        public string getCity()
        {
            return this.city;
        }

        public string getCnty()
        {
            return this.cnty;
        }

        public string getCountry()
        {
            return this.country;
        }

        public string getJur()
        {
            return this.jur;
        }

        public DateTime getLastUpdTs()
        {
            return this.lastUpdTs;
        }

        public string getLastUpdUserId()
        {
            return this.lastUpdUserId;
        }

        public int getAddrUID()
        {
            return this.addrUId;
        }

        public string getZip()
        {
            return this.zip;
        }

        public string getZipDelPoint()
        {
            return this.zipDelPoint;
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
            return this.cityCd;
        }

        public void setCityCd(string value)
        {
            this.cityCd = value;
        }

        public int getAccountNbr()
        {
            return this.accountNbr;
        }

        public string getCounty()
        {
            return this.county;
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
            return this.countyCd;
        }

        public void setCountyCd(string value)
        {
            this.countyCd = value;
        }

        public string getPermitTypeInd()
        {
            return this.permitTypeInd;
        }

        public void setPermitTypeInd(string value)
        {
            this.permitTypeInd = value;
        }

        /// <summary>
        /// Each value is turned into text, encrypted on its own and followed by "##", so the 18
        /// fields produce 18 separators, including one at the end. For example, with account 42 and
        /// address id 7, the result starts with the encryption of "42", then "##", then the
        /// encryption of "7", then "##".
        /// </summary>
        public string getString()
        {
            string dtoString = "";
            DtoEncryptDecrypt DtoED = new DtoEncryptDecrypt();
            logger.debug("start - ODClientAddrDto.getString()");
            try
            {
                dtoString = DtoED.stringEncryption(Convert.ToString(getAccountNbr())) + "##";
                dtoString += DtoED.stringEncryption(Convert.ToString(getAddrUID())) + "##";
                // Null permit type, address type, both address lines, jur and last-update user are
                // replaced with "" before encryption. City, zip, city code, delivery point,
                // country, county and county code go to stringEncryption as they are.
                dtoString += DtoED.stringEncryption(getPermitTypeInd() == null ? "" : getPermitTypeInd()) + "##";
                dtoString += DtoED.stringEncryption(getAddrType() == null ? "" : getAddrType()) + "##";
                dtoString += DtoED.stringEncryption(getAddrlineOne() == null ? "" : getAddrlineOne() )+ "##";
                dtoString += DtoED.stringEncryption(getAddrlineTwo() == null ? "": getAddrlineTwo()) + "##";               
                dtoString += DtoED.stringEncryption(getCity())+ "##";
                dtoString += DtoED.stringEncryption(getJur() == null ? "":getJur())+ "##";
                dtoString += DtoED.stringEncryption(getZip())+ "##";
                dtoString += DtoED.stringEncryption(getCityCd())+ "##";
                dtoString += DtoED.stringEncryption(getZipDelPoint())+ "##";
                dtoString += DtoED.stringEncryption(getCountry())+ "##";
                dtoString += DtoED.stringEncryption(getCounty())+ "##";
                // Dates are written with Convert.ToString, which uses the current culture, so
                // setObject must parse them under a culture that reads the same format.
                dtoString += DtoED.stringEncryption(Convert.ToString(getAddEffDate())) + "##";
                dtoString += DtoED.stringEncryption(Convert.ToString(getAddExpDate())) + "##";
                dtoString += DtoED.stringEncryption(getCountyCd()) + "##";
                dtoString += DtoED.stringEncryption(Convert.ToString(getLastUpdTs())) + "##";
                dtoString += DtoED.stringEncryption(getLastUpdUserId() == null ? "": getLastUpdUserId()) + "##";
            }
            catch (Exception e)
            {
                // Any failure is logged as fatal and passed on to the caller, so no partial string
                // is ever returned.
                logger.fatal("Exception - ODClientAddrDto.getString() : " + e.Message, e);
                throw e;
            }
            logger.debug("end - ODClientAddrDto.getString()");
            return dtoString;
        }

        /// <summary>
        /// Compares twelve fields. The ten strings use string.Equals, which is ordinal,
        /// case-sensitive and treats two nulls as equal; the other two are the address dates.
        /// Account number, address id, permit type, jur, cnty and both last-update fields are
        /// ignored, so records for different accounts can compare equal. Because the name is
        /// lowercase, this does not override Object.Equals, and collections and == still compare
        /// references.
        /// </summary>
        public bool equals(object o)
        {
            ODClientAddrDto foDjLnkAddrDto;
            bool isSame = false;
            // The exact type check makes null, other types and subclass instances all return
            // false.
            if (o != null && o.GetType() == typeof(ODClientAddrDto))
            {
                foDjLnkAddrDto = (ODClientAddrDto)o;
                if (string.Equals(getAddrType(), foDjLnkAddrDto.getAddrType()) &&
                string.Equals(getAddrlineOne(), foDjLnkAddrDto.getAddrlineOne()) &&
                string.Equals(getAddrlineTwo(), foDjLnkAddrDto.getAddrlineTwo()) &&
                string.Equals(getCity(), foDjLnkAddrDto.getCity()) &&
                string.Equals(getZip(), foDjLnkAddrDto.getZip()) &&
                string.Equals(getCityCd(), foDjLnkAddrDto.getCityCd()) &&
                string.Equals(getZipDelPoint(), foDjLnkAddrDto.getZipDelPoint()) &&
                string.Equals(getCountry(), foDjLnkAddrDto.getCountry()) &&
                string.Equals(getCounty(), foDjLnkAddrDto.getCounty()) &&
                string.Equals(getCountyCd(), foDjLnkAddrDto.getCountyCd()) &&
                object.Equals(getAddEffDate(), foDjLnkAddrDto.getAddEffDate()) &&
                object.Equals(getAddExpDate(), foDjLnkAddrDto.getAddExpDate()))
                {
                    isSame = true;
                }
            }
            return isSame;
        }

        /// <summary>
        /// Restores every serialized field from a string in the form getString produces, using the
        /// same index order.
        /// </summary>
        public void setObject(string clientAddrString)
        {
            int arraySize = 18;
            string[] arr = new string[arraySize];
            DtoEncryptDecrypt DtoED = new DtoEncryptDecrypt();
            logger.debug("start - ODClientAddrDto.setObject()");
            try
            {
                // stringDecryption is asked for 18 parts, one for each field getString writes. The
                // indexes below follow getString's order one to one.
                arr = DtoED.stringDecryption(clientAddrString, arraySize);
                // Convert.ToInt32 throws FormatException on non-numeric text and returns 0 for a
                // null part.
                setAccountNbr(Convert.ToInt32(arr[0]));
                setAddrUID(Convert.ToInt32(arr[1]));
                setPermitTypeInd(arr[2]);
                setAddrType(arr[3]);
                setAddrlineOne(arr[4]);
                // Only the second address line turns "" back into null. The other fields that
                // getString stored as "" for null come back as "".
                setAddrlineTwo(arr[5].Equals("") ? null : arr[5]);
                setCity(arr[6]);
                setJur(arr[7]);
                setZip(arr[8]);
                setCityCd(arr[9]);
                setZipDelPoint(arr[10]);
                setCountry(arr[11]);
                setCounty(arr[12]);
                // Indexes 13 and 14 are parsed as date text in the current culture. A part that is
                // not a date makes Convert.ToDateTime throw.
                setAddEffDate(Convert.ToDateTime(arr[13]));
                setAddExpDate(Convert.ToDateTime(arr[14]));
                setCountyCd(arr[15]);
                // An empty timestamp part becomes DateTime.MinValue instead of being parsed, so a
                // blank index 16 does not throw.
                setLastUpdTs(arr[16].Equals("") ? DateTime.MinValue : Convert.ToDateTime(arr[16]));
                setLastUpdUserId(arr[17]);

            }
            catch (Exception e)
            {
                // Fields assigned before the failing index keep their new values, so the object is
                // left partly updated when the exception reaches the caller.
                logger.fatal("Exception - ODClientAddrDto.setObject() : " + e.Message, e);
                throw e;
            }
            logger.debug("End - ODClientAddrDto.setObject()");
        }
    }
}
