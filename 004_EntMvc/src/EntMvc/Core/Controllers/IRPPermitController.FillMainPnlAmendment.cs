/*
 * Builds the view model for amending, deleting or renewing an existing permit, and routes each
 * permit-details form post to its handler. FillMainPnlAmendment starts from the client record and
 * sets the transaction label. It then loads the active permit, its supplement, the supplement's
 * permit record and the vehicle supplement rows. From these it copies permit fields, the vehicle
 * and trailer details, fee rows and formatted owner addresses into the model. SetDateForRenewal
 * works out the renewal dates. HandlePermitDetails binds the posted form, runs the handler for the
 * pressed button or the initial load, and falls back to the permit view when no handler returns a
 * result.
 */
using EntMvc.Core.Controllers;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using Serilog;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Util;
using Utility.Standard.Vo;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.OO;
using System.Data;
using System.Runtime.InteropServices;
using Microsoft.AspNetCore.Http;
using Utility.Core.Models;
using Utility.Core.Util;
using Utility.Core.Extensions;
using static Utility.Standard.Util.ControllerConstants;
using static System.Net.Mime.MediaTypeNames;
using static Utility.Standard.Util.Constants;
using GenServiceLayer.Standard.Service;
using Utility.Core.Models.Permit;
using System;
using System.Collections.Generic;
using System.Linq;
using Unity;
using Microsoft.AspNetCore.Hosting;
using Microsoft.Extensions.Configuration;
using static Utility.Standard.Dto.Enterprise.PermitDto;
using Microsoft.Extensions.Options;
using System.Net.Mail;
using System.Reflection.Metadata;

// Jira #UC-53ss
namespace EntMvc.Core.Controllers
{
    public partial class IRPPermitController : BaseController
    {

