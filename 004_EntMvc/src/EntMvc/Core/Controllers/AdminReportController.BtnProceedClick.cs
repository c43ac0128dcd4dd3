/*
 * Handles the proceed action of the admin report page by dispatching on webContext.IrpFunction to
 * one of three flows: user activity reports, the deposit financial summary and bank deposit
 * control. Each flow checks the posted AdminReportSearchVM, asks _EntGenerateReport for a report
 * URL, then delivers it by display ("D"), "X", print ("P") or email ("E") through
 * _CoreUtil.ShowOrPrintReport or _CorrespondenceCommandService. Results gather in a local
 * AppErrors and in the controller's errors field and are pushed into ModelState, while the status
 * output of ShowOrPrintReport goes to ViewBag.JavaScript. A session context snapshot taken at
 * entry is passed back to webContext after each ShowOrPrintReport call, and the method ends by
 * rendering the ADMINREPORT view with the model.
 */
using System;
using System.Collections.Generic;
using Microsoft.AspNetCore.Mvc;
using Utility.Core;
using Utility.Core.Models.Admin;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Resources;
using Utility.Standard.Vo.Enterprise;
using Utility.Standard.Dto.Enterprise;
using EntServiceLayer.Standard.Util;

namespace EntMvc.Core.Controllers;
public partial class AdminReportController : BaseController
{
    /// <summary>
    /// NonAction keeps MVC routing from exposing this method, so it runs only when another
    /// controller member calls it. Every path returns the same view, and outcomes reach the page
    /// only through ModelState and ViewBag.JavaScript.
    /// </summary>
    [NonAction]
    private ActionResult btnProceedClick(AdminReportSearchVM model)
    {
        // The snapshot is taken once, before any report call. Every later FromSessionContextVO
        // call in this method is passed this same entry object.
        SessionContext sessionContext = webContext.ToSessionContext();

        // myErrors collects the results of report delivery for this request. The controller-level
        // errors field is used separately for user lookups and for the deposit and bank
        // validations. In those last two flows the two sets are merged before they reach
        // ModelState.
        AppErrors myErrors = new AppErrors();

        // status stays null unless ShowOrPrintReport runs. The out value from the last such call
        // is what is written to ViewBag.JavaScript.
        string status = null;

        // "User Activity".ToUpper() is "USER ACTIVITY", and Equals is case-sensitive, so
        // IrpFunction must already be upper case for this flow to run. The bank check further down
        // compares against a mixed-case string instead.
        if (webContext.IrpFunction.Equals("User Activity".ToUpper()))
        {
            // Clearing ModelState first drops binding errors and posted values, so the view
            // renders from the model as showHideDetails and defaultLoad leave it. Validation
            // findings are added back later through setModelErrors.
            ModelState.Clear();
            showHideDetails(model);
            defaultLoad(model);
            // The printer is kept in session so that later SIN and DTL posts that arrive with no
            // printer can fall back to it.
            if (model.Printer != null) {
                session.Set("Printer",model.Printer);
            }
            // Updating  Id and Email attributes
            _EntGenerateReport.ElectronicDeliveryType = model.ElecDevType;
            // These delivery settings are put on the shared generator before any report call. SIN
            // and DTL may overwrite ElectronicDeliveryDetails with the session printer, and DBC
            // and ADO set it again from model.Printer.
            _EntGenerateReport.ElectronicDeliveryDetails = model.Printer;

            // Stays empty when SupplementType matches none of the codes below.
            string serviceLocationForReport = string.Empty;

            // Matching is case-insensitive. For example, "o/o" and "PRMT" both give "O", "ifta"
            // gives "F", and "ALL" passes through as "ALL". The result goes to the generators
            // alongside model.ServiceLocation, which is passed as its own argument.
            if (StringUtil.equalsIgnoreCaseOr(model.SupplementType, new string[] { "PRMT", "O/O" })) serviceLocationForReport = "O";
            else if (StringUtil.equalsIgnoreCase(model.SupplementType, "IRP")) serviceLocationForReport = "I";
            else if (StringUtil.equalsIgnoreCase(model.SupplementType, "IST")) serviceLocationForReport = "C";
            else if (StringUtil.equalsIgnoreCase(model.SupplementType, "IFTA")) serviceLocationForReport = "F";
            else if (StringUtil.equalsIgnoreCase(model.SupplementType, "ENT")) serviceLocationForReport = "E";
            else if (StringUtil.equalsIgnoreCase(model.SupplementType, "PMT")) serviceLocationForReport = "H";
            else if (StringUtil.equalsIgnoreCase(model.SupplementType, "FTAX")) serviceLocationForReport = "T";
            else if (StringUtil.equalsIgnoreCase(model.SupplementType, "ALL")) serviceLocationForReport = "ALL";

            // ValidateSearchFields records its findings in myErrors. When it returns false, no
            // report is generated and only those findings reach ModelState.
            if (ValidateSearchFields(model, myErrors))
            {
                // These four types share one generation and delivery block. SIN, DTL, DBC, ADO and
                // PCD each have their own branch below, and a type matching none of them generates
                // nothing and adds no error here.
                if (StringUtil.equalsIgnoreCaseOr(model.ReportType, new string[] { "CVI", "SIU", "SEU", "DLS" }))
                {
                    string header = string.Empty;
                    string url = string.Empty;
                    // messageDisplay is passed by ref and set by the generator. Below, it decides
                    // whether ShowOrPrintReport's returned errors are collected or GEN1355 is
                    // added in their place.
                    bool messageDisplay = false; 
                    
                    if (StringUtil.equalsIgnoreCase(model.ReportType, "DLS"))
                    {
                        // Daily Summary
                        DateTime fDate = StringUtil.ConvertToDateTime(model.Date);
                        // Both ends of the range come from model.Date, so the daily summary covers
                        // one day. It uses the same generator as SIU and SEU, with "DLS" as the
                        // type.
                        DateTime tDate = StringUtil.ConvertToDateTime(model.Date);
                        url = _EntGenerateReport.generateSummaryIntExtUser(fDate, tDate, model.ServiceLocation, serviceLocationForReport, "DLS", model.ElecDevType, model.Printer, ref messageDisplay,webContext.ToSessionContext());
                        header = AppResources.hdrDailySummaryReport;
                    }
                    else if (StringUtil.equalsIgnoreCase(model.ReportType, "CVI"))
                    {
                        // CVISN  Activity
                        DateTime fromDate = StringUtil.ConvertToDateTime(model.FromDate);
                        DateTime toDate = StringUtil.ConvertToDateTime(model.ToDate);
                        // CVI passes "" in the position where the summary calls pass
                        // serviceLocationForReport, so the supplement mapping above does not reach
                        // this report.
                        url = _EntGenerateReport.generateCVISNActivityReport(fromDate, toDate, model.ServiceLocation, "",
                        model.ElecDevType, model.Printer, ref messageDisplay,webContext.ToSessionContext());
                        header = AppResources.lblCvisnActivityHdr;
                    }
                    else
                    {
                        // Summary4 External User OR Summary4 Internal User
                        string sReportType = model.ReportType;
                        // In this branch ReportType can only be SIU or SEU, because the other two
                        // list members are handled above. sReportType carries it into the
                        // generator unchanged.
                        DateTime fromDate = StringUtil.ConvertToDateTime(model.FromDate);
                        DateTime toDate = StringUtil.ConvertToDateTime(model.ToDate);
                        url = _EntGenerateReport.generateSummaryIntExtUser(fromDate, toDate, model.ServiceLocation, serviceLocationForReport,
                          sReportType, model.ElecDevType, model.Printer, ref messageDisplay,webContext.ToSessionContext());

                        // Both possible values are covered, so header is never left empty when
                        // this branch runs.
                        if (StringUtil.equalsIgnoreCase(model.ReportType, "SEU"))
                        {
                            header = AppResources.lblSummary4ExternalUser;
                        }
                        else if (StringUtil.equalsIgnoreCase(model.ReportType, "SIU"))
                        {
                            header = AppResources.lblSummary4InternalUser;
                        }
                    }

                    // A blank URL skips all delivery without adding any message. The page then
                    // returns with no report and nothing from this block.
                    if (StringUtil.isNotBlank(url))
                    {
                        // The four delivery checks are separate ifs, but each compares the trimmed
                        // ElecDevType with a different letter, so at most one of them runs.
                        // ElecDevType must be set here because Trim is called on it.
                        if (StringUtil.equalsIgnoreCase(model.ElecDevType.Trim(), "D"))
                        {
                            // When messageDisplay is true, whatever ShowOrPrintReport returns is
                            // added to myErrors. When it is false, the report is still shown, its
                            // result is dropped, and GEN1355 is added instead.
                            if (messageDisplay)
                            {
                                // DLS keeps its header unchanged, while the other types get "
                                // Report" appended. For example, an SEU header becomes
                                // lblSummary4ExternalUser followed by " Report".
                                if (model.ReportType == "DLS")
                                {
                                    myErrors.addAppErrors(_CoreUtil.ShowOrPrintReport(url, header, "D", UtilSettings.AppUrl, out status, webContext,null));
                                    // Passes the entry snapshot back to webContext after the
                                    // ShowOrPrintReport call that was handed webContext.
                                    webContext.FromSessionContextVO(sessionContext);
                                }
                                else
                                {
                                    myErrors.addAppErrors(_CoreUtil.ShowOrPrintReport(url, header + " Report",
                                       "D", UtilSettings.AppUrl, out status,webContext,null));
                                    webContext.FromSessionContextVO(sessionContext);
                                }

                            }

                            else
                            {
                                // On this path the AppErrors returned by ShowOrPrintReport is not
                                // kept, and the header has no " Report" suffix.
                                _CoreUtil.ShowOrPrintReport(url, header, "D", UtilSettings.AppUrl, out status, webContext,null);
                                webContext.FromSessionContextVO(sessionContext);
                                myErrors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.GEN1355));
                            }
                        }
                        // "X" follows the same pattern as "D", with "X" passed as the mode
                        // argument to ShowOrPrintReport.
                        if (StringUtil.equalsIgnoreCase(model.ElecDevType.Trim(), "X"))
                        {
                            if (messageDisplay)
                            {
                                if (model.ReportType == "DLS")
                                {
                                    myErrors.addAppErrors(_CoreUtil.ShowOrPrintReport(url, header, "X", UtilSettings.AppUrl, out status, webContext,null));
                                    webContext.FromSessionContextVO(sessionContext);
                                }
                                else
                                {
                                    myErrors.addAppErrors(_CoreUtil.ShowOrPrintReport(url, header + " Report",
                                      "X", UtilSettings.AppUrl, out status,webContext,null));
                                    webContext.FromSessionContextVO(sessionContext);
                                }
                            }

                            else
                            {
                                _CoreUtil.ShowOrPrintReport(url, header, "X", UtilSettings.AppUrl, out status, webContext,null);
                                webContext.FromSessionContextVO(sessionContext);
                                myErrors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.GEN1355));
                            }
                        }
                        if (StringUtil.equalsIgnoreCase(model.ElecDevType.Trim(), "P"))
                        {
                            // Print delivery makes no ShowOrPrintReport call. The generator's
                            // Message property, read after generation, is added as an AppError
                            // built with false as its second argument.
                            string Messsage = _EntGenerateReport.Message;
                            myErrors.addAppError(new AppError(Messsage, false));
                        }

                        if (StringUtil.equalsIgnoreCase(model.ElecDevType.Trim(), "E"))
                        {
                            EmailVo emailVo = new EmailVo();
                            emailVo.Subject = header;
                            string template = "USERACTIVITY";
                            var urlList = new List<string> { url };
                            // This assignment replaces myErrors with the service's result, so
                            // entries added to myErrors before this point are no longer in it. The
                            // URL list holds only this report, and the template name is
                            // "USERACTIVITY".
                            myErrors = _CorrespondenceCommandService.sendEmailForAllApp(webContext.ToSessionContext(), "ENT", urlList, emailVo, model.EmailId, template, "Email");
                        }
                    }
                    
                }
                else if (StringUtil.equalsIgnoreCase(model.ReportType, "SIN"))
                {
                    // Summary4 Individual User
                    DateTime fromDate = StringUtil.ConvertToDateTime(model.FromDate);
                    DateTime toDate = StringUtil.ConvertToDateTime(model.ToDate);

                    // A null UserId produces no report; only isDisplayGrid is set. An empty but
                    // non-null UserId goes on to the lookup as "".
                    if (model.UserId == null)
                    {
                        model.isDisplayGrid = true;
                    }
                    else
                    { 
                        bool success = true;
                        bool messageDisplay = false; 
                        // The id is trimmed before the lookup. The generator call below receives
                        // the same trimmed id.
                        string userId = model.UserId.Trim();
                        // A null lookup result adds ENTUSER31 to the controller's errors field and
                        // pushes it straight to ModelState. success then becomes false, so no
                        // report is generated.
                        MvUserDto mvUserDto = _MvUserQueryService.getMvUserDto(userId);
                        if (mvUserDto == null)
                        {
                            errors.addAppError(UtilSettings.ApplicationMessages("ENTUSER31"));
                            _CoreUtil.setModelErrors(errors, ModelState); 
                            success = false;
                        }
                        if (success)
                        {
                            // The session printer is used only when the posted Printer is null and
                            // the session holds a value. The generator's ElectronicDeliveryDetails
                            // is updated to match, because the top of this flow set it from the
                            // null model value.
                            if(model.Printer == null && session.Get<string>("Printer") != null)
                            {   
                                model.Printer = session.Get<string>("Printer");
                                _EntGenerateReport.ElectronicDeliveryDetails = model.Printer;
                            }
                            // This generator takes the delivery type before the two location
                            // arguments, unlike the summary calls above. Several arguments are
                            // strings, so reordering them would still compile.
                            string url = _EntGenerateReport.generateSummaryIndividualUser(userId, fromDate, toDate, 
                            model.ElecDevType, model.ServiceLocation, serviceLocationForReport, model.Printer, ref messageDisplay,webContext.ToSessionContext());
                            
                            if (StringUtil.isNotBlank(url))
                            {
                                if (StringUtil.equalsIgnoreCase(model.ElecDevType.Trim(), "D"))
                                {
                                    if (messageDisplay)
                                    {
                                        // Same delivery pattern as the list branch, with
                                        // lblSummary4IndividualUser as the header and " Report"
                                        // appended only when messageDisplay is true.
                                        myErrors.addAppErrors(_CoreUtil.ShowOrPrintReport(url, AppResources.lblSummary4IndividualUser + " Report", 
                                       "D", UtilSettings.AppUrl, out status,webContext,null));
                                       webContext.FromSessionContextVO(sessionContext);
                                    }
                                    else
                                    {
                                       _CoreUtil.ShowOrPrintReport(url, AppResources.lblSummary4IndividualUser, "D", UtilSettings.AppUrl, out status,webContext,null);
                                        webContext.FromSessionContextVO(sessionContext);
                                        myErrors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.GEN1355));
                                    }
                                }
                                if (StringUtil.equalsIgnoreCase(model.ElecDevType.Trim(), "X"))
                                {
                                    if (messageDisplay)
                                    {
                                       myErrors.addAppErrors(_CoreUtil.ShowOrPrintReport(url, AppResources.lblSummary4IndividualUser + " Report", "X", UtilSettings.AppUrl, out status,webContext,null));
                                       webContext.FromSessionContextVO(sessionContext);
                                    }
                                    else
                                    {
                                       _CoreUtil.ShowOrPrintReport(url, AppResources.lblSummary4IndividualUser, "X", UtilSettings.AppUrl, out status,webContext,null);
                                        webContext.FromSessionContextVO(sessionContext);
                                        myErrors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.GEN1355));
                                    }
                                }
                                if (StringUtil.equalsIgnoreCase(model.ElecDevType.Trim(), "P"))
                                {
                                    string Messsage = _EntGenerateReport.Message;
                                    myErrors.addAppError(new AppError(Messsage, false));
                                }

                                if (StringUtil.equalsIgnoreCase(model.ElecDevType.Trim(), "E"))
                                {
                                    EmailVo emailVo = new EmailVo();
                                    // The email subject is the bare label, with no " Report"
                                    // suffix.
                                    emailVo.Subject = AppResources.lblSummary4IndividualUser;
                                    string template = "USERACTIVITY";
                                    var urlList = new List<string> { url };
                                    myErrors = _CorrespondenceCommandService.sendEmailForAllApp(webContext.ToSessionContext(), "ENT",
                                       urlList, emailVo, model.EmailId, template, "Email");
                                }
                            }
                        }
                    }
                }
                else if (StringUtil.equalsIgnoreCase(model.ReportType, "DTL"))
                {
                    // Details User  Activity
                    string userId = "";
                    DateTime fromDate = StringUtil.ConvertToDateTime(model.FromDate);
                    DateTime toDate = StringUtil.ConvertToDateTime(model.ToDate);
                    // Same flow as SIN, with the trimmed userId passed to
                    // generateDetails.
                    if (model.UserId == null)
                    {
                        model.isDisplayGrid = true;
                    }
                    else
                    {
                        bool success = true;
                        bool messageDisplay = false; 
                        // userId is replaced only on this path. When UserId is null, the ""
                        // default is never used because no report is generated.
                        userId = model.UserId.Trim();
                        MvUserDto mvUserDto = _MvUserQueryService.getMvUserDto(userId);
                        if (mvUserDto == null)
                        {
                            errors.addAppError(UtilSettings.ApplicationMessages("ENTUSER31"));
                            _CoreUtil.setModelErrors(errors, ModelState);
                            success = false;
                        }
                        if (success)
                        {  if(model.Printer == null && session.Get<string>("Printer") != null)
                            {   
                                model.Printer = session.Get<string>("Printer");
                                _EntGenerateReport.ElectronicDeliveryDetails = model.Printer;
                            }
                           
                            // generateDetails is shared with ADO, and "DTL" selects this report.
                            // The userId passed here is the trimmed one used for the lookup.
                            string url = _EntGenerateReport.generateDetails(userId, fromDate, toDate, model.ServiceLocation,
                           serviceLocationForReport, "DTL", model.ElecDevType, model.Printer, ref messageDisplay,webContext.ToSessionContext());
                            if (StringUtil.isNotBlank(url))
                            {
                                if (StringUtil.equalsIgnoreCase(model.ElecDevType.Trim(), "D"))
                                {
                                    if (messageDisplay)
                                    {
                                       myErrors.addAppErrors(_CoreUtil.ShowOrPrintReport(url, AppResources.lblDetialUserActivityReport, "D", UtilSettings.AppUrl, out status,webContext,null));
                                       webContext.FromSessionContextVO(sessionContext);
                                    }
                                    else
                                    {
                                       _CoreUtil.ShowOrPrintReport(url, AppResources.lblDetialUserActivityReport, "D", UtilSettings.AppUrl, out status,webContext,null);
                                        webContext.FromSessionContextVO(sessionContext);
                                        myErrors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.GEN1355));
                                    }

                                }
                                if (StringUtil.equalsIgnoreCase(model.ElecDevType.Trim(), "X"))
                                {
                                    if (messageDisplay)
                                    {
                                       // With messageDisplay true, the "X" header gets a trailing
                                       // space rather than " Report". Every other DTL delivery
                                       // uses the label unchanged.
                                       myErrors.addAppErrors(_CoreUtil.ShowOrPrintReport(url, AppResources.lblDetialUserActivityReport + " ", "X", UtilSettings.AppUrl, out status,webContext,null));
                                       webContext.FromSessionContextVO(sessionContext);
                                    }
                                    else
                                    {
                                       _CoreUtil.ShowOrPrintReport(url, AppResources.lblDetialUserActivityReport, "X", UtilSettings.AppUrl, out status,webContext,null);
                                        webContext.FromSessionContextVO(sessionContext);
                                        myErrors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.GEN1355));
                                    }
                                }
                                if (StringUtil.equalsIgnoreCase(model.ElecDevType.Trim(), "P"))
                                {
                                    string Messsage = _EntGenerateReport.Message;
                                    myErrors.addAppError(new AppError(Messsage, false));
                                }

                                if (StringUtil.equalsIgnoreCase(model.ElecDevType.Trim(), "E"))
                                {
                                    EmailVo emailVo = new EmailVo();
                                    emailVo.Subject = AppResources.lblDetialUserActivityReport;
                                    string template = "USERACTIVITY";
                                    var urlList = new List<string> { url };
                                    myErrors = _CorrespondenceCommandService.sendEmailForAllApp(webContext.ToSessionContext(), "ENT",
                                      urlList, emailVo, model.EmailId, template, "Email");
                                }
                            }
                        }
                    }

                }
                else if (StringUtil.equalsIgnoreCase(model.ReportType, "DBC"))
                {
                    // DBC converts AccountNO with ConvertToInt and does no user lookup.
                    // ElectronicDeliveryDetails is set straight from model.Printer, with no
                    // session fallback.
                    int accountNo = StringUtil.ConvertToInt(model.AccountNO);
                    DateTime fromDate = StringUtil.ConvertToDateTime(model.FromDate);
                    DateTime toDate = StringUtil.ConvertToDateTime(model.ToDate);
                    _EntGenerateReport.ElectronicDeliveryDetails = model.Printer;
                    bool messageDisplay = false; 
                    string url = _EntGenerateReport.generateCustDetails(accountNo, fromDate, toDate, model.ServiceLocation,
                      serviceLocationForReport, model.ElecDevType, model.Printer, ref messageDisplay,webContext.ToSessionContext());
                    if (StringUtil.isNotBlank(url))
                    {
                        if (StringUtil.equalsIgnoreCase(model.ElecDevType.Trim(), "D"))
                        {
                            if (messageDisplay)
                            {
                                // As in the other branches, " Report" is appended only when
                                // messageDisplay is true.
                                myErrors.addAppErrors(_CoreUtil.ShowOrPrintReport(url, AppResources.lblDetailByCust + " Report", 
                             "D", UtilSettings.AppUrl, out status,webContext,null));
                                webContext.FromSessionContextVO(sessionContext);
                            }
                            else
                            {
                                _CoreUtil.ShowOrPrintReport(url, AppResources.lblDetailByCust, "D", UtilSettings.AppUrl, out status, webContext,null);
                                webContext.FromSessionContextVO(sessionContext);
                                myErrors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.GEN1355));
                            }
                        }
                        if (StringUtil.equalsIgnoreCase(model.ElecDevType.Trim(), "X"))
                        {
                            if (messageDisplay)
                            {
                               myErrors.addAppErrors(_CoreUtil.ShowOrPrintReport(url, AppResources.lblDetailByCust + " Report", "X", UtilSettings.AppUrl, out status,webContext,null));
                               webContext.FromSessionContextVO(sessionContext);
                            }
                            else
                            {
                               _CoreUtil.ShowOrPrintReport(url, AppResources.lblDetailByCust, "X", UtilSettings.AppUrl, out status,webContext,null);
                                webContext.FromSessionContextVO(sessionContext);
                                myErrors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.GEN1355));
                            }
                        }
                        if (StringUtil.equalsIgnoreCase(model.ElecDevType.Trim(), "P"))
                        {
                            string Messsage = _EntGenerateReport.Message;
                            myErrors.addAppError(new AppError(Messsage, false));
                        }

                        if (StringUtil.equalsIgnoreCase(model.ElecDevType.Trim(), "E"))
                        {
                            EmailVo emailVo = new EmailVo();
                            emailVo.Subject = AppResources.lblDetailByCust;
                            string template = "USERACTIVITY";
                            var urlList = new List<string> { url };
                            myErrors = _CorrespondenceCommandService.sendEmailForAllApp(webContext.ToSessionContext(), "ENT",
                              urlList, emailVo, model.EmailId, template, "Email");
                        }
                    }
                }
                else if (StringUtil.equalsIgnoreCase(model.ReportType, "ADO"))
                {
                    // A null UserId becomes "", which skips the lookup and passes "" to
                    // generateDetails. Unlike SIN and DTL, the id is not trimmed, so " 42 " goes
                    // to the lookup and the generator exactly as posted.
                    string userId = model.UserId ?? string.Empty;
                    DateTime fromDate = StringUtil.ConvertToDateTime(model.FromDate);
                    DateTime toDate = StringUtil.ConvertToDateTime(model.ToDate);
                    // The flag stays true when no id is given, so the report is generated with an
                    // empty id. It turns false only when a given id is not found.
                    bool checkUserIdPassed = true;
                    bool messageDisplay = false;
                    if (userId != "")
                    {

                        MvUserDto mvUserDto = _MvUserQueryService.getMvUserDto(userId);
                        if (mvUserDto == null)
                        {
                            errors.addAppError(UtilSettings.ApplicationMessages("ENTUSER31"));
                            _CoreUtil.setModelErrors(errors, ModelState);
                            checkUserIdPassed = false;
                        }
                    }
                    if (checkUserIdPassed)
                    {
                        _EntGenerateReport.ElectronicDeliveryDetails = model.Printer;
                        // Same generator as DTL, with "ADO" as the type and the untrimmed id.
                        string url = _EntGenerateReport.generateDetails(userId, fromDate, toDate, model.ServiceLocation, 
                        serviceLocationForReport, "ADO", model.ElecDevType, model.Printer, ref messageDisplay,webContext.ToSessionContext());
                        if (StringUtil.isNotBlank(url))
                        {
                            if (StringUtil.equalsIgnoreCase(model.ElecDevType.Trim(), "D"))
                            {
                                if (messageDisplay)
                                {
                                    myErrors.addAppErrors(_CoreUtil.ShowOrPrintReport(url, AppResources.lblAdminOver + " Report", 
                                "D", UtilSettings.AppUrl, out status,webContext,null));
                                    webContext.FromSessionContextVO(sessionContext);
                                }
                                else
                                {
                                    _CoreUtil.ShowOrPrintReport(url, AppResources.lblAdminOver, "D", UtilSettings.AppUrl, out status, webContext,null);
                                    webContext.FromSessionContextVO(sessionContext);
                                    myErrors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.GEN1355));
                                }
                            }
                            if (StringUtil.equalsIgnoreCase(model.ElecDevType.Trim(), "X"))
                            {
                                if (messageDisplay)
                                {
                                    myErrors.addAppErrors(_CoreUtil.ShowOrPrintReport(url, AppResources.lblAdminOver + " Report", "X", UtilSettings.AppUrl, out status,webContext,null));
                                    webContext.FromSessionContextVO(sessionContext);
                                }
                                else
                                {
                                    _CoreUtil.ShowOrPrintReport(url, AppResources.lblAdminOver, "X", UtilSettings.AppUrl, out status,webContext,null);
                                    webContext.FromSessionContextVO(sessionContext);
                                    myErrors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.GEN1355));
                                }
                            }
                            // In ADO and PCD the email check comes before print. The order has no
                            // effect because at most one of these checks matches.
                            if (StringUtil.equalsIgnoreCase(model.ElecDevType.Trim(), "E"))
                            {
                                EmailVo emailVo = new EmailVo();
                                emailVo.Subject = AppResources.lblAdminOver;
                                string template = "USERACTIVITY";
                                var urlList = new List<string> { url };
                                myErrors = _CorrespondenceCommandService.sendEmailForAllApp(webContext.ToSessionContext(), "ENT", urlList,
                                emailVo, model.EmailId, template, "Email");
                            }
                            if (StringUtil.equalsIgnoreCase(model.ElecDevType.Trim(), "P"))
                            {
                                string Messsage = _EntGenerateReport.Message;
                                myErrors.addAppError(new AppError(Messsage, false));
                            }
                        }
                    }
                }
                else if (StringUtil.equalsIgnoreCase(model.ReportType, "PCD"))
                {
                    string userId = model.UserId ?? string.Empty;
                    DateTime fromDate = StringUtil.ConvertToDateTime(model.FromDate);
                    DateTime toDate = StringUtil.ConvertToDateTime(model.ToDate);
                    // PCD uses the same optional-user rule as ADO: "" skips the lookup, and an
                    // unknown id adds ENTUSER31 and stops the report.
                    bool checkUserIdPassed = true;
                    if (userId != "")
                    {

                        MvUserDto mvUserDto = _MvUserQueryService.getMvUserDto(userId);
                        if (mvUserDto == null)
                        {
                            errors.addAppError(UtilSettings.ApplicationMessages("ENTUSER31"));
                            _CoreUtil.setModelErrors(errors, ModelState);
                            checkUserIdPassed = false;
                        }
                    }
                    bool messageDisplay = false;
                    if (checkUserIdPassed)
                    {
                        string url = string.Empty;
                        // GeneratePaymentCancelReport takes userId third and
                        // serviceLocationForReport before model.ServiceLocation, the reverse of
                        // the other calls. It also takes the session context before the delivery
                        // type, so the argument order must follow its own signature.
                        url = _EntGenerateReport.GeneratePaymentCancelReport(fromDate, toDate, userId, serviceLocationForReport,
                        model.ServiceLocation, webContext.ToSessionContext(), model.ElecDevType, model.Printer, ref messageDisplay);
                        if (StringUtil.isNotBlank(url))
                        {
                            if (StringUtil.equalsIgnoreCase(model.ElecDevType.Trim(), "D"))
                            {
                                if (messageDisplay)
                                {
                                    myErrors.addAppErrors(_CoreUtil.ShowOrPrintReport(url, AppResources.hdrPaymentCancellation + " Report", "D", UtilSettings.AppUrl, out status,webContext,null));
                                    webContext.FromSessionContextVO(sessionContext);
                                }
                                else
                                {
                                    // For "D", PCD appends " Report" on both messageDisplay paths.
                                    // For "X", it appends " Report" only when messageDisplay is
                                    // true.
                                    _CoreUtil.ShowOrPrintReport(url, AppResources.hdrPaymentCancellation + " Report", "D", UtilSettings.AppUrl, out status, webContext,null);
                                    webContext.FromSessionContextVO(sessionContext);
                                    myErrors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.GEN1355));
                                }
                            }
                            if (StringUtil.equalsIgnoreCase(model.ElecDevType.Trim(), "X"))
                            {
                                if (messageDisplay)
                                {
                                    myErrors.addAppErrors(_CoreUtil.ShowOrPrintReport(url, AppResources.hdrPaymentCancellation + " Report", "X", UtilSettings.AppUrl, out status,webContext,null));
                                    webContext.FromSessionContextVO(sessionContext);
                                }
                                else
                                {
                                    _CoreUtil.ShowOrPrintReport(url, AppResources.hdrPaymentCancellation, "X", UtilSettings.AppUrl, out status, webContext,null);
                                    webContext.FromSessionContextVO(sessionContext);
                                    myErrors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.GEN1355));
                                }
                            }
                            if (StringUtil.equalsIgnoreCase(model.ElecDevType.Trim(), "E"))
                            {
                                EmailVo emailVo = new EmailVo();
                                emailVo.Subject = AppResources.hdrPaymentCancellation;
                                string template = "USERACTIVITY";  
                                var urlList = new List<string> { url };                          
                                myErrors = _CorrespondenceCommandService.sendEmailForAllApp(webContext.ToSessionContext(), "ENT", urlList, emailVo, model.EmailId, template, "Email");
                            }
                            if (StringUtil.equalsIgnoreCase(model.ElecDevType.Trim(), "P"))
                            {
                                string Messsage = _EntGenerateReport.Message;
                                myErrors.addAppError(new AppError(Messsage, false));
                            }
                        }
                    }

                }
                // Pushes everything now in myErrors to ModelState. Lookup errors held in the
                // errors field were already pushed when they were found.
                _CoreUtil.setModelErrors(myErrors, ModelState);
                // status is still null when no ShowOrPrintReport call ran, for example for print,
                // for email or after a blank URL.
                ViewBag.JavaScript = status;
            }
            else
            {
                // Only the validation findings reach ModelState on this path, and
                // ViewBag.JavaScript is not set.
                _CoreUtil.setModelErrors(myErrors, ModelState);
            }
        }

        // "DEPOSIT FINANCIAL SUMMARY".ToUpper() is the same string, and the comparison is
        // case-sensitive. This is a separate if rather than an else, but IrpFunction can equal
        // only one of the three strings.
        if (webContext.IrpFunction.Equals("DEPOSIT FINANCIAL SUMMARY".ToUpper()))
        {
            // The page data is loaded before the ModelState check, so it is present even when the
            // post is invalid.
            defaultLoadDepositFinancial(model, webContext);

            // When ModelState is invalid, none of the checks or generation run. Only what myErrors
            // and errors already hold reaches ModelState below.
            if (this.ModelState.IsValid)
            {
                this.ModelState.Clear();
                // The dates are converted before they are validated. The converted values are used
                // only once no errors remain.
                DateTime fromDate = StringUtil.ConvertToDateTime(model.FromDate);
                DateTime toDate = StringUtil.ConvertToDateTime(model.ToDate);
                string Message = string.Empty;

                // Each date is checked for format and then against DateTime.Now, which includes
                // the time of day. The future check runs only when isDateInFormat accepts the
                // date's text.
                if (model.FromDate.HasValue)
                {
                    errors.addAppErrors(AppUtil.ValidateDate(AppResources.lblFromDate, StringUtil.DateToString(model.FromDate.Value)));
                    if (StringUtil.isDateInFormat(model.FromDate.ToString().Trim()))
                    {
                        if (StringUtil.ConvertToDateTime(model.FromDate) > DateTime.Now)
                        {
                            errors.addAppError(UtilSettings.ApplicationMessages("ENTUSER37", new String[] { AppResources.lblFromDate }));
                        }
                    }
                }

                if (model.ToDate.HasValue)
                {
                    errors.addAppErrors(AppUtil.ValidateDate(AppResources.lblToDate, StringUtil.DateToString(model.ToDate.Value)));
                    if (StringUtil.isDateInFormat(model.ToDate.ToString().Trim()))
                    {
                        if (StringUtil.ConvertToDateTime(model.ToDate) > DateTime.Now)
                        {
                            errors.addAppError(UtilSettings.ApplicationMessages("ENTUSER37", new String[] { AppResources.lblToDate }));
                        }
                    }
                }

                // The range rule is both dates or neither. Only FromDate gives ENTPAY66. Both
                // dates with FromDate after ToDate give ENTADMFEE25. With neither date, no date
                // error is added and the ConvertToDateTime results are passed on as they are.
                if (model.FromDate.HasValue || model.ToDate.HasValue)
                {
                    if (!model.FromDate.HasValue || !model.ToDate.HasValue)
                    {
                        errors.addAppError(UtilSettings.ApplicationMessages("ENTPAY66"));
                    }
                    else
                    {
                        if (fromDate > toDate)
                        {
                            errors.addAppError(UtilSettings.ApplicationMessages("ENTADMFEE25"));
                        }
                    }
                }

                // Equals is case-sensitive here, unlike the user activity flow. A lower-case "e"
                // skips the email check and also matches none of the delivery branches below.
                if (model.ElecDevType.Equals("E"))
                {
                    if (model.EmailId == null || model.EmailId.Trim() == "")
                    {
                        errors.addAppError(string.Format(UtilSettings.ErrorMessages(ErrorMessages.GEN1226), AppResources.lblEmail));
                    }
                    else
                    {
                        errors.addAppErrors(AppUtil.ValidateEmailId(AppResources.lblEmailAddress, model.EmailId.Trim()));
                    }
                }

                // Only a null printer is rejected; an empty string passes this check.
                if (model.ElecDevType.Equals("P"))
                {
                    if (model.Printer == null)
                    {
                        errors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.ENTUSER17));
                    }
                }

                // Only entries counted as errors block generation; messages do not.
                if (AppUtil.extractErrors(errors) == null)
                {
                    string ServiceLocation = "";
                    // Service location "O" and null are both sent to the generator as an empty
                    // location, and so is the office list's all-office entry "ALL".
                    if (model.ServiceLocation == null || model.ServiceLocation == "O" || model.ServiceLocation == "ALL")
                    {
                        ServiceLocation = "";
                    }
                    else
                    {
                        ServiceLocation = model.ServiceLocation;
                    }

                    bool messageDisplay = false;
                    // The filter value "SRVC" is passed unchanged to every
                    // GenerateDepositeFinancialReport call.
                    string Filter = "SRVC";
                    string reportUrl = string.Empty;

                    // Display generates the report here but shows it only when messageDisplay is
                    // true. The false case is handled further down.
                    if (model.ElecDevType.Equals("D"))
                    {
                        reportUrl = _EntGenerateReport.GenerateDepositeFinancialReport(fromDate, toDate, ServiceLocation, errors, Filter, ref messageDisplay, webContext.ToSessionContext());

                        if (messageDisplay)
                        {
                            myErrors.addAppErrors(_CoreUtil.ShowOrPrintReport(reportUrl, AppResources.lblDepositFinancial,
                            "D", UtilSettings.AppUrl, out status, webContext, null));
                            webContext.FromSessionContextVO(sessionContext);
                            ViewBag.JavaScript = status;

                        }
                    }
                    // This if/else-if chain is separate from the "D" check above. The values
                    // differ, so at most one generator call runs.
                    if (model.ElecDevType.Equals("E"))
                    {
                        reportUrl = _EntGenerateReport.GenerateDepositeFinancialReport(fromDate, toDate, ServiceLocation, errors, Filter, ref messageDisplay, webContext.ToSessionContext());
                        if (messageDisplay)
                        {
                            List<string> urlList = new List<string>();
                            urlList.Add(reportUrl);
                            EmailVo emailVo = new EmailVo();
                            emailVo.Subject = AppResources.lblDepositFinancial;
                            // This flow uses EmailTemplateTxt.Template rather than "USERACTIVITY".
                            // When messageDisplay is false no email is sent, and GEN1355 is added
                            // below.
                            string template = EmailTemplateTxt.Template;
                            myErrors = _CorrespondenceCommandService.sendEmailForAllApp(webContext.ToSessionContext(), "ENT", urlList, emailVo, model.EmailId, template, "Email");
                        }

                    }
                    else if (model.ElecDevType.Equals("P"))
                    {
                        // Print sets the output mode and delivery settings on the generator before
                        // calling it. D and E use whatever the generator already holds.
                        _EntGenerateReport.OutPutMode = EntGenerateReport.OUTPUT_PRINT;
                        _EntGenerateReport.ElectronicDeliveryType = model.ElecDevType;
                        _EntGenerateReport.ElectronicDeliveryDetails = model.Printer;
                        reportUrl = _EntGenerateReport.GenerateDepositeFinancialReport(fromDate, toDate, ServiceLocation, errors, Filter, ref messageDisplay, webContext.ToSessionContext());

                        if (messageDisplay)
                        {
                            Message = _EntGenerateReport.Message;
                            myErrors.addAppError(new AppError(Message, false));
                        }
                    }
                    // This runs for any delivery type the generator left with messageDisplay
                    // false. It also runs for a type matching none of D, E and P, for which no
                    // generator ran, so "X" here ends with GEN1355.
                    if (!messageDisplay)
                    {
                        if (!model.ElecDevType.Equals("D"))
                        {
                            myErrors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.GEN1355));
                        }
                        if (model.ElecDevType.Equals("D"))
                        {
                            // For display, myErrors is cleared and the report is shown anyway. Any
                            // message or error returned by ShowOrPrintReport is kept, and GEN1355
                            // is added only when it returns nothing. The report is therefore shown
                            // whichever way messageDisplay falls.
                            myErrors.clear();
                            AppErrors appErrors = _CoreUtil.ShowOrPrintReport(reportUrl, AppResources.lblDepositFinancial,
                            "D", UtilSettings.AppUrl, out status, webContext,null);
                            webContext.FromSessionContextVO(sessionContext);
                            if (AppUtil.extractMessages(appErrors) != null || AppUtil.extractErrors(appErrors) != null)
                            {
                                myErrors.addAppErrors(appErrors);
                            }
                            else
                            {
                                myErrors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.GEN1355));
                            }

                            ViewBag.JavaScript = status;
                        }

                    }


                }
            }
            // myErrors is merged into errors only when it holds something, and errors then goes to
            // ModelState. This also runs when ModelState was invalid at the check above.
            if (AppUtil.extractMessages(myErrors) != null || AppUtil.extractErrors(myErrors) != null)
            {
                errors.addAppErrors(myErrors);
            }

            if (AppUtil.extractMessages(errors) != null || AppUtil.extractErrors(errors) != null)
            {
                _CoreUtil.setModelErrors(errors, ModelState);
            }
        }
        // There is no ToUpper here, so IrpFunction must equal "Bank Deposit Control" exactly,
        // mixed case included.
        if (webContext.IrpFunction.Equals("Bank Deposit Control"))
        {
            // The page data is loaded before the validity check, as in the deposit flow.
            defaultLoadBankDepositControl(model, webContext);
            if (this.ModelState.IsValid)
            {

                this.ModelState.Clear();
                // Month and Year are both required. If either is missing, ENTCLT75 is added and
                // none of the range checks run.
                if (!model.Month.HasValue || !model.Year.HasValue)
                {
                    errors.addAppError(UtilSettings.ApplicationMessages("ENTCLT75"));
                }
                else
                {
                    // Year must be 1900 to 2100 inclusive, so 1899 gives ADMREP07. A year after
                    // the current one also gives ADMREP01, so a year above 2100 collects both
                    // errors.
                    if (1900 > Convert.ToInt32(model.Year) || Convert.ToInt32(model.Year) > 2100)
                    {
                        errors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.ADMREP07));

                    }
                    // Month 0 or 13 gives ADMREP04.
                    if (Convert.ToInt32(model.Month) == 0 || Convert.ToInt32(model.Month) > 12)
                    {
                        errors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.ADMREP04));
                    }
                    if (Convert.ToInt32(model.Year) > DateTime.Now.Year)
                    {
                        errors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.ADMREP01));
                    }
                    // The future-month check is skipped when ADMREP04's condition held. In the
                    // current year, a month later than the current one gives ADMREP02.
                    if (Convert.ToInt32(model.Month) != 0 && Convert.ToInt32(model.Month) <= 12)
                    {
                        if (Convert.ToInt32(model.Year) == DateTime.Now.Year && Convert.ToInt32(model.Month) > DateTime.Now.Month)
                        {
                            errors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.ADMREP02));
                        }
                    }
                }
                // Blank is tested with isBlank, and EmailId goes to ValidateEmailId untrimmed,
                // unlike the deposit flow.
                if (model.ElecDevType.Equals("E"))
                {
                    if (StringUtil.isBlank(model.EmailId))
                    {
                        errors.addAppError(UtilSettings.ApplicationMessages("ENTCLT232"));
                    }
                    else
                    {
                        errors.addAppErrors(AppUtil.ValidateEmailId(AppResources.lblEmailAddress, model.EmailId));

                    }
                }
                // Only errors block generation; messages do not.
                if (AppUtil.extractErrors(errors) == null)
                {
                    int month = StringUtil.ConvertToInt(model.Month);
                    int Year = StringUtil.ConvertToInt(model.Year);
                    // The from date is day 1 of the month (built as day-first text it was read month first here: December
                    // gave January 12).
                    DateTime fromDate = new DateTime(Year, month, 1);
                    DateTime toDate;

                    string electronicDeliveryType = model.ElecDevType;
                    // The office list's all-office entry is "ALL"; the generator takes all offices as "O" (this page's default).
                    string serviceLocation = model.ServiceLocation == "ALL" ? "O" : model.ServiceLocation;
                    //get todays date if it is current month
                    if (DateTime.Now.Month == month && DateTime.Now.Year == Year)
                    {
                        // For the current month the range runs from day 1 to today at midnight.
                        toDate = DateTime.Today.Date;

                    }
                    else
                    {
                        // For a past month the end is the last day plus one, which is day 1 of the
                        // next month. Month 4 has 30 days, so toDate is day 1 of month 5, and
                        // month 12 rolls over to January of Year + 1.
                        int totalDaysInMonth = DateTime.DaysInMonth(Year, month);
                        toDate = new DateTime(Year, month, totalDaysInMonth).AddDays(1);
                    }

                    bool messageDisplay = false;
                    string reportUrl = string.Empty;


                    // Only D and E are handled. "P" or any other value generates nothing and adds
                    // nothing to myErrors.
                    if (model.ElecDevType.Equals("D"))
                    {
                        // The delivery type is passed to the generator exactly as posted.
                        reportUrl = _EntGenerateReport.generateBankDepositControl(fromDate, toDate, serviceLocation, electronicDeliveryType, ref messageDisplay, webContext.ToSessionContext());


                        if (messageDisplay)
                        {
                            myErrors.addAppErrors(_CoreUtil.ShowOrPrintReport(reportUrl, AppResources.lblBankDepositControl,
                            "D", UtilSettings.AppUrl, out status, webContext, null));
                            webContext.FromSessionContextVO(sessionContext);

                        }
                        else
                        {
                            myErrors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.GEN1355));

                        }

                        // This call runs after the branch above on both messageDisplay paths, and
                        // its returned errors are not kept. Its status output is the one written
                        // to ViewBag.JavaScript, and the snapshot is passed back again after it.
                        _CoreUtil.ShowOrPrintReport(reportUrl, AppResources.lblBankDepositControl, "D", UtilSettings.AppUrl, out status, webContext,null);
                        webContext.FromSessionContextVO(sessionContext);
                        ViewBag.JavaScript = status;

                    }
                    else if (model.ElecDevType.Equals("E"))
                    {

                        // The email is sent whether or not messageDisplay was set. The subject is
                        // lblBankDepositSummary, while the ShowOrPrintReport header below is
                        // lblBankDepositControl.
                        reportUrl = _EntGenerateReport.generateBankDepositControl(fromDate, toDate, serviceLocation, electronicDeliveryType, ref messageDisplay, webContext.ToSessionContext());
                        EmailVo emailVo = new EmailVo();
                        emailVo.Subject = AppResources.lblBankDepositSummary;
                        string template = EmailTemplateTxt.Template;
                        // This assignment replaces myErrors with the service's result.
                        myErrors = _CorrespondenceCommandService.sendEmailForAllApp(webContext.ToSessionContext(), "ENT", new List<string> { reportUrl }, emailVo, model.EmailId, template, "Email");


                        // After sending, ShowOrPrintReport is called with mode "E", and its
                        // returned errors are not kept.
                        _CoreUtil.ShowOrPrintReport(reportUrl, AppResources.lblBankDepositControl, "E", UtilSettings.AppUrl, out status, webContext,null);
                        webContext.FromSessionContextVO(sessionContext);
                        ViewBag.JavaScript = status;

                    }


                }
                // Same merge as the deposit flow: myErrors joins errors only when non-empty, and
                // errors goes to ModelState only when it holds something.
                if (AppUtil.extractErrors(myErrors) != null || AppUtil.extractMessages(myErrors) != null)
                {
                    errors.addAppErrors(myErrors);
                }
                if (AppUtil.extractMessages(errors) != null || AppUtil.extractErrors(errors) != null)
                {
                    _CoreUtil.setModelErrors(errors, ModelState);
                }

            }
        }
        // Every path renders the ADMINREPORT page with the posted model, including an IrpFunction
        // that matches none of the three flows. The view reads all outcomes from ModelState and
        // ViewBag.JavaScript.
        return View(ControllerConstants.DisplayPage.ADMINREPORT.ToString(), model);

    }
}
