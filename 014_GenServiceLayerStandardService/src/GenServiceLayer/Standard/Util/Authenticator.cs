/*
 * Checks user credentials and finds, creates or resets accounts in a parent and a child directory
 * through System.DirectoryServices.AccountManagement. The constructor copies each directory's LDAP
 * path, org unit, context type and domain from the injected settings. Every operation builds its
 * PrincipalContext from one of those sets through getPrincipalContext, which binds with a service
 * account id and a password decrypted by appUtil. Credential and existence checks try the parent
 * first and fall back to the child. Password-date lookups use only the parent, while account
 * creation and password resets use only the child.
 */
#nullable enable
using GenDataLayer.Standard.Dao;
using System;
using System.DirectoryServices;
using System.DirectoryServices.AccountManagement;
using System.Linq;
using Unity;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Interface;
using Utility.Standard.Util;

namespace GenServiceLayer.Standard.Util
{
	public class Authenticator
    {
        private static AppLogger logger = new AppLogger(typeof(Authenticator));

        private readonly IAppSettings appSettings;
        private readonly IAppUtil appUtil;

        /// <summary>
        /// These fields are filled once in the constructor, so later changes to appSettings'
        /// properties do not reach an existing instance.
        /// </summary>
        private string? ParentActiveDomain = null;
        private string? ChildActiveDomain = null;
        private string? ParentLdapPath = null;
        private string? ChildLdapPath = null;
        private string? ParentOrgUnit = null;
        private string? ChildOrgUnit = null;
        private string? ParentContextType = null;
        private string? ChildContextType = null;

        public Authenticator(IAppUtil appUtil, IAppSettings appSettings)
        {
            this.appUtil = appUtil;
            this.appSettings = appSettings;

            ParentActiveDomain = appSettings.ParentActiveDomain;
            ChildActiveDomain = appSettings.ChildActiveDomain;
            ParentLdapPath = appSettings.ParentLdapPath;
            ChildLdapPath = appSettings.ChildLdapPath;
            ParentOrgUnit = appSettings.ParentOrgUnit;
            ChildOrgUnit = appSettings.ChildOrgUnit;
            ParentContextType = appSettings.ParentContextType;
            ChildContextType = appSettings.ChildContextType;
        }


        /// <summary>
        /// Returns true when either directory accepts the credentials and false otherwise. It also
        /// returns false when ChildContextType is not a ContextType name, because Enum.Parse then
        /// throws into the catch below.
        /// </summary>
        public bool ValidateUser(string UserName, string Password)
        {
            // Users are checked against both the parent and the child domain,
            // as there are internal and external users. The child
            // domain is external and the others are internal.
            // If logon to the parent domain fails then verify against the child
            // as an external user.
            bool validated = true;

            try
            {
                validated = ValidateUser(UserName, Password, ParentLdapPath, ParentContextType, ParentOrgUnit);

                // Verify external users
                if (!validated)
                {
                    ContextType contextType = ContextType.Domain;
                    if (StringUtil.isNotBlank(ChildContextType))
                    {
                        // Parsing ignores case, so "applicationdirectory" and
                        // "ApplicationDirectory" select the same type. A blank setting keeps
                        // Domain.
                        contextType = (ContextType)Enum.Parse(typeof(ContextType), ChildContextType, true);
                    }

                    if (contextType == ContextType.ApplicationDirectory)
                    {
                        // Application directories are checked with a simple bind. The domain
                        // branch leaves options null, so the private overload calls the
                        // two-argument ValidateCredentials.
                        validated = ValidateUser(UserName, Password, ChildLdapPath, ChildContextType, ChildOrgUnit, ContextOptions.SimpleBind);
                    }
                    else
                    {
                        validated = ValidateUser(UserName, Password, ChildLdapPath, ChildContextType, ChildOrgUnit);
                    }
                }
            }
            catch (Exception)
            {
                validated = false;
            }
            return validated;
        }

