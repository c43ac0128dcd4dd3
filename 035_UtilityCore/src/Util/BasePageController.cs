using System;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Configuration;
using GenDataLayer.Standard.Dao;
using Utility.Standard.Dto.Enterprise;
using Unity;
using Utility.Standard.Interface;
using Utility.Standard.Util;
using GenServiceLayer.Standard.Service.ICommand;
using GenServiceLayer.Standard.Interface;
using Utility.Core.Models.General;
using Serilog;
using System.Web;
using Microsoft.AspNetCore.Authentication;

namespace Utility.Core.Util
{
  /// <summary>
  /// Its fields are only the injected services, set once in the constructor. The mutable state its
  /// methods touch is the SessionContext passed into each call and the current request, reached
  /// through httpContextAccessor.
  /// </summary>
  public class BasePageController : Controller
  {

    /// <summary>
    /// Together with _cdFunctionDao, read only by setDefaultTabIdByFunctionText, which maps a
    /// function text to a function id and that id to a tab.
    /// </summary>
    private readonly CdTabDao _cdTabDao;
    private readonly CdFunctionDao _cdFunctionDao;
    /// <summary>
    /// Used only by RedirectBydb, when session sharing is off, to turn the context into the string
    /// that, once encrypted and encoded, is sent as MCSToken.
    /// </summary>
    private readonly IMcsSessionSerializeCommandService _mcsSessionSerializeCommandService;
    /// <summary>
    /// Gives access to the current request for the tabId query value, and to the session in
    /// RedirectToIdentityEndSessionWebUser; getTabId checks HttpContext for null before using it.
    /// </summary>
    private readonly IHttpContextAccessor httpContextAccessor;
    /// <summary>
    /// Source of the application paths, the IsSessionUsingDB and IsSessionSharing switches, and
    /// RequestTimeOut, the number of seconds used for each token validity window.
    /// </summary>
    private readonly IUtilSettings utilSettings;
    /// <summary>
    /// Read only for CSETUrl in GetUrlForCSET.
    /// </summary>
    private readonly IIrpSettings irpSettings;
    /// <summary>
    /// Provides getCelticEncrypted, getCelticDecrypted and getTokenId, which supply the encrypted
    /// parameters and tokens in the handoff URLs and posts.
    /// </summary>
    private readonly IServiceUtil serviceUtil;
    /// <summary>
    /// Supplies the theme folder for the loading image and the time-zone-adjusted clock for the
    /// GetUrlFor time windows.
    /// </summary>
    private readonly IAppUtil appUtil;
    private readonly IConfiguration _configuration;
    /// <summary>
    /// Stores each injected service as given, without null checks.
    /// </summary>
    public BasePageController(CdTabDao cdTabDao, CdFunctionDao cdFunctionDao, IMcsSessionSerializeCommandService mcsSessionSerializeCommandService, IHttpContextAccessor httpContextAccessor, IUtilSettings utilSettings, IIrpSettings irpSettings, IServiceUtil serviceUtil, IAppUtil appUtil, IConfiguration configuration)
    {
      _cdTabDao = cdTabDao;
      _cdFunctionDao = cdFunctionDao;
      _mcsSessionSerializeCommandService = mcsSessionSerializeCommandService;
      this.httpContextAccessor = httpContextAccessor;
      this.utilSettings = utilSettings;
      this.irpSettings = irpSettings;
      this.serviceUtil = serviceUtil;
      this.appUtil = appUtil;
      _configuration = configuration;
     
    }
    /// <summary>
    /// Sets sessionContext.DefaultTabId. A non-empty tabId on the current request wins unless
    /// setDefaultTabIdFromfunctionOnly is true. Otherwise the function row found by FunctionText
    /// gives a FunctionId, and the tab row for that id gives TabId. If either lookup returns null,
    /// the existing DefaultTabId is kept. Example: with ?tabId=12 on the request and the flag
    /// false, DefaultTabId becomes "12" and no lookup runs; with the flag true, the database
    /// mapping is used even though 12 is present.
    /// </summary>
    public void setDefaultTabIdByFunctionText(string FunctionText, SessionContext sessionContext,bool setDefaultTabIdFromfunctionOnly = false)
    {
      // getTabId reads the request query on each call, so the value tested here and the value
      // stored below come from the same request.
      if (StringUtil.isNotEmpty(getTabId()) && !setDefaultTabIdFromfunctionOnly)
      {
        sessionContext.DefaultTabId = getTabId();
      }
      else
      {
        CdFunctionDto role = _cdFunctionDao.getCdFunctionDto(FunctionText);
        if (role != null)
        {
          CdTabDto cdTabDto = _cdTabDao.getCdTabDtoByFunctionID(role.FunctionId);
          if (cdTabDto != null) { 
            // TabId is converted to its string form to match the string values that getTabId also
            // stores here.
            sessionContext.DefaultTabId = cdTabDto.TabId.ToString();
          }
        }

      }
    }

