/*
 * Provides census service methods backed by a PRISM census DAO, which is obtained once in the
 * constructor. The shown code holds only a private helper that turns an MCSIP step code into a
 * fixed description string. It does this with a chain of case-insensitive string comparisons.
 */
using GenUtil.Dto.OO;
using GenUtil.Util;
using static GenUtil.Util.Constants;
using GenUtil.Util.OO;

using GenServiceLayer.Util;

using PermitDataLayer.Dao;

namespace PermitServiceLayer.Service.Impl
{
    public class ODPrismCensusServiceImpl : ODPrismCensusService
    {
        private static AppLogger logger = new AppLogger(typeof(ODAccountServiceImpl));
        ODPrismCensusDao prismCensusDao;

        public ODPrismCensusServiceImpl()
        {
            prismCensusDao = odowDaoFactory.getODPrismCensusDao();
        }

        /// <summary>
        /// Compares the code against each listed value in turn and returns the first match's text.
        /// Code "63" and any code not listed both return an empty string, so a caller cannot tell
        /// them apart by the result.
        /// </summary>
        private string getErrorDetails(string MCSIP_STEP)
        {
            string errorDesc = "";
            if (StringUtil.equalsIgnoreCase(MCSIP_STEP, "54"))
            {
                errorDesc = "OOSO - IMMINENT HAZARD";
            }
            else if (StringUtil.equalsIgnoreCase(MCSIP_STEP, "55"))
            {
                // The text keeps its trailing space, so a caller that compares or concatenates it
                // will see that space; the same holds for several other entries below.
                errorDesc = "OOSO - UNSAT-UNFIT ";
            }
            else if (StringUtil.equalsIgnoreCase(MCSIP_STEP, "57"))
            {
                errorDesc = "OOSO - FAILURE TO PAY ";
            }
            else if (StringUtil.equalsIgnoreCase(MCSIP_STEP, "59"))
            {
                errorDesc = "STATE REG SUSPENSION/REVOCATION ONLY";
            }
            else if (StringUtil.equalsIgnoreCase(MCSIP_STEP, "60"))
            {
                errorDesc = "OOSO & STATE REG SANCTIONS - IMMINENT HAZARD ";
            }
            else if (StringUtil.equalsIgnoreCase(MCSIP_STEP, "61"))
            {
                errorDesc = "OOSO & STATE REG SANCTIONS - UNSTAT/UNFIT";
            }
            else if (StringUtil.equalsIgnoreCase(MCSIP_STEP, "62"))
            {
                errorDesc = "OOSP & STATE REG SANCTIONS - FAILURE TO PAY";
            }
            else if (StringUtil.equalsIgnoreCase(MCSIP_STEP, "63"))
            {
                errorDesc = "";
            }

            return errorDesc;
        }

    }
}
