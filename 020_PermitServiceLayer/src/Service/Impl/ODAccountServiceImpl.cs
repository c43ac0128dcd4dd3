using System;
using System.Collections.Generic;
using System.Linq;
using System.Transactions;
using System.Web.UI.WebControls;
using GenDataLayer.Dao;
using GenOutBound.VELLENO.service;
using GenServiceLayer.service;
using GenServiceLayer.Util;
using GenUtil;
using GenUtil.Dto;
using GenUtil.Dto.Enterprise;
using GenUtil.Dto.LCS;
using GenUtil.Dto.OO;
using GenUtil.Dto.vo;
using GenUtil.Util;
using GenUtil.Util.OO;
using PermitDataLayer.Dao;
using PermitServiceLayer.Util;
using PermitUICOutbound.Service;
using DataSet = System.Data.DataSet;
using DaoException = PermitDataLayer.Dao.DaoException;

namespace PermitServiceLayer.Service.Impl
{
    /// <summary>
    /// Implements ODAccountService and holds no per-request state in fields, only DAO references
    /// set in the constructor; everything a call needs arrives through parameters, the
    /// SessionContext or UtilSettings.
    /// </summary>
    public class ODAccountServiceImpl : ODAccountService 
   { 
        /// <summary>
        /// Shared by all instances; most public methods log entry and exit at debug level and
        /// failures at fatal level together with their input parameters.
        /// </summary>
        private static AppLogger logger = new AppLogger( typeof( ODAccountServiceImpl));
        /// <summary>
        /// Account DAO used by most read wrappers; it is fetched once in the constructor, while
        /// several write methods ask odowDaoFactory.getAccountDao() again at each use.
        /// </summary>
        private ODAccountDao aDao;
        private ODReportDao reportDao;
        /// <summary>
        /// Report address DAO, used only by getReportAddress.
        /// </summary>
        private ODReportAddressDao odreportAddressDao;
        /// <summary>
        /// History DAO read by the inquiry tree and history fetch methods and written by
        /// UpdateStatusThruPermitRevocation.
        /// </summary>
        private ODAccountHistDao accountHistDao;
        /// <summary>
        /// Fills the DAO fields from odowDaoFactory; no database work happens here.
        /// </summary>
        public ODAccountServiceImpl()
        {
            aDao = odowDaoFactory.getAccountDao();
            reportDao = odowDaoFactory.getReportDao();
            odreportAddressDao = odowDaoFactory.getReportAddressDao();
            accountHistDao = odowDaoFactory.getAccountHistDao();            
        }
        /// <summary>
        /// Returns the DAO's maximum account number unchanged; 0 is only the starting value, since
        /// a DAO failure is logged and rethrown as BusinessException rather than returned.
        /// </summary>
        public int GetMaxAccountNbr()
        {
            logger.debug("Entering in  ODAccountServiceImpl.GetMaxAccountNbr()");
            int count = 0;
            try
            {
                count = aDao.GetMaxAccountNbr();
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in fetching ODAccountServiceImpl().GetMaxAccountNbr() from database." + ex.Message, ex);
                throw new BusinessException("Exception while ODAccountServiceImpl.GetMaxAccountNbr() from database." + ex.Message, ex);
            }            
            logger.debug("Ending ODAccountServiceImpl.GetMaxAccountNbr()");
            return count;
        }
       
        /// <summary>
        /// Looks up the account for a CAN and returns whatever the DAO gives, including null; a
        /// failure is wrapped in BusinessException whose message carries the base exception.
        /// </summary>
        public ODAccountDto getCANAccount(int can)
        {
            logger.debug("Entering ODAccountService.getCANAccount()");
            // The parameter dictionary exists only so the fatal log can print the inputs through
            // StringUtil.GiveStringOfParas; the same pattern repeats in the other wrappers.
            Dictionary<string, object> logParams = new Dictionary<string, object>();
            logParams.Add("can", can);
            ODAccountDto  odAccountDto = null;
            try
            {
                odAccountDto = aDao.getCANAccount(can);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception while fetching ODAccountService.getCANAccount()" + "-Data["
                    + StringUtil.GiveStringOfParas(logParams) + "]" + ex.Message, ex);
                throw new BusinessException("Exception while fetching ODAccountService.getCANAccount() from database."
                                            + ex.GetBaseException(), ex);
            }
            logger.debug("Exiting ODAccountService.getCANAccount()");
            return odAccountDto;
        }
       
        /// <summary>
        /// Saves the given dto as an account for the session CAN inside a transaction, then records
        /// a NEW ACCOUNT activity entry. The dto is changed in place, so after the call its account
        /// number, last update user and timestamp reflect the session.
        /// </summary>
        public void setAccount(ODAccountDto accountDto, string remoteAddr, SessionContext irpContext)
        {
            logger.debug("Entering ODAccountServiceImpl.setAccount()");
            Dictionary<string, object> logParams = new Dictionary<string, object>();
            logParams.Add("remoteAddr", remoteAddr);
            
            PermitTransLog permitTransLog = new PermitTransLog();

            // ReadCommitted isolation with a timeout of ODOWSettings.TransactionTimeout minutes:
            // TimeSpan(0, m, 0) means hours, minutes, seconds, so a setting of 5 gives a five
            // minute limit.
            TransactionOptions transactionOption = new TransactionOptions();
            transactionOption.IsolationLevel = IsolationLevel.ReadCommitted;
            transactionOption.Timeout = new TimeSpan(0, ODOWSettings.TransactionTimeout, 0);

            try
            {
                string userid = irpContext.getUserId();
                // Required joins an ambient transaction when the caller already has one and
                // otherwise starts a new one; leaving the block without Complete, as any exception
                // does, rolls back the work enlisted in it.
                using (TransactionScope transactionScope = new TransactionScope(TransactionScopeOption.Required, transactionOption))
               {
                    DateTime dbTimstamp =DateTime.Now;
                    // The session number and transaction id are reset to 0 on the caller's context
                    // before the save, and the context keeps these zeroed values after the call
                    // returns.
                    irpContext.setSessionNbr(0);
                    irpContext.setTransectionId(0);
                    // The account number always comes from the session CAN, overriding whatever
                    // the dto held.
                    accountDto.setAccountNbr(irpContext.getCan());
                    accountDto.setLastUpdUserId(userid);

                    accountDto.setLastUpdTs(dbTimstamp);
                    aDao.saveAccount(accountDto);
                    logger.debug("after ODAccountServiceImpl.setAccount()");

                    ActivityLog log = new ActivityLog();                    
                    // Written before Complete, so a failure while logging the activity keeps the
                    // scope from committing.
                    log.addActivityToLog(Convert.ToChar(AppType.OO), userid, irpContext.OfficeId, irpContext.WorkstationId, remoteAddr, "NEW ACCOUNT", accountDto.getAccountNbr());
                    transactionScope.Complete();
                }
                logger.debug("Exiting OdAccountServiceImpl.setAccount()");
            }
            catch (Exception ex)
            {
                // Logs the account dto, the remote address and the context before rethrowing; the
                // BusinessException carries the base exception of the cause.
                logger.fatal("Exception while inserting AccountServiceImpl.setAccount() -Data[" + StringUtil.InvokeMethods(accountDto) + "," + StringUtil.GiveStringOfParas(logParams) + "," + StringUtil.InvokeMethods(irpContext) + "]" + ex.Message, ex);
                throw new BusinessException("Exception while inserting AccountServiceImpl.setAccount() to database." + ex.GetBaseException(), ex);
            }
            logger.debug("Exiting AccountServiceImpl.setAccount()");
        }
        /// <summary>
        /// Returns the accounts the DAO finds for a string account number; the empty list assigned
        /// first is replaced by the DAO result, and on failure the method throws instead of
        /// returning it.
        /// </summary>
        public List<ODAccountDto> getAccountDtoBystrAccountNo(string strAccountNo)
        {
            logger.debug("Entering ODAccountServiceImpl.getAccountDetailsByAccountNbr()");
            Dictionary<string, object> logParams = new Dictionary<string, object>();
            logParams.Add("AccountNbr",strAccountNo);
            
            List<ODAccountDto> accountDto = new List<ODAccountDto>();
            try
            {
                accountDto = odowDaoFactory.getAccountDao().getAccountDtoBystrAccountNo(strAccountNo);

            }
            catch (Exception ex)
            {
                logger.fatal("Exception while inserting AccountServiceImpl.setAccount() -Data["
                        + StringUtil.InvokeMethods(accountDto) + "," + StringUtil.GiveStringOfParas(logParams) + "]" + ex.Message, ex);
                throw new BusinessException("Exception while inserting AccountServiceImpl.setAccount() to database."
                        + ex.GetBaseException(), ex);
            }  
            logger.debug("Entering ODAccountServiceImpl.getAccountDetailsByAccountNbr()");
            return accountDto;
        }
        /// <summary>
        /// Creates a new account and everything attached to it in one transaction: the account row,
        /// addresses, service providers, comments, documents with their relation rows, the
        /// Enterprise client app type, contacts and an activity entry. Every dto passed in is
        /// modified in place with keys, the CAN and audit fields. mcsDocumentRelCparsDtoList is
        /// read by the same index as mcsDocDtoList, so it needs at least as many entries, and all
        /// list arguments are iterated without null checks.
        /// </summary>
        public void insertAccountDetail(SessionContext context, ODAccountDto oDAccountDto, List<McsPermitAddrDto> addressDtos, string remoteAddr, List<McsPermitSrvcProviderDto> srvcProviderDtos, List<CommentDtoVO> commentDtoList, List<McsDocumentDto> mcsDocDtoList, List<McsDocumentRelCparsDto> mcsDocumentRelCparsDtoList, List<McsPermitContactsDto> mcsPermitContactsDtoList)
        {
            Dictionary<string, object> logParams = new Dictionary<string, object>();
            logParams.Add("remoteAddr", remoteAddr);
            try
            {
                TransactionOptions transactionOption = new TransactionOptions();
                transactionOption.IsolationLevel = IsolationLevel.ReadCommitted;
                transactionOption.Timeout = new TimeSpan(0, ODOWSettings.TransactionTimeout, 0);

                string irpfunction = context.getIrpFunction();
                int can = context.getCan();
                int tin = context.getTin();

                using (TransactionScope transactionScope = new TransactionScope(TransactionScopeOption.Required, transactionOption))
                    {
                        PermitTransLog permitTransLog = new PermitTransLog();
                        // The Enterprise client record for the CAN supplies the CAN and USDOT
                        // number stored on the account; it is fetched again further down before
                        // its app type is changed.
                        EntClientDto entClientDto = PermitUICFactory.getEntCustomerService().getEntClientDtoByCan(can);
                        
                        // Account
                        oDAccountDto.AccountNbr = can;
                        // A fresh AccountUID is drawn from the sequence; the contacts inserted
                        // later point at this UID, so it has to be assigned before they are built.
                        oDAccountDto.AccountUID = odowDaoFactory.getAccountDao().getNewAccountUIDSeqId();
                        oDAccountDto.CAN = entClientDto.can;
                        // Fixed defaults for a new account: CANUID 1, TIN 0, blank flag strings
                        // and DateTime.MinValue in the void and bad check date fields.
                        oDAccountDto.CANUID = 1;
                        oDAccountDto.TINType = "";
                        oDAccountDto.TIN = 0;
                        oDAccountDto.PermitAppType = AppType.OO;
                        // AcStatEffDt, LastUpdTs and CreateTs each call DateTime.Now separately,
                        // so the stored times can differ by a few ticks.
                        oDAccountDto.AcStatEffDt = DateTime.Now;
                        oDAccountDto.USDOTNo = entClientDto.usdotNo;
                        oDAccountDto.Comment = "";
                        oDAccountDto.VoidF = "";
                        oDAccountDto.BlanketF = "";
                        oDAccountDto.PreIssueF = "";
                        oDAccountDto.VoidDate = DateTime.MinValue;
                        oDAccountDto.MonthlyBill = "";
                        oDAccountDto.RefToEscrF = "";
                        oDAccountDto.EscrAllowedF = "";
                        oDAccountDto.BatchF = "";
                        oDAccountDto.LastUpdTs = DateTime.Now;
                        // User ids are upper-cased and trimmed for the audit columns here and in
                        // most writes of this method; the contacts and the Enterprise update take
                        // context.UserId as it is.
                        oDAccountDto.LastUpdUserId = context.UserId.ToUpper().Trim();
                        oDAccountDto.NsfF = Constants.NO;
                        oDAccountDto.BadCheckLastDt = DateTime.MinValue;
                        oDAccountDto.CreateTs = DateTime.Now;
                        oDAccountDto.CreateUserid = context.UserId.ToUpper().Trim();
                        oDAccountDto.OfficeId = context.OfficeId;
                        
                        odowDaoFactory.getAccountDao().saveAccount(oDAccountDto);
                        // The saved account number is pushed back into the session, so code that
                        // reads context.PermitAccountNo afterwards sees the new account.
                        context.PermitAccountNo = oDAccountDto.getAccountNbr();

                        //Addresses
                        foreach (McsPermitAddrDto mcsPermitAddrDto in addressDtos)
                        {
                            mcsPermitAddrDto.AccountNbr = can;
                            // Each address gets its own UID, one sequence call per address, and is
                            // inserted immediately with the session CAN and office.
                            mcsPermitAddrDto.AddrUid = odowDaoFactory.getMcsPermitAddrDao().getAddressUIDSeqId();
                            mcsPermitAddrDto.PermitTypeInd = AppType.OO;
                            mcsPermitAddrDto.ZipDelPoint = "";
                            mcsPermitAddrDto.Cnty = "";
                            mcsPermitAddrDto.AddrEffDt = DateTime.Now;
                            mcsPermitAddrDto.AddrExpDt = DateTime.Now;
                            mcsPermitAddrDto.CntyCd = "";
                            mcsPermitAddrDto.LastUpdTs = DateTime.Now;
                            mcsPermitAddrDto.LastUpdUserid = context.UserId.ToUpper().Trim();
                            mcsPermitAddrDto.ValidAddressInd = "";
                            mcsPermitAddrDto.OfficeId = context.OfficeId;
                            odowDaoFactory.getMcsPermitAddrDao().insertMcsPermitAddrDto(mcsPermitAddrDto);
                        }

                        // Service Provider
                        int uId = odowDaoFactory.getMcsPermitSrvcProviderDao().getSrvcPrvcUIDSeqId();
                        // One UID, drawn once before this loop, is given to every service provider
                        // row of the account, so providers saved together share it; each row opens
                        // now and has DateTime.MinValue as its expiry.
                        foreach (McsPermitSrvcProviderDto mcsPermitSrvcProviderDto in srvcProviderDtos)
                        {
                            mcsPermitSrvcProviderDto.AccountNbr = can;
                            mcsPermitSrvcProviderDto.Uid = uId;
                            mcsPermitSrvcProviderDto.SproviderEffDt = DateTime.Now;
                            mcsPermitSrvcProviderDto.SproviderExpDt = DateTime.MinValue;
                            mcsPermitSrvcProviderDto.LastUpdTs = DateTime.Now;
                            mcsPermitSrvcProviderDto.LastUpdUserid = context.UserId.ToUpper().Trim();
                            mcsPermitSrvcProviderDto.OfficeId = context.OfficeId;
                            odowDaoFactory.getMcsPermitSrvcProviderDao().insertMcsPermitSrvcProviderDto(mcsPermitSrvcProviderDto);
                        }

                        // Comment
                    GenServiceFactory.getCommentService().insertupdateCommentDto(GenUtil.Util.AppType.OO, context, commentDtoList, "ACT", TransLog.BLANK);

                        // Documents
                        for (int i = 0; i < mcsDocDtoList.Count; i++)
                        {
                            mcsDocDtoList[i].LastUpdTs = DateTime.Now;
                            mcsDocDtoList[i].LastUpdUserid = context.UserId.ToUpper().Trim();
                            mcsDocDtoList[i].WorkStationId = context.WorkstationId;
                        GenServiceFactory.getDocumentService().insertMcsDocumentDto(mcsDocDtoList[i]);
                            // Audit rows take the session's transaction id, so every audit row
                            // written by this call carries the same id.
                            permitTransLog.insertTransLog(context, context.getTransectionId(), DBTablesNames.MCS_DOCUMENT, "I", "A", TransLog.BLANK, mcsDocDtoList[i].getString());

                            mcsDocumentRelCparsDtoList[i].LastUpdTs = DateTime.Now;
                            mcsDocumentRelCparsDtoList[i].LastUpdUserid = context.UserId.ToUpper().Trim();
                            mcsDocumentRelCparsDtoList[i].OfficeId = context.OfficeId;
                            // The relation row takes the DocNbr the document dto holds after
                            // insertMcsDocumentDto, so this copy has to follow the document
                            // insert.
                            mcsDocumentRelCparsDtoList[i].DocNbr = mcsDocDtoList[i].DocNbr;
                            GenDaoFactory.getMcsDocumentRelCparsDao().insertMcsDocumentRelCparsDto(mcsDocumentRelCparsDtoList[i]);
                            permitTransLog.insertTransLog(context, context.getTransectionId(), DBTablesNames.MCS_DOCUMENT_REL_CPARS, "I", "A", TransLog.BLANK, mcsDocumentRelCparsDtoList[i].getString());
                        }
                     // Update Permit Status Te Enterprise
                        entClientDto = PermitUICOutbound.Service.PermitUICFactory.getEntCustomerService().getEntClientDtoByCan(context.getCan());
                        // The Enterprise client is read again and its comma-joined app type string
                        // gains the ODOW code unless it is already there. A blank value becomes
                        // just the code, a value X becomes X, comma, code, and a trimmed value
                        // that already contains the code, as a substring, is left alone with no
                        // update call.
                        bool updateEnt = false;
                        if (entClientDto.getClientAppType().Trim().Length == 0)
                        {
                            entClientDto.setClientAppType(ODOWConstants.AppTypeCode.ODOW);
                            updateEnt = true;
                        }
                        else if (!entClientDto.getClientAppType().Trim().Contains(ODOWConstants.AppTypeCode.ODOW))
                        {
                            entClientDto.setClientAppType(entClientDto.getClientAppType().Trim() + "," + ODOWConstants.AppTypeCode.ODOW);
                            updateEnt = true;
                        }
                        // UpdateClient runs only when one of the two branches above changed the
                        // app type, stamping the session office, user and current time.
                        if (updateEnt)
                        {
                            entClientDto.lastUpdTs = DateTime.Now;
                            entClientDto.OfficeId = context.OfficeId;
                            entClientDto.lastUpdUserId = context.UserId;
                            PermitUICOutbound.Service.PermitUICFactory.getEntCustomerService().UpdateClient(entClientDto);
                        }

                        ///Insert Contacts
                        string roleInd = "C"; 
                        // Contacts are numbered by list position with the C prefix, so three
                        // contacts get C1, C2 and C3 whatever they held before; each gets a new
                        // contact UID and is linked to the account number and the AccountUID drawn
                        // above.
                        for (int i = 0; i < mcsPermitContactsDtoList.Count; i++)
                        {
                            mcsPermitContactsDtoList[i].AccountNbr = oDAccountDto.AccountNbr;
                            mcsPermitContactsDtoList[i].AccountUid = oDAccountDto.AccountUID;
                            mcsPermitContactsDtoList[i].ContactTypeInd = roleInd + (i + 1);
                            mcsPermitContactsDtoList[i].ContactUid = odowDaoFactory.getMcsPermitContactsDao().getContactUidSeqId();
                            mcsPermitContactsDtoList[i].LastUpdTs = DateTime.Now;
                            mcsPermitContactsDtoList[i].LastUpdUserid = context.UserId;
                            mcsPermitContactsDtoList[i].OfficeId = context.OfficeId;
                            odowDaoFactory.getMcsPermitContactsDao().insertMcsPermitContactsDto(mcsPermitContactsDtoList[i]);
                        }

                        //Activity Log
                        ActivityLog log = new ActivityLog();
                    // NEW ACCOUNT is logged against the new account number before Complete, so a
                    // logging failure also keeps the scope from committing.
                    log.addActivityToLog(Convert.ToChar(GenUtil.Util.AppType.OO), context.getUserId(), context.getOfficeId(), context.getWorkstationId(), remoteAddr, "NEW ACCOUNT", oDAccountDto.getAccountNbr());

                        transactionScope.Complete();
                    }

            }
            catch (Exception ex)
            {
                // The catch covers the transaction setup and the whole scope; it logs the context,
                // account dto and comments, and rethrows as BusinessException carrying only the
                // message of the cause.
                logger.fatal("Exception in ODAccountServiceImpl.insertAccountDetail()-Data[" + StringUtil.InvokeMethods(context) + "," + 
                    StringUtil.InvokeMethods(oDAccountDto) + "," +  StringUtil.InvokeMethods(commentDtoList) + "]" + ex.Message, ex);
                throw new BusinessException("ODAccountServiceImpl.insertAccountDetail() : " + ex.Message, ex);
            }
        }

