/*
 * Business layer for user records: it checks forgot-password and reset-password input and
 * validates new passwords. Most public methods forward one call to MvUserDao. Each such call sits
 * in a try/catch that logs the failure as fatal and rethrows a new Exception carrying the method
 * name, the inner message and the original as inner exception. The validators do not return
 * errors; they append them to an AppErrors object the caller passes in. The security DAO is read
 * only to compare stored secret answers and old passwords. validateResetPassword calls
 * doPasswordValidation, which combines the private character, length and digit-group helpers into
 * one AppErrors result.
 */
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Resources;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Vo;
using Utility.Standard.Vo.Enterprise;
using GenServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Util;
using GenDataLayer.Standard.Dao;
using Utility.Standard.Interface;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace GenServiceLayer.Standard.Service.Impl.QueryService
{
    /// <summary>
    /// Holds no per-request state beyond the injected collaborators, so a single instance can serve
    /// many calls; every result comes from the DAOs or from the arguments.
    /// </summary>
    public class MvUserQueryService : IMvUserQueryService
    {
        private readonly MvUserDao _MvUserDao;
        /// <summary>
        /// Read only by the two password validators, to fetch the stored secret question, secret
        /// answer and password for a user id.
        /// </summary>
        private readonly MvUserSecurityDao _MvUserSecurityDao;
        /// <summary>
        /// Source of localized message text by key and of BaseJuris, the jurisdiction code that
        /// selects which password rules apply.
        /// </summary>
        private readonly IUtilSettings utilSettings;
        /// <summary>
        /// Provides extractErrors, ValidateEmailId and getAuthenticationbyUserType, which gate
        /// parts of the validation flow.
        /// </summary>
        private readonly IAppUtil appUtil;
        private readonly ServiceUtil _ServiceUtil;
        /// <summary>
        /// Static, so one logger is shared by all instances of this service.
        /// </summary>
        private static AppLogger logger = new AppLogger(typeof(MvUserQueryService));

        public MvUserQueryService(MvUserDao mvUserDao, MvUserSecurityDao mvUserSecurityDao, IUtilSettings utilSettings, IAppUtil appUtil, ServiceUtil serviceUtil)
        {
            this._MvUserDao = mvUserDao;
            this._MvUserSecurityDao = mvUserSecurityDao;
            this.utilSettings = utilSettings;
            this.appUtil = appUtil;
            this._ServiceUtil = serviceUtil;
        }

        public MvUserDto getMvUserDto(string userId)
        {
            logger.debug("Entering MvUserServiceImpl.getMvUserDto()");

            MvUserDto mvUserDto = null;

            try
            {
                // Whatever the DAO returns, including null for an unknown id, is passed back
                // unchanged; validateForgotPassword relies on that null to report an unknown user.
                mvUserDto = _MvUserDao.getMvUserDto(userId);
            }
            catch (Exception exp)
            {
                logger.fatal("Exception in MvUserServiceImpl.getMvUserDto():" + exp);
                // Wrapping keeps the DAO exception as InnerException while prefixing the method
                // name, so callers see a plain Exception type whatever the DAO threw.
                throw new Exception("Exception in MvUserServiceImpl.getMvUserDto():" + exp.Message, exp);
            }

            logger.debug("Exiting MvUserServiceImpl.getMvUserDto()");

            return mvUserDto;

        }

        /// <summary>
        /// Returns an AppErrors object that is empty unless the session user lacks a usable
        /// mainframe id; DAO failures are rethrown rather than reported as errors.
        /// </summary>
        public AppErrors validateUserInfo(SessionContext context)
        {
            logger.debug("Entering MvUserServiceImpl.validateUserInfo()");
            AppErrors errors = new AppErrors();

            try
            {

                MvUserDto MvUserDto = _MvUserDao.getMvUserDto(context.UserId);
                // A mainframe id counts as missing when it is empty or is the text "0" after
                // trimming, so " 0 " is rejected as well.
                if (StringUtil.isEmpty(MvUserDto.MainframeUserId) || (MvUserDto.MainframeUserId.Trim().Equals("0")))
                {
                    errors.addAppError(new AppError(utilSettings.ErrorMessages("ENTUSER25"), true));
                }
            }
            catch (Exception exp)
            {
                logger.fatal("Exception in MvUserServiceImpl.validateUserInfo():" + exp);
                throw new Exception("Exception in MvUserServiceImpl.validateUserInfo():" + exp.Message, exp);
            }

            logger.debug("Exiting MvUserServiceImpl.validateUserInfo()");
            return errors;
        }

        /// <summary>
        /// To fetch list of MvUserDtos
        /// </summary>
        /// <param name="userId">UserId</param>
        /// <param name="userName">UserName</param>
        /// <param name="accountNo">AccountNo</param>
        /// <param name="status">Status</param>
        /// <param name="role">Role</param>
        /// <param name="userType">UserType</param>
        /// <param name="locid">Locid</param>
        /// <returns>MvUserDto</returns>

        public List<MvUserDto> getMvUserDtoList(string userId, string userName, int accountNo, string status, string role, string userType, string locid)
        {
            logger.debug("Entering MvUserServiceImpl.getMvUserDtoList()");

            List<MvUserDto> mvUserDtos = new List<MvUserDto>();

            try
            {
                // The list created above is overwritten by the DAO result, so a null from the DAO
                // reaches the caller as null rather than as an empty list.
                mvUserDtos = _MvUserDao.getMvUserDtoList(userId, userName, accountNo, status, role, userType, locid);
            }
            catch (Exception exp)
            {
                logger.fatal("Exception in MvUserServiceImpl.getMvUserDtoList():" + exp);
                throw new Exception("Exception in MvUserServiceImpl.getMvUserDtoList():" + exp.Message, exp);
            }

            logger.debug("Exiting MvUserServiceImpl.getMvUserDtoList()");

            return mvUserDtos;

        }

        /// <summary>
        /// To fetch list of MvUserDtos
        /// </summary>
        /// <param name="userId">UserId</param>
        /// <param name="userName">UserName</param>
        /// <param name="accountNo">AccountNo</param>
        /// <param name="status">Status</param>
        /// <param name="role">Role</param>
        /// <param name="userType">UserType</param>
        /// <param name="locid">Locid</param>
        /// <param name="currentIndex">currentIndex</param>
        /// <param name="sortExpression">SortExpression</param>
        /// <param name="sortDirection">SortDirection</param>
        /// <param name="count"></param>
        /// <param name="totalCount"></param>
        /// <returns>MvUserDto</returns>

        public DataSet getMvUserDataSet(string userId, string userName, int accountNo, string status, string role, string userType, string locid,
                int currentIndex, string sortExpression, SortDirection sortDirection, int count, ref int totalCount)
        {
            logger.debug("Entering MvUserServiceImpl.getMvUserDataSet()");

            DataSet MvUserDtos = null;

            try
            {
                // totalCount is passed through by reference, so the caller reads whatever the DAO
                // writes; currentIndex and count presumably page the rows and sortExpression and
                // sortDirection order them, all interpreted by the DAO alone.
                MvUserDtos = _MvUserDao.getMvUserDataSet(userId, userName, accountNo, status, role, userType, locid, currentIndex, sortExpression, sortDirection, count, ref totalCount);
            }
            catch (Exception exp)
            {
                logger.fatal("Exception in MvUserServiceImpl.getMvUserDataSet():" + exp);
                throw new Exception("Exception in MvUserServiceImpl.getMvUserDataSet():" + exp.Message, exp);
            }

            logger.debug("Exiting MvUserServiceImpl.getMvUserDataSet()");

            return MvUserDtos;

        }

        /// <summary>
        /// To fetch list of MvUserDto based on accountno
        /// </summary>
        /// <param name="accountNo">AccountNo</param>
        /// <returns>MvUserDto</returns>

        public List<MvUserDto> getMvUserRoleDtoListByCAN(int accountNo)
        {
            logger.debug("Entering MvUserServiceImpl.getMvUserRoleDtoListByCAN()");

            List<MvUserDto> mvUserDtoList = new List<MvUserDto>();

            try
            {
                // As elsewhere, the empty list is replaced by the DAO's return value.
                mvUserDtoList = _MvUserDao.getMvUserRoleDtoListByCAN(accountNo);
            }
            catch (Exception exp)
            {
                logger.fatal("Exception in MvUserServiceImpl.getMvUserRoleDtoListByCAN():" + exp);
                throw new Exception("Exception in MvUserServiceImpl.getMvUserRoleDtoListByCAN():" + exp.Message, exp);
            }

            logger.debug("Exiting MvUserServiceImpl.getMvUserRoleDtoListByCAN()");

            return mvUserDtoList;

        }

        /// <summary>
        /// To fetch active Internal User Dictionary
        /// </summary>
        /// <param name="status">status</param>
        /// <returns>Dictionary</returns>

        public Dictionary<string, string> getInternalUsersDictionary(string status)
        {
            logger.debug("Entering MvUserServiceImpl.getInternalUsersDictionary()");

            Dictionary<string, string> mvUserDicts = null;

            try
            {
                // Starts as null, so a DAO that returns null yields null here too.
                mvUserDicts = _MvUserDao.getInternalUsersDictionary(status);
            }
            catch (Exception exp)
            {
                logger.fatal("Exception in MvUserServiceImpl.getInternalUsersDictionary():" + exp);
                throw new Exception("Exception in MvUserServiceImpl.getInternalUsersDictionary():" + exp.Message, exp);
            }

            logger.debug("Exiting MvUserServiceImpl.getInternalUsersDictionary()");

            return mvUserDicts;

        }
        /// <summary>
        /// To fetch active  MvUserRole for Security Dao based on user id,status,role
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="userStatus"></param>
        /// <param name="userRole"></param>
        /// <returns></returns>

        public List<MvUserVo> getMvUserRolesForSecurityReport(string userId, string userStatus, string userType, string userRole, string startDateFrom, string startDateTo, string toDateFrom, string toDateTo)
        {
            logger.debug("Entering MvUserServiceImpl.getMvUserRolesForSecurityReport()");

            List<MvUserVo> mvUserVos = new List<MvUserVo>();
            try
            {
                // The date-range filters travel as strings and are interpreted only by the DAO.
                mvUserVos = _MvUserDao.getMvUserRolesForSecurityReport(userId, userStatus, userType, userRole, startDateFrom, startDateTo, toDateFrom, toDateTo);
            }
            catch (Exception exp)
            {
                logger.fatal("Exception in MvUserServiceImpl.getMvUserRolesForSecurityReport():" + exp);
                throw new Exception("Exception in MvUserServiceImpl.getMvUserRolesForSecurityReport():" + exp.Message, exp);
            }

            logger.debug("Exiting MvUserServiceImpl.getMvUserRolesForSecurityReport()");

            return mvUserVos;

        }

        /// <summary>
        /// To fetch list of MvUserDtos based on locid
        /// </summary>
        /// <param name="locId"></param>
        /// <returns></returns>
        public List<MvUserDto> getActiveInternalUsersfromLocId(string locId)
        {
            logger.debug("Entering MvUserServiceImpl.getActiveInternalUsersfromLocId()");

            List<MvUserDto> mvUserDtos = new List<MvUserDto>();

            try
            {
                // The preset empty list is replaced by the DAO result.
                mvUserDtos = _MvUserDao.getActiveInternalUsersfromLocId(locId);
            }
            catch (Exception exp)
            {
                logger.fatal("Exception in MvUserServiceImpl.getActiveInternalUsersfromLocId():" + exp);
                throw new Exception("Exception in MvUserServiceImpl.getActiveInternalUsersfromLocId():" + exp.Message, exp);
            }

            logger.debug("Exiting MvUserServiceImpl.getActiveInternalUsersfromLocId()");

            return mvUserDtos;

        }

        /// <summary>
        /// Validate the Forgot Password details.
        /// </summary>
        /// <param name="errors">AppErrors</param>

        public void validateForgotPassword(AppErrors errors, ResetPasswordDto resetPasswordDto)
        {
            // Adds errors to the caller's collection and returns nothing. Errors already in that
            // collection also block the account checks further down, because the gate there
            // inspects the whole collection.
            if (StringUtil.isBlank(resetPasswordDto.UserId))
            {
                errors.addAppError(utilSettings.ApplicationMessages("ENTCLT101", new string[] { AppResources.lblUserId }));
            }
            // The user must give either a secret question and answer or a matching confirmation
            // email. With all three blank, ENTUSER56 is raised.
            if (StringUtil.isBlank(resetPasswordDto.SecretQuestion) && StringUtil.isBlank(resetPasswordDto.SecretAnwer) && StringUtil.isBlank(resetPasswordDto.ConfirmEmail))
            {
                errors.addAppError(utilSettings.ApplicationMessages("ENTUSER56", new string[] { AppResources.lblSecretQuestion, AppResources.lblSecretAnswer, AppResources.lblConfirmEmail }));
            }
            else if ((StringUtil.isBlank(resetPasswordDto.SecretQuestion) || StringUtil.isBlank(resetPasswordDto.SecretAnwer)))
            {
                if (!StringUtil.equalsIgnoreCase(resetPasswordDto.ContactEmail, resetPasswordDto.ConfirmEmail))
                {
                    errors.addAppError(utilSettings.ApplicationMessages("ENTUSER57", new string[] { AppResources.lblContactEmail, AppResources.lblConfirmEmail }));
                }
                else if (StringUtil.isBlank(resetPasswordDto.SecretQuestion) && StringUtil.isBlank(resetPasswordDto.SecretAnwer))
                {
                    if (StringUtil.isBlank(resetPasswordDto.ConfirmEmail))
                    {
                        errors.addAppError(utilSettings.ApplicationMessages("GEN38", new string[] { AppResources.lblSecretQuestion, AppResources.lblSecretAnswer }));
                    }
                }
                else
                {
                    // Emails match but exactly one of question and answer was given, which is
                    // rejected with the same message as giving nothing.
                    errors.addAppError(utilSettings.ApplicationMessages("ENTUSER56", new string[] { AppResources.lblSecretQuestion, AppResources.lblSecretAnswer, AppResources.lblConfirmEmail }));
                }
            }

            // The database lookups run only when no errors are present and a user id exists, so
            // format errors are reported before any account is read.
            if (appUtil.extractErrors(errors) == null && StringUtil.isNotBlank(resetPasswordDto.UserId))
            {
                // Goes through the wrapped getMvUserDto, so a DAO failure here propagates as the
                // wrapped Exception rather than as a validation error.
                MvUserDto userDto = getMvUserDto(resetPasswordDto.UserId);
                if (userDto == null)
                {
                    errors.addAppError(utilSettings.ApplicationMessages("ENTUSER27"));
                }
                else
                {
                    // The secret pair is verified only when both parts were supplied; the email
                    // path above needs no stored-data check here.
                    if (!(StringUtil.isBlank(resetPasswordDto.SecretQuestion) || StringUtil.isBlank(resetPasswordDto.SecretAnwer)))
                    {
                        MvUserSecurityDto userSecurityDto = _MvUserSecurityDao.getMvUserSecurityDtoByUserId(resetPasswordDto.UserId);
                        if (userSecurityDto != null)
                        {
                            // Stored values are trimmed and then compared without case against the
                            // input as typed, so trailing spaces in the database do not matter but
                            // trailing spaces in the input do.
                            if (!StringUtil.equalsIgnoreCase(userSecurityDto.UserSecretQuestion.Trim(), resetPasswordDto.SecretQuestion) ||
                                    !StringUtil.equalsIgnoreCase(userSecurityDto.UserSecretAnswer.Trim(), resetPasswordDto.SecretAnwer))
                            {
                                errors.addAppError(utilSettings.ApplicationMessages("ENTUSER28"));
                            }
                        }
                        else
                        {
                            errors.addAppError(utilSettings.ApplicationMessages("ENTUSER27"));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Validate the Reset Password details.
        /// </summary>
        /// <param name="errors">AppErrors</param>
        /// <param name="resetPasswordDto">ResetPasswordDto</param>
        /// <param name="context">SessionContext</param>
        public void validateResetPassword(AppErrors errors, ResetPasswordDto resetPasswordDto, SessionContext context)
        {
            // The branching depends on context.IrpFunction: the secret question and answer are
            // required for "SECRET_QUE_ANS" and "CHANGE PASSWORD".
            if ((context.IrpFunction.Equals("SECRET_QUE_ANS") || context.IrpFunction.Equals("CHANGE PASSWORD")))
            {
                if (StringUtil.isBlank(resetPasswordDto.SecretQuestion))
                {
                    errors.addAppError(utilSettings.ApplicationMessages("ENTCLT101", new string[] { AppResources.lblSecretQuestion }));
                }
                if (StringUtil.isBlank(resetPasswordDto.SecretAnwer))
                {
                    errors.addAppError(utilSettings.ApplicationMessages("ENTCLT101", new string[] { AppResources.lblSecretAnswer }));
                }
            }
            // For every function other than "SECRET_QUE_ANS", the user id and the new password
            // fields are validated, so "CHANGE PASSWORD" gets both groups of checks.
            if (!context.IrpFunction.Equals("SECRET_QUE_ANS"))
            {
                if (context.IrpFunction.Equals("RESET_PASSWORD"))
                {
                    // An email address is optional and is format-checked only for "RESET_PASSWORD"
                    // and only when one was entered.
                    if (StringUtil.isNotBlank(resetPasswordDto.EmailId))
                    {
                        errors.addAppErrors(appUtil.ValidateEmailId(AppResources.lblEmailAddress, resetPasswordDto.EmailId));
                    }
                }
                if (StringUtil.isBlank(resetPasswordDto.UserId))
                {
                    errors.addAppError(utilSettings.ApplicationMessages("ENTCLT101", new string[] { AppResources.lblUserId }));
                }
                // The old password is checked only when the form shows it. A missing security
                // record adds no error here.
                if (resetPasswordDto.isDisplayOldPassword)
                {
                    if (StringUtil.isBlank(resetPasswordDto.OldPassword))
                    {
                        errors.addAppError(utilSettings.ApplicationMessages("ENTCLT101", new string[] { AppResources.lblOldPassword }));
                    }
                    else
                    {
                        MvUserSecurityDto userSecurityDto = _MvUserSecurityDao.getMvUserSecurityDtoByUserId(resetPasswordDto.UserId);
                        if (userSecurityDto != null)
                        {
                            // A blank stored password is normalized to "" so the exact,
                            // case-sensitive comparison below runs against a string value.
                            userSecurityDto.UserPassword = StringUtil.isNotBlank(userSecurityDto.UserPassword) ? userSecurityDto.UserPassword : "";
                            if (!userSecurityDto.UserPassword.Equals(resetPasswordDto.OldPassword))
                            {
                                errors.addAppError(utilSettings.ApplicationMessages("ENTLGN07"));
                            }
                        }
                    }
                }
                if (StringUtil.isBlank(resetPasswordDto.Password))
                {
                    errors.addAppError(utilSettings.ApplicationMessages("ENTCLT101", new string[] { AppResources.lblPassword }));
                }
                //Disallow UserID and password.
                if (StringUtil.isNotBlank(resetPasswordDto.UserId) && StringUtil.isNotBlank(resetPasswordDto.Password))
                {
                    // The user id and password are compared ignoring case, so "JSmith1" as both
                    // user id and password is rejected even when typed as "jsmith1".
                    if (StringUtil.equalsIgnoreCase(resetPasswordDto.UserId, resetPasswordDto.Password))
                    {
                        errors.addAppError(utilSettings.ApplicationMessages("ENTCLT106"));
                    }
                }
                // This lookup runs even when the user id is blank. Complexity rules apply only
                // when the user exists and the authentication type for its user type is "T".
                MvUserDto userDto = _MvUserDao.getMvUserDto(resetPasswordDto.UserId);
                if (StringUtil.isNotBlank(resetPasswordDto.Password) && userDto != null && (appUtil.getAuthenticationbyUserType(userDto.UserType) == "T"))
                {
                    errors.addAppErrors(doPasswordValidation(resetPasswordDto.UserId, resetPasswordDto.Password));
                }
                // The confirmation mismatch check runs only when both fields are filled, so a
                // blank password is reported once, not also as a mismatch.
                if (StringUtil.isBlank(resetPasswordDto.ConfirmPassword))
                {
                    errors.addAppError(utilSettings.ApplicationMessages("ENTCLT101", new string[] { AppResources.lblConPassword }));
                }
                else if (StringUtil.isNotBlank(resetPasswordDto.Password) && StringUtil.isNotBlank(resetPasswordDto.ConfirmPassword))
                {
                    // string.Compare is case-sensitive, so "Abc12345" and "abc12345" do not match.
                    if (string.Compare(resetPasswordDto.Password, resetPasswordDto.ConfirmPassword) != 0)
                    {
                        errors.addAppError(utilSettings.ApplicationMessages("ENTCLT277"));
                    }
                }
            }
        }

        /// <summary>
        /// Validates the password format and length and checks it against the digits in the user id
        /// </summary>
        /// <param name="UserId"></param>
        /// <param name="Password"></param>
        /// <returns></returns>
        public AppErrors doPasswordValidation(string UserId, string Password)
        {
            // Builds a fresh AppErrors. At most one format error comes from the else-if chain, the
            // length error is independent, and the digit-group check runs only when neither was
            // raised.
            AppErrors errors = new AppErrors();
            // Starts true and is cleared by any format or length error, so a true value means the
            // password passed those checks.
            bool IsErrorsFound = true;
            #region doPasswordValidation
            // Applies outside the "ID" and "ON" jurisdictions: the first character must match the
            // class [a-z,A-Z]. Only the first character is tested because of the ^ anchor and {1}.
            if (!(System.Text.RegularExpressions.Regex.IsMatch(Password, @"^[a-z,A-Z]{1}")) && !StringUtil.equalsIgnoreCaseOr(utilSettings.BaseJuris, new string[] { "ID", "ON" }))
            {
                errors.addAppError(utilSettings.ApplicationMessages("ENTCLT107"));
                IsErrorsFound = false;
            }
            else if (!(System.Text.RegularExpressions.Regex.IsMatch(Password, @"(?=.{8,})((?=.*\d)(?=.*[a-z])(?=.*[A-Z])|(?=.*\d)(?=.*[a-zA-Z])(?=.*[\W_])|(?=.*[a-z])(?=.*[A-Z])(?=.*[\W_])).*"))
                && StringUtil.equalsIgnoreCase(utilSettings.BaseJuris, "ID"))
            {
                // For "ID", the regex needs at least 8 characters plus one of three mixes: digit,
                // lower and upper; digit, letter and symbol or underscore; or lower, upper and
                // symbol. For example "Abcdefg1" passes through the first mix.
                errors.addAppError(utilSettings.ApplicationMessages("ENTCLT107"));
                IsErrorsFound = false;
            }
            else if (!isContainNumericOrSpecialCharacter(Password) && StringUtil.equalsIgnoreCase(utilSettings.BaseJuris, "ID"))
            {
                // A further "ID" rule: at least one character must be a digit or one of the listed
                // symbols, which the helper checks.
                errors.addAppError(utilSettings.ApplicationMessages("ENTCLT107"));
                IsErrorsFound = false;
            }
            else if (!(System.Text.RegularExpressions.Regex.IsMatch(Password, @"(?=.*\d)(?=.*[A-Z])(?=.*[a-z]).*"))
                && !StringUtil.equalsIgnoreCaseOr(utilSettings.BaseJuris, new string[] { "ID", "ON" }))
            {
                // Outside "ID" and "ON", the password must contain a digit, an uppercase letter
                // and a lowercase letter anywhere, with no length requirement in the pattern
                // itself.
                errors.addAppError(utilSettings.ApplicationMessages("ENTCLT107"));
                IsErrorsFound = false;
            }
            else if (!(System.Text.RegularExpressions.Regex.IsMatch(Password, @"^(?=.*\d)(?=.*[a-z])(?=.*[A-Z])(?!.*\s)"))
                && StringUtil.equalsIgnoreCase(utilSettings.BaseJuris, "ON"))
            {
                // For "ON", the anchored lookaheads require a digit, a lowercase and an uppercase
                // letter, and reject any whitespace anywhere in the password.
                errors.addAppError(utilSettings.ApplicationMessages("ENTCLT107"));
                IsErrorsFound = false;
            }
            else if (isDisallowSpecialCharactersFound(Password))
            {
                // Reached in every jurisdiction once the branch above passes; it rejects any
                // symbol outside the allowed set, such as a space or '='.
                errors.addAppError(utilSettings.ApplicationMessages("ENTCLT212"));
                IsErrorsFound = false;
            }

            // Length is limited to 8 through 10 characters inclusive, whatever the jurisdiction; a
            // 7- or 11-character password gets ENTCLT116, even alongside a format error.
            if (Password.Length < 8 || Password.Length > 10)
            {
                errors.addAppError(utilSettings.ApplicationMessages("ENTCLT116"));
                IsErrorsFound = false;
            }

            // Rejects a password that repeats any number from the user id. For user "ab12cd345"
            // the groups are [12, 345], and the password "Xy345abc9" gives [345, 9], so the shared
            // 345 raises ENTCLT211.
            if (IsErrorsFound && isUNumberExists(getAllDigitGroups(UserId), getAllDigitGroups(Password)))
            {
                errors.addAppError(utilSettings.ApplicationMessages("ENTCLT211"));
            }
            #endregion
            return errors;
        }

        /// <summary>
        /// Returns true at the first character that is a digit or one of the listed symbols;
        /// letters are skipped, and other symbols such as '=' do not count.
        /// </summary>
        private bool isContainNumericOrSpecialCharacter(String password)
        {
            char[] charList = password.ToCharArray();
            for (int counter = 0; counter < charList.Count(); counter++)
            {
                if (!Char.IsLetter(charList[counter]))
                {
                    // Digits are part of the accepted string, so "Password1" returns true at the
                    // '1'.
                    if ("!@%&+~?$#^*(){}[].-_1234567890".Contains(charList[counter])) return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns true at the first character that is neither a letter nor a digit and is not in
        /// the allowed symbol list; an empty password returns false.
        /// </summary>
        private bool isDisallowSpecialCharactersFound(string password)
        {
            char[] charList = password.ToCharArray();
            for (int counter = 0; counter < charList.Count(); counter++)
            {
                if (!Char.IsLetterOrDigit(charList[counter]))
                {
                    // Any punctuation or whitespace absent from this string, for example '=', ','
                    // or a space, makes the password invalid.
                    if (!"!@%&+~?$#^.-_*(){}[]".Contains(charList[counter])) return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Compares every user id group with every password group and stops at the first equal
        /// pair; an empty list on either side returns false.
        /// </summary>
        private bool isUNumberExists(List<int> userIDNumbers, List<int> passwordNumbers)
        {
            for (int counter = 0; counter < userIDNumbers.Count; counter++)
            {
                foreach (int passwordNumber in passwordNumbers)
                {
                    if (passwordNumber == userIDNumbers[counter]) return true; ;
                }
            }
            return false;
        }

        /// <summary>
        /// Splits the string into runs of consecutive digits and converts each run to an int, in
        /// order of appearance; "a1b23" gives [1, 23] and "abc" gives an empty list.
        /// </summary>
        private List<int> getAllDigitGroups(string userID)
        {
            List<int> newUserIDList = new List<int>();
            int oldNumber = 0;
            string groupedDigit = string.Empty;
            char[] charList = userID.ToCharArray();
            for (int counter = 0; counter < charList.Count(); counter++)
            {
                // Each character is parsed on its own, so a digit extends the current run and any
                // other character ends it.
                if (int.TryParse(charList[counter].ToString(), out oldNumber))
                {
                    groupedDigit = groupedDigit + oldNumber.ToString();
                    // A run that reaches the end of the string has no following non-digit to flush
                    // it, so it is added when the last character is processed.
                    if ((charList.Count() - 1 == counter) && StringUtil.isNotBlank(groupedDigit))
                    {
                        newUserIDList.Add(StringUtil.ConvertToInt(groupedDigit));
                    }
                }
                else
                {
                    // A non-digit closes the current run, adds its value and resets the buffer;
                    // repeated non-digits add nothing because the buffer is already empty.
                    if (StringUtil.isNotBlank(groupedDigit))
                    {
                        newUserIDList.Add(StringUtil.ConvertToInt(groupedDigit));
                        groupedDigit = string.Empty;
                    }
                }
            }
            return newUserIDList;
        }

        /// <summary>
        /// To fetch list of InTernal User Dtos based on prefix
        /// </summary>
        /// <param name="prefixtest"></param>
        /// <returns></returns>
        public List<MvUserDto> getInternalUsersAutoPopulate(string prefixtest)
        {
            logger.debug("Entering MvUserServiceImpl.getInternalUsersAutoPopulate()");

            List<MvUserDto> mvUserDtos = new List<MvUserDto>();
            try
            {
                // The prefix is passed as given; matching rules belong to the DAO.
                mvUserDtos = _MvUserDao.getInternalUsersAutoPopulate(prefixtest);
            }
            catch (Exception exp)
            {
                logger.fatal("Exception in MvUserServiceImpl.getInternalUsersAutoPopulate():" + exp);
                throw new Exception("Exception in MvUserServiceImpl.getInternalUsersAutoPopulate():" + exp.Message, exp);
            }
            logger.debug("Exiting MvUserServiceImpl.getInternalUsersAutoPopulate()");
            return mvUserDtos;
        }

        /// <summary>
        /// To fetch list of MvUserDtos
        /// </summary>
        /// <param name="roles">roles</param>
        /// <param name="userStatuses">userstatuses</param>
        /// <param name="locId">locid</param>
        /// <returns>MvUserDto</returns>
        public List<MvUserDto> getMvUserDtosByRoles(string[] roles, string[] userStatuses, string locId)
        {
            // Unlike the other lookups, this method has no try/catch or logging, so DAO exceptions
            // reach the caller unwrapped.
            List<MvUserDto> mvUserDtos = _MvUserDao.getMvUserDtosByRoles(roles, userStatuses, locId);
            return mvUserDtos;
        }

        /// <summary>
        /// Gets all mvusers dtos
        /// </summary>
        /// <returns>List of mvuser Dtos</returns>
        public List<ListItemVo> getAllMvUserForInternal()
        {
            logger.debug("Entering MvUserServiceImpl.getAllMvUserForInternal()");

            List<ListItemVo> mvUserDtos = new List<ListItemVo>();


            try
            {
                // The preset empty list is replaced by the DAO result.
                mvUserDtos = _MvUserDao.getAllMvUserForInternal();
            }
            catch (Exception exp)
            {
                logger.fatal("Exception in MvUserServiceImpl.getAllMvUserForInternal():" + exp);
                throw new Exception("Exception in MvUserServiceImpl.getAllMvUserForInternal():" + exp.Message, exp);
            }

            logger.debug("Exiting MvUserServiceImpl.getAllMvUserForInternal()");

            return mvUserDtos;

        }

        /// <summary>
        /// Builds the path from UtilSettings.CurrentDirectory, the UserProfilePhotoTempFiles folder
        /// and the DTO's image file name. It returns that full path when the file exists on disk
        /// and an empty string otherwise.
        /// </summary>
        public string FetchUserProfileImageDetail(string Uname, string ApplicationType, MvUserDto mvUserDto)
        {
            string newFileDBLoc = string.Empty;
            // The path is built by plain concatenation with a backslash, so CurrentDirectory must
            // already end with a separator for the folder to resolve.
            if (File.Exists(UtilSettings.CurrentDirectory + "UserProfilePhotoTempFiles\\" + mvUserDto.User_Profile_Image))
            {
                newFileDBLoc = UtilSettings.CurrentDirectory + "UserProfilePhotoTempFiles\\" + mvUserDto.User_Profile_Image;
            }
            return newFileDBLoc;
        }

        public void updateMvUserDto(MvUserDto mvUserDto)
        {
            logger.debug("Entering MvUserQueryService.updateMvUserDto()");

            try
            {
                // A write routed through this query service with the same log-and-wrap handling as
                // the reads; nothing is returned, so success is signalled only by the absence of
                // an exception.
                _MvUserDao.updateMvUserDto(mvUserDto);
            }
            catch (Exception exp)
            {
                logger.fatal("Exception in MvUserQueryService.updateMvUserDto():" + exp);
                throw new Exception("Exception in MvUserQueryService.updateMvUserDto():" + exp.Message, exp);
            }

            logger.debug("Exiting MvUserQueryService.updateMvUserDto()");
        }

        public void updatePsUserEmail(string userId, string psUserEmail)
        {
            logger.debug("Entering MvUserQueryService.updatePsUserEmail()");

            try
            {
                // Forwards the id and email to the DAO unchanged; no email format check happens
                // here.
                _MvUserDao.updatePsUserEmail(userId, psUserEmail);
            }
            catch (Exception exp)
            {
                logger.fatal("Exception in MvUserQueryService.updatePsUserEmail():" + exp);
                throw new Exception("Exception in MvUserQueryService.updatePsUserEmail():" + exp.Message, exp);
            }

            logger.debug("Exiting MvUserQueryService.updatePsUserEmail()");
        }
    }
}
