/*
 * Copies a stored vehicle supplement into the vehicle details view model, and adds the documents
 * and old-vehicle data linked to it. vehicleSupplementDtoToMainPnl maps the flag, plate, tax and
 * lessee fields. Which of them it maps depends on fromCopyTo, fromPrevSupp and the IRP function in
 * webContext. It then loads the vehicle's document links and passes them to FillDocumentSection,
 * which builds one DocumentsVo per link. The two old-vehicle methods find the deleted vehicle
 * behind a supplement, from its AXV record or, in error correction, its AXF row, and fill the
 * OldVeh fields. Results go into the VehicleDetailsVM passed in, including its
 * VisiblePropDictionary, which is keyed by the id string cIdForController gives for a property.
 */
using Microsoft.AspNetCore.Mvc.Rendering;
using System;
using System.Collections.Generic;
using Utility.Core.Extensions;
using Utility.Core.Models.Vehicle;
using Utility.Core.Util;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.Errorcorrection;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Vo.Enterprise;
using GenServiceLayer.Standard.Service.IQuery;
using static Utility.Standard.Util.StringUtil;

namespace IRPMvc.Core.Controllers
{
    public partial class VehicleController : BaseController
    {
        /// <summary>
        /// The steps run in a set order, so later assignments replace earlier ones.
        /// IsNewPlateRequired can be set by up to four separate steps, and the last one that runs
        /// decides its value.
        /// </summary>
        private void vehicleSupplementDtoToMainPnl(VehicleDetailsVM vehicleDetailsVM, VehicleSupplementDto vehicleSupplementDto, Boolean fromCopyTo, Boolean fromPrevSupp, AppErrors appErrors)
        {
            ICodeTableQueryService iCodeTable = _iCodeTableQueryService;
            // Purchase, HST sales type, tax and plate fields are filled only when the data is not
            // being carried over from a previous supplement.
            if (!fromPrevSupp)
            {
                // These flags are only ever set to true here. Any value other than exactly "Y"
                // leaves the model's current value unchanged.
                if (vehicleSupplementDto.ChargeReplaceValueStickerF.Equals("Y")) vehicleDetailsVM.StkrFeeOverride = true;
                if (vehicleSupplementDto.ChargeReplaceVehiclePermitF.Equals("Y")) vehicleDetailsVM.ChargeReplaceVehiclePermitF = true;
                vehicleDetailsVM.PurchLocation = vehicleSupplementDto.PurchLoc.Trim();
                vehicleDetailsVM.HstSalTyp = vehicleSupplementDto.HstSalesTypeInd.Trim();
                // The exemption-code choices follow the trimmed sales type: "N" loads the RSTEXMP
                // table, "R" or "D" loads HSTEXMP, and anything else, such as "" or "X", gives an
                // empty list.
                if (vehicleDetailsVM.HstSalTyp == "N")
                    vehicleDetailsVM.HSTExemptionCode = iCodeTable.getAllCodeTable("RSTEXMP", webContext.UserLanguagePref).getSelectListItemsWithCode().ToSelectListItems();
                else if (vehicleDetailsVM.HstSalTyp == "R" || vehicleDetailsVM.HstSalTyp == "D")
                    vehicleDetailsVM.HSTExemptionCode = iCodeTable.getAllCodeTable("HSTEXMP", webContext.UserLanguagePref).getSelectListItemsWithCode().ToSelectListItems();
                else
                    vehicleDetailsVM.HSTExemptionCode = new List<SelectListItem>();

                // Sets the HstExemptionCd entry in VisiblePropDictionary to false whenever a sales
                // type was read.
                if (vehicleDetailsVM.HstSalTyp != null)
                    vehicleDetailsVM.VisiblePropDictionary[_VehicleDetailsVMHelper.cIdForController(m => m.HstExemptionCd).ToString()] = false;
                // Only positive values are shown. A TaxableM of 12 becomes "12", while 0 or a
                // negative value becomes "".
                vehicleDetailsVM.TaxableM = Convert.ToString(vehicleSupplementDto.TaxableM) == null ? "" : (vehicleSupplementDto.TaxableM > 0 ? Convert.ToString(vehicleSupplementDto.TaxableM) : "");
                vehicleDetailsVM.OldVehPlateStatus = vehicleSupplementDto.DelReasonInd;
                // When an existing plate is reused, its number is copied as text, and the
                // ExistingPlate entry is set to false.
                if (vehicleSupplementDto.ExistingPlateF.Equals("Y"))
                {
                    vehicleDetailsVM.IsUseExistingPlate = true;
                    vehicleDetailsVM.VisiblePropDictionary[_VehicleDetailsVMHelper.cIdForController(m => m.ExistingPlate).ToString()] = false;
                    vehicleDetailsVM.ExistingPlate = vehicleSupplementDto.ExistingPlateNbr.ToString();

                }
                if (vehicleSupplementDto.NewPlateF.Equals("Y"))
                {
                    vehicleDetailsVM.IsNewPlateRequired = true;
                }
            }
            // When fromCopyTo is true, the plate and special-truck flags are left as the model
            // already holds them.
            if (!fromCopyTo)
            {
                // Unlike the earlier step, this assigns the value outright, so a previous true
                // becomes false unless the flag is "Y".
                vehicleDetailsVM.IsNewPlateRequired = vehicleSupplementDto.getNewPlateF() == "Y";
                // The comparison is exact and case sensitive, so "Y" stays "Y" while "y", "" or
                // null all become "N".
                vehicleDetailsVM.CalrarioDistanceFlag = vehicleSupplementDto.getCalrarioF() == "Y" ? "Y" : "N";
                vehicleDetailsVM.CalrarioTrailerFlag = vehicleSupplementDto.getCalrarioTrlF() == "Y" ? "Y" : "N";
                vehicleDetailsVM.CoSpecialTruck = vehicleSupplementDto.getMfrmUpdtF() == "Y" ? "Y" : "N";
                vehicleDetailsVM.McoF = vehicleSupplementDto.getMcoF() == "Y" ? "Y" : "N";
                // enableOrDisablePlate runs after IsNewPlateRequired and McoF are set here, so it
                // sees those values, but before UTSpecialTruckFlag is set.
                enableOrDisablePlate(vehicleDetailsVM);
                vehicleDetailsVM.UTSpecialTruckFlag = vehicleSupplementDto.getRalrorelSpecialTrkInd() == "Y" ? "Y" : "N";
                // For the RWC or CMB function on a CVF supplement, the new-plate flag is read
                // again after trimming, so "Y " also counts as "Y".
                if (equalsIgnoreCaseOr(webContext.IrpFunction, "RWC", "CMB") && equalsIgnoreCase(webContext.VehSupp, "CVF"))
                {
                    vehicleDetailsVM.IsNewPlateRequired = vehicleSupplementDto.getNewPlateF().Trim() == "Y";
                    // The copy runs from the model back into the DTO. This changes the
                    // DelReasonInd that the plate-disposition check further down reads.
                    vehicleSupplementDto.DelReasonInd = vehicleDetailsVM.OldVehPlateStatus; // Added for defect#6251 on 3/4/13
                }
            }


            vehicleDetailsVM.LesseeCustNo = vehicleSupplementDto.getLesseeCust();

            // Runs whatever the two switches are, so a NewPlateF of "Y" always ends with
            // IsNewPlateRequired true. enableOrDisablePlate, however, has already run by this
            // point.
            if (vehicleSupplementDto.NewPlateF.Equals("Y"))
            {
                vehicleDetailsVM.IsNewPlateRequired = true;
            }

            // The HST fields are skipped only when fromPrevSupp is true and the function is CVF,
            // XFF, CVN, CMB or RWC. For example, fromPrevSupp with "ADD" still copies them. The
            // exemption-choice list is not rebuilt here.
            if (((webContext.IrpFunction != "CVF") &&
                (webContext.IrpFunction != "XFF") &&
                (webContext.IrpFunction != "CVN") &&
                (webContext.IrpFunction != "CMB") &&
                (webContext.IrpFunction != "RWC")) ||
                !fromPrevSupp)
            {
                // A zero or negative number is treated as none and shown as an empty string. The
                // same rule applies to each dealer number below.
                vehicleDetailsVM.HstNbr = vehicleSupplementDto.HstNbr > 0 ? vehicleSupplementDto.HstNbr.ToString() : "";
                vehicleDetailsVM.HstSalTyp = vehicleSupplementDto.HstSalesTypeInd.Trim();
                vehicleDetailsVM.HstSellDealerNbr = vehicleSupplementDto.HstSellDealerNbr > 0 ? vehicleSupplementDto.HstSellDealerNbr.ToString() : "";
                vehicleDetailsVM.HstSellDealerOvrNbr = vehicleSupplementDto.HstSellDealerOvrNbr > 0 ? vehicleSupplementDto.HstSellDealerOvrNbr.ToString() : "";
                vehicleDetailsVM.HstBuyerDealerNbr = vehicleSupplementDto.HstBuyerDealerNbr > 0 ? vehicleSupplementDto.HstBuyerDealerNbr.ToString() : "";
                vehicleDetailsVM.HstBuyerDealerOvrNbr = vehicleSupplementDto.HstBuyerDealerOvrNbr > 0 ? vehicleSupplementDto.HstBuyerDealerOvrNbr.ToString() : "";
                vehicleDetailsVM.HstExemptionCd = vehicleSupplementDto.HstExemptionCd;
            }

            // A non-empty deletion reason becomes the plate disposition, and its visibility entry
            // is set to true.
            if (!String.IsNullOrEmpty(vehicleSupplementDto.DelReasonInd))//modified for issue 4481,defect 4294
            {
                vehicleDetailsVM.PlateDisposition = vehicleSupplementDto.DelReasonInd;
                vehicleDetailsVM.VisiblePropDictionary[_VehicleDetailsVMHelper.cIdForController(m => m.PlateDisposition).ToString()] = true;
            }
            // Document links are looked up by account, fleet, fleet expiry year and month,
            // supplement and vehicle id, with the "VEH" link type. The webContext values are cast
            // to int for the call.
            List<McsDocumentRelIrpDto> mcsDocumentRelIrpDtoList = _iDocumentQueryService.getMcsDocumentRelIrpDtoListWithVehId(webContext.AccountNumber,
            (int)webContext.FleetNumber, (int)webContext.FleetExpCcYy, (int)webContext.FleetExpMm, (int)webContext.SupplementNbr, vehicleSupplementDto.VehID, "VEH");
            // With no links, vehicleDetailsVM.documents is left as it was rather than cleared.
            if (mcsDocumentRelIrpDtoList.Count > 0)
            {
                FillDocumentSection(vehicleDetailsVM, mcsDocumentRelIrpDtoList);
            }
        }

