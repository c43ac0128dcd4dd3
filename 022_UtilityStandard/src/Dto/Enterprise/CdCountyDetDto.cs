/*
 * Holds one county detail record of eighteen values and converts it to a single text form and
 * back. getString trims each string, writes null strings and DateTime.MinValue dates as empty
 * text, and encrypts each piece with DtoEncryptDecrypt.stringEncryption before closing it with
 * "##". setObject gives the whole text to stringDecryption with a count of 18 and maps the pieces
 * back by position, turning empty pieces into null or DateTime.MinValue. The field order in
 * getString, the indexes in setObject, the count of 18 and the field list in reset all have to
 * stay in step.
 */
using System;
using Utility.Standard.Util;


namespace Utility.Standard.Dto.Enterprise {
    public class CdCountyDetDto {

        /// <summary>
        /// Null marks an unset string. getString writes it as empty text, and setObject restores
        /// null from empty text.
        /// </summary>
        private string jur = null;
        private string cntyCd = null;
        /// <summary>
        /// With no initializer, effDt starts at DateTime.MinValue, which the class treats as "no
        /// effective date".
        /// </summary>
        private DateTime effDt;
        private string cntyDesc = null;
        private string cntyTin = null;
        private string addrLine1 = null;
        private string addrLine2 = null;
        private string contactName = null;
        private string contactPhone = null;
        private string contactPhoneExt = null;
        private string contactFax = null;
        private string contactEmail = null;
        private string bankRoutNbr = null;
        private string bankAcNbr = null;
        private string bankAcName = null;
        private string bankAcType = null;
        /// <summary>
        /// lastUpdTs also starts at DateTime.MinValue and round-trips as empty text until it is
        /// given a real value.
        /// </summary>
        private DateTime lastUpdTs;
        private string lastUpdUserId = null;

        /// <summary>
        /// addrLine1
        /// </summary>
        /// <returns></returns>
        public string getAddrLine1() {
            return addrLine1;
        }
        /// <summary>
        /// addrLine1
        /// </summary>
        /// <param name="addrLine1"></param>
        public void setAddrLine1(string addrLine1) {
            this.addrLine1 = addrLine1;
        }

        /// <summary>
        /// addrLine2
        /// </summary>
        /// <returns></returns>
        public string getAddrLine2() {
            return addrLine2;
        }
        /// <summary>
        /// addrLine2
        /// </summary>
        /// <param name="addrLine2"></param>
        public void setAddrLine2(string addrLine2) {
            this.addrLine2 = addrLine2;
        }

        /// <summary>
        /// bankAcName
        /// </summary>
        /// <returns></returns>
        public string getBankAcName() {
            return bankAcName;
        }
        /// <summary>
        /// bankAcName
        /// </summary>
        /// <param name="bankAcName"></param>
        public void setBankAcName(string bankAcName) {
            this.bankAcName = bankAcName;
        }

        /// <summary>
        /// bankAcNbr
        /// </summary>
        /// <returns></returns>
        public string getBankAcNbr() {
            return bankAcNbr;
        }
        /// <summary>
        /// bankAcNbr
        /// </summary>
        /// <param name="bankAcNbr"></param>
        public void setBankAcNbr(string bankAcNbr) {
            this.bankAcNbr = bankAcNbr;
        }

        /// <summary>
        /// bankAcType
        /// </summary>
        /// <returns></returns>
        public string getBankAcType() {
            return bankAcType;
        }
        /// <summary>
        /// bankAcType
        /// </summary>
        /// <param name="bankAcType"></param>
        public void setBankAcType(string bankAcType) {
            this.bankAcType = bankAcType;
        }

        /// <summary>
        /// bankRoutNbr
        /// </summary>
        /// <returns></returns>
        public string getBankRoutNbr() {
            return bankRoutNbr;
        }
        /// <summary>
        /// bankRoutNbr
        /// </summary>
        /// <param name="bankRoutNbr"></param>
        public void setBankRoutNbr(string bankRoutNbr) {
            this.bankRoutNbr = bankRoutNbr;
        }

        /// <summary>
        /// cntyCd
        /// </summary>
        /// <returns></returns>
        public string getCntyCd() {
            return cntyCd;
        }
        /// <summary>
        /// cntyCd
        /// </summary>
        /// <param name="cntyCd"></param>
        public void setCntyCd(string cntyCd) {
            this.cntyCd = cntyCd;
        }

        /// <summary>
        /// cntyDesc
        /// </summary>
        /// <returns></returns>
        public string getCntyDesc() {
            return cntyDesc;
        }
        /// <summary>
        /// cntyDesc
        /// </summary>
        /// <param name="cntyDesc"></param>
        public void setCntyDesc(string cntyDesc) {
            this.cntyDesc = cntyDesc;
        }

        /// <summary>
        /// cntyTin
        /// </summary>
        /// <returns></returns>
        public string getCntyTin() {
            return cntyTin;
        }
        /// <summary>
        /// cntyTin
        /// </summary>
        /// <param name="cntyTin"></param>
        public void setCntyTin(string cntyTin) {
            this.cntyTin = cntyTin;
        }

