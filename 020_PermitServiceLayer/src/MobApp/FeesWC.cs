using GenUtil.Util;
using System;

namespace PermitServiceLayer.MobApp
{
    public class FeesWC
    {
        private AppLogger logger = new AppLogger(typeof(FeesWC));


        /// <summary>
        /// Prepaid Balance.
        /// </summary>
        private double prepaidBal;
        /// <summary>
        /// Prepaid Balance.
        /// </summary>
        public Double PrepaidBal
        { get { return prepaidBal; } set { prepaidBal = value; } }


        /// <summary>
        /// utility method to return prepaidBal
        /// </summary>
        /// <returns></returns>
        public Double getPrepaidBal()
        {
            return prepaidBal;
        }


        /// <summary>
        /// utility method to set prepaidBal
        /// </summary>
        /// <param name="value"></param>
        public void setPrepaidBal(Double value)
        {
            prepaidBal = value;
        }




        /// <summary>
        /// Total Due to be deducted from prepaid balance.
        /// </summary>
        private double totalDue;
        /// <summary>
        /// Total Due to be deducted from prepaid balance.
        /// </summary>
        public Double TotalDue
        { get { return totalDue; } set { totalDue = value; } }


        /// <summary>
        /// utility method to return totalDue
        /// </summary>
        /// <returns></returns>
        public Double getTotalDue()
        {
            return totalDue;
        }


        /// <summary>
        /// utility method to set totalDue
        /// </summary>
        /// <param name="value"></param>
        public void setTotalDue(Double value)
        {
            totalDue = value;
        }


        /// <summary>
        /// Flag to indicate if fee calculation is successful.
        /// </summary>
        private bool isSucceed;
        /// <summary>
        /// Flag to indicate if fee calculation is successful.
        /// </summary>
        public Boolean IsSucceed
        { get { return isSucceed; } set { isSucceed = value; } }


        /// <summary>
        /// utility method to return isSucceed
        /// </summary>
        /// <returns></returns>
        public Boolean getIsSucceed()
        {
            return isSucceed;
        }


        /// <summary>
        /// utility method to set isSucceed
        /// </summary>
        /// <param name="value"></param>
        public void setIsSucceed(Boolean value)
        {
            isSucceed = value;
        }



        /// <summary>
        /// utility method to convert object to String
        /// </summary>
        /// <returns></returns>
        public String getString()
        {
            // Three tokens in the order prepaid balance, total due and success flag; setObject
            // reads them back by position.
            String ret = "";
            DtoEncryptDecrypt convertEncDec = new DtoEncryptDecrypt();
            logger.debug("Start - FeeWC.getString()");
            try
            {
                // Doubles are written with Convert.ToString in the current culture, so the reader
                // must run under a compatible culture to parse them back.
                ret += convertEncDec.stringEncryption(Convert.ToString(getPrepaidBal())) + "##";
                ret += convertEncDec.stringEncryption(Convert.ToString(getTotalDue())) + "##";
                // A bool is written as "True" or "False", which Convert.ToBoolean in setObject
                // accepts case-insensitively.
                ret += convertEncDec.stringEncryption(Convert.ToString(getIsSucceed())) + "##";
            }
            catch (Exception ex)
            {
                logger.fatal("Exception - FeeWC.getString() : " + ex.GetBaseException(), ex);
                throw ex;
            }
            logger.debug("End - FeeWC.getString()");
            return ret;
        }


        /// <summary>
        /// utility method to convert String to Object
        /// </summary>
        /// <returns></returns>
        public void setObject(String FeeString)
        {
            // Three must match the number of tokens written by getString.
            int strCount = 3;
            String[] tokenSplit = new String[strCount];
            int cnt = 0;
            DtoEncryptDecrypt convertEncDec = new DtoEncryptDecrypt();

            logger.debug("Start - FeeWC.setObject()");
            try
            {
                tokenSplit = convertEncDec.stringDecryption(FeeString, strCount);
                setPrepaidBal(Convert.ToDouble(tokenSplit[cnt++]));
                setTotalDue(Convert.ToDouble(tokenSplit[cnt++]));
                setIsSucceed(Convert.ToBoolean(tokenSplit[cnt++]));
            }
            catch (Exception ex)
            {
                logger.fatal("Exception - FeeWC.setObject() : " + ex.GetBaseException(), ex);
                throw ex;
            }
            logger.debug("End - FeeWC.setObject()");
        }


        /// <summary>
        /// utility method to compare objects
        /// </summary>
        /// <returns></returns>
        public bool equals(Object o)
        {
            bool retVal = false;
            if (o != null)
            {
                if (o.GetType() == typeof(FeesWC))
                {
                    FeesWC fee = (FeesWC)o;
                    // Double amounts are compared exactly, so two balances that differ only by
                    // rounding error are not equal.
                    if (Object.Equals((getPrepaidBal()), fee.getPrepaidBal()) &&
                        Object.Equals((getTotalDue()), fee.getTotalDue()) &&
                        Object.Equals(getIsSucceed(), fee.getIsSucceed())
                        )
                    {
                        retVal = true;
                    }
                }
            }
            return retVal;
        }
    }
}
