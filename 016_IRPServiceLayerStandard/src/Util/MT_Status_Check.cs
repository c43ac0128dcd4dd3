/*
 * Decides whether a session's customer, account or fleet status blocks the requested IRP
 * application level and, if so, returns one error that describes them. A status matrix for the
 * level gives the blocking codes as comma-separated lists. The account is loaded first from the
 * session's account number, its CAN leads to the customer record, and the fleet is looked up from
 * the session's fleet fields. The raw status of each checked level is kept under a display label,
 * and any match raises a counter. Only a positive count produces the error, whose text lists every
 * checked level with its code-table description.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using IRPDataLayer.Standard.Dao;
using IRPUICOutbound.Standard.Service.IQuery;
using Utility.Standard.Dto.Enterprise;
using GenServiceLayer.Standard.Service.IQuery;
using Utility.Standard.Resources;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Util.IRP;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Vo.Enterprise;

 


namespace IRPServiceLayer.Standard.Util
{
    /// <summary>
    /// getStatusForIRP works only on its locals and on the collaborators given to the constructor.
    /// </summary>
    public class MT_Status_Check
    {
        private static AppLogger logger = new AppLogger(typeof(MT_Status_Check));

        private readonly AccountDao _accountDao;
        private readonly FleetDao _fleetDao;
        private readonly IEntCustomerQueryService _iEntCustomerQueryService;
        private readonly ICodeTableQueryService _iCodeTableQueryService;
        private readonly StatusEditMatrix _StatusEditMatrix;

        Dictionary<string, string> Custstatus = new Dictionary<string, string>();
        Dictionary<string, string> Acctstatus = new Dictionary<string, string>();
        Dictionary<string, string> Fltstatus = new Dictionary<string, string>();

        public MT_Status_Check(AccountDao accountDao, FleetDao fleetDao, 
            IEntCustomerQueryService iEntCustomerQueryService, ICodeTableQueryService iCodeTableQueryService, StatusEditMatrix statusEditMatrix)
        {
            this._iCodeTableQueryService = iCodeTableQueryService;
            this._iEntCustomerQueryService = iEntCustomerQueryService;
            this._accountDao = accountDao;
            this._fleetDao = fleetDao;
            this._StatusEditMatrix = statusEditMatrix;
        }

        /// <summary>
        /// Returns an empty AppErrors when no level matches. Any exception, including a non-numeric
        /// Context.AccountNumber in Convert.ToInt64, is logged as fatal and rethrown wrapped in a
        /// new Exception, with the original as the inner exception.
        /// </summary>
        public AppErrors getStatusForIRP(SessionContext Context, string appLevel)
        {
            logger.debug("Entering in getStatusForIRP()");
            AppErrors appErrors = new AppErrors();
            int i = 0;
            FleetDto[] fleetDtoArr = null;
            EntClientDto entClientDto = new EntClientDto();
            AccountDto accountDto = new AccountDto();
            // Maps a resource label to the raw status code of every level that was checked,
            // whether it matched or not, so the message can show all of them; matrix keys are
            // unique, so each label is added at most once as long as the three labels differ.
            Dictionary<string, string> statusDescByKey = new Dictionary<string, string>();
            try
            {
                Dictionary<string, string> mtchs = new Dictionary<string, string>();
                // Each entry pairs a level key with a comma-separated list of blocking status
                // codes for this appLevel; CUST, IACT and IFLT are the only keys acted on.
                mtchs = _StatusEditMatrix.getStatusMatrixAction(appLevel);
                accountDto = _accountDao.fetchAccount(Convert.ToInt64(Context.AccountNumber));
                foreach (KeyValuePair<string, string> st in mtchs)
                {

                    if (st.Key == "CUST" && accountDto != null)
                    {
                        entClientDto = _iEntCustomerQueryService.getEntClientDtoByCan(accountDto.Can);
                        if (entClientDto != null)
                        {

                            // Internal users on IPAY or IAUD are not blocked by a customer status
                            // of C or I, and that customer status is also left out of the message.
                            if (Context.IsInternal
                                    && StringUtil.equalsIgnoreCaseOr(appLevel, "IPAY", "IAUD")
                                    && StringUtil.equalsIgnoreCaseOr(entClientDto.clientStatus, "C", "I"))
                            {
                                //do nothing 
                            }
                            else
                            {
                                statusDescByKey.Add(AppResources.lblCustomer, entClientDto.clientStatus);
                                // Split does not trim, so codes must match exactly; for example
                                // "S,R" blocks status "R", but "S, R" yields " R", which does not
                                // match it.
                                if (st.Value.Split(',').Contains(entClientDto.clientStatus))
                                {
                                    i++;                               // check for the customer level status
                                }
                            }
                        }
                    }

                    if (st.Key == "IACT")
                    {
                        if (accountDto != null)
                        {
                            statusDescByKey.Add(AppResources.lbtnAccount, accountDto.AcStatusInd);
                            if (st.Value.Split(',').Contains(accountDto.AcStatusInd))
                            {
                                i++;                                                                             // check for the account level status
                            }
                        }
                    }

                    if (st.Key == "IFLT")
                    {
                        // Functions RWC, RNC and REI ask for fleet rows ordered descending on
                        // FL_EXP_CCYY, and other functions search by the exact expiry month and
                        // year. Either way only element 0 is read, and a null or empty result
                        // skips the fleet level.
                        if ((Context.IrpFunction != null) && ((Context.IrpFunction.Equals("RWC") || Context.IrpFunction.Equals("RNC") || Context.IrpFunction.Equals("REI"))))
                        {
                            fleetDtoArr = _fleetDao.getFleetDtoForMaxYear(Context.AccountNumber, Context.FleetNumber, Context.FleetExpCcYy, Context.FleetExpMm, "FL_EXP_CCYY", SortDirection.DESC);
                        }
                        else
                        {
                            fleetDtoArr = _fleetDao.searchFleetAccFleetNoMonthYear(Context.AccountNumber, Context.FleetNumber, Context.FleetExpMm, Context.FleetExpCcYy);
                        }
                        if (fleetDtoArr != null)
                        {
                            if (fleetDtoArr.Length != 0)
                            {
                                statusDescByKey.Add(AppResources.lblFleet, fleetDtoArr[0].FltStatus);
                                if (st.Value.Split(',').Contains(fleetDtoArr[0].FltStatus))
                                {
                                    i++;
                                }
                                // check for the Fleet level status

                            }
                        }
                    }
                }

                // A positive count means statusDescByKey has at least one entry, so the trailing
                // ", " removed below always exists. Example: with the account checked and matching
                // and the fleet checked but not matching, the first argument is the two labels
                // joined by '/' and the second is each label with its description, separated by ",
                // ".
                if (i > 0)
                {
                    String aaa;
                    var dict = statusDescByKey.Keys.ToArray();
                    aaa = StringUtil.join(dict, '/');

                    StringBuilder sb = new StringBuilder();
                    foreach (KeyValuePair<string, string> kvp in statusDescByKey)
                    {
                        string cust = null;
                        if (kvp.Key.Equals(AppResources.lblCustomer))
                        {
                            // Each label picks its own code table for the description lookup in
                            // the user's preferred language; a label matching none of the three
                            // would append a null description.
                            cust = _iCodeTableQueryService.getCodeTableDesc("ENTCLSTS", kvp.Value, Context.UserLanguagePref);
                        }
                        else if (kvp.Key.Equals(AppResources.lbtnAccount))
                        {
                            cust = _iCodeTableQueryService.getCodeTableDesc("IACCSTS", kvp.Value, Context.UserLanguagePref);
                        }
                        else if (kvp.Key.Equals(AppResources.lblFleet))
                        {
                            cust = _iCodeTableQueryService.getCodeTableDesc("FLTSTS", kvp.Value, Context.UserLanguagePref);
                        }
                        sb.Append(kvp.Key);
                        sb.Append(": ");
                        sb.Append(cust);
                        sb.Append(", ");
                    }
                    String stringWithSeperator = sb.ToString();
                    String aaaa = stringWithSeperator.Substring(0, sb.Length - 2);
                    appErrors.addAppError(new AppError(String.Format(UtilSettings.ErrorMessages(ErrorMessages.GEN1435), aaa, aaaa)));
                }


            }
            catch (Exception e)
            {
                logger.fatal("Exception in fetching getStatusForIRP() from database." + e.Message, e);
                throw new Exception("Exception while getStatusForIRP() from database." + e.Message, e);
            }
            logger.debug("Existing in getStatusForIRP()");

            return appErrors;
        }
    }
}