        /// <summary>
        /// Returns the next value of the account number sequence; unlike most methods here a
        /// failure is rethrown as a plain Exception, so callers that catch only BusinessException
        /// will not see it.
        /// </summary>
        public int getNewAccountNbrSeqId()                                                       
        {                                                                                           
            logger.debug("Entering ODAccountServiceImpl.getNewAccountNbrSeqId()");                  
            int temp = 0;
            try
            {
                temp = aDao.getNewAccountNbrSeqId();
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in ODAccountServiceImpl.getNewAccountNbrSeqId():" + ex);   
                throw new Exception("Exception in ODAccountServiceImpl.getNewAccountNbrSeqId():" + ex.Message, ex); 
            }
            logger.debug("Exiting ODAccountServiceImpl.getNewAccountNbrSeqId()");                  
            return temp;                                                                        
        }
        /// <summary>
        /// Returns the account dto the DAO reports for the highest client UID of the account, or
        /// null; failures are rethrown as plain Exception.
        /// </summary>
        public ODAccountDto getMaxClientUIDDetail(int accountNo)                                 
        {                                                                                           
            logger.debug("Entering ODAccountServiceImpl.getMaxClientUIDDetail()");                  
            Dictionary<string, object> logParams = new Dictionary<string, object>();                
            logParams.Add("accountNo", accountNo);               
            ODAccountDto dto = null;                                                                     
            try                                                                                      
            {                                                                                       
                 dto = aDao.getMaxClientUIDDetail(accountNo);
            }                                                                                       
            catch (Exception ex)                                                                    
            {
                logger.fatal("Exception in ODAccountServiceImpl.getMaxClientUIDDetail()-Data[" +    
                    StringUtil.GiveStringOfParas(logParams) + "]" + ex.Message, ex);                
                throw new Exception("Exception in ODAccountServiceImpl.getMaxClientUIDDetail()"     
                                        + ex.Message, ex);                                                                      
            }                                                                                       
            logger.debug("Exiting from ODAccountServiceImpl.getMaxClientUIDDetail()");              
            return dto;                                                                              
        } 
        /// <summary>
        /// Records a new version of an existing account in one transaction. It writes a history row
        /// for the current state, saves a new account row under a fresh AccountUID, inserts address
        /// rows only for types that changed, writes provider rows for the new set plus expired
        /// copies of dropped ones, handles comments, updates or inserts documents by type, re-links
        /// contacts to the new AccountUID and logs UPDATE ACCOUNT. Incoming dtos are changed in
        /// place, and the document lists are paired by index as in insertAccountDetail.
        /// </summary>
        public void updateAccountDetail(SessionContext context, ODAccountDto oDAccountDto, List<McsPermitAddrDto> addressDtos, string remoteAddr, List<McsPermitSrvcProviderDto> srvcProviderDtos, List<CommentDtoVO> commentDtoList, List<McsDocumentDto> mcsDocDtoList, List<McsDocumentRelCparsDto> mcsDocumentRelCparsDtoList, List<McsPermitContactsDto> mcsPermitContactsDtoList)
        {
            Dictionary<string, object> logParams = new Dictionary<string, object>();
            logParams.Add("remoteAddr", remoteAddr);
            try
            {
                TransactionOptions transactionOption = new TransactionOptions();
                transactionOption.IsolationLevel = IsolationLevel.ReadCommitted;
                transactionOption.Timeout = new TimeSpan(0, ODOWSettings.TransactionTimeout, 0);
                ODAccountDto dtoAccOld = null;
                List<McsPermitAddrDto> lstAddrDto = null;
                List<McsPermitSrvcProviderDto> lstSrvcPrcvrDto = null;

                // A single TransLog instance writes every audit row of this update, each tagged
                // with the session's transaction id.
                TransLog transLog = new TransLog();
                using (TransactionScope transactionScope = new TransactionScope(TransactionScopeOption.Required, transactionOption))
               {
                    // Update Permit Status Te Ent

                  EntClientDto entClientDto = PermitUICOutbound.Service.PermitUICFactory.getEntCustomerService().getEntClientDtoByCan(context.getCan());

                    //code to add  HISTORY record
                    dtoAccOld = odowDaoFactory.getAccountDao().getODAccountDtoByAccountNbr(context.getCan());
                    // The current account, its addresses and its service providers are read before
                    // anything is written, so the history row and the later comparisons see the
                    // state from before this update.
                    lstAddrDto=odowServiceLocator.getMcsPermitAddrService().getMcsPermitAddrDtosByAccountNbr(context.getCan());
                     lstSrvcPrcvrDto=odowServiceLocator.getMcsPermitSrvcProviderService().getMcsPermitSrvcProviderDtosByAccountNbr(context.getCan());
                     ODAccountHistDto histDto = null;

                       histDto = new ODAccountHistDto();
                        histDto.AccountNbr = context.getCan();
                        histDto.HistUID = odowDaoFactory.getAccountDao().getNewAccountHistUIDSeqId();
                        histDto.HistTS = DateTime.Now;
                        // The history row keeps the old AccountUID, so it keeps pointing at the
                        // version being replaced; a missing account for the CAN fails here at the
                        // first property read and the scope rolls back.
                        histDto.PermitClientUID = dtoAccOld.AccountUID;
                        histDto.PermitBusClientUID = 0;
                        // The address and provider UIDs come from the last element of each list,
                        // so the order the services return decides which row is referenced; an
                        // empty address list stores 0 and an empty provider list stores -1.
                        if (lstAddrDto.Count > 0)
                            histDto.PermitClientAddrUID = lstAddrDto[lstAddrDto.Count - 1].AddrUid;
                        else
                            histDto.PermitClientAddrUID = 0;
                       if(lstSrvcPrcvrDto.Count>0)
                        histDto.PermitReportUID = lstSrvcPrcvrDto[lstSrvcPrcvrDto.Count - 1].Uid;
                       else
                           histDto.PermitReportUID = -1;

                        histDto.LastUpdTs = DateTime.Now;
                        histDto.LastUpdUserId = context.UserId.ToUpper().Trim();
                        // OfficeId for the history row comes from the old account, trimmed, not
                        // from the session.
                        histDto.OfficeId = dtoAccOld.OfficeId.Trim();
                        odowDaoFactory.getAccountHistDao().insertClientHist(histDto);
                        transLog.insertTransLog(context, context.getTransectionId(), DBTablesNames.MCS_PERMIT_CLIENT_HISTORY, "I", "A", TransLog.BLANK, histDto.getString());
                    //End

                        oDAccountDto.AccountNbr = context.getCan();
                        // A new AccountUID is drawn and the account is saved as a new row; CAN
                        // comes from the session, while USDOTNo comes from the Enterprise client
                        // read at the start.
                        oDAccountDto.AccountUID = odowDaoFactory.getAccountDao().getNewAccountUIDSeqId();
                        oDAccountDto.CAN = context.getCan();
                        oDAccountDto.CANUID = 1;
                        oDAccountDto.TINType = "";
                        oDAccountDto.TIN = 0;
                        oDAccountDto.PermitAppType = AppType.OO;
                        oDAccountDto.AcStatEffDt = DateTime.Now;
                        oDAccountDto.USDOTNo = entClientDto.usdotNo;
                        oDAccountDto.Comment = "";
                        oDAccountDto.VoidF = "";
                        oDAccountDto.BlanketF = "";
                        oDAccountDto.PreIssueF = "";
                        oDAccountDto.VoidDate = DateTime.MinValue;
                        oDAccountDto.MonthlyBill = "";
                        oDAccountDto.RefToEscrF = "";
                        oDAccountDto.EscrAllowedF = "";
                        oDAccountDto.BatchF = "";
                        oDAccountDto.LastUpdTs = DateTime.Now;
                        oDAccountDto.LastUpdUserId = context.UserId.ToUpper().Trim();
                        oDAccountDto.CreateTs = DateTime.Now;
                        oDAccountDto.CreateUserid = context.UserId.ToUpper().Trim();
                        oDAccountDto.OfficeId = context.OfficeId;
                        odowDaoFactory.getAccountDao().saveAccount(oDAccountDto);
                        transLog.insertTransLog(context, context.getTransectionId(), DBTablesNames.MCS_PERMIT_CLIENT, "I", "A", TransLog.BLANK, oDAccountDto.getString());

                        // This loop only normalises the incoming addresses in place; nothing is
                        // inserted until the per-type comparison below, and AddrUid keeps its
                        // supplied value until a change is found.
                        for (int i = 0; i < addressDtos.Count; i++)
                        {
                            addressDtos[i].AccountNbr = context.getCan();
                            addressDtos[i].PermitTypeInd = AppType.OO;
                            addressDtos[i].ZipDelPoint = "";
                            addressDtos[i].Cnty = "";
                            addressDtos[i].AddrEffDt = DateTime.Now;
                            addressDtos[i].AddrExpDt = DateTime.Now;
                            addressDtos[i].CntyCd = "";
                            addressDtos[i].LastUpdTs = DateTime.Now;
                            addressDtos[i].LastUpdUserid = context.UserId.ToUpper().Trim();
                            addressDtos[i].ValidAddressInd = "";
                            addressDtos[i].OfficeId = context.OfficeId;
                        }


                        // One placeholder per address type for the stored and the incoming set; a
                        // type absent from a list keeps its fresh placeholder, and the checks
                        // below rely on its AddrLine1 and AddrTypeInd being null to mean no
                        // address of that type.
                        McsPermitAddrDto mailingBillAddrDtoOld = new McsPermitAddrDto();
                        McsPermitAddrDto mailingBillAddrDtoOld2 = new McsPermitAddrDto();
                        McsPermitAddrDto mailingBillAddrDtoOld3 = new McsPermitAddrDto();
                        McsPermitAddrDto physicalAddrDtoOld = new McsPermitAddrDto();

                        McsPermitAddrDto mailingBillAddrDto = new McsPermitAddrDto();
                        McsPermitAddrDto mailingBillAddrDto2 = new McsPermitAddrDto();
                        McsPermitAddrDto mailingBillAddrDto3 = new McsPermitAddrDto();
                        McsPermitAddrDto physicalAddrDto = new McsPermitAddrDto();

                        

                        // Sorts incoming addresses into the four types by trimmed AddrTypeInd; if
                        // two entries share a type the later one wins, and entries of any other
                        // type are never inserted by this method.
                        foreach (McsPermitAddrDto addressDto in addressDtos)
                        {
                            if((addressDto.AddrTypeInd.Trim() == ODOWConstants.AddressType.MAILING1 ))
                            {
                                mailingBillAddrDto = addressDto;
                             }
                            else if((addressDto.AddrTypeInd.Trim() == ODOWConstants.AddressType.MAILING2 ))
                            {
                                mailingBillAddrDto2 = addressDto;
                            }
                             else if((addressDto.AddrTypeInd.Trim() == ODOWConstants.AddressType.MAILING3 ))
                            {
                                mailingBillAddrDto3 = addressDto;
                            }
                            else if ((addressDto.AddrTypeInd.Trim() == ODOWConstants.AddressType.PHYSICAL))
                            {
                                physicalAddrDto = addressDto;
                            }

                        }

                        // The same sorting for the stored addresses, so each incoming type can be
                        // compared with its stored counterpart.
                        foreach (McsPermitAddrDto addressDto in  lstAddrDto)
                        {
                            if ((addressDto.AddrTypeInd.Trim() == ODOWConstants.AddressType.MAILING1))
                            {
                                mailingBillAddrDtoOld = addressDto;
                            }
                            else if ((addressDto.AddrTypeInd.Trim() == ODOWConstants.AddressType.MAILING2))
                            {
                                mailingBillAddrDtoOld2 = addressDto;
                            }
                            else if ((addressDto.AddrTypeInd.Trim() == ODOWConstants.AddressType.MAILING3))
                            {
                                mailingBillAddrDtoOld3 = addressDto;
                            }
                            else if ((addressDto.AddrTypeInd.Trim() == ODOWConstants.AddressType.PHYSICAL))
                            {
                                physicalAddrDtoOld = addressDto;
                            }
                        }

                        // The physical address is inserted with a new UID when one was supplied
                        // and either none was stored or equals reports a difference; an unchanged
                        // physical address writes nothing, and one that is no longer supplied is
                        // not blanked.
                        if (physicalAddrDto.AddrLine1 != null)
                        {
                            if (physicalAddrDtoOld.AddrLine1 == null || (!physicalAddrDtoOld.equals(physicalAddrDto)))
                            {
                                physicalAddrDto.AddrUid = odowDaoFactory.getMcsPermitAddrDao().getAddressUIDSeqId();
                                odowDaoFactory.getMcsPermitAddrDao().insertMcsPermitAddrDto(physicalAddrDto);
                            }
                        }
                        // Each mailing slot has three outcomes: stored and supplied but different
                        // inserts the new address; stored but not supplied inserts a blanked row
                        // of that type; not stored but supplied inserts the new address. Example:
                        // a stored MAILING2 with no incoming MAILING2 takes the second branch and
                        // writes an empty MAILING2 row.
                        if (mailingBillAddrDto.AddrLine1 != null && mailingBillAddrDtoOld.AddrLine1 != null)
                        {

                            if (!mailingBillAddrDtoOld.equals(mailingBillAddrDto))
                            {
                                mailingBillAddrDto.AddrUid = odowDaoFactory.getMcsPermitAddrDao().getAddressUIDSeqId();
                                odowDaoFactory.getMcsPermitAddrDao().insertMcsPermitAddrDto(mailingBillAddrDto);
                            }

                        }
                        else if (mailingBillAddrDtoOld.AddrLine1 != null && mailingBillAddrDto.AddrLine1 == null)
                        {
                            // The dto passed here may be the placeholder, which has no type, so
                            // the MAILING1 type is set explicitly after setAddressDtoBlank fills
                            // in blank text, the CAN and the audit fields.
                            McsPermitAddrDto mailingBillAddrDtoBlank = setAddressDtoBlank(mailingBillAddrDto, context);
                            mailingBillAddrDtoBlank.AddrTypeInd = ODOWConstants.AddressType.MAILING1;
                            mailingBillAddrDtoBlank.AddrUid = odowDaoFactory.getMcsPermitAddrDao().getAddressUIDSeqId();
                            odowDaoFactory.getMcsPermitAddrDao().insertMcsPermitAddrDto(mailingBillAddrDtoBlank);
                        }
                        else if (mailingBillAddrDtoOld.AddrTypeInd == null && mailingBillAddrDto.AddrTypeInd != null)
                        {
                            mailingBillAddrDto.AddrUid = odowDaoFactory.getMcsPermitAddrDao().getAddressUIDSeqId();
                            odowDaoFactory.getMcsPermitAddrDao().insertMcsPermitAddrDto(mailingBillAddrDto);
                        }

                        // The same three-way rule applied to the second mailing slot.
                        if (mailingBillAddrDto2.AddrLine1 != null && mailingBillAddrDtoOld2.AddrLine1 != null)
                        {

                            if (!mailingBillAddrDtoOld2.equals(mailingBillAddrDto2))
                            {
                                mailingBillAddrDto2.AddrUid = odowDaoFactory.getMcsPermitAddrDao().getAddressUIDSeqId();
                                odowDaoFactory.getMcsPermitAddrDao().insertMcsPermitAddrDto(mailingBillAddrDto2);
                            }

                        }
                        else if (mailingBillAddrDtoOld2.AddrLine1 != null && mailingBillAddrDto2.AddrLine1 == null)
                        {
                            McsPermitAddrDto mailingBillAddrDtoBlank = setAddressDtoBlank(mailingBillAddrDto2, context);
                            mailingBillAddrDtoBlank.AddrTypeInd = ODOWConstants.AddressType.MAILING2;
                            mailingBillAddrDtoBlank.AddrUid = odowDaoFactory.getMcsPermitAddrDao().getAddressUIDSeqId();
                            odowDaoFactory.getMcsPermitAddrDao().insertMcsPermitAddrDto(mailingBillAddrDtoBlank);
                        }
                        else if (mailingBillAddrDtoOld2.AddrTypeInd == null && mailingBillAddrDto2.AddrTypeInd != null)
                        {
                            mailingBillAddrDto2.AddrUid = odowDaoFactory.getMcsPermitAddrDao().getAddressUIDSeqId();
                            odowDaoFactory.getMcsPermitAddrDao().insertMcsPermitAddrDto(mailingBillAddrDto2);
                        }


                        // The same three-way rule applied to the third mailing slot.
                        if (mailingBillAddrDto3.AddrLine1 != null && mailingBillAddrDtoOld3.AddrLine1 != null)
                        {

                            if (!mailingBillAddrDtoOld3.equals(mailingBillAddrDto3))
                            {
                                mailingBillAddrDto3.AddrUid = odowDaoFactory.getMcsPermitAddrDao().getAddressUIDSeqId();
                                odowDaoFactory.getMcsPermitAddrDao().insertMcsPermitAddrDto(mailingBillAddrDto3);
                            }

                        }
                        else if (mailingBillAddrDtoOld3.AddrLine1 != null && mailingBillAddrDto3.AddrLine1 == null)
                        {
                            McsPermitAddrDto mailingBillAddrDtoBlank = setAddressDtoBlank(mailingBillAddrDto3, context);
                            mailingBillAddrDtoBlank.AddrTypeInd = ODOWConstants.AddressType.MAILING3;
                            mailingBillAddrDtoBlank.AddrUid = odowDaoFactory.getMcsPermitAddrDao().getAddressUIDSeqId();
                            odowDaoFactory.getMcsPermitAddrDao().insertMcsPermitAddrDto(mailingBillAddrDtoBlank);
                        }
                        else if (mailingBillAddrDtoOld3.AddrTypeInd == null && mailingBillAddrDto3.AddrTypeInd != null)
                        {
                        mailingBillAddrDto3.AddrUid = odowDaoFactory.getMcsPermitAddrDao().getAddressUIDSeqId();
                            odowDaoFactory.getMcsPermitAddrDao().insertMcsPermitAddrDto(mailingBillAddrDto3);
                        }

                        // As in insertAccountDetail, one UID drawn here is shared by every
                        // provider row this update writes, both the current ones and the expired
                        // copies below.
                        int uId = odowDaoFactory.getMcsPermitSrvcProviderDao().getSrvcPrvcUIDSeqId();
                        foreach (McsPermitSrvcProviderDto mcsPermitSrvcProviderDto in srvcProviderDtos)
                        {
                            mcsPermitSrvcProviderDto.AccountNbr = context.getCan();
                            mcsPermitSrvcProviderDto.Uid = uId;
                            mcsPermitSrvcProviderDto.SproviderEffDt = DateTime.Now;
                            mcsPermitSrvcProviderDto.LastUpdTs = DateTime.Now;
                            mcsPermitSrvcProviderDto.LastUpdUserid = context.UserId.ToUpper().Trim();
                            mcsPermitSrvcProviderDto.OfficeId = context.OfficeId;
                            mcsPermitSrvcProviderDto.SproviderExpDt = DateTime.MinValue;
                            odowDaoFactory.getMcsPermitSrvcProviderDao().insertMcsPermitSrvcProviderDto(mcsPermitSrvcProviderDto);
                        }
                       

                        // Providers that were stored but are absent from the new list, matched on
                        // SrvcPrvdrId, are written again under the shared UID with SproviderExpDt
                        // set to now. Example: stored 10 and 20 with new 20 and 30 gives open rows
                        // for 20 and 30 and an expiring row for 10.
                        foreach (McsPermitSrvcProviderDto mcsPermitSrvcProviderDto in (from p in  lstSrvcPrcvrDto where !srvcProviderDtos.Any(p2 => p2.SrvcPrvdrId == p.SrvcPrvdrId)
                                                     select p).ToList<McsPermitSrvcProviderDto>())
                        {
                            mcsPermitSrvcProviderDto.AccountNbr = context.getCan();
                            mcsPermitSrvcProviderDto.Uid = uId;
                            mcsPermitSrvcProviderDto.SproviderEffDt = DateTime.Now;
                            mcsPermitSrvcProviderDto.LastUpdTs = DateTime.Now;
                            mcsPermitSrvcProviderDto.LastUpdUserid = context.UserId.ToUpper().Trim();
                            mcsPermitSrvcProviderDto.OfficeId = context.OfficeId;
                            mcsPermitSrvcProviderDto.SproviderExpDt = DateTime.Now;
                            odowDaoFactory.getMcsPermitSrvcProviderDao().insertMcsPermitSrvcProviderDto(mcsPermitSrvcProviderDto);
                        }

                        // Comments go through the comment service with the ACT code, the same call
                        // the insert path makes.
                        GenServiceFactory.getCommentService().insertupdateCommentDto(GenUtil.Util.AppType.OO, context, commentDtoList, "ACT", TransLog.BLANK);
                        
                        // Insertion Documents in DB
                        List<McsDocumentRelCparsDto> mcsDocumentRelCparsDtoExisting = odowServiceLocator.getMcsDocumentService().getMcsDocumentRelCparsDtoListForAccount(context.PermitAccountNo, "APR");
                        // Stored document relations are read for context.PermitAccountNo with type
                        // APR, so that property must already hold this account; an empty result
                        // sends every document down the plain insert path in the else branch.
                        if (mcsDocumentRelCparsDtoExisting.Count > 0)
                        {
                            // First pass: each new relation whose DocType matches a stored one,
                            // ignoring case, takes the stored DocNbr and is updated, with before
                            // and after images logged as U/B and U/A. It must run before the
                            // document pass below, which copies DocNbr from these relations.
                            foreach (McsDocumentRelCparsDto mcsDocumentRelCparsDtoNew in mcsDocumentRelCparsDtoList)
                            {
                                foreach (McsDocumentRelCparsDto mcsDocumentRelCparsDtoOld in mcsDocumentRelCparsDtoExisting)
                                {
                                    if (StringUtil.equalsIgnoreCase(mcsDocumentRelCparsDtoOld.DocType, mcsDocumentRelCparsDtoNew.DocType))
                                    {
                                        transLog.insertTransLog(context, context.getTransectionId(), DBTablesNames.MCS_DOCUMENT_REL_CPARS, "U", "B", TransLog.BLANK, mcsDocumentRelCparsDtoOld.getString());
                                        mcsDocumentRelCparsDtoNew.DocNbr = mcsDocumentRelCparsDtoOld.DocNbr;
                                        mcsDocumentRelCparsDtoNew.LastUpdTs = DateTime.Now;
                                        mcsDocumentRelCparsDtoNew.LastUpdUserid = context.UserId.ToUpper().Trim();
                                        GenDaoFactory.getMcsDocumentRelCparsDao().updateMcsDocumentRelCparsDto(mcsDocumentRelCparsDtoNew);
                                        transLog.insertTransLog(context, context.getTransectionId(), DBTablesNames.MCS_DOCUMENT_REL_CPARS, "U", "A", TransLog.BLANK, mcsDocumentRelCparsDtoNew.getString());
                                    }
                                }
                            }
                            // Second pass over the paired lists: a document whose relation type
                            // has no stored match is inserted with a new relation exactly as on
                            // insert, and continue skips the update; otherwise the document takes
                            // the DocNbr set in the first pass and is updated.
                            for (int i = 0; i < mcsDocDtoList.Count; i++)
                            {
                                if (!mcsDocumentRelCparsDtoExisting.Any(o => StringUtil.equalsIgnoreCase(o.DocType, mcsDocumentRelCparsDtoList[i].DocType)))
                                {
                                    mcsDocDtoList[i].LastUpdTs = DateTime.Now;
                                    mcsDocDtoList[i].LastUpdUserid = context.UserId.ToUpper().Trim();
                                    mcsDocDtoList[i].WorkStationId = context.WorkstationId;
                                    GenServiceFactory.getDocumentService().insertMcsDocumentDto(mcsDocDtoList[i]);
                                    transLog.insertTransLog(context, context.getTransectionId(), DBTablesNames.MCS_DOCUMENT, "I", "A", TransLog.BLANK, mcsDocDtoList[i].getString());
                                    mcsDocumentRelCparsDtoList[i].LastUpdTs = DateTime.Now;
                                    mcsDocumentRelCparsDtoList[i].LastUpdUserid = context.UserId.ToUpper().Trim();
                                    mcsDocumentRelCparsDtoList[i].OfficeId = context.OfficeId;
                                    mcsDocumentRelCparsDtoList[i].DocNbr = mcsDocDtoList[i].DocNbr;
                                    GenDaoFactory.getMcsDocumentRelCparsDao().insertMcsDocumentRelCparsDto(mcsDocumentRelCparsDtoList[i]);
                                    transLog.insertTransLog(context, context.getTransectionId(), DBTablesNames.MCS_DOCUMENT_REL_CPARS, "I", "A", TransLog.BLANK, mcsDocumentRelCparsDtoList[i].getString());
                                    continue;
                                }
                                // The before image is taken from the incoming dto before its
                                // fields change, not from a stored copy of the document.
                                transLog.insertTransLog(context, context.getTransectionId(), DBTablesNames.MCS_DOCUMENT, "U", "B", TransLog.BLANK, mcsDocDtoList[i].getString());
                                mcsDocDtoList[i].DocNbr = mcsDocumentRelCparsDtoList[i].DocNbr;
                                mcsDocDtoList[i].LastUpdTs = DateTime.Now;
                                mcsDocDtoList[i].LastUpdUserid = context.UserId.ToUpper().Trim();
                                mcsDocDtoList[i].WorkStationId = context.WorkstationId;
                                GenServiceFactory.getDocumentService().updateMcsDocumentDto(mcsDocDtoList[i]);
                                transLog.insertTransLog(context, context.getTransectionId(), DBTablesNames.MCS_DOCUMENT, "U", "A", TransLog.BLANK, mcsDocDtoList[i].getString());
                            }
                        }
                        else
                        {
                            // With no stored relations, each document and relation pair is
                            // inserted exactly as in insertAccountDetail.
                            for (int i = 0; i < mcsDocDtoList.Count; i++)
                            {
                                mcsDocDtoList[i].LastUpdTs = DateTime.Now;
                                mcsDocDtoList[i].LastUpdUserid = context.UserId.ToUpper().Trim();
                                mcsDocDtoList[i].WorkStationId = context.WorkstationId;
                                GenServiceFactory.getDocumentService().insertMcsDocumentDto(mcsDocDtoList[i]);
                                transLog.insertTransLog(context, context.getTransectionId(), DBTablesNames.MCS_DOCUMENT, "I", "A", TransLog.BLANK, mcsDocDtoList[i].getString());
                                mcsDocumentRelCparsDtoList[i].LastUpdTs = DateTime.Now;
                                mcsDocumentRelCparsDtoList[i].LastUpdUserid = context.UserId.ToUpper().Trim();
                                mcsDocumentRelCparsDtoList[i].OfficeId = context.OfficeId;
                                mcsDocumentRelCparsDtoList[i].DocNbr = mcsDocDtoList[i].DocNbr;
                                GenDaoFactory.getMcsDocumentRelCparsDao().insertMcsDocumentRelCparsDto(mcsDocumentRelCparsDtoList[i]);
                                transLog.insertTransLog(context, context.getTransectionId(), DBTablesNames.MCS_DOCUMENT_REL_CPARS, "I", "A", TransLog.BLANK, mcsDocumentRelCparsDtoList[i].getString());
                            }
                        }

                      //code to add  Contacts
                        string roleInd = "C";
                        // Contacts are renumbered C1, C2 and onward and linked to the new
                        // AccountUID, so they attach to the version just saved; each is inserted
                        // as a new row with a new contact UID.
                        for (int i = 0; i < mcsPermitContactsDtoList.Count; i++)
                        {
                            mcsPermitContactsDtoList[i].AccountNbr = oDAccountDto.AccountNbr;
                            mcsPermitContactsDtoList[i].AccountUid = oDAccountDto.AccountUID;
                            mcsPermitContactsDtoList[i].ContactTypeInd = roleInd + (i + 1);
                            mcsPermitContactsDtoList[i].ContactUid = odowDaoFactory.getMcsPermitContactsDao().getContactUidSeqId();
                            mcsPermitContactsDtoList[i].LastUpdTs = DateTime.Now;
                            mcsPermitContactsDtoList[i].LastUpdUserid = context.UserId;
                            mcsPermitContactsDtoList[i].OfficeId = context.OfficeId;
                            odowDaoFactory.getMcsPermitContactsDao().insertMcsPermitContactsDto(mcsPermitContactsDtoList[i]);
                        }

                      
                        //code to add  ACTIVITY record
                        ActivityLog log = new ActivityLog();
                    // UPDATE ACCOUNT is logged against the session CAN, which is also the account
                    // number the dto was given above.
                    log.addActivityToLog(Convert.ToChar(GenUtil.Util.AppType.OO), context.getUserId(), context.getOfficeId(), context.getWorkstationId(), remoteAddr, "UPDATE ACCOUNT", context.getCan());


                        transactionScope.Complete();
                    }

                }

            
            catch (Exception ex)
            {
                // Logs the context, account dto, remote address and comments; the rethrown
                // BusinessException carries only the message of the cause.
                logger.fatal("Exception in ODAccountServiceImpl.updateAccountDetail()-Data[" + StringUtil.InvokeMethods(context) + "," + 
                    StringUtil.InvokeMethods(oDAccountDto) + "," +  StringUtil.GiveStringOfParas(logParams) + "," +  StringUtil.InvokeMethods(commentDtoList) + "]" + ex.Message, ex);
                throw new BusinessException("ODAccountServiceImpl.updateAccountDetail() : " + ex.Message, ex);
            }
        }

