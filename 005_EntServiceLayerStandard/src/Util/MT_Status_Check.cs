/*
 * Decides whether a customer account's ENT status blocks the current application level. It reads
 * the status-matrix entries for the level, and for the CUST entry it loads the client by the
 * session's account number. If the client's status is on that entry's list, it builds one GEN1435
 * error naming the checked item and the status description from the code table. Any failure is
 * logged as fatal and rethrown wrapped.
 */
using EntDataLayer.Standard.Dao;
using System;
using System.Text;
using System.Linq;
using System.Collections.Generic;
using Utility.Standard.Resources;
using Utility.Standard.Util.IRP;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Dto.Enterprise;
using GenServiceLayer.Standard.Service.IQuery;

namespace EntServiceLayer.Standard.Util
{
    public class MT_Status_Check
    {
        private static AppLogger logger = new AppLogger(typeof(MT_Status_Check));
        private readonly EntClientDao _entClientDao;
        private readonly ICodeTableQueryService _CodeTableQueryService;
        private readonly StatusEditMatrix statusEditMatrix;

        public MT_Status_Check(EntClientDao entClientDao, ICodeTableQueryService codeTableQueryService, StatusEditMatrix statusEditMatrix)
        {
            _entClientDao = entClientDao;
            _CodeTableQueryService = codeTableQueryService;
            this.statusEditMatrix = statusEditMatrix;
        }

        /// <summary>
        /// Check the customer ENT status associated with the AccountNbr against the current appLevel from StatusEditMatrix table.
        /// return the list of error messages if the current customer status is not acceptable for the current appLevel.
        /// </summary>
        /// <param name="Context">Current session context holding the accountNbr</param>
        /// <param name="appLevel">Current appLevel. same as the queryParam in StatusEditMatrix table</param>
        /// <returns>AppErrors</returns>      
        public AppErrors getStatusForENT(SessionContext Context, string appLevel)
        {
            logger.debug("Entering in getStatusForENT()");
            AppErrors appErrors = new AppErrors();
            int messageCounter = 0;
            EntClientDto EntClientDto = new EntClientDto();
            Dictionary<string, string> statusColl = new Dictionary<string, string>();
            try
            {
                Dictionary<string, string> statusMatrix = new Dictionary<string, string>();
                // The matrix maps a check key to a comma-separated list of status codes for this
                // appLevel; only the "CUST" key is acted on, and other keys are skipped.
                statusMatrix = statusEditMatrix.getStatusMatrixAction(appLevel);
                foreach (KeyValuePair<string, string> item in statusMatrix)
                {              
                    if (item.Key == "CUST")
                    {
                        // If no client is found, nothing is recorded for this key and no error is
                        // raised.
                        EntClientDto = _entClientDao.getCANAccount(Context.AccountNumber);
                        if (EntClientDto != null)
                        {
                            // The status is skipped in only one case: an internal session at level
                            // "ENTP" whose client status is "C" in any case. Every other
                            // combination records it.
                            if (!(Context.IsInternal && StringUtil.equalsIgnoreCaseOr(appLevel, new string[] { "ENTP" })) || !StringUtil.equalsIgnoreCase(EntClientDto.clientStatus, "C"))
                            {
                                statusColl.Add(AppResources.lblCustomer, EntClientDto.clientStatus);
                                // Contains compares exact strings after the comma split, so spaces
                                // and case matter: the list "S, R" yields "S" and " R", and status
                                // "R" would not match. A dictionary holds at most one CUST key, so
                                // the Add above runs at most once.
                                if (item.Value.Split(',').Contains(EntClientDto.clientStatus))
                                {
                                    messageCounter += 1;
                                }
                            }
                        }
                    }
                }
                if (messageCounter > 0)
                {                    
                    string paraItems;
                    // The keys joined with '/' form the first message argument; with only the
                    // customer entry this is just that label.
                    object[] paraValues = statusColl.Keys.ToArray();
                    paraItems = StringUtil.join(paraValues, '/');
                    StringBuilder currentStatus = new StringBuilder();
                    foreach (var item in statusColl)
                    {
                        String StatusDesc = null;
                        if (item.Key.Equals(AppResources.lblCustomer))
                            StatusDesc = _CodeTableQueryService.getCodeTableDesc("ENTCLSTS", item.Value, Context.UserLanguagePref);
                        currentStatus.Append(item.Key);
                        currentStatus.Append(": ");
                        currentStatus.Append(StatusDesc);
                        currentStatus.Append(", ");
                    }
                    // Removes the trailing ", " left by the loop; with one entry the result is
                    // "label: description".
                    string currStatus = currentStatus.ToString().Substring(0, currentStatus.Length - 2);
                    appErrors.addAppError(new AppError(string.Format(UtilSettings.ErrorMessages(ErrorMessages.GEN1435), paraItems, currStatus)));
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in fetching getStatusForENT() from database." + e.Message, e);
                throw new Exception("Exception while getStatusForENT() from database." + e.Message, e);
            }
            logger.debug("Existing in getStatusForENT()");
            return appErrors;
        }

    }
}
