/*
 * Holds one client address and exposes each value in three ways. The [DataMember] properties serve
 * data-contract serialization, and Java-style get and set methods work over the same backing
 * fields. getString and setObject turn the record into 22 encrypted pieces joined with "##" and
 * back again. The pieces are written and read by fixed position, so getString, the indexes in
 * setObject and the count of 22 must change together. equals judges two addresses by their address
 * content only and ignores identifiers, dates and audit fields.
 */
using System;
using System.Runtime.Serialization;
namespace GenUtil.Dto.Enterprise
{

    /// <summary>
    /// DataContractSerializer includes only the members marked [DataMember], which here are the
    /// public properties; it ignores the get and set methods.
    /// </summary>
    [DataContract]
    public class EntClientAddressDto
    {
        /// <summary>
        /// Backing fields start as 0, null or DateTime.MinValue. The properties and the get and set
        /// methods read and write these same fields, so each path sees changes made through the
        /// other.
        /// </summary>
        int _can = 0;
        int _uid = 0;
        string _appTypeInd = null;
        String _addrType = null;
        String _addrlineOne = null;
        String _addrlineTwo = null;

        String _city = null;
        String _juris = null;
        String _zip = null;
        string _cityCd = null;
        String _zipDelPoint = null;
        String _country = null;

        [DataMember]
        public int can
        {
            get { return _can; } 
            set { _can = value; }
        }

        [DataMember]
        public int uid
        {
            get { return _uid; }
            set { _uid = value; }
        }

        [DataMember]
        public string appTypeInd
        {
            get { return _appTypeInd; }
            set { _appTypeInd = value; }
        }

        [DataMember]
        public string addrType
        {
            get { return _addrType; }
            set { _addrType = value; }
        }

        [DataMember]
        public string addrlineOne
        {
            get { return _addrlineOne; }
            set { _addrlineOne = value; }
        }

        [DataMember]
        public string addrlineTwo
        {
            get { return _addrlineTwo; }
            set { _addrlineTwo = value; }
        }

        [DataMember]
        public string city
        {
            get { return _city; }
            set { _city = value; }
        }

        [DataMember]
        public string juris
        {
            get { return _juris; }
            set { _juris = value; }
        }

        [DataMember]
        public string zip
        {
            get { return _zip; }
            set { _zip = value; }
        }

        [DataMember]
        public string cityCd
        {
            get { return _cityCd; }
            set { _cityCd = value; }
        }

        [DataMember]
        public string zipDelPoint
        {
            get { return _zipDelPoint; }
            set { _zipDelPoint = value; }
        }

        [DataMember]
        public string country
        {
            get { return _country; }
            set { _country = value; }
        }

        DateTime _lastUpdTs = DateTime.MinValue;
        String _lastUpdUserId = null;

        [DataMember]
        public DateTime lastUpdTs
        {
            get { return _lastUpdTs; }
            set { _lastUpdTs = value; }
        }

        [DataMember]
        public string lastUpdUserId
        {
            get { return _lastUpdUserId; }
            set { _lastUpdUserId = value; }
        }

        String _county = null;
        String _countyCd = null;

        [DataMember]
        public string county
        {
            get { return _county; }
            set { _county = value; }
        }

        [DataMember]
        public string countyCd
        {
            get { return _countyCd; }
            set { _countyCd = value; }
        }

        /// <summary>
        /// Both dates default to MinValue, which getString still writes as a full date text rather
        /// than as empty.
        /// </summary>
        DateTime _addEffDate = DateTime.MinValue;
        DateTime _addExpDate = DateTime.MinValue;

        [DataMember]
        public DateTime addEffDate
        {
            get { return _addEffDate; }
            set { _addEffDate = value; }
        }

        [DataMember]
        public DateTime addExpDate
        {
            get { return _addExpDate; }
            set { _addExpDate = value; }
        }

        public DateTime getAddEffDate()
        {
            return _addEffDate;
        }

        public DateTime getAddExpDate()
        {
            return _addExpDate;
        }

        public String getAddrlineOne()
        {
            return _addrlineOne;
        }

        public String getAddrlineTwo()
        {
            return _addrlineTwo;
        }

        public String getAddrType()
        {
            return _addrType;
        }

        public String getCity()
        {
            return _city;
        }

        public String getCountry()
        {
            return _country;
        }

        public String getJuris()
        {
            return _juris;
        }

        public DateTime getLastUpdTs()
        {
            return _lastUpdTs;
        }

        public String getLastUpdUserId()
        {
            return _lastUpdUserId;
        }

        public int getUid()
        {
            return _uid;
        }

        public String getZip()
        {
            return _zip;
        }

        public String getZipDelPoint()
        {
            return _zipDelPoint;
        }

        public void setAddEffDate(DateTime date)
        {
            _addEffDate = date;
        }

        public void setAddExpDate(DateTime date)
        {
            _addExpDate = date;
        }

        public void setAddrlineOne(String value)
        {
            _addrlineOne = value;
        }

