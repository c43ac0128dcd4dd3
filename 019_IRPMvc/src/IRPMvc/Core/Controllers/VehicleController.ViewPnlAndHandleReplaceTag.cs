/*
 * Fills the vehicle inquiry panels and dispatches the replace tag screen's form posts.
 * SuppDtoToViewPnl copies supplement-level data onto a VehicleInquiryDetailsVM.
 * RegistrantDtoToViewPnl copies registration data onto the same model, and FillDocumentSection
 * maps related documents onto a VehicleDetailsVM. Each one pulls its extra data from the injected
 * query services and reads webContext for the user's language preference and internal flag.
 * HandleReplaceTag binds a ReplaceTagVM from the request and loads its drop-down lists. It then
 * routes the post by the view it came from and the button pressed, and finally sets the model's
 * disable flags.
 */
using Microsoft.AspNetCore.Mvc;
using System.Collections.Generic;
using GenServiceLayer.Standard.Service.IQuery;
using IRPServiceLayer.Standard.Service.ICommand;
using IRPServiceLayer.Standard.Service.IQuery;
using Microsoft.AspNetCore.Http;
using Newtonsoft.Json;
using System;
using Utility.Core.Models.Vehicle;
using Utility.Core.MVC;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.Errorcorrection;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Resources;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Constants = Utility.Standard.Util.Constants;
using Microsoft.AspNetCore.Mvc.RazorPages;
using Microsoft.AspNetCore.Mvc.Rendering;
using Utility.Core.Util;
using Microsoft.Extensions.Options;
using IRPServiceLayer.Standard.ErrorCorrection.Service.IQuery;
using static IRPMvc.Core.Controllers.VehicleController;
using IRPMvc.Core.Models;
using Microsoft.Extensions.Primitives;
using Microsoft.AspNetCore.Http.HttpResults;
using Microsoft.AspNetCore.Http.Features;
using Microsoft.AspNetCore.Html;
using GenServiceLayer.Standard.Service.ICommand;
using System.Net.Http.Json;
using Microsoft.Extensions.DependencyInjection.Extensions;
using Microsoft.AspNetCore.Mvc.Controllers;
using System.Net.Http;
using Microsoft.Extensions.Logging;
using System.Reflection.PortableExecutable;
using static Utility.Standard.Util.Constants;
using System.Linq.Expressions;
using System.Security.Claims;
using Utility.Core.Models.Customer;

