/*
 * Runs the credential step for the invoices held in the web context. Each invoice number is used
 * as a correction id to load a supplement, and each vehicle on that supplement is checked for
 * plate status, registration-failure state and supporting documents before credential records are
 * retired or inserted. The per-vehicle pass writes into shared state (web context keys and
 * counters, the controller's errors collection, the view model's NEW_PLATE_F and two local flags),
 * and the last writer wins. After the loop, those flags pick one outcome: fill the main panel from
 * failed registrations, fill it from the first inserted credential, or finish the supplement and
 * redirect to the main menu. When the session already records inserted credentials, the whole pass
 * is skipped and the main panel is filled from stored records.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using IRPMvc.Core.Models;
using IRPMvc.Core.Util;
using Utility.Standard.Util;
using Unity;
using IRPServiceLayer.Standard.Service.ICommand;
using IRPServiceLayer.Standard.Service.IQuery;
using IRPServiceLayer.Standard.Util;
using Microsoft.AspNetCore.Http.Extensions;
using static Utility.Standard.Util.Constants;
using System.IO;
using GenDataLayer.Standard.Dao;
using IRPDataLayer.Standard.Dao;

using Utility.Core.Models.CredentialAssignment;
using Utility.Standard.Interface;
using Utility.Core.Util;
using Microsoft.AspNetCore.Mvc.Razor;
using IRPServiceLayer.Standard.Service;
using Utility.Standard.Dto.IRP;
using IRPServiceLayer.Standard.Enterprise.Service;
using Microsoft.AspNetCore.Html;

namespace IRPMvc.Core.Controllers
{
    public partial class CredentialAssignmentController : BaseController
    {
        /// <summary>
        /// Takes the view model by reference so the helpers it calls can set fields such as
        /// NEW_PLATE_F and redirectionToMainMenu on the instance the caller renders. Results go out
        /// through webContext, the errors collection and the model, not a return value. The only
        /// early return is the main-menu redirect near the end, which skips the final exit log.
        /// </summary>
        private void findVehicles(ref CredentialAssignmentVM model)
        {
            logger.info("Entering CredentialAssignment.findVehicles");
            // Invoice numbers are handled in ascending order. Each supplement overwrites the web
            // context keys, so the highest invoice processed decides which fleet and supplement
            // the post-loop steps use.
            List<int> lstOfCorrectionId = new List<int>();
            lstOfCorrectionId.AddRange(webContext.InvoiceNbrs.OrderBy((a => a)));
            // Collects the vehicles rejected for missing credential documents in the no-document
            // branch below.
            List<int> vehicleIdList = new List<int>();          
            // credAssignDone and canFillMain are only ever assigned as an opposite pair, so at
            // most one of them is true. The last vehicle to set them, across all supplements,
            // decides which post-loop branch runs.
            bool credAssignDone = false;
            bool canFillMain = false;
            bool isFRP = false;
            // Starts true and is replaced by each updateLcsInfo result. The value from the last
            // call is what updateSupplementStatus receives.
            bool stslStatus = true;
            // Set through a ref argument by updateSupplementStatus. It chooses between the
            // main-menu redirect and the IRPGEN003 message.
            bool isMainPanel = false;
            // Reassigned for every supplement, so after the loop it holds the last supplement's
            // value. That value lets the supplement-status update skip the vehicle-count limit.
            bool isMileageCheck = false;
            // The session flag is raised whenever a credential list is inserted. On re-entry this
            // sends control straight to refilling the main panel instead of repeating the insert
            // pass.
            if (!webContext.ToSessionContext().CredentialsInserted)
            {
                foreach (int correctionId in lstOfCorrectionId)
                {
                    // Defect #5956 Issue 1 Start
                    Utility.Standard.Dto.IRP.SupplementDto supplement = _iSupplementQueryService.getSupplement(correctionId);
                    // Correction details are looked up by the supplement's UId; only OperationType
                    // is used from them.
                    var correctionDetails = _correctionDao.getCorDetails(supplement.UId);
                    // Case-insensitive check. For example, SuppTypeInd "eod" with the mileage
                    // operation type gives true, and such a supplement skips the whole per-vehicle
                    // pass.
                    isMileageCheck = StringUtil.equalsIgnoreCase(supplement.SuppTypeInd,"EOD") && StringUtil.equalsIgnoreCase(correctionDetails.OperationType,Constants.ErrorCorrectionModule.Mileage);
                    // Points the web context at this supplement so helper calls inside the loop
                    // address it. The next supplement overwrites these values.
                    webContext.AccountNumber = supplement.AccountNbr;
                    webContext.FleetNumber = supplement.FltNbr;
                    webContext.FleetExpCcYy = supplement.FltExpCcYy;
                    webContext.FleetExpMm = supplement.FltExpMm;
                    webContext.SupplementNbr = supplement.SuppNbr;
                    webContext.SessionNbr = supplement.SessionNbr;
                    // The transaction id is looked up only while it is still zero, from the
                    // session number of the first supplement that reaches this point.
                    if (webContext.TransectionId == 0)
                    {
                        webContext.TransectionId = _iTransLogQueryService.getOldServiceTransId(webContext.SessionNbr);
                    }
                    // Defect #5956 Issue 1 End
                    if (!isMileageCheck)
                    {
                        // Vehicle rows of this supplement that take part in credentialing. The
                        // same query is run again after the loop body, once the rows may have
                        // changed.
                        Utility.Standard.Dto.IRP.VehicleSupplementDto[] vehicleSuppDto = _vehicleSupplementDao.fetchVehicleSuppDetailsForCredentials(supplement.AccountNbr, supplement.FltNbr, supplement.FltExpCcYy, supplement.FltExpMm, supplement.SuppNbr);
                     

                        // Runs before the per-vehicle loop, which reads each vehicle's
                        // registration-failure row near the end of its body.
                        InsertLcsInfoToPhxRegFailTableAndBatch(vehicleSuppDto, correctionId, ref model);
                      
                        var batch = _iBatchQueryService.fetchBatchRecord(Convert.ToInt32(webContext.AccountNumber), webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm, webContext.SupplementNbr);
                       
                        // For supplement types AXV, VCV, XFF, EOD and EOU, vehicles with service
                        // type AFF, AXF or VCF are dropped. Other supplement types keep every row.
                        if (StringUtil.equalsIgnoreCaseOr(supplement.SuppTypeInd, "AXV","VCV","XFF", "EOD", "EOU"))
                        {
                            var newFilteredList = vehicleSuppDto.Where(a => !StringUtil.equalsIgnoreCaseOr(a.SrvcTypeInd,"AFF", "AXF", "VCF" )).ToList();
                            vehicleSuppDto = newFilteredList.ToArray();
                        }

                        // Descending order on NewPlateF, so rows flagged "Y" are handled before
                        // rows flagged "N".
                        vehicleSuppDto = vehicleSuppDto.OrderByDescending((a => a.NewPlateF)).ToArray();
                        // For "PRINT" we need to get the File containing the invoice number.
                        var entInvoiceDet = _entInvoiceDao.fetchInvDtls(correctionId, "");

                        // model.NEW_PLATE_F is one field reassigned for every vehicle. Calls later
                        // in the same iteration see this vehicle's value, and after the loop it
                        // holds the last vehicle's value.
                        for (int index = 0; index < vehicleSuppDto.Length; ++index)
                        {
                            // Three plate rules by supplement type: VCV falls to the final else,
                            // RWC has its own branch, and every other type compares against the
                            // vehicle's previous registrant.
                            if (!StringUtil.equalsIgnoreCaseOr(supplement.SuppTypeInd, "VCV", "RWC"))
                            {
                                int num = vehicleSuppDto[index].SuppNo - 1;
                                RegistrantDto selectedsuppRegistrant = null;
                                VehicleSupplementDto vehicleSupplementDto = null;
                                // For types other than AAC, AFL, AVE and AXV, the row one sequence
                                // earlier (SeqNo - 1) is fetched. For those four types it stays
                                // null, so no previous registrant is compared.
                                if (!StringUtil.equalsIgnoreCaseOr(supplement.SuppTypeInd, "AAC", "AFL", "AVE" , "AXV"))
                                {
                                    vehicleSupplementDto = _vehicleSupplementDao.getVehicleSupplementDetailsWithSeqNbr(vehicleSuppDto[index].AccountNo, vehicleSuppDto[index].FleetNo, vehicleSuppDto[index].FltExpYr, vehicleSuppDto[index].FltExpM, vehicleSuppDto[index].VehID, vehicleSuppDto[index].SeqNo - 1);
                                }
                            

                                RegistrantDto registrant = _registrantDao.fetchRegistrantDetails(vehicleSuppDto[index].RegId);
                                // EOU also skips the previous-registrant lookup, so it always
                                // takes the else branch below.
                                if (vehicleSupplementDto != null && !StringUtil.equalsIgnoreCaseOr(supplement.SuppTypeInd, "EOU"))
                                {
                                    selectedsuppRegistrant = _registrantDao.fetchRegistrantDetails(vehicleSupplementDto.RegId);
                                }
                               
                                if (selectedsuppRegistrant != null)
                                {
                                    // If the plate number matches the previous registrant's, the
                                    // result is "N" even when the flags say "Y". Otherwise it is
                                    // "Y" if either flag is "Y", else "N".
                                    model.NEW_PLATE_F = registrant.PlateNbr == selectedsuppRegistrant.PlateNbr ? "N" : vehicleSuppDto[index].NewPlateF == "Y" || vehicleSuppDto[index].ExistingPlateF == "Y" ? "Y" : "N";
                                   
                                                                   
                                }
                                else
                                {
                                    // With no previous registrant, the result is "Y" if either
                                    // flag is "Y"; otherwise NewPlateF is copied as-is, so "A"
                                    // stays "A". AXV and EOU are then forced to "Y".
                                    model.NEW_PLATE_F = vehicleSuppDto[index].ExistingPlateF == "Y" || vehicleSuppDto[index].NewPlateF == "Y" ? "Y" : vehicleSuppDto[index].NewPlateF;
                                    if (StringUtil.equalsIgnoreCaseOr(supplement.SuppTypeInd, "AXV", "EOU"))
                                    {
                                        model.NEW_PLATE_F = "Y";
                                    }
                                }
                            }
                            else if (StringUtil.equalsIgnoreCaseOr(supplement.SuppTypeInd, "RWC"))
                            {
                                // For RWC with an existing plate, the result starts as "Y". It
                                // drops to "N" only when all three hold: a previous-year fleet
                                // exists, the registrant of the supplement that added the vehicle
                                // has the same plate number (case-insensitive), and that
                                // supplement's failure row has status "P".
                                if (vehicleSuppDto[index].ExistingPlateF == "Y")
                                {
                                    model.NEW_PLATE_F = "Y";
                                    var fleetDetails = _iFleetQueryService.fetchFleetDtoPreviousYear(vehicleSuppDto[index].AccountNo, vehicleSuppDto[index].FleetNo, vehicleSuppDto[index].FltExpYr, vehicleSuppDto[index].FltExpM);

                                    if (fleetDetails != null)
                                    {
                                        VehicleDto originalVehicleDetails = _iVehicleQueryService.fetchVehicleDetails(vehicleSuppDto[index].VehID, vehicleSuppDto[index].SeqNo);
                                        RegistrantDto criteriaregistrant = _registrantDao.fetchRegistrantDetails(vehicleSuppDto[index].RegId);
                                        // Finds the supplement in which this vehicle was added to
                                        // the account and fleet. Its registrant and failure row
                                        // are compared below.
                                        var suppDetails = _vehicleSupplementDao.fetchVehicleSuppDtoInWhichVehIsAdded(vehicleSuppDto[index].AccountNo, vehicleSuppDto[index].FleetNo, vehicleSuppDto[index].VehID);

                                        if (suppDetails != null)
                                        {
                                            var originalVehicleRegistrantDTO = _registrantDao.fetchRegistrantDetails(suppDetails.RegId);

                                            if (originalVehicleRegistrantDTO != null && StringUtil.equalsIgnoreCase(originalVehicleRegistrantDTO.PlateNbr, criteriaregistrant.PlateNbr))
                                            {
                                                var originalPhxRegFailDTO = _phxRegFailDao.getPhxRegFailDto(suppDetails.AccountNo, suppDetails.FleetNo, suppDetails.FltExpYr, suppDetails.FltExpM, suppDetails.SuppNo, suppDetails.VehID);
                                                if (originalPhxRegFailDTO != null && StringUtil.equalsIgnoreCase(originalPhxRegFailDTO.RegStatus, "P"))
                                                {
                                                    model.NEW_PLATE_F = "N";
                                                }
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    // RWC without an existing plate keeps the vehicle's own
                                    // NewPlateF value.
                                    model.NEW_PLATE_F = vehicleSuppDto[index].NewPlateF == "Y" ? "Y" : vehicleSuppDto[index].NewPlateF;
                                }
                            }
                            else
                                model.NEW_PLATE_F = vehicleSuppDto[index].ExistingPlateF == "Y" || vehicleSuppDto[index].NewPlateF == "Y" ? "Y" : vehicleSuppDto[index].NewPlateF;
                            // Re-reads this vehicle's row within the supplement by its keys. The
                            // credential logic below works from this row, not the loop row.
                            VehicleSupplementDto vehicleSuppDetails = _iVehicleQueryService.fetchVehicleSupplementDetails(supplement.AccountNbr, supplement.FltNbr, supplement.FltExpCcYy, supplement.FltExpMm, supplement.SuppNbr, vehicleSuppDto[index].VehID);
                            RegistrantDto registrantDto = _registrantDao.fetchRegistrantDetails(vehicleSuppDetails.RegId);
                            VehicleDto vehicleDetails = _iVehicleQueryService.fetchVehicleDetails(vehicleSuppDetails.VehID);
                            // The failure row picks the path. Present with a blank status leads to
                            // credential creation. Absent or non-blank leads to the else branch,
                            // which acts only on status "F".
                            var phxRegFailDto = _phxRegFailDao.getPhxRegFailDto(supplement.AccountNbr, supplement.FltNbr, supplement.FltExpCcYy, supplement.FltExpMm, supplement.SuppNbr, vehicleSuppDetails.VehID);
                            if (phxRegFailDto != null && StringUtil.isBlank(phxRegFailDto.RegStatus))
                            {

                                // Candidate credential documents for this vehicle. An empty list
                                // means nothing is to be issued.
                                List<McsIrCredAssignDto> mcsIrCredAssignDtoList = convertToMcsIrCredAssignDto(vehicleSuppDetails, vehicleDetails, supplement);

                                registrantDto.getRegIssDt();

                                // Enters when the registration issue date is unset
                                // (DateTime.MinValue), when the supplement type is AJU, DEV or
                                // RCC, or when the vehicle service type is DEV or AJU. It also
                                // enters for an EOD supplement with service type AAC or AFL. A
                                // vehicle with an issue date on a plain supplement type does not
                                // enter.
                                if (!(registrantDto.getRegIssDt() != DateTime.MinValue && !StringUtil.equalsIgnoreCaseOr(supplement.SuppTypeInd, "AJU","DEV","RCC") && !(StringUtil.equalsIgnoreCaseOr(vehicleSuppDetails.SrvcTypeInd,"DEV", "AJU"))) || (StringUtil.equalsIgnoreCase(supplement.SuppTypeInd,"EOD") && StringUtil.equalsIgnoreCaseOr(vehicleSuppDetails.SrvcTypeInd,"AAC", "AFL")))
                                {
                                    // Counts the vehicle as requested when it has candidates and
                                    // is not RST. The final else of the insert branches undoes
                                    // this when nothing is inserted.
                                    if (mcsIrCredAssignDtoList.Count > 0)
                                    {
                                        if (vehicleSuppDto[index].SrvcTypeInd != "RST")
                                        {
                                            webContext.VehRequestedForCredAssign++;
                                        }
                                    }

                                    // If reissue credential (expired plate)
                                    List<McsIrCredAssignDto> existingCredentialMcsIrCredAssignDtoList = _iMcsIrCredAssignQueryService.getMcsIrCredAssignDtoList(supplement.AccountNbr, supplement.FltNbr, supplement.FltExpCcYy, supplement.FltExpMm, supplement.SuppNbr, vehicleSuppDetails.VehID);

                                    // Every stored credential row for this vehicle is marked "D"
                                    // with the current time and user before any new insert, so a
                                    // reissue does not leave the old rows as they were.
                                    foreach (McsIrCredAssignDto mcsIrCredAssignDto in existingCredentialMcsIrCredAssignDtoList)
                                    {
                                        mcsIrCredAssignDto.Status = "D";
                                        mcsIrCredAssignDto.LastUpdTs = DateTime.Now;
                                        mcsIrCredAssignDto.LastUpdUserid = webContext.UserId;
                                        _iMcsIrCredAssignCommandService.updateMcsIrCredAssignDto(mcsIrCredAssignDto);
                                    }

                                    // The document check is bypassed when the
                                    // SkipDocumentRequirment setting is "Y".
                                    if (StringUtil.equalsIgnoreCase(Constants.IrpSettings.SkipDocumentRequirment,"Y") || _iDocumentQueryService.CheckDocumentForCredentialForVehicle(supplement.AccountNbr, supplement.FltNbr, supplement.SuppNbr, supplement.FltExpCcYy, supplement.FltExpMm, vehicleSuppDetails.VehID))
                                    {
                                        if (mcsIrCredAssignDtoList.Count > 0)
                                        {
                                            // Single cab-card case: the vehicle has no new plate
                                            // or sticker, and no vehicle in this supplement's
                                            // filtered list has NewPlateF "Y". This is the only
                                            // branch that can print immediately.
                                            if (mcsIrCredAssignDtoList.Count == 1 && mcsIrCredAssignDtoList[0].DocType.Equals(Constants.CredentialDocumentTypes.CABCARD) && !vehicleSuppDetails.NewPlateF.Equals("Y") && !vehicleSuppDetails.NewStkrF.Equals("Y") && !vehicleSuppDto.Any(a => a.NewPlateF.Equals("Y")))
                                            {
                                                // Inserts first, then raises the session flag that
                                                // sends later calls to the already-inserted path.
                                                _iMcsIrCredAssignCommandService.insertMcsIrCredAssignDtoList(mcsIrCredAssignDtoList, webContext.ToSessionContext());
                                                webContext.ToSessionContext().CredentialsInserted = true;
                                                webContext.AccountNumber = supplement.AccountNbr;
                                                webContext.FleetNumber = supplement.FltNbr;
                                                webContext.FleetExpCcYy = supplement.FltExpCcYy;
                                                webContext.FleetExpMm = supplement.FltExpMm;


                                                // FRP status is stored for this supplement now and
                                                // computed again after the loop from the web context
                                                // keys.
                                                isFRP = _iFleetSupplementQueryService.isFRPFleet(supplement.AccountNbr, supplement.FltNbr, supplement.FltExpCcYy, supplement.FltExpMm);

                                                webContext.ToSessionContext().IsFRPFleet = isFRP;

                                                //Added for print pending chase supplement after there inventory is available
                                                mcsIrCredAssignDtoList[0].Status = Constants.CredentialDocumentStatus.Active;


                                                // Active is set on the first list item after the
                                                // insert call, so the calls below receive it.
                                                // Registration details and sales tax are updated
                                                // only when the vehicle's NewPlateF is "N".
                                                if (vehicleSuppDetails.NewPlateF.Equals("N"))
                                                {
                                                    CredencialAssignment credencialAssignment = _iUnityContainer.Resolve<CredencialAssignment>();
                                                    credencialAssignment.updateRegistrationDetailsForCredentials(registrantDto, mcsIrCredAssignDtoList, vehicleSuppDetails, webContext.ToSessionContext());
                                                    InsertSalesTaxDetails(vehicleSuppDetails,registrantDto, supplement, model);
                                                }
                                                webContext.SupplementNbr = supplement.SuppNbr;
                                                // Prints immediately only while the hidden popup
                                                // count is below the batch limit. For example, count
                                                // 3 with limit 10 prints and adds one success; count
                                                // 10 prints nothing here.
                                                if (StringUtil.ConvertToInt(model.hfvehCountForprintingPopUp) < StringUtil.ConvertToInt(Constants.UtilSettings.NoOfVehicleLimitForBatchCredential))
                                                {
                                                    //JNE-1780 for field name changes
                                                    generateReports(mcsIrCredAssignDtoList, null);
                                                    // For Print success used in text showing (Credential was successfully printed for 1 vehicle)
                                                    webContext.VehWithCredAssignSuccessfull++;
                                                }
                                                // The failure row is updated last, after any
                                                // printing.
                                                updatePhxRegDto(phxRegFailDto);
                                            }
                                            else if (mcsIrCredAssignDtoList.Count == 1 && mcsIrCredAssignDtoList[0].DocType.Equals(Constants.CredentialDocumentTypes.CABCARD) && vehicleSuppDetails.NewStkrF.Equals("Y"))
                                            {
                                                // Cab card with a new sticker: inserted, but
                                                // printing is left to the confirm screen that
                                                // credAssignDone leads to.
                                                _iMcsIrCredAssignCommandService.insertMcsIrCredAssignDtoList(mcsIrCredAssignDtoList, webContext.ToSessionContext());
                                                webContext.ToSessionContext().CredentialsInserted = true;
                                                credAssignDone = true;
                                                canFillMain = false;
                                                //* Fill the stickers information in a screen along with plates and registration document
                                            }
                                            else if (mcsIrCredAssignDtoList.Count > 1 || StringUtil.equalsIgnoreCaseOr(vehicleSuppDetails.SrvcTypeInd,"RST"))
                                            {
                                                // Several documents, or an RST service, are inserted
                                                // for the confirm screen in the same way.
                                                _iMcsIrCredAssignCommandService.insertMcsIrCredAssignDtoList(mcsIrCredAssignDtoList, webContext.ToSessionContext());
                                                webContext.ToSessionContext().CredentialsInserted = true;
                                                credAssignDone = true;
                                                canFillMain = false;
                                                /* Fill the document information in a screen along with plates and stickers information
                                                 */
                                            }
                                            else
                                            {
                                                webContext.VehRequestedForCredAssign--; // Since affecting the count without entering into the condition
                                            }
                                        }
                                        else
                                        {
                                            // No candidates: for DEV or EOU service, LCS info is
                                            // updated and its result replaces stslStatus.
                                            if (StringUtil.equalsIgnoreCaseOr(vehicleSuppDetails.SrvcTypeInd,"DEV", "EOU"))
                                            {
                                                stslStatus = updateLcsInfo(supplement.AccountNbr, supplement.FltNbr, supplement.FltExpCcYy, supplement.FltExpMm, supplement.SuppNbr, vehicleSuppDetails, ref model);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // 4209 - If no Document Present and no credential records created wheather it is stkr/plate or reissue
                                        if (!StringUtil.equalsIgnoreCaseOr(vehicleSuppDetails.SrvcTypeInd,"DEV"))
                                        {
                                            // Non-DEV vehicles without documents are recorded and
                                            // reported with their unit number through IRPCRED43.
                                            // No credential rows are inserted for them.
                                            vehicleIdList.Add(vehicleSuppDto[index].VehID);
                                            errors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPCRED43,new string[]{registrantDto.UnitNo}));
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // Only status "F" is acted on; any other non-blank status leaves
                                // the vehicle untouched.
                                if (phxRegFailDto.RegStatus.Equals("F"))
                                {
                                    // DEV and EOU are handled the same way as in the no-candidate
                                    // case above.
                                    if (StringUtil.equalsIgnoreCaseOr(vehicleSuppDetails.SrvcTypeInd,"DEV", "EOU"))
                                    {
                                        stslStatus = updateLcsInfo(supplement.AccountNbr, supplement.FltNbr, supplement.FltExpCcYy, supplement.FltExpMm, supplement.SuppNbr, vehicleSuppDetails, ref model);
                                    }
                                    else
                                    {
                                        // When documents are skipped or absent, stored credential
                                        // rows are retired to "D".
                                        if (StringUtil.equalsIgnoreCase(Constants.IrpSettings.SkipDocumentRequirment,"Y") || !_iDocumentQueryService.CheckDocumentForCredentialForVehicle(supplement.AccountNbr, supplement.FltNbr, supplement.SuppNbr, supplement.FltExpCcYy, supplement.FltExpMm, vehicleSuppDetails.VehID))
                                        {
                                            List<McsIrCredAssignDto> mcsIrCredAssignDtoListInDB = _iMcsIrCredAssignQueryService.getMcsIrCredAssignDtoList(supplement.AccountNbr, supplement.FltNbr, supplement.FltExpCcYy, supplement.FltExpMm, supplement.SuppNbr, vehicleSuppDetails.VehID);
                                            foreach (McsIrCredAssignDto mcsIrCredAssignDto in mcsIrCredAssignDtoListInDB)
                                            {
                                                mcsIrCredAssignDto.Status = "D";
                                                mcsIrCredAssignDto.LastUpdTs = DateTime.Now;
                                                mcsIrCredAssignDto.LastUpdUserid = webContext.UserId;
                                                _iMcsIrCredAssignCommandService.updateMcsIrCredAssignDto(mcsIrCredAssignDto);
                                            }
                                        }
                                        // When documents are skipped or present, the main panel is
                                        // filled after the loop. With the skip setting "Y", both
                                        // this block and the retirement above run.
                                        if (StringUtil.equalsIgnoreCase(Constants.IrpSettings.SkipDocumentRequirment,"Y") || _iDocumentQueryService.CheckDocumentForCredentialForVehicle(supplement.AccountNbr, supplement.FltNbr, supplement.SuppNbr, supplement.FltExpCcYy, supplement.FltExpMm, vehicleSuppDetails.VehID))
                                        {
                                            canFillMain = true;
                                            credAssignDone = false;
                                        }
                                    }
                                }
                            }

                        }
                    }
                    // EOU supplements are closed here, after all vehicles. A trans-log entry is
                    // written with the supplement before the change ("B") and another after it
                    // ("A"). Mileage supplements are EOD, so they take the else branch.
                    if(StringUtil.equalsIgnoreCase(supplement.SuppTypeInd,"EOU")){
                        _irpTransLog.insertTransLog( webContext.ToSessionContext(), webContext.ToSessionContext().getTransectionId() , DBTablesNames.MCS_IR_SUP, "U", "B", GenServiceLayer.Standard.Util.TransLog.MICRO_PAYMENT_PROCESS,supplement.getString());
                        supplement.SuppStateInd = "C";
                        supplement.LastUpdTs = DateTime.Now;
                        supplement.LastUpdUserId = webContext.UserId;
                        supplement.OfficeId = webContext.OfficeId;
                        supplement.WorkStationId = webContext.WorkstationId;
                        _supplementDao.updateSupplementForCredential(supplement);

                        // recording trans log for supplement update
                        _irpTransLog.insertTransLog( webContext.ToSessionContext(), webContext.ToSessionContext().getTransectionId() , DBTablesNames.MCS_IR_SUP, "U", "A", GenServiceLayer.Standard.Util.TransLog.MICRO_PAYMENT_PROCESS,supplement.getString());

                    }
                    else{
                        // Re-reads the vehicle rows, since the loop above may have changed them.
                        var vehicleSuppList = _vehicleSupplementDao.fetchVehicleSuppDetailsForCredentials(supplement.AccountNbr, supplement.FltNbr, supplement.FltExpCcYy, supplement.FltExpMm, supplement.SuppNbr);
                        // An empty list also passes All. The two flags carry over from earlier
                        // supplements, so an earlier vehicle can block this step.
                        if(vehicleSuppList.All(a=> a.NewPlateF.Equals("A")) && !canFillMain && !credAssignDone)
                        {
                            if (_iDocumentQueryService.CheckDocumentForCredential(supplement.AccountNbr, supplement.FltNbr, supplement.SuppNbr, supplement.FltExpCcYy, supplement.FltExpMm))
                            {
                                // At or above the batch limit, credentials are generated or mailed
                                // for this supplement. Below it, the supplement is updated with
                                // false.
                                if (!(StringUtil.ConvertToInt(model.hfvehCountForprintingPopUp) < StringUtil.ConvertToInt(Constants.UtilSettings.NoOfVehicleLimitForBatchCredential)))
                                {
                                    generateCredentialsORSendInfoMail(ref model, supplement);
                                }
                                else
                                {
                                    _iSupplementCommandService.updateSupplementForCredential(supplement, webContext.ToSessionContext(), false);
                                }

                            }

                        }
                    }

                }
                // Post-loop keys come from the web context, which was last set by the final
                // supplement handled.
                int accountNbr = webContext.AccountNumber;
                short fleetNbr = webContext.FleetNumber;
                short fleetExpCcYy = webContext.FleetExpCcYy;
                short fleetExpMm = webContext.FleetExpMm;
                short supplementNbr = webContext.SupplementNbr;
                // FRP status is computed again for the post-loop fleet and stored on the session.
                isFRP = _iFleetSupplementQueryService.isFRPFleet(accountNbr, fleetNbr, fleetExpCcYy, fleetExpMm);
                webContext.ToSessionContext().IsFRPFleet = isFRP;
                // Defect #5956 Issue 1  End 

                // Defect #5956 Issue 1 Start
                if (canFillMain)
                {
                    // Fill-main path: only vehicles flagged "Y" for a new plate are checked for
                    // documents.
                    Utility.Standard.Dto.IRP.VehicleSupplementDto[] vehicleSuppDetailsList = _vehicleSupplementDao.fetchVehicleSuppDetailsForCredentials(accountNbr, fleetNbr, fleetExpCcYy, fleetExpMm, supplementNbr);
                    // If no vehicle is flagged "Y", All is true over the empty array and no error
                    // is added.
                    Utility.Standard.Dto.IRP.VehicleSupplementDto[] vehicleSuppDto = vehicleSuppDetailsList.Where(a => a.NewPlateF.Equals("Y")).ToArray();

                    //Replaced mcssupp.getSuppStatusInd() in place of mcssupp.getNewPlateF()

                    if (!vehicleSuppDto.All(a => _iDocumentQueryService.CheckDocumentForCredential(a.AccountNo, a.FleetNo, a.SuppNo, a.FltExpYr, a.FltExpM)))
                    {
                        // IRPCRED13 is added once, however many vehicles lack documents.
                        errors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPCRED13));
                    }

                    List<PhxRegFailDto> phxRegFailDtoList = _phxRegFailDao.getPhxRegFailDtoList(accountNbr, fleetNbr, fleetExpCcYy, fleetExpMm, supplementNbr);
                    // Only failure rows with status "F" are considered. Each one with documents
                    // fills the main panel for LCS, one call per row.
                    List<PhxRegFailDto> phxRegFailExpiredDtos = phxRegFailDtoList.Where(a => a.RegStatus.Equals("F")).ToList();

                    foreach (PhxRegFailDto existingPhxregfail in phxRegFailExpiredDtos)
                    {
                        if (_iDocumentQueryService.CheckDocumentForCredentialForVehicle(existingPhxregfail.AccountNo, existingPhxregfail.FleetNo, existingPhxregfail.SuppNo, existingPhxregfail.FltExpYr, existingPhxregfail.FltExpM, existingPhxregfail.VehID))
                        {
                            fillMainPanelForLcs(existingPhxregfail, errors, ref model);
                        }
                    }
                }
                else if (credAssignDone)
                {
                    // 4355 Redirecting it to confirm screen to fill details of cred docs reg sticker and issue date
                    McsIrCredAssignDto mcsIrCredAssignDto = _mcsIrCredAssignDao.getFirstRecordForCredentialAssignment(accountNbr, fleetNbr, fleetExpCcYy, fleetExpMm, supplementNbr);
                    // Confirm-screen path: with no credential record the panel is not filled, but
                    // errors are still pushed.
                    if (mcsIrCredAssignDto != null) fillMainPanel(mcsIrCredAssignDto, errors,false, ref model);
                    webContext.AppErrors.AddAppErrors(errors);
                }
                else
                {
                    // Errors collected so far are pushed before the supplement is re-read.
                    webContext.AppErrors.AddAppErrors(errors);
                    Utility.Standard.Dto.IRP.SupplementDto supplement = _supplementDao.getSupplement(accountNbr, fleetNbr, fleetExpCcYy, fleetExpMm, supplementNbr);

                    // Runs for a supplement in state "P", or whenever invoice numbers are present.
                    if (supplement.SuppStateInd == "P" || webContext.InvoiceNbrs.Count > 0)
                    {
                        // A mileage supplement updates its status regardless of the batch vehicle
                        // limit.
                        if (isMileageCheck || StringUtil.ConvertToInt(model.hfvehCountForprintingPopUp) < StringUtil.ConvertToInt(Constants.UtilSettings.NoOfVehicleLimitForBatchCredential))
                        {
                            // May set isMainPanel, which decides between the main-menu redirect
                            // and the IRPGEN003 message.
                            updateSupplementStatus(stslStatus, supplement, ref model, ref isMainPanel);
                        }
                    }
                    
                    if (!isMainPanel)
                    {
                        // Credentials are generated or mailed only while no ActiveX print script
                        // is set, passing no supplement.
                        if (webContext.ScriptToOpenActiveXForCredential == null)
                        {
                            generateCredentialsORSendInfoMail(ref model, null);
                        }
                        int vehRequestedForCredAssign = webContext.VehRequestedForCredAssign; 
                        // Summary message example: 3 requested and 2 successful gives the values
                        // 3, 2 and 1. It is skipped when nothing was requested or the batch limit
                        // is reached.
                        if (StringUtil.ConvertToInt(vehRequestedForCredAssign.ToString()) > 0 && StringUtil.ConvertToInt(model.hfvehCountForprintingPopUp) < StringUtil.ConvertToInt(Constants.UtilSettings.NoOfVehicleLimitForBatchCredential))
                        {
                            errors.addAppError((Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.GEN1306, new string[]{webContext.VehRequestedForCredAssign.ToString(),webContext.VehWithCredAssignSuccessfull.ToString(),(webContext.VehRequestedForCredAssign - webContext.VehWithCredAssignSuccessfull).ToString()})).getMessage());
                        }
                        else
                        {
                            // Direct payments get IRPPAY57 when no summary is shown.
                            if (webContext.IsDirectPayment == "Y")  errors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPPAY57));
                        }
                        webContext.AppErrors.AddAppErrors(errors);
                            // Sets the redirect flag and returns at once, skipping the closing log
                            // line.
                            model.redirectionToMainMenu = true;
                            logger.info("CredentialAssignment.findVehicles - redirectionToMainMenu = true");
                        logger.info("Exiting CredentialAssignment.findVehicles - !fillforNext");                                                
                        return;
                    }
                    else
                    {
                        // Main panel shown: IRPGEN003 goes straight to the web context's error
                        // list.
                        webContext.AppErrors.AddAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPGEN003));
                    }
                }

            }
            else
            {
                // Already-inserted path: the first credential record for the context's current
                // keys fills the panel. When none exists, only the errors are pushed.
                McsIrCredAssignDto mcsIrCredAssignDto = _mcsIrCredAssignDao.getFirstRecordForCredentialAssignment(webContext.AccountNumber,
                    webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm, webContext.SupplementNbr);

                if (mcsIrCredAssignDto != null) fillMainPanel(mcsIrCredAssignDto, errors,false, ref model);
                webContext.AppErrors.AddAppErrors(errors);
            }

            logger.info("Exiting CredentialAssignment.findVehicles");
        }
    }
}
