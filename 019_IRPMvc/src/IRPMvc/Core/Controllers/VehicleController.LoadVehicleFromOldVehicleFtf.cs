/*
 * Loads a vehicle from the account's old fleet into the vehicle details view model, then checks it
 * against the vehicle registration info returned by the UIC connector for the same VIN. The stored
 * supplement, registrant and vehicle records are fetched first, and DtoToMainPnl fills the panel
 * with stored values. Each field is then compared with the connector's LcsVehicleDto; on a
 * mismatch the external value overwrites the view-model field and an IRPACC27 message is added to
 * a local error list. Whether or not the lookups succeed, the VID inspection fill runs when that
 * interface is available, and the inspection fees are cleared. VehicleDtoToMainPnl fills the
 * vehicle section from a stored VehicleDto, using code-table descriptions, empty text for zero
 * values and a WY-specific fuel-type rule.
 */
using Serilog;
using IRPServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Service.IQuery;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.Extensions.Options;
using Newtonsoft.Json.Linq;
using IRPMvc.Core.Util;
using Utility.Core.Extensions;
using Utility.Core.Models;
using Utility.Core.Models.Dashboard;
using Utility.Core.Models.Vehicle;
using Utility.Core.MVC;
using Utility.Core.Util;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Dto.UIC;
using Utility.Standard.Dto.UIC.LCS;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Resources;
using System;
using System.Data;
using System.Linq;

namespace IRPMvc.Core.Controllers;

public partial class VehicleController : BaseController
{
    /// <summary>
    /// Works through webContext (account number, old fleet number and expiry, user id, language)
    /// and the injected query services. Convert.ToInt32 on VehicleIdTxt turns a null text into 0
    /// and throws FormatException on non-numeric text.
    /// </summary>
    private void loadVehicleFromOldVehicleFtf(VehicleDetailsVM vehicleDetailsVM, AppErrors irpErrors)
    {
        VehicleSupplementDto vehicleSuppDto = null;

        RegistrantDto regDto = null;

        VehicleDto vehicleDto = null;

        // Finds the supplement record by account, old fleet number, old fleet expiry year and
        // month, and vehicle id. A null result skips all loading and comparison, but the VID
        // inspection step and fee clearing below still run.
        vehicleSuppDto = _iVehicleQueryService.fetchVehicleSupplementDetailsFtf(Convert.ToInt32(webContext.AccountNumber), webContext.OldFleetNumber, webContext.OldFleetExpCcYy, webContext.OldFleetExpMm, Convert.ToInt32(vehicleDetailsVM.VehicleIdTxt));
        if (vehicleSuppDto != null)
        {
            // The registrant is keyed by the supplement's reg id, and the vehicle by its veh id
            // and sequence number.
            regDto = _iVehicleQueryService.fetchRegistrantDetails(vehicleSuppDto.getRegId());
            vehicleDto = _iVehicleQueryService.fetchVehicleDetails(vehicleSuppDto.getVehId(), vehicleSuppDto.getSeqNo());

            // Panel filling and the external comparison happen only when both follow-up lookups
            // return records.
            if (vehicleSuppDto != null && regDto != null && vehicleDto != null)
            {
                // Fills the panel with stored values first. The comparisons below overwrite single
                // fields with external values, so this call must stay before them or it would undo
                // those overwrites.
                DtoToMainPnl(vehicleDetailsVM, regDto, vehicleDto, vehicleSuppDto, false, true, null, irpErrors);
                UICInput uicInput = null;
                UICOutput uicOutput = null;
                // The search is by VIN alone, so the plate is left empty and systemVin is 0.
                LcsGetVehicleRegInfoRequest uicParamsDto = new() { plate = string.Empty, systemVin = 0, vin = vehicleDto.VIN, searchCriteria = "vin" };
                uicInput = new UICInput() { ParameterDto = uicParamsDto, InterfaceName = "VELLENOService", UNAME = webContext.UserId, OperationName = "GetVehicleRegInfo" };
                // A null output skips every comparison but still reaches the final error check.
                uicOutput = _iUICConnectorQueryService.execute(uicInput, webContext.ToSessionContext());

                // Connector messages and mismatch messages are collected here, separately from
                // irpErrors.
                AppErrors lcsAppErrors = new AppErrors();
                if (uicOutput != null)
                {
                    // When the connector returned messages, they are copied over and an IRPVEH280
                    // message is appended after them.
                    if (Constants.AppUtil.extractMessages(uicOutput.AppErrors) != null)
                    {
                        lcsAppErrors.addAppErrors(uicOutput.AppErrors);
                        lcsAppErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPVEH280));
                    }

                    if (uicOutput.ResponseDto != null)
                    {
                        // A direct cast, so a ResponseDto of any other type throws
                        // InvalidCastException instead of skipping the comparisons.
                        LcsVehicleDto lcsVehicleDto = (LcsVehicleDto)uicOutput.ResponseDto;
                        if (lcsVehicleDto != null)
                        {
                            //The comparison for the Axles
                            if (!StringUtil.equalsIgnoreCase(vehicleDto.Axles.ToString().Trim(), lcsVehicleDto.Axles.Trim()))
                            {
                                // Each comparison below trims both sides and ignores case, so
                                // every value that gets Trim must be non-null. Axles is compared
                                // through ToString, so a stored 3 and an external "3 " match after
                                // trimming. On a mismatch the panel shows the external count and
                                // the IRPACC27 message carries the label twice plus the external
                                // value.
                                vehicleDetailsVM.VehDtlAxles = lcsVehicleDto.Axles;
                                lcsAppErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPACC27, AppResources.lblAxles, AppResources.lblAxles, lcsVehicleDto.Axles));
                            }

                            //The comparison for the LcsBodyType
                            if (!StringUtil.equalsIgnoreCase(vehicleDto.LcsBodyType.Trim(), lcsVehicleDto.BodtType.Trim()))
                            {
                                // Shown as "code - description", with the description read from
                                // the LBDYSTYL code table in the user's language.
                                vehicleDetailsVM.LcsBodyType = lcsVehicleDto.BodtType + " - " + _iCodeTableQueryService.getCodeTableDesc("LBDYSTYL", lcsVehicleDto.BodtType, webContext.UserLanguagePref);
                                lcsAppErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPACC27, AppResources.lblLCSBodyType, AppResources.lblLCSBodyType, lcsVehicleDto.BodtType));
                            }
                            // Set on every pass, even when the body types match.
                            vehicleDetailsVM.BodyStyleHField = lcsVehicleDto.BodtType;

