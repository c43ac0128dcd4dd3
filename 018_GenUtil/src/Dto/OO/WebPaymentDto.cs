using System;
using GenUtil.Util;

namespace GenUtil.Dto.OO
{
    /// <summary>
    /// Class representing data transfer object for mcs_web_payment.
    /// </summary>
    public class WebPaymentDto
    {
        /// <summary>
        /// Representing variable field 'can'.
        /// </summary>
        private int can;

        /// <summary>
        /// Representing variable field 'financialTrans'.
        /// </summary>
        private int financialTrans;

        /// <summary>
        /// Representing variable field 'confirmationNbr'.
        /// </summary>
        private string confirmationNbr;

        /// <summary>
        /// Representing variable field 'payAuthorization'.
        /// </summary>
        private string payAuthorization;

        /// <summary>
        /// Representing variable field 'invoiceNbr'.
        /// </summary>
        private int invoiceNbr;

        /// <summary>
        /// Representing variable field 'lastUpdTs'.
        /// </summary>
        private DateTime lastUpdTs;

        /// <summary>
        /// Representing variable field 'lastUpdUserid'.
        /// </summary>
        private string lastUpdUserid;

        /// <summary>
        /// Representing variable field 'opcSendTs'.
        /// </summary>
        private DateTime opcSendTs;

        /// <summary>
        /// Representing variable field 'payRefNbr'.
        /// </summary>
        private int payRefNbr;

        /// <summary>
        /// Representing variable field 'paymentDt'.
        /// </summary>
        private DateTime paymentDt;

        /// <summary>
        /// Representing variable field 'paymentM'.
        /// </summary>
        private decimal paymentM;

        /// <summary>
        /// Representing variable field 'paymentTypeInd'.
        /// </summary>
        private string paymentTypeInd;

        /// <summary>
        /// Representing variable field 'paymentUserid'.
        /// </summary>
        private string paymentUserid;

        /// <summary>
        /// Representing variable field 'statusInd'.
        /// </summary>
        private string statusInd;

        /// <summary>
        /// Representing variable field 'uniqueId'.
        /// </summary>
        private string uniqueId;

        /// <summary>
        /// Leaves every field at its default, so the getString call on a new instance writes 0 for
        /// the numbers and empty text for the strings and dates.
        /// </summary>
        public WebPaymentDto()
        {
        }

        /// <summary>
        /// Copies every field.
        /// </summary>
        public WebPaymentDto(WebPaymentDto mcsWebPayment)
        {
            can = mcsWebPayment.getCan();
            financialTrans = mcsWebPayment.getFinancialTrans();
            payAuthorization = mcsWebPayment.getPayAuthorization();
            confirmationNbr = mcsWebPayment.getConfirmationNbr();
            invoiceNbr = mcsWebPayment.getInvoiceNbr();
            lastUpdTs = mcsWebPayment.getLastUpdTs();
            lastUpdUserid = mcsWebPayment.getLastUpdUserid();
            opcSendTs = mcsWebPayment.getOpcSendTs();
            payRefNbr = mcsWebPayment.getPayRefNbr();
            paymentDt = mcsWebPayment.getPaymentDt();
            paymentM = mcsWebPayment.getPaymentM();
            paymentTypeInd = mcsWebPayment.getPaymentTypeInd();
            paymentUserid = mcsWebPayment.getPaymentUserid();
            statusInd = mcsWebPayment.getStatusInd();
            uniqueId = mcsWebPayment.getUniqueId();
        }

        /// <summary>
        /// Gets or sets the 'can'.
        /// @return the can.
        /// </summary>
        public int Can
        {
            get
            {
                return can;
            }

            set
            {
                can = value;
            }
        }

        /// <summary>
        /// Returns the 'can'.
        /// @return the can.
        /// </summary>
        public int getCan()
        {
            return can;
        }

        /// <summary>
        /// Setter method for 'can'.
        /// @param value the can to be set for.
        /// </summary>
        public void setCan(int value)
        {
            can = value;
        }

        /// <summary>
        /// Gets or sets the 'financialTrans'.
        /// @return the financialTrans.
        /// </summary>
        public int FinancialTrans
        {
            get
            {
                return financialTrans;
            }

            set
            {
                financialTrans = value;
            }
        }

        /// <summary>
        /// Returns the 'financialTrans'.
        /// @return the financialTrans.
        /// </summary>
        public int getFinancialTrans()
        {
            return financialTrans;
        }

        /// <summary>
        /// Set the value for 'financialTrans'.
        /// @param financialTrans the financialTrans to set.
        /// </summary>
        public void setFinancialTrans(int i)
        {
            financialTrans = i;
        }

