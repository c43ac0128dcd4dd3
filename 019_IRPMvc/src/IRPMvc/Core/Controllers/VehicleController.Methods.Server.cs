/*
 * Validates a submitted vehicle details form on the server by running a long series of independent
 * checks and adding each failure to the controller's shared errors collection, so one call can
 * report many problems at once. The collection is cleared first. Then the account (from the form's
 * account number) and the fleet (from the web context's account, fleet and expiry keys) are loaded
 * and consulted throughout. Which rules apply depends on the web context (intrastate fleet, IRP
 * function code, vehicle supplement code, internal user), on the configured base jurisdiction and
 * flags, and on the body style entered. Several branches also write back to the view model, such
 * as document statuses, the new-plate flag and comment visibility, and the controller's helpers
 * for addresses, permit and county credits, axles, body style, factory price and documents add to
 * the same collection.
 */
using Microsoft.AspNetCore.Mvc;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System;
using GenServiceLayer.Standard;
using Utility.Core.Models;
using Utility.Core.MVC;
using Utility.Core.Models.Vehicle;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Resources;
using Utility.Standard.Util;
using GenOutbound.Standard;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Dto.Errorcorrection;
using Utility.Standard.Vo.Enterprise;

namespace IRPMvc.Core.Controllers
{
    public partial class VehicleController : BaseController
    {
        /// <summary>
        /// Returns nothing: the result is the contents of errors plus any changes made to
        /// vehicleDetailsVM. A blank VIN short-circuits the method, so that only the VIN-required
        /// error is recorded and none of the other checks run.
        /// </summary>
        void VehicleDetails_ServerValidate(VehicleDetailsVM vehicleDetailsVM)
        {
            // errors is controller state shared with the helpers called below; clearing it first
            // keeps messages from an earlier validation out of this result.
            errors.clear();
            // The account is loaded from the form's AccountNo, converted with Convert.ToInt64, and
            // later supplies the TEAR suspension flag and date and the CAN used to look up the
            // client's carrier type.
            AccountDto accountDto = _iAccountQueryService.fetchAccount(Convert.ToInt64(vehicleDetailsVM.AccountNo));
            // Assigned only in the non-blank VIN branch; later checks read its fleet type, USDOT
            // number, CMV fleet type and commodity class.
            FleetDto fleetDto;
            // These two receive, by ref, the credits computed by CalculateCountyAndStateCredit
            // near the end of the method.
            decimal countyStateFeeCredit;
            decimal countyFeeCredit;

            if (StringUtil.isBlank(vehicleDetailsVM.VehDtlVin))
            {
                // A blank VIN produces this single error, and the whole else branch below, which
                // holds every other check, is skipped.
                AppError appError = new AppError("vin", "errors.required", UtilSettings.ErrorMessages(ErrorMessages.IRPVEH057), "IRPVH:00006");
                errors.addAppError(appError);
            }
            else
            {
                // The fleet keys come from webContext, not from the view model, so the fleet
                // checked is the one held in the session.
                fleetDto = _iFleetQueryService.fetchFleetDto(webContext.AccountNumber, webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm);
                // A TEAR request is refused while the account is TEAR-suspended: TearSusF must be
                // "Y" and the suspension date must be on or after today's date at midnight. For
                // example, a suspension date of today blocks the request, while yesterday's does
                // not.
                if (vehicleDetailsVM.IsTearIndicator && accountDto.TearSusF == "Y" && accountDto.TearSusDate >= DateTime.Now.Date)
                {
                    errors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.IRPBILL74));
                }
                // With the TEAR indicator set, the number of days is required. When present, it
                // must not exceed the fleet's limit and must be at least 1, and the maximum and
                // minimum tests apply independently.
                if (vehicleDetailsVM.IsTearIndicator)
                {
                    if (vehicleDetailsVM.NoOfDays == null)
                    {
                        errors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.IRPVEH290, AppResources.lblTearNoOfDays));
                    }
                    else
                    {
                        // Non-intrastate fleets take their maximum from the second comma-separated
                        // entry of UtilSettings.TANoOfDays. If that entry were "30", 31 days would
                        // add IRPVEH295 naming 30. The setting needs at least two entries, or the
                        // index throws.
                        if (!webContext.IsIntrastateFleet && StringUtil.ConvertToInt(vehicleDetailsVM.NoOfDays) > StringUtil.ConvertToInt(UtilSettings.TANoOfDays.Split(',')[1]))
                        {
                            errors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.IRPVEH295, UtilSettings.TANoOfDays.Split(',')[1]));
                        }
                        else if (webContext.IsIntrastateFleet && StringUtil.ConvertToInt(vehicleDetailsVM.NoOfDays) > 45)
                        {
                            // Intrastate fleets use a fixed limit of 45 days instead of the
                            // configured one.
                            errors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.IRPVEH295, "45"));
                        }
                        // This is checked separately from the maximum, so a count of 0 or below
                        // gives IRPVEH310.
                        if (StringUtil.ConvertToInt(vehicleDetailsVM.NoOfDays) < 1)
                        {
                            errors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.IRPVEH310, AppResources.lblTearNoOfDays));
                        }
                    }
                }
                // Owner name is required for every fleet type.
                if (StringUtil.isBlank(vehicleDetailsVM.OwnerDtlName))
                {
                    errors.addAppError(string.Format(UtilSettings.ErrorMessages(ErrorMessages.GEN1226), AppResources.lblOwnerName));
                }
                // When a sale type is chosen, "D" needs a buyer or a seller dealer number (either
                // one is enough) and "R" needs an HST number. Any sale type also needs the
                // purchase location and the taxable amount.
                if (StringUtil.isNotBlank(vehicleDetailsVM.HstSalTyp))
                {
                    if (vehicleDetailsVM.HstSalTyp == "D")
                    {
                        if (StringUtil.isBlank(vehicleDetailsVM.HstBuyerDealerNbr) && StringUtil.isBlank(vehicleDetailsVM.HstSellDealerNbr))
                        {
                            errors.addAppError(UtilSettings.ErrorMessages(ErrorMessages.IRPVEH277));
                        }

                    }
                    if (vehicleDetailsVM.HstSalTyp == "R")
                    {
                        if (StringUtil.isBlank(vehicleDetailsVM.HstNbr))
                        {
                            errors.addAppError(UtilSettings.ErrorMessages(ErrorMessages.IRPVEH252));
                        }
                    }
                    if (StringUtil.isBlank(vehicleDetailsVM.PurchLocation))
                    {
                        errors.addAppError(UtilSettings.ErrorMessages(ErrorMessages.IRPVEH272));
                    }
                    if (StringUtil.isBlank(vehicleDetailsVM.TaxableM))
                    {
                        errors.addAppError(UtilSettings.ErrorMessages(ErrorMessages.IRPVEH273));
                    }

                }
                // Purchase location, taxable amount and sale type are required together: entering
                // any one of them requires the other two, and this is checked from each side.
                if (StringUtil.isNotBlank(vehicleDetailsVM.PurchLocation))
                {
                    if (StringUtil.isBlank(vehicleDetailsVM.TaxableM))
                    {
                        errors.addAppError(UtilSettings.ErrorMessages(ErrorMessages.IRPVEH273));
                    }
                    if (StringUtil.isBlank(vehicleDetailsVM.HstSalTyp))
                    {
                        errors.addAppError(UtilSettings.ErrorMessages(ErrorMessages.IRPVEH274));
                    }
                }
                if (StringUtil.isNotBlank(vehicleDetailsVM.TaxableM))
                {
                    if (StringUtil.isBlank(vehicleDetailsVM.PurchLocation))
                    {
                        errors.addAppError(UtilSettings.ErrorMessages(ErrorMessages.IRPVEH272));
                    }
                    if (StringUtil.isBlank(vehicleDetailsVM.HstSalTyp))
                    {
                        errors.addAppError(UtilSettings.ErrorMessages(ErrorMessages.IRPVEH274));
                    }
                    // The taxable amount is also validated as a decimal by
                    // AppUtil.ValidateDecimal, using the user's language preference and the
                    // arguments 9, 2 and zero.
                    errors.addAppErrors(AppUtil.ValidateDecimal(vehicleDetailsVM.TaxableM.ToString(), AppResources.lblOntTaxablePrice, 9, 2, webContext.UserLanguagePref, decimal.Zero));
                }
                // For intrastate fleets, an entered title jurisdiction must match the base
                // jurisdiction unless the selected fleet type is foreign power, permanent trailer
                // or logo. The fleet type here comes from the view model's fleetSelected rather
                // than from fleetDto.
                if (webContext.IsIntrastateFleet && StringUtil.isNotBlank(vehicleDetailsVM.VehDtlTitleJurisdiction) && !StringUtil.equalsIgnoreCase(vehicleDetailsVM.VehDtlTitleJurisdiction,
                    UtilSettings.BaseJuris) &&
                    !StringUtil.equalsIgnoreCaseOr(vehicleDetailsVM.fleetSelected.FltType, CMVFleetTypes.Foreign_Power_Fleet,
                    CMVFleetTypes.Permanent_Trailer_Fleet,
                    CMVFleetTypes.Logo_Fleet_Type))
                {
                    errors.addAppError(string.Format(UtilSettings.ErrorMessages(ErrorMessages.IRPVEH415),
                        AppResources.lblTitleJurisdiction, UtilSettings.BaseJuris));
                }
                // Body style is required for all fleets, while the weight group number is required
                // only for non-intrastate ones.
                if (StringUtil.isBlank(vehicleDetailsVM.VehDtlBodyStyle))
                {
                    errors.addAppError(string.Format(UtilSettings.ErrorMessages(ErrorMessages.GEN1226), AppResources.lblVehType));

                }
                if (StringUtil.isBlank(vehicleDetailsVM.VehDtlWeightGroupNo) && !webContext.IsIntrastateFleet)
                {
                    errors.addAppError(string.Format(UtilSettings.ErrorMessages(ErrorMessages.GEN1226), AppResources.lblWeightGroupNo));
                }
                // Body style "BS" on non-intrastate fleets needs at least 2 axles and an axle
                // count equal to the combined axles. For example, 2 axles with 3 combined gives
                // IRPVEH383, and 1 axle with 1 combined gives only IRPVEH069.
                if (StringUtil.equalsIgnoreCase(vehicleDetailsVM.VehDtlBodyStyle, "BS") && !webContext.IsIntrastateFleet)
                {
                    if (StringUtil.ConvertToInt(vehicleDetailsVM.VehDtlAxles) < 2)
                    {
                        errors.addAppError(new AppError(string.Empty, UtilSettings.ErrorMessages(ErrorMessages.IRPVEH069),
                                string.Empty));
                    }
                    if (!(StringUtil.ConvertToInt(vehicleDetailsVM.VehDtlAxles) == StringUtil.ConvertToInt(vehicleDetailsVM.VehDtlCombinedAxles)))
                    {
                        errors.addAppError(new AppError(string.Empty, UtilSettings.ErrorMessages(ErrorMessages.IRPVEH383),
                                string.Empty));
                    }
                }
                // For trailer body types, once combined axles is above zero the axle count can't
                // exceed it. For example, 3 axles against 2 combined gives IRPVEH409, while a
                // combined value of zero skips the test.
                if (StringUtil.equalsIgnoreCaseOr(vehicleDetailsVM.VehDtlBodyStyle, Constants.TrailerFleetBodyTypes.ToArray())
                    && StringUtil.ConvertToInt(vehicleDetailsVM.VehDtlCombinedAxles) > 0)
                {
                    if (StringUtil.ConvertToInt(vehicleDetailsVM.VehDtlAxles) > StringUtil.ConvertToInt(vehicleDetailsVM.VehDtlCombinedAxles))
                    {
                        errors.addAppError(new AppError(string.Empty, UtilSettings.ErrorMessages(ErrorMessages.IRPVEH409),
                                string.Empty));
                    }
                }
                // Title numbers longer than 15 characters are rejected only for intrastate fleets.
                if (StringUtil.isNotBlank(vehicleDetailsVM.VehDtlTitleNo) && webContext.IsIntrastateFleet && vehicleDetailsVM.VehDtlTitleNo.Length > 15)
                {
                    errors.addAppError(UtilSettings.ApplicationMessages("GEN4063", AppResources.lblTitleNo, "15"));
                }
                // The alphanumeric VIN test runs only for non-intrastate fleets. When it fails,
                // everything in the else block below is skipped: the VIN lookup, dates, unit
                // number, addresses, TIN, year, axles, prices, deletion reason and unladen weight.
                // Intrastate fleets always enter that block.
                if (!StringUtil.isAlphanumeric(StringUtil.trimToEmpty(vehicleDetailsVM.VehDtlVin)) && !webContext.IsIntrastateFleet)
                {
                    errors.addAppError(string.Format(UtilSettings.ErrorMessages(ErrorMessages.IRPVEH118), AppResources.lblVin));
                }
                else
                {
                    DataSet ds = new DataSet();
                    // The trimmed VIN is looked up for the fleet's expiry year, and the first
                    // table of the returned DataSet is read below.
                    ds = _iVehicleQueryService.findVehicleIfInIRP(StringUtil.trimToEmpty(vehicleDetailsVM.VehDtlVin), webContext.FleetExpCcYy);
                    // Under functions AXV, AXF or AXT on a trailer fleet, any match returned by
                    // the lookup is an error. The message is filled with the VIN and with columns
                    // 3 and 5 of the first row.
                    if (StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, "AXV", "AXF", "AXT")
                        && ds.Tables[0].Rows.Count > 0 && webContext.IsTrailerFleet)
                    {
                        errors.addAppError(string.Format(UtilSettings.ErrorMessages(ErrorMessages.IRPVEH323), StringUtil.trimToEmpty(vehicleDetailsVM.VehDtlVin), ds.Tables[0].Rows[0][3].ToString(), ds.Tables[0].Rows[0][5]));
                    }

                    // An entered purchase date is first checked by ValidateDate. Only if that
                    // check produced no errors is the date tested for being in the future, so a
                    // malformed date reports just its format errors.
                    if (!StringUtil.isBlank(vehicleDetailsVM.PurchaseDate))
                    {
                        AppErrors errors1 = AppUtil.ValidateDate(AppResources.lblPurchaseDate, vehicleDetailsVM.PurchaseDate);
                        if (AppUtil.extractErrors(errors1) == null)
                        {
                            if (AppUtil.isDateFuture(vehicleDetailsVM.PurchaseDate))
                            {
                                errors.addAppError(string.Format(UtilSettings.ErrorMessages(ErrorMessages.IRPVEH289),
                                (AppResources.lblPurchaseDate)));
                            }
                        }
                        else
                        {
                            errors.addAppErrors(errors1);
                        }
                        if (StringUtil.isNotBlank(vehicleDetailsVM.InsuranceExpiryDate))
                        {
                            if (!StringUtil.isDateInFormat(vehicleDetailsVM.PurchaseDate, Constants.DateFormat, "/"))
                            {
                                errors.addAppError(string.Format(UtilSettings.ErrorMessages(ErrorMessages.IRPVEH008), ""));
                            }
                            else if (!AppUtil.isDateInRange(vehicleDetailsVM.PurchaseDate))
                            {
                                errors.addAppError(string.Format(UtilSettings.ErrorMessages(ErrorMessages.IRPVEH008), ""));
                            }
                        }
                        // The insurance expiry date must be in the application's date format and within the accepted
                        // range. Both failures give the same message. This is reached only when a
                        // purchase date was entered.
                        if (StringUtil.isNotBlank(vehicleDetailsVM.InsuranceExpiryDate))
                        {
                            if (!StringUtil.isDateInFormat(vehicleDetailsVM.InsuranceExpiryDate, Constants.DateFormat, "/"))
                            {
                                errors.addAppError(string.Format(UtilSettings.ErrorMessages(ErrorMessages.IRPVEH108), ""));
                            }
                            else if (!AppUtil.isDateInRange(vehicleDetailsVM.InsuranceExpiryDate))
                            {
                                errors.addAppError(string.Format(UtilSettings.ErrorMessages(ErrorMessages.IRPVEH108), ""));
                            }
                        }
                    }
                    else if (!webContext.IsIntrastateFleet)
                    {
                        errors.addAppError(string.Format(UtilSettings.ErrorMessages(ErrorMessages.GEN1226), (AppResources.lblPurchaseDate)));
                    }
                    // Unit number is required and may be at most 30 characters after trimming; for
                    // example, 31 characters gives IRPVEH009.
                    if (StringUtil.isBlank(vehicleDetailsVM.VehDtlUnitNo))
                    {
                        errors.addAppError(UtilSettings.ErrorMessages(ErrorMessages.IRPVEH062));
                    }
                    else if (StringUtil.trimToEmpty(vehicleDetailsVM.VehDtlUnitNo).Length > 30)
                    {
                        errors.addAppError(new AppError(string.Empty,UtilSettings.ErrorMessages(ErrorMessages.IRPVEH009),string.Empty));
                    }
                    // Asking to change the USDOT address requires a safety USDOT number. If the
                    // number is missing, this error replaces the whole address region, so neither
                    // the USDOT change address nor the domicile address is validated in that case.
                    if(StringUtil.isBlank(vehicleDetailsVM.VehDtlSafetyUsdot) && vehicleDetailsVM.VehDtlIsChangeUsdotAddress)
                    {
                        errors.addAppError(new AppError(string.Empty, string.Format(UtilSettings.ErrorMessages(ErrorMessages.IRPFLT100), AppResources.lblChangeAddressOnUSDOT, AppResources.lblvehicle),
                                string.Empty));
                    }
                    else
                    {
                        #region AddressValidation
                        IDictionary<string, string> addressPair = null;
                        IDictionary<string, string> domicileAddressPair = null;

                        // Only the first entry of UsDotChangeAddress is used, and that entry must
                        // exist. Street, city, jurisdiction, zip and country are required only
                        // when that address is in the base jurisdiction, while the zip code is
                        // checked against its jurisdiction whenever the change flag is set.
                        if (vehicleDetailsVM.VehDtlIsChangeUsdotAddress)
                        {
                            if (StringUtil.equalsIgnoreCase(vehicleDetailsVM.UsDotChangeAddress[0].Jur, UtilSettings.BaseJuris))
                            {
                                // Each entry pairs the label used in the resulting message with
                                // the value entered for that field.
                                addressPair = new Dictionary<string, string>
                                {
                                    { AppResources.lblUsdotChangAddr + " - " + AppResources.lblStreet1, vehicleDetailsVM.UsDotChangeAddress[0].AddrLine1 },
                                    { AppResources.lblUsdotChangAddr + " - " + AppResources.lblCity, vehicleDetailsVM.UsDotChangeAddress[0].City },
                                    { AppResources.lblUsdotChangAddr + " - " + AppResources.lblJurisdiction, vehicleDetailsVM.UsDotChangeAddress[0].Jur },
                                    { AppResources.lblUsdotChangAddr + " - " + AppResources.lblZipCode, vehicleDetailsVM.UsDotChangeAddress[0].Zip },
                                    { AppResources.lblUsdotChangAddr + " - " + AppResources.lblCountry, vehicleDetailsVM.UsDotChangeAddress[0].Country }
                                };
                                errors.addAppErrors(AppUtil.ValidateForRequiredFields(addressPair, webContext.ApplicationType));
                            }
                            errors.addAppErrors(AppUtil.validateZipCode(vehicleDetailsVM.UsDotChangeAddress[0].Jur, vehicleDetailsVM.UsDotChangeAddress[0].Zip, AppResources.lblUsdotChangAddr));
                        }
                        // The domicile address is checked only when
                        // Constants.CaptureAddressOnVehiclePage is on. It follows the same
                        // base-jurisdiction rule for required fields and the same unconditional
                        // zip check.
                        if (Constants.CaptureAddressOnVehiclePage)
                        {
                            if (StringUtil.equalsIgnoreCase(vehicleDetailsVM.DomicileAddress[0].Jur, UtilSettings.BaseJuris))
                            {
                                domicileAddressPair = new Dictionary<string, string>
                                {
                                    { AppResources.lblDomicileAddress + "-" + AppResources.lblStreet1,vehicleDetailsVM.DomicileAddress[0].AddrLine1},
                                    { AppResources.lblDomicileAddress + "-" + AppResources.lblCity,vehicleDetailsVM.DomicileAddress[0].City},
                                    { AppResources.lblDomicileAddress + "-" +AppResources.lblJurisdiction,vehicleDetailsVM.DomicileAddress[0].Jur},
                                    { AppResources.lblDomicileAddress + "-" +AppResources.lblZipCode,vehicleDetailsVM.DomicileAddress[0].Zip},
                                    { AppResources.lblDomicileAddress + "-" +AppResources.lblCountry,vehicleDetailsVM.DomicileAddress[0].Country}
                                };

                                errors.addAppErrors(AppUtil.ValidateForRequiredFields(domicileAddressPair, webContext.ApplicationType));
                            }
                            errors.addAppErrors(AppUtil.validateZipCode(vehicleDetailsVM.DomicileAddress[0].Jur, vehicleDetailsVM.DomicileAddress[0].Zip, AppResources.lblDomicileAddress));
                            // Unless the user overrides the address, the addresses are also
                            // checked through the address helpers. Function EOD with supplement
                            // AVE uses the error-correction address records, and every other
                            // combination uses GetAddressDtos and validateAddresses.
                            if (!vehicleDetailsVM.AddrOverride)
                            {
                                if (StringUtil.equalsIgnoreCase(webContext.IrpFunction, "EOD") && StringUtil.equalsIgnoreCase(webContext.VehSupp, "AVE"))
                                {
                                    var errCorrAddressDtos = GetErrorCorrAddressDtos(vehicleDetailsVM);
                                    errors.addAppErrors(validateErrorCorrAddresses(errCorrAddressDtos, vehicleDetailsVM));
                                }
                                else
                                {
                                    var mcsIrRegOwnerAddressDtos = GetAddressDtos(vehicleDetailsVM);
                                    errors.addAppErrors(validateAddresses(mcsIrRegOwnerAddressDtos, vehicleDetailsVM));
                                }
                            }
                        }
                        #endregion

                    }
                    // An entered safety TIN must be numeric and no greater than 2147483647
                    // (Int32.MaxValue); for example, "2147483648" gives IRPVEH013. The numeric
                    // test comes first, so the conversion sees only numeric text.
                    if (!StringUtil.isBlank(vehicleDetailsVM.VehDtlSafetyTin))
                    {
                        if (!StringUtil.isNumeric(vehicleDetailsVM.VehDtlSafetyTin))
                        {
                            errors.addAppError(new AppError(string.Empty, UtilSettings.ErrorMessages(ErrorMessages.IRPVEH012),
                                   string.Empty));
                        }
                        else if (Convert.ToInt64(StringUtil.trimToEmpty(vehicleDetailsVM.VehDtlSafetyTin)) > 2147483647)
                        {
                            errors.addAppError(new AppError(string.Empty, UtilSettings.ErrorMessages(ErrorMessages.IRPVEH013),
                                   string.Empty));
                        }
                    }
                    // Model year is required and must be numeric. Rental, logo, permanent and
                    // annual trailer fleets are held to the trailer minimum and maximum settings.
                    // Other fleets, including the case where fleetDto is null, use the general
                    // range, and both ends of each range are allowed.
                    if (StringUtil.isBlank(vehicleDetailsVM.VehDtlYear))
                    {
                        errors.addAppError(new AppError(UtilSettings.ErrorMessages(ErrorMessages.IRPVEH213)));
                    }
                    else
                    {
                        if (!StringUtil.isNumeric(vehicleDetailsVM.VehDtlYear))
                        {
                            errors.addAppError(new AppError(string.Empty, UtilSettings.ErrorMessages(ErrorMessages.IRPVEH014),
                                   string.Empty));
                        }
                        else if (fleetDto != null && StringUtil.equalsIgnoreCaseOr(fleetDto.FltType, CMVFleetTypes.Rental_Trailer_Fleet, CMVFleetTypes.Logo_Fleet_Type, CMVFleetTypes.Permanent_Trailer_Fleet, CMVFleetTypes.Annual_Trailer_Fleet))
                        {
                            if (StringUtil.ConvertToInt(vehicleDetailsVM.VehDtlYear) > StringUtil.ConvertToInt(UtilSettings.VehModelMaxYearForTrailer) || StringUtil.ConvertToInt(vehicleDetailsVM.VehDtlYear) < StringUtil.ConvertToInt(UtilSettings.VehModelMinYearForTrailer))
                            {
                                errors.addAppError(UtilSettings.ApplicationMessages("ENTCLT234", AppResources.lblYear, UtilSettings.VehModelMinYearForTrailer, UtilSettings.VehModelMaxYearForTrailer));
                            }
                        }
                        else if (StringUtil.ConvertToInt(vehicleDetailsVM.VehDtlYear) > StringUtil.ConvertToInt(UtilSettings.VehModelMaxYear) || StringUtil.ConvertToInt(vehicleDetailsVM.VehDtlYear) < StringUtil.ConvertToInt(UtilSettings.VehModelMinYear))
                        {
                            errors.addAppError(UtilSettings.ApplicationMessages("ENTCLT234", AppResources.lblYear, UtilSettings.VehModelMinYear, UtilSettings.VehModelMaxYear));
                        }
                    }
                    // ToList makes a new list, so adding "BS" here doesn't change
                    // Constants.TrailerFleetBodyTypes. The combined axle count is required only
                    // for body styles outside the trailer types and "BS", and only on
                    // non-intrastate fleets.
                    var bodyTyes = Constants.TrailerFleetBodyTypes.ToList();
                    bodyTyes.Add("BS");
                    if (!StringUtil.equalsIgnoreCaseOr(vehicleDetailsVM.VehDtlBodyStyle, bodyTyes))
                    {
                        if (StringUtil.isBlank(vehicleDetailsVM.VehDtlCombinedAxles) && !webContext.IsIntrastateFleet)
                        {
                            errors.addAppError(new AppError(UtilSettings.ErrorMessages(ErrorMessages.IRPVEH117)));
                        }
                    }


                    // Factory price is optional and ignored for "BS"; otherwise it must be a
                    // number from 1.00 to 999999999.00. IsNumber is tested first and ||
                    // short-circuits, so Convert.ToDecimal never sees a non-number here.
                    if (!StringUtil.isBlank(vehicleDetailsVM.FactoryPrice))
                    {
                        if (!StringUtil.equalsIgnoreCaseOr(vehicleDetailsVM.VehDtlBodyStyle, new string[] { "BS" }))
                        {
                            if (!StringUtil.IsNumber(vehicleDetailsVM.FactoryPrice)
                               || Convert.ToDecimal(vehicleDetailsVM.FactoryPrice.Trim()) > 999999999.00m
                               || Convert.ToDecimal(vehicleDetailsVM.FactoryPrice.Trim()) < 1.00m)
                            {
                                errors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.IRPVEH019, AppResources.lblFactoryPrice));
                            }
                        }
                    }

                    // Body style "WR" requires CoSpecialTruck to be "Y".
                    if (StringUtil.equalsIgnoreCaseOr(vehicleDetailsVM.VehDtlBodyStyle, new string[] { "WR" }) && !StringUtil.equalsIgnoreCase(vehicleDetailsVM.CoSpecialTruck, "Y"))
                    {
                        errors.addAppError(new AppError(UtilSettings.ErrorMessages(ErrorMessages.IRPVEH429)));
                    }

                    // Axle count is required except for intrastate fleets and, when the base
                    // jurisdiction is "ID", for trailer body types; the empty block is that
                    // exemption.
                    if (StringUtil.isBlank(vehicleDetailsVM.VehDtlAxles))
                    {
                        if (StringUtil.equalsIgnoreCase(UtilSettings.BaseJuris, "ID") && StringUtil.equalsIgnoreCaseOr(vehicleDetailsVM.VehDtlBodyStyle, Constants.TrailerFleetBodyTypes.ToArray()))
                        { }
                        else if (!webContext.IsIntrastateFleet)
                        {
                            errors.addAppError(new AppError(UtilSettings.ErrorMessages(ErrorMessages.IRPVEH101)));
                        }
                    }
                    // An entered MSRP must be a number from 0.01 to 9999999.99. For example, 0.005
                    // or 10000000 gives GEN05 with those bounds.
                    if (!StringUtil.isBlank(vehicleDetailsVM.MSRPPrice))
                    {
                        if (!StringUtil.IsNumber(vehicleDetailsVM.MSRPPrice.Trim()) ||
                            Convert.ToDecimal(vehicleDetailsVM.MSRPPrice.Trim()) > 9999999.99m ||
                            Convert.ToDecimal(vehicleDetailsVM.MSRPPrice.Trim()) < 0.01m)
                        {
                            errors.addAppError(UtilSettings.ApplicationMessages("GEN05", AppResources.lblMSRPPrice, "0.01", "9999999.99"));
                        }
                    }
                    // An entered old-vehicle deletion date must match Constants.DateFormat with
                    // "/" separators and fall within AppUtil's accepted range; either failure
                    // gives IRPVEH041.
                    if (!StringUtil.isBlank(vehicleDetailsVM.OldVehDeletionDate))
                    {
                        if (!StringUtil.isDateInFormat(vehicleDetailsVM.OldVehDeletionDate, Constants.DateFormat, "/"))
                        {
                            errors.addAppError(new AppError(string.Empty, UtilSettings.ErrorMessages(ErrorMessages.IRPVEH041),
                                                       string.Empty));
                        }
                        else if (!AppUtil.isDateInRange(vehicleDetailsVM.OldVehDeletionDate))
                        {
                            errors.addAppError(new AppError(string.Empty, UtilSettings.ErrorMessages(ErrorMessages.IRPVEH041),
                                                     string.Empty));
                        }

                    }
                    // Under function AXV, a deletion reason is required unless the base
                    // jurisdiction is "ON". In "DC", the reason "OTH" also needs at least one
                    // comment in commentsVM1; without one, the error is added and commentVisible
                    // is set to true on the model.
                    if (webContext.IrpFunction == "AXV")
                    {
                        if (!StringUtil.equalsIgnoreCase(UtilSettings.BaseJuris, "ON"))
                        {
                            if (StringUtil.isBlank(vehicleDetailsVM.OldVehDeletionResion))
                            {
                                errors.addAppError(string.Format(UtilSettings.ErrorMessages(ErrorMessages.GEN1226), AppResources.lblDeleteReason));
                            }
                        }
                        if (StringUtil.equalsIgnoreCase(UtilSettings.BaseJuris, "DC"))
                        {
                            if (vehicleDetailsVM.OldVehDeletionResion == "OTH")
                            {
                                if (!(vehicleDetailsVM.commentsVM1 != null && vehicleDetailsVM.commentsVM1.getCommentList().Count > 0))
                                {
                                    errors.addAppError(string.Format(UtilSettings.ErrorMessages(ErrorMessages.IRPVEH446), AppResources.lblDeleteReason));
                                    vehicleDetailsVM.commentVisible = true;
                                }
                            }
                        }
                    }
                    // The same "DC" comment rule applies under EOD with supplement AXV, though no
                    // deletion reason is required here.
                    if (webContext.IrpFunction == "EOD" && webContext.VehSupp == "AXV")
                    {
                        if (StringUtil.equalsIgnoreCase(UtilSettings.BaseJuris, "DC"))
                        {
                            if (vehicleDetailsVM.OldVehDeletionResion == "OTH")
                            {
                                if (!(vehicleDetailsVM.commentsVM1 != null && vehicleDetailsVM.commentsVM1.getCommentList().Count > 0))
                                {
                                    errors.addAppError(string.Format(UtilSettings.ErrorMessages(ErrorMessages.IRPVEH446), AppResources.lblDeleteReason));
                                    vehicleDetailsVM.commentVisible = true;
                                }
                            }
                        }
                    }
                    if (StringUtil.ConvertToInt(vehicleDetailsVM.VehDtlUnladenWeight) > Int32.MaxValue)
                    {
                        errors.addAppError(new AppError(string.Empty, UtilSettings.ErrorMessages(ErrorMessages.IRPVEH043),
                                                    string.Empty));

                    }
                    // Unladen weight is required, with the same exemptions as the axle count:
                    // intrastate fleets and, in "ID", trailer body types.
                    if (StringUtil.isBlank(vehicleDetailsVM.VehDtlUnladenWeight))
                    {
                        if (StringUtil.equalsIgnoreCase(UtilSettings.BaseJuris, "ID") && StringUtil.equalsIgnoreCaseOr(vehicleDetailsVM.VehDtlBodyStyle, Constants.TrailerFleetBodyTypes))
                        { }
                        else if (!webContext.IsIntrastateFleet)
                        {
                            errors.addAppError(string.Format(UtilSettings.ErrorMessages(ErrorMessages.GEN1226), AppResources.lblUnladenWgt));
                        }
                    }

                }
                // From here on, the checks run whether or not the VIN passed the alphanumeric
                // test. Under CVF or CVN, a requested new plate needs a plate disposition. For
                // "MO", IsNewPlateRequired can still be switched on later in this method, after
                // this test has already run.
                if (vehicleDetailsVM.IsNewPlateRequired && (webContext.IrpFunction == "CVF" || webContext.IrpFunction == "CVN"))
                {
                    if (StringUtil.isBlank(vehicleDetailsVM.PlateDisposition))
                    {
                        errors.addAppError(string.Format(UtilSettings.ErrorMessages(ErrorMessages.IRPVEH276), AppResources.lblPlateDisp));
                    }
                }
                // Under CVF or CVN, the insurance expiry date must be later than the current
                // moment; it is compared with DateTime.Now, time of day included.
                if (webContext.IrpFunction == "CVF" || webContext.IrpFunction == "CVN")
                {
                    if (StringUtil.ConvertToDateTime(vehicleDetailsVM.InsuranceExpiryDate) <= DateTime.Now)
                    {
                        errors.addAppError(string.Format(UtilSettings.ErrorMessages(ErrorMessages.IRPFLT80), AppResources.lblInsuranceExpiryDate1));
                    }
                }

                // Reusing an existing plate requires its number. Under supplement CVF it also
                // needs a plate disposition, and the number is then checked by validatePlateNbr
                // against the body style.
                if (vehicleDetailsVM.IsUseExistingPlate)
                {
                    if (StringUtil.isBlank(vehicleDetailsVM.ExistingPlate))
                    {
                        errors.addAppError(UtilSettings.ErrorMessages(ErrorMessages.IRPVEH265));
                    }
                    if (StringUtil.isNotBlank(vehicleDetailsVM.ExistingPlate))
                    {
                        if (webContext.VehSupp == "CVF")
                        {
                            if (StringUtil.isBlank(vehicleDetailsVM.PlateDisposition))
                            {
                                errors.addAppError(string.Format(UtilSettings.ErrorMessages(ErrorMessages.IRPVEH276), AppResources.lblPlateDisp));
                            }
                        }
                        string checkPlateType = string.Empty;
                        if (StringUtil.equalsIgnoreCase(UtilSettings.BaseJuris, "WY"))
                        {
                            if (StringUtil.equalsIgnoreCaseOr(vehicleDetailsVM.VehDtlBodyStyle, Constants.TrailerFleetBodyTypes.ToArray()) && !StringUtil.equalsIgnoreCase(fleetDto.FltType, Constants.FleetTypes.Trailer))
                            {
                                checkPlateType = Constants.PlateType.TRAILER;
                            }
                            else if (StringUtil.equalsIgnoreCaseOr(vehicleDetailsVM.VehDtlBodyStyle, "ST") && StringUtil.equalsIgnoreCase(fleetDto.FltType, Constants.FleetTypes.Trailer))
                            {
                                checkPlateType = Constants.PlateType.ALLOCATED_TRAILER;
                            }
                            else
                            {
                                checkPlateType = Constants.PlateType.POWERUNIT;
                            }
                        }
                        errors.addAppErrors(validatePlateNbr(vehicleDetailsVM.VehDtlBodyStyle, vehicleDetailsVM.ExistingPlate));
                    }
                }
                if (StringUtil.ConvertToInt(vehicleDetailsVM.VehDtlUnladenWeight) > Int32.MaxValue)
                {
                    errors.addAppError(new AppError(string.Empty, UtilSettings.ErrorMessages(ErrorMessages.IRPVEH043),
                                                    string.Empty));

                }

                // For trailer body types, a VIN that isn't alphanumeric is rejected when the
                // maximum desired weight is above 2000. For example, a weight of 2500 with a VIN
                // containing "-" gives GEN6016. This also covers intrastate fleets, which skipped
                // the earlier alphanumeric test.
                if (StringUtil.equalsIgnoreCaseOr(vehicleDetailsVM.VehDtlBodyStyle, Constants.TrailerFleetBodyTypes.ToArray()))
                {
                    if (!StringUtil.isAlphanumeric(vehicleDetailsVM.VehDtlVin) && StringUtil.ConvertToInt(vehicleDetailsVM.VehDtlMaxDesiredWeight) > 2000)
                    {
                        errors.addAppError(string.Format(UtilSettings.ErrorMessages(ErrorMessages.GEN6016)));
                    }
                }
                if (StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, "CVN", "CVF", "AXV") && !StringUtil.isBlank(vehicleDetailsVM.typeOfParameterWirhValue))
                {
                    string[] stParameterWithOperator = vehicleDetailsVM.typeOfParameterWirhValue.Split(',');
                    char[] arrParameterOperator = stParameterWithOperator[1].ToCharArray();
                    string Parameter = stParameterWithOperator[2];
                    throw new Exception("Please handle below commented line");
                }

                // The change-vehicle fields identify the registration being changed. Each filled
                // field adds its trimmed value to pKeyDets and a letter to pKeyType, in the fixed
                // order VIN "V", plate "T", unit "U", system VIN "S", so letters and values stay
                // aligned. For example, VIN and unit number alone give [vin, unit] and "VU".
                if (StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, "CVN", "CVF", "AXV"))
                {
                    int count = 0;
                    List<string> pKeyDets = new List<string> { };
                    string pKeyType = string.Empty;
                    RegistrantDto registrantDto = null;
                    if (!StringUtil.isBlank(vehicleDetailsVM.ChangeVehVIN))
                    {
                        count++;
                        pKeyDets.Add(StringUtil.trimToEmpty(vehicleDetailsVM.ChangeVehVIN));
                        pKeyType = pKeyType + "V";
                    }
                    if (!StringUtil.isBlank(vehicleDetailsVM.ChangeVehPlateNo))
                    {
                        count++;
                        pKeyType = pKeyType + "T";
                        pKeyDets.Add(StringUtil.trimToEmpty(vehicleDetailsVM.ChangeVehPlateNo));
                    }
                    if (!StringUtil.isBlank(vehicleDetailsVM.ChangeVehUnitNo))
                    {
                        count++;
                        pKeyDets.Add(StringUtil.trimToEmpty(vehicleDetailsVM.ChangeVehUnitNo));
                        pKeyType = pKeyType + "U";
                    }
                    if (!StringUtil.isBlank(vehicleDetailsVM.ChangeVehSystemVin))
                    {
                        count++;
                        pKeyDets.Add(StringUtil.trimToEmpty(vehicleDetailsVM.ChangeVehSystemVin));
                        pKeyType = pKeyType + "S";
                    }
                    if (webContext.IrpFunction == "RWC")
                    {
                        registrantDto = _iVehicleQueryService.fetchActiveRegDetailsRenewal(Convert.ToInt32(webContext.AccountNumber), webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm, pKeyDets, pKeyType);
                    }
                    else
                    {
                        // Looks up the active registration for the session's account, fleet and
                        // expiry, using the keys and key-type letters built above.
                        registrantDto = _iVehicleQueryService.fetchActiveRegDetails(Convert.ToInt32(webContext.AccountNumber), webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm, pKeyDets, pKeyType, false);
                    }


                    // When no active registration matches the keys, IRPVEH000 is added. For "MO",
                    // a found registration can switch IsNewPlateRequired on through
                    // chkAmendVehicleNewPlate, which is passed the registration's gross weight and
                    // plate subtype with the entered weight, seats and body style. The OR keeps an
                    // existing true.
                    if (registrantDto == null)
                    {
                        errors.addAppError(new AppError(UtilSettings.ErrorMessages(ErrorMessages.IRPVEH000)));
                    }
                    else if (registrantDto != null && StringUtil.equalsIgnoreCaseOr(UtilSettings.BaseJuris, new string[] { "MO" }))
                    {
                        vehicleDetailsVM.IsNewPlateRequired = vehicleDetailsVM.IsNewPlateRequired || chkAmendVehicleNewPlate(registrantDto.GrossWgtQ, StringUtil.ConvertToInt(vehicleDetailsVM.VehDtlMaxDesiredWeight),
                       StringUtil.ConvertToShort(vehicleDetailsVM.VehDtlSeats), vehicleDetailsVM.VehDtlBodyStyle, registrantDto.PlateSubType);
                    }
                }

                // Vehicles with a maximum desired weight of 55000 or more need the HVUT 2290 form
                // when its status is NOTREQUIRED, outside the listed foreign, trailer and logo
                // fleet types, unless the 60-day exception below holds.
                if (StringUtil.ConvertToInt(vehicleDetailsVM.VehDtlMaxDesiredWeight) >= 55000)
                {
                    DateTime purchaseDate = StringUtil.ConvertToDateTime(vehicleDetailsVM.PurchaseDate);
                    DateTime sixtyDaysbefore = StringUtil.ConvertToDateTime(new DateTime? (DateTime.Now.Date)).AddDays(-60);
                    if (vehicleDetailsVM.HVUTForm2290 == Constants.DocumentStatus.NOTREQUIRED &&
                        !(StringUtil.equalsIgnoreCaseOr(fleetDto.FltType, new string[]{CMVFleetTypes.Foreign_Power_Fleet, CMVFleetTypes.Annual_Trailer_Fleet, 
                        CMVFleetTypes.Logo_Fleet_Type, CMVFleetTypes.Permanent_Trailer_Fleet, CMVFleetTypes.Rental_Trailer_Fleet})))
                    {
                        // The exception needs three things: a purchase date strictly after the
                        // date 60 days before today, Constants.Is60DaysValidation switched on, and
                        // a qualifying function or supplement code. For example, a purchase 30
                        // days ago under AVE is exempt, but one exactly 60 days ago is not.
                        // Without the exception, internal users get IRPVEH344, while external
                        // users get no error and the status becomes OUTSTANDING.
                        if (!(purchaseDate > sixtyDaysbefore && Constants.Is60DaysValidation && (
                                                StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, new string[] {
                                                "AVE", "AAC", "AFL", "XFF", "CVF", "CVN", "AXV"}) ||
                                                (StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, new string[] { "RWC", "CMB" }) &&
                                                 StringUtil.equalsIgnoreCaseOr(webContext.VehSupp, new string[] { "AVE", "CVF" })
                                                ) ||
                                                StringUtil.equalsIgnoreCaseOr(webContext.VehSupp, new string[] {
                                                "AXT", "AVE", "AFT"
                                                }) ||
                                                StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, new string[] {
                                                "EOD"
                                                })
                                                )
                            ))
                        {
                            if (webContext.IsInternal)
                                errors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.IRPVEH344));
                            else
                            {
                                vehicleDetailsVM.HVUTForm2290 = Constants.DocumentStatus.OUTSTANDING;
                            }
                        }
                    }
                }

                // In demo mode or for base jurisdictions "ID", "AB" and "BC", a USDOT mismatch is
                // judged against the safety responsibility form; elsewhere it is judged against
                // the lease contract. bedemo, passed as AppError's second argument, is false for
                // intrastate CMV fleets and true otherwise.
                if (Constants.IsDemo || StringUtil.equalsIgnoreCaseOr(UtilSettings.BaseJuris, new string[] { "ID", "AB", "BC" }))
                {
                    bool bedemo = true;
                    if (StringUtil.equalsIgnoreCase(fleetDto.CMVFleetType, Constants.CMV_FLEET_TYPES.INTRASTATE))
                    {
                        bedemo = false;
                    }
                    // Under CVF, when the safety form is neither system-collected nor satisfied,
                    // internal users get IRPVEH384 if the fleet has a USDOT number that differs
                    // from the vehicle's. When the numbers match or the fleet has none, the client
                    // is looked up by the account's CAN, and a carrier type of "O" gives the same
                    // error to internal users. External users get no error in this branch.
                    if (StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, "CVF") &&
                        !StringUtil.equalsIgnoreCaseOr(vehicleDetailsVM.SafetyResponsibilityForm, Constants.DocumentStatus.SYSTEMCOLLECTED, Constants.DocumentStatus.SATISFIED))
                    {
                        if (fleetDto.UsdotNbr > 0 && StringUtil.ConvertToInt(fleetDto.UsdotNbr) != StringUtil.ConvertToInt(vehicleDetailsVM.VehDtlSafetyUsdot))
                        {
                            if (webContext.IsInternal)
                            {
                                errors.addAppError(new AppError(UtilSettings.ApplicationMessages(ErrorMessages.IRPVEH384).getMessage(), bedemo));
                            }

                        }
                        else
                        {
                            EntClientDto entClientDto = _iCustomerQueryService.getEntClientDtoByCan(accountDto.Can);
                            if (StringUtil.equalsIgnoreCase(entClientDto.carrierType, "O") && webContext.IsInternal)
                            {
                                errors.addAppError(new AppError(UtilSettings.ApplicationMessages(ErrorMessages.IRPVEH384).getMessage(), bedemo));
                            }
                        }
                    }
                    else
                    {
                        // For other functions, a mismatch counts only when a vehicle USDOT is
                        // entered, the fleet's number is positive and different, and the safety
                        // form is NOTREQUIRED. This applies to internal and external users alike.
                        if (StringUtil.isNotEmpty(vehicleDetailsVM.VehDtlSafetyUsdot))
                        {
                            if (fleetDto.UsdotNbr > 0 && fleetDto.UsdotNbr != StringUtil.ConvertToLongInt(vehicleDetailsVM.VehDtlSafetyUsdot))
                            {
                                if (StringUtil.equalsIgnoreCaseOr(vehicleDetailsVM.SafetyResponsibilityForm, Constants.DocumentStatus.NOTREQUIRED))
                                    errors.addAppError(new AppError(UtilSettings.ApplicationMessages(ErrorMessages.IRPVEH384).getMessage(), bedemo));
                            }
                        }
                    }
                }
                else
                {
                    // When the fleet USDOT is positive and differs from the vehicle's, and the
                    // lease contract is NOTREQUIRED, internal users get IRPVEH395 and external
                    // users have the lease contract marked OUTSTANDING.
                    if (fleetDto.UsdotNbr > 0 && fleetDto.UsdotNbr != StringUtil.ConvertToLongInt(vehicleDetailsVM.VehDtlSafetyUsdot))
                    {
                        if (StringUtil.equalsIgnoreCaseOr(vehicleDetailsVM.LeaseContract, Constants.DocumentStatus.NOTREQUIRED))
                        {
                            if (webContext.IsInternal)
                                errors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.IRPVEH395));
                            else
                                vehicleDetailsVM.LeaseContract = Constants.DocumentStatus.OUTSTANDING;
                        }
                    }
                    else
                    {
                        // When the numbers match or the fleet has none, the CAN comes from the
                        // session's account number. Carrier type "O" with a NOTREQUIRED lease
                        // contract then gives IRPVEH395, to internal users only.
                        int can = _iAccountQueryService.getCan(webContext.AccountNumber);
                        EntClientDto entClientDto = _iCustomerQueryService.getEntClientDtoByCan(can);
                        if (StringUtil.equalsIgnoreCase(entClientDto.carrierType, "O") && webContext.IsInternal)
                        {
                            if (StringUtil.equalsIgnoreCaseOr(vehicleDetailsVM.LeaseContract, Constants.DocumentStatus.NOTREQUIRED))
                            {
                                errors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.IRPVEH395));
                            }
                        }
                    }
                }
                // These county credit fields must all be filled once any county field is used:
                // plate, plate expiration and fee. The state fee amount is added when the view
                // model's base jurisdiction is "WY", and plate type and weight are added when the
                // configured one is "MO".
                List<string> permitCreditFields = new List<string> { vehicleDetailsVM.VehDtlCountyPlate, vehicleDetailsVM.CountyPlateExpiration, vehicleDetailsVM.CountyFee };
                if (StringUtil.equalsIgnoreCase("WY", vehicleDetailsVM.BaseJuris))
                {
                    permitCreditFields.Add(vehicleDetailsVM.CountyStateFeeAmount);
                }
                if (StringUtil.equalsIgnoreCase(UtilSettings.BaseJuris, "MO"))
                {
                    permitCreditFields.Add(vehicleDetailsVM.VehDtlCountyPlateType);
                    permitCreditFields.Add(vehicleDetailsVM.VehDtlCountyWeight.ToString());

                }
                // CheckForCountyCreditConsumed receives the same errors collection and adds to it
                // directly.
                CheckForCountyCreditConsumed(vehicleDetailsVM, errors);

                // If any county field is filled but not every required one, IRPVEH393 is added,
                // and in "MO" the message also names plate type and weight. For example, outside
                // "WY" and "MO", a county plate with a blank fee triggers it, and so does a state
                // fee amount entered alone.
                if ((StringUtil.isNotBlank(vehicleDetailsVM.VehDtlCountyPlate) ||
                  StringUtil.isNotBlank(vehicleDetailsVM.CountyPlateExpiration) ||
                  StringUtil.isNotBlank(vehicleDetailsVM.CountyStateFeeAmount) ||
                  StringUtil.isNotBlank(vehicleDetailsVM.CountyFee) ||
                  StringUtil.isNotBlank(vehicleDetailsVM.VehDtlCountyPlateType) ||
                  (vehicleDetailsVM.VehDtlCountyWeight > 0)) && !StringUtil.isNotBlankAll(permitCreditFields.ToArray()))
                {
                    if (StringUtil.equalsIgnoreCase(UtilSettings.BaseJuris, "MO"))            
                    errors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.IRPVEH393, AppResources.lblCountyPlateType,AppResources.lblCountyWeight, AppResources.lblCountyPlateExpiration, AppResources.lblCountyPlate, AppResources.lblCountyFee, AppResources.lblCountyStateFeeamount));
                    else
                     errors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.IRPVEH393,AppResources.lblCountyPlateExpiration, AppResources.lblCountyPlate, AppResources.lblCountyFee, AppResources.lblCountyStateFeeamount));
                }
                // In "ID", up to three permit numbers can be claimed as credit. Two equal numbers,
                // compared ignoring case and only when both are non-null, give PERMITALT015 and
                // skip all the other permit checks.
                if (StringUtil.equalsIgnoreCase(UtilSettings.BaseJuris, "ID"))
                {
                    // The lookup window ends at now plus UtilSettings.PermitCreditDays days; for
                    // example, a setting of 1 puts the end one day ahead.
                    DateTime oneDayFromNow = DateTime.Now.AddDays(StringUtil.ConvertToDouble(UtilSettings.PermitCreditDays));
                    DateTime currentDateTime = DateTime.Now;

                    bool permitNoError1 = true;
                    bool permitNoError2 = true;
                    bool permitNoError3 = true;

                    bool isPermitNoConsumed1 = false;
                    bool isPermitNoConsumed2 = false;
                    bool isPermitNoConsumed3 = false;
                    if (vehicleDetailsVM.PermitNo1 != null && vehicleDetailsVM.PermitNo2 != null && StringUtil.equalsIgnoreCase(vehicleDetailsVM.PermitNo1, vehicleDetailsVM.PermitNo2) ||
                        vehicleDetailsVM.PermitNo2 != null && vehicleDetailsVM.PermitNo3 != null && StringUtil.equalsIgnoreCase(vehicleDetailsVM.PermitNo2, vehicleDetailsVM.PermitNo3) ||
                         vehicleDetailsVM.PermitNo1 != null && vehicleDetailsVM.PermitNo3 != null && StringUtil.equalsIgnoreCase(vehicleDetailsVM.PermitNo1, vehicleDetailsVM.PermitNo3))
                    {
                        errors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.PERMITALT015));
                    }

                    else
                    {
                        // Each permit number is first passed to CheckForPermitConsumed along with
                        // errors. If at least one of the three is not consumed, all three are
                        // looked up as active permits for credit.
                        isPermitNoConsumed1 = CheckForPermitConsumed(vehicleDetailsVM, errors, vehicleDetailsVM.PermitNo1);
                        isPermitNoConsumed2 = CheckForPermitConsumed(vehicleDetailsVM, errors, vehicleDetailsVM.PermitNo2);
                        isPermitNoConsumed3 = CheckForPermitConsumed(vehicleDetailsVM, errors, vehicleDetailsVM.PermitNo3);
                        if ((!isPermitNoConsumed1 || !isPermitNoConsumed2) || !isPermitNoConsumed3)
                        {
                            // A permit that is found leads to its supplement, fetched by the
                            // permit's CAN, fleet expiry year, fleet number and supplement number,
                            // and then to PermitCredit_serverValidate. A permit that isn't found
                            // goes to PermitCredit_CommentOverrideChecking with its credit amount,
                            // existence flag and label.
                            PermitDto permitDto1 = _iPermitQueryService.getActivePermitDtoForPermitCredit(vehicleDetailsVM.PermitNo1,
                                oneDayFromNow, currentDateTime);
                            PermitDto permitDto2 = _iPermitQueryService.getActivePermitDtoForPermitCredit(vehicleDetailsVM.PermitNo2,
                             oneDayFromNow, currentDateTime);
                            PermitDto permitDto3 = _iPermitQueryService.getActivePermitDtoForPermitCredit(vehicleDetailsVM.PermitNo3,
                                oneDayFromNow, currentDateTime);

                            if (permitDto1 != null)
                            {
                                PermitSuppDto permitSuppDto1 = _iPermitSuppQueryService.getPermitSuppDto(permitDto1.Can, permitDto1.FleetExpCcyy, permitDto1.FleetNbr, permitDto1.SupNo);
                                PermitCredit_serverValidate(permitSuppDto1, vehicleDetailsVM, vehicleDetailsVM.PermitNo1, permitNoError1);
                            }
                            else
                            {
                                PermitCredit_CommentOverrideChecking(vehicleDetailsVM, vehicleDetailsVM.PermitNo1,
                                    vehicleDetailsVM.CreditPermitAmount1, vehicleDetailsVM.Permitexit1, permitNoError1, AppResources.lblcreditpermitno1);
                            }

                            if (permitDto2 != null)
                            {
                                PermitSuppDto permitSuppDto2 = _iPermitSuppQueryService.getPermitSuppDto(permitDto2.Can, permitDto2.FleetExpCcyy, permitDto2.FleetNbr, permitDto2.SupNo);
                                PermitCredit_serverValidate(permitSuppDto2, vehicleDetailsVM, vehicleDetailsVM.PermitNo2, permitNoError2);
                            }
                            else
                            {
                                PermitCredit_CommentOverrideChecking(vehicleDetailsVM, vehicleDetailsVM.PermitNo2,
                                    vehicleDetailsVM.CreditPermitAmount2, vehicleDetailsVM.Permitexit2, permitNoError2, AppResources.lblcreditpermitno2);
                            }
                            if (permitDto3 != null)
                            {
                                PermitSuppDto permitSuppDto3 = _iPermitSuppQueryService.getPermitSuppDto(permitDto3.Can, permitDto3.FleetExpCcyy, permitDto3.FleetNbr, permitDto3.SupNo);
                                PermitCredit_serverValidate(permitSuppDto3, vehicleDetailsVM, vehicleDetailsVM.PermitNo3, permitNoError3);
                            }
                            else
                            {
                                PermitCredit_CommentOverrideChecking(vehicleDetailsVM, vehicleDetailsVM.PermitNo3,
                                  vehicleDetailsVM.CreditPermitAmount3, vehicleDetailsVM.Permitexit3, permitNoError3, AppResources.lblcreditpermitno3);
                            }
                            // After the lookups, CheckReqFieldForPmtCredit receives each slot's
                            // looked-up permit (possibly null), issue date, amount, number and
                            // labels, and writes into errors.
                            CheckReqFieldForPmtCredit(vehicleDetailsVM, permitDto1, errors, vehicleDetailsVM.PermitIssueDate1, vehicleDetailsVM.CreditPermitAmount1,
                                    vehicleDetailsVM.PermitNo1, AppResources.lblcreditpermitamt1, AppResources.lblcreditpermitissuedate1, AppResources.lblcreditpermitno1);
                            CheckReqFieldForPmtCredit(vehicleDetailsVM, permitDto2, errors, vehicleDetailsVM.PermitIssueDate2, vehicleDetailsVM.CreditPermitAmount2,
                                vehicleDetailsVM.PermitNo2, AppResources.lblcreditpermitamt2, AppResources.lblcreditpermitissuedate2, AppResources.lblcreditpermitno2);

                            CheckReqFieldForPmtCredit(vehicleDetailsVM, permitDto3, errors, vehicleDetailsVM.PermitIssueDate3, vehicleDetailsVM.CreditPermitAmount3,
                                vehicleDetailsVM.PermitNo3, AppResources.lblcreditpermitamt3, AppResources.lblcreditpermitissuedate3, AppResources.lblcreditpermitno3);
                        }
                    }
                }
                // Entered county-state fee and county fee amounts must each lie between 0.01 and
                // 9999999.99.
                if (StringUtil.isNotEmpty(vehicleDetailsVM.CountyStateFeeAmount) && (StringUtil.ConvertToDecimal(vehicleDetailsVM.CountyStateFeeAmount.Trim()) > 9999999.99m ||
                    StringUtil.ConvertToDecimal(vehicleDetailsVM.CountyStateFeeAmount.Trim()) < 0.01m))
                {
                    errors.addAppError(UtilSettings.ApplicationMessages("GEN05", AppResources.lblCountyStateFeeamount, "0.01", "9999999.99"));
                }

                if (StringUtil.isNotEmpty(vehicleDetailsVM.CountyFee) && (StringUtil.ConvertToDecimal(vehicleDetailsVM.CountyFee.Trim()) > 9999999.99m ||
                    StringUtil.ConvertToDecimal(vehicleDetailsVM.CountyFee.Trim()) < 0.01m))
                {
                    errors.addAppError(UtilSettings.ApplicationMessages("GEN05", AppResources.lblCountyFee, "0.01", "9999999.99"));
                }
                // Both variables must be definitely assigned before being passed by ref. The call
                // writes the computed credits into them, and its returned errors are merged. A
                // county-state fee amount that isn't above zero is sent as "0".
                countyStateFeeCredit = 0;
                countyFeeCredit = 0;
                errors.addAppErrors(_iVehicleQueryService.CalculateCountyAndStateCredit(vehicleDetailsVM.SuppEffectiveDate,
                                                                                        vehicleDetailsVM.CountyPlateExpiration,
                                                                                        vehicleDetailsVM.CountyFee,
                                                                                        StringUtil.ConvertToDecimal(vehicleDetailsVM.CountyStateFeeAmount) > decimal.Zero ? vehicleDetailsVM.CountyStateFeeAmount : "0",
                                                                                        ref countyStateFeeCredit,
                                                                                        ref countyFeeCredit));
                // An entered GVW adjustment amount must be a number from 0.01 to 9999999.99.
                if (StringUtil.isNotBlank(vehicleDetailsVM.GVWAdjustmentAmount))
                {
                    if (!StringUtil.IsNumber(vehicleDetailsVM.GVWAdjustmentAmount.Trim()) ||
                                     StringUtil.ConvertToDecimal(vehicleDetailsVM.GVWAdjustmentAmount.Trim()) > 9999999.99m ||
                                     StringUtil.ConvertToDecimal(vehicleDetailsVM.GVWAdjustmentAmount.Trim()) < 0.01m)
                    {
                        errors.addAppError(UtilSettings.ApplicationMessages("GEN05", AppResources.lblGVWAdjustAmount, "0.01", "9999999.99"));
                    }
                }
                // A model year more than one year ahead of the current year is rejected: next
                // year's models pass, but the year after gives IRPVEH394.
                int numYear = StringUtil.ConvertToInt(vehicleDetailsVM.VehDtlYear);
                if (numYear > DateTime.Now.Year + 1)
                {
                    errors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.IRPVEH394));
                }
                // LeaseOrOwner "S" requires SaftyChangeDuringYear to be "Y".
                if (StringUtil.equalsIgnoreCase(vehicleDetailsVM.LeaseOrOwner, "S") && !StringUtil.equalsIgnoreCase(vehicleDetailsVM.SaftyChangeDuringYear, "Y"))
                {
                    errors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.IRPVEH399));
                }
                // Fleets with commodity class "B" accept only body style "BS".
                if (StringUtil.equalsIgnoreCase(fleetDto.CommodityClass, "B"))
                {
                    if (!StringUtil.equalsIgnoreCase(vehicleDetailsVM.VehDtlBodyStyle, "BS"))
                    {
                        errors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.IRPVEH072));
                    }
                }
                // For base jurisdiction "DC" outside functions CVF, CVN and XFF, the three
                // inspection fees are required and limited to the range 0 through 9999999.99. The
                // exception is supplement CVF under any function other than RWC.
                if (StringUtil.equalsIgnoreCase(UtilSettings.BaseJuris, "DC") && !StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, new string[] { "CVF",
                    "CVN", "XFF" }))
                {
                    if (!StringUtil.equalsIgnoreCase(webContext.VehSupp, "CVF") || StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, "RWC"))
                    {
                        if (StringUtil.isBlank(vehicleDetailsVM.InspectionFee))
                        {
                            errors.addAppError(string.Format(UtilSettings.ErrorMessages(ErrorMessages.GEN1226), AppResources.lblInspectionFee));
                        }
                        if (StringUtil.isBlank(vehicleDetailsVM.ReinspectionFee))
                        {
                            errors.addAppError(string.Format(UtilSettings.ErrorMessages(ErrorMessages.GEN1226), AppResources.lblReinspectionFee));
                        }
                        if (StringUtil.isBlank(vehicleDetailsVM.LateInspectionFee))
                        {
                            errors.addAppError(string.Format(UtilSettings.ErrorMessages(ErrorMessages.GEN1226), AppResources.lblLateInspectionFee));
                        }
                        if (StringUtil.ConvertToDecimal(vehicleDetailsVM.InspectionFee) > 9999999.99m ||
                        StringUtil.ConvertToDecimal(vehicleDetailsVM.InspectionFee) < decimal.Zero)
                        {
                            errors.addAppError(UtilSettings.ApplicationMessages("GEN05", AppResources.lblInspectionFee, "0", "9999999.99"));
                        }
                        if (StringUtil.ConvertToDecimal(vehicleDetailsVM.ReinspectionFee) > 9999999.99m ||
                    StringUtil.ConvertToDecimal(vehicleDetailsVM.ReinspectionFee) < decimal.Zero)
                        {
                            errors.addAppError(UtilSettings.ApplicationMessages("GEN05", AppResources.lblReinspectionFee, "0", "9999999.99"));
                        }
                        if (StringUtil.ConvertToDecimal(vehicleDetailsVM.LateInspectionFee) > 9999999.99m ||
                    StringUtil.ConvertToDecimal(vehicleDetailsVM.LateInspectionFee) < decimal.Zero)
                        {
                            errors.addAppError(UtilSettings.ApplicationMessages("GEN05", AppResources.lblLateInspectionFee, "0", "9999999.99"));
                        }
                    }
                    if (StringUtil.ConvertToDecimal(vehicleDetailsVM.ParkingFee) > 9999999.99m ||
                        StringUtil.ConvertToDecimal(vehicleDetailsVM.InspectionFee) < decimal.Zero)
                    {
                        errors.addAppError(UtilSettings.ApplicationMessages("GEN05", AppResources.lblInspectionFee, "0", "9999999.99"));
                    }
                }
                // A body style other than "BS" (compared case-sensitively here) can't carry the
                // LCS body type "BU - BUS".
                if (vehicleDetailsVM.VehDtlBodyStyle != "BS")
                {
                    if (StringUtil.equalsIgnoreCase(vehicleDetailsVM.LcsBodyType, "BU - BUS"))
                    {
                        errors.addAppError(string.Format(UtilSettings.ErrorMessages(ErrorMessages.IRPVEH286), "BU - BUS"));

                    }
                }
                // ValidateCombinedAxles returns its errors for merging, while ValidateBodyStyle
                // (non-intrastate fleets only) and ValidateFactoryPrice write into errors
                // themselves.
                errors.addAppErrors(ValidateCombinedAxles(vehicleDetailsVM));
                if (!webContext.IsIntrastateFleet)
                {
                    ValidateBodyStyle(errors, vehicleDetailsVM);
                }
                ValidateFactoryPrice(errors, vehicleDetailsVM);
                // Intrastate vehicles in full-fee or foreign power fleets weighing 62000 or more
                // need a distance or a distance type; IRPVEH470 is added only when both are blank.
                if (fleetDto != null && StringUtil.equalsIgnoreCaseOr(fleetDto.FltType, CMVFleetTypes.Full_Fee_Fleet, CMVFleetTypes.Full_Fee_Power, CMVFleetTypes.Foreign_Power_Fleet))
                {
                    if (webContext.IsIntrastateFleet && StringUtil.ConvertToInt(vehicleDetailsVM.VehDtlMaxDesiredWeight) >= 62000 && StringUtil.isBlank(vehicleDetailsVM.Distance) && StringUtil.isBlank(vehicleDetailsVM.DistanceType))
                    {
                        errors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.IRPVEH470));
                    }
                }
                // && binds tighter than ||, so this reads as (intrastate and a distance without a
                // type) or (a type without a distance). The second half applies to every fleet,
                // and either half gives IRPVEH458.
                if (webContext.IsIntrastateFleet && StringUtil.isNotBlank(vehicleDetailsVM.Distance) && StringUtil.isBlank(vehicleDetailsVM.DistanceType) || !StringUtil.isBlank(vehicleDetailsVM.DistanceType) && StringUtil.isBlank(vehicleDetailsVM.Distance))
                {
                    errors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.IRPVEH458, AppResources.lblDistance, AppResources.lblDistanceType));
                }
                // Runs for every fleet, using the session's fleet keys and the VIN as entered.
                errors.addAppErrors(_iVehicleQueryService.checkVehiclesUsedInOtherFleetForRenewal(webContext.AccountNumber, webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm, vehicleDetailsVM.VehDtlVin));
                if (!webContext.IsIntrastateFleet)
                {
                    // For non-intrastate vehicles, the weight group service checks the fuel type
                    // and weight group number with the session context.
                    errors.addAppErrors(_iWeightGroupQueryService.validateWeightForNJ(vehicleDetailsVM.VehDtlFuleType, StringUtil.ConvertToInt(vehicleDetailsVM.VehDtlWeightGroupNo), false, false, webContext.ToSessionContext(), 0, ""));
                }
                // With a purchase location entered and a qualifying function (or CMB or RWC with
                // supplement AVE), AddRequiredDocuments runs before the document list below is
                // read.
                if (StringUtil.isNotBlank(vehicleDetailsVM.PurchLocation))
                {
                    if (StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, new string[]{"AVE", "AAC",
                        "AFL","CVN","AXV","XFF"}) ||
                    ((StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, new string[]{"CMB", "RWC"})) && StringUtil.equalsIgnoreCaseOr(webContext.VehSupp, new string[]{"AVE"}))
                    )
                    {
                        AddRequiredDocuments(vehicleDetailsVM);
                    }

                }
                // Each document with status "O" whose code appears in RequiredDocumentList with
                // INVOICE status adds IRPFLT90, naming that document as outstanding.
                List<DocumentsVo> documentsVos = getDocumentVos(vehicleDetailsVM);
                if (documentsVos.Count > 0)
                {
                    for (var count = 0; count < documentsVos.Count; count++)
                    {
                        if (documentsVos[count].Status == "O" && RequiredDocumentList.DocumentList.Any(a => a.Item1 == documentsVos[count].DocumentCode && a.Item2 == RequiredDocumentStatus.INVOICE))
                        {
                            errors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.IRPFLT90, documentsVos[count].DocumentDesc, "outstanding"));
                        }
                    }
                }
            }
        }
    }
}
