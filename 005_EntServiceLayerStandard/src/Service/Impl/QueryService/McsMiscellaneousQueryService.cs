/*
 * Query side of a miscellaneous fee flow. getNextModule picks the next screen from the cart
 * payment state of an invoice. getMcsMiscellaneousFeeDtoList loads the fee rows for an account,
 * invoice and session. populateIrpSessionContext copies the tab header, account, session and
 * transaction id into a SessionContext, taking them from the first of those fee rows. That gives
 * the usual order: load the fee list, then populate the context from it. All three methods log
 * failures as fatal and rethrow them wrapped in a plain Exception.
 */
using EntServiceLayer.Standard.Service.IQuery;
using GenDao = GenDataLayer.Standard.Dao;
using GenQueryService = GenServiceLayer.Standard.Service.IQuery;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;
using Constants = Utility.Standard.Util.Constants;
using System.Collections.Generic;
using System;
using System.Linq;

namespace EntServiceLayer.Standard.Service.Impl.QueryService
{
    public class McsMiscellaneousQueryService : IMcsMiscellaneousQueryService
    {
        private static AppLogger logger = new AppLogger(typeof(McsMiscellaneousQueryService));

        private readonly GenDao.McsMiscellaneousFeeDao _McsMiscellaneousFeeDao;
        private readonly GenDao.ServiceTransDao _ServiceTransDao;
        private readonly GenQueryService.ICdTabQueryService _CdTabQueryService;
        private readonly GenQueryService.ICdFunctionQueryService _CdFunctionQueryService;
        private readonly GenQueryService.ICartQueryService _CartQueryService;

        public McsMiscellaneousQueryService(GenDao.McsMiscellaneousFeeDao mcsMiscellaneousFeeDao, GenDao.ServiceTransDao serviceTransDao,
            GenQueryService.ICdTabQueryService cdTabQueryService, GenQueryService.ICdFunctionQueryService cdFunctionQueryService, GenQueryService.ICartQueryService cartQueryService
            )
        {

            this._McsMiscellaneousFeeDao = mcsMiscellaneousFeeDao;
            this._ServiceTransDao = serviceTransDao;
            this._CdTabQueryService = cdTabQueryService;
            this._CdFunctionQueryService = cdFunctionQueryService;
            this._CartQueryService = cartQueryService;
        }
      
