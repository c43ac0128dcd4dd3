/*
 * Holds one payment record's seven values and converts them to one text and back. getString passes
 * each value, in a fixed order, through DtoEncryptDecrypt.stringEncryption and ends each piece
 * with "##". setObject hands such a text and the count 7 to stringDecryption and sets the fields
 * by position. Both methods must keep the same field order, and empty text stands for an unset
 * timestamp or user id.
 */
using System;

using GenUtil.Util;

namespace GenUtil.Dto.OO
{
    ///<summary>
    ///DTO Class for Enterprise.PAYMENT
    ///</summary>
    [Serializable()]
    public class EntPaymentDto
    {

    #region Private Data Members

            /// <summary>
            /// Each field backs both a property and a get/set method pair, so the two access styles
            /// read and write the same value and can be mixed on one instance.
            /// </summary>
            private int paymentId;
            private int invoiceNo;
            private int financialTrans;
            private int srvcTransId;
            private string status;
            private DateTime lastUpdTs;
            private string lastUpdUserId;
    #endregion

    #region Public Properties

            public int PaymentId
            {
                get { return this.paymentId; }
                set { this.paymentId = value; }
            }
            public int getPaymentId()
            {
                return this.paymentId;
            }
            public void setPaymentId(int value)
            {
                this.paymentId =  value;
            }
            public int InvoiceNo
            {
                get { return this.invoiceNo; }
                set { this.invoiceNo = value; }
            }
            public int getInvoiceNo()
            {
                return this.invoiceNo;
            }
            public void setInvoiceNo(int value)
            {
                this.invoiceNo =  value;
            }
            public int FinancialTrans
            {
                get { return this.financialTrans; }
                set { this.financialTrans = value; }
            }
            public int getFinancialTrans()
            {
                return this.financialTrans;
            }
            public void setFinancialTrans(int value)
            {
                this.financialTrans =  value;
            }
            public int SrvcTransId
            {
                get { return this.srvcTransId; }
                set { this.srvcTransId = value; }
            }
            public int getSrvcTransId()
            {
                return this.srvcTransId;
            }
            public void setSrvcTransId(int value)
            {
                this.srvcTransId =  value;
            }
            public string Status
            {
                get { return this.status; }
                set { this.status = value; }
            }
            public string getStatus()
            {
                return this.status;
            }
            public void setStatus(string value)
            {
                this.status =  value;
            }
            public DateTime LastUpdTs
            {
                get { return this.lastUpdTs; }
                set { this.lastUpdTs = value; }
            }
            public DateTime getLastUpdTs()
            {
                return this.lastUpdTs;
            }
            public void setLastUpdTs(DateTime value)
            {
                this.lastUpdTs =  value;
            }
            public string LastUpdUserId
            {
                get { return this.lastUpdUserId; }
                set { this.lastUpdUserId = value; }
            }
            public string getLastUpdUserId()
            {
                return this.lastUpdUserId;
            }
            public void setLastUpdUserId(string value)
            {
                this.lastUpdUserId =  value;
            }
    #endregion

    #region Util

            /// <summary>
            /// Builds the text piece by piece. Numbers are written with Convert.ToString, a
            /// timestamp equal to DateTime.MinValue becomes empty text, and a null user id becomes
            /// empty text, so setObject can map both back.
            /// </summary>
            public string getString()
            {
                String strDto = "";
                DtoEncryptDecrypt dtoEn_De = new DtoEncryptDecrypt();
                try
                {
                    strDto = dtoEn_De.stringEncryption(Convert.ToString(getPaymentId())) + "##";
                    strDto += dtoEn_De.stringEncryption(Convert.ToString(getInvoiceNo())) + "##";
                    strDto += dtoEn_De.stringEncryption(Convert.ToString(getFinancialTrans())) + "##";
                    strDto += dtoEn_De.stringEncryption(Convert.ToString(getSrvcTransId())) + "##";
                    strDto += dtoEn_De.stringEncryption(Convert.ToString(getStatus())) + "##";
                    // Example: an unset lastUpdTs (DateTime.MinValue) is encrypted as empty text;
                    // any other value goes through StringUtil.DateTimeToString first.
                    strDto += dtoEn_De.stringEncryption( getLastUpdTs()== DateTime.MinValue ? "" : StringUtil.DateTimeToString(getLastUpdTs())) + "##";
                    strDto += dtoEn_De.stringEncryption( getLastUpdUserId()  == null ? "" : getLastUpdUserId()) + "##";
                }
                catch (Exception exp)
                {
                    // Any failure during encryption goes on to the caller, so no partly built text
                    // is returned.
                    throw exp;
                }
                return strDto;
            }
            /// <summary>
            /// Sets all seven fields from a text built by getString; positions 0 to 6 follow the
            /// order in which getString writes them.
            /// </summary>
            public void setObject(string accString)
            {
                // Matches the seven pieces getString writes and is passed to stringDecryption as
                // the expected count.
                int len = 7;

                String[] aStrTableA = new String[len];
                DtoEncryptDecrypt dtoEn_De = new DtoEncryptDecrypt();
                try
                {
                    aStrTableA = dtoEn_De.stringDecryption(accString, len);
                    // int.Parse throws on null or non-numeric text. A broken piece then stops the
                    // method, and fields set before it keep their new values.
                    setPaymentId(int.Parse(aStrTableA[0]));
                    setInvoiceNo(int.Parse(aStrTableA[1]));
                    setFinancialTrans(int.Parse(aStrTableA[2]));
                    setSrvcTransId(int.Parse(aStrTableA[3]));
                    setStatus(aStrTableA[4]);
                    // Empty text restores DateTime.MinValue, mirroring how getString writes an
                    // unset timestamp, so the unset state round-trips.
                    setLastUpdTs(aStrTableA[5].Equals("") ? DateTime.MinValue : StringUtil.ConvertToDateTime(aStrTableA[5]));
                    // Empty text becomes null, matching how getString writes a null user id.
                    setLastUpdUserId(aStrTableA[6].Equals("") ? null : aStrTableA[6]);
                }
                catch (Exception exp)
                {
                    throw exp;
                }
            }
    #endregion
    }
}
