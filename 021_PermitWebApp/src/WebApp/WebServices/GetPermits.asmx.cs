/*
 * Exposes SOAP methods for external permit searches and revocation. The search methods return XML
 * strings built by PermitServiceUtil, while the revocation methods call the permit and account
 * services through odowServiceLocator. Both revocation methods wrap their call in a BatchLogger
 * that records start, any exception message and stack trace, and exit. They flush the log with
 * DisplayLog in finally and rethrow, so callers still receive the original failure.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Services;
using System.Transactions;
using System.Web.Security;

using GenUtil.Dto.vo;

using PermitServiceLayer.Service;
using PermitServiceLayer.Util;
using GenUtil.Util;

namespace WebApp.WebServices
{
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    public class GetPermits : System.Web.Services.WebService
    {

        [WebMethod]
        public string HelloWorld()
        {
            return "Hello World";
        }

        [WebMethod]
        public string GetPermitUsdotSearchData(int usdotNumber)
        {
            // The USDOT number is passed straight to the XML builder, and its string is returned
            // unchanged.
            string XML = PermitServiceUtil.getXMLForUSDOTNumbet(usdotNumber);
            return XML;
        }

        [WebMethod]
        public string GetPermitSearchData(string permitNumber)
        {
            string XML = PermitServiceUtil.getXMLForPermitNumber(permitNumber);            
            return XML;
        }


        [WebMethod]
        public DataSet GetPermitRevocationData(string permitNo, int USDOT, string tagNo, string VIN, string sortExpression, string sortDirection, int pageIndex, int pageSize, ref int totalNoRecords)
        {
            BatchLogger bLogger = new BatchLogger("GetPermitRevocationData");
            bLogger.CommonProcess("Start GetPermitRevocationData");

            DataSet permitListDs = null;

            try
            {
                permitListDs = odowServiceLocator.getPermitService().getPermitRevocationDS(permitNo, USDOT, tagNo, VIN, sortExpression, sortDirection, pageIndex, pageSize, ref totalNoRecords);
            }
            catch (Exception ex)
            {
                bLogger.CommonProcess("Exception in GetPermitRevocationData:");
                bLogger.CommonProcess("Exception Message :" + ex.Message);
                bLogger.CommonProcess("Exception StackTrace :" + ex.StackTrace);
                // A bare throw rethrows with the original stack, and the finally block still logs
                // the exit and flushes.
                throw;
            }
            finally
            {
                bLogger.CommonProcess("Exit GetPermitRevocationData");
                // The log is written out on both success and failure, after the exit entry has
                // been added.
                if (bLogger != null)
                {
                    bLogger.DisplayLog();
                }
            }

            return permitListDs;
        }

        [WebMethod]
        public bool UpdateStatusThruPermitRevocation(int accountNo, string accountStatus)
        {
            BatchLogger bLogger = new BatchLogger("UpdateStatusThruPermitRevocation");
            bLogger.CommonProcess("Start UpdateStatusThruPermitRevocation");

            bool status = false;

            try
            {
                // The returned flag comes entirely from the account service, so false is returned
                // only when the service reports it.
                status = odowServiceLocator.getAccountService().UpdateStatusThruPermitRevocation(accountNo, accountStatus);
            }
            catch (Exception ex)
            {
                bLogger.CommonProcess("Exception in UpdateStatusThruPermitRevocation:");
                bLogger.CommonProcess("Exception Message :" + ex.Message);
                bLogger.CommonProcess("Exception StackTrace :" + ex.StackTrace);
                throw;
            }
            finally
            {
                bLogger.CommonProcess("Exit UpdateStatusThruPermitRevocation");
                if (bLogger != null)
                {
                    bLogger.DisplayLog();
                }
            }

            return status;
        }
    }


}
