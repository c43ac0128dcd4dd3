/*
 * Holds one payment-collection record — payment and invoice ids, paid and escrow amounts, status,
 * comment and audit values — and turns it into one text and back. Each value has a property, and
 * most also have a get/set method pair over the same field. getString sends 14 values, in a fixed
 * order, through DtoEncryptDecrypt.stringEncryption, with "##" after each. setObject calls
 * stringDecryption with a count of 15 and reads positions 0 to 13 in that same order. Only the
 * Serializable attribute is applied, so no member is marked for data-contract serialization.
 */
using System;
namespace Utility.Standard.Dto.Enterprise
{
    [Serializable]
    public class EntPayCollectionDto
    {
        private int paymentId;

        private decimal actualPaidM;

        /// <summary>
        /// A whole number, even though actualPaidM beside it is a decimal. setObject reads it with
        /// Convert.ToInt32, so text such as "10.50" at position 6 throws FormatException.
        /// </summary>
        private int escrowM;

        private int escrowUid;

        private int invoiceNo;

        private int financialTrans;

        private int srvcTransId;

        private string status;

        private string enterprisePayment;

        private string mcsComment;

        private DateTime lastUpdTs;

        private string lastUpdUserId;

        private string officeId;

        private string workStationId;

        /**
         * @return the paymentId
         */

        public int getPaymentId()
        {
            return paymentId;
        }

        /**
         * @param paymentId the paymentId to set
         */

        public void setPaymentId(int value)
        {
            paymentId = value;
        }
        /// <summary>
        /// Shares paymentId with getPaymentId/setPaymentId, which getString and setObject use.
        /// </summary>
        public int PaymentId
        {
            get { return paymentId; }
            set { paymentId = value; }
        }

        public decimal ActualPaidM
        {
            get { return actualPaidM; }
            set { actualPaidM = value; }
        }

        /**
         * @return the actualPaidM
         */

        public decimal getActualPaidM()
        {
            return actualPaidM;
        }

        /**
         * @param actualPaidM the actualPaidM to set
         */

        public void setActualPaidM(decimal value)
        {
            actualPaidM = value;
        }

        public int EscrowM
        {
            get { return escrowM; }
            set { escrowM = value; }
        }

        /**
         * @return the escrowM
         */

        public int getEscrowM()
        {
            return escrowM;
        }

        /**
         * @param escrowM the escrowM to set
         */

        public void setEscrowM(int value)
        {
            escrowM = value;
        }

        public int EscrowUid
        {
            get { return escrowUid; }
            set { escrowUid = value; }
        }

        /**
         * @return the escrowUid
         */

        public int getEscrowUid()
        {
            return escrowUid;
        }

        /**
         * @param escrowUid the escrowUid to set
         */
        public void setEscrowUid(int value)
        {
            escrowUid = value;
        }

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

        public int FinancialTrans
        {
            get { return financialTrans; }
            set { financialTrans = value; }
        }

        /**
         * @return the financialTrans
         */

        public int getFinancialTrans()
        {
            return financialTrans;
        }

        /**
         * @param financialTrans the financialTrans to set
         */
        public void setFinancialTrans(int value)
        {
            this.financialTrans = value;
        }

        public int SrvcTransId
        {
            get { return srvcTransId; }
            set { srvcTransId = value; }
        }

        /**
         * @return the srvcTransId
         */

        public int getSrvcTransId()
        {
            return srvcTransId;
        }

        /**
         * @param srvcTransId the srvcTransId to set
         */

        public void setSrvcTransId(int value)
        {
            srvcTransId = value;
        }

        public string Status
        {
            get { return status; }
            set { status = value; }
        }

        /**
         * @return the status
         */
        public string getStatus()
        {
            return status;
        }

        /**
         * @param status the status to set
         */
        public void setStatus(string value)
        {
            status = value;
        }

        public string EnterprisePayment
        {
            get { return this.enterprisePayment; }
            set { this.enterprisePayment = value; }
        }

        /**
         * @return the enterprisePayment
         */

        public string getEnterprisePayment()
        {
            return enterprisePayment;
        }

        /**
         * @param enterprisePayment the enterprisePayment to set
         */
        public void setEnterprisePayment(string value)
        {
            enterprisePayment = value;
        }

        public string McsComment
        {
            get { return mcsComment; }
            set { mcsComment = value; }
        }

        /**
         * @return the mcsComment
         */

        public string getMcsComment()
        {
            return mcsComment;
        }

        /**
         * @param mcsComment the mcsComment to set
         */

        public void setMcsComment(string value)
        {
            mcsComment = value;
        }

        public DateTime LastUpdTs
        {
            get { return lastUpdTs; }
            set { lastUpdTs = value;  }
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
            this.lastUpdTs = value;
        }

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
            return this.lastUpdUserId;
        }

        /**
         * @param lastUpdUserId the lastUpdUserId to set
         */
        public void setLastUpdUserId(string value)
        {
            lastUpdUserId = value;
        }

