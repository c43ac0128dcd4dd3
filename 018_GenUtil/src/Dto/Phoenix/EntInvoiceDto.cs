/*
 * Carries one invoice's account and invoice numbers, status, amounts in two currencies, dates,
 * program fields, session and workstation details, and a set of name and payment fields. Every
 * public property is a [DataMember] for data-contract serialization, and several fields also have
 * Java-style get/set methods that use the same backing field. getString and setObject provide a
 * second, narrower transport: nineteen chosen fields are each encrypted with DtoEncryptDecrypt,
 * joined with "##", and later decrypted and parsed back by position. Fields outside those nineteen
 * travel only through data-contract serialization, never in the encrypted token.
 */
using System;
using GenUtil.Dto;
using System.Runtime.Serialization;
using GenUtil.Util;

namespace GenUtil.Dto.Phoenix
{
    /// <summary>
    /// Because the class is a [DataContract], DataContractSerializer writes only the [DataMember]
    /// properties. [Serializable] lets field-based formatters write the private fields instead.
    /// </summary>
    [DataContract]
    [Serializable]
    public class EntInvoiceDto
    {

        public static string APP_IRP = "I";
        /// <summary>
        /// Starts five string fields as empty rather than null. DataContractSerializer creates
        /// instances without running constructors, so these members can still be null after
        /// data-contract deserialization.
        /// </summary>
        public EntInvoiceDto()
        {
            invoiceStatus = string.Empty;
            batchFlg = string.Empty;
            programArea = string.Empty;
            programTxn = string.Empty;
            lastUpdUserId = string.Empty;
        }

        #region Properties ...


        private int accountNo;

        [DataMember]
        public int AccountNo
        {
            get { return accountNo; }
            set { accountNo = value; }
        }
        public int getAccountNo()
        {
            return accountNo;
        }
        public void setAccountNo(int value)
        {
            this.accountNo = value;
        }

        private int invoiceNo;

        [DataMember]
        public int InvoiceNo
        {
            get { return invoiceNo; }
            set { invoiceNo = value; }
        }
        public int getInvoiceNo()
        {
            return InvoiceNo;
        }
       
        public void setInvoiceNo(int value)
        {
            this.InvoiceNo = value;
        }

        private string invoiceStatus;

        [DataMember]
        public string InvoiceStatus
        {
            get { return invoiceStatus; }
            set { invoiceStatus = value; }
        }

        public string getInvoiceStatus()
        {
            return invoiceStatus;
        }
        public void setInvoiceStatus(string value)
        {
            this.InvoiceStatus = value;
        }

        private string batchFlg;
        [DataMember]
        public string BatchFlg
        {
            get { return batchFlg; }
            set { batchFlg = value; }
        }

        public string getBatchFlg()
        {
            return batchFlg;
        }
        public void setBatchFlg(string value)
        {
            this.BatchFlg = value;
        }


        /// <summary>
        /// The CAD and USD amounts are independent fields. Nothing in this class converts or rounds
        /// one into another, so each holds exactly what the caller stores.
        /// </summary>
        private decimal invoiceAmtDueCad;

        [DataMember]
        public decimal InvoiceAmtDueCad
        {
            get { return invoiceAmtDueCad; }
            set { invoiceAmtDueCad = value; }
        }

        private decimal invoiceAmtDueRoundedUsd;

        [DataMember]
        public decimal InvoiceAmtDueRoundedUsd
        {
            get { return invoiceAmtDueRoundedUsd; }
            set { invoiceAmtDueRoundedUsd = value; }
        }

        private decimal invoiceAmtDueUsd;

        [DataMember]
        public decimal InvoiceAmtDueUsd
        {
            get { return invoiceAmtDueUsd; }
            set { invoiceAmtDueUsd = value; }
        }

        private decimal invoiceAdjAmtCad;

        [DataMember]
        public decimal InvoiceAdjAmtCad
        {
            get { return invoiceAdjAmtCad; }
            set { invoiceAdjAmtCad = value; }
        }

        private decimal invoiceAdjAmtUsd;