        /// <summary>
        /// Copies a comment into a history dto field by field, upper-casing the user id; a null
        /// input gives a null result, while a non-null comment with a null user id throws from
        /// ToUpper.
        /// </summary>
        public CommentHistDto convertToCommentHistDto(CommentDto commDtoOld)
        {
            CommentHistDto commHistDto = null;

            if (commDtoOld != null)
            {
                commHistDto = new CommentHistDto();
                commHistDto.setApplicationType(commDtoOld.getApplicationType());
                commHistDto.setCommentNbr(commDtoOld.getCommentNbr());
                commHistDto.setCommentTxt(commDtoOld.getCommentTxt());
                commHistDto.setDelAllowed(commDtoOld.getDelAllowed());
                commHistDto.setLastUpdTs(commDtoOld.getLastUpdTs());
                commHistDto.setLastUpdUserid(commDtoOld.getLastUpdUserid().ToUpper());
                commHistDto.setLogDel(commDtoOld.getLogDel());
                commHistDto.setWorkstationId(commDtoOld.getWorkstationId());
            }
            return commHistDto;
        }




        /// <summary>
        /// The same field copy from the VO form into CommentDto, with the user id upper-cased, but
        /// with no null guard: a null VO throws at the first getter.
        /// </summary>
        public CommentDto convertCommentVoToCommentDto(CommentDtoVO commentDtoExist)
        {
            CommentDto commentDto = new CommentDto();
            commentDto.setApplicationType(commentDtoExist.getApplicationType());
            commentDto.setCommentNbr(commentDtoExist.getCommentNbr());

            commentDto.setCommentTxt(commentDtoExist.getCommentTxt());
            commentDto.setDelAllowed(commentDtoExist.getDelAllowed());
            commentDto.setLastUpdTs(commentDtoExist.getLastUpdTs());
            commentDto.setLastUpdUserid(commentDtoExist.getLastUpdUserid().ToUpper());
            commentDto.setLogDel(commentDtoExist.getLogDel());
            commentDto.setWorkstationId(commentDtoExist.getWorkstationId());
            return commentDto;
        }