namespace IRPMvc.Core.Controllers
{
    public partial class VehicleController : BaseController
    {
        /// <summary>
        /// Fills the supplement panel in three stages: a description chosen by supplement type,
        /// fields copied straight from the vehicle supplement and fleet, and a lookup of the
        /// related "VEH" document relationships. The supplement header is loaded with the same
        /// account, fleet, expiry year, expiry month and supplement number key that the vehicle
        /// count query uses later.
        /// </summary>
        protected void SuppDtoToViewPnl(VehicleSupplementDto vehicleSupplementDto, FleetDto fleetDto,VehicleInquiryDetailsVM mdlVehicleInquiryDetails)
        {

            SupplementDto supplementDto = _iSupplementQueryService.getSupplement(vehicleSupplementDto.AccountNo, vehicleSupplementDto.FleetNo,
                       vehicleSupplementDto.FltExpYr, vehicleSupplementDto.FltExpM, vehicleSupplementDto.SuppNo);
            List<McsDocumentRelIrpDto> mcsDocumentRelIrpDtoList;

            // The error-correction types EOD and EOU are tested before the fleet type. An
            // error-correction supplement on a restricted fleet therefore gets the correction
            // label, not the restricted-fleet text.
            if (StringUtil.equalsIgnoreCase(supplementDto.SuppTypeInd, "EOD"))
            {
               // The correction record is keyed by the supplement's UId. If its operation type is
               // neither VEHICLE nor MILEAGE, SupplementDesc keeps whatever value the model
               // already held.
               CorrectionDto correctionDto = _iErrorCorrectionQueryService.getCorDetails(supplementDto.UId);
                if (StringUtil.equalsIgnoreCase(correctionDto.OperationType, "VEHICLE"))
                {
                    mdlVehicleInquiryDetails.SupplementDesc = AppResources.lblErrorDoVehicle;
                }
                else if (StringUtil.equalsIgnoreCase(correctionDto.OperationType, "MILEAGE"))
                {
                    mdlVehicleInquiryDetails.SupplementDesc = AppResources.lblErrorDoDistance;
                }
            }
            else if (StringUtil.equalsIgnoreCase(supplementDto.SuppTypeInd, "EOU"))
            {
                mdlVehicleInquiryDetails.SupplementDesc = AppResources.lblErrorUndoVehicle;
            }
            else if (fleetDto.CMVFleetType.Equals(Constants.CMV_FLEET_TYPES.RESTRICTED))
            {
                if (StringUtil.equalsIgnoreCase(supplementDto.SuppTypeInd, "AFL"))
                {
                }
                else if (StringUtil.equalsIgnoreCase(supplementDto.SuppTypeInd, "AAC"))
                {
                    mdlVehicleInquiryDetails.SupplementDesc = "NEW INTRASTATE ACCOUNT".ToUpper();
                }
                else
                {
                    mdlVehicleInquiryDetails.SupplementDesc = _iCodeTableQueryService.getCodeTableDesc("SUPPTYPE", supplementDto.SuppTypeInd, webContext.UserLanguagePref);
                }

            }
            else
            {
               // The SUPPTYPE description comes back in the user's preferred language from
               // webContext.
               mdlVehicleInquiryDetails.SupplementDesc  =   _iCodeTableQueryService.getCodeTableDesc("SUPPTYPE", supplementDto.SuppTypeInd, webContext.UserLanguagePref);
            }

            
            // Everything from here down runs whichever description branch was taken.
            mdlVehicleInquiryDetails.SupplementEffDate =  StringUtil.DateToString(supplementDto.SuppEffDate);
            mdlVehicleInquiryDetails.NbrOfVehicle =  _iVehicleQueryService.getVehiclesCount(vehicleSupplementDto.AccountNo, vehicleSupplementDto.FleetNo, vehicleSupplementDto.FltExpYr, vehicleSupplementDto.FltExpM, vehicleSupplementDto.SuppNo);
            // The "000" custom format pads the number to three digits, so supplement 7 shows "007"
            // and 45 shows "045". Values of 1000 or more print all their digits.
            mdlVehicleInquiryDetails.SupplementNo =   vehicleSupplementDto.SuppNo.ToString("000");
            mdlVehicleInquiryDetails.UseExistingPlate = vehicleSupplementDto.ExistingPlateF;
            mdlVehicleInquiryDetails.ExistingPlate =   vehicleSupplementDto.ExistingPlateNbr;
            mdlVehicleInquiryDetails.SafetyChange =    vehicleSupplementDto.SafeF;
            mdlVehicleInquiryDetails.NewPlateRequired =   vehicleSupplementDto.NewPlateF;
            // Creation and last-update audit fields are filled only for internal users. For other
            // users these fields keep their earlier values. User IDs go through
            // AppUtil.TruncatedUserId before display.
            if(webContext.IsInternal)
            {
                mdlVehicleInquiryDetails.LastUpdatedUserID = Constants.AppUtil.TruncatedUserId(vehicleSupplementDto.LastUpdUserId);
                mdlVehicleInquiryDetails.LastUpdatedTimeStamp = StringUtil.DateTimeToString(vehicleSupplementDto.LastUpdTs);
                mdlVehicleInquiryDetails.CreateUserId = Constants.AppUtil.TruncatedUserId(vehicleSupplementDto.getCreateUserId());
                mdlVehicleInquiryDetails.CreateTimeStamp = StringUtil.DateTimeToString(vehicleSupplementDto.getCreateTs());
            }
            // The service type is looked up in the same SUPPTYPE code table as the supplement
            // description, but it uses the vehicle supplement's SrvcTypeInd.
            mdlVehicleInquiryDetails.ServiceType=   _iCodeTableQueryService.getCodeTableDesc("SUPPTYPE", vehicleSupplementDto.SrvcTypeInd, webContext.UserLanguagePref );
            mdlVehicleInquiryDetails.LegalName =  fleetDto.RegistrantName;
            mdlVehicleInquiryDetails.DBA =    fleetDto.DBA;
            mdlVehicleInquiryDetails.ServiceTransID =   vehicleSupplementDto .SrvcTransId;
            mdlVehicleInquiryDetails.BackFeePenaltyDate =    StringUtil.DateToString(vehicleSupplementDto.BackRegExpCcYyMm);
            mdlVehicleInquiryDetails.SalesTaxPaid =  vehicleSupplementDto.TaxAdjAmount.ToString();
            mdlVehicleInquiryDetails.LienHolder =    vehicleSupplementDto.LienHolder;
            mdlVehicleInquiryDetails.TempAuthority = vehicleSupplementDto.TmpAuthF;
            // The list starts empty. In the transfer branch it stays empty when no previous
            // supplement is found.
            mcsDocumentRelIrpDtoList = new List<McsDocumentRelIrpDto>();
            // For the service types AXF, AFF and VCF, documents come from the vehicle's previous
            // supplement, which is found by vehicle ID below the current supplement number. An EOU
            // supplement with service type DEV, and every other case, query the current
            // supplement's own documents with the same call.
            if (StringUtil.equalsIgnoreCaseOr(vehicleSupplementDto.SrvcTypeInd, "AXF", "AFF", "VCF"))
            {                
                VehicleSupplementDto vehicleSupplementDto1 = _iVehicleQueryService.prevVehSupDtoForVehiTransInquiry(vehicleSupplementDto.AccountNo, vehicleSupplementDto.FleetNo,
                        vehicleSupplementDto.FltExpYr, vehicleSupplementDto.FltExpM, vehicleSupplementDto.VehID, (int)vehicleSupplementDto.SuppNo);                
                if (vehicleSupplementDto1 != null)
                {
                    // The previous supplement's key fields are cast to int for the document query,
                    // with "VEH" as the relationship type.
                    mcsDocumentRelIrpDtoList = _iDocumentQueryService.getMcsDocumentRelIrpDtoListWithVehId(vehicleSupplementDto1.AccountNo, (int)vehicleSupplementDto1.FleetNo, (int)vehicleSupplementDto1.FltExpYr, (int)vehicleSupplementDto1.FltExpM, (int)vehicleSupplementDto1.SuppNo, vehicleSupplementDto1.VehID, "VEH");
                }
                     
            }
            else if (StringUtil.equalsIgnoreCase(supplementDto.SuppTypeInd, "EOU") && StringUtil.equalsIgnoreCase(vehicleSupplementDto.SrvcTypeInd, "DEV"))
            {
                mcsDocumentRelIrpDtoList = _iDocumentQueryService.getMcsDocumentRelIrpDtoListWithVehId(vehicleSupplementDto.AccountNo, (int)vehicleSupplementDto.FleetNo, (int)vehicleSupplementDto.FltExpYr, (int)vehicleSupplementDto.FltExpM, (int)vehicleSupplementDto.SuppNo, vehicleSupplementDto.VehID, "VEH");
            }
            else
            {                
                mcsDocumentRelIrpDtoList = _iDocumentQueryService.getMcsDocumentRelIrpDtoListWithVehId(vehicleSupplementDto.AccountNo, (int)vehicleSupplementDto.FleetNo, (int)vehicleSupplementDto.FltExpYr, (int)vehicleSupplementDto.FltExpM, (int)vehicleSupplementDto.SuppNo, vehicleSupplementDto.VehID, "VEH");
            }

        }