        [DataMember]
        public decimal InvoiceAdjAmtUsd
        {
            get { return invoiceAdjAmtUsd; }
            set { invoiceAdjAmtUsd = value; }
        }

        private string programArea;

        [DataMember]
        public string ProgramArea
        {
            get { return programArea; }
            set { programArea = value; }
        }

        public string getProgramArea()
        {
            return programArea;
        }
        public void setProgramArea(string value)
        {
            this.ProgramArea = value;
        }

       


        /// <summary>
        /// Backs both the Description property and getProgramTxn/setProgramTxn, so a value set
        /// through one is read through the other. It is also initialized here, in addition to the
        /// constructor.
        /// </summary>
        private String programTxn = string.Empty;

        [DataMember]
        public string Description
        {
            get { return programTxn; }
            set { programTxn = value; }
        }

        public string getProgramTxn()
        {
            return programTxn;
        }
        public void setProgramTxn(string value)
        {
            this.programTxn = value;
        }





        private DateTime invoiceDt;

        [DataMember]
        public DateTime InvoiceDt
        {
            get { return invoiceDt; }
            set { invoiceDt = value; }
        }

        public DateTime getInvoiceDt()
        {
            return invoiceDt;
        }
        public void setInvoiceDt(DateTime value)
        {
            this.InvoiceDt = value;
        }

        
        private Decimal originalInvoiceAmtCad;

        [DataMember]
        public Decimal OriginalInvoiceAmtCad
        {
            get { return originalInvoiceAmtCad; }
            set { originalInvoiceAmtCad = value; }
        }

        
        private Decimal originalInvoiceAmtUsd;

        [DataMember]
        public Decimal OriginalInvoiceAmtUsd
        {
            get { return originalInvoiceAmtUsd; }
            set { originalInvoiceAmtUsd = value; }
        }

        private string officeId;

        [DataMember]
        public string OfficeId
        {
            get { return officeId; }
            set { officeId = value; }
        }


        /// <summary>
        /// Defaults to DateTime.MinValue, which getString writes as empty text and setObject turns
        /// back into DateTime.MinValue.
        /// </summary>
        private DateTime lastUpdTs;

        [DataMember]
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
        {
            this.LastUpdTs = value;
        }

        private String lastUpdUserId;

        [DataMember]
        public string LastUpdUserId
        {
            get { return lastUpdUserId; }
            set { lastUpdUserId = value; }
        }

        public string getLastUpdUserId()
        {
            return lastUpdUserId;
        }
        public void setLastUpdUserId(string value)
        {
            this.LastUpdUserId = value;
        }

        /// <summary>
        /// PenaltyNinterest, CartId, the legal and personal name fields, InvoiceAmtDueRoundedDUsd,
        /// DepInvId, the cart payment amounts, AppType and RegType are not in the encrypted token.
        /// Of the later fields, only SessionNbr and WorkStationId are written by getString.
        /// </summary>
        private Decimal penaltyNinterest;

        [DataMember]
        public Decimal PenaltyNinterest
        {
            get { return penaltyNinterest; }
            set { penaltyNinterest = value; }
        }

        private int cartId;

        [DataMember]
        public int CartId
        {
            get { return cartId; }
            set { cartId = value; }
        }

        private int sessionNbr;

        [DataMember]
        public int SessionNbr
        {
            get { return sessionNbr; }
            set { sessionNbr = value; }
        }

        private String legalName;

        [DataMember]
        public String LegalName
        {
            get { return legalName; }
            set { legalName = value; }
        }


        private String legalName2;

        [DataMember]
        public String LegalName2
        {
            get { return legalName2; }
            set { legalName2 = value; }
        }

        /// <summary>
        /// Separate from InvoiceAmtDueRoundedUsd. The encrypted token carries only
        /// InvoiceAmtDueRoundedUsd.
        /// </summary>
        private Decimal invoiceAmtDueRoundedDUsd;

        [DataMember]
        public Decimal InvoiceAmtDueRoundedDUsd
        {
            get { return invoiceAmtDueRoundedDUsd; }
            set { invoiceAmtDueRoundedDUsd = value; }
        }

        private String name;