        public void setAddrlineTwo(String value)
        {
            _addrlineTwo = value;
        }

        public void setAddrType(String value)
        {
            _addrType = value;
        }

        public void setCity(String value)
        {
            _city = value;
        }

        public void setCountry(String value)
        {
            _country = value;
        }

        public void setJuris(String value)
        {
            _juris = value;
        }

        public void setLastUpdTs(DateTime timestamp)
        {
            _lastUpdTs = timestamp;
        }

        public void setLastUpdUserId(String value)
        {
            _lastUpdUserId = value;
        }

        public void setUid(int i)
        {
            _uid = i;
        }

        public void setZip(String value)
        {
            _zip = value;
        }

        public void setZipDelPoint(String value)
        {
            _zipDelPoint = value;
        }

        public String getCityCd()
        {
            return _cityCd;
        }

        public void setCityCd(String value)
        {
            _cityCd = value;
        }

        public int getCan()
        {
            return _can;
        }

        public String getCounty()
        {
            return _county;
        }


        public void setCan(int i)
        {
            _can = i;
        }

        public void setCounty(String value)
        {
            _county = value;
        }

        public String getCountyCd()
        {
            return _countyCd;
        }

        public void setCountyCd(String value)
        {
            _countyCd = value;
        }

        public string getAppTypeInd()
        {
            return _appTypeInd;
        }

        public void setAppTypeInd(string value)
        {
            _appTypeInd = value;
        }

        string officeId = null;
        [DataMember]    
        public string OfficeId
        {
            get { return officeId; }
            set { officeId = value; }
        }

        string validAddressInd = null;
        [DataMember]
        public string ValidAddressInd
        {
            get { return validAddressInd; }
            set { validAddressInd = value; }
        }

        string attnTo = null;
        [DataMember]        
        public string AttnTo
        {
            get { return attnTo; }
            set { attnTo = value; }
        }

        string workStationId = null;
        [DataMember]
        public string WorkStationId
        {
            get { return workStationId; }
            set { workStationId = value; }
        }

        /// <summary>
        /// Joins 22 encrypted pieces, each followed by "##". Unlike the other DTOs, it does not
        /// trim strings, and only some of them get a null-to-empty check: city, zip, cityCd,
        /// zipDelPoint, country, county and countyCd go to stringEncryption as they are. Exceptions
        /// are rethrown.
        /// </summary>
        public String getString()
        {
            String tempString = "";

            Util.DtoEncryptDecrypt dto = new Util.DtoEncryptDecrypt();

            try
            {
                // can and uid are ints and are always written as digits, 0 for an unset value,
                // which setObject's Convert.ToInt32 can read back.
                tempString = dto.stringEncryption(Convert.ToString(getCan())) + "##";
                tempString = tempString + dto.stringEncryption(Convert.ToString(getUid())) + "##";
                tempString = tempString + dto.stringEncryption(getAppTypeInd() == null ? "" : getAppTypeInd()) + "##";
                tempString = tempString + dto.stringEncryption(getAddrType() == null ? "" : getAddrType()) + "##";
                tempString = tempString + dto.stringEncryption(getAddrlineOne() == null ? "" : getAddrlineOne()) + "##";
                tempString = tempString + dto.stringEncryption(getAddrlineTwo() == null ? "" : getAddrlineTwo()) + "##";
                tempString = tempString + dto.stringEncryption(getCity()) + "##";
                tempString = tempString + dto.stringEncryption(getJuris() == null ? "" : getJuris()) + "##";
                tempString = tempString + dto.stringEncryption(getZip()) + "##";
                tempString = tempString + dto.stringEncryption(getCityCd()) + "##";
                tempString = tempString + dto.stringEncryption(getZipDelPoint()) + "##";
                tempString = tempString + dto.stringEncryption(getCountry()) + "##";
                tempString = tempString + dto.stringEncryption(getCounty()) + "##";
                tempString = tempString + dto.stringEncryption(getCountyCd()) + "##";
                // Dates are written with Convert.ToString, a culture-formatted date text, and
                // setObject reads indexes 14 and 15 back through Convert.ToDateTime.
                tempString = tempString + dto.stringEncryption(Convert.ToString(getAddEffDate())) + "##";
                tempString = tempString + dto.stringEncryption(Convert.ToString(getAddExpDate())) + "##";
                // lastUpdTs is written as date text even at MinValue, while setObject also accepts
                // empty text for it and maps that to MinValue.
                tempString = tempString + dto.stringEncryption(Convert.ToString(getLastUpdTs())) + "##";
                tempString = tempString + dto.stringEncryption(getLastUpdUserId() == null ? "" : getLastUpdUserId()) + "##";
                tempString = tempString + dto.stringEncryption(OfficeId == null ? "" : OfficeId) + "##";
                tempString = tempString + dto.stringEncryption(validAddressInd == null ? "" : validAddressInd) + "##";
                // Convert.ToString returns a string argument unchanged, so a null WorkStationId
                // stays null here instead of becoming empty.
                tempString = tempString + dto.stringEncryption(Convert.ToString(WorkStationId)) + "##";
                tempString = tempString + dto.stringEncryption(AttnTo == null ? "" : AttnTo) + "##";
                
            }
            catch (Exception Ex)
            {
                throw Ex;
            }

            return tempString;
        }