        /// <summary>
        /// Looks up an account by TIN through the account DAO; a null result passes through
        /// unchanged, and failures become BusinessException carrying the base exception.
        /// </summary>
        public ODAccountDto getTINAccount(int TINNbr)
        {
            logger.debug("Entering in ODAccountServiceImpl.getTINAccount()");
            Dictionary<string, object> logParams = new Dictionary<string, object>();
            logParams.Add("TINNbr", TINNbr);           
            ODAccountDto  odAccountDto = null;
            try
            {
                odAccountDto = aDao.getTINAccount(TINNbr);
 
            }
            catch (Exception ex)
            {
                logger.fatal("Exception while fetching ODAccountServiceImpl.getTINAccount()" + "-Data["
                    + StringUtil.GiveStringOfParas(logParams) + "]" + ex.Message, ex);
                throw new BusinessException("Exception while ODAccountServiceImpl.getTINAccount() from database."
                                            + ex.GetBaseException(), ex);
            }
            logger.debug("Ending of ODAccountServiceImpl.getTINAccount()");
            return odAccountDto;
        }
        private bool isStatusAllowed(ODAccountDto accountDto)
        {
            logger.debug("start of ODAccountServiceImpl.isStatusAllowed()");
            bool isAllowed = false;
            ODAccountDto tempAccountDto = accountDto;
            try
            {

                if (tempAccountDto != null && StringUtil.equalsIgnoreCase(tempAccountDto.getAcStatusInd(), (EntClientDto.STATUS_ACTIVE)))
                {
                    isAllowed = false;
                }

                if ((tempAccountDto != null && StringUtil.equalsIgnoreCase(tempAccountDto.getAcStatusInd(), (EntClientDto.STATUS_DISABLED))) || (StringUtil.equalsIgnoreCase(tempAccountDto.getAcStatusInd(), (EntClientDto.STATUS_LOGICALLY_DELETED))))
                {
                    isAllowed = true;
                }
            }
            catch (Exception ex)
            {
                isAllowed = true;
                logger.fatal("Exception in  ODAccountServiceImpl.isStatusAllowed() -Data[" + StringUtil.InvokeMethods(accountDto) + "]" + ex.Message, ex);
                throw new BusinessException("Exception in ODAccountServiceImpl.isStatusAllowed() " + ex.Message, ex);
            }
            logger.debug("Exiting ODAccountServiceImpl.isStatusAllowed()");
            return isAllowed;
        }
        private bool isEntStatusAllowed(EntClientDto clientDto)
        {
            logger.debug("start of ODAccountServiceImpl.isEntStatusAllowed()");
            bool isAllowed = false;
            EntClientDto tempAccountDto = clientDto;
            try
            {

                if (tempAccountDto != null && StringUtil.equalsIgnoreCase(tempAccountDto.getClientStatus(), (EntClientDto.STATUS_ACTIVE)))
                {
                    isAllowed = false;
                }

                if ((tempAccountDto != null && StringUtil.equalsIgnoreCase(tempAccountDto.getClientStatus(), (EntClientDto.STATUS_DISABLED))) || (StringUtil.equalsIgnoreCase(tempAccountDto.getClientStatus(), (EntClientDto.STATUS_LOGICALLY_DELETED))))
                {
                    isAllowed = true;
                }
            }
            catch (Exception ex)
            {
                isAllowed = true;
                logger.fatal("Exception in  ODAccountServiceImpl.isEntStatusAllowed()-Data[" + StringUtil.InvokeMethods(clientDto) + "]" + ex.Message, ex);
                throw new BusinessException("Exception in ODAccountServiceImpl.isEntStatusAllowed() " + ex.Message, ex);
            }
            logger.debug("Exiting ODAccountServiceImpl.isEntStatusAllowed()");
            return isAllowed;
        }

        /// <summary>
        /// Fetches the account for a long account number through fetchAccount and returns null when
        /// none is found; failures become BusinessException.
        /// </summary>
        public ODAccountDto getAccount(long accountNbr)
        {
            logger.debug("Entering OdAccountService.getAccount()");
            Dictionary<string, object> logParams = new Dictionary<string, object>();
            logParams.Add("accountNbr", accountNbr);
            ODAccountDto odAccountDto = null;
            EntClientDto entClientDto = null;
            try
            {
                odAccountDto = aDao.fetchAccount(accountNbr);

                if (odAccountDto != null)
                {
                entClientDto = odAccountDto.getEntClientDto();
                odAccountDto.setEntClientDto(entClientDto);
            }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception while fetching ODAccountService.getAccount()" + " -Data["
                    + StringUtil.GiveStringOfParas(logParams) + "]" + ex.Message, ex);
                throw new BusinessException("Exception while fetching OdAccountService.getAccount() from database."
                                            + ex.GetBaseException(), ex);
            }
            logger.debug("Exiting ODAccountService.getAccount()");
            return odAccountDto;
        }

