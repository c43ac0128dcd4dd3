/*
 * Holds 19 city detail fields, from jur, cntyCd and cityCd through address, contact and bank
 * fields to a last-update stamp, behind get/set method pairs, and turns them into and out of one
 * string. getString trims each text field, writes null or DateTime.MinValue as an empty token,
 * passes every token through DtoEncryptDecrypt.stringEncryption and ends it with "##". setObject
 * hands the whole string to stringDecryption with a count of 19 and maps the tokens back by
 * position, empty ones to null or MinValue. reset returns every field to the state the
 * initializers give.
 */
using Utility.Standard.Util;
using System;

namespace Utility.Standard.Dto.OO
{
    public class CdCityDetDto
    {
        /// <summary>
        /// Every field starts as null, or DateTime.MinValue for the two dates; getString treats
        /// exactly these values as absent and writes an empty token for them.
        /// </summary>
        private String jur = null;
        private String cntyCd = null;
        private String cityCd = null;
        private DateTime effDt = DateTime.MinValue;
        private String cityDesc = null;
        private String cityTin = null;
        private String addrLine1 = null;
        private String addrLine2 = null;
        private String contactName = null;
        private String contactPhone = null;
        private String contactPhoneExt = null;
        private String contactFax = null;
        private String contactEmail = null;
        private String bankRoutNbr = null;
        private String bankAcNbr = null;
        private String bankAcName = null;
        private String bankAcType = null;
        private DateTime lastUpdTs = DateTime.MinValue;
        private String lastUpdUserId = null;

        public string getAddrLine1()
        {
            return addrLine1;
        }

        public void setAddrLine1(string addrLine1)
        {
            this.addrLine1 = addrLine1;
        }

        public string getAddrLine2()
        {
            return addrLine2;
        }

        public void setAddrLine2(string addrLine2)
        {
            this.addrLine2 = addrLine2;
        }

        public string getBankAcName()
        {
            return bankAcName;
        }

        public void setBankAcName(string bankAcName)
        {
            this.bankAcName = bankAcName;
        }

        public string getBankAcNbr()
        {
            return bankAcNbr;
        }

        public void setBankAcNbr(string bankAcNbr)
        {
            this.bankAcNbr = bankAcNbr;
        }

        public string getBankAcType()
        {
            return bankAcType;
        }

        public void setBankAcType(string bankAcType)
        {
            this.bankAcType = bankAcType;
        }

        public string getBankRoutNbr()
        {
            return bankRoutNbr;
        }

        public void setBankRoutNbr(string bankRoutNbr)
        {
            this.bankRoutNbr = bankRoutNbr;
        }

        public string getCntyCd()
        {
            return cntyCd;
        }

        public void setCntyCd(string cntyCd)
        {
            this.cntyCd = cntyCd;
        }

        public string getCityCd()
        {
            return cityCd;
        }

        public void setCityCd(string cityCd)
        {
            this.cityCd = cityCd;
        }

        public string getCityDesc()
        {
            return cityDesc;
        }

        public void setCityDesc(string cityDesc)
        {
            this.cityDesc = cityDesc;
        }

        public string getCityTin()
        {
            return cityTin;
        }

        public void setCityTin(string cityTin)
        {
            this.cityTin = cityTin;
        }

        public string getContactEmail()
        {
            return contactEmail;
        }

        public void setContactEmail(string contactEmail)
        {
            this.contactEmail = contactEmail;
        }

        public string getContactFax()
        {
            return contactFax;
        }

        public void setContactFax(string contactFax)
        {
            this.contactFax = contactFax;
        }

        public string getContactName()
        {
            return contactName;
        }

        public void setContactName(string contactName)
        {
            this.contactName = contactName;
        }

        public string getContactPhone()
        {
            return contactPhone;
        }

        public void setContactPhone(string contactPhone)
        {
            this.contactPhone = contactPhone;
        }

        public string getContactPhoneExt()
        {
            return contactPhoneExt;
        }

        public void setContactPhoneExt(string contactPhoneExt)
        {
            this.contactPhoneExt = contactPhoneExt;
        }

        public DateTime getEffDt()
        {
            return effDt;
        }

        public void setEffDt(DateTime effDt)
        {
            this.effDt = effDt;
        }

        public string getJur()
        {
            return jur;
        }

        public void setJur(string jur)
        {
            this.jur = jur;
        }

        public DateTime getLastUpdTs()
        {
            return lastUpdTs;
        }

        public void setLastUpdTs(DateTime lastUpdTs)
        {
            this.lastUpdTs = lastUpdTs;
        }

        public string getLastUpdUserId()
        {
            return lastUpdUserId;
        }

        public void setLastUpdUserId(string lastUpdUserId)
        {
            this.lastUpdUserId = lastUpdUserId;
        }

