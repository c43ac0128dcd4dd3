/*
 * Handles mobile-client requests for sign-in, registration, invoice payment, payment history,
 * alert settings, forgot-password and device error reports. Most public methods follow one shape:
 * build a UICMasterDto audit record and insert it before the work, then in a finally block fill it
 * with the serialized response or the exception message and update it. Methods that receive a
 * TOKEN_ID pass it to _mobileServiceUtil.ValidateToken before their work, and go ahead only when
 * the returned PassFailFlag is not 4. UserAuthJSONService creates those tokens through _MobileDao,
 * with an expiry a configured number of minutes ahead. Errors gathered in AppErrors are copied
 * onto the response DTO as a PassFailFlag plus the first error message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.Mobile;
using Utility.Standard.Dto.UIC;
using Utility.Standard.Dto.User;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;


namespace EntServiceLayer.Standard.Service.Impl.CommandService
{
    /// <summary>
    /// Implements IMobileCommandService. Data and queries go through the injected services and
    /// DAOs. The only state this class keeps across calls is the injected references and the
    /// logger, so each method's working data lives in its own locals.
    /// </summary>
    public class EntMobileCommandService : EntServiceLayer.Standard.Service.ICommand.IMobileCommandService
    {
        #region Initialize
        /// <summary>
        /// The constructor sets these references once and never reassigns them. Each public method
        /// combines several of them, for example query services to load user, role and location
        /// data and command services or DAOs to write changes.
        /// </summary>
        readonly EntServiceLayer.Standard.Service.IQuery.IEntClientQueryService _entClientQueryService;
        readonly EntServiceLayer.Standard.Service.IQuery.IPaymentQueryService _paymentQueryService;
        readonly EntServiceLayer.Standard.Service.ICommand.IPaymentCommandService _paymentCommandService;
        readonly EntServiceLayer.Standard.Service.ICommand.IMRegistrationCommandService _mRegistrationCommandService;
        readonly EntServiceLayer.Standard.Service.IQuery.IMAlertQueryService _mAlertQueryService;
        readonly EntServiceLayer.Standard.Service.ICommand.IMAlertCommandService _mAlertCommandService;
        readonly GenServiceLayer.Standard.Util.MobileServiceUtil _mobileServiceUtil;
        readonly GenDataLayer.Standard.Dao.UICMasterDao _UICMasterDao;
        readonly GenServiceLayer.Standard.Util.ActivityLog _ActivityLog;
        readonly GenDataLayer.Standard.Dao.MobileDao _MobileDao;
        readonly GenServiceLayer.Standard.Service.IQuery.IMvUserQueryService _MvUserQueryService;
        readonly GenServiceLayer.Standard.Service.IQuery.IMvUserRoleQueryService _MvUserRoleQueryService;
        readonly GenServiceLayer.Standard.Service.IQuery.IUserQueryService _userQueryService;
        readonly GenServiceLayer.Standard.Service.IQuery.ICdLocationQueryService _CdLocationQueryService;
        readonly GenServiceLayer.Standard.Service.IQuery.IMvRoleQueryService _MvRoleQueryService;
        readonly EntServiceLayer.Standard.Service.ICommand.IWebPaymentCommandService _webPaymentCommandService;
        readonly GenServiceLayer.Standard.Service.ICommand.IMvUserCommandService _MvUserCommandService;
        /// <summary>
        /// One logger per instance, tagged with this type. Every method writes its request,
        /// response and failure lines through it.
        /// </summary>
        private AppLogger logger = new AppLogger(typeof(EntMobileCommandService));

        /// <summary>
        /// Only stores the injected dependencies and does no validation. A null argument would show
        /// up later as an exception inside the method that uses that field.
        /// </summary>
        public EntMobileCommandService(EntServiceLayer.Standard.Service.IQuery.IEntClientQueryService iEntClientQueryService, EntServiceLayer.Standard.Service.IQuery.IPaymentQueryService paymentQueryService, EntServiceLayer.Standard.Service.ICommand.IPaymentCommandService paymentCommandService, EntServiceLayer.Standard.Service.ICommand.IMRegistrationCommandService mRegistrationCommandService, EntServiceLayer.Standard.Service.IQuery.IMAlertQueryService mAlertQueryService, EntServiceLayer.Standard.Service.ICommand.IMAlertCommandService mAlertCommandService, GenServiceLayer.Standard.Util.MobileServiceUtil mobileServiceUtil, GenDataLayer.Standard.Dao.UICMasterDao uICMasterDao, GenServiceLayer.Standard.Util.ActivityLog activityLog, GenDataLayer.Standard.Dao.MobileDao mobileDao, GenServiceLayer.Standard.Service.IQuery.IMvUserQueryService mvUserQueryService, GenServiceLayer.Standard.Service.IQuery.IMvUserRoleQueryService mvUserRoleQueryService, GenServiceLayer.Standard.Service.IQuery.IUserQueryService userQueryService, GenServiceLayer.Standard.Service.IQuery.ICdLocationQueryService cdLocationQueryService, GenServiceLayer.Standard.Service.IQuery.IMvRoleQueryService mvRoleQueryService, EntServiceLayer.Standard.Service.ICommand.IWebPaymentCommandService webPaymentCommandService, GenServiceLayer.Standard.Service.ICommand.IMvUserCommandService mvUserCommandService)
        {
            _MvRoleQueryService = mvRoleQueryService;
            _MvUserQueryService = mvUserQueryService;
            _entClientQueryService = iEntClientQueryService;
            _paymentQueryService = paymentQueryService;
            _paymentCommandService = paymentCommandService;
            _mRegistrationCommandService = mRegistrationCommandService;
            _mAlertQueryService = mAlertQueryService;
            _mAlertCommandService = mAlertCommandService;
            _mobileServiceUtil = mobileServiceUtil;
            _UICMasterDao = uICMasterDao;
            _ActivityLog = activityLog;
            _MobileDao = mobileDao;
            _MvUserRoleQueryService = mvUserRoleQueryService;
            _userQueryService = userQueryService;
            _CdLocationQueryService = cdLocationQueryService;
            _webPaymentCommandService = webPaymentCommandService;
            _MvUserCommandService = mvUserCommandService;
        }
        #endregion

        /// <summary>
        /// Signs a mobile user in and returns an MUserDto describing the result. Credentials are
        /// checked with _userQueryService.AuthenticateUser. On success the user's first role at a
        /// location whose OffType is not "D" fills the DTO, and a GUID token is stored. On failure
        /// the method only works out whether the account's begin date lies in the future. Audit
        /// rows are written before and after, and unexpected exceptions are logged, recorded in the
        /// audit row and rethrown.
        /// </summary>
        public MUserDto UserAuthJSONService(MAuthRequestDto mAuthRequestDto, SessionContext sessionContext)
        {
            logger.info("Mobile User authentication process is started.");
            logger.debug("Entering in EntMobileCommandService.UserAuthJSONService().");
            string userName = mAuthRequestDto.UserId;
            string password = mAuthRequestDto.Password;

            // Only the user name goes into this map, so the request text stored in the audit row
            // carries no password.
            Dictionary<string, object> data = new Dictionary<string, object>();
            data.Add("username", userName);
            logger.info("Request TimeStamp: " + System.DateTime.Now.ToString());
            logger.info("Requestes: username:" + userName);

            bool isAuthenticated = false;
            MUserDto authDto = new MUserDto();
            // These defaults stand unless a branch below changes them. An unknown or unauthorized
            // user therefore comes back marked activated and not expired.
            authDto.IsActivated = true;
            authDto.IsExpired = false;
            UICMasterDto uicMaster = new UICMasterDto();
            // Stays empty unless the outer catch fills it. The finally block reads it to pick the
            // "00" or "01" audit status.
            string exceptionMessage = string.Empty;
            try
            {
                #region UICMaster Initialization

                // Builds the audit row for this request. The same object is updated in the finally
                // block, so it is created before any step that can throw.
                uicMaster = new UICMasterDto
                {
                    InterfaceType = "MD",
                    Operation = "AUTH",
                    RequestXml = Constants.AppUtil.GiveStringOfParas(data),
                    LastUpdTs = StringUtil.ConvertToDateTime(DateTime.Now),
                    LastUpdUser = "MD",
                    WorkStation = sessionContext.WorkstationId,
                    OfficeId = Constants.UtilSettings.Mobile_Office_ID
                };

                // Inserts the audit row. AlterUICMaster swallows its own failures, so a failed
                // audit write never stops the sign-in.
                AlterUICMaster(uicMaster, true);

                #endregion

                AppErrors appErrors = new AppErrors();

                string userType = string.Empty;
                bool isPasswordChange = false;
                bool isLocked = false;
                // The trimmed name is used for every lookup and stored as the token's USER_ID. The
                // password is passed exactly as received.
                userName = userName.Trim();
                // Loaded before authentication because both branches below read mvUser. In the
                // authorized branch a null result skips all profile filling, leaving
                // IsAuthenticated false.
                MvUserDto mvUser = _MvUserQueryService.getMvUserDto(userName);
                // Runs the credential check. The ref flags isPasswordChange, isLocked and userType
                // are filled by the call and are not read afterward. Any problems it finds go into
                // appErrors, and their first code is later copied into ErrorCodes.
                bool isAuthorized = _userQueryService.AuthenticateUser(sessionContext, appErrors, userName.Trim(), password, ref isPasswordChange, ref isLocked, ref userType, false, string.Empty);
                if (isAuthorized)
                {
                    if (mvUser != null)
                    {
                        // With no role rows, the whole block is skipped. The DTO then keeps
                        // IsAuthenticated at its default and gets no ErrorCodes or token.
                        List<MvUserRoleDto> mvUserRoles = _MvUserRoleQueryService.getMvUserRoleDtoListByUserId(userName);
                        if (mvUserRoles.Count > 0)
                        {
                            // Every entry in mvUserRoles belongs to the same user, so using the
                            // first row's UserId loads all of that user's locations.
                            List<CdLocationDto> cdLocations = _CdLocationQueryService.getCdLocationGivenUserId(mvUserRoles[0].UserId);
                            // Keeps only roles whose LocId matches a loaded location with OffType
                            // other than "D". For example, roles at locations A (OffType "D") and
                            // B (OffType "R") leave only the B role. A role whose location is
                            // missing from cdLocations is dropped as well.
                            List<MvUserRoleDto> mvUserRoleDtos = (from mvUserRole in mvUserRoles
                                                                  join cdLocation in cdLocations on mvUserRole.LocId equals cdLocation.LocId
                                                                  where cdLocation.OffType != "D"
                                                                  select (mvUserRole)
                                                                 ).ToList<MvUserRoleDto>();

                            CdLocationDto cdloc = null;

                            if (mvUserRoleDtos.Count > 0)
                            {
                                cdloc = cdLocations.FirstOrDefault(a => a.LocId == mvUserRoleDtos[0].LocId);
                            }
                            // A UserStatusInd of "I" marks the user as not activated, and every
                            // other value marks them activated. Equals is called on the value
                            // itself, so a null status would throw and reach the outer catch.
                            if (mvUser.UserStatusInd.Equals("I"))
                            {
                                authDto.IsActivated = false;
                            }
                            else
                            {
                                authDto.IsActivated = true;
                            }
                            // The profile is filled and isAuthenticated set only when the user is
                            // activated and at least one role survived the location filter.
                            // Otherwise IsAuthenticated stays false even though the password was
                            // accepted.
                            if (authDto.IsActivated && mvUserRoleDtos.Count > 0)
                            {
                                // The role name comes from the first kept role, the same row that
                                // supplies RoleId, Location and OfficeId below.
                                MvRoleDto mvRole = _MvRoleQueryService.getMvRoleDto(mvUserRoleDtos[0].RoleId);


                                // Looks up the enterprise client by the user's account number. A
                                // null result is handled by the AccountNo check further down.
                                EntClientDto entClientDto = _entClientQueryService.getEntDetalsByCAN(mvUser.AccountNo);

                                authDto.UserId = mvUser.UserId;
                                authDto.UserName = mvUser.UserName;
                                authDto.UserType = mvUser.UserType;
                                authDto.RoleId = Convert.ToString(mvUserRoleDtos[0].RoleId);
                                authDto.Jur = mvUser.Jur;
                                authDto.EmailId = mvUser.UserEmail;
                                authDto.ContactNo = string.Empty;
                                authDto.AccountNo = mvUser.AccountNo;
                                authDto.CreateUserId = mvUser.CreateUserid;
                                // CreateTs goes through Convert.ToDateTime and then
                                // StringUtil.DateToString, while LastUpdTs on the next line uses
                                // the value's plain ToString. The two timestamps can therefore
                                // come out in different text formats.
                                authDto.CreateTs = StringUtil.DateToString(Convert.ToDateTime(mvUser.CreateTs));
                                authDto.LastUpdTs = mvUser.LastUpdTs.ToString();
                                authDto.LastUpdUserId = mvUser.LastUpdUserid;
                                authDto.Location = mvUserRoleDtos[0].LocId;
                                authDto.RoleName = mvRole.RoleName;
                                authDto.OfficeId = mvUserRoleDtos[0].OfficeId;
                                isAuthenticated = true;
                                // AccountNo and TIN are kept only when the account number is
                                // positive and a client record was found. Otherwise AccountNo is
                                // forced to 0 and TIN keeps its default.
                                if (mvUser.AccountNo > 0 && entClientDto != null)
                                {
                                    authDto.AccountNo = mvUser.AccountNo;
                                    authDto.TIN = entClientDto == null ? 0 : entClientDto.tin;
                                }
                                else
                                    authDto.AccountNo = 0;
                            }

                            // Copies the outcome to the DTO for every user who reaches this point,
                            // including inactive users and users with no kept role, who get false.
                            authDto.IsAuthenticated = isAuthenticated;
                            authDto.IsInternal = false;
                            // Stores the code of the first error from authentication, or an empty
                            // string when AppErrors has none.
                            authDto.ErrorCodes = GetErrorMessagCode(appErrors);






                            // A token is issued only for users who are both activated and fully
                            // authenticated.
                            if (authDto.IsActivated && authDto.IsAuthenticated)
                            {


                                logger.info(" MUserAuthJSONService.UserAuthJSONService(): Token Generation Process Start");
                                try
                                {

                                    // A new random GUID string for each successful sign-in. Any
                                    // tokens the user already has are not touched here.
                                    string tokenID = Guid.NewGuid().ToString();


                                    MTokenDto caltaRoTokenDto = new MTokenDto();
                                    caltaRoTokenDto.TOKEN_ID = tokenID;
                                    caltaRoTokenDto.USER_ID = userName;
                                    caltaRoTokenDto.START_TS = DateTime.Now;
                                    // The expiry is the start time plus
                                    // UtilSettings.ValidTokenTimeDuration minutes. For example, a
                                    // setting of 30 and a start of 10:00 give an END_TS of 10:30.
                                    caltaRoTokenDto.END_TS = caltaRoTokenDto.START_TS.AddMinutes(Constants.UtilSettings.ValidTokenTimeDuration);
                                    // The token ID goes on the DTO only after this insert returns.
                                    // If the insert throws, the catch below runs and TokenID stays
                                    // unset.
                                    _MobileDao.InsertMCSMDTokenDto(caltaRoTokenDto);
                                    authDto.TokenID = caltaRoTokenDto.TOKEN_ID;
                                }
                                catch (Exception exp)
                                {
                                    // A failed token write turns the sign-in into a failure.
                                    // Location and RoleName are replaced with the configured
                                    // web-user values, and no exception reaches the caller.
                                    authDto.IsAuthenticated = false;
                                    authDto.Location = Constants.UtilSettings.WebUserLocation;
                                    authDto.RoleName = Constants.UtilSettings.WebUserId;
                                    authDto.IsInternal = false;
                                    logger.fatal("Exception in MUserAuthJSONService.UserAuthJSONService(): Exception occurred while generating TOKEN:" + exp);
                                }
                                logger.info(" MUserAuthJSONService.UserAuthJSONService(): Token Generation Process End");
                            }
                        }
                    }
                }
                else
                {
                    // Wrong credentials: isAuthenticated is still false here, so this marks the
                    // response as not authenticated.
                    authDto.IsAuthenticated = isAuthenticated;
                    // The rest of this branch only decides IsExpired. With no role rows, IsExpired
                    // keeps its default of false.
                    List<MvUserRoleDto> mvUserRoles = _MvUserRoleQueryService.getMvUserRoleDtoListByUserId(userName);
                    if (mvUserRoles.Count > 0)
                    {
                        // Only the first role's location is checked, unlike the join used in the
                        // authorized branch.
                        CdLocationDto cdloc = _CdLocationQueryService.getCdLocationDto(mvUserRoles[0].LocId);
                        if (cdloc != null && cdloc.OffType != "D")
                        {
                            // A begin date of today or earlier leaves IsExpired false. A future
                            // begin date sets it to true. For example, with today as the 10th, a
                            // begin date of the 11th gives IsExpired true. mvUser is dereferenced
                            // here, so a missing user record throws into the outer catch.
                            if (mvUser.UserBeginDt <= DateTime.Now.Date)
                            {

                            }
                            else
                            {
                                authDto.IsExpired = true;
                            }
                        }
                        else
                        {
                            // Locations that are missing or have OffType "D" always report not
                            // expired.
                            authDto.IsExpired = false;
                        }
                    }

                }


            }
            catch (Exception exp)
            {
                // Recording the message makes the finally block store it as the failure reason
                // with status "01" before the exception propagates.
                exceptionMessage = exp.Message;
                logger.fatal("Exception in UserAuthJSONService():" + exp);
                // Wraps and rethrows. Unlike the other public methods, sign-in failures reach the
                // caller as an exception instead of a problem DTO.
                throw new Exception("Exception in UserAuthJSONService():" + exp.Message, exp);
            }
            finally
            {
                #region UICMaster Initialization
                // The DTO is serialized even when an exception occurred. The result is written to
                // the audit row only on the success path.
                string xml = StringUtil.getSerializedXml(typeof(MUserDto), authDto);
                // "01" plus the failure reason when an exception message was recorded, otherwise
                // "00" plus the response XML. Because this is a finally block, the audit row is
                // updated on both paths.
                if (StringUtil.isNotBlank(exceptionMessage))
                {
                    uicMaster.FailureReason = exceptionMessage;
                    uicMaster.ResponseXml = string.Empty;
                    uicMaster.ReturnStatus = "01";
                }
                else
                {
                    uicMaster.ResponseXml = xml;
                    uicMaster.ReturnStatus = "00";
                }
                uicMaster.LastUpdTs = System.DateTime.Now;
                // Updates the row inserted at the start, reusing the same uicMaster object.
                AlterUICMaster(uicMaster, false);
                #endregion
                // Replaces every occurrence of the issued token with asterisks in the logged copy
                // only. The audit row above keeps the unmasked XML.
                string loggedXml = xml != null && StringUtil.isNotBlank(authDto.TokenID) ? xml.Replace(authDto.TokenID, "********") : xml;
                logger.info("Response: " + loggedXml);
                logger.info("Response TimeStamp: " + System.DateTime.Now.ToString());
            }
            logger.debug("Exiting UserAuthJSONService().");
            logger.info("Mobile User authentication process is completed.");
            return authDto;
        }





        /// <summary>
        /// Logs and audits a mobile registration, then hands the request to
        /// _mRegistrationCommandService.ExecuteRegistrationProcess. Exceptions are not rethrown.
        /// They become a response with IsValidUser false, PassFailFlag 2 and the IRPMBL001 message.
        /// </summary>
        public MRegistrationRespDto ExecuteRegistration(MRegistrationReqDto mRegRequestpDto, SessionContext sessionContext)
        {
            #region Local Variale Initialization
            logger.debug("Entering in EntMobileCommandService.ExecuteRegistration().");

            Dictionary<string, object> data = new Dictionary<string, object>();
            MRegistrationRespDto mRegistrationRespDto = new MRegistrationRespDto();
            UICMasterDto uicMaster = new UICMasterDto();
            AppErrors appErrors = new AppErrors();
            string exceptionMessage = string.Empty;
            #endregion
            try
            {
                // Gives the response a problem DTO before any step can fail. The catch block
                // replaces it anyway.
                mRegistrationRespDto.ProblemDto = new MProblemDtos();
                #region UICMaster Initialization

                // The whole request object is serialized to JSON for the audit row, so every field
                // it exposes, including any credentials, is stored in RequestXml. The Operation
                // value here is the same "AUTH" that the sign-in method uses.
                uicMaster = new UICMasterDto
                {
                    InterfaceType = "MD",
                    Operation = "AUTH",
                    RequestXml = Newtonsoft.Json.JsonConvert.SerializeObject(mRegRequestpDto),
                    LastUpdTs = StringUtil.ConvertToDateTime(DateTime.Now),
                    LastUpdUser = "MD",
                    WorkStation = sessionContext.WorkstationId,
                    OfficeId = Constants.UtilSettings.Mobile_Office_ID
                };

                AlterUICMaster(uicMaster, true);

                // The returned object replaces the local response. Its ProblemDto and flags are
                // whatever the registration process set.
                mRegistrationRespDto = _mRegistrationCommandService.ExecuteRegistrationProcess(mRegRequestpDto, sessionContext);
                #endregion




            }
            catch (Exception exp)
            {
                logger.fatal("Exception in ExecuteRegistration():" + exp);
                exceptionMessage = exp.Message;
                // A fresh problem DTO makes sure the failure flags land on a non-null object,
                // whatever state the response was left in.
                mRegistrationRespDto.ProblemDto = new MProblemDtos();
                mRegistrationRespDto.IsValidUser = false;
                mRegistrationRespDto.ProblemDto.PassFailFlag = 2;


                mRegistrationRespDto.ProblemDto.Messages = Utility.Standard.Util.Constants.UtilSettings.ErrorMessages(Utility.Standard.Util.Constants.ErrorMessages.IRPMBL001);
            }
            finally
            {
                #region UICMaster Initialization
                // The audit record follows the same rule as sign-in: response XML with "00" on
                // success, failure reason with "01" after an exception.
                string xml = StringUtil.getSerializedXml(typeof(MRegistrationRespDto), mRegistrationRespDto);

                if (StringUtil.isNotBlank(exceptionMessage))
                {
                    uicMaster.FailureReason = exceptionMessage;
                    uicMaster.ResponseXml = string.Empty;
                    uicMaster.ReturnStatus = "01";
                }
                else
                {
                    uicMaster.ResponseXml = xml;
                    uicMaster.ReturnStatus = "00";
                }
                uicMaster.LastUpdTs = System.DateTime.Now;
                AlterUICMaster(uicMaster, false);
                #endregion
                // Unlike sign-in, the full response XML is logged here without masking.
                logger.info("Response: " + xml);
                logger.info("Response TimeStamp: " + System.DateTime.Now.ToString());
            }
            #region endmethod
            logger.debug("Exiting from EntMobileCommandService.ExecuteRegistration().");
            return mRegistrationRespDto;
            #endregion
        }

        /// <summary>
        /// Adds the listed invoices to a payment through
        /// _webPaymentCommandService.PaymentFromWebService once the token passes validation.
        /// InvoiceNo is a comma-separated list of integers. Audit rows go through
        /// _mobileServiceUtil.AlterUICMasterNew under operation "IPA". Exceptions are logged,
        /// stored with InsertExceptionDetails and not rethrown.
        /// </summary>
        public MPaymentRespDto InitPaymentAddToCart(MInitPaymentReqDto mInitPaymentReqDto, SessionContext sessionContext)
        {
            logger.debug("Entering into EntMobileCommandService.InitPaymentAddToCart()");
            // Counts the errors raised in this method. Only a rejected token increments it, and
            // the value ends up in ProblemDtos.Count.
            int errorCount = 0;
            #region Local Variable Initialization
            string exceptionMessage = string.Empty;
            AppErrors appErrors = new AppErrors();
            // Stays null until the audit insert succeeds. The finally block checks for null, so a
            // failure before the insert skips the audit update.
            UICMasterDto uicMaster = null;
            MPaymentRespDto paymentRespDto = new MPaymentRespDto();
            Dictionary<string, object> data = new Dictionary<string, object>();
            #endregion
            try
            {
                // Parses the invoice list before anything else. "101,102" gives [101, 102], and
                // Convert.ToInt32 accepts surrounding spaces, so "101, 102" works too. An empty
                // segment such as "101,,102", or an empty string, throws FormatException. That
                // jumps to the catch while uicMaster is still null and ProblemDtos is still unset.
                List<int> invoiceNbrs = mInitPaymentReqDto.InvoiceNo.Split(',').Select(a => Convert.ToInt32(a)).ToList();

                paymentRespDto.ProblemDtos = new MProblemDtos();
                #region UICMaster Initialization

                // These two values make up the request data for both the log line and the audit
                // row. The invoice list is kept in its original text form.
                data.Add("TokenID", mInitPaymentReqDto.TOKEN_ID);
                data.Add("InvoiceNos", mInitPaymentReqDto.InvoiceNo);

                logger.info("InitPaymentAddToCart - Request TimeStamp: " + System.DateTime.Now.ToString());
                logger.info("InitPaymentAddToCart - between");
                logger.info("InitPaymentAddToCart - Requestes: " + Constants.AppUtil.GiveStringOfParas(data));
                logger.info("InitPaymentAddToCart - after");
                #endregion
                logger.info("InitPaymentAddToCart - before ucmaste");
                // With a null record and true, AlterUICMasterNew creates the audit row for this
                // call. The returned object is updated in the finally block.
                uicMaster = _mobileServiceUtil.AlterUICMasterNew(sessionContext, null, "MD", "IPA", data, string.Empty, "MD", true);
                logger.info("InitPaymentAddToCart - after ucmaste");

                string TOKEN_ID = mInitPaymentReqDto.TOKEN_ID;
                // TOKEN_ID goes in by ref, so ValidateToken may change the local copy. The request
                // DTO keeps its original value.
                paymentRespDto.ProblemDtos = _mobileServiceUtil.ValidateToken(ref TOKEN_ID);

                if (paymentRespDto.ProblemDtos.PassFailFlag != 4)
                {
                    logger.info("InitPaymentAddToCart - true");
                    appErrors = new AppErrors();
                    // A new AppErrors collects the payment service's errors. The returned DTO
                    // replaces the one holding the token-validation result, so the lines below
                    // read whatever ProblemDtos that DTO carries.
                    paymentRespDto = _webPaymentCommandService.PaymentFromWebService(invoiceNbrs, mInitPaymentReqDto.UserId, appErrors, sessionContext);

                    logger.info("InitPaymentAddToCart - false");

                }
                else
                {
                    // Token rejected: no payment is attempted. Flag 4 is kept, and the IRPMBL010
                    // message is queued so the error block below copies it into Messages.
                    errorCount++;
                    paymentRespDto.ProblemDtos.PassFailFlag = 4;
                    appErrors.addAppError(new AppError(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPMBL010), true));
                }

                if (Constants.AppUtil.extractErrors(appErrors) != null)
                {
                    // A flag of 0 becomes 2 when errors exist, and any other flag is kept. For
                    // example, a rejected token stays at 4, while an accepted token followed by
                    // payment errors moves from 0 to 2. Only the first error message is copied
                    // into Messages.
                    paymentRespDto.ProblemDtos.PassFailFlag = paymentRespDto.ProblemDtos.PassFailFlag == 0 ? 2 : paymentRespDto.ProblemDtos.PassFailFlag;
                    Utility.Standard.Dto.Mobile.MErrorDto mErrorDto1 = _mobileServiceUtil.ExtractErrorDetails(appErrors);
                    paymentRespDto.ProblemDtos.Messages = mErrorDto1.ErrorList[0].ErrorMessage;
                }

                // Written last so that it lands on the final ProblemDtos, after the payment call
                // may have replaced the response.
                paymentRespDto.ProblemDtos.Count = errorCount;
            }
            catch (Exception exp)
            {
                // The request data, meaning token and invoice text, is included in the fatal log
                // line to identify the failing call.
                logger.fatal("Exception in EntMobileCommandService.InitPaymentAddToCart()-Data[" + Constants.AppUtil.GiveStringOfParas(data) + "]@" + exp.Message, exp);
                exceptionMessage = exp.Message;
                appErrors.addAppError(new AppError(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPMBL001), true));
                // Error details are extracted here but not placed on the response. The caller gets
                // the response as it stood when the exception hit.
                Utility.Standard.Dto.Mobile.MErrorDto mErrorDto1 = _mobileServiceUtil.ExtractErrorDetails(appErrors);
                // Stores the failure together with the user ID and request data under the code
                // "IPA", matching this method's audit operation.
                _mobileServiceUtil.InsertExceptionDetails(exp.Message, mInitPaymentReqDto.UserId, data, "IPA");
            }
            finally
            {
                #region UICMaster Initialization
                // Serialized before the null check so the response is still logged when no audit
                // row exists.
                string xml = StringUtil.getSerializedXml(typeof(Utility.Standard.Dto.Mobile.MPaymentRespDto), paymentRespDto);
                if (uicMaster != null)
                {
                    if (StringUtil.isNotBlank(exceptionMessage))
                    {
                        uicMaster.FailureReason = exceptionMessage;
                        uicMaster.ResponseXml = string.Empty;
                        uicMaster.ReturnStatus = "01";
                    }
                    else
                    {
                        uicMaster.ResponseXml = xml;
                        uicMaster.ReturnStatus = "00";
                    }
                    uicMaster.LastUpdTs = System.DateTime.Now;
                    // Passes the existing record back with false, so AlterUICMasterNew updates the
                    // row created above. The chosen ResponseXml is supplied as its own argument.
                    _mobileServiceUtil.AlterUICMasterNew(sessionContext, uicMaster, "MD", "IPA", data, uicMaster.ResponseXml, "MD", false);
                }
                #endregion
                logger.info("InitPaymentAddToCart - Response: " + xml);
                logger.info("InitPaymentAddToCart - Response TimeStamp: " + System.DateTime.Now.ToString());
            }
            logger.debug("Entering into EntMobileCommandService.InitPaymentAddToCart()");
            return paymentRespDto;
        }

        /// <summary>
        /// Returns the payment history for the account number in the request once the token passes
        /// validation. The flow mirrors InitPaymentAddToCart, under audit operation "PH". The
        /// account number comes from the request, not from the token's user.
        /// </summary>
        public MPaymentHistListDto GetPaymentHistory(MAccountReqDto mAccountReqDto, SessionContext sessionContext)
        {
            logger.debug("Entering into EntMobileCommandService.GetPaymentHistory()");
            Dictionary<string, object> data = new Dictionary<string, object>();
            data.Add("TokenID", mAccountReqDto.TOKEN_ID);
            // can is converted to text here and later converted to int for the query. A value
            // outside the int range makes Convert.ToInt32 throw, which is handled by the catch.
            data.Add("accountNbr", mAccountReqDto.can.ToString());
            logger.info("GetPaymentHistory - Request TimeStamp: " + System.DateTime.Now.ToString());
            logger.info("GetPaymentHistory - Requestes: " + Constants.AppUtil.GiveStringOfParas(data));
            MPaymentHistListDto mPaymentHistListDto = new MPaymentHistListDto();
            AppErrors appErrors = new AppErrors();

            int errorCount = 0;
            string exceptionMessage = string.Empty;
            UICMasterDto uicMaster = null;
            
            try
            {
                // Opens the audit row first. If this call throws, uicMaster is still null when the
                // finally block dereferences it.
                uicMaster = _mobileServiceUtil.AlterUICMasterNew(sessionContext, null, "MD", "PH", data, string.Empty, "MD", true);
                string TOKEN_ID = mAccountReqDto.TOKEN_ID;
                mPaymentHistListDto.ProblemDtos = _mobileServiceUtil.ValidateToken(ref TOKEN_ID);
                if (mPaymentHistListDto.ProblemDtos.PassFailFlag != 4)
                {

                    // The history list replaces the response's list only when the token is
                    // accepted. After a rejection, PaymentHistoryDtos keeps whatever the new DTO
                    // starts with.
                    List<Utility.Standard.Dto.Mobile.MPaymentHistDto> listPaymentHistDtos = _paymentQueryService.GetPaymentHistory(Convert.ToInt32(mAccountReqDto.can));
                    mPaymentHistListDto.PaymentHistoryDtos = listPaymentHistDtos;
                }
                else
                {
                    // A rejected token keeps flag 4, counts one error and queues the IRPMBL010
                    // message for the block below.
                    errorCount++;
                    mPaymentHistListDto.ProblemDtos.PassFailFlag = 4;
                    appErrors.addAppError(new AppError(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPMBL010), true));
                }

                if (Constants.AppUtil.extractErrors(appErrors) != null)
                {
                    // The same flag rule as the payment method applies: 0 becomes 2 when errors
                    // exist, and a rejection stays at 4.
                    mPaymentHistListDto.ProblemDtos.PassFailFlag = mPaymentHistListDto.ProblemDtos.PassFailFlag == 0 ? 2 : mPaymentHistListDto.ProblemDtos.PassFailFlag;
                    Utility.Standard.Dto.Mobile.MErrorDto mErrorDto1 = _mobileServiceUtil.ExtractErrorDetails(appErrors);
                    mPaymentHistListDto.ProblemDtos.Messages = mErrorDto1.ErrorList[0].ErrorMessage;
                }


                mPaymentHistListDto.ProblemDtos.Count = errorCount;
            }
            catch (Exception exp)
            {
                logger.fatal("Exception in EntMobileCommandService.GetPaymentHistory()-Data[" + Constants.AppUtil.GiveStringOfParas(data) + "]@" + exp.Message, exp);
                exceptionMessage = exp.Message;
                appErrors.addAppError(new AppError(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPMBL001), true));
                Utility.Standard.Dto.Mobile.MErrorDto mErrorDto1 = _mobileServiceUtil.ExtractErrorDetails(appErrors);
                // The exception is stored under the account number (not a user ID), with the
                // request data and the code "PH".
                _mobileServiceUtil.InsertExceptionDetails(exp.Message, mAccountReqDto.can.ToString(), data, "PH");

            }
            finally
            {
                #region UICMaster Initialization
                string xml = StringUtil.getSerializedXml(typeof(Utility.Standard.Dto.Mobile.MPaymentHistListDto), mPaymentHistListDto);
                // Unlike InitPaymentAddToCart, this block has no null check on uicMaster.
                if (StringUtil.isNotBlank(exceptionMessage))
                {
                    uicMaster.FailureReason = exceptionMessage;
                    uicMaster.ResponseXml = string.Empty;
                    uicMaster.ReturnStatus = "01";
                }
                else
                {
                    uicMaster.ResponseXml = xml;
                    uicMaster.ReturnStatus = "00";
                }
                uicMaster.LastUpdTs = System.DateTime.Now;
                // Updates the "PH" audit row by passing back the record created at the start.
                _mobileServiceUtil.AlterUICMasterNew(sessionContext, uicMaster, "MD", "PH", data, uicMaster.ResponseXml, "MD", false);
                #endregion
                logger.info("InitPaymentAddToCart - Response: " + xml);
                logger.info("InitPaymentAddToCart - Response TimeStamp: " + System.DateTime.Now.ToString());
            }
            logger.debug("Entering into EntMobileCommandService.GetPaymentHistory()");
            return mPaymentHistListDto;
        }


        /// <summary>
        /// Saves the mobile user's alert settings through
        /// _mAlertCommandService.updateAlertsMobileUserDto once the token passes validation.
        /// isUpdated reports whether the update returned a positive key. Exceptions become
        /// PassFailFlag 2 with the IRPMBL001 message.
        /// </summary>
        public MAlertStatusRespDto AlertsStatusProcess(MAlertStatusDtoList mdAlertStatusDto, SessionContext sessionContext)
        {
            logger.debug("Entering in EntMobileCommandService.AlertsStatusProcess().");
            MAlertStatusRespDto mAlertsStatusRespDto = new MAlertStatusRespDto();
            MProblemDtos problemDtos = new MProblemDtos();
            // The response starts with an empty problem DTO. The token check below replaces it
            // with ValidateToken's result.
            mAlertsStatusRespDto.ProblemDto = problemDtos;
            UICMasterDto uicMaster = new UICMasterDto();
            string exceptionMessage = string.Empty;
            try
            {
                #region UICMaster Initialization

                // This audit record has no OfficeId, unlike the sign-in, registration and
                // forgot-password records.
                uicMaster = new UICMasterDto
                {
                    InterfaceType = "MD",
                    Operation = "AUTH",
                    RequestXml = Newtonsoft.Json.JsonConvert.SerializeObject(mdAlertStatusDto),
                    LastUpdTs = StringUtil.ConvertToDateTime(DateTime.Now),
                    LastUpdUser = "MD",
                    WorkStation = sessionContext.WorkstationId
                };

                AlterUICMaster(uicMaster, true);

                #endregion

                string TOKEN_ID = mdAlertStatusDto.TOKEN_ID;
                mAlertsStatusRespDto.ProblemDto = _mobileServiceUtil.ValidateToken(ref TOKEN_ID);
                // A rejected token skips the update and leaves isUpdated unset. The response then
                // carries only the validation result.
                if (mAlertsStatusRespDto.ProblemDto.PassFailFlag != 4)
                {
                    int resultKey = _mAlertCommandService.updateAlertsMobileUserDto(mdAlertStatusDto, sessionContext);
                    // A positive result counts as updated. Zero or a negative value reports
                    // isUpdated false without raising an error.
                    if (resultKey > 0)
                    {
                        mAlertsStatusRespDto.isUpdated = true;
                    }
                    else
                    {
                        mAlertsStatusRespDto.isUpdated = false;
                    }
                }

            }
            catch (Exception exp)
            {
                logger.fatal("Exception in AlertsStatusProcess():" + exp);
                exceptionMessage = exp.Message;
                // Replaces the problem DTO so the failure flag and message do not mix with an
                // earlier validation result.
                mAlertsStatusRespDto.ProblemDto = new MProblemDtos();
                mAlertsStatusRespDto.ProblemDto.PassFailFlag = 2;
                mAlertsStatusRespDto.ProblemDto.Messages = Utility.Standard.Util.Constants.UtilSettings.ErrorMessages(Utility.Standard.Util.Constants.ErrorMessages.IRPMBL001);
            }
            finally
            {
                #region UICMaster Initialization
                string xml = StringUtil.getSerializedXml(typeof(MAlertStatusRespDto), mAlertsStatusRespDto);

                if (StringUtil.isNotBlank(exceptionMessage))
                {
                    uicMaster.FailureReason = exceptionMessage;
                    uicMaster.ResponseXml = string.Empty;
                    uicMaster.ReturnStatus = "01";
                }
                else
                {
                    uicMaster.ResponseXml = xml;
                    uicMaster.ReturnStatus = "00";
                }
                uicMaster.LastUpdTs = System.DateTime.Now;
                AlterUICMaster(uicMaster, false);
                #endregion
                logger.info("Response: " + xml);
                logger.info("Response TimeStamp: " + System.DateTime.Now.ToString());
            }
            logger.debug("Exiting from EntMobileCommandService.AlertsStatusProcess().");
            return mAlertsStatusRespDto;
        }

        /// <summary>
        /// Reads the user's alert settings and returns them as name/value pairs. Each MAlertsDto
        /// becomes an MAlertStatusDto whose STATUS_NAME is its TYPE and whose STATUS_VALUE is true
        /// only when ALLOW matches "Y" under equalsIgnoreCase. The request's TOKEN_ID and USER_ID
        /// are echoed back.
        /// </summary>
        public MAlertStatusDtoList GetAlertsStatus(MAlertStatusDtoList mdAlertStatusDto, SessionContext sessionContext)
        {
            logger.debug("Entering in EntMobileCommandService.GetAlertsStatus().");
            List<MAlertsDto> mAlertsDtoList = new List<MAlertsDto>();
            MAlertStatusDtoList mAlertsStatusRespDto = new MAlertStatusDtoList();
            UICMasterDto uicMaster = new UICMasterDto();
            string exceptionMessage = string.Empty;
            try
            {

                // Set before the audit insert so the catch block can write the failure flag on it.
                // After the token check, the object it writes to is the one ValidateToken
                // returned.
                mAlertsStatusRespDto.ProblemDto = new MProblemDtos();
                #region UICMaster Initialization

                uicMaster = new UICMasterDto
                {
                    InterfaceType = "MD",
                    Operation = "AUTH",
                    RequestXml = Newtonsoft.Json.JsonConvert.SerializeObject(mdAlertStatusDto),
                    LastUpdTs = StringUtil.ConvertToDateTime(DateTime.Now),
                    LastUpdUser = "MD",
                    WorkStation = sessionContext.WorkstationId
                };

                AlterUICMaster(uicMaster, true);

                #endregion

                string TOKEN_ID = mdAlertStatusDto.TOKEN_ID;
                // If this call throws, ProblemDto is still the empty DTO set above, so the catch
                // writes its failure flag there.
                mAlertsStatusRespDto.ProblemDto = _mobileServiceUtil.ValidateToken(ref TOKEN_ID);

                // A rejected token leaves mAlertsDtoList empty. The loop then adds nothing, and
                // the response has an empty status list alongside the validation result.
                if (mAlertsStatusRespDto.ProblemDto.PassFailFlag != 4)
                {
                    mAlertsDtoList = _mAlertQueryService.getAlertsDtoWithUserID(mdAlertStatusDto.USER_ID);
                }

                List<MAlertStatusDto> mAlertsStatusList = new List<MAlertStatusDto>();
                foreach (MAlertsDto mAlertsDto in mAlertsDtoList)
                {
                    var tmpStatusDTO = new MAlertStatusDto();
                    // For example, ALLOW "Y" or "y" gives true, and "N" or any other value gives
                    // false.
                    tmpStatusDTO.STATUS_VALUE = StringUtil.equalsIgnoreCase(mAlertsDto.ALLOW, "Y") ? true : false;
                    tmpStatusDTO.STATUS_NAME = mAlertsDto.TYPE;
                    mAlertsStatusList.Add(tmpStatusDTO);
                }
                mAlertsStatusRespDto.mAlertStatusDtoList = mAlertsStatusList;
                // The request's token and user ID are copied to the response as received, not the
                // local TOKEN_ID that ValidateToken may have changed.
                mAlertsStatusRespDto.TOKEN_ID = mdAlertStatusDto.TOKEN_ID;
                mAlertsStatusRespDto.USER_ID = mdAlertStatusDto.USER_ID;
            }
            catch (Exception exp)
            {
                logger.fatal("Exception in GetAlertsStatus():" + exp);
                exceptionMessage = exp.Message;
                // This catch writes to the existing ProblemDto instead of creating a new one, so
                // whatever ValidateToken put there stays apart from these two fields.
                mAlertsStatusRespDto.ProblemDto.PassFailFlag = 2;
                mAlertsStatusRespDto.ProblemDto.Messages = Utility.Standard.Util.Constants.UtilSettings.ErrorMessages(Utility.Standard.Util.Constants.ErrorMessages.IRPMBL001);
            }
            finally
            {
                #region UICMaster Initialization
                string xml = StringUtil.getSerializedXml(typeof(MAlertStatusDtoList), mAlertsStatusRespDto);

                if (StringUtil.isNotBlank(exceptionMessage))
                {
                    uicMaster.FailureReason = exceptionMessage;
                    uicMaster.ResponseXml = string.Empty;
                    uicMaster.ReturnStatus = "01";
                }
                else
                {
                    uicMaster.ResponseXml = xml;
                    uicMaster.ReturnStatus = "00";
                }
                uicMaster.LastUpdTs = System.DateTime.Now;
                AlterUICMaster(uicMaster, false);
                #endregion
                logger.info("Response: " + xml);
                logger.info("Response TimeStamp: " + System.DateTime.Now.ToString());
            }
            logger.debug("Exiting from EntMobileCommandService.GetAlertsStatus().");
            return mAlertsStatusRespDto;
        }


        /// <summary>
        /// Stores an error that a mobile client reports. An activity-log entry is written first,
        /// then one MobileUserErrorLogDto row through _MobileDao. Returns true only when the row
        /// insert completes. Any exception is logged and stored through InsertExceptionDetails, and
        /// the method returns false.
        /// </summary>
        public bool SendUserErrorLogDetail(MblErrorLogReqDto mblErrorLogReqDto, SessionContext sessionContext)
        {
            logger.debug("Entering into MobileServiceImpl.SendUserErrorLogDetail()");
            bool retVal = false;
            Dictionary<string, object> errorLogData = new Dictionary<string, object>();
            try
            {
                // Runs before errorLogData is filled. If this call throws, InsertExceptionDetails
                // receives an empty map.
                _ActivityLog.addActivityToLog(Convert.ToChar("I"), sessionContext.getUserId(), sessionContext.IPAddress, "USER ERROR LOG DETAILS", 0, 0, 0, 0, 0, " ", 0, false, sessionContext);
                errorLogData.Add("UserID", mblErrorLogReqDto.USER_ID);
                errorLogData.Add("DeviceInfo", mblErrorLogReqDto.CUUID);
                errorLogData.Add("PageMethodName", mblErrorLogReqDto.MethodName);
                // Sets the session's user to the reporting user and its office to the web-user
                // location before the row is built.
                sessionContext.UserId = mblErrorLogReqDto.USER_ID;
                sessionContext.OfficeId = Constants.UtilSettings.WebUserLocation;
                MobileUserErrorLogDto mobileUserErrorLogDto = new MobileUserErrorLogDto();
                mobileUserErrorLogDto.USER_ID = mblErrorLogReqDto.USER_ID;
                mobileUserErrorLogDto.DeviceInfo = mblErrorLogReqDto.CUUID;
                mobileUserErrorLogDto.Page = mblErrorLogReqDto.Page;
                mobileUserErrorLogDto.MethodName = mblErrorLogReqDto.MethodName;
                mobileUserErrorLogDto.ErrMessage = mblErrorLogReqDto.ErrorMessage;
                // The workstation is stored as an empty string and both timestamps use the local
                // server time at this point.
                mobileUserErrorLogDto.WORKSTATION_ID = string.Empty;
                mobileUserErrorLogDto.CREATE_TS = DateTime.Now;
                mobileUserErrorLogDto.CREATE_USERID = mblErrorLogReqDto.USER_ID;
                mobileUserErrorLogDto.LAST_UPD_TS = DateTime.Now;
                mobileUserErrorLogDto.LAST_UPD_USERID = mblErrorLogReqDto.USER_ID;
                // The office always comes from UtilSettings.WebUserLocation, whatever the session
                // held on entry.
                mobileUserErrorLogDto.OFFICE_ID = Constants.UtilSettings.WebUserLocation;

                _MobileDao.InsertIntoMobileUserFacedErrorLog(mobileUserErrorLogDto);
                retVal = true;
            }
            catch (Exception exp)
            {
                logger.fatal("Exception in MobileServiceImpl.SendUserErrorLogDetail(): " + exp.Message, exp);
                _mobileServiceUtil.InsertExceptionDetails(exp.Message, mblErrorLogReqDto.USER_ID, errorLogData, "SUELD");
            }

            logger.debug("Entering into MobileServiceImpl.SendUserErrorLogDetail()");

            return retVal;
        }

        #region Private Method
        /// <summary>
        /// Returns the ErrorCode of the first entry in errors.getIrpError() when extractErrors
        /// finds any errors, otherwise an empty string.
        /// </summary>
        private string GetErrorMessagCode(AppErrors errors)
        {
            string retVal = string.Empty;
            if (Constants.AppUtil.extractErrors(errors) != null)
            {
                retVal = errors.getIrpError()[0].ErrorCode;
            }
            return retVal;
        }

        /// <summary>
        /// Inserts (IsInsert true) or updates (false) the audit row through _UICMasterDao, but only
        /// when UtilSettings.IsUICMasterLogging is on. Returns true only after a DAO call succeeds.
        /// With logging off or after a DAO exception, it returns false and logs the exception, so
        /// audit failures never reach the calling method. Callers here ignore the result.
        /// </summary>
        private bool AlterUICMaster(UICMasterDto uicMaster, bool IsInsert)
        {
            logger.info("Entering into MobileServiceImpl.AlterUICMaster()");
            bool retVal = false;
            try
            {

                if (UtilSettings.IsUICMasterLogging)
                {
                    if (IsInsert)
                    {
                        _UICMasterDao.InsertUICMaster(uicMaster);
                        retVal = true;
                    }
                    else
                    {
                        _UICMasterDao.UpdateUICMaster(uicMaster);
                        retVal = true;
                    }
                }

            }
            catch (Exception exp)
            {
                logger.fatal("Exception in MobileServiceImpl.AlterUICMaster():" + exp);

            }
            logger.info("Exiting from MobileServiceImpl.AlterUICMaster()");
            return retVal;
        }

        #endregion

        /// <summary>
        /// Runs one step of the forgot-password flow, chosen by ForgotPasswordStep with case
        /// ignored. "FPASSVER" checks the user's answers through validateForgotPassword. "RPASSPRO"
        /// validates and then resets the password. Any other step, or an unknown user, adds an
        /// error. Errors end up as PassFailFlag 2 with the first message. Exceptions become
        /// IRPMBL001 with IsValidUser false.
        /// </summary>
        public MForgotPasswordRespDto ExecuteForgotPassword(MForgotPasswordReqDto mForgotPasswordReqDto, SessionContext sessionContext)
        {

            logger.debug("Entering in EntMobileCommandService.ExecuteForgotPassword().");
            MForgotPasswordRespDto mFpasswordRespDto = new MForgotPasswordRespDto();
            UICMasterDto uicMaster = new UICMasterDto();
            AppErrors appErrors = new AppErrors();
            string exceptionMessage = string.Empty;
            try
            {
                mFpasswordRespDto.ProblemDto = new MProblemDtos();
                #region UICMaster Initialization

                uicMaster = new UICMasterDto
                {
                    InterfaceType = "MD",
                    Operation = "AUTH",
                    RequestXml = Newtonsoft.Json.JsonConvert.SerializeObject(new { mForgotPasswordReqDto.UserId, mForgotPasswordReqDto.ForgotPasswordStep, mForgotPasswordReqDto.SecretQuestion }),
                    LastUpdTs = StringUtil.ConvertToDateTime(DateTime.Now),
                    LastUpdUser = "MD",
                    WorkStation = sessionContext.WorkstationId,
                    OfficeId = UtilSettings.Mobile_Office_ID
                };

                AlterUICMaster(uicMaster, true);

                #endregion
                MvUserDto mvUserDto = _MvUserQueryService.getMvUserDto(mForgotPasswordReqDto.UserId);

                // The session is set to the requesting user, as an external user at the mobile
                // office, before any validation. The reset path reads this session.
                sessionContext.UserId = mForgotPasswordReqDto.UserId;
                mFpasswordRespDto.UserId = mForgotPasswordReqDto.UserId;
                sessionContext.IsInternal = false;
                sessionContext.OfficeId = UtilSettings.Mobile_Office_ID;

                // The DTO is built before the user check and is used only by the two step
                // branches.
                ResetPasswordDto resetPasswordDto = convertToResetPasswordDto(mForgotPasswordReqDto);

                if (mvUserDto != null)
                {
                    if (StringUtil.equalsIgnoreCase(mForgotPasswordReqDto.ForgotPasswordStep,"FPASSVER"))
                    {
                        _MvUserQueryService.validateForgotPassword(appErrors, resetPasswordDto);
                        // IsValidUser reflects only whether validateForgotPassword added errors.
                        // Those errors also set PassFailFlag 2 in the block below.
                        if (Constants.AppUtil.extractErrors(appErrors) == null)
                        {
                            mFpasswordRespDto.IsValidUser = true;
                        }
                        else
                        {
                            mFpasswordRespDto.IsValidUser = false;
                        }
                    }
                    else if (StringUtil.equalsIgnoreCase(mForgotPasswordReqDto.ForgotPasswordStep, "RPASSPRO"))
                    {
                        bool isReset = false;
                        string clientIP = sessionContext.IPAddress;
                        // The IP is read before IrpFunction is set, and both go with the session
                        // into validation and reset.
                        sessionContext.IrpFunction = "FORGET_PASSWORD";
                        _MvUserQueryService.validateResetPassword(appErrors, resetPasswordDto, sessionContext);
                        if (Constants.AppUtil.extractErrors(appErrors) == null)
                        {
                            // Runs only when validateResetPassword added no errors. If validation
                            // fails, IsValidUser stays unset and the error block below reports the
                            // first message.
                            isReset = _MvUserCommandService.ResetPassword(appErrors, resetPasswordDto, sessionContext, clientIP);
                            // A true result sets both flags. Otherwise IsValidUser is true and
                            // IsResetPassword false whether or not the reset added errors. Any
                            // errors it added still set PassFailFlag 2 below.
                            if (isReset)
                            {
                                mFpasswordRespDto.IsValidUser = true;
                                mFpasswordRespDto.IsResetPassword = true;
                            }
                            else
                            {
                                if (Constants.AppUtil.extractErrors(appErrors) == null)
                                {
                                    mFpasswordRespDto.IsValidUser = true;
                                    mFpasswordRespDto.IsResetPassword = false;
                                }
                                else
                                {
                                    mFpasswordRespDto.IsValidUser = true;
                                    mFpasswordRespDto.IsResetPassword = false;
                                }
                            }
                        }
                    }

                    else
                    {
                        // An unrecognised step is reported with the IRPMBL010 message.
                        appErrors.addAppError(new AppError(UtilSettings.ErrorMessages(ErrorMessages.IRPMBL010)));
                    }

                }
                else
                {
                    // No user record for the given ID adds the IRPMBL015 message, and IsValidUser
                    // stays unset.
                    appErrors.addAppError(new AppError(UtilSettings.ErrorMessages(ErrorMessages.IRPMBL015)));
                }
                if (Constants.AppUtil.extractErrors(appErrors) != null)
                {
                    // Errors from any branch mark the response with flag 2. Messages is filled
                    // only when ExtractErrorDetails returns at least one entry.
                    mFpasswordRespDto.ProblemDto.PassFailFlag = 2;
                    MErrorDto mErrorDto1 = _mobileServiceUtil.ExtractErrorDetails(appErrors);
                    if (mErrorDto1 != null && mErrorDto1.ErrorList != null && mErrorDto1.ErrorList.Count > 0)
                    {
                        // Calls ExtractErrorDetails a second time instead of using mErrorDto1, so
                        // it takes the first message from a fresh extraction.
                        mFpasswordRespDto.ProblemDto.Messages = _mobileServiceUtil.ExtractErrorDetails(appErrors).ErrorList[0].ErrorMessage;
                    }

                }
            }
            catch (Exception exp)
            {
                logger.fatal("Exception in ExecuteForgotPassword():" + exp);
                exceptionMessage = exp.Message;
                mFpasswordRespDto.ProblemDto = new MProblemDtos();
                mFpasswordRespDto.IsValidUser = false;
                mFpasswordRespDto.ProblemDto.PassFailFlag = 2;
                mFpasswordRespDto.ProblemDto.Messages = Utility.Standard.Util.Constants.UtilSettings.ErrorMessages(Utility.Standard.Util.Constants.ErrorMessages.IRPMBL001);
            }
            finally
            {
                #region UICMaster Initialization
                // The audit and logging steps match the other methods. The full response XML is
                // logged here.
                string xml = StringUtil.getSerializedXml(typeof(MForgotPasswordRespDto), mFpasswordRespDto);
                if (StringUtil.isNotBlank(exceptionMessage))
                {
                    uicMaster.FailureReason = exceptionMessage;
                    uicMaster.ResponseXml = string.Empty;
                    uicMaster.ReturnStatus = "01";
                }
                else
                {
                    uicMaster.ResponseXml = xml;
                    uicMaster.ReturnStatus = "00";
                }
                uicMaster.LastUpdTs = System.DateTime.Now;
                AlterUICMaster(uicMaster, false);
                #endregion
                logger.info("Response: " + xml);
                logger.info("Response TimeStamp: " + System.DateTime.Now.ToString());
            }
            #region endmethod
            logger.debug("Exiting from EntMobileCommandService.ExecuteForgotPassword().");
            return mFpasswordRespDto;
            #endregion
        }

        /// <summary>
        /// Copies the one Password from the request into OldPassword, Password and ConfirmPassword.
        /// The confirmation therefore always matches within this DTO, and the secret question and
        /// answer are passed through unchanged.
        /// </summary>
        private ResetPasswordDto convertToResetPasswordDto(MForgotPasswordReqDto mForgotPasswordReqDto)
        {
            var resetPasswordDto = new ResetPasswordDto();
            resetPasswordDto.UserId = mForgotPasswordReqDto.UserId;
            resetPasswordDto.OldPassword = mForgotPasswordReqDto.Password;
            resetPasswordDto.Password = mForgotPasswordReqDto.Password;
            resetPasswordDto.ConfirmPassword = mForgotPasswordReqDto.Password;
            resetPasswordDto.SecretQuestion = mForgotPasswordReqDto.SecretQuestion;
            resetPasswordDto.SecretAnwer = mForgotPasswordReqDto.SecretAnwer;
            return resetPasswordDto;


        }
    }
}