        /// <summary>
        /// Maps each related document onto the matching group of model fields, chosen by DocType.
        /// Five types are handled: BOSL (bill of sale), PLRTN (plate return), POT (proof of
        /// totaled), POS (proof of sale) and TRL (terminated lease). Any other type is skipped.
        /// When the list holds two documents of the same type, the later one overwrites the earlier
        /// one's fields.
        /// </summary>
        private void FillDocumentSection(List<McsDocumentRelIrpDto> mcsDocumentRelIrpDtoList , VehicleDetailsVM mdlVehicleInquiryDetails )
        {
            string Docsttind =  string.Empty;

            string doctype =   string.Empty;

            foreach (McsDocumentRelIrpDto mcsDocumentRelIrpDto in mcsDocumentRelIrpDtoList)
            {
                doctype      = mcsDocumentRelIrpDto.DocType;
                // Docsttind is reset on each pass so a description never carries over from the
                // previous document.
                Docsttind = string.Empty;

                // One document lookup by DocNbr is made per relationship. The DOCSTAT description
                // goes into Docsttind, while the model fields receive the raw DocStatInd code.
                McsDocumentDto mcsDocumentDto =   _iDocumentQueryService.getMcsDocumentDto(mcsDocumentRelIrpDto.DocNbr);
                Docsttind =   _iCodeTableQueryService.getCodeTableDesc("DOCSTAT", mcsDocumentDto.DocStatInd, webContext.UserLanguagePref);

                switch (doctype)
                {
                    case "BOSL":

                        mdlVehicleInquiryDetails.BillOfSale = mcsDocumentDto.DocStatInd;
                        mdlVehicleInquiryDetails.BillOfSaleDbDocNbr = mcsDocumentDto.DocNbr.ToString();

                        // The reference number is written only when it is nonzero. A zero
                        // DocRefNbr leaves the model's existing reference field untouched.
                        if (mcsDocumentDto.DocRefNbr != 0)
                        {
                            mdlVehicleInquiryDetails.BillOfSaleDocRefNbr = mcsDocumentDto.DocRefNbr.ToString();
                        }

                        break;
                    // The plate return fields follow the same pattern as the bill of sale: status
                    // code, database document number, then a reference number only when it is
                    // nonzero.
                    case "PLRTN":

                        mdlVehicleInquiryDetails.PlateReturndoc=  mcsDocumentDto.DocStatInd;
                        mdlVehicleInquiryDetails.PlateReturndocNbr = mcsDocumentDto.DocNbr.ToString();

                        if (mcsDocumentDto.DocRefNbr != 0)
                        {
                            mdlVehicleInquiryDetails.PlateReturndocRefNbr =  (mcsDocumentDto.DocRefNbr.ToString());
                        }

                        break;
                    // The proof of totaled fields follow the same three-field pattern.
                    case "POT":

                        mdlVehicleInquiryDetails.ProofOfTotaled =  mcsDocumentDto.DocStatInd;
                        mdlVehicleInquiryDetails.ProofOfTotaledDbDocNbr =  mcsDocumentDto.DocNbr.ToString();

                        if (mcsDocumentDto.DocRefNbr != 0)
                        {
                            mdlVehicleInquiryDetails.ProofOfTotaledDocRefNbr = (mcsDocumentDto.DocRefNbr.ToString());
                        }

                        break;
                    // The proof of sale fields follow the same three-field pattern.
                    case "POS":

                        mdlVehicleInquiryDetails.ProofOfSale =  mcsDocumentDto.DocStatInd;
                        mdlVehicleInquiryDetails.ProofOfSaleDbDocNbr = mcsDocumentDto.DocNbr.ToString();

                        if (mcsDocumentDto.DocRefNbr != 0)
                        {
                            mdlVehicleInquiryDetails.ProofOfSaleDocRefNbr =   (mcsDocumentDto.DocRefNbr.ToString());
                        }

                        break;
                    // The terminated lease fields follow the same pattern. These are the last of
                    // the five handled types.
                    case "TRL":

                        mdlVehicleInquiryDetails.TerminatedLease = mcsDocumentDto.DocStatInd;
                        mdlVehicleInquiryDetails.TerminatedLeaseDbDocNbr = mcsDocumentDto.DocNbr.ToString();

                        if (mcsDocumentDto.DocRefNbr != 0)
                        {
                            mdlVehicleInquiryDetails.TerminatedLeaseDocRefNbr =   (mcsDocumentDto.DocRefNbr.ToString());
                        }

                        break;

                }
            }

        }
        /// <summary>
        /// Fills the registration panel from the registrant and its vehicle supplement. The fleet
        /// is loaded first because the expiry month and day come from the fleet. Registrant fields
        /// are copied next, then the weight group, GVW, dates, plate data and owner address, each
        /// from its own query service.
        /// </summary>
        protected void RegistrantDtoToViewPnl(RegistrantDto registrantDto , VehicleSupplementDto vehicleSupplementDto,VehicleInquiryDetailsVM mdlVehicleInquiryDetails )
        {
            FleetDto fleetDto = _iFleetQueryService.getFleet(vehicleSupplementDto.AccountNo, vehicleSupplementDto.FleetNo,
                        vehicleSupplementDto.getFltExpCcYy(), vehicleSupplementDto.getFltExpMm());
          mdlVehicleInquiryDetails.SafetyTIN =    registrantDto.TIN;
          mdlVehicleInquiryDetails.SafetyUSDOT =   registrantDto.UsdotNo;
          mdlVehicleInquiryDetails.OwnerName =   registrantDto.OwnerName;
          mdlVehicleInquiryDetails.TitleJurisdiction =   registrantDto.TitleJur;
          // The title document type is shown as its TTLDCTP code table description in the user's
          // language, not as the raw code.
          mdlVehicleInquiryDetails.TitleDocumentType =   _iCodeTableQueryService.getCodeTableDesc("TTLDCTP", registrantDto.TitleDocType,webContext.UserLanguagePref);
          mdlVehicleInquiryDetails.TitleNo =   registrantDto.TitleNo;
          mdlVehicleInquiryDetails.UnitNo =  registrantDto.UnitNo;
          mdlVehicleInquiryDetails.PurchasePrice =   registrantDto.PurchaseMUsd;
          mdlVehicleInquiryDetails.PurchaseDate =    StringUtil.DateToString(registrantDto.getPurDt());
          mdlVehicleInquiryDetails.FactoryPrice =    registrantDto.FactoryPrice;
            // The weight group is keyed by the supplement's account, fleet, expiry and supplement
            // number plus the registrant's group number. When it is found, the label joins the
            // group and its maximum gross weight, so group 3 with MaxGrossWgtQ 80000 shows
            // "3-80000". When it is not found, WeightGroupNo is left unchanged.
            WeightGroupDto weightGroupDto = _iWeightGroupQueryService.getWeightGroup(vehicleSupplementDto.AccountNo, vehicleSupplementDto.FleetNo, registrantDto.getWgtGrpNo(),
                        vehicleSupplementDto.getFltExpCcYy(), vehicleSupplementDto.getFltExpMm(), vehicleSupplementDto.getSupNo());
            if (weightGroupDto != null)
            {
               mdlVehicleInquiryDetails.WeightGroupNo =  registrantDto.getWgtGrpNo() + "-" + weightGroupDto.MaxGrossWgtQ;
            }
            // The maximum desired weight is the GVW that the vehicle supplement command service
            // computes for this supplement and weight group in the base jurisdiction from
            // UtilSettings. It is stored as a string.
            mdlVehicleInquiryDetails.MaxDesiredWeight = _iVehicleSupplementCommandSevice.getGVW(vehicleSupplementDto.AccountNo, vehicleSupplementDto.FleetNo, vehicleSupplementDto.FltExpYr,
                        vehicleSupplementDto.FltExpM, vehicleSupplementDto.SuppNo, registrantDto.getWgtGrpNo(), Constants.UtilSettings.BaseJuris).ToString();
            mdlVehicleInquiryDetails.RegistrationIssueDate = StringUtil.DateToString(registrantDto.getRegIssDt());
            mdlVehicleInquiryDetails.RegistrationEffDate = StringUtil.DateToString(registrantDto.getRegEffDt());
            // The expiry date takes its year from the registrant's FlExpCcYy and its month and day
            // from the fleet. The DateTime constructor throws ArgumentOutOfRangeException when
            // that day does not exist in that month and year. The date is built before the branch
            // below, so this applies on the DEV path too.
            var expDate = new DateTime(Convert.ToInt32(registrantDto.FlExpCcYy), (int)fleetDto.FltExpMonth, (int)fleetDto.FltExpDay);
            // For any service type other than DEV, the expiry date is shown only when both the
            // issue and effective dates are set, meaning not DateTime.MinValue. For DEV the
            // supplement's deletion date DelDt is shown instead.
            if (!StringUtil.equalsIgnoreCase(vehicleSupplementDto.SrvcTypeInd, "DEV"))
            {
                if (registrantDto.getRegIssDt() != DateTime.MinValue && registrantDto.getRegEffDt() != DateTime.MinValue)
                {
                   mdlVehicleInquiryDetails.RegistrationExpDate = StringUtil.DateToString(expDate);
                }
            }
            else
            {
            mdlVehicleInquiryDetails.RegistrationExpDate = StringUtil.DateToString(vehicleSupplementDto.DelDt);
            }
            mdlVehicleInquiryDetails.PlateNo = registrantDto.PlateNbr;
            mdlVehicleInquiryDetails.PlateType = registrantDto.PlateType;
            mdlVehicleInquiryDetails.PlateYear = registrantDto.PlateCcYy;
            mdlVehicleInquiryDetails.CabCardIssueDate= StringUtil.DateToString(registrantDto.getCabCardIssDt());
            mdlVehicleInquiryDetails.RegTitleNo = registrantDto.TitleNo;
            mdlVehicleInquiryDetails.RegTitleIssueDate = StringUtil.DateToString(registrantDto.PermitIssueDt);
            mdlVehicleInquiryDetails.RegistrationLastUpdatedUserId = Constants.AppUtil.TruncatedUserId(registrantDto.LastUpdUserId);
            mdlVehicleInquiryDetails.RegistrationStatus = registrantDto.RegStsCd;
            mdlVehicleInquiryDetails.RegistrationLastUpdatedTimeTs = StringUtil.DateTimeToString(registrantDto.getLastUpdTs());
            mdlVehicleInquiryDetails.CompanyOwned = registrantDto.CmpOwnInd ;
            mdlVehicleInquiryDetails.OwnedAccountNo = registrantDto.OwnCustNbr;
            mdlVehicleInquiryDetails.OwnerName = registrantDto.OwnerName;
            // The owner address is fetched with type "O" and the registrant's RegID. When none
            // exists, all owner address fields keep their earlier values.
            McsIrRegOwnerAddrDto mcsIrRegOwnerAddrDto = _iMcsIrRegOwnerAddrQueryService.getMcsIrRegAddrDto("O", registrantDto.RegID);
            if (mcsIrRegOwnerAddrDto != null)
            {
                mdlVehicleInquiryDetails.OwnerCity = (mcsIrRegOwnerAddrDto.City);
                mdlVehicleInquiryDetails.OwnerStreet = (mcsIrRegOwnerAddrDto.AddrLine1);
                mdlVehicleInquiryDetails.OwnerZip= (mcsIrRegOwnerAddrDto.Zip);
                    mdlVehicleInquiryDetails.OwnerCounty= (mcsIrRegOwnerAddrDto.Cnty);
                // The jurisdiction code is turned into its description for display.
                mdlVehicleInquiryDetails.OwnerJurisdiction= (_iCodeTableQueryService.getJurisDescription(mcsIrRegOwnerAddrDto.Jur));
                // An empty CityLimitF displays as "N". A null value does not equal string.Empty,
                // so it passes through as null.
                mdlVehicleInquiryDetails.InsideCityLimit = (mcsIrRegOwnerAddrDto.CityLimitF == string.Empty ? "N" : mcsIrRegOwnerAddrDto.CityLimitF);
            }            
            mdlVehicleInquiryDetails.NewDalvaroTitleRequired =   registrantDto.GATitleInd;
        }



