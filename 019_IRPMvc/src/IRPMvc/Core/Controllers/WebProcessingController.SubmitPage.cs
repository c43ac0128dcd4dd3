/*
 * Handles the web-processing submit page: it builds and refreshes the SubmitVM view model, and it
 * checks and stores the proof documents uploaded for a fleet supplement. Submit starts from
 * setDefaultPage, which binds a fresh model from the request. That method uses the decrypted query
 * string and the user's role to decide where the account, fleet, year, month and supplement keys
 * come from, and for internal users it loads the supplement's status and types. bindAllDropDowns
 * fills the selection lists and seeds the keys from the shared webContext, then getIsPending flags
 * a pending queue record. Fleet_Upload_Select parses the keys from a '#'-joined grid argument,
 * saves the File4/File5 uploads to disk and records them in one insert call; messages travel in an
 * AppErrors collection into ModelState.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using Microsoft.AspNetCore.Mvc;
using Utility.Core.Extensions;
using Utility.Core.Models.WebProcessing;
using Utility.Core.Util;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Resources;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;

namespace IRPMvc.Core.Controllers
{
    public partial class WebProcessingController : BaseController
    {
        /// <summary>
        /// Handles a document-upload post for one fleet supplement. It only does work when model
        /// binding produced no errors; both paths render the same submit view with the posted
        /// model. Uploads are checked in full first, and files are written only if that check found
        /// no errors.
        /// </summary>
        [NonAction]
        private ActionResult Fleet_Upload_Select(SubmitVM mdlSubmit)
        {
            if (ModelState.IsValid)
            {
                var appError = new AppError();

                // This runs before grid_argument is parsed below, so getIsPending inside it sees
                // the key fields as they were posted, not the values taken from the grid.
                bindAllDropDowns(mdlSubmit);

                mdlSubmit.isdisplayVehicleDocPanel = true;
                mdlSubmit.isdisplayFleetDocPanel = true;
                bindDocumentList(mdlSubmit);

                // Hides the office-location field on the upload view, where setDefaultPage shows
                // it.
                mdlSubmit.VisiblePropDictionary[CelticGenericHtmlHelper.cIdForController<SubmitVM, string>(_SubmitVMHelper, m => m.OfficeLoc).ToString()] = false;

                Submit_ViewList(mdlSubmit);
                
                int iQAccountNo = 0;
                Int16 iQFleetNbr = 0;
                Int16 iQYear= 0;
                Int16 iQMonth = 0;
                Int16 iQSuplNbr = 0;
                string sSubindtype = string.Empty;

                string lom = string.Empty;
                AppErrors appErrors = new AppErrors();



                // grid_argument holds the keys joined by '#' in the order account, fleet, year,
                // month, supplement. The parsed values overwrite the model's key fields and also
                // name the upload folder and files. Split always returns at least one element, so
                // the count test here passes for any non-null string.
                if (mdlSubmit.grid_argument != null)
                {
                    string[] HiddenValuesArr = mdlSubmit.grid_argument.Split('#');
                    if (HiddenValuesArr.Count() != 0)
                    {
                        iQAccountNo = StringUtil.ConvertToInt(HiddenValuesArr[0]);
                        iQFleetNbr = StringUtil.ConvertToShort(HiddenValuesArr[1]);
                        iQYear = StringUtil.ConvertToShort(HiddenValuesArr[2]);
                        iQMonth = StringUtil.ConvertToShort(HiddenValuesArr[3]);
                        iQSuplNbr = StringUtil.ConvertToShort(HiddenValuesArr[4]);


                        mdlSubmit.AccountNo = iQAccountNo;
                        mdlSubmit.FleetNbr = iQFleetNbr.ToString();
                        mdlSubmit.FltExpYear = iQYear;
                        mdlSubmit.FltExpMm = iQMonth.ToString();
                        mdlSubmit.SupplementNo = iQSuplNbr;

                    }
                }

    

                // For the argument "A#F#Y#M#S" the folder becomes "A-F-Y-M-S" and the base file
                // name becomes "A_F_Y_M_S". The month is not zero-padded, so month 6 gives "6".
                string strFileUploadFolderName = iQAccountNo.ToString() + "-" + iQFleetNbr.ToString() + "-" + iQYear.ToString() + "-" + iQMonth.ToString() + "-" + iQSuplNbr.ToString();
                string strFileUploadFileName = iQAccountNo.ToString() + "_" + iQFleetNbr.ToString() + "_" + iQYear.ToString() + "_" + iQMonth.ToString() + "_" + iQSuplNbr.ToString();
                string strDocType = string.Empty;
                
                var lstIRPWebProcessDoc = new List<McsIrWebProcessDocDto>();

                // Validation pass. Every file is checked and all problems are collected, so the
                // user sees every error at once. Only files whose field name contains File4 (proof
                // of insurance) or File5 (power of attorney) count toward iProofp, and a file
                // counts only if it is non-empty.
                if (Request.Form.Files.Count > 0)
                {
                    int iProofp = 0;
                    for (int i = 0; i < Request.Form.Files.Count; i++)
                    {
                        string sProof = "";
                        if (Request.Form.Files[i].Name.Contains("File4") == true)
                        {
                            if (Request.Form.Files[i].Length > 0)
                            {
                                iProofp = iProofp + 1;
                            }
                            sProof = AppResources.lblproofofIns;
                        }
                        else if (Request.Form.Files[i].Name.Contains("File5") == true)
                        {
                            if (Request.Form.Files[i].Length > 0)
                            {
                                iProofp = iProofp + 1;
                            }
                            sProof =AppResources.lblPowerofAttoney;
                        }
                        // Names over 100 characters are reported with the document label. For a
                        // file field other than File4/File5, sProof stays empty.
                        if (Path.GetFileName(Request.Form.Files[i].FileName).Length > 100)
                        {
                            appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.GEN1417, new string[] { sProof }));
                        }

                        if (StringUtil.isNotBlank(Request.Form.Files[i].FileName))
                        {

                           
                            // The extension is compared in upper case against JPG, PDF, JPEG, GIF,
                            // BMP and PNG, so ".Pdf" passes and ".tif" fails.
                            if (!StringUtil.equalsIgnoreCaseOr((Path.GetExtension(Request.Form.Files[i].FileName).ToUpper()), new String[] { CredentialFileSuffix.JPG.ToUpper(), CredentialFileSuffix.PDF.ToUpper(), CredentialFileSuffix.JPEG.ToUpper(), CredentialFileSuffix.GIF.ToUpper(), CredentialFileSuffix.BMP.ToUpper(), CredentialFileSuffix.PNG.ToUpper() }))
                            {
                                appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPWEBP32));
                            }



                            // 4194304 bytes is 4 × 1024 × 1024. A file of exactly that size
                            // passes, and one byte more fails.
                            if (Request.Form.Files[i].Length > 4194304)
                            {
                                appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.GEN1285));
                            }

                        }


                    }

                    // At least one non-empty proof file is required. This check only runs when the
                    // request carries files at all, so a post without files skips it.
                    if (iProofp == 0)
                    {
                        appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPWEBP33));

                    }
                }




                // Storage pass, taken only when validation added no errors. Each saved document
                // also adds a non-error confirmation message naming the document type, and these
                // messages reach the view later through setModelErrors.
                if (Constants.AppUtil.extractErrors(appErrors) == null) 
                {
                    if (Request.Form.Files.Count > 0)
                    {
                        for (int i = 0; i < Request.Form.Files.Count; i++)
                        {
                            if (Request.Form.Files[i].Length > 0)
                            {

                                // File4 is stored under doc type "SGN" and File5 under "POA". Any
                                // other field is skipped by the continue, so it is neither saved
                                // nor recorded.
                                if (Request.Form.Files[i].Name.Contains("File4") == true)
                                {
                                    strDocType = "SGN";
                                    appErrors.addAppError(new AppError(string.Format(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPWEBP34), new object[] { AppResources.lblproofofIns }), false));
                                }
                                else if (Request.Form.Files[i].Name.Contains("File5") == true)
                                {

                                    // An empty non-error entry is added ahead of the
                                    // power-of-attorney message.
                                    appErrors.addAppError(new AppError("", false));
                                    strDocType = "POA";
                                    appErrors.addAppError(new AppError(string.Format(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPWEBP34), new object[] { AppResources.lblPowerofAttoney }), false));
                                }
                                else
                                {
                                    continue;
                                }


                                // Builds the path as upload root + "A-F-Y-M-S" + "\" + doc type. A
                                // power of attorney for the example above lands at
                                // ...\A-F-Y-M-S\POA\A_F_Y_M_S_POA.pdf, with the original file's
                                // extension kept.
                                string strFullPath = ReportFolderPath.IRP.WebUserDocumentUploadPath + strFileUploadFolderName + "\\" + strDocType;

                                if (!Directory.Exists(strFullPath))


                                    Directory.CreateDirectory(strFullPath);

                                string extension = Path.GetExtension(Request.Form.Files[i].FileName);
                                string strFileUploadFileName1 = strFileUploadFileName + "_" + strDocType + extension;
                                string path1 = strFullPath + "\\" + strFileUploadFileName1;
                                // The target name depends only on the keys and the doc type. A
                                // second upload of the same type therefore replaces the earlier
                                // file, whatever its original name was.
                                if (System.IO.File.Exists(path1))
                                    System.IO.File.Delete(path1);




                                Request.Form.Files[i].SaveAs(path1);


                                // Each saved file gets one record. VinId is empty, which ties the
                                // record to the fleet supplement rather than to a vehicle, and the
                                // audit fields come from the current webContext user, office and
                                // workstation.
                                var objMcsIrWebProcessDocDto = new McsIrWebProcessDocDto();
                                objMcsIrWebProcessDocDto.AccountNbr = iQAccountNo;
                                objMcsIrWebProcessDocDto.FlNbr = iQFleetNbr;
                                objMcsIrWebProcessDocDto.FlExpCcyy = iQYear;
                                objMcsIrWebProcessDocDto.FlExpMm = iQMonth;
                                objMcsIrWebProcessDocDto.SupNbr = iQSuplNbr;
                                objMcsIrWebProcessDocDto.FileName = strFileUploadFileName1;
                                objMcsIrWebProcessDocDto.Path = path1;
                                objMcsIrWebProcessDocDto.VinId = string.Empty;
                                objMcsIrWebProcessDocDto.DocType = strDocType;
                                objMcsIrWebProcessDocDto.OfficeId = webContext.OfficeId;
                                objMcsIrWebProcessDocDto.LastUpdTs = DateTime.Now;
                                objMcsIrWebProcessDocDto.CreateUserid = webContext.UserId;
                                objMcsIrWebProcessDocDto.CreateTs = DateTime.Now;
                                objMcsIrWebProcessDocDto.LastUpdUserid = webContext.UserId;
                                objMcsIrWebProcessDocDto.WorkstationId = webContext.WorkstationId;
                                lstIRPWebProcessDoc.Add(objMcsIrWebProcessDocDto);
                            }
                        }
                    }
                }

            

                // All records from this post go to the service in a single call, and only if at
                // least one file was saved.
                if (lstIRPWebProcessDoc.Count > 0)
                {
                    _iMcsIrWebProcessDocCommandService.insertMcsIrWebProcessDocDtos(lstIRPWebProcessDoc);
                }


                if (Constants.AppUtil.extractMessages(appErrors) != null || Constants.AppUtil.extractErrors(appErrors) != null)
                {
                        _CoreUtil.setModelErrors(appErrors, ModelState);

                }

                return View(ControllerConstants.DisplayPage.WPROCESSINGSUBMIT.ToString(), mdlSubmit);
            }
            return View(ControllerConstants.DisplayPage.WPROCESSINGSUBMIT.ToString(), mdlSubmit);
        }

        /// <summary>
        /// Builds the default submit page and then hands it to Vehicle_Upload_Select. The incoming
        /// model is replaced by the one setDefaultPage binds from the request. A session UserType
        /// of "I" adds the IRPWEBP60 message to ModelState before the hand-off.
        /// </summary>
        [NonAction]
        public ActionResult Submit(SubmitVM mdlSubmit)
        {
            ActionResult rtform = null;
            AppErrors appErrors = new AppErrors();
            mdlSubmit = setDefaultPage();

            var sessionContext = webContext.ToSessionContext();
            if (StringUtil.equalsIgnoreCase(sessionContext.UserType, "I"))
            {
                appErrors.addAppError(new AppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPWEBP60), false));

                if (Constants.AppUtil.extractMessages(appErrors) != null || Constants.AppUtil.extractErrors(appErrors) != null)
                    {
                        _CoreUtil.setModelErrors(appErrors, ModelState);
                }
            }
            rtform = Vehicle_Upload_Select(mdlSubmit);
            return rtform;
        }

       
        /// <summary>
        /// Creates the submit model from the current request and context; the order of steps
        /// matters. Binding happens first, and its ModelState entries are cleared. Then come the
        /// lists and the role-based disabling, then the query-string branches that overwrite the
        /// key fields. The supplement details for internal users are loaded last. When no
        /// web-process rows match, it returns early, before the btnWIP handling.
        /// </summary>
        private SubmitVM setDefaultPage()
        {
            AppErrors appErrors = new AppErrors();
            var mdlSubmit = new SubmitVM();

            List<string> lstReqProperties = new List<string>();

            // Binding blocks on the async call. ModelState is cleared right after, so validation
            // errors from this binding never reach the view; only the messages added later do.
            TryUpdateModelAsync(mdlSubmit).Wait();
            ModelState.Clear();
            string queryString = string.Empty;
            // The encrypted "QueryString" value is kept in FromPending, so later posts without the
            // query string can still decrypt the same marker from the posted field.
            if (!StringUtil.isEmptyTrim(Constants.AppUtil.getQueryStringValue("QueryString")))
            {
                mdlSubmit.FromPending = Constants.AppUtil.getQueryStringValue("QueryString");
                queryString = _serviceUtil.getCelticDecrypted(Constants.AppUtil.getQueryStringValue("QueryString"));
            }
            else if (!StringUtil.isEmptyTrim(mdlSubmit.FromPending))
            {
                queryString = _serviceUtil.getCelticDecrypted(mdlSubmit.FromPending);
            }

            lstReqProperties.Add("AccountNo");
            lstReqProperties.Add("FleetNbr");
            lstReqProperties.Add("FltExpYear");
            lstReqProperties.Add("SupplementNo");
            lstReqProperties.Add("FltExpMm");
            var can = _iAccountQueryService.getCan(webContext.AccountNumber);
            var objEntClientDto = _iCustomerQueryService.getEntClientDtoByCan(can);
            if (objEntClientDto != null)
                mdlSubmit.LegalName = objEntClientDto.bussClient.BussName;

            // Messages left in the shared context by an earlier request are moved into this page's
            // errors. The context copy is then cleared, so each message is shown once.
            if (Constants.AppUtil.extractMessages(webContext.AppErrors.Get()) != null)
            {
                appErrors.addAppErrors(webContext.AppErrors.Get());
                webContext.AppErrors.Clear();
            }

            var lstReadOnly = new List<string>();

            mdlSubmit.VisiblePropDictionary[CelticGenericHtmlHelper.cIdForController<SubmitVM, string>(_SubmitVMHelper, m => m.OfficeLoc).ToString()] = true;
            
            bindAllDropDowns(mdlSubmit);

            List<String> lstDisableProperties = new List<string>();
            // Looks up the web-process record for the context keys with a single-space user id.
            // Its office, status and assigned user are used when it exists.
            var entwIrWebProcessDto = _iMcsIrWebProcessingQueryService.getMcsIrWebProcessDto(webContext.AccountNumber, webContext.ExtFleetExpCcYy,
                                                        webContext.ExtFleetNumber, webContext.SupplementNbr, " ");
            
            if (entwIrWebProcessDto != null)
            {
                mdlSubmit.OfficeLoc = entwIrWebProcessDto.SrvcLocation;
                mdlSubmit.Status = entwIrWebProcessDto.getStatus();
                mdlSubmit.AssignUserId = entwIrWebProcessDto.AssignUserId;
            }
            // When the user arrives from the pending queue, the five key fields are locked.
            if (webContext.IrpFunction.Equals("PENDING"))
            {
                lstDisableProperties.Add("AccountNo");
                lstDisableProperties.Add("FleetNbr");
                lstDisableProperties.Add("FltExpYear");
                lstDisableProperties.Add("FltExpMm");
                lstDisableProperties.Add("SupplementNo");
                setCommentsinModel(mdlSubmit);

            }
            // Service providers get the office of their own fleet, and both office and status are
            // locked. Internet users get the office of the first fleet returned for the account's
            // latest year, and only status is locked.
            if (StringUtil.equalsIgnoreCaseOr(webContext.Role, new string[] { Rooll.SRVC_PRVDR }))
            {
                var srvcFleetDto = _iFleetQueryService.getFleet(Convert.ToInt32(webContext.AccountNumber), webContext.ExtFleetNumber, webContext.ExtFleetExpCcYy, webContext.ExtFleetExpMm);
                if (srvcFleetDto != null)
                {
                    mdlSubmit.OfficeLoc = srvcFleetDto.SrvcLocation;
                    lstDisableProperties.Add("OfficeLoc");
                    lstDisableProperties.Add("Status");

                }
            }
            else if (StringUtil.equalsIgnoreCaseOr(webContext.Role, new string[] { "INTERNETUSER" }))
            {
                List<Utility.Standard.Dto.IRP.FleetDto> lstFleet = _iFleetQueryService.getFleetWithMaxYear(Convert.ToInt32(webContext.AccountNumber));
                if (lstFleet.Count > 0)
                {
                    mdlSubmit.OfficeLoc = lstFleet[0].SrvcLocation;
                    lstDisableProperties.Add("Status");
                }
            }
            if (!webContext.IsInternal)
            {
                appErrors.addAppError(new AppError(string.Format(Constants.UtilSettings.ErrorMessages(ErrorMessages.ADMREP14), new string[] {}), false));
            }
            // The disabled list is applied here and applied again further down with btnWIP added
            // or removed. The later call replaces this one for internal users who have matching
            // rows.
            mdlSubmit.setDisableProp(lstDisableProperties);
            if (Constants.AppUtil.extractMessages(appErrors) != null || Constants.AppUtil.extractString(appErrors) != null)
            {
                _CoreUtil.setModelErrors(appErrors, ModelState);
            }


            mdlSubmit.setRequiredProps(lstReqProperties);
            // The two markers fill the keys from different context fields. "fromPending" uses the
            // Ext* fleet values and refreshes the view list. "fromDocUpdate" uses the plain fleet
            // values and shows the grid. Both pad the month to two digits.
            if (queryString =="fromPending") {
                // The submission the queue's pick (GridSelect) put in the context.
                mdlSubmit.AccountNo = webContext.AccountNumber;
                mdlSubmit.FleetNbr = webContext.ExtFleetNumber.ToString();
                mdlSubmit.FltExpYear = webContext.ExtFleetExpCcYy;
                mdlSubmit.FltExpMm = webContext.ExtFleetExpMm.ToString("00");
                mdlSubmit.SupplementNo = webContext.SupplementNbr;
                Submit_ViewList(mdlSubmit);
                setCommentsinModel(mdlSubmit);
                // Produces six '#'-separated fields, with the supplement type indicator last; it
                // is empty when no web-process record was found.
                mdlSubmit.gridHiddenValues = mdlSubmit.AccountNo + "#" + mdlSubmit.FleetNbr + "#" + mdlSubmit.FltExpYear + "#" + mdlSubmit.FltExpMm + "#" + mdlSubmit.SupplementNo + "#" + entwIrWebProcessDto?.SupTypeInd;
            }else if(queryString =="fromDocUpdate"){
                mdlSubmit.isDisplayGrid = true;
                mdlSubmit.AccountNo = webContext.AccountNumber;
                mdlSubmit.FleetNbr = webContext.FleetNumber.ToString();
                mdlSubmit.FltExpYear = webContext.FleetExpCcYy;
                mdlSubmit.FltExpMm = webContext.FleetExpMm.ToString("00");
                mdlSubmit.SupplementNo =webContext.SupplementNbr;
                setCommentsinModel(mdlSubmit);
                // The "##" inserts an empty sixth field, so this form has seven fields and the
                // supplement type is the seventh, unlike the six-field form above.
                mdlSubmit.gridHiddenValues = mdlSubmit.AccountNo + "#" + mdlSubmit.FleetNbr + "#" + mdlSubmit.FltExpYear + "#" + mdlSubmit.FltExpMm + "#" + mdlSubmit.SupplementNo + "##" + entwIrWebProcessDto?.SupTypeInd;


            }

            // Internal users with a known client get the supplement summary. It comes from the
            // first row of page 1 (block size from settings, sorted by ACCOUNT_NBR ascending),
            // filtered by the model's keys and the client's business name.
            if (webContext.IsInternal&& objEntClientDto!=null) {

                int TempRowCountOut = -1;
                int blockSize = Convert.ToInt32(Constants.UtilSettings.BLOCK_SIZE);


                Utility.Standard.Vo.Enterprise.SortDirection sortDirection = Utility.Standard.Vo.Enterprise.SortDirection.Ascending;

                Int16 fleetExpMonth = StringUtil.ConvertToShort(webContext.FleetExpMm.ToString("00"));


                DataSet dsWebProcess = _iMcsIrWebProcessingQueryService.getMcsIrWebProcessDtoList(1, blockSize, "ACCOUNT_NBR", sortDirection, StringUtil.ConvertToInt(mdlSubmit.AccountNo), StringUtil.ConvertToShort(mdlSubmit.FleetNbr), StringUtil.ConvertToShort(mdlSubmit.FltExpYear), StringUtil.ConvertToShort(mdlSubmit.FltExpMm), StringUtil.ConvertToShort(mdlSubmit.SupplementNo), objEntClientDto.bussClient.BussName, 0, ref TempRowCountOut);
                if (dsWebProcess.Tables[0].Rows.Count == 0)
                    return mdlSubmit;
                // Combines indicator and description as "IND - DESC", for example "P - " followed
                // by the trimmed SUP_DESC.
                mdlSubmit.SupplementStatus = dsWebProcess.Tables[0].Rows[0]["SUP_STAT_IND"].ToString().Trim() + " - " + dsWebProcess.Tables[0].Rows[0]["SUP_DESC"].ToString().Trim();
                Utility.Standard.Dto.IRP.FleetDto fleetDto = _iFleetQueryService.getFleet(Convert.ToInt32(webContext.AccountNumber), webContext.ExtFleetNumber, webContext.ExtFleetExpCcYy, webContext.ExtFleetExpMm);
                if(fleetDto != null){
                    // CMV fleets take their carrier-type description from the FLTTYPEI code table
                    // and all others from FLTTYPE. In both cases the description is upper-cased.
                    if (StringUtil.equalsIgnoreCase(fleetDto.CMVFleetType, CMV_FLEET_TYPES.CMV))
                    {
                        mdlSubmit.FleetType = _iCodeTableQueryService.getCodeTableDescWithHyphen("FLTTYPEI",dsWebProcess.Tables[0].Rows[0]["FL_CARRIER_TYPE_IND"].ToString().Trim(),webContext.UserLanguagePref).ToUpper();


                    }else{
                        mdlSubmit.FleetType = _iCodeTableQueryService.getCodeTableDescWithHyphen("FLTTYPE",dsWebProcess.Tables[0].Rows[0]["FL_CARRIER_TYPE_IND"].ToString().Trim(),webContext.UserLanguagePref).ToUpper();
                    }
                }
                mdlSubmit.SubmitDate = StringUtil.ConvertToDateTime((dsWebProcess.Tables[0]).Rows[0]["SUBMITTED_DT"]);
                mdlSubmit.SupplementType = _iCodeTableQueryService.getCodeTableDesc("SUPPTYPE",dsWebProcess.Tables[0].Rows[0]["SUP_TYPE_IND"].ToString().Trim(),webContext.UserLanguagePref).ToUpper();


                string supStatInd= dsWebProcess.Tables[0].Rows[0]["SUP_STAT_IND"].ToString().Trim();
                // A status of P, C or R disables the btnWIP button. For any other status btnWIP is
                // removed from the list before it is applied again; nothing earlier in this method
                // adds it.
                if (StringUtil.equalsIgnoreCaseOr(supStatInd,new String[] {"P","C","R"})){
                    lstDisableProperties.Add("btnWIP");
                    mdlSubmit.setDisableProp(lstDisableProperties);
                }else{
                    lstDisableProperties.Remove("btnWIP");
                    mdlSubmit.setDisableProp(lstDisableProperties);

                }

            }
            return mdlSubmit;

        }        
            

         
        /// <summary>
        /// Fills the office, queue-status and document-status lists. It also seeds the key fields
        /// from webContext and sets isPending, so callers that change the keys afterwards leave
        /// isPending based on the earlier values.
        /// </summary>
        private void bindAllDropDowns(SubmitVM mdlSubmit)
        {

            var locationDict = new Dictionary<string, string>();
            var objLocList = _iCdLocationQueryService.getCdLocationDtoList("F");
            locationDict.Add("ALL", "ALL");
            objLocList.RemoveAll(a => a.OffType.Equals("D"));
            objLocList = objLocList.Where(a => a.OffType == "I" || a.OffType == "B").ToList();

            foreach (CdLocationDto obj in objLocList)
            {

                
                    locationDict.Add(obj.LocId, obj.LocName);
                

            }
            mdlSubmit.OfficeLocList = Constants.AppUtil.getSelectListItemsWithCode(locationDict, false, "").ToSelectListItems();
            var queueStatusDict = _iCodeTableQueryService.getAllCodeTable("QUEUESTAT", webContext.UserLanguagePref);
            // The nesting applies only to the filter. Outside the PENDING function, external users
            // see only the "PEN" status. The status list and everything below run in every case.
            if (!StringUtil.equalsIgnoreCase(webContext.IrpFunction, "PENDING"))
                if (!webContext.IsInternal)
                {
                    queueStatusDict = queueStatusDict.Where(x => StringUtil.equalsIgnoreCase(x.Key, "PEN")).ToDictionary(x => x.Key, x => x.Value);

                }
                    mdlSubmit.statusList = Constants.AppUtil.getSelectListItemsWithCode(queueStatusDict, false, "").ToSelectListItems();
                

                // When arriving from one of these vehicle or billing programs, the keys come from
                // the plain fleet fields and an account of 0 becomes null. FromProgram is then
                // cleared, so this branch applies to one request only.
                if (StringUtil.equalsIgnoreCaseOr(webContext.FromProgram, new[] { "VEHICLE", "BILLING", "VEHICLE_RENEWAL", "REPLACETAGVEHICLE", "DELETE_VEHICLE" }))
                {
                    if (webContext.AccountNumber != 0)
                        mdlSubmit.AccountNo = webContext.AccountNumber;
                    else
                        mdlSubmit.AccountNo = null;
                    mdlSubmit.FleetNbr = webContext.FleetNumber.ToString();
                    mdlSubmit.FltExpYear = webContext.FleetExpCcYy;
                    mdlSubmit.FltExpMm = webContext.FleetExpMm.ToString();
                    mdlSubmit.SupplementNo = webContext.SupplementNbr;
                    mdlSubmit.isDisplayGrid = true;
                    webContext.FromProgram = string.Empty;
                    
                }
                else
                {
                    // Internal users take the Ext* values only where they are set. The fleet
                    // number changes only when both fleet and year are positive, and it is padded
                    // to three digits (for example 5 becomes "005"). The supplement follows the
                    // year test, and the month is padded to two digits.
                    if (webContext.IsInternal)
                    {
                        if (webContext.AccountNumber != 0)
                            mdlSubmit.AccountNo = webContext.AccountNumber;
                        else
                            mdlSubmit.AccountNo = null;
                        mdlSubmit.FleetNbr = webContext.ExtFleetNumber > 0 && webContext.ExtFleetExpCcYy > 0 ? webContext.ExtFleetNumber.ToString("000") : mdlSubmit.FleetNbr;
                        mdlSubmit.FltExpYear = webContext.ExtFleetExpCcYy > 0 ? webContext.ExtFleetExpCcYy : mdlSubmit.FltExpYear;
                        mdlSubmit.SupplementNo = webContext.ExtFleetExpCcYy > 0 ? webContext.SupplementNbr : mdlSubmit.SupplementNo;
                        mdlSubmit.FltExpMm = webContext.ExtFleetExpMm > 0 ? webContext.ExtFleetExpMm.ToString("00") : mdlSubmit.FltExpMm;
                    }
                }
                getIsPending(mdlSubmit);
            Dictionary<string, string> docStatusDict = _iCodeTableQueryService.getAllCodeTable("WPDOCS", webContext.UserLanguagePref);
            mdlSubmit.DocStatusList = Constants.AppUtil.getSelectListItemsWithCode(docStatusDict, false, "P").ToSelectListItems();


        }
        /// <summary>
        /// Sets isPending from the web-process record for the model's keys and the current user.
        /// Null keys become -1 before the lookup. The flag is true only for a record with StatusInd
        /// "PEN" whose PriorityInd is blank after trimming; for example "PEN" with "  " gives true,
        /// while "PEN" with "H" gives false.
        /// </summary>
        public void getIsPending(SubmitVM mdlSubmit)
        {
            int accountNo = StringUtil.ConvertToInt(mdlSubmit.AccountNo ?? -1);
            Int16 fleetNbr = StringUtil.ConvertToShort(mdlSubmit.FleetNbr ?? "-1");
            Int16 fltExpYear = StringUtil.ConvertToShort(mdlSubmit.FltExpYear ?? -1);
            Int16 fltExpMm = StringUtil.ConvertToShort(mdlSubmit.FltExpMm ?? "-1");
            Int16 supplementNo = StringUtil.ConvertToShort(mdlSubmit.SupplementNo ?? -1);

            var mcsIrWebProcessDto = _iMcsIrWebProcessingQueryService.getMcsIrWebProcessDto(accountNo, fltExpYear, fleetNbr, supplementNo, webContext.UserId);
            if (mcsIrWebProcessDto != null)
            {
                if (mcsIrWebProcessDto!= null && mcsIrWebProcessDto.StatusInd == "PEN" && StringUtil.equalsIgnoreCase(mcsIrWebProcessDto.PriorityInd.Trim(),string.Empty))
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