        /// <summary>
        /// Replaces any earlier document list with a new one, in the same order as the links.
        /// </summary>
        private void FillDocumentSection(VehicleDetailsVM vehicleDetailsVM, List<McsDocumentRelIrpDto> mcsDocumentRelIrpDtoList)
        {
            vehicleDetailsVM.documents = new List<DocumentsVo>();

            foreach (McsDocumentRelIrpDto mcsDocumentRelIrpDto in mcsDocumentRelIrpDtoList)
            {
                // Makes one document query per link, so the number of calls grows with the number
                // of linked documents.
                McsDocumentDto mcsDocumentDto = _iDocumentQueryService.getMcsDocumentDto(mcsDocumentRelIrpDto.DocNbr);
                DocumentsVo documentsVo = convertToDocumentsVo(vehicleDetailsVM, mcsDocumentDto, mcsDocumentRelIrpDto);
                vehicleDetailsVM.documents.Add(documentsVo);
            }
            // The dropdowns are bound only after every document has been added.
            bindDocumentDropdowns(vehicleDetailsVM);

        }

        /// <summary>
        /// Combines the document record (number, reference, status) with the link record (type).
        /// The code-table lookups use the user's language preference.
        /// </summary>
        private DocumentsVo convertToDocumentsVo(VehicleDetailsVM vehicleDetailsVM,
          McsDocumentDto mcsDocumentDto, McsDocumentRelIrpDto mcsDocumentsRelIrpDto)
        {

            DocumentsVo documentsVo = new DocumentsVo();
            documentsVo.DocNo = mcsDocumentDto.DocNbr;
            documentsVo.DocumentRefNo = mcsDocumentDto.DocRefNbr.ToString();
            documentsVo.Status = mcsDocumentDto.DocStatInd;
            documentsVo.DocumentCode = mcsDocumentsRelIrpDto.DocType;
            // When the link has a blank type, no description lookup is made and DocumentDesc keeps
            // its default value.
            if (isNotBlank(mcsDocumentsRelIrpDto.DocType))
            {
                documentsVo.DocumentDesc = _iCodeTableQueryService.getCodeTableDescWithHyphen("VDOCTYP", documentsVo.DocumentCode, webContext.UserLanguagePref);

            }
            // Each document gets its own status dictionary, built from the model's
            // CdTblDocumentStatus list.
            documentsVo.DocumentStatuses = getDocumentStatues(vehicleDetailsVM);
            documentsVo.ShowStatus = _iCodeTableQueryService.getCodeTableDescWithHyphen("DOCSTAT", documentsVo.Status, webContext.UserLanguagePref);
            return documentsVo;
        }

