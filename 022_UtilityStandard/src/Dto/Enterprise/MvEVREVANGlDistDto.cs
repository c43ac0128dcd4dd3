/*
 * Holds one row of GL distribution values (amount, GL code, transaction, session and reference
 * numbers, fee type, office, workstation and update audit fields) and converts it to and from a
 * single string. getString encrypts each value with DtoEncryptDecrypt and puts "##" after each
 * one, in a fixed order. setObject passes the whole string to stringDecryption and reads the
 * returned array back in that same order. The two methods work as a pair: a field added, removed
 * or moved in one must change at the same position in the other, or every later value lands in the
 * wrong property.
 */
using System;
using Utility.Standard.Util;



namespace Utility.Standard.Dto.Enterprise
{
    // Generate DTOclass for tabel MV_EVREVAN_GL_DIST
    public class MvEVREVANGlDistDto
    {
        /// <summary>
        /// Backing fields for the properties below. The int, decimal and DateTime fields start at 0
        /// or DateTime.MinValue, and the string fields start null until set.
        /// </summary>
        private int financialTrans;
        private decimal glAmt;
        private String glCd;
        private System.DateTime lastUpdTs;
        private String lastUpdUserid;
        private String officeId;
        private String openItemKey;
        private int sentReferenceId;
        private int sessionNbr;
        private String srvcFeeType;
        private int srvcTransId;
        private String workstationId;
        /// <summary>
		/// Default Constructor for MvEVREVANGlDistDto 
		/// </summary>
        public MvEVREVANGlDistDto()
        {
        }
        /// <summary>
		/// Parameterized Constructor for MvEVREVANGlDistDto 
		/// </summary>
		/// <param name="mvEvrevanGlDist">an object of MvEVREVANGlDistDto</param>
        public MvEVREVANGlDistDto(MvEVREVANGlDistDto mvEvrevanGlDist)
        {
            // Copies every field through the source's public getters; a null argument throws
            // NullReferenceException on this first read.
            this.financialTrans = mvEvrevanGlDist.FinancialTrans;
            this.glAmt = mvEvrevanGlDist.GlAmt;
            this.glCd = mvEvrevanGlDist.GlCd;
            this.lastUpdTs = mvEvrevanGlDist.LastUpdTs;
            this.lastUpdUserid = mvEvrevanGlDist.LastUpdUserid;
            this.officeId = mvEvrevanGlDist.OfficeId;
            this.openItemKey = mvEvrevanGlDist.OpenItemKey;
            this.sentReferenceId = mvEvrevanGlDist.SentReferenceId;
            this.sessionNbr = mvEvrevanGlDist.SessionNbr;
            this.srvcFeeType = mvEvrevanGlDist.SrvcFeeType;
            this.srvcTransId = mvEvrevanGlDist.SrvcTransId;
            this.workstationId = mvEvrevanGlDist.WorkstationId;

        }
        public int FinancialTrans
        {
            get
            {
                return financialTrans;
            }
            set
            {
                this.financialTrans = value;
            }
        }
        public decimal GlAmt
        {
            get
            {
                return glAmt;
            }
            set
            {
                this.glAmt = value;
            }
        }
        public String GlCd
        {
            get
            {
                return glCd;
            }
            set
            {
                this.glCd = value;
            }
        }
        public System.DateTime LastUpdTs
        {
            get
            {
                return lastUpdTs;
            }
            set
            {
                this.lastUpdTs = value;
            }
        }
        public String LastUpdUserid
        {
            get
            {
                return lastUpdUserid;
            }
            set
            {
                this.lastUpdUserid = value;
            }
        }
        public String OfficeId
        {
            get
            {
                return officeId;
            }
            set
            {
                this.officeId = value;
            }
        }
        public String OpenItemKey
        {
            get
            {
                return openItemKey;
            }
            set
            {
                this.openItemKey = value;
            }
        }
        public int SentReferenceId
        {
            get
            {
                return sentReferenceId;
            }
            set
            {
                this.sentReferenceId = value;
            }
        }
        public int SessionNbr
        {
            get
            {
                return sessionNbr;
            }
            set
            {
                this.sessionNbr = value;
            }
        }
        public String SrvcFeeType
        {
            get
            {
                return srvcFeeType;
            }
            set
            {
                this.srvcFeeType = value;
            }
        }
        public int SrvcTransId
        {
            get
            {
                return srvcTransId;
            }
            set
            {
                this.srvcTransId = value;
            }
        }
        public String WorkstationId
        {
            get
            {
                return workstationId;
            }
            set
            {
                this.workstationId = value;
            }
        }
        /// <summary>
        /// This method return  Mv EVREVAN GlDist Dto an object as a concatenated string of all the properties of this class.
        /// </summary>
        public String getString()
        {
          
            // The result is built by repeated concatenation, one encrypted value per property, in
            // the order setObject reads them back.
            String sDto = "";
            DtoEncryptDecrypt dtoEncrypt = new DtoEncryptDecrypt();
            try
            {

                sDto = sDto + dtoEncrypt.stringEncryption(Convert.ToString(this.FinancialTrans)) + "##";

                // GlAmt is formatted with the current culture, so 1234.5 may come out as "1234.5"
                // or "1234,5". Convert.ToDecimal in setObject also uses the current culture, so
                // both sides need the same culture for the amount to come back unchanged.
                sDto = sDto + dtoEncrypt.stringEncryption(Convert.ToString(this.GlAmt)) + "##";

                // A null string is written as an empty value and other strings are trimmed. After
                // a round trip, null therefore comes back as empty text and leading or trailing
                // spaces are lost.
                sDto = sDto + dtoEncrypt.stringEncryption(this.GlCd == null ? "" : this.GlCd.Trim()) + "##";

                // DateTime.MinValue, the default for an unset timestamp, is written as an empty
                // value rather than a date; any other value uses the default DateTime.ToString
                // format.
                sDto = sDto + dtoEncrypt.stringEncryption(this.LastUpdTs == DateTime.MinValue ? "" : this.LastUpdTs.ToString()) + "##";

                sDto = sDto + dtoEncrypt.stringEncryption(this.LastUpdUserid == null ? "" : this.LastUpdUserid.Trim()) + "##";

                sDto = sDto + dtoEncrypt.stringEncryption(this.OfficeId == null ? "" : this.OfficeId.Trim()) + "##";

                sDto = sDto + dtoEncrypt.stringEncryption(this.OpenItemKey == null ? "" : this.OpenItemKey.Trim()) + "##";
                // SentReferenceId and the other ints are written as Convert.ToString output, so 42
                // becomes "42".
                sDto = sDto + dtoEncrypt.stringEncryption(Convert.ToString(this.SentReferenceId)) + "##";

                sDto = sDto + dtoEncrypt.stringEncryption(Convert.ToString(this.SessionNbr)) + "##";

                sDto = sDto + dtoEncrypt.stringEncryption(this.SrvcFeeType == null ? "" : this.SrvcFeeType.Trim()) + "##";

                sDto = sDto + dtoEncrypt.stringEncryption(Convert.ToString(this.SrvcTransId)) + "##";
                // The last value also gets a trailing "##", so a string for this class ends with
                // the separator.
                sDto = sDto + dtoEncrypt.stringEncryption(this.WorkstationId == null ? "" : this.WorkstationId.Trim()) + "##";
               
            }
            catch (Exception e)
            {
                throw e;
            }
            // The returned string holds twelve encrypted values, each followed by "##".
            return sDto;
        }
        /// <summary>
        /// This method split  Mv EVREVAN GlDist Dto an object as a concatenated string based on separation character and set the properties of an object of this class.
        /// </summary>
        /// <param name="tempString">parameter of string which contain the property values of an object </param>
        public void setObject(String tempString)
        {
            // NC is handed to stringDecryption together with the input; the array it returns
            // replaces the one allocated on the next line.
            int NC = 13;
            String[] temparr = new String[NC];

            DtoEncryptDecrypt dtoEncrypt = new DtoEncryptDecrypt();
            try
            {

                // k walks the array, and each k++ takes the next value, so the reads must follow
                // getString's write order exactly.
                int k = 0;
                temparr = dtoEncrypt.stringDecryption(tempString, NC);

                // Convert.ToInt32 throws FormatException for text that is not a whole number and
                // OverflowException beyond the int range. The catch below rethrows it, and any
                // properties already assigned on this object stay changed.
                this.FinancialTrans = Convert.ToInt32(temparr[k++]);

                this.GlAmt = Convert.ToDecimal(temparr[k++]);

                // Strings are assigned as returned, with no trimming or null handling on this
                // side.
                this.GlCd = temparr[k++];

                // The text here is whatever getString wrote for LastUpdTs: empty for
                // DateTime.MinValue, otherwise DateTime.ToString output. The ConvertToDateTime
                // extension from Utility.Standard.Util parses it.
                this.LastUpdTs = temparr[k++].ConvertToDateTime();

                this.LastUpdUserid = temparr[k++];

                this.OfficeId = temparr[k++];

                this.OpenItemKey = temparr[k++];

                this.SentReferenceId = Convert.ToInt32(temparr[k++]);

                this.SessionNbr = Convert.ToInt32(temparr[k++]);

                this.SrvcFeeType = temparr[k++];

                this.SrvcTransId = Convert.ToInt32(temparr[k++]);
                // WorkstationId is the last value read, matching the last one written.
                this.WorkstationId = temparr[k++];

            }
            catch (Exception e)
            {
                throw e;
            }
        }
       
		
    }//end of class
}
