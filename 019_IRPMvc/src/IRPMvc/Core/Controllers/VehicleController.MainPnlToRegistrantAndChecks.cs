/*
 * Maps the vehicle details form model and the session context onto registrant, USDOT address
 * change, owner address and old vehicle objects, and runs field and fleet checks that report
 * problems through AppErrors. The mapping methods take account, fleet, expiration and supplement
 * keys from webContext, except the USDOT address change, which reads them from the form. Most
 * validators either return a new AppErrors or add to one passed in, while ValidateForPowerUnits
 * also writes to webContext.AppErrors and session flags. checkOldFleetEdit builds a separate
 * SessionContext for the old fleet, so the edit matrix runs there without changing webContext.
 */
#region Using Directives

using System;
using System.Linq;
using System.Transactions;
using static IRPMvc.Core.Controllers.VehicleController;
using Unity;
using IRPServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Service.IQuery;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Dto;
using AppResources = Utility.Standard.Resources.AppResources;
using Utility.Standard.Dto.IRP;
using Utility.Core.MVC;
using Utility.Core.Models;
using IRPServiceLayer.Standard.Service;
using System.Data;
using Utility.Core.Models.Vehicle;
using Utility.Standard.Resources;
using Newtonsoft.Json.Linq;
using Fees;
#endregion


namespace IRPMvc.Core.Controllers
{
    public partial class VehicleController : BaseController
    {