        /// <summary>
        /// contactEmail
        /// </summary>
        /// <returns></returns>
        public string getContactEmail() {
            return contactEmail;
        }
        /// <summary>
        /// contactEmail
        /// </summary>
        /// <param name="contactEmail"></param>
        public void setContactEmail(string contactEmail) {
            this.contactEmail = contactEmail;
        }

        /// <summary>
        /// contactFax
        /// </summary>
        /// <returns></returns>
        public string getContactFax() {
            return contactFax;
        }
        /// <summary>
        /// contactFax
        /// </summary>
        /// <param name="contactFax"></param>
        public void setContactFax(string contactFax) {
            this.contactFax = contactFax;
        }

        /// <summary>
        /// contactName
        /// </summary>
        /// <returns></returns>
        public string getContactName() {
            return contactName;
        }
        /// <summary>
        /// contactName
        /// </summary>
        /// <param name="contactName"></param>
        public void setContactName(string contactName) {
            this.contactName = contactName;
        }

        /// <summary>
        /// contactPhone
        /// </summary>
        /// <returns></returns>
        public string getContactPhone() {
            return contactPhone;
        }
        /// <summary>
        /// contactPhone
        /// </summary>
        /// <param name="contactPhone"></param>
        public void setContactPhone(string contactPhone) {
            this.contactPhone = contactPhone;
        }

        /// <summary>
        /// contactPhoneExt
        /// </summary>
        /// <returns></returns>
        public string getContactPhoneExt() {
            return contactPhoneExt;
        }
        /// <summary>
        /// contactPhoneExt
        /// </summary>
        /// <param name="contactPhoneExt"></param>
        public void setContactPhoneExt(string contactPhoneExt) {
            this.contactPhoneExt = contactPhoneExt;
        }

        /// <summary>
        /// effDt
        /// </summary>
        /// <returns></returns>
        public DateTime getEffDt() {
            return effDt;
        }
        /// <summary>
        /// effDt
        /// </summary>
        /// <param name="effDt"></param>
        public void setEffDt(DateTime effDt) {
            // Setting DateTime.MinValue here is the same as clearing the date: getString will
            // write it as empty text.
            this.effDt = effDt;
        }


        /// <summary>
        /// jur
        /// </summary>
        /// <returns></returns>
        public string getJur() {
            return jur;
        }
        /// <summary>
        /// jur
        /// </summary>
        /// <param name="jur"></param>
        public void setJur(string jur) {
            this.jur = jur;
        }

        /// <summary>
        /// lastUpdTs
        /// </summary>
        /// <returns></returns>
        public DateTime getLastUpdTs() {
            return lastUpdTs;
        }
        /// <summary>
        /// lastUpdTs
        /// </summary>
        /// <param name="lastUpdTs"></param>
        public void setLastUpdTs(DateTime lastUpdTs) {
            // A lastUpdTs of DateTime.MinValue is likewise written as empty text.
            this.lastUpdTs = lastUpdTs;
        }

        /// <summary>
        /// lastUpdUserId
        /// </summary>
        /// <returns></returns>
        public string getLastUpdUserId() {
            return lastUpdUserId;
        }
        /// <summary>
        /// lastUpdUserId
        /// </summary>
        /// <param name="lastUpdUserId"></param>
        public void setLastUpdUserId(string lastUpdUserId) {
            this.lastUpdUserId = lastUpdUserId;
        }

        /// <summary>
        /// Returns all 18 fields to their starting values, null for strings and DateTime.MinValue
        /// for the two dates, so the object can be filled again from scratch. A field added to the
        /// class needs a line here as well.
        /// </summary>
        public void reset() {
            jur = null;
            cntyCd = null;
            effDt = DateTime.MinValue;
            cntyDesc = null;
            cntyTin = null;
            addrLine1 = null;
            addrLine2 = null;
            contactName = null;
            contactPhone = null;
            contactPhoneExt = null;
            contactFax = null;
            contactEmail = null;
            bankRoutNbr = null;
            bankAcNbr = null;
            bankAcName = null;
            bankAcType = null;
            lastUpdTs = DateTime.MinValue;
            lastUpdUserId = null;
        }

