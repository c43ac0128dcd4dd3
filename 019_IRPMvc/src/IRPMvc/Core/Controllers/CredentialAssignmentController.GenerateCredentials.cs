/*
 * Decides how credentials for a fleet supplement are produced after assignment, and fills the view
 * model for one vehicle. generateCredentialsORSendInfoMail either sends the mail and opens the
 * print popup directly, or, for larger batches, marks the batch PROCESSING and hands the
 * credential list, the session object and the model to generateReportAsync on a thread pool
 * thread. generateReportAsync generates the documents, sets the batch to COMPLETE or FAILED and
 * attempts a batch notification whatever the outcome. The two methods share state only through the
 * batch record read and written via _iBatchQueryService and _batchDao, whose STATUS decides which
 * path a later request takes. fillMainPanelForLcs separately loads supplement, invoice, vehicle
 * and registrant data for one registration failure record and locks the credential fields in the
 * view.
 */
using GenDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Service.IQuery;
using IRPDataLayer.Standard.Dao;
using IRPServiceLayer.Standard.Enterprise.Service.IQuery;
using IRPServiceLayer.Standard.Service.ICommand;
using IRPServiceLayer.Standard.Service.IQuery;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.Extensions.Primitives;
using Microsoft.VisualBasic;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Utility.Core.Interface;
using Utility.Core.Models.CredentialAssignment;
using Utility.Core.Util;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Resources;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Vo.Enterprise;
using Constants = Utility.Standard.Util.Constants;


