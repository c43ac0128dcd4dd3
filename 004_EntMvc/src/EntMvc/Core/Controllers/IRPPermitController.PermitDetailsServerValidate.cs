/*
 * Runs server-side checks on a permit details form and collects every failure into the
 * controller's shared appErrors list instead of stopping at the first one. The checks run in
 * tiers. Required-field and format checks come first. The database-backed rules (effective-date
 * window, weight limits, duplicate permits, exemption codes, issuance limits, hand-issued stock
 * and VIN overrides) run only if that first tier produced no errors. Comment, trailer and UWT
 * identification checks sit outside that gate, so they can add errors alongside either tier.
 * webContext.IrpFunction selects which rules apply, and the model's PermitType selects which
 * fields are required. The method may also set visibility flags on the model so the view can show
 * comment inputs.
 */
using Utility.Standard.Resources;
using Utility.Standard.Dto.Enterprise;
using static Utility.Standard.Util.Constants;
using System;
using System.Collections.Generic;
using System.Linq;
using Utility.Standard.Util;
using Utility.Core.Models.Permit;
namespace EntMvc.Core.Controllers
{
    public partial class IRPPermitController : BaseController
    {
        private void PermitDetails_ServerValidate(PermitDetailsVM model)
        {
            // appErrors is controller-level state that the caller reads after this returns.
            // Clearing it first means the result reflects only this model and not messages left
            // over from an earlier request.
            appErrors.clear();
            // For a delete, everything up to the matching brace is skipped. Only the comment check
            // and the two trailer checks after that brace still apply.
            if (!webContext.IrpFunction.equalsIgnoreCase("IRPDELETEPERMIT"))//IRPDELETEPERMIT - Delete Permit business rules not required
            {
                // Each blank-field failure uses the GEN1226 message formatted with the field's
                // resource label, so the user sees one message per missing field.
                if (model.ExpDate.isBlank())
                {
                    appErrors.addAppError(ErrorMessages.GEN1226.ToErrorString(AppResources.lblExpirationDate));
                }

                if (model.PermittingPerson.isBlank())
                {
                    appErrors.addAppError(ErrorMessages.GEN1226.ToErrorString(AppResources.lblPermittingPerson));
                }

                // The hand-issued number is required only when the hand-issued flag is set. The
                // same flag later triggers the inventory stock lookup.
                if (model.HandIssuedF && model.HandIssuedNbr.isBlank())
                {
                    appErrors.addAppError(ErrorMessages.GEN1226.ToErrorString(AppResources.lblHandIssuedNo));
                }

                if (model.Make.isBlank())
                {
                    appErrors.addAppError(ErrorMessages.GEN1226.ToErrorString(AppResources.lblMake));
                }

                // When PermitType is blank, the type-specific required fields and the fee-waiver
                // comment check in the else branch are all skipped, because none of them can be
                // chosen without a type.
                if (model.PermitType.isBlank())//must
                {
                    appErrors.addAppError(ErrorMessages.GEN1226.ToErrorString(AppResources.lblPermitType));
                }
                else
                {
                    //mandatory fields as per permit type
                    if (model.PermitType.equalsIgnoreCaseOr("HAP", "HSP"))
                    {
                        // Both HAP and HSP need an EPA number, and HSP additionally needs a
                        // manifest number. So an HSP permit missing both fields gets two errors.
                        if (model.EpaNbr.isBlank())
                            appErrors.addAppError(ErrorMessages.GEN1226.ToErrorString(AppResources.lblEpaNbr));
                        if (model.PermitType.equalsIgnoreCase("HSP"))
                        {
                            if (model.ManifestNbr.isBlank())
                                appErrors.addAppError(ErrorMessages.GEN1226.ToErrorString(AppResources.lblManifestNbr));
                        }
                    }//HAP, HSP

                    // An OTA permit has five additional required fields, each reported separately.
                    if (model.PermitType.equalsIgnoreCase("OTA"))
                    {
                        if (model.DriverName.isBlank())
                        {
                            appErrors.addAppError(ErrorMessages.GEN1226.ToErrorString(AppResources.lblDriverName));
                        }
                        if (model.Commodity.isBlank())
                        {
                            appErrors.addAppError(ErrorMessages.GEN1226.ToErrorString(AppResources.lblCommodity));
                        }
                        if (model.CitationNbr.isBlank())
                        {
                            appErrors.addAppError(ErrorMessages.GEN1226.ToErrorString(AppResources.lblCitation));
                        }
                        if (model.OverWeightAmt.isBlank())
                        {
                            appErrors.addAppError(ErrorMessages.GEN1226.ToErrorString(AppResources.lblAmountOverweight));
                        }
                        if (model.OverWeightType.isBlank())
                        {
                            appErrors.addAppError(ErrorMessages.GEN1226.ToErrorString(AppResources.lblOverweightType));
                        }
                    }//OTA

                    //Check for EDTI indicator - mandatory comments
                    if (model.FeeDetailRows != null && model.FeeDetailRows.Count > 0)
                    {
                        // Each fee row is checked on its own. Two waived rows with no comments
                        // therefore add the IRPBILL08 error twice.
                        foreach (var row in model.FeeDetailRows)
                        {
                            // A waived fee needs at least one comment in CommentsVM2. A null
                            // comments model counts the same as an empty comment list.
                            if (row.WaiveF && (model.CommentsVM2 == null || (model.CommentsVM2 != null && model.CommentsVM2.getCommentList().Count == 0)))
                            {
                                appErrors.addAppError(new AppError("", ErrorMessages.IRPBILL08.ToErrorString(), ""));
                                // Setting this flag lets the view display the fee-override comment
                                // input so the user can supply the missing comment.
                                model.feeOverrideCmntVisible = true;
                            }
                        }
                    }
                }//(model.PermitType.isBlank())

                // A blank effective date gets the required-field error. A present one is then
                // checked against the configured year range, and only one of the two errors can
                // appear.
                if (model.EffDate.isBlank())//must
                {
                    appErrors.addAppError(ErrorMessages.GEN1226.ToErrorString(AppResources.lblEffectiveDate));
                }
                else if (!AppUtil.isDateInRange(model.EffDate))//must
                {
                    // The range is built from whole calendar years. For example, MinYear 1990 and
                    // MaxYear 2099 allow January 1 of 1990 through December 31 of 2099, and both
                    // bounds are formatted into the GEN05 message.
                    string minDate = new DateTime(UtilSettings.MinYear.ConvertToInt(), 1, 1).DateToString();
                    string maxDate = new DateTime(UtilSettings.MaxYear.ConvertToInt(), 12, 31).DateToString();
                    appErrors.addAppError(UtilSettings.ApplicationMessages("GEN05", AppResources.lblEffectiveDate, minDate, maxDate));
                }//(model.EffDate.isBlank())

                if (model.modelYear.isBlank())//must
                {
                    appErrors.addAppError(ErrorMessages.GEN1226.ToErrorString(AppResources.lblModelYear));
                }
                // Email is optional, but when it is entered its format is validated.
                // ValidateEmailId can return several errors, so they are added as a group.
                if (model.Email.isNotBlank())
                {
                    appErrors.addAppErrors(AppUtil.ValidateEmailId(AppResources.lblEmail, model.Email));
                }
                // The EDC comparisons are exact and case-sensitive. With "E", a delivery email is
                // required and then format-checked; with "P", a printer is required; any other
                // value needs neither.
                if (model.EDC.isNotBlank() && model.EDC == "E")
                {
                    if (model.delEmail.isBlank())
                    {
                        appErrors.addAppError(ErrorMessages.GEN1226.ToErrorString(AppResources.lblEmailAddress));
                    }
                    if (model.delEmail.isNotBlank())
                    {
                        appErrors.addAppErrors(AppUtil.ValidateEmailId(AppResources.lblEmailAddress, model.delEmail));
                    }
                }
                if (model.EDC.isNotBlank() && model.EDC == "P" && model.Printer.isBlank())
                {
                    appErrors.addAppError(new AppError(ErrorMessages.IRPPAY67.ToErrorString()));
                }

                // Because the rules below depend on clean input values (dates converted with
                // ConvertToDateTime, weights converted with ConvertToInt), they run only when
                // every check above passed.
                if (AppUtil.extractErrors(appErrors) == null)//Continue permit level validations only if placeholder validations passed.(includes LitaHelper)
                {
                    //Effective date
                    if (model.EffDate != null)//must
                    {
                        //This is an eticket-1846 validation and not UI validation.
                        if (!model.HandIssuedF && model.EffDate.ConvertToDateTime() < System.DateTime.Today.AddDays(SinglePermitAllowedExceedDays * -1))
                        {
                            appErrors.addAppError(UtilSettings.ApplicationMessages("ENTCLT229", SinglePermitAllowedExceedDays.ToString()));
                        }
                        // The future-date limit depends on type. HMP and HAP use
                        // AnnualPermitAllowedExceedDays, and that limit is not checked at all on
                        // renewal. Every other type uses SinglePermitAllowedExceedDays.
                        if (!model.PermitType.equalsIgnoreCaseOr("HMP", "HAP"))
                        {
                            if (model.EffDate.ConvertToDateTime() > System.DateTime.Today.AddDays(SinglePermitAllowedExceedDays))
                            {
                                appErrors.addAppError(UtilSettings.ApplicationMessages("PERMIT18", SinglePermitAllowedExceedDays.ToString()));
                            }
                        }
                        else
                        {
                            if (!webContext.IrpFunction.equalsIgnoreCase("IRPRENEWALPERMIT"))
                            {
                                if (model.EffDate.ConvertToDateTime() > System.DateTime.Today.AddDays(AnnualPermitAllowedExceedDays))
                                {
                                    appErrors.addAppError(UtilSettings.ApplicationMessages("PERMIT18", AnnualPermitAllowedExceedDays.ToString()));
                                }
                            }
                        }
                    }//EffDate
                     //Weight
                    if (model.PermitType.equalsIgnoreCaseOr("W30", "WIP", "OTA"))
                    {
                        // This condition is false only when updating a W30 permit. In that case,
                        // the required-weight checks and the later weight-range and comparison
                        // checks are all bypassed.
                        if (!webContext.IrpFunction.equalsIgnoreCase("IRPUPDATEPERMIT") || !model.PermitType.equalsIgnoreCase("W30"))
                        {
                            if (model.GVW.isBlank())
                            {
                                appErrors.addAppError(ErrorMessages.GEN1226.ToErrorString(AppResources.lblGvw));
                            }
                            // A GVW value of "O" means the number comes from GVWTxt, so that text
                            // must be non-blank once trimmed. The same pattern applies to
                            // WgtIncreasedTo and WgtIncreasedToTxt below.
                            if (model.GVW.equalsIgnoreCase("O") && model.GVWTxt.trim().isBlank())
                            {
                                appErrors.addAppError(ErrorMessages.GEN1226.ToErrorString(AppResources.lblGvw));
                            }
                        }
                        if (model.PermitType.equalsIgnoreCaseOr("W30", "WIP"))
                        {
                            if (!webContext.IrpFunction.equalsIgnoreCase("IRPUPDATEPERMIT") || !model.PermitType.equalsIgnoreCase("W30"))
                            {
                                if (model.WgtIncreasedTo.isBlank())
                                {
                                    appErrors.addAppError(ErrorMessages.GEN1226.ToErrorString(AppResources.lblWgtIncreasedTo));
                                }
                                if (model.WgtIncreasedTo.equalsIgnoreCase("O") && model.WgtIncreasedToTxt.trim().isBlank())
                                {
                                    appErrors.addAppError(ErrorMessages.GEN1226.ToErrorString(AppResources.lblWgtIncreasedTo));
                                }
                            }
                            if (model.PermitType.equalsIgnoreCase("WIP"))
                            {
                                // WIP caps the entered values at 128000 for GVW and 129000 for
                                // weight increased to. For example, a GVWTxt of 130000 adds GEN05
                                // showing the range 0 to 128000.
                                if (model.PermitType.equalsIgnoreCase("WIP") && model.GVW.equalsIgnoreCase("O") && model.GVWTxt.ConvertToInt() > 128000)
                                {
                                    appErrors.addAppError(string.Format(Constants.UtilSettings.ErrorMessages("GEN05"), AppResources.lblGvw, 0, 128000));
                                }
                                if (model.WgtIncreasedTo.equalsIgnoreCase("O") && model.WgtIncreasedToTxt.ConvertToInt() > 129000)
                                {
                                    appErrors.addAppError(string.Format(Constants.UtilSettings.ErrorMessages("GEN05"), AppResources.lblWgtIncreasedTo, 0, 129000));
                                }
                            }
                            if (!webContext.IrpFunction.equalsIgnoreCase("IRPUPDATEPERMIT") && model.PermitType.equalsIgnoreCase("W30"))
                            {
                                // For a W30 that is not an update, entered values must fall in
                                // fixed bands. For example, GVWTxt 55000 passes, while 60500 fails
                                // the 50001–60000 band. Weight increased to must be 60001–129000.
                                if (model.GVW.equalsIgnoreCase("O") && (model.GVWTxt.ConvertToInt() < 50001 || model.GVWTxt.ConvertToInt() > 60000))
                                {
                                    appErrors.addAppError(string.Format(Constants.UtilSettings.ErrorMessages("GEN05"), AppResources.lblGvw, 50001, 60000));
                                }
                                if (model.WgtIncreasedTo.equalsIgnoreCase("O") && (model.WgtIncreasedToTxt.ConvertToInt() < 60001 || model.WgtIncreasedToTxt.ConvertToInt() > 129000))
                                {
                                    appErrors.addAppError(string.Format(Constants.UtilSettings.ErrorMessages("GEN05"), AppResources.lblWgtIncreasedTo, 60001, 129000));
                                }
                            }

                            // GvwCheck repeats the update-W30 exclusion so that the ordering
                            // comparison below is also skipped for that case.
                            bool GvwCheck = true;
                            if (webContext.IrpFunction.equalsIgnoreCase("IRPUPDATEPERMIT") && model.PermitType.equalsIgnoreCase("W30"))
                            {
                                GvwCheck = false;
                            }
                            if (GvwCheck)
                            {
                                // The else-if chain compares GVW with weight increased to, using
                                // the typed-in text wherever a field is "O". At most one PERMIT19
                                // error is added. For example, GVW 80000 with weight increased to
                                // 70000 fails the first branch because 80000 is not less than
                                // 70000. Equal values fail too, because the rule requires the
                                // increase to be strictly greater.
                                if (!model.WgtIncreasedTo.equalsIgnoreCase("O") && !(model.GVW.ConvertToInt() < model.WgtIncreasedTo.ConvertToInt()))
                                {
                                    appErrors.addAppError(string.Format(Constants.UtilSettings.ErrorMessages("PERMIT19"), AppResources.lblWgtIncreasedTo, AppResources.lblGvw));
                                }
                                else if (model.WgtIncreasedTo.equalsIgnoreCase("O") && !(model.GVW.ConvertToInt() < model.WgtIncreasedToTxt.ConvertToInt()))
                                {
                                    appErrors.addAppError(string.Format(Constants.UtilSettings.ErrorMessages("PERMIT19"), AppResources.lblWgtIncreasedTo, AppResources.lblGvw));
                                }
                                else if (!model.WgtIncreasedTo.equalsIgnoreCase("O") && model.GVW.equalsIgnoreCase("O") && !(model.GVWTxt.ConvertToInt() < model.WgtIncreasedTo.ConvertToInt()))
                                {
                                    appErrors.addAppError(string.Format(Constants.UtilSettings.ErrorMessages("PERMIT19"), AppResources.lblWgtIncreasedTo, AppResources.lblGvw));
                                }
                                else if (model.GVW.equalsIgnoreCase("O") && model.WgtIncreasedTo.equalsIgnoreCase("O") && !(model.GVWTxt.ConvertToInt() < model.WgtIncreasedToTxt.ConvertToInt()))
                                {
                                    appErrors.addAppError(string.Format(Constants.UtilSettings.ErrorMessages("PERMIT19"), AppResources.lblWgtIncreasedTo, AppResources.lblGvw));
                                }
                            }
                        }//(model.PermitType.equalsIgnoreCaseOr("W30","WIP"))
                    }//(model.PermitType.equalsIgnoreCaseOr("W30", "WIP", "OTA"))

                    // The ownership checkbox is required only when the configured base
                    // jurisdiction is WV, and the permit type does not matter for this rule.
                    if (UtilSettings.BaseJuris.equalsIgnoreCase("WV"))
                    {
                        if (!model.chkOwnership)
                        {
                            appErrors.addAppError(ErrorMessages.GEN1226.ToErrorString(AppResources.lblOwnership));
                        }
                    }

                    // These remain null outside update and renewal. The later rules treat a null
                    // permitVehSup as having no prior vehicle, and then skip their VIN-change
                    // checks.
                    PermitDto permitPrev = null;
                    List<McsPmtVehSupDto> permitVehSupPrev = null;
                    McsPmtVehSupDto permitVehSup = null;
                    if (webContext.IrpFunction.equalsIgnoreCaseOr("IRPUPDATEPERMIT", "IRPRENEWALPERMIT"))
                    {
                        // The prior permit is looked up by the number it was issued under. Its
                        // account and fleet keys then select that permit's vehicle supplement
                        // rows.
                        permitPrev = _PermitQueryService.getActivePermitDto(model.PreviousPermitNbr);
                        if (permitPrev != null)
                        {
                            // The fleet year, fleet number and supplement number are narrowed to
                            // short to match the query signature. Passing an empty VIN retrieves
                            // rows for every vehicle on that supplement.
                            permitVehSupPrev = _permitVehSupQueryService.getMcsPmtVehSupDtoListByVin(permitPrev.getCan(), (short)permitPrev.getFleetExpCcyy(), (short)permitPrev.getFleetNbr(), (short)permitPrev.SupNo, string.Empty);
                            if (permitPrev.PermitType.equalsIgnoreCaseOr("HMP", "HSP", "HAP"))
                            {
                                // For HMP, HSP and HAP prior permits, the first supplement row is
                                // used. For other types, the first row with a non-empty BodyType
                                // is used instead.
                                permitVehSup = permitVehSupPrev.FirstOrDefault();
                            }
                            else
                            {
                                permitVehSup = permitVehSupPrev.FirstOrDefault(p => Convert.ToString(p.BodyType) != string.Empty);
                            }
                        }
                    }//IRPUPDATEPERMIT

                    //validate only by can & permittype or by can, permittype & vin
                    var recordspast = _PermitQueryService.getPermitDtoByDateRange(model.PermitType, model.Can.ConvertToInt(), model.VIN, model.EffDate);
                    // A non-null result means a permit of this type already exists for the CAN or
                    // VIN in the effective date range. That existing permit is what drives the
                    // PERMIT13 duplicate message.
                    if (recordspast != null)
                    {
                        if (model.PermitType.equalsIgnoreCaseOr("OTA", "HSP"))
                        {
                            // For OTA and HSP, the duplicate message is added to
                            // webContext.AppErrors with a second argument of false, rather than to
                            // appErrors as in the other branches.
                            webContext.AppErrors.AddAppError(new AppError(string.Format(Constants.UtilSettings.ErrorMessages("PERMIT13"), model.PermitType, model.Can, model.VIN), false));
                        }
                        else
                        {
                            // On update or renewal, a duplicate is reported only if both the VIN
                            // and the permit type differ from the prior permit. Re-saving the same
                            // vehicle and type therefore does not fail here.
                            if (webContext.IrpFunction.equalsIgnoreCaseOr("IRPUPDATEPERMIT", "IRPRENEWALPERMIT"))
                            {
                                if (permitVehSup != null)
                                {
                                    if (!permitVehSup.VinId.equalsIgnoreCase(model.VIN) && !permitPrev.PermitType.equalsIgnoreCase(model.PermitType))
                                    {
                                        appErrors.addAppError(string.Format(Constants.UtilSettings.ErrorMessages("PERMIT13"), model.PermitType, model.Can, model.VIN));
                                    }
                                }
                            }
                            else
                            {
                                appErrors.addAppError(string.Format(Constants.UtilSettings.ErrorMessages("PERMIT13"), model.PermitType, model.Can, model.VIN));
                            }
                        }
                    }//recordspast

                    if (webContext.IrpFunction.equalsIgnoreCaseOr("IRPRENEWALPERMIT"))
                    {
                        //Check for override permit - in case of duplicate HMP/HAP/HSP permits with in the same year, set DupPermitFlag
                        if (model.PermitType.equalsIgnoreCaseOr("HMP", "HSP", "HAP"))
                        {
                            // Renewal of HMP, HSP or HAP checks again, this time for permits in
                            // the expiration year. Any match adds PERMIT13.
                            var dupPmtRecs = ValidatePermitExistsOrNot(model.PermitType, model.Can.ConvertToInt(), model.VIN, model.ExpDate.ConvertToDateTime().Year.ConvertToInt());
                            if (dupPmtRecs.Count > 0)
                            {
                                appErrors.addAppError(string.Format(Constants.UtilSettings.ErrorMessages("PERMIT13"), model.PermitType, model.Can, model.VIN));
                            }
                        }
                    }//IRPRENEWALPERMIT

                    //if exemption type is populated in UI but not populated in db from WDSL, then stop permit validations
                    if (model.ExemptionType.isNotBlank() && model.PermitType.equalsIgnoreCaseOr("CVT", "CFT", "OTA", "SFT", "SVT", "UWT", "W30", "WIP"))
                    {
                        // These permit types do not accept an exemption type. Entering one adds
                        // PERMIT11, with "blank" shown as the expected value.
                        appErrors.addAppError(string.Format(Constants.UtilSettings.ErrorMessages("PERMIT11"), "blank", model.PermitType));
                    }

                    //if exemption type populated in UI but not matched with the values entered in UT, stop permit validations
                    if (model.ExemptionType.isNotBlank() && model.PermitType.equalsIgnoreCaseOr("DLT", "FTP", "TTP", "WTP"))
                        switch (model.PermitType)
                        {
                            // Each of these four types accepts exactly one exemption code. For
                            // example, a DLT permit with exemption type "F" adds PERMIT11 naming
                            // "D" and Dealer Laden Permit.
                            case "DLT":
                                if (!model.ExemptionType.equalsIgnoreCase("D")) appErrors.addAppError(string.Format(Constants.UtilSettings.ErrorMessages("PERMIT11"), "D", "Dealer Laden Permit"));
                                break;
                            case "FTP":
                                if (!model.ExemptionType.equalsIgnoreCase("F")) appErrors.addAppError(string.Format(Constants.UtilSettings.ErrorMessages("PERMIT11"), "F", "Fuel Permit"));
                                break;
                            case "WTP":
                                if (!model.ExemptionType.equalsIgnoreCase("W")) appErrors.addAppError(string.Format(Constants.UtilSettings.ErrorMessages("PERMIT11"), "W", "Wrecker Permit"));
                                break;
                            case "TTP":
                                if (!model.ExemptionType.equalsIgnoreCase("T")) appErrors.addAppError(string.Format(Constants.UtilSettings.ErrorMessages("PERMIT11"), "T", "Transporter Permit"));
                                break;
                        }

                    //issuance limit validation only if no exemption rule which only applies to UI
                    if (model.ExemptionType.isBlank())
                    {
                        // The issuance limit applies only to permits without an exemption type,
                        // matching the filter on existing records below.
                        int permitQty = 0;
                        var recs = _PermitQueryService.getValidatePermitDtoList(model.PermitType, model.Can.ConvertToInt(), model.VIN, model.EffDate.ConvertToDateTime().Year);

                        // If no permits exist yet for that year, the requested quantity alone is
                        // compared with the limit.
                        {
                            // Only active records with no exemption type count toward the total.
                            // For example, existing active quantities of 2 and 1 plus a request of
                            // 1 give 4, so a limit of 3 adds PERMIT10.
                            if (recs != null && recs.Count > 0)
                                permitQty = recs.Where(p => p.PermitStatus.equalsIgnoreCase("A") && p.ExemtionType.isBlank()).Sum(p => p.NumberOfPermits);
                            permitQty = permitQty + model.NumberOfPermits.ConvertToInt();

                            var cdPmtTypeDto = _cdPmtTypeQueryService.getCdPmtTypeDto(model.PermitType);
                            // A missing permit-type record, or an IssuanceLimit of zero, means
                            // there is no limit to enforce.
                            if (cdPmtTypeDto != null && cdPmtTypeDto.IssuanceLimit > 0)
                            {
                                if (permitQty > cdPmtTypeDto.IssuanceLimit)
                                {
                                    // On update, exceeding the limit is reported only when the VIN
                                    // differs from the prior permit's vehicle. Without a prior
                                    // vehicle record, no error is added.
                                    if (webContext.IrpFunction.equalsIgnoreCase("IRPUPDATEPERMIT"))
                                    {
                                        if (permitVehSup != null)
                                        {
                                            if (!permitVehSup.VinId.equalsIgnoreCase(model.VIN))
                                            {
                                                appErrors.addAppError(string.Format(Constants.UtilSettings.ErrorMessages("PERMIT10", true), cdPmtTypeDto.IssuanceLimit.ToString()));
                                            }
                                        }
                                    }
                                    else
                                    {
                                        appErrors.addAppError(string.Format(Constants.UtilSettings.ErrorMessages("PERMIT10", true), cdPmtTypeDto.IssuanceLimit.ToString()));
                                    }
                                }
                            }//Issuance QTY
                        }
                    }

                    //Ready To Issue stock
                    if (model.HandIssuedF && model.HandIssuedNbr.isNotBlank() && !webContext.IrpFunction.equalsIgnoreCase("IRPDELETEPERMIT"))
                    {
                        // The inventory type for the permit type, together with the trimmed stock
                        // number and the user's office, identifies the stock item.
                        var invTypeNbr = _PermitQueryService.getInventoryTypebyPermitTypeWise(model.PermitType);
                        var inv = _McsInventoryQueryService.getMcsInventoryDtoByProdCntlNbr(model.HandIssuedNbr.Trim(), invTypeNbr, 0, webContext.OfficeId);
                        if (inv == null)
                        {
                            // The stock checks are ordered. Stock that is not found gives
                            // ENTINV46, stock with status ALO gives ENTINV49, and any status other
                            // than RDY gives ENTINV48.
                            appErrors.addAppError(string.Format(ErrorMessages.ENTINV46.ToErrorString(), AppResources.lblHandIssued, model.HandIssuedNbr.Trim(), model.PermitType, webContext.OfficeId));
                        }
                        else if (inv.ProdStatusInd.equalsIgnoreCase("ALO"))
                        {
                            appErrors.addAppError(string.Format(ErrorMessages.ENTINV49.ToErrorString(), AppResources.lblHandIssuedNo, model.HandIssuedNbr.Trim()));
                        }
                        else if (!inv.ProdStatusInd.equalsIgnoreCaseOr("RDY", "ALO"))
                        {
                            appErrors.addAppError(string.Format(ErrorMessages.ENTINV48.ToErrorString(), AppResources.lblHandIssuedNo, model.HandIssuedNbr.Trim(), "READY TO ISSUE"));
                        }
                    }

                    //VIN validation
                    if (model.hfVINValidated != "V" && model.VIN != null && (model.PermitType.equalsIgnoreCaseOr("HMP", "HSP", "HAP") || !UtilSettings.BaseJuris.equalsIgnoreCase("ID")))
                    {
                        // The VIN override check is skipped when hfVINValidated is "V". In base
                        // jurisdiction ID, it runs only for HMP, HSP and HAP. On update or
                        // renewal, it runs only when the VIN has changed from the prior vehicle.
                        if (webContext.IrpFunction.equalsIgnoreCaseOr("IRPUPDATEPERMIT", "IRPRENEWALPERMIT"))
                        {
                            if (permitVehSup != null)
                            {
                                if (!permitVehSup.VinId.equalsIgnoreCase(model.VIN))
                                {
                                    ValidateVINToOverride(appErrors, model);
                                }
                            }
                        }
                        else
                        {
                            // New permits always go through the override check once the conditions
                            // above hold.
                            ValidateVINToOverride(appErrors, model);
                        }
                    }
                    //Trailer VIN
                    if (model.hfTrlVINValidated != "V" && model.hdnCopyTrailerVIN != null && !UtilSettings.BaseJuris.equalsIgnoreCase("ID"))
                        ValidateTrlVINToOverride(appErrors, model);
                }//(AppUtil.extractErrors(appErrors) == null) //Continue permit level validations only if placeholder validations passed.(includes LitaHelper)

                // The UWT identification checks sit outside the gate, so their errors appear
                // together with any required-field errors from the first tier.
                if (model.PermitType.equalsIgnoreCaseOr("UWT"))
                {
                    if (!model.IDViewed)
                    {
                        appErrors.addAppError(ErrorMessages.GEN1226.ToErrorString(AppResources.lblIDViewed));
                    }
                    if (model.IdentificationDetails.isBlank())
                    {
                        appErrors.addAppError(ErrorMessages.GEN1226.ToErrorString(AppResources.lblIdentificationDetails));
                    }
                }
            }//IRPDELETEPERMIT

            // && binds tighter than ||, so this reads as delete or update, or an unladen-weight
            // function with an OTA type. For example, an unladen-weight HMP permit skips the
            // comment requirement.
            if (webContext.IrpFunction.equalsIgnoreCaseOr("IRPDELETEPERMIT", "IRPUPDATEPERMIT") || webContext.IrpFunction.equalsIgnoreCase("IRPUNLADENWGTPERMIT") && model.PermitType.equalsIgnoreCase("OTA"))
            {
                // A null CommentsVM1 counts the same as an empty comment list. Either one adds
                // IRPACC24 and sets commentVisible so the view can show the comment input.
                if (model.CommentsVM1 == null || (model.CommentsVM1 != null && model.CommentsVM1.getCommentList().Count == 0))
                {
                    appErrors.addAppError(new AppError("", ErrorMessages.IRPACC24.ToErrorString(), ""));
                    model.commentVisible = true;
                }
            }//IRPDELETEPERMIT,IRPUPDATEPERMIT,IRPUNLADENWGTPERMIT,

            //Check to make sure there is at least one trailer on CFT and CVT permits
            if ((model.TrailerDetailRows == null || model.TrailerDetailRows.Count == 0) && model.PermitType.equalsIgnoreCaseOr("CFT", "CVT"))
            {
                appErrors.addAppError(string.Format(Constants.UtilSettings.ErrorMessages("ENTPERMIT30"), AppResources.lblAdditionalTrailerDetails));
            }

            //Validate Trailer VINs entered onto the permit are not blank and are not the same as the power unit VIN
            if (model.TrailerDetailRows != null)
            {
                // Each trailer row is checked against the power unit VIN by ValidateSameVIN, and
                // whatever errors it returns are added for that row.
                foreach (var row in model.TrailerDetailRows)
                {
                    appErrors.addAppErrors(ValidateSameVIN(model.VIN, row.TrailerVIN));
                }
            }
        }// PermitDetails_ServerValidate
    }//class
}//ns
