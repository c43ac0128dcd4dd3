/*
 * Handles mobile-client requests for login, registration, adding invoices to a payment, payment
 * history, alert settings, forgot-password and client error reports, passing the real work to
 * injected query and command services and DAOs. Every public method except SendUserErrorLogDetail
 * follows one shape: it builds a UICMasterDto audit record of the request and inserts it, does the
 * work, then in a finally block stamps that same record with the serialized response (status "00")
 * or the exception message (status "01") and updates it. The token-based methods first call
 * MobileServiceUtil.ValidateToken and go on only when the returned PassFailFlag is not CanRetry.
 * Failures are reported inside the returned DTO's problem object, except in the login method,
 * which audits and then rethrows. The instance keeps no per-request state; all of it lives in
 * locals and in the SessionContext passed in.
 */
using EntServiceLayer.Standard.Service.ICommand;
using EntServiceLayer.Standard.Service.IQuery;
using EntServiceLayer.Standard.Service.Impl.QueryService;
using GenDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Service.ICommand;
using GenServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Util;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.Mobile;
using Utility.Standard.Dto.UIC;
using Utility.Standard.Dto.User;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using System.Linq;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace EntServiceLayer.Standard.Service.Impl.CommandService.MobileCommandService
{
    /// <summary>
    /// Each public method is a self-contained request handler: no method needs another to have been
    /// called first, because the fields are set only in the constructor.
    /// </summary>
    public class MobileCommandService_V2 : IMobileCommandService
    {


        #region --Private fields--
        /// <summary>
        /// Shared by every call on this instance and tagged with this type, so log lines from all
        /// methods share one logger category.
        /// </summary>
        private AppLogger logger = new AppLogger(typeof(MobileCommandService_V2));
        private readonly IEntClientQueryService _entClientQueryService;
        private readonly IPaymentQueryService _paymentQueryService;
        private readonly IPaymentCommandService _paymentCommandService;
        private readonly IMRegistrationCommandService _mRegistrationCommandService;
        private readonly IMAlertQueryService _mAlertQueryService;
        private readonly IMAlertCommandService _mAlertCommandService;
        /// <summary>
        /// Supplies token validation, error-detail extraction, exception recording and the
        /// AlterUICMasterNew audit write used by the payment and history methods.
        /// </summary>
        private readonly MobileServiceUtil _mobileServiceUtil;
        /// <summary>
        /// Reached only through AlterUICMaster, which writes the audit rows for login,
        /// registration, the two alert methods and forgot-password.
        /// </summary>
        private readonly UICMasterDao _UICMasterDao;
        private readonly ActivityLog _ActivityLog;
        /// <summary>
        /// Stores the tokens issued at login, reads a token's owner for payment history, and
        /// records error reports sent by the client.
        /// </summary>
        private readonly MobileDao _MobileDao;
        private readonly IMvUserRoleQueryService _MvUserRoleQueryService;
        private readonly IUserQueryService _userQueryService;
        private readonly IWebPaymentCommandService _webPaymentCommandService;
        private readonly IMvUserQueryService _MvUserQueryService;
        private readonly ICdLocationQueryService _CdLocationQueryService;
        private readonly IMvRoleQueryService _MvRoleQueryService;
        private readonly IMvUserCommandService _MvUserCommandService;
        #endregion


        /// <summary>
        /// Only stores each dependency and does no null checks, so a missing one fails only when a
        /// method that uses it runs.
        /// </summary>
        public MobileCommandService_V2(IEntClientQueryService iEntClientQueryService,
            IPaymentQueryService paymentQueryService, IPaymentCommandService paymentCommandService, 
            IMRegistrationCommandService mRegistrationCommandService, IMAlertQueryService mAlertQueryService, IMAlertCommandService mAlertCommandService,
              MobileServiceUtil mobileServiceUtil,UICMasterDao uICMasterDao,ActivityLog activityLog, MobileDao mobileDao,
              IMvUserQueryService mvUserQueryService,
              IMvUserRoleQueryService mvUserRoleQueryService,
              IUserQueryService userQueryService,
            ICdLocationQueryService cdLocationQueryService,
            IMvRoleQueryService mvRoleQueryService, IWebPaymentCommandService webPaymentCommandService,
            IMvUserCommandService mvUserCommandService
            )
        {
            _MvRoleQueryService = mvRoleQueryService;
            _CdLocationQueryService = cdLocationQueryService;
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
            _webPaymentCommandService = webPaymentCommandService;
            _MvUserCommandService = mvUserCommandService;
        }

        /// <summary>
        /// Authenticates a mobile user and, on success, fills the profile and issues a token. A
        /// profile is filled only when the credentials pass, an MvUser row exists and the user has
        /// at least one role; a user whose status is "I" is returned with IsActivated false and no
        /// token. When the credentials fail, the method only works out IsExpired from the first
        /// role's location and the user's begin date. Unlike the other handlers, an exception here
        /// is audited and then rethrown to the caller.
        /// </summary>
        public MUserDto UserAuthJSONService(MAuthRequestDto mAuthRequestDto, SessionContext sessionContext)
        {
            logger.info("Mobile User authentication process is started.");
            logger.debug("Entering in EntMobileServiceImpl.UserAuthJSONService().");
            // The password is read here but never added to inputParams, so the audit RequestXml
            // and the request log carry only the user name.
            string userName = mAuthRequestDto.UserId;
            string password = mAuthRequestDto.Password; 



            Dictionary<String, Object> inputParams = new Dictionary<String, Object>();
            inputParams.Add("username", userName);


            logger.info("Request TimeStamp: " + DateTime.Now.ToString());
            logger.info("Requestes: " + "username" + ":" + userName);

            bool isUserAuthanticated = false;
            // These defaults are what the caller gets on any path that sets neither flag, for
            // example a user with no roles.
            MUserDto mUserDto = new MUserDto();
            mUserDto.IsActivated = true;
            mUserDto.IsExpired = false;
            UICMasterDto uICMaster = new UICMasterDto();
            string uicErrorMsg = string.Empty;
            try
            {
                // Opens the audit record for this request; the finally block fills in its outcome
                // on the same instance.
                uICMaster = new UICMasterDto()
                {
                    InterfaceType = "MD",
                    Operation = "AUTH",
                    RequestXml = AppUtil.GiveStringOfParas(inputParams),
                    LastUpdTs = StringUtil.ConvertToDateTime(DateTime.Now),
                    LastUpdUser = "MD",
                    WorkStation = sessionContext.WorkstationId,
                    OfficeId = UtilSettings.Mobile_Office_ID
                };

                // The insert comes before any lookup so that a row exists even when a later step
                // throws; the finally block then updates that row.
                AlterUICMaster(uICMaster, true);


                // Collects the messages raised by AuthenticateUser; its first error code becomes
                // ErrorCodes in the response.
                AppErrors errors = new AppErrors();
                string userStatusInd = string.Empty;


                bool passwordExpired = false;
                bool isPasswordBlank = false;
                // A null UserId throws here. That is caught by the outer handler, which audits the
                // failure and rethrows. The user row is read before authentication because the
                // failure branch also reads it.
                userName = userName.Trim();
                MvUserDto mvUserDto = _MvUserQueryService.getMvUserDto(userName);

                // The result of this call picks the branch. The ref flags and userStatusInd are
                // filled by the callee, and errors receives any failure messages.
                if (_userQueryService.AuthenticateUser(sessionContext, errors, userName.Trim(), password, ref passwordExpired, ref isPasswordBlank, ref userStatusInd, false, string.Empty))
                {
                    if (mvUserDto != null)
                    {
                        // An authenticated user with no roles gets no profile and no token; the
                        // DTO keeps its defaults.
                        List<MvUserRoleDto> mvUserRoleDtos = _MvUserRoleQueryService.getMvUserRoleDtoListByUserId(userName);
                        if (mvUserRoleDtos.Count > 0)
                        {

                            // Locations are fetched for the first role's user id. Every role in
                            // the list was fetched by the same userName.
                            List<CdLocationDto> cdLocations = _CdLocationQueryService.getCdLocationGivenUserId(mvUserRoleDtos[0].UserId);

                            // The group join flattened with "from cdLocation in b" acts as an
                            // inner join, so roles whose LocId has no matching location drop out;
                            // roles at offices of type "D" are then removed. Example: roles at
                            // location A (OffType "D") and B (OffType "R") leave only the role at
                            // B.
                            var mvUserRoleAndCdLocations = (from mvUserRole in mvUserRoleDtos
                                                            join cdLocation in cdLocations
                                                            on mvUserRole.LocId equals cdLocation.LocId into b
                                                            from cdLocation in b
                                                            select new
                                                            {
                                                                mvUserRole,
                                                                cdLocation
                                                            }).Where(a => a.cdLocation.OffType != "D").Select(a => a.mvUserRole).ToList();
                            CdLocationDto cdLocationDto = null;
                            if (mvUserRoleAndCdLocations.Count > 0)
                            {
                                cdLocationDto = cdLocations.FirstOrDefault(a => a.LocId == mvUserRoleAndCdLocations[0].LocId);
                            }
                            // The primary role is the first role left after filtering; if every
                            // role was dropped, it falls back to the first role as listed.
                            // Example: if both roles sit at "D" offices, the first listed role is
                            // used.
                            MvUserRoleDto primaryUserRoleDto = mvUserRoleAndCdLocations.Count > 0 ? mvUserRoleAndCdLocations[0] : mvUserRoleDtos[0];
                            // Only status "I" deactivates. Any other value, including empty,
                            // counts as active; a null status throws and is rethrown by the outer
                            // handler.
                            if (mvUserDto.UserStatusInd.Equals("I"))
                            {
                                mUserDto.IsActivated = false;

                            }
                            else
                            {
                                mUserDto.IsActivated = true;
                            }
                            if (mUserDto.IsActivated)
                            {
                                // The role's RoleName and the client's TIN both feed the profile
                                // below; the client is looked up by the user's account number.
                                MvRoleDto mvRoleDto = _MvRoleQueryService.getMvRoleDto(primaryUserRoleDto.RoleId);
                                EntClientDto entClientDto = this._entClientQueryService.getEntDetalsByCAN(mvUserDto.AccountNo);

                                mUserDto.UserId = mvUserDto.UserId;
                                mUserDto.UserName = mvUserDto.UserName;
                                mUserDto.UserType = mvUserDto.UserType;
                                mUserDto.RoleId = Convert.ToString(primaryUserRoleDto.RoleId);
                                mUserDto.Jur = mvUserDto.Jur;
                                mUserDto.EmailId = mvUserDto.UserEmail;
                                mUserDto.ContactNo = string.Empty;
                                mUserDto.AccountNo = mvUserDto.AccountNo;
                                mUserDto.CreateUserId = mvUserDto.CreateUserid;
                                // CreateTs is converted to a DateTime and then formatted by
                                // StringUtil, while LastUpdTs uses the default ToString, so the
                                // two timestamps can differ in format.
                                mUserDto.CreateTs = StringUtil.DateToString(Convert.ToDateTime(mvUserDto.CreateTs));
                                mUserDto.LastUpdTs = mvUserDto.LastUpdTs.ToString();
                                mUserDto.LastUpdUserId = mvUserDto.LastUpdUserid;
                                mUserDto.Location = primaryUserRoleDto.LocId;
                                mUserDto.RoleName = mvRoleDto.RoleName;
                                mUserDto.OfficeId = primaryUserRoleDto.OfficeId;
                                // This is the only place isUserAuthanticated becomes true, so
                                // IsAuthenticated needs both valid credentials and an active user.
                                isUserAuthanticated = true;


                                // The account number and TIN are kept only for a positive account
                                // with a matching enterprise client. Example: account 0, or an
                                // account with no client row, is returned as 0 and TIN is left
                                // unset.
                                if (mvUserDto.AccountNo > 0 && entClientDto != null)
                                {

                                    mUserDto.AccountNo = mvUserDto.AccountNo;
                                    mUserDto.TIN = entClientDto == null ? 0 : entClientDto.tin;

                                }
                                else
                                {
                                    mUserDto.AccountNo = 0;
                                }



                            }
                            mUserDto.IsAuthenticated = isUserAuthanticated;
                            mUserDto.IsInternal = false;
                            // Empty when AuthenticateUser added no errors; otherwise the code of
                            // the first error.
                            mUserDto.ErrorCodes = GetErrorMessagCode(errors);

                            // A token is issued only when the user is both active and
                            // authenticated.
                            if (mUserDto.IsActivated && mUserDto.IsAuthenticated)
                            {
                                logger.info(" MUserAuthJSONService.UserAuthJSONService(): Token Generation Process Start");

                                try
                                {
                                    // The token is a random GUID string. It is stored with
                                    // START_TS set to now and END_TS set that many minutes later
                                    // by ValidTokenTimeDuration; example: a setting of 30 gives a
                                    // token valid for 30 minutes from login.
                                    string token_id = Guid.NewGuid().ToString();

                                    MTokenDto TokenDto = new MTokenDto();
                                    TokenDto.TOKEN_ID = token_id;
                                    TokenDto.USER_ID = userName;
                                    TokenDto.START_TS = DateTime.Now;
                                    TokenDto.END_TS = TokenDto.START_TS.AddMinutes(UtilSettings.ValidTokenTimeDuration);
                                    _MobileDao.InsertMCSMDTokenDto(TokenDto);
                                    mUserDto.TokenID = TokenDto.TOKEN_ID;
                                }
                                catch (Exception exception)
                                {
                                    mUserDto.IsAuthenticated = false;
                                    mUserDto.Location = UtilSettings.WebUserLocation;
                                    mUserDto.RoleName = UtilSettings.WebUserId;
                                    mUserDto.IsInternal = false;
                                    logger.fatal("Exception in MUserAuthJSONService.UserAuthJSONService(): Exception occurred while generating TOKEN:" + exception);


                                }
                                logger.info(" MUserAuthJSONService.UserAuthJSONService(): Token Generation Process End");
                            }
                        }

                    }

                }
                else
                {

                    // Failed credentials: IsAuthenticated stays false, and the only other flag
                    // worked out is IsExpired.
                    mUserDto.IsAuthenticated = isUserAuthanticated;
                    List<MvUserRoleDto> mvUserRoleDtos = _MvUserRoleQueryService.getMvUserRoleDtoListByUserId(userName);
                    if (mvUserRoleDtos.Count > 0)
                    {

                        // Only the first role's location is checked here, with no filtering by
                        // office type.
                        CdLocationDto cdLocationDto = _CdLocationQueryService.getCdLocationDto(mvUserRoleDtos[0].LocId);
                        if (cdLocationDto != null && cdLocationDto.OffType != "D")
                        {
                            // The account counts as expired only when its begin date is after
                            // today. Example: a begin date of tomorrow sets IsExpired true; today
                            // or earlier leaves the default false.
                            if (mvUserDto.UserBeginDt <= DateTime.Now.Date)
                            {
                            }
                            else
                            {
                                mUserDto.IsExpired = true;
                            }
                        }
                        else {
                            // A missing location or a type "D" office forces IsExpired to false.
                            mUserDto.IsExpired = false;
                        }
                    }


                }

            }
            catch (Exception e)
            {
               
                // uicErrorMsg is set only in this handler, so a non-blank value in the finally
                // block means the request threw.
                uicErrorMsg = e.Message;
                logger.fatal("Exception in UserAuthJSONService():" + e);
                // The finally block runs before the exception reaches the caller, so the audit row
                // is updated with status "01" first. The return at the end of the method is
                // skipped on this path.
                throw new Exception("Exception in UserAuthJSONService():" + e.Message, e);
            }
            finally
            {

                // The response is always serialized for the log line, but on failure it is not
                // stored in the audit row.
                string responseXml = StringUtil.getSerializedXml(typeof(MUserDto), mUserDto);
                if (StringUtil.isNotBlank(uicErrorMsg))
                {
                    uICMaster.FailureReason = uicErrorMsg;
                    uICMaster.ResponseXml = string.Empty;
                    uICMaster.ReturnStatus = "01";
                }
                else
                {
                    uICMaster.ResponseXml = responseXml;
                    uICMaster.ReturnStatus = "00";
                }
                uICMaster.LastUpdTs = System.DateTime.Now;
                // Updates the row that was inserted at the start, through the same DTO instance.
                this.AlterUICMaster(uICMaster, false);

                logger.info("Response: " + responseXml);
                logger.info("Response TimeStamp: " + DateTime.Now.ToString());


            }

            logger.debug("Exiting UserAuthJSONService().");
            logger.info("Mobile User authentication process is completed.");
            return mUserDto;

        }

        /// <summary>
        /// Audits the registration request and hands the whole process to the registration command
        /// service, returning that service's response as it is. Any exception is turned into a
        /// response with IsValidUser false, PassFailFlag 2 and the generic IRPMBL001 message, and
        /// is not rethrown.
        /// </summary>
        public MRegistrationRespDto ExecuteRegistration(MRegistrationReqDto mRegRequestpDto, SessionContext sessionContext)
        {

            logger.debug("Entering in EntMobileServiceImpl.ExecuteRegistration().");
            Dictionary<String, Object> inputParams = new Dictionary<String, Object>();
            MRegistrationRespDto mRegistrationResponseDto = new MRegistrationRespDto();
            string uicErrorMsg = string.Empty;
            var _UICMasterDto = new UICMasterDto();

            AppErrors errors = new AppErrors();


            try
            {
                // This ProblemDto matters only if the call below throws; on success the service's
                // response replaces the whole DTO.
                mRegistrationResponseDto.ProblemDto = new MProblemDtos();

                _UICMasterDto = new UICMasterDto()
                {
                    InterfaceType = "MD",
                    Operation = "AUTH",
                    RequestXml = JsonConvert.SerializeObject(mRegRequestpDto),
                    LastUpdTs = StringUtil.ConvertToDateTime(DateTime.Now),
                    LastUpdUser = "MD",
                    WorkStation = sessionContext.WorkstationId,
                    OfficeId = UtilSettings.Mobile_Office_ID
                };

                AlterUICMaster(_UICMasterDto, true);


                mRegistrationResponseDto = _mRegistrationCommandService.ExecuteRegistrationProcess(mRegRequestpDto, sessionContext);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in ExecuteRegistration():" + ex);
                uicErrorMsg = ex.Message;
                // If the registration service threw, the assignment never happened, so this
                // changes the original response object and gives it a fresh problem object.
                mRegistrationResponseDto.ProblemDto = new MProblemDtos();
                mRegistrationResponseDto.IsValidUser = false;
                mRegistrationResponseDto.ProblemDto.PassFailFlag = 2;
                mRegistrationResponseDto.ProblemDto.Messages = UtilSettings.ErrorMessages(ErrorMessages.IRPMBL001);
            }
            finally
            {


                // Serialized in both outcomes; on failure the XML is only logged, because the
                // audit row gets an empty ResponseXml.
                string responseXml = StringUtil.getSerializedXml(typeof(MRegistrationRespDto), mRegistrationResponseDto);

                if (StringUtil.isNotBlank(uicErrorMsg))
                {
                    _UICMasterDto.FailureReason = uicErrorMsg;
                    _UICMasterDto.ResponseXml = string.Empty;
                    _UICMasterDto.ReturnStatus = "01";
                }
                else
                {
                    _UICMasterDto.ResponseXml = responseXml;
                    _UICMasterDto.ReturnStatus = "00";
                }
                _UICMasterDto.LastUpdTs = System.DateTime.Now;
                AlterUICMaster(_UICMasterDto, false);

                logger.info("Response: " + responseXml);
                logger.info("Response TimeStamp: " + DateTime.Now.ToString());

            }
            logger.debug("Exiting from EntMobileServiceImpl.ExecuteRegistration().");
            return mRegistrationResponseDto;
        }

        /// <summary>
        /// Checks the token and, when it passes, hands the comma-separated invoice numbers and user
        /// id to the web payment service, whose response becomes the result. A rejected token
        /// returns flag CanRetry, message IRPMBL010 and Count 1. Any exception returns CanNotRetry
        /// with IRPMBL001 and is also stored through InsertExceptionDetails under operation "IPA".
        /// </summary>
        public MPaymentRespDto InitPaymentAddToCart(MInitPaymentReqDto mInitPaymentReqDto, SessionContext sessionContext)
        {
            logger.debug("Entering into EntMobileServiceImpl.InitPaymentAddToCart()");
            int count = 0;
            string uicErrorMsg = string.Empty;
            AppErrors errors = new AppErrors();
            UICMasterDto uicMaster = null;
            MPaymentRespDto mPaymentRespDto = new MPaymentRespDto();
            Dictionary<String, Object> inputParams = new Dictionary<String, Object>();
            try
            {
                // Example: "101,102" becomes [101, 102]. A null string, an empty entry such as
                // "101,,102", or a non-numeric entry throws before the audit record exists, so
                // uicMaster stays null and the finally block skips the audit update.
                List<int> invoiceNoList = mInitPaymentReqDto.InvoiceNo.Split(',').Select(a => Convert.ToInt32(a)).ToList();

                mPaymentRespDto.ProblemDtos = new MProblemDtos();
                inputParams.Add("TokenID", mInitPaymentReqDto.TOKEN_ID);
                inputParams.Add("InvoiceNos", mInitPaymentReqDto.InvoiceNo);


                logger.info("InitPaymentAddToCart - Request TimeStamp: " + DateTime.Now.ToString());
                logger.info("InitPaymentAddToCart - between");
                logger.info("InitPaymentAddToCart - Requestes: " + AppUtil.GiveStringOfParas(inputParams));
                logger.info("InitPaymentAddToCart - after");

                logger.info("InitPaymentAddToCart - before ucmaste");
                // Passing null asks the helper to create the audit record for operation "IPA". The
                // returned instance is kept so the finally block can update it.
                uicMaster = _mobileServiceUtil.AlterUICMasterNew(sessionContext, null, "MD", "IPA", inputParams, string.Empty, "MD", true);
                logger.info("InitPaymentAddToCart - after ucmaste");
                string tokenId = mInitPaymentReqDto.TOKEN_ID;
                // ValidateToken takes the token by ref and may replace it; its problem object
                // becomes the response's until the payment call below replaces the whole response.
                mPaymentRespDto.ProblemDtos = _mobileServiceUtil.ValidateToken(ref tokenId);
                if (mPaymentRespDto.ProblemDtos.PassFailFlag != ((int)MMobileErrorFlags.CanRetry))
                {
                    logger.info("InitPaymentAddToCart - true");
                    // paymentErrors is separate from errors, so anything the payment service
                    // collects there is not folded in by the error check below.
                    AppErrors paymentErrors = new AppErrors();
                    mPaymentRespDto = _webPaymentCommandService.PaymentFromWebService(invoiceNoList, mInitPaymentReqDto.UserId, paymentErrors, sessionContext);
                    logger.info("InitPaymentAddToCart - false");
                }
                else
                {
                    // Count goes into ProblemDtos.Count and is 1 only when the token was rejected.
                    count++;
                    mPaymentRespDto.ProblemDtos.PassFailFlag = ((int)MMobileErrorFlags.CanRetry);
                    errors.addAppError(new AppError(UtilSettings.ErrorMessages(ErrorMessages.IRPMBL010), true));
                }


                // extractErrors returns non-null only when errors holds entries. A flag of 0 is
                // raised to CanNotRetry, and a CanRetry flag from the token path is kept. The
                // message shown is the first extracted error.
                if (AppUtil.extractErrors(errors) != null)
                {

                    mPaymentRespDto.ProblemDtos.PassFailFlag = (mPaymentRespDto.ProblemDtos.PassFailFlag == 0) ? (int)MMobileErrorFlags.CanNotRetry : mPaymentRespDto.ProblemDtos.PassFailFlag;
                    MErrorDto MerrorDto = _mobileServiceUtil.ExtractErrorDetails(errors);
                    mPaymentRespDto.ProblemDtos.Messages = MerrorDto.ErrorList[0].ErrorMessage;
                }
                mPaymentRespDto.ProblemDtos.Count = count;
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in EntMobileServiceImpl.InitPaymentAddToCart()-Data[" + AppUtil.GiveStringOfParas(inputParams) + "]@" + exception.Message, exception);
                uicErrorMsg = exception.Message;
                // The generic IRPMBL001 error is added so the extraction has an entry, but the
                // response message is then set directly from the same setting.
                errors.addAppError(new AppError(UtilSettings.ErrorMessages(ErrorMessages.IRPMBL001), true));
                MErrorDto merrorDto = _mobileServiceUtil.ExtractErrorDetails(errors);
                mPaymentRespDto.ProblemDtos = new MProblemDtos();
                mPaymentRespDto.ProblemDtos.PassFailFlag = (int)MMobileErrorFlags.CanNotRetry;
                mPaymentRespDto.ProblemDtos.Messages = UtilSettings.ErrorMessages(ErrorMessages.IRPMBL001);
                // Records the exception with the request's user id, the logged parameters and
                // operation code "IPA".
                _mobileServiceUtil.InsertExceptionDetails(exception.Message, mInitPaymentReqDto.UserId, inputParams, "IPA");
            }
            finally
            {
                string responseXml = StringUtil.getSerializedXml(typeof(MPaymentRespDto), mPaymentRespDto);
                // uicMaster is null when the failure happened before the audit record was created,
                // for example on a bad invoice list.
                if (uicMaster != null)
                {
                    if (StringUtil.isNotBlank(uicErrorMsg))
                    {
                        uicMaster.FailureReason = uicErrorMsg;
                        uicMaster.ResponseXml = string.Empty;
                        uicMaster.ReturnStatus = "01";
                    }
                    else
                    {
                        uicMaster.ResponseXml = responseXml;
                        uicMaster.ReturnStatus = "00";
                    }
                    uicMaster.LastUpdTs = System.DateTime.Now;
                    // On failure ResponseXml was just cleared, so the helper receives an empty
                    // response string along with status "01".
                    _mobileServiceUtil.AlterUICMasterNew(sessionContext, uicMaster, "MD", "IPA", inputParams, uicMaster.ResponseXml, "MD", false);
                }

                logger.info("InitPaymentAddToCart - Response: " + responseXml);
                logger.info("InitPaymentAddToCart - Response TimeStamp: " + DateTime.Now.ToString());
            }
            logger.debug("Entering into EntMobileServiceImpl.InitPaymentAddToCart()");
            return mPaymentRespDto;
        }

        /// <summary>
        /// Returns the payment history of the requested account when the token passes and its owner
        /// may read that account. Every rejection, whether a bad token, an unknown owner or another
        /// user's account, gives the same CanRetry flag with message IRPMBL010 and Count 1. An
        /// exception returns CanNotRetry with IRPMBL001 and is recorded under operation "PH".
        /// </summary>
        public MPaymentHistListDto GetPaymentHistory(MAccountReqDto mAccountReqDto, SessionContext sessionContext)
        {
            logger.debug("Entering into EntMobileServiceImpl.GetPaymentHistory()");
            Dictionary<String, Object> inputParams = new Dictionary<String, Object>();
            inputParams.Add("TokenID", mAccountReqDto.TOKEN_ID);
            // inputParams is filled before the try block, so the handler can log and record the
            // token and account number with any exception.
            inputParams.Add("accountNbr", mAccountReqDto.can.ToString());
            logger.info("GetPaymentHistory - Request TimeStamp: " + DateTime.Now.ToString());
            logger.info("GetPaymentHistory - Requestes: " + AppUtil.GiveStringOfParas(inputParams));
            MPaymentHistListDto mPaymentHistListDto = new MPaymentHistListDto();
            AppErrors errors = new AppErrors();
            int count = 0;
            string uicErrorMsg = string.Empty;
            UICMasterDto uicMaster = null;

            try
            {
                // Creates the audit record for operation "PH"; the finally block updates this
                // instance.
                uicMaster = _mobileServiceUtil.AlterUICMasterNew(sessionContext, null, "MD", "PH", inputParams, string.Empty, "MD", true);
                string tokenId = mAccountReqDto.TOKEN_ID;
                // The token id may be updated by ValidateToken, and that possibly updated value is
                // what FetchTokenDetails looks up.
                mPaymentHistListDto.ProblemDtos = _mobileServiceUtil.ValidateToken(ref tokenId);
                // A valid token reads the history of its own user's account, or of any account
                // when its user is internal.
                MvUserDto tokenUser = mPaymentHistListDto.ProblemDtos.PassFailFlag != ((int)MMobileErrorFlags.CanRetry) ? _MvUserQueryService.getMvUserDto(_MobileDao.FetchTokenDetails(tokenId).USER_ID) : null;
                if (tokenUser != null && (tokenUser.UserType == "I" || tokenUser.AccountNo == Convert.ToInt32(mAccountReqDto.can)))
                {
                    // The account number is converted from the request's can value, the same
                    // conversion the owner check uses.
                    List<MPaymentHistDto> mPaymentHistDtoList = _paymentQueryService.GetPaymentHistory(Convert.ToInt32(mAccountReqDto.can));
                    mPaymentHistListDto.PaymentHistoryDtos = mPaymentHistDtoList;
                }
                else
                {
                    count++;
                    mPaymentHistListDto.ProblemDtos.PassFailFlag = ((int)MMobileErrorFlags.CanRetry);
                    errors.addAppError(new AppError(UtilSettings.ErrorMessages(ErrorMessages.IRPMBL010), true));
                }
                if (AppUtil.extractErrors(errors) != null)
                {
                    // Same promotion as in the payment method: a flag of 0 becomes CanNotRetry,
                    // and the CanRetry from a rejected request is kept.
                    mPaymentHistListDto.ProblemDtos.PassFailFlag = (mPaymentHistListDto.ProblemDtos.PassFailFlag == 0) ? (int)MMobileErrorFlags.CanNotRetry : mPaymentHistListDto.ProblemDtos.PassFailFlag;
                    MErrorDto merrorDto = _mobileServiceUtil.ExtractErrorDetails(errors);
                    mPaymentHistListDto.ProblemDtos.Messages = merrorDto.ErrorList[0].ErrorMessage;
                }
                mPaymentHistListDto.ProblemDtos.Count = count;
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in EntMobileServiceImpl.GetPaymentHistory()-Data[" + AppUtil.GiveStringOfParas(inputParams) + "]@" + exception.Message, exception);
                uicErrorMsg = exception.Message;
                errors.addAppError(new AppError(UtilSettings.ErrorMessages(ErrorMessages.IRPMBL001), true));
                MErrorDto merrorDto = _mobileServiceUtil.ExtractErrorDetails(errors);
                mPaymentHistListDto.ProblemDtos = new MProblemDtos();
                mPaymentHistListDto.ProblemDtos.PassFailFlag = (int)MMobileErrorFlags.CanNotRetry;
                mPaymentHistListDto.ProblemDtos.Messages = UtilSettings.ErrorMessages(ErrorMessages.IRPMBL001);
                // The exception record is keyed by the account number, because this request
                // carries no user id.
                _mobileServiceUtil.InsertExceptionDetails(exception.Message, mAccountReqDto.can.ToString(), inputParams, "PH");
            }
            finally
            {
                string responseXml = StringUtil.getSerializedXml(typeof(MPaymentHistListDto), mPaymentHistListDto);
                if (StringUtil.isNotBlank(uicErrorMsg))
                {
                    uicMaster.FailureReason = uicErrorMsg;
                    uicMaster.ResponseXml = string.Empty;
                    uicMaster.ReturnStatus = "01";
                }
                else
                {
                    uicMaster.ResponseXml = responseXml;
                    uicMaster.ReturnStatus = "00";
                }
                uicMaster.LastUpdTs = System.DateTime.Now;
                // Sends the outcome for operation "PH"; on failure ResponseXml is empty and the
                // status is "01".
                _mobileServiceUtil.AlterUICMasterNew(sessionContext, uicMaster, "MD", "PH", inputParams, uicMaster.ResponseXml, "MD", false);

                logger.info("InitPaymentAddToCart - Response: " + responseXml);
                logger.info("InitPaymentAddToCart - Response TimeStamp: " + DateTime.Now.ToString());
            }
            logger.debug("Entering into EntMobileServiceImpl.GetPaymentHistory()");
            return mPaymentHistListDto;
        }

        /// <summary>
        /// Updates a mobile user's alert settings when the token passes. isUpdated is true only
        /// when the alert service reports at least one updated row. If the token is rejected, no
        /// update runs, isUpdated is left unset, and the ValidateToken problem object is returned.
        /// An exception returns PassFailFlag 2 with IRPMBL001 and is not rethrown.
        /// </summary>
        public MAlertStatusRespDto AlertsStatusProcess(MAlertStatusDtoList mdAlertStatusDto, SessionContext sessionContext)
        {
            logger.debug("Entering in EntMobileServiceImpl.AlertsStatusProcess().");
            MAlertStatusRespDto _MAlertStatusRespDto = new MAlertStatusRespDto();
            MProblemDtos _MProblemDtos = new MProblemDtos();
            _MAlertStatusRespDto.ProblemDto = _MProblemDtos;
            UICMasterDto uicDto = new UICMasterDto();
            string uicErrorMsg = string.Empty;
            try
            {
                // This audit record sets no OfficeId, unlike the login, registration and
                // forgot-password records; the full alert request is serialized into it.
                uicDto = new UICMasterDto()
                {
                    InterfaceType = "MD",
                    Operation = "AUTH",
                    RequestXml = JsonConvert.SerializeObject(mdAlertStatusDto),
                    LastUpdTs = StringUtil.ConvertToDateTime(DateTime.Now),
                    LastUpdUser = "MD",
                    WorkStation = sessionContext.WorkstationId
                };

                AlterUICMaster(uicDto, true);
                string tokenId = mdAlertStatusDto.TOKEN_ID;
                // Replaces the pre-built problem object, so the response always carries the
                // validation result.
                _MAlertStatusRespDto.ProblemDto = _mobileServiceUtil.ValidateToken(ref tokenId);
                if (_MAlertStatusRespDto.ProblemDto.PassFailFlag != ((int)MMobileErrorFlags.CanRetry))
                {
                    // The whole request DTO, including its status list, goes to the alert command
                    // service; the returned count is the only signal of success.
                    int retUpdatedCount = _mAlertCommandService.updateAlertsMobileUserDto(mdAlertStatusDto, sessionContext);
                    if (retUpdatedCount > 0)
                    {
                        _MAlertStatusRespDto.isUpdated = true;
                    }
                    else
                    {
                        _MAlertStatusRespDto.isUpdated = false;
                    }
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in AlertsStatusProcess():" + ex);
                uicErrorMsg = ex.Message;
                // A fresh problem object replaces whatever ValidateToken returned, so the
                // exception's flag and message are not mixed with earlier results.
                _MAlertStatusRespDto.ProblemDto = new MProblemDtos();
                _MAlertStatusRespDto.ProblemDto.PassFailFlag = 2;
                _MAlertStatusRespDto.ProblemDto.Messages = UtilSettings.ErrorMessages(ErrorMessages.IRPMBL001);

            }
            finally
            {
                string responseXml = StringUtil.getSerializedXml(typeof(MAlertStatusRespDto), _MAlertStatusRespDto);

                if (StringUtil.isNotBlank(uicErrorMsg))
                {
                    uicDto.FailureReason = uicErrorMsg;
                    uicDto.ResponseXml = string.Empty;
                    uicDto.ReturnStatus = "01";
                }
                else
                {
                    uicDto.ResponseXml = responseXml;
                    uicDto.ReturnStatus = "00";
                }
                uicDto.LastUpdTs = System.DateTime.Now;
                AlterUICMaster(uicDto, false);

                logger.info("Response: " + responseXml);
                logger.info("Response TimeStamp: " + DateTime.Now.ToString());


            }
            logger.debug("Exiting from EntMobileServiceImpl.AlertsStatusProcess().");
            return _MAlertStatusRespDto;
        }

        /// <summary>
        /// Returns the user's alert settings as name and flag pairs, echoing the request's TOKEN_ID
        /// and USER_ID. If the token is rejected, no alerts are read and the list comes back empty
        /// with the validation problem object. An exception sets PassFailFlag 2 and IRPMBL001 on
        /// the current problem object and is not rethrown.
        /// </summary>
        public MAlertStatusDtoList GetAlertsStatus(MAlertStatusDtoList mdAlertStatusDto, SessionContext sessionContext)
        {
            logger.debug("Entering in EntMobileServiceImpl.GetAlertsStatus().");
            // Starting with an empty list lets the mapping loop run harmlessly when the token was
            // rejected.
            List<MAlertsDto> mAlertsDtoList = new List<MAlertsDto>();
            MAlertStatusDtoList mAlertStatusDtoList2 = new MAlertStatusDtoList();
            UICMasterDto uicDto = new UICMasterDto();
            string uicErrorMsg = string.Empty;
            try
            {

                mAlertStatusDtoList2.ProblemDto = new MProblemDtos();
                uicDto = new UICMasterDto()
                {
                    InterfaceType = "MD",
                    Operation = "AUTH",
                    RequestXml = JsonConvert.SerializeObject(mdAlertStatusDto),
                    LastUpdTs = StringUtil.ConvertToDateTime(DateTime.Now),
                    LastUpdUser = "MD",
                    WorkStation = sessionContext.WorkstationId
                };

                AlterUICMaster(uicDto, true);
                string tokenId = mdAlertStatusDto.TOKEN_ID;
                mAlertStatusDtoList2.ProblemDto = _mobileServiceUtil.ValidateToken(ref tokenId);
                if (mAlertStatusDtoList2.ProblemDto.PassFailFlag != ((int)MMobileErrorFlags.CanRetry))
                {
                    // Alerts are looked up by the USER_ID sent in the request.
                    mAlertsDtoList = _mAlertQueryService.getAlertsDtoWithUserID(mdAlertStatusDto.USER_ID);

                }

                List<MAlertStatusDto> lstStatusDto = new List<MAlertStatusDto>();
                foreach (var a in mAlertsDtoList)
                {
                    var mAlertStatusDto = new MAlertStatusDto();
                    // ALLOW is compared without case, so "Y" and "y" give true and any other value
                    // gives false. Example: ALLOW "y" with TYPE "EMAIL" becomes STATUS_NAME
                    // "EMAIL", STATUS_VALUE true.
                    mAlertStatusDto.STATUS_VALUE = StringUtil.equalsIgnoreCase(a.ALLOW, "Y") ? true : false;
                    mAlertStatusDto.STATUS_NAME = a.TYPE;
                    lstStatusDto.Add(mAlertStatusDto);

                }

                mAlertStatusDtoList2.mAlertStatusDtoList = lstStatusDto;
                mAlertStatusDtoList2.TOKEN_ID = mdAlertStatusDto.TOKEN_ID;
                mAlertStatusDtoList2.USER_ID = mdAlertStatusDto.USER_ID;

            }
            catch (Exception ex)
            {
                logger.fatal("Exception in GetAlertsStatus():" + ex);
                uicErrorMsg = ex.Message;
                // The catch writes into the problem object already on the response rather than
                // creating a new one, so it relies on ProblemDto having been set earlier.
                mAlertStatusDtoList2.ProblemDto.PassFailFlag = 2;
                mAlertStatusDtoList2.ProblemDto.Messages = UtilSettings.ErrorMessages(ErrorMessages.IRPMBL001);

            }
            finally
            {
                string responseXml = StringUtil.getSerializedXml(typeof(MAlertStatusDtoList), mAlertStatusDtoList2);

                if (StringUtil.isNotBlank(uicErrorMsg))
                {
                    uicDto.FailureReason = uicErrorMsg;
                    uicDto.ResponseXml = string.Empty;
                    uicDto.ReturnStatus = "01";
                }
                else
                {
                    uicDto.ResponseXml = responseXml;
                    uicDto.ReturnStatus = "00";
                }
                uicDto.LastUpdTs = System.DateTime.Now;
                AlterUICMaster(uicDto, false);

                logger.info("Response: " + responseXml);
                logger.info("Response TimeStamp: " + DateTime.Now.ToString());


            }
            logger.debug("Exiting from EntMobileServiceImpl.GetAlertsStatus().");
            return mAlertStatusDtoList2;
        }

        /// <summary>
        /// Stores an error report sent by the mobile client and returns true only when the insert
        /// completes without throwing. An activity-log entry is written first. The method writes no
        /// UIC audit row. On an exception it returns false and stores the exception with operation
        /// code "SUELD".
        /// </summary>
        public bool SendUserErrorLogDetail(MblErrorLogReqDto mblErrorLogReqDto, SessionContext sessionContext)
        {
            logger.debug("Entering into MobileServiceImpl.SendUserErrorLogDetail()");
            bool isSuccess = false;
            Dictionary<String, Object> paramNames = new Dictionary<String, Object>();
            try
            {
                // The activity log runs with the session's user id before the session is changed,
                // so it records the caller as the session first had it.
                _ActivityLog.addActivityToLog('I', sessionContext.getUserId(), sessionContext.IPAddress, "USER ERROR LOG DETAILS", 0, 0, 0, 0, 0, " ", 0, false, sessionContext);

                // paramNames is used only when recording an exception; it holds the user id,
                // device info and method name.
                paramNames.Add("UserID", mblErrorLogReqDto.USER_ID);
                paramNames.Add("DeviceInfo", mblErrorLogReqDto.CUUID);
                paramNames.Add("PageMethodName", mblErrorLogReqDto.MethodName);
                // Overwrites the session's UserId and OfficeId with the reporting user and the
                // web-user location.
                sessionContext.UserId = mblErrorLogReqDto.USER_ID;
                sessionContext.OfficeId = UtilSettings.WebUserLocation;
                MobileUserErrorLogDto mobileUserErrorLogDto = new MobileUserErrorLogDto();
                mobileUserErrorLogDto.USER_ID = mblErrorLogReqDto.USER_ID;
                mobileUserErrorLogDto.DeviceInfo = mblErrorLogReqDto.CUUID;
                mobileUserErrorLogDto.Page = mblErrorLogReqDto.Page;
                mobileUserErrorLogDto.MethodName = mblErrorLogReqDto.MethodName;
                mobileUserErrorLogDto.ErrMessage = mblErrorLogReqDto.ErrorMessage;
                // The workstation is stored empty, and the office is the web-user location, not
                // the session's workstation.
                mobileUserErrorLogDto.WORKSTATION_ID = string.Empty;
                mobileUserErrorLogDto.CREATE_TS = DateTime.Now;
                mobileUserErrorLogDto.CREATE_USERID = mblErrorLogReqDto.USER_ID;
                mobileUserErrorLogDto.LAST_UPD_TS = DateTime.Now;
                mobileUserErrorLogDto.LAST_UPD_USERID = mblErrorLogReqDto.USER_ID;
                mobileUserErrorLogDto.OFFICE_ID = UtilSettings.WebUserLocation;
                _MobileDao.InsertIntoMobileUserFacedErrorLog(mobileUserErrorLogDto);
                isSuccess = true;
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in MobileServiceImpl.SendUserErrorLogDetail(): " + ex.Message, ex);
                _mobileServiceUtil.InsertExceptionDetails(ex.Message, mblErrorLogReqDto.USER_ID, paramNames, "SUELD");
            }
            logger.debug("Entering into MobileServiceImpl.SendUserErrorLogDetail()");
            return isSuccess;
        }

        /// <summary>
        /// Returns the code of the first error from getIrpError when extractErrors reports any
        /// errors, otherwise an empty string.
        /// </summary>
        private string GetErrorMessagCode(AppErrors errors)
        {
            string errorcode = string.Empty;
            if (AppUtil.extractErrors(errors) != null)
            {
                errorcode = errors.getIrpError()[0].ErrorCode;
            }

            return errorcode;
        }

        /// <summary>
        /// Writes the UIC audit row only when the IsUICMasterLogging setting is on; when it is off,
        /// nothing is written and false is returned. DAO exceptions are logged and swallowed, so an
        /// audit failure never breaks the request. All callers here ignore the result. IsInsert
        /// picks an insert for the opening record or an update for the closing one.
        /// </summary>
        private bool AlterUICMaster(UICMasterDto uicMaster, bool IsInsert)
        {
            logger.info("Entering into MobileServiceImpl.AlterUICMaster()");
            bool result = false;
            try
            {
                if (UtilSettings.IsUICMasterLogging)
                {
                    if (IsInsert)
                    {
                        _UICMasterDao.InsertUICMaster(uicMaster);
                        result = true;
                    }
                    else
                    {
                        _UICMasterDao.UpdateUICMaster(uicMaster);
                        result = true;
                    }
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in MobileServiceImpl.AlterUICMaster():" + ex);
            }
            logger.info("Exiting from MobileServiceImpl.AlterUICMaster()");
            return result;
        }

        /// <summary>
        /// Runs one step of the forgot-password flow. "FPASSVER" checks the secret question and
        /// answer and sets IsValidUser; "RPASSPRO" validates and then resets the password. Step
        /// names are matched without case. An unknown user adds IRPMBL015 and an unknown step adds
        /// IRPMBL010. Any collected error gives PassFailFlag 2 with the first error's message when
        /// one can be extracted; exceptions give IRPMBL001 and are not rethrown.
        /// </summary>
        public MForgotPasswordRespDto ExecuteForgotPassword(MForgotPasswordReqDto mForgotPasswordReqDto, SessionContext sessionContext)
        {
            logger.debug("Entering in EntMobileServiceImpl.ExecuteForgotPassword().");

            MForgotPasswordRespDto mForgotPasswordResponseDto = new MForgotPasswordRespDto();
            string uicErrorMsg = string.Empty;

            UICMasterDto _UICMasterDto = new UICMasterDto();

            AppErrors errors = new AppErrors();
            try
            {
                mForgotPasswordResponseDto.ProblemDto = new MProblemDtos();

                _UICMasterDto = new UICMasterDto()
                {
                    InterfaceType = "MD",
                    Operation = "AUTH",
                    RequestXml = JsonConvert.SerializeObject(new { mForgotPasswordReqDto.UserId, mForgotPasswordReqDto.ForgotPasswordStep, mForgotPasswordReqDto.SecretQuestion }),
                    LastUpdTs = StringUtil.ConvertToDateTime(DateTime.Now),
                    LastUpdUser = "MD",
                    WorkStation = sessionContext.WorkstationId,
                    OfficeId = UtilSettings.Mobile_Office_ID
                };

                AlterUICMaster(_UICMasterDto, true); //insert


                MvUserDto mvUserDto = _MvUserQueryService.getMvUserDto(mForgotPasswordReqDto.UserId);
                // The session is set to the requesting user, external and at the mobile office,
                // before any step runs, so the validation and reset calls see these values.
                sessionContext.UserId = mForgotPasswordReqDto.UserId;
                mForgotPasswordResponseDto.UserId = mForgotPasswordReqDto.UserId;
                sessionContext.IsInternal = false;
                sessionContext.OfficeId = UtilSettings.Mobile_Office_ID;
                // Built before the user check but used only by the two known steps.
                ResetPasswordDto resetPasswordDto = convertToResetPasswordDto(mForgotPasswordReqDto);
                if (mvUserDto != null)
                {
                    if (StringUtil.equalsIgnoreCase(mForgotPasswordReqDto.ForgotPasswordStep, "FPASSVER"))
                    {
                        // Validation reports only through errors; an empty error list after the
                        // call is what marks the user as valid.
                        _MvUserQueryService.validateForgotPassword(errors, resetPasswordDto);

                        if (AppUtil.extractErrors(errors) == null)
                        {
                            mForgotPasswordResponseDto.IsValidUser = true;
                        }
                        else
                        {
                            mForgotPasswordResponseDto.IsValidUser = false;
                        }

                    }
                    else if (StringUtil.equalsIgnoreCase(mForgotPasswordReqDto.ForgotPasswordStep, "RPASSPRO"))
                    {
                        bool isResetPasswordSuccess = false;
                        string ipAddress = sessionContext.IPAddress;
                        // The function name is set on the session before validation and reset, and
                        // both calls receive that session.
                        sessionContext.IrpFunction = "FORGET_PASSWORD";
                        _MvUserQueryService.validateResetPassword(errors, resetPasswordDto, sessionContext);
                        if (AppUtil.extractErrors(errors) == null)
                        {
                            // Runs only when reset validation added no errors. If validation
                            // fails, IsValidUser and IsResetPassword are left unset and the error
                            // block below sets flag 2.
                            isResetPasswordSuccess = _MvUserCommandService.ResetPassword(errors, resetPasswordDto, sessionContext, ipAddress);

                            if (isResetPasswordSuccess)
                            {
                                // IsResetPassword is true only when the command service reports
                                // success; otherwise it is false whether or not errors were added.
                                mForgotPasswordResponseDto.IsValidUser = true;
                                mForgotPasswordResponseDto.IsResetPassword = true;
                            }
                            else
                            {
                                if (AppUtil.extractErrors(errors) == null)
                                {
                                    mForgotPasswordResponseDto.IsValidUser = true;
                                    mForgotPasswordResponseDto.IsResetPassword = false;
                                }
                                else
                                {
                                    mForgotPasswordResponseDto.IsValidUser = true;
                                    mForgotPasswordResponseDto.IsResetPassword = false;
                                }
                            }

                        }

                    }
                    else
                    {
                        errors.addAppError(new AppError(UtilSettings.ErrorMessages(ErrorMessages.IRPMBL010)));
                    }

                }
                else
                {
                    errors.addAppError(new AppError(UtilSettings.ErrorMessages(ErrorMessages.IRPMBL015)));

                }


                // Errors from validation, the reset, an unknown step or an unknown user all come
                // together here.
                if (AppUtil.extractErrors(errors) != null)
                {

                    mForgotPasswordResponseDto.ProblemDto.PassFailFlag = 2;

                    MErrorDto mErrorDtoVar = _mobileServiceUtil.ExtractErrorDetails(errors);
                    // The message is set only when extraction gives at least one entry; otherwise
                    // the response has flag 2 and no message.
                    if(mErrorDtoVar != null && mErrorDtoVar.ErrorList != null && mErrorDtoVar.ErrorList.Count > 0)
                    {
                        mForgotPasswordResponseDto.ProblemDto.Messages = _mobileServiceUtil.ExtractErrorDetails(errors).ErrorList[0].ErrorMessage;
                    }
                    
                }


            }
            catch (Exception ex)
            {
                logger.fatal("Exception in ExecuteForgotPassword():" + ex);
                uicErrorMsg = ex.Message;
                // A fresh problem object, so the exception's flag and message replace any earlier
                // validation outcome.
                mForgotPasswordResponseDto.ProblemDto = new MProblemDtos();
                mForgotPasswordResponseDto.IsValidUser = false;
                mForgotPasswordResponseDto.ProblemDto.PassFailFlag = 2;
                mForgotPasswordResponseDto.ProblemDto.Messages = UtilSettings.ErrorMessages(ErrorMessages.IRPMBL001);
            }
            finally
            {
                string responseXml = StringUtil.getSerializedXml(typeof(MForgotPasswordRespDto), mForgotPasswordResponseDto);

                if (StringUtil.isNotBlank(uicErrorMsg))
                {
                    _UICMasterDto.FailureReason = uicErrorMsg;
                    _UICMasterDto.ResponseXml = string.Empty;
                    _UICMasterDto.ReturnStatus = "01";
                }
                else
                {
                    _UICMasterDto.ResponseXml = responseXml;
                    _UICMasterDto.ReturnStatus = "00";
                }
                _UICMasterDto.LastUpdTs = System.DateTime.Now;
                AlterUICMaster(_UICMasterDto, false); //update


                logger.info("Response: " + responseXml);
                logger.info("Response TimeStamp: " + DateTime.Now.ToString());
            }
            logger.debug("Exiting from EntMobileServiceImpl.ExecuteForgotPassword().");
            return mForgotPasswordResponseDto;
        }

        /// <summary>
        /// Maps the mobile request to a reset DTO. The single request Password is copied into
        /// OldPassword, Password and ConfirmPassword, so the confirmation always matches the new
        /// password. The secret question and answer are copied as they stand.
        /// </summary>
        private ResetPasswordDto convertToResetPasswordDto(MForgotPasswordReqDto mForgotPasswordReqDto) {
            ResetPasswordDto resetPasswordDto = new ResetPasswordDto();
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
