/*
 * Builds the view model for the jurisdiction distance (mileage) page and picks the view to render.
 * It reads the account, fleet, expiration and supplement keys from the session web context and
 * loads the supplement and fleet records. Error-correction and audit requests load the current and
 * original correction mileage side by side. Other requests choose their mileage rows by
 * IrpFunction code: AFL/AAC, RWC/RNC/AJU or REI. Rows pass through
 * ConvertMileageDtosToMileageDataDtos, two sorts and ConvertMileageDataDtostoViewModel, and FRP
 * fleets also get one actual-or-estimated distance type decided here. Power-unit counts,
 * trailer-fleet defaults, visibility and queued errors are applied last.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using GenDataLayer.Standard;
using GenOutbound.Standard;
using IRPServiceLayer.Standard;
using IRPUICOutbound.Standard;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using Utility.Core.Extensions;
using Utility.Core.Models.Comments;
using Utility.Core.Models.Mileage;
using Utility.Core.MVC;
using static Utility.Standard.Util.Constants;
using IRPMvc.Core.Util;
using Utility.Standard.Util;
using Utility.Standard.Dto.Errorcorrection;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Vo.Enterprise;
using GenServiceLayer.Standard;
using ControllerConstants = Utility.Standard.Util.ControllerConstants;
using static Utility.Core.Models.Mileage.MileageVM;

namespace IRPMvc.Core.Controllers
{    
    public partial class MileageController : BaseController
    {

        /// <summary>
        /// Works on the passed model in place and returns the MileageDetails view, except for two
        /// early returns: the Supplement view on an AJU date conflict and the ReinstatementMileage
        /// view for REI. The model can be replaced by the result of DisableOnMileagePage, so later
        /// steps must use the reassigned variable.
        /// </summary>
        private Microsoft.AspNetCore.Mvc.ActionResult MileageDetail(MileageVM model)
        {
            this.ModelState.Clear();  //to clear the data after page refreshed  
            SessionContext ctx = webContext.ToSessionContext();
            // Convert.ToInt16 throws OverflowException for values outside the short range, so the
            // fleet number, expiration year, month and supplement number in the context must fit
            // in a short.
            int accNumber = Convert.ToInt32(webContext.AccountNumber);
            short fltnumber = Convert.ToInt16(webContext.FleetNumber);
            short fltexpyear = Convert.ToInt16(webContext.FleetExpCcYy);
            short fltexpmonth = Convert.ToInt16(webContext.FleetExpMm);
            short suppNumber = Convert.ToInt16(webContext.SupplementNbr);
            // These stay 0 when no supplement is found. They are passed on to
            // getIFTAMilesForNewAccNewFleet and getMileageForRenewal.
            int month = 0;
            int year = 0;
            // Errors or messages left in the web context by an earlier step are copied into
            // ModelState before the page is rebuilt, so they show on this render, and the queue is
            // then emptied.
            if (((Utility.Standard.Util.Constants.AppUtil.extractErrors(webContext.AppErrors.Get())) != null) || ((Utility.Standard.Util.Constants.AppUtil.extractMessages(webContext.AppErrors.Get())) != null))
            {
                _CoreUtil.setModelErrors(webContext.AppErrors.Get(), this.ModelState);
                webContext.AppErrors.Clear();
                webContext.AppErrors.Clear();
            }
            // allA means the FRP distance type resolves to actual ("A") rather than estimated
            // ("E"). isIftaFleet records whether the new-account/new-fleet or renewal path found
            // mileage rows. Both are handed to calculateMileagePercent at the end of the normal
            // branch.
            bool allA = false; bool isIftaFleet = false;

            // Non-trailer fleets pass through DisableOnMileagePage here and again near the end of
            // the method.
            if (!webContext.IsTrailerFleet)
                model = DisableOnMileagePage(model);

            // The supplement's effective date supplies the month and year used for IFTA and
            // renewal mileage lookups.
            SupplementDto supplementDto = _iSupplementQueryService.getSupplement(accNumber, fltnumber, fltexpyear, fltexpmonth, suppNumber);
            if (supplementDto != null)
            {
                month = Convert.ToInt32(supplementDto.getSuppEffDate().Month);
                year = Convert.ToInt32(supplementDto.getSuppEffDate().Year);
            }
            // Totaljuris is the number of IRP jurisdictions returned by the code table service.
            model.Totaljuris = _iCdJurQueryService.getIRPJurisdiction().Count();
            // The estimated-distance chart is shown for every function except reinstatement (REI),
            // compared without regard to case.
            model.EstimatedDistanceChart = Utility.Standard.Util.StringUtil.equalsIgnoreCase(webContext.IrpFunction, "REI") ? false : true;
            // The jurisdiction list is filled before branching because the AJU path later removes
            // jurisdictions that already have mileage and adds bulk-selection entries to it.
            FillJurisdictionList(model);
            FillMainPanel(model);
            SetEstimatedMileageChart(model);
            MileageDto[] mileageDtos = null;
            List<MileageDataDto> mileageDataDtos = new List<MileageDataDto>();
            List<MileageDataDto> mileageDataOriginalDtos = new List<MileageDataDto>();
            // fleetDto may be null; the code below checks it before reading registrant and
            // effective-date data.
            FleetDto fleetDto = _iFleetQueryService.getFleet(Convert.ToInt32(webContext.AccountNumber), webContext.FleetNumber,
                                    webContext.FleetExpCcYy, webContext.FleetExpMm);

            // Collects the file-upload validation error so it can be pushed into ModelState.
            AppErrors appErrors = new AppErrors();
            // Error-correction and audit show both the corrected mileage and the original mileage.
            // The original rows end up in MileageDataVMOriList and the current rows in
            // MileageDataVMList.
            if (IsErrorCorr || IsAudit)
            {
                if (fleetDto != null)
                {
                    model.RegistrantName = fleetDto.RegistrantName;
                    model.DBAName = fleetDto.DBA;
                    EntClientDto entClientDto = _iEntCustomerQueryService.getEntClientDtoByCan(fleetDto.AccountNbr);
                    // The registrant type code is turned into its display description from the
                    // REGTYP code table in the user's language.
                    model.RegistrantType = _iCodeTableQueryService.getCodeTableDescWithHyphen("REGTYP", entClientDto.regType, webContext.UserLanguagePref);
                }
                BindSuppNos(model);

                // mileageDtos is reused as a temporary, first for the current rows and then for
                // the original rows, and each set is converted separately.
                CorrectionMileageDto[] corectionMileageDtoNew = _iAuditMileageQueryService.fetchMileageDetails(ctx, null);
                CorrectionMileageDto[] corectionOriginalMileageDtos = _iAuditMileageQueryService.fetchMileageDetailsFromOriginal(ctx, null);
                mileageDtos = corectionMileageDtoNew;
                mileageDataDtos = ConvertMileageDtosToMileageDataDtos(mileageDtos,null);
                mileageDtos = corectionOriginalMileageDtos;
                mileageDataOriginalDtos = ConvertMileageDtosToMileageDataDtos(mileageDtos, null);
                if (mileageDataDtos != null)
                {
                    // Per-row visibility is set by comparing the current rows with the original
                    // rows, before either list is sorted.
                    SetVisibilityForEODnAUD(mileageDataDtos, mileageDataOriginalDtos);                    
                    // Ordering takes two steps: the local comparison first, then the service's
                    // sortMilageDataDto. The original rows are later sorted the same way so both
                    // grids share one order.
                    mileageDataDtos.Sort(SortMileageDataDtos);
                    if (webContext.IsFRPFleet)
                    {
                        // FRP fleets mark every row Within100Per = "Y". allA starts true when any
                        // row is already typed "A" or "E2".
                        mileageDataDtos.ToList().ForEach(a => a.Within100Per = "Y");
                        allA = mileageDataDtos.ToList().Where(a => a.MileageType.Equals("A") || a.MileageType.Equals("E2")).ToList().Count > 0;
                        if (!allA && !webContext.IsAync && !IsErrorCorr && !IsAudit)
                        {
                            //It's a roundtrip from OVERRIDE JURISDICTION
                            //Do Estimates calculation and set Allowed Distance Format
                            bool isIftaNeedHandle = false;
                            model.hdfIftaDistances = "";
                            string estType = "";
                            // Runs the estimate calculation for each row's effective month and
                            // year against the fleet's expiration month, and stops at the first
                            // "E2" result.
                            foreach (MileageDataDto mile in mileageDataDtos)
                            {
                                int effectiveYear = Convert.ToInt32(mile.MileageEffCCYY);
                                int effectiveMonth = Convert.ToInt32(mile.MileageEffMonth);
                                DateTime fleetEffDate = new DateTime(webContext.FleetExpCcYy, webContext.FleetExpMm, 1);
                                estType = _iMileageQueryService.calculateEstimates(ctx, fleetEffDate, effectiveMonth, effectiveYear, ref isIftaNeedHandle);
                                if (estType.Equals("E2"))
                                {
                                    break;
                                }
                            }
                            // allA is true only when the loop stopped on "E2". With no rows,
                            // estType stays empty and allA is false.
                            allA = estType.Equals("E2");
                        }
                        // The two flags always agree: actual gives "Y"/"A", estimated gives
                        // "N"/"E".
                        model.FRPMlgQuetion = allA ? "Y" : "N";
                        model.DistanceType = allA ? "A" : "E";

                        // Every row is retyped to the single resolved distance type, whatever type
                        // it loaded with.
                        mileageDataDtos.ForEach(a => { a.MileageType = allA ? "A" : "E"; a.MileageTypeString = allA ? "A" : "E"; });
                        // Hidden-field format is type, underscore, then jurisdiction#distance
                        // pairs joined by "##", skipping zero rows. Rows ID 1200, MT 0 and WA 800
                        // with allA true give "A_ID#1200##WA#800".
                        model.hdfIftaDistances = (allA ? "A" : "E") + "_" + string.Join("##", mileageDataDtos.Where(a => a.Mileage > 0).Select(a => a.JurCode + "#" + a.Mileage.ToString()).ToArray());
                    }
                    mileageDataDtos = _iMileageQueryService.sortMilageDataDto(mileageDataDtos);
                    model.MileageDataVMList = ConvertMileageDataDtostoViewModel(mileageDataDtos, false);

                    // The document dropdown is filled here and again just before the view is
                    // returned.
                    fillDocumentDDl(model);


                    #region Edited to check if Demo is enabled & compare Jur to MI ON Audit or ErrorCorr
                    // Distance file upload is considered only for IrpFunction codes listed in
                    // AllowDistanceFileUpload, and only when the model carries an upload path.
                    if (Utility.Standard.Util.StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, Utility.Standard.Util.Constants.AllowDistanceFileUpload))
                    {
                        if (Utility.Standard.Util.StringUtil.isNotBlank(model.UploadFilePath))
                        {
                            // allA is set true up front and the mismatch counter starts at zero.
                            allA = true; int not = 0;
                            IFormFile file = Request.Form.Files["UploadFilePath"];
                            // Only the file-name part of the posted path is kept (Path.GetFileName
                            // drops directories), and it is placed under the IRP distance folder.
                            // FileMode.Create overwrites an existing file with the same name.
                            string uploadPath = ReportFolderPath.IRP.IRPDistanceFilePath + Path.GetFileName(model.UploadFilePath);

                            using (var stream = new FileStream(uploadPath, FileMode.Create))
                            {
                                file.CopyTo(stream);
                            }

                            // The CSV is read into a DataTable whose columns are named by its
                            // header row. The cells are cast to string as they are read.
                            DataTable dtp = ConvertCSVtoDataTable(uploadPath);

                            not = 0;
                            foreach (DataRow row in dtp.Rows)
                            {
                                // The fleet number is compared with leading zeros stripped, so
                                // "007" matches "7". Year and month are compared as the short's
                                // plain ToString, so a cell "05" does not match month 5 and counts
                                // as a mismatch.
                                if (model.AccountNo != (String)row["ACCOUNT NO."]
                                    || model.FleetNo.TrimStart('0') != row["FLEET NO"].ToString().TrimStart('0')
                                    || fltexpyear.ToString() != (String)row["FLEET EXPIRATION YEAR"]
                                    || fltexpmonth.ToString() != (String)row["FLEET EXPIRATION MONTH"])
                                {
                                    not++;
                                }
                            }
                            // A single mismatching row rejects the whole file: the saved copy is
                            // deleted, IRPAUD45 is added to ModelState, and the grid keeps its
                            // loaded distances.
                            if (not > 0)
                            {
                                if (System.IO.File.Exists(uploadPath))
                                {
                                    System.IO.File.Delete(uploadPath);
                                }
                                appErrors.addAppError(Utility.Standard.Util.Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPAUD45).Message);
                                _CoreUtil.setModelErrors(appErrors, this.ModelState);
                            }
                            else
                            {
                                // On a valid file, each grid row whose JurCode equals a row's
                                // JURISDICTION takes that row's DISTANCE text, type "A" and
                                // percent "00.00000". If a jurisdiction appears twice, the later
                                // row wins. Grid rows with no matching CSV row keep their values.
                                DataTable dtData = ConvertCSVtoDataTable(uploadPath);
                                List<MileageDataVM> jurisdictionDistances = new List<MileageDataVM>();

                                foreach (MileageDataVM jur in model.MileageDataVMList)
                                {
                                    foreach (DataRow row in dtData.Rows)
                                    {
                                        if (jur.JurCode == (string)row["JURISDICTION"])
                                        {
                                            MileageDataVM jurisdictionDistance = new MileageDataVM();
                                            jurisdictionDistance.JurCode = (string)row["JURISDICTION"];
                                            jur.Mileage = (string)row["DISTANCE"];
                                            jur.MileageType = "A";
                                            jur.Percent = "00.00000";
                                            jurisdictionDistances.Add(jurisdictionDistance);
                                        }
                                    }
                                }

                                // After a successful upload the whole grid is treated as actual
                                // distance: DistanceType "A", every row typed "A", and
                                // FRPMlgQuetion "Y".
                                string grpA = "";
                                grpA = "A";
                                allA = grpA.Equals("A");

                                model.DistanceType = "A";

                                model.MileageDataVMList.ForEach(a => { a.MileageType = allA ? "A" : "E"; a.MileageTypeString = allA ? "A" : "E"; });
                                model.FRPMlgQuetion = "Y";
                            }
                        }
                    }

                    // In demo mode the NU jurisdiction is dropped from the grid.
                    if (Utility.Standard.Util.Constants.IsDemo)
                    {
                        model.MileageDataVMList = model.MileageDataVMList.Where(b => b.JurCode != "NU").ToList();

                    }
                    #endregion

                    mileageDataOriginalDtos.Sort(SortMileageDataDtos);
                    mileageDataOriginalDtos = _iMileageQueryService.sortMilageDataDto(mileageDataOriginalDtos);
                    // The originals are converted with the flag set to true and the current rows
                    // with false, so the two lists are built differently for display.
                    model.MileageDataVMOriList = ConvertMileageDataDtostoViewModel(mileageDataOriginalDtos, true);

                }
                // In audit mode, a non-blank mileage comment on the supplement turns on the
                // override-continuing-jurisdiction option.
                if (IsAudit)
                {
                    if (supplementDto != null)
                    {
                        if (supplementDto.MlgComment.Trim() != "")
                        {
                            model.OverrideContJur = true;
                        }
                    }
                }
            }
            else
            {
                // The normal transaction branch. Fleet details are copied to the model, and the
                // fleet's TIN is stored in the web context for later pages.
                if (fleetDto != null)
                {
                    webContext.Tin = fleetDto.TinNbr;
                    model.RegistrantName = fleetDto.RegistrantName;
                    model.DBAName = fleetDto.DBA;

                    // IftaMileageChk "Y" on the fleet marks the distances as coming from IFTA.
                    if (fleetDto.IftaMileageChk == "Y")
                    {
                        model.isIFTADistance = true;
                    }

                    #region To show CMV Carrier Type label on Miles/Dist grid
                    model.CMVFleetType = _iCodeTableQueryService.getCodeTableDescWithHyphen("FLTTYPE", fleetDto.FltType, webContext.UserLanguagePref);
                    #endregion

                    AppErrors appError = new AppErrors();
                    // False when there is no supplement. True when the fleet's effective date is
                    // later than the supplement's effective date.
                    bool installEffDateGreater = supplementDto != null ? (fleetDto.FltEffDate > supplementDto.SuppEffDate) : false;
                    // Adding a jurisdiction (AJU) on such a supplement is refused: the GEN1378
                    // message is formatted with the supplement effective date and the Supplement
                    // view is returned straight away.
                    if ("AJU".Equals(webContext.IrpFunction)
                        && installEffDateGreater)
                    {
                        appError.addAppError(new AppError(
                            string.Format(UtilSettings.ErrorMessages(ErrorMessages.GEN1378), StringUtil.DateToString(supplementDto.SuppEffDate)), false));
                        _CoreUtil.setModelErrors(appError, ModelState);
                        ControllerConstants.DisplayPage view = ControllerConstants.DisplayPage.Supplement;
                        return View(view.ToString(), model);
                    }

                    MileageDto[] mileageDto = null;
                    // For FRP fleets, addAllJur adds the full jurisdiction set to the loaded rows,
                    // using the fleet effective date from the model.
                    mileageDto = _iMileageQueryService.getMileageFor(accNumber, fltnumber, fltexpyear, fltexpmonth, suppNumber);
                    if (webContext.IsFRPFleet)
                        mileageDto = _iMileageQueryService.addAllJur(mileageDto, StringUtil.ConvertToDateTime(model.FleetEffDate));
                    // With no mileage yet, MLG comments are loaded for the old fleet expiration
                    // year with supplement -1, and each one's CommentNbr is set to -1 before
                    // display.
                    if (mileageDto == null || mileageDto.Count() == 0)
                    {
                        List<CommentDtoVO> commentsForMlg = _iCommentQueryService.getCommentDtosForSup(accNumber, fltnumber, webContext.OldFleetExpCcYy, fltexpmonth, -1, "MLG", ctx);
                        List<CommentDtoVO> commentsForMlg2 = new List<CommentDtoVO>();
                        foreach (CommentDtoVO commentDtoVO in commentsForMlg)
                        {
                            commentDtoVO.CommentNbr = -1;
                            commentsForMlg2.Add(commentDtoVO);
                        }
                        if (commentsForMlg2.Count > 0)
                        {
                            model.CommentVMView1 = true;
                            #region commenting
                            if (commentsForMlg2.Count > 0)
                            {
                                // Users who are not internal see only comments whose AccessLevel
                                // is "P".
                                if (!webContext.IsInternal)
                                    commentsForMlg = commentsForMlg.Where(a => a.AccessLevel == "P").ToList();
                                // The comment panel gets an MLG edit template and an empty list,
                                // which is then replaced by the converted comments.
                                model.CommentsVM1 = new CommentsVM() { editComment = new CommentsModel() { commentType = "MLG" }, CommentList = new List<CommentsModel>() };
                                model.CommentsVM1.CommentList = _iCommentQueryService.getCommentsModelList(commentsForMlg).ToVMs();
                            }
                            #endregion
                        }
                        else
                        {
                            model.CommentVMView1 = false;
                        }

                    }
                    else
                    {
                        // When mileage exists, the MLG comments come from the fleet's own account,
                        // fleet number and expiration year instead.
                        List<CommentDtoVO> commentsForMlg = _iCommentQueryService.getCommentDtosForSup(fleetDto.getAccountNbr(),
                            fleetDto.getFleetNbr(), fleetDto.getFltExpYear(), fleetDto.getFltExpMonth(), -1, "MLG", ctx);
                        if (commentsForMlg.Count > 0)
                        {
                            model.CommentVMView1 = true;
                            if (!webContext.IsInternal)
                                commentsForMlg = commentsForMlg.Where(a => a.AccessLevel == "P").ToList();
                            model.CommentsVM1 = new CommentsVM() { editComment = new CommentsModel() { commentType = "MLG" }, CommentList = new List<CommentsModel>() };
                            model.CommentsVM1.CommentList = _iCommentQueryService.getCommentsModelList(commentsForMlg).ToVMs();
                        }
                    }

                    // MLG documents for this fleet are looked up with supplement 0 and loaded into
                    // the page's document section.
                    List<McsDocumentRelIrpDto> mcsDocumentDTOList = _iDocumentQueryService.getMcsDocumentRelIrpDtoList(webContext.AccountNumber,
                    webContext.FleetNumber, 0, webContext.FleetExpCcYy, webContext.FleetExpMm, "MLG");
                    FillDocumentSection(mcsDocumentDTOList, model);

                    // New account or new fleet: the mileage is read again, and if there is none
                    // while IftaFlag is "Y", IFTA miles seed the rows.
                    if (webContext.IrpFunction == "AFL" ||
                      webContext.IrpFunction == "AAC")
                    {
                        // see if we need to default to IFTA estimates
                        mileageDto = _iMileageQueryService.getMileageFor(webContext.AccountNumber, webContext.FleetNumber,
                                 webContext.FleetExpCcYy, webContext.FleetExpMm, suppNumber);
                        if (mileageDto.Length == 0)
                        {
                            if (StringUtil.equalsIgnoreCase(IrpSettings.IftaFlag, "Y"))
                            {
                                mileageDto = getIFTAMilesForNewAccNewFleet(mileageDto, month, year, model);
                            }
                        }
                        // The check runs before addAllJur, so jurisdictions added only for FRP
                        // padding do not make the fleet count as IFTA.
                        isIftaFleet = mileageDto.Count() > 0 ? true : false;   //isIftaFleet value false hence mileageDto is empty.
                        if (webContext.IsFRPFleet)
                            mileageDto = _iMileageQueryService.addAllJur(mileageDto, StringUtil.ConvertToDateTime(model.FleetEffDate));
                        if (mileageDto.Length != 0)
                        {
                            mileageDataDtos = ConvertMileageDtosToMileageDataDtos(mileageDto, null);
                            mileageDataDtos = SetVisibilityForNewAccountNewFleet(mileageDataDtos);
                            mileageDataDtos = _iMileageQueryService.sortMilageDataDto(mileageDataDtos);
                            model.MileageDataVMList = ConvertMileageDataDtostoViewModel(mileageDataDtos, false);

                            // When the base jurisdiction is ID, the NU jurisdiction is removed
                            // from the grid.
                            if (StringUtil.equalsIgnoreCase(UtilSettings.BaseJuris, "ID"))
                            {
                                model.MileageDataVMList = model.MileageDataVMList.Where(b => b.JurCode != "NU").ToList();
                            }
                        }
                    }
                    else if (StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, "RWC",
                                         "RNC",
                                         "AJU"))
                    {
                        List<SelectListItem> jurisdictionSelectList;

                        if (StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, "RWC",
                                             "RNC"))
                        {

                            // getMileageForRenewal may set allA and isIftaFleet through its ref
                            // parameters. In the renewal branch further down, allA keeps that
                            // value.
                            mileageDto = getMileageForRenewal(month, year, model, ref allA, ref isIftaFleet);


                        }
                        else
                        {
                            mileageDto = _iMileageQueryService.getMileageFor(accNumber, fltnumber, fltexpyear, fltexpmonth, suppNumber);
                            if (webContext.IsFRPFleet)
                            {
                                mileageDto = _iMileageQueryService.addAllJur(mileageDto, StringUtil.ConvertToDateTime(model.FleetEffDate));
                            }
                            #region merge code
                            // Jurisdictions that already have mileage are removed from the
                            // dropdown, so an AJU request only offers new ones. Each mileage row
                            // removes the first matching entry.
                            if (mileageDto.Length != 0)
                            {
                                foreach (MileageDto mileageDto1 in mileageDto)
                                {
                                    if (model.JurisdictionList.Any(x => x.Value == mileageDto1.Jur))
                                        model.JurisdictionList.Remove(model.JurisdictionList.Where(x => x.Value == mileageDto1.Jur).FirstOrDefault());
                                }
                            }
                            #endregion

                        }
                        if (mileageDto.Length != 0)
                        {
                            mileageDataDtos = ConvertMileageDtosToMileageDataDtos(mileageDto, null);
                            if (StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, "RWC",
                                           "RNC"))
                            {
                                mileageDataDtos = SetVisibilityForRenewal(mileageDataDtos);
                            }
                            else if (StringUtil.equalsIgnoreCase(webContext.IrpFunction, "AJU"))
                            {
                                mileageDataDtos = SetVisibilityForAddJurisdiction(mileageDataDtos);
                            }
                        }

                        #region ddlJurisdiction Filling
                        // The dropdown is rebuilt from a copy. With rows present, RUS is put at
                        // position 1 and RA at position 2 unless those values already sit there,
                        // so a return visit does not add them twice. With no rows, four bulk
                        // options go in at positions 1 to 4 after the first entry.
                        jurisdictionSelectList = new List<SelectListItem>();
                        jurisdictionSelectList.AddRange(model.JurisdictionList);
                        if (mileageDataDtos.Count > 0)
                        {
                            if (jurisdictionSelectList[1].Value != "RUS")
                                jurisdictionSelectList.Insert(1, new SelectListItem { Text = "Remaining US Jurisdiction", Value = "RUS" });
                            if (jurisdictionSelectList[2].Value != "RA")
                                jurisdictionSelectList.Insert(2, new SelectListItem { Text = "Remaining All Jurisdiction", Value = "RA" });
                        }
                        else
                        {
                            jurisdictionSelectList.Insert(1, new SelectListItem { Text = "Spreadsheet", Value = "S" });
                            jurisdictionSelectList.Insert(2, new SelectListItem { Text = "All US Jurisdictions", Value = "US" });
                            jurisdictionSelectList.Insert(3, new SelectListItem { Text = "All Jurisdictions", Value = "A" });
                            jurisdictionSelectList.Insert(4, new SelectListItem { Text = "Surrounding Jurisdiction", Value = "SJ" });
                        }
                        model.JurisdictionList = jurisdictionSelectList;
                        #endregion
                    }
                    else if (webContext.IrpFunction == "REI")
                    {
                        // Reinstatement takes its mileage from the previous year's fleet record,
                        // searched the renewal way. The NU jurisdiction is dropped, and
                        // convertedMileageDtosForReinstatement filters the rows further.
                        FleetDto suspendedFleetDto = _iFleetQueryService.fetchFleetDtoPreviousYear(accNumber, fltnumber, StringUtil.ConvertToShort(webContext.FleetExpCcYy), fltexpmonth);
                        mileageDto = _iMileageQueryService.searchMileageForRenewal(suspendedFleetDto.AccountNbr, suspendedFleetDto.FleetNbr,
                                    suspendedFleetDto.FltExpYear, suspendedFleetDto.FltExpMonth);
                        if (webContext.IsFRPFleet)
                        {
                            mileageDto = _iMileageQueryService.addAllJur(mileageDto, StringUtil.ConvertToDateTime(model.FleetEffDate));
                        }
                        if (mileageDto != null && mileageDto.Count() > 0)
                        {
                            mileageDto = mileageDto.Where(a => a.Jur != "NU").ToArray();
                        }

                        //To Remove Jurisdictions that have less Mileage years than Reinstmnt
                        mileageDto = convertedMileageDtosForReinstatement(mileageDto);

                        if (mileageDto.Length != 0)
                        {
                            mileageDataDtos = ConvertMileageDtosToMileageDataDtos(mileageDto, null);
                            mileageDataDtos.Sort(SortMileageDataDtos);
                            mileageDataDtos = _iMileageQueryService.sortMilageDataDto(mileageDataDtos);
                            model.MileageDataVMList = ConvertMileageDataDtostoViewModel(mileageDataDtos, false);
                        }
                        // Reinstatement is always actual distance with every total set to zero.
                        // The method returns the ReinstatementMileage view here and skips the
                        // power-unit, trailer and error steps below.
                        model.FRPMlgQuetion = "Y";
                        model.DistanceType = "A";


                        model.ActualDistConfirmation = model.DistanceType == "A";
                        model.ActualDistance = "0";
                        model.ActualDistanceGen = "0";
                        model.TotalFleetDistance = "0";
                        model.TotalFleetDistanceGen = "0";
                        model.FirstYearEstimatedMileage = "0";
                        model.SecondyearEstimatedMileage = "0";
                        model.NoOfPowerVehicle = "0";
                        model.TotalPercentage = "0.000";
                        model.NonAportioned = "0";
                        model.TotalPercentageLabelColor = System.Drawing.Color.Black.ToString();
                        MileageController cnt = this;
                        ControllerConstants.DisplayPage view = ControllerConstants.DisplayPage.ReinstatementMileage;
                        return cnt.View(view.ToString(), model);

                    }
                }

                // Shared post-processing for the AFL/AAC and RWC/RNC/AJU paths. Rows are sorted,
                // FRP fleets are resolved to one distance type, and the percentages are
                // recalculated.
                if (mileageDataDtos.Count > 0)
                {
                    #region Sorting
                    mileageDataDtos.Sort(SortMileageDataDtos);
                    mileageDataDtos = _iMileageQueryService.sortMilageDataDto(mileageDataDtos);

                    if (webContext.IsFRPFleet)
                    {
                        // Supplement 0 of the previous expiration year is checked for a
                        // reinstatement ("REI") supplement type.
                        SupplementDto supplement = _iSupplementQueryService.getSupplement(accNumber, fltnumber, webContext.OldFleetExpCcYy, fltexpmonth, 0);
                        // This path applies to a new account or fleet, or to a renewal that
                        // follows a reinstatement, and only when the fleet is not counted as IFTA.
                        if ((StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, "AAC", "AFL")
                           || (supplement != null && StringUtil.equalsIgnoreCase(supplement.SuppTypeInd, "REI")
                               && StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, "RWC", "RNC")))
                           && !isIftaFleet)
                        {
                            // && binds tighter than ||, so a row counts when it is "A" with
                            // positive mileage, or when it is "E2". An "A" row with 0 mileage does
                            // not count.
                            allA = mileageDataDtos.ToList().Where(a => a.MileageType.Equals("A") && a.Mileage > 0 || a.MileageType.Equals("E2")).ToList().Count > 0;
                            if (!allA)
                            {
                                // Only a renewal after reinstatement asks
                                // calculateEstimatesForReinstatement. A result of "A" makes every
                                // row actual; any other result makes every row estimated.
                                if (supplement != null && StringUtil.equalsIgnoreCase(supplement.SuppTypeInd, "REI")
                                    && StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, "RWC", "RNC"))
                                {
                                    string grpA = "";
                                    grpA = _iMileageQueryService.calculateEstimatesForReinstatement(ctx);
                                    allA = grpA.Equals("A");
                                    mileageDataDtos.ForEach(a => { a.MileageType = allA ? "A" : "E"; a.MileageTypeString = allA ? "A" : "E"; });
                                }
                            }
                            model.FRPMlgQuetion = allA ? "Y" : "N";
                            model.DistanceType = allA ? "A" : "E";

                            // Rows typed "A" with zero mileage keep their type, and every other
                            // row is retyped. With allA false, rows (A,0), (A,500) and (E,0)
                            // become A, E and E.
                            mileageDataDtos.ToList().Where(a => a.Mileage != 0 || a.MileageType != "A").ToList().ForEach(a => { a.MileageType = allA ? "A" : "E"; a.MileageTypeString = allA ? "A" : "E"; });

                        }
                        else
                        {
                            // For renewals, allA keeps the value from getMileageForRenewal. Other
                            // functions derive it from the rows with the same test used above.
                            allA = !StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, "RWC", "RNC") ? mileageDataDtos.ToList().Where(a => a.MileageType.Equals("A") && a.Mileage > 0 || a.MileageType.Equals("E2")).ToList().Count > 0 : allA;
                            if (!allA)
                            {
                                if (!isIftaFleet)
                                {
                                    ///This code calculates estimates for a roundtrip from OVERRIDE JURISDICTION page, ignoring the pending status
                                    ///of jurisdiction as it is an existing jurisdiction not a new(WorkFlow Plan-3.6)

                                    bool isIftaNeedsHandle = false;

                                    string grpE = "";
                                    // Each row's effective month and year are checked against the
                                    // fleet's expiration month until one returns "E2". allA is
                                    // then true only when "E2" was reached.
                                    foreach (MileageDataDto mile in mileageDataDtos)
                                    {
                                        int effectiveYear = Convert.ToInt32(mile.MileageEffCCYY);
                                        int effectiveMonth = Convert.ToInt32(mile.MileageEffMonth);
                                        DateTime fleetEffDate = new DateTime(webContext.FleetExpCcYy, webContext.FleetExpMm, 1);
                                        grpE = _iMileageQueryService.calculateEstimates(ctx, fleetEffDate, effectiveMonth, effectiveYear, ref isIftaNeedsHandle);
                                        if (grpE.Equals("E2"))//E2 - At least 1 (non US regardless of years). E1 - No non-US jurisdictions with EXTENDED Years.
                                        {
                                            break;
                                        }
                                    }
                                    allA = grpE.Equals("E2");
                                }
                            }
                            // Renewals entered by users who are not internal are always treated as
                            // actual distance.
                            if (!webContext.IsInternal && StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, "RWC",
                                                        "RNC"))
                            {
                                allA = true;
                            }

                            SupplementDto supplementDto1 = _iSupplementQueryService.getSupplement(accNumber, fltnumber, webContext.OldFleetExpCcYy, fltexpmonth, 0);
                            // A renewal after reinstatement on a page that is not async always
                            // shows FRPMlgQuetion "Y", while DistanceType still follows allA.
                            if (supplementDto1 != null && StringUtil.equalsIgnoreCase(supplementDto1.SuppTypeInd, "REI")
                                    && !webContext.IsAync && StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, "RWC",
                                                               "RNC"))
                            {
                                model.FRPMlgQuetion = "Y";
                            }
                            else
                            {
                                model.FRPMlgQuetion = allA ? "Y" : "N";
                            }
                            model.DistanceType = allA ? "A" : "E";
                            mileageDataDtos.ToList().Where(a => a.Mileage != 0 || a.MileageType != "A").ToList().ForEach(a => { a.MileageType = allA ? "A" : "E"; a.MileageTypeString = allA ? "A" : "E"; });
                        }



                    }
                    #endregion
                    // The grid is rebuilt from the resolved rows before calculateMileagePercent
                    // uses allA and isIftaFleet to compute the percentages.
                    model.MileageDataVMList = ConvertMileageDataDtostoViewModel(mileageDataDtos, false);
                    calculateMileagePercent(model, allA, isIftaFleet);
                }
            }
            #region Passing No of power units to estimated milage calculation chart 
            // The power-unit count that drives the estimated-distance chart is set only for RWC,
            // AAC, AFL and AJU.
            if (StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, "RWC",
                                            "AAC",
                                            "AFL",
                                            "AJU"))
            //Notes * ControllerConstants.Transaction.Adjustment - In renewal flow added vehicles can be validated and also a Supplement updated if the no. of power
            // uniys changes for JURS MILES/DISTANCE (RUS) page
            {
                if (webContext.ValidateRenewedOrAddedVeh)
                {
                    // Counts vehicles on the supplement for five service-type indicators. The
                    // counts are simply added, so which variable holds which indicator does not
                    // change the total.
                    int rwcCnt = _iVehicleQueryService.GetVehicleCountBySrvcTypeInd(webContext.AccountNumber,
                            webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm, webContext.SupplementNbr, "AVE");
                    int cvfCnt = _iVehicleQueryService.GetVehicleCountBySrvcTypeInd(webContext.AccountNumber,
                            webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm, webContext.SupplementNbr, "CVF");
                    int aveCnt = _iVehicleQueryService.GetVehicleCountBySrvcTypeInd(webContext.AccountNumber,
                            webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm, webContext.SupplementNbr, "RWC");
                    int aacCnt = _iVehicleQueryService.GetVehicleCountBySrvcTypeInd(webContext.AccountNumber,
                            webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm, webContext.SupplementNbr, "AAC");
                    int aflCnt = _iVehicleQueryService.GetVehicleCountBySrvcTypeInd(webContext.AccountNumber,
                          webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm, webContext.SupplementNbr, "AFL");
                    int noOfPwdVeh = rwcCnt + cvfCnt + aveCnt + aacCnt + aflCnt;
                    model.NoOfPowerVehicle = noOfPwdVeh.ToString();
                    // The supplement's vehicle quantity and the counted total are compared as
                    // trimmed strings. VehQ 3 against a count of 5 gives "3" != "5", so the
                    // estimated mileages are reset from the old quantity and the fleet's effective
                    // year.
                    if (supplementDto != null && fleetDto != null && (supplementDto.getVehQ()).ToString().Trim() != (model.NoOfPowerVehicle).Trim())
                    {
                        ResetEstimatedMileagesWithoutOverride(supplementDto.getVehQ(), Convert.ToInt16(fleetDto.getFltEffDate().Year), model);
                    }
                }
                else
                {
                    // Without vehicle validation, a count is shown only when the supplement has
                    // vehicles, or when an async page already has rows. RWC computes it with
                    // getNoOfPowerUnits; other functions use VehQ. A count of zero hides the
                    // chart.
                    if (supplementDto != null && (supplementDto.getVehQ() > 0 || (webContext.IsAync && model.MileageDataVMList != null && model.MileageDataVMList.Count > 0)))
                    {
                        if (webContext.IrpFunction.Equals("RWC"))
                        {
                            model.NoOfPowerVehicle = Convert.ToString(getNoOfPowerUnits(model));
                        }
                        else
                        {
                            model.NoOfPowerVehicle = supplementDto.getVehQ().ToString();
                        }
                        if (StringUtil.ConvertToInt(model.NoOfPowerVehicle) == 0)
                        {
                            model.EstimatedDistanceChart = false;
                        }
                    }
                }
            }

            // FRP fleets always use one power unit and show the chart. This overrides any count
            // set above, and the IRPMLG58 message is shown with its "[I]" marker removed.
            if (webContext.IsFRPFleet)
            {
                model.NoOfPowerVehicle = "1";
                model.EstimatedDistanceChart = true;
                model.InfoMsg = UtilSettings.ErrorMessages(ErrorMessages.IRPMLG58, false, true).Replace("[I]", "");
            }

            // Trailer fleets replace the grid with one base-jurisdiction row at 100 percent actual
            // distance, both type options disabled. The distances are zeroed and the chart and map
            // link are hidden.
            if (webContext.IsTrailerFleet)
            {
                List<MileageDataDto> mileageData = new List<MileageDataDto>();
                MileageDataDto mileageDataDto = new MileageDataDto();
                model.JurisdictionId = UtilSettings.BaseJuris;
                mileageDataDto.JurCode = UtilSettings.BaseJuris;
                mileageDataDto.TypeIndex = 0;
                mileageDataDto.Mileage = 0;
                mileageDataDto.VisibilityFlag = Convert.ToInt32(JurMileageTypeEnability.ADisable_EDisable);
                mileageDataDto.YearNbr = (int)webContext.FleetExpCcYy;
                mileageDataDto.MonthNbr = (int)webContext.FleetExpMm;
                mileageDataDto.Percent = 100;
                mileageDataDto.MileageType = "A";
                mileageDataDto.MileageTypeString = "A";
                mileageDataDto.SuppNbr = (int)webContext.SupplementNbr;
                mileageData.Add(mileageDataDto);
                mileageDataDtos = SetVisibilityForNewAccountNewFleet(mileageData);
                mileageDataDtos = _iMileageQueryService.sortMilageDataDto(mileageDataDtos);
                model.MileageDataVMList = ConvertMileageDataDtostoViewModel(mileageDataDtos, false);
                model.ActualDistance = "0";
                model.ActualDistanceGen = "0";
                model.TotalFleetDistance = "0";
                model.TotalFleetDistanceGen = "0";
                model.EstimatedDistance = "0";
                model.EstimatedDistanceGen = "0";
                model.EstimatedDistanceChart = false;
                model.ShowMapLink = "hidden";
            }
            #endregion

            #region DisableJur 
            model = DisableOnMileagePage(model); ///This code disables the Jurisdiction field on page 
                                                 ///(accessed only from Add AFL vehicle flow on Advanced Audit module) 
                                                 ///to restrict jurisdiction selection change
            #endregion

            #region ShowDataTable
            if (model.MileageDataVMList == null || model.MileageDataVMList.Count == 0)
            {
                // These values are the CSS visibility strings that show or hide the grid.
                model.ShowDataTable = "hidden";
            }
            else
            {
                model.ShowDataTable = "visible";
            }
            #endregion

            #region if IsAsyncPage disable juris even in IsAud
            // On async pages every row's jurisdiction is locked, in audit mode as well.
            if (model.MileageDataVMList != null && webContext.IsAync && model.MileageDataVMList.Count > 0)
                model.MileageDataVMList.ForEach(m => m.DisableJur = true);
            #endregion

            #region Adding Errors in view
            // The error check from the start is repeated so any errors now in webContext.AppErrors
            // reach ModelState before rendering.
            if (((Utility.Standard.Util.Constants.AppUtil.extractErrors(webContext.AppErrors.Get())) != null) || ((Utility.Standard.Util.Constants.AppUtil.extractMessages(webContext.AppErrors.Get())) != null))
            {
                _CoreUtil.setModelErrors(webContext.AppErrors.Get(), this.ModelState);
                webContext.AppErrors.Clear();
            }
            #endregion

            #region Edited to check if Demo is enabled & compare Jur to MI ON Audit or ErrorCorr
            // The demo filter is repeated here so the NU jurisdiction is removed whichever branch
            // built the grid.
            if (Utility.Standard.Util.Constants.IsDemo && model.MileageDataVMList != null)
            {
                model.MileageDataVMList = model.MileageDataVMList.Where(b => b.JurCode != "NU").ToList();

            }
            #endregion
            fillDocumentDDl(model);
            return View("MileageDetails", model);
        }
    }
}
