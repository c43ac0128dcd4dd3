/*
 * Holds one business client record in 14 fields. Each field can be reached two ways: through a C#
 * property and through a Java-style get/set pair, both reading and writing the same backing field,
 * so a value set one way is seen the other way. getString turns the record into text by encrypting
 * every field with DtoEncryptDecrypt in a fixed order and appending "##" after each. setObject
 * reverses this by asking DtoEncryptDecrypt for 14 decrypted fragments and assigning them by
 * position, so the field order in the two methods must change together. equals compares only some
 * of the text fields.
 */
using log4net;
using System;
using System.Globalization;

namespace GenUtil.Dto.OO
{
    /// <summary>
    /// There is no explicit constructor, so a new instance starts with both ints at 0, every string
    /// null and LastUpdTs at DateTime.MinValue until a setter or setObject fills them.
    /// </summary>
    public class ODBusClientDto
    {
        /// <summary>
        /// Each instance creates its own AppLogger for this type; getString and setObject write
        /// debug entries on entry and exit, and a fatal entry before rethrowing.
        /// </summary>
        GenUtil.Util.AppLogger logger = new GenUtil.Util.AppLogger(typeof(ODBusClientDto));

        private int accountNbr;
        public int AccountNbr
        {
            get { return accountNbr; }
            set { accountNbr = value; }
        }

        public int getAccountNbr()
        {
            return accountNbr;
        }

        public void setAccountNbr(int i)
        {
            this.accountNbr = i;
        }

        private int busUID;
        public int BusUID
        {
            get { return busUID; }
            set { busUID = value; }
        }

        public int getBusUID()
        {
            return busUID;
        }

        public void setBusUID(int i)
        {
            this.busUID = i;
        }

        private String busName;
        /// <summary>
        /// The property is named BussName while its method pair is getBusName/setBusName; all three
        /// read and write busName.
        /// </summary>
        public String BussName
        {
            get { return busName; }
            set { busName = value; }
        }

        public String getBusName()
        {
            return busName;
        }

        public void setBusName(String value)
        {
            this.busName = value;
        }

        private String busShortName;
        public string BusShortName
        {
            get { return busShortName; }
            set { busShortName = value; }
        }

        public string getBusShortName()
        {
            return busShortName;
        }

        public void setBusShortName(string value)
        {
            this.busShortName = value;
        }

        private String busType;
        public string BusType
        {
            get { return busType; }
            set { busType = value; }
        }

        public string getBusType()
        {
            return busType;
        }

        public void setBusType(string value)
        {
            this.busType = value;
        }

        private String contactName;
        public string ContactName
        {
            get { return contactName; }
            set { contactName = value; }
        }

        public string getContactName()
        {
            return contactName;
        }

        public void setContactName(string value)
        {
            this.contactName = value;
        }

        private string eFilerF;
        public string EFilerF
        {
            get { return eFilerF; }
            set { eFilerF = value; }
        }

        public string getEFilerF()
        {
            return eFilerF;
        }

        public void setEFilerF(string value)
        {
            this.eFilerF = value;
        }

        private string emailId;
        public string EmailId
        {
            get { return emailId; }
            set { emailId = value; }
        }

        public string getEmailId()
        {
            return emailId;
        }

        public void setEmailId(string value)
        {
            this.emailId = value;
        }

        private string cellPhone;
        public string CellPhone
        {
            get { return cellPhone; }
            set { cellPhone = value; }
        }

        public string getCellPhone()
        {
            return cellPhone;
        }

        public void setCellPhone(string value)
        {
            this.cellPhone = value;
        }

        private string busPhone;
        public string BusPhone
        {
            get { return busPhone; }
            set { busPhone = value; }
        }

        public string getBusPhone()
        {
            return busPhone;
        }

        public void setBusPhone(string value)
        {
            this.busPhone = value;
        }

        private string busPhoneExt;
        public string BusPhoneExt
        {
            get { return busPhoneExt; }
            set { busPhoneExt = value; }
        }

        public string getBusPhoneExt()
        {
            return busPhoneExt;
        }

        public void setBusPhoneExt(string value)
        {
            this.busPhoneExt = value;
        }

        private string busFax;
        public string BusFax
        {
            get { return busFax; }
            set { busFax = value; }
        }

        public string getBusFax()
        {
            return busFax;
        }

        public void setBusFax(string value)
        {
            this.busFax = value;
        }

