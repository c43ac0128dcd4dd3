/*
 * Holds one permit supplement fee record (account, permit key, supplement number, original and
 * adjusted fee amounts, fee type, waiver, GL code, audit fields, office and month) and carries it
 * between layers as one text string. Each value is reachable through a property and through
 * matching get/set methods, and both read and write the same private backing property. getString
 * encrypts fourteen of the values one at a time with DtoEncryptDecrypt and joins them with "##" in
 * a fixed order. setObject decrypts such a string and assigns the parts back by that same
 * position. Fee_Description, Waiveflag, IdenticalPermits and PerfFeeCd are not part of that
 * string, so setObject leaves them as they were.
 */
using System;
using GenUtil.Util;

namespace GenUtil.Dto.OO
{
    public class ODSuppFeeDto
    {
        /// <summary>
        /// Backing values are private auto-properties, so a value set through a public property,
        /// such as AccountNbr = 5, is read back unchanged by getAccountNbr().
        /// </summary>
        private Int32 accountNbr { get; set; }
        private String permitcode { get; set; }
        private Int16 permityear { get; set; }
        private Int32 permitseqnbr { get; set; }
        private Int16 suppNbr { get; set; }
        private String adm_FeeType { get; set; }
        private Decimal ori_FeeAmount { get; set; }
        private Decimal adm_FeeAmount { get; set; }
        private String waiverF { get; set; }
        private String glCode { get; set; }
        private DateTime lastUpdTs { get; set; }
        private String lastUpdUserId { get; set; }
        private AppLogger logger = new AppLogger(typeof(ODSupplementDto));
   
        private String fee_Description { get; set; }
        private Boolean waiveflag { get; set; }
        private String officeId { get; set; }
        private Int32 identicalPermits { get; set; }
        private Int16 permitMm { get; set; }

        public Int32 AccountNbr
        {
            get { return accountNbr; }
            set { accountNbr = value; }
        }

        public Int32 getAccountNbr()
        { return accountNbr; }

        public void setAccountNbr(Int32 value)
        { accountNbr = value; }

        public String PermitCode
        {
            get { return permitcode; }
            set { permitcode = value; }
        }

        public String getPermitCode()
        {
            return permitcode;
        }

        public void setPermitCode(String value)
        { permitcode = value; }

        public Int16 PermitYear
        {
            get { return permityear; }
            set { permityear = value; }
        }
        public Int16 getPermitYear()
        {
            return permityear;
        }

        public void setPermitYear(Int16 value)
        { permityear = value; }
        public Int32 PermitSeqNbr
        {
            get { return permitseqnbr; }
            set { permitseqnbr = value; }

        }
        public Int32 getPermitSeqNbr()
        {
            return permitseqnbr;
        }
        public void setPermitSeqNbr(Int32 value)
        { permitseqnbr = value; }

        public Int16 SuppNbr
        {
            get { return suppNbr; }
            set { suppNbr = value; }
        }
        public Int16 getSuppNbr()
        {
            return suppNbr;
        }

        public void setSuppNbr(Int16 value)
        { suppNbr = value; }

        public String Adm_FeeType
        {
            get { return adm_FeeType; }
            set { adm_FeeType = value; }
        }
        public String getAdm_FeeType()
        {
            return adm_FeeType;
        }
        public void setAdm_FeeType(String value)
        { adm_FeeType = value; }

        public Decimal Ori_FeeAmount
        {
            get { return ori_FeeAmount; }
            set { ori_FeeAmount = value; }
        }
        public Decimal getOri_FeeAmount()
        {
            return ori_FeeAmount;
        }

        public void setOri_FeeAmount(Decimal value)
        { ori_FeeAmount = value; }
        public Decimal Adm_FeeAmount
        {
            get { return adm_FeeAmount; }
            set { adm_FeeAmount = value; }
        }
        public Decimal getAdm_FeeAmount()
        {
            return adm_FeeAmount;
        }
        public void setAdm_FeeAmount(Decimal value)
        { adm_FeeAmount = value; }
        public String WaiverF
        {
            get { return waiverF; }
            set { waiverF = value; }

        }
        public String getWaiverF()
        {
            return waiverF;
        }

