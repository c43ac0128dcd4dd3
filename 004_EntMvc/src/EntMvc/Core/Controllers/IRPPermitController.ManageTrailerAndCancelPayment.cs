/*
 * Handles two permit screens: adding and removing trailer rows on a permit form, and cancelling a
 * payment on a permit supplement. ManageTrailerVehicle binds the posted form to PermitDetailsVM
 * and checks the entered trailer against the vehicle store, then against a configured VIN decoder
 * when no stored vehicle matches. It returns the whole model as JSON, with any errors joined into
 * ErrorMessage. The cancel flow starts in HandleCancelPermitpayment, which dispatches on the
 * pressed button: Proceed checks that supplements exist, getSupplementList feeds the grid, and a
 * grid selection copies the chosen supplement into webContext. The Remove button then cancels the
 * payment, and CancelPayment reads the session number and invoice numbers that the grid selection
 * stored in webContext.
 */
using static Utility.Standard.Util.ControllerConstants;
using Microsoft.AspNetCore.Http;
using System;
using System.Collections.Generic;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.ModelBinding;
using System.Web;
using System.Linq;
using System.Data;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Microsoft.Extensions.Configuration;
using Utility.Core.MVC;
using Utility.Standard.Resources;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Dto.UIC;
using Utility.Standard.Util;
using Utility.Standard.Dto.UIC.VINDecoder;
using Utility.Standard.Vo.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Dto.Enterprise;
using Utility.Core.Util;
using Utility.Core.Models.Permit;
using Utility.Core.Models;
using EntMvc.Core.Util;
using Utility.Core.Extensions;
using Utility.Core.Models.VinDecoder;
using EntUICOutbound.Standard.Service.IQuery;
using GenOutbound.Standard.UICService.Service.IQuery;
using GenServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Util;
using EntServiceLayer.Standard.Util;
using GenOutbound.Standard.UICService.Service.Impl;
using GenDataLayer.Standard.Dao;

