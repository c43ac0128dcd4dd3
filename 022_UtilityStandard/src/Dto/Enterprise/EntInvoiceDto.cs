/*
 * Holds one invoice's account, invoice number, amounts in two currencies, dates and audit values,
 * and turns a fixed set of them into one text and back. Each value has a property, and many also
 * have a get/set method pair; both use the same backing field. getString passes 19 values, in a
 * fixed order, through DtoEncryptDecrypt.stringEncryption and puts "##" after each one. setObject
 * hands that text and a count of 19 to stringDecryption and reads the returned array by the same
 * positions, so the two methods must always change together. The DataContract and DataMember
 * attributes decide which members a data-contract serializer writes.
 */
using System ;
namespace Utility.Standard.Dto.Enterprise
{

    [Serializable ]

    [System.Runtime.Serialization.DataContractAttribute]
    public class EntInvoiceDto
    {
        private int accountNo;
        private int invoiceNo;
        private string invoiceStatus; 
        private string batchFlg;
        private decimal invoiceAmtDueCad;
        
        private decimal invoiceAmtDueRoundedUsd;

        private decimal invoiceAmtDueUsd;

        private decimal invoiceAdjAmtCad;

        private decimal invoiceAdjAmtUsd;

        private string programArea;

        /// <summary>
        /// Also reached through the Description property and the getProgramTxn/setProgramTxn pair.
        /// It starts as an empty string here and again in the constructor.
        /// </summary>
        private string programTxn = string.Empty;

        private DateTime invoiceDt;

        private decimal originalInvoiceAmtCad;

        /// <summary>
        /// The DataMember attribute sits on this private field, not on the OriginalInvoiceAmtUsd
        /// property. A data-contract serializer therefore writes and reads the amount under the
        /// field's own name, originalInvoiceAmtUsd.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute]
        private decimal originalInvoiceAmtUsd;

        private string officeId;

        private DateTime lastUpdTs;

        private string lastUpdUserId;
        private decimal penaltyNinterest;
        private int cartId;
        private int sessionNbr;
        private string legalName;

        private string legalName2;

        private decimal invoiceAmtDueRoundedDUsd;
        private string name;

        private string workStationId;

        private string firstName;
        private string middelName;
        private string lastName;
        private string nameSuffix;
        private string regType;
        /// <summary>
        /// Sets five string fields to empty rather than null. Other strings, such as officeId,
        /// legalName and workStationId, start as null, so getString's null checks matter for those
        /// and for any value later set to null.
        /// </summary>
        public EntInvoiceDto()
        {
            invoiceStatus = string.Empty;
            batchFlg = string.Empty ;
            programArea = string.Empty;
            programTxn = string.Empty;
            lastUpdUserId = string.Empty;
        }

        /// <summary>
        /// This property and the getAccountNo/setAccountNo pair below read and write the same
        /// field, so a value set through one is seen through the other. getString reads it through
        /// the method.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute]
        public int AccountNo
        {
            get { return accountNo; }
            set { accountNo = value; }
        }

        /**
         * @return the accountNo
         */

        public int getAccountNo()
        {
            return accountNo;
        }

        /**
         * @param accountNo the accountNo to set
         */


        public void setAccountNo(int value)
        {  
            accountNo = value;
        }

        [System.Runtime.Serialization.DataMemberAttribute]
        public int InvoiceNo
        {
            get { return invoiceNo; }
            set { invoiceNo = value; }
        }

        /**
         * @return the invoiceNo
         */
        public int getInvoiceNo()
        {
            return invoiceNo;
        }

        /**
         * @param invoiceNo the invoiceNo to set
         */

        public void setInvoiceNo(int value)
        {
            invoiceNo = value;
        }

        [System.Runtime.Serialization.DataMemberAttribute]
        public string InvoiceStatus
        {
            get { return invoiceStatus; }
            set { invoiceStatus = value; }
        }        

        /**
         * @return the invoiceStatus
         */
        public string getInvoiceStatus()
        {
            return invoiceStatus;
        }

        /**
         * @param invoiceStatus the invoiceStatus to set
         */

        public void setInvoiceStatus(string value)
        {
            invoiceStatus = value;
        }

        [System.Runtime.Serialization.DataMemberAttribute]
        public string BatchFlg
        {
            get { return batchFlg; }
            set { batchFlg = value; }
        }

        /**
         * @return the batchFlg
         */

        public string getBatchFlg()
        {
            return batchFlg;
        }

        /**
         * @param batchFlg the batchFlg to set
         */