                            /*
                              The comparison for the brand; a brand stored as '-' is ignored
                            */
                            if (!StringUtil.equalsIgnoreCase(vehicleDto.LcsVehicleBrand.Trim(), lcsVehicleDto.Brand)
                                && !vehicleDto.LcsVehicleBrand.Trim().Equals("-")
                                )
                            {
                                // The external brand is not trimmed, so trailing spaces alone
                                // count as a difference. A null external brand shows as empty
                                // text, with no code-table lookup.
                                vehicleDetailsVM.VehicleBrand = lcsVehicleDto.Brand != null ? lcsVehicleDto.Brand + " - " + _iCodeTableQueryService.getCodeTableDesc("VEHBRAND", lcsVehicleDto.Brand, webContext.UserLanguagePref) : string.Empty;
                                lcsAppErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPACC27, AppResources.lblVehicleBrand, AppResources.lblVehicleBrand, lcsVehicleDto.Brand));
                            }

                            //The comparison for the color
                            if (!StringUtil.equalsIgnoreCase(vehicleDto.Color.Trim(), lcsVehicleDto.Colour.Substring(0, 3).Trim()))
                            {
                                // Only the first three characters of the external colour are
                                // compared, so an external colour must be at least three
                                // characters long or Substring throws. For example, stored "BLU"
                                // and external "BLUE" match. The display and the code-table lookup
                                // use the full external value.
                                vehicleDetailsVM.VehDtlColor = lcsVehicleDto.Colour + " - " + _iCodeTableQueryService.getCodeTableDesc("COLOUR", lcsVehicleDto.Colour, webContext.UserLanguagePref);
                                lcsAppErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPACC27, AppResources.lblColour, AppResources.lblColour, lcsVehicleDto.Colour));
                            }

                            //The comparison for the UnLadenWeight
                            if (!StringUtil.equalsIgnoreCase(vehicleDto.UnladenWeight.ToString().Trim(), lcsVehicleDto.EmptyWeight.Trim()))
                            {
                                // The stored weight is compared as text, so stored 12000 matches
                                // "12000" but not "12,000".
                                vehicleDetailsVM.VehDtlUnladenWeight = lcsVehicleDto.EmptyWeight;
                                lcsAppErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPACC27, AppResources.lblUnladenWeight, AppResources.lblUnladenWeight, lcsVehicleDto.EmptyWeight));
                            }

                            // The comparison for the Fule Type
                            if (!StringUtil.equalsIgnoreCase(vehicleDto.FuelTypeInd.Trim(), lcsVehicleDto.FuelType.Trim()))
                            {
                                // Shows the external fuel code with its FUELTYPE description.
                                vehicleDetailsVM.VehDtlFuleType = lcsVehicleDto.FuelType + " - " + _iCodeTableQueryService.getCodeTableDesc("FUELTYPE", lcsVehicleDto.FuelType, webContext.UserLanguagePref);
                                lcsAppErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPACC27, AppResources.lblFuelType, AppResources.lblFuelType, lcsVehicleDto.FuelType));
                            }

                            //The Plate Number
                            vehicleDetailsVM.PlatNo = lcsVehicleDto.LcsPlateInfo?.Plate;

                            // The permit number is taken from LCS when none is set
                            if (string.IsNullOrEmpty(vehicleDetailsVM.PermitNo1))
                            {
                                // An existing permit number is kept. The external permit fills it
                                // only when empty, and no message is added either way.
                                vehicleDetailsVM.PermitNo1 = lcsVehicleDto.PermitNbr;
                            }

                            //The comparison for the VIN-Number
                            if (!StringUtil.equalsIgnoreCase(vehicleDto.VIN.Trim(), lcsVehicleDto.Vin.Trim()))
                            {
                                // The request searched by this VIN, so a mismatch here comes only
                                // from the trim and case-insensitive comparison rules.
                                vehicleDetailsVM.VehDtlVin = lcsVehicleDto.Vin;
                                lcsAppErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPACC27, AppResources.lblVin, AppResources.lblVin, lcsVehicleDto.Vin));
                            }

                            // Set on every pass to the base jurisdiction's description, whatever
                            // the external record holds.
                            vehicleDetailsVM.VehDtlTitleJurisdiction = _iCodeTableQueryService.getJurisDescription(Constants.UtilSettings.BaseJuris);

                            //The comparison for the OwnerName
                            if (!StringUtil.equalsIgnoreCase(regDto.OwnerName.Trim(), lcsVehicleDto.RegInfo.Name.Trim()))
                            {
                                // Uses the registrant's owner name. RegInfo and its Name must be
                                // non-null for the trim.
                                vehicleDetailsVM.OwnerDtlName = lcsVehicleDto.RegInfo.Name;
                                lcsAppErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPACC27, AppResources.txtOwner, AppResources.txtOwner, lcsVehicleDto.RegInfo.Name));
                            }

                            //The comparison for the dbaName
                            if (!StringUtil.equalsIgnoreCase(regDto.OperatingAs.Trim(), lcsVehicleDto.RegInfo.OperatingAs))
                            {
                                // The external OperatingAs value is not trimmed, so padding alone
                                // causes a mismatch.
                                vehicleDetailsVM.DbaName = lcsVehicleDto.RegInfo.OperatingAs;
                                lcsAppErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPACC27, AppResources.lblOperatingAs, AppResources.lblOperatingAs, lcsVehicleDto.RegInfo.OperatingAs));
                            }


                            //*****
                            //The comparison for the Owner-Address info
                            //*****
                            McsIrRegOwnerAddrDto mcsIrRegOwnerAddrDto = _iMcsIrRegOwnerAddrQueryService.getMcsIrRegAddrDto("P", regDto.RegID);
                            // Physical ("P") and mailing ("M") addresses are fetched separately by
                            // reg id. Each block below runs only if its address exists; otherwise
                            // that view-model address keeps what DtoToMainPnl set.
                            McsIrRegOwnerAddrDto mcsIrRegOwnerMailAddrDto = _iMcsIrRegOwnerAddrQueryService.getMcsIrRegAddrDto("M", regDto.RegID);

                            /******************************
                            The comparison for the OwnerAddress
                            ******************************/
                            if (mcsIrRegOwnerAddrDto != null)
                            {
                                vehicleDetailsVM.OwnerAddress = string.Empty;
                                if (!StringUtil.isEmpty(lcsVehicleDto.RegInfo.AddrLine1))
                                {
                                    vehicleDetailsVM.OwnerAddress += lcsVehicleDto.RegInfo.AddrLine1;

                                    // Each part is compared with the stored physical address only
                                    // when the external part is present, and each mismatch adds
                                    // its own message naming the owner address and the sub-field.
                                    if (!StringUtil.equalsIgnoreCase(lcsVehicleDto.RegInfo.AddrLine1.Trim(), mcsIrRegOwnerAddrDto.AddrLine1.Trim()))
                                    {
                                        lcsAppErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPACC27, AppResources.lblOwnerAddr, AppResources.lblAddressLine1, lcsVehicleDto.RegInfo.AddrLine1));
                                    }
                                }

                                if (!StringUtil.isEmpty(lcsVehicleDto.RegInfo.City))
                                {
                                    vehicleDetailsVM.OwnerAddress = vehicleDetailsVM.OwnerAddress + ", " + lcsVehicleDto.RegInfo.City;
                                    if (!StringUtil.equalsIgnoreCase(lcsVehicleDto.RegInfo.City.Trim(), mcsIrRegOwnerAddrDto.City.Trim()))
                                    {
                                        lcsAppErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPACC27, AppResources.lblOwnerAddr, AppResources.lblCity, lcsVehicleDto.RegInfo.City));
                                    }
                                }

                                if (!StringUtil.isEmpty(lcsVehicleDto.RegInfo.PostalCode))
                                {
                                    vehicleDetailsVM.OwnerAddress = vehicleDetailsVM.OwnerAddress + ", " + lcsVehicleDto.RegInfo.PostalCode;
                                    // Unlike the other parts, the postal codes are compared
                                    // without trimming.
                                    if (!StringUtil.equalsIgnoreCase(lcsVehicleDto.RegInfo.PostalCode, mcsIrRegOwnerAddrDto.Zip))
                                    {
                                        lcsAppErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPACC27, AppResources.lblOwnerAddr, AppResources.lblPostalZipCode, lcsVehicleDto.RegInfo.PostalCode));
                                    }
                                }

                                if (!StringUtil.isEmpty(lcsVehicleDto.RegInfo.Jur))
                                {
                                    vehicleDetailsVM.OwnerAddress = vehicleDetailsVM.OwnerAddress + ", " + lcsVehicleDto.RegInfo.Jur;
                                    if (!StringUtil.equalsIgnoreCase(lcsVehicleDto.RegInfo.Jur.Trim(), mcsIrRegOwnerAddrDto.Jur.Trim()))
                                    {
                                        lcsAppErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPACC27, AppResources.lblOwnerAddr, AppResources.lblJurisdiction, lcsVehicleDto.RegInfo.Jur));
                                    }
                                }

                            }//End of Owner Address Comparison

                            /***************
                            The comparison for the OwnerMailAddress
                            ***************/
                            if (mcsIrRegOwnerMailAddrDto != null)
                            {
                                // Same assembly as the owner address, except that isEmptyTrim also
                                // skips whitespace-only parts.
                                vehicleDetailsVM.OwnerMailAddress = string.Empty;
                                if (!StringUtil.isEmptyTrim(lcsVehicleDto.RegInfo.MailAddrLine1))
                                {
                                    vehicleDetailsVM.OwnerMailAddress += lcsVehicleDto.RegInfo.MailAddrLine1;

                                    // Mailing mismatches are labelled with the mailing-address
                                    // label and the matching sub-field label.
                                    if (!StringUtil.equalsIgnoreCase(lcsVehicleDto.RegInfo.MailAddrLine1.Trim(), mcsIrRegOwnerMailAddrDto.AddrLine1.Trim()))
                                    {
                                        lcsAppErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPACC27, AppResources.lblMailingAddress, AppResources.lblAddressLine1, lcsVehicleDto.RegInfo.MailAddrLine1));
                                    }
                                }

                                if (!StringUtil.isEmptyTrim(lcsVehicleDto.RegInfo.MailCity))
                                {
                                    vehicleDetailsVM.OwnerMailAddress = vehicleDetailsVM.OwnerMailAddress + ", " + lcsVehicleDto.RegInfo.MailCity;
                                    if (!StringUtil.equalsIgnoreCase(lcsVehicleDto.RegInfo.MailCity.Trim(), mcsIrRegOwnerMailAddrDto.City.Trim()))
                                    {
                                        lcsAppErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPACC27, AppResources.lblMailingAddress, AppResources.lblCity, lcsVehicleDto.RegInfo.MailCity));
                                    }
                                }

                                if (!StringUtil.isEmptyTrim(lcsVehicleDto.RegInfo.MailPostalCode))
                                {
                                    vehicleDetailsVM.OwnerMailAddress = vehicleDetailsVM.OwnerMailAddress + ", " + lcsVehicleDto.RegInfo.MailPostalCode;
                                    if (!StringUtil.equalsIgnoreCase(lcsVehicleDto.RegInfo.MailPostalCode.Trim(), mcsIrRegOwnerMailAddrDto.Zip.Trim()))
                                    {
                                        lcsAppErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPACC27, AppResources.lblMailingAddress, AppResources.lblPostalZipCode, lcsVehicleDto.RegInfo.MailPostalCode));
                                    }
                                }

                                if (!StringUtil.isEmptyTrim(lcsVehicleDto.RegInfo.MailJur))
                                {
                                    vehicleDetailsVM.OwnerMailAddress = vehicleDetailsVM.OwnerMailAddress + ", " + lcsVehicleDto.RegInfo.MailJur;
                                    if (!StringUtil.equalsIgnoreCase(lcsVehicleDto.RegInfo.MailJur.Trim(), mcsIrRegOwnerMailAddrDto.Jur.Trim()))
                                    {
                                        lcsAppErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPACC27, AppResources.lblMailingAddress, AppResources.lblJurisdiction, lcsVehicleDto.RegInfo.MailJur));
                                    }
                                }

                            }//End of Owner Mail Addres Comparison

                            //*****
                            //The comparison for the year
                            //*****
                            if (!StringUtil.equalsIgnoreCase(vehicleDto.getModelCcYy().Trim(), lcsVehicleDto.Year.Trim()))
                            {
                                // Compares the stored model year with the external year, both
                                // trimmed.
                                vehicleDetailsVM.VehDtlYear = lcsVehicleDto.Year;
                                lcsAppErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPACC27, AppResources.lblYear, AppResources.lblYear, lcsVehicleDto.Year));
                            }

                            //*****
                            //The comparison for the VehDtlMake
                            //*****
                            if (!StringUtil.equalsIgnoreCase(vehicleDto.getModelMakeInd().Trim(), lcsVehicleDto.Make.Trim()))
                            {
                                // Compares the stored make indicator with the external make.
                                vehicleDetailsVM.VehDtlMake = lcsVehicleDto.Make;
                                lcsAppErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPACC27, AppResources.lblMake, AppResources.lblMake, lcsVehicleDto.Make));
                            }

                            //*****
                            //The comparison for the VehDtlModel
                            //*****
                            if (!StringUtil.equalsIgnoreCase(vehicleDto.ModelModelInd.Trim(), lcsVehicleDto.Model))
                            {
                                // The external model is not trimmed before comparison.
                                vehicleDetailsVM.VehDtlModel = lcsVehicleDto.Model;
                                lcsAppErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPACC27, AppResources.lblModel, AppResources.lblModel, lcsVehicleDto.Model));
                            }

                            //*****
                            //The comparison for the VehicleStatus
                            //*****
                            if (!StringUtil.equalsIgnoreCase(vehicleDto.LcsVehicleStatus.Trim(), lcsVehicleDto.Status.Trim()))
                            {
                                // Shows the external status with its VEHSTAT description.
                                vehicleDetailsVM.VehicleStatus = lcsVehicleDto.Status + " - " + _iCodeTableQueryService.getCodeTableDesc("VEHSTAT", lcsVehicleDto.Status, webContext.UserLanguagePref);
                                lcsAppErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPACC27, AppResources.lblLCSVehicleStatus, AppResources.lblLCSVehicleStatus, lcsVehicleDto.Status));
                            }

                            //*****
                            //The comparison for the PhxVehIdHField
                            //*****
                            if (!vehicleDto.getPhoenixVehId().Equals(lcsVehicleDto.SystemVin))
                            {
                                // The hidden id is updated silently, without adding a message.
                                vehicleDetailsVM.PhxVehIdHField = lcsVehicleDto.SystemVin.ToString();
                            }

                            // Copied without comparison; stays null when the external record has
                            // no plate info.
                            vehicleDetailsVM.LcsPlateStatus = lcsVehicleDto.LcsPlateInfo?.Status;

                            // Always set to a single space.
                            vehicleDetailsVM.StkrType = " ";
                            //*****
                            //The comparison of the OwnerRin
                            //*****
                            if (!regDto.OwnerRin.ToString().Equals(lcsVehicleDto.Rin))
                            {
                                // A case-sensitive text comparison of the stored RIN with the
                                // external one. Convert.ToInt32 turns a null external RIN into 0
                                // and throws on non-numeric text.
                                vehicleDetailsVM.OwnerRin = Convert.ToInt32(lcsVehicleDto.Rin);
                                lcsAppErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPACC27, AppResources.lblOwnerRin, AppResources.lblOwnerRin, lcsVehicleDto.Rin));
                            }

                            //*****
                            //The comparison for the Cylinders
                            //*****
                            if (!StringUtil.equalsIgnoreCase(vehicleDto.CylindersN.ToString(), lcsVehicleDto.Cylinders ?? "0"))
                            {
                                // A missing external count is treated as "0", so a stored 0
                                // matches it. Convert.ToInt16 of null likewise gives 0.
                                vehicleDetailsVM.Cylinders = Convert.ToInt16(lcsVehicleDto.Cylinders);
                                lcsAppErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPACC27, AppResources.lblCylinders, AppResources.lblCylinders, lcsVehicleDto.Cylinders));
                            }

                            // The old permit number and deletion date are taken only from plate
                            // info, and are null when that is absent.
                            vehicleDetailsVM.OldVehCurrentPermitNo = lcsVehicleDto.LcsPlateInfo?.OldPermitNo;
                            vehicleDetailsVM.OldVehDeletionDate = lcsVehicleDto.LcsPlateInfo?.OldValEndDate;
                            // Cleared on every successful comparison pass.
                            vehicleDetailsVM.ExistingPlate = "";

                        }
                    }
                }
                // When any errors were collected, IRPVEH280 is appended. It can appear twice if
                // the connector also returned messages.
                if (Constants.AppUtil.extractErrors(lcsAppErrors) != null)
                {
                    lcsAppErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPVEH280));
                }

            }
        }

        /******************************
        Fill the fields from the VID inspection result
        ******************************/
        if (InterfacesAvailable.IsVIDInspectionInterfaceAvailable)
        {
            // Runs even when the old-fleet lookups failed. irpErrors is passed by ref, and the
            // true flag is passed as it stands.
            fillFieldsWithVIDInspection(vehicleDetailsVM, ref irpErrors, true);
        }

        /******************************
        Clear the inspection fees
        ******************************/
        vehicleDetailsVM.InspectionFee = "";
        // The three fees are cleared last, so they are blank on return no matter what the earlier
        // steps set.
        vehicleDetailsVM.ReinspectionFee = "";
        vehicleDetailsVM.LateInspectionFee = "";
    }



    /// <summary>
    /// Writes a stored VehicleDto into the vehicle section: code lists, "code - description"
    /// display strings, empty text for zero numerics, and hidden fields. Code tables are read in
    /// the user's language.
    /// </summary>
    private void VehicleDtoToMainPnl(VehicleDetailsVM vehicleDetailsVM, VehicleDto vehicleDto)
    {
        ICodeTableQueryService codeQueryService = _iCodeTableQueryService;

        // The make list is rebuilt from the MAKEP code table on every call.
        vehicleDetailsVM.CdTblMake = Constants.AppUtil.getSelectListItemsWithCode(codeQueryService.getAllCodeTable("MAKEP", webContext.UserLanguagePref), true, "").ToSelectListItems();

        // Expects CdTblBodyStyle to be filled already. A stored code not in that list leaves
        // VehDtlBodyStyle unchanged and skips setBodyStyle.
        if (vehicleDetailsVM.CdTblBodyStyle.Where(a => a.Value == vehicleDto.BodyStyleInd).FirstOrDefault() != null)
        {
            vehicleDetailsVM.VehDtlBodyStyle = vehicleDto.getBodyStyleInd();
            setBodyStyle(vehicleDetailsVM);
        }

        vehicleDetailsVM.VehDtlMake = vehicleDto.ModelMakeInd;
        // The display make and the make code both get the raw stored indicator.
        vehicleDetailsVM.VehDtlMakeCd = vehicleDto.ModelMakeInd;

        // Zero is shown as empty, so 0 gives "" and 5 gives "5". Combined axles follow the same
        // rule.
        vehicleDetailsVM.VehDtlAxles = vehicleDto.getAxles().Equals((short)0) ? string.Empty : vehicleDto.getAxles().ToString();
        vehicleDetailsVM.VehDtlCombinedAxles = vehicleDto.CombinedAxles.Equals((short)0) ? "" : vehicleDto.getCombinedAxles().ToString();


        // Under a WY base jurisdiction the fuel type is the bare code. Other jurisdictions show
        // "code - description".
        if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "WY"))
        {

            //WY base jurisdiction leaves the fuel type empty for trailers
            vehicleDetailsVM.VehDtlFuleType = StringUtil.equalsIgnoreCaseOr(vehicleDto.getBodyStyleInd(), IrpConstants.TrailerFleetBodyTypes) ? string.Empty
                : StringUtil.trimToEmpty(vehicleDto.getFuelTypeInd());
            // The hidden fuel field follows the same trailer rule, so a body style in
            // TrailerFleetBodyTypes leaves both fields empty.
            vehicleDetailsVM.hdnFuleType = StringUtil.equalsIgnoreCaseOr(vehicleDto.getBodyStyleInd(), IrpConstants.TrailerFleetBodyTypes) ? string.Empty
               : StringUtil.trimToEmpty(vehicleDto.getFuelTypeInd());

        }
        else
        {

            // For example, stored " D " is trimmed to "D" and shown as "D - " followed by its
            // FUELTYPE description. The hidden field keeps just "D".
            vehicleDetailsVM.VehDtlFuleType = StringUtil.trimToEmpty(vehicleDto.getFuelTypeInd()) + " - " + _iCodeTableQueryService.getCodeTableDesc("FUELTYPE", StringUtil.trimToEmpty(vehicleDto.getFuelTypeInd()), webContext.UserLanguagePref);
            vehicleDetailsVM.hdnFuleType = StringUtil.trimToEmpty(vehicleDto.getFuelTypeInd());
        }
        vehicleDetailsVM.VehDtlYear = StringUtil.trimToEmpty(vehicleDto.getModelCcYy());
        // Zero seats are shown as empty text.
        vehicleDetailsVM.VehDtlSeats = vehicleDto.Seats == 0 ? string.Empty : vehicleDto.Seats.ToString();
        // Any weight of zero or less is shown as empty text.
        vehicleDetailsVM.VehDtlUnladenWeight = vehicleDto.getUnladenWgt() > 0 ? vehicleDto.getUnladenWgt().ToString() : string.Empty;
        vehicleDetailsVM.VehDtlVin = StringUtil.trimToEmpty(vehicleDto.getVin());
        vehicleDetailsVM.PhxVehIdHField = vehicleDto.getPhoenixVehId().ToString();

        // Shown as "code - description" from the COLOUR code table.
        vehicleDetailsVM.VehDtlColor = vehicleDto.Color + " - " + _iCodeTableQueryService.getCodeTableDesc("COLOUR", vehicleDto.Color, webContext.UserLanguagePref);
        if (vehicleDetailsVM.VehDtlColor != string.Empty)
        {
            bool whichsel = false;
            // The colour list is rebuilt, and the loop only records whether the stored colour
            // matches any code in it.
            vehicleDetailsVM.CdTblColor = Constants.AppUtil.getSelectListItemsWithCode(codeQueryService.getAllCodeTable("COLOUR", webContext.UserLanguagePref), true, "").ToSelectListItems();
            foreach (SelectListItem itemsel in vehicleDetailsVM.CdTblColor)
            {
                if (vehicleDto.Color == itemsel.Value)
                {
                    whichsel = true;
                }
            }
            if (whichsel == false)
            {
                // A stored colour not found in the list is shown as "O - Other", and the raw value
                // goes into the free-text colour field.
                vehicleDetailsVM.VehDtlColor = "O - Other";
                vehicleDetailsVM.VehDtlColortxt = vehicleDto.Color;
            }
        }

        vehicleDetailsVM.VehDtlModel = vehicleDto.ModelModelInd;
        vehicleDetailsVM.NADAHdnFld = StringUtil.trimToEmpty(vehicleDto.NADAInd);

        // Only an exact "Y" after trimming hides the title jurisdiction field.
        if (StringUtil.trimToEmpty(vehicleDto.NADAInd) == "Y")
        {
            vehicleDetailsVM.VisiblePropDictionary[_VehicleDetailsVMHelper.cIdForController(m => m.VehDtlTitleJurisdiction).ToString()] = false;

        }

        // The bkb entry for the combined-axles control is false only for body style "TT" outside
        // the CVN function. Every other case sets it true.
        if (StringUtil.equalsIgnoreCase(webContext.IrpFunction, "CVN") || !StringUtil.equalsIgnoreCase(vehicleDetailsVM.VehDtlBodyStyle, "TT"))
        {
            bkb[_VehicleDetailsVMHelper.cIdForController(m => m.VehDtlCombinedAxles).ToString()] = true;
        }
        else
        {
            bkb[_VehicleDetailsVMHelper.cIdForController(m => m.VehDtlCombinedAxles).ToString()] = false;
        }

        // Body type and status are shown as "code - description", from the LBDYSTYL and VEHSTAT
        // code tables.
        vehicleDetailsVM.LcsBodyType = vehicleDto.LcsBodyType + " - " + _iCodeTableQueryService.getCodeTableDesc("LBDYSTYL", vehicleDto.LcsBodyType, webContext.UserLanguagePref);
        vehicleDetailsVM.VehicleStatus = vehicleDto.LcsVehicleStatus + " - " + _iCodeTableQueryService.getCodeTableDesc("VEHSTAT", vehicleDto.LcsVehicleStatus, webContext.UserLanguagePref);

        // The brand is copied as the raw code, without a description.
        vehicleDetailsVM.VehicleBrand = vehicleDto.LcsVehicleBrand;

        // The hidden body-style field keeps the raw body-type code.
        vehicleDetailsVM.BodyStyleHField = vehicleDto.LcsBodyType;


        // Cylinders are copied as the stored number.
        vehicleDetailsVM.Cylinders = vehicleDto.CylindersN;
    }
}
