/*
 * Creates and updates IRP account rows together with the enterprise client, its business and
 * address rows, comments, scanned-document links, audit-percent rows and account history. Most
 * public write methods follow one pattern: open a ReadCommitted TransactionScope, read the stored
 * row, write a before image to the transaction log, save, write an after image and an activity
 * entry, then call Complete so everything commits together. Any exception is logged and rethrown
 * wrapped, so the scope is disposed without Complete and its work rolls back. The SessionContext
 * passed in supplies the user, office and workstation stamps, and several methods also change it,
 * so callers see the new values afterwards.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Transactions;
using IRPDataLayer.Standard.Dao;
using IRPServiceLayer.Standard.Enterprise.Service.IQuery;
using IRPServiceLayer.Standard.Service.ICommand;
using IRPServiceLayer.Standard.Service.IQuery;
using IRPUICOutbound.Standard.Service.IQuery;
using Utility.Standard.Dto.Enterprise;
using Newtonsoft.Json;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Dto.Errorcorrection;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;
using GenOutbound.Standard.Service.Impl.QueryService;
using GenDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Util;
using GenServiceLayer.Standard.Service.ICommand;
using GenServiceLayer.Standard.Service.IQuery;
using IsolationLevel = System.Transactions.IsolationLevel;

namespace IRPServiceLayer.Standard.Service.Impl.CommandService
{
    /// <summary>
    /// The class holds no mutable state of its own: every field is a collaborator set once in the
    /// constructor, so per-call data travels only through parameters and the SessionContext.
    /// </summary>
    public class AccountCommandService : IAccountCommandService
    {
        readonly AccountDao _accountDao;
        readonly AccountHistDao _accountHistDao;
        readonly McsIrClientAuditPercentDao _mcsIrClientAuditPercentDao;
        readonly IAccountQueryService _iAccountQueryService;
        readonly IVehicleQueryService _iVehicleQueryService;
        readonly IVehicleCommandService _iVehicleCommandService;
        readonly ICustomerQueryService _iCustomerQueryService;
        readonly IEntCustomerQueryService _iEntCustomerQueryService;
        /// <summary>
        /// The concrete enterprise customer service carries every enterprise client write in this
        /// class: the client, business and address rows and the max-UID lookup.
        /// _iEntCustomerQueryService is only used here to read a client by CAN.
        /// </summary>
        readonly EntCustomerQueryService _iEntCustomerQueryServiceGen;
        /// <summary>
        /// This transaction logger is shared by the write methods. They pass it BEFORE images taken
        /// from the stored row and AFTER images of what was written, tagged with a table name and
        /// the context's transaction id.
        /// </summary>
        readonly TransLog _transLog;
        readonly ActivityLog _activityLog;
        readonly ICommentCommandService _iCommentCommandService;
        readonly IAlertCommandService _iAlertCommandService;
        readonly McsDocumentRelIrpDao _McsDocumentRelIrpDao;
        readonly McsDocumentDao _McsDocumentDao;
        readonly IDocumentQueryService _DocumentQueryService;
        readonly IMvRoleQueryService _MvRoleQueryService;
        readonly IMvUserCommandService _MvUserCommandService;
        readonly ICorrespondenceCommandService _CorrespondenceCommandService;

        /// <summary>
        /// The constructor only stores each injected collaborator and calls none of them, so a
        /// service is first touched by the method that needs it.
        /// </summary>
        public AccountCommandService(AccountDao accountDao,
                                     AccountHistDao accountHistDao,
                                     McsIrClientAuditPercentDao mcsIrClientAuditPercentDao,
                                     IAccountQueryService iAccountQueryService,
                                     IVehicleQueryService iVehicleQueryService,
                                     IVehicleCommandService iVehicleCommandService,
                                     ICustomerQueryService iCustomerQueryService,
                                     IEntCustomerQueryService iEntCustomerQueryService,
                                     EntCustomerQueryService iEntCustomerQueryServiceGen,
                                     TransLog transLog, ActivityLog activityLog,
                                     ICommentCommandService iCommentCommandService,
                                     IAlertCommandService iAlertCommandService,
                                     McsDocumentRelIrpDao mcsDocumentRelIrpDao,
                                     McsDocumentDao mcsDocumentDao,
                                     IDocumentQueryService documentQueryService,
                                     IMvRoleQueryService mvRoleQueryService,
                                     IMvUserCommandService mvUserCommandService,
                                     ICorrespondenceCommandService correspondenceCommandService)
        {
            _transLog = transLog;
            _activityLog = activityLog;
            _iEntCustomerQueryService = iEntCustomerQueryService;
            _iEntCustomerQueryServiceGen = iEntCustomerQueryServiceGen;
            _iCustomerQueryService = iCustomerQueryService;
            _accountDao = accountDao;
            _accountHistDao = accountHistDao;
            _iVehicleQueryService = iVehicleQueryService;
            _mcsIrClientAuditPercentDao = mcsIrClientAuditPercentDao;
            _iAccountQueryService = iAccountQueryService;
            _iVehicleCommandService = iVehicleCommandService;
            _iCommentCommandService = iCommentCommandService;
            _iAlertCommandService = iAlertCommandService;
            _McsDocumentRelIrpDao = mcsDocumentRelIrpDao;
            _McsDocumentDao = mcsDocumentDao;
            _DocumentQueryService = documentQueryService;
            _MvRoleQueryService = mvRoleQueryService;
            _MvUserCommandService = mvUserCommandService;
            _CorrespondenceCommandService = correspondenceCommandService;
        }

        /// <summary>
        /// Creates a new IRP account for the client in irpContext. An account number that already
        /// exists is rejected through appErrors with a normal return. Otherwise, in one
        /// transaction, the method assigns the numbers, stamps defaults, saves the row, logs it,
        /// stores comments and, when documents are given, links them to the client. Database
        /// failures are thrown, not added to appErrors.
        /// </summary>
        public void setAccount(AccountDto accountDto, string remoteAddr, SessionContext irpContext, List<CommentDtoVO> commentList,List<DocumentsVo> allDocumetVos,AppErrors appErrors,string scanDocumentsNowOrLater )
        {
            logger.debug("Entering AccountCommandService.setAccount()");
            TransLog transLog = _transLog;
            string jsonData = "";
            TransactionOptions transactionOptions = new TransactionOptions();
            transactionOptions.IsolationLevel = IsolationLevel.ReadCommitted;
            // TimeSpan takes hours, minutes and seconds, so the setting is read as minutes; a
            // value of 5 gives a five-minute transaction timeout.
            transactionOptions.Timeout = new TimeSpan(0, Constants.IrpSettings.TransactionTimeout, 0);
            try
            {
                // The duplicate check runs before the transaction opens and uses the number the
                // caller sent, so a rejection leaves nothing to roll back. It also skips both exit
                // log lines.
                AccountDto irPaccount = _accountDao.fetchAccount(accountDto.AccountNbr);
                if (irPaccount != null) {
                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPACC28));

                    return;

                }
                
                /* Starting transaction scope */
                using (TransactionScope scope = new TransactionScope(TransactionScopeOption.Required, transactionOptions))
                {
                    string userId=irpContext.getUserId();
                    EntClientDto entClientDto = null;
                    // jsonData is captured before any field is changed, so the catch block logs
                    // the input as it arrived.
                    jsonData = SerializationUtil.InvokeMethods(accountDto);
                    DateTime dtm = DateTime.Now;
                    // The session and transaction numbers are reset to 0 on the shared context,
                    // matching the 0 passed to insertTransLog below. Anything that reads them from
                    // this context later sees 0.
                    irpContext.SessionNbr = 0;
                    irpContext.TransectionId = 0;
                    // When account numbers are separate from client numbers, a fresh number comes
                    // from getIrClientAccountNo, the context's AccountNumber becomes Can, and the
                    // context switches to the new number. Example: context 500 and generated 9001
                    // give Can 500, AccountNbr 9001 and context 9001. Otherwise only Can is
                    // copied, and AccountNbr stays as sent.
                    if (!Constants.IsAccountNoSameAsCAN)
                    {
                        accountDto.AccountNbr = _accountDao.getIrClientAccountNo();
                        accountDto.Can = irpContext.AccountNumber;
                        irpContext.AccountNumber = accountDto.AccountNbr;
                    }
                    else {
                        accountDto.Can = irpContext.AccountNumber;
                    }
                    accountDto.LastUpdUserId = userId;
                    accountDto.LastUpdTs = dtm;
                    
                    // New accounts are saved with the other-lock and NSF flags set to "N" and
                    // AcCvor 1. A null AcParentRinInd becomes an empty string before the save.
                    accountDto.AcOtherLockF = "N";
                    accountDto.NsfF = "N";
                    accountDto.AcCvor = 1;
                    accountDto.AcParentRinInd = accountDto.AcParentRinInd ?? string.Empty;
                    accountDto.OfficeId =irpContext.OfficeId;
                    
                    
                    _accountDao.saveAccount(accountDto);
                    
                    logger.debug("after AccountCommandService.setAccount()");
                    transLog.insertTransLog(irpContext, 0, DBTablesNames.MCS_IRP_CLIENT, TransLog.INSERT, TransLog.AFTER, TransLog.BLANK, accountDto.getString());
                    ActivityLog activityLog = _activityLog;
                    // The application type and the activity text both follow IsIntrastateFleet.
                    activityLog.addActivityToLog(Constants.AppUtil.getFleetAppType(irpContext.IsIntrastateFleet),
                        userId,irpContext.getOfficeId(),
                        irpContext.getWorkstationId(),remoteAddr,irpContext.IsIntrastateFleet ? "NEW INTRASTATE ACCOUNT" : "NEW ACCOUNT",
                        accountDto.AccountNbr, irpContext );
                    int recordId = 0;
                    int parentComentId = -1;
                    // Comments are stored under record id 0, parent -1 and code "ACT"; the update
                    // methods pass the same values.
                    _iCommentCommandService.insertupdateCommentDto(AppType.IRP, irpContext, commentList, recordId, parentComentId, "ACT", TransLog.BLANK);
                    // The client is read by the Can set above. On the generated-number path this
                    // is the client behind the context's original AccountNumber.
                    entClientDto = _iCustomerQueryService.getEntClientDtoByCan(accountDto.Can);
                    // With documents, the context is filled with the client's name, TIN, USDOT
                    // number and CAN, and ModuleName "CLIENT". Setting AccountNumber back to the
                    // CAN matters because insertUpdateDocuments looks up existing links by
                    // context.AccountNumber. Without documents, the context keeps the new account
                    // number set above.
                    if (allDocumetVos.Count > 0)
                    {
                        string bulkDataWebServiceResponse = "";
                        irpContext.RegistrantName = entClientDto.bussClient.BussName;
                        irpContext.Tin = entClientDto.getTin();
                        irpContext.UsdotNo = entClientDto.getUsdotNo();
                        irpContext.AccountNumber = entClientDto.getCan();
                        irpContext.ModuleName = "CLIENT";
                        // "Y" or "L", in any case, first sends the documents through the scan
                        // request and adds its messages to appErrors. allDocumetVos is passed by
                        // ref, so insertUpdateDocuments receives whatever list that call leaves
                        // behind.
                        if (StringUtil.equalsIgnoreCaseOr(scanDocumentsNowOrLater, new string[] { "Y", "L" }))
                        {
                            appErrors.addAppErrors(_DocumentQueryService.getDmsRedirectionUrlForScanUsingWebService(irpContext, "ENT", "TIN", entClientDto.tin.ToString(), out bulkDataWebServiceResponse, ref allDocumetVos));

                        }
                        insertUpdateDocuments(allDocumetVos, entClientDto.can, 0, irpContext);



                    }
                    // Complete is reached only when every step above succeeded. A throw anywhere
                    // earlier disposes the scope without it, and the account insert, logs,
                    // comments and documents roll back together.
                    scope.Complete();
                }
                logger.debug("Exiting AccountCommandService.setAccount()");
            }
            catch (Exception ex)
            {
                logger.fatal("AccountCommandService.setAccount() - Data before error : " + jsonData);
                logger.fatal("Exception while inserting AccountCommandService.setAccount() to database.", ex);
                throw new Exception("Exception while inserting AccountCommandService.setAccount() to database." + ex.GetBaseException(), ex);
            }
            finally
            {
            }
            logger.debug("Exiting AccountCommandService.setAccount()");
            
        }
        /// <summary>
        /// Inserts or saves an enterprise client with its business row and addresses in one
        /// transaction. It returns the CAN that the Gen service's setEntClientAccount gives back,
        /// and that value replaces any CAN carried in. A CAN of 0 also resets Uid to 0 before
        /// saving. Every row is stamped with currentTimeStamp and the context's user, office and
        /// workstation.
        /// </summary>
        public int setEntClientAccount(EntClientDto entClientDto, SessionContext irpContext, DateTime currentTimeStamp)
        {
            AppErrors appErrors = new AppErrors();
            logger.debug("Entering in  AccountCommandService.setAccount()");

            int entClientCan = 0;
            TransactionOptions transactionOptions = new TransactionOptions();
            transactionOptions.IsolationLevel = IsolationLevel.ReadCommitted;
            // The client methods read the timeout from UtilSettings, while the account methods
            // read it from IrpSettings.
            transactionOptions.Timeout = new TimeSpan(0, Constants.UtilSettings.TransactionTimeout, 0);
            try
            {
                /* Starting transaction scope */
                using (TransactionScope scope = new TransactionScope(TransactionScopeOption.Required, transactionOptions))
                {

                    if (entClientDto.getCan() > 0)
                    {
                        entClientCan = entClientDto.getCan();
                    }

                    irpContext.setSessionNbr(0);
                    irpContext.setTransectionId(0);

                    entClientDto.setLastUpdTs(currentTimeStamp);
                    entClientDto.OfficeId = irpContext.OfficeId;
                    entClientDto.setLastUpdUserId(irpContext.getUserId());
                    if (entClientDto.getCan() == 0)
                    {
                        entClientDto.setUid(0);
                    }
                    entClientDto.WorkstationId = irpContext.WorkstationId;
                    entClientCan = _iEntCustomerQueryServiceGen.setEntClientAccount(entClientDto);

                    // The returned CAN is written back onto the DTO and passed to the business and
                    // address writes, so a new client's child rows use the number just assigned,
                    // with 0 as their UID argument.
                    entClientDto.can = entClientCan;
                    entClientDto.bussClient.lastUpdTs = currentTimeStamp;
                    entClientDto.bussClient.OfficeId = irpContext.OfficeId;
                    entClientDto.bussClient.lastUpdUserId = irpContext.UserId;
                    entClientDto.bussClient.WorkStationId = irpContext.WorkstationId;
                    _iEntCustomerQueryServiceGen.setEntClientBussDto(entClientDto, entClientCan, 0);

                    EntClientAddressDto p = new EntClientAddressDto();

                    List<EntClientAddressDto> mailingAndPhysical = entClientDto.getAddress();
                    // Only a mailing address (type exactly "M", case-sensitive) with an empty
                    // first line is skipped; physical and other types are saved even when blank.
                    // Example: M with line one "" is dropped, while P with line one "" is still
                    // saved.
                    foreach (EntClientAddressDto sc in mailingAndPhysical)
                    {
                        if (sc.getAddrType().Equals("M"))
                        {
                            if (string.IsNullOrEmpty(sc.getAddrlineOne()))
                            {
                                continue;
                            }
                        }
                        sc.setLastUpdTs(entClientDto.getLastUpdTs());
                        sc.OfficeId = irpContext.OfficeId;
                        sc.setLastUpdUserId(entClientDto.getLastUpdUserId());
                        sc.WorkStationId = irpContext.WorkstationId;
                        _iEntCustomerQueryServiceGen.setEntClientAddress(sc, entClientCan, 0);
                    }
                    scope.Complete();

                }

            }
            catch (Exception ex)
            {
                logger.fatal("Exception in fetching AccountCommandService().setAccount() from database." + ex.Message, ex);
                throw new Exception("Exception while inserting AccountCommandService.setAccount() to database." + ex.Message, ex);
            }
            finally
            {
            }


            logger.debug("Ending AccountCommandService.setAccount()");

            return entClientCan;
        }
        /// <summary>
        /// Writes a new version of an existing client: the business row, a client row with the next
        /// UID, the physical address and, if one was sent, the mailing address, all in one
        /// transaction. Address types are matched here ignoring case. The stored client and its
        /// addresses are read before the transaction opens.
        /// </summary>
        public int updateEntClientAccount(EntClientDto entClientDto, SessionContext irpContext)
        {
            int rowCnt = 0;
            logger.debug("Entering in  AccountCommandService.updateEntClientAccount()");

            // These three flags start true and nothing in the method changes them. Every call
            // therefore runs the business save, the client insert and the physical-address save,
            // and only mailingAddressExistF decides whether the mailing address is written.
            bool addMailingF = true;
            bool insertClientF = true;
            bool upDateEntClientBuss = true;
            bool mailingAddressExistF = false;
            int mailingAddressUid = 0;
            DateTime currentTimeStamp = DateTime.Now;
            BusinessClientDto businessClientDto = null;
            EntClientAddressDto p = new EntClientAddressDto();
            EntClientAddressDto entClientPostalAddressDto = new EntClientAddressDto();
            EntClientDto entClientDtotemp = new EntClientDto();
            BusinessClientDto businessClientDtotemp = new BusinessClientDto();
            EntClientAddressDto entClientPostalAddressDtotemp = new EntClientAddressDto();
            EntClientAddressDto mailAddressTemp = new EntClientAddressDto();




            List<string> li = new List<string>();

            entClientDto.setLastUpdTs(currentTimeStamp);
            entClientDto.setLastUpdUserId(irpContext.getUserId());
            entClientDto.OfficeId = irpContext.OfficeId;

            // The incoming client and its business row get Uid 0 and fresh stamps before any
            // write. The client's real Uid is set later from the stored maximum.
            entClientDto.setUid(0);
            businessClientDto = entClientDto.getBussClient();
            businessClientDto.setCan(entClientDto.getCan());
            businessClientDto.setUid(0);
            businessClientDto.setLastUpdTs(entClientDto.getLastUpdTs());
            businessClientDto.OfficeId = irpContext.OfficeId;
            businessClientDto.setLastUpdUserId(entClientDto.getLastUpdUserId());
            businessClientDto.WorkStationId = irpContext.WorkstationId;
            entClientDto.setBussClient(businessClientDto);
            List<EntClientAddressDto> mailingAndPhysical = entClientDto.getAddress();
            // If several addresses share a type, the last one wins. If no P address is sent, p
            // keeps the empty object created at its declaration, and that object is what the
            // physical-address write receives.
            foreach (EntClientAddressDto s in mailingAndPhysical)
            {
                if (s.getAddrType().Equals("P", StringComparison.OrdinalIgnoreCase))
                {
                    p = s;
                }
                else if (s.getAddrType().Equals("M", StringComparison.OrdinalIgnoreCase))
                {
                    entClientPostalAddressDto = s;
                    mailingAddressExistF = true;
                }
            }
            entClientDtotemp = _iEntCustomerQueryService.getEntClientDtoByCan(entClientDto.getCan());
            businessClientDtotemp = entClientDtotemp.getBussClient();
            List<EntClientAddressDto> mailingAndPhysicaltemp = entClientDtotemp.getAddress();
            foreach (EntClientAddressDto s in mailingAndPhysicaltemp)
            {
                if (s.getAddrType().Equals("P", StringComparison.OrdinalIgnoreCase))
                {
                    entClientPostalAddressDtotemp = s;
                }
                else if (s.getAddrType().Equals("M", StringComparison.OrdinalIgnoreCase))
                {
                    mailAddressTemp = s;
                }
            }
            int entClientCan = 0;

            try
            {
                /* Starting transaction scope */
                TransactionOptions transactionOptions = new TransactionOptions();
                transactionOptions.IsolationLevel = IsolationLevel.ReadCommitted;
                transactionOptions.Timeout = new TimeSpan(0, Constants.UtilSettings.TransactionTimeout, 0);
                using (TransactionScope scope = new TransactionScope(TransactionScopeOption.Required, transactionOptions))
                {
                    if (entClientDto.getCan() > 0)
                    {
                        entClientCan = entClientDto.getCan();
                    }
                    // The business row is saved before the client row. It uses the CAN carried in
                    // the DTO, with mailingAddressUid, which is 0, as its third argument.
                    if (upDateEntClientBuss | insertClientF)
                    {
                        if (upDateEntClientBuss)
                        {
                            _iEntCustomerQueryServiceGen.setEntClientBussDto(entClientDto, entClientCan, mailingAddressUid);
                        }
                        if (insertClientF)
                        {
                            entClientDto.setLastUpdTs(currentTimeStamp);
                            entClientDto.OfficeId = irpContext.OfficeId;
                            entClientDto.setLastUpdUserId(irpContext.getUserId());
                            entClientDto.setUid(0);
                            entClientDto.WorkstationId = irpContext.WorkstationId;
                            // The new client row takes the next UID for its CAN: a stored maximum
                            // of 3 gives 4. Both address writes below copy this UID, so the client
                            // row and its addresses share the same UID.
                            entClientDto.setUid(_iEntCustomerQueryServiceGen.getEntClientMaxUID(entClientDto.getCan()) + 1);
                            entClientCan = _iEntCustomerQueryServiceGen.setEntClientAccount(entClientDto);
                        }



                    }
                    if (addMailingF)
                    {
                        // The physical address is written under the client's new UID and the CAN
                        // returned by the client insert.
                        p.setUid(entClientDto.getUid());
                        // setting address_eff_date and address_exp_date for address as the field in database does not handle null
                        p.setLastUpdTs(currentTimeStamp);
                        p.OfficeId = irpContext.OfficeId;
                        p.setLastUpdUserId(entClientDto.getLastUpdUserId());
                        p.setAddEffDate(currentTimeStamp);
                        p.setAddExpDate(currentTimeStamp);
                        p.WorkStationId = irpContext.WorkstationId;
                        _iEntCustomerQueryServiceGen.setEntClientAddress(p, entClientCan, mailingAddressUid);
                    }
                    if (mailingAddressExistF)
                    {
                        // The type is forced to upper-case "M", so a mailing address matched as
                        // "m" above is stored as "M".
                        entClientPostalAddressDto.addrType = "M";
                        entClientPostalAddressDto.setUid(entClientDto.getUid());
                        entClientPostalAddressDto.setAddEffDate(currentTimeStamp);
                        entClientPostalAddressDto.setAddExpDate(currentTimeStamp);
                        entClientPostalAddressDto.setLastUpdTs(currentTimeStamp);
                        entClientPostalAddressDto.OfficeId = irpContext.OfficeId;
                        entClientPostalAddressDto.setLastUpdUserId(entClientDto.getLastUpdUserId());
                        entClientPostalAddressDto.WorkStationId = irpContext.WorkstationId;
                        _iEntCustomerQueryServiceGen.setEntClientAddress(entClientPostalAddressDto, entClientCan, mailingAddressUid);
                    }
                    scope.Complete();
                }

            }
            catch (Exception ex)
            {
                logger.fatal("Exception in fetching AccountCommandService().updateEntClientAccount() from database." + ex.Message, ex);
                throw new Exception("Exception while inserting AccountCommandService.updateEntClientAccount() to database." + ex.Message, ex);
            }
            finally
            {

            }

            logger.debug("Ending AccountCommandService.updateEntClientAccount()");
            return rowCnt;
        }
        /// <summary>
        /// Builds a web user record for a client. The user id is the web prefix followed by the
        /// CAN, so CAN 1234 gives the prefix plus "1234". The name is the context's account name in
        /// upper case, the address fields come from addressDto, and both the create and update
        /// stamps use the current time and the context's user.
        /// </summary>
        private MvUserDto convertToWebMvUserDto(int canId, SessionContext irpContext, AddressDto addressDto, string email)
        {
            MvUserDto mvUserDto = new MvUserDto();

            mvUserDto.UserId = Constants.WEB_USER_ID_PREFIX + canId.ToString();
            mvUserDto.UserName = irpContext.AccountName.ToUpper();
            mvUserDto.UserStatusInd = "A";
            mvUserDto.UserStatusTs = DateTime.Now;
            mvUserDto.UserBeginDt = DateTime.Now.Date;
            mvUserDto.UserEndDt = StringUtil.ConvertToDateTime("");
            mvUserDto.UserPrefer = "DefaultTheme";
            mvUserDto.UserType = "E";
            mvUserDto.UserLanguagePreference = "E";
            mvUserDto.LoginAttemptCount = 0;
            mvUserDto.CreateTs = DateTime.Now;
            mvUserDto.CreateUserid = irpContext.getUserId();
            mvUserDto.LastUpdTs = DateTime.Now;
            mvUserDto.LastUpdUserid = irpContext.getUserId();
            mvUserDto.WorkstationId = irpContext.WorkstationId;
            mvUserDto.OfficeId = irpContext.getOfficeId();
            mvUserDto.IsFirstLoginInd = "Y";
            mvUserDto.AccountNo = canId;
            mvUserDto.UserEmail = email;
            mvUserDto.AddrLine1 = addressDto.Line1;
            mvUserDto.AddrLine2 = addressDto.Line2;
            mvUserDto.City = addressDto.CityDesc;
            mvUserDto.Cnty = addressDto.CountyDesc;
            mvUserDto.Country = addressDto.Country;
            mvUserDto.Jur = addressDto.JUR;
            mvUserDto.PostCd = addressDto.ZIP;
            mvUserDto.UserExistsF = "N";
            mvUserDto.DefaultLocation = Constants.UtilSettings.WebUserLocation;
            return mvUserDto;


        }
        /// <summary>
        /// Builds the web security record for the same prefix-plus-CAN user id. The starting
        /// password is the web prefix plus the TIN's last four characters, or the whole TIN when it
        /// is shorter. Example: "123456789" has length 9, and Substring(5, 4) gives "6789"; "12"
        /// gives the prefix plus "12". The same value becomes the answer to the first
        /// comma-separated entry of SecretQuestions.
        /// </summary>
        private MvUserSecurityDto convertToWebMvUserSecurityDto(int canId, string tinID, SessionContext irpContext){

            string password=null;
            if ((tinID.Length - 4) >= 0)
            {
                password = Constants.WEB_USER_PASSWORD_PREFIX + tinID.ToString().Substring(tinID.Length - 4, 4);
            }
            else {
                password = Constants.WEB_USER_PASSWORD_PREFIX + tinID.ToString();
            }
            MvUserSecurityDto mvUserSecurityDto = new MvUserSecurityDto();
            mvUserSecurityDto.UserId = Constants.WEB_USER_ID_PREFIX + canId.ToString();
            mvUserSecurityDto.PasswordEffTs = DateTime.Now;
            // The setting is converted to a number of days and added to today's date at midnight;
            // 90 gives an expiry 90 days from today.
            double userInterVal = Convert.ToDouble(Constants.UtilSettings.EXTERNAL_USER_INTERVAL);
            mvUserSecurityDto.PasswordExpDt = DateTime.Today.AddDays(userInterVal);
            mvUserSecurityDto.UserSecretQuestion = Constants.UtilSettings.SecretQuestions.Split(',').FirstOrDefault();
            mvUserSecurityDto.UserSecretAnswer = password;
            mvUserSecurityDto.LastUpdTs = DateTime.Now;
            mvUserSecurityDto.UserPassword = password;
            mvUserSecurityDto.CreateTs = DateTime.Now;
            mvUserSecurityDto.CreateUserid = irpContext.getUserId();
            mvUserSecurityDto.LastUpdUserid = irpContext.getUserId();
            mvUserSecurityDto.WorkstationId = irpContext.WorkstationId;
            mvUserSecurityDto.OfficeId = irpContext.getOfficeId();
            return mvUserSecurityDto;

        }
        /// <summary>
        /// Chooses the role by client type. A service-provider client, compared ignoring case, gets
        /// the role named by SRVC_PRVDR; every other type gets the role named "EXTERNAL". The user
        /// id uses the same prefix-plus-CAN form as the user and security records, which ties the
        /// three records together.
        /// </summary>
        private MvUserRoleDto convertToWebMvUserRoleDto(int canId, string clientType, SessionContext irpContext)
        {
            MvUserRoleDto mvUserRoleDto = new MvUserRoleDto();

            mvUserRoleDto.UserId = Constants.WEB_USER_ID_PREFIX + canId.ToString();
            if (StringUtil.equalsIgnoreCase(clientType, Constants.ClientType.ServiceProvider))
            {
                MvRoleDto serviceProviderRoleDto = _MvRoleQueryService.getMvRoleDtoByName(Constants.Rooll.SRVC_PRVDR);
                mvUserRoleDto.RoleId = serviceProviderRoleDto.RoleId;
            }
            else
            {

                MvRoleDto EXTERNAL_RoleDto = _MvRoleQueryService.getMvRoleDtoByName("EXTERNAL");
                mvUserRoleDto.RoleId = EXTERNAL_RoleDto.RoleId;
            }


            mvUserRoleDto.LocId = Constants.UtilSettings.WebUserLocation;
            mvUserRoleDto.CdEffDt = DateTime.Now;
            mvUserRoleDto.CreateTs = DateTime.Now;
            mvUserRoleDto.CreateUserid = irpContext.getUserId();
            mvUserRoleDto.LastUpdTs = DateTime.Now;
            mvUserRoleDto.LastUpdUserid = irpContext.getUserId();
            mvUserRoleDto.WorkstationId = irpContext.WorkstationId;
            mvUserRoleDto.OfficeId = irpContext.getOfficeId();
            return mvUserRoleDto;

        }

        /// <summary>
        /// A single static logger serves every instance for the entry, exit and failure messages in
        /// this class.
        /// </summary>
        private static AppLogger logger = new AppLogger(typeof(AccountCommandService));

        /// <summary>
        /// Makes the stored customer-level document links match allDocuments, matching by document
        /// type without regard to case. A type already linked keeps its stored document number and
        /// is updated; a new type is inserted as a document plus a link; a stored type missing from
        /// the list is deleted. Example: stored A and B with incoming B and C gives B updated, C
        /// inserted and A deleted. The method opens no transaction of its own; both shown callers
        /// call it inside theirs.
        /// </summary>
        public void insertUpdateDocuments(List<DocumentsVo> allDocuments, int can, int vehId, SessionContext context)
        {
            logger.info("Entering AccountCommandService.insertUpdateDocuments()");
            List<McsDocumentDto> mcsDocumentDtoList = new List<McsDocumentDto>();
            List<McsDocumentRelIrpDto> mcsDocumentRelIrpDtoList = new List<McsDocumentRelIrpDto>();
            try
            {
                foreach (var item in allDocuments)
                {
                    // Each VO produces a document and a link, added to two separate lists. Each
                    // link is stored with vehicle, fleet, expiry and supplement numbers of 0 and
                    // module "CST".
                    McsDocumentDto mcsDocumentDto = convertDocumentvoToMcsDocumentDto(item);
                    mcsDocumentDto.AccountNbr = can;
                    mcsDocumentDto.ApplicationType = "IRP";
                    mcsDocumentDto.LastUpdTs = DateTime.Now;
                    mcsDocumentDto.OfficeId = context.OfficeId;
                    mcsDocumentDto.LastUpdUserid = context.UserId;
                    mcsDocumentDto.WorkStationId = context.WorkstationId;
                    mcsDocumentDtoList.Add(mcsDocumentDto);

                    McsDocumentRelIrpDto mcsDocumentRelIrpDto = convertDocumentVotoMcsDocumentRelIrp(item);
                    mcsDocumentRelIrpDto.AccountNbr = can;
                    mcsDocumentRelIrpDto.FlExpCcyy = (short)0;
                    mcsDocumentRelIrpDto.FlExpMm = (short)0;
                    mcsDocumentRelIrpDto.FlNbr = (short)0;
                    mcsDocumentRelIrpDto.LastUpdTs = DateTime.Now;
                    mcsDocumentRelIrpDto.OfficeId = context.OfficeId;
                    mcsDocumentRelIrpDto.LastUpdUserid = context.UserId;
                    mcsDocumentRelIrpDto.VehId = 0;
                    mcsDocumentRelIrpDto.ModuleName = "CST";
                    mcsDocumentRelIrpDto.SupNbr = (short)0;
                    mcsDocumentRelIrpDto.WorkStationId = context.WorkstationId;
                    mcsDocumentRelIrpDtoList.Add(mcsDocumentRelIrpDto);

                }
                // Existing links are read by context.AccountNumber, not by the can argument, so
                // the context must already point at the same client. setAccount sets it to the
                // client's CAN before calling.
                List<McsDocumentRelIrpDto> mcsDocumentRelIrpsList = _DocumentQueryService.getMcsDocumentRelIrpDtoListWithVehId(context.AccountNumber, 0, 0, 0, 0, 0, "CST");
                foreach (McsDocumentRelIrpDto tempMcsDocumentRelIrp in mcsDocumentRelIrpDtoList)
                {
                    bool rgInUseOrNot = false;
                    // The first stored link with the same type gives its document number to the
                    // incoming link. If two incoming entries share a type, both take that number
                    // and both update the same stored link.
                    foreach (McsDocumentRelIrpDto BO in mcsDocumentRelIrpsList)
                    {
                        if (StringUtil.equalsIgnoreCase(BO.DocType, tempMcsDocumentRelIrp.DocType))
                        {
                            rgInUseOrNot = true;
                            tempMcsDocumentRelIrp.DocNbr = BO.DocNbr;
                            _McsDocumentRelIrpDao.updateMcsDocumentRelIrpDto(tempMcsDocumentRelIrp);
                            break;
                        }
                    }
                    // The matching document takes the link's number: the stored number when a link
                    // matched, or the VO's own DocNo otherwise. The document is updated only when
                    // a row with that number is already stored, and its before and after images
                    // are then logged.
                    foreach (McsDocumentDto mcsDocumentDto in mcsDocumentDtoList)
                    {
                        if (StringUtil.equalsIgnoreCase(mcsDocumentDto.DocType, tempMcsDocumentRelIrp.DocType))
                        {
                            mcsDocumentDto.DocNbr = tempMcsDocumentRelIrp.DocNbr;
                            McsDocumentDto BODocument = _DocumentQueryService.getMcsDocumentDto(tempMcsDocumentRelIrp.DocNbr);
                            if (BODocument != null)
                            {
                                _McsDocumentDao.updateMcsDocumentDto(mcsDocumentDto);
                                logger.info("McsDocumentDtoBefore : " + BODocument.getString() + " ,McsDocumentDtoAfter : " + mcsDocumentDto.getString());
                            }
                            break;
                        }
                    }
                    // For a type with no stored link, the document is inserted first. The link
                    // then takes mcsDocumentDto.DocNbr, so it follows whatever number the document
                    // carries after the insert.
                    if (!rgInUseOrNot)
                    {
                        foreach (McsDocumentDto mcsDocumentDto in mcsDocumentDtoList)
                        {
                            if (StringUtil.equalsIgnoreCase(mcsDocumentDto.DocType, tempMcsDocumentRelIrp.DocType))
                            {
                                _McsDocumentDao.insertMcsDocumentDto(mcsDocumentDto);
                                tempMcsDocumentRelIrp.DocNbr = mcsDocumentDto.DocNbr;
                                _McsDocumentRelIrpDao.insertMcsDocumentRelIrpDto(tempMcsDocumentRelIrp);
                                logger.info("McsDocumentDto insert : " + mcsDocumentDto.getString());
                                break;
                            }
                        }
                    }
                }
                // Deletion runs after all inserts and updates. For each stored type that no
                // incoming entry has, the link is removed before its document.
                foreach (McsDocumentRelIrpDto BODocumentRelIrpDto in mcsDocumentRelIrpsList)
                {
                    bool in_inUserOrNot = false;
                    foreach (McsDocumentRelIrpDto mcsDocumentRelIrpDto in mcsDocumentRelIrpDtoList)
                    {
                        if (StringUtil.equalsIgnoreCase(BODocumentRelIrpDto.DocType, mcsDocumentRelIrpDto.DocType))
                        {
                            in_inUserOrNot = true;
                            break;
                        }
                    }
                    if (!in_inUserOrNot)
                    {
                        _McsDocumentRelIrpDao.deleteMcsDocumentRelIrpDto(BODocumentRelIrpDto.DocNbr);
                        _McsDocumentDao.deleteMcsDocumentDto(BODocumentRelIrpDto.DocNbr);
                    }
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in AccountCommandService.insertUpdateDocuments():" + ex);
                throw new Exception("Exception in AccountCommandService.insertUpdateDocuments():" + ex.Message, ex);
            }

            logger.info("Exiting AccountCommandService.insertUpdateDocuments()");
        }

        private McsDocumentDto convertDocumentvoToMcsDocumentDto(DocumentsVo documentVo)
        {
            McsDocumentDto mcsDocumentDto = new McsDocumentDto();
            mcsDocumentDto.DocNbr = documentVo.DocNo;
            // A blank or whitespace-only reference becomes 0; any other text is converted to a
            // long. So "  " gives 0 and "1234" gives 1234.
            mcsDocumentDto.DocRefNbr = StringUtil.isBlank(documentVo.DocumentRefNo.Trim()) ? 0 : StringUtil.ConvertToLongInt(documentVo.DocumentRefNo);
            mcsDocumentDto.DocStatInd = documentVo.Status;
            mcsDocumentDto.DocType = documentVo.DocumentCode;
            mcsDocumentDto.QueueId = documentVo.QueueId;
            return mcsDocumentDto;
        }
        private McsDocumentRelIrpDto convertDocumentVotoMcsDocumentRelIrp(DocumentsVo documentVo)
        {
            McsDocumentRelIrpDto mcsDocumentRelIrp = new McsDocumentRelIrpDto();
            mcsDocumentRelIrp.DocNbr = documentVo.DocNo;
            mcsDocumentRelIrp.DocType = documentVo.DocumentCode;
            return mcsDocumentRelIrp;
        }

        /// <summary>
        /// Deletes the account row with no transaction scope, history row or log entry of its own.
        /// A failure is rethrown wrapped, with the base exception's text in the message.
        /// </summary>
        public void deleteAccount(int accountNbr)
        {
            logger.debug("Entering AccountCommandService.deleteAccount()");
            try
            {
                _accountDao.deleteAccount(accountNbr);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception while deleting AccountCommandService.deleteAccount() to database.", ex);
                throw new Exception("Exception while deleting AccountCommandService.deleteAccount() to database." + ex.GetBaseException(), ex);
            }
            logger.debug("Exiting AccountCommandService.deleteAccount()");
        }

        /// <summary>
        /// Updates an account inside one transaction. A status change into or out of S cascades to
        /// the client's non-CMV vehicles, and a change to P or A can raise a mobile alert. The
        /// method then stores comments, records a history row from the stored values, saves the
        /// account, logs before and after images, and refreshes document links when documents are
        /// given. Vehicle messages go into Context.AppErrors; a null appErrors falls back to
        /// Context.AppErrors for the scan step.
        /// </summary>
        public void updateAccount(AccountDto accountDto, string remoteAddr, SessionContext Context, List<CommentDtoVO> commentList, List<DocumentsVo> allDocumetVos = null, AppErrors appErrors = null, string scanDocumentsNowOrLater = null)
        {
            logger.debug("Entering AccountCommandService.updateAccount()");
            AccountHistDto accountHistDto = new AccountHistDto();
            string jsonData = "";
            // appErrors1 gathers the errors from the vehicle calls separately from the caller's
            // appErrors before they are merged into the context.
            AppErrors appErrors1 = new AppErrors();
            TransactionOptions transactionOptions = new TransactionOptions();
            transactionOptions.IsolationLevel = IsolationLevel.ReadCommitted;
            transactionOptions.Timeout = new TimeSpan(0, Constants.IrpSettings.TransactionTimeout, 0);
            try
            {
                /* Starting transaction scope */
                using (TransactionScope scope = new TransactionScope(TransactionScopeOption.Required, transactionOptions))
                {
                    jsonData = SerializationUtil.InvokeMethods(accountDto);
                    if (accountDto == null)
                        throw new Exception("Account Dto does not exist.");
                    TransLog transLog = _transLog;
                    AccountDto dbBasedAccount = null;
                    // The stored row drives the status comparison, the BEFORE log image and every
                    // history field, so it is read before anything on accountDto is stamped.
                    dbBasedAccount = _accountDao.fetchAccount(accountDto.AccountNbr);
                    // The client is looked up by Can here, and its USDOT number drives the
                    // vehicle cascade.
                    EntClientDto BO = _iEntCustomerQueryService.getEntClientDtoByCan(accountDto.Can);
                    string vehicleMessage = "";
                    // Only a change from any status other than S to S, compared ignoring case,
                    // suspends vehicles; saving S over S does nothing here. The vehicles are
                    // fetched with status "ACT" as of now.
                    if (!StringUtil.equalsIgnoreCase(dbBasedAccount.AcStatusInd, "S") &&
                        StringUtil.equalsIgnoreCase(accountDto.AcStatusInd, "S"))
                    {
                        DataSet ds = _iVehicleQueryService.fetchAllvehiclesByAccount(accountDto.AccountNbr, "ACT", DateTime.Now);
                        if (ds != null && ds.Tables[0].Rows.Count > 0)
                        {
                            for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                            {
                                string fleetType = ds.Tables[0].Rows[i]["CMV_FL_TYPE"].ToString();
                                // CMV fleet rows are skipped. A vehicle is suspended only when its
                                // registrant's USDOT number equals the client's, so vehicles whose
                                // registrant has a different USDOT number are left as they are.
                                if (StringUtil.equalsIgnoreCase(fleetType, Constants.CMV_FLEET_TYPES.CMV))
                                { continue; }
                                int regId = StringUtil.ConvertToInt(ds.Tables[0].Rows[i]["REG_ID"].ToString());
                                int vehId = StringUtil.ConvertToInt(ds.Tables[0].Rows[i]["VEH_ID"].ToString());
                                int seqNbr = StringUtil.ConvertToInt(ds.Tables[0].Rows[i]["SEQ_NBR"].ToString());
                                int usdotNbr = StringUtil.ConvertToInt(ds.Tables[0].Rows[i]["USDOT_NBR"].ToString());
                                RegistrantDto registrantDto = _iVehicleQueryService.fetchRegistrantDetails(regId);
                                if (registrantDto.UsdotNo == BO.usdotNo)
                                {
                                    VehicleDto vehicleDto = _iVehicleQueryService.fetchVehicleDetails(vehId, seqNbr);
                                    _iVehicleCommandService.suspendRevokeVehicle(Context, registrantDto, vehicleDto, BO, seqNbr, accountDto.MCSIP_LEVEL, "SUS", "SUSP", ref vehicleMessage, appErrors1, registrantDto.TitleDocType);
                                }
                            }
                            if (StringUtil.isNotBlank(vehicleMessage))
                            {
                                // Text from the last comma onward is dropped before the message is
                                // formatted; for "V1,V2," the result is "V1,V2".
                                vehicleMessage = vehicleMessage.Substring(0, vehicleMessage.LastIndexOf(","));
                                Context.AppErrors.addAppError(new AppError(string.Format(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPVEH401), "suspended", vehicleMessage), false));
                            }
                            Context.AppErrors.addAppErrors(appErrors1);
                        }
                    }
                    // Only a change from S to A reactivates vehicles. Vehicles currently "SUS" get
                    // the "ACT"/"REVK" call with an empty title document type, under the same CMV
                    // and USDOT filters as above. A move from S to any other status, such as P,
                    // leaves the vehicles untouched.
                    if (StringUtil.equalsIgnoreCase(dbBasedAccount.AcStatusInd, "S") &&
                        StringUtil.equalsIgnoreCase(accountDto.AcStatusInd, "A"))
                    {
                        DataSet ds = _iVehicleQueryService.fetchAllvehiclesByAccount(accountDto.AccountNbr, "SUS", DateTime.Now);
                        if (ds != null && ds.Tables[0].Rows.Count > 0)
                        {
                            for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                            {
                                string fleetType = ds.Tables[0].Rows[i]["CMV_FL_TYPE"].ToString();
                                if (StringUtil.equalsIgnoreCase(fleetType, Constants.CMV_FLEET_TYPES.CMV))
                                { continue; }
                                int regId = StringUtil.ConvertToInt(ds.Tables[0].Rows[i]["REG_ID"].ToString());
                                int vehId = StringUtil.ConvertToInt(ds.Tables[0].Rows[i]["VEH_ID"].ToString());
                                int seqNbr = StringUtil.ConvertToInt(ds.Tables[0].Rows[i]["SEQ_NBR"].ToString());
                                int usdotNbr = StringUtil.ConvertToInt(ds.Tables[0].Rows[i]["USDOT_NBR"].ToString());
                                RegistrantDto registrantDto = _iVehicleQueryService.fetchRegistrantDetails(regId);
                                if (registrantDto.UsdotNo == BO.usdotNo)
                                {
                                    VehicleDto vehicleDto = _iVehicleQueryService.fetchVehicleDetails(vehId, seqNbr);
                                    _iVehicleCommandService.suspendRevokeVehicle(Context, registrantDto, vehicleDto, BO, seqNbr, accountDto.MCSIP_LEVEL, "ACT", "REVK", ref vehicleMessage, appErrors1, string.Empty);
                                }
                            }
                            if (StringUtil.isNotBlank(vehicleMessage))
                            {
                                vehicleMessage = vehicleMessage.Substring(0, vehicleMessage.LastIndexOf(","));
                                appErrors1.addAppError(new AppError(string.Format(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPVEH401), "activated", vehicleMessage), false));
                            }
                            // appErrors1 is merged into Context.AppErrors at the end of each
                            // status path.
                            Context.AppErrors.addAppErrors(appErrors1);
                        }
                    }
                    // The alert is raised only when mobile integration is on and the status
                    // actually changed to P or A, so saving the same status again never raises
                    // one.
                    if (Constants.UtilSettings.MobileIntegration && 
                        !StringUtil.equalsIgnoreCase(dbBasedAccount.AcStatusInd, accountDto.AcStatusInd) &&
                        (StringUtil.equalsIgnoreCase(accountDto.AcStatusInd, "P") || StringUtil.equalsIgnoreCase(accountDto.AcStatusInd, "A")))
                    {
                        AlertDto alert = _iAccountQueryService.fillAlertDto(accountDto, Context);
                        _iAlertCommandService.insertAlertDto(alert);
                    }
                    int recordId = 0;
                    int parentComentId = -1;
                    if (commentList != null)
                    {
                        _iCommentCommandService.insertupdateCommentDto(AppType.IRP, Context, commentList, recordId,  parentComentId , "ACT", TransLog.BLANK);
                    }
                    // The BEFORE image is written from the stored row before accountDto is
                    // stamped, so the log shows the row as it was.
                    transLog.insertTransLog(Context, Context.TransectionId, DBTablesNames.MCS_IRP_CLIENT, TransLog.UPDATE, TransLog.BEFORE, TransLog.BLANK, dbBasedAccount.getString());
                    string userId = Context.UserId;
                    string officeId = Context.OfficeId;
                    string workStationId = Context.WorkstationId;
                    DateTime dtm = DateTime.Now;
                    accountDto.LastUpdUserId = userId;
                    accountDto.LastUpdTs = dtm;
                    accountDto.AcParentRinInd = accountDto.AcParentRinInd ?? string.Empty;
                    accountDto.WorkStationId = Context.WorkstationId;
                    // OfficeId is set here from the context but overwritten below with the stored
                    // value, so the history row keeps the stored office.
                    accountHistDto.OfficeId = Context.OfficeId;
                    accountHistDto.Can = dbBasedAccount.Can;
                    accountHistDto.AccountNbr = dbBasedAccount.AccountNbr;
                    accountHistDto.AcStatusInd = dbBasedAccount.AcStatusInd;
                    accountHistDto.FeeCompInd = dbBasedAccount.FeeCompInd;
                    accountHistDto.AcPrivacyInd = dbBasedAccount.AcPrivacyInd;
                    accountHistDto.Comment = dbBasedAccount.Comment;
                    accountHistDto.DestroyPlateInd = dbBasedAccount.DestroyPlateInd;
                    accountHistDto.AcStatEffDt = dbBasedAccount.AcStatEffDt;
                    accountHistDto.LastUpdTs = dbBasedAccount.LastUpdTs;
                    accountHistDto.LastUpdUserId = dbBasedAccount.LastUpdUserId;
                    accountHistDto.FeeCompInd = dbBasedAccount.FeeCompInd;
                    accountHistDto.DestroyPlateInd = dbBasedAccount.DestroyPlateInd;
                    // Apart from ClientSrvcTs (now) and WorkStationId (the context), the history
                    // fields are copied from the stored row, never from accountDto, so the history
                    // holds the state being replaced. Uid is whatever getMaxUID returns for this
                    // account number.
                    accountHistDto.Uid = _accountHistDao.getMaxUID(dbBasedAccount.AccountNbr);
                    accountHistDto.EmailInd = dbBasedAccount.EmailInd;
                    accountHistDto.NoSplitYear = dbBasedAccount.NoSplitYear;
                    accountHistDto.PrismOos = dbBasedAccount.PrismOos;
                    accountHistDto.NoTear = dbBasedAccount.NoTear;
                    accountHistDto.AcLockF = dbBasedAccount.AcLockF;
                    accountHistDto.ClientSrvcTs = dtm;
                    accountHistDto.AcRin = dbBasedAccount.AcRin;
                    accountHistDto.OfficeId = dbBasedAccount.OfficeId;
                    accountHistDto.AuditLockF = dbBasedAccount.AuditLockF;
                    accountHistDto.AcParentRinInd = dbBasedAccount.AcParentRinInd ?? string.Empty;
                    accountHistDto.AcOtherLockF = dbBasedAccount.AcOtherLockF;
                    accountHistDto.BatchRenewalF = dbBasedAccount.BatchRenewalF;
                    accountHistDto.CredLangPref = dbBasedAccount.CredLangPref;
                    accountHistDto.CashOnlyF = dbBasedAccount.CashOnlyF;
                    accountHistDto.CashOnlyLastDt = dbBasedAccount.CashOnlyLastDt;
                    accountHistDto.NoLockF = dbBasedAccount.NoLockF;
                    accountHistDto.TearSusF = dbBasedAccount.TearSusF;
                    accountHistDto.NoPurgeF = dbBasedAccount.NoPurgeF;
                    accountHistDto.ContactSupervisorF = dbBasedAccount.ContactSupervisorF;
                    accountHistDto.SuspensionF = dbBasedAccount.SuspensionF;
                    accountHistDto.TearSusDate = dbBasedAccount.TearSusDate;
                    accountHistDto.AcRetenInd = dbBasedAccount.AcRetenInd;
                    accountHistDto.FaxInd = dbBasedAccount.FaxInd;
                    accountHistDto.ReturnDate = dbBasedAccount.ReturnDate;
                    accountHistDto.ReturnNoticeF = dbBasedAccount.ReturnNoticeF;
                    accountHistDto.MCSIP_LEVEL = dbBasedAccount.MCSIP_LEVEL;
                    accountHistDto.IFTAAccountNo = dbBasedAccount.IFTAAccountNo;
                    accountHistDto.ReturnNoticeType = dbBasedAccount.ReturnNoticeType;
                    accountHistDto.AccountLockLatePF = dbBasedAccount.AccountLockLatePF;
                    accountHistDto.AccountLockPaymentPlanF = dbBasedAccount.AccountLockPaymentPlanF;
                    accountHistDto.NsfF = dbBasedAccount.NsfF;
                    accountHistDto.BadCheckLastDt = dbBasedAccount.BadCheckLastDt;
                    accountHistDto.WorkStationId = Context.WorkstationId;
                    // The history insert comes before the account update, and both sit in the same
                    // transaction, so a failed update also rolls back the history row.
                    _accountHistDao.setHistAccount(accountHistDto);
                    _accountDao.updateAccount(accountDto);
                    transLog.insertTransLog(Context, Context.TransectionId, DBTablesNames.MCS_IRP_CLIENT, TransLog.UPDATE, TransLog.AFTER, TransLog.BLANK, accountDto.getString());
                    transLog.insertTransLog(Context, Context.TransectionId, DBTablesNames.MCS_IRP_CLIENT_HIST, TransLog.INSERT, TransLog.AFTER, TransLog.BLANK, accountHistDto.getString());
                    ActivityLog activityLog = _activityLog;
                    // The activity entry takes the fleet number, the expiry year and month, and
                    // the supplement number from the context, cast to int.
                    activityLog.addActivityToLog(Constants.AppUtil.getFleetAppType(Context.IsIntrastateFleet), userId, officeId, workStationId, remoteAddr,
                                                 "UPDATE ACCOUNT", accountDto.AccountNbr, (int)Context.getFleetNumber(), (int)Context.getFleetExpCcYy(), (int)Context.getFleetExpMm(),
                                                 (int)Context.getSupplementNbr(), "", 0, Context.IsInternal);
                    // Documents are handled last. If this step throws, the whole update rolls
                    // back, including the vehicle status changes, alert, comments and history.
                    if (allDocumetVos!=null && allDocumetVos.Count > 0)
                    {
                        string bulkDataWebServiceResponse = "";
                        EntClientDto entClientDto = _iCustomerQueryService.getEntClientDtoByCan(accountDto.Can);
                        if (StringUtil.equalsIgnoreCaseOr(scanDocumentsNowOrLater, new string[] { "Y", "L" }))
                        {
                            (appErrors ?? Context.AppErrors).addAppErrors(_DocumentQueryService.getDmsRedirectionUrlForScanUsingWebService(Context, "ENT", "TIN", entClientDto.tin.ToString(), out bulkDataWebServiceResponse, ref allDocumetVos));

                        }
                        insertUpdateDocuments(allDocumetVos, entClientDto.can, 0, Context);



                    }
                    scope.Complete();
                }
            }
            catch (Exception ex)
            {
                logger.fatal("AccountCommandService.updateAccount() - Data before error : " + jsonData);
                logger.fatal("Exception while Updating AccountCommandService.updateAccount() to database.", ex);
                throw new Exception("Exception while Updating AccountCommandService.updateAccount() to database." + ex.GetBaseException(), ex);
            }
            finally
            {
            }
            logger.debug("Exiting AccountCommandService.updateAccount()");
        }

        /// <summary>
        /// Inserts the history row exactly as given, with no stamping, transaction scope or log
        /// entries.
        /// </summary>
        public void setAccountHist(AccountHistDto accountHistDto)
        {
            logger.debug("Entering AccountService.setAccountHist()");
            try
            {
                _accountHistDao.setHistAccount(accountHistDto);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception while inserting AccountCommandService.setAccountHist() to database.", ex);
                throw new Exception("Exception while inserting AccountCommandService.setAccountHist() to database." + ex.GetBaseException(), ex);
            }
            logger.debug("Exiting AccountService.setAccountHist()");
        }

        /// <summary>
        /// Updates an account and its audit-percent rows in one transaction. Unlike the other
        /// overload, it does no vehicle cascade, alert or document work, and it passes commentList
        /// straight to the comment service. Only the user and time are stamped on accountDto before
        /// it is saved. The activity entry is logged under the context's AccountNumber rather than
        /// accountDto.AccountNbr.
        /// </summary>
        public void updateAccount(AccountDto accountDto, string remoteAddr, SessionContext irpContext, List<CommentDtoVO> commentList,
            List<McsIrClientAuditPercentDto> mcsIrClientAuditPercentDtos)
        {
            logger.debug("Entering AccountCommandService.updateAccount()");
            AccountHistDto accountHistDto = new AccountHistDto();
            string jsonData = "";
            TransactionOptions transactionOptions = new TransactionOptions();
            transactionOptions.IsolationLevel = IsolationLevel.ReadCommitted;
            transactionOptions.Timeout = new TimeSpan(0, Constants.IrpSettings.TransactionTimeout, 0);
            try
            {
                /* Starting transaction scope */
                using (TransactionScope scope = new TransactionScope(TransactionScopeOption.Required, transactionOptions))
                {
                    jsonData = SerializationUtil.InvokeMethods(accountDto);
                    if (accountDto == null)
                        throw new Exception("Account Dto does not exist.");
                    TransLog transLog = _transLog;
                    AccountDto dbBasedAccount = _accountDao.fetchAccount(accountDto.AccountNbr);
                    int recordId = 0;
                    int parentComentId = -1;
                    _iCommentCommandService.insertupdateCommentDto(AppType.IRP, irpContext, commentList, recordId, parentComentId, "ACT", TransLog.BLANK);
                    transLog.insertTransLog(irpContext, irpContext.getTransectionId(), DBTablesNames.MCS_IRP_CLIENT, TransLog.UPDATE, TransLog.BEFORE,
                        TransLog.BLANK, dbBasedAccount.getString());
                    string userId = irpContext.getUserId();
                    string officeId =  irpContext.getOfficeId();
                    string workStationId = irpContext.getWorkstationId();
                    DateTime dtm = DateTime.Now;
                    accountDto.LastUpdUserId = userId;
                    accountDto.LastUpdTs = dtm;
                    accountHistDto.Can = dbBasedAccount.Can;
                    accountHistDto.AccountNbr = dbBasedAccount.AccountNbr;
                    accountHistDto.AcStatusInd = dbBasedAccount.AcStatusInd;
                    accountHistDto.FeeCompInd = dbBasedAccount.FeeCompInd;
                    accountHistDto.AcPrivacyInd = dbBasedAccount.AcPrivacyInd;
                    accountHistDto.Comment = dbBasedAccount.Comment;
                    accountHistDto.DestroyPlateInd = dbBasedAccount.DestroyPlateInd;
                    accountHistDto.AcStatEffDt = dbBasedAccount.AcStatEffDt;
                    accountHistDto.LastUpdTs = dbBasedAccount.LastUpdTs;
                    accountHistDto.LastUpdUserId = dbBasedAccount.LastUpdUserId;
                    accountHistDto.FeeCompInd = dbBasedAccount.FeeCompInd;
                    accountHistDto.DestroyPlateInd = dbBasedAccount.DestroyPlateInd;
                    accountHistDto.Uid = _accountHistDao.getMaxUID(dbBasedAccount.AccountNbr);
                    accountHistDto.EmailInd = dbBasedAccount.EmailInd;
                    accountHistDto.NoSplitYear = dbBasedAccount.NoSplitYear;
                    accountHistDto.PrismOos = dbBasedAccount.PrismOos;
                    accountHistDto.NoTear = dbBasedAccount.NoTear;
                    accountHistDto.AcLockF = dbBasedAccount.AcLockF;
                    accountHistDto.ClientSrvcTs = dtm;
                    // Here AcRin comes from Custrin, and AcParentRinInd is assigned twice; the
                    // later value, ParentRinInd, is the one stored. Fields not copied here, such
                    // as ReturnNoticeType, NsfF and WorkStationId, keep the defaults of a new
                    // AccountHistDto.
                    accountHistDto.AcRin = dbBasedAccount.Custrin;
                    accountHistDto.OfficeId = dbBasedAccount.OfficeId;
                    accountHistDto.AuditLockF = dbBasedAccount.AuditLockF;
                    accountHistDto.AcParentRinInd = dbBasedAccount.AcParentRinInd;
                    accountHistDto.AcOtherLockF = dbBasedAccount.AcOtherLockF;
                    accountHistDto.BatchRenewalF = dbBasedAccount.BatchRenewalF;
                    accountHistDto.CredLangPref = dbBasedAccount.CredLangPref;
                    accountHistDto.CashOnlyF = dbBasedAccount.CashOnlyF;
                    accountHistDto.AcParentRinInd = dbBasedAccount.ParentRinInd;
                    accountHistDto.CashOnlyLastDt = dbBasedAccount.CashOnlyLastDt;
                    accountHistDto.NoLockF = dbBasedAccount.NoLockF;
                    accountHistDto.SuspensionF = dbBasedAccount.SuspensionF;
                    accountHistDto.TearSusDate = dbBasedAccount.TearSusDate;
                    accountHistDto.TearSusF = dbBasedAccount.TearSusF;
                    accountHistDto.ContactSupervisorF = dbBasedAccount.ContactSupervisorF;
                    accountHistDto.NoPurgeF = dbBasedAccount.NoPurgeF;
                    accountHistDto.AcRetenInd = dbBasedAccount.AcRetenInd;
                    accountHistDto.FaxInd = dbBasedAccount.FaxInd;
                    accountHistDto.ReturnDate = dbBasedAccount.ReturnDate;
                    accountHistDto.ReturnNoticeF = dbBasedAccount.ReturnNoticeF;
                    accountHistDto.MCSIP_LEVEL = dbBasedAccount.MCSIP_LEVEL;
                    accountHistDto.IFTAAccountNo = dbBasedAccount.IFTAAccountNo;
                    _accountHistDao.setHistAccount(accountHistDto);
                    _accountDao.updateAccount(accountDto);
                    transLog.insertTransLog(irpContext, irpContext.TransectionId, DBTablesNames.MCS_IRP_CLIENT, TransLog.UPDATE, TransLog.AFTER,
                        TransLog.BLANK, accountDto.getString());
                    transLog.insertTransLog(irpContext, irpContext.TransectionId, DBTablesNames.MCS_IRP_CLIENT_HIST, TransLog.INSERT, TransLog.AFTER,
                        TransLog.BLANK, accountHistDto.getString());
                    // Audit-percent rows are written after the account update and its log entries
                    // but before the activity entry. A failure in them rolls back the account and
                    // history writes as well.
                    updateAccountAuditPercent(mcsIrClientAuditPercentDtos, irpContext);
                    ActivityLog activityLog = _activityLog;
                    activityLog.addActivityToLog(Constants.AppUtil.getFleetAppType(irpContext.IsIntrastateFleet), userId, officeId, workStationId, remoteAddr, 
                        "UPDATE ACCOUNT", irpContext.AccountNumber, (int)irpContext.FleetNumber, (int)irpContext.FleetExpCcYy, (int)irpContext.FleetExpMm,
                        (int)irpContext.SupplementNbr, string.Empty, 0, irpContext.IsInternal);
                    scope.Complete();
                }
            }
            catch (Exception ex)
            {
                logger.fatal("AccountCommandService.updateAccount() - Data before error : " + jsonData);
                logger.fatal("Exception while Updating AccountCommandService.updateAccount() to database.", ex);
                throw new Exception("Exception while Updating AccountCommandService.updateAccount() to database." + ex.GetBaseException(), ex);
            }
            logger.debug("Exiting AccountCommandService.updateAccount()");
        }

        /// <summary>
        /// Applies UI changes to audit-percent rows. UiStatus "D" with a positive Uid deletes the
        /// row by account, fleet number, expiry year and month, and supplement; an empty UiStatus
        /// with a negative Uid inserts it. Every other combination is left untouched, for example
        /// "D" with Uid -1 or empty with Uid 5. The before image is logged ahead of a delete and
        /// the after image after an insert.
        /// </summary>
        private void updateAccountAuditPercent(List<McsIrClientAuditPercentDto> mcsIrClientAuditPercentDtos, SessionContext context)
        {
            TransLog transLog = _transLog;
            foreach (McsIrClientAuditPercentDto mcsIrClientAuditPercentDto in mcsIrClientAuditPercentDtos)
            {
                if (StringUtil.equalsIgnoreCase(mcsIrClientAuditPercentDto.UiStatus, "D") &&
                    mcsIrClientAuditPercentDto.Uid > 0)
                {

                    transLog.insertTransLog(context, context.TransectionId, DBTablesNames.MCS_IR_CLIENT_AUDIT_PERCENT,
                        TransLog.DELETE, TransLog.BEFORE, TransLog.BLANK, mcsIrClientAuditPercentDto.getString());

                    _mcsIrClientAuditPercentDao.deleteMcsIrClientAuditPercentDto(mcsIrClientAuditPercentDto.AccountNbr,
                        mcsIrClientAuditPercentDto.FlNbr, mcsIrClientAuditPercentDto.FlExpCcyy, mcsIrClientAuditPercentDto.FlExpMm,
                        mcsIrClientAuditPercentDto.SupNbr);
                }
                else if (StringUtil.equalsIgnoreCase(mcsIrClientAuditPercentDto.UiStatus, string.Empty) &&
                         mcsIrClientAuditPercentDto.Uid < 0)
                {
                    _mcsIrClientAuditPercentDao.insertMcsIrClientAuditPercentDto(mcsIrClientAuditPercentDto);
                    transLog.insertTransLog(context, context.TransectionId, DBTablesNames.MCS_IR_CLIENT_AUDIT_PERCENT,
                        TransLog.INSERT, TransLog.AFTER, TransLog.BLANK, mcsIrClientAuditPercentDto.getString());
                }
            }
        }

        /// <summary>
        /// Plain update of the account row, with no transaction scope, history, log entries or
        /// stamping: the DTO is saved exactly as passed.
        /// </summary>
        public void updateAccount(AccountDto accountDto)
        {
            logger.debug("Entering AccountService.updateAccount()");
            try
            {
                _accountDao.updateAccount(accountDto);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception while Updating AccountCommandService.updateAccount() to database.", ex);
                throw new Exception("Exception while Updating AccountCommandService.updateAccount() to database." + ex.GetBaseException(), ex);
            }
            finally
            {
            }
        }
        /// <summary>
        /// Returns true exactly when fetchAccount finds a row for the number; the method writes
        /// nothing.
        /// </summary>
        public bool IsAccountNumberExist(long accountNumber)
        {
            bool isExist = false;
            AccountDto dto = _accountDao.fetchAccount(accountNumber);
            if (dto != null)
            {
                isExist = true;
                return isExist;
            }
            return isExist;

        }
    }
}