        public void setBatchFlg(string value)
        {
            batchFlg = value;
        }
        [System.Runtime.Serialization.DataMemberAttribute]
        public decimal InvoiceAmtDueCad
        {
            get { return invoiceAmtDueCad; }
            set { invoiceAmtDueCad = value; }
        }
        [System.Runtime.Serialization.DataMemberAttribute]
        public decimal InvoiceAmtDueRoundedUsd
        {
            get { return invoiceAmtDueRoundedUsd; }
            set { invoiceAmtDueRoundedUsd = value; }
        }

        [System.Runtime.Serialization.DataMemberAttribute]
        public decimal InvoiceAmtDueUsd
        {
            get { return invoiceAmtDueUsd; }
            set { invoiceAmtDueUsd = value; }
        }

        [System.Runtime.Serialization.DataMemberAttribute]
        public decimal InvoiceAdjAmtCad
        {
            get { return invoiceAdjAmtCad; }
            set { invoiceAdjAmtCad = value; }
        }

        [System.Runtime.Serialization.DataMemberAttribute]
        public decimal InvoiceAdjAmtUsd
        {
            get { return invoiceAdjAmtUsd; }
            set { invoiceAdjAmtUsd = value; }
        }


        [System.Runtime.Serialization.DataMemberAttribute]
        public string ProgramArea
        {
            get { return programArea; }
            set { programArea = value; }
        }
        /**
         * @return the programArea
         */
        public string getProgramArea()
        {
            return programArea;
        }

        /**
         * @param programArea the programArea to set
         */

        public void setProgramArea(string value)
        {
            programArea = value;
        }

        /// <summary>
        /// Named Description but backed by programTxn. It is the same value as getProgramTxn and
        /// travels at position 7 in getString.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute]
        public string Description
        {
            get { return programTxn; }
            set { programTxn = value; }
        }

        /**
         * @return the programTxn
         */
        public string getProgramTxn()
        {
            return programTxn;
        }

        /**
         * @param programTxn the programTxn to set
         */

        public void setProgramTxn(string value)
        {
            programTxn = value;
        }

        [System.Runtime.Serialization.DataMemberAttribute]
        public DateTime InvoiceDt
        {
            get { return invoiceDt; }
            set { invoiceDt = value; }
        }
        /**
         * @return the invoiceDt
         */
        public DateTime getInvoiceDt()
        {
            return invoiceDt;
        }

        /**
         * @param invoiceDt the invoiceDt to set
         */

        public void setInvoiceDt(DateTime value)
        {
            invoiceDt = value;
        }

        [System.Runtime.Serialization.DataMemberAttribute]
        public decimal OriginalInvoiceAmtCad
        {
            get { return originalInvoiceAmtCad; }
            set { originalInvoiceAmtCad = value; }
        }
        /// <summary>
        /// Carries no DataMember attribute of its own. Data-contract serialization of this amount
        /// depends on the attribute on the private field.
        /// </summary>
        public decimal OriginalInvoiceAmtUsd
        {
            get { return  originalInvoiceAmtUsd; }
            set { originalInvoiceAmtUsd = value; }
        }
  
        [System.Runtime.Serialization.DataMemberAttribute]
        public string OfficeId
        {
            get { return officeId; }
            set { officeId = value; }
        }

        [System.Runtime.Serialization.DataMemberAttribute]
        public DateTime LastUpdTs
        {
            get { return lastUpdTs; }
            set { lastUpdTs = value; }
        }
        /**
         * @return the lastUpdTs
         */
        public DateTime getLastUpdTs()
        {
            return lastUpdTs;
        }

        /**
         * @param lastUpdTs the lastUpdTs to set
         */

        public void setLastUpdTs(DateTime value)
        {
            lastUpdTs = value;
        }

        /// <summary>
        /// No DataMember attribute, so the user id is left out of data-contract output. It still
        /// travels in getString at position 11.
        /// </summary>
        public string LastUpdUserId
        {
            get { return lastUpdUserId; }
            set { lastUpdUserId = value; }
        }
        /**
         * @return the lastUpdUserId
         */

        public string getLastUpdUserId()
        {
            return lastUpdUserId;
        }

        /**
         * @param lastUpdUserId the lastUpdUserId to set
         */

        public void setLastUpdUserId(string value)
        {
            lastUpdUserId = value;
        }


        [System.Runtime.Serialization.DataMemberAttribute]
        public decimal PenaltyNinterest
        {
            get { return penaltyNinterest; }
            set { penaltyNinterest = value; }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute]
        public int CartId
        {
            get { return cartId; } 
            set { cartId = value; }
        }

        [System.Runtime.Serialization.DataMemberAttribute]
        public int SessionNbr
        {
            get { return sessionNbr; }
            set { sessionNbr = value; } 
        }
        [System.Runtime.Serialization.DataMemberAttribute]
        public string LegalName
        {
            get { return legalName; }
            set { legalName = value; }
        }

