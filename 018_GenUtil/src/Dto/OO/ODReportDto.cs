/*
 * Holds one report's account number, id, provider id, preparer contact values, bond value and
 * audit values, and converts them to and from a "##"-separated string of twelve separately
 * encrypted values. getString writes them in a fixed order, and setObject asks
 * DtoEncryptDecrypt.stringDecryption for twelve pieces and reads them back by position, so the
 * orders and counts in the two methods must stay in step. The equals method compares two reports
 * on the account number and five preparer contact fields only.
 */
using System;
using GenUtil.Util;

namespace GenUtil.Dto.OO
{
    ///<summary>
    /// ODReportDto Contains the getters and  Setters for ODReport 
    /// </summary>

    public class ODReportDto
    {
         private AppLogger logger = new AppLogger(typeof(ODReportDto));

        /// <summary>
        /// Returns the accountNbr.
        /// </summary>
        private int accountNbr;

        /// <summary>
        /// The property and the get/set method pair share one field. The conversion and comparison
        /// methods use the method pairs or the fields directly.
        /// </summary>
        public int AccountNbr
        {
            get { return accountNbr; }
            set { accountNbr = value; }
        }
        public int getAccountNbr()
        {
            return accountNbr;
        }
        public void setAccountNbr(int accountNbr)
        {
            this.accountNbr = accountNbr;
        }

        /// <summary>
        /// Returns the UID.
        /// </summary>
        private int uid;

        public int UID
        {
            get { return uid; }
            set { uid = value; }
        }
        public int getUID()
        {
            return uid;
        }
        public void setUID(int value)
        {
            this.uid = value;
        }

        /// <summary>
        /// Returns the SrvcProviderId.
        /// </summary>
        private int srvcProviderId;

        public int SrvcProviderId
        {
            get { return srvcProviderId; }
            set { srvcProviderId = value; }
        }
        public int getSrvcProviderId()
        {
            return srvcProviderId;
        }
        public void setSrvcProviderId(int value)
        {
            this.srvcProviderId = value;
        }

        /// <summary>
        /// Returns the InternetAddr.
        /// </summary>
        private string internetAddr;

        public string InternetAddr
        {
            get { return internetAddr; }
            set { internetAddr = value; }
        }
        public string getInternetAddr()
        {
            return internetAddr;
        }
        public void setInternetAddr(string internetAddr)
        {
            this.internetAddr = internetAddr;
        }

        /// <summary>
        /// Returns the  lastUpdTs.
        /// </summary>
        private DateTime lastUpdTs;

        public DateTime LastUpdTs
        {
            get { return lastUpdTs; }
            set { lastUpdTs = value; }
        }
        public DateTime getLastUpdTs()
        {
            return lastUpdTs;
        }
        public void setLastUpdTs(DateTime lastUpdTs)
        {
            this.lastUpdTs = lastUpdTs;
        }

        /// <summary>
        /// Returns the lastUpdUserid.
        /// </summary>
        private string lastUpdUserid;

        public string LastUpdUserid
        {
            get { return lastUpdUserid; }
            set { lastUpdUserid = value; }
        }
        public string getLastUpdUserid()
        {
            return lastUpdUserid;
        }
        public void setLastUpdUserid(string lastUpdUserid)
        {
            this.lastUpdUserid = lastUpdUserid;
        }

        /// <summary>
        /// Returns the Fax.
        /// </summary>
        private string preparerFax;

        public string PreparerFax
        {
            get { return preparerFax; }
            set { preparerFax = value; }
        }
        public string getPreparerFax()
        {
            return preparerFax;
        }
        public void setPreparerFax(string preparerFax)
        {
            this.preparerFax = preparerFax;
        }

        /// <summary>
        /// Returns the PreparerName.
        /// </summary>
        private string preparerName;

        public string PreparerName
        {
            get { return preparerName; }
            set { preparerName = value; }
        }
        public string getPreparerName()
        {
            return preparerName;
        }
        public void setPreparerName(string preparerName)
        {
            this.preparerName = preparerName;
        }

        /// <summary>
        /// Returns the preparerPhone.
        /// </summary>
        private string preparerPhone;

        public string PreparerPhone
        {
            get { return preparerPhone; }
            set { preparerPhone = value; }
        }
        public string getPreparerPhone()
        {
            return preparerPhone;
        }
        public void setPreparerPhone(string preparerPhone)
        {
            this.preparerPhone = preparerPhone;
        }

        /// <summary>
        /// Returns the preparerPhoneExt.
        /// </summary>
        private string preparerPhoneExt;

        public string PreparerPhoneExt
        {
            get { return preparerPhoneExt; }
            set { preparerPhoneExt = value; }
        }
        public string getPreparerPhoneExt()
        {
            return preparerPhoneExt;
        }
        public void setPreparerPhoneExt(string preparerPhoneExt)
        {
            this.preparerPhoneExt = preparerPhoneExt;
        }

        /// <summary>
        /// Returns the cellNo.
        /// </summary>
        private string cellNo;

        public string CellNo
        {
            get { return cellNo; }
            set { cellNo = value; }
        }
        public string getCellNo()
        {
            return cellNo;
        }
        public void setCellNo(string cellno)
        {
            this.cellNo = cellno;
        }

        /// <summary>
        /// Returns the ReportSeqNbr.
        /// </summary>
        private int reportSeqNbr;

        public int ReportSeqNbr
        {
            get { return reportSeqNbr; }
            set { reportSeqNbr = value; }
        }
        public int getReportSeqNbr()
        {
            return reportSeqNbr;
        }
        public void setReportSeqNbr(int reportSeqNbr)
        {
            this.reportSeqNbr = reportSeqNbr;
        }

