/*
 * Holds one miscellaneous fee record of thirteen values (ids, counts, two timestamps with their
 * user ids, fee type and three decimal amounts) and converts it to and from a single delimited
 * string. getString turns each value into text, passes it through
 * DtoEncryptDecrypt.stringEncryption and appends "##" after every piece. setObject hands such a
 * string to stringDecryption and assigns the returned tokens back in the same fixed order. That
 * shared order is the contract between the two methods, so adding, removing or moving a field
 * means changing both, and the token count in setObject, together.
 */
namespace Utility.Standard.Dto.Enterprise
{
    using System;

    using Utility.Standard.Util;

    public class McsMiscellaneousFeeDto
    {
        private int accountNbr;

        /// <summary>
        /// Stays at DateTime.MinValue until set, and getString writes that value as an empty piece
        /// instead of a year-one date.
        /// </summary>
        private DateTime createTs;

        /// <summary>
        /// Any text field left null is written as an empty piece, and any other value is trimmed
        /// first, so null and surrounding spaces do not survive a round trip.
        /// </summary>
        private String createUserid;

        private DateTime lastUpdTs;

        private String lastUpdUserid;

        private String officeId;

        private int quantity;

        private int sessionNbr;

        /// <summary>
        /// Written with Convert.ToString and read with Convert.ToDecimal, both using the current
        /// culture, so 12.50m becomes "12.50" or "12,50" depending on the thread culture and must
        /// be read back under the same culture.
        /// </summary>
        private decimal srvcFeeAmt;

        private String srvcFeeType;

        private int transactionid;

        private decimal adjustment;

        private decimal feeamt;
        /// <summary>
        /// Leaves the numbers at zero, the dates at DateTime.MinValue and the strings null;
        /// getString accepts this state and writes the nulls and MinValue dates as empty pieces.
        /// </summary>
        public McsMiscellaneousFeeDto()
        {
        }

        /// <summary>
        /// Copies field by field from another instance. Each field is a value type or an immutable
        /// string, so the copy shares nothing mutable with the source; a null argument throws
        /// NullReferenceException on the first read.
        /// </summary>
        public McsMiscellaneousFeeDto(McsMiscellaneousFeeDto mcsMiscellaneousFee)
        {
            this.accountNbr = mcsMiscellaneousFee.AccountNbr;
            this.createTs = mcsMiscellaneousFee.CreateTs;
            this.createUserid = mcsMiscellaneousFee.CreateUserid;
            this.lastUpdTs = mcsMiscellaneousFee.LastUpdTs;
            this.lastUpdUserid = mcsMiscellaneousFee.LastUpdUserid;
            this.officeId = mcsMiscellaneousFee.OfficeId;
            this.quantity = mcsMiscellaneousFee.Quantity;
            this.sessionNbr = mcsMiscellaneousFee.SessionNbr;
            this.srvcFeeAmt = mcsMiscellaneousFee.SrvcFeeAmt;
            this.srvcFeeType = mcsMiscellaneousFee.SrvcFeeType;
            this.transactionid = mcsMiscellaneousFee.TransactionId;
            // Reads the source's private adjustment field directly, which C# allows within the
            // same class; it holds the same value the ADJUSTMENT getter would return.
            this.ADJUSTMENT = mcsMiscellaneousFee.adjustment;
            this.feeamt = mcsMiscellaneousFee.FeeAMT;
        }

        public int AccountNbr
        {
            get
            {
                return this.accountNbr;
            }

            set
            {
                this.accountNbr = value;
            }
        }

        public DateTime CreateTs
        {
            get
            {
                return this.createTs;
            }

            set
            {
                this.createTs = value;
            }
        }

        public String CreateUserid
        {
            get
            {
                return this.createUserid;
            }

            set
            {
                this.createUserid = value;
            }
        }

        public DateTime LastUpdTs
        {
            get
            {
                return this.lastUpdTs;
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
                return this.lastUpdUserid;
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
                return this.officeId;
            }

            set
            {
                this.officeId = value;
            }
        }

        public int Quantity
        {
            get
            {
                return this.quantity;
            }

            set
            {
                this.quantity = value;
            }
        }

        public int SessionNbr
        {
            get
            {
                return this.sessionNbr;
            }

            set
            {
                this.sessionNbr = value;
            }
        }

        public decimal SrvcFeeAmt
        {
            get
            {
                return this.srvcFeeAmt;
            }

            set
            {
                this.srvcFeeAmt = value;
            }
        }

        public String SrvcFeeType
        {
            get
            {
                return this.srvcFeeType;
            }

            set
            {
                this.srvcFeeType = value;
            }
        }

        public int TransactionId
        {
            get
            {
                return this.transactionid;
            }

            set
            {
                this.transactionid = value;
            }
        }

