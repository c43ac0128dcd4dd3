/*
 * Builds the vehicle and fleet document-type dropdowns for a web-processing supplement, checks
 * whether a VIN's vehicle already has credential documents, and routes custom submit actions to
 * their upload handlers. bindDocumentList reads account, fleet, expiration and supplement keys
 * from a '#'-delimited hidden grid value and writes them back onto the model. It then starts from
 * the required-document lists for each status and filters them by base jurisdiction, demo mode,
 * intrastate flag, supplement type and vehicle weight. For external users it also sets
 * webContext.IsIntrastateFleet, which its own later filtering reads. isVINPresent reports through
 * the caller's AppErrors rather than a return value.
 */
using IRPMvc.Core.Util;
using IRPServiceLayer.Standard.Service.ICommand;
using IRPServiceLayer.Standard.Service.IQuery;
using IRPUICOutbound.Standard;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using Newtonsoft.Json;
using Serilog;
using System;
using System.Collections.Generic;
using System.Linq;
using Utility.Core.Models.WebProcessing;
using Utility.Core.Util;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;
using RMSAgent.Standard;
using static Utility.Standard.Util.Constants;

namespace IRPMvc.Core.Controllers
{
    public partial class WebProcessingController : BaseController
    {
        /// <summary>
        /// Returns the same model it was given, with keys, VIN, panel flag and both dropdown lists
        /// filled in. The vehicle list is built first; the fleet list is built next; vehicle
        /// records then trim the vehicle list further before both lists are turned into
        /// SelectListItems.
        /// </summary>
        public SubmitVM bindDocumentList(SubmitVM mdlSubmit)
        {
            SessionContext ctx = webContext.ToSessionContext();
            AppErrors appErrors = new AppErrors();
            mdlSubmit.documentNamelist = new List<SelectListItem>();
            List<SelectListItem> selectList1 = new List<SelectListItem>(); //Vehicle Document
            List<SelectListItem> selectList2 = new List<SelectListItem>(); //Fleet Document

            // These defaults stay in effect when the hidden value is null or has too few fields,
            // and the zero keys are still passed to fetchVehicleSuppDetails below.
            int accountNo = 0; short fleetNo = 0; short fltExpcc = 0; short fltExpMm = 0; short suppNo = 0;
            string vehDocSupp = string.Empty; string fleetType = string.Empty;
            string fleetDocSupp = string.Empty; string vehicleSupptype = string.Empty;
            string gridHiddenValues = string.Empty;//-1#1#2020#01#
            if (mdlSubmit.gridHiddenValues != null)
            {
                gridHiddenValues = mdlSubmit.gridHiddenValues;
                string[] result = gridHiddenValues.Split('#');
                // At least six fields are needed. For example, "12#3#2024#6#7#AAC" gives account
                // 12, fleet 3, year 2024, month 6, supplement 7 and type AAC. Five or fewer fields
                // leave every key at zero and the type empty.
                if (result.Count() > 5)
                {
                    accountNo = StringUtil.ConvertToInt(result[0]);
                    fleetNo = StringUtil.ConvertToShort(result[1]);
                    fltExpcc = StringUtil.ConvertToShort(result[2]);
                    fltExpMm = StringUtil.ConvertToShort(result[3]);
                    suppNo = StringUtil.ConvertToShort(result[4]);
                    vehicleSupptype = result[5].ToString();

                    // Only external users read the seventh field. For internal users fleetType
                    // stays empty.
                    if (!webContext.IsInternal && result.Count() > 6)
                    {
                        fleetType = result[6].ToString();
                    }

                    // FleetNbr and FltExpMm are stored as strings after passing through short, so
                    // a month of "06" comes back as "6".
                    mdlSubmit.AccountNo = accountNo;
                    mdlSubmit.FleetNbr = fleetNo.ToString();
                    mdlSubmit.FltExpYear = fltExpcc;
                    mdlSubmit.FltExpMm = fltExpMm.ToString();
                    mdlSubmit.SupplementNo = suppNo;
                }

            }

            // For external users the flag is recomputed on every call, and an empty fleetType sets
            // it to false. Internal users keep whatever value webContext already holds. The flag
            // decides the filter at the intrastate check further down.
            if (!webContext.IsInternal)
            {
                if (StringUtil.equalsIgnoreCaseOr(fleetType, new[] { Constants.CMVFleetTypes.Full_Fee_Fleet, Constants.CMVFleetTypes.Full_Fee_Power, Constants.CMVFleetTypes.Foreign_Power_Fleet, Constants.CMVFleetTypes.Logo_Fleet_Type, Constants.CMVFleetTypes.Permanent_Trailer_Fleet, Constants.CMVFleetTypes.Rental_Trailer_Fleet, Constants.CMVFleetTypes.Annual_Trailer_Fleet }))//"FEE" POWER
                {
                    webContext.IsIntrastateFleet = true;
                }
                else
                {
                    webContext.IsIntrastateFleet = false;

                }
            }
            // Nothing here sets the flag to false, so for other supplement types it keeps the
            // value the model arrived with.
            if (StringUtil.equalsIgnoreCaseOr(vehicleSupptype, new[] { "AAC", "AFL", "RWC" }))
            {
                mdlSubmit.isdisplayFleetDocPanel = true;
            }

            List<string> vehFinalDocumentTypesList = new List<string>();
            // CT starts from CREDENTIALS minus a block list, then adds INVOICE codes matched by
            // case-sensitive substring. A pattern such as "VI" therefore picks up every invoice
            // code containing those letters, not only "VI" itself. Overlapping matches are
            // collapsed by the Distinct call below.
            if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "CT"))
            {// CT
                vehFinalDocumentTypesList = RequiredDocumentList.getRequiredDocumnets(RequiredDocumentStatus.CREDENTIALS, vehicleSupptype).Where(a => !StringUtil.equalsIgnoreCaseOr(a, new[] { "POS", "TTL", "INSF", "CWR", "POA", "POR", "SGN", "DAU", "IRF", "SOU", "ITA" })).ToList();
                vehFinalDocumentTypesList.AddRange(RequiredDocumentList.getRequiredDocumnets(RequiredDocumentStatus.INVOICE, vehicleSupptype).Where(a => a.Contains("HVUT")).ToList());
                vehFinalDocumentTypesList.AddRange(RequiredDocumentList.getRequiredDocumnets(RequiredDocumentStatus.INVOICE, vehicleSupptype).Where(a => a.Contains("LSA")).ToList());
                vehFinalDocumentTypesList.AddRange(RequiredDocumentList.getRequiredDocumnets(RequiredDocumentStatus.INVOICE, vehicleSupptype).Where(a => a.Contains("VI")).ToList());
                vehFinalDocumentTypesList.AddRange(RequiredDocumentList.getRequiredDocumnets(RequiredDocumentStatus.INVOICE, vehicleSupptype).Where(a => a.Contains("POW")).ToList());
                vehFinalDocumentTypesList.AddRange(RequiredDocumentList.getRequiredDocumnets(RequiredDocumentStatus.INVOICE, vehicleSupptype).Where(a => a.Contains("FADI")).ToList());
                vehFinalDocumentTypesList.AddRange(RequiredDocumentList.getRequiredDocumnets(RequiredDocumentStatus.INVOICE, vehicleSupptype).Where(a => a.Contains("INQ")).ToList());
                vehFinalDocumentTypesList.AddRange(RequiredDocumentList.getRequiredDocumnets(RequiredDocumentStatus.INVOICE, vehicleSupptype).Where(a => a.Contains("PLDT")).ToList());
                vehFinalDocumentTypesList.AddRange(RequiredDocumentList.getRequiredDocumnets(RequiredDocumentStatus.INVOICE, vehicleSupptype).Where(a => a.Contains("SLI")).ToList());
            }
            else
            {
                // This path excludes fewer codes than the CT path. The fleet-level codes removed
                // here (CWR, DAU, IRF, SOU, ITA) are added to the fleet list later. All
                // POSTPAYMENT codes are added, plus INVOICE codes containing BOSL or HVUT.
                vehFinalDocumentTypesList = RequiredDocumentList.getRequiredDocumnets(RequiredDocumentStatus.CREDENTIALS, vehicleSupptype).Where(a => !StringUtil.equalsIgnoreCaseOr(a, new[] { "CWR", "POA", "POR", "SGN", "DAU", "IRF", "SOU", "ITA" })).ToList();
                vehFinalDocumentTypesList.AddRange(RequiredDocumentList.getRequiredDocumnets(RequiredDocumentStatus.POSTPAYMENT, vehicleSupptype));
                vehFinalDocumentTypesList.AddRange(RequiredDocumentList.getRequiredDocumnets(RequiredDocumentStatus.INVOICE, vehicleSupptype).Where(a => a.Contains("BOSL")).ToList());
                vehFinalDocumentTypesList.AddRange(RequiredDocumentList.getRequiredDocumnets(RequiredDocumentStatus.INVOICE, vehicleSupptype).Where(a => a.Contains("HVUT")).ToList());
            }
            // Distinct compares case-sensitively, while the filters around it ignore case.
            vehFinalDocumentTypesList = vehFinalDocumentTypesList.Distinct().ToList();
            // REG is dropped in demo mode or for these jurisdictions. The fleet filter further
            // down uses a similar list without CT.
            if (Constants.IsDemo || StringUtil.equalsIgnoreCaseOr(Constants.UtilSettings.BaseJuris, new[] { "ID", "CT", "AB", "BC" }))
            {
                vehFinalDocumentTypesList = vehFinalDocumentTypesList.Where(a => !StringUtil.equalsIgnoreCaseOr(a, new[] { "REG" })).ToList();
            }