        public void setWaiverF(String value)
        { waiverF = value; }

        public String GlCode
        {
            get { return glCode; }
            set { glCode = value; }
        }
        public String getGlCode()
        {
            // Reads through the GlCode property rather than its backing property; both give the
            // same stored value.
            return GlCode;
        }
        public void setGlCode(String value)
        { GlCode = value; }
        public DateTime LastUpdTs
        {
            get { return lastUpdTs; }
            set { lastUpdTs = value; }
        }
        public DateTime getLastUpdTs()
        {
            return lastUpdTs;
        }
        public void setLastUpdTs(DateTime value)
        { lastUpdTs = value; }
        public String LastUpdUserId
        {
            get { return lastUpdUserId; }
            set { lastUpdUserId = value; }
        }
        public String getLastUpdUserId()
        {
            return lastUpdUserId;
        }
        public void setLastUpdUserId(String value)
        { lastUpdUserId = value; }


        public String Fee_Description
        {
            get { return fee_Description; }
            set { fee_Description = value; }
        }

        public void setFeeDescription(string value)
        { fee_Description = value; }
        public string getFeeDescriptiopn()
        {
            return fee_Description;
        }
        public bool Waiveflag
        {
            get { return waiveflag; }
            set { waiveflag = value; }
        }
        public bool getWaiveFlag()
        {
            return waiveflag;
        }
        public void setWaiveFlag(Boolean Value)
        {
            waiveflag = Value;
        }

        public String OfficeId
        {
            get { return officeId; }
            set { officeId = value; }
        }
        public Int32 IdenticalPermits
        {
            get { return identicalPermits; }
            set { identicalPermits = value; }
        }

        public Int16 PermitMm
        {
            get { return permitMm; }
            set { permitMm = value; }
        }
        /// <summary>
        /// Each value is turned into text, encrypted on its own and followed by "##", so the result
        /// holds fourteen encrypted parts and ends with a separator. Null text fields become an
        /// empty string before encryption. PermitCode, Adm_FeeType, WaiverF and GlCode are trimmed,
        /// so " AB " is written as "AB", while LastUpdUserId and OfficeId are written untrimmed.
        /// </summary>
        public string getString()
        {
            string lsString = "";
            DtoEncryptDecrypt encrypt = new DtoEncryptDecrypt();
            try
            {

                lsString = encrypt.stringEncryption(Convert.ToString(getAccountNbr())) + "##";
                lsString += encrypt.stringEncryption(getPermitCode() == null ? "" : getPermitCode().Trim()) + "##";
                lsString += encrypt.stringEncryption(Convert.ToString(getPermitYear())) + "##";
                lsString += encrypt.stringEncryption(Convert.ToString(getPermitSeqNbr())) + "##";
                lsString += encrypt.stringEncryption(Convert.ToString(getSuppNbr())) + "##";
                // The adjusted amount goes at position 5 and the original at position 6, the
                // reverse of their declaration order, and setObject reads them in this same order.
                // Convert.ToString formats the decimal with the current culture, and Decimal.Parse
                // in setObject also uses it, so writing and reading must run under the same
                // culture.
                lsString += encrypt.stringEncryption(Convert.ToString(getAdm_FeeAmount())) + "##";
                lsString += encrypt.stringEncryption(Convert.ToString(getOri_FeeAmount())) + "##";
                lsString += encrypt.stringEncryption(getAdm_FeeType()==null?"":getAdm_FeeType().Trim()) + "##";
                lsString += encrypt.stringEncryption(getWaiverF()==null?"":getWaiverF().Trim()) + "##";
                lsString += encrypt.stringEncryption(getGlCode()==null?"":getGlCode().Trim()) + "##";
                // DateTime.MinValue, the value of a timestamp that was never set, is written as an
                // empty part, which setObject turns back into MinValue.
                lsString += encrypt.stringEncryption(getLastUpdTs()== DateTime.MinValue? "" : StringUtil.DateTimeToString(getLastUpdTs())) + "##";
                lsString += encrypt.stringEncryption(getLastUpdUserId()==null?"":getLastUpdUserId()) + "##";
                lsString += encrypt.stringEncryption(OfficeId==null?"":OfficeId) + "##";
                lsString += encrypt.stringEncryption(Convert.ToString(PermitMm)) + "##";

            }
           
            catch (Exception fw)
            {
                throw fw;
            }

            return lsString;
        }

