using System;

using int_logger;
using com.welvidex.feecalc.driver;

namespace com.welvidex.feecalc.util 
{
    /// <summary>
    /// Class to locate the Fee Driver Class to be used. 
    /// </summary>
    public class ServiceLocator : ServiceLocatorInterface
    {
        #region members
        private static readonly ILog logger;
        private FeeDriver feeDriver = null;
        #endregion members

        #region construction
        static ServiceLocator()
		{
			logger = LogFactory.GetLogger(typeof(ServiceLocator));
			me = new ServiceLocator();
		}
        private static ServiceLocator me;
        /// <summary>
        /// Empty constructor
        /// </summary>
        public ServiceLocator() { }
        //** Connecting to the Singleton instance **
        public static ServiceLocator getInstance()
        {
            return me;
        }

        public FeeDriver getFeeDriver()
        {
            // Only a non-null driver is cached, so after a failed creation every call retries the
            // lookup.
            if (feeDriver == null)
            {
                // Two-step lookup in fee-drivers: active-fee-driver names a driver, and that name
                // is the key for its class name.
                string feeDriverName = ConfigManager.getProperty("fee-drivers", "active-fee-driver");
                feeDriver = getFeeDriver(feeDriverName);
            }

            return feeDriver;
        }

        private FeeDriver getFeeDriver(string feeDriverName)
        {
            FeeDriver fd = null;

            try
            {
                string feeDriverClass = ConfigManager.getProperty("fee-drivers", feeDriverName);

                fd = (FeeDriver)DynamicClass.getInstance(feeDriverClass);
            }
            catch(Exception ex)
            {
                // The exception is logged with its details, and null is returned to the caller.
                logger.Error("Error in ServiceLocator.getFeeDriver() method for fee driver '" + feeDriverName + "': " + ex.ToString());
            }
            return fd;

        }
        #endregion construction
    }
}
