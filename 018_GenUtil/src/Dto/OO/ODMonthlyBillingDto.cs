/*
 * Holds one monthly billing invoice line and converts it to and from an encoded string. Each field
 * has a C# property and a get/set method pair over the same backing field. getString reads through
 * the get methods and setObject writes through the set methods, so both access styles see the same
 * values. getString encrypts eleven values in a fixed order, each followed by "##", and setObject
 * decrypts eleven pieces and assigns them by fixed index, so the order must match in both. Both
 * methods log their start and end at debug level, and log then rethrow any exception.
 */
using System;
using GenUtil.Util;

namespace GenUtil.Dto.OO
{
    public class ODMonthlyBillingDto
    {
        private int accountNbr;
        private int invoiceCCYY;
        private int invoiceMM;
        private int seqNbr;
        private string permitNbr;
        private DateTime permitIssueDt;
        private int invoiceNbr;
        private DateTime invoiceDt;
        private double invAmtDue;
        private DateTime lastUpdTs;
        private string lastUpdUserId;

        /// <summary>
        /// A logger keyed to this class's type, used only by getString and setObject.
        /// </summary>
        private AppLogger logger = new AppLogger(typeof(ODMonthlyBillingDto));

        public int AccountNbr { get { return this.accountNbr; } set { this.accountNbr = value; } }
        public int getAccountNbr() { return this.accountNbr; }
        public void setAccountNbr(int value) { this.accountNbr = value; }

        /// <summary>
        /// The property and its methods are spelled InvoicCCYY while the field is invoiceCCYY;
        /// callers must use the property spelling.
        /// </summary>
        public int InvoicCCYY { get { return this.invoiceCCYY; } set { this.invoiceCCYY = value; } }
        public int getInvoicCCYY() { return this.invoiceCCYY; }
        public void setInvoicCCYY(int value) { this.invoiceCCYY = value; }

        public int InvoicMM { get { return this.invoiceMM; } set { this.invoiceMM = value; } }
        public int getInvoicMM() { return this.invoiceMM; }
        public void setInvoicMM(int value) { this.invoiceMM = value; }

        public int SeqNbr { get { return this.seqNbr; } set { this.seqNbr = value; } }
        public int getSeqNbr() { return this.seqNbr; }
        public void setSeqNbr(int value) { this.seqNbr = value; }

        public string PermitNbr { get { return this.permitNbr; } set { this.permitNbr = value; } }
        public string getPermitNbr() { return this.permitNbr; }
        public void setPermitNbr(string value) { this.permitNbr = value; }

        public DateTime PermitIssueDt { get { return this.permitIssueDt; } set { this.permitIssueDt = value; } }
        public DateTime getPermitIssueDt() { return this.permitIssueDt; }
        public void setPermitIssueDt(DateTime value) { this.permitIssueDt = value; }

        public int InvoiceNbr { get { return this.invoiceNbr; } set { this.invoiceNbr = value; } }
        public int getInvoiceNbr() { return this.invoiceNbr; }
        public void setInvoiceNbr(int value) { this.invoiceNbr = value; }

        public DateTime InvoiceDt { get { return this.invoiceDt; } set { this.invoiceDt = value; } }
        public DateTime getInvoiceDt() { return this.invoiceDt; }
        public void setInvoiceDt(DateTime value) { this.invoiceDt = value; }

        /// <summary>
        /// Stored as double, which is binary floating point, so a value such as 0.1 is held only
        /// approximately.
        /// </summary>
        public double InvAmtDue { get { return this.invAmtDue; } set { this.invAmtDue = value; } }
        public double getInvAmtDue() { return this.invAmtDue; }
        public void setInvAmtDue(double value) { this.invAmtDue = value; }

        public DateTime LastUpdTs { get { return this.lastUpdTs; } set { this.lastUpdTs = value; } }
        public DateTime getLastUpdTs() { return this.lastUpdTs; }
        public void setLastUpdTs(DateTime value) { this.lastUpdTs = value; }

        public string LastUpdUserId { get { return this.lastUpdUserId; } set { this.lastUpdUserId = value; } }
        public string getLastUpdUserId() { return this.lastUpdUserId; }
        public void setLastUpdUserId(string value) { this.lastUpdUserId = value; }