        /// <summary>
        /// Looks up the previous vehicle supplement, registrant, weight group
        /// and vehicle details for the given vehicle supplement.
        /// </summary>
        /// <param name="vehicleDto"></param>
        /// <param name="vehicleSupplementDto"></param>
        protected void VehicleSuppDtoTemp(VehicleDto vehicleDto, VehicleSupplementDto vehicleSupplementDto)
        {
            RegistrantDto currentRegistrantDto = new RegistrantDto();
            VehicleSupplementDto prevVehSupDtoForVehiTransInquiry = null;
            VehicleDto prevVehicleDto = null;

            IVehicleQueryService iVehicleQueryService = _iVehicleQueryService;

            // The previous supplement for this vehicle is found by vehicle ID below the current
            // supplement number. Every later lookup in this method runs only when one exists.
            prevVehSupDtoForVehiTransInquiry = _iVehicleQueryService.prevVehSupDtoForVehiTransInquiry(vehicleSupplementDto.AccountNo, vehicleSupplementDto.FleetNo,
                     vehicleSupplementDto.FltExpYr, vehicleSupplementDto.FltExpM, vehicleSupplementDto.VehID, (int)vehicleSupplementDto.SuppNo);

            RegistrantDto previousRegistrantDto = null;

            if (prevVehSupDtoForVehiTransInquiry != null)
            {
                // The current registrant is loaded by the current supplement's RegId, replacing
                // the empty default, and the previous registrant by the previous supplement's
                // RegId.
                currentRegistrantDto = _iVehicleQueryService.fetchRegistrantDetails(vehicleSupplementDto.getRegId());
                previousRegistrantDto = _iVehicleQueryService.fetchRegistrantDetails(prevVehSupDtoForVehiTransInquiry.getRegId());

                if (previousRegistrantDto != null)
                {
                    // Both weight labels use the "group-maxgross" form, for example "3-80000". If
                    // a weight group is not found, its label is just the group number.
                    string prevGVW = previousRegistrantDto.getWgtGrpNo().ToString();
                    // The previous weight group is keyed by the previous supplement's account,
                    // fleet, expiry and supplement number.
                    WeightGroupDto prevWeightGroupDto = _iWeightGroupQueryService.getWeightGroup(prevVehSupDtoForVehiTransInquiry.getAccountNo(),
                        prevVehSupDtoForVehiTransInquiry.getFleetNo(), previousRegistrantDto.getWgtGrpNo(),
                        prevVehSupDtoForVehiTransInquiry.getFltExpCcYy(), prevVehSupDtoForVehiTransInquiry.getFltExpMm(),
                        prevVehSupDtoForVehiTransInquiry.getSupNo());
                    if (prevWeightGroupDto != null)
                    {
                        prevGVW = prevGVW + "-" + prevWeightGroupDto.getMaxGrossWgtQ();
                    }
                    string currGVW = currentRegistrantDto.getWgtGrpNo().ToString();
                    // The current weight group is keyed by the current supplement's values, so the
                    // two labels can differ when the vehicle moved between weight groups.
                    WeightGroupDto currWeightGroupDto = _iWeightGroupQueryService.getWeightGroup(vehicleSupplementDto.getAccountNo(),
                       vehicleSupplementDto.getFleetNo(), currentRegistrantDto.getWgtGrpNo(),
                       vehicleSupplementDto.getFltExpCcYy(), vehicleSupplementDto.getFltExpMm(), vehicleSupplementDto.getSupNo());
                    if (currWeightGroupDto != null)
                    {
                        currGVW = currGVW + "-" + currWeightGroupDto.getMaxGrossWgtQ();
                    }
                }
                // The previous vehicle record is fetched by the previous supplement's VehID and
                // SeqNo, whether or not a previous registrant was found.
                prevVehicleDto = iVehicleQueryService.fetchVehicleDetails(prevVehSupDtoForVehiTransInquiry.VehID, prevVehSupDtoForVehiTransInquiry.SeqNo);

                if (prevVehicleDto != null && vehicleDto != null)
                {
                }

            }
        }