        /// <summary>
        /// Builds a context for one directory and checks the credentials against it. A null
        /// context, from a path that does not split into host and container, gives false. Any
        /// exception is logged as fatal and also gives false, so callers never see a throw from
        /// here.
        /// </summary>
        private bool ValidateUser(string UserName, string Password, string domainLdapPath, string contextType, string orgUnit, ContextOptions? contextOptions = null)
        {
            logger.debug("Entering in Authenticator.ValidateUser()");
            bool validated = true;
            try
            {
                validated = false;
                PrincipalContext context = getPrincipalContext(domainLdapPath, contextType, orgUnit);

                if (context != null)
                {
                    // Null options leave the binding to the context's own settings; a value is
                    // passed through as given.
                    if (contextOptions == null)
                    {
                        validated = context.ValidateCredentials(UserName, Password);
                    }
                    else
                    {
                        validated = context.ValidateCredentials(UserName, Password, contextOptions.Value);
                    }

                }
                else
                {
                    validated = false;
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in Authenticator.ValidateUser(). Exception: " + e?.ToString(), e);
                validated = false;
            }

            return validated;
        }

        /// <summary>
        /// Looks up a user by any identity form FindByIdentity accepts. Returns null when no
        /// context can be built or no match exists. A null context is allowed by the using
        /// statement, the context is disposed when the block ends, and exceptions reach the caller
        /// unchanged.
        /// </summary>
        public UserPrincipal? GetUserPrincipal(string? domainLDAPPath, string? contextType, string? orgUnit, string? username)
        {
            UserPrincipal? userPrincipal = null;

            try
            {
                using (PrincipalContext context = getPrincipalContext(domainLDAPPath, contextType, orgUnit))
                {
                    if (context != null)
                    {
                        userPrincipal = UserPrincipal.FindByIdentity(context, username);
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }

            return userPrincipal;
        }

        /// <summary>
        /// Reads when the password was last set, from the parent directory only. Returns null when
        /// the user is not found or the directory holds no value, and logs then rethrows any
        /// failure.
        /// </summary>
        public DateTime? GetUserLastPasswordSet(string username)
        {
            logger.debug("Entering in Authenticator.GetUserLastPasswordSet()");
            DateTime? lastPasswordSet = null;

            try
            {
                UserPrincipal? user = GetUserPrincipal(ParentLdapPath, ParentContextType, ParentOrgUnit, username);
                if (user != null)
                {
                    lastPasswordSet = user.LastPasswordSet;
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in Authenticator.GetUserLastPasswordSet(). Exception: " + e?.ToString(), e);
                throw;
            }
            logger.debug("Exiting from Authenticator.GetUserLastPasswordSet()");
            return lastPasswordSet;
        }

        private PrincipalContext? getPrincipalContext(string? domainLdapPath, string? contextTypeValue, string? orgUnit)
        {
            logger.debug("Entering in Authenticator.getPrincipalContext()");

            PrincipalContext? context = null;

            try
            {
                string password =
                appUtil.getPasswordDecrypted(Constants.UtilSettings.ActiveDirectoryPassword,
                new DateTime(2001, 1, 1), "");

                string dom = getDomainFromLdapPathInConfig(domainLdapPath);
                string[] strParts = dom.Split('/');

                ContextType currentContextType = ContextType.Domain;
                ContextOptions currentContextOption = ContextOptions.Negotiate | ContextOptions.Signing | ContextOptions.Sealing;

                if (StringUtil.isNotBlank(contextTypeValue))
                {
                    currentContextType = (ContextType)Enum.Parse(typeof(ContextType), contextTypeValue, true);
                }

                if (StringUtil.containsIgnoreCase(domainLdapPath, "LDAPS://"))
                {
                    currentContextOption = ContextOptions.Negotiate | ContextOptions.SecureSocketLayer;
                }

                if (strParts != null && strParts.Length == 2)
                {
                    string origdom = strParts[0];

                    string originalDomain = orgUnit + ", " + strParts[1];

                    // The container and the chosen options are used only when an org unit is
                    // configured. Without one, the context gets the name alone and the library's
                    // default options.
                    if (StringUtil.isNotBlank(orgUnit))
                    {
                        context = new PrincipalContext(currentContextType, origdom,
                        originalDomain, currentContextOption, Constants.UtilSettings.ActiveDirectoryUserId, password);
                    }
                    else
                    {
                        context = new PrincipalContext(currentContextType, origdom, Constants.UtilSettings.ActiveDirectoryUserId, password);
                    }
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in GenUtil.Authenticator(). Exception: " + e?.ToString(), e);
                throw;
            }

            logger.debug("Exiting from Authenticator.getPrincipalContext()");

            return context;
        }

        private string? getDomainFromLdapPathInConfig(string? domainLdapPath)
        {
            return domainLdapPath.Replace("LDAP://", string.Empty).Replace("LDAPS://", string.Empty);
        }

        /// <summary>
        /// Reports whether the name is found in the parent directory or, failing that, the child.
        /// Any exception gives false, and the finally block logs the exit on every path.
        /// </summary>
        public bool UserExists(string? username)
        {
            logger.debug("Entering in Authenticator.UserExists()");
            bool userExist = false;
            try
            {
                string samAcctName = fetchSamAccountNameFromUserName(username);
                userExist = UserExists(username, ParentLdapPath, ParentContextType, ParentOrgUnit);
                if (!userExist)
                {
                    userExist = UserExists(username, ChildLdapPath, ChildContextType, ChildOrgUnit);
                }
            }
            catch (Exception)
            {
                return false;
            }
            finally
            {
                logger.debug("Exiting from Authenticator.UserExists()");
            }

            return userExist;
        }

        /// <summary>
        /// Returns true once FindByIdentity finds the name in this directory, and false when no
        /// context can be built. Exceptions are logged as fatal and turned into false.
        /// </summary>
        private bool UserExists(string? username, string? domainLDAPPath, string? contextType, string? orgUnit)
        {
            bool userExists = false;

            try
            {
                using (PrincipalContext context = getPrincipalContext(domainLDAPPath, contextType, orgUnit))
                {
                    if (context != null)
                    {
                        UserPrincipal candidate = UserPrincipal.FindByIdentity(context, username);
                        if (candidate == null)
                        {
                            using (UserPrincipal qbeUser = new UserPrincipal(context))
                            {
                                PrincipalSearcher searcher = new PrincipalSearcher(qbeUser);
                                throw new Exception("Not implemented");
                            }
                        }
                        userExists = true;
                    }
                    else
                    {
                        userExists = false;
                    }
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in Authenticator.UserExists(). Exception: " + e?.ToString(), e);
                userExists = false;
            }

            return userExists;
        }

        /// <summary>
        /// Creates an account or resets its password in the child directory, chosen by
        /// context.IrpFunction. Failures are reported in the returned AppErrors rather than thrown.
        /// A function name in neither list, or a null context, does nothing and returns an empty
        /// collection. The account name is the upper-cased id from fetchSamAccountNameFromUserName.
        /// </summary>
        public AppErrors createUserInAD(MvUserDto mvUserDto, string userPass, SessionContext context)
        {
            logger.debug("Entering in Authenticator.createUserInAD(MvUserDto mvUserDto, string userPass)");
            bool belongTo = StringUtil.equalsIgnoreCase(mvUserDto.UserExistsF, "Y");
            PrincipalContext? principalContext = null;
            AppErrors retErrors = new AppErrors();
            try
            {
                principalContext = getPrincipalContext(ChildLdapPath, ChildContextType, ChildOrgUnit);
                if (principalContext != null)
                {
                    string samName = fetchSamAccountNameFromUserName(mvUserDto.UserId);

                    string dom = getDomainFromLdapPathInConfig(ChildLdapPath);
                    string[] strParts = dom.Split('/');

                    if (StringUtil.equalsIgnoreCaseOr(context.IrpFunction, "CREATE_USER", "New Client", "New Service Provider", "MBL_CREATEUSER", "WORK_QUEUE"))
                    {
                        // The last constructor argument enables the account. Name, GivenName and
                        // Surname all carry the account name, and Save writes the account to the
                        // directory.
                        using (UserPrincipal up = new UserPrincipal(principalContext, samName, userPass, true))
                        {
                            string upn = samName;
                            if (Constants.UtilSettings.BaseJuris != "TN")
                            {
                                upn += "@" + ChildActiveDomain;
                            }
                            up.UserPrincipalName = upn;

                            up.Name = samName;
                            up.GivenName = samName;
                            up.Surname = samName;
                            up.DisplayName = mvUserDto.UserName;
                            up.Description = Constants.UtilSettings.BaseJuris;
                            up.Save();
                        }
                    }
                    else if (StringUtil.equalsIgnoreCaseOr(context.IrpFunction, "RESET_PASSWORD", "RESETPASSWORD", "CHANGE PASSWORD", "FORGET_PASSWORD", "REGISTRATIONFORM"))
                    {
                        bool userExists = false; ;

                        using (var qbeUser = new UserPrincipal(principalContext))
                        {
                            // The query-by-example key depends on the directory: an
                            // ApplicationDirectory matches on UserPrincipalName, a domain on
                            // SamAccountName.
                            ContextType contextType = ContextType.Domain;
                            if (StringUtil.isNotBlank(ChildContextType))
                            {
                                contextType = (ContextType)Enum.Parse(typeof(ContextType), ChildContextType, true);
                            }

                            if (contextType == ContextType.ApplicationDirectory)
                            {
                                qbeUser.UserPrincipalName = samName;
                            }
                            else  // ContextType.Domain
                            {
                                qbeUser.SamAccountName = samName;
                            }

                            var searcher = new PrincipalSearcher();
                            searcher.QueryFilter = qbeUser;
                            var results = searcher.FindAll();
                            bool found = false;
                            // Only the first match gets the new password; the break stops the loop
                            // even if the filter returns more.
                            foreach (Principal p in results)
                            {
                                using (UserPrincipal up = (UserPrincipal)p)
                                {
                                    up.SetPassword(userPass);
                                    up.Save();
                                    userExists = true;
                                }
                                found = true;
                                break;
                            }

                            if (!found)
                            {
                                throw new Exception("Not implemented");
                            }

                            if (!userExists)
                            {
                                retErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTUSER52"));
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Only the message and inner exception are logged here, not the outer exception's
                // stack.
                logger.fatal("Exception in Authenticator.createUserInAD(MvUserDto mvUserDto, string userPass). Exception : " + e.Message + ". InnerException : " + e.InnerException?.ToString());

                // The error text depends on the function. WORK_QUEUE is in the create list above
                // but not here, so a failure under it adds no error and the caller gets an empty
                // collection.
                if (StringUtil.equalsIgnoreCaseOr(context.IrpFunction, "CREATE_USER", "New Client", "New Service Provider", "MBL_CREATEUSER"))
                {
                    retErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTUSER53", new string[] { e.Message }));
                }
                else if (StringUtil.equalsIgnoreCaseOr(context.IrpFunction, "RESET_PASSWORD", "RESETPASSWORD", "CHANGE PASSWORD", "FORGET_PASSWORD", "REGISTRATIONFORM"))
                {
                    retErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTUSER54", new string[] { e.Message }));
                }
            }

            logger.debug("Exiting from Authenticator.createUserInAD(MvUserDto mvUserDto, string userPass)");
            return retErrors;
        }

        private string fetchSamAccountNameFromUserName(string username)
        {
            logger.info("Entering Authenticator fetchSamAccountNameFromUserName");
            string samAccountName = string.Empty;

            try
            {
                // Child
                string dom = getDomainFromLdapPathInConfig(ChildLdapPath);
                string[] strParts = dom.Split('/');

                string domain1 = string.Empty;
                if (strParts != null && strParts.Length == 2) domain1 = strParts[0].ToUpper();

                // Parent
                dom = getDomainFromLdapPathInConfig(ParentLdapPath);
                strParts = dom.Split('/');

                string domain2 = string.Empty;
                if (strParts != null && strParts.Length == 2) domain2 = strParts[0].ToUpper();


                // sam account name is Child or Parent domain without @childdomain or @parentdomain
                samAccountName = username.ToUpper().Replace("@" + domain1, string.Empty).Replace("@" + domain2, string.Empty);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in Authenticator.fetchSamAccountNameFromUserName(). Exception: " + e.Message + ".Inner Exception: " + e.InnerException?.ToString());
            }

            logger.info("Exiting Authenticator fetchSamAccountNameFromUserName");
            return samAccountName;
        }
    }
}