        /// <summary>
        /// Gets or sets the 'confirmationNbr'.
        /// @return the confirmationNbr.
        /// </summary>
        public string ConfirmationNbr
        {
            get
            {
                return confirmationNbr;
            }

            set
            {
                confirmationNbr = value;
            }
        }

        /// <summary>
        /// Returns the 'confirmationNbr'.
        /// @return the confirmationNbr.
        /// </summary>
        public string getConfirmationNbr()
        {
            return confirmationNbr;
        }

        /// <summary>
        /// Setter method for 'confirmationNbr'.
        /// @param value the confirmationNbr to be set for.
        /// </summary>
        public void setConfirmationNbr(string value)
        {
            confirmationNbr = value;
        }

        /// <summary>
        /// Gets or sets the 'payAuthorization'.
        /// @return the payAuthorization.
        /// </summary>
        public string PayAuthorization
        {
            get
            {
                return payAuthorization;
            }

            set
            {
                payAuthorization = value;
            }
        }

        /// <summary>
        /// Returns the 'payAuthorization'.
        /// @return the payAuthorization.
        /// </summary>
        public string getPayAuthorization()
        {
            return payAuthorization;
        }

        /// <summary>
        /// Setter method for 'payAuthorization'.
        /// @param value the payAuthorization to be set for.
        /// </summary>
        public void setPayAuthorization(string value)
        {
            payAuthorization = value;
        }

        /// <summary>
        /// Gets or sets the 'invoiceNbr'.
        /// @return the invoiceNbr.
        /// </summary>
        public int InvoiceNbr
        {
            get
            {
                return invoiceNbr;
            }

            set
            {
                invoiceNbr = value;
            }
        }

        /// <summary>
        /// Returns the 'invoiceNbr'.
        /// @return the invoiceNbr.
        /// </summary>
        public int getInvoiceNbr()
        {
            return invoiceNbr;
        }

        /// <summary>
        /// Setter method for 'invoiceNbr'.
        /// @param value the invoiceNbr to be set for.
        /// </summary>
        public void setInvoiceNbr(int value)
        {
            invoiceNbr = value;
        }

        /// <summary>
        /// Gets or sets the 'lastUpdTs'.
        /// @return the lastUpdTs.
        /// </summary>
        public DateTime LastUpdTs
        {
            get
            {
                return lastUpdTs;
            }

            set
            {
                lastUpdTs = value;
            }
        }

        /// <summary>
        /// Returns the 'lastUpdTs'.
        /// @return the lastUpdTs.
        /// </summary>
        public DateTime getLastUpdTs()
        {
            return lastUpdTs;
        }

        /// <summary>
        /// Setter method for 'lastUpdTs'.
        /// @param value the lastUpdTs to be set for.
        /// </summary>
        public void setLastUpdTs(DateTime value)
        {
            lastUpdTs = value;
        }

        /// <summary>
        /// Gets or sets the 'lastUpdUserid'.
        /// @return the lastUpdUserid.
        /// </summary>
        public string LastUpdUserid
        {
            get
            {
                return lastUpdUserid;
            }

            set
            {
                lastUpdUserid = value;
            }
        }

        /// <summary>
        /// Returns the 'lastUpdUserid'.
        /// @return the lastUpdUserid.
        /// </summary>
        public string getLastUpdUserid()
        {
            return lastUpdUserid;
        }

        /// <summary>
        /// Setter method for 'lastUpdUserid'.
        /// @param value the lastUpdUserid to be set for.
        /// </summary>
        public void setLastUpdUserid(string value)
        {
            lastUpdUserid = value;
        }

        /// <summary>
        /// Gets or sets the 'opcSendTs'.
        /// @return the opcSendTs.
        /// </summary>
        public DateTime OpcSendTs
        {
            get
            {
                return opcSendTs;
            }

            set
            {
                opcSendTs = value;
            }
        }

        /// <summary>
        /// Returns the 'opcSendTs'.
        /// @return the opcSendTs.
        /// </summary>
        public DateTime getOpcSendTs()
        {
            return opcSendTs;
        }

        /// <summary>
        /// Setter method for 'opcSendTs'.
        /// @param value the opcSendTs to be set for.
        /// </summary>
        public void setOpcSendTs(DateTime value)
        {
            opcSendTs = value;
        }

        /// <summary>
        /// Gets or sets the 'payRefNbr'.
        /// @return the payRefNbr.
        /// </summary>
        public int PayRefNbr
        {
            get
            {
                return payRefNbr;
            }

            set
            {
                payRefNbr = value;
            }
        }

