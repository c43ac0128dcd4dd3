/*
 * Carries one daily deposit record, whose fields are reachable both as properties and as get/set
 * method pairs over the same storage. getString turns the record into text by encrypting each
 * field with DtoEncryptDecrypt and ending each one with "##". setObject decrypts such text into an
 * array and assigns the fields back by position. Both methods use one fixed order: user id, open
 * date, pay type, amount, reconcile flag, last update time and financial transaction. A field
 * added or moved in one method must be matched in the other.
 */
using System;
using GenUtil.Util;
namespace GenUtil.Dto.OO
{
    /// <summary>
    /// Serialization covers every instance field not marked NonSerialized, and the logger field is
    /// not marked.
    /// </summary>
    [Serializable()]
    public class DailyDepositDto
    {
        /// <summary>
        /// Written to only from the catch blocks of getString and setObject, just before the
        /// exception is rethrown.
        /// </summary>
        private AppLogger logger = new AppLogger(typeof(DailyDepositDto));

        private string userId;
        private DateTime openDt;
        private string payType;
        private double amount;
        private string reconsileF;
        private DateTime lastUpdTs;
        private int financialTrans;

        public string UserId
        {
            get { return userId; }
            set { userId = value; }
        }

        public string getUserId()
        {
            return this.userId;
        }
        public void setUserId(string value)
        {
            this.userId = value;
        }
        public DateTime OpenDt
        {
            get { return openDt; }
            set { openDt = value; }
        }

        public DateTime getOpenDt()
        {
            return this.openDt;
        }
        public void setOpenDt(DateTime value)
        {
            this.openDt = value;
        }
        public string PayType
        {
            get { return payType; }
            set { payType = value; }
        }

        public string getPayType()
        {
            return this.payType;
        }
        public void setPayType(string value)
        {
            this.payType = value;
        }
        public double Amount
        {
            get { return amount; }
            set { amount = value; }
        }

        public double getAmount()
        {
            return this.amount;
        }
        public void setAmount(double value)
        {
            this.amount = value;
        }
        public string ReconsileF
        {
            get { return reconsileF; }
            set { reconsileF = value; }
        }

        public string getReconsileF()
        {
            return this.reconsileF;
        }
        public void setReconsileF(string value)
        {
            this.reconsileF = value;
        }
        public DateTime LastUpdTs
        {
            get { return lastUpdTs; }
            set { lastUpdTs = value; }
        }

        public DateTime getLastUpdTs()
        {
            return this.lastUpdTs;
        }
        public void setLastUpdTs(DateTime value)
        {
            this.lastUpdTs = value;
        }
        public int FinancialTrans
        {
            get { return financialTrans; }
            set { financialTrans = value; }
        }

        public int getFinancialTrans()
        {
            return this.financialTrans;
        }
        public void setFinancialTrans(int value)
        {
            this.financialTrans = value;
        }
        /* Add below methods to peform string encryption and decryption functionality */
        //--------------------------------------String Encryption of DailyDepositDto---------
        public string getString()
        {
            string newString = "";
            DtoEncryptDecrypt dtoEncDec = new DtoEncryptDecrypt();

            try
            {
                // Null strings are written as empty text and other strings are trimmed, so the
                // encrypter never gets null. An unset OpenDt (DateTime.MinValue) is also written
                // as empty.
                newString = dtoEncDec.stringEncryption(this.getUserId() == null ? "" : (this.getUserId().Trim())) + "##";
                newString += dtoEncDec.stringEncryption(this.getOpenDt() == DateTime.MinValue ? "" : StringUtil.DateToString(this.getOpenDt())) + "##";
                newString += dtoEncDec.stringEncryption(this.getPayType() == null ? "" : (this.getPayType().Trim())) + "##";
                newString += dtoEncDec.stringEncryption(Convert.ToString(this.getAmount())) + "##";
                newString += dtoEncDec.stringEncryption(this.getReconsileF() == null ? "" : (this.getReconsileF().Trim())) + "##";
                // LastUpdTs has no MinValue check and goes through DateTimeToString, while OpenDt
                // goes through DateToString. setObject reads OpenDt with Convert.ToDateTime and
                // LastUpdTs with StringUtil.ConvertToDateTime.
                newString += dtoEncDec.stringEncryption(StringUtil.DateTimeToString(this.getLastUpdTs())) + "##";
                newString += dtoEncDec.stringEncryption(Convert.ToString(this.getFinancialTrans())) + "##";
            }
            catch (Exception e)
            {
                logger.fatal("Exception - DailyDepositDto.getString() : " + e.Message, e);
                throw e;
            }
            return newString;
        }

        //--------------------------------------String Decryption of DailyDepositDto---------
        public void setObject(string addString)
        {
            // Eight slots are requested from stringDecryption, though getString writes seven
            // fields and only indexes 0 to 6 are read below.
            int totElement = 8;
            string[] arrInfo = new string[totElement];

            DtoEncryptDecrypt dtoEncDec = new DtoEncryptDecrypt();

            try
            {
                arrInfo = dtoEncDec.stringDecryption(addString, totElement);

                // Empty slots map back to null for strings and to DateTime.MinValue for dates, the
                // reverse of what getString writes.
                this.setUserId(arrInfo[0].Equals("") ? null : arrInfo[0]);
                this.setOpenDt(arrInfo[1].Equals("") ? DateTime.MinValue : Convert.ToDateTime(arrInfo[1]));
                this.setPayType(arrInfo[2].Equals("") ? null : arrInfo[2]);
                // Amount and FinancialTrans have no empty case. An empty or non-numeric slot makes
                // the parse throw, and the catch below logs it as fatal and rethrows it.
                this.setAmount(double.Parse(arrInfo[3]));
                this.setReconsileF(arrInfo[4].Equals("") ? null : arrInfo[4]);
                this.setLastUpdTs(arrInfo[5].Equals("") ? DateTime.MinValue : StringUtil.ConvertToDateTime(arrInfo[5]));
                this.setFinancialTrans(Int32.Parse(arrInfo[6].Equals("") ? null : arrInfo[6]));
            }
            catch (Exception e)
            {
                logger.fatal("Exception - DailyDepositDto.setObject() : " + e.Message, e);
                throw e;
            }
        }

    }

}
