/*
 * Manages user accounts: creating a user with its security row, role rows, event log entry,
 * default widgets and an optional credential email; updating a user by comparing requested roles
 * with stored ones; resetting passwords with a reuse check; and storing registration codes and SSO
 * identifiers. The write paths of the two insertUserDetails overloads and of updateUserDetails
 * each run inside a TransactionScope, so their DAO writes commit together only when Complete is
 * reached. createUpdateUser is the single route to authenticator.createUserInAD and is shared by
 * user creation and resetPWMvUserSecurityDto. ResetPassword drives the reset flow: it checks
 * history, updates the user row, then delegates the security write to resetPWMvUserSecurityDto.
 * Errors reach callers either through AppErrors collections or as wrapped exceptions, depending on
 * the method.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Transactions;
using GenDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Service.ICommand;
using GenServiceLayer.Standard.Util;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Interface;
using Utility.Standard.Resources;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;
using static Utility.Standard.Util.Constants;


namespace GenServiceLayer.Standard.Service.Impl.CommandService
{

    /// <summary>
    /// Holds only collaborators injected once in the constructor and never reassigned, so an
    /// instance keeps no per-call state and its methods can be called in any order. Each write
    /// method takes its audit values (user, workstation, office) from the SessionContext passed to
    /// it.
    /// </summary>
    public class MvUserCommandService : IMvUserCommandService
    {
        /// <summary>
        /// Static, so every instance writes through the same logger, keyed by this type.
        /// </summary>
        private static readonly AppLogger logger = new AppLogger(typeof(MvUserCommandService));
        private readonly MvUserDao _MvUserDao;
        private readonly MvUserSecurityDao _MvUserSecurityDao;
        private readonly MvUserRoleDao _MvUserRoleDao;
        private readonly CorrespondenceCommandService _CorrespondenceCommandService;
        private readonly MvRoleDao _MvRoleDao;
        private readonly MvUserWidgetDao _MvUserWidgetDao;
        private readonly CommentCommandService _CommentCommandService;
        private readonly IMcsEventLogCommandService _McsEventLogCommandService;
        private readonly ActivityLog _ActivityLog;
        /// <summary>
        /// The null initialisers are always replaced in the constructor; they stay null only if
        /// null is injected.
        /// </summary>
        private readonly IUtilSettings utilSettings = null;
        private readonly IAppUtil appUtil = null;
        private readonly Authenticator authenticator = null;

        /// <summary>
        /// Only stores the dependencies and checks none of them for null. A null collaborator
        /// therefore surfaces only when a method that uses it runs.
        /// </summary>
        public MvUserCommandService
            (
             MvUserDao mvUserDao
            ,MvUserSecurityDao mvUserSecurityDao
            ,MvUserRoleDao mvUserRoleDao
            ,CorrespondenceCommandService correspondenceCommandService
            ,MvRoleDao mvRoleDao
            ,MvUserWidgetDao mvUserWidgetDao
            ,CommentCommandService commentCommandService
            ,IMcsEventLogCommandService mcsEventLogCommandService
            ,ActivityLog activityLog
            ,IUtilSettings utilSettings,
            IAppUtil appUtil,
            Authenticator authenticator
            )
        {
            this._ActivityLog = activityLog;
            this.utilSettings = utilSettings;
            this.appUtil = appUtil;
            this.authenticator = authenticator;

            this._MvUserDao = mvUserDao;
            this._MvUserSecurityDao = mvUserSecurityDao;
            _MvUserRoleDao = mvUserRoleDao;
            _CorrespondenceCommandService = correspondenceCommandService;
            _MvRoleDao = mvRoleDao;
            _MvUserWidgetDao = mvUserWidgetDao;
            _CommentCommandService = commentCommandService;
            _McsEventLogCommandService = mcsEventLogCommandService;
        }

             /// <summary>
        /// This method inserts User Account        
        /// <param name="context">This contains session details</param>
        /// <param name="mvUserDto">This holds User object.</param>
        /// <param name="mvUserRoleDtoList">This holds User role objects.</param>
        /// <param name="mvUserSecurityDto">This holds User security object.</param>
        /// <param name="appErrors">This holds application error details.</param>
        /// </summary>
        public void insertUserDetails(SessionContext context,
                                      MvUserDto mvUserDto,
                                      List<MvUserRoleDto> mvUserRoleDtoList,
                                      MvUserSecurityDto mvUserSecurityDto,
                                      out bool isUserCreated, AppErrors appErrors)
        {    

            // The result is reported through the out flag and appErrors, not through exceptions.
            // Any exception inside the try is logged, turned into the ENTUSER49 message carrying
            // ex.Message, and forces isUserCreated to false.
            logger.debug("Entering MvUserServiceImpl.insertUserDetails()");
            try
            {
                var transactionOptions = new TransactionOptions();
                transactionOptions.IsolationLevel = IsolationLevel.ReadCommitted;
                // TimeSpan(hours, minutes, seconds) is used here, so the setting is read as
                // minutes: a TransactionTimeout of 5 gives a five-minute limit.
                transactionOptions.Timeout = new TimeSpan(0, utilSettings.TransactionTimeout, 0);

                // Required joins an ambient transaction if one exists and otherwise starts a new
                // one. If control leaves the using block before Complete, disposing the scope
                // rolls back every enlisted write made inside it.
                using (TransactionScope transactionScope = new TransactionScope(TransactionScopeOption.Required, transactionOptions))
                {
                    McsEventLogDto mcsEventLogDto = new McsEventLogDto();
                    // An out parameter must be assigned before use, so the flag starts false and
                    // is set true only on the paths below.
                    isUserCreated = false;
                    #region Create User in AD/DB
                    // Only when the user type maps to "A" is the authenticator consulted. For
                    // every other mapping the user counts as created straight away, and only the
                    // database rows are written.
                    if (appUtil.getAuthenticationbyUserType(mvUserDto.UserType) == "A")
                    {
                        // An account the authenticator already knows is accepted as created; its
                        // password is not changed on this path.
                        if (authenticator.UserExists(mvUserDto.UserId))
                        {
                            isUserCreated = true;
                        }
                        else
                        {
                            // extractErrors returning null means createUpdateUser collected no
                            // errors. Otherwise its errors are copied to the caller, isUserCreated
                            // stays false, and every database write below is skipped.
                            AppErrors errors = createUpdateUser(mvUserDto, mvUserSecurityDto.UserPassword, context);
                            if (appUtil.extractErrors(errors) == null)
                                isUserCreated = true;
                            else
                                appErrors.addAppErrors(errors);
                        }
                    }
                    else
                    {
                        isUserCreated = true;

                    }
                    #endregion Create in AD/DB
                    // When false, nothing is written, but Complete is still called below, so the
                    // transaction commits with no changes.
                    if(isUserCreated)
                    { 
                    // Create and last-update stamps both come from the current session, so a new
                    // row starts with identical creator and updater.
                    mvUserDto.CreateTs = System.DateTime.Now;
                    mvUserDto.CreateUserid = context.getUserId();
                    mvUserDto.LastUpdTs = DateTime.Now;
                    mvUserDto.LastUpdUserid = context.getUserId();
                    mvUserDto.WorkstationId = context.WorkstationId;
                    // The user row is written first, then the security row and the role rows, all
                    // for the same user.
                    _MvUserDao.insertMvUserDto(mvUserDto);

                    mvUserSecurityDto.CreateTs = System.DateTime.Now;
                    mvUserSecurityDto.CreateUserid = context.getUserId();
                    mvUserSecurityDto.LastUpdUserid = context.getUserId();
                    mvUserSecurityDto.WorkstationId = context.WorkstationId;
                    mvUserSecurityDto.OfficeId = context.getOfficeId();
                    // The security DAO also receives the user type, taken from the user DTO rather
                    // than the security DTO.
                    _MvUserSecurityDao.insertMvUserSecurityDto(mvUserSecurityDto, mvUserDto.UserType);

                    // An empty role list writes no role rows. A null list throws here, which the
                    // catch turns into ENTUSER49 and a rollback.
                    foreach (MvUserRoleDto mvUserRoleDto in mvUserRoleDtoList)
                    {
                        mvUserRoleDto.CreateTs = System.DateTime.Now;
                        mvUserRoleDto.CreateUserid = context.getUserId();
                        mvUserRoleDto.LastUpdTs = DateTime.Now;
                        mvUserRoleDto.LastUpdUserid = context.getUserId();
                        mvUserRoleDto.WorkstationId = context.WorkstationId;
                        mvUserRoleDto.OfficeId = context.getOfficeId();
                        _MvUserRoleDao.insertMvUserRoleDto(mvUserRoleDto);
                    }

                    // MCS_EVENT_LOG                
                    mcsEventLogDto.AccountNbr = mvUserDto.AccountNo;
                    // The event row is built here but written only after its message text is
                    // chosen below.
                    mcsEventLogDto.EventTs = System.DateTime.Now;
                    mcsEventLogDto.EventType = Constants.EventLog.ACTIVE_DIRECTORY_USER_CREATE;
                        mcsEventLogDto.ApplicationType = "ENT";
                    mcsEventLogDto.WorkStationId = context.WorkstationId;

                    isUserCreated = true;
                    // UserExistsF is compared case-insensitively, so "y" or "Y" selects the
                    // already-exists text. Any other value, including null, records a successful
                    // creation.
                    if (StringUtil.equalsIgnoreCase(mvUserDto.UserExistsF, "Y"))
                    {
                        mcsEventLogDto.Eventdata = "User already exists.";
                        logger.info(string.Format("User : {0} already exists.", mvUserDto.UserId));
                    }
                    else
                    {
                        mcsEventLogDto.Eventdata = "User created successfully.";
                        logger.info(string.Format("User : {0} created successfully.", mvUserDto.UserId));
                    }
                    // The event log entry goes through its own command service but inside this
                    // same scope, so it commits or rolls back with the user rows.
                    _McsEventLogCommandService.insertMcsEventLogDto(mcsEventLogDto, context);

                    foreach (MvUserRoleDto mvUserRoleDto in mvUserRoleDtoList)
                    {
                        MvRoleDto mvRoleDto = _MvRoleDao.getMvRoleDto(mvUserRoleDto.RoleId);
                    }

                   
                        // Only type W users receive default widgets: every widget whose VwLoc is
                        // "C" (any case) gets one visible row for the new user. For example, three
                        // widgets with VwLoc C, C and R yield two inserts.
                        if (StringUtil.equalsIgnoreCase(mvUserDto.UserType, "W"))
                        {
                            List<CdWidgetDto> widgetList = _MvUserWidgetDao.getCdWidgetDto();
                            List<CdWidgetDto> centerWidgetList = widgetList.Where(b =>
                                StringUtil.equalsIgnoreCase(b.VwLoc, "C")).ToList();
                            foreach (var widget in centerWidgetList)
                            {
                                MvUserWidgetDto wd = new MvUserWidgetDto();
                                wd.UserId = mvUserDto.UserId;
                                wd.WidgetType = widget.WidgetType;
                                wd.WorkstationId = context.WorkstationId;
                                wd.CreateTs = System.DateTime.Now;
                                wd.CreateUserid = context.UserId;
                                wd.LastUpdTs = System.DateTime.Now;
                                wd.LastUpdUserid = context.UserId;
                                wd.OfficeId = context.OfficeId;
                                wd.Visf = "Y";
                                wd.OfficeId = context.OfficeId;
                                _MvUserWidgetDao.insertUserWidgetDto(wd);

                            }
                        }

                        string email = mvUserDto.UserEmail;
                        bool isCredntialSend = false;
                        if (mvUserDto.UserType == "W" && utilSettings.AuthenticationForExternalUser == "T")
                        {
                            isCredntialSend = true;
                        }
                        if (mvUserDto.UserType == "I" && utilSettings.AuthenticationForInternalUser == "T")
                        {
                            isCredntialSend = true;
                        }
                        string URL = (mvUserDto.UserType == "I") ? utilSettings.AppUrlPathForEmailNotification : utilSettings.EntExternalApplicationUrl;
                        // All five conditions must hold. IrpFunction is compared with == and is
                        // case-sensitive, so only exactly "CREATE_USER" sends mail.
                        if (StringUtil.isNotBlank(email) && isUserCreated && utilSettings.IsCredntialSendThroughEmail == "Y" &&
                            isCredntialSend && context.IrpFunction == "CREATE_USER")
                        {
                        

                            //             if SW-SSO is integrated then user ID and URL of PRIO Application is needed to be 
                            //                 sent to the user ,in all other scenatio password is also sent by email.
                            if (!Constants.UtilSettings.IdentityServerEnabled)
                            {
                                //Email for User with Password.

                                EmailVo mvUserEmailCriteria = new EmailVo();
                                // When IdentityServerEnabled is false, the email carries the user
                                // id, the plain password from the security DTO, and the chosen
                                // URL, using the Customer template.
                                mvUserEmailCriteria.Subject = "CREDENTIAL INFORMATION - USER ID AND PASSWORD";
                                mvUserEmailCriteria.UserId = mvUserDto.UserId;
                                mvUserEmailCriteria.Password = mvUserSecurityDto.UserPassword;
                                mvUserEmailCriteria.MtUrl = URL;
                                mvUserEmailCriteria.FeedbackComment = "";
                                mvUserEmailCriteria.Instructions = 1;
                                string mailText = EmailTemplateTxt.Customer;
                                // Errors from sending are only added to appErrors and do not stop
                                // the commit, so the user rows are kept even when the mail reports
                                // errors.
                                appErrors.addAppErrors(_CorrespondenceCommandService.sendEmailForAllApp(context, "ENT", new List<string>() { "" }, mvUserEmailCriteria, email, mailText, "Email", null));
                            }
                            else
                            {
                                //Email for User for SW-SSO.

                                EmailVo mvUserEmailCriteria = new EmailVo();
                                // In this branch no password is sent. The User template is filled
                                // with the user id, the URL, and a logo embedded as a Base64
                                // image.
                                mvUserEmailCriteria.Subject = "PRIO User ID Created///Identifiant utilisateur PRIO créé";
                                mvUserEmailCriteria.UserId = mvUserDto.UserId;
                                mvUserEmailCriteria.MtUrl = URL;
                                mvUserEmailCriteria.FeedbackComment = "";
                                mvUserEmailCriteria.Instructions = 1;
                                // The image is read from disk on every call. If the file cannot be
                                // read, ReadAllBytes throws before Complete, so the whole creation
                                // rolls back and isUserCreated becomes false.
                                mvUserEmailCriteria.Logo = Convert.ToBase64String(File.ReadAllBytes(Constants.AppUtil.getPhysicalPath(@"~/wwwroot/Content/themes/DefaultTheme/images/Demo_Login.png")));
                                string mailText = EmailTemplateTxt.User;
                                appErrors.addAppErrors(_CorrespondenceCommandService.sendEmailForAllApp(context, "ENT", new List<string>() { "" }, mvUserEmailCriteria, email, mailText, "Email", null));
                            }

                        }
                    }
                    //THIS IS USE FOR COMMIT BOTH TABLE TRANSACTION
                    transactionScope.Complete();
                  
                }
            }
            catch (System.Exception ex)
            {
                // Complete was not reached, so disposing the scope has already rolled back this
                // call's enlisted writes. The caller sees the failure only through appErrors and
                // the false flag.
                logger.fatal("Exception in MvUserServiceImpl.insertUserDetails():" + ex);
                appErrors.addAppError(utilSettings.ApplicationMessages("ENTUSER49", new string[] { ex.Message }));
                isUserCreated = false;
            }
            finally
            {
            }
            logger.debug("Exiting MvUserServiceImpl.insertUserDetails()");
        }
             

        /// <summary>
        /// Follows the same path as the overload above, with three differences: it stores the
        /// comments in commentList, it writes widget rows before the event log entry, and it sends
        /// no credential email.
        /// </summary>
        public void insertUserDetails(SessionContext context,
                                      MvUserDto mvUserDto,
                                      List<MvUserRoleDto> mvUserRoleDtoList,
                                      MvUserSecurityDto mvUserSecurityDto,
                                      out bool isUserCreated,
                                      List<CommentDtoVO> commentList,
                                      AppErrors appErrors)
        {

            logger.debug("Entering MvUserServiceImpl.insertUserDetails()");
            try
            {
                var transactionOptions = new TransactionOptions();
                transactionOptions.IsolationLevel = IsolationLevel.ReadCommitted;
                transactionOptions.Timeout = new TimeSpan(0, utilSettings.TransactionTimeout, 0);

                using (TransactionScope transactionScope = new TransactionScope(TransactionScopeOption.Required, transactionOptions))
                {
                    McsEventLogDto mcsEventLogDto = new McsEventLogDto();
                    isUserCreated = false;
                    #region Create User in AD/DB
                    // Same authenticator check as the first overload: an existing account counts
                    // as created, while a new one goes through createUpdateUser and succeeds only
                    // when no errors come back.
                    if (appUtil.getAuthenticationbyUserType(mvUserDto.UserType) == "A")
                    {
                        if (authenticator.UserExists(mvUserDto.UserId))
                        {
                            isUserCreated = true;
                        }
                        else
                        {
                            AppErrors errors = createUpdateUser(mvUserDto, mvUserSecurityDto.UserPassword, context);
                            if (appUtil.extractErrors(errors) == null)
                                isUserCreated = true;
                            else
                                appErrors.addAppErrors(errors);
                        }
                    }
                    else
                    {
                        isUserCreated = true;

                    }
                    #endregion Create in AD/DB
                    // Skipping this block still leads to Complete below, committing an empty
                    // transaction.
                    if (isUserCreated)
                    {
                        mvUserDto.CreateTs = System.DateTime.Now;
                        mvUserDto.CreateUserid = context.getUserId();
                        mvUserDto.LastUpdTs = DateTime.Now;
                        mvUserDto.LastUpdUserid = context.getUserId();
                        mvUserDto.WorkstationId = context.WorkstationId;
                        _MvUserDao.insertMvUserDto(mvUserDto);

                        mvUserSecurityDto.CreateTs = System.DateTime.Now;
                        mvUserSecurityDto.CreateUserid = context.getUserId();
                        mvUserSecurityDto.LastUpdUserid = context.getUserId();
                        mvUserSecurityDto.WorkstationId = context.WorkstationId;
                        mvUserSecurityDto.OfficeId = context.getOfficeId();
                        // The security row is keyed by the user type from the user DTO, as in the
                        // other overload.
                        _MvUserSecurityDao.insertMvUserSecurityDto(mvUserSecurityDto, mvUserDto.UserType);

                        foreach (MvUserRoleDto mvUserRoleDto in mvUserRoleDtoList)
                        {
                            mvUserRoleDto.CreateTs = System.DateTime.Now;
                            mvUserRoleDto.CreateUserid = context.getUserId();
                            mvUserRoleDto.LastUpdTs = DateTime.Now;
                            mvUserRoleDto.LastUpdUserid = context.getUserId();
                            mvUserRoleDto.WorkstationId = context.WorkstationId;
                            mvUserRoleDto.OfficeId = context.getOfficeId();
                            _MvUserRoleDao.insertMvUserRoleDto(mvUserRoleDto);
                        }
                        // MCS_EVENT_LOG                
                        mcsEventLogDto.AccountNbr = mvUserDto.AccountNo;
                        mcsEventLogDto.EventTs = System.DateTime.Now;
                        mcsEventLogDto.EventType = Constants.EventLog.ACTIVE_DIRECTORY_USER_CREATE;
                        mcsEventLogDto.ApplicationType = "ENT";
                        mcsEventLogDto.WorkStationId = context.WorkstationId;

                        // Comments are saved against the new user's id, labelled "USERID" and
                        // "USER", inside the same scope, so a failure here also undoes the user
                        // rows.
                        _CommentCommandService.insertupdateCommentDto("ENT", context, commentList, mvUserDto.UserId, "USERID", "USER", string.Empty);
                        foreach (MvUserRoleDto mvUserRoleDto in mvUserRoleDtoList)
                        {
                            MvRoleDto mvRoleDto = _MvRoleDao.getMvRoleDto(mvUserRoleDto.RoleId);
                        }

                        // Same widget rule as above: for type W, one visible row per widget whose
                        // VwLoc is "C".
                        if (StringUtil.equalsIgnoreCase(mvUserDto.UserType, "W"))
                        {
                            List<CdWidgetDto> widgetList = _MvUserWidgetDao.getCdWidgetDto();
                            List<CdWidgetDto> centerWidgetList = widgetList.Where(b =>
                                StringUtil.equalsIgnoreCase(b.VwLoc, "C")).ToList();
                            foreach (var widget in centerWidgetList)
                            {
                                MvUserWidgetDto wd = new MvUserWidgetDto();
                                wd.UserId = mvUserDto.UserId;
                                wd.WidgetType = widget.WidgetType;
                                wd.WorkstationId = context.WorkstationId;
                                wd.CreateTs = System.DateTime.Now;
                                wd.CreateUserid = context.UserId;
                                wd.LastUpdTs = System.DateTime.Now;
                                wd.LastUpdUserid = context.UserId;
                                wd.OfficeId = context.OfficeId;
                                wd.Visf = "Y";
                                wd.OfficeId = context.OfficeId;
                                _MvUserWidgetDao.insertUserWidgetDto(wd);

                            }
                        }
                        isUserCreated = true;
                        // The UserExistsF flag only chooses the log text and the info message; it
                        // does not change which rows are written.
                        if (StringUtil.equalsIgnoreCase(mvUserDto.UserExistsF, "Y"))
                        {
                            mcsEventLogDto.Eventdata = "User already exists.";
                            logger.info(string.Format("User : {0} already exists.", mvUserDto.UserId));
                        }
                        else
                        {
                            mcsEventLogDto.Eventdata = "User created successfully.";
                            logger.info(string.Format("User : {0} created successfully.", mvUserDto.UserId));
                        }
                        // The event log entry is the last write before the scope completes.
                        _McsEventLogCommandService.insertMcsEventLogDto(mcsEventLogDto, context);
                    }
                    //THIS IS USE FOR COMMIT BOTH TABLE TRANSACTION
                    transactionScope.Complete();

                }
            }
            catch (System.Exception ex)
            {
                logger.fatal("Exception in MvUserServiceImpl.insertUserDetails():" + ex);
                appErrors.addAppError(utilSettings.ApplicationMessages("ENTUSER49", new string[] { ex.Message }));
                isUserCreated = false;
            }
            finally
            {
            }
            logger.debug("Exiting MvUserServiceImpl.insertUserDetails()");
        }

        /// <summary>
        /// Wraps authenticator.createUserInAD and returns its errors in a fresh collection, so an
        /// empty result means success. Exceptions are not converted here; they propagate to the
        /// calling method's own catch.
        /// </summary>
        public AppErrors createUpdateUser(MvUserDto mvUserDto, string userPass, SessionContext context)
        {
            logger.debug("Entering MvUserServiceImpl.createUpdateUser(MvUserDto mvUserDto, string userPass)");
            AppErrors errors = new AppErrors();
          
            try
            {
                errors.addAppErrors(authenticator.createUserInAD(mvUserDto, userPass, context));
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
               

            logger.debug("Exiting MvUserServiceImpl.createUpdateUser(MvUserDto mvUserDto, string userPass)");
            // Returned even when empty; callers test the result with appUtil.extractErrors rather
            // than checking for null.
            return errors;
        }

        /// <summary>
        /// This method updates MvUserDto User
        /// <param name="mvUserDto">MvUserDto holds details.</param>
        /// </summary>
        public void updateUserDetails(MvUserDto mvUserDto, List<MvUserRoleDto> mvUserRoleDtoList, MvUserSecurityDto mvUserSecurityDto, List<CommentDtoVO> commentList, AppErrors appErrors, SessionContext context)
        {

            // Unlike insertUserDetails, failures here are thrown as a wrapped exception, not
            // collected into errors. The message keeps the inner exception's text.
            logger.debug("Entering MvUserServiceImpl.updateUserDetails()");
            try
            {
                // The timeout comes from Constants.IrpSettings instead of the injected
                // utilSettings, again in minutes.
                TransactionOptions transactionOptions = new TransactionOptions
                {
                    IsolationLevel = IsolationLevel.ReadCommitted,
                    Timeout = new TimeSpan(0, Constants.IrpSettings.TransactionTimeout, 0)
                };

                TransactionScope transactionScope = null;
                using (transactionScope = new TransactionScope(TransactionScopeOption.Required, transactionOptions))
                {

                    //insert mcs user role with old Effective date and delete the old mcs user roles
                    MvUserDto oldMvUserDto = _MvUserDao.getMvUserDto(mvUserDto.UserId);
                    // Creation stamps and the first-login indicator are copied from the stored
                    // row, so values the caller set for these fields are ignored. If the lookup
                    // yields null, this line throws and the catch wraps the exception.
                    mvUserDto.CreateTs = oldMvUserDto.CreateTs;
                    mvUserDto.CreateUserid = oldMvUserDto.CreateUserid;
                    mvUserDto.IsFirstLoginInd = oldMvUserDto.IsFirstLoginInd;
                    mvUserDto.LastUpdTs = DateTime.Now;
                    mvUserDto.LastUpdUserid = context.getUserId();
                    mvUserDto.WorkstationId = context.WorkstationId;
                    mvUserDto.OfficeId = context.OfficeId;
                    // The status timestamp moves only when the status changes: stored "A" and
                    // requested "I" stamps now, while the same value on both sides keeps the
                    // stored time.
                    mvUserDto.UserStatusTs = (oldMvUserDto.UserStatusInd != mvUserDto.UserStatusInd) ? System.DateTime.Now : oldMvUserDto.UserStatusTs;
                    _MvUserDao.updateMvUserDto(mvUserDto);
                    // Only the stored security row's workstation and office are refreshed. The
                    // passed security DTO contributes only its UserId, so no password or secret
                    // fields change here.
                    MvUserSecurityDto oldMvUserSecurityDto = _MvUserSecurityDao.getMvUserSecurityDtoByUserId(mvUserSecurityDto.UserId);
                    oldMvUserSecurityDto.WorkstationId = context.WorkstationId;
                    oldMvUserSecurityDto.OfficeId = context.OfficeId;
                    _MvUserSecurityDao.updateMvUserSecurityDto(oldMvUserSecurityDto);
                    //Get all existing user roles and filter the new roles ,old roles and delete roles
                    List<MvUserRoleDto> oldUserRoles = _MvUserRoleDao.getMvUserRoleDtoListByUserId(mvUserDto.UserId);
                    var newRoles = mvUserRoleDtoList.Where(a => !oldUserRoles.Any(b => b.RoleId == a.RoleId && b.LocId == a.LocId)).ToList();
                    var oldRoles = mvUserRoleDtoList.Where(a => oldUserRoles.Any(b => b.RoleId == a.RoleId && b.LocId == a.LocId)).ToList();
                    // deleteRoles holds stored rows, not request DTOs, so the delete below can use
                    // their stored effective dates.
                    var deleteRoles = oldUserRoles.Where(a => !oldRoles.Any(b => b.RoleId == a.RoleId && b.LocId == a.LocId)).ToList(); ;
                    var userRoleHist = new List<MvUserRoleHistDto>();
                    // History rows are built from the roles about to be removed, before the
                    // delete, so their data is captured first.
                    foreach (MvUserRoleDto mvUserRoleDto in deleteRoles)
                    {
                        var roles = new MvUserRoleHistDto(mvUserRoleDto);
                        userRoleHist.Add(roles);
                    }
                    //New user roles histiory insert in table
                    foreach (var roleHist in userRoleHist)
                    {
                        // Each history row takes a fresh id from the role uid sequence, one call
                        // per row.
                        roleHist.Uid = _MvUserRoleDao.getMvUserRoleUidSeq();
                        roleHist.LastUpdTs = DateTime.Now;
                        roleHist.LastUpdUserid = context.getUserId();
                        _MvUserRoleDao.insertMvUserRoleDtoHist(roleHist);
                    }

                    // Comments are saved inside the same transaction as the role changes.
                    _CommentCommandService.insertupdateCommentDto("ENT", context, commentList, mvUserDto.UserId, "USERID", "USER", string.Empty);
                    //Update the already inserted new user roles in MCS_USER_ROLE
                    foreach (MvUserRoleDto mvUserRoleDto in oldRoles)
                    {
                        mvUserRoleDto.LastUpdTs = DateTime.Now;
                        mvUserRoleDto.LastUpdUserid = context.getUserId();
                        mvUserRoleDto.WorkstationId = context.WorkstationId;
                        mvUserRoleDto.OfficeId = context.getOfficeId();
                        _MvUserRoleDao.updateMvUserRoleDto(mvUserRoleDto);
                    }
                    // Insert the New user roles in MCS_USER_ROLE with new effective date 
                    foreach (MvUserRoleDto mvUserRoleDto in newRoles)
                    {
                        mvUserRoleDto.LastUpdTs = DateTime.Now;
                        mvUserRoleDto.LastUpdUserid = context.getUserId();
                        mvUserRoleDto.WorkstationId = context.WorkstationId;
                        mvUserRoleDto.CreateTs = System.DateTime.Now;
                        mvUserRoleDto.CreateUserid = context.getUserId();
                        mvUserRoleDto.OfficeId = context.getOfficeId();
                        _MvUserRoleDao.insertMvUserRoleDto(mvUserRoleDto);

                    }
                    // Delete the user roles from MCS_USER_ROLE with old effective date 
                    foreach (MvUserRoleDto mvUserRoleDto in deleteRoles)
                    {
                        // The delete is keyed by the stored effective date, location, role and
                        // user, and runs after the history rows are inserted.
                        _MvUserRoleDao.deleteMvUserRoleDto(mvUserRoleDto.CdEffDt, mvUserRoleDto.LocId, mvUserRoleDto.RoleId, mvUserRoleDto.UserId);
                    }
                    // Reached only if every step succeeded; otherwise disposal rolls back role,
                    // history, comment and user changes together.
                    transactionScope.Complete();

                }
            }
            catch (System.Exception ex)
            {
                logger.fatal("Exception in MvUserServiceImpl.updateUserDetails():" + ex);
                throw new System.Exception("Exception in MvUserServiceImpl.updateUserDetails():" + ex.Message, ex);
            }
            finally
            {
            }
            logger.debug("Exiting MvUserServiceImpl.updateUserDetails()");
        }

        /// <summary>
        /// This method updates MvUserDto User
        /// <param name="mvUserDto">This holds MvUserDto User object.</param> 
        /// </summary>
        public void updateMvUserDto(MvUserDto mvUserDto)
        {
            // Writes the DTO exactly as given, with no audit stamps filled in here, so the caller
            // must set them. Failures are rethrown wrapped, with this method's name in the
            // message.
            logger.debug("Entering MvUserServiceImpl.updateMvUserDto()");

            try
            {
                _MvUserDao.updateMvUserDto(mvUserDto);
            }
            catch (System.Exception ex)
            {
                logger.fatal("Exception in MvUserServiceImpl.updateMvUserDto():" + ex);
                throw new System.Exception("Exception in MvUserServiceImpl.updateMvUserDto():" + ex.Message, ex);
            }
            logger.debug("Exiting MvUserServiceImpl.updateMvUserDto()");
        }


        /// <summary>
        /// This method resets the password
        /// <param name="resetPasswordDto">ResetPasswordDto holds details.</param>
        /// </summary>
        public bool ResetPassword(AppErrors errors, ResetPasswordDto resetPasswordDto, SessionContext context, string remoteAddr)
        {
            // Returns true only when the call just saved secret question answers through the
            // SECRET_QUE_ANS branch. Every other outcome returns false and reports its result
            // through errors.
            bool reEntSecAns = false;
            // Compared case-sensitively. A null IrpFunction throws here, and this method has no
            // catch.
            if (context.IrpFunction.Equals("SECRET_QUE_ANS"))
            {
                // Saves the answers for the signed-in user (context.UserId), not for
                // resetPasswordDto.UserId.
                setSecretQueAns(context, resetPasswordDto, remoteAddr);
                reEntSecAns = true;
            }
            else
            {
                // An unknown user id yields the ENTUSER31 message and no changes.
                MvUserDto mvUserDto = _MvUserDao.getMvUserDto(resetPasswordDto.UserId);
                if (mvUserDto != null)
                {
                    List<MvUserSecurityDto> mvUserSecurityDtoList = _MvUserSecurityDao.getMvUserSecurityDtos(resetPasswordDto.UserId);
                    MvUserSecurityDto currentPassDto = _MvUserSecurityDao.getMvUserSecurityDtoByUserId(resetPasswordDto.UserId);
                    // counter ends at the index of the last stored password equal to the new one,
                    // and passCount counts the matches. Passwords are compared with case-sensitive
                    // Equals.
                    int listCount = mvUserSecurityDtoList.Count;
                    int passCount = 0;
                    bool isReuse = true;
                    int counter = 0;
                    for (int i = 0; i < listCount; i++)
                    {
                        MvUserSecurityDto pastSecurityDto = mvUserSecurityDtoList[i];
                        string userPassword = pastSecurityDto.UserPassword;
                        if (userPassword.Equals(resetPasswordDto.Password))
                        {
                            counter = i;
                            passCount++;
                        }
                    }
                    // Reuse is refused when the last match sits fewer than PASSWORD_REUSABILITY
                    // entries from the end of the list. With 5 entries, a match at index 3 and a
                    // limit of 3, 5 - 3 = 2 is below 3, so isReuse becomes false; a match at index
                    // 1 gives 4 and is allowed. If the new password equals the current one, this
                    // check does not block; the equality test below reports it instead.
                    if ((mvUserSecurityDtoList.Count - counter) < utilSettings.PASSWORD_REUSABILITY && passCount > 0 && !currentPassDto.UserPassword.Equals(resetPasswordDto.Password))
                    {
                        isReuse = false;
                    }
                    // Only when the user type maps to "T" is the reset carried out; any other
                    // mapping gives ENTCLT58.
                    if (appUtil.getAuthenticationbyUserType(mvUserDto.UserType) == "T")
                    {
             
                        MvUserSecurityDto mvUserSecurityDto = _MvUserSecurityDao.getMvUserSecurityDtoByUserId(resetPasswordDto.UserId);
                        if (mvUserSecurityDto != null)
                        {
                            // The secret question and answer are replaced only when both are
                            // non-blank after trimming, and they are stored trimmed.
                            if (StringUtil.trimToEmpty(resetPasswordDto.SecretQuestion) != "" && StringUtil.trimToEmpty(resetPasswordDto.SecretAnwer) != "")
                            {
                                mvUserSecurityDto.UserSecretQuestion = StringUtil.trim(resetPasswordDto.SecretQuestion);
                                mvUserSecurityDto.UserSecretAnswer = StringUtil.trim(resetPasswordDto.SecretAnwer);
                            }
                            double expiryDay = 0;
                            mvUserSecurityDto.LastUpdTs = DateTime.Now;
                            mvUserSecurityDto.PasswordEffTs = DateTime.Now;
                            // set intial password life equals to user password expiry interval
                            if (StringUtil.equalsIgnoreCase(mvUserDto.UserType, "I"))
                                expiryDay = System.Convert.ToDouble(utilSettings.INTERNAL_USER_INTERVAL);
                            else
                                expiryDay = System.Convert.ToDouble(utilSettings.EXTERNAL_USER_INTERVAL);
                            // Expiry is the configured interval minus one day. For example, an
                            // interval of 90 sets PasswordExpDt to today plus 89 days, while an
                            // interval of 0 gives -1, which stores DateTime.MinValue.
                            expiryDay--;

                            // With IdentityServerEnabled, the interval is ignored and the expiry
                            // date is parsed from the configured PasswordExpDt setting.
                            if (Constants.UtilSettings.IdentityServerEnabled)
                            {
                            DateTime dt = StringUtil.ConvertToDateTime(Constants.UtilSettings.PasswordExpDt);
                            mvUserSecurityDto.PasswordExpDt =dt;
                            }
                            else
                              mvUserSecurityDto.PasswordExpDt = expiryDay < 0 ? DateTime.MinValue : DateTime.Today.AddDays(expiryDay);
                          
                            // A blank or null stored password is normalised to an empty string, so
                            // the Equals call below cannot hit null.
                            mvUserSecurityDto.UserPassword = StringUtil.isNotBlank(mvUserSecurityDto.UserPassword) ? mvUserSecurityDto.UserPassword : "";
                            // The reset proceeds only when the new password differs from the
                            // stored one and the history check allowed it.
                            if (!mvUserSecurityDto.UserPassword.Equals(resetPasswordDto.Password) & isReuse)
                            {
                                mvUserSecurityDto.LastUpdTs = DateTime.Now;
                                mvUserSecurityDto.UserPassword = resetPasswordDto.Password;
                                mvUserSecurityDto.UserId = resetPasswordDto.UserId;
                                // Only for "RESET_PASSWORD": the first-login indicator becomes "N"
                                // when users reset their own password and "Y" when someone else
                                // does. The email is replaced only when a non-blank one is
                                // supplied.
                                if (context.getIrpFunction().Equals("RESET_PASSWORD"))
                                {
                                    if (StringUtil.equalsIgnoreCase(context.UserId, mvUserDto.UserId))
                                    {
                                        mvUserDto.IsFirstLoginInd = "N";
                                    }
                                    else
                                    {
                                        mvUserDto.IsFirstLoginInd = "Y";
                                    }

                                    mvUserDto.UserEmail = StringUtil.isNotBlank(resetPasswordDto.EmailId) ? resetPasswordDto.EmailId : mvUserDto.UserEmail;
                                    _MvUserDao.updateMvUserDto(mvUserDto);
                                }
                                AppErrors resetPWerrors = new AppErrors();
                                // The security write goes through resetPWMvUserSecurityDto, which
                                // inserts a new security row rather than updating the current one.
                                // Its errors are kept apart so the outcome message can be chosen
                                // from them.
                                resetPWerrors.addAppErrors(resetPWMvUserSecurityDto(mvUserSecurityDto, mvUserDto.UserType, context));
                               
                                // "RESETPASSWORD" is matched after trimming and ignoring case. It
                                // is a different value from "RESET_PASSWORD" above, and success
                                // here offers the login link.
                                if (StringUtil.equalsIgnoreCase(context.getIrpFunction().Trim(), "RESETPASSWORD"))
                                {
                                    if (appUtil.extractErrors(resetPWerrors) == null)
                                    {
                                        errors.addAppError(new AppError(string.Format(utilSettings.ErrorMessages("ENTCLT59"), context.UserId), false));
                                        resetPasswordDto.isDisplayLoginLink = true;
                                    }
                                    else
                                    {
                                        errors.addAppError(utilSettings.ApplicationMessages("ENTCLT168", new string[] { AppResources.hdrResetPassword }).getMessage());
                                    }
                                }
                                else
                                {
                                    if (appUtil.extractErrors(resetPWerrors) == null)
                                    {
                                        string auth_userid = context.getUserId(); //person currently running reset password
                                        // For non-internal sessions whose DTO asks for the secret
                                        // question display, the answers are saved too, and the
                                        // return flag stays false.
                                        if (!context.IsInternal && resetPasswordDto.isDisplaySecQueAns)
                                        {
                                            setSecretQueAns(context, resetPasswordDto, remoteAddr);
                                            reEntSecAns = false;
                                        }

                                        // Resetting your own password offers the login link.
                                        // Resetting someone else's clears the target's id, email
                                        // and name from the DTO after the message is built.
                                        if (StringUtil.equalsIgnoreCase(auth_userid, resetPasswordDto.UserId))
                                        {
                                            errors.addAppError(new AppError(string.Format(utilSettings.ErrorMessages("ENTCLT59"), resetPasswordDto.UserId), false));
                                            resetPasswordDto.isDisplayLoginLink = true;
                                        }
                                        else
                                        {
                                            errors.addAppError(new AppError(string.Format(utilSettings.ErrorMessages("ENTCLT59"), resetPasswordDto.UserId), false));
                                            resetPasswordDto.UserId = "";
                                            resetPasswordDto.EmailId = string.Empty;
                                            resetPasswordDto.UserName = string.Empty;
                                        }
                                    }
                                    else
                                    {
                                        errors.addAppError(utilSettings.ApplicationMessages("ENTCLT168", new string[] { AppResources.lblchangePw }).getMessage());
                                    }
                                }
                                errors.addAppErrors(resetPWerrors);
                                // The credential email goes only to a user whose password was
                                // reset by someone else, and only when no errors have been
                                // collected so far.
                                if (appUtil.extractErrors(errors) == null && !StringUtil.equalsIgnoreCase(context.UserId, mvUserDto.UserId))
                                {
                                    string email = mvUserDto.UserEmail;
                                    bool isCredntialSend = false;
                                    if ((mvUserDto.UserType == "I") ? utilSettings.AuthenticationForInternalUser == "T" : utilSettings.AuthenticationForExternalUser == "T")
                                    {
                                        isCredntialSend = true;
                                    }
                                    string URL=(mvUserDto.UserType == "I")? utilSettings.AppUrlPathForEmailNotification: utilSettings.EntExternalApplicationUrl;
                                    if (StringUtil.isNotBlank(email) && utilSettings.IsCredntialSendThroughEmail == "Y" && isCredntialSend)
                                    {
                                        //Email for both internal and external retail customers.
                                        EmailVo mailCriteria = new EmailVo();
                                        mailCriteria.Subject = "CREDENTIAL INFORMATION - USER ID AND PASSWORD";
                                        mailCriteria.UserId = mvUserDto.UserId;
                                        // mvUserSecurityDto already holds the new password,
                                        // assigned before the security write.
                                        mailCriteria.Password = mvUserSecurityDto.UserPassword;
                                        mailCriteria.MtUrl = URL;
                                        mailCriteria.FeedbackComment = "";
                                        mailCriteria.Instructions = 1;
                                        string mailText = EmailTemplateTxt.Customer;
                                        resetPWerrors.addAppErrors(_CorrespondenceCommandService.sendEmailForAllApp(context, "ENT", new List<string>() { "" }, mailCriteria, email, mailText, "Email", null));
                                        errors.addAppErrors(resetPWerrors);
                                    }
                                }
                            }
                            else if (!isReuse)

                            {
                                // Reached when the new password differs from the current one but
                                // the history check refused it. The message is read through
                                // Constants.UtilSettings, not the injected settings.
                                errors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT286").getMessage());
                            }
                            else
                            {
                                errors.addAppError(utilSettings.ApplicationMessages("ENTCLT29").getMessage()); // new password matches current password  
                            }
                        }
                        else
                        {
                            // No security row exists for the user, so nothing is changed.
                            errors.addAppError(utilSettings.ApplicationMessages("ENTCLT104").getMessage());
                        }
                    }
                    else
                    {
                        errors.addAppError(utilSettings.ApplicationMessages("ENTCLT58").getMessage());
                    }
                }
                else
                {
                    errors.addAppError(utilSettings.ApplicationMessages("ENTUSER31").getMessage());
                }
            }
            // The flag is true only on the SECRET_QUE_ANS path; on the reset path it is false.
            return reEntSecAns;
        } 

        /// <summary>
        /// set secretQueAns
        /// </summary>
        /// <param name="resetPasswordDto">ResetPasswordDto holds details.</param>
        ///  <param name="context">context holds details.</param>
        ///  <param name="remoteAddr">remoteAddr holds details.</param>
        private void setSecretQueAns(SessionContext context, ResetPasswordDto resetPasswordDto, string remoteAddr)
        {
            // The row is looked up by the session's user, whatever user id the DTO holds. A null
            // result throws on the next line. Unlike ResetPassword, the values are stored without
            // trimming.
            MvUserSecurityDto mvUserSecurityDto = _MvUserSecurityDao.getMvUserSecurityDtoByUserId(context.UserId);
            mvUserSecurityDto.UserSecretQuestion = resetPasswordDto.SecretQuestion;
            mvUserSecurityDto.UserSecretAnswer = resetPasswordDto.SecretAnwer;
            mvUserSecurityDto.LastUpdTs = DateTime.Now;
            mvUserSecurityDto.LastUpdUserid = context.UserId;
            mvUserSecurityDto.WorkstationId = context.WorkstationId;
            mvUserSecurityDto.OfficeId = context.getOfficeId();
            _MvUserSecurityDao.updateMvUserSecurityDto(mvUserSecurityDto);
            // Records an activity entry for the session user and remote address after the answers
            // are saved; the numeric and empty arguments are passed exactly as shown.
            _ActivityLog.addActivityToLog(Convert.ToChar("E"), context.getUserId(), remoteAddr, "Sign On", 0, 0, 0, 0, 0, "", 0, context.IsInternal, context);
        }

        /// <summary>
        /// This method update MvUserSecurityDto 
        /// <param name="mvUserSecurityDto">mvUserSecurityDto holds details.</param>
        ///   <param name="UserType">UserType holds details.</param>
        ///  <param name="sessionContext">context holds details.</param>
        /// </summary>
        public AppErrors resetPWMvUserSecurityDto(MvUserSecurityDto mvUserSecurityDto, string UserType, SessionContext sessionContext)
        {
            // For type "A" the new password is first pushed to the authenticator via
            // createUpdateUser. The database insert happens only if that produced no errors.
            // Exceptions become an ENTUSER51 error in the returned collection and are never thrown
            // to the caller.
            logger.debug("Entering MvUserSecurityServiceImpl.resetPWMvUserSecurityDto()");

            AppErrors appErrors = new AppErrors();
            try
            {
                if (appUtil.getAuthenticationbyUserType(UserType) == "A")
                {
                    // The user row is reloaded by the security DTO's UserId, because
                    // createUpdateUser needs the full user DTO.
                    MvUserDto mvUserDto = _MvUserDao.getMvUserDto(mvUserSecurityDto.UserId);
                    appErrors.addAppErrors(createUpdateUser(mvUserDto, mvUserSecurityDto.UserPassword, sessionContext));
                }
              
                if (appUtil.extractErrors(appErrors) == null)
                {
                    mvUserSecurityDto.PasswordEffTs = DateTime.Now;
                    // Creation stamps are copied from the current security row, so the inserted
                    // row keeps the original creator while LastUpdUserid records who made this
                    // change.
                    MvUserSecurityDto dtoOld = _MvUserSecurityDao.getMvUserSecurityDtoByUserId(mvUserSecurityDto.UserId);
                    mvUserSecurityDto.CreateTs = dtoOld.CreateTs;
                    mvUserSecurityDto.CreateUserid = dtoOld.CreateUserid;
                    mvUserSecurityDto.LastUpdUserid = sessionContext.UserId;
                    _MvUserSecurityDao.insertMvUserSecurityDto(mvUserSecurityDto, UserType);
                }
            }
            catch (System.Exception ex)
            {
                logger.fatal("Exception in MvUserSecurityServiceImpl.resetPWMvUserSecurityDto():" + ex);
                appErrors.addAppError(utilSettings.ApplicationMessages("ENTUSER51", new string[] { ex.Message }));
            }
            logger.debug("Exiting MvUserSecurityServiceImpl.resetPWMvUserSecurityDto()");
            return appErrors;
        }

        public void updateRegistrationCode(string user, string registrationCode, DateTime regExpDateTime)
        {
            // Delegates to the security DAO and adds only logging plus a wrapped rethrow on
            // failure.
            logger.debug("Entering MvUserCommandService.updateRegistrationCode()");
            try
            {
                _MvUserSecurityDao.updateRegistrationCode(user, registrationCode, regExpDateTime);
            }
            catch (System.Exception ex)
            {
                logger.fatal("Exception in MvUserCommandService.updateRegistrationCode():" + ex);
                throw new System.Exception("Exception in MvUserCommandService.updateRegistrationCode():" + ex.Message, ex);
            }
            logger.debug("Exiting MvUserCommandService.updateRegistrationCode()");

        }

        public void updateSsOid(string user, string ssooid, string ssotype)
        {
            // Passes the user, SSO identifier and SSO type to the security DAO unchanged; failures
            // are logged and rethrown wrapped.
            logger.debug("Entering MvUserCommandService.updateSsOid()");
            try
            {
                _MvUserSecurityDao.updateSsoOid(user, ssooid, ssotype);
            }
            catch (System.Exception ex)
            {
                logger.fatal("Exception in MvUserCommandService.updateSsOid():" + ex);
                throw new System.Exception("Exception in MvUserCommandService.updateSsOid():" + ex.Message, ex);
            }
            logger.debug("Exiting MvUserCommandService.updateSsOid()");
        }

        
    }
}