        /// <summary>
        /// A DateTime cannot be null, so getString always writes text for it; setObject is the only
        /// place that maps an empty fragment to DateTime.MinValue.
        /// </summary>
        private DateTime lastUpdTs;
        public DateTime LastUpdTs
        {
            get { return lastUpdTs; }
            set { lastUpdTs = value; }
        }

        public DateTime getLastUpdTs()
        {
            return lastUpdTs;
        }

        public void setLastUpdTs(DateTime timestamp)
        {
            this.lastUpdTs = timestamp;
        }

        private String lastUpdUserId;
        public string LastUpdUserId
        {
            get { return lastUpdUserId; }
            set { lastUpdUserId = value; }
        }

        public string getLastUpdUserId()
        {
            return lastUpdUserId;
        }

        public void setLastUpdUserId(string value)
        {
            this.lastUpdUserId = value;
        }

        /// <summary>
        /// Appends, for each field in the order AccountNbr, BusUID, BusName, BusShortName, BusType,
        /// ContactName, EFilerF, EmailId, CellPhone, BusPhone, BusPhoneExt, BusFax, LastUpdTs,
        /// LastUpdUserId, its encrypted value followed by "##". The result therefore holds 14
        /// separators and ends with one; for example AccountNbr 42 adds the encryption of "42" and
        /// then "##". setObject reads fields back by these positions, so a field may only be added
        /// or moved in step with it.
        /// </summary>
        public string getString()
        {
            string combinedString = "";
            // A new DtoEncryptDecrypt is created for each call and nothing from it is kept on the
            // instance.
            GenUtil.Util.DtoEncryptDecrypt encryptUtil = new GenUtil.Util.DtoEncryptDecrypt();
            logger.debug("start - ODBusClientDto.getString()");
            try
            {
                // The int fields are written as decimal text, which setObject turns back into
                // numbers with Convert.ToInt32.
                combinedString = encryptUtil.stringEncryption(Convert.ToString((this.getAccountNbr()))) + "##";
                combinedString = combinedString + encryptUtil.stringEncryption(Convert.ToString((this.getBusUID()))) + "##";
                // A null text field is written as the empty string, so after a round trip it comes
                // back as "" rather than null, except where setObject maps "" back to null.
                combinedString = combinedString + encryptUtil.stringEncryption(this.getBusName() == null ? "" : this.getBusName()) + "##";
                combinedString = combinedString + encryptUtil.stringEncryption(this.getBusShortName() == null ? "" : this.getBusShortName()) + "##";
                combinedString = combinedString + encryptUtil.stringEncryption(this.getBusType() == null ? "" : this.getBusType()) + "##";
                combinedString = combinedString + encryptUtil.stringEncryption(this.getContactName() == null ? "" : this.getContactName()) + "##";
                combinedString = combinedString + encryptUtil.stringEncryption(this.getEFilerF() == null ? "" : this.getEFilerF()) + "##";
                // EmailId, BusPhoneExt and BusFax pass through Convert.ToString without the
                // null-to-empty step used on the fields around them; for a string argument
                // Convert.ToString returns it unchanged, so a null reaches stringEncryption as
                // null.
                combinedString = combinedString + encryptUtil.stringEncryption(Convert.ToString(this.getEmailId())) + "##";
                combinedString = combinedString + encryptUtil.stringEncryption(this.getCellPhone() == null ? "" : this.getCellPhone()) + "##";
                combinedString = combinedString + encryptUtil.stringEncryption(this.getBusPhone() == null ? "" : this.getBusPhone()) + "##";
                combinedString = combinedString + encryptUtil.stringEncryption(Convert.ToString(this.getBusPhoneExt())) + "##";
                combinedString = combinedString + encryptUtil.stringEncryption(Convert.ToString(this.getBusFax())) + "##";
                // The timestamp is written in a fixed sortable form with fractional seconds, and
                // setObject parses it with Convert.ToDateTime, which reads that form under any
                // culture.
                combinedString = combinedString + encryptUtil.stringEncryption(this.getLastUpdTs().ToString("yyyy-MM-ddTHH:mm:ss.fffffff", CultureInfo.InvariantCulture)) + "##";
                combinedString = combinedString + encryptUtil.stringEncryption(this.getLastUpdUserId() == null ? "" : this.getLastUpdUserId()) + "##";
            }
            catch (Exception e)
            {
                // A failure during encryption is logged at fatal together with the exception and
                // then rethrown, so the caller never receives a partly built string.
                logger.fatal("Exception - ODBusClientDto.getString() : " + e.Message, e);
                throw e;
            }
            logger.debug("end - ODBusClientDto.getString()");
            return combinedString;
        }