        public string getString() {

            string tempString = "";
            // The encryptor is created per call and not stored on the DTO.
            DtoEncryptDecrypt ende = new DtoEncryptDecrypt();
            try {

                // The first line starts tempString and each later line appends one field to it.
                tempString = ende.stringEncryption(jur == null ? "" : jur.Trim()) + "##";

                tempString += ende.stringEncryption(cntyCd == null ? "" : cntyCd.Trim()) + "##";

                // Convert.ToString formats the date with the current culture's defaults, so the
                // same date can produce different text under different cultures. Only
                // DateTime.MinValue is turned into empty text.
                tempString += ende.stringEncryption((getEffDt() == DateTime.MinValue) ? "" : Convert.ToString(getEffDt())) + "##";

                tempString += ende.stringEncryption(cntyDesc == null ? "" : cntyDesc.Trim()) + "##";

                tempString += ende.stringEncryption(cntyTin == null ? "" : cntyTin.Trim()) + "##";

                // Trim drops surrounding white space: "  Suite 4  " becomes "Suite 4", and "   "
                // becomes empty text, which setObject reads back as null.
                tempString += ende.stringEncryption(addrLine1 == null ? "" : addrLine1.Trim()) + "##";

                tempString += ende.stringEncryption(addrLine2 == null ? "" : addrLine2.Trim()) + "##";

                tempString += ende.stringEncryption(contactName == null ? "" : contactName.Trim()) + "##";

                tempString += ende.stringEncryption(contactPhone == null ? "" : contactPhone.Trim()) + "##";

                tempString += ende.stringEncryption(contactPhoneExt == null ? "" : contactPhoneExt.Trim()) + "##";

                tempString += ende.stringEncryption(contactFax == null ? "" : contactFax.Trim()) + "##";

                tempString += ende.stringEncryption(contactEmail == null ? "" : contactEmail.Trim()) + "##";

                tempString += ende.stringEncryption(bankRoutNbr == null ? "" : bankRoutNbr.Trim()) + "##";

                tempString += ende.stringEncryption(bankAcNbr == null ? "" : bankAcNbr.Trim()) + "##";

                tempString += ende.stringEncryption(bankAcName == null ? "" : bankAcName.Trim()) + "##";

                tempString += ende.stringEncryption(bankAcType == null ? "" : bankAcType.Trim()) + "##";

                // The second date uses the same rule as effDt: DateTime.MinValue becomes empty
                // text, and any other value its current-culture text.
                tempString += ende.stringEncryption((getLastUpdTs() == DateTime.MinValue) ? "" : Convert.ToString(getLastUpdTs())) + "##";

                // The final field is also closed with "##", so eighteen pieces, each ending in
                // "##", are appended even when every field is empty.
                tempString += ende.stringEncryption(lastUpdUserId == null ? "" : lastUpdUserId.Trim()) + "##";

            } catch (Exception ne) {
                // Any exception raised while building the text goes to the caller, and no partial
                // result is returned.
                throw ne;
            }
            return tempString;
        }


        public void setObject(string addString) {

            // Must equal the eighteen fields getString writes. It is one fewer than the city
            // detail DTO's 19 because this record has no city code field.
            int tokenSize = 18;

            string[] substrings = new string[tokenSize];
            DtoEncryptDecrypt ende = new DtoEncryptDecrypt();
            try {

                // Indexes 0 to 17 are read below. A shorter array throws IndexOutOfRangeException,
                // and a null item throws NullReferenceException on Equals.
                substrings = ende.stringDecryption(addString, tokenSize);

                // Empty text becomes null. All 18 fields are assigned, so no earlier values remain
                // after a successful call.
                setJur((substrings[0]).Equals("") ? null : substrings[0]);
                setCntyCd((substrings[1]).Equals("") ? null : substrings[1]);
                // Index 2 holds effDt. Empty text gives DateTime.MinValue, and other text goes to
                // StringUtil.ConvertToDateTime.
                setEffDt((substrings[2]).Equals("") ? DateTime.MinValue : StringUtil.ConvertToDateTime(substrings[2]));
                setCntyDesc((substrings[3]).Equals("") ? null : substrings[3]);
                setCntyTin((substrings[4]).Equals("") ? null : substrings[4]);
                // The indexes follow the order getString writes.
                setAddrLine1((substrings[5]).Equals("") ? null : substrings[5]);
                setAddrLine2((substrings[6]).Equals("") ? null : substrings[6]);
                setContactName((substrings[7]).Equals("") ? null : substrings[7]);
                setContactPhone((substrings[8]).Equals("") ? null : substrings[8]);
                setContactPhoneExt((substrings[9]).Equals("") ? null : substrings[9]);
                setContactFax((substrings[10]).Equals("") ? null : substrings[10]);
                setContactEmail((substrings[11]).Equals("") ? null : substrings[11]);
                setBankRoutNbr((substrings[12]).Equals("") ? null : substrings[12]);
                setBankAcNbr((substrings[13]).Equals("") ? null : substrings[13]);
                setBankAcName((substrings[14]).Equals("") ? null : substrings[14]);
                setBankAcType((substrings[15]).Equals("") ? null : substrings[15]);
                // Index 16 holds lastUpdTs and is handled like effDt at index 2.
                setLastUpdTs((substrings[16]).Equals("") ? DateTime.MinValue : StringUtil.ConvertToDateTime(substrings[16]));
                // Index 17 is the last piece read, matching the eighteenth piece getString writes.
                setLastUpdUserId((substrings[17]).Equals("") ? null : substrings[17]);

            } catch (Exception ne) {
                // A failure part way leaves the fields already set with their new values and the
                // rest unchanged, and the exception goes to the caller.
                throw ne;
            }
        }
    }

}