        [System.Runtime.Serialization.DataMemberAttribute]
        public string LegalName2
        {
            get { return legalName2; }
            set { legalName2 = value; }
        }

        [System.Runtime.Serialization.DataMemberAttribute]
        public decimal InvoiceAmtDueRoundedDUsd
        {
            get { return invoiceAmtDueRoundedDUsd; }
            set { invoiceAmtDueRoundedDUsd = value; }
        }
        [System.Runtime.Serialization.DataMemberAttribute]
        public string Name
        {
            get { return name; }
            set { name = value; }
        }


        [System.Runtime.Serialization.DataMemberAttribute]
        public string WorkStationId 
        {
            get { return workStationId; } 
            set { workStationId = value; } 
        }             

        /// <summary>
        /// FirstName through RegType have no DataMember attribute and are not written by getString.
        /// They survive neither a data-contract round trip nor a getString/setObject round trip.
        /// </summary>
        public string FirstName
        {
            get { return firstName; } 
            set { firstName =value; }
        }

        public string MiddelName
        {
            get { return middelName; }
                set { middelName = value ; }
        }

        public string LastName
        {
            get { return lastName; }
            set { lastName = value;  }
        }

        public string NameSuffix
        {
            get { return nameSuffix;  }
            set { nameSuffix = value ;  }
        }