    /// <summary>
    /// Builds the ProcessRequest URL of the target application, with function as its raw query
    /// string, and hands the context over. setIrpSessionContext is set to true for every
    /// applicationType, and an unmatched applicationType returns null. For IRP, O/O, IFTA and FTAX,
    /// a false new-account flag adds error GEN5004 only after the redirect result has been built,
    /// so the error does not stop the redirect.
    /// </summary>
    public ActionResult redirectToOtherApplicationFunction(SessionContext context, string applicationType, string function, ref bool setIrpSessionContext)
    {
      ActionResult redirectResult = null;
      setIrpSessionContext = true;
      string applicationUrl = string.Empty;
      // The token window runs from now to now plus RequestTimeOut seconds: with RequestTimeOut =
      // 300 and now 10:00:00, it runs from 10:00:00 to 10:05:00. It is set before the transport
      // call, which serializes or tokenizes the context.
      context.tokenValidfromTime = StringUtil.DateTimeToString(System.DateTime.Now);
      context.tokenValidToTime = StringUtil.DateTimeToString(System.DateTime.Now.AddSeconds(utilSettings.RequestTimeOut));
      switch (applicationType)
      {

        case "ENT":
          // The result is StartUrl + _EntPath + "/PVMenu/ProcessRequest/" + the display-page
          // constant + "?" + function. function is appended unencoded, so it has to be
          // query-string text already, such as item=X.
          applicationUrl = utilSettings.StartUrl + utilSettings._EntPath + "/PVMenu/ProcessRequest/" + ControllerConstants.DisplayPage.PROCESS_REQUEST + "?" + function;
          // IsSessionUsingDB is compared with the exact string "Y"; any other value, including
          // null, takes the form-post path.
          if (utilSettings.IsSessionUsingDB == "Y")
            redirectResult = RedirectToEnterpriseBydb(applicationUrl, context);
          else
            redirectResult = RedirectToEnterpriseByFormPost(applicationUrl, context);
          break;
        case "IRP":
          applicationUrl = utilSettings.StartUrl + utilSettings._IRPPath + "/PVMenu/ProcessRequest/" + ControllerConstants.DisplayPage.PROCESS_REQUEST + "?" + function;
          if (utilSettings.IsSessionUsingDB == "Y")
            redirectResult = RedirectToIrpBydb(applicationUrl, context);
          else
            redirectResult = RedirectToIrpByFormPost(applicationUrl, context);
          if (context.isIrpNewAccountAssigned == false)
          {
            context.AppErrors.addAppError(utilSettings.ApplicationMessages(Constants.ErrorMessages.GEN5004));
          }
          break;
        case "O/O":
          // O/O and ROUTING use the OO display-page constant rather than the general one used by
          // the other codes.
          applicationUrl = utilSettings.StartUrl + utilSettings._PermitPath + "/PVMenu/ProcessRequest/" + ControllerConstants.OO.DisplayPage.PROCESS_REQUEST + "?" + function;
          if (utilSettings.IsSessionUsingDB == "Y")
            redirectResult = RedirectToPermitBydb(applicationUrl, context);
          else
            redirectResult = RedirectToPermitByFormPost(applicationUrl, context);
          if (context.isPermitNewAccountAssigned == false)
          {
            context.AppErrors.addAppError(utilSettings.ApplicationMessages(Constants.ErrorMessages.GEN5004));
          }
          break;
        case "IFTA":
          applicationUrl = utilSettings.StartUrl + utilSettings._IFTAPath + "/PVMenu/ProcessRequest/" + ControllerConstants.DisplayPage.PROCESS_REQUEST + "?" + function;
          if (utilSettings.IsSessionUsingDB == "Y")
            redirectResult = RedirectToIFTABydb(applicationUrl, context);
          else
            redirectResult = RedirectToIFTAByFormPost(applicationUrl, context);
          if (context.isIftaNewAccountAssigned == false)
          {
            context.AppErrors.addAppError(utilSettings.ApplicationMessages(Constants.ErrorMessages.GEN5004));
          }
          break;
        case "FTAX":
          applicationUrl = utilSettings.StartUrl + utilSettings._FuelTaxPath + "/PVMenu/ProcessRequest/" + ControllerConstants.DisplayPage.PROCESS_REQUEST + "?" + function;
          if (utilSettings.IsSessionUsingDB == "Y")
            redirectResult = RedirectToFuelTaxBydb(applicationUrl, context);
          else
            redirectResult = RedirectToFuelTaxByFormPost(applicationUrl, context);
          if (context.isFtaxNewAccountAssigned == false)
          {
            context.AppErrors.addAppError(utilSettings.ApplicationMessages(Constants.ErrorMessages.GEN5004));
          }
          break;
        // LIC and ROUTING have no new-account check, so they never add GEN5004 here.
        case "LIC":
          applicationUrl = utilSettings.StartUrl + utilSettings._LicensePath + "/PVMenu/ProcessRequest/" + ControllerConstants.DisplayPage.PROCESS_REQUEST + "?" + function;
          if (utilSettings.IsSessionUsingDB == "Y")
            redirectResult = RedirectToLicenseBydb(applicationUrl, context);
          else
            redirectResult = RedirectToLicenseByFormPost(applicationUrl, context);
          break;
        case "ROUTING":
          // Uses _RoutingPath, while the ROUTING_AUTOMATED case in redirectToCommonFunctions
          // builds its URL from _RoutingUrl.
          applicationUrl = utilSettings.StartUrl + utilSettings._RoutingPath + "/PVMenu/ProcessRequest/" + ControllerConstants.OO.DisplayPage.PROCESS_REQUEST + "?" + function;
          if (utilSettings.IsSessionUsingDB == "Y")
            redirectResult = RedirectToRoutingBydb(applicationUrl, context);
          else
            redirectResult = RedirectToRoutingByFormPost(applicationUrl, context);
          break;
      }
      return redirectResult;
    }
    /// <summary>
    /// Dispatches a menu function code. For most application codes, a context already in the target
    /// application gets a plain RedirectResult to that application's path, with no token. Otherwise
    /// the context is re-pointed at the target and handed over through the db or form-post
    /// transport. Unmatched codes, CVIEW and TTL return null. PENDING, IFPENDING, WEB SUBMIT, WEB
    /// PENDING and WEBPROCESSING_DASHBOARD also return null when the context is already in their
    /// application.
    /// </summary>
    public ActionResult redirectToCommonFunctions(SessionContext context, string functions)
    {
      ActionResult redirectResult = null;
      switch (functions)
      {
        case "ENTERPRISE":
        case "HAZTRIPPERMIT":
          // Case-sensitive comparison of the stored application code: "ent" would not count as
          // already being in the enterprise application.
          if (context.ApplicationType == "ENT")
          {
            redirectResult = new RedirectResult(utilSettings.EntPath);
          }
          else
          {
            // ReturnPath has to be read before ApplicationType is overwritten below, because
            // getReturnPathAccordingToCurrentApplication switches on the current ApplicationType;
            // moved after it, it would record the target's own path.
            context.ReturnPath = getReturnPathAccordingToCurrentApplication(context);
            context.IrpFunction = string.Empty;
            // Passing false lets a tabId on the current request override the ENTERPRISE mapping.
            setDefaultTabIdByFunctionText("ENTERPRISE", context,false);
            context.ApplicationType = "ENT";
            context.tokenValidfromTime = StringUtil.DateTimeToString(System.DateTime.Now);
            context.tokenValidToTime = StringUtil.DateTimeToString(System.DateTime.Now.AddSeconds(utilSettings.RequestTimeOut));
            // The receiving endpoint is derived from EntPath inside the wrapper; this value
            // travels separately as the encrypted original URL.
            String urlOriginal = utilSettings.EntPath;
            if (utilSettings.IsSessionUsingDB == "Y")
              redirectResult = RedirectToEnterpriseBydb(urlOriginal, context);
            else
              redirectResult = RedirectToEnterpriseByFormPost(urlOriginal, context);
          }
          break;
        case "IRP":
          if (context.ApplicationType == "IRP")
          {
            redirectResult = new RedirectResult(utilSettings.IRPPath);
          }
          else
          {
            context.ReturnPath = getReturnPathAccordingToCurrentApplication(context);
            context.IrpFunction = string.Empty;
            setDefaultTabIdByFunctionText("IRP", context, false);
            context.ApplicationType = "IRP";
            context.tokenValidfromTime = StringUtil.DateTimeToString(System.DateTime.Now);
            context.tokenValidToTime = StringUtil.DateTimeToString(System.DateTime.Now.AddSeconds(utilSettings.RequestTimeOut));
            String urlOriginal = utilSettings.IRPPath;
            if (utilSettings.IsSessionUsingDB == "Y")
              redirectResult = RedirectToIrpBydb(urlOriginal, context);
            else
              redirectResult = RedirectToIrpByFormPost(urlOriginal, context);
          }
          // Runs after both branches, so GEN5004 is added even when the user is already in IRP and
          // gets the plain redirect.
          if (context.isIrpNewAccountAssigned == false)
          {
            context.AppErrors.addAppError(utilSettings.ApplicationMessages(Constants.ErrorMessages.GEN5004));
          }
          break;

        // Same steps as ENTERPRISE, with AUDT as the application code and AuditTrackingPath as
        // both the shortcut target and the original URL.
        case "AUDIT_TRACKING":

          if (context.ApplicationType == "AUDT")
          {
            redirectResult = new RedirectResult(utilSettings.AuditTrackingPath);
          }
          else
          {
            context.ReturnPath = getReturnPathAccordingToCurrentApplication(context);
            context.IrpFunction = string.Empty;
            setDefaultTabIdByFunctionText("AUDIT_TRACKING", context, false);
            context.ApplicationType = "AUDT";
            context.tokenValidfromTime = StringUtil.DateTimeToString(System.DateTime.Now);
            context.tokenValidToTime = StringUtil.DateTimeToString(System.DateTime.Now.AddSeconds(utilSettings.RequestTimeOut));
            String urlOriginal = utilSettings.AuditTrackingPath;
            if (utilSettings.IsSessionUsingDB == "Y")
              redirectResult = RedirectToAuditTrackingBydb(urlOriginal, context);
            else
              redirectResult = RedirectToAuditTrackingByFormPost(urlOriginal, context);
          }
          if (context.isIrpNewAccountAssigned == false)
          {
            context.AppErrors.addAppError(utilSettings.ApplicationMessages(Constants.ErrorMessages.GEN5004));
          }
          break;

        case "LICENSE":
          if (context.ApplicationType == "LIC")
          {
            redirectResult = new RedirectResult(utilSettings.LicensePath);
          }
          else
          {
            context.ReturnPath = getReturnPathAccordingToCurrentApplication(context);
            context.IrpFunction = string.Empty;
            setDefaultTabIdByFunctionText("LICENSE", context, false);
            context.ApplicationType = "LIC";
            context.tokenValidfromTime = StringUtil.DateTimeToString(System.DateTime.Now);
            context.tokenValidToTime = StringUtil.DateTimeToString(System.DateTime.Now.AddSeconds(utilSettings.RequestTimeOut));
            String urlOriginal = utilSettings.LicensePath;
            if (utilSettings.IsSessionUsingDB == "Y")
              redirectResult = RedirectToLicenseBydb(urlOriginal, context);
            else
              redirectResult = RedirectToLicenseByFormPost(urlOriginal, context);
          }
          if (context.isIrpNewAccountAssigned == false)
          {
            context.AppErrors.addAppError(utilSettings.ApplicationMessages(Constants.ErrorMessages.GEN5004));
          }
          break;
        case "O/O":
          if (context.ApplicationType == "O/O")
          {
            redirectResult = new RedirectResult(utilSettings.PermitPath);
          }
          else
          {
            context.ReturnPath = getReturnPathAccordingToCurrentApplication(context);
            context.IrpFunction = string.Empty;
            setDefaultTabIdByFunctionText("O/O", context, false);
            context.tokenValidfromTime = StringUtil.DateTimeToString(System.DateTime.Now);
            context.tokenValidToTime = StringUtil.DateTimeToString(System.DateTime.Now.AddSeconds(utilSettings.RequestTimeOut));
            context.ApplicationType = "O/O";
            string permitPath = utilSettings.PermitPath;            
            if (utilSettings.IsSessionUsingDB == "Y")
              redirectResult = RedirectToPermitBydb(permitPath, context);
            else
              redirectResult = RedirectToPermitByFormPost(permitPath, context);
          }
          if (context.isPermitNewAccountAssigned == false)
          {
            context.AppErrors.addAppError(utilSettings.ApplicationMessages(Constants.ErrorMessages.GEN5004));
          }
          break;
        case "ROUTING_AUTOMATED":
        case "ROUTING_MANUAL":
          // There is no already-in-application shortcut: both routing codes always hand over, and
          // ReturnPath, ApplicationType and IrpFunction are left as they are.
          context.tokenValidfromTime = StringUtil.DateTimeToString(System.DateTime.Now);
          context.tokenValidToTime = StringUtil.DateTimeToString(System.DateTime.Now.AddSeconds(utilSettings.RequestTimeOut));
          // applicationUrl is declared in this switch section, but C# scopes it to the whole
          // switch block; that is why later sections assign it without declaring it.
          string applicationUrl = utilSettings.StartUrl + utilSettings._RoutingUrl + "/AutomatedRouting/ProcessRequest/" + ControllerConstants.Routing.DisplayPage.DASHBOARD;
          if (utilSettings.IsSessionUsingDB == "Y")
            redirectResult = RedirectToRoutingBydb(applicationUrl, context);
          else
            redirectResult = RedirectToRoutingByFormPost(applicationUrl, context);
          break;
        case "IFTA":
          if (context.ApplicationType == "IFTA")
          {
            redirectResult = new RedirectResult(utilSettings.IFTAPath);
          }
          else
          {
            context.ReturnPath = getReturnPathAccordingToCurrentApplication(context);
            context.IrpFunction = string.Empty;
            setDefaultTabIdByFunctionText("IFTA", context, false);
            context.tokenValidfromTime = StringUtil.DateTimeToString(System.DateTime.Now);
            context.tokenValidToTime = StringUtil.DateTimeToString(System.DateTime.Now.AddSeconds(utilSettings.RequestTimeOut));
            context.ApplicationType = "IFTA";
            string iftaPath = utilSettings.IFTAPath;           
            if (utilSettings.IsSessionUsingDB == "Y")
              redirectResult = RedirectToIFTABydb(iftaPath, context);
            else
              redirectResult = RedirectToIFTAByFormPost(iftaPath, context);
          }
          if (context.isIftaNewAccountAssigned == false)
          {
            context.AppErrors.addAppError(utilSettings.ApplicationMessages(Constants.ErrorMessages.GEN5004));
          }
          break;
        // The menu code "FUEL TAX" is mapped to the stored application code FTAX.
        case "FUEL TAX":
          if (context.ApplicationType == "FTAX")
          {
            redirectResult = new RedirectResult(utilSettings.FuelTaxPath);
          }
          else
          {
            context.ReturnPath = getReturnPathAccordingToCurrentApplication(context);
            context.IrpFunction = string.Empty;
            setDefaultTabIdByFunctionText("FUEL TAX", context, false);
            context.tokenValidfromTime = StringUtil.DateTimeToString(System.DateTime.Now);
            context.tokenValidToTime = StringUtil.DateTimeToString(System.DateTime.Now.AddSeconds(utilSettings.RequestTimeOut));
            context.ApplicationType = "FTAX";
            string fuelTaxPath = utilSettings.FuelTaxPath;            
            if (utilSettings.IsSessionUsingDB == "Y")
              redirectResult = RedirectToFuelTaxBydb(fuelTaxPath, context);
            else
              redirectResult = RedirectToFuelTaxByFormPost(fuelTaxPath, context);
          }
          if (context.isFtaxNewAccountAssigned == false)
          {
            context.AppErrors.addAppError(utilSettings.ApplicationMessages(Constants.ErrorMessages.GEN5004));
          }
          break;
        case "USER_DASHBOARD":
        case "CUST_DASHBOARD":
        case "CHANGE_LOCATION":
        case "UPDATE_PROFILE":
        case "SETTINGS":
        case "PERMIT_ISSUE_LOCATION":
          // The switch already matched these codes exactly, so this case-insensitive check only
          // separates the four user-management codes from the two dashboards. Example: SETTINGS
          // sets the tab from the USER_MANAGEMENT mapping, while USER_DASHBOARD clears
          // DefaultTabId.
          if (StringUtil.equalsIgnoreCaseOr(functions, "CHANGE_LOCATION", "UPDATE_PROFILE"
            , "SETTINGS", "PERMIT_ISSUE_LOCATION"))
          {
            setDefaultTabIdByFunctionText("USER_MANAGEMENT", context, false);
          }
          else
          {
            context.DefaultTabId = string.Empty;
          }
          if (context.ApplicationType == "ENT")
          {
            // The tabId in the URL comes from the current request, not from DefaultTabId. With
            // ?tabId=7 and SETTINGS the URL ends in ?item=SETTINGS&tabId=7; with no tabId it ends
            // in &tabId=.
            redirectResult = new RedirectResult(utilSettings.StartUrl + utilSettings._EntPath + "/PVMenu/ProcessRequest/" + ControllerConstants.DisplayPage.PROCESS_REQUEST + "?item=" + functions + "&tabId=" + getTabId());
          }
          else
          {
            context.ApplicationType = "ENT";
            context.IrpFunction = string.Empty;
            context.tokenValidfromTime = StringUtil.DateTimeToString(System.DateTime.Now);
            context.tokenValidToTime = StringUtil.DateTimeToString(System.DateTime.Now.AddSeconds(utilSettings.RequestTimeOut));
            applicationUrl = utilSettings.StartUrl + utilSettings._EntPath + "/PVMenu/ProcessRequest/" + ControllerConstants.DisplayPage.PROCESS_REQUEST + "?item=" + functions + "&tabId=" + getTabId();
            if (utilSettings.IsSessionUsingDB == "Y")
              redirectResult = RedirectToEnterpriseBydb(applicationUrl, context);
            else
              redirectResult = RedirectToEnterpriseByFormPost(applicationUrl, context);
          }
          break;
        case "FINANCE":
        case "INVENTORY":
        case "USER_MANAGEMENT":
          // DefaultTabId is set before the branch, so both the direct redirect and the handoff see
          // it.
          setDefaultTabIdByFunctionText(functions, context, false);
          if (context.ApplicationType == "ENT")
          {
            // Staying in ENT reuses EntPath itself with item and tabId appended; the handoff below
            // instead targets the General ProcessRequest dashboard page.
            redirectResult = new RedirectResult(utilSettings.EntPath + "?item=" + functions + "&tabId=" + getTabId());
          }
          else
          {
            context.ApplicationType = "ENT";
            context.IrpFunction = string.Empty;
            context.tokenValidfromTime = StringUtil.DateTimeToString(System.DateTime.Now);
            context.tokenValidToTime = StringUtil.DateTimeToString(System.DateTime.Now.AddSeconds(utilSettings.RequestTimeOut));
            applicationUrl = utilSettings.StartUrl + utilSettings._EntPath + "/General/ProcessRequest/" + ControllerConstants.DisplayPage.GENERALDashboard + "?item=" + functions + "&tabId=" + getTabId();
            if (utilSettings.IsSessionUsingDB == "Y")
              redirectResult = RedirectToEnterpriseBydb(applicationUrl, context);
            else
              redirectResult = RedirectToEnterpriseByFormPost(applicationUrl, context);
          }
          break;
        case "PENDING":
          // True makes the IRP tab come from the function mapping even when the request carries a
          // tabId.
          setDefaultTabIdByFunctionText("IRP", context,true);
          // When the context is already in IRP, redirectResult stays null and the caller receives
          // null.
          if (context.ApplicationType == "IRP")
          {
          }
          else
          {
            context.ApplicationType = "IRP";
            context.IrpFunction = string.Empty;
            context.tokenValidfromTime = StringUtil.DateTimeToString(System.DateTime.Now);
            context.tokenValidToTime = StringUtil.DateTimeToString(System.DateTime.Now.AddSeconds(utilSettings.RequestTimeOut));
            applicationUrl = utilSettings.StartUrl + utilSettings._IRPPath + "/PVMenu/ProcessRequest/" + ControllerConstants.DisplayPage.PROCESS_REQUEST + "?item=" + functions + "&tabId=" + getTabId();
            if (utilSettings.IsSessionUsingDB == "Y")
              redirectResult = RedirectToIrpBydb(applicationUrl, context);
            else
              redirectResult = RedirectToIrpByFormPost(applicationUrl, context);
          }
          break;
        case "IFPENDING":
        case "WEB SUBMIT":
          // Both codes force the IFTA tab from the mapping and, outside IFTA, hand over with the
          // code itself as the item value.
          setDefaultTabIdByFunctionText("IFTA", context,true);
          if (context.ApplicationType == "IFTA")
          {
          }
          else
          {
            context.ApplicationType = "IFTA";
            context.IrpFunction = string.Empty;
            context.tokenValidfromTime = StringUtil.DateTimeToString(System.DateTime.Now);
            context.tokenValidToTime = StringUtil.DateTimeToString(System.DateTime.Now.AddSeconds(utilSettings.RequestTimeOut));
            applicationUrl = utilSettings.StartUrl + utilSettings._IFTAPath + "/PVMenu/ProcessRequest/" + ControllerConstants.DisplayPage.PROCESS_REQUEST + "?item=" + functions + "&tabId=" + getTabId();
            if (utilSettings.IsSessionUsingDB == "Y")
              redirectResult = RedirectToIFTABydb(applicationUrl, context);
            else
              redirectResult = RedirectToIFTAByFormPost(applicationUrl, context);
          }
          break;
        case "WEB PENDING":
          // Forces the O/O tab from the mapping; the handoff URL uses the OO display-page
          // constant.
          setDefaultTabIdByFunctionText("O/O", context,true);
          if (context.ApplicationType == "O/O")
          {
          }
          else
          {
            context.ApplicationType = "O/O";
            context.IrpFunction = string.Empty;
            context.tokenValidfromTime = StringUtil.DateTimeToString(System.DateTime.Now);
            context.tokenValidToTime = StringUtil.DateTimeToString(System.DateTime.Now.AddSeconds(utilSettings.RequestTimeOut));
            applicationUrl = utilSettings.StartUrl + utilSettings._PermitPath + "/PVMenu/ProcessRequest/" + ControllerConstants.OO.DisplayPage.PROCESS_REQUEST + "?item=" + functions + "&tabId=" + getTabId();
            if (utilSettings.IsSessionUsingDB == "Y")
              redirectResult = RedirectToPermitBydb(applicationUrl, context);
            else
              redirectResult = RedirectToPermitByFormPost(applicationUrl, context);
          }
          break;
        case "CVIEW":
          break;
        case "TTL":
          break;
        case "DMVFIRST":
          // The URL is built from settings and the context only; ApplicationType and the token
          // window are not changed for this code.
          String urlElnenorFirst = GetUrlForELNENORFirst(context);
          redirectResult = new RedirectResult(urlElnenorFirst);
          break;
        case "CMVS":
          // The form post forwards the context's existing CommunicationString as it is, not a
          // fresh serialization of the context.
          redirectResult = RedirectToCMVSByFormPost(context);
          break;
        case "SIGN OFF":
          // ApplicationType and IrpFunction are set before reset(). The token window is set after
          // it, so reset() cannot affect the window that goes out.
          context.ApplicationType = "ENT";
          context.IrpFunction = "SIGN OFF";
          context.reset();
          context.tokenValidfromTime = StringUtil.DateTimeToString(System.DateTime.Now);
          context.tokenValidToTime = StringUtil.DateTimeToString(System.DateTime.Now.AddSeconds(utilSettings.RequestTimeOut));
          // Drops the last 30 characters of EntPath; an EntPath shorter than 30 characters makes
          // Substring throw ArgumentOutOfRangeException.
          String urlAfterLogin = utilSettings.EntPath.Substring(0, utilSettings.EntPath.Length - 30);
          if (utilSettings.IsSessionUsingDB == "Y")
            redirectResult = RedirectToEnterpriseBydb(urlAfterLogin, context);
          else
            redirectResult = RedirectToEnterpriseByFormPost(urlAfterLogin, context);
          break;

        case "WEBPROCESSING_DASHBOARD":
          // Unlike PENDING, false here lets a request tabId override the IRP mapping.
          setDefaultTabIdByFunctionText("IRP", context,false);
          if (context.ApplicationType == "IRP")
          {
          }
          else
          {
            context.ApplicationType = "IRP";
            context.IrpFunction = string.Empty;
            context.tokenValidfromTime = StringUtil.DateTimeToString(System.DateTime.Now);
            context.tokenValidToTime = StringUtil.DateTimeToString(System.DateTime.Now.AddSeconds(utilSettings.RequestTimeOut));
            // Points at the WebProcessing dashboard with no query string, so no item or tabId is
            // passed.
            applicationUrl = utilSettings.StartUrl + utilSettings._IRPPath + "/WebProcessing/ProcessRequest/" + ControllerConstants.DisplayPage.WEBPROCESSINGDASHBOARD;
            if (utilSettings.IsSessionUsingDB == "Y")
              redirectResult = RedirectToIrpBydb(applicationUrl, context);
            else
              redirectResult = RedirectToIrpByFormPost(applicationUrl, context);

          }
          break;

      }
      return redirectResult;

    }

