/*
 * Holds one business client's contact details and audit stamps, and converts fourteen of its
 * values to and from a single encoded string. getString takes account number, business UID, the
 * name and contact fields, the last-update timestamp and user id, in that order, through
 * DtoEncryptDecrypt.stringEncryption with "##" after each. setObject asks stringDecryption for 14
 * values from such a string and assigns them by the same positions. Both methods log start and end
 * at debug level, and log any exception as fatal before rethrowing it. equals compares the text
 * fields only, leaving out account number, UID, cell phone and the audit stamps.
 */
using System;
using System.Globalization;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.OO
{
    public class ODBusClientDto
    {
        
        /// <summary>
        /// Each instance builds its own AppLogger from this type; getString and setObject are the
        /// only members here that write to it.
        /// </summary>
        private AppLogger logger = new AppLogger(typeof(ODBusClientDto));
        /// <summary>
        /// Account number and UID are ints, so unset values are 0. setObject fills both with
        /// Convert.ToInt32, which throws on empty text.
        /// </summary>
        private int accountNbr;
        private int busUID;
        private String busName;
        private String busShortName;
        private String busType;
        private String contactName;
        /// <summary>
        /// The flag is kept as a string. equals compares it with ==, which for two strings is value
        /// equality, like the String.Equals calls on the other fields.
        /// </summary>
        private String eFilerF;
        private string emailId;
        private String cellPhone;
        private String busPhone;
        private String busPhoneExt;
        private String busFax;
       
        /// <summary>
        /// Unset, this reads as DateTime.MinValue, which is also what setObject stores for an empty
        /// timestamp slot.
        /// </summary>
        private DateTime lastUpdTs;
        private String lastUpdUserId;

        public int AccountNbr
        {

            get { return this.accountNbr; }

            set { this.accountNbr = value; }
        }

       

        public int getAccountNbr()
        {
            return this.accountNbr;
        }

        public void setAccountNbr(int i)
        {
            this.accountNbr = i;
        }

        public int BusUID
        {

            get { return this.busUID; }

            set { this.busUID = value; }
        }
               

        public int getBusUID()
        {
            return this.busUID;
        }

        public void setBusUID(int i)
        {
            this.busUID = i;
        }



        /// <summary>
        /// The property is spelled BussName while the method pair is getBusName/setBusName; all
        /// three read and write busName.
        /// </summary>
        public String BussName
        {
            get { return this.busName; }
            set { this.busName = value; }
        }

        public String getBusName()
        {
            return this.busName;
        }
        public void setBusName(String value)
        {
            this.busName = value;
        }

        public String BusShortName
        {
            get { return this.busShortName; }
            set { this.busShortName = value; }
        }

        public String getBusShortName()
        {
            return this.busShortName;
        }
        public void setBusShortName(String value)
        {
            this.busShortName = value; ;
        }

        public String BusType
        {
            get { return this.busType; }
            set { this.busType = value; }
        }

        public String getBusType()
        {
            return this.busType;
        }
        public void setBusType(String value)
        {
            this.busType = value;
        }

        public String ContactName
        {
            get { return this.contactName; }
            set { this.contactName = value; }
        }

        public String getContactName()
        {
            return this.contactName;
        }
        public void setContactName(String value)
        {
            this.contactName = value;
        }

        /// <summary>
        /// EFilerF is passed through unchanged in both directions, with no check of allowed values.
        /// </summary>
        public String EFilerF
        {

            get { return this.eFilerF; }
            set { this.eFilerF = value; }
        }

        public String getEFilerF()
        {
            return this.eFilerF;
        }
        public void setEFilerF(String value)
        {
            this.eFilerF = value;
        }
       
        /// <summary>
        /// The field is declared with the string alias and exposed as String; both are
        /// System.String.
        /// </summary>
        public String EmailId
        {

            get { return this.emailId; }
            set { this.emailId = value; }
        }

        public String getEmailId()
        {
            return this.emailId;
        }
        public void setEmailId(String value)
        {
            this.emailId = value;
        }

        public String CellPhone
        {

            get { return this.cellPhone; }
            set { this.cellPhone = value; }
        }

        public String getCellPhone()
        {
            return this.cellPhone;
        }
        public void setCellPhone(String value)
        {
            this.cellPhone = value;
        }

        public String BusPhone
        {

            get { return this.busPhone; }
            set { this.busPhone = value; }
        }

        public String getBusPhone()
        {
            return this.busPhone;
        }
        public void setBusPhone(String value)
        {
            this.busPhone = value;
        }


        public String BusPhoneExt
        {
            get { return this.busPhoneExt; }
            set { this.busPhoneExt = value; }
        }

        public String getBusPhoneExt()
        {
            return this.busPhoneExt;
        }
        public void setBusPhoneExt(String value)
        {
            this.busPhoneExt = value;
        }

        public String BusFax
        {

            get { return this.busFax; }
            set { this.busFax = value; }
        }

        public String getBusFax()
        {
            return this.busFax;
        }
        public void setBusFax(String value)
        {
            this.busFax = value;
        }


        /// <summary>
        /// The timestamp is the only non-text, non-int field in the encoded string. Its write and
        /// read formats are described in getString and setObject.
        /// </summary>
        public DateTime LastUpdTs
        {
            get { return this.lastUpdTs; }
            set { this.lastUpdTs = value; }
        }

        public DateTime getLastUpdTs()
        {
            return this.lastUpdTs;
        }
        public void setLastUpdTs(DateTime timestamp)
        {
            this.lastUpdTs = timestamp;
        }

        public String LastUpdUserId
        {
            get { return this.lastUpdUserId; }
            set { this.lastUpdUserId = value; }
        }

        public String getLastUpdUserId()
        {
            return this.lastUpdUserId;
        }
        public void setLastUpdUserId(String value)
        {
            this.lastUpdUserId = value;
        }

        public String getString()
        {
            // The first assignment inside the try replaces this empty start value; after that,
            // each field is appended.
            String returnStr = "";
            DtoEncryptDecrypt encDecrypt = new DtoEncryptDecrypt();
            logger.debug("start - ODBusClientDto.getString()");
            try
            {
                returnStr = encDecrypt.stringEncryption(Convert.ToString(getAccountNbr())) + "##";
                returnStr = returnStr + encDecrypt.stringEncryption(Convert.ToString(getBusUID())) + "##";
                // Null strings are written as empty text. Unlike ODBridgeDto, these values are not
                // trimmed, so surrounding spaces are kept.
                returnStr = returnStr + encDecrypt.stringEncryption(getBusName() == null ? "" : getBusName()) + "##";
                returnStr = returnStr + encDecrypt.stringEncryption(getBusShortName() == null ? "" : getBusShortName()) + "##";
                returnStr = returnStr + encDecrypt.stringEncryption(getBusType() == null ? "" : getBusType()) + "##";
                returnStr = returnStr + encDecrypt.stringEncryption(getContactName() == null ? "" : getContactName()) + "##";
                returnStr = returnStr + encDecrypt.stringEncryption(getEFilerF() == null ? "" : getEFilerF()) + "##";
                // EmailId, BusPhoneExt and BusFax go through Convert.ToString instead of the "==
                // null ? \"\"" guard used for the other strings.
                returnStr = returnStr + encDecrypt.stringEncryption(Convert.ToString(getEmailId())) + "##";
                returnStr = returnStr + encDecrypt.stringEncryption(getCellPhone() == null ? "" : getCellPhone()) + "##";
                returnStr = returnStr + encDecrypt.stringEncryption(getBusPhone() == null ? "" : getBusPhone()) + "##";
                returnStr = returnStr + encDecrypt.stringEncryption(Convert.ToString(getBusPhoneExt())) + "##";
                returnStr = returnStr + encDecrypt.stringEncryption(Convert.ToString(getBusFax())) + "##";
                // The timestamp is written in a fixed sortable form with fractional seconds, and
                // setObject parses it with Convert.ToDateTime, which reads that form under any
                // culture.
                returnStr = returnStr + encDecrypt.stringEncryption(getLastUpdTs().ToString("yyyy-MM-ddTHH:mm:ss.fffffff", CultureInfo.InvariantCulture)) + "##";
                returnStr = returnStr + encDecrypt.stringEncryption(getLastUpdUserId() == null ? "" : getLastUpdUserId()) + "##";
            }
            catch (Exception e)
            {
                // Logs the failure as fatal with the exception attached, then rethrows it, so the
                // caller still sees the error and no partial string is returned.
                logger.fatal("Exception - ODBusClientDto.getString() : " + e.Message, e);
                throw e;
            }
            logger.debug("end - ODBusClientDto.getString()");
            // On success the result ends in "##", because every field, the last one included, is
            // followed by it.
            return returnStr;
        }
        public bool equals(object o)
        {
            bool returnVal = false;
            // The exact-type check means a derived type's instance never compares equal, and null
            // returns false.
            if (o != null && o.GetType() == typeof(ODBusClientDto))
            {
                if (o != null)
                {
                    ODBusClientDto dto = (ODBusClientDto)o;

                    // Static String.Equals is ordinal and case-sensitive and treats two nulls as
                    // equal, but null and "" as unequal. So a ContactName turned into null by
                    // setObject does not match an instance holding "".
                    if (String.Equals(this.getBusName(), dto.getBusName()) &&
                        String.Equals(this.getBusShortName(), dto.getBusShortName()) &&
                        String.Equals(this.getBusType(), dto.getBusType()) &&
                        String.Equals(this.getContactName(), dto.getContactName()) &&
                        String.Equals(this.getEmailId(), dto.getEmailId()) &&
                        String.Equals(this.getBusPhone(), dto.getBusPhone()) &&
                        String.Equals(this.getBusPhoneExt(), dto.getBusPhoneExt()) &&
                        String.Equals(this.getBusFax(), dto.getBusFax()) &&
                        this.getEFilerF() == dto.getEFilerF())

                    {
                        returnVal = true;
                    }
                }
            }
            return returnVal;
           }

        public void setObject(String BusClientString)
        {
            // This must match the fourteen fields getString writes. The returned array replaces
            // the one sized here.
            int length = 14;
            String[] returnStrArr = new String[length];
            DtoEncryptDecrypt encDecrypt = new DtoEncryptDecrypt();
            logger.debug("start - ODBusClientDto.setObject()");
            try
            {
                // Values are taken by index in getString's order, so adding or moving a field
                // means changing both methods and this count together.
                returnStrArr = encDecrypt.stringDecryption(BusClientString, length);
                // Convert.ToInt32 throws FormatException on empty or non-numeric text. Fields
                // assigned before the failure keep their new values.
                setAccountNbr(Convert.ToInt32(returnStrArr[0]));
                setBusUID(Convert.ToInt32(returnStrArr[1]));
                setBusName(returnStrArr[2]);
                setBusShortName(returnStrArr[3]);
                setBusType(returnStrArr[4]);
                // ContactName is the only text field where an empty value becomes null; the other
                // text slots keep "".
                setContactName(returnStrArr[5].Equals("") ? null : returnStrArr[5]);
                setEFilerF(returnStrArr[6]);
                setEmailId(returnStrArr[7]);
                setCellPhone(returnStrArr[8]);
                setBusPhone(returnStrArr[9]);
                setBusPhoneExt(returnStrArr[10]);
                setBusFax(returnStrArr[11]);
                // An empty timestamp maps to DateTime.MinValue instead of failing the parse. Any
                // other text is parsed by Convert.ToDateTime.
                setLastUpdTs(returnStrArr[12].Equals("") ? DateTime.MinValue : Convert.ToDateTime(returnStrArr[12]));
                // The user id is stored as returned, so an empty slot stays "" rather than null.
                setLastUpdUserId(returnStrArr[13]);
            }
            catch (Exception e)
            {
                // Logs as fatal and rethrows; the object may be left partly updated, because
                // setters that already ran are not undone.
                logger.fatal("Exception - ODBusClientDto.setObject() : " + e.Message, e);
                throw e;
            }
            // Logged only when all fourteen values were assigned without an exception.
            logger.debug("End - ODBusClientDto.setObject()");
        }




       
    }
}
