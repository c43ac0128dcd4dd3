/*
 * Copies the values entered on a credential assignment view model into the registrant, vehicle
 * supplement and credential document DTOs, and adds a vehicle permit credential row when one is
 * needed. convertToRegDto replaces plate, sticker and VICN numbers only when the stored value is
 * blank or different, and stamps the matching issue dates with today's date. ConvertToVehSuppDto
 * sets the new and existing plate flags. convertTocredAssignDtoList writes the same entered
 * numbers onto every document row and records them back on the model as LAST_* values.
 * addRemoveCredDocuments loads the supplement and vehicle, calls
 * CheckToGenerateVehiclePermitReport, and then reads generatePermitReport.
 */
using IRPServiceLayer.Standard.Util;
using GenOutbound.Standard;
using System.Collections.Generic;
using Microsoft.AspNetCore.Mvc;
using GenServiceLayer.Standard;
using GenServiceLayer.Standard.Util;
using IRPServiceLayer.Standard.Service.IQuery;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using System;
using System.Linq;
using IRPDataLayer.Standard.Dao;
using Utility.Core.Models.CredentialAssignment;
using Serilog.Filters;
using Utility.Core.Extensions;
using IRPMvc.Core.ActionFilters;
using Utility.Standard.Dto;
using Microsoft.Extensions.Primitives;
using IRPUICOutbound.Standard;
using Fees;

namespace IRPMvc.Core.Controllers
{
    public partial class CredentialAssignmentController : BaseController
    {        
        private static AppLogger logger = new AppLogger(typeof(CredentialAssignmentController));

        /// <summary>
        /// These flags are static, so a value assigned during one request is seen by every later
        /// request and every controller instance; isPlateNoReadonly is read in ConvertToVehSuppDto.
        /// </summary>
        private static bool isPlateNoReadonly = false;
        private static bool isPermitNoReadOnly = false;
        private static bool isStickerNoReadOnly = false;
        private static bool isMV1ReadOnly = true;
        private static bool isMV2ReadOnly = true;
        private static bool isVicnNoReadOnly = false;
        private static bool isPmiNoReadOnly = false;
        private static int vehicleLoadCount = 1;
        
        private RegistrantDto convertToRegDto(RegistrantDto registrantDto, CredentialAssignmentVM model)
        {
            logger.info("Entering CredentialAssignment.convertToRegDto");
            SupplementDto suppDto = _supplementDao.getSupplement(registrantDto.AccountNo,
                registrantDto.FleetNo, registrantDto.FlExpCcYy, registrantDto.FltExpMm, registrantDto.SupNo);
            // Registrant rows for the same supplement and plate are fetched before the plate is
            // overwritten below, so the lookup uses the stored plate rather than the one entered.
            List<RegistrantDto> regpList = _registrantDao.getStickerNoBasedOnPlate(registrantDto.AccountNo, registrantDto.FleetNo
                , registrantDto.FlExpCcYy, registrantDto.FltExpMm, registrantDto.SupNo, registrantDto.PlateNbr);

            

            // A plate that differs only in letter case is not treated as a change; the plate year
            // and effective date are filled only when no plate year is stored yet.
            if (StringUtil.isBlank(registrantDto.PlateNbr) ||
                !StringUtil.equalsIgnoreCase(registrantDto.PlateNbr, model.PlateNo))
            {
                registrantDto.PlateNbr = model.PlateNo;
                if (StringUtil.isBlank(registrantDto.PlateCcYy))
                {
                    registrantDto.PlateCcYy = DateTime.Today.Year.ToString();
                    if (suppDto != null)
                    {
                        registrantDto.RegEffDate = suppDto.SuppEffDate;
                    }
                }
            }
            if (StringUtil.isBlank(registrantDto.StkrNbr) ||
                !StringUtil.equalsIgnoreCase(registrantDto.StkrNbr, model.StickerNo))
            {
                /* check the plate and sticker is same is send the old sticker with the record*/
                if (regpList.Count > 0 && StringUtil.isNotBlank(regpList[0].StkrNbr))
                {
                    // Restores a full stored sticker when the entered value matches its first
                    // seven characters, e.g. stored "ABC1234X" and entered "ABC1234" gives
                    // "ABC1234X". The length check keeps Substring from throwing on shorter
                    // stickers, and this comparison is case-sensitive, unlike the others.
                    if ((regpList[0].StkrNbr).Length >= 7 && (regpList[0].StkrNbr).Substring(0, 7).Equals(model.StickerNo))
                    {
                        model.StickerNo = regpList[0].StkrNbr;
                    }
                }

                // Issue date and year reset to today whenever this block runs, including when the
                // restored sticker above is the one already stored.
                registrantDto.StkrNbr = model.StickerNo;
                registrantDto.StickerIssueDt = DateTime.Today;
                registrantDto.StickerCcYy = DateTime.Today.Year.ToString();
            }

            if (StringUtil.isBlank(registrantDto.VICNNbr) ||
                !StringUtil.equalsIgnoreCase(registrantDto.VICNNbr, model.VicnNo))
            {
                registrantDto.VICNNbr = model.VicnNo;
            }

            // An SSC number that is already stored is never replaced here, even if the model holds
            // a different one.
            if (StringUtil.isBlank(registrantDto.SSCNbr))
            {
                registrantDto.SSCNbr = model.SSCNo;
                registrantDto.SSCDt = StringUtil.ConvertToDateTime(model.SSCDate);
            }

            // MV1 and MV2 are always copied, so a blank entry clears them, while the permit number
            // replaces TitleNo only when one was entered.
            registrantDto.MV1 = model.MV1;
            registrantDto.MV2 = model.MV2;
            registrantDto.TitleNo = StringUtil.isNotBlank(model.PermitNo) ? model.PermitNo : registrantDto.TitleNo;
            registrantDto.RegIssueDate = DateTime.Today;

            // MVIssueDt keeps its previous value when both MV numbers are blank.
            if (StringUtil.isNotBlank(registrantDto.MV1) || StringUtil.isNotBlank(registrantDto.MV2))
            {
                registrantDto.MVIssueDt = DateTime.Today;
            }

            logger.info("Exiting CredentialAssignment.convertToRegDto");
            return registrantDto;
        }