    /// <summary>
    /// Both audit-tracking wrappers target AuditTrackingPath up to and including its last '/',
    /// followed by the audit dashboard page. Example: a/Audit/Home/Index gives a/Audit/Home/ +
    /// AUDITTRACKINGDASHBOARD. A path with no '/' gives LastIndexOf -1 + 1 = 0, so only the
    /// constant remains.
    /// </summary>
    public ActionResult RedirectToAuditTrackingBydb(String urlOriginal, SessionContext context)
    {
      String remoteurl = utilSettings.AuditTrackingPath.Substring(0, utilSettings.AuditTrackingPath.LastIndexOf('/') + 1) +
          ControllerConstants.DisplayPage.AUDITTRACKINGDASHBOARD;
      // remoteurl is passed by ref and comes back with the query string appended; the returned
      // result already holds that URL.
      RedirectResult result = RedirectBydb(urlOriginal, context, ref remoteurl);
      return result;
    }

    public ActionResult RedirectToAuditTrackingByFormPost(String urlOriginal, SessionContext context)
    {
      String remoteurl = utilSettings.AuditTrackingPath.Substring(0, utilSettings.AuditTrackingPath.LastIndexOf('/') + 1) +
           ControllerConstants.DisplayPage.AUDITTRACKINGDASHBOARD;
      // A relative path, resolved from the page that renders the view; the theme folder comes from
      // the context.
      String backgroundImage = "../../Content/themes/" + appUtil.getThemeFolderFromSessionContext(context) + "/images/ajax-loader.gif";
      return RedirectByFormPost(urlOriginal, context, remoteurl, backgroundImage);
    }
    /// <summary>
    /// The licence wrappers cut LicensePath at its last '/' and append the VIEW page, just as the
    /// audit-tracking wrappers do with their own page.
    /// </summary>
    public ActionResult RedirectToLicenseBydb(String urlOriginal, SessionContext context)
    {
      String remoteurl = utilSettings.LicensePath.Substring(0, utilSettings.LicensePath.LastIndexOf('/') + 1) +
          ControllerConstants.DisplayPage.VIEW;
      RedirectResult result = RedirectBydb(urlOriginal, context, ref remoteurl);
      return result;
    }