        /// <summary>
        /// Fills the passed-in registrantDto in place and returns the same instance, mixing form
        /// values, session keys and fixed defaults; fields not set here keep whatever the caller
        /// already put in the object.
        /// </summary>
        private RegistrantDto MainPnlToRegistrantDto(RegistrantDto registrantDto, VehicleDetailsVM vehicleDetailsVM)
        {
            registrantDto.setAccountNo(Convert.ToInt32(webContext.AccountNumber));
            // With no factory price entered, the price is looked up from body style, year, axle
            // count and unladen weight; otherwise the entered text is parsed.
            if (StringUtil.isBlank(vehicleDetailsVM.FactoryPrice))
            {
                int weight = StringUtil.ConvertToInt(vehicleDetailsVM.VehDtlUnladenWeight);
                registrantDto.setFactoryPrice(_iVehicleQueryService.fetchFactoryPrice(vehicleDetailsVM.VehDtlBodyStyle, vehicleDetailsVM.VehDtlYear, Convert.ToInt16(vehicleDetailsVM.VehDtlAxles), weight));
            }
            else
            {
                registrantDto.setFactoryPrice(StringUtil.ConvertToDecimal(vehicleDetailsVM.FactoryPrice));
            }
            registrantDto.setFleetNo(webContext.FleetNumber);
            // Expiration year and month go straight to Convert.ToInt16 with no blank check, unlike
            // the TIN and USDOT fields below, which map blank to 0.
            registrantDto.setFltExpCcYy(Convert.ToInt16(vehicleDetailsVM.ExpirationYear));
            registrantDto.setFltExpMm(Convert.ToInt16(vehicleDetailsVM.ExpirationMonth));
            registrantDto.setLastUpdTs(DateTime.Now);
            registrantDto.OfficeId = webContext.OfficeId;
            // Owner name is stored trimmed and upper-cased, as are the title and unit numbers
            // below.
            registrantDto.OwnerName = StringUtil.trimToEmpty(vehicleDetailsVM.OwnerDtlName).ToUpper();
            registrantDto.PurchaseMCad = Convert.ToDecimal(vehicleDetailsVM.PurchasePrice);
            registrantDto.setPurDt(StringUtil.ConvertToDateTime(vehicleDetailsVM.PurchaseDate));
            // Registration status and tax id type are set to a single space, not an empty string.
            registrantDto.setRegSttsCd(" ");
            registrantDto.setSupNo(webContext.SupplementNbr);
            registrantDto.setTaxIdType(" ");
            // A blank TIN is stored as 0; otherwise the trimmed text is parsed as an Int32.
            registrantDto.setTin(StringUtil.isBlank(vehicleDetailsVM.VehDtlSafetyTin) ? 0 : Convert.ToInt32(vehicleDetailsVM.VehDtlSafetyTin.Trim()));
            // Keeps only the text before the first '-', so "GA - Georgia" becomes "GA"; the
            // jurisdiction must not be null, since Split is called on it directly.
            registrantDto.setTitleJur(StringUtil.trimToEmpty(vehicleDetailsVM.VehDtlTitleJurisdiction.Split('-')[0]));
            registrantDto.setTitleNo(StringUtil.trimToEmpty(vehicleDetailsVM.VehDtlTitleNo).ToUpper());

            registrantDto.setUnitNo(StringUtil.trimToEmpty(vehicleDetailsVM.VehDtlUnitNo).ToUpper());

            // Same rule as the TIN: blank gives 0, otherwise the trimmed text is parsed.
            registrantDto.setUsdotNo(StringUtil.isBlank(vehicleDetailsVM.VehDtlSafetyUsdot) ? 0 : Convert.ToInt32(vehicleDetailsVM.VehDtlSafetyUsdot.Trim()));
            registrantDto.setWgtGrpNo(Convert.ToInt32(vehicleDetailsVM.VehDtlWeightGroupNo));
            // DateTime.MinValue is used as the first-operated date; no date is taken from the
            // form.
            registrantDto.setFirstOperatedDt(DateTime.MinValue);
            registrantDto.setInsurancePolicyNo(vehicleDetailsVM.InsurancePolicyNo);
            registrantDto.setInsuranceComName(vehicleDetailsVM.InsuranceComName);
            // These indicator flags always start as "N" and the owner customer number as 0.
            registrantDto.OverWeightideF = "N";
            registrantDto.TransferableRegF = "N";
            registrantDto.GATitleInd = "N";
            registrantDto.CmpOwnInd = "N";
            registrantDto.OwnCustNbr = 0;

            registrantDto.WorkstationId = webContext.WorkstationId;

            //Changes for Gratis process-Start
            registrantDto.GratisOwnerCustId = StringUtil.ConvertToInt(vehicleDetailsVM.OwnerDtlOwnerID);
            // Only the Gratis owner id comes from the form; the other Gratis fields are reset to
            // empty or 0.
            registrantDto.GratisPlateStatus = string.Empty;
            registrantDto.GratisRgstrntInd = string.Empty;
            registrantDto.GratisSrvcTransId = 0;
            //Changes for Gratis process-End

            registrantDto.CviewCheckDt = vehicleDetailsVM.cviewCheckDt;
            registrantDto.CviewError = vehicleDetailsVM.cviewError;
            registrantDto.RestrictedPlateType = vehicleDetailsVM.VehDtlRestrictedPlateType;
            // Dashes are stripped, so "555-123-4567" is stored as "5551234567"; a null phone
            // becomes empty.
            registrantDto.OwnerPhoneNbr = vehicleDetailsVM.OwnerPhoneNo == null ? string.Empty : vehicleDetailsVM.OwnerPhoneNo.Replace("-", "");
            // The boolean permit choice is stored as "Y" or "N".
            registrantDto.SpecialPMTF = vehicleDetailsVM.SpecialOverLengthPermit ? "Y" : "N";
            registrantDto.MsrpM = StringUtil.ConvertToDecimal(vehicleDetailsVM.MSRPPrice);

            // Gross weight is copied only for intrastate fleets; for other fleets GrossWgtQ keeps
            // its earlier value.
            if (webContext.IsIntrastateFleet)
            {
                registrantDto.GrossWgtQ = StringUtil.ConvertToInt(vehicleDetailsVM.VehDtlMaxDesiredWeight);
            }

            registrantDto.PlateNbr = StringUtil.trimToEmpty(vehicleDetailsVM.ExistingPlate);
            registrantDto.VICNNbr = " ";
            // A null insurance expiry date is replaced by an empty string before parsing.
            registrantDto.InsuranceExpiryDate = StringUtil.stringToDateTime(vehicleDetailsVM.InsuranceExpiryDate ?? string.Empty);

            // CcPermnentF is copied in three cases: external users on RWC, only when VehSupp is
            // AVE or CVF and the form value is "Y"; external users on the five listed functions,
            // any value; internal users on the longer list, any value. In all other cases the
            // field is left unchanged.
            if (!webContext.IsInternal && ((StringUtil.equalsIgnoreCase(webContext.IrpFunction, "RWC"))))
            {
                if (StringUtil.equalsIgnoreCaseOr(webContext.VehSupp, "AVE", "CVF"))
                {
                    if (StringUtil.equalsIgnoreCase(vehicleDetailsVM.cc_permanent, "Y"))
                        registrantDto.CcPermnentF = vehicleDetailsVM.cc_permanent;
                }
            }
            else if (!webContext.IsInternal && (StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, "AVE", "AXV", "CVF", "CVN", "RTG")))
            {
                registrantDto.CcPermnentF = vehicleDetailsVM.cc_permanent;
            }
            else if (webContext.IsInternal && (StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, "AVE", "AXV",
                "AXT", "CVF", "CVN", "RTG", "RWC", "AAC",
                "AFL", "CMB", "XFF")))
            {
                registrantDto.CcPermnentF = vehicleDetailsVM.cc_permanent;
            }
            return registrantDto;
        }

        /// <summary>
        /// Returns null unless the user asked to change the USDOT address, so callers must handle a
        /// null result.
        /// </summary>
        private UsdotAddrChangeDto FillUsDotChangeAddrDtoFromMainPnl(VehicleDetailsVM vehicleDetailsVM)
        {
            UsdotAddrChangeDto usdotAddrChangeDto = null;

            if (vehicleDetailsVM.VehDtlIsChangeUsdotAddress)
            {
                usdotAddrChangeDto = new UsdotAddrChangeDto();
                // The account, fleet, expiration and supplement keys come from form fields here,
                // not from webContext.
                usdotAddrChangeDto.AccountNbr = StringUtil.ConvertToInt(StringUtil.trimToEmpty(vehicleDetailsVM.AccountNo));
                usdotAddrChangeDto.FlNbr = StringUtil.ConvertToShort(StringUtil.trimToEmpty(vehicleDetailsVM.FleetNo));
                usdotAddrChangeDto.FlExpCcyy = StringUtil.ConvertToShort(StringUtil.trimToEmpty(vehicleDetailsVM.ExpirationYear));
                usdotAddrChangeDto.FlExpMm = StringUtil.ConvertToShort(StringUtil.trimToEmpty(vehicleDetailsVM.ExpirationMonth));
                usdotAddrChangeDto.SupNbr = StringUtil.ConvertToShort(StringUtil.trimToEmpty(vehicleDetailsVM.SupplementNo));
                usdotAddrChangeDto.UsdotNbr = StringUtil.ConvertToInt(StringUtil.trimToEmpty(vehicleDetailsVM.VehDtlSafetyUsdot));

                // Only the first entry of UsDotChangeAddress is used, so the list needs at least
                // one entry when the change flag is set; AddrLine2 and CityCd are always blank.
                usdotAddrChangeDto.AddrLine1 = StringUtil.trimToEmpty(vehicleDetailsVM.UsDotChangeAddress[0].AddrLine1);
                usdotAddrChangeDto.AddrLine2 = string.Empty;
                usdotAddrChangeDto.CityCd = string.Empty;
                usdotAddrChangeDto.Jur = StringUtil.trimToEmpty(vehicleDetailsVM.UsDotChangeAddress[0].Jur);
                usdotAddrChangeDto.Cnty = StringUtil.trimToEmpty(vehicleDetailsVM.UsDotChangeAddress[0].County);
                // The county is stored as an abbreviation looked up by name, whereas the owner
                // address uses getCntyCdByCntyName.
                usdotAddrChangeDto.CntyCd = _iCdCountyQueryService.getCntyAbbrByCntyName(StringUtil.trimToEmpty(vehicleDetailsVM.UsDotChangeAddress[0].County));
                usdotAddrChangeDto.City = StringUtil.trimToEmpty(vehicleDetailsVM.UsDotChangeAddress[0].City);
                usdotAddrChangeDto.Zip = StringUtil.trimToEmpty(vehicleDetailsVM.UsDotChangeAddress[0].Zip);
                usdotAddrChangeDto.Country = Constants.AppUtil.getCountryCode(StringUtil.trimToEmpty(vehicleDetailsVM.UsDotChangeAddress[0].Country));
            }

            return usdotAddrChangeDto;
        }


        /// <summary>
        /// Returns null when CaptureAddressOnVehiclePage is off. When it is on but DomicileAddress
        /// is empty, it returns a new object with none of these fields set. Otherwise only the
        /// first domicile address is copied.
        /// </summary>
        private McsIrRegOwnerAddrDto FillMcsIrRegOwnerAddrDtoFromMainpnl(VehicleDetailsVM vehicleDetailsVM)
        {
            McsIrRegOwnerAddrDto mcsIrRegOwnerAddrDto = null;

            if (Constants.CaptureAddressOnVehiclePage)
            {
                mcsIrRegOwnerAddrDto = new McsIrRegOwnerAddrDto();

                if (vehicleDetailsVM.DomicileAddress.Count > 0)
                {
                    mcsIrRegOwnerAddrDto.AddressType = StringUtil.trimToEmpty(vehicleDetailsVM.DomicileAddress[0].AddressType);
                    mcsIrRegOwnerAddrDto.AddrLine1 = StringUtil.trimToEmpty(vehicleDetailsVM.DomicileAddress[0].AddrLine1);
                    mcsIrRegOwnerAddrDto.AddrLine2 = StringUtil.trimToEmpty(vehicleDetailsVM.DomicileAddress[0].AddrLine2);
                    mcsIrRegOwnerAddrDto.CityCd = string.Empty;
                    mcsIrRegOwnerAddrDto.Jur = StringUtil.trimToEmpty(vehicleDetailsVM.DomicileAddress[0].Jur);
                    mcsIrRegOwnerAddrDto.Cnty = StringUtil.trimToEmpty(vehicleDetailsVM.DomicileAddress[0].County);
                    // The county code is looked up from the trimmed county name.
                    mcsIrRegOwnerAddrDto.CntyCd = _iCdCountyQueryService.getCntyCdByCntyName(StringUtil.trimToEmpty(vehicleDetailsVM.DomicileAddress[0].County));
                    mcsIrRegOwnerAddrDto.City = StringUtil.trimToEmpty(vehicleDetailsVM.DomicileAddress[0].City);
                    mcsIrRegOwnerAddrDto.Zip = StringUtil.trimToEmpty(vehicleDetailsVM.DomicileAddress[0].Zip);
                    mcsIrRegOwnerAddrDto.Country = Constants.AppUtil.getCountryCode(StringUtil.trimToEmpty(vehicleDetailsVM.DomicileAddress[0].Country));
                    mcsIrRegOwnerAddrDto.TownShipId = StringUtil.trimToEmpty(vehicleDetailsVM.DomicileAddress[0].TownShipId);
                    // The stored township is the name part after the dash; see SetTownShipName.
                    mcsIrRegOwnerAddrDto.Township = SetTownShipName(vehicleDetailsVM.DomicileAddress[0].Township);
                    // Only a null hidden field defaults to "V"; any other value, including an
                    // empty string, is stored as given.
                    mcsIrRegOwnerAddrDto.ValidAddressInd = vehicleDetailsVM.hfAddrValidated == null ? "V" : vehicleDetailsVM.hfAddrValidated;
                }
            }
            return mcsIrRegOwnerAddrDto;
        }

        /// <summary>
        /// This method is used to get township name from township.
        /// </summary>
        /// <param name="townShip">Township</param>
        /// <returns>Township name</returns>
        private string SetTownShipName(string townShip)
        {
            // Null or empty input returns an empty string through trimToEmpty.
            if (!string.IsNullOrEmpty(townShip))
            {
                // IndexOf > 0 leaves a leading dash alone: "-Springfield" is returned as is, while
                // "12-Springfield" becomes "Springfield".
                if (townShip.IndexOf('-') > 0)
                {
                    string[] tempTown = townShip.Split('-');
                    if (tempTown.Length > 1)
                    {
                        // Only the second segment is kept, so "1-North-East" yields "North".
                        townShip = Convert.ToString(tempTown[1]);
                    }
                }
            }
            return StringUtil.trimToEmpty(townShip);
        }

        /// <summary>
        /// Builds the separated owner address string from the address dto.
        /// </summary>
        /// <param name="addressDto"></param>
        /// <returns></returns>
        private string getAddressStringFromDto(McsIrRegOwnerAddrDto addressDto)
        {
            string ownerAddress = (addressDto.AddressType + Constants.CmndStrSep + addressDto.AddrLine1
                + Constants.CmndStrSep + addressDto.AddrLine2 + Constants.CmndStrSep + addressDto.Jur
                + Constants.CmndStrSep + addressDto.Zip + Constants.CmndStrSep + addressDto.City
                + Constants.CmndStrSep + addressDto.Country + Constants.CmndStrSep + Convert.ToString(addressDto.CntyCd) + Constants.CmndStrSep);

            return ownerAddress;
        }

        /// <summary>
        /// This method is used to validate Combined axels if combined axels are not greater than axel count and bodystyle is TT.
        /// </summary>
        /// <param name="vehicleDetailsVM"></param>
        /// <returns></returns>
        private AppErrors ValidateCombinedAxles(VehicleDetailsVM vehicleDetailsVM)
        {
            AppErrors appErrors = new AppErrors();
            // Errors only when combined axles is entered, the body style is "TT" in any case, and
            // combined axles is not greater than the axle count. With 3 axles, combined 3 fails
            // and combined 5 passes. Both values are parsed with Convert.ToInt32, which throws on
            // non-numeric text.
            if (!StringUtil.isBlank(vehicleDetailsVM.VehDtlCombinedAxles) && StringUtil.equalsIgnoreCase(vehicleDetailsVM.VehDtlBodyStyle, "TT") && !(Convert.ToInt32(vehicleDetailsVM.VehDtlCombinedAxles) > Convert.ToInt32(vehicleDetailsVM.VehDtlAxles)))
            {
                // The display name comes from BodystyleFullName using a case-sensitive key match,
                // and LastOrDefault picks the last match.
                var bodyStyle = Constants.BodystyleFullName.Where(x => x.Key.Equals(vehicleDetailsVM.VehDtlBodyStyle)).Select(a => a.Value).LastOrDefault();
                // If no name is found, the message shows the raw body style code.
                bodyStyle = StringUtil.isBlank(bodyStyle) ? vehicleDetailsVM.VehDtlBodyStyle : bodyStyle;
                appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPVEH253, bodyStyle));
            }
            return appErrors;
        }

        /// <summary>
        /// validates the body style
        /// </summary>
        /// <param name="appErrors"></param>
        /// <param name="vehicleDetailsVM"></param>
        private void ValidateBodyStyle(AppErrors appErrors, VehicleDetailsVM vehicleDetailsVM)
        {
            // For buses ("BS") the seat count must be present, numeric and between 1 and
            // BusMaxSeats. Checks stop at the first failure, so only one seat error is added.
            if (StringUtil.equalsIgnoreCase(vehicleDetailsVM.VehDtlBodyStyle, "BS"))
            {
                if (StringUtil.isBlank(vehicleDetailsVM.VehDtlSeats))
                {
                    appErrors.addAppError(new AppError(String.Empty, Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPVEH015), String.Empty));
                }
                else if (!StringUtil.isNumeric(vehicleDetailsVM.VehDtlSeats.Trim()))
                {
                    appErrors.addAppError(new AppError(String.Empty, Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPVEH016), String.Empty));
                }
                else if (Convert.ToInt32(vehicleDetailsVM.VehDtlSeats.Trim()) <= 0 || Convert.ToInt16(vehicleDetailsVM.VehDtlSeats.Trim()) > StringUtil.ConvertToInt(UtilSettings.BusMaxSeats))
                {
                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPVEH017, UtilSettings.BusMaxSeats));
                }
            }
            else
            {
                // For any body style other than bus, luggage set to exactly "Y" is an error; the
                // comparison is case-sensitive.
                if (StringUtil.isNotBlank(vehicleDetailsVM.Luggage) && vehicleDetailsVM.Luggage == "Y")
                {
                    // The message names the body style by its BDYSTYL code table description in
                    // the user's language.
                    var bodystyle = _iCodeTableQueryService.getCodeTableDesc("BDYSTYL", vehicleDetailsVM.VehDtlBodyStyle, webContext.UserLanguagePref);
                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPVEH392, bodystyle));
                }
            }
        }

        /// <summary>
        /// validates the factory price
        /// </summary>
        /// <param name="appErrors"></param>
        /// <param name="vehicleDetailsVM"></param>
        private void ValidateFactoryPrice(AppErrors appErrors, VehicleDetailsVM vehicleDetailsVM)
        {
            // A blank factory price is not checked here; MainPnlToRegistrantDto then looks the
            // price up instead.
            if (!StringUtil.isBlank(vehicleDetailsVM.FactoryPrice))
            {
                // Accepts 1.00 through 999,999,999.00 inclusive; for example, 0.50 and 1000000000
                // both fail. Because of short-circuiting, Convert.ToDecimal runs only after
                // IsNumber has passed.
                if (!StringUtil.IsNumber(vehicleDetailsVM.FactoryPrice.Trim()) || Convert.ToDecimal(vehicleDetailsVM.FactoryPrice.Trim()) > 999999999.00m || Convert.ToDecimal(vehicleDetailsVM.FactoryPrice.Trim()) < 1.00m)
                {
                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPVEH019, AppResources.lblFactoryPrice));
                }
            }
        }

        /// <summary>
        /// method which converts mainpnl to oldvehicledto
        /// </summary>
        /// <param name="vehicleDetailsVM"></param>
        /// <returns></returns>
        private OldVehicleDto MainPnlToOldVehicleDto(VehicleDetailsVM vehicleDetailsVM)
        {
            // Copies the replaced vehicle's unit, VIN, plate, dates, status and permit from the
            // form into a new OldVehicleDto.
            OldVehicleDto oldVehicleDto = new OldVehicleDto();
            oldVehicleDto.setUnitNo(StringUtil.trimToEmpty(vehicleDetailsVM.OldVehUnitNo));
            oldVehicleDto.setVin(StringUtil.trimToEmpty(vehicleDetailsVM.OldVehVIN));
            oldVehicleDto.setTag(StringUtil.trimToEmpty(vehicleDetailsVM.OldVehPlateNo));
            oldVehicleDto.setDelDt(StringUtil.ConvertToDateTime(vehicleDetailsVM.OldVehDeletionDate));
            oldVehicleDto.setPltReturnDt(StringUtil.ConvertToDateTime(vehicleDetailsVM.plateReturnDate));
            oldVehicleDto.DelReasonInd = vehicleDetailsVM.OldVehPlateStatus;
            // Only an exact empty string is mapped to 0 by the check. A null value also gives 0
            // through Convert.ToInt32, but whitespace or other non-numeric text throws.
            oldVehicleDto.PhoenixVehId = vehicleDetailsVM.OldChangeVehSystemVin != string.Empty ? Convert.ToInt32(vehicleDetailsVM.OldChangeVehSystemVin) : 0;
            oldVehicleDto.PermitNo = vehicleDetailsVM.OldVehCurrentPermitNo;
            return oldVehicleDto;
        }

        /// <summary>
        /// Runs the supplement edit matrix for the given vehicle against the old fleet. It uses a
        /// copied context with the old fleet keys and function "AFF", so the current session keeps
        /// pointing at the new fleet.
        /// </summary>
        private AppErrors checkOldFleetEdit(int vehId)
        {
            AppErrors appErrors = new AppErrors();

            SessionContext copyWebContext = new SessionContext();
            var fleetNumber = webContext.OldFleetNumber;
            var fleetExpCcyy = webContext.OldFleetExpCcYy;
            var fleetExpMm = webContext.OldFleetExpMm;
            copyWebContext.setAccountNumber(webContext.AccountNumber);
            copyWebContext.setFleetNumber(fleetNumber);
            copyWebContext.setFleetExpCcYy(fleetExpCcyy);
            copyWebContext.setFleetExpMm(fleetExpMm);
            copyWebContext.setSessionNbr(webContext.SessionNbr);
            copyWebContext.setTransectionId(webContext.TransectionId);
            copyWebContext.setIrpFunction("AFF");
            copyWebContext.setUserId(webContext.UserId);

            //Get Supplement Number
            int accountNumber = Convert.ToInt32(webContext.AccountNumber);
            short flNbr = webContext.FleetNumber;
            short flExpCcyy = webContext.FleetExpCcYy;
            short flExpMm = webContext.FleetExpMm;
            short supNbr = webContext.SupplementNbr;
            // Finds the old-fleet supplement tied to the current supplement, passing the current
            // fleet keys and then the old fleet keys.
            short oldFleetSupplementNbr = _iSupplementQueryService.fetchOldFleetSuppmentNbr(accountNumber, flNbr, flExpCcyy, flExpMm, supNbr, fleetNumber, fleetExpCcyy, fleetExpMm);
            // A negative result means no linked supplement was found, so a new supplement number
            // is requested for the old fleet.
            if (oldFleetSupplementNbr < 0)
            {
                oldFleetSupplementNbr = _iSupplementQueryService.getNewSupplementNbr(Convert.ToInt32(copyWebContext.getAccountNumber().ToString()), copyWebContext.getFleetNumber(), copyWebContext.getFleetExpCcYy(), copyWebContext.getFleetExpMm());
            }
            copyWebContext.setSupplementNbr(oldFleetSupplementNbr);
            // The result of the edit matrix is merged into a new collection and returned; nothing
            // is added to webContext.AppErrors here.
            AppErrors appError = _iVehicleSupplementQueryService.editMatrix(copyWebContext, vehId, -1);
            appErrors.addAppErrors(appError);
            return appErrors;
        }

        /// <summary>
        /// Compares the vehicle count recorded on the supplement (vehQ) with the number of
        /// vehicle-supplement rows not marked "DEV" (vehQ1). The no-vehicle messages are added to
        /// webContext.AppErrors, not to the returned collection.
        /// </summary>
        private AppErrors ValidateForPowerUnits()
        {
            AppErrors appErrors = new AppErrors();
            SupplementDto supplementDto = _iSupplementQueryService.getSupplement(Convert.ToInt32(webContext.AccountNumber), webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm,
                webContext.SupplementNbr);
            int vehQ = 0;
            int vehQ1 = 0;
            // With no supplement found, vehQ stays 0, so any remaining vehicle rows count as a
            // mismatch.
            if (supplementDto != null)
            {
                vehQ = supplementDto.getVehQ();
            }
            VehicleSupplementDto[] vehicleSuppDto = _iVehicleQueryService.fetchVehicleSuppDetails(Convert.ToInt32(webContext.AccountNumber), webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm,
                webContext.SupplementNbr);

            // Rows whose service type is exactly "DEV" are left out of the count.
            vehicleSuppDto = vehicleSuppDto.Where(a => a.SrvcTypeInd != "DEV").ToArray();
            vehQ1 = vehicleSuppDto.Length;

            if (vehQ1 == 0)
            {
                FleetDto fleetDto = _iFleetQueryService.getFleet(webContext.AccountNumber, webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm);
                // With no vehicles left, intrastate fleets always get IRPVEH466. Other fleets get
                // IRPVEH385, with the supplement count, only when they are not a trailer-type
                // fleet and the base jurisdiction is "ID".
                if (!StringUtil.equalsIgnoreCase(fleetDto.CMVFleetType, CMV_FLEET_TYPES.INTRASTATE))
                {
                    if (
                        !StringUtil.equalsIgnoreCaseOr(fleetDto.FltType, FleetTypes.Trailer, CMVFleetTypes.Annual_Trailer_Fleet,
                                                                       CMVFleetTypes.Logo_Fleet_Type, CMVFleetTypes.Permanent_Trailer_Fleet,
                                                                       CMVFleetTypes.Rental_Trailer_Fleet)
                        && StringUtil.equalsIgnoreCase("ID", UtilSettings.BaseJuris))
                    {
                        webContext.AppErrors.AddAppError(new AppError(String.Format(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPVEH385), vehQ), false));
                    }
                }
                else
                {
                    webContext.AppErrors.AddAppError(new AppError(String.Format(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPVEH466)), false));
                }
            }
            else if (vehQ != vehQ1 && !webContext.IsTrailerFleet && !webContext.IsFRPFleet && !webContext.IsIntrastateFleet)
            {
                // A count mismatch on a fleet that is not trailer, FRP or intrastate returns
                // IRPVEH241. For example, with a supplement count of 5 and 4 rows, the arguments
                // are "4" then "5". The message is followed by an HTML link that clicks MileageBtn
                // through jQuery.
                string script = "$('#MileageBtn').click();";
                string link = "<a href='#' onclick=\"" + script + "\">Click here!</a>";
                appErrors.addAppError(new AppError(String.Format(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPVEH241), vehQ1.ToString(), vehQ.ToString()) + link));
                // After a mismatch the IRP message is cleared and ValidateRenewedOrAddedVeh is
                // set, so later steps can tell the vehicle count needs revisiting.
                webContext.IrpMessage = string.Empty;
                webContext.ValidateRenewedOrAddedVeh = true;
            }
            return appErrors;
        }
    }
}
