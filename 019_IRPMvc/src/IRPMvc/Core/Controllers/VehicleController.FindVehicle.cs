/*
 * Looks up vehicles in external systems and prepares or checks the data behind the
 * VehicleController vehicle-detail screens. findVehicle searches by VIN or system VIN through the
 * UIC connector and compares the result with the stored vehicle.
 * fillVehicleDetailsForReinstatement copies stored registrant, vehicle and supplement data into
 * the view model, choosing fields by fleet type. The remaining helpers validate body style and
 * inspection fees and call the VID inspection and VIN decoder interfaces. Each external call
 * builds a UICInput naming an interface and operation, runs it through _iUICConnectorQueryService
 * with the webContext session, and adds results to an AppErrors collection or the model.
 */
using GenServiceLayer.Standard.Service.IQuery;
using IRPServiceLayer.Standard.Service.IQuery;
using Microsoft.AspNetCore.Mvc;
using Serilog;
using System;
using System.Globalization;
using Utility.Core.Interface;
using Utility.Core.Models.Vehicle;
using Utility.Core.MVC;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Dto.UIC;
using Utility.Standard.Dto.UIC.LCS;
using Utility.Standard.Dto.UIC.VIDInspection;
using Utility.Standard.Dto.UIC.VINDecoder;
using Utility.Standard.Resources;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;