        /// <summary>
        /// This is a lowercase method, not an override of Object.Equals, so collections and Equals
        /// calls do not use it, and GetHashCode is unaffected. It returns true only for another
        /// instance of exactly this type, not a subclass, whose address content matches.
        /// </summary>
        public bool equals(object o)
        {
            bool isEqual = false;
            if (o != null && o.GetType() == typeof(EntClientAddressDto))
            {
                EntClientAddressDto other = (EntClientAddressDto)o;

                // addrType is compared as it is, ordinal and case-sensitive, so "M" and "M "
                // differ. The two lines, city, zip, country, county and juris are compared after
                // Util.StringUtil.trimToEmpty, and countyCd goes through IsEqualNumericStrings.
                // can, uid, appTypeInd, cityCd, zipDelPoint, the dates, the audit fields,
                // OfficeId, ValidAddressInd, WorkStationId and AttnTo are not compared.
                if (String.Equals(this.getAddrType(), other.getAddrType())
                    && String.Equals(Util.StringUtil.trimToEmpty(this.getAddrlineOne()), Util.StringUtil.trimToEmpty(other.getAddrlineOne()))
                    && String.Equals(Util.StringUtil.trimToEmpty(this.getAddrlineTwo()), Util.StringUtil.trimToEmpty(other.getAddrlineTwo()))
                    && String.Equals(Util.StringUtil.trimToEmpty(this.getCity()), Util.StringUtil.trimToEmpty(other.getCity()))
                    && String.Equals(Util.StringUtil.trimToEmpty(this.getZip()), Util.StringUtil.trimToEmpty(other.getZip()))
                    && String.Equals(Util.StringUtil.trimToEmpty(this.getCountry()), Util.StringUtil.trimToEmpty(other.getCountry()))
                    && String.Equals(Util.StringUtil.trimToEmpty(this.getCounty()), Util.StringUtil.trimToEmpty(other.getCounty()))
                    && String.Equals(Util.StringUtil.trimToEmpty(this.getJuris()), Util.StringUtil.trimToEmpty(other.getJuris()))
                    && Util.StringUtil.IsEqualNumericStrings(this.countyCd, other.countyCd))
                {
                    isEqual = true;
                }
                else
                    isEqual = false;
            }
            else
                isEqual = false;

            return isEqual;
        }
        /// <summary>
        /// Reads the pieces by fixed index, so index n must be the n-th piece getString wrote.
        /// Properties are set in order, so a failing conversion leaves the earlier ones updated and
        /// the later ones unchanged before the exception is rethrown.
        /// </summary>
        public void setObject(string EntClientString)
        {
            int splitCount = 22;
            String[] splitArray = new String[splitCount];

            Util.DtoEncryptDecrypt dto = new Util.DtoEncryptDecrypt();

            try
            {
                splitArray = dto.stringDecryption(EntClientString, splitCount);

                // Convert.ToInt32 throws FormatException on empty or non-numeric text, so pieces 0
                // and 1 must hold digits.
                setCan(Convert.ToInt32(splitArray[0]));
                setUid(Convert.ToInt32(splitArray[1]));
                setAppTypeInd(splitArray[2]);
                setAddrType(splitArray[3]);
                setAddrlineOne(splitArray[4]);
                // Empty pieces at indexes 5, 18, 19 and 21 become null again, matching what
                // getString wrote as empty from null; the other string pieces keep empty text.
                setAddrlineTwo(splitArray[5].Equals("") ? null : splitArray[5]);
                setCity(splitArray[6]);
                setJuris(splitArray[7]);
                setZip(splitArray[8]);
                setCityCd(splitArray[9]);
                setZipDelPoint(splitArray[10]);
                setCountry(splitArray[11]);
                setCounty(splitArray[12]);
                setCountyCd(splitArray[13]);
                // Convert.ToDateTime parses with the current culture, so writer and reader must
                // share date formats; these two dates get no empty check, so an empty piece throws
                // FormatException.
                setAddEffDate(Convert.ToDateTime(splitArray[14]));
                setAddExpDate(Convert.ToDateTime(splitArray[15]));
                // An empty piece becomes DateTime.MinValue instead of being parsed.
                setLastUpdTs((splitArray[16].Equals("")) ? DateTime.MinValue : Convert.ToDateTime(splitArray[16]));
                setLastUpdUserId(splitArray[17]);
                OfficeId = splitArray[18].Equals("") ? null : splitArray[18];
                ValidAddressInd = splitArray[19].Equals("") ? null : splitArray[19];
                WorkStationId = splitArray[20];
                AttnTo = splitArray[21].Equals("") ? null : splitArray[21];
            }
            catch(Exception Ex)
            {
                throw Ex;
            }
        }

        public int compareTo(Object o)
        {
            return 0;
        }
    }
}
