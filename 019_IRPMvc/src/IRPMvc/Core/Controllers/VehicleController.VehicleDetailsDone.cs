/*
 * Runs the validation and page-routing steps behind the vehicle details page, as part of the
 * partial VehicleController. The permit-credit helpers check a credit permit's number, amount and
 * issue date against supplement, fee and vehicle records from the query services, and add messages
 * to the controller's shared errors or to a collection passed in. The IFTA number, vehicle status
 * and insurance expiry checks each return a new AppErrors for the caller to merge.
 * VehicleDetails_Done collects power-unit and VIN messages, shows the page again when they hold
 * errors, and otherwise picks the next page from webContext's IRP function and internal flag.
 * ValidateVINToOverride marks an unknown VIN "O", and VehicleDetails_VINOverride later accepts and
 * logs that override.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Mvc;

using Utility.Core.Models.Comments;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using IRPServiceLayer.Standard.Service.IQuery;
using Utility.Standard.Resources;
using Utility.Core.Models;
using Utility.Core.Util;
using System.ComponentModel.DataAnnotations;
using System.Web;
using Utility.Core.Models.Vehicle;
using Serilog;
using GenServiceLayer.Standard.Service.IQuery;
using Utility.Standard.Dto.Enterprise;
using Utility.Core.Models.Address;
using IRPDataLayer;
using GenServiceLayer.Standard.Util;
using Utility.Standard.Dto;
using static Utility.Standard.Util.Constants;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc.Rendering;
using Fees;
using Microsoft.AspNetCore.Http.HttpResults;
using System.Net;
using DisplayPage = Utility.Standard.Util.ControllerConstants.DisplayPage;

namespace IRPMvc.Core.Controllers
{
    public partial class VehicleController : BaseController
    {
        /// <summary>
        /// Returns true only for a CVF function, whether direct or as the vehicle supplement of CMB
        /// or RWC. For a body other than "BS", any gross weight change is enough: 26000 to 33000
        /// gives true. For "BS" bodies, weight is ignored and the plate subtype found from the seat
        /// count must differ from the old one, compared ignoring case.
        /// </summary>
        private bool chkAmendVehicleNewPlate(int oldGrossWgt, int newGrosWgt, short curSeatsCount, string curVehicleBody, string oldPlateSubType)
        {
            // The subtype lookup runs before the function check, so the query service is called
            // even when the answer will be false.
            string newPlateSubtype = _iVehicleQueryService.getPlateTypeforBus(curSeatsCount);

            bool showNewPlate = false;
            if (webContext.IrpFunction == "CVF" || (webContext.IrpFunction == "CMB" && webContext.VehSupp == "CVF") ||
                    (webContext.IrpFunction == "RWC" && webContext.VehSupp == "CVF"))
            {
                if ((oldGrossWgt != newGrosWgt && !StringUtil.equalsIgnoreCase(curVehicleBody, "BS")) ||
                        (StringUtil.equalsIgnoreCase(curVehicleBody, "BS") && !StringUtil.equalsIgnoreCase(newPlateSubtype, oldPlateSubType)))
                {
                    showNewPlate = true;
                }
            }

            return showNewPlate;
        }

        /// <summary>
        /// A null supplement adds nothing. If the supplement status is not "C", PERMITALT011 is
        /// added. Otherwise the permit's vehicle rows are loaded by the supplement's keys. The
        /// account and VIN of the first row with a body type are compared to the page, and the
        /// outcome decides between a fee-waiver check and PERMITALT014.
        /// </summary>
        private void PermitCredit_serverValidate(PermitSuppDto permitSuppDto, VehicleDetailsVM vehicleDetailsVM, string PermitNo, bool isSupClosed)
        {

            if (permitSuppDto != null)
            {
                if (!StringUtil.equalsIgnoreCase(permitSuppDto.SupStatInd, "C"))
                {
                    this.errors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.PERMITALT011, new[] { PermitNo, AppResources.lblcreditpermitno3 }));
                    isSupClosed = false;

                }
                else
                {
                    // An empty VIN argument is passed, so the rows come back by supplement keys
                    // alone and are matched to the page VIN below.
                    List<McsPmtVehSupDto> mcsPmtVehSupDtolist = _iPermitVehSupQueryService.getMcsPmtVehSupDtoListByVin(permitSuppDto.getCan(), (short)permitSuppDto.getFleetExpCcyy(), (short)permitSuppDto.getFleetNbr(), (short)permitSuppDto.getSupNo(), string.Empty);
                    if (mcsPmtVehSupDtolist != null)
                    {
                        McsPmtVehSupDto MvSdto = null;
                        // Only the first row whose body type turns into a non-empty string is
                        // used. If no row has one, no further check or message follows.
                        MvSdto = mcsPmtVehSupDtolist.FirstOrDefault(p => (Convert.ToString(p.BodyType) != string.Empty));
                        if (MvSdto != null)
                        {
                            string last6Vin = "";
                            // A VIN of six characters or fewer leaves last6Vin empty. For
                            // "ABCDEFGHJK1234567" it becomes "234567", so a stored six-character
                            // VIN can match a full one.
                            if (vehicleDetailsVM.VehDtlVin != null && vehicleDetailsVM.VehDtlVin.Length > 6)
                            {
                                last6Vin = vehicleDetailsVM.VehDtlVin.Substring(vehicleDetailsVM.VehDtlVin.Length - 6);

                            }
                            // The stored account number is turned into a string and compared with
                            // the page value ignoring case, so leading zeros on either side stop a
                            // match.
                            if (StringUtil.equalsIgnoreCase(MvSdto.AccountNbr.ToString(), vehicleDetailsVM.AccountNo) && (StringUtil.equalsIgnoreCase(MvSdto.VinId, vehicleDetailsVM.VehDtlVin) || StringUtil.equalsIgnoreCase(MvSdto.VinId, last6Vin)))
                            {
                                McsPmtSupFeeDto mcsPmtSupFeeDto = _iPermitSupFeeQueryService.getMcsPmtSupFeeDtoForLedger(permitSuppDto.Can, (short)permitSuppDto.FleetExpCcyy, (short)permitSuppDto.FleetNbr, (short)permitSuppDto.SupNo);
                                // A ledger fee row with WaiveF "Y" adds PERMITALT013. A missing
                                // fee row adds nothing.
                                if (mcsPmtSupFeeDto != null && StringUtil.equalsIgnoreCase(mcsPmtSupFeeDto.WaiveF, "Y"))
                                {
                                    this.errors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.PERMITALT013, new[] { PermitNo }));
                                    isSupClosed = false;
                                }
                            }
                            else
                            {
                                this.errors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.PERMITALT014));
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Does nothing when PermitNo is null. Internal users with no comments get the IRPVEH468
        /// text retagged from [W] to [E], with the IRPMLG66 text (its [E] tag removed) appended.
        /// With comments, they get the plain formatted message with the flag false. External users
        /// always get the retagged form without the suffix.
        /// </summary>
        private void PermitCredit_CommentOverrideChecking(VehicleDetailsVM vehicleDetailsVM, string PermitNo, string CreditPermitAmount, string Permitexit, bool isSupClosed, string msgName)
        {
            string message = "";
            if (PermitNo != null)
            {

                if (webContext.IsInternal)
                {
                    // This test and the one below are exact opposites. This one picks the suffix
                    // text, and the one below picks which form of the message is added.
                    if (vehicleDetailsVM.commentsVM1 != null && (vehicleDetailsVM.commentsVM1 != null && vehicleDetailsVM.commentsVM1.getCommentList().Count != 0))
                    {
                        message = "";
                    }
                    else
                    {
                        message = Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPMLG66, false, true).Replace("[E]", "");
                    }

                    if (vehicleDetailsVM.commentsVM1 == null || (vehicleDetailsVM.commentsVM1 != null && vehicleDetailsVM.commentsVM1.getCommentList().Count == 0))
                    {
                        errors.addAppError(new AppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPVEH468, new[] { PermitNo, msgName }).Message.Replace("[W]", "[E]") + message, true));
                    }
                    else
                    {
                        errors.addAppError(new AppError(string.Format(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPVEH468), PermitNo, msgName), false));
                    }

                }
                else
                {
                    errors.addAppError(new AppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPVEH468, new[] { PermitNo, msgName }).Message.Replace("[W]", "[E]"), true));
                    isSupClosed = false;
                }

                // With no existing permit and an amount that converts to an integer above zero,
                // the entered credit is reset to "0.00" and the third issue date field is cleared.
                if (Permitexit == null && (StringUtil.isNotBlank(CreditPermitAmount) && StringUtil.ConvertToInt(CreditPermitAmount) > 0))
                {
                    vehicleDetailsVM.CreditPermitAmount1 = "0.00";
                    vehicleDetailsVM.PermitIssueDate3 = null;
                }
            }
        }

        /// <summary>
        /// The first three checks form an else-if chain, so only the first failing one is reported.
        /// The amount range check below is separate and can add a second message.
        /// </summary>
        private void CheckReqFieldForPmtCredit(VehicleDetailsVM vehicleDetailsVM, PermitDto permitdto, AppErrors errors, string PermitIssueDate, string CreditPermitAmount, string PermitNo, string msgAmtName, string msgIssueDate, string msgPermitNoName)
        {
            // PermitCreditDays is added to today, so the earliest allowed date lies in the past
            // only when the setting is negative. With "-90", issue dates from 90 days ago up to
            // now pass, and the message shows "90" because of the sign flip below.
            DateTime agecheck = DateTime.Now.AddDays(StringUtil.ConvertToDouble(Constants.UtilSettings.PermitCreditDays));
            DateTime checkDate = DateTime.Now;
            string feeType = GetFeeType(permitdto, string.Empty);
            List<string> allVal = new List<string> { PermitNo, CreditPermitAmount, PermitIssueDate };

            // Entering none of the three values skips this rule. Entering some but not all fails
            // it: a permit number and amount with a blank date adds IRPVEH393.
            if ((StringUtil.isNotBlank(PermitNo) ||
                StringUtil.isNotBlank(CreditPermitAmount) ||
                StringUtil.isNotBlank(PermitIssueDate)) && !StringUtil.isNotBlankAll(allVal.ToArray()))
            {
                errors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPVEH393, new[] { msgPermitNoName, msgAmtName, msgIssueDate }));

            }
            else if (permitdto != null && !StringUtil.equalsIgnoreCaseOr(feeType, new[] { "CVT", "SVT", "UWT" }))
            {
                errors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.PERMITALT010, new[] { PermitNo, msgPermitNoName }));
            }
            else if (PermitIssueDate != null && (StringUtil.ConvertToDateTime(PermitIssueDate) < agecheck || StringUtil.ConvertToDateTime(PermitIssueDate) > checkDate))
            {
                errors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.PERMITALT009, new[] { AppResources.lblPermitIssueDate, (StringUtil.ConvertToDouble(Constants.UtilSettings.PermitCreditDays) * -1).ToString() }));
            }

            // The bounds are inclusive, so "0.01" and "9999999.99" pass, while "0.00" or
            // "10000000" add GEN05 with the range as arguments.
            if (StringUtil.isNotEmpty(CreditPermitAmount) && (StringUtil.ConvertToDecimal(CreditPermitAmount.Trim()) > 9999999.99m || StringUtil.ConvertToDecimal(CreditPermitAmount.Trim()) < 0.01m))
            {
                errors.addAppError(Constants.UtilSettings.ApplicationMessages("GEN05", new[] { msgAmtName, "0.01", "9999999.99" })); //0.01-9999999.99				
            }
        }

        /// <summary>
        /// Returns false when no supplement holds the permit number. It returns true and adds
        /// PERMITALT012 when the holding supplement differs from the current one in account, fleet,
        /// expiry year, expiry month or supplement number. It does the same when that vehicle's VIN
        /// is not exactly the page VIN, compared with case. Internal users get the flag-false form,
        /// and external users get the [E]-tagged form.
        /// </summary>
        private bool CheckForPermitConsumed(VehicleDetailsVM vehicleDetailsVM, AppErrors errors, string PermitNo)
        {
            bool alreadyPermit = false;
            VehicleSupplementDto vehSup = _iVehicleQueryService.fetchVehSupDetailsByPermitNbr(PermitNo);
            if (vehSup != null)
            {
                VehicleDto vehicleDto = _iVehicleQueryService.fetchVehicleDetails(vehSup.VehID);
                if (!(vehSup.AccountNo == webContext.AccountNumber &&
                vehSup.FleetNo == webContext.FleetNumber &&
                vehSup.FltExpYr == webContext.FleetExpCcYy &&
                vehSup.FltExpM == webContext.FleetExpMm &&
                vehSup.SuppNo == webContext.SupplementNbr) ||
                !(vehicleDto.VIN == vehicleDetailsVM.VehDtlVin))
                {
                    alreadyPermit = true;
                    if (webContext.IsInternal)
                        errors.addAppError(new AppError(string.Format(Constants.UtilSettings.ErrorMessages(ErrorMessages.PERMITALT012), PermitNo, vehSup.AccountNo, vehSup.FleetNo, vehSup.FltExpYr, vehicleDto.VIN), false));
                    else
                        errors.addAppError(new AppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.PERMITALT012, new string[] { PermitNo, Convert.ToString(vehSup.AccountNo), Convert.ToString(vehSup.FleetNo), Convert.ToString(vehSup.FltExpYr), vehicleDto.VIN }).Message.Replace("[W]", "[E]"), true));
                }
            }

            return alreadyPermit;
        }


        /// <summary>
        /// Copies each domicile address row with a non-blank first line, city, jurisdiction, zip or
        /// county code into a new DTO. A row with only a second line or country is dropped. The
        /// list is empty when nothing qualifies.
        /// </summary>
        private List<McsIrRegOwnerAddrDto> GetAddressDtos(VehicleDetailsVM model)
        {
            List<McsIrRegOwnerAddrDto> irRegOwnerAddrList = new List<McsIrRegOwnerAddrDto>();

            if (model.DomicileAddress.Count() > 0)
            {
                foreach (AddressVM address in model.DomicileAddress)
                {
                    if (StringUtil.isNotBlank(address.AddrLine1) || StringUtil.isNotBlank(address.City) || StringUtil.isNotBlank(address.Jur) || StringUtil.isNotBlank(address.Zip) || StringUtil.isNotBlank(address.CountyCode))
                    {
                        McsIrRegOwnerAddrDto irRegOwnerAddr = new McsIrRegOwnerAddrDto();

                        irRegOwnerAddr.AddressType = address.AddressType;
                        irRegOwnerAddr.AddrLine1 = address.AddrLine1;
                        irRegOwnerAddr.AddrLine2 = address.AddrLine2;
                        irRegOwnerAddr.City = address.City;
                        irRegOwnerAddr.Jur = address.Jur;
                        irRegOwnerAddr.Cnty = address.County;
                        irRegOwnerAddr.Zip = address.Zip;
                        irRegOwnerAddr.Country = address.Country;
                        irRegOwnerAddrList.Add(irRegOwnerAddr);
                    }
                }
            }

            return irRegOwnerAddrList;
        }

        /// <summary>
        /// Searches vehicles by VIN alone. With no match, hfVINValidated becomes "O", which
        /// VehicleDetails_VINOverride later turns into an accepted override. Any match sets "V".
        /// </summary>
        private void ValidateVINToOverride(AppErrors errors, VehicleDetailsVM vehicleDetailsVM)
        {
            List<VehicleDto> vehicleDtos = _iVehicleQueryService.getVehicleDtoByVinOrPlateNo(vehicleDetailsVM.VehDtlVin, "", "");
            if (vehicleDtos.Count == 0)
            {
                // The first message argument is the VIN label followed by the entered VIN in
                // square brackets, and the second is the bare label.
                string shortVehicleDtlVin = AppResources.lblVin + " [" + vehicleDetailsVM.VehDtlVin + "]";
                string fldArg = AppResources.lblVin;
                // IRPVEH398 is added for internal users always, and for external users only when a
                // VIN decoder client type is configured. The "O" mark is set either way.
                if (StringUtil.isNotBlank(Constants.UtilSettings.VinDecoderClientType) && !webContext.IsInternal)
                    errors.addAppError(string.Format(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPVEH398), shortVehicleDtlVin, fldArg));
                else if (webContext.IsInternal)
                    errors.addAppError(string.Format(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPVEH398), shortVehicleDtlVin, fldArg));


                vehicleDetailsVM.hfVINValidated = "O";
            }
            else
            {
                vehicleDetailsVM.hfVINValidated = "V";
            }
        }

        /// <summary>
        /// A blank IFTA number is allowed and returns an empty collection. A length other than 11
        /// gives one IRPFLT73 without the format check, and an 11-character value gets the full
        /// format check.
        /// </summary>
        private AppErrors ValidateIftaAccountNumber(string iftaNumber)
        {
            AppErrors errorsAC = new AppErrors();
            if (StringUtil.isNotBlank(iftaNumber))
            {
                if (iftaNumber.Length != 11)
                    errorsAC.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPFLT73));
                else
                {
                    errorsAC.addAppErrors(CheckIftaAccountNumberFormat(iftaNumber));
                }
            }
            return errorsAC;
        }

        /// <summary>
        /// Expects two letters followed by nine characters that parse as an int. Nine digits always
        /// fit, since 999,999,999 is below int's maximum. A value of two characters or fewer gets a
        /// single IRPFLT73. A bad prefix plus a wrong length can add IRPFLT73 twice.
        /// </summary>
        public static AppErrors CheckIftaAccountNumberFormat(string iftaNumber)
        {
            AppErrors errorsAC = new AppErrors();
            int numberPart = 0;

            if (iftaNumber.Length > 2)
            {
                string stringPart = iftaNumber.Substring(0, 2);

                if (!StringUtil.isAlpha(stringPart))
                {
                    errorsAC.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPFLT73));
                }
                if (iftaNumber.Length != 11)
                {
                    errorsAC.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPFLT73));
                }
                else
                {
                    string numberPart2 = iftaNumber.Substring(2, 9);
                    if (!int.TryParse(numberPart2, out numberPart))
                    {
                        errorsAC.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPFLT73));
                    }
                    else
                    {
                        // Only the prefix "ON", in any case, gets a check-digit test. Other
                        // two-letter prefixes pass once the nine characters parse.
                        if (StringUtil.equalsIgnoreCase(stringPart, "ON"))
                        {
                            //Extract the digits          

                            int[] digits = new int[numberPart2.Length];

                            for (int i = 0; i < numberPart2.Length; i++)
                            {
                                digits[i] = StringUtil.ConvertToInt(numberPart2[i].ToString());
                            }

                            int i2 = 0;
                            // The first eight digits are weighted 5,4,3,2,5,4,3,2 and summed. For
                            // 12345678 the sum is 5+8+9+8+25+24+21+16=116, and 116 % 11 is 6, so
                            // "ON123456786" passes. A remainder of 10 is taken as 0.
                            int baseTotal = digits[i2++] * 5 + digits[i2++] * 4 + digits[i2++] * 3 + digits[i2++] * 2 + digits[i2++] * 5 + digits[i2++] * 4 + digits[i2++] * 3 + digits[i2++] * 2;
                            int baseMod11 = baseTotal % 11;

                            if (baseMod11 == 10)
                            {
                                baseMod11 = 0;
                            }

                            // The ninth digit must equal the adjusted remainder, or IRPFLT73 is
                            // added.
                            if (baseMod11 != digits[8])
                            {
                                errorsAC.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPFLT73));
                            }
                        }
                    }
                }
            }
            else
            {
                errorsAC.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPFLT73));
            }



            return errorsAC;
        }



        /// <summary>
        /// Status "WRK" or "SUS", in any case, adds IRPVEH254 with the status as its argument.
        /// Other values return an empty collection.
        /// </summary>
        private static AppErrors ValidateVehicleStatus(string vehicleStat)
        {
            AppErrors errors = new AppErrors();
            if (StringUtil.equalsIgnoreCaseOr(vehicleStat, "WRK", "SUS"))
                errors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPVEH254, new string[] { vehicleStat }));
            return errors;
        }

        private AppErrors ValidateInsuranceExpiryDate(string txtInsuranceExpiryDate)
        {
            AppErrors insuranceErrors = new AppErrors();
            DateTime dateTime = StringUtil.ConvertToDateTime(txtInsuranceExpiryDate);
            
            // Only dates later than two years from now are flagged. Internal users get IRPVEH251
            // and external users get IRPVEH250.
            if (dateTime > DateTime.Now.AddYears(2))
            {
                if (webContext.IsInternal)
                {
                    insuranceErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPVEH251));
                }
                else
                {
                    insuranceErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPVEH250));
                }
            }

            return insuranceErrors;
        }

        /// <summary>
        /// Messages are gathered in a local collection first, so the shared errors receive them
        /// only on the path that shows the details page again. That early return means the routing
        /// below runs only when extractErrors finds nothing.
        /// </summary>
        private ActionResult VehicleDetails_Done(VehicleDetailsVM vehicleDetailsVM)
        {
            ActionResult retPage = null;

            AppErrors appErrors = new AppErrors();
            // Power-unit checks run only for non-trailer fleets under AAC or AFL.
            if (!webContext.IsTrailerFleet)
            {
                if (StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, "AAC", "AFL"))
                {
                    appErrors.addAppErrors(ValidateForPowerUnits());
                }
            }
            // Any non-blank VIN adds one message. ForUpdateChk picks IRPVEH159 for internal users
            // or IRPWEBP42 for external users, and IRPVEH158 when it is unset.
            if (!StringUtil.isBlank(vehicleDetailsVM.VehDtlVin))
            {
                if (vehicleDetailsVM.ForUpdateChk)
                {
                    if (webContext.IsInternal)
                    {
                        appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPVEH159));
                    }
                    else
                    {
                        appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPWEBP42));
                    }
                }
                else
                {
                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPVEH158));
                }
            }

            if (Constants.AppUtil.extractErrors(appErrors) != null)
            {
                errors.addAppErrors(appErrors);
                return View(DisplayPage.VehicleDetails.ToString(), vehicleDetailsVM);
            }
            else
            {
                // External users always get a page from this block: preview, billing, or web
                // submit results. Only internal functions outside the two lists fall through to
                // the program predictor. (The functions that named the vehicle weights page, which
                // no version of 019 holds, go on to billing, as the fallback below.)
                if (!webContext.IsInternal)
                {
                    if (StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, "RWC", "CMB"))
                        retPage = RedirectToAction("ProcessRequest", "VEHICLE", new { displayPage = DisplayPage.WebPreviewInformation });
                    else if (StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, "AVE", "AXV", "CVF", "CVN", "RTG"))
                    {
                        retPage = RedirectToAction("ProcessRequest", "BILLING", new { displayPage = DisplayPage.Billing });
                    }
                    else
                        retPage = RedirectToAction("ProcessRequest", "WebSubmit", new { displayPage = DisplayPage.WebSubmitResults });
                }
                else
                {
                    if (StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, "RWC", "CMB"))
                    {
                        retPage = RedirectToAction("ProcessRequest", "VEHICLE", new { displayPage = DisplayPage.WebPreviewInformation });
                    }
                    else if (StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, "AVE", "AXV", "AXT", "CVF", "CVN", "RTG", "AAC", "AFL"))
                    {
                        retPage = RedirectToAction("ProcessRequest", "BILLING", new { displayPage = DisplayPage.Billing });
                    }
                }

                if (retPage == null)
                {
                    retPage = _programPredictor.getEditForward(webContext);
                }
            }

            // Reached only when the program predictor returns null, since the error path has
            // already returned; billing is then the fallback page.
            if (retPage == null)
            {
                retPage = RedirectToAction("ProcessRequest", "BILLING", new { displayPage = DisplayPage.Billing });
            }

            return retPage;
        }

        /// <summary>
        /// Acts only when ValidateVINToOverride left hfVINValidated at "O". It accepts the
        /// override, resets the mark to "V" so a second call does not log again, sets the VIN
        /// button entry in bkb, adds IRPVEH397 and writes a "VIN OVERRIDE" activity. Either way it
        /// shows the error-correction view or the normal details view again.
        /// </summary>
        private ActionResult VehicleDetails_VINOverride(VehicleDetailsVM vehicleDetailsVM, bool isErrorCorrection)
        {
            // The session context is only used by the activity log call below, yet it is built on
            // every call.
            SessionContext sessionContext = webContext.ToSessionContext();
            if (vehicleDetailsVM.hfVINValidated == "O")
            {
                vehicleDetailsVM.VINOverride = true;
                vehicleDetailsVM.hfVINValidated = "V";
                bkb["btn" + Buttons.btnVin] = true;
                errors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPVEH397));
                // Account, fleet, expiry year, expiry month and supplement numbers come from the
                // view model strings through ConvertToInt.
                _activityLog.addActivityToLog(Constants.AppUtil.getFleetAppType(webContext.IsIntrastateFleet), webContext.UserId, webContext.OfficeId, webContext.WorkstationId, webContext.IPAddress, "VIN OVERRIDE", StringUtil.ConvertToInt(vehicleDetailsVM.AccountNo), StringUtil.ConvertToInt(vehicleDetailsVM.FleetNo), StringUtil.ConvertToInt(vehicleDetailsVM.ExpirationYear), StringUtil.ConvertToInt(vehicleDetailsVM.ExpirationMonth), StringUtil.ConvertToInt(vehicleDetailsVM.SupplementNo), 0, "", sessionContext);
            }

            if (isErrorCorrection)
            {
                return View(DisplayPage.VehicleDetailsErrorCorr.ToString(), vehicleDetailsVM);
            }
            else
            {
                return View(DisplayPage.VehicleDetails.ToString(), vehicleDetailsVM);
            }
        }
    }
}