        [DataMember]
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        private String workStationId;

        [DataMember]
        public string WorkStationId
        {
            get { return workStationId; }
            set { workStationId = value; }
        }

        private String firstName;

        [DataMember]
        public string FirstName
        {
            get { return firstName; }
            set { firstName = value; }
        }

        private String middelName;

        [DataMember]
        public string MiddelName
        {
            get { return middelName; }
            set { middelName = value; }
        }
        private String lastName;

        [DataMember]
        public string LastName
        {
            get { return lastName; }
            set { lastName = value; }
        }
        private String nameSuffix;

        [DataMember]
        public string NameSuffix
        {
            get { return nameSuffix; }
            set { nameSuffix = value; }
        }

        private int depInvId;

        [DataMember]
        public int DepInvId
        {
            get { return depInvId; }
            set { depInvId = value; }
        }

        private Decimal cart_pay_amt_usd;

        [DataMember]
        public Decimal CART_PAY_AMT_USD
        {
            get { return cart_pay_amt_usd; }
            set { cart_pay_amt_usd = value; }
        }

        private Decimal cart_pay_amt_cad;

        [DataMember]
        public Decimal CART_PAY_AMT_CAD
        {
            get { return cart_pay_amt_cad; }
            set { cart_pay_amt_cad = value; }
        }

        private string appType;

        [DataMember]
        public string AppType
        {
            get { return appType; }
            set { appType = value; }
        }

        #endregion Properties .

        #region BO Methods ...

