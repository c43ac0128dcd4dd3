/*
 * Holds nineteen city detail values, reached only through get/set method pairs with no properties,
 * and converts them to and from a "##"-delimited string of encrypted fields. getString writes the
 * fields in declaration order, and setObject reads them back by fixed index with a count of 19, so
 * the field list and both methods must change together. reset returns every field to the state of
 * a new instance. Empty fields decode to null strings or DateTime.MinValue, so nulls and unset
 * dates survive a round trip.
 */
using System;

namespace GenUtil.Dto.OO
{
    public class CdCityDetDto
    {
        #region Private members

        /// <summary>
        /// The declaration order matches the encode/decode positions: jur is index 0, cityCd 2,
        /// effDt 3, lastUpdTs 17 and lastUpdUserId 18.
        /// </summary>
        private string jur;
        private string cntyCd;
        private string cityCd;
        private DateTime effDt;
        private String cityDesc;
        private String cityTin;
        private String addrLine1;
        private String addrLine2;
        private String contactName;
        private String contactPhone;
        private String contactPhoneExt;
        private String contactFax;
        private String contactEmail;
        private String bankRoutNbr;
        private String bankAcNbr;
        private String bankAcName;
        private String bankAcType;
        private DateTime lastUpdTs;
        private String lastUpdUserId;
        #endregion Private members

        #region Public properties

        public String getAddrLine1()
        {
            return addrLine1;
        }


        public void setAddrLine1(String addrLine1)
        {
            this.addrLine1 = addrLine1;
        }


        public String getAddrLine2()
        {
            return addrLine2;
        }


        public void setAddrLine2(String addrLine2)
        {
            this.addrLine2 = addrLine2;
        }


        public String getBankAcName()
        {
            return bankAcName;
        }


        public void setBankAcName(String bankAcName)
        {
            this.bankAcName = bankAcName;
        }


        public String getBankAcNbr()
        {
            return bankAcNbr;
        }


        public void setBankAcNbr(String bankAcNbr)
        {
            this.bankAcNbr = bankAcNbr;
        }


        public String getBankAcType()
        {
            return bankAcType;
        }


        public void setBankAcType(String bankAcType)
        {
            this.bankAcType = bankAcType;
        }

        public String getBankRoutNbr()
        {
            return bankRoutNbr;
        }


        public void setBankRoutNbr(String bankRoutNbr)
        {
            this.bankRoutNbr = bankRoutNbr;
        }

        public String getCntyCd()
        {
            return cntyCd;
        }


        public void setCntyCd(String cntyCd)
        {
            this.cntyCd = cntyCd;
        }

        public String getCityCd()
        {
            return cityCd;
        }


        public void setCityCd(String cityCd)
        {
            this.cityCd = cityCd;
        }

        public String getCityDesc()
        {
            return cityDesc;
        }


        public void setCityDesc(String cityDesc)
        {
            this.cityDesc = cityDesc;
        }

        public String getCityTin()
        {
            return cityTin;
        }


        public void setCityTin(String cityTin)
        {
            this.cityTin = cityTin;
        }


        public String getContactEmail()
        {
            return contactEmail;
        }


        public void setContactEmail(String contactEmail)
        {
            this.contactEmail = contactEmail;
        }


        public String getContactFax()
        {
            return contactFax;
        }


        public void setContactFax(String contactFax)
        {
            this.contactFax = contactFax;
        }


        public String getContactName()
        {
            return contactName;
        }


        public void setContactName(String contactName)
        {
            this.contactName = contactName;
        }


        public String getContactPhone()
        {
            return contactPhone;
        }


        public void setContactPhone(String contactPhone)
        {
            this.contactPhone = contactPhone;
        }


        public String getContactPhoneExt()
        {
            return contactPhoneExt;
        }


        public void setContactPhoneExt(String contactPhoneExt)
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


        public String getJur()
        {
            return jur;
        }


        public void setJur(String jur)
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


        public String getLastUpdUserId()
        {
            return lastUpdUserId;
        }


