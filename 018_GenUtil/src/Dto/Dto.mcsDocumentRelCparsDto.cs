/*
 * Holds one document-to-permit link record and converts it into one string and back. Each field
 * has both a property and a get/set method pair over one private field, except OfficeId and
 * PermitMm, which have only properties. getString encrypts the fourteen fields one by one with
 * DtoEncryptDecrypt and appends "##" after each, in a fixed order. setObject asks stringDecryption
 * for fourteen parts and assigns them back by position. The order in both methods and the count of
 * 14 must change together.
 */
using System;
using GenUtil.Util;


namespace GenUtil.Dto
{
public class McsDocumentRelCparsDto
{
      
            /// <summary>
            /// Until set, numbers are 0, lastUpdTs is DateTime.MinValue and strings are null.
            /// </summary>
            private int    accountNbr;
            private int    docNbr;
            private string docType;
            private DateTime lastUpdTs;
            private string lastUpdUserid;
            private string moduleName;
            /// <summary>
            /// Stored as a short, so values above 32767 cannot be held, and setObject's
            /// Convert.ToInt16 throws OverflowException for such text.
            /// </summary>
            private short  permitCcyy;
            private string permitCd;
            private string permitNbr;
            private int    seqNbr;
            /// <summary>
            /// Also a short, parsed the same way as permitCcyy.
            /// </summary>
            private short  supNbr;
            private int    vehId;
            private String officeId; /* W002303 */
            /// <summary>
            /// A short, like permitCcyy and supNbr, with only a property and no method pair.
            /// </summary>
            private short permitMm;

		public McsDocumentRelCparsDto()
		{
		}