        /// <summary>
        /// OfficeId and WorkStationId exist only as properties, with no get/set method pair.
        /// getString and setObject reach them directly.
        /// </summary>
        public string OfficeId
        {
            get { return officeId; }
            set { officeId = value; }
        }

        public string WorkStationId
        {
            get { return workStationId; }
            set { workStationId = value; }
        }

        #region getString
        /**
        * Return the attribute value seperated by ##.
        * @return
        */
        public string getString()
        {
            // Appends each encrypted value and a "##" in turn, so the result ends with "##". The
            // order below defines the positions that setObject reads.
            string accString = "";
            var ent = new Util.DtoEncryptDecrypt();

            try
            {
                // The integer is made into text by ToString, then passed through Convert.ToString,
                // which returns the same text. For example, payment id 42 is sent as "42".
                accString = ent.stringEncryption(System.Convert.ToString(getPaymentId().ToString())) + "##";
                accString = accString + ent.stringEncryption(System.Convert.ToString(getInvoiceNo().ToString())) + "##";
                accString = accString + ent.stringEncryption(System.Convert.ToString(getFinancialTrans().ToString())) + "##";
                accString = accString + ent.stringEncryption(System.Convert.ToString(getSrvcTransId().ToString())) + "##";
                // Status, enterprise payment and comment are sent without a null check or Trim.
                // setObject stores them back exactly as decrypted.
                accString = accString + ent.stringEncryption(System.Convert.ToString(getStatus())) + "##";
                // Decimal and integer amounts are formatted under the current culture. The reading
                // side, Convert.ToDecimal and Convert.ToInt32, also uses the current culture, so
                // both ends need matching settings.
                accString = accString + ent.stringEncryption(System.Convert.ToString(getActualPaidM())) + "##";
                accString = accString + ent.stringEncryption(System.Convert.ToString(getEscrowM())) + "##";
                accString = accString + ent.stringEncryption(System.Convert.ToString(getEscrowUid())) + "##";
                accString = accString + ent.stringEncryption(System.Convert.ToString(getEnterprisePayment())) + "##";
                accString = accString + ent.stringEncryption(System.Convert.ToString(getMcsComment())) + "##";
                // An unset date (DateTime.MinValue) is written as "" and restored to MinValue.
                // Other dates are written with Convert.ToString under the current culture and read
                // back through StringUtil.ConvertToDateTime.
                accString = accString + ent.stringEncryption((getLastUpdTs() == DateTime.MinValue) ? "" : System.Convert.ToString(getLastUpdTs())) + "##";
                accString = accString + ent.stringEncryption((getLastUpdUserId() == null) ? "" : getLastUpdUserId()) + "##";
                // A null office id becomes "" and a padded one is trimmed. setObject stores the
                // text as is, so a null office returns as "".
                accString = accString + ent.stringEncryption(OfficeId == null ? "" : OfficeId.Trim()) + "##";
                accString = accString + ent.stringEncryption(System.Convert.ToString(WorkStationId)) + "##";
            }
            catch (Exception e)
            {
                // The exception goes back to the caller, and no partial text is returned.
                throw e;
            }
            return accString;
        }
        #endregion
        #region setObject


        /**
        * Set the attribute value from accString.
        * @param accString
        */
        public void setObject(string accString)
        {
            // This count is handed to stringDecryption. The reads below use indices 0 through 13.
            int array_size = 15;
            string[] stringBuff = new string[array_size];
            var ent = new Utility.Standard.Util.DtoEncryptDecrypt();

            try
            {
                // The returned array replaces the one allocated above.
                stringBuff = ent.stringDecryption(accString, array_size);
                // Int32.Parse throws on empty or non-numeric text at positions 0 to 3. Values are
                // assigned in order, so a failure leaves earlier fields already changed.
                setPaymentId(Int32.Parse(stringBuff[0]));
                setInvoiceNo(Int32.Parse(stringBuff[1]));
                setFinancialTrans(Int32.Parse(stringBuff[2]));
                setSrvcTransId(Int32.Parse(stringBuff[3]));
                setStatus((stringBuff[4]));
                setActualPaidM(Convert.ToDecimal(stringBuff[5]));
                // Convert.ToInt32 and Convert.ToDecimal return 0 for a null element, while
                // Int32.Parse above throws ArgumentNullException on null.
                setEscrowM(Convert.ToInt32(stringBuff[6]));
                setEscrowUid(Convert.ToInt32(stringBuff[7]));
                setEnterprisePayment((stringBuff[8]));
                setMcsComment((stringBuff[9]));
                setLastUpdTs((stringBuff[10].Equals("")) ? DateTime.MinValue : Utility.Standard.Util.StringUtil.ConvertToDateTime(stringBuff[10]));
                // Empty text becomes null for the user id, which mirrors getString writing a null
                // user id as "".
                setLastUpdUserId((stringBuff[11].Equals("")) ? null : stringBuff[11]);
                // Stored without converting "" back to null.
                OfficeId = stringBuff[12];
                WorkStationId = stringBuff[13];
            }
            catch (Exception e)
            {
                throw e;
            }

        }
        #endregion


    }
}
