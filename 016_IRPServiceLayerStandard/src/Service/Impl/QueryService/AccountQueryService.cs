/*
 * Serves account lookups and account validation for the IRP service layer. Most public methods
 * hand one call to AccountDao or AccountHistDao, log entry and exit, and on failure wrap the error
 * in a new Exception that keeps the original as InnerException. The validation methods combine
 * these reads with client lookups from the enterprise customer service, IFTA lookups and
 * customer-service calls made through the UIC connector. They report their results either as
 * AppErrors collections or as small integer status codes. accountCanValidate and
 * accountTinCanValidate each resolve a client first and then hand off to accountTinValidate, so
 * the three share one set of outcome codes. Apart from the injected collaborators and a static
 * logger the class keeps no state, so its methods can be called in any order.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using GenServiceLayer.Standard.Service.IQuery;
using IRPDataLayer.Standard.Dao;
using IRPServiceLayer.Standard.Enterprise.Service.IQuery;
using IRPServiceLayer.Standard.Service.IQuery;
using IRPUICOutbound.Standard.Service.IQuery;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IFTA;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Dto.Mobile;
using Utility.Standard.Dto.UIC;
using Utility.Standard.Resources;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Vo;
using Utility.Standard.Vo.Enterprise;
using Utility.Standard.Vo.IRP;
using Utility.Standard.Vo.MCE;

using Error = Utility.Standard.Vo.MCE.Error;
namespace IRPServiceLayer.Standard.Service.Impl.QueryService
{
    public class AccountQueryService : IAccountQueryService
    {
        /// <summary>
        /// Role lookup by name, used only when convertToWebMvUserRoleDto picks the RoleId for a
        /// generated web user.
        /// </summary>
        readonly IMvRoleQueryService _iMvRoleQueryService;
        /// <summary>
        /// Backs the account lookups, searches and counts, and is also read directly inside
        /// accountTinValidate and validateAccount.
        /// </summary>
        private readonly AccountDao _accountDao;
        /// <summary>
        /// Backs the history reads: the history list, the single history row by timestamp or uid,
        /// and the paged inquiry-tree data with its count.
        /// </summary>
        private readonly AccountHistDao _accountHistDao;
        private readonly McsIrClientAuditPercentDao mcsIrClientAuditPercentDao;
        /// <summary>
        /// Enterprise client lookups by CAN, TIN or USDOT, plus the CheckMceClientStatus mapping
        /// that both MCE response validators rely on.
        /// </summary>
        private readonly IEntCustomerQueryService _iEntCustomerQueryService;
        /// <summary>
        /// IFTA client lookup, reached only from validateAccountDetailPage when an IFTA account
        /// number is entered, the IFTA application is present and CallIFTAService is on.
        /// </summary>
        private readonly IIFTAQueryServices _iIFTAQueryServices;
        private readonly ICustomerQueryService _iCustomerQueryService;
		/// <summary>
		/// Sends the ProgramInfo and CustomerInfo requests; the caller casts ResponseDto to
		/// QueryProgramInfoVo or CustomerInfoResponseVo to match the OperationName it sent.
		/// </summary>
		private readonly GenOutbound.Standard.UICService.Service.IQuery.IUICConnectorQueryService _iUICConnectorQueryService;
		/// <summary>
		/// Static, so one logger is shared by every instance; the wrappers log debug on entry and
		/// exit and fatal before rethrowing.
		/// </summary>
		private static AppLogger logger = new AppLogger(typeof(AccountQueryService));

        /// <summary>
        /// Only stores the collaborators and checks none for null, so a missing dependency shows up
        /// as a NullReferenceException on the first method that uses it.
        /// </summary>
        public AccountQueryService(AccountDao accountDao, 
            AccountHistDao accountHistDao, 
            McsIrClientAuditPercentDao mcsIrClientAuditPercentDao, 
            IMvRoleQueryService iMvRoleQueryService, 
            IEntCustomerQueryService iEntCustomerQueryService, 
            IIFTAQueryServices iIFTAQueryServices, 
            ICustomerQueryService iCustomerQueryService,
            GenOutbound.Standard.UICService.Service.IQuery.IUICConnectorQueryService iUICConnectorQueryService)
        {
            _iMvRoleQueryService = iMvRoleQueryService;
            _accountDao = accountDao;
            _accountHistDao = accountHistDao;
            this.mcsIrClientAuditPercentDao = mcsIrClientAuditPercentDao;
            this._iEntCustomerQueryService = iEntCustomerQueryService;
            this._iIFTAQueryServices = iIFTAQueryServices;
            this._iCustomerQueryService = iCustomerQueryService;
            this._iUICConnectorQueryService = iUICConnectorQueryService;
        }

        /// <summary>
        /// Passes the search criteria straight to the DAO. A failure is rethrown as a plain
        /// Exception whose message ends with the base exception's ToString, which carries type,
        /// message and stack trace, so callers can reach the DAO's own exception type only through
        /// InnerException.
        /// </summary>
        public SearchAccountDto[] searchAccount(SearchAccountDto query)
        {
            logger.debug("Entering AccountQueryService.searchAccount()");
            SearchAccountDto[] result = null;
            try
            {
                // Whatever the DAO returns, including an empty array, is handed back unchanged.
                result = _accountDao.searchAccount(query);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception while fetching AccountQueryService.searchAccount() from database.", ex);
                throw new Exception("Exception while fetching AccountQueryService.searchAccount() from database." + ex.GetBaseException()?.ToString(), ex);
            }

            logger.debug("Exiting AccountQueryService.searchAccount()");
            return result;

        }

        /// <summary>
        /// Makes the same DAO call as fetchAccount and getAccDtoOnly; the three differ only in log
        /// text and in the wording of the wrapped exception message.
        /// </summary>
        public AccountDto getAccount(long accountNbr)
        {
            logger.debug("Entering AccountService.getAccount()");
            AccountDto accountDto = null;
            List<EntClientAddressDto> dtos = new List<EntClientAddressDto>();
            try
            {
                accountDto = _accountDao.fetchAccount(accountNbr);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception while fetching AccountService.getAccount() from database.", ex);
                throw new Exception("Exception while fetching AccountService.getAccount() from database." + ex.GetBaseException()?.ToString(), ex);
            }
            finally
            {
            }

            logger.debug("Exiting AccountService.getAccount()");
            return accountDto;
        }

        /// <summary>
        /// Looks an account up by CAN; accountTinValidate calls the DAO's getCANAccount directly,
        /// so it bypasses the logging and wrapping done here.
        /// </summary>
        public AccountDto getCANAccount(int can)
        {
            logger.debug("Entering AccountService.getCANAccount()");
            AccountDto accountDto = null;
            try
            {
                accountDto = _accountDao.getCANAccount(can);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception while fetching AccountService.getCANAccount() from database.", ex);
                throw new Exception("Exception while fetching AccountService.getCANAccount() from database." + ex.GetBaseException()?.ToString(), ex);
            }
            finally
            {
            }

            logger.debug("Exiting AccountService.getCANAccount()");
            return accountDto;
        }

        /// <summary>
        /// Looks an account up by TIN through the DAO and returns its AccountDto as is.
        /// </summary>
        public AccountDto getTINAccount(int TINNbr)
        {
            logger.debug("Entering AccountService.getTINAccount()");
            AccountDto accountDto = null;
            try
            {
                accountDto = _accountDao.getTINAccount(TINNbr);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception while fetching AccountService.getTINAccount() from database.", ex);
                throw new Exception("Exception while fetching AccountService.getTINAccount() from database." + ex.GetBaseException()?.ToString(), ex);
            }
            finally
            {
            }

            logger.debug("Exiting AccountService.getTINAccount()");
            return accountDto;
        }

        /// <summary>
        /// Single-criterion USDOT lookup; the overload further down also passes a TIN to the DAO.
        /// </summary>
        public AccountDto getUsdotAccount(int UsdotNbr)
        {
            logger.debug("Entering AccountService.getUsdotAccount()");
            AccountDto accountDto = null;
            try
            {
                accountDto = _accountDao.getUsdotAccount(UsdotNbr);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception while fetching AccountService.getUsdotAccount() from database.", ex);
                throw new Exception("Exception while fetching AccountService.getUsdotAccount() from database." + ex.GetBaseException()?.ToString(), ex);
            }
            finally
            {
            }

            logger.debug("Exiting AccountService.getUsdotAccount()");
            return accountDto;
        }

        /// <summary>
        /// Takes no input; the number comes entirely from the DAO, and the initial 0 is always
        /// overwritten or an exception escapes.
        /// </summary>
        public long getAccountNo()
        {
            logger.debug("Entering AccountQueryService.getAccountNo()");
            long result = 0;
            try
            {
                result = _accountDao.getAccountNo();
            }
            catch (Exception ex)
            {
                logger.fatal("Exception while fetching AccountQueryService.getAccountNo() from database.", ex);
                throw new Exception("Exception while fetching AccountQueryService.getAccountNo() from database." + ex.GetBaseException()?.ToString(), ex);
            }

            logger.debug("Exiting AccountQueryService.getAccountNo()");
            return result;
        }

        public AddressDto getAddress(AccountDto accountDto, string addrType)
        {
            logger.debug("Entering AccountQueryService.getAddress()");
            AddressDto addressDto = null;

            List<EntClientAddressDto> dtos = null;
            try
            {
                dtos = null;
                foreach (EntClientAddressDto dto in dtos)
                {
                    if (StringUtil.equalsIgnoreCase(dto.getAddrType(), addrType))
                    {
                        addressDto = new AddressDto();
                        addressDto.AccountNbr = accountDto.AccountNbr;
                        addressDto.CityCd = dto.cityCd;
                        addressDto.CityDesc = dto.city;
                        addressDto.JUR = dto.juris;
                        addressDto.Line1 = dto.addrlineOne;
                        addressDto.Line2 = dto.addrlineTwo;
                        addressDto.CountyCode = dto.countyCd;
                        addressDto.CountyDesc = dto.county;
                        addressDto.ZIP = dto.zip;
                    }
                }

            }
            catch (Exception ex)
            {
                logger.fatal("Exception while fetching AccountQueryService.getAddress() from database.", ex);
                throw new Exception("Exception while fetching AccountQueryService.getAddress() from database." + ex.GetBaseException()?.ToString(), ex);
            }

            logger.debug("Exiting AccountQueryService.getAddress()");
            return addressDto;
        }


        /// <summary>
        /// Builds, but does not save, a warning-level mobile alert about the account's status,
        /// stamped with the session's user, workstation and office for both create and last-update
        /// fields.
        /// </summary>
        public AlertDto fillAlertDto(Utility.Standard.Dto.IRP.AccountDto accountDto, Utility.Standard.Util.SessionContext context)
        {

            AlertDto alertDto = new AlertDto();

            // Every channel starts as PEND with an empty failure message, whatever the account
            // status.
            alertDto.AlertType = "ACC_STATUS";
            alertDto.AlertLevel = "WAR";
            alertDto.EmailStatus = "PEND";
            alertDto.TextStatus = "PEND";
            alertDto.MobileStatus = "PEND";


            // Status P selects message IRPALT001 and A selects IRPALT005, each formatted with the
            // account number; any other status leaves Content and ContentMultiLang unset.
            if (StringUtil.equalsIgnoreCase(accountDto.AcStatusInd, "P"))
            {
                alertDto.Content = (string.Format(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPALT001, false, true), accountDto.AccountNbr));
                // Builds one MAlertMessageDto per configured language, so the number of entries
                // follows the multi-language configuration and not this code.
                alertDto.ContentMultiLang = Constants.UtilSettings.GetMultiLanguageErrorMessages(ErrorMessages.IRPALT001, false, true)
                    .Select(x => new MAlertMessageDto
                    {
                        LANGUAGE_PREFERENCE = x.LANGUAGE_PREFERENCE,
                        MESSAGE = string.Format(x.MESSAGE, accountDto.AccountNbr)
                    }).ToList();
            }


            if (StringUtil.equalsIgnoreCase(accountDto.AcStatusInd, "A"))
            {
                alertDto.Content = (string.Format(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPALT005, false, true), accountDto.AccountNbr));
                alertDto.ContentMultiLang = Constants.UtilSettings.GetMultiLanguageErrorMessages(ErrorMessages.IRPALT005, false, true)
                    .Select(x => new MAlertMessageDto
                    {
                        LANGUAGE_PREFERENCE = x.LANGUAGE_PREFERENCE,
                        MESSAGE = string.Format(x.MESSAGE, accountDto.AccountNbr)
                    }).ToList();
            }

            alertDto.CommunicationType = "MBL";
            alertDto.AccountNbr = accountDto.AccountNbr;
            alertDto.AppType = "IRP";
            // For account 12345 this gives "IRP;AC#:12345;FL#:;FLEXPYR:;SUPP#:", with the fleet,
            // expiry and supplement slots left empty.
            alertDto.ProgrameTxnArea = alertDto.AppType + ";AC#:" +
                                       alertDto.AccountNbr.ToString() + ";FL#:;FLEXPYR:;SUPP#:";

            alertDto.ModuleId = "ACC";

            alertDto.EmailFailureMessage = string.Empty;
            alertDto.TextFailureMessage = string.Empty;
            alertDto.MobileFailureMessage = string.Empty;

            // DateTime.Now is read twice, so CreateTs and LastUpdTs can differ by a few ticks.
            alertDto.CreateTs = DateTime.Now;
            alertDto.CreateUserid = context.getUserId();
            alertDto.LastUpdTs = DateTime.Now;
            alertDto.LastUpdUserid = context.getUserId();
            alertDto.WorkstationId = context.WorkstationId;
            alertDto.OfficeId = context.getOfficeId();


            return alertDto;
        }
        /// <summary>
        /// Looks up by USDOT and TIN together; how the DAO combines the two numbers is decided in
        /// the DAO.
        /// </summary>
        public AccountDto getUsdotAccount(int usdotInt, int tinNoInt)
        {
            logger.debug("Entering AccountService.getUsdotAccount()");
            AccountDto accountDto = null;
            try
            {
                accountDto = _accountDao.getUsdotAccount(usdotInt, tinNoInt);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception while fetching AccountQueryService.getUsdotAccount() from database.", ex);
                throw new Exception("Exception while fetching AccountQueryService.getUsdotAccount() from database." + ex.GetBaseException()?.ToString(), ex);
            }

            logger.debug("Exiting AccountService.getUsdotAccount()");
            return accountDto;
        }


        /// <summary>
        /// Returns every history row the DAO finds for the account as an array, while
        /// fetchHistAccounts returns a single row chosen by uid.
        /// </summary>
        public AccountHistDto[] getHistAccounts(int acctNbr)
        {
            logger.debug("Entering AccountService.getHistAccounts()");
            AccountHistDto[] result = null;
            try
            {
                result = _accountHistDao.getHistAccounts(acctNbr);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception while fetching AccountQueryService.getHistAccounts() from database.", ex);
                throw new Exception("Exception while fetching AccountQueryService.getHistAccounts() from database." + ex.GetBaseException()?.ToString(), ex);
            }

            logger.debug("Exiting AccountService.getHistAccounts()");
            return result;
        }

        /// <summary>
        /// Same DAO call as getAccount; kept as a separate entry point with its own log and
        /// exception text.
        /// </summary>
        public AccountDto fetchAccount(long accountNbr)
        {
            logger.debug("Entering AccountService.fetchAccount()");
            AccountDto accountDto = null;
            try
            {
                accountDto = _accountDao.fetchAccount(accountNbr);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception while fetching AccountQueryService.fetchAccount() from database.", ex);
                throw new Exception("Exception while fetching AccountQueryService.fetchAccount() from database." + ex.GetBaseException()?.ToString(), ex);
            }

            logger.debug("Exiting AccountService.fetchAccount()");
            return accountDto;
        }

        /// <summary>
        /// Selects the history row by account number and an exact LastUpdTs value, so the timestamp
        /// must match the stored value precisely.
        /// </summary>
        public AccountHistDto fetchAccountHistDtoByAccountNoAndLastUpdTs(int accountNbr, DateTime LastUpdTs)
        {
            logger.debug("Entering AccountService.fetchAccountHistDtoByAccountNoAndLastUpdTs()");
            AccountHistDto accountDto = null;
            try
            {
                accountDto = _accountHistDao.fetchAccountHistDtoByAccountNoAndLastUpdTs(accountNbr, LastUpdTs);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception while fetching AccountQueryService.fetchAccountHistDtoByAccountNoAndLastUpdTs() from database.", ex);
                throw new Exception("Exception while fetching AccountQueryService.fetchAccountHistDtoByAccountNoAndLastUpdTs() from database." + ex.GetBaseException()?.ToString(), ex);
            }

            logger.debug("Exiting AccountService.fetchAccountHistDtoByAccountNoAndLastUpdTs()");
            return accountDto;
        }


        /// <summary>
        /// Builds and returns a new, empty AppErrors without reading either argument.
        /// </summary>
        public AppErrors validate(EntClientDto entClientDto, SessionContext irpSessionContext)
        {
            logger.debug("start of AccountQueryService.validate()");
            AppErrors errors = new AppErrors();
            logger.debug("End of AccountQueryService.validate()");
            return errors;
        }

        /// <summary>
        /// Returns 1 when the TIN's client and account pass, 2 when the account status check fails,
        /// 3 when no client is found or the client is inactive, 4 when the client's app type is R,
        /// and 5 when the client found by TIN and the client found by its CAN carry different TINs.
        /// Every status other than 1 also appends one AppError to irpErrors.
        /// </summary>
        public int accountTinValidate(int tinNo, SessionContext irpSessionContext, AppErrors irpErrors)
        {
            int validatedStatus = 0;
            logger.debug("start of AccountQueryService.accountTinValidate()");
            String function = irpSessionContext.getIrpFunction();
            EntClientDto clientDto = null;

            try
            {
                // Searches by TIN alone; -1 is passed for the account number and USDOT criteria.
                clientDto = _iEntCustomerQueryService.getSearchClientByAccountNoOrTinOrUsdot(-1, tinNo, -1);
                if (clientDto != null)
                {
                    // The account is fetched before the status branches so that both the active
                    // branch and the final fallback branch can apply isStatusAllowed to it.
                    AccountDto aDto = _accountDao.getCANAccount(clientDto.getCan());

                    // Active clients go through three checks in order, and the first one that
                    // fails decides the code: TIN consistency, then app type R, then account
                    // status.
                    if (StringUtil.equalsIgnoreCase(clientDto.getClientStatus(), EntClientDto.STATUS_ACTIVE))
                    {
                        EntClientDto eclientDto = _iEntCustomerQueryService.getEntClientDtoByCan(clientDto.getCan());
                        // A null result from the CAN lookup skips this check and moves on to the
                        // app-type test.
                        if (eclientDto != null && eclientDto.getTin() != tinNo)
                        {
                            // Code 5 is the only error here built with a literal message text and
                            // not a configured ErrorMessages entry.
                            validatedStatus = 5;
                            AppError err = new AppError("global", "global.error.msg", "Client does not exist .", "IRP:00010", false);
                            irpErrors.addAppError(err);
                        }
                        else if (StringUtil.equals(clientDto.getClientAppType(), "R"))
                        {
                            // Code 4 attaches its error to the clientId field, while the other
                            // errors use the global field.
                            validatedStatus = 4;
                            AppError err = new AppError("clientId", Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPACC03), "IRP:00010");
                            irpErrors.addAppError(err);
                        }
                        else if (aDto != null && !isStatusAllowed(aDto))
                        {
                            // A null account skips the status check, so an active client without
                            // an account row reaches code 1.
                            validatedStatus = 2;
                            AppError err = new AppError("global", "global.error.msg", Constants.UtilSettings.ErrorMessages(ErrorMessages.GEN1002), "IRP:00010");
                            irpErrors.addAppError(err);
                        }
                        else
                        {

                            // Code 1 leaves irpErrors untouched.
                            validatedStatus = 1;
                        }
                    }
                    else
                    if (StringUtil.equalsIgnoreCase(clientDto.getClientStatus(), Constants.EntClientStatusCodes.INACTIVE))
                    {
                        // An INACTIVE client gets GEN1003 and code 3, the same as a TIN that
                        // matches no client.
                        AppError err = new AppError("global", "global.error.msg", Constants.UtilSettings.ErrorMessages(ErrorMessages.GEN1003), "IRP:00010", false);
                        irpErrors.addAppError(err);
                        validatedStatus = 3;
                    }
                    else
                    if (aDto != null && !isStatusAllowed(aDto))
                    {
                        // A status that is neither active nor inactive still passes when the
                        // account row is null or isStatusAllowed returns true.
                        validatedStatus = 2;
                        AppError err = new AppError("global", "global.error.msg", Constants.UtilSettings.ErrorMessages(ErrorMessages.GEN1002), "IRP:00010");
                        irpErrors.addAppError(err);
                    }
                    else
                    {
                        validatedStatus = 1;
                    }
                }
                else
                {
                    // No client for the TIN gives code 3 with GEN1003.
                    AppError err = new AppError("global", "global.error.msg", Constants.UtilSettings.ErrorMessages(ErrorMessages.GEN1003), "IRP:00010", false);
                    irpErrors.addAppError(err);
                    validatedStatus = 3;
                }

            }
            catch (Exception ex)
            {
                // The wrapper here appends only ex.Message, unlike the lookup wrappers, which
                // append the base exception's full ToString.
                logger.fatal("Exception in AccountQueryService.accountTinValidate() " + ex.Message, ex);
                throw new Exception("Exception in AccountQueryService.accountTinValidate() " + ex.Message, ex);
            }
            logger.debug("End of AccountQueryService.accountTinValidate()");
            return validatedStatus;

        }
        /// <summary>
        /// Converts a CAN to its client's TIN and reuses accountTinValidate, so a found client
        /// yields that method's codes 1 to 5.
        /// </summary>
        public int accountCanValidate(int can, SessionContext irpSessionContext, AppErrors irpErrors)
        {


            logger.debug("start of AccountQueryService.accountCanValidate()");
            int accountValidateStatus = 0;
            AccountDto accountDto = new AccountDto();
            try
            {
                EntClientDto ClientDto = _iEntCustomerQueryService.getEntClientDtoByCan(can);
                if (ClientDto != null)
                {
                    // The shared irpErrors collection receives whatever errors accountTinValidate
                    // adds.
                    accountValidateStatus = accountTinValidate(ClientDto.getTin(), irpSessionContext, irpErrors);
                }
                else
                {
                    // Unknown CAN gives code 3 with GEN1003, the same pair accountTinValidate uses
                    // for an unknown TIN.
                    accountValidateStatus = 3;
                    AppError err = new AppError("global", "global.error.msg", Constants.UtilSettings.ErrorMessages(ErrorMessages.GEN1003), "IRP:00010", false);
                    irpErrors.addAppError(err);
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in AccountQueryService.accountCanValidate():" + ex.Message, ex);
                throw new Exception("Exception in AccountQueryService.accountCanValidate():" + ex.Message, ex);
            }

            logger.debug("End of AccountQueryService.accountCanValidate()");
            return accountValidateStatus;
        }

        /// <summary>
        /// The codes mean different things from those of accountTinValidate: 2 here means the
        /// supplied TIN does not match the CAN's client, and 4 means the CAN has no client.
        /// </summary>
        public int accountTinCanValidate(int can, int tinNo, SessionContext irpSessionContext, AppErrors irpErrors)
        {
            logger.debug("start of AccountQueryService.accountTinCanValidate()");
            int accountValidateStatus = 0;
            try
            {
                EntClientDto ClientDto = _iEntCustomerQueryService.getEntClientDtoByCan(can);
                if (ClientDto != null)
                {
                    // Only when CAN and TIN belong to the same client does validation continue by
                    // TIN; for example CAN 100 whose client holds TIN 555 passes on with tinNo 555
                    // and stops with IRPACC05 for tinNo 556.
                    if (ClientDto.getTin() == tinNo)
                    {
                        accountValidateStatus = accountTinValidate(tinNo, irpSessionContext, irpErrors);
                    }
                    else
                    {
                        // Reuses code 2 for a TIN/CAN mismatch, so a caller cannot tell this case
                        // from accountTinValidate's status failure by the code alone.
                        accountValidateStatus = 2;
                        AppError err = new AppError("global", "global.error.msg", Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPACC05), "IRP:00010");
                        irpErrors.addAppError(err);
                    }
                }
                else
                if (ClientDto == null)
                {
                    // An unknown CAN gives code 4 with GEN1004 here, while accountCanValidate
                    // gives code 3 with GEN1003 for the same lookup miss.
                    accountValidateStatus = 4;
                    AppError err = new AppError("global", "global.error.msg", Constants.UtilSettings.ErrorMessages(ErrorMessages.GEN1004), "IRP:00010", false);
                    irpErrors.addAppError(err);
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in AccountQueryService.accountTinCanValidate() " + ex.Message, ex);
                throw new Exception("Exception in AccountQueryService.accountTinCanValidate() " + ex.Message, ex);
            }

            logger.debug("End of AccountQueryService.accountTinCanValidate()");
            return accountValidateStatus;
        }

        /// <summary>
        /// Returns true only when the account status equals STATUS_DISABLED or
        /// STATUS_LOGICALLY_DELETED, ignoring case, and false for every other status.
        /// accountTinValidate adds GEN1002 and code 2 when this returns false, so with an account
        /// row present only those two statuses pass.
        /// </summary>
        public bool isStatusAllowed(AccountDto accountDto)
        {
            logger.debug("start of AccountQueryService.isStatusAllowed()");
            bool isStatusAllowed = false;
            AccountDto aDto = accountDto;
            try
            {
                if (aDto != null && StringUtil.equalsIgnoreCase(aDto.AcStatusInd, EntClientDto.STATUS_ACTIVE))
                {
                    isStatusAllowed = false;
                }
                // Both comparisons go through StringUtil.equalsIgnoreCase, so a status differing
                // only in letter case still counts.
                if ((aDto != null && StringUtil.equalsIgnoreCase(aDto.AcStatusInd, EntClientDto.STATUS_DISABLED)) ||
                    StringUtil.equalsIgnoreCase(aDto.AcStatusInd, EntClientDto.STATUS_LOGICALLY_DELETED))
                {
                    isStatusAllowed = true;
                }
            }
            catch (Exception ex)
            {
                isStatusAllowed = true;
                logger.fatal("Exception in  AccountQueryService.isStatusAllowed() " + ex.Message, ex);
                throw ex;
            }

            logger.debug("Exiting AccountQueryService.isStatusAllowed()");
            return isStatusAllowed;
        }

        /// <summary>
        /// Account inquiry by CAN, TIN and USDOT returning typed rows, while getDsAccountDtosFor
        /// takes the same three values and returns a DataSet.
        /// </summary>
        public SearchAccountDto[] AccInquiry(int can, int tin, int usdot)
        {
            logger.debug("Entering AccountService.AccInquiry()");
            SearchAccountDto[] result = null;
            try
            {
                result = _accountDao.AccInquiry(can, tin, usdot);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception while fetching AccountService.AccInquiry() from database.", ex);
                throw new Exception("Exception while fetching AccountService.AccInquiry() from database." + ex.GetBaseException()?.ToString(), ex);
            }

            logger.debug("Exiting AccountService.AccInquiry()");
            return result;
        }

        /// <summary>
        /// Same three criteria as AccInquiry, returned as a DataSet for callers that bind tables
        /// directly.
        /// </summary>
        public DataSet getDsAccountDtosFor(int can, int tin, int usdot)
        {
            logger.debug("Entering AccountService.getDsAccountDtosFor()");
            DataSet result = null;
            try
            {
                result = _accountDao.getDsAccountDtosFor(can, tin, usdot);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception while fetching AccountService.getDsAccountDtosFor() from database.", ex);
                throw new Exception("Exception while fetching AccountService.getDsAccountDtosFor() from database." + ex.GetBaseException()?.ToString(), ex);
            }

            logger.debug("Exiting AccountService.getDsAccountDtosFor()");
            return result;
        }
        /// <summary>
        /// Passes the given date to the DAO and returns the DataSet unchanged; which rows qualify
        /// is decided in the DAO.
        /// </summary>
        public DataSet getChkNotification(DateTime currDate)
        {
            logger.debug("Entering AccountService.getChkNotification()");
            DataSet result = null;
            try
            {
                result = _accountDao.getChkNotification(currDate);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception while fetching AccountService.getChkNotification() from database.", ex);
                throw new Exception("Exception while fetching AccountService.getChkNotification() from database." + ex.GetBaseException()?.ToString(), ex);
            }

            logger.debug("Exiting AccountService.getChkNotification()");
            return result;
        }

        /// <summary>
        /// Paged, sorted inquiry. currentindex and count select the page, and the DAO writes the
        /// total row count back through totalCount so the caller can size its pager.
        /// </summary>
        public DataSet getDsAccountDtosForInquiry(int can, int parentRin, int tin, int usdot, string LegalName, string FirstName, string LastName, string dbaName, int currentindex, string sortExpression, SortDirection SortDirection, int count, ref int totalCount)
        {
            logger.debug("Entering AccountService.getDsAccountDtosForInquiry()");
            DataSet result = null;
            try
            {
                result = _accountDao.getDsAccountDtosForInquiry(can, parentRin, tin, usdot, LegalName, FirstName, LastName, dbaName, currentindex, sortExpression, SortDirection, count, ref totalCount);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception while fetching AccountService.getDsAccountDtosForInquiry() from database.", ex);
                throw new Exception("Exception while fetching AccountService.getDsAccountDtosForInquiry() from database." + ex.GetBaseException()?.ToString(), ex);
            }

            logger.debug("Exiting AccountService.getDsAccountDtosForInquiry()");
            return result;
        }

        /// <summary>
        /// Returns one history row for the account selected by uid, or whatever the DAO returns
        /// when none matches.
        /// </summary>
        public AccountHistDto fetchHistAccounts(int accountnbr, int uid)
        {
            logger.debug("Entering AccountService.fetchHistAccounts()");
            AccountHistDto result = null;
            try
            {
                result = _accountHistDao.fetchHistAccounts(accountnbr, uid);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception while fetching AccountService.fetchHistAccounts() from database.", ex);
                throw new Exception("Exception while fetching AccountService.fetchHistAccounts() from database." + ex.GetBaseException()?.ToString(), ex);
            }

            logger.debug("Entering AccountService.fetchHistAccounts()");

            return result;
        }

        /// <summary>
        /// Paged history for the inquiry tree; totalRecords is both input and output so the row
        /// count need not be recomputed on every page.
        /// </summary>
        public DataSet fetchHistAccountsForInquiryTree(int accountNbr, int startIndex, int count, ref int totalRecords)
        {
            logger.debug("Entering VehicleServiceImpl.fetchHistAccountsForInquiryTree()");
            DataSet histAccounts = null;
            try
            {
                // The count query runs only when the caller passes 0. For example, the first page
                // sends 0 and gets 42 back, and later pages send 42 so only the page query runs.
                if (totalRecords == 0)
                    totalRecords = _accountHistDao.fetchHistAccountsCountForInquiryTree(accountNbr);

                histAccounts = _accountHistDao.fetchHistAccountsForInquiryTree(accountNbr, startIndex, count);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception at VehicleServiceImpl.fetchHistAccountsForInquiryTree(): ", ex);
                throw new Exception("Exception at VehicleServiceImpl.fetchHistAccountsForInquiryTree(): " + ex.Message, ex);
            }
            logger.debug("exiting VehicleServiceImpl.fetchHistAccountsForInquiryTree()");
            return histAccounts;
        }
        /// <summary>
        /// Returns the row count for the inquiry criteria, or -1 when the DAO reports a timeout, so
        /// callers must treat -1 as unknown and not as a count.
        /// </summary>
        public int getAccountDtosCountForInquiry(int can, int tin, int usdot)
        {
            logger.debug("Entering AccountService.getAccountDtosCountForInquiry()");
            int result = 0;
            try
            {
                result = _accountDao.getAccountDtosCountForInquiry(can, tin, usdot);
            }
            catch (DaoException ex)
            {
                // Only a DaoException that reports a timeout is absorbed; any other DaoException
                // is rethrown with its message.
                if (ex.isTimedOut())
                {
                    logger.fatal("Time out Exception at AccountService.getAccountDtosCountForInquiry()  : ", ex);
                    // The sentinel is returned after the exit log line, the same path a normal
                    // count takes.
                    result = -1;
                }
                else
                {
                    logger.fatal("Exception at AccountService.getAccountDtosCountForInquiry()  : ", ex);
                    throw new Exception("Exception at AccountService.getAccountDtosCountForInquiry() : " + ex.Message, ex);
                }
            }
            catch (Exception ex)
            {
                // Non-DAO failures are wrapped with the base exception text, like the plain lookup
                // wrappers.
                logger.fatal("Exception while fetching AccountService.getAccountDtosCountForInquiry() from database.", ex);
                throw new Exception("Exception while fetching AccountService.getAccountDtosCountForInquiry() from database." + ex.GetBaseException()?.ToString(), ex);
            }

            logger.debug("Exiting AccountService.getAccountDtosCountForInquiry()");
            return result;
        }


        /// <summary>
        /// Returns the DAO's existence flag for the number passed in; false is also the value
        /// before the call.
        /// </summary>
        public bool isCanExist(int accountNbr)
        {
            logger.debug("Entering AccountQueryService.isCanExist()");
            bool result = false;
            try
            {
                result = _accountDao.isCanExist(accountNbr);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception while fetching AccountQueryService.isCanExist() from database.", ex);
                throw new Exception("Exception while fetching AccountQueryService.isCanExist() from database." + ex.GetBaseException()?.ToString(), ex);
            }

            logger.debug("Exiting AccountQueryService.isCanExist()");
            return result;
        }

        /// <summary>
        /// Starts from DateTime.MinValue, but the DAO's value always replaces it unless an
        /// exception escapes.
        /// </summary>
        public DateTime getBadCheckDateByAccounNo(int accountNo)
        {
            logger.debug("Entering AccountQueryService.getBadCheckDateByAccounNo()");
            DateTime badCheckDate = DateTime.MinValue;
            try
            {
                badCheckDate = _accountDao.getBadCheckDateByAccountNo(accountNo);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in AccountQueryService.getBadCheckDateByAccounNo():" + ex);
                throw new Exception("Exception in AccountQueryService.getBadCheckDateByAccounNo():" + ex.Message, ex);
            }

            logger.debug("Exiting AccountQueryService.getBadCheckDateByAccounNo()");
            return badCheckDate;

        }

        /// <summary>
        /// Returns the CAN the DAO maps to this account number.
        /// </summary>
        public int getCan(int accountNbr)
        {
            logger.debug("Entering AccountQueryService.getCan()");
            int iCan = 0;
            try
            {
                iCan = _accountDao.getCan(accountNbr);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in AccountQueryService.getCan():" + ex);
                throw new Exception("Exception in AccountQueryService.getCan():" + ex.Message, ex);
            }

            logger.debug("Exiting AccountQueryService.getCan()");
            return iCan;
        }

        /// <summary>
        /// Adds one GEN1269 message when the account exists and its status is not ACTIVE_CD; a
        /// missing account or an active one returns an empty collection.
        /// </summary>
        public AppErrors validateAccount(int accountNbr)
        {
            logger.debug("start of AccountQueryService.validateAccount()");
            AppErrors appErrors = new AppErrors();
            try
            {
                AccountDto accountDto = _accountDao.fetchAccount(accountNbr);
                // Uses reference inequality on strings, which C# compares by value, so a status
                // differing only in case from ACTIVE_CD still counts as not active.
                if ((accountDto != null) && (accountDto.AcStatusInd != Constants.ACTIVE_CD))
                {
                    string statusInd = "";
                    if (accountDto.AcStatusInd.Equals("I"))
                        statusInd = "Inactive";
                    else
                        statusInd = "Locked";
                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.GEN1269, new String[] { statusInd }));
                }

            }
            catch (Exception ex)
            {
                logger.fatal("Exception in AccountQueryService.validateAccount():" + ex);
                throw new Exception("Exception in AccountQueryService.validateAccount():" + ex.Message, ex);
            }
            logger.debug("Exiting AccountQueryService.validateAccount()");
            return appErrors;
        }

        /// <summary>
        /// Looks an account up by parent RIN; failures log only ex.Message and not the exception
        /// object.
        /// </summary>
        public AccountDto getAccountDtoByParentRIN(int parentRin)
        {
            logger.debug("start of AccountQueryService.getAccountDtoByParentRIN()");
            AccountDto accountDto = null;

            try
            {
                accountDto = _accountDao.getAccountDtoByParentRIN(parentRin);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in AccountQueryService.getAccountDtoByParentRIN():" + ex.Message);
                throw new Exception("Exception in AccountQueryService.getAccountDtoByParentRIN():" + ex.Message, ex);
            }

            logger.debug("Exiting AccountQueryService.getAccountDtoByParentRIN()");
            return accountDto;
        }

        /// <summary>
        /// The new AccountDto is replaced by the DAO result, so the caller gets exactly what
        /// fetchAccount returns.
        /// </summary>
        public AccountDto getAccDtoOnly(long accNo)
        {
            AccountDto accDto = new AccountDto();
            try
            {
                accDto = _accountDao.fetchAccount(accNo);

            }
            catch (Exception ex)
            {
                logger.fatal("Exception while Updating AccountQueryService.getAccDtoOnly() to database.", ex);
                throw new Exception("Exception while Updating AccountQueryService.getAccDtoOnly() to database." + ex.GetBaseException()?.ToString(), ex);
            }
            return accDto;
        }
        /// <summary>
        /// Builds an active external web user for a CAN. The user id is WEB_USER_ID_PREFIX followed
        /// by the CAN's text, the user name is the CAN text alone, and the account is set to start
        /// today, as a first login with the default theme.
        /// </summary>
        private MvUserDto convertToWebMvUserDto(int canId, SessionContext irpContext)
        {
            MvUserDto mvUserDTO = new MvUserDto();

            // Populating Mv_User table
            mvUserDTO.UserId = Constants.WEB_USER_ID_PREFIX + StringUtil.numberToString(canId);
            // For CAN 4567 the user name is "4567" and the user id is the prefix followed by
            // "4567".
            mvUserDTO.UserName = StringUtil.numberToString(canId);
            mvUserDTO.UserStatusInd = "A";
            mvUserDTO.UserStatusTs = DateTime.Now;
            mvUserDTO.UserBeginDt = DateTime.Now.Date;
            mvUserDTO.UserEndDt = StringUtil.ConvertToDateTime("");
            mvUserDTO.UserPrefer = "DefaultTheme";
            mvUserDTO.UserType = "E";
            mvUserDTO.UserLanguagePreference = "E";
            mvUserDTO.LoginAttemptCount = 0;
            mvUserDTO.CreateTs = DateTime.Now;
            mvUserDTO.CreateUserid = irpContext.getUserId();
            mvUserDTO.LastUpdTs = DateTime.Now;
            mvUserDTO.LastUpdUserid = irpContext.getUserId();
            mvUserDTO.WorkstationId = irpContext.WorkstationId;
            mvUserDTO.OfficeId = irpContext.getOfficeId();
            mvUserDTO.IsFirstLoginInd = "N";
            mvUserDTO.AccountNo = canId;
            mvUserDTO.UserExistsF = "N";
            return mvUserDTO;
        }

        /// <summary>
        /// The role follows the client type: the service-provider role for SRVC_PRVDR, compared
        /// ignoring case, and the role named EXTERNAL for every other type, including null.
        /// </summary>
        private MvUserRoleDto convertToWebMvUserRoleDto(int canId, String clientType, SessionContext irpContext)
        {
            MvUserRoleDto mvUserRoleDTO = new MvUserRoleDto();
            // Populating Mv_User_Role
            mvUserRoleDTO.UserId = Constants.WEB_USER_ID_PREFIX + StringUtil.numberToString(canId);
            // The user id is built the same way as in convertToWebMvUserDto, so the role row links
            // to that user.
            if (StringUtil.equalsIgnoreCase(clientType, Constants.Rooll.SRVC_PRVDR))
            {
                MvRoleDto mvRoleDto1 = _iMvRoleQueryService.getMvRoleDtoByName(Constants.Rooll.SRVC_PRVDR);
                mvUserRoleDTO.RoleId = mvRoleDto1.RoleId;
            }
            else
            {
                MvRoleDto mvRoleDto2 = _iMvRoleQueryService.getMvRoleDtoByName("EXTERNAL");
                mvUserRoleDTO.RoleId = mvRoleDto2.RoleId;
            }

            // The location comes from WebUserLocation in the configuration, not from the session's
            // office.
            mvUserRoleDTO.LocId = Constants.UtilSettings.WebUserLocation;
            mvUserRoleDTO.CdEffDt = DateTime.Now;
            mvUserRoleDTO.CreateTs = DateTime.Now;
            mvUserRoleDTO.CreateUserid = irpContext.getUserId();
            mvUserRoleDTO.LastUpdTs = DateTime.Now;
            mvUserRoleDTO.LastUpdUserid = irpContext.getUserId();
            mvUserRoleDTO.WorkstationId = irpContext.WorkstationId;
            mvUserRoleDTO.OfficeId = irpContext.getOfficeId();
            return mvUserRoleDTO;
        }

        /// <summary>
        /// Builds the initial security row: the password is WEB_USER_PASSWORD_PREFIX plus the last
        /// four characters of tinID, and the secret question and answer start empty.
        /// </summary>
        private MvUserSecurityDto convertToWebMvUserSecurityDto(int canId, String tinID, SessionContext irpContext)
        {
            // For tinID "123456789" this takes "6789"; tinID must hold at least four characters,
            // or Substring throws ArgumentOutOfRangeException.
            String expPwd = tinID.ToString().Substring(tinID.Length - 4, 4);
            string userPassword = Constants.WEB_USER_PASSWORD_PREFIX + expPwd;

            MvUserSecurityDto securityDTO = new MvUserSecurityDto();

            securityDTO.UserId = Constants.WEB_USER_ID_PREFIX + StringUtil.numberToString(canId);
            securityDTO.PasswordEffTs = DateTime.Now;

            // The expiry is counted from midnight today, so an interval of 90 sets PasswordExpDt
            // to today plus 90 days, not now plus 90 days.
            double days = Convert.ToDouble(Constants.UtilSettings.EXTERNAL_USER_INTERVAL);
            securityDTO.PasswordExpDt = DateTime.Today.AddDays(days);

            securityDTO.UserSecretQuestion = String.Empty;
            securityDTO.UserSecretAnswer = String.Empty;
            securityDTO.LastUpdTs = DateTime.Now;
            securityDTO.UserPassword = userPassword;
            securityDTO.CreateTs = DateTime.Now;
            securityDTO.CreateUserid = irpContext.getUserId();
            securityDTO.LastUpdUserid = irpContext.getUserId();
            securityDTO.WorkstationId = irpContext.WorkstationId;
            securityDTO.OfficeId = irpContext.getOfficeId();
            return securityDTO;
        }

        /// <summary>
        /// Validates the account detail form and collects every failing rule into one AppErrors
        /// instead of stopping at the first. Several rules apply only when IrpFunction is
        /// update_account, and some depend on the configured base jurisdiction.
        /// </summary>
        public AppErrors validateAccountDetailPage(AccountDetailVo mdlAccountDetail, SessionContext context)
        {
            AppErrors err = new AppErrors();
            bool isTearSuspensionDaysError = false;

            // For base jurisdiction MO a TIN is required: an empty TIN or one converting to 0 adds
            // MCEGEN02 with the TIN label.
            if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "MO") && (!StringUtil.isNotEmpty(mdlAccountDetail.TIN) || StringUtil.ConvertToInt(mdlAccountDetail.TIN) == 0))
            {
                err.addAppError(String.Format(Constants.UtilSettings.MTInterfacesErrorMessages(ErrorMessages.MCEGEN02, true), AppResources.lblTin));
            }
            // Only the first address's jurisdiction is checked against AllowedPhyscialJur; a
            // mismatch adds IRPACC22 and also stores the collection on context.AppErrors.
            if (mdlAccountDetail.Addressess != null && mdlAccountDetail.Addressess[0] != null)
            {
                if (!StringUtil.equalsIgnoreCaseOr(mdlAccountDetail.Addressess[0].Jur, Constants.AllowedPhyscialJur))
                {
                    err.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPACC22));
                    context.AppErrors = err;
                }
            }
            if (mdlAccountDetail.AccountStatus == "A")
            {
                EntClientDto ClientDto =
                _iEntCustomerQueryService.getEntClientDtoByCan(StringUtil.ConvertToInt(mdlAccountDetail.AccountNo));
            }
            // Status S requires an MCSIP level; whitespace alone counts as empty.
            if (mdlAccountDetail.AccountStatus == "S" && StringUtil.isEmptyTrim(mdlAccountDetail.MCSIPLevel))
            {
                err.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPACC54));
            }

            //Comment Error
            if (context.IsInternal && mdlAccountDetail.AccountStatus == "L" && context.IrpFunction == "update_account")
            {
                int SelCount = 0;
                if (mdlAccountDetail.LockForAudit)
                {
                    SelCount++;
                }
                if (mdlAccountDetail.Other)
                {
                    SelCount++;
                }
                if (SelCount == 0)
                {
                    err.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPACC25));
                }
            }
            if (mdlAccountDetail.Other && context.IrpFunction == "update_account")
            {
                // Choosing Other on update needs at least one comment: a null comments model or an
                // empty CommentList adds IRPACC24.
                if (mdlAccountDetail.commentsVM1 == null || (mdlAccountDetail.commentsVM1 != null && mdlAccountDetail.commentsVM1.CommentList.ToList().Count == 0))
                {
                    err.addAppError(new AppError("", Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPACC24), ""));
                }

            }
            // Certified cheque on update requires a cheque date, tested by whether its text form
            // is empty.
            if (mdlAccountDetail.CertifiedCheque && context.IrpFunction == "update_account")
            {
                if (mdlAccountDetail.CertifiedChequeDate.ToString() == string.Empty)
                {
                    err.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT101", new String[] { AppResources.lblCertifiedChequeDate }));

                }

            }
            // NSF on update requires the certified cheque flag as well, and its absence is
            // reported with the certified cheque label.
            if (mdlAccountDetail.NsfUs && context.IrpFunction == "update_account")
            {
                if (!mdlAccountDetail.CertifiedCheque)
                {
                    err.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT101", new String[] { AppResources.lblCertifiedcheque }));

                }

            }
            // Changing status from S or P to A requires a comment. A list holding a single deleted
            // comment counts as having none, because && binds tighter than || in the test below.
            if (StringUtil.equalsIgnoreCaseOr(mdlAccountDetail.oldAccountStatus, new string[] { "S", "P" } ) && mdlAccountDetail.AccountStatus == "A"
                && !isTearSuspensionDaysError)
            {
                if (mdlAccountDetail.commentsVM1 == null || mdlAccountDetail.commentsVM1.CommentList.Count == 1 && mdlAccountDetail.commentsVM1.CommentList[0].CmntDeleted)
                {
                    err.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPACC60));
                }
            }

            // A return notice needs both a notice type and a return date, each reported separately
            // when blank.
            if (mdlAccountDetail.ReturnNotice)
            {
                if (mdlAccountDetail.ReturnNoticeType == null || StringUtil.isEmptyTrim(mdlAccountDetail.ReturnNoticeType))
                {
                    err.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT101", new String[] { AppResources.lblReturnNoticeType }));

                }
                if (mdlAccountDetail.ReturnDate == null || StringUtil.isEmptyTrim(mdlAccountDetail.ReturnDate))
                {
                    err.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT101", new String[] { AppResources.lblReturnDate }));

                }
            }

            // Cash-only accounts need a last cash-only date; ENTCLT101 is filled with that field's
            // label.
            if ((mdlAccountDetail.CashOnly) && (mdlAccountDetail.CashOnlyLastDate == null || StringUtil.isEmptyTrim(mdlAccountDetail.CashOnlyLastDate)))
            {
                err.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT101", new String[] { AppResources.lblCashOnlyLastDate }));
            }

            // The status effective date's format is checked only on update and only when a value
            // is present.
            if (StringUtil.equalsIgnoreCase(context.IrpFunction, "update_account") && StringUtil.isNotEmpty(mdlAccountDetail.StatusEffectiveDate))
            {
                err.addAppErrors(AppUtil.ValidateDate(AppResources.lblStatusEffDate, mdlAccountDetail.StatusEffectiveDate));
            }

            // The IFTA account number is checked only when one is entered and the IFTA application
            // is present. If CallIFTAService is off, the lookup is skipped, the client stays null,
            // and IRPFLT139 is added.
            if (mdlAccountDetail.IFTAAccountNo != null && !StringUtil.isEmptyTrim(mdlAccountDetail.IFTAAccountNo))
            {

                if (Constants.IsIFTAAppPresent )
                {
                    IfClientDto iftaCustomerDto = null;
                    if (Constants.UtilSettings.CallIFTAService)
                    {
                        iftaCustomerDto = _iIFTAQueryServices.getCANAccount(StringUtil.ConvertToInt(mdlAccountDetail.IFTAAccountNo));
                    }
                    // A missing IFTA client adds IRPFLT139, while a client whose status is not A
                    // adds IFTAFLT122 instead.
                    if (iftaCustomerDto == null)
                    {
                        err.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPFLT139));
                    }
                    else if (!StringUtil.equalsIgnoreCase(iftaCustomerDto.AcStatusInd, "A"))
                    {
                        err.addAppError(new AppError(Constants.UtilSettings.ApplicationMessages(IFTAConstants.ErrorMessages.IFTAFLT122).Message, false));
                    }
                }
            }

            // The date fields are format-checked whenever they hold text, regardless of
            // IrpFunction; each call may add its own errors through addAppErrors.
            if (StringUtil.isNotEmpty(mdlAccountDetail.CashOnlyLastDate))
            {
                err.addAppErrors(AppUtil.ValidateDate(AppResources.lblCashOnlyLastDate, mdlAccountDetail.CashOnlyLastDate));
            }

            if (StringUtil.isNotEmpty(mdlAccountDetail.ReturnDate))
            {
                err.addAppErrors(AppUtil.ValidateDate(AppResources.lblReturnDate, mdlAccountDetail.ReturnDate));
            }

            if (StringUtil.isNotEmpty(mdlAccountDetail.NoQuarterlypaymentdate))
            {
                err.addAppErrors(AppUtil.ValidateDate(AppResources.lblNoQuPayDate, mdlAccountDetail.NoQuarterlypaymentdate));
            }

            if (StringUtil.isNotEmpty(mdlAccountDetail.LastDateTAPrivilegeSuspended))
            {
                err.addAppErrors(AppUtil.ValidateDate(AppResources.lblTearSuspensionDate, mdlAccountDetail.LastDateTAPrivilegeSuspended));
            }

            if (StringUtil.equalsIgnoreCase(mdlAccountDetail.AccountStatus, "S") && StringUtil.equalsIgnoreCase(mdlAccountDetail.AccountStatus, string.Empty))
            {
                err.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPACC54));
            }

            // Added for consolidation conversion
            if (StringUtil.substring(mdlAccountDetail.CarrierType, 0, 1) != "O" && !StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "ON"))
            {
                // It applies once either USDOT or TIN is filled in, so a TIN with no USDOT adds
                // GEN1077. A non-numeric USDOT also adds GEN1077.
                if (StringUtil.isNotBlank(mdlAccountDetail.USDOTNo) || StringUtil.isNotBlank(mdlAccountDetail.TIN))
                {
                    // The USDOT must parse as an int from 1 to 999999999: "0", "12a" and an empty
                    // value each add GEN1077, while "1234567" passes.
                    if (mdlAccountDetail.USDOTNo == null || !int.TryParse(mdlAccountDetail.USDOTNo.ToString(), out int usdotNo) || usdotNo < 1 || usdotNo > 999999999)
                    {
                        err.addAppError(new AppError(
                            string.Format(Constants.UtilSettings.ErrorMessages(ErrorMessages.GEN1077)), false));
                    }
                }
            }
            // The TIN range check is skipped for base jurisdiction ON.
            if (!StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "ON"))
            {
                if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "ID"))
                {
                    // In ID a null TIN skips the check, while in other jurisdictions a null TIN
                    // adds GEN1076; a non-null TIN must fall in 1 to 999999999 in both.
                    if (mdlAccountDetail.TIN != null && (Convert.ToInt32(mdlAccountDetail.TIN) < 1 || Convert.ToInt32(mdlAccountDetail.TIN) > 999999999))
                    {
                        err.addAppError(new AppError(
                            string.Format(Constants.UtilSettings.ErrorMessages(ErrorMessages.GEN1076)), false));
                    }
                }
                else
                {
                    // TryParse here turns non-numeric text into GEN1076, while the ID branch
                    // converts with Convert.ToInt32.
                    if (mdlAccountDetail.TIN == null || !int.TryParse(mdlAccountDetail.TIN.ToString(), out int tinNo) || tinNo < 1 || tinNo > 999999999)
                    {
                        err.addAppError(new AppError(string.Format(Constants.UtilSettings.ErrorMessages(ErrorMessages.GEN1076)), false));
                    }
                }
            }
            // The mailing address (type M) is all-or-nothing: once any of its fields holds text,
            // City, Zip, AddrLine1, Jur and Country each become required. County counts toward
            // that trigger but is never required itself. Single expects exactly one address of
            // type M in the list.
            if (mdlAccountDetail.Addressess.Find(a => a.AddressType == "M") != null)
            {
                if ((StringUtil.isNotBlank(mdlAccountDetail.Addressess.Single(a => a.AddressType == "M").AddrLine1)) || (StringUtil.isNotBlank(mdlAccountDetail.Addressess.Single(a => a.AddressType == "M").City)) ||
                    (StringUtil.isNotBlank(mdlAccountDetail.Addressess.Single(a => a.AddressType == "M").Zip)) || (StringUtil.isNotBlank(mdlAccountDetail.Addressess.Single(a => a.AddressType == "M").Jur)) ||
                    (StringUtil.isNotBlank(mdlAccountDetail.Addressess.Single(a => a.AddressType == "M").County) || (StringUtil.isNotBlank(mdlAccountDetail.Addressess.Single(a => a.AddressType == "M").Country))))
                {
                    if (StringUtil.isBlank(mdlAccountDetail.Addressess.Single(a => a.AddressType == "M").City))
                    {
                        AppError appErr1 = new AppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPFLT23));
                        err.addAppError(appErr1);
                    }
                    if (StringUtil.isBlank(mdlAccountDetail.Addressess.Single(a => a.AddressType == "M").Zip))
                    {
                        AppError appErr1 = new AppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPFLT22));
                        err.addAppError(appErr1);
                    }
                    if (StringUtil.isBlank(mdlAccountDetail.Addressess.Single(a => a.AddressType == "M").AddrLine1))
                    {
                        AppError appErr1 = new AppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPFLT39));
                        err.addAppError(appErr1);
                    }
                    if (StringUtil.isBlank(mdlAccountDetail.Addressess.Single(a => a.AddressType == "M").Jur))
                    {
                        AppError appErr1 = new AppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPFLT32));
                        err.addAppError(appErr1);
                    }
                    if (StringUtil.isBlank(mdlAccountDetail.Addressess.Single(a => a.AddressType == "M").Country))
                    {
                        AppError appErr1 = new AppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPFLT121));
                        err.addAppError(appErr1);
                    }
                }
            }
            return err;

        }


        /// <summary>
        /// Turns a ProgramInfo response into errors in a fixed order: the service's own error
        /// first, then missing IRP data, then an empty status mapping, then the mapped status
        /// errors, and finally a missing legal name.
        /// </summary>
        public AppErrors validateErrorMceResponse(QueryProgramInfoVo queryProgramInfoRes, string accountNo)
        {
            AppErrors errors = new AppErrors();

            // The ternary yields the same value as reading Error directly; a null Error means the
            // call succeeded.
            Error mceError = queryProgramInfoRes.Error != null ? queryProgramInfoRes.Error : null;

            if (mceError == null)
            {
                bool isValidIrpData = queryProgramInfoRes.IRP != null ? true : false;
                if (isValidIrpData)
                {
                    // Asks the enterprise service how this IRP status and customer status map to
                    // errors for the IRP program.
                    var clientStatusMapping = _iEntCustomerQueryService.CheckMceClientStatus("IRP", queryProgramInfoRes.IRP.Status, string.Empty, queryProgramInfoRes.CustomerStatus);
                    if (clientStatusMapping != null && clientStatusMapping.Count > 0)
                    {
                        // The result is the mapping entry for the upper-cased IRP status, and that
                        // entry replaces the empty collection created above;
                        // validateMceResponseDetails instead reads the entry keyed "IRP".
                        errors = clientStatusMapping[queryProgramInfoRes.IRP.Status.ToUpper()];
                        if (AppUtil.extractErrors(errors) == null)
                        {
                            // The legal-name check runs only when the mapped status produced no
                            // errors, so a blocked status hides a missing name.
                            if (!StringUtil.isNotBlank(queryProgramInfoRes.LegalName))
                            {
                                errors.addAppError(String.Format(Constants.UtilSettings.MTInterfacesErrorMessages(ErrorMessages.MCEGEN02, true), "LegalName"));
                            }
                        }
                    }
                    else
                    {
                        errors.addAppError(Constants.UtilSettings.MTInterfacesErrorMessages(ErrorMessages.MCEGEN03, true));
                    }
                }
                else
                {
                    // Missing IRP data adds MCEGEN05, formatted with "IRP" and the account number
                    // the caller passed in.
                    errors.addAppError(String.Format(Constants.UtilSettings.MTInterfacesErrorMessages(ErrorMessages.MCEGEN05, true), "IRP", accountNo));
                }
            }
            else
            {
                // The service error's code and message are passed through only when both are
                // non-empty; otherwise the generic MCEGEN03 is used.
                if (StringUtil.isNotEmpty(mceError.Code) && StringUtil.isNotEmpty(mceError.Message))
                {
                    errors.addAppError(string.Format(Constants.UtilSettings.MTInterfacesErrorMessages(ErrorMessages.MCEGEN01, true), mceError.Code, mceError.Message));
                }
                else
                {
                    errors.addAppError(Constants.UtilSettings.MTInterfacesErrorMessages(ErrorMessages.MCEGEN03, true));
                }
            }
            return errors;
        }

        /// <summary>
        /// Checks an owner's ProgramInfo against the local legal and DBA names and adds any
        /// findings to the caller's appErrors, returning that same collection. It does nothing
        /// unless appErrors holds no errors yet and the base jurisdiction is MO.
        /// </summary>
        public AppErrors validateMceResponseDetails(int accountNo, int ownerRin, string legalName, string dbaName, AppErrors appErrors, SessionContext context, string moduleName)
        {
            if (AppUtil.extractErrors(appErrors) == null && StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "MO"))
            {
                int accNo = 0;
                QueryProgramInfoVo queryProgramInfoRes = null;
                // The service is called only for a positive owner RIN; with 0 or less,
                // queryProgramInfoRes stays null and MCEGEN03 is added further down.
                if (ownerRin > 0)
                {
                    // The number reported in MCEGEN05 is the account number when positive and the
                    // owner RIN otherwise; for example accountNo 0 with ownerRin 77 reports 77.
                    accNo = accountNo > 0 ? accountNo : ownerRin;
                    UICOutput uicOut = null;
                    var uicServiceEntity = new UICInput
                    {
                        ParameterDto = ownerRin.ToString(),
                        InterfaceName = "CustService",
                        OperationName = "ProgramInfo",
                        UNAME = context.UserId,
                        Enitity = string.Empty
                    };
                    uicOut = _iUICConnectorQueryService.execute(uicServiceEntity, context);
                    // The response is cast directly, so the connector must return a
                    // QueryProgramInfoVo for the ProgramInfo operation.
                    queryProgramInfoRes = (QueryProgramInfoVo)uicOut.ResponseDto;
                }
                if (queryProgramInfoRes != null)
                {
                    Error mceError = queryProgramInfoRes.Error != null ? queryProgramInfoRes.Error : null;

                    if (mceError == null)
                    {
                        bool isValidIrpData = queryProgramInfoRes.IRP != null ? true : false;
                        if (isValidIrpData)
                        {
                            var clientStatusMapping = _iEntCustomerQueryService.CheckMceClientStatus("IRP", queryProgramInfoRes.IRP.Status, string.Empty, queryProgramInfoRes.CustomerStatus);
                            if (clientStatusMapping != null && clientStatusMapping.Count > 0)
                            {
                                // A mapping with no "IRP" key yields null, which extractErrors
                                // treats as no errors, so the name comparison still runs.
                                var errObj = clientStatusMapping.ContainsKey("IRP") ? clientStatusMapping["IRP"] : null;
                                if (AppUtil.extractErrors(errObj) == null)
                                {
                                    List<string> fieldsForCFN = new List<string>();
                                    bool isConflict = false;
                                    if (!StringUtil.isNotBlank(queryProgramInfoRes.LegalName))
                                    {
                                        appErrors.addAppError(new AppError(String.Format(Constants.UtilSettings.MTInterfacesErrorMessages(ErrorMessages.MCEGEN02, true), AppResources.lblLegalName), true));
                                    }
                                    else
                                    {
                                        // Each module decides whether a name conflict is reported
                                        // and with which message.
                                        if (StringUtil.equalsIgnoreCase(moduleName, "Supplement"))
                                        {
                                            // For Supplement, names are compared only under the
                                            // functions AXV, DEV, AVE, CVF, CVN and CMB; under any
                                            // other function no comparison is made.
                                            if (StringUtil.equalsIgnoreCaseOr(context.IrpFunction, new string[] { "AXV", "DEV", "AVE", "CVF", "CVN", "CMB" }))
                                            {
                                                isConflict = compareInfoWithMceClient(queryProgramInfoRes, legalName, dbaName, ref fieldsForCFN);
                                                if (isConflict)
                                                {
                                                    // IRPFLT143 lists the conflicting field labels
                                                    // joined by ", ", with its [W] marker swapped for
                                                    // [E] and the flag set to true.
                                                    appErrors.addAppError(new AppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPFLT143, new string[] { StringUtil.join(fieldsForCFN.ToArray(), ", ") }).Message.Replace("[W]", "[E]"), true));
                                                }
                                            }
                                        }
                                        else if (StringUtil.equalsIgnoreCaseOr(moduleName, new string[] { "WIP" }))
                                        {
                                            isConflict = compareInfoWithMceClient(queryProgramInfoRes, legalName, dbaName, ref fieldsForCFN);
                                            if (isConflict)
                                            {
                                                // WIP reports the same IRPFLT143 text, keeping the
                                                // [W] marker and setting the flag to false.
                                                appErrors.addAppError(new AppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPFLT143, new string[] { StringUtil.join(fieldsForCFN.ToArray(), ", ") }).Message, false));
                                            }
                                        }
                                        else if (StringUtil.equalsIgnoreCaseOr(moduleName, new string[] { "IRPAccount", "Fleet" }))
                                        {
                                            isConflict = compareInfoWithMceClient(queryProgramInfoRes, legalName, dbaName, ref fieldsForCFN);
                                            if (isConflict)
                                            {
                                                // IRPAccount and Fleet report MCEGEN06 with the
                                                // account number in place of the field list; any
                                                // other module name adds nothing.
                                                appErrors.addAppError(new AppError(String.Format(Constants.UtilSettings.MTInterfacesErrorMessages(ErrorMessages.MCEGEN06, true), accountNo.ToString()), false));
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    // Errors produced by the status mapping are added as a single
                                    // AppError built from their extracted text.
                                    appErrors.addAppError(new AppError(AppUtil.extractString(errObj), true));
                                }
                            }
                            else
                            {
                                appErrors.addAppError(new AppError(Constants.UtilSettings.MTInterfacesErrorMessages(ErrorMessages.MCEGEN03, true), true));
                            }
                        }
                        else
                        {
                            // The ProgramInfo response carried no IRP section, so MCEGEN05 is
                            // added with the account number or owner RIN chosen above.
                            appErrors.addAppError(new AppError(String.Format(Constants.UtilSettings.MTInterfacesErrorMessages(ErrorMessages.MCEGEN05, true), "IRP", accNo), true));
                        }
                    }
                    else
                    {
                        if (StringUtil.isNotEmpty(mceError.Code) && StringUtil.isNotEmpty(mceError.Message))
                        {
                            appErrors.addAppError(new AppError(string.Format(Constants.UtilSettings.MTInterfacesErrorMessages(ErrorMessages.MCEGEN01, true), mceError.Code, mceError.Message), true));
                        }
                        else
                        {
                            appErrors.addAppError(new AppError(Constants.UtilSettings.MTInterfacesErrorMessages(ErrorMessages.MCEGEN03, true), true));
                        }
                    }
                }
                else
                {
                    // No response at all, including the case where the owner RIN was not positive,
                    // adds the generic MCEGEN03.
                    appErrors.addAppError(new AppError(Constants.UtilSettings.MTInterfacesErrorMessages(ErrorMessages.MCEGEN03, true), true));
                }
            }
            return appErrors;
        }

        /// <summary>
        /// Compares the entered legal and DBA names with the service's values, ignoring case, and
        /// appends the label of each differing field to fieldsForCFN. It returns true whenever the
        /// list is non-empty afterwards, so it also reports true for a list that already held
        /// entries from an earlier call.
        /// </summary>
        public bool compareInfoWithMceClient(QueryProgramInfoVo queryProgramInfoRes, string legalName, string dbaName, ref List<string> fieldsForCFN)
        {
            bool isConflict = false;
            // An empty local name is never compared: with legalName "" and dbaName "ABC" against a
            // service DBA of "abc", nothing is added and the result is false.
            if (StringUtil.isNotEmpty(legalName) && !StringUtil.equalsIgnoreCase(queryProgramInfoRes.LegalName.ToString(), legalName))
            {
                fieldsForCFN.Add(AppResources.lblLegalName);
            }

            if (StringUtil.isNotEmpty(dbaName) && !StringUtil.equalsIgnoreCase(queryProgramInfoRes.DbaName.ToString(), dbaName))
            {
                fieldsForCFN.Add(AppResources.lblDbaName);
            }

            if (fieldsForCFN.Count > 0)
            {
                isConflict = true;
            }
            return isConflict;
        }       

        /// <summary>
        /// Returns every account the DAO finds for the given number as a list; the initial empty
        /// list is replaced by the DAO result.
        /// </summary>
        public List<AccountDto> fetchAccounts(long accountNbr)
        {
            List<AccountDto> accDto = new List<AccountDto>();
            try
            {
                accDto = _accountDao.fetchAccounts(accountNbr);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception while Updating AccountQueryService.fetchAccounts() to database.", ex);
                throw new Exception("Exception while Updating AccountQueryService.fetchAccounts() to database." + ex.GetBaseException()?.ToString(), ex);
            }
            finally
            {
            }
            return accDto;
        }
        /// <summary>
        /// Takes no filter; which accounts count as inactive clients is decided in the DAO.
        /// </summary>
        public List<AccountDto> getInactiveClientDto()
        {
            logger.debug("Entering AccountService.getInactiveClientDto()");
            List<AccountDto> accountDtos = new List<AccountDto>();
            try
            {
                accountDtos = _accountDao.getInactiveClientDto();
            }
            catch (Exception ex)
            {
                logger.fatal("Exception while Updating AccountQueryService.getInactiveClientDto() to database.", ex);
                throw new Exception("Exception while Updating AccountQueryService.getInactiveClientDto() to database." + ex.GetBaseException()?.ToString(), ex);
            }
            finally
            {
            }
            return accountDtos;
        }

        /// <summary>
        /// Returns the DAO's lock flag for the account, or false as the starting value before the
        /// call.
        /// </summary>
        public bool getAccountLockFlag(int accNo)
        {
            logger.debug("Entering AccountService.getAccountLockFlag()");
            bool LockFlag = false;
            try
            {
                LockFlag = _accountDao.getAccountLockFlag(accNo);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception while Updating AccountQueryService.getAccountLockFlag() to database.", ex);
                throw new Exception("Exception while Updating AccountQueryService.getAccountLockFlag() to database." + ex.GetBaseException()?.ToString(), ex);
            }
            finally
            {
            }
            return LockFlag;
        }
        /// <summary>
        /// String-based version of the account detail checks: a non-blank account number must be
        /// exactly 11 characters, and status S needs an MCSIP level.
        /// </summary>
        public AppErrors validateAccountDetailPage(string accNbr, string accStatus,string MCSIPLevel)
        {
            AppErrors err = new AppErrors();

            if (!StringUtil.isEmptyTrim(accNbr))
            {
                // For example "12345678901" passes and "1234567890" adds IRPACC55 with the IFTA
                // account number label.
                if (accNbr.Length != 11)
                {
                    err.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPACC55, new[] { AppResources.lblIFTAAccountNo }));
                }
            }
            if (StringUtil.equalsIgnoreCase(accStatus, "S") && StringUtil.isEmptyTrim(MCSIPLevel))
            {
                // This overload builds the error from ErrorMessages while the others use
                // ApplicationMessages, so the added entry's form can differ between them.
                err.addAppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPACC54));
            }

            return err;
        }

        /// <summary>
        /// Model-based version of the same two checks: the IFTA account number must be 11
        /// characters when entered, and status S needs an MCSIP level.
        /// </summary>
        public AppErrors validateAccountDetailPage(AccountDetailVo mdlAccountDetail)
        {
            AppErrors err = new AppErrors();
           
            if (mdlAccountDetail.IFTAAccountNo != null && !StringUtil.isEmptyTrim(mdlAccountDetail.IFTAAccountNo))
            {
                if (mdlAccountDetail.IFTAAccountNo.Length != 11)
                {
                    err.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPACC55, new[] { AppResources.lblIFTAAccountNo }));
                }
            }
            if (StringUtil.equalsIgnoreCase(mdlAccountDetail.AccountStatus, "S") && StringUtil.isEmptyTrim(mdlAccountDetail.MCSIPLevel))
            {
                err.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPACC54));
            }


            return err;
        }

        /// <summary>
        /// Exactly one of USDOT, TIN and MCE customer id may be filled; zero or several filled
        /// values add GEN6030.
        /// </summary>
        public AppErrors validateMCECustSearch(string usdot, string tin, string mceCustomerId)
        {
            AppErrors errors = new AppErrors();
            // Each negated clause tests one of the three single-field cases, so for usdot "123"
            // with the other two empty the first clause is false and nothing is added, while usdot
            // "123" with tin "45" matches none of them and adds the error.
            if (!(StringUtil.isNotEmpty(usdot) && !StringUtil.isNotEmpty(tin) && !StringUtil.isNotEmpty(mceCustomerId)) &&
                    !(StringUtil.isNotEmpty(tin) && !StringUtil.isNotEmpty(mceCustomerId) && !StringUtil.isNotEmpty(usdot)) &&
                    !(StringUtil.isNotEmpty(mceCustomerId) && !StringUtil.isNotEmpty(usdot) && !StringUtil.isNotEmpty(tin)))
            {
                errors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.GEN6030));
            }
            return errors;
        }

        /// <summary>
        /// Resolves a customer search through the CustomerInfo operation and returns one entry
        /// keyed by the MCE customer id, or by the search value itself, mapped to the errors found.
        /// Outside base jurisdiction MO it returns an empty dictionary.
        /// </summary>
        public Dictionary<string, AppErrors> validateAndGetMceCustomerId(MCECustomerInquirySearchTypes custSearchType, string custSearchValue, SessionContext context)
        {
            Dictionary<string, AppErrors> mceErrors = new Dictionary<string, AppErrors>();
            AppErrors errors = new AppErrors();

            if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "MO"))
            {
                //Customer Info Request and Response
                UICOutput response = null;
                // The search type and value travel in a CustomerInfoRequestVo, and the response is
                // cast to CustomerInfoResponseVo.
                var uicInputEntity = new UICInput
                {
                    ParameterDto = new CustomerInfoRequestVo { SearchType = custSearchType, SearchValue = custSearchValue },
                    InterfaceName = "CustService",
                    OperationName = "CustomerInfo",
                    UNAME = context.UserId,
                    Enitity = string.Empty
                };
                response = _iUICConnectorQueryService.execute(uicInputEntity, context);
                CustomerInfoResponseVo queryCustomerRes = (CustomerInfoResponseVo)response.ResponseDto;

                if (queryCustomerRes != null)
                {
                    // A service error is recorded first; the branches below still run and add
                    // their entry with this same errors collection.
                    Error queryCustomerError = queryCustomerRes.error != null ? queryCustomerRes.error : null;
                    if (queryCustomerError != null)
                    {
                        if (StringUtil.isNotEmpty(queryCustomerError.Code) && StringUtil.isNotEmpty(queryCustomerError.Message))
                        {
                            errors.addAppError(new AppError(string.Format(Constants.UtilSettings.MTInterfacesErrorMessages(ErrorMessages.MCEGEN01, true),
                                queryCustomerError.Code, queryCustomerError.Message), true));
                        }
                        else
                        {
                            errors.addAppError(new AppError(Constants.UtilSettings.MTInterfacesErrorMessages(ErrorMessages.MCEGEN03, true), true));
                        }
                    }
                }

                //Validating USDOT(Customer)
                if (queryCustomerRes != null && StringUtil.equalsIgnoreCase(Constants.UtilSettings.IsMCEServiceCallAvailable, "N") && StringUtil.equalsIgnoreCase(custSearchType.ToString(), MCECustomerInquirySearchTypes.USDOT.ToString()))
                {
                    // A USDOT search with IsMCEServiceCallAvailable set to N is keyed by the
                    // search value without checking the returned customer.
                    mceErrors.Add(custSearchValue, errors);
                }
                //Validating USDOT(MasterClient)
                else if (queryCustomerRes != null && queryCustomerRes.customer != null && StringUtil.equalsIgnoreCase(Constants.UtilSettings.IsMCEServiceCallAvailable, "N") && StringUtil.equalsIgnoreCase(custSearchType.ToString(), MCECustomerInquirySearchTypes.TIN.ToString()))
                {
                    // For a TIN search the search value is compared with the returned customer's
                    // USDOT field; a difference adds MCEGEN03 and the entry is still keyed by
                    // customer id.
                    if (!StringUtil.equalsIgnoreCase(custSearchValue, queryCustomerRes.customer.USDOT))
                    {
                        errors.addAppError(new AppError(Constants.UtilSettings.MTInterfacesErrorMessages(ErrorMessages.MCEGEN03, true), true));
                    }
                    mceErrors.Add(queryCustomerRes.customer.CustomerID.ToString(), errors);
                }
                //Validating FEIN
                else if (queryCustomerRes != null && queryCustomerRes.customer != null && StringUtil.equalsIgnoreCase(Constants.UtilSettings.IsMCEServiceCallAvailable, "N") && StringUtil.equalsIgnoreCase(custSearchType.ToString(), MCECustomerInquirySearchTypes.FEIN.ToString()))
                {
                    // For a FEIN search the search value must equal the customer's FEIN, ignoring
                    // case, or MCEGEN03 is added.
                    if (!StringUtil.equalsIgnoreCase(custSearchValue, queryCustomerRes.customer.FEIN))
                    {
                        errors.addAppError(new AppError(Constants.UtilSettings.MTInterfacesErrorMessages(ErrorMessages.MCEGEN03, true), true));
                    }
                    mceErrors.Add(queryCustomerRes.customer.CustomerID.ToString(), errors);
                }

                else if (queryCustomerRes != null && queryCustomerRes.customer != null)
                {
                    // With IsMCEServiceCallAvailable set to anything but N, any returned customer
                    // is accepted and keyed by its customer id without further comparison.
                    mceErrors.Add(queryCustomerRes.customer.CustomerID.ToString(), errors);
                }
                else
                {
                    // No response or no customer adds MCEGEN03 and keys the entry by the search
                    // value, so callers cannot tell a failure from a match by the key alone.
                    errors.addAppError(new AppError(Constants.UtilSettings.MTInterfacesErrorMessages(ErrorMessages.MCEGEN03, true), true));
                    mceErrors.Add(custSearchValue, errors);
                }
            }
            return mceErrors;
        }
    }
}
