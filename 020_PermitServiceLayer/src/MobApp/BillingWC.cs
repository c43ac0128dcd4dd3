/*
 * Carries a billing message and an in-queue flag, and turns them into one delimited string and
 * back. getString passes each value through DtoEncryptDecrypt.stringEncryption and ends each with
 * "##". setObject reads the values back in the same order, so the two methods must change
 * together. Failures in either direction are logged as fatal and rethrown.
 */
using GenUtil.Util;
using System;

namespace PermitServiceLayer.MobApp
{
    public class BillingWC
    {
        private string billingMsg;

        private AppLogger logger = new AppLogger(typeof(BillingWC));

        public string BillingMsg
        {
            get { return billingMsg; }
            set { billingMsg = value; }
        }

        /// <summary>
        /// The property and this get/set pair share one backing field, so either style of access
        /// sees the same value.
        /// </summary>
        public string getBillingMsg() { return billingMsg; }

        public void setBillingMsg(string value) { billingMsg = value; }

        private bool inQueue;

        public bool InQueue
        {
            get { return inQueue; }
            set { inQueue = value; }
        }


        public bool getInQueue() { return inQueue; }

        public void setInQueue(bool value) { inQueue = value; }

        public String getString()
        {
            String tempString = "";
            DtoEncryptDecrypt dtoEncryptDecrypt = new DtoEncryptDecrypt();
            logger.debug("Start - BillingWC.getString()");

            try
            {
                tempString += dtoEncryptDecrypt.stringEncryption(Convert.ToString(getBillingMsg())) + "##";
                // The flag is written through Convert.ToString, giving "True" or "False", which
                // Convert.ToBoolean in setObject parses back.
                tempString += dtoEncryptDecrypt.stringEncryption(Convert.ToString(getInQueue())) + "##";
            }
            catch (Exception ex)
            {
                logger.fatal("Exception - BillingWC.getString() : " + ex.GetBaseException(), ex);
                throw ex;
            }

            logger.debug("End - BillingWC.getString()");
            return tempString;
        }

        public void setObject(String BillingString)
        {
            int no_of_prop = 2;
            String[] arrayData = new String[no_of_prop];

            int cnt = 0;
            DtoEncryptDecrypt dtoEncryptDecrypt = new DtoEncryptDecrypt();
            logger.debug("Start - BillingWC.setObject()");
            try
            {
                // The returned array replaces the preallocated one. Index 0 must be the message
                // and index 1 the flag, matching the order getString writes them.
                arrayData = dtoEncryptDecrypt.stringDecryption(BillingString, no_of_prop);

                setBillingMsg(arrayData[cnt++]);
                // Flag text that is not a boolean string makes Convert.ToBoolean throw a
                // FormatException, which is logged and rethrown.
                setInQueue(Convert.ToBoolean(arrayData[cnt++]));

            }
            catch (Exception ex)
            {
                logger.fatal("Exception - BillingWC.setObject() : " + ex.GetBaseException(), ex);
                throw ex;
            }

            logger.debug("End - BillingWC.setObject()");
        }

        public bool equals(Object o)
        {
            bool returnString = false;
            // Only an exact BillingWC type matches, so a subclass instance compares unequal. The
            // message is compared with String.Equals, which is case-sensitive and treats two nulls
            // as equal.
            if (o != null && (o.GetType() == typeof(BillingWC)))
            {
                BillingWC billingWc = (BillingWC)o;
                if (String.Equals(getBillingMsg(), billingWc.getBillingMsg()) &&
                    Object.Equals(getInQueue(), billingWc.getInQueue()))
                {
                    returnString = true;
                }
            }
            return returnString;
        }
    }
}