namespace EntMvc.Core.Controllers
{
    public partial class IRPPermitController : BaseController
    {
        /// <summary>
        /// Static, so one logger is shared by every controller instance; it is used only for the
        /// entry and exit trace of the Proceed handler.
        /// </summary>
        private static AppLogger logger = new AppLogger(typeof(IRPPermitController));
        #region Methods
        /// <summary>
        /// Checks an admin search account number and returns the same AppErrors instance it was
        /// given, with any new errors added. A blank account number or "0" skips every check. An
        /// unknown CAN adds GEN1199. Otherwise the web pro logic errors and the "HUNT" status
        /// errors are added.
        /// </summary>
        AppErrors ValidatePermitAdminSearch(string accountNo, AppErrors appErrors)
        {
            if (!StringUtil.isBlank(accountNo) && accountNo != "0")
            {
                // The account number string is converted once for the lookup and again for each
                // later use, so all three calls see the same integer.
                var entity = _entClientQueryService.getEntDetalsByCAN(StringUtil.ConvertToInt((accountNo)));
                if (entity == null)
                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.GEN1199));
                else
                {
                    // This call gets a session context built before the account number is set on
                    // webContext, while the status check below gets one built after it.
                    appErrors.addAppErrors(_utilityQueryService.getWebProLogicForEnt(StringUtil.ConvertToInt((accountNo)), -1, -1, webContext.ToSessionContext(), true));
                    // The account number must be stored before getStatusForENT runs, because that
                    // call receives a fresh webContext.ToSessionContext() that then carries it.
                    webContext.AccountNumber = StringUtil.ConvertToInt((accountNo));
                    appErrors.addAppErrors(_statusCheck.getStatusForENT(webContext.ToSessionContext(), "HUNT"));
                }
            }
            return appErrors;
        }

        /// <summary>
        /// Returns a new AppErrors holding PERMIT20 when the truck VIN and the trailer VIN match,
        /// ignoring case; otherwise it returns an empty list. Callers merge the result with
        /// addAppErrors.
        /// </summary>
        private AppErrors ValidateSameVIN(string VinId, string TrlVinId)
        {
            AppErrors sameVinErrors = new AppErrors();
            if (StringUtil.equalsIgnoreCase(VinId, TrlVinId))
            {
                // The trailer VIN is passed as the message argument, so the text names the
                // rejected VIN.
                sameVinErrors.addAppError(Constants.UtilSettings.ApplicationMessages("PERMIT20", new string[] { TrlVinId }));
            }
            return sameVinErrors;
        }

        /// <summary>
        /// Not routable as an action; another handler must call it. It rebinds a fresh model from
        /// the request instead of using the form collection parameter.
        /// </summary>
        [NonAction]
        public ActionResult ManageTrailerVehicle(IFormCollection incommingFormCollection)
        {

            PermitDetailsVM model = new PermitDetailsVM();
            // Blocks on the async binder so the rest of the method sees the bound values; binding
            // failures are not checked here.
            TryUpdateModelAsync(model).Wait();
            AppErrors appErrors = new AppErrors();
            // trailerErrors collects only VIN decoder errors, kept apart from appErrors so they
            // can be re-added later with a jurisdiction-dependent flag.
            AppErrors trailerErrors = new AppErrors();

            // sender_button selects the branch. Any value other than "Add" or "Remove" falls
            // through and returns the bound model unchanged.
            if (model.sender_button == "Add")
            {
                if (model.TrailerDetailRows == null)
                    model.TrailerDetailRows = new List<PermitDetailsVM.TrailerDetailRow>();

                // At most two trailer rows can exist: with rows 0 and 1 present, a third add is
                // refused with PERMIT12 before any other check.
                if (model.TrailerDetailRows.Count > 1)
                {
                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("PERMIT12"));
                    model.ErrorMessage = Constants.AppUtil.extractString(appErrors);
                    return Json(model);
                }

                // The truck VIN (hdnVIN) is compared with the trailer VIN being added.
                appErrors.addAppErrors(ValidateSameVIN(model.hdnVIN, model.CopyTrailerVIN));

                // The override check is skipped once the trailer VIN is marked "V", when
                // hdnCopyTrailerVIN is null, or when the base jurisdiction is "ID"; its errors go
                // into appErrors.
                if (model.hfTrlVINValidated != "V" && model.hdnCopyTrailerVIN != null && !StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "ID"))
                    ValidateTrlVINToOverride(appErrors, model);

                // Same-VIN and override errors return at once, before the required-field checks,
                // so the user sees only these.
                if (Constants.AppUtil.extractErrors(appErrors) != null)
                {
                    model.ErrorMessage = Constants.AppUtil.extractString(appErrors);
                    return Json(model);
                }

                // Each blank field adds GEN1226 formatted with its label, so an empty VIN, make
                // and year give three separate messages.
                if (StringUtil.isEmptyTrim(model.CopyTrailerVIN))
                {
                    appErrors.addAppError(string.Format(Constants.UtilSettings.ErrorMessages(ErrorMessages.GEN1226), AppResources.lblVin));
                }
                if (StringUtil.isEmptyTrim(model.CopyTrailerMake))
                {
                    appErrors.addAppError(string.Format(Constants.UtilSettings.ErrorMessages(ErrorMessages.GEN1226), AppResources.lblMake));
                }
                if (StringUtil.isEmptyTrim(model.CopyTrailerModelYear))
                {
                    appErrors.addAppError(string.Format(Constants.UtilSettings.ErrorMessages(ErrorMessages.GEN1226), AppResources.lblModelYear));
                }
                else
                {
                    // The year format is checked only when a year was entered, so a blank year
                    // reports only GEN1226 and not a format error as well.
                    appErrors.addAppErrors(Constants.AppUtil.ValidateYear(model.CopyTrailerModelYear, AppResources.lblModelYear));
                }

                // Rejects a VIN already in the grid. Each row VIN is trimmed and compared without
                // case, so "abc123 " in a row blocks "ABC123".
                foreach (var detailRow in model.TrailerDetailRows)
                {
                    if (StringUtil.equalsIgnoreCase(detailRow.TrailerVIN.Trim(), model.CopyTrailerVIN))
                    {
                        appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(IFTAConstants.ErrorMessages.IFTAFLT129));
                    }
                }

                // The vehicle lookup and the row append run only when no errors were collected
                // above.
                if (Constants.AppUtil.extractErrors(appErrors) == null)
                {
                    // Sentinel values (-1, empty strings) are passed for the search filters that
                    // do not apply, so the search keys on the trailer VIN.
                    int VIN = 0;
                    DataSet searchVehResult = null;
                    int totalRows = -1;
                    short year = -1;
                    short m9 = -1;
                    short dayofWeek = -1;
                    int CANNBR = -1;
                    string strsort = "";
                    string make = "";
                    string strvin = "";
                    string plateNbr = "";

                    int blockSize = int.Parse(Constants.UtilSettings.BLOCK_SIZE);
                    if (StringUtil.isNotBlank(model.CopyTrailerVIN))
                    {
                        // VIN stays 0 unless the trailer VIN text is all digits, for example
                        // "12345" gives 12345.
                        int.TryParse(model.CopyTrailerVIN, out VIN);
                        // Requests the first block, ordered by expiry year and then month, with
                        // totalRows filled by reference. The trailer VIN is non-blank here,
                        // because a blank one failed the required check.
                        searchVehResult = _searchVehForPermitQuery.commonSearchVehicleforPermit(-1, CANNBR,
                   year, dayofWeek, m9, model.CopyTrailerVIN, plateNbr, make, strvin,
                   strsort, 1, "FL_EXP_CCYY DESC , FL_EXP_MM ", SortDirection.DESCENDING, blockSize, ref totalRows, VIN);
                    }


                    //Check for the Decoded trailer PermitNumber
                    short PermitMonth = 0;
                    short PermitYear = 0;
                    short fleetNo = 0;
                    string VEH_STATUS_IND = "";
                    string strVin = string.Empty;
                    RegistrantDto registrantDto = new RegistrantDto();
                    bool isTrailerAdded_ToDB = false;
                    var diffErrorValue = string.Empty;
                    string diffErrorValue1 = string.Empty;

                    // When matching fleet rows exist, the table is re-sorted by expiry year
                    // descending and refilled, so Rows[0] is the row with the latest expiry year.
                    // The permit month, year, fleet and status come from that row; with no rows
                    // they stay 0 and empty.
                    if (searchVehResult.Tables[0].Rows.Count > 0)
                    {
                        searchVehResult.Tables[0].DefaultView.Sort = "FL_EXP_CCYY DESC";
                        // ToTable copies the sorted view, the original rows are cleared, and the
                        // copies are added back in the new order.
                        DataTable DtSorted = searchVehResult.Tables[0].DefaultView.ToTable();
                        searchVehResult.Tables[0].Rows.Clear();
                        foreach (DataRow dr in DtSorted.Rows)
                            searchVehResult.Tables[0].Rows.Add(dr.ItemArray);
                        DataRow dr1 = searchVehResult.Tables[0].Rows[0];
                        PermitMonth = Convert.ToInt16(dr1["FL_EXP_MM"]);
                        PermitYear = Convert.ToInt16(dr1["FL_EXP_CCYY"]);
                        fleetNo = Convert.ToInt16(dr1["FL_NBR"]);
                        VEH_STATUS_IND = dr1["VEH_STATUS_IND"].ToString();
                    }




                    // Looks up the stored vehicle by VIN alone, with the plate and third filter
                    // left empty; the result decides between the stored-data path and the decoder
                    // path below.
                    var lstVehicle = _searchVehForPermitQuery.getVehicleDtoByVinOrPlateNo(model.CopyTrailerVIN, string.Empty, string.Empty);

                    if (!StringUtil.isBlank(model.CopyTrailerVIN))
                    {
                        // Builds the values for ENTPERMIT01. For an entered VIN "abc123",
                        // diffErrorValue1 becomes the VIN label followed by " [ABC123]", and
                        // diffErrorValue is the label alone.
                        diffErrorValue1 = AppResources.lblVin + " [" + model.CopyTrailerVIN.ToString().ToUpper() + "]";
                        diffErrorValue = AppResources.lblVin;
                        strVin = StringUtil.trimToEmpty(model.CopyTrailerVIN);
                        // Uses the fleet and expiry taken from the latest row above (0 when none
                        // was found) to fetch the active registration for this VIN; registrantDto
                        // is not read later in this method.
                        registrantDto = _searchVehForPermitQuery.fetchActiveRegDetails(Convert.ToInt32(model.Can), fleetNo, PermitYear, PermitMonth, new List<string>() { model.CopyTrailerVIN }, "V", true);
                    }


                    // A stored vehicle marks the VIN as "V" and starts as accepted. A blank or
                    // different model year or make on the first record turns acceptance off. For
                    // example, an entered year of 2019 against a stored 2018 is rejected.
                    if (lstVehicle.Count > 0)
                    {
                        isTrailerAdded_ToDB = true;
                        model.hfTrlVINValidated = "V";

                        if (StringUtil.isNotBlank(lstVehicle[0].ModelCCYY))
                        {
                            if (!StringUtil.equalsIgnoreCase(model.CopyTrailerModelYear, lstVehicle[0].ModelCCYY))
                                isTrailerAdded_ToDB = false;
                        }
                        else
                            isTrailerAdded_ToDB = false;

                        if (StringUtil.isNotBlank(lstVehicle[0].ModelMakeInd))
                        {
                            if (!StringUtil.equalsIgnoreCase(model.CopyTrailerMake, lstVehicle[0].ModelMakeInd))
                                isTrailerAdded_ToDB = false;
                        }
                        else
                            isTrailerAdded_ToDB = false;

                    }
                    else
                    {
                        // With no stored vehicle, the VIN decoder is called only when a decoder
                        // client type is configured. Otherwise the trailer is not accepted.
                        if ((StringUtil.isNotBlank(Constants.UtilSettings.VinDecoderClientType))
                               && StringUtil.isNotBlank(model.CopyTrailerVIN))
                        {

                            DecodeVINRequestDto requestDto = new DecodeVINRequestDto() { VIN = model.CopyTrailerVIN, Context = webContext.ToSessionContext() };

                            // Builds the connector request that names the VINDecoder interface and
                            // its DecodeVIN operation for the current user.
                            UICInput uicInput = new UICInput()
                            {
                                ParameterDto = requestDto,
                                InterfaceName = "VINDecoder",
                                OperationName = "DecodeVIN",
                                UNAME = webContext.UserId,
                                Enitity = string.Empty
                            };

                            UICOutput uicOutput = null;
                            uicOutput = _iUICConnectorQueryService.execute(uicInput, webContext.ToSessionContext());

                            if (uicOutput != null)
                            {
                                // Decoder errors are copied into trailerErrors. If the response
                                // still lists vehicles, a first vehicle whose disposition is
                                // Cancelled, Revoked or Suspended disables the Proceed button.
                                // Acceptance is set only while trailerErrors holds no errors.
                                if (Constants.AppUtil.extractErrors(uicOutput.AppErrors) != null)
                                {
                                    trailerErrors.addAppErrors(uicOutput.AppErrors);

                                    DecodeVINResponseDto decodeVINResponse = (DecodeVINResponseDto)uicOutput.ResponseDto;
                                    {
                                            if (decodeVINResponse.VehicleVos != null && decodeVINResponse.VehicleVos.Count > 0)
                                            {
                                                if (StringUtil.equalsIgnoreCaseOr(decodeVINResponse.VehicleVos[0].RegDisposition, "Cancelled", "Revoked", "Suspended"))
                                                {
                                                    disablePropList[buttonPrefix + Buttons.Proceed.ToString()] = true;
                                                }

                                                if (Constants.AppUtil.extractErrors(trailerErrors) == null)
                                                    isTrailerAdded_ToDB = true;
                                            }                                         
                                    }
                                }
                                else
                                {
                                    // Without errors, any remaining decoder messages are copied
                                    // into ModelState before the response is read.
                                    if (Constants.AppUtil.extractString(uicOutput.AppErrors) != null)
                                    {
                                        _CoreUtil.setModelErrors(uicOutput.AppErrors, ModelState);
                                    }
                                    DecodeVINResponseDto decodeVINResponse = (DecodeVINResponseDto)uicOutput.ResponseDto;

                                    // A decoded vehicle starts as accepted, then the first decoded
                                    // record's year and make are compared the same way as a stored
                                    // vehicle's; a blank value on either field also rejects it.
                                    if (decodeVINResponse.VehicleVos != null && decodeVINResponse.VehicleVos.Count > 0)
                                    {
                                        isTrailerAdded_ToDB = true;
                                        DecodeVINResponseDto.VehicleVo vehVo = decodeVINResponse.VehicleVos[0];

                                        if (Constants.AppUtil.extractErrors(trailerErrors) != null)
                                        {
                                            isTrailerAdded_ToDB = false;
                                        }
                                        else
                                        {
                                            if (StringUtil.isNotBlank(vehVo.ModelCCYY))
                                            {
                                                if (!StringUtil.equalsIgnoreCase(model.CopyTrailerModelYear, vehVo.ModelCCYY))
                                                    isTrailerAdded_ToDB = false;
                                            }
                                            else
                                                isTrailerAdded_ToDB = false;

                                            if (StringUtil.isNotBlank(vehVo.ModelMakeInd))
                                            {
                                                if (!StringUtil.equalsIgnoreCase(model.CopyTrailerMake, vehVo.ModelMakeInd))
                                                    isTrailerAdded_ToDB = false;
                                            }
                                            else
                                                isTrailerAdded_ToDB = false;
                                        }

                                        // When the decoder returns more than one vehicle, all of
                                        // them are rendered into the VIN decoder lookup partial,
                                        // and the model is flagged so the page shows that markup
                                        // as a modal.
                                        if (decodeVINResponse.VehicleVos.Count > 1)
                                        {
                                            VinDecoderVM vinDecoderVM = new VinDecoderVM();
                                            vinDecoderVM.VinDecoderResponseDtos = decodeVINResponse.VehicleVos;

                                            model.IsShowVinDecoderModalPopup = true;
                                            model.VinDecoderModalPopupContent = this.RenderViewAsync(string.Concat("~/Views/Shared/PartialView/", DisplayPage.vinDecoderLookUp.ToString(), ".cshtml"), vinDecoderVM, true).Result;
                                        }
                                    }
                                    // In this no-error branch Proceed is re-enabled even if an
                                    // earlier step disabled it.
                                    disablePropList[buttonPrefix + Buttons.Proceed.ToString()] = false;
                                }
                            }
                        }
                        else
                        {

                            // No decoder is configured, so the trailer cannot be confirmed and
                            // falls to the ENTPERMIT01 path below.
                            ViewData.Model = model;
                            isTrailerAdded_ToDB = false;

                        }

                    }


                    // btn is the second argument of each re-added decoder error. It is false only
                    // for base jurisdiction "ID" when decoder errors exist, and true otherwise.
                    Boolean btn = true;

                    if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "ID") && Constants.AppUtil.extractErrors(trailerErrors) != null)
                    {
                        btn = false;
                    }

                    // Each decoder error message is re-added to appErrors as a new AppError
                    // carrying btn, so the decoder messages reach the JSON ErrorMessage.
                    if (trailerErrors != null && trailerErrors.IrpError != null)
                    {
                        for (int i = 0; i < trailerErrors.getIrpError().Count(); i++)
                        {
                            appErrors.addAppError(new AppError(trailerErrors.getIrpError()[i].Message, btn));
                        }
                    }

                    // An unconfirmed trailer is marked "O" and given ENTPERMIT01, built from the
                    // labelled VIN and the label, with false as the second argument.
                    if (!isTrailerAdded_ToDB)
                    {
                        model.hfTrlVINValidated = "O";
                        appErrors.addAppError(new AppError(string.Format(Constants.UtilSettings.ErrorMessages("ENTPERMIT01"), diffErrorValue1, diffErrorValue), false));

                    }

                    // The row is appended whether or not the trailer was confirmed, so a trailer
                    // that fails confirmation still appears in the grid next to its ENTPERMIT01
                    // message.
                    var trailerDetailRow = new PermitDetailsVM.TrailerDetailRow();
                    trailerDetailRow.TrailerMake = model.CopyTrailerMake;
                    trailerDetailRow.TrailerVIN = model.CopyTrailerVIN;
                    trailerDetailRow.TrailerModelYear = model.CopyTrailerModelYear;
                    model.hdnCopyTrailerVIN = model.CopyTrailerVIN;
                    model.TrailerDetailRows.Add(trailerDetailRow);

                    // A confirmed "V" state is cleared after the append and the override flag
                    // reset, so the next entered trailer starts unvalidated.
                    if (StringUtil.equalsIgnoreCase(model.hfTrlVINValidated, "V"))
                    {
                        model.hfTrlVINValidated = string.Empty;
                        model.TrlVINOverride = false;
                    }
                    // Clears the entry fields so the form is empty for the next trailer.
                    model.CopyTrailerVIN = string.Empty;
                    model.CopyTrailerMake = string.Empty;
                    model.CopyTrailerModelYear = string.Empty;
                }

                // Errors or informational messages from this add are joined into ErrorMessage; the
                // model returned still holds the appended row.
                if (Constants.AppUtil.extractErrors(appErrors) != null || Constants.AppUtil.extractMessages(appErrors) != null)
                {
                    model.ErrorMessage = Constants.AppUtil.extractString(appErrors);
                    return Json(model);
                }
            }


            else if (model.sender_button == "Remove")
            {

                // A missing removeIndex becomes "-1" and removes nothing; index 1 removes the
                // second row. After a removal the trailer VIN state is reset to "V".
                int in_index = Convert.ToInt16(model.removeIndex ?? "-1");

                if (in_index >= 0)
                {
                    model.TrailerDetailRows.RemoveAt(in_index);
                    model.hfTrlVINValidated = "V";
                }
            }

            return Json(model);

        }

        /// <summary>
        /// Thin pass-through that returns the permit list from getValidatePermitDtosForRenewal for
        /// the given permit type, CAN, VIN and year.
        /// </summary>
        public List<PermitDto> ValidatePermitExistsOrNot(string permitType, int can, string vin, int year)
        {
            var PermitDto = _PermitQueryService.getValidatePermitDtosForRenewal(permitType, can, vin, year);

            return PermitDto;
        }

        /// <summary>
        /// Entry point of the cancel-payment screen. A first visit shows the empty search form, and
        /// a postback dispatches on form_button_Name. An unmatched button leaves the result null.
        /// </summary>
        private ActionResult HandleCancelPermitpayment(IFormCollection incommingFormCollection)
        {
            ActionResult result = null;
            CancelPayment model = new CancelPayment();
            TryUpdateModelAsync(model).Wait();
            if (IsPostBack)
            {

                switch (model.form_button_Name)
                {
                    case Buttons.Proceed:
                        result = CancelPermitPayment_Proceed(model, incommingFormCollection);
                        break;

                    case Buttons.grid_SelectButton:
                        result = CancelPermitPayment_GridSelect(model);
                        break;
                    case Buttons.Remove:
                        // Remove cancels the payment with a new, empty PermitDetailsVM. The cancel
                        // request itself is built entirely from webContext values.
                        PermitDetailsVM _CancelPaymentmodel = new PermitDetailsVM();
                        result = CancelPayment(_CancelPaymentmodel);
                        break;
                    case Buttons.Cancel:
                        result = CancelPermitPayment();
                        break;
                    case Buttons.Exit:
                        result = Quit();
                        break;

                    default:
                        break;
                }
            }
            else
            {

                result = CancelPermitPayment();
            }
            return result;
        }

        /// <summary>
        /// Shows the search form with the grid hidden and ModelState cleared, so earlier errors and
        /// posted values are dropped. AccountNo and PermitYear are marked as required properties.
        /// </summary>
        private ActionResult CancelPermitPayment()
        {

            Utility.Core.Models.Permit.CancelPayment model = new CancelPayment();
            model.isDisplayGrid = false;
            ModelState.Clear();
            List<string> reqProps = new List<string>();
            List<string> sessionCache = new List<string>();
            sessionCache.Add("AccountNo");
            sessionCache.Add("PermitYear");
            model.setRequiredProps(sessionCache);
            return View(DisplayPage.cancelPayment.ToString(), model);
        }

        /// <summary>
        /// Runs the supplement search only when model binding succeeded; an invalid model
        /// redisplays the form through the result built first.
        /// </summary>
        [NonAction]
        private ActionResult CancelPermitPayment_Proceed(CancelPayment model, IFormCollection incomingformcollection)
        {
            logger.debug("Entering in CancelPermitPayment.CancelPermitPayment_Proceed()");
            ActionResult result = View(DisplayPage.cancelPayment.ToString(), model);
            AppErrors appErrors = new AppErrors();
            if (ModelState.IsValid)
            {
                ModelState.Clear();
                appErrors.clear();
                // Pending errors kept on webContext are moved into this request's list and then
                // cleared from webContext, so they are shown only once.
                appErrors.addAppErrors(webContext.AppErrors.Get());
                webContext.AppErrors.Clear();
                // Looks up supplements for the account and permit year with fleet 0 and the status
                // codes "P" and "C". The grid itself is filled later by getSupplementList.
                List<PermitSuppDto> permitSuppdtos = _PermitSuppQueryService.fetchPermitSuppDtos(Convert.ToInt32(model.AccountNo), 0, Convert.ToInt16(model.PermitYear), model.SupplementNo, new[] { "P", "C" });
                // An empty result adds IRPDOCT03, which the error check below turns into
                // ModelState errors and a hidden grid.
                if (permitSuppdtos.Count == 0)
                {
                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPDOCT03));
                    model.isDisplayGrid = false;
                }
                else
                {
                    model.isDisplayGrid = true;
                }
                // Any error, whether carried over from webContext or from the empty search, hides
                // the grid and returns a new view. With no errors, the grid is shown.
                if (Constants.AppUtil.extractErrors(appErrors) != null)
                {
                    _CoreUtil.setModelErrors(appErrors, ModelState);
                    model.isDisplayGrid = false;
                    return View(DisplayPage.cancelPayment.ToString(), model);
                }
                else
                {
                    model.isDisplayGrid = true;
                }
            }
            logger.debug("Ending CancelPermitPayment.CancelPermitPayment_Proceed()");
            return result;
        }

        /// <summary>
        /// Serves the paged supplement grid in the jQuery DataTables server-side format. Filters
        /// come from the posted form, where a blank account or supplement number becomes -1 and a
        /// blank permit year becomes an empty string.
        /// </summary>
        public ActionResult getSupplementList(JQueryDataTableParamModel param)
        {
            int act = Request.Form["AccountNo"].ToString().Trim() == string.Empty ? -1 : Convert.ToInt32((string)Request.Form["AccountNo"]);
            short fleetno = (Request.Form["SupplementNo"].ToString().Trim() == string.Empty) ? Convert.ToInt16(-1) : Convert.ToInt16((string)Request.Form["SupplementNo"]);
            string expccyy = Request.Form["PermitYear"].ToString().Trim() == string.Empty ? "" : Request.Form["PermitYear"].ToString();
            var totalRecordCount = -1;
            SortDirection sortDir = SortDirection.DESCENDING;
            string sortExp = string.Empty;
            var strField = new[] { "FL_NBR", "SUP_NBR", "SUP_STAT_IND", "PERMIT_TYPE", "CAN", "PERMIT_CCYY" };
            // The sortable columns are listed by the grid's column order; when no sort expression
            // is found, the grid sorts by FL_NBR.
            _CoreUtil.getSortExpressionsForDataTable(Request, param, strField, out sortExp, out sortDir);
            if (StringUtil.isBlank(sortExp))
            {
                sortExp = "FL_NBR";
            }
            // The page number counts from 1. With BLOCK_SIZE 50 and iDisplayStart 100 it is 100 /
            // 50 + 1 = 3.
            int intCurrentPage = param.iDisplayStart / Convert.ToInt32(Constants.UtilSettings.BLOCK_SIZE) + 1;
            int totalRows = -1;
            int blockSize = int.Parse(Constants.UtilSettings.BLOCK_SIZE);
            DataSet dsPermitSupp = null;
            dsPermitSupp = _PermitSuppQueryService.fetchPermitSuppDto(act, 0, StringUtil.ConvertToShort(expccyy), StringUtil.ConvertToShort((short?)fleetno), new string[] { "P", "C" },
                          intCurrentPage, sortExp, sortDir, blockSize, ref totalRows);
            // Each row starts with an empty first column. PERMIT_CCYY is padded to three digits,
            // so "5" becomes "005".
            var results = dsPermitSupp.Tables[0].AsEnumerable().Select(t => new object[] {"",
                                        t.Field<object>("FL_NBR"),
                                        t.Field<object>("SUP_NBR").ToString(),
                                        t.Field<object>("SUP_STAT_IND").ToString(),
                                        t.Field<object>("PERMIT_TYPE").ToString(),
                                        t.Field<object>("CAN"),
                                        t.Field<object>("PERMIT_CCYY").ToString().PadLeft(3, '0'),
                                        _ServiceUtil.getZenleVikForUrl
                                        (t.Field<object>("CAN").ToString()+"#"+t.Field<object>("FL_NBR").ToString()+"#"+
                                       t.Field<object>("Fl_EXP_CCYY").ToString()+"#"+
                                        t.Field<object>("SUP_NBR").ToString()+"#"+
                                       t.Field<object>("PERMIT_CCYY").ToString().PadLeft(3, '0'))
                                        });

            // Both record counts come from totalRecordCount, and LoadOnDemandClientSide compares
            // that count with CLIENT_SIDE_MAX_RECORDS.
            return Json(new
            {
                sEcho = param.sEcho,
                iTotalRecords = totalRecordCount,
                iTotalDisplayRecords = totalRecordCount,
                aaData = results,
                LoadOnDemandClientSide = (totalRecordCount > Convert.ToInt32(Constants.UtilSettings.CLIENT_SIDE_MAX_RECORDS))
            });
        }

        /* Set a Grid Selected Supplement values to the Session Object */

        private ActionResult CancelPermitPayment_GridSelect(CancelPayment model)
        {
            // Stays null for any grid_target other than "CancelSelect", as well as for a valid
            // model whose target does not match.
            ActionResult result = null;

            if (ModelState.IsValid)
            {
                // The posted grid_argument goes through getCelticDecrypted and is split on '#'.
                // Index 0 is read as the account, 1 as the fleet, 2 as the fleet expiry year, 3 as
                // the supplement and 4 as the permit year.
                string[] args = _ServiceUtil.getCelticDecrypted(Request.Form["grid_argument"].ToString()).Split('#');
                switch (model.grid_target)
                {
                    case "CancelSelect":

                        AppErrors appErrors = new AppErrors();
                        SessionContext appSession = webContext.ToSessionContext();
                        if (args.Length > 0)
                        {
                            int account = Convert.ToInt32(args[0]);
                            short fleetNo = Convert.ToInt16(args[1]);
                            short fleetExpYear = Convert.ToInt16(args[2]);
                            short suppNo = Convert.ToInt16(args[3]);
                            short year = Convert.ToInt16(args[4]);
                            // Loads the selected supplement, then finds the cart for its financial
                            // transaction and asks whether that cart was inserted into RMS as a
                            // SUPPLEMENT request.
                            PermitSuppDto permitSupp = _PermitSuppQueryService.getPermitSuppDto(account, fleetExpYear, fleetNo, suppNo);
                            int finTran = permitSupp.FinancialTrans;
                            int cartId = _MvInvPayDao.getCartIdbyFinTran(permitSupp.FinancialTrans);
                            var isCartInserted = _PaymentQueryService.IsCartInsertedIntoRMS(cartId, RMSRequestTypes.SUPPLEMENT);
                            if (!isCartInserted)
                            {
                                // A cart not yet in RMS blocks the selection: IRPPAY55 when the
                                // payment date is today, IRPPAY56 for any other day.
                                if (permitSupp.PaymentDt.Date.Equals(DateTime.Today.Date))
                                    appErrors.addAppError(new AppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPPAY55)));
                                else
                                    appErrors.addAppError(new AppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPPAY56)));
                            }

                            // With no errors, the selection is copied into webContext for the next
                            // screens. CancelPayment later reads the session number and the single
                            // invoice number stored here.
                            if (Constants.AppUtil.extractErrors(appErrors) == null)
                            {
                                webContext.AccountNumber = account;
                                webContext.Can = account;
                                webContext.FleetNumber = fleetNo;
                                webContext.FleetExpCcYy = fleetExpYear;
                                webContext.SupplementNbr = suppNo;
                                webContext.PermitType = permitSupp.getPermitType();
                                //Added Nbrs value to Session to read by PermitIRPController
                                webContext.SessionNbr = permitSupp.getSessionNbr();
                                webContext.InvoiceNbrs = new List<int>() { permitSupp.InvoiceNbr };
                                webContext.PermitNo = permitSupp.StartPermitNbr;
                                webContext.PermitYear = year;

                                // Only the TBT and UWT permit types set the supplement description
                                // and header, taken from the PMTTYPE code table in the user's
                                // language.
                                if (StringUtil.equalsIgnoreCaseOr(permitSupp.getPermitType(), "TBT", "UWT"))
                                {
                                    string suppDesc = _CodeTableQueryService.getCodeTableDesc("PMTTYPE", permitSupp.getPermitType(), webContext.UserLanguagePref);
                                    webContext.SupplementDesc = suppDesc;
                                    webContext.SupplementDescHeader = suppDesc;
                                }
                                // Opens the permit view for the selected account and fleet, with
                                // the permit type taken from getTripPermit.
                                PermitDetailsVM permitModel = new PermitDetailsVM();
                                permitModel.Can = account;
                                permitModel.FleetNo = fleetNo.ToString();
                                permitModel.PermitType = permitSupp.getTripPermit();
                                result = PermitView_Load(permitModel);
                            }
                            else
                            {
                                // On error, both errors and messages are copied into ModelState,
                                // and the grid stays visible so the user can choose another
                                // supplement.
                                if (Constants.AppUtil.extractErrors(appErrors) != null)
                                {
                                    _CoreUtil.setModelErrors(appErrors, ModelState);
                                }
                                else if (Constants.AppUtil.extractMessages(appErrors) != null)
                                {
                                    _CoreUtil.setModelErrors(appErrors, ModelState);
                                }
                                model.isDisplayGrid = true;

                                result = View(DisplayPage.cancelPayment.ToString(), model);
                            }
                        }


                        break;

                    default:
                        break;
                }
            }
            else
                result = View(DisplayPage.cancelPayment.ToString(), model);

            return result;
        }

        /// <summary>
        /// Cancels the payment for the supplement chosen in the grid, using only webContext values;
        /// the model parameter is used only for the failure view.
        /// </summary>
        private ActionResult CancelPayment(PermitDetailsVM model)
        {
            ActionResult result = null;


            SessionContext sessionContext = webContext.ToSessionContext();
            AppErrors cancelErrors = new AppErrors();
            // The old service transaction id is looked up from the transaction log by session
            // number and converted to an int for the request.
            int oldSrvcTransId = Convert.ToInt32(_TransLogQueryService.getOldServiceTransId(sessionContext.getSessionNbr()));
            CancelPaymentRequestDto cancelPaymentDTo = new CancelPaymentRequestDto();

            cancelPaymentDTo.SessionId = (sessionContext).getSessionNbr();
            cancelPaymentDTo.SrvcTransId = oldSrvcTransId;
            cancelPaymentDTo.UserId = sessionContext.UserId;
            cancelPaymentDTo.WorkStationId = sessionContext.WorkstationId;
            cancelPaymentDTo.UserLanguagePref = sessionContext.UserLanguagePref;
            // Takes only the first invoice number; grid selection stores a one-element list, and
            // an empty list would throw here.
            cancelPaymentDTo.InvoiceNbr = sessionContext.InvoiceNbrs[0];
            cancelPaymentDTo.Ipaddress = sessionContext.getipAddress();
            cancelPaymentDTo.OfficeId = sessionContext.getOfficeId();
            cancelPaymentDTo.MainFrameUserId = sessionContext.MainFrameUserId;

            CancelPaymentResponseDto cancelPaymentResponse = new CancelPaymentResponseDto();




            cancelPaymentResponse = _irpCancelPaymentCommandService.CancelPaymentIRP(cancelPaymentDTo);
            // An ErrorCode of 0 counts as success (019's answer sets ErrorCode and Error, never
            // ErrorMsg). GEN1062 is stored in IrpMessage for the next page, and the user leaves
            // the flow. Otherwise the record update view is shown.
            if (cancelPaymentResponse.ErrorCode == 0)
            {
                cancelErrors.addAppError(new AppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.GEN1062)));
                webContext.IrpMessage = Utility.Standard.Util.Constants.AppUtil.extractString(Utility.Standard.Util.Constants.AppUtil.extractErrors(cancelErrors));
                return this.Quit();
            }
            else
            {
                // On a non-zero ErrorCode, errors or messages from appErrors go into ModelState,
                // and the record update view is shown with the passed model.
                if (Constants.AppUtil.extractErrors(appErrors) != null)
                {
                    _CoreUtil.setModelErrors(appErrors, ModelState);
                }
                else if (Constants.AppUtil.extractMessages(appErrors) != null)
                {
                    _CoreUtil.setModelErrors(appErrors, ModelState);
                }
                return View(DisplayPage.MotorCarrierRecordUpdate.ToString(), model);
            }
        }
        #endregion

    }
}