        private void  VehicleSuppDtoTempForVCV(VehicleDto vehicleDto, VehicleSupplementDto vehicleSupplementDto)
        {
        }

        #region[>>>>>>>Function -HandleReplaceTag  >>>>>>>>>]

        /// <summary>
        /// This method handles the replace tag form actions
        /// </summary>
        /// <param name="incommingFormCollection"></param>
        /// <returns></returns>
        [NonAction]
        private ActionResult HandleReplaceTag(IFormCollection incommingFormCollection)
        {
            // A new model is filled from the posted form by TryUpdateModelAsync, which supplies
            // the ViewType and form_button_Name that drive the dispatch below. The call is blocked
            // on synchronously with Wait, and its success flag is not checked, so fields that fail
            // to bind keep their defaults.
            ReplaceTagVM model = new ReplaceTagVM();
            ActionResult result = null;
            TryUpdateModelAsync(model).Wait();
            // Supplement type and document drop-down lists are loaded before dispatch, so every
            // handler and the first display receive a model that already holds them.
            SupplmentTypedDropDownLists(model);
            fillDocumentDDl(model);
            // A request that is not a post back skips the dispatch and shows the entry screen
            // through ReplaceTagDetails.
            if (IsPostBack)
            {
                // Dispatch runs first on the screen the post came from, then on the button. A view
                // and button pair with no case, and the Feeds button, leave result null, and null
                // is what gets returned.
                switch (model.ViewType)
                {
                    case ReplaceTagVM.ViewTypes.Main:
                        switch (model.form_button_Name)
                        {
                            case Buttons.Find:
                                result = ValidateForFind(model);
                                break;
                            case Buttons.Proceed:
                                result = ReplaceTagProceedFromCommonEntry(model);
                                break;
                            case Buttons.SuppTypeSelectedIndexChanged:
                                result = SupplementType_SelectedIndexChanged(model);
                                break;
                            case Buttons.GoToBilling:
                                result = ReplaceTagGoToBilling(model);
                                break;
                            case Buttons.Details:
                                // ModelState is cleared so the redisplayed details show freshly
                                // loaded values. Otherwise MVC's tag helpers would prefer the
                                // posted values over the model's.
                                this.ModelState.Clear();
                                result = ReplaceTagDetails(model);
                                break;
                            case Buttons.Cancel:
                                result = ReplaceTagCancelSupplement(model);
                                break;
                            case Buttons.Quit:
                                result = Quit();
                                break;
                            case Buttons.ViewVehicles:
                                result = ReplaceTagShowVehicleList(model);
                                break;
                            case Buttons.ShowSupplementData:
                                result = btnRegistration_Click(model);
                                break;
                            case Buttons.Feeds:
                                break;
                        }
                        break;
                    // From the vehicle selection grid, Proceed continues the selection, while
                    // Details goes back through the common-entry proceed handler.
                    case ReplaceTagVM.ViewTypes.SelectVehicle:

                        switch (model.form_button_Name)
                        {
                            case Buttons.Proceed:
                                result = ReplaceTagProceedFromSelectionEntry(model);
                                break;
                            case Buttons.Details:
                                result = ReplaceTagProceedFromCommonEntry(model);
                                break;
                            case Buttons.Back:
                                // Back from the selection grid clears the posted state and empties
                                // the vehicle grid list before redisplaying the entry details.
                                this.ModelState.Clear();
                                model.ReplaceTagVMList = new List<ReplaceTagVM.ReplaceTagGridRowVM>();
                                result = ReplaceTagDetails(model);
                                break;
                            case Buttons.Quit:
                                result = Quit();
                                break;
                        }
                        break;
                    case ReplaceTagVM.ViewTypes.Editor:
                        switch (model.form_button_Name)
                        {
                            case Buttons.Save:
                                result = ReplaceTagUpdateFromUpdateEntry(model);
                                break;
                            case Buttons.Back:
                                // ViewType is set to Main first so the details screen renders as
                                // the entry view, not the editor.
                                model.ViewType = ReplaceTagVM.ViewTypes.Main;
                                //go back to entry screen
                                result = ReplaceTagDetails(model);
                                break;
                            case Buttons.Quit:
                                result = Quit();
                                break;
                            case Buttons.Cancel:
                                // Cancel in the editor is the one handler here that receives the
                                // raw form collection instead of the bound model.
                                result = ReplaceTagCancelVehicleDetailsInit(incommingFormCollection);
                                break;
                        }
                        break;
                    case ReplaceTagVM.ViewTypes.Result:
                        switch (model.form_button_Name)
                        {
                            case Buttons.Proceed:
                                // On the result screen, Proceed continues from the update view,
                                // and Back returns to the vehicle list.
                                result = ReplaceTagProceedFromUpdateView(model);
                                break;
                            case Buttons.Back:
                                result = ReplaceTagShowVehicleList(model);
                                break;
                            case Buttons.Quit:
                                result = Quit();
                                break;
                        }
                        break;
                    default:
                        break;
                }
            }
            else
            {
                result = ReplaceTagDetails(model);
            }
            // Disable flags from DisableControles are applied after dispatch, on both the
            // post-back and first-display paths.
            model.setDisableProp(DisableControles());
            return result;
        }
        #endregion

    }
}
