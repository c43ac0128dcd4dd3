/*
 * Stores one payment-deposit record of user, date, pay type, amount and office data, and converts
 * it to and from a single text form. Most fields are reachable both through a Java-style get/set
 * method pair and through a C# property; ReconcileF and LastUpdUserId have only a property. Both
 * paths touch the same field, so they can be mixed freely. getString encrypts each field
 * separately with DtoEncryptDecrypt and joins the results with "##". setObject hands such a string
 * to stringDecryption and assigns the pieces back in the same ten-field order, so the two methods
 * must always change together.
 */
using System;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.IRP
{
    /// <summary>
    /// Marks the type for runtime serialization, which copies the private fields directly. The
    /// getString/setObject text form is a separate mechanism.
    /// </summary>
    [Serializable]
    public class DailyDepositDto
    {

        /// <summary>
        /// The ten fields below are exactly the ten values, in this order, that getString writes
        /// and setObject reads back.
        /// </summary>
        private String userId;
        private DateTime openDt;
        private string payType;
        private decimal amount;
        private string reconcileF;
        /// <summary>
        /// Unlike openDt, this date is written by getString without a DateTime.MinValue check, so
        /// an unset value still produces non-empty text.
        /// </summary>
        private DateTime lastUpdTs;
        private int financialTrans;
        private String officeId;
        private String workstationId;
        private String lastUpdUserid;



        /**
         * Gets the userId
         * @return userId
         **/
        public String getUserId()
        {
            return userId;
        }

        /// <summary>
        /// Shares userId with getUserId and setUserId, so a value set through either path is seen
        /// by both.
        /// </summary>
        public String UserId
        {
            get { return userId; }
            set { userId = value; }
        }
        /**
         * Sets the userId
         * @param userId userId
         **/
        public void setUserId(String value)
        {
            this.userId = value;
        }



        /**
         * Gets the openDt
         * @return openDt
         **/
        public DateTime getOpenDt()
        {
            return this.openDt;
        }
        public DateTime OpenDt
        {
            get { return openDt; }
            set { openDt = value; }
        }
        /**
         * Sets the openDt
         * @param openDt openDt
         **/
        public void setOpenDt(DateTime value)
        {
            this.openDt = value;
        }



        /**
         * Gets the payType
         * @return payType
         **/
        public string getPayType()
        {
            return this.payType;
        }
        public string PayType
        {
            get { return payType; }
            set { payType = value; }
        }
        /**
         * Sets the payType
         * @param payType payType
         **/
        public void setPayType(string value)
        {
            this.payType = value;
        }



        /**
         * Gets the amount
         * @return amount
         **/
        public decimal getAmount()
        {
            return this.amount;
        }
        public decimal Amount
        {
            get { return amount; }
            set { amount = value; }
        }
        /**
         * Sets the amount
         * @param amount amount
         **/
        public void setAmount(decimal value)
        {
            this.amount = value;
        }


        /// <summary>
        /// Only a property exists for this field, and getString and setObject use it directly.
        /// </summary>
        public String ReconcileF
        {
            get { return reconcileF; }
            set { reconcileF = value; }
        }

        /**
         * Gets the lastUpdTs
         * @return lastUpdTs
         **/
        public DateTime getLastUpdTs()
        {
            return this.lastUpdTs;
        }
        public DateTime LastUpdTs
        {
            get { return lastUpdTs; }
            set { lastUpdTs = value; }
        }
        /**
         * Sets the lastUpdTs
         * @param lastUpdTs lastUpdTs
         **/
        public void setLastUpdTs(DateTime value)
        {
            this.lastUpdTs = value;
        }



        /**
         * Gets the FinancialTrans
         * @return FinancialTrans
         **/
        public  int getFinancialTrans()
        {
            return this.financialTrans;
        }



        public int FinancialTrans
        {
            get { return financialTrans; }
            set { financialTrans = value; }
        }
        /**
         * Sets the FinancialTrans
         * @param FinancialTrans FinancialTrans
         **/
        public  void setFinancialTrans(int value)
        {
            this.financialTrans = value;
        }



        /**
         * Gets the officeId
         * @return officeId
         **/
        public String getOfficeId()
        {
            return officeId;
        }

        public  String OfficeId
        {
            get { return officeId; }
            set { officeId = value; }
        }
        /**
         * Sets the officeId
         * @param officeId officeId
         **/
        public  void setOfficeId(String officeId)
        {
            this.officeId = officeId;
        }



        /**
         * Gets the workstationId
         * @return workstationId
         **/
        public String getWorkstationId()
        {
            return workstationId;
        }
        public  String WorkstationId
        {
            get { return workstationId; }
            set { workstationId = value; }
        }
        /**
         * Sets the workstationId
         * @param workstationId workstationId
         **/
        public void setWorkstationId(String workstationId)
        {
            this.workstationId = workstationId;
        }


        /// <summary>
        /// Property-only field, written last by getString and read last by setObject.
        /// </summary>
        public String LastUpdUserId
        {
            get { return lastUpdUserid; }
            set { lastUpdUserid = value; }
        }

        public String getString()
        {
            // The result starts empty and grows by one encrypted piece plus a "##" terminator per
            // field, so it ends with "##" and holds ten pieces.
            String strReturn = "";
            // A fresh helper is created per call, so no state is kept between calls.
            DtoEncryptDecrypt dtoEncyptDecypt = new DtoEncryptDecrypt();
            // Null strings are written as empty text before encryption, so every field still
            // occupies a slot and the positions stay aligned for setObject. Only userId, payType
            // and ReconcileF are trimmed.
            try
            {
                // user id
                strReturn = dtoEncyptDecypt.stringEncryption((getUserId() == null) ? "" : getUserId().Trim()) + "##";

                // OpenDate
                strReturn = strReturn + dtoEncyptDecypt.stringEncryption((getOpenDt().Equals(DateTime.MinValue)) ? "" : getOpenDt().ToString()) + "##";

                // Pay Type
                strReturn = strReturn + dtoEncyptDecypt.stringEncryption((getPayType() == null) ? "" : getPayType().Trim()) + "##";

                // Amount
                strReturn = strReturn + dtoEncyptDecypt.stringEncryption(Convert.ToString(getAmount())) + "##";

                // Reconcile Flag 
                strReturn = strReturn + dtoEncyptDecypt.stringEncryption((ReconcileF == null) ? "" : ReconcileF.Trim()) + "##";
                // Converted with the current culture's date format and without the MinValue check
                // used for OpenDt, so an unset timestamp is written as the text of
                // DateTime.MinValue.
                strReturn = strReturn + dtoEncyptDecypt.stringEncryption(Convert.ToString(getLastUpdTs())) + "##";

                // Financial Trans
                strReturn = strReturn + dtoEncyptDecypt.stringEncryption(Convert.ToString(getFinancialTrans())) + "##";

                // Office ID
                strReturn = strReturn + dtoEncyptDecypt.stringEncryption((getOfficeId() == null) ? "" : getOfficeId()) + "##";

                // Workstation ID
                strReturn = strReturn + dtoEncyptDecypt.stringEncryption((getWorkstationId() == null) ? "" : getWorkstationId()) + "##";

                // Last Update User ID
                strReturn = strReturn + dtoEncyptDecypt.stringEncryption((LastUpdUserId == null) ? "" : LastUpdUserId) + "##";
            }
            catch (Exception)
            {
                // Any failure is replaced by a new Exception with a fixed message, so callers see
                // this text rather than the original exception type or message.
                throw new Exception("end - DailyDepositDto.getString()");
            }
            // Example: with userId " ab ", unset dates, amount 5 and the rest null or 0, the
            // pieces encrypted are "ab", "", "", "5", "", the MinValue timestamp text, "0", "", ""
            // and "", each followed by "##".
            return strReturn;
        }

        public void setObject(String addString)
        {
            // Passed to stringDecryption as a count alongside the text. Only indexes 0 to 9 of the
            // returned array are read below.
            int ITEMS = 11;
            // j advances after each read so every field takes the next slot. The order must match
            // getString exactly, or values land in the wrong properties.
            int j = 0;
            // This preallocated array is replaced by the one stringDecryption returns.
            String[] stringarray = new String[ITEMS];
            DtoEncryptDecrypt dtoEncyptDecypt = new DtoEncryptDecrypt();

            try
            {
                // All pieces are decrypted before any setter runs. The amount is later read with
                // decimal.Parse under the current culture, so it must be read with the same
                // culture settings used when getString wrote it.
                stringarray = dtoEncyptDecypt.stringDecryption(addString, ITEMS);

                // 1. userId
                setUserId(stringarray[j++]);

                // 2. OpenDt
                setOpenDt((stringarray[j].Equals("")) ? DateTime.MinValue : StringUtil.ConvertToDateTime(stringarray[j]));
                // In the date lines, the index is read twice within one expression, so j is
                // incremented on its own line afterwards. Empty text maps back to
                // DateTime.MinValue, mirroring how getString writes an unset OpenDt.
                j++;

                // 3. Pay Type	
                setPayType(stringarray[j++]);

                // 4. Amount
                setAmount(decimal.Parse(stringarray[j++]));


                // 5. Reconcile F	
                ReconcileF = stringarray[j++];


                // 6. Last Update Date	
                setLastUpdTs((stringarray[j].Equals("")) ? DateTime.MinValue : StringUtil.ConvertToDateTime(stringarray[j]));
                j++;

                // 7. Financial Transaction Table series 
                setFinancialTrans(int.Parse((stringarray[j].Equals("")) ? null : stringarray[j]));
                j++;

                // 8. Office Id
                setOfficeId(stringarray[j++]);

                // 9. Workstation Id
                setWorkstationId(stringarray[j++]);

                // 10.LastUpdUserId
                LastUpdUserId = stringarray[j++];



            }
            catch (Exception e)
            {
                // Rethrows to the caller. Fields assigned before the failing step keep their new
                // values, so a failed call can leave the object partly updated.
                throw e;
            }
        }
    }
}