        public string RegType
        {
            get { return regType; } 
            set { regType = value; } 
        }
                
        
        /**
        * Return the attribute value seperated by ##.
        * @return
        */
        public string getString()
        {
            // Builds the text one value at a time. Each value is made into text, passed through
            // stringEncryption, then followed by "##", so the result also ends with "##". The
            // order of these lines is the position contract that setObject reads by.
            string accString = "";


            var lee = new Util.DtoEncryptDecrypt();
            try
            {
                // Position 0. Integers are converted with Convert.ToString, so an account number
                // of 0 is written as "0", not as empty.
                accString = lee.stringEncryption(System.Convert.ToString(getAccountNo())) + "##";
                accString = accString + lee.stringEncryption(System.Convert.ToString(getInvoiceNo())) + "##";
                // A null string is sent as "" and any other string is trimmed. For example, a
                // status of " A " comes back from setObject as "A", and an empty status comes back
                // as null.
                accString = accString + lee.stringEncryption(getInvoiceStatus() == null ? "" : getInvoiceStatus().Trim()) + "##";
                accString = accString + lee.stringEncryption(getBatchFlg() == null ? "" : getBatchFlg().Trim()) + "##";
                // Decimal amounts are written with Convert.ToString, which uses the current
                // culture. setObject parses them with the current culture too, so both ends need
                // the same settings. For example, 12.50 becomes "12,50" under a culture that uses
                // a comma for decimals.
                accString = accString + lee.stringEncryption(System.Convert.ToString(InvoiceAmtDueUsd)) + "##";
                accString = accString + lee.stringEncryption(System.Convert.ToString(OriginalInvoiceAmtUsd)) + "##";
                accString = accString + lee.stringEncryption(getProgramArea() == null ? "" : getProgramArea().Trim()) + "##";
                accString = accString + lee.stringEncryption(getProgramTxn() == null ? "" : getProgramTxn().Trim()) + "##";
                // DateTime.MinValue, the default of an unset date, is written as "" and setObject
                // restores it to MinValue. Other dates are formatted by
                // StringUtil.DateTimeToString and read back through StringUtil.ConvertToDateTime.
                accString = accString + lee.stringEncryption((getInvoiceDt() == DateTime.MinValue) ? "" : Util.StringUtil.DateTimeToString(getInvoiceDt())) + "##";
                accString = accString + lee.stringEncryption(System.Convert.ToString(InvoiceAdjAmtUsd)) + "##";
                accString = accString + lee.stringEncryption((getLastUpdTs() == DateTime.MinValue) ? "" : Util.StringUtil.DateTimeToString(getLastUpdTs())) + "##";
                accString = accString + lee.stringEncryption((getLastUpdUserId() == null) ? "" : getLastUpdUserId()) + "##";
                // A session number of 0 is written as "" and setObject turns "" back into 0, so
                // zero and empty mean the same here.
                accString = accString + lee.stringEncryption(SessionNbr == 0 ? "" : SessionNbr.ToString()) + "##";
                accString = accString + lee.stringEncryption(System.Convert.ToString(InvoiceAdjAmtCad)) + "##";
                accString = accString + lee.stringEncryption(System.Convert.ToString(InvoiceAmtDueCad)) + "##";
                accString = accString + lee.stringEncryption(System.Convert.ToString(OriginalInvoiceAmtCad)) + "##";
                accString = accString + lee.stringEncryption(System.Convert.ToString(InvoiceAmtDueRoundedUsd)) + "##";
                // A null office id becomes "" here. setObject stores position 17 without turning
                // "" back into null, so a null office returns as an empty string.
                accString = accString + lee.stringEncryption(OfficeId == null ? "" : OfficeId.Trim()) + "##";
                // The workstation id is passed without Trim, unlike the office id above.
                accString = accString + lee.stringEncryption(System.Convert.ToString(WorkStationId)) + "##";
            }
                 
            catch (Exception e)
            {
                // Any exception, including one from stringEncryption, goes back to the caller, and
                // no partial text is returned.
                throw e;
            }
            return accString;
        }
        /**
        * Set the attribute value from accString.
        * @param accString
        */
        public void setObject(string accString)
        {
            // Nineteen matches the number of values getString writes. The count is handed to
            // stringDecryption together with the text.
            int array_size = 19;
            string[] stringBuff = new string[array_size];
            var lee = new Util.DtoEncryptDecrypt();

            try
            {
                // The array returned here replaces the one allocated above. The reads below use
                // indices 0 through 18 in getString's order.
                stringBuff = lee.stringDecryption(accString, array_size);

                // Positions 0, 1, 4, 9 and 12 (when not empty) are parsed with Parse methods that
                // throw on empty or non-numeric text. Fields are assigned one by one, so after a
                // failure the fields set before it have already changed.
                setAccountNo( Int32.Parse(stringBuff[0]));
                setInvoiceNo(Int32.Parse(stringBuff[1]));
                // Empty text becomes null for the status, batch flag, program area and user id.
                setInvoiceStatus((stringBuff[2].Equals("")) ? null : stringBuff[2]);
                setBatchFlg((stringBuff[3].Equals("")) ? null : stringBuff[3]);
                this.InvoiceAmtDueUsd = Decimal.Parse(stringBuff[4]);
                // Convert.ToDecimal returns 0 for a null element, whereas Decimal.Parse, used for
                // positions 4 and 9, throws on null.
                this.OriginalInvoiceAmtUsd = System.Convert.ToDecimal(stringBuff[5]);
                setProgramArea((stringBuff[6].Equals("")) ? null : stringBuff[6]);
                // Unlike its neighbours, programTxn keeps "" instead of becoming null, so this
                // call never sets Description to null.
                setProgramTxn((stringBuff[7].Equals("")) ? "" : stringBuff[7]);
                setInvoiceDt((stringBuff[8].Equals("")) ? DateTime.MinValue : Util.StringUtil.ConvertToDateTime(stringBuff[8]));
                this.InvoiceAdjAmtUsd = Decimal.Parse(stringBuff[9]);
                setLastUpdTs((stringBuff[10].Equals("")) ? DateTime.MinValue : Util.StringUtil.ConvertToDateTime(stringBuff[10]));
                setLastUpdUserId((stringBuff[11].Equals("")) ? null : stringBuff[11]);
                // Empty text maps back to 0, the reverse of how getString writes a zero session
                // number.
                this.SessionNbr = (stringBuff[12].Equals("") ? 0 : System.Int32.Parse(stringBuff[12]));
                this.InvoiceAdjAmtCad = System.Convert.ToDecimal(stringBuff[13]);
                this.InvoiceAmtDueCad = System.Convert.ToDecimal(stringBuff[14]);
                this.OriginalInvoiceAmtCad = System.Convert.ToDecimal(stringBuff[15]);
                this.InvoiceAmtDueRoundedUsd = System.Convert.ToDecimal(stringBuff[16]);
                // Office and workstation ids are stored exactly as decrypted, with no conversion
                // of "" to null.
                this.OfficeId = stringBuff[17];
                this.WorkStationId = stringBuff[18];


            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// DepInvId, the two cart payment amounts and AppType have no DataMember attribute and are
        /// not carried by getString or setObject.
        /// </summary>
        public int DepInvId
        {
            get { return depInvId; }
            set { depInvId = value; }
        } 
        private int depInvId;

        public decimal CART_PAY_AMT_USD
        {
            get { return cart_pay_amt_usd; }
            set { cart_pay_amt_usd = value; }
        } 
        private decimal  cart_pay_amt_usd;

        public decimal CART_PAY_AMT_CAD
        {
            get { return cart_pay_amt_cad; }
            set { cart_pay_amt_cad = value; }
        }
        private decimal cart_pay_amt_cad;

        public string AppType
        {
            get { return appType; }
            set { appType =value ; }
        }
        private string appType;

        /// <summary>
        /// A public static field holding "I". Because it is static, one value is shared by every
        /// instance.
        /// </summary>
        public static string APP_IRP = "I";
    }
}