        /// <summary>
        /// Reverses getString, so accString must come from that method: the parts are read by fixed
        /// index from 0 to 13. Empty text parts become null, and an empty timestamp becomes
        /// DateTime.MinValue. Numeric parts go through Parse, so an empty or non-numeric number
        /// part throws a FormatException. A number outside its type's range, such as 40000 for
        /// PermitYear, throws an OverflowException.
        /// </summary>
        public void setObject(string accString)
        {
            // Count of parts expected, matching the fourteen values getString writes. It has to
            // change along with any field added to or removed from that string.
            int len = 14;
            string[] strAccStringSplitSite = new string[len];
            DtoEncryptDecrypt encrypt = new DtoEncryptDecrypt();
            try
            {
                // The result is indexed directly up to position 13, so it must have at least
                // fourteen entries; fewer makes the indexing below throw IndexOutOfRangeException.
                strAccStringSplitSite = encrypt.stringDecryption(accString, len);
                setAccountNbr(int.Parse(strAccStringSplitSite[0]));
                // Mapping empty back to null undoes the null-to-empty step in getString. A field
                // that really held an empty string also comes back as null.
                setPermitCode(strAccStringSplitSite[1].Equals("") ? null : strAccStringSplitSite[1]);
                setPermitYear(short.Parse(strAccStringSplitSite[2]));
                setPermitSeqNbr(int.Parse(strAccStringSplitSite[3]));
                setSuppNbr(short.Parse(strAccStringSplitSite[4]));
                setAdm_FeeAmount(Decimal.Parse(strAccStringSplitSite[5]));
                setOri_FeeAmount(Decimal.Parse(strAccStringSplitSite[6]));
                setAdm_FeeType(strAccStringSplitSite[7].Equals("") ? null : strAccStringSplitSite[7]);
                setWaiverF(strAccStringSplitSite[8].Equals("") ? null : strAccStringSplitSite[8]);
                setGlCode(strAccStringSplitSite[9].Equals("") ? null : strAccStringSplitSite[9]);
                setLastUpdTs(strAccStringSplitSite[10].Equals("") ? DateTime.MinValue : StringUtil.ConvertToDateTime(strAccStringSplitSite[10]));

                
                setLastUpdUserId(strAccStringSplitSite[11].Equals("") ? null : strAccStringSplitSite[11]);
                // OfficeId and PermitMm have no get/set methods, so they are assigned through
                // their properties.
                OfficeId = strAccStringSplitSite[12].Equals("") ? null : strAccStringSplitSite[12];
                PermitMm= Int16.Parse(strAccStringSplitSite[13]);
            }          
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>The fee type and amount under the names the billing pages use.</summary>
        public String FeeType
        {
            // Reads and writes Adm_FeeType, so a value set here is what getString writes at
            // position 7.
            get { return Adm_FeeType; }
            set { Adm_FeeType = value; }
        }

        public Decimal FeeAmount
        {
            // Alias of Adm_FeeAmount, so setting FeeAmount changes the adjusted amount written at
            // position 5 and leaves Ori_FeeAmount untouched.
            get { return Adm_FeeAmount; }
            set { Adm_FeeAmount = value; }
        }

        /// <summary>The fee's code (its fee type, e.g. NPF), under the name the ledger report reads.</summary>
        public string FeeShortDescription
        {
            // Shares storage with FeeType and Adm_FeeType, so a write through any of the three
            // names changes all of them.
            get { return Adm_FeeType; }
            set { Adm_FeeType = value; }
        }

        /// <summary>Fee code of the supplement performed (e.g. AM, HP, NF).</summary>
        public string PerfFeeCd { get; set; }
}
}