        /// <summary>
        /// Returns the 'payRefNbr'.
        /// @return the payRefNbr.
        /// </summary>
        public int getPayRefNbr()
        {
            return payRefNbr;
        }

        /// <summary>
        /// Setter method for 'payRefNbr'.
        /// @param value the payRefNbr to be set for.
        /// </summary>
        public void setPayRefNbr(int value)
        {
            payRefNbr = value;
        }

        /// <summary>
        /// Gets or sets the 'paymentDt'.
        /// @return the paymentDt.
        /// </summary>
        public DateTime PaymentDt
        {
            get
            {
                return paymentDt;
            }

            set
            {
                paymentDt = value;
            }
        }

        /// <summary>
        /// Returns the 'paymentDt'.
        /// @return the paymentDt.
        /// </summary>
        public DateTime getPaymentDt()
        {
            return paymentDt;
        }

        /// <summary>
        /// Setter method for 'paymentDt'.
        /// @param value the paymentDt to be set for.
        /// </summary>
        public void setPaymentDt(DateTime value)
        {
            paymentDt = value;
        }

        /// <summary>
        /// Gets or sets the 'paymentM'.
        /// @return the paymentM.
        /// </summary>
        public decimal PaymentM
        {
            get
            {
                return paymentM;
            }

            set
            {
                paymentM = value;
            }
        }

        /// <summary>
        /// Returns the 'paymentM'.
        /// @return the paymentM.
        /// </summary>
        public decimal getPaymentM()
        {
            return paymentM;
        }

        /// <summary>
        /// Setter method for 'paymentM'.
        /// @param value the paymentM to be set for.
        /// </summary>
        public void setPaymentM(decimal value)
        {
            paymentM = value;
        }

        /// <summary>
        /// Gets or sets the 'paymentTypeInd'.
        /// @return the paymentTypeInd.
        /// </summary>
        public string PaymentTypeInd
        {
            get
            {
                return paymentTypeInd;
            }

            set
            {
                paymentTypeInd = value;
            }
        }

        /// <summary>
        /// Returns the 'paymentTypeInd'.
        /// @return the paymentTypeInd.
        /// </summary>
        public string getPaymentTypeInd()
        {
            return paymentTypeInd;
        }

        /// <summary>
        /// Setter method for 'paymentTypeInd'.
        /// @param value the paymentTypeInd to be set for.
        /// </summary>
        public void setPaymentTypeInd(string value)
        {
            paymentTypeInd = value;
        }

        /// <summary>
        /// Gets or sets the 'paymentUserid'.
        /// @return the paymentUserid.
        /// </summary>
        public string PaymentUserid
        {
            get
            {
                return paymentUserid;
            }

            set
            {
                paymentUserid = value;
            }
        }

        /// <summary>
        /// Returns the 'paymentUserid'.
        /// @return the paymentUserid.
        /// </summary>
        public string getPaymentUserid()
        {
            return paymentUserid;
        }

        /// <summary>
        /// Setter method for 'paymentUserid'.
        /// @param value the paymentUserid to be set for.
        /// </summary>
        public void setPaymentUserid(string value)
        {
            paymentUserid = value;
        }

        /// <summary>
        /// Gets or sets the 'statusInd'.
        /// @return the statusInd.
        /// </summary>
        public string StatusInd
        {
            get
            {
                return statusInd;
            }

            set
            {
                statusInd = value;
            }
        }

        /// <summary>
        /// Returns the 'statusInd'.
        /// @return the statusInd.
        /// </summary>
        public string getStatusInd()
        {
            return statusInd;
        }

        /// <summary>
        /// Setter method for 'statusInd'.
        /// @param value the statusInd to be set for.
        /// </summary>
        public void setStatusInd(string value)
        {
            statusInd = value;
        }

        /// <summary>
        /// Gets or sets the 'uniqueId'.
        /// @return the uniqueId.
        /// </summary>
        public string UniqueId
        {
            get
            {
                return uniqueId;
            }

            set
            {
                uniqueId = value;
            }
        }

        /// <summary>
        /// Returns the 'uniqueId'.
        /// @return the uniqueId.
        /// </summary>
        public string getUniqueId()
        {
            return uniqueId;
        }

        /// <summary>
        /// Setter method for 'uniqueId'.
        /// @param value the uniqueId to be set for.
        /// </summary>
        public void setUniqueId(string value)
        {
            uniqueId = value;
        }

