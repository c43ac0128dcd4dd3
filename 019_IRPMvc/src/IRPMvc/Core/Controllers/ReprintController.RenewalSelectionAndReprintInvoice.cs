/*
 * Reprints two kinds of documents: IRP renewal notices and invoices. For a renewal notice,
 * RenewalSelection_Proceed validates the posted account and fleet keys and looks up matching
 * fleets. When exactly one fleet matches, it stores that fleet's keys in webContext, builds the
 * report sections through RenewalReport and merges them with MergeFiles, which names and files the
 * merged PDF from those webContext fields. It then delivers the PDF by download, email, fax or
 * print and writes an event log entry. FillRenewalNoticeGrid and GetResultofRenewalNotice serve
 * paged rows for the fleet grid. HandleReprintInvoice binds the invoice form and sends each button
 * to its handler.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using GenServiceLayer.Standard.Service.ICommand;
using GenServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Util;
using IRPServiceLayer.Standard.Service.IQuery;
using IRPServiceLayer.Standard.Util;
using IRPMvc.Core.Util;
using IRPUICOutbound.Standard.Service.IQuery;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using Unity;
using Utility.Core.Extensions;
using Utility.Core.Interface;
using Utility.Core.Models;
using Utility.Core.Models.ReprintIrp;
using Utility.Core.Util;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Resources;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;
using Utility.Standard.Vo.IRP;
using static Utility.Standard.Util.Constants;
using Utility.Core.Models.Reprint;

namespace IRPMvc.Core.Controllers;

public partial class ReprintController : BaseController {

  #region Renewal Selection

  /// <summary>
  /// Every path, including validation failures and caught exceptions, ends by re-rendering the
  /// selection page through returnRenewalSelection with whatever errors were put in ModelState.
  /// </summary>
  [NonAction]
  private ActionResult RenewalSelection_Proceed(RenewalSelectionVM model) {
    // Only the catch block sets this flag, so the password-related message can be added at most
    // once per request.
    Boolean a_HasExceptionOccured = false;
    String warningMessage = "";
    // Collects delivery outcomes (email result, fax success or failure, print errors) apart from
    // appErrors, which holds validation results; both are copied into ModelState near the end.
    var a_appErrorAddress = new AppErrors();
    SessionContext ctx = this.webContext.ToSessionContext();
    try {
      if (ModelState.IsValid) {
        RenewalSelectionVo vo = model.toRenewalSelectionVo();
        AppErrors errors = new AppErrors();
        if (!webContext.IsInternal) {
          // Only non-internal users get the service provider check; here a null account, fleet or
          // year is passed as 0. Any error stops processing and returns the page without the grid.
          errors = _webUserUtilityIRP.checkForServiceProvider(model.AccountNo == null ? 0 : Convert.ToInt32(model.AccountNo), model.FleetNbr == null ? (short)0 : Convert.ToInt16(model.FleetNbr), model.FltExpYear == null ? (short)0 : Convert.ToInt16(model.FltExpYear), ctx);
          if (Constants.AppUtil.extractErrors(errors) != null) {
            model.isDisplayRenwalNoticeGrid = false;
            _CoreUtil.setModelErrors(errors, this.ModelState);
            return returnRenewalSelection(model);
          }
          model.isDisplayRenwalNoticeGrid = true;
        }
        // Clearing first means the IsValid check below reflects only what
        // validateRenewalSelectionPage reports.
        ModelState.Clear();
        appErrors = _iReprintQueryService.validateRenewalSelectionPage(vo, webContext.IrpFunction);
        // The model is rebuilt from the vo made from the posted model, and the key fields read
        // below come from this rebuilt instance.
        model = new RenewalSelectionVM(vo);
        if (Constants.AppUtil.extractMessages(appErrors) != null || Constants.AppUtil.extractMessages(appErrors) != null) {
          _CoreUtil.setModelErrors(appErrors, this.ModelState);
        }
        if (Constants.AppUtil.extractErrors(appErrors) != null) {
          _CoreUtil.setModelErrors(appErrors, this.ModelState);
        }
        if (ModelState.IsValid) {
          // A value of -1 marks a key as not given in the fleet query; only fleet number (when
          // null) and month (when its text is empty) actually end up as -1 here.
          var acctnbr = -1;
          var fl_nbr = (Int16)(-1);
          var fl_exp_year = (Int16)(-1);
          var fl_exp_month = (Int16)(-1);
          acctnbr = Convert.ToInt32(model.AccountNo);
          fl_nbr = model.FleetNbr == null ? Convert.ToInt16(-1) : Convert.ToInt16(model.FleetNbr);
          fl_exp_year = Convert.ToInt16(model.FltExpYear);
          fl_exp_month = model.FltExpMonth.ToString() == "" ? Convert.ToInt16(-1) : Convert.ToInt16(model.FltExpMonth);
          DataSet ds = null;
          Int32 totalRecordCount = -1;
          // Only the first block is fetched; totalRecordCount comes back through ref as the total
          // number of matching fleets.
          ds = _iFleetQueryService.getFleetDtosForReprintRenewalNotice(1, Constants.UtilSettings.BlockSize, "ACCOUNT_NBR", SortDirection.Ascending, acctnbr, fl_nbr, fl_exp_year, fl_exp_month, ref totalRecordCount);
          // With zero or several matches no report is made; the grid flag is set so the user can
          // pick a fleet from the list instead.
          if (totalRecordCount != 1) {
            model.isDisplayRenwalNoticeGrid = true;
          } else {
            if (totalRecordCount == 1) {
              var RenewalCount = 0;
              // Keys the user left out are filled from the single row by column position: 3 is
              // month, 0 fleet number, 2 account, 1 year. For example fleet -1 with ItemArray[0] =
              // 5 gives fl_nbr 5; values above 0 are kept as entered.
              fl_exp_month = fl_exp_month > 0 ? fl_exp_month : Convert.ToInt16(ds.Tables[0].Rows[0].ItemArray[3]);
              fl_nbr = fl_nbr > 0 ? fl_nbr : Convert.ToInt16(ds.Tables[0].Rows[0].ItemArray[0]);
              acctnbr = acctnbr > 0 ? acctnbr : Convert.ToInt32(ds.Tables[0].Rows[0].ItemArray[2]);
              fl_exp_year = fl_exp_year > 0 ? fl_exp_year : Convert.ToInt16(ds.Tables[0].Rows[0].ItemArray[1]);
              FleetDto fleetdto = _iFleetQueryService.fetchFleetDto(acctnbr, fl_nbr, fl_exp_year, fl_exp_month);
              // IsIntrastateFleet must be set before the steps below, because it chooses the
              // upload folder, the PDF appended for ID and the merge folder in MergeFiles.
              if (fleetdto != null && StringUtil.equalsIgnoreCase(fleetdto.CMVFleetType, Constants.CMV_FLEET_TYPES.INTRASTATE)) {
                this.webContext.IsIntrastateFleet = true;
              } else {
                this.webContext.IsIntrastateFleet = false;
              }
              // A missing fleet raises IRPSUPP05 and a converter gear fleet raises IRPFLT113; in
              // both cases no report is generated and only the warning is shown.
              if (fleetdto == null) {
                warningMessage = Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPSUPP05);
              } else if (StringUtil.equalsIgnoreCase(fleetdto.FltType, Constants.CMVFleetTypes.CONVERTER_GEAR)) {
                warningMessage = Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPFLT113);
              } else {
                model.isDisplayRenwalNoticeGrid = true;
                // These webContext values must be set before MergeFiles, which builds the merged
                // file name from them.
                webContext.AccountNumber = acctnbr;
                webContext.FleetNumber = fl_nbr;
                webContext.FleetExpCcYy = fl_exp_year;
                webContext.FleetExpMm = fl_exp_month;
                List<String> filesList = new List<String>();
                String DateOfprint = DateTime.Now.ToString("MM-dd-yyyy");
                String IRPPDFPath = string.Empty;
                String IntrastatePDFPath = string.Empty;
                // For base jurisdiction ID only, the newest PDF by LastWriteTime is taken from
                // OutPutPath + "IRPRenewalNotice_UploadFile\IRP\" for IRP fleets or
                // "IntrastateRenewalNotice_UploadFile\CMV\" for intrastate fleets. The folder is
                // created if absent; when it holds no PDF, the path stays an empty string.
                if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "ID")) {
                  var dirCmvOrIrp = webContext.IsIntrastateFleet ? "CMV" : "IRP";
                  var fileNameSuffix = StringUtil.equalsIgnoreCase(dirCmvOrIrp, "IRP") ? "IRPRenewalNotice" : "IntrastateRenewalNotice";
                  var uploadFolder = Constants.UtilSettings.OutPutPath + fileNameSuffix + "_UploadFile\\" + dirCmvOrIrp + "\\";
                  DirectoryInfo filesDirectory = new DirectoryInfo(uploadFolder);
                  if (!filesDirectory.Exists)
                    filesDirectory.Create();
                  var files = filesDirectory.GetFiles("*.pdf");
                  if (files != null && files.Length > 0) {
                    var file = filesDirectory.GetFiles("*.pdf").OrderByDescending(x => x.LastWriteTime).FirstOrDefault();
                    if (StringUtil.equalsIgnoreCase(dirCmvOrIrp, "IRP")) {
                      IRPPDFPath = file.FullName;
                    } else {
                      IntrastatePDFPath = file.FullName;
                    }
                  }
                }
                // The report dataset gets its table layout from CrystalReport.xsd before the
                // report object is initialised with it.
                DataSet CrystalReportDS = new DataSet();
                CrystalReportDS.ReadXmlSchema(Constants.AppUtil.getServerMapPathForAsync("~/Reports/CrystalReport.xsd"));
                RenewalReport wr = _iUnityContainer.Resolve<RenewalReport>();
                wr.Init(ctx, DateOfprint, CrystalReportDS);
                // Only the "P" delivery type switches the report to print output and records the
                // chosen printer.
                if (model.SelectedElectronicDelieveryType == "P") {
                  wr.OutPutMode = RenewalReport.OUTPUT_PRINT;
                  wr.ElectronicDeliveryDetails = model.Printer;
                  wr.ElectronicDeliveryType = "P";
                }
                // The sections are generated in a fixed order, sharing RenewalCount by ref. The
                // files gathered in wr.Files, in the order they were added, become the merge list.
                // Renewal instructions are added only for base jurisdiction DC.
                wr.generateFirstPageReport(ctx, ref RenewalCount, model.SelectedElectronicDelieveryType);
                wr.generateCoverPageReport(ctx, ref RenewalCount, model.SelectedElectronicDelieveryType);
                wr.generateVehicleReport(ctx, ref RenewalCount, model.SelectedElectronicDelieveryType);
                wr.generateMileageReport(ctx, ref RenewalCount, model.SelectedElectronicDelieveryType, false);
                if (StringUtil.equalsIgnoreCaseOr(Constants.UtilSettings.BaseJuris, "DC")) {
                  wr.generateRenewalInstructions(ctx, ref RenewalCount, model.SelectedElectronicDelieveryType);
                }
                //ID juris generates one PDF file with quantity >=1 depending on the record in Fleet table
                //Append PDF to the merged file list that will be merged at the end of record creation process (records may be 1 or more).
                if (StringUtil.equalsIgnoreCaseOr(Constants.UtilSettings.BaseJuris, "ID")) {
                  // Appended last, so the uploaded PDF ends up at the end of the merged document;
                  // it is the empty string when no upload file was found.
                  wr.Files.Add(webContext.IsIntrastateFleet ? IntrastatePDFPath : IRPPDFPath);
                }
                CrystalReportDS.Dispose();
                filesList.AddRange(wr.Files);
                String mergeFile, mergePdfFile;
                // mergeFile receives the full path of the merged PDF, and every delivery branch
                // below works from it.
                MergeFiles(out mergeFile, out mergePdfFile, filesList);
                String headerString = AppResources.hdrReprintRenewalNotice;
                // Delivery type picks the branch: "D" shows the report through a script placed in
                // ViewBag.JavaScript, "E" emails it, "F" faxes it and "P" only collects the print
                // errors from the report object.
                if (model.SelectedElectronicDelieveryType == "D") {
                  // The session context is captured before ShowOrPrintReport and written back into
                  // webContext after it returns.
                  SessionContext SessionContext = webContext.ToSessionContext();
                  String PrintPath = null;

                  appErrors.addAppErrors(_CoreUtil.ShowOrPrintReport(mergeFile, headerString, "D", Constants.UtilSettings.AppUrl, out PrintPath, webContext, null));
                  ViewBag.JavaScript = PrintPath;
                  webContext.FromSessionContextVO(SessionContext);
                } else if (model.SelectedElectronicDelieveryType == "E") {
                  EntClientDto entClientDto = _iEntCustomerQueryService.getEntClientDtoByCan(acctnbr);
                  EntClientAddressDto entClientAddressDto = new EntClientAddressDto();
                  if (entClientDto != null) {
                    // The mailing address ("M") is preferred; the "P" address is used when there
                    // is no mailing address or its first line is blank.
                    entClientAddressDto = entClientDto.address.FirstOrDefault(a => a.addrType == "M");
                    if (entClientAddressDto == null || StringUtil.isBlank(entClientAddressDto.addrlineOne)) {
                      entClientAddressDto = entClientDto.address.FirstOrDefault(a => a.addrType == "P");
                    }
                  }
                  FleetVehicleDto[] vehicle = _iVehicleQueryService
                      .fetchActiveVehicle(acctnbr, fl_nbr, fl_exp_year, fl_exp_month);
                  EmailVo emailVO = new EmailVo();
                  emailVO.Subject = "Reprint Renewal";
                  String Rundate = DateTime.Today.ToString("MMMM dd, yyyy");
                  emailVO.rundate = Rundate;
                  emailVO.AccountNbr = (fleetdto == null ? 0 : fleetdto.AccountNbr);
                  emailVO.FleetNo = (fleetdto == null ? "" : fleetdto.FleetNbr.ToString());
                  // The fleet number is formatted to three digits, so fleet 7 becomes "007".
                  emailVO.FleetNoStr = fleetdto.FleetNbr.ToString("000");
                  emailVO.FleetExpMonth = (fleetdto == null ? "" : CultureInfo.CurrentCulture.DateTimeFormat.GetMonthName(fleetdto.FltExpMonth));
                  emailVO.FleetExpyr = fleetdto.FltExpYear;
                  emailVO.linkUrl = Constants.IrpSettings.DeploymentUrl;
                  var templateId = "REN";
                  String imageListPath = Constants.AppUtil.getPhysicalPath("~/wwwroot/Content/themes/DefaultTheme/images/ON_Black.png");
                  emailVO.MtUrl = Constants.UtilSettings.AppUrlPathForEmailNotification;
                  // Holds the active vehicle count as text, or an empty string when
                  // fetchActiveVehicle returns null.
                  emailVO.noOfVehicle = vehicle != null ? vehicle.Count().ToString() : "";
                  // The result of sendEmailForAllApp replaces a_appErrorAddress and is later shown
                  // on the page.
                  a_appErrorAddress = _iCorrespondenceCommandService.sendEmailForAllApp(ctx, "IRP", new List<String>() { mergeFile }, emailVO, model.EmailId, templateId, "Email", new List<String>() { imageListPath });
                } else if (model.SelectedElectronicDelieveryType == "F") {
                  bool returnBoolean = false;
                  String faxMessageConfirmation = model.FaxNo;
                  PhoneFaxForm pfconf = new PhoneFaxForm(faxMessageConfirmation);
                  // A fax is sent only when the merged path is non-blank after trimming; GEN1261
                  // reports success with the header and fax number, and GEN1262 reports failure.
                  if (mergeFile.Trim().Length > 0) {
                    returnBoolean = FaxSender.doFax(faxMessageConfirmation, mergeFile);
                  }
                  if (returnBoolean) {
                    a_appErrorAddress.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.GEN1261, headerString, model.FaxNo));
                  } else {
                    a_appErrorAddress.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.GEN1262, headerString));
                  }
                } else if (model.SelectedElectronicDelieveryType == "P") {
                  a_appErrorAddress.addAppErrors(wr.AppErrors_);
                }
                // An event is logged only when a merged file was produced, whatever the delivery
                // type. The supplement number is always 0, and Eventdata is "Reprint", a
                // separator, the account number and another separator.
                if (StringUtil.isNotBlank(mergeFile)) {
                  McsEventLogDto mcsEventLogDto = new McsEventLogDto();
                  int eventLogAccountNbr = acctnbr;
                  short eventLogFlNbr = System.Convert.ToInt16(fl_nbr);
                  short eventLogFlExpCcyy = System.Convert.ToInt16(fl_exp_year);
                  short eventLogSupNbr = System.Convert.ToInt16(0);
                  short eventLogFlExpMm = System.Convert.ToInt16(fl_exp_month);
                  mcsEventLogDto.AccountNbr = eventLogAccountNbr;
                  mcsEventLogDto.FlNbr = eventLogFlNbr;
                  mcsEventLogDto.FlExpCcyy = eventLogFlExpCcyy;
                  mcsEventLogDto.FlExpMm = eventLogFlExpMm;
                  mcsEventLogDto.SupNbr = eventLogSupNbr;
                  mcsEventLogDto.Eventdata = $"Reprint" + Constants.CmndStrSep + mcsEventLogDto.AccountNbr + Constants.CmndStrSep;
                  mcsEventLogDto.EventTs = System.DateTime.Now;
                  mcsEventLogDto.EventType = Constants.EventLog.REPRINT_RENEWAL;
                  mcsEventLogDto.ApplicationType = "IRP";
                  mcsEventLogDto.WorkStationId = webContext.WorkstationId;
                  _iMcsEventLogCommandService.insertMcsEventLogDto(mcsEventLogDto, this.webContext.ToSessionContext());
                }
              }
              // The warning is added under an empty key, so it appears as a page-level error
              // rather than one tied to a field.
              if (warningMessage != "") {
                this.ModelState.AddModelError("", warningMessage);
              }
              if (Constants.AppUtil.extractMessages(a_appErrorAddress) != null || Constants.AppUtil.extractString(a_appErrorAddress) != null) {
                _CoreUtil.setModelErrors(a_appErrorAddress, this.ModelState);
              }
              if (Constants.AppUtil.extractMessages(appErrors) != null || Constants.AppUtil.extractErrors(appErrors) != null) {
                _CoreUtil.setModelErrors(appErrors, this.ModelState);
              }
            }
          }
        }
      }
    } catch (Exception ex) {
      // Only an exception whose message contains this PdfReader text adds IRPSUPP77. Any other
      // exception ends processing with no message added, and the page is still rendered below.
      if (StringUtil.contains(ex.Message, "PdfReader not opened with owner password")) {
        if (a_HasExceptionOccured == false) {
          a_appErrorAddress.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPSUPP77));
          a_HasExceptionOccured = true;
          _CoreUtil.setModelErrors(a_appErrorAddress, this.ModelState);
        }
      }
    }
    return returnRenewalSelection(model);
  }

  /// <summary>
  /// Serves one page of the fleet grid. Form fields AccountNo, FleetNo, FleetExpYear and
  /// FleetExpMonth become -1 when blank. The JSON uses the sEcho/iTotalRecords/aaData shape of the
  /// DataTables paging protocol. IsRedirectToManualRun is true when the total exceeds
  /// CLIENT_SIDE_MAX_RECORDS.
  /// </summary>
  public ActionResult FillRenewalNoticeGrid(JQueryDataTableParamModel param) {
    RenewalSelectionVM model = new RenewalSelectionVM();
    var acctnbr = this.Request.Form["AccountNo"].ToString().Trim() == string.Empty ? -1 : Convert.ToInt32(this.Request.Form["AccountNo"]);
    var fl_nbr = this.Request.Form["FleetNo"].ToString().Trim() == string.Empty ? Convert.ToInt16(-1) : Convert.ToInt16(this.Request.Form["FleetNo"]);
    var fl_exp_year = this.Request.Form["FleetExpYear"].ToString().Trim() == string.Empty ? Convert.ToInt16(-1) : Convert.ToInt16(this.Request.Form["FleetExpYear"]);
    var fl_exp_month = this.Request.Form["FleetExpMonth"].ToString().Trim() == string.Empty ? Convert.ToInt16(-1) : Convert.ToInt16(this.Request.Form["FleetExpMonth"]);
    SortDirection a_sortDirection1 = SortDirection.Descending;
    string a_strSortExpression = String.Empty;
    // Lists the database columns in the same order as the grid columns, so the sort helper can
    // turn a sorted column index into a column name.
    String[] dbColsList = new string[] { "ACCOUNT_NBR", "FL_NBR", "FL_EXP_CCYY", "FL_EXP_MM", "REGISTRANT_NAME", "FL_CARRIER_TYPE_IND" };
    _CoreUtil.getSortExpressionsForDataTable(this.Request, param, dbColsList, out a_strSortExpression, out a_sortDirection1);
    // Sorting falls back to ACCOUNT_NBR when the request names no sortable column; the direction
    // starts as Descending unless the helper sets it.
    if (StringUtil.isBlank(a_strSortExpression)) {
      a_strSortExpression = "ACCOUNT_NBR";
    }
    IFleetQueryService queryService = _iFleetQueryService;
    int totalResultCount1 = -1;
    // The start row is turned into a 1-based block number: with BLOCK_SIZE 10 and iDisplayStart
    // 20, startIndex is 20 / 10 + 1 = 3.
    int startIndex = (param.iDisplayStart / Convert.ToInt32(Constants.UtilSettings.BLOCK_SIZE)) + 1;
    DataSet ds = queryService.getFleetDtosForReprintRenewalNotice(startIndex, Constants.UtilSettings.BlockSize, a_strSortExpression, a_sortDirection1, acctnbr, fl_nbr, fl_exp_year, fl_exp_month, ref totalResultCount1);
    model.isDisplayRenwalNoticeGrid = true;
    List<string[]> lstProrationInqDtos = GetResultofRenewalNotice(ds);
    return Json(new {
      sEcho = param.sEcho,
      iTotalRecords = totalResultCount1,
      iTotalDisplayRecords = totalResultCount1,
      aaData = lstProrationInqDtos,
      IsRedirectToManualRun = (totalResultCount1 > Convert.ToInt32(Constants.UtilSettings.CLIENT_SIDE_MAX_RECORDS))
    });
  }

  /// <summary>
  /// Turns each row of the first table into seven strings: a key, account, three-digit fleet
  /// number, year, two-digit month, registrant name and carrier type. A table with no rows yields
  /// an empty list.
  /// </summary>
  public List<string[]> GetResultofRenewalNotice(DataSet dt) {
    List<string[]> returnList = new List<string[]>();
    int totalCols = dt.Tables[0].Columns.Count;
    int count = dt.Tables[0].Rows.Count;
    for (int i = 0; i < (count); i++) {
      List<string> a_singleRecord = new List<string>();
      // The key joins account, fleet number, month and year, each followed by CmndStrSep, with
      // month before year; the joined text is passed through getZenleVikForUrl.
      a_singleRecord.Add(_serviceUtil.getZenleVikForUrl(dt.Tables[0].Rows[i]["ACCOUNT_NBR"].ToString() + Constants.CmndStrSep.ToString()
        + dt.Tables[0].Rows[i]["FL_NBR"]?.ToString() + Constants.CmndStrSep.ToString()
        + dt.Tables[0].Rows[i]["FL_EXP_MM"].ToString().Trim() + Constants.CmndStrSep.ToString()
        + dt.Tables[0].Rows[i]["FL_EXP_CCYY"].ToString() + Constants.CmndStrSep.ToString()));
      var acct = Convert.ToInt64(dt.Tables[0].Rows[i]["ACCOUNT_NBR"]?.ToString() + string.Empty);
      a_singleRecord.Add(acct.ToString());
      var nbr = Convert.ToInt16(dt.Tables[0].Rows[i]["FL_NBR"]?.ToString() + string.Empty);
      // Fleet and month are zero-padded, so fleet 4 shows as "004" and month 3 as "03".
      a_singleRecord.Add(nbr.ToString("000"));
      a_singleRecord.Add(dt.Tables[0].Rows[i]["FL_EXP_CCYY"]?.ToString() + string.Empty);
      var expmm = Convert.ToInt16(dt.Tables[0].Rows[i]["FL_EXP_MM"]?.ToString() + string.Empty);
      a_singleRecord.Add(expmm.ToString("00"));
      a_singleRecord.Add(dt.Tables[0].Rows[i]["REGISTRANT_NAME"]?.ToString() + string.Empty);
      a_singleRecord.Add(dt.Tables[0].Rows[i]["FL_CARRIER_TYPE_IND"]?.ToString() + string.Empty);
      returnList.Add(a_singleRecord.ToArray());
    }
    return returnList;
  }

  /// <summary>
  /// Reloads the selection page's lists and settings before rendering, so every exit from
  /// RenewalSelection_Proceed shows a fully populated page.
  /// </summary>
  private ActionResult returnRenewalSelection(RenewalSelectionVM model) {
    setPageLoadForRenewalSelection(model);
    return View("~/Views/Reprint/RenewalSelection.cshtml", model);
  }

  /// <summary>
  /// The merged name is "ReprintRenewalNotice_" followed by account, fleet, year and month joined
  /// by dots, then "_" and a timestamp down to milliseconds, so repeated reprints get distinct
  /// names. getReportFileName then finishes the name with the PDF suffix and the user id.
  /// </summary>
  private void MergeFiles(out String MergeFile, out String mergePdfFile, List<String> Files) {
    mergePdfFile = "ReprintRenewalNotice_" + webContext.AccountNumber + "." + webContext.FleetNumber + "." + webContext.FleetExpCcYy + "." + webContext.FleetExpMm + "_" + DateTime.Now.ToString("MM.dd.yyyy.HH.mm.ss.fff");

    mergePdfFile = Constants.AppUtil.getReportFileName(mergePdfFile, Constants.CredentialFileSuffix.PDF, webContext.UserId);
    // Intrastate fleets merge into the intrastate folder and all others into the IRP folder, each
    // under a subfolder for today's date (MM-dd-yyyy) plus "/Merged/".
    if (webContext.IsIntrastateFleet) {
      MergeFile = Constants.AppUtil.mergePdfFiles(Files, Constants.ReportFolderPath.IRP.RenewalIntrastateReportMergedFilePath + System.DateTime.Now.ToString("MM-dd-yyyy") + "/Merged/", mergePdfFile, false);
    } else {
      MergeFile = Constants.AppUtil.mergePdfFiles(Files, Constants.ReportFolderPath.IRP.RenewalIRPMergedPath + System.DateTime.Now.ToString("MM-dd-yyyy") + "/Merged/", mergePdfFile, false);
    }
    // The merged path is also stored in webContext.CurrentData, so it stays available after this
    // request.
    webContext.CurrentData = MergeFile;
  }

  #endregion Renewal Selection

  #region Reprint Invoice

  /// <summary>
  /// Binds the posted form into a new model, waiting on TryUpdateModelAsync synchronously, then
  /// dispatches on the button name. MD_CONTINUE builds no result. Quit returns at once, so
  /// DoWebProLogicForIrpOO runs only for the other paths. A first load (no postback) shows the
  /// blank page.
  /// </summary>
  [NonAction]
  public ActionResult HandleReprintInvoice(IFormCollection incommingFormCollection) {
    ReprintInvoiceVM model = new ReprintInvoiceVM();
    ActionResult myActionResult = null;
    this.TryUpdateModelAsync<ReprintInvoiceVM>(model).Wait();
    if (IsPostBack) {
      switch (model.form_button_Name) {
        case Buttons.MD_CONTINUE:

          break;
        case Buttons.PROCEED:
          myActionResult = RerintInvoice_Proceed(model);
          break;

        case Buttons.SELECT:
          myActionResult = RerintInvoice_Select(model);
          break;

        case Buttons.QUIT:
          return Quit();

        case Buttons.RESET:
          myActionResult = ReprintInvoice(model);
          break;
      }
    } else {
      myActionResult = ReprintInvoice(model);
    }

    _CoreUtil.DoWebProLogicForIrpOO(false, false, _CoreUtil.getModelNameFromActionResult(myActionResult), webContext);
    return myActionResult;
  }

  /// <summary>
  /// The grid argument is passed through getCelticDecryptionForUrl and split on CmndStrSep. The
  /// parts in positions 0 to 4 are account, fleet number, month, year and supplement number, so at
  /// least five parts are needed. Handling then continues in RerintInvoice_Proceed.
  /// </summary>
  private ActionResult RerintInvoice_Select(ReprintInvoiceVM model) {
    model.grid_argument = _serviceUtil.getCelticDecryptionForUrl(model.grid_argument);
    string[] selectedRecords = model.grid_argument.Split(Constants.CmndStrSep);
    model.AccountNo = StringUtil.ConvertToInt(selectedRecords[0]);
    model.FleetNbr = StringUtil.ConvertToShort(selectedRecords[1]);
    model.FltExpMonth = StringUtil.ConvertToShort(selectedRecords[2]);
    model.FltExpYear = StringUtil.ConvertToShort(selectedRecords[3]);
    model.SupNbr = StringUtil.ConvertToShort(selectedRecords[4]);
    return RerintInvoice_Proceed(model);
  }

  /// <summary>
  /// The incoming model is discarded and ModelState is cleared, so Reset and a first load both show
  /// an empty form. The account is prefilled from webContext only when the current action is
  /// CUST_DASHBOARD.
  /// </summary>
  [NonAction]
  public ActionResult ReprintInvoice(ReprintInvoiceVM model) {
    ModelState.Clear();
    model = new ReprintInvoiceVM();
    setPageLoadForReprintInvoice(model);
    if (StringUtil.equalsIgnoreCase(webContext.CurrentAction, "CUST_DASHBOARD")) {
      model.AccountNo = webContext.AccountNumber;
    }
    return View(ControllerConstants.DisplayPage.ReprintInvoice.ToString(), model);
  }

  /// <summary>
  /// Marks account, expiration year and fleet number as the required fields on the invoice page.
  /// </summary>
  private void setRequiredFieldsForReprintInvoice(ReprintInvoiceVM model) {
    List<String> reqProps = new List<string>();
    reqProps.Add("AccountNo");
    reqProps.Add("FltExpYear");
    reqProps.Add("FleetNbr");
    model.setRequiredProps(reqProps);
  }

  /// <summary>
  /// Invoice report types come from the IRPTTYPE code table in the user's preferred language. The
  /// type defaults to "3" when none is selected, and the delivery dropdown is bound before the
  /// required fields are set.
  /// </summary>
  private void setPageLoadForReprintInvoice(ReprintInvoiceVM model) {
    Dictionary<String, String> invoiceCodeTble = _iCodeTableQueryService.getAllCodeTable("IRPTTYPE", webContext.UserLanguagePref);
    List<SelectListItem> lstInvoicetypes = Constants.AppUtil.getSelectListItemsWithOutCode(invoiceCodeTble, false, "").ToSelectListItems();
    model.InvoiceReportType = lstInvoicetypes;
    if (model.SelectedInvoiceReportType == null || model.SelectedInvoiceReportType.Trim().Length == 0) {
      model.SelectedInvoiceReportType = "3";
    }
    bindElecronicDelieveryDdl(ControllerConstants.DisplayPage.Reprint_Invoice, null, model, null, null, null);
    setRequiredFieldsForReprintInvoice(model);
  }

  #endregion Reprint Invoice
}