namespace IRPMvc.Core.Controllers
{
    public partial class CredentialAssignmentController : BaseController
    {
        /// <summary>
        /// For generating credentials
        /// </summary>
        /// <param name="model"></param>
        private void generateCredentialsORSendInfoMail(ref CredentialAssignmentVM model, SupplementDto suppDto = null)
        {
            logger.info("Entering CredentialAssignment.generateCredentialsORSendInfoMail");
            BatchResponse BR = new BatchResponse();
            // When no supplement is passed in, the key is rebuilt from the model's string fields
            // and the supplement is loaded; if that lookup returns null, the method only logs.
            if (suppDto == null)
            {
                var accountNo = StringUtil.ConvertToInt(model.AccountNo);
                var fleetNo = StringUtil.ConvertToShort(model.FleetNo);
                short flExpYr = StringUtil.ConvertToShort(model.FlExpYr);
                short flExpMnt = StringUtil.ConvertToShort(model.FlExpMn);
                short suppNo = StringUtil.ConvertToShort(model.SuppNo);
                suppDto = _iSupplementQueryService.getSupplement(accountNo, fleetNo, flExpYr, flExpMnt, suppNo);
            }
            if (suppDto != null)
            {
                // The batch record fetched here is the one whose STATUS is read and rewritten in
                // the branches below.
                BatchDto batchDto = _iBatchQueryService.fetchBatchRecord(suppDto.AccountNbr, suppDto.FltNbr, suppDto.FltExpCcYy, (suppDto.FltExpMm), suppDto.SuppNbr);
                List<McsIrCredAssignDto> McsIrCredAssignDtoList = _iMcsIrCredAssignQueryService.getMcsIrCredAssignDtoList(
                    suppDto.AccountNbr, suppDto.FltNbr, suppDto.FltExpCcYy, (suppDto.FltExpMm), suppDto.SuppNbr, 0);
                // Entries with a blank DocType are dropped, so both the empty check below and the
                // batch work consider only rows that carry a document type.
                McsIrCredAssignDtoList = McsIrCredAssignDtoList.Where(a => StringUtil.isNotBlank(a.DocType)).ToList();

                // The direct path is taken when the vehicle count posted from the page is below
                // the configured limit, or when no typed entries remain. For example, with a limit
                // of 50, a count of 10 takes this path even with entries present, while 80 with
                // entries goes to batch generation.
                if (StringUtil.ConvertToInt(model.hfvehCountForprintingPopUp) < StringUtil.ConvertToInt(Constants.UtilSettings.NoOfVehicleLimitForBatchCredential) 
                    || McsIrCredAssignDtoList.Count == 0)
                {
                    senEmailForRCC(suppDto, model);
                    openPopupToPrintCredentials(suppDto.AccountNbr, suppDto.FltNbr, suppDto.FltExpCcYy, (suppDto.FltExpMm), suppDto.SuppNbr, 0);
                    if (batchDto != null)
                    {
                        // On this path the batch, if one exists, is closed as COMPLETE straight
                        // away, since no background work is queued.
                        batchDto.STATUS = BatchCredentialStatus.COMPLETE;
                        batchDto.LastUpdUserid = webContext.UserId;
                        batchDto.LastUpdTs = DateTime.Now;
                        batchDto.OfficeId = webContext.OfficeId;
                        _batchDao.updateBatchByBatchId(batchDto);
                    }
                }
                else//Batch Credential Generation
                {
                    // To know if there are any Vehicle Registration Failures
                    var phxRegFailDtoList = _phxRegFailDao.getPhxRegFailDtoListForShipping(suppDto.AccountNbr,
                        suppDto.FltNbr,
                        suppDto.FltExpCcYy,
                        (suppDto.FltExpMm),
                        (int)suppDto.SuppNbr);
                    bool isComplete = false;
                    // Entries with no DocRefNbr are those still waiting for a document; only they
                    // decide whether background generation starts.
                    List<McsIrCredAssignDto> passengerFleetDetails = McsIrCredAssignDtoList.Where(a => StringUtil.isBlank(a.DocRefNbr)).ToList();
                    // All returns true for an empty list, so countForCab is 0 both when every
                    // waiting entry is CABCARD and when none is waiting; it becomes 1 as soon as
                    // one waiting entry has another type. For example, CABCARD, CABCARD gives 0,
                    // while CABCARD plus any other type gives 1.
                    int countForCab = passengerFleetDetails
                        .All(a => StringUtil.equalsIgnoreCase(a.DocType, CredentialDocumentTypes.CABCARD)) == false ? 1 : 0;
                    // isSameCab is therefore true when the waiting entries include a type other
                    // than CABCARD, and such a batch is not queued below.
                    bool isSameCab = countForCab == 1 ? true : false;
                    // Background generation starts only when there are no registration failures,
                    // at least one entry waits for a document, every waiting entry is CABCARD, and
                    // the batch is not already PROCESSING.
                    if (phxRegFailDtoList.Count == 0 
                        && passengerFleetDetails.Count > 0 
                        && !isSameCab 
                        && batchDto.STATUS != BatchCredentialStatus.PROCESSING)
                    {
                        // PROCESSING is saved before the work item is queued. A repeated request
                        // then finds this status and leaves the running batch untouched instead of
                        // starting a second run.
                        batchDto.STATUS = BatchCredentialStatus.PROCESSING;
                        batchDto.LastUpdUserid = webContext.UserId;
                        batchDto.LastUpdTs = DateTime.Now;
                        batchDto.OfficeId = webContext.OfficeId;
                        _batchDao.updateBatchByBatchId(batchDto);
                        // isComplete here only means the result message is shown; the documents
                        // themselves are produced later on the worker thread.
                        isComplete = true;
                        // The order list, session context, model must match the indexes 0, 1 and 2
                        // that generateReportAsync casts back, and the list is wrapped in a
                        // one-element object array.
                        var arrayList = new ArrayList();
                        arrayList.Add(McsIrCredAssignDtoList);
                        arrayList.Add(webContext.ToSessionContext());
                        arrayList.Add(model);
                        ThreadPool.QueueUserWorkItem(new WaitCallback(generateReportAsync), new object[] { arrayList });
                    }
                    else if (batchDto.STATUS != BatchCredentialStatus.PROCESSING)
                    {
                        // If at least one entry already has a document number and is Active or
                        // NotEligibleToPrint, the batch is closed with a success notification;
                        // otherwise it is closed as COMPLETE with no mail and no message.
                        if (McsIrCredAssignDtoList.Where(a => StringUtil.isNotBlank(a.DocRefNbr) // Checking Documents Generated only (if VIC missing it treated as complete)
                            && StringUtil.equalsIgnoreCaseOr(a.Status, CredentialDocumentStatus.Active, CredentialDocumentStatus.NotEligibleToPrint)).ToList().Count > 0)
                        {
                            batchDto.STATUS = BatchCredentialStatus.COMPLETE;
                            batchDto.LastUpdUserid = webContext.UserId;
                            batchDto.LastUpdTs = DateTime.Now;
                            batchDto.OfficeId = webContext.OfficeId;
                            _batchDao.updateBatchByBatchId(batchDto);
                            isComplete = true;
                            BR.AddPara(AppResources.lblUserId, batchDto.SubmittedBy);
                            BR.AddPara(AppResources.lblAccountNo, suppDto.AccountNbr);
                            BR.AddPara(AppResources.lblFleetNo, suppDto.FltNbr);
                            BR.AddPara(AppResources.lblFleetExpirationYear, suppDto.FltExpCcYy);
                            BR.AddPara(AppResources.lblFleetExpirationMonth, suppDto.FltExpMm);
                            BR.AddPara(AppResources.lblSuppNo, suppDto.SuppNbr);
                            // The totals come from counters held on webContext, not from the list
                            // counted above.
                            BR.TotalRecords = webContext.VehRequestedForCredAssign;
                            BR.SuccessRecords = webContext.VehWithCredAssignSuccessfull;
                            BR.SuccessFlag = true;
                            string emailAddress = getEmailAddrOfUser(batchDto.SubmittedBy);
                            senEmailForRCC(suppDto, model);
                            // Notification mail goes out only when the submitter's address is not
                            // blank, while senEmailForRCC above is called either way.
                            if (emailAddress.Trim() != "")
                                sendbatchNotificationMailAndCreateLogger(suppDto.AccountNbr, suppDto.FltNbr, suppDto.FltExpCcYy, (suppDto.FltExpMm),
                                    suppDto.SuppNbr, true, emailAddress, BR);
                        }
                        else
                        {
                            batchDto.STATUS = BatchCredentialStatus.COMPLETE;
                            batchDto.LastUpdUserid = webContext.UserId;
                            batchDto.LastUpdTs = DateTime.Now;
                            batchDto.OfficeId = webContext.OfficeId;
                            _batchDao.updateBatchByBatchId(batchDto);
                        }
                    }

                    // The IRPCRED15 message is added both when work was queued and when the batch
                    // was closed with documents found.
                    if (isComplete)
                        webContext.AppErrors.AddAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPCRED15));
                }
            }
            logger.info("Exiting CredentialAssignment.generateCredentialsORSendInfoMail");
        }

        /// <summary>
        /// Async method to generate the batch credentials and send notification to user
        /// </summary>
        /// <param name="obj">Fleet details and UserSessionContext Object</param>
        public void generateReportAsync(object obj)
        {
            logger.info("Entering CredentialAssignment.generateReportAsync");
            bool isComplete = true;
            int noofSuccessVeh = 0;
            int noofTotalVeh = 0;
            string emailAddress = string.Empty;
            int accountNo = 0;
            short fleetNo = 0;
            short expYear = 0;
            short expMonth = 0;
            int suppNo = 0;
            // Unpacks the argument built by generateCredentialsORSendInfoMail; any change to that
            // packing must be made in both places, or these casts throw.
            ArrayList obj1 = (ArrayList)((object[])obj)[0];
            List<McsIrCredAssignDto> McsIrCredAssignDtoList = (List<McsIrCredAssignDto>)obj1[0];
            // This local webContext hides the controller field of the same name, so every later
            // use in this method, including in catch, goes to the passed session object.
            SessionContext webContext = (SessionContext)obj1[1];
            CredentialAssignmentVM model = (CredentialAssignmentVM)obj1[2];
            // The supplement key is read from the session object rather than from the list or the
            // model.
            accountNo = webContext.getAccountNumber();
            fleetNo = webContext.getFleetNumber();
            expYear = webContext.getFleetExpCcYy();
            expMonth = webContext.getFleetExpMm();
            suppNo = webContext.getSupplementNbr();
            BatchResponse BR = new BatchResponse();
            BatchDto batchDto = null;
            SupplementDto suppDto = null;
            try
            {
                // Runs inside try so that a failed lookup still reaches catch and finally; if this
                // call throws, batchDto stays null and catch skips the status update.
                batchDto = _iBatchQueryService.fetchBatchRecord(accountNo, fleetNo, expYear, expMonth, (short)suppNo);
                suppDto = _iSupplementQueryService.getSupplement(accountNo, fleetNo,
                    expYear, expMonth, (short)suppNo);
                BR.AddPara(AppResources.lblUserId, batchDto.SubmittedBy);
                BR.AddPara(AppResources.lblAccountNo, accountNo);
                BR.AddPara(AppResources.lblFleetNo, fleetNo);
                BR.AddPara(AppResources.lblFleetExpirationYear, expYear);
                BR.AddPara(AppResources.lblflexpmm, expMonth);
                BR.AddPara(AppResources.lblSuppNo, suppNo);
                // emailAddress stays empty if anything before this call throws.
                emailAddress = getEmailAddrOfUser(batchDto.SubmittedBy);
                // Every entry is set to Active before generation, so the success count later
                // depends only on which entries end up with a DocRefNbr.
                McsIrCredAssignDtoList.ForEach(a => a.Status = CredentialDocumentStatus.Active);

                generateReports(McsIrCredAssignDtoList, null);
                // The run counts as failed if any entry still lacks a DocRefNbr after
                // generateReports; for example, 5 entries with 4 numbered gives isComplete false,
                // a FAILED batch, 5 total and 4 successful.
                if (McsIrCredAssignDtoList.Any(a => StringUtil.isBlank(a.DocRefNbr)))
                {
                    isComplete = false;
                }
                // Updating Session NBR if Session Nbr is not yet generated and Credential Generation is Successfull
                if (isComplete && suppDto != null)
                {
                    // A session number already set on the session object is kept; only 0 is
                    // replaced with the supplement's value.
                    if (webContext.SessionNbr == 0) webContext.SessionNbr = suppDto.SessionNbr;
                    _iSupplementCommandService.updateSupplementForCredential(suppDto, webContext, false);
                }
                if (batchDto != null)
                {
                    // The batch ends in COMPLETE or FAILED, which clears PROCESSING so that a
                    // later call to generateCredentialsORSendInfoMail can queue or close the batch
                    // again.
                    batchDto.STATUS = isComplete ? BatchCredentialStatus.COMPLETE : BatchCredentialStatus.FAILED;
                    batchDto.LastUpdUserid = webContext.UserId;
                    batchDto.LastUpdTs = DateTime.Now;
                    batchDto.OfficeId = webContext.OfficeId;
                    _batchDao.updateBatchByBatchId(batchDto);
                }
                noofTotalVeh = McsIrCredAssignDtoList.Count();
                noofSuccessVeh = McsIrCredAssignDtoList.Where(a => a.Status == CredentialDocumentStatus.Active
                && StringUtil.isNotBlank(a.DocRefNbr)).ToList().Count();
                // Reached only when no exception was thrown above; the catch path does not call
                // it.
                senEmailForRCC(suppDto, model);
            }
            catch (Exception e)
            {
                // On any exception the batch is marked FAILED and the counts are taken from the
                // list as it stands, so entries that already got an Active status and a DocRefNbr
                // still count as successes.
                isComplete = false;
                if (batchDto != null)
                {
                    batchDto.STATUS = BatchCredentialStatus.FAILED;
                    batchDto.LastUpdUserid = webContext.UserId;
                    batchDto.LastUpdTs = DateTime.Now;
                    batchDto.OfficeId = webContext.OfficeId;
                    _batchDao.updateBatchByBatchId(batchDto);
                }
                logger.debug("Exception in generateReportAsync" + e.Message);
                noofTotalVeh = McsIrCredAssignDtoList.Count();
                noofSuccessVeh = McsIrCredAssignDtoList.Where(a => a.Status == CredentialDocumentStatus.Active
                && StringUtil.isNotBlank(a.DocRefNbr)).ToList().Count();
            }
            finally
            {
                // The finally block sends the notification whatever the outcome, using the flag
                // and counts set above; if the exception came before the address lookup,
                // emailAddress is empty here.
                BR.SuccessFlag = isComplete;
                BR.TotalRecords = noofTotalVeh;
                BR.SuccessRecords = noofSuccessVeh;
                sendbatchNotificationMailAndCreateLogger(accountNo, fleetNo, expYear, expMonth, (short)suppNo, isComplete, emailAddress, BR);
            }
            logger.info("Exiting CredentialAssignment.generateReportAsync");

        }

        /// <summary>
        /// Filling Model Values for Display In View
        /// </summary>
        /// <param name="phxRegFailDto"></param>
        /// <param name="errors"></param>
        /// <param name="model"></param>
        private void fillMainPanelForLcs(PhxRegFailDto phxRegFailDto, AppErrors errors, ref CredentialAssignmentVM model)
        {
            logger.info("Entering CredentialAssignment.fillMainPanelForLcs");
            // Every lookup is keyed by the failure record's account, fleet, expiry and supplement
            // numbers, except the vehicle record, which is found through the vehicle supplement's
            // VehID.
            EntClientDto cltDto = _iCustomerQueryService.getEntClientDtoByCan(phxRegFailDto.AccountNo);
            VehicleSupplementDto vehicleSuppDto = _iVehicleQueryService.fetchVehicleSupplementDetails(phxRegFailDto.AccountNo, phxRegFailDto.FleetNo, phxRegFailDto.FltExpYr, phxRegFailDto.FltExpM, phxRegFailDto.SuppNo, phxRegFailDto.VehID);
            SupplementDto SuppDto = _iSupplementQueryService.getSupplement(phxRegFailDto.AccountNo, phxRegFailDto.FleetNo, phxRegFailDto.FltExpYr, phxRegFailDto.FltExpM, phxRegFailDto.SuppNo);
            EntInvoiceDto entInvoiceDto = _entInvoiceDao.fetchInvDtls(SuppDto.InvoiceNbrInd, "");
            VehicleDto vehicleDto = _iVehicleQueryService.fetchVehicleDetails(vehicleSuppDto.VehID);

            model.SuppDesc = _iCodeTableQueryService.getCodeTableDesc("SUPPTYPE", SuppDto.SuppTypeInd, webContext.UserLanguagePref);
            model.AccountNo = phxRegFailDto.AccountNo.ToString();
            // The fleet number is zero-padded to three digits, so 7 becomes "007".
            model.FleetNo = phxRegFailDto.FleetNo.ToString("000");
            if (cltDto.bussClient != null)
                model.LegalName = cltDto.bussClient.BussName;
            model.FlExpMn = phxRegFailDto.FltExpM.ToString();
            model.FlExpYr = phxRegFailDto.FltExpYr.ToString();
            model.SuppNo = phxRegFailDto.SuppNo.ToString();
            model.InvoiceDate = StringUtil.DateToString(entInvoiceDto.InvoiceDt);
            model.InvoiceNo = entInvoiceDto.InvoiceNo.ToString();

            // For supplement type "EOD" at Vehicle operation level, the code table description set
            // above is replaced by a resource label.
            if (StringUtil.equalsIgnoreCase(SuppDto.SuppTypeInd, "EOD") && StringUtil.equalsIgnoreCase(webContext.OperationLevel, ErrorCorrectionModule.Vehicle))
            {
                model.SuppDesc = AppResources.lblerrCorrDoVeh.ToUpper();
            }
            model.SuppStatus = _iCodeTableQueryService.getCodeTableDescWithHyphen("SUPPSTS", SuppDto.SuppStateInd, webContext.UserLanguagePref);
            model.SuppEffDate = StringUtil.DateToString(SuppDto.SuppEffDate);

            //Changed for fetching Vehicle count for the given supplement 
            if (model.totalNoOfVehicle == null)
            {
                // Runs only when the model carries no totalNoOfVehicle, so a value posted back
                // from the page is reused; otherwise the value is the number of records the
                // payment query returns for the supplement.
                model.totalNoOfVehicle = (_iPaymentQueryService.getPhxRegFailDtoListForVehicleCountOnCredetial(SuppDto.AccountNbr, SuppDto.FltNbr, SuppDto.FltExpCcYy,
                                      SuppDto.FltExpMm, SuppDto.SuppNbr).Count).ToString();
            }
            // totalNoOfVehicle must hold digits here, since Convert.ToInt32 throws FormatException
            // on other text.
            int TotalVeh = (model.totalNoOfVehicle != null ? Convert.ToInt32(model.totalNoOfVehicle) : 0);
            model.TotalVeh = TotalVeh;
            model.PaymentDate = StringUtil.DateToString(SuppDto.PayReceiptDt);
            RegistrantDto regDto = _registrantDao.fetchRegistrantDetails(vehicleSuppDto.getRegId());
            model.hfRegId = regDto.RegID.ToString();
            model.UnitNo = regDto.UnitNo;
            model.Vin = vehicleDto.VIN;
            model.SystemVin = vehicleDto.getPhoenixVehId().ToString();
            WeightGroupDto weightGroupDto = _weightGroupDao.fetchMaxWeightGroup(SuppDto.AccountNbr, SuppDto.FltNbr, regDto.WeightGroupNo, SuppDto.FltExpCcYy, SuppDto.FltExpMm, SuppDto.SuppNbr);
            if (weightGroupDto != null)
            {
                // Shows the weight group as the group number, the kilograms and getMaxGrossWgtQ
                // joined by hyphens; for example, group 3, 11000 kg and 24250 give
                // "3-11000-24250". It is left unset when no group is found.
                model.WeightGroupNo = weightGroupDto.getWgtGroupNbr().ToString() + "-" + Convert.ToString(weightGroupDto.MaxGrossWgtKgs) + "-" + Convert.ToString(weightGroupDto.getMaxGrossWgtQ());
            }
            // NoOfVehicle defaults to 1 when absent; together with isFirstVehicle, this value
            // decides below whether the delivery fields stay editable.
            int NoOfVeh = (model.NoOfVehicle != null ? Convert.ToInt32(model.NoOfVehicle) : 1);
            model.NoOfVeh = NoOfVeh;
            model.SSCNo = regDto.SSCNbr;
            // Each registrant credential value is copied into the model and marked disabled in
            // disabledFields; the SSC fields are locked only that way, while the others also set
            // their read-only flags.
            disabledFields[CelticGenericHtmlHelper.cIdForController(_CredentialAssignmentVMHelper, m => m.SSCNo).ToString()] = true;
            model.SSCDate = regDto.SSCDt;
            disabledFields[CelticGenericHtmlHelper.cIdForController(_CredentialAssignmentVMHelper, m => m.SSCDate).ToString()] = true;
            model.VicnNo = regDto.VICNNbr;
            disabledFields[CelticGenericHtmlHelper.cIdForController(_CredentialAssignmentVMHelper, m => m.VicnNo).ToString()] = true;
            isVicnNoReadOnly = true;

            model.PlateNo = regDto.PlateNbr;
            disabledFields[CelticGenericHtmlHelper.cIdForController(_CredentialAssignmentVMHelper, m => m.PlateNo).ToString()] = true;
            isPlateNoReadonly = true;
            model.PermitNo = regDto.TitleNo;
            disabledFields[CelticGenericHtmlHelper.cIdForController(_CredentialAssignmentVMHelper, m => m.PermitNo).ToString()] = true;
            isPermitNoReadOnly = true;
            model.StickerNo = regDto.StkrNbr;
            disabledFields[CelticGenericHtmlHelper.cIdForController(_CredentialAssignmentVMHelper, m => m.StickerNo).ToString()] = true;
            isStickerNoReadOnly = true;
            model.MV1 = regDto.MV1;
            disabledFields[CelticGenericHtmlHelper.cIdForController(_CredentialAssignmentVMHelper, m => m.MV1).ToString()] = true;
            isMV1ReadOnly = true;
            model.MV2 = regDto.MV2;
            disabledFields[CelticGenericHtmlHelper.cIdForController(_CredentialAssignmentVMHelper, m => m.MV2).ToString()] = true;
            isMV2ReadOnly = true;

            // Delivery settings are applied only when the supplement has an electronic delivery
            // type; type "E" also fills Email from RprntComment.
            if (StringUtil.isNotBlank(SuppDto.ElecDeliveryType))
            {
                model.selectEDC = SuppDto.ElecDeliveryType;
                if (model.selectEDC == "E")
                {
                    model.Email = SuppDto.RprntComment;
                }
                // When NoOfVeh is 1 and isFirstVehicle is set, both delivery fields are enabled;
                // otherwise the type is locked, and Email is locked only when the supplement
                // already holds a comment.
                if (StringUtil.ConvertToInt(model.NoOfVeh) == 1 && isFirstVehicle)
                {
                    model.isFirstVehicle = isFirstVehicle ? "Y" : "N";
                    disabledFields[CelticGenericHtmlHelper.cIdForController(_CredentialAssignmentVMHelper, m => m.selectEDC).ToString()] = false;
                    disabledFields[CelticGenericHtmlHelper.cIdForController(_CredentialAssignmentVMHelper, m => m.Email).ToString()] = false;
                }
                else//Second and subsequent vehicles
                {
                    disabledFields[CelticGenericHtmlHelper.cIdForController(_CredentialAssignmentVMHelper, m => m.selectEDC).ToString()] = true;
                    if (StringUtil.isNotBlank(SuppDto.RprntComment))
                        disabledFields[CelticGenericHtmlHelper.cIdForController(_CredentialAssignmentVMHelper, m => m.Email).ToString()] = true;
                }
            }


            if (model.IsForLcs == null)//Default value to occur, so that page gets display properly in view
            {
                model.IsForLcs = "Y";
            }
            // SuperRoles is a comma-separated setting; the user's role is compared with each entry
            // ignoring case, and a match sets btnCorrectInventory.
            string[] SuperRoles = Constants.UtilSettings.SuperRoles.Split(',');
            if (StringUtil.equalsIgnoreCaseOr(webContext.Role, SuperRoles))
            {
                model.btnCorrectInventory = true;
            }
            // Errors collected so far are copied into ModelState only when extractErrors returns a
            // non-null value.
            if(Constants.AppUtil.extractErrors(errors) != null)
            {
                _CoreUtil.setModelErrors(errors, this.ModelState);
            }
            logger.info("Exiting CredentialAssignment.fillMainPanelForLcs");
        }
    }
}