        /// <summary>
        /// Reads the report address for a CAN, report sequence number and permit UID. DaoException
        /// and other exceptions are caught separately but logged and wrapped the same way, and the
        /// BusinessException thrown from the first catch is not caught by the second.
        /// </summary>
        public ODReportAddressDto getReportAddress(int can, int reportSeqNbr, int permitUID)
        {
            logger.debug("Entering in ODAccountServiceImpl.getReportAddress()");
            Dictionary<string, object> logParams = new Dictionary<string, object>();
            logParams.Add("can", can);
            logParams.Add("reportSeqNbr", reportSeqNbr);
            logParams.Add("permitUID", permitUID);
           
            ODReportAddressDto  reportAddressDto = null;
            try
            {
                reportAddressDto = odreportAddressDao.getReportAddress(can, reportSeqNbr, permitUID);  
            }
            catch (DaoException De)
            {

                logger.fatal("Exception in fetching ODAccountServiceImpl.getReportAddress()" + "-Data["
                    + StringUtil.GiveStringOfParas(logParams) + "]" + De.Message, De);
                throw new BusinessException("Exception while Fetching ODAccountServiceImpl.getReportAddress() from database."
                                            + De.Message, De);
            }            
            catch (Exception ex)
            {

                logger.fatal("Exception while Fetching ODAccountServiceImpl.getReportAddress()" + "-Data["
                    + StringUtil.GiveStringOfParas(logParams) + "]" + ex.Message, ex);
                throw new BusinessException("Exception while Fetching ODAccountServiceImpl.getReportAddress() from database."
                    + ex.Message, ex);
            }
            logger.debug("Ending ODAccountServiceImpl.getReportAddress()");
            return reportAddressDto;
        }

        /// <summary>
        /// Account search by TIN through searchTinAccountDao; the wrapped exception carries the
        /// cause's message rather than its base exception.
        /// </summary>
        public  ODAccountDto  searchTinAccount(int tin)
        {
            logger.debug("Entering in  ODAccountServiceImpl.searchTinAccount()");
            Dictionary<string, object> logParams = new Dictionary<string, object>();
            logParams.Add("tin", tin);

            ODAccountDto accountDto = null;
            try
            {
                accountDto = aDao.searchTinAccountDao(tin);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in fetching ODAccountServiceImpl.searchTinAccount()" + "-Data["
                    + StringUtil.GiveStringOfParas(logParams) + "]" + ex.Message, ex);
                throw new BusinessException("Exception while ODAccountServiceImpl.searchTinAccount() from database."
                                            + ex.Message, ex);
            }
            logger.debug("Ending ODAccountServiceImpl.searchTinAccount()");
            return accountDto;
        }
        
