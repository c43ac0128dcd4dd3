/*
 * Holds one cart payment record — ids, cart date and amount, status, invoice number, payment data
 * and audit values — and turns 13 of its values into one text and back. Both conversions log their
 * start and end through AppLogger. getString passes each value through
 * DtoEncryptDecrypt.stringEncryption followed by "##". setObject hands the text and a count of 16
 * to stringDecryption and reads positions 0 to 12 in the same order. CURRENCYTYPE, FUNDTYPE and
 * OfficeId exist only as properties and are not carried in the text.
 */
using System;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.Enterprise
{
    public class EntPayDto
    {

        /// <summary>
        /// Each instance creates its own logger for this type. getString and setObject are the only
        /// members that use it.
        /// </summary>
        private AppLogger logger = new AppLogger(typeof(EntPayDto));

        private int uid1;

        private int cartId;

        private DateTime cartDate;

        private int can;

        private string status;

        private int invoiceNbr;

        private DateTime createUserTs;

        private string createUserId;

        private decimal cartAmt;

        private string paymentData;

        private int uidDependencies;

        private DateTime lastUpdTs;

        private string lastUpdUserId;

        private string cURRENCYTYPE;

        private string fUNDTYPE;

        private string officeId;

        /// <summary>
        /// Uid1 and the getUid1/setUid1 pair share one field. getString and setObject use the
        /// methods.
        /// </summary>
        public int Uid1
        {
            get { return uid1; }
            set { uid1 = value; }
        }
        /**
        * @return the uid
        */
        public int getUid1() { return uid1; }

        /**
         * @param uid the uid to set
         */

        public void setUid1(int value) { uid1 = value; }
        public int CartId
        {
            get { return cartId; }
            set { cartId = value; }
        }
        /**
                * @return the cartId
                */
        public int getCartId()
        {
            return cartId;
        }
        /**
         * @param cartId the cartId to set
         */

        public void setCartId(int value)
        {
            cartId = value;
        }
        public DateTime CartDate
        {
            get { return cartDate; }
            set { cartDate = value; }
        }
        /**
         * @return the cartDate
         */

        public DateTime getCartDate() { return cartDate; }

        /**
         * @param cartDate the cartDate to set
         */

        public void setCartDate(DateTime value) { cartDate = value; }

        public int Can
        {
            get { return can; }
            set { can = value; }
        }
        /**
        * @return the can
        */

        public int getCan() { return can; }

        /**
         * @param can the can to set
         */

        public void setCan(int value)
        {

            can = value;
        }
        public string Status
        {
            get { return status; }
            set { status = value; }
        }
        /**
         * @return the status
         */
        public string getStatus() { return status; }

        /**
         * @param status the status to set
         */

        public void setStatus(string value)
        {
            status = value;
        }
        public int InvoiceNbr
        {
            get { return invoiceNbr; }
            set { invoiceNbr = value; }
        }
        /**
         * @return the invoiceNbr
         */

        public int getInvoiceNbr()
        {
            return invoiceNbr;
        }

        /**
         * @param invoiceNbr the invoiceNbr to set
         */

        public void setInvoiceNbr(int value)
        {
            invoiceNbr = value;
        }
        public DateTime CreateUserTs
        {
            get { return createUserTs; }
            set { createUserTs = value; }
        }
        /**
                 * @return the createUserTs
                 */
        public DateTime getCreateUserTs()
        {
            return createUserTs;
        }
        /**
         * @param createUserTs the createUserTs to set
         */

        public void setCreateUserTs(DateTime value)
        {
            createUserTs = value;
        }
        public string CreateUserId
        {
            get { return createUserId; }
            set { createUserId = value; }
        }
        /**
         * @return the createUserId
         */
        public string getCreateUserId()
        {
            return createUserId;
        }
        /**
         * @param createUserId the createUserId to set
         */

        public void setCreateUserId(string value)
        {
            createUserId = value;
        }
        public decimal CartAmt
        {
            get { return cartAmt; }
            set { cartAmt = value; }
        }
        /**
         * @return the cartAmt
         */

        public decimal getCartAmt()
        {
            return cartAmt;
        }

        /**
         * @param cartAmt the cartAmt to set
         */

        public void setCartAmt(decimal value)
        {
            cartAmt = value;
        }
        public string PaymentData
        {
            get { return paymentData; }
            set { paymentData = value; }
        }
        /**
         * @return the paymentData
         */

        public string getPaymentData()
        {
            return paymentData;
        }

        /**
         * @param paymentData the paymentData to set
         */

        public void setPaymentData(string value)
        {
            paymentData = value;
        }
        public int UidDependencies
        {
            get { return uidDependencies; }
            set { uidDependencies = value; }
        }
        /**
         * @return the uidDependencies
         */
        public int getUidDependencies()
        {
            return uidDependencies;
        }
        /**
         * @param uidDependencies the uidDependencies to set
         */

        public void setUidDependencies(int value)
        {
            uidDependencies = value;
        }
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
        /// <summary>
        /// Not written by getString or read by setObject, so this value is lost in a text round
        /// trip. The same holds for FUNDTYPE and OfficeId below.
        /// </summary>
        public string CURRENCYTYPE
        {
            get { return cURRENCYTYPE; }
            set { cURRENCYTYPE = value; }
        }

        public string FUNDTYPE
        {
            get { return fUNDTYPE; }
            set { fUNDTYPE = value; }
        }

        public string OfficeId
        {
            get { return officeId; }
            set { officeId = value; }
        }

        public string getString()
        {
            // Starts empty and grows by one encrypted value plus "##" per line. The line order is
            // the position contract with setObject.
            string entPayString = "";

            var lee = new Util.DtoEncryptDecrypt();

            logger.debug("start - EntPayDto.getString()");

            try
            {
                // Integers go through Convert.ToString. For example, a uid of 0 is written as "0",
                // not as empty.
                entPayString = entPayString + lee.stringEncryption(System.Convert.ToString(getUid1())) + "##";
                entPayString = entPayString + lee.stringEncryption(System.Convert.ToString(getCartId())) + "##";
                // An unset date (DateTime.MinValue) is sent as "". Other dates use
                // DateTime.ToString in the current culture, and setObject reads them with
                // Convert.ToDateTime in the current culture. The default format has no fractions
                // of a second, so a time of 10:15:30.250 comes back as 10:15:30.
                entPayString = entPayString + lee.stringEncryption((getCartDate() == DateTime.MinValue) ? "" : getCartDate().ToString()) + "##";
                entPayString = entPayString + lee.stringEncryption(System.Convert.ToString(getCan())) + "##";
                // A null status is sent as "" and other statuses are trimmed. setObject stores the
                // text as is, so a null status returns as "".
                entPayString = entPayString + lee.stringEncryption(getStatus() == null ? "" : getStatus().Trim()) + "##";
                entPayString = entPayString + lee.stringEncryption(System.Convert.ToString(getInvoiceNbr())) + "##";
                entPayString = entPayString + lee.stringEncryption((getCreateUserTs() == DateTime.MinValue) ? "" : getCreateUserTs().ToString()) + "##";
                // A null creator id is sent as "" and comes back as "", because setObject does no
                // conversion at position 7.
                entPayString = entPayString + lee.stringEncryption((getCreateUserId() == null) ? "" : System.Convert.ToString(getCreateUserId())) + "##";
                // The cart amount is formatted in the current culture, and setObject parses it
                // with Convert.ToDecimal in the current culture.
                entPayString = entPayString + lee.stringEncryption(System.Convert.ToString(getCartAmt())) + "##";
                entPayString = entPayString + lee.stringEncryption((getPaymentData() == null) ? "" : System.Convert.ToString(getPaymentData())) + "##";
                // UidDependencies goes at position 10. setObject reads it with Convert.ToInt32, so
                // it must stay a whole number.
                entPayString = entPayString + lee.stringEncryption(System.Convert.ToString(getUidDependencies())) + "##";
                entPayString = entPayString + lee.stringEncryption((getLastUpdTs() == DateTime.MinValue) ? "" : getLastUpdTs().ToString()) + "##";
                entPayString = entPayString + lee.stringEncryption((getLastUpdUserId() == null) ? "" : System.Convert.ToString(getLastUpdUserId())) + "##";
            }
            catch (Exception e)
            {
                // Logs the base exception's text at fatal level with the exception attached, then
                // hands it on to the caller.
                logger.fatal("Exception - EntPayDto.getString() : " + e.GetBaseException()?.ToString(), e);
                throw e;
            }
            // Reached only when every value was encrypted, so an end entry in the log means the
            // whole string was built.
            logger.debug("end - EntPayDto.getString()");
            return entPayString;
        }

        public void setObject(String entPayString)
        {
            // The count is handed to stringDecryption. The reads below use indices 0 through 12 in
            // getString's order.
            int array_size = 16;
            string[] stringBuff = new string[array_size];
            var lee = new Util.DtoEncryptDecrypt();

            logger.debug("start - EntPayDto.setObject()");

            try
            {
                // The returned array replaces the one allocated above.
                stringBuff = lee.stringDecryption(entPayString, array_size);
                // Convert.ToInt32 returns 0 for a null element but throws FormatException on "".
                // Fields are set in order, so a failure leaves earlier ones already changed.
                setUid1(Convert.ToInt32(stringBuff[0]));
                setCartId(Convert.ToInt32(stringBuff[1]));
                // Empty text restores DateTime.MinValue, the reverse of getString writing an unset
                // date as "".
                setCartDate((stringBuff[2].Equals("")) ? DateTime.MinValue : Convert.ToDateTime(stringBuff[2]));
                setCan(Convert.ToInt32(stringBuff[3]));
                // Status, creator id, payment data and user id are stored exactly as decrypted,
                // with no conversion of "" to null.
                setStatus((stringBuff[4]));
                setInvoiceNbr(Convert.ToInt32(stringBuff[5]));
                setCreateUserTs((stringBuff[6].Equals("")) ? DateTime.MinValue : Convert.ToDateTime(stringBuff[6]));
                setCreateUserId((stringBuff[7]));
                setCartAmt(Convert.ToDecimal(stringBuff[8]));
                setPaymentData((stringBuff[9]));
                setUidDependencies(Convert.ToInt32(stringBuff[10]));
                setLastUpdTs((stringBuff[11].Equals("")) ? DateTime.MinValue : Convert.ToDateTime(stringBuff[11]));
                setLastUpdUserId((stringBuff[12]));
            }
            catch (Exception e)
            {
                // Logs the base exception at fatal level, then hands it on to the caller.
                logger.fatal("Exception - EntPayDto.setObject() : " + e.GetBaseException()?.ToString(), e);
                throw e;
            }
            // Written only after every position was read without an exception.
            logger.debug("end - EntPayDto.setObject()");
        }
    }
}