        public decimal ADJUSTMENT
        {
            get
            {
                return this.adjustment;
            }

            set
            {
                this.adjustment = value;
            }
        }

        public decimal FeeAMT
        {
            get
            {
                return this.feeamt;
            }

            set
            {
                this.feeamt = value;
            }
        }

        /// <summary>
        /// A new DtoEncryptDecrypt is made per call and the result is built by appending one piece
        /// at a time, so a successful call always ends with "##". Example: on a fresh instance,
        /// AccountNbr 0 gives stringEncryption("0") + "##" and CreateTs, being MinValue, gives
        /// stringEncryption("") + "##".
        /// </summary>
        public String getString()
        {
            String tempString = "";
            DtoEncryptDecrypt encDec = new DtoEncryptDecrypt();
            try
            {
                tempString = tempString + encDec.stringEncryption(Convert.ToString(this.AccountNbr)) + "##";
                // A set date goes through StringUtil.DateTimeToString; setObject reads it back
                // with StringUtil.ConvertToDateTime, so the two helpers have to agree on the text
                // format.
                tempString = tempString + encDec.stringEncryption(this.CreateTs == DateTime.MinValue ? "" : StringUtil.DateTimeToString(this.CreateTs)) + "##";
                tempString = tempString + encDec.stringEncryption(this.CreateUserid == null ? "" : this.CreateUserid.Trim()) + "##";
                tempString = tempString + encDec.stringEncryption(this.LastUpdTs == DateTime.MinValue ? "" : StringUtil.DateTimeToString(this.LastUpdTs)) + "##";
                tempString = tempString + encDec.stringEncryption(this.LastUpdUserid == null ? "" : this.LastUpdUserid.Trim()) + "##";
                tempString = tempString + encDec.stringEncryption(this.OfficeId == null ? "" : this.OfficeId.Trim()) + "##";
                // Integers use Convert.ToString, so Quantity 5 is written as "5" and read back
                // with Convert.ToInt32.
                tempString = tempString + encDec.stringEncryption(Convert.ToString(this.Quantity)) + "##";
                tempString = tempString + encDec.stringEncryption(Convert.ToString(this.SessionNbr)) + "##";
                tempString = tempString + encDec.stringEncryption(Convert.ToString(this.SrvcFeeAmt)) + "##";
                tempString = tempString + encDec.stringEncryption(this.SrvcFeeType == null ? "" : this.SrvcFeeType.Trim()) + "##";
                tempString = tempString + encDec.stringEncryption(Convert.ToString(this.TransactionId)) + "##";
                tempString = tempString + encDec.stringEncryption(Convert.ToString(this.ADJUSTMENT)) + "##";
                tempString = tempString + encDec.stringEncryption(Convert.ToString(this.FeeAMT)) + "##";
            }
            catch (Exception ex)
            {
                // Rethrows whatever stringEncryption or a conversion raised, so the caller gets
                // the exception and no partial string is returned.
                throw ex;
            }

            return tempString;
        }

        /// <summary>
        /// Rebuilds this instance from a string that getString produced. Properties are assigned
        /// one after another, so if a conversion fails midway, the earlier properties already hold
        /// the new values and the later ones keep their old values.
        /// </summary>
        public void setObject(String tempString)
        {
            // Thirteen matches the number of pieces getString writes; it is passed to
            // stringDecryption together with the input.
            int length = 13;
            String[] token1 = new String[length];
            DtoEncryptDecrypt encDec = new DtoEncryptDecrypt();
            try
            {
                int i = 0;
                // Each post-increment moves i on by one, from 0 through 12, so a token's position
                // is fixed by the order of these assignments and must match the order in
                // getString.
                token1 = encDec.stringDecryption(tempString, length);
                // Convert.ToInt32 returns 0 for a null token and throws FormatException for text
                // that is not an integer, an empty string included.
                this.AccountNbr = Convert.ToInt32(token1[i++]);
                this.CreateTs = StringUtil.ConvertToDateTime(token1[i++]);
                this.CreateUserid = token1[i++];
                this.LastUpdTs = StringUtil.ConvertToDateTime(token1[i++]);
                this.LastUpdUserid = token1[i++];
                this.OfficeId = token1[i++];
                this.Quantity = Convert.ToInt32(token1[i++]);
                this.SessionNbr = Convert.ToInt32(token1[i++]);
                // Parsed in the current culture, the same culture getString used to format the
                // amount.
                this.SrvcFeeAmt = Convert.ToDecimal(token1[i++]);
                this.SrvcFeeType = token1[i++];
                this.TransactionId = Convert.ToInt32(token1[i++]);
                this.ADJUSTMENT = Convert.ToDecimal(token1[i++]);
                this.FeeAMT = Convert.ToDecimal(token1[i++]);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
