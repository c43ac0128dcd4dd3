/*
 * Prints, mails and ships the credentials of an IRP supplement. openPopupToPrintCredentials merges
 * the supplement's credential PDFs into one file and then faxes it, leaves it for email, queues a
 * print request for the client on webContext, or returns it as a report to display; rows treated
 * as delivered get status "I". E13Call and senEmailForRCC share the phxRegFail row: a successful
 * plate renewal call sets McsComment to "E", and the email step picks only cab cards with that
 * marker and clears it after sending. generateShippingfortheSupplement builds a shipping document
 * and tells its caller through a ref flag whether cab cards still need generating.
 */
using IRPServiceLayer.Standard.Util;
using DTOs = Utility.Standard.Dto;
using Microsoft.AspNetCore.Mvc;
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Http;
using Utility.Standard.Vo.Enterprise;
using Utility.Standard.Dto.IFTA;
using Utility.Standard.Dto.IRP;
using static Utility.Standard.Util.Constants.WebSocket;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Util;
using Utility.Standard.Vo.IFTA;
using Utility.Standard.Dto.Enterprise;
using Microsoft.AspNetCore.Mvc.ViewFeatures;
using CSP = System.Collections.Specialized;
using System.Reflection;
using GenDataLayer.Standard;
using IRPMvc.Core.Controllers;
using Utility.Core.Models.CredentialAssignment;
using Utility.Standard.Resources;
using Newtonsoft.Json.Linq;
using System.Drawing;
using System.Drawing.Imaging;
using System.Data;
using GenServiceLayer.Standard.Util;
using Utility.Standard.Dto.UIC;
using IRPDataLayer.Standard;
using Utility.Standard.Dto.UIC.LCS;
using System.Transactions;
using Constants = Utility.Standard.Util.Constants;
using Unity;

namespace IRPMvc.Core.Controllers {
    public partial class CredentialAssignmentController : BaseController {
            