    public ActionResult RedirectToLicenseByFormPost(String urlOriginal, SessionContext context)
    {
      String remoteurl = utilSettings.LicensePath.Substring(0, utilSettings.LicensePath.LastIndexOf('/') + 1) +
           ControllerConstants.DisplayPage.VIEW;
      String backgroundImage = "../../Content/themes/" + appUtil.getThemeFolderFromSessionContext(context) + "/images/ajax-loader.gif";
      return RedirectByFormPost(urlOriginal, context, remoteurl, backgroundImage);
    }
    /// <summary>
    /// Maps the current ApplicationType to that application's configured path. It knows ENT, IRP,
    /// IFTA, O/O, FTAX, AUDT and LIC; any other value gives an empty string.
    /// </summary>
    private string getReturnPathAccordingToCurrentApplication(SessionContext context)
    {
      string returnPath = string.Empty;
      switch (context.ApplicationType)
      {
        case "ENT":
          returnPath = utilSettings.EntPath;
          break;
        case "IRP":
          returnPath = utilSettings.IRPPath;
          break;
        case "IFTA":
          returnPath = utilSettings.IFTAPath;
          break;
        case "O/O":
          returnPath = utilSettings.PermitPath;
          break;
        case "FTAX":
          returnPath = utilSettings.FuelTaxPath;
          break;
        case "AUDT":
          returnPath = utilSettings.AuditTrackingPath;
          break;
        case "LIC":
          returnPath = utilSettings.LicensePath;
          break;
      }
      return returnPath;
    }
    /// <summary>
    /// Plain-redirect transport. Appends '?' to remoteurl. Only when IsSessionSharing is not
    /// exactly "Y", it turns the context into a token through the session service, then encrypts,
    /// Base64-encodes and URL-encodes it as MCSToken. The target URL always goes in the url
    /// parameter, encrypted and Base64-encoded. With sharing on, the result is remoteurl?url=…;
    /// with sharing off, it is remoteurl?MCSToken=…&amp;url=….
    /// </summary>
    private RedirectResult RedirectBydb(String urlOriginal, SessionContext context, ref String remoteurl)
    {

      Base64Encoder encoder = new Base64Encoder();
      remoteurl = remoteurl + "?";
      if (utilSettings.IsSessionSharing != "Y")
      {
        String sameApplicationCommunicationString = _mcsSessionSerializeCommandService.insertSerializedSessionToDatabaseAndGetUserToken(context);
        var encoded = encoder.getEncoded(serviceUtil.getCelticEncrypted(sameApplicationCommunicationString));
        remoteurl = remoteurl + "MCSToken=" + HttpUtility.UrlEncode(encoded) + "&";
      }
      remoteurl = remoteurl + "url=" + encoder.getEncoded(serviceUtil.getCelticEncrypted(urlOriginal));
      RedirectResult result = new RedirectResult(remoteurl);
      return result;
    }
    /// <summary>
    /// Form-post transport: fills a RemotePostVM and returns the RemotePost partial view, so the
    /// browser receives a page rather than an HTTP redirect. Normally the whole context is
    /// JSON-serialized, encrypted and Base64-encoded into CommunicationString at this point, so a
    /// change made to the context after this call is not in the payload. When isFormPostToCMVS is
    /// true, the context's own CommunicationString is sent unchanged instead.
    /// </summary>
    private ActionResult RedirectByFormPost(String urlOriginal, SessionContext context, String remoteurl, String backgroundImage,bool isFormPostToCMVS= false, string callingApplicationType="")
    {

      Base64Encoder encoder = new Base64Encoder();

      string communicationString=String.Empty;
      if (isFormPostToCMVS)
      {
        communicationString = context.CommunicationString;
      }
      else
      {
        communicationString = encoder.getEncoded(serviceUtil.getCelticEncrypted(SerializationUtil.JsonSerializeObject(context)));
      }

      RemotePostVM vm = new RemotePostVM();
      vm.CommunicationString = communicationString;
      vm.Url = remoteurl;
      // UrlOriginal is encrypted but not Base64-encoded, unlike the encoded fields around it.
      vm.UrlOriginal = serviceUtil.getCelticEncrypted(urlOriginal);
      vm.BackgroundImage = backgroundImage;
      vm.UserId = encoder.getEncoded(context.UserId);
      vm.LocationId = encoder.getEncoded(context.LocId);
      // ParentSession is copied without encoding.
      vm.ParentSession = context.ParentSession;
      // The token from getTokenId is decrypted and then Base64-encoded, whereas the GetUrlFor
      // builders send getTokenId output without decrypting it.
      vm.Token = encoder.getEncoded(serviceUtil.getCelticDecrypted(serviceUtil.getTokenId()));
      vm.Module = encoder.getEncoded(context.ModuleName);
      // callingAppType is set only when a caller passes one; RedirectToCMVSByFormPost passes CMCS.
      if (StringUtil.isNotBlank(callingApplicationType))
      {
        vm.callingAppType = encoder.getEncoded(callingApplicationType);
      }

      return PartialView("~/Views/General/RemotePost.cshtml", vm);
    }
    /// <summary>
    /// The receiving endpoint is EntPath cut after its last '/' plus the DASHBOARD page, the same
    /// for both transports; urlOriginal is sent separately as the encrypted url value.
    /// </summary>
    public ActionResult RedirectToEnterpriseBydb(String urlOriginal, SessionContext context)
    {
      String remoteurl = utilSettings.EntPath.Substring(0, utilSettings.EntPath.LastIndexOf('/') + 1) +
          ControllerConstants.DisplayPage.DASHBOARD;
      RedirectResult result = RedirectBydb(urlOriginal, context, ref remoteurl);
      return result;
    }
    public ActionResult RedirectToEnterpriseByFormPost(String urlOriginal, SessionContext context)
    {
      String backgroundImage = "../../Content/themes/" + appUtil.getThemeFolderFromSessionContext(context) + "/images/ajax-loader.gif";
      String remoteurl = utilSettings.EntPath.Substring(0, utilSettings.EntPath.LastIndexOf('/') + 1) +
          ControllerConstants.DisplayPage.DASHBOARD;
      return RedirectByFormPost(urlOriginal, context, remoteurl, backgroundImage);
    }
    /// <summary>
    /// The IRP wrappers cut IRPPath at its last '/' and append IRPDASHBOARD; the IFTA, fuel-tax and
    /// routing wrappers below follow the same pattern with their own path and page.
    /// </summary>
    public ActionResult RedirectToIrpBydb(String urlOriginal, SessionContext context)
    {
      String remoteurl = utilSettings.IRPPath.Substring(0, utilSettings.IRPPath.LastIndexOf('/') + 1) +
          ControllerConstants.DisplayPage.IRPDASHBOARD;
      RedirectResult result = RedirectBydb(urlOriginal, context, ref remoteurl);
      return result;
    }
    public ActionResult RedirectToIrpByFormPost(String urlOriginal, SessionContext context)
    {
      String remoteurl = utilSettings.IRPPath.Substring(0, utilSettings.IRPPath.LastIndexOf('/') + 1) +
          ControllerConstants.DisplayPage.IRPDASHBOARD;
      String backgroundImage = "../../Content/themes/" + appUtil.getThemeFolderFromSessionContext(context) + "/images/ajax-loader.gif";
      return RedirectByFormPost(urlOriginal, context, remoteurl, backgroundImage);
    }
    public ActionResult RedirectToIFTABydb(String urlOriginal, SessionContext context)
    {
      String remoteurl = utilSettings.IFTAPath.Substring(0, utilSettings.IFTAPath.LastIndexOf('/') + 1) +
          ControllerConstants.DisplayPage.IFTADashboard;
      RedirectResult result = RedirectBydb(urlOriginal, context, ref remoteurl);
      return result;
    }
    public ActionResult RedirectToIFTAByFormPost(String urlOriginal, SessionContext context)
    {
      String remoteurl = utilSettings.IFTAPath.Substring(0, utilSettings.IFTAPath.LastIndexOf('/') + 1) +
          ControllerConstants.DisplayPage.IFTADashboard;
      String backgroundImage = "../../Content/themes/" + appUtil.getThemeFolderFromSessionContext(context) + "/images/ajax-loader.gif";
      return RedirectByFormPost(urlOriginal, context, remoteurl, backgroundImage);
    }