        /// <summary>
        /// Sets all 19 fields back to their initializer values, so a reused instance keeps nothing
        /// from earlier setter or setObject calls. After reset, getString returns 19 tokens, each
        /// the encryption of an empty string followed by "##".
        /// </summary>
        public void reset()
        {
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

        /// <summary>
        /// Builds the string in a fixed field order, jur first and lastUpdUserId last, and the
        /// result ends in "##" because every token does. setObject reads the tokens back by index
        /// in this same order, so adding, removing or moving a field means changing both methods
        /// and tokenCount together.
        /// </summary>
        public string getString()
        {
            string dtoString = "";
            DtoEncryptDecrypt tDtoEncryptDecrypt = new DtoEncryptDecrypt();
            try
            {
                // This line assigns rather than appends, so dtoString starts from the jur token.
                // Text is trimmed before encryption: a jur of only spaces becomes an empty token,
                // which setObject reads back as null.
                dtoString = tDtoEncryptDecrypt.stringEncryption((getJur() == null ? "" : getJur().Trim())) + "##";
                dtoString += tDtoEncryptDecrypt.stringEncryption((getCntyCd() == null ? "" : getCntyCd().Trim())) + "##";
                dtoString += tDtoEncryptDecrypt.stringEncryption((getCityCd() == null ? "" : getCityCd().Trim())) + "##";
                // Convert.ToString on a DateTime uses the current culture's general format, which
                // has no fractional seconds, so an effDt of 10:15:30.250 comes back from setObject
                // as 10:15:30. The writing and reading sides need the same culture for the text to
                // parse.
                dtoString += tDtoEncryptDecrypt.stringEncryption((getEffDt() == DateTime.MinValue ? "" : Convert.ToString(getEffDt()))) + "##";
                dtoString += tDtoEncryptDecrypt.stringEncryption((getCityDesc() == null ? "" : getCityDesc().Trim())) + "##";
                dtoString += tDtoEncryptDecrypt.stringEncryption((getCityTin() == null ? "" : getCityTin().Trim())) + "##";
                dtoString += tDtoEncryptDecrypt.stringEncryption((getAddrLine1() == null ? "" : getAddrLine1().Trim())) + "##";
                dtoString += tDtoEncryptDecrypt.stringEncryption((getAddrLine2() == null ? "" : getAddrLine2().Trim())) + "##";
                dtoString += tDtoEncryptDecrypt.stringEncryption((getContactName() == null ? "" : getContactName().Trim())) + "##";
                dtoString += tDtoEncryptDecrypt.stringEncryption((getContactPhone() == null ? "" : getContactPhone().Trim())) + "##";
                dtoString += tDtoEncryptDecrypt.stringEncryption((getContactPhoneExt() == null ? "" : getContactPhoneExt().Trim())) + "##";
                dtoString += tDtoEncryptDecrypt.stringEncryption((getContactFax() == null ? "" : getContactFax().Trim())) + "##";
                dtoString += tDtoEncryptDecrypt.stringEncryption((getContactEmail() == null ? "" : getContactEmail().Trim())) + "##";
                dtoString += tDtoEncryptDecrypt.stringEncryption((getBankRoutNbr() == null ? "" : getBankRoutNbr().Trim())) + "##";
                dtoString += tDtoEncryptDecrypt.stringEncryption((getBankAcNbr() == null ? "" : getBankAcNbr().Trim())) + "##";
                dtoString += tDtoEncryptDecrypt.stringEncryption((getBankAcName() == null ? "" : getBankAcName().Trim())) + "##";
                dtoString += tDtoEncryptDecrypt.stringEncryption((getBankAcType() == null ? "" : getBankAcType().Trim())) + "##";
                // lastUpdTs follows the same rule as effDt: MinValue gives an empty token, any
                // other value its current-culture text.
                dtoString += tDtoEncryptDecrypt.stringEncryption((getLastUpdTs() == DateTime.MinValue ? "" : Convert.ToString(getLastUpdTs()))) + "##";
                dtoString += tDtoEncryptDecrypt.stringEncryption((getLastUpdUserId() == null ? "" : getLastUpdUserId().Trim())) + "##";
            }
            catch (Exception e)
            {
                throw e;
            }
            return dtoString;
        }

        /// <summary>
        /// Restores all 19 fields from a string built by getString. tokenCount tells
        /// stringDecryption how many tokens to return, and its result replaces the array made on
        /// the next line. Index k here must match the k-th token getString writes.
        /// </summary>
        public void setObject(string addString)
        {
            int tokenCount = 19;
            string[] strArray = new string[tokenCount];

            DtoEncryptDecrypt tDtoEncryptDecrypt = new DtoEncryptDecrypt();
            try
            {
                strArray = tDtoEncryptDecrypt.stringDecryption(addString, tokenCount);

                // An empty token becomes null rather than "", so a field that was null or
                // whitespace-only before getString reads back as null.
                setJur((strArray[0].Equals("") ? null : strArray[0]));
                setCntyCd((strArray[1].Equals("") ? null : strArray[1]));
                setCityCd((strArray[2].Equals("") ? null : strArray[2]));
                // An empty token becomes DateTime.MinValue; other text is parsed by
                // Convert.ToDateTime under the current culture.
                setEffDt((strArray[3].Equals("") ? DateTime.MinValue : Convert.ToDateTime(strArray[3])));
                setCityDesc((strArray[4].Equals("") ? null : strArray[4]));
                setCityTin((strArray[5].Equals("") ? null : strArray[5]));
                setAddrLine1((strArray[6].Equals("") ? null : strArray[6]));
                setAddrLine2((strArray[7].Equals("") ? null : strArray[7]));
                setContactName((strArray[8].Equals("") ? null : strArray[8]));
                setContactPhone((strArray[9].Equals("") ? null : strArray[9]));
                setContactPhoneExt((strArray[10].Equals("") ? null : strArray[10]));

                setContactFax((strArray[11].Equals("") ? null : strArray[11]));
                setContactEmail((strArray[12].Equals("") ? null : strArray[12]));
                setBankRoutNbr((strArray[13].Equals("") ? null : strArray[13]));
                setBankAcNbr((strArray[14].Equals("") ? null : strArray[14]));
                setBankAcName((strArray[15].Equals("") ? null : strArray[15]));
                setBankAcType((strArray[16].Equals("") ? null : strArray[16]));
                // Same date rule as effDt at index 3.
                setLastUpdTs((strArray[17].Equals("") ? DateTime.MinValue : Convert.ToDateTime(strArray[17])));
                setLastUpdUserId((strArray[18].Equals("") ? null : strArray[18]));
            }
            catch (Exception e)
            {
                throw e;
            }
        }
    }
}
