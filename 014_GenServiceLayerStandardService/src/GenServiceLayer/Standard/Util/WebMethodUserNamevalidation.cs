/*
 * Checks a web service caller's user name and password, then whether the requested service
 * function is assigned to that user, throwing on any failure. The constructor keeps the data
 * access object and user query service and captures the HttpContext once. Validate authenticates
 * through IUserQueryService.AuthenticateUser and then derives a function name from the request
 * path. It passes that name to MvRoleFunctionDao.isFunctionAssignedToUser. Validate returns
 * nothing, so success is simply the absence of an exception.
 */
using System;
using Utility.Standard.Util;

using GenServiceLayer.Standard.Service.IQuery;
using GenDataLayer.Standard.Dao;
using Microsoft.AspNetCore.Http;

namespace GenServiceLayer.Standard.Util
{
    public class WebMethodUserNamevalidation
    {
        private readonly MvRoleFunctionDao _MvRoleFunctionDao;
        private readonly IUserQueryService _userQueryService;
        private readonly IHttpContextAccessor httpContextAccessor;
        private readonly HttpContext HttpContext;
        static AppLogger logger = new AppLogger(typeof(WebMethodUserNamevalidation));

        public WebMethodUserNamevalidation(MvRoleFunctionDao mvRoleFunctionDao, IUserQueryService userQueryService, IHttpContextAccessor httpContextAccessor)
        {
            _MvRoleFunctionDao = mvRoleFunctionDao;
            _userQueryService = userQueryService;
            this.httpContextAccessor = httpContextAccessor;
            // HttpContext is read once here, so an instance sees the request that was current at
            // construction, or null if there was none.
            this.HttpContext = httpContextAccessor.HttpContext;
        }

        /// <summary>
        /// This method will provide the security layer of the application for the web service methods
        /// </summary>
        /// <param name="username"></param>
        /// <param name="password"></param>
        public void Validate(String userName, String password, SessionContext context)
        {
            // The error holder, password-change flag and employee type are only passed to
            // AuthenticateUser; Validate decides on locIsAuthenticated alone.
            AppErrors locAppError = new AppErrors();
            String locEmployeeType = String.Empty;
            Boolean locIsModifyPasswordFlag = false;

            logger.debug("Entering WCFUserNameValidator.Validate()");
            logger.debug("WCFUserNameValidator.Validate() : Start Time: " + DateTime.Now.ToString());

            // Null credentials fail at once with ArgumentNullException; empty strings go on to
            // authentication.
            if (userName == null || password == null)
            {
                logger.fatal("Exception in WCFUserNameValidator.Validate()-Data[ UserName:" + userName + "], Message: UseName & Password values are not passed.");
                logger.debug("WCFUserNameValidator.Validate() : End Time: " + DateTime.Now.ToString());
                throw new ArgumentNullException();
            }

            Boolean locIsAuthenticated = false;
            // Authenticate user
            _userQueryService.AuthenticateUser(context, locAppError, userName, password, ref locIsAuthenticated,
                                               ref locIsModifyPasswordFlag, ref locEmployeeType, false, String.Empty);

            if (!locIsAuthenticated)
            {
                logger.fatal("Exception in WCFUserNameValidator.Validate()-Data[ UserName:" + userName + "], Message: Unknown Username or Incorrect Password");
                logger.debug("WCFUserNameValidator.Validate() : End Time: " + DateTime.Now.ToString());
                throw new Exception("Unknown Username or Incorrect Password");
            }

            // Without a request, the function check is skipped and the caller passes on
            // authentication alone.
            if (HttpContext != null && HttpContext.Request != null)
            {
                String filePath = HttpContext.Request.Path.Value;
                logger.debug("WCFUserNameValidator.Validate() : Value of HttpContext.Current.Request.FilePath: " + filePath);

                // A blank path also skips the function check.
                if (StringUtil.isNotBlank(filePath))
                {
                    // Example: path "/services/GetPermit.asmx/Run" gives "/services/GetPermit" and
                    // then "GetPermit", the name checked against the user's assigned functions.
                    String functionName = StringUtil.substringBefore(filePath, ".asmx");
                    functionName = StringUtil.substringAfterLast(functionName, "/");
                    logger.debug("WCFUserNameValidator.Validate() : Value of functionName: " + functionName);

                    //Check the for function is assigned to user or not
                    Boolean locIsFunctionAssignedToUser = _MvRoleFunctionDao.isFunctionAssignedToUser(userName, functionName);

                    // The user is authenticated but lacks the function, so access is refused with
                    // a plain Exception rather than ArgumentNullException.
                    if (!locIsFunctionAssignedToUser)
                    {
                        logger.fatal("Exception in WebMethodUserNamevalidation.Validate()-Data[ UserName:" + userName + ", Function_Txt:" + functionName + "], Message: User provided is not authorized to access this service.");
                        throw new Exception("User provided is not authorized to access this service.");
                    }
                }
            }
            else logger.debug("WCFUserNameValidator.Validate() : HttpContext.Current is null:" + (HttpContext == null).ToString() + "; HttpContext.Current.Request is null: " + (HttpContext?.Request == null).ToString());

            logger.debug("Exiting WCFUserNameValidator.Validate()");
            logger.debug("WCFUserNameValidator.Validate() : End Time: " + DateTime.Now.ToString());
        }
    }
}