        /// <summary>
        /// Returns the DAO's DataSet for the account number, CAN, TIN, USDOT and account name
        /// filters, all passed through unchanged.
        /// </summary>
        public DataSet getDsAccountDtosFor(int accountNbr, int mcsCan, int tin, int usdot, string accname)
        {
            logger.debug("Entering OdAccountServiceImpl.getDsAccountDtosFor()");
            Dictionary<string, object> logParams = new Dictionary<string, object>();
            logParams.Add("accountNbr", accountNbr);
            logParams.Add("mcsCan", mcsCan);
            logParams.Add("tin", tin);
            logParams.Add("usdot", usdot);
            logParams.Add("accname", accname);

            DataSet dataSet = null;
            try
            {
                dataSet = aDao.getDsAccountDtosFor(accountNbr, mcsCan, tin, usdot, accname);

            }
            catch (Exception ex)
            {
                logger.fatal("Exception while fetching OdAccountServiceImpl.getDsAccountDtosFor()" + " -Data["
                    + StringUtil.GiveStringOfParas(logParams) + "]" + ex.Message, ex);
                throw new BusinessException("Exception while fetching ODAccountServiceImpl.getDsAccountDtosFor() from database."
                                            + ex.GetBaseException(), ex);
            }
            logger.debug("Exiting ODAccountServiceImpl.getDsAccountDtosFor()");
            return dataSet;
        }
        /// <summary>
        /// Paged inquiry: totalCount is a ref, so the caller keeps it between pages, and the count
        /// query runs only when it arrives as 0. Example: the first request passes 0, the count
        /// query runs and sets, say, 57; the next page passes 57 back and only the page query runs.
        /// A DAO count of 0 makes the next call count again.
        /// </summary>
        public DataSet getDsAccountDtosForInquiry(int pageindex, int pagesize, string sortexpression, SortDirection direction, int can, int tin, int usdot, string accname, short suppno, string dba, string Vinid, string platenbr, string titlenbr, string qType, string vehstatus, int invoiceno, out bool isTimeOut, ref int totalCount, bool isFirstTime, bool viewallrecordinQueue, List<string> availableQTypes)
        {
            logger.debug("Entering ODAccountServiceImpl.getDsAccountDtosForInquiry()");
            Dictionary<string, object> logParams = new Dictionary<string, object>();
            logParams.Add("pageindex", pageindex);
            logParams.Add("pagesize", pagesize);
            logParams.Add("sortexpression", sortexpression);
            logParams.Add("direction", direction);
            logParams.Add("can", can);
            logParams.Add("tin", tin);
            logParams.Add("usdot", usdot);
            logParams.Add("invoiceno", invoiceno);
            logParams.Add("accname", accname);
            logParams.Add("suppno", suppno);
            logParams.Add("dba", dba);
            logParams.Add("Vinid", Vinid);
            logParams.Add("platenbr", platenbr);
            logParams.Add("titlenbr", titlenbr);
            logParams.Add("qType", qType);
            logParams.Add("vehstatus", vehstatus);
           
            logParams.Add("totalCount", totalCount);
            logParams.Add("isFirstTime", isFirstTime);
            logParams.Add("viewallrecordinQueue", viewallrecordinQueue);
            logParams.Add("availableQTypes", availableQTypes);

            DataSet dataSet = null;
            // isTimeOut is an out parameter, so it is assigned before the try; it becomes true
            // only on a timed-out DaoException.
            isTimeOut = false;
            try
            {
                if (totalCount == 0)
                {
                    totalCount = aDao.getAccountDtosCountForInquiry(can,  invoiceno, tin, usdot, accname); 
                }

                dataSet = aDao.getDsAccountDtosForInquiry(can, invoiceno, tin, usdot, accname, sortexpression, direction, pagesize, pageindex);
            }
            catch (DaoException de)
            {
                // A timeout is reported through isTimeOut instead of an exception: the method
                // returns normally with a null DataSet, and totalCount keeps any value set before
                // the timeout. Other DaoExceptions are wrapped in BusinessException.
                if (de.isTimedOut())
                {
                    logger.fatal("Time out Exception at ODAccountServiceImpl.getDsAccountDtosForInquiry()" + "-Data["
                    + StringUtil.GiveStringOfParas(logParams) + "]" + de.Message, de);
                    isTimeOut = true;
                }
                else
                {
                    logger.fatal("Exception at ODAccountServiceImpl.getDsAccountDtosForInquiry()" + "-Data["
                    + StringUtil.GiveStringOfParas(logParams) + "]" + de.Message, de);
                    throw new BusinessException("Exception at ODAccountServiceImpl.getDsAccountDtosForInquiry() from database : "
                                           + de.Message, de);
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception while fetching ODAccountServiceImpl.getDsAccountDtosForInquiry()" + " -Data["
                    + StringUtil.GiveStringOfParas(logParams) + "]" + ex.Message, ex);
                throw new BusinessException("Exception while fetching ODAccountServiceImpl.getDsAccountDtosForInquiry() from database."
                                            + ex.GetBaseException(), ex);
            }
            logger.debug("Exiting ODAccountServiceImpl.getDsAccountDtosForInquiry()");
            return dataSet;
        }
        /// <summary>
        /// Returns the inquiry row count; a timed-out DaoException yields -1 instead of an
        /// exception, so callers must read -1 as a timeout rather than as a count.
        /// </summary>
        public int getAccountDtosCountForInquiry(int can, int tin, int usdot, string accname, short suppno, string dba, string Vinid, string platenbr, string titlenbr, string vehstatus, int invoiceno, bool viewallrecordsinQueue, List<string> availableQTypes)
        {
            logger.debug("Entering ODAccountServiceImpl.getAccountDtosCountForInquiry()");
            Dictionary<string, object> logParams = new Dictionary<string, object>();
            logParams.Add("can", can);
            logParams.Add("tin", tin);
            logParams.Add("usdot", usdot);
            logParams.Add("accname", accname);
            logParams.Add("suppno", suppno);
            logParams.Add("dba", dba);
            logParams.Add("Vinid", Vinid);
            logParams.Add("platenbr", platenbr);
            logParams.Add("titlenbr", titlenbr);
            logParams.Add("vehstatus", vehstatus);
            logParams.Add("invoiceno", invoiceno);
            logParams.Add("viewallrecordsinQueue", viewallrecordsinQueue);
            logParams.Add("availableQTypes", availableQTypes);
            int totalCount = 0;

            try
            {
                totalCount = aDao.getAccountDtosCountForInquiry(can, invoiceno, tin, usdot, accname);

            }
            catch (DaoException de)
            {
                if (de.isTimedOut())
                {
                    logger.fatal("Time out Exception at ODAccountServiceImpl.getAccountDtosCountForInquiry()" + "-Data["
                    + StringUtil.GiveStringOfParas(logParams) + "]" + de.Message, de);
                    totalCount = -1;
                }
                else
                {
                    logger.fatal("Exception at ODAccountServiceImpl.getAccountDtosCountForInquiry()" + " -Data["
                    + StringUtil.GiveStringOfParas(logParams) + "]" + de.Message, de);
                    throw new BusinessException("Exception at ODAccountServiceImpl.getAccountDtosCountForInquiry() : "
                                           + de.Message, de);
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception while fetching ODAccountServiceImpl.getAccountDtosCountForInquiry()" + " -Data["
                    + StringUtil.GiveStringOfParas(logParams) + "]" + ex.Message, ex);
                throw new BusinessException("Exception while fetching ODAccountServiceImpl.getAccountDtosCountForInquiry() from database."
                                            + ex.GetBaseException(), ex);
            }


            logger.debug("Exiting ODAccountServiceImpl.getAccountDtosCountForInquiry()");
            return totalCount;
        }
        /// <summary>
        /// Address of the given type for an account and history UID; the char type is turned into a
        /// one-character string for the DAO.
        /// </summary>
        public ODClientAddrDto getAddressDetail(int accountno, int histUid, char addresstype)
        {
            logger.debug("Entering ODAccountServiceImpl.getAddressDetail()");
            Dictionary<string, object> logParams = new Dictionary<string, object>();
            logParams.Add("accountno", accountno);
            logParams.Add("histUid", histUid);
            logParams.Add("addresstype", addresstype);
            
            ODClientAddrDto clientAddrDto = null;
            try
            {
                clientAddrDto = aDao.getAddressDetail(accountno, histUid, Convert.ToString(addresstype));

            }
            catch (Exception ex)
            {
                logger.fatal("Exception while fetching OdAccountServiceImpl.getAddressDetail()" + "-Data["
                    + StringUtil.GiveStringOfParas(logParams) + "]" + ex.Message, ex);
                throw new BusinessException("Exception while fetching ODAccountServiceImpl.getAddressDetail() from database."
                                            + ex.GetBaseException(), ex);
            }
            logger.debug("Exiting ODAccountServiceImpl.getAddressDetail()");
            return clientAddrDto;
        }
        /// <summary>
        /// Overload without a history UID, with the same char-to-string conversion of the address
        /// type.
        /// </summary>
        public ODClientAddrDto getAddressDetail(int accountno, char addresstype)
        {
            logger.debug("Entering ODAccountServiceImpl.getAddressDetail()");
            Dictionary<string, object> logParams = new Dictionary<string, object>();
            logParams.Add("accountno", accountno);
            logParams.Add("addresstype", addresstype);

            ODClientAddrDto clientAddrDto = null;
            try
            {
                clientAddrDto = aDao.getAddressDetail(accountno, Convert.ToString(addresstype));

            }
            catch (Exception ex)
            {
                logger.fatal("Exception while fetching OdAccountServiceImpl.getAddressDetail()" + " -Data["
                    + StringUtil.GiveStringOfParas(logParams) + "]" + ex.Message, ex);
                throw new BusinessException("Exception while fetching ODAccountServiceImpl.getAddressDetail() from database."
                                            + ex.GetBaseException(), ex);
            }
            logger.debug("Exiting ODAccountServiceImpl.getAddressDetail()");
            return clientAddrDto;
        }

        /// <summary>
        /// Report details for an account through the account DAO, returned as given, including
        /// null.
        /// </summary>
        public ODReportDto getReportDetail(int accountno)
        {
            logger.debug("Entering ODAccountServiceImpl.getReportDetail()");
            Dictionary<string, object> logParams = new Dictionary<string, object>();
            logParams.Add("accountno", accountno);
            
            ODReportDto reportDto = null;
            try
            {
                reportDto = aDao.getReportDetail(accountno);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception while fetching OdAccountServiceImpl.getReportDetail()" + "-Data["
                    + StringUtil.GiveStringOfParas(logParams) + "]" + ex.Message, ex);
                throw new BusinessException("Exception while fetching ODAccountServiceImpl.getReportDetail() from database."
                                            + ex.GetBaseException(), ex);
            }
            logger.debug("Exiting ODAccountServiceImpl.getReportDetail()");
            return reportDto;
        }

        /// <summary>
        /// Inquiry lookup by account number and TIN, both passed to the DAO unchanged.
        /// </summary>
        public ODAccountDto getAccountDetailsByAccountNbrForInquiry(int accountno, int tin)
        {
            logger.debug("Entering ODAccountServiceImpl.getAccountDetailsByAccountNbrForInquiry()");
            Dictionary<string, object> logParams = new Dictionary<string, object>();
            logParams.Add("accountno", accountno);
            logParams.Add("tin", tin);

            ODAccountDto accountDto = null; 
            try
            {
                accountDto = aDao.getAccountDetailsByAccountNbrForInquiry(accountno, tin );

            }
            catch (Exception ex)
            {
                logger.fatal("Exception while fetching OdAccountServiceImpl.getAccountDetailsByAccountNbrForInquiry()" + " -Data["
                    + StringUtil.GiveStringOfParas(logParams) + "]" + ex.Message, ex);
                throw new BusinessException("Exception while fetching ODAccountServiceImpl.getAccountDetailsByAccountNbrForInquiry() from database."
                                            + ex.GetBaseException(), ex);
            }
            logger.debug("Exiting ODAccountServiceImpl.getAccountDetailsByAccountNbrForInquiry()");
            return accountDto;
        }
        /// <summary>
        /// Returns the DAO's match for an account number and TIN together; failures are wrapped the
        /// same way as in the other fetch wrappers.
        /// </summary>
        public ODAccountDto  searchAccountNbrTin(int accountNbr, int tin)
        {
            logger.debug("Entering ODAccountServiceImpl.searchAccountNbrTin()");
            Dictionary<string, object> logParams = new Dictionary<string, object>();
            logParams.Add("accountNbr", accountNbr);
            logParams.Add("tin", tin);

            ODAccountDto accountDto = null;
            try
            {
                accountDto = aDao.searchAccountNbrTin(accountNbr, tin);

            }
            catch (Exception ex)
            {
                logger.fatal("Exception while fetching OdAccountServiceImpl.searchAccountNbrTin()" + " -Data["
                    + StringUtil.GiveStringOfParas(logParams) + "]" + ex.Message, ex);
                throw new BusinessException("Exception while fetching ODAccountServiceImpl.searchAccountNbrTin() from database."
                                            + ex.GetBaseException(), ex);
            }
            logger.debug("Exiting ODAccountServiceImpl.searchAccountNbrTin()");
            return accountDto;
        }
        /// <summary>
        /// Client addresses for a CAN; the variable starts as null and takes the DAO result, so a
        /// null list can come back.
        /// </summary>
        public List<ODClientAddrDto> getAddressByCAN(int can) 
        {
            logger.debug("Entering in  ODAccountServiceImpl.getAddressByCAN()");
            Dictionary<string, object> logParams = new Dictionary<string, object>();
            logParams.Add("can", can);
            List<ODClientAddrDto> clientAddrDtos = null;
            try
            {
                clientAddrDtos = aDao.getAddressByCAN(can);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in fetching ODAccountServiceImpl().getAddressByCAN()" + "-Data["
                    + StringUtil.GiveStringOfParas(logParams) + "]" + ex.Message, ex);
                throw new BusinessException("Exception while ODAccountServiceImpl.getAddressByCAN() from database."
                    + ex.Message, ex);
            }            
            logger.debug("Ending ODAccountServiceImpl.getAddressByCAN()");
            return clientAddrDtos;
        }
        /// <summary>
        /// Account dto matched on account number, client number, USDOT number and name, all four
        /// passed to the DAO.
        /// </summary>
        public ODAccountDto getDtoForAccCliUsdot(int accountNumber, int clientNumber, int usdotNumber, string regName)
        {
            logger.debug("Entering ODAccountServiceImpl.getDtoForAccCliUsdot()");
            Dictionary<string, object> logParams = new Dictionary<string, object>();
            logParams.Add("accountNumber", accountNumber);
            logParams.Add("clientNumber", clientNumber);
            logParams.Add("usdotNumber", usdotNumber);
            logParams.Add("regName", regName);
           

            ODAccountDto dto = null;
            try
            {
                dto = aDao.getDtoForAccCliUsdot(accountNumber, clientNumber, usdotNumber, regName);

            }
            catch (Exception ex)
            {
                logger.fatal("Exception while fetching OdAccountServiceImpl.getDtoForAccCliUsdot()" + " -Data["
                    + StringUtil.GiveStringOfParas(logParams) + "]" + ex.Message, ex);
                throw new BusinessException("Exception while fetching ODAccountServiceImpl.getDtoForAccCliUsdot() from database."
                                            + ex.GetBaseException(), ex);
            }
            logger.debug("Exiting ODAccountServiceImpl.getDtoForAccCliUsdot()");
            return dto;
        }

        /// <summary>
        /// Client addresses for an account number, returned as the DAO gives them.
        /// </summary>
        public List<ODClientAddrDto> getAddressByAccountNbr(int accountNbr) 
        {
            logger.debug("Entering in  ODAccountServiceImpl.getAddressByAccountNbr()");
            Dictionary<string, object> logParams = new Dictionary<string, object>();
            logParams.Add("accountNbr", accountNbr);
            List<ODClientAddrDto> clientAddrDtos = null;
            try
            {
                clientAddrDtos = aDao.getAddressByAccountNbr(accountNbr);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in fetching ODAccountServiceImpl().getAddressByAccountNbr()" + "-Data["
                    + StringUtil.GiveStringOfParas(logParams) + "]" + ex.Message, ex);
                throw new BusinessException("Exception while ODAccountServiceImpl.getAddressByAccountNbr() from database."
                    + ex.Message, ex);
            }            
            logger.debug("Ending ODAccountServiceImpl.getAddressByAccountNbr()");
            return clientAddrDtos;
        }
        /// <summary>
        /// Paged history rows for the inquiry tree; like the account inquiry, totalRecords is
        /// counted only when it is passed in as 0, so the caller carries the total between pages,
        /// while startIndex and count go straight to the history DAO.
        /// </summary>
        public DataSet fetchHistAccountsForInquiryTree(int accountNbr, int startIndex, int count, ref int totalRecords)
        {
            logger.debug("Entering ODAccountServiceImpl.fetchHistAccountsForInquiryTree()");
            Dictionary<string, object> logParams = new Dictionary<string, object>();
            logParams.Add("accountNbr", accountNbr);
            logParams.Add("startIndex", startIndex);
            logParams.Add("count", count);
            logParams.Add("totalRecords", totalRecords);
           

            DataSet dataSet = null;
            try
            {
                if (totalRecords == 0)
                {
                    totalRecords = accountHistDao.fetchHistAccountsCountForInquiryTree(accountNbr);
                }
                dataSet = accountHistDao.fetchHistAccountsForInquiryTree(accountNbr, startIndex, count);

            }
            catch (Exception ex)
            {
                logger.fatal("Exception at ODAccountServiceImpl.fetchHistAccountsForInquiryTree()" + "-Data["
                   + StringUtil.GiveStringOfParas(logParams) + "]" + ex.Message, ex);
                throw new BusinessException("Exception at ODAccountServiceImpl.fetchHistAccountsForInquiryTree(): "
                                     + ex.Message, ex);
            }
            logger.debug("exiting ODAccountServiceImpl.fetchHistAccountsForInquiryTree()");
            return dataSet;
        }

        /// <summary>
        /// One history record by account number and history UID.
        /// </summary>
        public ODAccountHistDto fetchHistAccounts(int acctNbr, int uid)
        {
            logger.debug("Entering ODAccountServiceImpl.fetchHistAccounts()");
            Dictionary<string, object> logParams = new Dictionary<string, object>();
            logParams.Add("acctNbr", acctNbr);
            logParams.Add("uid", uid);
            
            ODAccountHistDto accountHistDto = null;
            try
            {
                accountHistDto = accountHistDao.fetchHistAccounts(acctNbr, uid);

            }
            catch (Exception ex)
            {
                logger.fatal("Exception at ODAccountServiceImpl.fetchHistAccounts()" + "-Data["
                   + StringUtil.GiveStringOfParas(logParams) + "]" + ex.Message, ex);
                throw new BusinessException("Exception at ODAccountServiceImpl.fetchHistAccounts(): "
                                     + ex.Message, ex);
            }
            logger.debug("exiting ODAccountServiceImpl.fetchHistAccounts()");
            return accountHistDto;
        }
        /// <summary>
        /// One history record by account number and account UID; the UID is logged under the key
        /// uid.
        /// </summary>
        public ODAccountHistDto fetchHistAccountsByAccUid(int acctNbr, int accUid)
        {
            logger.debug("Entering ODAccountServiceImpl.fetchHistAccountsByAccUid()");
            Dictionary<string, object> logParams = new Dictionary<string, object>();
            logParams.Add("acctNbr", acctNbr);
            logParams.Add("uid", accUid);


            ODAccountHistDto accountHistDto = null;
            try
            {
                accountHistDto = accountHistDao.fetchHistAccountsByAccUid(acctNbr, accUid);

            }
            catch (Exception ex)
            {
                logger.fatal("Exception at ODAccountServiceImpl.fetchHistAccountsByAccUid()" + "-Data["
                   + StringUtil.GiveStringOfParas(logParams) + "]" + ex.Message, ex);
                throw new BusinessException("Exception at ODAccountServiceImpl.fetchHistAccountsByAccUid(): "
                                     + ex.Message, ex);
            }
            logger.debug("exiting ODAccountServiceImpl.fetchHistAccountsByAccUid()");
            return accountHistDto;
        }
        /// <summary>
        /// Account lookup by CAN through searchByCAN, with the usual logging and BusinessException
        /// wrapping.
        /// </summary>
        public ODAccountDto searchByCAN(int can)
        {
            logger.debug("Entering in  ODAccountServiceImpl.searchByCAN()");
            Dictionary<string, object> logParams = new Dictionary<string, object>();
            logParams.Add("can", can);
            ODAccountDto accountDto = null;
            try
            {
                accountDto = aDao.searchByCAN(can);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in fetching ODAccountServiceImpl().searchByCAN()" + "-Data["
                    + StringUtil.GiveStringOfParas(logParams) + "]" + ex.Message, ex);
                throw new BusinessException("Exception while ODAccountServiceImpl.searchByCAN() from database."
                    + ex.Message, ex);
            }            
            logger.debug("Ending ODAccountServiceImpl.searchByCAN()");
            return accountDto;
        }
        /// <summary>
        /// Report details as they stood in the given history record of the account.
        /// </summary>
        public ODReportDto getReportHistDetail(int accountno, int histUId)
        {
            logger.debug("Entering in  ODAccountServiceImpl.getReportHistDetail()");
            Dictionary<string, object> logParams = new Dictionary<string, object>();
            logParams.Add("accountno", accountno);
            logParams.Add("histUId", histUId);
            ODReportDto reportDto = null;
            try
            {
                reportDto = aDao.getReportHistDetail(accountno, histUId);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in fetching ODAccountServiceImpl().getReportHistDetail()" + " -Data["
                    + StringUtil.GiveStringOfParas(logParams) + "]" + ex.Message, ex);
                throw new BusinessException("Exception while ODAccountServiceImpl.getReportHistDetail() from database."
                    + ex.Message, ex);
            }
            logger.debug("Ending ODAccountServiceImpl.getReportHistDetail()");
            return reportDto;
        }

        /// <summary>
        /// Account details as they stood in the given history record, for the inquiry pages.
        /// </summary>
        public ODAccountDto getAccountHistDetailForInquiry(int accountno, int histuid)
        {
            logger.debug("Entering in  ODAccountServiceImpl.getAccountHistDetailForInquiry()");
            Dictionary<string, object> logParams = new Dictionary<string, object>();
            logParams.Add("accountno", accountno);
            logParams.Add("histuid", histuid);
            ODAccountDto accountDto = null;
            try
            {
                accountDto = aDao.getAccountHistDetailForInquiry(accountno, histuid);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in fetching ODAccountServiceImpl().getAccountHistDetailForInquiry()" + "-Data["
                    + StringUtil.GiveStringOfParas(logParams) + "]" + ex.Message, ex);
                throw new BusinessException("Exception while ODAccountServiceImpl.getAccountHistDetailForInquiry() from database."
                    + ex.Message, ex);
            }
            logger.debug("Ending ODAccountServiceImpl.getAccountHistDetailForInquiry()");
            return accountDto;
        }




        #region "As Per JAVA Code-CCPKNONE-179"

        /// <summary>
        /// Changes an account's status by versioning it: inside a transaction it reads the latest
        /// client, business client, client address and report rows, writes a history row pointing
        /// at their UIDs, then saves the account under a new AccountUID with the new status. It
        /// returns true once Complete is reached; every failure is thrown as BusinessException, so
        /// false is never returned.
        /// </summary>
        public bool UpdateStatusThruPermitRevocation(int accountNo, string accountStatus) 
        {
            logger.debug("Entering in ODAccountServiceImpl.UpdateStatusThruPermitRevocation()");
            Dictionary<string, object> logParams = new Dictionary<string, object>();
            logParams.Add("accountNo", accountNo);
            logParams.Add("accountStatus", accountStatus);
           

            bool success = false;
            ODAccountDto dtoAccOld = null;
            ODBusClientDto dtoBusOld = null;
            ODClientAddrDto clientAddrDtoOld = null;
            ODReportDto reportDtoOld = null;
            try
            {
                TransactionOptions transactionOption = new TransactionOptions();
                transactionOption.IsolationLevel = IsolationLevel.ReadCommitted;
                transactionOption.Timeout = new TimeSpan(0, ODOWSettings.TransactionTimeout, 0);

                using (TransactionScope transactionScope = new TransactionScope(TransactionScopeOption.Required, transactionOption))
               {
                   // The client, business client and address lookups must all return rows, because
                   // their UIDs are read without null checks; a missing report only leaves
                   // PermitReportUID at the dto's default.
                   dtoAccOld = aDao.getMaxClientUIDDetail(accountNo);
                   dtoBusOld = aDao.getMaxBusClientUIDDetail(accountNo);
                   clientAddrDtoOld = aDao.getMaxClientAddrUIDDetail(accountNo);
                   reportDtoOld = aDao.getReportDetail(accountNo);


                   ODAccountHistDto histDto = new ODAccountHistDto();
                   histDto.setAccountNbr(dtoAccOld.getAccountNbr());
                   histDto.setHistTS(DateTime.Now);
                   histDto.setHistUID(aDao.getNewAccountHistUIDSeqId());
                   histDto.setPermitClientUID(dtoAccOld.getAccountUID());
                   histDto.setPermitBusClientUID(dtoBusOld.getBusUID());
                   histDto.setPermitClientAddrUID(clientAddrDtoOld.getAddrUID());
                   if (reportDtoOld != null)
                   {
                       histDto.setPermitReportUID(reportDtoOld.getUID());
                   }
                   histDto.setLastUpdTs(DateTime.Now);
                   // The audit user is the fixed text PermitRevocation, since this method takes no
                   // session context.
                   histDto.setLastUpdUserId("PermitRevocation");
                   accountHistDao.insertClientHist(histDto);

                   // The old dto is reused as the new version: only AccountUID, status and audit
                   // fields change before saveAccount writes it.
                   dtoAccOld.setAccountUID(aDao.getNewAccountUIDSeqId());
                   dtoAccOld.setAcStatusInd(accountStatus);
                   dtoAccOld.setLastUpdTs(DateTime.Now);
                   dtoAccOld.setLastUpdUserId("PermitRevocation");
                   aDao.saveAccount(dtoAccOld);

                   success = true;
                   
                   transactionScope.Complete();
                   
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in fetching ODAccountServiceImpl().UpdateStatusThruPermitRevocation()" + " -Data["
                    + StringUtil.GiveStringOfParas(logParams) + "]" + ex.Message, ex);
                throw new BusinessException("Exception while ODAccountServiceImpl.UpdateStatusThruPermitRevocation() from database."
                    + ex.Message, ex);
            }
            logger.debug("Ending of ODAccountServiceImpl.UpdateStatusThruPermitRevocation()");
            return success;
        }
       /// <summary>
       /// Reporting service strings for an id; the empty list created first is only a starting
       /// value, replaced by the DAO result.
       /// </summary>
       public List<string> getReportingServiceList(int reportingServiceID)
        {
            logger.debug("Entering in ODAccountServiceImpl.getReportingServiceList()");
            Dictionary<string, object> logParams = new Dictionary<string, object>();
            logParams.Add("reportingServiceID", reportingServiceID);
          
            List<string> _getReportingServices = new List<string>();
            try
            {
                _getReportingServices = aDao.getReportingServiceList(reportingServiceID);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception while fetching ODAccountServiceImpl.getReportingServiceList()" + " -Data["
                    + StringUtil.GiveStringOfParas(logParams) + "]" + ex.Message, ex);
                throw new BusinessException("Exception while fetching ODAccountServiceImpl.getReportingServiceList() from database."
                                            + ex.GetBaseException(), ex);
            }
            logger.debug("Ending of ODAccountServiceImpl.getReportingServiceList()");
            return _getReportingServices;
        }
        #endregion

        #region "New Function"
        /// <summary>
        /// Reads the account through a DAO fetched from the factory; failures are rethrown as plain
        /// Exception.
        /// </summary>
        public ODAccountDto getODAccountDtoByAccountNbr(int accountNo) 
	{
		logger.debug("Entering ODAccountServiceImpl.getODAccountDtoByAccountNbr()");
		 Dictionary<string, object> logParams = new Dictionary<string, object>();                   
            logParams.Add("accountNo", accountNo);          
			ODAccountDto dto = null;                                                                     
			try                                                                                      
			{                                                                                       
				 dto = odowDaoFactory.getAccountDao().getODAccountDtoByAccountNbr(accountNo);
			}                                                                                       
			catch (Exception ex)                                                                    
			{
				logger.fatal("Exception in ODAccountServiceImpl.getODAccountDtoByAccountNbr-Data[" +    
                    StringUtil.GiveStringOfParas(logParams) + "]" + ex.Message, ex);                                               
				throw new Exception("Exception in ODAccountServiceImpl.getODAccountDtoByAccountNbr"     
                                        + ex.Message, ex);                                                                    
			}                                                                                       
			logger.debug("Exiting from ODAccountServiceImpl.getODAccountDtoByAccountNbr");              
			return dto;                                                                              
	} 

        /// <summary>
        /// Builds validation errors from the session account's CVOR record. It reads the session
        /// from UtilSettings rather than a parameter, loads the Enterprise client for its CAN and
        /// converts ParentRin to an int; the CVOR service is queried only when the client's
        /// RinCoveInd equals the CVOR indicator, ignoring case. An empty AppErrors means nothing
        /// was flagged or the client is not of that kind.
        /// </summary>
        public AppErrors checkCVORStatus()
        {
            SessionContext context = UtilSettings.SessionContext;

            AppErrors appErrors = new AppErrors();

            int can = context.getCan();
            EntClientDto entClientDto = PermitUICOutbound.Service.PermitUICFactory.getEntCustomerService().getEntClientDtoByCan(can);
            // Converted before the indicator test, so a ParentRin that is empty or not a number
            // throws even for clients that skip the CVOR check.
            int cvor = Convert.ToInt32(entClientDto.ParentRin.ToString().Trim());

            if (StringUtil.equalsIgnoreCase(entClientDto.RinCoveInd, Constants.RinCvorInd.CVOR))
            {
                // The same AppErrors instance is handed to getCvorInfo, so anything that call adds
                // is returned along with the result of the check below.
                LcsCvorDto lcsCvorDto = VELLENOServiceFactory.getVELLENOService().getCvorInfo(cvor, "", appErrors);

                bool flag = false;

                // The status test trims and ignores case, while the sanction and safety rating
                // tests trim and compare exactly; both branches set the same flag, so at most one
                // PERMITCVOR00 error is added.
                if (lcsCvorDto.CvorStatus != null && StringUtil.equalsIgnoreCaseOr(lcsCvorDto.CvorStatus.Trim(), (new string[] { "N", "E", "C", "T" }))) // for New, EXPIRED,CLOSED, TERMINATED
                {
                    flag = true;
                }
                else if ((lcsCvorDto.SanctionStatus != null && lcsCvorDto.SanctionStatus.Trim().Equals("SN")) ||
                      (lcsCvorDto.SafetyRating != null && lcsCvorDto.SafetyRating.Trim().Equals("UN")))
                {
                    //SANCTIONED | UNSATISFACTORY
                    flag = true;
                }

                if (flag)
                {
                    // The message is filled with the CVOR status description, safety rating
                    // description and raw sanction status; StatusCvorDesc is trimmed, so it must
                    // be non-null whenever the flag is set.
                    appErrors.addAppError(IrpSettings.ApplicationMessages("PERMITCVOR00", lcsCvorDto.StatusCvorDesc.Trim(), lcsCvorDto.SafetyRatingDesc, lcsCvorDto.SanctionStatus));

                }
            }

            return appErrors;
        }
        #endregion
	



        #region Update Function
        /// <summary>
        /// Blanks an address in place and returns the same instance: text fields become empty, CAN,
        /// office and user come from the session, both dates become now and a new address UID is
        /// drawn. The type indicator is left as it was, and the callers in this file draw another
        /// UID right after and keep that one.
        /// </summary>
        private McsPermitAddrDto setAddressDtoBlank(McsPermitAddrDto addressDto, SessionContext context)
		{
            addressDto.AccountNbr = context.getCan();
            addressDto.AddrUid = odowDaoFactory.getMcsPermitAddrDao().getAddressUIDSeqId();
            addressDto.PermitTypeInd = AppType.OO;
            addressDto.ZipDelPoint = "";
            addressDto.Cnty = "";
            addressDto.AddrEffDt = DateTime.Now;
            addressDto.AddrExpDt = DateTime.Now;
            addressDto.CntyCd = "";
            addressDto.LastUpdTs = DateTime.Now;
            addressDto.LastUpdUserid = context.UserId.ToUpper().Trim();
            addressDto.ValidAddressInd = "";
            addressDto.OfficeId = context.OfficeId;
            addressDto.AddrLine1 = "";
            addressDto.AddrLine2 = "";
            addressDto.CityCd = "";
            addressDto.City = "";
            addressDto.Jur = "";
            addressDto.Zip = "";
            addressDto.Country = "";
            addressDto.AddrExpDt = DateTime.Now;

			return addressDto;
		}
        #endregion

        #region for merge changes-inquiry page function
        /// <summary>
        /// Paged, sorted search by account number, CVOR, NSC number, legal name and status;
        /// totalCount is passed by ref straight to the DAO, which fills it, and failures become
        /// plain Exception.
        /// </summary>
        public DataSet getAccountVoByAccountNbrCvorNscNbrLegalNameAccStatus(int accountNbr, int cvor, string nscNbr, string legalName, string accStatus, int CurrentIndex, string SortExpression, SortDirection sortDirection, ref int totalCount)
        {
            logger.debug("Entering ODAccountServiceImpl.getAccountVoByAccountNbrCvorNscNbrLegalNameAccStatus()");
            
            Dictionary<string, object> logParams = new Dictionary<string, object>();
            logParams.Add("AccountNbr", accountNbr);
            logParams.Add("CVOR", cvor);
            logParams.Add("NscNbr", nscNbr);
            logParams.Add("LegalName", legalName);
            logParams.Add("AccountStatus", accStatus);
            
            // The new DataSet is replaced by the DAO result, and on failure the method throws, so
            // this empty set is never returned.
            DataSet ds = new DataSet();
            try
            {
                ds = odowDaoFactory.getAccountDao().getAccountVoByAccountNbrCvorNscNbrLegalNameAccStatus(accountNbr, cvor,nscNbr,legalName,accStatus,CurrentIndex,SortExpression,sortDirection, ref  totalCount);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in ODAccountServiceImpl.getAccountVoByAccountNbrCvorNscNbrLegalNameAccStatus()-Data["
                    + StringUtil.GiveStringOfParas(logParams) + "]" + ex.Message, ex);
                throw new Exception("Exception in ODAccountServiceImpl.getAccountVoByAccountNbrCvorNscNbrLegalNameAccStatus()"
                                        + ex.Message, ex);
            }
            logger.debug("Exiting from ODAccountServiceImpl.getAccountVoByAccountNbrCvorNscNbrLegalNameAccStatus()");
            return ds;
        }


        /// <summary>
        /// Fetches one account version by account number and UID; only accountNo goes into the
        /// logged parameters.
        /// </summary>
        public ODAccountDto getODAccountDtoByAccountNbrUid(int accountNo, int uid)
        {
            logger.debug("Entering ODAccountServiceImpl.getODAccountDtoByAccountNbrUid()");
            Dictionary<string, object> logParams = new Dictionary<string, object>();
            logParams.Add("accountNo", accountNo);
            ODAccountDto dto = null;
            try
            {
                dto = PermitDataLayer.Dao.odowDaoFactory.getAccountDao().getODAccountDtoByAccountNbrUid(accountNo, uid);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in ODAccountServiceImpl.getODAccountDtoByAccountNbrUid()-Data["
                    + StringUtil.GiveStringOfParas(logParams) + "]" + ex.Message, ex);
                throw new Exception("Exception in ODAccountServiceImpl.getODAccountDtoByAccountNbrUid()"
                                        + ex.Message, ex);
            }
            logger.debug("Exiting from ODAccountServiceImpl.getODAccountDtoByAccountNbrUid()");
            return dto;
        }


        /// <summary>
        /// Enterprise client search by account number, NSC number, CVOR or legal name, passed
        /// unchanged to the DAO; a failure logs only the message, not the inputs, and is rethrown
        /// as plain Exception.
        /// </summary>
        public List<EntClientDto> getSearchClientBYAccountNoOrNscNoOrCVOROrLegalName(int accountNo, string nscNo, int cvor, string legalName)
        {
            logger.debug("Entering in  ODAccountServiceImpl.getSearchClientBYAccountNoOrNscNoOrCVOROrLegalName()");
           
            List<EntClientDto> searchAccountList = new List<EntClientDto>();
            try
            {
                searchAccountList = PermitDataLayer.Dao.odowDaoFactory.getAccountDao().getSearchClientBYAccountNoOrNscNoOrCVOROrLegalName(accountNo, nscNo, cvor, legalName);

            }
            catch (Exception ex)
            {
                logger.fatal("Exception in fetching ODAccountServiceImpl.getSearchClientBYAccountNoOrNscNoOrCVOROrLegalName() from database."
                    + ex.Message, ex);
                throw new Exception("Exception while ODAccountServiceImpl.getSearchClientBYAccountNoOrNscNoOrCVOROrLegalName() from database."
                    + ex.Message, ex);
            }
            logger.debug("Ending ODAccountServiceImpl.getSearchClientBYAccountNoOrNscNoOrCVOROrLegalName()");
            return searchAccountList;
        }

        /// <summary>
        /// Same inputs and handling as getSearchClientBYAccountNoOrNscNoOrCVOROrLegalName, but it
        /// calls the DAO's getUpdateClientBYAccountNoOrNscNoOrCVOROrLegalName.
        /// </summary>
        public List<EntClientDto> getUpdateClientBYAccountNoOrNscNoOrCVOROrLegalName(int accountNo, string nscNo, int cvor, string legalName)
        {
            logger.debug("Entering in  ODAccountServiceImpl.getUpdateClientBYAccountNoOrNscNoOrCVOROrLegalName()");
            
            List<EntClientDto> searchAccountList = new List<EntClientDto>();
            try
            {
                searchAccountList = PermitDataLayer.Dao.odowDaoFactory.getAccountDao().getUpdateClientBYAccountNoOrNscNoOrCVOROrLegalName(accountNo, nscNo, cvor, legalName);

            }
            catch (Exception ex)
            {
                logger.fatal("Exception in fetching ODAccountServiceImpl.getUpdateClientBYAccountNoOrNscNoOrCVOROrLegalName() from database."
                    + ex.Message, ex);
                throw new Exception("Exception while ODAccountServiceImpl.getUpdateClientBYAccountNoOrNscNoOrCVOROrLegalName() from database."
                    + ex.Message, ex);
            }
            logger.debug("Ending ODAccountServiceImpl.getUpdateClientBYAccountNoOrNscNoOrCVOROrLegalName()");
            return searchAccountList;
        }

        /// <summary>
        /// Paged form of the client search: CurrentIndex, count, SortExpression and sortDirection
        /// go to the DAO, and totalCount is a ref the DAO fills.
        /// </summary>
        public List<EntClientDto> getClientDetails(int accountNo, string nscNo, int cvor, string legalName, int CurrentIndex, string SortExpression,ref int totalCount,int count,SortDirection sortDirection)
        {
            logger.debug("Entering in  ODAccountServiceImpl.getClientDetails()");
           
            List<EntClientDto> getClientDetails = new List<EntClientDto>();
            try
            {
                getClientDetails = PermitDataLayer.Dao.odowDaoFactory.getAccountDao().getClientDetails(accountNo, nscNo, cvor, legalName, CurrentIndex, SortExpression, ref totalCount, count, sortDirection);

            }
            catch (Exception ex)
            {
                logger.fatal("Exception in fetching ODAccountServiceImpl.getClientDetails() from database." + ex.Message, ex);
                throw new Exception("Exception while ODAccountServiceImpl.getClientDetails() from database." + ex.Message, ex);
            }
            logger.debug("Ending ODAccountServiceImpl.getClientDetails()");


            return getClientDetails;
        }

        #endregion

        #region CCPKNONE-8029

        /// <summary>
        /// Returns the bad check date the DAO holds for the account; DateTime.MinValue is only the
        /// starting value, and failures become plain Exception.
        /// </summary>
        public DateTime getBadCheckDateByAccountNo(int accountNo)
        {
            logger.debug("Entering ODAccountServiceImpl.getBadCheckDateByAccountNo()");
            DateTime badCheckDate = DateTime.MinValue;
            try
            {
                badCheckDate = PermitDataLayer.Dao.odowDaoFactory.getAccountDao().getBadCheckDateByAccountNo(accountNo);

            }
            catch (Exception ex)
            {
                logger.fatal("Exception in ODAccountServiceImpl.getBadCheckDateByAccountNo():" + ex);
                throw new Exception("Exception in ODAccountServiceImpl.getBadCheckDateByAccountNo():" + ex.Message, ex);
            }
            logger.debug("Exiting ODAccountServiceImpl.getBadCheckDateByAccountNo()");
            return badCheckDate;
        }
        #endregion

       #region client update date code insted by page .POT-UpdateCustomer change  
        
        /// <summary>
        /// Versions an account from a customer update: it writes a history row for the current
        /// account, re-saves service providers with dropped ones expired, saves a new account row
        /// under a fresh AccountUID, inserts changed or new addresses plus blank rows for removed
        /// types, and for the UPDATE CUSTOMER function copies the stored contacts to the new
        /// version. It opens no TransactionScope, so whether these writes commit together depends
        /// on the caller.
        /// </summary>
        public void UpdatePermitAccountDetails(SessionContext context, ODAccountDto oDAccountDto, List<McsPermitSrvcProviderDto> srvcProviderDtos, List<McsPermitAddrDto> addressDtos)
        {
            TransLog transLog = new TransLog();
            ODAccountDto dtoAccOld = null;
            List<McsPermitSrvcProviderDto> lstSrvcPrcvrDto = null;
            List<McsPermitAddrDto> lstAddrDto = null;


            // The old account, addresses and providers are read first; the history row, the
            // provider comparison, the address comparison and the contact lookup all use these
            // pre-update values.
            dtoAccOld = PermitDataLayer.Dao.odowDaoFactory.getAccountDao().getODAccountDtoByAccountNbr(context.Can);
            lstAddrDto = odowServiceLocator.getMcsPermitAddrService().getMcsPermitAddrDtosByAccountNbr(context.Can);
            lstSrvcPrcvrDto = odowServiceLocator.getMcsPermitSrvcProviderService().getMcsPermitSrvcProviderDtosByAccountNbr(context.Can);
            ODAccountHistDto histDto = null;

            histDto = new ODAccountHistDto();
            histDto.AccountNbr = context.Can;
            histDto.HistUID = PermitDataLayer.Dao.odowDaoFactory.getAccountDao().getNewAccountHistUIDSeqId();
            histDto.HistTS = DateTime.Now;
            // A missing account for the CAN fails here at the first property read; the address and
            // provider UIDs come from the last list element, with 0 and -1 stored when a list is
            // empty.
            histDto.PermitClientUID = dtoAccOld.AccountUID;
            histDto.PermitBusClientUID = 0;
            if (lstAddrDto.Count > 0)
                histDto.PermitClientAddrUID = lstAddrDto[lstAddrDto.Count - 1].AddrUid;
            else
                histDto.PermitClientAddrUID = 0;
            if (lstSrvcPrcvrDto.Count > 0)
                histDto.PermitReportUID = lstSrvcPrcvrDto[lstSrvcPrcvrDto.Count - 1].Uid;
            else
                histDto.PermitReportUID = -1;

            histDto.LastUpdTs = DateTime.Now;
            histDto.LastUpdUserId = context.UserId.ToUpper().Trim();
            histDto.OfficeId = dtoAccOld.OfficeId.Trim();
            PermitDataLayer.Dao.odowDaoFactory.getAccountHistDao().insertClientHist(histDto);
            transLog.insertTransLog(context, context.TransectionId, DBTablesNames.MCS_PERMIT_CLIENT_HISTORY, "I", "A", TransLog.BLANK, histDto.getString());
            //End

            //Start
            int uId = PermitDataLayer.Dao.odowDaoFactory.getMcsPermitSrvcProviderDao().getSrvcPrvcUIDSeqId();
            // Unlike updateAccountDetail, provider rows here also carry the session workstation
            // id; every row shares the one UID drawn above.
            foreach (McsPermitSrvcProviderDto mcsPermitSrvcProviderDto in srvcProviderDtos)
            {
                mcsPermitSrvcProviderDto.AccountNbr = context.Can;
                mcsPermitSrvcProviderDto.Uid = uId;
                mcsPermitSrvcProviderDto.SproviderEffDt = DateTime.Now;
                mcsPermitSrvcProviderDto.LastUpdTs = DateTime.Now;
                mcsPermitSrvcProviderDto.LastUpdUserid = context.UserId.ToUpper().Trim();
                mcsPermitSrvcProviderDto.OfficeId = context.OfficeId;
                mcsPermitSrvcProviderDto.SproviderExpDt = DateTime.MinValue;
                mcsPermitSrvcProviderDto.WorkStationId = context.WorkstationId;
                PermitDataLayer.Dao.odowDaoFactory.getMcsPermitSrvcProviderDao().insertMcsPermitSrvcProviderDto(mcsPermitSrvcProviderDto);
            }


            // Providers no longer listed are written again with an expiry of now, the same rule as
            // in updateAccountDetail.
            foreach (McsPermitSrvcProviderDto mcsPermitSrvcProviderDto in (from p in lstSrvcPrcvrDto
                                                                           where !srvcProviderDtos.Any(p2 => p2.SrvcPrvdrId == p.SrvcPrvdrId)
                                                                           select p).ToList<McsPermitSrvcProviderDto>())
            {
                mcsPermitSrvcProviderDto.AccountNbr = context.Can;
                mcsPermitSrvcProviderDto.Uid = uId;
                mcsPermitSrvcProviderDto.SproviderEffDt = DateTime.Now;
                mcsPermitSrvcProviderDto.LastUpdTs = DateTime.Now;
                mcsPermitSrvcProviderDto.LastUpdUserid = context.UserId.ToUpper().Trim();
                mcsPermitSrvcProviderDto.OfficeId = context.OfficeId;
                mcsPermitSrvcProviderDto.SproviderExpDt = DateTime.Now;
                mcsPermitSrvcProviderDto.WorkStationId = context.WorkstationId;
                PermitDataLayer.Dao.odowDaoFactory.getMcsPermitSrvcProviderDao().insertMcsPermitSrvcProviderDto(mcsPermitSrvcProviderDto);
            }
            //End

            //Start
            oDAccountDto.AccountNbr = context.Can;
            oDAccountDto.AccountUID = PermitDataLayer.Dao.odowDaoFactory.getAccountDao().getNewAccountUIDSeqId();
            oDAccountDto.CAN = context.Can;
            oDAccountDto.CANUID = 1;
            oDAccountDto.TINType = string.Empty;
            oDAccountDto.TIN = 0;
            oDAccountDto.PermitAppType = AppType.OO;
            // USDOTNo is carried over from the old account row, whereas updateAccountDetail takes
            // it from the Enterprise client.
            oDAccountDto.USDOTNo = dtoAccOld.USDOTNo;
            oDAccountDto.Comment = string.Empty;
            oDAccountDto.VoidF = string.Empty;
            oDAccountDto.BlanketF = string.Empty;
            oDAccountDto.PreIssueF = string.Empty;
            oDAccountDto.VoidDate = DateTime.MinValue;
            oDAccountDto.MonthlyBill = string.Empty;
            oDAccountDto.RefToEscrF = string.Empty;
            oDAccountDto.EscrAllowedF = string.Empty;
            oDAccountDto.BatchF = string.Empty;
            oDAccountDto.LastUpdTs = DateTime.Now;
            oDAccountDto.LastUpdUserId = context.UserId.ToUpper().Trim();
            oDAccountDto.CreateTs = DateTime.Now;
            oDAccountDto.CreateUserid = context.UserId.ToUpper().Trim();
            oDAccountDto.OfficeId = context.OfficeId;
            oDAccountDto.WorkStationId = context.WorkstationId;
            PermitDataLayer.Dao.odowDaoFactory.getAccountDao().saveAccount(oDAccountDto);
            transLog.insertTransLog(context, context.TransectionId, DBTablesNames.MCS_PERMIT_CLIENT, "I", "A", TransLog.BLANK, oDAccountDto.getString());
            //End

            //Start
            foreach (McsPermitAddrDto addressDto in addressDtos)
            {
                // Each incoming address is normalised and compared with the stored address of the
                // same AddrTypeInd, matched with plain == and without trimming; it is inserted
                // with a new UID when no stored address has that type or equals reports a
                // difference. Unlike updateAccountDetail, Cnty and CntyCd stay as supplied and any
                // type is accepted.
                addressDto.AccountNbr = context.Can;
                addressDto.PermitTypeInd = AppType.OO;
                addressDto.ZipDelPoint = string.Empty;
                addressDto.AddrEffDt = DateTime.Now;
                addressDto.AddrExpDt = DateTime.Now;
                addressDto.LastUpdTs = DateTime.Now;
                addressDto.LastUpdUserid = context.UserId.ToUpper().Trim();
                addressDto.ValidAddressInd = string.Empty;
                addressDto.OfficeId = context.OfficeId;

                // FirstOrDefault takes the first stored address of the type, so if the stored list
                // holds several the earliest one is compared.
                McsPermitAddrDto addressDtoExist = lstAddrDto.FirstOrDefault(a => a.AddrTypeInd == addressDto.AddrTypeInd);

                if (addressDtoExist == null)
                {
                    addressDto.AddrUid = PermitDataLayer.Dao.odowDaoFactory.getMcsPermitAddrDao().getAddressUIDSeqId();
                    PermitDataLayer.Dao.odowDaoFactory.getMcsPermitAddrDao().insertMcsPermitAddrDto(addressDto);
                }
                else
                {
                    if (!addressDtoExist.equals(addressDto))
                    {
                        addressDto.AddrUid = PermitDataLayer.Dao.odowDaoFactory.getMcsPermitAddrDao().getAddressUIDSeqId();
                        PermitDataLayer.Dao.odowDaoFactory.getMcsPermitAddrDao().insertMcsPermitAddrDto(addressDto);
                    }
                }
            }

            // Stored addresses whose type appears nowhere in the incoming list are blanked.
            // Example: stored MAILING1 and PHYSICAL with incoming PHYSICAL only writes MAILING1
            // again as a blank MAILING1 row with a new UID.
            List<McsPermitAddrDto> addressExistToBeNull = lstAddrDto
                .Where(addr => (from addressDto in addressDtos where addressDto.AddrTypeInd == addr.AddrTypeInd select addressDto).Count() < 1).ToList<McsPermitAddrDto>();

            foreach (McsPermitAddrDto addressExist in addressExistToBeNull)
            {
                // setAddressDtoBlank changes the stored dto from lstAddrDto itself while keeping
                // its type, so that list no longer holds the stored values after this loop.
                McsPermitAddrDto mcsPermitAddrDtoBlank = setAddressDtoBlank(addressExist, context);
                mcsPermitAddrDtoBlank.AddrUid = PermitDataLayer.Dao.odowDaoFactory.getMcsPermitAddrDao().getAddressUIDSeqId();
                PermitDataLayer.Dao.odowDaoFactory.getMcsPermitAddrDao().insertMcsPermitAddrDto(mcsPermitAddrDtoBlank);
            }
            //End

            if (StringUtil.equalsIgnoreCase(context.IrpFunction, "UPDATE CUSTOMER"))
            {
                //code to add  Contacts
                List<McsPermitContactsDto> mcsPermitContactsDtoList = odowServiceLocator.getMcsPermitContactsService().getMcsPermitContactsDtoByAccountUid(oDAccountDto.AccountNbr, dtoAccOld.AccountUID);

                // Runs only for the UPDATE CUSTOMER function, compared ignoring case: contacts
                // stored under the old AccountUID are fetched and reinserted under the new one, so
                // the new version carries the same contacts; other functions leave contacts
                // untouched.
                InsertContacts(context, oDAccountDto, mcsPermitContactsDtoList);
            }
        }

        /// <summary>
        /// Inserts each contact as a new row linked to the given account's number and AccountUID,
        /// renumbering ContactTypeInd as C1, C2 and onward by list position and drawing a fresh
        /// contact UID per row; the dtos are changed in place, and an empty list writes nothing.
        /// </summary>
        private void InsertContacts(SessionContext context, ODAccountDto oDAccountDto, List<McsPermitContactsDto> mcsPermitContactsDtoList)
        {
            string roleInd = "C"; 
            for (int i = 0; i < mcsPermitContactsDtoList.Count; i++)
            {
                mcsPermitContactsDtoList[i].AccountNbr = oDAccountDto.AccountNbr;
                mcsPermitContactsDtoList[i].AccountUid = oDAccountDto.AccountUID;
                mcsPermitContactsDtoList[i].ContactTypeInd = roleInd + (i + 1);
                mcsPermitContactsDtoList[i].ContactUid = PermitDataLayer.Dao.odowDaoFactory.getMcsPermitContactsDao().getContactUidSeqId();
                mcsPermitContactsDtoList[i].LastUpdTs = DateTime.Now;
                mcsPermitContactsDtoList[i].LastUpdUserid = context.UserId;
                mcsPermitContactsDtoList[i].OfficeId = context.OfficeId;
                PermitDataLayer.Dao.odowDaoFactory.getMcsPermitContactsDao().insertMcsPermitContactsDto(mcsPermitContactsDtoList[i]);
            }
        }
        #endregion

        #region Pobb-1447
        /// <summary>
        /// Checks a service provider CAN against an account: nothing is checked when accountNbr is
        /// 0 or srvcProviderCan is not positive. Otherwise, if none of the account's stored
        /// providers has that SrvcPrvdrId, a GEN4322 error is added naming the provider's business
        /// name and the account number. Example: with stored providers 10 and 20, a CAN of 30 gives
        /// one error and 20 gives none.
        /// </summary>
        public AppErrors validateServiceProvider(int accountNbr, int srvcProviderCan)
        {
            AppErrors appErrors = new AppErrors();

            if (accountNbr != 0 && srvcProviderCan > 0)
            {
                List<McsPermitSrvcProviderDto> lstSrvcPrcvrDto = odowServiceLocator.getMcsPermitSrvcProviderService().getMcsPermitSrvcProviderDtosByAccountNbr(accountNbr);

                List<int> srvcProvider = lstSrvcPrcvrDto.Select(a => a.SrvcPrvdrId).ToList<int>();

                if (!srvcProvider.Contains(srvcProviderCan))
                {
                    EntClientDto entClientDto = PermitUICFactory.getEntCustomerService().getEntClientDtoByCan(srvcProviderCan);

                    // The business name is read from the Enterprise client of the provider CAN, so
                    // that client and its bussClient must exist when the error is raised.
                    appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4322", entClientDto.bussClient.BussName, accountNbr.ToString()));
                }
            }
            return appErrors;
        }
        #endregion 

		
      
    }
}