        //Jira #CO-0000525
        private void FillMainPnlAmendment(WebSessionContext webContext, EntClientDto entClientDto, PermitDetailsVM model)
        {
            var appErrors = new AppErrors();
            // Clearing ModelState makes the view render the values set below rather than any
            // posted values of the same name.
            ModelState.Clear();

            // The client fields are applied first, so the permit fields set later overwrite any
            // that share a property.
            model = setModelFromEntClientDto(webContext, entClientDto, model);
            // The label is the code, a dash, then the code's full name, for example "RPMT - "
            // followed by the renewal name. Both renewal descriptors map to RPMT, delete maps to
            // DPMT, and every other descriptor falls back to UPMT.
            if (StringUtil.equalsIgnoreCaseOr(webContext.SupplementDesc, "IRPRENEWALPERMIT", "IRPBULKRENEWALPERMIT"))
                model.TransactionType = $"{"RPMT"} - {GetFullNameTransType("RPMT")}";
            else if (StringUtil.equalsIgnoreCase(webContext.SupplementDesc, "IRPDELETEPERMIT"))
                model.TransactionType = $"{"DPMT"} - {GetFullNameTransType("DPMT")}";
            else
                model.TransactionType = $"{"UPMT"} - {GetFullNameTransType("UPMT")}";
            model.PreviousPermitNbr = webContext.PermitNo;

            // When no active permit exists under the previous number, the method stops here. The
            // model then carries only the client data, the transaction label and
            // PreviousPermitNbr.
            PermitDto permitDtoOld = _PermitQueryService.getActivePermitDto(model.PreviousPermitNbr);
            if (permitDtoOld != null)
            {
                int can = Convert.ToInt32(permitDtoOld.Can);
                int fleetNbr = permitDtoOld.FleetNbr;
                int fleetExpCcYy = permitDtoOld.FleetExpCcyy;
                int extendedFleetExpCcYy = webContext.ExtFleetExpCcYy;
                int sNoMax = 0;
                sNoMax = permitDtoOld.SupNo;

                // The supplement is keyed by customer account number, fleet expiry year, fleet
                // number and the active permit's SupNo. If none is found, nothing past this point
                // is filled.
                PermitSuppDto permitSuppDtoOld = _PermitSuppQueryService.getPermitSuppDto(can, fleetExpCcYy, fleetNbr, sNoMax);

                if (permitSuppDtoOld != null)
                {
                    // This permit record is looked up by the supplement's start permit number and
                    // type, together with the active permit's year and supplement number. It is
                    // the source for the remaining fields, not the active permit itself.
                    PermitDto permitDto = _PermitQueryService.getPermitDto(permitSuppDtoOld.getStartPermitNbr(), permitSuppDtoOld.getPermitType(), permitDtoOld.PermitYear, can, sNoMax);
                    // Vehicle rows are read for the same account, fleet year, fleet number and
                    // supplement, passing an empty VIN. The year, fleet number and supplement
                    // number are narrowed to short for this call.
                    var mcsPmtVehSupDtoList = _permitVehSupQueryService.getMcsPmtVehSupDtoListByVin(permitDto.getCan(), (short)permitDto.getFleetExpCcyy(), (short)permitDto.getFleetNbr(), (short)sNoMax, string.Empty);

                    // This branch tests SupplementDesc, while the later blocks test IrpFunction. A
                    // renewal descriptor therefore gets computed renewal dates even when
                    // IrpFunction names another action.
                    if (StringUtil.equalsIgnoreCaseOr(webContext.SupplementDesc, "IRPRENEWALPERMIT", "IRPBULKRENEWALPERMIT"))
                    {
                        SetDateForRenewal(model, permitDto);
                    }
                    else
                    {
                        model.EffDate = StringUtil.DateTimeToString(permitDto.getPermitEffDate());
                        model.ExpDate = StringUtil.DateTimeToString(permitDto.getPermitExpDate());
                    }

                    // The stored delivery choice is kept only for update and delete. Type P
                    // carries a printer and type E an email address in the same ElecDelDetail
                    // column. Any other function resets the choice to "D".
                    if (StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, "IRPUPDATEPERMIT", "IRPDELETEPERMIT"))
                    {
                        model.EDC = permitSuppDtoOld.ElecDelType;
                        if (permitSuppDtoOld.ElecDelType == "P")
                        {
                            model.Printer = permitSuppDtoOld.ElecDelDetail;
                        }
                        else if (permitSuppDtoOld.ElecDelType == "E")
                        {
                            model.delEmail = permitSuppDtoOld.ElecDelDetail;
                        }
                    }
                    else
                    {
                        model.EDC = "D";
                    }

                    model.Can = StringUtil.ConvertToInt(permitDto.getCan().ToString());
                    model.RegistrantTypeID = entClientDto.regType == null ? string.Empty : entClientDto.regType;
                    // Only a trip permit code of "G", in any case, is shown as a permitting
                    // service. Every other value, including null, shows as individual.
                    model.TripPermit = StringUtil.equalsIgnoreCase(permitSuppDtoOld.getTripPermit(), "G") ? "Permitting Service" : "Individual";


                    // Everything down to the fee and address block runs only for these four
                    // functions. For any other function, the model keeps just the dates, delivery
                    // choice, account, registrant type and trip permit set above.
                    if (StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, "IRPUPDATEPERMIT", "IRPDELETEPERMIT", "IRPRENEWALPERMIT", "IRPBULKRENEWALPERMIT"))
                    {
                        model.PermitType = permitDto.PermitType;
                        // A positive USDOT number is zero-padded to nine digits, so 1234 becomes
                        // "000001234". Zero or a negative value becomes an empty string.
                        model.USDOTNo = permitDto.UsdotNo > 0 ? permitDto.UsdotNo.ToString().PadLeft(9, '0') : string.Empty;
                        model.PermittingPerson = permitDto.Requestor;
                        model.Lessee = permitDto.Lessor;
                        model.Email = permitDto.EmailAddr;
                        model.Fax = permitDto.Fax;
                        model.chkOwnership = StringUtil.equalsIgnoreCase(permitSuppDtoOld.VerifyOwnership, "Y") ? true : false;
                        model.Origin = permitDto.Origin;
                        model.Destination = permitDto.Destination;
                        model.Duration = permitDto.Duration;

                        // The day count comes from the permit type code table. It stays unset when
                        // the type has no entry.
                        var pmtType = _cdPmtTypeQueryService.getCdPmtTypeDto(model.PermitType);
                        if (pmtType != null)
                        {
                            model.HdnDurationInDays = pmtType.Duration;
                        }
                        BindNumOfPermits(model.Duration, model);
                        // The stored count is assigned after BindNumOfPermits runs, so this value
                        // is the one left on the model.
                        model.NumberOfPermits = Convert.ToString(permitDto.NumberOfPermits);

                        // Hand-issue data is kept for update and delete only. Renewals start with
                        // the flag cleared and an empty number.
                        if (StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, "IRPUPDATEPERMIT", "IRPDELETEPERMIT"))
                        {
                            model.HandIssuedF = StringUtil.equalsIgnoreCase(permitDto.HandIssuedF, "Y");
                            model.HandIssuedNbr = permitDto.HandIssuedNbr;
                        }
                        else
                        {
                            model.HandIssuedF = false;
                            model.HandIssuedNbr = string.Empty;
                        }

                        model.ExemptionType = permitDto.ExemtionType;
                        model.Commodity = permitDto.Commodity;
                        model.CitationNbr = permitDto.CitationNbr;
                        model.DriverName = permitDto.DriverName;
                        model.OverWeightAmt = permitDto.OverWeightAmt > 0 ? Convert.ToString(permitDto.OverWeightAmt) : string.Empty;
                        model.OverWeightType = permitDto.OverWeightType;
                        // A delete shows status "I" whatever the stored status is. The other
                        // functions keep the stored status.
                        model.PermitStatus = StringUtil.equalsIgnoreCase(webContext.IrpFunction, "IRPDELETEPERMIT") ? "I" : permitDto.PermitStatus;
                        model.ManifestNbr = permitDto.ManifestNbr;
                        model.EpaNbr = permitDto.EpaNbr;
                        model.ShippingName = permitDto.ShippingName;
                        // Only "Y", in any case, sets the vendor flag. Null and every other value
                        // clear it.
                        model.VendorF = permitDto.VendorF != null && StringUtil.equalsIgnoreCase(permitDto.VendorF, "Y") ? true : false;
                        model.WgtIncreasedTo = permitDto.WgtIncreasedTo > 0 ? Convert.ToString(permitDto.WgtIncreasedTo) : string.Empty;

                        // The vendor flag chosen above decides which permit types are offered. The
                        // body style list is built only when the current type is among them.
                        var cdPmtTypeDtoList = GetPermitTypes(model.VendorF, false);

                        if (cdPmtTypeDtoList != null && cdPmtTypeDtoList.Count() > 0)
                        {
                            var cdPmtTypeDto = cdPmtTypeDtoList.FirstOrDefault(p => p.PermitType == model.PermitType);
                            if (cdPmtTypeDto != null)
                            {
                                var bodyStyle = _CodeTableQueryService.getAllCodeTable("BDYSTYL", webContext.UserLanguagePref);
                                // AllowedBodyType "P" narrows the body styles to the power-unit
                                // set and "T" to the trailer set. Any other value keeps the full
                                // code table.
                                if (cdPmtTypeDto.AllowedBodyType == "P")
                                {
                                    bodyStyle = bodyStyle.Where(a => Constants.PowerUnitFleetBodyTypes.Any(b => b.Equals(a.Key))).ToDictionary(t => t.Key, t => t.Value);
                                }
                                else if (cdPmtTypeDto.AllowedBodyType == "T")
                                {
                                    bodyStyle = bodyStyle.Where(a => Constants.TrailerFleetBodyTypes.Any(b => b.Equals(a.Key))).ToDictionary(t => t.Key, t => t.Value);
                                }
                                model.BodyTypeList = Constants.AppUtil.getSelectListItemsWithCode(bodyStyle, true).ToSelectListItems();
                            }
                        }

                        // NPMT stays the fee transaction type when there are no vehicle rows or no
                        // lead vehicle. It also stays when SupplementDesc names none of the three
                        // actions below.
                        var TransType = "NPMT";
                        if (mcsPmtVehSupDtoList != null && mcsPmtVehSupDtoList.Count > 0)
                        {
                            McsPmtVehSupDto vehicleDto = null;
                            // For HMP, HSP and HAP the first row is the vehicle whatever its body
                            // type. For other types the vehicle is the first row with a body type,
                            // because rows without one are treated as trailers further down.
                            if (StringUtil.equalsIgnoreCaseOr(permitDto.PermitType, "HMP", "HSP", "HAP"))
                            {
                                vehicleDto = mcsPmtVehSupDtoList.FirstOrDefault();
                            }
                            else
                            {
                                vehicleDto = mcsPmtVehSupDtoList.FirstOrDefault(p => Convert.ToString(p.BodyType) != string.Empty);
                            }


                            if (vehicleDto != null)
                            {
                                if (StringUtil.equalsIgnoreCase(webContext.SupplementDesc, "IRPUPDATEPERMIT"))
                                    TransType = "UPMT";
                                else if (StringUtil.equalsIgnoreCase(webContext.SupplementDesc, "IRPDELETEPERMIT"))
                                    TransType = "DPMT";
                                else if (StringUtil.equalsIgnoreCaseOr(webContext.SupplementDesc, "IRPRENEWALPERMIT", "IRPBULKRENEWALPERMIT"))
                                    TransType = "RPMT";

                                if (StringUtil.equalsIgnoreCase(webContext.SupplementDesc, "IRPDELETEPERMIT"))
                                {
                                    model.PermitNo = permitDto.PermitNbr;
                                }
                                else
                                {
                                    //IRPUPDATEPERMIT
                                    if (StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, "IRPUPDATEPERMIT", "IRPRENEWALPERMIT"))
                                    {
                                        // A new number is built only when a positive sequence
                                        // number is already held in the session. It takes the
                                        // first three characters of the type, which must be at
                                        // least three long, then the sequence padded to seven,
                                        // then the two-digit current year. With type OTA and
                                        // sequence 42 this gives "OTA", the padded 42, then the
                                        // year.
                                        if (webContext.PermitSeqNbr > 0 && StringUtil.isNotBlank(permitDto.PermitType))
                                        {
                                            model.PermitNo = $"{permitDto.PermitType.Substring(0, 3)}{StringUtil.PadNumbers(webContext.PermitSeqNbr.ToString(), 7)}{DateTime.Now.ToString("yy")}";
                                        }
                                    }
                                    else if (StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, "IRPBULKRENEWALPERMIT"))
                                    {
                                        // Bulk renewal draws a fresh sequence for each permit
                                        // instead of using the session value. It builds the number
                                        // in the same three-part form.
                                        var permitSeq = _PermitQueryService.getNewPermitNumber(permitDto.PermitType);
                                        model.PermitNo = $"{permitDto.PermitType.Substring(0, 3)}{StringUtil.PadNumbers(permitSeq, 7)}{DateTime.Now.ToString("yy")}";
                                    }
                                }

                                //GVW
                                var gvwList = new Dictionary<string, string>();
                                // W30 offers only a single 60000 choice. Every other type uses the
                                // code table ordered numerically by key, which requires each key
                                // to parse as an integer.
                                if (!StringUtil.equalsIgnoreCase(model.PermitType, "W30"))
                                {
                                    gvwList = _CodeTableQueryService.getAllCodeTable("GVW", webContext.UserLanguagePref);
                                    gvwList = gvwList.OrderBy(a => Convert.ToInt32(a.Key)).ToDictionary(a => a.Key, a => a.Value);
                                }
                                else
                                {
                                    gvwList.Add("60000", "60000");
                                }

                                // OTHER, keyed "O", is appended last in both cases. A weight
                                // outside the listed values can then be picked through the
                                // free-text field.
                                gvwList.Add("O", "OTHER".ToUpper());
                                model.GVWList = Constants.AppUtil.getSelectListItemsWithOutCode(gvwList, true).ToSelectListItems();

                                model.VIN = vehicleDto.VinId;
                                model.hdnVIN = vehicleDto.VinId;
                                model.UnitNbr = vehicleDto.UnitNbr;
                                model.Plate = vehicleDto.PlateNbr;
                                model.BodyType = vehicleDto.BodyType;
                                model.Make = vehicleDto.Make;
                                model.modelYear = vehicleDto.ModelCcyy;
                                model.TitleJur = vehicleDto.RegJur;

                                model.UnladenWgt = vehicleDto.UnladenWgt > 0 ? Convert.ToString(vehicleDto.UnladenWgt) : string.Empty;
                                // GVW is seeded from the unladen weight, so a weight of 0 gives
                                // "0" here while UnladenWgt itself shows blank.
                                model.GVW = Convert.ToString(vehicleDto.UnladenWgt);

                                // Bulk renewal skips the list reconciliation, leaving GVW and
                                // WgtIncreasedTo as raw values.
                                if (!StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, "IRPBULKRENEWALPERMIT"))
                                {
                                    var gvv = new SelectListItemVo();
                                    gvv.Value = model.GVW;
                                    var isContain = true;
                                    // The loop ends with isContain true exactly when some item
                                    // matches GVW, ignoring case. An empty list also leaves it
                                    // true, so nothing is moved to the text field.
                                    foreach (SelectListItem gvwItem in model.GVWList)
                                    {
                                        if (!StringUtil.equalsIgnoreCase(gvwItem.Value, gvv.Value))
                                        {
                                            isContain = false;
                                        }
                                        else
                                        {
                                            isContain = true;
                                            break;
                                        }
                                    }
                                    // An unlisted weight moves into GVWTxt. For OTA, WIP and W30
                                    // with a non-empty text, the selection becomes "O". For
                                    // example, 45000 not in the list gives GVWTxt "45000" and GVW
                                    // "O", while other types get an empty selection.
                                    if (!isContain)
                                    {
                                        model.GVWTxt = model.GVW;
                                        model.GVW = StringUtil.equalsIgnoreCaseOr(model.PermitType, "OTA", "WIP", "W30") && model.GVWTxt != "" ? "O" : "";
                                    }

                                    var wgt = new SelectListItemVo();
                                    wgt.Value = model.WgtIncreasedTo;
                                    var isWgtItem = true;
                                    // This uses the same any-match test as GVW, against the
                                    // weight-increase options already on the model.
                                    foreach (SelectListItem gvwItem in model.WgtIncreasedToList)
                                    {
                                        if (!StringUtil.equalsIgnoreCase(gvwItem.Value, wgt.Value))
                                        {
                                            isWgtItem = false;
                                        }
                                        else
                                        {
                                            isWgtItem = true;
                                            break;
                                        }
                                    }
                                    if (!isWgtItem)
                                    {
                                        model.WgtIncreasedToTxt = model.WgtIncreasedTo;
                                        // Only WIP and W30 switch an unlisted increase to "O".
                                        // Other types clear the selection and keep the value only
                                        // in the text field.
                                        model.WgtIncreasedTo = StringUtil.equalsIgnoreCaseOr(model.PermitType, "WIP", "W30") && model.WgtIncreasedToTxt != "" ? "O" : "";
                                    }
                                }
                            }