            // ID removes more codes for non-intrastate fleets than other jurisdictions do. For
            // intrastate fleets only ID removes LSA and LSC.
            if (!webContext.IsIntrastateFleet)
            {
                if (StringUtil.equalsIgnoreCaseOr(Constants.UtilSettings.BaseJuris, new[] { "ID" }))
                {
                    vehFinalDocumentTypesList = vehFinalDocumentTypesList.Where(a => !StringUtil.equalsIgnoreCaseOr(a, new[] { "LSA", "LSC", "INS", "POW", "EDS", "CBR" })).ToList();
                }
                else
                {
                    vehFinalDocumentTypesList = vehFinalDocumentTypesList.Where(a => !StringUtil.equalsIgnoreCaseOr(a, new[] { "EDS", "CBR" })).ToList();
                }
            }
            else
            {
                if (StringUtil.equalsIgnoreCaseOr(Constants.UtilSettings.BaseJuris, new[] { "ID" }))
                {
                    vehFinalDocumentTypesList = vehFinalDocumentTypesList.Where(a => !StringUtil.equalsIgnoreCaseOr(a, new[] { "LSA", "LSC" })).ToList();
                }

            }
            // Of the codes DC removes here, DIC, INSF and ELD are re-added to the fleet list
            // below, so under DC they move from the vehicle dropdown to the fleet dropdown. BOSL
            // and REG are simply dropped.
            if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "DC"))
            {
                vehFinalDocumentTypesList = vehFinalDocumentTypesList.Where(a => !StringUtil.equalsIgnoreCaseOr(a, new[] { "BOSL", "INSF", "DIC", "REG", "ELD" })).ToList();
            }
            // The fleet list is built the same way but never goes through Distinct.
            List<string> fleetFinalDocumentTypesList = new List<string>();
            if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "CT"))
            {// CT Fleet document files.
                fleetFinalDocumentTypesList = RequiredDocumentList.getRequiredDocumnets(RequiredDocumentStatus.INVOICE, vehicleSupptype).Where(a => StringUtil.equalsIgnoreCaseOr(a, new[] { "POA", "IRP31", "VDOT", "VOSOS", "PPUCR", "IDOCP", "INSF", "TTL", "S15", "POS" })).ToList();
                // This adds any CREDENTIALS code containing INSF by substring, in addition to an
                // INSF already taken from INVOICE.
                fleetFinalDocumentTypesList.AddRange(RequiredDocumentList.getRequiredDocumnets(RequiredDocumentStatus.CREDENTIALS, vehicleSupptype).Where(a => a.Contains("INSF")));

                // TTL is removed for every supplement type except DEVIATION and AXLE_INCREASE.
                if (!StringUtil.equalsIgnoreCase(vehicleSupptype, StringUtil.ToString(RegistrantSupplementType.DEVIATION)) && !StringUtil.equalsIgnoreCase(vehicleSupptype, StringUtil.ToString(RegistrantSupplementType.AXLE_INCREASE)))
                {
                    fleetFinalDocumentTypesList = fleetFinalDocumentTypesList.Where(a => !StringUtil.equalsIgnoreCaseOr(a, new[] { "TTL" })).ToList();
                }
            }
            else
            {
                // Outside CT, only SGN, POA and AMR are taken from INVOICE.
                fleetFinalDocumentTypesList = fleetFinalDocumentTypesList = RequiredDocumentList.getRequiredDocumnets(RequiredDocumentStatus.INVOICE, vehicleSupptype).Where(a => StringUtil.equalsIgnoreCaseOr(a, new[] { "SGN", "POA", "AMR" })).ToList();
            }
            // These CREDENTIALS codes are appended for every jurisdiction, CT included.
            fleetFinalDocumentTypesList.AddRange(RequiredDocumentList.getRequiredDocumnets(RequiredDocumentStatus.CREDENTIALS, vehicleSupptype).Where(a => StringUtil.equalsIgnoreCaseOr(a, new[] { "POS", "CWR" })).ToList());
            fleetFinalDocumentTypesList.AddRange(RequiredDocumentList.getRequiredDocumnets(RequiredDocumentStatus.CREDENTIALS, vehicleSupptype).Where(a => StringUtil.equalsIgnoreCaseOr(a, new[] { "DAU", "IRF", "SOU", "ITA" })).ToList());
            // Demo mode and ID, AB and BC remove POA and SGN, including the POA picked up by the
            // CT branch in demo mode.
            if (Constants.IsDemo || StringUtil.equalsIgnoreCaseOr(Constants.UtilSettings.BaseJuris, new[] { "ID", "AB", "BC" }))
            {
                fleetFinalDocumentTypesList = fleetFinalDocumentTypesList.Where(a => !StringUtil.equalsIgnoreCaseOr(a, new[] { "POA", "SGN" })).ToList();
            }
            // DC drops SGN and takes over the three codes it removed from the vehicle list above.
            if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "DC"))
            {
                fleetFinalDocumentTypesList = fleetFinalDocumentTypesList.Where(a => !StringUtil.equalsIgnoreCaseOr(a, new[] { "SGN" })).ToList();
                fleetFinalDocumentTypesList.AddRange(RequiredDocumentList.getRequiredDocumnets(RequiredDocumentStatus.CREDENTIALS, vehicleSupptype).Where(a => StringUtil.equalsIgnoreCaseOr(a, new[] { "DIC", "INSF", "ELD" })).ToList());
            }


            // This runs even when parsing failed, in which case it queries with all-zero keys.
            List<VehicleSupplementDto> objVehicleList = _iVehicleQueryService.fetchVehicleSuppDetails(accountNo, fleetNo, fltExpcc, fltExpMm, suppNo).ToList();
            // PLRTN is kept only for RWC supplements, or when at least one vehicle has service
            // type DEV or AXF.
            if (!StringUtil.equalsIgnoreCase(vehicleSupptype, "RWC") && !objVehicleList.Any(a => StringUtil.equalsIgnoreCaseOr(a.SrvcTypeInd, new[] { "DEV", "AXF" })))
            {
                vehFinalDocumentTypesList.RemoveAll(a => StringUtil.equalsIgnoreCase(a, "PLRTN"));
            }
            // With the plate-return-date setting on and a DEV or AXF supplement type, the list
            // shrinks to PLRTN alone. If PLRTN was already removed, the list becomes empty.
            if (Constants.IsPlateReturnDate && StringUtil.equalsIgnoreCaseOr(vehicleSupptype, new[] { "DEV", "AXF" }))
            {
                vehFinalDocumentTypesList.RemoveAll(a => !StringUtil.equalsIgnoreCase(a, "PLRTN"));
            }

            // uploadHVUT starts true and turns false once any checked vehicle is over the weight
            // limit. isVehDocumentAvlInCache is overwritten for each vehicle.
            var isVehDocumentAvlInCache = false;
            bool uploadHVUT = true;
            foreach (VehicleSupplementDto vehRec in objVehicleList)
            {
                // Vehicles with AXF, VCF or AFF service types are skipped entirely. They get no
                // weight check, no document check and no VIN assignment.
                if (!StringUtil.equalsIgnoreCaseOr(vehRec.SrvcTypeInd, new[] { "AXF", "VCF", "AFF" }))
                {
                    RegistrantDto objRegistrant = _iVehicleQueryService.fetchRegistrantDetails(vehRec.getRegId());
                    if (objRegistrant != null)
                    {//Get GVW and set Upload HVUT DDL.
                        int GVWVal = _iVehicleSupplementCommandSevice.getGVW(objRegistrant.getAccountNo(), objRegistrant.getFleetNo(), objRegistrant.getFltExpCcYy(), objRegistrant.getFltExpMm(), objRegistrant.getSupNo(), objRegistrant.getWgtGrpNo(), Constants.UtilSettings.BaseJuris);
                        // The comparison is strict, so a GVW exactly equal to the configured value
                        // keeps uploadHVUT true.
                        if (GVWVal > StringUtil.ConvertToInt(Constants.UtilSettings.GVW54999))
                        {
                            uploadHVUT = false;
                        }
                    }
                    VehicleDto objVehicle = _iVehicleQueryService.fetchVehicleDetails(vehRec.VehID);
                    // The same supplement keys are fetched on every iteration. When the result is
                    // null, the document flag keeps the previous vehicle's value, or false on the
                    // first vehicle.
                    SupplementDto objSup = _iSupplementQueryService.getSupplement(accountNo, fleetNo, fltExpcc, fltExpMm, suppNo);
                    if (objSup != null)
                    {
                        isVehDocumentAvlInCache = _iDocumentTrackingQueryService.checkForDocuments(accountNo, fleetNo, suppNo, fltExpcc, fltExpMm, Constants.DocumentCategories.VEHICLE, objSup.SuppTypeInd, RequiredDocumentStatus.CREDENTIALS, ctx, ref appErrors, false, vehRec.VehID, true, 0);
                    }
                    // On the upload-document button, each vehicle without credential documents
                    // overwrites mdlSubmit.vin, so the last such vehicle in the list wins.
                    if (mdlSubmit.form_button_Name == Buttons.UPLOAD_DOCUMENT)
                    {
                        if (!isVehDocumentAvlInCache)
                        {
                            mdlSubmit.vin = objVehicle.VIN;
                        }
                    }
                }
            }
            // HVUT is hidden only when no checked vehicle exceeded the weight limit. CT and ID
            // keep it regardless of weight.
            if (uploadHVUT && !StringUtil.equalsIgnoreCaseOr(Constants.UtilSettings.BaseJuris, new[] { "CT", "ID" }))
            {
                vehFinalDocumentTypesList = vehFinalDocumentTypesList.Where(a => a != DOCUMENTTYPE.HVUT).ToList();
            }
            // Each entry shows "code - full name" and posts back the bare code. Fleet entries
            // below use the fleet description lookup instead.
            if (vehFinalDocumentTypesList.Count > 0)
            {
                foreach (string speedId in vehFinalDocumentTypesList)
                {
                    selectList1.Add(
                        new SelectListItem()
                        {
                            Text = speedId.ToString() + " - " + getDocumentFullName(speedId.ToString()),
                            Value = speedId.ToString()
                        });
                }
            }
            mdlSubmit.documentNamelist = selectList1;
            if (fleetFinalDocumentTypesList.Count > 0)
            {
                foreach (string speedId in fleetFinalDocumentTypesList)
                {
                    selectList2.Add(
                        new SelectListItem()
                        {
                            Text = speedId.ToString() + " - " + getFleetDocumentDescription(speedId.ToString()),
                            Value = speedId.ToString()
                        });
                }
            }
            mdlSubmit.FleetDocumentNameList = selectList2;
            return mdlSubmit;
        }
        #region isVINPresent
        /// <summary>
        /// Searches the supplement's vehicles for the VIN, using only the first block of results.
        /// If the first match already has credential documents, it adds GEN1424 with the VIN. If
        /// nothing matches, it adds GEN1102. A match without documents adds no error. Errors raised
        /// by checkForDocuments go to the local appErr, not to the caller's list.
        /// </summary>
        public void isVINPresent(Int32 accountNbr, Int16 fleetNbr, Int16 fleetCcYy, Int16 fleetMm, Int16 suppNo, string VIN, AppErrors appErrors)
        {

            int blockSize = Constants.UtilSettings.BlockSize;
            int sortCol = Convert.ToInt32(Request.Form["iSortCol_0"]);
            string table_col = null;
            // The posted sort column index picks the ORDER BY column. Index 2 sorts by fleet
            // number and then by the vehicle's fleet year. Any index outside 1 to 7 sorts by first
            // name.
            switch (sortCol)
            {
                case 1:
                    table_col = AmendmentTable.ACCOUNT_NBR;
                    break;
                case 2:
                    table_col = AmendmentTable.FLEET_NBR + ", " + "VEH." + RegTable.FLEET_CC_YY;
                    break;
                case 3:
                    table_col = AmendmentTable.STREET_NAME;
                    break;
                case 4:
                    table_col = AmendmentTable.FIRST_NAME;
                    break;
                case 5:
                    table_col = AmendmentTable.BUSINESS_NAME;
                    break;
                case 6:
                    table_col = AmendmentTable.STREET_NAME + ", " + AmendmentTable.LEGAL_NAME; ;
                    break;
                case 7:
                    table_col = AmendmentTable.PENDING_REGS_IND;
                    break;
                default:
                    if ((string)(Request.Form["sSortDir_0"]) != "asc")
                    {
                        table_col = AmendmentTable.FIRST_NAME;
                    }
                    else
                    {
                        table_col = AmendmentTable.FIRST_NAME;
                    }
                    break;
            }
            Microsoft.Extensions.Primitives.StringValues search = Request.Form["sSortDir_0"];
            SortDirection direction;
            // Only an exact, case-sensitive "asc" sorts ascending, so "ASC" results in DESC.
            if (search.ToString() == null || search.ToString() == "asc")
            {
                direction = SortDirection.ASC;
            }
            else
            {
                direction = SortDirection.DESC;
            }
            // With a start index of 1 and a single block, a matching vehicle beyond the first
            // block is not found.
            int startIndex = 1;
            SessionContext ctx = webContext.ToSessionContext();
            AppErrors appErr = new AppErrors();
            SupplementDto supDto = _iSupplementQueryService.getSupplement(accountNbr, fleetNbr, fleetCcYy, fleetMm, suppNo);
            List<VehicleSelectionDto> vehicleSelectionList = _iVehicleQueryService.fetchWebProcessingSubmitVehicleSelectionDtos(table_col, direction, accountNbr, fleetNbr, fleetCcYy, fleetMm, suppNo, startIndex, blockSize, VIN, true);
            if (vehicleSelectionList.Count() > 0)
            {
                // Only the first returned vehicle is checked for documents.
                bool isVehDocumentAvlInCache = _iDocumentTrackingQueryService.checkForDocuments(accountNbr, fleetNbr, suppNo, fleetCcYy, fleetMm, Constants.DocumentCategories.VEHICLE, supDto.SuppTypeInd, RequiredDocumentStatus.CREDENTIALS, ctx, ref appErr, false, vehicleSelectionList[0].VehicleId, true, 0);
                if (isVehDocumentAvlInCache)
                {
                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.GEN1424, VIN));
                }
            }
            else
            {
                appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.GEN1102));
            }
        }

        #endregion

        /// <summary>
        /// Dispatches on the dropdown name posted with the form. A name that matches no case
        /// returns null.
        /// </summary>
        private ActionResult CustomSubmit(SubmitVM model)
        {
            ActionResult result = null;
            switch (model.Form_Dropdown_Name)
            {
                #region VehicleSupplementDocUpload
                case "VehicleDocument":
                    result = vehicle_document_upload(model);  //Method to upload vehicle supplement documents.
                    break;
                #endregion

                #region FleetSupplementDocUpload
                case "FleetDocument":
                    result = fleet_document_upload(model);  //Method to upload fleet supplement documents.
                    break;
                #endregion

                #region DMS Upload
                case "VehicleDocumentToDMS":
                    result = UploadVehicleDocumentToDMS(model);  //Method to upload vehicle supplement documents to external DMS.
                    break;
                case "FleetDocumentToDMS":
                    result = UploadFleetDocumentToDMS(model);  //Method to upload fleet supplement documents to external DMS.
                    break;
                    #endregion
            }
            return result;
        }
    }
}
