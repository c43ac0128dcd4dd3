/*
 * Holds one business client record as a data contract and converts it to and from an encrypted
 * text form. Each value is stored in an auto-property or a private field. Those fields are reached
 * both through a serialized property and through Java-style get/set methods, so every path reads
 * and writes the same storage. getString encrypts thirty values one at a time with
 * DtoEncryptDecrypt and joins them with "##". setObject hands such a string to DtoEncryptDecrypt,
 * which splits and decrypts it into thirty parts, and assigns them back by position. equals
 * compares two instances over a chosen subset of fields.
 */
using System;
using System.Runtime.Serialization;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.Enterprise
{
    /// <summary>
    /// DataContractSerializer writes only members marked DataMember, so the private fields below
    /// are carried through their marked properties rather than on their own.
    /// </summary>
    [DataContract]
    public class BusinessClientDto
    {
        [DataMember]
        public int uid { get; set; }
        [DataMember]
        public String busShortName { get; set; }
        [DataMember]
        public String busType { get; set; }
        [DataMember]
        public String contactName { get; set; }
        [DataMember]
        public String emailId { get; set; }
        [DataMember]
        public String busPhone { get; set; }
        [DataMember]
        public String busPhoneExt { get; set; }
        /// <summary>
        /// Exposes mobileIND, the same field that getMobileIND and setMobileIND use, so a value set
        /// one way is seen the other way.
        /// </summary>
        [DataMember]
        public String MobileIND {
            get { return mobileIND; }
            set { mobileIND = value; }
        }
        [DataMember]
        public String busFax { get; set; }
        [DataMember]
        public int srvcProviderId { get; set; }
        [DataMember]
        public DateTime lastUpdTs { get; set; }
        [DataMember]
        public String lastUpdUserId { get; set; }
        [DataMember]
        public String dbaName { get; set; }
        [DataMember]
        public String cellNo { get; set; }

        /// <summary>
        /// Each private field here has a DataMember property over it, and several also have get/set
        /// methods; they add no checks, so null or any text passes straight through.
        /// </summary>
        private String mobileIND;
        private String busName;        
        private String firstName;
        private String middleName;
        private String lastName;
        private String nameSuffix;
        /// <summary>
        /// Until it is assigned, dob holds the DateTime default, DateTime.MinValue.
        /// </summary>
        private DateTime dob;
        private String _gender;
        private String ncc;
        /// <summary>
        /// As an int, can starts at 0, and getString writes it as decimal text at position 0.
        /// </summary>
        private int can;
        private String cellPhoneCarrier;
        private String officeId;
        /// <summary>
        /// The field is spelled Efiler and its property EFiler; getEfiler and setEfiler use the
        /// same field. equals compares it, but getString does not write it.
        /// </summary>
        private String Efiler;
        private string dbaShortName;
        private string docsCollected;
        private string workStationId;
        private string apVendorId;
        private int apVendorAddr;
        private string irpJur;
        private string iftaJur;
        /// <summary>
        /// BussName is the serialized name for busName, which getBusName and setBusName also read
        /// and write.
        /// </summary>
        [DataMember]
        public String BussName {
            get { return busName; }
            set { busName = value; }
        }
        [DataMember]
        public String FirstName {
            get { return firstName; }
            set { firstName = value; }
        }
        [DataMember]
        public String MiddleName {
            get { return middleName; }
            set { middleName = value; }
        }
        [DataMember]
        public String LastName {
            get { return lastName; }
            set { lastName = value; }
        }
        [DataMember]
        public String NameSuffix {
            get { return nameSuffix; }
            set { nameSuffix = value; }
        }
        [DataMember]
        public DateTime Dob {
            get { return dob; }
            set { dob = value; }
        }
        [DataMember]
        public String gender {
            get { return _gender; }
            set { _gender = value; }
        }
        [DataMember]
        public String Ncc {
            get { return ncc; }
            set { ncc = value; }
        }
        [DataMember]
        public int Can {
            get { return can; }
            set { can = value; }
        }
        [DataMember]
        public String CellPhoneCarrier {
            get { return cellPhoneCarrier; }
            set { cellPhoneCarrier = value; }
        }
        [DataMember]
        public String OfficeId {
            get { return officeId; }
            set { officeId = value; }
        }
        [DataMember]
        public String EFiler {
            get { return Efiler; }
            set { Efiler = value; }
        }

        public string getEfiler() {
            return this.Efiler;
        }

        public void setEfiler( String value) {
            this.Efiler = value;
        }

        /// <summary>
        /// These method-style accessors mirror the properties for callers that use get/set calls;
        /// getString and equals rely on several of them.
        /// </summary>
        public String getBusFax() {
            return this.busFax;
        }

        public String getBusName() {
            return this.busName;
        }

        public DateTime getDob() {
            return this.dob;
        }

        public String getNcc() {
            return this.ncc;
        }
        
        public String getBusPhone() {
            return this.busPhone;
        }

        public String getBusPhoneExt() {
            return this.busPhoneExt;
        }

        public String getMobileIND() {
            return this.mobileIND;
        }

        public String getBusShortName() {
            return this.busShortName;
        }
        
        public String getBusType() {
            return this.busType;
        }

        public String getContactName() {
            return this.contactName;
        }
        
        public String getEmailId() {
            return this.emailId;
        }

        public DateTime getLastUpdTs() {
            return this.lastUpdTs;
        }

        public String getLastUpdUserId() {
            return this.lastUpdUserId;
        }

        public int getUid() {
            return this.uid;
        }

        public int getSrvcProviderId() {
            return this.srvcProviderId;
        }

        public void setBusFax(String value) 
        {
            this.busFax = value;
        }

        public void setBusName(String value) {
            this.busName = value;
        }

        public void setNcc(String value) {
            this.ncc = value;
        }

        public void setDob(DateTime value) {
            this.dob = value;
        }

        public void setBusPhone(String value)
        {
            this.busPhone = value;
        }

        public void setBusPhoneExt(String value)
        {
            this.busPhoneExt = value;
        }

        public void setMobileIND(String value)
        {
            this.mobileIND = value;
        }

        public void setBusShortName(String value)
        {
            this.busShortName = value;
        }

        public void setBusType(String value)
        {
            this.busType = value;
        }

        public void setContactName(String value)
        {
            this.contactName = value;
        }

        public void setEmailId(String value)
        {
            this.emailId = value;
        }

        public void setLastUpdTs(DateTime timestamp)
        {
            this.lastUpdTs = timestamp;
        }

        public void setLastUpdUserId(String value)
        {
            this.lastUpdUserId = value;
        }

        public void setUid(int i)
        {
            this.uid = i;
        }

        public void setSrvcProviderId(int i)
        {
            this.srvcProviderId = i;
        }

        /// <summary>
        /// getCan and setCan work on the same can field as the Can property and are the path
        /// getString and setObject use for position 0.
        /// </summary>
        public int getCan() {
            return this.can;
        }

        public void setCan(int i)
        {
            this.can = i;
        }

        [DataMember]
        public String DbaShortName
        {
            set { dbaShortName = value; }
            get { return dbaShortName; }
        }

        [DataMember]
        public String DocsCollected
        {
            set { docsCollected = value; }
            get { return docsCollected; }
        }

        public String getDocsCollected() {
            return docsCollected;
        }

        public void setDocsCollected(String value) {
            docsCollected = value;
        }

        [DataMember]
        public string WorkStationId
        {
            set { workStationId = value; }
            get { return workStationId; }
        }

        [DataMember]
        public string ApVendorId
        {
            set { apVendorId = value; }
            get { return apVendorId; }
        }

        [DataMember]
        public int ApVendorAddr
        {
            set { apVendorAddr = value; }
            get { return apVendorAddr; }
        }

        [DataMember]
        public string IrpJur
        {
            set { irpJur = value; }
            get { return irpJur; }
        }

        [DataMember]
        public string IftaJur
        {
            set { iftaJur = value; }
            get { return iftaJur; }
        }

        /// <summary>
        /// Builds the encoded string by turning each of thirty values into text, passing it to
        /// stringEncryption and appending "##", so the result ends with a trailing "##". The
        /// position of each value is the contract with setObject: index 0 is can, 1 is uid, and so
        /// on up to 29, the mobile indicator. Adding, removing or reordering a line needs the same
        /// change there and in its parts count. srvcProviderId, Efiler and cellNo are not written.
        /// </summary>
        public String getString()
        {
            String sQuery = "";
            DtoEncryptDecrypt dtoEncryptDecrypt = new DtoEncryptDecrypt();
            try
            {
                // Integers become their decimal text, for example can 42 becomes "42", which
                // setObject parses back with Convert.ToInt32.
                sQuery = dtoEncryptDecrypt.stringEncryption(Convert.ToString(getCan())) + "##";
                sQuery += dtoEncryptDecrypt.stringEncryption(Convert.ToString(getUid())) + "##";
                // Text fields guarded by a null test are replaced by an empty string before
                // encryption.
                sQuery += dtoEncryptDecrypt.stringEncryption(getBusName() == null ? "" : getBusName()) + "##";
                sQuery += dtoEncryptDecrypt.stringEncryption(getBusShortName() == null ? "" : getBusShortName()) + "##";
                sQuery += dtoEncryptDecrypt.stringEncryption(getBusType() == null ? "" : getBusType()) + "##";
                sQuery += dtoEncryptDecrypt.stringEncryption(getContactName() == null ? "" : getContactName()) + "##";
                sQuery += dtoEncryptDecrypt.stringEncryption(Convert.ToString(getEmailId())) + "##";
                sQuery += dtoEncryptDecrypt.stringEncryption(getBusPhone() == null ? "" : getBusPhone()) + "##";
                sQuery += dtoEncryptDecrypt.stringEncryption(Convert.ToString(getBusPhoneExt())) + "##";
                sQuery += dtoEncryptDecrypt.stringEncryption(Convert.ToString(getBusFax())) + "##";
                // Convert.ToString formats the timestamp in the current culture, and setObject
                // reads it with Convert.ToDateTime in the current culture, so both ends need the
                // same culture.
                sQuery += dtoEncryptDecrypt.stringEncryption(Convert.ToString(getLastUpdTs())) + "##";
                sQuery += dtoEncryptDecrypt.stringEncryption(getLastUpdUserId() == null ? "" : getLastUpdUserId()) + "##";
                sQuery += dtoEncryptDecrypt.stringEncryption(cellPhoneCarrier == null ? "" : cellPhoneCarrier) + "##";
                sQuery += dtoEncryptDecrypt.stringEncryption(officeId == null ? "" : officeId) + "##";
                sQuery += dtoEncryptDecrypt.stringEncryption(dbaShortName == null ? "" : dbaShortName) + "##";
                sQuery += dtoEncryptDecrypt.stringEncryption(gender == null ? "" : gender) + "##";
                // dob is written with StringUtil.DateTimeToString and read in setObject with
                // StringUtil.ConvertToDateTime, so the two helpers have to stay in step.
                sQuery += dtoEncryptDecrypt.stringEncryption(StringUtil.DateTimeToString(dob)) + "##";
                sQuery += dtoEncryptDecrypt.stringEncryption(Ncc == null ? "" : Ncc) + "##";
                sQuery += dtoEncryptDecrypt.stringEncryption(FirstName == null ? string.Empty : FirstName) + "##";
                sQuery += dtoEncryptDecrypt.stringEncryption(MiddleName == null ? string.Empty : MiddleName) + "##";
                sQuery += dtoEncryptDecrypt.stringEncryption(dbaName == null ? string.Empty : dbaName) + "##";
                sQuery += dtoEncryptDecrypt.stringEncryption(docsCollected == null ? "" : getDocsCollected().ToString()) + "##";
                sQuery += dtoEncryptDecrypt.stringEncryption(LastName == null ? "" : LastName) + "##";
                sQuery += dtoEncryptDecrypt.stringEncryption(NameSuffix == null ? "" : NameSuffix) + "##";
                sQuery += dtoEncryptDecrypt.stringEncryption(Convert.ToString(WorkStationId)) + "##";
                sQuery += dtoEncryptDecrypt.stringEncryption(Convert.ToString(ApVendorId)) + "##";
                sQuery += dtoEncryptDecrypt.stringEncryption(Convert.ToString(ApVendorAddr)) + "##";
                sQuery += dtoEncryptDecrypt.stringEncryption(Convert.ToString(IrpJur)) + "##";
                sQuery += dtoEncryptDecrypt.stringEncryption(Convert.ToString(IftaJur)) + "##";
                sQuery += dtoEncryptDecrypt.stringEncryption(getMobileIND() == null ? string.Empty : getMobileIND()) + "##";
            }
            catch (Exception ex)
            {
                // Any exception from the encryption helper goes to the caller, and no partial
                // string is returned.
                throw ex;
            }

            return sQuery;
        }

        /// <summary>
        /// Returns true only when o is exactly a BusinessClientDto, so a subclass never matches,
        /// and every listed field agrees. Text goes through StringUtil.trimToEmpty and
        /// StringUtil.equalsIgnoreCase, srvcProviderId uses integer equality, and Dob is compared
        /// by its ToString text. uid, can, lastUpdTs, lastUpdUserId, officeId, dbaShortName,
        /// workStationId, apVendorId, apVendorAddr, irpJur and iftaJur are not compared. Because it
        /// is spelled with a lowercase e, it does not override Object.Equals, and GetHashCode is
        /// left as inherited.
        /// </summary>
        public bool equals(Object o)
        {
            bool isSame = false;
            // A null o or any other runtime type leaves isSame false.
            if (o != null && o.GetType() == typeof(BusinessClientDto))
            {
                if (o != null)
                {
                    BusinessClientDto businessClientDTO = (BusinessClientDto)o;
                    // The && chain stops at the first field that differs.
                    if (StringUtil.equalsIgnoreCase(StringUtil.trimToEmpty(getBusName()), StringUtil.trimToEmpty(businessClientDTO.getBusName())) &&
                        StringUtil.equalsIgnoreCase(StringUtil.trimToEmpty(getBusShortName()), StringUtil.trimToEmpty(businessClientDTO.getBusShortName())) &&
                        StringUtil.equalsIgnoreCase(StringUtil.trimToEmpty(getBusType()), StringUtil.trimToEmpty(businessClientDTO.getBusType())) &&
                        StringUtil.equalsIgnoreCase(StringUtil.trimToEmpty(getContactName()), StringUtil.trimToEmpty(businessClientDTO.getContactName())) &&
                        StringUtil.equalsIgnoreCase(StringUtil.trimToEmpty(getEmailId()), StringUtil.trimToEmpty(businessClientDTO.getEmailId())) &&
                        StringUtil.equalsIgnoreCase(StringUtil.trimToEmpty(getBusPhone()), StringUtil.trimToEmpty(businessClientDTO.getBusPhone())) &&
                        StringUtil.equalsIgnoreCase(StringUtil.trimToEmpty(getBusPhoneExt()), StringUtil.trimToEmpty(businessClientDTO.getBusPhoneExt())) &&
                        StringUtil.equalsIgnoreCase(StringUtil.trimToEmpty(getBusFax()), StringUtil.trimToEmpty(businessClientDTO.getBusFax())) &&
                        getSrvcProviderId().Equals(businessClientDTO.getSrvcProviderId()) &&
                        StringUtil.equalsIgnoreCase(StringUtil.trimToEmpty(getEfiler()), StringUtil.trimToEmpty(businessClientDTO.getEfiler())) &&
                        StringUtil.equalsIgnoreCase(StringUtil.trimToEmpty(cellNo), StringUtil.trimToEmpty(businessClientDTO.cellNo)) &&
                        StringUtil.equalsIgnoreCase(StringUtil.trimToEmpty(cellPhoneCarrier), StringUtil.trimToEmpty(businessClientDTO.cellPhoneCarrier)) &&
                        StringUtil.equalsIgnoreCase(StringUtil.trimToEmpty(gender), StringUtil.trimToEmpty(businessClientDTO.gender))
                        && StringUtil.equalsIgnoreCase(StringUtil.trimToEmpty(Dob.ToString()), StringUtil.trimToEmpty(businessClientDTO.Dob.ToString()))
                        && StringUtil.equalsIgnoreCase(StringUtil.trimToEmpty(Ncc), StringUtil.trimToEmpty(businessClientDTO.Ncc)) &&
                        StringUtil.equalsIgnoreCase(StringUtil.trimToEmpty(FirstName), StringUtil.trimToEmpty(businessClientDTO.FirstName)) &&
                        StringUtil.equalsIgnoreCase(StringUtil.trimToEmpty(MiddleName), StringUtil.trimToEmpty(businessClientDTO.MiddleName)) &&
                        StringUtil.equalsIgnoreCase(StringUtil.trimToEmpty(dbaName), StringUtil.trimToEmpty(businessClientDTO.dbaName)) &&
                        StringUtil.equalsIgnoreCase(StringUtil.trimToEmpty(docsCollected), StringUtil.trimToEmpty(businessClientDTO.docsCollected)) &&
                        StringUtil.equalsIgnoreCase(StringUtil.trimToEmpty(LastName), StringUtil.trimToEmpty(businessClientDTO.LastName)) &&
                        StringUtil.equalsIgnoreCase(StringUtil.trimToEmpty(NameSuffix), StringUtil.trimToEmpty(businessClientDTO.nameSuffix)) &&
                         StringUtil.equalsIgnoreCase(StringUtil.trimToEmpty(getMobileIND()), StringUtil.trimToEmpty(businessClientDTO.getMobileIND())))
                    {
                        isSame = true;
                    }
                }
            }
            return isSame;
        }

        /// <summary>
        /// Rebuilds this instance from a string made by getString. stringDecryption receives the
        /// string and the expected count of thirty parts, and its result replaces the preallocated
        /// array. Each index is then assigned to the field written at that position. Values are
        /// assigned in order, so an exception partway leaves the earlier fields already
        /// overwritten, and fields outside the string keep their old values.
        /// </summary>
        public void setObject(String EntClientString)
        {
            int parts = 30;
            String[] tempArray = new String[parts];
            DtoEncryptDecrypt dtoEncryptDecrypt = new DtoEncryptDecrypt();
            try
            {
                tempArray = dtoEncryptDecrypt.stringDecryption(EntClientString, parts);
                // Convert.ToInt32 gives 0 for null, throws FormatException for empty or
                // non-numeric text and throws OverflowException beyond the int range; the
                // exception is rethrown below.
                setCan(Convert.ToInt32(tempArray[0]));
                setUid(Convert.ToInt32(tempArray[1]));
                setBusName(tempArray[2]);
                setBusShortName(tempArray[3]);
                setBusType(tempArray[4]);
                // Only contact name maps an empty value back to null, matching the null-to-empty
                // step in getString; a null element at index 5 would throw here.
                setContactName(tempArray[5].Equals("") ? null : tempArray[5]);
                setEmailId(tempArray[6]);
                setBusPhone(tempArray[7]);
                setBusPhoneExt(tempArray[8]);
                setBusFax(tempArray[9]);
                // An empty timestamp becomes DateTime.MinValue; any other text is parsed in the
                // current culture.
                setLastUpdTs(tempArray[10].Equals("") ? DateTime.MinValue : Convert.ToDateTime(tempArray[10]));
                setLastUpdUserId(tempArray[11]);
                // From here on, parts go straight into fields or properties with no empty-to-null
                // mapping.
                cellPhoneCarrier = tempArray[12];
                officeId = tempArray[13];
                dbaShortName = tempArray[14];
                gender = tempArray[15];
                dob = StringUtil.ConvertToDateTime(tempArray[16]);
                Ncc = tempArray[17];
                FirstName = tempArray[18];
                MiddleName = tempArray[19];
                dbaName = tempArray[20];
                docsCollected = tempArray[21];
                LastName = tempArray[22];
                NameSuffix = tempArray[23];
                WorkStationId = tempArray[24];
                ApVendorId = tempArray[25];
                // Parsed like can and uid, so empty or non-numeric text throws.
                ApVendorAddr = Convert.ToInt32(tempArray[26]);
                IrpJur = tempArray[27];
                IftaJur = tempArray[28];
                setMobileIND(tempArray[29]);
            }
            catch (Exception ex)
            {
                // Any decryption or parse failure goes to the caller.
                throw ex;
            }
        }
    }
}