        public string getString()
        {
            string tempString = "";
            DtoEncryptDecrypt encryption = new DtoEncryptDecrypt();
            logger.debug("start - ODMonthlyBillingDto.getString()");
            try
            {
                tempString = tempString + encryption.stringEncryption(Convert.ToString(getAccountNbr())) + "##";
                tempString = tempString + encryption.stringEncryption(Convert.ToString(getInvoicCCYY())) + "##";
                tempString = tempString + encryption.stringEncryption(Convert.ToString(getInvoicMM())) + "##";
                tempString = tempString + encryption.stringEncryption(Convert.ToString(getSeqNbr())) + "##";
                // Unlike LastUpdUserId below, PermitNbr has no null check. Convert.ToString of a
                // string returns that same reference, so a null PermitNbr is passed on as null.
                // Strings here are also not trimmed.
                tempString = tempString + encryption.stringEncryption(Convert.ToString(getPermitNbr())) + "##";
                // The issue and invoice dates go through StringUtil.DateToString, while LastUpdTs
                // below uses DateTimeToString. setObject parses all three with Convert.ToDateTime.
                tempString = tempString + encryption.stringEncryption(getPermitIssueDt() == DateTime.MinValue ? "" : StringUtil.DateToString(getPermitIssueDt())) + "##";
                tempString = tempString + encryption.stringEncryption(Convert.ToString(getInvoiceNbr())) + "##";
                tempString = tempString + encryption.stringEncryption(getInvoiceDt() == DateTime.MinValue ? "" : StringUtil.DateToString(getInvoiceDt())) + "##";
                tempString = tempString + encryption.stringEncryption(Convert.ToString(getInvAmtDue())) + "##";
                tempString = tempString + encryption.stringEncryption(getLastUpdTs() == DateTime.MinValue ? "" : StringUtil.DateTimeToString(getLastUpdTs())) + "##";
                tempString = tempString + encryption.stringEncryption(getLastUpdUserId() == null ? "" : Convert.ToString(getLastUpdUserId())) + "##";
            }
            catch (Exception e)
            {
                // Logs the innermost exception's text at fatal level before rethrowing it to the
                // caller.
                logger.fatal("Exception - ODMonthlyBillingDto.getString() : " + e.GetBaseException()?.ToString(), e);
                throw e;
            }
            logger.debug("end - ODMonthlyBillingDto.getString()");
            return tempString;
        }


        /// <summary>
        /// Fixed indexes 0 to 10 match the order getString writes. The array allocated first is
        /// replaced by the one stringDecryption returns.
        /// </summary>
        public void setObject(string encryptString)
        {
            int noOfFields = 11;  // NOTE - Need to change it if the number of fields are changed in the DB Table
            string[] strArr = new String[noOfFields];
            DtoEncryptDecrypt encryption = new DtoEncryptDecrypt();
            logger.debug("start - ODMonthlyBillingDto.setObject()");
            try
            {
                strArr = encryption.stringDecryption(encryptString, noOfFields);

                // Convert.ToInt32 throws FormatException on an empty piece, so this numeric field
                // must always be present in the encoded string.
                setAccountNbr(Convert.ToInt32(strArr[0]));
                setInvoicCCYY(Convert.ToInt32(strArr[1]));
                setInvoicMM(Convert.ToInt32(strArr[2]));
                setSeqNbr(Convert.ToInt32(strArr[3]));
                setPermitNbr(strArr[4]);
                // An empty piece maps back to DateTime.MinValue, mirroring getString, which writes
                // MinValue as empty text, so an unset date survives a round trip. Other text is
                // parsed by Convert.ToDateTime using the current culture.
                setPermitIssueDt(strArr[5].Equals("") ? DateTime.MinValue : Convert.ToDateTime(strArr[5]));
                setInvoiceNbr(Convert.ToInt32(strArr[6]));
                setInvoiceDt(strArr[7].Equals("") ? DateTime.MinValue : Convert.ToDateTime(strArr[7]));
                // Reads the amount back with the current culture, matching the Convert.ToString
                // call in getString.
                setInvAmtDue(Convert.ToDouble(strArr[8]));
                setLastUpdTs(strArr[9].Equals("") ? DateTime.MinValue : Convert.ToDateTime(strArr[9]));
                setLastUpdUserId(strArr[10]);
            }
            catch (Exception e)
            {
                logger.fatal("Exception - ODMonthlyBillingDto.setObject() : " + e.GetBaseException()?.ToString(), e);
                throw e;
            }
            logger.debug("end - ODMonthlyBillingDto.setObject()");
        }
    }
}
