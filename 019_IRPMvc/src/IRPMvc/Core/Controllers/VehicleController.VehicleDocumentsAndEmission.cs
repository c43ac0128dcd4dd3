/*
 * Manages several vehicle-screen postbacks. It adds rows to and removes rows from a vehicle
 * details model's document list, and it defaults the bill-of-sale status. It also runs a vehicle
 * emission selection page, whose buttons go to find, proceed, back, grid, reset and cancel
 * handlers. Two overloads build a plate-attach enquiry, an LcsVehicleDto wrapped in a UICInput,
 * and send it through the UIC connector, turning the reply's VICN-required indicator into a
 * permanent Y/N flag. Handlers share session values through webContext (account, fleet,
 * supplement, function, document names) and gather problems in the controller's errors collection,
 * which HandleVehicleEmission hands to SetErrors as its last step.
 */
using Microsoft.AspNetCore.Http;
using GenOutbound.Standard.UICService.Service.IQuery;
using GenServiceLayer.Standard.Service.IQuery;
using IRPServiceLayer.Standard.Service.IQuery;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.AspNetCore.Mvc.ViewFeatures;
using Microsoft.Extensions.Configuration;
using Newtonsoft.Json;
using Utility.Core;
using Utility.Core.Interface;
using Utility.Core.Models;
using Utility.Core.MVC;
using Utility.Core.Models.Document;

using Utility.Core.Util;



using Utility.Core.Models.Inventory;
using Utility.Core.Models.Vehicle;

using Utility.Standard.Resources;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Vo.Enterprise;

using Utility.Standard.Vo.IRP;
using static Utility.Core.Models.Vehicle.VehicleDetailsVM;
using static Utility.Core.Util.Buttons;
using static Utility.Standard.Util.ControllerConstants;

using GenServiceLayer.Standard.Service.ICommand;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Dto.UIC.LCS;
using Utility.Standard.Dto.UIC;
using Fees;
using Serilog;

using Serilog.Context;
using Serilog.Configuration;
using System;
using System.Collections.Generic;
using System.Linq;
using YorN = Utility.Standard.Vo.Interfaces.YorN;

namespace IRPMvc.Core.Controllers
{
    public partial class VehicleController : BaseController
    {