        private VehicleSupplementDto ConvertToVehSuppDto(VehicleSupplementDto vehSuppDto,
         RegistrantDto regDto, CredentialAssignmentVM model)
        {
            logger.info("Entering CredentialAssignment.ConvertToVehSuppDto");
            // Both flags become "Y" only for an exact "Y"; null, lowercase or any other value
            // gives "N".
            vehSuppDto.NewPlateF = model.NewPlateInd == "Y" ? "Y" : "N";
            vehSuppDto.InvAssignf = model.NewPlateInd == "Y" ? "Y" : "N";

            // regDto.PlateNbr must not be null, and the match is case-sensitive. The existing
            // plate is recorded only when the plate is unchanged, editable, overridden from LCS
            // and no new plate was requested.
            if (regDto.PlateNbr.Equals(model.PlateNo) && !isPlateNoReadonly && model.OverrideFromLcs == "Y" && !model.chkNewPlateInd)
            {
                vehSuppDto.ExistingPlateF = "Y";
                vehSuppDto.ExistingPlateNbr = model.PlateNo;
            }

            logger.info("Exiting CredentialAssignment.ConvertToVehSuppDto");
            return vehSuppDto;
        }

        /// <summary>
        /// IRP-965 
        /// </summary>
        /// <param name="mcsIrCredAssignDtoList"></param>
        /// <param name="regDto"></param>
        /// <param name="vehSuppDto"></param>
        /// <returns></returns>
        private List<McsIrCredAssignDto> addRemoveCredDocuments(List<McsIrCredAssignDto> mcsIrCredAssignDtoList,
            RegistrantDto regDto, VehicleSupplementDto vehSuppDto)
        {
            logger.info("Entering CredentialAssignment.addRemoveCredDocuments");

            // The list must hold at least one row, because the supplement keys are read from its
            // first element only.
            SupplementDto supplementDto = _supplementDao.getSupplement(mcsIrCredAssignDtoList[0].AccountNbr,
                mcsIrCredAssignDtoList[0].FlNbr, mcsIrCredAssignDtoList[0].FlExpCcyy, mcsIrCredAssignDtoList[0].FlExpMm, mcsIrCredAssignDtoList[0].SupNbr);
            var vehSuppDtoList = _vehicleSupplementDao.fetchVehicleSuppDetailsForCredentials(mcsIrCredAssignDtoList[0].AccountNbr,
                mcsIrCredAssignDtoList[0].FlNbr, mcsIrCredAssignDtoList[0].FlExpCcyy, mcsIrCredAssignDtoList[0].FlExpMm, mcsIrCredAssignDtoList[0].SupNbr);

            VehicleDto vehicleDto = _iVehicleQueryService.fetchVehicleDetails(vehSuppDto.VehID);
            TransLog transLog = _irpTransLog;
            
            CheckToGenerateVehiclePermitReport(vehSuppDto, regDto, vehicleDto, supplementDto);

            // Adding the permit only when no row has that document type keeps repeated calls from
            // inserting duplicates; a null DocType on any row would throw here.
            if (!mcsIrCredAssignDtoList.Any(a => a.DocType.Equals(Constants.CredentialDocumentTypes.VEHICLE_PERMIT)))
            {
                if(generatePermitReport)
                {
                    var mcsIrAssignDto = setCommonProperties(vehSuppDto,vehicleDto);
                    mcsIrAssignDto.DocType = Constants.CredentialDocumentTypes.VEHICLE_PERMIT;
                    // The row is inserted in the database and also added to the returned list,
                    // then logged as an insert tagged with the vehicle ID.
                    _mcsIrCredAssignDao.insertMcsIrCredAssignDto(mcsIrAssignDto);
                    mcsIrCredAssignDtoList.Add(mcsIrAssignDto);
                    transLog.insertTransLog(webContext.ToSessionContext(), webContext.TransectionId, DBTablesNames.MCS_IR_CRED_ASSIGN, "I", "A", TransLog.MICRO_PAYMENT_PROCESS + vehSuppDto.VehID.ToString(), mcsIrAssignDto.getString());
                }
             }

            logger.info("Exiting CredentialAssignment.addRemoveCredDocuments");
            
            return mcsIrCredAssignDtoList;
        }

