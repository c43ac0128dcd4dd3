/*
 * Carries one miscellaneous transaction record and converts it to and from an encrypted
 * "##"-delimited string. The record holds account, invoice, session and transaction numbers, audit
 * stamps, a receipt date and electronic delivery details. getString encrypts twelve values in a
 * fixed order, and setObject decrypts a string and assigns the pieces back by the same positions,
 * so the two lists must change together. The copy constructor duplicates every field.
 */
using Utility.Standard.Util;
using System;

namespace Utility.Standard.Dto.Enterprise
{
    public class McsMiscellaneousDto
    {
        private int accountNbr;
        private DateTime createTs;
        private string createUserid;
        private int invoiceNbr;
        private DateTime lastUpdTs;
        private string lastUpdUserid;
        private string officeId;
        private int sessionNbr;
        private DateTime receiptdate;
        private int transactionId;
        private string elecDelType;
        private string elecDelDetail;

        public McsMiscellaneousDto()
        {
        }
        /// <summary>
        /// Copies all twelve fields from another instance; a null argument throws
        /// NullReferenceException on the first read.
        /// </summary>
        public McsMiscellaneousDto(McsMiscellaneousDto mcsMiscellaneous)
        {
            accountNbr = mcsMiscellaneous.accountNbr;
            createTs = mcsMiscellaneous.createTs;
            createUserid = mcsMiscellaneous.createUserid;
            invoiceNbr = mcsMiscellaneous.invoiceNbr;
            lastUpdTs = mcsMiscellaneous.lastUpdTs;
            lastUpdUserid = mcsMiscellaneous.lastUpdUserid;
            officeId = mcsMiscellaneous.officeId;
            sessionNbr = mcsMiscellaneous.sessionNbr;
            transactionId = mcsMiscellaneous.transactionId;
            receiptdate = mcsMiscellaneous.receiptdate;
            elecDelType = mcsMiscellaneous.elecDelType;
            elecDelDetail = mcsMiscellaneous.elecDelDetail;
        }
        public int AccountNbr
        {
            get { return accountNbr; }
            set { accountNbr = value; }
        }

        public DateTime CreateTs
        {
            get { return createTs; }
            set { createTs = value; }
        }

        public string CreateUserid
        {
            get { return createUserid; }
            set { createUserid = value; }
        }

        public int InvoiceNbr
        {
            get { return invoiceNbr; }
            set { invoiceNbr = value; }
        }

        public DateTime LastUpdTs
        {
            get { return lastUpdTs; }
            set { lastUpdTs = value; }
        }

        public string LastUpdUserid
        {
            get { return lastUpdUserid; }
            set { lastUpdUserid = value; }
        }

        public string OfficeId
        {
            get { return officeId; }
            set { officeId = value; }
        }

        public int SessionNbr
        {
            get { return sessionNbr; }
            set { sessionNbr = value; }
        }

        public DateTime ReceiptDate
        {
            get { return receiptdate; }
            set { receiptdate = value; }
        }

        public int TransactionId
        {
            get { return transactionId; }
            set { transactionId = value; }

        }

