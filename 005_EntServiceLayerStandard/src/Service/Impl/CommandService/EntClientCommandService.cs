/*
 * Creates and versions customer records, moves rows from one customer number to another, links
 * documents to accounts and creates web users for customers in a batch. setAccount and
 * UpdateAccount both go through saveVersion. saveVersion writes the client row first and goes on
 * to the business row, addresses, history, comments and documents only when the DAO returns a
 * positive CAN. UpdateAccount and UpdateClient take the version number from getMaxUID plus one
 * inside their transaction. updateCustomerNumber picks a query list from the injected DbOperation
 * by application type and runs it in Sequence order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Transactions;
using EntDataLayer.Standard.Dao;
using EntServiceLayer.Standard.Service.ICommand;
using GenServiceLayer.Standard.Service.ICommand;
using GenServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Util;
using Utility.Standard.Dto;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Dto.OO;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;
using static Utility.Standard.Util.Constants;
using CommentDtoVO = Utility.Standard.Vo.Enterprise.CommentDtoVO;

namespace EntServiceLayer.Standard.Service.Impl.CommandService
{
    /// <summary>
    /// Writes Enterprise customers (MCS_CLIENT, MCS_BUS_CLIENT, MCS_CLIENT_ADDR). The rows are
    /// versioned by UID1: a new customer starts at the UID the DTO carries (1 when none), and every
    /// change is written as new rows under the next UID of the CAN, with a history row. Comments go
    /// through 014's comment service and documents are linked to the account through 014's
    /// document service. Each method runs in one ReadCommitted transaction and rethrows any failure
    /// as a plain Exception naming the method.
    /// </summary>
    public class EntClientCommandService : IEntClientCommandService
    {
        /// <summary>
        /// The public methods that do work log entry at debug and failures at fatal before
        /// rethrowing.
        /// </summary>
        private AppLogger logger = new AppLogger(typeof(EntClientCommandService));
        private readonly EntClientDao _entClientDao;
        private readonly ICommentCommandService _commentCommandService;
        private readonly IDocumentCommandService _documentCommandService;
        private readonly IMvUserCommandService _mvUserCommandService;
        private readonly IMvRoleQueryService _mvRoleQueryService;
        /// <summary>
        /// The source of the per-application query lists that customerNumberQueries selects from. A
        /// selected list that is null or empty makes updateCustomerNumber return 0 without opening
        /// a transaction.
        /// </summary>
        private readonly DbOperation _dbOperation;

        /// <summary>
        /// dbOperation holds the customer-number queries per application (the host registers the
        /// instance it reads from its configuration; an empty one runs no query).
        /// </summary>
        public EntClientCommandService(EntClientDao entClientDao, ICommentCommandService commentCommandService,
            IDocumentCommandService documentCommandService, IMvUserCommandService mvUserCommandService, IMvRoleQueryService mvRoleQueryService,
            DbOperation dbOperation)
        {
            _entClientDao = entClientDao;
            _commentCommandService = commentCommandService;
            _documentCommandService = documentCommandService;
            _mvUserCommandService = mvUserCommandService;
            _mvRoleQueryService = mvRoleQueryService;
            _dbOperation = dbOperation;
        }

        /// <summary>
        /// Builds ReadCommitted options with a timeout of UtilSettings.TransactionTimeout minutes.
        /// TimeSpan(0, m, 0) takes hours, minutes and seconds, so a setting of 5 gives a
        /// five-minute limit.
        /// </summary>
        private static TransactionOptions transactionOptions()
        {
            TransactionOptions options = new TransactionOptions();
            options.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            options.Timeout = new TimeSpan(0, Constants.UtilSettings.TransactionTimeout, 0);
            return options;
        }

        /// <summary>
        /// The nine-argument call below can only bind to the overload that takes the contacts list,
        /// so it forwards with null contacts instead of calling itself.
        /// </summary>
        public int setAccount(EntClientDto entClientDto, List<CommentDtoVO> commentList, List<DocumentsVo> allDocumetVos, AppErrors appErrors, string scanDocumentsNowOrLater, SessionContext irpContext, string overrideReason = null, bool isFromService = false)
        {
            return setAccount(entClientDto, commentList, allDocumetVos, appErrors, scanDocumentsNowOrLater, irpContext, null, overrideReason, isFromService);
        }

        /// <summary>
        /// Creates the customer and returns its CAN (0 when none was assigned, with an error in
        /// appErrors). The permit contacts are kept by the permit side and are not written here.
        /// </summary>
        public int setAccount(EntClientDto entClientDto, List<CommentDtoVO> commentList, List<DocumentsVo> allDocumetVos, AppErrors appErrors, string scanDocumentsNowOrLater, SessionContext irpContext, List<McsPermitContactsDto> mcsPermitContactsDtoList, string overrideReason = null, bool isFromService = false)
        {
            logger.debug("Entering EntClientCommandService.setAccount()");
            int can = 0;
            try
            {
                using (TransactionScope ts = new TransactionScope(TransactionScopeOption.Required, transactionOptions()))
                {
                    // A uid of 0 or below becomes 1, so a first version is numbered 1. A positive
                    // uid on the DTO is kept as the starting version.
                    if (entClientDto.uid <= 0)
                    {
                        entClientDto.uid = 1;
                    }
                    can = saveVersion(entClientDto, commentList, allDocumetVos, irpContext, overrideReason);
                    // Returning inside the using block skips ts.Complete, so disposing the scope
                    // rolls back anything saveVersion wrote before the DAO reported no CAN.
                    if (can <= 0)
                    {
                        appErrors.addAppError(UtilSettings.ApplicationMessages(MastersErrorMessages.ENTCLT1));
                        return 0;
                    }
                    // Marks the scope to commit on dispose. Because of
                    // TransactionScopeOption.Required, an ambient transaction is joined and the
                    // outer scope decides the final commit.
                    ts.Complete();
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in EntClientCommandService.setAccount():" + ex);
                // The using block has already disposed the uncompleted scope, so the work is
                // rolled back before the wrapped exception, with the original as InnerException,
                // leaves the method.
                throw new Exception("Exception in EntClientCommandService.setAccount():" + ex.Message, ex);
            }
            logger.debug("Exiting EntClientCommandService.setAccount()");
            return can;
        }

        /// <summary>
        /// Writes the changed customer as the next version of its CAN and returns the CAN.
        /// </summary>
        public int UpdateAccount(EntClientDto entClientDto, SessionContext irpContext, List<CommentDtoVO> commentList, List<DocumentsVo> allDocumetVos, AppErrors appErrors, string scanDocumentsNowOrLater, string overrideReason = null, bool isFromService = false)
        {
            logger.debug("Entering EntClientCommandService.UpdateAccount()");
            int can = 0;
            try
            {
                using (TransactionScope ts = new TransactionScope(TransactionScopeOption.Required, transactionOptions()))
                {
                    // The next version is one above the highest UID stored for the CAN. For
                    // example, a CAN whose rows reach UID 3 gets UID 4 for its client, business
                    // and address rows.
                    entClientDto.uid = _entClientDao.getMaxUID(entClientDto.can) + 1;
                    // Unlike setAccount, a non-positive CAN from saveVersion is returned as is, no
                    // error is added to appErrors, and the scope still completes.
                    can = saveVersion(entClientDto, commentList, allDocumetVos, irpContext, overrideReason);
                    ts.Complete();
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in EntClientCommandService.UpdateAccount():" + ex);
                throw new Exception("Exception in EntClientCommandService.UpdateAccount():" + ex.Message, ex);
            }
            logger.debug("Exiting EntClientCommandService.UpdateAccount()");
            return can;
        }

        /// <summary>
        /// Writes only the client row (status, flags, numbers) as the next version of its CAN; the
        /// business row and addresses stay on their version. Returns the CAN.
        /// </summary>
        public int UpdateClient(EntClientDto entClientDto)
        {
            logger.debug("Entering EntClientCommandService.UpdateClient()");
            int can = 0;
            try
            {
                using (TransactionScope ts = new TransactionScope(TransactionScopeOption.Required, transactionOptions()))
                {
                    entClientDto.uid = _entClientDao.getMaxUID(entClientDto.can) + 1;
                    // UpdateClient does not go through saveVersion, so it stamps the time here.
                    // The user, office and workstation already on the DTO are written unchanged.
                    entClientDto.lastUpdTs = DateTime.Now;
                    can = _entClientDao.saveAccount(entClientDto);
                    ts.Complete();
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in EntClientCommandService.UpdateClient():" + ex);
                throw new Exception("Exception in EntClientCommandService.UpdateClient():" + ex.Message, ex);
            }
            logger.debug("Exiting EntClientCommandService.UpdateClient()");
            return can;
        }

        /// <summary>
        /// Writes one address of the CAN; a uid of 0 means the CAN's current version.
        /// </summary>
        public void UpdateAddress(EntClientAddressDto addressDto, int can, int uid)
        {
            logger.debug("Entering EntClientCommandService.UpdateAddress()");
            try
            {
                // No TransactionScope is opened here, so the write joins a caller's ambient
                // transaction if one exists. Any uid of 0 or below attaches the address to the
                // CAN's current highest version instead of creating a new one.
                _entClientDao.setAddress(addressDto, can, uid > 0 ? uid : _entClientDao.getMaxUID(can));
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in EntClientCommandService.UpdateAddress():" + ex);
                throw new Exception("Exception in EntClientCommandService.UpdateAddress():" + ex.Message, ex);
            }
            logger.debug("Exiting EntClientCommandService.UpdateAddress()");
        }

        /// <summary>
        /// Links each stored document (DocNo set) to the account, or to its vehicle when vehId is set.
        /// </summary>
        public void insertUpdateDocuments(List<DocumentsVo> allDocuments, int can, int vehId, SessionContext sessionContext)
        {
            logger.debug("Entering EntClientCommandService.insertUpdateDocuments()");
            // A null list is a no-op, so saveVersion can pass its documents through without
            // checking them.
            if (allDocuments == null)
            {
                return;
            }
            try
            {
                // For example, of documents with DocNo 0, 12 and 15, only 12 and 15 get a relation
                // row.
                foreach (DocumentsVo documentsVo in allDocuments.Where(a => a.DocNo > 0))
                {
                    McsDocumentRelIrpDto relation = new McsDocumentRelIrpDto();
                    relation.AccountNbr = can;
                    // vehId is written as given. saveVersion passes 0 for an account-level link.
                    relation.VehId = vehId;
                    relation.DocNbr = documentsVo.DocNo;
                    relation.DocType = documentsVo.DocumentCode;
                    relation.DocStatus = documentsVo.Status;
                    relation.ModuleName = "ENT";
                    relation.OfficeId = sessionContext.OfficeId;
                    relation.WorkStationId = sessionContext.WorkstationId;
                    relation.LastUpdUserid = sessionContext.UserId;
                    relation.LastUpdTs = DateTime.Now;
                    // Each relation is inserted on its own. A failure stops the loop, and rows
                    // already inserted remain unless an enclosing transaction rolls them back.
                    _documentCommandService.insertMcsDocumentRelIrpDto(relation);
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in EntClientCommandService.insertUpdateDocuments():" + ex);
                throw new Exception("Exception in EntClientCommandService.insertUpdateDocuments():" + ex.Message, ex);
            }
            logger.debug("Exiting EntClientCommandService.insertUpdateDocuments()");
        }

        /// <summary>
        /// Moves the rows of the old customer number to the new one with the queries of the update
        /// mode, in their Sequence order: DELETE queries remove the old rows, every other query is
        /// run with the old and new numbers bound. Returns 1 when all ran, which the callers take
        /// as success; 0 when the mode has no queries.
        /// </summary>
        public int updateCustomerNumber(int oldCutomerNumber, int newCustomerNumber, short oldFlNbr, short newFlNBr, string newflCvor, string appType, string userId, bool isFromCustomerMerge, string permitCd, SessionContext sessionContext)
        {
            logger.debug("Entering EntClientCommandService.updateCustomerNumber()");
            // The list is chosen before any transaction opens. Unknown app types fall through to
            // the merge or customer-number list rather than to an error.
            List<DbQuery> queries = customerNumberQueries(appType, isFromCustomerMerge);
            if (queries == null || queries.Count == 0)
            {
                logger.debug("No customer number queries for " + appType);
                return 0;
            }
            try
            {
                using (TransactionScope ts = new TransactionScope(TransactionScopeOption.Required, transactionOptions()))
                {
                    // Queries run in ascending Sequence. OrderBy is stable, so queries with equal
                    // Sequence values keep their list order.
                    foreach (DbQuery query in queries.OrderBy(a => a.Sequence))
                    {
                        // The match ignores case, so "delete" also counts as DELETE. Any other
                        // type, such as UPDATE, passes the whole query object to
                        // InsertNewCustomerNumber.
                        if (StringUtil.equalsIgnoreCase(query.QueryType, "DELETE"))
                        {
                            // DbQuery must be a class for this assignment to compile, so the count
                            // is written onto the instances held by the injected DbOperation and
                            // stays there after the run.
                            query.RecordUpdated = _entClientDao.DeleteCustomerNumber(query.Query, oldCutomerNumber, oldFlNbr, permitCd);
                        }
                        else
                        {
                            // Uses the session user when userId is null. DateTime.Now is read for
                            // each query, so the queries of one run can carry slightly different
                            // times.
                            query.RecordUpdated = _entClientDao.InsertNewCustomerNumber(query, oldCutomerNumber, newCustomerNumber, oldFlNbr, newFlNBr, newflCvor,
                                userId ?? sessionContext.UserId, DateTime.Now, sessionContext.OfficeId, permitCd);
                        }
                    }
                    ts.Complete();
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in EntClientCommandService.updateCustomerNumber():" + ex);
                throw new Exception("Exception in EntClientCommandService.updateCustomerNumber():" + ex.Message, ex);
            }
            logger.debug("Exiting EntClientCommandService.updateCustomerNumber()");
            // Returns 1 whatever the RecordUpdated counts are, so a run that changed no rows still
            // reports success.
            return 1;
        }

        /// <summary>
        /// The switch is case-sensitive and exact. "IRP" selects the IRP list, but "irp", null or
        /// any other unlisted value goes to the default branch, where isFromCustomerMerge chooses
        /// between the merge queries and the customer-number queries. "OO" and "O/O" are separate
        /// keys with separate lists.
        /// </summary>
        private List<DbQuery> customerNumberQueries(string appType, bool isFromCustomerMerge)
        {
            switch (appType)
            {
                case "IRP": return _dbOperation.IRPQueries;
                case "O/O": return _dbOperation.OOQueries;
                case "IFTA": return _dbOperation.IFTAQueries;
                case "FTAX": return _dbOperation.FTAXQueries;
                case "II": return _dbOperation.IRPToIRPQueries;
                case "OO": return _dbOperation.OOToOOQueries;
                case "FF": return _dbOperation.IFTAToIFTAQueries;
                default: return isFromCustomerMerge ? _dbOperation.EntCMQueries : _dbOperation.EntCNUpdateQueries;
            }
        }

        /// <summary>
        /// Creates the web user (WEB_USER_ID_PREFIX + CAN, role EXTERNAL or SRVC_PRVDR for a service
        /// provider, first password from the TIN) of up to MaxCount active customers that have
        /// none, through 014's user service. TotalRecords and SuccessRecords of batchresponse count them.
        /// </summary>
        public AppErrors executeCreateExternalUserbatchProcess(int MaxCount, BatchResponse batchresponse, SessionContext context)
        {
            logger.debug("Entering EntClientCommandService.executeCreateExternalUserbatchProcess()");
            AppErrors appErrors = new AppErrors();
            try
            {
                List<EntClientDto> clients = _entClientDao.getClientToCreateExternalUser(MaxCount);
                foreach (EntClientDto client in clients)
                {
                    // Counted before the attempt, so a client whose creation throws raises
                    // TotalRecords but never SuccessRecords.
                    batchresponse.TotalRecords++;
                    int can = client.getCan();
                    string userId = Constants.WEB_USER_ID_PREFIX + can.ToString();
                    // Prefers the address whose trimmed type is M in either case, then the first
                    // address, then an empty one, so the copies below never dereference null. For
                    // example, with types " m " and "B", the " m " address is used.
                    EntClientAddressDto address = (client.getAddress() ?? new List<EntClientAddressDto>()).FirstOrDefault(a => StringUtil.equalsIgnoreCase(StringUtil.trimToEmpty(a.addrType), "M"))
                        ?? (client.getAddress() ?? new List<EntClientAddressDto>()).FirstOrDefault() ?? new EntClientAddressDto();

                    MvUserDto mvUserDto = new MvUserDto();
                    mvUserDto.UserId = userId;
                    // Without a business row, the user id doubles as the user name and the e-mail
                    // stays null.
                    mvUserDto.UserName = client.bussClient == null ? userId : StringUtil.upperCase(client.bussClient.BussName);
                    mvUserDto.UserStatusInd = "A";
                    mvUserDto.UserStatusTs = DateTime.Now;
                    mvUserDto.UserBeginDt = DateTime.Now.Date;
                    mvUserDto.UserEndDt = StringUtil.ConvertToDateTime("");
                    mvUserDto.UserPrefer = "DefaultTheme";
                    mvUserDto.UserType = "E";
                    mvUserDto.UserLanguagePreference = "E";
                    mvUserDto.LoginAttemptCount = 0;
                    mvUserDto.CreateTs = DateTime.Now;
                    mvUserDto.CreateUserid = context.getUserId();
                    mvUserDto.LastUpdTs = DateTime.Now;
                    mvUserDto.LastUpdUserid = context.getUserId();
                    mvUserDto.WorkstationId = context.WorkstationId;
                    mvUserDto.OfficeId = context.getOfficeId();
                    mvUserDto.IsFirstLoginInd = "Y";
                    mvUserDto.AccountNo = can;
                    mvUserDto.UserEmail = client.bussClient == null ? null : client.bussClient.emailId;
                    mvUserDto.AddrLine1 = address.addrlineOne;
                    mvUserDto.AddrLine2 = address.addrlineTwo;
                    mvUserDto.City = address.city;
                    mvUserDto.Cnty = address.county;
                    mvUserDto.Country = address.country;
                    mvUserDto.Jur = address.juris;
                    mvUserDto.PostCd = address.zip;
                    mvUserDto.UserExistsF = "N";
                    mvUserDto.DefaultLocation = Constants.UtilSettings.WebUserLocation;

                    string tin = client.getTin().ToString();
                    // For example, a TIN of 123456789 gives the prefix followed by 6789, and a TIN
                    // of 42, being shorter than four characters, gives the prefix followed by 42.
                    string password = Constants.WEB_USER_PASSWORD_PREFIX + (tin.Length >= 4 ? tin.Substring(tin.Length - 4, 4) : tin);
                    MvUserSecurityDto mvUserSecurityDto = new MvUserSecurityDto();
                    mvUserSecurityDto.UserId = userId;
                    mvUserSecurityDto.PasswordEffTs = DateTime.Now;
                    // Today is midnight, so with an interval of 90 the password expires at
                    // midnight 90 days after the run date.
                    mvUserSecurityDto.PasswordExpDt = DateTime.Today.AddDays(Convert.ToDouble(Constants.UtilSettings.EXTERNAL_USER_INTERVAL));
                    // Takes the first entry of the comma-separated SecretQuestions setting.
                    mvUserSecurityDto.UserSecretQuestion = Constants.UtilSettings.SecretQuestions.Split(',').FirstOrDefault();
                    mvUserSecurityDto.UserSecretAnswer = password;
                    mvUserSecurityDto.UserPassword = password;
                    mvUserSecurityDto.CreateTs = DateTime.Now;
                    mvUserSecurityDto.LastUpdTs = DateTime.Now;
                    mvUserSecurityDto.CreateUserid = context.getUserId();
                    mvUserSecurityDto.LastUpdUserid = context.getUserId();
                    mvUserSecurityDto.WorkstationId = context.WorkstationId;
                    mvUserSecurityDto.OfficeId = context.getOfficeId();

                    MvUserRoleDto mvUserRoleDto = new MvUserRoleDto();
                    mvUserRoleDto.UserId = userId;
                    string roleName = StringUtil.equalsIgnoreCase(client.getClientType(), Constants.ClientType.ServiceProvider) ? Constants.Rooll.SRVC_PRVDR : "EXTERNAL";
                    // The role is looked up again for each client. If the lookup returns null,
                    // reading RoleId throws, and the exception stops the whole batch.
                    mvUserRoleDto.RoleId = _mvRoleQueryService.getMvRoleDtoByName(roleName).RoleId;

                    bool isUserCreated;
                    AppErrors userErrors = new AppErrors();
                    _mvUserCommandService.insertUserDetails(context, mvUserDto, new List<MvUserRoleDto>() { mvUserRoleDto }, mvUserSecurityDto, out isUserCreated, userErrors);
                    // A failure reported through isUserCreated does not stop the batch. The CAN
                    // and user id are recorded, the user service's errors are appended, and the
                    // next client follows.
                    if (isUserCreated)
                    {
                        batchresponse.SuccessRecords++;
                    }
                    else
                    {
                        appErrors.addAppError(new AppError("CAN " + can + ": web user " + userId + " not created.", true));
                        appErrors.addAppErrors(userErrors);
                    }
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in EntClientCommandService.executeCreateExternalUserbatchProcess():" + ex);
                // No TransactionScope is opened in this method, so users created before the
                // exception are not rolled back here, and the remaining clients are not processed.
                throw new Exception("Exception in EntClientCommandService.executeCreateExternalUserbatchProcess():" + ex.Message, ex);
            }
            logger.debug("Exiting EntClientCommandService.executeCreateExternalUserbatchProcess()");
            return appErrors;
        }

        /// <summary>
        /// One version of the customer: client row, business row and addresses under
        /// entClientDto.uid, then the history row, the comments and the documents.
        /// </summary>
        private int saveVersion(EntClientDto entClientDto, List<CommentDtoVO> commentList, List<DocumentsVo> allDocumetVos, SessionContext irpContext, string overrideReason)
        {
            // One timestamp is shared by the client, business, address and history rows, so every
            // part of a version carries the same time.
            DateTime now = DateTime.Now;
            entClientDto.lastUpdTs = now;
            entClientDto.setLastUpdUserId(irpContext.UserId);
            entClientDto.OfficeId = irpContext.OfficeId;
            entClientDto.WorkstationId = irpContext.WorkstationId;
            // Every later row uses the CAN returned here rather than the one on the DTO, which is
            // why the client row must be written first.
            int can = _entClientDao.saveAccount(entClientDto);
            if (can <= 0)
            {
                return can;
            }
            int uid = entClientDto.uid;
            // A missing business row or address list is skipped, so those tables get no row under
            // this UID.
            if (entClientDto.bussClient != null)
            {
                entClientDto.bussClient.lastUpdTs = now;
                entClientDto.bussClient.setLastUpdUserId(irpContext.UserId);
                _entClientDao.saveEntBussDto(entClientDto, can, uid);
            }
            if (entClientDto.getAddress() != null)
            {
                foreach (EntClientAddressDto addressDto in entClientDto.getAddress())
                {
                    addressDto.lastUpdTs = now;
                    addressDto.setLastUpdUserId(irpContext.UserId);
                    _entClientDao.setAddress(addressDto, can, uid);
                }
            }
            EntHistoryDto entHistoryDto = new EntHistoryDto();
            entHistoryDto.setCan(can);
            entHistoryDto.setUid(uid);
            // The history row names the same UID for the client, business and address parts, even
            // when the business row or addresses were skipped above.
            entHistoryDto.setEntClientUid(uid);
            entHistoryDto.setBusClientUid(uid);
            entHistoryDto.setEntClientAddrUid(uid);
            entHistoryDto.setHistoryTs(now);
            entHistoryDto.setLastUpdTs(now);
            entHistoryDto.setLastUpdUserId(irpContext.UserId);
            _entClientDao.saveAccountHist(entHistoryDto);
            // Comments go to the comment service only when there is at least one.
            if (commentList != null && commentList.Count > 0)
            {
                _commentCommandService.insertupdateCommentDto("ENT", irpContext, commentList, can, "ACCOUNTNO", "CLIENT", TransLog.BLANK);
            }
            // The documents are passed on unchecked because insertUpdateDocuments returns on null.
            // A vehId of 0 links them to the account.
            insertUpdateDocuments(allDocumetVos, can, 0, irpContext);
            return can;
        }
    }
}