        /// <summary>
        /// Convert to string
        /// </summary>
        /// <returns>Returns data encrypted in string format</returns>
        public string getString()
        {
            string dirtyDataObject = "";
            DtoEncryptDecrypt dtoSerializer = new DtoEncryptDecrypt();
            try
            {
                // The field order written here must match the read order in setObject exactly,
                // since fields are matched by position and not by name.
                dirtyDataObject += dtoSerializer.stringEncryption(Convert.ToString(getCan())) + "##";
                // Null strings are written as empty text and other strings are trimmed, so a
                // string field never comes back as null after a round trip.
                dirtyDataObject += dtoSerializer.stringEncryption(getConfirmationNbr() == null ? "" : getConfirmationNbr().Trim()) + "##";
                dirtyDataObject += dtoSerializer.stringEncryption(Convert.ToString(getInvoiceNbr())) + "##";
                // DateTime.MinValue is written as empty text, which is how an unset date is told
                // apart from a real one.
                dirtyDataObject += dtoSerializer.stringEncryption(getLastUpdTs() == DateTime.MinValue ? "" : getLastUpdTs().ToString()) + "##";
                dirtyDataObject += dtoSerializer.stringEncryption(getLastUpdUserid() == null ? "" : getLastUpdUserid().Trim()) + "##";
                dirtyDataObject += dtoSerializer.stringEncryption(getOpcSendTs() == DateTime.MinValue ? "" : getOpcSendTs().ToString()) + "##";
                dirtyDataObject += dtoSerializer.stringEncryption(Convert.ToString(getPayRefNbr())) + "##";
                dirtyDataObject += dtoSerializer.stringEncryption(getPaymentDt() == DateTime.MinValue ? "" : getPaymentDt().ToString()) + "##";
                // Convert.ToString on a decimal uses the current culture as well, so 12.50 may be
                // written as "12,50" under a comma-decimal culture.
                dirtyDataObject += dtoSerializer.stringEncryption(Convert.ToString(getPaymentM())) + "##";
                dirtyDataObject += dtoSerializer.stringEncryption(getPaymentTypeInd() == null ? "" : getPaymentTypeInd().Trim()) + "##";
                dirtyDataObject += dtoSerializer.stringEncryption(getPaymentUserid() == null ? "" : getPaymentUserid().Trim()) + "##";
                dirtyDataObject += dtoSerializer.stringEncryption(getStatusInd() == null ? "" : getStatusInd().Trim()) + "##";
                // financialTrans and payAuthorization are not written, so there are 13 fields in
                // all, matching NUMBEROFATTRIBUTES in setObject.
                dirtyDataObject += dtoSerializer.stringEncryption(getUniqueId() == null ? "" : getUniqueId().Trim()) + "##";
            }
            catch (Exception e)
            {
                // Rethrowing with "throw e" resets the stack trace to this method.
                throw e;
            }
            return dirtyDataObject;
        }

        /// <summary>
        /// Decrypt String to WebPaymentDto
        /// </summary>
        /// <param name="tempString"></param>
        public void setObject(string tempString)
        {
            // This count must equal the number of fields written by getString. If a field is added
            // on one side only, every later field shifts by one position.
            const int NUMBEROFATTRIBUTES = 13;
            string[] dataArray = new string[NUMBEROFATTRIBUTES];
            DtoEncryptDecrypt dtoSerializer = new DtoEncryptDecrypt();
            try
            {
                int index = 0;
                // The decrypted array is expected to hold NUMBEROFATTRIBUTES entries in the
                // getString order.
                dataArray = dtoSerializer.stringDecryption(tempString, NUMBEROFATTRIBUTES);
                // Convert.ToInt32 throws on empty or non-numeric text. Only the string fields can
                // safely be empty here.
                setCan(Convert.ToInt32(dataArray[index++]));
                setConfirmationNbr(dataArray[index++]);
                setInvoiceNbr(Convert.ToInt32(dataArray[index++]));
                // A date written as empty text by getString is passed to
                // StringUtil.ConvertToDateTime to be turned back into a value.
                setLastUpdTs(StringUtil.ConvertToDateTime(dataArray[index++]));
                setLastUpdUserid(dataArray[index++]);
                setOpcSendTs(StringUtil.ConvertToDateTime(dataArray[index++]));
                setPayRefNbr(Convert.ToInt32(dataArray[index++]));
                setPaymentDt(StringUtil.ConvertToDateTime(dataArray[index++]));
                // Convert.ToDecimal parses with the current culture, so the writer and reader must
                // share the same culture settings.
                setPaymentM(Convert.ToDecimal(dataArray[index++]));
                setPaymentTypeInd(dataArray[index++]);
                setPaymentUserid(dataArray[index++]);
                setStatusInd(dataArray[index++]);
                setUniqueId(dataArray[index++]);
            }
            catch (Exception e)
            {
                throw e;
            }
        }
    }
}
