/*
 * Checks a create or update user form model and appends an error message to the caller's AppErrors
 * for each rule it breaks; it never throws on purpose and returns nothing. The checks run in a
 * fixed order: user-id existence, create-only id and password rules, required fields,
 * base-jurisdiction badge and location rules, dates, email, role rows and the linked account, and
 * last the first address. Several steps run only when AppUtil.extractErrors still finds no errors,
 * so an earlier failure silently skips the later existence and date checks. Besides the error
 * list, it clears webContext.IrpMessage and sets the isUserExistAD field shared with the rest of
 * the controller.
 */
using EntMvc.Core;
using EntServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Util;
using Microsoft.AspNetCore.Mvc;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;
using Serilog;
using System;

using System.Linq;
using Utility.Core.Util;
using Utility.Standard.Resources;
using static Utility.Standard.Util.Constants;
using Utility.Core.Models.UserManagement;
using System.Security.Claims;
using Utility.Core.Models;
using System.Collections.Generic;
using EntUICOutbound.Standard.Service.IQuery;
using Utility.Standard.Dto;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Dto.IFTA;
using Utility.Standard.Dto.FTAX;
using Utility.Standard.Dto.OO;

namespace EntMvc.Core.Controllers
{
    public partial class UserManagementController : BaseController
    {
        #region Validation Logic
        /// <summary>
        /// This method validates all fields for Create/Update user page.
        /// </summary>
        /// <param name="errors">error object</param>
        /// <param name="webContext"></param>
        /// <param name="model">data entered in form</param>
        public void validateAll(AppErrors errors, WebSessionContext webContext, CreateUserVM model)
        {
            //Clear IRP Message in existing session object.
            webContext.IrpMessage = null;
            // Runs for any IrpFunction other than UPDATE_USER or UPDATE_PROFILE (compared without
            // case) and only when a UserId was entered, so an update never repeats the existence
            // lookup.
            if (!StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, "UPDATE_USER", "UPDATE_PROFILE") && StringUtil.isNotBlank(model.UserId) )
            {
                // Here extractErrors is null only when the caller passed in an AppErrors with
                // nothing in it yet, since this method has added nothing so far.
                if (Constants.AppUtil.extractErrors(errors) == null)
                {
                    var mvuserDto = _MvUserQueryService.getMvUserDto(model.UserId);
                    // No stored user has this id, so the directory check is made only for user
                    // types whose authentication code is "A"; other types leave isUserExistAD as
                    // it was.
                    if (mvuserDto == null)
                    {
                        if (Constants.AppUtil.getAuthenticationbyUserType(model.UserType) == "A")
                        {
                           
                            // The directory result is only recorded in isUserExistAD; no error is
                            // added here whether or not the user exists.
                            if (_Authenticator.UserExists(model.UserId))
                            {
                                isUserExistAD = true;
                            }
                            else
                            {
                                isUserExistAD = false;
                            }

                        }
                    }
                    else
                    {
                        // An existing stored user with the same id clears the flag and rejects the
                        // id with ENTCLT98.
                        isUserExistAD = false;
                        errors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT98").getMessage());
                    }
                }
            }