        /// <summary>
        /// Works from the supplement key passed in and from state on webContext, and leaves its
        /// results on webContext (ScriptToOpenActiveXForCredential, ReportPath, AppErrors) for
        /// later requests rather than returning them. When VehId is 0 it also reactivates cab cards
        /// held as not eligible to print, so they join the merge.
        /// </summary>
        private void openPopupToPrintCredentials(int accountNo, Int16 FltNo, Int16 FltExpYr, Int16 fltExpMn, Int16 SuppNo, int VehId) {
            logger.info("Entering CredentialAssignment.openPopupToPrintCredentials");

            string serviceUrl = Constants.UtilSettings.CredentialsActivityPath;

            DTOs.IRP.SupplementDto suppDto = _supplementDao.getSupplement(accountNo, FltNo, FltExpYr, fltExpMn, SuppNo);
            VehicleSupplementDto[] vehSuppDtos = _vehicleSupplementDao.fetchVehicleSuppDetailsForCredentials(suppDto.AccountNbr, suppDto.FltNbr, suppDto.FltExpCcYy, suppDto.FltExpMm, suppDto.SuppNbr);
            // All returns true on an empty array, so a supplement with no vehicle supplement rows
            // counts as device-only and skips the print-request and display branch below.
            bool isDeviceCabCard = vehSuppDtos.All(a => a.SrvcTypeInd.Equals("DEV"));
            var mcsDto = _iMcsIrCredAssignQueryService.getActiveMcsIrCredDtoList(suppDto.AccountNbr, suppDto.FltNbr, suppDto.FltExpCcYy, suppDto.FltExpMm, suppDto.SuppNbr,0,true);

            List<string> filesPathList;
            string filePath;

            #region If no credentials are printed, change the status to Active(ref:VELLENO.14737.15113)
            // Only the supplement-level call (VehId 0) does this: cab cards that have a document
            // reference and are held at NotEligibleToPrint are saved as Active and appended to
            // mcsDto, so they go into the merge below.
            if (VehId == 0) {
                var allMCSDtos = _iMcsIrCredAssignQueryService.getMcsIrCredAssignDtoList(suppDto.AccountNbr, suppDto.FltNbr, suppDto.FltExpCcYy, suppDto.FltExpMm, suppDto.SuppNbr, 0);
                var NotEligibleMCSDtos = allMCSDtos.Where(a => a.DocType == CredentialDocumentTypes.CABCARD && StringUtil.isNotBlank(a.DocRefNbr) && a.Status == CredentialDocumentStatus.NotEligibleToPrint).ToList(); ;
                if (NotEligibleMCSDtos.Count > 0) {
                    foreach (var dto in NotEligibleMCSDtos) {
                        dto.Status = CredentialDocumentStatus.Active;
                        dto.LastUpdTs = DateTime.Now;
                        dto.LastUpdUserid = webContext.UserId;
                        _iMcsIrCredAssignCommandService.updateMcsIrCredAssignDto(dto);
                        mcsDto.Add(dto);
                    }
                }
            }
            #endregion
            filesPathList = new List<string>();
            filePath = Constants.IrpSettings.MergeFilePath;

            // Rows without a document reference have no file to merge and are dropped. An empty
            // list skips every branch below and leaves webContext untouched.
            mcsDto = mcsDto.Where(a => StringUtil.isNotBlank(a.DocRefNbr)).ToList();
            if (mcsDto.Count > 0) {
                // A report already on webContext is added first, so it leads the merged PDF.
                if (StringUtil.isNotBlank(webContext.ReportPath)) {
                    filesPathList.Add(webContext.ReportPath);
                }
                // For E or F delivery cab cards are left out of the merged file; every other
                // document is added. These cab cards stay in mcsDto, so status updates below still
                // reach them.
                foreach (var dto in mcsDto) {
                    if(StringUtil.equalsIgnoreCaseOr(suppDto.ElecDeliveryType,"E","F")&& dto.DocType==CredentialDocumentTypes.CABCARD){ }
                    else filesPathList.Add(dto.DocRefNbr);
                }
                // The name uses the supplement key held on webContext, not the method arguments,
                // plus a dd-MM-yyyy-HH-mm-ss timestamp; getReportFileName then applies the PDF
                // suffix.
                var outputFileName = "Credentials_Cabcards_" + webContext.AccountNumber.ToString() + "." + webContext.FleetNumber.ToString() + "." + webContext.FleetExpCcYy.ToString() + "." + webContext.FleetExpMm.ToString() + "." + webContext.SupplementNbr.ToString() + "." + DateTime.Now.ToString("dd-MM-yyyy-HH-mm-ss");
                outputFileName = AppUtil.getReportFileName(outputFileName, IFTAConstants.CredentialFileSuffix.PDF);
                string Fileloc = AppUtil.mergePdfFiles(filesPathList, filePath, outputFileName);



                //sending fax for renewal with cabcard
                if (StringUtil.equalsIgnoreCaseOr(suppDto.SuppTypeInd, "RCC", "AJU")&&StringUtil.equalsIgnoreCaseOr(suppDto.ElecDeliveryType,"E","F")) {
                    // isFaxFailed stays false for E delivery, so the E path always goes on to mark
                    // the rows inactive. Only an F delivery whose fax fails or is skipped keeps
                    // the rows as they are.
                    bool isFaxFailed = false;
                    if (suppDto.ElecDeliveryType.Equals("E")&&mcsDto.Count>0){ }
                    else if (suppDto.ElecDeliveryType.Equals("F")&&mcsDto.Count>0) {
                        bool isFaxSucess = false;
                        // A blank merged file location skips the fax, and that counts as a
                        // failure.
                        if (Fileloc.Trim().Length > 0) {
                            isFaxSucess = FaxSender.doFax(suppDto.RprntComment, Fileloc);
                        }
                        if (isFaxSucess) {
                            // On success the message names the fax target, which is taken from
                            // RprntComment.
                            webContext.AppErrors.AddAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.GEN1261, AppResources.tbCredentials, suppDto.RprntComment));
                        }
                        else {
                            webContext.AppErrors.AddAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPGEN262, AppResources.tbCredentials));
                            isFaxFailed = true;
                        }
                    }
                    //changing status to inactive for cabcards
                    if (!isFaxFailed)
                    foreach (McsIrCredAssignDto dto in mcsDto) {
                        dto.Status = "I";
                        dto.LastUpdTs = DateTime.Now;
                        dto.LastUpdUserid = webContext.UserId;
                        _iMcsIrCredAssignCommandService.updateMcsIrCredAssignDto(dto);
                    }
                    // Renewal and adjustment supplements clear any queued print request, so the
                    // client gets no print prompt for them.
                    webContext.ScriptToOpenActiveXForCredential = null;
                }
                else if (!StringUtil.equalsIgnoreCaseOr(suppDto.SuppTypeInd, "RST", "DEV") && !isDeviceCabCard) {
                    if (webContext.IsInternal) {
                        // Reread after the updates above, with the same query used for the
                        // reactivation, so it sees those rows with their new status.
                        List<McsIrCredAssignDto> activemcsDto = _iMcsIrCredAssignQueryService.getMcsIrCredAssignDtoList(suppDto.AccountNbr, suppDto.FltNbr, suppDto.FltExpCcYy, suppDto.FltExpMm, suppDto.SuppNbr, 0);

                        List<McsIrCredAssignDto> electronicCabcardMcsDto = activemcsDto.Where(a => a.DocType == CredentialDocumentTypes.CABCARD).ToList();


                        if (StringUtil.equalsIgnoreCaseOr(suppDto.ElecDeliveryType, "E", "F")) {
                            // For E delivery where every row is a cab card, nothing is left to
                            // print on the client. The queued request is cleared and the method
                            // returns early, which also skips the exit log line.
                            if (suppDto.ElecDeliveryType.Equals("E") && electronicCabcardMcsDto.Count>0) {
                                if(activemcsDto.Count==electronicCabcardMcsDto.Count) {
                                    webContext.ScriptToOpenActiveXForCredential = null;
                                    return;
                                }
                            }                            
                        }

                        // currentSplLoad is the key searched for in an already queued script, to
                        // decide whether this supplement has been queued yet.
                        string currentSplLoad = (accountNo + 124 + FltNo + 124 + FltExpYr + 124 + fltExpMn + 124).ToString() + SuppNo.ToString();
                        // The arguments name the supplement and vehicle, plus the user, office,
                        // language preference and the activity path read at the top. VehDocType is
                        // sent empty.
                        var argumentsToWebSocket = new JObject();
                        argumentsToWebSocket["AccountNo"] = accountNo;
                        argumentsToWebSocket["FleetNo"] = FltNo;
                        argumentsToWebSocket["FleetExPYr"] = FltExpYr;
                        argumentsToWebSocket["FleetExpMn"] = fltExpMn;
                        argumentsToWebSocket["SuppNo"] = SuppNo;
                        argumentsToWebSocket["VehId"] = VehId;
                        argumentsToWebSocket["ServiceUrl"] = serviceUrl;
                        argumentsToWebSocket["UserId"] = webContext.UserId;
                        argumentsToWebSocket["OfficeId"] = webContext.OfficeId;
                        argumentsToWebSocket["VehDocType"] = null;
                        argumentsToWebSocket["UserLanguagePref"] = webContext.UserLanguagePref;

                        JObject socketRequestObject = new JObject();
                        socketRequestObject["ApplicationType"] = WebSocketRequestType.Credential;
                        socketRequestObject["Operation"] = WebSocketRequestType.IrpCredential;
                        // RequestArgs holds the arguments as a JSON string, not as a nested
                        // object, so the receiver has to parse it a second time.
                        socketRequestObject["RequestArgs"] = argumentsToWebSocket.ToString();
                        string jsonString = socketRequestObject.ToString();

                        // filesPathList is never null here. The count check stops a request from
                        // being queued when nothing went into the merge, for example when every
                        // row was an excluded cab card and no report path was set.
                        if (filesPathList != null && filesPathList.Count() > 0) {
                            // An empty queue takes this request. A queue that does not contain
                            // currentSplLoad has it appended for a single vehicle (VehId > 0) or
                            // is replaced by it for the whole supplement (VehId 0). A queue that
                            // already contains the key is left as is, and so is any queue when
                            // VehId is negative.
                            if (StringUtil.isBlank(webContext.ScriptToOpenActiveXForCredential)) {
                                webContext.ScriptToOpenActiveXForCredential = jsonString;
                            }
                            else if (!webContext.ScriptToOpenActiveXForCredential.Contains(currentSplLoad)) {
                                if (VehId > 0) { 
                                   webContext.ScriptToOpenActiveXForCredential = webContext.ScriptToOpenActiveXForCredential + jsonString;
                                }
                                else { 
                                    if (VehId == 0)
                                         webContext.ScriptToOpenActiveXForCredential = jsonString;
                                }
                            }
                        }
                    }

                    else {
                        // External users get the merged file back as the report to display, and no
                        // print request is queued for them. Every row in mcsDto is marked "I" at
                        // once, including cab cards left out of the merge for E or F delivery.
                        webContext.DisplayPageInCredential = "D";
                        webContext.CurrentData = Fileloc;
                        webContext.ReportPath = Fileloc;
                        webContext.ReportTitle = AppResources.tbCredentials;
                        foreach (DTOs.IRP.McsIrCredAssignDto dto in mcsDto) {
                            dto.Status = "I";
                            dto.LastUpdTs = DateTime.Now;
                            dto.LastUpdUserid = webContext.UserId;
                            _iMcsIrCredAssignCommandService.updateMcsIrCredAssignDto(dto);
                        }
                    }
                }
            }
            logger.info("Exiting CredentialAssignment.openPopupToPrintCredentials");
        }
        /// <summary>
        /// Copies the permit, plate and sticker numbers from the view model; SystemVin is turned
        /// into a number with StringUtil.ConvertToInt.
        /// </summary>
        private LcsPlateDto convertToLcsPlateDto(CredentialAssignmentVM model) {
            logger.info("Entering CredentialAssignment.convertToLcsPlateDto");
            LcsPlateDto lcsPlateDto = new LcsPlateDto();

            lcsPlateDto.Permit = model.PermitNo;
            lcsPlateDto.Plate = model.PlateNo;
            lcsPlateDto.SysVin = StringUtil.ConvertToInt(model.SystemVin);
            lcsPlateDto.ValTag = model.StickerNo;
            logger.info("Exiting CredentialAssignment.convertToLcsPlateDto");
            return lcsPlateDto;
        }

        /// <summary>
        /// Fills the caller's lcsVehInfo in place and returns that same instance. Numeric vehicle
        /// fields are converted to strings, and TitleNo is written both as PermitNbr and as the
        /// plate info's Permit. lcsVehInfo.LcsPlateInfo must already be set, or the plate lines
        /// throw.
        /// </summary>
        private LcsVehicleDto convertToLcsVehicleDto(VehicleDto vehicleDto, RegistrantDto regDto, LcsVehicleDto lcsVehInfo) {
            logger.info("Entering CredentialAssignment.convertToLcsVehicleDto");
            lcsVehInfo.Axles = vehicleDto.Axles.ToString();
            lcsVehInfo.BodtType = vehicleDto.BodyStyleInd;
            lcsVehInfo.Colour = vehicleDto.Color;
            lcsVehInfo.Cylinders = vehicleDto.CylindersN.ToString();
            lcsVehInfo.EmptyWeight = vehicleDto.UnladenWeight.ToString();
            lcsVehInfo.FuelType = vehicleDto.FuelTypeInd;
            lcsVehInfo.Make = vehicleDto.ModelMakeInd;
            lcsVehInfo.Model = vehicleDto.ModelModelInd;
            lcsVehInfo.PermitNbr = regDto.TitleNo;
            lcsVehInfo.SscDate = regDto.SSCDt;
            lcsVehInfo.SscNbr = regDto.SSCNbr;
            lcsVehInfo.LcsPlateInfo.Plate = regDto.PlateNbr;
            lcsVehInfo.LcsPlateInfo.Permit = regDto.TitleNo;
            logger.info("Exiting CredentialAssignment.convertToLcsVehicleDto");
            return lcsVehInfo;
        }

        /// <summary>
        /// Sends PlateRenewalUpdate to VELLENOService and records the outcome on phxRegFailDto: "F"
        /// when messages come back, otherwise "P" with McsComment "E". senEmailForRCC picks cab
        /// cards by that "E". If no response DTO arrives, the lcsResponse passed in is returned.
        /// </summary>
        private LcsResponse E13Call(TransLog transLog, AppErrors errors, LcsResponse lcsResponse, PhxRegFailDto phxRegFailDto, LcsVehicleDto lcsVehicleInfo) {
            logger.info("Entering CredentialAssignment.E13Call");
            AppErrors appErrors = new AppErrors();

            // A transaction log row is written before the call. Its uid is used below to reread
            // that same row and update it with the outcome.
            long polarUid = transLog.insertTransLog(webContext.ToSessionContext(), webContext.TransectionId, DBTablesNames.PLATERENEWALUPDATE, "U", "B", TransLog.MICRO_PAYMENT_PROCESS, "");

            UICInput input = null;
            UICOutput output = null;

            // The request gets the local appErrors. Messages reach the caller's errors only
            // through the failure branch below.
            PlateRenewalUpdateRequest request = new PlateRenewalUpdateRequest{ vehicleInfo = lcsVehicleInfo, appErrors = appErrors, phxRegFailDto = phxRegFailDto, bPassWeight = true, bPassPermit = generatePermitReport };

            input = new UICInput { ParameterDto = request, InterfaceName = "VELLENOService", UNAME = webContext.UserId, OperationName = "PlateRenewalUpdate" };
            output = _iUICConnectorQueryService.execute(input,webContext.ToSessionContext());
            if (output != null) {
                // Errors or messages returned by the service are merged into the local list, and
                // that list decides the outcome below.
                if (AppUtil.extractErrors(output.AppErrors) != null || AppUtil.extractMessages(output.AppErrors) != null) {
                    appErrors.addAppErrors(output.AppErrors);
                }
                if (output.ResponseDto != null) {
                    lcsResponse = (LcsResponse)output.ResponseDto;
                }
            }

            TransLogDto transLogDto = _TransLogDao.getTanslogDtobyUID(polarUid, webContext.TransectionId);
            // Success is decided by messages alone, which are non-null whenever anything came back,
            // errors included. When no response DTO came back, the timestamp
            // written to the log comes from the lcsResponse the caller supplied.
            if (AppUtil.extractMessages(appErrors) != null) {
                _TransLogDao.updateTransLogForError(webContext.TransectionId, polarUid, webContext.UserId, "");
                errors.addAppErrors(appErrors);
                phxRegFailDto.RegStatus = "F";
            }
            else {
                phxRegFailDto.RegStatus = "P";
                phxRegFailDto.McsComment = "E";
                transLogDto.Row_Image_Text = lcsResponse.ServiceProviderTimestamp;
                _TransLogDao.updateTransLogDto(transLogDto);
            }
            // The phxRegFail row is saved on both paths, so its RegStatus always reflects the
            // result of this call.
            _iPaymentCommandService.updatePhxRegFailDto(phxRegFailDto, webContext.ToSessionContext());

            logger.info("Exiting CredentialAssignment.E13Call");
            return lcsResponse;
        }

        /// <summary>
        /// Each item must be a PropertyInfo, or the cast in the foreach throws
        /// InvalidCastException. The property names are joined in list order by StringUtil.
        /// </summary>
        private string getCommaSeperatedString(System.Collections.IList list) {
            logger.info("Entering CredentialAssignment.getCommaSeperatedString");
            List<string> colList = new List<string>();
            foreach (PropertyInfo propertyInfo in list) {
                colList.Add(propertyInfo.Name);
            }
            string commaSepStr = StringUtil.getCommaSeparatedStringFromArray(colList.ToArray());
            logger.info("Exiting CredentialAssignment.getCommaSeperatedString");
            return commaSepStr;
        }

        /// <summary>
        /// Returns the user's stored email address, or an empty string when no user record is
        /// found.
        /// </summary>
        private string getEmailAddrOfUser(string userId) {
            logger.info("Entering CredentialAssignment.getEmailAddrOfUser");
            string email = string.Empty;
            MvUserDto userDto = _iMvUserQueryService.getMvUserDto(userId);
            if (userDto != null)
                email = userDto.UserEmail;
            logger.info("Exiting CredentialAssignment.getEmailAddrOfUser");
            return email;
        }
        /// <summary>
        /// Emails the supplement's cab cards for E delivery. A cab card counts only if its
        /// phxRegFail row carries McsComment "E". That marker is cleared and saved once the email
        /// is sent, so a later call will not pick the same cab card again. Documents other than CAB
        /// are always kept.
        /// </summary>
        public void senEmailForRCC(DTOs.IRP.SupplementDto suppDto, CredentialAssignmentVM model,bool isAsynch=false) {
            logger.info("Entering CredentialAssignment.senEmailForRCC");


            /** VELLENO.14718 Resend CAB Email for Renewed Registration
             ** email should send only when the cabcard is printed.
             ** for that we will get the cabcards that are sent through fax for cabcard printing
             ** If there are any cabcards in fax, we will send E-cabcard printing mail***/
            List<McsIrCredAssignDto> filteredMcsDto = new List<McsIrCredAssignDto>();
            List<PhxRegFailDto> pickedRegFails = new List<PhxRegFailDto>();
            // All assignment rows of the supplement are read, and the phxRegFail row of each is
            // looked up by its vehicle id, including rows that are not cab cards.
            List<DTOs.IRP.McsIrCredAssignDto> mcsDto = _iMcsIrCredAssignQueryService.getMcsIrCredAssignDtoList(suppDto.AccountNbr, suppDto.FltNbr, suppDto.FltExpCcYy, suppDto.FltExpMm, suppDto.SuppNbr, 0);
            for (int i = 0; i < mcsDto.Count; i++) {
                var phxRegfail = _phxRegFailDao.getPhxRegFailDto(suppDto.AccountNbr, suppDto.FltNbr, suppDto.FltExpCcYy, suppDto.FltExpMm, suppDto.SuppNbr, mcsDto[i].VehId);
                if (mcsDto[i].DocType== "CAB") {
                    // The marker is cleared only after the email is sent successfully.
                    if (phxRegfail != null && phxRegfail.McsComment == "E") {
                        filteredMcsDto.Add(mcsDto[i]);
                        pickedRegFails.Add(phxRegfail);
                    }
                }
                else {
                    filteredMcsDto.Add(mcsDto[i]);
                }              
            }

            // Only cab cards that have a document reference are kept here; their references become
            // the list of documents sent below.
            var filteredMcsCabCardDto = filteredMcsDto.Where(a => a.DocType == CredentialDocumentTypes.CABCARD && StringUtil.isNotBlank(a.DocRefNbr)).ToList();
            if (StringUtil.equalsIgnoreCaseOr(suppDto.ElecDeliveryType,"E","F")) {
                // Nothing is sent for F delivery or when no marked cab card has a document. This
                // Equals is case-sensitive and needs an uppercase "E".
                if (suppDto.ElecDeliveryType.Equals("E")&&filteredMcsCabCardDto.Count>0) {
                    List<LetterTemplateDto> letterTemplateDtos = new List<LetterTemplateDto>();
                    letterTemplateDtos = _iCorrespondenceQueryService.getLetterTemplateDtos(EmailTemplateTxt.CREDENTIALTEMPLATE, null, "E", "IRP");
                    EmailVo emailVo = new EmailVo();
                    emailVo.Subject = "Credentials";
                    string body = EmailTemplateTxt.CREDENTIALTEMPLATE;
                    emailVo.MtUrl = UtilSettings.AppUrlPathForEmailNotification;
                    var docrefnumber = new List<string>();
                    for (int i = 0; i < filteredMcsCabCardDto.Count; i++) {
                        docrefnumber.Add(filteredMcsCabCardDto[i].DocRefNbr);
                    }
                    // The address entered on the model takes priority; a blank one falls back to
                    // RprntComment on the supplement.
                    string emailaddr = StringUtil.isBlank(model.Email) ? suppDto.RprntComment : model.Email;

                    AppErrors errors = _iCorrespondenceCommandService.sendEmailForAllApp(webContext.ToSessionContext(), "IRP", docrefnumber, emailVo, emailaddr, body, "Email", null);
                    // Any messages or error text from the send are shown on the page and copied
                    // into ModelState.
                    if (AppUtil.extractMessages(errors) != null || AppUtil.extractString(errors) != null) {
                        webContext.AppErrors.AddAppErrors(errors);
                        _CoreUtil.setModelErrors(errors, ModelState);
                    }
                    // The send answers GEN1329, an information message, once the email is sent; a
                    // failed send answers an error, and a blank address nothing.
                    if (AppUtil.extractErrors(errors) == null && AppUtil.extractMessages(errors) != null) {
                        //changing the MCScomment 
                        foreach (var regFail in pickedRegFails) {
                            regFail.McsComment = "";
                            _iPaymentCommandService.updatePhxRegFailDto(regFail,webContext.ToSessionContext());
                        }
                    }

                    // When every selected document is a cab card, IRPCRED41 is added whatever the
                    // result of the send.
                    if (filteredMcsDto.Count == filteredMcsCabCardDto.Count) {
                        webContext.AppErrors.AddAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPCRED41));
                    }
                }
            }
            logger.info("Exiting CredentialAssignment.senEmailForRCC");
        }

        /// <summary>
        /// Emails a batch-credential completed or failed notice for the supplement and writes
        /// batchResponse to the BatchCredential log. The body is GEN1306 filled with the total,
        /// successful and failed counts, where failed is Total minus Success: 10 total and 7
        /// successful give 3. Send errors and any exception are appended to batchResponse.Info
        /// instead of being thrown, so they end up in the log.
        /// </summary>
        private void sendbatchNotificationMailAndCreateLogger(int accountNo, short fleetNo, short fleetExpYr, short fleetExpMn, short suppNo, bool suceesFlag, string emailaddr, BatchResponse batchResponse) {
            logger.info("Entering CredentialAssignment.sendbatchNotificationMailAndCreateLogger");
            BatchLogger batchLogger = new BatchLogger("BatchCredential");
            try {
                EmailVo emailVo = new EmailVo();
                if (suceesFlag)
                    emailVo.Subject = "Batch Credential Completed";
                else
                    emailVo.Subject = "Batch Crdential Failed";
                emailVo.AccountNbr = accountNo;
                emailVo.FleetNo = fleetNo.ToString();
                emailVo.FleetExpyr = fleetExpYr;
                emailVo.FleetExpMonth = fleetExpMn.ToString();
                emailVo.SuppNo = suppNo.ToString();
                string str = Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.GEN1306,batchResponse.TotalRecords.ToString(), batchResponse.SuccessRecords.ToString(), (batchResponse.TotalRecords - batchResponse.SuccessRecords).ToString()).Message;
                emailVo.Message = str;
                AppErrors errors = _iCorrespondenceQueryService.sendEmail(Constants.NotificationType.IRPBATCHCREDENTIAL, "IRP", null, emailVo, emailaddr);
                if (AppUtil.extractErrors(errors) != null) {
                    batchResponse.Info.Append(AppUtil.extractString(errors));
                }
            }
            catch (Exception e) {
                batchResponse.Info.Append("Exception in  sendbatchNotificationMailAndCreateLogger()" + e.Message);
            }
            finally {
                // Runs even after an exception, so the log is written on every path.
                batchLogger.CommonProcess(batchResponse.toString());
                if(batchLogger!=null)batchLogger.DisplayLog();
            }
            logger.info("Exiting CredentialAssignment.sendbatchNotificationMailAndCreateLogger");
        }
        /// <summary>
        /// Looks the plate up in the external vehicle registration service by plate number only
        /// (system VIN 0, empty VIN) and returns its plate version number, or "0" when the reply
        /// carries no plate info. The appErrors passed in goes along with the request.
        /// </summary>
        private string getPlateVersionNumber(AppErrors appErrors, CredentialAssignmentVM model) {
            logger.info("Entering CredentialAssignment.getPlateVersionNumber");
            string versionNumberWithRandomNumber = "";
            LcsVehicleDto lcsVehicleInfo = new LcsVehicleDto();

            UICInput input = null;
            UICOutput output = null;

            LcsGetVehicleRegInfoRequest request = new LcsGetVehicleRegInfoRequest { plate =model.PlateNo, systemVin = 0, vin = "", searchCriteria = "PlateNbr",appErrors= appErrors};

            input = new UICInput { ParameterDto = request, InterfaceName = "VELLENOService", UNAME = webContext.UserId, OperationName = "GetVehicleRegInfo" };
            output = _iUICConnectorQueryService.execute(input,webContext.ToSessionContext());
            // With no reply, lcsVehicleInfo keeps the freshly created empty instance, so the
            // result then depends on whether that instance has plate info.
            if (output != null) {
                if (output.ResponseDto != null) {
                    lcsVehicleInfo = (LcsVehicleDto)output.ResponseDto;
                }
            }

            if (lcsVehicleInfo != null) {
                versionNumberWithRandomNumber =  lcsVehicleInfo.LcsPlateInfo!=null? lcsVehicleInfo.LcsPlateInfo.VersionNum : "0";
            }
            else {
              versionNumberWithRandomNumber = "0";
            }
            logger.info("Exiting CredentialAssignment.getPlateVersionNumber");
            return versionNumberWithRandomNumber;
        }

        #region genererateshippping
        /// <summary>
        /// Runs only when at least one vehicle supplement has inventory assigned (InvAssignf "Y");
        /// otherwise nothing changes, including the ref flag. The registrant comes from
        /// model.hfRegId when given, or else from the first vehicle supplement. The method produces
        /// the shipping PDF, stores it as a new active SHIP row and logs the insert.
        /// </summary>
        private 
            void generateShippingfortheSupplement(DTOs.IRP.SupplementDto suppDto, CredentialAssignmentVM model,ref bool postpaymentGenerateOnlyShipping) {
            logger.info("Entering CredentialAssignment.generateShippingfortheSupplement");

            var vehSupplementDtos = _vehicleSupplementDao.fetchVehicleSuppDetailsForCredentials(suppDto.AccountNbr, suppDto.FltNbr, suppDto.FltExpCcYy, suppDto.FltExpMm, suppDto.SuppNbr);

            //for these supplement types the affidavit services are left out of the vehicle supplement list
            if (StringUtil.equalsIgnoreCaseOr(suppDto.SuppTypeInd, "AXV", "VCV", "XFF", "EOD", "EOU")) {
                var formList = vehSupplementDtos.Where(a => !StringUtil.equalsIgnoreCaseOr(a.SrvcTypeInd, "AFF", "AXF", "VCF")).ToList();
                vehSupplementDtos = formList.ToArray();
            }
            // Equals is case-sensitive, so only an uppercase "Y" counts, and a null InvAssignf
            // would throw.
            if (vehSupplementDtos.Any(a => a.InvAssignf.Equals("Y"))) {
                var transLog = _irpTransLog;
                int regid = 0;
                if (StringUtil.isBlank(model.hfRegId)) {
                    // The first row left after the affidavit filter supplies the registrant.
                    regid = vehSupplementDtos[0].RegId;
                 
                    //existing shipping documents are marked as deleted
                    var existingMcsIrCredAssignDto = _iMcsIrCredAssignQueryService.getMcsIrCredAssignDtoList(suppDto.AccountNbr, suppDto.FltNbr, suppDto.FltExpCcYy, suppDto.FltExpMm, suppDto.SuppNbr, 0);
                    existingMcsIrCredAssignDto = existingMcsIrCredAssignDto.Where(a => a.DocType == "SHIP").ToList();
                    if (existingMcsIrCredAssignDto.Count > 0) {
                        foreach (var mcsDto in existingMcsIrCredAssignDto) {
                            mcsDto.Status = "D";
                            mcsDto.LastUpdTs = DateTime.Now;
                            mcsDto.LastUpdUserid = webContext.UserId;
                            _mcsIrCredAssignDao.updateMcsIrCredAssignDto(mcsDto);
                        }
                    }
                    //if shipping facility is generated during inventory assignment then set this value to true 
                    //so that trytitback will not genereate cabcards
                    postpaymentGenerateOnlyShipping = true;
                }
                else {
                    // On this path the old SHIP rows are kept, so the new row is added next to any
                    // earlier ones.
                    regid = StringUtil.ConvertToInt(model.hfRegId);
                    //if shipping facility is generated while selecting shipping during payment and commiting payment then set this value to false
                    //so that cabcard would be generated and printed while tryitback
                    postpaymentGenerateOnlyShipping = false;
                }

                // The registrant's vehicle id selects which vehicle supplement and vehicle details
                // feed the new row.
                var registrantDto = _registrantDao.fetchRegistrantDetails(regid);
                var vehSuppDto = _iVehicleQueryService.fetchVehicleSupplementDetails(suppDto.AccountNbr, suppDto.FltNbr, suppDto.FltExpCcYy, suppDto.FltExpMm, suppDto.SuppNbr, registrantDto.VehicleID);

                //generate shipping file
                var vehDto = _iVehicleQueryService.fetchVehicleDetails(registrantDto.VehicleID);

                var iMcsIrCredAssignDto = setCommonProperties(vehSuppDto, vehDto);
                iMcsIrCredAssignDto.DocType = CredentialDocumentTypes.SHIPPING;

                GenerateReport generateReport = _iUnityContainer.Resolve<GenerateReport>();

                List<int> creditCheckReasonId = new List<int>();
                // An empty credit-check reason list is passed. The returned file location becomes
                // the row's document reference.
                string shippingCredFileSaveLocation = generateReport.generateShippingDocument(suppDto.AccountNbr, suppDto.FltNbr, suppDto.FltExpCcYy, suppDto.FltExpMm, suppDto.SuppNbr, creditCheckReasonId, true, webContext.ToSessionContext());
                iMcsIrCredAssignDto.DocRefNbr = shippingCredFileSaveLocation;
                iMcsIrCredAssignDto.Status = "A";
                _mcsIrCredAssignDao.insertMcsIrCredAssignDto(iMcsIrCredAssignDto);

                // The log entry's process text is MICRO_PAYMENT_PROCESS with the vehicle id
                // appended, and its row image is the string that getString returns for the new
                // row.
                transLog.insertTransLog(webContext.ToSessionContext(), webContext.TransectionId, DBTablesNames.MCS_IR_CRED_ASSIGN, "I", "A", TransLog.MICRO_PAYMENT_PROCESS + vehSuppDto.VehID.ToString(), iMcsIrCredAssignDto.getString());
            }
            logger.info("Exiting CredentialAssignment.generateShippingfortheSupplement");
        }
        #endregion
    }
}