    public ActionResult RedirectToFuelTaxBydb(String urlOriginal, SessionContext context)
    {
      String remoteurl = utilSettings.FuelTaxPath.Substring(0, utilSettings.FuelTaxPath.LastIndexOf('/') + 1) +
          ControllerConstants.DisplayPage.FUELTAXDASHBOARD;
      RedirectResult result = RedirectBydb(urlOriginal, context, ref remoteurl);
      return result;
    }
    public ActionResult RedirectToFuelTaxByFormPost(String urlOriginal, SessionContext context)
    {
      String remoteurl = utilSettings.FuelTaxPath.Substring(0, utilSettings.FuelTaxPath.LastIndexOf('/') + 1) +
          ControllerConstants.DisplayPage.FUELTAXDASHBOARD;
      String backgroundImage = "../../Content/themes/" + appUtil.getThemeFolderFromSessionContext(context) + "/images/ajax-loader.gif";
      return RedirectByFormPost(urlOriginal, context, remoteurl, backgroundImage);
    }
    /// <summary>
    /// The permit wrappers use PermitPath whole as the endpoint, without cutting it at the last '/'
    /// as the other wrappers do.
    /// </summary>
    public ActionResult RedirectToPermitBydb(String urlOriginal, SessionContext context)
    {
      String remoteurl = utilSettings.PermitPath;
      RedirectResult result = RedirectBydb(urlOriginal, context, ref remoteurl);
      return result;
    }
    public ActionResult RedirectToPermitByFormPost(String urlOriginal, SessionContext context)
    {
      String remoteurl = utilSettings.PermitPath;
      String backgroundImage = "../../Content/themes/" + appUtil.getThemeFolderFromSessionContext(context) + "/images/ajax-loader.gif";
      return RedirectByFormPost(urlOriginal, context, remoteurl, backgroundImage);
    }

