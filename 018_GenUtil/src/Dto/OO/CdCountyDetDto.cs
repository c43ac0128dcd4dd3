/*
 * Holds eighteen county detail values, reached only through get/set method pairs, and converts
 * them to and from a "##"-delimited string of encrypted fields. getString writes the fields in
 * declaration order, and setObject reads them back by fixed index with a count of 18, so the field
 * list and both methods must stay aligned. reset clears the instance to its constructed state.
 * Empty fields decode as null strings or DateTime.MinValue, so nulls and unset dates survive a
 * round trip, while other strings come back trimmed.
 */
using System;

namespace GenUtil.Dto.OO
{
    public class CdCountyDetDto
    {
        #region Private members

        /// <summary>
        /// The declaration order matches the encode/decode positions: jur is index 0, cntyCd 1,
        /// effDt 2, lastUpdTs 16 and lastUpdUserId 17.
        /// </summary>
        private string jur;
        private string cntyCd;
        private DateTime effDt;
        private String cntyDesc;
        private String cntyTin;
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

        public String getCntyDesc()
        {
            return cntyDesc;
        }


        public void setCntyDesc(String cntyDesc)
        {
            this.cntyDesc = cntyDesc;
        }

        public String getCntyTin()
        {
            return cntyTin;
        }


        public void setCntyTin(String cntyTin)
        {
            this.cntyTin = cntyTin;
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
        /// Sets every string to null and both dates to DateTime.MinValue, the same as
        /// default(DateTime). A reset instance therefore equals a freshly constructed one and
        /// encodes as eighteen empty fields.
        /// </summary>
        public void reset()
        {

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
        /// <summary>
        /// This method is to convert the object to string
        /// </summary>
        /// <returns>Concatenated string of the entire object</returns>
        public String getString()
        {
            // The first field is assigned with = and the rest appended with +=. Every field, the
            // last included, is followed by "##".
            String compStr = "";
            GenUtil.Util.DtoEncryptDecrypt encDycobj = new GenUtil.Util.DtoEncryptDecrypt();
            try
            {
                // Null becomes an empty field and other strings are trimmed. " X " is written as
                // "X", and a blank value becomes empty and decodes as null.
                compStr = encDycobj.stringEncryption(getJur() == null ? "" : getJur().Trim()) + "##";
                compStr += encDycobj.stringEncryption(getCntyCd() == null ? "" : getCntyCd().Trim()) + "##";
                // MinValue marks an unset date and is written empty. Other dates use the current
                // culture's general pattern, which has no fractional seconds, so sub-second
                // precision is lost on the way back through Convert.ToDateTime.
                compStr += encDycobj.stringEncryption(getEffDt() == DateTime.MinValue ? "" : Convert.ToString(getEffDt())) + "##";
                compStr += encDycobj.stringEncryption(getCntyDesc() == null ? "" : getCntyDesc().Trim()) + "##";
                compStr += encDycobj.stringEncryption(getCntyTin() == null ? "" : getCntyTin().Trim()) + "##";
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
                // Position 16 holds the last-update timestamp, encoded like effDt.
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
            // Must equal the eighteen fields getString writes. The array created on the next line
            // is replaced by the decryption result.
            int dtoMembers = 18;
            String[] dtoArray = new String[dtoMembers];
            GenUtil.Util.DtoEncryptDecrypt objEncDyc = new GenUtil.Util.DtoEncryptDecrypt();
            try
            {
                // Indexes 0 to 17 are read directly. A shorter result throws
                // IndexOutOfRangeException, a null element throws NullReferenceException at
                // Equals, and the catch passes the exception on.
                dtoArray = objEncDyc.stringDecryption(addString, dtoMembers);

                //Set values from array
                setJur(dtoArray[0].Equals("") ? null : dtoArray[0]);
                // An empty element maps back to null, reversing getString's null-to-empty step;
                // element 1 is cntyCd.
                setCntyCd(dtoArray[1].Equals("") ? null : dtoArray[1]);
                // Element 2 holds effDt. An empty value becomes DateTime.MinValue, and any other
                // text must parse as a date in the current culture, or Convert.ToDateTime throws
                // FormatException.
                setEffDt(dtoArray[2].Equals("") ? DateTime.MinValue : Convert.ToDateTime(dtoArray[2]));
                setCntyDesc(dtoArray[3].Equals("") ? null : dtoArray[3]);
                setCntyTin(dtoArray[4].Equals("") ? null : dtoArray[4]);
                setAddrLine1(dtoArray[5].Equals("") ? null : dtoArray[5]);
                setAddrLine2(dtoArray[6].Equals("") ? null : dtoArray[6]);
                setContactName(dtoArray[7].Equals("") ? null : dtoArray[7]);
                setContactPhone(dtoArray[8].Equals("") ? null : dtoArray[8]);
                setContactPhoneExt(dtoArray[9].Equals("") ? null : dtoArray[9]);
                setContactFax(dtoArray[10].Equals("") ? null : dtoArray[10]);
                setContactEmail(dtoArray[11].Equals("") ? null : dtoArray[11]);
                setBankRoutNbr(dtoArray[12].Equals("") ? null : dtoArray[12]);
                setBankAcNbr(dtoArray[13].Equals("") ? null : dtoArray[13]);
                setBankAcName(dtoArray[14].Equals("") ? null : dtoArray[14]);
                setBankAcType(dtoArray[15].Equals("") ? null : dtoArray[15]);
                // Element 16 is the last-update timestamp, decoded the same way as effDt.
                setLastUpdTs(dtoArray[16].Equals("") ? DateTime.MinValue : Convert.ToDateTime(dtoArray[16]));
                setLastUpdUserId(dtoArray[17].Equals("") ? null : dtoArray[17]);
            }
            catch (Exception exception) { throw exception; }
        }

        #region Constructors
        /// <summary>
        /// Leaves every field at its default, matching the state after reset.
        /// </summary>
        public CdCountyDetDto()
        {
        }

        #endregion Constructors
    }
}