		/// <summary>
		/// Copies the fourteen fields from another instance. OfficeId is read through its property,
		/// and PermitMm is both read and written through its property. A null argument throws
		/// NullReferenceException on the first read.
		/// </summary>
		public McsDocumentRelCparsDto(McsDocumentRelCparsDto mcsDocumentRelCpars)
		{
			this.accountNbr = mcsDocumentRelCpars.getAccountNbr();
			this.docNbr = mcsDocumentRelCpars.getDocNbr();
			this.docType = mcsDocumentRelCpars.getDocType();
			this.lastUpdTs = mcsDocumentRelCpars.getLastUpdTs();
			this.lastUpdUserid = mcsDocumentRelCpars.getLastUpdUserid();
			this.moduleName = mcsDocumentRelCpars.getModuleName();
			this.permitCcyy = mcsDocumentRelCpars.getPermitCcyy();
			this.permitCd = mcsDocumentRelCpars.getPermitCd();
			this.permitNbr = mcsDocumentRelCpars.getPermitNbr();
			this.seqNbr = mcsDocumentRelCpars.getSeqNbr();
			this.supNbr = mcsDocumentRelCpars.getSupNbr();
			this.vehId = mcsDocumentRelCpars.getVehId();
			this.officeId = mcsDocumentRelCpars.OfficeId; 
			this.PermitMm = mcsDocumentRelCpars.PermitMm;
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
        public int getAccountNbr()
        {
            return this.accountNbr;
        }

        public void setAccountNbr(int value)
        {
            this.accountNbr = value;
        }
        public int DocNbr
        {
            get
            {
                return this.docNbr;
            }

            set
            {
                this.docNbr = value;
            }
        }
        public int getDocNbr()
        {
            return this.docNbr;
        }

        public void setDocNbr(int value)
        {
            this.docNbr = value;
        }
        public string DocType
        {
            get
            {
                return this.docType;
            }

            set
            {
                this.docType = value;
            }
        }
        public string getDocType()
        {
            return this.docType;
        }

        public void setDocType(string value)
        {
            this.docType = value;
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
        public string ModuleName
        {
            get
            {
                return this.moduleName;
            }

            set
            {
                this.moduleName = value;
            }
        }
        public string getModuleName()
        {
            return this.moduleName;
        }

        public void setModuleName(string value)
        {
            this.moduleName = value;
        }
        public short PermitCcyy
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
        public short getPermitCcyy()
        {
            return this.permitCcyy;
        }

        public void setPermitCcyy(short value)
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
        public short SupNbr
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
        public short getSupNbr()
        {
            return this.supNbr;
        }

        public void setSupNbr(short value)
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
        public String OfficeId /* W002303 */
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
        /// Writes fourteen encrypted parts, each followed by "##", in the order AccountNbr, DocNbr,
        /// DocType, LastUpdTs, LastUpdUserid, ModuleName, PermitCcyy, PermitCd, PermitNbr, SeqNbr,
        /// SupNbr, VehId, OfficeId, PermitMm. For example, SupNbr 3 becomes stringEncryption("3") +
        /// "##" as the eleventh part.
        /// </summary>
        public string getString()
        {
            string tempString = "";
            DtoEncryptDecrypt dtoEncryptDecrypt = new DtoEncryptDecrypt();

            try
            {
                // Numbers are written as decimal text, so 0 becomes "0", which setObject's Convert
                // calls can parse back.
                tempString = tempString + dtoEncryptDecrypt.stringEncryption(System.Convert.ToString(getAccountNbr())) + "##";
                tempString = tempString + dtoEncryptDecrypt.stringEncryption(System.Convert.ToString(getDocNbr())) + "##";
                // A null string becomes ""; any other string is trimmed before encryption.
                tempString = tempString + dtoEncryptDecrypt.stringEncryption(getDocType() == null ? "" : getDocType().Trim()) + "##";
                // A LastUpdTs of DateTime.MinValue is written as an empty part; other dates go
                // through StringUtil.DateTimeToString.
                tempString = tempString + dtoEncryptDecrypt.stringEncryption(getLastUpdTs() == DateTime.MinValue ? "" : StringUtil.DateTimeToString(getLastUpdTs())) + "##";
                tempString = tempString + dtoEncryptDecrypt.stringEncryption(getLastUpdUserid() == null ? "" : getLastUpdUserid().Trim()) + "##";
                tempString = tempString + dtoEncryptDecrypt.stringEncryption(getModuleName() == null ? "" : getModuleName().Trim()) + "##";
                tempString = tempString + dtoEncryptDecrypt.stringEncryption(System.Convert.ToString(getPermitCcyy())) + "##";
                tempString = tempString + dtoEncryptDecrypt.stringEncryption(getPermitCd() == null ? "" : getPermitCd().Trim()) + "##";
                // PermitNbr is a string passed through Convert.ToString, which returns it
                // unchanged, so it is not trimmed.
                tempString = tempString + dtoEncryptDecrypt.stringEncryption(System.Convert.ToString(getPermitNbr())) + "##";
                tempString = tempString + dtoEncryptDecrypt.stringEncryption(System.Convert.ToString(getSeqNbr())) + "##";
                tempString = tempString + dtoEncryptDecrypt.stringEncryption(System.Convert.ToString(getSupNbr())) + "##";
                tempString = tempString + dtoEncryptDecrypt.stringEncryption(System.Convert.ToString(getVehId())) + "##";
                // OfficeId is also passed through Convert.ToString, so here it is not trimmed and
                // null is not replaced with "" before encryption.
                tempString = tempString + dtoEncryptDecrypt.stringEncryption(System.Convert.ToString(this.OfficeId)) + "##";
                tempString = tempString + dtoEncryptDecrypt.stringEncryption(System.Convert.ToString(this.PermitMm)) + "##";
            }

            catch (Exception e)
            {
                throw e;
            }
            return tempString;
        }

        /// <summary>
        /// Rebuilds this instance from a string in getString's fourteen-part layout, assigning
        /// parts by index i in that order. Setters run one by one, so a parse failure partway
        /// through leaves the earlier fields changed when the exception is rethrown.
        /// </summary>
        public void setObject(string tempString)
        {
            // Must match the fourteen parts getString writes.
            int length = 14;
            string[] tempStringArr = new string[length];
            DtoEncryptDecrypt dtoEncryptDecrypt = new DtoEncryptDecrypt();

            try
            {
                int i = 0;

                tempStringArr = dtoEncryptDecrypt.stringDecryption(tempString, length);

                setAccountNbr(System.Convert.ToInt32(tempStringArr[i++]));
                setDocNbr(System.Convert.ToInt32(tempStringArr[i++]));
                setDocType(tempStringArr[i++]);
                // No empty-part check is made here, so the empty text written for
                // DateTime.MinValue goes to StringUtil.ConvertToDateTime unchanged.
                setLastUpdTs(StringUtil.ConvertToDateTime(tempStringArr[i++]));
                setLastUpdUserid(tempStringArr[i++]);
                setModuleName(tempStringArr[i++]);
                // Convert.ToInt16 throws FormatException for empty or non-numeric text and
                // OverflowException outside -32768..32767.
                setPermitCcyy(System.Convert.ToInt16(tempStringArr[i++]));
                setPermitCd(tempStringArr[i++]);
                setPermitNbr(tempStringArr[i++]);
                setSeqNbr(System.Convert.ToInt32(tempStringArr[i++]));
                setSupNbr(System.Convert.ToInt16(tempStringArr[i++]));
                setVehId(System.Convert.ToInt32(tempStringArr[i++]));
                // OfficeId and PermitMm are assigned through their properties because they have no
                // set methods.
                this.OfficeId = (tempStringArr[i++]);
                this.PermitMm = System.Convert.ToInt16(tempStringArr[i++]);
            }
            catch (Exception ue)
            {
                throw ue;
            }

        }


    }//end of class
}