    /// <summary>
    /// Posts to CMVSEntViewUrl + "/FwdToOthApplicationController" with no original URL, the CMVS
    /// flag set and CMCS as the calling application type. There is no db variant, and its callers
    /// use it whatever IsSessionUsingDB says.
    /// </summary>
    public ActionResult RedirectToCMVSByFormPost(SessionContext context)
    {
      String remoteurl = utilSettings.CMVSEntViewUrl + "/FwdToOthApplicationController";
      String backgroundImage = "../../Content/themes/" + appUtil.getThemeFolderFromSessionContext(context) + "/images/ajax-loader.gif";
      return RedirectByFormPost(string.Empty, context, remoteurl, backgroundImage, true, "CMCS");
    }
    public ActionResult RedirectToRoutingBydb(String urlOriginal, SessionContext context)
    {
      String remoteurl = utilSettings.RoutingPath.Substring(0, utilSettings.RoutingPath.LastIndexOf('/') + 1) +
          ControllerConstants.Routing.DisplayPage.PROCESS_REQUEST;
      RedirectResult result = RedirectBydb(urlOriginal, context, ref remoteurl);
      return result;
    }
    public ActionResult RedirectToRoutingByFormPost(String urlOriginal, SessionContext context)
    {
      String remoteurl = utilSettings.RoutingPath.Substring(0, utilSettings.RoutingPath.LastIndexOf('/') + 1) +
          ControllerConstants.Routing.DisplayPage.PROCESS_REQUEST;
      String backgroundImage = "../../Content/themes/" + appUtil.getThemeFolderFromSessionContext(context) + "/images/ajax-loader.gif";
      return RedirectByFormPost(urlOriginal, context, remoteurl, backgroundImage); ;
    }
    #region GetUrlFor CMVS

