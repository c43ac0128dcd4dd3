/*
 * Handles the submit page of the web submission controller: it builds the page model, binds its
 * lists and saves uploaded fleet documents. Submit discards the posted model and rebuilds it
 * through setDefaultPage. setDefaultPage reads the session context and a decrypted marker from the
 * "queryString" parameter, calls bindAllDropDowns (which runs getIsPending and bindDocumentList),
 * and sets disabled and required properties. Submit then hands the result to
 * Vehicle_Upload_Select. Fleet_Upload_Select takes the '#'-separated fleet key that setDefaultPage
 * writes into gridHiddenValues, checks the File4 and File5 uploads, saves them under a folder
 * built from that key, and records one row per saved file before re-rendering the SUBMIT view.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Text.Json;
using System.Dynamic;
using GenServiceLayer.Standard.Service.ICommand;
using GenServiceLayer.Standard.Service.IQuery;
using IRPServiceLayer.Standard.Enterprise.Service.ICommand;
using IRPServiceLayer.Standard.Enterprise.Service.IQuery;
using IRPServiceLayer.Standard.Service.ICommand;
using IRPServiceLayer.Standard.Service.IQuery;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Http.Extensions;
using Utility.Core.Extensions;
using Utility.Core.Interface;
using Utility.Core.Models;
using Utility.Core.Models.WebProcessing;
using Utility.Core.Util;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Resources;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Vo.Enterprise;

namespace IRPMvc.Core.Controllers
{
    public partial class WebSubmitController : BaseController
    {
        /// <summary>
        /// This method uploads the fleet documents to the web upload folder and records them.
        /// </summary>
        /// <param name="mdlSubmit"></param>
        /// <returns></returns>
        [NonAction]
        private ActionResult Fleet_Upload_Select(SubmitVM mdlSubmit)
        {
            // Only a valid model is processed. An invalid one goes straight back to the SUBMIT
            // view, keeping its model-state errors.
            if (ModelState.IsValid)
            {
                // The session context supplies the office, user and workstation ids that are
                // stamped on each recorded document row.
                SessionContext context = webContext.ToSessionContext();
                var appErrors = new AppErrors();

                //GET THE DATA FROM DB TO DISPLAY 

                bindAllDropDowns(mdlSubmit);

                mdlSubmit.isdisplayVehicleDocPanel = true;
                mdlSubmit.isdisplayFleetDocPanel = true;

                bindDocumentList(mdlSubmit);
                // Hides the OfficeLoc field on this postback. setDefaultPage sets the same key to
                // true on a fresh page.
                mdlSubmit.VisiblePropDictionary[CelticGenericHtmlHelper.cIdForController(_SubmitVMHelper, m => m.OfficeLoc).ToString()] = false;
                Submit_ViewList(mdlSubmit);


                // These values stay zero when no grid argument is posted, which gives a folder key
                // of "0-0-0-0-0".
                var aAccountNbr = 0;
                short aFLNbr = 0;
                short aFlExpCcyy = 0;
                short aFlExpMm = 0;
                short aSupNbr = 0;

                // Expects account#fleet#expiry year#expiry month#supplement, the order
                // setDefaultPage uses for gridHiddenValues. Only parts 0 to 4 are read, so a
                // trailing supplement type is ignored. Example: "1234#5#2024#6#1" gives account
                // 1234, fleet 5, year 2024, month 6 and supplement 1.
                if (mdlSubmit.grid_argument != null)
                {
                    String sel_args = mdlSubmit.grid_argument;
                    if (sel_args.Split('#').Count() != 0)
                    {
                        aAccountNbr = StringUtil.ConvertToInt(sel_args.Split('#')[0]);
                        aFLNbr = StringUtil.ConvertToShort(sel_args.Split('#')[1]);
                        aFlExpCcyy = StringUtil.ConvertToShort(sel_args.Split('#')[2]);
                        aFlExpMm = StringUtil.ConvertToShort(sel_args.Split('#')[3]);
                        aSupNbr = StringUtil.ConvertToShort(sel_args.Split('#')[4]);
                        mdlSubmit.AccountNo = aAccountNbr;
                        mdlSubmit.FleetNbr = aFLNbr.ToString();
                        mdlSubmit.FltExpYear = aFlExpCcyy;
                        mdlSubmit.FltExpMm = aFlExpMm.ToString();
                        mdlSubmit.SupplementNo = aSupNbr;
                    }
                }

                // Two spellings of the same key are built: the dash form names the folder and the
                // underscore form names the file. With the example above they are
                // "1234-5-2024-6-1" and "1234_5_2024_6_1".
                var aIRPIDs = aAccountNbr + "-" + aFLNbr + "-" + aFlExpCcyy + "-" + aFlExpMm + "-" + aSupNbr;
                var aIRPIds = aAccountNbr + "_" + aFLNbr + "_" + aFlExpCcyy + "_" + aFlExpMm + "_" + aSupNbr;
                var sDocType = string.Empty;
                var mcsIrWebProcessDocDtos = new List<McsIrWebProcessDocDto>();
                // This first pass only validates. Nothing is written to disk until the error check
                // after the loop finds no errors.
                if (Request.Form.Files.Count > 0)
                {
                    // Counts File4 and File5 inputs that carry content. Other inputs are still
                    // checked for name length, extension and size, but they don't count toward
                    // this total.
                    var intFileWithSize = 0;
                    for (int i = 0; i < Request.Form.Files.Count; i++)
                    {
                        // The alias is only used in the long-name message. It stays empty for
                        // inputs other than File4 and File5.
                        var upFileAlias = "";
                        if (Request.Form.Files[i].Name.Contains("File4"))
                        {
                            if (Request.Form.Files[i].Length > 0) intFileWithSize++;
                            upFileAlias = AppResources.lblproofofIns;
                        }
                        else if (Request.Form.Files[i].Name.Contains("File5"))
                        {
                            if (Request.Form.Files[i].Length > 0) intFileWithSize++;
                            upFileAlias = AppResources.lblPowerofAttoney;
                        }
                    

                        // A file name longer than 100 characters, without its directory part, adds
                        // an error.
                        if (Path.GetFileName(Request.Form.Files[i].FileName).Length >100)
                        {
                            appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.GEN1417, new []{upFileAlias}));
                        }
                        if (StringUtil.isNotBlank(Request.Form.Files[i].FileName))
                        {
                            // The extension is upper-cased and compared with the allowed
                            // credential suffixes. A name with no extension matches none of them
                            // and is rejected.
                            if (!StringUtil.equalsIgnoreCaseOr(Path.GetExtension(Request.Form.Files[i].FileName).ToUpper(), CredentialFileSuffix.JPG.ToUpper(), CredentialFileSuffix.PDF.ToUpper(), CredentialFileSuffix.JPEG.ToUpper(), CredentialFileSuffix.GIF.ToUpper(), CredentialFileSuffix.BMP.ToUpper(), CredentialFileSuffix.PNG.ToUpper()))
                            {
                                appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPWEBP32)); 
                            }

                            // The size limit is configured in megabytes and converted to bytes
                            // before it is compared with the upload length.
                            if (Request.Form.Files[i].Length > Constants.AppUtil.convertMegabytetoBytes(Constants.UtilSettings.MaxDocumentFileSizeUploadLimit))
                            {
                                appErrors.addAppError(string.Format(Constants.UtilSettings.ErrorMessages(ErrorMessages.GEN1285), (Constants.UtilSettings.MaxDocumentFileSizeUploadLimit)));
                            }
                        }
                    }
                    // When any file part is posted, at least one non-empty File4 or File5 is
                    // required. A request with no file parts skips this check and the save step,
                    // and just re-renders the page.
                    if (intFileWithSize == 0)
                    {
                        appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPWEBP33));
                    }
                }

                // The second pass runs only when the first pass recorded no errors, so either all
                // valid files are saved or none are.
                if (Constants.AppUtil.extractErrors(appErrors) == null)
                {
                    if (Request.Form.Files.Count > 0)
                    {
                        for (int i = 0; i < Request.Form.Files.Count; i++)
                        {
                            // Empty file inputs are skipped here even though they passed
                            // validation.
                            if (Request.Form.Files[i].Length > 0)
                            {
                                if (Request.Form.Files[i].Name.Contains("File4"))
                                {
                                    // Each saved document adds a non-error entry naming it. These
                                    // entries are later shown through setModelErrors alongside any
                                    // errors.
                                    sDocType = "SGN";
                                    appErrors.addAppError(new AppError(string.Format(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPWEBP34), AppResources.lblproofofIns), false));
                                }
                                else if (Request.Form.Files[i].Name.Contains("File5"))
                                {
                                    appErrors.addAppError(new AppError(string.Empty, false));
                                    sDocType = "POA";
                                    appErrors.addAppError(new AppError(string.Format(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPWEBP34), AppResources.lblPowerofAttoney), false));
                                }
                                else continue;

                                // The folder is the upload root, then the dash key, then the
                                // document type. For example, root + "1234-5-2024-6-1\SGN". It is
                                // created on first use.
                                string folderName = ReportFolderPath.IRP.WebUserDocumentUploadPath + aIRPIDs + "\\" + sDocType;
                                
                                if (!Directory.Exists(folderName)) Directory.CreateDirectory(folderName);
                                
                                var ext = Path.GetExtension(Request.Form.Files[i].FileName);
                                // A given key and document type always produce the same name, for
                                // example "1234_5_2024_6_1_SGN.pdf". A re-upload with the same
                                // extension therefore deletes and replaces the earlier file.
                                var fileName = aIRPIds + "_" + sDocType + ext;

                                var path = folderName + "\\" + fileName;

                                if (System.IO.File.Exists(path)) System.IO.File.Delete(path);

                                // A row is queued only after the file is saved, so the recorded
                                // Path points at the file just written.
                                Request.Form.Files[i].SaveAs(path);

                                McsIrWebProcessDocDto mcsIrWebProcessDocDto = new McsIrWebProcessDocDto();

                                mcsIrWebProcessDocDto.AccountNbr = aAccountNbr;
                                mcsIrWebProcessDocDto.FlNbr = aFLNbr;
                                mcsIrWebProcessDocDto.FlExpCcyy = aFlExpCcyy;
                                mcsIrWebProcessDocDto.FlExpMm = aFlExpMm;
                                mcsIrWebProcessDocDto.SupNbr = aSupNbr;
                                mcsIrWebProcessDocDto.FileName = fileName;
                                mcsIrWebProcessDocDto.Path = path;
                                // Fleet documents are recorded with an empty VinId and the
                                // document type chosen above.
                                mcsIrWebProcessDocDto.VinId = string.Empty;
                                mcsIrWebProcessDocDto.DocType = sDocType;
                                mcsIrWebProcessDocDto.OfficeId = context.OfficeId;
                                mcsIrWebProcessDocDto.LastUpdTs = DateTime.Now;
                                mcsIrWebProcessDocDto.CreateUserid = context.UserId;
                                mcsIrWebProcessDocDto.CreateTs = DateTime.Now;
                                mcsIrWebProcessDocDto.LastUpdUserid = context.UserId;
                                mcsIrWebProcessDocDto.WorkstationId = context.WorkstationId;
                                
                                mcsIrWebProcessDocDtos.Add(mcsIrWebProcessDocDto);
                            }
                        }
                    }
                }

                //Saving the details in the database
                if (mcsIrWebProcessDocDtos.Count > 0)
                {
                    // All queued rows are inserted in one call after every file is saved. The list
                    // is only filled when validation passed.
                    _iMcsIrWebProcessDocCommandService.insertMcsIrWebProcessDocDtos(mcsIrWebProcessDocDtos);
                }

                // Both errors and the upload messages are copied into ModelState so the view can
                // display them.
                if (Constants.AppUtil.extractMessages(appErrors) != null || Constants.AppUtil.extractErrors(appErrors) != null)
                {
                    _CoreUtil.setModelErrors(appErrors, ModelState);
                }
                // The same SUBMIT view is returned whether or not the upload succeeded. The model
                // keeps the key parsed from the grid argument.
                return View(ControllerConstants.DisplayPage.SUBMIT.ToString(),mdlSubmit);

            }
            else
              return View(ControllerConstants.DisplayPage.SUBMIT.ToString(), mdlSubmit);
        }


        /// <summary>
        /// Discards the posted model and rebuilds it with setDefaultPage. For user type "I", it
        /// passes an empty list to setDisableProp and adds the IRPWEBP60 message. Rendering is left
        /// to Vehicle_Upload_Select with the ViewListClicked flag.
        /// </summary>
        [NonAction]
        public ActionResult Submit(SubmitVM mdlSubmit, Boolean ViewListClicked = false)
        {
            var aT = new List<string>();
            ActionResult aResult = null;
            AppErrors appErrors = new AppErrors();

            mdlSubmit = setDefaultPage();
            SessionContext context = webContext.ToSessionContext();
            if (StringUtil.equalsIgnoreCase(context.UserType, "I")) {
                mdlSubmit.setDisableProp(aT);
                appErrors.addAppError(new AppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPWEBP60), false));
                if (Constants.AppUtil.extractMessages(appErrors) != null || Constants.AppUtil.extractErrors(appErrors) != null)
                {
                    _CoreUtil.setModelErrors(appErrors, ModelState);
                }
            }
            aResult = Vehicle_Upload_Select(mdlSubmit, ViewListClicked);
            
            return aResult; 
        } 

        /// <summary>
        /// 
        /// Builds the default model of the submit page. 
        /// 
        /// </summary>
        /// <returns></returns>
        private SubmitVM setDefaultPage()
        {
            // Starts from a new SubmitVM, so the only inputs are the session context, the query
            // string and the services queried below.
            var appErrors = new AppErrors();
            var mdlSubmit = new SubmitVM();
            var context = webContext.ToSessionContext();


            List<string> fields = new List<string>();
            // Clearing ModelState stops previously posted values from overriding the values this
            // method puts on the model when the view renders.
            ModelState.Clear();
            var sDataValue = string.Empty;
             
            // The encrypted "queryString" value is kept in FromPending and decrypted into
            // sDataValue. That marker selects the branches at 267 and 315.
            if (!StringUtil.isEmptyTrim(Constants.AppUtil.getQueryStringValue("queryString"))) {
                mdlSubmit.FromPending = Constants.AppUtil.getQueryStringValue("queryString"); 
                sDataValue =_serviceUtil.getCelticDecrypted( Constants.AppUtil.getQueryStringValue("queryString"));
            } else if(!StringUtil.isEmptyTrim(mdlSubmit.FromPending)) {
                sDataValue =_serviceUtil.getCelticDecrypted(mdlSubmit.FromPending);
            }
            // These six fields are marked required at the end through setRequiredProps.
            fields.Add(nameof(SubmitVM.AccountNo));
            fields.Add(nameof(SubmitVM.FleetNbr));
            fields.Add(nameof(SubmitVM.FltExpYear));
            fields.Add(nameof(SubmitVM.SupplementNo));
            fields.Add(nameof(SubmitVM.FltExpMm));
            fields.Add(nameof(SubmitVM.OfficeLoc));

            // LegalName comes from the business client of the session account. entContact also
            // gates the internal-user lookup further down.
            var entContact = _iEntCustomerQueryService.getEntClientDtoByCan(context.AccountNumber);
            if (entContact != null) mdlSubmit.LegalName = entContact.bussClient.BussName;
            // Messages queued on the session are moved into this request and then cleared from the
            // session, so they are shown once.
            if (Constants.AppUtil.extractMessages(context.AppErrors) != null)
            {
                appErrors.addAppErrors(context.AppErrors);
                context.AppErrors.clear();
            }

            // OfficeLoc is visible by default. Fleet_Upload_Select hides it after an upload.
            mdlSubmit.VisiblePropDictionary[CelticGenericHtmlHelper.cIdForController(_SubmitVMHelper, m => m.OfficeLoc).ToString()] = true;
            bindAllDropDowns(mdlSubmit);
            List<string> props = new List<string>();
            McsIrWebProcessDto iRPFleetBuilder = null;

            // The "fromPending" marker, matched case-insensitively here, reads the Ext fleet
            // number and expiry year from the session. Otherwise the plain fleet fields are used.
            // The record supplies SupTypeInd for gridHiddenValues.
            if (StringUtil.equalsIgnoreCase(sDataValue, "fromPending")) {
                iRPFleetBuilder = _iMcsIrWebProcessingQueryService.getMcsIrWebProcessDto(context.AccountNumber, context.ExtFleetExpCcYy,context.ExtFleetNumber, context.SupplementNbr," ");
            } else{
                iRPFleetBuilder = _iMcsIrWebProcessingQueryService.getMcsIrWebProcessDto(context.AccountNumber, context.FleetExpCcYy,context.FleetNumber, context.SupplementNbr," ");
            }
            
            // In the PENDING function the fleet key fields are added to the disabled list and
            // comments are loaded into the model.
            if (context.IrpFunction.Equals("PENDING"))
            {
                props.Add(nameof(SubmitVM.AccountNo));
                props.Add(nameof(SubmitVM.FleetNbr));
                props.Add(nameof(SubmitVM.FltExpYear));
                props.Add(nameof(SubmitVM.FltExpMm));
                props.Add(nameof(SubmitVM.SupplementNo));

                setCommentsinModel(mdlSubmit);
            }

            // A service-provider role takes OfficeLoc from its session fleet and locks it along
            // with Status, but only when the fleet record is found.
            if (StringUtil.equalsIgnoreCaseOr(context.Role, Rooll.SRVC_PRVDR))
            {
                var objFleetDto = _iFleetQueryService.getFleet(Convert.ToInt32(context.getAccountNumber()), context.ExtFleetNumber, context.ExtFleetExpCcYy, context.ExtFleetExpMm);
                if (objFleetDto != null)
                {
                    mdlSubmit.OfficeLoc = objFleetDto.SrvcLocation;
                    props.Add(nameof(SubmitVM.OfficeLoc));
                    props.Add(nameof(SubmitVM.Status));
                }
            }
            else if (StringUtil.equalsIgnoreCaseOr(context.Role, "EXTERNAL")) {
                // For the EXTERNAL role, OfficeLoc comes from the first fleet returned by
                // getFleetWithMaxYear, if there is one.
                List<FleetDto> fleets = _iFleetQueryService.getFleetWithMaxYear(Convert.ToInt32(context.getAccountNumber()));
                if (fleets.Count > 0)
                {
                    mdlSubmit.OfficeLoc = fleets[0].SrvcLocation;
                    props.Add(nameof(SubmitVM.OfficeLoc));
                    props.Add(nameof(SubmitVM.Status));
                }
            }

            // OfficeLocList is always disabled. The props list keeps growing, and later calls pass
            // the whole list to setDisableProp again.
            props.Add(nameof(SubmitVM.OfficeLocList));
            mdlSubmit.setDisableProp(props);
                        

            if (Constants.AppUtil.extractMessages(appErrors) != null || Constants.AppUtil.extractString(appErrors) != null)
            {
                _CoreUtil.setModelErrors(appErrors, ModelState);
            }

            mdlSubmit.setRequiredProps(fields);

            // Matched exactly here, unlike at 267. The hidden value keeps the key order that
            // Fleet_Upload_Select parses, with the supplement type as a sixth part, for example
            // "1234#5#2024#06#1#R".
            if (sDataValue == "fromPending")
            {
                Submit_ViewList(mdlSubmit);
                setCommentsinModel(mdlSubmit);
                mdlSubmit.gridHiddenValues = mdlSubmit.AccountNo.ToString() + "#" + mdlSubmit.FleetNbr + "#" + mdlSubmit.FltExpYear.ToString() + "#" + mdlSubmit.FltExpMm + "#" + mdlSubmit.SupplementNo.ToString() +"#"+ iRPFleetBuilder?.SupTypeInd;
            }
            else if (sDataValue == "fromDocUpdate" || StringUtil.equalsIgnoreCaseOr(context.IrpFunction, "FORWARD_TO_IRP_WEB_PROCESSING_FROM_USER_DASHBOARD"))
            {
                mdlSubmit.isDisplayGrid = true;
                mdlSubmit.AccountNo = context.AccountNumber;
                mdlSubmit.FleetNbr = context.FleetNumber.ToString();
                mdlSubmit.FltExpYear = context.FleetExpCcYy;
                mdlSubmit.FltExpMm = context.FleetExpMm.ToString("00");
                mdlSubmit.SupplementNo = context.SupplementNbr;
                setCommentsinModel(mdlSubmit);
                mdlSubmit.gridHiddenValues = mdlSubmit.AccountNo.ToString() + "#" + mdlSubmit.FleetNbr + "#" + mdlSubmit.FltExpYear.ToString() + "#" + mdlSubmit.FltExpMm + "#" + mdlSubmit.SupplementNo.ToString()+"##"+ iRPFleetBuilder?.SupTypeInd;
            }
            // For internal users with a known customer, the first row of the first page of the web
            // processing list fills the status, fleet type, submit date and supplement type.
            if (context.IsInternal)
            {

                if (entContact != null)
                {
                    int iTotalRecords = -1;
                    // The page size comes from the BLOCK_SIZE setting. Page 1 is requested, sorted
                    // by ACCOUNT_NBR with no direction, and the total count is returned through
                    // iTotalRecords.
                    int aiblockRowSize = System.Convert.ToInt32(Constants.UtilSettings.BLOCK_SIZE);
                    SortDirection aDirection = SortDirection.NONE;

                    //GetWebProcessingList

                    var  aTable=  _iMcsIrWebProcessingQueryService.getMcsIrWebProcessDtoList(
                           1, 
                           aiblockRowSize, 
                           "ACCOUNT_NBR", 
                           aDirection,
                           StringUtil.ConvertToInt(mdlSubmit.AccountNo), 
                           StringUtil.ConvertToShort(mdlSubmit.FleetNbr), 
                           StringUtil.ConvertToShort(mdlSubmit.FltExpYear),
                           StringUtil.ConvertToShort(mdlSubmit.FltExpMm), 
                           StringUtil.ConvertToShort(mdlSubmit.SupplementNo), 
                           entContact.bussClient.BussName, 
                           0, 
                           ref iTotalRecords);

                    if (aTable.Tables.Count > 0 && aTable.Tables[0].Rows.Count > 0)
                    {
                    // The two columns are joined with " - ", for example "P - " followed by the
                    // trimmed description.
                    mdlSubmit.SupplementStatus = aTable.Tables[0].Rows[0]["SUP_STAT_IND"].ToString().Trim() + " - " + aTable.Tables[0].Rows[0]["SUP_DESC"].ToString().Trim();
                    mdlSubmit.FleetType = aTable.Tables[0].Rows[0]["FL_CARRIER_TYPE_IND"].ToString().Trim();
                    mdlSubmit.SubmitDate = StringUtil.ConvertToDateTime(aTable.Tables[0].Rows[0]["SUBMITTED_DT"]);
                    mdlSubmit.SupplementType = aTable.Tables[0].Rows[0]["SUP_TYPE_IND"].ToString().Trim();
                    var  sType = aTable.Tables[0].Rows[0]["SUP_STAT_IND"].ToString().Trim();
                    // btnWIP is disabled when the supplement status is P, C or R. Otherwise it is
                    // removed from the disabled list.
                    if (StringUtil.equalsIgnoreCaseOr(sType, "P", "C", "R") )
                    {
                        props.Add(nameof(mdlSubmit.btnWIP));
                        mdlSubmit.setDisableProp(props);
                    }
                    else
                    {
                        props.Remove(nameof(mdlSubmit.btnWIP));
                        mdlSubmit.setDisableProp(props);
                    }
                    }
                }
            }

            mdlSubmit.IsForAllDocument = true; 
            mdlSubmit.IsForAllDocument = true;
            // Document checks run only when an account number is set. Documents of type PBQUE,
            // LAUTH and BSREG are left out.
            if (mdlSubmit.AccountNo.HasValue)
            {
                int accountNbr = (int)mdlSubmit.AccountNo;
                short flNbr = StringUtil.ConvertToShort(mdlSubmit.FleetNbr);
                short flExpCcyy = StringUtil.ConvertToShort(mdlSubmit.FltExpYear);
                short sFlExpMm = StringUtil.ConvertToShort(mdlSubmit.FltExpMm);
                short supplmentNo = StringUtil.ConvertToShort(mdlSubmit.SupplementNo);
                var mcsIrWebProcessDocDtos = _iMcsIrWebProcessDocQueryService.getMcsIrWebProcessDocDtos(accountNbr: accountNbr, flExpCcyy: flExpCcyy, flNbr: flNbr, supNbr: supplmentNo, uid1: -1, docType: string.Empty, flExpMm: sFlExpMm, vin: string.Empty).Where(a => !StringUtil.equalsIgnoreCaseOr(a.DocType, "PBQUE", "LAUTH", "BSREG")).ToList();
                if (mcsIrWebProcessDocDtos.Count > 0)
                {
                    // IsForAllDocument becomes true only if some remaining document has a VinId
                    // equal to lblForAllVehicle. Once any document exists, the field is locked.
                    // With no documents it stays true and editable.
                    mdlSubmit.IsForAllDocument = (mcsIrWebProcessDocDtos.Where(a => a.VinId == AppResources.lblForAllVehicle).Select(a => a.VinId).Distinct().Count()== 0?0:1) == 1;
                    props.Add(nameof(SubmitVM.IsForAllDocument));
                    mdlSubmit.setDisableProp(props);
                }
                else {
                    props.Remove(nameof(mdlSubmit.IsForAllDocument));
                    mdlSubmit.setDisableProp(props);
                }
                         
            }
            return mdlSubmit;
        }

        /// <summary>
        /// 
        /// Binds the drop-down lists and the document list of the submit page. 
        /// 
        /// </summary>
        /// <param name="mdlSubmit"></param>
        private void bindAllDropDowns(SubmitVM mdlSubmit)
        {
            // Fills the office, status and document-status lists and may set the fleet key from
            // the session, so it has to run before anything that reads that key.
            var context = webContext.ToSessionContext();

            Dictionary<string, string> adic = new Dictionary<string, string>();


            // Only "F" locations are loaded. "D" office types are dropped and only LocId "986" is
            // kept. A duplicate LocId would make adic.Add throw.
            var locations = _iCdLocationQueryService.getCdLocationDtoList("F");
            locations.RemoveAll(a => a.OffType.Equals("D"));
            locations = locations.Where(a => a.LocId == "986").ToList();
            foreach (CdLocationDto dto in locations)
            {
                adic.Add(dto.LocId, dto.LocName);
            }

            mdlSubmit.OfficeLocList = Constants.AppUtil.getSelectListItemsWithCode(adic, true).ToSelectListItems();
            var statusDic = _iCodeTableQueryService.getAllCodeTable("QUEUESTAT", webContext.UserLanguagePref);

            // Outside the PENDING function, the status list keeps only the "PEN" entry.
            if (!StringUtil.equalsIgnoreCase(context.IrpFunction, "PENDING"))
            {
                statusDic = statusDic.Where(x => StringUtil.equalsIgnoreCase(x.Key, "PEN")).ToDictionary(x => x.Key, x => x.Value);
            }

            mdlSubmit.statusList = Constants.AppUtil.getSelectListItemsWithCode(statusDic, false).ToSelectListItems();


            // Coming from one of these programs, the fleet key is copied from the session and the
            // grid is shown. FromProgram is then cleared, so this applies to the first load only.
            if (StringUtil.equalsIgnoreCaseOr(context.FromProgram, "VEHICLE",
                "BILLING", "VEHICLE_RENEWAL", "REPLACETAGVEHICLE", "DELETE_VEHICLE",
                "WEIGHT_GROUP_DETAILS", "FLEET"))
            {
                mdlSubmit.AccountNo = context.AccountNumber;
                mdlSubmit.FleetNbr = context.FleetNumber.ToString();
                mdlSubmit.FltExpYear = context.FleetExpCcYy;
                mdlSubmit.FltExpMm = context.FleetExpMm.ToString();
                mdlSubmit.SupplementNo = context.SupplementNbr;
                mdlSubmit.isDisplayGrid = true;
                context.FromProgram = "";
            }
            else
            {
                // Internal users take the Ext fleet values only when they are positive. The fleet
                // number is padded to three digits (7 becomes "007") and the month to two.
                if (context.IsInternal)
                {
                    mdlSubmit.AccountNo = context.AccountNumber;
                    mdlSubmit.FleetNbr = context.ExtFleetNumber > 0 && context.ExtFleetExpCcYy > 0 ? context.ExtFleetNumber.ToString("000") : mdlSubmit.FleetNbr;
                    mdlSubmit.FltExpYear = context.ExtFleetExpCcYy > 0 ? context.ExtFleetExpCcYy : mdlSubmit.FltExpYear;
                    mdlSubmit.SupplementNo = context.ExtFleetExpCcYy > 0 ? context.SupplementNbr : mdlSubmit.SupplementNo;
                    mdlSubmit.FltExpMm = context.ExtFleetExpMm > 0 ? context.ExtFleetExpMm.ToString("00") : mdlSubmit.FltExpMm;
                }
            }

            // Runs after the fleet key fields are set, because getIsPending builds its lookup from
            // them.
            getIsPending(mdlSubmit, context);

            var wDStatusDic = _iCodeTableQueryService.getAllCodeTable("WPDOCS", webContext.UserLanguagePref);
            // The document-status list is built from the "WPDOCS" code table in the user's
            // language.
            mdlSubmit.DocStatusList = Constants.AppUtil.getSelectListItemsWithCode(wDStatusDic, false, "P").ToSelectListItems();

            // The document list is bound last, after the fleet key is final. Fleet_Upload_Select
            // binds it again after this call.
            bindDocumentList(mdlSubmit);
        }

        /// <summary>
        /// Missing account, fleet, expiry year and supplement values become -1 before the lookup
        /// for the current user. isPending is true only when the record exists, its StatusInd is
        /// exactly "PEN" and its trimmed PriorityInd is empty. Otherwise it is false.
        /// </summary>
        public void getIsPending(SubmitVM mdlSubmit, SessionContext context)
        {
            int aAccountNbr = StringUtil.ConvertToInt((int?)mdlSubmit.AccountNo.GetValueOrDefault(-1));
            short aFLNbr = StringUtil.ConvertToShort(mdlSubmit.FleetNbr ?? "-1");
            short aFlExpCcyy = StringUtil.ConvertToShort((short?)mdlSubmit.FltExpYear.GetValueOrDefault(-1));
            short aFlExpMm = StringUtil.ConvertToShort(mdlSubmit.FltExpMm);
            short aSupNbr = StringUtil.ConvertToShort((short?)mdlSubmit.SupplementNo.GetValueOrDefault(-1));
            var aIRPFleetBuilder = _iMcsIrWebProcessingQueryService.getMcsIrWebProcessDto(aAccountNbr, aFlExpCcyy, aFLNbr, aSupNbr, webContext.UserId);
            if (aIRPFleetBuilder != null)
            {
                if (aIRPFleetBuilder != null && aIRPFleetBuilder.StatusInd== "PEN" && StringUtil.equalsIgnoreCase(aIRPFleetBuilder.PriorityInd.Trim(), string.Empty))
                    mdlSubmit.isPending = true;
                else
                    mdlSubmit.isPending = false;

            }
            else
            {
                mdlSubmit.isPending = false;
            }

        }


    }
}
