/*
 * Handles requests from the mobile app: user sign-in with a session token, registration, adding
 * invoices to a payment cart, payment history, reading and updating alert settings,
 * forgotten-password checks and resets, and logging errors the app reports. Most public methods
 * follow one pattern. They insert an audit row holding the request before doing any work. In a
 * finally block they serialize the response to XML and update that same row with ReturnStatus
 * "00", or with "01" and the failure reason when an exception was caught. Token-guarded methods
 * call ValidateToken first and treat PassFailFlag 4 as a rejected token, while caught failures
 * become PassFailFlag 2 with a configured message. Audit rows go either through the private
 * AlterUICMaster or through _mobileServiceUtil.AlterUICMasterNew, which returns the row to update
 * later.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using EntServiceLayer.Standard.Service.ICommand;
using EntServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Util;
using GenDataLayer.Standard.Dao;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Util;
using Utility.Standard.Dto.UIC;
using Utility.Standard.Dto.User;
using Utility.Standard.Dto.Mobile;
using GenServiceLayer.Standard.Service.IQuery;
using Utility.Standard.Dto.Enterprise;
using GenServiceLayer.Standard.Service.ICommand;

namespace EntServiceLayer.Standard.Service.Impl.CommandService.MobileCommandService
{
    /// <summary>
    /// <c>MobileCommandService_V1</c>
    /// This class will provide implementation for all Command methods for all services
    /// related to the Mobile Module
    /// </summary>
    public class MobileCommandService_V1 : IMobileCommandService
    {

        /// <summary>
        /// The collaborators below are set once by the constructor and then shared by every call on
        /// this instance, so concurrent requests use the same service and DAO objects.
        /// </summary>
        private IEntClientQueryService _entClientQueryService;
        private IPaymentQueryService _paymentQueryService;
        private IPaymentCommandService _paymentCommandService;
        private IMRegistrationCommandService _mRegistrationCommandService;
        private IMAlertQueryService _mAlertQueryService;
        private IMAlertCommandService _mAlertCommandService;
        /// <summary>
        /// These four are concrete classes rather than interfaces. The DAOs are reached directly
        /// here, for the audit table, the token table and the mobile error log.
        /// </summary>
        private MobileServiceUtil _mobileServiceUtil;
        private UICMasterDao _UICMasterDao;
        private ActivityLog _ActivityLog;
        private MobileDao _MobileDao;
        private IMvUserQueryService _MvUserQueryService;
        private IMvUserRoleQueryService _MvUserRoleQueryService;
        private IUserQueryService _userQueryService;
        private ICdLocationQueryService _CdLocationQueryService;
        private IMvRoleQueryService _MvRoleQueryService;
        private IWebPaymentCommandService _webPaymentCommandService;
        private IMvUserCommandService _MvUserCommandService;



        /// <summary>
        /// Stores each injected dependency in its field without checking it. A null argument only
        /// shows up later, as an exception inside the method that first uses that field.
        /// </summary>
        public MobileCommandService_V1(IEntClientQueryService iEntClientQueryService, IPaymentQueryService paymentQueryService,
                            IPaymentCommandService paymentCommandService, IMRegistrationCommandService mRegistrationCommandService,
                            IMAlertQueryService mAlertQueryService, IMAlertCommandService mAlertCommandService, MobileServiceUtil mobileServiceUtil, UICMasterDao uICMasterDao,
                            ActivityLog activityLog, MobileDao mobileDao, IMvUserQueryService mvUserQueryService, IMvUserRoleQueryService mvUserRoleQueryService,
                            IUserQueryService userQueryService, ICdLocationQueryService cdLocationQueryService, IMvRoleQueryService mvRoleQueryService,
                            IWebPaymentCommandService webPaymentCommandService, IMvUserCommandService mvUserCommandService)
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
            this._ActivityLog = (activityLog);

            this._MobileDao = mobileDao;
            this._MvUserRoleQueryService = mvUserRoleQueryService;
            this._userQueryService = userQueryService;

            _webPaymentCommandService = webPaymentCommandService;
            _MvUserCommandService = mvUserCommandService;
        }

        /// <summary>
        /// Instance field initializer, so each service object gets its own logger, tagged with this
        /// type for every log line in the methods below.
        /// </summary>
        AppLogger logger = new AppLogger(typeof(MobileCommandService_V1));

        /// <summary>
        /// Authenticates a mobile user and, on success, fills the returned MUserDto from the user
        /// record, its first usable role and enterprise data, then issues a token. Auditing wraps
        /// the whole call. An exception is logged, written to the audit row by the finally block,
        /// and rethrown wrapped, so this method does not hide failures the way the others do.
        /// </summary>
        public MUserDto UserAuthJSONService(MAuthRequestDto mAuthRequestDto, SessionContext sessionContext)
        {

            logger.info("Mobile User authentication process is started.");
            logger.debug("Entering in EntMobileServiceImpl.UserAuthJSONService().");


            // These reads run before the try block, so a null request throws here and no audit row
            // is written.
            string userId = mAuthRequestDto.UserId;
            string password = mAuthRequestDto.Password;
            Dictionary<string, Object> requestParameter = new Dictionary<string, Object>();
            // Only the user name goes into the audit parameters, so the password never reaches
            // RequestXml or the request log line.
            requestParameter.Add("username", userId);


            logger.info("Request TimeStamp: " + System.DateTime.Now.ToString());
            logger.info("Requestes: username:" + userId);


            bool isvalidUser = false;

            MUserDto userDto = new MUserDto();

            // These are the defaults the caller gets when authentication fails or no usable role
            // exists. The failure branch may later flip IsExpired.
            userDto.IsActivated = true;
            userDto.IsExpired = false;

            UICMasterDto uicMaster = new UICMasterDto();
            string strException = string.Empty;

            try
            {
                // The null-conditional on the cast means a null session context gives a null
                // WorkStation here instead of throwing. The other methods cast directly and would
                // throw.
                uicMaster = new UICMasterDto() { InterfaceType = "MD", Operation = "AUTH", RequestXml = AppUtil.GiveStringOfParas(requestParameter), LastUpdTs = StringUtil.ConvertToDateTime(DateTime.Now), LastUpdUser = "MD", WorkStation = ((BaseSessionContext)sessionContext)?.WorkstationId, OfficeId = UtilSettings.Mobile_Office_ID };
                // The audit row has to be inserted before any work, because the finally block
                // updates this same object with the response and status.
                this.AlterUICMaster(uicMaster, true);


                AppErrors errors = new AppErrors();
                string lastLoginDateStr = string.Empty;
                bool isAfterLastLogin = false;
                bool isMustChange = false;

                // The trimmed id is used for the user lookup, the role lookup and the token's
                // USER_ID. The authentication call gets it too.
                userId = userId.Trim();
                MvUserDto mvUserDto = _MvUserQueryService.getMvUserDto(userId);
                // Fills errors and the ref flags as side effects. Its boolean result alone picks
                // between the populate-and-issue-token path and the expiry-check path.
                if (_userQueryService.AuthenticateUser(sessionContext, errors, userId.Trim(), password, ref isMustChange, ref isAfterLastLogin, ref lastLoginDateStr, false, string.Empty))
                {
                    // If no user record exists despite successful authentication, no user fields
                    // are filled and no token is issued. The response keeps its defaults.
                    if(mvUserDto!=null)
                    {
                        // With no role rows at all, the whole population block is skipped, and
                        // IsAuthenticated and ErrorCodes are left unset by this method.
                        List<MvUserRoleDto> locationDtos = _MvUserRoleQueryService.getMvUserRoleDtoListByUserId(userId);

                        if (locationDtos.Count > 0)
                        {
                            // Locations are loaded for the user taken from the first role row,
                            // then matched against every role row below.
                            List<CdLocationDto> cdLocations = _CdLocationQueryService.getCdLocationGivenUserId(locationDtos[0].UserId);
                            // Inner join of roles to locations on LocId that drops locations whose
                            // OffType is "D". Outer order is kept, so the first surviving role is
                            // the earliest row not at a "D" office. Example: roles at L1 (OffType
                            // "D") and L2 (OffType "R") leave only the L2 role, so
                            // mvUserRoleDtos[0] is L2. A role whose LocId has no loaded location
                            // is dropped too.
                            List<MvUserRoleDto> mvUserRoleDtos = (from mvUserRole in locationDtos
                                                                  join cdLocation in cdLocations
                                                                  on mvUserRole.LocId equals cdLocation.LocId
                                                                  where cdLocation.OffType != "D"
                                                                  select new
                                                                  {
                                                                      mvUserRole,
                                                                      cdLocation
                                                                  }).Select(a => a.mvUserRole).ToList();

                            CdLocationDto cdLocationDto = null;

                            if (mvUserRoleDtos.Count > 0)
                            {
                                cdLocationDto = cdLocations.FirstOrDefault(a => a.LocId == mvUserRoleDtos[0].LocId);
                            }



                            // Status "I" marks the user inactive, and any other value active. A
                            // null UserStatusInd throws here, which lands in the outer catch and
                            // is rethrown.
                            if (mvUserDto.UserStatusInd.Equals("I"))
                            {
                                userDto.IsActivated = false;
                            }
                            else
                            {
                                userDto.IsActivated = true;
                            }

                            // Fields are copied and isvalidUser set only when the user is active
                            // and at least one role survived the office filter. Otherwise
                            // IsAuthenticated below ends up false even though the password was
                            // accepted.
                            if (userDto.IsActivated && mvUserRoleDtos.Count > 0)
                            {


                                // Role details come from the first surviving role's RoleId, and
                                // enterprise details from the user's account number. RoleName is
                                // read from this result below without a null check.
                                MvRoleDto mvRoleDto = _MvRoleQueryService.getMvRoleDto(mvUserRoleDtos[0].RoleId);
                                EntClientDto entClientDto = _entClientQueryService.getEntDetalsByCAN(mvUserDto.AccountNo);

                                userDto.UserId = mvUserDto.UserId;
                                userDto.UserName = mvUserDto.UserName;
                                userDto.UserType = mvUserDto.UserType;
                                // Location, OfficeId and RoleId all come from the same first
                                // surviving role, so they always describe one consistent
                                // assignment.
                                userDto.RoleId = Convert.ToString(mvUserRoleDtos[0].RoleId);
                                userDto.Jur = mvUserDto.Jur;
                                userDto.EmailId = mvUserDto.UserEmail;
                                userDto.ContactNo = string.Empty;
                                userDto.AccountNo = mvUserDto.AccountNo;
                                userDto.CreateUserId = mvUserDto.CreateUserid;
                                // The stored creation timestamp is converted and reformatted to
                                // this layer's date string. LastUpdTs below just uses the value's
                                // default ToString.
                                userDto.CreateTs = StringUtil.DateToString(Convert.ToDateTime(mvUserDto.CreateTs));
                                userDto.LastUpdTs = mvUserDto.LastUpdTs.ToString();
                                userDto.LastUpdUserId = mvUserDto.LastUpdUserid;
                                userDto.Location = mvUserRoleDtos[0].LocId;

                                userDto.RoleName = mvRoleDto.RoleName;
                                userDto.OfficeId = mvUserRoleDtos[0].OfficeId;
                                isvalidUser = true;

                                // The account number and TIN are kept only when the account is
                                // positive and an enterprise client was found. Example: AccountNo
                                // 1234 with no client found gives AccountNo 0 and no TIN.
                                if (mvUserDto.AccountNo > 0 && entClientDto != null)
                                {
                                    userDto.AccountNo = mvUserDto.AccountNo;
                                    userDto.TIN = entClientDto == null ? 0 : entClientDto.tin;
                                }
                                else
                                {
                                    userDto.AccountNo = 0;
                                }
                            }

                            userDto.IsAuthenticated = isvalidUser;
                            userDto.IsInternal = false;
                            // Carries the first error code the authentication call recorded, or an
                            // empty string when it recorded none.
                            userDto.ErrorCodes = GetErrorMessagCode(errors);

                            // A token is issued only for an active, fully authenticated user.
                            // Inactive users or users with no usable role get no TokenID.
                            if (userDto.IsActivated && userDto.IsAuthenticated)
                            {
                                logger.info(" MUserAuthJSONService.UserAuthJSONService(): Token Generation Process Start");
                                try
                                {
                                    // A fresh GUID string is the token id the app sends back on
                                    // later calls, where ValidateToken checks it.
                                    string tokenId = Guid.NewGuid().ToString();
                                    MTokenDto tokenDto = new MTokenDto();
                                    tokenDto.TOKEN_ID = tokenId;
                                    tokenDto.USER_ID = userId;
                                    tokenDto.START_TS = DateTime.Now;
                                    tokenDto.END_TS = DateTime.Now;



                                    // Runs before END_TS is moved, so at this call START_TS and
                                    // END_TS are both the creation time. The insert must come
                                    // after it.
                                    _MobileDao.ToExprieMCSMDTokenDto(tokenDto);
                                    // Token lifetime is ValidValidTokenTimeDuration minutes from
                                    // creation. Example: 30 at 10:00 gives an END_TS of 10:30 on
                                    // the inserted row.
                                    tokenDto.END_TS = tokenDto.START_TS.AddMinutes(UtilSettings.ValidTokenTimeDuration);
                                    _MobileDao.InsertMCSMDTokenDto(tokenDto);
                                    userDto.TokenID = tokenDto.TOKEN_ID;
                                }
                                catch (Exception ex)
                                {
                                    // A token failure is swallowed. The user is reported
                                    // unauthenticated with the configured web location and id in
                                    // Location and RoleName, and the call still completes with
                                    // audit status "00".
                                    userDto.IsAuthenticated = false;
                                    userDto.Location = UtilSettings.WebUserLocation;
                                    userDto.RoleName = UtilSettings.WebUserId;
                                    userDto.IsInternal = false;
                                    logger.fatal("Exception in MUserAuthJSONService.UserAuthJSONService(): Exception occurred while generating TOKEN:" + ex);
                                }
                                logger.info(" MUserAuthJSONService.UserAuthJSONService(): Token Generation Process End");

                            }

                        }
                    }

                }
                else
                {
                    // Rejected credentials always give IsAuthenticated false. The rest of this
                    // branch only works out IsExpired from the user's first role location.
                    userDto.IsAuthenticated = isvalidUser;

                    List<MvUserRoleDto> locationDtos = _MvUserRoleQueryService.getMvUserRoleDtoListByUserId(userId);
                    if (locationDtos.Count > 0)
                    {
                        // Only the first role's location is checked here, unlike the success path,
                        // which filters all roles. A missing location or a "D" office leaves
                        // IsExpired false.
                        CdLocationDto cdLocationDto = _CdLocationQueryService.getCdLocationDto(locationDtos[0].LocId);
                        if (cdLocationDto != null && cdLocationDto.OffType != "D")
                        {
                            // A begin date on or before today leaves IsExpired at its default of
                            // false. Example: a UserBeginDt of tomorrow sets IsExpired true.
                            if (mvUserDto.UserBeginDt <= DateTime.Now.Date)
                            {
                            }
                            else
                            {
                                userDto.IsExpired = true;
                            }
                        }
                        else
                        {
                            userDto.IsExpired = false;
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                // The message is saved before rethrowing, so the finally block, which runs before
                // the exception leaves the method, records status "01" with this reason.
                strException = ex.Message;
                logger.fatal("Exception in UserAuthJSONService():" + ex);
                throw new Exception("Exception in UserAuthJSONService():" + ex.Message, ex);
            }
            finally
            {
                // The response is serialized even on failure so it can be logged, but a failed
                // call stores an empty ResponseXml.
                string responseStr = StringUtil.getSerializedXml(typeof(MUserDto), userDto);

                if (StringUtil.isNotBlank(strException))
                {
                    uicMaster.FailureReason = strException;
                    uicMaster.ResponseXml = string.Empty;
                    uicMaster.ReturnStatus = "01";
                }
                else
                {
                    uicMaster.ResponseXml = responseStr;
                    uicMaster.ReturnStatus = "00";
                }
                uicMaster.LastUpdTs = System.DateTime.Now;
                AlterUICMaster(uicMaster, false);
                logger.info("Response: " + responseStr);
                logger.info("Response TimeStamp: " + System.DateTime.Now.ToString());
            }

            logger.debug("Exiting UserAuthJSONService().");
            logger.info("Mobile User authentication process is completed.");

            return userDto;
        }



        /// <summary>
        /// Audits the request and hands registration entirely to the registration command service,
        /// returning its response. Exceptions are not rethrown. They become IsValidUser false,
        /// PassFailFlag 2 and the IRPMBL001 message, and the audit row gets status "01".
        /// </summary>
        public MRegistrationRespDto ExecuteRegistration(MRegistrationReqDto mRegRequestpDto, SessionContext sessionContext)
        {
            logger.debug("Entering in EntMobileServiceImpl.ExecuteRegistration().");

            Dictionary<string, Object> requestParameter = new Dictionary<string, Object>();
            MRegistrationRespDto registrationRespDto = new MRegistrationRespDto();
            UICMasterDto uicMaster = new UICMasterDto();
            AppErrors appErrors = new AppErrors();
            string strException = string.Empty;
            try
            {
                // This placeholder only matters if an exception hits before the delegate returns.
                // On success the delegate's response replaces the whole object.
                registrationRespDto.ProblemDto = new MProblemDtos();

                // The whole request object is serialized to JSON for the audit row, under the same
                // "AUTH" operation code the sign-in uses. If this line throws, the finally block
                // updates the empty object created above, which was never inserted.
                uicMaster = new UICMasterDto() { InterfaceType = "MD", Operation = "AUTH", RequestXml = Newtonsoft.Json.JsonConvert.SerializeObject(mRegRequestpDto), LastUpdTs = StringUtil.ConvertToDateTime(DateTime.Now), LastUpdUser = "MD", WorkStation = ((BaseSessionContext)sessionContext).WorkstationId, OfficeId = UtilSettings.Mobile_Office_ID };
                this.AlterUICMaster(uicMaster, true);
                // The delegate's result replaces the local response, so any ProblemDto it returns
                // is what the caller sees.
                registrationRespDto = _mRegistrationCommandService.ExecuteRegistrationProcess(mRegRequestpDto, sessionContext);



            }
            catch (Exception ex)
            {
                logger.fatal("Exception in ExecuteRegistration():" + ex);
                strException = ex.Message;
                // A fresh problem object is used because the delegate's partial result, if any,
                // cannot be trusted after an exception.
                registrationRespDto.ProblemDto = new MProblemDtos();
                registrationRespDto.IsValidUser = false;
                registrationRespDto.ProblemDto.PassFailFlag = 2;
                registrationRespDto.ProblemDto.Messages = UtilSettings.ErrorMessages(ErrorMessages.IRPMBL001);
            }
            finally
            {
                string responseStr = StringUtil.getSerializedXml(typeof(MRegistrationRespDto), registrationRespDto);

                if (StringUtil.isNotBlank(strException))
                {
                    uicMaster.FailureReason = strException;
                    uicMaster.ResponseXml = string.Empty;
                    uicMaster.ReturnStatus = "01";
                }
                else
                {
                    uicMaster.ResponseXml = responseStr;
                    uicMaster.ReturnStatus = "00";
                }
                uicMaster.LastUpdTs = System.DateTime.Now;
                AlterUICMaster(uicMaster, false);
                logger.info("Response: " + responseStr);
                logger.info("Response TimeStamp: " + System.DateTime.Now.ToString());

            }

            logger.debug("Exiting from EntMobileServiceImpl.ExecuteRegistration().");

            return registrationRespDto;
        }
        /// <summary>
        /// Validates the token, then passes the listed invoices to the web payment service, whose
        /// response is returned whole. A rejected token gives PassFailFlag 4, Count 1 and the
        /// IRPMBL010 message. Any exception gives PassFailFlag 2 and IRPMBL001 and is recorded
        /// through InsertExceptionDetails.
        /// </summary>
        public MPaymentRespDto InitPaymentAddToCart(MInitPaymentReqDto mInitPaymentReqDto, SessionContext sessionContext)
        {
            logger.debug("Entering into EntMobileServiceImpl.InitPaymentAddToCart()");
            int intCount = 0;
            string strException = string.Empty;
            AppErrors errors = new AppErrors();
            UICMasterDto uicMaster = null;
            MPaymentRespDto mPaymentRespDto = new MPaymentRespDto();

            Dictionary<string, Object> requestParameter = new Dictionary<string, Object>();
            try
            {
                // Comma-separated invoice numbers are parsed before anything else. Example:
                // "101,102" gives [101, 102], while "101,,x" throws a FormatException that lands
                // in the catch before any audit row exists.
                List<int> invoiceList = mInitPaymentReqDto.InvoiceNo.Split(',').Select(a => Convert.ToInt32(a)).ToList();

                mPaymentRespDto.ProblemDtos = new MProblemDtos();
                requestParameter.Add("TokenID", mInitPaymentReqDto.TOKEN_ID);
                requestParameter.Add("InvoiceNos", mInitPaymentReqDto.InvoiceNo);

                logger.info("InitPaymentAddToCart - Request TimeStamp: " + System.DateTime.Now.ToString());
                logger.info("InitPaymentAddToCart - between");
                logger.info("InitPaymentAddToCart - Requestes: " + AppUtil.GiveStringOfParas(requestParameter));
                logger.info("InitPaymentAddToCart - after");

                logger.info("InitPaymentAddToCart - before ucmaste");

                // Passing a null row with the insert flag creates the audit row under operation
                // "IPA" and returns it for the update in the finally block.
                uicMaster = _mobileServiceUtil.AlterUICMasterNew(sessionContext, null, "MD", "IPA", requestParameter, string.Empty, "MD", true);
                logger.info("InitPaymentAddToCart - after ucmaste");

                string token = mInitPaymentReqDto.TOKEN_ID;
                // The token is passed by ref, so later code would see any value ValidateToken
                // writes back. Flag 4 means the token was rejected.
                mPaymentRespDto.ProblemDtos = _mobileServiceUtil.ValidateToken(ref token);

                if (mPaymentRespDto.ProblemDtos.PassFailFlag != 4)
                {
                    logger.info("InitPaymentAddToCart - true");
                    AppErrors errors1 = new AppErrors();
                    // The web payment service's response replaces the whole local response,
                    // including the ProblemDtos set by token validation. Errors it reports go into
                    // errors1, not into errors, so the check below only sees the token rejection.
                    mPaymentRespDto = _webPaymentCommandService.PaymentFromWebService(invoiceList, mInitPaymentReqDto.UserId, errors1, sessionContext);
                    logger.info("InitPaymentAddToCart - false");
                }
                else
                {
                    // Count reports the number of problems found here, which is 1 for a rejected
                    // token and 0 otherwise.
                    intCount++;
                    mPaymentRespDto.ProblemDtos.PassFailFlag = 4;
                    errors.addAppError(new AppError(UtilSettings.ErrorMessages(ErrorMessages.IRPMBL010), true));
                }

                if (AppUtil.extractErrors(errors) != null)
                {
                    // A flag of 0 becomes the generic failure 2 and any other flag is kept.
                    // Example: a rejected token keeps 4, while an error added with a flag of 0
                    // would report 2.
                    mPaymentRespDto.ProblemDtos.PassFailFlag = mPaymentRespDto.ProblemDtos.PassFailFlag == 0 ? 2 : mPaymentRespDto.ProblemDtos.PassFailFlag;
                    MErrorDto mErrorDto = _mobileServiceUtil.ExtractErrorDetails(errors);
                    // Only the first extracted error's message is returned to the app.
                    mPaymentRespDto.ProblemDtos.Messages = mErrorDto.ErrorList[0].ErrorMessage;

                }

                mPaymentRespDto.ProblemDtos.Count = intCount;
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in EntMobileServiceImpl.InitPaymentAddToCart()-Data[" + AppUtil.GiveStringOfParas(requestParameter) + "]@" + ex.Message, ex);

                strException = ex.Message;
                errors.addAppError(new AppError(UtilSettings.ErrorMessages(ErrorMessages.IRPMBL001), true));
                MErrorDto mErrorDto = _mobileServiceUtil.ExtractErrorDetails(errors);
                // Records the failure with the requesting user id and operation code "IPA", so
                // exception entries can be matched to this method.
                _mobileServiceUtil.InsertExceptionDetails(ex.Message, mInitPaymentReqDto.UserId, requestParameter, "IPA");
                mPaymentRespDto.ProblemDtos = new MProblemDtos();
                mPaymentRespDto.ProblemDtos.PassFailFlag = 2;
                mPaymentRespDto.ProblemDtos.Messages = UtilSettings.ErrorMessages(ErrorMessages.IRPMBL001);
            }
            finally
            {
                string responseStr = StringUtil.getSerializedXml(typeof(MPaymentRespDto), mPaymentRespDto);

                // The null check covers failures before the audit row was created, such as a bad
                // invoice list, where there is no row to update.
                if (uicMaster != null)
                {
                    if (StringUtil.isNotBlank(strException))
                    {
                        uicMaster.FailureReason = strException;
                        uicMaster.ResponseXml = string.Empty;
                        uicMaster.ReturnStatus = "01";
                    }
                    else
                    {
                        uicMaster.ResponseXml = responseStr;
                        uicMaster.ReturnStatus = "00";
                    }
                    uicMaster.LastUpdTs = System.DateTime.Now;
                    // Passing the existing row with the insert flag false updates it. The response
                    // XML is passed separately as well as being set on the row.
                    _mobileServiceUtil.AlterUICMasterNew(sessionContext, uicMaster, "MD", "IPA", requestParameter, uicMaster.ResponseXml, "MD", false);
                }
                logger.info("InitPaymentAddToCart - Response: " + responseStr);
                logger.info("InitPaymentAddToCart - Response TimeStamp: " + System.DateTime.Now.ToString());

            }
            logger.debug("Entering into EntMobileServiceImpl.InitPaymentAddToCart()");

            return mPaymentRespDto;
        }
        /// <summary>
        /// Returns the payment history for the account in the request after the token and the
        /// caller's right to that account are checked. A failed check gives PassFailFlag 4, Count 1
        /// and IRPMBL010, with no history. Exceptions give PassFailFlag 2 with IRPMBL001 and are
        /// recorded under "PH".
        /// </summary>
        public MPaymentHistListDto GetPaymentHistory(MAccountReqDto mAccountReqDto, SessionContext sessionContext)
        {
            logger.debug("Entering into EntMobileServiceImpl.GetPaymentHistory()");

            Dictionary<string, Object> requestParameter = new Dictionary<string, Object>();
            requestParameter.Add("TokenID", mAccountReqDto.TOKEN_ID);
            // These run before the try block, so a null request throws without an audit row or an
            // exception record.
            requestParameter.Add("accountNbr", mAccountReqDto.can.ToString());

            logger.info("GetPaymentHistory - Request TimeStamp: " + System.DateTime.Now.ToString());
            logger.info("GetPaymentHistory - Requestes: " + AppUtil.GiveStringOfParas(requestParameter));

            MPaymentHistListDto mPaymentHistListDto = new MPaymentHistListDto();
            AppErrors errors = new AppErrors();
            int intCount = 0;
            string strException = string.Empty;
            UICMasterDto uicMaster = null;
            try
            {
                // Creates the audit row under operation "PH". The finally block below uses this
                // object without a null check.
                uicMaster = _mobileServiceUtil.AlterUICMasterNew(sessionContext, null, "MD", "PH", requestParameter, string.Empty, "MD", true);


                string token = mAccountReqDto.TOKEN_ID;
                mPaymentHistListDto.ProblemDtos = _mobileServiceUtil.ValidateToken(ref token);
                // A valid token reads the history of its own user's account, or of any account
                // when its user is internal.
                MvUserDto tokenUser = mPaymentHistListDto.ProblemDtos.PassFailFlag != 4 ? _MvUserQueryService.getMvUserDto(_MobileDao.FetchTokenDetails(token).USER_ID) : null;

                if (tokenUser != null && (tokenUser.UserType == "I" || tokenUser.AccountNo == Convert.ToInt32(mAccountReqDto.can)))
                {

                    // The account number is converted to int for the query. A value outside int
                    // range throws and ends in the catch as failure 2.
                    List<MPaymentHistDto> mPaymentHistDto = _paymentQueryService.GetPaymentHistory(Convert.ToInt32(mAccountReqDto.can));
                    mPaymentHistListDto.PaymentHistoryDtos = mPaymentHistDto;
                }
                else
                {
                    intCount++;
                    mPaymentHistListDto.ProblemDtos.PassFailFlag = 4;
                    errors.addAppError(new AppError(UtilSettings.ErrorMessages(ErrorMessages.IRPMBL010), true));
                }

                if (AppUtil.extractErrors(errors) != null)
                {
                    // Same flag rule as the payment cart: 0 becomes 2, and a rejected token or
                    // access denial stays 4.
                    mPaymentHistListDto.ProblemDtos.PassFailFlag = mPaymentHistListDto.ProblemDtos.PassFailFlag == 0 ? 2 : mPaymentHistListDto.ProblemDtos.PassFailFlag;
                    MErrorDto mErrorDto = _mobileServiceUtil.ExtractErrorDetails(errors);
                    mPaymentHistListDto.ProblemDtos.Messages = mErrorDto.ErrorList[0].ErrorMessage;

                }

                mPaymentHistListDto.ProblemDtos.Count = intCount;
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in EntMobileServiceImpl.GetPaymentHistory()-Data[" + AppUtil.GiveStringOfParas(requestParameter) + "]@" + ex.Message, ex);

                strException = ex.Message;
                errors.addAppError(new AppError(UtilSettings.ErrorMessages(ErrorMessages.IRPMBL001), true));
                MErrorDto mErrorDto = _mobileServiceUtil.ExtractErrorDetails(errors);
                // Unlike the payment cart, the account number rather than a user id is recorded
                // with the exception details.
                _mobileServiceUtil.InsertExceptionDetails(ex.Message, mAccountReqDto.can.ToString(), requestParameter, "PH");
                mPaymentHistListDto.ProblemDtos = new MProblemDtos();
                mPaymentHistListDto.ProblemDtos.PassFailFlag = 2;
                mPaymentHistListDto.ProblemDtos.Messages = UtilSettings.ErrorMessages(ErrorMessages.IRPMBL001);
            }
            finally
            {
                string responseStr = StringUtil.getSerializedXml(typeof(MPaymentHistListDto), mPaymentHistListDto);

                if (StringUtil.isNotBlank(strException))
                {
                    uicMaster.FailureReason = strException;
                    uicMaster.ResponseXml = string.Empty;
                    uicMaster.ReturnStatus = "01";
                }
                else
                {
                    uicMaster.ResponseXml = responseStr;
                    uicMaster.ReturnStatus = "00";
                }
                uicMaster.LastUpdTs = System.DateTime.Now;
                _mobileServiceUtil.AlterUICMasterNew(sessionContext, uicMaster, "MD", "PH", requestParameter, uicMaster.ResponseXml, "MD", false);
                logger.info("InitPaymentAddToCart - Response: " + responseStr);
                logger.info("InitPaymentAddToCart - Response TimeStamp: " + System.DateTime.Now.ToString());
            }
            logger.debug("Entering into EntMobileServiceImpl.GetPaymentHistory()");

            return mPaymentHistListDto;
        }

        /// <summary>
        /// Validates the token and then applies the alert settings in the request through the alert
        /// command service. isUpdated is true when at least one record changed. A rejected token
        /// returns the validation result with isUpdated never set, and an exception gives
        /// PassFailFlag 2 with IRPMBL001.
        /// </summary>
        public MAlertStatusRespDto AlertsStatusProcess(MAlertStatusDtoList mdAlertStatusDto, SessionContext sessionContext)
        {
            logger.debug("Entering in EntMobileServiceImpl.AlertsStatusProcess().");


            MAlertStatusRespDto mAlertStatusRespDto = new MAlertStatusRespDto();
            MProblemDtos mProblemsDto = new MProblemDtos();
            // The response starts with an empty problem object, and token validation replaces it
            // below.
            mAlertStatusRespDto.ProblemDto = mProblemsDto;
            UICMasterDto uicMaster = new UICMasterDto();
            string strException = string.Empty;
            try
            {
                // The full alert request is serialized to JSON for the audit row under operation
                // code "AUTH".
                uicMaster = new UICMasterDto() { InterfaceType = "MD", Operation = "AUTH", RequestXml = Newtonsoft.Json.JsonConvert.SerializeObject(mdAlertStatusDto), LastUpdTs = StringUtil.ConvertToDateTime(DateTime.Now), LastUpdUser = "MD", WorkStation = ((BaseSessionContext)sessionContext).WorkstationId, OfficeId = UtilSettings.Mobile_Office_ID };
                this.AlterUICMaster(uicMaster, true);

                string token = mdAlertStatusDto.TOKEN_ID;
                mAlertStatusRespDto.ProblemDto = _mobileServiceUtil.ValidateToken(ref token);

                if (mAlertStatusRespDto.ProblemDto.PassFailFlag != 4)
                {
                    int updatedRecordCount = _mAlertCommandService.updateAlertsMobileUserDto(mdAlertStatusDto, sessionContext);


                    // Zero changed records counts as not updated even though no error occurred.
                    // Example: 0 rows gives false, and 3 rows gives true.
                    if (updatedRecordCount > 0)
                    {
                        mAlertStatusRespDto.isUpdated = true;
                    }
                    else
                    {
                        mAlertStatusRespDto.isUpdated = false;
                    }
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in AlertsStatusProcess():" + ex);
                strException = ex.Message;
                mAlertStatusRespDto.ProblemDto = new MProblemDtos();
                mAlertStatusRespDto.ProblemDto.PassFailFlag = 2;
                mAlertStatusRespDto.ProblemDto.Messages = UtilSettings.ErrorMessages(ErrorMessages.IRPMBL001);
            }
            finally
            {
                string responseStr = StringUtil.getSerializedXml(typeof(MAlertStatusRespDto), mAlertStatusRespDto);

                if (StringUtil.isNotBlank(strException))
                {
                    uicMaster.FailureReason = strException;
                    uicMaster.ResponseXml = string.Empty;
                    uicMaster.ReturnStatus = "01";
                }
                else
                {
                    uicMaster.ResponseXml = responseStr;
                    uicMaster.ReturnStatus = "00";
                }
                uicMaster.LastUpdTs = System.DateTime.Now;
                AlterUICMaster(uicMaster, false);
                logger.info("Response: " + responseStr);
                logger.info("Response TimeStamp: " + System.DateTime.Now.ToString());
            }

            logger.debug("Exiting from EntMobileServiceImpl.AlertsStatusProcess().");

            return mAlertStatusRespDto;

        }

        /// <summary>
        /// Reads the stored alert settings for the request's USER_ID and converts each one to a
        /// name and boolean pair. The token and user id from the request are echoed back. A
        /// rejected token yields an empty list alongside the validation result.
        /// </summary>
        public MAlertStatusDtoList GetAlertsStatus(MAlertStatusDtoList mdAlertStatusDto, SessionContext sessionContext)
        {
            logger.debug("Entering in EntMobileServiceImpl.GetAlertsStatus().");



            // Starting with an empty list lets the mapping loop run harmlessly when the token is
            // rejected and no query is made.
            List<MAlertsDto> mAlertDtos = new List<MAlertsDto>();
            MAlertStatusDtoList mAlertStatusDtoList = new MAlertStatusDtoList();
            UICMasterDto uicMaster = new UICMasterDto();
            string strException = string.Empty;
            try
            {
                mAlertStatusDtoList.ProblemDto = new MProblemDtos();

                uicMaster = new UICMasterDto() { InterfaceType = "MD", Operation = "AUTH", RequestXml = Newtonsoft.Json.JsonConvert.SerializeObject(mdAlertStatusDto), LastUpdTs = StringUtil.ConvertToDateTime(DateTime.Now), LastUpdUser = "MD", WorkStation = ((BaseSessionContext)sessionContext).WorkstationId, OfficeId = UtilSettings.Mobile_Office_ID };
                this.AlterUICMaster(uicMaster, true);


                string token = mdAlertStatusDto.TOKEN_ID;
                mAlertStatusDtoList.ProblemDto = _mobileServiceUtil.ValidateToken(ref token);

                if (mAlertStatusDtoList.ProblemDto.PassFailFlag != 4)
                {
                    // Settings are fetched for the USER_ID in the request body.
                    mAlertDtos = _mAlertQueryService.getAlertsDtoWithUserID(mdAlertStatusDto.USER_ID);

                }
                List<MAlertStatusDto> lstAlertStatusDto = new List<MAlertStatusDto>();
                foreach (MAlertsDto mAlertsDto in mAlertDtos)
                {
                    MAlertStatusDto mAlertStatusDto = new MAlertStatusDto();
                    // Case-insensitive, so "Y" or "y" is true, and any other value, including "N",
                    // is false.
                    mAlertStatusDto.STATUS_VALUE = StringUtil.equalsIgnoreCase(mAlertsDto.ALLOW, "Y") ? true : false;
                    mAlertStatusDto.STATUS_NAME = mAlertsDto.TYPE;
                    lstAlertStatusDto.Add(mAlertStatusDto);

                }
                mAlertStatusDtoList.mAlertStatusDtoList = lstAlertStatusDto;
                mAlertStatusDtoList.TOKEN_ID = mdAlertStatusDto.TOKEN_ID;
                mAlertStatusDtoList.USER_ID = mdAlertStatusDto.USER_ID;
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in GetAlertsStatus():" + ex);
                strException = ex.Message;
                // The catch keeps the existing problem object and only overwrites its flag and
                // message, so partial results already set may still be returned.
                mAlertStatusDtoList.ProblemDto.PassFailFlag = 2;
                mAlertStatusDtoList.ProblemDto.Messages = UtilSettings.ErrorMessages(ErrorMessages.IRPMBL001);
            }
            finally
            {
                string responseStr = StringUtil.getSerializedXml(typeof(MAlertStatusDtoList), mAlertStatusDtoList);

                if (StringUtil.isNotBlank(strException))
                {
                    uicMaster.FailureReason = strException;
                    uicMaster.ResponseXml = string.Empty;
                    uicMaster.ReturnStatus = "01";
                }
                else
                {
                    uicMaster.ResponseXml = responseStr;
                    uicMaster.ReturnStatus = "00";
                }
                uicMaster.LastUpdTs = System.DateTime.Now;
                AlterUICMaster(uicMaster, false);
                logger.info("Response: " + responseStr);
                logger.info("Response TimeStamp: " + System.DateTime.Now.ToString());
            }

            logger.debug("Exiting from EntMobileServiceImpl.GetAlertsStatus().");

            return mAlertStatusDtoList;

        }

        /// <summary>
        /// Records an error reported by the app in the mobile error log and returns true once the
        /// insert succeeds. It writes no audit row. On an exception it logs, stores the exception
        /// details under "SUELD" and returns false.
        /// </summary>
        public bool SendUserErrorLogDetail(MblErrorLogReqDto mblErrorLogReqDto, SessionContext sessionContext)
        {
            logger.debug("Entering into MobileServiceImpl.SendUserErrorLogDetail()");
            bool isLogged = false;
            Dictionary<string, Object> requestParameter = new Dictionary<string, Object>();
            try
            {
                // The activity entry is written first, with the session's current user id and IP
                // address, before that user id is overwritten below.
                _ActivityLog.addActivityToLog(Convert.ToChar("I"),
                                               ((BaseSessionContext)sessionContext).getUserId(), ((BaseSessionContext)sessionContext).IPAddress, "USER ERROR LOG DETAILS", 0, 0,
                                                   0, 0, 0, " ", 0, false, sessionContext);

                requestParameter.Add("UserID", mblErrorLogReqDto.USER_ID);
                requestParameter.Add("DeviceInfo", mblErrorLogReqDto.CUUID);
                requestParameter.Add("PageMethodName", mblErrorLogReqDto.MethodName);
                ((BaseSessionContext)sessionContext).UserId = mblErrorLogReqDto.USER_ID;
                sessionContext.OfficeId = UtilSettings.WebUserLocation;

                MobileUserErrorLogDto mobileUserErrorLogDto = new MobileUserErrorLogDto();
                mobileUserErrorLogDto.USER_ID = mblErrorLogReqDto.USER_ID;
                mobileUserErrorLogDto.DeviceInfo = mblErrorLogReqDto.CUUID;
                mobileUserErrorLogDto.Page = mblErrorLogReqDto.Page;
                mobileUserErrorLogDto.MethodName = mblErrorLogReqDto.MethodName;
                mobileUserErrorLogDto.ErrMessage = mblErrorLogReqDto.ErrorMessage;
                // WORKSTATION_ID is stored empty, and OFFICE_ID is the configured web location,
                // the same value just written to the session.
                mobileUserErrorLogDto.WORKSTATION_ID = string.Empty;
                mobileUserErrorLogDto.CREATE_TS = DateTime.Now;
                mobileUserErrorLogDto.CREATE_USERID = mblErrorLogReqDto.USER_ID;
                mobileUserErrorLogDto.LAST_UPD_TS = DateTime.Now;
                mobileUserErrorLogDto.LAST_UPD_USERID = mblErrorLogReqDto.USER_ID;
                mobileUserErrorLogDto.OFFICE_ID = UtilSettings.WebUserLocation;

                _MobileDao.InsertIntoMobileUserFacedErrorLog(mobileUserErrorLogDto);

                isLogged = true;

            }
            catch (Exception ex)
            {
                logger.fatal("Exception in MobileServiceImpl.SendUserErrorLogDetail(): " + ex.Message, ex);
                _mobileServiceUtil.InsertExceptionDetails(ex.Message, mblErrorLogReqDto.USER_ID, requestParameter, "SUELD");
            }

            logger.debug("Entering into MobileServiceImpl.SendUserErrorLogDetail()");

            return isLogged;
        }


        /// <summary>
        /// Returns the error code of the first IRP error, or an empty string when none were
        /// collected. Example: errors holding codes A then B gives A.
        /// </summary>
        private string GetErrorMessagCode(AppErrors errors)
        {
            string errorCode = string.Empty;
            if (AppUtil.extractErrors(errors) != null)
            {
                errorCode = errors.getIrpError()[0].ErrorCode;
            }

            return errorCode;

        }




        /// <summary>
        /// Inserts or updates an audit row depending on IsInsert, but only when IsUICMasterLogging
        /// is on. Otherwise it does nothing and returns false. A DAO exception is logged and
        /// swallowed, so auditing can never fail the caller's request, and the callers ignore the
        /// result.
        /// </summary>
        private bool AlterUICMaster(UICMasterDto uicMaster, bool IsInsert)
        {
            logger.info("Entering into MobileServiceImpl.AlterUICMaster()");
            bool isAltered = false;
            try
            {
                if (UtilSettings.IsUICMasterLogging)
                {
                    if (IsInsert)
                    {
                        _UICMasterDao.InsertUICMaster(uicMaster);
                        isAltered = true;
                    }
                    else
                    {
                        _UICMasterDao.UpdateUICMaster(uicMaster);
                        isAltered = true;
                    }
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in MobileServiceImpl.AlterUICMaster():" + ex);
            }
            logger.info("Exiting from MobileServiceImpl.AlterUICMaster()");
            return isAltered;
        }




        /// <summary>
        /// Runs one step of the forgotten-password flow for a mobile user. "FPASSVER" validates the
        /// submitted answer, "RPASSPRO" validates and then resets the password, and any other step
        /// is an IRPMBL010 error. An unknown user gives IRPMBL015, and any collected error sets
        /// PassFailFlag 2 with the first message. Exceptions give IsValidUser false and IRPMBL001.
        /// </summary>
        public MForgotPasswordRespDto ExecuteForgotPassword(MForgotPasswordReqDto mForgotPasswordReqDto, SessionContext sessionContext)
        {
            logger.debug("Entering in EntMobileServiceImpl.ExecuteForgotPassword().");

            MForgotPasswordRespDto mForgotPasswordRespDto = new MForgotPasswordRespDto();
            UICMasterDto uicMaster = new UICMasterDto();
            AppErrors appErrors = new AppErrors();
            string strException = string.Empty;
            try
            {
                mForgotPasswordRespDto.ProblemDto = new MProblemDtos();

                // Only the user id, the step and the secret question are audited, so the password
                // and the secret answer stay out of RequestXml.
                uicMaster = new UICMasterDto() { InterfaceType = "MD", Operation = "AUTH", RequestXml = Newtonsoft.Json.JsonConvert.SerializeObject(new { mForgotPasswordReqDto.UserId, mForgotPasswordReqDto.ForgotPasswordStep, mForgotPasswordReqDto.SecretQuestion }), LastUpdTs = StringUtil.ConvertToDateTime(DateTime.Now), LastUpdUser = "MD", WorkStation = ((BaseSessionContext)sessionContext).WorkstationId, OfficeId = UtilSettings.Mobile_Office_ID };
                this.AlterUICMaster(uicMaster, true);
                // The lookup comes before the session changes below, but the changes happen
                // whether or not a user is found.
                MvUserDto mvUserDto = _MvUserQueryService.getMvUserDto(mForgotPasswordReqDto.UserId);

                ((BaseSessionContext)sessionContext).UserId = mForgotPasswordReqDto.UserId;
                mForgotPasswordRespDto.UserId = mForgotPasswordReqDto.UserId;
                ((BaseSessionContext)sessionContext).IsInternal = false;
                sessionContext.OfficeId = UtilSettings.Mobile_Office_ID;

                // Built once and shared by both steps, so verification and reset see the same
                // user, question, answer and password values.
                ResetPasswordDto resetPasswordDto = convertToResetPasswordDto(mForgotPasswordReqDto);

                if (mvUserDto != null)
                {
                    // Step names are compared case-insensitively, so "fpassver" also selects the
                    // verification step.
                    if (StringUtil.equalsIgnoreCase(mForgotPasswordReqDto.ForgotPasswordStep, "FPASSVER"))
                    {

                        _MvUserQueryService.validateForgotPassword(appErrors, resetPasswordDto);

                        // Verification passes only when validateForgotPassword added no errors.
                        // Otherwise IsValidUser is false and the error is reported below.
                        if (AppUtil.extractErrors(appErrors) == null)
                        {
                            mForgotPasswordRespDto.IsValidUser = true;
                        }
                        else
                        {
                            mForgotPasswordRespDto.IsValidUser = false;
                        }
                    }
                    else if (StringUtil.equalsIgnoreCase(mForgotPasswordReqDto.ForgotPasswordStep, "RPASSPRO"))
                    {
                        bool isReset = false;
                        string ipAddress = ((BaseSessionContext)sessionContext).IPAddress;
                        // IrpFunction is set on the session before validation, so the validation
                        // and reset calls run under "FORGET_PASSWORD".
                        sessionContext.IrpFunction = "FORGET_PASSWORD";
                        // Any validation error skips the reset, leaves IsValidUser unset and is
                        // reported below as failure 2.
                        _MvUserQueryService.validateResetPassword(appErrors, resetPasswordDto, sessionContext);

                        if (AppUtil.extractErrors(appErrors) == null)
                        {
                            // The IP address was taken from the session before the reset call so
                            // it can be passed through. A successful reset sets IsValidUser and
                            // IsResetPassword true.
                            isReset = _MvUserCommandService.ResetPassword(appErrors, resetPasswordDto, sessionContext, ipAddress);
                            if (isReset)
                            {
                                mForgotPasswordRespDto.IsValidUser = true;
                                mForgotPasswordRespDto.IsResetPassword = true;
                            }
                            else
                            {
                                // Either way a false reset result leaves IsValidUser true and
                                // IsResetPassword false. Any errors the reset added are still
                                // reported by the check below.
                                if (AppUtil.extractErrors(appErrors) == null)
                                {
                                    mForgotPasswordRespDto.IsValidUser = true;
                                    mForgotPasswordRespDto.IsResetPassword = false;
                                }
                                else
                                {
                                    mForgotPasswordRespDto.IsValidUser = true;
                                    mForgotPasswordRespDto.IsResetPassword = false;
                                }
                            }
                        }
                    }
                    else
                    {
                        appErrors.addAppError(new AppError(UtilSettings.ErrorMessages(ErrorMessages.IRPMBL010)));
                    }
                }
                else
                {
                    appErrors.addAppError(new AppError(UtilSettings.ErrorMessages(ErrorMessages.IRPMBL015)));
                }

                if (AppUtil.extractErrors(appErrors) != null)
                {
                    mForgotPasswordRespDto.ProblemDto.PassFailFlag = 2;
                    MErrorDto mErrorDto = _mobileServiceUtil.ExtractErrorDetails(appErrors);

                    // The guard stops the [0] index from throwing when extraction yields no list
                    // or an empty one. The flag is 2 either way.
                    if (mErrorDto != null && mErrorDto.ErrorList != null && mErrorDto.ErrorList.Count > 0)
                    {
                        mForgotPasswordRespDto.ProblemDto.Messages = _mobileServiceUtil.ExtractErrorDetails(appErrors).ErrorList[0].ErrorMessage;
                    }
                }

            }
            catch (Exception ex)
            {
                logger.fatal("Exception in ExecuteForgotPassword():" + ex);
                strException = ex.Message;
                mForgotPasswordRespDto.ProblemDto = new MProblemDtos();
                mForgotPasswordRespDto.IsValidUser = false;
                mForgotPasswordRespDto.ProblemDto.PassFailFlag = 2;
                mForgotPasswordRespDto.ProblemDto.Messages = UtilSettings.ErrorMessages(ErrorMessages.IRPMBL001);
            }
            finally
            {
                string responseStr = StringUtil.getSerializedXml(typeof(MForgotPasswordRespDto), mForgotPasswordRespDto);

                if (StringUtil.isNotBlank(strException))
                {
                    uicMaster.FailureReason = strException;
                    uicMaster.ResponseXml = string.Empty;
                    uicMaster.ReturnStatus = "01";
                }
                else
                {
                    uicMaster.ResponseXml = responseStr;
                    uicMaster.ReturnStatus = "00";
                }
                uicMaster.LastUpdTs = System.DateTime.Now;
                AlterUICMaster(uicMaster, false);
                logger.info("Response: " + responseStr);
                logger.info("Response TimeStamp: " + System.DateTime.Now.ToString());

            }

            logger.debug("Exiting from EntMobileServiceImpl.ExecuteForgotPassword().");

            return mForgotPasswordRespDto;
        }


        /// <summary>
        /// Copies the request into a ResetPasswordDto for validation and reset. The single
        /// submitted Password fills OldPassword, Password and ConfirmPassword, so the new password
        /// and its confirmation always match.
        /// </summary>
        private ResetPasswordDto convertToResetPasswordDto(MForgotPasswordReqDto mForgotPasswordReqDto)
        {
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
