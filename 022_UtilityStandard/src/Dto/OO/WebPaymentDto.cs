using System;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.OO
{
    /// <summary>
    /// Payment record in which each field is reachable both through a property and through a
    /// get/set method pair. Both forms use the same backing field, so a write through one is seen
    /// by the other.
    /// </summary>
    public class WebPaymentDto
    {
        private string workStationId;
        private int can;
        private int financialTrans;
        private string confirmationNbr;
        private string payAuthorization;
        private int invoiceNbr;
        private DateTime lastUpdTs;
        private string lastUpdUserid;
        private DateTime opcSendTs;
        private int payRefNbr;
        private DateTime paymentDt;
        private Decimal paymentM;
        private string paymentTypeInd;
        private string paymentUserid;
        private string statusInd;
        private string uniqueId;

        public WebPaymentDto() { }
        
        /// <summary>
        /// This constructor takes a WebPaymentDto object as a parameter and constructs a new
        /// WebPaymentDto object with the WebPaymentDto passed as the argument.
        /// </summary>
        /// <param name="mcsWebPayment">mcsWebPayment</param>
        public WebPaymentDto(WebPaymentDto mcsWebPayment) 
        {
            // A null argument throws NullReferenceException on this first read.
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
            WorkStationId = mcsWebPayment.WorkStationId;
        }
        
        public string WorkStationId
        {
            get { return workStationId; }
            set { workStationId = value; }
        }

        public int Can
        {
            get { return can; }
            set { can = value; }
        }

        
        /// <summary>
        /// This method gets the value of CAN field of the WebPayment.
        /// </summary>
        /// <returns>(int)</returns>
        public int getCan() 
        {
		    return can;
	    }

        /// <summary>
        /// This method sets the value for the CAN field of the WebPayment.
        /// </summary>
        /// <param name="value">(int)</param>
        public void setCan(int value) 
        {
		    can = value;
	    }

        public int FinancialTrans
        {
            get { return financialTrans; }
            set { financialTrans = value; }
        }

        
        /// <summary>
        /// This method gets the value of the FinancialTrans field for the WebPayment.
        /// </summary>
        /// <returns>(int)</returns>
        public int getFinancialTrans() 
        {
		    return financialTrans;
	    }
        /// <summary>
        /// This method sets the value of the FinancialTrans field for the WebPayment.
        /// </summary>
        /// <param name="i">(int)</param>
        public void setFinancialTrans(int i) 
        {
		    financialTrans = i;
	    }

        public string ConfirmationNbr
        {
            get { return confirmationNbr; }
            set { confirmationNbr = value; }
        }

        
        /// <summary>
        /// This method gets the value of the ConfirmationNbr field for the WebPayment.
        /// </summary>
        /// <returns>(string)</returns>
        public string getConfirmationNbr() 
        {
		    return confirmationNbr;
	    }

        /// <summary>
        /// This method sets the value of the ConfirmationNbr field for the WebPayment.
        /// </summary>
        /// <param name="value">(string)</param>
        public void setConfirmationNbr(string value) 
        {
		    confirmationNbr = value;
	    }

        public string PayAuthorization
        {
            get { return payAuthorization; }
            set { payAuthorization = value; }
        }

        
        /// <summary>
        /// This method gets the value of the PayAuthorization field for the WebPayment.
        /// </summary>
        /// <returns>(string)</returns>
        public string getPayAuthorization() 
        {
		    return payAuthorization;
	    }

        
        /// <summary>
        /// This method sets the value for the PayAuthorization field for the WebPayment.
        /// </summary>
        /// <param name="value">(string)</param>
        public void setPayAuthorization(string value) 
        {
		    payAuthorization = value;
	    }

        public int InvoiceNbr
        {
            get { return invoiceNbr; }
            set { invoiceNbr = value; }
        }

        
        /// <summary>
        /// This method gets the value for the InvoiceNbr field for the WebPayment.
        /// </summary>
        /// <returns>(int)</returns>
        public int getInvoiceNbr() 
        {
		    return invoiceNbr;
	    }
        /// <summary>
        /// This method sets the value for the InvoiceNbr field for the WebPayment.
        /// </summary>
        /// <param name="value">(int)</param>
        public void setInvoiceNbr(int value) 
        {
		    invoiceNbr = value;
	    }

        public DateTime LastUpdTs
        {
            get { return lastUpdTs; }
            set { lastUpdTs = value; }
        }

        
        /// <summary>
        /// This method returns the value of the LastUpdTs field for the WebPayment.
        /// </summary>
        /// <returns>(DateTime)</returns>
        public DateTime getLastUpdTs() 
        {
		    return lastUpdTs;
	    }

        /// <summary>
        /// This method sets the value for the LastUpdTs field for the WebPayment.
        /// </summary>
        /// <param name="value">(DateTime)</param>
        public void setLastUpdTs(DateTime value) 
        {
		    lastUpdTs = value;
	    }

        public string LastUpdUserid
        {
            get { return lastUpdUserid; }
            set { lastUpdUserid = value; }
        }

        
        /// <summary>
        /// This method gets the value for the LastUpdUserid field for the WebPayment.
        /// </summary>
        /// <returns>(string)</returns>
        public string getLastUpdUserid() 
        {
		    return lastUpdUserid;
	    }

        
        /// <summary>
        /// This method sets the value for the LastUpdUserid field for the WebPayment.
        /// </summary>
        /// <param name="value">(string)</param>
        public void setLastUpdUserid(string value) 
        {
		    lastUpdUserid = value;
	    }

        public DateTime OpcSendTs
        {
            get { return opcSendTs; }
            set { opcSendTs = value; }
        }

        
        /// <summary>
        /// This method gets the value for the OpcSendTs for the WebPayment.
        /// </summary>
        /// <returns>(DateTime)</returns>
        public DateTime getOpcSendTs() 
        {
		    return opcSendTs;
	    }

        
        /// <summary>
        /// This method sets the value for the OpcSendTs field for the WebPayment.
        /// </summary>
        /// <param name="value">(DateTime)</param>
        public void setOpcSendTs(DateTime value) 
        {
		    opcSendTs = value;
	    }

        public int PayRefNbr
        {
            get { return payRefNbr; }
            set { payRefNbr = value; }
        }

        
        /// <summary>
        /// This method gets the value for the PayRefNbr field for the WebPayment.
        /// </summary>
        /// <returns>(int)</returns>
        public int getPayRefNbr() 
        {
		    return payRefNbr;
	    }
        /// <summary>
        /// This method sets the value for the PayRefNbr field for he WebPayment.
        /// </summary>
        /// <param name="value">(int)</param>
        public void setPayRefNbr(int value) 
        {
		    payRefNbr = value;
	    }

        public DateTime PaymentDt
        {
            get { return paymentDt; }
            set { paymentDt = value; }
        }

        
        /// <summary>
        /// This method gets the value of PaymentDt field for the WebPayment.
        /// </summary>
        /// <returns>(DateTime)</returns>
        public DateTime getPaymentDt() 
        {
		    return paymentDt;
	    }

        /// <summary>
        /// This method sets the value for the PaymentDt field for the WebPayment.
        /// </summary>
        /// <param name="value">(DateTime)</param>
        public void setPaymentDt(DateTime value) 
        {
		    paymentDt = value;
	    }

        public decimal PaymentM
        {
            get { return paymentM; }
            set { paymentM = value; }
        }

        
        /// <summary>
        /// This method gets the value of PaymentM field for the WebPayment.
        /// </summary>
        /// <returns>(decimal)</returns>
        public decimal getPaymentM() 
        {
		    return paymentM;
	    }

        /// <summary>
        /// This method sets the value for the PaymentM field for the WebPayment.
        /// </summary>
        /// <param name="value">(decimal)</param>
        public void setPaymentM(decimal value) 
        {
		    paymentM = value;
	    }

        public string PaymentTypeInd
        {
            get { return paymentTypeInd; }
            set { paymentTypeInd = value; }
        }

        
        /// <summary>
        /// This method gets the value for the PaymentTypeInd field for the WebPayment.
        /// </summary>
        /// <returns>(string)</returns>
        public string getPaymentTypeInd() 
        {
		    return paymentTypeInd;
	    }

        
        /// <summary>
        /// This method sets the value forthe PaymentTypeInd field for the WebPayment.
        /// </summary>
        /// <param name="value">(string)</param>
        public void setPaymentTypeInd(string value) 
        {
		    paymentTypeInd = value;
	    }

        public string PaymentUserid
        {
            get { return paymentUserid; }
            set { paymentUserid = value; }
        }

        
        /// <summary>
        /// This method gets the value of PaymentUserid field for the WebPayment.
        /// </summary>
        /// <returns>(string)</returns>
        public string getPaymentUserid() 
        {
		    return paymentUserid;
	    }

        
        /// <summary>
        /// This method sets the value for PaymentUserid field for the WebPayment.
        /// </summary>
        /// <param name="value">(string)</param>
        public void setPaymentUserid(string value) 
        {
		    paymentUserid = value;
	    }

        public string StatusInd
        {
            get { return statusInd; }
            set { statusInd = value; }
        }

        
        /// <summary>
        /// This method gets the value for the StatusInd field for the WebPayment.
        /// </summary>
        /// <returns>(string)</returns>
        public string getStatusInd() 
        {
		    return statusInd;
	    }

        
        /// <summary>
        /// This method sets the value for the StatusInd field for the WebPayment.
        /// </summary>
        /// <param name="value">(string)</param>
        public void setStatusInd(string value) 
        {
		    statusInd = value;
	    }

        public string UniqueId
        {
            get { return uniqueId; }
            set { uniqueId = value; }
        }

        
        /// <summary>
        /// This method gets the value for the UniqueId field for the WebPayment.
        /// </summary>
        /// <returns>(string)</returns>
        public string getUniqueId() 
        {
		    return uniqueId;
	    }

        /// <summary>
        /// This method sets the value for the UniqueId field for the WebPayment.
        /// </summary>
        /// <param name="value">(string)</param>
        public void setUniqueId(string value) 
        {
		    uniqueId = value;
	    }


        
        /// <summary>
        /// This method changes the object to a string.
        /// </summary>
        /// <returns>(string)</returns>
        public string getString() 
        {
		    // Writes 14 fields in a fixed order, encrypting each one separately and putting "##"
		    // after each, the last included. setObject reads the same positions back, so any
		    // change to this list must be made there too, in the same order.
		    string buffer="";

		    DtoEncryptDecrypt endecrypt = new DtoEncryptDecrypt();

		    try{
			    // Numbers are always written, so an unset number is written as "0" and not as
			    // empty text. FinancialTrans and PayAuthorization are not written, so they do not
			    // come back through setObject.
			    buffer += endecrypt.stringEncryption(Convert.ToString(getCan())) +"##";
			    // A null string is written as empty text, and a non-null string is trimmed first.
			    // A null value therefore does not come back as null.
			    buffer += endecrypt.stringEncryption(getConfirmationNbr() == null ? "" :getConfirmationNbr().Trim()) +"##";
			    buffer += endecrypt.stringEncryption(Convert.ToString(getInvoiceNbr())) +"##";
			    // An unset date (DateTime.MinValue) is written as empty text. Any other date uses
			    // ToString() in the current culture's format, so the text depends on the culture
			    // in effect when it is written.
			    buffer += endecrypt.stringEncryption((getLastUpdTs() == System.DateTime.MinValue ? "" : getLastUpdTs().ToString())) +"##";
			    buffer += endecrypt.stringEncryption(getLastUpdUserid() == null ? "" :getLastUpdUserid().Trim()) +"##";
			    buffer += endecrypt.stringEncryption((getOpcSendTs() == System.DateTime.MinValue ? "" : getOpcSendTs().ToString())) +"##";
			    buffer += endecrypt.stringEncryption(Convert.ToString(getPayRefNbr())) +"##";
			    buffer += endecrypt.stringEncryption((getPaymentDt() == System.DateTime.MinValue ? "" : getPaymentDt().ToString()))+"##";
			    // Convert.ToString on a decimal also follows the current culture, for example in
			    // its decimal separator.
			    buffer += endecrypt.stringEncryption(Convert.ToString(getPaymentM())) +"##";
			    buffer += endecrypt.stringEncryption(getPaymentTypeInd() == null ? "" :getPaymentTypeInd().Trim()) +"##";
			    buffer += endecrypt.stringEncryption(getPaymentUserid() == null ? "" :getPaymentUserid().Trim()) +"##";
			    buffer += endecrypt.stringEncryption(getStatusInd() == null ? "" :getStatusInd().Trim()) +"##";
			    buffer += endecrypt.stringEncryption(getUniqueId() == null ? "" :getUniqueId().Trim()) +"##";
			    buffer += endecrypt.stringEncryption(WorkStationId == null ? "" :WorkStationId.Trim())+"##";
		    }
		    catch(Exception e){
                throw e;
		    }

		    return buffer;

	    }
        
        /// <summary>
        /// Set the values for the fields in this object based on the string passed as an argument to this method.
        /// </summary>
        /// <param name="tempString"></param>
        public void setObject(string tempString) 
        {
		    // 15 is passed to stringDecryption, but only indexes 0 to 13 are read below.
		    int noOfArgs = 15;
		    string [] arguments = new string[noOfArgs];

		    DtoEncryptDecrypt endecrypt = new DtoEncryptDecrypt();

		    try{

			    int i = 0;

			    arguments = endecrypt.stringDecryption(tempString,noOfArgs);	
			
			    // The reads must follow the exact order used by getString. Convert.ToInt32 and
			    // Convert.ToDecimal throw FormatException on empty or non-numeric text and return
			    // 0 for null.
			    setCan(Convert.ToInt32(arguments[i++]));
			    setConfirmationNbr(arguments[i++]);
			    setInvoiceNbr(Convert.ToInt32(arguments[i++]));
                // Date text is handed to StringUtil.ConvertToDateTime, and an unset date was
                // written as empty text.
                setLastUpdTs(StringUtil.ConvertToDateTime(arguments[i++]));
			    setLastUpdUserid(arguments[i++]);
                setOpcSendTs(StringUtil.ConvertToDateTime(arguments[i++]));
			    setPayRefNbr(Convert.ToInt32(arguments[i++]));
                setPaymentDt(StringUtil.ConvertToDateTime(arguments[i++]));
			    setPaymentM(Convert.ToDecimal(arguments[i++]));
			    // String fields get the decrypted text as it comes back. Values that were null
			    // when written were written as empty text.
			    setPaymentTypeInd(arguments[i++]);
			    setPaymentUserid(arguments[i++]);
			    setStatusInd(arguments[i++]);
			    setUniqueId(arguments[i++]);
			    // The last position written by getString is WorkStationId.
			    WorkStationId =arguments[i++];
		
		    }
		    catch(Exception e){
                throw e;
		    }

	    }

    }
}