        /// <summary>
        /// Turns the status select list into a dictionary that maps each option's Value to its
        /// Text.
        /// </summary>
        private Dictionary<string, string> getDocumentStatues(VehicleDetailsVM vehicleDetailsVM)
        {
            Dictionary<string, string> documentStatuses = new Dictionary<string, string>();
            foreach (SelectListItem item in vehicleDetailsVM.CdTblDocumentStatus)
            {
                // Dictionary.Add throws an ArgumentException if two items share a Value, and the
                // whole conversion fails.
                documentStatuses.Add(item.Value, item.Text);
            }
            return documentStatuses;

        }
        /// <summary>
        /// Fills the old-vehicle fields only when both the AXV supplement and its registrant are
        /// found. Otherwise the model is left unchanged.
        /// </summary>
        private void convertToOldVehicle(VehicleDto vehicleDto,
                                        RegistrantDto registrantDto,
                                        VehicleSupplementDto vehicleSupplementDto, VehicleDetailsVM vehicleDetailsVM)
        {
            // The AXV record is matched on the current account, fleet, expiry and supplement, plus
            // this vehicle's id and service transaction id.
            VehicleSupplementDto vehicleSupplementDtoAXV = _iVehicleQueryService.getFromVehicleSupplementDetailsAXV(Convert.ToInt32(webContext.AccountNumber),
                                    webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm, webContext.SupplementNbr, vehicleDto.getVehId(),
                                    vehicleSupplementDto.getSrvcTransId());

            if (vehicleSupplementDtoAXV != null)
            {
                RegistrantDto registrantDto1 = _iVehicleQueryService.fetchRegistrantDetails(vehicleSupplementDtoAXV.getRegId());
                if (registrantDto1 != null)
                {
                    vehicleDetailsVM.OldVehUnitNo = registrantDto1.getUnitNo();
                    vehicleDetailsVM.OldVehPlateNo = registrantDto1.getPlateNbr();
                    vehicleDetailsVM.OldVehDeletionDate = StringUtil.DateToString(vehicleSupplementDtoAXV.getDelDt());
                    VehicleDto vehicleDto1 = new VehicleDto();
                    // The old vehicle is fetched by the AXV record's vehicle id and sequence
                    // number. The VIN fields are filled only if it is found.
                    vehicleDto1 = _iVehicleQueryService.fetchVehicleDetails(vehicleSupplementDtoAXV.getVehId(), vehicleSupplementDtoAXV.getSeqNo());
                    if (vehicleDto1 != null)
                    {
                        vehicleDetailsVM.OldVehVIN = vehicleDto1.getVin();
                        vehicleDetailsVM.OldChangeVehSystemVin=vehicleDto1.SystemVIN.ToString();
                    }
                    // The plate status and the deletion reason both come from the same
                    // DelReasonInd value. The permit number comes from the registrant's TitleNo.
                    vehicleDetailsVM.OldVehPlateStatus = vehicleSupplementDtoAXV.DelReasonInd;
                    vehicleDetailsVM.OldVehCurrentPermitNo = registrantDto1.TitleNo;
                    vehicleDetailsVM.OldVehDeletionResion = vehicleSupplementDtoAXV.DelReasonInd;
                    vehicleDetailsVM.plateReturnDate = StringUtil.DateToString(vehicleSupplementDtoAXV.PlateReturnDate);

                    //defect#5968 on 13-12-2012
                    vehicleDetailsVM.VisiblePropDictionary[_VehicleDetailsVMHelper.cIdForController(m => m.OldVehUnitNo).ToString()] = false;
                    // Each of the seven old-vehicle entries in VisiblePropDictionary, including
                    // the one above, is set to false.
                    vehicleDetailsVM.VisiblePropDictionary[_VehicleDetailsVMHelper.cIdForController(m => m.OldVehVIN).ToString()] = false;
                    vehicleDetailsVM.VisiblePropDictionary[_VehicleDetailsVMHelper.cIdForController(m => m.OldVehPlateStatus).ToString()] = false;
                    vehicleDetailsVM.VisiblePropDictionary[_VehicleDetailsVMHelper.cIdForController(m => m.OldVehDeletionDate).ToString()] = false;
                    vehicleDetailsVM.VisiblePropDictionary[_VehicleDetailsVMHelper.cIdForController(m => m.plateReturnDate).ToString()] = false;
                    vehicleDetailsVM.VisiblePropDictionary[_VehicleDetailsVMHelper.cIdForController(m => m.OldVehDeletionResion).ToString()] = false;
                    vehicleDetailsVM.VisiblePropDictionary[_VehicleDetailsVMHelper.cIdForController(m => m.OldChangeVehSystemVin).ToString()] = false;

                    //29-12-2012 - New plate is required if weight is changed. Only for MO jurisdiction
                    if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "MO"))
                    {
                        // For base jurisdiction MO, any change in weight group forces a new plate.
                        // For example, new "5" against old 4 sets the flag, while equal values
                        // leave it as it was. The -1 starting values are overwritten before use.
                        int oldVehWeightNo = -1;
                        int newVehWeightNo = Convert.ToInt32(vehicleDetailsVM.VehDtlWeightGroupNo);
                        oldVehWeightNo = registrantDto1.getWgtGrpNo();
                        vehicleDetailsVM.OldVehWgtNo = oldVehWeightNo.ToString();

                        // This step only ever sets IsNewPlateRequired to true, and sets its
                        // visibility entry to true. Convert.ToInt32 turns a null weight group into
                        // 0 and throws a FormatException on non-numeric text.
                        if (newVehWeightNo.CompareTo(oldVehWeightNo) != 0)
                        {
                            vehicleDetailsVM.IsNewPlateRequired = true;
                            vehicleDetailsVM.VisiblePropDictionary[_VehicleDetailsVMHelper.cIdForController(m => m.IsNewPlateRequired).ToString()] = true;
                        }

                        // For body style "BS", a change in seat count also forces a new plate.
                        // This check runs only when the old vehicle record was found.
                        if (vehicleDetailsVM.VehDtlBodyStyle == "BS" && vehicleDto1 != null)
                        {
                            short oldVehSeatNo = -1;
                            short newVehSeatNo = Convert.ToInt16(vehicleDetailsVM.VehDtlSeats);
                            oldVehSeatNo = vehicleDto1.getSeats();
                            vehicleDetailsVM.OldVehSeatNo = oldVehSeatNo.ToString();

                            if (newVehSeatNo.CompareTo(oldVehSeatNo) != 0)
                            {
                                vehicleDetailsVM.IsNewPlateRequired = true;
                                vehicleDetailsVM.VisiblePropDictionary[_VehicleDetailsVMHelper.cIdForController(m => m.IsNewPlateRequired).ToString()] = true;
                            }

                        }
                    }
                }
            }
        }

        /// <summary>
        /// The error-correction version of the old-vehicle lookup. It reads correction rows for the
        /// supplement's correction id. It fills the deletion, VIN and registrant fields
        /// independently, and does not change visibility or check plates.
        /// </summary>
        private void convertToOldVehicleforEC(CorrectionVehicleSupplementDto correctionVehicleSupplementDto
            , VehicleDetailsVM vehicleDetailsVM)
        {
            CorrectionVehicleSupplementDto[] vehicleSupplementDtofetchCorrVehDetails = null;
            vehicleSupplementDtofetchCorrVehDetails = _iVehicleErrorCorrectionQueryService.fetchCorrVehDetails(correctionVehicleSupplementDto.AccountNo,
                                correctionVehicleSupplementDto.FleetNo, correctionVehicleSupplementDto.FltExpYr,
                                correctionVehicleSupplementDto.FltExpM, correctionVehicleSupplementDto.SuppNo, correctionVehicleSupplementDto.getCorUid());

            CorrectionVehicleSupplementDto vehicleSupplementDtoAXF = null;

            //AXF service type represents sold/traded vehicle
            if (vehicleSupplementDtofetchCorrVehDetails != null)
            {
                // Only the first row with service type "AXF" is used. If no row matches, or the
                // fetch returns null, the model is left unchanged.
                foreach (CorrectionVehicleSupplementDto correctionVehicleSupplementDtotemp in vehicleSupplementDtofetchCorrVehDetails)
                {
                    if (correctionVehicleSupplementDtotemp.SrvcTypeInd == "AXF")
                    {
                        vehicleSupplementDtoAXF = correctionVehicleSupplementDtotemp;
                        break;
                    }
                }

                // The deletion date, the deletion reason and the plate status are taken from the
                // AXF row.
                if (vehicleSupplementDtoAXF != null)
                {
                    vehicleDetailsVM.OldVehDeletionDate = StringUtil.DateToString(vehicleSupplementDtoAXF.getDelDt());
                    vehicleDetailsVM.OldVehDeletionResion = vehicleSupplementDtoAXF.getDelReasonInd();
                    vehicleDetailsVM.OldVehPlateStatus = vehicleSupplementDtoAXF.DelReasonInd;

                    VehicleDto vehicleDto = null;

                    // The corrected vehicle is fetched by the AXF row's correction id, vehicle id
                    // and sequence number.
                    vehicleDto = _iVehicleErrorCorrectionQueryService.fetchCorVehicle(vehicleSupplementDtoAXF.getCorUid(), vehicleSupplementDtoAXF.getVehId(), vehicleSupplementDtoAXF.getSeqNo());

                    if (vehicleDto != null)
                    {
                        vehicleDetailsVM.OldVehVIN = vehicleDto.getVin();
                        // In this path the system VIN field is filled from PhoenixVehId, whereas
                        // convertToOldVehicle uses SystemVIN.
                        vehicleDetailsVM.OldChangeVehSystemVin = vehicleDto.PhoenixVehId.ToString();
                    }

                    RegistrantDto registrantDto = null;
                    // The registrant is read through the regular vehicle query service. The unit
                    // and plate are filled only if a registrant is found.
                    registrantDto = _iVehicleQueryService.fetchRegistrantDetails(vehicleSupplementDtoAXF.getRegId());

                    if (registrantDto != null)
                    {
                        vehicleDetailsVM.OldVehUnitNo = registrantDto.UnitNo;
                        vehicleDetailsVM.OldVehPlateNo = registrantDto.PlateNbr;
                    }
                }
            }
        }
    }
}