        #region Documents
        /// <summary>
        /// On a postback, the add button appends the chosen PrimaryDocument to model.documents, and
        /// any other button removes the row at grid_index. In both cases the VehicleDetails page is
        /// rendered again with the changed model.
        /// </summary>
        private ActionResult VehicleDetails_Documents(VehicleDetailsVM model, string option)
        {
            List<string> VehProperties = new List<string>();

            // Only postbacks change the list. A first load renders the model unchanged.
            if (IsPostBack && Request.Form["form_button_Name"].ToString() != null)
            {

                // The button name is compared to AddDocument without regard to case. Any other
                // button name falls through to the removal branch below.
                if (StringUtil.equalsIgnoreCaseOr(model.form_button_Name.ToString(), Buttons.AddDocument.ToString()))
                {
                    // A null or empty selection counts as no choice. It produces IRPVEH266 and
                    // leaves the list unchanged.
                    if (model.PrimaryDocument != null && model.PrimaryDocument != "")
                    {
                        // The list is created on demand, so the first add on a model with no
                        // documents still works.
                        if (model.documents == null)
                            model.documents = new List<DocumentsVo>();

                        string refNo = string.Empty;
                        string docToAdd = string.Empty;
                        // A new row starts as OUTSTANDING with an empty reference. It is upgraded
                        // only when the session already holds an entry for this document code.
                        string status = Constants.DocumentStatus.OUTSTANDING;

                        //To set the add item on document list
                        docToAdd = model.PrimaryDocument + " - " + _iCodeTableQueryService.getCodeTableDesc("VDOCTYP", model.PrimaryDocument, webContext.UserLanguagePref);

                        // Example: if DocumentNameArray has an entry keyed by the selected code
                        // whose value is a reference string, the new row gets SATISFIED and that
                        // reference. If there is no such key, it stays OUTSTANDING with an empty
                        // reference.
                        if (webContext.DocumentNameArray.Count > 0 && webContext.DocumentNameArray.ContainsKey(model.PrimaryDocument))
                        {
                            status = Constants.DocumentStatus.SATISFIED;

                            // Takes the value of the last entry whose key equals the selected
                            // code.
                            refNo = webContext.DocumentNameArray.Where(x => x.Key == model.PrimaryDocument).Select(x => x.Value).LastOrDefault();
                        }

                        // The description comes from the VDOCTYP code table in the user's
                        // preferred language, and the code itself is stored next to it.
                        model.documents.Add(new DocumentsVo()
                        {
                            DocumentDesc = _iCodeTableQueryService.getCodeTableDesc("VDOCTYP", model.PrimaryDocument, webContext.UserLanguagePref),
                            DocumentCode = model.PrimaryDocument,
                            DocumentRefNo = refNo,
                            Status = status
                        });
                        // The document dropdowns are bound again after the list changes, before
                        // the page renders.
                        bindDocumentDropdowns(model);

                        // Normalises the scan choice: blank becomes N, and any non-blank value
                        // becomes Y. Example: "N" comes in, and "Y" goes out because it is not
                        // blank.
                        if (StringUtil.isBlank(model.scanDocumentNowOrLater))
                        {
                            model.scanDocumentNowOrLater = YorN.N.ToString();
                        }
                        else
                        {
                            model.scanDocumentNowOrLater = YorN.Y.ToString();
                        }
                    }
                    else
                    {
                        // The message is put into ModelState through setModelErrors, so it shows
                        // on the page that is rendered below.
                        AppErrors vehAppErrors = new AppErrors();
                        vehAppErrors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPVEH266));
                        _CoreUtil.setModelErrors(vehAppErrors, this.ModelState);

                    }
                }
                else
                {

                    // grid_index is a zero-based position. Example: with documents [A, B, C] and
                    // grid_index 1, B is removed and [A, C] is left. An index outside the list
                    // makes RemoveAt throw.
                    DocumentsVo document = model.documents[model.grid_index];
                    model.documents.RemoveAt(model.grid_index);
                    bindDocumentDropdowns(model);
                }
            }
            // Renders the VehicleDetails page whether a row was added, removed or nothing changed.
            return View(ControllerConstants.DisplayPage.VehicleDetails.ToString(), model);
        }
        #endregion

        #region Error Correction

        /// <summary>
        /// ERROR CORRECTION DOCUMENTS
        /// </summary>
        private ActionResult ErrorCorrVehicleDetails_Documents(VehicleDetailsVM model, string option)
        {
            // The error-correction form of the document handler uses the same add and remove rules
            // as VehicleDetails_Documents. It differs in the buttons it accepts and the page it
            // renders.
            List<string> VehProperties = new List<string>();

            if (IsPostBack && Request.Form["form_button_Name"].ToString() != null)
            {

                // Either AddDocument or Doc_Add counts as an add. Any other button removes the row
                // at grid_index.
                if (StringUtil.equalsIgnoreCaseOr(model.form_button_Name.ToString(), Buttons.AddDocument.ToString(), Buttons.Doc_Add.ToString()))
                {
                    if (model.PrimaryDocument != null && model.PrimaryDocument != "")
                    {
                        if (model.documents == null)
                            model.documents = new List<DocumentsVo>();

                        string refNo = string.Empty;
                        string docToAdd = string.Empty;
                        string status = Constants.DocumentStatus.OUTSTANDING;

                        //To set the add item on document list
                        docToAdd = model.PrimaryDocument + " - " + _iCodeTableQueryService.getCodeTableDesc("VDOCTYP", model.PrimaryDocument, webContext.UserLanguagePref);

                        // Status and reference are chosen from the session's document names
                        // exactly as in the vehicle details handler.
                        if (webContext.DocumentNameArray.Count > 0 && webContext.DocumentNameArray.ContainsKey(model.PrimaryDocument))
                        {
                            status = Constants.DocumentStatus.SATISFIED;

                            refNo = webContext.DocumentNameArray.Where(x => x.Key == model.PrimaryDocument).Select(x => x.Value).LastOrDefault();
                        }

                        model.documents.Add(new DocumentsVo()
                        {
                            DocumentDesc = _iCodeTableQueryService.getCodeTableDesc("VDOCTYP", model.PrimaryDocument, webContext.UserLanguagePref),
                            DocumentCode = model.PrimaryDocument,
                            DocumentRefNo = refNo,
                            Status = status
                        });
                        bindDocumentDropdowns(model);

                        if (StringUtil.isBlank(model.scanDocumentNowOrLater))
                        {
                            model.scanDocumentNowOrLater = YorN.N.ToString();
                        }
                        else
                        {
                            model.scanDocumentNowOrLater = YorN.Y.ToString();
                        }
                    }
                    else
                    {
                        AppErrors vehAppErrors = new AppErrors();
                        vehAppErrors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPVEH266));
                        _CoreUtil.setModelErrors(vehAppErrors, this.ModelState);

                    }
                }
                else
                {

                    // As above, a grid_index outside the list makes the removal throw.
                    DocumentsVo document = model.documents[model.grid_index];
                    model.documents.RemoveAt(model.grid_index);
                    bindDocumentDropdowns(model);
                }
            }
            // Renders the VehicleDetails_Documents page instead of the main VehicleDetails page.
            return View(ControllerConstants.DisplayPage.VehicleDetails_Documents.ToString(), model);
        }
        #endregion

        /// <summary>
        /// Returns JSON echoing the document name, with empty selectedLocation and ErrorMsg values.
        /// ErrorCode carries the extracted error text, which is filled only when the name equals
        /// string.Empty; a null name is not caught by that test.
        /// </summary>
        public ActionResult btnAddDocument_Click(string DocuemntName)
        {
            AppErrors appErrors = new AppErrors();
            string wInterfaceType = string.Empty;

            if (DocuemntName == string.Empty)
            {
                // The ENTCLT101 message template is formatted with the lblRoleId resource label.
                appErrors.addAppError(String.Format(Constants.UtilSettings.ErrorMessages("ENTCLT101"), AppResources.lblRoleId));
            }

            // Errors also go into ModelState, although the caller receives only the JSON below.
            if (Constants.AppUtil.extractErrors(appErrors) != null)
            {
                _CoreUtil.setModelErrors(appErrors, this.ModelState);
            }
            return Json(new { DocuemntName, selectedLocation = "", ErrorMsg = "", ErrorCode = Constants.AppUtil.extractString(appErrors) });
        }

        /// <summary>
        /// Makes sure BillOfSale has a status. It reads the credential documents required for the
        /// current function, and for CMB and EOD it uses the session's VehSupp value in place of
        /// the function.
        /// </summary>
        private void setDocumentStatusAccordingToDocumentMatrix(VehicleDetailsVM vehicleDetailsVM)
        {
            string function = webContext.IrpFunction;

            // Example: with IrpFunction "CMB", the required-document lookup is done with
            // webContext.VehSupp.
            if (StringUtil.equalsIgnoreCaseOr(function, "CMB", "EOD"))
            {
                function = webContext.VehSupp;
            }
            List<string> stuff = RequiredDocumentList.getRequiredDocumnets(RequiredDocumentStatus.CREDENTIALS, function);
            foreach (string requiredDocument in stuff)
            {
                // A BOSL entry in the required list fills BillOfSale with OUTSTANDING only when it
                // has no value yet, so an existing status is kept.
                if (requiredDocument == "BOSL" &&
                            vehicleDetailsVM.BillOfSale == null)
                    vehicleDetailsVM.BillOfSale = Constants.DocumentStatus.OUTSTANDING;
            }
            // A BillOfSale that is still null is set to OUTSTANDING whether or not BOSL was in the
            // list. A value that was already set is never overwritten.
            if (vehicleDetailsVM.BillOfSale == null)
                vehicleDetailsVM.BillOfSale = Constants.DocumentStatus.OUTSTANDING;
        }

        #region Vehicle Emission For LSV/Neighboring Jurisdiction
        /// <summary>
        /// Marks the acknowledgement checkbox as the model's required property.
        /// </summary>
        private void setRequiredFieldsVehicleEmission(VehicleSelectionVM model)
        {
            List<string> props = new List<string>();
            props.Add(nameof(model.IsAcknowledgeChecked));
            model.setRequiredProps(props);
        }

        /// <summary>
        /// On first load, builds the selection model, shows page 1 of the vehicle grid sorted by
        /// UNIT_NBR ascending, and shows any pending session messages. On a postback, binds the
        /// form into a new model and, if ModelState is valid, sends it to the handler for the
        /// pressed button.
        /// </summary>
        private ActionResult HandleVehicleEmission(IFormCollection incommingFormCollection)
        {
            ActionResult vResult = null;
            VehicleSelectionVM vehicleSelectionVM = new VehicleSelectionVM();
            VehicleSelection_InitModelState(vehicleSelectionVM);
            if (!IsPostBack)
            {
                ShowFields(vehicleSelectionVM);
                vehicleSelectionVM.IsDisplayVehicleList = true;
                loadVehiclesGrd(1, "UNIT_NBR", SortDirection.Ascending, vehicleSelectionVM);

                // Errors or messages left in the session by an earlier request are moved into
                // ModelState.
                if (Constants.AppUtil.extractErrors(webContext.AppErrors.Get()) != null || Constants.AppUtil.extractMessages(webContext.AppErrors.Get()) != null)
                {
                    _CoreUtil.setModelErrors(webContext.AppErrors.Get(), this.ModelState);
                    // Clearing the session collection means those messages are shown only once.
                    webContext.AppErrors.Clear();
                }
                vResult = View(ControllerConstants.DisplayPage.VehicleSelection.ToString(), vehicleSelectionVM);
            }
            else
            {
                // Binding runs synchronously by blocking on the async call. Its bool result is not
                // checked, and validity is read from ModelState next.
                TryUpdateModelAsync<VehicleSelectionVM>(vehicleSelectionVM).GetAwaiter().GetResult();
                BindPreUIState(vehicleSelectionVM);
                vehicleSelectionVM.IsDisplayVehicleList = true;
                if (this.ModelState.IsValid)
                {
                    // ModelState is cleared before dispatch, so each handler starts clean and sees
                    // only the errors it adds itself.
                    this.ModelState.Clear();
                    // A button name that matches no case leaves vResult null, and null is what the
                    // method returns.
                    switch (vehicleSelectionVM.form_button_Name)
                    {
                        case Buttons.QuickLookUp:            
                            vResult = VehicleEmission_Find(vehicleSelectionVM);
                            break;
                        case Buttons.Proceed:
                            vResult = VehicleEmission_Proceed(vehicleSelectionVM);
                            break;
                        case Buttons.Back:
                            vResult = VehicleEmission_Back(vehicleSelectionVM);
                            break;
                        case Buttons.VehGrdTitleNo:
                            vResult = VehicleSelection_Grid(vehicleSelectionVM);
                            break;
                        case Buttons.Reset:
                            // Reset renders the bound model again with no other action.
                            vResult = View(ControllerConstants.DisplayPage.VehicleSelection.ToString(), vehicleSelectionVM);
                            break;
                        case Buttons.Cancel:
                            vResult = Quit();
                            break;
                    }
                }
                else
                {
                    // When binding leaves ModelState invalid, the selection page is shown again
                    // with the bound values.
                    vResult = VehicleEmission(vehicleSelectionVM);
                }
            }
            // Post-UI binding and SetErrors(errors) run on every path, after the handler has
            // produced its result.
            BindPostUIState(vehicleSelectionVM);
            SetErrors(errors);
            return vResult;
        }
        public ActionResult VehicleEmission(VehicleSelectionVM vehicleSelectionVM)
        {

            return View(ControllerConstants.DisplayPage.VehicleSelection.ToString(), vehicleSelectionVM);
        }

        /// <summary>
        /// Counts how many of unit number, VIN and title number are filled in. None does nothing,
        /// more than one adds IRPVEH007, and exactly one asks the query service which grid page
        /// holds that vehicle.
        /// </summary>
        private ActionResult VehicleEmission_Find(VehicleSelectionVM vehicleSelectionVM)
        {
            ActionResult vResult = null;
            if (this.ModelState.IsValid)
            {
                int identifiersProvided = 0;
                string identifierValue = string.Empty;
                // Example: CopyUnitNo filled while CopyVIN and TitleNo are blank gives
                // identifiersProvided = 1, so only the page lookup runs.
                if (!StringUtil.isBlank(vehicleSelectionVM.CopyUnitNo))
                {
                    identifiersProvided++;
                    identifierValue = StringUtil.trimToEmpty(vehicleSelectionVM.CopyUnitNo);
                }
                if (!StringUtil.isBlank(vehicleSelectionVM.CopyVIN))
                {
                    identifiersProvided++;
                    identifierValue = StringUtil.trimToEmpty(vehicleSelectionVM.CopyVIN);
                }
                if (!StringUtil.isBlank(vehicleSelectionVM.TitleNo))
                {
                    identifiersProvided++;
                    identifierValue = StringUtil.trimToEmpty(vehicleSelectionVM.TitleNo);
                }

                // With no identifiers, no error is added and the page is simply shown again.
                if (identifiersProvided == 0)
                {
                }
                else if (identifiersProvided > 1)
                {
                    errors.addAppError(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPVEH007));
                }
                else
                {
                    // The page size for the lookup comes from the configured BlockSize, so the
                    // returned page number matches how the grid pages its rows.
                    int blockSize = Constants.UtilSettings.BlockSize;
                    List<VehicleSelectionDto> vehicleSelectionsDto = new List<VehicleSelectionDto>();
                    int accountNo = Convert.ToInt32(webContext.AccountNumber);
                    short fleetNo = webContext.FleetNumber;
                    short fleetExpCcyy = webContext.FleetExpCcYy;
                    short fleetExpMm = webContext.FleetExpMm;
                    short supplementNo = webContext.SupplementNbr;
                    // All three trimmed identifiers are passed. Blank ones arrive as empty
                    // strings, and the sort settings match those used when the grid is loaded.
                    int recordNoOfID = _iVehicleQueryService.fetchVehicleSelectionDtosPageNo("UNIT_NBR",
                        SortDirection.Ascending, accountNo, fleetNo, fleetExpCcyy, fleetExpMm, supplementNo, 
                        StringUtil.trimToEmpty(vehicleSelectionVM.CopyUnitNo),
                        StringUtil.trimToEmpty(vehicleSelectionVM.CopyVIN),
                        StringUtil.trimToEmpty(vehicleSelectionVM.TitleNo), blockSize);
                    // A return of -1 adds IRPVEH000. Any other value reloads the grid at the
                    // returned page.
                    if (recordNoOfID == -1)
                    {
                        errors.addAppError(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPVEH000));
                    }
                    else
                    {
                        // Reloads the grid at the returned page using the same UNIT_NBR ascending
                        // sort.
                        loadVehiclesGrd(recordNoOfID, "UNIT_NBR", SortDirection.Ascending, vehicleSelectionVM);
                    }
                }
                // The vehicle list stays visible whatever the lookup found.
                vehicleSelectionVM.IsDisplayVehicleList = true;
            }
            vResult = View(ControllerConstants.DisplayPage.VehicleSelection.ToString(), vehicleSelectionVM);
            return vResult;
        }

        /// <summary>
        /// External users must tick the acknowledgement, or IRPVEH067 is added; internal users skip
        /// that check. When ModelState stays valid, internal users go to billing payment and
        /// external users go to the web-submit page.
        /// </summary>
        private ActionResult VehicleEmission_Proceed(VehicleSelectionVM vehicleSelectionVM)
        {
            ActionResult vResult = null;
            AppErrors appErrors = new AppErrors();
            if (!webContext.IsInternal && !vehicleSelectionVM.IsAcknowledgeChecked)
            {
                appErrors.addAppError(new AppError(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPVEH067)));
            }
            if (Constants.AppUtil.extractErrors(appErrors) != null || Constants.AppUtil.extractMessages(appErrors) != null)
            {
                _CoreUtil.setModelErrors(appErrors, this.ModelState);
            }
            // ModelState was cleared before dispatch, so validity here depends only on the
            // acknowledgement error added just above.
            if (this.ModelState.IsValid)
            {
                if (webContext.IsInternal) vResult = RedirectToAction(nameof(BaseController.ProcessRequest), "BILLING", new { Page = ControllerConstants.DisplayPage.BillingProcessPayment });
                else vResult = RedirectToAction(nameof(BaseController.ProcessRequest), "WebSubmit", new { Page = ControllerConstants.DisplayPage.WebSubmitCodeUser });
            }
            // When no redirect was chosen, the selection page is rendered again with the model
            // errors.
            if (vResult == null)
            {
                vResult = VehicleEmission(vehicleSelectionVM);
            }

            return vResult;
        }

        /// <summary>
        /// Chooses where Back goes from the session's IRP function, compared without regard to
        /// case. RWC or CMB goes to re-registration input, XFF to the fleet add-vehicle page, and
        /// RTG to a new transaction. Any other function returns to vehicle details.
        /// </summary>
        private ActionResult VehicleEmission_Back(VehicleSelectionVM vehicleSelectionVM)
        {
            ActionResult vResult = null;
            if (StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, new string[] { "RWC", "CMB" }))
            {
                vResult = RedirectToAction(nameof(VehicleController.ProcessRequest), "VEHICLE", new { Page = ControllerConstants.DisplayPage.ReRegInput });
            }
            else if (StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, new string[] { "XFF" }))
            {
                vResult = RedirectToAction(nameof(VehicleController.ProcessRequest), "VEHICLE", new { Page = ControllerConstants.DisplayPage.ExFleetAddVeh });
            }
            else if (StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, new string[] { "RTG", "RTG" }))
            {
                vResult = RedirectToAction(nameof(VehicleController.ProcessRequest), "VEHICLE", new { Page = ControllerConstants.DisplayPage.NEW_TRANSACTION });
            }
            else
            {
                vResult = RedirectToAction(nameof(VehicleController.ProcessRequest), "VEHICLE", new { Page = ControllerConstants.DisplayPage.VehicleDetails.ToString() });
            }

            return vResult;
        }
        #endregion

        /// <summary>
        /// Builds and sends the plate-attach enquiry for a vehicle details model. The weight group
        /// comes from session keys plus the model's weight group number, and the fleet comes from
        /// the model's account, fleet and expiration fields. The outcome is written to
        /// cc_permanent.
        /// </summary>
        public void CallE12Inquiry(VehicleDetailsVM model)
        {
            WeightGroupDto weightGroupDto = _iWeightGroupQueryService.getWeightGroup(webContext.AccountNumber, webContext.FleetNumber,
                Convert.ToInt32(model.VehDtlWeightGroupNo), webContext.FleetExpCcYy, webContext.FleetExpMm, webContext.SupplementNbr);;

            FleetDto fleetDto = _iFleetQueryService.getFleet(StringUtil.ConvertToInt(model.AccountNo),
                            StringUtil.ConvertToShort(model.FleetNo),
                            StringUtil.ConvertToShort(model.ExpirationYear),
                            StringUtil.ConvertToShort(model.ExpirationMonth));

            // NewPlateInd is N only when lcsPlateInfo exists and its VersionNum converts to 0 or
            // more. Example: VersionNum "3" gives N, and a null lcsPlateInfo gives Y.
            LcsVehicleDto lcsVehicleDto = new LcsVehicleDto()
            {
                SystemVin = Convert.ToInt32(model.PhxVehIdHField),
                LcsPlateInfo = new LcsPlateDto()
                {
                    NewPlateInd = model.lcsPlateInfo != null ?
                                                StringUtil.ConvertToInt(model.lcsPlateInfo.VersionNum) >= 0 ? YorN.N.ToString() : YorN.Y.ToString()
                                                : YorN.Y.ToString(),
                    Plate = model.PlatNo,
                    RgwNum = weightGroupDto.MaxGrossWgtKgs.ToString(),
                    Rin = fleetDto.FlFleetRin
                }
            };
            LcsVehicleDto response = new LcsVehicleDto();
            UICInput input = null;
            UICOutput uicOutput = null;
            // The request carries the controller's errors collection and the session's mainframe
            // user id along with the vehicle data.
            GetPlateAttachEnquiryInfoRequest getPlateAttachEnquiryInfoRequest = new GetPlateAttachEnquiryInfoRequest()
            {
                lcsVehicleInfo = lcsVehicleDto,
                appErrors = errors,
                mainFrameUserId = webContext.MainFrameUserId
            };
            input = new UICInput()
            {
                ParameterDto = getPlateAttachEnquiryInfoRequest,
                InterfaceName = "VELLENOService",
                UNAME = webContext.UserId,
                OperationName = "GetPlateAttachEnquiryInfo"
            };
            // The connector gets a session context built from webContext. A null output leaves the
            // model unchanged.
            uicOutput = _iUICConnectorQueryService.execute(input, webContext.ToSessionContext());
            if (uicOutput != null)
            {
                // The reply's collection is appended to errors whenever it holds errors or,
                // failing that, messages.
                if (Constants.AppUtil.extractErrors(uicOutput.AppErrors) != null)
                {
                    errors.addAppErrors(uicOutput.AppErrors);
                }
                else if (Constants.AppUtil.extractMessages(uicOutput.AppErrors) != null)
                {
                    errors.addAppErrors(uicOutput.AppErrors);
                }
                if (uicOutput.ResponseDto != null)
                {
                    response = (LcsVehicleDto)uicOutput.ResponseDto;
                    // A VICN indicator equal to Y, in any case, is copied as returned. Anything
                    // else, or no response DTO at all, sets cc_permanent to N.
                    if (StringUtil.equalsIgnoreCase(response.VICNRequiredInd, YorN.Y.ToString()))
                    {
                        model.cc_permanent = response.VICNRequiredInd;
                        // For AVE, AAC and AFL functions, LastRegAddedTS is also stamped with
                        // today's date in dd/MM/yyyy form.
                        if (StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, new string[] { "AVE", "AAC", "AFL" }))
                        {
                            model.LastRegAddedTS = DateTime.Now.ToString("dd/MM/yyyy");
                        }
                    }
                    else
                        model.cc_permanent = YorN.N.ToString();
                }
                else
                {
                    model.cc_permanent = YorN.N.ToString();
                }
            }
        }



        /// <summary>
        /// Sends the same enquiry from DTOs instead of a view model, using the SessionContext that
        /// is passed in, which within this method hides the controller's webContext. The outcome
        /// goes to registrantDto.CcPermnentF, and no date is stamped.
        /// </summary>
        public void CallE12Inquiry(RegistrantDto registrantDto,
             VehicleDto vehicleDto,
             VehicleSupplementDto vehicleSupplementDto,
            SessionContext webContext)
        {
            // Uses fetchWeightGroup with the registrant's weight group number. The fleet key comes
            // wholly from the session's account, fleet and expiration values.
            WeightGroupDto weightGroupDto = _iWeightGroupQueryService.fetchWeightGroup(webContext.AccountNumber, webContext.FleetNumber, Convert.ToInt32(registrantDto.WeightGroupNo),
                                                     webContext.FleetExpCcYy, webContext.FleetExpMm, webContext.SupplementNbr);


            FleetDto fleetDto = _iFleetQueryService.getFleet(
                                                                        StringUtil.ConvertToInt(webContext.AccountNumber),
                                                                        StringUtil.ConvertToShort(webContext.FleetNumber),
                                                                        StringUtil.ConvertToShort(webContext.FleetExpCcYy),
                                                                        StringUtil.ConvertToShort(webContext.FleetExpMm));
            // NewPlateInd is taken straight from the supplement's NewPlateF, and the plate number
            // is sent empty.
            LcsVehicleDto lcsVehicleDto = new LcsVehicleDto()
            {
                SystemVin = Convert.ToInt32(vehicleDto.PhoenixVehId),
                LcsPlateInfo = new LcsPlateDto()
                {
                    NewPlateInd = vehicleSupplementDto.NewPlateF,
                    Plate = string.Empty,
                    RgwNum = weightGroupDto.MaxGrossWgtKgs.ToString(),
                    Rin = fleetDto.FlFleetRin
                }
            };
            // appErrors names the controller's errors collection, so reply errors added below land
            // where the caller's later error handling reads them.
            AppErrors appErrors = errors;
            LcsVehicleDto response = new LcsVehicleDto();
            UICInput input = null;
            UICOutput uicOutput = null;
            GetPlateAttachEnquiryInfoRequest getPlateAttachEnquiryInfoRequest = new GetPlateAttachEnquiryInfoRequest()
            {
                lcsVehicleInfo = lcsVehicleDto,
                appErrors = appErrors,
                mainFrameUserId = webContext.MainFrameUserId
            };
            input = new UICInput()
            {
                ParameterDto = getPlateAttachEnquiryInfoRequest,
                InterfaceName = "VELLENOService",
                UNAME = webContext.UserId,
                OperationName = "GetPlateAttachEnquiryInfo"
            };
            // Runs the connector with the SessionContext parameter itself instead of converting
            // the controller's context.
            uicOutput = _iUICConnectorQueryService.execute(input, webContext);
            if (uicOutput != null)
            {
                if (Constants.AppUtil.extractErrors(uicOutput.AppErrors) != null)
                {
                    appErrors.addAppErrors(uicOutput.AppErrors);
                }
                else if (Constants.AppUtil.extractMessages(uicOutput.AppErrors) != null)
                {
                    appErrors.addAppErrors(uicOutput.AppErrors);
                }
                if (uicOutput.ResponseDto != null)
                {
                    response = (LcsVehicleDto)uicOutput.ResponseDto;
                    // The same Y/N mapping as the model overload: a Y indicator is stored as
                    // returned, and anything else, or a missing response DTO, stores N.
                    if (StringUtil.equalsIgnoreCase(response.VICNRequiredInd, YorN.Y.ToString()))
                    {
                        registrantDto.CcPermnentF = response.VICNRequiredInd;
                    }
                    else

                        registrantDto.CcPermnentF = YorN.N.ToString();
                }
                else
                {
                    registrantDto.CcPermnentF = YorN.N.ToString();
                }
            }
        }


        /// <summary>
        /// Reloads vehicle details through a redirect. When the model's query string holds both
        /// VehicleId and SeqNo, they are carried over together with Update; otherwise the page is
        /// opened with no vehicle keys.
        /// </summary>
        private ActionResult VehicleDetails_Refresh(VehicleDetailsVM model)
        {
            ActionResult vResult = null;
            Dictionary<string, string> queryStringDic = GetQueryString(model.ModelQueryString);
            if (queryStringDic.ContainsKey("VehicleId") && queryStringDic.ContainsKey("SeqNo"))
            {
                // Update defaults to an empty string when the query string has no such key.
                String wUpdate = queryStringDic.ContainsKey("Update") ? queryStringDic["Update"] : string.Empty;
                vResult = RedirectToAction(nameof(VehicleController.ProcessRequest), "VEHICLE", new { 
                    Page = ControllerConstants.DisplayPage.VehicleDetails, 
                    VehicleId = queryStringDic["VehicleId"], 
                    SeqNo = queryStringDic["SeqNo"], 
                    Update = wUpdate });
            }
            else
            {
                vResult = RedirectToAction(nameof(VehicleController.ProcessRequest), "VEHICLE",new { Page= ControllerConstants.DisplayPage.VehicleDetails });
            }
            return vResult;
        }

        /// <summary>
        /// Dispatches a dropdown change by the control's name after clearing ModelState. Only
        /// TabChange produces a result. The other cases change the model and return null, as does
        /// any name not listed.
        /// </summary>
        private ActionResult VehicleDetails_Custom(VehicleDetailsVM model)
        {
            ActionResult vResult = null;
            this.ModelState.Clear();
            switch (model.Form_Dropdown_Name)
            {
                case "VehDtlBodyStyle":
                    BodyStyleDdl_SelectedIndexChanged(model);
                    break;
                case "TabChange":
                    vResult = VehicleDetails_TabChange(model);
                    break;
                case "VehDtlAxles":
                    setCombinedAxle(model);
                    break;
                case "HstSalTyp":
                    HstSalesTypeDdl_SelectedIndexChanged(model);
                    break;
            }
            return vResult;
        }
        /// <summary>
        /// Runs the body-style change handler on a new, empty VehicleDetailsVM and returns the
        /// resulting make list as JSON.
        /// </summary>
        public ActionResult getMakeDDl(string bodyType)
        {
            VehicleDetailsVM vehicleDetailsVM = new VehicleDetailsVM();
            BodyStyleDdl_SelectedIndexChanged(vehicleDetailsVM);
            return Json(vehicleDetailsVM.CdTblMake);
        }
    }
}
