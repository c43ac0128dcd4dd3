/*
 * Lazily creates one MCSFeeDriverDAO from a class name in the "fee-drivers" configuration, then
 * returns that same instance on every call; a lock makes sure concurrent first callers build it
 * only once.
 */
using System;
using System.Data.SqlClient;
using com.welvidex.feecalc.util;

namespace com.welvidex.feecalc.dao
{
    public class FeeDaoFactory
    {
        private static MCSFeeDriverDAO mCSFeeDriverDAO;
        private static readonly object mCSFeeDriverDAOLock = new object();
        public static MCSFeeDriverDAO getMCSFeeDriverDAO()
        {
            lock (mCSFeeDriverDAOLock)
            {
                if (mCSFeeDriverDAO == null)
                {
                    String className = ConfigManager.getProperty("fee-drivers", "mcs-fee-dao-impl");
                    // If creation or the cast throws, the field stays null and the next call tries
                    // again.
                    mCSFeeDriverDAO = (MCSFeeDriverDAO)DynamicClass.getInstance(className);
                }
                return mCSFeeDriverDAO;
            }
        }
    }
}