        /// <summary>
        /// Returns true only when o is exactly an ODBusClientDto and BusName, BusShortName,
        /// BusType, ContactName, EmailId, BusPhone, BusPhoneExt, BusFax and EFilerF all match.
        /// AccountNbr, BusUID, CellPhone and the two last-update fields are not compared, so
        /// records that differ only in those fields are equal. This is a separate method, not an
        /// override of Object.Equals, so Equals, == and hash-based collections do not use it.
        /// </summary>
        public bool equals(Object o)
        {
            bool equal = false;
            // Comparing GetType() with typeof requires the exact runtime type, so an instance of a
            // derived class never matches.
            if (o != null && o.GetType() == typeof(ODBusClientDto))
            {
                ODBusClientDto busClientDto = (ODBusClientDto)o;
                // The static string.Equals compares two nulls as equal and a null with a non-null
                // as unequal, without calling anything on a null instance; it is ordinal and
                // case-sensitive, so "Smith" and "SMITH" differ. The final == on EFilerF is also a
                // value comparison for two strings.
                if (string.Equals(this.getBusName(), busClientDto.getBusName()) &&
                    string.Equals(this.getBusShortName(), busClientDto.getBusShortName()) &&
                    string.Equals(this.getBusType(), busClientDto.getBusType()) &&
                    string.Equals(this.getContactName(), busClientDto.getContactName()) &&
                    string.Equals(this.getEmailId(), busClientDto.getEmailId()) &&
                    string.Equals(this.getBusPhone(), busClientDto.getBusPhone()) &&
                    string.Equals(this.getBusPhoneExt(), busClientDto.getBusPhoneExt()) &&
                    string.Equals(this.getBusFax(), busClientDto.getBusFax()) &&
                    this.getEFilerF() == busClientDto.getEFilerF())
                {
                    equal = true;
                }
            }
            return equal;
        }

        /// <summary>
        /// Fills this instance from text built by getString: stringDecryption is asked for 14
        /// fragments, and each index goes to the field written at that position, from AccountNbr at
        /// index 0 to LastUpdUserId at index 13. Fields are assigned one at a time, so if a
        /// conversion throws partway, the fields before it already hold new values and the rest
        /// keep their old ones.
        /// </summary>
        public void setObject(string BusClientString)
        {
            int fieldCountInSourceString = 14;
            string[] decryptedStringFragments = new string[fieldCountInSourceString];
            GenUtil.Util.DtoEncryptDecrypt encryptUtil = new GenUtil.Util.DtoEncryptDecrypt();
            logger.debug("start - ODBusClientDto.setObject()");
            try
            {
                decryptedStringFragments = encryptUtil.stringDecryption(BusClientString, fieldCountInSourceString);
                // Convert.ToInt32 throws FormatException on empty or non-numeric text and
                // OverflowException beyond the int range; the catch below logs and rethrows either
                // one.
                this.setAccountNbr(Convert.ToInt32(decryptedStringFragments[0]));
                this.setBusUID(Convert.ToInt32(decryptedStringFragments[1]));
                this.setBusName(decryptedStringFragments[2]);
                this.setBusShortName(decryptedStringFragments[3]);
                this.setBusType(decryptedStringFragments[4]);
                // Only ContactName turns an empty fragment back into null; every other text field
                // keeps the empty string.
                this.setContactName(decryptedStringFragments[5].Equals("") ? null : decryptedStringFragments[5]);
                this.setEFilerF(decryptedStringFragments[6]);
                this.setEmailId(decryptedStringFragments[7]);
                this.setCellPhone(decryptedStringFragments[8]);
                this.setBusPhone(decryptedStringFragments[9]);
                this.setBusPhoneExt(decryptedStringFragments[10]);
                this.setBusFax(decryptedStringFragments[11]);
                // An empty fragment becomes DateTime.MinValue instead of reaching
                // Convert.ToDateTime, which throws FormatException on empty text.
                this.setLastUpdTs(decryptedStringFragments[12].Equals("") ? DateTime.MinValue : Convert.ToDateTime(decryptedStringFragments[12]));
                this.setLastUpdUserId(decryptedStringFragments[13]);
            }
            catch (Exception e)
            {
                // A failure in decryption or conversion is logged at fatal and rethrown, leaving
                // the instance with whatever fields were assigned before the failure.
                logger.fatal("Exception - ODBusClientDto.setObject() : " + e.Message, e);
                throw e;
            }
            logger.debug("End - ODBusClientDto.setObject()");
        }
    }
}