    /// <summary>
    /// Returns an empty string when CVIEWUrl is blank. With CviewClientType exactly "C", it appends
    /// encrypted, URL-encoded uid, locId, function name and user token, the raw token id
    /// URL-encoded as MCSToken, and a time window. Any other client type gets the bare CVIEWUrl.
    /// </summary>
    public String GetUrlForCVIEW(WebSessionContext context)
    {
      String url = String.Empty;
      if (StringUtil.isNotBlank(utilSettings.CVIEWUrl))
      {
        if (utilSettings.CviewClientType == "C")
        {
          string user = "ENTERPRISE";
          // The window is centred on the time-zone-adjusted now: with RequestTimeOut = 60 and now
          // 10:00:00, startTime is 09:59:00 and endTime is 10:01:00, each formatted as
          // ddMMyyyyHHmmss before encryption. The clock is read separately for each end.
          url = utilSettings.CVIEWUrl + "?uid=" + HttpUtility.UrlEncode(serviceUtil.getCelticEncrypted(context.UserId))
             + "&locId=" + HttpUtility.UrlEncode(serviceUtil.getCelticEncrypted(context.LocId.ToString()))
             + "&functionName=" + HttpUtility.UrlEncode(serviceUtil.getCelticEncrypted("CCVIEW"))
             + "&MCSToken=" + HttpUtility.UrlEncode(serviceUtil.getTokenId())
             + "&UserToken=" + HttpUtility.UrlEncode(serviceUtil.getCelticEncrypted(user))
             + "&startTime=" + HttpUtility.UrlEncode(serviceUtil.getCelticEncrypted((appUtil.getTimeAccordingToTimeZone().AddSeconds(-1 * utilSettings.RequestTimeOut)).ToString("ddMMyyyyHHmmss")))
             + "&endTime=" + HttpUtility.UrlEncode(serviceUtil.getCelticEncrypted((appUtil.getTimeAccordingToTimeZone().AddSeconds(utilSettings.RequestTimeOut)).ToString("ddMMyyyyHHmmss")));
        }
        else
        {
          url = utilSettings.CVIEWUrl;
        }
      }
      return url;
    }
    /// <summary>
    /// Returns an empty string when ElnenorFirstUrl is blank. The caller still wraps that in a
    /// RedirectResult.
    /// </summary>
    public String GetUrlForELNENORFirst(SessionContext context)
    {
      String url = String.Empty;
      if (StringUtil.isNotBlank(utilSettings.ElnenorFirstUrl))
      {
        Base64Encoder encoder = new Base64Encoder();

        // Values here are encrypted and then Base64-encoded rather than URL-encoded; the token id
        // is Base64-encoded without encryption.
        url = utilSettings.ElnenorFirstUrl + "?j_username=" + encoder.getEncoded(serviceUtil.getCelticEncrypted(context.UserId)) +
                       "&functionName=" + encoder.getEncoded(serviceUtil.getCelticEncrypted("ELNENORFirst"))
                       + "&token=" + encoder.getEncoded(serviceUtil.getTokenId())
                       + "&locationId=" + encoder.getEncoded(serviceUtil.getCelticEncrypted(context.LocId))
                       + "&startTime=" + encoder.getEncoded(serviceUtil.getCelticEncrypted((appUtil.getTimeAccordingToTimeZone().AddSeconds(-1 * utilSettings.RequestTimeOut)).ToString("ddMMyyyyHHmmss")))
                       + "&endTime=" + encoder.getEncoded(serviceUtil.getCelticEncrypted((appUtil.getTimeAccordingToTimeZone().AddSeconds(utilSettings.RequestTimeOut)).ToString("ddMMyyyyHHmmss")));
      }
      return url;
    }
    /// <summary>
    /// Unlike the other builders, there is no blank check, so a blank DMSUrl still yields a string
    /// that starts with the query. The user id and times are encrypted and URL-encoded, the token
    /// id is only URL-encoded, and userLocationId and encryptionMethod are only Base64-encoded.
    /// </summary>
    public String GetUrlForDMS(WebSessionContext context)
    {
      Base64Encoder encoder = new Base64Encoder();

      String url = utilSettings.DMSUrl +
                        "?fromWeb=Y" + "&uId=" + HttpUtility.UrlEncode(serviceUtil.getCelticEncrypted(context.UserId))
                        + "&startTime=" + HttpUtility.UrlEncode(serviceUtil.getCelticEncrypted((appUtil.getTimeAccordingToTimeZone().AddSeconds(-1 * utilSettings.RequestTimeOut)).ToString("ddMMyyyyHHmmss")))
                        + "&endTime=" + HttpUtility.UrlEncode(serviceUtil.getCelticEncrypted((appUtil.getTimeAccordingToTimeZone().AddSeconds(utilSettings.RequestTimeOut)).ToString("ddMMyyyyHHmmss")))
                        + "&tokenId=" + HttpUtility.UrlEncode(serviceUtil.getTokenId())
                        + "&userLocationId=" + encoder.getEncoded(context.LocId.ToString())
                        + "&encryptionMethod=" + encoder.getEncoded("C");

      return url;
    }
    /// <summary>
    /// Returns an empty string when CSETUrl is blank. Every parameter except webLogin is
    /// Base64-encoded. uId, locId, functionName, Jur, UserToken and both times are encrypted first,
    /// but the token id is not. Jur carries the BaseJuris setting.
    /// </summary>
    public String GetUrlForCSET(WebSessionContext context)
    {
      string url = string.Empty;
      if (StringUtil.isNotBlank(irpSettings.CSETUrl))
      {
        Base64Encoder encoder = new Base64Encoder();
        string user = "ENTERPRISE";
        url = irpSettings.CSETUrl + "?webLogin=" + "Y" + "&uId=" + encoder.getEncoded(serviceUtil.getCelticEncrypted(context.UserId))
         + "&locId=" + encoder.getEncoded(serviceUtil.getCelticEncrypted(context.LocId.ToString()))
         + "&functionName=" + encoder.getEncoded(serviceUtil.getCelticEncrypted("CSET"))
         + "&Jur=" + encoder.getEncoded(serviceUtil.getCelticEncrypted(utilSettings.BaseJuris))
         + "&token=" + encoder.getEncoded(serviceUtil.getTokenId())
         + "&UserToken=" + encoder.getEncoded(serviceUtil.getCelticEncrypted(user))
         + "&startTime=" + encoder.getEncoded(serviceUtil.getCelticEncrypted((appUtil.getTimeAccordingToTimeZone().AddSeconds(-1 * utilSettings.RequestTimeOut)).ToString("ddMMyyyyHHmmss")))
         + "&endTime=" + encoder.getEncoded(serviceUtil.getCelticEncrypted((appUtil.getTimeAccordingToTimeZone().AddSeconds(utilSettings.RequestTimeOut)).ToString("ddMMyyyyHHmmss")));
      }
      return url;
    }
    #endregion
    /// <summary>
    /// Clears the session settings first, then picks the sign-off route. A later identity-server
    /// check returns its own redirect and discards the one built here. Internal users may instead
    /// be sent to the ELNENORFirst logout address.
    /// </summary>
    public ActionResult logOffApplication(SessionContext context)
    {
      utilSettings.ClearSession();
      ActionResult redirectResult = null;
      string urlAfterLogin = utilSettings.EntPath.Substring(0, utilSettings.EntPath.Length - 30);
      // The hand-on to the sign-in page carries the same validity window as the sign-off case in
      // redirectToCommonFunctions; without it the receiving side refuses the token.
      context.tokenValidfromTime = StringUtil.DateTimeToString(System.DateTime.Now);
      context.tokenValidToTime = StringUtil.DateTimeToString(System.DateTime.Now.AddSeconds(utilSettings.RequestTimeOut));
      if (utilSettings.IsSessionUsingDB == "Y")
      {
        // In db mode with CMVS present, ModuleName and UserId set here end up Base64-encoded in
        // the Module and UserId fields of the post. The payload itself is the context's existing
        // CommunicationString.
        if (Constants.IsCMVSAppPresent)
        {
          context.ModuleName = "SIGN OFF";
          context.UserId = "ALDEROSIGNOFFUSER";
          context.UserName = "ALDEROSIGNOFFUSER";
          redirectResult = RedirectToCMVSByFormPost(context);
        }
        else
        {
          redirectResult = RedirectToEnterpriseBydb(urlAfterLogin, context);
        }
      }
      else
        redirectResult = RedirectToEnterpriseByFormPost(urlAfterLogin, context);
      if (Constants.UtilSettings.IdentityServerEnabled && !context.IsInternal)
      {
        return new RedirectToActionResult("RedirectToIdentityEndSessionWebUser", "BasePage", "");
      }
      // All three must hold: the external-URL flag, an internal user, and at least one entry in
      // UserTypesNotAllowedFromLoginPage.
      if (Constants.isExternalURLforInternalUser && context.IsInternal && utilSettings.UserTypesNotAllowedFromLoginPage.Count > 0)
      {
        // This needs ElnenorFirstUrl to be set, because it is cut at its last '/'.
        urlAfterLogin = utilSettings.ElnenorFirstUrl.Substring(0, utilSettings.ElnenorFirstUrl.LastIndexOf('/') + 1) + "j_spring_security_logout";

        redirectResult = new RedirectResult(urlAfterLogin);
      }
      return redirectResult;

    }