                            List<McsPmtVehSupDto> mcsVehSupDtos = null;
                            // HMP, HSP and HAP never get trailer rows. For other types, every row
                            // with an empty body type becomes a trailer.
                            if (!StringUtil.equalsIgnoreCaseOr(permitDto.PermitType, "HMP", "HSP", "HAP"))
                            {
                                mcsVehSupDtos = mcsPmtVehSupDtoList.Where(p => Convert.ToString(p.BodyType) == string.Empty).ToList();
                            }

                            //Trailer
                            if (mcsVehSupDtos != null && mcsVehSupDtos.Count > 0)
                            {
                                PermitDetailsVM.TrailerDetailRow trailerDetailRow = null;
                                // The trailer list is replaced, not appended to, so rows already
                                // on the model are dropped. It is created only when at least one
                                // trailer row exists.
                                model.TrailerDetailRows = new List<PermitDetailsVM.TrailerDetailRow>();
                                foreach (McsPmtVehSupDto mcsVeh in mcsVehSupDtos)
                                {
                                    trailerDetailRow = new PermitDetailsVM.TrailerDetailRow();
                                    trailerDetailRow.TrailerMake = mcsVeh.Make;
                                    trailerDetailRow.TrailerVIN = mcsVeh.VinId;
                                    trailerDetailRow.TrailerModelYear = mcsVeh.ModelCcyy;
                                    model.TrailerDetailRows.Add(trailerDetailRow);
                                }
                            }
                        }


                        //FEE
                        var cdSrvcFeeTypeDtos = FillCdSrvcFeeTypeDtos(permitDto.PermitType, Convert.ToString(permitDto.WgtIncreasedTo), StringUtil.ConvertToBool(permitDto.VendorF), TransType);
                        model.FeeDetailRows = new List<PermitDetailsVM.FeeDetailRow>();
                        PermitDetailsVM.FeeDetailRow feeDetailRow = null;
                        if (cdSrvcFeeTypeDtos != null && cdSrvcFeeTypeDtos.Count > 0)
                        {
                            // The total is reset only when fee rows exist. With no fees,
                            // FeeDetailRows is empty and TotalAmtDue keeps whatever value it had.
                            model.TotalAmtDue = 0;
                            foreach (CdSrvcFeeTypeDto cdSrvcFeeType in cdSrvcFeeTypeDtos)
                            {
                                // Each fee starts unwaived, with the current, original and due
                                // amounts all equal to the code-table amount. The same amount is
                                // added to the running total.
                                feeDetailRow = new PermitDetailsVM.FeeDetailRow();
                                feeDetailRow.FeeCode = cdSrvcFeeType.FeeGlCd;
                                feeDetailRow.FeeAmount = cdSrvcFeeType.SrvcFeeAmt;
                                feeDetailRow.OriginalFeeAmount = cdSrvcFeeType.SrvcFeeAmt;
                                feeDetailRow.FeeDescription = cdSrvcFeeType.CdDesc;
                                feeDetailRow.SrvFeeType = cdSrvcFeeType.SrvcFeeType;
                                feeDetailRow.WaiveF = false;
                                feeDetailRow.TotalDue = cdSrvcFeeType.SrvcFeeAmt;
                                model.TotalAmtDue += cdSrvcFeeType.SrvcFeeAmt;
                                model.FeeDetailRows.Add(feeDetailRow);
                            }
                        }

                        var ownerPhyAddr = string.Empty;
                        var ownerMailAddr = string.Empty;
                        // Both strings are built only when at least two addresses exist, with
                        // index 0 used as physical and index 1 as mailing. Otherwise both stay
                        // empty.
                        if (model.Addressess != null && model.Addressess.Count > 1)
                        {
                            // The two address lines are joined with no separator. The remaining
                            // parts follow with comma separators, so the text reads lines, city,
                            // then zip, jurisdiction, county and country, with attention-to added
                            // for mail.
                            ownerPhyAddr += model.Addressess[0].AddrLine1;
                            ownerPhyAddr += model.Addressess[0].AddrLine2;
                            ownerPhyAddr += $", {model.Addressess[0].City}";
                            // A blank zip leaves an empty slot after the separator. A non-blank
                            // zip is first converted to the database form.
                            ownerPhyAddr += $" , {(StringUtil.isNotBlank(model.Addressess[0].Zip) ? Constants.AppUtil.convertZipCodeForDatabase(model.Addressess[0].Zip) : string.Empty)}";
                            ownerPhyAddr += $", {model.Addressess[0].Jur}";
                            ownerPhyAddr += $", {model.Addressess[0].County}";
                            ownerPhyAddr += $", {model.Addressess[0].Country}";

                            ownerMailAddr += model.Addressess[1].AddrLine1;
                            ownerMailAddr += model.Addressess[1].AddrLine2;
                            ownerMailAddr += $", {model.Addressess[1].City}";
                            ownerMailAddr += $" , {(StringUtil.isNotBlank(model.Addressess[1].Zip) ? Constants.AppUtil.convertZipCodeForDatabase(model.Addressess[1].Zip) : string.Empty)}";
                            ownerMailAddr += $", {model.Addressess[1].Jur}";
                            ownerMailAddr += $", {model.Addressess[1].County}";
                            ownerMailAddr += $", {model.Addressess[1].Country}";
                            ownerMailAddr += $", {model.Addressess[1].AttnTo}";

                        }

                        model.OwnerPhyAddr = ownerPhyAddr;
                        model.OwnerMailAddr = ownerMailAddr;
                        model.IdentificationDetails = permitDto.IdentificationDetails;
                        model.IDViewed = permitDto.IdViewed == "Y";
                        // This replaces any existing visibility map with a single entry that shows
                        // the PermitTANEM button.
                        model.VisiblePropDictionary = new Dictionary<string, bool>() { { Buttons.PermitTANEM.ToString(), true } };
                    }
                    // This check sits outside the function block and applies to every path that
                    // reached the supplement. With fax delivery, dashes and underscores are
                    // stripped from the fax number.
                    if (model.EDC != null)
                    {
                        if (model.EDC.Trim() == "F")
                        {
                            model.Fax = model.Fax.Replace("-", "").Replace("_", "").Trim();
                        }
                    }
                }
            }
        }



        //Jira #CO-0000525
        private void SetDateForRenewal(PermitDetailsVM model, PermitDto permitDtoOld)
        {
            // The year of the previous expiry decides the renewal start.
            var year = permitDtoOld.PermitExpDate.Year;
            var expiryDate = "12/31/";

            // A permit that expired in an earlier year renews from today. Otherwise the renewal
            // starts the day after the old expiry.
            if (year < DateTime.Now.Year)
            {
                model.EffDate = DateTime.Now.ToString(Constants.FullDateFormat);
            }
            else
            {
                model.EffDate = StringUtil.DateTimeToString(permitDtoOld.PermitExpDate.AddDays(1).Date);
            }

            //expiryDate
            model.ExpDate = $"{expiryDate}{model.EffDate.Substring(expiryDate.Length, 4)} {DateTime.MaxValue.ToLongTimeString()}";
        }

        /// <summary>
        /// Each post binds a fresh model from the request, and dropdowns are rebound before
        /// dispatch so every handler and the fallback view see populated lists.
        /// </summary>
        private ActionResult HandlePermitDetails(IFormCollection incommingFormCollection)
        {
            ActionResult actionResult = null;
            var model = new PermitDetailsVM();
            // Binding is waited on synchronously, so the model is fully populated before the
            // button name is read.
            this.TryUpdateModelAsync(model).Wait();
            var isQuit = false;
            bindAllDropDown(model);
            if (StringUtil.equalsIgnoreCase(model.form_button_Name.ToString(), Buttons.Permit_Quit.ToString()))
            {
                isQuit = true;
            }
            // A blank session permit number is replaced by a new number requested with an empty
            // type. Later handlers therefore always find one in the session.
            if (StringUtil.isBlank(webContext.PermitNo)) webContext.PermitNo = _PermitQueryService.getNewPermitNumber(string.Empty);
            if (IsPostBack)
            {
                // Each button name maps to one handler. None, and any unlisted name, leave
                // actionResult null so the permit view is shown below.
                switch (model.form_button_Name)
                {
                    case Buttons.Permit_Custom:
                        actionResult = PermitDetails_Custom(model);
                        break;
                    case Buttons.Permit_VINOverride:
                        actionResult = PermitDetails_VINOverride(model, incommingFormCollection);
                        break;
                    case Buttons.Permit_AddrOverride:
                        actionResult = PermitDetails_AddrOverride(model);
                        break;
                    case Buttons.Permit_Proceed:
                        actionResult = PermitDetails_Proceed(model, incommingFormCollection);
                        break;
                    case Buttons.Permit_Find:
                        actionResult = PermitDetails_Find(model, incommingFormCollection);
                        break;
                    case Buttons.Permit_Refresh:
                        actionResult = PermitDetails_Refresh();
                        break;
                    case Buttons.Permit_Quit:
                        actionResult = Quit();
                        break;
                    case Buttons.None:
                        break;
                    case Buttons.Permit_TrlVINOverride:
                        actionResult = PermitDetails_TrlVINOverride(model, incommingFormCollection);
                        break;
                    case Buttons.Permit_AddTrailers:
                        actionResult = PermitDetails_AddTrailers(model);
                        break;

                }
            }
            else
            {
                // The first request, which is not a postback, goes to the load handler instead of
                // a button handler.
                actionResult = PermitDetails_Load(model);
            }
            // Disabled-property rules run after every handler, including Quit.
            PermitDetails_DisablePropList(model, webContext);
            // A TIN of "0" is treated the same as no TIN and cleared to null.
            model.TIN = model.TIN != null && !StringUtil.equals(model.TIN, "0") ? model.TIN : null;
            if (!isQuit)
            {
                // Both VIN override buttons are shown to internal users, or to everyone when the
                // base jurisdiction is "ID", and hidden otherwise. This writes into
                // VisiblePropDictionary, so the handlers must leave it non-null.
                if (webContext.IsInternal || StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "ID"))
                {
                    model.VisiblePropDictionary[this.buttonPrefix + Buttons.Permit_VINOverride] = true;
                    model.VisiblePropDictionary[this.buttonPrefix + Buttons.Permit_TrlVINOverride] = true;
                }
                else
                {
                    model.VisiblePropDictionary[this.buttonPrefix + Buttons.Permit_VINOverride] = false;
                    model.VisiblePropDictionary[this.buttonPrefix + Buttons.Permit_TrlVINOverride] = false;
                }
                // Errors collected during the request are copied into ModelState only when not
                // quitting, so they render with the returned view.
                if (appErrors.size() > 0)
                {
                    _CoreUtil.setModelErrors(appErrors, ModelState);
                }
            }

            // A handler that returned no result falls back to the permit page, rendered with the
            // current model.
            if (actionResult == null)
            {
                actionResult = View(DisplayPage.IRPPermit.ToString(), model);
            }
            return actionResult;
        }
    }
}
