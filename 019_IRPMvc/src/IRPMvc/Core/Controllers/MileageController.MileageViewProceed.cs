/*
 * Handles the Proceed step of the mileage form and the error-correction entry to the mileage
 * detail page. The account, fleet, expiration and supplement keys are read from webContext. The
 * supplement is loaded, and the fleet flags may be updated. The posted jurisdiction rows are then
 * turned into MileageDto lists, and a branch on webContext.IrpFunction picks which mileage command
 * service call saves them. The command services fill the session context. Its session number,
 * transaction id and DMS URL are copied back into webContext after each call so that later
 * requests continue the same transaction. Other helpers filter rows by visibility flag, copy
 * earlier vehicle documents, count outstanding fleet documents and set read-only visibility for
 * error correction and audit.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Http;

using Utility.Standard.Util;
using IRPMvc.Core.Models;
using Utility.Standard.Vo.IRP;
using Utility.Standard.Dto.IRP;
using Utility.Core.Models.Mileage;
using Utility.Core.Models;
using Utility.Core.MVC;
using Utility.Core.Interface;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Vo.Enterprise;
using GenServiceLayer.Standard.Service.IQuery;
using IRPServiceLayer.Standard.Service.IQuery;
using IRPServiceLayer.Standard.Service.ICommand;
using Utility.Core.Util;
using IRPServiceLayer.Standard.Util;
using static Utility.Standard.Util.Constants;

namespace IRPMvc.Core.Controllers
{
    public partial class MileageController : BaseController
    {
        /// <summary>
        /// Used when a user selects the "Proceed" button on the Mileage form
        /// </summary>
        public ActionResult MileageView_btnProceed(MileageVM model, IFormCollection incommingFormCollection)
        {
            // The session context is built once here and passed to every command service call
            // below; those calls update it, which is why its SessionNbr and TransectionId are
            // copied back into webContext afterwards.
            var sessionContext = webContext.ToSessionContext();
            FleetDto fleetDto = new FleetDto();
            // These keys come from webContext. Convert.ToInt16 throws OverflowException if a value
            // falls outside short range.
            int accountNo = System.Convert.ToInt32(webContext.AccountNumber);
            short fleetNumber = System.Convert.ToInt16(webContext.FleetNumber);
            short fleetExpYear = System.Convert.ToInt16(webContext.FleetExpCcYy);
            short fleetExpMonth = System.Convert.ToInt16(webContext.FleetExpMm);
            short suppNumber = System.Convert.ToInt16(webContext.SupplementNbr);


            // When model validation fails, no data is read or saved and control falls straight
            // through to the edit forward at the end of the method.
            if (ModelState.IsValid)
            {
                // Only for AAC or AFL submitted with the Proceed Mileage button are the
                // fleet-level ("FLT") documents checked. Any outstanding document stops the save,
                // and the mileage detail page is shown again with the posted model.
                if (model.form_button_Name == Buttons.ProceedMileage && StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, "AAC", "AFL"))
                {
                    int DocumentCount = 0;
                    List<McsDocumentRelIrpDto> McsDocumentRelIrpDtolist = _iDocumentQueryService.getMcsDocumentRelIrpDtoListForFleet(accountNo, fleetNumber, fleetExpYear, fleetExpMonth, "FLT");
                    DocumentCount = ValidateDocumentForCloseFleet(McsDocumentRelIrpDtolist);
                    if (DocumentCount > 0)
                    {
                        AppErrors irpAppErrors = new AppErrors();
                        _CoreUtil.setModelErrors(irpAppErrors, ModelState);
                        return View(ControllerConstants.DisplayPage.MILEAGE_DETAIL.ToString(), model);
                    }
                }
                // Starts as an empty list, so the command services get a list even when no
                // comments panel was posted.
                List<CommentDtoVO> commentDtoVOList = new List<CommentDtoVO>();
                if (model.CommentsVM1 != null)
                {
                    commentDtoVOList = getCommentList(model.CommentsVM1.CommentList);
                }
                // If no supplement exists for these keys, the detail page is shown again and
                // nothing is saved.
                SupplementDto supplementDto = _iSupplementQueryService.getSupplement(accountNo, fleetNumber, fleetExpYear, fleetExpMonth, suppNumber);
                short vehq = 0;
                
                if (supplementDto != null)
                {
                    vehq = supplementDto.getVehQ();
                }
                else
                {
                    return View(ControllerConstants.DisplayPage.MILEAGE_DETAIL.ToString(), model);
                }

                // The fleet is read and written only when the user overrides the
                // continuous-jurisdiction check or the actual-distance flag is enabled. The
                // supplement change is not saved here; it travels in supplementDto to the mileage
                // command call below.
                if (model.OverrideContJur || Constants.IsActualDistanceVerifiedFlagAllowed)
                {
                    fleetDto = _iFleetQueryService.getFleet(accountNo, fleetNumber, fleetExpYear, fleetExpMonth);
                    // With the override, the supplement's NonuseFeeOverF and the fleet's
                    // AuditPotentialF are both set to "Y". Without it, only the supplement flag is
                    // reset to "N", and AuditPotentialF keeps its stored value.
                    if (model.OverrideContJur)
                    {
                        supplementDto.NonuseFeeOverF = "Y";
                        fleetDto.AuditPotentialF = "Y";
                        fleetDto.LastUpdTs = DateTime.Now;
                    }
                    else
                    {
                        supplementDto.NonuseFeeOverF = "N";
                    }
                    if (Constants.IsActualDistanceVerifiedFlagAllowed)
                    {
                        // The confirmation checkbox maps to "Y" or "N". LastUpdTs is stamped again
                        // so the fleet row shows a change even when no override was made.
                        fleetDto.ActualDistanceVerified = model.ActualDistConfirmation ? "Y" : "N";
                        fleetDto.LastUpdTs = DateTime.Now;
                    }
                    _iFleetCommandService.updateFleet(sessionContext, fleetDto, webContext.IPAddress, true, false);
                }
                // A blank vehicle count is stored as 0. Otherwise the text is parsed, so "12"
                // gives 12, while non-numeric text throws FormatException.
                supplementDto.setVehQ(StringUtil.isBlank(model.NoOfPowerVehicle) ? (short)0 : System.Convert.ToInt16(model.NoOfPowerVehicle));

                //Peform insert to the MILEAGE table
                List<McsDocumentDto> documentDtos = FillDocumentDtosFromMainPnl(model);
                // Both document lists are built once from the main panel and passed to whichever
                // function branch runs below.
                List<McsDocumentRelIrpDto> DocdocumentRelIrpDtos = FillDocumentDtoRelIrpDtosFromMainPnl(model);
                // Branch on the IRP function code. AAC, AFL, RWC, REI and RNC are compared
                // ignoring case, but "AJU" uses string.Equals and so matches only that exact case.
                // Any other code saves no mileage.
                if (StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, "AAC", "AFL"))
                {
                    // Two lists go to the command service. mileageDtoAloc holds only the rows that
                    // pass the visibility filter, with percentages. mileageDtoList comes from
                    // ConvertToMileageDtoList over every posted row.
                    List<MileageDto> mileageDtoAloc = ConvertToMileageDtosWithPercentage(model);
                    List<MileageDto> mileageDtoList = ConvertToMileageDtoList(model.MileageDataVMList);
                    // True only for the Proceed Mileage button. It is passed to
                    // insertToMileageTable, and it also decides whether this request ends with the
                    // GEN1401 message and Quit instead of the edit forward.
                    bool IsProceedSelected = false;
                    if (model.form_button_Name == Buttons.ProceedMileage)
                    {
                        IsProceedSelected = true;
                    }
                    _iMileageCommandService.insertToMileageTable(mileageDtoList, mileageDtoAloc, sessionContext, webContext.IPAddress, supplementDto, commentDtoVOList, documentDtos, DocdocumentRelIrpDtos, IsProceedSelected,model.scanDocumentNowOrLater);
                    webContext.SessionNbr = sessionContext.SessionNbr;
                    webContext.TransectionId = sessionContext.TransectionId;
                    webContext.OpenDMSUrl = sessionContext.OpenDMSUrl;
                    if (IsProceedSelected)
                    {
                        // Earlier messages are cleared so that GEN1401 is the only message carried
                        // into the Quit result.
                        if (webContext.AppErrors != null) webContext.AppErrors.Clear();

                        webContext.AppErrors.AddAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.GEN1401));
                        return Quit();

                    }
                }
                else if (webContext.IrpFunction.Equals("AJU"))
                {
                    List<MileageDto> mileageDtoAloc = ConvertToMileageDtosWithPercentage(model);
                    List<MileageDto> mileageDtoList = ConvertToMileageDtoList(model.MileageDataVMList);
                    FleetVehicleDto[] fleetVehicleDtos = null;
                    // For AJU, the documents of each active vehicle are first copied from its
                    // previous supplement onto the current one. A null array skips the loop.
                    fleetVehicleDtos = _iVehicleQueryService.fetchActiveVehicle(accountNo, fleetNumber, fleetExpYear, fleetExpMonth);
                    for (int i = 0; fleetVehicleDtos != null && i < fleetVehicleDtos.Length; i++)
                    {
                        insertDocumentDetailsFromPrevSupplement(fleetVehicleDtos[i].VehId);
                    }
                    // Unlike the other branches, this call takes no proceed flag or scan choice,
                    // and OpenDMSUrl is not copied back.
                    _iMileageCommandService.insertToMileageForAddJuris(mileageDtoList, mileageDtoAloc, sessionContext, webContext.IPAddress, commentDtoVOList, documentDtos, DocdocumentRelIrpDtos, supplementDto);
                    webContext.SessionNbr = sessionContext.SessionNbr;
                    webContext.TransectionId = sessionContext.TransectionId;
                    // Looks for supplement 0 of the next expiration year, the current FleetExpCcYy
                    // plus 1 with the same month. If one exists, message GEN1118 is queued for the
                    // next page.
                    SupplementDto sd = _iSupplementQueryService.getSupplement(System.Convert.ToInt32(webContext.AccountNumber), webContext.FleetNumber, (short)(webContext.FleetExpCcYy + 1), webContext.FleetExpMm, (short)0);
                    if (sd != null)
                    {
                        webContext.AppErrors.AddAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.GEN1118));
                    }
                }
                else if (StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, "RWC"))
                {
                    List<MileageDto> mileageDtoAloc = ConvertToMileageDtosWithPercentage(model);
                    List<MileageDto> mileageDtoList = ConvertToMileageDtoList(model.MileageDataVMList);
                    // RWC always passes false for the proceed flag and always queues message
                    // IRPMLG13 after saving.
                    _iMileageCommandService.insertToMileageTable(mileageDtoList, mileageDtoAloc, sessionContext, webContext.IPAddress, supplementDto, commentDtoVOList, documentDtos, DocdocumentRelIrpDtos, false,model.scanDocumentNowOrLater);
                    webContext.SessionNbr = sessionContext.SessionNbr;
                    webContext.TransectionId = sessionContext.TransectionId;
                    webContext.OpenDMSUrl = sessionContext.OpenDMSUrl;
                    webContext.AppErrors.AddAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPMLG13));
                }
                else if (StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, "REI"))
                {
                    List<MileageDto> mileageDtoAloc = ConvertToMileageDtosWithPercentage(model);
                    List<MileageDto> mileageDtoList = ConvertToMileageDtoList(model.MileageDataVMList);
                    _iMileageCommandService.insertToMileageTable(mileageDtoList, mileageDtoAloc, sessionContext, webContext.IPAddress, supplementDto, commentDtoVOList, documentDtos, DocdocumentRelIrpDtos,false, model.scanDocumentNowOrLater);
                    webContext.SessionNbr = sessionContext.SessionNbr;
                    webContext.TransectionId = sessionContext.TransectionId;
                    webContext.OpenDMSUrl = sessionContext.OpenDMSUrl;
                    // After saving, the supplement description shown on later pages is refreshed
                    // from the SUPPTYPE code table, using the supplement's type and the user's
                    // language.
                    webContext.SupplementDesc = _iCodeTableQueryService.getCodeTableDesc("SUPPTYPE", supplementDto.SuppTypeInd, webContext.UserLanguagePref);
                }
                else if (StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, "RNC"))
                {

                    List<MileageDto> mileageDtoAloc = ConvertToMileageDtosWithPercentage(model);
                    List<MileageDto> mileageDtoList = ConvertToMileageDtoList(model.MileageDataVMList);
                    // RNC performs the same save as REI, without any message or description
                    // update.
                    _iMileageCommandService.insertToMileageTable(mileageDtoList, mileageDtoAloc, sessionContext, webContext.IPAddress, supplementDto, commentDtoVOList, documentDtos, DocdocumentRelIrpDtos,false, model.scanDocumentNowOrLater);
                    webContext.SessionNbr = sessionContext.SessionNbr;
                    webContext.TransectionId = sessionContext.TransectionId;
                    webContext.OpenDMSUrl = sessionContext.OpenDMSUrl;                    
                }
            }
            // Every path that has not already returned goes to the next page chosen by
            // _programPredictor from the current webContext state.
            return _programPredictor.getEditForward(webContext);
        }


        /// <summary>
        /// Counts the fleet's documents whose status is OUTSTANDING, but only when the base
        /// jurisdiction is "CT". In every other jurisdiction the result is 0, so the AAC/AFL check
        /// above never blocks the save. Each document is fetched one at a time by its DocNbr.
        /// </summary>
        private int ValidateDocumentForCloseFleet(List<McsDocumentRelIrpDto> FleetDocs)
        {
            int DocumentCount = 0;
            if (StringUtil.equalsIgnoreCaseOr(Constants.UtilSettings.BaseJuris, "CT"))
            {
                foreach (McsDocumentRelIrpDto fleetDocList in FleetDocs)
                {
                    McsDocumentDto docList = _iDocumentQueryService.getMcsDocumentDto(fleetDocList.DocNbr);
                    // The status comparison ignores case. Without braces, only the increment
                    // belongs to this if.
                    if (StringUtil.equalsIgnoreCase(docList.DocStatInd, Constants.DocumentStatus.OUTSTANDING))

                        DocumentCount++;

                }
            }
            return DocumentCount;
        }
        /// <summary>
        /// The incoming Model contains the MileageDataVMList.
        /// A MileageDataVM is created for each jurisdiction that will be listed in the View; 
        /// this MileageDataVM object has properties that map directly to the form fields.
        /// This function takes this MileageDataVM list and converts it into MileageDto objects
        /// which can then be used to call into the command services.
        /// </summary>
        private List<MileageDto> ConvertToMileageDtosWithPercentage(MileageVM model)
        {
            // Builds the allocation list used for percentage-based processing. Rows are kept or
            // dropped by their visibility flag, and each kept row gets the fleet keys from
            // webContext.
            List<MileageDto> mileageDtos = new List<MileageDto>();
            int accountNo = System.Convert.ToInt32(webContext.AccountNumber);
            short fleetNumber = System.Convert.ToInt16(webContext.FleetNumber);
            short fleetExpYear = System.Convert.ToInt16(webContext.FleetExpCcYy);
            short fleetExpMonth = System.Convert.ToInt16(webContext.FleetExpMm);
            short suppNumber = System.Convert.ToInt16(webContext.SupplementNbr);

            // Jurisdictions in this list are stored with mileage plan "R" below; all others get
            // "I".
            List<string> nonIrpJurList = _iCdJurQueryService.getJurisForNonIRP();

            // The flag rules differ by mode. In normal mode, flags 0, 2, 4, 5, 6 and 7 are kept,
            // and flag 3 is kept unless the mileage type is "N". In error correction or audit,
            // only flags 0, 1, 3 and 4 are kept. For example, flag 3 with type "E" is kept in both
            // modes, flag 3 with type "N" only in error correction or audit, and flag 1 only
            // there.
            for (int i = 0; i < model.MileageDataVMList.Count; i++)
            {
                int flag = model.MileageDataVMList[i].VisibilityFlag;
                string mileageType = model.MileageDataVMList[i].MileageType;
                string mileageTypeStr = model.MileageDataVMList[i].MileageTypeString;
                bool isPresent = false;
                if (!IsErrorCorr && !IsAudit)
                {
                    isPresent = flag == 7
                        || flag == 6
                        || flag == 5
                        || flag == 4
                        || flag == 0
                        || flag == 2
                        || (flag == 3 && !StringUtil.equalsIgnoreCase(mileageType, "N"));
                }
                else
                {
                    isPresent = flag == 0
                        || flag == 1
                        || flag == 3
                        || flag == 4;
                
                }


                if (isPresent)
                {
                    MileageDto mileageDto = new MileageDto();
                    mileageDto.AccountNbr = accountNo;
                    mileageDto.FleetNumber = fleetNumber;
                    mileageDto.FltExpYear = fleetExpYear;
                    mileageDto.FltExpMonth = fleetExpMonth;
                    // The supplement number is taken from the row itself, not from webContext, so
                    // rows can belong to different supplements.
                    mileageDto.SuppNumber = System.Convert.ToInt16(model.MileageDataVMList[i].SuppNbr);
                    string jur = model.MileageDataVMList[i].JurCode;
                    // The index is case-sensitive: "A" gives 0, "E" gives 1, "N" gives 2, and any
                    // other value, including null or lower case, keeps 3.
                    int mileageTypeIndex = 3;

                    if (mileageTypeStr == "A")
                    {
                        mileageTypeIndex = 0;
                    }
                    else if (mileageTypeStr == "E")
                    {

                        mileageTypeIndex = 1;
                    }
                    else if (mileageTypeStr == "N")
                    {

                        mileageTypeIndex = 2;
                    }

                    mileageDto.MileageType = mileageType;
                    mileageDto.MileageTypeString = mileageTypeStr;
                    mileageDto.Jur = jur;
                    mileageDto.MileageTypeIndex = mileageTypeIndex;

                    // A null mileage leaves MileageNumber at its default. Otherwise the text from
                    // MilesWithoutCommas is parsed as Int64, and a non-numeric result throws
                    // FormatException.
                    string milesWithoutComma = "";
                    if (model.MileageDataVMList[i].Mileage != null)
                    {
                        milesWithoutComma = (MilesWithoutCommas(model.MileageDataVMList[i].Mileage));
                        mileageDto.MileageNumber = System.Convert.ToInt64(milesWithoutComma);
                    }
                    mileageDto.MileageEffMonth = model.MileageDataVMList[i].MonthNbr;
                    mileageDto.MileageEffYear = model.MileageDataVMList[i].YearNbr;
                    // The lookup uses the posted jurisdiction code as is, so the match is exact
                    // and case-sensitive.
                    if (!nonIrpJurList.Contains(model.MileageDataVMList[i].JurCode))
                    {
                        mileageDto.MileagePlan = "I";
                    }
                    else
                    {
                        mileageDto.MileagePlan = "R";
                    }
                    mileageDto.LastUpdTs = DateTime.Now;
                    mileageDto.LastUpdUserId = webContext.UserId;
                    // The posted percent is converted to decimal, and the row's 100-percent and
                    // previous-FRP markers are carried over unchanged.
                    mileageDto.MileagePercentage = System.Convert.ToDecimal(model.MileageDataVMList[i].Percent);
                    mileageDto.OfficeId = webContext.OfficeId;
                    mileageDto.Within100Per = model.MileageDataVMList[i].Within100Per;
                    mileageDto.IsFRPPrevious = model.MileageDataVMList[i].IsFRPPrevious;
                    mileageDtos.Add(mileageDto);
                }
            }

            return mileageDtos;
        }

        /// <summary>
        /// Copies one vehicle's documents from its previous supplement to the current one. It finds
        /// the vehicle's prior supplement, loads its "VEH" document links and re-keys each link to
        /// the current account, fleet, expiration and supplement. It resets DocNbr to 0 on both the
        /// link and the document, then hands both lists to insertUpdateDocuments. The updated
        /// session and transaction ids are then copied back into webContext.
        /// </summary>
        private void insertDocumentDetailsFromPrevSupplement(int vehId)
        {
            var sessionContext = webContext.ToSessionContext();
            List<McsDocumentRelIrpDto> desList = new List<McsDocumentRelIrpDto>();
            VehicleSupplementDto prevVehSupDto = _iVehicleQueryService.prevVehSupDtoForVehiTransInquiry(webContext.AccountNumber, webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm, vehId, (int)webContext.SupplementNbr);
            List<McsDocumentRelIrpDto> prevList = _iDocumentQueryService.getMcsDocumentRelIrpDtoListWithVehId(prevVehSupDto.AccountNo, (int)prevVehSupDto.FleetNo, (int)prevVehSupDto.FltExpYr, (int)prevVehSupDto.FltExpM, (int)prevVehSupDto.SuppNo, prevVehSupDto.VehID, "VEH");
            List<McsDocumentDto> desMcsDocumentList = new List<McsDocumentDto>();
            for (int i = 0; i < prevList.Count; i++)
            {
                // The link object from prevList is changed in place and added to desList, so
                // prevList and desList share the same instances.
                McsDocumentRelIrpDto desmcsDocumentReltDto = getDocumentRelIrpDto(prevList[i]);
                McsDocumentDto desDocumentDto = _iDocumentQueryService.getMcsDocumentDto(prevList[i].DocNbr);
                desmcsDocumentReltDto.DocNbr = 0;
                desDocumentDto.DocNbr = 0;
                desMcsDocumentList.Add(desDocumentDto);
                desList.Add(desmcsDocumentReltDto);
            }
            _iVehicleCommandService.insertUpdateDocuments(desList, desMcsDocumentList, sessionContext, vehId);
            webContext.SessionNbr = sessionContext.SessionNbr;
            webContext.TransectionId = sessionContext.TransectionId;
        }

        /// <summary>
        /// Sets the current webContext keys on the given object and returns that same object, not a
        /// copy.
        /// </summary>
        private McsDocumentRelIrpDto getDocumentRelIrpDto(McsDocumentRelIrpDto mcsDocRelIrpDto)
        {
            mcsDocRelIrpDto.AccountNbr = webContext.AccountNumber;
            mcsDocRelIrpDto.FlNbr = webContext.FleetNumber;
            mcsDocRelIrpDto.FlExpCcyy = webContext.FleetExpCcYy;
            mcsDocRelIrpDto.FlExpMm = webContext.FleetExpMm;
            mcsDocRelIrpDto.SupNbr = webContext.SupplementNbr;
            return mcsDocRelIrpDto;
        }


        /// <summary>
        /// Not routable as an action. It binds a fresh MileageVM from the request, waiting
        /// synchronously on TryUpdateModelAsync, and fills the distance-type dropdown. It then
        /// dispatches on the posted button name. Buttons with an empty case leave actionResult
        /// null, and the method returns that null.
        /// </summary>
        [NonAction]
        public ActionResult HandleErrorCorrMileageDetail(IFormCollection incommingFormCollection)
        {
            MileageVM model = new MileageVM();
            ActionResult actionResult = null;

            this.TryUpdateModelAsync<MileageVM>(model).Wait();

            BindDistanceTypeDdl(model);
            // On a postback, the bound model drives the dispatch. On first load, a separate view
            // model is built from the webContext keys, and the bound model is not used.
            if (IsPostBack)
            {
                switch (model.form_button_Name)
                {
                    case Buttons.Activate:
                        break;
                    case Buttons.AddAssessments:
                        break;
                    case Buttons.Cancel:
                        actionResult = MileageDetails_Cancel(model, incommingFormCollection);
                        break;
                    case Buttons.ContinueDetail:
                        break;
                    case Buttons.Delete:
                        break;
                    case Buttons.Details:
                        break;
                    case Buttons.DoneJurisdiction:
                        break;
                    case Buttons.Proceed:
                        actionResult = ErrorCorrMileageDetails_Proceed(model, incommingFormCollection);
                        break;
                    case Buttons.Quit:
                        return Quit();
                    case Buttons.Refresh:
                        actionResult = MileageDetails_Refresh(model, incommingFormCollection);
                        break;
                    case Buttons.Reset:
                        break;
                    case Buttons.UploadDistanceFile:
                        actionResult = UploadDistanceFile(incommingFormCollection, model);
                        break;
                    case Buttons.Verify:
                        break;
                    case Buttons.Next1:
                        break;
                    case Buttons.Next2:
                        break;
                    case Buttons.Previous1:
                        break;
                    case Buttons.Previous2:
                        break;
                    case Buttons.Select:
                        break;
                    case Buttons.Legend:
                        break;
                }
            }
            else
            {
                string accountNo = webContext.AccountNumber.ToString();
                string fleetNo = webContext.FleetNumber.ToString();
                string expCCYY = webContext.FleetExpCcYy.ToString();
                string expMM = webContext.FleetExpMm.ToString();
                string supplementNo = webContext.SupplementNbr.ToString();
                 
                bool isTrailerFleet = webContext.IsTrailerFleet;

                MileageVM mileageVm = new MileageVM();
                mileageVm.AccountNo = accountNo;
                mileageVm.FleetNo = fleetNo;
                mileageVm.FltExpYear = expCCYY;
                mileageVm.FltExpMonth = expMM;
                mileageVm.SupplementNo = supplementNo;
                SupplementDto supDto = _iSupplementQueryService.getSupplement(System.Convert.ToInt32(webContext.AccountNumber), webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm, webContext.SupplementNbr);
                // The effective year and month are filled only when the supplement exists.
                // Otherwise they stay unset when the detail page is built.
                if (supDto != null)
                {
                    mileageVm.MileageEffCCYY = supDto.getSuppEffDate().Year.ToString();
                    mileageVm.MileageEffMonth = supDto.getSuppEffDate().Month.ToString();
                }

                actionResult = MileageDetail(mileageVm);
            }
            return actionResult;
        }
        /// <summary>
        /// Sets each row's VisibilityFlag for error correction or audit, then calls
        /// MakeReadOnlyItems on the row. When neither mode is active, no row is changed.
        /// </summary>
        [NonAction]
        private void SetVisibilityForEODnAUD(List<MileageDataDto> mileageDetails, List<MileageDataDto> mileageDataOriDtos)
        {
            if (IsErrorCorr)
            {
                for (int i = 0; i < mileageDetails.Count; i++)
                {
                    MileageDataDto mileageDataDto = mileageDetails[i];
                    if (mileageDataDto != null)
                    {
                        // In error correction, a row from a different supplement than
                        // OldSupplementNbr becomes READ_ONLY_NA if its type is "N" (compared in
                        // upper case) and READ_ONLY_P otherwise. Rows from the old supplement are
                        // always READ_ONLY_NA. A null row skips the flag but is still passed to
                        // MakeReadOnlyItems.
                        if (mileageDataDto.SuppNbr != webContext.OldSupplementNbr)
                        {
                            if (mileageDataDto.MileageTypeString.ToUpper().Equals("N"))
                            {
                                mileageDataDto.VisibilityFlag = Convert.ToInt32(Constants.JurMileageTypeEnability.READ_ONLY_NA);
                            }
                            else
                            {
                                mileageDataDto.VisibilityFlag = Convert.ToInt32(Constants.JurMileageTypeEnability.READ_ONLY_P);
                            }
                        }
                        else
                        {
                            mileageDataDto.VisibilityFlag = Convert.ToInt32(Constants.JurMileageTypeEnability.READ_ONLY_NA);
                        }
                    }
                    MakeReadOnlyItems(mileageDataDto);
                }
            }
            else if (IsAudit)
            {
                // In audit, a row whose jurisdiction code exactly matches one in
                // mileageDataOriDtos gets READ_ONLY_AUD_P. Despite its name, isOriginalJur stays
                // true only when no match is found, and then the row gets READ_ONLY_AUD_NA.
                bool isOriginalJur = true;

                for (int i = 0; i < mileageDetails.Count; i++)
                {
                    isOriginalJur = true;
                    for (int j = 0; j < mileageDataOriDtos.Count; j++)
                    {
                        if (mileageDataOriDtos[j].JurCode == mileageDetails[i].JurCode)
                        {
                            mileageDetails[i].VisibilityFlag = Convert.ToInt32(Constants.JurMileageTypeEnability.READ_ONLY_AUD_P);
                            isOriginalJur = false;
                            break;
                        }
                    }
                    if (isOriginalJur)
                    {
                        mileageDetails[i].VisibilityFlag = Convert.ToInt32(Constants.JurMileageTypeEnability.READ_ONLY_AUD_NA);
                    }
                    MakeReadOnlyItems(mileageDetails[i]);
                }
            }
        }

    }
}