            //Additional Validation for Create User
            if (webContext.IrpFunction.Equals("CREATE_USER"))
            {
                //Empty Validation
                if (StringUtil.isBlank(model.UserId))
                {
                    // This block runs only when IrpFunction is exactly CREATE_USER, compared with
                    // case, unlike the case-insensitive checks elsewhere; a blank id gets the
                    // required-field message with the user-id label.
                    errors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT101", new string[] { AppResources.lblUserId }));

                }
                else
                {
                    // Only the space character is tested, so an id with a tab passes this
                    // particular check.
                    if(model.UserId.Contains(" "))
                    {
                        errors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTUSER50"));
                    }

                }
                // validateForUserId is called even when the id is blank or contains a space, so
                // its errors are added on top of the ones above.
                errors.addAppErrors(validateForUserId(model.UserType, model.UserId));
               
                // Password rules apply only to user types whose authentication code is "T", and
                // only while the identity server setting is off.
                if (Constants.AppUtil.getAuthenticationbyUserType(model.UserType) == "T"
                    && !Constants.UtilSettings.IdentityServerEnabled)
                {
                   
                        if (StringUtil.isBlank(model.Password))
                    {
                        // Password and confirmation are each reported separately when blank, so
                        // both can appear at once.
                        errors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT101", new string[] { AppResources.lblPassword }));
                    }

                    if (StringUtil.isBlank(model.ConfirmPassword))
                    {
                        errors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT101", new string[] { AppResources.lblConPassword }));
                    }
                 
                    if (StringUtil.isNotBlank(model.UserId) && StringUtil.isNotBlank(model.Password))
                    {
                        // The comparison ignores case, so an id of "jsmith" with a password of
                        // "JSmith" is rejected with ENTCLT106.
                        if (StringUtil.equalsIgnoreCase(model.UserId, model.Password))
                        {
                            errors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT106"));
                        }
                    }
                    //Password Validation for letters/numbers/...
                    if (StringUtil.isNotBlank(model.Password))
                    {
                        // Rule checks on the password's content come from doPasswordValidation,
                        // which is given the id as well, and every error it returns is merged in.
                        errors.addAppErrors(_MvUserQueryService.doPasswordValidation(model.UserId, model.Password));
                    }
                }
                //Password & Confirm Password Match validation 
                if (StringUtil.isNotBlank(model.Password) && StringUtil.isNotBlank(model.ConfirmPassword))
                {
                    // String.Compare is case-sensitive, so "Secret" and "secret" count as a
                    // mismatch; this runs for every user type on create whenever both fields are
                    // filled, even outside the "T" branch.
                    if (String.Compare(model.Password, model.ConfirmPassword) != 0)
                    {
                        errors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT103"));
                    }
                }

            }
           
            //Empty Validation
            if (StringUtil.isBlank(model.UserName))
            {
                // User name, status and user type are required for every function, create or
                // update.
                errors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT101", new string[] { AppResources.lblUserName }));
            }

            if (StringUtil.isBlank(model.Status))
            {
                errors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT101", new string[] { AppResources.lblStatus }));
            }

            if (StringUtil.isBlank(model.UserType))
            {
                errors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT101", new string[] { AppResources.lblUserType }));

            }