        public void setLastUpdUserId(String lastUpdUserId)
        {
            this.lastUpdUserId = lastUpdUserId;
        }
        #endregion Public properties
        /// <summary>
        /// Sets every string to null and both dates to DateTime.MinValue, which equals
        /// default(DateTime). A reset instance therefore matches a newly constructed one, and
        /// getString then writes every field as an empty value.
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
        /// This method is to convert the object to string
        /// </summary>
        /// <returns>Concatenated string of the entire object</returns>
        public String getString()
        {
            // The first field assigns rather than appends, so the starting value of compStr does
            // not reach the result. Each field, the last included, is followed by "##".
            String compStr = "";
            GenUtil.Util.DtoEncryptDecrypt encDycobj = new GenUtil.Util.DtoEncryptDecrypt();
            try
            {
                // Null becomes an empty field and other strings are trimmed. A whitespace-only
                // value therefore also becomes empty and decodes as null, while " Main " decodes
                // as "Main".
                compStr = encDycobj.stringEncryption(getJur() == null ? "" : getJur().Trim()) + "##";
                compStr += encDycobj.stringEncryption(getCntyCd() == null ? "" : getCntyCd().Trim()) + "##";
                compStr += encDycobj.stringEncryption(getCityCd() == null ? "" : getCityCd().Trim()) + "##";
                // Convert.ToString formats the date with the current culture's general pattern,
                // which drops fractions of a second. setObject parses it back with
                // Convert.ToDateTime under the same culture. MinValue marks an unset date and is
                // written as empty.
                compStr += encDycobj.stringEncryption(getEffDt() == DateTime.MinValue ? "" : Convert.ToString(getEffDt())) + "##";
                compStr += encDycobj.stringEncryption(getCityDesc() == null ? "" : getCityDesc().Trim()) + "##";
                compStr += encDycobj.stringEncryption(getCityTin() == null ? "" : getCityTin().Trim()) + "##";
                compStr += encDycobj.stringEncryption(getAddrLine1() == null ? "" : getAddrLine1().Trim()) + "##";
                compStr += encDycobj.stringEncryption(getAddrLine2() == null ? "" : getAddrLine2().Trim()) + "##";
                compStr += encDycobj.stringEncryption(getContactName() == null ? "" : getContactName().Trim()) + "##";
                compStr += encDycobj.stringEncryption(getContactPhone() == null ? "" : getContactPhone().Trim()) + "##";
                compStr += encDycobj.stringEncryption(getContactPhoneExt() == null ? "" : getContactPhoneExt().Trim()) + "##";
                compStr += encDycobj.stringEncryption(getContactFax() == null ? "" : getContactFax().Trim()) + "##";
                compStr += encDycobj.stringEncryption(getContactEmail() == null ? "" : getContactEmail().Trim()) + "##";
                compStr += encDycobj.stringEncryption(getBankRoutNbr() == null ? "" : getBankRoutNbr().Trim()) + "##";
                compStr += encDycobj.stringEncryption(getBankAcNbr() == null ? "" : getBankAcNbr().Trim()) + "##";
                compStr += encDycobj.stringEncryption(getBankAcName() == null ? "" : getBankAcName().Trim()) + "##";
                compStr += encDycobj.stringEncryption(getBankAcType() == null ? "" : getBankAcType().Trim()) + "##";
                // Written at position 17, between the bank account type and the last-update user
                // id, and decoded the same way as effDt.
                compStr += encDycobj.stringEncryption(getLastUpdTs() == DateTime.MinValue ? "" : Convert.ToString(getLastUpdTs())) + "##";
                compStr += encDycobj.stringEncryption(getLastUpdUserId() == null ? "" : getLastUpdUserId().Trim()) + "##";
            }
            catch (Exception exception) { throw exception; }
            return compStr;
        }
        /// <summary>
        /// This method is to set the object as divided by ## delimiter
        /// </summary>
        /// <param name="addString">Address string that holds the entire object</param>
        public void setObject(String addString)
        {
            // Must equal the nineteen fields getString writes. The array created on the next line
            // is replaced by the decryption result.
            int dtoMembers = 19;
            String[] dtoArray = new String[dtoMembers];
            GenUtil.Util.DtoEncryptDecrypt objEncDyc = new GenUtil.Util.DtoEncryptDecrypt();
            try
            {
                // Indexes 0 to 18 are read directly. A result with fewer than 19 elements throws
                // IndexOutOfRangeException, a null element throws NullReferenceException at
                // Equals, and the catch passes either on to the caller.
                dtoArray = objEncDyc.stringDecryption(addString, dtoMembers);

                //Set values from array
                setJur(dtoArray[0].Equals("") ? null : dtoArray[0]);
                // Each empty element maps back to null, undoing getString's null-to-empty step.
                // Element 1 is cntyCd and element 2 is cityCd, the order in which they were
                // written.
                setCntyCd(dtoArray[1].Equals("") ? null : dtoArray[1]);
                setCityCd(dtoArray[2].Equals("") ? null : dtoArray[2]);
                // Element 3 holds effDt. An empty value restores DateTime.MinValue, and any other
                // text must parse as a date in the current culture, or Convert.ToDateTime throws
                // FormatException.
                setEffDt(dtoArray[3].Equals("") ? DateTime.MinValue : Convert.ToDateTime(dtoArray[3]));
                setCityDesc(dtoArray[4].Equals("") ? null : dtoArray[4]);
                setCityTin(dtoArray[5].Equals("") ? null : dtoArray[5]);
                setAddrLine1(dtoArray[6].Equals("") ? null : dtoArray[6]);
                setAddrLine2(dtoArray[7].Equals("") ? null : dtoArray[7]);
                setContactName(dtoArray[8].Equals("") ? null : dtoArray[8]);
                setContactPhone(dtoArray[9].Equals("") ? null : dtoArray[9]);
                setContactPhoneExt(dtoArray[10].Equals("") ? null : dtoArray[10]);
                setContactFax(dtoArray[11].Equals("") ? null : dtoArray[11]);
                setContactEmail(dtoArray[12].Equals("") ? null : dtoArray[12]);
                setBankRoutNbr(dtoArray[13].Equals("") ? null : dtoArray[13]);
                setBankAcNbr(dtoArray[14].Equals("") ? null : dtoArray[14]);
                setBankAcName(dtoArray[15].Equals("") ? null : dtoArray[15]);
                setBankAcType(dtoArray[16].Equals("") ? null : dtoArray[16]);
                // Element 17 is the last-update timestamp, decoded the same way as effDt.
                setLastUpdTs(dtoArray[17].Equals("") ? DateTime.MinValue : Convert.ToDateTime(dtoArray[17]));
                setLastUpdUserId(dtoArray[18].Equals("") ? null : dtoArray[18]);
            }
            catch (Exception exception) { throw exception; }
        }

        #region Constructors
        /// <summary>
        /// Leaves all fields at their defaults, the same state reset produces.
        /// </summary>
        public CdCityDetDto()
        {
        }

        #endregion Constructors
    }
}
