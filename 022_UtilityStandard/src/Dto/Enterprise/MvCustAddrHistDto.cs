/*
 * Holds one address-history record as private fields exposed through plain get/set properties, and
 * turns it into a single text form and back. getString runs every field, in a fixed order, through
 * DtoEncryptDecrypt.stringEncryption and appends "##" after each result. setObject passes such a
 * string and a token count of 26 to stringDecryption, then assigns the returned tokens to the
 * properties by position. The properties are the only state the two methods share, so the field
 * order in getString and setObject is the whole format contract: moving, adding or removing a
 * field in one method but not the other shifts every later value. Each call creates its own
 * DtoEncryptDecrypt instance.
 */
using Utility.Standard.Util;
using System;

namespace  Utility.Standard.Dto.Enterprise
{
    public class MvCustAddrHistDto
    { 
        /// <summary>
        /// Twenty-six fields back the properties one to one. That count matches tokenCount in
        /// setObject and the number of values getString writes, so a new field means changing all
        /// three together.
        /// </summary>
        private DateTime addrEffDt;
        private DateTime addrExpDt;
        private String addrLine1;
        private String addrLine2;
        private DateTime addrStatDt;
        private String addrStatus;
        private String addrType;
        private int can;
        private String city;
        private String cityChg;
        private String cnty;
        private int cntyCd;
        private String cntyCdChg;
        private String country;
        private DateTime createTs;
        private String createUserid;
        private DateTime histTs;
        private String jur;
        private String jurChg;
        private DateTime lastUpdTs;
        private String lastUpdUserid;
        private String postCd;
        private String postCdChg;
        private int uid;
        private int vehId;
        private String workstationId;
        /// <summary>
        /// Leaves every field at its default: null strings, 0 ints and DateTime.MinValue dates.
        /// Before encryption, getString writes these as empty text for strings and dates and as "0"
        /// for ints.
        /// </summary>
        public MvCustAddrHistDto() { }
        /// <summary>
        /// Copies the record member by member through the source's properties. Strings end up
        /// shared between the two objects, which cannot cause aliasing problems because String is
        /// immutable. A null argument throws NullReferenceException at the first property read.
        /// </summary>
        public MvCustAddrHistDto(MvCustAddrHistDto mvCustAddrHist)
        {
            this.addrEffDt = mvCustAddrHist.AddrEffDt;
            this.addrExpDt = mvCustAddrHist.AddrExpDt;
            this.addrLine1 = mvCustAddrHist.AddrLine1;
            this.addrLine2 = mvCustAddrHist.AddrLine2;
            this.addrStatDt = mvCustAddrHist.AddrStatDt;
            this.addrStatus = mvCustAddrHist.AddrStatus;
            this.addrType = mvCustAddrHist.AddrType;
            this.can = mvCustAddrHist.Can;
            this.city = mvCustAddrHist.City;
            this.cityChg = mvCustAddrHist.CityChg;
            this.cnty = mvCustAddrHist.Cnty;
            this.cntyCd = mvCustAddrHist.CntyCd;
            this.cntyCdChg = mvCustAddrHist.CntyCdChg;
            this.country = mvCustAddrHist.Country;
            this.createTs = mvCustAddrHist.CreateTs;
            this.createUserid = mvCustAddrHist.CreateUserid;
            this.histTs = mvCustAddrHist.HistTs;
            this.jur = mvCustAddrHist.Jur;
            this.jurChg = mvCustAddrHist.JurChg;
            this.lastUpdTs = mvCustAddrHist.LastUpdTs;
            this.lastUpdUserid = mvCustAddrHist.LastUpdUserid;
            this.postCd = mvCustAddrHist.PostCd;
            this.postCdChg = mvCustAddrHist.PostCdChg;
            this.uid = mvCustAddrHist.Uid;
            this.vehId = mvCustAddrHist.VehId;
            this.workstationId = mvCustAddrHist.WorkstationId;
        }
        public DateTime AddrEffDt
        {
            get { return addrEffDt; }
            set { addrEffDt = value; }

        }
        public DateTime AddrExpDt
        {
            get { return addrExpDt; }
            set { addrExpDt = value; }

        }
        public String AddrLine1
        {
            get { return addrLine1; }
            set { addrLine1 = value; }

        }
        public String AddrLine2
        {
            get { return addrLine2; }
            set { addrLine2 = value; }

        }
        public DateTime AddrStatDt
        {
            get { return addrStatDt; }
            set { addrStatDt = value; }

        }
        public String AddrStatus
        {
            get { return addrStatus; }
            set { addrStatus = value; }

        }
        public String AddrType
        {
            get { return addrType; }
            set { addrType = value; }

        }
        public int Can
        {
            get { return can; }
            set { can = value; }

        }
        public String City
        {
            get { return city; }
            set { city = value; }

        }
        public String CityChg
        {
            get { return cityChg; }
            set { cityChg = value; }

        }
        public String Cnty
        {
            get { return cnty; }
            set { cnty = value; }

        }
        public int CntyCd
        {
            get { return cntyCd; }
            set { cntyCd = value; }

        }
        public String CntyCdChg
        {
            get { return cntyCdChg; }
            set { cntyCdChg = value; }

        }
        public String Country
        {
            get { return country; }
            set { country = value; }

        }
        public DateTime CreateTs
        {
            get { return createTs; }
            set { createTs = value; }

        }
        public String CreateUserid
        {
            get { return createUserid; }
            set { createUserid = value; }

        }
        public DateTime HistTs
        {
            get { return histTs; }
            set { histTs = value; }

        }
        public String Jur
        {
            get { return jur; }
            set { jur = value; }

        }
        public String JurChg
        {
            get { return jurChg; }
            set { jurChg = value; }

        }
        public DateTime LastUpdTs
        {
            get { return lastUpdTs; }
            set { lastUpdTs = value; }

        }
        public String LastUpdUserid
        {
            get { return lastUpdUserid; }
            set { lastUpdUserid = value; }

        }
        public String PostCd
        {
            get { return postCd; }
            set { postCd = value; }

        }
        public String PostCdChg
        {
            get { return postCdChg; }
            set { postCdChg = value; }

        }
        public int Uid
        {
            get { return uid; }
            set { uid = value; }

        }
        public int VehId
        {
            get { return vehId; }
            set { vehId = value; }

        }
        public String WorkstationId
        {
            get { return workstationId; }
            set { workstationId = value; }

        }
        /// <summary>
        /// Encrypts each value separately and appends "##" after every one, including the last, so
        /// the result always ends in "##" and has 26 separators. For example, with only AddrLine1 =
        /// " Main " set, the first token is the encryption of "" because AddrEffDt is MinValue. The
        /// third token is the encryption of "Main" after Trim, and the eighth is the encryption of
        /// "0" for Can.
        /// </summary>
        public String getString()
        {
            String tempString = "";
            DtoEncryptDecrypt objEncrDecr = new DtoEncryptDecrypt();
            try
            {
                // A date equal to DateTime.MinValue is treated as no date and written as empty
                // text. Any other date goes through DateTime.ToString(), whose format follows the
                // current culture, so the same date can produce different text under different
                // culture settings.
                tempString += objEncrDecr.stringEncryption((AddrEffDt == DateTime.MinValue) ? "" : AddrEffDt.ToString()) + "##";
                tempString += objEncrDecr.stringEncryption((AddrExpDt == DateTime.MinValue) ? "" : AddrExpDt.ToString()) + "##";
                // Strings are trimmed before encryption and null becomes empty text. After a round
                // trip, leading and trailing spaces are gone, and the output cannot tell a null
                // string from an empty one.
                tempString += objEncrDecr.stringEncryption((AddrLine1 == null) ? "" : AddrLine1.Trim()) + "##";
                tempString += objEncrDecr.stringEncryption((AddrLine2 == null) ? "" : AddrLine2.Trim()) + "##";
                tempString += objEncrDecr.stringEncryption((AddrStatDt == DateTime.MinValue) ? "" : AddrStatDt.ToString()) + "##";
                tempString += objEncrDecr.stringEncryption((AddrStatus == null) ? "" : AddrStatus.Trim()) + "##";
                tempString += objEncrDecr.stringEncryption((AddrType == null) ? "" : AddrType.Trim()) + "##";
                // Ints are always written as decimal text, so an unset value appears as "0", never
                // as empty text.
                tempString += objEncrDecr.stringEncryption(Convert.ToString(Can)) + "##";
                tempString += objEncrDecr.stringEncryption((City == null) ? "" : City.Trim()) + "##";
                tempString += objEncrDecr.stringEncryption((CityChg == null) ? "" : CityChg.Trim()) + "##";
                tempString += objEncrDecr.stringEncryption((Cnty == null) ? "" : Cnty.Trim()) + "##";
                tempString += objEncrDecr.stringEncryption(Convert.ToString(CntyCd)) + "##";
                tempString += objEncrDecr.stringEncryption((CntyCdChg == null) ? "" : CntyCdChg.Trim()) + "##";
                tempString += objEncrDecr.stringEncryption((Country == null) ? "" : Country.Trim()) + "##";
                tempString += objEncrDecr.stringEncryption((CreateTs == DateTime.MinValue) ? "" : CreateTs.ToString()) + "##";
                tempString += objEncrDecr.stringEncryption((CreateUserid == null) ? "" : CreateUserid.Trim()) + "##";
                tempString += objEncrDecr.stringEncryption((HistTs == DateTime.MinValue) ? "" : HistTs.ToString()) + "##";
                tempString += objEncrDecr.stringEncryption((Jur == null) ? "" : Jur.Trim()) + "##";
                tempString += objEncrDecr.stringEncryption((JurChg == null) ? "" : JurChg.Trim()) + "##";
                tempString += objEncrDecr.stringEncryption((LastUpdTs == DateTime.MinValue) ? "" : LastUpdTs.ToString()) + "##";
                tempString += objEncrDecr.stringEncryption((LastUpdUserid == null) ? "" : LastUpdUserid.Trim()) + "##";
                tempString += objEncrDecr.stringEncryption((PostCd == null) ? "" : PostCd.Trim()) + "##";
                tempString += objEncrDecr.stringEncryption((PostCdChg == null) ? "" : PostCdChg.Trim()) + "##";
                tempString += objEncrDecr.stringEncryption(Convert.ToString(Uid)) + "##";
                tempString += objEncrDecr.stringEncryption(Convert.ToString(VehId)) + "##";
                tempString += objEncrDecr.stringEncryption((WorkstationId == null) ? "" : WorkstationId.Trim()) + "##";
            }
            catch (Exception expt)
            {
                // Any exception from the encryption helper goes to the caller, and no partial
                // string is returned.
                throw expt;
            }

            return tempString;
        }
        /// <summary>
        /// Reverses getString. stringDecryption receives the whole string and the expected token
        /// count, and a running index i reads its result, so token 0 goes to AddrEffDt, token 7 to
        /// Can and token 25 to WorkstationId. The assignments run in order: if one conversion
        /// throws, the properties before it already hold new values while the rest keep their old
        /// ones.
        /// </summary>
        public void setObject(String tempString)
        {
            // Must equal the number of values getString writes; index 25 is the last one read.
            Int32 tokenCount = 26;
            String[] tempArray = new String[tokenCount];
            DtoEncryptDecrypt objEncrDecr = new DtoEncryptDecrypt();
            try
            {
                Int32 i = 0;
                tempArray = objEncrDecr.stringDecryption(tempString, tokenCount);
                // Dates go through StringUtil.ConvertToDateTime, so that helper's rules decide
                // what the empty text written for DateTime.MinValue turns back into.
                AddrEffDt = StringUtil.ConvertToDateTime(tempArray[i++]);
                AddrExpDt = StringUtil.ConvertToDateTime(tempArray[i++]);
                // Strings are assigned exactly as returned, with no trimming or null check here;
                // trimming happened only on the writing side.
                AddrLine1 = tempArray[i++];
                AddrLine2 = tempArray[i++];
                AddrStatDt = StringUtil.ConvertToDateTime(tempArray[i++]);
                AddrStatus = tempArray[i++];
                AddrType = tempArray[i++];
                // Convert.ToInt32 returns 0 for a null token. It throws FormatException for text
                // that is not an integer and OverflowException for values outside the Int32 range.
                Can = Convert.ToInt32(tempArray[i++]);
                City = tempArray[i++];
                CityChg = tempArray[i++];
                Cnty = tempArray[i++];
                CntyCd = Convert.ToInt32(tempArray[i++]);
                CntyCdChg = tempArray[i++];
                Country = tempArray[i++];
                CreateTs = StringUtil.ConvertToDateTime(tempArray[i++]);
                CreateUserid = tempArray[i++];
                HistTs = StringUtil.ConvertToDateTime(tempArray[i++]);
                Jur = tempArray[i++];
                JurChg = tempArray[i++];
                LastUpdTs = StringUtil.ConvertToDateTime(tempArray[i++]);
                LastUpdUserid = tempArray[i++];
                PostCd = tempArray[i++];
                PostCdChg = tempArray[i++];
                Uid = Convert.ToInt32(tempArray[i++]);
                VehId = Convert.ToInt32(tempArray[i++]);
                WorkstationId = tempArray[i++];
            }
            catch (Exception expt)
            {
                // Passes on whatever the decryption helper or a conversion raised, which can leave
                // the object partly updated.
                throw expt;
            }
        }
    }
}