    /// <summary>
    /// Ends the local and identity-provider sessions for a web user. The id token hint is
    /// WebTokenPsuid from the session context, and the post-logout address comes from
    /// configuration; both are inserted into the query as they are. The default-scheme sign-out is
    /// waited on synchronously, so it has finished before the redirect result is returned.
    /// </summary>
    public ActionResult RedirectToIdentityEndSessionWebUser()
    {
      WebSessionContext context = httpContextAccessor.HttpContext.Session.GetSessionContext();
      String web_id = context.WebTokenPsuid;
      String post_logout_redirect_uri = Constants.UtilSettings.PSSignOutRedirectUriPath;
      String redirectPath = $"{Constants.UtilSettings.PSAuthorizationServerId}/v1/logout?id_token_hint={web_id}&post_logout_redirect_uri={post_logout_redirect_uri}";
      HttpContext.SignOutAsync().GetAwaiter().GetResult();
      return Redirect(redirectPath);
    }

    /// <summary>
    /// Returns the first tabId query value of the current request, or an empty string when there is
    /// no HttpContext or no tabId. Example: ?tabId=3&amp;tabId=9 gives "3", and ?tabId= with no
    /// value also gives an empty string.
    /// </summary>
    private string getTabId()
    {
      string tabId = (httpContextAccessor.HttpContext != null && httpContextAccessor.HttpContext.Request.Query["tabId"].Count > 0) ? httpContextAccessor.HttpContext.Request.Query["tabId"].ToArray()[0] : string.Empty;
      return tabId;
    }
  }
}