        /*Manual convertion as they are multiple dto's send in single page for update*/
        private List<McsIrCredAssignDto> convertTocredAssignDtoList(List<McsIrCredAssignDto> mcsIrCredAssignDtoList,
            CredentialAssignmentVM model)
        {
            logger.info("Entering CredentialAssignment.convertTocredAssignDtoList");

            // Every row gets the same numbers. Nulls become empty strings, and only the plate is
            // trimmed. The model's LAST_* values are rewritten on each pass with identical values,
            // and stay unchanged when the list is empty.
            foreach (McsIrCredAssignDto dto in mcsIrCredAssignDtoList)
            {
                dto.PlateNbr = model.PlateNo == null ? "" : model.PlateNo.Trim();
                model.LAST_PLATE_NBR = model.PlateNo;
                dto.StkrNbr = model.StickerNo == null ? "" : model.StickerNo;
                model.LAST_STICKER_NBR = model.StickerNo;
                dto.Mv1 = model.MV1 == null ? "" : model.MV1;
                model.LAST_MV1_NBR = model.MV1;
                dto.Mv2 = model.MV2 == null ? "" : model.MV2;
                model.LAST_MV2_NBR = model.MV2;
                dto.PermitNbr = model.PermitNo == null ? "" : model.PermitNo;
                model.LAST_PERMIT_NBR = model.PermitNo;

                /* IRP-1072 - For internal users the CAB CARD status is set to NOT ELIGIBLE TO PRINT */
                if (dto.DocType.Equals(Constants.CredentialDocumentTypes.CABCARD) && webContext.IsInternal)
                    dto.Status = Constants.CredentialDocumentStatus.NotEligibleToPrint;
                else
                    dto.Status = Constants.CredentialDocumentStatus.Active;
            }
            logger.info("Exiting CredentialAssignment.convertTocredAssignDtoList");
            return mcsIrCredAssignDtoList;
        }


        /// <summary>
        /// Returns the keys of bkb whose value is true, in bkb's enumeration order; an empty list
        /// means none are set.
        /// </summary>
        private List<String> DisableControles()
        {
            return bkb.Where(a => a.Value).Select(a => a.Key).ToList();
        }

    }
}
