/*
 * Checks on each post-back whether an override of the posted error codes may go ahead, and records
 * the overrides it accepts. OverrideAuthenticate runs around an action in two passes. The
 * executing overload builds a fresh OverrideAuthenticatorVM, runs the check without logging and
 * stores the model in RouteData under "overrideAuthenticatorVM". The executed overload takes that
 * model back, reruns the same check and this time writes activity-log and MCS event-log rows.
 * appType and superRoles start empty and decide which log call is used and which roles count as
 * super.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GenDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Service.ICommand;
using GenServiceLayer.Standard.Util;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Filters;
using Utility.Core.Models;
using Utility.Core.MVC;
using Utility.Core.Util;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;

namespace Utility.Core.MVC {
	public class BaseOverrideAuthenticateFilter :
		ActionFilterAttribute {

		private readonly IHttpContextAccessor _HttpContextAccessor;
		private readonly MvUserDao _MvUserDao;
		private readonly ActivityLog _ActivityLog;
		private readonly MvUserSecurityDao _MvUserSecurityDao;
		private readonly MvUserRoleDao _MvUserRoleDao;
		private readonly MvRoleDao _MvRoleDao;
		private readonly IMcsEventLogCommandService _McsEventLogCommandService;
		private readonly Authenticator _Authenticator;
		/// <summary>
		/// Compared with "ENT", "IRP", "IFTA", "O/O" and "FTAX". Left empty, insertActivityLog
		/// writes nothing, and the event log gets the trimmed-IrpFunction SupType instead of "NCL".
		/// </summary>
		protected string appType = "";
		/// <summary>
		/// A post whose form_button_Name matches one of these, ignoring case, skips every override
		/// check, so the model keeps whatever it already held.
		/// </summary>
		protected string[] ButtonsToExclude = new string[] { Buttons.Refresh.ToString(),
													Buttons.Quit.ToString(),
													Buttons.Help.ToString(),
													Buttons.Find.ToString() };
		/// <summary>
		/// The session role is matched against these ignoring case. The override user's role names
		/// are lowercased and then compared exactly, so only entries written in lower case can
		/// match there. With the list empty, nobody is a super user and no override user passes the
		/// role filter.
		/// </summary>
		protected List<string> superRoles = new List<string>();

		public BaseOverrideAuthenticateFilter(IHttpContextAccessor httpContextAccessor,
			MvUserDao mvUserDao,
			ActivityLog activityLog,
			MvUserSecurityDao mvUserSecurityDao,
			MvUserRoleDao mvUserRoleDao,
			MvRoleDao mvRoleDao,
			IMcsEventLogCommandService mcsEventLogCommandService,
			Authenticator authenticator) {
			_HttpContextAccessor = httpContextAccessor;
			_MvUserDao = mvUserDao;
			_ActivityLog = activityLog;
			_MvUserSecurityDao = mvUserSecurityDao;
			_MvUserRoleDao = mvUserRoleDao;
			_MvRoleDao = mvRoleDao;
			_McsEventLogCommandService = mcsEventLogCommandService;
			_Authenticator = authenticator;
		}

		/// <summary>
		/// Builds the OVERRIDE_REASON event row from the current session's account, fleet and
		/// supplement, with the chosen reason as event data.
		/// </summary>
		private McsEventLogDto makeEventLogForOverride(string overrideReason) {
			McsEventLogDto mcsEventLogDto = new McsEventLogDto();
			WebSessionContext context = _HttpContextAccessor.HttpContext.Session.GetSessionContext();
			mcsEventLogDto.AccountNbr = Convert.ToInt32(context.AccountNumber);
			mcsEventLogDto.ApplicationType = appType;
			mcsEventLogDto.FlExpCcyy = context.FleetExpCcYy;
			mcsEventLogDto.FlExpMm = context.FleetExpMm;
			mcsEventLogDto.FlNbr = context.FleetNumber;
			mcsEventLogDto.SupNbr = (int)context.SupplementNbr;
			if (appType == "ENT") {
				mcsEventLogDto.SupType = "NCL";
			} else {
				// Outside ENT, the trimmed IrpFunction is kept only when it is at most three
				// characters. For example, "ADD" gives "ADD", while "RENEW" gives an empty
				// SupType.
				mcsEventLogDto.SupType = (StringUtil.trimToEmpty(context.IrpFunction).Length > 3) ?
								 string.Empty : StringUtil.trimToEmpty(context.IrpFunction);
			}
			mcsEventLogDto.Eventdata = overrideReason;
			// Local server time, not UTC.
			mcsEventLogDto.EventTs = DateTime.Now;
			mcsEventLogDto.EventType = Constants.EventLog.OVERRIDE_REASON;
			return mcsEventLogDto;
		}

		/// <summary>
		/// Writes its verdict into the model: IsAuthenticated, ErrorMsg, OUserName,
		/// selectedOverrideReason and, for ENT failures, OverrideUserActivityCode. Only a call with
		/// fromActionExecuted true inserts activity or event logs. A null model makes the call do
		/// nothing.
		/// </summary>
		private void OverrideAuthenticator(IFormCollection form, ref OverrideAuthenticatorVM overrideAuthenticatorVM, string UserHostAddress, Boolean fromActionExecuted) {

			WebSessionContext session = _HttpContextAccessor.HttpContext.Session.GetSessionContext();
			Boolean isSuperUser = false;
			Boolean isIntrastateNotallowedUserTrue = false;
			Boolean isEventLogInserted = false;
			Boolean isCommonErrorsAvailable = false;
			Boolean isOtherErrorsAvailable = false;
			Boolean isSupLockAvailable = false;
			List<string> cViewErrorstobeChecked = new List<string>();
			List<string> commonErrorstobeChecked = new List<string>();
			string[] overrideActivityList = null;
			// Decides the super-user path below: a super-role session user with only CVIEW-type
			// codes needs no override user name.
			isSuperUser = StringUtil.equalsIgnoreCaseOr(session.Role, superRoles);
			if (StringUtil.equalsIgnoreCaseOr(form["form_button_Name"], ButtonsToExclude) == false) {
				if (overrideAuthenticatorVM != null) {

					// Codes come from the model when it has them, else from the posted field. For
					// example, "CVIEW OVERRIDE,ABC" splits into two codes.
					if (overrideAuthenticatorVM.OverrideUserActivityCode != null || form["OverrideUserActivityCode"].Count > 0) {
						overrideActivityList = overrideAuthenticatorVM.OverrideUserActivityCode != null ?
							overrideAuthenticatorVM.OverrideUserActivityCode.Split(',') :
						form["OverrideUserActivityCode"].ToString().Split(',');
						foreach (var error in overrideActivityList) {
							// CVIEW codes go to cViewErrorstobeChecked and set
							// isCommonErrorsAvailable. "SUPPLEMENT LOCKING OVERRIDE" sets only
							// isSupLockAvailable. Any other non-blank code sets
							// isOtherErrorsAvailable. Blank pieces, such as from a trailing comma,
							// are dropped.
							if (StringUtil.equalsIgnoreCaseOr(error, new string[] {
									"CVIEW/PRISM OVERRIDE", "CVIEW OVERRIDE", CviewErrorCodes.CVIEW_RECORD_NOT_FOUND,
									CviewErrorCodes.ENTITY_TYPE_NOT_ALLOWED_USDOT, CviewErrorCodes.ERROR_FROM_CVIEW,
									CviewErrorCodes.INTRASTATE_NOT_ALLOWED_USDOT, CviewErrorCodes.USDOT_NOT_ACTIVE_CVIEW, CviewErrorCodes.USDOT_NOT_SAFE_CVIEW,
									CviewErrorCodes.WARNING_ON_VEHICLE_PAGE})) {

								isCommonErrorsAvailable = true;
								cViewErrorstobeChecked.Add(error);

							} else if (StringUtil.equalsIgnoreCaseOr(error, new string[] {"SUPPLEMENT LOCKING OVERRIDE"})) {
								isSupLockAvailable = true;
								commonErrorstobeChecked.Add(error);
							} else if (StringUtil.isNotBlank(error)) {
								isOtherErrorsAvailable = true;
								commonErrorstobeChecked.Add(error);
							}



						}

					}
					// Holds for anyone but a super user, and for a super user when there is no
					// CVIEW code or there is some other code. A super user posting only "CVIEW
					// OVERRIDE" skips this block and is handled by the super-user check at the
					// end.
					if ((!isSuperUser) || ((!isCommonErrorsAvailable || isOtherErrorsAvailable) && isSuperUser)) {
						// Without an OUserName field this block leaves the model untouched.
						if (form["OUserName"].Count > 0) {
							if (form["OUserName"].Count > 0) {
								string userName = form["OUserName"].ToString().Trim();

								overrideAuthenticatorVM.OUserName = userName;
								MvUserDto mvUserDto = _MvUserDao.getMvUserDto(userName);
								if (mvUserDto != null) {
									string authType = Constants.AppUtil.getAuthenticationbyUserType(mvUserDto.UserType);
									Boolean isAuthenticated = false;
									// Only type "T" users can be authenticated, and only when the
									// override name equals the session's own UserId ignoring case.
									// Any other auth type, "A" included, ends in GEN1159.
									if (authType == "A") {
									} else if (authType == "T") {
										MvUserSecurityDto mvUserSecurityDto = _MvUserSecurityDao.getMvUserSecurityDtoByUserId(mvUserDto.UserId);
											isAuthenticated = StringUtil.equalsIgnoreCaseOr(userName, session.UserId) ? true : false;
									}
									if (isAuthenticated) {
										List<MvUserRoleDto> userRoleList = _MvUserRoleDao.getMvUserRoleDtoListByUserId(mvUserDto.UserId);
										List<MvRoleDto> mvRoles = _MvRoleDao.getMvRoleDtoListForInquiry(string.Empty, string.Empty);
										List<string> mvRolesTobeChecked = null;
										// Turns the user's role ids into lowercased role names by
										// matching them against every role returned for an empty
										// inquiry.
										mvRolesTobeChecked = (from x in mvRoles
															  where userRoleList.Any(y => y.RoleId.Equals(x.RoleId))
															  select x.RoleName.ToLower()).ToList<string>();
										// Keeps only names that are super roles. A non-empty
										// result is what grants the override below.
										mvRolesTobeChecked = (from x in mvRolesTobeChecked
															  where superRoles.Any(y => y.Equals(x.ToLower()))
															  select x).ToList<string>();

										if (appType == "ENT") {
											// The whole posted field must equal the intrastate
											// code, so this applies only when it is the single
											// code. An ENT user holding the RO or LBP role,
											// ignoring case, then passes as if super, and the
											// intrastate flag is set.
											if (mvRolesTobeChecked.Count == 0 && form["OverrideUserActivityCode"] == CviewErrorCodes.INTRASTATE_NOT_ALLOWED_USDOT) {
												List<string> LbpRoRole = new List<string>();
												LbpRoRole.Add(Constants.UtilSettings.ROUser);
												LbpRoRole.Add(Constants.UtilSettings.RoleLBP);
												mvRolesTobeChecked = (from x in mvRoles
																	  where userRoleList.Any(y => y.RoleId.Equals(x.RoleId))
																	  select x.RoleName.ToLower()).ToList<string>();
												mvRolesTobeChecked = (from x in mvRolesTobeChecked
																	  where LbpRoRole.Any(y => y.ToLower().Equals(x.ToLower()))
																	  select x).ToList<string>();
												if (mvRolesTobeChecked.Count > 0) isIntrastateNotallowedUserTrue = true;
											}
										}
										// When a reason field is posted, it must be non-blank as
										// well as the user having a qualifying role.
										if (form["selectedOverrideReason"].Count > 0) {
											if (mvRolesTobeChecked.Count > 0 && StringUtil.isNotBlank(form["selectedOverrideReason"])) {
												overrideAuthenticatorVM.IsAuthenticated = true;
												overrideAuthenticatorVM.selectedOverrideReason = form["selectedOverrideReason"];
												if (fromActionExecuted) {
													if (overrideActivityList != null && overrideActivityList.Length > 0) {
														foreach (var code in overrideActivityList) {
															insertActivityLog(appType, userName, UserHostAddress, code);
															// One event row is inserted per CVIEW code in the
															// list. The flag keeps the super-user check at the
															// end from inserting again.
															if (StringUtil.equalsIgnoreCaseOr(code, new string[] {"CVIEW/PRISM OVERRIDE",
														"CVIEW OVERRIDE", CviewErrorCodes.CVIEW_RECORD_NOT_FOUND,
														CviewErrorCodes.ENTITY_TYPE_NOT_ALLOWED_USDOT, CviewErrorCodes.ERROR_FROM_CVIEW,
														CviewErrorCodes.INTRASTATE_NOT_ALLOWED_USDOT, CviewErrorCodes.USDOT_NOT_ACTIVE_CVIEW, CviewErrorCodes.USDOT_NOT_SAFE_CVIEW,
														CviewErrorCodes.WARNING_ON_VEHICLE_PAGE})) {
																McsEventLogDto mcsEventLogDto = makeEventLogForOverride(form["selectedOverrideReason"]);
																_McsEventLogCommandService.insertMcsEventLogDto(mcsEventLogDto, session.ToSessionContext());
																isEventLogInserted = true;
															}
														}
													}
												}

											} else if (mvRolesTobeChecked.Count == 0) {
												// No qualifying role gives GEN1158. A qualifying
												// role with a blank reason falls to ENTCASH26 below.
												overrideAuthenticatorVM.IsAuthenticated = false;
												overrideAuthenticatorVM.ErrorMsg = Constants.UtilSettings.ApplicationMessages("GEN1158").getMessage();
											} else {

												overrideAuthenticatorVM.IsAuthenticated = false;
												overrideAuthenticatorVM.ErrorMsg = Constants.UtilSettings.ApplicationMessages("ENTCASH26").getMessage();

											}
										} else {
											// With no reason field posted, a qualifying role is
											// enough, and activity is logged but no event row.
											if (mvRolesTobeChecked.Count > 0) {
												overrideAuthenticatorVM.IsAuthenticated = true;
												overrideAuthenticatorVM.selectedOverrideReason = form["selectedOverrideReason"];
												if (fromActionExecuted) {
													if (overrideActivityList != null && overrideActivityList.Length > 0) {
														foreach (var code in overrideActivityList) {
															insertActivityLog(appType, userName, UserHostAddress, code);
														}
													}
												}
											} else if (mvRolesTobeChecked.Count == 0 && (!isCommonErrorsAvailable) && mvUserDto.UserType == "I") {
												// A user of type "I" with no CVIEW codes is accepted
												// without any qualifying role.
												overrideAuthenticatorVM.IsAuthenticated = true;
												if (fromActionExecuted) {
													if (overrideActivityList != null && overrideActivityList.Length > 0) {
														foreach (var code in overrideActivityList) {
															insertActivityLog(appType, userName, UserHostAddress, code);
														}
													}
												}

											} else {
												// ENT failures copy the posted codes back into the
												// model so the form can show them again.
												overrideAuthenticatorVM.IsAuthenticated = false;
												overrideAuthenticatorVM.ErrorMsg = Constants.UtilSettings.ApplicationMessages("GEN1158").getMessage();
												if (appType == "ENT") {
													overrideAuthenticatorVM.OverrideUserActivityCode = form["OverrideUserActivityCode"];
												}



											}
										}
									} else {
										// The named user was found but not authenticated.
										overrideAuthenticatorVM.IsAuthenticated = false;
										overrideAuthenticatorVM.ErrorMsg = Constants.UtilSettings.ApplicationMessages("GEN1159").getMessage();
										if (appType == "ENT") {
											overrideAuthenticatorVM.OverrideUserActivityCode = form["OverrideUserActivityCode"];
										}
									}
								} else {
									// No user record exists for the name.
									overrideAuthenticatorVM.IsAuthenticated = false;
									overrideAuthenticatorVM.ErrorMsg = Constants.UtilSettings.ApplicationMessages("GEN1159").getMessage();
									if (appType == "ENT") {
										overrideAuthenticatorVM.OverrideUserActivityCode = form["OverrideUserActivityCode"];
									}
								}
							} else {
								overrideAuthenticatorVM.ErrorMsg = Constants.UtilSettings.ApplicationMessages("ENTCASH26").getMessage();
								overrideAuthenticatorVM.IsAuthenticated = false;
							}
						}

					}
					// Accepts either a super-role session user whose codes are CVIEW-only
					// (supplement locking allowed) with a non-blank reason, or the ENT RO/LBP user
					// posting only the intrastate code. This check runs even when the earlier
					// block set the model.
					if ((isSuperUser && isCommonErrorsAvailable && (!isOtherErrorsAvailable) &&
						StringUtil.isNotBlank(form["selectedOverrideReason"])) ||
						(isIntrastateNotallowedUserTrue && form["OverrideUserActivityCode"] == CviewErrorCodes.INTRASTATE_NOT_ALLOWED_USDOT)) {
						overrideAuthenticatorVM.IsAuthenticated = true;
						overrideAuthenticatorVM.selectedOverrideReason = form["selectedOverrideReason"];
						if (fromActionExecuted) {

							// Logs each CVIEW code under the session user, not the override user
							// name.
							foreach (var error in cViewErrorstobeChecked) {
								insertActivityLog(appType, session.UserId, UserHostAddress, error);
								if (overrideAuthenticatorVM.OverrideUserActivityCode != null || form["OverrideUserActivityCode"].Count > 0) {
									McsEventLogDto mcsEventLogDto = makeEventLogForOverride(form["selectedOverrideReason"]);
									// When the earlier loop has inserted no event row, one row is
									// inserted for each CVIEW code here.
									if (!isEventLogInserted) {
										_McsEventLogCommandService.insertMcsEventLogDto(mcsEventLogDto, session.ToSessionContext());
									}
								}
							}
						}

					}
				}
			}
		}


		/// <summary>
		/// Picks the addActivityToLog overload by appType. IRP passes the session's account, fleet
		/// and supplement, and O/O passes the permit fields. ENT, IFTA and FTAX pass zeros and
		/// empty strings for those values. Any other appType logs nothing.
		/// </summary>
		private void insertActivityLog(string appType, string UserID, string UserHostAddress, string errorCode) {

			WebSessionContext session = _HttpContextAccessor.HttpContext.Session.GetSessionContext();
			if (appType == "ENT") {
				_ActivityLog.addActivityToLog(Convert.ToChar(AppType.ENTERPRISE),
				UserID, session.OfficeId, session.WorkstationId, UserHostAddress, errorCode, 0,
				0, 0, 0,
				0, "", 0, session.ToSessionContext());
			} else if (appType == "IRP") {
				_ActivityLog.addActivityToLog(Convert.ToChar(AppType.IRP),
				UserID, session.OfficeId, session.WorkstationId, UserHostAddress, errorCode, session.AccountNumber, (int)session.FleetNumber, (int)session.FleetExpCcYy,
				(int)session.FleetExpMm, (int)session.SupplementNbr, "", 0, session.ToSessionContext());
			} else if (appType == "IFTA") {
				_ActivityLog.addActivityToLog(Convert.ToChar(AppType.IFTA),
				UserID, session.OfficeId, session.WorkstationId, UserHostAddress, errorCode, 0, 0, "", 0, 0, 0, 0, "", "", "", 0, session.ToSessionContext());
			} else if (appType == "O/O") {
				_ActivityLog.addActivityToLog(Convert.ToChar(AppType.OO),
				UserID, session.OfficeId, session.WorkstationId, UserHostAddress, errorCode, session.PermitAccountNo, (int)session.SupplementNbr, session.PermitCd,
				session.PermitCcYy, session.PermitSeqNbr, session.PermitSupSeqNo, session.ApplNbr, session.PermitNo, session.PermitCategory, string.Empty,
				session.PermitMm, session.ToSessionContext());
			} else if (appType == "FTAX") {
				_ActivityLog.addActivityToLog(Convert.ToChar(AppType.FUEL_TAX),
				UserID, session.OfficeId, session.WorkstationId, UserHostAddress, errorCode, 0, 0, "", 0, 0, 0, 0, "", "", "", 0, session.ToSessionContext());
			}

		}

		/// <summary>
		/// First pass: a fresh model is checked without logging, so the action can read the result
		/// from RouteData.
		/// </summary>
		public void OverrideAuthenticate(ActionExecutingContext filterContext) {

			if (filterContext.HttpContext.Request.IsPostBack()) {
				IFormCollection form = filterContext.HttpContext.Request.Form;
				OverrideAuthenticatorVM overrideAuthenticatorVM = new OverrideAuthenticatorVM();
				OverrideAuthenticator(form, ref overrideAuthenticatorVM, filterContext.HttpContext.Connection.RemoteIpAddress.ToString(), false);
				filterContext.RouteData.Values["overrideAuthenticatorVM"] = overrideAuthenticatorVM;
			}

		}

		/// <summary>
		/// Second pass: reuses the model left in RouteData and writes the logs. If the first pass
		/// did not run, the cast yields null and nothing is checked.
		/// </summary>
		public void OverrideAuthenticate(ActionExecutedContext filterContext) {

			if (filterContext.HttpContext.Request.IsPostBack()) {
				IFormCollection form = filterContext.HttpContext.Request.Form;
				OverrideAuthenticatorVM overrideAuthenticatorVM = (OverrideAuthenticatorVM)filterContext.RouteData.Values["overrideAuthenticatorVM"];
				OverrideAuthenticator(form, ref overrideAuthenticatorVM, filterContext.HttpContext.Connection.RemoteIpAddress.ToString(), true);
				filterContext.RouteData.Values["overrideAuthenticatorVM"] = overrideAuthenticatorVM;
			}

		}
	}

}
