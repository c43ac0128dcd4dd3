/*
 * Runs the vehicle error-correction page of the vehicle controller. On a postback the form is
 * bound into a new VehicleDetailsVM, which is filled from fleet, correction-supplement and address
 * data. The handler then acts on the pressed button; any request it does not redirect re-renders
 * the correction view. Proceed maps the model to vehicle, registrant, supplement, permit-credit,
 * document and address DTOs, can ask the sales tax service for a tax fee, and then inserts,
 * updates or undoes the correction through the command service. webContext holds the fleet key and
 * session numbers across these calls, and the shared errors collection gathers messages until
 * SetErrors renders them.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Filters;
using Microsoft.AspNetCore.Mvc.ModelBinding;
using Microsoft.AspNetCore.Mvc.Rendering;
using System;
using System.Collections.Generic;
using System.Linq;
using Utility.Core;
using Utility.Core.Extensions;
using Utility.Core.Models.Fleet;
using Utility.Core.MVC;
using Utility.Core.Util;
using Utility.Core.Vo;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.Errorcorrection;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Dto.UIC;
using Utility.Standard.Dto.UIC.LCS;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Vo.Enterprise;
using static Utility.Standard.Util.Constants.ErrorMessages;
using Utility.Core.Models.Address;
using Utility.Core.Models.Vehicle;
using IRPServiceLayer.Standard.ErrorCorrection.Service.IQuery;
using IRPServiceLayer.Standard.ErrorCorrection.Service.ICommand;
using IRPServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Util;
using GenOutbound.Standard.UICService.Service.IQuery;

namespace IRPMvc.Core.Controllers
{
    public partial class VehicleController : BaseController
    {
        #region Fields


        #endregion

        #region Service Declaration


        #endregion


        #region private utility methods

        /// <summary>
        /// Fills the bound model with fleet data, dropdowns, defaults, supplement details, a
        /// vehicle count and address lists. The handler calls it after binding, so for insurance
        /// name, policy and IFTA number the posted values are kept and fleet values only fill
        /// blanks.
        /// </summary>
        private void DoVehicle_InitModel(VehicleDetailsVM vehicleDetailsVM)
        {
            // The fleet key comes from webContext as account number, fleet number, expiry year and
            // expiry month, converted to the int and short types the query takes.
            vehicleDetailsVM.fleetSelected = _iFleetQueryService.fetchFleetDto(Convert.ToInt32(webContext.AccountNumber), Convert.ToInt16(webContext.FleetNumber), Convert.ToInt16(webContext.FleetExpCcYy), Convert.ToInt16(webContext.FleetExpMm));
            vehicleDetailsVM.Cvor = StringUtil.ConvertToInt(vehicleDetailsVM.fleetSelected.FlCvor);

            // These helpers run before the correction records are read; LoadSupplementDetails gets
            // the shared errors collection, so any message it adds is rendered by SetErrors at the
            // end of the request.
            fillDocumentDDl(vehicleDetailsVM);
            bindDocumentDropdowns(vehicleDetailsVM);
            setTriggerForDocument(vehicleDetailsVM);
            loadDefaults(vehicleDetailsVM);
            LoadSupplementDetails(vehicleDetailsVM, errors);

            int VehCount = 0;
            // Reads the correction vehicle supplement records for the same fleet key, narrowed by
            // the old supplement number and the correction id held in webContext.
            CorrectionVehicleSupplementDto[] oldSuppDto = _iVehicleErrorCorrectionQueryService.fetchCorrVehDetails(Convert.ToInt32(webContext.AccountNumber), Convert.ToInt16(webContext.FleetNumber), Convert.ToInt16(webContext.FleetExpCcYy), Convert.ToInt16(webContext.FleetExpMm), webContext.OldSupplementNbr, webContext.CorUid);
            
            // A null result leaves the count at zero, so NoOfVehicle becomes "0" and
            // plateReturnDate keeps its bound value.
            if (oldSuppDto != null)
            {
                foreach (CorrectionVehicleSupplementDto xDto in oldSuppDto)
                {
                    // Records whose service type indicator equals this code are neither counted
                    // nor used for the plate return date.
                    if (xDto.getSrvcTypeInd() != "AXF")
                    {
                        VehCount++;
                        // Each counted record overwrites plateReturnDate, so the last counted
                        // record in array order wins; an unset date (DateTime.MinValue) becomes an
                        // empty string rather than a formatted minimum date.
                        vehicleDetailsVM.plateReturnDate = xDto.PlateReturnDate == DateTime.MinValue ? string.Empty : xDto.PlateReturnDate.ToString(Constants.DateFormat);
                    }
                }
            }
            // Example: five records with one excluded by the service type check give "4".
            vehicleDetailsVM.NoOfVehicle = VehCount.ToString();

            // When nothing was posted for this list, one entry at index 0 is created, because the
            // next line and the postback zip step both read UsDotChangeAddress[0].
            if (vehicleDetailsVM.UsDotChangeAddress == null)
            {
                vehicleDetailsVM.UsDotChangeAddress = new List<AddressVM>();
                vehicleDetailsVM.UsDotChangeAddress.Add(new AddressVM { index = 0, ParentPropertyName = "UsDotChangeAddress" });
            }
            // The jurisdiction select list is rebuilt on every request, posted or not.
            vehicleDetailsVM.UsDotChangeAddress[0].JurList = _iCdJurQueryService.getJur(true).ToSelectListItems();

            // When this setting is off, DomicileAddress can stay null, which is why the handler
            // checks it for null before converting its zip code.
            if (Constants.CaptureAddressOnVehiclePage)
            {
                if (vehicleDetailsVM.DomicileAddress == null)
                {
                    // With no posted domicile address, the stored domicile address for an
                    // individual owner is loaded by account, fleet number and expiry year only,
                    // and copied line by line into a new single entry.
                    AddressDto addressDto = _iAddressQueryService.getAddress(Convert.ToInt32(webContext.AccountNumber), AddrTypes.ADDR_TYPE_DOMICILE, OwnerTypes.IndividualOwner, Convert.ToInt16(webContext.FleetNumber), Convert.ToInt16(webContext.FleetExpCcYy));

                    vehicleDetailsVM.DomicileAddress = new List<AddressVM>();
                    vehicleDetailsVM.DomicileAddress.Add(new AddressVM { index = 0, ParentPropertyName = "DomicileAddress" });
                    vehicleDetailsVM.DomicileAddress[0].AddrLine1 = addressDto.Line1;
                    vehicleDetailsVM.DomicileAddress[0].AddrLine2 = addressDto.Line2;
                    vehicleDetailsVM.DomicileAddress[0].City = addressDto.CityDesc;
                    vehicleDetailsVM.DomicileAddress[0].County = addressDto.CountyDesc;
                    vehicleDetailsVM.DomicileAddress[0].Zip = addressDto.ZIP;
                    vehicleDetailsVM.DomicileAddress[0].Jur = addressDto.JUR;
                }
                // Called before the township selection below, because that step reads
                // DomicileAddress[0].TownshipList.
                Bind_DomicileAddress_town(vehicleDetailsVM);
                // A blank township id or one that converts to 0 counts as no selection, so no list
                // item is marked.
                if (!string.IsNullOrEmpty(vehicleDetailsVM.DomicileAddress[0].TownShipId) && StringUtil.ConvertToInt(vehicleDetailsVM.DomicileAddress[0].TownShipId) != 0)
                {
                    vehicleDetailsVM.DomicileAddress[0].TownshipList.FirstOrDefault(x => x.Value == vehicleDetailsVM.DomicileAddress[0].TownShipId).Selected = true;
                }
                vehicleDetailsVM.DomicileAddress[0].JurList = (_iCdJurQueryService.getJur(true)).ToSelectListItems();
                if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, Jurisdictions.CT))
                {
                    // For a CT base jurisdiction the list keeps only the blank entry and the base
                    // jurisdiction itself, e.g. a list of ten entries shrinks to two.
                    vehicleDetailsVM.DomicileAddress[0].JurList = vehicleDetailsVM.DomicileAddress[0].JurList.Where(x => x.Value == string.Empty || x.Value == Constants.UtilSettings.BaseJuris).ToList();
                }
            }

            // Each of these fields keeps a non-null posted value and takes the fleet value only
            // when the posted one is null.
            if (vehicleDetailsVM.fleetSelected != null)
            {
                vehicleDetailsVM.InsuranceComName = (StringUtil.isNull(vehicleDetailsVM.InsuranceComName)) ? vehicleDetailsVM.fleetSelected.InsuranceComName : vehicleDetailsVM.InsuranceComName;
                // For fleet-to-fleet and non-pool-to-fleet conversions, a posted insurance expiry
                // date is kept. For every other function the fleet's date always replaces it, in
                // the application's date form.
                if (webContext.IrpFunction == IRP_FUNCTIONS.CONVERT_VEHICLE_FLEETTOFLEET || webContext.IrpFunction == IRP_FUNCTIONS.CONVERT_VEHICLE_NONPOOL_TO_FLEET)
                {
                    vehicleDetailsVM.InsuranceExpiryDate = (StringUtil.isNull(vehicleDetailsVM.InsuranceExpiryDate)) ? StringUtil.DateTimeToString(vehicleDetailsVM.fleetSelected.InsExpDt) : vehicleDetailsVM.InsuranceExpiryDate;
                }
                else
                {
                    vehicleDetailsVM.InsuranceExpiryDate = vehicleDetailsVM.fleetSelected.InsExpDt.ToString(Constants.DateFormat);
                }
                vehicleDetailsVM.InsurancePolicyNo = (StringUtil.isNull(vehicleDetailsVM.InsurancePolicyNo)) ? vehicleDetailsVM.fleetSelected.InsurancePolicyNo : vehicleDetailsVM.InsurancePolicyNo;
                vehicleDetailsVM.IftaAcctNbr = (StringUtil.isNull(vehicleDetailsVM.IftaAcctNbr)) ? vehicleDetailsVM.fleetSelected.IftaAcctNbr : vehicleDetailsVM.IftaAcctNbr;
            }
        }

        /// <summary>
        /// Sets business-rule state from the fleet: the combined-axles control is set to false in
        /// controlIds for trailer fleets and for any fleet that is not intrastate, so it stays
        /// untouched only for non-trailer intrastate fleets. A sales-tax-exempt fleet adds message
        /// IRPVEH341 to errors. It reads fleetSelected, so DoVehicle_InitModel must run first.
        /// </summary>
        private void DoVehicle_InitBussinessRule(VehicleDetailsVM vehicleDetailsVM)
        {
            if (webContext.IsTrailerFleet)
            {
                controlIds[_VehicleDetailsVMHelper.cIdForController(m => m.VehDtlCombinedAxles).ToString()] = false;
            }
            else if (!webContext.IsIntrastateFleet)
            {
                controlIds[_VehicleDetailsVMHelper.cIdForController(m => m.VehDtlCombinedAxles).ToString()] = false;
            }
            if (vehicleDetailsVM.fleetSelected.SalesTaxExemptF.Equals(CommonConstants.YNIndicator.YES))
            {
                errors.addAppError(Constants.UtilSettings.ApplicationMessages(IRPVEH341));
            }
        }

        /// <summary>
        /// Entry point for the correction view. A first request renders the view with an empty
        /// model without calling DoVehicle_InitModel; a postback binds, fills and acts on the
        /// button, and every path ends with BindPostUIState and SetErrors.
        /// </summary>
        private ActionResult HandleErrorCorrectionVehicleView(IFormCollection incomingFormCollection)
        {
            ActionResult action = null;
            VehicleDetailsVM vehicleDetailsVM = new VehicleDetailsVM();
            SessionContext sessionContext = this.webContext.ToSessionContext();

            if (IsPostBack)
            {
                // Binding runs synchronously through Wait, and the validation results it writes to
                // ModelState decide below which buttons may act.
                TryUpdateModelAsync(vehicleDetailsVM).Wait();
                // BindPreUIState runs before DoVehicle_InitModel, which then fills only the fields
                // still blank after binding.
                BindPreUIState(vehicleDetailsVM);
                DoVehicle_InitModel(vehicleDetailsVM);

                // Zip codes are converted to their database form on every postback, before any
                // button handler maps the model to DTOs.
                if (StringUtil.isNotBlank(vehicleDetailsVM.UsDotChangeAddress[0].Zip))
                {
                    vehicleDetailsVM.UsDotChangeAddress[0].Zip = Constants.AppUtil.convertZipCodeForDatabase(vehicleDetailsVM.UsDotChangeAddress[0].Zip);
                }
                if (vehicleDetailsVM.DomicileAddress != null && StringUtil.isNotBlank(vehicleDetailsVM.DomicileAddress[0].Zip))
                {
                    vehicleDetailsVM.DomicileAddress[0].Zip = Constants.AppUtil.convertZipCodeForDatabase(vehicleDetailsVM.DomicileAddress[0].Zip);
                }

                // Back (DESTINATION) is handled even when validation fails; Proceed and Cancel
                // need a valid model. Clearing ModelState makes a re-rendered view show the
                // model's values instead of the posted ones.
                if (ModelState.IsValid || vehicleDetailsVM.form_button_Name == Buttons.DESTINATION)
                {
                    ModelState.Clear();
                    // An unknown button name leaves action null, so the view is re-rendered.
                    switch (vehicleDetailsVM.form_button_Name)
                    {
                        case Buttons.PROCEED:
                            {
                                action = DoVehicleView_Proceed(vehicleDetailsVM);
                                break;
                            }
                        case Buttons.CANCEL:
                            {
                                action = DoVehicleView_Cancel(vehicleDetailsVM);
                                break;
                            }

                        case Buttons.DESTINATION:
                            {
                                action = DoVehicleView_Back(vehicleDetailsVM);
                                break;
                            }
                    }
                }
            }
            // action is still null on a first request, an invalid model, an unknown button, or
            // when Proceed returns without redirecting, so in each of these cases the correction
            // view is rendered with the current model.
            if (action == null)
            {
                if (action == null)
                {
                    action = View(ControllerConstants.DisplayPage.VEHICLE_CORRECTION.ToString(), vehicleDetailsVM);
                }
            }
            // Runs for redirects as well as views, so the UI state and collected errors are always
            // handed on.
            BindPostUIState(vehicleDetailsVM);
            SetErrors(errors);

            return action;
        }
        
        /// <summary>
        /// Saves the correction for the Proceed button. It builds DTOs from the model, may compute
        /// a sales tax fee, then calls one command service operation chosen by the IRP function,
        /// supplement type and ForUpdateChk. It redirects to the correction OK page only for undo
        /// or ERR_VEH_ADD; in every other case, and when errors already exist, it returns null and
        /// the caller re-renders the page.
        /// </summary>
        private ActionResult DoVehicleView_Proceed(VehicleDetailsVM vehicleDetailsVM)
        {
            ActionResult action = null;
            SessionContext sessionContext = webContext.ToSessionContext();
            List<string> DocumentNameArray = new List<string>();
            #region Check for MFS status and Redirection

            // Negative session and transaction numbers in webContext are reset to zero before any
            // command call.
            if (webContext.SessionNbr < 0)
            {
                webContext.SessionNbr = 0;
            }
            if (webContext.TransectionId < 0)
            {
                webContext.TransectionId = 0;
            }

            string paraFunction = webContext.IrpFunction;
            OldVehicleDto oldVeh = null;
            #endregion
            
            #region Start using the step 1 and step2 data for update insert in IRP
            // The old-vehicle DTO is built only for an added vehicle under ERR_VEH_ADD; in every
            // other case insertCorrVehicle receives null for it.
            if (StringUtil.equalsIgnoreCase(webContext.VehSupp, ServiceTypes.ADD_VEHICLE) && StringUtil.equalsIgnoreCase(paraFunction, IRP_FUNCTIONS.ERR_VEH_ADD))
            {
                oldVeh = MainPnlToOldVehicleDto(vehicleDetailsVM);
            }
            VehicleDto vehicleDto = MainPanelToVehicleDto(vehicleDetailsVM);
            // Without a comments panel an empty list is passed, so the command calls never get a
            // null comment list.
            List<CommentDtoVO> commentsList = vehicleDetailsVM.commentsVM1 == null ? new List<CommentDtoVO>() : vehicleDetailsVM.commentsVM1.getCommentList();

            RegistrantDto registrantDto = MainPnlToRegistrantDto(vehicleDetailsVM);
            // The current fleet is also used later for the fleet type checks of the installment
            // warning.
            FleetDto CurrentfleetDto = _iFleetQueryService.getFleet(webContext.AccountNumber, webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm);

            UsdotAddrChangeDto usdotAddrResult = FillUsDotChangeAddrDtoFromMainPnl(vehicleDetailsVM);
            #endregion

            CorrectionVehicleSupplementDto corrVehSuppDto = new CorrectionVehicleSupplementDto();
            List<VehiclePermitCreditDto> vehiclePermitCreditList = new List<VehiclePermitCreditDto>();
            List<CorrectionVehiclePermitCreditDto> corrVehiclePermitCreditDtoList = new List<CorrectionVehiclePermitCreditDto>();
            #region This is when user  press Proceed

            // Outside undo, the correction supplement comes from the form, and permit credits come
            // from the form only when the base jurisdiction is ID; under undo, the original
            // correction supplement is loaded and its permit credits are rebuilt from stored data.
            if (paraFunction != IRP_FUNCTIONS.UNDO_ERROR_CORRECTION)
            {
                corrVehSuppDto = MainPnlToCorrectionVehicleSupplementDto(vehicleDetailsVM, CurrentfleetDto);
                if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, Jurisdictions.ID))
                {
                    corrVehiclePermitCreditDtoList = MainPnlToCorrectionVehiclePermitCredtDto(vehicleDetailsVM);
                }
            }
            else
            {
                string encryptedString = _serviceUtil.getCelticDecrypted(Constants.AppUtil.getQueryStringValue("VehicleId"));

                // A null original supplement leaves the permit credit list empty and passes null
                // on to the undo calls.
                corrVehSuppDto = _iVehicleErrorCorrectionQueryService.getCorrOriVehSupDetails(sessionContext, Convert.ToInt32(vehicleDetailsVM.VehicleIdTxt));
                if (corrVehSuppDto != null)
                {
                    VehicleDto backupVehDto = null;
                    int tmpVehId = 0;
                    // The permit credit lookup uses the vehicle found by the old VIN when one was
                    // posted (0 when no vehicle is found), otherwise the posted vehicle id.
                    if (vehicleDetailsVM.OldVehVIN != null)
                    {
                        backupVehDto = _iVehicleQueryService.fetchVehicleDetails(vehicleDetailsVM.OldVehVIN);
                        tmpVehId = backupVehDto != null ? backupVehDto.getVehId() : 0;
                    }
                    else
                    {
                        tmpVehId = Convert.ToInt32(vehicleDetailsVM.VehicleIdTxt);
                    }
                    vehiclePermitCreditList = _iVehiclePermitCreditQueryService.fetchVehiclePermitCreditDtoList(webContext.AccountNumber, webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm, corrVehSuppDto.SuppNo, tmpVehId);
                    foreach (VehiclePermitCreditDto vpcDto in vehiclePermitCreditList)
                    {
                        // Each stored credit is copied with ActualCreditPermitAmount negated, e.g.
                        // 125.00 becomes -125.00, and the other amounts, dates and permit numbers
                        // converted from their stored form.
                        corrVehiclePermitCreditDtoList.Add(new CorrectionVehiclePermitCreditDto
                        {
                            CreditPermitAmount = StringUtil.ConvertToDecimal(vpcDto.CreditPermitAmount),
                            PermitIssueDate = StringUtil.ConvertToDateTime(vpcDto.PermitIssueDate),
                            PermitNo = StringUtil.trimToEmpty(vpcDto.PermitNo),
                            ActualCreditPermitAmount = (vpcDto.ActualCreditPermitAmount) * (-1),
                            AccountNo = vpcDto.AccountNo,
                            FleetNo = vpcDto.FleetNo,
                            FltExpYr = vpcDto.FltExpYr,
                            FltExpM = vpcDto.FltExpM
                        });

                    }
                }
            }

            List<DocumentsVo> documentVos = getDocumentVos(vehicleDetailsVM);

            // When undoing an added vehicle, every document's DocNo is set to 0, so the documents
            // are passed without their existing numbers.
            if (StringUtil.equalsIgnoreCase(paraFunction, IRP_FUNCTIONS.UNDO_ERROR_CORRECTION) && StringUtil.equalsIgnoreCase(webContext.VehSupp, ServiceTypes.ADD_VEHICLE))
            {
                foreach (DocumentsVo tmpDocumentsVo in documentVos)
                {
                    tmpDocumentsVo.DocNo = 0;
                }
            }
            // The owner address list stays empty unless filled below, and mcsEventLogDto stays
            // null; both are passed on as they are to the command calls.
            List<McsIrCorRegOwnerAddrDto> mcsCorOwnerAddrDtoList = new List<McsIrCorRegOwnerAddrDto>();
            McsEventLogDto mcsEventLogDto = null;
            #endregion

            #region Converting from IRP owner to ERR owner

            //if user is stepping to license plate page or document page without pressing proceed in vehicle page.

            if (!vehicleDetailsVM.ForUpdateChk)
            {
                // When ForUpdateChk is false, vehicle and registrant are mapped again from the
                // form before the title jurisdiction is trimmed; "AL-Alabama" keeps only "AL", and
                // a value without a dash is left as is.
                vehicleDto = MainPanelToVehicleDto(vehicleDetailsVM);
                registrantDto = MainPnlToRegistrantDto(vehicleDetailsVM);
                registrantDto.TitleJur = registrantDto.TitleJur.Split('-')[0];//This code is added as TitleJur value displayed in UI as AL-Alabma

                if (StringUtil.equalsIgnoreCase(registrantDto.GATitleInd, CommonConstants.YNIndicator.YES))
                {
                    List<String> LienNameList = new List<String>();
                    if (!StringUtil.isBlank(vehicleDetailsVM.HLienH1Info))
                    {
                        LienNameList.Add(vehicleDetailsVM.HLienH1Info.Trim());
                    }
                    if (!StringUtil.isBlank(vehicleDetailsVM.HLienH2Info))
                    {
                        LienNameList.Add(vehicleDetailsVM.HLienH2Info.Trim());
                    }
                }
                // Owner addresses are taken from the owner address panel only in this branch; when
                // ForUpdateChk is true the list stays empty here.
                mcsCorOwnerAddrDtoList = OwnerAddrPnlToRegCorAddrDto(vehicleDetailsVM);
            }
            else
            {
                if (StringUtil.equalsIgnoreCase(registrantDto.GATitleInd, CommonConstants.YNIndicator.YES))
                {
                    List<String> LienNameList = new List<String>();
                    if (!StringUtil.isBlank(vehicleDetailsVM.HLienH1Info))
                    {
                        LienNameList.Add(vehicleDetailsVM.HLienH1Info.Trim());
                    }
                    if (!StringUtil.isBlank(vehicleDetailsVM.HLienH2Info))
                    {
                        LienNameList.Add(vehicleDetailsVM.HLienH2Info.Trim());
                    }
                }
            }

            #endregion

            // Returning here with action still null means nothing is saved and the caller
            // re-renders the page with the collected errors.
            if (Constants.AppUtil.extractErrors(errors) != null)
            {
                return action;
            }
            #region Setting up the values for SalesTax Det

            CorrectionVehicleSuppFeeDto hstDetailsDto = null;
           
            string Jurisdiction = string.Empty;
            string HstSalesType = string.Empty;
            string HstRegNum = string.Empty;//added for BVR65
            string ClientId = string.Empty;
            
                // The tax jurisdiction is the Canada country code, a dash and the purchase
                // location, unless the location is OTHER, which is sent as it stands.
                if (vehicleDetailsVM.PurchLocation != CommonConstants.TranOrRenewCommon.OTHER)
                {
                    Jurisdiction = Constants.CountryCode.CANADA + StringUtil.Dash + vehicleDetailsVM.PurchLocation;
                }
                else
                {
                    Jurisdiction = CommonConstants.TranOrRenewCommon.OTHER;
                }
            
           

            #endregion

            #region Calling LCS Service to get sales tax values

            // The request is always built from the HST fields and taxable amount, but it is sent
            // only when the check below passes.
            LcsSalesTaxDto lcsSalesTaxDto = new LcsSalesTaxDto
                                            {
                                                BuyerDealer = vehicleDetailsVM.HstBuyerDealerNbr,
                                                BuyerDealerOverride = vehicleDetailsVM.HstBuyerDealerOvrNbr,
                                                SellerDealer = vehicleDetailsVM.HstSellDealerNbr,
                                                SellerDealerOverride = vehicleDetailsVM.HstSellDealerOvrNbr,
                                                HstSalesType = vehicleDetailsVM.HstSalTyp,
                                                SalesTaxReason = vehicleDetailsVM.HstExemptionCd,
                                                Jurisdiction = Jurisdiction,
                                                PurchaseAmt = vehicleDetailsVM.TaxableM,                                             
                                                HstRegNum = vehicleDetailsVM.HstNbr
                                             };

            UICInput uicInput = null;
            UICOutput uicOutput = null;

            // The sales tax service is called only when a sales type is set and the purchase date
            // is on or after the configured valid purchase date; otherwise uicOutput stays null
            // and no tax fee is created.
            if (!StringUtil.isEmpty(vehicleDetailsVM.HstSalTyp) && StringUtil.ConvertToDateTime(vehicleDetailsVM.PurchaseDate) >= StringUtil.ConvertToDateTime(Constants.UtilSettings.ValidPurchaseDate))
            {
                //Here UIC input DTO is created for calling LCS service
                GetSalesTaxRequest salesTaxRequestDto = new GetSalesTaxRequest();
                salesTaxRequestDto.salesTaxInfo = lcsSalesTaxDto;
                uicInput = new UICInput { ParameterDto = salesTaxRequestDto, InterfaceName = UICServiceConstant.ServiceNameLCS, UNAME = webContext.UserId, OperationName = UICServiceConstant.OperationNameOfLCS };
                uicOutput = _iUICConnectorQueryService.execute(uicInput, webContext.ToSessionContext());
            }

            if (uicOutput != null)//added for bug#756
            {
                if (uicOutput.ResponseDto != null)
                {
                    // The response is cast to LcsSalesTaxDto; a fee record is made only when a tax
                    // type came back, keyed by the registrant's account, fleet, expiry and
                    // supplement numbers, with the tax amount as the fee.
                    LcsSalesTaxDto taxDto = (LcsSalesTaxDto)uicOutput.ResponseDto;
                    if (uicOutput.ResponseDto != null && taxDto.TaxType != null && registrantDto != null)
                    {
                        hstDetailsDto = new CorrectionVehicleSuppFeeDto
                                        {
                                            AccountNbr = registrantDto.AccountNo,
                                            FltNbr = registrantDto.FleetNo,
                                            FltExpCcyy = registrantDto.FlExpCcYy,
                                            FltExpMm = registrantDto.FltExpMm,
                                            SuppNbr = registrantDto.SupNo,
                                            AdmFeeM = StringUtil.ConvertToDecimal(taxDto.TaxAmount),
                                            AdmFeeType = taxDto.TaxType,                                            
                                        };
                        // An HST result is split by rate: a rate of exactly 1 becomes the
                        // provincial HST type and any other rate, e.g. 5, the federal one.
                        if (hstDetailsDto.AdmFeeType == TaxTypes.HST)
                        {
                            if (StringUtil.ConvertToDecimal(taxDto.TaxRate) == Convert.ToDecimal(1))
                            {
                                hstDetailsDto.AdmFeeType = LSC_TAX_TYPES.PROVINCIAL_HST;
                            }
                            else
                            {
                                hstDetailsDto.AdmFeeType = LSC_TAX_TYPES.FEDERAL_HST;
                            }
                        }
                    }
                }
                // Errors returned by the sales tax call are merged into the shared errors
                // collection.
                if (Constants.AppUtil.extractErrors(uicOutput.AppErrors) != null)
                {
                    errors.addAppErrors(uicOutput.AppErrors);
                }
            }
            if (uicOutput != null && Constants.AppUtil.extractErrors(uicOutput.AppErrors) == null)
            {
                errors.addAppErrors(uicOutput.AppErrors);
            }
            #endregion

            // The correction supplement DTO from the form is passed only to insertCorrVehicle.
            CorrectionSupplementDto CorrSupplement = MainPnlToCorrectionSupplementdto(vehicleDetailsVM);

            // Undo of an added vehicle re-inserts the correction with the delete reason from the
            // hidden field; undo of any other supplement type calls processUndo, whose returned
            // errors go into webContext.AppErrors.
            if (paraFunction == IRP_FUNCTIONS.UNDO_ERROR_CORRECTION)
            {
                if (webContext.VehSupp == ServiceTypes.ADD_VEHICLE)
                {
                    corrVehSuppDto.DelReasonInd = vehicleDetailsVM.DelReasonIndForUndoHField;
                    _iVehicleErrorCorrectionCommandService.insertCorrVehicle(sessionContext, vehicleDto, registrantDto, corrVehSuppDto, corrVehiclePermitCreditDtoList, CorrSupplement, vehicleDetailsVM.VehicleIdTxt.Trim(), commentsList, documentVos, mcsCorOwnerAddrDtoList, oldVeh, hstDetailsDto, webContext.IPAddress, mcsEventLogDto, usdotAddrResult, vehicleDetailsVM.scanDocumentNowOrLater);
                    // Session and transaction numbers and the document system link set by the
                    // command call are copied back into webContext so later requests use them.
                    webContext.SessionNbr = sessionContext.SessionNbr;
                    webContext.TransectionId = sessionContext.TransectionId;
                    webContext.OpenDMSUrl = sessionContext.OpenDMSUrl;
                }
                else
                {
                    webContext.AppErrors.AddAppErrors(_iVehicleErrorCorrectionCommandService.processUndo(sessionContext, Convert.ToInt32(vehicleDetailsVM.VehicleIdTxt), commentsList, vehicleDto, webContext.IPAddress, vehicleDetailsVM.DelReasonIndForUndoHField));
                }

                #region Reset session values

                // After an undo the stored document names and current data are cleared from
                // webContext.
                webContext.DocumentNameArray = new Dictionary<string, string>();
                webContext.CurrentData = null;
                // this block set warning for installment.
                if (Constants.IsInstallmentPlanAllowed)
                {
                    // The installment warning needs an installment payment option, a fleet type
                    // that is none of the four trailer fleet types, and isMinimumWeight false,
                    // which only an intrastate CMV fleet below the minimum gross weight sets, e.g.
                    // one pound under it.
                    bool isTrailerType = false;
                    bool isMinimumWeight = true;
                    // The supplement is read with supplement number 0 for the current fleet key.
                    SupplementDto supplementDto= _iSupplementQueryService.getSupplement(webContext.AccountNumber, webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm, 0);

                    if (StringUtil.equalsIgnoreCaseOr(CurrentfleetDto.FltType, new string[] { CMVTrailerFleetTypes.Annual_Trailer_Fleet, CMVTrailerFleetTypes.Logo_Fleet_Type, CMVTrailerFleetTypes.Permanent_Trailer_Fleet, CMVTrailerFleetTypes.Rental_Trailer_Fleet }))
                    {
                        isTrailerType = true;
                    }
                    else if (StringUtil.equalsIgnoreCase(CurrentfleetDto.CMVFleetType, CMV_FLEET_TYPES.INTRASTATE) && registrantDto.getGrossWgtQ() < Constants.MinimumWeightForInstallment)
                    {
                        isMinimumWeight = false;
                    }

                    if (supplementDto.PaymentOption == PaymentTypeForIRP.INSTALLMENT_PAYMENT_TYPE && !isTrailerType && !isMinimumWeight)
                    {
                        webContext.AppErrors.AddAppError(Constants.UtilSettings.ApplicationMessages(IRPVEH467));
                    }  

                }               
                // This message is added on every undo, after any installment warning.
                webContext.AppErrors.AddAppError(Constants.UtilSettings.ApplicationMessages(IRPERRCORR93));

                #endregion

                // Messages travel to the OK page in webContext.AppErrors, not in the shared errors
                // collection.
                action = RedirectToAction("ProcessRequest", "VEHICLE", new { DisplayPage = ControllerConstants.DisplayPage.VEHICLE_CORR_CLICK_OK });
            }
            else if (paraFunction == IRP_FUNCTIONS.ERR_VEH_ADD)
            {
                // With ForUpdateChk the existing correction is updated without permit credits,
                // owner addresses, old vehicle or tax fee; otherwise a new correction vehicle is
                // inserted with all of them.
                if (vehicleDetailsVM.ForUpdateChk)
                {
                    _iVehicleErrorCorrectionCommandService.updateVehicle(sessionContext, vehicleDto, registrantDto, corrVehSuppDto, commentsList, documentVos, mcsEventLogDto, usdotAddrResult, vehicleDetailsVM.scanDocumentNowOrLater);
                    webContext.SessionNbr = sessionContext.SessionNbr;
                    webContext.TransectionId = sessionContext.TransectionId;
                    webContext.OpenDMSUrl = sessionContext.OpenDMSUrl;

                    // hstDetailsDto is null here whenever no sales tax was computed.
                    setMessageForHSTRSTFee(sessionContext, hstDetailsDto);
                    webContext.AppErrors.AddAppError(new AppError(Constants.UtilSettings.ErrorMessages(IRPVEH001), false));            
                }
                else
                {
                    if (Constants.CaptureAddressOnVehiclePage)
                    {
                        // The domicile owner address from the main panel is appended to the owner
                        // addresses taken from the owner panel.
                        mcsCorOwnerAddrDtoList.Add(FillMcsCorsIrRegOwnerAddrDtoFromMainpnl(vehicleDetailsVM));
                    }
                    _iVehicleErrorCorrectionCommandService.insertCorrVehicle(sessionContext, vehicleDto, registrantDto, corrVehSuppDto, corrVehiclePermitCreditDtoList, CorrSupplement, StringUtil.trimToEmpty(vehicleDetailsVM.VehicleIdTxt), commentsList, documentVos, mcsCorOwnerAddrDtoList, oldVeh, hstDetailsDto, webContext.IPAddress, mcsEventLogDto, usdotAddrResult, vehicleDetailsVM.scanDocumentNowOrLater);
                    webContext.SessionNbr =  sessionContext.SessionNbr;
                    webContext.TransectionId = sessionContext.TransectionId;
                    webContext.OpenDMSUrl = sessionContext.OpenDMSUrl;

                    setMessageForHSTRSTFee(sessionContext, hstDetailsDto);
                    webContext.AppErrors.AddAppError(new AppError(Constants.UtilSettings.ErrorMessages(IRPVEH001), false));
                }

                // Shared errors are copied to webContext only when extractMessages finds messages;
                // the session context's errors are always copied and then cleared so they are not
                // carried further.
                if (Constants.AppUtil.extractMessages(errors) != null)
                {
                    webContext.AppErrors.AddAppErrors(errors);
                }
                webContext.AppErrors.AddAppErrors(sessionContext.AppErrors);

                sessionContext.AppErrors.clear();
                action = RedirectToAction("ProcessRequest", "VEHICLE", new { DisplayPage = ControllerConstants.DisplayPage.VEHICLE_CORR_CLICK_OK });
            }

            // Null for any function other than undo or ERR_VEH_ADD, so the caller re-renders the
            // view.
            return action;
        }
        #endregion
    }
}