        /// <summary>
        /// Returns the BondF.
        /// </summary>
        private string bondF;

        public string BondF
        {
            get { return bondF; }
            set { bondF = value; }
        }
        public string getBondF()
        {
            return bondF;
        }
        public void setBondF(string bondF)
        {
            this.bondF = bondF;
        }

        /// <summary>
        ///  This method encapsulates all the dto's of type ODReport into one formatted string.
        /// </summary>
        ///		@return String
        public string getString()
        {

            string retVal = "";
            DtoEncryptDecrypt EncDec = new DtoEncryptDecrypt();
            try
            {
                // The write order is AccountNbr, UID, SrvcProviderId, PreparerName, PreparerPhone,
                // PreparerPhoneExt, PreparerFax, InternetAddr, CellNo, BondF, LastUpdTs and
                // LastUpdUserid. setObject reads index 0 through 11 in this same sequence.
                retVal += EncDec.stringEncryption(Convert.ToString(getAccountNbr())) + "##";
                retVal += EncDec.stringEncryption(Convert.ToString(getUID())) + "##";
                retVal += EncDec.stringEncryption(Convert.ToString(getSrvcProviderId())) + "##";
                // Each optional string is trimmed, and a null is written as an empty field instead
                // of being dereferenced.
                retVal += EncDec.stringEncryption(getPreparerName() == null ? "" : getPreparerName().Trim()) + "##";
                retVal += EncDec.stringEncryption(getPreparerPhone() == null ? "" : getPreparerPhone().Trim()) + "##";
                retVal += EncDec.stringEncryption(getPreparerPhoneExt() == null ? "" : getPreparerPhoneExt().Trim()) + "##";
                retVal += EncDec.stringEncryption(getPreparerFax() == null ? "" : getPreparerFax().Trim()) + "##";
                retVal += EncDec.stringEncryption(getInternetAddr() == null ? "" : getInternetAddr().Trim()) + "##";
                retVal += EncDec.stringEncryption(getCellNo() == null ? "" : getCellNo().Trim()) + "##";
                retVal += EncDec.stringEncryption(getBondF() == null ? "" : getBondF().Trim()) + "##";

                // The timestamp is always written as text, even when unset. DateTime.MinValue
                // becomes its current-culture form rather than an empty field, and
                // Convert.ToDateTime in setObject parses that text back to MinValue under the same
                // culture.
                retVal += EncDec.stringEncryption(Convert.ToString(getLastUpdTs())) + "##";
                retVal += EncDec.stringEncryption(getLastUpdUserid() == null ? "" : getLastUpdUserid().Trim()) + "##";
            }
            catch (Exception e)
            {
                throw e;
            }
            return retVal;
        }

        /// <summary>
        /// This method sets(populates) the the dto of ODReport information.
        /// </summary>
        public void setObject(string accString)
        {

            // This count must equal the twelve fields getString writes. It is passed to
            // stringDecryption together with the input.
            int noOfFields = 12;
            string[] parameters = new string[noOfFields];
            DtoEncryptDecrypt EncDec = new DtoEncryptDecrypt();
            try
            {
                parameters = EncDec.stringDecryption(accString, noOfFields);
                // The three ids parse with Convert.ToInt32. A null piece gives 0, and an empty or
                // non-numeric piece throws FormatException, which the catch rethrows.
                setAccountNbr(Convert.ToInt32(parameters[0]));
                setUID(Convert.ToInt32(parameters[1]));
                setSrvcProviderId(Convert.ToInt32(parameters[2]));
                // The string pieces are stored as decrypted, without trimming; all trimming
                // happens on the writing side in getString.
                setPreparerName(parameters[3]);
                setPreparerPhone(parameters[4]);
                setPreparerPhoneExt(parameters[5]);
                setPreparerFax(parameters[6]);
                setInternetAddr(parameters[7]);
                setCellNo(parameters[8]);
                setBondF(parameters[9]);
                // Only an empty piece maps to DateTime.MinValue. Text that getString produced for
                // an unset date is not empty, so it goes through Convert.ToDateTime with the
                // current culture, and writer and reader need compatible date formats.
                setLastUpdTs(parameters[10].Equals("") ? DateTime.MinValue : Convert.ToDateTime(parameters[10]));
                setLastUpdUserid(parameters[11]);
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        /// <summary>
        /// Because the name is lowercase, C# treats this as a separate method that does not
        /// override object.Equals, so collections, Equals calls and == do not use it. reportDto
        /// must be non-null, since its getters are called directly. UID, SrvcProviderId, CellNo,
        /// BondF, ReportSeqNbr and the audit fields are not compared, so two reports that differ
        /// only in those count as equal.
        /// </summary>
        public bool equals(ODReportDto reportDto)
        {
            bool retValue = false;
            // Trim is called on both objects' strings. A null in any of the five compared
            // fields on either side is compared as an empty string, as getString writes it.
            // Objects filled by setObject hold empty strings instead of nulls.
            if (accountNbr == reportDto.getAccountNbr() && StringUtil.equals((preparerName ?? "").Trim(), (reportDto.getPreparerName() ?? "").Trim()) &&
                StringUtil.equals((preparerPhone ?? "").Trim(), (reportDto.getPreparerPhone() ?? "").Trim()) &&
                StringUtil.equals((preparerPhoneExt ?? "").Trim(), (reportDto.getPreparerPhoneExt() ?? "").Trim()) &&
                StringUtil.equals((preparerFax ?? "").Trim(), (reportDto.getPreparerFax() ?? "").Trim()) && StringUtil.equals((internetAddr ?? "").Trim(), (reportDto.getInternetAddr() ?? "").Trim()))
                retValue = true;
            return retValue;
        }
    }
}
