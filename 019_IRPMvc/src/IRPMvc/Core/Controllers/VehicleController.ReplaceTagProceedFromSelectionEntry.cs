/*
 * Handles the proceed step of the replace-tag selection entry page by validating the submitted
 * grid and then either redisplaying the entry view with errors or transferring the chosen vehicles
 * to a new supplement. CustomValidator_ServerValidate runs first and checks existing plates
 * against a format pattern and, for rows reusing a plate, against a registration lookup made
 * through the UIC connector. The main method then adds its own per-row checks to one AppErrors
 * collection and goes ahead only if neither error check finds anything. The remaining helpers
 * build document and document-relation DTOs from values held in webContext and the session context
 * built from it.
 */
using GenServiceLayer.Standard.Service.IQuery;
using Microsoft.AspNetCore.Mvc;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Utility.Core.Interface;
using Utility.Core.Models.Vehicle;
using Utility.Core.MVC;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Dto.UIC;
using Utility.Standard.Dto.UIC.LCS;
using Utility.Standard.Resources;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using static Utility.Core.Models.Vehicle.ReplaceTagVM;
using static Utility.Standard.Util.ControllerConstants;

namespace IRPMvc.Core.Controllers
{
    public partial class VehicleController : BaseController
    {
        /// <summary>
        /// NonAction keeps MVC from routing requests to this method; callers get back the
        /// ActionResult it builds.
        /// </summary>
        [NonAction]
        private ActionResult ReplaceTagProceedFromSelectionEntry(ReplaceTagVM model)
        {
            // Default result is the entry view with the posted model, which is returned as is when
            // model binding left the state invalid.
            ActionResult ar = View(ControllerConstants.DisplayPage.ReplaceTagEntry.ToString(), model);
            if (this.ModelState.IsValid)
            {
                // Clearing model state means the page shows only the errors that setModelErrors
                // copies in later, not binding leftovers.
                base.ModelState.Clear();
                AppErrors errors = new AppErrors();
                SessionContext context = webContext.ToSessionContext();

                errors.addAppErrors(CustomValidator_ServerValidate(model, context));
                // A non-null result from extractErrors is treated as having errors, and in that
                // case none of the later checks run.
                if (errors.extractErrors() != null)
                {
                    // Both dropdown sources are rebuilt before redisplay because the entry view
                    // needs them filled again after a post.
                    ExistingPlateDropdownList(model);
                    ReplaceTagBindDropDownLists(model);
                    _CoreUtil.setModelErrors(errors, this.ModelState);
                    ar = View(ControllerConstants.DisplayPage.ReplaceTagEntry.ToString(), model);
                }
                else
                {
                    List<McsDocumentDto> documents = new List<McsDocumentDto>();
                    List<McsDocumentRelIrpDto> listMcsDocumentRelIrpDtos = new List<McsDocumentRelIrpDto>();
                    // Fleet is looked up from the session account, fleet number and fleet expiry
                    // year and month, and is used below only for the permanent trailer fleet test.
                    FleetDto fleetDto = _iFleetQueryService.getFleet(Convert.ToInt32(webContext.AccountNumber), webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm);
                    // Negative session and transaction numbers are reset to zero; any value of
                    // zero or more is left unchanged.
                    if (webContext.SessionNbr < 0)
                    {
                        webContext.SessionNbr = 0;
                    }
                    if (webContext.TransectionId < 0)
                    {
                        webContext.TransectionId = 0;
                    }
                    if (model.ReplaceTagVMList != null)
                    {
                        foreach (ReplaceTagGridRowVM Item in model.ReplaceTagVMList)
                        {
                            if (StringUtil.isNotBlank(Item.VanityPlateNbr))
                            {
                                // The row itself is included in the count, so a count of 2 means
                                // one other row shares the plate; each such row adds IRPSUPP73, so
                                // two rows sharing a plate add it twice.
                                int count = model.ReplaceTagVMList.Where(x => x.VanityPlateNbr == Item.VanityPlateNbr).ToList().Count();
                                if (count > 1)
                                {
                                    errors.addAppError(UtilSettings.ErrorMessages(ErrorMessages.IRPSUPP73));
                                }
                            }
                            if (Item.UseExistingPlate == "Y")
                            {
                                // This counts every row flagged "Y" in the grid, including this
                                // one, so a blank existing plate on this row is always reported.
                                int counter = model.ReplaceTagVMList.Where(x => x.UseExistingPlate == "Y").ToList().Count();
                                if (counter > 0)
                                {
                                    if (StringUtil.isBlank(Item.ExistingPlate))
                                    {
                                        errors.addAppError(UtilSettings.ErrorMessages(ErrorMessages.IRPVEH265));
                                    }
                                }
                            }

                        }
                        // Date checks run only when the base jurisdiction is "ID", the function is
                        // REPLACE_STICKER, and the fleet type is the permanent trailer fleet type,
                        // with every comparison ignoring case.
                        if ((StringUtil.equalsIgnoreCase(UtilSettings.BaseJuris, "ID")) && StringUtil.equalsIgnoreCase(webContext.IrpFunction, Constants.OperationCode.REPLACE_STICKER) && (fleetDto != null) && (StringUtil.equalsIgnoreCase(fleetDto.FltType, CMVFleetTypes.Permanent_Trailer_Fleet)))
                        {
                            foreach (ReplaceTagGridRowVM ro in model.ReplaceTagVMList)
                            {

                                // Rows with no verification date are skipped; the others are
                                // converted to a DateTime and validated against the verification
                                // date label.
                                if (ro.VehicleVerificationDate != null)
                                    errors.addAppErrors(AppUtil.ValidateDate(AppResources.lblVehicleVerificationDate, StringUtil.ConvertToDateTime(ro.VehicleVerificationDate)));


                            }
                        }
                    }

                    List<VehicleSuppSearchDto> vehSuppData = new List<VehicleSuppSearchDto>();
                    // These comparisons are case-sensitive, unlike the later function checks. The
                    // supplement search list stays empty unless the function is one of the three
                    // listed and the grid has rows.
                    if (webContext.IrpFunction.Equals(OperationCode.REPLACE_TAG) || webContext.IrpFunction.Equals("RCC") || webContext.IrpFunction.Equals(OperationCode.REPLACE_STICKER))
                    {
                        if (model.ReplaceTagVMList != null && model.ReplaceTagVMList.Count > 0)
                        {
                            vehSuppData = fillVehicleSuppSearchDtoListForProcessing(model);
                            if (webContext.IrpFunction.Equals(OperationCode.REPLACE_TAG))
                            {
                                // Document lists are chosen by function: two for REPLACE_TAG, one
                                // for REPLACE_STICKER, and none for "RCC".
                                documents = FillDocumentDtosFromMainPnlForReplacePlate(model);
                                listMcsDocumentRelIrpDtos = FillDocumentIrpDtosFromMainPnlForReplacePlate();
                            }
                            else if (webContext.IrpFunction.Equals(OperationCode.REPLACE_STICKER))
                            {
                                documents = FillDocumentDtosFromMainPnlForReplaceSticker(model);
                                listMcsDocumentRelIrpDtos = FillDocumentIrpDtosFromMainPnlForReplaceSticker();
                            }
                        }
                    }

                    if (StringUtil.equalsIgnoreCase(UtilSettings.BaseJuris, "MO"))
                    {
                        if (StringUtil.equalsIgnoreCase(webContext.IrpFunction, OperationCode.REPLACE_TAG))
                        {
                            if (model.ReplaceTagVMList != null && model.ReplaceTagVMList.Count > 0)
                            {
                                // For an "MO" base, each REPLACE_TAG row with reason "LILW" and no
                                // fee override adds IRPVEH485, showing the reason's PLATDISP
                                // code-table description in the user's language and the row's VIN.
                                model.ReplaceTagVMList.Where(a => StringUtil.equalsIgnoreCase(a.Reason, "LILW") && a.ReplacementPlateFeeOverride == false).ToList().ForEach(a => errors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.IRPVEH485, _iCodeTableQueryService.getCodeTableDesc("PLATDISP", a.Reason, webContext.UserLanguagePref), a.Vin)));
                            }
                        }
                    }
                    if (StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, OperationCode.REPLACE_TAG, OperationCode.REPLACE_STICKER))
                    {
                        if (model.ReplaceTagVMList != null && model.ReplaceTagVMList.Count > 0)
                        {
                            // Any row whose reason is "OTHR" must carry a comment, and each row
                            // without one adds IRPVEH410 with its VIN.
                            model.ReplaceTagVMList.Where(a => StringUtil.equalsIgnoreCase(a.Reason, "OTHR") && StringUtil.isBlank(a.Comment)).ToList().ForEach(a => errors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.IRPVEH410, a.Vin)));
                        }
                    }
                    // With only one option, equalsIgnoreCaseOr acts as a single case-insensitive
                    // compare. Blank reasons are reported per VIN unless the model is flagged as a
                    // permanent trailer fleet.
                    if (StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, OperationCode.REPLACE_TAG))
                    {
                        if (model.ReplaceTagVMList != null && model.ReplaceTagVMList.Count > 0 && !model.isPermanentTrlFlt)
                        {
                            model.ReplaceTagVMList.Where(a => StringUtil.isBlank(a.Reason)).ToList().ForEach(a => errors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.IRPVEH407, a.Vin)));
                        }
                    }
                    if (model.ReplaceTagVMList != null && model.ReplaceTagVMList.Count > 0)
                    {
                        if (StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, "RCC"))
                        {
                            // For "RCC", rows with no plate number and Ta false are gathered into
                            // one message that lists their VINs separated by commas, rather than
                            // one error for each row.
                            List<ReplaceTagGridRowVM> list = model.ReplaceTagVMList.Where(a => StringUtil.isBlank(a.PlateNbr) && a.Ta == false).ToList();
                            if (list.Count > 0)
                                errors.addAppError(new AppError(string.Format(UtilSettings.ErrorMessages(ErrorMessages.IRPVEH353), StringUtil.getCommaSeparatedStringFromList(list.Select(a => a.Vin).ToList()))));
                        }
                        // Vanity plates are validated over the whole list here, and then again row
                        // by row below against each vehicle's latest supplement.
                        errors.addAppErrors(validateVanityPlates(model, model.ReplaceTagVMList));
                        foreach (ReplaceTagGridRowVM dao in model.ReplaceTagVMList)
                        {
                            if (StringUtil.isNotBlank(dao.VanityPlateNbr))
                            {
                                // For each row with a vanity plate, the supplement with the
                                // highest number for that vehicle is fetched. It is marked as
                                // using an existing plate set to the vanity number, and then
                                // checked with the current session supplement number and the
                                // vehicle's VIN.
                                VehicleSupplementDto doc = _iVehicleQueryService.fetchVehicleSupplementWithMaxSupNbr(StringUtil.ConvertToInt(model.AccountNo), StringUtil.ConvertToShort(model.FleetNo), StringUtil.ConvertToShort(model.FltExpYear), StringUtil.ConvertToShort(model.FltExpMonth), dao.VehId);

                                doc.ExistingPlateF = IndicatorValues.Yes;
                                doc.ExistingPlateNbr = dao.VanityPlateNbr;
                                VehicleDto vehicle = _iVehicleQueryService.fetchVehicleDetails(doc.VehID);
                                FleetDto fleet = _iFleetQueryService.fetchFleetDto(doc.getAccountNo(), doc.getFleetNo(), doc.getFltExpCcYy(), doc.getFltExpMm());
                                errors.addAppErrors(_iVehicleQueryService.checkVanityPlate(true, doc, (int)webContext.SupplementNbr, vehicle.VIN));
                            }
                        }
                    }
                    // This second check covers every error added since the first one, so the
                    // transfer runs only when all of the checks above pass.
                    if (errors.extractErrors() == null)
                    {
                        if (StringUtil.isNotBlank(model.SupplementType))
                        {
                            // A non-blank supplement type is passed on through CurrentData, and
                            // "RPT" also passes the vehicle count in CurrentData2. The search list
                            // is replaced with an empty one, so the transfer gets no per-vehicle
                            // rows in that case.
                            context.CurrentData = model.SupplementType;

                            if (model.SupplementType == "RPT")
                            {
                                context.CurrentData2 = model.Vehiclecount;
                            }
                            vehSuppData = new List<VehicleSuppSearchDto>();
                        }
                        _iVehicleSupplementCommandSevice.transferVehicleToNewSupplement(context, null, vehSuppData);

                        updateSelectionEntry(model);
                        // IRPVEH269 is an application message added after a successful transfer.
                        // It reaches the page through model state only on the details path.
                        errors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.IRPVEH269));

                        // A blank supplement type goes on to the details panel view; any other
                        // type goes straight to billing.
                        if (StringUtil.isBlank(model.SupplementType))
                        {
                            _CoreUtil.setModelErrors(errors, this.ModelState);
                            model.ViewType = ViewTypes.PanelPage;
                            ar = ReplaceTagDetails(model);
                        }
                        else
                        {
                            ar = ReplaceTagGoToBilling(model);
                        }
                    }
                    else
                    {
                        // Redisplay follows the same steps as the first failure path: rebuild the
                        // dropdowns, copy the errors into model state and show the entry view.
                        ExistingPlateDropdownList(model);
                        ReplaceTagBindDropDownLists(model);
                        _CoreUtil.setModelErrors(errors, this.ModelState);
                        ar = View(ControllerConstants.DisplayPage.ReplaceTagEntry.ToString(), model);
                    }
                }
            }
            return ar;
        }


        /// <summary>
        /// Validates existing plates for REPLACE_TAG only and returns the errors it collects
        /// without touching model state. For each row it checks for a blank plate when one is
        /// required, checks the plate format against the vehicle's body style, and for rows reusing
        /// a plate asks the registration service whether the plate's RIN matches the fleet's RIN.
        /// </summary>
        protected AppErrors CustomValidator_ServerValidate(ReplaceTagVM model, SessionContext context)
        {
            AppErrors errors = new AppErrors();
            FleetDto fleetDto = _iFleetQueryService.getFleet(Convert.ToInt32(context.getAccountNumber()), context.getFleetNumber(), context.getFleetExpCcYy(), context.getFleetExpMm());
            if (context.getIrpFunction().Equals(OperationCode.REPLACE_TAG))
            {
                if (model.ReplaceTagVMList != null && model.ReplaceTagVMList.Count > 0)
                {

                    foreach (ReplaceTagGridRowVM ro in model.ReplaceTagVMList)
                    {

                        string useexistPlate = ro.UseExistingPlate;
                        string existPlate = ro.ExistingPlate;
                        // A required but blank existing plate adds IRPVEH265, and the else branch
                        // then skips the format and lookup checks for that row.
                        if (useexistPlate == IndicatorValues.Yes && StringUtil.isBlank(existPlate))
                        {
                            errors.addAppError(UtilSettings.ErrorMessages(ErrorMessages.IRPVEH265));
                        }
                        else if (StringUtil.isNotBlank(existPlate))
                        {
                            int searchVehId = ro.VehId;
                            string fetchVIN = ro.Vin;
                            int vehId = Convert.ToInt32(searchVehId);
                            VehicleDto vehDetails = _iVehicleQueryService.fetchVehicleDetails(vehId);

                            // The digit run depends on the plate's length: "1234AB" has 6
                            // characters, so 4 digits are expected, while "12345AB" has 7, so 5
                            // digits are expected.
                            int prefixLength = (existPlate.Length > 6) ? 5 : 4;
                            if (vehDetails.BodyStyleInd.Equals("TR"))
                            {
                                // Matches digits followed by "P" and one letter, or "P", one
                                // letter and then digits; for example "1234PA" matches with 4
                                // digits.
                                if (!Regex.IsMatch(existPlate, "([0-9]{" + prefixLength.ToString() + "}P[A-Za-z]{1})|(P[A-Za-z]{1}[0-9]{" + prefixLength.ToString() + "})"))
                                {
                                    errors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.IRPGEN232, AppResources.lblPlateNo, fetchVIN));
                                }
                            }

                            // The else branch below belongs to this BS test, so it applies to
                            // every body style other than BS.
                            if (vehDetails.BodyStyleInd.Equals("BS"))
                            {
                                if (!Regex.IsMatch(existPlate, "([0-9]{" + prefixLength.ToString() + "}B[A-Za-z]{1})|(B[A-Za-z]{1}[0-9]{" + prefixLength.ToString() + "})"))
                                {
                                    errors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.IRPGEN232, AppResources.lblPlateNo, fetchVIN));
                                }
                            }
                            else
                            {
                                // Matches digits followed by two letters, or two letters followed
                                // by digits; for example "AB1234" matches through the second
                                // pattern.
                                if (!Regex.IsMatch(existPlate, "([0-9]{" + prefixLength.ToString() + "}[A-Za-z]{2})|([A-Za-z]{2}[0-9]{" + prefixLength.ToString() + "})"))
                                {
                                    errors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.IRPGEN232, AppResources.lblPlateNo, fetchVIN));
                                }
                            }
                            // This compare ignores case, while the blank check above uses exact
                            // equality with IndicatorValues.Yes.
                            if (StringUtil.equalsIgnoreCase(useexistPlate, IndicatorValues.Yes))
                            {
                                UICInput inputDto = null;
                                UICOutput outputDto = null;

                                // The registration lookup searches by the trimmed plate only, with
                                // no VIN and a system VIN of 0.
                                LcsGetVehicleRegInfoRequest RequestDto = new LcsGetVehicleRegInfoRequest
                                {
                                    plate = existPlate.Trim(),
                                    vin = null,
                                    systemVin = 0,
                                    searchCriteria = "PlateNbr"
                                };

                                // The request goes through the UIC connector to GetVehicleRegInfo
                                // on the named interface, under the current user's id.
                                inputDto = new UICInput
                                {
                                    ParameterDto = RequestDto,
                                    InterfaceName = "VELLENOService",
                                    UNAME = context.UserId,
                                    OperationName = "GetVehicleRegInfo"
                                };
                                outputDto = _iUICConnectorQueryService.execute(inputDto, context);
                                {
                                    // A null output or null response adds no error, so the row
                                    // passes this check.
                                    if (outputDto != null)
                                    {
                                        if (outputDto.ResponseDto != null)
                                        {
                                            LcsVehicleDto responseDto = (LcsVehicleDto)outputDto.ResponseDto;
                                            if (responseDto == null)
                                            {
                                                errors.addAppError(string.Format(UtilSettings.ErrorMessages(ErrorMessages.IRPVEH292), existPlate));
                                            }
                                            else
                                            {
                                                // A registration RIN that differs from the fleet's
                                                // RIN adds IRPVEH293, quoting both values.
                                                if (fleetDto.FlFleetRin != responseDto.LcsPlateInfo.Rin)
                                                {
                                                    errors.addAppError(string.Format(UtilSettings.ErrorMessages(ErrorMessages.IRPVEH293), responseDto.LcsPlateInfo.Rin, fleetDto.FlFleetRin));
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return errors;
        }

        /// <summary>
        /// Returns the police report document followed by the original ownership document, each
        /// tagged with its document type code.
        /// </summary>
        private List<McsDocumentDto> FillDocumentDtosFromMainPnlForReplacePlate(ReplaceTagVM model)

        {

            List<McsDocumentDto> documents = new List<McsDocumentDto>();
            documents.Add(getMcsDocumentDto(AppResources.lblPoliceReport, model.PoliceReportDocRefNbr, model.PoliceReport, model.PoliceReportDocNbr, "PLCRP"));
            documents.Add(getMcsDocumentDto(AppResources.lblOriginalOwnerShip, model.OriginalOwnerShipDocRefNbr, model.OriginalOwnerShip, model.OriginalOwnerShipDocNbr, "OOSP"));

            return documents;
        }

        /// <summary>
        /// Returns a single document of type "SRLV6", built from the model's Srlv6 fields.
        /// </summary>
        private List<McsDocumentDto> FillDocumentDtosFromMainPnlForReplaceSticker(ReplaceTagVM model)

        {

            List<McsDocumentDto> documents = new List<McsDocumentDto>();
            documents.Add(getMcsDocumentDto(AppResources.lblSrlv6, model.Srlv6DocRefNbr, model.Srlv6, model.Srlv6DocNbr, "SRLV6"));


            return documents;
        }

        /// <summary>
        /// DocRefNbr comes from hfValue converted to a long, and a blank docNbr becomes 0. Account,
        /// office, user and workstation are taken from webContext.
        /// </summary>
        private McsDocumentDto getMcsDocumentDto(String docRefNbr, String hfValue, String docStatusInd, String docNbr, String DocType)
        {
            var mcsDocumentDto = new McsDocumentDto();

            // For external users a missing status defaults to OUTSTANDING; internal users keep a
            // null status.
            if (!webContext.IsInternal && docStatusInd == null)
            {
                docStatusInd = DocumentStatus.OUTSTANDING;
            }
            mcsDocumentDto.AccountNbr = webContext.AccountNumber;
            mcsDocumentDto.ApplicationType = "IRP";
            mcsDocumentDto.DocRefNbr = StringUtil.ConvertToLongInt(hfValue);
            mcsDocumentDto.DocStatInd = docStatusInd;
            mcsDocumentDto.OfficeId = webContext.OfficeId;
            mcsDocumentDto.LastUpdTs = DateTime.Now;
            mcsDocumentDto.LastUpdUserid = webContext.UserId;
            mcsDocumentDto.DocNbr = StringUtil.isNotBlank(docNbr) ? StringUtil.ConvertToInt(docNbr) : 0;
            mcsDocumentDto.WorkStationId = webContext.WorkstationId;
            mcsDocumentDto.DocType = DocType;
            return mcsDocumentDto;
        }
        /// <summary>
        /// One relation for the "SRLV6" document type under module "RST", matching the sticker
        /// document list.
        /// </summary>
        private List<McsDocumentRelIrpDto> FillDocumentIrpDtosFromMainPnlForReplaceSticker()
        {
            List<McsDocumentRelIrpDto> listMcsDocumentRelIrpDtos = new List<McsDocumentRelIrpDto>();

            listMcsDocumentRelIrpDtos.Add(getMcsDocumentRelIrpDto("SRLV6", "RST"));

            return listMcsDocumentRelIrpDtos;
        }

        /// <summary>
        /// Relations for "PLCRP" and "OOSP" under module "RTG", in the same order as the
        /// replace-plate document list.
        /// </summary>
        private List<McsDocumentRelIrpDto> FillDocumentIrpDtosFromMainPnlForReplacePlate()
        {

            List<McsDocumentRelIrpDto> listMcsDocumentRelIrpDtos = new List<McsDocumentRelIrpDto>();

            listMcsDocumentRelIrpDtos.Add(getMcsDocumentRelIrpDto("PLCRP", "RTG"));
            listMcsDocumentRelIrpDtos.Add(getMcsDocumentRelIrpDto("OOSP", "RTG"));

            return listMcsDocumentRelIrpDtos;
        }

        /// <summary>
        /// Builds a fresh session context on each call and copies the account, office, fleet keys,
        /// supplement number and user id from it, stamped with the current local time.
        /// </summary>
        private McsDocumentRelIrpDto getMcsDocumentRelIrpDto(String docType, String moduleName)
        {
            SessionContext context = webContext.ToSessionContext();
            var mcsDocumentRelIrpDto = new McsDocumentRelIrpDto();
            mcsDocumentRelIrpDto.AccountNbr = context.getCan();
            mcsDocumentRelIrpDto.DocType = docType;
            mcsDocumentRelIrpDto.ModuleName = moduleName;
            mcsDocumentRelIrpDto.OfficeId = context.OfficeId;
            mcsDocumentRelIrpDto.FlNbr = context.getFleetNumber();
            mcsDocumentRelIrpDto.FlExpMm = context.getFleetExpMm();
            mcsDocumentRelIrpDto.FlExpCcyy = context.getFleetExpCcYy();
            mcsDocumentRelIrpDto.SupNbr = context.getSupplementNbr();
            mcsDocumentRelIrpDto.LastUpdTs = DateTime.Now;
            mcsDocumentRelIrpDto.LastUpdUserid = context.getUserId();
            return mcsDocumentRelIrpDto;
        }
    }
}