        /// <summary>
        /// Only invoice affects the result; accountNbr and sessionNbr are used only for logging.
        /// For example, invoice "1234" with a cart payment row found for now gives "PAYMENT", and
        /// no row gives "Miscellaneous".
        /// </summary>
        public String getNextModule(String accountNbr, String invoice, String sessionNbr)
        {
            logger.debug("Entered in -- WorkInProgressServiceImpl.getNextModule()");

            // The inputs are collected so the fatal log line can record them if the lookup throws.
            Dictionary<string, object> parameters = new Dictionary<string, object>();
            parameters.Add("accountNbr", accountNbr);
            parameters.Add("invoice", invoice);
            parameters.Add("sessionNbr", sessionNbr);
            string NextModule = "";

            try
            {
                // The invoice string goes through StringUtil.ConvertToInt, and the lookup is done
                // for the current date and time.
                MvCartInvPayDto mvCartInvPayDto = _CartQueryService.getMvCartInvPayDtobyInvIdforCurrentDt(StringUtil.ConvertToInt(invoice), DateTime.Now);
                if(mvCartInvPayDto != null)
                {
                    //then we skip all the other modules and just go to payment
                    NextModule = "PAYMENT";
                }
                else
                {
                    NextModule = "Miscellaneous";
                }
            }
            catch (Exception exception)
            {
                logger.fatal("Exit from -- WorkInProgressServiceImpl.getNextModule()-:Data[" + SerializationUtil.GiveStringOfParas(parameters) + "]" + "-- error exception : " + exception);
                throw new Exception("Exception in WorkInProgressServiceImpl.getNextModule :" + exception.Message, exception);
            }
            finally { }

            logger.debug("Exit from -- WorkInProgressServiceImpl.getNextModule()");

            return NextModule;
        }

      
        /// <summary>
        /// Fills the session context from a fee list, which must not be empty. An empty list makes
        /// the index 0 access below throw, and that exception is then wrapped and rethrown.
        /// </summary>
        public void populateIrpSessionContext(List<McsMiscellaneousFeeDto> miscellaneousFeeDto, SessionContext Context)
        {
            try
            {
                string functionCode = "MISCELLANEOUS_FEE";
                CdFunctionDto cdFunctionDto = this._CdFunctionQueryService.getCdFunctionDto(functionCode);
                // If the function lookup or the tab lookup returns null, the header is left
                // untouched, but the account, session and transaction fields are still set.
                if (cdFunctionDto != null)
                {
                    CdTabDto cdTabDto = this._CdTabQueryService.getCdTabDtoByFunctionID(cdFunctionDto.FunctionId);
                    if (cdTabDto != null)
                    {
                        // English uses TabName and French uses TabNamef, both in proper case. Any
                        // other language preference leaves SupplementDescHeader as it was.
                        if (StringUtil.equalsIgnoreCase(Context.UserLanguagePref, Constants.LanguagePreferences.ENGLISH))
                        {
                            Context.SupplementDescHeader = Constants.AppUtil.ChangeToProperCasing(cdTabDto.TabName);
                        }
                        else if (StringUtil.equalsIgnoreCase(Context.UserLanguagePref, Constants.LanguagePreferences.FRENCH))
                        {
                            Context.SupplementDescHeader = Constants.AppUtil.ChangeToProperCasing(cdTabDto.TabNamef);
                        }
                    }
                }

                // Only the first fee row supplies the account and session; the other rows are not
                // read.
                Context.AccountNumber = miscellaneousFeeDto[0].AccountNbr;
                Context.SessionNbr = miscellaneousFeeDto[0].SessionNbr;

                // The transaction id is found from the first row's session number. A null result
                // makes the next line throw, and the catch below wraps that exception.
                ServiceTransDto serviceTransDto = this._ServiceTransDao.getTransactionIdFor(miscellaneousFeeDto[0].SessionNbr);
                int ServiceTransId = serviceTransDto.ServiceTransId;

                Context.TransectionId = ServiceTransId;
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in WIPPermitServiceImpl.populateIrpSessionContext(). Exception: " + exception.ToString());
                // Both the log line and the rethrown message carry the full exception text, stack
                // trace included.
                throw new Exception("Exception in WIPPermitServiceImpl.populateIrpSessionContext(). Exception: " + exception.ToString(), exception);
            }
            finally
            {
            }
        }

        /// <summary>
        /// Hands all three keys to the DAO unchanged and returns its list as is, which may be null
        /// or empty.
        /// </summary>
        public List<McsMiscellaneousFeeDto> getMcsMiscellaneousFeeDtoList(string AccountNumber, string Invoice, string SessionNbr)
        {

            logger.debug("Entering McsMiscellaneousQueryService.getMcsMiscellaneousFeeDtoList()");

            List<McsMiscellaneousFeeDto> mcsMiscellaneousFeeDtoList = null;

            try
            {
                mcsMiscellaneousFeeDtoList = _McsMiscellaneousFeeDao.getMcsMiscellaneousFeeDtoList(AccountNumber, Invoice, SessionNbr);

            }
            catch (Exception exp)
            {
                logger.fatal("Exception in McsMiscellaneousQueryService.getMcsMiscellaneousFeeDtoList():" + exp);
                throw new Exception("Exception in McsMiscellaneousQueryService.getMcsMiscellaneousFeeDtoList():" + exp.Message, exp);
            }

            logger.debug("Exiting McsMiscellaneousQueryService.getMcsMiscellaneousFeeDtoList()");

            return mcsMiscellaneousFeeDtoList;
        }


    }
}
