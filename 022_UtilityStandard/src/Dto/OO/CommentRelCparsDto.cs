/*
 * Holds one comment relation record: account, application and comment types, permit identifiers,
 * sequence, supplement, vehicle, office and permit month. It can be copied and turned to and from
 * a delimited string. Each value sits in a private field that both a property and a get/set method
 * pair read and write, so either form can be used. getString encrypts each of fifteen values on
 * its own through DtoEncryptDecrypt and joins them with "##" in a fixed order. setObject decrypts
 * them back into that same order, so the two methods must keep the same field order and count.
 * Null strings and DateTime.MinValue dates are written as empty fields, and empty date fields are
 * read back as DateTime.MinValue.
 */
using System;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.OO
{
    public class CommentRelCparsDto
    {
        /// <summary>
        /// Backing fields. Until they are set, the numbers are zero and the dates
        /// DateTime.MinValue, which getString writes as "0" or as an empty date field.
        /// </summary>
        private int    accountNbr;
        private string applicationType;
        private DateTime commentExpDt;
        private int    commentNbr;
        private string commentType;
        private DateTime lastUpdTs;
        private string lastUpdUserid;
        private int    permitCcyy;
        private string permitCd;
        private string permitNbr;
        private int    seqNbr;
        private int    supNbr;
        private int    vehId;
        /// <summary>
        /// Unlike the fields above, officeId and permitMm have only properties and no get/set
        /// methods, so the copy constructor and both string methods reach them through the
        /// properties.
        /// </summary>
        private String officeId; /* W002300 */
        /// <summary>
        /// Kept as a short, so setObject parses it with ToInt16 and fails on text outside -32768 to
        /// 32767.
        /// </summary>
        private short permitMm;

        /// <summary>
        /// WorkStationId is not copied by the copy constructor and is not written by getString or
        /// read by setObject, so it is not carried through either.
        /// </summary>
        public string WorkStationId { get; set; }

		/// <summary>
		/// Leaves every field at its default value.
		/// </summary>
		public CommentRelCparsDto()
		{
		}

		/// <summary>
		/// Copies the fifteen record values from another instance. A null source throws at the
		/// first read, and strings are shared by reference.
		/// </summary>
		public CommentRelCparsDto(CommentRelCparsDto mcsCommentRelCpars)
		{
			this.accountNbr = mcsCommentRelCpars.getAccountNbr();
			this.applicationType = mcsCommentRelCpars.getApplicationType();
			this.commentExpDt = mcsCommentRelCpars.getCommentExpDt();
			this.commentNbr = mcsCommentRelCpars.getCommentNbr();
			this.commentType = mcsCommentRelCpars.getCommentType();
			this.lastUpdTs = mcsCommentRelCpars.getLastUpdTs();
			this.lastUpdUserid = mcsCommentRelCpars.getLastUpdUserid();
			this.permitCcyy = mcsCommentRelCpars.getPermitCcyy();
			this.permitCd = mcsCommentRelCpars.getPermitCd();
			this.permitNbr = mcsCommentRelCpars.getPermitNbr();
			this.seqNbr = mcsCommentRelCpars.getSeqNbr();
			this.supNbr = mcsCommentRelCpars.getSupNbr();
			this.vehId = mcsCommentRelCpars.getVehId();
			// These two use the properties because no get methods exist for them.
			this.OfficeId = mcsCommentRelCpars.OfficeId;
			this.PermitMm = mcsCommentRelCpars.PermitMm;
		}

        /// <summary>
        /// The property and the getAccountNbr/setAccountNbr pair below read and write the same
        /// field. The same pattern repeats for each field down to VehId.
        /// </summary>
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
        public int getAccountNbr()
        {
            return this.accountNbr;
        }

        public void setAccountNbr(int value)
        {
            this.accountNbr = value;
        }
        public string ApplicationType
        {
            get
            {
                return this.applicationType;
            }

            set
            {
                this.applicationType = value;
            }
        }
        public string getApplicationType()
        {
            return this.applicationType;
        }

        public void setApplicationType(string value)
        {
            this.applicationType = value;
        }
        public DateTime CommentExpDt
        {
            get
            {
                return this.commentExpDt;
            }

            set
            {
                this.commentExpDt = value;
            }
        }
        public DateTime getCommentExpDt()
        {
            return this.commentExpDt;
        }

        public void setCommentExpDt(DateTime value)
        {
            this.commentExpDt = value;
        }
        public int CommentNbr
        {
            get
            {
                return this.commentNbr;
            }

            set
            {
                this.commentNbr = value;
            }
        }
        public int getCommentNbr()
        {
            return this.commentNbr;
        }

        public void setCommentNbr(int value)
        {
            this.commentNbr = value;
        }
        public string CommentType
        {
            get
            {
                return this.commentType;
            }

            set
            {
                this.commentType = value;
            }
        }
        public string getCommentType()
        {
            return this.commentType;
        }

        public void setCommentType(string value)
        {
            this.commentType = value;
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
        public DateTime getLastUpdTs()
        {
            return this.lastUpdTs;
        }

        public void setLastUpdTs(DateTime value)
        {
            this.lastUpdTs = value;
        }
        public string LastUpdUserid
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
        public string getLastUpdUserid()
        {
            return this.lastUpdUserid;
        }

        public void setLastUpdUserid(string value)
        {
            this.lastUpdUserid = value;
        }
        public int PermitCcyy
        {
            get
            {
                return this.permitCcyy;
            }

            set
            {
                this.permitCcyy = value;
            }
        }
        public int getPermitCcyy()
        {
            return this.permitCcyy;
        }

        public void setPermitCcyy(int value)
        {
            this.permitCcyy = value;
        }
        public string PermitCd
        {
            get
            {
                return this.permitCd;
            }

            set
            {
                this.permitCd = value;
            }
        }
        public string getPermitCd()
        {
            return this.permitCd;
        }

        public void setPermitCd(string value)
        {
            this.permitCd = value;
        }
        public string PermitNbr
        {
            get
            {
                return this.permitNbr;
            }

            set
            {
                this.permitNbr = value;
            }
        }
        public string getPermitNbr()
        {
            return this.permitNbr;
        }

        public void setPermitNbr(string value)
        {
            this.permitNbr = value;
        }
        public int SeqNbr
        {
            get
            {
                return this.seqNbr;
            }

            set
            {
                this.seqNbr = value;
            }
        }
        public int getSeqNbr()
        {
            return this.seqNbr;
        }

        public void setSeqNbr(int value)
        {
            this.seqNbr = value;
        }
        public int SupNbr
        {
            get
            {
                return this.supNbr;
            }

            set
            {
                this.supNbr = value;
            }
        }
        public int getSupNbr()
        {
            return this.supNbr;
        }

        public void setSupNbr(int value)
        {
            this.supNbr = value;
        }
        public int VehId
        {
            get
            {
                return this.vehId;
            }

            set
            {
                this.vehId = value;
            }
        }
        public int getVehId()
        {
            return this.vehId;
        }

        public void setVehId(int value)
        {
            this.vehId = value;
        }
        public String OfficeId  /* W002300 */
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

        public short PermitMm
        {
            get
            {
                return permitMm;
            }

            set
            {
                permitMm = value;
            }
        }
        /// <summary>
        /// Builds the string by encrypting each value separately and appending "##" after every
        /// field, including the last. For example, AccountNbr 12 followed by a null ApplicationType
        /// gives encrypt("12")+"##"+encrypt("")+"##" and so on.
        /// </summary>
        public string getString()
        {
            string tempString = "";
            DtoEncryptDecrypt dtoEncryptDecrypt = new DtoEncryptDecrypt();

            try
            {

                tempString = tempString + dtoEncryptDecrypt.stringEncryption(System.Convert.ToString(getAccountNbr())) + "##";
                // A null becomes an empty field and other values are trimmed, so surrounding
                // spaces do not survive a round trip.
                tempString = tempString + dtoEncryptDecrypt.stringEncryption(getApplicationType() == null ? "" : getApplicationType().Trim()) + "##";
                // DateTime.MinValue stands for an unset date and is written as an empty field,
                // which setObject turns back into DateTime.MinValue.
                tempString = tempString + dtoEncryptDecrypt.stringEncryption(getCommentExpDt() == DateTime.MinValue ? "" : StringUtil.DateTimeToString(getCommentExpDt())) + "##";
                tempString = tempString + dtoEncryptDecrypt.stringEncryption(System.Convert.ToString(getCommentNbr())) + "##";
                tempString = tempString + dtoEncryptDecrypt.stringEncryption(getCommentType() == null ? "" : getCommentType().Trim()) + "##";
                tempString = tempString + dtoEncryptDecrypt.stringEncryption(getLastUpdTs() == DateTime.MinValue ? "" : StringUtil.DateTimeToString(getLastUpdTs())) + "##";
                tempString = tempString + dtoEncryptDecrypt.stringEncryption(getLastUpdUserid() == null ? "" : getLastUpdUserid().Trim()) + "##";
                tempString = tempString + dtoEncryptDecrypt.stringEncryption(System.Convert.ToString(getPermitCcyy())) + "##";
                tempString = tempString + dtoEncryptDecrypt.stringEncryption(getPermitCd() == null ? "" : getPermitCd().Trim()) + "##";
                // PermitNbr is passed through Convert.ToString without trimming, so any spaces in
                // it are kept.
                tempString = tempString + dtoEncryptDecrypt.stringEncryption(System.Convert.ToString(getPermitNbr())) + "##";
                tempString = tempString + dtoEncryptDecrypt.stringEncryption(System.Convert.ToString(getSeqNbr())) + "##";
                tempString = tempString + dtoEncryptDecrypt.stringEncryption(System.Convert.ToString(getSupNbr())) + "##";
                tempString = tempString + dtoEncryptDecrypt.stringEncryption(System.Convert.ToString(getVehId())) + "##";
                tempString = tempString + dtoEncryptDecrypt.stringEncryption(this.OfficeId == null ? "" : this.OfficeId.Trim()) + "##";
                // PermitMm is the fifteenth and last field. Adding a field here needs a matching
                // read in setObject and a new count there.
                tempString = tempString + dtoEncryptDecrypt.stringEncryption(System.Convert.ToString(this.PermitMm)) + "##";
            }

            catch (Exception e)
            {
                // Rethrows the failure, so the caller gets no partial string.
                throw e;
            }
            return tempString;
        }

        /// <summary>
        /// Reverses getString. It asks stringDecryption for 15 values and assigns them by position,
        /// so the input must come from getString with the same field order.
        /// </summary>
        public void setObject(string tempString)
        {
            int length = 15;
            // This array is replaced by the one that stringDecryption returns.
            string[] tempStringArr = new string[length];
            DtoEncryptDecrypt dtoEncryptDecrypt = new DtoEncryptDecrypt();

            try
            {
                // Index into the decrypted values, moved forward by one after each assignment.
                int i = 0;

                tempStringArr = dtoEncryptDecrypt.stringDecryption(tempString, length);

                // Convert.ToInt32 throws on empty or non-numeric text, so numeric fields must hold
                // digits. getString always writes them as numbers.
                this.setAccountNbr(System.Convert.ToInt32(tempStringArr[i++]));
                this.setApplicationType(tempStringArr[i++]);
                // The index is used twice here, for the test and for the conversion, so it is
                // moved forward on the next line rather than inside the expression.
                this.setCommentExpDt(tempStringArr[i] == "" ? DateTime.MinValue : StringUtil.ConvertToDateTime(tempStringArr[i]));
                i++;
                this.setCommentNbr(System.Convert.ToInt32(tempStringArr[i++]));
                this.setCommentType(tempStringArr[i++]);
                this.setLastUpdTs(tempStringArr[i] == "" ? DateTime.MinValue : StringUtil.ConvertToDateTime(tempStringArr[i]));
                i++;
                // Strings are stored as decoded, so a null that getString wrote as an empty field
                // comes back as an empty string, not null.
                this.setLastUpdUserid(tempStringArr[i++]);
                this.setPermitCcyy(System.Convert.ToInt32(tempStringArr[i++]));
                this.setPermitCd(tempStringArr[i++]);
                this.setPermitNbr(tempStringArr[i++]);
                this.setSeqNbr(System.Convert.ToInt32(tempStringArr[i++]));
                this.setSupNbr(System.Convert.ToInt32(tempStringArr[i++]));
                this.setVehId(System.Convert.ToInt32(tempStringArr[i++]));
                this.OfficeId = tempStringArr[i++];   /* W002300 */
                // ToInt16 throws OverflowException for values outside the short range.
                this.PermitMm = System.Convert.ToInt16(tempStringArr[i++]);

            }
            catch (Exception ue)
            {
                // The failure is rethrown, but fields assigned before it stay set, so the object
                // may be left partly updated.
                throw ue;
            }

        }
    }//end of class
}