namespace IRPMvc.Core.Controllers
{
    public partial class VehicleController : BaseController
    {
        /// <summary>
        /// Returns true only when all twelve listed fields are blank. The else-if chain stops at
        /// the first non-blank field. Fields not listed here, such as make, body style or title
        /// jurisdiction, never make the page count as filled.
        /// </summary>
        private bool isPageBlank(VehicleDetailsVM model)
        {
            bool retVal = true;

            if (StringUtil.isNotBlank(model.VehDtlUnitNo))
            {
                retVal = false;
            }
            else if (StringUtil.isNotBlank(model.VehDtlYear))
            {
                retVal = false;
            }
            else if (StringUtil.isNotBlank(model.VehDtlVin))
            {
                retVal = false;
            }
            else if (StringUtil.isNotBlank(model.VehDtlSeats))
            {
                retVal = false;
            }
            else if (StringUtil.isNotBlank(model.VehDtlAxles))
            {
                retVal = false;
            }
            else if (StringUtil.isNotBlank(model.VehDtlCombinedAxles))
            {
                retVal = false;
            }
            else if (StringUtil.isNotBlank(model.VehDtlUnladenWeight))
            {
                retVal = false;
            }
            else if (StringUtil.isNotBlank(model.PurchasePrice))
            {
                retVal = false;
            }
            else if (StringUtil.isNotBlank(model.PurchaseDate))
            {
                retVal = false;
            }
            else if (StringUtil.isNotBlank(model.FactoryPrice))
            {
                retVal = false;
            }
            else if (StringUtil.isNotBlank(model.VehDtlCountyPlate))
            {
                retVal = false;
            }
            else if (StringUtil.isNotBlank(model.VehDtlTitleNo))
            {
                retVal = false;
            }
            return retVal;
        }
        /// <summary>
        /// Searches the LCS registration service by exactly one key, either the system VIN or the
        /// VIN. Errors and mismatch messages go into the caller's appErrors, and the found values
        /// go into the New* fields of vehicleDetailsVM. The stored supplement and vehicle are keyed
        /// by the webContext fleet values, the old supplement number and the model's vehicle id.
        /// </summary>
        private void findVehicle(string vinNo, string systemVin, VehicleDetailsVM vehicleDetailsVM, AppErrors appErrors)
        {
            int _AccountNumber = Convert.ToInt32(webContext.AccountNumber);
            short _FleetNumber = webContext.FleetNumber;
            short _FleetExpCcYy = webContext.FleetExpCcYy;
            short _FleetExpMm = webContext.FleetExpMm;
            short _SupplementNbr = webContext.OldSupplementNbr;
            string decryptVehicleId = _serviceUtil.getCelticDecryptionForUrl(AppUtil.getQueryStringValue("VehicleId"));
            // An empty VehicleIdTxt means no vehicle id (0). Any other non-numeric text makes
            // Convert.ToInt32 throw a FormatException.
            int _VehicleId = vehicleDetailsVM.VehicleIdTxt == "" ? 0 : Convert.ToInt32(vehicleDetailsVM.VehicleIdTxt);
            int convertVal = 0;
            string interfaceField = string.Empty;
            string searchCriteria = string.Empty;
            // TryParse leaves convertVal at 0 when systemVin is null or not numeric, so such input
            // is treated as "no system VIN".
            int.TryParse(systemVin, out convertVal);
            LcsVehicleDto lcsVehicleDto = null;
            AppErrors getvinerrors = new AppErrors();

            int countForErrorCheck = 0;
            UICInput uICInput = null;
            UICOutput uICOutput = null;
            // A positive system VIN wins over a VIN. For example, systemVin "123" with vin "ABC"
            // clears vinNo and searches by system VIN 123 only. vinNo must not be null unless this
            // branch runs, because Trim is called on it next.
            if (convertVal > 0)
            {
                countForErrorCheck += 1;
                vinNo = string.Empty;
                interfaceField = AppResources.lblSystemVin;
                searchCriteria = "SystemVin";
            }
            // A VIN is used only when no positive system VIN cleared it. convertVal is reset so
            // that the request carries a system VIN of 0.
            if (StringUtil.isNotBlank(vinNo.Trim()))
            {
                countForErrorCheck += 1;
                convertVal = 0;
                interfaceField = AppResources.lblVin;
                searchCriteria = "vin";
            }

            // Neither key was supplied, so the method reports GEN1104 and makes no interface call.
            if (countForErrorCheck == 0)
            {
                appErrors.addAppError(UtilSettings.ErrorMessages(ErrorMessages.GEN1104));
            }
            else if (countForErrorCheck == 1)
            {
                // The plate stays empty and searchCriteria tells the service which of vin or
                // systemVin to use.
                LcsGetVehicleRegInfoRequest lcsGetVehicleRegInfoRequest = new LcsGetVehicleRegInfoRequest
                {
                    plate = string.Empty,
                    vin = vinNo,
                    systemVin = StringUtil.ConvertToInt(convertVal),
                    searchCriteria = searchCriteria,
                };
                uICInput = new UICInput()
                {
                    ParameterDto = lcsGetVehicleRegInfoRequest,
                    InterfaceName = "VELLENOService",
                    UNAME = webContext.UserId,
                    OperationName = "GetVehicleRegInfo"
                };
                uICOutput = _iUICConnectorQueryService.execute(uICInput, webContext.ToSessionContext());
                if (uICOutput != null)
                {
                    // Connector errors go into the local getvinerrors first, because they decide
                    // below whether the database comparison runs.
                    if (uICOutput.AppErrors != null && AppUtil.extractErrors(uICOutput.AppErrors) != null)
                    {
                        getvinerrors.addAppErrors(AppUtil.extractErrors(uICOutput.AppErrors));
                    }
                    if (uICOutput.ResponseDto != null)
                    {
                        // The cast assumes the GetVehicleRegInfo operation returns an
                        // LcsVehicleDto. Any other response type throws InvalidCastException.
                        lcsVehicleDto = (LcsVehicleDto)uICOutput.ResponseDto;
                        if (lcsVehicleDto == null)
                        {
                            getvinerrors.addAppError(new AppError(string.Format(UtilSettings.ErrorMessages(ErrorMessages.IRPVEH279), interfaceField)));
                        }
                    }
                }
                // The lookup errors are copied to the caller's collection.
                if (AppUtil.extractErrors(getvinerrors) != null)
                {
                    appErrors.addAppErrors(getvinerrors);
                }
                // If the connector returned any messages at all, its whole AppErrors collection is
                // also passed to the caller.
                if (uICOutput != null && AppUtil.extractMessages(uICOutput.AppErrors) != null)
                {
                    appErrors.addAppErrors(uICOutput.AppErrors);
                }
                // The stored records are read only when the lookup produced no errors.
                if (AppUtil.extractErrors(getvinerrors) == null)
                {
                    VehicleSupplementDto vehicleSupplementDto = _iVehicleQueryService.fetchVehicleSupplementDetails(_AccountNumber, _FleetNumber
                        , _FleetExpCcYy, _FleetExpMm, _SupplementNbr, _VehicleId);
                    // The supplement is dereferenced without a null check, so a supplement must
                    // exist for the webContext keys and vehicle id.
                    VehicleDto vehicleDto = _iVehicleQueryService.fetchVehicleDetails(vehicleSupplementDto.getVehId(), vehicleSupplementDto.getSeqNo());

                    if (lcsVehicleDto != null)
                    {
                        // The service's values go into the New* fields so they can be shown next
                        // to the stored ones. PhxVehIdHField keeps the system VIN as text.
                        vehicleDetailsVM.NewVIN = lcsVehicleDto.Vin;
                        vehicleDetailsVM.NewSystemVIN = Convert.ToString(lcsVehicleDto.SystemVin);
                        vehicleDetailsVM.NewVehDtlMake = lcsVehicleDto.Make;
                        vehicleDetailsVM.NewVehDtlYear = lcsVehicleDto.Year;
                        vehicleDetailsVM.PhxVehIdHField = lcsVehicleDto.SystemVin.ToString();
                        // Axles, make and year are compared only when the service returned axles.
                        // Make and year are trimmed but compared case-sensitively. For example,
                        // service axles "3" against stored 3 matches, while stored 2 adds
                        // IRPVEH268.
                        if (lcsVehicleDto.Axles != null)
                        {
                            if(!lcsVehicleDto.Axles.Equals(Convert.ToString(vehicleDto.Axles)) || !
                                lcsVehicleDto.Make.Trim().Equals(vehicleDto.ModelMakeInd.Trim())
                                || !lcsVehicleDto.Year.Trim().Equals(vehicleDto.ModelCCYY.Trim()))
                            {
                                appErrors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.IRPVEH268));
                            }
                        }
                    }
                    else
                    {
                        // No error was reported but no vehicle came back. IRPVEH279 names the
                        // field that was searched, using the VIN or system VIN label.
                        appErrors.addAppError(string.Format(UtilSettings.ErrorMessages(ErrorMessages.IRPVEH279), interfaceField));
                    }
                }
            }
            else if (countForErrorCheck > 1)
            {
                getvinerrors.addAppError(UtilSettings.ErrorMessages(ErrorMessages.IRPVEH007));
            }
        }

        /// <summary>
        /// Fills the model from stored data when a vehicle is reinstated. The fleet type decides
        /// which fields are copied, and later blocks can overwrite fields set by earlier ones.
        /// registrantDto and vehicleSupplementDto are read without null checks in most blocks, so
        /// callers must supply a registrant for which a supplement exists.
        /// </summary>
        private void fillVehicleDetailsForReinstatement(RegistrantDto registrantDto, VehicleDto vehicleDto, VehicleDetailsVM model, string FleetType)
        {
            VehicleSupplementDto vehicleSupplementDto = null;
            // The supplement is keyed by the registrant's fleet number and expiry rather than by
            // webContext, plus the vehicle's id.
            if (registrantDto != null)
                vehicleSupplementDto = _iVehicleQueryService.fetchVehicleSupplementDetailsFtf(
                     Convert.ToInt32(webContext.AccountNumber)
                    , registrantDto.FleetNo, registrantDto.FlExpCcYy, registrantDto.FltExpMm, vehicleDto.VehicleID);

            // Both purchase-date flags start false for every reinstatement.
            model.SetEffectiveDateToPurchaseDate = false;
            model.PurchaseDateWithinSupEffMMYY = false;
            // For-hire, private and for-hire rental fleets receive the full vehicle, purchase,
            // title, owner, safety and plate details.
            if (StringUtil.equalsIgnoreCaseOr(FleetType, FleetTypes.For_Hire, FleetTypes.Private, FleetTypes.For_Hire_rental))
            {
                model.VehDtlVin = vehicleDto.VIN;
                model.VehDtlUnitNo = registrantDto.UnitNo;
                model.VehDtlWeightGroupNo = registrantDto.WeightGroupNo.ToString();
                model.VehDtlYear = vehicleDto.ModelCCYY;
                model.VehDtlBodyStyle = vehicleDto.BodyStyleInd;
                model.VehDtlMake = vehicleDto.ModelMakeInd;
                // Numeric fields that are zero or negative are shown as blank instead of "0". The
                // same rule applies to seats, weight, prices, TIN and USDOT below.
                model.VehDtlAxles = vehicleDto.Axles > 0 ? vehicleDto.Axles.ToString() : string.Empty;
                model.VehDtlCombinedAxles = vehicleDto.CombinedAxles > 0 ? vehicleDto.CombinedAxles.ToString() : string.Empty;
                model.VehDtlFuleType = vehicleDto.FuelTypeInd;
                model.VehDtlSeats = vehicleDto.Seats > 0 ? vehicleDto.Seats.ToString() : string.Empty;
                model.VehDtlUnladenWeight = vehicleDto.UnladenWeight > 0 ? vehicleDto.UnladenWeight.ToString() : string.Empty;
                model.PurchaseDate = StringUtil.DateToString(registrantDto.getPurDt());
                // The "#.##" format keeps at most two decimals without padding. For example,
                // 1234.567 becomes "1234.57", 1234.5 becomes "1234.5", and 0.5 becomes ".5".
                model.PurchasePrice = registrantDto.PurchaseMCad > 0 ? registrantDto.PurchaseMCad.ToString("#.##") : string.Empty;
                model.FactoryPrice = registrantDto.FactoryPrice > 0 ? registrantDto.FactoryPrice.ToString() : string.Empty;
                model.VehDtlTitleJurisdiction = registrantDto.TitleJur;
                model.VehDtlTitleNo = registrantDto.TitleNo;
                model.OwnerDtlName = registrantDto.OwnerName;
                model.LeaseOrOwner = vehicleSupplementDto.LEASEType;
                model.VehDtlSafetyTin = registrantDto.TIN > 0 ? registrantDto.TIN.ToString() : string.Empty;
                model.VehDtlSafetyUsdot = registrantDto.UsdotNo > 0 ? registrantDto.UsdotNo.ToString() : string.Empty;
                model.SaftyChangeDuringYear = vehicleSupplementDto.SafeF;
                // The existing-plate option is turned on exactly when the registrant has a
                // non-blank plate number.
                model.IsUseExistingPlate = StringUtil.isEmptyTrim(registrantDto.PlateNbr) ? false : true;
                model.ExistingPlate = registrantDto.PlateNbr;
                // The maximum desired weight is the GVW for the registrant's weight group. It uses
                // the current webContext fleet and supplement number and the base jurisdiction.
                int getGvw = _iVehicleSupplementCommandSevice.getGVW(Convert.ToInt32(webContext.AccountNumber)
                                                    , webContext.FleetNumber
                                                    , webContext.FleetExpCcYy
                                                    , webContext.FleetExpMm
                                                    , webContext.SupplementNbr
                                                    , registrantDto.WeightGroupNo
                                                    , UtilSettings.BaseJuris);
                model.VehDtlMaxDesiredWeight = getGvw.ToString();
            }
            // Intrastate fleets receive only the identity fields, whatever their fleet type.
            if (webContext.IsIntrastateFleet)
            {
                model.VehDtlVin = vehicleDto.VIN;
                model.VehDtlUnitNo = registrantDto.UnitNo;
                model.VehDtlYear = vehicleDto.ModelCCYY;
                model.VehDtlBodyStyle = vehicleDto.BodyStyleInd;
                model.VehDtlMake = vehicleDto.ModelMakeInd;
            }
            // Every fleet type except the logo and trailer fleets gets the weight group number.
            if (StringUtil.equalsIgnoreCaseOr(FleetType, CMVFleetTypes.Logo_Fleet_Type, CMVFleetTypes.Permanent_Trailer_Fleet
                , CMVFleetTypes.Annual_Trailer_Fleet, CMVFleetTypes.Rental_Trailer_Fleet) == false)
                model.VehDtlWeightGroupNo = registrantDto.WeightGroupNo.ToString();
            // Full-fee power, full-fee and foreign power fleets also get fuel type and operation
            // type from the supplement.
            if (StringUtil.equalsIgnoreCaseOr(FleetType, CMVFleetTypes.Full_Fee_Power, CMVFleetTypes.Full_Fee_Fleet, CMVFleetTypes.Foreign_Power_Fleet) == true)
            {
                model.VehDtlFuleType = vehicleDto.FuelTypeInd;
                model.OperationType = vehicleSupplementDto.OperationTypeCode;
            }
            // For these fleet types the maximum weight comes from the registrant's gross weight,
            // and a value of zero or less leaves it blank.
            if (StringUtil.equalsIgnoreCaseOr(FleetType, CMVFleetTypes.Full_Fee_Power, CMVFleetTypes.Rental_Trailer_Fleet, CMVFleetTypes.Full_Fee_Fleet, CMVFleetTypes.Foreign_Power_Fleet) == true)
                model.VehDtlMaxDesiredWeight = registrantDto.getGrossWgtQ() > 0 ? registrantDto.getGrossWgtQ().ToString() : string.Empty;
            // The county code is copied for full-fee and foreign power fleets, and a value of zero
            // or less leaves it blank.
            if (StringUtil.equalsIgnoreCaseOr(FleetType, CMVFleetTypes.Full_Fee_Fleet, CMVFleetTypes.Foreign_Power_Fleet) == true)
                model.County = vehicleSupplementDto.CountyCode > 0 ? vehicleSupplementDto.CountyCode.ToString() : string.Empty;

            // Only foreign power fleets carry a highway district code.
            if (StringUtil.equalsIgnoreCaseOr(FleetType, CMVFleetTypes.Foreign_Power_Fleet) == true)
                model.HighwayDistrict = vehicleSupplementDto.HighwayDistCode > 0 ? vehicleSupplementDto.HighwayDistCode.ToString() : string.Empty;
            // Logo, trailer, full-fee and foreign power fleets get the purchase date from the
            // registrant.
            if (StringUtil.equalsIgnoreCaseOr(FleetType, CMVFleetTypes.Logo_Fleet_Type, CMVFleetTypes.Permanent_Trailer_Fleet, CMVFleetTypes.Full_Fee_Power
                , CMVFleetTypes.Rental_Trailer_Fleet, CMVFleetTypes.Annual_Trailer_Fleet, CMVFleetTypes.Full_Fee_Fleet, CMVFleetTypes.Foreign_Power_Fleet) == true)
                model.PurchaseDate = StringUtil.DateToString(registrantDto.getPurDt());
            // Title jurisdiction is copied here only for logo, permanent trailer and foreign power
            // fleets.
            if (StringUtil.equalsIgnoreCaseOr(FleetType, CMVFleetTypes.Logo_Fleet_Type, CMVFleetTypes.Permanent_Trailer_Fleet, CMVFleetTypes.Foreign_Power_Fleet) == true)
                model.VehDtlTitleJurisdiction = registrantDto.TitleJur;
            // These fleet types get the owner name and the existing-plate settings, using the same
            // plate rule as the for-hire block.
            if (StringUtil.equalsIgnoreCaseOr(FleetType, CMVFleetTypes.Full_Fee_Fleet, CMVFleetTypes.Logo_Fleet_Type, CMVFleetTypes.Permanent_Trailer_Fleet, CMVFleetTypes.Rental_Trailer_Fleet
                                                , CMVFleetTypes.Annual_Trailer_Fleet, CMVFleetTypes.Full_Fee_Power, CMVFleetTypes.Foreign_Power_Fleet) == true)
            {
                model.OwnerDtlName = registrantDto.OwnerName;
                model.IsUseExistingPlate = StringUtil.isEmptyTrim(registrantDto.PlateNbr) ? false : true;
                model.ExistingPlate = registrantDto.PlateNbr;
            }
            // Every fleet type except foreign power gets the title number, including those already
            // filled by the for-hire block.
            if (StringUtil.equalsIgnoreCaseOr(FleetType, CMVFleetTypes.Foreign_Power_Fleet) == false)
                model.VehDtlTitleNo = registrantDto.TitleNo;
        }
        /// <summary>
        /// Any non-blank body style produces one IRPVEH414 message. The message shows the BDYSTYL
        /// code-table description in the user's language. A blank body style returns an empty
        /// collection.
        /// </summary>
        private AppErrors validateBodyStyleOfVehicleBeingAdded(string bodyStyleInd, string fleetType)
        {
            AppErrors appErrors = new AppErrors();
            if (StringUtil.isNotBlank(bodyStyleInd))
            {
                string bodyStyleDesc = _iCodeTableQueryService.getCodeTableDescWithHyphen("BDYSTYL", bodyStyleInd, webContext.UserLanguagePref);
                appErrors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.IRPVEH414, bodyStyleDesc));
            }
            return appErrors;
        }
        /// <summary>
        /// Checks that the reinstatement and late inspection fees on the model match those on the
        /// vehicle's supplement with the highest supplement number. It returns one message for each
        /// fee that differs.
        /// </summary>
        private AppErrors validateInspectionFeesOfVehicle(IVehicleQueryService vehicleService, RegistrantDto registrantDto, VehicleDetailsVM model)
        {
            VehicleSupplementDto vehicleSupplementDto = new VehicleSupplementDto();
            // The RWC function looks up the old fleet expiry year. All other functions use the
            // current one.
            if (StringUtil.equalsIgnoreCase(webContext.IrpFunction, "RWC"))
            {
                vehicleSupplementDto = vehicleService.fetchVehicleSupplementWithMaxSupNbr(registrantDto.getAccountNo()
                    , registrantDto.getFleetNo(), webContext.OldFleetExpCcYy, registrantDto.getFltExpMm(), registrantDto.getVehId());
            }
            else
            {
                vehicleSupplementDto = vehicleService.fetchVehicleSupplementWithMaxSupNbr(registrantDto.getAccountNo()
                , registrantDto.getFleetNo(), webContext.FleetExpCcYy, registrantDto.getFltExpMm(), registrantDto.getVehId());
            }

            AppErrors appErrors = new AppErrors();
            // If no supplement is found, no fee errors are reported.
            if (vehicleSupplementDto != null)
            {
                // Fees are compared as decimals, so scale does not matter. For example, stored
                // 25.00 and entered "25" are equal. A mismatch message quotes the stored amount.
                if (!vehicleSupplementDto.ReInspectionFee.Equals(StringUtil.ConvertToDecimal(model.ReinspectionFee)))
                {
                    appErrors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.IRPVEH449, StringUtil.amtToString(vehicleSupplementDto.ReInspectionFee, true)));
                }
                if (!vehicleSupplementDto.LateInspectionFee.Equals(StringUtil.ConvertToDecimal(model.LateInspectionFee)))
                {
                    appErrors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.IRPVEH450, StringUtil.amtToString(vehicleSupplementDto.LateInspectionFee, true)));
                }
            }
            return appErrors;
        }

        /// <summary>
        /// Asks the VID inspection interface for the inspection fees for the model's VIN and writes
        /// them into the model's fee fields. Interface errors go to appErrors. Other interface
        /// messages go either to ModelState or to appErrors, depending on setInModel. Nothing
        /// happens when the VIN is blank.
        /// </summary>
        private void fillFieldsWithVIDInspection(VehicleDetailsVM model, ref AppErrors appErrors, bool setInModel = true)
        {
            if (StringUtil.isNotBlank(model.VehDtlVin))
            {
                DecodeVINRequestDto vinInspection = new DecodeVINRequestDto()
                {
                    VIN = model.VehDtlVin,
                    Context = webContext.ToSessionContext(),
                };
                UICInput uICInput = new UICInput()
                {
                    ParameterDto = vinInspection,
                    InterfaceName = "VIDInspection",
                    OperationName = "InspectionFeeInquiry",
                    UNAME = webContext.UserId,
                    Enitity = string.Empty,
                };
                // The supplement keys from webContext and the upper-cased VIN are attached to the
                // request.
                uICInput.setStringForSuppDetails(webContext.AccountNumber, webContext.FleetNumber, webContext.FleetExpCcYy
                                                , webContext.FleetExpMm, webContext.SupplementNbr, model.VehDtlVin.ToUpper());

                UICOutput uICOutput = null;
                uICOutput = _iUICConnectorQueryService.execute(uICInput, webContext.ToSessionContext());
                if (uICOutput != null)
                {
                    // When the interface reports errors, the fee fields and defaults below are
                    // left untouched.
                    if (AppUtil.extractErrors(uICOutput.AppErrors) != null)
                    {
                        appErrors.addAppErrors(uICOutput.AppErrors);
                    }
                    else
                    {
                        // When setInModel is true, non-error messages go to ModelState. Otherwise
                        // they are added to appErrors.
                        if (AppUtil.extractString(uICOutput.AppErrors) != null && setInModel == true)
                        {
                            _CoreUtil.setModelErrors(uICOutput.AppErrors, ModelState);
                        }
                        else if (AppUtil.extractString(uICOutput.AppErrors) != null)
                        {
                            appErrors.addAppErrors(uICOutput.AppErrors);
                        }
                        VIDInspectionRespDto vIDInspectionRespDto = (VIDInspectionRespDto)uICOutput.ResponseDto;
                        if (vIDInspectionRespDto != null)
                        {
                            if (vIDInspectionRespDto.INSPECTION_DATA_FOUND == true)
                            {
                                // Fees the interface returns blank are stored as empty strings, so
                                // the defaults below can replace them.
                                model.InspectionFee = StringUtil.isBlank(vIDInspectionRespDto.INSPECTION_DATA.INSPECTION_FEE)
                                                                    ? string.Empty : vIDInspectionRespDto.INSPECTION_DATA.INSPECTION_FEE.ToString();
                                model.ReinspectionFee = StringUtil.isBlank(vIDInspectionRespDto.INSPECTION_DATA.REINSPECTION_FEE)
                                                                    ? string.Empty : vIDInspectionRespDto.INSPECTION_DATA.REINSPECTION_FEE.ToString();
                                model.LateInspectionFee = StringUtil.isBlank(vIDInspectionRespDto.INSPECTION_DATA.LATE_INSPECTION_FEE)
                                                                    ? string.Empty : vIDInspectionRespDto.INSPECTION_DATA.LATE_INSPECTION_FEE.ToString();
                                model.ParkingFee = StringUtil.isBlank(vIDInspectionRespDto.INSPECTION_DATA.PARKING_TICKET_FEE)
                                                                    ? string.Empty : vIDInspectionRespDto.INSPECTION_DATA.PARKING_TICKET_FEE.ToString();
                                DateTime dtinsp = DateTime.MinValue;
                                DateTime dtinsexp = DateTime.MinValue;
                                if (StringUtil.isNotBlank(vIDInspectionRespDto.INSPECTION_DATA.INSPECTION_DATE))
                                {
                                    // Dates must be 14-digit yyyyMMddHHmmss timestamps. Any other
                                    // non-blank text makes ParseExact throw a FormatException.
                                    dtinsp = DateTime.ParseExact(vIDInspectionRespDto.INSPECTION_DATA.INSPECTION_DATE, "yyyyMMddHHmmss", CultureInfo.InvariantCulture);
                                }
                                if (StringUtil.isNotBlank(vIDInspectionRespDto.INSPECTION_DATA.INSP_EXPIRATION_DATE))
                                {
                                    dtinsexp = DateTime.ParseExact(vIDInspectionRespDto.INSPECTION_DATA.INSP_EXPIRATION_DATE, "yyyyMMddHHmmss", CultureInfo.InvariantCulture);
                                }
                                // If either date was present, VIND12 reports the VIN with both
                                // dates. A missing date is printed as DateTime.MinValue in
                                // FullDateFormat.
                                if (dtinsp != DateTime.MinValue || dtinsexp != DateTime.MinValue)
                                {
                                    appErrors.addAppError(new AppError(string.Format(UtilSettings.MTInterfacesErrorMessages("VIND12", true), model.VehDtlVin,
                                        dtinsp.ToString(FullDateFormat), dtinsexp.ToString(FullDateFormat))));
                                }
                            }
                        }
                        // Defaults also apply when no inspection data was found. A blank or "0"
                        // inspection fee becomes "35", and blank reinspection and late fees become
                        // "0". For example, a returned fee of 0 is shown as 35.
                        if (StringUtil.isEmptyTrim(model.InspectionFee) || model.InspectionFee == "0")
                        {
                            model.InspectionFee = "35";
                        }
                        if (StringUtil.isEmptyTrim(model.ReinspectionFee))
                        {
                            model.ReinspectionFee = "0";
                        }
                        if (StringUtil.isEmptyTrim(model.LateInspectionFee))
                        {
                            model.LateInspectionFee = "0";
                        }
                    }
                }
            }
        }

        /// <summary>
        /// This Method used to Validate Using Vin Decoder Interface 
        /// </summary>
        /// <param name="vin"></param>
        /// <param name="appErrors"></param>
        /// <param name="setInModel"></param>
        private void validateUsingVindecoder(string vin, ref AppErrors appErrors, bool setInModel = true)
        {
            // The same session context is used for the request body and for the connector call.
            SessionContext sessionContext = webContext.ToSessionContext();
            if (StringUtil.isNotBlank(vin))
            {
                DecodeVINRequestDto request = new DecodeVINRequestDto()
                {
                    VIN = vin,
                    Context = sessionContext,
                };
                UICInput uICInput = new UICInput()
                {
                    ParameterDto = request,
                    InterfaceName = "VINDecoder",
                    OperationName = "DecodeVIN",
                    UNAME = webContext.UserId,
                    Enitity = string.Empty,
                };
                // The supplement keys and the upper-cased VIN are attached to the request, as in
                // the VID inspection call.
                uICInput.setStringForSuppDetails(webContext.AccountNumber, webContext.FleetNumber, webContext.FleetExpCcYy
                                               , webContext.FleetExpMm, webContext.SupplementNbr, vin.ToUpper());

                UICOutput uICOutput = null;
                uICOutput = _iUICConnectorQueryService.execute(uICInput, sessionContext);
                if (uICOutput != null)
                {
                    DecodeVINResponseDto responseDto = (DecodeVINResponseDto)uICOutput.ResponseDto;
                    // The decoder's feedback is passed on only when it returned at least one
                    // vehicle. Errors take priority, so messages are added only when there are no
                    // errors. A response with no vehicles adds nothing to appErrors.
                    if (responseDto is not null && responseDto.VehicleVos.Count > 0)
                    {
                        if (AppUtil.extractErrors(uICOutput.AppErrors) != null)
                        {
                            AppErrors errors = AppUtil.extractErrors(uICOutput.AppErrors);
                            appErrors.addAppErrors(errors);
                        }
                        else if (AppUtil.extractMessages(uICOutput.AppErrors) != null)
                        {
                            AppErrors messages = AppUtil.extractMessages(uICOutput.AppErrors);
                            appErrors.addAppErrors(messages);
                        }
                    }
                }
            }
        }
    }
}