        /// <summary>
        /// Writes nineteen fields in a fixed order, each encrypted separately and followed by "##".
        /// Null strings, DateTime.MinValue dates and a zero SessionNbr are all written as empty
        /// text, which setObject maps back to those values.
        /// </summary>
        public string getString()
        {

            string accString = "";
            DtoEncryptDecrypt dtoEncryptDecrypt = new DtoEncryptDecrypt();
            try
            {
                // Integers and decimals go through Convert.ToString in the current culture.
                // setObject parses them with int.Parse, decimal.Parse or Convert.ToDecimal, also
                // culture-dependent, so an amount like 12.50 comes back intact only when both
                // sides use the same decimal separator.
                accString = dtoEncryptDecrypt.stringEncryption(System.Convert.ToString(this.getAccountNo())) + "##";
                accString = accString + dtoEncryptDecrypt.stringEncryption(System.Convert.ToString(this.getInvoiceNo())) + "##";
                accString = accString + dtoEncryptDecrypt.stringEncryption(this.getInvoiceStatus() == null ? "" : this.getInvoiceStatus().Trim()) + "##";
                accString = accString + dtoEncryptDecrypt.stringEncryption(this.getBatchFlg() == null ? "" : this.getBatchFlg().Trim()) + "##";
                accString = accString + dtoEncryptDecrypt.stringEncryption(System.Convert.ToString(this.InvoiceAmtDueUsd)) + "##";
                accString = accString + dtoEncryptDecrypt.stringEncryption(System.Convert.ToString(this.OriginalInvoiceAmtUsd)) + "##";
                accString = accString + dtoEncryptDecrypt.stringEncryption(this.getProgramArea() == null ? "" : this.getProgramArea().Trim()) + "##";
                accString = accString + dtoEncryptDecrypt.stringEncryption(this.getProgramTxn() == null ? "" : this.getProgramTxn().Trim()) + "##";
                // Dates go through StringUtil.DateTimeToString here and
                // StringUtil.ConvertToDateTime in setObject, so those two must agree on the
                // format.
                accString = accString + dtoEncryptDecrypt.stringEncryption(this.getInvoiceDt() == DateTime.MinValue ? "" : StringUtil.DateTimeToString(this.getInvoiceDt())) + "##";
                accString = accString + dtoEncryptDecrypt.stringEncryption(System.Convert.ToString(this.InvoiceAdjAmtUsd)) + "##";
                accString = accString + dtoEncryptDecrypt.stringEncryption(this.getLastUpdTs() == DateTime.MinValue ? "" : StringUtil.DateTimeToString(this.getLastUpdTs())) + "##";
                // Unlike the other string fields, the last-update user id is written untrimmed.
                accString = accString + dtoEncryptDecrypt.stringEncryption(this.getLastUpdUserId() == null ? "" : this.getLastUpdUserId()) + "##";
                accString = accString + dtoEncryptDecrypt.stringEncryption(this.SessionNbr == 0 ? "" : this.SessionNbr.ToString()) + "##";
                accString = accString + dtoEncryptDecrypt.stringEncryption(System.Convert.ToString(this.InvoiceAdjAmtCad)) + "##";
                accString = accString + dtoEncryptDecrypt.stringEncryption(System.Convert.ToString(this.InvoiceAmtDueCad)) + "##";
                accString = accString + dtoEncryptDecrypt.stringEncryption(System.Convert.ToString(this.OriginalInvoiceAmtCad)) + "##";
                accString = accString + dtoEncryptDecrypt.stringEncryption(System.Convert.ToString(this.InvoiceAmtDueRoundedUsd)) + "##";
                // OfficeId is trimmed and null becomes empty, while WorkStationId is passed
                // through Convert.ToString as it is.
                accString = accString + dtoEncryptDecrypt.stringEncryption(this.OfficeId == null ? "" : this.OfficeId.Trim()) + "##";
                accString = accString + dtoEncryptDecrypt.stringEncryption(System.Convert.ToString(this.WorkStationId)) + "##";
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return accString;
        }

        public void setObject(string accString)
        {
            // Must equal the nineteen fields getString writes. Index k of the decrypted array
            // holds the k-th written field.
            int totalField = 19;
            string[] _split = new string[totalField];
            DtoEncryptDecrypt dtoEncryptDecrypt = new DtoEncryptDecrypt();
            try
            {
                //decrypts the encrypted string into array
                _split = dtoEncryptDecrypt.stringDecryption(accString, totalField);

                // Number and amount fields are parsed without an empty check, so empty text there
                // throws a FormatException. getString always writes numeric text for them.
                this.setAccountNo(int.Parse(_split[0]));
                this.setInvoiceNo(int.Parse(_split[1]));
                // Empty text becomes null for status, batch flag, program area and last-update
                // user id, which reverses getString's null-to-empty mapping. Program transaction
                // text stays string.Empty instead.
                this.setInvoiceStatus(_split[2].Equals("") ? null : _split[2]);
                this.setBatchFlg(_split[3].Equals("") ? null : _split[3]);
                this.InvoiceAmtDueUsd = decimal.Parse(_split[4]);
                this.OriginalInvoiceAmtUsd = Convert.ToDecimal(_split[5]);
                this.setProgramArea(_split[6].Equals("") ? null : _split[6]);
                this.setProgramTxn(_split[7].Equals("") ? string.Empty : _split[7]);
                // Empty dates become DateTime.MinValue, and an empty session number becomes 0,
                // matching what getString writes for those values.
                this.setInvoiceDt(_split[8].Equals("") ? DateTime.MinValue : StringUtil.ConvertToDateTime(_split[8]));
                this.InvoiceAdjAmtUsd = decimal.Parse(_split[9]);
                this.setLastUpdTs(_split[10].Equals("") ? DateTime.MinValue : StringUtil.ConvertToDateTime(_split[10]));
                this.setLastUpdUserId(_split[11].Equals("") ? null : _split[11]);
                this.SessionNbr = _split[12].Equals("") ? 0 : int.Parse(_split[12]);
                this.InvoiceAdjAmtCad = Convert.ToDecimal(_split[13]);
                this.InvoiceAmtDueCad = Convert.ToDecimal(_split[14]);
                this.OriginalInvoiceAmtCad = Convert.ToDecimal(_split[15]);
                this.InvoiceAmtDueRoundedUsd = Convert.ToDecimal(_split[16]);
                // OfficeId and WorkStationId are assigned raw, so an empty written value comes
                // back as empty text, not null.
                this.OfficeId = _split[17];
                this.WorkStationId = _split[18];
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        //Registration type 
        [DataMember]
        public  string RegType { get; set; }

        #endregion BO Methods .
    }
}
