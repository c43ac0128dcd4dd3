/*
 * Holds one city detail record of nineteen values and converts it to a single text form and back.
 * getString trims each string and writes null strings and DateTime.MinValue dates as empty text.
 * It passes each value through DtoEncryptDecrypt.stringEncryption and closes each with "##".
 * setObject gives the whole text to stringDecryption with a count of 19 and reads the pieces back
 * by position, turning empty pieces into null or DateTime.MinValue. Both methods depend on one
 * fixed field order, so adding, removing or moving a field means changing getString, setObject,
 * the count of 19 and reset together.
 */
using System;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.Enterprise {
    public class CdCityDetDto {

        /// <summary>
        /// String fields start as null. Null is the "no value" state: getString writes it as empty
        /// text, and setObject turns empty text back into null.
        /// </summary>
        private string jur = null;
        private string cntyCd = null;
        private string cityCd = null;
        /// <summary>
        /// effDt has no initializer, so it starts at default(DateTime), which is DateTime.MinValue.
        /// The class treats that value as "date not set" when it converts to and from text.
        /// </summary>
        private DateTime effDt;
        private string cityDesc = null;
        private string cityTin = null;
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
        /// Like effDt, lastUpdTs starts at DateTime.MinValue and is written as empty text until a
        /// real timestamp is set.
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
        /// cityCd
        /// </summary>
        /// <returns></returns>
        public string getCityCd() {
            return cityCd;
        }
        /// <summary>
        /// cityCd
        /// </summary>
        /// <param name="cityCd"></param>
        public void setCityCd(string cityCd) {
            this.cityCd = cityCd;
        }

        /// <summary>
        /// cityDesc
        /// </summary>
        /// <returns></returns>
        public string getCityDesc() {
            return cityDesc;
        }
        /// <summary>
        /// cityDesc
        /// </summary>
        /// <param name="cityDesc"></param>
        public void setCityDesc(string cityDesc) {
            this.cityDesc = cityDesc;
        }

        /// <summary>
        /// cityTin
        /// </summary>
        /// <returns></returns>
        public string getCityTin() {
            return cityTin;
        }
        /// <summary>
        /// cityTin
        /// </summary>
        /// <param name="cityTin"></param>
        public void setCityTin(string cityTin) {
            this.cityTin = cityTin;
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
            // Passing DateTime.MinValue here makes getString write this date as empty text, the
            // same as a date that was never set.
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
            // DateTime.MinValue is the "not set" value for this timestamp too, and it round-trips
            // as empty text.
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
        /// Puts every one of the 19 fields back to the state a new instance has: null for strings
        /// and DateTime.MinValue for the two dates. One object can then be reused for another
        /// record. Any field added to the class must also be cleared here.
        /// </summary>
        public void reset() {
            jur = null;
            cntyCd = null;
            cityCd = null;
            effDt = DateTime.MinValue;
            cityDesc = null;
            cityTin = null;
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

            // Starts empty and is then replaced by the first field's output, so the result begins
            // with the encrypted jur value.
            string tempString = "";
            // A new DtoEncryptDecrypt is created on each call and is not kept on the DTO.
            DtoEncryptDecrypt ende = new DtoEncryptDecrypt();
            try {

                // Each step appends one field and its "##" to tempString.
                tempString = ende.stringEncryption(jur == null ? "" : jur.Trim()) + "##";

                tempString += ende.stringEncryption(cntyCd == null ? "" : cntyCd.Trim()) + "##";

                tempString += ende.stringEncryption(cityCd == null ? "" : cityCd.Trim()) + "##";

                // Convert.ToString on a DateTime uses the current culture's default date and time
                // format, so the text depends on the culture the encoding runs under.
                // DateTime.MinValue is written as empty text instead of being formatted.
                tempString += ende.stringEncryption((getEffDt() == DateTime.MinValue) ? "" : Convert.ToString(getEffDt())) + "##";

                tempString += ende.stringEncryption(cityDesc == null ? "" : cityDesc.Trim()) + "##";

                tempString += ende.stringEncryption(cityTin == null ? "" : cityTin.Trim()) + "##";

                // Trim removes leading and trailing white space, so "  12 Main St " is stored as
                // "12 Main St". A value made only of spaces becomes empty and reads back as null
                // in setObject.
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

                // lastUpdTs follows the same rule as effDt: DateTime.MinValue gives empty text,
                // and any other value gives its current-culture Convert.ToString form.
                tempString += ende.stringEncryption((getLastUpdTs() == DateTime.MinValue) ? "" : Convert.ToString(getLastUpdTs())) + "##";

                // The last field also gets its "##", so the result is built from nineteen appended
                // pieces that each end in "##", even when every field is empty.
                tempString += ende.stringEncryption(lastUpdUserId == null ? "" : lastUpdUserId.Trim()) + "##";

            } catch (Exception ne) {
                // An exception raised while the text is being built goes to the caller, and no
                // partial string is returned.
                throw ne;
            }
            return tempString;
        }


        public void setObject(string addString) {

            // Must equal the number of fields getString writes, which is 19. It is passed to
            // stringDecryption and matches the highest index read below, 18.
            int tokenSize = 19;

            string[] substrings = new string[tokenSize];
            DtoEncryptDecrypt ende = new DtoEncryptDecrypt();
            try {

                // Indexes 0 to 18 are read below. A returned array shorter than 19 makes those
                // reads throw IndexOutOfRangeException, and a null item makes Equals throw
                // NullReferenceException.
                substrings = ende.stringDecryption(addString, tokenSize);

                // Empty text becomes null, which undoes getString's null-to-empty step. Every
                // field is assigned, so none of the object's earlier values survive a successful
                // call.
                setJur((substrings[0]).Equals("") ? null : substrings[0]);
                setCntyCd((substrings[1]).Equals("") ? null : substrings[1]);
                setCityCd((substrings[2]).Equals("") ? null : substrings[2]);
                // An empty date piece maps back to DateTime.MinValue. Any other text for index 3
                // is handed to StringUtil.ConvertToDateTime.
                setEffDt((substrings[3]).Equals("") ? DateTime.MinValue : StringUtil.ConvertToDateTime(substrings[3]));
                setCityDesc((substrings[4]).Equals("") ? null : substrings[4]);
                setCityTin((substrings[5]).Equals("") ? null : substrings[5]);
                // From here on the indexes follow the getString order.
                setAddrLine1((substrings[6]).Equals("") ? null : substrings[6]);
                setAddrLine2((substrings[7]).Equals("") ? null : substrings[7]);
                setContactName((substrings[8]).Equals("") ? null : substrings[8]);
                setContactPhone((substrings[9]).Equals("") ? null : substrings[9]);
                setContactPhoneExt((substrings[10]).Equals("") ? null : substrings[10]);
                setContactFax((substrings[11]).Equals("") ? null : substrings[11]);
                setContactEmail((substrings[12]).Equals("") ? null : substrings[12]);
                setBankRoutNbr((substrings[13]).Equals("") ? null : substrings[13]);
                setBankAcNbr((substrings[14]).Equals("") ? null : substrings[14]);
                setBankAcName((substrings[15]).Equals("") ? null : substrings[15]);
                setBankAcType((substrings[16]).Equals("") ? null : substrings[16]);
                // Index 17 is lastUpdTs, the second date, and it is handled the same way as effDt
                // at index 3.
                setLastUpdTs((substrings[17]).Equals("") ? DateTime.MinValue : StringUtil.ConvertToDateTime(substrings[17]));
                // Index 18 is the last one read. It matches the nineteenth and final piece written
                // by getString.
                setLastUpdUserId((substrings[18]).Equals("") ? null : substrings[18]);

            } catch (Exception ne) {
                // If a parse or index error happens part way through, fields already set keep
                // their new values, the remaining fields keep their old ones, and the exception
                // goes to the caller.
                throw ne;
            }
        }
    }

}