            //IRP BaseJuris-only validation
            //Service Provider Role Validation 
            var rolesToChangePermitLocation = Constants.UtilSettings.RolesToChangePermitLocation.Split(',');
            // The permit-location role setting is split on commas without trimming, so each entry
            // must match a role name exactly; this block needs at least one role.
            if (model.RoleList != null && model.RoleList.Count > 0)
            {
                // Only the first role row is compared with the service-provider label; AccountNbr
                // goes through Convert.ToInt32, which throws on non-numeric text and gives 0 for
                // null.
                if (model.RoleList[0].RoleName.Equals(AppResources.lblsrvcprvdr))
                {
                    
                    EntClientDto ETdto = _entClientQueryService.getEntClientDto(Convert.ToInt32(model.AccountNbr));
                    if (ETdto == null)
                    {
                        // No client record for the account gives ENTUSER44; a found client whose
                        // clientType is not "S" gives ENTUSER41.
                        errors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTUSER44"));
                    }else if(ETdto!=null)
                    {
                        if (ETdto.clientType != "S")
                        {
                            errors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTUSER41"));
                        }
                    }
                    
                }

                // The permit badge and location rules apply only when BaseJuris is "ID" and the
                // function is not UPDATE_PROFILE.
                if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "ID") &&
                    !StringUtil.equalsIgnoreCase(webContext.IrpFunction, "UPDATE_PROFILE"))
                {
                    
                    // perrors gathers the badge and location errors apart from the main list, so
                    // they can be merged once and the loop can stop on the first role that
                    // produced them.
                    AppErrors perrors = new AppErrors();
                    foreach (var r in model.RoleList)
                    {
                      
                        // Contains here is exact, with case, against the untrimmed entries of the
                        // setting.
                        if (rolesToChangePermitLocation.Contains(r.RoleName))
                        {
                            if (StringUtil.isBlank(model.BadgeNbr))
                            {
                                perrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT101", new string[] { AppResources.lblBadgeNo }));
                            }
                            else
                            {
                                // A badge number that does not convert to an integer from 1000 to
                                // 9999 is rejected. The message is given the badge label and the two
                                // bounds as its arguments.
                                var badgeNbr = StringUtil.ConvertToInt(model.BadgeNbr);
                                if (!(badgeNbr >= 1000 && badgeNbr <= 9999))
                                {
                                   perrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT234", new string[] { AppResources.lblBadgeNo, "1000", "9999" }));
                                }
                            }
                            // A blank permit-issue location is reported under the permit-issue
                            // label, next to any badge error from the same role.
                            if (StringUtil.isBlank(model.LocationId))
                            {
                                perrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT101", new string[] { AppResources.lblpermitissue }));
                            }

                            // These checks depend only on the model and not on the role row, so
                            // the first listed role that produced errors gives the full set, and
                            // the break keeps later matching roles from adding them again.
                            if (perrors.IrpError != null && perrors.IrpError.Count() > 0)
                            {
                                //Add the entire error object only for first occurrence of required condition.
                                //Else for multiple role permutations this creates duplicate errors. 
                                errors.addAppErrors(perrors, false);
                                break;
                            }
                        }
                    }
                }
            }

            // This second block applies for "ID" on every function, including UPDATE_PROFILE.
            if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "ID"))
            {
               
                //BadgeNo Validation
                if (model.RoleList != null && !model.RoleList.Any(a => StringUtil.equalsIgnoreCaseOr(a.RoleName, rolesToChangePermitLocation)) &&
                    StringUtil.isBlank(model.BadgeNbr) && StringUtil.equalsIgnoreCase(model.UserType, "I"))
                {
                    // This is the other half of the badge rule: a user of type "I" with no role in
                    // the permit-location list still needs a badge, with ENTCLT278; the role match
                    // here ignores case.
                    errors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT278", new string[] { AppResources.lblBadgeNo }));
                }
                //First User Role - LocationAssociatedWith Validation
                //Permit Role/Badge No Validation
                if (model.RoleList != null && model.RoleList.Count > 0 &&
                    (StringUtil.isBlank(model.DefaultLocationId) ||
                    !model.RoleList.Any(a => StringUtil.equalsIgnoreCase(a.LocationId, model.DefaultLocationId))))
                {
                    // With any roles present, DefaultLocationId must be filled and equal (ignoring
                    // case) the LocationId of at least one role row; otherwise ENTCLT281 is added.
                    errors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT281"));
                }
            }

            // DateTime.MinValue marks a start date that is missing or was not accepted, and the
            // ordering check further down relies on it.
            var validatedStartDate = DateTime.MinValue;

            if (StringUtil.isNotBlank(model.StartDate))
            {
                errors.addAppErrors(Constants.AppUtil.ValidateDate(AppResources.lblStartDate, model.StartDate));

                // extractErrors looks at every error gathered so far, not just the date check, so
                // an earlier error such as a blank user name leaves the date unparsed and skips
                // its past-date and ordering checks.
                if (Constants.AppUtil.extractErrors(errors) == null)
                {
                    validatedStartDate = model.StartDate.ConvertToDateTime();
                    // With one value, equalsIgnoreCaseOr is a plain case-insensitive equality;
                    // only the date parts are compared, so today is allowed and yesterday gives
                    // ENTCLT84.
                    if (StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, "CREATE_USER")
                                && model.StartDate.ConvertToDateTime().Date < DateTime.Today)
                    {
                        errors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT84", new string[] { AppResources.lblStartDate }));
                    }
                }
            }

            var validatedEndDate = DateTime.MinValue;

            if (StringUtil.isNotBlank(model.EndDate))
            {
                errors.addAppErrors(Constants.AppUtil.ValidateDate(AppResources.lblEndDt, model.EndDate));
                
                // Any start-date error, or any earlier one, also stops the end date from being
                // parsed here.
                if (Constants.AppUtil.extractErrors(errors) == null)
                {
                     
                    // The same MinValue rule as for the start date applies to validatedEndDate.
                    validatedEndDate = model.EndDate.ConvertToDateTime();
                    
                    if (StringUtil.equalsIgnoreCase(webContext.IrpFunction, "CREATE_USER") &&
                        model.EndDate.ConvertToDateTime().Date < DateTime.Today)
                    {
                        errors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT84", new string[] { AppResources.lblEndDt }));
                    }
                }
            }

            // The order is checked only when both dates were parsed; the full DateTime values are
            // compared, and a start later than the end gives ENTUSER35 with both labels.
            if (validatedStartDate != DateTime.MinValue && validatedEndDate != DateTime.MinValue)
            {
                
                if (validatedStartDate > validatedEndDate)
                {
                    errors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTUSER35", new string[] { AppResources.lblStartDate, AppResources.lblEndDt }));
                }
            }

            //Email Validation
            if (StringUtil.isNotBlank(model.EmailAddress))
            {
                // An email address is optional; only a filled one goes through ValidateEmailId.
                errors.addAppErrors(Constants.AppUtil.ValidateEmailId(AppResources.lblEmailAddress, model.EmailAddress));
            }
            //Role Validations

            if (model.RoleList == null)
            {
                // A null role list reuses ENTCLT71, the same message given below when no role is
                // left after leaving out deleted rows.
                errors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT71"));
            }
            else
            {
               
                //List of all new role elements
                var rolesNew = model.RoleList.Where(a => a.Status.Equals("New")).ToList();

                // Each row is matched against the others: cnfg counts new rows with the same role
                // and location, cn counts new rows with the same location whatever their role.
                foreach (var row in model.RoleList)
                {
                   
                    //Validate Duplicate Roles
                    var cnfg = model.RoleList.Where(m => m.RoleName.Equals(row.RoleName) && m.Location.Equals(row.Location) && m.Status.Equals("New")).ToList();

                    //Validate the roles and locations dropdowns
                    var cn   = rolesNew.Where(m => m.Location.Equals(row.Location) 
                        && m.Status.Equals("New")).ToList();
                    // A new row counts itself, so a count above one means a real repeat; for
                    // example, two new rows with the same role and location give ENTCLT100, and
                    // the break stops all further row checks.
                    if (cnfg.Count > 1)
                    {
                        errors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT100"));
                        break;
                    }
                    // Two new rows on one location with different roles give cn a count of two and
                    // ENTCLT56, again ending the loop.
                    if (cn.Count > 1)
                    {
                        errors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT56"));
                        break;
                    }
                    // The account checks sit inside the row loop and use only model fields, so the
                    // same client and account lookups repeat for each row that reaches them.
                    if (!StringUtil.equalsIgnoreCase(model.AccountNbr, string.Empty))
                    {
                        if (StringUtil.equalsIgnoreCase(model.Status, Constants.ACTIVE_CD))
                        {
                           
                            // The client is looked up by account number here, with a different
                            // service call from the service-provider check above.
                            EntClientDto ETdto = _entClientQueryService.getEntDetalsByCAN(Convert.ToInt32(model.AccountNbr));
                            if (ETdto != null)
                            {
                                // A found client that is not in status "A" gives GEN5012; a
                                // missing client gives ENTCLT89 with the account number.
                                if (StringUtil.equalsIgnoreCase(ETdto.clientStatus, "A"))
                                {
                                    
                                    // For a service-provider client and a user of type "W", at
                                    // least one new role must match a ServiceProviderRole entry;
                                    // entries are trimmed and both sides upper-cased, so a setting
                                    // of "SP1, SP2" accepts a role "sp2".
                                    if (StringUtil.equalsIgnoreCase(ETdto.clientType, ClientType.ServiceProvider)
                                                && StringUtil.equalsIgnoreCase(model.UserType, "W"))
                                    {
                                        Boolean isSys = false;
                                        foreach (var role in Constants.UtilSettings.ServiceProviderRole.Split(','))
                                        {
                                            if (rolesNew.Any(a => a.RoleName.ToUpper().Equals(role.ToUpper().Trim())))
                                            {
                                                isSys = true;
                                            }
                                        }
                                        // No new role matching any listed service-provider role
                                        // gives ENTUSER39.
                                        if (!isSys)
                                        {
                                            errors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTUSER39"));
                                        }
                                    }
                                    else if (!StringUtil.equalsIgnoreCase(ETdto.clientType, ClientType.ServiceProvider))
                                    {
                                        //IRP/IFTA/ETR/etc. Role Validation
                                        Boolean isUser = false;

                                        AccountDto IRPDTO = null;
                                        // Each account type is fetched only when its application
                                        // is present; an absent application leaves the account
                                        // null and skips the checks that use it.
                                        if(Constants.IsIRPAppPresent)
                                        {
                                            IRPDTO = _irpQueryService.getAccountDto(Convert.ToInt32(model.AccountNbr));

                                        }
                                        if (IRPDTO != null)
                                        {
                                            if (StringUtil.equalsIgnoreCase(IRPDTO.AcStatusInd, "A"))
                                            {
                                                if (StringUtil.equalsIgnoreCase(model.UserType, "W"))
                                                {
                                                    // An active IRP account with a type "W" user may not
                                                    // take a new role equal to
                                                    // CustomRoles.ServiceProvider, compared with case;
                                                    // ENTUSER41 is the same message as for a non-"S"
                                                    // client above.
                                                    if (rolesNew.Any(a => a.RoleName.Equals(CustomRoles.ServiceProvider)))
                                                    {
                                                        errors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTUSER41"));
                                                    }
                                                }
                                            }
                                            
                                        }

                                        //IFTA STANDARD Use case

                                        if (StringUtil.equalsIgnoreCase(model.UserType, "W"))
                                        {
                                            // The IFTA, fuel tax and permit accounts are fetched
                                            // only for type "W" users, each behind its own
                                            // application flag.
                                            IfClientDto iftAccount = null;
                                            if(Constants.IsIFTAAppPresent)
                                            {
                                                iftAccount = _customerMergeQueryService.getIftaAccountDtoForCan(Convert.ToInt32(model.AccountNbr));
                                            }
                                            
                                            FtClientDto ftxAccount = null;
                                            if(Constants.IsFuelTaxAppPresent)
                                            {
                                                ftxAccount = _customerMergeQueryService.getFtxaAccountDtoForCan(Convert.ToInt32(model.AccountNbr));

                                            }
                                            ODAccountDto odAccount = null;
                                            if (Constants.IsPermitAppPresent)
                                            {
                                                odAccount = _customerMergeQueryService.getPermitAccountDtoForCan(Convert.ToInt32(model.AccountNbr));

                                            }

                                            if ((iftAccount != null && StringUtil.equalsIgnoreCase(iftAccount.AcStatusInd, "A")) ||
                                                (ftxAccount != null && StringUtil.equalsIgnoreCase(ftxAccount.AcStatusInd, "A")) ||
                                                (odAccount != null && StringUtil.equalsIgnoreCase(odAccount.AcStatusInd, "A")) ||
                                                (IRPDTO != null && StringUtil.equalsIgnoreCase(IRPDTO.AcStatusInd, "A")))
                                            {
                                                isUser = true;
                                            }
                                        }


                                        

                                        
                                    }
                                }
                                else{
                                    errors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.GEN5012));
                                }
                           }
                            else
                            {
                                errors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT89", new string[] { model.AccountNbr }));
                            }

                        }
                    }
                    if (!StringUtil.equalsIgnoreCase(model.AccountNbr, string.Empty))
                    {
                        // For an inactive user status the only account check is that the client
                        // exists; a missing one gives ENTCLT89.
                        if (StringUtil.equalsIgnoreCase(model.Status, Constants.INACTIVE_CD))
                        {
                            EntClientDto ETdto = _entClientQueryService.getEntDetalsByCAN(Convert.ToInt32(model.AccountNbr));
                            if (ETdto == null)
                            {
                                errors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT89", new string[] { model.AccountNbr }));
                            }
                        }
                    }
                }


                // roles_deleted holds every role whose Status is not exactly "Deleted", with case.
                var roles_deleted = model.RoleList.Where(a => a.Status != "Deleted").ToList();

                // Exactly one role may remain: none gives ENTCLT71, and two or more give ENTCLT83.
                if (roles_deleted.Count == 0)
                {
                    errors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT71"));
                }
                else if (roles_deleted.Count > 1)
                {
                    errors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT83").getMessage());
                }
                if (roles_deleted.Count > 0)
                {
                    // Only the whole setting string is trimmed before the split, so each role name
                    // must match an entry exactly as written between commas; this check and the
                    // one below use string.Equals, which is case-sensitive, on the user type.
                    if ((Constants.UtilSettings.WebUserRole.ToString().Trim().Split(',').Contains(roles_deleted[0].RoleName) ||
                        Constants.UtilSettings.ServiceProviderRole.ToString().Trim().Split(',').Contains(roles_deleted[0].RoleName)) && string.Equals(model.UserType, "I"))
                    {
                        // A type "I" user whose remaining role is a web-user or service-provider
                        // role gets ENTCLT175, given "Web" and the role description as arguments.
                        errors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT175", new string[] { "Web", roles_deleted[0].RoleDescription }).getMessage());
                    }
                    else if (!Constants.UtilSettings.WebUserRole.ToString().Trim().Split(',').Contains(roles_deleted[0].RoleName) && !Constants.UtilSettings.ServiceProviderRole.ToString().Trim().Split(',').Contains(roles_deleted[0].RoleName) && string.Equals(model.UserType, "W"))
                    {
                        // A type "W" user whose remaining role is in neither list gets ENTCLT175,
                        // given "Internal" and the role description as arguments.
                        errors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT175", new string[] { "Internal", roles_deleted[0].RoleDescription }).getMessage());
                    }
                }
                
            }

            //Permit Address validation
            if (!(!StringUtil.isNotBlank(model.Addressess[0].Jur) && !StringUtil.isNotBlank(model.Addressess[0].AddrLine1) && !StringUtil.isNotBlank(model.Addressess[0].Zip) && !StringUtil.isNotBlank(model.Addressess[0].City) && !StringUtil.isNotBlank(model.Addressess[0].County) && !StringUtil.isNotBlank(model.Addressess[0].Country))
                || StringUtil.equalsIgnoreCase(model.UserType, "W"))
            {
                
                // The address block runs when any of the six fields of the first address is
                // filled, or always for type "W"; a type "I" user with all six blank skips it, and
                // Addressess must hold at least one entry.
                if (StringUtil.isEmptyTrim(model.Addressess[0].AddrLine1))
                {
                    if (StringUtil.equalsIgnoreCase(model.UserType, "I"))
                    {
                        // Type "I" users get GEN1226 for a missing field and all other types get
                        // ENTCLT237, the same split as for zip, city, jurisdiction and country.
                        errors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.GEN1226, new string[] { AppResources.lblStreet1 }));
                    }
                    else
                    {
                        errors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT237", new string[] { AppResources.lblStreet1 }));
                    }
                }

                // Outside the base jurisdiction a blank zip follows the split by user type; the !=
                // is case-sensitive, and inside the base jurisdiction the check further down
                // covers it.
                if (model.Addressess[0].Jur != Constants.UtilSettings.BaseJuris && StringUtil.isEmptyTrim(model.Addressess[0].Zip))
                {
                    if (StringUtil.equalsIgnoreCase(model.UserType, "I"))
                    {
                        errors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.GEN1226, new string[] { AppResources.lblZipCode }));
                    }
                    else
                    {
                        errors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT237", new string[] { AppResources.lblZipCode }));
                    }
                }

                // City is handled like zip: this check covers other jurisdictions, and the
                // base-jurisdiction case is below.
                if (model.Addressess[0].Jur != Constants.UtilSettings.BaseJuris && StringUtil.isEmptyTrim(model.Addressess[0].City))
                {
                    if (StringUtil.equalsIgnoreCase(model.UserType, "I"))
                    {
                        errors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.GEN1226, new string[] { AppResources.lblCity }));
                    }
                    else
                    {
                        errors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT237", new string[] { AppResources.lblCity }));
                    }
                }

                // A blank jurisdiction is itself an error, and it also counts as not the base
                // jurisdiction for the zip and city checks above.
                if (StringUtil.isEmptyTrim(model.Addressess[0].Jur))
                {
                    if (StringUtil.equalsIgnoreCase(model.UserType, "I"))
                    {
                        errors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.GEN1226, new string[] { AppResources.lblJurisdiction }));
                    }
                    else
                    {
                        errors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT237", new string[] { AppResources.lblJurisdiction }));
                    }
                }
                // Zip format is checked by validateZipCode only for a filled zip outside the base
                // jurisdiction; a base-jurisdiction zip gets no format check here.
                if (model.Addressess[0].Jur != Constants.UtilSettings.BaseJuris && !StringUtil.isEmptyTrim(model.Addressess[0].Zip))
                {
                    errors.addAppErrors(Constants.AppUtil.validateZipCode(model.Addressess[0].Jur, model.Addressess[0].Zip, AppResources.lblAddress));
                }
                // Inside the base jurisdiction a blank zip always gives GEN1226, whatever the user
                // type; for example, a type "W" user there gets GEN1226 and not ENTCLT237.
                if (model.Addressess[0].Jur == Constants.UtilSettings.BaseJuris && StringUtil.isEmptyTrim(model.Addressess[0].Zip))
                {
                    errors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.GEN1226, new string[] { AppResources.lblZipCode }));
                }

                // A blank city in the base jurisdiction likewise always gives GEN1226.
                if (model.Addressess[0].Jur == Constants.UtilSettings.BaseJuris && StringUtil.isEmptyTrim(model.Addressess[0].City))
                {
                    errors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.GEN1226, new string[] { AppResources.lblCity }));
                }

                // Country is required whenever the block runs, with the same split of messages by
                // user type.
                if (StringUtil.isEmptyTrim(model.Addressess[0].Country))
                {
                    if (StringUtil.equalsIgnoreCase(model.UserType, "I"))
                    {
                        errors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.GEN1226, new string[] { AppResources.lblCountry }));
                    }
                    else
                    {
                        errors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT237", new string[] { AppResources.lblCountry }));
                    }
                }

                //Prevent user from changing user id field value in Create Form
                if(!StringUtil.equals(model.UserIdForhdf,model.UserId) 
                    && StringUtil.equalsIgnoreCase(webContext.IrpFunction, "CREATE_USER"))
                {
                    // On create, UserIdForhdf must equal UserId with case; because this sits
                    // inside the address block, it runs only when that block's condition holds.
                    errors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT154"));
                }
            }
        }
        #endregion
    }
}