        public string ElecDelType
        {

            get { return elecDelType; }
            set { elecDelType = value; }

        }
        public string ElecDelDetail
        {

            get { return elecDelDetail; }
            set { elecDelDetail = value; }

        }
        /// <summary>
        /// Encrypts each value on its own and follows it with "##". The order is AccountNbr,
        /// CreateTs, CreateUserid, InvoiceNbr, LastUpdTs, LastUpdUserid, OfficeId, SessionNbr,
        /// TransactionId, ReceiptDate, ElecDelType, ElecDelDetail. TransactionId comes before
        /// ReceiptDate here, even though ReceiptDate is declared first.
        /// </summary>
        public string getString()
        {

            string argval = "";
            DtoEncryptDecrypt dtoEncDec = new DtoEncryptDecrypt();

            try
            {
                argval = argval + dtoEncDec.stringEncryption(System.Convert.ToString(AccountNbr)) + "##";
                // The audit dates are formatted through StringUtil.DateTimeToString, and
                // DateTime.MinValue, the value of an unset date, is written as empty.
                argval = argval + dtoEncDec.stringEncryption((CreateTs == DateTime.MinValue) ? "" : StringUtil.DateTimeToString(CreateTs)) + "##";
                argval = argval + dtoEncDec.stringEncryption((CreateUserid == null) ? "" : CreateUserid.Trim()) + "##";
                argval = argval + dtoEncDec.stringEncryption(System.Convert.ToString(InvoiceNbr)) + "##";
                argval = argval + dtoEncDec.stringEncryption((LastUpdTs == DateTime.MinValue) ? "" : StringUtil.DateTimeToString(LastUpdTs)) + "##";
                argval = argval + dtoEncDec.stringEncryption((LastUpdUserid == null) ? "" : LastUpdUserid.Trim()) + "##";
                argval = argval + dtoEncDec.stringEncryption((OfficeId == null) ? "" : OfficeId.Trim()) + "##";
                argval = argval + dtoEncDec.stringEncryption(System.Convert.ToString(SessionNbr)) + "##";
                argval = argval + dtoEncDec.stringEncryption(System.Convert.ToString(TransactionId)) + "##";
                // ReceiptDate has no MinValue check and is formatted by Convert.ToString in the
                // current culture. An unset receipt date is therefore written as the text of
                // DateTime.MinValue rather than as empty, and setObject must parse that text back.
                argval = argval + dtoEncDec.stringEncryption(System.Convert.ToString(ReceiptDate)) + "##";
                // The delivery fields are read straight from their backing fields through
                // Convert.ToString, with no trimming and no mapping of null to empty.
                argval = argval + dtoEncDec.stringEncryption(System.Convert.ToString(elecDelType)) + "##";
                argval = argval + dtoEncDec.stringEncryption(System.Convert.ToString(elecDelDetail)) + "##";
            }
            catch (Exception errorException)
            {
                throw errorException;
            }
            return argval;
        }

        /// <summary>
        /// Rebuilds this instance from a getString result. Numeric slots use Convert.ToInt32, which
        /// throws FormatException on text such as "" or "12a". A failure leaves earlier properties
        /// already replaced and later ones unchanged. For example, a segment at index 3 that
        /// decrypts to "5001" sets InvoiceNbr to 5001.
        /// </summary>
        public void setObject(string tempString)
        {
            // Passed to stringDecryption as the expected count; the code below reads indexes 0 to
            // 11.
            int noOfFields = 12;
            string[] tempStringArr = new string[noOfFields];
            DtoEncryptDecrypt dtoEncDec = new DtoEncryptDecrypt();

            try
            {

                int loopcnt = 0;
                tempStringArr = dtoEncDec.stringDecryption(tempString, noOfFields);

                this.AccountNbr = System.Convert.ToInt32(tempStringArr[loopcnt++]);
                this.CreateTs = StringUtil.ConvertToDateTime(tempStringArr[loopcnt++]);
                this.CreateUserid = tempStringArr[loopcnt++];
                this.InvoiceNbr = System.Convert.ToInt32(tempStringArr[loopcnt++]);
                this.LastUpdTs = StringUtil.ConvertToDateTime(tempStringArr[loopcnt++]);
                this.LastUpdUserid = tempStringArr[loopcnt++];
                this.OfficeId = tempStringArr[loopcnt++];
                this.SessionNbr = System.Convert.ToInt32(tempStringArr[loopcnt++]);
                this.TransactionId = System.Convert.ToInt32(tempStringArr[loopcnt++]);
                this.ReceiptDate = StringUtil.ConvertToDateTime(tempStringArr[loopcnt++]);
                this.ElecDelType = tempStringArr[loopcnt++];
                this.ElecDelDetail = tempStringArr[loopcnt++];

            }
            catch (Exception errorException)
            {
                // The exception goes back to the caller with its type unchanged; nothing is logged
                // or undone.
                throw errorException;
            }
        }




    }
}
